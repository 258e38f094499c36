/*
 * A WinForms user control for one budget item that shows quantity, unit of measure, unit and total
 * cost, margin and selling prices, VAT and weights, and keeps the totals consistent with the unit
 * values. Init reads decimal-place counts and the currency choice from the first row of a table.
 * The caller sets AktDS and KurzNaV, then pushes values in through NastavNoveCenyNCMAOC,
 * NastavNoveJCenyNCMAOC, NCMAOCChange or VlozVysledneHodnotyZRozpisu, which also write joc,
 * joc_mena and jnc into the first row of AktDS. Each of these ends by multiplying unit values by
 * the quantity and recomputing VAT. Validated handlers on the editable boxes run the same
 * recalculation, and AkceZKalkulaci can replay them. KurzNaV converts between the base-currency
 * price boxes and their _mena counterparts: base = _mena × KurzNaV.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Input;

using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.modulCiselniky;

using AspeClient.modulAspe;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
    public class ucPRTabCenX : AspeBaseControl
    {
        #region Ovladace
        private System.Windows.Forms.Label labelMnozstvi;
        public C1ExTextBox c1BoxNC;
        public C1ExTextBox c1BoxMarze;
        public C1ExTextBox c1BoxOC;
        public c1TextBoxMyExt c1BoxJMarze;
        public c1TextBoxMyExt c1BoxJOC;
        public c1TextBoxMyExt c1BoxJNC;
        /// <summary>
        /// Init and cbAltMena_CheckedChanged show only one box of each pair: c1BoxOC or
        /// c1BoxOC_mena, and c1BoxJOC or c1BoxJOC_mena. PrepocetCenSDanema uses the same checkbox
        /// state to decide which currency VAT is shown in.
        /// </summary>
        public C1ExTextBox c1BoxOC_mena;
        public c1TextBoxMyExt c1BoxJOC_mena;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        public ASPEdbCombo comboBoxSazba;
        private System.Windows.Forms.Label label23;
        /// <summary>
        /// Created editable. Its value is the multiplier behind every total, so changing it through
        /// Validated recalculates the whole control.
        /// </summary>
        public c1TextBoxMyExt c1BoxMnozstvi;
        public C1ExTextBox c1BoxDph;
        public C1ExTextBox c1BoxSDph;
        private System.Windows.Forms.Label labelMJ;
        public ucAutoLookUpTextBox ucAutoLookMJ;
        public AspeCheckBox checkBoxFixni;
        public ASPEdbCombo cmbTypCeny;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        public AspeNumericTextBox c1PocetDnu;
        public c1TextBoxMyExt c1BoxProcMarze;
        public AspeCheckBox checkBoxPrebiratVykon;
        public ASPEdbCombo cmbDodatek;
        public System.Windows.Forms.Label lblDodatek;
        private System.Windows.Forms.ImageList imageListOdliseni;
        private c1TextBoxMyExt c1BoxJHm2;
        private C1ExTextBox c1BoxHm2;
        private C1ExTextBox c1BoxHm1;
        private c1TextBoxMyExt c1BoxJHm1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel8;
        private AspeExpander dropDownCena;
        private AspeExpander dropDownPanel2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label29;
        private AspeCheckBox cbAltMena;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label11;
        public AspeCalcButtonTextBox ucAutoLookUpTextBox1;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// NastavNove* methods write into the first row of table 0, and NaplnComboDodatku reads the
        /// "r_polozky" table. It must be set through AktDS before any of them runs.
        /// </summary>
        private DataSet _AktDS;
        /// <summary>
        /// Read by c1BoxMnozstvi_EnabledChanged, which keeps the quantity box disabled while this
        /// is true.
        /// </summary>
        private bool _zakazatZmenuMnozstvi;
        private byte _PocetDesMist;
        private byte _PocetDesMistCOC;
        private byte _PocetDesMistJOC;
        /// <summary>
        /// Currency name shown in label9 and label29 while alternative-currency prices are
        /// displayed. Init fills it from the data row or from the global parameters, depending on
        /// the variant.
        /// </summary>
        private string gMena = "";

        #region Konstruktor
        /// <summary>
        /// Builds the controls, then applies the runtime setup that must not run inside the Visual
        /// Studio designer.
        /// </summary>
        public ucPRTabCenX()
        {
            InitializeComponent();

            // Enter inside the calculator box moves focus to the days field instead of leaving it.
            this.ucAutoLookUpTextBox1.AspeNumericTextBox.KeyPress += new KeyPressEventHandler(UcAutoLookUpTextBox1OnKeyPress);

            // Both checks are needed because GetService and LicenseManager each detect design mode
            // only in some hosting situations. The language setup and the role lookup below depend
            // on the running application.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost))== null &&
                LicenseManager.UsageMode != LicenseUsageMode.Designtime )
            {
                // inicializace UserCulture
                Tools.SdileneObjekty.NastavJazyk();
                
                // For supplier firms, the cost boxes get a larger font and a thicker border. The
                // extra 12 pixels of height added here are the same 12 that the expander handlers
                // add for this firm type.
                if (Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.DODAVATEL)
                {
                    c1BoxJNC.BorderWidth = 2;
                    c1BoxJNC.BorderColor = Color.FromArgb(88, 177, 199);
                    c1BoxJNC.Font = new Font(FontFamily.GenericSansSerif, 14);
                    c1BoxJNC.Size = new Size(c1BoxJNC.Size.Width, 32);
                    c1BoxNC.BorderWidth = 2;
                    c1BoxNC.BorderColor = Color.FromArgb(88, 177, 199);
                    c1BoxNC.Font = new Font(FontFamily.GenericSansSerif, 14);
                    c1BoxNC.Size = new Size(c1BoxNC.Size.Width, 32);
                    label11.Font = new Font(FontFamily.GenericSansSerif, 11);
                    label11.Location = new Point(label11.Location.X, label11.Location.Y +5);
                    label21.Location = new Point(label21.Location.X, label21.Location.Y +5);
                    label8.Location = new Point(label8.Location.X, label8.Location.Y + 5);
                    
                    // The panels, the layout and the control itself grow together. Otherwise the
                    // taller boxes would be clipped by their containers.
                    dropDownPanel2.Height += 12;
                    dropDownCena.Height += 12;
                    this.tableLayoutPanel1.Height += 12;
                    this.Height += 12;

                    base.Invalidate();
                }
            }
        }

        #endregion

        #region Init
        /// <summary>
        /// Requires at least one row in dt. The byte casts at the decimal-place columns unbox
        /// directly, so those columns must be typed byte or an InvalidCastException is thrown. Call
        /// this before any recalculation, because the rounding helpers and the CultureInfoSetup
        /// handlers read the counts set here.
        /// </summary>
        public void Init(DataTable dt)
        {
            DataSet dscfg = Tools.SdileneObjekty.ModulASPESpravce.VratGParam();
            
            // pro alternativni menu
            if (AktualniV.Varianta.IVar.altMena())
            {
                // With an alternative currency, the _mena boxes are shown and their currency is
                // the one on the data row.
                gMena = dt.Rows[0]["menaznacka"].ToString();

                c1BoxJOC.Visible = false;
                c1BoxJOC_mena.Visible = true;

                c1BoxOC.Visible = false;
                c1BoxOC_mena.Visible = true;
            }
            else
            {
                // Without an alternative currency, the base-currency boxes are shown and both
                // labels carry the parameter currency.
                gMena = AktualniV.Varianta.IVar.nazevMenyZGParam();
                c1BoxJOC.Visible = true;
                c1BoxJOC_mena.Visible = false;

                c1BoxOC.Visible = true;
                c1BoxOC_mena.Visible = false;
            }

            // label11 always shows the parameter currency, whatever the variant uses, because the
            // cost boxes next to it are kept in the base currency.
            label11.Text = dscfg.Tables[0].Rows[0]["Mena"].ToString(); // z parametru

            label9.Text = gMena; // z varianty
            label29.Text = gMena;

            // These three properties feed every rounding call and the culture setup handlers
            // below.
            PocetDesMistMnozstvi = (byte)dt.Rows[0]["pocet_des_mnoz_pr"];
            PocetDesMistCOC = (byte)dt.Rows[0]["pocet_des_celk_oc_pr"];
            PocetDesMistJOC = (byte)dt.Rows[0]["pocet_des_jedn_oc_pr"];

            // Setting the digits on the culture only affects display. Values are rounded
            // separately by the recalculation helpers.
            this.c1BoxJOC.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
            this.c1BoxJOC_mena.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;

            this.c1BoxDph.CultureInfo.NumberFormat.NumberDecimalDigits =
                this.c1BoxOC.CultureInfo.NumberFormat.NumberDecimalDigits =
                this.c1BoxOC_mena.CultureInfo.NumberFormat.NumberDecimalDigits =
                this.c1BoxSDph.CultureInfo.NumberFormat.NumberDecimalDigits = PocetDesMistCOC;

            //настройка форматов
            this.c1BoxJHm1.CultureInfo.NumberFormat.NumberDecimalDigits = 6;
            // Weights are always shown and rounded to six places, matching the Round(..., 6) in
            // _HodnotyDleMnozstvi.
            this.c1BoxJHm2.CultureInfo.NumberFormat.NumberDecimalDigits = 6;
            this.c1BoxHm1.CultureInfo.NumberFormat.NumberDecimalDigits = 6;
            this.c1BoxHm2.CultureInfo.NumberFormat.NumberDecimalDigits = 6;

            // The quantity format gets one '0' per decimal place. For example,
            // PocetDesMistMnozstvi = 3 gives "### ### ### ### ##0.000", so 1234.5 displays as "1
            // 234.500".
            string mis_lokalni_format = "### ### ### ### ##0.";

            for (int i = 0; i < PocetDesMistMnozstvi; i++)
            {
                mis_lokalni_format += "0";
            }

            c1BoxMnozstvi.CustomFormat = mis_lokalni_format;
            c1BoxMnozstvi.FormatType = FormatTypeEnum.CustomFormat;
            // The calculator box receives the same number of quantity digits, so both quantity
            // inputs round alike.
            this.ucAutoLookUpTextBox1.NumberOfDigits = PocetDesMistMnozstvi;

            // Only the label text of the addendum combo changes here; the combo contents come from
            // NaplnComboDodatku.
            if (Tools.SdileneObjekty.ModulASPESpravce.TORLADOR == true)
            {
                lblDodatek.Text = StringResource.GetString("strZBV");
            }
            else
            {
                lblDodatek.Text = StringResource.GetString("strAddition");
            }
        }
        #endregion

        #region Databazove operace
        /// <summary>
        /// Write-only; the control keeps the reference and writes individual cells of its first
        /// rows.
        /// </summary>
        public DataSet AktDS
        {
            set { _AktDS = value; }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Setting it does not disable the box at once. It takes effect the next time the box's
        /// Enabled property changes.
        /// </summary>
        public bool ZakazatZmenuMnozstvi
        {
            set { _zakazatZmenuMnozstvi = value; }
            get { return _zakazatZmenuMnozstvi; }
        }

        /// <summary>
        /// Exposes the private checkbox that switches between base and alternative currency
        /// display.
        /// </summary>
        public AspeCheckBox altMena
        {
            get { return cbAltMena; }
            set { cbAltMena = value; }
        }

        public c1TextBoxMyExt JHM1
        {
            get { return c1BoxJHm1; }
            set { c1BoxJHm1 = value; }
        }

        public c1TextBoxMyExt JHM2
        {
            get { return c1BoxJHm2; }
            set { c1BoxJHm2 = value; }
        }

        public C1ExTextBox HM1
        {
            get { return c1BoxHm1; }
            set { c1BoxHm1 = value; }
        }

        public C1ExTextBox HM2
        {
            get { return c1BoxHm2; }
            set { c1BoxHm2 = value; }
        }

        public System.Windows.Forms.Panel panel
        {
            get { return panel11; }
            set { panel11 = value; }
        }
        #endregion

        #region Komponenty designeru
        /// <summary>
        /// Disposes the designer container, which owns the combos and the image list created with
        /// this.components.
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
        /// Copies help, error and tooltip settings for one control from resource entries named
        /// after it. The casts to HelpNavigator, ErrorIconAlignment, int and bool need each of
        /// those entries to be present in the resources.
        /// </summary>
        private void NastavNapovedu(ComponentResourceManager resources, Control control, string name)
        {
            errorProvider.SetError(control, resources.GetString(name + ".Error"));
            helpProvider.SetHelpKeyword(control, resources.GetString(name + ".HelpKeyword"));
            helpProvider.SetHelpNavigator(control, (HelpNavigator)resources.GetObject(name + ".HelpNavigator"));
            helpProvider.SetHelpString(control, resources.GetString(name + ".HelpString"));
            errorProvider.SetIconAlignment(control, (ErrorIconAlignment)resources.GetObject(name + ".IconAlignment"));
            errorProvider.SetIconPadding(control, (int)resources.GetObject(name + ".IconPadding"));
            helpProvider.SetShowHelp(control, (bool)resources.GetObject(name + ".ShowHelp"));
            toolTip.SetToolTip(control, resources.GetString(name + ".ToolTip"));
            toolTip.SetToolTipTitle(control, resources.GetString(name + ".ToolTipTitle"));
        }

        /// <summary>
        /// Applies the resource layout first, so that the Name assignment and the help settings act
        /// on the fully configured control.
        /// </summary>
        private void NastavOvladac(ComponentResourceManager resources, Control control, string name)
        {
            resources.ApplyResources(control, name);
            control.Name = name;
            NastavNapovedu(resources, control, name);
        }

        /// <summary>
        /// Shared setup for every numeric C1 box: decimal data type, right alignment, DB nulls
        /// allowed and the initial value taken from resources. Only the colours, the DateTimeInput
        /// flag and ReadOnly vary between boxes.
        /// </summary>
        private void NastavC1Box(ComponentResourceManager resources, C1ExTextBox box, string name, Color backColor, Color borderColor, bool dateTimeInput, bool readOnly)
        {
            box.AcceptsTab = false;
            NastavOvladac(resources, box, name);
            box.AllowDbNull = true;
            box.BackColor = backColor;
            box.BorderColor = borderColor;
            box.CaseSensitive = false;
            box.CopyWithLiterals = true;
            box.Culture = 1029;
            box.CurrentTimeZone = true;
            box.CustomFormat = "";
            box.DataSource = null;
            box.DataType = typeof(decimal);
            box.DateTimeInput = dateTimeInput;
            box.EditMask = null;
            box.EmptyAsNull = false;
            box.ForeColor = SystemColors.WindowText;
            box.FormatType = FormatTypeEnum.StandardNumber;
            box.GMTOffset = TimeSpan.Zero;
            box.MaxLength = 32767;
            box.Multiline = false;
            box.NullText = "";
            box.PasswordChar = '\0';
            box.ReadOnly = readOnly;
            box.ScrollBars = System.Windows.Forms.ScrollBars.None;
            box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            box.TrimEnd = true;
            box.TrimStart = false;
            box.UserCultureOverride = true;
            box.Value = resources.GetObject(name + ".Value");
            box.WordWrap = true;
        }

        /// <summary>
        /// Builds the control tree: panel1 holds tableLayoutPanel1, whose cells hold panel9
        /// (quantity, unit, days), panel8 (label) and the dropDownCena expander. dropDownCena holds
        /// dropDownPanel2 (cost and margin) and panel11 (selling prices, VAT, currency toggle,
        /// addendum). Layout is suspended and each C1 box is wrapped in BeginInit/EndInit so
        /// property changes apply together. The event wiring here is what connects the boxes to the
        /// recalculation handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucPRTabCenX));
            Color seda = Color.FromArgb(204, 204, 204);
            Color modra = Color.FromArgb(76, 125, 178);
            Color okraj = Color.FromArgb(88, 177, 199);

            this.labelMnozstvi = new System.Windows.Forms.Label();
            this.c1BoxNC = new C1ExTextBox();
            this.c1BoxMarze = new C1ExTextBox();
            this.c1BoxOC = new C1ExTextBox();
            this.c1BoxOC_mena = new C1ExTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.checkBoxFixni = new AspeCheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbTypCeny = new ASPEdbCombo(this.components);
            this.label20 = new System.Windows.Forms.Label();
            this.comboBoxSazba = new ASPEdbCombo(this.components);
            this.label23 = new System.Windows.Forms.Label();
            this.c1BoxDph = new C1ExTextBox();
            this.c1BoxSDph = new C1ExTextBox();
            this.labelMJ = new System.Windows.Forms.Label();
            this.ucAutoLookMJ = new ucAutoLookUpTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxPrebiratVykon = new AspeCheckBox();
            this.cmbDodatek = new ASPEdbCombo(this.components);
            this.lblDodatek = new System.Windows.Forms.Label();
            this.imageListOdliseni = new System.Windows.Forms.ImageList(this.components);
            this.c1BoxHm2 = new C1ExTextBox();
            this.c1BoxHm1 = new C1ExTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.ucAutoLookUpTextBox1 = new AspeCalcButtonTextBox();
            this.c1BoxMnozstvi = new c1TextBoxMyExt();
            this.c1PocetDnu = new AspeNumericTextBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.dropDownCena = new AspeExpander();
            this.dropDownPanel2 = new AspeExpander();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.c1BoxJMarze = new c1TextBoxMyExt();
            this.c1BoxJNC = new c1TextBoxMyExt();
            this.c1BoxProcMarze = new c1TextBoxMyExt();
            this.panel11 = new System.Windows.Forms.Panel();
            this.c1BoxJOC_mena = new c1TextBoxMyExt();
            this.label6 = new System.Windows.Forms.Label();
            this.c1BoxJOC = new c1TextBoxMyExt();
            this.cbAltMena = new AspeCheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.c1BoxJHm2 = new c1TextBoxMyExt();
            this.c1BoxJHm1 = new c1TextBoxMyExt();
            ((ISupportInitialize)this.errorProvider).BeginInit();
            ((ISupportInitialize)this.c1BoxNC).BeginInit();
            ((ISupportInitialize)this.c1BoxMarze).BeginInit();
            ((ISupportInitialize)this.c1BoxOC).BeginInit();
            ((ISupportInitialize)this.c1BoxOC_mena).BeginInit();
            ((ISupportInitialize)this.c1BoxDph).BeginInit();
            ((ISupportInitialize)this.c1BoxSDph).BeginInit();
            ((ISupportInitialize)this.c1BoxHm2).BeginInit();
            ((ISupportInitialize)this.c1BoxHm1).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel9.SuspendLayout();
            ((ISupportInitialize)this.c1BoxMnozstvi).BeginInit();
            this.panel8.SuspendLayout();
            this.dropDownCena.SuspendLayout();
            this.dropDownPanel2.SuspendLayout();
            ((ISupportInitialize)this.c1BoxJMarze).BeginInit();
            ((ISupportInitialize)this.c1BoxJNC).BeginInit();
            ((ISupportInitialize)this.c1BoxProcMarze).BeginInit();
            this.panel11.SuspendLayout();
            ((ISupportInitialize)this.c1BoxJOC_mena).BeginInit();
            ((ISupportInitialize)this.c1BoxJOC).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.c1BoxJHm2).BeginInit();
            ((ISupportInitialize)this.c1BoxJHm1).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(this.errorProvider, "errorProvider");
            resources.ApplyResources(this.helpProvider, "helpProvider");

            // labelMnozstvi
            NastavOvladac(resources, this.labelMnozstvi, "labelMnozstvi");

            // c1BoxNC
            NastavC1Box(resources, this.c1BoxNC, "c1BoxNC", seda, seda, true, true);
            this.c1BoxNC.TabStop = false;

            // c1BoxMarze
            NastavC1Box(resources, this.c1BoxMarze, "c1BoxMarze", seda, seda, true, true);
            this.c1BoxMarze.TabStop = false;

            // c1BoxOC
            NastavC1Box(resources, this.c1BoxOC, "c1BoxOC", modra, okraj, false, true);
            this.c1BoxOC.BorderWidth = 2;
            this.c1BoxOC.CultureInfoSetup += new CultureInfoSetupEventHandler(this.c1Box_Cena_CultureInfoSetup_COC);

            // c1BoxOC_mena
            NastavC1Box(resources, this.c1BoxOC_mena, "c1BoxOC_mena", modra, okraj, false, true);
            this.c1BoxOC_mena.BorderWidth = 2;
            this.c1BoxOC_mena.TabStop = false;
            this.c1BoxOC_mena.CultureInfoSetup += new CultureInfoSetupEventHandler(this.c1Box_Cena_CultureInfoSetup_COC);

            // label22, label21
            NastavOvladac(resources, this.label22, "label22");
            NastavOvladac(resources, this.label21, "label21");

            // checkBoxFixni
            NastavOvladac(resources, this.checkBoxFixni, "checkBoxFixni");

            // label19
            NastavOvladac(resources, this.label19, "label19");
            this.label19.ForeColor = SystemColors.ControlText;

            // cmbTypCeny
            NastavOvladac(resources, this.cmbTypCeny, "cmbTypCeny");
            this.cmbTypCeny.DropDownStyle = ComboBoxStyle.DropDownList;

            // label20
            NastavOvladac(resources, this.label20, "label20");

            // comboBoxSazba
            NastavOvladac(resources, this.comboBoxSazba, "comboBoxSazba");
            this.comboBoxSazba.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSazba.SelectionChangeCommitted += new EventHandler(this.comboBoxSazba_Validated);
            this.comboBoxSazba.KeyPress += new KeyPressEventHandler(this.c1Boxes_KeyPress);
            this.comboBoxSazba.Validated += new EventHandler(this.comboBoxSazba_Validated);

            // label23
            NastavOvladac(resources, this.label23, "label23");
            this.label23.ForeColor = SystemColors.ControlText;

            // c1BoxDph
            NastavC1Box(resources, this.c1BoxDph, "c1BoxDph", seda, seda, false, true);
            this.c1BoxDph.TabStop = false;

            // c1BoxSDph
            NastavC1Box(resources, this.c1BoxSDph, "c1BoxSDph", seda, seda, false, true);
            this.c1BoxSDph.TabStop = false;

            // labelMJ
            NastavOvladac(resources, this.labelMJ, "labelMJ");

            // ucAutoLookMJ
            NastavOvladac(resources, this.ucAutoLookMJ, "ucAutoLookMJ");
            this.ucAutoLookMJ.BorderColor = modra;
            this.ucAutoLookMJ.BorderWidth = 2;
            this.ucAutoLookMJ.ExpressionFilter = null;
            this.ucAutoLookMJ.FirstBoxWidth = 55;
            this.ucAutoLookMJ.ReadOnly = false;
            this.ucAutoLookMJ.SecondTextBoxVisible = false;
            this.ucAutoLookMJ.SecondTextExpression = "nazev";
            this.ucAutoLookMJ.typCiselniku = TypCiselnika.MJ;

            // label2, label3
            NastavOvladac(resources, this.label2, "label2");
            NastavOvladac(resources, this.label3, "label3");

            // checkBoxPrebiratVykon
            NastavOvladac(resources, this.checkBoxPrebiratVykon, "checkBoxPrebiratVykon");

            // cmbDodatek
            NastavOvladac(resources, this.cmbDodatek, "cmbDodatek");
            this.cmbDodatek.DropDownStyle = ComboBoxStyle.DropDownList;

            // lblDodatek
            NastavOvladac(resources, this.lblDodatek, "lblDodatek");

            // imageListOdliseni
            this.imageListOdliseni.ImageStream = (ImageListStreamer)resources.GetObject("imageListOdliseni.ImageStream");
            this.imageListOdliseni.TransparentColor = Color.Transparent;
            this.imageListOdliseni.Images.SetKeyName(0, "");

            // c1BoxHm2
            NastavC1Box(resources, this.c1BoxHm2, "c1BoxHm2", seda, seda, true, true);
            this.c1BoxHm2.TabStop = false;
            this.c1BoxHm2.CultureInfoSetup += new CultureInfoSetupEventHandler(this.c1Box_Hmotnost_CultureInfoSetup);

            // c1BoxHm1
            NastavC1Box(resources, this.c1BoxHm1, "c1BoxHm1", seda, seda, true, true);
            this.c1BoxHm1.TabStop = false;
            this.c1BoxHm1.CultureInfoSetup += new CultureInfoSetupEventHandler(this.c1Box_Hmotnost_CultureInfoSetup);

            // tableLayoutPanel1
            NastavOvladac(resources, this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel9, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel8, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dropDownCena, 1, 1);
            this.tableLayoutPanel1.Click += new EventHandler(this.tableLayoutPanel1_Click);

            // panel9
            NastavOvladac(resources, this.panel9, "panel9");
            this.panel9.Controls.Add(this.ucAutoLookUpTextBox1);
            this.panel9.Controls.Add(this.c1BoxMnozstvi);
            this.panel9.Controls.Add(this.labelMJ);
            this.panel9.Controls.Add(this.ucAutoLookMJ);
            this.panel9.Controls.Add(this.label2);
            this.panel9.Controls.Add(this.label3);
            this.panel9.Controls.Add(this.c1PocetDnu);
            this.panel9.Controls.Add(this.checkBoxPrebiratVykon);
            this.panel9.Click += new EventHandler(this.panel9_Click);

            // ucAutoLookUpTextBox1
            NastavOvladac(resources, this.ucAutoLookUpTextBox1, "ucAutoLookUpTextBox1");
            this.ucAutoLookUpTextBox1.AllowDecimals = true;
            this.ucAutoLookUpTextBox1.AllowNegative = true;
            this.ucAutoLookUpTextBox1.BackColor = Color.FromArgb(205, 205, 205);
            this.ucAutoLookUpTextBox1.BorderColor = Color.FromArgb(205, 205, 205);
            this.ucAutoLookUpTextBox1.ButtonIcon = (Image)resources.GetObject("ucAutoLookUpTextBox1.ButtonIcon");
            this.ucAutoLookUpTextBox1.IsFull = false;

            // c1BoxMnozstvi
            NastavC1Box(resources, this.c1BoxMnozstvi, "c1BoxMnozstvi", modra, okraj, true, false);
            this.c1BoxMnozstvi.BorderWidth = 2;
            this.c1BoxMnozstvi.JeZmenen = false;
            this.c1BoxMnozstvi.EnabledChanged += new EventHandler(this.c1BoxMnozstvi_EnabledChanged);
            this.c1BoxMnozstvi.KeyDown += new KeyEventHandler(this.c1BoxMnozstvi_KeyDown);
            this.c1BoxMnozstvi.KeyPress += new KeyPressEventHandler(this.c1Boxes_KeyPress);
            this.c1BoxMnozstvi.Validated += new EventHandler(this.c1BoxMnozstvi_Validated);

            // c1PocetDnu
            NastavOvladac(resources, this.c1PocetDnu, "c1PocetDnu");
            this.c1PocetDnu.AllowDecimals = true;
            this.c1PocetDnu.AllowNegative = true;
            this.c1PocetDnu.BackColor = seda;
            this.c1PocetDnu.BorderColor = seda;
            this.c1PocetDnu.CharacterCasing = CharacterCasing.Normal;
            this.c1PocetDnu.DecimalValue = 0m;
            this.c1PocetDnu.EmptyORFull = true;
            this.c1PocetDnu.ForeColor = SystemColors.WindowText;
            this.c1PocetDnu.IntValue = 0;
            this.c1PocetDnu.JeZmenen = false;
            this.c1PocetDnu.MaxLength = 32767;
            this.c1PocetDnu.Multiline = false;
            this.c1PocetDnu.PasswordChar = '\0';
            this.c1PocetDnu.ReadOnly = false;
            this.c1PocetDnu.SelectionStart = 0;
            this.c1PocetDnu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.c1PocetDnu.TextBoxColor = SystemColors.Window;
            this.c1PocetDnu.Value = "0";
            this.c1PocetDnu.KeyPress += new KeyPressEventHandler(this.c1Boxes_KeyPress);

            // panel8
            NastavOvladac(resources, this.panel8, "panel8");
            this.panel8.Controls.Add(this.labelMnozstvi);

            // dropDownCena
            NastavOvladac(resources, this.dropDownCena, "dropDownCena");
            this.dropDownCena.ActionIcon = (Bitmap)resources.GetObject("dropDownCena.ActionIcon");
            this.dropDownCena.Controls.Add(this.dropDownPanel2);
            this.dropDownCena.Controls.Add(this.panel11);
            this.dropDownCena.ExpandedHeight = 211;
            this.dropDownCena.ExpandIcon = (Bitmap)resources.GetObject("dropDownCena.ExpandIcon");
            this.dropDownCena.StatusChanged += new AspeExpander.AspeExpanderEventHandler(this.dropDownPanel1_StatusChanged);

            // dropDownPanel2
            NastavOvladac(resources, this.dropDownPanel2, "dropDownPanel2");
            this.dropDownPanel2.ActionIcon = (Bitmap)resources.GetObject("dropDownPanel2.ActionIcon");
            this.dropDownPanel2.BackColor = Color.Transparent;
            this.dropDownPanel2.Controls.Add(this.label11);
            this.dropDownPanel2.Controls.Add(this.label5);
            this.dropDownPanel2.Controls.Add(this.c1BoxNC);
            this.dropDownPanel2.Controls.Add(this.label8);
            this.dropDownPanel2.Controls.Add(this.c1BoxMarze);
            this.dropDownPanel2.Controls.Add(this.label7);
            this.dropDownPanel2.Controls.Add(this.c1BoxJMarze);
            this.dropDownPanel2.Controls.Add(this.label21);
            this.dropDownPanel2.Controls.Add(this.label22);
            this.dropDownPanel2.Controls.Add(this.c1BoxJNC);
            this.dropDownPanel2.Controls.Add(this.c1BoxProcMarze);
            this.dropDownPanel2.ExpandedHeight = 74;
            this.dropDownPanel2.ExpandIcon = (Bitmap)resources.GetObject("dropDownPanel2.ExpandIcon");
            this.dropDownPanel2.HeaderColor = Color.Transparent;
            this.dropDownPanel2.HeaderHeight = 16;
            this.dropDownPanel2.InsideExpander = true;
            this.dropDownPanel2.StatusChanged += new AspeExpander.AspeExpanderEventHandler(this.dropDownPanel2_StatusChanged);
            this.dropDownPanel2.Click += new EventHandler(this.dropDownPanel2_Click);

            // label11, label5, label8, label7
            NastavOvladac(resources, this.label11, "label11");
            NastavOvladac(resources, this.label5, "label5");
            NastavOvladac(resources, this.label8, "label8");
            NastavOvladac(resources, this.label7, "label7");

            // c1BoxJMarze
            NastavC1Box(resources, this.c1BoxJMarze, "c1BoxJMarze", seda, seda, false, true);
            this.c1BoxJMarze.JeZmenen = false;
            this.c1BoxJMarze.TabStop = false;

            // c1BoxJNC
            NastavC1Box(resources, this.c1BoxJNC, "c1BoxJNC", seda, seda, false, true);
            this.c1BoxJNC.JeZmenen = false;
            this.c1BoxJNC.KeyPress += new KeyPressEventHandler(this.c1Boxes_KeyPress);

            // c1BoxProcMarze
            NastavC1Box(resources, this.c1BoxProcMarze, "c1BoxProcMarze", seda, seda, false, true);
            this.c1BoxProcMarze.JeZmenen = false;
            this.c1BoxProcMarze.TabStop = false;

            // panel11
            NastavOvladac(resources, this.panel11, "panel11");
            this.panel11.Controls.Add(this.c1BoxOC_mena);
            this.panel11.Controls.Add(this.c1BoxJOC_mena);
            this.panel11.Controls.Add(this.label6);
            this.panel11.Controls.Add(this.c1BoxOC);
            this.panel11.Controls.Add(this.label23);
            this.panel11.Controls.Add(this.c1BoxJOC);
            this.panel11.Controls.Add(this.c1BoxDph);
            this.panel11.Controls.Add(this.cbAltMena);
            this.panel11.Controls.Add(this.comboBoxSazba);
            this.panel11.Controls.Add(this.checkBoxFixni);
            this.panel11.Controls.Add(this.label20);
            this.panel11.Controls.Add(this.lblDodatek);
            this.panel11.Controls.Add(this.c1BoxSDph);
            this.panel11.Controls.Add(this.cmbTypCeny);
            this.panel11.Controls.Add(this.cmbDodatek);
            this.panel11.Controls.Add(this.label9);
            this.panel11.Controls.Add(this.label19);
            this.panel11.Controls.Add(this.label29);
            this.panel11.Controls.Add(this.label10);
            this.panel11.Click += new EventHandler(this.panel11_Click);

            // c1BoxJOC_mena
            NastavC1Box(resources, this.c1BoxJOC_mena, "c1BoxJOC_mena", modra, okraj, false, true);
            this.c1BoxJOC_mena.BorderWidth = 2;
            this.c1BoxJOC_mena.JeZmenen = false;
            this.c1BoxJOC_mena.TabStop = false;
            this.c1BoxJOC_mena.CultureInfoSetup += new CultureInfoSetupEventHandler(this.c1Box_Cena_CultureInfoSetup_JOC);
            this.c1BoxJOC_mena.KeyPress += new KeyPressEventHandler(this.c1Boxes_KeyPress);
            this.c1BoxJOC_mena.Validated += new EventHandler(this.c1BoxJOC_mena_Validated);

            // label6
            NastavOvladac(resources, this.label6, "label6");
            this.label6.ForeColor = SystemColors.ControlText;

            // c1BoxJOC
            NastavC1Box(resources, this.c1BoxJOC, "c1BoxJOC", modra, okraj, false, true);
            this.c1BoxJOC.BorderWidth = 2;
            this.c1BoxJOC.JeZmenen = false;
            this.c1BoxJOC.CultureInfoSetup += new CultureInfoSetupEventHandler(this.c1Box_Cena_CultureInfoSetup_JOC);
            this.c1BoxJOC.KeyPress += new KeyPressEventHandler(this.c1Boxes_KeyPress);
            this.c1BoxJOC.Validated += new EventHandler(this.c1BoxJOC_Validated);

            // cbAltMena
            NastavOvladac(resources, this.cbAltMena, "cbAltMena");
            this.cbAltMena.UseVisualStyleBackColor = true;
            this.cbAltMena.CheckedChanged += new EventHandler(this.cbAltMena_CheckedChanged);
            this.cbAltMena.VisibleChanged += new EventHandler(this.cbAltMena_VisibleChanged);

            // label9, label29
            NastavOvladac(resources, this.label9, "label9");
            NastavOvladac(resources, this.label29, "label29");

            // label10
            NastavOvladac(resources, this.label10, "label10");
            this.label10.BackColor = Color.Transparent;

            // panel1
            NastavOvladac(resources, this.panel1, "panel1");
            this.panel1.Controls.Add(this.tableLayoutPanel1);

            // c1BoxJHm2
            NastavC1Box(resources, this.c1BoxJHm2, "c1BoxJHm2", seda, seda, true, false);
            this.c1BoxJHm2.JeZmenen = false;
            this.c1BoxJHm2.TabStop = false;
            this.c1BoxJHm2.Tag = "3";
            this.c1BoxJHm2.CultureInfoSetup += new CultureInfoSetupEventHandler(this.c1Box_Hmotnost_CultureInfoSetup);
            this.c1BoxJHm2.KeyPress += new KeyPressEventHandler(this.c1Boxes_KeyPress);
            this.c1BoxJHm2.Validated += new EventHandler(this.c1BoxJHm1_Validated);

            // c1BoxJHm1
            NastavC1Box(resources, this.c1BoxJHm1, "c1BoxJHm1", seda, seda, true, false);
            this.c1BoxJHm1.JeZmenen = false;
            this.c1BoxJHm1.TabStop = false;
            this.c1BoxJHm1.Tag = "3";
            this.c1BoxJHm1.CultureInfoSetup += new CultureInfoSetupEventHandler(this.c1Box_Hmotnost_CultureInfoSetup);
            this.c1BoxJHm1.KeyPress += new KeyPressEventHandler(this.c1Boxes_KeyPress);
            this.c1BoxJHm1.Validated += new EventHandler(this.c1BoxJHm1_Validated);

            // ucPRTabCenX
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            NastavNapovedu(resources, this, "$this");
            this.Name = "ucPRTabCenX";
            this.Click += new EventHandler(this.ucPRTabCenX_Click);

            ((ISupportInitialize)this.errorProvider).EndInit();
            ((ISupportInitialize)this.c1BoxNC).EndInit();
            ((ISupportInitialize)this.c1BoxMarze).EndInit();
            ((ISupportInitialize)this.c1BoxOC).EndInit();
            ((ISupportInitialize)this.c1BoxOC_mena).EndInit();
            ((ISupportInitialize)this.c1BoxDph).EndInit();
            ((ISupportInitialize)this.c1BoxSDph).EndInit();
            ((ISupportInitialize)this.c1BoxHm2).EndInit();
            ((ISupportInitialize)this.c1BoxHm1).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            ((ISupportInitialize)this.c1BoxMnozstvi).EndInit();
            this.panel8.ResumeLayout(false);
            this.dropDownCena.ResumeLayout(false);
            this.dropDownPanel2.ResumeLayout(false);
            this.dropDownPanel2.PerformLayout();
            ((ISupportInitialize)this.c1BoxJMarze).EndInit();
            ((ISupportInitialize)this.c1BoxJNC).EndInit();
            ((ISupportInitialize)this.c1BoxProcMarze).EndInit();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            ((ISupportInitialize)this.c1BoxJOC_mena).EndInit();
            ((ISupportInitialize)this.c1BoxJOC).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.c1BoxJHm2).EndInit();
            ((ISupportInitialize)this.c1BoxJHm1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Udalosti controlu
        /// <summary>
        /// Only Enter is handled; other keys pass through to the numeric box unchanged.
        /// </summary>
        private void UcAutoLookUpTextBox1OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.c1PocetDnu.txtBox.Select();
            }
        }

        /// <summary>
        /// The border turns grey for a value of zero and reddish for any other number. Text that
        /// does not parse as a double leaves the border unchanged.
        /// </summary>
        private void likeTextBox_TextChanged(object sender, EventArgs e)
        {
            double n;

            if (double.TryParse(this.ucAutoLookUpTextBox1.AspeNumericTextBox.Text, out n))
            {
                if (n == 0)
                {
                    this.ucAutoLookUpTextBox1.BorderColor = Color.FromArgb(255, 204, 204, 204);
                }
                else
                {
                    this.ucAutoLookUpTextBox1.BorderColor = Color.FromArgb(255, 204, 100, 100);
                }
            }
        }

        /// <summary>
        /// Enter becomes Tab, so focus moves on in tab order. Leaving the box this way fires its
        /// Validated handler and the recalculation behind it.
        /// </summary>
        private void c1Boxes_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SendKeys.Send("{TAB}");
            }
        }
        #endregion

        #region Metody

        /// <summary>
        /// The order matters: PrepocetCenSDanema reads c1BoxOC, which PrepocetMnozstvi must refresh
        /// first.
        /// </summary>
        public void Prepocet()
        {
            PrepocetMnozstvi();
            PrepocetCenSDanema();
        }
        /// <summary>
        /// Reapplies the currency visibility and VAT for the current checkbox state. The handler
        /// ignores its arguments, so null is acceptable.
        /// </summary>
        public void checkni() {
          cbAltMena_CheckedChanged(null, null);
        }

        #region pomocne funkce pro prepocet
        /// <summary>
        /// dest = RoundNorm(source × KurzNaV). If the source value is not a decimal, for example
        /// DBNull, the cast fails and dest is set to 0 with false returned.
        /// </summary>
        private bool _NasobCenuPodleKurzu(C1ExTextBox dest_c1, C1ExTextBox source_c1)
        {
            try
            {
                dest_c1.Value = StaticFce.RoundNorm((decimal)source_c1.Value * KurzNaV);
                return true;
            }
            catch (System.InvalidCastException) { dest_c1.Value = 0.0m; return false; }
        }
        /// <summary>
        /// Same as above but rounds to the given number of places, for example 10.125 × 2 with
        /// zaokrouhli 2 gives 20.25.
        /// </summary>
        private bool _NasobCenuPodleKurzu(C1ExTextBox dest_c1, C1ExTextBox source_c1, int zaokrouhli)
        {
            try
            {
                dest_c1.Value = StaticFce.RoundNorm1((decimal)source_c1.Value * KurzNaV, zaokrouhli);
                return true;
            }
            catch (System.InvalidCastException) { dest_c1.Value = 0.0m; return false; }
        }
        /// <summary>
        /// dest = RoundNorm(source / KurzNaV). On a failed cast, dest becomes DBNull rather than 0,
        /// so the box shows as empty.
        /// </summary>
        private bool _PodelCenuKurzem(C1ExTextBox dest_c1, C1ExTextBox source_c1)
        {
            try
            {
                dest_c1.Value = StaticFce.RoundNorm((decimal)source_c1.Value / KurzNaV);
                return true;
            }
            catch (System.InvalidCastException) { dest_c1.Value = DBNull.Value; return false; }
        }
        private bool _PodelCenuKurzem(C1ExTextBox dest_c1, C1ExTextBox source_c1, int zaokrouhli)
        {
            try
            {
                dest_c1.Value = StaticFce.RoundNorm1((decimal)source_c1.Value / KurzNaV, zaokrouhli);
                return true;
            }
            catch (System.InvalidCastException) { dest_c1.Value = DBNull.Value; return false; }
        }
        #endregion
        #region pomocne funkce pro prepocet
        /// <summary>
        /// Converts the alternative-currency unit and total prices into the base boxes. For
        /// example, JOC_mena 10.00 with KurzNaV 25 gives JOC 250.00. The unit value is rounded to
        /// the JOC digits and the total to the COC digits.
        /// </summary>
        public void NasobeniCenKurzem()
        {
            _NasobCenuPodleKurzu((C1ExTextBox)c1BoxJOC, (C1ExTextBox)c1BoxJOC_mena, PocetDesMistJOC);
            _NasobCenuPodleKurzu((C1ExTextBox)c1BoxOC, (C1ExTextBox)c1BoxOC_mena, PocetDesMistCOC);
        }
        /// <summary>
        /// The inverse conversion, from base to alternative currency. For example, JOC 250 with
        /// KurzNaV 25 gives JOC_mena 10.
        /// </summary>
        public void PodelCenyKurzem()
        {
            _PodelCenuKurzem((C1ExTextBox)c1BoxJOC_mena, (C1ExTextBox)c1BoxJOC, PocetDesMistJOC);
            _PodelCenuKurzem((C1ExTextBox)c1BoxOC_mena, (C1ExTextBox)c1BoxOC, PocetDesMistCOC);
        }
        /// <summary>
        /// dest = source × quantity rounded to six places. Any exception, including a non-decimal
        /// value in either box, leaves dest at 0 and returns false.
        /// </summary>
        private bool _HodnotyDleMnozstvi(C1ExTextBox dest_c1, C1ExTextBox source_c1)
        {
            try
            {
                dest_c1.Value = Tools.Matika.Round((decimal)source_c1.Value * (decimal)c1BoxMnozstvi.Value , 6);
                return true;
            }
            catch (System.Exception) { dest_c1.Value = 0.0m; return false; }

        }
        /// <summary>
        /// Rounds to the given places, for example unit 12.345 × quantity 3 = 37.035, rounded to 2
        /// places. Only cast and overflow failures are caught; they set dest to 0.
        /// </summary>
        private bool _HodnotyDleMnozstvi(C1ExTextBox dest_c1, C1ExTextBox source_c1, int decimals)
        {
            try
            {
              
                dest_c1.Value = StaticFce.RoundNorm1((decimal)source_c1.Value * (decimal)c1BoxMnozstvi.Value, (int)decimals);
                return true;
            }
            catch (System.InvalidCastException) { dest_c1.Value = 0.0m; return false; }
            catch (System.OverflowException) { dest_c1.Value = 0.0m; return false; }
        }
        #endregion
        #region prepocty pomoci funkci
        /// <summary>
        /// Both weight totals use the six-place overload, matching the six-digit display set in
        /// Init.
        /// </summary>
        private void PrepocetHmotnosti()
        {
            _HodnotyDleMnozstvi(this.c1BoxHm1,(C1ExTextBox)c1BoxJHm1);
            _HodnotyDleMnozstvi(this.c1BoxHm2, (C1ExTextBox)c1BoxJHm2);
        }
        /// <summary>
        /// Computes the totals from the unit values. The margin is then the difference of the two
        /// totals just computed, for example JNC 8, JOC 10, quantity 5 gives NC 40, OC 50, margin
        /// 10. NC is rounded to six places while OC and OC_mena use the COC digits.
        /// </summary>
        private void PrepocetMnozstvi()
        {
            //mnozstvi -> hmotnost
            PrepocetHmotnosti();

            _HodnotyDleMnozstvi(c1BoxNC, (C1ExTextBox)c1BoxJNC);
            _HodnotyDleMnozstvi(c1BoxOC, (C1ExTextBox)c1BoxJOC, _PocetDesMistCOC);

            c1BoxMarze.Value = (decimal)c1BoxOC.Value - (decimal)c1BoxNC.Value;

            _HodnotyDleMnozstvi(c1BoxOC_mena, (C1ExTextBox)c1BoxJOC_mena, _PocetDesMistCOC);
        }

        /// <summary>
        /// The VAT rate comes from the combo text with its trailing '%' removed, parsed in the
        /// current culture. For example, "21%" with OC 1000 gives VAT 210 and a gross price of
        /// 1210. When the checkbox is visible but unchecked, both results are divided by KurzNaV
        /// (rate 25 gives 8.4 and 48.4), so they match the alternative-currency boxes then on
        /// screen. A failed cast sets both boxes to 0.
        /// </summary>
        private void PrepocetCenSDanema()
        {
            try
            {
                decimal sazba = Convert.ToDecimal(((string)this.comboBoxSazba.Text).TrimEnd('%')) / 100 * (decimal)c1BoxOC.Value;

                if (cbAltMena.Visible && !cbAltMena.Checked)
                {
                    c1BoxDph.Value = sazba / KurzNaV;
                    c1BoxSDph.Value = ((decimal)this.c1BoxOC.Value + sazba) / KurzNaV;
                }
                else
                {
                    c1BoxDph.Value = sazba;
                    c1BoxSDph.Value = (decimal)this.c1BoxOC.Value + sazba;
                }
            }
            catch (System.InvalidCastException) { c1BoxDph.Value = 0.0m; c1BoxSDph.Value = 0.0m; }
        }
        #endregion

        #endregion

        #region Pomocne
        /// <summary>
        /// Hidden from the property grid and from designer serialization, so the value is only set
        /// at runtime by Init.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public byte PocetDesMistMnozstvi
        {
            get { return _PocetDesMist; }
            set { _PocetDesMist = value; }
        }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public byte PocetDesMistCOC
        {
            get { return _PocetDesMistCOC; }
            set { _PocetDesMistCOC = value; }
        }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public byte PocetDesMistJOC
        {
            get { return _PocetDesMistJOC; }
            set { _PocetDesMistJOC = value; }
        }

        #endregion

        #region Zobrazeni hodnot v Textboxech
        private void c1Box_Cena_CultureInfoSetup(object sender, CultureInfoSetupEventArgs e)
        {
            CultureInfo ci = e.CultureInfo;
        }
        /// <summary>
        /// Runs whenever a total-price box rebuilds its culture, so the display keeps the COC digit
        /// count from Init.
        /// </summary>
        private void c1Box_Cena_CultureInfoSetup_COC(object sender, CultureInfoSetupEventArgs e)
        {
            CultureInfo ci = e.CultureInfo;
            ci.NumberFormat.NumberDecimalDigits = PocetDesMistCOC;
        }
        /// <summary>
        /// Same for the unit-price boxes, using the JOC digit count.
        /// </summary>
        private void c1Box_Cena_CultureInfoSetup_JOC(object sender, CultureInfoSetupEventArgs e)
        {
            CultureInfo ci = e.CultureInfo;
            ci.NumberFormat.NumberDecimalDigits = PocetDesMistJOC;
        }

        /// <summary>
        /// Weight boxes always display six decimal places.
        /// </summary>
        private void c1Box_Hmotnost_CultureInfoSetup(object sender, CultureInfoSetupEventArgs e)
        {
            CultureInfo ci = e.CultureInfo;
            ci.NumberFormat.NumberDecimalDigits = 6;
        }

        private void c1Box_Mnozstvi_CultureInfoSetup(object sender, CultureInfoSetupEventArgs e)
        {
            CultureInfo ci = e.CultureInfo;
            ci.NumberFormat.NumberDecimalDigits = PocetDesMistMnozstvi;
        }
        #endregion

        #region Eventy
        /// <summary>
        /// Signature of the notification raised after a confirmed quantity change has been
        /// recalculated.
        /// </summary>
        [AspeSdilene.ModifyAttribute("XY", "24.1.2005", AspeSdilene.TypUpravy.Editovat_Existujici)]
        public delegate void ZmenaPuvMnozstvi(Object sender, System.EventArgs e);
        public event ZmenaPuvMnozstvi _ZmenaPuvMnozstvi;


        /// <summary>
        /// Raises the event with this control as sender, and only when there is a subscriber.
        /// </summary>
        private void OnZmenaPuvMnozstvi(System.Object sender, System.EventArgs e)
        {
            if (_ZmenaPuvMnozstvi != null) _ZmenaPuvMnozstvi(this, e);
        }

        /// <summary>
        /// Takes totals and derives unit values by dividing by the new quantity. For example, OC
        /// 500, quantity 4, KurzNaV 25 gives JOC_mena 5. A zero quantity sets the unit values to 0
        /// instead of dividing. Prepocet then rebuilds the totals from the unit values.
        /// </summary>
        public void NCMAOCChange(object Objdata)
        {
            DataProTabCenStruct dataStruct = (DataProTabCenStruct)Objdata;
            c1BoxMnozstvi.Value = dataStruct.Mnozstvi;

            if ((decimal)c1BoxMnozstvi.Value == 0.0m)
            {
                c1BoxJOC_mena.Value = 0.0m;
                c1BoxJOC.Value = 0.0m;

                c1BoxJMarze.Value = 0.0m;
                c1BoxJNC.Value = 0.0m;
            }
            else
            {
                c1BoxJOC_mena.Value = StaticFce.RoundNorm((decimal)dataStruct.OC / (decimal)c1BoxMnozstvi.Value / KurzNaV);
                c1BoxJMarze.Value = StaticFce.RoundNorm((decimal)dataStruct.MA / (decimal)c1BoxMnozstvi.Value);
                c1BoxJNC.Value = StaticFce.RoundNorm((decimal)dataStruct.NC / (decimal)c1BoxMnozstvi.Value);
            }

            this.Prepocet();
        }

        /// <summary>
        /// Runs the quantity Validated path as if the user had left the box. It still does nothing
        /// unless the box reports JeZmenen.
        /// </summary>
        public void PrepoctiZadaneMnozstvi()
        {
            this.c1BoxMnozstvi_Validated(this.c1BoxMnozstvi, null);
        }

        /// <summary>
        /// Recalculates only when the sender reports a change. Subscribers of _ZmenaPuvMnozstvi are
        /// notified after the totals are already updated.
        /// </summary>
        private void c1BoxMnozstvi_Validated(object sender, EventArgs e)
        {
            if ((sender as c1TextBoxMyExt).JeZmenen)
            {
                this.Prepocet();
                this._ZmenaPuvMnozstvi(this, e);
            }
        }

        /// <summary>
        /// Wired to both unit-weight boxes; both totals are recomputed whichever of them changed.
        /// </summary>
        private void c1BoxJHm1_Validated(object sender, EventArgs e)
        {
            if ((sender as c1TextBoxMyExt).JeZmenen)
            {
                PrepocetHmotnosti();
            }
        }

        /// <summary>
        /// Also wired to SelectionChangeCommitted, so VAT updates as soon as a rate is picked, not
        /// only when the combo loses focus.
        /// </summary>
        private void comboBoxSazba_Validated(object sender, EventArgs e)
        {
            PrepocetCenSDanema();
        }

        /// <summary>
        /// Order matters: the _mena total must be current before NasobeniCenKurzem converts both
        /// _mena values into the base boxes, and VAT reads the resulting c1BoxOC.
        /// </summary>
        private void c1BoxJOC_mena_Validated(object sender, EventArgs e)
        {
            if ((sender as c1TextBoxMyExt).JeZmenen)
            {

                _HodnotyDleMnozstvi((C1ExTextBox)c1BoxOC_mena, (C1ExTextBox)c1BoxJOC_mena, PocetDesMistJOC);

                NasobeniCenKurzem();

                PrepocetCenSDanema();
            }
        }

        /// <summary>
        /// The base total is computed first, then both base values are converted into the _mena
        /// boxes, then VAT is recomputed.
        /// </summary>
        private void c1BoxJOC_Validated(object sender, EventArgs e)
        {
            if ((sender as c1TextBoxMyExt).JeZmenen)
            {
                _HodnotyDleMnozstvi((C1ExTextBox)c1BoxOC, (C1ExTextBox)c1BoxJOC, PocetDesMistJOC);

                PodelCenyKurzem();

                PrepocetCenSDanema();
            }
        }
        #endregion
        #region funkce externich komponent

        /// <summary>
        /// Lets external calculation code replay a field's Validated logic. A new c1TextBoxMyExt is
        /// passed as sender, so the JeZmenen check reads that object rather than the real box. The
        /// remaining actions are accepted and ignored.
        /// </summary>
        public void AkceZKalkulaci(TypAkce akce)
        {
            c1TextBoxMyExt obj = new c1TextBoxMyExt(true);
            switch (akce)
            {
                case TypAkce.PR_Zmena_Mnozstvi: this.c1BoxMnozstvi_Validated(obj, EventArgs.Empty); break;
                case TypAkce.PR_Zmena_JOC_mena: this.c1BoxJOC_mena_Validated(obj, EventArgs.Empty); break;
                case TypAkce.PR_Zmena_JOC: this.c1BoxJOC_Validated(obj, EventArgs.Empty); break;
                case TypAkce.PR_Prebrat_Vykon:
                case TypAkce.PR_Fixni:
                case TypAkce.PR_Zmena_MJ: break;
                default: break;
            }
        }

        #endregion

        #region zanoreni
        /// <summary>
        /// Sets unit values taken from a breakdown and derives the rest without calling Prepocet,
        /// so weights stay as they were. For example, JOC 100, JNC 80, KurzNaV 25, quantity 2 gives
        /// JOC_mena 4, unit margin 20, OC 200, NC 160, margin 40, OC_mena 8. Decimal.Round here
        /// uses banker's rounding; NC is fixed at 2 places and the margin at 6.
        /// </summary>
        public void VlozVysledneHodnotyZRozpisu(decimal JNC, decimal JOC)
        {
            //Первичное вычисление
            this.c1BoxJOC.Value = JOC;
            this.c1BoxJNC.Value = JNC;

            this.c1BoxJOC_mena.Value = Decimal.Round((Convert.ToDecimal(this.c1BoxJOC.Value) / this.KurzNaV), this.PocetDesMistJOC);
            this.c1BoxJMarze.Value = Convert.ToDecimal(this.c1BoxJOC.Value) - Convert.ToDecimal(this.c1BoxJNC.Value);

            _HodnotyDleMnozstvi(c1BoxOC_mena, (C1ExTextBox)c1BoxJOC_mena, PocetDesMistCOC);
            _HodnotyDleMnozstvi(c1BoxNC, (C1ExTextBox)c1BoxJNC, 2);
            _HodnotyDleMnozstvi(c1BoxOC, (C1ExTextBox)c1BoxJOC, PocetDesMistCOC);
            _HodnotyDleMnozstvi(c1BoxMarze, (C1ExTextBox)c1BoxJMarze);
            PrepocetCenSDanema();
        }
        #endregion

        #region Alternativni menu

        // pro zachovani kurzu pri opetovnem zobrazeni
        private decimal m_KurzNaV;
        /// <summary>
        /// Rate between the base and alternative currency; base = _mena × KurzNaV. It starts at 0
        /// until a caller sets it, and most conversions divide by it.
        /// </summary>
        public decimal KurzNaV
        {
            set { m_KurzNaV = value; }
            get { return m_KurzNaV; }
        }


        /// <summary>
        /// Takes totals (NC, MA) and a quantity, and sets the unit cost, unit margin and margin
        /// percentage. It also writes jnc, and on zero quantity joc and joc_mena, into the first
        /// row of AktDS. Prepocet then rebuilds all totals from the unit values.
        /// </summary>
        public void NastavNoveCenyNCMAOC(object Objdata)
        {
            DataProTabCenStruct dataStruct = (DataProTabCenStruct)Objdata;
            c1BoxMnozstvi.Value = dataStruct.Mnozstvi;

            if (dataStruct.Mnozstvi == 0.0m)
            {
                c1BoxJOC_mena.Value = 0.0m;
                c1BoxJOC.Value = 0.0m;

                c1BoxJMarze.Value = 0.0m;
                c1BoxJNC.Value = 0.0m;

                // The chained assignment writes 0 to both the joc and joc_mena columns.
                _AktDS.Tables[0].Rows[0]["joc"] = _AktDS.Tables[0].Rows[0]["joc_mena"] = 0.0m; 
            }
            else
            {
                // For example, NC 400, MA 100, quantity 4 gives unit margin 25, margin 25 % and
                // unit cost 100.
                c1BoxJMarze.Value = StaticFce.RoundNorm((decimal)dataStruct.MA / (decimal)dataStruct.Mnozstvi);                
                c1BoxProcMarze.Value = VypoctiProcentoMarze(dataStruct.MA, dataStruct.NC);
                // With no margin, either total or per unit, the unit cost is set equal to the unit
                // selling price, and that value is also stored in the row.
                if (dataStruct.MA == 0.0m && AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(c1BoxJMarze.Value) == 0.0m)
                {
                    _AktDS.Tables[0].Rows[0]["jnc"] = c1BoxJNC.Value = c1BoxJOC.Value;
                }
                else
                {
                    _AktDS.Tables[0].Rows[0]["jnc"] = c1BoxJNC.Value = StaticFce.RoundNorm((decimal)dataStruct.NC / (decimal)dataStruct.Mnozstvi);
                }
            }

            this.Prepocet();
        }

        /// <summary>
        /// Here the struct carries unit values (OC goes to joc). The iJoC flag selects whether the
        /// base unit price comes from the struct or the _mena box is the source instead. KurzNaV
        /// values of 1 and -1 copy or negate instead of dividing. Afterwards, whenever c1BoxJOC is
        /// visible, joc_mena is recomputed as OC / KurzNaV rounded to the JOC digits. A zero rate
        /// yields 0 through the caught DivideByZeroException.
        /// </summary>
        public void NastavNoveJCenyNCMAOC(object Objdata, bool iJoC)
        {
            DataProTabCenStruct dataStruct = (DataProTabCenStruct)Objdata;

            //стандартно запоняем колонки JOC и JOC_mena в r_pol
            //потом обратно нужно заполнить нужные значения
            if (iJoC && c1BoxJOC.Visible)
            {
                _AktDS.Tables[0].Rows[0]["joc"] = c1BoxJOC.Value = dataStruct.OC;

                // A division is needed only for rates other than ±1. For example, OC 250 with
                // KurzNaV 25 gives joc_mena 10.
                if (KurzNaV != 1.0m && KurzNaV != -1.0m)
                {
                    try
                    {
                        _AktDS.Tables[0].Rows[0]["joc_mena"] = c1BoxJOC_mena.Value = StaticFce.RoundNorm1((decimal)dataStruct.OC / KurzNaV, PocetDesMistJOC);
                    }
                    catch (DivideByZeroException)
                    {
                        _AktDS.Tables[0].Rows[0]["joc_mena"] = c1BoxJOC_mena.Value = 0;
                    }
                }
                else
                {
                    if (KurzNaV == 1.0m) { _AktDS.Tables[0].Rows[0]["joc_mena"] = c1BoxJOC_mena.Value = _AktDS.Tables[0].Rows[0]["joc"]; }

                    if (KurzNaV == -1.0m) { _AktDS.Tables[0].Rows[0]["joc_mena"] = c1BoxJOC_mena.Value = -StaticFce.O2D(_AktDS.Tables[0].Rows[0]["joc"]); }
                }
            }
            else if (c1BoxJOC_mena.Visible)
            {
                _AktDS.Tables[0].Rows[0]["joc_mena"] = c1BoxJOC_mena.Value;
                // The _mena box is the source: joc = JOC_mena × KurzNaV. The result is also stored
                // back into dataStruct.OC for the visibility check that follows.
                _AktDS.Tables[0].Rows[0]["joc"] = c1BoxJOC.Value = dataStruct.OC = (decimal)c1BoxJOC_mena.Value * KurzNaV;
            }

            // This step replaces any joc_mena value set above, so the row and box always match OC
            // / KurzNaV while base prices are shown.
            if (c1BoxJOC.Visible)
            {
                try
                {
                    _AktDS.Tables[0].Rows[0]["joc_mena"] = c1BoxJOC_mena.Value = StaticFce.RoundNorm1((decimal)dataStruct.OC / KurzNaV, PocetDesMistJOC);
                }
                catch (DivideByZeroException)
                {
                    _AktDS.Tables[0].Rows[0]["joc_mena"] = c1BoxJOC_mena.Value = 0;
                }
            }

            // result calculation
            if (dataStruct.MA != 0.0m)
            {
                // With a nonzero margin the given unit cost is used; otherwise the unit cost
                // equals the unit selling price.
                _AktDS.Tables[0].Rows[0]["jnc"] = c1BoxJNC.Value = dataStruct.NC;
            }
            else
            {
                _AktDS.Tables[0].Rows[0]["jnc"] = c1BoxJNC.Value = c1BoxJOC.Value;
            }

            c1BoxJMarze.Value = dataStruct.MA;
            c1BoxProcMarze.Value = VypoctiProcentoMarze(dataStruct.MA, dataStruct.NC);

            this.Prepocet();
        }

        /// <summary>
        /// Returns margin / cost × 100, for example 20 / 80 × 100 = 25. A zero cost gives 0 instead
        /// of an error.
        /// </summary>
        private object VypoctiProcentoMarze(object obj_marze, object obj_nc)
        {
            object vysledek = DBNull.Value;

            try
            {
                vysledek = (decimal)obj_marze / (decimal)obj_nc * 100;
            }
            catch (System.DivideByZeroException)
            {
                vysledek = 0.0m;
            }

            return vysledek;
        }
        #endregion

        #region Rada SD
        /// <summary>
        /// Fills the addendum combo with all open addenda (uzavren = 0) sorted by znacka. It also
        /// adds the closed addendum currently linked to the item, but only for an existing item
        /// (kod ≠ -1). A null k_dodatek becomes -1 in the filter. Clone copies the schema only, so
        /// ImportRow is used to copy the chosen rows.
        /// </summary>
        public void NaplnComboDodatku(DataTable dt)
        {
            // prefiltrovani polozek
            DataRow[] odstranenyDodatek = dt.Select("uzavren = 0", "znacka");

            // The key is formatted as an integer, so no quoting is needed in the Select
            // expression.
            DataRow[] polozkaDodatku = dt.Select("uzavren=1 and kod ="
                 + (_AktDS.Tables["r_polozky"].Rows[0]["k_dodatek"] == DBNull.Value ? -1 : Convert.ToInt32(_AktDS.Tables["r_polozky"].Rows[0]["k_dodatek"])));

            //filtrovaná tabulka
            DataTable FiltrovanaTabulka = dt.Clone();

            // pridání vybraných položek do filtrované tabulky
            foreach (DataRow dataRow in odstranenyDodatek)
            {
                FiltrovanaTabulka.ImportRow(dataRow);
            }

            // odstranena položka
            if (polozkaDodatku.Length != 0 && Convert.ToInt32(_AktDS.Tables["r_polozky"].Rows[0]["kod"]) != -1 )
            {
                FiltrovanaTabulka.ImportRow(polozkaDodatku[0]);
            }

            //kdyz  je to nová polozka
            if (Convert.ToInt32(_AktDS.Tables["r_polozky"].Rows[0]["kod"]) == -1)
            {
                // A new item (kod -1) gets the first open addendum as its default, so dt must
                // contain at least one open row.
                _AktDS.Tables["r_polozky"].Rows[0]["k_dodatek"] = odstranenyDodatek[0]["kod"];
            }

            // Filling happens last, after k_dodatek may have changed.
            this.cmbDodatek.FillComboZnNazevKod(FiltrovanaTabulka);
        }
        #endregion Rada SD



        #region Komponenty
        /// <summary>
        /// While the quantity is locked, any change of Enabled is immediately reverted to false and
        /// tab stop is removed. The reverting assignment does not loop: the second event finds the
        /// value already false and sets it unchanged.
        /// </summary>
        private void c1BoxMnozstvi_EnabledChanged(object sender, EventArgs e)
        {
            if (ZakazatZmenuMnozstvi)
            {
                c1BoxMnozstvi.Enabled = !ZakazatZmenuMnozstvi;
                c1BoxMnozstvi.TabStop = c1BoxMnozstvi.Enabled && !c1BoxMnozstvi.ReadOnly;
            }

        }

        /// <summary>
        /// Handles the clipboard itself, so pasted text is parsed as a decimal in the current
        /// culture before it reaches the box. Unparsable text shows a format-error message and the
        /// value is left unchanged.
        /// </summary>
        private void c1BoxMnozstvi_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert))
            {
                try
                {
                    decimal value = Convert.ToDecimal(Clipboard.GetData(DataFormats.Text));
                    c1BoxMnozstvi.Value = value;
                }
                catch { MessageBox.Show(StringResource.GetString("strFormatError"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error); }
            }
            // Copies the raw decimal value, not the formatted text.
            if ((e.Control && e.KeyCode == Keys.C) || (e.Control && e.KeyCode == Keys.Insert))
            {
                Clipboard.SetData(DataFormats.Text, c1BoxMnozstvi.Value);
            }
        }

        /// <summary>
        /// The inner cost panel adds or removes 58 pixels (70 for supplier firms, matching the
        /// constructor's +12). If the outer expander is open, its height is set to its full or
        /// reduced expanded height, and the control itself grows or shrinks by the same amount.
        /// </summary>
        private void dropDownPanel2_StatusChanged(object sender, AspeExpanderEventArgs e)
        {
            int newHeight = 58;
            if (Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.DODAVATEL)
                newHeight += 12;

            if (dropDownPanel2.Expanded && dropDownCena.Expanded)
                dropDownCena.Height = dropDownCena.ExpandedHeight;
            else if (!dropDownPanel2.Expanded && dropDownCena.Expanded)
                dropDownCena.Height = dropDownCena.ExpandedHeight - newHeight;

            if (dropDownPanel2.Expanded)
                this.Height += newHeight;
            else
                this.Height -= newHeight;

        }

        /// <summary>
        /// The outer expander changes the control height by 187 pixels when the inner panel is
        /// open, or 127 when it is closed, plus 12 for supplier firms. For example, a supplier
        /// collapsing both panels shrinks the control by 139.
        /// </summary>
        private void dropDownPanel1_StatusChanged(object sender, AspeExpanderEventArgs e)
        {
            int panelHeight = 58;
            int expanderHeight = 187;
            int expanderPanelHeight = 127;
            if (Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.DODAVATEL)
            {
                panelHeight += 12;      
                expanderHeight += 12; 
                expanderPanelHeight += 12;
            }
            if (dropDownPanel2.Expanded && dropDownCena.Expanded)
                dropDownCena.Height = dropDownCena.ExpandedHeight;
            else if (!dropDownPanel2.Expanded && dropDownCena.Expanded)
                dropDownCena.Height = dropDownCena.ExpandedHeight - panelHeight;


            if (dropDownCena.Expanded)
            {
                if (dropDownPanel2.Expanded)
                {
                    this.Height += expanderHeight;
                }
                else
                {
                    this.Height += expanderPanelHeight;
                }
            }
            else
            {
                if (dropDownPanel2.Expanded)
                {
                    this.Height -= expanderHeight;
                }
                else
                {
                    this.Height -= expanderPanelHeight;
                }
            }

        }
        #endregion

        /// <summary>
        /// Clicks on empty layout areas are routed to the control's own click handler.
        /// </summary>
        private void tableLayoutPanel1_Click(object sender, EventArgs e)
        {
            ucPRTabCenX_Click(sender, e);
        }

        
        /// <summary>
        /// Moves focus to the parent, pulling it off any edit box so its pending Validated handler
        /// can run.
        /// </summary>
        private void ucPRTabCenX_Click(object sender, EventArgs e)
        {
            this.Parent.Focus();
        }

        private void panel9_Click(object sender, EventArgs e)
        {
            ucPRTabCenX_Click(sender, e);
        }

        private void panel11_Click(object sender, EventArgs e)
        {
            ucPRTabCenX_Click(sender, e);
        }

        private void dropDownPanel2_Click(object sender, EventArgs e)
        {
            ucPRTabCenX_Click(sender, e);
        }

        /// <summary>
        /// Does nothing while the checkbox is hidden. Checked shows base-currency boxes with the
        /// parameter currency name; unchecked shows the _mena boxes with gMena. VAT is recomputed
        /// because its currency depends on this state.
        /// </summary>
        private void cbAltMena_CheckedChanged(object sender, EventArgs e)
        {
            if (cbAltMena.Visible)
            {
                if (cbAltMena.Checked)
                {
                    this.label9.Text = this.label29.Text = AktualniV.Varianta.IVar.nazevMenyZGParam();
                    
                    this.c1BoxOC.Visible = true;
                    this.c1BoxOC_mena.Visible = false;                                       

                    this.c1BoxJOC.Visible = true;
                    this.c1BoxJOC_mena.Visible = false;
                }
                else
                {
                    this.label9.Text = this.label29.Text = gMena;

                    this.c1BoxOC.Visible = false;
                    this.c1BoxOC_mena.Visible = true;

                    this.c1BoxJOC.Visible = false;
                    this.c1BoxJOC_mena.Visible = true;
                }
                PrepocetCenSDanema();
            }
        }

        /// <summary>
        /// PrepocetCenSDanema also tests the checkbox visibility, so VAT must be recomputed when
        /// that changes.
        /// </summary>
        private void cbAltMena_VisibleChanged(object sender, EventArgs e)
        {
            PrepocetCenSDanema();
        }
    }
}
