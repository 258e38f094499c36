/*
 * Sets up part of a WinForms panel for viewing and editing a contract amendment ("dodatek"),
 * including its name, mark, type, closed flag, dates, status, responsible people and price fields.
 * The constructor builds the controls first. At run time, but not in the designer, it then applies
 * settings that come from the ASPE manager module, the security roles, the g_param values and the
 * company role. Three public events let the host react to a redraw, to approval of items with a
 * provisional price, and to a change of amendment status. Several write-only properties let the
 * host inject the budget module, the grid's amendment code and the currency text. Two key handlers
 * on the preparation date picker keep Delete and Backspace from changing its date.
 */
using System;
using System.Data;
using System.Configuration;
using System.Xml;
using System.Data.SqlClient;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient;
using AspeClient.DatoveZakladny;
using AspeClient.MR;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.ucCis;
using AspeClient.modulAspe;
using System.ComponentModel;
using AspeClient.Tools;
using AspeClient.Rozpocet;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.MR.dodatky;

namespace AspeClient.MR.dodatky
{
    /// <summary>
    /// UserControl Panel dodatku
    /// </summary>
    public partial class DodatkyTabsUdaje : AspeBaseControl
    {
        #region Deklarace

        #region událost predcs po prekresleni dokumentu

        /// <summary>
        /// Událost předcs po překreslení dokumentu
        /// </summary>
        public event System.EventHandler OnPrekresliDok;

        #endregion



        #region událost predcs po vyvolání schvalovací ceny

        /// <summary>
        /// Událost předcs po vyvolání schvalovací ceny
        /// </summary>
        public event System.EventHandler AfterSchvaleniPolozekSProzatimniCenou;

        #endregion

        #region událost po změně stavu dodatku

        /// <summary>
        /// Událost po změně stavu dodatku
        /// </summary>
        public event System.EventHandler AfterZmenaStavuDodatku;

        #endregion

        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2 textBoxNazev;

        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2 textBoxZnacka;

        private Label labelDodatek;

        private ComboBox comboBoxTyp;

        private Label labelTyp;

        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxUzavren;

        private System.ComponentModel.IContainer components;

        private DodatkyTabs dodatkyTabs;

        private ImodulRealizace modulRealizace;

        private DataSet data;

        private DataSet ceny;

        private DataSet popisSkupinZBV;

        private CurrencyManager cm;

