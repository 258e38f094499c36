/*
 * Builds a report-parameter panel for a drawdown recapitulation printed for one ordering party and
 * one month, and turns its choices into a one-row DataTable. The constructor reads the starting
 * month, the investor to preselect and two contract drawdown settings from the tree element it is
 * given. It then calls Nastav, which enables the controls, fills the level and investor combo
 * boxes and shows the report number. DejParametry builds the row from the current control state on
 * demand, and PovolTisk gates printing on an investor being selected. The Nacitase flag is raised
 * during setup so that date changes made in code are not written to configuration.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;



using AspeServer.Interface;
using System.Linq;
using AspeClient.SdileneCtrls.Expander;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// The public members DejParametry, PovolTisk, TextChyby, GetOptionalTab and VratPrvek are what
    /// the class offers to callers; the rest is setup plus handlers that keep control combinations
    /// consistent.
    /// </summary>
    public class ucSdruzeniCerpaniRekapitulace : UserControl, SdileneCtrls.IParametrySestavy
    {
        #region instance
        private AspePanel gb_Obdobi_Od;
        private AspeCheckBox cbZaokrouhlit;
        private AspeCheckBox cbTiskVMene;
        private System.Data.DataTable dtParametry;
        /// <summary>
        /// Report type code. Nastav sets it to 1, and NaplnTabulku both sends it as Typ_sestavy and
        /// uses it to decide whether the unit-price box overrides the currency and unit-price
        /// columns.
        /// </summary>
        private int typTisku;
        private AspeServer.Interface.IPrvek prvek;
        private System.Data.DataSet DS_ZP_investori;
        /// <summary>
        /// Report number handed to Zobrazeni_cisla_Sestavy; Nastav sets it to 1.
        /// </summary>
        private int x_cislo_sestavy = 0;
        #endregion

        #region nastavovací atributy
        /// <summary>
        /// Copied into the Nazev_Sestavy column of each parameter row.
        /// </summary>
        private string Nazev_Sestavy = "";
        #endregion
        #region vnitřní atributy
        AspeCheckBox cbDatumCasVZahlavi;
        private AspePanel gb_OBJ_Skladba;
        private ComboBox CB_OBJ;
        private Label cislo_sestavy;
        private AspeCheckBox CHBTiskProvedeno;
        private AspeCheckBox chBTiskJNC;
        private AspeRadioButton rbNetiknout;
        private AspeRadioButton rbZKorene;
        private AspeRadioButton rBZestavby;
        /// <summary>
        /// Level codes kept parallel to the CB_OBJ items: combo index i maps to Kod_OBJ_OS[i],
        /// giving 100, 0, 1, 2, 3 for the five entries.
        /// </summary>
        private ArrayList Kod_OBJ_OS = new ArrayList();
        private int mesic = -1;
        private int rok = -1;
        /// <summary>
        /// Investor code to preselect in cbObjednatel; -1 matches no row, so the first investor is
        /// selected instead.
        /// </summary>
        private int k_investor = -1;
        private AspePanel asPanelZhotVZahl;
        private Panel panel1;
        private AspeDateTimePicker dtpDatum;
        private AspeCheckBox chbCislaPArtneru;
        private Label label2;
        private ComboBox cbObjednatel;
        private Label label1;
        private AspeCheckBox chBoxTiskPodpisu;
        private AspeCheckBox chBTiskJenCerpane;
        private AspeCheckBox chBSouctyObjRady;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Read from the contract in the constructor and passed through unchanged as
        /// typ_obdobi_cerpani.
        /// </summary>
        private int typ_obdobi_cerpani;
        private bool Oddelene_cerpani;
        private DataTable dtPovoleneUrovne;
        #endregion

        /// <summary>
        /// True while the constructor or Nastav is setting controls; dtpDatum_ValueChanged checks
        /// it so those changes made in code are not saved to configuration.
        /// </summary>
        bool Nacitase;

        protected override void Dispose(bool disposing)
        { if (disposing && components != null) components.Dispose(); base.Dispose(disposing); }

        #region konstruktory
        /// <summary>
        /// Designer layout whose defaults feed the parameter row: rbZKorene starts checked
        /// (ZhotovitelVZahlavi 1), chBTiskJenCerpane starts checked (Pouze_cerpane true), and
        /// dtpDatum shows only month and year.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSdruzeniCerpaniRekapitulace));
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.chBTiskJNC = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.CHBTiskProvedeno = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.gb_OBJ_Skladba = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.CB_OBJ = new System.Windows.Forms.ComboBox();
            this.asPanelZhotVZahl = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBZestavby = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbZKorene = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNetiknout = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cbDatumCasVZahlavi = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbTiskVMene = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbZaokrouhlit = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.gb_Obdobi_Od = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbObjednatel = new System.Windows.Forms.ComboBox();
            this.dtpDatum = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chbCislaPArtneru = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBoxTiskPodpisu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBTiskJenCerpane = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBSouctyObjRady = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.gb_OBJ_Skladba.SuspendLayout();
            this.asPanelZhotVZahl.SuspendLayout();
            this.gb_Obdobi_Od.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatum)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // chBTiskJNC
            // 
            resources.ApplyResources(this.chBTiskJNC, "chBTiskJNC");
            this.chBTiskJNC.Name = "chBTiskJNC";
            this.chBTiskJNC.UseVisualStyleBackColor = true;
            this.chBTiskJNC.CheckedChanged += new System.EventHandler(this.chBTiskJNC_CheckedChanged);
            // 
            // CHBTiskProvedeno
            // 
            resources.ApplyResources(this.CHBTiskProvedeno, "CHBTiskProvedeno");
            this.CHBTiskProvedeno.Name = "CHBTiskProvedeno";
            this.CHBTiskProvedeno.UseVisualStyleBackColor = true;
            // 
            // gb_OBJ_Skladba
            // 
            this.gb_OBJ_Skladba.BackColor = System.Drawing.Color.White;
            this.gb_OBJ_Skladba.Controls.Add(this.CB_OBJ);
            resources.ApplyResources(this.gb_OBJ_Skladba, "gb_OBJ_Skladba");
            this.gb_OBJ_Skladba.HeaderHeight = 24;
            this.gb_OBJ_Skladba.HomeLocation = new System.Drawing.Point(356, 17);
            this.gb_OBJ_Skladba.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.gb_OBJ_Skladba.Name = "gb_OBJ_Skladba";
            // 
            // CB_OBJ
            // 
            this.CB_OBJ.FormattingEnabled = true;
            resources.ApplyResources(this.CB_OBJ, "CB_OBJ");
            this.CB_OBJ.Name = "CB_OBJ";
            this.CB_OBJ.SelectedIndexChanged += new System.EventHandler(this.CB_OBJ_SelectedIndexChanged);
            this.CB_OBJ.SelectionChangeCommitted += new System.EventHandler(this.CB_OBJ_SelectionChangeCommitted);
            this.CB_OBJ.DropDownClosed += new System.EventHandler(this.CB_OBJ_DropDownClosed);
            this.CB_OBJ.SelectedValueChanged += new System.EventHandler(this.CB_OBJ_SelectedValueChanged);
            // 
            // asPanelZhotVZahl
            // 
            this.asPanelZhotVZahl.BackColor = System.Drawing.Color.White;
            this.asPanelZhotVZahl.Controls.Add(this.rBZestavby);
            this.asPanelZhotVZahl.Controls.Add(this.rbZKorene);
            this.asPanelZhotVZahl.Controls.Add(this.rbNetiknout);
            resources.ApplyResources(this.asPanelZhotVZahl, "asPanelZhotVZahl");
            this.asPanelZhotVZahl.HeaderHeight = 24;
            this.asPanelZhotVZahl.HomeLocation = new System.Drawing.Point(3, 3);
            this.asPanelZhotVZahl.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelZhotVZahl.Name = "asPanelZhotVZahl";
            // 
            // rBZestavby
            // 
            resources.ApplyResources(this.rBZestavby, "rBZestavby");
            this.rBZestavby.Name = "rBZestavby";
            // 
            // rbZKorene
            // 
            resources.ApplyResources(this.rbZKorene, "rbZKorene");
            this.rbZKorene.Checked = true;
            this.rbZKorene.Name = "rbZKorene";
            this.rbZKorene.TabStop = true;
            // 
            // rbNetiknout
            // 
            resources.ApplyResources(this.rbNetiknout, "rbNetiknout");
            this.rbNetiknout.Name = "rbNetiknout";
            // 
            // cbDatumCasVZahlavi
            // 
            resources.ApplyResources(this.cbDatumCasVZahlavi, "cbDatumCasVZahlavi");
            this.cbDatumCasVZahlavi.Name = "cbDatumCasVZahlavi";
            // 
            // cbTiskVMene
            // 
            resources.ApplyResources(this.cbTiskVMene, "cbTiskVMene");
            this.cbTiskVMene.Name = "cbTiskVMene";
            // 
            // cbZaokrouhlit
            // 
            resources.ApplyResources(this.cbZaokrouhlit, "cbZaokrouhlit");
            this.cbZaokrouhlit.Name = "cbZaokrouhlit";
            // 
            // gb_Obdobi_Od
            // 
            this.gb_Obdobi_Od.BackColor = System.Drawing.Color.White;
            this.gb_Obdobi_Od.Controls.Add(this.label1);
            this.gb_Obdobi_Od.Controls.Add(this.label2);
            this.gb_Obdobi_Od.Controls.Add(this.cbObjednatel);
            this.gb_Obdobi_Od.Controls.Add(this.dtpDatum);
            resources.ApplyResources(this.gb_Obdobi_Od, "gb_Obdobi_Od");
            this.gb_Obdobi_Od.HeaderHeight = 24;
            this.gb_Obdobi_Od.HomeLocation = new System.Drawing.Point(13, 17);
            this.gb_Obdobi_Od.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.gb_Obdobi_Od.Name = "gb_Obdobi_Od";
            this.gb_Obdobi_Od.Tag = "";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbObjednatel
            // 
            this.cbObjednatel.FormattingEnabled = true;
            resources.ApplyResources(this.cbObjednatel, "cbObjednatel");
            this.cbObjednatel.Name = "cbObjednatel";
            // 
            // dtpDatum
            // 
            this.dtpDatum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatum.Checked = true;
            this.dtpDatum.CustomFormat = "MM.yyyy";
            resources.ApplyResources(this.dtpDatum, "dtpDatum");
            this.dtpDatum.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDatum.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpDatum.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpDatum.Name = "dtpDatum";
            this.dtpDatum.NullValue = " ";
            this.dtpDatum.PovinnePole = false;
            this.dtpDatum.ReadOnly = false;
            this.dtpDatum.Tag = "X";
            this.dtpDatum.Value = new System.DateTime(2014, 9, 25, 7, 48, 12, 440);
            this.dtpDatum.ValueChanged += new System.EventHandler(this.dtpDatum_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.asPanelZhotVZahl);
            this.panel1.Controls.Add(this.cbDatumCasVZahlavi);
            this.panel1.Controls.Add(this.cbTiskVMene);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // chbCislaPArtneru
            // 
            resources.ApplyResources(this.chbCislaPArtneru, "chbCislaPArtneru");
            this.chbCislaPArtneru.Name = "chbCislaPArtneru";
            this.chbCislaPArtneru.UseVisualStyleBackColor = true;
            // 
            // chBoxTiskPodpisu
            // 
            resources.ApplyResources(this.chBoxTiskPodpisu, "chBoxTiskPodpisu");
            this.chBoxTiskPodpisu.Name = "chBoxTiskPodpisu";
            this.chBoxTiskPodpisu.UseVisualStyleBackColor = true;
            // 
            // chBTiskJenCerpane
            // 
            resources.ApplyResources(this.chBTiskJenCerpane, "chBTiskJenCerpane");
            this.chBTiskJenCerpane.Checked = true;
            this.chBTiskJenCerpane.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBTiskJenCerpane.Name = "chBTiskJenCerpane";
            this.chBTiskJenCerpane.UseVisualStyleBackColor = true;
            this.chBTiskJenCerpane.CheckedChanged += new System.EventHandler(this.chBTiskJenCerpane_CheckedChanged);
            // 
            // chBSouctyObjRady
            // 
            resources.ApplyResources(this.chBSouctyObjRady, "chBSouctyObjRady");
            this.chBSouctyObjRady.Name = "chBSouctyObjRady";
            this.chBSouctyObjRady.UseVisualStyleBackColor = true;
            // 
            // ucSdruzeniCerpaniRekapitulace
            // 
            this.Controls.Add(this.chBSouctyObjRady);
            this.Controls.Add(this.chBTiskJenCerpane);
            this.Controls.Add(this.chBoxTiskPodpisu);
            this.Controls.Add(this.chbCislaPArtneru);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chBTiskJNC);
            this.Controls.Add(this.CHBTiskProvedeno);
            this.Controls.Add(this.gb_OBJ_Skladba);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.cbZaokrouhlit);
            this.Controls.Add(this.gb_Obdobi_Od);
            this.Name = "ucSdruzeniCerpaniRekapitulace";
            resources.ApplyResources(this, "$this");
            this.gb_OBJ_Skladba.ResumeLayout(false);
            this.asPanelZhotVZahl.ResumeLayout(false);
            this.asPanelZhotVZahl.PerformLayout();
            this.gb_Obdobi_Od.ResumeLayout(false);
            this.gb_Obdobi_Od.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatum)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Builds the optional-settings tab, positions its combo box and label, and hands panel1
        /// with the header options (header radio buttons, date-time and currency boxes) to it at
        /// (16,16).
        /// </summary>
        public Control GetOptionalTab()
        {
            var volitelne = new AspeClient.ZalozkaVolitelne.Volitelne()
            {
                comboBox1 = { Location = new Point(210, 36), SelectedIndex = 0 },
                label1 = { Location = new Point(210, 16) },
            };

            volitelne.pridejControl(panel1, new Point(16, 16));

            return volitelne;
        }

        public ucSdruzeniCerpaniRekapitulace(AspeServer.Interface.IPrvek _prvek, DataSet x_DS_ZP_investori,DataTable dtUrovneOBJ)
        {

            // Raised before InitializeComponent so the date assigned below does not trigger a
            // configuration write.
            Nacitase = true;

            InitializeComponent();
            this.prvek = _prvek;
            this.DS_ZP_investori = x_DS_ZP_investori;
            dtPovoleneUrovne = dtUrovneOBJ;
            int _mesic = DateTime.Today.Month;
            int _Rok = DateTime.Today.Month;
      
            //pokud volám sestavu přímo z prvku, tak načtu období z prvku
            if (_prvek is IZjistovaciProtokol)
            {
                // The SQL isnull expression yields -1 when the protocol has no investor, which
                // later leaves the first investor selected.
                this.k_investor = Convert.ToInt32(((IZjistovaciProtokol)_prvek).VratVlastnost("isnull(k_investor,-1) as k_investor"));
                _mesic = Convert.ToInt32(((IZjistovaciProtokol)_prvek).VratVlastnost("mesic"));
                _Rok = Convert.ToInt32(((IZjistovaciProtokol)_prvek).VratVlastnost("rok"));
                // Day 1 of the protocol's month; only year and month are sent later.
                dtpDatum.Value = new DateTime(_Rok, _mesic, 1);
            }
            else
                dtpDatum.Value = DateTime.Today;

            AspeServer.Interface.IPrvek pom = _prvek;
            // Walks up the parent chain to the first element of type ZAKAZKA; the two settings
            // below are then read from that element's parent.
            while (pom.TypPrvku != AspeSdilene.Enums.TYP_UZLU.ZAKAZKA) { pom = pom.Parent; }
            
            this.typ_obdobi_cerpani = modulAspe.GlobalObj.VratJakoIntIDBnull(((IZakazka)pom.Parent).VratVlastnost("typ_obdobi_cerpani"));
            // A cerpani_dodatku value of 1 sets Oddelene_cerpani; any other value clears it.
            this.Oddelene_cerpani = (modulAspe.GlobalObj.VratJakoIntIDBnull(((IZakazka)pom.Parent).VratVlastnost("cerpani_dodatku")) == 1 ? true : false);

          
            // GetService returns an IDesignerHost only under the Windows Forms designer, so
            // localized texts are loaded only at run time.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)  // inicializace jazyka volat jen v runtime
                MyInit(this.prvek);

            Nacitase = false;
       
            if (dtpDatum.Value == null || dtpDatum.Value == DBNull.Value)
            {
                dtpDatum.Value = DateTime.Today;
            }

            // Runs last because it fills the investor combo using k_investor, which is set above.
            Nastav();

        }

        public IPrvek VratPrvek { get { return this.prvek; } }
        #endregion

        #region Init
        /// <summary>
        /// Sets localized headings and picks the header panel title by the firm's role; for an
        /// investor firm the partner-number box is disabled. Nastav, which the constructor calls
        /// afterwards, sets that box's Enabled again, so its final state is decided there.
        /// </summary>
        private void MyInit(AspeServer.Interface.IPrvek prvek)
        {
            gb_Obdobi_Od.Text = StringResource.GetString("strObdobiOd");

            if (AspeClient.Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.INVESTOR)
            {
                asPanelZhotVZahl.Text = StringResource.GetString("strZahlaviInv");
                chbCislaPArtneru.Enabled = false;
            }
            else
            {
                asPanelZhotVZahl.Text = StringResource.GetString("strZahlaviDod");
                chbCislaPArtneru.Enabled = true;
            }

        }
        #endregion

        #region Tvorba dat
        /// <summary>
        /// Creates the Parametry table with its full column set and fills one row from the
        /// controls; columns not assigned below stay DBNull.
        /// </summary>
        private DataTable NaplnTabulku()
        {
            DataTable tab = new DataTable("Parametry");
            tab.Columns.Add("ZvolenoPKV", typeof(int[]));

            tab.Columns.Add("Typ_sestavy", typeof(int));
            tab.Columns.Add("Jazyk", typeof(int));
            tab.Columns.Add("Pouze_cerpane", typeof(bool));
            tab.Columns.Add("Zaokrouhlit", typeof(string));
            tab.Columns.Add("V_mene", typeof(string));
            tab.Columns.Add("Str_po_obj", typeof(string));
            tab.Columns.Add("Objednatel", typeof(int));
            tab.Columns.Add("Rok", typeof(int));
            tab.Columns.Add("Mesic", typeof(int));
            tab.Columns.Add("Rok_do", typeof(int));
            tab.Columns.Add("Mesic_do", typeof(int));
            tab.Columns.Add("Day", typeof(int));
            tab.Columns.Add("Day_do", typeof(int));
            tab.Columns.Add("Fakturacni_misto", typeof(string));
            tab.Columns.Add("Trideni", typeof(string));
            tab.Columns.Add("Zahlavi", typeof(string));
            tab.Columns.Add("vcDPH", typeof(string));
            tab.Columns.Add("typ_struktury_obj", typeof(int));
            tab.Columns.Add("tisk_za_akt_objekt", typeof(bool));
            tab.Columns.Add("tisk_s_DPH", typeof(bool));
            tab.Columns.Add("TiskZadrzne", typeof(bool));
            tab.Columns.Add("velikost_fontu", typeof(int));
            tab.Columns.Add("dle_Investora", typeof(bool));
            tab.Columns.Add("tisk_dodatky_zvlast", typeof(bool));
            tab.Columns.Add("Tisknout_podpisy", typeof(bool));
            tab.Columns.Add("Nazev_Sestavy", typeof(string));
            tab.Columns.Add("Barevne_zvyraznit", typeof(bool));
            tab.Columns.Add("ASPE_setup_typ_tvor_zp", typeof(bool));
            tab.Columns.Add("Tisk_nadrizene_obj", typeof(bool));
            tab.Columns.Add("ZhotovitelVZahlavi", typeof(int));
            tab.Columns.Add("ObjektSkladba", typeof(int));
            tab.Columns.Add("dle_Dodavatele", typeof(bool));
            tab.Columns.Add("Zvyraz_precerp_pol", typeof(bool));
            tab.Columns.Add("Tisknout_OBJ_Abecedne", typeof(bool));
            tab.Columns.Add("k_aktualnimu_dni", typeof(bool));
            tab.Columns.Add("Tisknout_Vecka_OBJ", typeof(bool));
            tab.Columns.Add("exportXLS", typeof(bool));
            tab.Columns.Add("typ_obdobi_cerpani", typeof(int));
            tab.Columns.Add("tisk_do_listu", typeof(bool));
            tab.Columns.Add("sloucit", typeof(bool));
            tab.Columns.Add("pouze_cerpane_pol", typeof(bool));
            tab.Columns.Add("volit_nazev", typeof(bool));
            tab.Columns.Add("zvoleny", typeof(string));
            tab.Columns.Add("NeoddelovatNovePol", typeof(bool));
            tab.Columns.Add("TiskProvedeno", typeof(bool));
            tab.Columns.Add("teldarel_EUfondy", typeof(bool));
            tab.Columns.Add("teldarel_FazaProtokolu", typeof(int));
            tab.Columns.Add("tisk_joc", typeof(bool));  //tisk jednotkovych cen
            tab.Columns.Add("tisk_procento", typeof(bool));  //tisk procent
            tab.Columns.Add("zhot_rekap", typeof(int));
            tab.Columns.Add("Tisk_CislaPartneru", typeof(bool));
            tab.Columns.Add("k_investor", typeof(int));
            tab.Columns.Add("tisk_podpisy", typeof(int));
            tab.Columns.Add("tisk_rady", typeof(bool));


            DataRow sdb = tab.NewRow();


            sdb["typ_obdobi_cerpani"] = typ_obdobi_cerpani;
            sdb["Typ_sestavy"] = typTisku;
            // A disabled box counts as unchecked.
            sdb["TiskProvedeno"] = CHBTiskProvedeno.Enabled ? CHBTiskProvedeno.Checked : false;
            sdb["exportXLS"] = false;
            sdb["tisk_podpisy"] = chBoxTiskPodpisu.Checked;
            sdb["Jazyk"] = 0;
            // The combo index is used as a row index into the investor table, relying on
            // Napln_CB_Investori adding items in row order; PovolTisk returns false while the
            // index is -1.
            sdb["k_investor"] = this.DS_ZP_investori.Tables[0].Rows[cbObjednatel.SelectedIndex]["kod"];

            sdb["Pouze_cerpane"] = chBTiskJenCerpane.Checked;
            // A checked box sends the string "true" and an unchecked box sends "false". The
            // columns are strings, not bools.
            sdb["Zaokrouhlit"] = cbZaokrouhlit.Checked ? "true" : "false";
            sdb["V_mene"] = cbTiskVMene.Checked ? "true" : "false";
            sdb["Zahlavi"] = cbDatumCasVZahlavi.Checked ? "true" : "false";
            sdb["typ_struktury_obj"] = 0;
            sdb["tisk_joc"] = true;
            sdb["Tisk_CislaPartneru"] = chbCislaPArtneru.Checked;

            // For these report types a checked unit-price box forces V_mene to "false" and
            // tisk_joc to false. Example: typTisku 1 with both chBTiskJNC and cbTiskVMene checked
            // sends V_mene "false" and tisk_joc false.
            if (typTisku == 1 || typTisku == 2 || typTisku == 10 || typTisku == 13)
            {
                if (chBTiskJNC.Checked) sdb["V_mene"] = "false";
                sdb["tisk_joc"] = !chBTiskJNC.Checked;

            }  
            
                 
            sdb["Objednatel"] = 0;
           

            // Indices outside 0 to 4 fall back to 0; otherwise the parallel list supplies the
            // code, e.g. index 0 sends 100 and index 2 sends 1.
            if (this.CB_OBJ.SelectedIndex < 0 || this.CB_OBJ.SelectedIndex > 4)
                sdb["ObjektSkladba"] = 0;
            else
                sdb["ObjektSkladba"] = Kod_OBJ_OS[this.CB_OBJ.SelectedIndex];

            // Only year and month are taken from the picker; the day is dropped.
            sdb["Rok"] = ((DateTime)dtpDatum.Value).Year;
            sdb["Mesic"] = ((DateTime)dtpDatum.Value).Month;
            sdb["tisk_za_akt_objekt"] = false;
            sdb["tisk_rady"] = chBSouctyObjRady.Checked;
           

            sdb["dle_Investora"] = 1;
            sdb["Nazev_Sestavy"] = this.Nazev_Sestavy;

            //radioButons
            if (rbNetiknout.Checked)
                sdb["ZhotovitelVZahlavi"] = 0;
            // rbNetiknout gives 0 (set just above), rbZKorene 1 and rBZestavby 2.
            if (rbZKorene.Checked)
                sdb["ZhotovitelVZahlavi"] = 1;
            if (rBZestavby.Checked)
                sdb["ZhotovitelVZahlavi"] = 2;
            
            sdb["Tisknout_OBJ_Abecedne"] = false;


            tab.Rows.Add(sdb);
            return tab;
        }



        /// <summary>
        /// Configures report type 1: first disables the option controls, then enables the ones this
        /// report uses, fills both combo boxes and shows the report number, all with Nacitase
        /// raised.
        /// </summary>
        private void Nastav()
        {
            this.Nacitase = true;
            this.dtpDatum.Visible = false;



            this.typTisku = 1;
            this.cbDatumCasVZahlavi.Enabled = false;
            this.cbZaokrouhlit.Enabled = false;
            this.cbTiskVMene.Enabled = false;
            this.gb_OBJ_Skladba.Visible = false;
            CB_OBJ.Visible = false;
            this.gb_Obdobi_Od.Enabled = false;
            this.asPanelZhotVZahl.Enabled = true;
            this.CHBTiskProvedeno.Enabled = false;
            this.chBTiskJNC.Enabled = false;
            this.chbCislaPArtneru.Enabled = false;

            x_cislo_sestavy = 1;

            
            this.dtpDatum.Visible = true;
            this.asPanelZhotVZahl.Enabled = true;
            
            this.gb_Obdobi_Od.Enabled = true;
            this.cbDatumCasVZahlavi.Enabled = true;
            this.cbZaokrouhlit.Enabled = true;
            this.cbTiskVMene.Enabled = true;
            this.CHBTiskProvedeno.Enabled = true;
            this.chBTiskJNC.Enabled = true;
            // Same rule as chBTiskJNC_CheckedChanged: the currency box is usable only while unit
            // prices are not suppressed.
            if (this.chBTiskJNC.Enabled && chBTiskJNC.Checked)
            {
                this.cbTiskVMene.Enabled = false;
            }
            else
                this.cbTiskVMene.Enabled = true;
            this.chbCislaPArtneru.Enabled = true;

            Napln_CB_ZP_Objektova_Skladba();
            Napln_CB_Investori();
            //určeni cisla sestavy
            Zobrazeni_cisla_Sestavy(x_cislo_sestavy);

            this.Nacitase = false;
        }

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        /// <summary>
        /// Printing is allowed only once an investor is selected; an empty investor table leaves
        /// the index at -1, which NaplnTabulku cannot use as a row index.
        /// </summary>
        public bool PovolTisk()
        {
            if (cbObjednatel.SelectedIndex < 0)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Returns a resource key, not a translated message.
        /// </summary>
        public string TextChyby
        {
            get { return "strNejsouParametry"; }
        }

        /// <summary>
        /// Writes the report-number text into the cislo_sestavy label.
        /// </summary>
        private void Zobrazeni_cisla_Sestavy(int cislo)
        {
            cislo_sestavy.Text = "6.16.2.";
        }

        private void Zobrazeni_Nazvu_Sestavy()
        {
        }

        /// <summary>
        /// Refills the level combo with five localized entries and sets the parallel code list; the
        /// first call creates the list, later calls overwrite the same slots.
        /// </summary>
        private void Napln_CB_ZP_Objektova_Skladba()
        {

            this.gb_OBJ_Skladba.Text = StringResource.GetString("strCB_ZP_OBJ_NadpisUrovenVypoctu");
            this.CB_OBJ.Items.Clear();
            this.CB_OBJ.Items.Add(StringResource.GetString("strCB_ZP_OBJ_ZP"));
            this.CB_OBJ.Items.Add(StringResource.GetString("strCB_ZP_OBJ_OS"));
            this.CB_OBJ.Items.Add(StringResource.GetString("strCB_ZP_OBJ_PrvniUroven"));
            this.CB_OBJ.Items.Add(StringResource.GetString("strCB_ZP_OBJ_DruhaUroven"));
            this.CB_OBJ.Items.Add(StringResource.GetString("strCB_ZP_OBJ_TretiUroven"));

         


            if (Kod_OBJ_OS.Count < 1)
            {
                Kod_OBJ_OS.Add(100);
                Kod_OBJ_OS.Add(0);
                Kod_OBJ_OS.Add(1);
                Kod_OBJ_OS.Add(2);
                Kod_OBJ_OS.Add(3);
               
            }
            else
            {
                Kod_OBJ_OS[0] = 100;
                Kod_OBJ_OS[1] = 0;
                Kod_OBJ_OS[2] = 1;
                Kod_OBJ_OS[3] = 2;
                if (Kod_OBJ_OS.Count > 4)
                    Kod_OBJ_OS[4] = 3;
                
            }

            // Selecting in code does not raise SelectionChangeCommitted, so the rule enforced
            // there is not applied here; chBTiskJenCerpane starts checked, which allows index 0.
            CB_OBJ.SelectedIndex = 0;
            this.gb_OBJ_Skladba.Visible = true;
            CB_OBJ.Visible = true;
        }

        /// <summary>
        /// Lists investors as znacka-nazev in table row order and preselects the one whose kod
        /// equals k_investor, else the first; with no rows nothing is selected.
        /// </summary>
        private void Napln_CB_Investori()
        {

            
            int _ri = -1;
            this.cbObjednatel.Items.Clear();
            foreach (DataRow R in DS_ZP_investori.Tables[0].Rows)
            {
                this.cbObjednatel.Items.Add(R["znacka"] + "-" + R["nazev"]);
                // Example: k_investor 7 matching the third row gives _ri 2.
                if (Convert.ToInt32(R["kod"]) == this.k_investor) _ri = this.cbObjednatel.Items.Count - 1;
            }

            if (_ri > -1)
                this.cbObjednatel.SelectedIndex = _ri;
            else if (this.cbObjednatel.Items.Count > 0)
                this.cbObjednatel.SelectedIndex = 0;
            
        }

        #endregion

        private void CB_OBJ_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Checking the unit-price box disables the currency box, since NaplnTabulku then sends
        /// V_mene as "false" for these report types anyway.
        /// </summary>
        private void chBTiskJNC_CheckedChanged(object sender, EventArgs e)
        {
            if (chBTiskJNC.Enabled && chBTiskJNC.Checked)
            {
                this.cbTiskVMene.Enabled = false;
            }
            else
                this.cbTiskVMene.Enabled = true;
        }

        /// <summary>
        /// Saves the chosen month under the JednoDatum62 configuration key, only for user changes;
        /// while loading, Nacitase suppresses it.
        /// </summary>
        private void dtpDatum_ValueChanged(object sender, EventArgs e)
        {
            if (this.Nacitase) return;

            Tools.Konfigurace.ZapisKonfiguraci("JednoDatum62", (DateTime)dtpDatum.Value, true);
        }

        /// <summary>
        /// Unchecking the box while the first level is selected moves the combo to index 1, so the
        /// code sent changes from 100 to 0.
        /// </summary>
        private void chBTiskJenCerpane_CheckedChanged(object sender, EventArgs e)
        {
            // definitivne kvuli reklamaci 54091
            // pokud odskrknuto chceme tisk predpokladu, tam je povoleno jen podle objednatele nebo vyssich urovni
            // tudi nemuze byt zvoleno jen jednotlive OBJ
            if (!chBTiskJenCerpane.Checked && this.CB_OBJ.SelectedIndex == 0)
                CB_OBJ.SelectedIndex = 1;

        }

        /// <summary>
        /// Fires only for user picks; choosing the first entry while chBTiskJenCerpane is unchecked
        /// is undone to index 1, matching chBTiskJenCerpane_CheckedChanged.
        /// </summary>
        private void CB_OBJ_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // reklamace 54091
            // pokud odskrknuto chceme tisk predpokladu, tam je povoleno jen podle objednatele nebo vyssich urovni
            // tudi nemuze byt zvoleno jen jednotlive OBJ
            if (!chBTiskJenCerpane.Checked && this.CB_OBJ.SelectedIndex == 0)
            {
                CB_OBJ.SelectedIndex = 1;
            }


        }

        private void CB_OBJ_SelectedValueChanged(object sender, EventArgs e)
        {
         
        }

        private void CB_OBJ_DropDownClosed(object sender, EventArgs e)
        {
            
        }

    }
}
