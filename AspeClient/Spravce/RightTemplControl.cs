/*
 * Lists rights templates in a grid on one tab and edits the selected template's name and role set
 * on another, with every read and write going to the server through ISecurity. A grid selection
 * switches to the rights tab, and that tab's Enter handler loads the name and checked roles for
 * the grid's current row code. Edits only raise dirty flags; the toolbar buttons and entering the
 * list tab call SaveChanges, which prompts, checks the name, writes, and reloads the grid.
 * Whenever code switches tabs itself, it detaches the rights tab's Enter handler around the switch
 * so pending edits are not reloaded over.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.MR;

namespace AspeClient.Spravce
{
	/// <summary>
	/// Tab pages for the template list and for editing one template's name and roles. The edits are
	/// held in three dirty flags until SaveChanges writes them through ISecurity.
	/// </summary>
	public class RightTemplControl : AspeClient.Tools.AspeBaseControl
	{
		/// <summary>
		/// True from the "new" button until a save or delete. SaveChanges then calls
		/// AddRightTemplate instead of renaming, and JeTrebaUlozit reports unsaved work.
		/// </summary>
		private bool nova_sablona;
		/// <summary>
		/// Raised by tbTemplate's TextChanged and cleared after each load and each successful save.
		/// </summary>
		private bool ulozit_sablonu;
		private bool neprovadet_save;
		/// <summary>
		/// Set to true only when SaveChanges rejects an empty or duplicate name. Answering "No" to
		/// the prompt leaves it false, so navigation goes ahead with the stored values reloaded.
		/// </summary>
		private bool zakazPrechodNaJinyTab;
		private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
		private System.Windows.Forms.TabPage tabPageList;
		private System.Windows.Forms.TabPage tabPageRights;
		protected System.Windows.Forms.StatusBar statusBar1;
		public AspeClient.SdileneCtrls.MR.XGrid rightTemplXgrid;
		private System.Windows.Forms.Label label4;
		private RightsCtrl rightsCtrl;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelNastaveni;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbTemplate;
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
		/// Cast with as, so it is null if the shared module is not an ISecurity. The constructor
		/// reaches it through UpdateListPage outside design time.
		/// </summary>
		ISecurity security = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity;
		private System.Windows.Forms.ImageList imageList1;

		/// <summary>
		/// Lets a host that calls SaveChanges see whether the name check stopped the save and
		/// cancel its own navigation.
		/// </summary>
		public bool PrechodNaJinyTabZakazan
		{
			get { return zakazPrechodNaJinyTab; }
			set { zakazPrechodNaJinyTab = value; }
		}

		/// <summary>
		/// Template id (the grid's KodVybranehoRadku) that UpdateListPage reselects after
		/// reloading. Saving, entering the list tab and refreshing all set it.
		/// </summary>
		int rowCode = -1;

		public RightTemplControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Skipped in the designer, where the service behind ISecurity is not available.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
                // Must run first, because NactiPravaSablony and JeTrebaUlozit dereference
                // rightsCtrl.
                InitRightCtrl();
				tabControl1.SelectedTab = tabPageList;
				UpdateListPage();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RightTemplControl));
            this.tabPageList = new System.Windows.Forms.TabPage();
            this.rightTemplXgrid = new AspeClient.SdileneCtrls.MR.XGrid();
            this.tabPageRights = new System.Windows.Forms.TabPage();
            this.asPanelNastaveni = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.tbTemplate = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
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
            this.tlbDelete = new System.Windows.Forms.ToolBarButton();
            this.tlbUlozit = new System.Windows.Forms.ToolBarButton();
            this.tlbRefresh = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabPageList.SuspendLayout();
            this.tabPageRights.SuspendLayout();
            this.asPanelNastaveni.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // tabPageList
            // 
            resources.ApplyResources(this.tabPageList, "tabPageList");
            this.tabPageList.Controls.Add(this.rightTemplXgrid);
            this.errorProvider.SetError(this.tabPageList, resources.GetString("tabPageList.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPageList, resources.GetString("tabPageList.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPageList, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPageList.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPageList, resources.GetString("tabPageList.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPageList, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPageList.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPageList, ((int)(resources.GetObject("tabPageList.IconPadding"))));
            this.tabPageList.Name = "tabPageList";
            this.helpProvider.SetShowHelp(this.tabPageList, ((bool)(resources.GetObject("tabPageList.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPageList, resources.GetString("tabPageList.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPageList, resources.GetString("tabPageList.ToolTipTitle"));
            this.tabPageList.Enter += new System.EventHandler(this.tabPageList_Enter);
            // 
            // rightTemplXgrid
            // 
            resources.ApplyResources(this.rightTemplXgrid, "rightTemplXgrid");
            this.rightTemplXgrid.AllowDragDrop = false;
            this.rightTemplXgrid.AutoSearch = false;
            this.rightTemplXgrid.BackColor = System.Drawing.SystemColors.Window;
            this.rightTemplXgrid.BackgroundColor = System.Drawing.Color.White;
            this.rightTemplXgrid.DataSet = null;
            this.rightTemplXgrid.EnabledButtonEnabled = false;
            this.errorProvider.SetError(this.rightTemplXgrid, resources.GetString("rightTemplXgrid.Error"));
            this.rightTemplXgrid.FilterButtonEnabled = false;
            this.rightTemplXgrid.FilterLine = true;
            this.helpProvider.SetHelpKeyword(this.rightTemplXgrid, resources.GetString("rightTemplXgrid.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rightTemplXgrid, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rightTemplXgrid.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rightTemplXgrid, resources.GetString("rightTemplXgrid.HelpString"));
            this.errorProvider.SetIconAlignment(this.rightTemplXgrid, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rightTemplXgrid.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rightTemplXgrid, ((int)(resources.GetObject("rightTemplXgrid.IconPadding"))));
            this.rightTemplXgrid.IndexPredchoziho = 0;
            this.rightTemplXgrid.IndexVybranehoRadku = -1;
            this.rightTemplXgrid.KodVybranehoRadku = -1;
            this.rightTemplXgrid.Name = "rightTemplXgrid";
            this.rightTemplXgrid.NastaveniGridu = null;
            this.rightTemplXgrid.NastaveniVzhledu = null;
            this.rightTemplXgrid.PagingEnabled = true;
            this.rightTemplXgrid.PamatujOznacene = false;
            this.rightTemplXgrid.PocetMistZaTeckou = 2;
            this.rightTemplXgrid.PovolHledani = false;
            this.rightTemplXgrid.PrereadLines = 50;
            this.rightTemplXgrid.RozlisovatFirmu = true;
            this.rightTemplXgrid.SearchDelay = 1000;
            this.rightTemplXgrid.SettingEnabled = false;
            this.helpProvider.SetShowHelp(this.rightTemplXgrid, ((bool)(resources.GetObject("rightTemplXgrid.ShowHelp"))));
            this.toolTip.SetToolTip(this.rightTemplXgrid, resources.GetString("rightTemplXgrid.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rightTemplXgrid, resources.GetString("rightTemplXgrid.ToolTipTitle"));
            this.rightTemplXgrid.ZakazaneSchovat = ((System.Collections.ArrayList)(resources.GetObject("rightTemplXgrid.ZakazaneSchovat")));
            this.rightTemplXgrid.ZobrazitCheckboxy = false;
            this.rightTemplXgrid.Select += new AspeClient.SdileneCtrls.MR.XGrid.SelectHandler(this.OnGridDoubleClick);
            // 
            // tabPageRights
            // 
            resources.ApplyResources(this.tabPageRights, "tabPageRights");
            this.tabPageRights.Controls.Add(this.asPanelNastaveni);
            this.errorProvider.SetError(this.tabPageRights, resources.GetString("tabPageRights.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPageRights, resources.GetString("tabPageRights.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPageRights, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPageRights.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPageRights, resources.GetString("tabPageRights.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPageRights, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPageRights.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPageRights, ((int)(resources.GetObject("tabPageRights.IconPadding"))));
            this.tabPageRights.Name = "tabPageRights";
            this.helpProvider.SetShowHelp(this.tabPageRights, ((bool)(resources.GetObject("tabPageRights.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPageRights, resources.GetString("tabPageRights.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPageRights, resources.GetString("tabPageRights.ToolTipTitle"));
            this.tabPageRights.Enter += new System.EventHandler(this.tabPageRights_Enter);
            // 
            // asPanelNastaveni
            // 
            resources.ApplyResources(this.asPanelNastaveni, "asPanelNastaveni");
            this.asPanelNastaveni.BackColor = System.Drawing.Color.White;
            this.asPanelNastaveni.Controls.Add(this.tbTemplate);
            this.asPanelNastaveni.Controls.Add(this.label4);
            this.errorProvider.SetError(this.asPanelNastaveni, resources.GetString("asPanelNastaveni.Error"));
            this.asPanelNastaveni.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelNastaveni.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelNastaveni, resources.GetString("asPanelNastaveni.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelNastaveni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelNastaveni.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelNastaveni, resources.GetString("asPanelNastaveni.HelpString"));
            this.asPanelNastaveni.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelNastaveni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Click;
            this.errorProvider.SetIconAlignment(this.asPanelNastaveni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelNastaveni.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelNastaveni, ((int)(resources.GetObject("asPanelNastaveni.IconPadding"))));
            this.asPanelNastaveni.Name = "asPanelNastaveni";
            this.helpProvider.SetShowHelp(this.asPanelNastaveni, ((bool)(resources.GetObject("asPanelNastaveni.ShowHelp"))));
            this.toolTip.SetToolTip(this.asPanelNastaveni, resources.GetString("asPanelNastaveni.ToolTip"));
            this.toolTip.SetToolTipTitle(this.asPanelNastaveni, resources.GetString("asPanelNastaveni.ToolTipTitle"));
            // 
            // tbTemplate
            // 
            resources.ApplyResources(this.tbTemplate, "tbTemplate");
            this.tbTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbTemplate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbTemplate.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbTemplate.EmptyORFull = true;
            this.errorProvider.SetError(this.tbTemplate, resources.GetString("tbTemplate.Error"));
            this.tbTemplate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.tbTemplate, resources.GetString("tbTemplate.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tbTemplate, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbTemplate.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tbTemplate, resources.GetString("tbTemplate.HelpString"));
            this.errorProvider.SetIconAlignment(this.tbTemplate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbTemplate.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tbTemplate, ((int)(resources.GetObject("tbTemplate.IconPadding"))));
            this.tbTemplate.MaxLength = 32767;
            this.tbTemplate.Multiline = false;
            this.tbTemplate.Name = "tbTemplate";
            this.tbTemplate.PasswordChar = '\0';
            this.tbTemplate.ReadOnly = false;
            this.tbTemplate.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbTemplate, ((bool)(resources.GetObject("tbTemplate.ShowHelp"))));
            this.tbTemplate.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbTemplate.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.tbTemplate, resources.GetString("tbTemplate.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tbTemplate, resources.GetString("tbTemplate.ToolTipTitle"));
            this.tbTemplate.TextChanged += new System.EventHandler(this.tbTemplate_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.errorProvider.SetError(this.label4, resources.GetString("label4.Error"));
            this.helpProvider.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
            this.errorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPageRights);
            this.tabControl1.Controls.Add(this.tabPageList);
            this.errorProvider.SetError(this.tabControl1, resources.GetString("tabControl1.Error"));
            this.helpProvider.SetHelpKeyword(this.tabControl1, resources.GetString("tabControl1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControl1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabControl1, resources.GetString("tabControl1.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControl1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabControl1, ((int)(resources.GetObject("tabControl1.IconPadding"))));
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.lblJmenoUzivatele);
            this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // lblJmenoUzivatele
            // 
            resources.ApplyResources(this.lblJmenoUzivatele, "lblJmenoUzivatele");
            this.errorProvider.SetError(this.lblJmenoUzivatele, resources.GetString("lblJmenoUzivatele.Error"));
            this.lblJmenoUzivatele.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblJmenoUzivatele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.lblJmenoUzivatele, resources.GetString("lblJmenoUzivatele.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblJmenoUzivatele, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblJmenoUzivatele.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblJmenoUzivatele, resources.GetString("lblJmenoUzivatele.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblJmenoUzivatele, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblJmenoUzivatele.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblJmenoUzivatele, ((int)(resources.GetObject("lblJmenoUzivatele.IconPadding"))));
            this.lblJmenoUzivatele.Name = "lblJmenoUzivatele";
            this.helpProvider.SetShowHelp(this.lblJmenoUzivatele, ((bool)(resources.GetObject("lblJmenoUzivatele.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblJmenoUzivatele, resources.GetString("lblJmenoUzivatele.ToolTip"));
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
            this.helpProvider.SetHelpKeyword(this.toolBar1, resources.GetString("toolBar1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.toolBar1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("toolBar1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.toolBar1, resources.GetString("toolBar1.HelpString"));
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Name = "toolBar1";
            this.helpProvider.SetShowHelp(this.toolBar1, ((bool)(resources.GetObject("toolBar1.ShowHelp"))));
            this.toolTip.SetToolTip(this.toolBar1, resources.GetString("toolBar1.ToolTip"));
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
            resources.ApplyResources(this.toolBarSep1, "toolBarSep1");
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
            // RightTemplControl
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolBar1);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "RightTemplControl";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.RightTemplControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabPageList.ResumeLayout(false);
            this.tabPageRights.ResumeLayout(false);
            this.asPanelNastaveni.ResumeLayout(false);
            this.asPanelNastaveni.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The rights tree is built in code rather than in InitializeComponent and placed on the
		/// rights page below the name panel.
		/// </summary>
		private void InitRightCtrl()
		{
			rightsCtrl = new RightsCtrl(false);
			rightsCtrl.Location = new Point(12, 93);
			rightsCtrl.Name = "rightCtrl";
			rightsCtrl.Size = new System.Drawing.Size(768, 480);
			rightsCtrl.Anchor = AnchorStyles.Left | AnchorStyles.Top;
			tabPageRights.Controls.Add(rightsCtrl);
		}

		/// <summary>
		/// Rebinds the grid to fresh server data, which drops the grid's current selection unless
		/// rowCode restores it.
		/// </summary>
		private void UpdateListPage()
		{
			Ixgrid xgridData = security.GetRightTemplateIXGrid();
			rightTemplXgrid.NastavArgumenty(xgridData, "RightTemplXGrid");

			// -1 means no row is remembered, so the grid keeps the selection it was reloaded with.
			if (rowCode > -1)
				rightTemplXgrid.KodVybranehoRadku = rowCode;
		}

		private void UpdateRightsPage()
		{
			NactiPravaSablony();
		}

		/// <summary>
		/// Steps run in a fixed order: dirty check, the "new"-switch guard, the optional prompt,
		/// the empty-name check, the duplicate-name check, the server write, then the grid reload.
		/// Only the final line clears the dirty flags.
		/// </summary>
		public void SaveChanges(bool bAsk)
		{
			zakazPrechodNaJinyTab = false;
			if (!JeTrebaUlozit()) return;

			// Set only while the "new" button switches tabs, so that switch does not save or
			// prompt.
			if (neprovadet_save) return;
			
			// The Save button passes false and writes without asking. Tab and navigation paths
			// pass true.
			if (bAsk)
			{
				// Detached while the prompt is open, so focus coming back to the rights page does
				// not reload the template and overwrite the pending edits.
				tabPageRights.Enter -= new EventHandler(tabPageRights_Enter);
				if (MessageBox.Show(this, StringResource.GetString("strTemplateSettings_token") +
					this.tbTemplate.Text.ToString() + StringResource.GetString("strWasChanged_token"), StringResource.GetString("strTemplateSettingsChange"), MessageBoxButtons.YesNo) != DialogResult.Yes)
				{
					// A refusal clears every dirty flag and reloads the stored values, which
					// discards the edits.
					nova_sablona = this.rightsCtrl.ulozit_role = ulozit_sablonu = false;
					NactiPravaSablony();
					tabPageRights.Enter += new EventHandler(tabPageRights_Enter);
					return;
				}
				tabPageRights.Enter += new EventHandler(tabPageRights_Enter);
			}

			if (this.tbTemplate.Text.Trim() == "")
			{
				MessageBox.Show(this, StringResource.GetString("strNameTemplateCannotBeEmpty"));
				tabPageRights.Enter -= new EventHandler(tabPageRights_Enter);
				// Index 0 is tabPageRights, the first page added, so the user goes back to the
				// name. The handler is unhooked so the typed name is not reloaded.
				tabControl1.SelectedIndex = 0;
				tabPageRights.Enter += new EventHandler(tabPageRights_Enter);
				// Callers read this flag and cancel their navigation when the save was refused.
				zakazPrechodNaJinyTab = true;
				return;
			}
			
			// Serves only as a list of name and id pairs for the checks below and is never added
			// to the form.
			ListView listView = new ListView();
			System.Collections.Hashtable seznamProTest = ((ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).SeznamSablonRoli;

			// Keys are template ids and values are names. The list gives the duplicate-name checks
			// below.
			foreach (Int32 key in seznamProTest.Keys)
			{
				listView.Items.Add((String)seznamProTest[key]).Tag = key; 
			}
				
			if(nova_sablona)
			{
				foreach (ListViewItem item in listView.Items)
				{
					// Names are compared after trimming and with case kept, so "A " and "A" clash
					// but "a" and "A" do not.
					if(item.Text.Trim() == tbTemplate.Text.Trim())
					{	
						tabPageRights.Enter -= new EventHandler(tabPageRights_Enter);
						tabControl1.SelectedIndex = 0;
						tabPageRights.Enter += new EventHandler(tabPageRights_Enter);
						MessageBox.Show(StringResource.GetString("strSablonaExistujeZvolteJineJmeno"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						zakazPrechodNaJinyTab = true;
						return;
					}
				}

				// The id returned for the new template is the key for its role list, so the roles
				// can only be written after the add.
				int novyId = security.AddRightTemplate(tbTemplate.Text);
				security.AktualizujRoleSablony(novyId, this.rightsCtrl.VybraneRole);

				// Remembered so UpdateListPage selects the new row again after the reload.
				rowCode = novyId;
			}
			else
			{
				// With no row selected, the original name stays empty, so any clash with an
				// existing name blocks the save.
				string puvodniJmenoSablony = "";
				int idSablony = rightTemplXgrid.KodVybranehoRadku;
				if (idSablony != -1)
					puvodniJmenoSablony = security.GetRightTemplateName(idSablony);

				foreach(ListViewItem item in listView.Items)
				{
					// A template may keep its own name. Only a different template with that name
					// blocks the rename.
					if(item.Text.Trim() == tbTemplate.Text.Trim() && tbTemplate.Text.Trim() != puvodniJmenoSablony.Trim())
					{	
						tabPageRights.Enter -= new EventHandler(tabPageRights_Enter);
						tabControl1.SelectedIndex = 0;
						tabPageRights.Enter += new EventHandler(tabPageRights_Enter);
						MessageBox.Show(StringResource.GetString("strSablonaExistujeZvolteJineJmeno"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						zakazPrechodNaJinyTab = true;
						return;
					}
				}
				
				// The name is written before the roles, both under the grid's current row code.
				security.SetRightTemplateName(rightTemplXgrid.KodVybranehoRadku, tbTemplate.Text);				
				
				security.AktualizujRoleSablony(rightTemplXgrid.KodVybranehoRadku, this.rightsCtrl.VybraneRole);
								
				rowCode = rightTemplXgrid.KodVybranehoRadku;
			}

			UpdateListPage();
			// Cleared only after a successful write. Every early return above leaves the edits
			// pending.
			nova_sablona = this.rightsCtrl.ulozit_role = ulozit_sablonu = false;
		}

		/// <summary>
		/// Loads the name and roles of the template whose code is selected in the grid into the
		/// editor.
		/// </summary>
		private void NactiPravaSablony()
		{
			int[] seznamRoliProSablonu = null;
			string jmenoSRV = null;
			int indexVybranehoRadku = rightTemplXgrid.KodVybranehoRadku;
			
			// Clears every check first, so roles from the previously shown template do not carry
			// over.
			this.rightsCtrl.CheckAllNodes(false);

			// -1 means no row is selected. The editor is then blanked and the rights tree
			// disabled.
			if (indexVybranehoRadku != -1)
			{
				// A null name from the server also leads to the blank, disabled branch below.
				jmenoSRV = security.GetRightTemplateName(indexVybranehoRadku);
				seznamRoliProSablonu = this.security.SeznamRoliSablony(indexVybranehoRadku);
			}
				
			if(jmenoSRV != null)
			{
				tbTemplate.Text = jmenoSRV;

				if(seznamRoliProSablonu != null)
				{
					
						this.rightsCtrl.CheckRights(seznamRoliProSablonu);
				}			
						
				this.rightsCtrl.Enabled = true;
				this.tbTemplate.Enabled = true;
			}
			else
			{
				tbTemplate.Text = "";
				this.rightsCtrl.Enabled = false;
			}

			// Setting tbTemplate.Text fires TextChanged, which marks the template dirty. The flag
			// is reset here so a freshly loaded template does not count as changed.
			ulozit_sablonu = this.rightsCtrl.ulozit_role = false;
		}
		
		protected bool JeTrebaUlozit()
		{
			// A new template counts as unsaved even before any name or role is edited.
			return ((ulozit_sablonu) || (this.rightsCtrl.ulozit_role) || (nova_sablona));
		}

		private void tabPageList_Enter(object sender, System.EventArgs e)
		{
			// Leaving the edit page saves, asking first. rowCode is then taken from the grid so
			// the reload keeps the selection.
			SaveChanges(true);
			rowCode = rightTemplXgrid.KodVybranehoRadku;
			UpdateListPage();
		}

		private void tabPageRights_Enter(object sender, System.EventArgs e)
		{
			UpdateRightsPage();
		}

		private void tbTemplate_TextChanged(object sender, System.EventArgs e)
		{
			// Also fires on loads made in code, which NactiPravaSablony offsets.
			ulozit_sablonu = true;
		}

		/// <summary>
		/// Handles toolbar clicks by the Tag strings set in InitializeComponent. Each navigating
		/// branch saves with a prompt first and stops if the name check refused.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Reset so an older refusal cannot cancel this click.
			zakazPrechodNaJinyTab = false;

			string tag = e.Button.Tag.ToString();

			if(tag == "first")
			{
				SaveChanges(true);
				// A save that was refused, or blocked by an empty or duplicate name, keeps the
				// current template and does not move.
				if(zakazPrechodNaJinyTab)
				{
					zakazPrechodNaJinyTab = false;
					return;
				}
				// Moving sets the grid's row index, and UpdateRightsPage then loads whichever
				// template that row holds.
				rightTemplXgrid.IndexVybranehoRadku = 0;

				UpdateRightsPage();
			}
			else if(tag == "prev")
			{
				SaveChanges(true);
				if(zakazPrechodNaJinyTab)
				{
					zakazPrechodNaJinyTab = false;
					return;
				}

				// Stepping back from index 0 gives -1, which the next line clamps to 0.
				rightTemplXgrid.IndexVybranehoRadku--;
				if(rightTemplXgrid.IndexVybranehoRadku < 0)
					rightTemplXgrid.IndexVybranehoRadku = 0;
				
				UpdateRightsPage();

			}
			else if(tag == "next")
			{
				SaveChanges(true);
				if(zakazPrechodNaJinyTab)
				{
					zakazPrechodNaJinyTab = false;
					return;
				}

				rightTemplXgrid.IndexVybranehoRadku++;
				// Clamped to the last row. With 5 rows, stepping past index 4 stays at 4.
				if(rightTemplXgrid.IndexVybranehoRadku >= rightTemplXgrid.DataSet.Tables[0].Rows.Count)
					rightTemplXgrid.IndexVybranehoRadku = rightTemplXgrid.DataSet.Tables[0].Rows.Count-1;

				UpdateRightsPage();
			}
			else if(tag == "last")
			{
				SaveChanges(true);
				if(zakazPrechodNaJinyTab)
				{
					zakazPrechodNaJinyTab = false;
					return;
				}

				rightTemplXgrid.IndexVybranehoRadku = rightTemplXgrid.DataSet.Tables[0].Rows.Count-1;
			
				UpdateRightsPage();
			}
			else if(tag == "new")
			{
				SaveChanges(true);
				if(zakazPrechodNaJinyTab)
				{
					zakazPrechodNaJinyTab = false;
					return;
				}

				// The template exists only in the editor until SaveChanges calls AddRightTemplate.
				nova_sablona = true;
				tbTemplate.Enabled = true;
				// Switching to the rights page fires Enter handlers. SaveChanges returns at once
				// while this flag is set.
				neprovadet_save = true;
				tabControl1.SelectedTab = tabPageRights;
				neprovadet_save = false;
				this.rightsCtrl.Enabled = true;
				rightsCtrl.CheckAllNodes(false);
				// This default name is put in after the tab switch, so the rights page's reload
				// does not overwrite it.
				this.tbTemplate.Text = StringResource.GetString("strTemplate");
				this.tbTemplate.Focus();
			}
			else if(tag == "save")
			{
				this.SaveChanges(false);
			}	
			else if(tag == "del")
			{
				// A new template that was never saved is only dropped. Nothing is removed through
				// ISecurity.
				if(nova_sablona)
				{
					rightTemplXgrid.IndexVybranehoRadku = 0;
					nova_sablona = false;
					UpdateRightsPage();
					return;
				}

				// Captured before the reload, because the delete shifts the rows.
				int puvodniIndextInt32 = rightTemplXgrid.IndexVybranehoRadku;

				if(MessageBox.Show(this, StringResource.GetString("strReallyDeleteThisTemplate"), StringResource.GetString("strQuestion"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Deletes by the row's template code, not its index.
					security.RemoveRightTemplate(rightTemplXgrid.KodVybranehoRadku);
					rightsCtrl.CheckAllNodes(false);
					rightsCtrl.Enabled = false;
					tbTemplate.Enabled = false;
					tbTemplate.Text = "";
					nova_sablona = this.rightsCtrl.ulozit_role = ulozit_sablonu = false;
				}
				else
					return;
				
				UpdateListPage();

				
				// Selects the row before the deleted one. Deleting index 3 selects 2, and deleting
				// index 0 stays at 0. The index is also clamped to the new row count.
				puvodniIndextInt32--;
				if(puvodniIndextInt32 < 0) puvodniIndextInt32=0;
				if(puvodniIndextInt32 >= rightTemplXgrid.DataSet.Tables[0].Rows.Count)
					puvodniIndextInt32 = rightTemplXgrid.DataSet.Tables[0].Rows.Count-1;

				rightTemplXgrid.IndexVybranehoRadku = puvodniIndextInt32;

				UpdateRightsPage();
			}
			else if(tag == "refresh")
			{
				// Reloads the editor from the server, then the grid, keeping the same template
				// selected through rowCode.
				SaveChanges(true);
				if(zakazPrechodNaJinyTab)
				{
					zakazPrechodNaJinyTab = false;
					return;
				}

				UpdateRightsPage();
				rowCode = rightTemplXgrid.KodVybranehoRadku;
				UpdateListPage();

			}
		}

		/// <summary>
		/// A grid selection opens the template in the rights page. Its Enter handler loads the
		/// template.
		/// </summary>
		private void OnGridDoubleClick(object sender, XGrid.SelectEventArgs e)
		{
			tabControl1.SelectedTab = tabPageRights;
		}

		/// <summary>
		/// Runs after the constructor has already filled the grid and binds the same server data
		/// again under the key argument given here. rowCode is not reapplied.
		/// </summary>
		private void RightTemplControl_Load(object sender, System.EventArgs e)
		{
			Ixgrid xgridData = security.GetRightTemplateIXGrid();
			rightTemplXgrid.NastavArgumenty(xgridData, "FirmsXGrid");
		}
	}
}