        private Label label3;
        private Label label4;
        private Label label5;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox4;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox5;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox6;
        private Panel panel7;
        private Label LZam12;
        private Label lSupervize;
        private Label cbFunkceZamest;
        private Label LzamTORLADOR;
        private Label lSpravce;
        private Label lDoZor;
        private Label lProjektant;
        private Label lDodavatel;
        private ComboBox comboBox1;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel4;
        private TextBox tbStavDatumD;
        private Label labelVypracoval;
        private Label labelDatum;
        private Button bZmenaStavuD;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dateTimePickerDatumVypracovani;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2 tbStavD;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtPDatumSChvaleni;
        private Label lDatumschvaleni;
        private Button btSmazatSchvaleni;
        private Label label10;
        private Panel panel19;
        private Label label13;
        private Label label15;
        private Label label14;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBox2;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbDodavatel;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbProjektant;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbDozor;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbSpravce;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbYamestnanecTorlador;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbInzenyr;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbSupervize;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbZampar12;
        private Button butHistorieSchval;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_Vypracoval;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander aspeDescriptionDDP1;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander aspeDescriptionDDP2;
        private Panel panel12;
        private AspeClient.SdileneCtrls.Expander.DropDownPanel dropDownPanel1;
        private Panel panel8;
        private TextBox textBoxPopis;
        private CheckBox chbCerpanoZRezervy;
        private Label labelPopis;
        private GroupBox groupBox1;
        private AspeClient.SdileneCtrls.Expander.DropDownPanel dropDownPanel2;
        private Panel panel9;
        private Panel panel1;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox1;
        private Panel panel2;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox2;
        private Panel panel3;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox3;
        private Panel panel6;
        private Panel panel5;
        private Panel panel4;
        private Label labelkc;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel3;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel14;
        private Panel panel13;
        private Panel panel11;
        private Panel panel10;
        private Panel panel16;
        private Panel panel15;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbDodatek;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbZmenovyList;
        private Panel panel18;
        private Panel dropDownZmenaStav;
        private Label labelMena;
        private Label label16;
        private Label label2;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBox3;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBox4;
        private Panel panel17;
        private Panel panelZmeny;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownDodatekZmena;
        private Panel panel24;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonZmenList;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonDodatek;
        private ComboBox cbCisZmen;
        private Panel panel20;
        private Button btnSchvaleniPolozekSProzCenou;
        private Label label17;
        private Label label18;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBox5;
        private Panel panelJazykText;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2 textJazyk;
        private Panel panelJazyk;
        private Label labelJazyk;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox aTBFunkceZamest;
        private Label lZamZBV;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander aEPopisSkupZBV;
        private ComboBox cBPopisSkupZBV;
        private AspeClient.SdileneCtrls.Expander.AspeExpander aspeExpander1;
        private Panel panel21;
        private QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport c1FGRMS_Realizace;
        private Label lDatumPredbeznehoSouhlasu;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpPredbeznySouhlas;
        private Label lIniciatorZmeny;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox atbIniciatorZmeny;
        private Label lPredbeznySouhlas;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox atbPredbeznySouhlas;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBZaverecneZBV;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbZhotovitelPriloha7;
        private Label lbZhotovitelP7;

        /// <summary>
        /// Hidden from the property grid and from designer serialization, so the designer never
        /// writes it into InitializeComponent. The setter passes the value straight to
        /// ComboBox.SelectedIndex: -1 clears the selection, and any other value outside 0 to
        /// Items.Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ModifyAttribute("MR", "09.11.2004")]
        public int _ComboBoxTyp
        {
            get { return this.comboBoxTyp.SelectedIndex; }
            set { this.comboBoxTyp.SelectedIndex = value; }
        }

        /// <summary>
        /// Exposes gridPrazdny for reading and writing. It starts as true, so a freshly built panel
        /// counts its grid as having no updates.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ModifyAttribute("MR", "09.11.2004")]
        public bool _GridPrazdny
        {
            get { return this.gridPrazdny; }
            set { this.gridPrazdny = value; }
        }

        private int kodDodatek = -1;

        /// <summary>
        /// The three rights default to true. In the designer they keep that value, because the
        /// constructor skips the role lookup there. At run time the constructor overwrites each one
        /// with the result of a role check.
        /// </summary>
        private bool pravoInvestorDod = true;

        private bool pravoInterniDod = true;

        private bool pravoUzavreniDod = true;

        private ImodulRozpocet iModulRozpocet;

        private bool Sledovat_Stav_Sodatku = false;

        /// <summary>
        /// Holds the date that box_PreviewKeyDown saved, so that box_KeyDown can put it back.
        /// </summary>
        private DateTime hodn;

        private bool Nacitase = false;

        private XmlDocument xmlDocConfig = new XmlDocument();

        /// <summary>
        /// Custom numeric format in which the spaces are literal characters, not culture group
        /// separators. The trailing 0.00 forces at least one integer digit and two decimals, so
        /// zero still prints as 0.00.
        /// </summary>
        private string FormatZ = "### ### ### ##0.00";

        private int indexTypDod;

        private frmPoznamka frmPopisSkupZBV1 = null;

        private bool prepisuji = false;

        /// <summary>
        /// Read-only view of kodStavuDod, which stays 0 until something assigns it.
        /// </summary>
        public int KodStavuDod
        {
            get { return kodStavuDod; }
        }

