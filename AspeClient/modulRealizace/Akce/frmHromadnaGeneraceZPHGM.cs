/*
 * Guides the user through a four-page wizard that creates statements in bulk for the objects of
 * one project variant. Page index 0 shows the variant's objects as a check-box tree. The colours
 * and fonts set while the tree is built decide what may be checked, and Next copies the checked
 * nodes into VybraneObjekty. Page index 1 rebuilds the grid flex from those objects and their
 * items, where done and billed quantities are set per row, by one percentage or target price, or
 * to each item's whole remainder. Entering page index 2 turns the checked grid rows into the
 * tables of dsVytvorZP, and leaving it creates one header with its items per summary row on the
 * server and lists them on the last page. Shared fields such as Cena, INDEX, Menim and the stored
 * old box values tie the handlers together, so their call order matters.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using AspeClient.Tools;
using AspeServer.Interface;
using Crownwood.Magic.Controls;
using C1.Win.C1FlexGrid;
using AspeShared;
using AspeShared.Dodatky;
using Crownwood.Magic.Menus;
using AspeClient.modulAspe;
using AspeClient.modulRealizace;
using AspeClient.modulRealizace.Controls;
using StringResource = AspeClient.modulRealizace.Controls.StringResource;

namespace AspeClient.modulRealizace.Akce
{
    /// <summary>
    /// Uses errorProvider, helpProvider and toolTip in InitializeComponent without declaring them,
    /// so they come from AspeBaseForm. Every page reads state that the constructor sets up through
    /// Init.
    /// </summary>
    public class frmHromadnaGeneraceZPHGM : AspeClient.Tools.AspeBaseForm
    {
        private WizardControl wizardControl1;
        private WizardPage wizardPage4;
        private WizardPage wizardPage1;
        private Panel panel1;
        private TreeView treeView1;
        private Button button5;
        private Button button4;
        private WizardPage wizardPage2;
        private WizardPage wizardPage3;
        private Panel panel2;
        private GroupBox groupBox3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private SdileneCtrls.C1Ex.C1ExTextBox c1BCena;
        private SdileneCtrls.C1Ex.C1ExTextBox c1TBProcento;
        private GroupBox groupBox2;
        private CheckBox radioButton2;
        private CheckBox radioButton1;
        private GroupBox groupBox1;
        private SdileneCtrls.C1Ex.C1ExTextBox tBKork;
        private SdileneCtrls.C1Ex.C1ExTextBox tBKoncoveCislo;
        private TextBox TbRok;
        private TextBox tbMesic;
        private TextBox tBNazevZP;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private ImageList IMGO;
        private Button btnInverze;
        private Button btnNic;
        private Button btnVSECHNO;
        private C1.Win.C1FlexGrid.C1FlexGrid flex;
        private System.Windows.Forms.Label lblVarianta;
        private System.Windows.Forms.Label lblStavba;
        private System.Windows.Forms.RichTextBox richTextBox1;
        /// <summary>
        /// Decimal places for Znacky.Round5. zaokr_mnrozp rounds mnozstvi, mnozstvi_obd and
        /// mnozstvi_provedeno, zaokr_mncerp rounds provedeno and fakturovano, zaokr_JOC rounds the
        /// unit price, and zaokr_cenaCerp rounds every price total. All five are read once in the
        /// constructor.
        /// </summary>
        private int zaokr_mnrozp;
        private int zaokr_mncerp;
        private int zaokr_JOC;
        private int zaokr_CenaRozp;
        private int zaokr_cenaCerp;
        /// <summary>
        /// Set by Init. IVar is the variant the wizard works on, and IReal supplies the item data
        /// for the grid.
        /// </summary>
        private IVarianta IVar = null;
        private ImodulRealizace IReal = null;
        /// <summary>
        /// One row per checked tree node. It is emptied and refilled on each Next from page index
        /// 0. KonfiguraceFlex turns each row into a level-0 grid row and keeps the row itself as
        /// that grid row's UserData, so later writes to Checked land here.
        /// </summary>
        DataTable VybraneObjekty = null;
        private int kodRSTROM = -1;
        /// <summary>
        /// Running price total. NastavProcentoNaPolozce only adds to it, so a caller that wants a
        /// total, or one row's price alone, resets it to 0 first.
        /// </summary>
        private decimal Cena;


        /// <summary>
        /// Used only to fetch default records for new statement headers and their items.
        /// </summary>
        private AspeServer.Interface.ImodulAspe _IASPE;
        /// <summary>
        /// Object rows of the variant. Each tree node's Tag is one of these rows, so checkPuv and
        /// checkUziv written through a node change this table. VytvareniAUlozeniZP also looks up an
        /// object's k_kod and k_predch here by its kod.
        /// </summary>
        private DataSet dsObjekty = new DataSet();
        /// <summary>
        /// Item rows for the grid, loaded when page index 1 is built. Rows are linked by k_predch:
        /// an item points at its object's k_kod, and a sub-item at its item's kod.
        /// </summary>
        DataSet dsZobraz = null;

        /// <summary>
        /// Both start as today. Init replaces them with the variant's dates when those are set.
        /// DatumDo then gives the default month and year on page index 1, and the issue date and
        /// period of every saved statement.
        /// </summary>
        DateTime DatumOd = System.DateTime.Today;
        DateTime DatumDo = System.DateTime.Today;
        /// <summary>
        /// Ancestors that NactiObjekty unchecked because a descendant is red. NactiUpravObjekty
        /// checks their children afterwards. Nothing in this form clears the list.
        /// </summary>
        private ArrayList ArrTn = new ArrayList();
        /// <summary>
        /// Guard flag. While it is true, treeView1_BeforeCheck returns at once, so checks set in
        /// code are neither refused nor spread to ancestors and children. The code that sets it
        /// turns it off again at the end.
        /// </summary>
        private bool Menim = false;
        /// <summary>
        /// Index of the last grid row written. KonfiguraceFlex resets it to 0, the header row, and
        /// every appended row increments it. Nested NactiPolozky calls therefore continue from
        /// where the previous call stopped.
        /// </summary>
        private int INDEX = 0;

        /// <summary>
        /// Last price and percentage applied to the rows. The Validated handlers recalculate only
        /// when the box differs from these. KonfiguraceFlex, NastavProcento and c1BCena_Validated
        /// keep them in step with the boxes.
        /// </summary>
        private decimal StaraCena = 0;
        private decimal StareProcento = 100;
        private C1.Win.C1FlexGrid.C1FlexGrid flexPrehled;
        /// <summary>
        /// Cell value captured in flex_BeforeEdit for the four editable quantity and percentage
        /// columns. flex_AfterEdit recalculates only when the cell now holds something else, so
        /// entering and leaving a cell unchanged keeps the dependent cells.
        /// </summary>
        decimal PuvodniHodnota = 0;

        /// <summary>
        /// Read only in NastavProcento. While it is true, the computed total is written neither to
        /// the price box nor to StaraCena.
        /// </summary>
        bool zmenaCeny = false;
        /// <summary>
        /// Tables ZP, with one header per checked object, and PolozkyZP, with its items. They are
        /// rebuilt on each entry to page index 2 and read when saving. Items point to their header
        /// through k_zjist_prot, which matches the header's temporary negative kodZP.
        /// </summary>
        DataSet dsVytvorZP;

        

        /// <summary>
        /// Lines shown on the last page, one per saved statement and one per saved item, appended
        /// by VytvareniAUlozeniZP.
        /// </summary>
        ArrayList VyslednyLog = new System.Collections.ArrayList();

        #region Konfigurace
        /// <summary>
        /// One column of a saved grid layout. ZjistiKonfiguraciGirdu produces a list of these, and
        /// NactiConfiguraciGridu rebuilds columns from one. id becomes the column Name by which the
        /// code addresses cells, and iSirkaSloupce becomes the width.
        /// </summary>
        [Serializable()]
        struct SloupecGridu
        {
            public string nazev_sloupce;
            public string id;
            public int iSirkaSloupce;
            public TextAlignEnum TextAlign;
            public System.Type DataType;
            public bool visible;
        }
        /// <summary>
        /// Result of the last NactiConfiguraciGridu call. Each call overwrites it, so callers read
        /// it right after loading.
        /// </summary>
        bool ConfigSucc = false;
        /// <summary>
        /// True only while NactiConfiguraciGridu runs.
        /// </summary>
        bool nacitaSeKonfigurace = false;
        #endregion
        /// <summary>
        /// Raw object returned by Konfigurace for the last grid loaded. It is null when nothing was
        /// found or reading failed.
        /// </summary>
        object obj_konfig = null;
    

        /// <summary>
        /// Reads the rounding precision for quantities, unit prices and total prices from the
        /// project. Every calculation in the grid uses these values.
        /// </summary>
        public frmHromadnaGeneraceZPHGM(IVarianta _iVar, ImodulRealizace IM, ImageList img, AspeServer.Interface.ImodulAspe IASPE)
        {
            // Must run first, since Init and the reads below use controls created here.
            InitializeComponent();

            // The same image list feeds the tree and the grid rows. Index 1 marks objects and
            // index 3 marks items.
            treeView1.ImageList = img;
            IMGO = img;
            _IASPE = IASPE;
            // Builds the object tree and reads the variant's dates and tree code. The project
            // whose precisions are read next is the variant's Parent, cast to IZakazka.
            Init(_iVar, IM);

            // Precision values that are DBNull come back from VratJakoIntIDBnull as 0.
            DataSet DS = ((IZakazka)_iVar.Parent).VratVlastnosti(new string[] { "pocet_des_celk_oc_pr", "pocet_des_celk_oc_pr_cerp", "pocet_des_jedn_oc_pr", "pocet_des_mnoz_pr", "pocet_des_mnoz_pr_cerp" });
            zaokr_mncerp = GlobalObj.VratJakoIntIDBnull(DS.Tables[0].Rows[0]["pocet_des_mnoz_pr_cerp"]);
            zaokr_mnrozp = GlobalObj.VratJakoIntIDBnull(DS.Tables[0].Rows[0]["pocet_des_mnoz_pr"]);
            zaokr_cenaCerp = GlobalObj.VratJakoIntIDBnull(DS.Tables[0].Rows[0]["pocet_des_celk_oc_pr_cerp"]);
            zaokr_CenaRozp = GlobalObj.VratJakoIntIDBnull(DS.Tables[0].Rows[0]["pocet_des_celk_oc_pr"]);
            zaokr_JOC = GlobalObj.VratJakoIntIDBnull(DS.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"]);

            // Columns match what KonfiguraceFlex and NactiStranku3 read from these rows. kod and
            // k_kod identify the object, znacka and nazev form its label, and Checked records its
            // grid state.
            VybraneObjekty = new DataTable();
            VybraneObjekty.Columns.Add("kod", typeof(int));
            VybraneObjekty.Columns.Add("k_kod", typeof(int));
            VybraneObjekty.Columns.Add("znacka", typeof(string));
            VybraneObjekty.Columns.Add("nazev", typeof(string));
            VybraneObjekty.Columns.Add("Checked", typeof(bool));

            // The first two wizard pages are set to fill the page area.
            this.wizardControl1.TabControl.TabPages[0].Dock = DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[1].Dock = DockStyle.Fill;
        }

    
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHromadnaGeneraceZPHGM));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblVarianta = new System.Windows.Forms.Label();
            this.lblStavba = new System.Windows.Forms.Label();
            this.btnInverze = new System.Windows.Forms.Button();
            this.btnNic = new System.Windows.Forms.Button();
            this.btnVSECHNO = new System.Windows.Forms.Button();
            this.flex = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.c1BCena = new SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TBProcento = new SdileneCtrls.C1Ex.C1ExTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.CheckBox();
            this.radioButton1 = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tBKork = new SdileneCtrls.C1Ex.C1ExTextBox();
            this.tBKoncoveCislo = new SdileneCtrls.C1Ex.C1ExTextBox();
            this.TbRok = new System.Windows.Forms.TextBox();
            this.tbMesic = new System.Windows.Forms.TextBox();
            this.tBNazevZP = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.flexPrehled = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flex)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1BCena)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBProcento)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tBKork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBKoncoveCislo)).BeginInit();
            this.wizardPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexPrehled)).BeginInit();
            this.wizardPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = ((System.Drawing.Image)(AspeClient.modulRealizace.Properties.Resources.aspe_logo_66x66_1));
            this.wizardControl1.SelectedIndex = 1;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage3,
            this.wizardPage4});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.panel1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button5);
            this.panel1.Controls.Add(this.button4);
            this.panel1.Controls.Add(this.treeView1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.helpProvider.SetShowHelp(this.button5, ((bool)(resources.GetObject("button5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button5, resources.GetString("button5.ToolTipTitle"));
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.helpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.CheckBoxes = true;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.HotTracking = true;
            this.treeView1.ItemHeight = 16;
            this.treeView1.LabelEdit = true;
            this.treeView1.Name = "treeView1";
            this.helpProvider.SetShowHelp(this.treeView1, ((bool)(resources.GetObject("treeView1.ShowHelp"))));
            this.treeView1.Sorted = true;
            this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
            this.treeView1.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCheck);
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.panel2);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblVarianta);
            this.panel2.Controls.Add(this.lblStavba);
            this.panel2.Controls.Add(this.btnInverze);
            this.panel2.Controls.Add(this.btnNic);
            this.panel2.Controls.Add(this.btnVSECHNO);
            this.panel2.Controls.Add(this.flex);
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // lblVarianta
            // 
            resources.ApplyResources(this.lblVarianta, "lblVarianta");
            this.lblVarianta.Name = "lblVarianta";
            this.helpProvider.SetShowHelp(this.lblVarianta, ((bool)(resources.GetObject("lblVarianta.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblVarianta, resources.GetString("lblVarianta.ToolTipTitle"));
            // 
            // lblStavba
            // 
            resources.ApplyResources(this.lblStavba, "lblStavba");
            this.lblStavba.Name = "lblStavba";
            this.helpProvider.SetShowHelp(this.lblStavba, ((bool)(resources.GetObject("lblStavba.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblStavba, resources.GetString("lblStavba.ToolTipTitle"));
            // 
            // btnInverze
            // 
            resources.ApplyResources(this.btnInverze, "btnInverze");
            this.btnInverze.Name = "btnInverze";
            this.helpProvider.SetShowHelp(this.btnInverze, ((bool)(resources.GetObject("btnInverze.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnInverze, resources.GetString("btnInverze.ToolTipTitle"));
            this.btnInverze.UseVisualStyleBackColor = true;
            this.btnInverze.Click += new System.EventHandler(this.btnInverze_Click);
            // 
            // btnNic
            // 
            resources.ApplyResources(this.btnNic, "btnNic");
            this.btnNic.Name = "btnNic";
            this.helpProvider.SetShowHelp(this.btnNic, ((bool)(resources.GetObject("btnNic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnNic, resources.GetString("btnNic.ToolTipTitle"));
            this.btnNic.UseVisualStyleBackColor = true;
            this.btnNic.Click += new System.EventHandler(this.btnNic_Click);
            // 
            // btnVSECHNO
            // 
            resources.ApplyResources(this.btnVSECHNO, "btnVSECHNO");
            this.btnVSECHNO.Name = "btnVSECHNO";
            this.helpProvider.SetShowHelp(this.btnVSECHNO, ((bool)(resources.GetObject("btnVSECHNO.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnVSECHNO, resources.GetString("btnVSECHNO.ToolTipTitle"));
            this.btnVSECHNO.UseVisualStyleBackColor = true;
            this.btnVSECHNO.Click += new System.EventHandler(this.btnVSECHNO_Click);
            // 
            // flex
            // 
            this.flex.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            resources.ApplyResources(this.flex, "flex");
            this.flex.BackColor = System.Drawing.SystemColors.Window;
            this.flex.Name = "flex";
            this.flex.Rows.Count = 1;
            this.flex.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.helpProvider.SetShowHelp(this.flex, ((bool)(resources.GetObject("flex.ShowHelp"))));
            this.flex.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flex.Styles"));
            this.toolTip.SetToolTipTitle(this.flex, resources.GetString("flex.ToolTipTitle"));
            this.flex.AfterResizeRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex_AfterResizeRow);
            this.flex.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex_AfterResizeRow);
            this.flex.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex_BeforeEdit);
            this.flex.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex_AfterEdit);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.c1BCena);
            this.groupBox3.Controls.Add(this.c1TBProcento);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.helpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.groupBox3.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.helpProvider.SetShowHelp(this.label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label12, resources.GetString("label12.ToolTipTitle"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // c1BCena
            // 
            this.c1BCena.AcceptsTab = false;
            this.c1BCena.AllowDbNull = true;
            this.c1BCena.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BCena.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BCena.CaseSensitive = false;
            this.c1BCena.CopyWithLiterals = true;
            this.c1BCena.Culture = 0;
            this.c1BCena.CurrentTimeZone = true;
            this.c1BCena.CustomFormat = "";
            this.c1BCena.DataSource = null;
            this.c1BCena.DataType = typeof(decimal);
            this.c1BCena.DateTimeInput = true;
            this.c1BCena.EditMask = null;
            this.c1BCena.EmptyAsNull = false;
            resources.ApplyResources(this.c1BCena, "c1BCena");
            this.c1BCena.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BCena.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1BCena.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1BCena.MaxLength = 32767;
            this.c1BCena.Multiline = false;
            this.c1BCena.Name = "c1BCena";
            this.c1BCena.NullText = "";
            this.c1BCena.PasswordChar = '\0';
            this.c1BCena.ReadOnly = false;
            this.c1BCena.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BCena, ((bool)(resources.GetObject("c1BCena.ShowHelp"))));
            this.c1BCena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1BCena, resources.GetString("c1BCena.ToolTipTitle"));
            this.c1BCena.TrimEnd = true;
            this.c1BCena.TrimStart = false;
            this.c1BCena.UserCultureOverride = true;
            this.c1BCena.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1BCena.WordWrap = true;
            this.c1BCena.TextChanged += new System.EventHandler(this.c1BCena_TextChanged);
            this.c1BCena.Validated += new System.EventHandler(this.c1BCena_Validated);
            // 
            // c1TBProcento
            // 
            this.c1TBProcento.AcceptsTab = false;
            this.c1TBProcento.AllowDbNull = true;
            this.c1TBProcento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TBProcento.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TBProcento.CaseSensitive = false;
            this.c1TBProcento.CopyWithLiterals = true;
            this.c1TBProcento.Culture = 0;
            this.c1TBProcento.CurrentTimeZone = true;
            this.c1TBProcento.CustomFormat = "";
            this.c1TBProcento.DataSource = null;
            this.c1TBProcento.DataType = typeof(decimal);
            this.c1TBProcento.DateTimeInput = true;
            this.c1TBProcento.EditMask = null;
            this.c1TBProcento.EmptyAsNull = false;
            resources.ApplyResources(this.c1TBProcento, "c1TBProcento");
            this.c1TBProcento.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TBProcento.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1TBProcento.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TBProcento.MaxLength = 32767;
            this.c1TBProcento.Multiline = false;
            this.c1TBProcento.Name = "c1TBProcento";
            this.c1TBProcento.NullText = "";
            this.c1TBProcento.PasswordChar = '\0';
            this.c1TBProcento.ReadOnly = false;
            this.c1TBProcento.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TBProcento, ((bool)(resources.GetObject("c1TBProcento.ShowHelp"))));
            this.c1TBProcento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TBProcento, resources.GetString("c1TBProcento.ToolTipTitle"));
            this.c1TBProcento.TrimEnd = true;
            this.c1TBProcento.TrimStart = false;
            this.c1TBProcento.UserCultureOverride = true;
            this.c1TBProcento.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TBProcento.WordWrap = true;
            this.c1TBProcento.ValueChanged += new System.EventHandler(this.c1TBProcento_ValueChanged);
            this.c1TBProcento.Validated += new System.EventHandler(this.c1TBProcento_Validated);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton2);
            this.groupBox2.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.helpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.groupBox2.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tBKork);
            this.groupBox1.Controls.Add(this.tBKoncoveCislo);
            this.groupBox1.Controls.Add(this.TbRok);
            this.groupBox1.Controls.Add(this.tbMesic);
            this.groupBox1.Controls.Add(this.tBNazevZP);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // tBKork
            // 
            this.tBKork.AcceptsTab = false;
            this.tBKork.AllowDbNull = true;
            this.tBKork.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBKork.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBKork.CaseSensitive = false;
            this.tBKork.CopyWithLiterals = true;
            this.tBKork.Culture = 0;
            this.tBKork.CurrentTimeZone = true;
            this.tBKork.CustomFormat = "";
            this.tBKork.DataSource = null;
            this.tBKork.DataType = typeof(int);
            this.tBKork.DateTimeInput = true;
            this.tBKork.EditMask = null;
            this.tBKork.EmptyAsNull = false;
            resources.ApplyResources(this.tBKork, "tBKork");
            this.tBKork.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBKork.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tBKork.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tBKork.MaxLength = 32767;
            this.tBKork.Multiline = false;
            this.tBKork.Name = "tBKork";
            this.tBKork.NullText = "";
            this.tBKork.PasswordChar = '\0';
            this.tBKork.ReadOnly = false;
            this.tBKork.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tBKork, ((bool)(resources.GetObject("tBKork.ShowHelp"))));
            this.tBKork.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.tBKork, resources.GetString("tBKork.ToolTipTitle"));
            this.tBKork.TrimEnd = true;
            this.tBKork.TrimStart = false;
            this.tBKork.UserCultureOverride = true;
            this.tBKork.Value = 0;
            this.tBKork.WordWrap = true;
            this.tBKork.TextChanged += new System.EventHandler(this.c1TextBox1_TextChanged);
            // 
            // tBKoncoveCislo
            // 
            this.tBKoncoveCislo.AcceptsTab = false;
            this.tBKoncoveCislo.AllowDbNull = true;
            this.tBKoncoveCislo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBKoncoveCislo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBKoncoveCislo.CaseSensitive = false;
            this.tBKoncoveCislo.CopyWithLiterals = true;
            this.tBKoncoveCislo.Culture = 0;
            this.tBKoncoveCislo.CurrentTimeZone = true;
            this.tBKoncoveCislo.CustomFormat = "### 000";
            this.tBKoncoveCislo.DataSource = null;
            this.tBKoncoveCislo.DataType = typeof(int);
            this.tBKoncoveCislo.DateTimeInput = true;
            this.tBKoncoveCislo.EditMask = null;
            this.tBKoncoveCislo.EmptyAsNull = false;
            resources.ApplyResources(this.tBKoncoveCislo, "tBKoncoveCislo");
            this.tBKoncoveCislo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBKoncoveCislo.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tBKoncoveCislo.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tBKoncoveCislo.MaxLength = 32767;
            this.tBKoncoveCislo.Multiline = false;
            this.tBKoncoveCislo.Name = "tBKoncoveCislo";
            this.tBKoncoveCislo.NullText = "";
            this.tBKoncoveCislo.PasswordChar = '\0';
            this.tBKoncoveCislo.ReadOnly = false;
            this.tBKoncoveCislo.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tBKoncoveCislo, ((bool)(resources.GetObject("tBKoncoveCislo.ShowHelp"))));
            this.tBKoncoveCislo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.tBKoncoveCislo, resources.GetString("tBKoncoveCislo.ToolTipTitle"));
            this.tBKoncoveCislo.TrimEnd = true;
            this.tBKoncoveCislo.TrimStart = false;
            this.tBKoncoveCislo.UserCultureOverride = true;
            this.tBKoncoveCislo.Value = 0;
            this.tBKoncoveCislo.WordWrap = true;
            // 
            // TbRok
            // 
            resources.ApplyResources(this.TbRok, "TbRok");
            this.TbRok.Name = "TbRok";
            this.TbRok.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.TbRok, ((bool)(resources.GetObject("TbRok.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.TbRok, resources.GetString("TbRok.ToolTipTitle"));
            // 
            // tbMesic
            // 
            resources.ApplyResources(this.tbMesic, "tbMesic");
            this.tbMesic.Name = "tbMesic";
            this.tbMesic.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.tbMesic, ((bool)(resources.GetObject("tbMesic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tbMesic, resources.GetString("tbMesic.ToolTipTitle"));
            // 
            // tBNazevZP
            // 
            resources.ApplyResources(this.tBNazevZP, "tBNazevZP");
            this.tBNazevZP.Name = "tBNazevZP";
            this.helpProvider.SetShowHelp(this.tBNazevZP, ((bool)(resources.GetObject("tBNazevZP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tBNazevZP, resources.GetString("tBNazevZP.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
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
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.flexPrehled);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // flexPrehled
            // 
            this.flexPrehled.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            resources.ApplyResources(this.flexPrehled, "flexPrehled");
            this.flexPrehled.BackColor = System.Drawing.SystemColors.Window;
            this.flexPrehled.Name = "flexPrehled";
            this.flexPrehled.Rows.Count = 1;
            this.flexPrehled.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.helpProvider.SetShowHelp(this.flexPrehled, ((bool)(resources.GetObject("flexPrehled.ShowHelp"))));
            this.flexPrehled.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexPrehled.Styles"));
            this.toolTip.SetToolTipTitle(this.flexPrehled, resources.GetString("flexPrehled.ToolTipTitle"));
            this.flexPrehled.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexPrehled_AfterResizeColumn);
            // 
            // wizardPage4
            // 
            resources.ApplyResources(this.wizardPage4, "wizardPage4");
            this.wizardPage4.Controls.Add(this.richTextBox1);
            this.wizardPage4.FullPage = false;
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage4, ((bool)(resources.GetObject("wizardPage4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage4, resources.GetString("wizardPage4.ToolTipTitle"));
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // frmHromadnaGeneraceZPHGM
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.Name = "frmHromadnaGeneraceZPHGM";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flex)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1BCena)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBProcento)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tBKork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBKoncoveCislo)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexPrehled)).EndInit();
            this.wizardPage4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Loads the variant's objects and dates. DatumOd and DatumDo stay today when dat_uzaverky
        /// or termin_cerpani are not dates.
        /// </summary>
        public void Init(IVarianta _iVar, ImodulRealizace IM)
        {
            // dsObjekty must be loaded before NactiUpravObjekty, which builds the tree from its
            // first table.
            dsObjekty = IM.VratObjektyVarianty(_iVar.KodVety,true);
            treeView1.CheckBoxes = true;
            // IVar is assigned before the tree is built, because NactiUpravObjekty selects the
            // root objects by IVar.KodRStrom.
            IVar = _iVar;
            IReal = IM;
            NactiUpravObjekty();
            treeView1.ExpandAll();

            // One row is expected. Its kod is the variant's record code, used in the tree query
            // below.
            DataSet DS= IVar.VratVlastnosti(new string[]{ "kod", "dat_uzaverky" , "termin_cerpani"});

            int kodVETY = Convert.ToInt32(DS.Tables[0].Rows[0]["kod"]);
            if (DS.Tables[0].Rows[0]["dat_uzaverky"] is DateTime)
            {
                DatumOd = Convert.ToDateTime(DS.Tables[0].Rows[0]["dat_uzaverky"]);
            }
            if (DS.Tables[0].Rows[0]["termin_cerpani"] is DateTime)
            {
                DatumDo = Convert.ToDateTime(DS.Tables[0].Rows[0]["termin_cerpani"]);
            }       

            // Reads the tree code of the node of type 11 that belongs to the variant. It expects
            // at least one row.
            kodRSTROM = (int)IVar.ProvedPrikazVracejiciData("select kod from r_Strom where k_typ_uzlu = 11 and k_vety = " + kodVETY).Tables[0].Rows[0]["kod"];
        }
    
        /// <summary>
        /// Builds the object tree from the project variant. The flags drive what can be checked.
        /// maZP = 1 paints the node red and checks it. Descendants of a red node are grey. budeZP =
        /// 1 makes the node bold and preselects it. NejsouPol = 1 strikes it out. checkPuv records
        /// the preselection that button4 restores.
        /// </summary>
        private void NactiUpravObjekty()
        {
            // Menim blocks BeforeCheck while the checks are set programmatically.
            Menim = true;
            // Roots are the objects whose k_predch is the variant's own tree code. NactiObjekty
            // then follows k_kod down the levels.
            DataRow[] DRS = dsObjekty.Tables[0].Select("k_predch = " + IVar.KodRStrom.ToString());
            foreach (DataRow DR in DRS)
            {
                System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode();
                tn.Tag = DR;
                // The label is "znacka-nazev", both parts trimmed. The tree is Sorted, so this
                // text also decides the order of the nodes, and with it the order of objects on
                // page index 1.
                tn.Text = DR["znacka"].ToString().Trim() + "-" + DR["nazev"].ToString().Trim();
                tn.ImageIndex = 1;
                tn.SelectedImageIndex = 1;
                treeView1.Nodes.Add(tn);
                


                // NejsouPol can be DBNull, so it is tested as int before the value is compared.
                // maZP and budeZP below are cast directly and must hold an int.
                if (DR["NejsouPol"] is int)
                {
                    if ((int)DR["NejsouPol"] == 1)
                    {
                        tn.NodeFont = new Font("Times New Roman", 10, FontStyle.Strikeout);
                        // With nejsouPol = true every descendant is grey, so nothing under a
                        // struck-out root can be checked. The root itself is left unchecked.
                        NactiObjekty((int)DR["k_kod"], tn, true, true, true);
                        continue;
                    }
                }
                if ((int)DR["maZP"] == 1)
                {

                    // Checked while Menim is true, so BeforeCheck does not refuse it, even though
                    // the node is red.
                    tn.Checked = true;

                    if ((int)DR["budeZP"] == 1)
                    {
                        tn.NodeFont = new Font("Times New Roman", 10, FontStyle.Bold);
                        // A red node loads its subtree with MZP = true, which turns every
                        // descendant grey.
                        NactiObjekty((int)DR["k_kod"], tn, true, true, false);
                    }
                    else
                    {
                        tn.NodeFont = new Font("Times New Roman", 10, FontStyle.Regular);
                        NactiObjekty((int)DR["k_kod"], tn, true, false, false);
                    }
                    tn.ForeColor = Color.Red;
                }
                else
                {
                    if ((int)DR["budeZP"] == 1)
                    {
                        tn.NodeFont = new Font("Times New Roman", 10, FontStyle.Bold);
                        tn.Checked = true;
                        DR["checkPuv"] = 1;
                        // The subtree is loaded with budeZP = true, which makes the children grey.
                        // A preselected node therefore blocks every level under it.
                        NactiObjekty((int)DR["k_kod"], tn, false, true, false);
                    }
                    else
                    {
                        tn.NodeFont = new Font("Times New Roman", 10, FontStyle.Regular);
                        NactiObjekty((int)DR["k_kod"], tn, false, false, false);
                    }
                }
            }
            // ArrTn holds ancestors that were unchecked because a descendant has a statement
            // already. Their other children are checked instead, and turned black unless they are
            // red.
            foreach (System.Windows.Forms.TreeNode tn in ArrTn)
            {
                System.Windows.Forms.TreeNodeCollection TNS = tn.Nodes;

                foreach (System.Windows.Forms.TreeNode tntnjina in TNS)
                {
                    // Each child of such an ancestor becomes bold and checked and is recorded in
                    // checkPuv. This moves the preselection one level down, next to the red node.
                    tntnjina.NodeFont = new Font("Times New Roman", 10, FontStyle.Bold);
                    tntnjina.Checked = true;
                    ((DataRow)tntnjina.Tag)["checkPuv"] = 1;
                    if (tntnjina.ForeColor != Color.Red)
                    {
                        tntnjina.ForeColor = Color.Black;
                    }
                }
            }
        
            // Runs after both passes above, so a node with NejsouPol = 1 ends unchecked and struck
            // out, whatever they set.
            foreach (System.Windows.Forms.TreeNode tn in treeView1.Nodes)
            {   
                ProjdiStromKontrolaNejsouPolozky(tn);
                tn.ExpandAll();
            }
            //Poresetovani prvniho uzlu
            treeView1.Nodes[0].ImageIndex = 1;
            Menim = false;
            treeView1.ExpandAll();
        }

        /// <summary>
        /// Adds the children of object kod under tn. MZP means an ancestor already has a statement,
        /// and nejsouPol means an ancestor has no items. In both cases the whole subtree is loaded
        /// as grey or struck out and cannot be checked.
        /// </summary>
        private void NactiObjekty(int kod, System.Windows.Forms.TreeNode tn, bool MZP, bool budeZP, bool nejsouPol)
        {
            // Children are the rows whose k_predch equals kod, which is the parent's k_kod.
            DataRow[] DRS = dsObjekty.Tables[0].Select("k_predch = " + kod.ToString());
            foreach (DataRow DR in DRS)
            {
                System.Windows.Forms.TreeNode tnt = new System.Windows.Forms.TreeNode();
                tnt.Tag = DR;
                tnt.ImageIndex = 1;
                tnt.SelectedImageIndex = 1;
                tnt.Text = DR["znacka"].ToString().Trim() + "-" + DR["nazev"].ToString().Trim();
               
                // The branches below can replace the strikeout set here with a bold or regular
                // font. ProjdiStromKontrolaNejsouPolozky reapplies it once the tree is complete.
                if (DR["NejsouPol"] is int)
                {
                    if ((int)DR["NejsouPol"] == 1)
                    {

                        tnt.NodeFont = new Font("Times New Roman", 10, FontStyle.Strikeout);
                    }
                }
                // The node is added to its parent before the branches run, because the red branch
                // below walks up from it through t.Parent.
                tn.Nodes.Add(tnt);
                // Highest priority: under a struck-out ancestor every node is grey, and the flag
                // is passed on, so the whole subtree stays grey.
                if (nejsouPol)
                {
                    NactiObjekty((int)DR["k_kod"], tnt, true, false, true);
                    tnt.ForeColor = Color.Gray;
                }
                else
                {
                    // Below a red ancestor every node is grey, and MZP stays true for its subtree.
                    if (MZP)
                    {
                        NactiObjekty((int)DR["k_kod"], tnt, true, false, false);
                        if (budeZP)
                        {
                            NactiObjekty((int)DR["k_kod"], tnt, true, false, false);
                        }
                        else
                        {
                            NactiObjekty((int)DR["k_kod"], tnt, true, false, false);
                        }
                        tnt.ForeColor = Color.Gray;
                    }
                    else
                    {
                        // A child with its own statement unchecks every checked ancestor and
                        // checks that ancestor's other children in its place. A parent and its
                        // child are never both preselected.
                        if ((int)DR["maZP"] == 1)
                        {
                            tnt.Checked = true;
                            DR["checkPuv"] = 1;
                            System.Windows.Forms.TreeNode t = tnt;
                            // Example: root R is checked, and grandchild G has maZP = 1. The walk
                            // meets G's parent P, then R. Each of them that is checked is
                            // unchecked and queued in ArrTn, and its other children are checked in
                            // its place.
                            while (t.Parent != null)
                            {
                                t = t.Parent;
                                if (t.Checked)
                                {
                                    ArrTn.Add(t);
                                    t.Checked = false;
                                    ((DataRow)t.Tag)["checkPuv"] = 0;
                                    t.NodeFont = new Font("Times New Roman", 10, FontStyle.Regular);
                                    System.Windows.Forms.TreeNodeCollection TNS = t.Nodes;
                                    foreach (System.Windows.Forms.TreeNode tntnjina in TNS)
                                    {
                                        if (tntnjina != tnt)
                                        {
                                            tntnjina.Checked = true;
                                            ((DataRow)tntnjina.Tag)["checkPuv"] = 1;
                                        }
                                    }
                                }
                            }

                            if ((int)DR["budeZP"] == 1)
                            {
                                tnt.NodeFont = new Font("Times New Roman", 10, FontStyle.Bold);
                                // Its own subtree is loaded with MZP = true, so everything below a
                                // red node is grey.
                                NactiObjekty((int)DR["k_kod"], tnt, true, true, false);
                            }
                            else
                            {
                                tnt.NodeFont = new Font("Times New Roman", 10, FontStyle.Regular);
                                NactiObjekty((int)DR["k_kod"], tnt, true, false, false);
                            }

                            tnt.ForeColor = Color.Red;
                        }
                        else
                        {
                            // budeZP here comes from the parent. A child of a preselected node is
                            // grey and passes budeZP on, so its descendants are grey too.
                            if (budeZP)
                            {
                                NactiObjekty((int)DR["k_kod"], tnt, false, true, false);
                                tnt.ForeColor = Color.Gray;
                            }
                            else
                            {
                                if ((int)DR["budeZP"] == 1)
                                {
                                    // A preselected node that is not below a preselected or red
                                    // node is made bold, checked and recorded in checkPuv.
                                    tnt.NodeFont = new Font("Times New Roman", 10, FontStyle.Bold);
                                    tnt.Checked = true;
                                    ((DataRow)tnt.Tag)["checkPuv"] = 1;
                                    NactiObjekty((int)DR["k_kod"], tnt, false, true, false);
                                }
                                else
                                {
                                    tnt.NodeFont = new Font("Times New Roman", 10, FontStyle.Regular);
                                    NactiObjekty((int)DR["k_kod"], tnt, false, false, false);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refuses the change on grey or struck-out nodes, on nodes below a red one, and on nodes
        /// that have a red descendant. An allowed change unchecks all ancestors and direct
        /// children, so a checked node never shares a branch with another checked node.
        /// </summary>
        private void treeView1_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            if (Menim)
                return;
            // The event fires before both checking and unchecking, so the rules below apply in
            // both directions.
            System.Windows.Forms.TreeNode tn = e.Node;
            // Grey nodes lie below a red, struck-out or preselected node and may not change.
            if (tn.ForeColor == Color.Gray)
            {
                e.Cancel = true;
                return;
            }
            // Every node that reaches this test has a NodeFont, since only the grey nodes handled
            // above can be built without one.
            if (tn.NodeFont.Strikeout)
            {
                e.Cancel = true;
                return;
            }
            
            // Anything below a red node is refused, even when it is not grey.
            System.Windows.Forms.TreeNode tnt = tn;
            while (tnt.Parent != null)
            {
                tnt = tnt.Parent;
                if (tnt.ForeColor == Color.Red)
                {
                    e.Cancel = true;
                    return;
                }
            }


            // A node with a red node anywhere below it is refused too, so a branch that already
            // contains a red node cannot be checked from above.
            if (KontrolujPodrizene(tn))
            {
            }
            else
            {
                e.Cancel = true;
                return;
            }
            // From here on the changes are made in code. Menim keeps them from re-entering this
            // handler.
            Menim = true;
            tnt = tn;
            while (tnt.Parent != null)
            {
                tnt = tnt.Parent;
                // Ancestors lose both their check and their checkPuv, so button4 no longer
                // restores them afterwards.
                tnt.Checked = false;
                ((DataRow)tnt.Tag)["checkPuv"] = 0;
                tnt.NodeFont = new Font("Times New Roman", 10, FontStyle.Regular);
            }
            // Direct children are unchecked, but their checkPuv keeps its value.
            OdznacPodrizene(tn, true, true);
            Menim = false;
        }

        /// <summary>
        /// Only the direct children are unchecked. Deeper levels keep their state.
        /// </summary>
        private void OdznacPodrizene(System.Windows.Forms.TreeNode tnt, bool ZmenFont, bool ZapishRadek)
        {            
            System.Windows.Forms.TreeNodeCollection TNS = tnt.Nodes;
            foreach (System.Windows.Forms.TreeNode tn in TNS)
            {
                // Only Checked changes here. Fonts and checkPuv keep their values for both flag
                // settings.
                tn.Checked = false;
                if (ZapishRadek)
                {
                }
                if (ZmenFont)
                {
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// True when no node anywhere below tn is red.
        /// </summary>
        private bool KontrolujPodrizene(System.Windows.Forms.TreeNode tn)
        {
            System.Windows.Forms.TreeNodeCollection TNS = tn.Nodes;
            foreach (System.Windows.Forms.TreeNode tnt in TNS)
            {
                if (tnt.ForeColor == Color.Red)
                {
                    return false;
                }
                // A false result from any depth is passed straight up, so one red node at the
                // bottom refuses the change at the top.
                if (KontrolujPodrizene(tnt))
                {
                }
                else
                {
                    return false;
                }
            }
            // A leaf, or a subtree with no red node, gives true.
            return true;
        }

        /// <summary>
        /// Unchecks all root nodes and their direct children without the BeforeCheck rules.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            Menim = true;
            foreach (System.Windows.Forms.TreeNode tn in treeView1.Nodes)
            {
                tn.Checked = false;
                // Checks two or more levels down stay, and they are still collected when Next is
                // pressed.
                OdznacPodrizene(tn, false, false);
            }
            Menim = false;
        }

        /// <summary>
        /// Restores the preselection stored in checkPuv for the whole tree.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            Menim = true;
            foreach (System.Windows.Forms.TreeNode tn in treeView1.Nodes)
            {
                // checkPuv is read through VratJakoIntIDBnull because nodes that were never marked
                // can hold DBNull.
                if (GlobalObj.VratJakoIntIDBnull(((DataRow)tn.Tag)["checkPuv"]) == 1)
                {
                    tn.Checked = true;
                }
                else
                {
                    tn.Checked = false;
                }
                OznacpodleROWPUV(tn);
            }
            Menim = false;
        }

        /// <summary>
        /// Recursive part of button4_Click. It sets every descendant from checkPuv and relies on
        /// the caller having set Menim, so BeforeCheck neither refuses nor spreads these changes.
        /// </summary>
        private void OznacpodleROWPUV(System.Windows.Forms.TreeNode tnt)
        {
            foreach (System.Windows.Forms.TreeNode tn in tnt.Nodes)
            {
                if (GlobalObj.VratJakoIntIDBnull(((DataRow)tn.Tag)["checkPuv"]) == 1)
                {
                    tn.Checked = true;
                }
                else
                {
                    tn.Checked = false;
                }
                OznacpodleROWPUV(tn);
            }
        }

        /// <summary>
        /// Adds every checked node below tn to VybraneObjekty, and writes checkUziv 1 or 0 back to
        /// its data row.
        /// </summary>
        private void ProjdiStromZjistiCheck(System.Windows.Forms.TreeNode tn)
        {
            System.Windows.Forms.TreeNodeCollection TNS = tn.Nodes;

            foreach (System.Windows.Forms.TreeNode tntnjina in TNS)
            {
                // Checked nodes are collected at any depth, and the recursion also continues below
                // them.
                if (tntnjina.Checked)
                {
                    // Unlike the top-level rows in wizardControl1_NextClick, Checked is left unset
                    // here. KonfiguraceFlex fills it for every selected row.
                    DataRow RowPRidej = VybraneObjekty.NewRow();

                    DataRow DR = (DataRow)tntnjina.Tag;

                    // checkUziv records the user's final choice in the object rows of dsObjekty.
                    DR["checkUziv"] = 1;
                    RowPRidej["kod"] = DR["kod"];
                    RowPRidej["k_kod"] = DR["k_kod"];
                    RowPRidej["znacka"] = DR["znacka"];
                    RowPRidej["nazev"] = DR["nazev"];
                    VybraneObjekty.Rows.Add(RowPRidej);

                }
                else
                {
                    DataRow DR = (DataRow)tntnjina.Tag;
                    DR["checkUziv"] = 0;
                }
                ProjdiStromZjistiCheck(tntnjina);
            }
        }

        /// <summary>
        /// Nodes without items are always left unchecked, even when a rule above checked them.
        /// </summary>
        private void ProjdiStromKontrolaNejsouPolozky(System.Windows.Forms.TreeNode tn)
        {

            DataRow DR = (DataRow)tn.Tag;

            if (DR["NejsouPol"] is int)
            {
                if ((int)DR["NejsouPol"] == 1)
                {
                    tn.NodeFont = new Font("Times New Roman", 10, FontStyle.Strikeout);
                    // Unchecked while NactiUpravObjekty still holds Menim at true, so BeforeCheck
                    // does not intervene.
                    tn.Checked = false;
                    // checkPuv is set to false here, while elsewhere it holds 1 or 0. It is read
                    // through VratJakoIntIDBnull.
                    DR["checkPuv"] = false;
                }
            }

            System.Windows.Forms.TreeNodeCollection TNS = tn.Nodes;

            foreach (System.Windows.Forms.TreeNode tntnjina in TNS)
            {
                // Each child is expanded here too, and NactiUpravObjekty expands the whole tree
                // again afterwards.
                tntnjina.ExpandAll();

                ProjdiStromKontrolaNejsouPolozky(tntnjina);
            }
        }

        /// <summary>
        /// Handles Next for every page. Page 0 collects the checked objects, page 1 validates the
        /// grid, and page 2 writes the statements to the server. Returning with e.Cancel set keeps
        /// the wizard on the current page.
        /// </summary>
        private void wizardControl1_NextClick(Object sender, System.ComponentModel.CancelEventArgs e)
        {

            if (wizardControl1.SelectedIndex == 0)
            {
                // Clear first, because the user can go Back and Next again. Without this, objects
                // from an earlier pass would appear twice on page 2.
                VybraneObjekty.Rows.Clear();
                System.Windows.Forms.TreeNodeCollection TNS = treeView1.Nodes;

                // The tree is Sorted, so objects enter VybraneObjekty, and later the grid, in the
                // text order of the nodes, each parent before its own descendants.
                foreach (System.Windows.Forms.TreeNode tntnode in TNS)
                {
                    if (tntnode.Checked)
                    {
                        DataRow RowPRidej = VybraneObjekty.NewRow();

                        DataRow DR = (DataRow)tntnode.Tag;

                        // checkUziv is written for every node, checked or not, so the object rows
                        // always hold the current choice.
                        DR["checkUziv"] = 1;
                        RowPRidej["kod"] = DR["kod"];
                        RowPRidej["k_kod"] = DR["k_kod"];
                        RowPRidej["znacka"] = DR["znacka"];
                        RowPRidej["nazev"] = DR["nazev"];
                        RowPRidej["Checked"] = true;
                        VybraneObjekty.Rows.Add(RowPRidej);
                    }
                    else
                    {
                        DataRow DR = (DataRow)tntnode.Tag;
                        DR["checkUziv"] = 0;
                    }
                    // Goes down the whole subtree whether or not the top node is checked. A nested
                    // object can be checked while its ancestor is not.
                    ProjdiStromZjistiCheck(tntnode);
                }
                // Page 2 cannot be built from an empty selection, so the wizard stays on the tree.
                if (VybraneObjekty.Rows.Count == 0)
                {
                    MessageBox.Show(StringResource.GetString("strNejsouVybr"), modulAspe.StringResource.GetString("strASPE"));
                    e.Cancel = true;
                    return;
                }
          
                // Rebuilds page 2 from scratch each time. Any edits made in the grid on an earlier
                // visit are discarded.
                NacitaniStrankyDva();             
            }

            // Nothing in this handler changes SelectedIndex, so at most one of the three blocks
            // runs per click.
            if (wizardControl1.SelectedIndex == 1)
            {
                // On success nothing more happens here. Entering index 2 makes SelectionChanged
                // build the summary from the grid.
                if (KontrolaZP())
                {
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Saving happens on leaving page 2, not on Finish. Page 3 only shows the log of what
            // was created.
            if (wizardControl1.SelectedIndex == 2)
            {
                // Saving runs before the log is shown, so ZobrazLog includes the lines added by
                // this run.
                VytvareniAUlozeniZP();
                ZobrazLog();
            }
        }


        /// <summary>
        /// Sets the wizard buttons for each page. For index 2 it first rebuilds dsVytvorZP and
        /// flexPrehled from the current grid.
        /// </summary>
        private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
        {
            if (wizardControl1.SelectedIndex == 0)
            {
                wizardControl1.NextButton.Enabled = true;
                wizardControl1.FinishButton.Enabled = false;
                wizardControl1.BackButton.Enabled = false;
            }
            if (wizardControl1.SelectedIndex == 1)
            {
                wizardControl1.NextButton.Enabled = true;
                wizardControl1.FinishButton.Enabled = false;
                wizardControl1.BackButton.Enabled = true;
            }
            if (wizardControl1.SelectedIndex == 2)
            {
                // The summary table on page 3 is rebuilt from the grid every time page 2 is
                // entered. It therefore always reflects the latest edits on page 2.
                NactiStranku3();
                wizardControl1.NextButton.Enabled = true;
                wizardControl1.FinishButton.Enabled = false;
                wizardControl1.BackButton.Enabled = true;
            }
            if (wizardControl1.SelectedIndex == 3)
            {
                wizardControl1.NextButton.Enabled = false;
                wizardControl1.BackButton.Enabled = false;
                wizardControl1.FinishButton.Enabled = true;
                // Once the statements are saved, Back and Cancel are disabled. The only way out is
                // Finish.
                wizardControl1.CancelButton.Enabled = false;
            }
        }

        /// <summary>
        /// Walks the grid in row order. Each checked object row (level 0) opens a block, and
        /// ZaZPOb2 counts its checked item rows whose "provedeno" is above zero. Meeting the next
        /// checked object while the open block still counts zero stops with a message. The block
        /// left open at the end gets the same check after the loop.
        /// </summary>
        private bool KontrolaZP()
        {
            bool vysledek = false;
            int ZaZPOb = 0;
            // -1 means no checked object has been seen yet. 0 means one is open with no quantity
            // yet.
            int ZaZPOb2 = -1;
            string NaziObj = "";
            // Row 0 is the header row, so the scan starts at 1.
            for (int i = 1; i < flex.Rows.Count; i++)
            {
                if (flex.Rows[i].Node.Level == 0 && Convert.ToBoolean(flex[i, 0]))
                {
                    if (ZaZPOb2 == 0)
                    {
                        MessageBox.Show(StringResource.GetString("strZPOBJHL") + " " + NaziObj + " " + StringResource.GetString("strNEjsouCErp"), modulAspe.StringResource.GetString("strASPE"));
                        return false;
                    }
                    // ZaZPOb counts checked objects. It only matters when it stays 0.
                    ZaZPOb++;
                    NaziObj = flex[i, 1].ToString().Trim();
                    ZaZPOb2 = 0;
                }
                // An item counts toward the open block only when its provedeno is above 0. A
                // checked item at 0 is ignored, just as NactiStranku3 skips it.
                if (flex.Rows[i].Node.Level > 0 && Convert.ToBoolean(flex[i, 0]))
                {
                    if (GlobalObj.VratJakoDecimalIDBnull(flex[i, "provedeno"]) > 0)
                    {
                        ZaZPOb2++;
                    }
                }
            }
            // Example: object A is checked with an item of provedeno 5, then object B is checked
            // with all its items at 0. A passes when B opens, but B is still at 0 here, so the
            // message names B. With no checked object, ZaZPOb2 stays -1 and the ZaZPOb test
            // decides.
            if (ZaZPOb2 == 0)
            {
                MessageBox.Show(StringResource.GetString("strZPOBJ") + " " + NaziObj + " " + StringResource.GetString("strNemaCerp"), modulAspe.StringResource.GetString("strASPE"));
                return false;
            }
            else {
                // At least one checked object is required to continue.
                if (ZaZPOb > 0)
                {
                    vysledek = true;
                }
                else
                {
                    vysledek = false;
                    MessageBox.Show(StringResource.GetString("strProPokracovani"), modulAspe.StringResource.GetString("strASPE"));
                }
            
            }
            return vysledek;
        }

        /// <summary>
        /// Resets page index 1 for a new selection: header fields, mode, item data and grid. Values
        /// typed on an earlier visit are lost.
        /// </summary>
        private void NacitaniStrankyDva()
        {
            // Month and year come from DatumDo and are read-only on the page. Both go into every
            // statement mark.
            tbMesic.Text = DatumDo.Month.ToString();
            TbRok.Text = DatumDo.Year.ToString();
            tBNazevZP.Text = StringResource.GetString("strZP");
            // With step 1, the objects are numbered 1, 2, 3 at the end of their marks.
            tBKoncoveCislo.Value = 1;
            tBKork.Value = 1;

            lblStavba.Text = ((IZakazka)IVar.Parent).VratPopisDoStromu();
            lblVarianta.Text = IVar.VratPopisDoStromu();
            c1BCena.Value = 0;
            c1TBProcento.Value = 0;
            // Checking radioButton1 raises CheckedChanged only when it was unchecked. That handler
            // then applies 100% to whatever grid exists at that moment, before KonfiguraceFlex
            // below replaces it.
            radioButton1.Checked = true;
            // Item data for the selected objects, with VybraneObjekty passed as the selection.
            dsZobraz = IReal.VratDataProTabulkuTvorbyZPHGM(IVar.KodRStrom,VybraneObjekty);
            // The box is set to 100 to match the 100% that NactiPolozky puts into every row.
            c1TBProcento.Value = 100;
            Cena = 0;

            KonfiguraceFlex();
            c1BCena.Value = Cena;
        }

        /// <summary>
        /// Rebuilds the grid. Columns come from the saved layout or the fixed default of 18. Then
        /// each selected object gets one row at level 0, followed by its items at level 1 and
        /// sub-items at level 2. Code relies on the column names, and on indexes 0, 1, 11, 12, 16
        /// and 17.
        /// </summary>
        private void KonfiguraceFlex()
        {
            // All columns are removed first, so a saved layout or the defaults start from an empty
            // grid.
            flex.Cols.RemoveRange(0, flex.Cols.Count);

            if (flex.Rows.Count > 1)
            {
                flex.Rows.RemoveRange(1, flex.Rows.Count - 1);
            }
            // Clear runs after the rows have been removed, so no text is left over from an earlier
            // build.
            flex.Clear();

            // Row 0 is the header, so the first appended row gets index 1.
            INDEX = 0;

            // A saved layout must still hold at least 18 columns with the names used below. The
            // code after this addresses cells by those names and by indexes 0 to 17.
            NactiConfiguraciGridu(flex);

            if (!ConfigSucc)
            {
                flex.Cols.Count = 18;
                //Položky zjišťovacího protokolu
                flex.Cols[2].Name = "por_cislo";
                flex.Cols[3].Name = "znacka";
                flex.Cols[4].Name = "nazev";
                flex.Cols[5].Name = "varianta";
                flex.Cols[6].Name = "MJ";
                flex.Cols[7].Name = "JOC";
                flex.Cols[8].Name = "mnozstvi";
                flex.Cols[9].Name = "mnozstvi_obd";
                flex.Cols[10].Name = "mnozstvi_provedeno";
                flex.Cols[11].Name = "provedeno";
                flex.Cols[12].Name = "procento_provedeno";
                flex.Cols[13].Name = "zbyva_celkem";
                flex.Cols[14].Name = "zbyva_plan";
                flex.Cols[15].Name = "mnozstvi_fakturovano";
                flex.Cols[16].Name = "fakturovano";
                flex.Cols[17].Name = "proc_fakturovano";



                // Column 0 is typed bool, so it shows as a check box. Its AfterEdit drives
                // ZpracujCheck.
                flex.Cols[0].DataType = typeof(bool);
                flex.Cols[1].Caption = StringResource.GetString("strPopis");
                flex.Cols[2].Caption = StringResource.GetString("strPOradCislo");
                flex.Cols[3].Caption = StringResource.GetString("strZn");
                flex.Cols[4].Caption = StringResource.GetString("strNZ");
                flex.Cols[5].Caption = StringResource.GetString("strVar");
                flex.Cols[6].Caption = StringResource.GetString("strMJ");
                flex.Cols[7].Caption = StringResource.GetString("strJOC");
                flex.Cols[8].Caption = StringResource.GetString("strMN");
                flex.Cols[9].Caption = StringResource.GetString("strPlanObd");
                flex.Cols[10].Caption = StringResource.GetString("strMnProvCelkem");
                flex.Cols[11].Caption = StringResource.GetString("strProvedeno");
                flex.Cols[12].Caption = StringResource.GetString("strPrProv");
                flex.Cols[13].Caption = StringResource.GetString("strZvyba");
                flex.Cols[14].Caption = StringResource.GetString("strZVPlan");
                flex.Cols[15].Caption = StringResource.GetString("strMNFC");
                flex.Cols[16].Caption = StringResource.GetString("strFFF");
                flex.Cols[17].Caption = StringResource.GetString("strPrFFF");
            }

            // The tree is drawn in the description column, while column 0 holds the check box.
            flex.Tree.Column = 1;

            flex.AllowAddNew = false;
            flex.AllowDelete = false;
            flex.AllowDragging = AllowDraggingEnum.None;
            flex.AllowSorting = AllowSortingEnum.None;

            // Under the default names, the editable columns are 0 (the check box), 11 provedeno,
            // 12 procento_provedeno, 16 fakturovano and 17 proc_fakturovano.
            flex.Cols[0].AllowEditing = true;
            flex.Cols[1].AllowEditing = false;
            flex.Cols[2].AllowEditing = false;
            flex.Cols[3].AllowEditing = false;
            flex.Cols[4].AllowEditing = false;
            flex.Cols[5].AllowEditing = false;
            flex.Cols[6].AllowEditing = false;
            flex.Cols[7].AllowEditing = false;
            flex.Cols[8].AllowEditing = false;
            flex.Cols[9].AllowEditing = false;
            flex.Cols[10].AllowEditing = false;
            flex.Cols[11].AllowEditing = true;
            flex.Cols[12].AllowEditing = true;
            flex.Cols[13].AllowEditing = false;
            flex.Cols[14].AllowEditing = false;
            flex.Cols[15].AllowEditing = false;
            flex.Cols[16].AllowEditing = true;
            flex.Cols[17].AllowEditing = true;


            Cena = 0;

            // One level-0 row per selected object, in the order of VybraneObjekty, each followed
            // by all its item rows.
            foreach (DataRow DR in VybraneObjekty.Rows)
            {
                INDEX++;
                flex.Rows.Add();
                flex.Rows[INDEX].IsNode = true;
                Node wttt4 = flex.Rows[INDEX].Node;
                wttt4.Level = 0;
                // The VybraneObjekty row becomes UserData. ZpracujCheck writes its Checked, and
                // NactiStranku3 reads its kod from it.
                wttt4.Row.UserData = DR;
                wttt4.Image = IMGO.Images[1];
                flex[INDEX, 0] = true;
                flex[INDEX, 1] = DR["znacka"].ToString().Trim() + "-" + DR["nazev"].ToString().Trim();

                // Items are matched through k_predch equal to the object's tree code and sorted by
                // "por_cislo".
                DataRow[] DRAA = dsZobraz.Tables[0].Select("k_predch=" + DR["k_kod"], "por_cislo");

                if (DRAA.Length != 0)
                {
                    // An object with no items is marked unchecked in the selection table, but its
                    // grid row is still checked.
                    DR["Checked"] = true;
                }
                else
                {
                    DR["Checked"] = false;

                }
                // The object's items start at level 1, and NactiPolozky advances INDEX for every
                // row it adds.
                NactiPolozky(DRAA, 1);
            }
            // StaraCena is synchronised so that the first Validated on the price box does not
            // recalculate.
            c1BCena.Value = Cena;
            StaraCena = (decimal)c1BCena.Value;

            //BARVY POLI
            //fakturovano
            flex.Cols[16].StyleNew.BackColor = Color.LightGray;
            flex.Cols[16].StyleNew.ForeColor = Color.Blue;
            //Vybrano
            flex.Cols[0].StyleNew.BackColor = Color.LightYellow;
            flex.Cols[0].StyleNew.ForeColor = Color.Blue;
            //provedeno
            flex.Cols[11].StyleNew.BackColor = Color.LightGray;
            flex.Cols[11].StyleNew.ForeColor = Color.Blue;
            //procento provedeno
            flex.Cols[12].StyleNew.BackColor = Color.LightGray;
            flex.Cols[12].StyleNew.ForeColor = Color.Blue;
            //procento provedeno fakturace
            flex.Cols[17].StyleNew.BackColor = Color.LightGray;
            flex.Cols[17].StyleNew.ForeColor = Color.Blue;
        }

        /// <summary>
        /// Adds item rows under the current INDEX. INDEX must already point to the last row added,
        /// since every row is appended and then addressed by it. Each row starts at 100%: done and
        /// billed equal the period plan.
        /// </summary>
        private void NactiPolozky(DataRow[] DRAA, int uroven)
        {
            foreach (DataRow DR1 in DRAA)
            {
                // INDEX is shared with the caller, so rows from nested calls land directly after
                // their parent item.
                INDEX++;
                flex.Rows.Add();
                flex.Rows[INDEX].IsNode = true;
                flex.Rows[INDEX].IsNode = true;
                Node wttt5 = flex.Rows[INDEX].Node;
                wttt5.Level = uroven;
                // UserData is the dsZobraz row. NactiStranku3 later takes k_vety, znacka, nazev
                // and varianta from it.
                wttt5.Row.UserData = DR1;
                wttt5.Image = IMGO.Images[3];
                // The initial check comes from the Checked column of the item data.
                flex[INDEX, 0] = Convert.ToBoolean(DR1["Checked"]);
                flex[INDEX, "por_cislo"] = DR1["por_cislo"].ToString().Trim();
                flex[INDEX, "znacka"] = DR1["znacka"].ToString().Trim();
                flex[INDEX, "nazev"] = DR1["nazev"].ToString().Trim();
                flex[INDEX, "varianta"] = DR1["varianta"].ToString().Trim();
                flex[INDEX, "MJ"] = DR1["MJ"].ToString().Trim();
                // The unit price is written as trimmed text. Every reader converts it back with
                // VratJakoDecimalIDBnull.
                flex[INDEX, "JOC"] = DR1["joc"].ToString().Trim();
                flex[INDEX, "mnozstvi"] = GlobalObj.VratJakoDecimalIDBnull(DR1["mnozstvi"]);
                flex[INDEX, "mnozstvi_fakturovano"] = GlobalObj.VratJakoDecimalIDBnull(DR1["mnozstvi_fakturovano"]);
                flex[INDEX, "mnozstvi_obd"] = GlobalObj.VratJakoDecimalIDBnull(DR1["mnozstvi_obd"]);
                // "fakturovano" and "provedeno" are read back from the grid cell, not from the
                // data row, so they get the value already set for "mnozstvi_obd".
                flex[INDEX, "fakturovano"] = GlobalObj.VratJakoDecimalIDBnull(flex[INDEX, "mnozstvi_obd"]);
                flex[INDEX, "proc_fakturovano"] = 100;
                // Also written as text, and converted back where DocerpatRadek and
                // NastavProcentoNaPolozce read it.
                flex[INDEX, "mnozstvi_provedeno"] = DR1["mnozstvi_provedeno"].ToString().Trim();
                flex[INDEX, "provedeno"] = GlobalObj.VratJakoDecimalIDBnull(flex[INDEX, "mnozstvi_obd"]);
                flex[INDEX, "procento_provedeno"] = 100;
                // For example, a budget of 100 with 30 already billed and 40 planned now leaves
                // 30.
                flex[INDEX, "zbyva_celkem"] = GlobalObj.VratJakoDecimalIDBnull(flex[INDEX, "mnozstvi"]) - GlobalObj.VratJakoDecimalIDBnull(flex[INDEX, "mnozstvi_fakturovano"]) - GlobalObj.VratJakoDecimalIDBnull(flex[INDEX, "provedeno"]);
                flex[INDEX, "zbyva_plan"] = GlobalObj.VratJakoDecimalIDBnull(flex[INDEX, "mnozstvi_obd"]) - GlobalObj.VratJakoDecimalIDBnull(flex[INDEX, "provedeno"]);
                // The price is round(round(plan, zaokr_mncerp) * round(JOC, zaokr_JOC),
                // zaokr_cenaCerp). For example, 40 * 12.50 gives 500.00.
                Cena = Cena +Znacky.Round5(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[INDEX, "mnozstvi_obd"]), zaokr_mncerp) * Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[INDEX, "JOC"]), zaokr_JOC), zaokr_cenaCerp);

                // Sub-items point with k_predch to this item's kod. An item without sub-items ends
                // the recursion.
                DataRow[] DRCCCCC = dsZobraz.Tables[0].Select("k_predch=" + DR1["kod"], "por_cislo");

                // Sub-items are always placed at level 2, however deep the recursion goes.
                NactiPolozky(DRCCCCC, 2);


            }
        }  

        private void c1TextBox1_TextChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Percentage mode: the totals are driven from the price and percentage boxes, the quantity
        /// columns are locked, and 100% is applied immediately. The two modes disable each other's
        /// check box, so only one can be set at a time.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                groupBox3.Enabled = true;
                // The rows are filled by the explicit call below, since the box's ValueChanged
                // handler does nothing.
                c1TBProcento.Value = 100;
                // Every checked item gets 100% of its plan, and the box shows their total price.
                NastavProcento(100);
                // While percentage mode is on, the other mode's check box cannot be clicked.
                radioButton2.Enabled = false;

                // Skips the column settings when the grid has no columns yet, as on the first
                // build of page index 1.
                if (flex.Cols.Contains("provedeno"))
                {
                    flex.Cols["fakturovano"].AllowEditing = false;
                    flex.Cols["provedeno"].AllowEditing = false;
                    flex.Cols["proc_fakturovano"].AllowEditing = false;
                    flex.Cols["procento_provedeno"].AllowEditing = false;
                    //BARVY POLI
                    //fakturovano
                    flex.Cols["fakturovano"].StyleNew.BackColor = Color.LightGray;
                    //provedeno
                    flex.Cols["provedeno"].StyleNew.BackColor = Color.LightGray;
                    //procento provedeno fakturace
                    flex.Cols["proc_fakturovano"].StyleNew.BackColor = Color.LightGray;
                    //procento provedeno
                    flex.Cols["procento_provedeno"].StyleNew.BackColor = Color.LightGray;
                }
            }
            else
            {
                // Leaving percentage mode unlocks the four quantity and percentage columns for
                // typing and disables the price box group.
                radioButton2.Enabled = true;

                if (flex.Cols.Contains("provedeno"))
                {
                    flex.Cols["fakturovano"].AllowEditing = true;
                    flex.Cols["provedeno"].AllowEditing = true;
                    flex.Cols["proc_fakturovano"].AllowEditing = true;
                    flex.Cols["procento_provedeno"].AllowEditing = true;
                    //BARVY POLI
                    //fakturovano
                    flex.Cols["fakturovano"].StyleNew.BackColor = Color.LightYellow;
                    //provedeno
                    flex.Cols["provedeno"].StyleNew.BackColor = Color.LightYellow;
                    //procento provedeno fakturace
                    flex.Cols["proc_fakturovano"].StyleNew.BackColor = Color.LightYellow;
                    //procento provedeno
                    flex.Cols["procento_provedeno"].StyleNew.BackColor = Color.LightYellow;
                }
                groupBox3.Enabled = false;
            }
        }

        /// <summary>
        /// Fills every checked item with its whole remainder through DocerpatRadek. Object rows and
        /// unchecked items are left alone, and the price box is not updated.
        /// </summary>
        private void DocerpatPolozky()
        {
            for (int i = 1; i < flex.Rows.Count; i++)
            {
                if (Convert.ToBoolean(flex[i, 0]) && flex.Rows[i].Node.Level > 0)
                {
                    DocerpatRadek(i);
                }
            }
        }

        /// <summary>
        /// Fills a row with everything still left in the budget: remaining = budget - already done,
        /// whatever the period plan says. The percentages are measured against the period plan, so
        /// they can exceed 100. For example, a plan of 10 with 30 remaining gives 300%.
        /// </summary>
        private void DocerpatRadek(int i)
        {
              decimal VypMN = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "mnozstvi_obd"]), zaokr_mnrozp);
              decimal MNRoz=Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "mnozstvi"]), zaokr_mnrozp);
              decimal MNPrv=Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "mnozstvi_provedeno"]), zaokr_mnrozp);
              // Example: budget 100, 70 done earlier, plan 40. provedeno and fakturovano both
              // become 30, both percentages 75, and zbyva_plan 10.
              decimal MNToPlan = MNRoz - MNPrv;
              decimal JOC = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "JOC"]), zaokr_JOC);

            flex[i, "provedeno"] = MNToPlan;
            //Prevedene do %
            if (VypMN != 0)
            {
                // Rounded to 3 places. A plan of 0 gives 0% instead of a division by zero.
                flex[i, "procento_provedeno"] = Znacky.Round5(((MNToPlan / VypMN) * 100), 3);
            }
            else
            {
                flex[i, "procento_provedeno"] = 0;
            }
            flex[i, "fakturovano"] = MNToPlan;
            //Prevedene do %
            if (VypMN != 0)
            {
                flex[i, "proc_fakturovano"] = Znacky.Round5(((MNToPlan / VypMN) * 100), 3);
            }
            else
            {
                flex[i, "proc_fakturovano"] = 0;
            }
            //zbyva
            flex[i, "zbyva_celkem"] = 0;
            // zbyva_celkem is 0 by definition here, since the whole rest is drawn.
            flex[i, "zbyva_plan"] = VypMN - MNToPlan;           
        }

        private void c1BCena_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Object rows can only be checked, not edited. The value before an edit is remembered so
        /// that AfterEdit can skip the recalculation when nothing changed.
        /// </summary>
        private void flex_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (flex.Rows[e.Row].Node.Level == 0 && e.Col != 0)
            {
                e.Cancel = true;
            }
            //provedeno
            if (flex.Cols[e.Col].Name == "provedeno")
            {
               PuvodniHodnota=GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, e.Col]);
            }
            //fakturováno
            if (flex.Cols[e.Col].Name == "fakturovano")
            {
                PuvodniHodnota = GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, e.Col]);
            }
            //proc provedeno
            if (flex.Cols[e.Col].Name == "procento_provedeno")
            {
                PuvodniHodnota = GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, e.Col]);
            }
            //proc fakturováno
            if (flex.Cols[e.Col].Name == "proc_fakturovano")
            {
                PuvodniHodnota = GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, e.Col]);
            }
        }

        /// <summary>
        /// Recalculates the dependent cells of the edited row. Done quantity sets the done
        /// percentage and the remaining amounts, and fills billed only while billed is 0. Billed
        /// sets its percentage. A percentage sets its quantity. The price box is not updated here.
        /// </summary>
        private void flex_AfterEdit(object sender, RowColEventArgs e)
        {
            if (e.Col == 0)
            {
                // Column 0 matches none of the four names below, so only ZpracujCheck acts on it.
                ZpracujCheck(e.Row);
            }
            //parametry procenta
            if (PuvodniHodnota != GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, e.Col]))
            {
                //provedeno
                if (flex.Cols[e.Col].Name == "provedeno")
                {
                    decimal VypMN = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, "mnozstvi_obd"]), zaokr_mnrozp);
                    decimal MNRoz = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, "mnozstvi"]), zaokr_mnrozp);
                    
                    decimal JOC = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, "JOC"]), zaokr_JOC);
                    // The typed quantity is rounded to zaokr_mncerp for the calculation, but the
                    // cell keeps the value as typed.
                    decimal MNaCerp = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, e.Col]), zaokr_mncerp);

                    // Example: plan 40, billed 0, typed 10. billed becomes 10 and both percentages
                    // 25. If billed already holds a value, both it and proc_fakturovano are kept.
                    if (GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, "fakturovano"]) == 0)
                    {
                        flex[e.Row, "fakturovano"] = MNaCerp;
                        //Prevedene do %
                        if (VypMN != 0)
                        {
                            flex[e.Row, "proc_fakturovano"] = Znacky.Round5(((MNaCerp / VypMN) * 100), 3);
                        }
                        else
                        {
                            flex[e.Row, "proc_fakturovano"] = 0;
                        }
                    }

                    //Prevedene do %
                    if (VypMN != 0)
                    {
                        flex[e.Row, "procento_provedeno"] = Znacky.Round5(((MNaCerp / VypMN) * 100), 3);
                    }
                    else
                    {
                        flex[e.Row, "procento_provedeno"] = 0;
                    }


                    // With a budget of 100, typing 10 gives zbyva_celkem 90, and with plan 40,
                    // zbyva_plan 30.
                    flex[e.Row, "zbyva_celkem"] = MNRoz - MNaCerp;
                    flex[e.Row, "zbyva_plan"] = VypMN - MNaCerp;
                }
                //fakturováno
                if (flex.Cols[e.Col].Name == "fakturovano")
                {
                    // Changing billed updates only its percentage. Done and the remainders stay.
                    decimal VypMN = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, "mnozstvi_obd"]), zaokr_mnrozp);

                    decimal JOC = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, "JOC"]), zaokr_JOC);
                    decimal MNaCerp = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, e.Col]), zaokr_mncerp);

                    //Prevedene do % fakturace
                    if (VypMN != 0)
                    {
                        flex[e.Row, "proc_fakturovano"] = Znacky.Round5(((MNaCerp / VypMN) * 100), 3);
                    }
                    else
                    {
                        flex[e.Row, "proc_fakturovano"] = 0;
                    }
                }
                //Prevedene do %
                if (flex.Cols[e.Col].Name == "procento_provedeno")
                {
                    decimal VypMN = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, "mnozstvi_obd"]), zaokr_mnrozp);
                    decimal MNRoz = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, "mnozstvi"]), zaokr_mnrozp);
                    
                    decimal JOC = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, "JOC"]), zaokr_JOC);
                    // Here MNaCerp holds the typed percentage, rounded with the quantity
                    // precision, not a quantity.
                    decimal MNaCerp = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, e.Col]), zaokr_mncerp);

                    if (VypMN != 0)
                    {
                        // For example, a plan of 40 at 25% gives a done quantity of 10.
                        flex[e.Row, "provedeno"] = Znacky.Round5(((VypMN) / 100 * MNaCerp), zaokr_mncerp);
                    }
                    else
                    {
                        flex[e.Row, "provedeno"] = 0;
                    }

                    // The remainders use the rounded provedeno just written, read back from the
                    // cell.
                    flex[e.Row, "zbyva_celkem"] = MNRoz - GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, "provedeno"]);
                    flex[e.Row, "zbyva_plan"] = VypMN - GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, "provedeno"]);
                }
                //Prevedene do % fakturace
                if (flex.Cols[e.Col].Name == "proc_fakturovano")
                {
                    decimal VypMN = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, "mnozstvi_obd"]), zaokr_mnrozp);
                    decimal JOC = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, "JOC"]), zaokr_JOC);
                    decimal MNaCerp = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, e.Col]), zaokr_mncerp);
                    // Example: plan 40 at 50% gives billed 20. Done and the remainders are not
                    // touched.
                    flex[e.Row, "fakturovano"] = Znacky.Round5(((VypMN) / 100 * MNaCerp), zaokr_mncerp);          
                }
             }
        }

        /// <summary>
        /// Runs after the check box in column 0 changes. It updates the quantities and the running
        /// price for the row, and for an object row also for all deeper rows that follow it. It
        /// then makes sure the parent object of a checked item is checked too.
        /// </summary>
        private void ZpracujCheck(int row)
        {
            bool Checked = Convert.ToBoolean(flex[row, 0]);
            int uroven = flex.Rows[row].Node.Level;
            // Works from the price shown in the box, adding or subtracting only the rows that
            // changed, instead of summing the whole grid again.
            decimal cena = (decimal)c1BCena.Value;
            ((DataRow)flex.Rows[row].UserData)["Checked"] = Checked;
            // Item rows update their own values first. Object rows go straight to the loop below.
            if (uroven > 0)
            {
                if (Checked)
                {
                    if (radioButton1.Checked)
                    {
                        Cena = 0;
                        // Cena is cleared so that, after the call, it holds just this row's price.
                        NastavProcentoNaPolozce((decimal)c1TBProcento.Value, row);
                        cena += Cena;
                    }
                    if (radioButton2.Checked)
                    {
                        // In remaining-amount mode the row gets its full remainder, and the price
                        // box is left as it is.
                        DocerpatRadek(row);
                    }
                }
                else
                {
                    if (radioButton1.Checked)
                    {
                        // The price removed is the row's current quantity times JOC, taken before
                        // the row is zeroed in the next call.
                        cena -= Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[row, "provedeno"]) * GlobalObj.VratJakoDecimalIDBnull(flex[row, "JOC"]), zaokr_cenaCerp);
                    }
                    // Zeroing in both modes adds nothing to Cena. In percentage mode, unchecking a
                    // row of 10 units at JOC 12.50 therefore lowers the box by 125.00.
                    NastavProcentoNaPolozce(0, row);
                }
            }
            int nasljoba = row + 1;

            // Only object rows spread their state. Every following row with a deeper level belongs
            // to that object, and the walk stops at the next level-0 row or at the end of the
            // grid.
            if (uroven == 0 && nasljoba < flex.Rows.Count)
            {
                // Example: an object at row 5, items at rows 6 to 8 with levels 1, 2 and 1, and
                // the next object at row 9. The walk covers rows 6, 7 and 8 and stops because row
                // 9 has level 0.
                int urovenzaka = flex.Rows[nasljoba].Node.Level - uroven;
                while (urovenzaka > 0)
                {
                    if (nasljoba + 1 > flex.Rows.Count)
                        break;

                    flex[nasljoba, 0] = Checked;
                    ((DataRow)flex.Rows[nasljoba].UserData)["Checked"] = Checked;

                    if (Checked)
                    {
                        if (radioButton1.Checked)
                        {
                            Cena = 0;
                            NastavProcentoNaPolozce((decimal)c1TBProcento.Value, nasljoba);
                            cena += Cena;
                        }
                        if (radioButton2.Checked)
                        {
                            DocerpatRadek(nasljoba);
                        }
                    }
                    else
                    {
                        if (radioButton1.Checked)
                        {
                            cena -= Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[nasljoba, "provedeno"]) * GlobalObj.VratJakoDecimalIDBnull(flex[nasljoba, "JOC"]), zaokr_cenaCerp);
                        }
                        NastavProcentoNaPolozce(0, nasljoba);
                    }
                    if ((nasljoba + 1) < flex.Rows.Count)
                    {
                        urovenzaka = flex.Rows[nasljoba + 1].Node.Level - uroven;
                    }
                    else
                    {
                        urovenzaka = 0;
                    }
                    nasljoba++;
                }
            }
            // In remaining-amount mode the price box is not maintained.
            if (radioButton1.Checked)
                c1BCena.Value = cena;
            nasljoba = row;
            uroven = flex.Rows[nasljoba].Node.Level;
            // Walks upwards from a checked item to rows of lower level. Only a level-0 object is
            // checked automatically, and the loop ends once it reaches level 0.
            while (Checked)
            {
                if (uroven < 1)
                    break;

                // Example: for a checked item at level 2, the inner loop moves up to the nearest
                // row with level 1. That row is passed over even when unchecked. The next round
                // moves up to the nearest level-0 row, and that object gets checked. Unchecking
                // never clears the object.
                int DalUroven = uroven - 1;

                while (nasljoba > 0)
                {
                    if (uroven <= DalUroven) break;
                    nasljoba--;
                    uroven = flex.Rows[nasljoba].Node.Level;
                }
                if (Convert.ToBoolean(flex[nasljoba, 0]))
                    continue;

                if (flex.Rows[nasljoba].Node.Level == 0)
                {
                    flex[nasljoba, 0] = true;
                    ((DataRow)flex.Rows[nasljoba].UserData)["Checked"] = true;
                }
            }
        }

        /// <summary>
        /// Checks every row and fills every row, object rows included, in the current mode. Cena
        /// accumulates the rows' prices and is shown only in percentage mode.
        /// </summary>
        private void btnVSECHNO_Click(object sender, EventArgs e)
        {
            // Cena collects the price of every refilled row and is written to the box once, at the
            // end.
            Cena = 0;
            Menim = true;
            for (int i = 1; i < flex.Rows.Count; i++)
            {
                flex[i, 0] = true;
                ((DataRow)flex.Rows[i].UserData)["Checked"] = true;
                if (radioButton1.Checked)
                {
                    NastavProcentoNaPolozce((decimal)c1TBProcento.Value, i);
                }
                else if (radioButton2.Checked) {
                     // In remaining-amount mode each row gets its full remainder, and the price
                     // box is not updated.
                     DocerpatRadek(i);
                }
            }
            Menim = false;
            if (radioButton1.Checked)
            {
                c1BCena.Value = Cena;
            }
        }

        /// <summary>
        /// Unchecks everything and sets all quantities to 0 on every row.
        /// </summary>
        private void btnNic_Click(object sender, EventArgs e)
        {
            Menim = true;
            for (int i = 1; i < flex.Rows.Count; i++)
            {
                flex[i, 0] = false;
                // Zeroing adds 0 to Cena, so the box is simply set to 0 afterwards.
                NastavProcentoNaPolozce(0, i);
                ((DataRow)flex.Rows[i].UserData)["Checked"] = false;

            }
            Menim = false;
            Cena = 0;
            c1BCena.Value = 0;
        }

        /// <summary>
        /// Inverts object rows only. Each object's following deeper rows take the object's new
        /// state, and only item rows (level &gt; 0) get their quantities refilled or zeroed.
        /// </summary>
        private void btnInverze_Click(object sender, EventArgs e)
        {
            Cena = 0;   
            Menim = true;
            int UR = 0;
            int PoziceNakterouPoUrovniDojdeme = 0;

              for (int i = 1; i < flex.Rows.Count; i++)
            {
                bool Checked = false;
                if (flex.Rows[i].Node.Level == 0)
                {
                    // Only object rows are toggled. Item rows are skipped here and take their
                    // object's new state in the inner loop.
                    flex[i, 0] = !Convert.ToBoolean(flex[i, 0]);
                    ((DataRow)flex.Rows[i].UserData)["Checked"] = !Convert.ToBoolean(((DataRow)flex.Rows[i].UserData)["Checked"]);
                    Checked = Convert.ToBoolean(flex[i, 0]);
                }
                else
                    continue;

                UR = flex.Rows[i].Node.Level;
                PoziceNakterouPoUrovniDojdeme = i + 1;

                if (UR < 2 && PoziceNakterouPoUrovniDojdeme < flex.Rows.Count)
                {
                    // As in ZpracujCheck, the walk covers every following row of higher level and
                    // stops at the next object.
                    int urovenzaka = flex.Rows[PoziceNakterouPoUrovniDojdeme].Node.Level-UR;
                    while (urovenzaka > 0)
                    {
                        if (PoziceNakterouPoUrovniDojdeme + 1 > flex.Rows.Count)
                            break;

                        flex[PoziceNakterouPoUrovniDojdeme, 0] = Checked;
                        if (flex.Rows[PoziceNakterouPoUrovniDojdeme].Node.Level > 0)
                        if (Checked)
                        {
                            if (radioButton1.Checked)
                            {
                                NastavProcentoNaPolozce((decimal)c1TBProcento.Value, PoziceNakterouPoUrovniDojdeme);
                            }
                            else if (radioButton2.Checked)
                            {  
                                DocerpatRadek(PoziceNakterouPoUrovniDojdeme);
                            }
                        }
                        else
                        {
                            NastavProcentoNaPolozce(0, PoziceNakterouPoUrovniDojdeme);
                        }
                        ((DataRow)flex.Rows[PoziceNakterouPoUrovniDojdeme].UserData)["Checked"] = Checked;
                        if ((PoziceNakterouPoUrovniDojdeme + 1) < flex.Rows.Count)
                        {
                            urovenzaka = flex.Rows[PoziceNakterouPoUrovniDojdeme + 1].Node.Level - UR;
                        }
                        else
                        {
                            urovenzaka = 0;
                        }
                        PoziceNakterouPoUrovniDojdeme++;
                    }
                }
              }
            Menim = false;
            // Row 1 is always an object and every object is toggled, so every item row is reached
            // once. In percentage mode Cena therefore ends as the total of the items now checked.
            if (radioButton1.Checked)
            {
                c1BCena.Value = Cena;
            }
        }

        /// <summary>
        /// Does nothing. A typed percentage takes effect in c1TBProcento_Validated.
        /// </summary>
        private void c1TBProcento_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Acts only on a real change, so leaving the box without editing does not reset the manual
        /// edits in the rows.
        /// </summary>
        private void c1TBProcento_Validated(object sender, EventArgs e)
        {
            if (StareProcento != (decimal)c1TBProcento.Value)
            {
                NastavProcento((decimal)c1TBProcento.Value);
                StareProcento = (decimal)c1TBProcento.Value;
            }
        }

        /// <summary>
        /// Applies one percentage to every checked item row (level &gt; 0) and totals their prices
        /// into Cena. While zmenaCeny is set, the price box is left alone.
        /// </summary>
        private void NastavProcento(decimal Procento)
        {
            Cena = 0;
            for (int i = 1; i < flex.Rows.Count; i++)
            {
                // Unchecked items and object rows keep their values.
                if (Convert.ToBoolean(flex[i, 0]) && flex.Rows[i].Node.Level > 0)
                {
                    NastavProcentoNaPolozce(Procento, i);
                }
            }
            if (!zmenaCeny)
            {
                c1BCena.Value = Cena;
                StaraCena = Cena;
            }
        }

        /// <summary>
        /// Sets one item row to a share of its period plan. Both done and billed become round(plan
        /// * pct / 100, zaokr_mncerp). For example, plan 40 at 25% gives 10; with JOC 12.50, the
        /// field Cena grows by 125.00. The caller must reset Cena if it wants only this row's
        /// price.
        /// </summary>
        private void NastavProcentoNaPolozce(decimal Procento, int i)
        {
              decimal VypMN = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "mnozstvi_obd"]), zaokr_mnrozp);
              decimal MNRoz = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "mnozstvi"]), zaokr_mnrozp);
              decimal MNPrv = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "mnozstvi_provedeno"]), zaokr_mnrozp);
            decimal MNToPlan= Znacky.Round5(VypMN / 100 * Procento, zaokr_mncerp);
            decimal JOC= Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "JOC"]), zaokr_JOC);
            // Done and billed get the same quantity. Both percentage cells below get Procento as
            // passed, without the 3-place rounding used where a percentage is computed.
            flex[i, "provedeno"] = MNToPlan;
            flex[i, "fakturovano"] = MNToPlan;
            //Procento
            flex[i, "proc_fakturovano"] = Procento;
            flex[i, "procento_provedeno"] = Procento;
            // "zbyva_celkem" is the budget minus this quantity, and "zbyva_plan" is the plan minus
            // it. Both can go negative above 100%.
            flex[i, "zbyva_celkem"] = MNRoz - MNToPlan;
            // Example: budget 100 and plan 40 at 150% give 60, so zbyva_celkem is 40 and
            // zbyva_plan is -20.
            flex[i, "zbyva_plan"] = VypMN - MNToPlan;
            Cena += Znacky.Round5(MNToPlan * JOC, zaokr_cenaCerp);
        }

        /// <summary>
        /// Reverse calculation from a target price. The percentage is target / sum(plan * JOC) *
        /// 100, rounded to 3 places. For example, items worth 1000.00 at 100% and a target of
        /// 250.00 give 25%. The rows are then refilled with that percentage.
        /// </summary>
        private void c1BCena_Validated(object sender, EventArgs e)
        {
            if (StaraCena != (decimal)c1BCena.Value)
            {
                decimal VoleneCena = (decimal)c1BCena.Value;
                decimal CenaPrepocet = 0;
                decimal vyskapro = 0;

                for (int i = 1; i < flex.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(flex[i, 0]) && flex.Rows[i].Node.Level > 0)
                    {
                        decimal VypMN = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "mnozstvi_obd"]), zaokr_mnrozp);
                        decimal MNRoz = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "mnozstvi"]), zaokr_mnrozp);
                        decimal MNPrv = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "mnozstvi_provedeno"]), zaokr_mnrozp);
                        // First pass: the rows are refilled at the current percentage while the
                        // full-plan price of each checked item is summed.
                        decimal MNToPlan = Znacky.Round5(((decimal)VypMN) / 100 * (decimal)c1TBProcento.Value, zaokr_mncerp);
                        decimal JOC = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "JOC"]), zaokr_JOC);
                        flex[i, "provedeno"] = MNToPlan;
                        flex[i, "fakturovano"] = MNToPlan;
                        //Procento
                        flex[i, "proc_fakturovano"] = c1TBProcento.Value;
                        flex[i, "procento_provedeno"] = c1TBProcento.Value;
                        flex[i, "zbyva_celkem"] = MNRoz - MNToPlan;
                        flex[i, "zbyva_plan"] = VypMN - MNToPlan;
                        // The denominator uses the full period plan, not the current share, so the
                        // result is a percentage of the whole plan.
                        CenaPrepocet = CenaPrepocet + Znacky.Round5(VypMN * JOC, zaokr_cenaCerp);
                    }
                }

                // When no checked item has a price, the total is 0, and the current percentage is
                // kept instead of dividing by zero.
                vyskapro = CenaPrepocet != 0 ? Znacky.Round5(VoleneCena / CenaPrepocet * 100, 3) : (decimal)c1TBProcento.Value;
                c1TBProcento.Value = vyskapro;
                // StareProcento is updated so that Validated on the percentage box does not apply
                // the same value a second time.
                StareProcento = vyskapro;
                // Second pass: the fill is repeated with the new percentage. Cena is not
                // recalculated, so the box keeps the typed price.
                for (int i = 1; i < flex.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(flex[i, 0]) && flex.Rows[i].Node.Level > 0)
                    {
                        decimal VypMN = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "mnozstvi_obd"]), zaokr_mnrozp);
                        decimal MNRoz = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "mnozstvi"]), zaokr_mnrozp);
                        decimal MNPrv = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "mnozstvi_provedeno"]), zaokr_mnrozp);
                        decimal MNToPlan = Znacky.Round5(((decimal)VypMN) / 100 * (decimal)c1TBProcento.Value, zaokr_mncerp);
                        decimal JOC = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "JOC"]), zaokr_JOC);
                        flex[i, "provedeno"] = MNToPlan;
                        flex[i, "fakturovano"] = MNToPlan;
                        //Procento
                        flex[i, "proc_fakturovano"] = c1TBProcento.Value;
                        flex[i, "procento_provedeno"] = c1TBProcento.Value;
                        flex[i, "zbyva_celkem"] = MNRoz - MNToPlan;
                        flex[i, "zbyva_plan"] = VypMN - MNToPlan;
                    }
                }
                // The typed price is kept as entered. The rows are rounded per item, so their sum
                // can differ slightly from it.
                StaraCena = (decimal)c1BCena.Value;   
            }
        }

        /// <summary>
        /// Remaining-amount mode fills every checked item with its whole remainder, then disables
        /// the price boxes.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked)
            {
                radioButton1.Enabled = false;
                groupBox3.Enabled = false;
                // Fills every checked item with its remainder.
                DocerpatPolozky();
            }
            else
            {
                // Unchecking keeps the filled remainders. groupBox3 stays disabled until
                // percentage mode is checked again.
                radioButton1.Enabled = true;              
            }
        }

        /// <summary>
        /// Builds one "ZP" row per checked object and one "PolozkyZP" row per checked item with a
        /// positive "provedeno". Items are attached to the most recent "ZP" row. This relies on the
        /// grid order of an object row followed by its item rows.
        /// </summary>
        private void NactiStranku3()
        {
            // A new DataSet is created on each entry, so rows from an earlier visit are gone.
            dsVytvorZP = new DataSet();
            dsVytvorZP.Tables.Add("ZP");
            dsVytvorZP.Tables["ZP"].Columns.Add("vyber", typeof(bool));
            dsVytvorZP.Tables["ZP"].Columns.Add("kodObj", typeof(int));
            dsVytvorZP.Tables["ZP"].Columns.Add("kodZP", typeof(int));
            dsVytvorZP.Tables["ZP"].Columns.Add("znacka_objektu", typeof(string));
            dsVytvorZP.Tables["ZP"].Columns.Add("znacka_ZP", typeof(string));
            dsVytvorZP.Tables["ZP"].Columns.Add("cena_zaklad", typeof(decimal));
            dsVytvorZP.Tables.Add("PolozkyZP");
            dsVytvorZP.Tables["PolozkyZP"].Columns.Add("kod", typeof(int));
            dsVytvorZP.Tables["PolozkyZP"].Columns.Add("k_zjist_prot", typeof(int));
            dsVytvorZP.Tables["PolozkyZP"].Columns.Add("k_polozka", typeof(int));
            dsVytvorZP.Tables["PolozkyZP"].Columns.Add("provedeno", typeof(decimal));
            dsVytvorZP.Tables["PolozkyZP"].Columns.Add("fakturovano", typeof(decimal));
            dsVytvorZP.Tables["PolozkyZP"].Columns.Add("znacka", typeof(string));
            dsVytvorZP.Tables["PolozkyZP"].Columns.Add("nazev", typeof(string));
            dsVytvorZP.Tables["PolozkyZP"].Columns.Add("varianta", typeof(string));
            // Headers get negative temporary keys -1, -2, -3... so that items can point to their
            // header before the server assigns real codes.
            int KODECKO = 0;
            for (int i = 1; i < flex.Rows.Count; i++)
            {
                if (flex.Rows[i].Node.Level == 0 && Convert.ToBoolean(flex[i, 0]))
                {
                    DataRow DR = dsVytvorZP.Tables["ZP"].NewRow();
                    KODECKO--;
                    DR["kodZP"] = KODECKO;
                    DR["vyber"] = true;
                    // kodObj is the object's kod from VybraneObjekty. It is stored later as the
                    // header's k_etapa.
                    DR["kodObj"] = (int)((DataRow)flex.Rows[i].UserData)["kod"];
                    DR["znacka_objektu"] = (flex[i, 1]).ToString().Trim();
                    // The statement mark is the name, year, "/", month, "-", end number, "-", then
                    // a sequence. The sequence is step + rowsSoFar * step, where rowsSoFar is
                    // counted before this row is added. With a step of 5, the objects get 5, 10,
                    // 15; with a step of 1 they get 1, 2, 3.
                    DR["znacka_ZP"] = tBNazevZP.Text.Trim() + TbRok.Text.Trim() + "/" + tbMesic.Text.Trim() + "-" + ((Control)tBKoncoveCislo).Text.Trim() + "-" + (GlobalObj.VratJakoIntIDBnull(tBKork.Value) + dsVytvorZP.Tables["ZP"].Rows.Count * GlobalObj.VratJakoIntIDBnull(tBKork.Value)).ToString().Trim();
                    dsVytvorZP.Tables["ZP"].Rows.Add(DR);
                }
                if (flex.Rows[i].Node.Level > 0 && Convert.ToBoolean(flex[i, 0]))
                {
                    // Items at 0 or below are skipped. KontrolaZP, run on leaving page index 1,
                    // requires at least one positive item per checked object.
                    if (GlobalObj.VratJakoDecimalIDBnull(flex[i, "provedeno"]) > 0)
                    {
                        // Reads the running base price of the header this item belongs to. DBNull
                        // is read as zero for the first item.
                        decimal cena = GlobalObj.VratJakoDecimalIDBnull(dsVytvorZP.Tables["ZP"].Rows[dsVytvorZP.Tables["ZP"].Rows.Count - 1]["cena_zaklad"]);
                        // Despite its name, this holds the unit price (JOC), rounded to zaokr_JOC
                        // places.
                        decimal VypMN = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "JOC"]), zaokr_JOC);
                        decimal MNaCerp = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "provedeno"]), zaokr_mncerp);
                        decimal fakturovano = Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(flex[i, "fakturovano"]), zaokr_mncerp);
                        DataRow DR = dsVytvorZP.Tables[1].NewRow();
                        // KODECKO still holds the key of the last header created, which in grid
                        // order is the item's object.
                        DR["k_zjist_prot"] = KODECKO;
                        // The item's reference is k_vety of its dsZobraz row.
                        DR["k_polozka"] = (int)((DataRow)flex.Rows[i].UserData)["k_vety"];
                        DR["provedeno"] = MNaCerp;
                        DR["fakturovano"] = fakturovano;
                        DR["znacka"] = ((DataRow)flex.Rows[i].UserData)["znacka"].ToString();
                        DR["nazev"] = ((DataRow)flex.Rows[i].UserData)["nazev"].ToString();
                        DR["varianta"] = ((DataRow)flex.Rows[i].UserData)["varianta"].ToString();
                        dsVytvorZP.Tables[1].Rows.Add(DR);
                        // Each item adds round(JOC * provedeno, zaokr_cenaCerp) to the header. For
                        // example, JOC 12.50 and 4 units give 50.00.
                        cena = cena + (Znacky.Round5(VypMN * MNaCerp,zaokr_cenaCerp));
                        // Example: items of 50.00 and 125.00 under the same object leave
                        // cena_zaklad at 175.00.
                        dsVytvorZP.Tables["ZP"].Rows[dsVytvorZP.Tables["ZP"].Rows.Count - 1]["cena_zaklad"] = cena;
                    }
                }
            }
            // Columns are removed before rebinding so that earlier columns do not survive a second
            // visit to page 3.
            flexPrehled.Cols.RemoveRange(0, flexPrehled.Cols.Count);
            flexPrehled.DataSource = dsVytvorZP.Tables["ZP"];

            // A saved layout replaces the default captions and visibility set below.
            NactiConfiguraciGridu(flexPrehled);
            if (!ConfigSucc)
            {
                flexPrehled.Cols["kodObj"].Visible = false;
                flexPrehled.Cols["kodZP"].Visible = false;
                flexPrehled.Cols["cena_zaklad"].Caption = StringResource.GetString("strZaklCena");
                flexPrehled.Cols[0].Visible = false;
                flexPrehled.AllowAddNew = false;
                flexPrehled.AllowDelete = false;
                flexPrehled.Cols["cena_zaklad"].AllowEditing = false;
                flexPrehled.Cols["znacka_objektu"].AllowEditing = false; ;
                flexPrehled.Cols["znacka_ZP"].Caption = StringResource.GetString("strZNNZZP");
                flexPrehled.Cols["znacka_objektu"].Caption = StringResource.GetString("strZZNOOB");
            }
        }

        /// <summary>
        /// Creates one statement per summary row that still has "vyber" set. Under each statement
        /// it creates the items that carry the same temporary key (kodZP).
        /// </summary>
        private void VytvareniAUlozeniZP()
        {
            // One default record is fetched once and refilled for every statement. Every field
            // that can differ between statements must be assigned inside the loop, or the previous
            // statement's value is kept.
            DataSet DSnovyZP = _IASPE.VytvorDefaultniVetu("z_zjist_prot");
            // Captured before the loop because the same row is overwritten for every statement.
            // The else branch below needs the defaults, not the previous statement's values.
            object defPozastavkaP = DSnovyZP.Tables[0].Rows[0]["pozastavka_p"];
            object defZadrzneP = DSnovyZP.Tables[0].Rows[0]["zadrzne_p"];

            for (int i = 1; i < flexPrehled.Rows.Count; i++)
            {
                // NactiStranku3 sets vyber to true for every header.
                if (Convert.ToBoolean(flexPrehled[i, "vyber"]))
                {
                    DataRow DR = DSnovyZP.Tables[0].Rows[0];
                    // The leading line break and the one ZobrazLog adds after each entry put an
                    // empty line before each statement.
                    VyslednyLog.Add("\n" + StringResource.GetString("strULLZP") + " " + flexPrehled[i, "znacka_ZP"]);
                    DR["znacka"] = flexPrehled[i, "znacka_ZP"];
                    DR["k_etapa"] = flexPrehled[i, "kodObj"];
                    DR["k_varianta"] = IVar.KodVety;

                    int Code = (int)flexPrehled[i, "kodZP"];
                    // The object's tree code and parent code are looked up in dsObjekty by the
                    // object code stored in k_etapa. They select the stage whose data fill the
                    // header.
                    int kodObjektu = (int)dsObjekty.Tables[0].Select("kod=" + DR["k_etapa"])[0]["k_kod"];
                    int kodRODITELSKYstrom = (int)dsObjekty.Tables[0].Select("kod=" + DR["k_etapa"])[0]["k_predch"];
                    // varianta holds the IEtapa for the object, not the variant. It supplies the
                    // people and party fields, and the new header is created through it further
                    // down.
                    IEtapa varianta = IVar.VratEtapu(kodObjektu, kodRODITELSKYstrom);


                    // The global parameters are read again for each statement.
                    DataSet DSklidne = IVar.ProvedPrikazVracejiciData("select valorizace_p,pozastavka_p,zadrzne_p from g_param");
                    if (DSklidne != null && DSklidne.Tables.Count > 0 && DSklidne.Tables[0].Rows.Count > 0)
                    {
                        // The percentage comes from g_param. When it is DBNull, or when no row is
                        // returned, 0 is stored.
                        DR["valorizace_p"] = (DSklidne.Tables[0].Rows[0]["valorizace_p"] == System.DBNull.Value) ? 0 : (decimal)DSklidne.Tables[0].Rows[0]["valorizace_p"];
                    }
                    else {
                        DR["valorizace_p"] = 0;
                    }
                    
                    // The issue date and the period both come from termin_cerpani, or from today
                    // when that date is not set.
                    DR["vystaveni"] = DatumDo;
                    DR["rok"] = DatumDo.Year;
                    DR["mesic"] = DatumDo.Month;
 
                    string[] Proces = new string[] { "kod", "misto_stavby", "okres", "smlouva", "smlouva_objednatel" ,
                        "cerpani_dodatku","pozastavka_p","zadrzne_p","k_dodavatel", "k_investor"};
                    string[] ProcesVaria = new string[] { "kod", "za_zhotovitele", "za_objednatele", "za_zhot_f", "za_obje_f",
                        "za_zhotov2", "za_objedn2", "za_zhot_f2", "za_obje_f2", "kde", "ing_popis_f", "k_ing_st", "ing_stavby",
                        "ing_funkce" ,"k_investor", "k_dodavatel"};


                    DataSet DSvarianta = varianta.VratVlastnosti(ProcesVaria);
                    DataRow DRvarianta = DSvarianta.Tables[0].Rows[0];
                    DR["k_dodavatel"] = DRvarianta["k_dodavatel"];
                    DR["k_investor"] = DRvarianta["k_investor"];

                    // The project is the variant's Parent. Its fields fill the contract and site
                    // data, and the fallbacks below.
                    IZakazka zakazka = IVar.Parent as IZakazka;

                    DataSet DSzakazka = zakazka.VratVlastnosti(Proces);
                    DataRow DRzakazka = DSzakazka.Tables[0].Rows[0];

                    // A supplier or investor missing on the stage falls back to the one on the
                    // project.
                    if (DR["k_dodavatel"] == System.DBNull.Value)
                    {
                        DR["k_dodavatel"] = DRzakazka["k_dodavatel"];
                    }
                    if (DR["k_investor"] == System.DBNull.Value)
                    {
                        DR["k_investor"] = DRzakazka["k_investor"];
                    }

                    object oTypCerpani = varianta.VratVlastnost("typ_cerpani");
                    int iTypCerpani = 0;
                    // typ_cerpani is taken into account only when it comes back as a byte. Any
                    // other type is treated as 0.
                    if (oTypCerpani is byte)
                    {
                        iTypCerpani = Convert.ToInt32(oTypCerpani);
                    }
                    // Only when typ_cerpani is 0 are the retention percentages copied from the
                    // project. Otherwise the defaults of the new record stay.
                    if (iTypCerpani == 0)
                    {
                        //pozastavka_p 
                        DR["pozastavka_p"] = DRzakazka["pozastavka_p"];
                        //zadrzne_p
                        DR["zadrzne_p"] = DRzakazka["zadrzne_p"];
                    }
                    else
                    {
                        DR["pozastavka_p"] = defPozastavkaP;
                        DR["zadrzne_p"] = defZadrzneP;
                    }

                    DR["misto_stavby"] = DRzakazka["misto_stavby"];
                    DR["okres"] = DRzakazka["okres"];
                    DR["smlouva"] = DRzakazka["smlouva"];
                    DR["smlouva_objednatel"] = DRzakazka["smlouva_objednatel"];
                    DR["za_zhotovitele"] = DRvarianta["za_zhotovitele"];
                    DR["za_objednatele"] = DRvarianta["za_objednatele"];
                    DR["za_zhot_f"] = DRvarianta["za_zhot_f"];
                    DR["za_obje_f"] = DRvarianta["za_obje_f"];
                    DR["za_zhotov2"] = DRvarianta["za_zhotov2"];
                    DR["za_objedn2"] = DRvarianta["za_objedn2"];
                    DR["za_zhot_f2"] = DRvarianta["za_zhot_f2"];
                    DR["za_obje_f2"] = DRvarianta["za_obje_f2"];
                    DR["kde"] = DRvarianta["kde"];
                    DR["ing_popis_f"] = DRvarianta["ing_popis_f"];
                    DR["k_ing_st"] = DRvarianta["k_ing_st"];
                    DR["ing_stavby"] = DRvarianta["ing_stavby"];
                    DR["ing_funkce"] = DRvarianta["ing_funkce"];

                    // The header must be created before its items, because every item needs
                    // IZP.KodVety as its parent key.
                    AspeServer.Interface.IZjistovaciProtokol IZP = varianta.VytvorNovyZjistovaciProtokol(DSnovyZP);

                    // Code is the negative temporary key that was assigned in NactiStranku3.
                    DataRow[] Filter = dsVytvorZP.Tables[1].Select("k_zjist_prot=" + Code);

                    // Each item starts from a fresh default record of its own.
                    foreach (DataRow DR1 in Filter)
                    {
                        DataSet DSnovyZPPOL = _IASPE.VytvorDefaultniVetu("z_polozky");
                        // DR is reused here for the item record. The header fields have already
                        // been sent with the header, so they are no longer needed.
                        DR = DSnovyZPPOL.Tables[0].Rows[0];
                        // The item's "mnozstvi" is filled from the billed quantity, while
                        // "provedeno" keeps the quantity done.
                        DR["mnozstvi"] = DR1["fakturovano"];
                        DR["provedeno"] = DR1["provedeno"];
                        DR["nakl_cena"] = (decimal)0;
                        DR["k_zjist_protokol"] = IZP.KodVety;
                        DR["k_polozka"] = (int)DR1["k_polozka"];
                        DR["vymera"] = "";

                        IZP.VytvorNovouPolozkuZP(DSnovyZPPOL);
                        VyslednyLog.Add(StringResource.GetString("strUlozPOl") + " " + DR1["znacka"].ToString().Trim() + "." + DR1["varianta"].ToString().Trim() + "-" + DR1["nazev"].ToString().Trim());
                    }
                    // Retention and valorisation are recalculated only after all items exist,
                    // since they depend on the item totals.
                    IZP.PrepoctiPozastavkuValorizaciZP();  
                }
            }
        }

        private void ZobrazLog()
        {
            // The list is never cleared in this form, so the text shows every line added since the
            // form was created.
            richTextBox1.Clear();
            foreach (object s in VyslednyLog)
            {
                richTextBox1.AppendText(s.ToString() + "\n");
            }
        }

        /// <summary>
        /// Closes the form. Statements are written only on leaving page index 2, so cancelling
        /// before then writes nothing.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closes the form. The statements were saved before the log page was shown.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Loads a saved column layout for the grid by its name. ConfigSucc becomes true only for a
        /// non-empty list. Callers check it to decide whether to apply the built-in columns.
        /// </summary>
        private void NactiConfiguraciGridu(C1.Win.C1FlexGrid.C1FlexGrid MujGrid)
        {
            ConfigSucc = false;
            obj_konfig = null;
            nacitaSeKonfigurace = true;
            ArrayList ConfigData = new ArrayList();
            try
            {
                // Only the two grids of this form have a key. Any other name leaves obj_konfig
                // null and ConfigSucc false.
                switch (MujGrid.Name)
                {
                    #region case "flex":
                    case "flex":
                        obj_konfig = Konfigurace.VratKonfiguraci("PolozkyZPHGM", false);
                        break;
                    #endregion
                    #region case "flexPrehled":
                    case "flexPrehled":
                        obj_konfig = Konfigurace.VratKonfiguraci("ZPHGM", false);
                        break;
                    #endregion
                }
            }
            catch (Exception)
            {
                // A failure while reading is treated as no saved layout.
                obj_konfig = null;
            }
            if (obj_konfig != null)
            {
                try
                {
                    // If the object is not an ArrayList, the cast throws, ConfigData stays the
                    // empty list created above, and ConfigSucc ends false.
                    ConfigData = (ArrayList)obj_konfig;
                }
                catch (Exception)
                {
                    obj_konfig = null;
                }
                if (ConfigData.Count > 0)
                    ConfigSucc = true;
                else
                    ConfigSucc = false;
            }

            if (ConfigSucc)
            {
                #region Nastavení gridu
                // The grid is emptied only when a layout was found. Otherwise the caller's columns
                // stay.
                MujGrid.Cols.RemoveRange(0, MujGrid.Cols.Count);
                MujGrid.Clear();

                foreach (SloupecGridu sloupec in ConfigData)
                {
                    Column col = MujGrid.Cols.Add();
                    // The saved id becomes the column Name, which the rest of the form uses to
                    // address cells.
                    col.Name = sloupec.id;
                    col.Caption = sloupec.nazev_sloupce;
                    col.TextAlign = sloupec.TextAlign;
                    col.Width = sloupec.iSirkaSloupce;
                    col.Visible = sloupec.visible;
                    col.DataType = sloupec.DataType;
                    col.UserData = sloupec;
                }
                #endregion
            }
            nacitaSeKonfigurace = false;
        }

        /// <summary>
        /// Saves the current column layout under the same key it is loaded from. It is called on
        /// every column or row resize.
        /// </summary>
        private void UlozKonfiguraci(C1.Win.C1FlexGrid.C1FlexGrid objektGrid)
        {
            switch (objektGrid.Name)
            {
                case "flex":
                    ArrayList flag = ZjistiKonfiguraciGirdu(objektGrid);
                    // An empty list is not written, so a grid with no columns never replaces a
                    // stored layout.
                    if (flag.Count > 0)
                    {
                        Konfigurace.ZapisKonfiguraci("PolozkyZPHGM", flag, true);
                    }
                    break;

                    // flag was declared in the first case. All cases of one switch share a scope,
                    // so it is simply assigned again here.
                    case "flexPrehled":
                    flag = ZjistiKonfiguraciGirdu(objektGrid);
                    if (flag.Count > 0)
                        Konfigurace.ZapisKonfiguraci("ZPHGM", flag, true);
                    break;
            }
        }
        /// <summary>
        /// Captures every column in order, hidden ones included, so loading the list rebuilds the
        /// same set with the same names, captions, widths, alignment and types.
        /// </summary>
        private ArrayList ZjistiKonfiguraciGirdu(C1.Win.C1FlexGrid.C1FlexGrid objektGrid)
        {
            ArrayList flag = new ArrayList();
            int i = 0;
            foreach (Column sloupec in objektGrid.Cols)
            {
                SloupecGridu data1;
                data1 = new SloupecGridu();
                data1.nazev_sloupce = sloupec.Caption;
                data1.id = sloupec.Name;
                data1.visible = sloupec.Visible;
                data1.iSirkaSloupce = sloupec.Width;
                data1.DataType = sloupec.DataType;
                data1.TextAlign = sloupec.TextAlign;
                flag.Add(data1);
                i++;
            }
            return flag;
        }

        /// <summary>
        /// Saves the summary grid's layout after each column resize.
        /// </summary>
        private void flexPrehled_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            UlozKonfiguraci(flexPrehled);
        }

        /// <summary>
        /// Handles both row and column resize of the item grid.
        /// </summary>
        private void flex_AfterResizeRow(object sender, RowColEventArgs e)
        {
            UlozKonfiguraci(flex);
        }
    }
}
