/*
 * Shows a one-page wizard that exports a budget variant, packaging the user's choices for the
 * server and saving the result to a file. Load builds a checkbox tree of objects and dodatky from
 * varianta.vratStromExportZBV(), shows option panels based on variant properties, and restores the
 * radio choices from the client configuration. The tree's AfterCheck handler spreads checks up and
 * down the tree, and it keeps Finish enabled only while a root is checked and a target path is
 * set; handler detaching and the priznak flag stop it from re-entering. Finish packs the options
 * and per-node export flags into a DataSet, runs the server's duplicity checks, and calls
 * exportujDodatky. It then unzips the first entry of the returned bytes into the chosen file. The
 * constructor flags fix the output format, which drives the file filter, the Transformace value
 * and the error text.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeServer.Interface;
using C1.Win.C1Command;
using System.Data;
using AspeClient.SdileneCtrls.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Drawing;
using AspeSdilene.Enums;
using NodeType = AspeSdilene.Enums.TYP_UZLU;

namespace AspeClient.modulZBV
{
    public class frmExportZBV : AspeBaseForm
    {
        /// <summary>
        /// Server-side variant object that supplies the tree, the variant properties, the duplicity
        /// checks and the export itself; it is set only by the five-argument constructor.
        /// </summary>
        private AspeServer.Interface.IVarianta varianta;
        /// <summary>
        /// Gets a two-column table in Load; Finish builds its own separate DataSet and does not use
        /// this one.
        /// </summary>
        private DataSet ds = new DataSet();
        /// <summary>
        /// Tags of checked nodes drawn in italic, which are the DODATEK rows. Finish rebuilds the
        /// list and passes it to exportujDodatky.
        /// </summary>
        private ArrayList vybraneDodatky = new ArrayList();
        /// <summary>
        /// Tags of every checked node, roots included, rebuilt on each Finish click and passed to
        /// both duplicity checks.
        /// </summary>
        private ArrayList ArrObjVybrane = new ArrayList();
        /// <summary>
        /// Variant property pouzivat_kateg_dod read in Load; together with
        /// ModulASPESpravce.ZBVskupiny it decides whether the categories panel is shown and whether
        /// the category duplicity check runs.
        /// </summary>
        private bool NoveZatrideni;
        /// <summary>
        /// ZBVSkupiny and ZBVSkupinySZ come from two separate variant properties; either one being
        /// true shows the groups panel and enables the group duplicity check.
        /// </summary>
        private bool ZBVSkupiny;
        private bool ZBVSkupinySZ;
        /// <summary>
        /// Output-format flags from the constructor. With more than one set, the filter and error
        /// text use the first true flag in the order xc4, teldarel, mmr, xdc, while the
        /// transformation uses the last.
        /// </summary>
        private bool jako_xc4;
        private bool jako_teldarel;
        private bool jako_mmr;
        private bool jako_xdc;
        /// <summary>
        /// True only while Load copies the configuration into the radio buttons, so that the
        /// CheckedChanged handlers do not write it back.
        /// </summary>
        private bool Nacitam = false;

        private System.ComponentModel.IContainer components;
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBbezRozpadu;
        private AspeClient.SdileneCtrls.Expander.AspePanel gBZatrideni;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBBezZatrideni;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBVcetneZatrideni;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelKategPOl;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBBezKategorii;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBSKategoriemi;
        private AspeClient.SdileneCtrls.Expander.AspePanel gBCeny;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBBezCen;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBSCeny;
        private System.Windows.Forms.GroupBox groupBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox3;
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
        private Panel panel1;
        private Button buttonVse;
        private Button buttonNic;
        private Button buttonInverze;
        private TreeView treeView1;
        /// <summary>
        /// likeTextBox holds the full target path. Load makes it read-only, so only the three-dot
        /// dialog fills it.
        /// </summary>
        public ucAutoLookUpTextBox ucAutoLookUpSoubor;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBBezKategDod;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBBezPOdrizPOl;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBBezZatrideni;
        private Label label1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chkBoxBezCen;
        private SaveFileDialog saveFileDialogExportRozpoctu;
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanelSkupiny;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbBezSkupiny;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbSeSkupiny;

        /// <summary>
        /// Sets up only the controls; varianta stays null and all four format flags stay false.
        /// </summary>
        public frmExportZBV()
        {
            InitializeComponent();
        }

        /// <summary>
        /// var is the variant to export. The four bools choose XC4, TELDAREL, MMR or XDC output,
        /// and the Aspe format is used when none is set.
        /// </summary>
        public frmExportZBV(AspeServer.Interface.IVarianta var, bool jako_xc4, bool jako_teldarel, bool jako_mmr, bool jako_xdc)
        {
            InitializeComponent();
            this.varianta = var;
            this.jako_xc4 = jako_xc4;
            this.jako_teldarel = jako_teldarel;
            this.jako_mmr = jako_mmr;
            this.jako_xdc = jako_xdc;
        }

        /// <summary>
        /// Clean up any resources being used.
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
        /// Designer layout of the single wizard page. Back and Next are hidden, so only Finish and
        /// Cancel act. The tree is sorted by node text, which sets the row order in the export
        /// table. Each radio pair wires CheckedChanged only on its "with" button; that button
        /// changes state whenever its partner does, so one handler sees every change. The tree's
        /// AfterCheck handler is not wired here; CheckAllNodes attaches it at the end of Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportZBV));
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanelSkupiny = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbBezSkupiny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbSeSkupiny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chBbezRozpadu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.gBZatrideni = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBBezZatrideni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBVcetneZatrideni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelKategPOl = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBBezKategorii = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBSKategoriemi = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.gBCeny = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBBezCen = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBSCeny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonVse = new System.Windows.Forms.Button();
            this.buttonNic = new System.Windows.Forms.Button();
            this.buttonInverze = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.ucAutoLookUpSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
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
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.saveFileDialogExportRozpoctu = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.aspePanelSkupiny.SuspendLayout();
            this.gBZatrideni.SuspendLayout();
            this.asPanelKategPOl.SuspendLayout();
            this.gBCeny.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.aspePanelSkupiny);
            this.wizardPage1.Controls.Add(this.chBbezRozpadu);
            this.wizardPage1.Controls.Add(this.gBZatrideni);
            this.wizardPage1.Controls.Add(this.asPanelKategPOl);
            this.wizardPage1.Controls.Add(this.gBCeny);
            this.wizardPage1.Controls.Add(this.aspePanel1);
            this.wizardPage1.Controls.Add(this.ucAutoLookUpSoubor);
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
            // 
            // aspePanelSkupiny
            // 
            resources.ApplyResources(this.aspePanelSkupiny, "aspePanelSkupiny");
            this.aspePanelSkupiny.BackColor = System.Drawing.Color.White;
            this.aspePanelSkupiny.Controls.Add(this.rbBezSkupiny);
            this.aspePanelSkupiny.Controls.Add(this.rbSeSkupiny);
            this.aspePanelSkupiny.HeaderHeight = 24;
            this.aspePanelSkupiny.HomeLocation = new System.Drawing.Point(568, 349);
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
            this.gBZatrideni.HomeLocation = new System.Drawing.Point(568, 143);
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
            // asPanelKategPOl
            // 
            resources.ApplyResources(this.asPanelKategPOl, "asPanelKategPOl");
            this.asPanelKategPOl.BackColor = System.Drawing.Color.White;
            this.asPanelKategPOl.Controls.Add(this.rBBezKategorii);
            this.asPanelKategPOl.Controls.Add(this.rBSKategoriemi);
            this.asPanelKategPOl.HeaderHeight = 24;
            this.asPanelKategPOl.HomeLocation = new System.Drawing.Point(568, 245);
            this.asPanelKategPOl.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelKategPOl.Name = "asPanelKategPOl";
            this.helpProvider.SetShowHelp(this.asPanelKategPOl, ((bool)(resources.GetObject("asPanelKategPOl.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelKategPOl, resources.GetString("asPanelKategPOl.ToolTipTitle"));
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
            this.gBCeny.HomeLocation = new System.Drawing.Point(568, 16);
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
            this.aspePanel1.Controls.Add(this.panel1);
            this.aspePanel1.Controls.Add(this.treeView1);
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(11, 16);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel1.Name = "aspePanel1";
            this.helpProvider.SetShowHelp(this.aspePanel1, ((bool)(resources.GetObject("aspePanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel1, resources.GetString("aspePanel1.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonVse);
            this.panel1.Controls.Add(this.buttonNic);
            this.panel1.Controls.Add(this.buttonInverze);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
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
            // buttonInverze
            // 
            resources.ApplyResources(this.buttonInverze, "buttonInverze");
            this.buttonInverze.Name = "buttonInverze";
            this.helpProvider.SetShowHelp(this.buttonInverze, ((bool)(resources.GetObject("buttonInverze.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonInverze, resources.GetString("buttonInverze.ToolTipTitle"));
            this.buttonInverze.Click += new System.EventHandler(this.buttonInverze_Click);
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
            // 
            // ucAutoLookUpSoubor
            // 
            resources.ApplyResources(this.ucAutoLookUpSoubor, "ucAutoLookUpSoubor");
            this.ucAutoLookUpSoubor.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookUpSoubor.ExpressionFilter = null;
            this.ucAutoLookUpSoubor.FirstBoxWidth = 150;
            this.ucAutoLookUpSoubor.Name = "ucAutoLookUpSoubor";
            this.ucAutoLookUpSoubor.ReadOnly = false;
            this.ucAutoLookUpSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookUpSoubor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpSoubor, ((bool)(resources.GetObject("ucAutoLookUpSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpSoubor, resources.GetString("ucAutoLookUpSoubor.ToolTipTitle"));
            this.ucAutoLookUpSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Soubor;
            this.ucAutoLookUpSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpSoubor_OnThreeDotButtonClick);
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
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.helpProvider.SetShowHelp(this.radioButton3, ((bool)(resources.GetObject("radioButton3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton3, resources.GetString("radioButton3.ToolTipTitle"));
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            this.helpProvider.SetShowHelp(this.radioButton4, ((bool)(resources.GetObject("radioButton4.ShowHelp"))));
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
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.SelectedIndex = 0;
            this.wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1});
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            // 
            // saveFileDialogExportRozpoctu
            // 
            this.saveFileDialogExportRozpoctu.DefaultExt = "xml";
            resources.ApplyResources(this.saveFileDialogExportRozpoctu, "saveFileDialogExportRozpoctu");
            // 
            // frmExportZBV
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl1);
            this.Name = "frmExportZBV";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmExportZBV_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            this.aspePanelSkupiny.ResumeLayout(false);
            this.aspePanelSkupiny.PerformLayout();
            this.gBZatrideni.ResumeLayout(false);
            this.gBZatrideni.PerformLayout();
            this.asPanelKategPOl.ResumeLayout(false);
            this.asPanelKategPOl.PerformLayout();
            this.gBCeny.ResumeLayout(false);
            this.gBCeny.PerformLayout();
            this.aspePanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The steps depend on one another. The tree must exist before CheckAllNodes, Nacitam must
        /// be true while the radios are restored, and the filter is set last, before the user can
        /// open the save dialog.
        /// </summary>
        private void frmExportZBV_Load(object sender, System.EventArgs e)
        {
            // Read-only so the path can only come from the save dialog, and the TextChanged hook
            // re-checks Finish whenever that path is set.
            ucAutoLookUpSoubor.likeTextBox.ReadOnly = true;
            ucAutoLookUpSoubor.likeTextBox.TextChanged += new EventHandler(likeTextBox_TextChanged);
            // Finish stays off until a path is chosen and at least one root is checked (see
            // likeTextBox_TextChanged).
            wizardControl1.FinishButton.Enabled = false;
            // This two-column table is separate from the one Finish sends to the server.
            ds.Tables.Add();
            ds.Tables[0].Columns.Add("kod_objektu");
            ds.Tables[0].Columns.Add("Exportovat");
            // Fills treeView1; when the server returns no tree, it shows a message and closes the
            // form.
            nactiStrom();

            //získá informaci, zda se budou exportovat kategorie dodatků
            object obj = varianta.VratVlastnost("pouzivat_kateg_dod");
            // A missing or non-bool property counts as false.
            NoveZatrideni = ((obj is bool) ? (bool)obj : false);
            //jedině v případě ZBV skupin nebo v novém zatření se zobrazí panel s kategoriemi při exportu v Aspe formátu
            if (SdileneObjekty.ModulASPESpravce.ZBVskupiny || NoveZatrideni)
            {
                asPanelKategPOl.Visible = true;
                // The panel caption comes from a resource string rather than from the designer.
                asPanelKategPOl.Text = StringResource.GetString("strKatPolZBV");
            }
            else
            {
                asPanelKategPOl.Visible = false;
            }


            //ziskani variabilni pro panel s kategoriemi
            obj = varianta.VratVlastnost("pouzivat_skupiny_dod");
            // Same rule as for NoveZatrideni: a missing or non-bool value counts as false.
            ZBVSkupiny = ((obj is bool) ? (bool)obj : false);

            obj = varianta.VratVlastnost("SZ_pouzivat_skupiny_dod");
            ZBVSkupinySZ = ((obj is bool) ? (bool)obj : false);

            // One panel serves both group properties, so either flag is enough to show it.
            if (ZBVSkupiny || ZBVSkupinySZ)
            {
                aspePanelSkupiny.Visible = true;
            }
            else
            {
                aspePanelSkupiny.Visible = false;
            }

            // Nacitam suppresses the CheckedChanged handlers while the radios are set from
            // configuration. Without it, restoring a value would write it straight back to the
            // configuration.
            Nacitam = true;

            // naplneni nastaveni z konfigurace
            // Export bez/s cenami
            obj = AspeClient.Tools.Konfigurace.VratKonfiguraci("ExportCenyRozpocetZBV", false);
            if (obj is bool)
            {
                // When the stored value is missing or not a bool, the default is "with prices".
                // Classification, categories and groups default to "without".
                if (Convert.ToBoolean(obj))
                {
                    rBSCeny.Checked = true;
                }
                else
                {
                    rBBezCen.Checked = true;
                }
            }
            else
            {
                rBSCeny.Checked = true;
            }

            // export Xc4 se bere pouze jako INI/Aspe (bez zatrídení a kategorií)
            if (jako_xc4)
            {
                // XC4 always exports without classification and categories. These radios are set
                // while Nacitam is true, so the forced values are not saved to the configuration.
                gBZatrideni.Visible = false;
                asPanelKategPOl.Visible = false;
                rBBezZatrideni.Checked = true;
                rBBezKategorii.Checked = true;
                // Moves the groups panel up to 143, the HomeLocation of the now hidden
                // classification panel, so no gap is left.
                aspePanelSkupiny.Location = new Point(568, 143);
            }
            else
            {
                //Export se zatříděním
                obj = AspeClient.Tools.Konfigurace.VratKonfiguraci("ExportZatrRozpocetZBV", false);
                if (obj is bool)
                {
                    if (Convert.ToBoolean(obj))
                    {
                        rBVcetneZatrideni.Checked = true;
                    }
                    else
                    {
                        rBBezZatrideni.Checked = true;
                    }
                }
                else
                {
                    rBBezZatrideni.Checked = true;
                }

                // export s kategoriemi
                obj = AspeClient.Tools.Konfigurace.VratKonfiguraci("ExportKategRozpocetZBV", false);
                if (obj is bool)
                {
                    if (Convert.ToBoolean(obj))
                    {
                        rBSKategoriemi.Checked = true;
                    }
                    else
                    {
                        rBBezKategorii.Checked = true;
                    }
                }
                else
                {
                    rBBezKategorii.Checked = true;
                }
            }

            //ziskani konfigurace pro skupiny
            obj = AspeClient.Tools.Konfigurace.VratKonfiguraci("ExportSkupinRozpocetZBV", false);
            if (obj is bool)
            {
                if (Convert.ToBoolean(obj))
                {
                    rbSeSkupiny.Checked = true;
                }
                else
                {
                    rbBezSkupiny.Checked = true;
                }
            }
            else
            {
                rbBezSkupiny.Checked = true;
            }

            // Cleared before any user interaction, so from here on each radio change is written to
            // the configuration.
            Nacitam = false;

            // zaskrtnuti vsech objektu
            CheckAllNodes(treeView1.Nodes);
            NastaveniFiltrSaveFilkeDialog();
        }

        /// <summary>
        /// Picks the first true flag in the order XC4, TELDAREL, MMR, XDC; with none set, the Aspe
        /// filter is used.
        /// </summary>
        private void NastaveniFiltrSaveFilkeDialog()
        {
            if (jako_xc4)
            {
                saveFileDialogExportRozpoctu.Filter = StringResource.GetString("strFilterXC4");
            }
            else if (jako_teldarel)
            {
                saveFileDialogExportRozpoctu.Filter = StringResource.GetString("strFilterTELDAREL");
            }
            else if (jako_mmr)
            {
                saveFileDialogExportRozpoctu.Filter = StringResource.GetString("strFilterMMR");
            }
            else if (jako_xdc)
            {
                saveFileDialogExportRozpoctu.Filter = StringResource.GetString("strFilterXDC");
            }
            else
            {
                saveFileDialogExportRozpoctu.Filter = StringResource.GetString("strFilterAspe");
            }
        }

        /// <summary>
        /// Runs when the path text changes, including when the save dialog fills it in.
        /// </summary>
        private void likeTextBox_TextChanged(object sender, EventArgs e)
        {
            // Finish requires a target path and at least one checked root. Checked children under
            // unchecked roots do not count.
            wizardControl1.FinishButton.Enabled = (KontrolaZaskrtlych() && (ucAutoLookUpSoubor.likeTextBox.Text != ""));
        }

        /// <summary>
        /// Flattens a subtree, depth first, into Tables[0] of the given set, with one row per node.
        /// Each checked node's Tag is added to ArrObjVybrane. Italic checked nodes are also added
        /// to vybraneDodatky. The column names must match the table that the caller builds.
        /// </summary>
        private void nactiObjektyDoDatasetu(TreeNode nd, DataSet ds)
        {
            foreach (TreeNode sNd in nd.Nodes)
            {
                DataRow dr = ds.Tables[0].NewRow();
                // For DODATEK rows the Tag is the k_vety key, for others it is kod. Both end up in
                // the same column.
                dr["kodobjektu"] = sNd.Tag;
                dr["exportovat"] = sNd.Checked;
                if (sNd.Checked)
                {
                    ArrObjVybrane.Add(sNd.Tag);
                    //přidejte informaci o tom, zda je daný záznam
                    //dodatkem nebo ne
                    if (sNd.NodeFont != null && sNd.NodeFont.Style == FontStyle.Italic)
                    {
                        vybraneDodatky.Add(sNd.Tag);
                    }
                }
                // The row is added before the recursion, so each node comes before its descendants
                // (depth-first pre-order).
                ds.Tables[0].Rows.Add(dr);
                nactiObjektyDoDatasetu(sNd, ds);
            }
        }

        private void nactiStrom()
        {
            // Each row of Tables[0] gives a node's depth (uroven), label parts (znacka, nazev),
            // type (k_typ_uzlu) and key (kod or k_vety).
            DataSet stromObjektu = varianta.vratStromExportZBV();
            if (stromObjektu != null)
            {
                // Building starts at row index 1 and rows before it are never read. The first node
                // taken becomes a root. "uroven" is the depth, and nd tracks the node that the
                // next deeper row attaches to.
                int uroven = (int)stromObjektu.Tables[0].Rows[1]["uroven"];
                // The label is "znacka - nazev" with znacka trimmed. A DBNull part becomes empty,
                // so a row with only nazev reads " - nazev".
                TreeNode nd = new TreeNode(((stromObjektu.Tables[0].Rows[1]["znacka"] == DBNull.Value) ? "" : ((string)stromObjektu.Tables[0].Rows[1]["znacka"]).Trim()) + " - " + ((stromObjektu.Tables[0].Rows[1]["nazev"] == DBNull.Value) ? "" : (string)stromObjektu.Tables[0].Rows[1]["nazev"]));
                // The type of this first row is not tested, so its Tag always comes from kod and
                // it keeps the default font.
                nd.Tag = (int)stromObjektu.Tables[0].Rows[1]["kod"];
                treeView1.Nodes.Add(nd);
                // Each later row is placed relative to nd and uroven, which the previous
                // iterations left behind.
                for (int i = 2; i < stromObjektu.Tables[0].Rows.Count; i++)
                {
                    TreeNode newNd = new TreeNode(((stromObjektu.Tables[0].Rows[i]["znacka"] == DBNull.Value) ? "" : ((string)stromObjektu.Tables[0].Rows[i]["znacka"]).Trim()) + " - " + ((stromObjektu.Tables[0].Rows[i]["nazev"] == DBNull.Value) ? "" : (string)stromObjektu.Tables[0].Rows[i]["nazev"]));
                    // Rows of type DODATEK are keyed by "k_vety", while other rows are keyed by
                    // "kod". The italic font is the only mark that later tells dodatky apart from
                    // objects when the selection is collected.
                    if ((NodeType)stromObjektu.Tables[0].Rows[i]["k_typ_uzlu"] == NodeType.DODATEK)
                    {
                        newNd.NodeFont = new Font(treeView1.Font.FontFamily, 8.25F, FontStyle.Italic);
                        newNd.Tag = (int)stromObjektu.Tables[0].Rows[i]["k_vety"];
                    }
                    else
                    {
                        newNd.Tag = (int)stromObjektu.Tables[0].Rows[i]["kod"];
                    }
                    // The depth walk works like this. Levels 1,2,3,2,1 give A > B > C, then D
                    // under A, then E as a new root. nd moves down to a new node only when the
                    // next row is deeper, so a leaf never becomes a parent.
                    if ((int)stromObjektu.Tables[0].Rows[i]["uroven"] > uroven)
                    {
                        // A deeper row always attaches to nd. For a jump of more than one level,
                        // uroven still takes the new depth.
                        nd.Nodes.Add(newNd);
                        uroven = (int)stromObjektu.Tables[0].Rows[i]["uroven"];
                        // The bound check keeps the look-ahead from reading past the last row.
                        if (stromObjektu.Tables[0].Rows.Count > i + 1 && (int)stromObjektu.Tables[0].Rows[i + 1]["uroven"] > uroven)
                        {
                            nd = newNd;
                        }
                    }
                    else if ((int)stromObjektu.Tables[0].Rows[i]["uroven"] == 1)
                    {
                        // A depth-1 row always starts a new root. This case is tested before the
                        // equality case, so consecutive depth-1 rows all become roots.
                        treeView1.Nodes.Add(newNd);
                        uroven = (int)stromObjektu.Tables[0].Rows[i]["uroven"];
                        nd = newNd;
                    }
                    else if ((int)stromObjektu.Tables[0].Rows[i]["uroven"] == uroven)
                    {
                        // Same depth as the previous row, so it is a sibling and shares the parent
                        // nd.
                        nd.Nodes.Add(newNd);
                        if (stromObjektu.Tables[0].Rows.Count > i + 1 && (int)stromObjektu.Tables[0].Rows[i + 1]["uroven"] > uroven)
                        {
                            nd = newNd;
                        }
                    }
                    else if ((int)stromObjektu.Tables[0].Rows[i]["uroven"] < uroven)
                    {
                        // The code climbs one parent per level of depth dropped. This assumes
                        // consecutive rows never skip a level when going deeper; otherwise the
                        // count of Parent steps would not match the depth.
                        do
                        {
                            nd = nd.Parent;
                            uroven--;
                        }
                        while ((int)stromObjektu.Tables[0].Rows[i]["uroven"] < uroven);
                        // After the climb, nd is the parent for this depth. With levels 1,2,3,3,2,
                        // the last row climbs once from B to A and is added under A.
                        nd.Nodes.Add(newNd);
                        if (stromObjektu.Tables[0].Rows.Count > i + 1 && (int)stromObjektu.Tables[0].Rows[i + 1]["uroven"] > uroven)
                        {
                            nd = newNd;
                        }
                    }
                }
            }
            else
            {
                // An empty result closes the dialog as cancelled from inside Load.
                MessageBox.Show(StringResource.GetString("strNoData"), StringResource.GetString("strAspe"));
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        private void wizardControl1_CancelClick(object sender, System.EventArgs e)
        {
            // The result is set after Close; it still ends as Cancel for a modal caller.
            this.Close();
            this.DialogResult = DialogResult.Cancel;
        }

        public void CheckAllNodes(TreeNodeCollection nodes)
        {
            // The AfterCheck handler is detached so that bulk changes skip the per-node parent and
            // child propagation.
            treeView1.AfterCheck -= new TreeViewEventHandler(treeView1_BeforeCheck);
            foreach (TreeNode nd in nodes)
            {
                // The handler is detached, so this assignment does not cascade; CheckChildren sets
                // the descendants explicitly.
                nd.Checked = true;
                CheckChildren(nd, true);
            }
            treeView1.AfterCheck += new TreeViewEventHandler(treeView1_BeforeCheck);
        }

        public void UncheckAllNodes(TreeNodeCollection nodes)
        {
            treeView1.AfterCheck -= new TreeViewEventHandler(treeView1_BeforeCheck);
            foreach (TreeNode nd in nodes)
            {
                nd.Checked = false;
                // Same as CheckAllNodes, with every node unchecked.
                CheckChildren(nd, false);
            }
            treeView1.AfterCheck += new TreeViewEventHandler(treeView1_BeforeCheck);
        }

        public void InvertAllNodes(TreeNodeCollection nodes)
        {
            treeView1.AfterCheck -= new TreeViewEventHandler(treeView1_BeforeCheck);
            bool val;
            // Each root is inverted, and its whole subtree is then forced to the root's new state.
            // Children are not inverted one by one.
            foreach (TreeNode nd in treeView1.Nodes)
            {
                val = !nd.Checked;
                nd.Checked = val;
                CheckUncheckSubNodes(nd.Nodes, val);
            }
            treeView1.AfterCheck += new TreeViewEventHandler(treeView1_BeforeCheck);
        }

        /// <summary>
        /// Assigns only when the state differs, so nodes already in the target state are not
        /// touched. The recursion still visits every descendant.
        /// </summary>
        private void CheckUncheckSubNodes(TreeNodeCollection nodes, bool val)
        {
            foreach (TreeNode nd in nodes)
            {
                if (nd.Checked != val)
                {
                    nd.Checked = val;
                }
                CheckUncheckSubNodes(nd.Nodes, val);
            }
        }

        /// <summary>
        /// Starts true so that the first user check is propagated; CheckChildren(node, bool) clears
        /// it while it cascades.
        /// </summary>
        bool priznak = true;
        /// <summary>
        /// priznak is cleared and then set to true again at the end of every call, including nested
        /// ones. So after a nested call returns, the flag is already true for the remaining
        /// siblings of the outer loop.
        /// </summary>
        private void CheckChildren(TreeNode rootNode, bool isChecked)
        {
            priznak = false;
            foreach (TreeNode node in rootNode.Nodes)
            {
                // Recurses before setting the node, so the deepest nodes get their state first.
                CheckChildren(node, isChecked);
                node.Checked = isChecked;
            }
            priznak = true;
        }
        /// <summary>
        /// Toggles each descendant on its own, deepest first, instead of forcing one value as
        /// InvertAllNodes does.
        /// </summary>
        private void CheckChildren(TreeNode rootNode)
        {
            foreach (TreeNode node in rootNode.Nodes)
            {
                CheckChildren(node);
                node.Checked = !node.Checked;
            }
        }

        /// <summary>
        /// Check, uncheck and invert act on the whole tree with the AfterCheck handler detached.
        /// </summary>
        private void buttonVse_Click(object sender, System.EventArgs e)
        {
            CheckAllNodes(treeView1.Nodes);
        }

        private void buttonNic_Click(object sender, System.EventArgs e)
        {
            UncheckAllNodes(treeView1.Nodes);
        }

        private void buttonInverze_Click(object sender, System.EventArgs e)
        {
            InvertAllNodes(treeView1.Nodes);
        }

        /// <summary>
        /// Builds the settings DataSet, collects the selection, runs the duplicity checks, then
        /// exports and writes the file. An early return leaves the dialog open.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            DataSet nastaveni = new DataSet();
            // Tables[0] must be "objekty", because nactiObjektyDoDatasetu writes to Tables[0] of
            // the set it is given.
            DataTable objekty = nastaveni.Tables.Add("objekty");
            objekty.Columns.Add("kodobjektu", typeof(int));
            objekty.Columns.Add("exportovat", typeof(bool));
            DataTable opts = nastaveni.Tables.Add("nastaveni");
            opts.Columns.Add("bez_cen", typeof(bool));
            opts.Columns.Add("jmeno_souboru", typeof(string));
            opts.Columns.Add("export_transformace", typeof(Transformace));
            opts.Columns.Add("bez_rozpadu", typeof(bool));
            opts.Columns.Add("bez_zatrideni", typeof(bool));
            opts.Columns.Add("bez_kateg_dod", typeof(bool));
            opts.Columns.Add("bez_skupiny_dod", typeof(bool));
            DataRow drNast = opts.NewRow();
            // The settings table holds exactly one row. It is added before its fields are filled,
            // which works because a DataRow is a reference.
            opts.Rows.Add(drNast);
            // True when "without prices" is chosen.
            drNast["bez_cen"] = rBBezCen.Checked;
            // Only the base name with ".xml" goes to the server. The bytes returned are written to
            // the full path that the user chose, with its own extension.
            drNast["jmeno_souboru"] = Path.GetFileNameWithoutExtension(ucAutoLookUpSoubor.likeTextBox.Text) + ".xml";
            drNast["bez_zatrideni"] = rBBezZatrideni.Checked;
            // The rBSCeny handler clears this box when the user switches to "with prices".
            drNast["bez_rozpadu"] = chBbezRozpadu.Checked;

            //ukládám nastavení pro export kategorií v případě nového zatřídění nebo zbv skupin
            if (asPanelKategPOl.Visible == true)
            {
                if (SdileneObjekty.ModulASPESpravce.ZBVskupiny || NoveZatrideni)
                {
                    drNast["bez_kateg_dod"] = rBBezKategorii.Checked;
                }
                else
                {
                    drNast["bez_kateg_dod"] = true;
                }
            }
            else
            {
                drNast["bez_kateg_dod"] = true;
            }

            //ukládám nastavení pro export skupin v případě skupin
            if (aspePanelSkupiny.Visible == true)
            {
                if (ZBVSkupiny || ZBVSkupinySZ)
                {
                    drNast["bez_skupiny_dod"] = rbBezSkupiny.Checked;
                }
                else
                {
                    drNast["bez_skupiny_dod"] = true;
                }
            }
            else
            {
                drNast["bez_skupiny_dod"] = true;
            }

            // Each later flag overwrites the earlier one, so if several are true XDC wins. The
            // filter in NastaveniFiltrSaveFilkeDialog picks the first true flag instead, in the
            // order XC4, TELDAREL, MMR, XDC.
            drNast["export_transformace"] = Transformace.Aspe;
            if (jako_xc4)
            {
                drNast["export_transformace"] = Transformace.XC4;
            }
            if (jako_teldarel)
            {
                drNast["export_transformace"] = Transformace.TELDAREL;
            }
            if (jako_mmr)
            {
                drNast["export_transformace"] = Transformace.MMR;
            }
            if (jako_xdc)
            {
                drNast["export_transformace"] = Transformace.XDC;
            }


            // The lists are reset so that repeated Finish clicks, after a duplicity warning, do
            // not collect the same Tags twice.
            ArrObjVybrane = new ArrayList();
            vybraneDodatky = new ArrayList();

            // Roots are handled here and their descendants in nactiObjektyDoDatasetu. Both write
            // into the "objekty" table, because it is Tables[0] of nastaveni.
            foreach (TreeNode nd in treeView1.Nodes)
            {
                // Root rows are added here in the tree's sorted order, and each root comes before
                // its subtree.
                DataRow dr = objekty.NewRow();
                dr["kodobjektu"] = nd.Tag;
                dr["exportovat"] = nd.Checked;
                if (nd.Checked)
                {
                    ArrObjVybrane.Add(nd.Tag);

                    if (nd.NodeFont != null && nd.NodeFont.Style == FontStyle.Italic)
                    {
                        vybraneDodatky.Add(nd.Tag);
                    }
                }
                objekty.Rows.Add(dr);

                // Passing nastaveni makes the child rows go into "objekty" rather than into the
                // form's ds field.
                nactiObjektyDoDatasetu(nd, nastaveni);
            }

            //kontrola dupl. kategorii
            if (asPanelKategPOl.Visible == true)
            {
                // The category duplicity check runs only under NoveZatrideni, even when the panel
                // is shown because of ZBVskupiny alone.
                if (NoveZatrideni)
                {
                    // Because of short-circuiting, the server is asked only when "with categories"
                    // is selected.
                    if (rBSKategoriemi.Checked && varianta.JeduplicityKategorii(ArrObjVybrane))
                    {
                        MessageBox.Show(StringResource.GetString("strExportDuplKateg"), StringResource.GetString("strAspe"), MessageBoxButtons.OK);
                        this.Cursor = Cursors.Default;
                        // DialogResult is still unset at this point, so returning keeps the modal
                        // dialog open and the user can change the selection.
                        return;
                    }
                }
            }


            //kontrola dupl. skupin
            if (aspePanelSkupiny.Visible == true)
            {
                if (ZBVSkupiny || ZBVSkupinySZ)
                {
                    // Same pattern for groups: the server is asked only when "with groups" is
                    // selected.
                    if (rbSeSkupiny.Checked && varianta.JeduplicitySkupin(ArrObjVybrane))
                    {
                        MessageBox.Show(StringResource.GetString("strExportDuplSkupin"), StringResource.GetString("strAspe"), MessageBoxButtons.OK);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
            }

            string chyby = string.Empty;
            // The result is set to OK before the export, so it stays OK even when the export
            // returns no data and only the error box is shown.
            this.DialogResult = DialogResult.OK;
            // The full path chosen in the save dialog, extension included.
            string soubor = ucAutoLookUpSoubor.likeTextBox.Text;
            // A null or empty array means failure; chyby then carries the server's messages for
            // the error dialog.
            byte[] data = varianta.exportujDodatky(nastaveni, false, out chyby, vybraneDodatky);
            // Only a non-empty array is treated as success.
            if (data != null && data.Length > 0)
            {
                // ms1 wraps the zipped bytes from the server; ms2 receives the content of the
                // first entry.
                MemoryStream ms1 = new MemoryStream(data);
                // File.Create overwrites an existing file at that path.
                FileStream ms2 = File.Create(soubor);

                this.odzipuj(ms1, ms2);

                ms2.Close();
                ms1.Close();

                // The success message names the full path that was written.
                MessageBox.Show(string.Format(StringResource.GetString("strExpInFile"), soubor), StringResource.GetString("strAspe"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MsgBoxError msg = null;
                // Chooses the title by the same precedence as the file filter. Only the XDC case
                // passes true as the last argument.
                if (jako_xc4)
                {
                    msg = new MsgBoxError("Aspe", StringResource.GetString("strExportXC4Neproveden"), StringResource.GetString("strExportKontrolaErr") + Environment.NewLine + chyby, false);
                }
                else if (jako_teldarel)
                {
                    msg = new MsgBoxError("Aspe", StringResource.GetString("strExportTELDARELNeproveden"), StringResource.GetString("strExportKontrolaErr") + Environment.NewLine + chyby, false);
                }
                else if (jako_mmr)
                {
                    msg = new MsgBoxError("Aspe", StringResource.GetString("strExportMMRNeproveden"), StringResource.GetString("strExportKontrolaErr") + Environment.NewLine + chyby, false);
                }
                else if (jako_xdc)
                {
                    msg = new MsgBoxError("Aspe", StringResource.GetString("strExportXDCNeproveden"), StringResource.GetString("strExportKontrolaErr") + Environment.NewLine + chyby, true);
                }
                else
                {
                    msg = new MsgBoxError("Aspe", StringResource.GetString("strExportAspeNeproveden"), StringResource.GetString("strExportKontrolaErr") + Environment.NewLine + chyby, false);
                }
                // The form closes after this dialog because DialogResult was already set to OK.
                msg.ShowDialog();
            }
        }

        /// <summary>
        /// Writes the uncompressed contents of the first zip entry only, in 2048-byte chunks, until
        /// Read returns 0. Any further entries are ignored. The source stream is rewound first
        /// because it may not be at position 0. The method always returns true.
        /// </summary>
        private bool odzipuj(Stream ms1, Stream ms2)
        {
            ms1.Seek(0, SeekOrigin.Begin);

            using (ZipInputStream zipInputStr1 = new ZipInputStream(ms1))
            {
                int size1 = 2048;
                byte[] data1 = new byte[2048];

                // Moves the stream to the start of the first entry's data; later entries are never
                // reached.
                ZipEntry theEntry = zipInputStr1.GetNextEntry();

                while (true)
                {
                    // Read returns decompressed bytes of the current entry and 0 at its end, which
                    // ends the loop.
                    size1 = zipInputStr1.Read(data1, 0, data1.Length);
                    if (size1 > 0)
                    {
                        ms2.Write(data1, 0, size1);
                    }
                    else
                    {
                        break;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Only the top-level nodes are inspected.
        /// </summary>
        private bool KontrolaZaskrtlych()
        {
            // ORs every root's state without stopping early. An empty tree gives false.
            bool vys = false;
            foreach (TreeNode nd in treeView1.Nodes)
            {
                vys = vys | nd.Checked;
            }
            return vys;
        }

        /// <summary>
        /// Sets each child before descending into it, and recurses only into nodes that have
        /// children.
        /// </summary>
        void CheckTreeViewNode(TreeNode node, bool isChecked)
        {
            foreach (TreeNode childNode in node.Nodes)
            {
                childNode.Checked = isChecked;
                if (childNode.Nodes.Count > 0)
                {
                    // If the current node has child nodes, call the CheckTreeViewNode method recursively.
                    this.CheckTreeViewNode(childNode, isChecked);
                }
            }
        }

        private void rBSCeny_CheckedChanged(object sender, System.EventArgs e)
        {
            if (Nacitam)
                return;
            // Every user change is persisted at once, not when the export is confirmed.
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("ExportCenyRozpocetZBV", rBSCeny.Checked, false);
            // Choosing "with prices" clears and disables chBbezRozpadu. It is enabled for the
            // moment so that it can be unchecked first. It is usable only when exporting without
            // prices.
            if (rBBezCen.Checked)
            {
                chBbezRozpadu.Enabled = true;
            }
            else
            {
                // Enabled first so that the following uncheck takes effect before the box is
                // disabled again.
                chBbezRozpadu.Enabled = true;

                chBbezRozpadu.Checked = false;
                chBbezRozpadu.Enabled = false;
            }
        }
        /// <summary>
        /// ridi nastaveni pro volbu exportu s/bez zatřídění
        /// </summary>
        private void rBVcetneZatrideni_CheckedChanged(object sender, System.EventArgs e)
        {
            if (Nacitam)
                return;
            // The handler fires on both check and uncheck, so the stored bool always matches the
            // "with classification" radio; choosing "without" stores false.
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("ExportZatrRozpocetZBV", rBVcetneZatrideni.Checked, false);
        }
        /// <summary>
        /// ridi export kategorii
        /// </summary>
        private void rBSKategoriemi_CheckedChanged(object sender, System.EventArgs e)
        {
            if (Nacitam)
                return;
            // Stores true for "with categories" and false for "without".
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("ExportKategRozpocetZBV", rBSKategoriemi.Checked, false);
        }
        /// <summary>
        /// export skupin
        /// </summary>
        private void rbSeSkupiny_CheckedChanged(object sender, System.EventArgs e)
        {
            if (Nacitam)
                return;
            // Stores true for "with groups" and false for "without".
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("ExportSkupinRozpocetZBV", rbSeSkupiny.Checked, false);
        }
        /// <summary>
        /// Sets Checked on every ancestor of the node, up to the root. The node itself is left as
        /// it is.
        /// </summary>
        private void checkNahoru(bool isChecked, TreeNode e)
        {
            // Each assignment would raise AfterCheck; the only caller detaches the handler first.
            TreeNode prodel = e;

            while (prodel.Parent != null)
            {
                prodel.Parent.Checked = isChecked;
                prodel = prodel.Parent;
            }
        }
        /// <summary>
        /// Despite its name, this runs on AfterCheck, so e.Node.Checked already holds the new
        /// state. It detaches itself while it sets Checked on other nodes; otherwise each of those
        /// changes would re-enter this handler. The handler must be reattached at the end on every
        /// path, and Finish is re-evaluated after each user check.
        /// </summary>
        private void treeView1_BeforeCheck(object sender, TreeViewEventArgs e)
        {
            // Paired with the += at the end; every path through the method reaches it.
            treeView1.AfterCheck -= new TreeViewEventHandler(treeView1_BeforeCheck);
            // priznak is false while CheckChildren(node, bool) is cascading. This skips the
            // propagation logic during that cascade.
            if (priznak)
            {
                #region ACVeJeInside
                // Checking or unchecking a root always cascades to its whole subtree.
                if (e.Node.Parent == null && e.Node.Checked)
                {

                    // Checking a root checks every descendant, and unchecking it clears them.
                    CheckChildren(e.Node, true);
                }
                else if (e.Node.Parent == null && !e.Node.Checked)
                {

                    CheckChildren(e.Node, false);
                }
                else if (e.Node.Nodes.Count == 0 && e.Node.Checked)
                {

                    // Checking a leaf checks every ancestor, so its root becomes checked and
                    // Finish can turn on.
                    checkNahoru(true, e.Node);
                }
                else if (e.Node.Nodes.Count == 0 && !e.Node.Checked)
                {

                    // A leaf was unchecked. Walk upward and uncheck each parent whose children are
                    // now all unchecked. Stop at the first parent that still has a checked child.
                    // For example, unchecking the last checked leaf under B, where B is under A,
                    // unchecks B. It then unchecks A only if A has no other checked child.
                    TreeNode Realnode = e.Node;

                    // The root cases are handled above, so Realnode.Parent is never null on the
                    // first pass.
                    do
                    {
                        bool odzaskrtni = true;
                        foreach (TreeNode snode in Realnode.Parent.Nodes)
                        {
                            if (snode.Checked == true)
                            {
                                odzaskrtni = false;
                                break;
                            }
                        }
                        if (odzaskrtni)
                        {
                            Realnode.Parent.Checked = false;
                            Realnode = Realnode.Parent;
                        }
                        else
                            break;
                    }
                    while (Realnode.Parent != null);
                }
                // Re-evaluated after each user check, so unchecking the last root turns Finish
                // off.
                wizardControl1.FinishButton.Enabled = (KontrolaZaskrtlych() && (ucAutoLookUpSoubor.likeTextBox.Text != ""));
                #endregion
            }
            treeView1.AfterCheck += new TreeViewEventHandler(treeView1_BeforeCheck);
        }

        private void ucAutoLookUpSoubor_OnThreeDotButtonClick(object sender)
        {
            // DriveInfo.ToString() gives the drive name, which is used as a path prefix below.
            DriveInfo[] dI_s = DriveInfo.GetDrives();
            ArrayList al = new ArrayList();
            foreach (DriveInfo dI in dI_s)
            {
                if (dI.DriveType == DriveType.Fixed)
                {
                    al.Add(dI.ToString());
                }
            }

            // Fixed drive roots, for example "C:\", are collected before the dialog opens.
            System.Windows.Forms.DialogResult open1 = saveFileDialogExportRozpoctu.ShowDialog();

            // This check runs only when the PELDARIATS flag is set; otherwise the first dialog
            // result is used as it is.
            if (SdileneObjekty.ModulASPESpravce.PELDARIATS)
            {
                //int2 zákaz exportu do C:\
                bool doLoop = false;
                // With PELDARIATS set, any path on a local fixed drive is refused and the dialog is
                // shown again. The loop ends when the user picks another location or cancels.
                while (doLoop == false && open1 == DialogResult.OK)
                {
                    doLoop = true;
                    foreach (string item in al)
                    {
                        // The prefix test uses string.StartsWith on the path exactly as the dialog
                        // returned it.
                        if (saveFileDialogExportRozpoctu.FileName.StartsWith(item))
                        {
                            MessageBox.Show(StringResource.GetString("strTSServer"),StringResource.GetString("strAspe"),MessageBoxButtons.OK);
                            doLoop = false;
                            break;
                        }
                    }
                    if (doLoop == false)
                    {
                        // Reopens the dialog; a cancel here ends the loop and leaves the path
                        // unchanged.
                        open1 = saveFileDialogExportRozpoctu.ShowDialog();
                    }
                }
            }
            if (open1 == DialogResult.OK)
            {
                // Setting Text raises TextChanged, which re-evaluates Finish.
                ucAutoLookUpSoubor.likeTextBox.Text = saveFileDialogExportRozpoctu.FileName;
            }
        }
    }
}
