/*
 * Edits one price database record in a panel hosted by FormDZ. nactiData asks the server module
 * for the record, its per-language names and its current price level, puts them into ds and fills
 * the controls. Control events write selections into ds and call tbChanged, which sets ZMENENO and
 * refreshes the parent toolbar. ulozData writes ds back, creating the server record first when kod
 * is -1, and then reloads through nactiData. hlavni must be set before kod is assigned, and Tag
 * must hold an stNodAgr before nactiData runs.
 */
namespace AspeClient.DatoveZakladny
{
    using AspeSdilene;
    using AspeSdilene.Enums;
    using AspeServer.Interface;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;
    using AspeClient;
    using AspeClient.modulAspe.UzitecneTridy.KVSR;
    using AspeClient.modulCiselniky;
    using AspeClient.SdileneCtrls;
    using AspeClient.DatoveZakladny.KV;
    using AspeShared.Vypocet_KVSR.KV;
    using StringResource = AspeClient.StringResource;
    using AspeClient.SdileneCtrls.C1Ex;
    using AspeClient.SdileneCtrls.Expander;
    using AspeClient.SdileneCtrls.GALVOTO;
    using AspeClient.SdileneCtrls.Progress;
    using AspeClient.SdileneCtrls.TextBoxs;
    using AspeClient.Tools;
    using AspeClient.SdileneCtrls.PS.Prava;

    /// <summary>
    /// Editing panel for one price database: loads its record from the server into ds, tracks
    /// unsaved edits in ZMENENO and writes everything back in ulozData.
    /// </summary>
    public class fDatovaZakladna : AspeBaseControl
    {
        /// <summary>
        /// Grid data for the chosen calculation formula. InitData loads it for a formula and record
        /// code, kV_Control1 displays it, and ulozData saves it with SaveData when a formula is
        /// selected.
        /// </summary>
        private dataKV allDataKV;
        private IContainer components;
        private ComboBox cbDatovky;
        private ComboBox cbPredpis;
        private C1ExTextBox cbNazev;
        private C1ExTextBox cbNazevAlt;
        private C1ExTextBox cbZnacka;
        private Button buttonRightsAssigning;
        private AspeTextBox tbSpravce;
        /// <summary>
        /// Working copy of the record. Table 0 holds the single record row. The language rows sit
        /// at index 1 and are also reached by the name d_str_dz_jazyk, so that table must stay
        /// second and keep that name. The price-level dialogs may add d_cu and d_dz_aktualni_cu.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// True while the panel holds edits that have not been saved. FormDZ reads it through
        /// NastavTlacitkaToolbaru to enable its toolbar buttons.
        /// </summary>
        public bool ZMENENO;
        /// <summary>
        /// Root databases shown in cbDatovky. Because the table is the combo's DataSource, a combo
        /// index is also a row index here, and both the load loop and the selection handler rely on
        /// that.
        /// </summary>
        private DataSet dsDZ;
        /// <summary>
        /// Specifications shown in cbPredpis, indexed the same way as dsDZ is for cbDatovky.
        /// </summary>
        private DataSet dsSpec;
        /// <summary>
        /// Backing store for kod. It is written only through the property, so hlavni.KodDZ stays in
        /// step.
        /// </summary>
        private int code;
        /// <summary>
        /// Owning form. The kod setter and SetDZRights dereference it, so it must be assigned
        /// before any load.
        /// </summary>
        public FormDZ hlavni;
        /// <summary>
        /// Set when the formula is replaced or its grid is edited, and cleared by every load.
        /// ulozData runs the recalculation only while it is set.
        /// </summary>
        private bool _zmenenKV;
        /// <summary>
        /// Server object for the loaded record. VratVlastnosti gives the DataSet that becomes ds.
        /// </summary>
        private IDatoveZakladny iDZ;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private KV_Control kV_Control1;
        private KV_Dataset kV_Dataset1;
        /// <summary>
        /// Server module that every read and write goes through. It stays null until nactiData
        /// fetches it, and while it is null nactiData only sets the cursor and the read-only state.
        /// </summary>
        private ImodulDatoveZakladny modulDZ;
        private int staryKV;
        /// <summary>
        /// Tree node of the record. ulozData renames it and adds its children, a discard of an
        /// unsaved record removes it, and SetDZRights hides the panel while it is null.
        /// </summary>
        private TreeNode node;
        /// <summary>
        /// True while nactiData fills the controls, so that tbChanged does not treat that filling
        /// as a user edit.
        /// </summary>
        private bool NacitamData = false;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel6;
        private Panel panel7;
        private Panel panel8;
        private Panel panel9;
        private Panel mainPanel;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucKV;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucLookUpCU;
        private AspeClient.SdileneCtrls.ComboJazyky comboJazyky1;
        private TableLayoutPanel tableLayoutPanel2;
        private AspeExpander dropDownPanel1;
        private AspeExpander dropDownPanel2;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        /// <summary>
        /// Stop flag shared between the UI thread and the progress-window thread.
        /// VratNeparovePolozky sets it, and ThProc polls it.
        /// </summary>
        private bool threadEnd;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Code of the language edited in cbNazevAlt. Language 1 is the primary language, whose
        /// name lives in cbNazev.
        /// </summary>
        private int _kodJazyku = 1;

