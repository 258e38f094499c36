/*
 * Runs a one-page export wizard for a budget variant. Init (budget export) or Init2 (tender
 * export) must be called first: it stores the variant, decides which option panels show, builds
 * the object tree from a database query and restores the saved option choices. The user checks
 * objects in the tree, where checking cascades to ancestors and descendants under the
 * _afterCheckBloked guard, and picks a target file through the save dialog. Finish validates the
 * variant and the selection and fills an objekty table and a one-row nastaveni table. It then asks
 * the variant for packed export bytes and writes them either unpacked or as a .8ip file. A tender
 * export is afterwards read back from disk, zipped if needed, and checked by an importer whose log
 * can be printed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using AspeClient.Tools;
using AspeServer.Interface;
using System.IO;
using Crownwood.Magic.Controls;
using System.Resources;
using ICSharpCode.SharpZipLib.Zip;
using System.Text;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using AspeClient.SdileneCtrls.Forms;
using AspeClient.SdileneCtrls.ImportExport;
using AspeClient.SdileneCtrls.Expander;
using AspeSdilene.Struct;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.TextBoxs;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.Rozpocet.HromadneAkce {
    /// <summary>
    /// Derives from AspeBaseForm, which supplies the errorProvider, helpProvider and toolTip that
    /// InitializeComponent configures; none of them is declared in this class. The wizard has a
    /// single page, so the load handler hides Back and Next, leaving Finish and Cancel to act.
    /// </summary>
    public class frmExp_v8 : AspeClient.Tools.AspeBaseForm {
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.SaveFileDialog saveFileDialogExportRozpoctu;
        private System.Windows.Forms.Button buttonNic;
        private System.Windows.Forms.Button buttonVse;
        private System.Windows.Forms.Button buttonInverze;
        private AspeCheckBox chBbezRozpadu;
        private AspeCheckBox chBBezPOdrizPOl;
        /// <summary>
        /// Public, so callers can reach it. Its AspeTextBox.Text is the output path. Finish takes
        /// the bare name from it for the settings row and the full path for the written file, and
        /// inicImportovac reopens the same path to check a tender export.
        /// </summary>
        public AspeButtonTextbox ucAutoLookSoubor;
        private AspePanel aspePanel1;
        private AspePanel gBCeny;
        private AspeRadioButton rBBezCen;
        private AspeRadioButton rBSCeny;
        private AspePanel gBZatrideni;
        private AspeRadioButton rBBezZatrideni;
        private AspeRadioButton rBVcetneZatrideni;
        private AspePanel gBKategPOl;
        private AspeRadioButton rBBezKategorii;
        private AspeRadioButton rBSKategoriemi;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// checkBox1 to checkBox3 and radioButton1 to radioButton4 sit in groupBox1 and are read
        /// only by SestavNastaveniVoleb. They shape the KONFIGURACE_EXPORTU8 options, not the
        /// nastaveni row. Init2 hides the whole group, so a tender export sends whatever state they
        /// hold.
        /// </summary>
        private AspeCheckBox checkBox1;
        private AspeRadioButton radioButton1;
        private AspeRadioButton radioButton2;
        private AspeRadioButton radioButton3;
        private AspeRadioButton radioButton4;
        private AspeCheckBox checkBox2;
        private AspeCheckBox checkBox3;
        private AspeCheckBox chBBezKategDod;
        private AspeCheckBox chBBezZatrideni;
        private AspeCheckBox chkBoxBezCen;
        private AspePanel aspePanelSkupiny;
        private AspeRadioButton rbBezSkupiny;
        private AspeRadioButton rbSeSkupiny;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Starting file name for the save dialog. Only the eight-argument Init sets it; the
        /// shorter Init passes an empty string, and Init2 leaves it unchanged.
        /// </summary>
        private string initFileName = string.Empty;
        /// <summary>
        /// Source of every query, property lookup and export call; it is null until Init or Init2
        /// runs.
        /// </summary>
        private IVarianta varianta;
        private ImageList imageList;
        /// <summary>
        /// Format flags from the caller. They decide which panels are hidden, which transformation
        /// goes into the settings row and which error text a failed export shows.
        /// </summary>
        private bool jako_xc4;
        private bool jako_teldarel;
        private bool jako_xdc;
        /// <summary>
        /// Transformation passed in by the caller. Only its JKL and AspeWebView values are tested
        /// here, and it is also passed on to the importer. The transformation actually sent is
        /// chosen at Finish from the flags.
        /// </summary>
        private AspeSdilene.Enums.Transformace transformace;
        /// <summary>
        /// Codes (node Tags) of the checked objects. The list is rebuilt on each Finish walk and
        /// handed to the variant's category, group and sub-item checks.
        /// </summary>
        private ArrayList ArrObjVybrane = new ArrayList();
        /// <summary>
        /// True only after Init2. Finish then forces prices on and validates the written file
        /// instead of only reporting it.
        /// </summary>
        private bool expNabidky = false;
        /// <summary>
        /// Value of the variant property pouzivat_kateg_dod, set only by Init. It lets the category
        /// panel show and enables the category duplicate check at Finish.
        /// </summary>
        private bool NoveZatrideni = false;
        /// <summary>
        /// ZBVSkupiny and ZBVSkupinySZ mirror the variant properties pouzivat_skupiny_dod and
        /// SZ_pouzivat_skupiny_dod. In Init, either one shows the groups panel. At Finish the SZ
        /// flag takes priority when choosing which group duplicate check runs.
        /// </summary>
        private bool ZBVSkupiny = false;
        private bool ZBVSkupinySZ = false;
        private bool Nacitam = false;
        /// <summary>
        /// Forced no-prices mode, taken from Init's bez_cen argument; Init2 always clears it.
        /// </summary>
        private bool BezCen = false;
        /// <summary>
        /// Scratch values for the Finish walk. PocetVnoreni holds the level of the children being
        /// visited, and Urovne3 records a checked node at level 3, which blocks a JKL export.
        /// </summary>
        private int PocetVnoreni;
        private bool Urovne3 = false;
        /// <summary>
        /// Kept after UpravaKLNaPolozkach shows it; a new dialog is created on each call.
        /// </summary>
        private frmZamenaPolozekKL frmZamenaKamenu;
        /// <summary>
        /// Set by inicImportovac from the global module and then used by the file check and by
        /// printProtokol. printProtokol is therefore valid only after a successful inicImportovac.
        /// </summary>
        private IImportovacNabA8 importovac;


        /// <summary>
        /// The tree, the variant and the option panels stay empty or at designer defaults until
        /// Init or Init2 is called.
        /// </summary>
        public frmExp_v8() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Runs once so that Finish starts disabled while the file box is empty.
            this.textBox1_TextChanged(null, null);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Layout, texts and sizes come from the form's resource file through ApplyResources, and
        /// the explicit values set here override it. Each option pair has a CheckedChanged handler
        /// only on its 'with' radio (rBSCeny, rBVcetneZatrideni, rBSKategoriemi, rbSeSkupiny).
        /// Checking one radio of a pair unchecks the other, so that single handler fires whichever
        /// radio the user picks. The tree is sorted, so objects appear in text order rather than
        /// query order.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExp_v8));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanelSkupiny = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbBezSkupiny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbSeSkupiny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chBbezRozpadu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.gBZatrideni = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBBezZatrideni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBVcetneZatrideni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.gBKategPOl = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBBezKategorii = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBSKategoriemi = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.gBCeny = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBBezCen = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBSCeny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.buttonVse = new System.Windows.Forms.Button();
            this.buttonNic = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.buttonInverze = new System.Windows.Forms.Button();
            this.ucAutoLookSoubor = new AspeClient.SdileneCtrls.TextBoxs.AspeButtonTextbox();
            this.chBBezKategDod = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBBezPOdrizPOl = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBBezZatrideni = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkBoxBezCen = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.saveFileDialogExportRozpoctu = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.aspePanelSkupiny.SuspendLayout();
            this.gBZatrideni.SuspendLayout();
            this.gBKategPOl.SuspendLayout();
            this.gBCeny.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1});
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.aspePanelSkupiny);
            this.wizardPage1.Controls.Add(this.chBbezRozpadu);
            this.wizardPage1.Controls.Add(this.gBZatrideni);
            this.wizardPage1.Controls.Add(this.gBKategPOl);
            this.wizardPage1.Controls.Add(this.gBCeny);
            this.wizardPage1.Controls.Add(this.aspePanel1);
            this.wizardPage1.Controls.Add(this.ucAutoLookSoubor);
            this.wizardPage1.Controls.Add(this.chBBezKategDod);
            this.wizardPage1.Controls.Add(this.chBBezPOdrizPOl);
            this.wizardPage1.Controls.Add(this.chBBezZatrideni);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.Controls.Add(this.chkBoxBezCen);
            this.wizardPage1.Controls.Add(this.groupBox1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            this.wizardPage1.PropertyChanged += new Crownwood.Magic.Controls.TabPage.PropChangeHandler(this.wizardPage1_PropertyChanged);
            // 
            // aspePanelSkupiny
            // 
            resources.ApplyResources(this.aspePanelSkupiny, "aspePanelSkupiny");
            this.aspePanelSkupiny.BackColor = System.Drawing.Color.White;
            this.aspePanelSkupiny.Controls.Add(this.rbBezSkupiny);
            this.aspePanelSkupiny.Controls.Add(this.rbSeSkupiny);
            this.aspePanelSkupiny.HeaderHeight = 24;
            this.aspePanelSkupiny.HomeLocation = new System.Drawing.Point(538, 348);
            this.aspePanelSkupiny.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanelSkupiny.Name = "aspePanelSkupiny";
            this.helpProvider.SetShowHelp(this.aspePanelSkupiny, ((bool)(resources.GetObject("aspePanelSkupiny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanelSkupiny, resources.GetString("aspePanelSkupiny.ToolTipTitle"));
            // 
            // rbBezSkupiny
            // 
            resources.ApplyResources(this.rbBezSkupiny, "rbBezSkupiny");
            this.rbBezSkupiny.Name = "rbBezSkupiny";
            this.helpProvider.SetShowHelp(this.rbBezSkupiny, ((bool)(resources.GetObject("rbBezSkupiny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbBezSkupiny, resources.GetString("rbBezSkupiny.ToolTipTitle"));
            this.rbBezSkupiny.UseVisualStyleBackColor = true;
            // 
            // rbSeSkupiny
            // 
            resources.ApplyResources(this.rbSeSkupiny, "rbSeSkupiny");
            this.rbSeSkupiny.Checked = true;
            this.rbSeSkupiny.Name = "rbSeSkupiny";
            this.helpProvider.SetShowHelp(this.rbSeSkupiny, ((bool)(resources.GetObject("rbSeSkupiny.ShowHelp"))));
            this.rbSeSkupiny.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbSeSkupiny, resources.GetString("rbSeSkupiny.ToolTipTitle"));
            this.rbSeSkupiny.UseVisualStyleBackColor = true;
            this.rbSeSkupiny.CheckedChanged += new System.EventHandler(this.rbSeSkupiny_CheckedChanged);
            // 
            // chBbezRozpadu
            // 
            resources.ApplyResources(this.chBbezRozpadu, "chBbezRozpadu");
            this.chBbezRozpadu.Name = "chBbezRozpadu";
            this.helpProvider.SetShowHelp(this.chBbezRozpadu, ((bool)(resources.GetObject("chBbezRozpadu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBbezRozpadu, resources.GetString("chBbezRozpadu.ToolTipTitle"));
            this.chBbezRozpadu.UseVisualStyleBackColor = true;
            // 
            // gBZatrideni
            // 
            resources.ApplyResources(this.gBZatrideni, "gBZatrideni");
            this.gBZatrideni.BackColor = System.Drawing.Color.White;
            this.gBZatrideni.Controls.Add(this.rBBezZatrideni);
            this.gBZatrideni.Controls.Add(this.rBVcetneZatrideni);
            this.gBZatrideni.HeaderHeight = 24;
            this.gBZatrideni.HomeLocation = new System.Drawing.Point(538, 143);
            this.gBZatrideni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.gBZatrideni.Name = "gBZatrideni";
            this.helpProvider.SetShowHelp(this.gBZatrideni, ((bool)(resources.GetObject("gBZatrideni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.gBZatrideni, resources.GetString("gBZatrideni.ToolTipTitle"));
            // 
            // rBBezZatrideni
            // 
            resources.ApplyResources(this.rBBezZatrideni, "rBBezZatrideni");
            this.rBBezZatrideni.Name = "rBBezZatrideni";
            this.helpProvider.SetShowHelp(this.rBBezZatrideni, ((bool)(resources.GetObject("rBBezZatrideni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rBBezZatrideni, resources.GetString("rBBezZatrideni.ToolTipTitle"));
            // 
            // rBVcetneZatrideni
            // 
            resources.ApplyResources(this.rBVcetneZatrideni, "rBVcetneZatrideni");
            this.rBVcetneZatrideni.Checked = true;
            this.rBVcetneZatrideni.Name = "rBVcetneZatrideni";
            this.helpProvider.SetShowHelp(this.rBVcetneZatrideni, ((bool)(resources.GetObject("rBVcetneZatrideni.ShowHelp"))));
            this.rBVcetneZatrideni.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rBVcetneZatrideni, resources.GetString("rBVcetneZatrideni.ToolTipTitle"));
            this.rBVcetneZatrideni.CheckedChanged += new System.EventHandler(this.rBVcetneZatrideni_CheckedChanged);
            // 
            // gBKategPOl
            // 
            resources.ApplyResources(this.gBKategPOl, "gBKategPOl");
            this.gBKategPOl.BackColor = System.Drawing.Color.White;
            this.gBKategPOl.Controls.Add(this.rBBezKategorii);
            this.gBKategPOl.Controls.Add(this.rBSKategoriemi);
            this.gBKategPOl.HeaderHeight = 24;
            this.gBKategPOl.HomeLocation = new System.Drawing.Point(538, 245);
            this.gBKategPOl.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.gBKategPOl.Name = "gBKategPOl";
            this.helpProvider.SetShowHelp(this.gBKategPOl, ((bool)(resources.GetObject("gBKategPOl.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.gBKategPOl, resources.GetString("gBKategPOl.ToolTipTitle"));
            // 
            // rBBezKategorii
            // 
            resources.ApplyResources(this.rBBezKategorii, "rBBezKategorii");
            this.rBBezKategorii.Name = "rBBezKategorii";
            this.helpProvider.SetShowHelp(this.rBBezKategorii, ((bool)(resources.GetObject("rBBezKategorii.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rBBezKategorii, resources.GetString("rBBezKategorii.ToolTipTitle"));
            this.rBBezKategorii.UseVisualStyleBackColor = true;
            // 
            // rBSKategoriemi
            // 
            resources.ApplyResources(this.rBSKategoriemi, "rBSKategoriemi");
            this.rBSKategoriemi.Checked = true;
            this.rBSKategoriemi.Name = "rBSKategoriemi";
            this.helpProvider.SetShowHelp(this.rBSKategoriemi, ((bool)(resources.GetObject("rBSKategoriemi.ShowHelp"))));
            this.rBSKategoriemi.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rBSKategoriemi, resources.GetString("rBSKategoriemi.ToolTipTitle"));
            this.rBSKategoriemi.UseVisualStyleBackColor = true;
            this.rBSKategoriemi.CheckedChanged += new System.EventHandler(this.rBSKategoriemi_CheckedChanged);
            // 
            // gBCeny
            // 
            resources.ApplyResources(this.gBCeny, "gBCeny");
            this.gBCeny.BackColor = System.Drawing.Color.White;
            this.gBCeny.Controls.Add(this.rBBezCen);
            this.gBCeny.Controls.Add(this.rBSCeny);
            this.gBCeny.HeaderHeight = 24;
            this.gBCeny.HomeLocation = new System.Drawing.Point(538, 16);
            this.gBCeny.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.gBCeny.Name = "gBCeny";
            this.helpProvider.SetShowHelp(this.gBCeny, ((bool)(resources.GetObject("gBCeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.gBCeny, resources.GetString("gBCeny.ToolTipTitle"));
            // 
            // rBBezCen
            // 
            resources.ApplyResources(this.rBBezCen, "rBBezCen");
            this.rBBezCen.Name = "rBBezCen";
            this.helpProvider.SetShowHelp(this.rBBezCen, ((bool)(resources.GetObject("rBBezCen.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rBBezCen, resources.GetString("rBBezCen.ToolTipTitle"));
            this.rBBezCen.UseVisualStyleBackColor = true;
            // 
            // rBSCeny
            // 
            resources.ApplyResources(this.rBSCeny, "rBSCeny");
            this.rBSCeny.Checked = true;
            this.rBSCeny.Name = "rBSCeny";
            this.helpProvider.SetShowHelp(this.rBSCeny, ((bool)(resources.GetObject("rBSCeny.ShowHelp"))));
            this.rBSCeny.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rBSCeny, resources.GetString("rBSCeny.ToolTipTitle"));
            this.rBSCeny.UseVisualStyleBackColor = true;
            this.rBSCeny.CheckedChanged += new System.EventHandler(this.rBSCeny_CheckedChanged);
            // 
            // aspePanel1
            // 
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.buttonVse);
            this.aspePanel1.Controls.Add(this.buttonNic);
            this.aspePanel1.Controls.Add(this.treeView1);
            this.aspePanel1.Controls.Add(this.buttonInverze);
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(12, 16);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel1.Name = "aspePanel1";
            this.helpProvider.SetShowHelp(this.aspePanel1, ((bool)(resources.GetObject("aspePanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel1, resources.GetString("aspePanel1.ToolTipTitle"));
            // 
            // buttonVse
            // 
            resources.ApplyResources(this.buttonVse, "buttonVse");
            this.buttonVse.Name = "buttonVse";
            this.helpProvider.SetShowHelp(this.buttonVse, ((bool)(resources.GetObject("buttonVse.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonVse, resources.GetString("buttonVse.ToolTipTitle"));
            this.buttonVse.Click += new System.EventHandler(this.buttonVse_Click);
            // 
            // buttonNic
            // 
            resources.ApplyResources(this.buttonNic, "buttonNic");
            this.buttonNic.Name = "buttonNic";
            this.helpProvider.SetShowHelp(this.buttonNic, ((bool)(resources.GetObject("buttonNic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonNic, resources.GetString("buttonNic.ToolTipTitle"));
            this.buttonNic.Click += new System.EventHandler(this.buttonNic_Click);
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.CheckBoxes = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ItemHeight = 16;
            this.treeView1.Name = "treeView1";
            this.helpProvider.SetShowHelp(this.treeView1, ((bool)(resources.GetObject("treeView1.ShowHelp"))));
            this.treeView1.Sorted = true;
            this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // buttonInverze
            // 
            resources.ApplyResources(this.buttonInverze, "buttonInverze");
            this.buttonInverze.Name = "buttonInverze";
            this.helpProvider.SetShowHelp(this.buttonInverze, ((bool)(resources.GetObject("buttonInverze.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonInverze, resources.GetString("buttonInverze.ToolTipTitle"));
            this.buttonInverze.Click += new System.EventHandler(this.buttonInverze_Click);
            // 
            // ucAutoLookSoubor
            // 
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookSoubor.ButtonIcon = ((System.Drawing.Image)(resources.GetObject("ucAutoLookSoubor.ButtonIcon")));
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.ButtonClick += new System.EventHandler(this.ucAutoLookUpTextBox4_OnThreeDotButtonClick);
            // 
            // chBBezKategDod
            // 
            resources.ApplyResources(this.chBBezKategDod, "chBBezKategDod");
            this.chBBezKategDod.Name = "chBBezKategDod";
            this.helpProvider.SetShowHelp(this.chBBezKategDod, ((bool)(resources.GetObject("chBBezKategDod.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBBezKategDod, resources.GetString("chBBezKategDod.ToolTipTitle"));
            this.chBBezKategDod.UseVisualStyleBackColor = true;
            // 
            // chBBezPOdrizPOl
            // 
            resources.ApplyResources(this.chBBezPOdrizPOl, "chBBezPOdrizPOl");
            this.chBBezPOdrizPOl.Name = "chBBezPOdrizPOl";
            this.helpProvider.SetShowHelp(this.chBBezPOdrizPOl, ((bool)(resources.GetObject("chBBezPOdrizPOl.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBBezPOdrizPOl, resources.GetString("chBBezPOdrizPOl.ToolTipTitle"));
            this.chBBezPOdrizPOl.UseCompatibleTextRendering = true;
            this.chBBezPOdrizPOl.UseVisualStyleBackColor = true;
            // 
            // chBBezZatrideni
            // 
            resources.ApplyResources(this.chBBezZatrideni, "chBBezZatrideni");
            this.chBBezZatrideni.Checked = true;
            this.chBBezZatrideni.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBBezZatrideni.Name = "chBBezZatrideni";
            this.helpProvider.SetShowHelp(this.chBBezZatrideni, ((bool)(resources.GetObject("chBBezZatrideni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBBezZatrideni, resources.GetString("chBBezZatrideni.ToolTipTitle"));
            this.chBBezZatrideni.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // chkBoxBezCen
            // 
            resources.ApplyResources(this.chkBoxBezCen, "chkBoxBezCen");
            this.chkBoxBezCen.Name = "chkBoxBezCen";
            this.helpProvider.SetShowHelp(this.chkBoxBezCen, ((bool)(resources.GetObject("chkBoxBezCen.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chkBoxBezCen, resources.GetString("chkBoxBezCen.ToolTipTitle"));
            this.chkBoxBezCen.CheckedChanged += new System.EventHandler(this.chkBoxBezCen_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Controls.Add(this.radioButton4);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox3);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            // 
            // radioButton1
            // 
            this.radioButton1.Checked = true;
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.radioButton1.TabStop = true;
            this.toolTip.SetToolTip(this.radioButton1, resources.GetString("radioButton1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.toolTip.SetToolTip(this.radioButton2, resources.GetString("radioButton2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.helpProvider.SetShowHelp(this.radioButton3, ((bool)(resources.GetObject("radioButton3.ShowHelp"))));
            this.toolTip.SetToolTip(this.radioButton3, resources.GetString("radioButton3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton3, resources.GetString("radioButton3.ToolTipTitle"));
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            this.helpProvider.SetShowHelp(this.radioButton4, ((bool)(resources.GetObject("radioButton4.ShowHelp"))));
            this.toolTip.SetToolTip(this.radioButton4, resources.GetString("radioButton4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton4, resources.GetString("radioButton4.ToolTipTitle"));
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.helpProvider.SetShowHelp(this.checkBox2, ((bool)(resources.GetObject("checkBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox2, resources.GetString("checkBox2.ToolTipTitle"));
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            this.helpProvider.SetShowHelp(this.checkBox3, ((bool)(resources.GetObject("checkBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox3, resources.GetString("checkBox3.ToolTipTitle"));
            // 
            // saveFileDialogExportRozpoctu
            // 
            this.saveFileDialogExportRozpoctu.DefaultExt = "xml";
            resources.ApplyResources(this.saveFileDialogExportRozpoctu, "saveFileDialogExportRozpoctu");
            // 
            // frmExp_v8
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExp_v8";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmExp_v8_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            this.aspePanelSkupiny.ResumeLayout(false);
            this.aspePanelSkupiny.PerformLayout();
            this.gBZatrideni.ResumeLayout(false);
            this.gBZatrideni.PerformLayout();
            this.gBKategPOl.ResumeLayout(false);
            this.gBKategPOl.PerformLayout();
            this.gBCeny.ResumeLayout(false);
            this.gBCeny.PerformLayout();
            this.aspePanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion



        // ########################################################
        // Inicializace rozpoètu

        public void Init(IVarianta var, ImageList imgList, bool jako_xc4, bool jako_teldarel, bool jako_xdc, AspeSdilene.Enums.Transformace transf, bool bez_cen) {
            // Shortcut for a budget export without a suggested file name: it forwards everything
            // and passes string.Empty as initFileName.
            Init(var, imgList, jako_xc4, jako_teldarel, jako_xdc, transf, string.Empty, bez_cen);        
        }

        /// <summary>
        /// Prepares a budget export in a fixed order. Panel visibility is decided first, then the
        /// tree is loaded, then the stored choices are restored under Nacitam. Last, the XC4,
        /// TELDAREL and JKL formats are forced back to no classification and no categories.
        /// </summary>
        public void Init(IVarianta var, ImageList imgList, bool jako_xc4, bool jako_teldarel, bool jako_xdc, AspeSdilene.Enums.Transformace transf, string initFileName, bool bez_cen) {
            this.varianta = var;
            this.imageList = imgList;
            // The tree shares the caller's ImageList, so ImageListNew.Rozpocet indexes into the
            // caller's icons.
            this.treeView1.ImageList = this.imageList;
            this.jako_xc4 = jako_xc4;
            this.jako_teldarel = jako_teldarel;
            this.jako_xdc = jako_xdc;
            this.transformace = transf;
            this.initFileName = initFileName;

            // When true, Init checks 'without prices' and disables that group, and
            // rBSCeny_CheckedChanged reverts any later choice of prices.
            BezCen = bez_cen;

            // Reused for each variant property lookup. A lookup that returns anything other than a
            // boxed bool, null included, counts as false.
            object objvlast; ;

            // TELDAREL and JKL never offer supplier groups. Otherwise the panel is shown when either
            // group property on the variant is true.
            if(jako_teldarel || transformace == AspeSdilene.Enums.Transformace.JKL)
            {
            	// With the groups panel hidden, Finish writes bez_skupiny_dod as true whatever the
            	// radios hold.
            	aspePanelSkupiny.Visible = false;
            
            }else
            {
	            objvlast = this.varianta.VratVlastnost("pouzivat_skupiny_dod");
	            if (objvlast is bool)
	                ZBVSkupiny = (bool)objvlast;
	            else
	                ZBVSkupiny = false;
	
	            objvlast = this.varianta.VratVlastnost("SZ_pouzivat_skupiny_dod");
	            if (objvlast is bool)
	                ZBVSkupinySZ = (bool)objvlast;
	            else
	                ZBVSkupinySZ = false;
	
	            aspePanelSkupiny.Visible = false;
	            // Example: pouzivat_skupiny_dod false and SZ_pouzivat_skupiny_dod true still shows
	            // the panel.
	            if (ZBVSkupiny || ZBVSkupinySZ)
	                aspePanelSkupiny.Visible = true;
	            else
	                aspePanelSkupiny.Visible = false;
            }

            // The bitwise | on two bools gives the same result as ||, so the test reads: XC4 or
            // TELDAREL or JKL.
            if (jako_xc4 | jako_teldarel || transformace == AspeSdilene.Enums.Transformace.JKL) {
                this.gBKategPOl.Visible = false;
                this.gBZatrideni.Visible = false;
                // Nacitam is still false at this point. Any CheckedChanged handler raised by these
                // two assignments therefore runs and writes its value to the configuration.
                this.rBBezZatrideni.Checked = true;
                this.rBBezKategorii.Checked = true;

                // Moves the groups panel up into the space left by the hidden classification
                // panel.
                this.aspePanelSkupiny.Location = new Point(537, 143);
            }
            else {
                // Classification is offered for the remaining formats. Categories start hidden and
                // are shown below only when they are enabled.
                this.gBZatrideni.Visible = true;
                this.gBKategPOl.Visible = false;
                objvlast = this.varianta.VratVlastnost("pouzivat_kateg_dod");
                if (objvlast is bool)
                    NoveZatrideni = (bool)objvlast;
                else
                    NoveZatrideni = false;

                objvlast = this.varianta.VratVlastnost("pouzivat_skupiny_dod");
                if (objvlast is bool)
                    ZBVSkupiny = (bool)objvlast;
                else
                    ZBVSkupiny = false;

                objvlast = this.varianta.VratVlastnost("SZ_pouzivat_skupiny_dod");
                if (objvlast is bool)
                    ZBVSkupinySZ = (bool)objvlast;
                else
                    ZBVSkupinySZ = false;


                // Categories are offered when the global flag is set or the variant uses supplier
                // categories.
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.ZBVskupiny || NoveZatrideni) {
                    // The caption comes from the strKatPolZBV resource.
                    this.gBKategPOl.Visible = true;
                    if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR) {
                        this.gBKategPOl.Text = StringResource.GetString("strKatPolZBV");
                    } else {
                        this.gBKategPOl.Text = StringResource.GetString("strKatPolZBV");
                    }
                } else {
                    // With the category panel hidden, Finish writes bez_kateg_dod as true.
                    this.gBKategPOl.Visible = false;
                }
            }
			
            // Only the checkboxes are hidden. Their Checked values still go into bez_podrizenych
            // and bez_rozpadu at Finish.
            if (transformace == AspeSdilene.Enums.Transformace.JKL) {
                this.chBBezPOdrizPOl.Visible = false;
                this.chBbezRozpadu.Visible = false;
            }
            // Builds the tree from the variant's successor query, with every node checked.
            nactiObjekty();
            this.treeView1.ExpandAll();
            // Expanding and then collapsing leaves all nodes closed, including those added while
            // collapsed.
            this.treeView1.CollapseAll();
            // An empty query result leaves the tree without nodes and without a selection, and
            // Finish then stops with the no-object message.
            if (treeView1.Nodes.Count > 0)
                treeView1.SelectedNode = treeView1.Nodes[0];

            
            
            // The file path is editable only when the local app data path contains "dev_user" past
            // its first character. Otherwise it can be set only through the save dialog.
            if (Application.LocalUserAppDataPath.IndexOf("dev_user") > 0) {
                ucAutoLookSoubor.AspeTextBox.ReadOnly = false;
            } else {
                ucAutoLookSoubor.AspeTextBox.ReadOnly = true;
            }


            // While Nacitam is true the CheckedChanged handlers return early. Restoring the stored
            // choices therefore does not write them straight back to the configuration.
            Nacitam = true;

            // Each stored choice counts only when it is a boxed bool. Anything else falls back to
            // a default: with prices, without classification, without categories and without
            // groups.
            object a_nameObject = AspeClient.Tools.Konfigurace.VratKonfiguraci("ExportCenyRozpocet", false);
            if (a_nameObject is bool) {
                // Convert.ToBoolean only unwraps the boxed bool already tested above.
                if (System.Convert.ToBoolean(a_nameObject)) {
                    rBSCeny.Checked = true;
                } else {
                    rBBezCen.Checked = true;
                }
            } else {
                rBSCeny.Checked = true;
            }
            // A forced no-prices export overrides the stored choice and locks the price group.
            if (BezCen) {
                rBBezCen.Checked = true;
                // Disabling the group stops the user from switching back, and the price handler
                // also reverts such a change.
                gBCeny.Enabled = false;
            }

            a_nameObject = AspeClient.Tools.Konfigurace.VratKonfiguraci("ExportZatrRozpocet", false);
            if (a_nameObject is bool) {
                if (System.Convert.ToBoolean(a_nameObject)) {
                    rBVcetneZatrideni.Checked = true;
                } else {
                    rBBezZatrideni.Checked = true;
                }
            } else {
                rBBezZatrideni.Checked = true;
            }

            a_nameObject = AspeClient.Tools.Konfigurace.VratKonfiguraci("ExportKategRozpocet", false);
            if (a_nameObject is bool) {
                if (System.Convert.ToBoolean(a_nameObject)) {
                    rBSKategoriemi.Checked = true;
                } else {
                    rBBezKategorii.Checked = true;
                }
            } else {
                rBBezKategorii.Checked = true;
            }

            // The group radios are restored even when their panel is hidden; Finish ignores them
            // in that case.
            a_nameObject = AspeClient.Tools.Konfigurace.VratKonfiguraci("ExportSkupinRozpocet", false);
            if (a_nameObject is bool) {
                if (System.Convert.ToBoolean(a_nameObject)) {
                    rbSeSkupiny.Checked = true;
                } else {
                    rbBezSkupiny.Checked = true;
                }
            } else {
                rbBezSkupiny.Checked = true;
            }
        
        
            // Applied after the stored settings, because they may have re-checked classification
            // or categories that these formats must not carry.
            if (jako_xc4 | jako_teldarel || transformace == AspeSdilene.Enums.Transformace.JKL) {
                this.rBBezZatrideni.Checked = true;
                this.rBBezKategorii.Checked = true;
            }

            // From here on, each user change to an option radio is saved at once by its handler.
            Nacitam = false;
        }

        // inicializace pro export nabidky
        public void Init2(IVarianta var, ImageList imgList, bool jako_teldarel, bool jako_xdc, AspeSdilene.Enums.Transformace transf) {
            // Prepares a tender export. It reuses the budget form but hides the option controls
            // and the tree checkboxes, forces the XC4 path and, after Finish, validates the
            // written file.
            this.varianta = var;
            BezCen = false;
            this.imageList = imgList;
            this.treeView1.ImageList = this.imageList;
            // With jako_xc4 forced true, Finish writes bez_zatrideni as true and picks Stavebni as
            // the transformation unless TELDAREL, JKL or XDC override it. A failed export then
            // shows the XC4 message unless XDC is set.
            this.jako_xc4 = true;
            this.jako_teldarel = jako_teldarel;
            this.jako_xdc = jako_xdc;
            this.transformace = transf;
            this.expNabidky = true;
            // The form title comes from the strExpNabidky resource.
            this.Text = StringResource.GetString("strExpNabidky");

            this.groupBox1.Visible = false;
            this.gBCeny.Visible = false;
            this.gBZatrideni.Visible = false;
            this.gBKategPOl.Visible = false;
            this.chkBoxBezCen.Visible = false;
            this.chBbezRozpadu.Visible = false;
            this.gBZatrideni.Visible = false;
            this.buttonVse.Visible = false;
            this.buttonNic.Visible = false;
            this.buttonInverze.Visible = false;
            this.gBKategPOl.Visible = false;
            // Without checkboxes the user cannot change the selection, and the select-all, none
            // and invert buttons are hidden along with them.
            this.treeView1.CheckBoxes = false;
            this.aspePanelSkupiny.Visible = false;

            // Loads and collapses the tree exactly as Init does.
            nactiObjekty();
            this.treeView1.ExpandAll();
            this.treeView1.CollapseAll();
            if (treeView1.Nodes.Count > 0)
                treeView1.SelectedNode = treeView1.Nodes[0];

            if (Application.LocalUserAppDataPath.IndexOf("dev_user") > 0) {
                ucAutoLookSoubor.AspeTextBox.ReadOnly = false;
            } else {
                ucAutoLookSoubor.AspeTextBox.ReadOnly = true;
            }

            // Set while Nacitam is still false, so if this changes the radio, its handler stores
            // the category choice.
            this.rBSKategoriemi.Checked = true;
            // jako_xc4 is true at this point, so this branch always runs: categories and groups
            // stay hidden, and Finish writes bez_kateg_dod and bez_skupiny_dod as true.
            if (jako_xc4 | jako_teldarel || transformace == AspeSdilene.Enums.Transformace.JKL) {
                this.gBKategPOl.Visible = false;
                this.aspePanelSkupiny.Visible = false;
            } else {
                this.gBKategPOl.Visible = true;
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.ZBVskupiny) {
                    this.gBKategPOl.Visible = true;
                    if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR) {
                        this.gBKategPOl.Text = StringResource.GetString("strKatPolZBV");
                    } else {
                        this.gBKategPOl.Text = StringResource.GetString("strKatPolZBV");
                    }
                } else {
                    this.gBKategPOl.Visible = false;
                }

                if (ZBVSkupiny || ZBVSkupinySZ)
                    aspePanelSkupiny.Visible = true;
                else
                    aspePanelSkupiny.Visible = false;
            }

            // Guards the handlers while the stored choices are applied, as in Init.
            Nacitam = true;

            object a_nameObject = AspeClient.Tools.Konfigurace.VratKonfiguraci("ExportCenyRozpocet", false);
            if (BezCen) {
                if (a_nameObject is bool) {
                    if (System.Convert.ToBoolean(a_nameObject)) {
                        rBSCeny.Checked = true;
                    } else {
                        rBBezCen.Checked = true;
                    }
                } else {
                    rBSCeny.Checked = true;
                }
            } else {
                // BezCen was set to false above, so the no-prices radio is always chosen here. The
                // exported flag is fixed to false at Finish anyway.
                rBBezCen.Checked = true;
            }

            // Classification, category and group radios are restored as in Init even though their
            // panels are hidden. At Finish, XC4 forces bez_zatrideni to true and the hidden panels
            // force the other two flags.
            a_nameObject = AspeClient.Tools.Konfigurace.VratKonfiguraci("ExportZatrRozpocet", false);
            if (a_nameObject is bool) {
                if (System.Convert.ToBoolean(a_nameObject)) {
                    rBVcetneZatrideni.Checked = true;
                } else {
                    rBBezZatrideni.Checked = true;
                }
            } else {
                rBBezZatrideni.Checked = true;
            }

            a_nameObject = AspeClient.Tools.Konfigurace.VratKonfiguraci("ExportKategRozpocet", false);
            if (a_nameObject is bool) {
                if (System.Convert.ToBoolean(a_nameObject)) {
                    rBSKategoriemi.Checked = true;
                } else {
                    rBBezKategorii.Checked = true;
                }
            } else {
                rBBezKategorii.Checked = true;
            }

            a_nameObject = AspeClient.Tools.Konfigurace.VratKonfiguraci("ExportSkupinRozpocet", false);
            if (a_nameObject is bool) {
                if (System.Convert.ToBoolean(a_nameObject)) {
                    rbSeSkupiny.Checked = true;
                } else {
                    rbBezSkupiny.Checked = true;
                }
            } else {
                rbBezSkupiny.Checked = true;
            }

            Nacitam = false;
        }

        // nacte se do datasetu seznam objektu, ktere se budou exportovat
        private void nactiObjektyDoDatasetu(TreeNode nd, DataSet ds) {
            // PocetVnoreni equals the Level of the child nodes being visited (roots are Level 0).
            // It reaches 3 only for children of a Level 2 node, and a checked node there sets
            // Urovne3.
            this.PocetVnoreni = nd.Level + 1;
            // Appends one row per child to ds.Tables[0], which must be the objekty table.
            // Unchecked objects are listed too, with exportovat false, so the export receives the
            // whole tree with its check states. Example: root A with child B and grandchild C
            // gives the row order A, B, C.
            foreach (TreeNode n in nd.Nodes) {
                DataRow dr = ds.Tables[0].NewRow();
                dr["kodobjektu"] = n.Tag;
                dr["exportovat"] = n.Checked;

                if (n.Checked) {
                    // Only checked codes are collected, and the duplicate and sub-item checks at
                    // Finish run over this list.
                    this.ArrObjVybrane.Add(n.Tag);
                }
                if (this.PocetVnoreni == 3 && n.Checked)
                    this.Urovne3 = true;
                ds.Tables[0].Rows.Add(dr);
                // Depth first: each child row is added before its own subtree, so parents always
                // precede their descendants in the table.
                nactiObjektyDoDatasetu(n, ds);
            }
        }

        // test, jestli je za[krtnut aspon jeden objekt
        private bool KontrolaZaskrtlych() {
            // Returns false for an empty tree or when every root is unchecked.
            bool vysledek = false;
            foreach (TreeNode n in treeView1.Nodes) {
                vysledek |= n.Checked;
            }
            return vysledek;
        }

        /// <summary>
        /// A null variant skips the check and lets the export continue.
        /// </summary>
        private bool KontrolaExistujiciVariantyNaDuplicity() {
            if (this.varianta != null) {
                DataTable DT_DUP = null;
                DialogResult dlgRes = DialogResult.OK;
                // Repeats until the variant reports no duplicates. Cancel leaves at once with
                // false. If none were found on the first pass, dlgRes keeps its initial OK and the
                // result is true.
                do {
                    // Each pass asks the variant again, so the next check sees any changes made in
                    // the duplicate dialog.
                    DT_DUP = this.varianta.ZkontrolujNeboOdstranExistenciDuplicitnichPrvku(false);
                    if (DT_DUP != null && DT_DUP.Rows.Count > 0) {
                        // The dialog receives the duplicate rows and the variant itself.
                        dlgRes = new frmKontrolaDuplicitPrvku() { dt_DUP = DT_DUP, var = this.varianta }.ShowDialog();
                        if (dlgRes == DialogResult.Cancel) {
                            return false;
                        }
                    }
                } while (DT_DUP != null && DT_DUP.Rows.Count > 0);
                // When the duplicates are gone but the last dialog ended with neither OK nor
                // Cancel, the export is still refused.
                if (dlgRes == DialogResult.OK) {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when there is nothing to replace. Otherwise the result depends on the
        /// replacement dialog being confirmed with OK.
        /// </summary>
        private bool UpravaKLNaPolozkach() {
            // The variant supplies the unrelated items. A null set, a set without tables or an
            // empty first table means there is nothing to replace.
            DataSet DSNesouvisejiciPolozky = this.varianta.VratDSNesouvisejicichPolozek();
            if (DSNesouvisejiciPolozky != null && DSNesouvisejiciPolozky.Tables.Count > 0 && DSNesouvisejiciPolozky.Tables[0].Rows.Count > 0) {
                this.frmZamenaKamenu = new frmZamenaPolozekKL();
                this.frmZamenaKamenu.Init(DSNesouvisejiciPolozky, this.varianta);

                // Any result other than OK, such as closing the dialog, stops the export.
                if (this.frmZamenaKamenu.ShowDialog() == DialogResult.OK) {
                    return true;
                } else {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the checks in a fixed order: item replacement, duplicate elements and a checked
        /// root, then building the dataset, category and group duplicates and the JKL rules. Any
        /// failed check returns and leaves the form open. Once the export itself has been
        /// attempted, the form ends with DialogResult OK whether or not data was written.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, EventArgs e) {
            // Unrelated items must be resolved (or the dialog accepted) before anything else.
            // Cancelling stops the export with no changes to the form.
            if (!this.UpravaKLNaPolozkach()) {
                return;
            }

            // For a plain AspeWebView export the duplicate check runs only if the variant property
            // kontrola_duplicit_PR_vSD is true. Every other format always checks.
            if (!jako_xc4 && !jako_teldarel && transformace == AspeSdilene.Enums.Transformace.AspeWebView) {
                bool PR_kontrola_dup = false;
                object ovlast = this.varianta.VratVlastnost("kontrola_duplicit_PR_vSD");
                // Only a boxed true enables the check; null or any other type counts as false.
                PR_kontrola_dup = ovlast is bool ? (bool)ovlast : false;
                if (PR_kontrola_dup) {
                    if (!this.KontrolaExistujiciVariantyNaDuplicity()) {
                        return;
                    }
                }
            } else {
                if (!this.KontrolaExistujiciVariantyNaDuplicity())
                    return;
            }

            // Only root nodes are tested. Checking any child also checks all its parents, so a
            // checked descendant always implies a checked root.
            if (!KontrolaZaskrtlych()) {
                // The message box has an empty caption, and the form stays open.
                MessageBox.Show(StringResource.GetString("strPredPokracovanimZvolteObjekt"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // Holds the two tables sent to the variant. objekty is added first because
            // nactiObjektyDoDatasetu writes to ds.Tables[0].
            DataSet ds = new DataSet();
            ResourceManager resources = new ResourceManager(typeof(frmExp_v8));

            // Each return from here on resets the cursor to Default before leaving.
            this.Cursor = Cursors.WaitCursor;

            DataTable dtObjekty = ds.Tables.Add("objekty");
            dtObjekty.Columns.Add("kodobjektu", typeof(int));
            dtObjekty.Columns.Add("exportovat", typeof(bool));

            DataTable dtNastaveni = ds.Tables.Add("nastaveni");
            dtNastaveni.Columns.Add("bez_cen", typeof(bool));
            dtNastaveni.Columns.Add("jmeno_souboru", typeof(string));
            dtNastaveni.Columns.Add("export_transformace", typeof(AspeSdilene.Enums.Transformace));
            dtNastaveni.Columns.Add("bez_rozpadu", typeof(bool));
            dtNastaveni.Columns.Add("export_nabidky", typeof(bool));
            dtNastaveni.Columns.Add("bez_zatrideni", typeof(bool));
            dtNastaveni.Columns.Add("bez_kateg_dod", typeof(bool));
            dtNastaveni.Columns.Add("bez_podrizenych", typeof(bool));
            dtNastaveni.Columns.Add("bez_skupiny_dod", typeof(bool));
            // The single settings row is added to the table first and filled afterwards. The
            // values still land in the table because it holds the same row object.
            DataRow drowNastave = dtNastaveni.NewRow();
            dtNastaveni.Rows.Add(drowNastave);

            // A tender export always requests prices, regardless of the radio buttons.
            if (expNabidky) {
                drowNastave["bez_cen"] = false;
            } else {
                // Otherwise the radio decides; in forced no-prices mode, Init has already checked
                // rBBezCen.
                drowNastave["bez_cen"] = this.rBBezCen.Checked;
            }
            // The load handler and the price handler clear and disable chBbezRozpadu whenever
            // prices are included.
            drowNastave["bez_rozpadu"] = chBbezRozpadu.Checked;

            // The XC4 format never carries classification, whatever the radio button says.
            drowNastave["bez_zatrideni"] = jako_xc4 | rBBezZatrideni.Checked;

            // Supplier categories are exported only when their panel is visible and the feature is
            // enabled. Every other case forces bez_kateg_dod to true.
            if (gBKategPOl.Visible) {
                // Example: panel visible, feature on and 'without categories' checked gives true.
                // Panel visible but feature off gives true regardless of the radios.
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.ZBVskupiny || NoveZatrideni) {
                    drowNastave["bez_kateg_dod"] = this.rBBezKategorii.Checked;
                } else {
                    drowNastave["bez_kateg_dod"] = true;
                }
            } else {
                drowNastave["bez_kateg_dod"] = true;
            }

            // Supplier groups follow the same rule: they are only sent when the panel is shown and
            // group use is on.
            if (aspePanelSkupiny.Visible) {
                if (this.ZBVSkupiny || this.ZBVSkupinySZ) {
                    drowNastave["bez_skupiny_dod"] = rbBezSkupiny.Checked;
                } else {
                    drowNastave["bez_skupiny_dod"] = true;
                }
            } else {
                drowNastave["bez_skupiny_dod"] = true;
            }
            

            // The settings row carries only the bare file name with ".xml". For example,
            // "C:\a\b.xyz" gives "b.xyz" → "b.xml". The chosen folder and extension are not passed
            // here.
            drowNastave["jmeno_souboru"] = Path.GetFileNameWithoutExtension(ucAutoLookSoubor.AspeTextBox.Text) + ".xml";
            // Later assignments win, so the precedence is XDC over JKL over TELDAREL over Stavebni,
            // with AspeWebView as the default.
            drowNastave["export_transformace"] = AspeSdilene.Enums.Transformace.AspeWebView;
            // Example: jako_xc4 together with jako_xdc gives XDC; jako_xc4 with a JKL
            // transformation gives JKL.
            if (jako_xc4) {
                drowNastave["export_transformace"] = AspeSdilene.Enums.Transformace.Stavebni;
            }
            if (jako_teldarel) {
                drowNastave["export_transformace"] = AspeSdilene.Enums.Transformace.TELDAREL;
            }

            if (transformace == AspeSdilene.Enums.Transformace.JKL) {
                drowNastave["export_transformace"] = AspeSdilene.Enums.Transformace.JKL;
            }

            if (jako_xdc) {
                drowNastave["export_transformace"] = AspeSdilene.Enums.Transformace.XDC;
            }
            // Tells the variant whether this is a tender export.
            drowNastave["export_nabidky"] = this.expNabidky;

            // Sent even when the checkbox is hidden for JKL.
            drowNastave["bez_podrizenych"] = this.chBBezPOdrizPOl.Checked;

            // These are reset before each walk, because an earlier aborted Finish may have left
            // selections and the depth flag set.
            PocetVnoreni = 0;
            Urovne3 = false;
            this.ArrObjVybrane = new ArrayList();
            //procházíme objekty urèené pro export
            foreach (TreeNode n in treeView1.Nodes) {
                // This value is overwritten inside nactiObjektyDoDatasetu, so only the depth set
                // there counts.
                PocetVnoreni++;
                // Root objects are written here and their subtrees by nactiObjektyDoDatasetu, so
                // the table lists every node in depth-first order.
                DataRow dr = dtObjekty.NewRow();
                dr["kodobjektu"] = n.Tag;
                dr["exportovat"] = n.Checked;
                if (n.Checked) {
                    this.ArrObjVybrane.Add(n.Tag);
                }
                dtObjekty.Rows.Add(dr);
                nactiObjektyDoDatasetu(n, ds);
            }


            // The category duplicate check runs only when categories will actually be exported,
            // and only over the checked objects.
            if (gBKategPOl.Visible && this.NoveZatrideni && this.rBSKategoriemi.Checked) {
                // Categories are checked only over the selected objects. A duplicate stops the
                // export before any data is requested.
                if (this.varianta.JeduplicityKategorii(this.ArrObjVybrane)) {
                    MessageBox.Show(StringResource.GetString("strExportDuplKateg"), "Aspe", MessageBoxButtons.OK);
                    this.Cursor = Cursors.Default;
                    return;
                }
            }
            
            if (aspePanelSkupiny.Visible) {
                // When both group kinds are on, only the SZ duplicate check runs.
                if (ZBVSkupinySZ) {
                    if (rbSeSkupiny.Checked) {
                        if (this.varianta.JeduplicitySkupinSZ(this.ArrObjVybrane)) {
                            MessageBox.Show(StringResource.GetString("strExportDuplSkupin"), "Aspe", MessageBoxButtons.OK);
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }
                }else if (ZBVSkupiny) {
                    if (rbSeSkupiny.Checked) {
                        if (this.varianta.JeduplicitySkupin(this.ArrObjVybrane)) {
                            MessageBox.Show(StringResource.GetString("strExportDuplSkupin"), "Aspe", MessageBoxButtons.OK);
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }
                }                
            }

            if (transformace == AspeSdilene.Enums.Transformace.JKL) {
                // JKL export refuses selections that reach the depth flagged by Urovne3.
                if (Urovne3) {
                    // Shows the strObj2Uroven message and stops before any data is requested.
                    MessageBox.Show(StringResource.GetString("strObj2Uroven"), "Aspe");
                    this.Cursor = Cursors.Default;
                    return;
                }
            }

            if (transformace == AspeSdilene.Enums.Transformace.JKL) {
                // For JKL, sub-items on the selected objects need explicit consent. Any answer
                // other than Yes cancels the export.
                if (this.varianta.existujePodpolozkaNaVariante(this.ArrObjVybrane)) {
                    DialogResult dres = MessageBox.Show(StringResource.GetString("strExportOstatniNavPolJakoZaklPol"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dres != DialogResult.Yes) {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
            }

            bool UspesnyExport = false;
            string dsMessage = string.Empty;
            // Filled by the variant's export call through its out parameter, then appended to the
            // check line or to the error box.
            string KontrolaMsgSIP = string.Empty;
            string radek_exp = string.Empty;
            // The file type chosen in the save dialog decides the output. Index 1 unpacks the
            // returned package into the chosen file. Index 2 writes the packed bytes unchanged
            // next to it with the .8ip extension. Any other index exports nothing, so
            // UspesnyExport stays false and the error box is shown.
            switch (this.saveFileDialogExportRozpoctu.FilterIndex) {
                case 1: {
                     // Case 1 writes to the path exactly as typed.
                     string s = ucAutoLookSoubor.AspeTextBox.Text;

                     // The variant builds the data from the groupBox1 options and the two tables;
                     // a null or empty result counts as failure.
                     byte[] vysledek = this.varianta.ExportVratZabalenaData(this.SestavNastaveniVoleb(), ds, out KontrolaMsgSIP);
            if (vysledek != null && vysledek.Length > 0){
                UspesnyExport = true;

                System.IO.MemoryStream ms1 = new System.IO.MemoryStream(vysledek);
                // File.Create overwrites any existing file at this path.
                System.IO.FileStream fs = System.IO.File.Create(s);
                
                // Only the first entry of the returned package is written. The output file is
                // created first, so it is already on disk before the unpack starts.
                this.odzipuj(ms1, fs);

                fs.Close();
                ms1.Close();
                // The check result line (OK, or the error plus KontrolaMsgSIP) is added only for
                // the Stavebni transformation. Other formats report just the file name.
                if ((AspeSdilene.Enums.Transformace)drowNastave["export_transformace"] == AspeSdilene.Enums.Transformace.Stavebni) {
                    if (string.IsNullOrEmpty(KontrolaMsgSIP)) {
                        radek_exp = System.Environment.NewLine + StringResource.GetString("strExportKontrolaOK");
                    } else {
                        radek_exp = System.Environment.NewLine + StringResource.GetString("strExportKontrolaErr") + System.Environment.NewLine + KontrolaMsgSIP;
                    }
                }
                // The {0} placeholder in the resource string receives the full output path s.
                dsMessage = string.Format(StringResource.GetString("strExportProbehlUspesneDataVSouboru") + radek_exp, s);
            } else
                UspesnyExport = false;
                    break;
                }                
                case 2: {
                    // For example, "C:\a\rozpocet.xml" gives "C:\a\rozpocet.8ip".
                    string s = System.IO.Path.GetDirectoryName(ucAutoLookSoubor.AspeTextBox.Text) + "\\" + System.IO.Path.GetFileNameWithoutExtension(ucAutoLookSoubor.AspeTextBox.Text) + ".8ip";
                            // Same export call as case 1; only the target path and the way the
                            // bytes are written differ.
                            byte[] vysledek = this.varianta.ExportVratZabalenaData(this.SestavNastaveniVoleb(), ds, out KontrolaMsgSIP);
                    if (vysledek != null && vysledek.Length > 0) {
                        UspesnyExport = true;
                        // The packed bytes are written as they are, with the buffer size set to
                        // their length.
                        System.IO.FileStream fs = System.IO.File.Create(s, vysledek.Length);
                        fs.Write(vysledek, 0, vysledek.Length);
                        fs.Close();
                        if ((AspeSdilene.Enums.Transformace)drowNastave["export_transformace"] == AspeSdilene.Enums.Transformace.Stavebni) {
                            if (string.IsNullOrEmpty(KontrolaMsgSIP)) {
                                radek_exp = System.Environment.NewLine + StringResource.GetString("strExportKontrolaOK");
                            } else {
                                radek_exp = System.Environment.NewLine + StringResource.GetString("strExportKontrolaErr") + System.Environment.NewLine + KontrolaMsgSIP;
                            }
                        }
                        dsMessage = string.Format(StringResource.GetString("strExportProbehlUspesneDataVSouboru") + radek_exp, s);
                    } else
                        UspesnyExport = false;
                    break;
                }
            }
            
                if (UspesnyExport) {
                    // A tender export is validated instead of showing dsMessage; an ordinary
                    // export only reports the message.
                    if (expNabidky) {
                        // A tender export is read back from disk and validated. The user may then
                        // print the check report, marked valid or invalid.
                        if (this.inicImportovac()) {
                            // The importer checks the file against the variant's KodVety, and the
                            // result decides between the valid and the invalid report.
                            if (this.importovac.KontrolaXMLSouboru(this.varianta.KodVety, false)) {
                                if (MessageBox.Show(this, StringResource.VratString("strKontrolaOK") + radek_exp, "Aspe", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                                    printProtokol(true);
                                }
                            } else {
                                if (MessageBox.Show(this, StringResource.VratString("strKontrolaNeniOK") + radek_exp, "Aspe", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                                    printProtokol(false);
                                }
                            }
                        } else {
                            // Shown when inicImportovac could not load the written file.
                            MessageBox.Show(StringResource.GetString("strInitExpDatFailed") + radek_exp, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    } else {
                        MessageBox.Show(dsMessage, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                } else {
                    // The first matching test picks the text, so the order matters. Example:
                    // jako_xc4 and jako_xdc both true skip the XC4 and TELDAREL cases and, unless
                    // the transformation is JKL, reach the XDC message. Only that case passes true
                    // as the last argument.
                    MsgBoxError chyba = null;
                    if (this.jako_xc4 && !this.jako_xdc) {
                        chyba = new MsgBoxError("Aspe", StringResource.GetString("strExportXC4Neproveden"), StringResource.GetString("strExportKontrolaErr") + System.Environment.NewLine + KontrolaMsgSIP, false);
                    } else if (this.jako_teldarel && !this.jako_xdc) {
                        chyba = new MsgBoxError("Aspe", StringResource.GetString("strExportTELDARELNeproveden"), StringResource.GetString("strExportKontrolaErr") + System.Environment.NewLine + KontrolaMsgSIP, false);
                    } else if (transformace == AspeSdilene.Enums.Transformace.JKL) {
                        chyba = new MsgBoxError("Aspe", StringResource.GetString("strExportMMRNeproveden"), StringResource.GetString("strExportKontrolaErr") + System.Environment.NewLine + KontrolaMsgSIP, false);
                    }  else if (jako_xdc) {
                        chyba = new MsgBoxError("Aspe", StringResource.GetString("strExportXDCNeproveden"), StringResource.GetString("strExportKontrolaErr") + System.Environment.NewLine + KontrolaMsgSIP, true);
                    } else {
                        chyba = new MsgBoxError("Aspe", StringResource.GetString("strExportAspeNeproveden"), StringResource.GetString("strExportKontrolaErr") + System.Environment.NewLine + KontrolaMsgSIP, false);
                    }
                    // The dialog is modal, and afterwards the form still ends with DialogResult
                    // OK.
                    chyba.ShowDialog();
                }

                this.Cursor = Cursors.Default;
                // Setting DialogResult closes the form when it was opened with ShowDialog. This
                // happens after both success and failure.
                this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Compares the first five bytes of the file with the expected package header; a file
        /// shorter than five bytes fails.
        /// </summary>
        private bool testZip(System.IO.FileStream fs) {

            bool vysledek  = false;
            Byte[] buffer = new Byte[5];

            // Rewinds before and after the read, so the caller gets the stream back at offset 0
            // whatever the result.
            fs.Seek(0, SeekOrigin.Begin);
            //test zda jde o platný ZIP soubor
            if (5 == fs.Read(buffer, 0, 5)) {
                // The first four bytes are the ZIP local file header signature, and the fifth byte
                // must also match. A ZIP whose fifth byte differs fails this test and is packed
                // again by zazipuj.
                if (buffer[0] == ((Byte)0x50) && buffer[1] == ((Byte)0x4B) && buffer[2] == ((Byte)0x03) && buffer[3] == ((Byte)0x04) && buffer[4] == ((Byte)0x14)) {
                    vysledek = true;
                }
            }
            fs.Seek(0, SeekOrigin.Begin);
            return vysledek;
        }

        /// <summary>
        /// Copies the whole of ms1 into a single entry of a new in-memory zip at compression level
        /// 5, then returns that stream positioned at its end.
        /// </summary>
        private MemoryStream zazipuj(Stream ms1, string nazev) {

            string sourceFileName = @"file1.xml";
            if (nazev != null || nazev != "") {
                sourceFileName = nazev + ".xml";
            }
            int size = 2048;
            byte[] data = new byte[size];
            // Reading starts from offset 0 whatever position the source had on entry.
            ms1.Seek(0, SeekOrigin.Begin);

            MemoryStream outputStream = new MemoryStream();
            ZipOutputStream inputStream = new ZipOutputStream(outputStream);
            ZipEntry entry = new ZipEntry(sourceFileName);
            inputStream.PutNextEntry(entry);
            inputStream.SetLevel(5);

            while (true) {
                // Copies in 2048-byte chunks until Read returns 0.
                size = ms1.Read(data, 0, data.Length);
                if (size > 0) {
                    inputStream.Write(data, 0, size);
                } else {
                    break;
                }
            }

            // Finish writes the zip's closing records to outputStream but leaves that stream open,
            // so the caller can still read it.
            inputStream.Finish();
            return outputStream;
        }

        // inicializace importovace: nacte soubor z disku, pokud to neni zip, zazipuje ho
        private bool inicImportovac() {
            //kontrola, zda je na vstupu zip
            byte[] buffer = null;
            // Loads the written export as bytes for the importer; the result stays false when the
            // file is not loaded.
            bool kontrolaOK = false;
            string soubor = this.ucAutoLookSoubor.AspeTextBox.Text;
            // With the second filter the file was written as .8ip next to the typed path, so the
            // same name is rebuilt here.
            if (this.saveFileDialogExportRozpoctu.FilterIndex == 2) {
                soubor = System.IO.Path.GetDirectoryName(soubor) + "\\" + System.IO.Path.GetFileNameWithoutExtension(soubor) + ".8ip";
            }
            // The file is opened for reading with no sharing while it is loaded.
            using (System.IO.FileStream fs = new System.IO.FileStream(soubor, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None)) {

                System.IO.FileInfo fsinfo = new System.IO.FileInfo(soubor);
                // Files of 100 bytes or less are never loaded. kontrolaOK stays false, the
                // importer is not set up, and the caller shows strInitExpDatFailed.
                if (fsinfo.Length > 100) {
                    if (testZip(fs)) {
                        buffer = new byte[fsinfo.Length];
                        fs.Seek(0, System.IO.SeekOrigin.Begin);
                        // A recognised zip is loaded whole, exactly as it was written.
                        fs.Read(buffer, 0, buffer.Length);
                        fs.Close();
                        kontrolaOK = true;
                    } else {
                        // A file that is not recognised as a ZIP is wrapped into a single entry
                        // named tmpXML.xml, because the importer is always given zipped bytes.
                        using (System.IO.MemoryStream msZip = this.zazipuj(fs,"tmpXML")) {
                            buffer = new byte[msZip.Length];
                            // zazipuj leaves its output stream positioned at the end, so it must
                            // be rewound before the read.
                            msZip.Seek(0, System.IO.SeekOrigin.Begin);
                            msZip.Read(buffer, 0, buffer.Length);
                            fs.Close();
                            msZip.Close();
                            kontrolaOK = true;
                        }
                    }
                }
            }

            if (kontrolaOK && buffer != null) {
                // The importer comes from the global module object and is replaced on every call.
                this.importovac = AspeClient.modulAspe.GlobalObj.modulAspeI.VratImportovacNabA8;
                // For XDC the importer is always started with the XDC transformation, whatever
                // transformace holds.
                if (!this.jako_xdc) {
                    this.importovac.Init(buffer, this.jako_teldarel, this.transformace);
                } else {
                    this.importovac.Init(buffer, this.jako_teldarel, AspeSdilene.Enums.Transformace.XDC);
                }
            }
            return kontrolaOK;
        }

        private void printProtokol(bool kontrolaOK) {
            // Works on a copy, so the validity row added here does not change the importer's own
            // log.
            DataTable dtKontroly = this.importovac.LogKontroly.Copy();
            if (kontrolaOK) {
                dtKontroly.Rows.Add(StringResource.GetString("strDataPlatna"));
            } else {
                dtKontroly.Rows.Add(StringResource.GetString("strDataNeplatna"));
            }
            // Prints the TisIMP report from the copied log and the variant's KodVety.
            AspeClient.Tools.Tisk.Tiskni(AspeServer.Interface.TISK_TYP_SESTAVY.TisIMP, new object[] { dtKontroly, this.varianta.KodVety });
        }        

        //nastavení Voleb pro export
        private KONFIGURACE_EXPORTU8 SestavNastaveniVoleb() {

            // Defaults to the project option. When several radios are checked, the later checks
            // below win.
            KONFIGURACE_EXPORTU8 konfiguracenastaveni = new KONFIGURACE_EXPORTU8(VOLBY_EXPORTU8.VE_PROJEKTOVE_SDMH_9_A_VYZSI, false, false, false);

            if (radioButton1.Checked) {
                konfiguracenastaveni.ve = VOLBY_EXPORTU8.VE_PROJEKTOVE_SDMH_9_A_VYZSI;
            }
            if (radioButton2.Checked) {
                konfiguracenastaveni.ve = VOLBY_EXPORTU8.VE_SDMH_9_A_VYZSI;
            }
            if (radioButton3.Checked) {
                konfiguracenastaveni.ve = VOLBY_EXPORTU8.VE_SDMH_STANDARDNI;
            }
            if (radioButton4.Checked) {
                konfiguracenastaveni.ve = VOLBY_EXPORTU8.VE_KATALOG;
            }

            // checkBox1 sets the breakdown option of the export configuration. It is separate from
            // chBbezRozpadu, which fills bez_rozpadu in the settings row.
            konfiguracenastaveni.bez_rozpadu = checkBox1.Checked;
            konfiguracenastaveni.bez_koeficientu = this.checkBox2.Checked;
            konfiguracenastaveni.zafixovat_OC = this.checkBox3.Checked;

            return konfiguracenastaveni;
        }

        /// <summary>
        /// Copies the first entry of the zip in ms1 into ms2, leaving ms2 at its end. It returns
        /// true once the copy completes.
        /// </summary>
        private bool odzipuj(Stream ms1, Stream ms2) {


            ms1.Seek(0, System.IO.SeekOrigin.Begin);
            using (ZipInputStream inputStream = new ZipInputStream(ms1)) {
                int size = 2048;
                byte[] data = new byte[2048];
                // Positions the reader on the first entry; any later entries are not read.
                inputStream.GetNextEntry();

                while (true) {
                    size = inputStream.Read(data, 0, data.Length);
                    if (size > 0) {
                        ms2.Write(data, 0, size);
                    } else {
                        break;
                    }
                }
                return true;
            }
        }


        /// <summary>
        /// Uses the MMR filter for JKL; otherwise the designer's filter stays. The chosen name goes
        /// straight into the path box.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e) {
            if (this.transformace == AspeSdilene.Enums.Transformace.JKL) {
                this.saveFileDialogExportRozpoctu.Filter = StringResource.GetString("strSaveDialogFilterMMR");
            }
            if (this.saveFileDialogExportRozpoctu.ShowDialog() == DialogResult.OK) {
                this.ucAutoLookSoubor.AspeTextBox.Text = this.saveFileDialogExportRozpoctu.FileName;
            }
        }

        /// <summary>
        /// Also called directly with null arguments from the constructor and after the save dialog;
        /// the arguments are not read.
        /// </summary>
        private void textBox1_TextChanged(object sender, System.EventArgs e) {

            // Finish is available only while a file path is present.
            wizardControl1.FinishButton.Enabled = this.ucAutoLookSoubor.AspeTextBox.Text != "";
        }

        /// <summary>
        /// Ends with DialogResult Cancel, so nothing is exported or saved.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, System.EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }

        private void frmExp_v8_Load(object sender, System.EventArgs e) {
            // The buttons are only touched at run time, not in the designer. Finish stays disabled
            // until a file is chosen.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) {
                wizardControl1.ShowBackButton = WizardControl.Status.No;
                wizardControl1.ShowNextButton = WizardControl.Status.No;
                wizardControl1.FinishButton.Enabled = false;
            }

            // The breakdown box is enabled only when prices are excluded. It is set Enabled first
            // so the uncheck is applied before the box is locked.
            if (this.rBBezCen.Checked) {
                this.chBbezRozpadu.Enabled = true;
            } else {
                this.chBbezRozpadu.Enabled = true;
                this.chBbezRozpadu.Checked = false;
                this.chBbezRozpadu.Enabled = false;
            }
        }


        private void nactiObjekty() {

            // The query joins the successor rows returned for the variant's tree root with their
            // mark and name.
            string strCommand = string.Format("select st.*, r_etapy_var.znacka, r_etapy_var.nazev  from r_etapy_var inner join dbo.uf_Nasledniky({0},12) st on (r_etapy_var.kod = st.k_vety)", this.varianta.KodRStrom);

            // The variant runs the query and returns the rows; only Tables[0] is read when
            // building the tree.
            DataSet ds = this.varianta.ProvedPrikazVracejiciData(strCommand);
            // The tree starts from KodRStrom, whose direct successors become the root nodes.
            this.vytvorStrom(null, ds, this.varianta.KodRStrom);

        }

        // vytvoøí TreeView
        private void vytvorStrom(System.Windows.Forms.TreeNode nodeParent, DataSet ds, int kPredch) {
            // Recursive: builds the children of nodeParent, or the roots when nodeParent is null,
            // and descends into each new node.
            System.Windows.Forms.TreeNodeCollection nodeCollection = this.treeView1.Nodes;
            if (nodeParent != null)
                nodeCollection = nodeParent.Nodes;

            // Children are the rows whose k_predch equals the parent's kod. The top call passes
            // the variant's KodRStrom, so its direct successors become roots.
            foreach (DataRow dr in ds.Tables[0].Select("k_predch = " + kPredch)) {
                string znacka = dr["znacka"].ToString().Trim();
                string nazev = dr["nazev"].ToString().Trim();
                // Example: znacka ' SO01 ' and nazev 'Most' give the node text 'SO01 - Most' after
                // trimming.
                TreeNode node = nodeCollection.Add(string.Format("{0} - {1}", znacka, nazev));
                // The Tag holds the object's kod. Finish writes it as kodobjektu and collects it
                // for the checks.
                node.Tag = dr["kod"];
                node.ImageIndex = (int)ImageListNew.Rozpocet;
                node.SelectedImageIndex = (int)ImageListNew.Rozpocet;
                // Every object starts checked, so by default the whole variant is exported.
                node.Checked = true;
                // The cast requires kod to come back as a boxed int; any other numeric type throws
                // here.
                this.vytvorStrom(node, ds, (int)dr["kod"]);

            }
        }

        /// <summary>
        /// While true, AfterCheck ignores check changes, so code can set many nodes without the
        /// cascade running for each of them.
        /// </summary>
        private bool _afterCheckBloked = false;

        private void buttonVse_Click(object sender, EventArgs e) {
            // The flag suppresses the AfterCheck cascade while the whole tree is set directly.
            this._afterCheckBloked = true; 
                foreach (TreeNode node in treeView1.Nodes) {
                node.Checked = true;
                // The flag stays set across the recursion, so each child change raises AfterCheck
                // only to be ignored.
                CheckUncheckSubNodes(node.Nodes, true);
            }
            this._afterCheckBloked = false;
        }

        private void buttonNic_Click(object sender, EventArgs e) {
            // Clears every node with the cascade suppressed, as the select-all handler does for
            // checking.
            this._afterCheckBloked = true;
            foreach (TreeNode node in treeView1.Nodes) {
                node.Checked = false;
                CheckUncheckSubNodes(node.Nodes, false);
            }
            this._afterCheckBloked = false;
        }

        private void buttonInverze_Click(object sender, EventArgs e) {
            this._afterCheckBloked = true;
                       foreach (TreeNode node in treeView1.Nodes) {
                // Each root is inverted, and its whole subtree then takes the root's new state.
                // Mixed subtrees therefore do not keep their individual inversions.
                bool b_temp = !node.Checked;
                node.Checked = b_temp;
                CheckUncheckSubNodes(node.Nodes, b_temp);
            }
            this._afterCheckBloked = false;
        }

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e) {
            // Setting Checked from code raises AfterCheck again. The flag stops those nested
            // events from cascading through parents and children.
            if (!_afterCheckBloked) {
                if (e.Node.Checked) {
                    _afterCheckBloked = true;
                    // Expands the node so that the newly checked descendants are visible.
                    e.Node.ExpandAll();
                    // Checking a node checks all its ancestors and all its descendants. Unchecking
                    // affects only the descendants, so parents stay checked.
                    AddParentNodes(e.Node);
                    CheckUncheckSubNodes(e.Node.Nodes, true);
                    _afterCheckBloked = false;
                } else {
                    _afterCheckBloked = true;
                    CheckUncheckSubNodes(e.Node.Nodes, false);
                    _afterCheckBloked = false;
                }
            }
        }

        /// <summary>
        /// Walks up to the root and checks each unchecked ancestor. Ancestors that are already
        /// checked are left alone, so no events are raised for them.
        /// </summary>
        private void AddParentNodes(TreeNode tn) {
            TreeNode node = tn.Parent;
            while (node != null) {
                if (!node.Checked)
                    node.Checked = true;
                node = node.Parent;
            }
        }

        /// <summary>
        /// Depth first. A node is assigned only when its state differs, but the recursion continues
        /// into its children either way, so a checked node with unchecked children is still brought
        /// into line.
        /// </summary>
        private void CheckUncheckSubNodes(TreeNodeCollection nodes, bool val) {
            foreach (TreeNode node in nodes) {
                if (node.Checked != val)
                    node.Checked = val;
                CheckUncheckSubNodes(node.Nodes, val);
            }
        }

        private void button2_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Applies the same breakdown rule as the load handler, based on rBBezCen rather than on
        /// this checkbox.
        /// </summary>
        private void chkBoxBezCen_CheckedChanged(object sender, System.EventArgs e) {
            if (this.rBBezCen.Checked) {
                this.chBbezRozpadu.Enabled = true;
            } else {
                this.chBbezRozpadu.Enabled = true;
                this.chBbezRozpadu.Checked = false;
                this.chBbezRozpadu.Enabled = false;
            }
        }
        #region zpracovani funkci na ukladani zaskrtnutek

        private void wizardPage1_PropertyChanged(Crownwood.Magic.Controls.TabPage page, Crownwood.Magic.Controls.TabPage.Property prop, object oldValue) {
        }


        #endregion

        private void ucAutoLookUpTextBox4_OnThreeDotButtonClick(object sender, EventArgs e) {

            // Collects the root names of the fixed local drives, used only by the PELDARIATS path
            // check below.
            System.IO.DriveInfo[] di = System.IO.DriveInfo.GetDrives();

            ArrayList disk = new ArrayList();

            foreach (System.IO.DriveInfo s in di) {
                if (s.DriveType == System.IO.DriveType.Fixed) { disk.Add(s.ToString()); }
            }

            // The dialog opens on the file name given to Init. Init2 leaves this empty.
            this.saveFileDialogExportRozpoctu.FileName = this.initFileName;
            if (this.transformace == AspeSdilene.Enums.Transformace.JKL) {
                this.saveFileDialogExportRozpoctu.Filter = StringResource.GetString("strSaveDialogFilterMMR");
            }

            DialogResult d_rslt = saveFileDialogExportRozpoctu.ShowDialog();


            // In this mode, a file name starting with a fixed local drive shows the strTSServer
            // message.
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.PELDARIATS) {
                bool bad = false;
                // The loop keeps reopening the dialog while the chosen name starts with a fixed
                // drive root. It ends on Cancel or on a name that matches none of them; 'bad' true
                // means the name passed.
                while (!bad && d_rslt == DialogResult.OK) {
                    bad = true;
                    foreach (object o in disk) {
                        if (this.saveFileDialogExportRozpoctu.FileName.StartsWith(((string)o))) {
                            MessageBox.Show(StringResource.GetString("strTSServer"), StringResource.GetString("strFromASPE9"), MessageBoxButtons.OK);
                            bad = false;
                            break;
                        }
                    }
                    if (!bad) {
                        d_rslt = saveFileDialogExportRozpoctu.ShowDialog();
                    }
                }
            }

            if (d_rslt == DialogResult.OK) {
                // The text box does not raise the refresh itself here, so Finish is re-evaluated
                // explicitly.
                ucAutoLookSoubor.AspeTextBox.Text = saveFileDialogExportRozpoctu.FileName;
                textBox1_TextChanged(null, null);
            }
        }

        private void rBSCeny_CheckedChanged(object sender, EventArgs e) {
            if (Nacitam)
                return;

            // When prices are forbidden, any attempt to choose them is reverted and nothing is
            // saved.
            if (BezCen) {
                rBBezCen.Checked = true;
                return;
            }

            // The choice is saved each time the user changes it, so the next export starts with
            // the same setting.
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("ExportCenyRozpocet", rBSCeny.Checked, false);

            // Breakdown removal is allowed only for exports without prices. Otherwise the box is
            // cleared before it is disabled.
            if (this.rBBezCen.Checked) {
                this.chBbezRozpadu.Enabled = true;
            } else {
                this.chBbezRozpadu.Enabled = true;
                this.chBbezRozpadu.Checked = false;
                this.chBbezRozpadu.Enabled = false;
            }
        }

        /// <summary>
        /// Stores whether classification is included. It runs on both check and uncheck of this
        /// radio, so the pair's current choice is always saved.
        /// </summary>
        private void rBVcetneZatrideni_CheckedChanged(object sender, EventArgs e) {
            if (this.Nacitam)
                return;

            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("ExportZatrRozpocet", rBVcetneZatrideni.Checked, false);
        }

        private void rBSKategoriemi_CheckedChanged(object sender, EventArgs e) {
            if (this.Nacitam)
                return;

            // Stores the category choice under ExportKategRozpocet, the key that Init reads back.
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("ExportKategRozpocet", rBSKategoriemi.Checked, false);
        }

        private void rbSeSkupiny_CheckedChanged(object sender, EventArgs e) {
            if (this.Nacitam)
                return;

            // Stores the group choice under ExportSkupinRozpocet, the key that Init reads back.
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("ExportSkupinRozpocet", rbSeSkupiny.Checked, false);
        }

        private void wizardControl1_Load(object sender, EventArgs e) {

        }
    }
}
