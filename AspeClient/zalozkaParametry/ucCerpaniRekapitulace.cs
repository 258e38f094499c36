/*
 * Collects the options for a family of recapitulation reports and hands them back as a one-row
 * DataTable. Checking a report radio button runs radioButton_CheckedChanged, which disables every
 * option, re-enables those that report uses, refills cbObjednatel and CB_OBJ from the data given
 * to the constructor, and records the report number in typTisku. NaplnTabulku later reads which
 * controls are enabled and checked, so the enabled state at print time decides what is sent. The
 * chosen dates and the CB_OBJ level are kept through Konfigurace. The Nacitase flag stops those
 * writes while code itself is setting values.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.DoubleCalendar;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.ZalozkaVolitelne;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Exposes its state through VratPrvek, GetOptionalTab, DejParametry, PovolTisk and TextChyby.
    /// Construction has a fixed order: InitializeComponent, then storing the data sets and flags,
    /// then MyInit. MyInit checks a report radio button, and that button's handler casts Tag to int
    /// and reads the stored data sets, so both must be ready first.
    /// </summary>
    public class ucCerpaniRekapitulace : UserControl, SdileneCtrls.IParametrySestavy
    {
        /// <summary>
        /// Holds every report radio button. Only one of them is checked at a time, and that one
        /// decides typTisku and x_cislo_sestavy.
        /// </summary>
        private AspePanel groupTypSestavy;
        /// <summary>
        /// Holds both date pickers. When it is disabled, NaplnTabulku leaves Rok and Mesic unset.
        /// </summary>
        private AspePanel gb_Obdobi_Od;
        /// <summary>
        /// Holds cbObjednatel. NaplnTabulku reads a customer code only while this panel is enabled.
        /// Otherwise it sends 0.
        /// </summary>
        private AspePanel gb_Objednatel;
        private AspeCheckBox cbPouzeCerpObjekty;
        private AspeCheckBox cbZaokrouhlit;
        private AspeCheckBox cbValorObjektZvlast;
        private AspeCheckBox cbTiskVMene;
        private AspeCheckBox cbStrankyPoObj;
        private AspeCheckBox cbJenNenulovePKV;
        /// <summary>
        /// Lists the rows of DS_ZP_investori or dsZaloha6216 as "znacka - nazev", in row order. For
        /// some reports one leading "no distinction" entry comes first, and NaplnTabulku depends on
        /// that offset.
        /// </summary>
        private ComboBox cbObjednatel;
        private AspeRadioButton rbZaObjedAObdobi;
        private AspeRadioButton rbPoObjektech;
        private AspeRadioButton rbPozastavky;
        private AspeRadioButton rbZaObjednatele;
        private AspeRadioButton rbZaStavbu;
        private AspeRadioButton rbRekapitulaceTORLADOR;
        private AspeRadioButton rbProvedeneANefakt;
        private AspeRadioButton rbSumaCerpani;
        private AspeRadioButton rbZaObdobiBezDPH;
        private AspeRadioButton rbFaktPoObjektech;
        /// <summary>
        /// Report number sent as Typ_sestavy. It equals the checked button's Tag plus one. For
        /// example, rbPozastavky with Tag 7 gives 8.
        /// </summary>
        private int typTisku;
        /// <summary>
        /// Tree node passed to the constructor. VratPrvek returns it unchanged. The contract node
        /// found by walking its parents is not stored.
        /// </summary>
        private IPrvek prvek;
        /// <summary>
        /// Rows with kod, znacka and nazev columns. cBOX_Objednatel lists them, and NaplnTabulku
        /// maps the combo index back to a row. It may be null, and the filling code checks for
        /// that.
        /// </summary>
        private DataSet DS_ZP_investori;
        /// <summary>
        /// When false, Barevne_zvyraznit_dodatky hides chBbarva and NaplnTabulku sends
        /// Barevne_zvyraznit as false. The flag is also sent unchanged as ASPE_setup_typ_tvor_zp.
        /// </summary>
        private bool fx_dodatky;
        /// <summary>
        /// Shows cbEUfondy, but only when the report with Tag 12 is chosen.
        /// </summary>
        private bool fx_teldarel_EUfondy;
        /// <summary>
        /// Raw zero-based Tag of the checked button. It selects the case in
        /// radioButton_CheckedChanged and is passed to Zobrazeni_cisla_Sestavy.
        /// </summary>
        private int x_cislo_sestavy;
        private AspeRadioButton rbCerpRozpoctu;
        private AspeCheckBox cbDatumCasVZahlavi;
        private AspeCheckBox cbSDPH;
        private AspeCheckBox chBAktualniObjekt;
        private AspeCheckBox chBSDPH2;
        private AspeCheckBox cbSestava_6_Obdobi;
        private AspeCheckBox chBDleInvestora;
        private AspeRadioButton rbRekapZadrz;
        private AspeCheckBox chBZadrzne;
        private AspeRadioButton rBHMP;
        private AspeCheckBox checkBox_font;
        private AspeCheckBox cbDodatkyZvlast;
        private AspeCheckBox cb_Podpisy;
        private AspeCheckBox chBbarva;
        private AspeCheckBox cb_tisknout_nadrizene_objekty;
        private AspePanel gb_OBJ_Skladba;
        private ComboBox CB_OBJ;
        private AspeCheckBox cb_dle_dodavatele;
        private AspeCheckBox cb_zvyraz_precerp_pol;
        private AspeRadioButton rbCerpStavZmenaDPH;
        private AspeCheckBox cbTiskOBJAbecedne;
        private AspeCheckBox cb_k_aktualnimu_dni;
        private Label cislo_sestavy;
        private AspeCheckBox cb_Tisknout_Vecka_OBJ;
        private AspeCheckBox chBXLS;
        private AspeRadioButton rBXLS;
        private AspeCheckBox chBPouzeCErp;
        private AspeCheckBox chBSlouceni;
        private AspeCheckBox chBRozdelitDoListu;
        private AspeCheckBox chBNeoddelovatNovePOl;
        private AspeCheckBox cbEUfondy;
        private AspeCheckBox CHBTiskProvedeno;
        private AspeCheckBox chBTiskJNC;
        private GroupBox gb_Obdobi_Do;
        private AspeRadioButton rbPodleZnacky;
        private AspeRadioButton rbPodlePorCislo;
        private AspePanel asPanelTriditPolPod;
        private AspeRadioButton rb_jazyk_A;
        private AspeRadioButton rb_jazyk_B;
        private AspeRadioButton rb_jazyk_C;
        private AspePanel asPanelDvojJazyk;
        private AspeRadioButton rbNetiknout;
        private AspeRadioButton rbZKorene;
        private AspeRadioButton rBZestavby;
        private AspePanel asPanelZhotVZahl;
        private AspeTextBox tBNazev;
        private AspeRadioButton rBPuvodni;
        private AspeRadioButton rBvolitelny;
        private AspePanel asPanelNadpis;
        /// <summary>
        /// Its Tag is set to a bool by radioButton_CheckedChanged. True means this two-date panel
        /// is in use. False means the single dtpDatum picker is in use.
        /// </summary>
        private DoubleCalendarPanel doubleCalendarPanel1;
        private Panel panel1;
        private AspeCheckBox chBTiskProcenta;
        private Label lbDatum;
        private AspeDateTimePicker dtpDatum;
        private AspePanel aspePanel1;
        private AspeRadioButton rbRekapZeStavby;
        private AspeRadioButton rbRekapKoren;
        private AspeRadioButton rbRekapNetisknout;
        private AspeCheckBox chbCislaPArtneru;
        private AspePanel asPanelPolozky;
        private AspeTextBox tbx_polozky_OD_nazev;
        private AspeTextBox tbx_polozky_DO_znacka;
        private AspeTextBox tbx_polozky_DO_nazev;
        private AspeTextBox tbx_polozky_OD_znacka;
        private Label label4;
        private Label label5;
        private AspeCheckBox chBPouzitFiltr;
        private AspeCheckBox chBVsechnyUrovneObjektu;
        private AspeRadioButton rbRekapitulaceTDI;
        private AspeCheckBox chBTechSpecif;
        private AspeCheckBox chBVykazVymer;
        private AspeRadioButton rbRekapitulaceCerpaniStavby;
        private AspeCheckBox chBSouctyRady;
        private AspeCheckBox chBAltJazyk;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Project setting read in the constructor. With 1, the reports with Tags 1 and 4 let the
        /// calendar pick days, and NaplnTabulku sends exact days for them.
        /// </summary>
        private int typ_obdobi_cerpani;
        /// <summary>
        /// Alternative rows with kod, znacka and nazev. They are used instead of DS_ZP_investori
        /// only while rBHMP is checked.
        /// </summary>
        private DataSet dsZaloha6216;
        /// <summary>
        /// Project flag. When true, the supplier breakdown is offered whatever the company role.
        /// </summary>
        private bool sdruzeniStavba;
        /// <summary>
        /// Only the first row is read. Its int columns pocet_ZP, povol_podle_objStr and
        /// max_pocet_urovni decide which levels CB_OBJ offers.
        /// </summary>
        private DataTable dtPovoleneUrovne;
        /// <summary>
        /// True while code is setting control values. The date and CB_OBJ handlers return early
        /// while it is set, so nothing is written to Konfigurace.
        /// </summary>
        private bool Nacitase;
        /// <summary>
        /// Set by RozdelitNaDve when it meets the first bar. VytvorSQLprikaz must clear it before
        /// each split.
        /// </summary>
        private bool odDo;

        // Promenne:
        private string Nazev_Sestavy = "";
        #region nazvy měsíců
        private string x_txt_mesic_01 = StringResource.GetString("strLeden");
        private string x_txt_mesic_02 = StringResource.GetString("strUnor");
        private string x_txt_mesic_03 = StringResource.GetString("strBrezen");
        private string x_txt_mesic_04 = StringResource.GetString("strDuben");
        private string x_txt_mesic_05 = StringResource.GetString("strKveten");
        private string x_txt_mesic_06 = StringResource.GetString("strCerven");
        private string x_txt_mesic_07 = StringResource.GetString("strCervenec");
        private string x_txt_mesic_08 = StringResource.GetString("strSrpen");
        private string x_txt_mesic_09 = StringResource.GetString("strZari");
        private string x_txt_mesic_10 = StringResource.GetString("strRijen");
        private string x_txt_mesic_11 = StringResource.GetString("strListopad");
        private string x_txt_mesic_12 = StringResource.GetString("strProsinec");
  
        #endregion
        /// <summary>
        /// čísla Objektové skladby na daném místě
        /// </summary>
        private System.Collections.ArrayList Kod_OBJ_OS = new System.Collections.ArrayList();

        /// <summary>
        /// Receives the tree node, two feature flags, two data sets for the customer combo, a table
        /// of allowed object levels and the second-language flag. Calling InitializeComponent first
        /// creates all controls, and the fields below must be set before anything reads them.
        /// </summary>
        public ucCerpaniRekapitulace(IPrvek _prvek, bool f_dodatky, bool f_teldarel_EUfondy, DataSet x_DS_ZP_investori, DataSet x_DS_ZP_6216, DataTable dtUrovneOBJ, bool altJazyk)
        {
            // Stays true until the end of construction. Value changes made by InitializeComponent
            // and MyInit therefore do not write back to Konfigurace.
            Nacitase = true;
            // Stored before any visibility check, because chBAltJazyk is shown only when this flag
            // is true.
            this.alt_jazyk = altJazyk;
            InitializeComponent();
            // callback na změnu čísel datumů v kalendáři dvojitém 
            doubleCalendarPanel1.dateTimeOd.ValueChanged += new EventHandler(dateTimeOd_ValueChanged);
            doubleCalendarPanel1.dateTimeDo.ValueChanged += new EventHandler(dateTimeOd_ValueChanged);

            // These fields must be set before Barevne_zvyraznit_dodatky, cBOX_Objednatel and
            // MyInit, which read them.
            fx_dodatky = f_dodatky;
            fx_teldarel_EUfondy = f_teldarel_EUfondy;
            prvek = _prvek;

            DS_ZP_investori = x_DS_ZP_investori;
            dsZaloha6216 = x_DS_ZP_6216;

            dtPovoleneUrovne = dtUrovneOBJ;

            // Shows or hides chBbarva according to fx_dodatky, which was assigned just above.
            Barevne_zvyraznit_dodatky();
            // At this point no report radio button is checked yet, so this call hides
            // gb_Objednatel.
            cBOX_Objednatel();
            cBOX_NaplnMesice();
            // Sets the texts of the two customer buttons for investor or non-investor companies
            // before MyInit runs.
            NAstavNazevRB();
            IPrvek oZakazka = _prvek;
            // Walks up to the contract node. The loop never stops on its own if no ancestor is a
            // contract.
            while (oZakazka.TypPrvku != TYP_UZLU.TYP_ZAKAZKA)
            {
                oZakazka = oZakazka.Parent;
            }

            // Project-wide settings are read from the contract's parent. DBNull means "not set"
            // and becomes false or the default.
            Int32 cer_obdobi = modulAspe.GlobalObj.VratJakoIntIDBnull(((IZakazka)oZakazka.Parent).VratVlastnost("typ_obdobi_cerpani"));
            // Read the same way as typ_obdobi_cerpani: DBNull counts as not set.
            object areFitHisOther = ((IZakazka)oZakazka.Parent).VratVlastnost("sdruzeni");
            sdruzeniStavba = areFitHisOther != DBNull.Value ? Convert.ToBoolean(areFitHisOther) : false;
            // zjištění, zda zařazovat a tisknout vyčíslené dodatky odděleně
            Oddelene_cerpani = (modulAspe.GlobalObj.VratJakoIntIDBnull(
                                ((IZakazka)oZakazka.Parent).VratVlastnost("cerpani_dodatku")) == 1);

            // Stored before MyInit, because the report setup it triggers picks day or month
            // calendars from this value.
            typ_obdobi_cerpani = cer_obdobi;
            // Full setup runs only at runtime. In the designer there are no stored settings or
            // report data to read.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // proběhlo v rámci konstrukce
                MyInit(prvek);
            }
            // Recomputed here because MyInit may have changed the report and the parent-object
            // checkbox. The same expression is repeated in every handler that touches these
            // controls.
            chBAltJazyk.Visible = this.alt_jazyk && rbCerpRozpoctu.Checked && (!cb_tisknout_nadrizene_objekty.Enabled || !cb_tisknout_nadrizene_objekty.Checked);
            Nacitase = false;
            
            // The picker's Value is an object, so both null and DBNull mean empty.
            if (dtpDatum.Value == null || dtpDatum.Value == DBNull.Value)
            {
                dtpDatum.Value = DateTime.Today;
            }
        }

        /// <summary>
        /// Disposes the component container when it exists, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, nests them in their panels and applies localized text, size and
        /// position from the resource file. Sets the starting choices: rbPodleZnacky, rbZKorene,
        /// rbRekapKoren, rBPuvodni, chBAktualniObjekt, cbSestava_6_Obdobi and chBPouzitFiltr are
        /// checked. Wires the CheckedChanged handlers. Most report buttons get a string Tag here.
        /// Setting dtpDatum.Value fires its handler, which does nothing because Nacitase is still
        /// true.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCerpaniRekapitulace));
            this.cislo_sestavy = new Label();
            this.gb_Obdobi_Do = new GroupBox();
            this.gb_Objednatel = new AspePanel();
            this.cbObjednatel = new ComboBox();
            this.chBTiskJNC = new AspeCheckBox();
            this.cbEUfondy = new AspeCheckBox();
            this.asPanelNadpis = new AspePanel();
            this.rBPuvodni = new AspeRadioButton();
            this.tBNazev = new AspeTextBox();
            this.rBvolitelny = new AspeRadioButton();
            this.CHBTiskProvedeno = new AspeCheckBox();
            this.gb_OBJ_Skladba = new AspePanel();
            this.CB_OBJ = new ComboBox();
            this.chBNeoddelovatNovePOl = new AspeCheckBox();
            this.chBRozdelitDoListu = new AspeCheckBox();
            this.chBSlouceni = new AspeCheckBox();
            this.chBPouzeCErp = new AspeCheckBox();
            this.chBXLS = new AspeCheckBox();
            this.cb_Tisknout_Vecka_OBJ = new AspeCheckBox();
            this.cbTiskOBJAbecedne = new AspeCheckBox();
            this.cb_zvyraz_precerp_pol = new AspeCheckBox();
            this.cb_dle_dodavatele = new AspeCheckBox();
            this.asPanelZhotVZahl = new AspePanel();
            this.rBZestavby = new AspeRadioButton();
            this.rbZKorene = new AspeRadioButton();
            this.rbNetiknout = new AspeRadioButton();
            this.cb_tisknout_nadrizene_objekty = new AspeCheckBox();
            this.chBbarva = new AspeCheckBox();
            this.cb_Podpisy = new AspeCheckBox();
            this.cbDodatkyZvlast = new AspeCheckBox();
            this.chBZadrzne = new AspeCheckBox();
            this.asPanelDvojJazyk = new AspePanel();
            this.rb_jazyk_C = new AspeRadioButton();
            this.rb_jazyk_B = new AspeRadioButton();
            this.rb_jazyk_A = new AspeRadioButton();
            this.chBDleInvestora = new AspeCheckBox();
            this.chBSDPH2 = new AspeCheckBox();
            this.chBAktualniObjekt = new AspeCheckBox();
            this.cbSDPH = new AspeCheckBox();
            this.cbDatumCasVZahlavi = new AspeCheckBox();
            this.asPanelTriditPolPod = new AspePanel();
            this.rbPodlePorCislo = new AspeRadioButton();
            this.rbPodleZnacky = new AspeRadioButton();
            this.cbJenNenulovePKV = new AspeCheckBox();
            this.cbStrankyPoObj = new AspeCheckBox();
            this.groupTypSestavy = new AspePanel();
            this.rbRekapitulaceCerpaniStavby = new AspeRadioButton();
            this.rbRekapitulaceTDI = new AspeRadioButton();
            this.rBXLS = new AspeRadioButton();
            this.cb_k_aktualnimu_dni = new AspeCheckBox();
            this.rbCerpStavZmenaDPH = new AspeRadioButton();
            this.checkBox_font = new AspeCheckBox();
            this.rBHMP = new AspeRadioButton();
            this.rbRekapZadrz = new AspeRadioButton();
            this.cbSestava_6_Obdobi = new AspeCheckBox();
            this.rbCerpRozpoctu = new AspeRadioButton();
            this.rbZaObjedAObdobi = new AspeRadioButton();
            this.rbPoObjektech = new AspeRadioButton();
            this.rbPozastavky = new AspeRadioButton();
            this.rbZaObjednatele = new AspeRadioButton();
            this.rbZaStavbu = new AspeRadioButton();
            this.rbRekapitulaceTORLADOR = new AspeRadioButton();
            this.rbProvedeneANefakt = new AspeRadioButton();
            this.rbSumaCerpani = new AspeRadioButton();
            this.rbZaObdobiBezDPH = new AspeRadioButton();
            this.rbFaktPoObjektech = new AspeRadioButton();
            this.cbTiskVMene = new AspeCheckBox();
            this.cbValorObjektZvlast = new AspeCheckBox();
            this.cbZaokrouhlit = new AspeCheckBox();
            this.cbPouzeCerpObjekty = new AspeCheckBox();
            this.gb_Obdobi_Od = new AspePanel();
            this.dtpDatum = new AspeDateTimePicker();
            this.lbDatum = new Label();
            this.doubleCalendarPanel1 = new DoubleCalendarPanel();
            this.panel1 = new Panel();
            this.chBAltJazyk = new AspeCheckBox();
            this.aspePanel1 = new AspePanel();
            this.rbRekapZeStavby = new AspeRadioButton();
            this.rbRekapKoren = new AspeRadioButton();
            this.rbRekapNetisknout = new AspeRadioButton();
            this.chBTiskProcenta = new AspeCheckBox();
            this.chbCislaPArtneru = new AspeCheckBox();
            this.asPanelPolozky = new AspePanel();
            this.chBPouzitFiltr = new AspeCheckBox();
            this.tbx_polozky_OD_nazev = new AspeTextBox();
            this.tbx_polozky_DO_znacka = new AspeTextBox();
            this.tbx_polozky_DO_nazev = new AspeTextBox();
            this.tbx_polozky_OD_znacka = new AspeTextBox();
            this.label4 = new Label();
            this.label5 = new Label();
            this.chBVsechnyUrovneObjektu = new AspeCheckBox();
            this.chBTechSpecif = new AspeCheckBox();
            this.chBVykazVymer = new AspeCheckBox();
            this.chBSouctyRady = new AspeCheckBox();
            this.gb_Objednatel.SuspendLayout();
            this.asPanelNadpis.SuspendLayout();
            this.gb_OBJ_Skladba.SuspendLayout();
            this.asPanelZhotVZahl.SuspendLayout();
            this.asPanelDvojJazyk.SuspendLayout();
            this.asPanelTriditPolPod.SuspendLayout();
            this.groupTypSestavy.SuspendLayout();
            this.gb_Obdobi_Od.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatum)).BeginInit();
            this.panel1.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            this.asPanelPolozky.SuspendLayout();
            this.SuspendLayout();
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = Color.FromArgb(192, 0, 0);
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // gb_Obdobi_Do
            // 
            resources.ApplyResources(this.gb_Obdobi_Do, "gb_Obdobi_Do");
            this.gb_Obdobi_Do.Name = "gb_Obdobi_Do";
            this.gb_Obdobi_Do.TabStop = false;
            // 
            // gb_Objednatel
            // 
            this.gb_Objednatel.BackColor = Color.White;
            this.gb_Objednatel.Controls.Add(this.cbObjednatel);
            resources.ApplyResources(this.gb_Objednatel, "gb_Objednatel");
            this.gb_Objednatel.HeaderHeight = 24;
            this.gb_Objednatel.HomeLocation = new Point(492, 356);
            this.gb_Objednatel.HotTrackStyle = HotTrackStyle.None;
            this.gb_Objednatel.Name = "gb_Objednatel";
            // 
            // cbObjednatel
            // 
            resources.ApplyResources(this.cbObjednatel, "cbObjednatel");
            this.cbObjednatel.Name = "cbObjednatel";
            this.cbObjednatel.Tag = "X";
            // 
            // chBTiskJNC
            // 
            resources.ApplyResources(this.chBTiskJNC, "chBTiskJNC");
            this.chBTiskJNC.Name = "chBTiskJNC";
            this.chBTiskJNC.UseVisualStyleBackColor = true;
            this.chBTiskJNC.CheckedChanged += new EventHandler(this.chBTiskJNC_CheckedChanged);
            // 
            // cbEUfondy
            // 
            resources.ApplyResources(this.cbEUfondy, "cbEUfondy");
            this.cbEUfondy.Name = "cbEUfondy";
            this.cbEUfondy.UseVisualStyleBackColor = true;
            // 
            // asPanelNadpis
            // 
            this.asPanelNadpis.BackColor = Color.White;
            this.asPanelNadpis.Controls.Add(this.rBPuvodni);
            this.asPanelNadpis.Controls.Add(this.tBNazev);
            this.asPanelNadpis.Controls.Add(this.rBvolitelny);
            resources.ApplyResources(this.asPanelNadpis, "asPanelNadpis");
            this.asPanelNadpis.HeaderHeight = 24;
            this.asPanelNadpis.HomeLocation = new Point(4, 4);
            this.asPanelNadpis.HotTrackStyle = HotTrackStyle.None;
            this.asPanelNadpis.Name = "asPanelNadpis";
            // 
            // rBPuvodni
            // 
            resources.ApplyResources(this.rBPuvodni, "rBPuvodni");
            this.rBPuvodni.Checked = true;
            this.rBPuvodni.Name = "rBPuvodni";
            this.rBPuvodni.TabStop = true;
            this.rBPuvodni.UseVisualStyleBackColor = true;
            // 
            // tBNazev
            // 
            this.tBNazev.BackColor = Color.FromArgb(204, 204, 204);
            this.tBNazev.BorderColor = Color.FromArgb(204, 204, 204);
            this.tBNazev.CharacterCasing = CharacterCasing.Normal;
            this.tBNazev.EmptyORFull = true;
            resources.ApplyResources(this.tBNazev, "tBNazev");
            this.tBNazev.ForeColor = SystemColors.WindowText;
            this.tBNazev.MaxLength = 32767;
            this.tBNazev.Multiline = false;
            this.tBNazev.Name = "tBNazev";
            this.tBNazev.PasswordChar = '\0';
            this.tBNazev.PovinnePole = false;
            this.tBNazev.ReadOnly = false;
            this.tBNazev.SelectionStart = 0;
            this.tBNazev.TextAlign = HorizontalAlignment.Left;
            this.tBNazev.TextBoxColor = SystemColors.Window;
            // 
            // rBvolitelny
            // 
            resources.ApplyResources(this.rBvolitelny, "rBvolitelny");
            this.rBvolitelny.Name = "rBvolitelny";
            this.rBvolitelny.UseVisualStyleBackColor = true;
            // 
            // CHBTiskProvedeno
            // 
            resources.ApplyResources(this.CHBTiskProvedeno, "CHBTiskProvedeno");
            this.CHBTiskProvedeno.Name = "CHBTiskProvedeno";
            this.CHBTiskProvedeno.UseVisualStyleBackColor = true;
            // 
            // gb_OBJ_Skladba
            // 
            this.gb_OBJ_Skladba.BackColor = Color.White;
            this.gb_OBJ_Skladba.Controls.Add(this.CB_OBJ);
            resources.ApplyResources(this.gb_OBJ_Skladba, "gb_OBJ_Skladba");
            this.gb_OBJ_Skladba.HeaderHeight = 24;
            this.gb_OBJ_Skladba.HomeLocation = new Point(492, 268);
            this.gb_OBJ_Skladba.HotTrackStyle = HotTrackStyle.None;
            this.gb_OBJ_Skladba.Name = "gb_OBJ_Skladba";
            // 
            // CB_OBJ
            // 
            this.CB_OBJ.FormattingEnabled = true;
            resources.ApplyResources(this.CB_OBJ, "CB_OBJ");
            this.CB_OBJ.Name = "CB_OBJ";
            this.CB_OBJ.SelectedIndexChanged += new EventHandler(this.CB_OBJ_SelectedIndexChanged);
            // 
            // chBNeoddelovatNovePOl
            // 
            resources.ApplyResources(this.chBNeoddelovatNovePOl, "chBNeoddelovatNovePOl");
            this.chBNeoddelovatNovePOl.Name = "chBNeoddelovatNovePOl";
            this.chBNeoddelovatNovePOl.UseVisualStyleBackColor = true;
            // 
            // chBRozdelitDoListu
            // 
            resources.ApplyResources(this.chBRozdelitDoListu, "chBRozdelitDoListu");
            this.chBRozdelitDoListu.Name = "chBRozdelitDoListu";
            this.chBRozdelitDoListu.UseVisualStyleBackColor = true;
            // 
            // chBSlouceni
            // 
            resources.ApplyResources(this.chBSlouceni, "chBSlouceni");
            this.chBSlouceni.Name = "chBSlouceni";
            this.chBSlouceni.UseVisualStyleBackColor = true;
            // 
            // chBPouzeCErp
            // 
            resources.ApplyResources(this.chBPouzeCErp, "chBPouzeCErp");
            this.chBPouzeCErp.Name = "chBPouzeCErp";
            this.chBPouzeCErp.UseVisualStyleBackColor = true;
            // 
            // chBXLS
            // 
            resources.ApplyResources(this.chBXLS, "chBXLS");
            this.chBXLS.Name = "chBXLS";
            this.chBXLS.UseVisualStyleBackColor = true;
            this.chBXLS.CheckedChanged += new EventHandler(this.chBXLS_CheckedChanged);
            // 
            // cb_Tisknout_Vecka_OBJ
            // 
            resources.ApplyResources(this.cb_Tisknout_Vecka_OBJ, "cb_Tisknout_Vecka_OBJ");
            this.cb_Tisknout_Vecka_OBJ.Name = "cb_Tisknout_Vecka_OBJ";
            this.cb_Tisknout_Vecka_OBJ.UseVisualStyleBackColor = true;
            // 
            // cbTiskOBJAbecedne
            // 
            resources.ApplyResources(this.cbTiskOBJAbecedne, "cbTiskOBJAbecedne");
            this.cbTiskOBJAbecedne.Name = "cbTiskOBJAbecedne";
            this.cbTiskOBJAbecedne.UseVisualStyleBackColor = true;
            // 
            // cb_zvyraz_precerp_pol
            // 
            resources.ApplyResources(this.cb_zvyraz_precerp_pol, "cb_zvyraz_precerp_pol");
            this.cb_zvyraz_precerp_pol.Name = "cb_zvyraz_precerp_pol";
            this.cb_zvyraz_precerp_pol.UseVisualStyleBackColor = true;
            // 
            // cb_dle_dodavatele
            // 
            resources.ApplyResources(this.cb_dle_dodavatele, "cb_dle_dodavatele");
            this.cb_dle_dodavatele.Name = "cb_dle_dodavatele";
            this.cb_dle_dodavatele.UseVisualStyleBackColor = true;
            this.cb_dle_dodavatele.CheckedChanged += new EventHandler(this.CheckCH_test_Dle_DODAVATELE);
            // 
            // asPanelZhotVZahl
            // 
            this.asPanelZhotVZahl.BackColor = Color.White;
            this.asPanelZhotVZahl.Controls.Add(this.rBZestavby);
            this.asPanelZhotVZahl.Controls.Add(this.rbZKorene);
            this.asPanelZhotVZahl.Controls.Add(this.rbNetiknout);
            resources.ApplyResources(this.asPanelZhotVZahl, "asPanelZhotVZahl");
            this.asPanelZhotVZahl.HeaderHeight = 24;
            this.asPanelZhotVZahl.HomeLocation = new Point(4, 111);
            this.asPanelZhotVZahl.HotTrackStyle = HotTrackStyle.None;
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
            // cb_tisknout_nadrizene_objekty
            // 
            resources.ApplyResources(this.cb_tisknout_nadrizene_objekty, "cb_tisknout_nadrizene_objekty");
            this.cb_tisknout_nadrizene_objekty.Name = "cb_tisknout_nadrizene_objekty";
            this.cb_tisknout_nadrizene_objekty.CheckedChanged += new EventHandler(this.checkTiskNadrizObj_CheckedChanged);
            // 
            // chBbarva
            // 
            resources.ApplyResources(this.chBbarva, "chBbarva");
            this.chBbarva.Name = "chBbarva";
            // 
            // cb_Podpisy
            // 
            resources.ApplyResources(this.cb_Podpisy, "cb_Podpisy");
            this.cb_Podpisy.Name = "cb_Podpisy";
            // 
            // cbDodatkyZvlast
            // 
            resources.ApplyResources(this.cbDodatkyZvlast, "cbDodatkyZvlast");
            this.cbDodatkyZvlast.Name = "cbDodatkyZvlast";
            this.cbDodatkyZvlast.CheckedChanged += new EventHandler(this.CheckCH_test_Dle_DODAVATELE);
            // 
            // chBZadrzne
            // 
            resources.ApplyResources(this.chBZadrzne, "chBZadrzne");
            this.chBZadrzne.Name = "chBZadrzne";
            // 
            // asPanelDvojJazyk
            // 
            this.asPanelDvojJazyk.BackColor = Color.White;
            this.asPanelDvojJazyk.Controls.Add(this.rb_jazyk_C);
            this.asPanelDvojJazyk.Controls.Add(this.rb_jazyk_B);
            this.asPanelDvojJazyk.Controls.Add(this.rb_jazyk_A);
            resources.ApplyResources(this.asPanelDvojJazyk, "asPanelDvojJazyk");
            this.asPanelDvojJazyk.HeaderHeight = 24;
            this.asPanelDvojJazyk.HomeLocation = new Point(370, 5);
            this.asPanelDvojJazyk.HotTrackStyle = HotTrackStyle.None;
            this.asPanelDvojJazyk.Name = "asPanelDvojJazyk";
            // 
            // rb_jazyk_C
            // 
            resources.ApplyResources(this.rb_jazyk_C, "rb_jazyk_C");
            this.rb_jazyk_C.Name = "rb_jazyk_C";
            // 
            // rb_jazyk_B
            // 
            resources.ApplyResources(this.rb_jazyk_B, "rb_jazyk_B");
            this.rb_jazyk_B.Name = "rb_jazyk_B";
            // 
            // rb_jazyk_A
            // 
            resources.ApplyResources(this.rb_jazyk_A, "rb_jazyk_A");
            this.rb_jazyk_A.Name = "rb_jazyk_A";
            // 
            // chBDleInvestora
            // 
            resources.ApplyResources(this.chBDleInvestora, "chBDleInvestora");
            this.chBDleInvestora.Name = "chBDleInvestora";
            this.chBDleInvestora.CheckedChanged += new EventHandler(this.CheckCH_test_Dle_DODAVATELE);
            // 
            // chBSDPH2
            // 
            resources.ApplyResources(this.chBSDPH2, "chBSDPH2");
            this.chBSDPH2.Name = "chBSDPH2";
            // 
            // chBAktualniObjekt
            // 
            resources.ApplyResources(this.chBAktualniObjekt, "chBAktualniObjekt");
            this.chBAktualniObjekt.Checked = true;
            this.chBAktualniObjekt.CheckState = CheckState.Checked;
            this.chBAktualniObjekt.Name = "chBAktualniObjekt";
            // 
            // cbSDPH
            // 
            resources.ApplyResources(this.cbSDPH, "cbSDPH");
            this.cbSDPH.Name = "cbSDPH";
            // 
            // cbDatumCasVZahlavi
            // 
            resources.ApplyResources(this.cbDatumCasVZahlavi, "cbDatumCasVZahlavi");
            this.cbDatumCasVZahlavi.Name = "cbDatumCasVZahlavi";
            // 
            // asPanelTriditPolPod
            // 
            this.asPanelTriditPolPod.BackColor = Color.White;
            this.asPanelTriditPolPod.Controls.Add(this.rbPodlePorCislo);
            this.asPanelTriditPolPod.Controls.Add(this.rbPodleZnacky);
            resources.ApplyResources(this.asPanelTriditPolPod, "asPanelTriditPolPod");
            this.asPanelTriditPolPod.HeaderHeight = 24;
            this.asPanelTriditPolPod.HomeLocation = new Point(370, 111);
            this.asPanelTriditPolPod.HotTrackStyle = HotTrackStyle.None;
            this.asPanelTriditPolPod.Name = "asPanelTriditPolPod";
            // 
            // rbPodlePorCislo
            // 
            resources.ApplyResources(this.rbPodlePorCislo, "rbPodlePorCislo");
            this.rbPodlePorCislo.Name = "rbPodlePorCislo";
            // 
            // rbPodleZnacky
            // 
            resources.ApplyResources(this.rbPodleZnacky, "rbPodleZnacky");
            this.rbPodleZnacky.Checked = true;
            this.rbPodleZnacky.Name = "rbPodleZnacky";
            this.rbPodleZnacky.TabStop = true;
            // 
            // cbJenNenulovePKV
            // 
            resources.ApplyResources(this.cbJenNenulovePKV, "cbJenNenulovePKV");
            this.cbJenNenulovePKV.Name = "cbJenNenulovePKV";
            // 
            // cbStrankyPoObj
            // 
            resources.ApplyResources(this.cbStrankyPoObj, "cbStrankyPoObj");
            this.cbStrankyPoObj.Name = "cbStrankyPoObj";
            // 
            // groupTypSestavy
            // 
            this.groupTypSestavy.BackColor = Color.White;
            this.groupTypSestavy.Controls.Add(this.rbRekapitulaceCerpaniStavby);
            this.groupTypSestavy.Controls.Add(this.rbRekapitulaceTDI);
            this.groupTypSestavy.Controls.Add(this.rBXLS);
            this.groupTypSestavy.Controls.Add(this.cb_k_aktualnimu_dni);
            this.groupTypSestavy.Controls.Add(this.rbCerpStavZmenaDPH);
            this.groupTypSestavy.Controls.Add(this.checkBox_font);
            this.groupTypSestavy.Controls.Add(this.rBHMP);
            this.groupTypSestavy.Controls.Add(this.rbRekapZadrz);
            this.groupTypSestavy.Controls.Add(this.cbSestava_6_Obdobi);
            this.groupTypSestavy.Controls.Add(this.rbCerpRozpoctu);
            this.groupTypSestavy.Controls.Add(this.rbZaObjedAObdobi);
            this.groupTypSestavy.Controls.Add(this.rbPoObjektech);
            this.groupTypSestavy.Controls.Add(this.rbPozastavky);
            this.groupTypSestavy.Controls.Add(this.rbZaObjednatele);
            this.groupTypSestavy.Controls.Add(this.rbZaStavbu);
            this.groupTypSestavy.Controls.Add(this.rbRekapitulaceTORLADOR);
            this.groupTypSestavy.Controls.Add(this.rbProvedeneANefakt);
            this.groupTypSestavy.Controls.Add(this.rbSumaCerpani);
            this.groupTypSestavy.Controls.Add(this.rbZaObdobiBezDPH);
            this.groupTypSestavy.Controls.Add(this.rbFaktPoObjektech);
            resources.ApplyResources(this.groupTypSestavy, "groupTypSestavy");
            this.groupTypSestavy.HeaderHeight = 24;
            this.groupTypSestavy.HomeLocation = new Point(16, 16);
            this.groupTypSestavy.HotTrackStyle = HotTrackStyle.None;
            this.groupTypSestavy.Name = "groupTypSestavy";
            // 
            // rbRekapitulaceCerpaniStavby
            // 
            resources.ApplyResources(this.rbRekapitulaceCerpaniStavby, "rbRekapitulaceCerpaniStavby");
            this.rbRekapitulaceCerpaniStavby.Name = "rbRekapitulaceCerpaniStavby";
            this.rbRekapitulaceCerpaniStavby.Tag = "18";
            this.rbRekapitulaceCerpaniStavby.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbRekapitulaceTDI
            // 
            resources.ApplyResources(this.rbRekapitulaceTDI, "rbRekapitulaceTDI");
            this.rbRekapitulaceTDI.Name = "rbRekapitulaceTDI";
            this.rbRekapitulaceTDI.Tag = 17;
            this.rbRekapitulaceTDI.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rBXLS
            // 
            resources.ApplyResources(this.rBXLS, "rBXLS");
            this.rBXLS.Name = "rBXLS";
            this.rBXLS.TabStop = true;
            this.rBXLS.Tag = "16";
            this.rBXLS.UseVisualStyleBackColor = true;
            this.rBXLS.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // cb_k_aktualnimu_dni
            // 
            resources.ApplyResources(this.cb_k_aktualnimu_dni, "cb_k_aktualnimu_dni");
            this.cb_k_aktualnimu_dni.Name = "cb_k_aktualnimu_dni";
            this.cb_k_aktualnimu_dni.Tag = "";
            this.cb_k_aktualnimu_dni.UseVisualStyleBackColor = true;
            this.cb_k_aktualnimu_dni.CheckedChanged += new EventHandler(this.k_aktual_dni_CheckedChanged);
            // 
            // rbCerpStavZmenaDPH
            // 
            resources.ApplyResources(this.rbCerpStavZmenaDPH, "rbCerpStavZmenaDPH");
            this.rbCerpStavZmenaDPH.Name = "rbCerpStavZmenaDPH";
            this.rbCerpStavZmenaDPH.Tag = "10";
            this.rbCerpStavZmenaDPH.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // checkBox_font
            // 
            resources.ApplyResources(this.checkBox_font, "checkBox_font");
            this.checkBox_font.Name = "checkBox_font";
            // 
            // rBHMP
            // 
            resources.ApplyResources(this.rBHMP, "rBHMP");
            this.rBHMP.Name = "rBHMP";
            this.rBHMP.Tag = "15";
            this.rBHMP.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbRekapZadrz
            // 
            resources.ApplyResources(this.rbRekapZadrz, "rbRekapZadrz");
            this.rbRekapZadrz.Name = "rbRekapZadrz";
            this.rbRekapZadrz.Tag = "14";
            this.rbRekapZadrz.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // cbSestava_6_Obdobi
            // 
            resources.ApplyResources(this.cbSestava_6_Obdobi, "cbSestava_6_Obdobi");
            this.cbSestava_6_Obdobi.Checked = true;
            this.cbSestava_6_Obdobi.CheckState = CheckState.Checked;
            this.cbSestava_6_Obdobi.Name = "cbSestava_6_Obdobi";
            this.cbSestava_6_Obdobi.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // rbCerpRozpoctu
            // 
            resources.ApplyResources(this.rbCerpRozpoctu, "rbCerpRozpoctu");
            this.rbCerpRozpoctu.Name = "rbCerpRozpoctu";
            this.rbCerpRozpoctu.Tag = "12";
            this.rbCerpRozpoctu.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbZaObjedAObdobi
            // 
            resources.ApplyResources(this.rbZaObjedAObdobi, "rbZaObjedAObdobi");
            this.rbZaObjedAObdobi.Name = "rbZaObjedAObdobi";
            this.rbZaObjedAObdobi.Tag = "11";
            this.rbZaObjedAObdobi.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbPoObjektech
            // 
            resources.ApplyResources(this.rbPoObjektech, "rbPoObjektech");
            this.rbPoObjektech.Name = "rbPoObjektech";
            this.rbPoObjektech.Tag = "9";
            this.rbPoObjektech.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbPozastavky
            // 
            resources.ApplyResources(this.rbPozastavky, "rbPozastavky");
            this.rbPozastavky.Name = "rbPozastavky";
            this.rbPozastavky.Tag = "7";
            this.rbPozastavky.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbZaObjednatele
            // 
            resources.ApplyResources(this.rbZaObjednatele, "rbZaObjednatele");
            this.rbZaObjednatele.Name = "rbZaObjednatele";
            this.rbZaObjednatele.Tag = "6";
            this.rbZaObjednatele.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbZaStavbu
            // 
            resources.ApplyResources(this.rbZaStavbu, "rbZaStavbu");
            this.rbZaStavbu.Name = "rbZaStavbu";
            this.rbZaStavbu.Tag = "5";
            this.rbZaStavbu.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbRekapitulaceTORLADOR
            // 
            resources.ApplyResources(this.rbRekapitulaceTORLADOR, "rbRekapitulaceTORLADOR");
            this.rbRekapitulaceTORLADOR.Name = "rbRekapitulaceTORLADOR";
            this.rbRekapitulaceTORLADOR.Tag = "4";
            this.rbRekapitulaceTORLADOR.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbProvedeneANefakt
            // 
            resources.ApplyResources(this.rbProvedeneANefakt, "rbProvedeneANefakt");
            this.rbProvedeneANefakt.Name = "rbProvedeneANefakt";
            this.rbProvedeneANefakt.Tag = "3";
            this.rbProvedeneANefakt.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbSumaCerpani
            // 
            resources.ApplyResources(this.rbSumaCerpani, "rbSumaCerpani");
            this.rbSumaCerpani.Name = "rbSumaCerpani";
            this.rbSumaCerpani.Tag = "2";
            this.rbSumaCerpani.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbZaObdobiBezDPH
            // 
            resources.ApplyResources(this.rbZaObdobiBezDPH, "rbZaObdobiBezDPH");
            this.rbZaObdobiBezDPH.Name = "rbZaObdobiBezDPH";
            this.rbZaObdobiBezDPH.Tag = "1";
            this.rbZaObdobiBezDPH.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbFaktPoObjektech
            // 
            resources.ApplyResources(this.rbFaktPoObjektech, "rbFaktPoObjektech");
            this.rbFaktPoObjektech.Name = "rbFaktPoObjektech";
            this.rbFaktPoObjektech.Tag = "0";
            this.rbFaktPoObjektech.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // cbTiskVMene
            // 
            resources.ApplyResources(this.cbTiskVMene, "cbTiskVMene");
            this.cbTiskVMene.Name = "cbTiskVMene";
            // 
            // cbValorObjektZvlast
            // 
            resources.ApplyResources(this.cbValorObjektZvlast, "cbValorObjektZvlast");
            this.cbValorObjektZvlast.Name = "cbValorObjektZvlast";
            // 
            // cbZaokrouhlit
            // 
            resources.ApplyResources(this.cbZaokrouhlit, "cbZaokrouhlit");
            this.cbZaokrouhlit.Name = "cbZaokrouhlit";
            // 
            // cbPouzeCerpObjekty
            // 
            resources.ApplyResources(this.cbPouzeCerpObjekty, "cbPouzeCerpObjekty");
            this.cbPouzeCerpObjekty.Name = "cbPouzeCerpObjekty";
            // 
            // gb_Obdobi_Od
            // 
            this.gb_Obdobi_Od.BackColor = Color.White;
            this.gb_Obdobi_Od.Controls.Add(this.dtpDatum);
            this.gb_Obdobi_Od.Controls.Add(this.lbDatum);
            this.gb_Obdobi_Od.Controls.Add(this.doubleCalendarPanel1);
            resources.ApplyResources(this.gb_Obdobi_Od, "gb_Obdobi_Od");
            this.gb_Obdobi_Od.HeaderHeight = 24;
            this.gb_Obdobi_Od.HomeLocation = new Point(16, 440);
            this.gb_Obdobi_Od.HotTrackStyle = HotTrackStyle.None;
            this.gb_Obdobi_Od.Name = "gb_Obdobi_Od";
            this.gb_Obdobi_Od.Tag = "";
            // 
            // dtpDatum
            // 
            this.dtpDatum.BackColor = Color.FromArgb(204, 204, 204);
            this.dtpDatum.BorderColor = Color.FromArgb(204, 204, 204);
            this.dtpDatum.Checked = true;
            this.dtpDatum.CustomFormat = null;
            resources.ApplyResources(this.dtpDatum, "dtpDatum");
            this.dtpDatum.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpDatum.MinDate = new DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpDatum.Name = "dtpDatum";
            this.dtpDatum.NullValue = " ";
            this.dtpDatum.PovinnePole = false;
            this.dtpDatum.ReadOnly = false;
            this.dtpDatum.Value = new DateTime(2014, 9, 25, 0, 0, 0, 0);
            this.dtpDatum.ValueChanged += new EventHandler(this.dtpDatum_ValueChanged);
            // 
            // lbDatum
            // 
            resources.ApplyResources(this.lbDatum, "lbDatum");
            this.lbDatum.Name = "lbDatum";
            // 
            // doubleCalendarPanel1
            // 
            this.doubleCalendarPanel1.JenMesice = false;
            resources.ApplyResources(this.doubleCalendarPanel1, "doubleCalendarPanel1");
            this.doubleCalendarPanel1.Name = "doubleCalendarPanel1";
            this.doubleCalendarPanel1.ShowText = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chBAltJazyk);
            this.panel1.Controls.Add(this.aspePanel1);
            this.panel1.Controls.Add(this.asPanelNadpis);
            this.panel1.Controls.Add(this.asPanelTriditPolPod);
            this.panel1.Controls.Add(this.asPanelZhotVZahl);
            this.panel1.Controls.Add(this.asPanelDvojJazyk);
            this.panel1.Controls.Add(this.cbDatumCasVZahlavi);
            this.panel1.Controls.Add(this.cbTiskVMene);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // chBAltJazyk
            // 
            resources.ApplyResources(this.chBAltJazyk, "chBAltJazyk");
            this.chBAltJazyk.Name = "chBAltJazyk";
            // 
            // aspePanel1
            // 
            this.aspePanel1.BackColor = Color.White;
            this.aspePanel1.Controls.Add(this.rbRekapZeStavby);
            this.aspePanel1.Controls.Add(this.rbRekapKoren);
            this.aspePanel1.Controls.Add(this.rbRekapNetisknout);
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new Point(183, 111);
            this.aspePanel1.HotTrackStyle = HotTrackStyle.None;
            this.aspePanel1.Name = "aspePanel1";
            // 
            // rbRekapZeStavby
            // 
            resources.ApplyResources(this.rbRekapZeStavby, "rbRekapZeStavby");
            this.rbRekapZeStavby.Name = "rbRekapZeStavby";
            // 
            // rbRekapKoren
            // 
            resources.ApplyResources(this.rbRekapKoren, "rbRekapKoren");
            this.rbRekapKoren.Checked = true;
            this.rbRekapKoren.Name = "rbRekapKoren";
            this.rbRekapKoren.TabStop = true;
            // 
            // rbRekapNetisknout
            // 
            resources.ApplyResources(this.rbRekapNetisknout, "rbRekapNetisknout");
            this.rbRekapNetisknout.Name = "rbRekapNetisknout";
            // 
            // chBTiskProcenta
            // 
            resources.ApplyResources(this.chBTiskProcenta, "chBTiskProcenta");
            this.chBTiskProcenta.Name = "chBTiskProcenta";
            this.chBTiskProcenta.UseVisualStyleBackColor = true;
            // 
            // chbCislaPArtneru
            // 
            resources.ApplyResources(this.chbCislaPArtneru, "chbCislaPArtneru");
            this.chbCislaPArtneru.Name = "chbCislaPArtneru";
            this.chbCislaPArtneru.UseVisualStyleBackColor = true;
            // 
            // asPanelPolozky
            // 
            this.asPanelPolozky.BackColor = Color.White;
            this.asPanelPolozky.Controls.Add(this.chBPouzitFiltr);
            this.asPanelPolozky.Controls.Add(this.tbx_polozky_OD_nazev);
            this.asPanelPolozky.Controls.Add(this.tbx_polozky_DO_znacka);
            this.asPanelPolozky.Controls.Add(this.tbx_polozky_DO_nazev);
            this.asPanelPolozky.Controls.Add(this.tbx_polozky_OD_znacka);
            this.asPanelPolozky.Controls.Add(this.label4);
            this.asPanelPolozky.Controls.Add(this.label5);
            resources.ApplyResources(this.asPanelPolozky, "asPanelPolozky");
            this.asPanelPolozky.HeaderHeight = 24;
            this.asPanelPolozky.HomeLocation = new Point(385, 438);
            this.asPanelPolozky.HotTrackStyle = HotTrackStyle.None;
            this.asPanelPolozky.Name = "asPanelPolozky";
            // 
            // chBPouzitFiltr
            // 
            resources.ApplyResources(this.chBPouzitFiltr, "chBPouzitFiltr");
            this.chBPouzitFiltr.Checked = true;
            this.chBPouzitFiltr.CheckState = CheckState.Checked;
            this.chBPouzitFiltr.Name = "chBPouzitFiltr";
            this.chBPouzitFiltr.UseVisualStyleBackColor = true;
            this.chBPouzitFiltr.CheckedChanged += new EventHandler(this.chBPouzitFiltr_CheckedChanged);
            // 
            // tbx_polozky_OD_nazev
            // 
            this.tbx_polozky_OD_nazev.BackColor = Color.FromArgb(204, 204, 204);
            this.tbx_polozky_OD_nazev.BorderColor = Color.FromArgb(204, 204, 204);
            this.tbx_polozky_OD_nazev.CharacterCasing = CharacterCasing.Normal;
            this.tbx_polozky_OD_nazev.EmptyORFull = true;
            resources.ApplyResources(this.tbx_polozky_OD_nazev, "tbx_polozky_OD_nazev");
            this.tbx_polozky_OD_nazev.ForeColor = SystemColors.WindowText;
            this.tbx_polozky_OD_nazev.MaxLength = 32767;
            this.tbx_polozky_OD_nazev.Multiline = false;
            this.tbx_polozky_OD_nazev.Name = "tbx_polozky_OD_nazev";
            this.tbx_polozky_OD_nazev.PasswordChar = '\0';
            this.tbx_polozky_OD_nazev.PovinnePole = false;
            this.tbx_polozky_OD_nazev.ReadOnly = false;
            this.tbx_polozky_OD_nazev.SelectionStart = 0;
            this.tbx_polozky_OD_nazev.TextAlign = HorizontalAlignment.Left;
            this.tbx_polozky_OD_nazev.TextBoxColor = SystemColors.Window;
            // 
            // tbx_polozky_DO_znacka
            // 
            this.tbx_polozky_DO_znacka.BackColor = Color.FromArgb(204, 204, 204);
            this.tbx_polozky_DO_znacka.BorderColor = Color.FromArgb(204, 204, 204);
            this.tbx_polozky_DO_znacka.CharacterCasing = CharacterCasing.Normal;
            this.tbx_polozky_DO_znacka.EmptyORFull = true;
            resources.ApplyResources(this.tbx_polozky_DO_znacka, "tbx_polozky_DO_znacka");
            this.tbx_polozky_DO_znacka.ForeColor = SystemColors.WindowText;
            this.tbx_polozky_DO_znacka.MaxLength = 32767;
            this.tbx_polozky_DO_znacka.Multiline = false;
            this.tbx_polozky_DO_znacka.Name = "tbx_polozky_DO_znacka";
            this.tbx_polozky_DO_znacka.PasswordChar = '\0';
            this.tbx_polozky_DO_znacka.PovinnePole = false;
            this.tbx_polozky_DO_znacka.ReadOnly = false;
            this.tbx_polozky_DO_znacka.SelectionStart = 0;
            this.tbx_polozky_DO_znacka.TextAlign = HorizontalAlignment.Left;
            this.tbx_polozky_DO_znacka.TextBoxColor = SystemColors.Window;
            // 
            // tbx_polozky_DO_nazev
            // 
            this.tbx_polozky_DO_nazev.BackColor = Color.FromArgb(204, 204, 204);
            this.tbx_polozky_DO_nazev.BorderColor = Color.FromArgb(204, 204, 204);
            this.tbx_polozky_DO_nazev.CharacterCasing = CharacterCasing.Normal;
            this.tbx_polozky_DO_nazev.EmptyORFull = true;
            resources.ApplyResources(this.tbx_polozky_DO_nazev, "tbx_polozky_DO_nazev");
            this.tbx_polozky_DO_nazev.ForeColor = SystemColors.WindowText;
            this.tbx_polozky_DO_nazev.MaxLength = 32767;
            this.tbx_polozky_DO_nazev.Multiline = false;
            this.tbx_polozky_DO_nazev.Name = "tbx_polozky_DO_nazev";
            this.tbx_polozky_DO_nazev.PasswordChar = '\0';
            this.tbx_polozky_DO_nazev.PovinnePole = false;
            this.tbx_polozky_DO_nazev.ReadOnly = false;
            this.tbx_polozky_DO_nazev.SelectionStart = 0;
            this.tbx_polozky_DO_nazev.TextAlign = HorizontalAlignment.Left;
            this.tbx_polozky_DO_nazev.TextBoxColor = SystemColors.Window;
            // 
            // tbx_polozky_OD_znacka
            // 
            this.tbx_polozky_OD_znacka.BackColor = Color.FromArgb(204, 204, 204);
            this.tbx_polozky_OD_znacka.BorderColor = Color.FromArgb(204, 204, 204);
            this.tbx_polozky_OD_znacka.CharacterCasing = CharacterCasing.Normal;
            this.tbx_polozky_OD_znacka.EmptyORFull = true;
            resources.ApplyResources(this.tbx_polozky_OD_znacka, "tbx_polozky_OD_znacka");
            this.tbx_polozky_OD_znacka.ForeColor = SystemColors.WindowText;
            this.tbx_polozky_OD_znacka.MaxLength = 32767;
            this.tbx_polozky_OD_znacka.Multiline = false;
            this.tbx_polozky_OD_znacka.Name = "tbx_polozky_OD_znacka";
            this.tbx_polozky_OD_znacka.PasswordChar = '\0';
            this.tbx_polozky_OD_znacka.PovinnePole = false;
            this.tbx_polozky_OD_znacka.ReadOnly = false;
            this.tbx_polozky_OD_znacka.SelectionStart = 0;
            this.tbx_polozky_OD_znacka.TextAlign = HorizontalAlignment.Left;
            this.tbx_polozky_OD_znacka.TextBoxColor = SystemColors.Window;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // chBVsechnyUrovneObjektu
            // 
            resources.ApplyResources(this.chBVsechnyUrovneObjektu, "chBVsechnyUrovneObjektu");
            this.chBVsechnyUrovneObjektu.Name = "chBVsechnyUrovneObjektu";
            this.chBVsechnyUrovneObjektu.UseVisualStyleBackColor = true;
            this.chBVsechnyUrovneObjektu.CheckedChanged += new EventHandler(this.chBVsechnyUrovneObjektu_CheckedChanged);
            // 
            // chBTechSpecif
            // 
            resources.ApplyResources(this.chBTechSpecif, "chBTechSpecif");
            this.chBTechSpecif.Name = "chBTechSpecif";
            this.chBTechSpecif.UseVisualStyleBackColor = true;
            // 
            // chBVykazVymer
            // 
            resources.ApplyResources(this.chBVykazVymer, "chBVykazVymer");
            this.chBVykazVymer.Name = "chBVykazVymer";
            this.chBVykazVymer.UseVisualStyleBackColor = true;
            // 
            // chBSouctyRady
            // 
            resources.ApplyResources(this.chBSouctyRady, "chBSouctyRady");
            this.chBSouctyRady.Name = "chBSouctyRady";
            this.chBSouctyRady.UseVisualStyleBackColor = true;
            this.chBSouctyRady.CheckedChanged += new EventHandler(this.chBSouctyRady_CheckedChanged);
            // 
            // ucCerpaniRekapitulace
            // 
            this.Controls.Add(this.chBSouctyRady);
            this.Controls.Add(this.chBVykazVymer);
            this.Controls.Add(this.chBTechSpecif);
            this.Controls.Add(this.chBVsechnyUrovneObjektu);
            this.Controls.Add(this.asPanelPolozky);
            this.Controls.Add(this.chbCislaPArtneru);
            this.Controls.Add(this.chBTiskProcenta);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gb_Obdobi_Do);
            this.Controls.Add(this.gb_Objednatel);
            this.Controls.Add(this.chBTiskJNC);
            this.Controls.Add(this.cbEUfondy);
            this.Controls.Add(this.CHBTiskProvedeno);
            this.Controls.Add(this.gb_OBJ_Skladba);
            this.Controls.Add(this.chBNeoddelovatNovePOl);
            this.Controls.Add(this.chBRozdelitDoListu);
            this.Controls.Add(this.chBSlouceni);
            this.Controls.Add(this.chBPouzeCErp);
            this.Controls.Add(this.chBXLS);
            this.Controls.Add(this.cb_Tisknout_Vecka_OBJ);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.cbTiskOBJAbecedne);
            this.Controls.Add(this.cb_zvyraz_precerp_pol);
            this.Controls.Add(this.cb_dle_dodavatele);
            this.Controls.Add(this.cb_tisknout_nadrizene_objekty);
            this.Controls.Add(this.chBbarva);
            this.Controls.Add(this.cb_Podpisy);
            this.Controls.Add(this.cbDodatkyZvlast);
            this.Controls.Add(this.chBZadrzne);
            this.Controls.Add(this.chBDleInvestora);
            this.Controls.Add(this.chBSDPH2);
            this.Controls.Add(this.chBAktualniObjekt);
            this.Controls.Add(this.cbSDPH);
            this.Controls.Add(this.cbJenNenulovePKV);
            this.Controls.Add(this.cbStrankyPoObj);
            this.Controls.Add(this.groupTypSestavy);
            this.Controls.Add(this.cbValorObjektZvlast);
            this.Controls.Add(this.cbZaokrouhlit);
            this.Controls.Add(this.cbPouzeCerpObjekty);
            this.Controls.Add(this.gb_Obdobi_Od);
            this.Name = "ucCerpaniRekapitulace";
            resources.ApplyResources(this, "$this");
            this.gb_Objednatel.ResumeLayout(false);
            this.asPanelNadpis.ResumeLayout(false);
            this.asPanelNadpis.PerformLayout();
            this.gb_OBJ_Skladba.ResumeLayout(false);
            this.asPanelZhotVZahl.ResumeLayout(false);
            this.asPanelZhotVZahl.PerformLayout();
            this.asPanelDvojJazyk.ResumeLayout(false);
            this.asPanelDvojJazyk.PerformLayout();
            this.asPanelTriditPolPod.ResumeLayout(false);
            this.asPanelTriditPolPod.PerformLayout();
            this.groupTypSestavy.ResumeLayout(false);
            this.groupTypSestavy.PerformLayout();
            this.gb_Obdobi_Od.ResumeLayout(false);
            this.gb_Obdobi_Od.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatum)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.aspePanel1.ResumeLayout(false);
            this.aspePanel1.PerformLayout();
            this.asPanelPolozky.ResumeLayout(false);
            this.asPanelPolozky.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// ukládání data zadaného v dvojitém kalendáři
        /// </summary>
        private void dateTimeOd_ValueChanged(object sender, EventArgs e)
        {
            // Skips saving while the dates are being set in code, so loaded values are not written
            // back.
            if(Nacitase)
            {
                // Leaves the configuration as loaded, so the values that MyInit reads back are not
                // overwritten.
                return;
            }

            // MyInit reads these two keys back when the control is next created. Only non-null
            // values are restored.
            Konfigurace.ZapisKonfiguraci("DatumOd62", doubleCalendarPanel1.dateTimeOd.Value, true);
            Konfigurace.ZapisKonfiguraci("DatumDo62", doubleCalendarPanel1.dateTimeDo.Value, true);

        }

        /// <summary>
        /// Gives back the node that was passed to the constructor.
        /// </summary>
        public IPrvek VratPrvek
        {
            get
            {
                return prvek;
            }
        }

        /// <summary>
        /// Each call creates a new Volitelne, positions its combo and label, and hands it panel1.
        /// That panel holds the header, report title, language, sorting and currency options.
        /// </summary>
        public Control GetOptionalTab()
        {
            Volitelne volitelne = new Volitelne();
            volitelne.comboBox1.Location = new Point(390, 262);
            volitelne.label1.Location = new Point(386, 242);
            volitelne.pridejControl(panel1, new Point(16, 16));
            return volitelne;
        }

        /// <summary>
        /// Runs once at runtime, from the constructor. The order of steps is as follows. Tags
        /// become ints. The first report is checked, which runs the full report setup.
        /// Role-specific texts are set. Stored dates are loaded with saving suppressed. Finally the
        /// states of the filter, level and supplier options are brought into line with the checked
        /// report.
        /// </summary>
        private void MyInit(IPrvek prvek)
        {
            // Tags are reassigned here as int because the designer stores most of them as strings.
            // radioButton_CheckedChanged casts Tag with (int), which would throw on a string, so
            // this must run before any button event fires.
            rbFaktPoObjektech.Tag = 0;
            rbZaObdobiBezDPH.Tag = 1;
            rbSumaCerpani.Tag = 2;
            rbProvedeneANefakt.Tag = 3;
            rbRekapitulaceTORLADOR.Tag = 4;
            rbZaStavbu.Tag = 5;
            rbZaObjednatele.Tag = 6;
            rbPozastavky.Tag = 7;
            rbPoObjektech.Tag = 9;
            rbCerpStavZmenaDPH.Tag = 10;
            rbZaObjedAObdobi.Tag = 11;
            rbCerpRozpoctu.Tag = 12;
            rbRekapZadrz.Tag = 14;
            rBHMP.Tag = 15;
            rBXLS.Tag = 16;
            // rbRekapitulaceTDI is not set here because its Tag is already the int 17.
            rbRekapitulaceCerpaniStavby.Tag = 18;
            // The calendar starts with months only. Only the setup for Tags 1 and 4 turns day
            // selection on, and only when typ_obdobi_cerpani is 1.
            doubleCalendarPanel1.JenMesice = true;


            gb_Obdobi_Od.Text = StringResource.GetString("strObdobiOd");
            cbPouzeCerpObjekty.Text = StringResource.GetString("strPouzeCerpaneObjekty");
            // Runs radioButton_CheckedChanged for Tag 0. That sets typTisku to 1, switches to the
            // single date picker and fills CB_OBJ with the ZP level list.
            rbFaktPoObjektech.Checked = true;
            // Overrides whatever the report setup left, so XLS export starts disabled.
            chBXLS.Enabled = false; 

            if (RoleFirmy.TypFirmy() == TYP_FIRMY.Investor)
            {
                //  vlastník, investor ********************
                asPanelZhotVZahl.Text = StringResource.GetString("strZahlaviInv");
                rbZaObjednatele.Text = StringResource.GetString("strZaDod");
                // Investors cannot choose which contractor is named in the recapitulation, and
                // they get no partner numbers.
                aspePanel1.Enabled = false;
                chbCislaPArtneru.Enabled = false;
            }
            else
            {
                //  zhotovitel, dodavatel  ********************
                asPanelZhotVZahl.Text = StringResource.GetString("strZahlaviDod");
                rbZaObjednatele.Text = StringResource.GetString("strZaObjedn");
                this.aspePanel1.Enabled = true;
                chbCislaPArtneru.Enabled = true;
            }

            // Loading the stored dates fires ValueChanged. Nacitase and removing the handler stop
            // them from being saved back.
            Nacitase = true;
            // Stored single date. It may be null when nothing has been saved yet.
            var pom = Konfigurace.VratKonfiguraci("JednoDatum62", true);
            // A stored null leaves the picker empty, and the constructor then fills in today's
            // date.
            dtpDatum.Value = pom;


            // Only the start picker's handler is detached. The same handler is reattached below
            // once loading is done.
            doubleCalendarPanel1.dateTimeOd.ValueChanged -= new System.EventHandler(this.dateTimeOd_ValueChanged);
            pom = Konfigurace.VratKonfiguraci("DatumOd62", true);
            // The cast to DateTime happens only when a stored value exists. A missing key leaves
            // the picker's current value.
            if (pom != null)
            {
                doubleCalendarPanel1.dateTimeOd.Value = (DateTime)pom;
            }
            pom = Konfigurace.VratKonfiguraci("DatumDo62", true);
            if (pom != null)
            {
                doubleCalendarPanel1.dateTimeDo.Value = (DateTime)pom;
            }
            Nacitase = false;
            // Restores the handler, so user edits of the start date are saved again.
            doubleCalendarPanel1.dateTimeOd.ValueChanged += new EventHandler(dateTimeOd_ValueChanged);

            // XLS report 16 is offered only under this flag. If it was selected, the selection
            // falls back to the first report so that no hidden report stays chosen.
            if (SdileneObjekty.ModulASPESpravce.LANTABEX)
            {
                // Without the flag, the report with Tag 16 cannot be chosen at all.
                this.rBXLS.Visible = true;
            }
            else
            {
                if (this.rBXLS.Checked)
                {
                    this.rbFaktPoObjektech.Checked = true;
                }
                this.rBXLS.Visible = false;
            }

            // The item filter panel is active only for the report with Tag 12.
            asPanelPolozky.Enabled = rbCerpRozpoctu.Checked;
            if (chBPouzitFiltr.Checked && rbCerpRozpoctu.Checked)
            {
                // The group is enabled briefly so that the selection can be set, then locked at
                // the top level while the filter is active.
                gb_OBJ_Skladba.Enabled = true;
                // Forces the first level so that ObjektSkladba is 0 while the item filter is
                // active, and then locks the choice.
                CB_OBJ.SelectedIndex = 0;
                gb_OBJ_Skladba.Enabled = false;

            }
            // The four range text boxes can be typed into only while the filter checkbox is
            // checked.
            tbx_polozky_DO_nazev.Enabled = tbx_polozky_DO_znacka.Enabled = tbx_polozky_OD_nazev.Enabled =
                tbx_polozky_OD_znacka.Enabled = chBPouzitFiltr.Checked;


            if (rbCerpRozpoctu.Checked)
            {
                // Parent objects can be printed only at CB_OBJ indexes 2 and 3, and only without
                // XLS export. The next block disables the option in every other case.
                if (CB_OBJ.SelectedIndex == 2 ||
                    CB_OBJ.SelectedIndex == 3)
                {
                    if (!chBXLS.Checked)
                    {
                        cb_tisknout_nadrizene_objekty.Enabled = true;
                    }
                }
            }
            if (rbCerpRozpoctu.Checked)
            {
                if ((CB_OBJ.SelectedIndex != 2 &&
                    CB_OBJ.SelectedIndex != 3) || chBXLS.Checked)
                {
                    cb_tisknout_nadrizene_objekty.Enabled = false;
                }
            }
            // && binds tighter than ||, so the supplier option is enabled for any report in a
            // joint venture, not only for this recapitulation.
            if (rbRekapitulaceTORLADOR.Checked && RoleFirmy.TypFirmy() == TYP_FIRMY.Investor || sdruzeniStavba)
            {
                // With the checkbox enabled, the mutual exclusion with chBDleInvestora is applied
                // right away.
                cb_dle_dodavatele.Enabled = true;
                // Supplier and investor breakdowns exclude each other, and the supplier one gives
                // way.
                if (cb_dle_dodavatele.Checked && chBDleInvestora.Checked)
                {
                    cb_dle_dodavatele.Checked = false;
                }
            }
            else
            {
                cb_dle_dodavatele.Enabled = false;
            }
            // Row sums and XLS export are offered as alternatives. Whichever is checked disables
            // the other.
            if(rbRekapitulaceTORLADOR.Checked && chBXLS.Checked)
            {
                chBSouctyRady.Enabled = false;
            }
            else if (rbRekapitulaceTORLADOR.Checked && !chBXLS.Checked)
            {
                chBSouctyRady.Enabled = true;
                if (chBSouctyRady.Checked)
                {
                    chBXLS.Enabled = false;
                }
                else
                {
                    chBXLS.Enabled = true;
                }

            }
            else
            {
                chBSouctyRady.Enabled = false;
            }
        }

        /// <summary>
        /// Builds a one-row table named Parametry. Flags are stored either as "true"/"false"
        /// strings, as bools or as 1/0, depending on the column. A column that is never assigned
        /// stays DBNull, for example ZvolenoPKV, Fakturacni_misto and the day columns outside
        /// reports 2 and 5. An option counts only when its control is enabled as well as checked,
        /// wherever the code tests Enabled.
        /// </summary>
        private DataTable NaplnTabulku()
        {
            DataTable Tabulka = new DataTable("Parametry");
            // Declared but never filled here, so it stays DBNull.
            Tabulka.Columns.Add("ZvolenoPKV", typeof(int[]));
            Tabulka.Columns.Add("Typ_sestavy", typeof(int));
            Tabulka.Columns.Add("Jazyk", typeof(int));
            // This column and the next several take the strings "true" or "false", not bools.
            Tabulka.Columns.Add("Pouze_cerpane", typeof(string));
            Tabulka.Columns.Add("Nenulove_PKV", typeof(string));
            Tabulka.Columns.Add("Zaokrouhlit", typeof(string));
            Tabulka.Columns.Add("Valorizacni_obj", typeof(string));
            Tabulka.Columns.Add("V_mene", typeof(string));
            Tabulka.Columns.Add("Str_po_obj", typeof(string));
            Tabulka.Columns.Add("Objednatel", typeof(int));
            Tabulka.Columns.Add("Rok", typeof(int));
            Tabulka.Columns.Add("Mesic", typeof(int));
            Tabulka.Columns.Add("Rok_do", typeof(int));
            Tabulka.Columns.Add("Mesic_do", typeof(int));
            Tabulka.Columns.Add("Day", typeof(int));
            Tabulka.Columns.Add("Day_do", typeof(int));
            Tabulka.Columns.Add("Fakturacni_misto", typeof(string));
            Tabulka.Columns.Add("Trideni", typeof(string));
            Tabulka.Columns.Add("Zahlavi", typeof(string));
            Tabulka.Columns.Add("vcDPH", typeof(string));
            Tabulka.Columns.Add("typ_struktury_obj", typeof(int));    // Parametr pro způsob vypočtení Stavební skladby.
            Tabulka.Columns.Add("tisk_za_akt_objekt", typeof(bool));
            Tabulka.Columns.Add("tisk_s_DPH", typeof(bool));
            Tabulka.Columns.Add("TiskZadrzne", typeof(bool));
            Tabulka.Columns.Add("velikost_fontu", typeof(int));
            Tabulka.Columns.Add("dle_Investora", typeof(bool));
            Tabulka.Columns.Add("tisk_dodatky_zvlast", typeof(bool));
            Tabulka.Columns.Add("Tisknout_podpisy", typeof(bool));
            Tabulka.Columns.Add("Nazev_Sestavy", typeof(string));
            Tabulka.Columns.Add("Barevne_zvyraznit", typeof(bool));
            Tabulka.Columns.Add("ASPE_setup_typ_tvor_zp", typeof(bool));
            Tabulka.Columns.Add("Tisk_nadrizene_obj", typeof(bool));
            Tabulka.Columns.Add("ZhotovitelVZahlavi", typeof(int));
            Tabulka.Columns.Add("ObjektSkladba", typeof(int));
            Tabulka.Columns.Add("dle_Dodavatele", typeof(bool));
            Tabulka.Columns.Add("Zvyraz_precerp_pol", typeof(bool));
            Tabulka.Columns.Add("Tisknout_OBJ_Abecedne", typeof(bool));
            Tabulka.Columns.Add("k_aktualnimu_dni", typeof(bool));
            Tabulka.Columns.Add("Tisknout_Vecka_OBJ", typeof(bool));
            Tabulka.Columns.Add("exportXLS", typeof(bool));
            Tabulka.Columns.Add("typ_obdobi_cerpani", typeof(int));
            Tabulka.Columns.Add("tisk_do_listu", typeof(bool));
            Tabulka.Columns.Add("sloucit", typeof(bool));
            Tabulka.Columns.Add("pouze_cerpane_pol", typeof(bool));
            Tabulka.Columns.Add("volit_nazev", typeof(bool));
            Tabulka.Columns.Add("zvoleny", typeof(string));
            Tabulka.Columns.Add("NeoddelovatNovePol", typeof(bool));
            Tabulka.Columns.Add("TiskProvedeno", typeof(bool));
            Tabulka.Columns.Add("teldarel_EUfondy", typeof(bool));
            Tabulka.Columns.Add("teldarel_FazaProtokolu", typeof(int));
            Tabulka.Columns.Add("tisk_joc", typeof(bool));
            Tabulka.Columns.Add("tisk_procento", typeof(bool));
            Tabulka.Columns.Add("zhot_rekap", typeof(int));
            Tabulka.Columns.Add("Tisk_CislaPartneru", typeof(bool));
            Tabulka.Columns.Add("Zvoleno_polozky", typeof(string));
            Tabulka.Columns.Add("Polozka_znacka_OD", typeof(string));
            Tabulka.Columns.Add("Polozka_varianta_OD", typeof(string));
            Tabulka.Columns.Add("Polozka_znacka_DO", typeof(string));
            Tabulka.Columns.Add("Polozka_varianta_DO", typeof(string));
            Tabulka.Columns.Add("Tisk_Brex", typeof(bool));
            Tabulka.Columns.Add("VsechnyUrovne", typeof(bool));
            Tabulka.Columns.Add("Specifikace", typeof(bool));
            Tabulka.Columns.Add("VV", typeof(bool));
            Tabulka.Columns.Add("tisk_rady", typeof(bool));
            Tabulka.Columns.Add("AltJazyk", typeof(bool));

            // Every value below is written into this single row before it is added to the table.
            DataRow Zaznam = Tabulka.NewRow();
            // The filter output is used only when the item panel is active, which happens only for
            // the budget-drawdown report.
            if (chBPouzitFiltr.Checked && asPanelPolozky.Enabled)
            {
                // The array holds the SQL condition followed by the lower tag, lower variant,
                // upper tag and upper variant. A star is kept on a part when the user typed one.
                string[] vygenerovanaData = this.VytvorSQLprikaz();
                Zaznam["Zvoleno_polozky"] = vygenerovanaData[0];
                Zaznam["Polozka_znacka_OD"] = vygenerovanaData[1];
                Zaznam["Polozka_varianta_OD"] = vygenerovanaData[2];
                Zaznam["Polozka_znacka_DO"] = vygenerovanaData[3];
                Zaznam["Polozka_varianta_DO"] = vygenerovanaData[4];
            }
            else
            {
                Zaznam["Zvoleno_polozky"] = string.Empty;
                Zaznam["Polozka_znacka_OD"] = string.Empty;
                Zaznam["Polozka_varianta_OD"] = string.Empty;
                Zaznam["Polozka_znacka_DO"] = string.Empty;
                Zaznam["Polozka_varianta_DO"] = string.Empty;
            }

            // This uses the same condition as chBAltJazyk.Visible, so a hidden checkbox that stays
            // checked is not sent.
            Zaznam["AltJazyk"] = alt_jazyk && chBAltJazyk.Checked && rbCerpRozpoctu.Checked && (!cb_tisknout_nadrizene_objekty.Enabled || !cb_tisknout_nadrizene_objekty.Checked);
            // A value of 1 means drawdown over the whole period. With 1 the calendar can offer
            // exact days and the day fields are filled from it.
            Zaznam["typ_obdobi_cerpani"] = typ_obdobi_cerpani;  // cerpani za celé období = 1
            // One-based report number. For example, rbRekapitulaceTORLADOR, with Tag 4, sends 5.
            Zaznam["Typ_sestavy"] = typTisku;

            // Tisk_Brex is true only when all of these hold: report Tag 12, CB_OBJ index 2 or 3,
            // the parent-object option enabled and checked, and no XLS export.
            if (rbCerpRozpoctu.Checked)
            {
                if (CB_OBJ.SelectedIndex == 2 ||
                       CB_OBJ.SelectedIndex == 3)
                {
                    if (cb_tisknout_nadrizene_objekty.Enabled && !chBXLS.Checked)
                    {
                        Zaznam["Tisk_Brex"] = cb_tisknout_nadrizene_objekty.Checked;
                    }
                    else
                    {
                        Zaznam["Tisk_Brex"] = false;
                    }
                }
                else
                {
                    Zaznam["Tisk_Brex"] = false;
                }
            }
            else
            {
                Zaznam["Tisk_Brex"] = false;
            }
            // Sent only for rbZaObdobiBezDPH, the only report that enables
            // chBVsechnyUrovneObjektu.
            if (rbZaObdobiBezDPH.Checked && chBVsechnyUrovneObjektu.Checked)
            {
                Zaznam["VsechnyUrovne"] = true;
            }
            else
            {
                Zaznam["VsechnyUrovne"] = false;
            }
            Zaznam["TiskZadrzne"] = chBZadrzne.Checked;

            // A checked box that the current report disabled is sent as false.
            Zaznam["TiskProvedeno"] = CHBTiskProvedeno.Enabled ? CHBTiskProvedeno.Checked : false;
            // Reports 18 and 19 keep XLS export even though their checkbox is disabled, because it
            // is forced on and locked in the switch.
            if (chBXLS.Enabled || typTisku == 18 || typTisku == 19)
            {
                Zaznam["exportXLS"] = chBXLS.Checked;
            }
            else
            {
                Zaznam["exportXLS"] = false;
            }
            // Row sums and XLS export exclude each other, so sums count only when export is not
            // active.
            Zaznam["tisk_rady"] = (rbRekapitulaceTORLADOR.Checked && (!chBXLS.Enabled || !chBXLS.Checked) && chBSouctyRady.Checked);
            // A second language is offered only under Czech or Slovak culture and only for the
            // three reports that show the language panel. Otherwise language 0 is sent.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.ToString() == "sk-SK" || System.Threading.Thread.CurrentThread.CurrentCulture.Name.ToString() == "cs-CZ")
            {
                // These three reports are the ones that enable asPanelDvojJazyk under the two
                // cultures.
                if (rbCerpRozpoctu.Checked ||
                    rbRekapZadrz.Checked ||
                    rBHMP.Checked)
                {

                    // Button A sends 0 and B sends 1. Anything else sends 2, including the case
                    // where no button is checked.
                    if (rb_jazyk_A.Checked)
                    {
                        Zaznam["Jazyk"] = 0;
                    }
                    else if (rb_jazyk_B.Checked)
                    {
                        Zaznam["Jazyk"] = 1;
                    }
                    else
                    {
                        Zaznam["Jazyk"] = 2;
                    }
                }
                else
                {
                    Zaznam["Jazyk"] = 0;
                }
            }
            else
            {
                Zaznam["Jazyk"] = 0;
            }

            // The box may stay checked from an earlier report, so it also has to be enabled to
            // count.
            Zaznam["Pouze_cerpane"] = (cbPouzeCerpObjekty.Checked && cbPouzeCerpObjekty.Enabled) ? "true" : "false";
            Zaznam["Specifikace"] = chBTechSpecif.Checked;
            Zaznam["VV"] = chBVykazVymer.Checked;
            Zaznam["Zaokrouhlit"] = cbZaokrouhlit.Checked ? "true" : "false";
            Zaznam["Valorizacni_obj"] = cbValorObjektZvlast.Checked ? "true" : "false";
            Zaznam["V_mene"] = cbTiskVMene.Checked ? "true" : "false";
            Zaznam["Str_po_obj"] = cbStrankyPoObj.Checked ? "true" : "false";
            Zaznam["Nenulove_PKV"] = cbJenNenulovePKV.Checked ? "true" : "false";
            // Sorting is by tag unless rbPodlePorCislo is checked.
            Zaznam["Trideni"] = rbPodleZnacky.Checked ? "znacka" : "por_cislo";
            Zaznam["Zahlavi"] = cbDatumCasVZahlavi.Checked ? "true" : "false";
            Zaznam["vcDPH"] = cbSDPH.Checked ? "true" : "false";

            // This is always sent as 0, whatever the level choice. The level itself goes in
            // ObjektSkladba.
            Zaznam["typ_struktury_obj"] = 0;
            Zaznam["tisk_s_DPH"] = ((chBSDPH2.Checked) ? 1 : 0);
            // Defaults to true for every report. Only the four JNC report numbers below can turn
            // it off.
            Zaznam["tisk_joc"] = true;
            Zaznam["Tisk_CislaPartneru"] = (this.chbCislaPArtneru.Checked);
            // These are the report numbers offered the JNC option. Printing in JNC clears the
            // currency flag and turns off tisk_joc.
            if (typTisku == 1 || typTisku == 2 || typTisku == 10 || typTisku == 13)
            {
                if (chBTiskJNC.Checked)
                {
                    Zaznam["V_mene"] = "false";
                }
                Zaznam["tisk_joc"] = !chBTiskJNC.Checked;
            }
            // The panel is enabled only for the reports with Tags 6, 11, 15 and 16. Every other
            // report sends customer 0.
            if (gb_Objednatel.Enabled)
            {
                // Index 0 of the combo is the "no distinction" entry added by cBOX_Objednatel, so
                // a real row is index minus one. Index 0 yields code 0.
                Int32 x_poradi_objednatele = cbObjednatel.SelectedIndex;
                // For these four reports the combo begins with one extra entry. With the combo
                // showing that entry, row A and row B, selecting index 2 reads row 1, which is B's
                // kod.
                if (rbZaObjedAObdobi.Checked || rBXLS.Checked || rBHMP.Checked || rbZaObjednatele.Checked)
                {
                    if (x_poradi_objednatele > 0)
                    {
                        x_poradi_objednatele = x_poradi_objednatele - 1;
                        if (rBHMP.Checked)
                        {
                            // This report lists the rows of dsZaloha6216 and the others list
                            // DS_ZP_investori, so the offset index must read from the same set
                            // that filled the combo.
                            Zaznam["Objednatel"] = dsZaloha6216.Tables[0].Rows[x_poradi_objednatele]["kod"];
                        }
                        else
                        {
                            Zaznam["Objednatel"] = DS_ZP_investori.Tables[0].Rows[x_poradi_objednatele]["kod"];
                        }
                    }
                    else
                    {
                        // The leading entry means no distinction by customer and is sent as code
                        // 0.
                        Zaznam["Objednatel"] = 0;
                    }
                }
                else
                {
                    // For other reports no leading entry is added, so the index maps to the row
                    // directly. It throws if nothing is selected (index -1) or the table is empty.
                    Zaznam["Objednatel"] = DS_ZP_investori.Tables[0].Rows[cbObjednatel.SelectedIndex]["kod"];
                }
            }
            else
            {
                // A report without a customer choice sends 0.
                Zaznam["Objednatel"] = 0;
            }
            // When this panel is disabled, for example for Tags 3 and 6, or for Tag 5 with
            // cbSestava_6_Obdobi cleared, no year or month is sent at all.
            if (gb_Obdobi_Od.Enabled)
            {
                if (gb_Obdobi_Do.Enabled)
                {

                    // For reports 2 and 5 with whole-period drawdown, exact days are passed. In
                    // all other cases only year and month are taken from the dates.
                    if ((typTisku == 2 || typTisku == 5) && typ_obdobi_cerpani == 1)
                    {
                        // The Tag is set to true by radioButton_CheckedChanged and to false for
                        // the single-date reports (Tag 0 and 11). It is the only record of which
                        // date picker is active, and the cast throws if it was never set.
                        if ((bool)doubleCalendarPanel1.Tag)
                        {
                            // Exact day range from the two-date panel. This is the case where Tags
                            // 1 and 4 have JenMesice off.
                            Zaznam["Rok"] = ((DateTime)doubleCalendarPanel1.dateTimeOd.Value).Year;
                            Zaznam["Mesic"] = ((DateTime)doubleCalendarPanel1.dateTimeOd.Value).Month;
                            Zaznam["Day"] = ((DateTime)doubleCalendarPanel1.dateTimeOd.Value).Day;
                            Zaznam["Rok_do"] = ((DateTime)doubleCalendarPanel1.dateTimeDo.Value).Year;
                            Zaznam["Mesic_do"] = ((DateTime)doubleCalendarPanel1.dateTimeDo.Value).Month;
                            Zaznam["Day_do"] = ((DateTime)doubleCalendarPanel1.dateTimeDo.Value).Day;
                        }
                        else
                        {
                            // The single-date picker gives the same day for both bounds.
                            Zaznam["Rok"] = ((DateTime)dtpDatum.Value).Year;
                            Zaznam["Mesic"] = ((DateTime)dtpDatum.Value).Month;
                            Zaznam["Day"] = ((DateTime)dtpDatum.Value).Day;
                            Zaznam["Rok_do"] = ((DateTime)dtpDatum.Value).Year;
                            Zaznam["Mesic_do"] = ((DateTime)dtpDatum.Value).Month;
                            Zaznam["Day_do"] = ((DateTime)dtpDatum.Value).Day;
                        }
                    }
                    else
                    {
                        // Only year and month are taken, so any day part shown by the calendar is
                        // ignored.
                        if ((bool)doubleCalendarPanel1.Tag)
                        {
                            Zaznam["Rok"] = ((DateTime)doubleCalendarPanel1.dateTimeOd.Value).Year;
                            Zaznam["Mesic"] = ((DateTime)doubleCalendarPanel1.dateTimeOd.Value).Month;
                            Zaznam["Rok_do"] = ((DateTime)doubleCalendarPanel1.dateTimeDo.Value).Year;
                            Zaznam["Mesic_do"] = ((DateTime)doubleCalendarPanel1.dateTimeDo.Value).Month;
                        }
                        else
                        {
                            // Both bounds come from the single date, so the range covers one
                            // month.
                            Zaznam["Rok"] = ((DateTime)dtpDatum.Value).Year;
                            Zaznam["Mesic"] = ((DateTime)dtpDatum.Value).Month;
                            Zaznam["Rok_do"] = ((DateTime)dtpDatum.Value).Year;
                            Zaznam["Mesic_do"] = ((DateTime)dtpDatum.Value).Month;
                        }

                        // When only months are chosen, the day range is widened to the whole month
                        // as 1 to 31, and the reader must accept 31 for shorter months.
                        if (typTisku == 2 || typTisku == 5)
                        {
                            // For example, picking months 3 to 4 sends Mesic 3, Mesic_do 4, Day 1
                            // and Day_do 31.
                            Zaznam["Day"] = 1;
                            Zaznam["Day_do"] = 31;
                        }
                    }
                }
                else
                {
                    // Reports with only a start date send no upper bound. These are Tags 0 and 11,
                    // which enable gb_Obdobi_Od but not gb_Obdobi_Do.
                    if ((bool)doubleCalendarPanel1.Tag)
                    {
                        Zaznam["Rok"] = ((DateTime)doubleCalendarPanel1.dateTimeOd.Value).Year;
                        Zaznam["Mesic"] = ((DateTime)doubleCalendarPanel1.dateTimeOd.Value).Month;
                    }
                    else
                    {
                        // The single picker is the one in use for Tags 0 and 11, because their
                        // setup sets the calendar Tag to false.
                        Zaznam["Rok"] = ((DateTime)dtpDatum.Value).Year;
                        Zaznam["Mesic"] = ((DateTime)dtpDatum.Value).Month;
                    }
                }
            }
            
            // Only the reports with Tags 9, 11 and 12 enable this checkbox. Elsewhere its designer
            // default of checked is ignored.
            if (chBAktualniObjekt.Enabled)
            {
                if (chBAktualniObjekt.Checked)
                {
                    Zaznam["tisk_za_akt_objekt"] = true;
                }
                else
                {
                    Zaznam["tisk_za_akt_objekt"] = false;
                }

            }
            else
            {
                Zaznam["tisk_za_akt_objekt"] = false;
            }
            // Report 17 always works on the current object, whatever the checkbox says.
            if (typTisku == 17)
            {
                Zaznam["tisk_za_akt_objekt"] = true;
            }


            // Report 13 allows a smaller font of 6. The default is 8.
            Zaznam["velikost_fontu"] = 8;
            // Report 13 is Tag 12, the only case that makes checkBox_font visible.
            if (typTisku == 13 && checkBox_font.Checked)
            {
                Zaznam["velikost_fontu"] = 6;
            }
            // Building the row also leaves checkBox_font visible whatever report is chosen. The
            // next report change hides it again.
            checkBox_font.Visible = true;

            Zaznam["dle_Investora"] = ((chBDleInvestora.Checked) ? 1 : 0);
            Zaznam["tisk_dodatky_zvlast"] = ((cbDodatkyZvlast.Checked) ? 1 : 0);
            Zaznam["Tisknout_podpisy"] = ((cb_Podpisy.Checked) ? 1 : 0);
            // Zobrazeni_Nazvu_Sestavy sets the title only in the setups for Tags 1 and 12.
            // Otherwise the value from an earlier report, or the initial empty string, is sent.
            Zaznam["Nazev_Sestavy"] = Nazev_Sestavy;
            // Colour highlighting counts only when the data supports it through fx_dodatky.
            if (chBbarva.Checked && fx_dodatky == true)
            {
                Zaznam["Barevne_zvyraznit"] = true;
            }
            else
            {
                Zaznam["Barevne_zvyraznit"] = false;
            }
            Zaznam["ASPE_setup_typ_tvor_zp"] = fx_dodatky;
            // Unlike Tisk_Brex, this uses the checked state alone, without regard to enabled state
            // or report.
            Zaznam["Tisk_nadrizene_obj"] = ((cb_tisknout_nadrizene_objekty.Checked) ? 1 : 0);

            // Exactly one of the three buttons is checked, because they share one panel. The
            // default is rbZKorene, which sends 1.
            if (rbNetiknout.Checked)
            {
                Zaznam["ZhotovitelVZahlavi"] = 0;
            }
            if (rbZKorene.Checked)
            {
                Zaznam["ZhotovitelVZahlavi"] = 1;
            }
            if (rBZestavby.Checked)
            {
                Zaznam["ZhotovitelVZahlavi"] = 2;
            }
            // This is the same 0, 1, 2 scheme for the second panel. rbRekapKoren is checked by
            // default.
            if (rbRekapNetisknout.Checked)
            {
                Zaznam["zhot_rekap"] = 0;
            }
            if (rbRekapKoren.Checked)
            {
                Zaznam["zhot_rekap"] = 1;
            }
            if (rbRekapZeStavby.Checked)
            {
                Zaznam["zhot_rekap"] = 2;
            }
            // For these three reports the codes list matches CB_OBJ item by item. It throws if the
            // combo has no selection.
            if(rbZaObjednatele.Checked || rbFaktPoObjektech.Checked || rbPozastavky.Checked)
            {
                // Kod_OBJ_OS is filled item by item with CB_OBJ. For example, with pocet_ZP above
                // 0, povol_podle_objStr 1 and max_pocet_urovni 2, the codes are 0, 100, 1, 2, 2.
                // Picking index 1 then sends 100.
                Zaznam["ObjektSkladba"] = Kod_OBJ_OS[CB_OBJ.SelectedIndex];
            }
            else if (CB_OBJ.SelectedIndex < 0 || CB_OBJ.SelectedIndex > 4)
            {
                Zaznam["ObjektSkladba"] = 0;
            }
            else
            {
                Zaznam["ObjektSkladba"] = Kod_OBJ_OS[CB_OBJ.SelectedIndex];
            }
            // The item filter overrides the object-level choice, matching the combo being forced
            // to index 0 and locked when the filter is on.
            if (asPanelPolozky.Enabled && chBPouzitFiltr.Checked && rbCerpRozpoctu.Checked) {
                Zaznam["ObjektSkladba"] = 0;
            }

            Zaznam["tisk_do_listu"] = chBRozdelitDoListu.Checked;
            Zaznam["sloucit"] = chBSlouceni.Checked;
            Zaznam["pouze_cerpane_pol"] = chBPouzeCErp.Checked;
            Zaznam["volit_nazev"] = rBvolitelny.Checked;
            // A title typed by the user, trimmed of spaces. It is sent even when rBPuvodni is
            // checked, and volit_nazev tells which title applies.
            Zaznam["zvoleny"] = this.tBNazev.Text.ToString().Trim();
            Zaznam["NeoddelovatNovePol"] = this.chBNeoddelovatNovePOl.Checked;
            // For rbRekapitulaceTORLADOR the supplier breakdown counts only for investors or in a
            // joint setting. Every other report sends the checkbox state as 1 or 0.
            if (rbRekapitulaceTORLADOR.Checked)
            {
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.Investor || sdruzeniStavba)
                {
                    Zaznam["dle_Dodavatele"] = (cb_dle_dodavatele.Checked) ? 1 : 0;
                }
                else
                {
                    Zaznam["dle_Dodavatele"] = false;
                }
            }
            else
            {
                Zaznam["dle_Dodavatele"] = (cb_dle_dodavatele.Checked) ? 1 : 0;
            }
            Zaznam["Zvyraz_precerp_pol"] = (cb_zvyraz_precerp_pol.Checked) ? 1 : 0;
            // Alphabetical object order is honoured only for these four reports, which are the
            // ones that enable cbTiskOBJAbecedne.
            if (rbRekapitulaceTORLADOR.Checked ||
                rbCerpStavZmenaDPH.Checked ||
                rbPozastavky.Checked ||
                rbRekapZadrz.Checked)
            {
                if (cbTiskOBJAbecedne.Checked)
                {
                    Zaznam["Tisknout_OBJ_Abecedne"] = true;
                }
                else
                {
                    Zaznam["Tisknout_OBJ_Abecedne"] = false;
                }
            }
            else
            {
                Zaznam["Tisknout_OBJ_Abecedne"] = false;
            }
            // The current-day option belongs to rbPozastavky alone.
            Zaznam["k_aktualnimu_dni"] = (cb_k_aktualnimu_dni.Checked && rbPozastavky.Checked);
            // Sent only for rbZaObdobiBezDPH, the only report that shows cb_Tisknout_Vecka_OBJ.
            Zaznam["Tisknout_Vecka_OBJ"] = (cb_Tisknout_Vecka_OBJ.Checked && rbZaObdobiBezDPH.Checked);

            Zaznam["teldarel_EUfondy"] = cbEUfondy.Checked && cbEUfondy.Enabled;
            // Always 0.
            Zaznam["teldarel_FazaProtokolu"] = 0;
            Zaznam["tisk_procento"] = chBTiskProcenta.Checked;
            Tabulka.Rows.Add(Zaznam);
            return Tabulka;
        }

        /// <summary>
        /// Handles CheckedChanged for every report button. It runs twice per switch: once for the
        /// button losing its check and once for the one gaining it. The first part runs both times
        /// and resets the date display and several options. The per-report part runs only for the
        /// newly checked button.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Suppresses the date and CB_OBJ handlers while this method resets the controls, so
            // the intermediate values are not written to the configuration.
            Nacitase = true;
            // The two-date panel is the default. Only the cases for Tags 0 and 11 switch to the
            // single picker.
            doubleCalendarPanel1.Visible = true;
            doubleCalendarPanel1.Tag = true;
            dtpDatum.Visible = false;
            lbDatum.Visible = false;
            asPanelPolozky.Enabled = false;
            cb_tisknout_nadrizene_objekty.Enabled = false;
            gb_OBJ_Skladba.Enabled = false;
            chBVsechnyUrovneObjektu.Enabled = true;
            // The checkbox is cleared on every report change. If it was checked, its handler fires
            // and re-enables the level-dependent options, and the reset block below then disables
            // them again.
            chBVsechnyUrovneObjektu.Checked = false;
            chBVsechnyUrovneObjektu.Enabled = false;
            chBTechSpecif.Enabled = false;
            chBVykazVymer.Enabled = false;
            chBSouctyRady.Enabled = false;
            // Hidden by default. Only the setup for Tag 12 can show it again.
            chBAltJazyk.Visible = false;
            // Runs for both the button being unchecked and the one being checked. Only the newly
            // checked button reaches the per-report setup below, which first disables everything
            // and then re-enables what that report needs.
            if ((sender as RadioButton).Checked)
            {
                // Report number is the radio button's Tag plus one, so the first button (Tag 0)
                // gives typTisku 1. Every typTisku test in NaplnTabulku and
                // Zobrazeni_Nazvu_Sestavy uses this shifted value, while the switch below uses the
                // raw Tag.
                typTisku = ((int)(sender as RadioButton).Tag + 1);
                // Nejdří vypnout všechny checkboxy a panely - pak koukat na vyjmenované zaškrtávací a zapínat

                cbDatumCasVZahlavi.Enabled = false;
                // The reset block disables or hides every report-specific option. Each switch case
                // then turns back on only what its report uses. A new option therefore has to be
                // added both here and in the matching cases.
                cbPouzeCerpObjekty.Enabled = false;
                cbZaokrouhlit.Enabled = false;
                cbValorObjektZvlast.Enabled = false;
                cbStrankyPoObj.Enabled = false;
                cbJenNenulovePKV.Enabled = false;
                cbSDPH.Enabled = false;
                chBAktualniObjekt.Enabled = false;
                chBSDPH2.Enabled = false;
                cbDodatkyZvlast.Enabled = false;
                chBZadrzne.Enabled = false;
                chBbarva.Enabled = false;
                cbTiskVMene.Enabled = false;
                chBDleInvestora.Enabled = false;
                cb_Podpisy.Enabled = false;
                cbSestava_6_Obdobi.Visible = false;
                checkBox_font.Visible = false;
                cb_tisknout_nadrizene_objekty.Enabled = false;
                // Clearing this box fires its handler, which shows chBbarva again according to
                // fx_dodatky.
                cb_tisknout_nadrizene_objekty.Checked = false;
                // The level panel is briefly enabled while it and its combo are hidden. The fill
                // methods make them visible again.
                gb_OBJ_Skladba.Enabled = true;
                gb_OBJ_Skladba.Visible = false;
                CB_OBJ.Visible = false;
                gb_OBJ_Skladba.Enabled = false;
                doubleCalendarPanel1.JenMesice = true;
                gb_Obdobi_Od.Enabled = false;
                gb_Obdobi_Do.Enabled = false;
                asPanelTriditPolPod.Enabled = false;
                gb_Objednatel.Enabled = false;
                // Enabled for most reports. Only the cases for Tags 16, 17 and 18 disable it.
                asPanelZhotVZahl.Enabled = true;
                cb_dle_dodavatele.Enabled = false;
                cb_zvyraz_precerp_pol.Enabled = false;
                cbTiskOBJAbecedne.Enabled = false;
                cb_k_aktualnimu_dni.Visible = false;
                cb_Tisknout_Vecka_OBJ.Visible = false;
                chBNeoddelovatNovePOl.Visible = false;
                chBPouzeCErp.Enabled = false;
                chBSlouceni.Enabled = false;
                chBRozdelitDoListu.Enabled = false;
                asPanelNadpis.Enabled = false;
                CHBTiskProvedeno.Enabled = false;
                cbEUfondy.Visible = false;
                cbEUfondy.Enabled = false;
                chBXLS.Enabled = false;
                chBTiskJNC.Enabled = false;
                chBTiskProcenta.Enabled = false;
                aspePanel1.Enabled = false;
                this.chbCislaPArtneru.Enabled = false;
                this.asPanelPolozky.Enabled = false;
                // Refills the customer combo for the newly checked report and shows or hides
                // gb_Objednatel to match.
                cBOX_Objednatel();

                if (rbCerpRozpoctu.Checked ||
                    rbRekapZadrz.Checked ||
                    rBHMP.Checked)
                {
                    // Under other cultures the language panel keeps its previous state, and
                    // NaplnTabulku sends language 0 anyway.
                    if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.ToString() == "sk-SK")
                    {
                        rb_jazyk_A.Text = StringResource.GetString("strSK");
                        rb_jazyk_B.Text = StringResource.GetString("strENSK");
                        rb_jazyk_C.Text = StringResource.GetString("strSKEN");
                        asPanelDvojJazyk.Enabled = true;
                        // Every report change resets the language to the single native one.
                        rb_jazyk_A.Checked = true;   //SK
                        rb_jazyk_A.Enabled = true;
                        rb_jazyk_B.Enabled = true;
                        rb_jazyk_C.Enabled = true;
                    }
                    if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.ToString() == "cs-CZ")
                    {
                        rb_jazyk_A.Text = StringResource.GetString("strCZ");
                        rb_jazyk_B.Text = StringResource.GetString("strENCZ");
                        rb_jazyk_C.Text = StringResource.GetString("strCZEN");
                        asPanelDvojJazyk.Enabled = true;
                        rb_jazyk_A.Checked = true;   // čeština
                        rb_jazyk_A.Enabled = true;
                        rb_jazyk_B.Enabled = true;
                        rb_jazyk_C.Enabled = true;
                    }
                }
                else
                {
                    // Disables the panel, but the language buttons keep their checked state.
                    asPanelDvojJazyk.Enabled = false;
                }
                // Raw Tag (0-based) selects the switch case and is shown as "6.2.(Tag+1)" by
                // Zobrazeni_cisla_Sestavy.
                x_cislo_sestavy = (int)(sender as RadioButton).Tag;

                // One case per report, listed by raw Tag. Each case ends by showing the report
                // number.
                switch (x_cislo_sestavy)
                {
                    case 0:
                        // Tag 0 works on a single date: the two-date panel is hidden, and its Tag
                        // tells NaplnTabulku to read dtpDatum.
                        doubleCalendarPanel1.Visible = false;
                        doubleCalendarPanel1.Tag = false;
                        dtpDatum.Visible = true;
                        lbDatum.Visible = false;
                        // The label is hidden, so the picker moves to the label's X position and
                        // keeps its own Y position.
                        dtpDatum.Location = new System.Drawing.Point(lbDatum.Location.X, dtpDatum.Location.Y);
                        chBDleInvestora.Enabled = true;
                        asPanelZhotVZahl.Enabled = true;
                        gb_Obdobi_Od.Enabled = true;
                        cbDatumCasVZahlavi.Enabled = true;
                        cbZaokrouhlit.Enabled = true;
                        cbTiskVMene.Enabled = true;
                        CHBTiskProvedeno.Enabled = true;
                        chBTiskJNC.Enabled = true;
                        chBXLS.Enabled = false;
                        // Printing in JNC makes the currency option meaningless, so cbTiskVMene is
                        // disabled while chBTiskJNC is checked.
                        if (chBTiskJNC.Enabled && chBTiskJNC.Checked)
                        {
                            cbTiskVMene.Enabled = false;
                        }
                        else
                        {
                            cbTiskVMene.Enabled = true;
                        }
                        // Contractor choice and partner numbers are offered only to non-investor
                        // companies.
                        if (RoleFirmy.TypFirmy() != TYP_FIRMY.Investor)
                        {
                            aspePanel1.Enabled = true;
                            this.chbCislaPArtneru.Enabled = true;
                        }
                        gb_OBJ_Skladba.Enabled = true;
                        // Tag 0 uses the ZP list, which puts contract levels first.
                        Napln_CB_ZP_Objektova_Skladba();
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 1:
                        chBVsechnyUrovneObjektu.Enabled = true;
                        cbDatumCasVZahlavi.Enabled = true;
                        cbPouzeCerpObjekty.Enabled = true;
                        cbPouzeCerpObjekty.Checked = true;
                        cbZaokrouhlit.Enabled = true;
                        cbZaokrouhlit.Visible = true;
                        cbTiskVMene.Enabled = true;
                        gb_Obdobi_Od.Enabled = true;
                        gb_Obdobi_Do.Enabled = true;
                        CHBTiskProvedeno.Enabled = true;
                        // Days can be picked only when drawdown is over the whole period.
                        // NaplnTabulku then sends exact days for typTisku 2.
                        if (typ_obdobi_cerpani == 1)
                        {
                            doubleCalendarPanel1.JenMesice = false;
                        }
                        else
                        {
                            doubleCalendarPanel1.JenMesice = true;
                        }
                        chBSDPH2.Enabled = true;
                        chBDleInvestora.Enabled = true;
                        // Runs after chBSDPH2 is enabled, so the title carries the DPH suffix. For
                        // typTisku 2 the base title is the period recapitulation.
                        Zobrazeni_Nazvu_Sestavy();
                        cb_Podpisy.Enabled = true;
                        // The colour option starts cleared each time this report is chosen.
                        chBbarva.Checked = false;
                        chBbarva.Enabled = true;

                        // The parent-object option is enabled unchecked here, and cleared again
                        // below if XLS export is already checked.
                        cb_tisknout_nadrizene_objekty.Enabled = true;
                        cb_tisknout_nadrizene_objekty.Checked = false;
                        gb_OBJ_Skladba.Enabled = true;
                        Napln_CB_Objektova_Skladba();
                        cb_Tisknout_Vecka_OBJ.Visible = true;
                        chBTiskJNC.Enabled = true;
                        if (chBTiskJNC.Enabled && chBTiskJNC.Checked)
                        {
                            cbTiskVMene.Enabled = false;
                        }
                        else
                        {
                            cbTiskVMene.Enabled = true;
                        }
                        // With XLS already checked from an earlier report, printing parent objects
                        // is turned off and locked.
                        chBXLS.Enabled = true;
                        if (chBXLS.Checked)
                        {
                            cb_tisknout_nadrizene_objekty.Checked = false;
                            cb_tisknout_nadrizene_objekty.Enabled = false;
                        }
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 2:
                        cbDatumCasVZahlavi.Enabled = true;
                        cbZaokrouhlit.Enabled = true;
                        cbTiskVMene.Enabled = true;
                        gb_Obdobi_Od.Enabled = true;
                        gb_Obdobi_Do.Enabled = true;
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 3:
                        cbDatumCasVZahlavi.Enabled = true;
                        // Tag 3 enables no period, so NaplnTabulku sends no year or month for it.
                        cbZaokrouhlit.Enabled = true;
                        cbTiskVMene.Enabled = true;
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 4:
                        cbDatumCasVZahlavi.Enabled = true;
                        cbPouzeCerpObjekty.Enabled = true;
                        cbPouzeCerpObjekty.Checked = true;
                        cbZaokrouhlit.Enabled = true;
                        cbTiskVMene.Enabled = true;
                        gb_Obdobi_Od.Enabled = true;
                        gb_Obdobi_Do.Enabled = true;
                        // Same day-or-month rule as Tag 1. Report 5 is the other one that gets
                        // exact days.
                        if (typ_obdobi_cerpani == 1)
                        {
                            doubleCalendarPanel1.JenMesice = false;
                        }
                        else
                        {
                            doubleCalendarPanel1.JenMesice = true;
                        }
                        chBSDPH2.Enabled = true;
                        chBDleInvestora.Enabled = true;
                        cbTiskOBJAbecedne.Enabled = true;
                        if (RoleFirmy.TypFirmy() == TYP_FIRMY.Investor || sdruzeniStavba)
                        {
                            cb_dle_dodavatele.Enabled = true;
                            // Applies the mutual exclusion between the supplier and investor
                            // breakdowns to the current checkbox states.
                            test_6_2_13__Dle_DODAVATELE();
                            // Unlike MyInit, this also locks the supplier box after clearing it.
                            if (cb_dle_dodavatele.Checked && chBDleInvestora.Checked)
                            {
                                cb_dle_dodavatele.Checked = false;
                                cb_dle_dodavatele.Enabled = false;
                            }
                        }
                        gb_OBJ_Skladba.Enabled = true;
                        Napln_CB_Objektova_Skladba();
                        chBXLS.Enabled = true;
                        // Row sums and XLS export: whichever is checked disables the other, and
                        // only this report offers row sums.
                        if (rbRekapitulaceTORLADOR.Checked && chBXLS.Checked)
                        {
                            chBSouctyRady.Enabled = false;
                        }
                        else if (rbRekapitulaceTORLADOR.Checked && !chBXLS.Checked)
                        {
                            chBSouctyRady.Enabled = true;
                            if (chBSouctyRady.Checked)
                            {
                                chBXLS.Enabled = false;
                            }
                            else
                            {
                                chBXLS.Enabled = true;
                            }

                        }
                        else
                        {
                            chBSouctyRady.Enabled = false;
                        }
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 5:
                        cbDatumCasVZahlavi.Enabled = true;
                        cbZaokrouhlit.Enabled = true;
                        cbTiskVMene.Enabled = true;
                        cbStrankyPoObj.Enabled = true;
                        asPanelZhotVZahl.Enabled = true;
                        if (RoleFirmy.TypFirmy() != TYP_FIRMY.Investor)
                        {
                            aspePanel1.Enabled = true;
                            this.chbCislaPArtneru.Enabled = true;
                        }
                        // The checkbox decides whether Tag 5 uses a period.
                        // checkBox1_CheckedChanged keeps the date panels in line when it changes.
                        cbSestava_6_Obdobi.Visible = true;
                        // Already disabled by the reset block.
                        chBZadrzne.Enabled = false;
                        if (cbSestava_6_Obdobi.Checked)
                        {
                            gb_Obdobi_Od.Enabled = true;
                            gb_Obdobi_Do.Enabled = true;
                        }
                        else
                        {
                            gb_Obdobi_Od.Enabled = false;
                            gb_Obdobi_Do.Enabled = false;
                        }
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 6:
                        cbDatumCasVZahlavi.Enabled = true;
                        cbZaokrouhlit.Enabled = true;
                        cbTiskVMene.Enabled = true;
                        cbStrankyPoObj.Enabled = true;
                        // Tag 6 chooses a customer and has no leading "no distinction" entry.
                        // NaplnTabulku therefore maps the index straight to a row.
                        gb_Objednatel.Enabled = true;
                        if (RoleFirmy.TypFirmy() != TYP_FIRMY.Investor)
                        {
                            aspePanel1.Enabled = true;
                            this.chbCislaPArtneru.Enabled = true;
                        }
                        gb_OBJ_Skladba.Enabled = true;
                        // Tag 6 is not rbZaObjednatele's second mode, so this call uses the short
                        // ZP list unless rbZaObjednatele or rbFaktPoObjektech is checked.
                        Napln_CB_ZP_Objektova_Skladba();
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 7:
                        cbDatumCasVZahlavi.Enabled = true;
                        cbPouzeCerpObjekty.Enabled = true;
                        cbPouzeCerpObjekty.Checked = true;
                        cbTiskVMene.Enabled = true;
                        gb_Obdobi_Od.Enabled = true;
                        gb_Obdobi_Do.Enabled = true;
                        // The current-day option changes the shown number to .1 or .2 through
                        // k_aktual_dni_CheckedChanged.
                        cb_k_aktualnimu_dni.Visible = true;
                        cbTiskOBJAbecedne.Enabled = true;
                        chBTiskProcenta.Enabled = true;
                        chBSDPH2.Enabled = true;
                        gb_OBJ_Skladba.Enabled = true;
                        // rbPozastavky is checked here, so the fill uses the project's contract
                        // levels when there are any.
                        Napln_CB_Objektova_Skladba();
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 8:
                        cbDatumCasVZahlavi.Enabled = true;
                        cbPouzeCerpObjekty.Enabled = true;
                        cbPouzeCerpObjekty.Checked = true;
                        cbJenNenulovePKV.Enabled = true;
                        asPanelTriditPolPod.Enabled = true;
                        gb_Obdobi_Od.Enabled = true;
                        gb_Obdobi_Do.Enabled = true;
                        cbPouzeCerpObjekty.Checked = true;
                        cbJenNenulovePKV.Checked = true;
                        // XLS is checked but left disabled. NaplnTabulku therefore sends exportXLS
                        // as false for typTisku 9.
                        chBXLS.Checked = true;
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 9:
                        cbDatumCasVZahlavi.Enabled = true;
                        cb_zvyraz_precerp_pol.Enabled = true;
                        cbTiskVMene.Enabled = true;
                        asPanelTriditPolPod.Enabled = true;
                        gb_Obdobi_Od.Enabled = true;
                        gb_Obdobi_Do.Enabled = true;
                        // Only Tags 9, 11 and 12 let the user restrict printing to the current
                        // object.
                        chBAktualniObjekt.Enabled = true;
                        cb_zvyraz_precerp_pol.Enabled = true;
                        // Only this report enables the choice between the original and a typed
                        // title.
                        asPanelNadpis.Enabled = true;
                        chBPouzeCErp.Enabled = true;
                        CHBTiskProvedeno.Enabled = true;
                        chBTiskJNC.Enabled = true;
                        if (chBTiskJNC.Enabled && chBTiskJNC.Checked)
                        {
                            cbTiskVMene.Enabled = false;
                        }
                        else
                        {
                            cbTiskVMene.Enabled = true;
                        }
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 10:
                        gb_Obdobi_Od.Enabled = true;
                        gb_Obdobi_Do.Enabled = true;
                        cbTiskOBJAbecedne.Enabled = true;
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 11:
                        cbDatumCasVZahlavi.Enabled = true;
                        cbZaokrouhlit.Enabled = true;
                        cbSDPH.Enabled = true;
                        gb_Objednatel.Enabled = true;
                        gb_Obdobi_Od.Enabled = true;
                        chBAktualniObjekt.Enabled = true;
                        chBXLS.Enabled = true;


                        // Tag 11 works on a single date, like Tag 0, but does not move the picker.
                        doubleCalendarPanel1.Visible = false;
                        doubleCalendarPanel1.Tag = false;
                        dtpDatum.Visible = true;
                        if (RoleFirmy.TypFirmy() != TYP_FIRMY.Investor)
                        {
                            this.chbCislaPArtneru.Enabled = true;
                        }
                        lbDatum.Visible = false;
                        dtpDatum.Location = new System.Drawing.Point(lbDatum.Location.X, dtpDatum.Location.Y);
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 12:
                        cbDatumCasVZahlavi.Enabled = true;
                        cbTiskVMene.Enabled = true;
                        gb_Obdobi_Od.Enabled = true;
                        gb_Obdobi_Do.Enabled = true;
                        chBAktualniObjekt.Enabled = true;
                        checkBox_font.Visible = true;
                        // Separate addenda and the supplier breakdown are kept exclusive by
                        // test_6_2_13__Dle_DODAVATELE below.
                        cbDodatkyZvlast.Enabled = true;
                        cb_Podpisy.Enabled = true;
                        cbPouzeCerpObjekty.Enabled = true;
                        cb_dle_dodavatele.Enabled = true;
                        CHBTiskProvedeno.Enabled = true;
                        chBXLS.Enabled = true;
                        // For typTisku 13 the title is the budget recapitulation, with the DPH
                        // suffix only if chBSDPH2 is enabled.
                        Zobrazeni_Nazvu_Sestavy();
                        test_6_2_13__Dle_DODAVATELE();
                        gb_OBJ_Skladba.Enabled = true;
                        Napln_CB_Objektova_Skladba();
                        // Only this report enables the item range filter.
                        asPanelPolozky.Enabled = true;
                        // The EU funds option exists only when the constructor flag allows it.
                        if (fx_teldarel_EUfondy)
                        {
                            cbEUfondy.Visible = true;
                            cbEUfondy.Enabled = true;
                        }
                        else
                        {
                            cbEUfondy.Visible = false;
                            cbEUfondy.Enabled = false;
                        }
                        chBTiskJNC.Enabled = true;
                        if(chBTiskJNC.Enabled && chBTiskJNC.Checked)
                        {
                            cbTiskVMene.Enabled = false;
                        }
                        else
                        {
                            cbTiskVMene.Enabled = true;
                        }
                        // When the filter is checked, the level is forced to the first entry and
                        // locked, so the item filter alone selects what is printed.
                        if (chBPouzitFiltr.Checked && rbCerpRozpoctu.Checked )
                        {
                            gb_OBJ_Skladba.Enabled = true;
                            CB_OBJ.SelectedIndex = 0;
                            gb_OBJ_Skladba.Enabled = false;
                            
                        }
                        if (rbCerpRozpoctu.Checked)
                        {
                            if(CB_OBJ.SelectedIndex == 2 ||
                                CB_OBJ.SelectedIndex == 3)
                            {
                                if(!chBXLS.Checked)
                                {
                                    cb_tisknout_nadrizene_objekty.Enabled = true;
                                }
                            }   
                        }
                        if (rbCerpRozpoctu.Checked)
                        {
                            if ((CB_OBJ.SelectedIndex != 2 &&
                                CB_OBJ.SelectedIndex != 3) ||chBXLS.Checked)
                            {
                                cb_tisknout_nadrizene_objekty.Enabled = false;
                            }
                        }
                        // The second-language option is shown only after the parent-object state
                        // for this report is settled.
                        chBAltJazyk.Visible = this.alt_jazyk && rbCerpRozpoctu.Checked && (!cb_tisknout_nadrizene_objekty.Enabled || !cb_tisknout_nadrizene_objekty.Checked);
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 13:
                        // Tag 13 only shows its number. All its options stay as the reset block
                        // left them.
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 14:
                        cbDatumCasVZahlavi.Enabled = true;
                        cbPouzeCerpObjekty.Enabled = true;
                        cbPouzeCerpObjekty.Checked = true;
                        cbTiskVMene.Enabled = true;
                        gb_Obdobi_Od.Enabled = true;
                        gb_Obdobi_Do.Enabled = true;
                        cbTiskOBJAbecedne.Enabled = true;
                        gb_OBJ_Skladba.Enabled = true;
                        Napln_CB_Objektova_Skladba();
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 15:
                        gb_Obdobi_Od.Enabled = true;
                        gb_Obdobi_Do.Enabled = true;
                        // Only this report can include the amounts in chBZadrzne.
                        chBZadrzne.Enabled = true;
                        cbDatumCasVZahlavi.Enabled = true;
                        // The combo is filled from dsZaloha6216, because rBHMP is the checked
                        // button.
                        gb_Objednatel.Enabled = true;
                        cbTiskVMene.Enabled = true;
                        this.chBXLS.Enabled = true;
                        if (RoleFirmy.TypFirmy() != TYP_FIRMY.Investor)
                        {
                            aspePanel1.Enabled = true;
                            this.chbCislaPArtneru.Enabled = true;
                        }
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 16:
                        gb_Obdobi_Od.Enabled = true;
                        gb_Obdobi_Do.Enabled = true;
                        chBPouzeCErp.Enabled = true;
                        chBSlouceni.Enabled = true;
                        // The contractor-in-header choice does not apply to this report.
                        asPanelZhotVZahl.Enabled = false;
                        chBRozdelitDoListu.Enabled = true;
                        gb_Objednatel.Enabled = true;
                        // Only this report shows the option not to separate new items.
                        chBNeoddelovatNovePOl.Visible = true;
                        gb_OBJ_Skladba.Enabled = true;
                        Napln_CB_Objektova_Skladba();
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 17:
                        gb_Obdobi_Od.Enabled = true;
                        gb_Obdobi_Do.Enabled = true;
                        chBXLS.Enabled = true;
                        // XLS is forced on and locked, and NaplnTabulku keeps it for typTisku 18
                        // despite the disabled box.
                        chBXLS.Checked = true;
                        chBXLS.Enabled = false;
                        // These two options are offered only here.
                        chBTechSpecif.Enabled = true;
                        chBVykazVymer.Enabled = true;
                        asPanelZhotVZahl.Enabled = false;
                        cbTiskVMene.Enabled = true;
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    case 18:
                        gb_Obdobi_Od.Enabled = true;
                        gb_Obdobi_Do.Enabled = true;
                        chBXLS.Enabled = true;
                        // As for Tag 17, XLS is forced on and locked, and typTisku 19 keeps it.
                        chBXLS.Checked = true;
                        chBXLS.Enabled = false;
                        gb_OBJ_Skladba.Enabled = true;
                        asPanelZhotVZahl.Enabled = false;
                        Napln_CB_Objektova_Skladba();
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                        break;
                    default:
                        break;

                }
            }
            // Saving of user changes resumes once all controls reflect the new report.
            Nacitase = false;

        }

        /// <summary>
        /// Get the information to be passed back to the calling class in a dataTable
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        /// <summary>
        /// Returns false when a required choice is missing, and true otherwise. A -1 index means an
        /// empty customer combo, because cBOX_Objednatel selects index 0 whenever the combo has
        /// items.
        /// </summary>
        public bool PovolTisk()
        {
            // Printing needs a client or supplier for these reports. A period year below 1 means
            // no date.
            if (rbZaObjednatele.Checked && cbObjednatel.SelectedIndex == -1)
            {
                return false;
            }

            // With whole-period drawdown the date checks are skipped.
            if (typ_obdobi_cerpani != 1)
            {
                if (gb_Obdobi_Od.Enabled)
                {
                    // Casts the picker value to DateTime, so a null value throws here rather than
                    // returning false.
                    if (int.Parse(((DateTime)doubleCalendarPanel1.dateTimeOd.Value).Year.ToString()) < 1)
                    {
                        return false;
                    }
                }

                if (gb_Obdobi_Do.Enabled)
                {
                    if (int.Parse(((DateTime)doubleCalendarPanel1.dateTimeDo.Value).Year.ToString()) < 1)
                    {
                        return false;
                    }
                }
            }
            if (rbZaObjedAObdobi.Checked && cbObjednatel.SelectedIndex == -1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a resource key, not display text. The caller has to look the message up.
        /// </summary>
        public string TextChyby
        {
            get { return "strNejsouParametry"; }
        }

        /// <summary>
        /// Shows the report number in red at the top of the control. The sub-number for
        /// rbPozastavky also switches XLS export on or off.
        /// </summary>
        private void Zobrazeni_cisla_Sestavy(int cislo)
        {
            // Tag is 0-based and the shown number is 1-based. For example, Tag 11 is displayed as
            // "6.2.12".
            cislo++;
            cislo_sestavy.Text = "6.2." + cislo.ToString();
            // The withholding report appends a sub-number: ".2" when it is computed to the current
            // day, ".1" otherwise. XLS export is offered only for the ".2" variant.
            if (rbPozastavky.Checked)
            {
                if (cb_k_aktualnimu_dni.Checked)
                {
                    cislo_sestavy.Text = cislo_sestavy.Text + ".2";
                    // For rbPozastavky this is what enables XLS. Its switch case does not touch
                    // the checkbox.
                    chBXLS.Enabled = true;
                }
                else
                {
                    cislo_sestavy.Text = cislo_sestavy.Text + ".1";
                    chBXLS.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Builds the printed title in Nazev_Sestavy from typTisku, chBSDPH2 and the language
        /// buttons. For example, for typTisku 2 with chBSDPH2 enabled but unchecked, cs-CZ culture
        /// and button A, the title is the Czech period recapitulation text followed by " bez DPH ".
        /// Under any other culture Nazev_Sestavy keeps its previous value.
        /// </summary>
        private void Zobrazeni_Nazvu_Sestavy()
        {
            // These names are built only for reports 2 and 13. Other reports leave a single space,
            // and the second-language parts are always blank.
            string vypis_dod_cs = " ";
            string vypis_dod_sk = " ";
            string vypis_dle_dod_cs = " ";
            string vypis_dle_dod_sk = " ";
            string vypis_sdph_cs = " ";
            string vypis_sdph_sk = " ";

            // A disabled chBSDPH2 adds only a single space, so the title names neither variant.
            if (chBSDPH2.Enabled)
            {
                if (chBSDPH2.Checked)
                {
                    vypis_sdph_cs = " s DPH ";
                    vypis_sdph_sk = " s DPH ";
                }
                else
                {
                    vypis_sdph_cs = " bez DPH ";
                    vypis_sdph_sk = " bez DPH ";
                }
            }
            // Only reports 2 and 13 get a title. For any other report the parts stay a single
            // space.
            switch (typTisku)
            {
                case 2:
                    vypis_dod_cs = "Rekapitulace čerpání čerpaných objektů za období" + vypis_sdph_cs;
                    vypis_dod_sk = "Rekapitulácia čerpania čerpaných objektov za obdobie" + vypis_sdph_sk;
                    break;
                case 13:
                    vypis_dod_cs = "Rekapitulace čerpání rozpočtu" + vypis_sdph_cs;
                    vypis_dod_sk = "Rekapitulácia čerpania rozpočtu" + vypis_sdph_sk;
                    break;
            }
            

            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.ToString() == "cs-CZ")
            {
                // Pro ČESKÉ rekapitulace stavby
                //čeština
                if (rb_jazyk_A.Checked)//pouze český
                {
                    Nazev_Sestavy = vypis_dod_cs;
                }
                // Button B puts the second-language part first. That part is a blank, so the
                // result starts with "  / ".
                if (rb_jazyk_B.Checked)
                {
                    Nazev_Sestavy = vypis_dle_dod_cs + " / " + vypis_dod_cs;
                }
                if (rb_jazyk_C.Checked)
                {
                    Nazev_Sestavy = vypis_dod_cs + " / " + vypis_dle_dod_cs;
                }
            }

            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.ToString() == "sk-SK")
            {
                //Pro SLOVENSKÉ rekapitulace stavby
                //slovenština
                if (rb_jazyk_A.Checked)
                {
                    Nazev_Sestavy = vypis_dod_sk;
                }
                if (rb_jazyk_B.Checked)
                {
                    Nazev_Sestavy = vypis_dle_dod_sk + " / " + vypis_dod_sk;
                }
                if (rb_jazyk_C.Checked)
                {
                    Nazev_Sestavy = vypis_dod_sk + " / " + vypis_dle_dod_sk;
                }
            }
        }

        /// <summary>
        /// Resets chBbarva to cleared and shows it only when fx_dodatky is true.
        /// checkTiskNadrizObj_CheckedChanged also uses this to undo its hiding.
        /// </summary>
        private void Barevne_zvyraznit_dodatky()
        {
            if (fx_dodatky == true)
            {
                chBbarva.Visible = true;
                chBbarva.Enabled = true;
                chBbarva.Checked = false;
            }
            else
            {
                chBbarva.Visible = false;
                chBbarva.Enabled = false;
                chBbarva.Checked = false;
            }
        }

        /// <summary>
        /// Labels the two customer buttons for the company role. cBOX_Objednatel sets the same
        /// texts again for the customer reports.
        /// </summary>
        private void NAstavNazevRB()
        {
            if (RoleFirmy.TypFirmy() == TYP_FIRMY.Investor) // investor - 1
            {
                rbZaObjednatele.Text = StringResource.GetString("strZaDod");
                rbZaObjedAObdobi.Text = StringResource.GetString("strZaDodObd");
            }
            else
            {
                rbZaObjednatele.Text = StringResource.GetString("strZaObjedn");
                rbZaObjedAObdobi.Text = StringResource.GetString("strZaObjeObd");
            }

        }

        /// <summary>
        /// Clears and refills cbObjednatel for the checked report, and shows gb_Objednatel only for
        /// rbZaObjedAObdobi, rbZaObjednatele, rBXLS and rBHMP. For these four reports a leading "no
        /// distinction" entry is added before the data rows. NaplnTabulku subtracts one from the
        /// index for exactly these reports, so the two lists must stay in step.
        /// </summary>
        private void cBOX_Objednatel()
        {
            cbObjednatel.Items.Clear();
            if (rbZaObjedAObdobi.Checked ||
                rbZaObjednatele.Checked ||
                rBXLS.Checked ||
                rBHMP.Checked)
            {
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.Investor)
                {
                    // The header and the button texts name a supplier for investors and a customer
                    // otherwise.
                    gb_Objednatel.HeaderText = StringResource.GetString("strDodavatel");
                    rbZaObjednatele.Text = StringResource.GetString("strZaDod");
                    rbZaObjedAObdobi.Text = StringResource.GetString("strZaDodObd");
                }
                else
                {
                    gb_Objednatel.HeaderText = StringResource.GetString("strObjednatel");
                    rbZaObjednatele.Text = StringResource.GetString("strZaObjedn");
                    rbZaObjedAObdobi.Text = StringResource.GetString("strZaObjeObd");
                }

                if (rbZaObjedAObdobi.Checked)
                {
                    if (RoleFirmy.TypFirmy() == TYP_FIRMY.Investor)
                    {
                        cbObjednatel.Items.Add(StringResource.GetString("str_cbObjednatelDodavatel"));
                    }
                    else
                    {
                        cbObjednatel.Items.Add(StringResource.GetString("str_cbObjednatel"));
                    }
                }
                if (rBXLS.Checked || rbZaObjednatele.Checked)
                {
                    if (RoleFirmy.TypFirmy() == TYP_FIRMY.Investor)
                    {
                        // These entries are fixed Czech text, unlike the resource strings used for
                        // rbZaObjedAObdobi.
                        cbObjednatel.Items.Add("Bez rozlišení dodavatele");
                    }
                    else
                    {
                        cbObjednatel.Items.Add("Bez rozlišení objednatele");
                    }
                }
                if (rBHMP.Checked)
                {
                    // rBHMP gets its own leading entry and header text, and its rows come from
                    // dsZaloha6216.
                    cbObjednatel.Items.Add("Bez rozlišení správce");
                    gb_Objednatel.Text = StringResource.GetString("strSpravce");
                }
                if (rBHMP.Checked)
                {
                    // The combo is filled only when the data set has rows. Otherwise just the "no
                    // distinction" entry remains.
                    if (dsZaloha6216 != null && dsZaloha6216.Tables.Count > 0 && dsZaloha6216.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in dsZaloha6216.Tables[0].Rows)
                        {
                            // Each entry is "znacka - nazev" trimmed. For example, a row with
                            // znacka "A " and nazev "B" shows as "A - B".
                            cbObjednatel.Items.Add(item["znacka"].ToString().Trim() + " - " + item["nazev"].ToString().Trim());
                        }
                        if (cbObjednatel.Items.Count > 0)
                        {
                            cbObjednatel.SelectedIndex = 0;
                        }
                    }
                }
                else if (DS_ZP_investori != null && DS_ZP_investori.Tables.Count > 0 && DS_ZP_investori.Tables[0].Rows.Count > 0)
                {
                    // When DS_ZP_investori is null or empty, no rows are listed and only a leading
                    // entry, if any, remains.
                    foreach (DataRow item in DS_ZP_investori.Tables[0].Rows)
                    {
                        cbObjednatel.Items.Add(item["znacka"].ToString().Trim() + " - " + item["nazev"].ToString().Trim());
                    }
                    if (cbObjednatel.Items.Count > 0)
                    {
                        cbObjednatel.SelectedIndex = 0;
                    }
                }
                gb_Objednatel.Visible = true;
                cbObjednatel.Visible = true;
                // This selects the first entry again, which is the leading "no distinction" entry
                // when one was added.
                if (cbObjednatel.Items.Count > 0)
                {
                    cbObjednatel.SelectedIndex = 0;
                }
            }
            else
            {
                // For other reports the combo is hidden but keeps no items, since it was cleared
                // at the start.
                gb_Objednatel.Visible = false;
                cbObjednatel.Visible = false;
            }
        }

        private void cBOX_NaplnMesice()
        {
        }

        /// <summary>
        /// Fills CB_OBJ and the parallel Kod_OBJ_OS with the levels for the object-structure
        /// reports, then restores the saved choice. This runs inside radioButton_CheckedChanged
        /// while Nacitase is true, so the selections made here are not written back to CerpRekObj.
        /// </summary>
        private void Napln_CB_Objektova_Skladba()
        {
            gb_OBJ_Skladba.Text = StringResource.GetString("strCB_OBJ_NadpisUrovenVypoctu");
            // A new list is created, so the Count < 1 branches below always add rather than
            // overwrite.
            Kod_OBJ_OS = new System.Collections.ArrayList();
            CB_OBJ.Items.Clear();

            // The withholding report shows construction-contract levels when the project has them.
            // For the other reports a fixed five-level list is used.
            if (rbPozastavky.Checked)
            {
                CB_OBJ.Items.Clear();
                Kod_OBJ_OS.Clear();
                // The table must have at least one row with int columns, or this throws. With
                // pocet_ZP equal to 0 the fixed levels 0, 1, 2, 3 and 99 are used.
                if ((int)dtPovoleneUrovne.Rows[0]["pocet_ZP"] == 0)
                {
                    // The fixed list maps indexes 0 to 4 to codes 0, 1, 2, 3 and 99.
                    CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_OS"));
                    CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PrvniUroven"));
                    CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_DruhaUroven"));
                    CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_TretiUroven"));
                    CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PosledniUroven"));

                    if (Kod_OBJ_OS.Count < 1)
                    {
                        Kod_OBJ_OS.Add(0);
                        Kod_OBJ_OS.Add(1);
                        Kod_OBJ_OS.Add(2);
                        Kod_OBJ_OS.Add(3);
                        Kod_OBJ_OS.Add(99);
                    }
                    else
                    {
                        Kod_OBJ_OS[0] = 0;
                        Kod_OBJ_OS[1] = 1;
                        Kod_OBJ_OS[2] = 2;
                        Kod_OBJ_OS[3] = 3;
                        Kod_OBJ_OS[4] = 99;
                    }
                }
                else
                {
                    // The object-structure entry comes first only when the project allows it. All
                    // later indexes shift by one when it is absent.
                    if ((int)dtPovoleneUrovne.Rows[0]["povol_podle_objStr"] == 1)
                    {
                        CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_OS"));
                        Kod_OBJ_OS.Add(0);
                    }
                    CB_OBJ.Items.Add(StringResource.GetString("strCB_ZP_OBJ_ZP"));
                    // Code 100 stands for the contract level and is always offered in this branch.
                    Kod_OBJ_OS.Add(100);
                    
                    // The last entry's code is the actual deepest level. For example, with 2
                    // levels the codes are [0?,100,1,2,2], where the leading 0 appears only when
                    // povol_podle_objStr is 1.
                    int x_max_URc = (int)dtPovoleneUrovne.Rows[0]["max_pocet_urovni"];
                    // A value of 3 or more falls into the default case. For example, 4 gives codes
                    // 1, 2, 3 and 4 after the leading entries.
                    switch (x_max_URc)
                    {
                        case 1:
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PrvniUroven"));
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PosledniUroven"));
                            Kod_OBJ_OS.Add(1);
                            Kod_OBJ_OS.Add(x_max_URc);
                            break;
                        case 2:
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PrvniUroven"));
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_DruhaUroven"));
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PosledniUroven"));
                            Kod_OBJ_OS.Add(1);
                            Kod_OBJ_OS.Add(2);
                            Kod_OBJ_OS.Add(x_max_URc);
                            break;
                        default:
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PrvniUroven"));
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_DruhaUroven"));
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_TretiUroven"));
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PosledniUroven"));

                            Kod_OBJ_OS.Add(1);
                            Kod_OBJ_OS.Add(2);
                            Kod_OBJ_OS.Add(3);
                            Kod_OBJ_OS.Add(x_max_URc);
                            break;
                    }
                }
            }
            else
            {
                CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_OS"));
                CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PrvniUroven"));
                CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_DruhaUroven"));
                CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_TretiUroven"));
                CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PosledniUroven"));

                if (Kod_OBJ_OS.Count < 1)
                {
                    Kod_OBJ_OS.Add(0);
                    Kod_OBJ_OS.Add(1);
                    Kod_OBJ_OS.Add(2);
                    Kod_OBJ_OS.Add(3);
                    Kod_OBJ_OS.Add(99);
                }
                else
                {
                    Kod_OBJ_OS[0] = 0;
                    Kod_OBJ_OS[1] = 1;
                    Kod_OBJ_OS[2] = 2;
                    Kod_OBJ_OS[3] = 3;
                    Kod_OBJ_OS[4] = 99;
                }
            }
            // The first entry is the fallback when no saved index fits the list.
            CB_OBJ.SelectedIndex = 0;
            // Restores the last level picked, but only if it is still inside the current list.
            // Values of other types are ignored.
            var ulozenaVolba = Konfigurace.VratKonfiguraci("CerpRekObj", true);
            // An index saved from a longer list is ignored. For example, a stored 5 is ignored
            // when the list has 5 items.
            if (ulozenaVolba is int && Convert.ToInt32(ulozenaVolba) < CB_OBJ.Items.Count)
            {
                CB_OBJ.SelectedIndex = Convert.ToInt32(ulozenaVolba);
            }
            // The reset block in radioButton_CheckedChanged hid these, so they are shown here.
            gb_OBJ_Skladba.Visible = true;
            CB_OBJ.Visible = true;
        }
        /// <summary>
        /// Určí stavební skladby, které je potřeba zobrazit v tomto místě.
        /// </summary>
        private void Napln_CB_ZP_Objektova_Skladba()
        {
            // Unlike Napln_CB_Objektova_Skladba, this fill does not restore the saved CerpRekObj
            // choice. It always starts at index 0.
            gb_OBJ_Skladba.Text = StringResource.GetString("strCB_ZP_OBJ_NadpisUrovenVypoctu");
            CB_OBJ.Items.Clear();

            // These reports list contract levels when the project has them. The shorter ZP list is
            // used otherwise.
            if (rbZaObjednatele.Checked || rbFaktPoObjektech.Checked)
            {
                // These two reports use the same contract-aware level list as rbPozastavky, so
                // NaplnTabulku can send Kod_OBJ_OS at any index.
                CB_OBJ.Items.Clear();
                Kod_OBJ_OS.Clear();
                // Same contract-level rules as Napln_CB_Objektova_Skladba. pocet_ZP 0 gives the
                // fixed codes 0, 1, 2, 3 and 99.
                if ((int)dtPovoleneUrovne.Rows[0]["pocet_ZP"] == 0)
                {
                    CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_OS"));
                    CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PrvniUroven"));
                    CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_DruhaUroven"));
                    CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_TretiUroven"));
                    CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PosledniUroven"));

                    if (Kod_OBJ_OS.Count < 1)
                    {
                        Kod_OBJ_OS.Add(0);
                        Kod_OBJ_OS.Add(1);
                        Kod_OBJ_OS.Add(2);
                        Kod_OBJ_OS.Add(3);
                        Kod_OBJ_OS.Add(99);
                    }
                    else
                    {
                        Kod_OBJ_OS[0] = 0;
                        Kod_OBJ_OS[1] = 1;
                        Kod_OBJ_OS[2] = 2;
                        Kod_OBJ_OS[3] = 3;
                        Kod_OBJ_OS[4] = 99;
                    }
                }
                else
                {
                    if ((int)dtPovoleneUrovne.Rows[0]["povol_podle_objStr"] == 1)
                    {
                        CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_OS"));
                        Kod_OBJ_OS.Add(0);
                    }
                    CB_OBJ.Items.Add(StringResource.GetString("strCB_ZP_OBJ_ZP"));
                    Kod_OBJ_OS.Add(100);

                    int x_max_URc = (int)dtPovoleneUrovne.Rows[0]["max_pocet_urovni"];
                    switch(x_max_URc)
                    {
                        case 1:
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PrvniUroven"));
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PosledniUroven"));
                            Kod_OBJ_OS.Add(1);
                            Kod_OBJ_OS.Add(x_max_URc);
                            break;
                        case 2:
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PrvniUroven"));
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_DruhaUroven"));
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PosledniUroven"));
                            Kod_OBJ_OS.Add(1);
                            Kod_OBJ_OS.Add(2);
                            Kod_OBJ_OS.Add(x_max_URc);
                            break;
                        default:
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PrvniUroven"));
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_DruhaUroven"));
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_TretiUroven"));
                            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PosledniUroven"));

                            Kod_OBJ_OS.Add(1);
                            Kod_OBJ_OS.Add(2);
                            Kod_OBJ_OS.Add(3);
                            Kod_OBJ_OS.Add(x_max_URc);
                            break;
                    }
                }
            }
            else
            {
                // This short list puts the contract level first: index 0 maps to 100, and indexes
                // 1 to 4 map to 0, 1, 2 and 3.
                CB_OBJ.Items.Add(StringResource.GetString("strCB_ZP_OBJ_ZP"));
                CB_OBJ.Items.Add(StringResource.GetString("strCB_ZP_OBJ_OS"));
                CB_OBJ.Items.Add(StringResource.GetString("strCB_ZP_OBJ_PrvniUroven"));
                CB_OBJ.Items.Add(StringResource.GetString("strCB_ZP_OBJ_DruhaUroven"));
                CB_OBJ.Items.Add(StringResource.GetString("strCB_ZP_OBJ_TretiUroven"));

                // Kod_OBJ_OS is not recreated here, so a list left by a longer fill is overwritten
                // in place and any extra entries stay. Only the first five map to the combo items.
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
                    {
                        Kod_OBJ_OS[4] = 3;
                    }
                }
            }
            // Outside code-driven setup this fires CB_OBJ_SelectedIndexChanged, which stores 0.
            // Inside radioButton_CheckedChanged, Nacitase prevents that.
            CB_OBJ.SelectedIndex = 0;
            gb_OBJ_Skladba.Visible = true;
            CB_OBJ.Visible = true;
        }
        /// <summary>
        /// Rozhodne jak testovad ohledně dle dodavatela viditelnost pro test 6.2.13 
        /// </summary>
        private void test_6_2_13__Dle_DODAVATELE()
        {
            // For budget drawdown, separate addenda and the supplier breakdown exclude each other.
            // When separate drawdown is off for the contract, addenda cannot be selected.
            if (rbCerpRozpoctu.Enabled && rbCerpRozpoctu.Checked)
            {
                // Checking separate addenda locks and clears the supplier breakdown.
                if ( cbDodatkyZvlast.Enabled && cbDodatkyZvlast.Checked )
                {
                    cb_dle_dodavatele.Enabled = false;
                    cb_dle_dodavatele.Checked = false;

                }
                else
                {
                    cb_dle_dodavatele.Enabled = true;

                }
                // Checking the supplier breakdown locks and clears separate addenda. Otherwise
                // addenda are allowed only when the contract sets separate drawdown.
                if (cb_dle_dodavatele.Enabled && cb_dle_dodavatele.Checked)
                {
                    cbDodatkyZvlast.Enabled = false;
                    cbDodatkyZvlast.Checked = false;
                }
                else
                {
                    if (Oddelene_cerpani)
                    {
                        cbDodatkyZvlast.Enabled = true;
                    }
                    else
                    {
                        // The box is enabled so its checked state can be cleared, then disabled
                        // again.
                        cbDodatkyZvlast.Enabled = true;
                        cbDodatkyZvlast.Checked = false;
                        cbDodatkyZvlast.Enabled = false;
                    }

                }
            }
            if (rbRekapitulaceTORLADOR.Checked)
            {
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.Investor || sdruzeniStavba)
                {
                    // The branches keep at most one of chBDleInvestora and cb_dle_dodavatele
                    // selectable once either is checked. For example, checking cb_dle_dodavatele
                    // while chBDleInvestora is enabled makes the third branch disable
                    // chBDleInvestora.
                    if (!cb_dle_dodavatele.Checked && !chBDleInvestora.Checked)
                    {
                        chBDleInvestora.Enabled = true;
                        cb_dle_dodavatele.Enabled = true;
                    }
                    else if (!cb_dle_dodavatele.Checked && !chBDleInvestora.Enabled)
                    {
                        chBDleInvestora.Enabled = true;
                    }
                    else if (cb_dle_dodavatele.Checked && chBDleInvestora.Enabled)
                    {
                        chBDleInvestora.Enabled = false;
                    }
                    else if (!chBDleInvestora.Checked && !cb_dle_dodavatele.Enabled)
                    {
                        cb_dle_dodavatele.Enabled = true;

                    }
                    else if (chBDleInvestora.Checked && cb_dle_dodavatele.Enabled)
                    {
                        cb_dle_dodavatele.Enabled = false;
                    }
                }
            }
        }
        /// <summary>
        ///  Pokud je zaškrtnuto, že se jedná o test Dle Dodavatele na QA 6.2.13 tak je tento test aktivní pro 6.1.2, 
        /// </summary>
        private void CheckCH_test_Dle_DODAVATELE(object sender, EventArgs e)
        {
            // Wired to cb_dle_dodavatele, cbDodatkyZvlast and chBDleInvestora. When the test
            // clears one of them, this handler fires again and the nested run sees the cleared
            // state.
            test_6_2_13__Dle_DODAVATELE();
        }
        /// <summary>
        /// Pokud je zaškrtnuto, že se mají tisknout nadřízené objekty, tak nelze tisk barev u dodatků (bylo vždycky takhle, jen je implementováno jinak).
        /// </summary>
        private void checkTiskNadrizObj_CheckedChanged(object sender, EventArgs e)
        {
            // Printing parent objects excludes the coloured addenda, so the box is cleared and
            // hidden. When it is unchecked, the visibility is restored according to fx_dodatky.
            if (cb_tisknout_nadrizene_objekty.Checked)
            {
                chBbarva.Enabled = false; //Fungovalo to tak i dřív, je to pouze implementováno jinak.
                chBbarva.Checked = false;
                chBbarva.Visible = false;
            }
            else
            {
                Barevne_zvyraznit_dodatky(); //Upraví viditelnost možnosti "Tisknout barvou dodatky"
            }
            // Checking parent objects while the option is enabled hides the second-language
            // choice.
            chBAltJazyk.Visible = this.alt_jazyk && rbCerpRozpoctu.Checked && (!cb_tisknout_nadrizene_objekty.Enabled || !cb_tisknout_nadrizene_objekty.Checked);
        }
        /// <summary>
        /// Pokud je daná sestava zaškrtnutá.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Only rbZaStavbu shows cbSestava_6_Obdobi. For other reports the checkbox change
            // leaves the date panels alone.
            if (rbZaStavbu.Checked)
            {
                if (cbSestava_6_Obdobi.Checked)
                {
                    gb_Obdobi_Od.Enabled = true;
                    gb_Obdobi_Do.Enabled = true;
                }
                else
                {
                    gb_Obdobi_Od.Enabled = false;
                    gb_Obdobi_Do.Enabled = false;
                }
            }
        }
        private void k_aktual_dni_CheckedChanged(object sender, EventArgs e)
        {
            // Passes 7, the raw Tag of rbPozastavky, so the shown number stays "6.2.8.x" when the
            // checkbox changes.
            Zobrazeni_cisla_Sestavy(7);
        }

        private void ComBox_OD_mesic_test(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
        private void ComBox_DO_mesic_test(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Oddelene_cerpani comes from the project's cerpani_dodatku setting equal to 1. alt_jazyk
        /// is the constructor argument.
        /// </summary>
        private bool Oddelene_cerpani, alt_jazyk;
        /// <summary>
        /// Výběr strukturyObjektové skladby pro test 6.12.1 
        /// </summary>
        private void CB_OBJ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips saving during code-driven fills, so only a user's choice is stored.
            if (Nacitase) {
                return;
            }
            // Napln_CB_Objektova_Skladba reads this index back, but only when it still fits the
            // list.
            Konfigurace.ZapisKonfiguraci("CerpRekObj", CB_OBJ.SelectedIndex, true);
            // Parent objects can be printed only at combo indexes 2 and 3 and not with XLS export.
            if (rbCerpRozpoctu.Checked)
            {
                if(CB_OBJ.SelectedIndex == 2 ||
                    CB_OBJ.SelectedIndex == 3)
                {
                    if(!chBXLS.Checked)
                    {
                        cb_tisknout_nadrizene_objekty.Enabled = true;
                    }
                }   
            }
            if (rbCerpRozpoctu.Checked)
            {
                if ((CB_OBJ.SelectedIndex != 2 &&
                    CB_OBJ.SelectedIndex != 3) ||chBXLS.Checked)
                {
                    cb_tisknout_nadrizene_objekty.Enabled = false;
                }
            }
            // Recomputed because the parent-object option may have just been enabled or disabled.
            chBAltJazyk.Visible = this.alt_jazyk && rbCerpRozpoctu.Checked && (!cb_tisknout_nadrizene_objekty.Enabled || !cb_tisknout_nadrizene_objekty.Checked);
        }

        private void chBTiskJNC_CheckedChanged(object sender, EventArgs e)
        {
            // The currency option is available only while JNC printing is off or not offered.
            if (chBTiskJNC.Enabled && chBTiskJNC.Checked)
            {
                cbTiskVMene.Enabled = false;
            }
            else
            {
                cbTiskVMene.Enabled = true;
            }
        }

        private void dtpDatum_ValueChanged(object sender, EventArgs e)
        {
            if (Nacitase)
            {
                return;
            }
            // MyInit reads this key back on the next construction.
            Konfigurace.ZapisKonfiguraci("JednoDatum62", (DateTime)dtpDatum.Value, true);
        }

        private void chBXLS_CheckedChanged(object sender, EventArgs e)
        {
            // XLS export and printing parent objects exclude each other for these two reports.
            if (rbZaObdobiBezDPH.Checked || rbCerpRozpoctu.Checked) 
            {
                if (chBXLS.Checked)
                {
                    cb_tisknout_nadrizene_objekty.Checked = false;
                    cb_tisknout_nadrizene_objekty.Enabled = false;
                }
                else
                {
                    // Unchecking XLS re-enables parent objects whatever the CB_OBJ index is.
                    cb_tisknout_nadrizene_objekty.Enabled = true;
                }
            }
            if (rbRekapitulaceTORLADOR.Checked && chBXLS.Checked)
            {
                chBSouctyRady.Enabled = false;
            }
            else if (rbRekapitulaceTORLADOR.Checked && !chBXLS.Checked)
            {
                chBSouctyRady.Enabled = true;
            }
            else
            {
                chBSouctyRady.Enabled = false;
            }
            // Updated after the parent-object option, whose state it depends on.
            chBAltJazyk.Visible = this.alt_jazyk && rbCerpRozpoctu.Checked && (!cb_tisknout_nadrizene_objekty.Enabled || !cb_tisknout_nadrizene_objekty.Checked);
        }

        /// <summary>
        /// Vytvoří SQL příkaz na základě zvolených odkazů relační množiny.
        /// </summary>
        /// <returns>[0] = SQL příkaz, [1] Znacka od, [2] Varianta od , [3] Znacka do, [4] Varianta do</returns>
        private string[] VytvorSQLprikaz()
        {
            // The two ranges are joined as "name.tag|name.tag" so that RozdelitNaDve can split
            // them again at the bar.
            string polozky = tbx_polozky_OD_nazev.Text + "." + tbx_polozky_OD_znacka.Text + "|" + this.tbx_polozky_DO_nazev.Text + "." + this.tbx_polozky_DO_znacka.Text;
            // This is set by RozdelitNaDve once a bar is seen, and it tells whether a second bound
            // exists.
            this.odDo = false;
            // The slots are: [0] the condition, [1] and [2] the lower tag and variant, [3] and [4]
            // the upper tag and variant.
            string[] vratReturn = new string[5];
            string vypis = "";
            string[] rozdeleni = this.RozdelitNaDve(polozky);
            // The text of tbx_polozky_OD_nazev ends up in prvni[0], and the text of
            // tbx_polozky_OD_znacka in prvni[1].
            string[] prvni = NaZnackuAVariantu(rozdeleni[0]);
            string[] druhy = NaZnackuAVariantu(rozdeleni[1]);

            prvni = KontrolaNulovosti(prvni);
            // Empty parts become stars, so an empty bound matches anything.
            druhy = KontrolaNulovosti(druhy);

            prvni = ZjistiHvezdicku(prvni);
            // After this each array reads [text, star flag, text, star flag]. For example, OD
            // "A1*" with empty DO gives prvni ["A1","true","","true"] and druhy
            // ["","true","","true"], so the condition is "znacka like 'A1%' ".
            druhy = ZjistiHvezdicku(druhy);
            // The star is put back on the returned parts, so the caller receives "A1*" rather than
            // "A1".
            if (prvni[1] == "true")
            {
                vratReturn[1] = prvni[0] + "*";
            }
            else
            {
                vratReturn[1] = prvni[0];
            }
            if (prvni[3] == "true")
            {
                vratReturn[2] = prvni[2] + "*";
            }
            else
            {
                vratReturn[2] = prvni[2];
            }

            if (druhy[1] == "true")
            {
                vratReturn[3] = druhy[0] + "*";
            }
            else
            {
                vratReturn[3] = druhy[0];
            }
            if (druhy[3] == "true")
            {
                vratReturn[4] = druhy[2] + "*";
            }
            else
            {
                vratReturn[4] = druhy[2];
            }

            // Without a second bound, the single-item condition is used. When one bound is empty,
            // the other alone applies. Otherwise a between is built with the bounds in ascending
            // ordinal order.
            if (!odDo)
            {
                vypis += this.VratText(prvni);

            }else if (prvni[0] == "")
            {
                vypis += this.VratText(druhy);
            }
            else if (druhy[0] == "")
            {
                vypis += this.VratText(prvni);
            }
            else if (string.Compare(prvni[0], druhy[0]) < 0)
            {
                // Apostrophes are doubled so that a value cannot close the SQL string literal.
                vypis += "r_polozky.znacka between '" + ZdvojApostrofy(prvni[0]) + "' and '" + ZdvojApostrofy(druhy[0]) + "'"; 

            }else
            {
                vypis += "r_polozky.znacka between '" + ZdvojApostrofy(druhy[0]) + "' and '" + ZdvojApostrofy(prvni[0]) + "'";
            }

            vratReturn[0] = vypis;


            return vratReturn;
        }

        /// <summary>
        /// Zdvojí apostrofy, aby hodnota nemohla ukončit řetězec v SQL.
        /// </summary>
        private static string ZdvojApostrofy(string hodnota)
        {
            // A null value is passed through unchanged. For example, O'B becomes O''B.
            return hodnota == null ? hodnota : hodnota.Replace("'", "''");
        }

        /// <summary>
        /// Builds the single-bound condition from the four-slot array made by ZjistiHvezdicku. The
        /// tag is always compared. The variant is compared only when it is not empty.
        /// </summary>
        private string VratText(string[] zCeho)
        {
            string vyslednej = "";
            if (zCeho[1] == "true")
            {
                // A trailing star becomes a SQL prefix match. For example, "A1*" becomes like
                // 'A1%'.
                vyslednej += "znacka like '" + ZdvojApostrofy(zCeho[0]) + "%' ";
            }
            else
            {
                // Without a star the tag must match exactly. For example, ["A1",null,"02",null]
                // gives "znacka = 'A1' and varianta = '02' ".
                vyslednej += "znacka = '" + ZdvojApostrofy(zCeho[0]) + "' ";
            }
            if (zCeho[3] == "true")
            {
                // An empty variant adds no condition, so any variant matches.
                if (zCeho[2] != "")
                {
                    vyslednej += "and varianta like '" + ZdvojApostrofy(zCeho[2]) + "%' ";
                }
            }
            else
            {
                if (zCeho[2] != "")
                {
                    vyslednej += "and varianta = '" + ZdvojApostrofy(zCeho[2]) + "' ";
                }
            }
            return vyslednej;
        }

        /// <summary>
        /// Works in place on the two-part array from NaZnackuAVariantu: index 0 is the tag and
        /// index 1 is the variant.
        /// </summary>
        private string[] KontrolaNulovosti(string[] coKontrolovat)
        {
            // Empty parts become "*", meaning any value, so ZjistiHvezdicku later reduces them to
            // an empty prefix with a wildcard.
            if (coKontrolovat[0] == "")
            {
                coKontrolovat[0] = "*";
            }
            if (coKontrolovat[1] == "")
            {
                coKontrolovat[1] = "*";
            }
            return coKontrolovat;
        }
        /// <summary>
        /// Smaže hvezdičku u označené části - varianta nebo znacka.
        /// </summary>
        private string[] ZjistiHvezdicku(string[] coUpravit)
        {
            // Collects the characters before the first star of the current part. It is reset after
            // each part.
            string vracenyText = "";
            // The output holds two slots per input part: the text before the first star, and
            // "true" when a star was found (otherwise null). For ["A1*","02"] the result is
            // ["A1","true","02",null].
            string[] vystup = new string[(coUpravit.Length) * 2];
            for (int i = 0; i < coUpravit.Length; i++)
            {
                // The input array is changed in place as well. Text after the first star is
                // dropped, so "A1*X" becomes "A1".
                string coVybrat = coUpravit[i];
                for (int j = 0; j < coVybrat.Length; j++)
                {
                    char pism = coVybrat[j];
                    if (pism == '*')
                    {
                        coUpravit[i] = vracenyText;
                        vystup[(2 * i + 1)] = "true"; //je tam hvezdička.
                        vracenyText = ""; //Vynulovat text.
                        break;
                    }
                    else
                    {
                        vracenyText += pism;
                    }

                }
                // A part without a star is copied unchanged, and its flag stays null.
                vystup[2 * i] = coUpravit[i];
                vracenyText = "";
            }
            return vystup;
        }
        /// <summary>
        /// Rozdělí dva vyhledávací záznamy vyhledávání.
        /// </summary>
        private string[] RozdelitNaDve(string coDelit)
        {
            // Each slot starts empty, so a missing half yields "". For example, "x.y|z.w" gives
            // ["x.y","z.w"].
            string[] rozdeleno = new string[2] { "", "" };
            string projit = coDelit;
            for (int i = 0; i < projit.Length; i++)
            {
                char pism = projit[i];
                // A second bar makes the input ambiguous, so both bounds become the wildcard.
                if (pism == '|')
                {
                    if (this.odDo)
                    {
                        // With a second bar both halves become "*", and NaZnackuAVariantu then
                        // turns each into a wildcard tag and variant.
                        rozdeleno[0] = "*";
                        rozdeleno[1] = "*";
                        break;
                    }
                    else
                    {
                        this.odDo = true;
                    }
                }
                else if (!this.odDo)
                {
                    rozdeleno[0] += pism;
                }
                else
                {
                    rozdeleno[1] += pism;
                }
            }
            return rozdeleno;
        }
        /// <summary>
        /// Vytvoří samostatný záznam značky a variantu rozděluje podle tečky.
        /// </summary>
        private string[] NaZnackuAVariantu(string coDelit)
        {
            // With no dot, the whole text becomes the variant and the tag stays empty. For
            // example, "*" gives ["","*"].
            string[] rozdelit = new string[2] { "", "" };
            string znacka = "";
            string progress = coDelit;
            for (int i = 0; i < progress.Length; i++)
            {
                char pism = progress[i];
                // Only the last dot separates the variant, and earlier dots stay in the tag. For
                // example, "a.b.c" gives tag "a.b" and variant "c".
                if (pism == '.')
                {
                    if (rozdelit[0] == "")
                    {
                        rozdelit[0] += znacka;
                    }
                    else
                    {
                        rozdelit[0] +=  "." +znacka;
                    }
                    znacka = "";
                    continue;
                }
                znacka += pism;
            }
            // The text after the last dot becomes the variant. For example, "A1." gives tag "A1"
            // and an empty variant.
            rozdelit[1] += znacka; //Po tečce bude varianta, to se přidá.
            return rozdelit;
        }

        /// <summary>
        /// Keeps the level combo and the range text boxes in line with the filter checkbox.
        /// </summary>
        private void chBPouzitFiltr_CheckedChanged(object sender, EventArgs e)
        {
            // The group is enabled so the selection can be reset. It stays enabled afterwards only
            // when the filter is off.
            gb_OBJ_Skladba.Enabled = true;
            if (chBPouzitFiltr.Checked)
            {
                // Outside code-driven setup, setting index 0 fires CB_OBJ_SelectedIndexChanged,
                // which stores 0 under CerpRekObj.
                CB_OBJ.SelectedIndex = 0;
                gb_OBJ_Skladba.Enabled = false;

            }
            tbx_polozky_DO_nazev.Enabled = tbx_polozky_DO_znacka.Enabled = tbx_polozky_OD_nazev.Enabled =
                tbx_polozky_OD_znacka.Enabled = chBPouzitFiltr.Checked;
        }
        /// <summary>
        /// Pokud je zaškrtňtuto tak při podsestavách nebude zaškrtávacích pole čerpané objekty, to znamená, že se vytisknou všechny podobjekty na všechny úrovně.
        /// </summary>
        private void chBVsechnyUrovneObjektu_CheckedChanged(object sender, EventArgs e)
        {
            // Printing all object levels disables the options that depend on level selection.
            // Unchecking re-enables all of them, whatever the current report allowed.
            if (chBVsechnyUrovneObjektu.Checked)
            {
                // These are the options that depend on choosing a level or a subset of objects.
                this.gb_OBJ_Skladba.Enabled = false;
                cbPouzeCerpObjekty.Enabled = false;
                cbZaokrouhlit.Enabled = false;
                chBXLS.Enabled = false;
                chBDleInvestora.Enabled = false;
                cb_tisknout_nadrizene_objekty.Enabled = false;
                cb_Tisknout_Vecka_OBJ.Enabled = false;
                chBSDPH2.Enabled = false;
            }
            else
            {
                // Re-enables all eight controls, including some the current report may not use.
                this.gb_OBJ_Skladba.Enabled = true;
                cbPouzeCerpObjekty.Enabled = true;
                cbZaokrouhlit.Enabled = true;
                chBXLS.Enabled = true;
                chBDleInvestora.Enabled = true;
                cb_tisknout_nadrizene_objekty.Enabled = true;
                cb_Tisknout_Vecka_OBJ.Enabled = true;
                chBSDPH2.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps XLS export and row sums exclusive, and only for rbRekapitulaceTORLADOR.
        /// </summary>
        private void chBSouctyRady_CheckedChanged(object sender, EventArgs e)
        {
            // Row sums and XLS export exclude each other, and only this report offers XLS export
            // here.
            if (rbRekapitulaceTORLADOR.Checked && chBSouctyRady.Checked)
            {
                chBXLS.Enabled = false;
            }
            else if (rbRekapitulaceTORLADOR.Checked && !chBSouctyRady.Checked)
            {
                chBXLS.Enabled = true;
            }
            else
            {
                // For every other report this handler disables XLS export.
                chBXLS.Enabled = false;
            }
        }
    }
}
