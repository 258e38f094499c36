/*
 * Runs a two-page wizard that reprices budget items by one percentage, entered directly or derived
 * from a new total typed for the selected scope. The scope is either a preset tree node that can
 * be changed in the selector control, or a list of codes passed in by the caller. On load, and
 * whenever the selection or price type changes, vratSoucetStromuSpec reads the original total of
 * the selection and of the whole scope into the first page. The two ValueChanged handlers keep the
 * percentage, the new total and the whole-scope figures in step, guarded by insideChanging. Next
 * on the first page asks for confirmation and runs precen, which collects the item codes and
 * applies the coefficient. Arriving on the second page re-reads the totals for display, and only
 * Finish closes the form from there.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeSdilene.Enums;

namespace AspeClient.Rozpocet.HromadneAkce
{
    /// <summary>
    /// The page indexes matter. wizardPage2 is added first and is index 0, with the selection and
    /// inputs. wizardPage3 is index 1, with the results. Every wizard handler below tests
    /// SelectedIndex against these values.
    /// </summary>
    public class frmPreceneniZmenouOC : AspeClient.Tools.AspeBaseForm
	{
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;

        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label1;
        private Label label5;
        private Label label6;
        /// <summary>
        /// Koef1 is the percentage change. It and NOC1 are the only editable boxes. Every other
        /// c1Box field is a read-only display.
        /// </summary>
        public Rozpocet.ucUdaje.c1TextBoxMyExt c1BoxKoef1;
        /// <summary>
        /// OC1 holds the original total of the selection and NOC1 the new total. precen derives its
        /// coefficient from these two boxes, not from Koef1.
        /// </summary>
        public Rozpocet.ucUdaje.c1TextBoxMyExt c1BoxOC1;
        public Rozpocet.ucUdaje.c1TextBoxMyExt c1BoxNOC1;
        public Rozpocet.ucUdaje.c1TextBoxMyExt c1BoxKoef2;
        public Rozpocet.ucUdaje.c1TextBoxMyExt c1BoxOC2;
        public Rozpocet.ucUdaje.c1TextBoxMyExt c1BoxNOC2;
        public Rozpocet.ucUdaje.c1TextBoxMyExt c1BoxSNOC2;
        private Label label8;
        private SdileneCtrls.VyberObjektu vyberObjektu1;
        private GroupBox groupBox1;
        /// <summary>
        /// VOC1 is the total of the whole scope around the selection, NVOC1 is that total after the
        /// change, and Koef20 is the resulting percentage. All three sit in panel1, which the
        /// price-type combo can hide.
        /// </summary>
        public Rozpocet.ucUdaje.c1TextBoxMyExt c1BoxVOC1;
        public Rozpocet.ucUdaje.c1TextBoxMyExt c1BoxNVOC1;
        public Rozpocet.ucUdaje.c1TextBoxMyExt c1BoxKoef20;
        private Label labelVyberSyn;
        private Label label10;
        private Panel panel1;
        private GroupBox groupBox2;

        /// <summary>
        /// This flag is shared by c1BoxKoef_ValueChanged and c1BoxJOC_menaNew_ValueChanged. Each
        /// handler sets it before writing to other boxes and clears it as its last step.
        /// </summary>
        private bool insideChanging = false;
        /// <summary>
        /// This is list-mode state from the second constructor. seznamTyp says what kind of codes
        /// seznamKodu holds: options, objects, building parts or budget items. Both keep their
        /// default values when the first constructor is used.
        /// </summary>
        private TYP_UZLU seznamTyp;
        private ArrayList seznamKodu;
        
        /// <summary>
        /// This is the preset node from the first constructor. nastavFormular applies kod_u to the
        /// selector only when tu is an object or a building part.
        /// </summary>
        private TYP_UZLU tu;
        private int kod_u;
        
        /// <summary>
        /// Opens the wizard for one preset node. List mode stays off, because InitializeComponent
        /// sets vyberZeSeznamu to false and this constructor never changes it.
        /// </summary>
        public frmPreceneniZmenouOC(TYP_UZLU _tu, int _kod_u)
        {
            InitializeComponent();

            this.tu = _tu;
            this.kod_u = _kod_u;
            // The price-type choice is offered only when the current option's price type is
            // NovaCena. Its change handler is attached only in that case.
            if (AktualniV.Varianta.IVar.TypCeny == TypCeny_Varianta.NovaCena)
            {
                this.vyberObjektu1.VolbaTypuCeny = true;
                this.vyberObjektu1.FceHromZmena = false;
                this.vyberObjektu1.comboBoxTCeny.SelectedIndexChanged += new EventHandler(comboBoxTCeny_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Opens the wizard for a list of codes. Unlike the first constructor, it neither offers
        /// the price-type combo nor attaches its handler, and list totals are read with price type
        /// 1 in any case.
        /// </summary>
        public frmPreceneniZmenouOC(TYP_UZLU _typSeznamu, ArrayList _seznamKodu)
        {
            InitializeComponent();
            this.vyberObjektu1.InicializujVariantu(AktualniV.Varianta.IVar.KodVety);
            
            this.seznamTyp = _typSeznamu;
            this.seznamKodu = _seznamKodu;
            // List mode is switched on only when a list type other than the default value was
            // passed.
            this.vyberObjektu1.vyberZeSeznamu = (this.seznamTyp != default(TYP_UZLU));
            // The selector is told only the count and the type. The codes themselves stay in
            // seznamKodu for the total and repricing calls.
            this.vyberObjektu1.InfoPoctuPrvkuSeznamu(_seznamKodu.Count, _typSeznamu);
        }

        /// <summary>
        /// Builds the layout. Page 1 holds the selector in groupBox1 and the inputs in groupBox2,
        /// and page 2 holds the result boxes. Only c1BoxKoef1 and c1BoxNOC1 get ValueChanged
        /// handlers, and Finish starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPreceneniZmenouOC));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.label2 = new System.Windows.Forms.Label();
            this.c1BoxKoef2 = new AspeClient.Rozpocet.ucUdaje.c1TextBoxMyExt();
            this.c1BoxOC2 = new AspeClient.Rozpocet.ucUdaje.c1TextBoxMyExt();
            this.c1BoxNOC2 = new AspeClient.Rozpocet.ucUdaje.c1TextBoxMyExt();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.c1BoxSNOC2 = new AspeClient.Rozpocet.ucUdaje.c1TextBoxMyExt();
            this.label8 = new System.Windows.Forms.Label();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.c1BoxVOC1 = new AspeClient.Rozpocet.ucUdaje.c1TextBoxMyExt();
            this.label10 = new System.Windows.Forms.Label();
            this.c1BoxNVOC1 = new AspeClient.Rozpocet.ucUdaje.c1TextBoxMyExt();
            this.c1BoxKoef20 = new AspeClient.Rozpocet.ucUdaje.c1TextBoxMyExt();
            this.label5 = new System.Windows.Forms.Label();
            this.c1BoxKoef1 = new AspeClient.Rozpocet.ucUdaje.c1TextBoxMyExt();
            this.c1BoxNOC1 = new AspeClient.Rozpocet.ucUdaje.c1TextBoxMyExt();
            this.label1 = new System.Windows.Forms.Label();
            this.c1BoxOC1 = new AspeClient.Rozpocet.ucUdaje.c1TextBoxMyExt();
            this.label6 = new System.Windows.Forms.Label();
            this.labelVyberSyn = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.vyberObjektu1 = new AspeClient.SdileneCtrls.VyberObjektu();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxKoef2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxOC2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxNOC2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxSNOC2)).BeginInit();
            this.wizardPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxVOC1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxNVOC1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxKoef20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxKoef1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxNOC1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxOC1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage2,
            this.wizardPage3});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.label2);
            this.wizardPage3.Controls.Add(this.c1BoxKoef2);
            this.wizardPage3.Controls.Add(this.c1BoxOC2);
            this.wizardPage3.Controls.Add(this.c1BoxNOC2);
            this.wizardPage3.Controls.Add(this.label3);
            this.wizardPage3.Controls.Add(this.label4);
            this.wizardPage3.Controls.Add(this.c1BoxSNOC2);
            this.wizardPage3.Controls.Add(this.label8);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // c1BoxKoef2
            // 
            this.c1BoxKoef2.AcceptsTab = false;
            this.c1BoxKoef2.AllowDbNull = true;
            this.c1BoxKoef2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxKoef2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxKoef2.CaseSensitive = false;
            this.c1BoxKoef2.CopyWithLiterals = true;
            this.c1BoxKoef2.Culture = 1029;
            this.c1BoxKoef2.CurrentTimeZone = true;
            this.c1BoxKoef2.CustomFormat = "";
            this.c1BoxKoef2.DataSource = null;
            this.c1BoxKoef2.DataType = typeof(decimal);
            this.c1BoxKoef2.DateTimeInput = true;
            this.c1BoxKoef2.EditMask = null;
            this.c1BoxKoef2.EmptyAsNull = false;
            resources.ApplyResources(this.c1BoxKoef2, "c1BoxKoef2");
            this.c1BoxKoef2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BoxKoef2.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1BoxKoef2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1BoxKoef2.JeZmenen = true;
            this.c1BoxKoef2.MaxLength = 32767;
            this.c1BoxKoef2.Multiline = false;
            this.c1BoxKoef2.Name = "c1BoxKoef2";
            this.c1BoxKoef2.NullText = "";
            this.c1BoxKoef2.PasswordChar = '\0';
            this.c1BoxKoef2.ReadOnly = true;
            this.c1BoxKoef2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BoxKoef2, ((bool)(resources.GetObject("c1BoxKoef2.ShowHelp"))));
            this.c1BoxKoef2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1BoxKoef2, resources.GetString("c1BoxKoef2.ToolTipTitle"));
            this.c1BoxKoef2.TrimEnd = true;
            this.c1BoxKoef2.TrimStart = false;
            this.c1BoxKoef2.UserCultureOverride = true;
            this.c1BoxKoef2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1BoxKoef2.WordWrap = true;
            // 
            // c1BoxOC2
            // 
            this.c1BoxOC2.AcceptsTab = false;
            this.c1BoxOC2.AllowDbNull = true;
            this.c1BoxOC2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxOC2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxOC2.CaseSensitive = false;
            this.c1BoxOC2.CopyWithLiterals = true;
            this.c1BoxOC2.Culture = 1029;
            this.c1BoxOC2.CurrentTimeZone = true;
            this.c1BoxOC2.CustomFormat = "";
            this.c1BoxOC2.DataSource = null;
            this.c1BoxOC2.DataType = typeof(decimal);
            this.c1BoxOC2.DateTimeInput = false;
            this.c1BoxOC2.EditMask = null;
            this.c1BoxOC2.EmptyAsNull = false;
            resources.ApplyResources(this.c1BoxOC2, "c1BoxOC2");
            this.c1BoxOC2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BoxOC2.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1BoxOC2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1BoxOC2.JeZmenen = true;
            this.c1BoxOC2.MaxLength = 32767;
            this.c1BoxOC2.Multiline = false;
            this.c1BoxOC2.Name = "c1BoxOC2";
            this.c1BoxOC2.NullText = "";
            this.c1BoxOC2.PasswordChar = '\0';
            this.c1BoxOC2.ReadOnly = true;
            this.c1BoxOC2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BoxOC2, ((bool)(resources.GetObject("c1BoxOC2.ShowHelp"))));
            this.c1BoxOC2.TabStop = false;
            this.c1BoxOC2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1BoxOC2, resources.GetString("c1BoxOC2.ToolTipTitle"));
            this.c1BoxOC2.TrimEnd = true;
            this.c1BoxOC2.TrimStart = false;
            this.c1BoxOC2.UserCultureOverride = true;
            this.c1BoxOC2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1BoxOC2.WordWrap = true;
            // 
            // c1BoxNOC2
            // 
            this.c1BoxNOC2.AcceptsTab = false;
            this.c1BoxNOC2.AllowDbNull = true;
            this.c1BoxNOC2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxNOC2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxNOC2.CaseSensitive = false;
            this.c1BoxNOC2.CopyWithLiterals = true;
            this.c1BoxNOC2.Culture = 1029;
            this.c1BoxNOC2.CurrentTimeZone = true;
            this.c1BoxNOC2.CustomFormat = "";
            this.c1BoxNOC2.DataSource = null;
            this.c1BoxNOC2.DataType = typeof(decimal);
            this.c1BoxNOC2.DateTimeInput = false;
            this.c1BoxNOC2.EditMask = null;
            this.c1BoxNOC2.EmptyAsNull = false;
            resources.ApplyResources(this.c1BoxNOC2, "c1BoxNOC2");
            this.c1BoxNOC2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BoxNOC2.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1BoxNOC2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1BoxNOC2.JeZmenen = false;
            this.c1BoxNOC2.MaxLength = 32767;
            this.c1BoxNOC2.Multiline = false;
            this.c1BoxNOC2.Name = "c1BoxNOC2";
            this.c1BoxNOC2.NullText = "";
            this.c1BoxNOC2.PasswordChar = '\0';
            this.c1BoxNOC2.ReadOnly = true;
            this.c1BoxNOC2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BoxNOC2, ((bool)(resources.GetObject("c1BoxNOC2.ShowHelp"))));
            this.c1BoxNOC2.TabStop = false;
            this.c1BoxNOC2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1BoxNOC2, resources.GetString("c1BoxNOC2.ToolTipTitle"));
            this.c1BoxNOC2.TrimEnd = true;
            this.c1BoxNOC2.TrimStart = false;
            this.c1BoxNOC2.UserCultureOverride = true;
            this.c1BoxNOC2.Value = resources.GetObject("c1BoxNOC2.Value");
            this.c1BoxNOC2.WordWrap = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // c1BoxSNOC2
            // 
            this.c1BoxSNOC2.AcceptsTab = false;
            this.c1BoxSNOC2.AllowDbNull = true;
            this.c1BoxSNOC2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxSNOC2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxSNOC2.CaseSensitive = false;
            this.c1BoxSNOC2.CopyWithLiterals = true;
            this.c1BoxSNOC2.Culture = 1029;
            this.c1BoxSNOC2.CurrentTimeZone = true;
            this.c1BoxSNOC2.CustomFormat = "";
            this.c1BoxSNOC2.DataSource = null;
            this.c1BoxSNOC2.DataType = typeof(decimal);
            this.c1BoxSNOC2.DateTimeInput = false;
            this.c1BoxSNOC2.EditMask = null;
            this.c1BoxSNOC2.EmptyAsNull = false;
            resources.ApplyResources(this.c1BoxSNOC2, "c1BoxSNOC2");
            this.c1BoxSNOC2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BoxSNOC2.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1BoxSNOC2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1BoxSNOC2.JeZmenen = false;
            this.c1BoxSNOC2.MaxLength = 32767;
            this.c1BoxSNOC2.Multiline = false;
            this.c1BoxSNOC2.Name = "c1BoxSNOC2";
            this.c1BoxSNOC2.NullText = "";
            this.c1BoxSNOC2.PasswordChar = '\0';
            this.c1BoxSNOC2.ReadOnly = true;
            this.c1BoxSNOC2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BoxSNOC2, ((bool)(resources.GetObject("c1BoxSNOC2.ShowHelp"))));
            this.c1BoxSNOC2.TabStop = false;
            this.c1BoxSNOC2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1BoxSNOC2, resources.GetString("c1BoxSNOC2.ToolTipTitle"));
            this.c1BoxSNOC2.TrimEnd = true;
            this.c1BoxSNOC2.TrimStart = false;
            this.c1BoxSNOC2.UserCultureOverride = true;
            this.c1BoxSNOC2.Value = resources.GetObject("c1BoxSNOC2.Value");
            this.c1BoxSNOC2.WordWrap = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.groupBox2);
            this.wizardPage2.Controls.Add(this.groupBox1);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.c1BoxKoef1);
            this.groupBox2.Controls.Add(this.c1BoxNOC1);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.c1BoxOC1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.labelVyberSyn);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.helpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.groupBox2.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.c1BoxVOC1);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.c1BoxNVOC1);
            this.panel1.Controls.Add(this.c1BoxKoef20);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // c1BoxVOC1
            // 
            this.c1BoxVOC1.AcceptsTab = false;
            this.c1BoxVOC1.AllowDbNull = true;
            this.c1BoxVOC1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxVOC1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxVOC1.CaseSensitive = false;
            this.c1BoxVOC1.CopyWithLiterals = true;
            this.c1BoxVOC1.Culture = 1029;
            this.c1BoxVOC1.CurrentTimeZone = true;
            this.c1BoxVOC1.CustomFormat = "";
            this.c1BoxVOC1.DataSource = null;
            this.c1BoxVOC1.DataType = typeof(decimal);
            this.c1BoxVOC1.DateTimeInput = false;
            this.c1BoxVOC1.EditMask = null;
            this.c1BoxVOC1.EmptyAsNull = false;
            resources.ApplyResources(this.c1BoxVOC1, "c1BoxVOC1");
            this.c1BoxVOC1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BoxVOC1.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1BoxVOC1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1BoxVOC1.JeZmenen = true;
            this.c1BoxVOC1.MaxLength = 32767;
            this.c1BoxVOC1.Multiline = false;
            this.c1BoxVOC1.Name = "c1BoxVOC1";
            this.c1BoxVOC1.NullText = "";
            this.c1BoxVOC1.PasswordChar = '\0';
            this.c1BoxVOC1.ReadOnly = true;
            this.c1BoxVOC1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BoxVOC1, ((bool)(resources.GetObject("c1BoxVOC1.ShowHelp"))));
            this.c1BoxVOC1.TabStop = false;
            this.c1BoxVOC1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1BoxVOC1, resources.GetString("c1BoxVOC1.ToolTipTitle"));
            this.c1BoxVOC1.TrimEnd = true;
            this.c1BoxVOC1.TrimStart = false;
            this.c1BoxVOC1.UserCultureOverride = true;
            this.c1BoxVOC1.Value = new decimal(new int[] {
            3333,
            0,
            0,
            0});
            this.c1BoxVOC1.WordWrap = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // c1BoxNVOC1
            // 
            this.c1BoxNVOC1.AcceptsTab = false;
            this.c1BoxNVOC1.AllowDbNull = true;
            this.c1BoxNVOC1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxNVOC1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxNVOC1.CaseSensitive = false;
            this.c1BoxNVOC1.CopyWithLiterals = true;
            this.c1BoxNVOC1.Culture = 1029;
            this.c1BoxNVOC1.CurrentTimeZone = true;
            this.c1BoxNVOC1.CustomFormat = "";
            this.c1BoxNVOC1.DataSource = null;
            this.c1BoxNVOC1.DataType = typeof(decimal);
            this.c1BoxNVOC1.DateTimeInput = false;
            this.c1BoxNVOC1.EditMask = null;
            this.c1BoxNVOC1.EmptyAsNull = false;
            resources.ApplyResources(this.c1BoxNVOC1, "c1BoxNVOC1");
            this.c1BoxNVOC1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BoxNVOC1.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1BoxNVOC1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1BoxNVOC1.JeZmenen = false;
            this.c1BoxNVOC1.MaxLength = 32767;
            this.c1BoxNVOC1.Multiline = false;
            this.c1BoxNVOC1.Name = "c1BoxNVOC1";
            this.c1BoxNVOC1.NullText = "";
            this.c1BoxNVOC1.PasswordChar = '\0';
            this.c1BoxNVOC1.ReadOnly = true;
            this.c1BoxNVOC1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BoxNVOC1, ((bool)(resources.GetObject("c1BoxNVOC1.ShowHelp"))));
            this.c1BoxNVOC1.TabStop = false;
            this.c1BoxNVOC1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1BoxNVOC1, resources.GetString("c1BoxNVOC1.ToolTipTitle"));
            this.c1BoxNVOC1.TrimEnd = true;
            this.c1BoxNVOC1.TrimStart = false;
            this.c1BoxNVOC1.UserCultureOverride = true;
            this.c1BoxNVOC1.Value = resources.GetObject("c1BoxNVOC1.Value");
            this.c1BoxNVOC1.WordWrap = true;
            // 
            // c1BoxKoef20
            // 
            this.c1BoxKoef20.AcceptsTab = false;
            this.c1BoxKoef20.AllowDbNull = true;
            this.c1BoxKoef20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxKoef20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxKoef20.CaseSensitive = false;
            this.c1BoxKoef20.CopyWithLiterals = true;
            this.c1BoxKoef20.Culture = 1029;
            this.c1BoxKoef20.CurrentTimeZone = true;
            this.c1BoxKoef20.CustomFormat = "";
            this.c1BoxKoef20.DataSource = null;
            this.c1BoxKoef20.DataType = typeof(decimal);
            this.c1BoxKoef20.DateTimeInput = true;
            this.c1BoxKoef20.EditMask = null;
            this.c1BoxKoef20.EmptyAsNull = false;
            resources.ApplyResources(this.c1BoxKoef20, "c1BoxKoef20");
            this.c1BoxKoef20.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BoxKoef20.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1BoxKoef20.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1BoxKoef20.JeZmenen = true;
            this.c1BoxKoef20.MaxLength = 32767;
            this.c1BoxKoef20.Multiline = false;
            this.c1BoxKoef20.Name = "c1BoxKoef20";
            this.c1BoxKoef20.NullText = "";
            this.c1BoxKoef20.PasswordChar = '\0';
            this.c1BoxKoef20.ReadOnly = true;
            this.c1BoxKoef20.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BoxKoef20, ((bool)(resources.GetObject("c1BoxKoef20.ShowHelp"))));
            this.c1BoxKoef20.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1BoxKoef20, resources.GetString("c1BoxKoef20.ToolTipTitle"));
            this.c1BoxKoef20.TrimEnd = true;
            this.c1BoxKoef20.TrimStart = false;
            this.c1BoxKoef20.UserCultureOverride = true;
            this.c1BoxKoef20.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1BoxKoef20.WordWrap = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // c1BoxKoef1
            // 
            this.c1BoxKoef1.AcceptsTab = false;
            this.c1BoxKoef1.AllowDbNull = true;
            this.c1BoxKoef1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxKoef1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxKoef1.CaseSensitive = false;
            this.c1BoxKoef1.CopyWithLiterals = true;
            this.c1BoxKoef1.Culture = 1029;
            this.c1BoxKoef1.CurrentTimeZone = true;
            this.c1BoxKoef1.CustomFormat = "";
            this.c1BoxKoef1.DataSource = null;
            this.c1BoxKoef1.DataType = typeof(decimal);
            this.c1BoxKoef1.DateTimeInput = true;
            this.c1BoxKoef1.EditMask = null;
            this.c1BoxKoef1.EmptyAsNull = false;
            resources.ApplyResources(this.c1BoxKoef1, "c1BoxKoef1");
            this.c1BoxKoef1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BoxKoef1.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1BoxKoef1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1BoxKoef1.JeZmenen = true;
            this.c1BoxKoef1.MaxLength = 32767;
            this.c1BoxKoef1.Multiline = false;
            this.c1BoxKoef1.Name = "c1BoxKoef1";
            this.c1BoxKoef1.NullText = "";
            this.c1BoxKoef1.PasswordChar = '\0';
            this.c1BoxKoef1.ReadOnly = false;
            this.c1BoxKoef1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BoxKoef1, ((bool)(resources.GetObject("c1BoxKoef1.ShowHelp"))));
            this.c1BoxKoef1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1BoxKoef1, resources.GetString("c1BoxKoef1.ToolTipTitle"));
            this.c1BoxKoef1.TrimEnd = true;
            this.c1BoxKoef1.TrimStart = false;
            this.c1BoxKoef1.UserCultureOverride = true;
            this.c1BoxKoef1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1BoxKoef1.WordWrap = true;
            this.c1BoxKoef1.ValueChanged += new System.EventHandler(this.c1BoxKoef_ValueChanged);
            // 
            // c1BoxNOC1
            // 
            this.c1BoxNOC1.AcceptsTab = false;
            this.c1BoxNOC1.AllowDbNull = true;
            this.c1BoxNOC1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxNOC1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxNOC1.CaseSensitive = false;
            this.c1BoxNOC1.CopyWithLiterals = true;
            this.c1BoxNOC1.Culture = 1029;
            this.c1BoxNOC1.CurrentTimeZone = true;
            this.c1BoxNOC1.CustomFormat = "";
            this.c1BoxNOC1.DataSource = null;
            this.c1BoxNOC1.DataType = typeof(decimal);
            this.c1BoxNOC1.DateTimeInput = false;
            this.c1BoxNOC1.EditMask = null;
            this.c1BoxNOC1.EmptyAsNull = false;
            resources.ApplyResources(this.c1BoxNOC1, "c1BoxNOC1");
            this.c1BoxNOC1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BoxNOC1.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1BoxNOC1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1BoxNOC1.JeZmenen = false;
            this.c1BoxNOC1.MaxLength = 32767;
            this.c1BoxNOC1.Multiline = false;
            this.c1BoxNOC1.Name = "c1BoxNOC1";
            this.c1BoxNOC1.NullText = "";
            this.c1BoxNOC1.PasswordChar = '\0';
            this.c1BoxNOC1.ReadOnly = false;
            this.c1BoxNOC1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BoxNOC1, ((bool)(resources.GetObject("c1BoxNOC1.ShowHelp"))));
            this.c1BoxNOC1.TabStop = false;
            this.c1BoxNOC1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1BoxNOC1, resources.GetString("c1BoxNOC1.ToolTipTitle"));
            this.c1BoxNOC1.TrimEnd = true;
            this.c1BoxNOC1.TrimStart = false;
            this.c1BoxNOC1.UserCultureOverride = true;
            this.c1BoxNOC1.Value = resources.GetObject("c1BoxNOC1.Value");
            this.c1BoxNOC1.WordWrap = true;
            this.c1BoxNOC1.ValueChanged += new System.EventHandler(this.c1BoxJOC_menaNew_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // c1BoxOC1
            // 
            this.c1BoxOC1.AcceptsTab = false;
            this.c1BoxOC1.AllowDbNull = true;
            this.c1BoxOC1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxOC1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxOC1.CaseSensitive = false;
            this.c1BoxOC1.CopyWithLiterals = true;
            this.c1BoxOC1.Culture = 1029;
            this.c1BoxOC1.CurrentTimeZone = true;
            this.c1BoxOC1.CustomFormat = "";
            this.c1BoxOC1.DataSource = null;
            this.c1BoxOC1.DataType = typeof(decimal);
            this.c1BoxOC1.DateTimeInput = false;
            this.c1BoxOC1.EditMask = null;
            this.c1BoxOC1.EmptyAsNull = false;
            resources.ApplyResources(this.c1BoxOC1, "c1BoxOC1");
            this.c1BoxOC1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BoxOC1.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1BoxOC1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1BoxOC1.JeZmenen = true;
            this.c1BoxOC1.MaxLength = 32767;
            this.c1BoxOC1.Multiline = false;
            this.c1BoxOC1.Name = "c1BoxOC1";
            this.c1BoxOC1.NullText = "";
            this.c1BoxOC1.PasswordChar = '\0';
            this.c1BoxOC1.ReadOnly = true;
            this.c1BoxOC1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BoxOC1, ((bool)(resources.GetObject("c1BoxOC1.ShowHelp"))));
            this.c1BoxOC1.TabStop = false;
            this.c1BoxOC1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1BoxOC1, resources.GetString("c1BoxOC1.ToolTipTitle"));
            this.c1BoxOC1.TrimEnd = true;
            this.c1BoxOC1.TrimStart = false;
            this.c1BoxOC1.UserCultureOverride = true;
            this.c1BoxOC1.Value = new decimal(new int[] {
            3333,
            0,
            0,
            0});
            this.c1BoxOC1.WordWrap = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // labelVyberSyn
            // 
            resources.ApplyResources(this.labelVyberSyn, "labelVyberSyn");
            this.labelVyberSyn.Name = "labelVyberSyn";
            this.helpProvider.SetShowHelp(this.labelVyberSyn, ((bool)(resources.GetObject("labelVyberSyn.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelVyberSyn, resources.GetString("labelVyberSyn.ToolTipTitle"));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.vyberObjektu1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // vyberObjektu1
            // 
            this.vyberObjektu1.KodObjektu = -1;
            this.vyberObjektu1.KodStavDilu = -1;
            resources.ApplyResources(this.vyberObjektu1, "vyberObjektu1");
            this.vyberObjektu1.Name = "vyberObjektu1";
            this.helpProvider.SetShowHelp(this.vyberObjektu1, ((bool)(resources.GetObject("vyberObjektu1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.vyberObjektu1, resources.GetString("vyberObjektu1.ToolTipTitle"));
            this.vyberObjektu1.VyberJenPoslednichObjektu = false;
            this.vyberObjektu1.VyberObj = true;
            this.vyberObjektu1.VyberVar = true;
            this.vyberObjektu1.vyberZeSeznamu = false;
            // 
            // frmPreceneniZmenouOC
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.Name = "frmPreceneniZmenouOC";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxKoef2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxOC2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxNOC2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxSNOC2)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxVOC1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxNVOC1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxKoef20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxKoef1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxNOC1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxOC1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
        {
           // Page 2 is reached only after precen has run. Back and Cancel are disabled there, so
           // Finish is the only way out.
           if (wizardControl1.SelectedIndex==1)
           {
               // The result boxes are filled from fresh totals each time page 2 is selected.
               NahrajHodnotyZSouctu2();
               this.wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
               this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
               this.wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.No;
           }
           else
           {
               this.wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
               this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
           };
        }

        private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only Next from page 1 reprices. If precen reports an empty scope or catches an
            // error, e.Cancel stays false and the wizard still moves to page 2.
            if (wizardControl1.SelectedIndex==0)
            {
                // Repricing is performed when leaving the first page, and only after the user
                // confirms. Answering No cancels the page change.
                if (System.Windows.Forms.MessageBox.Show(StringResource.GetString("strRevaluateBudgetItems"), "Aspe", MessageBoxButtons.YesNo)==DialogResult.Yes) precen(); //Chcete nyní přecenit položky rozpočtu?
                else e.Cancel=true;
            }
        }

        private void wizardControl1_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.wizardControl1.SelectedIndex==1)
            {
                this.wizardControl1.SelectedIndex = 0;
            }
        }

        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            // SelectionChanged enables Finish only on page 2. This check keeps the form open if
            // Finish is clicked on another page.
            if (this.wizardControl1.SelectedIndex==1)
            {
                this.Close();
            }
        }

        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            // Cancelling on page 1 closes the form without repricing, since precen runs only from
            // Next.
            this.Close();
        }


        /// <summary>
        /// Recomputes the new totals from the entered percentage. For example, OC1 = 1000 and Koef1
        /// = 10 give NOC1 = 1000 * (1 + 10 / 100) = 1100, which is the +100 the whole-scope comment
        /// below refers to. It is also called with null arguments after the totals are reloaded.
        /// </summary>
        private void c1BoxKoef_ValueChanged(object sender, EventArgs e)
        {
            // Setting box values below raises ValueChanged on the other boxes. The flag stops the
            // two handlers from re-entering each other.
            if (insideChanging) return;
            insideChanging = true;
            // An emptied percentage is treated as zero. Writing the zero back raises ValueChanged
            // again, and that call returns at once because insideChanging is already set.
            if (c1BoxKoef1.Value is DBNull) c1BoxKoef1.Value = decimal.Zero;
            //editujících ceníkových položek není nikdy moc - přepočtu vše
            this.c1BoxNOC1.Value = (decimal)this.c1BoxOC1.Value * (decimal.One + (decimal)c1BoxKoef1.Value / 100);
            // The whole-scope total grows by the same absolute amount as the selection. For
            // example, VOC1 = 5000 with the +100 above gives NVOC1 = 5100.
            this.c1BoxNVOC1.Value = (decimal)this.c1BoxVOC1.Value + (decimal)this.c1BoxOC1.Value * ((decimal)c1BoxKoef1.Value / 100);
            // The zero here has scale 1 (0.0) but compares equal to any decimal zero. It guards
            // the division on the next line.
            if ((decimal)this.c1BoxVOC1.Value != new decimal(0, 0, 0, false, 1))
            {
                // This is the percentage change over the whole scope. With the numbers above it is
                // 100 * (5100 - 5000) / 5000 = 2.
                this.c1BoxKoef20.Value = 100 * ((decimal)this.c1BoxNVOC1.Value - (decimal)this.c1BoxVOC1.Value) / (decimal)this.c1BoxVOC1.Value;
            }
            else
            {
                // When the whole-scope total is zero, the percentage is left empty rather than
                // dividing by zero.
                this.c1BoxKoef20.Value = DBNull.Value;
            }
            
            insideChanging=false;
        }

        private void c1BoxJOC_menaNew_ValueChanged(object sender, EventArgs e)
        {
            if (insideChanging)return;
            insideChanging = true;
            // OC1 is compared with zero before it is used as a divisor.
            if ((decimal)this.c1BoxOC1.Value != decimal.Zero)
            {
                // This is the inverse of c1BoxKoef_ValueChanged: the percentage comes from the new
                // total. For example, OC1 = 1000 and NOC1 = 1200 gives 100 * (1.2 - 1) = 20.
                this.c1BoxKoef1.Value = 100 * ((decimal)this.c1BoxNOC1.Value / (decimal)this.c1BoxOC1.Value - decimal.One);
                // Koef1 was written just above, so the derived percentage is used here. With the
                // example above, NVOC1 = VOC1 + 1000 * 0.2 = VOC1 + 200.
                this.c1BoxNVOC1.Value = (decimal)this.c1BoxVOC1.Value + (decimal)this.c1BoxOC1.Value * ((decimal)c1BoxKoef1.Value / 100);
                if ((decimal)this.c1BoxVOC1.Value != new decimal(0, 0, 0, false, 1))
                {
                    this.c1BoxKoef20.Value = 100 * ((decimal)this.c1BoxNVOC1.Value - (decimal)this.c1BoxVOC1.Value) / (decimal)this.c1BoxVOC1.Value;
                }
                else
                {
                    this.c1BoxKoef20.Value = DBNull.Value;
                }

            }
            else
            {
                // With an original total of zero, no percentage can be derived, so both percentage
                // boxes are cleared.
                this.c1BoxKoef1.Value = DBNull.Value;
                this.c1BoxKoef20.Value = DBNull.Value;
            }
            insideChanging=false;
        }

        /// <summary>
        /// Called from the wizard's Load handler before any totals are read. The selector therefore
        /// already points at the preset node when vyberObjektu1_zmenenObjekt first runs.
        /// </summary>
        private void nastavFormular()
        { 
            this.vyberObjektu1.InicializujVariantu(AktualniV.Varianta.IVar.KodVety);
            // A preset object or building part from the constructor is applied only when not
            // working from a list. A code of -1 means no selection.
            if (!this.vyberObjektu1.vyberZeSeznamu)// je to z "ocenovani"
            {
                // When tu is neither an object nor a building part, nothing is preselected and the
                // totals are taken for the whole option.
                if (this.tu==TYP_UZLU.TU_OBJEKT) this.vyberObjektu1.KodObjektu = this.kod_u;
                if (this.tu==TYP_UZLU.TU_STAVDIL) this.vyberObjektu1.KodStavDilu = this.kod_u;
            }
        }

        private void NahrajHodnotyZSouctu2()
        {
            // The totals are read again after repricing, so SNOC2 shows the selected total as it
            // now is in the budget. The other page-2 boxes copy what was entered on page 1.
            decimal vse = new decimal(0, 0, 0, false, 1);
            decimal vyber = new decimal(0, 0, 0, false, 1);
            decimal res = new decimal();
            if (this.vyberObjektu1.vyberZeSeznamu) //je to ze seznamu objektů/stavebních dílů/položek
            {
                // The list sums are always taken with price type 1, whatever is chosen in the
                // selector.
                vratSoucetStromuSpec(this.seznamTyp, this.seznamKodu, 1 /*cenikova*/, out vse, out vyber);
                res =  vyber;
            } 
            else 
            {
                // The building part takes priority over the object, and the whole option is used
                // only when neither is chosen. This is the same order as in
                // vyberObjektu1_zmenenObjekt, so page 2 reports the same scope as page 1.
                if (this.vyberObjektu1.KodStavDilu != -1) 
                {
                    vratSoucetStromuSpec(TYP_UZLU.TU_STAVDIL, this.vyberObjektu1.KodStavDilu, this.vyberObjektu1.TypCenyVybrPolozek, out vse, out vyber);
                }
                else
                {
                    if (this.vyberObjektu1.KodObjektu != -1) 
                    {
                        vratSoucetStromuSpec(TYP_UZLU.TU_OBJEKT, this.vyberObjektu1.KodObjektu, this.vyberObjektu1.TypCenyVybrPolozek, out vse, out vyber);
                    }
                    else
                    {
                        vratSoucetStromuSpec(TYP_UZLU.TU_VARIANTA, this.vyberObjektu1.KodVarianty, this.vyberObjektu1.TypCenyVybrPolozek, out vse, out vyber);
                    }
                }
                res = vyber;
            }

            c1BoxSNOC2.Value = res;
            // Koef2 shows what was in Koef1, not the coefficient that precen recomputed from NOC1
            // / OC1.
            c1BoxKoef2.Value = c1BoxKoef1.Value;
            c1BoxNOC2.Value = c1BoxNOC1.Value;
            c1BoxOC2.Value = c1BoxOC1.Value;
        }

        /// <summary>
        /// Runs once when the wizard control loads. The selector is initialized and given the
        /// preset node before the change handler is attached.
        /// </summary>
        private void wizardControl1_Load(object sender, EventArgs e)
        {
            nastavFormular();
            vyberObjektu1.zmenenObjekt += new SdileneCtrls.VyberObjektu.ZmenaObjektu(vyberObjektu1_zmenenObjekt);
            // This is called once with no sender to fill the totals for the initial selection.
            vyberObjektu1_zmenenObjekt(null, null);
            
        }

        /// <summary>
        /// Refreshes OC1 and VOC1 for the current selection and sets label1 to describe it, then
        /// recomputes the derived boxes. It runs on load, on each selection change and on each
        /// price-type change.
        /// </summary>
        private void vyberObjektu1_zmenenObjekt(object sender, EventArgs e)
        {
 	        try
            {
                decimal vse = new decimal(0, 0, 0, false, 1);
                decimal vyber = new decimal(0, 0, 0, false, 1);
                if (this.vyberObjektu1.vyberZeSeznamu) //je to ze seznamu objektů/stavebních dílů/položek
                {
                    label1.Text = StringResource.GetString("strSellingPriceOriginalSumOfSelected");
                    // A list type outside these four cases leaves label1 with only the base text.
                    switch (this.seznamTyp)
                    {
                        case TYP_UZLU.TU_VARIANTA:
                            label1.Text += StringResource.GetString("strOptions_2nd_case"); break;
                        case TYP_UZLU.TU_OBJEKT:
                            label1.Text += StringResource.GetString("strObjects_2nd_case"); break;
                        case TYP_UZLU.TU_STAVDIL:
                            label1.Text += StringResource.GetString("strBuildingParts_2nd_case"); break;
                        case TYP_UZLU.TU_POLOZKAROZPOCTU:
                            label1.Text += StringResource.GetString("strBudgetItems_2nd_case"); break;
                    };

                    vratSoucetStromuSpec(this.seznamTyp, this.seznamKodu, 1 /*cenikova*/, out vse, out vyber);
                    c1BoxOC1.Value = vyber;
                    c1BoxVOC1.Value = vse;
                } 
                else 
                {
                    if (this.vyberObjektu1.KodStavDilu != -1) 
                    {
                        label1.Text = StringResource.GetString("strOriginalSellingPriceOfBuildingPart");
                        vratSoucetStromuSpec(TYP_UZLU.TU_STAVDIL, this.vyberObjektu1.KodStavDilu, this.vyberObjektu1.TypCenyVybrPolozek, out vse, out vyber);
                    }
                    else
                    {
                        if (this.vyberObjektu1.KodObjektu != -1) 
                        {
                            label1.Text = StringResource.GetString("strOriginalSellingPriceOfObject");
                            vratSoucetStromuSpec(TYP_UZLU.TU_OBJEKT, this.vyberObjektu1.KodObjektu, this.vyberObjektu1.TypCenyVybrPolozek, out vse, out vyber);
                        }
                        else
                        {
                            label1.Text = StringResource.GetString("strOriginalSellingPriceOfOption");
                            vratSoucetStromuSpec(TYP_UZLU.TU_VARIANTA, this.vyberObjektu1.KodVarianty, this.vyberObjektu1.TypCenyVybrPolozek, out vse, out vyber);
                        }
                    }
                    // vyber is the selection total and vse the total of the whole scope. Both stay
                    // zero if no tree node is found.
                    c1BoxOC1.Value = vyber;
                    c1BoxVOC1.Value = vse;
                }
            }
            catch (Exception)
            {
                // If reading the totals fails, the original total becomes zero. The recalculation
                // below then yields a zero new total, and precen skips repricing.
                c1BoxOC1.Value = 0;
            }
            // The derived boxes are recomputed for the new totals, keeping the percentage already
            // entered.
            c1BoxKoef_ValueChanged(null, null);
        }

        /// <summary>
        /// Gets the totals for one tree node. It finds the r_strom row whose node type and record
        /// code match, then asks the budget module for the totals below that node with the given
        /// price type. OCVse receives soucet_vsech and OCVyber receives soucet_vyber.
        /// </summary>
        private void vratSoucetStromuSpec(TYP_UZLU typ_uzlu, int kod, int typ_cen, out decimal OCVse, out decimal OCVyber)
        {
            OCVse = OCVyber = new decimal(0, 0, 0, false, 1);
            // The filter is built from two integers: the numeric value of the node type and the
            // record code. For example, a code of 42 gives k_vety=42.
            string sql = String.Format("k_typ_uzlu={0} AND k_vety={1}", ((int)typ_uzlu).ToString(), kod.ToString());
            DataSet ds = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("r_strom", new string[] { "kod" }, sql);
            // If no tree node matches the type and code, both totals stay zero.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // A kod that is not an int, such as DBNull, leaves both totals at zero.
                if (ds.Tables[0].Rows[0]["kod"] is int)
                {
                    int kudOCVystupu = (int)ds.Tables[0].Rows[0]["kod"];
                    // The node found in r_strom is passed as the root. The totals come from the
                    // first row of the returned table.
                    DataSet OCtabulka = modulRozpocetControl.AktualniModulRozpocet.VratKonOCProNaslednikyTypuPRSpecial(kudOCVystupu, typ_cen, TYP_UZLU.TU_VARIANTA, null, null, null);
                    OCVse = (decimal)OCtabulka.Tables[0].Rows[0]["soucet_vsech"];
                    OCVyber = (decimal)OCtabulka.Tables[0].Rows[0]["soucet_vyber"];
                }
            }
        }

        /// <summary>
        /// Gets the totals for a list. The root passed on is the option's own tree node, KodRStrom,
        /// together with the list of codes and its type. OCVse comes from soucet_vsech.
        /// </summary>
        private void vratSoucetStromuSpec(TYP_UZLU typ_uzlu, System.Collections.ArrayList seznamKodu, int typ_cen, out decimal OCVse, out decimal OCVyber)
        {
            DataSet OCtabulka = modulRozpocetControl.AktualniModulRozpocet.VratKonOCProNaslednikyTypuPRSpecial(AktualniV.Varianta.IVar.KodRStrom, typ_cen, typ_uzlu, seznamKodu, null, null);
            OCVse = (decimal)OCtabulka.Tables[0].Rows[0]["soucet_vsech"];
            // For a list, the selected total is the sum of the fixed and non-fixed parts.
            OCVyber = (decimal)OCtabulka.Tables[0].Rows[0]["soucet_vyber_fix"]+(decimal)OCtabulka.Tables[0].Rows[0]["soucet_vyber_nefix"];

        }

        private void precen()
        {
            // Stays null if an exception is thrown before it is set. The catch block does not read
            // it.
            ArrayList pol_kod=null;
            try
            {
                System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.WaitCursor;
                if (this.vyberObjektu1.vyberZeSeznamu) 
                {
                    // A list of budget items is used as is. Lists of options, objects or building
                    // parts are first expanded to the codes of their items.
                    if (this.seznamTyp == TYP_UZLU.TU_POLOZKAROZPOCTU) pol_kod=this.seznamKodu;
                    else pol_kod = AktualniV.Varianta.IVar.VratKodyPRproVybrane(this.seznamTyp, this.seznamKodu);
                }
                else pol_kod = this.vyberObjektu1.VratKodyPolozek();
                // An empty scope stops here with a message. The cursor is reset first so the
                // message box does not show a wait cursor.
                if (pol_kod == null || pol_kod.Count == 0)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    MessageBox.Show(StringResource.GetString("strNoItemsLoaded"));
                    return;
                }
                if ((decimal)this.c1BoxOC1.Value != decimal.Zero)
                {//jen pokud to není div nulou
                    // The coefficient applied is recomputed from NOC1 / OC1 rather than read from
                    // Koef1. This keeps it consistent with the total the user sees. When OC1 is
                    // zero, no repricing call is made.
                    AktualniV.Varianta.IVar.ProvedPreceneniPRNovymKoeficientem(((decimal)this.c1BoxNOC1.Value / (decimal)this.c1BoxOC1.Value - decimal.One) * 100, pol_kod);
                }
                System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;
                // The count shown is the number of item codes in scope. This message also appears
                // when OC1 was zero and no repricing call was made.
                MessageBox.Show(StringResource.GetString("strRevaluationOfBudgetItemsWasSuccessful") + pol_kod.Count.ToString());

            }
            catch (Exception ex)
            {         System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;
                // Errors are shown in a message box and are not rethrown.
                MessageBox.Show(ex.Message, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// labelVyberSyn is set from the combo's SelectedText. The totals reloaded below read the
        /// price type from vyberObjektu1.TypCenyVybrPolozek.
        /// </summary>
        private void comboBoxTCeny_SelectedIndexChanged(object sender, EventArgs e)
        {
            labelVyberSyn.Text = (sender as ComboBox).SelectedText;
            // With the first price type selected, the whole-scope panel is hidden. Any other
            // choice shows it.
            if ((sender as ComboBox).SelectedIndex == 0)
            {
                panel1.Hide();
            }
            else
            {
                panel1.Show();
            }

            // A different price type changes which totals apply, so they are reloaded.
            this.vyberObjektu1_zmenenObjekt(null, null);
        }

	}
}