        /// <summary>
        /// Code of the edited database, or -1 for one not yet saved. The setter also pushes the
        /// value to the owning form, so hlavni must be set before any assignment.
        /// </summary>
        private int kod
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
                this.hlavni.KodDZ = this.code;
            }
        }

        /// <summary>
        /// At design time only the designer part runs, because the rest needs runtime objects.
        /// </summary>
        public fDatovaZakladna()
        {
            this.InitializeComponent();
            // The price-level text box cannot be typed into, so a price level can be changed only
            // through the selection dialog.
            this.ucLookUpCU.likeTextBox.ReadOnly = true;
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                this.allDataKV = new dataKV();
                this.ds = null;
                this.modulDZ = null;
                this.ZMENENO = false;
                // The panel starts hidden. SetDZRights shows it once the record has a code and the
                // user may read it.
                base.Visible = false;
                // Stretches the last grid column over the remaining width of the KV grid.
                this.kV_Control1.FlexGrid1.ExtendLastCol = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. The three name boxes go to tbChanged, the
        /// formula lookup goes to its code-change and pick handlers, and the price-level lookup's
        /// three-dot button goes to uctbMJ_OnThreeDotButtonClick. The SelectedIndexChanged handlers
        /// of cbPredpis and cbDatovky are not wired here, because nactiData attaches them after it
        /// restores the selections.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fDatovaZakladna));
            this.cbNazev = new C1ExTextBox();
            this.label2 = new Label();
            this.cbZnacka = new C1ExTextBox();
            this.label1 = new Label();
            this.label7 = new Label();
            this.tbSpravce = new AspeTextBox();
            this.buttonRightsAssigning = new Button();
            this.label3 = new Label();
            this.comboJazyky1 = new AspeClient.SdileneCtrls.ComboJazyky();
            this.cbNazevAlt = new C1ExTextBox();
            this.label4 = new Label();
            this.kV_Dataset1 = new KV_Dataset();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.pictureBox2 = new PictureBox();
            this.panel5 = new Panel();
            this.panel6 = new Panel();
            this.dropDownPanel1 = new AspeExpander();
            this.panel7 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.cbDatovky = new ComboBox();
            this.label5 = new Label();
            this.cbPredpis = new ComboBox();
            this.label6 = new Label();
            this.panel8 = new Panel();
            this.ucLookUpCU = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.dropDownPanel2 = new AspeExpander();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.kV_Control1 = new KV_Control();
            this.ucKV = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.panel9 = new Panel();
            this.mainPanel = new Panel();
            ((ISupportInitialize)this.errorProvider).BeginInit();
            ((ISupportInitialize)this.cbNazev).BeginInit();
            ((ISupportInitialize)this.cbZnacka).BeginInit();
            ((ISupportInitialize)this.cbNazevAlt).BeginInit();
            ((ISupportInitialize)this.kV_Dataset1).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.dropDownPanel1.SuspendLayout();
            this.panel7.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.panel8.SuspendLayout();
            this.dropDownPanel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel9.SuspendLayout();
            this.mainPanel.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // cbNazev
            this.cbNazev.AcceptsTab = false;
            this.cbNazev.AllowDbNull = true;
            resources.ApplyResources(this.cbNazev, "cbNazev");
            this.cbNazev.BackColor = Color.FromArgb(76, 125, 178);
            this.cbNazev.BorderColor = Color.FromArgb(88, 177, 199);
            this.cbNazev.BorderWidth = 2;
            this.cbNazev.CaseSensitive = false;
            this.cbNazev.CopyWithLiterals = true;
            this.cbNazev.Culture = 0;
            this.cbNazev.CurrentTimeZone = true;
            this.cbNazev.CustomFormat = "";
            this.cbNazev.DataSource = null;
            this.cbNazev.DataType = typeof(string);
            this.cbNazev.DateTimeInput = true;
            this.cbNazev.EditMask = null;
            this.cbNazev.EmptyAsNull = false;
            this.cbNazev.ForeColor = SystemColors.WindowText;
            this.cbNazev.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cbNazev.GMTOffset = TimeSpan.Parse("00:00:00");
            this.cbNazev.MaxLength = 150;
            this.cbNazev.Multiline = false;
            this.cbNazev.Name = "cbNazev";
            this.cbNazev.NullText = "";
            this.cbNazev.PasswordChar = '\0';
            this.cbNazev.ReadOnly = false;
            this.cbNazev.ScrollBars = ScrollBars.None;
            this.cbNazev.TextAlign = HorizontalAlignment.Left;
            this.cbNazev.TrimEnd = true;
            this.cbNazev.TrimStart = false;
            this.cbNazev.UserCultureOverride = true;
            this.cbNazev.Value = resources.GetObject("cbNazev.Value");
            this.cbNazev.WordWrap = true;
            this.cbNazev.TextChanged += new EventHandler(this.tbChanged);
            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // cbZnacka
            this.cbZnacka.AcceptsTab = false;
            this.cbZnacka.AllowDbNull = true;
            this.cbZnacka.BackColor = Color.FromArgb(204, 204, 204);
            this.cbZnacka.BorderColor = Color.FromArgb(204, 204, 204);
            this.cbZnacka.CaseSensitive = false;
            this.cbZnacka.CopyWithLiterals = true;
            this.cbZnacka.Culture = 0;
            this.cbZnacka.CurrentTimeZone = true;
            this.cbZnacka.CustomFormat = "";
            this.cbZnacka.DataSource = null;
            this.cbZnacka.DataType = typeof(string);
            this.cbZnacka.DateTimeInput = true;
            this.cbZnacka.EditMask = null;
            this.cbZnacka.EmptyAsNull = false;
            resources.ApplyResources(this.cbZnacka, "cbZnacka");
            this.cbZnacka.ForeColor = SystemColors.WindowText;
            this.cbZnacka.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cbZnacka.GMTOffset = TimeSpan.Parse("00:00:00");
            this.cbZnacka.MaxLength = 20;
            this.cbZnacka.Multiline = false;
            this.cbZnacka.Name = "cbZnacka";
            this.cbZnacka.NullText = "";
            this.cbZnacka.PasswordChar = '\0';
            this.cbZnacka.ReadOnly = false;
            this.cbZnacka.ScrollBars = ScrollBars.None;
            this.cbZnacka.TextAlign = HorizontalAlignment.Left;
            this.cbZnacka.TrimEnd = true;
            this.cbZnacka.TrimStart = false;
            this.cbZnacka.UserCultureOverride = true;
            this.cbZnacka.Value = resources.GetObject("cbZnacka.Value");
            this.cbZnacka.WordWrap = true;
            this.cbZnacka.TextChanged += new EventHandler(this.tbChanged);
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // label7
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // tbSpravce
            this.tbSpravce.BackColor = Color.FromArgb(204, 204, 204);
            this.tbSpravce.BorderColor = Color.FromArgb(204, 204, 204);
            this.tbSpravce.CharacterCasing = CharacterCasing.Normal;
            this.tbSpravce.EmptyORFull = true;
            resources.ApplyResources(this.tbSpravce, "tbSpravce");
            this.tbSpravce.ForeColor = SystemColors.WindowText;
            this.tbSpravce.MaxLength = 32767;
            this.tbSpravce.Multiline = false;
            this.tbSpravce.Name = "tbSpravce";
            this.tbSpravce.PasswordChar = '\0';
            this.tbSpravce.ReadOnly = true;
            this.tbSpravce.SelectionStart = 0;
            this.tbSpravce.TextAlign = HorizontalAlignment.Left;
            this.tbSpravce.TextBoxColor = SystemColors.Control;
            // buttonRightsAssigning
            resources.ApplyResources(this.buttonRightsAssigning, "buttonRightsAssigning");
            this.buttonRightsAssigning.Name = "buttonRightsAssigning";
            this.buttonRightsAssigning.Click += new EventHandler(this.buttonRightsAssigning_Click);
            // label3
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // comboJazyky1
            resources.ApplyResources(this.comboJazyky1, "comboJazyky1");
            this.errorProvider.SetIconAlignment(this.comboJazyky1, (ErrorIconAlignment)resources.GetObject("comboJazyky1.IconAlignment"));
            this.comboJazyky1.Name = "comboJazyky1";
            this.comboJazyky1.VybranyKod = -1;
            this.comboJazyky1.CheckedChanged += new ComboJazyky.CheckedChangedHandler(this.comboJazyky1_CheckedChanged);
            // cbNazevAlt
            this.cbNazevAlt.AcceptsTab = false;
            this.cbNazevAlt.AllowDbNull = true;
            resources.ApplyResources(this.cbNazevAlt, "cbNazevAlt");
            this.cbNazevAlt.BackColor = Color.FromArgb(204, 204, 204);
            this.cbNazevAlt.BorderColor = Color.FromArgb(204, 204, 204);
            this.cbNazevAlt.CaseSensitive = false;
            this.cbNazevAlt.CopyWithLiterals = true;
            this.cbNazevAlt.Culture = 0;
            this.cbNazevAlt.CurrentTimeZone = true;
            this.cbNazevAlt.CustomFormat = "";
            this.cbNazevAlt.DataSource = null;
            this.cbNazevAlt.DataType = typeof(string);
            this.cbNazevAlt.DateTimeInput = true;
            this.cbNazevAlt.EditMask = null;
            this.cbNazevAlt.EmptyAsNull = false;
            this.cbNazevAlt.ForeColor = SystemColors.WindowText;
            this.cbNazevAlt.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cbNazevAlt.GMTOffset = TimeSpan.Parse("00:00:00");
            this.cbNazevAlt.MaxLength = 50;
            this.cbNazevAlt.Multiline = false;
            this.cbNazevAlt.Name = "cbNazevAlt";
            this.cbNazevAlt.NullText = "";
            this.cbNazevAlt.PasswordChar = '\0';
            this.cbNazevAlt.ReadOnly = false;
            this.cbNazevAlt.ScrollBars = ScrollBars.None;
            this.cbNazevAlt.TextAlign = HorizontalAlignment.Left;
            this.cbNazevAlt.TrimEnd = true;
            this.cbNazevAlt.TrimStart = false;
            this.cbNazevAlt.UserCultureOverride = true;
            this.cbNazevAlt.Value = resources.GetObject("cbNazevAlt.Value");
            this.cbNazevAlt.WordWrap = true;
            this.cbNazevAlt.TextChanged += new EventHandler(this.tbChanged);
            this.cbNazevAlt.Validated += new EventHandler(this.cbNazevAlt_Validated);
            // label4
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // kV_Dataset1
            this.kV_Dataset1.DataSetName = "KV_Dataset";
            this.kV_Dataset1.Locale = new CultureInfo("en-US");
            this.kV_Dataset1.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // tableLayoutPanel1
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel6, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel1, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.panel8, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel2, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.panel9, 0, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // panel1
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // panel2
            this.tableLayoutPanel1.SetColumnSpan(this.panel2, 2);
            this.panel2.Controls.Add(this.cbZnacka);
            this.panel2.Controls.Add(this.buttonRightsAssigning);
            this.panel2.Controls.Add(this.tbSpravce);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // panel3
            this.panel3.Controls.Add(this.label2);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // panel4
            this.tableLayoutPanel1.SetColumnSpan(this.panel4, 2);
            this.panel4.Controls.Add(this.cbNazev);
            this.panel4.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // pictureBox2
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // panel5
            this.panel5.Controls.Add(this.label3);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // panel6
            this.tableLayoutPanel1.SetColumnSpan(this.panel6, 2);
            this.panel6.Controls.Add(this.cbNazevAlt);
            this.panel6.Controls.Add(this.comboJazyky1);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // dropDownPanel1
            this.dropDownPanel1.ActionIcon = (Bitmap)resources.GetObject("dropDownPanel1.ActionIcon");
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownPanel1, 2);
            this.dropDownPanel1.Controls.Add(this.panel7);
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.ExpandedHeight = 99;
            this.dropDownPanel1.ExpandIcon = (Bitmap)resources.GetObject("dropDownPanel1.ExpandIcon");
            this.dropDownPanel1.Name = "dropDownPanel1";
            // panel7
            this.panel7.BackColor = Color.Transparent;
            this.panel7.Controls.Add(this.pictureBox1);
            this.panel7.Controls.Add(this.cbDatovky);
            this.panel7.Controls.Add(this.label5);
            this.panel7.Controls.Add(this.cbPredpis);
            this.panel7.Controls.Add(this.label6);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // pictureBox1
            this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBox1.Image = Properties.Resources.aspe_ikony_13;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseEnter += new EventHandler(this.pictureBox1_MouseEnter);
            this.pictureBox1.MouseLeave += new EventHandler(this.pictureBox1_MouseLeave);
            // cbDatovky
            this.cbDatovky.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbDatovky, "cbDatovky");
            this.cbDatovky.Name = "cbDatovky";
            // label5
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // cbPredpis
            this.cbPredpis.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbPredpis, "cbPredpis");
            this.cbPredpis.Name = "cbPredpis";
            // label6
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // panel8
            this.tableLayoutPanel1.SetColumnSpan(this.panel8, 2);
            this.panel8.Controls.Add(this.ucLookUpCU);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // ucLookUpCU
            this.ucLookUpCU.BorderColor = Color.FromArgb(204, 204, 204);
            this.ucLookUpCU.ExpressionFilter = null;
            this.ucLookUpCU.FirstBoxWidth = 0;
            resources.ApplyResources(this.ucLookUpCU, "ucLookUpCU");
            this.ucLookUpCU.Name = "ucLookUpCU";
            this.ucLookUpCU.ReadOnly = false;
            this.ucLookUpCU.SecondTextBoxVisible = true;
            this.ucLookUpCU.SecondTextExpression = "nazev";
            this.ucLookUpCU.typCiselniku = TypCiselnika.CenoveUrovne;
            this.ucLookUpCU.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.uctbMJ_OnThreeDotButtonClick);
            // dropDownPanel2
            this.dropDownPanel2.ActionIcon = (Bitmap)resources.GetObject("dropDownPanel2.ActionIcon");
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownPanel2, 2);
            this.dropDownPanel2.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.dropDownPanel2, "dropDownPanel2");
            this.dropDownPanel2.ExpandedHeight = 586;
            this.dropDownPanel2.ExpandIcon = (Bitmap)resources.GetObject("dropDownPanel2.ExpandIcon");
            this.dropDownPanel2.Name = "dropDownPanel2";
            // tableLayoutPanel2
            this.tableLayoutPanel2.BackColor = Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.kV_Control1, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.ucKV, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // kV_Control1
            resources.ApplyResources(this.kV_Control1, "kV_Control1");
            this.kV_Control1.Name = "kV_Control1";
            this.kV_Control1.PouzivatPrava = false;
            this.kV_Control1.OnStartEdit += new KV_Control.StartEdit(this.kV_Control1_OnStartEdit);
            // ucKV
            this.ucKV.BorderColor = Color.FromArgb(204, 204, 204);
            resources.ApplyResources(this.ucKV, "ucKV");
            this.ucKV.ExpressionFilter = null;
            this.ucKV.FirstBoxWidth = 150;
            this.ucKV.Name = "ucKV";
            this.ucKV.ReadOnly = false;
            this.ucKV.SecondTextBoxVisible = true;
            this.ucKV.SecondTextExpression = "nazev";
            this.ucKV.typCiselniku = TypCiselnika.KalkulacniVzorce;
            this.ucKV.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucKV_OnKodXChanged);
            this.ucKV.OnMHDVyberUdaje += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnMHDVyberUdajeCallBack(this.ucKV_OnMHDVyberUdaje);
            // panel9
            this.panel9.Controls.Add(this.label7);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // mainPanel
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Controls.Add(this.tableLayoutPanel1);
            this.mainPanel.Name = "mainPanel";
            // fDatovaZakladna
            base.Controls.Add(this.mainPanel);
            base.Name = "fDatovaZakladna";
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.fDatovaZakladna_Load);
            ((ISupportInitialize)this.errorProvider).EndInit();
            ((ISupportInitialize)this.cbNazev).EndInit();
            ((ISupportInitialize)this.cbZnacka).EndInit();
            ((ISupportInitialize)this.cbNazevAlt).EndInit();
            ((ISupportInitialize)this.kV_Dataset1).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox2).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.dropDownPanel1.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.panel8.ResumeLayout(false);
            this.dropDownPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Moving focus to cbZnacka makes the control being edited lose focus and raise its
        /// Validated event, so its last value reaches the data before saving.
        /// </summary>
        public bool forceUloz(bool force)
        {
            this.cbZnacka.Focus();
            // With force true, ulozData skips the confirmation question and saves even when
            // ZMENENO is false.
            return this.ulozData(force);
        }

        /// <summary>
        /// Discards edits: a saved record is reloaded from the server, and a new record that was
        /// never saved loses its tree node instead.
        /// </summary>
        public void forceStorno()
        {
            // For a saved record, nactiData sets ZMENENO again and refreshes the toolbar. On the
            // remove path only this line clears the flag.
            this.ZMENENO = false;
            if (this.kod != -1)
            {
                this.nactiData();
            }
            else
            {
                this.node.Remove();
            }
        }

        public void forceNacti(TreeNode tn)
        {
            // The node is stored before loading, because SetDZRights, called from nactiData, hides
            // the panel when no node is set.
            this.node = tn;
            this.nactiData();
        }

        /// <summary>
        /// Assigning Text raises TextChanged, so outside a load these assignments mark the record
        /// as changed.
        /// </summary>
        public void NastavZnackuNazev(string znacka, string nazev)
        {
            this.cbZnacka.Text = znacka;
            this.cbNazev.Text = nazev;
        }

        /// <summary>
        /// Tells the parent form that a record with the new code exists. ulozData calls it only
        /// after the first save of a new record.
        /// </summary>
        private void novaPolozka()
        {
            FormDZ parentForm = base.ParentForm as FormDZ;
            if (parentForm != null)
            {
                parentForm.PridejPolozku(this.kod);
            }
        }

        /// <summary>
        /// Passes ZMENENO to the parent toolbar. Outside a FormDZ nothing happens.
        /// </summary>
        private void zmenFormular()
        {
            FormDZ parentForm = base.ParentForm as FormDZ;
            if (parentForm != null)
            {
                parentForm.NastavTlacitkaToolbaru(this.ZMENENO);
            }
        }

        /// <summary>
        /// Loads the record whose code is in the stNodAgr Tag, or builds an empty one when the code
        /// is -1. It then fills every control and sets the read-only state. The Tag must be a
        /// stNodAgr, because the read-only check at the end casts it without a null test.
        /// </summary>
        private void nactiData()
        {
            NacitamData = true;
            base.ParentForm.Cursor = Cursors.WaitCursor;
            if (base.Tag != null)
            {
                // Assigning through the property also sends the code to hlavni.KodDZ.
                this.kod = (base.Tag as stNodAgr).kod;
            }
            // Runs before the data is read, so the manager name and visibility match the current
            // code. For code -1 it changes nothing.
            this.SetDZRights();
            this.modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
            this.ucKV.likeTextBox.KodX = DBNull.Value;
            if (this.modulDZ != null)
            {
                // The selection handlers are detached while the data sources are rebound, because
                // binding and setting SelectedIndex would otherwise write into ds and mark the
                // record as changed.
                this.cbPredpis.SelectedIndexChanged -= new EventHandler(this.cbPredpis_SelectedIndexChanged);
                this.cbDatovky.SelectedIndexChanged -= new EventHandler(this.cbDatovky_SelectedIndexChanged);

                // The celystrom variant selects the whole tree, so cbDatovky lists every root
                // database.
                this.dsDZ = this.modulDZ.VratKorenoveZakladny(AspeServer.Interface.PRAVA_VARIANTY.celystrom);
                this.cbDatovky.DataSource = this.dsDZ.Tables[0];
                this.cbDatovky.DisplayMember = "znackanazev";

                // Builds a display column from the trimmed mark and name, with null shown as
                // empty. A row with znacka " A1 " and nazev null displays as "A1 - ".
                this.dsSpec = this.modulDZ.SpustPrikaz("select *,ltrim(rtrim(isnull(znacka,''))) +' - '+ ltrim(rtrim(isnull(nazev,''))) as znackanazev from d_vazby_spec");
                this.cbPredpis.DataSource = this.dsSpec.Tables[0];
                this.cbPredpis.DisplayMember = "znackanazev";
                // Cleared so that names from the previously shown record do not remain when the
                // new one has no matching language row.
                this.cbNazev.Value = "";
                this.cbNazevAlt.Value = "";
                // A new record gets empty rows from the server. Its language table holds only
                // language 1, and KV editing stays off until the record has a server code.
                if (this.kod == -1)
                {
                    this.ds = this.modulDZ.VratPrazdnouVetu("d_str_dz");
                    // The table is copied because a DataTable that still belongs to one DataSet
                    // cannot be added to another.
                    DataTable tabulkaJazyku = this.modulDZ.VratPrazdnouVetu("d_str_dz_jazyk").Tables[0].Copy();
                    // Assumes the empty record comes with exactly one prepared row.
                    tabulkaJazyku.Rows[0]["k_jazyk"] = 1;
                    this.ds.Tables.Add(tabulkaJazyku);
                    // AcceptChanges makes the prepared rows the unchanged baseline.
                    this.ds.AcceptChanges();
                    this.ucKV.Enabled = false;
                }
                else
                {
                    this.iDZ = this.modulDZ.VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.STROM, this.kod);
                    if (this.iDZ != null)
                    {
                        this.ds = this.iDZ.VratVlastnosti();
                        // Table 1 holds one name row per language. The selected language fills
                        // cbNazevAlt and language 1 fills cbNazev.
                        DataRow[] radkyJazyka = this.ds.Tables[1].Select(string.Format("k_jazyk={0}", this._kodJazyku));
                        if (radkyJazyka.Length > 0)
                        {
                            this.cbNazevAlt.Value = radkyJazyka[0]["nazev"];
                        }
                        radkyJazyka = this.ds.Tables[1].Select(string.Format("k_jazyk={0}", 1));
                        if (radkyJazyka.Length > 0)
                        {
                            this.cbNazev.Value = radkyJazyka[0]["nazev"];
                        }
                        this.ucKV.Enabled = true;
                    }
                }
                // The record row is read the same way for a new and a saved record.
                DataRow row = this.ds.Tables[0].Rows[0];
                this.cbZnacka.Value = row["znacka"];
                // This overwrites the language-1 name set above, so cbNazev shows the name stored
                // in the record row itself.
                this.cbNazev.Value = row["nazev"];
                this.ucKV.likeTextBox.KodX = row["k_kv"];
                // Remembers the calculation formula as loaded, with 0 when none is set. After
                // saving, a different value starts the item-pairing step.
                this.staryKV = (row["k_kv"] is int) ? ((int)row["k_kv"]) : 0;
                string nazevTabulkyJazyku = "d_str_dz_jazyk";
                // Every language the user can pick must have a row. A missing one is added with
                // kod -1, which ulozData treats as "insert on save". AcceptChanges keeps the
                // addition from counting as an edit.
                if (this.ds.Tables[nazevTabulkyJazyku].Select(string.Format("k_jazyk = {0}", this._kodJazyku)).Length <= 0)
                {
                    this.modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
                    DataSet prazdnaVeta = this.modulDZ.VratPrazdnouVetu(nazevTabulkyJazyku);
                    prazdnaVeta.Tables[0].Rows[0]["k_jazyk"] = this._kodJazyku;
                    prazdnaVeta.Tables[0].Rows[0]["kod"] = -1;
                    // Only the values are copied into a new row of ds's table, because the
                    // prepared row belongs to another table.
                    this.ds.Tables[nazevTabulkyJazyku].Rows.Add(prazdnaVeta.Tables[0].Rows[0].ItemArray);
                    this.ds.AcceptChanges();
                }
                // Selects the linked parent database by its code. If no entry matches, the
                // previous selection stays as it was.
                if (row["k_str_dz_specifikace"] != DBNull.Value)
                {
                    int kodNadrazeneDZ = (int)row["k_str_dz_specifikace"];
                    // Linear search by code. For example, if parent code 12 sits in row 3 of dsDZ,
                    // the combo gets index 3, because the rows and the combo items share their
                    // order.
                    for (int i = 0; i < this.dsDZ.Tables[0].Rows.Count; i++)
                    {
                        if (((int)this.dsDZ.Tables[0].Rows[i]["kod"]) == kodNadrazeneDZ)
                        {
                            this.cbDatovky.SelectedIndex = i;
                            break;
                        }
                    }
                }
                else
                {
                    this.cbDatovky.SelectedIndex = -1;
                }
                // The handler is reattached only after the selection is restored, so that the
                // restoration is not taken as a user change.
                this.cbDatovky.SelectedIndexChanged += new EventHandler(this.cbDatovky_SelectedIndexChanged);
                if (row["k_specifikace"] != DBNull.Value)
                {
                    int kodSpecifikace = (int)row["k_specifikace"];
                    // Same search as for cbDatovky, matching the record's specification code
                    // against dsSpec.
                    for (int j = 0; j < this.dsSpec.Tables[0].Rows.Count; j++)
                    {
                        if (((int)this.dsSpec.Tables[0].Rows[j]["kod"]) == kodSpecifikace)
                        {
                            this.cbPredpis.SelectedIndex = j;
                            break;
                        }
                    }
                }
                else
                {
                    this.cbPredpis.SelectedIndex = -1;
                }
                this.cbPredpis.SelectedIndexChanged += new EventHandler(this.cbPredpis_SelectedIndexChanged);
                // d_cu holds the current price level when one is assigned. Otherwise the lookup
                // shows a placeholder and Tag -1, which the price-level dialog reads as "nothing
                // selected".
                if (this.ds.Tables.Contains("d_cu") && (this.ds.Tables["d_cu"].Rows.Count > 0))
                {
                    this.NaplnAktualniCU(this.ds.Tables["d_cu"].Rows[0]);
                }
                else
                {
                    this.ucLookUpCU.likeTextBox.Text = " - " + StringResource.GetString("strCUneoznacena") + " - ";
                    this.ucLookUpCU.likeTextBox.Tag = -1;
                }
                // A new record starts as changed, so the user is asked to save it even if nothing
                // is typed.
                if (this.kod == -1)
                {
                    this.ZMENENO = true;
                    this.zmenFormular();
                }
                else
                {
                    this.ZMENENO = false;
                    this.zmenFormular();
                }
            }
            // Checked here because the form reference may be missing once a load has run.
            if (base.ParentForm != null)
            {
                base.ParentForm.Cursor = Cursors.Default;
            }
            // Loading resets the formula-change flag, so a recalculation runs only after a later
            // edit of the formula.
            this._zmenenKV = false;
            if (this.kod == -1)
            {
                // A new record places the cursor on the mark, which is the first field to fill.
                this.cbZnacka.Focus();
            }

            // Editing is allowed only for nodes that are neither synced nor URS, and only when the
            // user may change databases and the form is editable.
            this.NastavReadOnly(!(base.Tag as stNodAgr).isStavDataSync &&
                                !(base.Tag as stNodAgr).isURS &&
                                this.hlavni.UserCanChangeDZ &&
                                this.hlavni.editovatelne);

            NacitamData = false;
        }

        /// <summary>
        /// Shows the price level as "znacka - nazev" and keeps its code in Tag. A null name shows
        /// as empty text.
        /// </summary>
        private void NaplnAktualniCU(DataRow row)
        {
            // ToString on DBNull gives an empty string, so a missing mark shows as empty. For
            // example, znacka "CU1 " with a null name shows as "CU1 - ".
            string znacka = row["znacka"].ToString().Trim();
            string nazev = row["nazev"] == DBNull.Value ? "" : row["nazev"].ToString().Trim();
            this.ucLookUpCU.likeTextBox.Text = string.Format("{0} - {1}", znacka, nazev);
            // The dialogs cast Tag straight to int, so it must always hold an int, either a code
            // or -1.
            this.ucLookUpCU.likeTextBox.Tag = (int)row["kod"];
        }

        /// <summary>
        /// The argument means "editable": true enables the controls and clears ReadOnly.
        /// </summary>
        private void NastavReadOnly(bool enabled)
        {
            // A single flag drives everything: the lookups and combos use Enabled, the text boxes
            // use the inverted ReadOnly, and the KV control gets the same value through its own
            // method.
            this.ucKV.Enabled = enabled;
            this.kV_Control1.NastavReadOnly(enabled);
            this.cbZnacka.ReadOnly = !enabled;
            this.cbNazev.ReadOnly = !enabled;
            this.cbNazevAlt.ReadOnly = !enabled;
            this.ucLookUpCU.ReadOnly = !enabled;
            this.cbPredpis.Enabled = enabled;
            this.cbDatovky.Enabled = enabled;
            this.pictureBox1.Enabled = enabled;
            this.ucKV.Enabled = enabled;
        }

        /// <summary>
        /// Returns false only when the user cancels the question. A No answer, or no save being
        /// needed, returns true with ZMENENO cleared. The order is: flush the grid, ask the user,
        /// set aside the price-level tables, create the record if it is new, write fields, formula,
        /// language rows and price-level link, call UlozData, pair items, recalculate, update the
        /// tree node, then reload.
        /// </summary>
        [Modify("AB", "5.4.2005", TypUpravy.Vylepseni, Popis = "nedotazuje se na prepocet pri neexistujicim kalkulacnim vzorci")]
        private bool ulozData(bool force)
        {
            // Moves pending grid edits into the KV data before anything is saved.
            this.kV_Control1.Aktualizuj();
            // When the form is not editable or nothing changed, only the flag at the end is
            // cleared and true is returned.
            if (((this.ParentForm as FormDZ).Editable) && (this.ZMENENO || force))
            {
                if (!force)
                {
                    // Yes falls through to the save below.
                    DialogResult result = MessageBox.Show(StringResource.GetString("strSaveChanges"), StringResource.GetString("strSaveConfirmation"), MessageBoxButtons.YesNoCancel);
                    if (result == DialogResult.No)
                    {
                        // Declining a new record discards it completely, tree node included.
                        this.ZMENENO = false;
                        if ((this.kod == -1) && (this.node != null))
                        {
                            this.node.Remove();
                        }
                        return true;
                    }
                    if (result == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
                base.ParentForm.Cursor = Cursors.WaitCursor;
                // Without a server module nothing is written, but the cursor and parent form are
                // still updated below.
                if (this.modulDZ != null)
                {
                    DataTable tabulkaJazyku = null;
                    DataTable tabulkaAktualniCU = null;
                    // The price-level tables are taken out of ds before the main save, because
                    // they are written separately below. The language table is kept by reference
                    // so its names can be written back.
                    if (this.ds.Tables.Count > 1)
                    {
                        // A record with language rows always has them at index 1, so more than one
                        // table means they are present.
                        tabulkaJazyku = this.ds.Tables[1];
                        if (this.ds.Tables.Contains("d_cu"))
                        {
                            this.ds.Tables.Remove("d_cu");
                        }
                        if (this.ds.Tables.Contains("d_dz_aktualni_cu"))
                        {
                            // A detached copy is kept, so the link row can later be placed in its
                            // own DataSet for the insert.
                            tabulkaAktualniCU = this.ds.Tables["d_dz_aktualni_cu"].Copy();
                            this.ds.Tables.Remove("d_dz_aktualni_cu");
                        }
                    }
                    bool jeNovy = false;
                    // A new record is created on the server first to obtain its code. ds is then
                    // reloaded from the server, so the values below are written into the fresh
                    // rows.
                    if (this.kod == -1)
                    {
                        jeNovy = true;
                        // ZalozAgregaci with -1 creates the record and returns its code. The kod
                        // setter passes the code on to hlavni.
                        int novyKod = this.modulDZ.ZalozAgregaci(AspeSdilene.Enums.TYP_UZLU.STROM, -1);
                        this.kod = novyKod;
                        this.iDZ = this.modulDZ.VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.STROM, novyKod);
                        this.ds = this.iDZ.VratVlastnosti();
                        // The KV data is pointed at the new code before SaveData can run below.
                        this.allDataKV._kodDZ = this.kod;
                        this.allDataKV._kodUzlu = this.kod;
                    }
                    // A mark that is not a string, such as null, is stored as an empty string.
                    this.ds.Tables[0].Rows[0]["znacka"] = (this.cbZnacka.Value is string) ? this.cbZnacka.Value : "";
                    this.ds.Tables[0].Rows[0]["nazev"] = this.cbNazev.Value;
                    // When an existing formula is replaced by another, OdstranKV is called with
                    // the record code and the newly chosen formula code.
                    if (((this.ds.Tables[0].Rows[0]["k_kv"] != DBNull.Value) && (this.ucKV.likeTextBox.KodX is int)) && ((((int)this.ds.Tables[0].Rows[0]["k_kv"]) != ((int)this.ucKV.likeTextBox.KodX)) && (this.ds.Tables[0].Rows[0]["k_kv"] != DBNull.Value)))
                    {
                        this.modulDZ.OdstranKV(this.kod, (int)this.ucKV.likeTextBox.KodX);
                    }
                    // The formula code is stored as chosen, DBNull included, and may be replaced
                    // by the default below.
                    this.ds.Tables[0].Rows[0]["k_kv"] = this.ucKV.likeTextBox.KodX;
                    // KV grid data is saved only when a formula is selected.
                    if (this.ucKV.likeTextBox.KodX != DBNull.Value)
                    {
                        if (this.allDataKV != null)
                        {
                            this.allDataKV.SaveData();
                        }
                    }
                    // Without a chosen formula, the default from g_param.k_kv_rozvinuty is stored
                    // when that value is not null.
                    if ((this.ds.Tables[0].Rows[0]["k_kv"] == DBNull.Value) && (this.modulDZ != null))
                    {
                        // Reads the first row of g_param, so that table must have at least one row
                        // when no formula is chosen.
                        object vychoziKV = this.modulDZ.SpustPrikaz(" select k_kv_rozvinuty from g_param ").Tables[0].Rows[0]["k_kv_rozvinuty"];
                        if ((vychoziKV != DBNull.Value) && (vychoziKV != null))
                        {
                            this.ds.Tables[0].Rows[0]["k_kv"] = (int)vychoziKV;
                        }
                    }
                    // Language rows get the record code and the current texts. Rows with kod null
                    // or -1 are inserted through VytvorNovouVetu, while existing ones update the
                    // matching row in ds.
                    if (tabulkaJazyku != null)
                    {
                        // For example, with _kodJazyku 2 and rows for languages 1 and 2, row 2
                        // gets cbNazevAlt's text and row 1 gets cbNazev's. With _kodJazyku 1, both
                        // assignments hit the same row, and cbNazev wins because it is applied
                        // second.
                        for (int i = 0; i < tabulkaJazyku.Rows.Count; i++)
                        {
                            DataRow radekJazyka = tabulkaJazyku.Rows[i];
                            radekJazyka["k_str_dz"] = this.kod;
                            if (radekJazyka["k_jazyk"] == DBNull.Value)
                            {
                                radekJazyka["k_jazyk"] = this._kodJazyku;
                            }
                            if ((radekJazyka["k_jazyk"] != DBNull.Value) && (((int)radekJazyka["k_jazyk"]) == this._kodJazyku))
                            {
                                radekJazyka["nazev"] = this.cbNazevAlt.Text;
                            }
                            if ((radekJazyka["k_jazyk"] != DBNull.Value) && (((int)radekJazyka["k_jazyk"]) == 1))
                            {
                                radekJazyka["nazev"] = this.cbNazev.Text;
                            }
                            // Rows marked with kod -1 come from nactiData or the language switch,
                            // which add missing languages that way.
                            if ((radekJazyka["kod"] == DBNull.Value) || (((int)radekJazyka["kod"]) == -1))
                            {
                                DataSet novaVeta = this.modulDZ.VratPrazdnouVetu(tabulkaJazyku.TableName);
                                novaVeta.Tables[0].Rows[0]["k_jazyk"] = radekJazyka["k_jazyk"];
                                novaVeta.Tables[0].Rows[0]["k_str_dz"] = radekJazyka["k_str_dz"];
                                novaVeta.Tables[0].Rows[0]["nazev"] = radekJazyka["nazev"];
                                novaVeta = this.modulDZ.VytvorNovouVetu(novaVeta);
                            }
                            else
                            {
                                // An existing row is matched by its server code, so after a reload
                                // of ds the texts land in the fresh row.
                                DataRow[] radkyJazyka = this.ds.Tables[1].Select(string.Format("kod={0}", radekJazyka["kod"]));
                                if (radkyJazyka.Length > 0)
                                {
                                    radkyJazyka[0]["nazev"] = radekJazyka["nazev"];
                                }
                            }
                        }
                        this.ds.AcceptChanges();
                    }
                    // The current-price-level link is inserted when its kod is -1, and then takes
                    // the returned code. Otherwise it is updated.
                    if ((tabulkaAktualniCU != null) && (tabulkaAktualniCU.Rows.Count > 0))
                    {
                        for (int j = 1; j < tabulkaAktualniCU.Rows.Count; j++)
                        {
                            tabulkaAktualniCU.Rows.RemoveAt(j);
                        }
                        // A link made while the record was still unsaved carries -1 and takes the
                        // code created above.
                        if (((int)tabulkaAktualniCU.Rows[0]["k_dz"]) == -1)
                        {
                            tabulkaAktualniCU.Rows[0]["k_dz"] = this.kod;
                        }
                        if (((int)tabulkaAktualniCU.Rows[0]["kod"]) == -1)
                        {
                            DataSet dsAktualniCU = new DataSet();
                            dsAktualniCU.Tables.Add(tabulkaAktualniCU);
                            // The server returns new codes per table and row, and [0][0] is the
                            // single link row.
                            int[][] noveKody = this.modulDZ.VytvorNoveVetyAVratKody(dsAktualniCU);
                            tabulkaAktualniCU.Rows[0]["kod"] = noveKody[0][0];
                        }
                        else
                        {
                            this.modulDZ.AktualizujAktualniCU(tabulkaAktualniCU);
                        }
                    }
                    // These tables are removed again in case ds was reloaded with them, so
                    // UlozData receives only the record and its names.
                    if (this.ds.Tables.Contains("d_cu"))
                    {
                        this.ds.Tables.Remove("d_cu");
                    }
                    if (this.ds.Tables.Contains("d_dz_aktualni_cu"))
                    {
                        this.ds.Tables.Remove("d_dz_aktualni_cu");
                    }
                    // The price-level tables were taken out above, so only the record row and its
                    // language rows reach UlozData.
                    this.modulDZ.UlozData(this.ds);
                    // A changed formula can leave items without a pair. The pairing dialog opens
                    // only if the server reports some.
                    if ((this.ds.Tables[0].Rows[0]["k_kv"] is int) && (((int)this.ds.Tables[0].Rows[0]["k_kv"]) != this.staryKV))
                    {
                        DataSet neparovePolozky = this.VratNeparovePolozky();
                        if ((neparovePolozky != null) && (neparovePolozky.Tables[0].Rows.Count > 0))
                        {
                            frmParovaniPKV ipkv = new frmParovaniPKV();
                            ipkv.Init(this.modulDZ, neparovePolozky, (int)this.ds.Tables[0].Rows[0]["k_kv"], this.kod);
                            ipkv.ShowDialog();
                        }
                    }
                    // Recalculation runs only when the formula or its grid was edited. A failure
                    // is shown to the user and does not stop the save.
                    if ((this.ds.Tables[0].Rows[0]["k_kv"] != DBNull.Value) && this._zmenenKV)
                    {
                        // The recalculation covers the whole tree of this record, and the parent
                        // form is passed to the calculation object.
                        QuareNia.SdileneCtrls.Prepocet prepocet = new QuareNia.SdileneCtrls.Prepocet(AspeSdilene.Enums.TYP_UZLU.STROM, this.kod, base.ParentForm);
                        prepocet._DZ = this.kod;
                        try
                        {
                            prepocet.Prepocti();
                        }
                        catch (Exception exception)
                        {
                            Vyjimky.ZobrazVyjimku(exception, StringResource.GetString("strCalculationError"));
                        }
                    }
                    // The parent form learns the new code only after the record, its names and its
                    // links are stored.
                    if (jeNovy)
                    {
                        this.novaPolozka();
                    }
                    // The tree node is renamed to "znacka - nazev". Its child nodes (aggregation,
                    // materials, wages, machines, others) are created only once, the first time
                    // they are missing. The "*" child marks the aggregation node as expandable.
                    if (this.node != null)
                    {
                        // The node font is set to regular.
                        this.node.NodeFont = new Font(this.Font, FontStyle.Regular);
                        // TrimEnd with an empty array trims whitespace. For example, mark "AB  "
                        // and name "Pipes" give "AB - Pipes".
                        this.node.Text = string.Format("{0} - {1}", this.ds.Tables[0].Rows[0]["znacka"].ToString().TrimEnd(new char[0]), this.ds.Tables[0].Rows[0]["nazev"].ToString());
                        // The new Tag carries the stored code, so later loads use the server code
                        // instead of -1.
                        this.node.Tag = new stNodAgr((int)this.ds.Tables[0].Rows[0]["kod"], -1, this.ds.Tables[0].Rows[0]["nazev"].ToString(), this.ds.Tables[0].Rows[0]["znacka"].ToString(), this.ds.Tables[0].Rows[0]["index_pozice"].ToString(), _typUzlu.DatovaZakladna);
                        if (this.node.Nodes.Count == 0)
                        {
                            TreeNode uzelAgregace = this.node.Nodes.Add(StringResource.GetString("strAgregation"));
                            uzelAgregace.ImageIndex = 1;
                            uzelAgregace.SelectedImageIndex = 1;
                            uzelAgregace.Tag = new stNodAgr((int)this.ds.Tables[0].Rows[0]["kod"], -1, this.ds.Tables[0].Rows[0]["nazev"].ToString(), this.ds.Tables[0].Rows[0]["znacka"].ToString(), this.ds.Tables[0].Rows[0]["index_pozice"].ToString(), _typUzlu.UzelAgregace);
                            uzelAgregace.Nodes.Add("*");
                            TreeNode uzelHmoty = this.node.Nodes.Add(StringResource.GetString("strMaterials"));
                            uzelHmoty.Tag = new stNodAgr((int)this.ds.Tables[0].Rows[0]["kod"], -1, this.ds.Tables[0].Rows[0]["nazev"].ToString(), this.ds.Tables[0].Rows[0]["znacka"].ToString(), this.ds.Tables[0].Rows[0]["index_pozice"].ToString(), _typUzlu.Hmoty);
                            uzelHmoty.ImageIndex = 2;
                            uzelHmoty.SelectedImageIndex = 2;
                            TreeNode uzelMzdy = this.node.Nodes.Add(StringResource.GetString("strWages"));
                            uzelMzdy.Tag = new stNodAgr((int)this.ds.Tables[0].Rows[0]["kod"], -1, this.ds.Tables[0].Rows[0]["nazev"].ToString(), this.ds.Tables[0].Rows[0]["znacka"].ToString(), this.ds.Tables[0].Rows[0]["index_pozice"].ToString(), _typUzlu.Mzdy);
                            uzelMzdy.ImageIndex = 3;
                            uzelMzdy.SelectedImageIndex = 3;
                            TreeNode uzelStroje = this.node.Nodes.Add(StringResource.GetString("strMachines"));
                            uzelStroje.Tag = new stNodAgr((int)this.ds.Tables[0].Rows[0]["kod"], -1, this.ds.Tables[0].Rows[0]["nazev"].ToString(), this.ds.Tables[0].Rows[0]["znacka"].ToString(), this.ds.Tables[0].Rows[0]["index_pozice"].ToString(), _typUzlu.Stroje);
                            uzelStroje.ImageIndex = 4;
                            uzelStroje.SelectedImageIndex = 4;
                            TreeNode uzelOstatni = this.node.Nodes.Add(StringResource.GetString("strOthers"));
                            uzelOstatni.Tag = new stNodAgr((int)this.ds.Tables[0].Rows[0]["kod"], -1, this.ds.Tables[0].Rows[0]["nazev"].ToString(), this.ds.Tables[0].Rows[0]["znacka"].ToString(), this.ds.Tables[0].Rows[0]["index_pozice"].ToString(), _typUzlu.Ostatni);
                            uzelOstatni.ImageIndex = 5;
                            uzelOstatni.SelectedImageIndex = 5;
                        }
                    }
                    this.zmenFormular();
                    if (this.node != null)
                    {
                        // The panel's Tag follows the node, so the reload below reads the new code
                        // from it.
                        base.Tag = this.node.Tag;
                    }
                    if (base.Tag == null)
                    {
                        // Without a tree node, a Tag is built from the saved row so that nactiData
                        // can still read the code.
                        base.Tag = new stNodAgr((int)this.ds.Tables[0].Rows[0]["kod"], -1, this.ds.Tables[0].Rows[0]["nazev"].ToString(), this.ds.Tables[0].Rows[0]["znacka"].ToString(), this.ds.Tables[0].Rows[0]["index_pozice"].ToString(), _typUzlu.DatovaZakladna);
                    }
                    // Reloads from the server so the panel shows the stored state and the new
                    // code.
                    this.nactiData();
                }
                if (base.ParentForm != null)
                {
                    // Removing the code before adding it keeps Add from meeting a key that already
                    // exists, so the map ends with the current mark.
                    base.ParentForm.Cursor = Cursors.Default;
                    (base.ParentForm as FormDZ).ZrusOvladanoGridem();
                    (base.ParentForm as FormDZ)._hashDZ.Remove(this.kod);
                    (base.ParentForm as FormDZ)._hashDZ.Add(this.kod, this.cbZnacka.Text);
                }
            }
            // Reached on every path that does not return early, including the path without a
            // server module.
            this.ZMENENO = false;
            return true;
        }

        /// <summary>
        /// Runs the server search for unpaired items while a progress window runs on its own
        /// thread. The finally block stops and joins that thread even when the call throws.
        /// </summary>
        private DataSet VratNeparovePolozky()
        {
            this.threadEnd = false;
            DataSet neparovePolozky = null;
            // The server call stays on the calling thread, and only the progress window runs on
            // the new thread.
            Thread thread = new Thread(new ThreadStart(this.ThProc));
            thread.Start();
            try
            {
                neparovePolozky = this.modulDZ.PKVVratNeparovePolozky(this.kod);
            }
            finally
            {
                this.threadEnd = true;
                // Join waits until ThProc has disposed the window, so the pairing dialog opens
                // only after the progress window is gone.
                thread.Join();
            }
            return neparovePolozky;
        }

        /// <summary>
        /// The progress window is created, pumped and disposed on this worker thread, since a
        /// window belongs to the thread that made it. The loop polls threadEnd every 50 ms.
        /// </summary>
        private void ThProc()
        {
            ProgressWindow progressWindow = new ProgressWindow();
            try
            {
                // InfiniteMode is turned on for the progress window, because the search reports no
                // progress.
                progressWindow.InfiniteMode = true;
                progressWindow.TopMost = true;
                progressWindow.StartPosition = FormStartPosition.CenterScreen;
                progressWindow.Show();
                progressWindow.SetText(StringResource.GetString("strSearchingNonPairItems"));
                while (!this.threadEnd)
                {
                    // A window shown with Show needs its thread to pump messages. DoEvents does
                    // that here, so the window paints while the UI thread is blocked in the server
                    // call.
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            }
            finally
            {
                if (progressWindow != null)
                {
                    // The dialog result is set before disposing, and nulling the variable makes a
                    // second pass through this block impossible.
                    progressWindow.DialogResult = DialogResult.OK;
                    progressWindow.Dispose();
                    progressWindow = null;
                }
            }
        }

        /// <summary>
        /// Marks the record as changed only on the first user edit. Later calls do nothing, and
        /// calls made while loading are ignored.
        /// </summary>
        private void tbChanged(object sender, EventArgs e)
        {
            if (!this.ZMENENO && !NacitamData)
            {
                this.ZMENENO = true;
                this.zmenFormular();
            }
        }

        /// <summary>
        /// Shows the KV grid for the chosen formula, or hides it when none is chosen. Either way
        /// the formula counts as changed, so a recalculation follows the save.
        /// </summary>
        private void ucKV_OnKodXChanged(object zdroj)
        {
            // DBNull means the lookup was cleared. Any other value is cast to an int formula code.
            if (this.ucKV.likeTextBox.KodX != DBNull.Value)
            {
                this.kV_Control1.Visible = true;
                // The record code is passed twice, in the same two places ulozData fills with
                // _kodDZ and _kodUzlu for a new record.
                this.allDataKV.InitData((int)this.ucKV.likeTextBox.KodX, this.kod, this.kod);
                this.kV_Control1.NactiStromFlexi(this.allDataKV);
            }
            else
            {
                this.kV_Control1.Visible = false;
            }
            this._zmenenKV = true;
            // Passing nulls is enough, because tbChanged ignores both arguments.
            this.tbChanged(null, null);
        }

        /// <summary>
        /// The flag image is taken from the application's current language, not from the selected
        /// one. The lookup expects that language to exist in _Jazyky.
        /// </summary>
        private void fDatovaZakladna_Load(object sender, EventArgs e)
        {
            FormDZ parentForm = base.ParentForm as FormDZ;
            if (parentForm != null)
            {
                int kodAktualnihoJazyku = SdileneObjekty.VratKodAktualnihoJazyku();
                // The language chosen last on the parent form is reused, so every panel opened
                // from it starts in that language.
                this._kodJazyku = parentForm._VybranyJazyk;
                this.comboJazyky1.Inicializuj(this._kodJazyku);
                this.pictureBox2.Image = this.comboJazyky1.VytvorImage(parentForm._Jazyky.Tables[0].Select(string.Format("kod={0}", kodAktualnihoJazyku))[0]["vlajka"] as byte[]);
            }
            // Column 3 of the KV grid is hidden.
            this.kV_Control1.FlexGrid1.Cols[3].Visible = false;
            // Hooked here rather than in InitializeComponent, because the grid belongs to
            // kV_Control1.
            this.kV_Control1.FlexGrid1.AfterEdit += new RowColEventHandler(this.FlexGrid1_AfterEdit);
        }

        /// <summary>
        /// A finished cell edit marks the record as changed, but unlike OnStartEdit it does not
        /// request a recalculation.
        /// </summary>
        private void FlexGrid1_AfterEdit(object sender, RowColEventArgs e)
        {
            this.tbChanged(null, null);
        }

        /// <summary>
        /// Stores the text of the language being left into its row before switching, and creates a
        /// row for the new language if it is missing. The ZMENENO value from before is restored, so
        /// switching alone does not mark the record as changed.
        /// </summary>
        private void comboJazyky1_CheckedChanged(object sender, ComboJazyky.CheckedEventArgs e)
        {
            bool bylZmeneno = this.ZMENENO;
            string nazevTabulkyJazyku = "d_str_dz_jazyk";
            // Each language row must have a non-null k_jazyk, because the value is cast to int.
            foreach (DataRow radekJazyka in this.ds.Tables[nazevTabulkyJazyku].Rows)
            {
                if (((int)radekJazyka["k_jazyk"]) == this._kodJazyku)
                {
                    radekJazyka["nazev"] = this.cbNazevAlt.Text;
                    break;
                }
            }
            this._kodJazyku = e.kodJazyku;
            FormDZ parentForm = base.ParentForm as FormDZ;
            if (parentForm != null)
            {
                // Stored on the form, so a panel loaded later starts in this language.
                parentForm._VybranyJazyk = this._kodJazyku;
            }
            // The same fill-in as in nactiData, so that every selected language has a row to edit.
            if (this.ds.Tables[nazevTabulkyJazyku].Select(string.Format("k_jazyk = {0}", this._kodJazyku)).Length <= 0)
            {
                DataSet prazdnaVeta = SharedObjectsDZ.ModulDatoveZakladny.VratPrazdnouVetu(nazevTabulkyJazyku);
                prazdnaVeta.Tables[0].Rows[0]["k_jazyk"] = this._kodJazyku;
                prazdnaVeta.Tables[0].Rows[0]["kod"] = -1;
                this.ds.Tables[nazevTabulkyJazyku].Rows.Add(prazdnaVeta.Tables[0].Rows[0].ItemArray);
                this.ds.AcceptChanges();
            }
            foreach (DataRow radekJazyka in this.ds.Tables[nazevTabulkyJazyku].Rows)
            {
                if (((int)radekJazyka["k_jazyk"]) == this._kodJazyku)
                {
                    // Assigning Text raises TextChanged and may set ZMENENO through tbChanged.
                    // That is why the flag saved at the start is restored below.
                    this.cbNazevAlt.Text = radekJazyka["nazev"].ToString();
                }
            }
            this.ZMENENO = bylZmeneno;
            this.zmenFormular();
        }

        /// <summary>
        /// Copies the primary name into the first language row as language 1. When language 1 is
        /// selected, both name boxes are kept equal.
        /// </summary>
        private void cbNazevAlt_Validated(object sender, EventArgs e)
        {
            // Assumes the first language row is the language-1 row. In a new record it is the only
            // row, and it was prepared with k_jazyk 1.
            this.ds.Tables[1].Rows[0]["nazev"] = this.cbNazev.Value;
            this.ds.Tables[1].Rows[0]["k_jazyk"] = 1;
            if (this._kodJazyku == 1)
            {
                this.cbNazevAlt.Value = this.cbNazev.Value;
            }
        }

        /// <summary>
        /// Starting an edit in the KV grid both marks the record as changed and requests a
        /// recalculation on save.
        /// </summary>
        private void kV_Control1_OnStartEdit(object sender, EventArgs e)
        {
            this._zmenenKV = true;
            this.tbChanged(null, null);
        }

        /// <summary>
        /// Writes the chosen parent database into the record only when it differs, so selecting the
        /// same entry again does not mark a change. An index of -1 is ignored.
        /// </summary>
        private void cbDatovky_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.cbDatovky.SelectedIndex;
            if (selectedIndex > -1)
            {
                int kodNadrazeneDZ = (int)this.dsDZ.Tables[0].Rows[selectedIndex]["kod"];
                // For example, a stored parent 12 and a chosen parent 12 change nothing, while
                // choosing 15 writes 15 and marks a change.
                if ((this.ds.Tables[0].Rows[0]["k_str_dz_specifikace"] == DBNull.Value) || (kodNadrazeneDZ != ((int)this.ds.Tables[0].Rows[0]["k_str_dz_specifikace"])))
                {
                    this.ds.Tables[0].Rows[0]["k_str_dz_specifikace"] = kodNadrazeneDZ;
                    this.tbChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Does for the specification what cbDatovky_SelectedIndexChanged does for the parent
        /// database, comparing against k_specifikace.
        /// </summary>
        private void cbPredpis_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.cbPredpis.SelectedIndex;
            if (selectedIndex > -1)
            {
                int kodSpecifikace = (int)this.dsSpec.Tables[0].Rows[selectedIndex]["kod"];
                if ((this.ds.Tables[0].Rows[0]["k_specifikace"] == DBNull.Value) || (kodSpecifikace != ((int)this.ds.Tables[0].Rows[0]["k_specifikace"])))
                {
                    this.ds.Tables[0].Rows[0]["k_specifikace"] = kodSpecifikace;
                    this.tbChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Rights need a server code, so unsaved records only get a message. A database without a
        /// manager gets the current user as manager before the dialog opens.
        /// </summary>
        private void buttonRightsAssigning_Click(object sender, EventArgs e)
        {
            // Code -1, or any other negative code, means the record has no server code yet.
            if (this.kod > -1)
            {
                DataSet spravci = SdileneObjekty.ModulASPESpravce.VratSpravce(this.kod, AspeSdilene.Enums.TYP_UZLU.SPOLECNADZ);
                if (((spravci == null) || (spravci.Tables.Count == 0)) || (spravci.Tables[0].Rows.Count == 0))
                {
                    // After the current user is set as manager, the list is read again, so the
                    // dialog receives the stored entry.
                    SdileneObjekty.ModulASPESpravce.NastavSpravce(this.kod, AspeSdilene.Enums.TYP_UZLU.SPOLECNADZ, this.hlavni.KodAktualnihoUziv);
                    spravci = SdileneObjekty.ModulASPESpravce.VratSpravce(this.kod, AspeSdilene.Enums.TYP_UZLU.SPOLECNADZ);
                }
                UpravaPrav prav = new UpravaPrav(this.kod, AspeSdilene.Enums.TYP_UZLU.SPOLECNADZ, spravci, false);
                prav.ShowDialog(this);
                if (prav.NovySpravce)
                {
                    // After a change of manager the rights are read again, which refreshes the
                    // name and the button state.
                    this.SetDZRights();
                }
            }
            else
            {
                MessageBox.Show(this, StringResource.GetString("strSaveRequired"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Shows the manager's name and decides visibility. Without read access, or without a tree
        /// node, the panel is hidden and the manager's name is shown on the main form. The rights
        /// button is active only for a manager, and always off in single-user mode. When no manager
        /// exists, smiPridelovatPrava stays true, so anyone may assign one.
        /// </summary>
        private void SetDZRights()
        {
            // For an unsaved record the manager box and the visibility keep their previous state.
            if (this.kod > -1)
            {
                DataSet spravci = SdileneObjekty.ModulASPESpravce.VratSpravce(this.kod, AspeSdilene.Enums.TYP_UZLU.SPOLECNADZ);
                bool maSpravce = false;
                bool smiPridelovatPrava = true;
                this.tbSpravce.Text = "";
                if ((spravci != null) && (spravci.Tables.Count > 0) && (spravci.Tables[0].Rows.Count > 0))
                {
                    this.tbSpravce.Text = spravci.Tables[0].Rows[0]["jmeno"].ToString().Trim();
                    // With a manager present, the button follows whether the current user is one
                    // of the managers.
                    smiPridelovatPrava = SdileneObjekty.ModulASPESpravce.JeUzivakSpravce(this.hlavni.KodAktualnihoUziv, this.kod, AspeSdilene.Enums.TYP_UZLU.SPOLECNADZ);
                    maSpravce = true;
                }
                if (!(this.hlavni.UserCanReadDZ && (this.node != null)))
                {
                    base.Visible = false;
                    if (maSpravce)
                    {
                        // The read-access message is shown only when a manager exists to name.
                        // Otherwise the panel is simply hidden.
                        this.hlavni.label1.Text = StringResource.GetString("strYouHaventReadAccess") + Environment.NewLine + spravci.Tables[0].Rows[0]["jmeno"].ToString().Trim();
                        this.hlavni.label1.Visible = true;
                    }
                }
                else
                {
                    base.Visible = true;
                    this.hlavni.label1.Visible = false;

                    if (SdileneObjekty.ModulASPESpravce.JeToSingl)
                    {
                        this.buttonRightsAssigning.Enabled = false;
                    }
                    else
                    {
                        this.buttonRightsAssigning.Enabled = smiPridelovatPrava;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the KV grid when a formula is picked from the list. Unlike ucKV_OnKodXChanged,
        /// it neither marks a change nor hides the grid for an empty value.
        /// </summary>
        private void ucKV_OnMHDVyberUdaje(object zdroj, bool Changed)
        {
            if (this.ucKV.likeTextBox.KodX != DBNull.Value)
            {
                this.kV_Control1.Visible = true;
                this.allDataKV.InitData((int)this.ucKV.likeTextBox.KodX, this.kod, this.kod);
                this.kV_Control1.NactiStromFlexi(this.allDataKV);
            }
        }

        /// <summary>
        /// Lets the user pick the current price level. Picking the level already assigned does
        /// nothing. Code -1 means a new level: it is created on the server at once to get its code.
        /// The link row in d_dz_aktualni_cu keeps kod -1 until ulozData inserts it.
        /// </summary>
        private void btnCU_Click(object sender, EventArgs e)
        {
            if (this.modulDZ == null)
            {
                this.modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
            }
            // The import options carry the price levels in table cu, with the code in hodnota and
            // the mark and name beside it.
            DataTable cenoveUrovne = this.modulDZ.VratVolbyImportu(this.kod).Tables["cu"];
            fAktualniCU tcu = new fAktualniCU(cenoveUrovne, (int)this.ucLookUpCU.likeTextBox.Tag);
            if (tcu.ShowDialog() == DialogResult.OK)
            {
                object[] vyber = tcu.VratVyber();
                // For example, with Tag 5, picking 5 again returns at once. With Tag -1, a pick
                // always continues.
                if ((((int)this.ucLookUpCU.likeTextBox.Tag) != -1) && (((int)this.ucLookUpCU.likeTextBox.Tag) == ((int)vyber[0])))
                {
                    return;
                }
                DataTable tabulkaCU;
                if (this.ds.Tables.Contains("d_cu"))
                {
                    // Clone copies only the schema, so the new price level is built in an empty
                    // table.
                    tabulkaCU = this.ds.Tables["d_cu"].Clone();
                }
                else
                {
                    DataSet prazdnaVeta = this.modulDZ.VratPrazdnouVetu("d_cu");
                    prazdnaVeta.Tables[0].TableName = "d_cu";
                    tabulkaCU = prazdnaVeta.Tables[0].Clone();
                }
                if (((int)vyber[0]) == -1)
                {
                    DataRow novaCU = tabulkaCU.NewRow();
                    novaCU["znacka"] = vyber[1];
                    novaCU["nazev"] = vyber[2];
                    tabulkaCU.Rows.Add(novaCU);
                    DataSet dsNovaCU = new DataSet();
                    dsNovaCU.Tables.Add(tabulkaCU);
                    // The new price level gets its server code at once, so the link row can refer
                    // to it.
                    int[][] noveKody = this.modulDZ.VytvorNoveVetyAVratKody(dsNovaCU);
                    vyber[0] = noveKody[0][0];
                    novaCU["kod"] = vyber[0];
                    if (!this.ds.Tables.Contains("d_cu"))
                    {
                        // Copy is needed because tabulkaCU now belongs to dsNovaCU.
                        this.ds.Tables.Add(tabulkaCU.Copy());
                    }
                    else
                    {
                        this.ds.Tables["d_cu"].Rows.Clear();
                        // LoadDataRow with true stores the row as unchanged.
                        this.ds.Tables["d_cu"].LoadDataRow(novaCU.ItemArray, true);
                    }
                }
                else
                {
                    // Looks up the chosen code among the offered levels to get its mark and name.
                    DataRow[] vybraneUrovne = cenoveUrovne.Select(string.Format("hodnota = {0}", vyber[0]));
                    if (vybraneUrovne.Length > 0)
                    {
                        if (!this.ds.Tables.Contains("d_cu"))
                        {
                            // The empty clone belongs to no DataSet yet, so it can be added
                            // directly.
                            this.ds.Tables.Add(tabulkaCU);
                        }
                        this.ds.Tables["d_cu"].Rows.Clear();
                        DataRow radekCU = this.ds.Tables["d_cu"].NewRow();
                        radekCU["kod"] = vybraneUrovne[0]["hodnota"];
                        radekCU["znacka"] = vybraneUrovne[0]["znacka"];
                        radekCU["nazev"] = vybraneUrovne[0]["nazev"];
                        this.ds.Tables["d_cu"].Rows.Add(radekCU);
                    }
                }
                DataTable tabulkaAktualniCU;
                if (this.ds.Tables.Contains("d_dz_aktualni_cu"))
                {
                    tabulkaAktualniCU = this.ds.Tables["d_dz_aktualni_cu"];
                }
                else
                {
                    DataSet prazdnaVeta = this.modulDZ.VratPrazdnouVetu("d_dz_aktualni_cu");
                    prazdnaVeta.Tables[0].TableName = "d_dz_aktualni_cu";
                    tabulkaAktualniCU = prazdnaVeta.Tables["d_dz_aktualni_cu"].Clone();
                }
                // Reuses the existing link row, so a database always has at most one current price
                // level.
                DataRow vazbaCU = tabulkaAktualniCU.Rows.Count == 0 ? tabulkaAktualniCU.NewRow() : tabulkaAktualniCU.Rows[0];
                if (vazbaCU["kod"] == DBNull.Value)
                {
                    // Kod -1 marks the link for insertion in ulozData. An existing link keeps its
                    // server code and is updated instead.
                    vazbaCU["kod"] = -1;
                }
                // For an unsaved record this stores -1, which ulozData replaces with the new
                // record code.
                vazbaCU["k_dz"] = this.kod;
                vazbaCU["k_cu"] = vyber[0];
                if (tabulkaAktualniCU.Rows.Count == 0)
                {
                    tabulkaAktualniCU.Rows.Add(vazbaCU);
                }
                if (!this.ds.Tables.Contains("d_dz_aktualni_cu"))
                {
                    this.ds.Tables.Add(tabulkaAktualniCU);
                }
                // Shows the new level and moves its code into Tag for the next dialog call.
                this.NaplnAktualniCU(this.ds.Tables["d_cu"].Rows[0]);
                this.tbChanged(null, null);
            }
        }

        /// <summary>
        /// Removes both the specification link and the parent-database link from the record and
        /// marks it as changed.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // The selections are cleared first, and only then are the stored codes removed. The
            // combo handlers skip index -1, so clearing alone writes nothing to ds.
            this.cbPredpis.SelectedIndex = (-1);
            this.cbDatovky.SelectedIndex = (-1);
            this.cbDatovky.SelectedIndex = (-1);
            this.cbPredpis.Text = "";
            this.cbPredpis.SelectedText = "";
            this.cbDatovky.Text = "";
            this.cbDatovky.SelectedText = "";
            this.ds.Tables[0].Rows[0]["k_str_dz_specifikace"] = DBNull.Value;
            this.ds.Tables[0].Rows[0]["k_specifikace"] = DBNull.Value;
            this.tbChanged(null, null);
        }

        /// <summary>
        /// The mouse handlers only highlight the clear-link image while the pointer is over it.
        /// </summary>
        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            this.pictureBox1.BackColor = Color.DarkGray;
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBox1.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Same steps as btnCU_Click, run from the lookup's three-dot button.
        /// </summary>
        private void uctbMJ_OnThreeDotButtonClick(object sender)
        {
            if (this.modulDZ == null)
            {
                this.modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
            }
            // As in btnCU_Click, the dialog starts with the current Tag, so the assigned level can
            // be preselected.
            DataTable cenoveUrovne = this.modulDZ.VratVolbyImportu(this.kod).Tables["cu"];
            fAktualniCU tcu = new fAktualniCU(cenoveUrovne, (int)this.ucLookUpCU.likeTextBox.Tag);
            if (tcu.ShowDialog() == DialogResult.OK)
            {
                object[] vyber = tcu.VratVyber();
                if ((((int)this.ucLookUpCU.likeTextBox.Tag) != -1) && (((int)this.ucLookUpCU.likeTextBox.Tag) == ((int)vyber[0])))
                {
                    return;
                }
                DataTable tabulkaCU;
                if (this.ds.Tables.Contains("d_cu"))
                {
                    tabulkaCU = this.ds.Tables["d_cu"].Clone();
                }
                else
                {
                    DataSet prazdnaVeta = this.modulDZ.VratPrazdnouVetu("d_cu");
                    prazdnaVeta.Tables[0].TableName = "d_cu";
                    tabulkaCU = prazdnaVeta.Tables[0].Clone();
                }
                // Code -1 from the dialog means a level typed in by the user, which is created on
                // the server here.
                if (((int)vyber[0]) == -1)
                {
                    DataRow novaCU = tabulkaCU.NewRow();
                    novaCU["znacka"] = vyber[1];
                    novaCU["nazev"] = vyber[2];
                    tabulkaCU.Rows.Add(novaCU);
                    DataSet dsNovaCU = new DataSet();
                    dsNovaCU.Tables.Add(tabulkaCU);
                    int[][] noveKody = this.modulDZ.VytvorNoveVetyAVratKody(dsNovaCU);
                    vyber[0] = noveKody[0][0];
                    novaCU["kod"] = vyber[0];
                    if (!this.ds.Tables.Contains("d_cu"))
                    {
                        this.ds.Tables.Add(tabulkaCU.Copy());
                    }
                    else
                    {
                        this.ds.Tables["d_cu"].Rows.Clear();
                        this.ds.Tables["d_cu"].LoadDataRow(novaCU.ItemArray, true);
                    }
                }
                else
                {
                    // An existing level is looked up among the offered ones by its code in
                    // hodnota.
                    DataRow[] vybraneUrovne = cenoveUrovne.Select(string.Format("hodnota = {0}", vyber[0]));
                    if (vybraneUrovne.Length > 0)
                    {
                        if (!this.ds.Tables.Contains("d_cu"))
                        {
                            this.ds.Tables.Add(tabulkaCU);
                        }
                        this.ds.Tables["d_cu"].Rows.Clear();
                        DataRow radekCU = this.ds.Tables["d_cu"].NewRow();
                        radekCU["kod"] = vybraneUrovne[0]["hodnota"];
                        radekCU["znacka"] = vybraneUrovne[0]["znacka"];
                        radekCU["nazev"] = vybraneUrovne[0]["nazev"];
                        this.ds.Tables["d_cu"].Rows.Add(radekCU);
                    }
                }
                DataTable tabulkaAktualniCU;
                if (this.ds.Tables.Contains("d_dz_aktualni_cu"))
                {
                    tabulkaAktualniCU = this.ds.Tables["d_dz_aktualni_cu"];
                }
                else
                {
                    DataSet prazdnaVeta = this.modulDZ.VratPrazdnouVetu("d_dz_aktualni_cu");
                    prazdnaVeta.Tables[0].TableName = "d_dz_aktualni_cu";
                    tabulkaAktualniCU = prazdnaVeta.Tables["d_dz_aktualni_cu"].Clone();
                }
                // At most one link row is kept, so a record has a single current price level.
                DataRow vazbaCU = tabulkaAktualniCU.Rows.Count == 0 ? tabulkaAktualniCU.NewRow() : tabulkaAktualniCU.Rows[0];
                if (vazbaCU["kod"] == DBNull.Value)
                {
                    vazbaCU["kod"] = -1;
                }
                vazbaCU["k_dz"] = this.kod;
                vazbaCU["k_cu"] = vyber[0];
                if (tabulkaAktualniCU.Rows.Count == 0)
                {
                    tabulkaAktualniCU.Rows.Add(vazbaCU);
                }
                if (!this.ds.Tables.Contains("d_dz_aktualni_cu"))
                {
                    this.ds.Tables.Add(tabulkaAktualniCU);
                }
                // The lookup is refreshed from d_cu, and the record is marked as changed so the
                // link is written on save.
                this.NaplnAktualniCU(this.ds.Tables["d_cu"].Rows[0]);
                this.tbChanged(null, null);
            }
        }

        /// <summary>
        /// Lets the parent form switch the formula lookup. NastavReadOnly and nactiData also set
        /// Enabled, so the next load overrides this value.
        /// </summary>
        public void enableUcKV(bool enable)
        {
            this.ucKV.Enabled = enable;
        }
    }
}
