/*
 * A WinForms user control that edits the settings of one construction object. They are spread over
 * two tabs of collapsible expander sections. The constructor builds the controls through
 * InitializeComponent. At run time only, it then sets the deputy label from the shared TORLADOR
 * flag and the currency label from the general parameters. The owner fills and reads the public
 * fields directly and calls NastavSZ to switch between service-contract and standard wording.
 * Until it does, labels and visibility keep their designer resource values. The reserve-limit
 * inputs are chained: radioButtonPozMez enables panel1, and panel1_EnabledChanged turns that into
 * ReadOnly on the two numeric boxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Text;

using AspeClient.Tools;
using AspeClient.SdileneCtrls.TextBoxs;


namespace AspeClient.Rozpocet.ucUdaje.Obj
{
    /// <summary>
    /// Settings panel for one construction object. It holds the offer and order authors and dates,
    /// the responsible persons, the signatories, the rate, price type and level, the reserve limit
    /// and the measurement contacts. Public fields let the owner read and fill the controls
    /// directly.
    /// </summary>
    public class ucObjektParam : AspeBaseControl
    {
        /// <summary>
        /// Offer author. It sits in panel3 inside dropDownPanel2, next to the offer date
        /// c1DateEditNabidDatum.
        /// </summary>
        public AspeTextBox textBoxNabVypracoval;
        /// <summary>
        /// Order author, paired in panel3 with the order date c1DateEditZadDatum.
        /// </summary>
        public AspeTextBox textBoxZadVypracoval;
        private Label labelZadDatum;
        private Label labelNabVypracoval;
        private Label labelNabDatum;
        private Label labelZadVypracoval;
        private Label labelDZ;
        private Label labelSazba;
        /// <summary>
        /// DropDownList style, so the user can pick only items the owner loads. It shares panel4 in
        /// dropDownPanel3 with the price type, price level, activity and aspeDbComboSeznamDZ
        /// combos.
        /// </summary>
        public SdileneCtrls.ASPEdbCombo comboBoxSazba;
        public System.Windows.Forms.DateTimePicker dateTimePickerNabDatum;
        public SdileneCtrls.TextBoxs.AspeDateTimePicker c1DateEditNabidDatum;
        public SdileneCtrls.TextBoxs.AspeDateTimePicker c1DateEditZadDatum;
        public SdileneCtrls.ASPEdbCombo aspeDbComboSeznamDZ;
        private Label label1;
        public SdileneCtrls.ASPEdbCombo cmbTypCeny;
        private SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Label label10;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxFunkceZaObjednatele;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxFunkceZaZhotovitele;
        private Label label9;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxKde;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxZaObjednatele;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxZaZhotovitele;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label12;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPolCerpFunkceZaObjednatele;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPolCerpFunkceZaZhotovitele;
        private Label label13;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPolCerpZaObjednatele;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPolCerpZaZhotovitele;
        private Label label14;
        private Label label15;
        /// <summary>
        /// Lookup box bound to the Partneri codebook. Its second text box shows the "nazev"
        /// expression of the chosen entry.
        /// </summary>
        public modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox_Partneri;
        private Label label5;
        public SdileneCtrls.TextBoxs.AspeTextBox tbFunkce;
        private Label label6;
        public SdileneCtrls.TextBoxs.AspeTextBox tbJmeno;
        public SdileneCtrls.TextBoxs.AspeTextBox tbPopisFunkce;
        private Label label7;
        private Label label8;
        /// <summary>
        /// Public container whose Enabled state radioButtonPozMez_CheckedChanged drives. Its radio
        /// buttons are disabled along with it, and panel1_EnabledChanged also sets its two numeric
        /// boxes to ReadOnly.
        /// </summary>
        public Panel panel1;
        /// <summary>
        /// Reserve limit as an amount. DataType is decimal and AllowDbNull is true. The constructor
        /// fills labelPozMezKc beside it with the currency.
        /// </summary>
        public SdileneCtrls.C1Ex.C1ExTextBox textBoxPozMez;
        public SdileneCtrls.C1Ex.C1ExTextBox textBoxPozMezProc;
        public AspeRadioButton rbBoxPoz;
        private Label labelPozMezProc;
        /// <summary>
        /// Checked by default. It shares panel1 with rbBoxPoz, so checking one unchecks the other.
        /// </summary>
        public AspeRadioButton rbBoxPozProc;
        private Label labelPozMezKc;
        /// <summary>
        /// Together with radioButtonPozProcento in panel8, this forms one exclusive pair.
        /// radioButtonPozProcento starts checked.
        /// </summary>
        public AspeRadioButton radioButtonPozMez;
        public AspeRadioButton radioButtonPozProcento;
        /// <summary>
        /// The text boxes from here to tbDodavatel sit in panel2. NastavSZ gives their labels
        /// different texts in each mode, while the boxes themselves stay the same.
        /// </summary>
        public AspeTextBox tbZampar12;
        public AspeTextBox tbSupervize;
        public AspeTextBox tbInzenyr;
        public AspeTextBox tbYamestnanecTorlador;
        public AspeTextBox tbSpravce;
        public AspeTextBox tbDozor;
        public AspeTextBox tbProjektant;
        public AspeTextBox tbDodavatel;
        /// <summary>
        /// Public label whose text depends on TORLADOR, except in service-contract mode, where
        /// NastavSZ sets a fixed text.
        /// </summary>
        public Label LZam12;
        private Label lSupervize;
        private Label lZamZBV;
        public Label LzamTORLADOR;
        private Label lSpravce;
        private Label lDozor;
        private Label lProjektant;
        private Label lDodavatel;
        private Label label11;
        public SdileneCtrls.ASPEdbCombo aspEdbComboCenovaUroven;
        private System.ComponentModel.IContainer components;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel6;
        private Panel panel7;
        public Panel panel8;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// NastavSZ resizes this expander to 804x222 in service-contract mode or 804x180 in
        /// standard mode. That replaces the designer size.
        /// </summary>
        private SdileneCtrls.Expander.AspeExpander dropDownPanel1;
        public SdileneCtrls.Expander.AspeExpander dropDownPanel2;
        public SdileneCtrls.Expander.AspeExpander dropDownPanel3;
        private TableLayoutPanel tableLayoutPanel2;
        private SdileneCtrls.Expander.AspeExpander dropDownPanel4;
        private SdileneCtrls.Expander.AspeExpander dropDownPanel5;
        private SdileneCtrls.Expander.AspeExpander dropDownPanel6;
        public SdileneCtrls.Expander.AspeExpander dropDownPanel7;
        public Label label18;
        public SdileneCtrls.ASPEdbCombo aspEdbComboFENMEREN;
        /// <summary>
        /// A Label despite its prefix. NastavSZ relabels it together with the other panel2 labels.
        /// </summary>
        public Label cbFunkceZamest;
        public AspeTextBox aTBFunkceZamest;
        /// <summary>
        /// Holds rbTechnObj and rbDeleniProc in panel9. rbTechnObj starts checked, and the two are
        /// mutually exclusive.
        /// </summary>
        public SdileneCtrls.Expander.AspeExpander aspeSdruzeni;
        public Panel panel9;
        public AspeRadioButton rbTechnObj;
        public AspeRadioButton rbDeleniProc;
        /// <summary>
        /// The preliminary-consent label, text box and date picker from here to atbPredbeznySouhlas
        /// are shown only by NastavSZ(true).
        /// </summary>
        private Label lDatumPredbeznehoSouhlasu;
        public AspeDateTimePicker dtpPredbeznySouhlas;
        private Label lIniciatorZmeny;
        public AspeTextBox atbIniciatorZmeny;
        private Label lPredbeznySouhlas;
        public AspeTextBox atbPredbeznySouhlas;
        public Label lAktivita;
        public SdileneCtrls.ASPEdbCombo aspEdbComboAktivita;
        /// <summary>
        /// Measurement contacts. Both of its text boxes are limited to 60 characters.
        /// </summary>
        public SdileneCtrls.Expander.AspeExpander ExPanelMereni;
        private Panel panel10;
        private Label label42;
        public AspeTextBox tbMereniSpravce;
        public AspeTextBox tbMereniZhotovitel;
        private Label label44;
        /// <summary>
        /// Limited to 60 characters. NastavSZ(false) shows it at the position of
        /// atbPredbeznySouhlas, and NastavSZ(true) hides it.
        /// </summary>
        public AspeTextBox tbZhotovitelPriloha7;
        public Label lbPriloha7;

        /// <summary>
        /// InitializeComponent has to run before the run-time block, because that block writes to
        /// LZam12 and labelPozMezKc, which it creates.
        /// </summary>
        public ucObjektParam()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            

            // Everything below reads shared application state through SdileneObjekty, so it runs
            // only at run time. This keeps the Windows Forms designer able to open the control.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // The value is read as object and tested with "is bool". Any value that is not a
                // boxed true falls to the strOpravZam label.
                object TORLADOR = SdileneObjekty.ModulASPESpravce.TORLADOR;
                if (TORLADOR is bool && ((bool)TORLADOR == true))
                {
                    LZam12.Text = StringResource.GetString("strZAmPAr12");
                }
                else
                {
                    LZam12.Text = StringResource.GetString("strOpravZam");
                }

                // Shows the currency from the first row of the first table returned by VratGParam
                // next to the amount field. It assumes that table has at least one row, because
                // indexing Rows[0] on an empty table throws.
                string Mena = SdileneObjekty.ModulASPESpravce.VratGParam().Tables[0].Rows[0]["Mena"].ToString();
                // Overwrites the resource text of labelPozMezKc. In the designer the resource text
                // stays, because this block is skipped there.
                labelPozMezKc.Text = Mena;
            }


            
        }

        /// <summary>
        /// Nastaveni pro Servisni Zakazky - Pouzij textu Servisni Zakazky
        /// </summary>
        public void NastavSZ(bool SZ)
        {

            // Switches labels and fields between service-contract wording (SZ true) and the
            // standard wording. Both branches set every label the other branch changes, so calling
            // it again with the opposite flag fully reverts the panel.
            if (SZ)
            {
                // All texts come from StringResource keys, so the wording stays localisable. Each
                // key here must exist in the resources.
                this.dropDownPanel4.HeaderText = StringResource.GetString("strDodTabsUdajeZodpovedneOsobySZ");
                // Only label texts change here. The values typed into the matching text boxes are
                // kept when the mode switches.
                lDodavatel.Text = StringResource.GetString("strDodTabsUdajeZhotovitel");
                lProjektant.Text = StringResource.GetString("strDodTabsUdajeAutorskyDozor");
                lDozor.Text = StringResource.GetString("strDodTabsUdajeTDS");
                lSpravce.Text = StringResource.GetString("strDodTabsUdajeZastupceKonzultanta");
                lSupervize.Text = StringResource.GetString("strDodTabsUdajePravnik");
                LzamTORLADOR.Text = StringResource.GetString("strDodTabsUdajeOdpovednaOsoba");
                lZamZBV.Text = StringResource.GetString("strDodTabsUdajeVedouci");
                cbFunkceZamest.Text = StringResource.GetString("strDodTabsUdajeReditel");
                // In service-contract mode this label ignores TORLADOR. The else branch restores
                // the TORLADOR-dependent text the constructor set.
                LZam12.Text = StringResource.GetString("strDodTabsUdajeNamestekGR");
                // The preliminary-consent fields (who agreed, initiator, date) appear only for
                // service contracts. The attachment-7 contractor field appears only in the
                // standard mode.
                this.lPredbeznySouhlas.Visible = true;
                this.atbPredbeznySouhlas.Visible = true;
                this.lIniciatorZmeny.Visible = true;
                this.atbIniciatorZmeny.Visible = true;
                this.lDatumPredbeznehoSouhlasu.Visible = true;
                this.dtpPredbeznySouhlas.Visible = true;
                this.tbZhotovitelPriloha7.Visible = false;
                this.lbPriloha7.Visible = false;
                // Expanded height for the layout in which the three preliminary-consent rows are
                // visible.
                this.dropDownPanel1.Size = new Size(804, 222);
            }
            else
            {
                // Each standard key below pairs with the service-contract key that the other
                // branch sets on the same control, in the same order.
                this.dropDownPanel4.HeaderText = StringResource.GetString("strDodTabsUdajeZodpovedneOsoby");
                lDodavatel.Text = StringResource.GetString("strDodTabsUdajeDodavatel");
                lProjektant.Text = StringResource.GetString("strDodTabsUdajeProjektant");
                lDozor.Text = StringResource.GetString("strDodTabsUdajeStavebniDozor");
                lSpravce.Text = StringResource.GetString("strDodTabsUdajeSpravceStavby");
                lSupervize.Text = StringResource.GetString("strDodTabsUdajeSupervize");
                LzamTORLADOR.Text = StringResource.GetString("strDodTabsUdajeZamCenoveProjednani");
                lZamZBV.Text = StringResource.GetString("strDodTabsUdajeZamVyjadreniKZBV");
                cbFunkceZamest.Text = StringResource.GetString("strDodTabsUdajeFunkceZam");
                // This branch repeats the constructor's label choice so NastavSZ(false) brings
                // back the same text. Here TORLADOR is used directly as a bool rather than tested
                // with "is bool".
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
                {
                    LZam12.Text = StringResource.GetString("strZAmPAr12");
                }
                else
                {
                    LZam12.Text = StringResource.GetString("strOpravZam");
                }

                // Hiding the consent fields leaves their values in place, so the owner can still
                // read them after switching to standard mode.
                this.lPredbeznySouhlas.Visible = false;
                this.atbPredbeznySouhlas.Visible = false;
                this.lIniciatorZmeny.Visible = false;
                this.atbIniciatorZmeny.Visible = false;
                this.lDatumPredbeznehoSouhlasu.Visible = false;
                this.dtpPredbeznySouhlas.Visible = false;
                this.tbZhotovitelPriloha7.Visible = true;
                this.lbPriloha7.Visible = true;
                // The attachment-7 label and box take over the screen positions of the hidden
                // preliminary-consent label and box. Moving either of those controls in the
                // designer also moves these in standard mode.
                this.lbPriloha7.Location = lPredbeznySouhlas.Location;
                this.tbZhotovitelPriloha7.Location = atbPredbeznySouhlas.Location;
                // A smaller height than in service-contract mode, because the preliminary-consent
                // rows are hidden and the panel closes the gap.
                this.dropDownPanel1.Size = new Size(804, 180);


            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed components container is disposed here, and only on an explicit
            // Dispose. The base class handles the rest.
            if (disposing)
            {
                // The ASPEdbCombo instances receive this container when they are created in
                // InitializeComponent.
                if (components != null)
                    components.Dispose();
            }
            // Called for both explicit and finalizer disposal, so the base class can release its
            // own resources in either case.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ucObjektParam));
            this.c1DateEditNabidDatum = new SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.textBoxNabVypracoval = new AspeTextBox();
            this.textBoxZadVypracoval = new AspeTextBox();
            this.labelZadDatum = new Label();
            this.labelNabVypracoval = new Label();
            this.labelNabDatum = new Label();
            this.labelZadVypracoval = new Label();
            this.label11 = new Label();
            this.aspEdbComboCenovaUroven = new SdileneCtrls.ASPEdbCombo(this.components);
            this.labelDZ = new Label();
            this.labelSazba = new Label();
            this.comboBoxSazba = new SdileneCtrls.ASPEdbCombo(this.components);
            this.aspeDbComboSeznamDZ = new SdileneCtrls.ASPEdbCombo(this.components);
            this.cmbTypCeny = new SdileneCtrls.ASPEdbCombo(this.components);
            this.label1 = new Label();
            this.c1DateEditZadDatum = new SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.dateTimePickerNabDatum = new System.Windows.Forms.DateTimePicker();
            this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new global::System.Windows.Forms.TableLayoutPanel();
            this.dropDownPanel1 = new SdileneCtrls.Expander.AspeExpander();
            this.panel2 = new Panel();
            this.tbZhotovitelPriloha7 = new AspeTextBox();
            this.lbPriloha7 = new Label();
            this.lPredbeznySouhlas = new Label();
            this.atbPredbeznySouhlas = new AspeTextBox();
            this.lDatumPredbeznehoSouhlasu = new Label();
            this.dtpPredbeznySouhlas = new SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.lIniciatorZmeny = new Label();
            this.atbIniciatorZmeny = new AspeTextBox();
            this.cbFunkceZamest = new Label();
            this.aTBFunkceZamest = new AspeTextBox();
            this.tbZampar12 = new AspeTextBox();
            this.lDodavatel = new Label();
            this.tbSupervize = new AspeTextBox();
            this.lProjektant = new Label();
            this.tbInzenyr = new AspeTextBox();
            this.lDozor = new Label();
            this.tbYamestnanecTorlador = new AspeTextBox();
            this.lSpravce = new Label();
            this.tbSpravce = new AspeTextBox();
            this.LzamTORLADOR = new Label();
            this.tbDozor = new AspeTextBox();
            this.lZamZBV = new Label();
            this.tbProjektant = new AspeTextBox();
            this.lSupervize = new Label();
            this.tbDodavatel = new AspeTextBox();
            this.LZam12 = new Label();
            this.dropDownPanel2 = new SdileneCtrls.Expander.AspeExpander();
            this.panel3 = new Panel();
            this.label18 = new Label();
            this.aspEdbComboFENMEREN = new SdileneCtrls.ASPEdbCombo(this.components);
            this.dropDownPanel3 = new SdileneCtrls.Expander.AspeExpander();
            this.panel4 = new Panel();
            this.lAktivita = new Label();
            this.aspEdbComboAktivita = new SdileneCtrls.ASPEdbCombo(this.components);
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new global::System.Windows.Forms.TableLayoutPanel();
            this.ExPanelMereni = new SdileneCtrls.Expander.AspeExpander();
            this.panel10 = new Panel();
            this.label42 = new Label();
            this.tbMereniSpravce = new AspeTextBox();
            this.tbMereniZhotovitel = new AspeTextBox();
            this.label44 = new Label();
            this.aspeSdruzeni = new SdileneCtrls.Expander.AspeExpander();
            this.panel9 = new Panel();
            this.rbTechnObj = new AspeRadioButton();
            this.rbDeleniProc = new AspeRadioButton();
            this.dropDownPanel4 = new SdileneCtrls.Expander.AspeExpander();
            this.panel5 = new Panel();
            this.label10 = new Label();
            this.textBoxZaZhotovitele = new AspeTextBox();
            this.textBoxFunkceZaObjednatele = new AspeTextBox();
            this.label2 = new Label();
            this.textBoxFunkceZaZhotovitele = new AspeTextBox();
            this.label3 = new Label();
            this.label9 = new Label();
            this.label4 = new Label();
            this.textBoxKde = new AspeTextBox();
            this.textBoxZaObjednatele = new AspeTextBox();
            this.dropDownPanel5 = new SdileneCtrls.Expander.AspeExpander();
            this.panel6 = new Panel();
            this.label12 = new Label();
            this.label15 = new Label();
            this.textBoxPolCerpFunkceZaObjednatele = new AspeTextBox();
            this.label14 = new Label();
            this.textBoxPolCerpFunkceZaZhotovitele = new AspeTextBox();
            this.textBoxPolCerpZaZhotovitele = new AspeTextBox();
            this.label13 = new Label();
            this.textBoxPolCerpZaObjednatele = new AspeTextBox();
            this.dropDownPanel6 = new SdileneCtrls.Expander.AspeExpander();
            this.panel7 = new Panel();
            this.ucAutoLookUpTextBox_Partneri = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label8 = new Label();
            this.label5 = new Label();
            this.label7 = new Label();
            this.tbFunkce = new AspeTextBox();
            this.tbPopisFunkce = new AspeTextBox();
            this.label6 = new Label();
            this.tbJmeno = new AspeTextBox();
            this.dropDownPanel7 = new SdileneCtrls.Expander.AspeExpander();
            this.panel8 = new Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxPozMez = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.textBoxPozMezProc = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.rbBoxPoz = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.labelPozMezProc = new System.Windows.Forms.Label();
            this.rbBoxPozProc = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.labelPozMezKc = new System.Windows.Forms.Label();
            this.radioButtonPozProcento = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonPozMez = new SdileneCtrls.TextBoxs.AspeRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateEditNabidDatum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateEditZadDatum)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.dropDownPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpPredbeznySouhlas)).BeginInit();
            this.dropDownPanel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.dropDownPanel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.ExPanelMereni.SuspendLayout();
            this.panel10.SuspendLayout();
            this.aspeSdruzeni.SuspendLayout();
            this.panel9.SuspendLayout();
            this.dropDownPanel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.dropDownPanel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.dropDownPanel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.dropDownPanel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPozMez)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPozMezProc)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // c1DateEditNabidDatum
            // 
            this.c1DateEditNabidDatum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateEditNabidDatum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateEditNabidDatum.Checked = true;
            this.c1DateEditNabidDatum.CustomFormat = null;
            resources.ApplyResources(this.c1DateEditNabidDatum, "c1DateEditNabidDatum");
            this.c1DateEditNabidDatum.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1DateEditNabidDatum.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1DateEditNabidDatum.Name = "c1DateEditNabidDatum";
            this.c1DateEditNabidDatum.NullValue = " ";
            this.c1DateEditNabidDatum.PovinnePole = false;
            this.c1DateEditNabidDatum.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1DateEditNabidDatum, ((bool)(resources.GetObject("c1DateEditNabidDatum.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1DateEditNabidDatum, resources.GetString("c1DateEditNabidDatum.ToolTipTitle"));
            this.c1DateEditNabidDatum.Value = new System.DateTime(2014, 10, 9, 0, 0, 0, 0);
            // 
            // textBoxNabVypracoval
            // 
            this.textBoxNabVypracoval.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxNabVypracoval.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxNabVypracoval.CharacterCasing = CharacterCasing.Normal;
            this.textBoxNabVypracoval.EmptyORFull = true;
            resources.ApplyResources(this.textBoxNabVypracoval, "textBoxNabVypracoval");
            this.textBoxNabVypracoval.ForeColor = SystemColors.WindowText;
            this.textBoxNabVypracoval.MaxLength = 32767;
            this.textBoxNabVypracoval.Multiline = false;
            this.textBoxNabVypracoval.Name = "textBoxNabVypracoval";
            this.textBoxNabVypracoval.PasswordChar = '\0';
            this.textBoxNabVypracoval.PovinnePole = false;
            this.textBoxNabVypracoval.ReadOnly = false;
            this.textBoxNabVypracoval.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxNabVypracoval, ((bool)(resources.GetObject("textBoxNabVypracoval.ShowHelp"))));
            this.textBoxNabVypracoval.TextAlign = HorizontalAlignment.Left;
            this.textBoxNabVypracoval.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxNabVypracoval, resources.GetString("textBoxNabVypracoval.ToolTipTitle"));
            // 
            // textBoxZadVypracoval
            // 
            this.textBoxZadVypracoval.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZadVypracoval.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZadVypracoval.CharacterCasing = CharacterCasing.Normal;
            this.textBoxZadVypracoval.EmptyORFull = true;
            resources.ApplyResources(this.textBoxZadVypracoval, "textBoxZadVypracoval");
            this.textBoxZadVypracoval.ForeColor = SystemColors.WindowText;
            this.textBoxZadVypracoval.MaxLength = 32767;
            this.textBoxZadVypracoval.Multiline = false;
            this.textBoxZadVypracoval.Name = "textBoxZadVypracoval";
            this.textBoxZadVypracoval.PasswordChar = '\0';
            this.textBoxZadVypracoval.PovinnePole = false;
            this.textBoxZadVypracoval.ReadOnly = false;
            this.textBoxZadVypracoval.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxZadVypracoval, ((bool)(resources.GetObject("textBoxZadVypracoval.ShowHelp"))));
            this.textBoxZadVypracoval.TextAlign = HorizontalAlignment.Left;
            this.textBoxZadVypracoval.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxZadVypracoval, resources.GetString("textBoxZadVypracoval.ToolTipTitle"));
            // 
            // labelZadDatum
            // 
            resources.ApplyResources(this.labelZadDatum, "labelZadDatum");
            this.labelZadDatum.Name = "labelZadDatum";
            this.helpProvider.SetShowHelp(this.labelZadDatum, ((bool)(resources.GetObject("labelZadDatum.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelZadDatum, resources.GetString("labelZadDatum.ToolTipTitle"));
            // 
            // labelNabVypracoval
            // 
            resources.ApplyResources(this.labelNabVypracoval, "labelNabVypracoval");
            this.labelNabVypracoval.Name = "labelNabVypracoval";
            this.helpProvider.SetShowHelp(this.labelNabVypracoval, ((bool)(resources.GetObject("labelNabVypracoval.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelNabVypracoval, resources.GetString("labelNabVypracoval.ToolTipTitle"));
            // 
            // labelNabDatum
            // 
            resources.ApplyResources(this.labelNabDatum, "labelNabDatum");
            this.labelNabDatum.Name = "labelNabDatum";
            this.helpProvider.SetShowHelp(this.labelNabDatum, ((bool)(resources.GetObject("labelNabDatum.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelNabDatum, resources.GetString("labelNabDatum.ToolTipTitle"));
            // 
            // labelZadVypracoval
            // 
            resources.ApplyResources(this.labelZadVypracoval, "labelZadVypracoval");
            this.labelZadVypracoval.Name = "labelZadVypracoval";
            this.helpProvider.SetShowHelp(this.labelZadVypracoval, ((bool)(resources.GetObject("labelZadVypracoval.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelZadVypracoval, resources.GetString("labelZadVypracoval.ToolTipTitle"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // aspEdbComboCenovaUroven
            // 
            this.aspEdbComboCenovaUroven.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.aspEdbComboCenovaUroven, "aspEdbComboCenovaUroven");
            this.aspEdbComboCenovaUroven.Name = "aspEdbComboCenovaUroven";
            this.helpProvider.SetShowHelp(this.aspEdbComboCenovaUroven, ((bool)(resources.GetObject("aspEdbComboCenovaUroven.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspEdbComboCenovaUroven, resources.GetString("aspEdbComboCenovaUroven.ToolTipTitle"));
            // 
            // labelDZ
            // 
            resources.ApplyResources(this.labelDZ, "labelDZ");
            this.labelDZ.Name = "labelDZ";
            this.helpProvider.SetShowHelp(this.labelDZ, ((bool)(resources.GetObject("labelDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelDZ, resources.GetString("labelDZ.ToolTipTitle"));
            // 
            // labelSazba
            // 
            resources.ApplyResources(this.labelSazba, "labelSazba");
            this.labelSazba.Name = "labelSazba";
            this.helpProvider.SetShowHelp(this.labelSazba, ((bool)(resources.GetObject("labelSazba.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelSazba, resources.GetString("labelSazba.ToolTipTitle"));
            // 
            // comboBoxSazba
            // 
            this.comboBoxSazba.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxSazba, "comboBoxSazba");
            this.comboBoxSazba.Name = "comboBoxSazba";
            this.helpProvider.SetShowHelp(this.comboBoxSazba, ((bool)(resources.GetObject("comboBoxSazba.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBoxSazba, resources.GetString("comboBoxSazba.ToolTipTitle"));
            // 
            // aspeDbComboSeznamDZ
            // 
            this.aspeDbComboSeznamDZ.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.aspeDbComboSeznamDZ, "aspeDbComboSeznamDZ");
            this.aspeDbComboSeznamDZ.Name = "aspeDbComboSeznamDZ";
            this.helpProvider.SetShowHelp(this.aspeDbComboSeznamDZ, ((bool)(resources.GetObject("aspeDbComboSeznamDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.ToolTipTitle"));
            // 
            // cmbTypCeny
            // 
            this.cmbTypCeny.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbTypCeny, "cmbTypCeny");
            this.cmbTypCeny.Name = "cmbTypCeny";
            this.helpProvider.SetShowHelp(this.cmbTypCeny, ((bool)(resources.GetObject("cmbTypCeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cmbTypCeny, resources.GetString("cmbTypCeny.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // c1DateEditZadDatum
            // 
            this.c1DateEditZadDatum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateEditZadDatum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateEditZadDatum.Checked = true;
            this.c1DateEditZadDatum.CustomFormat = null;
            resources.ApplyResources(this.c1DateEditZadDatum, "c1DateEditZadDatum");
            this.c1DateEditZadDatum.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1DateEditZadDatum.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1DateEditZadDatum.Name = "c1DateEditZadDatum";
            this.c1DateEditZadDatum.NullValue = " ";
            this.c1DateEditZadDatum.PovinnePole = false;
            this.c1DateEditZadDatum.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1DateEditZadDatum, ((bool)(resources.GetObject("c1DateEditZadDatum.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1DateEditZadDatum, resources.GetString("c1DateEditZadDatum.ToolTipTitle"));
            this.c1DateEditZadDatum.Value = new System.DateTime(2014, 10, 9, 0, 0, 0, 0);
            // 
            // dateTimePickerNabDatum
            // 
            resources.ApplyResources(this.dateTimePickerNabDatum, "dateTimePickerNabDatum");
            this.dateTimePickerNabDatum.Name = "dateTimePickerNabDatum";
            this.helpProvider.SetShowHelp(this.dateTimePickerNabDatum, ((bool)(resources.GetObject("dateTimePickerNabDatum.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dateTimePickerNabDatum, resources.GetString("dateTimePickerNabDatum.ToolTipTitle"));
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.HotTrack = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackColor = SystemColors.Control;
            this.tabPage1.Controls.Add(this.tableLayoutPanel1);
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel3, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // dropDownPanel1
            // 
            this.dropDownPanel1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownPanel1, 2);
            this.dropDownPanel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.ExpandedHeight = 246;
            this.dropDownPanel1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ExpandIcon")));
            this.dropDownPanel1.Name = "dropDownPanel1";
            this.helpProvider.SetShowHelp(this.dropDownPanel1, ((bool)(resources.GetObject("dropDownPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.Transparent;
            this.panel2.Controls.Add(this.tbZhotovitelPriloha7);
            this.panel2.Controls.Add(this.lbPriloha7);
            this.panel2.Controls.Add(this.lPredbeznySouhlas);
            this.panel2.Controls.Add(this.atbPredbeznySouhlas);
            this.panel2.Controls.Add(this.lDatumPredbeznehoSouhlasu);
            this.panel2.Controls.Add(this.dtpPredbeznySouhlas);
            this.panel2.Controls.Add(this.lIniciatorZmeny);
            this.panel2.Controls.Add(this.atbIniciatorZmeny);
            this.panel2.Controls.Add(this.cbFunkceZamest);
            this.panel2.Controls.Add(this.aTBFunkceZamest);
            this.panel2.Controls.Add(this.tbZampar12);
            this.panel2.Controls.Add(this.lDodavatel);
            this.panel2.Controls.Add(this.tbSupervize);
            this.panel2.Controls.Add(this.lProjektant);
            this.panel2.Controls.Add(this.tbInzenyr);
            this.panel2.Controls.Add(this.lDozor);
            this.panel2.Controls.Add(this.tbYamestnanecTorlador);
            this.panel2.Controls.Add(this.lSpravce);
            this.panel2.Controls.Add(this.tbSpravce);
            this.panel2.Controls.Add(this.LzamTORLADOR);
            this.panel2.Controls.Add(this.tbDozor);
            this.panel2.Controls.Add(this.lZamZBV);
            this.panel2.Controls.Add(this.tbProjektant);
            this.panel2.Controls.Add(this.lSupervize);
            this.panel2.Controls.Add(this.tbDodavatel);
            this.panel2.Controls.Add(this.LZam12);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // tbZhotovitelPriloha7
            // 
            this.tbZhotovitelPriloha7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZhotovitelPriloha7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZhotovitelPriloha7.CharacterCasing = CharacterCasing.Normal;
            this.tbZhotovitelPriloha7.EmptyORFull = true;
            resources.ApplyResources(this.tbZhotovitelPriloha7, "tbZhotovitelPriloha7");
            this.tbZhotovitelPriloha7.ForeColor = SystemColors.WindowText;
            this.tbZhotovitelPriloha7.MaxLength = 60;
            this.tbZhotovitelPriloha7.Multiline = false;
            this.tbZhotovitelPriloha7.Name = "tbZhotovitelPriloha7";
            this.tbZhotovitelPriloha7.PasswordChar = '\0';
            this.tbZhotovitelPriloha7.PovinnePole = false;
            this.tbZhotovitelPriloha7.ReadOnly = false;
            this.tbZhotovitelPriloha7.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbZhotovitelPriloha7, ((bool)(resources.GetObject("tbZhotovitelPriloha7.ShowHelp"))));
            this.tbZhotovitelPriloha7.TextAlign = HorizontalAlignment.Left;
            this.tbZhotovitelPriloha7.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbZhotovitelPriloha7, resources.GetString("tbZhotovitelPriloha7.ToolTipTitle"));
            // 
            // lbPriloha7
            // 
            resources.ApplyResources(this.lbPriloha7, "lbPriloha7");
            this.lbPriloha7.Name = "lbPriloha7";
            this.helpProvider.SetShowHelp(this.lbPriloha7, ((bool)(resources.GetObject("lbPriloha7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lbPriloha7, resources.GetString("lbPriloha7.ToolTipTitle"));
            // 
            // lPredbeznySouhlas
            // 
            resources.ApplyResources(this.lPredbeznySouhlas, "lPredbeznySouhlas");
            this.lPredbeznySouhlas.Name = "lPredbeznySouhlas";
            this.helpProvider.SetShowHelp(this.lPredbeznySouhlas, ((bool)(resources.GetObject("lPredbeznySouhlas.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lPredbeznySouhlas, resources.GetString("lPredbeznySouhlas.ToolTipTitle"));
            //
            // atbPredbeznySouhlas
            //
            this.atbPredbeznySouhlas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbPredbeznySouhlas.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbPredbeznySouhlas.CharacterCasing = CharacterCasing.Normal;
            this.atbPredbeznySouhlas.EmptyORFull = true;
            resources.ApplyResources(this.atbPredbeznySouhlas, "atbPredbeznySouhlas");
            this.atbPredbeznySouhlas.ForeColor = SystemColors.WindowText;
            this.atbPredbeznySouhlas.MaxLength = 32767;
            this.atbPredbeznySouhlas.Multiline = false;
            this.atbPredbeznySouhlas.Name = "atbPredbeznySouhlas";
            this.atbPredbeznySouhlas.PasswordChar = '\0';
            this.atbPredbeznySouhlas.PovinnePole = false;
            this.atbPredbeznySouhlas.ReadOnly = false;
            this.atbPredbeznySouhlas.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.atbPredbeznySouhlas, ((bool)(resources.GetObject("atbPredbeznySouhlas.ShowHelp"))));
            this.atbPredbeznySouhlas.TextAlign = HorizontalAlignment.Left;
            this.atbPredbeznySouhlas.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.atbPredbeznySouhlas, resources.GetString("atbPredbeznySouhlas.ToolTipTitle"));
            // 
            // lDatumPredbeznehoSouhlasu
            // 
            resources.ApplyResources(this.lDatumPredbeznehoSouhlasu, "lDatumPredbeznehoSouhlasu");
            this.lDatumPredbeznehoSouhlasu.Name = "lDatumPredbeznehoSouhlasu";
            this.helpProvider.SetShowHelp(this.lDatumPredbeznehoSouhlasu, ((bool)(resources.GetObject("lDatumPredbeznehoSouhlasu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lDatumPredbeznehoSouhlasu, resources.GetString("lDatumPredbeznehoSouhlasu.ToolTipTitle"));
            // 
            // dtpPredbeznySouhlas
            // 
            this.dtpPredbeznySouhlas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpPredbeznySouhlas.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpPredbeznySouhlas.Checked = true;
            this.dtpPredbeznySouhlas.CustomFormat = null;
            resources.ApplyResources(this.dtpPredbeznySouhlas, "dtpPredbeznySouhlas");
            this.dtpPredbeznySouhlas.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpPredbeznySouhlas.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpPredbeznySouhlas.Name = "dtpPredbeznySouhlas";
            this.dtpPredbeznySouhlas.NullValue = " ";
            this.dtpPredbeznySouhlas.PovinnePole = false;
            this.dtpPredbeznySouhlas.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtpPredbeznySouhlas, ((bool)(resources.GetObject("dtpPredbeznySouhlas.ShowHelp"))));
            this.dtpPredbeznySouhlas.TabStop = true;
            this.toolTip.SetToolTipTitle(this.dtpPredbeznySouhlas, resources.GetString("dtpPredbeznySouhlas.ToolTipTitle"));
            this.dtpPredbeznySouhlas.Value = new System.DateTime(2014, 7, 24, 0, 0, 0, 0);
            // 
            // lIniciatorZmeny
            // 
            resources.ApplyResources(this.lIniciatorZmeny, "lIniciatorZmeny");
            this.lIniciatorZmeny.Name = "lIniciatorZmeny";
            this.helpProvider.SetShowHelp(this.lIniciatorZmeny, ((bool)(resources.GetObject("lIniciatorZmeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lIniciatorZmeny, resources.GetString("lIniciatorZmeny.ToolTipTitle"));
            //
            // atbIniciatorZmeny
            //
            this.atbIniciatorZmeny.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbIniciatorZmeny.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbIniciatorZmeny.CharacterCasing = CharacterCasing.Normal;
            this.atbIniciatorZmeny.EmptyORFull = true;
            resources.ApplyResources(this.atbIniciatorZmeny, "atbIniciatorZmeny");
            this.atbIniciatorZmeny.ForeColor = SystemColors.WindowText;
            this.atbIniciatorZmeny.MaxLength = 32767;
            this.atbIniciatorZmeny.Multiline = false;
            this.atbIniciatorZmeny.Name = "atbIniciatorZmeny";
            this.atbIniciatorZmeny.PasswordChar = '\0';
            this.atbIniciatorZmeny.PovinnePole = false;
            this.atbIniciatorZmeny.ReadOnly = false;
            this.atbIniciatorZmeny.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.atbIniciatorZmeny, ((bool)(resources.GetObject("atbIniciatorZmeny.ShowHelp"))));
            this.atbIniciatorZmeny.TextAlign = HorizontalAlignment.Left;
            this.atbIniciatorZmeny.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.atbIniciatorZmeny, resources.GetString("atbIniciatorZmeny.ToolTipTitle"));
            // 
            // cbFunkceZamest
            // 
            resources.ApplyResources(this.cbFunkceZamest, "cbFunkceZamest");
            this.cbFunkceZamest.Name = "cbFunkceZamest";
            this.helpProvider.SetShowHelp(this.cbFunkceZamest, ((bool)(resources.GetObject("cbFunkceZamest.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbFunkceZamest, resources.GetString("cbFunkceZamest.ToolTipTitle"));
            //
            //aTBFunkceZamest
            //
            this.aTBFunkceZamest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aTBFunkceZamest.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aTBFunkceZamest.CharacterCasing = CharacterCasing.Normal;
            this.aTBFunkceZamest.EmptyORFull = true;
            resources.ApplyResources(this.aTBFunkceZamest, "aTBFunkceZamest");
            this.aTBFunkceZamest.ForeColor = SystemColors.WindowText;
            this.aTBFunkceZamest.MaxLength = 32767;
            this.aTBFunkceZamest.Multiline = false;
            this.aTBFunkceZamest.Name = "aTBFunkceZamest";
            this.aTBFunkceZamest.PasswordChar = '\0';
            this.aTBFunkceZamest.PovinnePole = false;
            this.aTBFunkceZamest.ReadOnly = false;
            this.aTBFunkceZamest.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aTBFunkceZamest, ((bool)(resources.GetObject("aTBFunkceZamest.ShowHelp"))));
            this.aTBFunkceZamest.TextAlign = HorizontalAlignment.Left;
            this.aTBFunkceZamest.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aTBFunkceZamest, resources.GetString("aTBFunkceZamest.ToolTipTitle"));
            // 
            // tbZampar12
            // 
            this.tbZampar12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZampar12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZampar12.CharacterCasing = CharacterCasing.Normal;
            this.tbZampar12.EmptyORFull = true;
            resources.ApplyResources(this.tbZampar12, "tbZampar12");
            this.tbZampar12.ForeColor = SystemColors.WindowText;
            this.tbZampar12.MaxLength = 32767;
            this.tbZampar12.Multiline = false;
            this.tbZampar12.Name = "tbZampar12";
            this.tbZampar12.PasswordChar = '\0';
            this.tbZampar12.PovinnePole = false;
            this.tbZampar12.ReadOnly = false;
            this.tbZampar12.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbZampar12, ((bool)(resources.GetObject("tbZampar12.ShowHelp"))));
            this.tbZampar12.TextAlign = HorizontalAlignment.Left;
            this.tbZampar12.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbZampar12, resources.GetString("tbZampar12.ToolTipTitle"));
            // 
            // lDodavatel
            // 
            resources.ApplyResources(this.lDodavatel, "lDodavatel");
            this.lDodavatel.Name = "lDodavatel";
            this.helpProvider.SetShowHelp(this.lDodavatel, ((bool)(resources.GetObject("lDodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lDodavatel, resources.GetString("lDodavatel.ToolTipTitle"));
            // 
            // tbSupervize
            // 
            this.tbSupervize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSupervize.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSupervize.CharacterCasing = CharacterCasing.Normal;
            this.tbSupervize.EmptyORFull = true;
            resources.ApplyResources(this.tbSupervize, "tbSupervize");
            this.tbSupervize.ForeColor = SystemColors.WindowText;
            this.tbSupervize.MaxLength = 32767;
            this.tbSupervize.Multiline = false;
            this.tbSupervize.Name = "tbSupervize";
            this.tbSupervize.PasswordChar = '\0';
            this.tbSupervize.PovinnePole = false;
            this.tbSupervize.ReadOnly = false;
            this.tbSupervize.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbSupervize, ((bool)(resources.GetObject("tbSupervize.ShowHelp"))));
            this.tbSupervize.TextAlign = HorizontalAlignment.Left;
            this.tbSupervize.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbSupervize, resources.GetString("tbSupervize.ToolTipTitle"));
            // 
            // lProjektant
            // 
            resources.ApplyResources(this.lProjektant, "lProjektant");
            this.lProjektant.Name = "lProjektant";
            this.helpProvider.SetShowHelp(this.lProjektant, ((bool)(resources.GetObject("lProjektant.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lProjektant, resources.GetString("lProjektant.ToolTipTitle"));
            // 
            // tbInzenyr
            // 
            this.tbInzenyr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbInzenyr.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbInzenyr.CharacterCasing = CharacterCasing.Normal;
            this.tbInzenyr.EmptyORFull = true;
            resources.ApplyResources(this.tbInzenyr, "tbInzenyr");
            this.tbInzenyr.ForeColor = SystemColors.WindowText;
            this.tbInzenyr.MaxLength = 32767;
            this.tbInzenyr.Multiline = false;
            this.tbInzenyr.Name = "tbInzenyr";
            this.tbInzenyr.PasswordChar = '\0';
            this.tbInzenyr.PovinnePole = false;
            this.tbInzenyr.ReadOnly = false;
            this.tbInzenyr.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbInzenyr, ((bool)(resources.GetObject("tbInzenyr.ShowHelp"))));
            this.tbInzenyr.TextAlign = HorizontalAlignment.Left;
            this.tbInzenyr.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbInzenyr, resources.GetString("tbInzenyr.ToolTipTitle"));
            // 
            // lDozor
            // 
            resources.ApplyResources(this.lDozor, "lDozor");
            this.lDozor.Name = "lDozor";
            this.helpProvider.SetShowHelp(this.lDozor, ((bool)(resources.GetObject("lDozor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lDozor, resources.GetString("lDozor.ToolTipTitle"));
            // 
            // tbYamestnanecTorlador
            // 
            this.tbYamestnanecTorlador.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbYamestnanecTorlador.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbYamestnanecTorlador.CharacterCasing = CharacterCasing.Normal;
            this.tbYamestnanecTorlador.EmptyORFull = true;
            resources.ApplyResources(this.tbYamestnanecTorlador, "tbYamestnanecTorlador");
            this.tbYamestnanecTorlador.ForeColor = SystemColors.WindowText;
            this.tbYamestnanecTorlador.MaxLength = 32767;
            this.tbYamestnanecTorlador.Multiline = false;
            this.tbYamestnanecTorlador.Name = "tbYamestnanecTorlador";
            this.tbYamestnanecTorlador.PasswordChar = '\0';
            this.tbYamestnanecTorlador.PovinnePole = false;
            this.tbYamestnanecTorlador.ReadOnly = false;
            this.tbYamestnanecTorlador.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbYamestnanecTorlador, ((bool)(resources.GetObject("tbYamestnanecTorlador.ShowHelp"))));
            this.tbYamestnanecTorlador.TextAlign = HorizontalAlignment.Left;
            this.tbYamestnanecTorlador.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbYamestnanecTorlador, resources.GetString("tbYamestnanecTorlador.ToolTipTitle"));
            // 
            // lSpravce
            // 
            resources.ApplyResources(this.lSpravce, "lSpravce");
            this.lSpravce.Name = "lSpravce";
            this.helpProvider.SetShowHelp(this.lSpravce, ((bool)(resources.GetObject("lSpravce.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lSpravce, resources.GetString("lSpravce.ToolTipTitle"));
            // 
            // tbSpravce
            // 
            this.tbSpravce.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSpravce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSpravce.CharacterCasing = CharacterCasing.Normal;
            this.tbSpravce.EmptyORFull = true;
            resources.ApplyResources(this.tbSpravce, "tbSpravce");
            this.tbSpravce.ForeColor = SystemColors.WindowText;
            this.tbSpravce.MaxLength = 32767;
            this.tbSpravce.Multiline = false;
            this.tbSpravce.Name = "tbSpravce";
            this.tbSpravce.PasswordChar = '\0';
            this.tbSpravce.PovinnePole = false;
            this.tbSpravce.ReadOnly = false;
            this.tbSpravce.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbSpravce, ((bool)(resources.GetObject("tbSpravce.ShowHelp"))));
            this.tbSpravce.TextAlign = HorizontalAlignment.Left;
            this.tbSpravce.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbSpravce, resources.GetString("tbSpravce.ToolTipTitle"));
            // 
            // LzamTORLADOR
            // 
            resources.ApplyResources(this.LzamTORLADOR, "LzamTORLADOR");
            this.LzamTORLADOR.Name = "LzamTORLADOR";
            this.helpProvider.SetShowHelp(this.LzamTORLADOR, ((bool)(resources.GetObject("LzamTORLADOR.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.LzamTORLADOR, resources.GetString("LzamTORLADOR.ToolTipTitle"));
            // 
            // tbDozor
            // 
            this.tbDozor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbDozor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbDozor.CharacterCasing = CharacterCasing.Normal;
            this.tbDozor.EmptyORFull = true;
            resources.ApplyResources(this.tbDozor, "tbDozor");
            this.tbDozor.ForeColor = SystemColors.WindowText;
            this.tbDozor.MaxLength = 32767;
            this.tbDozor.Multiline = false;
            this.tbDozor.Name = "tbDozor";
            this.tbDozor.PasswordChar = '\0';
            this.tbDozor.PovinnePole = false;
            this.tbDozor.ReadOnly = false;
            this.tbDozor.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbDozor, ((bool)(resources.GetObject("tbDozor.ShowHelp"))));
            this.tbDozor.TextAlign = HorizontalAlignment.Left;
            this.tbDozor.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbDozor, resources.GetString("tbDozor.ToolTipTitle"));
            // 
            // lZamZBV
            // 
            resources.ApplyResources(this.lZamZBV, "lZamZBV");
            this.lZamZBV.Name = "lZamZBV";
            this.helpProvider.SetShowHelp(this.lZamZBV, ((bool)(resources.GetObject("lZamZBV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lZamZBV, resources.GetString("lZamZBV.ToolTipTitle"));
            // 
            // tbProjektant
            // 
            this.tbProjektant.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbProjektant.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbProjektant.CharacterCasing = CharacterCasing.Normal;
            this.tbProjektant.EmptyORFull = true;
            resources.ApplyResources(this.tbProjektant, "tbProjektant");
            this.tbProjektant.ForeColor = SystemColors.WindowText;
            this.tbProjektant.MaxLength = 32767;
            this.tbProjektant.Multiline = false;
            this.tbProjektant.Name = "tbProjektant";
            this.tbProjektant.PasswordChar = '\0';
            this.tbProjektant.PovinnePole = false;
            this.tbProjektant.ReadOnly = false;
            this.tbProjektant.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbProjektant, ((bool)(resources.GetObject("tbProjektant.ShowHelp"))));
            this.tbProjektant.TextAlign = HorizontalAlignment.Left;
            this.tbProjektant.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbProjektant, resources.GetString("tbProjektant.ToolTipTitle"));
            // 
            // lSupervize
            // 
            resources.ApplyResources(this.lSupervize, "lSupervize");
            this.lSupervize.Name = "lSupervize";
            this.helpProvider.SetShowHelp(this.lSupervize, ((bool)(resources.GetObject("lSupervize.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lSupervize, resources.GetString("lSupervize.ToolTipTitle"));
            // 
            // tbDodavatel
            // 
            this.tbDodavatel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbDodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbDodavatel.CharacterCasing = CharacterCasing.Normal;
            this.tbDodavatel.EmptyORFull = true;
            resources.ApplyResources(this.tbDodavatel, "tbDodavatel");
            this.tbDodavatel.ForeColor = SystemColors.WindowText;
            this.tbDodavatel.MaxLength = 32767;
            this.tbDodavatel.Multiline = false;
            this.tbDodavatel.Name = "tbDodavatel";
            this.tbDodavatel.PasswordChar = '\0';
            this.tbDodavatel.PovinnePole = false;
            this.tbDodavatel.ReadOnly = false;
            this.tbDodavatel.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbDodavatel, ((bool)(resources.GetObject("tbDodavatel.ShowHelp"))));
            this.tbDodavatel.TextAlign = HorizontalAlignment.Left;
            this.tbDodavatel.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbDodavatel, resources.GetString("tbDodavatel.ToolTipTitle"));
            // 
            // LZam12
            // 
            resources.ApplyResources(this.LZam12, "LZam12");
            this.LZam12.Name = "LZam12";
            this.helpProvider.SetShowHelp(this.LZam12, ((bool)(resources.GetObject("LZam12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.LZam12, resources.GetString("LZam12.ToolTipTitle"));
            // 
            // dropDownPanel2
            // 
            this.dropDownPanel2.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel2.ActionIcon")));
            this.dropDownPanel2.Controls.Add(this.panel3);
            resources.ApplyResources(this.dropDownPanel2, "dropDownPanel2");
            this.dropDownPanel2.ExpandedHeight = 182;
            this.dropDownPanel2.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel2.ExpandIcon")));
            this.dropDownPanel2.Name = "dropDownPanel2";
            this.helpProvider.SetShowHelp(this.dropDownPanel2, ((bool)(resources.GetObject("dropDownPanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel2, resources.GetString("dropDownPanel2.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.Transparent;
            this.panel3.Controls.Add(this.label18);
            this.panel3.Controls.Add(this.aspEdbComboFENMEREN);
            this.panel3.Controls.Add(this.labelZadVypracoval);
            this.panel3.Controls.Add(this.textBoxZadVypracoval);
            this.panel3.Controls.Add(this.textBoxNabVypracoval);
            this.panel3.Controls.Add(this.labelZadDatum);
            this.panel3.Controls.Add(this.c1DateEditNabidDatum);
            this.panel3.Controls.Add(this.labelNabVypracoval);
            this.panel3.Controls.Add(this.c1DateEditZadDatum);
            this.panel3.Controls.Add(this.labelNabDatum);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            this.helpProvider.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label18, resources.GetString("label18.ToolTipTitle"));
            // 
            // aspEdbComboFENMEREN
            // 
            this.aspEdbComboFENMEREN.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.aspEdbComboFENMEREN, "aspEdbComboFENMEREN");
            this.aspEdbComboFENMEREN.Name = "aspEdbComboFENMEREN";
            this.helpProvider.SetShowHelp(this.aspEdbComboFENMEREN, ((bool)(resources.GetObject("aspEdbComboFENMEREN.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspEdbComboFENMEREN, resources.GetString("aspEdbComboFENMEREN.ToolTipTitle"));
            // 
            // dropDownPanel3
            // 
            this.dropDownPanel3.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ActionIcon")));
            this.dropDownPanel3.Controls.Add(this.panel4);
            resources.ApplyResources(this.dropDownPanel3, "dropDownPanel3");
            this.dropDownPanel3.ExpandedHeight = 182;
            this.dropDownPanel3.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ExpandIcon")));
            this.dropDownPanel3.Name = "dropDownPanel3";
            this.helpProvider.SetShowHelp(this.dropDownPanel3, ((bool)(resources.GetObject("dropDownPanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel3, resources.GetString("dropDownPanel3.ToolTipTitle"));
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.Transparent;
            this.panel4.Controls.Add(this.lAktivita);
            this.panel4.Controls.Add(this.aspEdbComboAktivita);
            this.panel4.Controls.Add(this.label11);
            this.panel4.Controls.Add(this.labelDZ);
            this.panel4.Controls.Add(this.aspEdbComboCenovaUroven);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.cmbTypCeny);
            this.panel4.Controls.Add(this.labelSazba);
            this.panel4.Controls.Add(this.aspeDbComboSeznamDZ);
            this.panel4.Controls.Add(this.comboBoxSazba);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // lAktivita
            // 
            resources.ApplyResources(this.lAktivita, "lAktivita");
            this.lAktivita.Name = "lAktivita";
            this.helpProvider.SetShowHelp(this.lAktivita, ((bool)(resources.GetObject("lAktivita.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lAktivita, resources.GetString("lAktivita.ToolTipTitle"));
            // 
            // aspEdbComboAktivita
            // 
            this.aspEdbComboAktivita.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.aspEdbComboAktivita, "aspEdbComboAktivita");
            this.aspEdbComboAktivita.Name = "aspEdbComboAktivita";
            this.helpProvider.SetShowHelp(this.aspEdbComboAktivita, ((bool)(resources.GetObject("aspEdbComboAktivita.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspEdbComboAktivita, resources.GetString("aspEdbComboAktivita.ToolTipTitle"));
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackColor = SystemColors.Control;
            this.tabPage2.Controls.Add(this.tableLayoutPanel2);
            this.tabPage2.Name = "tabPage2";
            this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.ExPanelMereni, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.aspeSdruzeni, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.dropDownPanel4, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.dropDownPanel5, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.dropDownPanel6, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.dropDownPanel7, 1, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTipTitle"));
            // 
            // ExPanelMereni
            // 
            this.ExPanelMereni.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("ExPanelMereni.ActionIcon")));
            this.ExPanelMereni.Controls.Add(this.panel10);
            resources.ApplyResources(this.ExPanelMereni, "ExPanelMereni");
            this.ExPanelMereni.ExpandedHeight = 68;
            this.ExPanelMereni.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("ExPanelMereni.ExpandIcon")));
            this.ExPanelMereni.HeaderTextColor = Color.Black;
            this.ExPanelMereni.Name = "ExPanelMereni";
            this.helpProvider.SetShowHelp(this.ExPanelMereni, ((bool)(resources.GetObject("ExPanelMereni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ExPanelMereni, resources.GetString("ExPanelMereni.ToolTipTitle"));
            // 
            // panel10
            // 
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Controls.Add(this.label42);
            this.panel10.Controls.Add(this.tbMereniSpravce);
            this.panel10.Controls.Add(this.tbMereniZhotovitel);
            this.panel10.Controls.Add(this.label44);
            this.panel10.Name = "panel10";
            this.helpProvider.SetShowHelp(this.panel10, ((bool)(resources.GetObject("panel10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel10, resources.GetString("panel10.ToolTipTitle"));
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            this.helpProvider.SetShowHelp(this.label42, ((bool)(resources.GetObject("label42.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label42, resources.GetString("label42.ToolTipTitle"));
            // 
            // tbMereniSpravce
            // 
            this.tbMereniSpravce.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbMereniSpravce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbMereniSpravce.CharacterCasing = CharacterCasing.Normal;
            this.tbMereniSpravce.EmptyORFull = true;
            resources.ApplyResources(this.tbMereniSpravce, "tbMereniSpravce");
            this.tbMereniSpravce.ForeColor = SystemColors.WindowText;
            this.tbMereniSpravce.MaxLength = 60;
            this.tbMereniSpravce.Multiline = false;
            this.tbMereniSpravce.Name = "tbMereniSpravce";
            this.tbMereniSpravce.PasswordChar = '\0';
            this.tbMereniSpravce.PovinnePole = false;
            this.tbMereniSpravce.ReadOnly = false;
            this.tbMereniSpravce.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbMereniSpravce, ((bool)(resources.GetObject("tbMereniSpravce.ShowHelp"))));
            this.tbMereniSpravce.TextAlign = HorizontalAlignment.Left;
            this.tbMereniSpravce.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbMereniSpravce, resources.GetString("tbMereniSpravce.ToolTipTitle"));
            // 
            // tbMereniZhotovitel
            // 
            this.tbMereniZhotovitel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbMereniZhotovitel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbMereniZhotovitel.CharacterCasing = CharacterCasing.Normal;
            this.tbMereniZhotovitel.EmptyORFull = true;
            resources.ApplyResources(this.tbMereniZhotovitel, "tbMereniZhotovitel");
            this.tbMereniZhotovitel.ForeColor = SystemColors.WindowText;
            this.tbMereniZhotovitel.MaxLength = 60;
            this.tbMereniZhotovitel.Multiline = false;
            this.tbMereniZhotovitel.Name = "tbMereniZhotovitel";
            this.tbMereniZhotovitel.PasswordChar = '\0';
            this.tbMereniZhotovitel.PovinnePole = false;
            this.tbMereniZhotovitel.ReadOnly = false;
            this.tbMereniZhotovitel.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbMereniZhotovitel, ((bool)(resources.GetObject("tbMereniZhotovitel.ShowHelp"))));
            this.tbMereniZhotovitel.TextAlign = HorizontalAlignment.Left;
            this.tbMereniZhotovitel.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbMereniZhotovitel, resources.GetString("tbMereniZhotovitel.ToolTipTitle"));
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            this.helpProvider.SetShowHelp(this.label44, ((bool)(resources.GetObject("label44.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label44, resources.GetString("label44.ToolTipTitle"));
            // 
            // aspeSdruzeni
            // 
            this.aspeSdruzeni.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeSdruzeni.ActionIcon")));
            this.aspeSdruzeni.Controls.Add(this.panel9);
            resources.ApplyResources(this.aspeSdruzeni, "aspeSdruzeni");
            this.aspeSdruzeni.ExpandedHeight = 97;
            this.aspeSdruzeni.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeSdruzeni.ExpandIcon")));
            this.aspeSdruzeni.Name = "aspeSdruzeni";
            this.helpProvider.SetShowHelp(this.aspeSdruzeni, ((bool)(resources.GetObject("aspeSdruzeni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeSdruzeni, resources.GetString("aspeSdruzeni.ToolTipTitle"));
            // 
            // panel9
            // 
            this.panel9.BackColor = Color.White;
            this.panel9.Controls.Add(this.rbTechnObj);
            this.panel9.Controls.Add(this.rbDeleniProc);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            this.helpProvider.SetShowHelp(this.panel9, ((bool)(resources.GetObject("panel9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel9, resources.GetString("panel9.ToolTipTitle"));
            // 
            // rbTechnObj
            // 
            this.rbTechnObj.Checked = true;
            resources.ApplyResources(this.rbTechnObj, "rbTechnObj");
            this.rbTechnObj.Name = "rbTechnObj";
            this.helpProvider.SetShowHelp(this.rbTechnObj, ((bool)(resources.GetObject("rbTechnObj.ShowHelp"))));
            this.rbTechnObj.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbTechnObj, resources.GetString("rbTechnObj.ToolTipTitle"));
            // 
            // rbDeleniProc
            // 
            resources.ApplyResources(this.rbDeleniProc, "rbDeleniProc");
            this.rbDeleniProc.Name = "rbDeleniProc";
            this.helpProvider.SetShowHelp(this.rbDeleniProc, ((bool)(resources.GetObject("rbDeleniProc.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbDeleniProc, resources.GetString("rbDeleniProc.ToolTipTitle"));
            // 
            // dropDownPanel4
            // 
            this.dropDownPanel4.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel4.ActionIcon")));
            this.dropDownPanel4.Controls.Add(this.panel5);
            resources.ApplyResources(this.dropDownPanel4, "dropDownPanel4");
            this.dropDownPanel4.ExpandedHeight = 125;
            this.dropDownPanel4.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel4.ExpandIcon")));
            this.dropDownPanel4.Name = "dropDownPanel4";
            this.helpProvider.SetShowHelp(this.dropDownPanel4, ((bool)(resources.GetObject("dropDownPanel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel4, resources.GetString("dropDownPanel4.ToolTipTitle"));
            // 
            // panel5
            // 
            this.panel5.BackColor = Color.Transparent;
            this.panel5.Controls.Add(this.label10);
            this.panel5.Controls.Add(this.textBoxZaZhotovitele);
            this.panel5.Controls.Add(this.textBoxFunkceZaObjednatele);
            this.panel5.Controls.Add(this.label2);
            this.panel5.Controls.Add(this.textBoxFunkceZaZhotovitele);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Controls.Add(this.label9);
            this.panel5.Controls.Add(this.label4);
            this.panel5.Controls.Add(this.textBoxKde);
            this.panel5.Controls.Add(this.textBoxZaObjednatele);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // textBoxZaZhotovitele
            // 
            this.textBoxZaZhotovitele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZaZhotovitele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZaZhotovitele.CharacterCasing = CharacterCasing.Normal;
            this.textBoxZaZhotovitele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxZaZhotovitele, "textBoxZaZhotovitele");
            this.textBoxZaZhotovitele.ForeColor = SystemColors.WindowText;
            this.textBoxZaZhotovitele.MaxLength = 32767;
            this.textBoxZaZhotovitele.Multiline = false;
            this.textBoxZaZhotovitele.Name = "textBoxZaZhotovitele";
            this.textBoxZaZhotovitele.PasswordChar = '\0';
            this.textBoxZaZhotovitele.PovinnePole = false;
            this.textBoxZaZhotovitele.ReadOnly = false;
            this.textBoxZaZhotovitele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxZaZhotovitele, ((bool)(resources.GetObject("textBoxZaZhotovitele.ShowHelp"))));
            this.textBoxZaZhotovitele.TextAlign = HorizontalAlignment.Left;
            this.textBoxZaZhotovitele.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxZaZhotovitele, resources.GetString("textBoxZaZhotovitele.ToolTipTitle"));
            // 
            // textBoxFunkceZaObjednatele
            // 
            this.textBoxFunkceZaObjednatele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxFunkceZaObjednatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxFunkceZaObjednatele.CharacterCasing = CharacterCasing.Normal;
            this.textBoxFunkceZaObjednatele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxFunkceZaObjednatele, "textBoxFunkceZaObjednatele");
            this.textBoxFunkceZaObjednatele.ForeColor = SystemColors.WindowText;
            this.textBoxFunkceZaObjednatele.MaxLength = 32767;
            this.textBoxFunkceZaObjednatele.Multiline = false;
            this.textBoxFunkceZaObjednatele.Name = "textBoxFunkceZaObjednatele";
            this.textBoxFunkceZaObjednatele.PasswordChar = '\0';
            this.textBoxFunkceZaObjednatele.PovinnePole = false;
            this.textBoxFunkceZaObjednatele.ReadOnly = false;
            this.textBoxFunkceZaObjednatele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxFunkceZaObjednatele, ((bool)(resources.GetObject("textBoxFunkceZaObjednatele.ShowHelp"))));
            this.textBoxFunkceZaObjednatele.TextAlign = HorizontalAlignment.Left;
            this.textBoxFunkceZaObjednatele.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxFunkceZaObjednatele, resources.GetString("textBoxFunkceZaObjednatele.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // textBoxFunkceZaZhotovitele
            // 
            this.textBoxFunkceZaZhotovitele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxFunkceZaZhotovitele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxFunkceZaZhotovitele.CharacterCasing = CharacterCasing.Normal;
            this.textBoxFunkceZaZhotovitele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxFunkceZaZhotovitele, "textBoxFunkceZaZhotovitele");
            this.textBoxFunkceZaZhotovitele.ForeColor = SystemColors.WindowText;
            this.textBoxFunkceZaZhotovitele.MaxLength = 32767;
            this.textBoxFunkceZaZhotovitele.Multiline = false;
            this.textBoxFunkceZaZhotovitele.Name = "textBoxFunkceZaZhotovitele";
            this.textBoxFunkceZaZhotovitele.PasswordChar = '\0';
            this.textBoxFunkceZaZhotovitele.PovinnePole = false;
            this.textBoxFunkceZaZhotovitele.ReadOnly = false;
            this.textBoxFunkceZaZhotovitele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxFunkceZaZhotovitele, ((bool)(resources.GetObject("textBoxFunkceZaZhotovitele.ShowHelp"))));
            this.textBoxFunkceZaZhotovitele.TextAlign = HorizontalAlignment.Left;
            this.textBoxFunkceZaZhotovitele.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxFunkceZaZhotovitele, resources.GetString("textBoxFunkceZaZhotovitele.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // textBoxKde
            // 
            this.textBoxKde.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxKde.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxKde.CharacterCasing = CharacterCasing.Normal;
            this.textBoxKde.EmptyORFull = true;
            resources.ApplyResources(this.textBoxKde, "textBoxKde");
            this.textBoxKde.ForeColor = SystemColors.WindowText;
            this.textBoxKde.MaxLength = 32767;
            this.textBoxKde.Multiline = false;
            this.textBoxKde.Name = "textBoxKde";
            this.textBoxKde.PasswordChar = '\0';
            this.textBoxKde.PovinnePole = false;
            this.textBoxKde.ReadOnly = false;
            this.textBoxKde.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxKde, ((bool)(resources.GetObject("textBoxKde.ShowHelp"))));
            this.textBoxKde.TextAlign = HorizontalAlignment.Left;
            this.textBoxKde.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxKde, resources.GetString("textBoxKde.ToolTipTitle"));
            // 
            // textBoxZaObjednatele
            // 
            this.textBoxZaObjednatele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZaObjednatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZaObjednatele.CharacterCasing = CharacterCasing.Normal;
            this.textBoxZaObjednatele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxZaObjednatele, "textBoxZaObjednatele");
            this.textBoxZaObjednatele.ForeColor = SystemColors.WindowText;
            this.textBoxZaObjednatele.MaxLength = 32767;
            this.textBoxZaObjednatele.Multiline = false;
            this.textBoxZaObjednatele.Name = "textBoxZaObjednatele";
            this.textBoxZaObjednatele.PasswordChar = '\0';
            this.textBoxZaObjednatele.PovinnePole = false;
            this.textBoxZaObjednatele.ReadOnly = false;
            this.textBoxZaObjednatele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxZaObjednatele, ((bool)(resources.GetObject("textBoxZaObjednatele.ShowHelp"))));
            this.textBoxZaObjednatele.TextAlign = HorizontalAlignment.Left;
            this.textBoxZaObjednatele.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxZaObjednatele, resources.GetString("textBoxZaObjednatele.ToolTipTitle"));
            // 
            // dropDownPanel5
            // 
            this.dropDownPanel5.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel5.ActionIcon")));
            this.dropDownPanel5.Controls.Add(this.panel6);
            resources.ApplyResources(this.dropDownPanel5, "dropDownPanel5");
            this.dropDownPanel5.ExpandedHeight = 97;
            this.dropDownPanel5.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel5.ExpandIcon")));
            this.dropDownPanel5.Name = "dropDownPanel5";
            this.helpProvider.SetShowHelp(this.dropDownPanel5, ((bool)(resources.GetObject("dropDownPanel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel5, resources.GetString("dropDownPanel5.ToolTipTitle"));
            // 
            // panel6
            // 
            this.panel6.BackColor = Color.Transparent;
            this.panel6.Controls.Add(this.label12);
            this.panel6.Controls.Add(this.label15);
            this.panel6.Controls.Add(this.textBoxPolCerpFunkceZaObjednatele);
            this.panel6.Controls.Add(this.label14);
            this.panel6.Controls.Add(this.textBoxPolCerpFunkceZaZhotovitele);
            this.panel6.Controls.Add(this.textBoxPolCerpZaZhotovitele);
            this.panel6.Controls.Add(this.label13);
            this.panel6.Controls.Add(this.textBoxPolCerpZaObjednatele);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.helpProvider.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.helpProvider.SetShowHelp(this.label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label12, resources.GetString("label12.ToolTipTitle"));
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
            // 
            // textBoxPolCerpFunkceZaObjednatele
            // 
            this.textBoxPolCerpFunkceZaObjednatele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpFunkceZaObjednatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpFunkceZaObjednatele.CharacterCasing = CharacterCasing.Normal;
            this.textBoxPolCerpFunkceZaObjednatele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPolCerpFunkceZaObjednatele, "textBoxPolCerpFunkceZaObjednatele");
            this.textBoxPolCerpFunkceZaObjednatele.ForeColor = SystemColors.WindowText;
            this.textBoxPolCerpFunkceZaObjednatele.MaxLength = 32767;
            this.textBoxPolCerpFunkceZaObjednatele.Multiline = false;
            this.textBoxPolCerpFunkceZaObjednatele.Name = "textBoxPolCerpFunkceZaObjednatele";
            this.textBoxPolCerpFunkceZaObjednatele.PasswordChar = '\0';
            this.textBoxPolCerpFunkceZaObjednatele.PovinnePole = false;
            this.textBoxPolCerpFunkceZaObjednatele.ReadOnly = false;
            this.textBoxPolCerpFunkceZaObjednatele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPolCerpFunkceZaObjednatele, ((bool)(resources.GetObject("textBoxPolCerpFunkceZaObjednatele.ShowHelp"))));
            this.textBoxPolCerpFunkceZaObjednatele.TextAlign = HorizontalAlignment.Left;
            this.textBoxPolCerpFunkceZaObjednatele.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPolCerpFunkceZaObjednatele, resources.GetString("textBoxPolCerpFunkceZaObjednatele.ToolTipTitle"));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.helpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label14, resources.GetString("label14.ToolTipTitle"));
            // 
            // textBoxPolCerpFunkceZaZhotovitele
            // 
            this.textBoxPolCerpFunkceZaZhotovitele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpFunkceZaZhotovitele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpFunkceZaZhotovitele.CharacterCasing = CharacterCasing.Normal;
            this.textBoxPolCerpFunkceZaZhotovitele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPolCerpFunkceZaZhotovitele, "textBoxPolCerpFunkceZaZhotovitele");
            this.textBoxPolCerpFunkceZaZhotovitele.ForeColor = SystemColors.WindowText;
            this.textBoxPolCerpFunkceZaZhotovitele.MaxLength = 32767;
            this.textBoxPolCerpFunkceZaZhotovitele.Multiline = false;
            this.textBoxPolCerpFunkceZaZhotovitele.Name = "textBoxPolCerpFunkceZaZhotovitele";
            this.textBoxPolCerpFunkceZaZhotovitele.PasswordChar = '\0';
            this.textBoxPolCerpFunkceZaZhotovitele.PovinnePole = false;
            this.textBoxPolCerpFunkceZaZhotovitele.ReadOnly = false;
            this.textBoxPolCerpFunkceZaZhotovitele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPolCerpFunkceZaZhotovitele, ((bool)(resources.GetObject("textBoxPolCerpFunkceZaZhotovitele.ShowHelp"))));
            this.textBoxPolCerpFunkceZaZhotovitele.TextAlign = HorizontalAlignment.Left;
            this.textBoxPolCerpFunkceZaZhotovitele.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPolCerpFunkceZaZhotovitele, resources.GetString("textBoxPolCerpFunkceZaZhotovitele.ToolTipTitle"));
            // 
            // textBoxPolCerpZaZhotovitele
            // 
            this.textBoxPolCerpZaZhotovitele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpZaZhotovitele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpZaZhotovitele.CharacterCasing = CharacterCasing.Normal;
            this.textBoxPolCerpZaZhotovitele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPolCerpZaZhotovitele, "textBoxPolCerpZaZhotovitele");
            this.textBoxPolCerpZaZhotovitele.ForeColor = SystemColors.WindowText;
            this.textBoxPolCerpZaZhotovitele.MaxLength = 32767;
            this.textBoxPolCerpZaZhotovitele.Multiline = false;
            this.textBoxPolCerpZaZhotovitele.Name = "textBoxPolCerpZaZhotovitele";
            this.textBoxPolCerpZaZhotovitele.PasswordChar = '\0';
            this.textBoxPolCerpZaZhotovitele.PovinnePole = false;
            this.textBoxPolCerpZaZhotovitele.ReadOnly = false;
            this.textBoxPolCerpZaZhotovitele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPolCerpZaZhotovitele, ((bool)(resources.GetObject("textBoxPolCerpZaZhotovitele.ShowHelp"))));
            this.textBoxPolCerpZaZhotovitele.TextAlign = HorizontalAlignment.Left;
            this.textBoxPolCerpZaZhotovitele.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPolCerpZaZhotovitele, resources.GetString("textBoxPolCerpZaZhotovitele.ToolTipTitle"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.helpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label13, resources.GetString("label13.ToolTipTitle"));
            // 
            // textBoxPolCerpZaObjednatele
            // 
            this.textBoxPolCerpZaObjednatele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpZaObjednatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpZaObjednatele.CharacterCasing = CharacterCasing.Normal;
            this.textBoxPolCerpZaObjednatele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPolCerpZaObjednatele, "textBoxPolCerpZaObjednatele");
            this.textBoxPolCerpZaObjednatele.ForeColor = SystemColors.WindowText;
            this.textBoxPolCerpZaObjednatele.MaxLength = 32767;
            this.textBoxPolCerpZaObjednatele.Multiline = false;
            this.textBoxPolCerpZaObjednatele.Name = "textBoxPolCerpZaObjednatele";
            this.textBoxPolCerpZaObjednatele.PasswordChar = '\0';
            this.textBoxPolCerpZaObjednatele.PovinnePole = false;
            this.textBoxPolCerpZaObjednatele.ReadOnly = false;
            this.textBoxPolCerpZaObjednatele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPolCerpZaObjednatele, ((bool)(resources.GetObject("textBoxPolCerpZaObjednatele.ShowHelp"))));
            this.textBoxPolCerpZaObjednatele.TextAlign = HorizontalAlignment.Left;
            this.textBoxPolCerpZaObjednatele.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPolCerpZaObjednatele, resources.GetString("textBoxPolCerpZaObjednatele.ToolTipTitle"));
            // 
            // dropDownPanel6
            // 
            this.dropDownPanel6.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel6.ActionIcon")));
            this.dropDownPanel6.Controls.Add(this.panel7);
            resources.ApplyResources(this.dropDownPanel6, "dropDownPanel6");
            this.dropDownPanel6.ExpandedHeight = 97;
            this.dropDownPanel6.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel6.ExpandIcon")));
            this.dropDownPanel6.Name = "dropDownPanel6";
            this.helpProvider.SetShowHelp(this.dropDownPanel6, ((bool)(resources.GetObject("dropDownPanel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel6, resources.GetString("dropDownPanel6.ToolTipTitle"));
            // 
            // panel7
            // 
            this.panel7.BackColor = Color.Transparent;
            this.panel7.Controls.Add(this.ucAutoLookUpTextBox_Partneri);
            this.panel7.Controls.Add(this.label8);
            this.panel7.Controls.Add(this.label5);
            this.panel7.Controls.Add(this.label7);
            this.panel7.Controls.Add(this.tbFunkce);
            this.panel7.Controls.Add(this.tbPopisFunkce);
            this.panel7.Controls.Add(this.label6);
            this.panel7.Controls.Add(this.tbJmeno);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            this.helpProvider.SetShowHelp(this.panel7, ((bool)(resources.GetObject("panel7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel7, resources.GetString("panel7.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBox_Partneri
            // 
            this.ucAutoLookUpTextBox_Partneri.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox_Partneri.ExpressionFilter = null;
            this.ucAutoLookUpTextBox_Partneri.FirstBoxWidth = 100;
            resources.ApplyResources(this.ucAutoLookUpTextBox_Partneri, "ucAutoLookUpTextBox_Partneri");
            this.ucAutoLookUpTextBox_Partneri.Name = "ucAutoLookUpTextBox_Partneri";
            this.ucAutoLookUpTextBox_Partneri.ReadOnly = false;
            this.ucAutoLookUpTextBox_Partneri.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox_Partneri.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox_Partneri, ((bool)(resources.GetObject("ucAutoLookUpTextBox_Partneri.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox_Partneri, resources.GetString("ucAutoLookUpTextBox_Partneri.ToolTipTitle"));
            this.ucAutoLookUpTextBox_Partneri.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partneri;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // tbFunkce
            // 
            this.tbFunkce.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbFunkce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbFunkce.CharacterCasing = CharacterCasing.Normal;
            this.tbFunkce.EmptyORFull = true;
            resources.ApplyResources(this.tbFunkce, "tbFunkce");
            this.tbFunkce.ForeColor = SystemColors.WindowText;
            this.tbFunkce.MaxLength = 32767;
            this.tbFunkce.Multiline = false;
            this.tbFunkce.Name = "tbFunkce";
            this.tbFunkce.PasswordChar = '\0';
            this.tbFunkce.PovinnePole = false;
            this.tbFunkce.ReadOnly = false;
            this.tbFunkce.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbFunkce, ((bool)(resources.GetObject("tbFunkce.ShowHelp"))));
            this.tbFunkce.TextAlign = HorizontalAlignment.Left;
            this.tbFunkce.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbFunkce, resources.GetString("tbFunkce.ToolTipTitle"));
            // 
            // tbPopisFunkce
            // 
            this.tbPopisFunkce.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPopisFunkce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPopisFunkce.CharacterCasing = CharacterCasing.Normal;
            this.tbPopisFunkce.EmptyORFull = true;
            resources.ApplyResources(this.tbPopisFunkce, "tbPopisFunkce");
            this.tbPopisFunkce.ForeColor = SystemColors.WindowText;
            this.tbPopisFunkce.MaxLength = 32767;
            this.tbPopisFunkce.Multiline = false;
            this.tbPopisFunkce.Name = "tbPopisFunkce";
            this.tbPopisFunkce.PasswordChar = '\0';
            this.tbPopisFunkce.PovinnePole = false;
            this.tbPopisFunkce.ReadOnly = false;
            this.tbPopisFunkce.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbPopisFunkce, ((bool)(resources.GetObject("tbPopisFunkce.ShowHelp"))));
            this.tbPopisFunkce.TextAlign = HorizontalAlignment.Left;
            this.tbPopisFunkce.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbPopisFunkce, resources.GetString("tbPopisFunkce.ToolTipTitle"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // tbJmeno
            // 
            this.tbJmeno.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJmeno.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJmeno.CharacterCasing = CharacterCasing.Normal;
            this.tbJmeno.EmptyORFull = true;
            resources.ApplyResources(this.tbJmeno, "tbJmeno");
            this.tbJmeno.ForeColor = SystemColors.WindowText;
            this.tbJmeno.MaxLength = 32767;
            this.tbJmeno.Multiline = false;
            this.tbJmeno.Name = "tbJmeno";
            this.tbJmeno.PasswordChar = '\0';
            this.tbJmeno.PovinnePole = false;
            this.tbJmeno.ReadOnly = false;
            this.tbJmeno.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbJmeno, ((bool)(resources.GetObject("tbJmeno.ShowHelp"))));
            this.tbJmeno.TextAlign = HorizontalAlignment.Left;
            this.tbJmeno.TextBoxColor = SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbJmeno, resources.GetString("tbJmeno.ToolTipTitle"));
            // 
            // dropDownPanel7
            // 
            this.dropDownPanel7.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel7.ActionIcon")));
            this.dropDownPanel7.Controls.Add(this.panel8);
            resources.ApplyResources(this.dropDownPanel7, "dropDownPanel7");
            this.dropDownPanel7.ExpandedHeight = 94;
            this.dropDownPanel7.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel7.ExpandIcon")));
            this.dropDownPanel7.Name = "dropDownPanel7";
            this.helpProvider.SetShowHelp(this.dropDownPanel7, ((bool)(resources.GetObject("dropDownPanel7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel7, resources.GetString("dropDownPanel7.ToolTipTitle"));
            // 
            // panel8
            // 
            this.panel8.BackColor = Color.White;
            this.panel8.Controls.Add(this.panel1);
            this.panel8.Controls.Add(this.radioButtonPozProcento);
            this.panel8.Controls.Add(this.radioButtonPozMez);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            this.helpProvider.SetShowHelp(this.panel8, ((bool)(resources.GetObject("panel8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel8, resources.GetString("panel8.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxPozMez);
            this.panel1.Controls.Add(this.textBoxPozMezProc);
            this.panel1.Controls.Add(this.rbBoxPoz);
            this.panel1.Controls.Add(this.labelPozMezProc);
            this.panel1.Controls.Add(this.rbBoxPozProc);
            this.panel1.Controls.Add(this.labelPozMezKc);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            this.panel1.EnabledChanged += new System.EventHandler(this.panel1_EnabledChanged);
            // 
            // textBoxPozMez
            // 
            this.textBoxPozMez.AcceptsTab = false;
            this.textBoxPozMez.AllowDbNull = true;
            this.textBoxPozMez.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPozMez.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPozMez.CaseSensitive = false;
            this.textBoxPozMez.CopyWithLiterals = true;
            this.textBoxPozMez.Culture = 1029;
            this.textBoxPozMez.CurrentTimeZone = true;
            this.textBoxPozMez.CustomFormat = "";
            this.textBoxPozMez.DataSource = null;
            this.textBoxPozMez.DataType = typeof(decimal);
            this.textBoxPozMez.DateTimeInput = false;
            this.textBoxPozMez.EditMask = null;
            this.textBoxPozMez.EmptyAsNull = false;
            resources.ApplyResources(this.textBoxPozMez, "textBoxPozMez");
            this.textBoxPozMez.ForeColor = SystemColors.WindowText;
            this.textBoxPozMez.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.textBoxPozMez.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.textBoxPozMez.MaxLength = 32767;
            this.textBoxPozMez.Multiline = false;
            this.textBoxPozMez.Name = "textBoxPozMez";
            this.textBoxPozMez.NullText = "";
            this.textBoxPozMez.PasswordChar = '\0';
            this.textBoxPozMez.PovinnePole = false;
            this.textBoxPozMez.ReadOnly = false;
            this.textBoxPozMez.ScrollBars = ScrollBars.None;
            this.helpProvider.SetShowHelp(this.textBoxPozMez, ((bool)(resources.GetObject("textBoxPozMez.ShowHelp"))));
            this.textBoxPozMez.TextAlign = HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.textBoxPozMez, resources.GetString("textBoxPozMez.ToolTipTitle"));
            this.textBoxPozMez.TrimEnd = true;
            this.textBoxPozMez.TrimStart = false;
            this.textBoxPozMez.UserCultureOverride = true;
            this.textBoxPozMez.Value = resources.GetObject("textBoxPozMez.Value");
            this.textBoxPozMez.WordWrap = true;
            // 
            // textBoxPozMezProc
            // 
            this.textBoxPozMezProc.AcceptsTab = false;
            this.textBoxPozMezProc.AllowDbNull = true;
            this.textBoxPozMezProc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPozMezProc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPozMezProc.CaseSensitive = false;
            this.textBoxPozMezProc.CopyWithLiterals = true;
            this.textBoxPozMezProc.Culture = 1029;
            this.textBoxPozMezProc.CurrentTimeZone = true;
            this.textBoxPozMezProc.CustomFormat = "";
            this.textBoxPozMezProc.DataSource = null;
            this.textBoxPozMezProc.DataType = typeof(decimal);
            this.textBoxPozMezProc.DateTimeInput = false;
            this.textBoxPozMezProc.EditMask = null;
            this.textBoxPozMezProc.EmptyAsNull = false;
            resources.ApplyResources(this.textBoxPozMezProc, "textBoxPozMezProc");
            this.textBoxPozMezProc.ForeColor = SystemColors.WindowText;
            this.textBoxPozMezProc.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.textBoxPozMezProc.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.textBoxPozMezProc.MaxLength = 32767;
            this.textBoxPozMezProc.Multiline = false;
            this.textBoxPozMezProc.Name = "textBoxPozMezProc";
            this.textBoxPozMezProc.NullText = "";
            this.textBoxPozMezProc.PasswordChar = '\0';
            this.textBoxPozMezProc.PovinnePole = false;
            this.textBoxPozMezProc.ReadOnly = false;
            this.textBoxPozMezProc.ScrollBars = ScrollBars.None;
            this.helpProvider.SetShowHelp(this.textBoxPozMezProc, ((bool)(resources.GetObject("textBoxPozMezProc.ShowHelp"))));
            this.textBoxPozMezProc.TextAlign = HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.textBoxPozMezProc, resources.GetString("textBoxPozMezProc.ToolTipTitle"));
            this.textBoxPozMezProc.TrimEnd = true;
            this.textBoxPozMezProc.TrimStart = false;
            this.textBoxPozMezProc.UserCultureOverride = true;
            this.textBoxPozMezProc.Value = resources.GetObject("textBoxPozMezProc.Value");
            this.textBoxPozMezProc.WordWrap = true;
            // 
            // rbBoxPoz
            // 
            resources.ApplyResources(this.rbBoxPoz, "rbBoxPoz");
            this.rbBoxPoz.Name = "rbBoxPoz";
            this.helpProvider.SetShowHelp(this.rbBoxPoz, ((bool)(resources.GetObject("rbBoxPoz.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbBoxPoz, resources.GetString("rbBoxPoz.ToolTipTitle"));
            // 
            // labelPozMezProc
            // 
            resources.ApplyResources(this.labelPozMezProc, "labelPozMezProc");
            this.labelPozMezProc.Name = "labelPozMezProc";
            this.helpProvider.SetShowHelp(this.labelPozMezProc, ((bool)(resources.GetObject("labelPozMezProc.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelPozMezProc, resources.GetString("labelPozMezProc.ToolTipTitle"));
            // 
            // rbBoxPozProc
            // 
            this.rbBoxPozProc.Checked = true;
            resources.ApplyResources(this.rbBoxPozProc, "rbBoxPozProc");
            this.rbBoxPozProc.Name = "rbBoxPozProc";
            this.helpProvider.SetShowHelp(this.rbBoxPozProc, ((bool)(resources.GetObject("rbBoxPozProc.ShowHelp"))));
            this.rbBoxPozProc.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbBoxPozProc, resources.GetString("rbBoxPozProc.ToolTipTitle"));
            // 
            // labelPozMezKc
            // 
            resources.ApplyResources(this.labelPozMezKc, "labelPozMezKc");
            this.labelPozMezKc.Name = "labelPozMezKc";
            this.helpProvider.SetShowHelp(this.labelPozMezKc, ((bool)(resources.GetObject("labelPozMezKc.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelPozMezKc, resources.GetString("labelPozMezKc.ToolTipTitle"));
            // 
            // radioButtonPozProcento
            // 
            this.radioButtonPozProcento.Checked = true;
            resources.ApplyResources(this.radioButtonPozProcento, "radioButtonPozProcento");
            this.radioButtonPozProcento.Name = "radioButtonPozProcento";
            this.helpProvider.SetShowHelp(this.radioButtonPozProcento, ((bool)(resources.GetObject("radioButtonPozProcento.ShowHelp"))));
            this.radioButtonPozProcento.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButtonPozProcento, resources.GetString("radioButtonPozProcento.ToolTipTitle"));
            // 
            // radioButtonPozMez
            // 
            resources.ApplyResources(this.radioButtonPozMez, "radioButtonPozMez");
            this.radioButtonPozMez.Name = "radioButtonPozMez";
            this.helpProvider.SetShowHelp(this.radioButtonPozMez, ((bool)(resources.GetObject("radioButtonPozMez.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButtonPozMez, resources.GetString("radioButtonPozMez.ToolTipTitle"));
            // 
            // radioButtonPozMez
            // 
            this.radioButtonPozMez.CheckedChanged += new System.EventHandler(this.radioButtonPozMez_CheckedChanged);
            // 
            // ucObjektParam
            // 
            this.Controls.Add(this.tabControl1);
            resources.ApplyResources(this, "$this");
            this.Name = "ucObjektParam";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateEditNabidDatum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateEditZadDatum)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.dropDownPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtpPredbeznySouhlas)).EndInit();
            this.dropDownPanel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.dropDownPanel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ExPanelMereni.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.aspeSdruzeni.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.dropDownPanel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.dropDownPanel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.dropDownPanel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.dropDownPanel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPozMez)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPozMezProc)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Mirrors panel1's enabled state into ReadOnly on both numeric reserve boxes. This keeps
        /// them locked even if something re-enables the child controls on their own.
        /// </summary>
        private void panel1_EnabledChanged(object sender, EventArgs e)
        {
            // panel1.Enabled is set by radioButtonPozMez_CheckedChanged or by any other code that
            // changes it. Both boxes always take the same ReadOnly value.
            if (panel1.Enabled)
            {
                textBoxPozMezProc.ReadOnly = false;
                textBoxPozMez.ReadOnly = false;
            }
            else
            {
                textBoxPozMezProc.ReadOnly = true;
                textBoxPozMez.ReadOnly = true;
            }
        }

        /// <summary>
        /// The amount and percentage reserve inputs in panel1 are editable only while
        /// radioButtonPozMez is checked. Checking radioButtonPozProcento unchecks it, which
        /// disables panel1 and, through panel1_EnabledChanged, makes both boxes read-only.
        /// </summary>
        private void radioButtonPozMez_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both checking and unchecking, so this one handler covers
            // both directions. For example, picking radioButtonPozMez sets panel1.Enabled to true,
            // and panel1_EnabledChanged then clears ReadOnly on both boxes. Picking
            // radioButtonPozProcento reverses each step.
            panel1.Enabled = radioButtonPozMez.Checked;
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
