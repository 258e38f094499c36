/*
 * Lets an administrator list Windows user logins and edit each one's name, division and roles
 * through the ISecurity server interface. A third tab for rights on divisions is added only when
 * the module is not single and uses such rights. The list tab holds a paged XGrid, and the rights
 * tab holds the login box, a division lookup and a RightsCtrl. Pending edits are tracked by
 * novy_login, ulozit_login, rightsCtrl.ulozit_role and tbPravaNaUtv.SaveNeeded. Tab entry, record
 * navigation, new, refresh and print first call SaveChanges, which asks the user, validates, and
 * then saves or discards. When the code itself switches to the rights tab to start a login or
 * report a validation error, it detaches that tab's Enter handler so the prompt and reload do not
 * run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.MR;
using AspeServer.Interface;
using System.Drawing;
using System.Security.Principal;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.pgs;
using System.Runtime.Remoting;

namespace AspeClient.Spravce
{
	/// <summary>
	/// Control for settings user rights
	/// </summary>
	public class WinUsersControl : AspeBaseControl
	{
        /// <summary>
        /// True while a login is being created and not yet saved; SaveChanges then adds a login
        /// instead of updating the selected one, and tabPageRightsEnabledHandler keeps the rights
        /// tab enabled even when the grid is empty.
        /// </summary>
        private bool novy_login = false;
        /// <summary>
        /// Set whenever the login text or division changes; NactiPravaUzivatele clears it after
        /// filling the box so that loading a user does not count as an edit.
        /// </summary>
        private bool ulozit_login = false;
        /// <summary>
        /// True when a new login takes over a user's division rights; SaveChanges then only moves
        /// the preloaded division rights to the new code instead of building fresh ones.
        /// </summary>
        private bool kopie = false;
        /// <summary>
        /// Set while menuItem2_Click switches to the rights tab, so tabPageRights_Enter skips its
        /// save prompt and only reloads.
        /// </summary>
        private bool probihaKopie = false;

        /// <summary>
        /// Division code of the login shown on the rights tab; 0 means none chosen, and SaveChanges
        /// refuses to save while it is zero or less.
        /// </summary>
        private int KodUtvaru = 0;
        private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
        private System.Windows.Forms.TabPage tabPageList;
        private System.Windows.Forms.TabPage tabPageRights;
        protected System.Windows.Forms.StatusBar statusBar1;
        public XGrid winUsersXgrid;
        private System.Windows.Forms.Label label4;
        private RightsCtrl rightsCtrl;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelPrihlasovani;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbLogin;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblJmenoUzivatele;
        protected System.Windows.Forms.ToolBar toolBar1;
        protected System.Windows.Forms.ToolBarButton tlbFirst;
        protected System.Windows.Forms.ToolBarButton tlbPrev;
        protected System.Windows.Forms.ToolBarButton tlbNext;
        protected System.Windows.Forms.ToolBarButton tlbLast;
        private System.Windows.Forms.ToolBarButton toolBarSep1;
        protected System.Windows.Forms.ToolBarButton tlbNovy;
        protected System.Windows.Forms.ToolBarButton tlbUlozit;
        protected System.Windows.Forms.ToolBarButton tlbDelete;
        protected System.Windows.Forms.ToolBarButton tlbRefresh;
        /// <summary>
        /// Source of all login, role and grid data; because it is taken with "as", it is null if
        /// the shared module does not implement ISecurity.
        /// </summary>
        private ISecurity security;
        private System.Windows.Forms.Button DomainAccountNameListButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.ImageList imageList1;
        private ucAutoLookUpTextBox ucAutoLookDodavatel;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonTisk;
        private tabPagePravaNaUtvary tbPravaNaUtv;
		/// <summary>
		/// Code of the row to reselect after UpdateListPage reloads the grid; -1 leaves the grid's
		/// own selection.
		/// </summary>
		private int rowCode = -1;

        public WinUsersControl()
        {
            security = SdileneObjekty.ModulASPESpravce as ISecurity;
            InitializeComponent();
            // Design mode builds only the layout, because the steps below need the server and
            // shared modules.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                InitRightCtrl();
                InitWinUsersXgrid();
                // Outside this case tbPravaNaUtv stays null, which is why later code checks it for
                // null or asks tabControl1.Contains before using it.
                if (!SdileneObjekty.ModulASPESpravce.JeToSingl && SdileneObjekty.ModulASPESpravce.PouzivatPravaNaUtvary)
                {
                    vytvorZalozkuProPravaNaUtvary();
                }
                // InitializeComponent adds the rights tab first, so the list tab is selected here
                // to start on the grid.
                tabControl1.SelectedTab = tabPageList;
            }
        }

        /// <summary>
        /// Vytvoří záložku pro práva na útvary.
        /// </summary>
        private void vytvorZalozkuProPravaNaUtvary()
        {
            // Init runs before the tab is added, and Enter is hooked so this tab asks to save and
            // reloads on entry like the other two.
            tbPravaNaUtv = new tabPagePravaNaUtvary();
            tbPravaNaUtv.Init();
            tbPravaNaUtv.Text = "Práva na útvary";
            tabControl1.TabPages.Add(tbPravaNaUtv);
            tbPravaNaUtv.Enter += new System.EventHandler(this.tbPravaNaUtv_Enter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: it wires the toolbar ButtonClick, tab Enter events, login TextChanged,
        /// the lookup's three-dot button, print and Load; toolbar Tag strings are what
        /// toolBar1_ButtonClick dispatches on, and tlbNovy drops down menuItem1 (new login) and
        /// menuItem2 (copy).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WinUsersControl));
            this.tabPageList = new System.Windows.Forms.TabPage();
            this.tabPageRights = new System.Windows.Forms.TabPage();
            this.asPanelPrihlasovani = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.label1 = new System.Windows.Forms.Label();
            this.DomainAccountNameListButton = new System.Windows.Forms.Button();
            this.tbLogin = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblJmenoUzivatele = new System.Windows.Forms.Label();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tlbFirst = new System.Windows.Forms.ToolBarButton();
            this.tlbPrev = new System.Windows.Forms.ToolBarButton();
            this.tlbNext = new System.Windows.Forms.ToolBarButton();
            this.tlbLast = new System.Windows.Forms.ToolBarButton();
            this.toolBarSep1 = new System.Windows.Forms.ToolBarButton();
            this.tlbNovy = new System.Windows.Forms.ToolBarButton();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.tlbDelete = new System.Windows.Forms.ToolBarButton();
            this.tlbUlozit = new System.Windows.Forms.ToolBarButton();
            this.tlbRefresh = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ucAutoLookDodavatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.menuButtonTisk = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabPageRights.SuspendLayout();
            this.asPanelPrihlasovani.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // tabPageList
            // 
            resources.ApplyResources(this.tabPageList, "tabPageList");
            this.tabPageList.Name = "tabPageList";
            this.helpProvider.SetShowHelp(this.tabPageList, ((bool)(resources.GetObject("tabPageList.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageList, resources.GetString("tabPageList.ToolTipTitle"));
            this.tabPageList.Enter += new System.EventHandler(this.tabPageList_Enter);
            // 
            // tabPageRights
            // 
            this.tabPageRights.Controls.Add(this.asPanelPrihlasovani);
            resources.ApplyResources(this.tabPageRights, "tabPageRights");
            this.tabPageRights.Name = "tabPageRights";
            this.helpProvider.SetShowHelp(this.tabPageRights, ((bool)(resources.GetObject("tabPageRights.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageRights, resources.GetString("tabPageRights.ToolTipTitle"));
            this.tabPageRights.Enter += new System.EventHandler(this.tabPageRights_Enter);
            // 
            // asPanelPrihlasovani
            // 
            this.asPanelPrihlasovani.BackColor = System.Drawing.Color.White;
            this.asPanelPrihlasovani.Controls.Add(this.ucAutoLookDodavatel);
            this.asPanelPrihlasovani.Controls.Add(this.label1);
            this.asPanelPrihlasovani.Controls.Add(this.DomainAccountNameListButton);
            this.asPanelPrihlasovani.Controls.Add(this.tbLogin);
            this.asPanelPrihlasovani.Controls.Add(this.label4);
            resources.ApplyResources(this.asPanelPrihlasovani, "asPanelPrihlasovani");
            this.asPanelPrihlasovani.HeaderHeight = 24;
            this.asPanelPrihlasovani.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelPrihlasovani.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelPrihlasovani.Name = "asPanelPrihlasovani";
            this.helpProvider.SetShowHelp(this.asPanelPrihlasovani, ((bool)(resources.GetObject("asPanelPrihlasovani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelPrihlasovani, resources.GetString("asPanelPrihlasovani.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // DomainAccountNameListButton
            // 
            resources.ApplyResources(this.DomainAccountNameListButton, "DomainAccountNameListButton");
            this.DomainAccountNameListButton.Name = "DomainAccountNameListButton";
            this.helpProvider.SetShowHelp(this.DomainAccountNameListButton, ((bool)(resources.GetObject("DomainAccountNameListButton.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.DomainAccountNameListButton, resources.GetString("DomainAccountNameListButton.ToolTipTitle"));
            this.DomainAccountNameListButton.Click += new System.EventHandler(this.DomainAccountNameListButton_Click);
            // 
            // tbLogin
            // 
            resources.ApplyResources(this.tbLogin, "tbLogin");
            this.tbLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbLogin.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbLogin.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbLogin.EmptyORFull = true;
            this.tbLogin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbLogin.MaxLength = 32767;
            this.tbLogin.Multiline = false;
            this.tbLogin.Name = "tbLogin";
            this.tbLogin.PasswordChar = '\0';
            this.tbLogin.PovinnePole = false;
            this.tbLogin.ReadOnly = true;
            this.tbLogin.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbLogin, ((bool)(resources.GetObject("tbLogin.ShowHelp"))));
            this.tbLogin.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbLogin.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbLogin, resources.GetString("tbLogin.ToolTipTitle"));
            this.tbLogin.TextChanged += new System.EventHandler(this.tbLogin_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageRights);
            this.tabControl1.Controls.Add(this.tabPageList);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.HotTrack = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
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
            this.tlbRefresh});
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
            this.tlbNovy.DropDownMenu = this.contextMenu1;
            resources.ApplyResources(this.tlbNovy, "tlbNovy");
            this.tlbNovy.Name = "tlbNovy";
            this.tlbNovy.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tlbNovy.Tag = "new";
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem2});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            resources.ApplyResources(this.menuItem1, "menuItem1");
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            resources.ApplyResources(this.menuItem2, "menuItem2");
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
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
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "First_Icon.png");
            this.imageList1.Images.SetKeyName(1, "Previous_Icon.png");
            this.imageList1.Images.SetKeyName(2, "Next_Icon.png");
            this.imageList1.Images.SetKeyName(3, "Last_Icon.png");
            this.imageList1.Images.SetKeyName(4, "New_Icon.png");
            this.imageList1.Images.SetKeyName(5, "Delete_Icon.png");
            this.imageList1.Images.SetKeyName(6, "Save_Icon.png");
            this.imageList1.Images.SetKeyName(7, "Refresh_Icon.png");
            // 
            // ucAutoLookDodavatel
            // 
            resources.ApplyResources(this.ucAutoLookDodavatel, "ucAutoLookDodavatel");
            this.ucAutoLookDodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookDodavatel.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.ucAutoLookDodavatel.FirstBoxWidth = 112;
            this.ucAutoLookDodavatel.Name = "ucAutoLookDodavatel";
            this.ucAutoLookDodavatel.ReadOnly = false;
            this.ucAutoLookDodavatel.SecondTextBoxVisible = true;
            this.ucAutoLookDodavatel.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookDodavatel, ((bool)(resources.GetObject("ucAutoLookDodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookDodavatel, resources.GetString("ucAutoLookDodavatel.ToolTipTitle"));
            this.ucAutoLookDodavatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Utvary;
            this.ucAutoLookDodavatel.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSR_Dodavatel_OnThreeDotButtonClick);
            // 
            // menuButtonTisk
            // 
            resources.ApplyResources(this.menuButtonTisk, "menuButtonTisk");
            this.menuButtonTisk.C1Command = null;
            this.menuButtonTisk.Checked = false;
            this.menuButtonTisk.DropDown = false;
            this.menuButtonTisk.IsSplited = false;
            this.menuButtonTisk.MyEnabled = true;
            this.menuButtonTisk.Name = "menuButtonTisk";
            this.helpProvider.SetShowHelp(this.menuButtonTisk, ((bool)(resources.GetObject("menuButtonTisk.ShowHelp"))));
            this.menuButtonTisk.ToolBarButton = AspeClient.Tools.ToolBarButton.Tisk;
            this.menuButtonTisk.ToolBarButtonAkce = null;
            this.menuButtonTisk.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonTisk, resources.GetString("menuButtonTisk.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonTisk, resources.GetString("menuButtonTisk.ToolTipTitle"));
            this.menuButtonTisk.UseVisualStyleBackColor = true;
            this.menuButtonTisk.Click += new System.EventHandler(this.menuButtonTisk_Click);
            // 
            // WinUsersControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.menuButtonTisk);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolBar1);
            resources.ApplyResources(this, "$this");
            this.Name = "WinUsersControl";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.WinUsersControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabPageRights.ResumeLayout(false);
            this.asPanelPrihlasovani.ResumeLayout(false);
            this.asPanelPrihlasovani.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Inicializuje rightsCtrl.
        /// </summary>
        private void InitRightCtrl()
        {
            // Built in code rather than in the designer and placed on the rights tab below the
            // login panel at a fixed position and size.
            rightsCtrl = new RightsCtrl(false);
            rightsCtrl.Location = new System.Drawing.Point(12, 121);
            rightsCtrl.Name = "rightCtrl";
            rightsCtrl.Size = new System.Drawing.Size(768, 480);
            rightsCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            tabPageRights.Controls.Add(rightsCtrl);
        }
		/// <summary>
		/// Inicializuje winUsersXgrid.
		/// </summary>
		private void InitWinUsersXgrid()
		{
			// The user grid is created here, outside the designer; its Select event sends the user
			// to the rights tab, whose Enter handler does the saving and loading.
			winUsersXgrid = new XGrid();
			winUsersXgrid.AllowDragDrop = false;
			winUsersXgrid.AutoSearch = false;
			winUsersXgrid.BackColor = System.Drawing.SystemColors.Window;
			winUsersXgrid.DataSet = null;
			winUsersXgrid.Dock = System.Windows.Forms.DockStyle.Fill;
			winUsersXgrid.EnabledButtonEnabled = false;
			winUsersXgrid.FilterButtonEnabled = false;
			winUsersXgrid.FilterLine = true;
			winUsersXgrid.IndexVybranehoRadku = -1;
			winUsersXgrid.KodVybranehoRadku = -1;
			winUsersXgrid.Location = new System.Drawing.Point(2, 2);
			winUsersXgrid.Name = "winUsersXgrid";
			winUsersXgrid.NastaveniGridu = null;
			winUsersXgrid.NastaveniVzhledu = null;
			winUsersXgrid.PagingEnabled = true;
			winUsersXgrid.PocetMistZaTeckou = 2;
			winUsersXgrid.PrereadLines = 50;
			winUsersXgrid.RozlisovatFirmu = true;
			winUsersXgrid.SearchDelay = 1000;
			winUsersXgrid.SettingEnabled = false;
			winUsersXgrid.Size = new System.Drawing.Size(592, 461);
			winUsersXgrid.TabIndex = 0;
            winUsersXgrid.ZobrazitCheckboxy = false;
            winUsersXgrid.Select += new XGrid.SelectHandler(OnGridDoubleClick);
            tabPageList.Controls.Add(winUsersXgrid);
        }
        /// <summary>
        /// Three-state sort cycled by sortuj: true sorts by user name ascending, false descending,
        /// null leaves the view's sort string untouched.
        /// </summary>
        Nullable<bool> sort = null;
        /// <summary>
        /// Counts sort clicks; sortuj maps 1 and 2 to the two orders and resets it to 0 on the
        /// third.
        /// </summary>
        int klik = 0;
        private void WinUsersXgrid_AfterSort(object sender, EventArgs e)
        {
            klik++;
            sortuj();
        }

        /// <summary>
        /// Example: clicks 1, 2, 3 give ascending, descending, then sort null with klik back to 0;
        /// in the null case the view keeps its last order until the next click.
        /// </summary>
        private void sortuj()
        {
            if (klik == 1)
            {
                sort = true;
            }
            if (klik == 2)
            {
                sort = false;
            }

            if (klik == 3)
            {
                sort = null;
                klik = 0;
            }

            if (sort != null)
            {
                if (sort.Value == true)
                {
                    winUsersXgrid.DataSet.Tables[0].DefaultView.Sort = "c_Uzivatele_jmeno";
                }
                else {
                    winUsersXgrid.DataSet.Tables[0].DefaultView.Sort = "c_Uzivatele_jmeno DESC";
                }
            }
        }

		/// <summary>
		/// Updates data in grid on first tab.
		/// </summary>
        private void UpdateListPage()
        {
            // The grid is rebuilt from a fresh server query, which drops its selection; the stored
            // rowCode puts it back.
            Ixgrid iXgrid = security.GetWinUsersIXGrid();
            winUsersXgrid.NastavArgumenty(iXgrid, "WinUsersXGrid");
            if (rowCode > -1)
            {
                winUsersXgrid.KodVybranehoRadku = rowCode;
            }
        }
		/// <summary>
		/// Updtates datatable and user rights on second tab
		/// </summary>
        private void UpdateRightsPage()
        {
            NactiPravaUzivatele();
        }

		/// <summary>
		/// Aktualizuje zobrazovaný útvar
		/// </summary>
        private void UpdateUtvar()
        {
            object nazevUtvaru;
            // Reads the division label "[mark] name" from c_utvary by code, trimming trailing
            // spaces of the mark and turning a null name into empty text; an unknown code gives
            // null and the box is cleared.
            nazevUtvaru = SdileneObjekty.ModulASPESpravce.VratModulCiselnikUtvary().VratHodnotuPodleKodu(KodUtvaru, "c_utvary", "'[' + RTRIM(znacka)+'] ' + ISNULL(nazev,'')");
            if (nazevUtvaru != null)
            {
                ucAutoLookDodavatel.likeTextBox.Text = nazevUtvaru.ToString();
            }
            else
            {
                ucAutoLookDodavatel.likeTextBox.Clear();
            }
        }

        private void UpdatePravaNaUtvary()
        {
            // Codes of 0 or less mean no real user is selected, and the division-rights grid is
            // then disabled.
            if (winUsersXgrid.KodVybranehoRadku > 0)
            {
                tbPravaNaUtv.FGEnabled = true;
                int kodUtvaru;
                string login;
                // Only the login is used here; the division code lands in a local, while
                // NactiPravaUzivatele refills the KodUtvaru field itself.
                security.GetWinUserLogin(winUsersXgrid.KodVybranehoRadku, out login, out kodUtvaru);

                NactiPravaUzivatele();
                tbPravaNaUtv.NaplnUtvary(winUsersXgrid.KodVybranehoRadku, login);
            }
            else {
                tbPravaNaUtv.FGEnabled = false;
            }
        }


        /// <summary>
        /// Uloží změny pro login. 
        /// </summary>
        /// <param name="bAsk">Má se zeptat na to, zda se má provést uložení?</param>
        /// <returns>false při zrušení akce</returns>
        public bool SaveChanges(bool bAsk)
        {
			// Returns true when nothing is pending or the save succeeded, and false when the user
			// declined or validation failed; callers return on false without moving.
			if (JeTrebaUlozit())
			{
				if (bAsk)
				{
					if (MessageBox.Show(this, StringResource.GetString("strAccountSetting_token") + tbLogin.Text + StringResource.GetString("strWasChanged_token"), StringResource.GetString("strAccountSettingsChange"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					{
						// Declining discards all pending edits, including division rights, by
						// clearing every dirty flag, yet still returns false so the caller stays
						// put.
						ulozit_login = rightsCtrl.ulozit_role = novy_login =  false;
                        if (tbPravaNaUtv != null)
                        {
                            tbPravaNaUtv.SaveNeeded = false;
                        }
						return false;
					}
				}

				if (tbLogin.Text == "")
				{
					MessageBox.Show(this, StringResource.GetString("strNameCannotBeEmpty"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					// The Enter handler is detached around the switch; otherwise entering would
					// call SaveChanges again and NactiPravaUzivatele would overwrite the edited
					// values with the stored ones.
					tabPageRights.Enter -= new System.EventHandler(this.tabPageRights_Enter);
					tabControl1.SelectedTab = tabPageRights;
					tabPageRights.Enter += new System.EventHandler(this.tabPageRights_Enter);
					return false;
				}

                // A missing division is reported the same way as an empty name, with the same
                // detach-switch-reattach steps.
                if (KodUtvaru <= 0)
                {
                    MessageBox.Show(this, StringResource.GetString("strValidDivisionNotFilled"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    tabPageRights.Enter -= new System.EventHandler(this.tabPageRights_Enter);
                    tabControl1.SelectedTab = tabPageRights;
                    tabPageRights.Enter += new System.EventHandler(this.tabPageRights_Enter);
                    return false;
                }

				if (novy_login)
				{
						// The server returns the new login's code; roles are saved under it and
						// rowCode is set so the reloaded grid selects the new login.
						int newKod = security.AddWinUserLogin(tbLogin.Text,KodUtvaru);
						security.AktualizujRoleUzivatele(newKod, rightsCtrl.VybraneRole);
						rowCode = newKod;
                         
                        if (tbPravaNaUtv != null)
                        {
                            // In a copy, tbPravaNaUtv already holds the source user's division
                            // rights with SaveNeeded set, so only its user code changes; otherwise
                            // it gets a fresh list with a right on the login's own division.
                            if (kopie)
                                tbPravaNaUtv.KodUziv = newKod;
                            else
                            {
                                tbPravaNaUtv.NaplnUtvary(newKod, string.Empty);
                                tbPravaNaUtv.NastavPravaNaUtvar(KodUtvaru);
                            }
                        }
				}
                else
                {
                    // An existing login is updated in place under the selected row's code.
                    security.SetWinUserLogin(winUsersXgrid.KodVybranehoRadku, tbLogin.Text, KodUtvaru);
                    security.AktualizujRoleUzivatele(winUsersXgrid.KodVybranehoRadku, rightsCtrl.VybraneRole);
                    rowCode = winUsersXgrid.KodVybranehoRadku;
                }

                // Division rights are saved only after the login exists, so they have a user code
                // to belong to.
                if (tbPravaNaUtv != null && tbPravaNaUtv.SaveNeeded)
                {
                    tbPravaNaUtv.SaveData();
                }

				// Reloads the grid so a new or renamed login shows and is reselected through
				// rowCode; the flags are cleared last, once everything is stored.
				UpdateListPage();
				ulozit_login = rightsCtrl.ulozit_role = novy_login = false;
			}
			return true;
		}

        /// <summary>
        /// Načte práva uživatele
        /// </summary>
		private void NactiPravaUzivatele()
		{
			int[] roleUzivatele = null;
			string loginName = null;
			// KodProSpravce is -1 when no row is selected; the early return then leaves the editor
			// as it was.
			int kod = winUsersXgrid.KodProSpravce;
			if (kod == -1)
			{
				return;
            }
            // All role checks are cleared first so none stays from the previously shown user.
            rightsCtrl.CheckAllNodes(false);
			if (kod != -1)
			{            
				// Fills the KodUtvaru field directly from the server before UpdateUtvar shows its
				// label.
				security.GetWinUserLogin(kod, out loginName, out KodUtvaru);
				roleUzivatele = security.SeznamRoliUzivatele(kod);
                UpdateUtvar();
			}
			// With no stored login, the box is emptied and every editing control is disabled.
			if (loginName != null)
			{
				tbLogin.Text = loginName;
				if (roleUzivatele != null)
				{
					rightsCtrl.CheckRights(roleUzivatele);
				}
				tbLogin.Enabled = true;
				rightsCtrl.Enabled = true;
				ucAutoLookDodavatel.Enabled = true;
				DomainAccountNameListButton.Enabled = true;
			}
			else
			{
				tbLogin.Text = "";
				tbLogin.Enabled = false;
				rightsCtrl.Enabled = false;
				ucAutoLookDodavatel.Enabled = false;
				DomainAccountNameListButton.Enabled = false;
			}
			// Must come last: setting tbLogin.Text fires tbLogin_TextChanged, which would
			// otherwise mark the freshly loaded login as changed.
			ulozit_login = rightsCtrl.ulozit_role = false;
		}

		/// <summary>
		/// Najde, jestli je třeba něco v této záložce uložit
		/// </summary>
		protected bool JeTrebaUlozit()
		{
			// Any of the four flags means unsaved work; the division-rights flag counts only when
			// that tab exists.
			return ulozit_login || rightsCtrl.ulozit_role || novy_login || (tbPravaNaUtv != null && tbPravaNaUtv.SaveNeeded);
		}

		/// <summary>
		/// Když se přechází na list s účtama, tak se zeptá na případné uložení
		/// dat z předešlého listu a popř. uloží.
		/// </summary>
        private void tabPageList_Enter(object sender, EventArgs e)
        {
            // Remembers the selected user's code so the next grid reload reselects it.
            if (!this.SaveChanges(true)) 
                return;
			rowCode = winUsersXgrid.KodVybranehoRadku;
        }

		/// <summary>
		/// Když se přechází na list s právy, tak se zeptá na případné uložení
		/// dat z předešlého listu (tabPageList)
		/// </summary>
        private void tabPageRights_Enter(object sender, EventArgs e)
        {
            // During a copy the prompt is skipped, because menuItem2_Click has already handled
            // saving.
            if (!probihaKopie && !this.SaveChanges(true)) return;
            UpdateRightsPage();
            tabPageRightsEnabledHandler();
		}

		/// <summary>
		/// Když se přechází na list s práv útvarů, tak se zeptá na případné uložení
		/// dat z předešlého listu (tabPageRights)
		/// </summary>
        private void tbPravaNaUtv_Enter(object sender, EventArgs e)
        {
            // Entering the division-rights tab asks to save pending edits, then loads that tab for
            // the selected user.
            if (!this.SaveChanges(true)) return;
            UpdatePravaNaUtvary();
        }

		/// <summary>
		/// Reaguje na změnu textu v tbLogin.
		/// </summary>
        private void tbLogin_TextChanged(object sender, EventArgs e)
        {
            // Also fires when code sets the text, so loading code must reset ulozit_login
            // afterwards.
            ulozit_login = true;
        }

		/// <summary>
		/// Reaguje na kliknutí na tlačítko v toolbaru.
		/// </summary>
        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {            
            // Tags are the strings set on each toolbar button in InitializeComponent.
            string button = e.Button.Tag.ToString();

            if (button =="first")
            {
                if (!this.SaveChanges(true)) return;
                // Each navigation action asks to save first, moves the grid's selection, then
                // reloads the rights tab and, if present, the division-rights tab.
                winUsersXgrid.IndexVybranehoRadku = 0;
                UpdateRightsPage();
                if (tabControl1.Contains(tbPravaNaUtv))
                    UpdatePravaNaUtvary();
            }
            else if (button =="prev")
            {                
                if (!this.SaveChanges(true)) return;
                winUsersXgrid.IndexVybranehoRadku--;
                // Clamped so moving back from the first row stays at index 0.
                if (winUsersXgrid.IndexVybranehoRadku<0) winUsersXgrid.IndexVybranehoRadku=0;
                UpdateRightsPage();
                if (tabControl1.Contains(tbPravaNaUtv))
                    UpdatePravaNaUtvary();
            }
            else if (button == "next")
            {                
                if (!this.SaveChanges(true)) return;
                winUsersXgrid.IndexVybranehoRadku++;
                // Example: with 5 rows at index 4, next gives 5, which is clamped back to 4.
                if (winUsersXgrid.IndexVybranehoRadku >= winUsersXgrid.DataSet.Tables[0].Rows.Count) 
                    winUsersXgrid.IndexVybranehoRadku=winUsersXgrid.DataSet.Tables[0].Rows.Count-1;
                UpdateRightsPage();
                if (tabControl1.Contains(tbPravaNaUtv))
                    UpdatePravaNaUtvary();
            }
            else if (button=="last")
            {
                if (!this.SaveChanges(true)) return;
                winUsersXgrid.IndexVybranehoRadku = winUsersXgrid.DataSet.Tables[0].Rows.Count - 1;
                UpdateRightsPage();
                if (tabControl1.Contains(tbPravaNaUtv))
                    UpdatePravaNaUtvary();
            }
            else if (button=="new")
            {
                if (!this.SaveChanges(true)) return;
                kopie = false;
                // Set before tabPageRightsEnabledHandler so the rights tab is enabled even when
                // the grid has no rows.
                novy_login = true;
                tbLogin.Enabled = true;
                ucAutoLookDodavatel.Enabled = true;
                DomainAccountNameListButton.Enabled = true;
                // Detached so entering the tab does not reload the selected user over the blank
                // new login.
                tabPageRights.Enter -= new System.EventHandler(this.tabPageRights_Enter);
                tabPageRightsEnabledHandler();
                tabControl1.SelectedTab = tabPageRights;
                tabPageRights.Enter += new System.EventHandler(this.tabPageRights_Enter);
                rightsCtrl.Enabled = true;
                rightsCtrl.CheckAllNodes(false);
                ucAutoLookDodavatel.likeTextBox.Text = "";
                KodUtvaru = 0;
                tbLogin.Text = "";
                tbLogin.Focus();
            }
            else if (button=="save")
            {
                this.SaveChanges(false);                
            }
            else if (button=="del")
            {
                // A login that was never saved is just discarded: the editor is cleared, the grid
                // goes to its first row and that user is loaded.
                if (novy_login)
                {
                    ucAutoLookDodavatel.likeTextBox.Text = "";
                    KodUtvaru = 0;
                    tbLogin.Text = "";
                    rightsCtrl.CheckAllNodes(false);
                    winUsersXgrid.RadekPrvni();
                    UpdateRightsPage();
                    ulozit_login = rightsCtrl.ulozit_role = novy_login = false;
                    if (tbPravaNaUtv != null)
                        tbPravaNaUtv.SaveNeeded = false;

                    if (tabControl1.Contains(tbPravaNaUtv))
                        UpdatePravaNaUtvary();

                    tabPageRightsEnabledHandler();
                }                    
                else
                {
                    // -1 means no row is selected, so there is nothing to delete.
                    int vr = winUsersXgrid.IndexVybranehoRadku; if (vr == -1) return;
                    if (MessageBox.Show(this, StringResource.GetString("strReallyDeleteThisAccount"), StringResource.GetString("strQuestion"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {  
							 try
							 {
								  security.RemoveWinUserLogin(winUsersXgrid.KodVybranehoRadku);
							 }
							 catch (AspeSdilene.AspeException a)
							 {
                                 // Delete errors are told apart by message text, and each branch
                                 // returns before the editor or grid is touched.
                                 if (a.ID == AspeSdilene.ErrorID.DELETE)
                                 {
                                     if (a.Message.Contains("workflow"))
                                     {
                                         MessageBox.Show(StringResource.GetString("strUzivatelNejdeSmazatWorkflow"), StringResource.GetString("strAspe"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                         return;
                                     }
                                     else if (a.Message.IndexOf("REFERENCE")>0)
                                     {
                                         MessageBox.Show(StringResource.GetString("strReason_DataConsistenceWouldBeBroken"), StringResource.GetString("strAspe"));
                                         return;
                                     }
                                     else
                                     {
                                         MessageBox.Show(a.Message, StringResource.GetString("strAspe"));
                                         return;
                                     }
                                 }
							 } 
						    
                        // After a deletion the editor is emptied and the rights and login box are
                        // disabled until another user is loaded.
                        rightsCtrl.CheckAllNodes(false);
						rightsCtrl.Enabled = false;
                        tbLogin.Enabled = false;
						tbLogin.Text = "";
						ucAutoLookDodavatel.Enabled = true;
						ucAutoLookDodavatel.likeTextBox.Text = "";
						DomainAccountNameListButton.Enabled = true;
						novy_login = false;
                        ulozit_login = rightsCtrl.ulozit_role = false;
                    }
                    UpdateListPage();
                    // Selects the row before the removed one: index 3 becomes 2, index 0 stays 0,
                    // and the result is clamped to the last row if the reloaded grid is shorter.
                    vr--;
                    if (vr < 0) 
                        vr = 0;
                    if (vr >= winUsersXgrid.DataSet.Tables[0].Rows.Count)
                        vr = winUsersXgrid.DataSet.Tables[0].Rows.Count - 1;
                    winUsersXgrid.IndexVybranehoRadku = vr;
                    UpdateRightsPage();
                    if (tabControl1.Contains(tbPravaNaUtv))
                        UpdatePravaNaUtvary();

                    tabPageRightsEnabledHandler();
                }
            }
            else if (button=="refresh")
            {
                if (!this.SaveChanges(true)) return;
                UpdateRightsPage();
                if (tabControl1.Contains(tbPravaNaUtv))
                    UpdatePravaNaUtvary();
				// The selected code is stored before the reload so UpdateListPage can reselect the
				// same user.
				rowCode = winUsersXgrid.KodVybranehoRadku;
				UpdateListPage();
			}
        }

        /// <summary>
        /// Reakce na kliknzti na buňku gridu
        /// </summary>
        private void OnGridDoubleClick(object sender, XGrid.SelectEventArgs e)
        {
            // go to the rights page
            tabControl1.SelectedTab = tabPageRights;
        }

		/// <summary>
		/// Returns list of all OUs in current domain
		/// </summary>
		/// <param name="ldapServer">LDAP server name</param>
		/// <param name="ldapUserName">LDAP user name</param>
		/// <param name="ldapPassWord">LDAP password</param>
		/// <returns></returns>
		public static System.Collections.Generic.List<string> GetAllOus(string ldapServer, string ldapUserName, string ldapPassWord)
		{
			// Ignores its parameters: it connects to a controller of the current domain and
			// searches the whole subtree for organizationalUnit objects.
			DomainController dc = Domain.GetCurrentDomain().FindDomainController();
			List<string> displayNames = new List<string>();
			DirectorySearcher ds = new DirectorySearcher(new DirectoryEntry("LDAP://" + dc), "(objectClass=organizationalUnit)", null, SearchScope.Subtree);

			foreach (SearchResult result in ds.FindAll())
			{
				// DirectoryEntry.Name is the entry's relative name, such as "OU=...", not its full
				// distinguished name.
				string dn = result.GetDirectoryEntry().Name;
				displayNames.Add(dn);
			}
			return displayNames;
		}

        /// <summary>
        /// Spustí okno pro výběr uživatele z adresáře
        /// </summary>
		private void DomainAccountNameListButton_Click(object sender, System.EventArgs e)
		{
			// Opens the directory dialog to pick a Windows account for the login box.
			frmDomain form = new frmDomain();

			if (form.ShowDialog() == DialogResult.OK)
			{
				tbLogin.Text = form.UserText;
				// A true result means the login is already taken (per the message shown), so the
				// chosen name is cleared again.
				if (security.ChceckWinUserLogin(tbLogin.Text))
				{
					MessageBox.Show(StringResource.GetString("strUserExistChooseAnother"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error); 
					tbLogin.Text = "";
				}
			}
		}

		/// <summary>
		/// Spouštění okna pro zadání útvaru
		/// </summary>
		private void UtvaryButton_Click(object sender, System.EventArgs e)
		{
			// Opens the division picker on the current division; on OK its choice replaces
			// KodUtvaru and marks the login as changed.
			using (frmCisUtvary form = new frmCisUtvary())
			{
				((pgsCisBs)form.pgsCisUtvary1).KodVety = KodUtvaru;
				// Cancelling returns before UpdateUtvar, leaving both the code and its label
				// unchanged.
				if (form.ShowDialog(this) != DialogResult.OK)
					return;
				KodUtvaru = ((pgsCisBs)form.pgsCisUtvary1).KodVety;
				ulozit_login = true;
				form.Dispose();
			}
			UpdateUtvar();
		}

		/// <summary>
		/// Reakce na kliknutí na menu "Nový login"
		/// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            // Like the toolbar's new action, but the login box is prefilled with a default user
            // text instead of being left empty.
            kopie = false;
            if (!this.SaveChanges(true)) return;
            novy_login = true;
            tbLogin.Enabled = true;
            ucAutoLookDodavatel.Enabled = true;
            DomainAccountNameListButton.Enabled = true;
			// try/finally puts the Enter handler back even if the tab switch throws.
			tabPageRights.Enter -= new System.EventHandler(this.tabPageRights_Enter);
			try
			{
				this.tabControl1.SelectedTab = tabPageRights;
			}
			finally
			{
				tabPageRights.Enter += new System.EventHandler(this.tabPageRights_Enter);
			}
            rightsCtrl.Enabled = true;
            rightsCtrl.CheckAllNodes(false);
            ucAutoLookDodavatel.likeTextBox.Text = "";
            KodUtvaru = 0;
            // The prefilled text fires TextChanged, but novy_login alone already makes a save
            // pending.
            tbLogin.Text = StringResource.GetString("strUser");
            tbLogin.Focus();
        }

		/// <summary>
        /// Reakce na kliknutí na menu "Kopírovat login"
		/// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            // Both flags are set before the save prompt; probihaKopie keeps the tab switch below
            // from prompting again.
            kopie = true;
            probihaKopie = true;
            if (!this.SaveChanges(true)) return;
            if (tbPravaNaUtv != null)
            {
                DialogResult dr = DialogResult.No;
                // Asks whether to copy division rights; on Yes the source user's rights are loaded
                // and marked SaveNeeded so SaveChanges stores them under the new code.
                dr = MessageBox.Show(StringResource.GetString("strKopyRights"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    try
                    {
                        int kodUtvaru;
                        string login;
                        security.GetWinUserLogin(winUsersXgrid.KodVybranehoRadku, out login, out kodUtvaru);
                        tbPravaNaUtv.NaplnUtvary(winUsersXgrid.KodVybranehoRadku, login);
                        tbPravaNaUtv.SaveNeeded = true;
                    }
                    catch
                    {
                        // Any failure while loading the source's division rights falls back to not
                        // copying them.
                        dr = DialogResult.No;
                    }
                }
                if (dr == DialogResult.No)
                    kopie = false;
            }
            novy_login = true;
            int[] kopieUzivatele = null;
            int kod = winUsersXgrid.KodVybranehoRadku;
            // Loads the source user and reads its checked roles into a local array before the tab
            // switch, so a reload on entering the tab cannot lose them.
            this.NactiPravaUzivatele();
            kopieUzivatele = rightsCtrl.VybraneRole;
            tbLogin.Enabled = true;
            ucAutoLookDodavatel.Enabled = true;
            DomainAccountNameListButton.Enabled = true;
            this.tabControl1.SelectedTab = tabPageRights;
            // Reapplies the source roles to the new login, or clears them all if the source had
            // none.
            if (kopieUzivatele == null) 
				rightsCtrl.CheckAllNodes(false);
            else
                rightsCtrl.CheckRights(kopieUzivatele);
            // The login box is emptied so the copy must get its own name; the save stays pending
            // through novy_login.
            tbLogin.Text = "";
            tbLogin.Focus();

            probihaKopie = false;
        }

        /// <summary>
        /// Spustí se při kliknutí na tlačítko ... u ucAutoLookDodavatel.
        /// </summary>
        private void ucAutoLookSR_Dodavatel_OnThreeDotButtonClick(object sender)
        {
            // The lookup's three-dot button opens the same picker as UtvaryButton_Click and
            // handles OK and Cancel the same way.
            using (frmCisUtvary form = new frmCisUtvary())
            {
                ((pgsCisBs)form.pgsCisUtvary1).KodVety = KodUtvaru;
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                KodUtvaru = ((pgsCisBs)form.pgsCisUtvary1).KodVety;
                ulozit_login = true;
                form.Dispose();
            }
            UpdateUtvar();
        }

        /// <summary>
        /// Loads the grid from the server once the control is shown.
        /// </summary>
        private void WinUsersControl_Load(object sender, EventArgs e)
        {
            //init grid
            UpdateListPage();
            //set focus
            tabPageList.Focus();
        }

        /// <summary>
        /// Handler enable tabPageRights according WinUsers available count.
        /// </summary>
        private void tabPageRightsEnabledHandler()
        {
            // The rights tab is disabled only when there are no users and no new login is being
            // entered.
            if (winUsersXgrid.PocetRadku == 0 && !novy_login)
                tabPageRights.Enabled = false;
            else
                tabPageRights.Enabled = true;
        }

        void menuButtonTisk_Click(object sender, EventArgs e)
        {
            // The logins list is printed only after pending edits are saved or discarded; if the
            // user declines, nothing is printed.
            if (this.SaveChanges(true))
            {
                AspeClient.Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.LoginsList, new object[0]);
            }
        }
	}
}
