/*
 * Shows and edits one harmonogram activity in two tab pages that InitializeComponent builds, the
 * second one holding segment quantity, dates, price and navigation buttons. A caller passes the
 * selected item to SetDataBinding, which makes a new Cinnost from its code and assigns it to
 * ZobrazovanaCinnost. That setter stores the activity, runs BindData and then raises
 * ZobrazovanaCinnostChanged. BindData ties the first-tab controls and the cenaCinnosti price panel
 * to the activity, and takes the VAT rate list and the exchange rate from the current variant in
 * HarmonogramSingleton. ResetDataBinding detaches those controls again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using AspeClient.Harmonogram.BO;
using AspeClient.SdileneCtrls.C1Ex;

namespace AspeClient.Harmonogram.Controls
{
    /// <summary>
    /// Editing panel for one activity. The first tab binds the activity's own fields. The second
    /// tab holds the segment fields and the segment navigation buttons.
    /// </summary>
    public class UdajeCinnosti : AspeClient.Tools.AspeBaseControl, IControlUdaje
    {
        #region Komponenty designeru
        private Label label1;
        private Label label2;
        private Label label3;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabControl tabControl2;
        private TabPage tabPage2;
        private GroupBox groupBox3;
        private Label label4;
        private Label label5;
        private Label label6;
        private C1ExTextBox c1tbMnozstvi;
        private GroupBox groupBox4;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Button btPosledniUsek;
        private Button btDalsiUsek;
        private Button btPredchoziUsek;
        private Button btPrvniUsek;
        private TextBox tbZnacka;
        private TextBox tbNazev;
        /// <summary>
        /// Unit lookup, limited in InitializeComponent to the MJ_Zaznamy code list; BindData binds
        /// its likeTextBox rather than the lookup itself, and ResetDataBinding clears that same
        /// inner box.
        /// </summary>
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox MJ;
        private Button btVykazVymer;
        private ComboBox cbSazba;
        private RadioButton rbTypCeny3;
        private RadioButton rbTypCeny2;
        private RadioButton rbTypCeny1;
        private C1ExTextBox c1tbTrvani;
        private DateTimePicker dtDokonceni;
        private DateTimePicker dtZahajeni;
        #endregion

        #region Konstruktor a destruktor
        public UdajeCinnosti()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which sets CustomFormat to an empty string and
            // would otherwise overwrite the shared quantity format.
            this.c1tbMnozstvi.CustomFormat = HarmonogramSingleton.Instance.CustomFormatMnoztvi;
            this.c1tbMnozstviUseku.CustomFormat = HarmonogramSingleton.Instance.CustomFormatMnoztvi;
        }

        /// <summary>
        /// Disposes the designer container only on Dispose(true); the base class then releases the
        /// control and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer's Code
        private Label lblPocitadlo;
        private C1ExTextBox c1tbTrvaniUseku;
        private DateTimePicker dtDokonceniUseku;
        private DateTimePicker dtZahajeniUseku;
        private Label label11;
        private C1ExTextBox c1tbMnozstviUseku;
        private Button btnVykazVymerUseku;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Price panels that start with zero values and the currency caption set in
        /// InitializeComponent; cenaCinnosti gets six bindings in BindData, five from the activity
        /// and Kurz from the current variant.
        /// </summary>
        private Cena cenaCinnosti;
        private Cena cenaUseku;

        /// <summary>
        /// Most texts, positions and sizes come from the resource file through ApplyResources, and
        /// each control registers its help flag and tooltip title on the inherited helpProvider and
        /// toolTip. The C1 boxes take decimal for quantities and int for durations, both
        /// right-aligned.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeCinnosti));
            this.label1 = new System.Windows.Forms.Label();
            this.tbZnacka = new System.Windows.Forms.TextBox();
            this.tbNazev = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.c1tbMnozstvi = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.MJ = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btVykazVymer = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cenaCinnosti = new AspeClient.Harmonogram.Controls.Cena();
            this.cbSazba = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbTypCeny3 = new System.Windows.Forms.RadioButton();
            this.rbTypCeny2 = new System.Windows.Forms.RadioButton();
            this.rbTypCeny1 = new System.Windows.Forms.RadioButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.c1tbTrvani = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.dtDokonceni = new System.Windows.Forms.DateTimePicker();
            this.dtZahajeni = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cenaUseku = new AspeClient.Harmonogram.Controls.Cena();
            this.c1tbMnozstviUseku = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.btnVykazVymerUseku = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.lblPocitadlo = new System.Windows.Forms.Label();
            this.btPosledniUsek = new System.Windows.Forms.Button();
            this.btDalsiUsek = new System.Windows.Forms.Button();
            this.btPredchoziUsek = new System.Windows.Forms.Button();
            this.btPrvniUsek = new System.Windows.Forms.Button();
            this.c1tbTrvaniUseku = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.dtDokonceniUseku = new System.Windows.Forms.DateTimePicker();
            this.dtZahajeniUseku = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbMnozstvi)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbTrvani)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbMnozstviUseku)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbTrvaniUseku)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // tbZnacka
            // 
            resources.ApplyResources(this.tbZnacka, "tbZnacka");
            this.tbZnacka.Name = "tbZnacka";
            this.helpProvider.SetShowHelp(this.tbZnacka, ((bool)(resources.GetObject("tbZnacka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tbZnacka, resources.GetString("tbZnacka.ToolTipTitle"));
            // 
            // tbNazev
            // 
            resources.ApplyResources(this.tbNazev, "tbNazev");
            this.tbNazev.Name = "tbNazev";
            this.helpProvider.SetShowHelp(this.tbNazev, ((bool)(resources.GetObject("tbNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tbNazev, resources.GetString("tbNazev.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // c1tbMnozstvi
            // 
            this.c1tbMnozstvi.AcceptsTab = false;
            this.c1tbMnozstvi.AllowDbNull = true;
            resources.ApplyResources(this.c1tbMnozstvi, "c1tbMnozstvi");
            this.c1tbMnozstvi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbMnozstvi.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbMnozstvi.CaseSensitive = false;
            this.c1tbMnozstvi.CopyWithLiterals = true;
            this.c1tbMnozstvi.Culture = 0;
            this.c1tbMnozstvi.CurrentTimeZone = true;
            this.c1tbMnozstvi.CustomFormat = "";
            this.c1tbMnozstvi.DataSource = null;
            this.c1tbMnozstvi.DataType = typeof(decimal);
            this.c1tbMnozstvi.DateTimeInput = true;
            this.c1tbMnozstvi.EditMask = null;
            this.c1tbMnozstvi.EmptyAsNull = false;
            this.c1tbMnozstvi.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbMnozstvi.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbMnozstvi.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbMnozstvi.MaxLength = 32767;
            this.c1tbMnozstvi.Multiline = false;
            this.c1tbMnozstvi.Name = "c1tbMnozstvi";
            this.c1tbMnozstvi.NullText = "";
            this.c1tbMnozstvi.PasswordChar = '\0';
            this.c1tbMnozstvi.ReadOnly = false;
            this.c1tbMnozstvi.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbMnozstvi, ((bool)(resources.GetObject("c1tbMnozstvi.ShowHelp"))));
            this.c1tbMnozstvi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbMnozstvi, resources.GetString("c1tbMnozstvi.ToolTipTitle"));
            this.c1tbMnozstvi.TrimEnd = true;
            this.c1tbMnozstvi.TrimStart = false;
            this.c1tbMnozstvi.UserCultureOverride = true;
            this.c1tbMnozstvi.Value = resources.GetObject("c1tbMnozstvi.Value");
            this.c1tbMnozstvi.WordWrap = true;
            // 
            // MJ
            // 
            this.MJ.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.MJ.ExpressionFilter = null;
            this.MJ.FirstBoxWidth = 0;
            resources.ApplyResources(this.MJ, "MJ");
            this.MJ.Name = "MJ";
            this.MJ.ReadOnly = false;
            this.MJ.SecondTextBoxVisible = false;
            this.MJ.SecondTextExpression = null;
            this.helpProvider.SetShowHelp(this.MJ, ((bool)(resources.GetObject("MJ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.MJ, resources.GetString("MJ.ToolTipTitle"));
            this.MJ.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.MJ_Zaznamy;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // btVykazVymer
            // 
            resources.ApplyResources(this.btVykazVymer, "btVykazVymer");
            this.btVykazVymer.Name = "btVykazVymer";
            this.helpProvider.SetShowHelp(this.btVykazVymer, ((bool)(resources.GetObject("btVykazVymer.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btVykazVymer, resources.GetString("btVykazVymer.ToolTipTitle"));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbNazev);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbZnacka);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cenaCinnosti);
            this.groupBox2.Controls.Add(this.cbSazba);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.c1tbMnozstvi);
            this.groupBox2.Controls.Add(this.btVykazVymer);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.MJ);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.helpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.groupBox2.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
            // 
            // cenaCinnosti
            // 
            this.cenaCinnosti.JNC = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cenaCinnosti.JOC = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cenaCinnosti.JOCMena = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cenaCinnosti.Kurz = new decimal(new int[] {
            0,
            0,
            0,
            0});
            resources.ApplyResources(this.cenaCinnosti, "cenaCinnosti");
            this.cenaCinnosti.Mnozstvi = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cenaCinnosti.Name = "cenaCinnosti";
            this.cenaCinnosti.SazbaDPH = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.helpProvider.SetShowHelp(this.cenaCinnosti, ((bool)(resources.GetObject("cenaCinnosti.ShowHelp"))));
            this.cenaCinnosti.TextMeny = "měna";
            this.toolTip.SetToolTipTitle(this.cenaCinnosti, resources.GetString("cenaCinnosti.ToolTipTitle"));
            // 
            // cbSazba
            // 
            this.cbSazba.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbSazba, "cbSazba");
            this.cbSazba.Name = "cbSazba";
            this.helpProvider.SetShowHelp(this.cbSazba, ((bool)(resources.GetObject("cbSazba.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbSazba, resources.GetString("cbSazba.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rbTypCeny3);
            this.groupBox4.Controls.Add(this.rbTypCeny2);
            this.groupBox4.Controls.Add(this.rbTypCeny1);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.helpProvider.SetShowHelp(this.groupBox4, ((bool)(resources.GetObject("groupBox4.ShowHelp"))));
            this.groupBox4.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox4, resources.GetString("groupBox4.ToolTipTitle"));
            // 
            // rbTypCeny3
            // 
            resources.ApplyResources(this.rbTypCeny3, "rbTypCeny3");
            this.rbTypCeny3.Name = "rbTypCeny3";
            this.helpProvider.SetShowHelp(this.rbTypCeny3, ((bool)(resources.GetObject("rbTypCeny3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbTypCeny3, resources.GetString("rbTypCeny3.ToolTipTitle"));
            // 
            // rbTypCeny2
            // 
            resources.ApplyResources(this.rbTypCeny2, "rbTypCeny2");
            this.rbTypCeny2.Name = "rbTypCeny2";
            this.helpProvider.SetShowHelp(this.rbTypCeny2, ((bool)(resources.GetObject("rbTypCeny2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbTypCeny2, resources.GetString("rbTypCeny2.ToolTipTitle"));
            // 
            // rbTypCeny1
            // 
            resources.ApplyResources(this.rbTypCeny1, "rbTypCeny1");
            this.rbTypCeny1.Name = "rbTypCeny1";
            this.helpProvider.SetShowHelp(this.rbTypCeny1, ((bool)(resources.GetObject("rbTypCeny1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbTypCeny1, resources.GetString("rbTypCeny1.ToolTipTitle"));
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.c1tbTrvani);
            this.groupBox3.Controls.Add(this.dtDokonceni);
            this.groupBox3.Controls.Add(this.dtZahajeni);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.helpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.groupBox3.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
            // 
            // c1tbTrvani
            // 
            this.c1tbTrvani.AcceptsTab = false;
            this.c1tbTrvani.AllowDbNull = true;
            resources.ApplyResources(this.c1tbTrvani, "c1tbTrvani");
            this.c1tbTrvani.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbTrvani.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbTrvani.CaseSensitive = false;
            this.c1tbTrvani.CopyWithLiterals = true;
            this.c1tbTrvani.Culture = 0;
            this.c1tbTrvani.CurrentTimeZone = true;
            this.c1tbTrvani.CustomFormat = "";
            this.c1tbTrvani.DataSource = null;
            this.c1tbTrvani.DataType = typeof(int);
            this.c1tbTrvani.DateTimeInput = true;
            this.c1tbTrvani.EditMask = null;
            this.c1tbTrvani.EmptyAsNull = false;
            this.c1tbTrvani.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbTrvani.FormatType = C1.Win.C1Input.FormatTypeEnum.Integer;
            this.c1tbTrvani.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbTrvani.MaxLength = 32767;
            this.c1tbTrvani.Multiline = false;
            this.c1tbTrvani.Name = "c1tbTrvani";
            this.c1tbTrvani.NullText = "";
            this.c1tbTrvani.PasswordChar = '\0';
            this.c1tbTrvani.ReadOnly = false;
            this.c1tbTrvani.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbTrvani, ((bool)(resources.GetObject("c1tbTrvani.ShowHelp"))));
            this.c1tbTrvani.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbTrvani, resources.GetString("c1tbTrvani.ToolTipTitle"));
            this.c1tbTrvani.TrimEnd = true;
            this.c1tbTrvani.TrimStart = false;
            this.c1tbTrvani.UserCultureOverride = true;
            this.c1tbTrvani.Value = resources.GetObject("c1tbTrvani.Value");
            this.c1tbTrvani.WordWrap = true;
            // 
            // dtDokonceni
            // 
            this.dtDokonceni.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtDokonceni, "dtDokonceni");
            this.dtDokonceni.Name = "dtDokonceni";
            this.helpProvider.SetShowHelp(this.dtDokonceni, ((bool)(resources.GetObject("dtDokonceni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dtDokonceni, resources.GetString("dtDokonceni.ToolTipTitle"));
            // 
            // dtZahajeni
            // 
            this.dtZahajeni.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtZahajeni, "dtZahajeni");
            this.dtZahajeni.Name = "dtZahajeni";
            this.helpProvider.SetShowHelp(this.dtZahajeni, ((bool)(resources.GetObject("dtZahajeni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dtZahajeni, resources.GetString("dtZahajeni.ToolTipTitle"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl2, ((bool)(resources.GetObject("tabControl2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl2, resources.GetString("tabControl2.ToolTipTitle"));
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cenaUseku);
            this.tabPage2.Controls.Add(this.c1tbMnozstviUseku);
            this.tabPage2.Controls.Add(this.btnVykazVymerUseku);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.lblPocitadlo);
            this.tabPage2.Controls.Add(this.btPosledniUsek);
            this.tabPage2.Controls.Add(this.btDalsiUsek);
            this.tabPage2.Controls.Add(this.btPredchoziUsek);
            this.tabPage2.Controls.Add(this.btPrvniUsek);
            this.tabPage2.Controls.Add(this.c1tbTrvaniUseku);
            this.tabPage2.Controls.Add(this.dtDokonceniUseku);
            this.tabPage2.Controls.Add(this.dtZahajeniUseku);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.label10);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            // 
            // cenaUseku
            // 
            this.cenaUseku.JNC = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cenaUseku.JOC = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cenaUseku.JOCMena = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cenaUseku.Kurz = new decimal(new int[] {
            0,
            0,
            0,
            0});
            resources.ApplyResources(this.cenaUseku, "cenaUseku");
            this.cenaUseku.Mnozstvi = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cenaUseku.Name = "cenaUseku";
            this.cenaUseku.SazbaDPH = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.helpProvider.SetShowHelp(this.cenaUseku, ((bool)(resources.GetObject("cenaUseku.ShowHelp"))));
            this.cenaUseku.TextMeny = "měna";
            this.toolTip.SetToolTipTitle(this.cenaUseku, resources.GetString("cenaUseku.ToolTipTitle"));
            // 
            // c1tbMnozstviUseku
            // 
            this.c1tbMnozstviUseku.AcceptsTab = false;
            this.c1tbMnozstviUseku.AllowDbNull = true;
            resources.ApplyResources(this.c1tbMnozstviUseku, "c1tbMnozstviUseku");
            this.c1tbMnozstviUseku.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbMnozstviUseku.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbMnozstviUseku.CaseSensitive = false;
            this.c1tbMnozstviUseku.CopyWithLiterals = true;
            this.c1tbMnozstviUseku.Culture = 0;
            this.c1tbMnozstviUseku.CurrentTimeZone = true;
            this.c1tbMnozstviUseku.CustomFormat = "";
            this.c1tbMnozstviUseku.DataSource = null;
            this.c1tbMnozstviUseku.DataType = typeof(decimal);
            this.c1tbMnozstviUseku.DateTimeInput = true;
            this.c1tbMnozstviUseku.EditMask = null;
            this.c1tbMnozstviUseku.EmptyAsNull = false;
            this.c1tbMnozstviUseku.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbMnozstviUseku.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbMnozstviUseku.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbMnozstviUseku.MaxLength = 32767;
            this.c1tbMnozstviUseku.Multiline = false;
            this.c1tbMnozstviUseku.Name = "c1tbMnozstviUseku";
            this.c1tbMnozstviUseku.NullText = "";
            this.c1tbMnozstviUseku.PasswordChar = '\0';
            this.c1tbMnozstviUseku.ReadOnly = false;
            this.c1tbMnozstviUseku.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbMnozstviUseku, ((bool)(resources.GetObject("c1tbMnozstviUseku.ShowHelp"))));
            this.c1tbMnozstviUseku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbMnozstviUseku, resources.GetString("c1tbMnozstviUseku.ToolTipTitle"));
            this.c1tbMnozstviUseku.TrimEnd = true;
            this.c1tbMnozstviUseku.TrimStart = false;
            this.c1tbMnozstviUseku.UserCultureOverride = true;
            this.c1tbMnozstviUseku.Value = resources.GetObject("c1tbMnozstviUseku.Value");
            this.c1tbMnozstviUseku.WordWrap = true;
            // 
            // btnVykazVymerUseku
            // 
            resources.ApplyResources(this.btnVykazVymerUseku, "btnVykazVymerUseku");
            this.btnVykazVymerUseku.Name = "btnVykazVymerUseku";
            this.helpProvider.SetShowHelp(this.btnVykazVymerUseku, ((bool)(resources.GetObject("btnVykazVymerUseku.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnVykazVymerUseku, resources.GetString("btnVykazVymerUseku.ToolTipTitle"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // lblPocitadlo
            // 
            resources.ApplyResources(this.lblPocitadlo, "lblPocitadlo");
            this.lblPocitadlo.Name = "lblPocitadlo";
            this.helpProvider.SetShowHelp(this.lblPocitadlo, ((bool)(resources.GetObject("lblPocitadlo.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblPocitadlo, resources.GetString("lblPocitadlo.ToolTipTitle"));
            // 
            // btPosledniUsek
            // 
            resources.ApplyResources(this.btPosledniUsek, "btPosledniUsek");
            this.btPosledniUsek.Name = "btPosledniUsek";
            this.helpProvider.SetShowHelp(this.btPosledniUsek, ((bool)(resources.GetObject("btPosledniUsek.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btPosledniUsek, resources.GetString("btPosledniUsek.ToolTipTitle"));
            // 
            // btDalsiUsek
            // 
            resources.ApplyResources(this.btDalsiUsek, "btDalsiUsek");
            this.btDalsiUsek.Name = "btDalsiUsek";
            this.helpProvider.SetShowHelp(this.btDalsiUsek, ((bool)(resources.GetObject("btDalsiUsek.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btDalsiUsek, resources.GetString("btDalsiUsek.ToolTipTitle"));
            // 
            // btPredchoziUsek
            // 
            resources.ApplyResources(this.btPredchoziUsek, "btPredchoziUsek");
            this.btPredchoziUsek.Name = "btPredchoziUsek";
            this.helpProvider.SetShowHelp(this.btPredchoziUsek, ((bool)(resources.GetObject("btPredchoziUsek.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btPredchoziUsek, resources.GetString("btPredchoziUsek.ToolTipTitle"));
            // 
            // btPrvniUsek
            // 
            resources.ApplyResources(this.btPrvniUsek, "btPrvniUsek");
            this.btPrvniUsek.Name = "btPrvniUsek";
            this.helpProvider.SetShowHelp(this.btPrvniUsek, ((bool)(resources.GetObject("btPrvniUsek.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btPrvniUsek, resources.GetString("btPrvniUsek.ToolTipTitle"));
            // 
            // c1tbTrvaniUseku
            // 
            this.c1tbTrvaniUseku.AcceptsTab = false;
            this.c1tbTrvaniUseku.AllowDbNull = true;
            resources.ApplyResources(this.c1tbTrvaniUseku, "c1tbTrvaniUseku");
            this.c1tbTrvaniUseku.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbTrvaniUseku.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbTrvaniUseku.CaseSensitive = false;
            this.c1tbTrvaniUseku.CopyWithLiterals = true;
            this.c1tbTrvaniUseku.Culture = 0;
            this.c1tbTrvaniUseku.CurrentTimeZone = true;
            this.c1tbTrvaniUseku.CustomFormat = "";
            this.c1tbTrvaniUseku.DataSource = null;
            this.c1tbTrvaniUseku.DataType = typeof(int);
            this.c1tbTrvaniUseku.DateTimeInput = true;
            this.c1tbTrvaniUseku.EditMask = null;
            this.c1tbTrvaniUseku.EmptyAsNull = false;
            this.c1tbTrvaniUseku.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbTrvaniUseku.FormatType = C1.Win.C1Input.FormatTypeEnum.Integer;
            this.c1tbTrvaniUseku.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbTrvaniUseku.MaxLength = 32767;
            this.c1tbTrvaniUseku.Multiline = false;
            this.c1tbTrvaniUseku.Name = "c1tbTrvaniUseku";
            this.c1tbTrvaniUseku.NullText = "";
            this.c1tbTrvaniUseku.PasswordChar = '\0';
            this.c1tbTrvaniUseku.ReadOnly = false;
            this.c1tbTrvaniUseku.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbTrvaniUseku, ((bool)(resources.GetObject("c1tbTrvaniUseku.ShowHelp"))));
            this.c1tbTrvaniUseku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbTrvaniUseku, resources.GetString("c1tbTrvaniUseku.ToolTipTitle"));
            this.c1tbTrvaniUseku.TrimEnd = true;
            this.c1tbTrvaniUseku.TrimStart = false;
            this.c1tbTrvaniUseku.UserCultureOverride = true;
            this.c1tbTrvaniUseku.Value = resources.GetObject("c1tbTrvaniUseku.Value");
            this.c1tbTrvaniUseku.WordWrap = true;
            // 
            // dtDokonceniUseku
            // 
            this.dtDokonceniUseku.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtDokonceniUseku, "dtDokonceniUseku");
            this.dtDokonceniUseku.Name = "dtDokonceniUseku";
            this.helpProvider.SetShowHelp(this.dtDokonceniUseku, ((bool)(resources.GetObject("dtDokonceniUseku.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dtDokonceniUseku, resources.GetString("dtDokonceniUseku.ToolTipTitle"));
            // 
            // dtZahajeniUseku
            // 
            this.dtZahajeniUseku.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtZahajeniUseku, "dtZahajeniUseku");
            this.dtZahajeniUseku.Name = "dtZahajeniUseku";
            this.helpProvider.SetShowHelp(this.dtZahajeniUseku, ((bool)(resources.GetObject("dtZahajeniUseku.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dtZahajeniUseku, resources.GetString("dtZahajeniUseku.ToolTipTitle"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // UdajeCinnosti
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl2);
            this.Controls.Add(this.tabControl1);
            this.Name = "UdajeCinnosti";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.UdajeCinnosti_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbMnozstvi)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbTrvani)).EndInit();
            this.tabControl2.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbMnozstviUseku)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbTrvaniUseku)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Runs on Load, after InitializeComponent has applied the resource values, so the four
        /// segment navigation buttons end up with the standard flat style whatever the resources
        /// set.
        /// </summary>
        private void UdajeCinnosti_Load(object sender, EventArgs e)
        {
            this.btPrvniUsek.FlatStyle = FlatStyle.Standard;
            this.btPredchoziUsek.FlatStyle = FlatStyle.Standard;
            this.btDalsiUsek.FlatStyle = FlatStyle.Standard;
            this.btPosledniUsek.FlatStyle = FlatStyle.Standard;
        }

        #region Implementace IControlUdaje
        #region Veřejné vlastnosti
        /// <summary>
        /// Backing field for ZobrazovanaCinnost; it stays null until the first assignment, and
        /// BindData does nothing while it is null.
        /// </summary>
        private AspeClient.Harmonogram.BO.Cinnost _cinnost;
        /// <summary>
        /// Raised by the ZobrazovanaCinnost setter on every assignment, null included.
        /// </summary>
        public event EventHandler ZobrazovanaCinnostChanged;

        public AspeClient.Harmonogram.BO.Cinnost ZobrazovanaCinnost
        {
            get { return _cinnost; }
            set
            {
                // Store the activity before binding, because BindData reads it back through the
                // property.
                _cinnost = value;
                BindData();

                // Raised after binding, so handlers see controls that already show the new
                // activity. It fires even when the same activity is assigned again.
                if (this.ZobrazovanaCinnostChanged != null)
                    this.ZobrazovanaCinnostChanged(this, EventArgs.Empty);
            }
        }
        #endregion
        #region Veřejné metody

        /// <summary>
        /// Replaces every existing binding on the control with a single new one from the given
        /// source member.
        /// </summary>
        private void SetControlBinding(Control ctrl, string property,
            object source, string member)
        {
            // Clear first: WinForms throws if a second binding is added to a property that is
            // already bound, so re-binding the same control for a new activity would fail without
            // it.
            ctrl.DataBindings.Clear();
            ctrl.DataBindings.Add(property, source, member);
        }

        private void BindData()
        {
            // A null activity leaves the current bindings in place; ResetDataBinding is what
            // detaches the controls.
            if (this.ZobrazovanaCinnost != null)
            {
                // The rate list must be the data source before SelectedIndex is bound, or the
                // bound index would point into an empty item list.
                cbSazba.DataSource = HarmonogramSingleton.Instance.AktualniVarianta.SazbyDPH;
                // Each rate entry is shown through its Item property.
                cbSazba.DisplayMember = "Item";

                // binduj
                SetControlBinding(tbZnacka, "Text", this.ZobrazovanaCinnost, "Znacka");
                SetControlBinding(tbNazev, "Text", this.ZobrazovanaCinnost, "Nazev");
                SetControlBinding(c1tbMnozstvi, "Value", this.ZobrazovanaCinnost, "Mnozstvi");
                // The unit code is bound on the lookup's inner text box through KodX, not on the
                // lookup control itself.
                SetControlBinding(MJ.likeTextBox, "KodX", this.ZobrazovanaCinnost, "KodMJ");
                // The activity's TypSazby is treated as a position in the current variant's
                // SazbyDPH list, so both must keep the same order.
                SetControlBinding(cbSazba, "SelectedIndex", this.ZobrazovanaCinnost, "TypSazby");
                SetControlBinding(dtZahajeni, "Value", this.ZobrazovanaCinnost, "Zahajeni");
                SetControlBinding(dtDokonceni, "Value", this.ZobrazovanaCinnost, "Dokonceni");
                SetControlBinding(c1tbTrvani, "Value", this.ZobrazovanaCinnost, "Trvani");

                // Only this first price binding goes through SetControlBinding. Its Clear removes
                // all six bindings left from the previous activity, so the direct Add calls below
                // do not collide with old ones. An Add moved above this line would be wiped by
                // that Clear.
                SetControlBinding(cenaCinnosti, "JNC", this.ZobrazovanaCinnost, "JNC");
                cenaCinnosti.DataBindings.Add("JOC", this.ZobrazovanaCinnost, "JOC");
                cenaCinnosti.DataBindings.Add("JOCMena", this.ZobrazovanaCinnost, "JOCMena");
                cenaCinnosti.DataBindings.Add("Mnozstvi", this.ZobrazovanaCinnost, "Mnozstvi");
                cenaCinnosti.DataBindings.Add("SazbaDPH", this.ZobrazovanaCinnost, "SazbaDPH");
                // The exchange rate comes from the current variant, not from the activity, so
                // every activity shows the same rate.
                cenaCinnosti.DataBindings.Add("Kurz", HarmonogramSingleton.Instance.AktualniVarianta, "Kurz");
            }
        }

        #endregion
        #endregion

        #region IControlUdaje Members

        /// <summary>
        /// If prvek is null, reading Kod throws before anything is bound or the event is raised.
        /// </summary>
        public void SetDataBinding(AspeClient.Harmonogram.Helper.VybranyPrvekHarmonogramu prvek)
        {
            // A new Cinnost is created from the selected item's code on every call, so the control
            // never reuses an earlier instance.
            this.ZobrazovanaCinnost = new Cinnost(prvek.Kod);
        }
        #endregion

        #region IControlUdaje Members


        /// <summary>
        /// Detaches the activity controls so later edits no longer reach the old Cinnost. cbSazba
        /// keeps its rate list as DataSource and _cinnost keeps its value, so the next BindData
        /// rebinds on top of them.
        /// </summary>
        public void ResetDataBinding()
        {
            this.tbZnacka.DataBindings.Clear();
            this.tbNazev.DataBindings.Clear();
            this.c1tbMnozstvi.DataBindings.Clear();
            this.MJ.likeTextBox.DataBindings.Clear();
            this.cbSazba.DataBindings.Clear();
            this.dtZahajeni.DataBindings.Clear();
            this.dtDokonceni.DataBindings.Clear();
            this.c1tbTrvani.DataBindings.Clear();

            // Clear drops every binding on the price panel at once, including Kurz on the variant.
            this.cenaCinnosti.DataBindings.Clear();
            this.cenaCinnosti.DataBindings.Clear();
            this.cenaCinnosti.DataBindings.Clear();
            this.cenaCinnosti.DataBindings.Clear();
            this.cenaCinnosti.DataBindings.Clear();
            this.cenaCinnosti.DataBindings.Clear();
        }
        #endregion
    }
}
