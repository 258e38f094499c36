/*
 * Administers the companies known to the security module. A list tab shows them in a grid, and a
 * settings tab shows the selected company's name, description, server, version, online flag and
 * backup schedule. For the current company only, it also shows the global archive and control
 * database parameters. Toolbar buttons move between rows and create, delete, save or refresh
 * companies. Creation and updates run on worker threads while a modal WaitForm blocks the UI
 * thread until the worker closes it through CloseWaitForm. Pending edits are tracked by ulozit_db,
 * UlozG_Param and firmManagementTools.IsChanged, and SaveChanges checks them before navigation or
 * long operations. NactiNastaveniFirmy fills shared fields that later saves write back, so the
 * most recent GetFirmSettings call decides what is sent.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ToolBarButton = System.Windows.Forms.ToolBarButton;
using System.Configuration;
using AspeServer.Interface;
using AspeClient.Tools;
using System.Threading;
using Microsoft.Win32;
using System.Data.SqlClient;

namespace AspeClient.Spravce
{
  /// <summary>
  /// errorProvider, helpProvider and toolTip, used throughout InitializeComponent, are not declared
  /// in this class, so they come from AspeBaseControl.
  /// </summary>
  public class FirmsControl : AspeBaseControl
  {
    protected ToolBar toolBar1;
    protected ToolBarButton tlbFirst;
    protected ToolBarButton tlbPrev;
    protected ToolBarButton tlbNext;
    protected ToolBarButton tlbLast;
    /// <summary>
    /// Set by edits to the description, the online checkbox and the backup settings. It is cleared
    /// after loading and after a successful SetFirmSettings.
    /// </summary>
    private bool ulozit_db = false;
    /// <summary>
    /// Every firm query and change goes through this reference, which the constructor takes from
    /// the shared module with an as-cast.
    /// </summary>
    private AspeServer.Interface.ISecurity security;
    /// <summary>
    /// Hold the selected firm's values from the most recent GetFirmSettings call. popis is also
    /// updated from the description box, and SaveChanges sends all three.
    /// </summary>
    private string nazev, popis, server;
    private bool win_overeni;
    /// <summary>
    /// Besides saving, GetConString builds the connection test from usr and pwd, and the restore
    /// handler compares version with the database version.
    /// </summary>
    private string usr, pwd, version;
    /// <summary>
    /// Mirrors OnlineCheckBox, both after loading and when the user toggles it.
    /// </summary>
    private bool online = false;
    /// <summary>
    /// Copied into firmBackup1 on load. SaveChanges reads the backup flag back from
    /// firmBackup1.Zalohovat.
    /// </summary>
    private bool zalohovat;
    /// <summary>
    /// Passed to UpdateFirm by both update thread methods. Every caller shown sets it to null
    /// before starting the thread.
    /// </summary>
    private string m_strBottomVersion;
    /// <summary>
    /// The firm code for UpdateSelectedFirmThreadStart, written by the menu loop just before each
    /// thread starts.
    /// </summary>
    private int  kod;
    private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
    private System.Windows.Forms.TabPage tabPageList;
    private System.Windows.Forms.TabPage tabPageSettings;
    protected System.Windows.Forms.StatusBar statusBar1;
    public AspeClient.SdileneCtrls.MR.XGrid firmsXgrid;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lblJmenoUzivatele;
    protected ToolBarButton toolBarSep1;
    protected ToolBarButton tlbNovy;
    protected ToolBarButton tlbUlozit;
    protected ToolBarButton tlbDelete;
    protected System.Windows.Forms.ToolBarButton tlbRefresh;
    /// <summary>
    /// Created by the "new" toolbar case and read afterwards by CreateFirmThreadStart.
    /// ServerButton_Click uses a local of the same name instead.
    /// </summary>
    private NewFirmForm newFirmForm;
    private ToolBarButton toolBarSep2;
    private ToolBarButton tlbActions;
    private ContextMenu contextMenu1;
    private MenuItem UpdateSelectedFirmsMenuItem;
    private ImageList imageList1;
    private Panel panel2;
    private TableLayoutPanel tableLayoutPanel1;
    private SdileneCtrls.TextBoxs.AspeTextBox2 NameTextBox;
    private SdileneCtrls.TextBoxs.AspeCheckBox OnlineCheckBox;
    private Label NameLabel;
    private SdileneCtrls.AspeDescriptionDDP aspeDescriptionDDP;
    private SdileneCtrls.TextBoxs.AspeTextBox ServerTextBox;
    private SdileneCtrls.TextBoxs.AspeTextBox VersionTextBox;
    private Label ServerLabel;
    private Label VersionLabel;
    private Panel panel3;
    private Button ServerButton;
    private Button VersionButton;
    private Button DeleteDBbutton;
    private FirmBackup firmBackup1;
    private SdileneCtrls.Expander.DropDownPanel aspeDescriptionDDP1;
    private ComboBox cbSeznamFiremKontrolDB;
    private SdileneCtrls.TextBoxs.AspeCheckBox ChBKontrolniDB;
    private Label lKontrolniData;
    private ComboBox cbSeznamFirem;
    private SdileneCtrls.TextBoxs.AspeCheckBox ChBArchSoubor;
    private Label lDatabProArch;
    private SdileneCtrls.Expander.DropDownPanel dropDownPanel1;
    private FirmManagementTools firmManagementTools;
    private ComboBox cbSeznamFiremCS;
    private Label lDatabProArchCS;
    /// <summary>
    /// The worker thread closes whichever WaitForm this field holds when it finishes, through
    /// CloseWaitForm.
    /// </summary>
    private WaitForm waitForm;
    /// <summary>
    /// Only row 0 of the first table is read and written. It is loaded in NactiNastaveniFirmy when
    /// the current company is selected, and again after each AktualizujGParam.
    /// </summary>
    private DataSet ds_g_param;
    /// <summary>
    /// True while NactiNastaveniFirmy fills the archive and control widgets, so handlers that check
    /// it do not mark the parameters as edited.
    /// </summary>
    private bool NacitamGParam = false;
    /// <summary>
    /// Set by the archive and control database checkboxes and combos. SaveChanges sends ds_g_param
    /// only when it is set.
    /// </summary>
    private bool UlozG_Param = false;

    /// <summary>
    /// Starts true, so the first entry to the settings tab loads the page. tabPageList_Enter sets
    /// it again.
    /// </summary>
    public bool muzuUpdate = true;
    public FirmsControl()
    {
      security = SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity;
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      // These subscriptions must come after InitializeComponent, because the controls exist only
      // from then. Edits in the description's inner text box set ulozit_db, and a change of the
      // control database combo sets UlozG_Param.
      this.aspeDescriptionDDP.txtBox.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
      this.cbSeznamFiremKontrolDB.SelectedIndexChanged += new System.EventHandler(this.CbSeznamFiremKontrolDB_SelectedIndexChanged);
      // At design time the tab is left as the designer set it.
      if (System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
      {
        tabControl1.SelectedTab = tabPageList;
      }
      // Without GARROLIX the CS archive selector is hidden and the panel is shrunk to fit.
      if (!SdileneObjekty.ModulASPESpravce.GARROLIX)
      {
          lDatabProArchCS.Visible = false;
          cbSeznamFiremCS.Visible = false;
          aspeDescriptionDDP1.Size = new Size(691, 133);
      }

    }

    /// <summary>
    /// Unlike the other parameter handlers, this one has no NacitamGParam check. Only the reset at
    /// the end of NactiNastaveniFirmy keeps loading from counting as an edit.
    /// </summary>
    private void CbSeznamFiremKontrolDB_SelectedIndexChanged(object sender, EventArgs e)
    {
        UlozG_Param = true;
    }

    private void txtBox_TextChanged(object sender, EventArgs e)
    {
        ulozit_db = true;
    }

    /// <summary>
    /// The designer container owns imageList1, so disposing it releases the toolbar images before
    /// the base control disposes its children.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmsControl));
      this.panel1 = new System.Windows.Forms.Panel();
      this.lblJmenoUzivatele = new System.Windows.Forms.Label();
      this.toolBar1 = new System.Windows.Forms.ToolBar();
      this.tlbFirst = new System.Windows.Forms.ToolBarButton();
      this.tlbPrev = new System.Windows.Forms.ToolBarButton();
      this.tlbNext = new System.Windows.Forms.ToolBarButton();
      this.tlbLast = new System.Windows.Forms.ToolBarButton();
      this.toolBarSep1 = new System.Windows.Forms.ToolBarButton();
      this.tlbNovy = new System.Windows.Forms.ToolBarButton();
      this.tlbDelete = new System.Windows.Forms.ToolBarButton();
      this.tlbUlozit = new System.Windows.Forms.ToolBarButton();
      this.tlbRefresh = new System.Windows.Forms.ToolBarButton();
      this.toolBarSep2 = new System.Windows.Forms.ToolBarButton();
      this.tlbActions = new System.Windows.Forms.ToolBarButton();
      this.contextMenu1 = new System.Windows.Forms.ContextMenu();
      this.UpdateSelectedFirmsMenuItem = new System.Windows.Forms.MenuItem();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
      this.tabPageSettings = new System.Windows.Forms.TabPage();
      this.panel2 = new System.Windows.Forms.Panel();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.NameTextBox = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
      this.OnlineCheckBox = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.NameLabel = new System.Windows.Forms.Label();
      this.aspeDescriptionDDP = new AspeClient.SdileneCtrls.AspeDescriptionDDP();
      this.ServerTextBox = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
      this.VersionTextBox = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
      this.ServerLabel = new System.Windows.Forms.Label();
      this.VersionLabel = new System.Windows.Forms.Label();
      this.panel3 = new System.Windows.Forms.Panel();
      this.ServerButton = new System.Windows.Forms.Button();
      this.VersionButton = new System.Windows.Forms.Button();
      this.DeleteDBbutton = new System.Windows.Forms.Button();
      this.firmBackup1 = new AspeClient.Spravce.FirmBackup();
      this.aspeDescriptionDDP1 = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
      this.cbSeznamFiremCS = new System.Windows.Forms.ComboBox();
      this.lDatabProArchCS = new System.Windows.Forms.Label();
      this.cbSeznamFiremKontrolDB = new System.Windows.Forms.ComboBox();
      this.ChBKontrolniDB = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.lKontrolniData = new System.Windows.Forms.Label();
      this.cbSeznamFirem = new System.Windows.Forms.ComboBox();
      this.ChBArchSoubor = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.lDatabProArch = new System.Windows.Forms.Label();
      this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
      this.tabPageList = new System.Windows.Forms.TabPage();
      this.firmsXgrid = new AspeClient.SdileneCtrls.MR.XGrid();
      this.firmManagementTools = new AspeClient.Spravce.FirmManagementTools();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.panel1.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabPageSettings.SuspendLayout();
      this.panel2.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.panel3.SuspendLayout();
      this.aspeDescriptionDDP1.SuspendLayout();
      this.dropDownPanel1.SuspendLayout();
      this.tabPageList.SuspendLayout();
      this.SuspendLayout();
      // 
      // errorProvider
      // 
      resources.ApplyResources(this.errorProvider, "errorProvider");
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.lblJmenoUzivatele);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
      // 
      // lblJmenoUzivatele
      // 
      resources.ApplyResources(this.lblJmenoUzivatele, "lblJmenoUzivatele");
      this.lblJmenoUzivatele.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblJmenoUzivatele.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblJmenoUzivatele.Name = "lblJmenoUzivatele";
      this.helpProvider.SetShowHelp(this.lblJmenoUzivatele, ((bool)(resources.GetObject("lblJmenoUzivatele.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.lblJmenoUzivatele, resources.GetString("lblJmenoUzivatele.ToolTipTitle"));
      // 
      // toolBar1
      // 
      resources.ApplyResources(this.toolBar1, "toolBar1");
      this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tlbFirst,
            this.tlbPrev,
            this.tlbNext,
            this.tlbLast,
            this.toolBarSep1,
            this.tlbNovy,
            this.tlbDelete,
            this.tlbUlozit,
            this.tlbRefresh,
            this.toolBarSep2,
            this.tlbActions});
      this.toolBar1.Divider = false;
      this.toolBar1.ImageList = this.imageList1;
      this.toolBar1.Name = "toolBar1";
      this.helpProvider.SetShowHelp(this.toolBar1, ((bool)(resources.GetObject("toolBar1.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.toolBar1, resources.GetString("toolBar1.ToolTipTitle"));
      this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
      // 
      // tlbFirst
      // 
      resources.ApplyResources(this.tlbFirst, "tlbFirst");
      this.tlbFirst.Name = "tlbFirst";
      this.tlbFirst.Tag = "first";
      // 
      // tlbPrev
      // 
      resources.ApplyResources(this.tlbPrev, "tlbPrev");
      this.tlbPrev.Name = "tlbPrev";
      this.tlbPrev.Tag = "prev";
      // 
      // tlbNext
      // 
      resources.ApplyResources(this.tlbNext, "tlbNext");
      this.tlbNext.Name = "tlbNext";
      this.tlbNext.Tag = "next";
      // 
      // tlbLast
      // 
      resources.ApplyResources(this.tlbLast, "tlbLast");
      this.tlbLast.Name = "tlbLast";
      this.tlbLast.Tag = "last";
      // 
      // toolBarSep1
      // 
      this.toolBarSep1.Name = "toolBarSep1";
      this.toolBarSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // tlbNovy
      // 
      resources.ApplyResources(this.tlbNovy, "tlbNovy");
      this.tlbNovy.Name = "tlbNovy";
      this.tlbNovy.Tag = "new";
      // 
      // tlbDelete
      // 
      resources.ApplyResources(this.tlbDelete, "tlbDelete");
      this.tlbDelete.Name = "tlbDelete";
      this.tlbDelete.Tag = "del";
      // 
      // tlbUlozit
      // 
      resources.ApplyResources(this.tlbUlozit, "tlbUlozit");
      this.tlbUlozit.Name = "tlbUlozit";
      this.tlbUlozit.Tag = "save";
      // 
      // tlbRefresh
      // 
      resources.ApplyResources(this.tlbRefresh, "tlbRefresh");
      this.tlbRefresh.Name = "tlbRefresh";
      this.tlbRefresh.Tag = "refresh";
      // 
      // toolBarSep2
      // 
      this.toolBarSep2.Name = "toolBarSep2";
      this.toolBarSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // tlbActions
      // 
      this.tlbActions.DropDownMenu = this.contextMenu1;
      resources.ApplyResources(this.tlbActions, "tlbActions");
      this.tlbActions.Name = "tlbActions";
      this.tlbActions.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
      this.tlbActions.Tag = "actions";
      // 
      // contextMenu1
      // 
      this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.UpdateSelectedFirmsMenuItem});
      // 
      // UpdateSelectedFirmsMenuItem
      // 
      this.UpdateSelectedFirmsMenuItem.Index = 0;
      resources.ApplyResources(this.UpdateSelectedFirmsMenuItem, "UpdateSelectedFirmsMenuItem");
      this.UpdateSelectedFirmsMenuItem.Click += new System.EventHandler(this.UpdateSelectedFirmsMenuItem_Click);
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "First_Icon.png");
      this.imageList1.Images.SetKeyName(1, "Previous_Icon.png");
      this.imageList1.Images.SetKeyName(2, "Next_Icon.png");
      this.imageList1.Images.SetKeyName(3, "Last_Icon.png");
      this.imageList1.Images.SetKeyName(4, "New_Icon.png");
      this.imageList1.Images.SetKeyName(5, "Save_Icon.png");
      this.imageList1.Images.SetKeyName(6, "Delete_Icon.png");
      this.imageList1.Images.SetKeyName(7, "Refresh_Icon.png");
      this.imageList1.Images.SetKeyName(8, "Action_Icon.png");
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPageSettings);
      this.tabControl1.Controls.Add(this.tabPageList);
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
      // 
      // tabPageSettings
      // 
      this.tabPageSettings.Controls.Add(this.panel2);
      resources.ApplyResources(this.tabPageSettings, "tabPageSettings");
      this.tabPageSettings.Name = "tabPageSettings";
      this.helpProvider.SetShowHelp(this.tabPageSettings, ((bool)(resources.GetObject("tabPageSettings.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.tabPageSettings, resources.GetString("tabPageSettings.ToolTipTitle"));
      this.tabPageSettings.Enter += new System.EventHandler(this.tabPageSettings_Enter);
      // 
      // panel2
      // 
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Controls.Add(this.tableLayoutPanel1);
      this.panel2.Name = "panel2";
      this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.NameTextBox, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.OnlineCheckBox, 1, 5);
      this.tableLayoutPanel1.Controls.Add(this.NameLabel, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.aspeDescriptionDDP, 1, 1);
      this.tableLayoutPanel1.Controls.Add(this.ServerTextBox, 1, 2);
      this.tableLayoutPanel1.Controls.Add(this.VersionTextBox, 1, 3);
      this.tableLayoutPanel1.Controls.Add(this.ServerLabel, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.VersionLabel, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 4);
      this.tableLayoutPanel1.Controls.Add(this.firmBackup1, 1, 6);
      this.tableLayoutPanel1.Controls.Add(this.aspeDescriptionDDP1, 1, 7);
      this.tableLayoutPanel1.Controls.Add(this.dropDownPanel1, 1, 8);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
      // 
      // NameTextBox
      // 
      resources.ApplyResources(this.NameTextBox, "NameTextBox");
      this.NameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
      this.NameTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.NameTextBox.EmptyORFull = true;
      this.NameTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
      this.NameTextBox.MaxLength = 50;
      this.NameTextBox.Multiline = false;
      this.NameTextBox.Name = "NameTextBox";
      this.NameTextBox.PovinnePole = false;
      this.NameTextBox.ReadOnly = true;
      this.NameTextBox.SelectionStart = 0;
      this.helpProvider.SetShowHelp(this.NameTextBox, ((bool)(resources.GetObject("NameTextBox.ShowHelp"))));
      this.NameTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.toolTip.SetToolTipTitle(this.NameTextBox, resources.GetString("NameTextBox.ToolTipTitle"));
      // 
      // OnlineCheckBox
      // 
      resources.ApplyResources(this.OnlineCheckBox, "OnlineCheckBox");
      this.OnlineCheckBox.Name = "OnlineCheckBox";
      this.helpProvider.SetShowHelp(this.OnlineCheckBox, ((bool)(resources.GetObject("OnlineCheckBox.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.OnlineCheckBox, resources.GetString("OnlineCheckBox.ToolTipTitle"));
      this.OnlineCheckBox.CheckedChanged += new System.EventHandler(this.OnlineCheckBox_CheckedChanged);
      // 
      // NameLabel
      // 
      resources.ApplyResources(this.NameLabel, "NameLabel");
      this.NameLabel.Name = "NameLabel";
      this.helpProvider.SetShowHelp(this.NameLabel, ((bool)(resources.GetObject("NameLabel.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.NameLabel, resources.GetString("NameLabel.ToolTipTitle"));
      // 
      // aspeDescriptionDDP
      // 
      this.aspeDescriptionDDP.Akce = false;
      this.aspeDescriptionDDP.AutoCollapseDelay = -1;
      this.aspeDescriptionDDP.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.aspeDescriptionDDP, "aspeDescriptionDDP");
      this.aspeDescriptionDDP.EnableHeaderMenu = false;
      this.aspeDescriptionDDP.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Medium;
      this.aspeDescriptionDDP.Expanded = true;
      this.aspeDescriptionDDP.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.aspeDescriptionDDP.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.aspeDescriptionDDP.HeaderHeight = 24;
      this.aspeDescriptionDDP.HeaderIconNormal = null;
      this.aspeDescriptionDDP.HeaderIconOver = null;
      this.aspeDescriptionDDP.HomeLocation = new System.Drawing.Point(80, 44);
      this.aspeDescriptionDDP.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
      this.aspeDescriptionDDP.ManageControls = false;
      this.aspeDescriptionDDP.Moveable = false;
      this.aspeDescriptionDDP.Name = "aspeDescriptionDDP";
      this.aspeDescriptionDDP.ReadOnly = false;
      this.aspeDescriptionDDP.RoundedCorners = false;
      this.helpProvider.SetShowHelp(this.aspeDescriptionDDP, ((bool)(resources.GetObject("aspeDescriptionDDP.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.aspeDescriptionDDP, resources.GetString("aspeDescriptionDDP.ToolTipTitle"));
      this.aspeDescriptionDDP.TextChanged += new AspeClient.SdileneCtrls.AspeDescriptionDDP.OnTextChanged(this.aspeDescriptionDDP_TextChanged);
      // 
      // ServerTextBox
      // 
      this.ServerTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.ServerTextBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.ServerTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.ServerTextBox.EmptyORFull = true;
      resources.ApplyResources(this.ServerTextBox, "ServerTextBox");
      this.ServerTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
      this.ServerTextBox.MaxLength = 32767;
      this.ServerTextBox.Multiline = false;
      this.ServerTextBox.Name = "ServerTextBox";
      this.ServerTextBox.PasswordChar = '\0';
      this.ServerTextBox.PovinnePole = false;
      this.ServerTextBox.ReadOnly = true;
      this.ServerTextBox.SelectionStart = 0;
      this.helpProvider.SetShowHelp(this.ServerTextBox, ((bool)(resources.GetObject("ServerTextBox.ShowHelp"))));
      this.ServerTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.ServerTextBox.TextBoxColor = System.Drawing.SystemColors.Control;
      this.toolTip.SetToolTipTitle(this.ServerTextBox, resources.GetString("ServerTextBox.ToolTipTitle"));
      // 
      // VersionTextBox
      // 
      this.VersionTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.VersionTextBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.VersionTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.VersionTextBox.EmptyORFull = true;
      resources.ApplyResources(this.VersionTextBox, "VersionTextBox");
      this.VersionTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
      this.VersionTextBox.MaxLength = 32767;
      this.VersionTextBox.Multiline = false;
      this.VersionTextBox.Name = "VersionTextBox";
      this.VersionTextBox.PasswordChar = '\0';
      this.VersionTextBox.PovinnePole = false;
      this.VersionTextBox.ReadOnly = true;
      this.VersionTextBox.SelectionStart = 0;
      this.helpProvider.SetShowHelp(this.VersionTextBox, ((bool)(resources.GetObject("VersionTextBox.ShowHelp"))));
      this.VersionTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.VersionTextBox.TextBoxColor = System.Drawing.SystemColors.Control;
      this.toolTip.SetToolTipTitle(this.VersionTextBox, resources.GetString("VersionTextBox.ToolTipTitle"));
      // 
      // ServerLabel
      // 
      resources.ApplyResources(this.ServerLabel, "ServerLabel");
      this.ServerLabel.Name = "ServerLabel";
      this.helpProvider.SetShowHelp(this.ServerLabel, ((bool)(resources.GetObject("ServerLabel.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.ServerLabel, resources.GetString("ServerLabel.ToolTipTitle"));
      // 
      // VersionLabel
      // 
      resources.ApplyResources(this.VersionLabel, "VersionLabel");
      this.VersionLabel.Name = "VersionLabel";
      this.helpProvider.SetShowHelp(this.VersionLabel, ((bool)(resources.GetObject("VersionLabel.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.VersionLabel, resources.GetString("VersionLabel.ToolTipTitle"));
      // 
      // panel3
      // 
      resources.ApplyResources(this.panel3, "panel3");
      this.panel3.Controls.Add(this.ServerButton);
      this.panel3.Controls.Add(this.VersionButton);
      this.panel3.Controls.Add(this.DeleteDBbutton);
      this.panel3.Name = "panel3";
      this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
      // 
      // ServerButton
      // 
      resources.ApplyResources(this.ServerButton, "ServerButton");
      this.ServerButton.Name = "ServerButton";
      this.helpProvider.SetShowHelp(this.ServerButton, ((bool)(resources.GetObject("ServerButton.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.ServerButton, resources.GetString("ServerButton.ToolTipTitle"));
      this.ServerButton.Click += new System.EventHandler(this.ServerButton_Click);
      // 
      // VersionButton
      // 
      resources.ApplyResources(this.VersionButton, "VersionButton");
      this.VersionButton.Name = "VersionButton";
      this.helpProvider.SetShowHelp(this.VersionButton, ((bool)(resources.GetObject("VersionButton.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.VersionButton, resources.GetString("VersionButton.ToolTipTitle"));
      this.VersionButton.Click += new System.EventHandler(this.AktualizujVerziButton_Click);
      // 
      // DeleteDBbutton
      // 
      resources.ApplyResources(this.DeleteDBbutton, "DeleteDBbutton");
      this.DeleteDBbutton.Name = "DeleteDBbutton";
      this.helpProvider.SetShowHelp(this.DeleteDBbutton, ((bool)(resources.GetObject("DeleteDBbutton.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.DeleteDBbutton, resources.GetString("DeleteDBbutton.ToolTipTitle"));
      this.DeleteDBbutton.Click += new System.EventHandler(this.DeleteDBbutton_Click);
      // 
      // firmBackup1
      // 
      this.firmBackup1.Adresar = "";
      this.firmBackup1.DalsiSpusteni = new System.DateTime(2006, 3, 2, 13, 18, 31, 510);
      resources.ApplyResources(this.firmBackup1, "firmBackup1");
      this.firmBackup1.Name = "firmBackup1";
      this.firmBackup1.Opakovani = ((byte)(255));
      this.firmBackup1.PocetZaloh = ((byte)(10));
      this.helpProvider.SetShowHelp(this.firmBackup1, ((bool)(resources.GetObject("firmBackup1.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.firmBackup1, resources.GetString("firmBackup1.ToolTipTitle"));
      this.firmBackup1.Zalohovat = false;
      this.firmBackup1.OnDataChanged += new Spravce.FirmBackup.DataChanged(this.firmBackup1_OnDataChanged);
      this.firmBackup1.OnZalohaStisknuto += new Spravce.FirmBackup.ZalohaStisknuto(this.firmBackup1_OnZalohaStisknuto);
      this.firmBackup1.OnObnovaStisknuto += new Spravce.FirmBackup.ObnovaStisknuto(this.firmBackup1_OnObnovaStisknuto);
      this.firmBackup1.OnVyberAdtresareStisknuto += new Spravce.FirmBackup.VyberAdtresareStisknuto(this.firmBackup1_OnVyberAdtresareStisknuto);
      // 
      // aspeDescriptionDDP1
      // 
      this.aspeDescriptionDDP1.Akce = false;
      this.aspeDescriptionDDP1.AutoCollapseDelay = -1;
      this.aspeDescriptionDDP1.BackColor = System.Drawing.Color.White;
      this.aspeDescriptionDDP1.Controls.Add(this.cbSeznamFiremCS);
      this.aspeDescriptionDDP1.Controls.Add(this.lDatabProArchCS);
      this.aspeDescriptionDDP1.Controls.Add(this.cbSeznamFiremKontrolDB);
      this.aspeDescriptionDDP1.Controls.Add(this.ChBKontrolniDB);
      this.aspeDescriptionDDP1.Controls.Add(this.lKontrolniData);
      this.aspeDescriptionDDP1.Controls.Add(this.cbSeznamFirem);
      this.aspeDescriptionDDP1.Controls.Add(this.ChBArchSoubor);
      this.aspeDescriptionDDP1.Controls.Add(this.lDatabProArch);
      resources.ApplyResources(this.aspeDescriptionDDP1, "aspeDescriptionDDP1");
      this.aspeDescriptionDDP1.EnableHeaderMenu = false;
      this.aspeDescriptionDDP1.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Medium;
      this.aspeDescriptionDDP1.Expanded = true;
      this.aspeDescriptionDDP1.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.aspeDescriptionDDP1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.aspeDescriptionDDP1.HeaderHeight = 24;
      this.aspeDescriptionDDP1.HeaderIconNormal = null;
      this.aspeDescriptionDDP1.HeaderIconOver = null;
      this.aspeDescriptionDDP1.HomeLocation = new System.Drawing.Point(80, 418);
      this.aspeDescriptionDDP1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
      this.aspeDescriptionDDP1.ManageControls = false;
      this.aspeDescriptionDDP1.Moveable = false;
      this.aspeDescriptionDDP1.Name = "aspeDescriptionDDP1";
      this.aspeDescriptionDDP1.RoundedCorners = false;
      this.helpProvider.SetShowHelp(this.aspeDescriptionDDP1, ((bool)(resources.GetObject("aspeDescriptionDDP1.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.ToolTipTitle"));
      // 
      // cbSeznamFiremCS
      // 
      resources.ApplyResources(this.cbSeznamFiremCS, "cbSeznamFiremCS");
      this.cbSeznamFiremCS.FormattingEnabled = true;
      this.cbSeznamFiremCS.Name = "cbSeznamFiremCS";
      this.helpProvider.SetShowHelp(this.cbSeznamFiremCS, ((bool)(resources.GetObject("cbSeznamFiremCS.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.cbSeznamFiremCS, resources.GetString("cbSeznamFiremCS.ToolTipTitle"));
      this.cbSeznamFiremCS.SelectedIndexChanged += new System.EventHandler(this.cbSeznamFiremCS_SelectedIndexChanged);
      // 
      // lDatabProArchCS
      // 
      resources.ApplyResources(this.lDatabProArchCS, "lDatabProArchCS");
      this.lDatabProArchCS.BackColor = System.Drawing.Color.Transparent;
      this.lDatabProArchCS.Name = "lDatabProArchCS";
      this.helpProvider.SetShowHelp(this.lDatabProArchCS, ((bool)(resources.GetObject("lDatabProArchCS.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.lDatabProArchCS, resources.GetString("lDatabProArchCS.ToolTipTitle"));
      // 
      // cbSeznamFiremKontrolDB
      // 
      resources.ApplyResources(this.cbSeznamFiremKontrolDB, "cbSeznamFiremKontrolDB");
      this.cbSeznamFiremKontrolDB.FormattingEnabled = true;
      this.cbSeznamFiremKontrolDB.Name = "cbSeznamFiremKontrolDB";
      this.helpProvider.SetShowHelp(this.cbSeznamFiremKontrolDB, ((bool)(resources.GetObject("cbSeznamFiremKontrolDB.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.cbSeznamFiremKontrolDB, resources.GetString("cbSeznamFiremKontrolDB.ToolTipTitle"));
      // 
      // ChBKontrolniDB
      // 
      resources.ApplyResources(this.ChBKontrolniDB, "ChBKontrolniDB");
      this.ChBKontrolniDB.Name = "ChBKontrolniDB";
      this.helpProvider.SetShowHelp(this.ChBKontrolniDB, ((bool)(resources.GetObject("ChBKontrolniDB.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.ChBKontrolniDB, resources.GetString("ChBKontrolniDB.ToolTipTitle"));
      this.ChBKontrolniDB.UseVisualStyleBackColor = true;
      this.ChBKontrolniDB.CheckedChanged += new System.EventHandler(this.ChBKontrolniDB_CheckedChanged);
      // 
      // lKontrolniData
      // 
      resources.ApplyResources(this.lKontrolniData, "lKontrolniData");
      this.lKontrolniData.BackColor = System.Drawing.Color.Transparent;
      this.lKontrolniData.Name = "lKontrolniData";
      this.helpProvider.SetShowHelp(this.lKontrolniData, ((bool)(resources.GetObject("lKontrolniData.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.lKontrolniData, resources.GetString("lKontrolniData.ToolTipTitle"));
      // 
      // cbSeznamFirem
      // 
      resources.ApplyResources(this.cbSeznamFirem, "cbSeznamFirem");
      this.cbSeznamFirem.FormattingEnabled = true;
      this.cbSeznamFirem.Name = "cbSeznamFirem";
      this.helpProvider.SetShowHelp(this.cbSeznamFirem, ((bool)(resources.GetObject("cbSeznamFirem.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.cbSeznamFirem, resources.GetString("cbSeznamFirem.ToolTipTitle"));
      this.cbSeznamFirem.SelectedIndexChanged += new System.EventHandler(this.cbSeznamFirem_SelectedIndexChanged);
      // 
      // ChBArchSoubor
      // 
      resources.ApplyResources(this.ChBArchSoubor, "ChBArchSoubor");
      this.ChBArchSoubor.Name = "ChBArchSoubor";
      this.helpProvider.SetShowHelp(this.ChBArchSoubor, ((bool)(resources.GetObject("ChBArchSoubor.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.ChBArchSoubor, resources.GetString("ChBArchSoubor.ToolTipTitle"));
      this.ChBArchSoubor.UseVisualStyleBackColor = true;
      this.ChBArchSoubor.CheckedChanged += new System.EventHandler(this.ChBArchSoubor_CheckedChanged);
      // 
      // lDatabProArch
      // 
      resources.ApplyResources(this.lDatabProArch, "lDatabProArch");
      this.lDatabProArch.BackColor = System.Drawing.Color.Transparent;
      this.lDatabProArch.Name = "lDatabProArch";
      this.helpProvider.SetShowHelp(this.lDatabProArch, ((bool)(resources.GetObject("lDatabProArch.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.lDatabProArch, resources.GetString("lDatabProArch.ToolTipTitle"));
      // 
      // dropDownPanel1
      // 
      this.dropDownPanel1.Akce = false;
      this.dropDownPanel1.AutoCollapseDelay = -1;
      this.dropDownPanel1.BackColor = System.Drawing.Color.White;
      this.dropDownPanel1.Controls.Add(this.firmManagementTools);
      this.dropDownPanel1.EnableHeaderMenu = false;
      this.dropDownPanel1.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Medium;
      this.dropDownPanel1.Expanded = true;
      this.dropDownPanel1.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.dropDownPanel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.dropDownPanel1.HeaderHeight = 24;
      this.dropDownPanel1.HeaderIconNormal = null;
      this.dropDownPanel1.HeaderIconOver = null;
      resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
      this.dropDownPanel1.HomeLocation = new System.Drawing.Point(80, 600);
      this.dropDownPanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
      this.dropDownPanel1.ManageControls = false;
      this.dropDownPanel1.Moveable = false;
      this.dropDownPanel1.Name = "dropDownPanel1";
      this.dropDownPanel1.RoundedCorners = false;
      this.helpProvider.SetShowHelp(this.dropDownPanel1, ((bool)(resources.GetObject("dropDownPanel1.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
      // 
      // tabPageList
      // 
      this.tabPageList.Controls.Add(this.firmsXgrid);
      resources.ApplyResources(this.tabPageList, "tabPageList");
      this.tabPageList.Name = "tabPageList";
      this.helpProvider.SetShowHelp(this.tabPageList, ((bool)(resources.GetObject("tabPageList.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.tabPageList, resources.GetString("tabPageList.ToolTipTitle"));
      this.tabPageList.Enter += new System.EventHandler(this.tabPageList_Enter);
      // 
      // firmsXgrid
      // 
      this.firmsXgrid.AllowDragDrop = false;
      this.firmsXgrid.AutoSearch = false;
      this.firmsXgrid.BackColor = System.Drawing.SystemColors.Window;
      this.firmsXgrid.BackgroundColor = System.Drawing.Color.White;
      this.firmsXgrid.DataSet = null;
      resources.ApplyResources(this.firmsXgrid, "firmsXgrid");
      this.firmsXgrid.EnabledButtonEnabled = false;
      this.firmsXgrid.FilterButtonEnabled = false;
      this.firmsXgrid.FilterLine = true;
      this.firmsXgrid.IndexPredchoziho = 0;
      this.firmsXgrid.IndexVybranehoRadku = -1;
      this.firmsXgrid.KodVybranehoRadku = -1;
      this.firmsXgrid.Name = "firmsXgrid";
      this.firmsXgrid.NastaveniGridu = null;
      this.firmsXgrid.NastaveniVzhledu = null;
      this.firmsXgrid.PagingEnabled = false;
      this.firmsXgrid.PamatujOznacene = false;
      this.firmsXgrid.PocetMistZaTeckou = 2;
      this.firmsXgrid.PovolHledani = false;
      this.firmsXgrid.PrereadLines = 50;
      this.firmsXgrid.RozlisovatFirmu = true;
      this.firmsXgrid.SearchDelay = 1000;
      this.firmsXgrid.SettingEnabled = false;
      this.helpProvider.SetShowHelp(this.firmsXgrid, ((bool)(resources.GetObject("firmsXgrid.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.firmsXgrid, resources.GetString("firmsXgrid.ToolTipTitle"));
      this.firmsXgrid.ZakazaneSchovat = ((System.Collections.ArrayList)(resources.GetObject("firmsXgrid.ZakazaneSchovat")));
      this.firmsXgrid.ZobrazitCheckboxy = true;
      this.firmsXgrid.Select += new AspeClient.SdileneCtrls.MR.XGrid.SelectHandler(this.OnGridDoubleClick);
      // 
      // firmManagementTools
      // 
      resources.ApplyResources(this.firmManagementTools, "firmManagementTools");
      this.firmManagementTools.FirmCode = 0;
      this.firmManagementTools.Name = "firmManagementTools";
      this.helpProvider.SetShowHelp(this.firmManagementTools, ((bool)(resources.GetObject("firmManagementTools.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.firmManagementTools, resources.GetString("firmManagementTools.ToolTipTitle"));
      // 
      // FirmsControl
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.toolBar1);
      resources.ApplyResources(this, "$this");
      this.Name = "FirmsControl";
      this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
      this.Load += new System.EventHandler(this.FirmsControl_Load);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.panel1.ResumeLayout(false);
      this.tabControl1.ResumeLayout(false);
      this.tabPageSettings.ResumeLayout(false);
      this.tabPageSettings.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.panel3.ResumeLayout(false);
      this.aspeDescriptionDDP1.ResumeLayout(false);
      this.aspeDescriptionDDP1.PerformLayout();
      this.dropDownPanel1.ResumeLayout(false);
      this.dropDownPanel1.PerformLayout();
      this.tabPageList.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// Called on load, on entering the list tab, on refresh, and after create, delete, update and
    /// restore operations.
    /// </summary>
    private void UpdateListPage()
    {
      // The selection is restored by index after reloading, and only if that index still exists. A
      // deleted or reordered row can therefore leave a different firm selected.
      int oldIndex = firmsXgrid.IndexVybranehoRadku;
      // Rebinding the grid to a new query object under the key "FirmsXGrid" reloads its DataSet.
      // The old index is read before this, and the check below tests it against the reloaded row
      // count.
      AspeServer.Interface.Ixgrid query = security.GetFirmsIXGrid();
      firmsXgrid.NastavArgumenty(query, "FirmsXGrid");
      if (oldIndex >= 0 && oldIndex < firmsXgrid.DataSet.Tables[0].Rows.Count)
      {
        firmsXgrid.IndexVybranehoRadku = oldIndex;
      }

    }

    /// <summary>
    /// Callers change IndexVybranehoRadku first and then call this, so the page and the backup
    /// buttons follow the newly selected firm code.
    /// </summary>
    private void UpdateSettingsPage()
    {
      NactiNastaveniFirmy();
      // The role check passes the "rezim" application setting as its second argument. A missing
      // key would be passed as null.
      bool bZalohuj = security.RoleAktualnihoUzivateleObsahuje("SPR_Backup", ConfigurationSettings.AppSettings["rezim"]);
      // Restore is offered only with the SPR_Backup role, and never for the company currently in
      // use.
      bool bObnova = bZalohuj && firmsXgrid.KodVybranehoRadku != SdileneObjekty.ModulASPESpravce.idFirmy;
      firmBackup1.SetButtons(bZalohuj, bObnova);
    }

    /// <summary>
    /// With bAsk false the save happens without a question, as the save button and the backup and
    /// restore handlers use it. With true the user confirms first.
    /// </summary>
    public void SaveChanges(bool bAsk)
    {
      if (!JeTrebaUlozit())
        return;

      // Declining the save reloads the page from the server, which discards the pending edits.
      // This matters because callers go on to navigate, update or create.
      if (bAsk && MessageBox.Show(this, StringResource.GetString("strDatabaseSettings_token") + NameTextBox.Text + StringResource.GetString("strWasChanged_token"), StringResource.GetString("strDatabaseSettingsChange"), MessageBoxButtons.YesNo) != DialogResult.Yes)
      {
        UpdateSettingsPage();
        if (firmsXgrid.grid.SelectedRows.Count != 0)
        {
          // The management tools are reloaded for the first entry of vyberVratOznacene and its
          // c_firmy_nazev value, so their pending changes are reloaded along with the settings
          // page.
          setPropManagementTools((int)firmsXgrid.vyberVratOznacene()[0], firmsXgrid.vyberVratOznaceneZnacky("c_firmy_nazev")[0].ToString());
        }
        return;
      }

      // Save order is management tools first, then the firm settings, then the global parameters.
      // Each part saves only when its own flag or IsChanged is set.
      if (firmManagementTools.IsChanged)
      {
        // Both stores are written, SaveToIS before SaveToDB, and only when the tools report a
        // change.
        firmManagementTools.SaveToIS();
        firmManagementTools.SaveToDB();
      }
      if (ulozit_db)
      {

        // Null credentials are sent as empty strings.
        security.SetFirmSettings(firmsXgrid.KodVybranehoRadku,
          nazev, popis, server,
          win_overeni,
          usr == null ? "" : usr,
          pwd == null ? "" : pwd,
          version,
          online,
          firmBackup1.Zalohovat,
          firmBackup1.DalsiSpusteni,
          firmBackup1.Adresar,
          firmBackup1.PocetZaloh,
          firmBackup1.Opakovani);
        // This runs only after SetFirmSettings returns. An exception leaves the flag set, so the
        // next save tries again.
        ulozit_db = false;
      }
      if (UlozG_Param)
      {
        // The combos show descriptions, so the code is found by matching the selected text against
        // "popis". If two companies share a description, the last match wins. If nothing matches,
        // the stored value stays unchanged.
        if (ChBArchSoubor.Checked)
        {
            // The company list for the current company supplies "popis" for matching and "kod" for
            // the stored value.
            DataSet ds_topici = SdileneObjekty.ModulASPESpravce.VratiFirmy(SdileneObjekty.ModulASPESpravce.idFirmy);
            foreach(DataRow dr in ds_topici.Tables[0].Rows)
            {
                if(cbSeznamFirem.SelectedItem.ToString() == dr["popis"].ToString())
                {
                    ds_g_param.Tables[0].Rows[0]["archiv_db"] = dr["kod"];
                }
                // The CS combo is read only with GARROLIX, because the constructor hides it
                // otherwise.
                if(SdileneObjekty.ModulASPESpravce.GARROLIX)
                {
                    if (cbSeznamFiremCS.SelectedItem.ToString() == dr["popis"].ToString())
                    {
                        ds_g_param.Tables[0].Rows[0]["archiv_CS"] = dr["kod"];
                    }
                }
                
            }
        }
        else
        {
            // Unchecking the archive option clears both archive codes, the CS code included, even
            // when GARROLIX is off.
            ds_g_param.Tables[0].Rows[0]["archiv_db"] = DBNull.Value;
            ds_g_param.Tables[0].Rows[0]["archiv_CS"] = DBNull.Value;
        }

        if (ChBKontrolniDB.Checked)
        {
            // The list is fetched again for the control database and matched the same way, so the
            // last row with a matching description wins.
            DataSet ds_firms = SdileneObjekty.ModulASPESpravce.VratiFirmy(SdileneObjekty.ModulASPESpravce.idFirmy);
            foreach (DataRow dr in ds_firms.Tables[0].Rows)
            {
                if (cbSeznamFiremKontrolDB.SelectedItem.ToString() == dr["popis"].ToString())
                {
                    ds_g_param.Tables[0].Rows[0]["kontrolni_db"] = dr["kod"];
                }
            }
        }
        else
        {
            ds_g_param.Tables[0].Rows[0]["kontrolni_db"] = DBNull.Value;
        }

            

        // Mena is removed before the dataset is sent to AktualizujGParam. The reload on the next
        // lines then replaces ds_g_param with a fresh copy, so the removal does not persist
        // locally.
        if (ds_g_param.Tables[0].Columns.Contains("Mena"))
            ds_g_param.Tables[0].Columns.Remove("Mena");

        SdileneObjekty.ModulASPESpravce.AktualizujGParam(ds_g_param);
        ds_g_param = SdileneObjekty.ModulASPESpravce.VratGParam();
        // Cleared only after the update and the reload both succeed, so a failure leaves the
        // parameters marked for the next save.
        UlozG_Param = false;
      }

      
    }



    /// <summary>
    /// Fills the shared fields and settings controls for the grid's selected code. When that code
    /// is the current company, it also loads the global parameters, drops stored codes that no
    /// longer exist, and fills the three combos.
    /// </summary>
    private void NactiNastaveniFirmy()
    {
      DateTime dalsiSpusteni = DateTime.Now;
      string adresar;
      byte pocetZaloh;
      byte opakovani;
      // This load passes false as the last argument, while the delete, server change and menu
      // update paths pass true.
      security.GetFirmSettings(
        firmsXgrid.KodVybranehoRadku,
        out nazev, out popis, out server,
        out win_overeni,
        out usr, out pwd, out version, out online, out zalohovat,
        out dalsiSpusteni, out adresar, out pocetZaloh, out opakovani, false);
      NameTextBox.Text = nazev;
      aspeDescriptionDDP.Text = popis;
      ServerTextBox.Text = server;
      VersionTextBox.Text = version;
      // When the value differs, assigning Checked raises OnlineCheckBox_CheckedChanged, which
      // copies it back into online and sets ulozit_db. The reset below undoes that flag.
      OnlineCheckBox.Checked = online;

      firmBackup1.Zalohovat       = zalohovat;
      firmBackup1.DalsiSpusteni   = dalsiSpusteni;
      firmBackup1.Adresar         = adresar;
      // The backup count is clamped to 1..100 before it reaches firmBackup1, so 0 becomes 1 and
      // 150 becomes 100.
      if (pocetZaloh < 1)
        firmBackup1.PocetZaloh = 1;
      else if (pocetZaloh > 100)
        firmBackup1.PocetZaloh = 100;
      else
        firmBackup1.PocetZaloh = pocetZaloh;

      firmBackup1.Opakovani    = opakovani;

      // Filling the text boxes above raises TextChanged, which sets ulozit_db, so it is reset once
      // the loaded values are shown.
      ulozit_db = false;
      // Set while the archive and control combos are filled, so their change handlers do not mark
      // the parameters as edited.
      NacitamGParam = true;

      // The control database widgets start hidden on every load. They are shown below only for the
      // current company when one of the three flags allows it.
      ChBKontrolniDB.Visible = false;
      lKontrolniData.Visible = false;
      cbSeznamFiremKontrolDB.Visible = false;

      ChBArchSoubor.Enabled = true;
      ChBKontrolniDB.Enabled = true;
      // One counter serves all three combo loops and is reset before each second and third loop,
      // because SelectedItem is looked up by the position of the row just added.
      int index = 0;
      // kod_arch_db is also reused for the archiv_CS code in the GARROLIX loop.
      int kod_arch_db;
      int kod_ctdb;
      bool velnevio = false;
      bool bNalezenoArchCS = false;
      // The archive and control settings are global parameters of the current company, so the
      // panel is shown only when the selected row is that company.
      if (firmsXgrid.KodVybranehoRadku != SdileneObjekty.ModulASPESpravce.idFirmy)
      {
          aspeDescriptionDDP1.Visible = false;
      }
      else
      {
          aspeDescriptionDDP1.Visible = true;

          // The same list drives the existence checks and all three combos, so an item's index in
          // a combo equals its row index. Example: rows with kod 5, 7, 9 and archiv_db 7 select
          // item 1.
          DataSet ds_topici = SdileneObjekty.ModulASPESpravce.VratiFirmy(SdileneObjekty.ModulASPESpravce.idFirmy);
          // Reloaded on each load of the current company, which replaces any unsent local changes
          // to the parameters.
          ds_g_param = SdileneObjekty.ModulASPESpravce.VratGParam();

          bool bNalezenoArchDB = false;
          // A null velnevio leaves the flag false, so the control-database widgets then depend
          // only on TORLADOR and SELDARO.
          if (ds_g_param.Tables[0].Rows[0]["velnevio"] != System.DBNull.Value)
          {
            velnevio = (bool)ds_g_param.Tables[0].Rows[0]["velnevio"];
          }

          if (SdileneObjekty.ModulASPESpravce.TORLADOR || velnevio || SdileneObjekty.ModulASPESpravce.SELDARO)
          {
              ChBKontrolniDB.Visible = true;
              lKontrolniData.Visible = true;
              cbSeznamFiremKontrolDB.Visible = true;
          }
          

          // A stored archive code that no longer matches any listed company is removed both on the
          // server and in the local row, so the combo below never looks for a missing company.
          if (ds_g_param.Tables[0].Rows[0]["archiv_db"] != System.DBNull.Value)
          {
                foreach (DataRow dr in ds_topici.Tables[0].Rows)
                {
                    // Column 0 of the company list is read as the company code here, while the
                    // combo loops below read it by the name "kod".
                    if ((int)dr[0] == (int)ds_g_param.Tables[0].Rows[0]["archiv_db"])
                        bNalezenoArchDB = true;
                }

                if (!bNalezenoArchDB)
                {
                    // The server entry is cleared first and the local row second, so ChBArchSoubor
                    // below ends unchecked.
                    SdileneObjekty.ModulASPESpravce.SmazArchivDBVGParam();
                    ds_g_param.Tables[0].Rows[0]["archiv_db"] = DBNull.Value;
                }

          }

          //kontrola jestli stale existuje kontrolni firma
          bNalezenoArchDB = false;
          // The same check is run for the control database. The flag is reused and was reset just
          // above.
          if (ds_g_param.Tables[0].Rows[0]["kontrolni_db"] != System.DBNull.Value)
          {
              foreach (DataRow dr in ds_topici.Tables[0].Rows)
              {
                  if ((int)dr[0] == (int)ds_g_param.Tables[0].Rows[0]["kontrolni_db"])
                      bNalezenoArchDB = true;
              }
              if (bNalezenoArchDB == false)
              {
                  SdileneObjekty.ModulASPESpravce.SmazKontrolniDBVGParam();
                  ds_g_param.Tables[0].Rows[0]["kontrolni_db"] = DBNull.Value;
              }

          }
          bNalezenoArchDB = false;
          // The same check for archiv_CS uses its own flag, bNalezenoArchCS.
          if (ds_g_param.Tables[0].Rows[0]["archiv_CS"] != System.DBNull.Value)
          {
              foreach (DataRow dr in ds_topici.Tables[0].Rows)
              {
                  if ((int)dr[0] == (int)ds_g_param.Tables[0].Rows[0]["archiv_CS"])
                      bNalezenoArchCS = true;
              }

              if (bNalezenoArchCS == false)
              {
                  SdileneObjekty.ModulASPESpravce.SmazArchivCSVGParam();
                  ds_g_param.Tables[0].Rows[0]["archiv_CS"] = DBNull.Value;
              }
          }


          if (ds_g_param.Tables[0].Rows[0]["archiv_db"] != System.DBNull.Value)
          {
              // The checkbox is set while NacitamGParam is true, so its handler only updates the
              // enabled state of the archive label and combo(s).
              ChBArchSoubor.Checked = true;
          }
          else
              ChBArchSoubor.Checked = false;

          // The list is cleared before refilling, so repeated loads do not duplicate companies.
          cbSeznamFirem.Items.Clear();
          foreach (DataRow dr in ds_topici.Tables[0].Rows)
          {
              cbSeznamFirem.Items.Add((string)dr["popis"]);

              // With a stored code, only the matching company is selected. With none, the first
              // item is selected, so the combo always shows a value.
              if (ds_g_param.Tables[0].Rows[0]["archiv_db"] != System.DBNull.Value)
              {
                    // If parsing failed, kod_arch_db would be 0 and only a company with code 0
                    // would be selected.
                    int.TryParse(ds_g_param.Tables[0].Rows[0]["archiv_db"].ToString(),out kod_arch_db);
                  if ((int)dr["kod"] == kod_arch_db)
                      cbSeznamFirem.SelectedItem = cbSeznamFirem.Items[index];
              }
              else
              {
                  cbSeznamFirem.SelectedItem = cbSeznamFirem.Items[0];
              }
              index++;
          }

          // The CS combo is filled the same way, only with GARROLIX and from archiv_CS.
          if (SdileneObjekty.ModulASPESpravce.GARROLIX)
          {
              index = 0;
              cbSeznamFiremCS.Items.Clear();
              foreach (DataRow dr in ds_topici.Tables[0].Rows)
              {
                  cbSeznamFiremCS.Items.Add((string)dr["popis"]);

                  if (ds_g_param.Tables[0].Rows[0]["archiv_CS"] != System.DBNull.Value)
                  {
                      int.TryParse(ds_g_param.Tables[0].Rows[0]["archiv_CS"].ToString(), out kod_arch_db);
                      if ((int)dr["kod"] == kod_arch_db)
                          cbSeznamFiremCS.SelectedItem = cbSeznamFiremCS.Items[index];
                  }
                  else
                  {
                      cbSeznamFiremCS.SelectedItem = cbSeznamFiremCS.Items[0];
                  }
                  index++;
              }
          }



          if (ds_g_param.Tables[0].Rows[0]["kontrolni_db"] != System.DBNull.Value)
          {
              // As with the archive checkbox, the handler runs under NacitamGParam, so it only
              // enables or disables the control combo and its label.
              ChBKontrolniDB.Checked = true;
          }
          else
              ChBKontrolniDB.Checked = false;


          // index is reset because the previous loop left it at the row count.
          index = 0;
          // Filled from the same company list. A stored kontrolni_db selects its matching row, and
          // otherwise item 0 is selected.
          cbSeznamFiremKontrolDB.Items.Clear();
          foreach (DataRow dr in ds_topici.Tables[0].Rows)
          {
              cbSeznamFiremKontrolDB.Items.Add((string)dr["popis"]);

              if (ds_g_param.Tables[0].Rows[0]["kontrolni_db"] != System.DBNull.Value)
              {
                  int.TryParse(ds_g_param.Tables[0].Rows[0]["kontrolni_db"].ToString(), out kod_ctdb);
                  if ((int)dr["kod"] == kod_ctdb)
                      cbSeznamFiremKontrolDB.SelectedItem = cbSeznamFiremKontrolDB.Items[index];
              }
              else
              {
                  cbSeznamFiremKontrolDB.SelectedItem = cbSeznamFiremKontrolDB.Items[0];
              }
              index++;
          }

          
      }

      NacitamGParam = false;
      // Cleared after loading, so selection changes raised while the lists are filled never count
      // as user edits, including from the handler that has no NacitamGParam check.
      UlozG_Param = false;

    }


    /// <summary>
    /// Any of the three change sources makes a save necessary. SaveChanges returns at once when
    /// none is set.
    /// </summary>
    protected bool JeTrebaUlozit()
    {
      return ulozit_db || UlozG_Param || firmManagementTools.IsChanged;
    }

    /// <summary>
    /// Leaving for the list saves, or discards, pending edits, refreshes the list, and makes the
    /// next visit to the settings tab reload.
    /// </summary>
    private void tabPageList_Enter(object sender, System.EventArgs e)
    {
      SaveChanges(true);
      UpdateListPage();
      muzuUpdate = true;
    }

    /// <summary>
    /// Each caller passes the first checked grid row's code and its c_firmy_nazev value, and calls
    /// this only when the grid has a selected row.
    /// </summary>
    private void setPropManagementTools(int code, string name)
    {
      firmManagementTools.FirmCode = code;
      firmManagementTools.FirmName = name;
      firmManagementTools.UpdateData();
    }

    private void tabPageSettings_Enter(object sender, System.EventArgs e)
    {
      // Unlike the settings page, the management tools are reloaded on every entry to the tab.
      if (firmsXgrid.grid.SelectedRows.Count != 0)
      {
        setPropManagementTools((int)firmsXgrid.vyberVratOznacene()[0], firmsXgrid.vyberVratOznaceneZnacky("c_firmy_nazev")[0].ToString());
      }
      // The settings reload only once per visit from the list, so switching tabs back and forth
      // does not overwrite unsaved edits.
      if (muzuUpdate)
      {
        UpdateSettingsPage();
        muzuUpdate = false;
      }
      NameTextBox.Focus();
    }

    /// <summary>
    /// Wait thread
    /// </summary>
    public void CreateFirmThreadStart()
    {

      // An empty directory is sent as null. With Windows authentication, the user name and
      // password are sent as null whatever was typed.
      security.CreateFirm(newFirmForm.NameTextBox.Text, newFirmForm.DescTextBox.Text,
        newFirmForm.SQLServerTextBox1.Text,
        newFirmForm.DirLookUp.likeTextBox.Text == "" ? null : newFirmForm.DirLookUp.likeTextBox.Text,
        newFirmForm.bWinAuth,
        newFirmForm.bWinAuth ? null : newFirmForm.UserNameTextBox.Text,
        newFirmForm.bWinAuth ? null : newFirmForm.PasswordTextBox.Text);

      // CreateFirm is followed by polling once per second. The wait dialog opened by the "new"
      // case cannot close until bCanClose is set here.
      while (!security.CreateFirmDone())
      {
        System.Threading.Thread.Sleep(1000);
      }

      // Runs only after CreateFirmDone reports true, so the wait dialog stays open for the whole
      // creation.
      CloseWaitForm();
    }

    private void CloseWaitForm()
    {
      // A call from a worker thread is marshalled to the UI thread with Invoke, which waits until
      // the form is closed there.
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(CloseWaitForm));
        return;
      }
      // bCanClose is set before Close, so the form accepts being closed.
      waitForm.bCanClose = true;
      waitForm.Close();
    }
   
    private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
    {
      // The Tag strings set in InitializeComponent select the case.
      string tag = e.Button.Tag.ToString();
      switch (tag)
      {
        case "first":
          // Each navigation case first saves or discards pending edits, then moves the index and
          // reloads the page and tools for the new row.
          SaveChanges(true);
          // Always jumps to row 0, then reloads the settings for that row's code.
          firmsXgrid.IndexVybranehoRadku = 0;
          UpdateSettingsPage();
          if (firmsXgrid.grid.SelectedRows.Count != 0)
          {
            setPropManagementTools((int)firmsXgrid.vyberVratOznacene()[0], firmsXgrid.vyberVratOznaceneZnacky("c_firmy_nazev")[0].ToString());
          }
          break;
        case "prev":
          SaveChanges(true);
          // Moving before the first row is clamped to 0.
          firmsXgrid.IndexVybranehoRadku--;
          if (firmsXgrid.IndexVybranehoRadku < 0)
            firmsXgrid.IndexVybranehoRadku = 0;
          UpdateSettingsPage();
          if (firmsXgrid.grid.SelectedRows.Count != 0)
          {
            setPropManagementTools((int)firmsXgrid.vyberVratOznacene()[0], firmsXgrid.vyberVratOznaceneZnacky("c_firmy_nazev")[0].ToString());
          }
          break;
        // Example: with 3 rows and index 2, the increment gives 3, which is clamped back to 2.
        case "next":
          SaveChanges(true);
          // Moving past the last row is clamped to Count - 1.
          firmsXgrid.IndexVybranehoRadku++;
          if (firmsXgrid.IndexVybranehoRadku >= firmsXgrid.DataSet.Tables[0].Rows.Count)
            firmsXgrid.IndexVybranehoRadku = firmsXgrid.DataSet.Tables[0].Rows.Count - 1;
          UpdateSettingsPage();
          if (firmsXgrid.grid.SelectedRows.Count != 0)
          {
            setPropManagementTools((int)firmsXgrid.vyberVratOznacene()[0], firmsXgrid.vyberVratOznaceneZnacky("c_firmy_nazev")[0].ToString());
          }
          break;
        case "last":
          SaveChanges(true);
          // With an empty list this sets -1.
          firmsXgrid.IndexVybranehoRadku = firmsXgrid.DataSet.Tables[0].Rows.Count - 1;
          UpdateSettingsPage();
          if (firmsXgrid.grid.SelectedRows.Count != 0)
          {
            setPropManagementTools((int)firmsXgrid.vyberVratOznacene()[0], firmsXgrid.vyberVratOznaceneZnacky("c_firmy_nazev")[0].ToString());
          }
          break;
        case "new":
          // Edits are saved or discarded before the new firm dialog opens. A cancelled dialog
          // creates nothing.
          SaveChanges(true);
          newFirmForm = new NewFirmForm(security);
          if (newFirmForm.ShowDialog(this) != DialogResult.OK)
            break;

          // The worker starts before the modal wait dialog, because ShowDialog blocks this thread
          // until the worker closes it.
          waitForm = new WaitForm();
          waitForm.bCanClose = false;

          Thread createFirmThread = new Thread(new ThreadStart(CreateFirmThreadStart));
          createFirmThread.Priority = ThreadPriority.Normal;
          createFirmThread.Start();

          waitForm.ShowDialog(this);

          // After creation only the list is reloaded. The selected row and the settings page are
          // left as they were.
          UpdateListPage();
          break;
        case "save":
          // The save button saves at once without asking.
          SaveChanges(false);
          break;
        case "del":
          // This holds the row index, not the firm code. After deletion the previous row is
          // selected, clamped to the range of the refreshed list.
          int kod = firmsXgrid.IndexVybranehoRadku;
          // These locals exist only as out targets for the name lookup below.
          DateTime dalsiSpusteni = DateTime.Now;
          string adresar;
          byte pocetZaloh;
          byte opakovani;
          // Loaded only to put the firm name in the confirmation. The fields it overwrites are
          // reloaded by UpdateSettingsPage after a successful delete.
          security.GetFirmSettings(
            firmsXgrid.KodVybranehoRadku,
            out nazev, out popis, out server,
            out win_overeni,
            out usr, out pwd, out version, out online, out zalohovat,
            out dalsiSpusteni, out adresar, out pocetZaloh, out opakovani, true);

          // The question names the firm by the nazev just loaded.
          if (MessageBox.Show(this, string.Format(StringResource.GetString("strReallyDeleteThisDatabase"), nazev), StringResource.GetString("strQuestion"), System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            break;

          bool bSQLserverDoesNotExists = false;
          // A null result from DeleteFirm is treated as success by the check further down.
          string[] retvalue = null;
          try
          {
            // The true argument is used on the first attempt. A SqlException numbered 17 marks the
            // SQL server as unreachable, and the user is then offered a retry with false. Every
            // other error ends the deletion.
            retvalue = security.DeleteFirm(firmsXgrid.KodVybranehoRadku, true);
          }
          catch (Exception ex)
          {
            if (ex is System.Data.SqlClient.SqlException)
            {
              if ((ex as System.Data.SqlClient.SqlException).Number == 17)
              {
                // No message is shown yet. The flag leads to the retry question below.
                bSQLserverDoesNotExists = true;
              }
              else
              {
                MessageBox.Show(StringResource.GetString("strNemohuSmazatFirmu") + "\n\n" + ex.Message);
                return;
              }
            }
            else
            {
              MessageBox.Show(StringResource.GetString("strNemohuSmazatFirmu") + "\n\n" + ex.Message);
              return;
            }
          }
          if (bSQLserverDoesNotExists)
          {
            string sSQLserverDoesNotExists = StringResource.GetString("strNoConnectToSQL") + StringResource.GetString("strSQLnoExist") + "\n" + StringResource.GetString("strVymazatFirmu");
            if (MessageBox.Show(this, sSQLserverDoesNotExists, "Aspe", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
              try
              {
                // The retry runs only if the user agrees, and passes false as the second argument.
                retvalue = security.DeleteFirm(firmsXgrid.KodVybranehoRadku, false);
              }
              catch (Exception ex)
              {
                MessageBox.Show(StringResource.GetString("strNemohuSmazatFirmu") + "\n\n" + ex.Message);
                if ((ex is System.Data.SqlClient.SqlException) && ((ex as System.Data.SqlClient.SqlException).Number == 17))
                {
                  bSQLserverDoesNotExists = true;
                }
                return;
              }
            }
          }
          // A non-null result means the firm was not deleted. The message shown reports logged-in
          // users.
          if (retvalue != null)
          {
            MessageBox.Show(StringResource.GetString("strNemohuSmazatFirmuJsouPrihlaseniuzivatele"), "Aspe");
            return;
          }

          // The deleted firm's pending settings edits are dropped, so a later save does not send
          // them.
          ulozit_db = false;
          UpdateListPage();
          // Example: deleting row 0 of 3 gives -1, clamped to 0. Deleting the only row gives 0,
          // and with the list now empty the upper clamp makes it -1.
          kod--;
          if (kod < 0)
            kod = 0;
          if (kod >= firmsXgrid.DataSet.Tables[0].Rows.Count)
            kod = firmsXgrid.DataSet.Tables[0].Rows.Count - 1;
          firmsXgrid.IndexVybranehoRadku = kod;
          UpdateSettingsPage();
          if (firmsXgrid.grid.SelectedRows.Count != 0)
          {
            setPropManagementTools((int)firmsXgrid.vyberVratOznacene()[0], firmsXgrid.vyberVratOznaceneZnacky("c_firmy_nazev")[0].ToString());
          }
          break;
        case "refresh":
          // Refresh does not call SaveChanges. Reloading the settings page clears ulozit_db and
          // UlozG_Param, so unsaved edits there are dropped.
          UpdateListPage();
          UpdateSettingsPage();
          if (firmsXgrid.grid.SelectedRows.Count != 0)
          {
            setPropManagementTools((int)firmsXgrid.vyberVratOznacene()[0], firmsXgrid.vyberVratOznaceneZnacky("c_firmy_nazev")[0].ToString());
          }
          break;
        // The button itself does nothing. Its drop-down menu holds UpdateSelectedFirmsMenuItem.
        case "actions":
          break;
      }
    }

    private void OnGridDoubleClick(object sender, AspeClient.SdileneCtrls.MR.XGrid.SelectEventArgs e)
    {
      // Switching the tab raises tabPageSettings_Enter, which reloads the page only when
      // muzuUpdate is set.
      tabControl1.SelectedTab = tabPageSettings;
    }

    private void ServerButton_Click(object sender, System.EventArgs e)
    {
      string nazev, popis, server;
      bool win_overeni;
      string usr, pwd, version;
      bool online;
      bool zalohovat;

      DateTime dalsiZaloha;
      string adresarZaloh;
      byte pocetZaloh;
      byte opakovaniZaloh;

      // These locals shadow the fields, so changing the server does not touch pending edits held
      // in the fields. Every value except server and credentials is written back unchanged.
      security.GetFirmSettings
              (firmsXgrid.KodVybranehoRadku,
              out nazev, out popis, out server,
              out win_overeni,
              out usr, out pwd, out version, out online, out zalohovat,
              out dalsiZaloha, out adresarZaloh, out pocetZaloh, out opakovaniZaloh, true);

      // A new dialog in change mode. The field newFirmForm used for creation is not touched.
      NewFirmForm newFirmForm = new NewFirmForm(security);
      newFirmForm.mod_zmena = true;
      newFirmForm.Text = StringResource.GetString("strServerSettingChange");
      newFirmForm.NameLabel.Enabled = false;
      // Name and description come from the controls on this page, are shown for reference, and are
      // disabled.
      newFirmForm.NameTextBox.Text = this.NameTextBox.Text;
      newFirmForm.NameTextBox.Enabled = false;
      newFirmForm.DescLabel.Enabled = false;
      newFirmForm.DescTextBox.Text = this.aspeDescriptionDDP.Text;
      newFirmForm.DescTextBox.Enabled = false;
      // Because mod_zmena was set to true just above, the directory picker is always disabled
      // here.
      newFirmForm.DirLookUp.Enabled = newFirmForm.mod_zmena ? false : true;

      newFirmForm.SQLServerTextBox1.Text = this.ServerTextBox.Text;

      // The credentials are filled in only for SQL authentication. With Windows authentication the
      // user fields keep the dialog's defaults.
      newFirmForm.bWinAuth = win_overeni;
      if (win_overeni)
        newFirmForm.UseWinAuthButton.Checked = true;
      else
      {
        newFirmForm.UseSQLAuthButton.Checked = true;
        newFirmForm.UserNameTextBox.Text = usr;
        newFirmForm.PasswordTextBox.Text = pwd;
      }
      if (newFirmForm.ShowDialog(this) != DialogResult.OK)
        return;

      server = newFirmForm.SQLServerTextBox1.Text;
      win_overeni = newFirmForm.bWinAuth;
      // When Windows authentication is chosen, the previous user name and password are kept and
      // saved as they were.
      if (!win_overeni)
      {
        usr = newFirmForm.UserNameTextBox.Text;
        pwd = newFirmForm.PasswordTextBox.Text;
      }

      // Everything read at the start is written back, and only server, authentication mode and,
      // for SQL authentication, user and password come from the dialog.
      security.SetFirmSettings(firmsXgrid.KodVybranehoRadku,
              nazev, popis, server,
              win_overeni,
              usr == null ? "" : usr,
              pwd == null ? "" : pwd,
              version,
              online, zalohovat, dalsiZaloha, adresarZaloh, pocetZaloh, opakovaniZaloh);

      // The page is reloaded so that the controls and fields show what was just saved.
      UpdateSettingsPage();
      if (firmsXgrid.grid.SelectedRows.Count != 0)
      {
        setPropManagementTools((int)firmsXgrid.vyberVratOznacene()[0], firmsXgrid.vyberVratOznaceneZnacky("c_firmy_nazev")[0].ToString());
      }
    }

    /// <summary>
    /// Updates the firm selected in the grid. It is started by the version button and, optionally,
    /// after a restore.
    /// </summary>
    public void UpdateFirmThreadStart()
    {
      // Reads the selected code when the thread starts, while the UI thread is blocked in
      // ShowDialog, so the selection cannot change meanwhile.
      security.UpdateFirm(firmsXgrid.KodVybranehoRadku, m_strBottomVersion);

      while (!security.UpdateFirmDone())
        Thread.Sleep(1000);

      CloseWaitForm();
    }
    public void UpdateSelectedFirmThreadStart()
    {
      // The firm is taken from the field kod, which the loop in UpdateSelectedFirmsMenuItem_Click
      // sets before each thread starts. This holds because each ShowDialog blocks until that
      // thread closes the form, so only one update runs at a time.
      security.UpdateFirm(kod, m_strBottomVersion);

      // Polls once per second until the server reports completion, then allows the wait dialog to
      // close and closes it. ShowDialog in the caller stays blocked until then.
      while (!security.UpdateFirmDone())
        Thread.Sleep(1000);

      CloseWaitForm();
    }

    /// <summary>
    /// Built from the displayed server and the credentials last loaded into the fields. Example:
    /// server "S1" with Windows auth gives "...server=\"S1\";persist security info=True;integrated
    /// security=SSPI;".
    /// </summary>
    private string GetConString()
    {
      string constring = "workstation id=\"localhost\";packet size=4096;server=\"" + ServerTextBox.Text + "\";persist security info=True;";
      if (win_overeni)
      {
        constring += "integrated security=SSPI;";
      }
      else
      {
        constring  += "integrated security=false" + 
          ";User ID=\"" + usr + "\";Password=\"" + 
          pwd + "\";";
      }
      return constring;
    }

    /// <summary>
    /// Shows an error and returns false when the server rejects the connection. Version update and
    /// database wipe both stop on false.
    /// </summary>
    private bool preTest()
    {
      bool vracim = false;
      if (security.ConnectionIsPosible(GetConString()))
      {
        vracim = true;
      }
      else
      {
        MessageBox.Show(StringResource.GetString("strChybnePrihlasovacieUdaje"),"Aspe",MessageBoxButtons.OK,MessageBoxIcon.Error); 
      }
      return (vracim);
    }

    private void AktualizujVerziButton_Click(object sender, System.EventArgs e)
    {
      // The test uses the displayed server with the authentication mode and credentials from the
      // last load.
      if (preTest() == true)
      {

        // Pending edits are saved or discarded before the update question, so the update never
        // runs with unsent settings.
        SaveChanges(true);

        DialogResult dr = MessageBox.Show(this, StringResource.GetString("strReallyUpdateDatabase_token") + NameTextBox.Text + "' ?", StringResource.GetString("strQuestion"),
          System.Windows.Forms.MessageBoxButtons.YesNo);



        if (dr != System.Windows.Forms.DialogResult.Yes)
          return;
 
        // A null bottom version is passed to UpdateFirm for a plain update.
        m_strBottomVersion = null;

        Thread updateFirmThread = new Thread(new ThreadStart(UpdateFirmThreadStart));
        updateFirmThread.Priority = ThreadPriority.Normal;
        updateFirmThread.Start();

        waitForm = new WaitForm();
        waitForm.Text = StringResource.GetString("strProbihaAktualizace");
        waitForm.MessageLabel.Text = StringResource.GetString("strDatabaseUpdateInProgress_token") + NameTextBox.Text + StringResource.GetString("strPleaseWait_token");
        waitForm.bCanClose = false;
        waitForm.ShowDialog(this);

        // After the wait dialog closes, the list, the settings page and the tools are reloaded to
        // show the new version.
        UpdateListPage();
        UpdateSettingsPage();
        if (firmsXgrid.grid.SelectedRows.Count != 0)
        {
          setPropManagementTools((int)firmsXgrid.vyberVratOznacene()[0], firmsXgrid.vyberVratOznaceneZnacky("c_firmy_nazev")[0].ToString());
        }
      } // preTest
    }
    private void DeleteDBbutton_Click(object sender, System.EventArgs e)
    {
      if (preTest() == true)
      {
        // Two separate confirmations are required before all data in the database is deleted.
        if (MessageBox.Show(StringResource.GetString("strDBSmazatVsechnaData"), "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
        {
          if (MessageBox.Show(StringResource.GetString("strDBPromazatDatabazi"), "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Stop) == System.Windows.Forms.DialogResult.Yes)
          {
            bool ok = false;
            try
            {
              // The server and database name are taken from the page text as displayed, not
              // reloaded from the server.
              ok = security.MazaniDatabaze(ServerTextBox.Text, NameTextBox.Text);
            }
            catch (Exception ex)
            {
              // The full exception text, stack included, is shown before the failure message in
              // finally.
              MessageBox.Show(ex.ToString(), "Error");
            }
            finally
            {
              // Runs whether the call succeeded or threw. After an exception ok is still false, so
              // the failure message follows the exception text.
              if (ok)
              {
                MessageBox.Show(StringResource.GetString("strDBUspesneSmazani"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
              }
              else
              {
                MessageBox.Show(StringResource.GetString("strDBChybaPriSmazani"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
            }
          }
        }  
      }
    }

    private void firmBackup1_OnDataChanged(object sender, EventArgs e)
    {
      ulozit_db = true;
    }

    private void firmBackup1_OnZalohaStisknuto(object sender, EventArgs e)
    {
      // Pending edits must be saved first. Declining cancels the backup rather than backing up
      // with unsaved settings.
      if ((ulozit_db || UlozG_Param) && MessageBox.Show(this, StringResource.GetString("strDatabaseSettings_token") + NameTextBox.Text + StringResource.GetString("strWasChanged_token"), StringResource.GetString("strDatabaseSettingsChange"), MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
        return;

      // The answer has already been given, so the save runs without a second question.
      if (ulozit_db||UlozG_Param)
        SaveChanges(false);

      try
      {
        Cursor = Cursors.WaitCursor;
        // The backup runs synchronously on the UI thread under a wait cursor. The false argument
        // is passed as is.
        string path = ((AspeServer.Interface.ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).BackupFirm(firmsXgrid.KodVybranehoRadku, false);
        // The cursor is restored before any dialog, and the catch block restores it too.
        Cursor = Cursors.Default;

        // An empty path is how a failed backup is reported without an exception.
        if (path != "")
        {
          MsgBackup msgBackup = new MsgBackup
            (
              path
            );
          msgBackup.ShowDialog();
        }
        else
        {
          MessageBox.Show(StringResource.GetString("strDatabaseBackupError"),
            "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        return;
      } 
      catch (Exception ex)
      {
        Cursor = Cursors.Default;

        // SqlException 3201 is reported as a missing directory.
        if ((ex is System.Data.SqlClient.SqlException) && ((ex as System.Data.SqlClient.SqlException).Number == 3201))
        {
          MessageBox.Show(StringResource.GetString("strDirDoesNotExists"));
          return;
        }
        else if (ex.InnerException == null)
        {
          // Without an inner exception only the outer message is shown. Otherwise both messages
          // are shown, on separate lines.
          MessageBox.Show(string.Format(StringResource.GetString("strBackErr") + "\n\n{0}", ex.Message));
        }
        else
        {
          MessageBox.Show(string.Format(StringResource.GetString("strBackErr") + "\n\n{0}\n{1}", ex.Message, ex.InnerException.Message));
        }
      }
    }

    private void firmBackup1_OnObnovaStisknuto(object sender, EventArgs e)
    {
      // Pending edits must be saved before a restore, or the restore is cancelled.
      if ((ulozit_db || UlozG_Param) && MessageBox.Show(this, StringResource.GetString("strDatabaseSettings_token") + NameTextBox.Text + StringResource.GetString("strWasChanged_token"), StringResource.GetString("strDatabaseSettingsChange"), MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
        return;

      if (ulozit_db || UlozG_Param)
        SaveChanges(false);
      // The restore warning is shown before choosing a backup and again after choosing one, so the
      // user confirms twice.
      if (MessageBox.Show(this, StringResource.GetString("strRestoreWarning") + Environment.NewLine + StringResource.GetString("strContinue"), StringResource.GetString("strWarning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
        return;

      SelectBackupForm selectForm = new SelectBackupForm();
      try
      {
          // Init can raise SqlException while reading the backups for this firm and server.
          selectForm.Init(firmsXgrid.KodVybranehoRadku, ServerTextBox.Text); 
      }
      catch (System.Data.SqlClient.SqlException ex)
      {
        // Errors 17 and 18456 are shown as messages. Any other SqlException is rethrown.
        switch (ex.Number)
        {
          case 17:
            MessageBox.Show(StringResource.GetString("strServerDoesNotExists"), "Aspe");
            break;
          case 18456:
            MessageBox.Show(StringResource.GetString("strLoginFailed"), "Aspe");
            break;
          default:
            throw ex;
        }
        return;
      }

      if (selectForm.ShowDialog() != DialogResult.OK)
        return;

      // Paths ending in ".zip" are refused. A name of four characters or fewer is not checked.
      if ((selectForm.BackupPath.Length > 4) &&
        (selectForm.BackupPath.Substring(selectForm.BackupPath.Length - 4, 4) == ".zip"))
      {
        MessageBox.Show(StringResource.GetString("strZipFileErr"), "Aspe");
        return;
      }

      // Second confirmation, now with the chosen backup path known.
      if (MessageBox.Show(this, StringResource.GetString("strRestoreWarning") + Environment.NewLine + StringResource.GetString("strContinue"), StringResource.GetString("strWarning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
        return;

      // Před obnovou zkontrolujeme počet uživatelů přihlášených do firmy
      if (AspeClient.Tools.SdileneObjekty.AspeServer.PocetUzivateluPrihlasenychDoFirmy(firmsXgrid.KodVybranehoRadku) == 0)
      {
        // The wait cursor covers the restore, the version check and the optional update, and
        // finally always restores it.
        Cursor = Cursors.WaitCursor;
        try
        {
          ((AspeServer.Interface.ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).RestoreFirm(selectForm.BackupPath, firmsXgrid.KodVybranehoRadku);

          // Restoring the current company is reported to the parent control, which is reached
          // through two levels of Parent.
          if (SdileneObjekty.ModulASPESpravce.idFirmy ==
            firmsXgrid.KodVybranehoRadku)
          {
            (this.Parent.Parent as AspeClient.Spravce.modulSpravceControl).CurrentFirmRestored = true;
          }

          // verze v DB
          string dbverze = ((AspeServer.Interface.ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).GetDBVersion(firmsXgrid.KodVybranehoRadku);
          // Uses version from the last GetFirmSettings call. The stored version is replaced only
          // when the database reports a non-empty, different one.
          if (!dbverze.Equals(string.Empty) && !!(!version.Trim().Equals(dbverze.Trim())))
          {
              ((AspeServer.Interface.ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).SetDBVersion(dbverze, firmsXgrid.KodVybranehoRadku);
          }

          // The optional update after a restore uses the same thread method and wait dialog as the
          // version button.
          if (MessageBox.Show(this, StringResource.GetString("strRestoreSucc") + Environment.NewLine + Environment.NewLine + StringResource.GetString("strUpdateRestoredDatabase"), StringResource.GetString("strQuestion"), MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
          {
            m_strBottomVersion = null;

            Thread updateFirmThread = new Thread(new ThreadStart(UpdateFirmThreadStart));
            updateFirmThread.Priority = ThreadPriority.Normal;
            updateFirmThread.Start();

            waitForm = new WaitForm();
            waitForm.MessageLabel.Text = StringResource.GetString("strDatabaseUpdateInProgress_token") + NameTextBox.Text + StringResource.GetString("strPleaseWait_token");
            waitForm.bCanClose = false;
            waitForm.ShowDialog(this);
          }

          // These reloads run whether or not the update was chosen, so the page reflects the
          // restored database.
          UpdateListPage();
          UpdateSettingsPage();
          if (firmsXgrid.grid.SelectedRows.Count != 0)
          {
            setPropManagementTools((int)firmsXgrid.vyberVratOznacene()[0], firmsXgrid.vyberVratOznaceneZnacky("c_firmy_nazev")[0].ToString());
          }
        }
        catch (System.Data.SqlClient.SqlException ex)
        {
          // Restore SQL errors are turned into messages and never rethrown.
          switch (ex.Number)
          {
            case 3101:
              MessageBox.Show(StringResource.GetString("strExclusiveAccessFailed"), "Aspe");
              break;
            case 3201:
              MessageBox.Show(StringResource.GetString("strFileAccessFailed"), "Aspe");
              break;
            case 3241:
              MessageBox.Show(StringResource.GetString("strSpatnaVerzeServeru"), "Aspe");
              break;
            default:
              MessageBox.Show(StringResource.GetString("strObnovaDatNeuspech"), "Aspe");
              break;
          }
        }
        finally
        {
          Cursor = Cursors.Default;
        }
      }
      else
      {
        MessageBox.Show(this, StringResource.GetString("strLogedUsersWarning"),
            StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    private void UpdateSelectedFirmsMenuItem_Click(object sender, EventArgs e)
    {
      // Edits on the current page are saved or discarded before any selected firm is updated.
      SaveChanges(true);

      if (MessageBox.Show(StringResource.GetString("strUpdateSelectedFirmsQuestion"), StringResource.GetString("strQuestion"), MessageBoxButtons.YesNo) != DialogResult.Yes)
        return;

      DateTime dalsiSpusteni = DateTime.Now;
      string adresar;
      byte pocetZaloh;
      byte opakovani;

      // Holds the codes of the checked grid rows, which need not include the row shown on the
      // settings page.
      ArrayList kody = firmsXgrid.vyberVratOznacene();
      // One WaitForm is reused for every firm in the loop, and its label is rewritten before each
      // ShowDialog.
      waitForm = new WaitForm();
      // Creating the ThreadStart delegate instance
      ThreadStart threadStart = new ThreadStart(this.UpdateSelectedFirmThreadStart);
      for (int i = 0; i < kody.Count; i++)
      {
        // Each call overwrites the shared fields with this firm's values, so after the loop they
        // hold the last firm's values until UpdateSettingsPage reloads them.
        security.GetFirmSettings((int)kody[i],
            out nazev, out popis, out server,
            out win_overeni,
            out usr, out pwd, out version, out online, out zalohovat,
            out dalsiSpusteni, out adresar, out pocetZaloh, out opakovani, true);

        // Firms on the server "SQL2K3-A64" (case-insensitive) are skipped and never updated from
        // this menu.
        if (!server.ToUpper().Equals("SQL2K3-A64"))
        {
          m_strBottomVersion = null;
          kod = (int)kody[i];
          Thread updateFirmThread = new Thread(threadStart);
          updateFirmThread.Priority = ThreadPriority.Normal;
          updateFirmThread.Start();

          // The label names the firm being updated, using the nazev just loaded.
          waitForm.MessageLabel.Text = StringResource.GetString("strDatabaseUpdateInProgress_token") + nazev + StringResource.GetString("strPleaseWait_token");
          waitForm.bCanClose = false;
          // Blocks until this firm's update thread closes the form, so the next firm starts only
          // after the previous one is done.
          waitForm.ShowDialog(this);
        }
      }

      UpdateListPage();
      UpdateSettingsPage();
      // Management tools are refreshed only when exactly one row is selected.
      if (firmsXgrid.grid.SelectedRows.Count == 1)
      {
        setPropManagementTools((int)firmsXgrid.vyberVratOznacene()[0], firmsXgrid.vyberVratOznaceneZnacky("c_firmy_nazev")[0].ToString());
      }
    }

    private void OnlineCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      // Keeps the field in step with the checkbox, because SaveChanges sends the field and not the
      // control.
      online = this.OnlineCheckBox.Checked;
      ulozit_db = true;
    }

    private void firmBackup1_OnVyberAdtresareStisknuto(object sender, EventArgs e)
    {
        AspeServer.Interface.ISecurity iserv = SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity;
        // The dialog browses directories through the server interface, using the displayed server
        // and the selected firm's connection string.
        DirectoryTreeHost.frmServerDirectories dirsss = new DirectoryTreeHost.frmServerDirectories(iserv, ServerTextBox.Text, iserv.GetFirmConnectionString(firmsXgrid.KodVybranehoRadku), StringResource.GetString("strVyberAdresarSQL"), StringResource.GetString("strAdresarZaloh"), false);
        if (dirsss.ShowDialog() == DialogResult.OK)
        {
            // The tree path has the separator twice after the drive ("C:\\Backup"); dropping the
            // third character gives "C:\Backup", and the drive root "C:\" gives "C:", to which
            // the server adds "\" before the file name.
            firmBackup1.Adresar = dirsss.SelectedPath.Remove(2, 1);
        }
    }

    private void aspeDescriptionDDP_TextChanged(object sender, EventArgs e)
    {
		// Keeps popis in step with the description, so SaveChanges sends the edited text.
		popis = this.aspeDescriptionDDP.Text;
		ulozit_db = true;
    }

    private void FirmsControl_Load(object sender, EventArgs e)
    {
      // The grid source is set here, and UpdateListPage sets it again straight after.
      firmsXgrid.NastavArgumenty(security.GetFirmsIXGrid(), "FirmsXGrid");
      UpdateListPage();
    }

    private void ChBArchSoubor_CheckedChanged(object sender, EventArgs e)
    {
        if (ChBArchSoubor.Checked)
        {
            lDatabProArch.Enabled = true;
            cbSeznamFirem.Enabled = true;
            // The CS label and combo are touched only with GARROLIX, matching the constructor,
            // which hides them otherwise.
            if (SdileneObjekty.ModulASPESpravce.GARROLIX)
            {
                lDatabProArchCS.Enabled = true;
                cbSeznamFiremCS.Enabled = true;
            }
        }
        else
        {
            lDatabProArch.Enabled = false;
            cbSeznamFirem.Enabled = false;
            if(SdileneObjekty.ModulASPESpravce.GARROLIX)
            {
                lDatabProArchCS.Enabled = false;
                cbSeznamFiremCS.Enabled = false;
            }
        }
        // The enabled state is always synced, but changes made while loading are not marked for
        // saving.
        if (NacitamGParam)
            return;
        UlozG_Param = true;
    }

    /// <summary>
    /// Ignored while the combo is filled by NactiNastaveniFirmy. Otherwise any selection marks the
    /// archive code for saving.
    /// </summary>
    private void cbSeznamFirem_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (NacitamGParam)
            return;

        UlozG_Param = true;
    }

    private void ChBKontrolniDB_CheckedChanged(object sender, EventArgs e)
    {
        // The control combo and its label are usable only while the checkbox is checked. When it
        // is unchecked, SaveChanges clears kontrolni_db.
        if(ChBKontrolniDB.Checked)
        {
            lKontrolniData.Enabled = true;
            cbSeznamFiremKontrolDB.Enabled = true;
        }
        else
        {
            lKontrolniData.Enabled = false;
            cbSeznamFiremKontrolDB.Enabled = false;
        }

        if (NacitamGParam)
            return;

        UlozG_Param = true;
    }

    /// <summary>
    /// Like the archive combo, CS selections count as edits only outside loading.
    /// </summary>
    private void cbSeznamFiremCS_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (NacitamGParam)
            return;
        UlozG_Param = true;
    }
  }
}
