/*
 * Edits one record in a variant: its znacka, nazev, nazev_jazyk, popis and k_typ_sr. It also shows
 * read-only price totals for supplier firms, or the InvestorDrops panel for investor firms. The
 * constructor builds the controls and then calls Init, which loads tV with the variant's settings
 * (exchange rate, lookup filter, alternate language). The base class then triggers DoDatabindings,
 * which binds the record, fills the price boxes and decides which editors are locked. The formula
 * and cover-sheet tabs are built lazily by InitKV, which ends with InicializujZalKVSR resetting
 * the public state those child controls reach through _hlavni. NacitamUdaje is raised during
 * loading so that only later KodX changes set _BylaZmenaKL.
 */
namespace AspeClient.Rozpocet.ucUdaje
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;
   
    using C1.Win.C1Input;
    using AspeClient.modulCiselniky;
    using AspeClient.SdileneCtrls.C1Ex;
    using AspeClient.SdileneCtrls.CombaPKVaSR;
    using AspeClient.SdileneCtrls.Expander;
    using AspeClient.SdileneCtrls.TextBoxs;
    using AspeClient.modulAspe;
    using AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele;
    using AspeClient.SdileneCtrls.TabControls;
    using AspeClient.Rozpocet.ucUdaje.SD;
    using AspeClient.Tools;
    using static AspeClient.Tools.SdileneObjekty;
    using AspeSdilene;
    using AspeSdilene.Enums;
    using AspeClient;
 
    using AspeServer.Interface;
    using AspeShared;
    using AspeShared.Vypocet_KVSR;


