/*
 * Windows Forms dialog that turns the protocols of one contract variant into invoices. It loads
 * invoice proposals for a chosen period and lets the user tick proposals, their items, protocol
 * rows and subcontracts. It numbers the ticked proposals and saves one invoice per ticked
 * proposal. The caller must run Init first, which opens the invoicing service and sets the dates
 * and period options; btnPripravit_Click then loads the proposal dataset ds, builds the flattened
 * item table in dsPolozkyFaktury and binds the three grids, and btnOK_Click reads only what is
 * ticked in ds. Every tick handler writes the same selection into both dsPolozkyFaktury and the
 * matching rows of ds, because the middle grid shows one while the save and the totals read the
 * other. After saving, the tree in strom is reloaded and the first new invoice is selected in it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;


using AspeServer.Interface;
using AspeShared.Fakturace;
using AspeShared.Dodatky;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.modulAspe;


namespace AspeClient.modulRealizace.Controls.Fakturace
{
	/// <summary>
	/// Dialog form built on AspeBaseForm. The designer code only lays out controls; the data flow
	/// starts in Init, continues through btnPripravit_Click and ends in btnOK_Click, which sets
	/// DialogResult.OK once all invoices are saved.
	/// </summary>
	public class frmTvorbaFaktur : AspeClient.Tools.AspeBaseForm
	{
		private System.Windows.Forms.Panel groupBox1;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelFaktury;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelPolozkyFakt;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelSubd;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnPripravit;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel groupBox5;
		private System.Windows.Forms.Button btnStorno;
		private System.Windows.Forms.Button btnOK;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbVyber;
		private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbRok;
		private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbMesic;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbFaktura;
		/// <summary>
		/// Selects between the two modes listed in the resources. Index 0 lets the user edit the
		/// issue date, tax date and due days; index 1 only disables those inputs, and btnOK_Click
		/// still reads their current values.
		/// </summary>
		private System.Windows.Forms.ComboBox cbFaktury;
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtVystaveni;
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtDUZP;
		/// <summary>
		/// Number of days added to the issue date to get each invoice's due date in btnOK_Click.
		/// </summary>
		private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbSplatnost;
		private C1.Win.C1FlexGrid.C1FlexGrid fgFaktury;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid fgPolozkyFaktury;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid fgSubdodavky;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chB;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.SplitContainer splitContainer2;
    private System.Windows.Forms.Button bInverze;
    private System.Windows.Forms.Button bNic;
    private System.Windows.Forms.Button bVse;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbFakturaZvlastNabDod;
    private AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel doubleCalendarPanel1;
    private System.Windows.Forms.Label label7;
		/// <summary>
		/// Dataset returned by VratZjistovakyProVariantu. It holds the tables faktury_navrh,
		/// polozky_navrh, z_zjist_prot, subdodavky_navrh and c_partneri plus the relations used
		/// when building invoices. It is null until the first click of btnPripravit, and
		/// btnOK_Click, aktualizujCislaFaktur and AktualizaceFakturyPovyberuPolozek check for that
		/// before use.
		/// </summary>
		private System.Data.DataSet ds;
    /// <summary>
    /// Table "polozky" built on the client for the middle grid, with item rows and their protocol
    /// rows interleaved. Each click of btnPripravit replaces it with a new dataset.
    /// </summary>
    private System.Data.DataSet dsPolozkyFaktury;
    private AspeServer.Interface.IVarianta varianta;
    /// <summary>
    /// Invoicing service opened in Init; it loads proposals, counts and numbers invoices and saves
    /// them.
    /// </summary>
    private AspeServer.Interface.IFakturace fakturace;
    /// <summary>
    /// Invoice tree of the caller. It supplies the period type, the addendum setting and the
    /// htPKVTyp table, and it is reloaded after saving.
    /// </summary>
    private StromFakturace strom;
    /// <summary>
    /// True while btnPripravit_Click rebinds the grids; the row-change handlers return at once
    /// while it is set.
    /// </summary>
    private bool nacitaSe = false;
    /// <summary>
    /// Read from the variant in Init. When true, Init keeps the issue date after the closing date,
    /// and btnOK_Click may move the closing date forward.
    /// </summary>
    private bool Uzavirat_cerpani = false;
    /// <summary>
    /// Closing date of the variant's invoicing. DateTime.MinValue.Date stands for "not set" and is
    /// tested by that value in Init.
    /// </summary>
    private DateTime Dat_uzaverky;

    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Decimal places taken from the contract in Init. zaokrCenu is the precision for every Round5
    /// of amounts in btnOK_Click; zaokrMnozstvi and zaokrCenu are both passed to the invoice
    /// recalculation.
    /// </summary>
    private int zaokrMnozstvi = 0;
    private int zaokrCenu = 0;
    private int zaokrJOC = 0;

    /// <summary>
    /// EU-funds mode, computed on each click of btnPripravit. It shows the VAT phase column, adds
    /// the phase to protocol matching and copies the phase into each saved invoice.
    /// </summary>
    private bool TELDAREL_EU_Fondy;

    /// <summary>
    /// Read from the contract in btnPripravit_Click. When it is 0, the supplier is left out of
    /// every proposal filter used to match protocols to items.
    /// </summary>
    private int typSdruzeni = 0;

    /// <summary>
    /// Grid row of the proposal whose items the lower grids show. It is set by
    /// fgFaktury_AfterRowColChange and read by fgPolozkyFaktury_BeforeColEdit.
    /// </summary>
    private int aktualniRowFakt = -1;
    private int aktualniPol = -1;

		/// <summary>
		/// Czech culture without user overrides, used to parse the "day.month.year" strings built
		/// in nactiDataZeZjistovaku.
		/// </summary>
		private System.Globalization.CultureInfo CI = new System.Globalization.CultureInfo("cs-CZ", false);

	  /// <summary>
	  /// Direction of the next header sort in the item grid: true sorts ascending, false
	  /// descending.
	  /// </summary>
	  bool flag = true;
    /// <summary>
    /// Display index of the column last sorted by a header click. A click on another index resets
    /// the direction to ascending.
    /// </summary>
    int posledniRadek = 0;

		/// <summary>
		/// Builds the controls, then restores the signature option from the stored configuration.
		/// </summary>
		public frmTvorbaFaktur()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Reads the value stored under "chbPodpisyV" by chB_CheckedChanged. It is applied only
			// when it is a bool. Setting Checked here raises chB_CheckedChanged whenever the value
			// differs, which writes the same value back.
			Object psNastavPodpisyVeFakture = AspeClient.Tools.Konfigurace.VratKonfiguraci("chbPodpisyV", true);
			if (psNastavPodpisyVeFakture != null && psNastavPodpisyVeFakture is bool) 
				chB.Checked = (bool)psNastavPodpisyVeFakture;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTvorbaFaktur));
      C1.Win.C1TrueDBGrid.Style style1 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style2 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style3 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style4 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style5 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style6 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style7 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style8 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style9 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style10 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style11 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Util.GridLines gridLines1 = new C1.Win.C1TrueDBGrid.Util.GridLines();
      C1.Win.C1TrueDBGrid.Style style12 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style13 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style14 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style15 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style16 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style17 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style18 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style19 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style20 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style21 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style22 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style23 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style24 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Util.GridLines gridLines2 = new C1.Win.C1TrueDBGrid.Util.GridLines();
      C1.Win.C1TrueDBGrid.Style style25 = new C1.Win.C1TrueDBGrid.Style();
      C1.Win.C1TrueDBGrid.Style style26 = new C1.Win.C1TrueDBGrid.Style();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.asPanelFaktury = new AspeClient.SdileneCtrls.Expander.AspePanel();
      this.fgFaktury = new C1.Win.C1FlexGrid.C1FlexGrid();
      this.splitContainer2 = new System.Windows.Forms.SplitContainer();
      this.asPanelPolozkyFakt = new AspeClient.SdileneCtrls.Expander.AspePanel();
      this.bInverze = new System.Windows.Forms.Button();
      this.bNic = new System.Windows.Forms.Button();
      this.bVse = new System.Windows.Forms.Button();
      this.fgPolozkyFaktury = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
      this.asPanelSubd = new AspeClient.SdileneCtrls.Expander.AspePanel();
      this.fgSubdodavky = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
      this.groupBox1 = new System.Windows.Forms.Panel();
      this.doubleCalendarPanel1 = new AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel();
      this.chbFakturaZvlastNabDod = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.chB = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.chbVyber = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.label6 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.tbRok = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
      this.tbMesic = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
      this.chbFaktura = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.btnPripravit = new System.Windows.Forms.Button();
      this.label4 = new System.Windows.Forms.Label();
      this.cbFaktury = new System.Windows.Forms.ComboBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.dtVystaveni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
      this.dtDUZP = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
      this.tbSplatnost = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.groupBox5 = new System.Windows.Forms.Panel();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnStorno = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.asPanelFaktury.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fgFaktury)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
      this.splitContainer2.Panel1.SuspendLayout();
      this.splitContainer2.Panel2.SuspendLayout();
      this.splitContainer2.SuspendLayout();
      this.asPanelPolozkyFakt.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fgPolozkyFaktury)).BeginInit();
      this.asPanelSubd.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fgSubdodavky)).BeginInit();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tbRok)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbMesic)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtVystaveni)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtDUZP)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbSplatnost)).BeginInit();
      this.groupBox5.SuspendLayout();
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
      // splitContainer1
      // 
      resources.ApplyResources(this.splitContainer1, "splitContainer1");
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.asPanelFaktury);
      resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
      this.helpProvider.SetShowHelp(this.splitContainer1.Panel1, ((bool)(resources.GetObject("splitContainer1.Panel1.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTipTitle"));
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
      this.helpProvider.SetShowHelp(this.splitContainer1.Panel2, ((bool)(resources.GetObject("splitContainer1.Panel2.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTipTitle"));
      this.helpProvider.SetShowHelp(this.splitContainer1, ((bool)(resources.GetObject("splitContainer1.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.splitContainer1, resources.GetString("splitContainer1.ToolTipTitle"));
      // 
      // asPanelFaktury
      // 
      this.asPanelFaktury.BackColor = System.Drawing.Color.White;
      this.asPanelFaktury.Controls.Add(this.fgFaktury);
      resources.ApplyResources(this.asPanelFaktury, "asPanelFaktury");
      this.asPanelFaktury.HeaderHeight = 24;
      this.asPanelFaktury.HomeLocation = new System.Drawing.Point(16, 0);
      this.asPanelFaktury.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Image;
      this.asPanelFaktury.Name = "asPanelFaktury";
      this.helpProvider.SetShowHelp(this.asPanelFaktury, ((bool)(resources.GetObject("asPanelFaktury.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.asPanelFaktury, resources.GetString("asPanelFaktury.ToolTipTitle"));
      // 
      // fgFaktury
      // 
      this.fgFaktury.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
      this.fgFaktury.BackColor = System.Drawing.SystemColors.Window;
      this.fgFaktury.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
      resources.ApplyResources(this.fgFaktury, "fgFaktury");
      this.fgFaktury.ExtendLastCol = true;
      this.fgFaktury.Name = "fgFaktury";
      this.fgFaktury.Rows.Count = 1;
      this.fgFaktury.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
      this.fgFaktury.ShowCursor = true;
      this.helpProvider.SetShowHelp(this.fgFaktury, ((bool)(resources.GetObject("fgFaktury.ShowHelp"))));
      this.fgFaktury.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgFaktury.Styles"));
      this.toolTip.SetToolTipTitle(this.fgFaktury, resources.GetString("fgFaktury.ToolTipTitle"));
      this.fgFaktury.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fgFaktury_AfterRowColChange);
      this.fgFaktury.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgFaktury_AfterEdit);
      // 
      // splitContainer2
      // 
      resources.ApplyResources(this.splitContainer2, "splitContainer2");
      this.splitContainer2.Name = "splitContainer2";
      // 
      // splitContainer2.Panel1
      // 
      this.splitContainer2.Panel1.Controls.Add(this.asPanelPolozkyFakt);
      resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
      this.helpProvider.SetShowHelp(this.splitContainer2.Panel1, ((bool)(resources.GetObject("splitContainer2.Panel1.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.splitContainer2.Panel1, resources.GetString("splitContainer2.Panel1.ToolTipTitle"));
      // 
      // splitContainer2.Panel2
      // 
      this.splitContainer2.Panel2.Controls.Add(this.asPanelSubd);
      resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
      this.helpProvider.SetShowHelp(this.splitContainer2.Panel2, ((bool)(resources.GetObject("splitContainer2.Panel2.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.splitContainer2.Panel2, resources.GetString("splitContainer2.Panel2.ToolTipTitle"));
      this.helpProvider.SetShowHelp(this.splitContainer2, ((bool)(resources.GetObject("splitContainer2.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.splitContainer2, resources.GetString("splitContainer2.ToolTipTitle"));
      // 
      // asPanelPolozkyFakt
      // 
      this.asPanelPolozkyFakt.BackColor = System.Drawing.Color.White;
      this.asPanelPolozkyFakt.Controls.Add(this.bInverze);
      this.asPanelPolozkyFakt.Controls.Add(this.bNic);
      this.asPanelPolozkyFakt.Controls.Add(this.bVse);
      this.asPanelPolozkyFakt.Controls.Add(this.fgPolozkyFaktury);
      resources.ApplyResources(this.asPanelPolozkyFakt, "asPanelPolozkyFakt");
      this.asPanelPolozkyFakt.HeaderHeight = 24;
      this.asPanelPolozkyFakt.HomeLocation = new System.Drawing.Point(16, 0);
      this.asPanelPolozkyFakt.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Image;
      this.asPanelPolozkyFakt.Name = "asPanelPolozkyFakt";
      this.helpProvider.SetShowHelp(this.asPanelPolozkyFakt, ((bool)(resources.GetObject("asPanelPolozkyFakt.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.asPanelPolozkyFakt, resources.GetString("asPanelPolozkyFakt.ToolTipTitle"));
      // 
      // bInverze
      // 
      resources.ApplyResources(this.bInverze, "bInverze");
      this.bInverze.Name = "bInverze";
      this.helpProvider.SetShowHelp(this.bInverze, ((bool)(resources.GetObject("bInverze.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.bInverze, resources.GetString("bInverze.ToolTipTitle"));
      this.bInverze.UseVisualStyleBackColor = true;
      this.bInverze.Click += new System.EventHandler(this.bInverze_Click);
      // 
      // bNic
      // 
      resources.ApplyResources(this.bNic, "bNic");
      this.bNic.Name = "bNic";
      this.helpProvider.SetShowHelp(this.bNic, ((bool)(resources.GetObject("bNic.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.bNic, resources.GetString("bNic.ToolTipTitle"));
      this.bNic.UseVisualStyleBackColor = true;
      this.bNic.Click += new System.EventHandler(this.bNic_Click);
      // 
      // bVse
      // 
      resources.ApplyResources(this.bVse, "bVse");
      this.bVse.Name = "bVse";
      this.helpProvider.SetShowHelp(this.bVse, ((bool)(resources.GetObject("bVse.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.bVse, resources.GetString("bVse.ToolTipTitle"));
      this.bVse.UseVisualStyleBackColor = true;
      this.bVse.Click += new System.EventHandler(this.bVse_Click);
      // 
      // fgPolozkyFaktury
      // 
      this.fgPolozkyFaktury.AllowColMove = false;
      this.fgPolozkyFaktury.AllowColSelect = false;
      this.fgPolozkyFaktury.AllowFilter = true;
      this.fgPolozkyFaktury.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
      this.fgPolozkyFaktury.AllowSort = false;
      resources.ApplyResources(this.fgPolozkyFaktury, "fgPolozkyFaktury");
      this.fgPolozkyFaktury.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.fgPolozkyFaktury.CaptionHeight = 17;
      this.fgPolozkyFaktury.CaptionStyle = style1;
      this.fgPolozkyFaktury.CollapseColor = System.Drawing.Color.Black;
      this.fgPolozkyFaktury.DataChanged = false;
      this.fgPolozkyFaktury.DeadAreaBackColor = System.Drawing.Color.Empty;
      this.fgPolozkyFaktury.EditorStyle = style2;
      this.fgPolozkyFaktury.EvenRowStyle = style3;
      this.fgPolozkyFaktury.ExpandColor = System.Drawing.Color.Black;
      this.fgPolozkyFaktury.ExtendRightColumn = true;
      this.fgPolozkyFaktury.FilterBarStyle = style4;
      this.fgPolozkyFaktury.FooterStyle = style5;
      this.fgPolozkyFaktury.GroupByCaption = "Drag a column header here to group by that column";
      this.fgPolozkyFaktury.GroupStyle = style6;
      this.fgPolozkyFaktury.HeadingStyle = style7;
      this.fgPolozkyFaktury.HighLightRowStyle = style8;
      this.fgPolozkyFaktury.Images.Add(((System.Drawing.Image)(resources.GetObject("fgPolozkyFaktury.Images"))));
      this.fgPolozkyFaktury.InactiveStyle = style9;
      this.fgPolozkyFaktury.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
      this.fgPolozkyFaktury.Name = "fgPolozkyFaktury";
      this.fgPolozkyFaktury.OddRowStyle = style10;
      this.fgPolozkyFaktury.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.fgPolozkyFaktury.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.fgPolozkyFaktury.PreviewInfo.ZoomFactor = 75;
      this.fgPolozkyFaktury.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("fgPolozkyFaktury.PrintInfo.PageSettings")));
      this.fgPolozkyFaktury.PrintInfo.ShowOptionsDialog = false;
      this.fgPolozkyFaktury.RecordSelectorStyle = style11;
      this.fgPolozkyFaktury.RecordSelectorWidth = 16;
      gridLines1.Color = System.Drawing.Color.DarkGray;
      gridLines1.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
      this.fgPolozkyFaktury.RowDivider = gridLines1;
      this.fgPolozkyFaktury.RowHeight = 15;
      this.fgPolozkyFaktury.RowSubDividerColor = System.Drawing.Color.DarkGray;
      this.fgPolozkyFaktury.ScrollTips = false;
      this.fgPolozkyFaktury.SelectedStyle = style12;
      this.helpProvider.SetShowHelp(this.fgPolozkyFaktury, ((bool)(resources.GetObject("fgPolozkyFaktury.ShowHelp"))));
      this.fgPolozkyFaktury.Style = style13;
      this.toolTip.SetToolTipTitle(this.fgPolozkyFaktury, resources.GetString("fgPolozkyFaktury.ToolTipTitle"));
      this.fgPolozkyFaktury.HeadClick += new C1.Win.C1TrueDBGrid.ColEventHandler(this.fgPolozkyFaktury_HeadClick);
      this.fgPolozkyFaktury.OwnerDrawCell += new C1.Win.C1TrueDBGrid.OwnerDrawCellEventHandler(this.fgPolozkyFaktury_OwnerDrawCell);
      this.fgPolozkyFaktury.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.fgPolozkyFaktury_RowColChange);
      this.fgPolozkyFaktury.SelChange += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.fgPolozkyFaktury_SelChange_1);
      this.fgPolozkyFaktury.AfterColEdit += new C1.Win.C1TrueDBGrid.ColEventHandler(this.fgPolozkyFaktury_AfterColEdit);
      this.fgPolozkyFaktury.BeforeColEdit += new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(this.fgPolozkyFaktury_BeforeColEdit);
      this.fgPolozkyFaktury.CursorChanged += new System.EventHandler(this.fgPolozkyFaktury_CursorChanged);
      // 
      // asPanelSubd
      // 
      this.asPanelSubd.BackColor = System.Drawing.Color.White;
      this.asPanelSubd.Controls.Add(this.fgSubdodavky);
      resources.ApplyResources(this.asPanelSubd, "asPanelSubd");
      this.asPanelSubd.HeaderHeight = 24;
      this.asPanelSubd.HomeLocation = new System.Drawing.Point(4, 0);
      this.asPanelSubd.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Image;
      this.asPanelSubd.Name = "asPanelSubd";
      this.helpProvider.SetShowHelp(this.asPanelSubd, ((bool)(resources.GetObject("asPanelSubd.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.asPanelSubd, resources.GetString("asPanelSubd.ToolTipTitle"));
      // 
      // fgSubdodavky
      // 
      this.fgSubdodavky.AllowColMove = false;
      this.fgSubdodavky.AllowColSelect = false;
      this.fgSubdodavky.AllowFilter = true;
      this.fgSubdodavky.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
      this.fgSubdodavky.AllowSort = true;
      this.fgSubdodavky.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.fgSubdodavky.CaptionHeight = 17;
      this.fgSubdodavky.CaptionStyle = style14;
      this.fgSubdodavky.CollapseColor = System.Drawing.Color.Black;
      this.fgSubdodavky.DataChanged = false;
      this.fgSubdodavky.DeadAreaBackColor = System.Drawing.Color.Empty;
      resources.ApplyResources(this.fgSubdodavky, "fgSubdodavky");
      this.fgSubdodavky.EditorStyle = style15;
      this.fgSubdodavky.EvenRowStyle = style16;
      this.fgSubdodavky.ExpandColor = System.Drawing.Color.Black;
      this.fgSubdodavky.ExtendRightColumn = true;
      this.fgSubdodavky.FilterBarStyle = style17;
      this.fgSubdodavky.FooterStyle = style18;
      this.fgSubdodavky.GroupByCaption = "Drag a column header here to group by that column";
      this.fgSubdodavky.GroupStyle = style19;
      this.fgSubdodavky.HeadingStyle = style20;
      this.fgSubdodavky.HighLightRowStyle = style21;
      this.fgSubdodavky.Images.Add(((System.Drawing.Image)(resources.GetObject("fgSubdodavky.Images"))));
      this.fgSubdodavky.InactiveStyle = style22;
      this.fgSubdodavky.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
      this.fgSubdodavky.Name = "fgSubdodavky";
      this.fgSubdodavky.OddRowStyle = style23;
      this.fgSubdodavky.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.fgSubdodavky.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.fgSubdodavky.PreviewInfo.ZoomFactor = 75;
      this.fgSubdodavky.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("fgSubdodavky.PrintInfo.PageSettings")));
      this.fgSubdodavky.PrintInfo.ShowOptionsDialog = false;
      this.fgSubdodavky.RecordSelectorStyle = style24;
      this.fgSubdodavky.RecordSelectorWidth = 16;
      gridLines2.Color = System.Drawing.Color.DarkGray;
      gridLines2.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
      this.fgSubdodavky.RowDivider = gridLines2;
      this.fgSubdodavky.RowHeight = 15;
      this.fgSubdodavky.RowSubDividerColor = System.Drawing.Color.DarkGray;
      this.fgSubdodavky.ScrollTips = false;
      this.fgSubdodavky.SelectedStyle = style25;
      this.helpProvider.SetShowHelp(this.fgSubdodavky, ((bool)(resources.GetObject("fgSubdodavky.ShowHelp"))));
      this.fgSubdodavky.Style = style26;
      this.toolTip.SetToolTipTitle(this.fgSubdodavky, resources.GetString("fgSubdodavky.ToolTipTitle"));
      this.fgSubdodavky.BeforeColEdit += new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(this.fgSubdodavky_BeforeColEdit);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.doubleCalendarPanel1);
      this.groupBox1.Controls.Add(this.chbFakturaZvlastNabDod);
      this.groupBox1.Controls.Add(this.chB);
      this.groupBox1.Controls.Add(this.chbVyber);
      this.groupBox1.Controls.Add(this.label6);
      this.groupBox1.Controls.Add(this.label5);
      this.groupBox1.Controls.Add(this.tbRok);
      this.groupBox1.Controls.Add(this.tbMesic);
      this.groupBox1.Controls.Add(this.chbFaktura);
      this.groupBox1.Controls.Add(this.btnPripravit);
      this.groupBox1.Controls.Add(this.label4);
      this.groupBox1.Controls.Add(this.cbFaktury);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.dtVystaveni);
      this.groupBox1.Controls.Add(this.dtDUZP);
      this.groupBox1.Controls.Add(this.tbSplatnost);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.label7);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
      // 
      // doubleCalendarPanel1
      // 
      this.doubleCalendarPanel1.JenMesice = false;
      resources.ApplyResources(this.doubleCalendarPanel1, "doubleCalendarPanel1");
      this.doubleCalendarPanel1.Name = "doubleCalendarPanel1";
      this.helpProvider.SetShowHelp(this.doubleCalendarPanel1, ((bool)(resources.GetObject("doubleCalendarPanel1.ShowHelp"))));
      this.doubleCalendarPanel1.ShowText = true;
      this.toolTip.SetToolTipTitle(this.doubleCalendarPanel1, resources.GetString("doubleCalendarPanel1.ToolTipTitle"));
      // 
      // chbFakturaZvlastNabDod
      // 
      resources.ApplyResources(this.chbFakturaZvlastNabDod, "chbFakturaZvlastNabDod");
      this.chbFakturaZvlastNabDod.Name = "chbFakturaZvlastNabDod";
      this.helpProvider.SetShowHelp(this.chbFakturaZvlastNabDod, ((bool)(resources.GetObject("chbFakturaZvlastNabDod.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.chbFakturaZvlastNabDod, resources.GetString("chbFakturaZvlastNabDod.ToolTipTitle"));
      this.chbFakturaZvlastNabDod.UseVisualStyleBackColor = true;
      // 
      // chB
      // 
      resources.ApplyResources(this.chB, "chB");
      this.chB.Name = "chB";
      this.helpProvider.SetShowHelp(this.chB, ((bool)(resources.GetObject("chB.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.chB, resources.GetString("chB.ToolTipTitle"));
      this.chB.UseVisualStyleBackColor = true;
      this.chB.CheckedChanged += new System.EventHandler(this.chB_CheckedChanged);
      // 
      // chbVyber
      // 
      resources.ApplyResources(this.chbVyber, "chbVyber");
      this.chbVyber.Name = "chbVyber";
      this.helpProvider.SetShowHelp(this.chbVyber, ((bool)(resources.GetObject("chbVyber.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.chbVyber, resources.GetString("chbVyber.ToolTipTitle"));
      this.chbVyber.CheckedChanged += new System.EventHandler(this.chbVyber_CheckedChanged);
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
      // 
      // tbRok
      // 
      this.tbRok.AcceptsTab = false;
      this.tbRok.AllowDbNull = true;
      this.tbRok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.tbRok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.tbRok.CaseSensitive = false;
      this.tbRok.CopyWithLiterals = true;
      this.tbRok.Culture = 0;
      this.tbRok.CurrentTimeZone = true;
      this.tbRok.CustomFormat = "";
      this.tbRok.DataSource = null;
      this.tbRok.DataType = typeof(int);
      this.tbRok.DateTimeInput = true;
      this.tbRok.EditMask = null;
      this.tbRok.EmptyAsNull = false;
      resources.ApplyResources(this.tbRok, "tbRok");
      this.tbRok.ForeColor = System.Drawing.SystemColors.WindowText;
      this.tbRok.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
      this.tbRok.GMTOffset = System.TimeSpan.Parse("00:00:00");
      this.tbRok.MaxLength = 32767;
      this.tbRok.Multiline = false;
      this.tbRok.Name = "tbRok";
      this.tbRok.NullText = "";
      this.tbRok.PasswordChar = '\0';
      this.tbRok.PovinnePole = false;
      this.tbRok.ReadOnly = false;
      this.tbRok.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.helpProvider.SetShowHelp(this.tbRok, ((bool)(resources.GetObject("tbRok.ShowHelp"))));
      this.tbRok.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.toolTip.SetToolTipTitle(this.tbRok, resources.GetString("tbRok.ToolTipTitle"));
      this.tbRok.TrimEnd = true;
      this.tbRok.TrimStart = false;
      this.tbRok.UserCultureOverride = true;
      this.tbRok.Value = resources.GetObject("tbRok.Value");
      this.tbRok.WordWrap = true;
      this.tbRok.ValueChanged += new System.EventHandler(this.tbRok_ValueChanged);
      // 
      // tbMesic
      // 
      this.tbMesic.AcceptsTab = false;
      this.tbMesic.AllowDbNull = true;
      this.tbMesic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.tbMesic.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.tbMesic.CaseSensitive = false;
      this.tbMesic.CopyWithLiterals = true;
      this.tbMesic.Culture = 0;
      this.tbMesic.CurrentTimeZone = true;
      this.tbMesic.CustomFormat = "";
      this.tbMesic.DataSource = null;
      this.tbMesic.DataType = typeof(int);
      this.tbMesic.DateTimeInput = true;
      this.tbMesic.EditMask = null;
      this.tbMesic.EmptyAsNull = false;
      resources.ApplyResources(this.tbMesic, "tbMesic");
      this.tbMesic.ForeColor = System.Drawing.SystemColors.WindowText;
      this.tbMesic.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
      this.tbMesic.GMTOffset = System.TimeSpan.Parse("00:00:00");
      this.tbMesic.MaxLength = 32767;
      this.tbMesic.Multiline = false;
      this.tbMesic.Name = "tbMesic";
      this.tbMesic.NullText = "";
      this.tbMesic.PasswordChar = '\0';
      this.tbMesic.PovinnePole = false;
      this.tbMesic.ReadOnly = false;
      this.tbMesic.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.helpProvider.SetShowHelp(this.tbMesic, ((bool)(resources.GetObject("tbMesic.ShowHelp"))));
      this.tbMesic.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.toolTip.SetToolTipTitle(this.tbMesic, resources.GetString("tbMesic.ToolTipTitle"));
      this.tbMesic.TrimEnd = true;
      this.tbMesic.TrimStart = false;
      this.tbMesic.UserCultureOverride = true;
      this.tbMesic.Value = resources.GetObject("tbMesic.Value");
      this.tbMesic.WordWrap = true;
      this.tbMesic.ValueChanged += new System.EventHandler(this.tbRok_ValueChanged);
      // 
      // chbFaktura
      // 
      resources.ApplyResources(this.chbFaktura, "chbFaktura");
      this.chbFaktura.Name = "chbFaktura";
      this.helpProvider.SetShowHelp(this.chbFaktura, ((bool)(resources.GetObject("chbFaktura.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.chbFaktura, resources.GetString("chbFaktura.ToolTipTitle"));
      // 
      // btnPripravit
      // 
      resources.ApplyResources(this.btnPripravit, "btnPripravit");
      this.btnPripravit.Name = "btnPripravit";
      this.helpProvider.SetShowHelp(this.btnPripravit, ((bool)(resources.GetObject("btnPripravit.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.btnPripravit, resources.GetString("btnPripravit.ToolTipTitle"));
      this.btnPripravit.Click += new System.EventHandler(this.btnPripravit_Click);
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
      // 
      // cbFaktury
      // 
      this.cbFaktury.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cbFaktury, "cbFaktury");
      this.cbFaktury.Items.AddRange(new object[] {
            resources.GetString("cbFaktury.Items"),
            resources.GetString("cbFaktury.Items1")});
      this.cbFaktury.Name = "cbFaktury";
      this.helpProvider.SetShowHelp(this.cbFaktury, ((bool)(resources.GetObject("cbFaktury.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.cbFaktury, resources.GetString("cbFaktury.ToolTipTitle"));
      this.cbFaktury.SelectedIndexChanged += new System.EventHandler(this.cbFaktury_SelectedIndexChanged);
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
      // 
      // dtVystaveni
      // 
      this.dtVystaveni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.dtVystaveni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.dtVystaveni.Checked = true;
      this.dtVystaveni.CustomFormat = null;
      resources.ApplyResources(this.dtVystaveni, "dtVystaveni");
      this.dtVystaveni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
      this.dtVystaveni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
      this.dtVystaveni.Name = "dtVystaveni";
      this.dtVystaveni.NullValue = " ";
      this.dtVystaveni.PovinnePole = false;
      this.dtVystaveni.ReadOnly = false;
      this.helpProvider.SetShowHelp(this.dtVystaveni, ((bool)(resources.GetObject("dtVystaveni.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.dtVystaveni, resources.GetString("dtVystaveni.ToolTipTitle"));
      this.dtVystaveni.Value = new System.DateTime(2014, 11, 28, 10, 22, 42, 787);
      // 
      // dtDUZP
      // 
      this.dtDUZP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.dtDUZP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.dtDUZP.Checked = true;
      this.dtDUZP.CustomFormat = null;
      resources.ApplyResources(this.dtDUZP, "dtDUZP");
      this.dtDUZP.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
      this.dtDUZP.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
      this.dtDUZP.Name = "dtDUZP";
      this.dtDUZP.NullValue = " ";
      this.dtDUZP.PovinnePole = false;
      this.dtDUZP.ReadOnly = false;
      this.helpProvider.SetShowHelp(this.dtDUZP, ((bool)(resources.GetObject("dtDUZP.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.dtDUZP, resources.GetString("dtDUZP.ToolTipTitle"));
      this.dtDUZP.Value = new System.DateTime(2014, 11, 28, 10, 23, 5, 454);
      // 
      // tbSplatnost
      // 
      this.tbSplatnost.AcceptsTab = false;
      this.tbSplatnost.AllowDbNull = true;
      this.tbSplatnost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.tbSplatnost.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.tbSplatnost.CaseSensitive = false;
      this.tbSplatnost.CopyWithLiterals = true;
      this.tbSplatnost.Culture = 0;
      this.tbSplatnost.CurrentTimeZone = true;
      this.tbSplatnost.CustomFormat = "";
      this.tbSplatnost.DataSource = null;
      this.tbSplatnost.DataType = typeof(int);
      this.tbSplatnost.DateTimeInput = true;
      this.tbSplatnost.EditMask = null;
      this.tbSplatnost.EmptyAsNull = false;
      resources.ApplyResources(this.tbSplatnost, "tbSplatnost");
      this.tbSplatnost.ForeColor = System.Drawing.SystemColors.WindowText;
      this.tbSplatnost.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
      this.tbSplatnost.GMTOffset = System.TimeSpan.Parse("00:00:00");
      this.tbSplatnost.MaxLength = 32767;
      this.tbSplatnost.Multiline = false;
      this.tbSplatnost.Name = "tbSplatnost";
      this.tbSplatnost.NullText = "";
      this.tbSplatnost.PasswordChar = '\0';
      this.tbSplatnost.PovinnePole = false;
      this.tbSplatnost.ReadOnly = false;
      this.tbSplatnost.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.helpProvider.SetShowHelp(this.tbSplatnost, ((bool)(resources.GetObject("tbSplatnost.ShowHelp"))));
      this.tbSplatnost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.toolTip.SetToolTipTitle(this.tbSplatnost, resources.GetString("tbSplatnost.ToolTipTitle"));
      this.tbSplatnost.TrimEnd = true;
      this.tbSplatnost.TrimStart = false;
      this.tbSplatnost.UserCultureOverride = true;
      this.tbSplatnost.Value = 15;
      this.tbSplatnost.WordWrap = true;
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
      // 
      // label7
      // 
      resources.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
      this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
      // 
      // groupBox5
      // 
      this.groupBox5.Controls.Add(this.btnOK);
      this.groupBox5.Controls.Add(this.btnStorno);
      resources.ApplyResources(this.groupBox5, "groupBox5");
      this.groupBox5.Name = "groupBox5";
      this.helpProvider.SetShowHelp(this.groupBox5, ((bool)(resources.GetObject("groupBox5.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.groupBox5, resources.GetString("groupBox5.ToolTipTitle"));
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.btnOK, resources.GetString("btnOK.ToolTipTitle"));
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnStorno
      // 
      this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.btnStorno, "btnStorno");
      this.btnStorno.Name = "btnStorno";
      this.helpProvider.SetShowHelp(this.btnStorno, ((bool)(resources.GetObject("btnStorno.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.btnStorno, resources.GetString("btnStorno.ToolTipTitle"));
      // 
      // frmTvorbaFaktur
      // 
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnStorno;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.splitContainer1);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.groupBox5);
      this.Name = "frmTvorbaFaktur";
      this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
      this.ShowInTaskbar = false;
      this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      this.asPanelFaktury.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.fgFaktury)).EndInit();
      this.splitContainer2.Panel1.ResumeLayout(false);
      this.splitContainer2.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
      this.splitContainer2.ResumeLayout(false);
      this.asPanelPolozkyFakt.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.fgPolozkyFaktury)).EndInit();
      this.asPanelSubd.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.fgSubdodavky)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tbRok)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbMesic)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtVystaveni)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtDUZP)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbSplatnost)).EndInit();
      this.groupBox5.ResumeLayout(false);
      this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Prepares the form for one variant and must run before btnPripravit_Click, because it
		/// sets varianta, fakturace and strom. It reads the closing settings, picks the default
		/// date, configures the period controls by period type and reads the rounding precision
		/// from the contract.
		/// </summary>
		public void Init(AspeServer.Interface.IVarianta varianta, AspeServer.Interface.ImodulRealizace modulRealizace, StromFakturace strom)
		{
      doubleCalendarPanel1.Enabled = true;
      label7.Enabled = true;

      // The default date is the current time. v holds the same boxed value, so every period type
      // other than 2 keeps it.
      DateTime termin = DateTime.Now;
      object v = termin;

      // Both properties are read from Rows[0] of the result, so the variant must return one row.
      DataSet dstmp = ((IPrvek)varianta).VratVlastnosti(new string[] { "uzavirat_cerpani", "dat_uzaverky_fa" });
      // Anything other than a stored bool, DBNull included, is treated as drawing not being
      // closed.
      Uzavirat_cerpani = dstmp.Tables[0].Rows[0]["uzavirat_cerpani"] is bool ? Convert.ToBoolean(dstmp.Tables[0].Rows[0]["uzavirat_cerpani"]) : false;
      // A missing closing date becomes the DateTime.MinValue.Date marker that the branch below
      // tests for.
      Dat_uzaverky = dstmp.Tables[0].Rows[0]["dat_uzaverky_fa"] == DBNull.Value ? DateTime.MinValue.Date : Convert.ToDateTime(dstmp.Tables[0].Rows[0]["dat_uzaverky_fa"]).Date;

      // In period type 2, the default date comes from the variant's drawing date, if it holds a
      // DateTime; otherwise the current time is used.
      if (strom.hlavni.NastavTypObdobiCerpani == 2)
        v = ((IRstrom)varianta).VratVlastnost("termin_cerpani");

      // termin_cerpani replaces the default only when it really is a DateTime; DBNull or any other
      // value leaves the current time.
      if (v is DateTime)
        termin = Convert.ToDateTime(v);
      
			this.varianta = varianta;

			
      // The argument -1 is passed to open the invoicing for everything; the returned object serves
      // all later loading and saving.
      this.fakturace = modulRealizace.OtevriFakturaci(-1); //otevrit vse

      this.strom = strom;

      // Window caption: the resource text followed by the variant's tree description.
      this.Text = StringResource.GetString("strTvorbaFakturVar") + varianta.VratPopisDoStromu();

     

      // Moving the selection from -1 to 0 raises cbFaktury_SelectedIndexChanged, which sets both
      // dates to today. The assignments below run after it, so termin and the closing rules win
      // over that reset.
      cbFaktury.SelectedIndex = 0;
      dtDUZP.Value = termin;
      if (Uzavirat_cerpani)
      {
        // Drawing is closed but no closing date is stored: any issue date is allowed, and it
        // starts at today rather than at termin.
        if (Dat_uzaverky == DateTime.MinValue.Date)
        {
          dtVystaveni.MinDate = new DateTime(1753, 1, 1, 0, 0, 0, 0); ;
          dtVystaveni.Value = DateTime.Now.Date;
        }
        else
        {
          
          // When drawing is closed, the issue date cannot fall on or before the closing date, so
          // the earliest allowed date is the following day.
          dtVystaveni.MinDate = Dat_uzaverky.AddDays(1);
          // Example: with a closing date on day 10 of a month the minimum is day 11. A termin on
          // day 5 then gives day 11, and a termin on day 20 is kept.
          if (dtVystaveni.MinDate > termin)
            dtVystaveni.Value = dtVystaveni.MinDate;
          else
            dtVystaveni.Value = termin;
        }
      }
      else
        dtVystaveni.Value = termin;

      // The calendar range starts as the single day termin. Period type 2 below overwrites it.
      doubleCalendarPanel1.dateTimeOd.Value = termin;
      doubleCalendarPanel1.dateTimeDo.Value = termin;
      // Setting the month and year raises tbRok_ValueChanged, which calls aktualizujCislaFaktur;
      // that returns early here because ds is still null.
      tbMesic.Value = termin.Month;
      tbRok.Value = termin.Year;
      this.strom.hlavni.TypCerpani();
      // Type 0 uses the current month without the date range. Types 1 and 2 force the date range
      // on. Type 2 fixes the range from the last closing to today and disables editing it.
      switch (this.strom.hlavni.NastavTypObdobiCerpani)
      {
        case 0:
          chbVyber.Enabled = false;
          break;
        case 1:
          // Checking the box raises chbVyber_CheckedChanged, which shows the calendar and its
          // label. The box is disabled afterwards, so the user cannot leave range mode.
          chbVyber.Enabled = true;
          chbVyber.CheckState = CheckState.Checked;
          chbVyber.Enabled = false;
          doubleCalendarPanel1.Enabled = true;
          label7.Enabled = true;
          break;
        case 2:
          chbVyber.Enabled = true;
          chbVyber.CheckState = CheckState.Checked;
          chbVyber.Enabled = false;
          // Rows[0] is read directly, so this assumes the variant row exists.
          DataRow dr = varianta.ProvedPrikazVracejiciData("select dat_uzaverky, termin_cerpani from r_zakazky_var where kod =" + ((IRstrom)varianta).KodVety).Tables[0].Rows[0];
          if (dr != null)
          {
            if (dr["dat_uzaverky"] is DateTime)
              doubleCalendarPanel1.dateTimeOd.Value = Convert.ToDateTime(dr["dat_uzaverky"]);
            else
              doubleCalendarPanel1.dateTimeOd.Value = DateTime.Now.Date;
            // The range always ends today in this period type.
            doubleCalendarPanel1.dateTimeDo.Value = DateTime.Now.Date;
          }
          // The range is fixed, so the calendar and its label are disabled but stay visible.
          doubleCalendarPanel1.Enabled = false;
          label7.Enabled = false;
          break;
      }

      // The separate-addendum option is shown and checked only when strom reports addendum
      // drawing. Its Checked state is passed to loading and controls the cerpaneMnozstvi caption.
      if (this.strom.hlavni.CerpaniDodatku())
      {
        chbFakturaZvlastNabDod.Checked = true;
        chbFakturaZvlastNabDod.Visible = true;
      }
      else chbFakturaZvlastNabDod.Visible = false;

      // oktarene si zde nactu zaokrouhlovani
      IZakazka zakazka = (IZakazka)((IPrvek)varianta).Parent;

      // The three precision values are read from the contract each time Init runs.
      zaokrMnozstvi = Convert.ToInt32(zakazka.VratVlastnost("pocet_des_mnoz_pr_cerp"));
      zaokrCenu = Convert.ToInt32(zakazka.VratVlastnost("pocet_des_celk_oc_pr_cerp"));
      zaokrJOC = Convert.ToInt32(zakazka.VratVlastnost("pocet_des_jedn_oc_pr"));
      
		}

		
		/// <summary>
		/// Only shows or hides the range controls. nactiDataZeZjistovaku reads chbVyber.Checked to
		/// choose between the calendar range and the current month.
		/// </summary>
		private void chbVyber_CheckedChanged(object sender, System.EventArgs e)
		{
      doubleCalendarPanel1.Visible = chbVyber.Checked;
      label7.Visible = chbVyber.Checked;
		}

    /// <summary>
    /// Runs when the user changes the mode, and also when Init sets index 0.
    /// </summary>
    private void cbFaktury_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      switch (cbFaktury.SelectedIndex)
      {
        case 0:
          dtDUZP.Enabled = true;
          dtVystaveni.Enabled = true;
          tbSplatnost.Enabled = true;
          // Switching back to new invoices resets both dates to today. This overrides the dates
          // computed in Init from the closing date.
          dtDUZP.Value = System.DateTime.Today;
          dtVystaveni.Value = System.DateTime.Today;
          break;
        case 1:
          dtDUZP.Enabled = false;
          dtVystaveni.Enabled = false;
          tbSplatnost.Enabled = false;
          break;
      }

    }

    /// <summary>
    /// Loads the proposals for the chosen period and rebuilds all three grids. It can be clicked
    /// again; each click replaces ds and dsPolozkyFaktury and ends by applying the filter for the
    /// current proposal row.
    /// </summary>
    private void btnPripravit_Click(object sender, System.EventArgs e)
    {
      DataSet dsTypPCMD = ((IPrvek)varianta).Parent.VratVlastnosti(new string[] { "TELDAREL_EUFondy","typ_sdruzeni" });

      // Without a contract row nothing is loaded, and ds and the grids keep their previous
      // contents.
      if (dsTypPCMD == null || dsTypPCMD.Tables.Count == 0 || dsTypPCMD.Tables[0].Rows.Count == 0)
      {
        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strErrorLoadZak"),
          StringResource.GetString("strError"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        return;
      }

      DataRow drStavyPCMD = dsTypPCMD.Tables[0].Rows[0];
      typSdruzeni = GlobalObj.VratJakoIntIDBnull(drStavyPCMD["typ_sdruzeni"]);

      // Reads the first column of the first g_param row with kod > 0, so that table must have such
      // a row.
      object nastaveniParametru = varianta.ProvedPrikazVracejiciData("select teldarel_parametry from g_param where kod>0").Tables[0].Rows[0][0];

      // EU-funds mode is on only if TELDAREL is enabled globally or in the parameters, and the contract
      // also has the flag. Any non-boolean value counts as false.
      this.TELDAREL_EU_Fondy = (ModulASPESpravce.TELDAREL || (nastaveniParametru is Boolean ? Convert.ToBoolean(nastaveniParametru) : false)) ? (drStavyPCMD["TELDAREL_EUFondy"] is Boolean ? Convert.ToBoolean(drStavyPCMD["TELDAREL_EUFondy"]) : false) : false;

      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// Set before ds is replaced, so that any row change raised while the grids are rebound
			// returns early.
			nacitaSe = true;
			// The loading parameters come from the period controls; see nactiDataZeZjistovaku.
			ds = nactiDataZeZjistovaku();

      // Maps partner codes to "code-name" for display. A duplicate code keeps the first entry.
      Hashtable DataMapObjednatel = new Hashtable(63);
      foreach (DataRow dri in ds.Tables["c_partneri"].Rows)
      {
        if (!DataMapObjednatel.Contains(dri["kod"]))
          DataMapObjednatel.Add(dri["kod"], dri["znacka"].ToString().Trim() + "-" + dri["nazev"].ToString().Trim());
      }

			// Display texts for the three prenes_DPH codes. The keys are boxed bytes, so only byte
			// cell values match them; Hashtable keys of other integer types do not compare equal.
			Hashtable trialHashtable = new Hashtable(3);

      trialHashtable.Add((byte)0, StringResource.GetString("strNeupl"));
      trialHashtable.Add((byte)1, StringResource.GetString("strPlPrijemce"));
      trialHashtable.Add((byte)2, StringResource.GetString("strPrenesDPH"));

      // Enumeration list for the VAT phase column, added in "poradi" order with int keys from
      // "hodnota". A duplicate "hodnota" would make Hashtable.Add throw. With no list, dttxt stays
      // an empty map.
      DataTable dt = ModulASPESpravce.VratSeznamVyctovychTypu("f_faktury", "typ_teldarel_faze_ZP");
      Hashtable dttxt = new Hashtable(0);
      if (dt != null)
      {
        if (dt.Rows.Count != 0)
        {
          dttxt = new Hashtable(dt.Rows.Count);
          foreach (DataRow dra in dt.Select("", "poradi"))
          {
            dttxt.Add((int)dra["hodnota"], dra["popis"].ToString().Trim());
          }
        }
      }

			// Binds by table name. Every column named below must exist in faktury_navrh, or the
			// name lookup fails.
			fgFaktury.SetDataBinding(ds, "faktury_navrh");
			// Column 0 is the fixed row-header column, so it is only narrowed.
			fgFaktury.Cols[0].Width = 15;	
      fgFaktury.Cols["kod"].Visible = false;
      fgFaktury.Cols["k_zp_sdruzeni"].Visible = false;
			fgFaktury.Cols["por_cislo"].Visible = false;
			// Typing the column as Boolean shows it as a checkbox. Edits of it reach
			// fgFaktury_AfterEdit, which spreads the tick.
			fgFaktury.Cols["vyber"].DataType = typeof(Boolean);
			fgFaktury.Cols["vyber"].Caption = StringResource.GetString("strVelkyVyber");
			fgFaktury.Cols["vyber"].StyleDisplay.BackColor = Color.LightYellow;
			fgFaktury.Cols["cislo_faktury"].Caption = StringResource.GetString("strCisloF");
			// The generated number can be overwritten by hand. btnOK_Click copies whatever is in
			// the cell into the invoice's znacka.
			fgFaktury.Cols["cislo_faktury"].AllowEditing = true;
			fgFaktury.Cols["objednatel"].Caption = StringResource.GetString("strInvestorDodavetel");
			fgFaktury.Cols["objednatel"].Width = 175;
			// Shows partner codes as "code-name" text from the map built above. The same map
			// serves the supplier column.
			fgFaktury.Cols["objednatel"].DataMap = DataMapObjednatel;
			fgFaktury.Cols["objednatel"].AllowEditing = false;
			
			fgFaktury.Cols["cena"].Caption = StringResource.GetString("strPrice");
			fgFaktury.Cols["cena"].Width = 100;
			fgFaktury.Cols["cena"].AllowEditing = false;
			fgFaktury.Cols["cena"].Format = "#,0.00";
			fgFaktury.Cols["k_etapa"].Visible = false;
			fgFaktury.Cols["k_dodavatel"].Caption = "Dodavatel";
			fgFaktury.Cols["k_dodavatel"].DataMap = DataMapObjednatel;
      fgFaktury.Cols["smlouva"].Visible = false;
			fgFaktury.Cols["smlouva_objednatel"].Visible = false;
			fgFaktury.Cols["za_zhotovitele"].Visible = false;
			fgFaktury.Cols["za_objednatele"].Visible = false;
      fgFaktury.Cols["za_zhot_f"].Visible = false;
			fgFaktury.Cols["za_obje_f"].Visible = false;
			// prenes_DPH codes are shown as the texts from trialHashtable and cannot be edited.
			fgFaktury.Cols["prenes_DPH"].DataMap = trialHashtable;
      fgFaktury.Cols["typ_teldarel_faze_ZP"].DataMap = dttxt;
      fgFaktury.Cols["prenes_DPH"].Caption = StringResource.GetString("strCapt");//"PD";
			fgFaktury.Cols["prenes_DPH"].AllowEditing = false;
			fgFaktury.Cols["prenes_DPH"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;

      if (TELDAREL_EU_Fondy)
      {
        fgFaktury.Cols["typ_teldarel_faze_ZP"].Visible = true;
        fgFaktury.Cols["typ_teldarel_faze_ZP"].Caption = StringResource.GetString("strCAptFazeFA"); //"Fáze CMD FA";
        fgFaktury.Cols["typ_teldarel_faze_ZP"].AllowEditing = false;
        fgFaktury.Cols["typ_teldarel_faze_ZP"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
      }
      else
      {
        fgFaktury.Cols["typ_teldarel_faze_ZP"].Visible = false;
      }


			fgFaktury.Cols["kde"].Visible = false;
      fgFaktury.Cols["valorizace_p"].Visible = false;
      fgFaktury.Cols["valorizace"].Visible = false;
      fgFaktury.Cols["pozastavka_p"].Visible = false;
      fgFaktury.Cols["pozastavka"].Visible = false;
      fgFaktury.Cols["k_dodatek"].Visible = false;
      fgFaktury.Cols["zadrzne_p"].Visible = false;
      fgFaktury.Cols["zadrzne"].Visible = false;
      fgFaktury.Cols["celkem_DPH"].Visible = false;
      fgFaktury.Cols["cerpano_zaklad1"].Visible = false;
      fgFaktury.Cols["cerpano_zaklad2"].Visible = false;
      fgFaktury.Cols["cerpano_zaklad3"].Visible = false;
      fgFaktury.Cols["zaklad1"].Visible = false;
      fgFaktury.Cols["zaklad2"].Visible = false;
      fgFaktury.Cols["zaklad3"].Visible = false;
      fgFaktury.Cols["dph1"].Visible = false;
      fgFaktury.Cols["dph2"].Visible = false;
      fgFaktury.Cols["dph3"].Visible = false;
      fgFaktury.Cols["k_faktura"].Visible = false;

			// Fields that drive protocol matching and invoice data are read-only here, because
			// changing them would not re-run the matching done below.
			fgFaktury.Cols["zapocitatelne"].AllowEditing = false;
			
			fgFaktury.Cols["rok_dan_obdobi"].Caption = StringResource.GetString("strRokDanObdobi");
			fgFaktury.Cols["mesic_dan_obdobi"].Caption = StringResource.GetString("strMesicDanObdobi");
			fgFaktury.Cols["rok_dan_obdobi"].AllowEditing = false;
			fgFaktury.Cols["mesic_dan_obdobi"].AllowEditing = false;


      // The drawn quantity column gets its caption and is locked only in separate-addendum mode.
      if (chbFakturaZvlastNabDod.Checked)
      {
        fgFaktury.Cols["cerpaneMnozstvi"].Caption = StringResource.GetString("strTvorbaFakturCerpano");
        fgFaktury.Cols["cerpaneMnozstvi"].AllowEditing = false;
      }

      

			// Zapocitatelne
			fgFaktury.Cols["zapocitatelne"].Caption = StringResource.GetString("strZapocit");
			
			// Kontrola jestli budu Zapocitatelne dostupne !!
			Object ojntObecplatba = ((IRstrom)varianta).VratVlastnost("cerp_zapocitatelne");
			// The column is shown only when the variant property holds true; DBNull or any other
			// non-bool hides it.
			if (ojntObecplatba is bool)
			{
				if ((bool)ojntObecplatba)
				{	
					fgFaktury.Cols["zapocitatelne"].Visible = true;
				}
				else
				{
					fgFaktury.Cols["zapocitatelne"].Visible = false;
				}			
			}
			else
			{
				fgFaktury.Cols["zapocitatelne"].Visible = false;
			}
      

      // A new dataset is built on each load, so rows from an earlier load never remain in the
      // middle grid.
      dsPolozkyFaktury = new DataSet();
      // Column order matters: zjistovak, k_zjist_protokol, kod, k_etapa, vyber gives the tick
      // column index 4, which the cell-edit, drawing, sorting and button handlers use.
      dsPolozkyFaktury.Tables.Add("polozky");  //jmeno tabulky k propojeni na faktury_navrh v polozky_navrh
      //kazdopadne definujeme obe dve tabulky k propojeni
      dsPolozkyFaktury.Tables["polozky"].Columns.Add("zjistovak", typeof(bool)); //flag pro zjistovak || polozka
      dsPolozkyFaktury.Tables["polozky"].Columns.Add("k_zjist_protokol", typeof(int)); //k_zjist_protokol
      dsPolozkyFaktury.Tables["polozky"].Columns.Add("kod", typeof(int));   //kod
      dsPolozkyFaktury.Tables["polozky"].Columns.Add("k_etapa", typeof(int));   //etapa k, na to se ptam v subdodavkach_navrh
      // The tick is stored as a string, so the handlers write "true" or "false" and read it back
      // with Convert.ToBoolean.
      dsPolozkyFaktury.Tables["polozky"].Columns.Add("vyber", typeof(string)); //vyber polozek
      dsPolozkyFaktury.Tables["polozky"].Columns.Add("objekt", typeof(string));   //objekt
      dsPolozkyFaktury.Tables["polozky"].Columns.Add("cena", typeof(decimal)); //cena polozky
      dsPolozkyFaktury.Tables["polozky"].Columns.Add("znacka_nazev_dod", typeof(string));

      // One parent row is added for every proposal item, whether or not any protocol matches it
      // below.
      foreach (DataRow dr in ds.Tables["polozky_navrh"].Rows)
      {
        DataRow drProtocol = dsPolozkyFaktury.Tables["polozky"].NewRow();
        drProtocol["zjistovak"] = false;
        // Each item row from polozky_navrh is added first as a parent row (zjistovak = false); the
        // protocol rows that match it follow directly beneath it with zjistovak = true. Every
        // selection handler below relies on this parent-then-children order in the "polozky"
        // table.
        drProtocol["k_zjist_protokol"] = (int)dr["k_zjist_protokol"];
        drProtocol["kod"] = (int)dr["kod"];
        drProtocol["k_etapa"] = (int)dr["k_etapa"];
        drProtocol["vyber"] = dr["vyber"];
        drProtocol["objekt"] = dr["objekt"];
        drProtocol["cena"] = (decimal)dr["cena"];
        drProtocol["znacka_nazev_dod"] = dr["znacka_nazev_dod"];
        dsPolozkyFaktury.Tables["polozky"].Rows.Add(drProtocol);

        // Protocols are matched to the item by stage first. A protocol is skipped unless its
        // addendum, reverse-charge flag and (when the EU-funds mode is on) VAT phase all equal the
        // item's, compared as trimmed strings so that DBNull and an empty value count as equal.
        foreach (DataRow dr1 in ds.Tables["z_zjist_prot"].Select("k_etapa = " + (int)dr["k_etapa"]))
        {

          if (dr["k_dodatek"].ToString().Trim() != dr1["k_dodatek"].ToString().Trim())
            continue;
          if (dr["prenes_DPH"].ToString().Trim() != dr1["prenes_DPH"].ToString().Trim())
            continue;
          if (TELDAREL_EU_Fondy)
            if (dr["typ_teldarel_faze_ZP"].ToString().Trim() != dr1["typ_teldarel_faze_ZP"].ToString().Trim())
              continue;

          // Without merging, a protocol belongs to this item only if an invoice proposal with this
          // code exists for the same customer (or a null customer). The supplier is also compared
          // only when typSdruzeni is non-zero.
          if (!chbFaktura.Checked) // nerozhoduj podle dr1, to beru ven z db
          {
            if (dr1["objednatel"] == DBNull.Value)
            {
              if (dr1["k_dodavatel"] == DBNull.Value)
              {
                // Example: for proposal 57 with typSdruzeni 0 and a protocol with neither customer
                // nor supplier, the filter is "objednatel is null AND kod = 57". With a non-zero
                // typSdruzeni, " and k_dodavatel is null" is appended.
                if (ds.Tables["faktury_navrh"].Select("objednatel is null AND kod = " + (int)dr["k_zjist_protokol"] + (typSdruzeni == 0 ? "" : " and k_dodavatel is null")).Length == 0)
                  continue;
              }
              else
              {
                // Example: with typSdruzeni non-zero and protocol supplier 12, the suffix is " and
                // k_dodavatel =12", so only a proposal for that same supplier accepts the
                // protocol.
                if (ds.Tables["faktury_navrh"].Select("objednatel is null AND kod = " + (int)dr["k_zjist_protokol"] + (typSdruzeni == 0 ? "" : " and k_dodavatel =" + (int)dr1["k_dodavatel"])).Length == 0)
                  continue;
              }
            }
            else
            {
              if (dr1["k_dodavatel"] == DBNull.Value)
              {
                if (ds.Tables["faktury_navrh"].Select("objednatel = " + (int)dr1["objednatel"] + " AND kod = " + (int)dr["k_zjist_protokol"] + (typSdruzeni == 0 ? "" : " and k_dodavatel is null")).Length == 0)
                  continue;
              }
              else
              {
                if (ds.Tables["faktury_navrh"].Select("objednatel = " + (int)dr1["objednatel"] + " AND kod = " + (int)dr["k_zjist_protokol"] + (typSdruzeni == 0 ? "" : " and k_dodavatel =" + (int)dr1["k_dodavatel"])).Length == 0)
                  continue;
              }
            }
          }
          else
          {
            // chbFaktura.Checked
            // prepin veci a sluceni zprotokolu
            // chce se slucovat, povazuj za faktury a podle nich sluceni provadej
            if (dr1["objednatel"] != DBNull.Value)
            {
              if (dr1["k_dodavatel"] == DBNull.Value)
              {
                // With merging, the stage is also part of the match, because proposals are then
                // grouped per customer and stage.
                if (ds.Tables["faktury_navrh"].Select("objednatel = " + (int)dr1["objednatel"] + " AND k_etapa = " + (int)dr1["k_etapa"] + " AND kod = " + (int)dr["k_zjist_protokol"] + (typSdruzeni == 0 ? "" : " and k_dodavatel is null")).Length == 0)
                  continue;
              }
              else
              {
                if (ds.Tables["faktury_navrh"].Select("objednatel = " + (int)dr1["objednatel"] + " AND k_etapa = " + (int)dr1["k_etapa"] + " AND kod = " + (int)dr["k_zjist_protokol"] + (typSdruzeni == 0 ? "" : " and k_dodavatel =" + (int)dr1["k_dodavatel"])).Length == 0)
                  continue;
              }
            }
            else
            {
              if (dr1["k_dodavatel"] == DBNull.Value)
              {
                if (ds.Tables["faktury_navrh"].Select("objednatel is null AND k_etapa = " + (int)dr1["k_etapa"] + " AND kod = " + (int)dr["k_zjist_protokol"] + ((typSdruzeni == 0) ? "" : " and k_dodavatel is null ")).Length == 0)
                  continue;
              }
              else
              {
                if (ds.Tables["faktury_navrh"].Select("objednatel is null AND k_etapa = " + (int)dr1["k_etapa"] + " AND kod = " + (int)dr["k_zjist_protokol"] + (typSdruzeni == 0 ? "" : " and k_dodavatel =" + (int)dr1["k_dodavatel"])).Length == 0)
                  continue;
              }
            }
          }
          // v obou pripadech musi byt rok dan. obdobi a zapocitatelnost stejne
          if (ds.Tables["faktury_navrh"].Select("kod = " + (int)dr["k_zjist_protokol"])[0]["rok_dan_obdobi"].ToString().Trim() != dr1["rok_dan_obdobi"].ToString().Trim())
            continue;
          // Indexing [0] relies on a proposal with this code existing. Every branch above has
          // already skipped the protocol when its Select found none.
          if (ds.Tables["faktury_navrh"].Select("kod = " + (int)dr["k_zjist_protokol"])[0]["zapocitatelne"].ToString().Trim() != dr1["zapocitatelne"].ToString().Trim())
            continue;
          // pokud projde obema cykly ifu, pak je v poradku vyplnit sam so sebou  

          DataRow drProtocolZap = dsPolozkyFaktury.Tables["polozky"].NewRow();
          // A child row keeps the item's k_zjist_protokol, which is the proposal code, so the
          // proposal filter shows it with its parent. Its kod is the protocol's own code, which
          // the tick handlers use to find the z_zjist_prot row.
          drProtocolZap["zjistovak"] = true;
          drProtocolZap["k_zjist_protokol"] = (int)dr["k_zjist_protokol"];
          drProtocolZap["kod"] = (int)dr1["kod"];
          drProtocolZap["k_etapa"] = (int)dr1["k_etapa"];
          drProtocolZap["vyber"] = dr1["vyber"];
          // The child row's label is fetched from the database one protocol at a time, so this
          // costs one query per added row.
          drProtocolZap["objekt"] =  varianta.ProvedPrikazVracejiciData("SELECT znacka FROM z_zjist_prot WHERE kod = " + (int)dr1["kod"]).Tables[0].Rows[0]["znacka"].ToString();
          drProtocolZap["cena"] = (decimal)dr1["cena"];
          // The child repeats the parent's supplier text rather than a value of its own.
          drProtocolZap["znacka_nazev_dod"] = dr["znacka_nazev_dod"];
          dsPolozkyFaktury.Tables["polozky"].Rows.Add(drProtocolZap);
        }
      }


     
      // The middle grid is bound to the client-built table, not to ds. Tick changes therefore have
      // to be copied into ds by hand.
      fgPolozkyFaktury.SetDataBinding(dsPolozkyFaktury, "polozky");  
      // zjistovak is hidden but stays bound. The owner-draw and every parent/child scan read it
      // through the grid.
      fgPolozkyFaktury.Splits[0].DisplayColumns["zjistovak"].Visible = false;
      // Width 0 keeps the column in the grid while hiding it, so that FilterText on it can still
      // restrict the rows to the current invoice proposal.
      fgPolozkyFaktury.Splits[0].DisplayColumns["k_zjist_protokol"].Width= 0;
      

      fgPolozkyFaktury.Splits[0].DisplayColumns["kod"].Visible = false;
      fgPolozkyFaktury.Splits[0].DisplayColumns["k_etapa"].Visible = false;

      fgPolozkyFaktury.Columns["vyber"].Caption = StringResource.GetString("strVelkyVyber");
      fgPolozkyFaktury.Splits[0].DisplayColumns["vyber"].Width = 35;
      // The tick column holds strings but is presented as a checkbox. Clicking it raises
      // fgPolozkyFaktury_AfterColEdit with column index 4.
      fgPolozkyFaktury.Columns["vyber"].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.CheckBox;
			fgPolozkyFaktury.Splits[0].DisplayColumns["vyber"].Style.BackColor = Color.LightYellow;
      fgPolozkyFaktury.Splits[0].DisplayColumns["vyber"].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center; 

			fgPolozkyFaktury.Columns["objekt"].Caption = StringResource.GetString("strTvorbaFakturObject");
      fgPolozkyFaktury.Columns["znacka_nazev_dod"].Caption = StringResource.GetString("strDODVelk"); // "DOD";
			// Labels and prices are locked, so only the tick column can be edited. Prices change
			// only through the tick handlers.
			fgPolozkyFaktury.Splits[0].DisplayColumns["znacka_nazev_dod"].Locked = true;
			fgPolozkyFaktury.Splits[0].DisplayColumns["objekt"].Locked = true;	
			fgPolozkyFaktury.Splits[0].DisplayColumns["objekt"].Width = 120;	
			
			fgPolozkyFaktury.Columns["cena"].Caption = StringResource.GetString("strPrice");

			// Builds a number format with as many decimals as the contract sets. For example, 2
			// gives "#,0.00" and 0 gives "#,0".
			int zaokrouhleni = Convert.ToInt32(((IPrvek)varianta).Parent.VratVlastnosti(new string[] { "pocet_des_celk_oc_pr_cerp" }).Tables[0].Rows[0][0]);
			string ft = "#,0";								
			if(zaokrouhleni > 0)
			 ft += ".";
			for(int a = 0; a<zaokrouhleni;a++)
				  ft += "0";			
			// The same format string is reused for the subcontract price column below.
			fgPolozkyFaktury.Columns["cena"].NumberFormat = ft ;	
			fgFaktury.Cols["cena"].Format = "#,0.00";
      fgPolozkyFaktury.Splits[0].DisplayColumns["cena"].Locked = true;

      // Every column is owner-drawn, so fgPolozkyFaktury_OwnerDrawCell styles each visible cell.
      foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn col in fgPolozkyFaktury.Splits[0].DisplayColumns)
        col.OwnerDraw = true;
			
			// The subcontract grid is bound directly to ds. Ticks written into subdodavky_navrh by
			// the item handlers show there at once and are what btnOK_Click reads.
			fgSubdodavky.SetDataBinding(ds, "subdodavky_navrh");
			fgSubdodavky.Splits[0].DisplayColumns["kod"].Visible = false;
			fgSubdodavky.Splits[0].DisplayColumns["k_etapa"].Visible = false;
      // Hidden by zero width, like the item grid's column, so that it can still carry the proposal
      // filter.
      fgSubdodavky.Splits[0].DisplayColumns["k_zjist_protokol"].Width = 0;
      fgSubdodavky.Splits[0].DisplayColumns["k_zjist_protokol"].AllowSizing = false;
			fgSubdodavky.Splits[0].DisplayColumns["k_dodavatel"].Visible = false;
			
			fgSubdodavky.Columns["vyber"].Caption = StringResource.GetString("strVelkyVyber");
			fgSubdodavky.Columns["vyber"].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.CheckBox;
			fgSubdodavky.Splits[0].DisplayColumns["vyber"].Width = 35;
			fgSubdodavky.Splits[0].DisplayColumns["vyber"].Style.BackColor = Color.LightYellow;
      fgSubdodavky.Splits[0].DisplayColumns["vyber"].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center; 
			
      fgSubdodavky.Splits[0].DisplayColumns["k_polozka"].Width = 0;
			fgSubdodavky.Columns["objekt"].Caption = StringResource.GetString("strObject");
      fgSubdodavky.Splits[0].DisplayColumns["objekt"].Style.Locked = true;
			fgSubdodavky.Splits[0].DisplayColumns["objekt"].Width = 60;
			fgSubdodavky.Columns["provadi"].Caption = StringResource.GetString("strProvadiVe");

			fgSubdodavky.Columns["cena"].Caption = StringResource.GetString("strPrice");
			fgSubdodavky.Columns["cena"].NumberFormat = ft;	
			fgSubdodavky.Splits[0].DisplayColumns["cena"].Locked = true;
			fgSubdodavky.Splits[0].DisplayColumns["k_polozka"].AllowSizing = false;
			fgSubdodavky.Splits[0].DisplayColumns["k_typ_pkv"].Visible = false;
			 	
			
			// The guard is cleared before the explicit call so that the handler actually applies
			// the filter for the initially selected invoice.
			nacitaSe = false;
			// The handler ignores its arguments, so null values are passed.
			fgFaktury_AfterRowColChange(null,null);

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
    }


		/// <summary>
		/// Loads the invoice proposals for the variant. With chbVyber checked, the calendar range
		/// is used. Otherwise the range is the current calendar month. For example, in February
		/// 2024 that is 01.02.2024 to 29.02.2024, parsed in cs-CZ day.month.year order.
		/// </summary>
		private DataSet nactiDataZeZjistovaku()
		{
			// The second argument tells the service whether a custom range is used. Year, month,
			// merging and separate-addendum flags go with it in both branches. tbRok.Value and
			// tbMesic.Value are unboxed as int, so both fields must hold integers here.
			if (chbVyber.Checked)
			{
				return fakturace.VratZjistovakyProVariantu(varianta, true, 
          (DateTime)doubleCalendarPanel1.dateTimeOd.Value, 
          (DateTime)doubleCalendarPanel1.dateTimeDo.Value,
					(int)tbRok.Value,
					(int)tbMesic.Value,
					chbFaktura.Checked,
					chbFakturaZvlastNabDod.Checked);
			}
			else
			{
        // The fallback month comes from the clock, not from tbRok and tbMesic, which are still
        // passed separately.
        DateTime tmpod = Convert.ToDateTime("01." + DateTime.Now.Month + "." + DateTime.Now.Year, CI);
        DateTime tmpdo = Convert.ToDateTime(DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month) + "." + DateTime.Now.Month + "." + DateTime.Now.Year, CI);
        return fakturace.VratZjistovakyProVariantu(varianta, false,tmpod,tmpdo,
          (int)tbRok.Value,
          (int)tbMesic.Value,
          chbFaktura.Checked,
          chbFakturaZvlastNabDod.Checked);
			}
		}



		private void fgFaktury_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{

			// Ignored while btnPripravit_Click is rebinding the grids, because the bound columns
			// are not configured yet.
			if(nacitaSe)
				return;

			if (fgFaktury.Row > 0)
			{
				// Row 0 is the header, and only a data row with an integer code can drive the
				// filter of both lower grids.
				if (fgFaktury[fgFaktury.Row, "kod"] is int)
				{
			
          // Remembered so that fgPolozkyFaktury_BeforeColEdit checks the tick of this proposal.
          aktualniRowFakt = fgFaktury.Row;
          // The proposal code goes into the hidden column of both lower grids. Item rows, protocol
          // children and subcontracts all carry the proposal code there.
          fgPolozkyFaktury.Columns["k_zjist_protokol"].FilterText = fgFaktury[fgFaktury.Row, "kod"].ToString();
          fgSubdodavky.Columns["k_zjist_protokol"].FilterText = fgFaktury[fgFaktury.Row, "kod"].ToString();

				}
			}
		}
    

		
		private void fgPolozkyFaktury_SelChange(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
		{
			if(nacitaSe)
				return;

      if (fgPolozkyFaktury.Row < 0)
        return;
			
      if (fgPolozkyFaktury[fgPolozkyFaktury.Row, "k_polozka"] is int)
			{
        aktualniPol = Convert.ToInt32(fgPolozkyFaktury[fgPolozkyFaktury.Row, "kod"]);
        fgSubdodavky.Columns["k_zjist_protokol"].FilterText = fgPolozkyFaktury[fgPolozkyFaktury.Row, "k_zjist_protokol"].ToString();
			}
		}


    /// <summary>
    /// Builds and saves one invoice for each ticked proposal, using only its ticked items,
    /// protocols and subcontracts. Then it reloads the tree, runs the optional follow-up steps,
    /// selects the first new invoice and closes the dialog with OK.
    /// </summary>
    private void btnOK_Click(object sender, System.EventArgs e)
    {
      DataRow[] drs;
      // Only proposals ticked as selected are turned into invoices. With no data loaded or nothing
      // selected, the dialog stays open.
      if (ds == null || (drs = ds.Tables["faktury_navrh"].Select("vyber = 'true'")).Length == 0)
      {
        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNeniVyberProImportZP"), StringResource.GetString("strASPE"));
        return;

      }
      // Ending active edits pushes any pending checkbox change into the data rows before they are
      // read.
      fgPolozkyFaktury.EditActive = false;
      fgSubdodavky.EditActive = false;
      
      DataTable vysledek = new DataTable(); // bude to prvkova vazba soucasneho subd - zp
      vysledek.Columns.Add("kodZP", typeof(int));
      vysledek.Columns.Add("kodFA", typeof(int));
      // Counter for the temporary negative invoice keys.
      int IDFak = 0;

      // Empty invoicing dataset with tables f_faktury, f_faktury_polozky and f_faktury_subd. It is
      // reused for every invoice and cleared after each save.
      DataSet dsFaktura = fakturace.VratFakturaci();

      
      DataSet dstmp = ((IPrvek)varianta).Parent.VratVlastnosti(new string[] { "fa_nezaokrouhlovat_dph",
                                                                              "smlouva","za_zhotov",
                                                                              "za_objedn","za_zhot_f",
                                                                              "za_obje_f", "kde",
                                                                              "datum_smlouvy",
                                                                              "smlouva_objednatel",
                                                                              "datum_smlouvy_obj", "typ_pozastavka", "spravce_fa_torlador" });
      DataSet ispr = ((IPrvek)varianta).VratVlastnosti(new string[] { "isprofin", "sleva_bez_valor" });
      // A non-bool value, DBNull included, counts as false.
      bool sleva_bez_datumu_valor = ispr.Tables[0].Rows[0]["sleva_bez_valor"] is bool ? Convert.ToBoolean(ispr.Tables[0].Rows[0]["sleva_bez_valor"]) : false;

      // A missing contract row stops the run before any invoice is saved.
      if (dstmp == null || dstmp.Tables.Count == 0 || dstmp.Tables[0].Rows.Count == 0)
      {
        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strErrorLoadZak"),
          StringResource.GetString("strError"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        return;
      }

      DataRow drStavyZak = dstmp.Tables[0].Rows[0];
      // Filled from the contract for each invoice. It decides VAT rounding and is passed to the
      // recalculation.
      int faNezaokrouhlovatDPH = 0;
      // Database keys of the saved invoices, in save order. The first one is selected in the tree
      // at the end.
      System.Collections.ArrayList vysled = new System.Collections.ArrayList();

      // Issue date captured once; it is used after the loop to move the closing date.
      DateTime vystaveni = Convert.ToDateTime(dtVystaveni.Value);

      foreach (DataRow drByk in drs)
      {
        // prvkova vazba
        ArrayList tmparray = new ArrayList();


        // The row is added to its table before its fields are set, so child rows can point to it
        // as their parent.
        DataRow drFaktura = dsFaktura.Tables["f_faktury"].NewRow();
        // Each invoice gets a decreasing negative temporary key (-1, -2, ...), so it cannot
        // collide with a database key before UlozFakturaci assigns the real one.
        drFaktura["kod"] = --IDFak;
        dsFaktura.Tables["f_faktury"].Rows.Add(drFaktura);
        drFaktura["k_varianta"] = ((IRstrom)varianta).KodVety;
        // Year and month come from the text boxes and are the same for every invoice of this run.
        drFaktura["rok"] = tbRok.Value;
        drFaktura["mesic"] = tbMesic.Value;
        drFaktura["zapocitatelne"] = drByk["zapocitatelne"];
				
				
        // The month is stored as two digits, so 3 becomes "03".
        if (drFaktura["mesic"].ToString().Trim().Length < 2)
          drFaktura["mesic"] = "0" + drFaktura["mesic"].ToString().Trim();

        // The period text is not padded. Month 3 gives a value starting with "3/", unlike mesic,
        // which was padded just above.
        drFaktura["fa_obd"] = tbMesic.Value.ToString().Trim() + "/" + tbRok.Value.ToString().Trim();

        // Issue and print dates are stored as dates only, while odeslani below keeps the time part
        // of the picker.
        drFaktura["vystaveni"] = Convert.ToDateTime(dtVystaveni.Value).Date;
        drFaktura["vystaveni_tisk"] = Convert.ToDateTime(dtVystaveni.Value).Date;

        drFaktura["odeslani"] = dtVystaveni.Value;
        // The tax point date comes from the DUZP picker.
        drFaktura["zdan_obd"] = dtDUZP.Value;
        drFaktura["prenes_DPH"] = drByk["prenes_DPH"];

        // The due date is the issue date plus the number of days in tbSplatnost, which defaults to
        // 15.
        drFaktura["splatnost"] = ((DateTime)dtVystaveni.Value).AddDays(Convert.ToDouble(tbSplatnost.Value));
        drFaktura["sleva_bez_valor"] = sleva_bez_datumu_valor;
        // FAKTURA
        drFaktura["k_investor"] = drByk["objednatel"];
        // The number comes from the proposal grid, either generated by aktualizujCislaFaktur or
        // typed by the user.
        drFaktura["znacka"] = drByk["cislo_faktury"];
        drFaktura["k_dodavatel"] = drByk["k_dodavatel"];
        // The VAT phase is copied only in EU-funds mode; otherwise the column is left as the new
        // row has it.
        if (TELDAREL_EU_Fondy)
        drFaktura["typ_teldarel_faze_ZP"] = drByk["typ_teldarel_faze_ZP"];

			// With chB checked, the signatures and contract data come from the contract record.
			// Otherwise they are taken from the proposal row.
			if (chB.Checked)
			{
            drFaktura["smlouva"] = drStavyZak["smlouva"];
            drFaktura["smlouva_objednatel"] = drStavyZak["smlouva_objednatel"];
            drFaktura["za_zhotovitele"] = drStavyZak["za_zhotov"].ToString().Trim();
            drFaktura["za_objednatele"] = drStavyZak["za_objedn"].ToString().Trim();
            drFaktura["fce_zhotovitel"] = drStavyZak["za_zhot_f"].ToString().Trim();
            drFaktura["fce_objednatel"] = drStavyZak["za_obje_f"].ToString().Trim();
            drFaktura["kde"] = drStavyZak["kde"];
            // The administrator field is set only from the contract branch.
            drFaktura["spravce_fa_torlador"] = drStavyZak["spravce_fa_torlador"];
			}
			else
			{
            drFaktura["smlouva"] = drByk["smlouva"];
            drFaktura["smlouva_objednatel"] = drByk["smlouva_objednatel"];
            drFaktura["za_zhotovitele"] = drByk["za_zhotovitele"].ToString().Trim();
            drFaktura["za_objednatele"] = drByk["za_objednatele"].ToString().Trim();
            drFaktura["fce_zhotovitel"] = drByk["za_zhot_f"].ToString().Trim();
            drFaktura["fce_objednatel"] = drByk["za_obje_f"].ToString().Trim();
            drFaktura["kde"] = drByk["kde"];
			}



        // Sequence number assigned by aktualizujCislaFaktur when the proposal was ticked.
        drFaktura["por_cislo"] = drByk["por_cislo"];
        drFaktura["typ_zadani"] = 0; //Beztypu
        drFaktura["zalohova_f"] = 0;
        drFaktura["valorizacni_f"] = 0;
        drFaktura["typ_sazby_zaloha"] = 2;
        drFaktura["nezaokrouhlovat_dph"] = drStavyZak["fa_nezaokrouhlovat_dph"];
        faNezaokrouhlovatDPH = Convert.ToInt32(drFaktura["nezaokrouhlovat_dph"]);
        drFaktura["datum_smlouvy"] = drStavyZak["datum_smlouvy"];
        // This overwrites the customer contract value set just above in the non-chB branch, so the
        // contract's value always wins.
        drFaktura["smlouva_objednatel"] = drStavyZak["smlouva_objednatel"];
        drFaktura["datum_smlouvy_obj"] = drStavyZak["datum_smlouvy_obj"];
		
				
        drFaktura["rok_dan_obdobi"] = drByk["rok_dan_obdobi"];
        drFaktura["mesic_dan_obdobi"] = drByk["mesic_dan_obdobi"];

        // isprofin is copied as trimmed text only when the variant stores a value.
        if(!(ispr.Tables[0].Rows[0]["isprofin"] == System.DBNull.Value))
        drFaktura["isprofin"] = ispr.Tables[0].Rows[0]["isprofin"].ToString().Trim();

        decimal doSkratkyTemp;

        string mylog = "";


        // datovy radek typu zjistovaku, faktury se zaroven dle toho zapisuji do kodu FA 
        DataRow[] dataRowsZJ = ds.Tables["z_zjist_prot"].Select("k_faktura = " + drByk["kod"].ToString());
        // Codes of the ticked protocols are collected first. The item loop below also adds the
        // proposal code once per ticked item, and in TELDAREL mode every entry is later passed to
        // ZapisDoZPkodFA.
        foreach (DataRow drZJ in dataRowsZJ)
        {
          if (!Convert.ToBoolean(drZJ["vyber"])) // vynechavam od 5.5.2010
            continue;
          tmparray.Add(drZJ["kod"]);
        }
        
        // Items of this proposal; unticked ones get no invoice item.
        DataRow[] drPolozky = ds.Tables["polozky_navrh"].Select("k_zjist_protokol = " + drByk["kod"]);
        foreach (DataRow dr in drPolozky)
        {
          if (!Convert.ToBoolean(dr["vyber"])) // vynechavam od 5.5.2010
            continue;
          tmparray.Add(dr["k_zjist_protokol"]);

          // One invoice item per ticked proposal item, linked to the invoice row through
          // SetParentRow.
          DataRow drFAPolozky = dsFaktura.Tables["f_faktury_polozky"].NewRow();
          dsFaktura.Tables["f_faktury_polozky"].Rows.Add(drFAPolozky);
          drFAPolozky.SetParentRow(drFaktura, ds.Relations["Relace_Pol-Fak"]);
          drFAPolozky["k_etapa"] = dr["k_etapa"];
          drFAPolozky["valorizace_p"] = dr["valorizace_p"];
          drFAPolozky["valorizace"] = Znacky.Round5((decimal)dr["valorizace"], zaokrCenu);

          drFAPolozky["pozastavka_p"] = dr["pozastavka_p"];
          drFAPolozky["pozastavka"] = Znacky.Round5((decimal)dr["pozastavka"], zaokrCenu);

          drFAPolozky["zadrzne_p"] = dr["zadrzne_p"];
          drFAPolozky["zadrzne"] = Znacky.Round5((decimal)dr["zadrzne"], zaokrCenu);


          drFAPolozky["typ_polozky_fa"] = 0;


          // Selects the protocols of this invoice, stage and addendum. A missing addendum is
          // compared as 0 on both sides. drsp[0] below assumes at least one protocol matches.
          DataRow[] drsp = ds.Tables["z_zjist_prot"].Select("k_faktura = " + drByk["kod"].ToString() + " and k_etapa = " + dr["k_etapa"].ToString() + " and isnull(k_dodatek, 0) = " + (dr["k_dodatek"] == null || dr["k_dodatek"] == System.DBNull.Value || dr["k_dodatek"].ToString() == "" ? "0" : dr["k_dodatek"]));

          // The item amounts are reset to zero and then summed only from the selected protocols.
          // Each protocol amount is rounded with Round5 to the contract's price decimals before it
          // is added.
          drFAPolozky["valorizace"] = 0;
          drFAPolozky["pozastavka"] = 0;
          drFAPolozky["zadrzne"] = 0;
          drFAPolozky["cerpano_zaklad1"] = 0;
          drFAPolozky["cerpano_zaklad2"] = 0;
          drFAPolozky["cerpano_zaklad3"] = 0;
          drFAPolozky["zaklad1"] = 0;
          drFAPolozky["zaklad2"] = 0;
          drFAPolozky["zaklad3"] = 0;
          drFAPolozky["dph1"] = 0;
          drFAPolozky["dph2"] = 0;
          drFAPolozky["dph3"] = 0;

          // The escalation rate is kept only if every selected protocol has the same rate as the
          // first row. Any difference sets it to 0, and the rate is then derived from the amounts.
          doSkratkyTemp = (decimal)drsp[0]["valorizace_p"];
          drFAPolozky["valorizace_p"] = doSkratkyTemp;

          // Protocols matched by the Select above but left unticked add nothing to the sums.
          foreach (DataRow drVyber in drsp)
          {
            if (!Convert.ToBoolean(drVyber["vyber"]))
              continue;

            drFAPolozky["valorizace"] = (decimal)drFAPolozky["valorizace"] + Znacky.Round5((decimal)drVyber["valorizace"], zaokrCenu);
            drFAPolozky["pozastavka"] = (decimal)drFAPolozky["pozastavka"] + Znacky.Round5((decimal)drVyber["pozastavka"], zaokrCenu);
            drFAPolozky["zadrzne"] = (decimal)drFAPolozky["zadrzne"] + Znacky.Round5((decimal)drVyber["zadrzne"], zaokrCenu);

            drFAPolozky["cerpano_zaklad1"] = (decimal)drFAPolozky["cerpano_zaklad1"] + Znacky.Round5((decimal)drVyber["cerpano_zaklad1"], zaokrCenu);
            drFAPolozky["cerpano_zaklad2"] = (decimal)drFAPolozky["cerpano_zaklad2"] + Znacky.Round5((decimal)drVyber["cerpano_zaklad2"], zaokrCenu);
            drFAPolozky["cerpano_zaklad3"] = (decimal)drFAPolozky["cerpano_zaklad3"] + Znacky.Round5((decimal)drVyber["cerpano_zaklad3"], zaokrCenu);
            
            drFAPolozky["zaklad1"] = (decimal)drFAPolozky["zaklad1"] + Znacky.Round5((decimal)drVyber["zaklad1"], zaokrCenu);
            drFAPolozky["zaklad2"] = (decimal)drFAPolozky["zaklad2"] + Znacky.Round5((decimal)drVyber["zaklad2"], zaokrCenu);
            drFAPolozky["zaklad3"] = (decimal)drFAPolozky["zaklad3"] + Znacky.Round5((decimal)drVyber["zaklad3"], zaokrCenu);

            drFAPolozky["dph1"] = (decimal)drFAPolozky["dph1"] + Znacky.Round5((decimal)drVyber["dph1"], zaokrCenu);
            drFAPolozky["dph2"] = (decimal)drFAPolozky["dph2"] + Znacky.Round5((decimal)drVyber["dph2"], zaokrCenu);
            drFAPolozky["dph3"] = (decimal)drFAPolozky["dph3"] + Znacky.Round5((decimal)drVyber["dph3"], zaokrCenu);

            if (doSkratkyTemp != (decimal)drVyber["valorizace_p"])
              doSkratkyTemp = 0;
          }

          // Unless the contract keeps VAT unrounded, each VAT sum is rounded to whole units.
          if (faNezaokrouhlovatDPH == 0)
          {
            drFAPolozky["dph1"] = Znacky.Round5((decimal)drFAPolozky["dph1"], 0);
            drFAPolozky["dph2"] = Znacky.Round5((decimal)drFAPolozky["dph2"], 0);
            drFAPolozky["dph3"] = Znacky.Round5((decimal)drFAPolozky["dph3"], 0);
          }

          // Rate derived as escalation / (sum of drawn bases) * 100, to 3 decimals. For example,
          // 500 / 20000 * 100 = 2.500. A zero base gives 0 rather than dividing by zero.
          if (doSkratkyTemp == 0
            && ((decimal)drFAPolozky["valorizace"] != decimal.Zero))
          {
            if ((decimal)drFAPolozky["cerpano_zaklad1"] + (decimal)drFAPolozky["cerpano_zaklad2"]
                + (decimal)drFAPolozky["cerpano_zaklad3"] != decimal.Zero)
              drFAPolozky["valorizace_p"] = Znacky.Round5((decimal)drFAPolozky["valorizace"] / ((decimal)drFAPolozky["cerpano_zaklad1"]
                + (decimal)drFAPolozky["cerpano_zaklad2"]
                + (decimal)drFAPolozky["cerpano_zaklad3"]) * new decimal(100), 3);
            else
              drFAPolozky["valorizace_p"] = 0;
          }

          // Only subcontracts of the same stage and protocol that are still ticked are copied
          // under the invoice item.
          DataRow[] drSubd = ds.Tables["subdodavky_navrh"].Select("k_etapa = " + dr["k_etapa"].ToString() + " and k_zjist_protokol=" + dr["k_zjist_protokol"].ToString());
          // Ticks on subcontracts come from the item grid handlers or from direct edits in the
          // subcontract grid.
          foreach (DataRow drSubdvyber in drSubd)
          {
            if (!Convert.ToBoolean(drSubdvyber["vyber"]))
              continue;
            DataRow drFASubd = dsFaktura.Tables["f_faktury_subd"].NewRow();

            drFASubd["k_typ_pkv"] = drSubdvyber["k_typ_pkv"];

            drFASubd["k_dodavatel"] = drSubdvyber["k_dodavatel"];
            drFASubd["cena"] = drSubdvyber["cena"];

            dsFaktura.Tables["f_faktury_subd"].Rows.Add(drFASubd);
            drFASubd.SetParentRow(drFAPolozky, ds.Relations["Relace_Subd-Pol"]);
            drFASubd["k_typ_pkv"] = drSubdvyber["k_typ_pkv"];
            drFASubd["k_dodavatel"] = drSubdvyber["k_dodavatel"];
            drFASubd["cena"] = drSubdvyber["cena"];
          }
        }

        // Prepocet dat - DPH
         PrepocetFaktury prpFak = new PrepocetFaktury();

        double[] sazby;

        // The VAT rates come from the tax period if one is set; otherwise they come from the
        // invoice period. The key is year followed by a two-digit month, for example "202403".
        if (drFaktura["mesic_dan_obdobi"] == DBNull.Value || drFaktura["rok_dan_obdobi"] == DBNull.Value)
          sazby = varianta.VratSazbyZaObdobi(drFaktura["rok"].ToString() + drFaktura["mesic"].ToString().PadLeft(2, '0'));
        else
          sazby = varianta.VratSazbyZaObdobi(drFaktura["rok_dan_obdobi"].ToString() + drFaktura["mesic_dan_obdobi"].ToString().PadLeft(2, '0'));

        // The three rates are stored on the invoice and also passed to the recalculation through
        // Conf.
        drFaktura["sazba1"] = (decimal)sazby[0];
        drFaktura["sazba2"] = (decimal)sazby[1];
        drFaktura["sazba3"] = (decimal)sazby[2];
        Conf cfg = new Conf((decimal)sazby[0], (decimal)sazby[1], (decimal)sazby[2]);

        // Written on Tables[0].Rows[0]; the recalculation call below receives the same flag.
        dsFaktura.Tables[0].Rows[0]["typ_pozastavka"] = Convert.ToBoolean(drStavyZak["typ_pozastavka"]);

        // The recalculation works on the dataset that holds just this one invoice. Rows[0] is that
        // invoice, because the dataset is cleared after each save.
        prpFak.PrepocitejFakturu(null, false, true, Convert.ToBoolean(drStavyZak["typ_pozastavka"]), Convert.ToBoolean(faNezaokrouhlovatDPH),
          zaokrMnozstvi, zaokrCenu, dsFaktura, strom.htPKVTyp, cfg, false,
          dsFaktura.Tables[0].Rows[0]["prenes_DPH"] is byte ? (byte)dsFaktura.Tables[0].Rows[0]["prenes_DPH"] : (byte)0, sleva_bez_datumu_valor);



        // The first element of the result is the database key of the saved invoice.
        int[][] hovno = fakturace.UlozFakturaci(dsFaktura, ModulASPESpravce.TELDAREL);

	// The follow-up steps run right after each save, so every invoice is linked before the next
	// one is built.
	if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL) {
      

        // In the TELDAREL mode, each protocol of the invoice is linked to the new invoice key.
        fakturace.AktualizaceCZCPA(hovno[0][0]);
				
				
        foreach (object k_faktura in tmparray)
          fakturace.ZapisDoZPkodFA((int)k_faktura, hovno[0][0]);     
		
			
	}
        // The key is recorded after the optional TELDAREL updates.
        vysled.Add(hovno[0][0]); // Vyslednost = FA s kodem vytvorenym v DB

        // Clearing and accepting changes empties the dataset, so the next invoice is saved alone
        // and does not resubmit this one.
        dsFaktura.Clear();
        // AcceptChanges after Clear leaves no deleted rows pending, so the next save sees only the
        // new invoice.
        dsFaktura.AcceptChanges();

      }

      // Reloaded once, after all invoices are saved.
      strom.Reload();
      if (vysled != null)
      {
        if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
          System.Windows.Forms.MessageBox.Show(StringResource.GetString("strIDpredvyplneno"), StringResource.GetString("strInfo"),MessageBoxButtons.OK,MessageBoxIcon.Information);

        foreach (int id in vysled)
        {
					// The breakdown is loaded for each saved invoice only when the CD mode is on.
					if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.CD) //zkusit vlozit rozpis castek, DPH pro generovane faktury
            fakturace.NahrajRozpisFaktury(id);
        }
        
				// The closing date is set to the day before the issue date. Init then allows the
				// next issue date only from this issue date onward.
				if(AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && Uzavirat_cerpani) //sep
				{
					DateTime maxDate = vystaveni.AddDays(-1);
					// All variant properties are read, the closing date is changed and the whole
					// set is written back.
					DataSet dsVar = ((IPrvek)varianta).VratVlastnosti(new string[] { "*" });
          dsVar.Tables[0].Rows[0]["dat_uzaverky_fa"] = maxDate;
          ((IPrvek)varianta).UlozVlastnosti(dsVar);
				}
        // The tree is reloaded before this so that it can select the first created invoice.
        strom.NastavSelectFakturyPodlekodu((int)vysled[0], strom.treeView1.Nodes[0]);
      }
      // Closes the modal dialog with OK.
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
    }


		/// <summary>
		/// Ticking an invoice proposal propagates the tick to all its item rows, the proposal item
		/// rows and their subcontracts, then renumbers the selected invoices.
		/// </summary>
		private void fgFaktury_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if(fgFaktury.Cols[e.Col].Name == "vyber")
			{
				// Tables[0] of the item grid's source is "polozky". Parent and child rows both
				// carry the proposal code, so all of them get the new tick. The bool is stored as
				// "True" or "False" in that string column.
				DataRow[] drp = ((DataSet)fgPolozkyFaktury.DataSource).Tables[0].Select("k_zjist_protokol=" + fgFaktury[e.Row, "kod"].ToString() );
				foreach (DataRow drz in drp)
				{
					drz["vyber"] = Convert.ToBoolean(fgFaktury[e.Row, e.Col]);
				}

				DataRow[] drv = ds.Tables["polozky_navrh"].Select("k_zjist_protokol=" + fgFaktury[e.Row, "kod"].ToString() );
				foreach (DataRow dr in drv)
				{
					dr["vyber"] = Convert.ToBoolean(fgFaktury[e.Row, e.Col]);
					// Subcontracts are matched on the protocol field only, without the stage.
					DataRow[] drs = ds.Tables["subdodavky_navrh"].Select("k_zjist_protokol="+ dr["k_zjist_protokol"]);
          foreach (DataRow drSubd in drs)
          {
            drSubd["vyber"] = Convert.ToBoolean(fgFaktury[e.Row, e.Col]);
          }
				}
				// Renumbering after every tick keeps the numbers consecutive over the ticked rows
				// in grid order.
				aktualizujCislaFaktur();
				fgFaktury.Refresh();
			}
		}
		
		
		/// <summary>
		/// Numbers the selected proposals in row order as F{year}-{MM}/{NNN}, continuing after the
		/// invoices already stored for the period. For example, with 4 in the database and two
		/// selected in March 2024, they become F2024-03/004 and F2024-03/005. Unselected rows get
		/// an empty number.
		/// </summary>
		private void aktualizujCislaFaktur()
		{
      // Renumbering needs both an integer year and an integer month, plus loaded data; otherwise
      // it does nothing.
      if (!(tbRok.Value is int && tbMesic.Value is int) || ds == null)
        return;
			// Invoices already stored for this variant, year and month; the numbering continues
			// after them.
			int pocetFakturVDB = fakturace.PocetFaktur(((IRstrom)varianta).KodVety, (int)tbRok.Value, (int)tbMesic.Value);
			int pocetVybranych = 0;
			// i is the month used both for the number text and for the PosledniCisloFaktury query.
			int i = (int)tbMesic.Value;
			foreach (DataRow dr in ds.Tables["faktury_navrh"].Rows)
			{
        if (dr["vyber"].ToString().ToLower() == "true")
        {
          // Example: if the last stored number is 7, the ticked rows get por_cislo 7, 8, 9 in row
          // order, because pocetVybranych starts at 0.
          dr["por_cislo"] = fakturace.PosledniCisloFaktury(((IRstrom)varianta).KodVety, (int)tbRok.Value, i, -1) + pocetVybranych;

          string mesicSTR = i.ToString();
          if (i < 10)
            mesicSTR = "0" + mesicSTR;

          // Example: 4 stored and the first ticked row give "004". 12 gives "012", and 150 stays
          // "150".
          string cisloFakturyRoz = (pocetFakturVDB + pocetVybranych).ToString();
          // The count is padded to three digits. A count of 1000 or more keeps all its digits.
          if (pocetFakturVDB + pocetVybranych < 10)
            cisloFakturyRoz = "0" + cisloFakturyRoz;
          if (pocetFakturVDB + pocetVybranych < 100)
            cisloFakturyRoz = "0" + cisloFakturyRoz;



          string cfr = string.Format("F{0}-{1}/{2}", tbRok.Value, mesicSTR, cisloFakturyRoz);
          dr["cislo_faktury"] = cfr;
          pocetVybranych += 1;
        }
        else
        {
          dr["cislo_faktury"] = "";
        }
			}
		}

		/// <summary>
		/// Shared by the year and month fields, so a change to either renumbers the ticked
		/// proposals.
		/// </summary>
		private void tbRok_ValueChanged(object sender, System.EventArgs e)
		{
			aktualizujCislaFaktur();
		}
    /*
    Po volbe primo si udelam sumu pres vsechny polozky. Je mi to lezato, je to speed
     */
    private void AktualizaceFakturyPovyberuPolozek()
    {
      if (ds == null)
				return;
      // Recomputes each selected proposal's price as the sum of its selected items. Along the way,
      // the subcontracts of every item of the stage get the item's tick.
      foreach (DataRow dr in ds.Tables["faktury_navrh"].Rows)
      {
        // Unticked proposals keep their earlier price.
        if (!Convert.ToBoolean(dr["vyber"]))
        {
          continue;
        }
        dr["cena"] = 0;

        DataRow[] drs = ds.Tables["polozky_navrh"].Select("k_zjist_protokol = " + dr["kod"]);
        foreach (DataRow df in drs)
        {
          // Subcontracts of the item's protocol field and stage copy the item's tick before the
          // price is summed.
          DataRow[] subdodavky_o_radek_vyse = ds.Tables["subdodavky_navrh"].Select("k_zjist_protokol=" + df["k_zjist_protokol"].ToString() + " and k_etapa= " + df["k_etapa"].ToString());
          foreach (DataRow dsubp in subdodavky_o_radek_vyse)
          {
            dsubp["vyber"] = df["vyber"];
          }

          if (!Convert.ToBoolean(df["vyber"])) // mergic na checkboxu? je zakazan, nektere zjistovace se nepocitaji
          {
            continue;
          }
          // Example: items priced 100 (ticked), 40 (unticked) and 60 (ticked) give a proposal
          // price of 160.
          dr["cena"] = Convert.ToDecimal(dr["cena"]) + Convert.ToDecimal(df["cena"]);
        }

        



      }
      
    }



    private void fgPolozkyFaktury_AfterColEdit(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
    {
      // Column 4 is the tick column "vyber" in the order the columns were added to the "polozky"
      // table.
      if (e.ColIndex == 4)/* vybrat*/
      {
        // Ticking a protocol child row sets its subcontracts, then recomputes the parent item row.
        // The parent is found by walking up to the nearest non-protocol row, and its price is the
        // sum of the ticked children below it.
        if (Convert.ToBoolean(fgPolozkyFaktury[fgPolozkyFaktury.Row, "zjistovak"]) == true)
        {
          // Subcontracts are matched on this child row's kod and stage and get the child's new
          // tick.
          DataRow[] rx = ds.Tables["subdodavky_navrh"].Select("k_zjist_protokol = " + fgPolozkyFaktury[fgPolozkyFaktury.Row, "kod"].ToString()
              + " and k_etapa=" + fgPolozkyFaktury[fgPolozkyFaktury.Row, "k_etapa"].ToString());
          foreach (DataRow dr1 in rx)
          {
            dr1["vyber"] = Convert.ToBoolean(fgPolozkyFaktury[fgPolozkyFaktury.Row, e.ColIndex]);
          }


          if (Convert.ToBoolean(fgPolozkyFaktury[fgPolozkyFaktury.Row, e.ColIndex]) == true) //vybrat true
          {
            // The z_zjist_prot row is ticked too, because btnOK_Click sums only ticked protocols.
            DataRow jjj = ds.Tables["z_zjist_prot"].Select("kod = " + (int)fgPolozkyFaktury[fgPolozkyFaktury.Row, "kod"])[0];
            jjj["vyber"] = "true";

            int j = 0;
            // Walks up to the nearest parent row. j stays 0 if none is found above.
            for (int i = fgPolozkyFaktury.Row - 1; i >= 0; i--)
            {
              if (!Convert.ToBoolean(fgPolozkyFaktury[i, "zjistovak"]))
              {
                j = i;
                break;
              }
            }


            decimal hh = 0;
            // Example: rows parent, child 100 (ticked), child 50 (just ticked), next parent. The
            // scan sums 150 and stops at the next parent.
            for (int i = j + 1; i < ((DataSet)fgPolozkyFaktury.DataSource).Tables[0].Rows.Count; i++)
            {
              // An empty value marks the end of the bound rows, so the scan stops there.
              if (fgPolozkyFaktury[i, "zjistovak"].ToString() == "")
              {
                break;
              }
              if (Convert.ToBoolean(fgPolozkyFaktury[i, "zjistovak"]))
              {
                if (Convert.ToBoolean(fgPolozkyFaktury[i, "vyber"]))
                  hh += (decimal)fgPolozkyFaktury[i, "cena"];
              }
              else
              {
                break;
              }
            }

            // Ticking any child also ticks the parent item.
            fgPolozkyFaktury[j, "vyber"] = "true";
            fgPolozkyFaktury[j, "cena"] = hh;
            // The matching polozky_navrh row gets the same price and tick, because btnOK_Click and
            // the proposal totals read ds, not the grid table.
            DataRow dd = ds.Tables["polozky_navrh"].Select("kod = " + (int)fgPolozkyFaktury[j, "kod"])[0];
            dd["cena"] = hh;
            dd["vyber"] = "true";
            fgPolozkyFaktury.RefreshRow(j);
          }
          else
          {
            DataRow jjj = ds.Tables["z_zjist_prot"].Select("kod = " + (int)fgPolozkyFaktury[fgPolozkyFaktury.Row, "kod"])[0];
            // The protocol row in ds is unticked, so btnOK_Click leaves its amounts out.
            jjj["vyber"] = "false";

            int j = 0;
            for (int i = fgPolozkyFaktury.Row - 1; i >= 0; i--)
            {
              if (!Convert.ToBoolean(fgPolozkyFaktury[i, "zjistovak"]))
              {
                j = i;
                break;
              }
            }


            decimal hh = 0;
            // Records whether any child is still ticked after the change.
            bool flg = false;
            for (int i = j + 1; i < ((DataSet)fgPolozkyFaktury.DataSource).Tables[0].Rows.Count; i++)
            {
              if (fgPolozkyFaktury[i, "zjistovak"].ToString() == "")
              {
                break;
              }
              if (Convert.ToBoolean(fgPolozkyFaktury[i, "zjistovak"]))
              {
                if (Convert.ToBoolean(fgPolozkyFaktury[i, "vyber"]))
                {
                  hh += (decimal)fgPolozkyFaktury[i, "cena"];
                  flg = true;
                }
              }
              else
              {
                break;
              }
            }

            // The parent price becomes the sum of the children that remain ticked, and 0 when none
            // remain.
            fgPolozkyFaktury[j, "cena"] = hh;

            DataRow dd = ds.Tables["polozky_navrh"].Select("kod = " + (int)fgPolozkyFaktury[j, "kod"])[0];
            dd["cena"] = hh;
            // The parent is unticked only when none of its children remains ticked.
            if (!flg)
            {
              fgPolozkyFaktury[j, "vyber"] = "false";
              dd["vyber"] = "false";
            }

            fgPolozkyFaktury.RefreshRow(j);
          }
        }
        else /* nezjistovak */
        {
          // Ticking or unticking an item row applies the same tick to all its child protocols and
          // their subcontracts. When ticked, the item price becomes the sum of all children; when
          // unticked, it becomes 0.
          if (Convert.ToBoolean(fgPolozkyFaktury[fgPolozkyFaktury.Row, e.ColIndex]) == true) //vybrat true
          {
            decimal hh = 0;
            // Example: ticking a parent whose children cost 30 and 70 ticks both and sets the
            // parent price to 100.
            for (int i = fgPolozkyFaktury.Row + 1; i < ((DataSet)fgPolozkyFaktury.DataSource).Tables[0].Rows.Count; i++)
            {
              if (fgPolozkyFaktury[i, "zjistovak"].ToString() == "")
              {
                break;
              }
              if (Convert.ToBoolean(fgPolozkyFaktury[i, "zjistovak"]))
              {
                hh += (decimal)fgPolozkyFaktury[i, "cena"];

                fgPolozkyFaktury[i, "vyber"] = "true";
                fgPolozkyFaktury.RefreshRow(i);
                DataRow jjj = ds.Tables["z_zjist_prot"].Select("kod = " + (int)fgPolozkyFaktury[i, "kod"])[0];
                jjj["vyber"] = "true";
                DataRow[] rx = ds.Tables["subdodavky_navrh"].Select("k_zjist_protokol = " + fgPolozkyFaktury[i, "kod"].ToString()
                 + " and k_etapa =" + fgPolozkyFaktury[i, "k_etapa"].ToString());
                foreach (DataRow dr1 in rx)
                {
                  dr1["vyber"] = Convert.ToBoolean(fgPolozkyFaktury[i, e.ColIndex]);
                }
              }
              else
              {
                break;
              }
            }

            fgPolozkyFaktury[fgPolozkyFaktury.Row, "cena"] = hh;

            DataRow dd = ds.Tables["polozky_navrh"].Select("kod = " + (int)fgPolozkyFaktury[fgPolozkyFaktury.Row, "kod"])[0];
            dd["cena"] = hh;
            dd["vyber"] = "true";
          }
          else
          {
            // Unticking a parent clears every child up to the next parent or the end of the rows.
            for (int i = fgPolozkyFaktury.Row + 1; i < ((DataSet)fgPolozkyFaktury.DataSource).Tables[0].Rows.Count; i++)
            {
              if (fgPolozkyFaktury[i, "zjistovak"].ToString() == "")
              {
                break;
              }
              if (Convert.ToBoolean(fgPolozkyFaktury[i, "zjistovak"]))
              {
                fgPolozkyFaktury[i, "vyber"] = "false";
                fgPolozkyFaktury.RefreshRow(i);
                DataRow jjj = ds.Tables["z_zjist_prot"].Select("kod = " + (int)fgPolozkyFaktury[i, "kod"])[0];
                jjj["vyber"] = "false";
                DataRow[] rx = ds.Tables["subdodavky_navrh"].Select("k_zjist_protokol = " + fgPolozkyFaktury[i, "kod"].ToString()
                 + " and k_etapa=" + fgPolozkyFaktury[i, "k_etapa"].ToString());
                foreach (DataRow dr1 in rx)
                {
                  dr1["vyber"] = Convert.ToBoolean(fgPolozkyFaktury[i, e.ColIndex]);
                }

              }
              else
              {
                break;
              }
            }

            // The grid row and the ds row are both set to price 0, so the proposal total drops
            // this item.
            fgPolozkyFaktury[fgPolozkyFaktury.Row, "cena"] = 0;
            DataRow dd = ds.Tables["polozky_navrh"].Select("kod = " + (int)fgPolozkyFaktury[fgPolozkyFaktury.Row, "kod"])[0];
            dd["cena"] = 0;
            dd["vyber"] = "false";
          }
        }

        // Redraws the edited row so that its recomputed price and tick show.
        fgPolozkyFaktury.RefreshRow(fgPolozkyFaktury.Row);
      }



      // The proposal totals are refreshed after every cell edit, not only after the tick column
      // changes.
      AktualizaceFakturyPovyberuPolozek();
    }

    /// <summary>
    /// Cancelling blocks every edit of the item grid, the tick column included, while the current
    /// proposal is unticked.
    /// </summary>
    private void fgPolozkyFaktury_BeforeColEdit(object sender, C1.Win.C1TrueDBGrid.BeforeColEditEventArgs e)
    {
      // Items can be edited only while the current invoice proposal is ticked. aktualniRowFakt is
      // -1 until a proposal row has been entered.
      if (!Convert.ToBoolean(fgFaktury[aktualniRowFakt, "vyber"]))
      {
        e.Cancel = true;
      }
    }

    private void fgPolozkyFaktury_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
    {
    }

    private void fgPolozkyFaktury_CursorChanged(object sender, EventArgs e)
    {
    }

    private void fgPolozkyFaktury_SelChange_1(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
    {      
      
    }

    /// <summary>
    /// A subcontract can be edited only while the current item row is ticked. Row -1 means no
    /// current row and also cancels the edit.
    /// </summary>
    private void fgSubdodavky_BeforeColEdit(object sender, C1.Win.C1TrueDBGrid.BeforeColEditEventArgs e)
    {
      int radek = fgPolozkyFaktury.Row;
      if (radek < 0 || !Convert.ToBoolean(fgPolozkyFaktury[radek, "vyber"]))
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Stores the option on every change, so the constructor restores it the next time the form
    /// opens.
    /// </summary>
    private void chB_CheckedChanged(object sender, EventArgs e)
    {
      Tools.Konfigurace.ZapisKonfiguraci("chbPodpisyV", chB.Checked, true);
    }

    private void fgPolozkyFaktury_OwnerDrawCell(object sender, C1.Win.C1TrueDBGrid.OwnerDrawCellEventArgs e)
    {
      // Protocol child rows are drawn in italics. Item rows get a tinted background everywhere
      // except the tick column.
      if (fgPolozkyFaktury.Columns["zjistovak"].CellText(e.Row).ToString() == "True")
        e.Style.Font = new System.Drawing.Font(FontFamily.GenericSerif, 9f, FontStyle.Italic);
      else if (e.Col != 4)
        e.Style.BackColor = Color.SeaShell;
    }

    /// <summary>
    /// Sorts the item rows by the clicked column and shows an arrow image in its header. Clicks on
    /// the tick column are ignored.
    /// </summary>
    private void fgPolozkyFaktury_HeadClick(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
    {
      // The tick column is not sortable.
      if (e.ColIndex == 4)
        return;
      
      // A click on a different column always starts with an ascending sort. Repeated clicks on the
      // same column alternate between directions.
      if (posledniRadek != e.ColIndex)
      {
        posledniRadek = e.ColIndex;
        flag = true;
      }

      // The arrow images are read from the form's resources on every click.
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTvorbaFaktur));
      Image vzes = (Image)resources.GetObject("vzestupne");
      Image sest = (Image)resources.GetObject("sestupne");

      
      C1.Win.C1TrueDBGrid.C1DisplayColumn dck = fgPolozkyFaktury.Splits[0].DisplayColumns[e.ColIndex];
      // Every header image is cleared first, so only the sorted column shows an arrow.
      foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn dc in fgPolozkyFaktury.Splits[0].DisplayColumns)
      {
        dc.HeadingStyle.ForegroundImage = null;
      }
      if (flag)
      {
        #region kusadla
        
          // Only item rows are sorted. Each item is then written back with its protocol children
          // directly below it, so the parent-then-children order the selection code relies on is
          // kept. Children are found by code in the old row order before the table is cleared.
          DataTable dto = dsPolozkyFaktury.Tables[0].Clone();
          DataTable dtp = dsPolozkyFaktury.Tables[0].Clone();
          // Parent rows are collected from the end; their order does not matter because they are
          // sorted next.
          for (int i = dsPolozkyFaktury.Tables[0].Rows.Count - 1; i >= 0; i--)
          {
            if (!(bool)dsPolozkyFaktury.Tables[0].Rows[i]["zjistovak"])
              dto.Rows.Add(dsPolozkyFaktury.Tables[0].Rows[i].ItemArray);
          }


          DataView dv = new DataView();
          dv.Table = dto;
          // AllowColMove is false in the designer, so the display index still equals the table
          // column index used here.
          dv.Sort = dto.Columns[e.ColIndex].ColumnName + " asc";
          dto = dv.ToTable();

          foreach (DataRow dr in dto.Rows)
          {
            dtp.Rows.Add(dr.ItemArray);
            bool nalezenRodic = false;
            // Each parent's children are found in the old row order by locating the parent's kod
            // and copying the following child rows until the next parent.
            foreach (DataRow drb in dsPolozkyFaktury.Tables[0].Rows)
            {
              if ((int)drb["kod"] == (int)dr["kod"])
              {
                nalezenRodic = true;
                continue;
              }
              if (nalezenRodic)
              {
                if ((bool)drb["zjistovak"])
                  dtp.Rows.Add(drb.ItemArray);
                else
                  break;
              }
            }
          }
          // The bound table is cleared and refilled in the new order. The grid keeps its binding
          // and its proposal filter.
          dsPolozkyFaktury.Tables[0].Clear();
          foreach (DataRow dr in dtp.Rows)
            dsPolozkyFaktury.Tables[0].Rows.Add(dr.ItemArray);
        
        #endregion
        dck.HeadingStyle.ForegroundImage = vzes;
        // The next click on the same column sorts descending.
        flag = false;
      }
      else
      {

        // Same rebuild as the ascending branch, with a descending sort.
        DataTable dto = dsPolozkyFaktury.Tables[0].Clone();
        DataTable dtp = dsPolozkyFaktury.Tables[0].Clone();
        for (int i = dsPolozkyFaktury.Tables[0].Rows.Count - 1; i >= 0; i--)
        {
          if (!(bool)dsPolozkyFaktury.Tables[0].Rows[i]["zjistovak"])
            dto.Rows.Add(dsPolozkyFaktury.Tables[0].Rows[i].ItemArray);
        }


        DataView dv = new DataView();
        dv.Table = dto;
        dv.Sort = dto.Columns[e.ColIndex].ColumnName + " desc";
        dto = dv.ToTable();

        foreach (DataRow dr in dto.Rows)
        {
          dtp.Rows.Add(dr.ItemArray);
          bool nalezenRodic = false;
          foreach (DataRow drb in dsPolozkyFaktury.Tables[0].Rows)
          {
            if ((int)drb["kod"] == (int)dr["kod"])
            {
              nalezenRodic = true;
              continue;
            }
            if (nalezenRodic)
            {
              if ((bool)drb["zjistovak"])
                dtp.Rows.Add(drb.ItemArray);
              else
                break;
            }
          }
        }
        dsPolozkyFaktury.Tables[0].Clear();
        foreach (DataRow dr in dtp.Rows)
          dsPolozkyFaktury.Tables[0].Rows.Add(dr.ItemArray);


        
				dck.HeadingStyle.ForegroundImage = sest;
        // The next click on the same column sorts ascending again.
        flag = true;
      }
      dck.HeadingStyle.ForeGroundPicturePosition = C1.Win.C1TrueDBGrid.ForeGroundPicturePositionEnum.RightOfText;
    }

        /// <summary>
        /// Ticks every item and all its child protocols and subcontracts, and sets each item price
        /// to the sum of its children.
        /// </summary>
        private void bVse_Click(object sender, EventArgs e)
        {
            if (fgPolozkyFaktury.DataSource == null)
                return;
          // Rows are addressed through the grid indexer, so with the proposal filter active only
          // the rows the grid shows are visited. The empty-value check ends the loop after them.
          for (int i = 0; i < ((DataSet)fgPolozkyFaktury.DataSource).Tables[0].Rows.Count; i++)
          {
            if (fgPolozkyFaktury[i, "zjistovak"].ToString() == "")
            {
              break;
            }
            if (Convert.ToBoolean(fgPolozkyFaktury[i, "zjistovak"]) == false)
            {
              // The tick column is a string column, so the text "True" is written.
              fgPolozkyFaktury[i, "vyber"] = "True";
              decimal hh = 0;
              for (int j = i + 1; j < ((DataSet)fgPolozkyFaktury.DataSource).Tables[0].Rows.Count; j++)
              {
                if (fgPolozkyFaktury[j, "zjistovak"].ToString() == "")
                {
                  break;
                }
                if (Convert.ToBoolean(fgPolozkyFaktury[j, "zjistovak"]))
                {
                  hh += (decimal)fgPolozkyFaktury[j, "cena"];

                    fgPolozkyFaktury[j, "vyber"] = "true";
                    fgPolozkyFaktury.RefreshRow(j);
                    DataRow jjj = ds.Tables["z_zjist_prot"].Select("kod = " + (int)fgPolozkyFaktury[j, "kod"])[0];
                    jjj["vyber"] = "true";
                    // Unlike the cell-edit path, the subcontracts here are matched by protocol
                    // code only, not by stage.
                    DataRow[] rx = ds.Tables["subdodavky_navrh"].Select("k_zjist_protokol = " + fgPolozkyFaktury[j, "kod"].ToString());
                    foreach (DataRow dr1 in rx)
                    {
                      // Column 4 was just set to "true" on this row, so every matched subcontract
                      // is ticked.
                      dr1["vyber"] = Convert.ToBoolean(fgPolozkyFaktury[j, 4]);
                    }

                }
                else
                {
                  break;
                }
              }
              // The parent price becomes the sum of all its children, both in the grid and in
              // polozky_navrh.
              fgPolozkyFaktury[i, "cena"] = hh;
              DataRow dd = ds.Tables["polozky_navrh"].Select("kod = " + (int)fgPolozkyFaktury[i, "kod"])[0];
              dd["cena"] = hh;
              dd["vyber"] = "true";
            }

            fgPolozkyFaktury.RefreshRow(i);
          }
					// Proposal totals are recomputed once after all rows are processed.
					AktualizaceFakturyPovyberuPolozek();
        }

        /// <summary>
        /// Unticks every item, its children and their subcontracts, and sets each item price to 0.
        /// </summary>
        private void bNic_Click(object sender, EventArgs e)
        {
          if (fgPolozkyFaktury.DataSource == null)
            return;
          for (int i = 0; i < ((DataSet)fgPolozkyFaktury.DataSource).Tables[0].Rows.Count; i++)
          {
            if (fgPolozkyFaktury[i, "zjistovak"].ToString() == "")
            {
              break;
            }
            if (Convert.ToBoolean(fgPolozkyFaktury[i, "zjistovak"]) == false)
            {
              // Parent rows get "False"; their children are cleared in the inner loop.
              fgPolozkyFaktury[i, "vyber"] = "False";
              for (int j = i + 1; j < ((DataSet)fgPolozkyFaktury.DataSource).Tables[0].Rows.Count; j++)
              {
                if (fgPolozkyFaktury[j, "zjistovak"].ToString() == "")
                {
                  break;
                }
                if (Convert.ToBoolean(fgPolozkyFaktury[j, "zjistovak"]))
                {
                    fgPolozkyFaktury[j, "vyber"] = "false";
                    fgPolozkyFaktury.RefreshRow(j);
                    DataRow jjj = ds.Tables["z_zjist_prot"].Select("kod = " + (int)fgPolozkyFaktury[j, "kod"])[0];
                    jjj["vyber"] = "false";
                    DataRow[] rx = ds.Tables["subdodavky_navrh"].Select("k_zjist_protokol = " + fgPolozkyFaktury[j, "kod"].ToString());
                    foreach (DataRow dr1 in rx)
                    {
                      // Column 4 now holds "false", so the matched subcontracts are unticked.
                      dr1["vyber"] = Convert.ToBoolean(fgPolozkyFaktury[j, 4]);
                    }
                }
                else
                {
                  break;
                }
              }
              // Each parent's price is set to 0 in the grid and in polozky_navrh.
              fgPolozkyFaktury[i, "cena"] = 0;
              DataRow dd = ds.Tables["polozky_navrh"].Select("kod = " + (int)fgPolozkyFaktury[i, "kod"])[0];
              dd["cena"] = 0;
              dd["vyber"] = "false";

            }

            fgPolozkyFaktury.RefreshRow(i);
          }
          // With every item unticked, each ticked proposal's total recomputes to 0.
          AktualizaceFakturyPovyberuPolozek();
        }

        /// <summary>
        /// Flips each item's tick. A ticked item is cleared to price 0; an unticked one is ticked
        /// together with all its children and gets their summed price.
        /// </summary>
        private void bInverze_Click(object sender, EventArgs e)
        {
           if (fgPolozkyFaktury.DataSource == null)
            return;
          for (int i = 0; i < ((DataSet)fgPolozkyFaktury.DataSource).Tables[0].Rows.Count; i++)
          {
            if (fgPolozkyFaktury[i, "zjistovak"].ToString() == "")
            {
              break;
            }
            if (Convert.ToBoolean(fgPolozkyFaktury[i, "zjistovak"]) == false)
            {
              // Column 4 is the tick column; its current value decides which way this parent
              // flips.
              if (Convert.ToBoolean(fgPolozkyFaktury[i, 4]) == true)
              {
                fgPolozkyFaktury[i, "vyber"] = "False";
                for (int j = i + 1; j < ((DataSet)fgPolozkyFaktury.DataSource).Tables[0].Rows.Count; j++)
                {
                  if (fgPolozkyFaktury[j, "zjistovak"].ToString() == "")
                  {
                    break;
                  }
                  if (Convert.ToBoolean(fgPolozkyFaktury[j, "zjistovak"]))
                  {
                    fgPolozkyFaktury[j, "vyber"] = "false";
                    fgPolozkyFaktury.RefreshRow(j);
                    DataRow jjj = ds.Tables["z_zjist_prot"].Select("kod = " + (int)fgPolozkyFaktury[j, "kod"])[0];
                    jjj["vyber"] = "false";
                    DataRow[] rx = ds.Tables["subdodavky_navrh"].Select("k_zjist_protokol = " + fgPolozkyFaktury[j, "kod"].ToString());
                    foreach (DataRow dr1 in rx)
                    {
                      dr1["vyber"] = Convert.ToBoolean(fgPolozkyFaktury[j, 4]);
                    }
                  }
                  else
                  {
                    break;
                  }
                }
                fgPolozkyFaktury[i, "cena"] = 0;
                DataRow dd = ds.Tables["polozky_navrh"].Select("kod = " + (int)fgPolozkyFaktury[i, "kod"])[0];
                dd["cena"] = 0;
                dd["vyber"] = "false";
              }
              else
              {
                // An unticked parent is ticked with all its children and gets their summed price,
                // as in bVse_Click.
                fgPolozkyFaktury[i, "vyber"] = "True";
                decimal hh = 0;
                for (int j = i + 1; j < ((DataSet)fgPolozkyFaktury.DataSource).Tables[0].Rows.Count; j++)
                {
                  if (fgPolozkyFaktury[j, "zjistovak"].ToString() == "")
                  {
                    break;
                  }
                  if (Convert.ToBoolean(fgPolozkyFaktury[j, "zjistovak"]))
                  {
                    hh += (decimal)fgPolozkyFaktury[j, "cena"];
                    fgPolozkyFaktury[j, "vyber"] = "true";
                    fgPolozkyFaktury.RefreshRow(j);
                    DataRow jjj = ds.Tables["z_zjist_prot"].Select("kod = " + (int)fgPolozkyFaktury[j, "kod"])[0];
                    jjj["vyber"] = "true";
                    DataRow[] rx = ds.Tables["subdodavky_navrh"].Select("k_zjist_protokol = " + fgPolozkyFaktury[j, "kod"].ToString());
                    foreach (DataRow dr1 in rx)
                    {
                      dr1["vyber"] = Convert.ToBoolean(fgPolozkyFaktury[j, 4]);
                    }
                  }
                  else
                  {
                    break;
                  }
                }
                fgPolozkyFaktury[i, "cena"] = hh;
                DataRow dd = ds.Tables["polozky_navrh"].Select("kod = " + (int)fgPolozkyFaktury[i, "kod"])[0];
                dd["cena"] = hh;
                dd["vyber"] = "true";
              }
            }
            fgPolozkyFaktury.RefreshRow(i);
          }
          // Totals are recomputed once after all parents have been flipped.
          AktualizaceFakturyPovyberuPolozek();
        }


  }
}