        /// <summary>
        /// Reads the closed checkbox live, so the result includes changes the user has not yet
        /// saved.
        /// </summary>
        public bool _DodatekUzavren
        {
            get { return ((CheckBox)checkBoxUzavren).Checked; }
        }

        // nastav(?) true,pokud se v gridu nic neaktualizovalo
        private bool gridPrazdny = true;

        /// <summary>
        /// Kód dodatku v gridu
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ModifyAttribute("MR", "09.11.2004")]
        public int _GridKodDodatku
        {
            set { this.gridKodDodatku = value; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         ModifyAttribute("MR", "09.11.2004")]
        public ImodulRozpocet _IModulRozpocet
        {
            set { this.iModulRozpocet = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         ModifyAttribute("JN", "10.6.2005")]
        public string NastavMenu
        {
            set { this.labelMena.Text = value; }
        }

        /// <summary>
        /// Both datasets are created empty together with the control, so they are never null even
        /// before anything fills them.
        /// </summary>
        DataSet dsJRBU = new DataSet();

        DataSet dsZmenyStavby = new DataSet();

        private string puvodniPopisSkupZBV = "";

        /// <summary>
        /// Používá se JRBU a vytvářět se sestava ?
        /// </summary>
        public bool pouzivatJRBU = false;
        /// <summary>
        /// Je zapnuto sledování změn stavby
        /// </summary>
        public bool pouzivatZmenyStavby = false;

        /// <summary>
        /// Označuje aktuální používanou variantu dodatku
        /// </summary>
        public IVarianta aktualniVAr;

        /// <summary>
        /// Obecný přístup k dodatkům
        /// </summary>
        private IDodatek iDodatek;

        /// <summary>
        /// Vypínani komponent v zavislosti na rezimu prace
        /// </summary>
        private bool komponentyVypnuty;

        /// <summary>
        /// Příznak, zda byl smazán datum schválení dodatku - pro invalidaci oprávnění dodatků na odsouhlasení bez připomínek
        /// </summary>
        private bool smazanoDatumSchval;

        public bool povolZobrDod = false;

        public bool maPravoSmazatDod = false;

        private string nazevDod;

        private bool Konfiguruju = false;

        /// <summary>
        /// Dataset s daty realizace
        /// </summary>
        private DataSet dsRealizace;

        private bool SZ_pouzivat_skupiny_dod;

        private int kodStavuDod = 0;  // kod stavu dodatku v momentu nacteni.

        private int gridKodDodatku;

        #endregion

        #region Construct&Dispose

        /// <summary>
        /// InitializeComponent must run first, because every later step writes texts, formats,
        /// handlers or visibility onto the controls it creates.
        /// </summary>
        public DodatkyTabsUdaje()
        {

            InitializeComponent();
            // When the form designer hosts the control, UsageMode is Designtime and the whole
            // block is skipped. That keeps the designer from calling the manager module, security
            // or configuration, and leaves the designer texts and the default rights in place.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                modulRealizace = SdileneObjekty.ModulASPESpravce.VratModulRealizace();

                // TORLADOR mode changes the type label, the employee label and the approval history
                // tooltip together; keep the two branches in step when adding texts.
                if (SdileneObjekty.ModulASPESpravce.TORLADOR)
                {
                    labelTyp.Text = StringResource.GetString("strTypZBV");
                    LZam12.Text = StringResource.GetString("strZAmPAr12");
                    toolTip.SetToolTip(butHistorieSchval, StringResource.GetString("strHistorieSchvalDodTORLADOR"));
                }
                else
                {
                    labelTyp.Text = StringResource.GetString("strTypDv");
                    LZam12.Text = StringResource.GetString("strOpravZam");
                    toolTip.SetToolTip(butHistorieSchval, StringResource.GetString("strHistorieSchvalDod"));
                }

                // Each of the three role codes is checked with the same "rezim" value from the
                // application settings. Each result replaces the default of true for its right.
                pravoInvestorDod = ((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_INVESTOR", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
                pravoInterniDod = ((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_INTERNI", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
                pravoUzavreniDod = ((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_UZAVRENI", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);

                // Both g_param values may be DBNull or empty. The radio button text is replaced
                // only when there is a non-empty value, otherwise the text from
                // InitializeComponent stays. The two checks are independent, so one button can be
                // renamed while the other keeps its default.
                object nazev2Zmena = GlobalObj.modulAspeI.VratHodnotu("zmena_nazev2", "g_param");
                object nazev3Add = GlobalObj.modulAspeI.VratHodnotu("zmena_nazev3", "g_param");
                if (nazev2Zmena != DBNull.Value && nazev2Zmena.ToString() != "")
                {
                    this.rbZmenovyList.Text = nazev2Zmena.ToString();
                }
                if (nazev3Add != DBNull.Value && nazev3Add.ToString() != "")
                {
                    this.rbDodatek.Text = nazev3Add.ToString();
                }

                // The caption of the status-change button comes from the string resources and
                // replaces the designer text.
                this.bZmenaStavuD.Text = StringResource.GetString("strBZmenaStavu");

                // Reads the "Mena" column from the first row of the first g_param table, so at
                // least one row has to exist. The text goes to labelkc.
                string labelKc = SdileneObjekty.ModulASPESpravce.VratGParam().Tables[0].Rows[0]["Mena"].ToString();
                labelkc.Text = labelKc;

                // nastaveni formatu pro datumove pole:
                dtPDatumSChvaleni.Format = DateTimePickerFormat.Short;
                // nastaveni formatu pro datumove pole:
                dateTimePickerDatumVypracovani.Format = DateTimePickerFormat.Short;
                // Both handlers are attached to the inner box of the date picker, not to the
                // picker itself, and they work as a pair through the hodn field.
                this.dateTimePickerDatumVypracovani.box.PreviewKeyDown += new PreviewKeyDownEventHandler(box_PreviewKeyDown);
                this.dateTimePickerDatumVypracovani.box.KeyDown += new KeyEventHandler(box_KeyDown);

                // The two labels and c1ExTextBox5 are switched as one group. They are shown only
                // when the company type is DODAVATEL and hidden for every other type.
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.DODAVATEL)
                {
                    label18.Visible = true;
                    c1ExTextBox5.Visible = true;
                    label17.Visible = true;
                }
                else
                {
                    label18.Visible = false;
                    c1ExTextBox5.Visible = false;
                    label17.Visible = false;
                }
                initAltJazyk();

                // The g_param set is fetched again here rather than reusing the earlier call. The
                // DBNull test comes before the cast because casting DBNull.Value to bool throws
                // InvalidCastException.
                DataSet gparams = SdileneObjekty.ModulASPESpravce.VratGParam();
                if (gparams.Tables[0].Rows[0]["velnevio"] != DBNull.Value)// projektanti
                {
                    // Only a true value changes label10, to "Číslo". A false value or DBNull
                    // leaves its designer text.
                    if ((bool)gparams.Tables[0].Rows[0]["velnevio"])
                    {
                        label10.Text = "Číslo";
                    }
                }
            }
        }

        /// <summary>
        /// Runs before KeyDown. For Delete or Backspace it saves the picker's current value into
        /// hodn, before the key can change anything.
        /// </summary>
        private void box_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Every other key is ignored here, so hodn keeps the date saved at the last Delete or
            // Backspace press.
            if ((e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back))
            {
                hodn = (DateTime)dateTimePickerDatumVypracovani.Value;
            }
        }
        /// <summary>
        /// Writes back the date that PreviewKeyDown just saved. As a result, Delete or Backspace
        /// leave the preparation date as it was when the key arrived instead of clearing or editing
        /// it.
        /// </summary>
        private void box_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back))
            {
                dateTimePickerDatumVypracovani.Value = hodn;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer code created no container-owned components. The
            // check guards that case, and base.Dispose always runs afterwards.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


    }
}
