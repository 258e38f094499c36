/*
 * Declares the fields and part of the logic of a Windows Forms user control for a budget
 * contract's settings, such as VAT rates, rounding, default item parameters, alternative language
 * and currency. The constructor builds the child controls, and VycistiForm resets the three rate
 * text boxes. Private flags and tables sit beside the controls as state shared by the class's
 * methods. naplnComboMeny needs the public hlavni field to be assigned first, because it reads
 * both the currency list and the saved contract data through it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.TextBoxs;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka {
    /// <summary>
    /// Komponenta založení zakázky rozpočtu
    /// </summary>
    public partial class UdajeZakazka_Rozpocet : Tools.AspeBaseControl {

        private SdileneCtrls.Expander.AspeExpander dropDownSazbyDPH;
        private Label label2;
        private Label label3;
        private Label label4;
        private SdileneCtrls.Expander.AspeExpander dropDownZaokrouhl;
        private Label label7;
        private Label label6;
        private SdileneCtrls.Expander.AspeExpander groupBox7;
        private Label label10;
        private Label label11;
        private Label label12;

        /// <summary>
        /// The three rate text boxes are the only controls that VycistiForm resets.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeNumericTextBox textBoxSazbyC;
        private SdileneCtrls.TextBoxs.AspeNumericTextBox textBoxSazbyB;
        private SdileneCtrls.TextBoxs.AspeNumericTextBox textBoxSazbyA;

        /// <summary>
        /// Výchozí hlavní komponenta
        /// </summary>
        public modulAspe.UdajeZakazka hlavni;
        private IContainer components;
        private Button buttonGenrovaniXML;
        private NumericUpDown numericUpDownMnozstvi;
        private NumericUpDown numericUpDownJednCena;
        private Panel gbJazyk;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBoxPovoleniAltJazyka;
        private SdileneCtrls.Expander.AspeExpander dropDownParametry;
        private SdileneCtrls.Expander.AspeExpander dropDownDefaulty;
        private Label labelDZ;
        private Label labelSazba;
        public SdileneCtrls.ASPEdbCombo comboBoxSazba;
        public SdileneCtrls.ASPEdbCombo aspeDbComboSeznamDZ;
        public SdileneCtrls.ASPEdbCombo cmbTypCeny;
        private SdileneCtrls.ASPEdbCombo comboBoxUdrzba;
        private SdileneCtrls.ASPEdbCombo comboBoxPosloupnost;
        private SdileneCtrls.ASPEdbCombo comboBoxRozsah;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBoxVKLAD_PR_DZ;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBoxPRIRAZ_PR_DZ;
        public SdileneCtrls.ASPEdbCombo aspEdbComboCenovaUroven;
        private ComboBox comboBoxSazba1;
        private SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBoxShodna_mj_na_stavbe;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbPorCis;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbKontrola_duplicit_PR_vSD;
        private SdileneCtrls.Expander.AspeExpander dropDownSkupinaPolozek;
        private ComboBox comboBoxSkupinaPolozek;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbSkupina;
        private Label label13;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbStavDil;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBoxRozdelovatObjekty;
        private NumericUpDown numericUpDownCelkCena;
        private Label label14;
        private Label lblTypCeny;
        private Button button1;
        private SdileneCtrls.Expander.AspeExpander dropDownObjekt;
        private SdileneCtrls.ASPEdbCombo cbDruhObjektoveSkladby;
        private Label label1;
        private ComboBox cmbTypVypoctuNormaVykon;
        private AspeCheckBox cB_OS_stavb_celek_rename;
        private AspeCheckBox checkBox1;
        private AspeCheckBox cbProzatimniCeny;
        private Label label5;
        private DataSet dsCU;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbPriradParametry;
        private AspeCheckBox cbBezUpozorneni;
        public SdileneCtrls.TextBoxs.AspeCheckBox chbSledovatStavDod;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbNavPolozkaDediPorCislo;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbPouzivatVyssiAgregace;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbKategorizaceDod;
        private AspeCheckBox chbPouzivatZmenyStavby;
        private AspeClient.MsgTextBox msg;
        private List<string> zprava;
        private SdileneCtrls.Expander.AspeExpander dropDownAltLan;
        private Label label15;
        private Label label9;
        private Label label8;
        private Panel groupBox8;
        private TableLayoutPanel tableLayoutPanel1;
        private AspeCheckBox chbAltMena2;
        private Panel panel1;
        private Label label17;
        private Label label16;
        private NumericUpDown nUDKurz;
        /// <summary>
        /// Holds the currency symbols loaded by naplnComboMeny, in the same order as the rows of
        /// the meny table.
        /// </summary>
        private ComboBox comboBox1;
        private Label lFinancovanie;
        private ComboBox cBFinancovanie;
        private Label labelProcento;
        private AspeCheckBox acbSkupinyZBV;
        private Label lPocetAktivit;
        private NumericUpDown nUDPocetAktivit;
        private AspeCheckBox acbFinCEF;
        private AspeCheckBox acbKontrolaPravidelSkup;
        private AspeCheckBox chBFidic;
        private Panel gbParamFidic;
        private AspeRadioButton rbFIDICCerveny;
        private AspeRadioButton rbFidicZeleny;
        private AspeCheckBox acbZBVProSZ;

        /// <summary>
        /// Init konstuktoru
        /// </summary>
        public UdajeZakazka_Rozpocet() {
            // The control is marked hidden before InitializeComponent creates and lays out its
            // child controls, so it starts out invisible.
            Visible = false;
            InitializeComponent();
        }

        /// <summary>
        /// Vyčistění formu
        /// </summary>
        public void VycistiForm() {
            textBoxSazbyA.Text = "";
            textBoxSazbyB.Text = "";
            textBoxSazbyC.Text = "";
        }

        private bool nebylaZmenaPouzivatSkupinyZBV = false;
        private bool nebylaZmenaPouzivatSkupinyZBVSZ = false;
        private bool zacatek = false;
        private bool NacitamData = false;
        /// <summary>
        /// Filled by naplnComboMeny, so an index in comboBox1 points to the row at the same
        /// position here.
        /// </summary>
        private DataTable meny;
        private DataTable dt;
        private bool spustitRefresh = false;
        private bool bylCansel = false;
        private bool MazatPodrizene;
        private bool zmenaPouzivaniVyssiAgregace = false;
        private bool nebylaZmena = false;
        private bool th_end;
        private string hlaska_progressu;
        private object obj_k_count_PR;
        private int maxpocetMist = 4;
        private bool nebylaZmenaPouzivatKategDod = false;
        private bool nebylaZmenaPouzivatZmenyStavby = false;


        private bool bylaZmenaEUFondy = false;
        private int pouzivatEUFondy = 0;
        private bool nebylaZmenaFinancovaniCEF = false;

        /// <summary>
        /// Loads the currency symbols into comboBox1 and selects the one whose code matches k_mena
        /// in the first row of the first table of the saved contract data.
        /// </summary>
        private void naplnComboMeny() {
            List<string> data = new List<string> ();
            // Stays -1 when no currency code matches, which leaves comboBox1 with nothing
            // selected.
            int indexZnaku = -1;
            this.meny = this.hlavni._var.vratMeny();
            for (int i = 0; i < meny.Rows.Count; i++) {
                data.Add(meny.Rows[i]["znacka"].ToString());
                // Both values are unboxed straight to int, so each column must hold a boxed int
                // and not DBNull or another numeric type. If several rows match, the last one
                // wins. For example, with codes 5, 7 and 9 and k_mena 7, indexZnaku becomes 1.
                if ((int)meny.Rows[i]["kod"] == (int)hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_mena"]) {
                    indexZnaku = i;
                }
            }
            // The selection is set after binding because assigning a new DataSource can change the
            // selected index on its own.
            comboBox1.DataSource = data;
            comboBox1.SelectedIndex = indexZnaku;
        }
    }
}