using StringResource = AspeSdilene.StringResource;
    /// <summary>
    /// The public fields below are shared state: InitKV hands this instance to ucKalkVzorec1 and
    /// ucSouhrnRozp1 as _hlavni, and InicializujZalKVSR resets those fields for the current record.
    /// </summary>
    public class ucSDudaje : ucUdajeBase
    {
        private AspeTextBox2 textBoxSDNazev;
        private Label labelNazev;
        private Label lbltyp_sd;
        private ucAutoLookUpTextBox ucAutoLookSR;
        private C1DropDownControl c1Drop2;
        private Label labelZnacka;
        private Panel panel1;
        private AspeTextBox2 textBoxSDNazev_Jazyk;
        private TextBox textBoxPopis;
        private AspeExpander dropDownPopis;
        /// <summary>
        /// Shown instead of dropDownDodavatel when the firm is an investor. Init sets its KurzNaV,
        /// and DoDatabindings passes it the variant and the record.
        /// </summary>
        public ucSDCenySouhrn InvestorDrops;
        private AspeTabControl2 tabControl1;
        private TabPage tabPageZakladni;
        private TabPage tabPageKalkVzorec;
        private TabPage tabPageKryciList;
        private TabPage tabPageZatrideni;
        /// <summary>
        /// Created by InitKV the first time the cover-sheet or formula tab is entered or already
        /// selected. It is null before that, and handlers that reach it assume it exists.
        /// </summary>
        public ucSouhrnRozpSD ucSouhrnRozp1;
        /// <summary>
        /// Created together with ucSouhrnRozp1 by InitKV and placed on tabPageKalkVzorec with Dock
        /// Fill.
        /// </summary>
        public ucKalkVzorecSD ucKalkVzorec1;
        /// <summary>
        /// First row of the data returned by VratUdajeZeZakazky. Init reads rozdelit_aut_PS_SO,
        /// k_sr and kurz from it, and InitKV reads k_kv and k_sr, so InitKV needs Init to have run
        /// first.
        /// </summary>
        private DataTable tV;
        /// <summary>
        /// Filled once by Init from tV. The three-dot handlers declare a local with the same name
        /// read straight from the variant, so they do not use this field.
        /// </summary>
        private bool rozdelit_aut_PS_SO;
        /// <summary>
        /// Built on the first visit to tabPageZatrideni by VytvorUCZatrideni, and then only shown
        /// or hidden.
        /// </summary>
        private ucCisZatrideniCHK ucCisZatrideniCHK1;
        /// <summary>
        /// Copied from AktVarianta.TypCeny in InicializujZalKVSR and then used to look up
        /// _zpusobVypoctuKV and _zpusobVypoctuSR.
        /// </summary>
        public TypCeny_Varianta _typCenyVar;
        /// <summary>
        /// True for the whole of DoDatabindings. The KodX-changed handlers return early while it is
        /// set.
        /// </summary>
        public bool NacitamUdaje;
        /// <summary>
        /// Set by InicializujZalKVSR to -1 for a new record, otherwise to KodVety.
        /// </summary>
        public object _KodSD;
        /// <summary>
        /// Set by InicializujZalKVSR from uzelPredchVybrane.Kod, the node selected before this
        /// record.
        /// </summary>
        public object _KodObjektu;
        /// <summary>
        /// Both calculation modes stay Nepouzit until InicializujZalKVSR fills them through
        /// VratZpusobyVypoctuKVSR for the variant's price type.
        /// </summary>
        public ZpusobVypoctu _zpusobVypoctuKV = ZpusobVypoctu.Nepouzit;
        public ZpusobVypoctu _zpusobVypoctuSR = ZpusobVypoctu.Nepouzit;
        /// <summary>
        /// Reset to false on every InicializujZalKVSR call.
        /// </summary>
        public bool _boolJeZmena;
        public bool _blokuj;
        /// <summary>
        /// True only while InicializujZalKVSR runs.
        /// </summary>
        public bool _boolProbihaInit;
        private TableLayoutPanel tableLayoutPanel1;
        public decimal _decOC;
        public decimal decTempNC;
        public decimal decTempMarze;
        public decimal _decOC_mena;
        public decimal _decOC_KV;
        public decimal _decNC;
        public decimal _decNC_KV;
        public decimal _decDph_Mena;
        public decimal _decCenaSDph_Mena;
        public decimal _decDph;
        public decimal _decCenaSDph;
        /// <summary>
        /// Cleared to null on every InicializujZalKVSR call, so each record starts without a
        /// pending multi-save object.
        /// </summary>
        public CSaveMultiPriprava _MultiSejvik;
        /// <summary>
        /// Replaced by a new CVypocet_KVSR on every InitKV call.
        /// </summary>
        public CVypocet_KVSR vypocetKVSR;
        public PictureBox pictureBoxVlajkaAlt;


        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel6;
        private Panel panel7;
        /// <summary>
        /// Holds the supplier price boxes and the nested dropDownCerpano. It is shown only for
        /// non-investor firms, and both StatusChanged handlers adjust its height.
        /// </summary>
        private AspeExpander dropDownDodavatel;
        /// <summary>
        /// Editor for znacka. The constructor limits its text to 15 characters, and its three-dot
        /// button opens the catalogue dialog that fills the other name fields.
        /// </summary>
        private LookTextBox ucAutoLookUpTextBox1;

        public ucDodavateleSplit ucDodavatele1;
        private AspeDescriptionExpander aspeDescriptionDDP1;
        /// <summary>
        /// Backing stores for the three DataSet properties. Each property only passes the value
        /// through, with no copying or validation.
        /// </summary>
        private DataSet _dsAllKoef_Puvodni_private;
        private DataSet _dsAllKoef_Save_private;
        private DataSet _dsMeziSoucty_private;
        #region "Datset, DataTable, Fill"

        public DataSet _dsAllKoef_Puvodni
        {
            get { return _dsAllKoef_Puvodni_private; }
            set { _dsAllKoef_Puvodni_private = value; }
        }

        public DataSet _dsAllKoef_Save
        {
            get { return _dsAllKoef_Save_private; }
            set { _dsAllKoef_Save_private = value; ;; }
        }

        public DataSet _dsMeziSoucty
        {
            get { return _dsMeziSoucty_private; }
            set { _dsMeziSoucty_private = value; }
        }
        #endregion


        private IContainer components;
        private Label lblAltJaz;
        private Label label19;
        public C1ExTextBox c1TextBoxCenaSDPH;
        private Label label16;
        public C1ExTextBox c1TextBoxOC;
        public C1ExTextBox c1TextBoxNC;

        private Label label9;
        public C1ExTextBox c1txtSubd;


        private Label label1;
        private Label label13;
        /// <summary>
        /// Nested inside dropDownDodavatel with InsideExpander set. Expanding or collapsing it
        /// changes the outer expander's height by 72 pixels.
        /// </summary>
        private AspeExpander dropDownCerpano;
        private Label label45;
        public C1ExTextBox c1TxtZbyvaProv;
        /// <summary>
        /// Shows cena_provedeno from the price summary row.
        /// </summary>
        public C1ExTextBox c1ExTextBox4;
        private Label label46;
        private Label label21;
        public C1ExTextBox c1TextBoxZbyva_KC;
        public C1ExTextBox c1TextBoxCerpano_KC;
        private Label label27;
        public C1ExTextBox c1TextBoxDPH;
        private Label label3;
        public C1ExTextBox c1txtVlVyk;
    
        private Label label7;
        public C1ExTextBox c1TextBoxMarze;
        private Label label43;
        private Label label20;
        #region Konstruktor 

        /// <summary>
        /// The base constructor receives the variant before any controls exist. InitializeComponent
        /// must run before Init, because Init writes to ucAutoLookSR, InvestorDrops, panel7 and
        /// lblAltJaz.
        /// </summary>
        public ucSDudaje(IVarianta var)
            : base(var)
        {
            InitializeComponent();

            // A designer host service is present only when the control is being designed. In that
            // case Init and the firm-type switch are skipped, so no variant or server calls are
            // made.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                Init(var);

                // Exactly one of the two price panels is visible: InvestorDrops for an investor
                // firm, otherwise the supplier expander dropDownDodavatel.
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.Investor)
                {
                    InvestorDrops.Show();
                    dropDownDodavatel.Hide();
                }
                else
                {
                    InvestorDrops.Hide();
                    dropDownDodavatel.Show();
                }
            }
            // Set outside the designer check, so the 15-character limit on znacka also holds in
            // design mode.
            ucAutoLookUpTextBox1.likeTextBox.MaxLength = 15;
        }

        /// <summary>
        /// The base Dispose runs after the component container, whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Návrhář"
        /// <summary>
        /// Applies the designer's per-control error, help and tooltip settings from the resource
        /// key prefix. A resource missing for any of the cast values throws here.
        /// </summary>
        private void NastavPomocniky(ComponentResourceManager resources, Control control, string klic)
        {
            errorProvider.SetError(control, resources.GetString(klic + ".Error"));
            helpProvider.SetHelpKeyword(control, resources.GetString(klic + ".HelpKeyword"));
            helpProvider.SetHelpNavigator(control, (HelpNavigator)resources.GetObject(klic + ".HelpNavigator"));
            helpProvider.SetHelpString(control, resources.GetString(klic + ".HelpString"));
            errorProvider.SetIconAlignment(control, (ErrorIconAlignment)resources.GetObject(klic + ".IconAlignment"));
            errorProvider.SetIconPadding(control, (int)resources.GetObject(klic + ".IconPadding"));
            helpProvider.SetShowHelp(control, (bool)resources.GetObject(klic + ".ShowHelp"));
            toolTip.SetToolTip(control, resources.GetString(klic + ".ToolTip"));
            toolTip.SetToolTipTitle(control, resources.GetString(klic + ".ToolTipTitle"));
        }

        /// <summary>
        /// Common setup for the read-only decimal price boxes. The highlighted style marks the main
        /// totals. The boxes start at 0 with an empty null text.
        /// </summary>
        private void NastavCenovePole(C1ExTextBox box, bool zvyraznene)
        {
            box.AcceptsTab = false;
            box.AllowDbNull = true;
            // The highlighted boxes also get a border width of 2. The plain boxes use the same
            // color for background and border and keep the default width.
            if (zvyraznene)
            {
                box.BackColor = Color.FromArgb(76, 125, 178);
                box.BorderColor = Color.FromArgb(88, 177, 199);
                box.BorderWidth = 2;
            }
            else
            {
                box.BackColor = Color.FromArgb(204, 204, 204);
                box.BorderColor = Color.FromArgb(204, 204, 204);
            }
            box.CaseSensitive = false;
            box.CopyWithLiterals = true;
            box.Culture = 0;
            box.CurrentTimeZone = true;
            box.CustomFormat = "";
            box.DataSource = null;
            box.DataType = typeof(decimal);
            box.DateTimeInput = false;
            box.EditMask = null;
            box.EmptyAsNull = false;
            box.ForeColor = SystemColors.WindowText;
            box.FormatType = FormatTypeEnum.StandardNumber;
            box.GMTOffset = TimeSpan.Zero;
            box.MaxLength = 32767;
            box.Multiline = false;
            box.NullText = "";
            box.PasswordChar = '\0';
            // Every price box is read-only. Its value only ever comes from DoDatabindings,
            // cleanTextCeny or InvestorDrops, never from typing.
            box.ReadOnly = true;
            box.ScrollBars = ScrollBars.None;
            box.TextAlign = HorizontalAlignment.Right;
            box.TrimEnd = true;
            box.TrimStart = false;
            box.UserCultureOverride = true;
            // Starts every box at a decimal zero, so a box that DoDatabindings never fills still
            // shows 0 rather than the empty NullText.
            box.Value = 0m;
            box.WordWrap = true;
        }

        /// <summary>
        /// Builds the whole control tree. Only tabPageZakladni gets content here, laid out in
        /// tableLayoutPanel1 cells. The formula, cover-sheet and classification tabs start empty
        /// and are filled later by InitKV and VytvorUCZatrideni. Each control gets its resources
        /// and then NastavPomocniky with its own name as key prefix, so every such resource key
        /// must exist. The event hooks set here (tab changes, tab Enter, expander status, dropdown
        /// close, three-dot clicks) are the entry points for all later behaviour.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucSDudaje));
            this.textBoxSDNazev = new AspeTextBox2();
            this.labelNazev = new Label();
            this.lbltyp_sd = new Label();
            this.ucAutoLookSR = new ucAutoLookUpTextBox();
            this.c1Drop2 = new C1DropDownControl();
            this.labelZnacka = new Label();
            this.panel1 = new Panel();
            this.textBoxSDNazev_Jazyk = new AspeTextBox2();
            this.textBoxPopis = new TextBox();
            this.dropDownPopis = new AspeExpander();
            this.InvestorDrops = new ucSDCenySouhrn();
            this.tabControl1 = new AspeTabControl2();
            this.tabPageZakladni = new TabPage();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel2 = new Panel();
            this.dropDownDodavatel = new AspeExpander();
            this.label19 = new Label();
            this.c1TextBoxCenaSDPH = new C1ExTextBox();
            this.label16 = new Label();
            this.c1TextBoxOC = new C1ExTextBox();
            this.c1TextBoxNC = new C1ExTextBox();
            this.label9 = new Label();
            this.c1txtSubd = new C1ExTextBox();
            this.label1 = new Label();
            this.label13 = new Label();
            this.dropDownCerpano = new AspeExpander();
            this.label45 = new Label();
            this.c1TxtZbyvaProv = new C1ExTextBox();
            this.c1ExTextBox4 = new C1ExTextBox();
            this.label46 = new Label();
            this.label21 = new Label();
            this.c1TextBoxZbyva_KC = new C1ExTextBox();
            this.c1TextBoxCerpano_KC = new C1ExTextBox();
            this.label27 = new Label();
            this.c1TextBoxDPH = new C1ExTextBox();
            this.label3 = new Label();
            this.c1txtVlVyk = new C1ExTextBox();
            this.label7 = new Label();
            this.c1TextBoxMarze = new C1ExTextBox();
            this.label43 = new Label();
            this.label20 = new Label();
            this.panel3 = new Panel();
            this.ucAutoLookUpTextBox1 = new LookTextBox();
            this.panel4 = new Panel();
            this.panel5 = new Panel();
            this.panel6 = new Panel();
            this.panel7 = new Panel();
            this.aspeDescriptionDDP1 = new AspeDescriptionExpander();
            this.lblAltJaz = new Label();
            this.tabPageKalkVzorec = new TabPage();
            this.tabPageKryciList = new TabPage();
            this.tabPageZatrideni = new TabPage();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            ((ISupportInitialize)(this.c1Drop2)).BeginInit();
            this.panel1.SuspendLayout();
            this.dropDownPopis.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageZakladni.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.dropDownDodavatel.SuspendLayout();
            ((ISupportInitialize)(this.c1TextBoxCenaSDPH)).BeginInit();
            ((ISupportInitialize)(this.c1TextBoxOC)).BeginInit();
            ((ISupportInitialize)(this.c1TextBoxNC)).BeginInit();
            ((ISupportInitialize)(this.c1txtSubd)).BeginInit();
            this.dropDownCerpano.SuspendLayout();
            ((ISupportInitialize)(this.c1TxtZbyvaProv)).BeginInit();
            ((ISupportInitialize)(this.c1ExTextBox4)).BeginInit();
            ((ISupportInitialize)(this.c1TextBoxZbyva_KC)).BeginInit();
            ((ISupportInitialize)(this.c1TextBoxCerpano_KC)).BeginInit();
            ((ISupportInitialize)(this.c1TextBoxDPH)).BeginInit();
            ((ISupportInitialize)(this.c1txtVlVyk)).BeginInit();
            ((ISupportInitialize)(this.c1TextBoxMarze)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.errorProvider, "errorProvider");
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // textBoxSDNazev
            // 
            resources.ApplyResources(this.textBoxSDNazev, "textBoxSDNazev");
            this.textBoxSDNazev.BackColor = Color.FromArgb(76, 125, 178);
            this.textBoxSDNazev.CharacterCasing = CharacterCasing.Normal;
            this.textBoxSDNazev.EmptyORFull = true;
            this.textBoxSDNazev.ForeColor = SystemColors.WindowText;
            this.textBoxSDNazev.MaxLength = 150;
            this.textBoxSDNazev.Multiline = false;
            this.textBoxSDNazev.Name = "textBoxSDNazev";
            this.textBoxSDNazev.ReadOnly = false;
            this.textBoxSDNazev.SelectionStart = 0;
            this.textBoxSDNazev.TextAlign = HorizontalAlignment.Left;
            NastavPomocniky(resources, this.textBoxSDNazev, "textBoxSDNazev");
            // 
            // labelNazev
            // 
            resources.ApplyResources(this.labelNazev, "labelNazev");
            this.labelNazev.Name = "labelNazev";
            NastavPomocniky(resources, this.labelNazev, "labelNazev");
            // 
            // lbltyp_sd
            // 
            resources.ApplyResources(this.lbltyp_sd, "lbltyp_sd");
            this.lbltyp_sd.Name = "lbltyp_sd";
            NastavPomocniky(resources, this.lbltyp_sd, "lbltyp_sd");
            // 
            // ucAutoLookSR
            // 
            resources.ApplyResources(this.ucAutoLookSR, "ucAutoLookSR");
            this.ucAutoLookSR.BorderColor = Color.FromArgb(204, 204, 204);
            this.ucAutoLookSR.ExpressionFilter = null;
            this.ucAutoLookSR.FirstBoxWidth = 80;
            this.ucAutoLookSR.Name = "ucAutoLookSR";
            this.ucAutoLookSR.ReadOnly = false;
            this.ucAutoLookSR.SecondTextBoxVisible = true;
            this.ucAutoLookSR.SecondTextExpression = "nazev";
            NastavPomocniky(resources, this.ucAutoLookSR, "ucAutoLookSR");
            this.ucAutoLookSR.typCiselniku = TypCiselnika.SR_Typy;
            this.ucAutoLookSR.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSR_OnThreeDotButtonClick);
            this.ucAutoLookSR.OnKodXChanged += new ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookSR_OnKodXChanged_1);
            // 
            // c1Drop2
            // 
            resources.ApplyResources(this.c1Drop2, "c1Drop2");
            this.c1Drop2.DisplayFormat.Inherit = (FormatInfoInheritFlags)resources.GetObject("c1Drop2.DisplayFormat.Inherit");
            this.c1Drop2.DropDownFormClassName = "AspeClient.Rozpocet.ucUdaje.DropDownT4";
            this.c1Drop2.EditFormat.Inherit = (FormatInfoInheritFlags)resources.GetObject("c1Drop2.EditFormat.Inherit");
            this.c1Drop2.ErrorInfo.BeepOnError = (bool)resources.GetObject("c1Drop2.ErrorInfo.BeepOnError");
            this.c1Drop2.ErrorInfo.ErrorMessage = resources.GetString("c1Drop2.ErrorInfo.ErrorMessage");
            this.c1Drop2.ErrorInfo.ErrorMessageCaption = resources.GetString("c1Drop2.ErrorInfo.ErrorMessageCaption");
            this.c1Drop2.ErrorInfo.ShowErrorMessage = (bool)resources.GetObject("c1Drop2.ErrorInfo.ShowErrorMessage");
            this.c1Drop2.MaskInfo.AutoTabWhenFilled = (bool)resources.GetObject("c1Drop2.MaskInfo.AutoTabWhenFilled");
            this.c1Drop2.MaskInfo.Inherit = (MaskInfoInheritFlags)resources.GetObject("c1Drop2.MaskInfo.Inherit");
            this.c1Drop2.MaskInfo.PromptChar = (char)resources.GetObject("c1Drop2.MaskInfo.PromptChar");
            this.c1Drop2.MaskInfo.ShowLiterals = (ShowLiteralsEnum)resources.GetObject("c1Drop2.MaskInfo.ShowLiterals");
            this.c1Drop2.MaskInfo.StoredEmptyChar = (char)resources.GetObject("c1Drop2.MaskInfo.StoredEmptyChar");
            this.c1Drop2.Name = "c1Drop2";
            this.c1Drop2.ParseInfo.DateTimeStyle = (DateTimeStyleFlags)resources.GetObject("c1Drop2.ParseInfo.DateTimeStyle");
            this.c1Drop2.ParseInfo.Inherit = (ParseInfoInheritFlags)resources.GetObject("c1Drop2.ParseInfo.Inherit");
            this.c1Drop2.ParseInfo.NumberStyle = (NumberStyleFlags)resources.GetObject("c1Drop2.ParseInfo.NumberStyle");
            this.c1Drop2.PostValidation.Inherit = (PostValidationInheritFlags)resources.GetObject("c1Drop2.PostValidation.Inherit");
            this.c1Drop2.PostValidation.Validation = (PostValidationTypeEnum)resources.GetObject("c1Drop2.PostValidation.Validation");
            this.c1Drop2.PreValidation.Inherit = (PreValidationInheritFlags)resources.GetObject("c1Drop2.PreValidation.Inherit");
            this.c1Drop2.PreValidation.ItemSeparator = resources.GetString("c1Drop2.PreValidation.ItemSeparator");
            this.c1Drop2.PreValidation.PatternString = resources.GetString("c1Drop2.PreValidation.PatternString");
            this.c1Drop2.PreValidation.RegexOptions = (RegexOptionFlags)resources.GetObject("c1Drop2.PreValidation.RegexOptions");
            this.c1Drop2.PreValidation.Validation = (PreValidationTypeEnum)resources.GetObject("c1Drop2.PreValidation.Validation");
            this.c1Drop2.TabStop = false;
            NastavPomocniky(resources, this.c1Drop2, "c1Drop2");
            this.c1Drop2.DropDownClosed += new EventHandler(this.c1DropDownControl1_DropDownClosed);
            // 
            // labelZnacka
            // 
            resources.ApplyResources(this.labelZnacka, "labelZnacka");
            this.labelZnacka.Name = "labelZnacka";
            NastavPomocniky(resources, this.labelZnacka, "labelZnacka");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.ucAutoLookSR);
            this.panel1.Controls.Add(this.c1Drop2);
            this.panel1.Name = "panel1";
            NastavPomocniky(resources, this.panel1, "panel1");
            // 
            // textBoxSDNazev_Jazyk
            // 
            resources.ApplyResources(this.textBoxSDNazev_Jazyk, "textBoxSDNazev_Jazyk");
            this.textBoxSDNazev_Jazyk.BackColor = Color.FromArgb(204, 204, 204);
            this.textBoxSDNazev_Jazyk.BorderColor = Color.FromArgb(204, 204, 204);
            this.textBoxSDNazev_Jazyk.BorderWidth = 1;
            this.textBoxSDNazev_Jazyk.CharacterCasing = CharacterCasing.Normal;
            this.textBoxSDNazev_Jazyk.EmptyORFull = true;
            this.textBoxSDNazev_Jazyk.ForeColor = SystemColors.WindowText;
            this.textBoxSDNazev_Jazyk.MaxLength = 150;
            this.textBoxSDNazev_Jazyk.Multiline = false;
            this.textBoxSDNazev_Jazyk.Name = "textBoxSDNazev_Jazyk";
            this.textBoxSDNazev_Jazyk.ReadOnly = false;
            this.textBoxSDNazev_Jazyk.SelectionStart = 0;
            this.textBoxSDNazev_Jazyk.TextAlign = HorizontalAlignment.Left;
            NastavPomocniky(resources, this.textBoxSDNazev_Jazyk, "textBoxSDNazev_Jazyk");
            // 
            // textBoxPopis
            // 
            resources.ApplyResources(this.textBoxPopis, "textBoxPopis");
            this.textBoxPopis.BorderStyle = BorderStyle.None;
            this.textBoxPopis.Name = "textBoxPopis";
            NastavPomocniky(resources, this.textBoxPopis, "textBoxPopis");
            // 
            // dropDownPopis
            // 
            resources.ApplyResources(this.dropDownPopis, "dropDownPopis");
            this.dropDownPopis.ActionIcon = (Bitmap)resources.GetObject("dropDownPopis.ActionIcon");
            this.dropDownPopis.Controls.Add(this.textBoxPopis);
            this.dropDownPopis.ExpandedHeight = 0;
            this.dropDownPopis.ExpandIcon = (Bitmap)resources.GetObject("dropDownPopis.ExpandIcon");
            this.dropDownPopis.Name = "dropDownPopis";
            NastavPomocniky(resources, this.dropDownPopis, "dropDownPopis");
            // 
            // InvestorDrops
            // 
            resources.ApplyResources(this.InvestorDrops, "InvestorDrops");
            this.InvestorDrops.Name = "InvestorDrops";
            NastavPomocniky(resources, this.InvestorDrops, "InvestorDrops");
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPageZakladni);
            this.tabControl1.Controls.Add(this.tabPageKalkVzorec);
            this.tabControl1.Controls.Add(this.tabPageKryciList);
            this.tabControl1.Controls.Add(this.tabPageZatrideni);
            this.tabControl1.HotTrack = true;
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            NastavPomocniky(resources, this.tabControl1, "tabControl1");
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageZakladni
            // 
            resources.ApplyResources(this.tabPageZakladni, "tabPageZakladni");
            this.tabPageZakladni.BackColor = SystemColors.Control;
            this.tabPageZakladni.Controls.Add(this.tableLayoutPanel1);
            this.tabPageZakladni.Name = "tabPageZakladni";
            NastavPomocniky(resources, this.tabPageZakladni, "tabPageZakladni");
            this.tabPageZakladni.Click += new EventHandler(this.tabPageZakladni_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dropDownDodavatel, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel5, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel6, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel7, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.aspeDescriptionDDP1, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.InvestorDrops, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblAltJaz, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            NastavPomocniky(resources, this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Click += new EventHandler(this.tabPageZakladni_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.labelZnacka);
            this.panel2.Name = "panel2";
            NastavPomocniky(resources, this.panel2, "panel2");
            // 
            // dropDownDodavatel
            // 
            resources.ApplyResources(this.dropDownDodavatel, "dropDownDodavatel");
            this.dropDownDodavatel.ActionIcon = (Bitmap)resources.GetObject("dropDownDodavatel.ActionIcon");
            this.dropDownDodavatel.Controls.Add(this.label19);
            this.dropDownDodavatel.Controls.Add(this.c1TextBoxCenaSDPH);
            this.dropDownDodavatel.Controls.Add(this.label16);
            this.dropDownDodavatel.Controls.Add(this.c1TextBoxOC);
            this.dropDownDodavatel.Controls.Add(this.c1TextBoxNC);
            this.dropDownDodavatel.Controls.Add(this.label9);
            this.dropDownDodavatel.Controls.Add(this.c1txtSubd);
            this.dropDownDodavatel.Controls.Add(this.label1);
            this.dropDownDodavatel.Controls.Add(this.label13);
            this.dropDownDodavatel.Controls.Add(this.dropDownCerpano);
            this.dropDownDodavatel.Controls.Add(this.c1TextBoxDPH);
            this.dropDownDodavatel.Controls.Add(this.label3);
            this.dropDownDodavatel.Controls.Add(this.c1txtVlVyk);
            this.dropDownDodavatel.Controls.Add(this.label7);
            this.dropDownDodavatel.Controls.Add(this.c1TextBoxMarze);
            this.dropDownDodavatel.Controls.Add(this.label43);
            this.dropDownDodavatel.Controls.Add(this.label20);
            this.dropDownDodavatel.ExpandedHeight = 254;
            this.dropDownDodavatel.ExpandIcon = (Bitmap)resources.GetObject("dropDownDodavatel.ExpandIcon");
            this.dropDownDodavatel.Name = "dropDownDodavatel";
            NastavPomocniky(resources, this.dropDownDodavatel, "dropDownDodavatel");
            this.dropDownDodavatel.StatusChanged += new AspeExpander.AspeExpanderEventHandler(this.dropDownDodavatel_StatusChanged);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = SystemColors.ControlText;
            this.label19.Name = "label19";
            NastavPomocniky(resources, this.label19, "label19");
            // 
            // c1TextBoxCenaSDPH
            // 
            resources.ApplyResources(this.c1TextBoxCenaSDPH, "c1TextBoxCenaSDPH");
            NastavCenovePole(this.c1TextBoxCenaSDPH, false);
            this.c1TextBoxCenaSDPH.Name = "c1TextBoxCenaSDPH";
            NastavPomocniky(resources, this.c1TextBoxCenaSDPH, "c1TextBoxCenaSDPH");
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            NastavPomocniky(resources, this.label16, "label16");
            // 
            // c1TextBoxOC
            // 
            resources.ApplyResources(this.c1TextBoxOC, "c1TextBoxOC");
            NastavCenovePole(this.c1TextBoxOC, true);
            this.c1TextBoxOC.Name = "c1TextBoxOC";
            NastavPomocniky(resources, this.c1TextBoxOC, "c1TextBoxOC");
            // 
            // c1TextBoxNC
            // 
            resources.ApplyResources(this.c1TextBoxNC, "c1TextBoxNC");
            NastavCenovePole(this.c1TextBoxNC, true);
            this.c1TextBoxNC.Name = "c1TextBoxNC";
            NastavPomocniky(resources, this.c1TextBoxNC, "c1TextBoxNC");
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            NastavPomocniky(resources, this.label9, "label9");
            // 
            // c1txtSubd
            // 
            resources.ApplyResources(this.c1txtSubd, "c1txtSubd");
            NastavCenovePole(this.c1txtSubd, false);
            this.c1txtSubd.Name = "c1txtSubd";
            NastavPomocniky(resources, this.c1txtSubd, "c1txtSubd");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            NastavPomocniky(resources, this.label1, "label1");
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = SystemColors.ControlText;
            this.label13.Name = "label13";
            NastavPomocniky(resources, this.label13, "label13");
            // 
            // dropDownCerpano
            // 
            resources.ApplyResources(this.dropDownCerpano, "dropDownCerpano");
            this.dropDownCerpano.ActionIcon = (Bitmap)resources.GetObject("dropDownCerpano.ActionIcon");
            this.dropDownCerpano.BackColor = Color.Transparent;
            this.dropDownCerpano.Controls.Add(this.label45);
            this.dropDownCerpano.Controls.Add(this.c1TxtZbyvaProv);
            this.dropDownCerpano.Controls.Add(this.c1ExTextBox4);
            this.dropDownCerpano.Controls.Add(this.label46);
            this.dropDownCerpano.Controls.Add(this.label21);
            this.dropDownCerpano.Controls.Add(this.c1TextBoxZbyva_KC);
            this.dropDownCerpano.Controls.Add(this.c1TextBoxCerpano_KC);
            this.dropDownCerpano.Controls.Add(this.label27);
            this.dropDownCerpano.ExpandedHeight = 89;
            this.dropDownCerpano.ExpandIcon = (Bitmap)resources.GetObject("dropDownCerpano.ExpandIcon");
            this.dropDownCerpano.HeaderColor = Color.Transparent;
            this.dropDownCerpano.HeaderHeight = 16;
            this.dropDownCerpano.InsideExpander = true;
            this.dropDownCerpano.Name = "dropDownCerpano";
            NastavPomocniky(resources, this.dropDownCerpano, "dropDownCerpano");
            this.dropDownCerpano.StatusChanged += new AspeExpander.AspeExpanderEventHandler(this.dropDownPanel2_StatusChanged);
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            NastavPomocniky(resources, this.label45, "label45");
            // 
            // c1TxtZbyvaProv
            // 
            resources.ApplyResources(this.c1TxtZbyvaProv, "c1TxtZbyvaProv");
            NastavCenovePole(this.c1TxtZbyvaProv, false);
            this.c1TxtZbyvaProv.Name = "c1TxtZbyvaProv";
            NastavPomocniky(resources, this.c1TxtZbyvaProv, "c1TxtZbyvaProv");
            // 
            // c1ExTextBox4
            // 
            resources.ApplyResources(this.c1ExTextBox4, "c1ExTextBox4");
            NastavCenovePole(this.c1ExTextBox4, true);
            this.c1ExTextBox4.Name = "c1ExTextBox4";
            NastavPomocniky(resources, this.c1ExTextBox4, "c1ExTextBox4");
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            NastavPomocniky(resources, this.label46, "label46");
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            NastavPomocniky(resources, this.label21, "label21");
            // 
            // c1TextBoxZbyva_KC
            // 
            resources.ApplyResources(this.c1TextBoxZbyva_KC, "c1TextBoxZbyva_KC");
            NastavCenovePole(this.c1TextBoxZbyva_KC, false);
            this.c1TextBoxZbyva_KC.Name = "c1TextBoxZbyva_KC";
            NastavPomocniky(resources, this.c1TextBoxZbyva_KC, "c1TextBoxZbyva_KC");
            // 
            // c1TextBoxCerpano_KC
            // 
            resources.ApplyResources(this.c1TextBoxCerpano_KC, "c1TextBoxCerpano_KC");
            NastavCenovePole(this.c1TextBoxCerpano_KC, true);
            this.c1TextBoxCerpano_KC.Name = "c1TextBoxCerpano_KC";
            NastavPomocniky(resources, this.c1TextBoxCerpano_KC, "c1TextBoxCerpano_KC");
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            NastavPomocniky(resources, this.label27, "label27");
            // 
            // c1TextBoxDPH
            // 
            resources.ApplyResources(this.c1TextBoxDPH, "c1TextBoxDPH");
            NastavCenovePole(this.c1TextBoxDPH, false);
            this.c1TextBoxDPH.Name = "c1TextBoxDPH";
            NastavPomocniky(resources, this.c1TextBoxDPH, "c1TextBoxDPH");
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            NastavPomocniky(resources, this.label3, "label3");
            // 
            // c1txtVlVyk
            // 
            resources.ApplyResources(this.c1txtVlVyk, "c1txtVlVyk");
            NastavCenovePole(this.c1txtVlVyk, false);
            this.c1txtVlVyk.Name = "c1txtVlVyk";
            NastavPomocniky(resources, this.c1txtVlVyk, "c1txtVlVyk");
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            NastavPomocniky(resources, this.label7, "label7");
            // 
            // c1TextBoxMarze
            // 
            resources.ApplyResources(this.c1TextBoxMarze, "c1TextBoxMarze");
            NastavCenovePole(this.c1TextBoxMarze, false);
            this.c1TextBoxMarze.Name = "c1TextBoxMarze";
            NastavPomocniky(resources, this.c1TextBoxMarze, "c1TextBoxMarze");
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            NastavPomocniky(resources, this.label43, "label43");
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            NastavPomocniky(resources, this.label20, "label20");
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.ucAutoLookUpTextBox1);
            this.panel3.Name = "panel3";
            NastavPomocniky(resources, this.panel3, "panel3");
            // 
            // ucAutoLookUpTextBox1
            // 
            resources.ApplyResources(this.ucAutoLookUpTextBox1, "ucAutoLookUpTextBox1");
            this.ucAutoLookUpTextBox1.BackColor = Color.FromArgb(204, 204, 204);
            this.ucAutoLookUpTextBox1.Name = "ucAutoLookUpTextBox1";
            NastavPomocniky(resources, this.ucAutoLookUpTextBox1, "ucAutoLookUpTextBox1");
            this.ucAutoLookUpTextBox1.OnThreeDotButtonClick += new LookTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox1_OnThreeDotButtonClick);
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.labelNazev);
            this.panel4.Name = "panel4";
            NastavPomocniky(resources, this.panel4, "panel4");
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.textBoxSDNazev);
            this.panel5.Name = "panel5";
            NastavPomocniky(resources, this.panel5, "panel5");
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Controls.Add(this.lbltyp_sd);
            this.panel6.Name = "panel6";
            NastavPomocniky(resources, this.panel6, "panel6");
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Controls.Add(this.textBoxSDNazev_Jazyk);
            this.panel7.Name = "panel7";
            NastavPomocniky(resources, this.panel7, "panel7");
            // 
            // aspeDescriptionDDP1
            // 
            resources.ApplyResources(this.aspeDescriptionDDP1, "aspeDescriptionDDP1");
            this.aspeDescriptionDDP1.ActionIcon = (Bitmap)resources.GetObject("aspeDescriptionDDP1.ActionIcon");
            this.aspeDescriptionDDP1.ExpandedHeight = 120;
            this.aspeDescriptionDDP1.ExpandIcon = (Bitmap)resources.GetObject("aspeDescriptionDDP1.ExpandIcon");
            this.aspeDescriptionDDP1.Name = "aspeDescriptionDDP1";
            this.aspeDescriptionDDP1.TextColor = SystemColors.WindowText;
            this.aspeDescriptionDDP1.TextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            NastavPomocniky(resources, this.aspeDescriptionDDP1, "aspeDescriptionDDP1");
            // 
            // lblAltJaz
            // 
            resources.ApplyResources(this.lblAltJaz, "lblAltJaz");
            this.lblAltJaz.Name = "lblAltJaz";
            NastavPomocniky(resources, this.lblAltJaz, "lblAltJaz");
            // 
            // tabPageKalkVzorec
            // 
            resources.ApplyResources(this.tabPageKalkVzorec, "tabPageKalkVzorec");
            this.tabPageKalkVzorec.BackColor = SystemColors.Control;
            this.tabPageKalkVzorec.Name = "tabPageKalkVzorec";
            NastavPomocniky(resources, this.tabPageKalkVzorec, "tabPageKalkVzorec");
            this.tabPageKalkVzorec.Enter += new EventHandler(this.tabPageKalkVzorec_Enter);
            // 
            // tabPageKryciList
            // 
            resources.ApplyResources(this.tabPageKryciList, "tabPageKryciList");
            this.tabPageKryciList.BackColor = SystemColors.Control;
            this.tabPageKryciList.Name = "tabPageKryciList";
            NastavPomocniky(resources, this.tabPageKryciList, "tabPageKryciList");
            this.tabPageKryciList.Enter += new EventHandler(this.tabPageKalkVzorec_Enter);
            // 
            // tabPageZatrideni
            // 
            resources.ApplyResources(this.tabPageZatrideni, "tabPageZatrideni");
            this.tabPageZatrideni.BackColor = SystemColors.Control;
            this.tabPageZatrideni.Name = "tabPageZatrideni";
            NastavPomocniky(resources, this.tabPageZatrideni, "tabPageZatrideni");
            // 
            // ucSDudaje
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.Name = "ucSDudaje";
            NastavPomocniky(resources, this, "$this");
            this.Paint += new PaintEventHandler(this.ucSDudaje_Paint);
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            ((ISupportInitialize)(this.c1Drop2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.dropDownPopis.ResumeLayout(false);
            this.dropDownPopis.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageZakladni.ResumeLayout(false);
            this.tabPageZakladni.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.dropDownDodavatel.ResumeLayout(false);
            this.dropDownDodavatel.PerformLayout();
            ((ISupportInitialize)(this.c1TextBoxCenaSDPH)).EndInit();
            ((ISupportInitialize)(this.c1TextBoxOC)).EndInit();
            ((ISupportInitialize)(this.c1TextBoxNC)).EndInit();
            ((ISupportInitialize)(this.c1txtSubd)).EndInit();
            this.dropDownCerpano.ResumeLayout(false);
            this.dropDownCerpano.PerformLayout();
            ((ISupportInitialize)(this.c1TxtZbyvaProv)).EndInit();
            ((ISupportInitialize)(this.c1ExTextBox4)).EndInit();
            ((ISupportInitialize)(this.c1TextBoxZbyva_KC)).EndInit();
            ((ISupportInitialize)(this.c1TextBoxCerpano_KC)).EndInit();
            ((ISupportInitialize)(this.c1TextBoxDPH)).EndInit();
            ((ISupportInitialize)(this.c1txtVlVyk)).EndInit();
            ((ISupportInitialize)(this.c1TextBoxMarze)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region "Databindings, načtení a uložení dat"
        /// <summary>
        /// Loads the per-variant settings needed before binding: the flag for splitting PS and SO,
        /// the summary-type filter, the exchange rate and whether an alternate language is in use.
        /// It selects the basic tab first, so DoDatabindings does not build the lazy tabs on the
        /// first load.
        /// </summary>
        public void Init(IVarianta var)
        {
            // The base initialisation runs first, so AktVarianta is available for the lines below.
            base.Init(var);

            // AktualniV.Varianta is created once and reused. Later code reads the parent contract
            // and k_sr through AktualniV.Varianta.IVar.
            if (AktualniV.Varianta == null)
            {
                AktualniV.Varianta = new AktualniV(var);
            }

            // Selecting the basic tab here, before any tab is entered, keeps ucKalkVzorec1 and
            // ucSouhrnRozp1 unbuilt until the user asks for them.
            this.tabControl1.SelectedTab = tabPageZakladni;
            // tV may be null. All reads of tV in this method are guarded, but InitKV and the
            // three-dot handler read tV.Rows[0] without a null check.
            tV = AktVarianta.VratUdajeZeZakazky();

            if (tV != null)
            {

                // A non-bool value such as DBNull is treated as false and does not throw.
                rozdelit_aut_PS_SO = (tV.Rows[0]["rozdelit_aut_PS_SO"] is bool) ? Convert.ToBoolean(tV.Rows[0]["rozdelit_aut_PS_SO"]) : false;
                // Limits the summary-type lookup to types that have items with typ_vypoctu = 2 in
                // the variant's summary list. The k_sr value is formatted into the filter as an
                // integer.
                if (tV.Rows[0]["k_sr"] != DBNull.Value)
                {
                    // The filter is a SQL-like condition string for the lookup. k_sr is cast to
                    // int, so a k_sr of another numeric type would throw here.
                    ucAutoLookSR.ExpressionFilter =
                    String.Format("(c_sr_typy.kod IN (SELECT DISTINCT k_typ_sr   FROM   c_sr_pol   WHERE (k_sr = {0}) AND (typ_vypoctu = 2)))",

                    (int)tV.Rows[0]["k_sr"]);
                }
            }



            // A null tV is handled like a missing exchange rate.
            if (tV != null && tV.Rows[0]["kurz"] != DBNull.Value)
            {
                // The direct cast needs kurz to be stored as decimal.
                InvestorDrops.KurzNaV = (decimal)tV.Rows[0]["kurz"];
            }
            else
            {
                // A missing exchange rate is treated as 1.0, which leaves investor amounts
                // unconverted.
                InvestorDrops.KurzNaV = 1.0M;
            }

            // Reads k_jazyk and alt_jazyk from the contract that owns the variant. The cast chain
            // expects the variant's parent to be an IZakazka.
            DataSet zakVal = ((IPrvek)((IPrvek)AktualniV.Varianta.IVar).Parent as IZakazka).VratVlastnosti("k_jazyk", "alt_jazyk");
            // alt_jazyk decides whether panel7, the alternate-name editor, and its language label
            // are visible.
            bool zp = zakVal.Tables[0].Rows[0]["alt_jazyk"] != DBNull.Value ? (bool)zakVal.Tables[0].Rows[0]["alt_jazyk"] : false;
            // The alternate-name row is shown only when the parent contract has alt_jazyk set. A
            // DBNull value hides it.
            if (!zp)
            {
                panel7.Visible = false;
                lblAltJaz.Visible = false;
            }
            else
            {
                int kod_jazyk;
                if (zakVal.Tables[0].Rows[0]["k_jazyk"] is int)
                {
                    int k_jazyk = (int)zakVal.Tables[0].Rows[0]["k_jazyk"];
                    // The contract stores only the language key. The server call turns it into a
                    // language kod, which the switch below compares with the E_JAZYK values.
                    kod_jazyk = (int)AspeClient.Tools.SdileneObjekty.AspeServer.VratDetailyJazyku(k_jazyk).Tables[0].Rows[0]["kod"];

                    // Maps the language kod to the two-letter text of lblAltJaz. For example, a
                    // kod equal to E_JAZYK.SK shows "SK".
                    switch (kod_jazyk)
                    {
                        case (int)E_JAZYK.CZ:
                            lblAltJaz.Text = "CZ";
                            break;

                        case (int)E_JAZYK.SK:
                            lblAltJaz.Text = "SK";
                            break;

                        case (int)E_JAZYK.EN:
                            lblAltJaz.Text = "EN";
                            break;

                        case (int)E_JAZYK.GE:
                            lblAltJaz.Text = "GE";
                            break;

                        case (int)E_JAZYK.FR:
                            lblAltJaz.Text = "FR";
                            break;

                        // Any unknown language code, or a k_jazyk that is not an int, falls back
                        // to showing "CZ".
                        default:
                            lblAltJaz.Text = "CZ";
                            break;

                        
                    }
                }
                else
                {
                    lblAltJaz.Text = "CZ";
                }
                panel7.Visible = true;
                lblAltJaz.Visible = true;
            }
        }

        /// <summary>
        /// Creates the formula and cover-sheet controls lazily, the first time one of their tabs is
        /// entered or shown. Both controls are reused on later calls and their back-references are
        /// set again each time. It reads tV.Rows[0], so Init must have loaded tV first.
        /// </summary>
        private void InitKV()
        {
            // Each child control is created once and then reused on every later tab entry or
            // record change.
            if (ucKalkVzorec1 == null)
            {
                ucKalkVzorec1 = new ucKalkVzorecSD();
            }
            this.ucKalkVzorec1.Name = "ucKalkVzorec1";
            this.ucKalkVzorec1.Dock = DockStyle.Fill;
            // The Contains check keeps repeated InitKV calls from adding the formula control to
            // its tab again.
            if (!this.tabPageKalkVzorec.Controls.Contains(this.ucKalkVzorec1))
            {
                this.tabPageKalkVzorec.Controls.Add(this.ucKalkVzorec1);
            }
            if (ucSouhrnRozp1 == null)
            {
                ucSouhrnRozp1 = new ucSouhrnRozpSD();
            }
            this.ucSouhrnRozp1.Name = "ucSouhrnRozp1";
            this.ucSouhrnRozp1.Dock = DockStyle.Fill;
            // The check looks at the formula tab, while the add goes to the cover-sheet tab, so
            // this condition is true on every call. Adding a control that already belongs to the
            // same parent keeps a single entry in the collection.
            if (!tabPageKalkVzorec.Controls.Contains(ucSouhrnRozp1))
            {
                this.tabPageKryciList.Controls.Add(this.ucSouhrnRozp1);
            }
            // A new calculator is created on every call, so any state held in the previous
            // instance is discarded.
            vypocetKVSR = new CVypocet_KVSR();
            // These back-references let both child controls and their data holders reach this
            // control's public state. They are set again on every call.
            this.ucSouhrnRozp1._hlavni = this;
            this.ucKalkVzorec1._hlavni = this;
            this.ucKalkVzorec1.AllDataKV.hlavni = this;
            this.ucSouhrnRozp1.AllDataSR.hlavni = this;



            // k_kv and k_sr are copied only when present. A DBNull leaves the children's previous
            // codes in place.
            if (tV.Rows[0]["k_kv"] != DBNull.Value)
            {
                this.ucKalkVzorec1._iKod_do_C_KV_SEZNAM = (int)tV.Rows[0]["k_kv"];
            }
           
            if (tV.Rows[0]["k_sr"] != DBNull.Value)
            {
                this.ucSouhrnRozp1._iKod_do_C_SR_SEZNAM = (int)tV.Rows[0]["k_sr"];
            }

            // Runs last, after both children exist and have their codes, because it dereferences
            // both and may ask them to redraw.
            InicializujZalKVSR();
        }
        /// <summary>
        /// Binds the record to the editors. NacitamUdaje is true for the whole load, so the
        /// KodX-changed handlers do not mark the summary type as changed by the user. Rounding
        /// formats are applied before values are loaded, so the first display already uses the
        /// variant's decimal places.
        /// </summary>
        protected override bool DoDatabindings(bool JenRefresh)
        {
            NacitamUdaje = true;
            // The base binding runs first. Everything below reads Row0, VetaDT and VetaDS as
            // prepared for this record.
            base.DoDatabindings(JenRefresh);

            // InvestorDrops is given the variant before its own rounding step, which presumably
            // needs it.
            InvestorDrops.AktVarianta = AktVarianta;
            InvestorDrops.Zaokrouhlovani();

            // Formats are applied here on every binding, so a change in the variant's decimal
            // places shows up on the next record load.
            Zaokrouhlovani();

            // A new or unsaved record, marked by kod DBNull or -1, always opens on the basic tab.
            if ((Row0["kod"] == DBNull.Value) || ((int)Row0["kod"] == -1))
            {
                tabControl1.SelectedTab = tabPageZakladni;
            }

            // znacka goes through the fixed-char binding helper, while nazev, nazev_jazyk and
            // popis use the plain BindControl.
            BindFixedCharAsTextBox(ucAutoLookUpTextBox1.likeTextBox, "Text", VetaDT, "znacka");

            BindControl(textBoxSDNazev, "Text", VetaDT, "nazev");
            BindControl(textBoxSDNazev_Jazyk, "Text", VetaDT, "nazev_jazyk");
            BindControl(this.aspeDescriptionDDP1.txtBox, "Text", VetaDT, "popis");
         

            // Supplier firms read their price summary from the second table of VetaDS. Each DBNull
            // column is shown as 0 rather than left empty. Investor firms fill their own panel
            // instead, and new records skip both, because they are cleared further down.
            if ((!isNew()) && (RoleFirmy.TypFirmy() != TYP_FIRMY.Investor))
            {
                // Assumes VetaDS has a second table with at least one row for an existing supplier
                // record. Indexing an empty table throws.
                DataRow zakRow = VetaDS.Tables[1].Rows[0];

                // Some columns are cast to decimal before assignment, while others are assigned as
                // a boxed object. Either way the box's DataType is decimal, and DBNull becomes 0.
                if(zakRow["cena_oc"] != DBNull.Value)
                  c1TextBoxOC.Value = (decimal)zakRow["cena_oc"];
                else
                  c1TextBoxOC.Value = 0;

                if (zakRow["cena_nc"] != DBNull.Value)
                  c1TextBoxNC.Value = (decimal)zakRow["cena_nc"];
                else
                  c1TextBoxNC.Value = 0; 

                if (zakRow["cena_DPH"] != DBNull.Value)
                  c1TextBoxDPH.Value =  zakRow["cena_DPH"];
                else
                    c1TextBoxDPH.Value = 0; 

                if (zakRow["cena_oc_dph"] != DBNull.Value)
                  c1TextBoxCenaSDPH.Value = zakRow["cena_oc_dph"];
                else
                    c1TextBoxCenaSDPH.Value = 0; 

                if (zakRow["cena_cerpano"] != DBNull.Value)
                  c1TextBoxCerpano_KC.Value = (decimal)zakRow["cena_cerpano"];
                else
                   c1TextBoxCerpano_KC.Value = 0; 

                if (zakRow["cena_zbyva_cerpat"] != DBNull.Value)
                  c1TextBoxZbyva_KC.Value = zakRow["cena_zbyva_cerpat"];
                else
                  c1TextBoxZbyva_KC.Value =0; 

                if (zakRow["cena_provedeno"] != DBNull.Value)
                  c1ExTextBox4.Value = zakRow["cena_provedeno"];
                else
                  c1ExTextBox4.Value = 0; 

                if (zakRow["cena_zbyva_prov"] != DBNull.Value)
                  c1TxtZbyvaProv.Value = zakRow["cena_zbyva_prov"];
                else
                  c1TxtZbyvaProv.Value = 0;

                if (zakRow["cena_marze"] != DBNull.Value)
                    c1TextBoxMarze.Value = zakRow["cena_marze"];
                else
                    c1TextBoxMarze.Value = 0; 

                if (zakRow["cena_vlastni_vykony"] != DBNull.Value)
                    c1txtVlVyk.Value = zakRow["cena_vlastni_vykony"];
                else
                    c1txtVlVyk.Value = 0; 

                if (zakRow["cena_subdodavky"] != DBNull.Value)
                    c1txtSubd.Value = zakRow["cena_subdodavky"];
                else
                   c1txtSubd.Value = 0; 


            }

            else if ((!isNew()) && (RoleFirmy.TypFirmy() == TYP_FIRMY.Investor))
            {
               // For an investor, InvestorDrops reads its values from the whole VetaDS.
               InvestorDrops.DoplnUdaje(this.VetaDS);
            }
            // KodX is bound while NacitamUdaje is still true, so the resulting KodX change does
            // not set _BylaZmenaKL.
            BindControl(this.ucAutoLookSR.likeTextBox, "KodX", VetaDT, "k_typ_sr");

            // Name, code and summary type are locked for a variant that is already adjudicated.
            // They are also locked for an existing record in a variant being worked on, unless its
            // node contains items created by an addendum that is not yet closed.
            if (AktVarianta.TypStav == Zakazky_VAR_typ_stav.Zasouzena)
            {
                ucAutoLookUpTextBox1.likeTextBox.ReadOnly = true;
                ucAutoLookUpTextBox1.buttonVyber.Enabled = false;
                textBoxSDNazev.ReadOnly = true;
                ucAutoLookSR.ReadOnly = true;
                textBoxSDNazev_Jazyk.ReadOnly = true;
            }
            else if (AktVarianta.TypStav == Zakazky_VAR_typ_stav.Upracovavana &&
                 !isNew() && !AktVarianta.UzelObsahujenPRZalozeneNeuzavrenymDodatkem(uzelVybrane.KodRStrom))
            {
                ucAutoLookUpTextBox1.likeTextBox.ReadOnly = true;
                ucAutoLookUpTextBox1.buttonVyber.Enabled = false;
                textBoxSDNazev.ReadOnly = true;
                ucAutoLookSR.ReadOnly = true;
                textBoxSDNazev_Jazyk.ReadOnly = true;
            }
            else
            {
                ucAutoLookUpTextBox1.likeTextBox.ReadOnly = false;
                ucAutoLookUpTextBox1.buttonVyber.Enabled = true;
                textBoxSDNazev.ReadOnly = false;
                ucAutoLookSR.ReadOnly = false;
                textBoxSDNazev_Jazyk.ReadOnly = false;
            }

            // Re-runs the classification setup if that tab is already showing, because
            // SelectedIndexChanged does not fire when only the record changes.
            if (this.tabControl1.SelectedTab == this.tabPageZatrideni)
            {
                VytvorUCZatrideni();
            }

            // A lazy tab that is already selected when the record changes is rebuilt here, because
            // its Enter event will not fire again.
            if (this.tabControl1.SelectedTab == this.tabPageKalkVzorec
                || this.tabControl1.SelectedTab == this.tabPageKryciList)
            {
                InitKV();
            }

            // For a new record, only the price boxes of the firm's own panel are zeroed.
            if (isNew())
            {
                this.ucAutoLookUpTextBox1.likeTextBox.Focus();
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.Investor)
                    InvestorDrops.CleanTextBoxes();
                else
                    cleanTextCeny();

            }
            // Resolves the currency text for label1. A third table in VetaDS supplies the record's
            // own currency in its first column.
            string text = "";

            // The first currency label uses the record's own currency when VetaDS carries a third
            // table, and otherwise the global currency. The second label always shows the global
            // currency.
            if (VetaDS.Tables.Count > 2)
            {
                text = VetaDS.Tables[2].Rows[0][0].ToString();
            }
            else
            {
                 text = ModulASPESpravce.VratGParam().Tables[0].Rows[0]["mena"].ToString();
            }
            label1.Text = text;
            // VratGParam is called a second time here instead of reusing the first result.
            label9.Text = ModulASPESpravce.VratGParam().Tables[0].Rows[0]["mena"].ToString();

            NacitamUdaje = false;

            // Focus is set again after NacitamUdaje is cleared, so edits from here on count as
            // user changes.
            if (isNew())
            {

                // Focuses the inner text box of the znacka editor, whereas the earlier call
                // focused likeTextBox itself.
                ucAutoLookUpTextBox1.likeTextBox.txtBox.Focus();
            }
            return true;

        }
        /// <summary>
        /// Clears every supplier price box to 0 for a new record. Investor records are cleared
        /// through InvestorDrops instead.
        /// </summary>
        private void cleanTextCeny()
        {
            int zero = 0;
            AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tOC = this.c1TextBoxOC, c1Ex2 = this.c1TextBoxDPH, c1Ex3 = this.c1TextBoxCenaSDPH, c1ExNC = this.c1TextBoxNC,
                                        c1Mar = this.c1TextBoxMarze, c1VV = this.c1txtVlVyk, c1Subd = this.c1txtSubd, c1ExCerpano_KC = this.c1TextBoxCerpano_KC,
                                        c1ExZbyvaC = this.c1TextBoxZbyva_KC;


            // The chained assignment runs from right to left, so every listed box, including
            // c1ExTextBox4 and c1TxtZbyvaProv, ends up holding the int value 0.
            this.c1ExTextBox4.Value = this.c1TxtZbyvaProv.Value = c1ExZbyvaC.Value = c1ExCerpano_KC.Value = c1Subd.Value = c1VV.Value = c1Mar.Value = c1ExNC.Value = c1Ex3.Value = c1Ex2.Value = c1tOC.Value = zero;
        }

        /// <summary>
        /// Moving focus off the editors first makes pending bound text reach the data row before
        /// the base class ends the edit.
        /// </summary>
        public override void EndEdit()
        {
            // Only when this control itself holds focus is it moved to the znacka button.
            // Otherwise focus is left where it is.
            if (this.Focused)
            {
                this.ucAutoLookUpTextBox1.buttonVyber.Focus();
            }
            base.EndEdit();
        }


        #endregion      

        #region "obsluhy ucAutoLookSR"
        /// <summary>
        /// Copies the summary type picked in the tree dropdown into the lookup's KodX. Focus goes
        /// into the box, then out to its button, so the change is committed as if it came from the
        /// keyboard. A value that cannot be converted is ignored.
        /// </summary>
        private void c1DropDownControl1_DropDownClosed(Object sender, System.EventArgs e)
        {

            // A closed dropdown with no selection leaves KodX unchanged.
            if (c1Drop2.Value != null && c1Drop2.Value.ToString() != "")
            {
                try
                {
                    ucAutoLookSR.likeTextBox.Focus();
                    ucAutoLookSR.likeTextBox.KodX = Convert.ToInt32(c1Drop2.Value);
                    ucAutoLookSR.buttonVyber.Focus();

                }
                catch (InvalidCastException)
                {
                }
            }
        }
        
        /// <summary>
        /// Before opening the summary-type tree, narrows its filter to PS types or SO types when
        /// the variant splits them automatically. The etapa decides which one applies through its
        /// typ_objektu value of 1.
        /// </summary>
        private void ucAutoLookSR_OnThreeDotButtonClick(object sender)
        {
            // The etapa found here decides, through its typ_objektu, whether the lookup is
            // narrowed to inv_ps or inv_so types.
            IEtapa etapa = null;

            //V případě, že jsme v dodatku ke stavbě a zároveň je vybraný střední uzel pak k dynamickýmu omezení filtru
            //  musíme hledat nejbližšího etapu, ale musí se jednat o etapu z dodatku.
            //  Kromě toho v původní zakázce nelze vybrat uzel týkající se dodatku.
            if (SdileneObjekty.BeziciModul == TYP_MODULU.DODATKY_STAVEB)
            {
                // An ObjektyDodatku node in DODATKY_STAVEB mode needs the addendum's object path
                // to find its etapa. Every other node asks the variant tree directly.
                if (uzelPredchVybrane.TypUzlu == TYP_UZLU.ObjektyDodatku)
                {
                    DataSet s = AktVarianta.VratDodatekSCestouObjektu(uzelPredchVybrane.Kod);
                    // In addendum nodes the etapa key is taken from the addendum's object path,
                    // because the tree node itself does not carry the etapa of the addendum.
                    int k_etapa = (int)s.Tables[0].Select("kod = " + uzelPredchVybrane.Kod)[0]["k_etapa"];
                    etapa = ((IRstrom)AktVarianta).ParentSpecif(TYP_UZLU.Etapa, (int)s.Tables[1].Select("kod = " + k_etapa)[0]["kod"],
                        (int)s.Tables[1].Select("kod = " + k_etapa)[0]["k_predch"]) as IEtapa;
                }
                else
                {
                    // The lookup goes from the previously selected node's tree key and its
                    // predecessor key up to the nearest Etapa.
                    etapa = ((IRstrom)AktVarianta).ParentSpecif(TYP_UZLU.Etapa, uzelPredchVybrane.KodRStrom, uzelPredchVybrane.KodPredchudceRStrom) as IEtapa;
                }

            }
            else
            {
                etapa = ((IRstrom)AktVarianta).ParentSpecif(TYP_UZLU.Etapa, uzelPredchVybrane.KodRStrom, uzelPredchVybrane.KodPredchudceRStrom) as IEtapa;
            }
            // The flag is read from the variant on every click, so a change made after Init is
            // respected.
            bool rozdelit_aut_PS_SO = (bool)((IRstrom)AktVarianta).VratVlastnost("rozdelit_aut_PS_SO");
            object typObjektu = (((IRstrom)etapa).VratVlastnost("typ_objektu"));

            // Without splitting, or without a summary list, the filter set in Init stays in force.
            if (rozdelit_aut_PS_SO && this.tV.Rows[0]["k_sr"] != DBNull.Value)
            {
                // Convert.ToInt32 accepts typ_objektu whether it is stored as byte or int. For
                // example, both a byte 1 and an int 1 select the inv_ps filter.
                if ((Convert.ToInt32(typObjektu) == 1))
                {
                    ucAutoLookSR.ExpressionFilter =
                    String.Format("(c_sr_typy.kod IN (SELECT DISTINCT k_typ_sr   FROM   c_sr_pol   WHERE (k_sr = {0}) AND (typ_vypoctu = 2) and c_sr_typy.inv_ps = 1)",
                        (int)this.tV.Rows[0]["k_sr"]);
                }

                else
                {
                    ucAutoLookSR.ExpressionFilter =
                    String.Format("(c_sr_typy.kod IN (SELECT DISTINCT k_typ_sr   FROM   c_sr_pol   WHERE (k_sr = {0}) AND (typ_vypoctu = 2)  and c_sr_typy.inv_so = 1)",
                     (int)this.tV.Rows[0]["k_sr"]);
                }

            }
            ((DropDownT4)c1Drop2.DropDownForm).uzelPredchVybrane = uzelPredchVybrane;
            // The dropdown is opened before preselection, so the tree is loaded when
            // FindAndSelectByColumnValue searches it.
            this.c1Drop2.OpenDropDown();

            // Preselects the record's current type in the tree. When no type is set, the first
            // node is selected.
            if (this.VetaDT.Rows[0]["k_typ_sr"] != DBNull.Value)
            {
                ((TreeViewDL)((DropDownT4)c1Drop2.DropDownForm).treeView1).FindAndSelectByColumnValue("k_typ_sr", (int)this.VetaDT.Rows[0]["k_typ_sr"]);
            }
            else
            {
                ((TreeViewDL)((DropDownT4)c1Drop2.DropDownForm).treeView1).SelectFirstNode();
            }

        }
        #endregion 

        #region   "Obsluha AutoLookUps"

        /// <summary>
        /// This duplicates the three-dot handler but lacks its addendum-etapa lookup and its null
        /// check on k_typ_sr.
        /// </summary>
        private void btnUtvar_Click(object sender, EventArgs e)
        {
            using (frmCisStavDily frm = new frmCisStavDily())
            {
                DialogResult result = frm.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    DataRow tmpVeta = frm.pgsCisStavDily1.Veta;

                    // Each field is written both to its control and to Row0, with nazev_jazyk and
                    // popis trimmed and DBNull turned into text.
                    ucAutoLookUpTextBox1.likeTextBox.Text = tmpVeta["znacka"].ToString();
                    Row0["znacka"] = tmpVeta["znacka"].ToString();


                    textBoxSDNazev.Text = tmpVeta["nazev"].ToString();
                    this.Row0["nazev"] = GlobalObj.VratJakoTextIDBnull(tmpVeta["nazev"]).Trim();

                    textBoxSDNazev_Jazyk.Text = GlobalObj.VratJakoTextIDBnull(tmpVeta["nazev_jazyk"]).Trim();
                    this.Row0["nazev_jazyk"] = textBoxSDNazev_Jazyk.Text.Trim();

                    aspeDescriptionDDP1.Text = GlobalObj.VratJakoTextIDBnull(tmpVeta["popis"]).Trim();
                    this.Row0["popis"] =aspeDescriptionDDP1.Text.Trim();

                    IEtapa etapa = ((IRstrom)AktVarianta).ParentSpecif(TYP_UZLU.Etapa,
                        uzelPredchVybrane.KodRStrom, uzelPredchVybrane.KodPredchudceRStrom) as IEtapa;
                    bool rozdelit_aut_PS_SO =
                        (bool)((IRstrom)AktVarianta).VratVlastnost("rozdelit_aut_PS_SO");
                    object typObjektu =
                        (((IRstrom)etapa).VratVlastnost("typ_objektu"));

                    ImodulCiselnikSRSeznam m_cis = ModulASPESpravce.VratModulCiselnikSrSeznam();
                    object k_typ_sr = null;

                    // When PS and SO are split, a typ_objektu equal to byte 1 takes k_typ_sr_ps
                    // from the catalogue row; anything else takes k_typ_sr.
                    if (rozdelit_aut_PS_SO)
                    { 
                        if (object.Equals(typObjektu, (byte)1))//věta je z modulu ps
                        {
                            k_typ_sr = m_cis.Vrat_k_typ_SRVeShode(tmpVeta["k_typ_sr_ps"], (int)AktualniV.Varianta.IVar.VratVlastnost("k_sr"), false, true);
                            if (tmpVeta["k_typ_sr_ps"] == DBNull.Value)
                            {
                                MessageBox.Show(string.Format(StringResource.GetString("strTypKLCiselnikuNevyplnen"),
                                   m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + k_typ_sr.ToString())
                                    ),StringResource.GetString("strChybiTypKl"));
                            }

                            else if (!Equals(tmpVeta["k_typ_sr_ps"], k_typ_sr))
                            {
                                MessageBox.Show(string.Format(StringResource.GetString("strTypKLCiselnikuNevyplnen"),
                                     m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + tmpVeta["k_typ_sr_ps"].ToString()).ToString().TrimEnd(new Char[] { }),
                                     m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + k_typ_sr.ToString()).ToString().Trim()
                                     ), StringResource.GetString("strNesouladTypuKl")
                                    );
                            }
                        }
                        else
                        {
                            k_typ_sr = m_cis.Vrat_k_typ_SRVeShode(tmpVeta["k_typ_sr"], (int)AktualniV.Varianta.IVar.VratVlastnost("k_sr"), true, false);
                            if (tmpVeta["k_typ_sr"] == DBNull.Value)
                            {
                                MessageBox.Show(string.Format(StringResource.GetString("strTypKLCiselnikuNevyplnen"),
                                    m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + k_typ_sr.ToString())
                                    ), StringResource.GetString("strChybiTypKl"));
                            }
                            else if (!Equals(tmpVeta["k_typ_sr"], k_typ_sr))
                            {
                                MessageBox.Show(string.Format(StringResource.GetString("strTypKLCiselnikuNevyplnen"),
                                     m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + tmpVeta["k_typ_sr"].ToString()).ToString().TrimEnd(new Char[] { }),
                                     m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + k_typ_sr.ToString()).ToString().TrimEnd(new Char[] { })
                                     ), StringResource.GetString("strNesouladTypuKl")
                                    );
                            }
                        }
                    }
                    else
                    {
                        k_typ_sr = m_cis.Vrat_k_typ_SRVeShode(tmpVeta["k_typ_sr"], (int)AktualniV.Varianta.IVar.VratVlastnost("k_sr"), false, false);
                        if (tmpVeta["k_typ_sr"] == DBNull.Value)
                        {
                            MessageBox.Show(string.Format(StringResource.GetString("strTypKLCiselnikuNevyplnen"),
                                 m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + k_typ_sr.ToString())
                                ),StringResource.GetString("strChybiTypKl"));
                        }
                        else if (!Equals(tmpVeta["k_typ_sr"], k_typ_sr))
                        {
                            MessageBox.Show(string.Format(StringResource.GetString("strTypKLCiselnikuNevyplnen"),
                                 m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + tmpVeta["k_typ_sr"].ToString()),
                                 m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + k_typ_sr.ToString())
                                 ),StringResource.GetString("strNesouladTypuKl")
                                );
                        }
                    }
                 
                    // The chained assignment stores k_typ_sr in Row0 first and then in the
                    // lookup's KodX.
                    ucAutoLookSR.likeTextBox.KodX = Row0["k_typ_sr"] = k_typ_sr;
                    ModulASPESpravce.UvolniModulCiselnikSrSeznam();
                }
            }
        }
   
        #endregion
        #region ZatřídNí
        /// <summary>
        /// Builds the classification checklist only when there are classification links. It stays
        /// hidden for a new record, which has no key to classify against yet. Editing is allowed
        /// only with write permission.
        /// </summary>
        private void VytvorUCZatrideni()
        {
            // The current element must be an IStavebniDil. Otherwise sd is null and the next line
            // throws.
            IStavebniDil sd = Aktualni_IPrvek as IStavebniDil;

            if (sd.VratZa3dovac.ExistujiVazbyProZa3deni())
            {
                // The checklist is created and added to the tab once, on the first time links
                // exist.
                if (ucCisZatrideniCHK1 == null)
                {
                    ucCisZatrideniCHK1 = new ucCisZatrideniCHK();
                    ucCisZatrideniCHK1.Dock = DockStyle.Fill;
                    ucCisZatrideniCHK1.DockPadding.All = 3;
                    ucCisZatrideniCHK1.Name = "ucCisZatrideniCHK1";
                    tabPageZatrideni.Controls.Add(ucCisZatrideniCHK1);
                }
                if (!isNew())
                {
                    // InitUI gets the record key and the variant key, so the checklist is rebuilt
                    // for the current record on each call.
                    ucCisZatrideniCHK1.InitUI(sd.VratZa3dovac, KodVety, ((IRstrom)AktVarianta).KodVety);
                    ucCisZatrideniCHK1.Editovatelne = GlobalObj.PravoZapisu;
                    ucCisZatrideniCHK1.Show();
                }
                else
                {
                    ucCisZatrideniCHK1.Hide();
                }
            }
            else
            {
                if (ucCisZatrideniCHK1 != null)
                {
                    ucCisZatrideniCHK1.Hide();
                }
            }
        }


        /// <summary>
        /// The formula and cover-sheet controls must already exist here. Entering either tab calls
        /// InitKV before this refresh is needed.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Indexing TabPages with SelectedIndex picks the same page as SelectedTab, which the
            // next condition uses.
            if (this.tabControl1.TabPages[this.tabControl1.SelectedIndex] == this.tabPageZatrideni)
            {
                VytvorUCZatrideni();
            }
            if (this.tabControl1.SelectedTab == this.tabPageKryciList
                || this.tabControl1.SelectedTab == this.tabPageKalkVzorec)
            {
                // Both children are refreshed whichever of the two tabs is selected, because they
                // share the variant's calculation state.
                ucKalkVzorec1.ZobrazAktualniData();
                ucSouhrnRozp1.ZobrazAktualniData();
            }
        }
        #endregion
       
        /// <summary>
        /// Resets the state shared by the formula and cover-sheet tabs for the current record.
        /// _boolProbihaInit stays true for the whole reset so handlers in the child controls can
        /// tell initialisation apart from user edits. It must run after InitKV has created
        /// ucSouhrnRozp1 and ucKalkVzorec1, because it dereferences both.
        /// </summary>
        public void InicializujZalKVSR()
        {
            _boolProbihaInit = true;
            _MultiSejvik = null;

            _boolJeZmena = false;
            // Clearing _boolJizNacteno in both children makes each of them load its data again for
            // the new record.
            ucSouhrnRozp1._boolJizNacteno = false;
            ucKalkVzorec1._boolJizNacteno = false;
            _typCenyVar = AktVarianta.TypCeny;
            // New records get the key -1, the same marker DoDatabindings checks in Row0["kod"].
            if (isNew())
                _KodSD = -1;
            else
                _KodSD = KodVety;
            _KodObjektu = uzelPredchVybrane.Kod;

            // The calculation modes for the formula and the summary depend only on the variant's
            // price type, so they are read again on every reset.
            AspeClient.modulAspe.GlobalObj.modulAspeI.VratZpusobyVypoctuKVSR(_typCenyVar, out _zpusobVypoctuKV, out _zpusobVypoctuSR);
            // Only the tab being shown is redrawn now. A hidden tab is redrawn by
            // tabControl1_SelectedIndexChanged when it is selected.
            if (this.tabControl1.SelectedTab == this.tabPageKryciList
                || this.tabControl1.SelectedTab == this.tabPageKalkVzorec)
            {
                ucKalkVzorec1.ZobrazAktualniData();
                ucSouhrnRozp1.ZobrazAktualniData();
            }

            _boolProbihaInit = false;
        }

        #region "ucSouhsrnRozp1"
        /// <summary>
        /// Set by the KodX-changed handlers after a user change to the summary type. This file
        /// never clears it.
        /// </summary>
        private bool BylaZmenaKL;

        public bool _BylaZmenaKL
        {
            get { return BylaZmenaKL; }
            set { BylaZmenaKL = value; }
        }
            
        /// <summary>
        /// Only user changes to the summary type set the flag. Changes made while the record loads
        /// are ignored.
        /// </summary>
        private void ucAutoLookSR_OnKodXChanged(object zdroj)
        {
            if (NacitamUdaje)
                return;
            _BylaZmenaKL = true;
        }

        #endregion
        #region "dropDownPanel2"

        /// <summary>
        /// Height is 72 pixels less than the full expanded height while the nested drawn/remaining
        /// expander is collapsed. With the default of 254 that gives 182. When the outer expander
        /// is collapsed, its height is left to the control.
        /// </summary>
        private void dropDownPanel2_StatusChanged(object sender, AspeExpanderEventArgs e)
        {
            if (this.dropDownCerpano.Expanded == true && this.dropDownDodavatel.Expanded == true)
                this.dropDownDodavatel.Height = this.dropDownDodavatel.ExpandedHeight ;
            else if (this.dropDownCerpano.Expanded == false && this.dropDownDodavatel.Expanded == true)
                this.dropDownDodavatel.Height = this.dropDownDodavatel.ExpandedHeight -72;
        }
        #endregion
        #region "dropDownPanel2"

        /// <summary>
        /// Uses the same height rule as dropDownPanel2_StatusChanged, so the result is the same
        /// whichever expander is toggled.
        /// </summary>
        private void dropDownDodavatel_StatusChanged(object sender, AspeExpanderEventArgs e)
        {
            if (this.dropDownCerpano.Expanded == true && this.dropDownDodavatel.Expanded == true)
                this.dropDownDodavatel.Height = this.dropDownDodavatel.ExpandedHeight;
            else if (this.dropDownCerpano.Expanded == false && this.dropDownDodavatel.Expanded == true)
                this.dropDownDodavatel.Height = this.dropDownDodavatel.ExpandedHeight - 72;
        }
        #endregion

        private void ucSDudaje_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Fills code, name, alternate name and description from the chosen construction-part
        /// catalogue entry. It then maps the entry's summary type onto the variant's summary list.
        /// Both the control and Row0 are written, so the row is correct even when the binding has
        /// not pushed the value.
        /// </summary>
        private void ucAutoLookUpTextBox1_OnThreeDotButtonClick(object sender)
        {
            // The catalogue dialog is disposed when the block ends, and tmpVeta is read before
            // that.
            using (frmCisStavDily frm = new frmCisStavDily())
            {
                DialogResult result = frm.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    // The row selected in the dialog's grid. All later lookups read its columns,
                    // so it must contain znacka, nazev, nazev_jazyk, popis, k_typ_sr and
                    // k_typ_sr_ps.
                    DataRow tmpVeta = frm.pgsCisStavDily1.Veta;

                    ucAutoLookUpTextBox1.likeTextBox.Text = tmpVeta["znacka"].ToString();
                    Row0["znacka"] = tmpVeta["znacka"].ToString();


                    textBoxSDNazev.Text = tmpVeta["nazev"].ToString();
                    this.Row0["nazev"] = GlobalObj.VratJakoTextIDBnull(tmpVeta["nazev"]).Trim();

                    textBoxSDNazev_Jazyk.Text = GlobalObj.VratJakoTextIDBnull(tmpVeta["nazev_jazyk"]).Trim();
                    this.Row0["nazev_jazyk"] = textBoxSDNazev_Jazyk.Text.Trim();

                    aspeDescriptionDDP1.Text = GlobalObj.VratJakoTextIDBnull(tmpVeta["popis"]).Trim();
                    this.Row0["popis"] = aspeDescriptionDDP1.Text.Trim();

                    // The etapa lookup repeats the one in the summary-type three-dot handler, so
                    // both choose inv_ps or inv_so from the same node.
                    IEtapa etapa = null;

                    //V případě, že jsme v dodatku ke stavbě a zároveň je vybraný střední uzel pak k dynamickýmu omezení filtru
                    //  musíme hledat nejbližšího etapu, ale musí se jednat o etapu z dodatku.
                    //  Kromě toho v původní zakázce nelze vybrat uzel týkající se dodatku.
                    if (SdileneObjekty.BeziciModul == TYP_MODULU.DODATKY_STAVEB)
                    {
                        if (uzelPredchVybrane.TypUzlu == TYP_UZLU.ObjektyDodatku)
                        {
                            DataSet s = AktVarianta.VratDodatekSCestouObjektu(uzelPredchVybrane.Kod);
                            // Finds the addendum object row for the selected node and takes its
                            // k_etapa. The second table then gives that etapa's kod and k_predch
                            // for ParentSpecif.
                            int k_etapa = (int)s.Tables[0].Select("kod = " + uzelPredchVybrane.Kod)[0]["k_etapa"];
                            etapa = ((IRstrom)AktVarianta).ParentSpecif(TYP_UZLU.Etapa, (int)s.Tables[1].Select("kod = " + k_etapa)[0]["kod"],
                                (int)s.Tables[1].Select("kod = " + k_etapa)[0]["k_predch"]) as IEtapa;
                        }
                        else
                        {
                            etapa = ((IRstrom)AktVarianta).ParentSpecif(TYP_UZLU.Etapa, uzelPredchVybrane.KodRStrom, uzelPredchVybrane.KodPredchudceRStrom) as IEtapa;
                        }

                    }
                    else
                    {
                        etapa = ((IRstrom)AktVarianta).ParentSpecif(TYP_UZLU.Etapa, uzelPredchVybrane.KodRStrom, uzelPredchVybrane.KodPredchudceRStrom) as IEtapa;
                    }
                    // The split flag comes from the variant itself, not from the tV copy loaded by
                    // Init.
                    bool rozdelit_aut_PS_SO =
                        (bool)((IRstrom)AktVarianta).VratVlastnost("rozdelit_aut_PS_SO");
                    object typObjektu =
                        (((IRstrom)etapa).VratVlastnost("typ_objektu"));

                    // The catalogue module obtained here serves both the type resolution and the
                    // VratHodnotu text lookups used in the warnings.
                    ImodulCiselnikSRSeznam m_cis = ModulASPESpravce.VratModulCiselnikSrSeznam();
                    object k_typ_sr = null;

                    // Without splitting, the resolution call gets false for both flags, and only
                    // the catalogue's k_typ_sr column is used.
                    if (rozdelit_aut_PS_SO)
                    { 
                        // typ_objektu is compared as a boxed byte. An int 1 would not be equal
                        // here, so the non-PS branch would run.
                        if (object.Equals(typObjektu, (byte)1))//věta je z modulu ps
                        {
                            // PS objects take the catalogue column k_typ_sr_ps. The two flags
                            // passed differ from those in the SO branch.
                            k_typ_sr = m_cis.Vrat_k_typ_SRVeShode(tmpVeta["k_typ_sr_ps"], (int)AktualniV.Varianta.IVar.VratVlastnost("k_sr"), false, true);
                            // A null or DBNull result means no matching type exists in this
                            // variant's list. That case shows a generic error, because formatting
                            // the catalogue code would fail on a null value.
                            if (tmpVeta["k_typ_sr_ps"] == DBNull.Value || k_typ_sr == DBNull.Value || k_typ_sr == null)
                            {      
                                // Inside this branch, a catalogue column that is DBNull while
                                // resolution succeeded shows the "not filled" message with the
                                // resolved type's znacka.
                                if (k_typ_sr == DBNull.Value || k_typ_sr == null)
                                {
                                    MessageBox.Show(StringResource.GetString("strChybaKL"),
                                                "Aspe", MessageBoxButtons.OK);
                                }
                                else
                                {

                                    MessageBox.Show(string.Format(StringResource.GetString("strTypKLCiselnikuNevyplnen"),
                                m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + k_typ_sr.ToString())
                                ), StringResource.GetString("strChybiTypKl"));
                                }
                            }

                            else if (!Equals(tmpVeta["k_typ_sr_ps"], k_typ_sr))
                            {
                                MessageBox.Show(string.Format(StringResource.GetString("strTypKLCiselnikuNevyplnen"),
                                     m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + tmpVeta["k_typ_sr_ps"].ToString()).ToString().TrimEnd(new Char[] { }),
                                     m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + k_typ_sr.ToString()).ToString().Trim()
                                     ), StringResource.GetString("strNesouladTypuKl")
                                    );
                            }
                        }
                        else
                        {
                            k_typ_sr = m_cis.Vrat_k_typ_SRVeShode(tmpVeta["k_typ_sr"], (int)AktualniV.Varianta.IVar.VratVlastnost("k_sr"), true, false);
                            if (tmpVeta["k_typ_sr"] == DBNull.Value || k_typ_sr == DBNull.Value || k_typ_sr == null)
                            {
                                if (k_typ_sr == DBNull.Value || k_typ_sr == null)
                                {
                                    MessageBox.Show(StringResource.GetString("strChybaKL"),
                                                "Aspe", MessageBoxButtons.OK);
                                }
                                else
                                {

                                    MessageBox.Show(string.Format(StringResource.GetString("strTypKLCiselnikuNevyplnen"),
                                m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + k_typ_sr.ToString())
                                 ), StringResource.GetString("strChybiTypKl"));
                                }
                            }
                            else if (!Equals(tmpVeta["k_typ_sr"], k_typ_sr))
                            {
                                MessageBox.Show(string.Format(StringResource.GetString("strTypKLCiselnikuNevyplnen"),
                                     m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + tmpVeta["k_typ_sr"].ToString()).ToString().TrimEnd(new Char[] { }),
                                     m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + k_typ_sr.ToString()).ToString().TrimEnd(new Char[] { })
                                     ), StringResource.GetString("strNesouladTypuKl")
                                    );
                            }
                        }
                    }
                    else
                    {
                        k_typ_sr = m_cis.Vrat_k_typ_SRVeShode(tmpVeta["k_typ_sr"], (int)AktualniV.Varianta.IVar.VratVlastnost("k_sr"), false, false);
                        if (tmpVeta["k_typ_sr"] == DBNull.Value || k_typ_sr == DBNull.Value || k_typ_sr == null)
                        {
                            if (k_typ_sr == DBNull.Value || k_typ_sr == null)
                            {
                                MessageBox.Show(StringResource.GetString("strChybaKL"),
                                            "Aspe", MessageBoxButtons.OK);
                            }
                            else
                            {
                                MessageBox.Show(string.Format(StringResource.GetString("strTypKLCiselnikuNevyplnen"),
                                     m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + k_typ_sr.ToString())
                                    ), StringResource.GetString("strChybiTypKl"));
                            }
                        }
                        else if (!Equals(tmpVeta["k_typ_sr"], k_typ_sr))
                        {
                            MessageBox.Show(string.Format(StringResource.GetString("strTypKLCiselnikuNevyplnen"),
                                 m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + tmpVeta["k_typ_sr"].ToString()),
                                 m_cis.VratHodnotu("znacka", "c_sr_typy", "kod = " + k_typ_sr.ToString())
                                 ), StringResource.GetString("strNesouladTypuKl")
                                );
                        }
                    }

                    // The resolved type is written even when a warning was shown, so an empty or
                    // substituted value is stored. The catalogue module is released only after its
                    // last use.
                    ucAutoLookSR.likeTextBox.KodX = Row0["k_typ_sr"] = k_typ_sr;
                    ModulASPESpravce.UvolniModulCiselnikSrSeznam();
                }
            }
        }
        /// <summary>
        /// Clicking empty space on the basic tab or its layout panel moves focus to the panel and
        /// off any editor.
        /// </summary>
        private void tabPageZakladni_Click(object sender, EventArgs e)
        {

            tableLayoutPanel1.Focus();
        }

        /// <summary>
        /// Wired to the Enter event of both tabPageKalkVzorec and tabPageKryciList, so entering
        /// either tab builds both child controls.
        /// </summary>
        private void tabPageKalkVzorec_Enter(object sender, EventArgs e)
        {

            InitKV();
        }

        /// <summary>
        /// This is the handler wired to ucAutoLookSR.OnKodXChanged in InitializeComponent.
        /// </summary>
        private void ucAutoLookSR_OnKodXChanged_1(object zdroj)
        {
            if (NacitamUdaje)
                return;
            _BylaZmenaKL = true;
        }

        /// <summary>
        /// Builds one shared display format for the price boxes from the variant's decimal-place
        /// count. Example: 2 decimal places gives "###########,0.00", and 0 gives "###########,0"
        /// with no decimal point. It also sets NumberDecimalDigits on each box's culture to the
        /// same count, so typed input and displayed text round alike.
        /// </summary>
        public void Zaokrouhlovani()
        {
            // The decimal-place count comes from the variant and is converted to int. For example,
            // 3 builds the pattern "###########,0.000" below.
            int deset = Convert.ToInt32(this.m_AktVarianta.VratPoctyDesMistCOC());

            // The comma in the pattern turns on group separators. The single "0" makes sure zero
            // is shown as "0" and not as an empty string.
            string s = "###########,0";
            // The point is added only for a positive count, so 0 gives an integer format.
            if (deset > 0)
                s += ".";
            for (int i = 1; i <= deset; i++)
            {
                s += "0";
            }
            // Each local refers to the NumberFormat of a box's CultureInfo, so assigning through a
            // local changes that box's culture settings.
            NumberFormatInfo decFmt = this.c1TextBoxCenaSDPH.CultureInfo.NumberFormat,
                               decFmt2 = this.c1TextBoxDPH.CultureInfo.NumberFormat,
                               decFmt3 = this.c1ExTextBox4.CultureInfo.NumberFormat,
                               decFmt4 = this.c1TextBoxCerpano_KC.CultureInfo.NumberFormat,
                               decFmt5 = this.c1TextBoxMarze.CultureInfo.NumberFormat,
                               decFmt6 = this.c1TextBoxNC.CultureInfo.NumberFormat;

            // c1txtVlVyk, c1txtSubd and c1TxtZbyvaProv are not in this chain or in the
            // CustomFormat chain below, so they keep the format set in NastavCenovePole.
            this.c1TextBoxZbyva_KC.CultureInfo.NumberFormat.NumberDecimalDigits =
                this.c1TextBoxOC.CultureInfo.NumberFormat.NumberDecimalDigits =
                    decFmt6.NumberDecimalDigits = decFmt5.NumberDecimalDigits = decFmt4.NumberDecimalDigits = decFmt3.NumberDecimalDigits = decFmt2.NumberDecimalDigits = decFmt.NumberDecimalDigits = deset;

            AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1Ex = this.c1TextBoxCenaSDPH, c1Ex2 = this.c1TextBoxDPH, c1Ex3 = this.c1ExTextBox4,
                                                        c1Ex4 = this.c1TextBoxCerpano_KC, c1ExZbyvaC = this.c1TextBoxZbyva_KC, c1Marz = this.c1TextBoxMarze;
            // Every box in this chain gets the same pattern string s. c1TextBoxNC and c1TextBoxOC
            // are included even though they are missing from the c1Ex variable list above.
            c1TextBoxNC.CustomFormat = c1TextBoxOC.CustomFormat = c1Marz.CustomFormat = c1ExZbyvaC.CustomFormat = c1Ex4.CustomFormat = c1Ex3.CustomFormat = c1Ex2.CustomFormat = c1Ex.CustomFormat = s;
        }

  
    }
}
