/*
 * A WinForms control, derived from AspeBaseControl, that holds the editing controls for a
 * contract's drawing, signatory, retention, valorization, closing and bank-connection data. The
 * constructor builds the designer layout first. Outside design mode it then registers text-change
 * handling and fills the valorization-type, period-type, closing-step and retention-calculation
 * lists once. VycistiForm puts every shown input back to an empty or default state before another
 * record is shown. The trailing fields keep per-instance flags and markers that neither the
 * constructor nor VycistiForm touches.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.TabControls;
using C1.Win.C1List;
using AspeClient.SdileneCtrls.C1Ex;
using AspeSdilene;
using NumericUpDown = System.Windows.Forms.NumericUpDown;
using Expander = AspeClient.SdileneCtrls.Expander;
using AspeClient.modulCiselniky;
using AspeClient.Tools;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    public partial class UdajeZakazka_Cerpani : AspeBaseControl
    {
        //promenna udrzujici referenci na hlavni formular UdajeZakazka
        public AspeClient.modulAspe.UdajeZakazka hlavni;

        //pro vyhledávání partnerů pro kontaktní osoby
        private DataView DV;
        //pro vyhledávání bank. spojení
        private DataView DVBankSpoj;

        /// <summary>
        /// Starts false and is not set by the constructor or by VycistiForm.
        /// </summary>
        bool NacitamData = false;

        /// <summary>
        /// Stary typObdobiCerpani
        /// </summary>
        int StaryTypObdobiCerpani;
        private AspeCheckBox cbPorCis;
        private Label label16;
        private Label label17;
        private ComboBox comboBox1;
        private Label label18;
        private Label label19;
        private NumericUpDown numericUpDownMnozstviProCerpani;
        private NumericUpDown numericUpDownOCProCerpani;
        private AspeTabControl2 tabControl1;
        private AspeTabControl2 tabControl2;
        private TabPage Parametry1;
        private TabPage Parametry2;
        public ucAutoLookUpTextBox ucAutoLookUpTextBox_Partneri;
        private Label label20;
        public AspeTextBox tbFunkce;
        private Label label21;
        public AspeTextBox tbJmeno;
        public AspeTextBox tbPopisFunkce;
        private Label label22;
        private Label label23;
        private AspeCheckBox cbNezaokrouhlovatDPH;
        private AspeClient.SdileneCtrls.ASPEdbCombo cbTypObdobiCerpani;
        private AspeTextBox textBoxSmlObjedn;
        private AspeTextBox textBoxOkres;
        private Label label11;
        private Label label10;
        private AspeTextBox textBoxFunkceZaObjednatele;
        private AspeTextBox textBoxFunkceZaZhotovitele;
        private Label label9;
        private Label label1;
        private AspeTextBox textBoxSmlouva;
        private AspeTextBox textBoxMistoStavby;
        private AspeTextBox textBoxKde;
        private AspeTextBox textBoxZaObjednatele;
        private AspeTextBox textBoxZaZhotovitele;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private AspeClient.SdileneCtrls.ASPEdbCombo cbTypValorizace;
        private Label label8;
        private ComboBox comboBoxVypocetPozastavky;
        private Label label7;
        public C1ExTextBox c1TextBoxProcentoPozastavka;
        public C1ExTextBox c1TextBox_ValorizaceProcento;
        private Label label24;
        private Label label25;
        private Label label36;
        private Label label26;
        private Label label12;
        private AspeTextBox textBoxPolCerpFunkceZaObjednatele;
        private AspeTextBox textBoxPolCerpFunkceZaZhotovitele;
        private Label label13;
        private AspeTextBox textBoxPolCerpZaObjednatele;
        private AspeTextBox textBoxPolCerpZaZhotovitele;
        private Label label14;
        private Label label15;
        private AspeDateTimePicker c1dateDatumSmlouvy;
        private Label label27;
        private Label label28;
        private AspeDateTimePicker c1DateDatumSmlouvyObj;
        private AspeRadioButton rbValorZP;
        private AspeRadioButton rbValorOBDOBI;
        private IContainer components;
        public C1ExTextBox c1TxtHodnotaSmlouvy;
        private Label label29;
        private AspeCheckBox chBZapocitatelnePolozky;
        private AspeClient.SdileneCtrls.ASPEdbCombo cbKrokUzaverky;
        private Label label31;
        private Label label30;
        private NumericUpDown numericUpDownPocetDniUzaverky;
        private TabPage Parametry3;
        private AspeCheckBox chBStornoZP;
        public AspeCheckBox chbSledovatStavZP;
        private Panel panel1;
        private Panel panel2;
        private Panel panel5;
        private Panel panel7;
        private Panel panel8;
        private Panel panel9;
        private TableLayoutPanel tableLayoutPanel1;
        private Expander.AspeExpander dropDownPanel1;
        private Expander.AspeExpander dropDownPanel2;
        private Expander.AspeExpander dropDownPanel3;
        private Panel panel12;
        private Expander.AspeExpander dropDownPanel4;
        private TableLayoutPanel tableLayoutPanel2;
        private Expander.AspeExpander dropDownPanel6;
        private Expander.AspeExpander dropDownPanel7;
        private Expander.AspeExpander dropDownPanel8;
        private TableLayoutPanel tableLayoutPanel3;
        private Expander.AspeExpander dropDownPanel9;
        private Panel panel10;
        private Label label34;
        private Label label32;
        private AspeTextBox tbSpravceFA;
        private AspeCheckBox chkFaSubdOC;
        private AspeCheckBox chBVypocetSlevyBezValor;
        private AspeTextBox tbIsprofin;
        private Expander.AspeExpander dropDownPanel10;
        private Panel panel11;
        private AspeTextBox tBProhlaseniFA;
        private Label label33;
        private AspeTextBox tBProhlaseniZP;
        private AspeTextBox txt_kontrolni_cislo;
        private Label labelProhlaseniFA;
        private Label LabelProhlaseniZP;
        private Label lblMena;
        private Label label35;
        private AspeTextBox aspeTextBox1;
        private ucAutoLookUpTextBox ucAutoLookZeme;
        private Label label37;
        private AspeCheckBox chbZaokrDocerpano;
        private AspeCheckBox ChBUzaviraniOBD;
        private Expander.AspeExpander aspeExpanderSOD;
        private Expander.AspeDescriptionExpander DDDPNazevStavbyDleSOD;
        private Expander.AspeExpander aspeExpanderProjekt;
        private Expander.AspeDescriptionExpander aspeDescriptionDDP1;
        private AspeCheckBox chBPrecerpaniFakt;
        private AspeCheckBox chBPrecerpaniProv;
        private Label lb2014;
        private AspeTextBox tbMS2014;
        private Expander.AspeExpander aEx;
        private Button btnDelete;
        private C1.Win.C1FlexGrid.C1FlexGrid fgClenySdruzeni;
        private AspeTextBox atbFAPrefix;
        private Label lbFAPrefix;
        private AspeTextBox atbZPPrefix;
        private Label lbZPPrefix;
        private Button button1;
        private AspeCheckBox chBSdruzeni;
        private Button btnCleneni;
        private Label label40;
        private Label label39;
        private Label label38;
        public C1ExTextBox c1tbSleva;
        private AspeIntegerTextBox aitbSplatnost;
        private Expander.AspeExpander aspeExpander1;
        private Button bNoveBankSpoj;
        private Button bSmazatBankSpoj;
        private C1.Win.C1FlexGrid.C1FlexGrid fgBankSpojInvestor;

        public UdajeZakazka_Cerpani()
        {
            // Must run before anything else, because every control field stays null until it does,
            // and the setup below would throw a NullReferenceException.
            InitializeComponent();

            // UsageMode is Designtime while the control is hosted in the Visual Studio designer,
            // so there the combos stay empty and no change handlers are attached.
            if (System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                //pokud toto nevykonam v konstruktoru, tak formular registruje v OnIinitalize a je tak 
                //registrovano vickrat
                registrujChangeTextBoxu();
                // These three combos, like the retention list below, are filled only here, so
                // clearing the form later keeps their items and only drops the selection.
                NaplnComboTypValorizace();
                NaplnComboTypCerpaniobdobi();
                NaplnComboKrokUzaverky();
                //naplneni combo boxu pro vypocet pozastavky
                comboBoxVypocetPozastavky.BeginUpdate();

                // Starts at index 1, so element 0 of the first dimension of
                // GlobalObj.Zakazky_typ_pozastavka is never offered. For example, with a length of
                // 4, elements 1 to 3 become combo items 0 to 2, so combo index n matches array
                // element n + 1.
                for (int i = 1; i < GlobalObj.Zakazky_typ_pozastavka.GetLength(0); i++)
                {
                    comboBoxVypocetPozastavky.Items.Add(GlobalObj.Zakazky_typ_pozastavka[i]);
                }
                // Pairs with BeginUpdate above, so the combo redraws once after all items are
                // added rather than after each Add.
                comboBoxVypocetPozastavky.EndUpdate();

                //nastaveni pocte desetinnách mist
                this.c1TextBoxProcentoPozastavka.CultureInfo.NumberFormat.NumberDecimalDigits = 3;
                // Both percentage boxes get three decimal digits in the number format of their own
                // culture, so retention and valorization percentages keep three decimals when
                // displayed.
                this.c1TextBox_ValorizaceProcento.CultureInfo.NumberFormat.NumberDecimalDigits = 3;
            }

        }

        #region  chovani formulare - vycisteni a necisteni
        /// <summary>
        /// Resets all inputs for a new or empty record. Most values become empty, null, zero,
        /// unchecked or unselected, but the two overdraw checkboxes become checked and the
        /// closing-step combo becomes enabled.
        /// </summary>
        public void VycistiForm()
        {

            // A SelectedValue of -1 clears both data-bound combos. A SelectedIndex of -1 does the
            // same for the plain retention combo two lines below.
            cbTypValorizace.SelectedValue = -1;
            cbTypObdobiCerpani.SelectedValue = -1;
            chBSdruzeni.Checked = false;
            comboBoxVypocetPozastavky.SelectedIndex = -1;
            textBoxSmlObjedn.Text = "";
            textBoxOkres.Text = "";
            textBoxFunkceZaObjednatele.Text = "";
            textBoxFunkceZaZhotovitele.Text = "";
            textBoxSmlouva.Text = "";
            // Both contract-date pickers are set to null rather than a date, so a cleared form
            // shows no contract date.
            c1dateDatumSmlouvy.Value = null;
            c1DateDatumSmlouvyObj.Value =null;
            textBoxMistoStavby.Text = "";
            textBoxKde.Text = "";
            textBoxZaObjednatele.Text = "";
            textBoxZaZhotovitele.Text = "";
            textBoxPolCerpFunkceZaObjednatele.Text = "";
            textBoxPolCerpFunkceZaZhotovitele.Text = "";
            textBoxPolCerpZaObjednatele.Text = "";
            textBoxPolCerpZaZhotovitele.Text = "";
            // The partner lookup is cleared by setting its code to DBNull.Value and not null,
            // which matches how a database column with no value is represented.
            ucAutoLookUpTextBox_Partneri.likeTextBox.KodX = System.DBNull.Value;
            tbFunkce.Text = "";
            tbJmeno.Text = "";
            tbPopisFunkce.Text = "";
            // The numeric C1 boxes are set to 0 and not to an empty value, so a cleared form shows
            // zero percentages, a zero contract value and a zero discount.
            c1TextBox_ValorizaceProcento.Value = 0;
            c1TextBoxProcentoPozastavka.Value = 0;
            c1TxtHodnotaSmlouvy.Value = 0;
            aspeDescriptionDDP1.Text = "";
            chBVypocetSlevyBezValor.Checked = false;
            ChBUzaviraniOBD.Checked = false;
            // These two checkboxes default to checked on a cleared form, unlike the other
            // checkboxes reset here.
            chBPrecerpaniFakt.Checked = true;
            chBPrecerpaniProv.Checked = true;
            // Re-enabled here so that a cleared form always leaves the closing-step combo
            // editable, whatever state the previous record left it in.
            cbKrokUzaverky.Enabled = true;
            // Unbinding the consortium-member grid drops any rows from the previous record instead
            // of leaving them shown.
            fgClenySdruzeni.DataSource = null;
            c1tbSleva.Value = 0;

            // The investor bank-connection grid is unbound the same way, so no rows from the
            // previous record remain visible.
            fgBankSpojInvestor.DataSource = null;
        }
        #endregion

        /// <summary>
        /// These fields start as false, an empty string, false, false and 0. VycistiForm does not
        /// reset them, so clearing the form leaves them at whatever values they already hold.
        /// </summary>
        bool chbZapocitatelneNeprovadet;
        bool bezAktivujJeZmena;
        string Combo = string.Empty;
        bool nebylaZmenaSledovatStavZP;
        //Zmena země na fakturách. 
        public bool BylaZmenaZeme;        
        int poradiBefore;
    }
}
