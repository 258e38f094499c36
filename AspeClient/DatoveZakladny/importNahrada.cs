/*
 * Pairs each item of an imported database with an existing record of the active data, or marks it
 * to be created. The items are measurement units, one catalogue entry with its PKV types,
 * partners, units, cost items, languages, databases and cover-sheet types. The constructor extends
 * the caller's tables with pairing columns and binds each imported table to a grid. _NastavFlexy
 * then fills "nove" (the chosen existing code) and "vytvorit" (create) by matching znacka, and
 * builds the lookup DataMaps. Picker dialogs and AfterEdit handlers change single rows and call
 * nastavFlex to recolour them; PKV changes go through vytvorStromPKV, _SparujPKV and
 * nastavHashtablePKV in that order. button1_Click checks every page, copies the "nove" columns
 * into htDZ and importKoef and closes with OK, while timer2 keeps modulDZ.ImportBezi set during
 * the dialog.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient.modulCiselniky;
using AspeClient.Tools;
using AspeSdilene;
using AspeServer.Interface;

namespace AspeClient.DatoveZakladny
{
	/// <summary>
	/// PAROVÁNÍ POLOŽEK V IMPORTU BAZÍ
	/// </summary>	
	public class importNahrada : AspeBaseForm	{
        public System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage65;
        private Panel panel1;
        private Button button1;
        private Button btnPredch;
        private Button btnDal;
        /// <summary>
        /// Each public grid is bound in the constructor to one imported table. Row 0 is the header,
        /// so every loop over grid rows starts at 1. Sorting is switched off for each grid in the
        /// designer.
        /// </summary>
        public C1FlexGrid _flexMJ;
        public C1FlexGrid _flexPKV;
        public C1FlexGrid _flexUtvary;
        public C1FlexGrid _flexCU;
        private SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
        /// <summary>
        /// Active data, the source of every pairing candidate. The constructor adds "nove" and
        /// "vytvorit" to its c_kv_typy, so the PKV type copies taken from it carry those columns
        /// too.
        /// </summary>
        private System.Data.DataSet _dsAktiv;
        /// <summary>
        /// Imported data. Its tables feed the grids, so "nove" and "vytvorit" written through a
        /// grid land directly in these DataRows, and button1_Click reads them back from there into
        /// htDZ.
        /// </summary>
        private System.Data.DataSet _dsDZ;
        /// <summary>
        /// PKV types reached by the tree last built in vytvorStromPKV. A pairing in _flexPKV1 whose
        /// code is not in this table is discarded there.
        /// </summary>
        private System.Data.DataTable _dtPKV;
        private Timer timer1;
        /// <summary>
        /// Choice list of existing PKV types for _flexPKV1. _SparujPKV refills it,
        /// nastavHashtablePKV turns it into the "nove" DataMap, and the Enter-key picker lists all
        /// of it.
        /// </summary>
        private System.Data.DataTable _dtPKV1;
        private System.Data.DataTable _dtPKVHT;
        /// <summary>
        /// Set by button1_Click from the "koeficienty" cell of the first catalogue row. It is false
        /// when the import has no catalogue entry.
        /// </summary>
        public bool importKoef = false;
        public C1FlexGrid _flexPartneri;
        public C1FlexGrid _flexKV;
        private C1FlexGrid _flexPKV1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Result tables filled by button1_Click, each mapping a row number to the chosen "nove"
        /// code: 0 measurement units, 1 catalogue, 2 PKV, 3 partners, 4 units, 5 cost items, 6
        /// languages, 8 databases, 9 cover-sheet types. Slot 7 instead holds "znacka" and "nazev"
        /// of the imported catalogue entry.
        /// </summary>
        public Hashtable[] htDZ = new Hashtable[10];
        /// <summary>
        /// One picker instance is reused for every PKV choice. It is shown non-modally, and timer1
        /// polls it until it is hidden.
        /// </summary>
        private fTreeListPKV _fPkv = new fTreeListPKV();
        private ImageList imageList1;
		private C1.Win.C1FlexGrid.C1FlexGrid _flexJaz;
        private komponenty.hlavickaDialogu hlavickaDialogu1;
        private Panel panel2;
        /// <summary>
        /// Number of idle timer2 ticks before the dialog asks whether the import lock should be
        /// kept.
        /// </summary>
        int PocetOpakovaniZamceniInportu = 30;
        /// <summary>
        /// Existing-entry PKV paths. VytvorCestyA fills the list and KontrolujVzorec reads it.
        /// _NastavFlexy declares a local list of the same name for its grids, which does not touch
        /// this field.
        /// </summary>
        ArrayList al = new ArrayList();        
        TabPage tabPage7;
        private TabPage tabPage8;
        public C1.Win.C1FlexGrid.C1FlexGrid _flexDZ;
        public C1.Win.C1FlexGrid.C1FlexGrid _flexKL;
        /// <summary>
        /// Idle tick counter for timer2_Tick. Clicks on grids or tabs and page changes reset it to
        /// 0.
        /// </summary>
        int repeat = 0;
        Timer timer2;
        /// <summary>
        /// Module whose ImportBezi flag marks an import in progress. The dialog sets the flag on
        /// each timer2 tick and clears it on a cancelled close.
        /// </summary>
        ImodulDatoveZakladny modulDZ;
        /// <summary>
        /// When true, a close without OK skips the confirmation question. timer2_Tick sets it
        /// before it closes the dialog itself.
        /// </summary>
        public bool forceClose = false;
        /// <summary>
        /// Import kind. 0 shows the cost-item page and leaves the catalogue grid enabled. Any other
        /// value hides that page, disables the catalogue grid and lets NajdiStejnyKV take the kv_dz
        /// mapping first.
        /// </summary>
        int typ_importu;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbSpecifikace;

        //Specifikace
        bool isOTSKP;
        bool _jeRozvinuty;
        /// <summary>
        /// Rights flags, true until the constructor finds that the user lacks a right. They control
        /// the "vytvorit" columns and several checks in button1_Click.
        /// </summary>
        bool editovatelnyKV = true;
        bool editovatelnyKamenKV = true;
        bool editovatelnyKL = true;
        /// <summary>
        /// Set by _NastavFlexy when the imported PKV rows repeat a k_typ_pkv. While it is set the
        /// catalogue entry cannot be created.
        /// </summary>
        bool SpatnyKV = false;
        /// <summary>
        /// Specification data passed to the constructor. It may be null, in which case tpSpec is
        /// removed and VolbySpec returns null.
        /// </summary>
        DataSet dsSpec;
        TabPage tpSpec;
        private SdileneCtrls.Expander.AspePanel asPanelSpec1;
        private SdileneCtrls.TextBoxs.AspeRadioButton rdbPrepsat;
        private SdileneCtrls.TextBoxs.AspeRadioButton rdbPonechat;
        private SdileneCtrls.Expander.AspePanel asPanelSpec2;
        private System.Windows.Forms.Label label1;
        private SdileneCtrls.ASPEdbCombo cmbDZ;
        private Label label2;

        /// <summary>
        /// Both datasets are changed in place: columns are added and removed, and pairing values
        /// are written into their rows, so the outcome is also visible in dsDZ and not only in
        /// htDZ.
        /// </summary>
        public importNahrada(System.Data.DataSet dsAktiv, DataSet dsDZ, bool jeRozvinuty, int typ_importu, DataSet dsSpec)
		{
            // Instance Visual Studio
            InitializeComponent();
            // Design-time instances skip all data setup, because the datasets and services exist
            // only at run time.
            if (GetService(typeof(IDesignerHost)) == null)
            {                   
                #region Nastavení filtrů
                // The module reference is taken before anything else, because ImportOTSKP below
                // and the timer and close handlers later all use it.
                modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
                _jeRozvinuty = jeRozvinuty;
                _dsAktiv = _dsAktiv = dsAktiv;
                // Adds columns to the caller's tables, so the same dataset cannot be passed twice:
                // DataColumnCollection.Add throws on a duplicate name.
                _dsAktiv.Tables["c_kv_typy"].Columns.Add("nove", typeof(Int32));
                _dsAktiv.Tables["c_kv_typy"].Columns.Add("vytvorit", typeof(Boolean));
                foreach (DataRow row in _dsAktiv.Tables["c_kv_typy"].Rows)
                {
                    // Each existing PKV type starts paired with itself, so "nove" equals "kod"
                    // until the matching changes it.
                    row["nove"] = row["kod"];
                    row["vytvorit"] = false;
                }                
                // The imported tables keep their own codes. Their "nove" column will hold codes
                // from _dsAktiv.
                _dsDZ = dsDZ;
                // "txt" holds the label of the paired PKV type, shown next to the picker button in
                // _flexPKV1. nastavHashtablePKV fills it and _flexPKV1_CellChanged keeps it
                // current.
                _dsDZ.Tables["c_kv_typy"].Columns.Add("txt", typeof(string));

                // Binding makes each grid edit write straight into the bound DataRow. The grid
                // columns take the table column names, which every later Cols["..."] lookup relies
                // on.
                _flexMJ.DataSource = _dsDZ.Tables["c_mj"];
                _flexKV.DataSource = _dsDZ.Tables["c_kv_seznam"];
                _flexPKV1.DataSource = _dsDZ.Tables["c_kv_typy"];
                // c_utvary loses its vytvorit column. nastavFlex therefore never writes that
                // column for _flexUtvary, and units must always be paired, never created.
                _dsDZ.Tables["c_utvary"].Columns.Remove("vytvorit");
                _flexUtvary.DataSource = _dsDZ.Tables["c_utvary"];
                _flexPartneri.DataSource = _dsDZ.Tables["c_partneri"];
                _flexCU.DataSource = _dsDZ.Tables["d_cu"];
                _flexJaz.DataSource = _dsDZ.Tables["jazyk"];
                _flexDZ.DataSource = _dsDZ.Tables["dz"];
                _flexKL.DataSource = _dsDZ.Tables["c_sr_typy"];

                // CHECKBOX DO SLOUPCE IMPORT
                Hashtable ht = new Hashtable();
                // Maps true and false to the two images, so the three flag columns show icons
                // instead of text. All three columns share the same table.
                ht.Add(true, imageList1.Images[0]);
                ht.Add(false, imageList1.Images[1]);
                _flexKL.Cols["inv_so"].Format = "Yes;No";
                _flexKL.Cols["inv_so"].ImageMap = ht;
                _flexKL.Cols["inv_so"].ImageAndText = false;
                _flexKL.Cols["inv_so"].ImageAlign = ImageAlignEnum.CenterCenter;
                _flexKL.Cols["inv_ps"].Format = "Yes;No";
                _flexKL.Cols["inv_ps"].ImageMap = ht;
                _flexKL.Cols["inv_ps"].ImageAndText = false;
                _flexKL.Cols["inv_ps"].ImageAlign = ImageAlignEnum.CenterCenter;
                _flexKL.Cols["odpady"].Format = "Yes;No";
                _flexKL.Cols["odpady"].ImageMap = ht;
                _flexKL.Cols["odpady"].ImageAndText = false;
                _flexKL.Cols["odpady"].ImageAlign = ImageAlignEnum.CenterCenter;
                // PRÁVA PRO EDITACI NA FLEXECH
                ISecurity sec = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity;
                // Rights are checked against the "rezim" application setting. A missing right
                // switches the matching flag off, and nothing switches it back on.
                if (!sec.RoleAktualnihoUzivateleObsahuje("CIS_KV_new", ConfigurationSettings.AppSettings["rezim"]))
                {
                    editovatelnyKV = false;
                }
                if (!sec.RoleAktualnihoUzivateleObsahuje("CIS_SRV_new", ConfigurationSettings.AppSettings["rezim"]))
                {
                    editovatelnyKL = false;
                }
                // Both KL flags depend on the same CIS_SRV_new right.
                if (!sec.RoleAktualnihoUzivateleObsahuje("CIS_SRV_new", ConfigurationSettings.AppSettings["rezim"]))
                {
                    editovatelnyKamenKV = false;
                }
                this.typ_importu = typ_importu;
                // The tabPage6 page is shown only for typ_importu 0.
                if (typ_importu != 0)
                {
                    if (tabControl1.TabPages.Contains(tabPage6))
                        tabControl1.TabPages.Remove(tabPage6);
                }
                else
                {
                    if (!tabControl1.TabPages.Contains(tabPage6))
                        tabControl1.TabPages.Add(tabPage6);
                }
                // dsSpec may be null. NastavSpecifikace handles that case by removing tpSpec, the
                // last page.
                NastavSpecifikace(dsSpec);
                isOTSKP = modulDZ.ImportOTSKP();
            }
        }
       #endregion

        /// <summary>
        /// Returns null when there is no specification data or cbSpecifikace is checked. Otherwise
        /// returns { auto, znacka, k_dz }. znacka is set only when rdbPonechat is chosen. k_dz
        /// comes from cmbDZ when that panel is enabled, otherwise from the first dz_specifikace
        /// row.
        /// </summary>
        public object[] VolbySpec
        {
            get
            {
                // This is the same emptiness test as in NastavSpecifikace, so the result is null
                // whenever that method removed the page for lack of data.
                if (dsSpec == null || (dsSpec.Tables["dz_specifikace"].Rows.Count == 0 && dsSpec.Tables["d_str_dz"].Rows.Count == 0))
                {
                    return null;
                }
                else
                {
                    if (cbSpecifikace.Checked)
                        return null;
                    else
                    {
                        bool auto = false;
                        object znacka = null;
                        if (asPanelSpec1.Enabled)
                        {
                            if (rdbPonechat.Checked)
                            {
                                auto = false;
                                // Reads the first d_vazby_spec row. The panel is enabled only when
                                // that row exists and has a znacka, which is the test applied both
                                // by NastavSpecifikace and by cbSpecifikace_CheckedChanged.
                                znacka = dsSpec.Tables["d_vazby_spec"].Rows[0]["znacka"];
                            }
                            else
                            {
                                auto = true;
                            }
                        }
                        int k_dz;
                        if (asPanelSpec2.Enabled)
                        {
                            // After a successful OK this is a real code, because button1_Click
                            // refuses -1 while this panel is enabled.
                            k_dz = cmbDZ.VybranaHodnota;
                        }
                        else
                        {
                            // This branch runs with the panel disabled only when dz_specifikace
                            // has rows. An empty dz_specifikace with d_str_dz rows enables the
                            // panel, and both tables empty returned null above.
                            k_dz = (int)dsSpec.Tables["dz_specifikace"].Rows[0]["kod"];
                        }
                        return new object[] { auto, znacka, k_dz };
                    }
                }
            }
        }

        #region Dispose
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
		#endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. Pages are added in the order tabPage1, tabPage3, tabPage4, tabPage5,
        /// tabPage6, tabPage65, tabPage7, tabPage8, tpSpec, which gives the indexes that
        /// button1_Click selects. Every grid Click goes to tabControl1_Click to reset the idle
        /// count, and timer2 ticks every 30000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(importNahrada));
            this.tabControl1 = new SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this._flexMJ = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this._flexPKV1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this._flexPKV = new C1.Win.C1FlexGrid.C1FlexGrid();
            this._flexKV = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this._flexPartneri = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this._flexUtvary = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this._flexCU = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage65 = new System.Windows.Forms.TabPage();
            this._flexJaz = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this._flexDZ = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this._flexKL = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tpSpec = new System.Windows.Forms.TabPage();
            this.cbSpecifikace = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelSpec2 = new SdileneCtrls.Expander.AspePanel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbDZ = new SdileneCtrls.ASPEdbCombo(this.components);
            this.asPanelSpec1 = new SdileneCtrls.Expander.AspePanel();
            this.label2 = new System.Windows.Forms.Label();
            this.rdbPrepsat = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rdbPonechat = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.btnPredch = new System.Windows.Forms.Button();
            this.btnDal = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.hlavickaDialogu1 = new komponenty.hlavickaDialogu();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._flexMJ)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._flexPKV1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._flexPKV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._flexKV)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._flexPartneri)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._flexUtvary)).BeginInit();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._flexCU)).BeginInit();
            this.tabPage65.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._flexJaz)).BeginInit();
            this.tabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._flexDZ)).BeginInit();
            this.tabPage8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._flexKL)).BeginInit();
            this.tpSpec.SuspendLayout();
            this.asPanelSpec2.SuspendLayout();
            this.asPanelSpec1.SuspendLayout();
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
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage65);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tpSpec);
            this.errorProvider.SetError(this.tabControl1, resources.GetString("tabControl1.Error"));
            this.helpProvider.SetHelpKeyword(this.tabControl1, resources.GetString("tabControl1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControl1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabControl1, resources.GetString("tabControl1.HelpString"));
            this.tabControl1.HotTrack = true;
            this.errorProvider.SetIconAlignment(this.tabControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControl1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabControl1, ((int)(resources.GetObject("tabControl1.IconPadding"))));
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 8;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectionChanged);
            this.tabControl1.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this._flexMJ);
            this.tabPage1.Cursor = System.Windows.Forms.Cursors.Default;
            this.errorProvider.SetError(this.tabPage1, resources.GetString("tabPage1.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPage1, resources.GetString("tabPage1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPage1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPage1, resources.GetString("tabPage1.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPage1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPage1, ((int)(resources.GetObject("tabPage1.IconPadding"))));
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            // 
            // _flexMJ
            // 
            resources.ApplyResources(this._flexMJ, "_flexMJ");
            this._flexMJ.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this._flexMJ.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this._flexMJ, resources.GetString("_flexMJ.Error"));
            this.helpProvider.SetHelpKeyword(this._flexMJ, resources.GetString("_flexMJ.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this._flexMJ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_flexMJ.HelpNavigator"))));
            this.helpProvider.SetHelpString(this._flexMJ, resources.GetString("_flexMJ.HelpString"));
            this.errorProvider.SetIconAlignment(this._flexMJ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_flexMJ.IconAlignment"))));
            this.errorProvider.SetIconPadding(this._flexMJ, ((int)(resources.GetObject("_flexMJ.IconPadding"))));
            this._flexMJ.Name = "_flexMJ";
            this._flexMJ.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this._flexMJ, ((bool)(resources.GetObject("_flexMJ.ShowHelp"))));
            this._flexMJ.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTip(this._flexMJ, resources.GetString("_flexMJ.ToolTip"));
            this.toolTip.SetToolTipTitle(this._flexMJ, resources.GetString("_flexMJ.ToolTipTitle"));
            this._flexMJ.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexMJ_AfterEdit);
            this._flexMJ.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexMJ_CellButtonClick);
            this._flexMJ.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.panel2);
            this.tabPage3.Controls.Add(this._flexKV);
            this.errorProvider.SetError(this.tabPage3, resources.GetString("tabPage3.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPage3, resources.GetString("tabPage3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPage3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPage3, resources.GetString("tabPage3.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPage3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPage3, ((int)(resources.GetObject("tabPage3.IconPadding"))));
            this.tabPage3.Name = "tabPage3";
            this.helpProvider.SetShowHelp(this.tabPage3, ((bool)(resources.GetObject("tabPage3.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPage3, resources.GetString("tabPage3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPage3, resources.GetString("tabPage3.ToolTipTitle"));
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this._flexPKV1);
            this.panel2.Controls.Add(this._flexPKV);
            this.errorProvider.SetError(this.panel2, resources.GetString("panel2.Error"));
            this.helpProvider.SetHelpKeyword(this.panel2, resources.GetString("panel2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel2, resources.GetString("panel2.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel2, ((int)(resources.GetObject("panel2.IconPadding"))));
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // _flexPKV1
            // 
            resources.ApplyResources(this._flexPKV1, "_flexPKV1");
            this._flexPKV1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this._flexPKV1.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this._flexPKV1, resources.GetString("_flexPKV1.Error"));
            this.helpProvider.SetHelpKeyword(this._flexPKV1, resources.GetString("_flexPKV1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this._flexPKV1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_flexPKV1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this._flexPKV1, resources.GetString("_flexPKV1.HelpString"));
            this.errorProvider.SetIconAlignment(this._flexPKV1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_flexPKV1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this._flexPKV1, ((int)(resources.GetObject("_flexPKV1.IconPadding"))));
            this._flexPKV1.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this._flexPKV1.Name = "_flexPKV1";
            this._flexPKV1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this._flexPKV1, ((bool)(resources.GetObject("_flexPKV1.ShowHelp"))));
            this._flexPKV1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTip(this._flexPKV1, resources.GetString("_flexPKV1.ToolTip"));
            this.toolTip.SetToolTipTitle(this._flexPKV1, resources.GetString("_flexPKV1.ToolTipTitle"));
            this._flexPKV1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexPKV1_AfterEdit);
            this._flexPKV1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexPKV1_CellButtonClick);
            this._flexPKV1.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this._flexPKV1_KeyDownEdit);
            this._flexPKV1.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexPKV1_CellChanged);
            this._flexPKV1.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // _flexPKV
            // 
            resources.ApplyResources(this._flexPKV, "_flexPKV");
            this._flexPKV.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this._flexPKV.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this._flexPKV, resources.GetString("_flexPKV.Error"));
            this._flexPKV.ExtendLastCol = true;
            this.helpProvider.SetHelpKeyword(this._flexPKV, resources.GetString("_flexPKV.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this._flexPKV, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_flexPKV.HelpNavigator"))));
            this.helpProvider.SetHelpString(this._flexPKV, resources.GetString("_flexPKV.HelpString"));
            this.errorProvider.SetIconAlignment(this._flexPKV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_flexPKV.IconAlignment"))));
            this.errorProvider.SetIconPadding(this._flexPKV, ((int)(resources.GetObject("_flexPKV.IconPadding"))));
            this._flexPKV.Name = "_flexPKV";
            this._flexPKV.Rows.Count = 1;
            this._flexPKV.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this._flexPKV, ((bool)(resources.GetObject("_flexPKV.ShowHelp"))));
            this._flexPKV.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTip(this._flexPKV, resources.GetString("_flexPKV.ToolTip"));
            this.toolTip.SetToolTipTitle(this._flexPKV, resources.GetString("_flexPKV.ToolTipTitle"));
            this._flexPKV.Tree.Column = 2;
            this._flexPKV.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexPKV_CellButtonClick_1);
            this._flexPKV.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // _flexKV
            // 
            resources.ApplyResources(this._flexKV, "_flexKV");
            this._flexKV.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this._flexKV.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this._flexKV, resources.GetString("_flexKV.Error"));
            this.helpProvider.SetHelpKeyword(this._flexKV, resources.GetString("_flexKV.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this._flexKV, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_flexKV.HelpNavigator"))));
            this.helpProvider.SetHelpString(this._flexKV, resources.GetString("_flexKV.HelpString"));
            this.errorProvider.SetIconAlignment(this._flexKV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_flexKV.IconAlignment"))));
            this.errorProvider.SetIconPadding(this._flexKV, ((int)(resources.GetObject("_flexKV.IconPadding"))));
            this._flexKV.Name = "_flexKV";
            this._flexKV.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this._flexKV, ((bool)(resources.GetObject("_flexKV.ShowHelp"))));
            this._flexKV.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTip(this._flexKV, resources.GetString("_flexKV.ToolTip"));
            this.toolTip.SetToolTipTitle(this._flexKV, resources.GetString("_flexKV.ToolTipTitle"));
            this._flexKV.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexKV_AfterEdit);
            this._flexKV.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexKV_CellButtonClick);
            this._flexKV.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Controls.Add(this._flexPartneri);
            this.errorProvider.SetError(this.tabPage4, resources.GetString("tabPage4.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPage4, resources.GetString("tabPage4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPage4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPage4, resources.GetString("tabPage4.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPage4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPage4, ((int)(resources.GetObject("tabPage4.IconPadding"))));
            this.tabPage4.Name = "tabPage4";
            this.helpProvider.SetShowHelp(this.tabPage4, ((bool)(resources.GetObject("tabPage4.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPage4, resources.GetString("tabPage4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPage4, resources.GetString("tabPage4.ToolTipTitle"));
            // 
            // _flexPartneri
            // 
            resources.ApplyResources(this._flexPartneri, "_flexPartneri");
            this._flexPartneri.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this._flexPartneri.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this._flexPartneri, resources.GetString("_flexPartneri.Error"));
            this.helpProvider.SetHelpKeyword(this._flexPartneri, resources.GetString("_flexPartneri.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this._flexPartneri, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_flexPartneri.HelpNavigator"))));
            this.helpProvider.SetHelpString(this._flexPartneri, resources.GetString("_flexPartneri.HelpString"));
            this.errorProvider.SetIconAlignment(this._flexPartneri, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_flexPartneri.IconAlignment"))));
            this.errorProvider.SetIconPadding(this._flexPartneri, ((int)(resources.GetObject("_flexPartneri.IconPadding"))));
            this._flexPartneri.Name = "_flexPartneri";
            this._flexPartneri.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this._flexPartneri, ((bool)(resources.GetObject("_flexPartneri.ShowHelp"))));
            this._flexPartneri.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTip(this._flexPartneri, resources.GetString("_flexPartneri.ToolTip"));
            this.toolTip.SetToolTipTitle(this._flexPartneri, resources.GetString("_flexPartneri.ToolTipTitle"));
            this._flexPartneri.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexPartneri_AfterEdit);
            this._flexPartneri.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexPartneri_CellButtonClick);
            this._flexPartneri.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // tabPage5
            // 
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Controls.Add(this._flexUtvary);
            this.errorProvider.SetError(this.tabPage5, resources.GetString("tabPage5.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPage5, resources.GetString("tabPage5.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPage5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage5.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPage5, resources.GetString("tabPage5.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPage5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage5.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPage5, ((int)(resources.GetObject("tabPage5.IconPadding"))));
            this.tabPage5.Name = "tabPage5";
            this.helpProvider.SetShowHelp(this.tabPage5, ((bool)(resources.GetObject("tabPage5.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPage5, resources.GetString("tabPage5.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPage5, resources.GetString("tabPage5.ToolTipTitle"));
            // 
            // _flexUtvary
            // 
            resources.ApplyResources(this._flexUtvary, "_flexUtvary");
            this._flexUtvary.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this._flexUtvary.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this._flexUtvary, resources.GetString("_flexUtvary.Error"));
            this.helpProvider.SetHelpKeyword(this._flexUtvary, resources.GetString("_flexUtvary.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this._flexUtvary, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_flexUtvary.HelpNavigator"))));
            this.helpProvider.SetHelpString(this._flexUtvary, resources.GetString("_flexUtvary.HelpString"));
            this.errorProvider.SetIconAlignment(this._flexUtvary, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_flexUtvary.IconAlignment"))));
            this.errorProvider.SetIconPadding(this._flexUtvary, ((int)(resources.GetObject("_flexUtvary.IconPadding"))));
            this._flexUtvary.Name = "_flexUtvary";
            this._flexUtvary.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this._flexUtvary, ((bool)(resources.GetObject("_flexUtvary.ShowHelp"))));
            this._flexUtvary.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTip(this._flexUtvary, resources.GetString("_flexUtvary.ToolTip"));
            this.toolTip.SetToolTipTitle(this._flexUtvary, resources.GetString("_flexUtvary.ToolTipTitle"));
            this._flexUtvary.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexUtvary_AfterEdit);
            this._flexUtvary.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexUtvary_CellButtonClick);
            this._flexUtvary.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // tabPage6
            // 
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Controls.Add(this._flexCU);
            this.errorProvider.SetError(this.tabPage6, resources.GetString("tabPage6.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPage6, resources.GetString("tabPage6.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPage6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage6.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPage6, resources.GetString("tabPage6.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPage6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage6.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPage6, ((int)(resources.GetObject("tabPage6.IconPadding"))));
            this.tabPage6.Name = "tabPage6";
            this.helpProvider.SetShowHelp(this.tabPage6, ((bool)(resources.GetObject("tabPage6.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPage6, resources.GetString("tabPage6.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPage6, resources.GetString("tabPage6.ToolTipTitle"));
            // 
            // _flexCU
            // 
            resources.ApplyResources(this._flexCU, "_flexCU");
            this._flexCU.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this._flexCU.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this._flexCU, resources.GetString("_flexCU.Error"));
            this.helpProvider.SetHelpKeyword(this._flexCU, resources.GetString("_flexCU.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this._flexCU, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_flexCU.HelpNavigator"))));
            this.helpProvider.SetHelpString(this._flexCU, resources.GetString("_flexCU.HelpString"));
            this.errorProvider.SetIconAlignment(this._flexCU, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_flexCU.IconAlignment"))));
            this.errorProvider.SetIconPadding(this._flexCU, ((int)(resources.GetObject("_flexCU.IconPadding"))));
            this._flexCU.Name = "_flexCU";
            this._flexCU.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this._flexCU, ((bool)(resources.GetObject("_flexCU.ShowHelp"))));
            this._flexCU.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTip(this._flexCU, resources.GetString("_flexCU.ToolTip"));
            this.toolTip.SetToolTipTitle(this._flexCU, resources.GetString("_flexCU.ToolTipTitle"));
            this._flexCU.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexCU_AfterEdit);
            this._flexCU.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // tabPage65
            // 
            resources.ApplyResources(this.tabPage65, "tabPage65");
            this.tabPage65.Controls.Add(this._flexJaz);
            this.errorProvider.SetError(this.tabPage65, resources.GetString("tabPage65.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPage65, resources.GetString("tabPage65.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPage65, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage65.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPage65, resources.GetString("tabPage65.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPage65, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage65.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPage65, ((int)(resources.GetObject("tabPage65.IconPadding"))));
            this.tabPage65.Name = "tabPage65";
            this.helpProvider.SetShowHelp(this.tabPage65, ((bool)(resources.GetObject("tabPage65.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPage65, resources.GetString("tabPage65.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPage65, resources.GetString("tabPage65.ToolTipTitle"));
            // 
            // _flexJaz
            // 
            resources.ApplyResources(this._flexJaz, "_flexJaz");
            this._flexJaz.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this._flexJaz.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this._flexJaz, resources.GetString("_flexJaz.Error"));
            this.helpProvider.SetHelpKeyword(this._flexJaz, resources.GetString("_flexJaz.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this._flexJaz, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_flexJaz.HelpNavigator"))));
            this.helpProvider.SetHelpString(this._flexJaz, resources.GetString("_flexJaz.HelpString"));
            this.errorProvider.SetIconAlignment(this._flexJaz, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_flexJaz.IconAlignment"))));
            this.errorProvider.SetIconPadding(this._flexJaz, ((int)(resources.GetObject("_flexJaz.IconPadding"))));
            this._flexJaz.Name = "_flexJaz";
            this._flexJaz.Rows.Count = 1;
            this._flexJaz.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this._flexJaz, ((bool)(resources.GetObject("_flexJaz.ShowHelp"))));
            this._flexJaz.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTip(this._flexJaz, resources.GetString("_flexJaz.ToolTip"));
            this.toolTip.SetToolTipTitle(this._flexJaz, resources.GetString("_flexJaz.ToolTipTitle"));
            this._flexJaz.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexJaz_AfterEdit);
            this._flexJaz.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // tabPage7
            // 
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Controls.Add(this._flexDZ);
            this.errorProvider.SetError(this.tabPage7, resources.GetString("tabPage7.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPage7, resources.GetString("tabPage7.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPage7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage7.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPage7, resources.GetString("tabPage7.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPage7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage7.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPage7, ((int)(resources.GetObject("tabPage7.IconPadding"))));
            this.tabPage7.Name = "tabPage7";
            this.helpProvider.SetShowHelp(this.tabPage7, ((bool)(resources.GetObject("tabPage7.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPage7, resources.GetString("tabPage7.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPage7, resources.GetString("tabPage7.ToolTipTitle"));
            // 
            // _flexDZ
            // 
            resources.ApplyResources(this._flexDZ, "_flexDZ");
            this._flexDZ.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this._flexDZ.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this._flexDZ, resources.GetString("_flexDZ.Error"));
            this.helpProvider.SetHelpKeyword(this._flexDZ, resources.GetString("_flexDZ.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this._flexDZ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_flexDZ.HelpNavigator"))));
            this.helpProvider.SetHelpString(this._flexDZ, resources.GetString("_flexDZ.HelpString"));
            this.errorProvider.SetIconAlignment(this._flexDZ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_flexDZ.IconAlignment"))));
            this.errorProvider.SetIconPadding(this._flexDZ, ((int)(resources.GetObject("_flexDZ.IconPadding"))));
            this._flexDZ.Name = "_flexDZ";
            this._flexDZ.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this._flexDZ, ((bool)(resources.GetObject("_flexDZ.ShowHelp"))));
            this._flexDZ.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTip(this._flexDZ, resources.GetString("_flexDZ.ToolTip"));
            this.toolTip.SetToolTipTitle(this._flexDZ, resources.GetString("_flexDZ.ToolTipTitle"));
            this._flexDZ.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // tabPage8
            // 
            resources.ApplyResources(this.tabPage8, "tabPage8");
            this.tabPage8.Controls.Add(this._flexKL);
            this.errorProvider.SetError(this.tabPage8, resources.GetString("tabPage8.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPage8, resources.GetString("tabPage8.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPage8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage8.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPage8, resources.GetString("tabPage8.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPage8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage8.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPage8, ((int)(resources.GetObject("tabPage8.IconPadding"))));
            this.tabPage8.Name = "tabPage8";
            this.helpProvider.SetShowHelp(this.tabPage8, ((bool)(resources.GetObject("tabPage8.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPage8, resources.GetString("tabPage8.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPage8, resources.GetString("tabPage8.ToolTipTitle"));
            // 
            // _flexKL
            // 
            resources.ApplyResources(this._flexKL, "_flexKL");
            this._flexKL.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this._flexKL.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this._flexKL, resources.GetString("_flexKL.Error"));
            this.helpProvider.SetHelpKeyword(this._flexKL, resources.GetString("_flexKL.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this._flexKL, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_flexKL.HelpNavigator"))));
            this.helpProvider.SetHelpString(this._flexKL, resources.GetString("_flexKL.HelpString"));
            this.errorProvider.SetIconAlignment(this._flexKL, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_flexKL.IconAlignment"))));
            this.errorProvider.SetIconPadding(this._flexKL, ((int)(resources.GetObject("_flexKL.IconPadding"))));
            this._flexKL.Name = "_flexKL";
            this._flexKL.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this._flexKL, ((bool)(resources.GetObject("_flexKL.ShowHelp"))));
            this._flexKL.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTip(this._flexKL, resources.GetString("_flexKL.ToolTip"));
            this.toolTip.SetToolTipTitle(this._flexKL, resources.GetString("_flexKL.ToolTipTitle"));
            this._flexKL.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexKL_AfterEdit);
            this._flexKL.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this._flexKL_CellButtonClick);
            this._flexKL.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // tpSpec
            // 
            resources.ApplyResources(this.tpSpec, "tpSpec");
            this.tpSpec.Controls.Add(this.cbSpecifikace);
            this.tpSpec.Controls.Add(this.asPanelSpec2);
            this.tpSpec.Controls.Add(this.asPanelSpec1);
            this.errorProvider.SetError(this.tpSpec, resources.GetString("tpSpec.Error"));
            this.helpProvider.SetHelpKeyword(this.tpSpec, resources.GetString("tpSpec.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tpSpec, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tpSpec.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tpSpec, resources.GetString("tpSpec.HelpString"));
            this.errorProvider.SetIconAlignment(this.tpSpec, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tpSpec.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tpSpec, ((int)(resources.GetObject("tpSpec.IconPadding"))));
            this.tpSpec.Name = "tpSpec";
            this.helpProvider.SetShowHelp(this.tpSpec, ((bool)(resources.GetObject("tpSpec.ShowHelp"))));
            this.toolTip.SetToolTip(this.tpSpec, resources.GetString("tpSpec.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tpSpec, resources.GetString("tpSpec.ToolTipTitle"));
            // 
            // cbSpecifikace
            // 
            resources.ApplyResources(this.cbSpecifikace, "cbSpecifikace");
            this.errorProvider.SetError(this.cbSpecifikace, resources.GetString("cbSpecifikace.Error"));
            this.helpProvider.SetHelpKeyword(this.cbSpecifikace, resources.GetString("cbSpecifikace.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cbSpecifikace, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbSpecifikace.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cbSpecifikace, resources.GetString("cbSpecifikace.HelpString"));
            this.errorProvider.SetIconAlignment(this.cbSpecifikace, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbSpecifikace.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbSpecifikace, ((int)(resources.GetObject("cbSpecifikace.IconPadding"))));
            this.cbSpecifikace.Name = "cbSpecifikace";
            this.helpProvider.SetShowHelp(this.cbSpecifikace, ((bool)(resources.GetObject("cbSpecifikace.ShowHelp"))));
            this.toolTip.SetToolTip(this.cbSpecifikace, resources.GetString("cbSpecifikace.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cbSpecifikace, resources.GetString("cbSpecifikace.ToolTipTitle"));
            this.cbSpecifikace.UseVisualStyleBackColor = true;
            this.cbSpecifikace.CheckedChanged += new System.EventHandler(this.cbSpecifikace_CheckedChanged);
            // 
            // asPanelSpec2
            // 
            resources.ApplyResources(this.asPanelSpec2, "asPanelSpec2");
            this.asPanelSpec2.BackColor = System.Drawing.Color.White;
            this.asPanelSpec2.Controls.Add(this.label1);
            this.asPanelSpec2.Controls.Add(this.cmbDZ);
            this.errorProvider.SetError(this.asPanelSpec2, resources.GetString("asPanelSpec2.Error"));
            this.asPanelSpec2.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelSpec2, resources.GetString("asPanelSpec2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelSpec2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelSpec2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelSpec2, resources.GetString("asPanelSpec2.HelpString"));
            this.asPanelSpec2.HomeLocation = new System.Drawing.Point(16, 164);
            this.asPanelSpec2.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.asPanelSpec2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelSpec2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelSpec2, ((int)(resources.GetObject("asPanelSpec2.IconPadding"))));
            this.asPanelSpec2.Name = "asPanelSpec2";
            this.helpProvider.SetShowHelp(this.asPanelSpec2, ((bool)(resources.GetObject("asPanelSpec2.ShowHelp"))));
            this.toolTip.SetToolTip(this.asPanelSpec2, resources.GetString("asPanelSpec2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.asPanelSpec2, resources.GetString("asPanelSpec2.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // cmbDZ
            // 
            resources.ApplyResources(this.cmbDZ, "cmbDZ");
            this.cmbDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.cmbDZ, resources.GetString("cmbDZ.Error"));
            this.cmbDZ.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cmbDZ, resources.GetString("cmbDZ.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cmbDZ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cmbDZ.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cmbDZ, resources.GetString("cmbDZ.HelpString"));
            this.errorProvider.SetIconAlignment(this.cmbDZ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbDZ.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cmbDZ, ((int)(resources.GetObject("cmbDZ.IconPadding"))));
            this.cmbDZ.Name = "cmbDZ";
            this.helpProvider.SetShowHelp(this.cmbDZ, ((bool)(resources.GetObject("cmbDZ.ShowHelp"))));
            this.toolTip.SetToolTip(this.cmbDZ, resources.GetString("cmbDZ.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cmbDZ, resources.GetString("cmbDZ.ToolTipTitle"));
            // 
            // asPanelSpec1
            // 
            resources.ApplyResources(this.asPanelSpec1, "asPanelSpec1");
            this.asPanelSpec1.BackColor = System.Drawing.Color.White;
            this.asPanelSpec1.Controls.Add(this.label2);
            this.asPanelSpec1.Controls.Add(this.rdbPrepsat);
            this.asPanelSpec1.Controls.Add(this.rdbPonechat);
            this.errorProvider.SetError(this.asPanelSpec1, resources.GetString("asPanelSpec1.Error"));
            this.asPanelSpec1.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelSpec1, resources.GetString("asPanelSpec1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelSpec1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelSpec1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelSpec1, resources.GetString("asPanelSpec1.HelpString"));
            this.asPanelSpec1.HomeLocation = new System.Drawing.Point(16, 42);
            this.asPanelSpec1.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.asPanelSpec1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelSpec1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelSpec1, ((int)(resources.GetObject("asPanelSpec1.IconPadding"))));
            this.asPanelSpec1.Name = "asPanelSpec1";
            this.helpProvider.SetShowHelp(this.asPanelSpec1, ((bool)(resources.GetObject("asPanelSpec1.ShowHelp"))));
            this.toolTip.SetToolTip(this.asPanelSpec1, resources.GetString("asPanelSpec1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.asPanelSpec1, resources.GetString("asPanelSpec1.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.helpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // rdbPrepsat
            // 
            resources.ApplyResources(this.rdbPrepsat, "rdbPrepsat");
            this.errorProvider.SetError(this.rdbPrepsat, resources.GetString("rdbPrepsat.Error"));
            this.helpProvider.SetHelpKeyword(this.rdbPrepsat, resources.GetString("rdbPrepsat.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rdbPrepsat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rdbPrepsat.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rdbPrepsat, resources.GetString("rdbPrepsat.HelpString"));
            this.errorProvider.SetIconAlignment(this.rdbPrepsat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdbPrepsat.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rdbPrepsat, ((int)(resources.GetObject("rdbPrepsat.IconPadding"))));
            this.rdbPrepsat.Name = "rdbPrepsat";
            this.helpProvider.SetShowHelp(this.rdbPrepsat, ((bool)(resources.GetObject("rdbPrepsat.ShowHelp"))));
            this.toolTip.SetToolTip(this.rdbPrepsat, resources.GetString("rdbPrepsat.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rdbPrepsat, resources.GetString("rdbPrepsat.ToolTipTitle"));
            this.rdbPrepsat.UseVisualStyleBackColor = true;
            // 
            // rdbPonechat
            // 
            resources.ApplyResources(this.rdbPonechat, "rdbPonechat");
            this.errorProvider.SetError(this.rdbPonechat, resources.GetString("rdbPonechat.Error"));
            this.helpProvider.SetHelpKeyword(this.rdbPonechat, resources.GetString("rdbPonechat.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rdbPonechat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rdbPonechat.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rdbPonechat, resources.GetString("rdbPonechat.HelpString"));
            this.errorProvider.SetIconAlignment(this.rdbPonechat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdbPonechat.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rdbPonechat, ((int)(resources.GetObject("rdbPonechat.IconPadding"))));
            this.rdbPonechat.Name = "rdbPonechat";
            this.helpProvider.SetShowHelp(this.rdbPonechat, ((bool)(resources.GetObject("rdbPonechat.ShowHelp"))));
            this.toolTip.SetToolTip(this.rdbPonechat, resources.GetString("rdbPonechat.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rdbPonechat, resources.GetString("rdbPonechat.ToolTipTitle"));
            this.rdbPonechat.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.btnPredch);
            this.panel1.Controls.Add(this.btnDal);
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
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.errorProvider.SetError(this.button1, resources.GetString("button1.Error"));
            this.helpProvider.SetHelpKeyword(this.button1, resources.GetString("button1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button1, resources.GetString("button1.HelpString"));
            this.errorProvider.SetIconAlignment(this.button1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.button1, ((int)(resources.GetObject("button1.IconPadding"))));
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnPredch
            // 
            resources.ApplyResources(this.btnPredch, "btnPredch");
            this.errorProvider.SetError(this.btnPredch, resources.GetString("btnPredch.Error"));
            this.helpProvider.SetHelpKeyword(this.btnPredch, resources.GetString("btnPredch.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnPredch, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnPredch.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnPredch, resources.GetString("btnPredch.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnPredch, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnPredch.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnPredch, ((int)(resources.GetObject("btnPredch.IconPadding"))));
            this.btnPredch.Name = "btnPredch";
            this.helpProvider.SetShowHelp(this.btnPredch, ((bool)(resources.GetObject("btnPredch.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnPredch, resources.GetString("btnPredch.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btnPredch, resources.GetString("btnPredch.ToolTipTitle"));
            this.btnPredch.Click += new System.EventHandler(this.btnPredch_Click);
            // 
            // btnDal
            // 
            resources.ApplyResources(this.btnDal, "btnDal");
            this.errorProvider.SetError(this.btnDal, resources.GetString("btnDal.Error"));
            this.helpProvider.SetHelpKeyword(this.btnDal, resources.GetString("btnDal.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnDal, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnDal.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnDal, resources.GetString("btnDal.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnDal, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnDal.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnDal, ((int)(resources.GetObject("btnDal.IconPadding"))));
            this.btnDal.Name = "btnDal";
            this.helpProvider.SetShowHelp(this.btnDal, ((bool)(resources.GetObject("btnDal.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnDal, resources.GetString("btnDal.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btnDal, resources.GetString("btnDal.ToolTipTitle"));
            this.btnDal.Click += new System.EventHandler(this.btnDal_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // hlavickaDialogu1
            // 
            resources.ApplyResources(this.hlavickaDialogu1, "hlavickaDialogu1");
            this.hlavickaDialogu1.BackColor = System.Drawing.Color.White;
            this.hlavickaDialogu1.Caption = "Měrné jednotky";
            this.hlavickaDialogu1.Content = "";
            this.errorProvider.SetError(this.hlavickaDialogu1, resources.GetString("hlavickaDialogu1.Error"));
            this.helpProvider.SetHelpKeyword(this.hlavickaDialogu1, resources.GetString("hlavickaDialogu1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.hlavickaDialogu1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("hlavickaDialogu1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.hlavickaDialogu1, resources.GetString("hlavickaDialogu1.HelpString"));
            this.errorProvider.SetIconAlignment(this.hlavickaDialogu1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("hlavickaDialogu1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.hlavickaDialogu1, ((int)(resources.GetObject("hlavickaDialogu1.IconPadding"))));
            this.hlavickaDialogu1.Name = "hlavickaDialogu1";
            this.helpProvider.SetShowHelp(this.hlavickaDialogu1, ((bool)(resources.GetObject("hlavickaDialogu1.ShowHelp"))));
            this.toolTip.SetToolTip(this.hlavickaDialogu1, resources.GetString("hlavickaDialogu1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.hlavickaDialogu1, resources.GetString("hlavickaDialogu1.ToolTipTitle"));
            // 
            // timer2
            // 
            this.timer2.Interval = 30000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // importNahrada
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.hlavickaDialogu1);
            this.Controls.Add(this.panel1);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "importNahrada";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.importNahrada_Closing);
            this.Load += new System.EventHandler(this.importNahrada_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._flexMJ)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._flexPKV1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._flexPKV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._flexKV)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._flexPartneri)).EndInit();
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._flexUtvary)).EndInit();
            this.tabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._flexCU)).EndInit();
            this.tabPage65.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._flexJaz)).EndInit();
            this.tabPage7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._flexDZ)).EndInit();
            this.tabPage8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._flexKL)).EndInit();
            this.tpSpec.ResumeLayout(false);
            this.tpSpec.PerformLayout();
            this.asPanelSpec2.ResumeLayout(false);
            this.asPanelSpec2.PerformLayout();
            this.asPanelSpec1.ResumeLayout(false);
            this.asPanelSpec1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
				    
        /// <summary>
        /// Přizpůsobení flexu
        /// </summary>
        /// <param name="flex">flex</param>
        /// <param name="iRow">radek</param>
        private void nastavFlex(C1FlexGrid flex, int iRow)
        {            
            // Row colouring: an unpaired row is yellow and normally marked for creation. When the
            // import has duplicate PKV types (SpatnyKV), the catalogue row stays yellow but is not
            // marked for creation. A paired row is never marked.
            if (flex[iRow, "nove"] == DBNull.Value || flex[iRow, "nove"] == null)
			{

                // Example: an unpaired catalogue row with SpatnyKV set ends yellow with "vytvorit"
                // false. The same unpaired state in _flexMJ ends yellow with "vytvorit" true.
                if (SpatnyKV && flex.Name == "_flexKV")
                {
                    flex.Rows[iRow].StyleNew.BackColor = Color.LightYellow;
                    if (flex.Name != "_flexUtvary")
                    {
                        flex[iRow, "vytvorit"] = false;
                    }
                }
                else
                {
                    flex.Rows[iRow].StyleNew.BackColor = Color.LightYellow;
                    if (flex.Name != "_flexUtvary")
                    {
                        flex[iRow, "vytvorit"] = true;
                    }
                }

			}
			else
			{
				// StyleNew gives the row its own style, so resetting the colour here undoes an
				// earlier yellow without touching other rows.
				flex.Rows[iRow].StyleNew.BackColor = Color.FromKnownColor(KnownColor.Window);
                if (flex.Name != "_flexUtvary")
                {
                    flex[iRow, "vytvorit"] = false;
                }
			}
            // Visibility is decided after the colouring, so a hidden PKV row still gets its
            // "vytvorit" value set.
            if (flex.Name == "_flexPKV1")
            {
                // Only PKV with typ_vypoctu 0 (stored as byte) are shown. Any other value, DBNull
                // included, hides the row, so the OK checks skip it.
                if (flex[iRow, "typ_vypoctu"] is byte && (byte)flex[iRow, "typ_vypoctu"] == 0)
                {
                    flex.Rows[iRow].Visible = true;
                }
                else
                {
                    flex.Rows[iRow].Visible = false;
                }
            }
        }

        /// <summary>
        /// Vytvoř strom PKV
        /// </summary>
        void vytvorStromPKV()
        {
            // Keeps only the header row. The tree is rebuilt from scratch each time the catalogue
            // pairing changes.
            _flexPKV.Rows.RemoveRange(1, _flexPKV.Rows.Count - 1);
            _dtPKVHT = _dsAktiv.Tables["c_kv_typy"].Clone();
            // A fresh table is made on each rebuild. When _flexKV has no data rows it stays empty,
            // and _SparujPKV returns before reading it.
            _dtPKV = new System.Data.DataTable();

            // Původní PKV
            _dtPKV1 = _dsAktiv.Tables["c_kv_typy"].Copy();
            // Only the first catalogue row is read, here and in every other method, so the import
            // is handled as carrying one catalogue entry.
            if (_flexKV.Rows.Count > 1)
            {
                System.Data.DataTable dtKV;
                System.Data.DataTable dtTypy;
                DataRow[] seed;

                // Není

                if (_flexKV[1, "nove"] == null || _flexKV[1, "nove"] == DBNull.Value)
                {
                    // An unpaired catalogue entry shows the imported PKV structure, starting from
                    // the imported rows that have no predecessor.
                    dtKV = _dsDZ.Tables["c_kv_pkv"];
                    dtTypy = _dsDZ.Tables["c_kv_typy"];
                    _dtPKV = dtTypy.Copy();
                    _dtPKV.Rows.Clear();
                    seed = dtKV.Select("(k_predch is null)");
                }
                else
                {
                    //jinak je
                    dtKV = _dsAktiv.Tables["c_kv_pkv"];
                    // A paired entry shows the existing structure of the chosen entry. typ_vypoctu
                    // is added so that _rekurVytvorStrom can store each node's value from
                    // c_kv_pkv; Add would throw if the copied table already had that column.
                    dtTypy = _dsAktiv.Tables["c_kv_typy"];
                    _dtPKV = dtTypy.Copy();
                    _dtPKV.Rows.Clear();
                    _dtPKV.Columns.Add("typ_vypoctu", typeof(byte));
                    seed = dtKV.Select(String.Format("(k_predch is null)and(k_kv={0})", _flexKV[1, "nove"]));
                }

                // With no root the tree stays empty and _dtPKV has no rows, so the loop below
                // turns every existing pairing in _flexPKV1 into "create".
                if (seed.Length != 0)
                {
                    _rekurVytvorStrom(dtKV, dtTypy, seed, null, 0, null);
                }
                // Walks the imported c_kv_typy behind _flexPKV1 rather than the grid, so hidden
                // rows are checked too.
                foreach (System.Data.DataRow row in (_flexPKV1.DataSource as System.Data.DataTable).Rows)
                {
                    if (row["nove"] != null && row["nove"] != System.DBNull.Value)
                    {
                        // Existing-PKV pairings that are not in the tree just built are dropped
                        // and turned into "create".
                        if (_dtPKV.Select(String.Format("kod={0}", row["nove"])).Length < 1)
                        {
                            row["nove"] = System.DBNull.Value;
                            row["vytvorit"] = true;
                        }
                    }
                }

                // Recolours after the loop, because the loop writes the DataRows directly and the
                // row styles must follow.
                for (int i = 1; i < _flexPKV1.Rows.Count; i++)
                {
                    nastavFlex(_flexPKV1, i);
                }
            }
        }

        /// <summary>
        /// Rekurze obarvovače priorit ve stromě
        /// </summary>
        private void _rekurVytvorStrom(System.Data.DataTable dtKV, System.Data.DataTable dtTypy, DataRow[] seed, Row row, int hloubka, Object kodPredch)
        {
            // Depth 0 adds only the root from seed[0]. Deeper levels add the children of kodPredch
            // in Select order and recurse depth-first, so grid order equals tree order.
            if (hloubka == 0)
            {
                // The root row. Only seed[0] is used, so if several PKV rows lack a predecessor,
                // the others and their subtrees are left out.
                row = _flexPKV.Rows.Add();
                row.IsNode = true;
                row.Node.Level = hloubka;

                // A type code not found in dtTypy still yields a tree row, but with empty cells
                // and no entry in _dtPKV.
                DataRow[] rows = (dtTypy.Select(String.Format("(kod={0})", seed[0]["k_typ_pkv"])));
                if (rows.Length != 0)
                {
                    _flexPKV[row.Index, "znacka"] = rows[0]["znacka"];
                    _flexPKV[row.Index, "nazev"] = rows[0]["nazev"];
                    _flexPKV[row.Index, "nove"] = rows[0]["nove"];
                    _dtPKV.Rows.Add(rows[0].ItemArray);
                }

                // Kód pkv pro možnost editace
                _flexPKV[1, "kod"] = seed[0]["kod"];
                // seed is passed as null below depth 0, because deeper levels find their rows
                // through kodPredch.
                _rekurVytvorStrom(dtKV, dtTypy, null, row, hloubka + 1, seed[0]["kod"]);

            }
            else
            {
                // Example: root kod 10 with children 11 and 12, and 13 under 11, gives the rows 10
                // (level 0), 11 (level 1), 13 (level 2), 12 (level 1).
                DataRow[] res = dtKV.Select(String.Format("k_predch={0}", kodPredch));
                if (res.Length != 0)
                {
                    foreach (DataRow r in res)
                    {
                        row = _flexPKV.Rows.Add();
                        row.IsNode = true;
                        DataRow[] rows = (dtTypy.Select(String.Format("(kod={0})", r["k_typ_pkv"])));
                        if (rows.Length != 0)
                        {
                            _flexPKV[row.Index, "znacka"] = rows[0]["znacka"];
                            _flexPKV[row.Index, "nazev"] = rows[0]["nazev"];
                            _flexPKV[row.Index, "nove"] = rows[0]["nove"];
                            _dtPKV.Rows.Add(rows[0].ItemArray);
                            // Depth 0 does not copy typ_vypoctu. The root row in _dtPKV keeps
                            // DBNull there.
                            _dtPKV.Rows[_dtPKV.Rows.Count - 1]["typ_vypoctu"] = r["typ_vypoctu"];
                        }
                        // Level is set before the recursive call adds this node's children, so the
                        // children are placed one level deeper under it.
                        row.Node.Level = hloubka;
                        _rekurVytvorStrom(dtKV, dtTypy, null, row, hloubka + 1, r["kod"]);
                    }
                }
            }
        }

        /// <summary>
        /// Funkce pro dohledání qmžného PKV
        /// </summary>
        [ModifyAttribute("AB", "8.11.2004", TypUpravy.Modifikace)]
        void _SparujPKV()
        {
            // The three guards let any handler call this method, even before the tables or the
            // catalogue row exist.
            if (_dsAktiv == null)
            {
                return;
            }
            if (!_dsAktiv.Tables.Contains("c_kv_pkv") || !_dsAktiv.Tables.Contains("c_kv_typy"))
            {
                return;
            }
            if (_flexKV.Rows.Count <= 1)
            {
                return;
            }
            // _dtPKV1 becomes the list of PKV types the user may pick from. It holds only those of
            // the chosen catalogue entry, or all existing ones when none is chosen.
            _dtPKV1.Clear();
            // vybereme PKV podle KV
            if (_flexKV[1, "nove"] != System.DBNull.Value)
            {
                // Each PKV row of the chosen entry adds the ItemArray of the type it points to.
                // Rows whose type is missing are skipped.
                foreach (DataRow r in _dsAktiv.Tables["c_kv_pkv"].Select(String.Format("k_kv={0}", _flexKV[1, "nove"])))
                {
                    DataRow[] drow = _dsAktiv.Tables["c_kv_typy"].Select(String.Format("kod={0}", r["k_typ_pkv"]));
                    if (drow.Length != 0)
                    {
                        _dtPKV1.Rows.Add(drow[0].ItemArray);
                    }
                }
            }
            else //bez KV
            {
                // Replaces the reference instead of refilling the table, so in this case the table
                // cleared above is dropped.
                _dtPKV1 = _dsAktiv.Tables["c_kv_typy"].Copy();
            }
            // Re-pairs every imported type on each call, so whenever the catalogue pairing
            // changes, a manual choice in _flexPKV1 is overwritten by the znacka match.
            foreach (DataRow r in (_dsDZ.Tables["c_kv_typy"].Rows))
            {
                if (r["znacka"] != null && r["znacka"] != System.DBNull.Value)
                {
                    if (_dtPKV != null)
                    {
                        // Pairs imported PKV by trimmed znacka. The value is put between quotes
                        // unescaped, so a znacka containing ' makes Select throw.
                        DataRow[] row = _dtPKV1.Select(String.Format("znacka='{0}'", r["znacka"].ToString().Trim()));
                        if (row.Length != 0)
                        {
                            // The first match wins. Rows without a znacka keep whatever pairing
                            // they had.
                            r["nove"] = row[0]["kod"];
                            r["vytvorit"] = false;
                        }
                        else
                        {
                            r["vytvorit"] = true;
                            r["nove"] = System.DBNull.Value;
                        }
                    }                   
                }
            }
            // The tree grid only shows structure here, so its own pairing column is hidden.
            _flexPKV.Cols["nove"].Visible = false;
            _flexPKV1.Cols["vytvorit"].AllowEditing = false;
            _flexPKV1.Cols["vytvorit"].Style.BackColor = Color.LightGray;
            // Example: when the catalogue row is marked for creation, the PKV "vytvorit" column
            // shows, read-only and grey. When the row is not marked, the column is hidden.
            _flexPKV1.Cols["vytvorit"].Visible = (Boolean)_flexKV[1, "vytvorit"];
            // The text column is locked when the catalogue entry is created. It is also locked
            // when it is neither created nor paired and the user lacks the CIS_KV_new right.
            if ((Boolean)_flexKV[1, "vytvorit"] || (!editovatelnyKV && _flexKV[1, "nove"] == DBNull.Value && _flexKV[1, "vytvorit"] is Boolean && (Boolean)_flexKV[1, "vytvorit"]==false))
            {
                _flexPKV1.Cols["txt"].AllowEditing = false;
                _flexPKV1.Cols["txt"].Style.BackColor = Color.LightGray;
            }
            else
            {
                _flexPKV1.Cols["txt"].AllowEditing = true;
                _flexPKV1.Cols["txt"].Style.BackColor = Color.White;
            }

            // Coefficients can be imported only into a paired existing entry whose PKV paths match
            // the import.
            bool kalk = false;
            // KontrolujVzorec runs only for an int code. DBNull leaves kalk false, so the
            // coefficient column stays locked.
            if (_flexKV[1, "nove"] is Int32)
            {
                kalk = KontrolujVzorec((Int32)_flexKV[1, "nove"]);
            }
            if ((Boolean)_flexKV[1, "vytvorit"])
            {
                _flexKV.Cols["koeficienty"].AllowEditing = false;
                _flexKV.Cols["koeficienty"].Style.BackColor = Color.LightGray;
            }
            else
            {
                if (kalk)
                {
                    _flexKV.Cols["koeficienty"].AllowEditing = true;
                    _flexKV.Cols["koeficienty"].Style.BackColor = Color.White;
                }
                else
                {
                    _flexKV.Cols["koeficienty"].AllowEditing = false;
                    _flexKV.Cols["koeficienty"].Style.BackColor = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// Runs _SparujPKV first, so the DataMap built here reflects the choice list for the
        /// current catalogue pairing.
        /// </summary>
        private void nastavHashtablePKV()
        {
            // Obarvení podle nalezených
            _SparujPKV();
            Hashtable ht2 = new Hashtable();
            foreach (System.Data.DataRow r in _dtPKV1.Select("", "znacka ASC"))
            {
                // Duplicate codes keep their first label. Rows are read in znacka order.
                if (!ht2.ContainsKey(r["kod"]))
                {
                    // Example: kod 7 with znacka "A " and nazev "Beta " maps to "A - Beta".
                    ht2.Add(r["kod"], String.Format("{0} - {1}", r["znacka"].ToString().Trim(), r["nazev"].ToString().Trim()));
                }
            }
            // Puts the text column just before the button column, so that the "..." button appears
            // next to the typed text.
            _flexPKV1.Cols.Move(_flexPKV1.Cols["txt"].Index, _flexPKV1.Cols["nove"].Index - 1);
            _flexPKV1.Cols["txt"].Visible = true;
            _flexPKV1.Cols["txt"].Width = 150;
            _flexPKV1.Cols["txt"].Caption = StringResource.GetString("strReplaceItemWith");
            C1.Win.C1FlexGrid.Column colNove = _flexPKV1.Cols["nove"];
            colNove.DataMap = ht2;
            colNove.Caption = "";
            colNove.ComboList = "...";
            // The pairing column is shrunk to the width of a scroll box so that only its "..."
            // button shows. The readable label is in "txt".
            colNove.Width = AspeClient.Tools.SdileneObjekty.SirkaScrollBoxu() + 1;
            colNove.AllowResizing = false;
            // dragovat se to nesmí 
            _flexPKV1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            // A code that is missing from the DataMap gives a null label here.
            for (int i = 1; i < _flexPKV1.Rows.Count; i++)
            {
                if (_flexPKV1[i, "nove"] is int)
                {
                    // Copies the label for already-paired rows so the text column is filled before
                    // any edit.
                    _flexPKV1[i, "txt"] = _flexPKV1.Cols["nove"].DataMap[_flexPKV1[i, "nove"]];
                }
                else
                {
                    _flexPKV1[i, "txt"] = "";
                }
            }

        }

        /// <summary>
        /// Najase KV ve starých datech
        /// </summary>
        /// <returns></returns>
        int NajdiStejnyKV()
        {
            // Matching order: an explicit kv_dz mapping when typ_importu is not 0; then an
            // existing entry with the same znacka; then one with the same number of PKV; finally
            // one with more PKV. Each candidate except the kv_dz one must also pass
            // KontrolujVzorec. Returns -1 when nothing fits.
            if (typ_importu != 0 && _dsAktiv.Tables.Contains("kv_dz"))
            {
                // Only the first kv_dz row counts. An empty table falls through to the znacka
                // search.
                if (_dsAktiv.Tables["kv_dz"].Rows.Count > 0)
                {
                    // The first column of the first kv_dz row is taken as the matching code
                    // without checking the PKV paths.
                    return (int)_dsAktiv.Tables["kv_dz"].Rows[0][0];
                }
            }

            // Without a catalogue table on both sides nothing can match.
            if (!_dsAktiv.Tables.Contains("c_kv_seznam") || !_dsDZ.Tables.Contains("c_kv_seznam"))
                return -1;

            // Every step below compares against the first imported catalogue row only.
            if (_dsDZ.Tables["c_kv_seznam"].Rows.Count > 0)
            {
                // Nejdříve hleda KV podle značky
                DataRow[] rows = _dsAktiv.Tables["c_kv_seznam"].Select(String.Format("znacka='{0}'", _dsDZ.Tables["c_kv_seznam"].Rows[0]["znacka"]));
                foreach (DataRow r in rows)
                {
                    if (KontrolujVzorec((int)r["kod"]))
                    {
                        return (int)r["kod"];
                    }
                }

                // Potom hledám KV s totejsným počtem PKV
                rows = _dsAktiv.Tables["c_kv_seznam"].Select(String.Format("not(znacka='{0}')", _dsDZ.Tables["c_kv_seznam"].Rows[0]["znacka"]));
                // The remaining passes skip entries with the same znacka, because the first pass
                // has already tried them.
                foreach (DataRow r in rows)
                {
                    if (_dsAktiv.Tables["c_kv_pkv"].Select(String.Format("k_kv={0}", r["kod"])).Length == _dsDZ.Tables["c_kv_pkv"].Rows.Count)
                    {
                        if (KontrolujVzorec((int)r["kod"]))
                        {
                            return (int)r["kod"];
                        }
                    }
                }

                // Nakonec hledám KV s vetším nebo nejbližším větším poětem PKV
                foreach (DataRow r in rows)
                {
                    // Reuses the rows of the second pass. The first entry in Select order that has
                    // more PKV and passes is returned, whatever its count.
                    if (_dsAktiv.Tables["c_kv_pkv"].Select(String.Format("k_kv={0}", r["kod"])).Length > _dsDZ.Tables["c_kv_pkv"].Rows.Count)
                    {
                        if (KontrolujVzorec((int)r["kod"]))
                        {
                            return (int)r["kod"];
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns true only if every imported PKV path also exists among the paths of the existing
        /// entry `kod`. A path is "ZNACKA,typ_vypoctu;" followed by each ancestor's "ZNACKA;" up to
        /// the root, all upper case. Example: znacka "a", typ_vypoctu 0, parent "b" with no parent
        /// gives "A,0;B;".
        /// </summary>
        bool KontrolujVzorec(int kod)
        {

            // `al` is shared by the whole instance, so it must be cleared before each comparison.
            al.Clear();
            // VytvorCestyA fills al for the existing entry. The loop then checks each imported
            // path against it.
            VytvorCestyA(kod);
            // If the existing entry has paths but the import has no PKV rows, the loop below would
            // never reject anything. This check makes that case a mismatch instead.
            if (al.Count > 0 && _dsDZ.Tables["c_kv_pkv"].Rows.Count == 0)
            {
                return false;
            }
            foreach (DataRow r in _dsDZ.Tables["c_kv_pkv"].Rows)
            {
                string s = "";

                // The imported path is built exactly as VytvorCestyA builds the existing ones, so
                // the strings can be compared directly.
                DataRow[] dr = _dsDZ.Tables["c_kv_typy"].Select(String.Format("kod={0}", r["k_typ_pkv"]));
                if (dr.Length != 0)
                {
                    // typ_vypoctu is part of the node's own entry but not of its ancestors. A node
                    // therefore matches only with the same type and the same calculation kind
                    // under the same chain of znacka. Example: "B,1;A;" matches only a B of kind 1
                    // whose parent is an A at the root.
                    s = s + dr[0]["znacka"].ToString().Trim() + "," + r["typ_vypoctu"].ToString().Trim() + ";";
                    if (r["k_predch"] is Int32)
                    {
                        s = s + DejZnPredchudce(_dsDZ, (int)r["k_predch"]);
                    }
                }

                // Only imported paths missing from the existing set cause a mismatch. Extra
                // existing paths are allowed, which is what lets NajdiStejnyKV accept entries with
                // more PKV.
                if (!al.Contains(s.ToUpper()))
                {
                    return false;
                }
            }

            // An import with no PKV rows passes against an entry with no PKV, because al is then
            // empty too.
            return true;
        }

        /// <summary>
        /// Adds one path per PKV row of entry kod, in Select order. Example: root A of kind 0 with
        /// a child B of kind 1 gives "A,0;" and "B,1;A;". Duplicate paths stay in the list; al is
        /// only searched.
        /// </summary>
        void VytvorCestyA(int kod)
        {
            foreach (DataRow r in _dsAktiv.Tables["c_kv_pkv"].Select(String.Format("k_kv={0}",kod)))
            {
                string s = "";

                DataRow[] dr = _dsAktiv.Tables["c_kv_typy"].Select(String.Format("kod={0}", r["k_typ_pkv"]));
                if (dr.Length != 0)
                {
                    s = s + dr[0]["znacka"].ToString().Trim() + "," + r["typ_vypoctu"].ToString().Trim()+";";
                    if (r["k_predch"] is Int32)
                    {
                        s = s + DejZnPredchudce(_dsAktiv, (int)r["k_predch"]);
                    }
                }
                
                // A row whose type is missing adds an empty string. No imported row whose type is
                // found can match it.
                al.Add(s.ToUpper());
            }
        }

        /// <summary>
        /// Walks k_predch up to the root and appends each ancestor's znacka followed by ';'. The
        /// recursion ends at a row whose k_predch is not an Int32 or whose code is not found.
        /// </summary>
        string DejZnPredchudce(DataSet ds, int kod)
        {
            string s = "";
            // Looks up the PKV row by its own code in the given dataset, so the same method serves
            // both the imported and the existing side.
            DataRow[] dr = ds.Tables["c_kv_pkv"].Select(String.Format("kod={0}", kod));
            if (dr.Length != 0)
            {
                DataRow[] drtyp = ds.Tables["c_kv_typy"].Select(String.Format("kod={0}", dr[0]["k_typ_pkv"]));
                if (drtyp.Length != 0)
                {
                    s = s + drtyp[0]["znacka"].ToString().Trim() + ";";
                    if (dr[0]["k_predch"] is Int32)
                    {
                        s = s + DejZnPredchudce(ds, (int)dr[0]["k_predch"]);
                    }
                }
            }
            // ToUpper here, and again in the callers, keeps the comparison case-insensitive.
            return s.ToUpper();
        }

        /// <summary>
        /// Write-only. Adding or removing is skipped when the page is already in the requested
        /// state, so repeated calls do nothing.
        /// </summary>
        private bool PridejOdeberSpec
        {
            set
            {
                if (value)
                {
                    if (!tabControl1.TabPages.Contains(tpSpec))
                    {
                        tabControl1.TabPages.Add(tpSpec);
                    }
                }
                else
                {
                    if (tabControl1.TabPages.Contains(tpSpec))
                    {
                        tabControl1.TabPages.Remove(tpSpec);
                    }
                }
            }
        }

        /// <summary>
        /// The page is shown only if at least one panel has something to decide. The first panel
        /// needs a znacka in d_vazby_spec. The second needs d_str_dz rows and no dz_specifikace
        /// rows.
        /// </summary>
        private void NastavSpecifikace(DataSet ds)
        {
            // Kept in dsSpec so that VolbySpec and cbSpecifikace_CheckedChanged can read the same
            // tables later.
            dsSpec = ds;
            if (dsSpec == null || (dsSpec.Tables["dz_specifikace"].Rows.Count == 0 && dsSpec.Tables["d_str_dz"].Rows.Count == 0))
            {
                PridejOdeberSpec = false;
            }
            else
            {
                if (ds.Tables["d_vazby_spec"].Rows.Count == 0 || ds.Tables["d_vazby_spec"].Rows[0]["znacka"] == DBNull.Value)
                {
                    asPanelSpec1.Enabled = false;
                }
                else
                {
                    asPanelSpec1.Enabled = true;
                }
                if (ds.Tables["dz_specifikace"].Rows.Count == 0 && ds.Tables["d_str_dz"].Rows.Count > 0)
                {
                    asPanelSpec2.Enabled = true;
                    // Inserts the "choose" row with hodnota -1 at the top of the caller's d_str_dz
                    // table. button1_Click treats -1 as no choice.
                    DataRow newrow = ds.Tables["d_str_dz"].NewRow();
                    newrow["hodnota"] = -1;
                    newrow["popis"] = StringResource.GetString("strVyberDZ");
                    ds.Tables["d_str_dz"].Rows.InsertAt(newrow, 0);
                    // The combo is filled after the insert, so the placeholder is its first item.
                    cmbDZ.FillCombo(ds.Tables["d_str_dz"]);
                }
                else
                {
                    asPanelSpec2.Enabled = false;
                }
                if (asPanelSpec1.Enabled || asPanelSpec2.Enabled)
                {
                    PridejOdeberSpec = true;
                }
                else
                {
                    PridejOdeberSpec = false;
                }
            }
        }

		// Nastavení flexů
		public void _NastavFlexy()
		{
            // Set when NajdiStejnyKV pairs the catalogue entry. It is read later when column
            // editability is set.
            bool opatJe = false;
            // With no selected page the first one is chosen, so that the caption line below has a
            // page text.
            if (tabControl1.SelectedTab == null)
            {
                tabControl1.SelectedTab = tabControl1.TabPages[0];
            }
            hlavickaDialogu1.Caption = tabControl1.SelectedTab.Text;
            // MĚRNÉ JEDNOTKY
            foreach (DataRow r in (_flexMJ.DataSource as System.Data.DataTable).Rows)
            {
                if (r["znacka"] != null && r["znacka"] != System.DBNull.Value)
                {
                    // Measurement units, partners, units, cost items and cover-sheet types are all
                    // paired by trimmed znacka, and the first match wins. When there is no match,
                    // "nove" is left as is and the row is marked for creation.
                    DataRow[] rows = _dsAktiv.Tables["c_mj"].Select(String.Format("znacka='{0}'", r["znacka"].ToString().Trim()));
                    if (rows.Length != 0)
                    {
                        r["nove"] = rows[0]["kod"];
                        r["vytvorit"] = false;
                    }
                    else
                    {
                        r["vytvorit"] = true;
                    }
                }
            }
            // KATALOGOVÁ VĚTA
            foreach (DataRow r in (_flexKV.DataSource as System.Data.DataTable).Rows)
            {
                if (r["znacka"] != null && r["znacka"] != System.DBNull.Value)
                {
                    // The current key is saved so that the finally block can put it back.
                    System.Data.DataColumn[] dcs = _dsDZ.Tables["c_kv_pkv"].PrimaryKey;
                    System.Data.DataColumn[] dcs2 = new System.Data.DataColumn[1];
                    dcs2[0] = _dsDZ.Tables["c_kv_pkv"].Columns["k_typ_pkv"];
                    // Making k_typ_pkv the primary key throws when the imported c_kv_pkv holds the
                    // same k_typ_pkv twice. That failure is what sets SpatnyKV, which then blocks
                    // creating the catalogue entry.
                    try
                    {
                        _dsDZ.Tables["c_kv_pkv"].PrimaryKey = dcs2;                        
                        SpatnyKV = false;
                    }
                    catch (Exception)
                    {
                        SpatnyKV = true;
                    }
                    finally
                    {
                        // The original key is always restored, whether or not the test key could
                        // be applied.
                        _dsDZ.Tables["c_kv_pkv"].PrimaryKey = dcs;
                    }
                    // Runs after SpatnyKV is known, because the branch below reads it when no
                    // match is found.
                    int stejne = NajdiStejnyKV();
                    // Only positive codes count as a match, so -1 from NajdiStejnyKV means "create
                    // or leave unpaired".
                    if (stejne > 0) // Našel jsem stejný KV ve starých datech
                    {
                        opatJe = true;
                        r["nove"] = stejne;
                        r["vytvorit"] = false;
                        r["koeficienty"] = true;
                    }                    
                    else
                    {
                        // Without the CIS_KV_new right, or when the import has duplicate PKV
                        // types, the entry is neither created nor paired. button1_Click then
                        // refuses to finish until the user picks one.
                        if (editovatelnyKV)
                        {
                            if (!SpatnyKV)
                            {
                                r["vytvorit"] = true;
                                r["koeficienty"] = true;
                            }
                            else
                            {
                                r["vytvorit"] = false;
                                r["koeficienty"] = false;
                            }
                        }
                        else
                        {
                            r["vytvorit"] = false;
                            r["koeficienty"] = false;
                        }
                    }
                   
                }
            }
            // Nastav strom a priority PKV                        
            vytvorStromPKV();
            // vytvorStromPKV reads _flexKV row 1, so it must run after the catalogue pairing
            // above. nastavHashtablePKV then pairs the PKV types for that entry.
            nastavHashtablePKV();
            foreach (DataRow rowPartneri in (_flexPartneri.DataSource as System.Data.DataTable).Rows)
            {
                if (rowPartneri["znacka"] != null && rowPartneri["znacka"] != System.DBNull.Value)
                {
                    DataRow[] rows = _dsAktiv.Tables["c_partneri"].Select(String.Format("znacka='{0}'", rowPartneri["znacka"].ToString().Trim()));
                    if (rows.Length != 0)
                    {
                        rowPartneri["nove"] = rows[0]["kod"];
                        rowPartneri["vytvorit"] = false;
                    }
                    else
                    {
                        rowPartneri["vytvorit"] = true;
                    }
                }
            }

            // Units are only paired, never marked, because their table lost "vytvorit". An
            // unmatched unit stays empty and blocks OK.
            foreach (DataRow rowUtvary in (_flexUtvary.DataSource as System.Data.DataTable).Rows)
            {
                if (rowUtvary["znacka"] != null && rowUtvary["znacka"] != System.DBNull.Value)
                {
                    DataRow[] rows = _dsAktiv.Tables["c_utvary"].Select(String.Format("znacka='{0}'", rowUtvary["znacka"].ToString().Trim()));
                    if (rows.Length != 0)
                    {
                        rowUtvary["nove"] = rows[0]["kod"];
                    }
                }
            }

            foreach (DataRow rowCU in (_flexCU.DataSource as System.Data.DataTable).Rows)
            {
                if (rowCU["znacka"] != null && rowCU["znacka"] != System.DBNull.Value)
                {
                    DataRow[] rows = _dsAktiv.Tables["d_cu"].Select(String.Format("znacka='{0}'", rowCU["znacka"].ToString().Trim()));
                    if (rows.Length != 0)
                    {
                        rowCU["nove"] = rows[0]["kod"];
                        rowCU["vytvorit"] = false;
                    }
                    else
                    {
                        rowCU["vytvorit"] = true;
                    }
                }
            }
            // Languages are matched by nazev against s__jazyky, not by znacka.
            foreach (DataRow rowJazyky in (_flexJaz.DataSource as System.Data.DataTable).Rows)
            {
                if (rowJazyky["nazev"] != null && rowJazyky["nazev"] != System.DBNull.Value)
                {
                    DataRow[] rows = _dsAktiv.Tables["s__jazyky"].Select(String.Format("nazev='{0}'", rowJazyky["nazev"].ToString().Trim()));
                    if (rows.Length != 0)
                    {
                        rowJazyky["nove"] = rows[0]["kod"];
                    }
                    else
                    {
                        // Compares against the literal name "aktuální jazyk". That row is paired
                        // with the first existing language. Other unmatched names get the third
                        // one, but only when more than two exist.
                        if (rowJazyky["nazev"].ToString() == "aktuální jazyk")
                        {
                            // Rows[0] here requires at least one existing language.
                            rowJazyky["nove"] = _dsAktiv.Tables["s__jazyky"].Rows[0]["kod"];
                        }
                        if (rowJazyky["nazev"].ToString() != "aktuální jazyk" && _dsAktiv.Tables["s__jazyky"].Rows.Count > 2)
                        {
                            rowJazyky["nove"] = _dsAktiv.Tables["s__jazyky"].Rows[2]["kod"];
                        }
                    }
                }
            }

            // DATOVÁ ZÁKLADNA
            foreach (DataRow row in (_flexDZ.DataSource as System.Data.DataTable).Rows)
            {
                if (row["znacka"] != null && row["znacka"] != System.DBNull.Value)
                {
                    if (isOTSKP)
                    {
                        // For OTSKP, databases already imported get -2. The others are paired
                        // against the import's own c_dz, and -1 means none was found.
                        if ((bool)row["importovana"])
                        {
                            row["nove"] = -2;
                        }
                        else
                        {
                            DataRow[] rows = _dsDZ.Tables["c_dz"].Select(String.Format("znacka='{0}'", row["znacka"].ToString().Trim()));
                            if (rows.Length != 0)
                            {
                                row["nove"] = rows[0]["kod"];
                            }
                            else
                            {
                                row["nove"] = -1;
                            }
                        }
                    }
                    else
                    {
                        // Outside OTSKP, databases are matched against the existing d_str_dz. -1
                        // is the "this database" choice of the DataMap built below.
                        DataRow[] rows = _dsAktiv.Tables["d_str_dz"].Select(String.Format("znacka='{0}'", row["znacka"].ToString().Trim()));
                        if (rows.Length != 0)
                        {
                            row["nove"] = rows[0]["kod"];
                        }
                        else
                        {
                            row["nove"] = -1;
                        }
                    }                    
                }
            }
            // KRYCÍ LIST
            foreach (DataRow r in (_flexKL.DataSource as System.Data.DataTable).Rows)
            {
                if (r["znacka"] != null && r["znacka"] != System.DBNull.Value)
                {
                    // Filtr pro KL
                    string strFilter = String.Format("znacka='{0}' ", r["znacka"].ToString().Trim());
                    // A cover-sheet type matches only if all three flags are equal and the type
                    // has pouzivat set. A missing flag in the existing data counts as false.
                    if ((bool)r["inv_so"])
                        strFilter += "and inv_so='true' ";
                    else
                        strFilter += "and (inv_so='false' or inv_so is null) ";
                    if ((bool)r["inv_ps"])
                        strFilter += "and inv_ps='true' ";
                    else
                        strFilter += "and (inv_ps='false' or inv_ps is null) ";
                    if ((bool)r["odpady"])
                        strFilter += "and odpady='true' ";
                    else
                        strFilter += "and (odpady='false' or odpady is null) ";
                    strFilter += "and pouzivat='true'";
                    // Example: a row with znacka K, inv_so true and the other two flags false
                    // gives "znacka='K' and inv_so='true' and (inv_ps='false' or inv_ps is null)
                    // and (odpady='false' or odpady is null) and pouzivat='true'".
                    DataRow[] rows = _dsAktiv.Tables["c_sr_typy"].Select(strFilter);
                    if (rows.Length != 0)
                    {
                        r["nove"] = rows[0]["kod"];
                        r["vytvorit"] = false;
                    }
                    else
                    {
                        r["vytvorit"] = true;
                    }
                }
            }

            // A local list of the ten grids. It hides the field al but has no link to it.
            ArrayList al = new ArrayList(10);
            al.Add(_flexCU);
            al.Add(_flexJaz);
            al.Add(_flexKV);
            al.Add(_flexMJ);
            al.Add(_flexPartneri);
            al.Add(_flexPKV);
            al.Add(_flexPKV1);
            al.Add(_flexUtvary);
            al.Add(_flexDZ);
            al.Add(_flexKL);
            // The column rules run in sequence, so a later rule overrides an earlier one for the
            // same column.
            foreach (Control f in al)
            {
                // Rozmery a atributy sloupců
                foreach (Column col in ((f as C1FlexGrid).Cols))
                {
                    // Only "txt", "nove" and "vytvorit" stay editable. Columns outside the listed
                    // names are hidden, and column 0 is narrowed to 18 px.
                    col.AllowEditing = col.Name == "txt";
                    if (col.Name == "nove")
                    {
                        col.Width = 150;
                        col.AllowEditing = true;
                        col.TextAlign = TextAlignEnum.LeftCenter;
                    }
                    if (col.Name == "vytvorit")
                    {
                        col.AllowEditing = true;
                    }
                    if (f.Name == "_flexPKV1" || f.Name == "_flexJaz")
                    {
                        if (col.Name == "vytvorit")
                        {
                            col.Visible = false;
                        }
                    }
                    if (f.Name == "_flexKV" && col.Name == "koeficiety")
                    {
                        col.AllowEditing = !opatJe;
                    }
                    if (col.Name == "vytvorit")
                    {
                        // This runs for every grid after the hiding above, so on _flexPKV1 and
                        // _flexJaz the column ends visible whenever editovatelnyKV is true. For
                        // _flexPKV1, the second nastavHashtablePKV call below sets it again.
                        col.Visible = editovatelnyKV;
                    }
                    // Kryci list - povolen pouze s opravneni, pokud vytvarim kalkulacni vzorec
                    if (f.Name == "_flexKL" && col.Name == "vytvorit")
                    {
                        col.Visible = editovatelnyKL;
                    }
                    // Column 0 is the row-header column of each grid, so it is narrowed rather
                    // than hidden.
                    if (col.Index == 0)
                    {
                        col.Width = 18;
                    }
                    else if (col.Name != "znacka" && col.Name != "nazev" && col.Name != "ico" && col.Name != "ulice" && col.Name != "mesto" && col.Name != "psc" && col.Name != "nove" && col.Name != "vytvorit" && col.Name != "inv_so" && col.Name != "inv_ps" && col.Name != "odpady" && col.Name != "koeficienty")
                    {
                        col.Visible = false;
                    }
                }
            }

            // MĚRNÉ JEDNOTKY
            Hashtable ht = new Hashtable();
            foreach(DataRow r in _dsAktiv.Tables["c_mj"].Rows)
            {
                // Hashtable.Add throws if a code appears twice in the source table.
                ht.Add((int)r["kod"], String.Format("{0} - {1}",r["znacka"].ToString().Trim(),r["nazev"]).ToString().Trim());
            }
            C1.Win.C1FlexGrid.Column colMJNove = _flexMJ.Cols["nove"];
            colMJNove.Caption = StringResource.GetString("strReplaceItemWith");
            colMJNove.DataMap = ht;
            colMJNove.Name = "nove";
            colMJNove.ComboList = "...";            

            // UTVARY

            Hashtable ht5 = new Hashtable();
            foreach (DataRow r in _dsAktiv.Tables["d_cu"].Rows)
            {
                // Cost-item labels use the untrimmed znacka and nazev, unlike the measurement
                // units above.
                ht5.Add((int)r["kod"], String.Format("{0} - {1}", r["znacka"], r["nazev"]));
            }
            colMJNove = _flexCU.Cols["nove"];
            colMJNove.Caption = StringResource.GetString("strReplaceItemWith"); 
            colMJNove.DataMap = ht5;
            colMJNove.Name = "nove";

            // KATALOGOVÉ VĚTY

            Hashtable ht6 = new Hashtable();
            foreach (DataRow r in _dsAktiv.Tables["c_kv_seznam"].Rows)
            {
                ht6.Add(r["kod"], String.Format("{0} - {1}", r["znacka"], r["nazev"]));
            }
            colMJNove = _flexKV.Cols["nove"];
            colMJNove.Caption = StringResource.GetString("strReplaceItemWith");
            colMJNove.DataMap = ht6;
            colMJNove.ComboList = "...";
            colMJNove.Name = "nove";

            // The caption and width are set here. Editability follows the catalogue row's
            // "vytvorit", and _SparujPKV and _flexKV_AfterEdit revise it later.
            colMJNove = _flexKV.Cols["koeficienty"];
            colMJNove.Caption = StringResource.GetString("strImportKoef");
            colMJNove.Width = 120;
            // The cast needs a bool in row 1. The catalogue loop above writes one for any row that
            // has a znacka.
            if (_flexKV.Rows.Count > 1)
            {
                colMJNove.AllowEditing = !(Boolean)_flexKV[1, "vytvorit"];
            }

            // PKV
            Hashtable ht7 = new Hashtable();
            // The tree grid's DataMap covers all existing types, while the one for _flexPKV1
            // covers only the choice list.
            foreach (DataRow r in _dsAktiv.Tables["c_kv_typy"].Rows)
            {
                ht7.Add(r["kod"], String.Format("{0} - {1}", r["znacka"], r["nazev"]));
            }
            _flexPKV.Cols["nove"].DataMap = ht7;
            _flexPKV.Cols["nove"].Caption = StringResource.GetString("strReplaceItemWith");
            // Called a second time here, after the column setup above has reset editability. This
            // restores the text and button columns of _flexPKV1.
            nastavHashtablePKV();

            // ÚTVARY
            Hashtable ht8 = new Hashtable();
            foreach (DataRow r in _dsAktiv.Tables["c_utvary"].Rows)
            {
                ht8.Add(r["kod"], String.Format("{0} - {1}", r["znacka"], r["nazev"]));
            }
            colMJNove = _flexUtvary.Cols["nove"];
            colMJNove.Caption = StringResource.GetString("strReplaceItemWith");
            colMJNove.DataMap = ht8;
            colMJNove.ComboList = "...";
            colMJNove.Name = "nove";

            // PARTNER
            Hashtable ht9 = new Hashtable();
            foreach (DataRow r in _dsAktiv.Tables["c_partneri"].Rows)
            {
                ht9.Add(r["kod"], String.Format("{0} - {1}", r["znacka"], r["nazev"]));
            }
            colMJNove = _flexPartneri.Cols["nove"];
            colMJNove.Caption = StringResource.GetString("strReplaceItemWith");
            colMJNove.DataMap = ht9;
            colMJNove.ComboList = "...";
            colMJNove.Name = "nove";
            //Jazyky
            Hashtable ht10 = new Hashtable();
            foreach (DataRow r in _dsAktiv.Tables["s__jazyky"].Rows)
            {
                ht10.Add((int)r["kod"], r["nazev"]);
            }
            colMJNove = _flexJaz.Cols["nove"];
            colMJNove.Caption = StringResource.GetString("strReplaceItemWith");
            colMJNove.DataMap = ht10;
            colMJNove.Name = "nove";
            // DATOVÉ ZÁKLADNY
            ListDictionary ht11 = new ListDictionary();
            // ListDictionary keeps insertion order, so -2 (OTSKP only) and -1 appear before the
            // real databases, which are sorted by znacka and name.
            DataView dv = new DataView(_dsAktiv.Tables["d_str_dz"], "kod>0", "znacka, nazev ASC", DataViewRowState.CurrentRows);
            // Example: with isOTSKP false and two databases the entries are -1 followed by the two
            // codes. With isOTSKP true, -2 comes first, with the same label as -1.
            for (int i = -2; i < dv.Count; i++)
            {
                if (i == -2)
                {
                    if (isOTSKP)
                    {
                        ht11.Add(-2, StringResource.GetString("strTatoDatovaZakladna"));
                    }
                    continue;
                }
                if (i == -1)
                {
                    ht11.Add(-1, StringResource.GetString("strTatoDatovaZakladna"));
                    continue;
                }
                ht11.Add((int)dv[i]["kod"], dv[i]["znackanazev"].ToString());
            }
            colMJNove = _flexDZ.Cols["nove"];
            colMJNove.Caption = StringResource.GetString("strReplaceItemWith");
            colMJNove.DataMap = ht11;
            colMJNove.Name = "nove";
            // With OTSKP the database pairing is set by the import and cannot be edited.
            if (isOTSKP)
            {
                colMJNove.AllowEditing = false;
                _flexDZ.ShowButtons = ShowButtonsEnum.None;
            }

            // KRYCÍ LIST - TYPY
            Hashtable htKL = new Hashtable();
            foreach (DataRow r in _dsAktiv.Tables["c_sr_typy"].Rows)
            {
                htKL.Add((int)r["kod"], String.Format("{0} - {1}", r["znacka"], r["nazev"]));
            }
            colMJNove = _flexKL.Cols["nove"];
            colMJNove.Caption = StringResource.GetString("strReplaceItemWith");
            colMJNove.DataMap = htKL;
            colMJNove.Name = "nove";
            colMJNove.ComboList = "...";
            _flexKL.Cols["inv_so"].Caption = StringResource.GetString("strTypSO");
            _flexKL.Cols["inv_ps"].Caption = StringResource.GetString("strTypPS");
            // Every grid except _flexPKV and _flexDZ is recoloured here.
            for (int i = 1; i < _flexMJ.Rows.Count; i++)
            {
                nastavFlex(_flexMJ, i);
            }
            for (int i = 1; i < _flexKV.Rows.Count; i++)
            {
                nastavFlex(_flexKV, i);
            }
            for (int i = 1; i < _flexPKV1.Rows.Count; i++)
            {
                nastavFlex(_flexPKV1, i);
            }

            for (int i = 1; i < _flexUtvary.Rows.Count; i++)
            {
                nastavFlex(_flexUtvary, i);
            }
            for (int i = 1; i < _flexPartneri.Rows.Count; i++)
            {
                nastavFlex(_flexPartneri, i);
            }
            for (int i = 1; i < _flexCU.Rows.Count; i++)
            {
                nastavFlex(_flexCU, i);
            }
            for (int i = 1; i < _flexJaz.Rows.Count; i++)
            {
                nastavFlex(_flexJaz, i);
            }

            for (int i = 1; i < _flexKL.Rows.Count; i++)
            {
                nastavFlex(_flexKL, i);
            }

            //FLEXKV editace (jestli už něco je zapsáno v DZ importu, tak needituju)
            if (typ_importu == 0)
            {
                // A non-zero import kind locks the catalogue grid, so the pairing found through
                // kv_dz stays as it is.
                _flexKV.Enabled = true;
            }
            else
            {
                _flexKV.Enabled = false;
            }
		}

        #region Events

        private void _flexMJ_CellButtonClick(object sender, RowColEventArgs e)
        {
            frmCisMJ fmj = new frmCisMJ();
            try
            {
                // A code that cannot be cast to int is swallowed by the empty catch, and the
                // picker opens with nothing preselected.
                if (_flexMJ[e.Row, "nove"] != null && _flexMJ[e.Row, "nove"] != System.DBNull.Value)
                {
                    fmj.pgsCisMJ1.KodVety = (int)_flexMJ[e.Row, "nove"];
                }
            }
            catch
            {
            }
            fmj.ShowDialog();
            if (fmj.DialogResult == DialogResult.OK)
            {
                _flexMJ[e.Row, "nove"] = fmj.pgsCisMJ1.KodVety;
            }
            // Runs whether or not the dialog was confirmed, so afterwards "vytvorit" is true
            // exactly when no code is present.
            if (_flexMJ[e.Row, "nove"] == null || _flexMJ[e.Row, "nove"] == System.DBNull.Value)
            {
                _flexMJ[e.Row, "vytvorit"] = true;
            }
            else
            {
                _flexMJ[e.Row, "vytvorit"] = false;
            }

        }

        /// <summary>
        /// Opens the non-modal PKV picker below the edited row, offering only the typ_vypoctu 0 PKV
        /// of the chosen existing entry. timer1 collects the result once the picker closes.
        /// </summary>
        private void _flexPKV1_CellButtonClick(object sender, RowColEventArgs e)
        {
            if (_flexPKV1.Cols[e.Col].Name == "nove")
            {
                // Nothing opens while the catalogue entry is unpaired, because there is no
                // existing PKV set to choose from.
                if (_flexKV.Rows.Count > 1 && _flexKV[1, "nove"]!=System.DBNull.Value)
                {
                    // Vyndám PKV pro importovaný KV
                    System.Data.DataTable dt = _dtPKV1.Clone();
                    // Unlike the Enter-key path, which lists the whole _dtPKV1, this offers only
                    // the typ_vypoctu 0 PKV of the chosen entry.
                    foreach (DataRow r in _dsAktiv.Tables["c_kv_pkv"].Select(String.Format("k_kv={0} and typ_vypoctu = 0", _flexKV[1, "nove"])))
                    {
                        DataRow[] drow = _dsAktiv.Tables["c_kv_typy"].Select(String.Format("kod={0}", r["k_typ_pkv"]));
                        if (drow.Length != 0)
                        {
                            dt.Rows.Add(drow[0].ItemArray);
                        }
                    }
                    // Screen position: x is the text column's left edge and y is below the edited
                    // row plus the picker's own height, both shifted by ScrollPosition.
                    System.Drawing.Rectangle rectangle2 = _flexPKV1.RectangleToScreen(_flexPKV1.ClientRectangle);
                    int x = rectangle2.X + _flexPKV1.Cols["txt"].Left + _flexPKV1.ScrollPosition.X;
                    int y = rectangle2.Y + _flexPKV1.Rows[e.Row].Bottom + _flexPKV1.ScrollPosition.Y + _fPkv.Height;
                    _fPkv._Nastav(dt, _flexPKV1[e.Row, e.Col], x, y);
                    _fPkv.OK = false;
                    _fPkv.Show();
                    // The method returns while the picker is still open. timer1_Tick applies the
                    // result.
                    timer1.Enabled = true;
                }
            }
        }

        private void _flexKV_CellButtonClick(object sender, RowColEventArgs e)
        {
            frmCisPKV fpkv = new frmCisPKV();
            try
            {
                if (_flexKV[e.Row, "nove"] != null && _flexKV[e.Row, "nove"] != System.DBNull.Value)
                {
                    fpkv.pgsCisPKV1.KodVety = (int)_flexKV[e.Row, "nove"];
                }
            }
            catch
            {
                // When the current code cannot be handed to the picker, the dialog is not opened
                // at all.
                return;
            }
            fpkv.ShowDialog();
            if (fpkv.DialogResult == DialogResult.OK)
            {
                // Only "nove" changes here. "vytvorit" and the row colour stay as they were until
                // an AfterEdit handler runs.
                _flexKV[e.Row, "nove"] = fpkv.pgsCisPKV1.KodVety;
            }
            // After a new catalogue choice the PKV pairings are recomputed. The tree is rebuilt
            // only from the AfterEdit handler.
            _SparujPKV(); // pročistím i PKV            
        }

        /// <summary>
        /// A partner gets the picker's code on OK. Unlike the measurement units, its "vytvorit" is
        /// not updated here.
        /// </summary>
        private void _flexPartneri_CellButtonClick(object sender, RowColEventArgs e)
        {
            frmCisPartneri fp = new frmCisPartneri();
            try
            {
                if (_flexPartneri[e.Row, "nove"] != null && _flexPartneri[e.Row, "nove"] != System.DBNull.Value)
                {
                    fp.pgsCisPartneri1.KodVety = (int)_flexPartneri[e.Row, "nove"];
                }
            }
            catch
            {
            }
            fp.ShowDialog();
            if (fp.DialogResult == DialogResult.OK)
            {
                _flexPartneri[e.Row, "nove"] = fp.pgsCisPartneri1.KodVety;
            }            
        }

        private void _flexUtvary_CellButtonClick(object sender, RowColEventArgs e)
        {
            frmCisUtvary fp = new frmCisUtvary();
            try
            {
                if (_flexUtvary[e.Row, "nove"] != null && _flexUtvary[e.Row, "nove"] != System.DBNull.Value)
                {
                    fp.pgsCisUtvary1.KodVety = (int)_flexUtvary[e.Row, "nove"];
                }
            }
            catch
            {
            }
            fp.ShowDialog();
            if (fp.DialogResult == DialogResult.OK)
            {
                _flexUtvary[e.Row, "nove"] = fp.pgsCisUtvary1.KodVety;
            }          
        }

        /// <summary>
        /// The tree picker writes into _flexPKV, whose "nove" column _SparujPKV hides. Nothing here
        /// updates _flexPKV1.
        /// </summary>
        private void _flexPKV_CellButtonClick_1(object sender, RowColEventArgs e)
        {
             frmCisKVTypy fp = new frmCisKVTypy();
             try
             {
                 if (_flexPKV[e.Row, "nove"] != null && _flexPKV[e.Row, "nove"] != System.DBNull.Value)
                 {
                     fp.pgsCisKVTypy1.KodVety = (int)_flexPKV[e.Row, "nove"];
                 }
             }
             catch
             {
             }
             fp.ShowDialog();
             if (fp.DialogResult == DialogResult.OK)
             {
                 _flexPKV[e.Row, "nove"] = fp.pgsCisKVTypy1.KodVety;
             }          
        }

        private void _flexKL_CellButtonClick(object sender, RowColEventArgs e)
        {
            frmCisSRTypy fp = new frmCisSRTypy();
            try
            {
                if (_flexKL[e.Row, "nove"] != null && _flexKL[e.Row, "nove"] != System.DBNull.Value)
                {
                    fp.pgsCisSRTypy1.KodVety = (int)_flexKL[e.Row, "nove"];
                }
            }
            catch
            {
            }
            // Filtr SRTYPY
            string strFilter = "";
            // The picker filter uses 1/0, because GridWhere is used outside this DataTable filter
            // syntax, which uses 'true'/'false'.
            if ((bool)_flexKL[e.Row, "inv_so"])
                strFilter += "inv_so=1 ";
            else
                strFilter += "(inv_so=0 or inv_so is null) ";
            if ((bool)_flexKL[e.Row, "inv_ps"])
                strFilter += "and inv_ps=1 ";
            else
                strFilter += "and (inv_ps=0 or inv_ps is null) ";
            if ((bool)_flexKL[e.Row, "odpady"])
                strFilter += "and odpady=1 ";
            else
                strFilter += "and (odpady=0 or odpady is null) ";
            strFilter += "and pouzivat=1";
            // The filter uses the three flags of the edited row, as the automatic match in
            // _NastavFlexy does.
            fp.pgsCisSRTypy1.GridWhere = strFilter;
            fp.ShowDialog();
            if (fp.DialogResult == DialogResult.OK)
            {
                _flexKL[e.Row, "nove"] = fp.pgsCisSRTypy1.KodVety;
            }
            if (_flexKL[e.Row, "nove"] == null || _flexKL[e.Row, "nove"] == System.DBNull.Value)
            {
                _flexKL[e.Row, "vytvorit"] = true;
            }
            else
            {
                _flexKL[e.Row, "vytvorit"] = false;
            }
        }

        #endregion Events

        private void btnPredch_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex--;
        }

        private void btnDal_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex++;
        }

        private void tabControl1_SelectionChanged(object sender, EventArgs e)
        {            
            // A page change counts as activity for the lock timer.
            repeat = 0;
            hlavickaDialogu1.Caption = tabControl1.SelectedTab.Text;
            // Index 1 is the catalogue page in designer order.
            if (tabControl1.SelectedIndex == 1)
                hlavickaDialogu1.Content = StringResource.GetString("strPricesCanBeModified");
            else
                hlavickaDialogu1.Content = "";


            // Back and Next are disabled at the ends, so the -- and ++ in their handlers stay
            // within the page range.
            btnPredch.Enabled = (tabControl1.SelectedIndex != 0);
            btnDal.Enabled = (tabControl1.SelectedIndex != tabControl1.TabPages.Count - 1);
        }

        private void importNahrada_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Any close other than OK asks for confirmation unless forceClose is set. Only a
            // confirmed close clears ImportBezi and stops the lock timer.
            if (DialogResult != DialogResult.OK)
            {
                if (!forceClose)
                {
                    if (MessageBox.Show(StringResource.GetString("strInterruptDataImport"), StringResource.GetString("strImportOfDataBases"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        timer2.Stop();
                        modulDZ.ImportBezi = false;
                    }
                }
                else
                {
                    timer2.Stop();
                    modulDZ.ImportBezi = false;
                }
                
            }            
        }

        private void _flexMJ_AfterEdit(object sender, RowColEventArgs e)
        {
            // Ticking "vytvorit" drops the pairing. Unticking it while "nove" is empty has no
            // lasting effect, because nastavFlex sees no code and sets "vytvorit" back to true.
            if (_flexMJ.Cols[e.Col].Name == "vytvorit")
            {
                if ((Boolean)_flexMJ[e.Row, e.Col])
                {
                    _flexMJ[e.Row, "nove"] = DBNull.Value;
                }
            }
            // Runs for any edited column, including "nove", so the colour follows every change.
            nastavFlex(_flexMJ, e.Row);
        }

        /// <summary>
        /// Changing the catalogue pairing rebuilds the PKV tree and the list of choices. It also
        /// resets the coefficient flag, unless the coefficient column itself was edited.
        /// </summary>
        private void _flexKV_AfterEdit(object sender, RowColEventArgs e)
        {
            if (_flexKV.Cols[e.Col].Name == "vytvorit")
            {
                if ((Boolean)_flexKV[e.Row, e.Col])
                {
                    // With duplicate PKV types the pairing is kept and a message explains why
                    // creating is not possible.
                    if (!SpatnyKV)
                        _flexKV[e.Row, "nove"] = System.DBNull.Value;
                }
                if (SpatnyKV)
                {
                    MessageBox.Show(StringResource.GetString("strNelzeImport"), StringResource.GetString("strDataBases"));
                }                
            }
            nastavFlex(_flexKV, e.Row);
            // The tree, the choice list and the PKV pairings are rebuilt for every edit of the
            // catalogue row, including edits of "koeficienty".
            vytvorStromPKV(); //rebuild Priorit                        
            nastavHashtablePKV();
            for (int i = 1; i < _flexPKV1.Rows.Count; i++)
            {
                nastavFlex(_flexPKV1, i);
            }
            // PKV "vytvorit" can be edited only while the catalogue entry is not being created.
            _flexPKV1.Cols["vytvorit"].AllowEditing = (!(Boolean)_flexKV[e.Row, "vytvorit"]);

            // Example: a paired entry whose paths fail KontrolujVzorec gets "koeficienty" false
            // and locked. If the paths match, the flag is set true and stays editable.
            if (_flexKV.Rows.Count > 1 && _flexKV.Cols[e.Col].Name!="koeficienty")
            {
                bool kalk = false;
                if (_flexKV[1, "nove"] is Int32)
                {
                    kalk = KontrolujVzorec((Int32)_flexKV[1, "nove"]);
                }
                if ((Boolean)_flexKV[1, "vytvorit"])
                {
                    _flexKV[1, "koeficienty"] = true;
                    _flexKV.Cols["koeficienty"].AllowEditing = false;
                    _flexKV.Cols["koeficienty"].Style.BackColor = Color.LightGray;
                }
                else
                {
                    if (kalk)
                    {
                        _flexKV[1, "koeficienty"] = true;
                        _flexKV.Cols["koeficienty"].AllowEditing = true;
                        _flexKV.Cols["koeficienty"].Style.BackColor = Color.White;
                    }
                    else
                    {
                        _flexKV[1, "koeficienty"] = false;
                        _flexKV.Cols["koeficienty"].AllowEditing = false;
                        _flexKV.Cols["koeficienty"].Style.BackColor = Color.LightGray;

                    }
                }
            }
            
        }

        private void _flexPKV1_AfterEdit(object sender, RowColEventArgs e)
        {
            if (_flexPKV1.Cols[e.Col].Name == "vytvorit")
            {
                if ((Boolean)_flexPKV1[e.Row, e.Col])
                {
                    _flexPKV1[e.Row, "nove"] = DBNull.Value;
                }

            }

            nastavFlex(_flexPKV1, e.Row);
        }

        private void _flexPartneri_AfterEdit(object sender, RowColEventArgs e)
        {
            if (_flexPartneri.Cols[e.Col].Name == "vytvorit")
            {
                if ((Boolean)_flexPartneri[e.Row, e.Col])
                {
                    _flexPartneri[e.Row, "nove"] = DBNull.Value;
                }
            }
            nastavFlex(_flexPartneri, e.Row);
        }

        /// <summary>
        /// The units table has no "vytvorit" column, so in practice only the recolouring runs.
        /// </summary>
        private void _flexUtvary_AfterEdit(object sender, RowColEventArgs e)
        {
            if (_flexUtvary.Cols[e.Col].Name == "vytvorit")
            {
                if ((Boolean)_flexUtvary[e.Row, e.Col])
                {
                    _flexUtvary[e.Row, "nove"] = DBNull.Value;
                }
            }
            nastavFlex(_flexUtvary, e.Row);
        }

        private void _flexCU_AfterEdit(object sender, RowColEventArgs e)
        {
            if (_flexCU.Cols[e.Col].Name == "vytvorit")
            {
                if ((Boolean)_flexCU[e.Row, e.Col])
                {
                    _flexCU[e.Row, "nove"] = DBNull.Value;
                }
            }
            nastavFlex(_flexCU, e.Row);
        }

        /// <summary>
        /// Languages have no create option, so an edit only recolours the row.
        /// </summary>
        private void _flexJaz_AfterEdit(object sender, RowColEventArgs e)
        {
            nastavFlex(_flexJaz, e.Row);
        }

        private void _flexKL_AfterEdit(object sender, RowColEventArgs e)
        {
            if (_flexKL.Cols[e.Col].Name == "vytvorit")
            {
                if ((Boolean)_flexKL[e.Row, e.Col])
                {
                    _flexKL[e.Row, "nove"] = DBNull.Value;
                }
            }
            nastavFlex(_flexKL, e.Row);
        }

        /// <summary>
        /// Polls the non-modal picker. Once it is hidden the timer stops, and an accepted code
        /// other than -1 goes into the current row.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Both picker paths enable timer1 and only this branch disables it, so the timer polls
            // only while a picker is open.
            if (!_fPkv.Visible)
            {
                timer1.Enabled = false;
                if (_fPkv.OK)
                {
                    if (_fPkv._vybranyKod != -1)
                    {
                        try
                        {
                            int i = _flexPKV1.Row;
                        }
                        catch
                        {
                        }
                        // Writes to the grid's current row, which is the row whose button or Enter
                        // key opened the picker unless the selection has moved. Every row is then
                        // recoloured.
                        _flexPKV1[_flexPKV1.Row, "nove"] = _fPkv._vybranyKod;
                        for (int i = 1; i < _flexPKV1.Rows.Count; i++)
                        {
                            nastavFlex(_flexPKV1, i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks run in this order: languages filled, OTSKP databases, languages distinct,
        /// catalogue rights and pairing, PKV, cover-sheet rights, units, specification. The first
        /// failure selects its page, shows a message and returns with nothing written. htDZ,
        /// importKoef and DialogResult are set only when every check passes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            #region Kontorla jazyků
            bool problem = false;
            for (int i = 1; i < _flexJaz.Rows.Count; i++)
            {
                if (_flexJaz[i, "nove"] == null || _flexJaz[i, "nove"] == DBNull.Value)
                {
                    problem = true;
                    break;
                }
            }
            if (problem)
            {
                // Tab indexes 5, 6, 7, 3 and 1 assume the page order set in InitializeComponent.
                // Removing tabPage6 when typ_importu is not 0 shifts the later pages down by one.
                tabControl1.SelectedIndex = 5;
                _flexJaz.Focus();
                MessageBox.Show(StringResource.GetString("strSelectAllLanguages"), StringResource.GetString("strDataBases"));
                return;
            }

            if (isOTSKP)
            {
                for (int i = 1; i < _flexDZ.Rows.Count; i++)
                {
                    // With OTSKP every database must be paired; -1 ("this database") is not
                    // accepted here, although -2 is.
                    if (_flexDZ[i, "nove"] == null || _flexDZ[i, "nove"] == DBNull.Value || (int)_flexDZ[i, "nove"] == -1)
                    {
                        tabControl1.SelectedIndex = 6;
                        _flexDZ.Focus();
                        MessageBox.Show(StringResource.GetString("strNenalezenURS"), StringResource.GetString("strDataBases"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
            }            

            // Compares every pair of language rows. The outer loop stops one row early because the
            // last row has nothing after it. The (int) casts rely on the null check above having
            // already returned.
            for (int i = 1; i < _flexJaz.Rows.Count - 1; i++)
            {
                int porovnany = (int)_flexJaz[i, "nove"];
                for (int p = i + 1; p < _flexJaz.Rows.Count; p++)
                {
                    if (porovnany == (int)_flexJaz[p, "nove"])
                    {
                        tabControl1.SelectedIndex = 5;
                        _flexJaz.Focus();                        
                        MessageBox.Show(StringResource.GetString("strSelectDifferentLanguages"), StringResource.GetString("strDataBases"));
                        return;
                    }
                }
            }
            #endregion

            #region KV
            // Creating the catalogue entry needs the CIS_KV_new right.
            if (!editovatelnyKV && _flexKV.Rows.Count>1 && _flexKV[1, "vytvorit"] is bool && (bool)_flexKV[1, "vytvorit"])
            {
                tabControl1.SelectedIndex = 1;
                _flexKV.Focus();
                MessageBox.Show(StringResource.GetString("dzPravoKalkVzorec"), StringResource.GetString("strDataBases"));                
                return;
            }

            // An entry that is neither created nor paired cannot be imported. _NastavFlexy leaves
            // it in this state when the right is missing or SpatnyKV is set.
            if ((_flexKV.Rows.Count > 1 && _flexKV[1, "vytvorit"] is bool && !((Boolean)_flexKV[1, "vytvorit"]) && _flexKV[1, "nove"] == System.DBNull.Value))
            {
                tabControl1.SelectedIndex = 1;
                _flexKV.Focus();
                MessageBox.Show(StringResource.GetString("strNelzeImport"), StringResource.GetString("strDataBases"));                
                return;
            }
            // PKV 
            problem = false;
            // Hidden PKV rows, those whose typ_vypoctu is not 0, are not checked.
            for (int i = 1; i < _flexPKV1.Rows.Count; i++)
            {
                if (_flexPKV1.Rows[i].Visible)
                {
                    if (_flexPKV1[i, "nove"] == null || _flexPKV1[i, "nove"] == DBNull.Value)
                    {
                        // An unpaired visible PKV blocks OK only when the catalogue entry is taken
                        // from the existing data, that is when vytvorit is false.
                        if ((_flexKV.Rows.Count > 1 && !((Boolean)_flexKV[1, "vytvorit"]))) //je oznaceno prevzit STARA data
                        {
                            problem = true;
                            break;
                        }
                    }
                }
            }

            if (problem)
            {
                tabControl1.SelectedIndex = 1;
                _flexPKV1.Focus();
                MessageBox.Show(StringResource.GetString("dzVsechnyPKVDleKV"), StringResource.GetString("strDataBases"));                
                return;
            }


            // KL 
            for (int i = 1; i < _flexKL.Rows.Count; i++)
            {
                // `problem` is still false here, because the PKV check above returns when it is
                // set.
                if (!editovatelnyKL && _flexKV.Rows.Count > 1 && _flexKL[i, "vytvorit"] is bool && (bool)_flexKL[i, "vytvorit"])
                {
                    problem = true;
                    break;
                }
            }
            if (problem)
            {
                tabControl1.SelectedIndex = 7;
                _flexKL.Focus();
                MessageBox.Show(StringResource.GetString("dzPravoKryciList"), StringResource.GetString("strDataBases"));
                return;
            }

            // ÚTVARY
            problem = false;
            // Units cannot be created, so every visible unit row must be paired.
            for (int i = 1; i < _flexUtvary.Rows.Count; i++)
            {
                if (_flexUtvary.Rows[i].Visible)
                {
                    if (_flexUtvary[i, "nove"] == null || _flexUtvary[i, "nove"] == DBNull.Value)
                    {
                        problem = true;
                        break;
                    }
                }
            }
            if (problem)
            {
                tabControl1.SelectedIndex = 3;
                _flexUtvary.Focus();
                MessageBox.Show(StringResource.GetString("strParovUtvary"), StringResource.GetString("strDataBases"));                
                return;
            }
            #endregion
            // SPEC
            if (tabControl1.TabPages.Contains(tpSpec))
            {
                // The specification page counts as answered only if each enabled panel has a
                // choice. -1 is the placeholder row inserted by NastavSpecifikace.
                if (asPanelSpec1.Enabled)
                {
                    // A panel with neither option chosen counts as unanswered.
                    if (!rdbPrepsat.Checked && !rdbPonechat.Checked)
                    {
                        problem = true;
                    }
                }
                if (asPanelSpec2.Enabled)
                {
                    if (cmbDZ.VybranaHodnota == -1)
                    {
                        problem = true;
                    }
                }
            }
            // problem is false on entry to the specification block, because each earlier block
            // returned when it set it. Only the two panel checks can raise it here.
            if (problem)
            {
                tabControl1.SelectedTab = tpSpec;
                MessageBox.Show(StringResource.GetString("strKonfliktSpec"), StringResource.GetString("strDataBases"));
                return;
            }

            // Převod datasourců na HashTables 
            htDZ[7] = new Hashtable();
            // Slot 7 is written first, from the imported catalogue table rather than from a grid.
            if (_dsDZ.Tables["c_kv_seznam"].Rows.Count > 0)
            {
                htDZ[7].Add("znacka", _dsDZ.Tables["c_kv_seznam"].Rows[0]["znacka"]);
                htDZ[7].Add("nazev", _dsDZ.Tables["c_kv_seznam"].Rows[0]["nazev"]);
            }
            // Every slot is recreated on each successful OK, so nothing from an earlier attempt
            // remains.
            htDZ[0] = new Hashtable();
            htDZ[1] = new Hashtable();
            htDZ[2] = new Hashtable();
            htDZ[3] = new Hashtable();
            htDZ[4] = new Hashtable();
            htDZ[5] = new Hashtable();
            htDZ[6] = new Hashtable();
            htDZ[8] = new Hashtable();
            htDZ[9] = new Hashtable();

            // Example: three imported units give keys 1, 2 and 3 with their "nove" codes, or
            // DBNull where the unit is to be created.
            for (int i = 0; i < (_flexMJ.DataSource as System.Data.DataTable).Rows.Count; i++)
            {
                htDZ[0].Add(i + 1, (_flexMJ.DataSource as System.Data.DataTable).Rows[i]["nove"]);
            }
            for (int i = 0; i < (_flexKV.DataSource as System.Data.DataTable).Rows.Count; i++)
            {
                htDZ[1].Add(i + 1, (_flexKV.DataSource as System.Data.DataTable).Rows[i]["nove"]);
            }

            // PKV
            for (int i = 0; i < (_flexPKV1.DataSource as System.Data.DataTable).Rows.Count; i++)
            {
                // Read from the DataTable, so rows hidden in the grid are included.
                object x = (_flexPKV1.DataSource as System.Data.DataTable).Rows[i]["nove"];
                object y = (_flexPKV1.DataSource as System.Data.DataTable).Rows[i]["typ_vypoctu"];

                // již nemusí být editační oprávnění u kat. věty, aby se podle ní uložilo PKV            
                if (x == System.DBNull.Value)
                {
                    // For a PKV with typ_vypoctu other than 0 (hidden in the grid) and no pairing,
                    // -1 is stored, but only when an existing catalogue entry is kept. Otherwise
                    // DBNull is passed on unchanged.
                    if (!(y is byte && (byte)y == 0))
                    {
                        if (_flexKV.Rows.Count > 1 && _flexKV[1, "vytvorit"] is bool && !((Boolean)_flexKV[1, "vytvorit"]) && _flexKV[1, "nove"] != System.DBNull.Value)
                        {
                            x = -1;
                        }
                    }
                }
                htDZ[2].Add(i + 1, x);
            }
            for (int i = 0; i < (_flexPartneri.DataSource as System.Data.DataTable).Rows.Count; i++)
            {
                htDZ[3].Add(i + 1, (_flexPartneri.DataSource as System.Data.DataTable).Rows[i]["nove"]);
            }
            for (int i = 0; i < (_flexUtvary.DataSource as System.Data.DataTable).Rows.Count; i++)
            {
                htDZ[4].Add(i + 1, (_flexUtvary.DataSource as System.Data.DataTable).Rows[i]["nove"]);
            }
            for (int i = 0; i < (_flexCU.DataSource as System.Data.DataTable).Rows.Count; i++)
            {
                htDZ[5].Add(i + 1, (_flexCU.DataSource as System.Data.DataTable).Rows[i]["nove"]);
            }
            for (int i = 0; i < (_flexJaz.DataSource as System.Data.DataTable).Rows.Count; i++)
            {
                // Languages are keyed from 0, while every other table in htDZ is keyed from 1
                // (DataTable row index + 1).
                htDZ[6].Add(i, (_flexJaz.DataSource as System.Data.DataTable).Rows[i]["nove"]);
            }
            for (int i = 0; i < (_flexDZ.DataSource as System.Data.DataTable).Rows.Count; i++)
            {
                object t = (_flexDZ.DataSource as System.Data.DataTable).Rows[i]["nove"];
                if (t is int)
                {
                    // -2 marks an OTSKP database already imported. Outside this dialog it is
                    // passed on as -1, the same value as "this database".
                    if ((int)t == -2)
                    {
                        t = -1;
                    }
                }
                htDZ[8].Add(i + 1, t);
            }
            for (int i = 0; i < (_flexKL.DataSource as System.Data.DataTable).Rows.Count; i++)
            {
                htDZ[9].Add(i + 1, (_flexKL.DataSource as System.Data.DataTable).Rows[i]["nove"]);
            }
            // The cast needs a bool in the cell. _NastavFlexy writes one for any catalogue row
            // that has a znacka.
            if (_flexKV.Rows.Count > 1)
            {
                importKoef = (Boolean)_flexKV[1, "koeficienty"];
            }
            else
            {
            importKoef = false;
            }
            // The lock timer stops only on success. Closing with OK skips the branch in
            // importNahrada_Closing that clears ImportBezi.
            timer2.Stop();
            // Setting DialogResult closes a form shown with ShowDialog. importNahrada_Closing then
            // sees OK and asks nothing.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Selecting every page once runs SelectionChanged for each page. Ending on page 0 leaves
        /// the caption and the Back/Next buttons set for the first page. The lock timer starts only
        /// at run time, not in the designer.
        /// </summary>
        private void importNahrada_Load(object sender, EventArgs e)
        {
            if (GetService(typeof(IDesignerHost)) == null)
            {          
            for (int i = 0; i < tabControl1.TabPages.Count; i++)
            {
                tabControl1.SelectedIndex = i;
            }
            tabControl1.SelectedIndex = 0;
            timer2.Start();
            }
        }

        private void _flexPKV1_CellChanged(object sender, RowColEventArgs e)
        {
            // Keeps the text column in step with "nove". A value that is not int, such as DBNull,
            // clears it.
            if (e.Col > -1 && _flexPKV1.Cols[e.Col].Name == "nove" && e.Row > 0)
            {
                // A code that is not in the choice list gives a null label.
                if (_flexPKV1[e.Row, "nove"] is int)
                {
                    _flexPKV1[e.Row, "txt"] = _flexPKV1.Cols["nove"].DataMap[_flexPKV1[e.Row, "nove"]];
                }
                else
                {
                    _flexPKV1[e.Row, "txt"] = "";
                }
            }
        }

        /// <summary>
        /// On Enter in the text column, the typed name is resolved to a PKV code where possible;
        /// otherwise the picker opens.
        /// </summary>
        private void _flexPKV1_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (_flexPKV1.Cols[e.Col].Name == "txt")
                {
                   // Enter on empty text leaves the pairing and the text as they are.
                   if(_flexPKV1.Editor.Text.Equals(String.Empty))
                    {
                        return;
                    }
                    // Vyndám PKV pro importovaný KV
                    System.Data.DataTable dt = _dtPKV1.Clone();
                    // An empty filter selects all rows of _dtPKV1, sorted by znacka.
                    foreach (DataRow r in _dtPKV1.Select( String.Format("",_flexPKV1[e.Row, "typ_ciselniku"]), "znacka ASC"))
                    {
                        dt.Rows.Add(r.ItemArray);
                    }
                    // Same placement as in the button handler.
                    System.Drawing.Rectangle rectangle2 = _flexPKV1.RectangleToScreen(_flexPKV1.ClientRectangle);
                    int x = rectangle2.X + _flexPKV1.Cols["txt"].Left + _flexPKV1.ScrollPosition.X;
                    int y = rectangle2.Y + _flexPKV1.Rows[e.Row].Bottom + _flexPKV1.ScrollPosition.Y + _fPkv.Height;
                    // The picker gets the list and the current code before the name is resolved,
                    // so it is ready to show in the else branch.
                    _fPkv._Nastav(dt, _flexPKV1[e.Row, _flexPKV1.Cols["nove"].Index], x, y);
                    // A typed name that resolves to a positive code is applied directly. Otherwise
                    // the text reverts to the current pairing and the picker opens for a choice.
                    int kodnalezene = _fPkv.GetPKVCodeFromName(_flexPKV1.Editor.Text);
                    if (kodnalezene > 0)
                    {
                        _flexPKV1[e.Row, "nove"] = kodnalezene;
                        _flexPKV1.Editor.Text = _flexPKV1.Cols["nove"].DataMap[kodnalezene].ToString();
                    }
                    else
                    {
                        // Putting the current label back means that a failed lookup leaves the
                        // cell showing the pairing it had.
                        _flexPKV1.Editor.Text = _flexPKV1[e.Row, "nove"] is int ? _flexPKV1.Cols["nove"].DataMap[_flexPKV1[e.Row, "nove"]].ToString() : "";
                        _fPkv.OK = false;
                        _fPkv.Show();
                        timer1.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the import lock alive. timer2 fires every 30000 ms, and `repeat` is reset by any
        /// tab click or page change. With PocetOpakovaniZamceniInportu = 30, an idle dialog asks
        /// the user after about 30 × 30 s = 15 minutes whether to keep the lock.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Below the limit, each tick just renews the flag.
            if (repeat < PocetOpakovaniZamceniInportu)
            {
                modulDZ.ImportBezi = true;
            }
            else
            {
                // The timer is stopped while the question is shown, so no further tick runs during
                // it.
                timer2.Stop();
                modulDZ.ImportBezi = true;
                fMsgBox f = new fMsgBox(StringResource.GetString("strBlokovat1"), StringResource.GetString("strBlokovat2"), "Import", 60);
                f.ShowDialog(this);               
                // Only an explicit Yes keeps the lock. Any other result closes the dialog as
                // cancelled.
                if(f.result==System.Windows.Forms.DialogResult.Yes)
                {
                    timer2.Start();
                    modulDZ.ImportBezi = true;
                    // Set to -1 because the increment at the end of this method brings it back to
                    // 0, so a full new idle period starts.
                    repeat = -1;
                }
                else
                {
                    // forceClose makes importNahrada_Closing skip its confirmation question,
                    // because the user has already answered here.
                    forceClose = true;
                    modulDZ.ImportBezi = false;
                    DialogResult = DialogResult.Cancel;
                    Close();
                }

            }
            repeat++;
        }

        /// <summary>
        /// Any click on a grid or a tab counts as activity and restarts the idle count for
        /// timer2_Tick.
        /// </summary>
        private void tabControl1_Click(object sender, EventArgs e)
        {
            repeat = 0;
        }

        /// <summary>
        /// The checkbox sits on tpSpec, which NastavSpecifikace removes when dsSpec is null, so the
        /// user can toggle it only when specification data is present.
        /// </summary>
        private void cbSpecifikace_CheckedChanged(object sender, EventArgs e)
        {
            // Checking cbSpecifikace turns both panels off. VolbySpec then returns null and the OK
            // check skips the page.
            asPanelSpec1.Enabled = !cbSpecifikace.Checked && dsSpec.Tables["d_vazby_spec"].Rows.Count != 0 && dsSpec.Tables["d_vazby_spec"].Rows[0]["znacka"] != DBNull.Value;
            asPanelSpec2.Enabled = !cbSpecifikace.Checked && dsSpec.Tables["dz_specifikace"].Rows.Count == 0 && dsSpec.Tables["d_str_dz"].Rows.Count > 0;
        }
    }
}
