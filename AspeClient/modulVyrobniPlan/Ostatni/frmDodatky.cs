/*
 * Shows the dodatky for one order and lets the user split each dodatek's price into rozpis
 * periods, which are further split into monthly detail amounts. GlobalObj.NactiDodatky fills
 * dsData. The list grid is bound to the dodatky table and the rozpis grid to a view of the rozpis
 * table filtered by the selected dodatek. The detail grid shows zalohaDetail, a working copy of
 * one period's detail rows. Tab changes drive the flow: entering tab 1 builds _dodatek from the
 * selected list row, selecting a rozpis row snapshots its details and shows tab 2, and leaving tab
 * 2 checks the edited amounts and merges them back into dsData. obnovData must succeed before tab
 * 1 is entered, and closing the form starts a background recalculation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;

using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using C1.Win.C1FlexGrid;

namespace AspeClient.modulVyrobniPlan.Ostatni 
{
	/// <summary>
	/// frmDodatky - Seznam dodatků
	/// </summary>
	public class frmDodatky : AspeBaseForm
	{
		/// <summary>
		/// ilIkony - imagelist s ikonami
		/// </summary>
		private ImageList ilIkony;

		/// <summary>
		/// tlbFirst - button prvního záznamu
		/// </summary>
		private System.Windows.Forms.ToolBarButton tlbFirst;

		/// <summary>
		/// tlbPrev - button předchozího záznamu
		/// </summary>
		private System.Windows.Forms.ToolBarButton tlbPrev;

        /// <summary>
        /// tlbNext - button následujícího záznamu
        /// </summary>
		private System.Windows.Forms.ToolBarButton tlbNext;

        /// <summary>
        /// tlbLast - button posledního záznamu
        /// </summary>
        private System.Windows.Forms.ToolBarButton tlbLast;

		/// <summary>
		/// Separator between the navigation buttons and the editing buttons, following the order
		/// given to Buttons.AddRange.
		/// </summary>
		private System.Windows.Forms.ToolBarButton toolBarSep1;

        /// <summary>
        /// tlbNovy - button nového záznamu
        /// </summary>
		private System.Windows.Forms.ToolBarButton tlbNovy;

        /// <summary>
        /// tlbUlozit - button uložit - new/modify
        /// </summary>
		private System.Windows.Forms.ToolBarButton tlbUlozit;

        /// <summary>
        /// tlbDelete - mazani
        /// </summary>
		private System.Windows.Forms.ToolBarButton tlbDelete;

        /// <summary>
        /// tlbRefresh - obnova
        /// </summary>
		private System.Windows.Forms.ToolBarButton tlbRefresh;

		private System.Windows.Forms.ToolBarButton toolBarSep2;

        /// <summary>
        /// toolBar
        /// </summary>
		private System.Windows.Forms.ToolBar toolBar;

        /// <summary>
        /// tab_control1 - zakladaci pole
        /// </summary>
        private System.Windows.Forms.TabControl tab_control1;
		private System.Windows.Forms.TabPage tpSeznam;
		private System.Windows.Forms.TabPage tpRozpis;
		/// <summary>
		/// Read-only box showing the selected dodatek's castka with its decimal places, filled each
		/// time tab 1 is entered.
		/// </summary>
		private DecimalTextBox txtCelkCena;

        /// <summary>
        /// flexRozpis - rozpis grid
        /// </summary>
        private C1FlexGrid flexRozpis;

        /// <summary>
        /// flexSeznam - dodatky grid
        /// </summary>
		private C1FlexGrid flexSeznam;

		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage tpDetail;
		private C1FlexGrid flexDetail;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// dsData - dataset s daty
		/// </summary>
		private DataSet dsData;

		///<summary>
		/// readOnly - flag readonly/edit
		/// </summary>
		private bool readOnly;

		///<summary>
		/// rozpis - flag seznam/rozpis
		/// </summary>
		private bool rozpis;

		///<summary>
		/// minDate - minimalni mozne datum rozpisu
		/// </summary>
		private DateTime minDate;

		///<summary>
		/// maxDate - maximalni mozne datum rozpisu
		/// </summary>
		private DateTime maxDate;

		///<summary>
		/// _dodatek - dodatek
		/// </summary>
		private Dodatek _dodatek;

		///<summary>
		/// kodObj - kód zakázky
		/// </summary>
		private int kodObj;

        ///<summary>
        /// novyKod - temporary kod - dodatku
        /// </summary>
		private int novyKod;

        ///<summary>
        /// novyKodDetail - temporary kod - detailu
        /// </summary>
        private int novyKodDetail;
		
		///<summary>
		/// format - format zobrazeni ceny
		/// </summary>
		private string format;

		///<summary>
		/// predchoziTab - auxiliary member
		/// </summary>
		private int predchoziTab;

		///<summary>
		/// zalohaDetail - zaloha detailu jednoho obdobi
		/// </summary>
		private DataTable zalohaDetail;
		/// <summary>
		/// Read-only box showing the dodatek castka minus everything already spread into detail
		/// rows; NastavZbyvajiciCastku refreshes it after each add or delete.
		/// </summary>
		private DecimalTextBox txtZbyvaRoz;
		private Label label2;

		///<summary>
		/// mouseDownOnRowHeader - flag podrzeni tlacitka mysi v grid hlavicce
		/// </summary>
		private bool mouseDownOnRowHeader;

        /// <summary>
        /// ReadOnly - flag
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set { this.readOnly = value; }
        }

        /// <summary>
        /// _Dodatek - vlastnost vracející inicializovaný dodatek
        /// </summary>
        public Dodatek _Dodatek
        {
            get { return _dodatek; }
        }

		/// <summary>
		/// Rozpis - vlastnost vracející dataview s rozpisem daného dodatku
		/// </summary>
		public DataView Rozpis
		{
			// Rebuilt on every read from the current list row. Column 1 of flexSeznam holds the
			// dodatek key, so the filter is k_dodatek equal to that key, ordered by od and then
			// do. A position in this view is the grid row minus one, because grid row 0 is the
			// header.
			get { return new DataView(dsData.Tables["rozpis"], string.Format("k_dodatek = {0}", flexSeznam[flexSeznam.Row, 1]), "od, do", DataViewRowState.CurrentRows); }
        }

        /// <summary>
        /// Holds all detail rows of the selected dodatek across every rozpis period, unsorted;
        /// zalohujDetail narrows it to one period and RozepsanaCastka sums it.
        /// </summary>
        public DataView Detail
        {
            get { return new DataView(dsData.Tables["detail"], string.Format("k_dodatek = {0}", flexSeznam[flexSeznam.Row, 1]), "", DataViewRowState.CurrentRows); }
        }

		public DataView Detail_obd
		{
			// Reads the working copy zalohaDetail rather than dsData, sorted by datum, so edits in
			// flexDetail reach dsData only through Merge.
			get { return new DataView(zalohaDetail, "", "datum", DataViewRowState.CurrentRows); }
		}

		/// <summary>
		/// MinDate - ziska se vlastnost minDate
		/// </summary>
		public DateTime MinDate
		{
			get { return minDate; }
		}

		/// <summary>
		/// MaxDate - ziska se vlastnost maxDate
		/// </summary>
		public DateTime MaxDate
		{
			get { return maxDate; }
		}

        /// <summary>
        /// NovyKod - vrací nový temporary Pk pro dodatky
        /// </summary>
        public int NovyKod
        {
			// The pre-decrement hands out -1, -2, -3 and so on, so temporary keys of new rows stay
			// negative and distinct within this form instance; novyKodDetail counts the same way
			// on its own.
			get { 
				novyKod--;
				return novyKod;
 			}
        }

        /// <summary>
        /// NovyKodDetail - vrací nový temporary Pk pro detail dodatku
        /// </summary>
        public int NovyKodDetail
        {
			get {
				novyKodDetail--;
				return novyKodDetail;
			}
        }


        /// <summary>
        /// frmDodatky - constructor
        /// </summary>
        public frmDodatky()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

		///<summary>
		/// frmDodatky - constructor
		/// </summary>
		/// <param name="kodObj">kód zakázky</param>
		/// <param name="zahajeni">datum předpokládaného zahájení zakázky</param>
		/// <param name="dokonceni">datum předpokládaného konce zakázky</param>
        /// <param name="edit">true - data lze modifikovat, false - data jsou pouze pro čtení</param>
		public frmDodatky(int kodObj, DateTime zahajeni, DateTime dokonceni, bool edit)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// In the designer GetService returns a host, so the runtime setup is skipped there.
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null){
				novyKod = 0;
				novyKodDetail = 0;
				this.kodObj = kodObj;
				rozpis = false;
				tlbNovy.Enabled = !readOnly && rozpis;
				tlbUlozit.Enabled = !readOnly && rozpis;
				tlbDelete.Enabled = !readOnly && rozpis;
				panel1.Visible = rozpis;
				// The lower bound for rozpis dates is the later of zahajeni and GlobalObj.TA.
				minDate = ((zahajeni > GlobalObj.TA) ? zahajeni : GlobalObj.TA);
				maxDate = dokonceni;
				readOnly = !edit;
				// Called with null arguments, so the checks for user tab changes are skipped. With
				// tab 0 selected this only removes tpDetail and recomputes the toolbar from the
				// final readOnly value, so dsData is not needed yet.
				tabControl1_SelectedIndexChanged(null, null);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDodatky));
			this.ilIkony = new System.Windows.Forms.ImageList(this.components);
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.tlbFirst = new System.Windows.Forms.ToolBarButton();
			this.tlbPrev = new System.Windows.Forms.ToolBarButton();
			this.tlbNext = new System.Windows.Forms.ToolBarButton();
			this.tlbLast = new System.Windows.Forms.ToolBarButton();
			this.toolBarSep1 = new System.Windows.Forms.ToolBarButton();
			this.tlbNovy = new System.Windows.Forms.ToolBarButton();
			this.tlbUlozit = new System.Windows.Forms.ToolBarButton();
			this.tlbDelete = new System.Windows.Forms.ToolBarButton();
			this.tlbRefresh = new System.Windows.Forms.ToolBarButton();
			this.toolBarSep2 = new System.Windows.Forms.ToolBarButton();
			this.flexSeznam = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.tab_control1 = new System.Windows.Forms.TabControl();
			this.tpSeznam = new System.Windows.Forms.TabPage();
			this.tpRozpis = new System.Windows.Forms.TabPage();
			this.flexRozpis = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.tpDetail = new System.Windows.Forms.TabPage();
			this.flexDetail = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtZbyvaRoz = new AspeClient.SdileneCtrls.DecimalTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtCelkCena = new AspeClient.SdileneCtrls.DecimalTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flexSeznam)).BeginInit();
			this.tab_control1.SuspendLayout();
			this.tpSeznam.SuspendLayout();
			this.tpRozpis.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.flexRozpis)).BeginInit();
			this.tpDetail.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.flexDetail)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = null;
			// 
			// ilIkony
			// 
			this.ilIkony.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIkony.ImageStream")));
			this.ilIkony.TransparentColor = System.Drawing.Color.Transparent;
			this.ilIkony.Images.SetKeyName(0, "");
			this.ilIkony.Images.SetKeyName(1, "");
			this.ilIkony.Images.SetKeyName(2, "");
			this.ilIkony.Images.SetKeyName(3, "");
			this.ilIkony.Images.SetKeyName(4, "");
			this.ilIkony.Images.SetKeyName(5, "");
			this.ilIkony.Images.SetKeyName(6, "");
			this.ilIkony.Images.SetKeyName(7, "");
			this.ilIkony.Images.SetKeyName(8, "");
			// 
			// toolBar
			// 
			this.toolBar.AccessibleDescription = null;
			this.toolBar.AccessibleName = null;
			resources.ApplyResources(this.toolBar, "toolBar");
			this.toolBar.BackgroundImage = null;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.tlbFirst,
																					   this.tlbPrev,
																					   this.tlbNext,
																					   this.tlbLast,
																					   this.toolBarSep1,
																					   this.tlbNovy,
																					   this.tlbUlozit,
																					   this.tlbDelete,
																					   this.tlbRefresh,
																					   this.toolBarSep2});
			this.toolBar.Divider = false;
			this.helpProvider.SetHelpKeyword(this.toolBar, null);
			this.helpProvider.SetHelpNavigator(this.toolBar, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("toolBar.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.toolBar, null);
			this.toolBar.ImageList = this.ilIkony;
			this.toolBar.Name = "toolBar";
			this.helpProvider.SetShowHelp(this.toolBar, ((bool)(resources.GetObject("toolBar.ShowHelp"))));
			this.toolTip.SetToolTip(this.toolBar, resources.GetString("toolBar.ToolTip"));
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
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
			this.tlbNovy.Tag = "novy";
			// 
			// tlbUlozit
			// 
			resources.ApplyResources(this.tlbUlozit, "tlbUlozit");
			this.tlbUlozit.Name = "tlbUlozit";
			this.tlbUlozit.Tag = "uloz";
			// 
			// tlbDelete
			// 
			resources.ApplyResources(this.tlbDelete, "tlbDelete");
			this.tlbDelete.Name = "tlbDelete";
			this.tlbDelete.Tag = "del";
			// 
			// tlbRefresh
			// 
			resources.ApplyResources(this.tlbRefresh, "tlbRefresh");
			this.tlbRefresh.Name = "tlbRefresh";
			this.tlbRefresh.Tag = "refresh";
			// 
			// toolBarSep2
			// 
			resources.ApplyResources(this.toolBarSep2, "toolBarSep2");
			this.toolBarSep2.Name = "toolBarSep2";
			this.toolBarSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// flexSeznam
			// 
			this.flexSeznam.AccessibleDescription = null;
			this.flexSeznam.AccessibleName = null;
			this.flexSeznam.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.flexSeznam.AllowEditing = false;
			resources.ApplyResources(this.flexSeznam, "flexSeznam");
			this.flexSeznam.BackColor = System.Drawing.SystemColors.Window;
			this.flexSeznam.BackgroundImage = null;
			this.errorProvider.SetError(this.flexSeznam, resources.GetString("flexSeznam.Error"));
			this.flexSeznam.Font = null;
			this.helpProvider.SetHelpKeyword(this.flexSeznam, null);
			this.helpProvider.SetHelpNavigator(this.flexSeznam, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("flexSeznam.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.flexSeznam, null);
			this.errorProvider.SetIconAlignment(this.flexSeznam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("flexSeznam.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.flexSeznam, ((int)(resources.GetObject("flexSeznam.IconPadding"))));
			this.flexSeznam.Name = "flexSeznam";
			this.flexSeznam.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			this.flexSeznam.ShowCursor = true;
			this.helpProvider.SetShowHelp(this.flexSeznam, ((bool)(resources.GetObject("flexSeznam.ShowHelp"))));
			this.flexSeznam.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexSeznam.Styles"));
			this.toolTip.SetToolTip(this.flexSeznam, resources.GetString("flexSeznam.ToolTip"));
			this.flexSeznam.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.flexSeznam_AfterRowColChange);
			// 
			// tab_control1
			// 
			this.tab_control1.AccessibleDescription = null;
			this.tab_control1.AccessibleName = null;
			resources.ApplyResources(this.tab_control1, "tab_control1");
			this.tab_control1.BackgroundImage = null;
			this.tab_control1.Controls.Add(this.tpSeznam);
			this.tab_control1.Controls.Add(this.tpRozpis);
			this.tab_control1.Controls.Add(this.tpDetail);
			this.errorProvider.SetError(this.tab_control1, resources.GetString("tab_control1.Error"));
			this.tab_control1.Font = null;
			this.helpProvider.SetHelpKeyword(this.tab_control1, null);
			this.helpProvider.SetHelpNavigator(this.tab_control1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tab_control1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tab_control1, null);
			this.errorProvider.SetIconAlignment(this.tab_control1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tab_control1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tab_control1, ((int)(resources.GetObject("tab_control1.IconPadding"))));
			this.tab_control1.Name = "tab_control1";
			this.tab_control1.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.tab_control1, ((bool)(resources.GetObject("tab_control1.ShowHelp"))));
			this.toolTip.SetToolTip(this.tab_control1, resources.GetString("tab_control1.ToolTip"));
			this.tab_control1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tpSeznam
			// 
			this.tpSeznam.AccessibleDescription = null;
			this.tpSeznam.AccessibleName = null;
			resources.ApplyResources(this.tpSeznam, "tpSeznam");
			this.tpSeznam.BackgroundImage = null;
			this.tpSeznam.Controls.Add(this.flexSeznam);
			this.errorProvider.SetError(this.tpSeznam, resources.GetString("tpSeznam.Error"));
			this.tpSeznam.Font = null;
			this.helpProvider.SetHelpKeyword(this.tpSeznam, null);
			this.helpProvider.SetHelpNavigator(this.tpSeznam, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tpSeznam.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tpSeznam, null);
			this.errorProvider.SetIconAlignment(this.tpSeznam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tpSeznam.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tpSeznam, ((int)(resources.GetObject("tpSeznam.IconPadding"))));
			this.tpSeznam.Name = "tpSeznam";
			this.helpProvider.SetShowHelp(this.tpSeznam, ((bool)(resources.GetObject("tpSeznam.ShowHelp"))));
			this.toolTip.SetToolTip(this.tpSeznam, resources.GetString("tpSeznam.ToolTip"));
			this.tpSeznam.UseVisualStyleBackColor = true;
			// 
			// tpRozpis
			// 
			this.tpRozpis.AccessibleDescription = null;
			this.tpRozpis.AccessibleName = null;
			resources.ApplyResources(this.tpRozpis, "tpRozpis");
			this.tpRozpis.BackgroundImage = null;
			this.tpRozpis.Controls.Add(this.flexRozpis);
			this.errorProvider.SetError(this.tpRozpis, resources.GetString("tpRozpis.Error"));
			this.tpRozpis.Font = null;
			this.helpProvider.SetHelpKeyword(this.tpRozpis, null);
			this.helpProvider.SetHelpNavigator(this.tpRozpis, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tpRozpis.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tpRozpis, null);
			this.errorProvider.SetIconAlignment(this.tpRozpis, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tpRozpis.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tpRozpis, ((int)(resources.GetObject("tpRozpis.IconPadding"))));
			this.tpRozpis.Name = "tpRozpis";
			this.helpProvider.SetShowHelp(this.tpRozpis, ((bool)(resources.GetObject("tpRozpis.ShowHelp"))));
			this.toolTip.SetToolTip(this.tpRozpis, resources.GetString("tpRozpis.ToolTip"));
			this.tpRozpis.UseVisualStyleBackColor = true;
			// 
			// flexRozpis
			// 
			this.flexRozpis.AccessibleDescription = null;
			this.flexRozpis.AccessibleName = null;
			this.flexRozpis.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.flexRozpis.AllowEditing = false;
			resources.ApplyResources(this.flexRozpis, "flexRozpis");
			this.flexRozpis.BackColor = System.Drawing.SystemColors.Window;
			this.flexRozpis.BackgroundImage = null;
			this.errorProvider.SetError(this.flexRozpis, resources.GetString("flexRozpis.Error"));
			this.flexRozpis.Font = null;
			this.helpProvider.SetHelpKeyword(this.flexRozpis, null);
			this.helpProvider.SetHelpNavigator(this.flexRozpis, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("flexRozpis.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.flexRozpis, null);
			this.errorProvider.SetIconAlignment(this.flexRozpis, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("flexRozpis.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.flexRozpis, ((int)(resources.GetObject("flexRozpis.IconPadding"))));
			this.flexRozpis.Name = "flexRozpis";
			this.flexRozpis.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			this.flexRozpis.ShowCursor = true;
			this.helpProvider.SetShowHelp(this.flexRozpis, ((bool)(resources.GetObject("flexRozpis.ShowHelp"))));
			this.flexRozpis.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexRozpis.Styles"));
			this.toolTip.SetToolTip(this.flexRozpis, resources.GetString("flexRozpis.ToolTip"));
			this.flexRozpis.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.flexRozpis_AfterRowColChange);
			this.flexRozpis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.flexRozpis_MouseUp);
			this.flexRozpis.DoubleClick += new System.EventHandler(this.flexRozpis_DoubleClick);
			// 
			// tpDetail
			// 
			this.tpDetail.AccessibleDescription = null;
			this.tpDetail.AccessibleName = null;
			resources.ApplyResources(this.tpDetail, "tpDetail");
			this.tpDetail.BackgroundImage = null;
			this.tpDetail.Controls.Add(this.flexDetail);
			this.errorProvider.SetError(this.tpDetail, resources.GetString("tpDetail.Error"));
			this.tpDetail.Font = null;
			this.helpProvider.SetHelpKeyword(this.tpDetail, null);
			this.helpProvider.SetHelpNavigator(this.tpDetail, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tpDetail.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tpDetail, null);
			this.errorProvider.SetIconAlignment(this.tpDetail, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tpDetail.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tpDetail, ((int)(resources.GetObject("tpDetail.IconPadding"))));
			this.tpDetail.Name = "tpDetail";
			this.helpProvider.SetShowHelp(this.tpDetail, ((bool)(resources.GetObject("tpDetail.ShowHelp"))));
			this.toolTip.SetToolTip(this.tpDetail, resources.GetString("tpDetail.ToolTip"));
			this.tpDetail.UseVisualStyleBackColor = true;
			// 
			// flexDetail
			// 
			this.flexDetail.AccessibleDescription = null;
			this.flexDetail.AccessibleName = null;
			this.flexDetail.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			resources.ApplyResources(this.flexDetail, "flexDetail");
			this.flexDetail.BackColor = System.Drawing.SystemColors.Window;
			this.flexDetail.BackgroundImage = null;
			this.errorProvider.SetError(this.flexDetail, resources.GetString("flexDetail.Error"));
			this.flexDetail.Font = null;
			this.helpProvider.SetHelpKeyword(this.flexDetail, null);
			this.helpProvider.SetHelpNavigator(this.flexDetail, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("flexDetail.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.flexDetail, null);
			this.errorProvider.SetIconAlignment(this.flexDetail, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("flexDetail.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.flexDetail, ((int)(resources.GetObject("flexDetail.IconPadding"))));
			this.flexDetail.Name = "flexDetail";
			this.flexDetail.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			this.flexDetail.ShowCursor = true;
			this.helpProvider.SetShowHelp(this.flexDetail, ((bool)(resources.GetObject("flexDetail.ShowHelp"))));
			this.flexDetail.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexDetail.Styles"));
			this.toolTip.SetToolTip(this.flexDetail, resources.GetString("flexDetail.ToolTip"));
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.txtZbyvaRoz);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.txtCelkCena);
			this.panel1.Controls.Add(this.label1);
			this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
			this.panel1.Font = null;
			this.helpProvider.SetHelpKeyword(this.panel1, null);
			this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel1, null);
			this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			// 
			// txtZbyvaRoz
			// 
			this.txtZbyvaRoz.AccessibleDescription = null;
			this.txtZbyvaRoz.AccessibleName = null;
			resources.ApplyResources(this.txtZbyvaRoz, "txtZbyvaRoz");
			this.txtZbyvaRoz.BackgroundImage = null;
			this.txtZbyvaRoz.Decimals = 2;
			this.errorProvider.SetError(this.txtZbyvaRoz, resources.GetString("txtZbyvaRoz.Error"));
			this.txtZbyvaRoz.Font = null;
			this.helpProvider.SetHelpKeyword(this.txtZbyvaRoz, null);
			this.helpProvider.SetHelpNavigator(this.txtZbyvaRoz, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtZbyvaRoz.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.txtZbyvaRoz, null);
			this.errorProvider.SetIconAlignment(this.txtZbyvaRoz, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtZbyvaRoz.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.txtZbyvaRoz, ((int)(resources.GetObject("txtZbyvaRoz.IconPadding"))));
			this.txtZbyvaRoz.Name = "txtZbyvaRoz";
			this.txtZbyvaRoz.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.txtZbyvaRoz, ((bool)(resources.GetObject("txtZbyvaRoz.ShowHelp"))));
			this.txtZbyvaRoz.TextAsFloat = new decimal(new int[] {
																	 0,
																	 0,
																	 0,
																	 131072});
			this.toolTip.SetToolTip(this.txtZbyvaRoz, resources.GetString("txtZbyvaRoz.ToolTip"));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
			this.label2.Font = null;
			this.helpProvider.SetHelpKeyword(this.label2, null);
			this.helpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.label2, null);
			this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
			this.label2.Name = "label2";
			this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			// 
			// txtCelkCena
			// 
			this.txtCelkCena.AccessibleDescription = null;
			this.txtCelkCena.AccessibleName = null;
			resources.ApplyResources(this.txtCelkCena, "txtCelkCena");
			this.txtCelkCena.BackgroundImage = null;
			this.txtCelkCena.Decimals = 2;
			this.errorProvider.SetError(this.txtCelkCena, resources.GetString("txtCelkCena.Error"));
			this.txtCelkCena.Font = null;
			this.helpProvider.SetHelpKeyword(this.txtCelkCena, null);
			this.helpProvider.SetHelpNavigator(this.txtCelkCena, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtCelkCena.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.txtCelkCena, null);
			this.errorProvider.SetIconAlignment(this.txtCelkCena, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCelkCena.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.txtCelkCena, ((int)(resources.GetObject("txtCelkCena.IconPadding"))));
			this.txtCelkCena.Name = "txtCelkCena";
			this.txtCelkCena.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.txtCelkCena, ((bool)(resources.GetObject("txtCelkCena.ShowHelp"))));
			this.txtCelkCena.TextAsFloat = new decimal(new int[] {
																	 0,
																	 0,
																	 0,
																	 131072});
			this.toolTip.SetToolTip(this.txtCelkCena, resources.GetString("txtCelkCena.ToolTip"));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
			this.label1.Font = null;
			this.helpProvider.SetHelpKeyword(this.label1, null);
			this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.label1, null);
			this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// splitter1
			// 
			this.splitter1.AccessibleDescription = null;
			this.splitter1.AccessibleName = null;
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.BackgroundImage = null;
			this.errorProvider.SetError(this.splitter1, resources.GetString("splitter1.Error"));
			this.splitter1.Font = null;
			this.helpProvider.SetHelpKeyword(this.splitter1, null);
			this.helpProvider.SetHelpNavigator(this.splitter1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitter1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.splitter1, null);
			this.errorProvider.SetIconAlignment(this.splitter1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitter1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.splitter1, ((int)(resources.GetObject("splitter1.IconPadding"))));
			this.splitter1.Name = "splitter1";
			this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
			this.splitter1.TabStop = false;
			this.toolTip.SetToolTip(this.splitter1, resources.GetString("splitter1.ToolTip"));
			// 
			// frmDodatky
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.tab_control1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBar);
			this.Font = null;
			this.helpProvider.SetHelpKeyword(this, null);
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, null);
			this.Name = "frmDodatky";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDodatky_Closing);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flexSeznam)).EndInit();
			this.tab_control1.ResumeLayout(false);
			this.tpSeznam.ResumeLayout(false);
			this.tpRozpis.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.flexRozpis)).EndInit();
			this.tpDetail.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.flexDetail)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        #region Public functions

		///<summary>
		/// ShowDialog - zobrazeni formu
		/// </summary>
		public new void ShowDialog()
		{
			// Hides the inherited ShowDialog and discards its DialogResult.
			base.ShowDialog();
		}

		///<summary>
		/// DalsiMesic - vrati datum odpovidajici poslednimu dni nasledujiciho mesice
		/// </summary>
		/// <param name="datum">vstupni datum</param> 
		public DateTime DalsiMesic(DateTime datum)
		{
			// Returns the last day of the month after datum's month, whatever day datum has; month
			// 12 rolls over to month 1 of the next year. Because the results are month-ends,
			// repeated calls from a month-end step through month-ends exactly, which the equality
			// test in zalozZaznamyDetail relies on.
			int mesic = datum.Month;
			int rok = datum.Year;
			if (mesic == 12)
			{
				mesic = 1;
				rok++;
			}
			else mesic++;
			return new DateTime(rok, mesic, DateTime.DaysInMonth(rok, mesic));
		}

		///<summary>
		/// obnovData - obnoví data v gridech
		/// </summary>
		public bool obnovData()
		{
			// Returns false and leaves the grids untouched when nothing is loaded or the dodatky
			// table has no rows; tab 1 reads dsData and the current list row, so it needs this to
			// have succeeded.
			dsData = GlobalObj.NactiDodatky();
			if ((dsData == null) || (dsData.Tables.Count == 0) || (dsData.Tables["dodatky"].Rows.Count == 0))
			{
				return false;
			}
			// Marks the freshly loaded data as unchanged, so HasChanges in dotazNaUlozeni reports
			// only edits made in this form.
			dsData.AcceptChanges();
			// Builds the amount format from pocet_des of the first etapa row; for example, 2 gives
			// "N2", and the price columns of all three grids use it.
			format = "N" + (int)dsData.Tables["etapa"].Rows[0]["pocet_des"];
			nastavGrid();
			return true;
		}
        #endregion

        #region Private methods
		///<summary>
		/// nastavGrid - vycisti a nastavi sloupce v gridu
		/// </summary>
		private void nastavGrid() {
			// Column positions follow the dodatky table: column 1 is the key read by Rozpis and
			// tab 1, column 4 is the total price, and column 5 is passed to Dodatek. Column 0 is
			// the grid's fixed header column.
			DataView dvo = new DataView(dsData.Tables["dodatky"]);
			flexSeznam.DataSource = dvo;
			// Sorts ascending on columns 2 through 3.
			flexSeznam.Sort(SortFlags.Ascending, 2, 3);
			flexSeznam.Cols[0].Width = 20;
			flexSeznam.Cols[1].Visible = false;
			flexSeznam.Cols[2].Visible = true;
			flexSeznam.Cols[2].Width = 90;
			flexSeznam.Cols[2].Caption = StringResource.GetXGridString("Značka");
			flexSeznam.Cols[2].TextAlign = TextAlignEnum.RightBottom;
			flexSeznam.Cols[3].Visible = true;
			flexSeznam.Cols[3].Width = 120;
			flexSeznam.Cols[3].Caption = StringResource.GetXGridString("Název");
            flexSeznam.Cols[3].TextAlign = TextAlignEnum.RightBottom;
			flexSeznam.Cols[4].Visible = true;
			flexSeznam.Cols[4].Width = 120;
            flexSeznam.Cols[4].Caption = StringResource.GetXGridString("Celkova cena");
			flexSeznam.Cols[4].Format = format;
			flexSeznam.Cols[5].Visible = false;
		}

        ///<summary>
        /// nastavGridSoucty - vycisti a nastavi sloupce v gridu
        /// </summary>
        private void nastavGridSoucty() {
			// Binds a freshly filtered view on each call. Columns 1 to 3 are hidden, with column 1
			// holding the kod read by smazZaznam; columns 4 and 5 hold od and do.
			DataView dvo = Rozpis;
			flexRozpis.DataSource = dvo;
			flexRozpis.Sort(SortFlags.Ascending, 4, 5);
			flexRozpis.Cols[0].Width = 20;
			flexRozpis.Cols[1].Visible = false;
			flexRozpis.Cols[2].Visible = false;
			flexRozpis.Cols[3].Visible = false;
			flexRozpis.Cols[4].Visible = true;
			flexRozpis.Cols[4].Width = 150;
			flexRozpis.Cols[4].Caption = StringResource.GetXGridString("Od");
            flexRozpis.Cols[4].TextAlign = TextAlignEnum.RightBottom;
			flexRozpis.Cols[5].Visible = true;
			flexRozpis.Cols[5].Width = 150;
			flexRozpis.Cols[5].Caption = StringResource.GetXGridString("Do");
            flexRozpis.Cols[5].TextAlign = TextAlignEnum.RightBottom;
			flexRozpis.Cols[6].Visible = true;
			flexRozpis.Cols[6].Width = 150;
			flexRozpis.Cols[6].Caption = StringResource.GetXGridString("Castka");
            flexRozpis.Cols[6].TextAlign = TextAlignEnum.RightBottom;
			flexRozpis.Cols[6].Format = format;
			// The date style shows only month and year. It is assigned per cell by
			// nastavCellStyle, so it must be applied again whenever rows are added.
			CellStyle styleDate = flexRozpis.Styles.Add("DateTime");
			styleDate.DataType = typeof(System.DateTime);
            styleDate.Format = "MM'/'yyyy";
			nastavCellStyle();
		}

		///<summary>
		/// nastavGridDetail - vycisti a nastavi sloupce v gridu
		/// </summary>
		private void nastavGridDetail() {
			// flexDetail is bound to zalohaDetail, not to dsData, and only column 5, the amount,
			// is editable.
			DataView dvo = Detail_obd;
			flexDetail.DataSource = dvo;
			flexDetail.Sort(SortFlags.Ascending, 4);
			flexDetail.Cols[0].Width = 20;
			flexDetail.Cols[1].Visible = false;
			flexDetail.Cols[2].Visible = false;
			flexDetail.Cols[3].Visible = false;
			flexDetail.Cols[4].Visible = true;
			flexDetail.Cols[4].Width = 150;
			flexDetail.Cols[4].Caption = StringResource.GetXGridString("Datum");
			flexDetail.Cols[4].TextAlign = TextAlignEnum.RightBottom;
			flexDetail.Cols[4].AllowEditing = false;
			flexDetail.Cols[5].Visible = true;
			flexDetail.Cols[5].Width = 150;
			flexDetail.Cols[5].Caption = StringResource.GetXGridString("Castka");
            flexDetail.Cols[5].TextAlign = TextAlignEnum.RightBottom;
			flexDetail.Cols[5].AllowEditing = true;
			flexDetail.Cols[5].Format = format;
			CellStyle styleDate = flexDetail.Styles.Add("DateTime");
			styleDate.DataType = typeof(System.DateTime);
            styleDate.Format = "MM'/'yyyy";
			// The light yellow background marks the read-only date column.
			styleDate.BackColor = Color.LightYellow;
			nastavCellStyleDetail();
		}

		///<summary>
		/// nastavCellStyle - nastaví styl buňky
		/// </summary>
		private void nastavCellStyle() {
			// Starts at 1 to skip header row 0; styles are set per cell, so rows added later need
			// another call.
			if (flexRozpis.Rows.Count > 1) {
				for (int i = 1; i < flexRozpis.Rows.Count; i++) {
					flexRozpis.SetCellStyle(i, 4, flexRozpis.Styles["DateTime"]);
					flexRozpis.SetCellStyle(i, 5, flexRozpis.Styles["DateTime"]);
				}
			}
		}

		///<summary>
		/// nastavCellStyleDetail - nastaví styl buňky
		/// </summary>
		private void nastavCellStyleDetail() {
			if (flexDetail.Rows.Count > 1) {
				for (int i = 1; i < flexDetail.Rows.Count; i++) {
					flexDetail.SetCellStyle(i, 4, flexDetail.Styles["DateTime"]);
				}
			}
		}

		///<summary>
		/// navigacePoGridu - pohyb po záznamech v gridu
		/// </summary>
        /// <param name="cmd">parametr - udava směr pohybu</param>
        private void navigacePoGridu(string cmd) {
            C1FlexGrid activeFlex;
            // The tab index picks the grid. tpDetail is always appended after tpRozpis, so index
            // 2, when it exists, is the detail grid.
            switch (tab_control1.SelectedIndex)
            {
                case 0:
                    activeFlex = flexSeznam;
                    break;
                case 1:
                    activeFlex = flexRozpis;
                    break;
                case 2:
                    activeFlex = flexDetail;
                    break;
                default:
                    return;
            }
			
			// Data rows are 1 to Rows.Count - 1. Each move is clamped to that range, and first and
			// last do nothing on a grid without data rows.
			switch (cmd)
			{
				case "first":
					if (activeFlex.Rows.Count > 1)
					{
						activeFlex.Row = 1;
					}
					break;
				case "prev":
					if (activeFlex.Row > 1)
					{
						activeFlex.Row -= 1;
					}
					break;
				case "next":
					if (activeFlex.Row < (activeFlex.Rows.Count - 1))
					{
						activeFlex.Row += 1;
					}
					break;
				case "last":
					if (activeFlex.Rows.Count > 1)
					{
						activeFlex.Row = activeFlex.Rows.Count - 1;
					}
					break;
			}
		}
		
		///<summary>
		/// zalozNovyZaznam - založí nový záznam rozpisu
		/// </summary>
		private void zalozNovyZaznam() {
			// The cast requires list column 4, the dodatek total, to hold a decimal.
			frmRozpis frm = new frmRozpis(this, (decimal)flexSeznam[flexSeznam.Row, 4]);
			if (frm.ShowDialog() == DialogResult.OK) {
				DataRow row = frm.VratData();
				// Adding to the rozpis table makes the row appear in flexRozpis through its
				// filtered view; its date cells then need the style applied.
				dsData.Tables["rozpis"].Rows.Add(row);
				nastavCellStyle();
				// getIndex gives the 0-based view position, plus 1 for the header. Moving the
				// cursor raises flexRozpis_AfterRowColChange, whose snapshot is still empty at
				// that point; zalozZaznamyDetail replaces it right after.
				flexRozpis.Row = getIndex((DataView)flexRozpis.DataSource, (int)row["kod"]) + 1;
				zalozZaznamyDetail(row);
				NastavZbyvajiciCastku();
			}
		}

		///<summary>
		/// zalozNovyZaznam - upraví záznam rozpisu na daném řádku a znovu založí jeho detail
		/// </summary>
		private void zalozNovyZaznam(int index) {
			// index is a grid row, so index - 1 is the position in Rozpis; the existing rozpis row
			// is handed to the dialog for editing.
			frmRozpis frm = new frmRozpis(this, (decimal)flexSeznam[flexSeznam.Row, 4], Rozpis[index - 1].Row);
			if (frm.ShowDialog() == DialogResult.OK) {
				DataRow row = frm.VratData();
				nastavCellStyle();
				// Every detail row of the edited period is deleted and then regenerated from the
				// new od, do and castka, so hand-edited amounts for that period are replaced.
				DataRow[] details = dsData.Tables["detail"].Select(String.Format("k_obdobi = {0}", row["kod"]));
				foreach (DataRow r in details) {
					r.Delete();
				}
				flexRozpis.Row = index;
				zalozZaznamyDetail(row);
				NastavZbyvajiciCastku();
			}
		}

		///<summary>
		/// zalozZaznamyDetail - založí záznamy detailu rozpisu po jednotlivých měsících
		/// </summary>
		private void zalozZaznamyDetail(DataRow row) {
			// Clone copies the detail table's schema, including its primary key, without any rows.
			zalohaDetail = dsData.Tables["detail"].Clone();
			DateTime datum_od = (DateTime)row["od"];
			// Both ends are moved to their month-end, so stepping with DalsiMesic reaches datum_do
			// exactly and ends the loop.
			datum_od = new DateTime(datum_od.Year, datum_od.Month, DateTime.DaysInMonth(datum_od.Year, datum_od.Month));
			DateTime akt_datum = datum_od;
			DateTime datum_do = (DateTime)row["do"];
			datum_do = new DateTime(datum_do.Year, datum_do.Month, DateTime.DaysInMonth(datum_do.Year, datum_do.Month));
			while (true) {
				DataRow newRow = dsData.Tables["detail"].NewRow();
				newRow["kod"] = NovyKodDetail;
				// _Dodatek is built when tab 1 is entered, so detail rows can only be created
				// after that.
				newRow["k_dodatek"] = _Dodatek.k_dodatek;
				newRow["k_obdobi"] = row["kod"];
				newRow["datum"] = akt_datum;
				dsData.Tables["detail"].Rows.Add(newRow);
				if (akt_datum.CompareTo(datum_do) == 0) {
					try {
						// The last month takes castka minus what the earlier months already hold
						// in zalohaDetail (the current row is not loaded there yet), so rounding
						// leftovers land in the last month and the months add up exactly; for
						// example, 6100 with 3000 already spread leaves 3100. If the conversion
						// throws, the proportional share is used instead.
						newRow["castka"] = Convert.ToDecimal(row["castka"]) - Secti(Detail_obd);
					}
					catch {
						newRow["castka"] = VypocitejCastku((DateTime)row["od"], (DateTime)row["do"], akt_datum, (decimal)row["castka"]);
					}
					// ItemArray is read after castka is set, so the copy carries the amount, and
					// true loads the copy as unchanged.
					zalohaDetail.LoadDataRow(newRow.ItemArray, true);
					break;
				}
				else newRow["castka"] = VypocitejCastku((DateTime)row["od"], (DateTime)row["do"], akt_datum, (decimal)row["castka"]);
				akt_datum = DalsiMesic(akt_datum);
				zalohaDetail.LoadDataRow(newRow.ItemArray, true);
			}
			zalohaDetail.AcceptChanges();
		}

		/// <summary>
		/// dotazNaUlozeni - dotazeni se na ulozeni dat pri odchodu ze svazane zalozky - 
		///	dataset nema akceptovane zmeny
		/// </summary>
		private bool dotazNaUlozeni() {
			bool ok = true;
			// Yes saves and reloads, and No proceeds while keeping the unsaved changes in dsData.
			// Cancel returns false, so callers abort the tab change, refresh or close.
			if (dsData.HasChanges()) {
				DialogResult dr = MessageBox.Show(StringResource.GetString("strSaveActualData"), "Aspe", MessageBoxButtons.YesNoCancel);
				if (dr == DialogResult.Cancel) {
					ok = false;
				}
				else if (dr == DialogResult.Yes) {
					ulozData(true);
				}
			}
			return ok;
		}

		/// <summary>
		/// ulozData - ulozi data do db a obnovi prechodne logicke struktury
		/// </summary>
		private void ulozData(bool obnov) {
			// After saving, dsData is replaced by a fresh load and accepted. The tab handler is
			// then called with null arguments, so tabs 1 and 2 are rebuilt from the new data
			// without the leave-tab checks.
			GlobalObj.UlozRozpis(dsData);
			dsData = GlobalObj.NactiDodatky();
			dsData.AcceptChanges();
			tabControl1_SelectedIndexChanged(null, null);
		}

		///<summary>
		/// VypocitejCastku - vypocte castku pro dane obdobi ze zadaneho rozpisu
		/// </summary>
		/// <param name="datum_od">datum_od zacatku rozpisu</param>
		/// <param name="datum_do">datum_do konce rozpisu</param>
		/// <param name="akt_datum">datum daneho obdobi</param>
		/// <param name="castka">částka rozpisu</param>
		private decimal VypocitejCastku(DateTime datum_od, DateTime datum_do, DateTime akt_datum, decimal castka) {
			// Spreads castka by calendar days over whole months, from the first day of od's month
			// to the last day of do's month, and returns akt_datum's month's share. For example,
			// od in April and do in May give 61 days, so 6100 yields 3000 for April and 3100 for
			// May. The share is rounded to pocet_des_mist places, and decimal Math.Round rounds
			// halves to even by default.
			DateTime zahajeni = new DateTime(datum_od.Year, datum_od.Month, 1);
			DateTime ukonceni = new DateTime(datum_do.Year, datum_do.Month, DateTime.DaysInMonth(datum_do.Year, datum_do.Month));
			TimeSpan trvani = ukonceni - zahajeni;
			return (decimal)Math.Round(castka / (decimal)(trvani.Days + 1) * (decimal)DateTime.DaysInMonth(akt_datum.Year, akt_datum.Month), _Dodatek.pocet_des_mist);
		}

		///<summary>
		/// Secti - sčítá DataView se záznamy typu datum + částka
		/// </summary>
		/// <param name="dv">instance sčítaného DataView</param>
		private decimal Secti(DataView dv) {
			decimal result = 0;
			foreach (DataRowView rv in dv) {
				decimal castka;
				try {
					// Convert.ToDecimal throws on DBNull or non-numeric values, so such rows count
					// as 0.
					castka = Convert.ToDecimal(rv["castka"]);
				}
				catch {
					castka = 0;
				}
				result += castka;
			}
			return result;
		}

		///<summary>
		/// Kontrola - zjistí, zda je rozpis plně rozepsán, případně nabídne doplnění rozdílu
		/// </summary>
		private bool Kontrola() {
			decimal sum = 0;
			decimal castka = 0;
			try {
				// The rozpis row selected in flexRozpis supplies the amount the details must add
				// up to; if it cannot be read, castka stays 0.
				castka = Convert.ToDecimal(Rozpis[flexRozpis.Row - 1].Row["castka"]);
			}
			catch {}
			foreach (DataRow r in zalohaDetail.Rows)
            {
				try {
					sum += Convert.ToDecimal(r["castka"]);
				}
				catch {}
			}
			// For example, castka 1000 with details summing to 990: Yes adds 10 to the last row of
			// zalohaDetail in table order and merges, No returns false so the caller sends the
			// user back to tab 2, and Cancel returns true without merging.
			if (castka != sum) {
				DialogResult dr = MessageBox.Show(string.Format(StringResource.GetString("strRozepsani"), castka, sum, castka - sum), StringResource.GetString("strWarning"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
				if (dr == DialogResult.No) {return false;}
				else if (dr == DialogResult.Yes) {
					DataRow row = zalohaDetail.Rows[zalohaDetail.Rows.Count - 1];
					try {
						decimal temp = Convert.ToDecimal(row["castka"]);
						row["castka"] = temp + (castka - sum);
					}
					catch {
						return false;
					}
					Merge();
				}
				return true;
			}
			else {
				// When the totals match, amounts are written back only if some were edited; the
				// AcceptChanges after every snapshot makes Modified mean edits in flexDetail.
				if (zalohaDetail.GetChanges(DataRowState.Modified) != null) {
					Merge();
				}
				return true;
			}
		}

		///<summary>
		/// Merge - ulozi zmenene castky detailu
		/// </summary>
		private void Merge() {
			foreach (DataRow row in zalohaDetail.Rows) {
				// Matches rows by the detail table's primary key using kod, skips rows not found
				// in dsData, and copies only castka.
				DataRow ins = dsData.Tables["detail"].Rows.Find(row["kod"]);
				if (ins != null) {
					ins["castka"] = row["castka"];
				}
			}
		}

		///<summary>
		/// zalohujDetail - zaloha zobrazeneho detailu
		/// </summary>
		private void zalohujDetail() {
			// The snapshot serves flexDetail and Kontrola, and appending to the Detail filter
			// narrows it to the rozpis period selected in flexRozpis.
			zalohaDetail = dsData.Tables["detail"].Clone();
			DataView dv = Detail;
			dv.RowFilter += String.Format(" and k_obdobi = {0}", Rozpis[flexRozpis.Row - 1].Row["kod"]);
			foreach (DataRowView rv in dv) {
				// false loads the rows as new; the AcceptChanges below resets them, so a later
				// GetChanges(Modified) sees only edits made in flexDetail.
				zalohaDetail.LoadDataRow(rv.Row.ItemArray, false);
			}
			zalohaDetail.AcceptChanges();
		}

		/// <summary>
		/// smazZaznam - smaze rozpis
		/// </summary>
		private void smazZaznam() {
			// Row 0 is the header, and column 1 holds the rozpis kod. Delete removes a row added
			// in this session outright and marks a loaded row as Deleted for the next save.
			if (flexRozpis.Row > 0) {
				DataRow[] rows = dsData.Tables["rozpis"].Select(String.Format("kod = {0}", flexRozpis[flexRozpis.Row, 1]));
				if (rows.Length > 0) {
					rows[0].Delete();
				}
				NastavZbyvajiciCastku();
			}
		}

		///<summary>
		/// prepocitejKrivku - callback funkce pro vlakno aktualizace
		/// </summary>
		/// <param name="_context">0</param>
		/// <param name="status">0</param>
		private void prepocitejKrivku(object _context, object status)
		{
			// The finally block calls Hotovo even when AktualizujDodatky throws, provided vpThread
			// is still set at that point.
			try
			{
				GlobalObj.AktualizujDodatky();
			}
			finally
			{
				if (GlobalObj.vpThread != null)
				{
					GlobalObj.vpThread.Hotovo();
				}
			}
		}

		///<summary>
		/// getIndex - ziska se index zaznamu v daném dataview
		/// </summary>
		/// <param name="dv">dataview zaznamu</param>
		/// <param name="kod">kód záznamu</param>
		private int getIndex(DataView dv, int kod) {
			// Returns the 0-based position of the row with the given kod in view order; an unknown
			// kod also yields 0, the first row.
			int i = 0;
			foreach (DataRowView _row in dv) {
				if (kod == (int)_row.Row["kod"]) {
					return i;
				}
				i++;
			}
			return 0;
		}

		///<summary>
		/// RozepsanaCastka - vrati soucet castek detailu daneho dodatku
		/// </summary>
		public decimal RozepsanaCastka(decimal _castka) {
			// Starts from _castka and adds every detail amount of the selected dodatek, across all
			// of its periods.
			decimal castka = _castka;
			foreach (DataRowView _rv in Detail) {
				try {
					castka += Convert.ToDecimal(_rv["castka"]);
				}
				catch {
					castka = _castka;
				}
			}
			return castka;
		}

		///<summary>
		/// NastavZbyvajiciCastku - nastaví zbývající částku k rozepsání do celkové částky dodatku
		/// </summary>
		private void NastavZbyvajiciCastku() {
			// For example, a dodatek castka of 10000 with 7500 spread into detail rows shows 2500.
			txtZbyvaRoz.Decimals = _dodatek.pocet_des_mist;
			txtZbyvaRoz.TextAsFloat = _dodatek.castka - RozepsanaCastka(0);
		}
		#endregion

        #region Events
		private void frmDodatky_Closing(object sender, CancelEventArgs e) {
			// Only tabs 1 and 2 can hold edits worth asking about; Cancel in that dialog keeps the
			// form open.
			if (tab_control1.SelectedIndex != 0) {
				e.Cancel = !dotazNaUlozeni();
			}
			if (!e.Cancel) {
				// Once closing is allowed, prepocitejKrivku is started as a background operation
				// with a status message.
				GlobalObj.vpThread = new VPThread(new AspeClient.modulAspe.BackOperationThread.OperaceCallBack(prepocitejKrivku));
				GlobalObj.vpThread.Start(StringResource.GetString("strPrepocetKVP"));
				GlobalObj.vpThread = null;
			}
		}

		///<summary>
		/// toolBar_ButtonClick - spravce událostí pro buttony na toolbaru
		/// </summary>
        /// <param name="sender">Object.</param> 
		/// <param name="e">ToolBarButtonClickEventArgs.</param> 
		private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
			// The Tag strings set in InitializeComponent select the action.
			switch(e.Button.Tag.ToString()) {
				case "first": case "prev": case "next": case "last":
					navigacePoGridu(e.Button.Tag.ToString());
					break;
				case "novy":
					zalozNovyZaznam();
					break;
				case "uloz":
					ulozData(true);
					break;
				case "del":
					smazZaznam();
					break;
				case "refresh":
					// On tabs 1 and 2, refresh asks about saving and then rebuilds that grid from
					// the in-memory dsData; on tab 0 it reloads everything through obnovData.
					if ((tab_control1.SelectedIndex == 1) || (tab_control1.SelectedIndex == 2)) {
						if (!dotazNaUlozeni()){return;}
						if (tab_control1.SelectedIndex == 1)
						{
							nastavGridSoucty();
						}
						else
						{
							nastavGridDetail();
						}
					}
					else obnovData();
					break;
			}
		}

		///<summary>
		/// tabControl1_SelectedIndexChanged - spravce událostí pro změnu záložek
		/// </summary>
        /// <param name="sender">Object.</param> 
		/// <param name="e">EventArgs.</param> 
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e) {
			// A null e marks a call from the constructor or ulozData, which skips these checks.
			if (e != null) {
				// Setting SelectedIndex back to 2 below raises this event again; predchoziTab is
				// still 2 then, so that nested call returns here.
				if (tab_control1.SelectedIndex == predchoziTab) {
					return;
				}
				// Leaving tab 2 requires Kontrola to accept the detail amounts; otherwise the user
				// is returned to tab 2.
				if ((predchoziTab == 2) && !Kontrola()) {
					tab_control1.SelectedIndex = 2;
					return;
				}
				if ((tab_control1.SelectedIndex == 0) && !dotazNaUlozeni()) {
					return;
				}
			}
			bool editDetail = false;
			rozpis = false;
			switch (tab_control1.SelectedIndex) {
				case 0:
					// Returning to the list hides the detail tab; flexRozpis_AfterRowColChange
					// shows it again when a rozpis row becomes current.
					tab_control1.TabPages.Remove(tpDetail);
					break;
				case 1:
					rozpis = true;
					// List columns 1, 4 and 5, the etapa decimals and minDate make up _dodatek,
					// which detail creation and the remaining-amount box read later.
					_dodatek = new Dodatek(kodObj, flexSeznam[flexSeznam.Row,1], dsData.Tables["etapa"].Rows[0]["pocet_des"], flexSeznam[flexSeznam.Row,4], flexSeznam[flexSeznam.Row,5], minDate);
					txtCelkCena.Decimals = _dodatek.pocet_des_mist;
					txtCelkCena.TextAsFloat = _dodatek.castka;
					nastavGridSoucty();
					NastavZbyvajiciCastku();
					break;
				case 2:
					editDetail = true;
					nastavGridDetail();
					break;
			}
			tlbNovy.Enabled = !readOnly && rozpis;
			// Save is offered on tabs 1 and 2 and new and delete only on tab 1; all three are
			// disabled when readOnly is set.
			tlbUlozit.Enabled = !readOnly && (rozpis | editDetail);
			tlbDelete.Enabled = !readOnly && rozpis;
			panel1.Visible = rozpis;
			// Stored so the next change knows which tab is being left.
			predchoziTab = tab_control1.SelectedIndex;
		}

		private void flexSeznam_AfterRowColChange(object sender, RangeEventArgs e) {
		}

		///<summary>
		/// flexRozpis_MouseUp - spravce událostí pro kliknutí v datovém gridu
		/// </summary>
        /// <param name="sender">Object.</param> 
		/// <param name="e">MouseEventArgs.</param> 
		private void flexRozpis_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Records whether the last button release was on the column header, so a double-click
			// there does not open the edit dialog.
			if (flexRozpis.HitTest(e.X, e.Y).Type == HitTestTypeEnum.ColumnHeader) {
				mouseDownOnRowHeader = true;
			}
			else {
				mouseDownOnRowHeader = false;
			}
		}

		///<summary>
		/// flexRozpis_DoubleClick - spravce událostí pro volbu radku v rozpisu
		/// </summary>
        /// <param name="sender">Object.</param> 
		/// <param name="e">EventArgs.</param> 
		private void flexRozpis_DoubleClick(object sender, System.EventArgs e) {
			// With no breakdown row the current row is the header, which has no period to open.
			if (!(mouseDownOnRowHeader) && flexRozpis.Row > 0) {
				// Only periods whose od in column 4 is on or after GlobalObj.TA open in the edit
				// dialog.
				if ((DateTime)flexRozpis[flexRozpis.Row,4] >= GlobalObj.TA) {
					zalozNovyZaznam(flexRozpis.Row);
				}
			}
		}


		///<summary>
		/// flexRozpis_AfterRowColChange - spravce událostí pro volbu radku v rozpisu
		/// </summary>
        /// <param name="sender">Object.</param> 
		/// <param name="e">RangeEventArgs.</param> 
		private void flexRozpis_AfterRowColChange(object sender, RangeEventArgs e) {
			// Row 0 means no data row is current, so the detail tab is removed. Otherwise the
			// period's details are copied into zalohaDetail and the detail tab is shown.
			if (flexRozpis.Row > 0) {
				zalohujDetail();
				if (!(tab_control1.TabPages.Contains(tpDetail))) {
					tab_control1.TabPages.Add(tpDetail);
				}
			}
			else {
				if (tab_control1.TabPages.Contains(tpDetail) == true) {
					tab_control1.TabPages.Remove(tpDetail);
				}
			}
		}
		#endregion
    }
}
