/*
 * A three-page wizard form that copies or moves one or several f_faktury records from the current
 * variant to a target variant. On page 0 the user picks the target from a lazily loaded tree of
 * units, contracts and variants, or uses the current variant via checkBox1, and chooses single or
 * list mode. Each pick runs ZkontrolujVariantu, which gates the Next button. Entering page 1 asks
 * the server to pair the records with the target (NaplniParovaniObj, ZkontrolujPrirazeni) and
 * prints a summary. Entering page 2 runs KOpirovaniFA through Kopiruj and lists what it returns,
 * with fields carrying the state between pages.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;

using System.Windows.Forms;
using System.Drawing;
using System.Data;

using System.ComponentModel;

using AspeSdilene;
using AspeSdilene.Enums;

using C1.Win.C1Command;


using AspeClient.Tools;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Rozpocet;

using AspeServer.Interface;
namespace AspeClient.modulRealizace.Akce
{
    /// <summary>
    /// All wizard state lives in instance fields, so one instance serves one copy or move run;
    /// after page 2 only Finish, which closes the form, stays usable.
    /// </summary>
    [AspeSdilene.Modify("XY", "9.2.2004")]
    [AspeSdilene.Modify("XY", "23.2.2004", AspeSdilene.TypUpravy.Uprava, Popis = "uprava pro vstup mnoha kodu")]
    public class KopieFA :AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Captured from richTextBox1 in the constructor and reused by NastaveVzhledTextu, so every
        /// appended fragment keeps the box's base font and changes only style and colour.
        /// </summary>
        private System.Drawing.FontFamily _fontFamily;
        private float _fontSize;
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private System.Windows.Forms.TreeView treeUtvary;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Panel panel1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox1;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Panel groupBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        /// <summary>
        /// Node type passed to the constructor; only TYP_UZLU.Faktura triggers the znacka prefill,
        /// the 15-character limit and the label text, and Rekapitulace looks up its name by its
        /// numeric value.
        /// </summary>
        private TYP_UZLU coZaUzel;
        /// <summary>
        /// Records to process, one row each, with the five columns created in the constructor;
        /// filled by radioButton1_CheckedChanged and sent to the server in KopirovaniObjektu.
        /// </summary>
        private System.Data.DataTable kodyPrvkuAktualni;
        /// <summary>
        /// Code of the single record used in single mode and for the initial znacka lookup.
        /// </summary>
        private int kod;
        /// <summary>
        /// Codes for list mode; never null, because the constructor turns a null list into an empty
        /// array.
        /// </summary>
        private int[] kody;
        /// <summary>
        /// Etapa accepted by KontrolaKam as the place in the target budget tree.
        /// </summary>
        private IPrvek kam_prvek;
        private System.Windows.Forms.Panel groupBox2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton4;
        private AspeClient.Rozpocet.RozpocetStromSkelet rozpocetStromSkelet1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbZnacka;
        private System.Windows.Forms.Label label1;
        private System.Data.DataTable dtZameny_SR;
        private AspeClient.SdileneCtrls.CombaPKVaSR.DropDownT4 dropDownSR_T0;
        private Crownwood.Magic.Controls.WizardPage wizardPage5;
        private System.Windows.Forms.RichTextBox richTextBox2;
        private System.Windows.Forms.Label lbDodavatel;
        private System.Windows.Forms.ComboBox cbSdruzeni;
        /// <summary>
        /// Server interface used for pairing (ParovaniFAXOBJ) and for the copy itself
        /// (KOpirovaniFA).
        /// </summary>
        private ImodulRealizace _IMR;
        /// <summary>
        /// Source variant, re-read from AktualniV on each ZkontrolujVariantu call;
        /// KopirovaniObjektu reads its KodRStrom and KodVety.
        /// </summary>
        private IVarianta akt_var;
        private System.Data.DataSet dsFlex;
        /// <summary>
        /// Pairing result from ParovaniFAXOBJ, extended with k_nahrada columns by
        /// ZkontrolujPrirazeni; null when the current variant is the target, and KopirovaniObjektu
        /// then sends an empty DataSet.
        /// </summary>
        private System.Data.DataSet dsTemp;
        private AspeClient.modulRealizace.Controls.Export.TreeViewKombo ProObjekty;
        /// <summary>
        /// Icons for treeUtvary, rebuilt by NaplnImageList: first one per unit type, then five
        /// groups of four variant icons.
        /// </summary>
        private System.Windows.Forms.ImageList imageListStromUtvary = new ImageList();
        /// <summary>
        /// Start indexes of icon groups in imageListStromUtvary, set by NaplnImageList; being
        /// static, they are shared by all instances of the form.
        /// </summary>
        public static int iImageIndexIkony_zakazka = 0;
        public static int iImageIndexIkony_zakazka_var = 0;

        /// <summary>
        /// Each group start is followed by four icons, and VratIndexIkonyPodleStavuVarianty adds an
        /// offset of 0 to 3 to pick one of them.
        /// </summary>
        public static int iImageIndexIkony_ZakVar_navrh = 0;
        public static int iImageIndexIkony_ZakVar_realizace = 0;
        public static int iImageIndexIkony_ZakVar_dokonceno = 0;
        public static int iImageIndexIkony_ZakVar_neziskana = 0;
        public static int iImageIndexIkony_ZakVar_ostatni = 0;


        public bool ZmenaAktRozpoctu
        {
            get
            {return _ZmenaAktRozpoctu;            }
        }

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Target variant, null while no valid target is chosen; the page 0 handlers enable Next
        /// only when it is non-null after a check.
        /// </summary>
        private IVarianta kam_varianta = null;
        /// <summary>
        /// Target for which rozpocetStromSkelet1 was last built; VytvorStromRozpoctu rebuilds the
        /// tree only when the target has changed.
        /// </summary>
        private IVarianta last_varianta = null;
        private System.Windows.Forms.ImageList imageListContext = null;

        
        /// <summary>
        /// Index of the last entered wizard page, stored at the end of
        /// wizardControl1_WizardPageEnter.
        /// </summary>
        int indpred=0;
        /// <summary>
        /// True for copy and false for move; set by radioButton4_CheckedChanged and used for the
        /// wording in Rekapitulace.
        /// </summary>
        bool KOPIRUJU = false;
        private bool _duplicita = false;
        /// <summary>
        /// Source contract's cerpani_dodatku flag, read in ZkontrolujVariantu, compared with the
        /// target's, and sent to the server as cerpani_akt_dod.
        /// </summary>
        private bool cerp_dod_akt = false;
        /// <summary>
        /// cerp_zapocitatelne of the target variant, paired with Cerp_zapocitatelne_akt for the
        /// source; the rule combining them is in ZkontrolujVariantu.
        /// </summary>
        private bool Cerp_zapocitatelne_kam = false;
        private bool PovolitPrecerpaniFakt = true;
        private bool PovolitPrecerpaniProv = true;
        private bool Cerp_zapocitatelne_akt = false;
        /// <summary>
        /// typ_sdruzeni of the target contract, with null read as 0; any nonzero value makes
        /// KopirovaniObjektu read member codes from dsSdruzeni.
        /// </summary>
        private int typSdruzeni = 0;
        /// <summary>
        /// Members of the target's sdruzeni, loaded by ZkontrolujVariantu for types 1 and 2; row
        /// order matches the items of cbSdruzeni.
        /// </summary>
        private DataSet dsSdruzeni = null;
        private bool _ZmenaAktRozpoctu;
     

        /// <summary>
        /// pointer na buňku pro vybarvení
        /// </summary>
        C1.Win.C1FlexGrid.CellStyle cs = null;
        C1.Win.C1FlexGrid.CellStyle cs2 = null;

        private ArrayList ARRNaparovaneObj = new ArrayList();

        /// <summary>
        /// kod stromu z kterého byly tahne poèáteèní uzel
        /// </summary>
        private int kod_Strom_Odkud = -1;

        /// <summary>
        /// pomocný index
        /// </summary>
        private int i = 0;

        /// <summary>
        /// Codes of the chosen records, kept in step with kodyPrvkuAktualni and passed to
        /// ParovaniFAXOBJ.
        /// </summary>
        private ArrayList KodyFA = new ArrayList();

        int VybranaEtapa = -1;
   
        bool Nacitani = false;

        /// <summary>
        /// kodIn is the single record, kodyIn the optional list of boxed ints, uzel the node type,
        /// kopirovat picks copy or move at start, and IRealizace is the server interface. Order
        /// matters: the unit tree and image list are built before the rich text font is read.
        /// kodyPrvkuAktualni also gets its columns before radioButton1 is checked, because that
        /// check raises radioButton1_CheckedChanged, which imports a row into it.
        /// </summary>
        public KopieFA(int kodIn, ArrayList kodyIn,  TYP_UZLU uzel, bool kopirovat,ImodulRealizace IRealizace)
        {
            InitializeComponent();
            // Each of the three wizard pages fills its tab and gets a 16-pixel padding.
            wizardControl1.TabControl.TabPages[0].Dock = DockStyle.Fill;
            wizardControl1.TabControl.TabPages[0].Padding = new Padding(16);
            wizardControl1.TabControl.TabPages[1].Dock = DockStyle.Fill;
            wizardControl1.TabControl.TabPages[1].Padding = new Padding(16);
            wizardControl1.TabControl.TabPages[2].Dock = DockStyle.Fill;
            wizardControl1.TabControl.TabPages[2].Padding = new Padding(16);
           
            _IMR = IRealizace;
            treeUtvary.Sorted = true;
            NactiStromUtvaru();
            _fontFamily = richTextBox1.SelectionFont.FontFamily;
            _fontSize = richTextBox1.SelectionFont.Size;

            // The target budget tree is created in code, not by the designer; its AfterSelect runs
            // KontrolaKam to enable or disable Next.
            rozpocetStromSkelet1 = new AspeClient.Rozpocet.RozpocetStromSkelet();
            rozpocetStromSkelet1.Dock = DockStyle.Fill;
            rozpocetStromSkelet1.AfterSelect += new TreeViewEventHandler(rozpocetStromSkelet1_AfterSelect);



            // Column names match those requested from f_faktury in radioButton1_CheckedChanged,
            // since DataTable.ImportRow copies values by column name.
            kodyPrvkuAktualni = new System.Data.DataTable();
            kodyPrvkuAktualni.Columns.Add("kod", Type.GetType("System.Int32"));
            kodyPrvkuAktualni.Columns.Add("znacka", Type.GetType("System.String"));
            kodyPrvkuAktualni.Columns.Add("valorizacni_f", Type.GetType("System.Boolean"));
            kodyPrvkuAktualni.Columns.Add("typ_zadani", Type.GetType("System.Int32"));
            kodyPrvkuAktualni.Columns.Add("zapocitatelne", Type.GetType("System.Boolean"));

            coZaUzel = uzel;
            kod = kodIn;
            if (kodyIn != null)
            {
                // ArrayList.CopyTo into an int array requires every element to be a boxed int,
                // otherwise it throws.
                kody = new int[kodyIn.Count];
                kodyIn.CopyTo(kody);
            }
            else
            {
                kody = new int[0];
            }

            // Filter for reading the record's current znacka; for example, kod 42 gives "kod =42".
            string strFilter = "kod =" + kod;
            string nazevTabulkyNaNovouZnacku = "";


            tbZnacka.Text = "";

            switch (coZaUzel)
            {
                case TYP_UZLU.Faktura:
                    nazevTabulkyNaNovouZnacku = "f_faktury";
                    tbZnacka.MaxLength = 15;
                    label1.Text = "Faktura";
                    break;
                default:
                    break;
            }
            // Only for Faktura: the record's existing znacka is prefilled so it can be edited into
            // the new one; a null result, no table or no row leaves the box empty.
            if (nazevTabulkyNaNovouZnacku != "")
            {
                DataSet dbSExistujiciCislo = AktualniV.Varianta.IVar.VratVlastnostiZTabulky(nazevTabulkyNaNovouZnacku, new string[] { "znacka" }, strFilter);


                if (dbSExistujiciCislo != null)
                {
                    if (dbSExistujiciCislo.Tables.Count > 0)
                    {
                        if (dbSExistujiciCislo.Tables[0].Rows.Count > 0)
                        {
                            DataRow drCislo = dbSExistujiciCislo.Tables[0].Rows[0];
                            tbZnacka.Text = modulAspe.GlobalObj.VratJakoTextIDBnull(drCislo["znacka"]);
                        }
                    }
                }
            }



            // The radioButton3 option is enabled only while the current variant is in STAV_NAVRH.
            radioButton3.Enabled = AktualniV.Varianta.TypStav == Zakazky_VAR_typ_stav.STAV_NAVRH;

            checkBox1.Enabled = true;


            _ZmenaAktRozpoctu = false;

            textBox1.Text = "";
            radioButton1.Checked = true;
            // List mode is offered only when a non-empty list of codes was passed.
            radioButton2.Enabled = (kody.Length > 0);
       
       
            // Finish stays disabled until the copy has run on page 2.
            wizardControl1.FinishButton.Enabled = false;
            // Checking a radio button raises its CheckedChanged handler; when kopirovat is true,
            // radioButton4_CheckedChanged sets KOPIRUJU and the copy titles.
            if (kopirovat)radioButton4.Checked = true; else radioButton3.Checked = true;
        }
      
        protected override void Dispose( bool disposing )
        {
            if(disposing) 
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KopieFA));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.treeUtvary = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.Panel();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cbSdruzeni = new System.Windows.Forms.ComboBox();
            this.lbDodavatel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbZnacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.wizardPage5 = new Crownwood.Magic.Controls.WizardPage();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            this.wizardPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.modulRealizace.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage3,
            this.wizardPage5});
            this.wizardControl1.WizardPageEnter += new Crownwood.Magic.Controls.WizardControl.WizardPageHandler(this.wizardControl1_WizardPageEnter);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.treeUtvary);
            this.wizardPage1.Controls.Add(this.panel1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // treeUtvary
            // 
            resources.ApplyResources(this.treeUtvary, "treeUtvary");
            this.treeUtvary.ItemHeight = 16;
            this.treeUtvary.Name = "treeUtvary";
            this.helpProvider.SetShowHelp(this.treeUtvary, ((bool)(resources.GetObject("treeUtvary.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.treeUtvary, resources.GetString("treeUtvary.ToolTipTitle"));
            this.treeUtvary.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeUtvary_BeforeExpand);
            this.treeUtvary.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeUtvary_AfterExpand);
            this.treeUtvary.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeUtvary_AfterSelect);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.EmptyORFull = true;
            this.textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox1.MaxLength = 32767;
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '\0';
            this.textBox1.PovinnePole = false;
            this.textBox1.ReadOnly = true;
            this.textBox1.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox1, ((bool)(resources.GetObject("textBox1.ShowHelp"))));
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox1.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.checkBox1);
            this.panel2.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton3);
            this.groupBox2.Controls.Add(this.radioButton4);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.helpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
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
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cbSdruzeni);
            this.panel3.Controls.Add(this.lbDodavatel);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.tbZnacka);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // cbSdruzeni
            // 
            resources.ApplyResources(this.cbSdruzeni, "cbSdruzeni");
            this.cbSdruzeni.Name = "cbSdruzeni";
            this.helpProvider.SetShowHelp(this.cbSdruzeni, ((bool)(resources.GetObject("cbSdruzeni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbSdruzeni, resources.GetString("cbSdruzeni.ToolTipTitle"));
            // 
            // lbDodavatel
            // 
            resources.ApplyResources(this.lbDodavatel, "lbDodavatel");
            this.lbDodavatel.Name = "lbDodavatel";
            this.helpProvider.SetShowHelp(this.lbDodavatel, ((bool)(resources.GetObject("lbDodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lbDodavatel, resources.GetString("lbDodavatel.ToolTipTitle"));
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
            this.tbZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZnacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbZnacka.EmptyORFull = true;
            resources.ApplyResources(this.tbZnacka, "tbZnacka");
            this.tbZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZnacka.MaxLength = 32767;
            this.tbZnacka.Multiline = false;
            this.tbZnacka.Name = "tbZnacka";
            this.tbZnacka.PasswordChar = '\0';
            this.tbZnacka.PovinnePole = false;
            this.tbZnacka.ReadOnly = false;
            this.tbZnacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbZnacka, ((bool)(resources.GetObject("tbZnacka.ShowHelp"))));
            this.tbZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbZnacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbZnacka, resources.GetString("tbZnacka.ToolTipTitle"));
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.richTextBox1);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // wizardPage5
            // 
            resources.ApplyResources(this.wizardPage5, "wizardPage5");
            this.wizardPage5.Controls.Add(this.richTextBox2);
            this.wizardPage5.FullPage = false;
            this.wizardPage5.Name = "wizardPage5";
            this.wizardPage5.Selected = false;
            this.toolTip.SetToolTipTitle(this.wizardPage5, resources.GetString("wizardPage5.ToolTipTitle"));
            // 
            // richTextBox2
            // 
            resources.ApplyResources(this.richTextBox2, "richTextBox2");
            this.richTextBox2.Name = "richTextBox2";
            this.toolTip.SetToolTipTitle(this.richTextBox2, resources.GetString("richTextBox2.ToolTipTitle"));
            // 
            // KopieFA
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.Name = "KopieFA";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.wizardPage3.ResumeLayout(false);
            this.wizardPage5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Sends the chosen records and all settings to the server in one KOpirovaniFA call, then
        /// writes each returned item as one line of richTextBox2. The hashtable keys are what the
        /// server reads, so their spelling must be kept. ZkontrolujVariantu must have run for the
        /// current target first, because akt_var, the flags and the sdruzeni data come from it.
        /// </summary>
        private void KopirovaniObjektu()
        {
            _duplicita = false; 

            System.Collections.Hashtable ostatniParam = new System.Collections.Hashtable();
            ostatniParam.Add("cerpani_akt_dod", cerp_dod_akt);
            ostatniParam.Add("odkudRStrom", akt_var.KodRStrom);
            ostatniParam.Add("kamRStrom", kam_varianta.KodRStrom);
            ostatniParam.Add("k_varianta_kam", kam_varianta.KodVety);
            // New znacka, trimmed; it can be edited only in single mode, since panel3 is disabled
            // otherwise.
            ostatniParam.Add("NovaZnackaFA", tbZnacka.Text.Trim());
            ostatniParam.Add("Cerp_ZApocitatelne_kam", Cerp_zapocitatelne_kam);
            ostatniParam.Add("Cerp_Zapocitatelne_FA", Cerp_zapocitatelne_akt);
            ostatniParam.Add("k_varianta_odkud", akt_var.KodVety);
            // With a sdruzeni, the member is the dsSdruzeni row at the combo's selected index; for
            // example, index 1 gives the kod of the second row. Without a sdruzeni, -1 is sent.
            ostatniParam.Add("dodavatel", typSdruzeni != 0 ? Convert.ToInt32(dsSdruzeni.Tables[0].Rows[cbSdruzeni.SelectedIndex]["kod"]) : -1);
            // vedoucí (lídr) sdružení je jeho první člen (u typu 2 se jiný nenabízí)
            ostatniParam.Add("lidr", typSdruzeni != 0 ? Convert.ToInt32(dsSdruzeni.Tables[0].Rows[0]["kod"]) : -1);
            ostatniParam.Add("sdruzeni", typSdruzeni);
            // An empty DataSet stands in for dsTemp when it is null, which is the case when the
            // current variant is the target.
            System.Collections.ArrayList duplicityList = _IMR.KOpirovaniFA(dsTemp == null ? new DataSet() : dsTemp, kodyPrvkuAktualni, ostatniParam);

            richTextBox2.Clear();
            foreach(object item in duplicityList)
            {
                richTextBox2.AppendText(item.ToString() + "\n");
            }
        }

        /// <summary>
        /// kontrola, zda lze do vybrané varianty kopírovat
        /// </summary>
        /// <returns>zda je varianta vyhovující</returns>
        private bool ZkontrolujVariantu()
        {
            // Shows the checking message first; DoEvents lets it paint before the server calls
            // block the UI.
            textBox1.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("kontrola varianty");
            bool vysledek = true;
            Application.DoEvents();
            WaitingCursor(this, true);
            // The source is always re-read from AktualniV, so it reflects whatever variant is
            // current at the time of the check.
            akt_var = AktualniV.Varianta.IVar;
            Zakazky_VAR_typ_stav stavKam = kam_varianta.TypStav;

            DataSet dsZakazkaKam = ((IZakazka)kam_varianta.Parent).VratVlastnosti(new string[] { "typ_obdobi_cerpani", "cerpani_dodatku", "isnull(typ_sdruzeni,0) as typ_sdruzeni" });
            DataSet dsZakazkaAkt = ((IZakazka)akt_var.Parent).VratVlastnosti(new string[] { "typ_obdobi_cerpani", "cerpani_dodatku" });

            // Non-byte values such as DBNull count as period type 0, and non-bool flags as false,
            // so two contracts with unset values compare as equal.
            object hodnota = dsZakazkaKam.Tables[0].Rows[0]["typ_obdobi_cerpani"];
            byte obdobiKam = hodnota is byte ? (byte)hodnota : (byte)0;
            hodnota = dsZakazkaAkt.Tables[0].Rows[0]["typ_obdobi_cerpani"];
            byte obdobiAkt = hodnota is byte ? (byte)hodnota : (byte)0;
            hodnota = dsZakazkaAkt.Tables[0].Rows[0]["cerpani_dodatku"];
            cerp_dod_akt = hodnota is bool ? (bool)hodnota : false;
            hodnota = dsZakazkaKam.Tables[0].Rows[0]["cerpani_dodatku"];
            bool cerpDodKam = hodnota is bool ? (bool)hodnota : false;

            // The isnull in the requested column turns a missing typ_sdruzeni into 0 rather than
            // DBNull, which Convert.ToInt32 would reject.
            typSdruzeni = Convert.ToInt32(dsZakazkaKam.Tables[0].Rows[0]["typ_sdruzeni"]);
            // Types 1 and 2 show the member selector; for type 2 only the first member is listed,
            // so index 0 is then the only choice.
            if (typSdruzeni == 1 || typSdruzeni == 2)
            {
                dsSdruzeni = kam_varianta.VratClenoveSdruzeni(kam_varianta.KodVety);
                lbDodavatel.Visible = true;
                cbSdruzeni.Visible = true;
                cbSdruzeni.Items.Clear();
                foreach (DataRow dr in dsSdruzeni.Tables[0].Rows)
                {
                    cbSdruzeni.Items.Add(dr["znacka"].ToString().Trim() + "-" + dr["nazev"].ToString().Trim());
                    // u typu 2 se nabízí pouze první člen sdružení
                    if (typSdruzeni == 2) break;
                }
                // Selecting index 0 requires dsSdruzeni to contain at least one row.
                cbSdruzeni.SelectedIndex = 0;
            }
            else
            {
                lbDodavatel.Visible = false;
                cbSdruzeni.Visible = false;
            }

            DataSet dsVarKam = kam_varianta.VratVlastnosti(new string[] { "cerp_zapocitatelne", "povolit_precerpani_fakt", "povolit_precerpani_prov" });
            DataSet dsVarAkt = akt_var.VratVlastnosti(new string[] { "cerp_zapocitatelne" });
            Cerp_zapocitatelne_akt = Convert.ToBoolean(dsVarAkt.Tables[0].Rows[0]["cerp_zapocitatelne"]);
            Cerp_zapocitatelne_kam = Convert.ToBoolean(dsVarKam.Tables[0].Rows[0]["cerp_zapocitatelne"]);

            // Outcome: a target in STAV_NABIDKA is refused; a target in STAV_REALIZACE passes only
            // with a matching period type, a matching cerpani_dodatku and write permission; any
            // other state is refused. The text explaining a refusal is left in textBox1 for the
            // user.
            if (stavKam == Zakazky_VAR_typ_stav.STAV_NABIDKA)
            {
                textBox1.Text = AspeClient.Rozpocet.StringResource.VratString("resource_PS", "strOceneniNabidky");
                vysledek = false;
            }
            else if (stavKam == Zakazky_VAR_typ_stav.STAV_REALIZACE)
            {
                if (obdobiAkt == obdobiKam && cerp_dod_akt == cerpDodKam)
                {
                    if (kam_varianta.PravoAktualnihoUzivaka_Zapis)
                    {
                        textBox1.Text = "";
                        vysledek = true;
                    }
                    else
                    {
                        textBox1.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("strKopieFANematePravoZapis");
                        vysledek = false;
                    }
                }
                else if (obdobiKam != obdobiAkt)
                {
                    textBox1.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("strKopieFANeshodnyTypObdobiCerpani");
                    vysledek = false;
                }
                else
                {
                    textBox1.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("strKopieFANeshodnyTypCerpaniDod");
                    vysledek = false;
                }

                // zapocitatelne rule: if the target counts it, the source must too; if only the
                // source counts it, the check passes after an information box. For example, source
                // true and target false passes with the message, while source false and target
                // true fails.
                if (vysledek)
                {
                    if (Cerp_zapocitatelne_kam)
                    {
                        if (!Cerp_zapocitatelne_akt)
                        {
                            textBox1.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("strKopieFAUznatelnost");
                            vysledek = false;
                        }
                    }
                    else if (Cerp_zapocitatelne_akt)
                    {
                        MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strKopieFAUznatelnost2"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                textBox1.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("strKopieFAHlaskaNerealizovanaStavba");
                vysledek = false;
            }

            WaitingCursor(this, false);
            return vysledek;
        }

        /// <summary>
        /// vytvoří strom rozpočtu cílové varianty
        /// </summary>
        private void VytvorStromRozpoctu()
        {
            // Rebuilds only for a new target; for Faktura the tree is built with TYP_UZLU.Etapa as
            // the type argument, and its top node is expanded and selected.
            if (last_varianta == null || last_varianta != kam_varianta)
            {
                last_varianta = kam_varianta;
                if (coZaUzel == TYP_UZLU.Faktura)
                {
                    rozpocetStromSkelet1.VytvorStrom(kam_varianta, TYP_UZLU.Etapa);
                }
                rozpocetStromSkelet1.TopNode.Expand();
                rozpocetStromSkelet1.SelectedNode = rozpocetStromSkelet1.TopNode;
            }

            // Next follows KontrolaKam for the currently selected node, including when the
            // existing tree was kept.
            if (KontrolaKam(rozpocetStromSkelet1.SelectedNode))
            {
                wizardControl1.NextButton.Enabled = true;
            }
            else
            {
                wizardControl1.NextButton.Enabled = false;
            }
            rozpocetStromSkelet1.Focus();
        }

        #region ImageRelated

        /// <summary>
        /// naplní image list ikonami
        /// </summary>
        private void NaplnImageList()
        {
            // imageListContext receives fifteen images: ten copies of icNavrat, then icNavrat,
            // icNovy, icOdstranit, icAkce and the Kopie bitmap.
            imageListContext = new ImageList();

            //zatím není používáno
            for (int i = 0; i < 10; i++)
            {
                imageListContext.Images.Add(Resource.VratIkonu("modulAspe", "icNavrat"));
            }
            imageListContext.Images.Add(Resource.VratIkonu("modulAspe", "icNavrat"));
            imageListContext.Images.Add(Resource.VratIkonu("modulAspe", "icNovy"));
            imageListContext.Images.Add(Resource.VratIkonu("modulAspe", "icOdstranit"));
            imageListContext.Images.Add(Resource.VratIkonu("modulAspe", "icAkce"));
            imageListContext.Images.Add(AspeClient.Tools.Resource.VratBitmapu("modulAspe", "Kopie"));
            // do image listu zacneme vkladat obrázky 
            modulAspe.XMLzaklad xmlAhoj = null;
            // Text colours are read from the AspeModulSettings XML, by name with the key cText.
            xmlAhoj = new AspeClient.modulAspe.XMLzaklad();
            xmlAhoj.NactiXML("AspeModulSettings");

            imageListStromUtvary.Images.Clear();
            Color pomBarvaUzluText;
            // BarvaUtvaruDleUrovne is a shared global list; every image added below gets a colour
            // appended in the same order, after this single leading null.
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(null);

            // vložit všechny ikony utvarìè
            ITypUtvaru[] typyUtvaru = null;
            typyUtvaru = modulAspe.GlobalObj.modulAspeI.VratVsechnyTypyUtvaru();
            if (typyUtvaru != null)
            {
                for (int i = 0; i < typyUtvaru.GetLength(0); i++)
                {
                    ITypUtvaru typUtvaru = typyUtvaru[i];
                    // Every unit type gets the same dotsForFiltr icon, with the empty 16x16 bitmap
                    // used if that resource is null.
                    Image icon_typUtvaru = Properties.Resources.dotsForFiltr;
                    if (icon_typUtvaru == null) icon_typUtvaru = modulAspe.GlobalObj.prazdnaBitmapa16x16;
                    imageListStromUtvary.Images.Add(icon_typUtvaru);

                    // pokud není v XML uložena barva pro typ uzlu, tak bude výchozí černá
                    pomBarvaUzluText = xmlAhoj.CtiBarvuZXML(typUtvaru.VratNazev(), "cText");

                    // zapsat barvu textu pro uzel dle úrovnì
                    modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(pomBarvaUzluText);
                }
            }

            Color barvaZakazkaText, barvaZakVar;
            barvaZakazkaText = xmlAhoj.CtiBarvuZXML("zakazka", "cText");
            barvaZakVar = xmlAhoj.CtiBarvuZXML("varianta", "cText");

            // Each group records its start index, appends the zakazka and varianta colour pair
            // twice, then adds four copies of one icon. The order is stavba_cervenaFiltr for
            // navrh, stavba_zelenaFiltr for realizace, stavba_oranzovaFiltr for ostatni,
            // stavba_modraFiltr for dokonceno and stavba_cernaFiltr for neziskana.
            iImageIndexIkony_ZakVar_navrh = imageListStromUtvary.Images.Count;
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazkaText);
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakVar);

            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazkaText);
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakVar);

            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaFiltr);
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaFiltr);
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaFiltr);
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaFiltr);


            iImageIndexIkony_ZakVar_realizace = imageListStromUtvary.Images.Count;
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazkaText);
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakVar);

            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazkaText);
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakVar);

            imageListStromUtvary.Images.Add(Properties.Resources.stavba_zelenaFiltr);
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_zelenaFiltr);
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_zelenaFiltr);
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_zelenaFiltr);

            iImageIndexIkony_ZakVar_ostatni = imageListStromUtvary.Images.Count;
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazkaText);
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakVar);

            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazkaText);
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakVar);

            imageListStromUtvary.Images.Add(Properties.Resources.stavba_oranzovaFiltr);
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_oranzovaFiltr);
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_oranzovaFiltr);
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_oranzovaFiltr);

            iImageIndexIkony_ZakVar_dokonceno = imageListStromUtvary.Images.Count;
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazkaText);
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakVar);

            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazkaText);
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakVar);

            imageListStromUtvary.Images.Add(Properties.Resources.stavba_modraFiltr);
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_modraFiltr);
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_modraFiltr);
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_modraFiltr);

            iImageIndexIkony_ZakVar_neziskana = imageListStromUtvary.Images.Count;
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazkaText);
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakVar);

            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazkaText);
            modulAspe.GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakVar);

            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cernaFiltr);
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cernaFiltr);
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cernaFiltr);
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cernaFiltr);


        }

        /// <summary>
        /// Vrací stav stavby dle kodu varianty
        /// </summary>
        /// <param name="kodVari">kod varianty</param>
        /// <returns></returns>
        private Zakazky_typ_stav vratStavStavby(int kodVari)
        {
            // Does two lookups: the variant's k_zakazka in r_zakazky_var, then that contract's
            // typ_stav in r_zakazky. If either value is not of the expected type (int, then byte),
            // STAV_PLANOVANI is returned.
            Zakazky_typ_stav vystup = Zakazky_typ_stav.STAV_PLANOVANI;

            object pom = modulAspe.GlobalObj.modulAspeI.VratHodnotu("k_zakazka", "r_zakazky_var", String.Format("kod = {0}", kodVari));
            if (pom is int)
            {
                pom = modulAspe.GlobalObj.modulAspeI.VratHodnotu("typ_stav", "r_zakazky", String.Format("kod = {0}", (int)pom));
                if (pom is byte) vystup = (Zakazky_typ_stav)((byte)pom);
            }

            return vystup;
        }

        /// <summary>
        /// metoda vraci index opowidající dané ikoně dle typu var
        /// </summary>
        /// <param name="typ"> typ uzlu </param>
        /// <param name="typ_stavby">typ stavu varainty</param>
        /// <param name="typ_varianty">typ varainty</param>
        /// <returns>indec jmena in image listu</returns>
        private int VratIndexIkonyPodleStavuVarianty(TYP_UZLU typ, Zakazky_VAR_typ_stav typ_stavby, Typ_Varianty typ_varianty, Zakazky_typ_stav typ_stavby_zak)
        {
            // The result is group start plus offset. For Stavba nodes, the group comes from the
            // contract state for dokoncena and neziskana; otherwise it comes from the variant
            // state. Navrh and nabidka share the navrh group, realizace has its own, and any other
            // state uses ostatni. The offset adds 2 for Typ_Varianty.STAVBA and 1 for non-Stavba
            // nodes. For example, a Varianta node in STAV_REALIZACE of type STAVBA gets the
            // realizace start plus 3.
            int index = iImageIndexIkony_ZakVar_ostatni;


            if (typ == TYP_UZLU.Stavba)
            {
                switch (typ_stavby_zak)
                {
                    case Zakazky_typ_stav.STAV_DOKONCENA:
                        index = iImageIndexIkony_ZakVar_dokonceno;
                        break;
                    case Zakazky_typ_stav.STAV_NEZISKANA:
                        index = iImageIndexIkony_ZakVar_neziskana;
                        break;
                    default:
                        //POkud je pod stavem varianta pak se podíva na samotnou variantu
                        switch (typ_stavby)
                        {
                            case Zakazky_VAR_typ_stav.STAV_NAVRH:
                                index = iImageIndexIkony_ZakVar_navrh;
                                break;
                            case Zakazky_VAR_typ_stav.STAV_REALIZACE:
                                index = iImageIndexIkony_ZakVar_realizace;
                                break;
                            case Zakazky_VAR_typ_stav.STAV_NABIDKA:
                                index = iImageIndexIkony_ZakVar_navrh;
                                break;
                        }
                        break;
                }
            }
            else
            {
                switch (typ_stavby)
                {
                    case Zakazky_VAR_typ_stav.STAV_NAVRH:
                        index = iImageIndexIkony_ZakVar_navrh;
                        break;
                    case Zakazky_VAR_typ_stav.STAV_REALIZACE:
                        index = iImageIndexIkony_ZakVar_realizace;
                        break;
                    case Zakazky_VAR_typ_stav.STAV_NABIDKA:
                        index = iImageIndexIkony_ZakVar_navrh;
                        break;
                }
            }

            if (typ_varianty == Typ_Varianty.STAVBA)
                index = index + 2;

            if (typ != TYP_UZLU.Stavba)
                index = index + 1;



            return index;
        }



        #endregion ImageRelated

        #region Stavba/Variantova struktura

        /// <summary>
        /// metoda se spustí pokud se rozbalí položka v TREE 
        /// </summary>
        /// <param name="infoUzel">data rozbaleného uzlu stromu</param>
        public void MyAfterExpand(modulAspe.NODEDATA infoUzel)
        {
            TreeNode uzel = infoUzel.uzel;
            modulAspe.NODEDATA node_new = null;
            TreeNode pomUzel;
            TreeNode dummyUzel;
            IUtvar[] utvary = null;
            // projekty
            IZakazka[] zakazky = null;
            // varianty uløuzlu
            IVarianta[] varianty = null;

            IUtvar pom_utvar;
            IUtvar pod_utvar;
            IZakazka pom_zakazka;
            IVarianta pom_varianta;
            string pom_popis;
            string[] propertiesToSelect = new string[] { "znacka", "nazev", "zahajeni", "dokonceni", "typ_stav", "typ_varianty" }; 

            try
            {
                // Loads children on the first expansion only; boolNacteno is set before loading
                // starts, so a later expansion never reloads the node.
                if (!infoUzel.boolNacteno)
                {
                    infoUzel.boolNacteno = true;
                    // Removes the empty placeholder child that made the node show an expand sign.
                    uzel.Nodes.Clear();
                    // This local akt_var hides the field of the same name, so expanding the tree
                    // never changes the source variant.
                    IVarianta akt_var = null;
                    switch (infoUzel.TypDatUzlu)
                    {
                        case TYP_UZLU.Utvar:
                            pom_utvar = modulAspe.GlobalObj.modulAspeI.OtevriUtvar(infoUzel.kod);
                            utvary = pom_utvar.VratVsechnyPodUtvary();
                            if (utvary != null)
                            {
                                for (int i = 0; i < utvary.GetLength(0); i++)
                                {
                                    pod_utvar = utvary[i];
                                    pom_popis = pod_utvar.VratPopisDoStromu();
                                    // The image index is the unit's level minus one, pointing into
                                    // the per-type icons at the start of imageListStromUtvary; for
                                    // example, level 1 uses image 0.
                                    int pomVar = pod_utvar.VratUroven() - 1;

                                    pomUzel = new TreeNode(pom_popis, pomVar, pomVar);

                                    node_new = new modulAspe.NODEDATA(TYP_UZLU.Utvar, pod_utvar.KodVety);
                                    node_new.boolNacteno = false;
                                    node_new.uzel = pomUzel;
                                    // Units without write permission are greyed out, and
                                    // treeUtvary_BeforeExpand refuses to expand them.
                                    node_new.enabled = pod_utvar.PravoAktualnihoUzivaka_Zapis;
                                    pomUzel.Tag = node_new;
                                    if (!node_new.enabled)
                                        pomUzel.ForeColor = Color.Gray;
                                    uzel.Nodes.Add(pomUzel);

                                    //pidani dummy uzlu - nebudu tazt cely utvar
                                    node_new = new modulAspe.NODEDATA(TYP_UZLU.Zakazka, 0);
                                    // Placeholder child, so the unit can be expanded without its
                                    // content being loaded now.
                                    dummyUzel = new TreeNode("");
                                    dummyUzel.Tag = node_new;
                                    node_new.uzel = dummyUzel;
                                    pomUzel.Nodes.Add(dummyUzel);
                                }
                            }

                            zakazky = pom_utvar.VratVsechnyZakazky();

                            if (zakazky != null)
                            {
                                akt_var = null;
                                for (int i = 0; i < zakazky.GetLength(0); i++)
                                {
                                    pom_zakazka = zakazky[i];
                                    // zkusi byt pokud tam existuje aktuálni varianta - pokud neexistuje neví gui co udat .....
                                    akt_var = pom_zakazka.VratAktualniVariantu();


                                    // A contract without an actual variant is reported in a
                                    // message box and left out of the tree.
                                    if (akt_var == null)
                                    {
                                        string message = AspeClient.modulRealizace.Controls.StringResource.GetString("strOrderWithCode") + pom_zakazka.KodVety + AspeClient.modulRealizace.Controls.StringResource.GetString("strDoesntHaveSetAnActualVariant");
                                        MessageBox.Show(message);
                                    }
                                    else
                                    {

                                        pom_popis = pom_zakazka.VratPopisDoStromu();
                                        DataSet dsVlastnosti = akt_var.VratVlastnosti(propertiesToSelect);

                                        DataRow dr = dsVlastnosti.Tables[0].Rows[0];
                                        int index_ikony = VratIndexIkonyPodleStavuVarianty(TYP_UZLU.Stavba, (Zakazky_VAR_typ_stav)Convert.ToInt32(dr["typ_stav"]), (Typ_Varianty)Convert.ToInt32(dr["typ_varianty"]), vratStavStavby(akt_var.KodVety));

                                        pomUzel = new TreeNode(pom_popis, index_ikony, index_ikony);
                                        // The contract node is typed Stavba but keyed by its
                                        // actual variant's code, which treeUtvary_AfterSelect
                                        // opens as a possible target.
                                        node_new = new modulAspe.NODEDATA(TYP_UZLU.Stavba, akt_var.KodVety);
                                        object o = dr["zahajeni"];
                                        if (o != System.DBNull.Value)
                                            node_new.datePocatek = (System.DateTime)o;

                                        o = dr["dokonceni"];
                                        if (o != System.DBNull.Value)
                                            node_new.dateKonec = (System.DateTime)o;

                                        node_new.boolNacteno = false;
                                        pomUzel.Tag = node_new;
                                        node_new.uzel = pomUzel;

                                        uzel.Nodes.Add(pomUzel);

                                        node_new = new modulAspe.NODEDATA(TYP_UZLU.Zakazka, 0);
                                        dummyUzel = new TreeNode("");
                                        dummyUzel.Tag = node_new;
                                        node_new.uzel = dummyUzel;

                                        pomUzel.Nodes.Add(dummyUzel);
                                    }
                                }
                            }

                            break;
                        case TYP_UZLU.Stavba:

                           
                                akt_var = null;
                                // Expanding a contract node lists the other variants of the same
                                // contract.
                                akt_var = modulAspe.GlobalObj.modulAspeI.OtevriVariantu(infoUzel.kod);
                                //nafackám zakázku
                                pom_zakazka = akt_var.Parent as IZakazka;
                                varianty = pom_zakazka.VratVsechnyVarianty();
                                if (varianty != null)
                                {
                                    for (int i = 0; i < varianty.GetLength(0); i++)
                                    {

                                        pom_varianta = varianty[i];
                                        // The actual variant is skipped, because the contract node
                                        // itself already represents it.
                                        if (pom_varianta.KodVety == akt_var.KodVety) continue;
                                        // A variant is listed if it is closed or in realization,
                                        // or in any state when the contract itself is not in
                                        // STAV_REALIZACE.
                                        if (pom_varianta.TypStav == Zakazky_VAR_typ_stav.STAV_UZAVRENA || pom_varianta.TypStav == Zakazky_VAR_typ_stav.STAV_REALIZACE || pom_zakazka.TypStav != Zakazky_typ_stav.STAV_REALIZACE)
                                        {

                                            DataSet dsVlastnosti = pom_varianta.VratVlastnosti(propertiesToSelect);
                                            DataRow dr = dsVlastnosti.Tables[0].Rows[0];
                                            pom_popis = pom_varianta.VratPopisDoStromu();
                                            int index_ikony = VratIndexIkonyPodleStavuVarianty(TYP_UZLU.Varianta, (Zakazky_VAR_typ_stav)Convert.ToInt32(dr["typ_stav"]), (Typ_Varianty)Convert.ToInt32(dr["typ_varianty"]), vratStavStavby(pom_varianta.KodVety));

                                            pomUzel = new TreeNode(pom_popis, index_ikony, index_ikony);
                                            node_new = new modulAspe.NODEDATA(TYP_UZLU.Varianta, pom_varianta.KodVety);

                                            object o = dr["zahajeni"];
                                            if (o != System.DBNull.Value)
                                                node_new.datePocatek = (System.DateTime)o;

                                            o = dr["dokonceni"];
                                            if (o != System.DBNull.Value)
                                                node_new.dateKonec = (System.DateTime)o;

                                            // Variant nodes get no placeholder and are marked as
                                            // loaded, so they stay leaves.
                                            node_new.boolNacteno = true;
                                            node_new.uzel = pomUzel;
                                            pomUzel.Tag = node_new;

                                            uzel.Nodes.Add(pomUzel);
                                        }
                                    }
                                }


                            

                            break;
                        case TYP_UZLU.Varianta:
                            break;

                    }
                }
            }
            finally
            {
            }
        }
        /// <summary>
        /// nacítání stromu v tree víc obsazeném
        /// </summary>
        private void NactiStromUtvaru()
        {
            try
            {
                // The image list must exist before nodes are created, because the nodes refer to
                // its indexes.
                NaplnImageList();
                treeUtvary.ImageList = imageListStromUtvary;
                IUtvar rootUtvar = modulAspe.GlobalObj.modulAspeI.VratRootUtvar();
                int iPocetVsPodutvaru = rootUtvar.PocetVsechPodUtvaru();

                modulAspe.NODEDATA pomObjekt;
                TreeNode pomUzel;
                TreeNode rootNode = null;
                string[] propertiesToSelext = new string[] { "znacka","nazev", "k_uroven" };

                DataSet zaklDot = rootUtvar.VratVlastnosti(propertiesToSelext);

                treeUtvary.BeginUpdate();
                // Creates one top node per row of the root's properties, each carrying the root's
                // code, and each with a placeholder child.
                foreach(DataRow dr in zaklDot.Tables[0].Rows)
                {
                        rootNode = new TreeNode(dr["znacka"].ToString().TrimEnd() + " - " + dr["nazev"].ToString().TrimEnd(), 0, 0);
                        pomObjekt = new AspeClient.modulAspe.NODEDATA(TYP_UZLU.Utvar, rootUtvar.KodVety);
                        rootNode.Tag = pomObjekt;
                        pomObjekt.uzel = rootNode;

                        treeUtvary.Nodes.Add(rootNode);


                        //vložení dummy uzlu
                        pomObjekt = new modulAspe.NODEDATA(TYP_UZLU.Zakazka, 0);
                        pomUzel = new TreeNode("");
                        pomUzel.Tag = pomObjekt;
                        pomObjekt.uzel = pomUzel;

                        rootNode.Nodes.Add(pomUzel);
                }

                // Selects and opens the last top node. MyAfterExpand is also called directly, and
                // its boolNacteno flag makes a repeat call for the same node do nothing.
                if (rootNode != null)
                {
                    if (treeUtvary.SelectedNode == null)
                    {
                        treeUtvary.SelectedNode = rootNode;
                        rootNode.Expand();
                        MyAfterExpand(rootNode.Tag as modulAspe.NODEDATA);

                    }
                }

            }
            finally
            {
                if (treeUtvary != null)
                {
                    // EndUpdate runs in finally, so the tree is redrawn even when loading throws.
                    treeUtvary.EndUpdate();
                }
            }
        }

        #endregion Stavba/Variantova struktura

        /// <summary>
        /// Nastaví kursor zadaném control
        /// </summary>
        /// <param name="c">control</param>
        /// <param name="Waiting">kursor</param>
        private void WaitingCursor(System.Windows.Forms.Control c, bool Waiting)
        {
            // Climbs to the top-level parent so the cursor applies to the whole window; for
            // example, called with a nested panel, it sets the cursor on the outermost control
            // containing it.
            for (; c.Parent != null; c = c.Parent)
            {
            }

            if (c != null) c.Cursor = (Waiting) ? Cursors.WaitCursor : Cursors.Default;
        }

        private void Rekapitulace()
        {
            richTextBox1.Text = "";

            // The type name comes from c_typy_uzlu, looked up by the numeric value of coZaUzel
            // through the target variant.
            string primarkey = "c_typy_uzlu"; string strFilter = " kod = " + (int)coZaUzel;
            string nazev = (string)kam_varianta.VratVlastnostiZTabulky(primarkey, new string[] { "nazev" }, strFilter).Tables[0].Rows[0]["nazev"];

            // Red bold headings use copy or move wording depending on KOPIRUJU.
            if (KOPIRUJU) NastaveVzhledTextu("Co kopírovat:\n", Color.Red, FontStyle.Bold);
            else NastaveVzhledTextu("Co přesunout:\n", Color.Red, FontStyle.Bold);
            //nastaveni informace co se bude kopirovat

            if (radioButton2.Checked)
            {
                // List mode prints one summary line instead of every znacka.
                NastaveVzhledTextu(nazev + ": ", Color.Black, FontStyle.Bold);
                NastaveVzhledTextu("Vybrané ze seznamu\n", Color.Black, FontStyle.Regular);

            }
            else
            {
                // Single mode prints a line with the znacka for each row in kodyPrvkuAktualni.
                foreach (DataRow dr in kodyPrvkuAktualni.Rows)
                {
                    NastaveVzhledTextu(nazev + ": ", Color.Black, FontStyle.Bold);

                    switch(coZaUzel)
                    {
                        case TYP_UZLU.Faktura:
                            nazev = dr["znacka"].ToString();
                            NastaveVzhledTextu(nazev + "\n", Color.Black, FontStyle.Regular);
                        
                        break;
                    }
                }
            }

            richTextBox1.AppendText("\n");
            if (KOPIRUJU) NastaveVzhledTextu("Kam kopírovat:\n", Color.Red, FontStyle.Bold);
            else NastaveVzhledTextu("Kam přesunout:\n", Color.Red, FontStyle.Bold);

            // The target is described by kam_varianta's VratZnackaNazevAktStavby.
            nazev = kam_varianta.VratZnackaNazevAktStavby();

            NastaveVzhledTextu(nazev + ": ", Color.Black, FontStyle.Bold);
        }
        /// <summary>
        /// metoda natavi vzhled textu v control richtext
        /// </summary>
        /// <param name="text">Text co se napise</param>
        /// <param name="barva">barva napsaneho textu</param>
        /// <param name="font">font napsaneho textu</param>
        private void NastaveVzhledTextu(string text, Color barva, FontStyle font)
        {
            // Remembers where the new text starts, appends it, then selects exactly that range to
            // apply font style and colour. For example, with 10 characters present and 5 appended,
            // characters 10 to 14 are styled.
            int indStart = richTextBox1.Text.Length;
            richTextBox1.SuspendLayout();
            richTextBox1.AppendText(text);
            richTextBox1.SelectionStart = indStart;
            richTextBox1.SelectionLength = richTextBox1.Text.Length - indStart;
            richTextBox1.SelectionFont = new Font(_fontFamily, _fontSize, font);
            richTextBox1.SelectionColor = barva;
            richTextBox1.ResumeLayout();
        }
        /// <summary>
        /// struktura table pro Inventáøová øádka PSR
        /// </summary>
        /// <returns>struktura tabulky</returns>
        private DataTable VytvorStrukturuTabulky()
        {
            DataTable tableInventovane = new DataTable();

            tableInventovane.Columns.Add("pouzit", Type.GetType("System.Boolean"));
            tableInventovane.Columns.Add("kod_stara", Type.GetType("System.Int32"));
            tableInventovane.Columns.Add("znacka_stara", Type.GetType("System.String"));
            tableInventovane.Columns.Add("znacka_nova", Type.GetType("System.String"));
            tableInventovane.Columns.Add("kod_nova", Type.GetType("System.Int32"));
            tableInventovane.Columns.Add("typ_pkv", Type.GetType("System.Int32"));
            tableInventovane.Columns.Add("inv_so_ps", Type.GetType("System.Int32"));
            // kod_stara is the primary key, so each old code can appear only once and adding a
            // duplicate throws.
            tableInventovane.PrimaryKey = new DataColumn[] { tableInventovane.Columns["kod_stara"] };

            return tableInventovane;
        }
        /// <summary>
        /// nastaveni flexe psr o záhlaví, šití a pod.
        /// </summary>
        /// <param name="flex">grid</param>
        /// <param name="table">datová tabulka</param>
        private void NastaveniFlexePSR(C1.Win.C1FlexGrid.C1FlexGrid flex, DataTable table)
        {
            // Registers three named styles; OStylujSloupcePSR applies ChybnePKV.
            C1.Win.C1FlexGrid.CellStyle csNetNormal = flex.Styles.Normal;
            csNetNormal = flex.Styles.Add("NeEditovatelne");
            csNetNormal.ForeColor = Color.Black;
            csNetNormal.BackColor = Color.LightGray;
            csNetNormal = flex.Styles.Add("Normalni");
            csNetNormal.ForeColor = Color.Black;
            csNetNormal = flex.Styles.Add("ChybnePKV");
            csNetNormal.ForeColor = Color.Red;

            // The grid shows the table through a view sorted by znacka_stara, so the table's row
            // order is not changed.
            DataView dw = new DataView(table);
            dw.Sort = "znacka_stara";

            flex.DataSource = dw;
            // Columns are hidden by giving them width 0: columns 0, 1 and 4, plus 5 and 6 when
            // they exist.
            flex.Cols[0].Width = 0;
            flex.Cols[1].Width = 0;
            flex.Cols[4].Width = 0;

            if (flex.Cols.Count > 5) flex.Cols[5].Width = 0;
            if (flex.Cols.Count > 6) flex.Cols[6].Width = 0;


            // A ComboList of "..." gives column 3 an ellipsis button in C1FlexGrid instead of a
            // drop-down list.
            flex.Cols[3].ComboList = "...";
            flex.Cols[3].AllowResizing = false;
            flex.Cols[3].AllowDragging = false;


            // Captions are set to these key strings exactly as written.
            flex.Cols[2].Caption = "strPKL";
            flex.Cols[3].Caption = "strPKLNova";

            OStylujSloupcePSR(flex);
        }

        public void OStylujSloupcePSR(C1.Win.C1FlexGrid.C1FlexGrid flex)
        {
            // Starts at row 1 to skip the header row; only column 1 of each data row gets the
            // ChybnePKV style, and a grid with only the header row is left as it is.
            int rows = flex.Rows.Count;
            if (rows > 1)
            {
                for (int i = 1; i < flex.Rows.Count; i++)
                {
                    flex.SetCellStyle(i, 1, flex.Styles["ChybnePKV"]);
                }
            }
        }

        #region UdalostsTree
        //tree zakázek
        private void treeUtvary_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode uzel = e.Node;
            modulAspe.NODEDATA nodeInfo = (modulAspe.NODEDATA)uzel.Tag;
            // Disabled nodes, the units without write permission, cannot be expanded.
            if (!nodeInfo.enabled) e.Cancel = true;
        }
        private void treeUtvary_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // zjištìní kódu z tag položky UP
            TreeNode uzel = e.Node as TreeNode;
            modulAspe.NODEDATA nodeInfo = null;
            nodeInfo = (modulAspe.NODEDATA)uzel.Tag;

            MyAfterExpand(nodeInfo);
        }
        private void treeUtvary_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Reads treeUtvary.SelectedNode rather than e, so radioButton1_CheckedChanged can call
            // this handler with null arguments.
            if (treeUtvary.SelectedNode != null)
            {
                textBox1.Text = "";
                modulAspe.NODEDATA uzlovyObjekt = (modulAspe.NODEDATA)treeUtvary.SelectedNode.Tag;
                // Only contract (Stavba) and variant nodes can be targets, since both carry a
                // variant code; unit nodes clear the target and hide the member selector.
                if (uzlovyObjekt.TypDatUzlu == TYP_UZLU.Varianta || uzlovyObjekt.TypDatUzlu == TYP_UZLU.Stavba)
                {
                    kam_varianta = modulAspe.GlobalObj.modulAspeI.OtevriVariantu(uzlovyObjekt.kod);

                    if (!ZkontrolujVariantu())
                    {
                        kam_varianta = null;
                    }
                    WaitingCursor(this, false);
                }
                else
                {
                    kam_varianta = null;
                    lbDodavatel.Visible = false;
                    cbSdruzeni.Visible = false;
                }

                if (kam_varianta != null)
                {
                    wizardControl1.NextButton.Enabled = true;
                }
                else
                {
                    wizardControl1.NextButton.Enabled = false;
                }
            }


        }
        //strom cíle
        private void checkBox1_CheckedChanged(
            object sender,
            System.EventArgs e)
        {
            // Checked means the current variant itself is the target, so the tree is disabled and
            // the check runs on AktualniV's variant.
            treeUtvary.Enabled = !checkBox1.Checked;
            if (checkBox1.Checked)
            {
                textBox1.Text = "";
                kam_varianta = AktualniV.Varianta.IVar;
                wizardControl1.NextButton.Enabled = ZkontrolujVariantu();
            }
            else
            {
                kam_varianta = null;
                wizardControl1.NextButton.Enabled = false;
                // Clearing and then restoring the selection raises AfterSelect again, re-running
                // the target check for the tree's node.
                TreeNode pom = treeUtvary.SelectedNode;
                treeUtvary.SelectedNode = null;
                treeUtvary.SelectedNode = pom;
                treeUtvary.Focus();
            }
        }
        //strom cíle
        private void rozpocetStromSkelet1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (KontrolaKam(rozpocetStromSkelet1.SelectedNode))
            {
                wizardControl1.NextButton.Enabled = true;
            }
            else
            {
                wizardControl1.NextButton.Enabled = false;
            }
        }
        /// <summary>
        /// metoda kontroluje zda bylo vyplneno kam kopirovat faze
        /// </summary>
        /// <param name="uzel">vybraný uzel </param>
        /// <returns>zda bude zpristupneno tlacitko dale </returns>
        private bool KontrolaKam(TreeNode uzel)
        {
            // The Tag here is a budget tree Uzel, not a NODEDATA. Only an Etapa node counts, and
            // only when JsouZPPodNadObjektem returns false for its KodRStrom; that etapa becomes
            // kam_prvek. Any other node type returns false and leaves kam_prvek unchanged.
            Uzel uzelInfo = (Uzel)uzel.Tag;

            bool vysledek = false;
            switch (uzelInfo.TypUzlu)
            {
                case TYP_UZLU.Etapa:
                    IEtapa etapa = kam_varianta.VratEtapu(uzelInfo.KodRStrom, uzelInfo.KodPredchudceRStrom);
                    bool jeObjNad = etapa.JsouZPPodNadObjektem(uzelInfo.KodRStrom);
                    if (!jeObjNad)
                    {
                        kam_prvek = etapa;
                        vysledek = true;
                    }
                    break;
                default:
                    break;
            }
            return vysledek;
        }

        #endregion UdalostsTree
        private void wizardControl1_CancelClick(object sender, System.EventArgs e)
        {
            this.Close();
        }
        private void wizardControl1_FinishClick(object sender, System.EventArgs e)
        {
            // The copy has already run on entering page 2, so Finish only closes the form.
            this.Close();
        }

        private void Kopiruj()
        {
            try
            {
                // Any exception from the server call is shown with its full text after the
                // strKopieNO message, and the cursor is reset in finally either way.
                WaitingCursor(this, true);
                
                KopirovaniObjektu();

            }
            catch (Exception ex)
            {
                MessageBox.Show(AspeClient.Rozpocet.StringResource.VratString("resource_PS", "strKopieNO") + "\n\n" + ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                WaitingCursor(this, false);
            }
        }

        private void wizardControl1_WizardPageEnter(Crownwood.Magic.Controls.WizardPage wp, Crownwood.Magic.Controls.WizardControl wc)
        {
            // Finish is disabled on every page entry and enabled again only on page 2.
            wizardControl1.FinishButton.Enabled = false;
            int w = wc.SelectedIndex;

            if (w == 0)
            {
                treeUtvary.Focus();
                wizardControl1.FinishButton.Visible = false;
                wizardControl1.NextButton.Text = "Další";
            }
            // Page 1 pairs the records and prints the summary; Next is relabelled because it now
            // starts the copy.
            if (w == 1)
            {
                NaplniParovaniObj();
                Rekapitulace();
                wizardControl1.NextButton.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("strKopirovat");   
                wizardControl1.FinishButton.Visible = false;
            }
            // Entering page 2 performs the copy at once; afterwards Next, Back and Cancel are
            // disabled so it cannot be repeated from here, and Finish closes the form.
            if (w == 2)
            {
                Kopiruj();
                wizardControl1.FinishButton.Visible = true;
                wizardControl1.FinishButton.Enabled = true;
                wizardControl1.FinishButton.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("strZavrit");
                wizardControl1.NextButton.Enabled = false;
                wizardControl1.BackButton.Enabled = false;
                wizardControl1.CancelButton.Enabled = false;

            }
            indpred = w;
        }



        private void NaplniParovaniObj()
        {
            // With a tree target, the server pairs KodyFA with the variant code from the selected
            // node's tag; the page 0 check that enabled Next set kam_varianta from that same node.
            if (!checkBox1.Checked)
            {
                dsTemp = _IMR.ParovaniFAXOBJ(KodyFA, ((modulAspe.NODEDATA)treeUtvary.SelectedNode.Tag).kod);
            }
            else
            {
                dsTemp = null;
            }
            this.Nacitani = true;
            this.Nacitani = false;
            ZkontrolujPrirazeni();



        }

        [AspeSdilene.Modify("XY", "9.3.2004", AspeSdilene.TypUpravy.Uprava, Popis = "zrychleni")]
        private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            WaitingCursor(this, true);
            // The new znacka can be edited only in single mode.
            panel3.Enabled = radioButton1.Checked;
            //nastaveni trouby stromu
            if (radioButton1.Checked)
            {
                // Single mode: both collections hold just kod and its one f_faktury row.
                kodyPrvkuAktualni.Clear();
                KodyFA.Clear();
                string strFilter = "";
                strFilter = "kod = " + kod;
                KodyFA.Add(kod);

                kodyPrvkuAktualni.ImportRow(AktualniV.Varianta.IVar.VratVlastnostiZTabulky("f_faktury", new string[] { "kod", "znacka", "valorizacni_f", "typ_zadani", "zapocitatelne" }, strFilter).Tables[0].Rows[0]);

            }
            else
            {
                kodyPrvkuAktualni.Clear();
                KodyFA.Clear();
                string strFilter = "";
                int pomI = -1;
                // List mode builds OR filters in batches; for example, codes 5, 7 and 9 give a
                // single query with "(kod = 5 or kod = 7 or kod = 9)".
                for (int i = 0; i < kody.Length; i++)
                {
                    pomI = pomI + 1;
                    int pom = kody[i];
                    if (pomI == 0)
                    {
                        strFilter = "(kod = " + pom;
                    }
                    if (pomI > 0)
                    {
                        strFilter = strFilter + " or " + "kod = " + pom;
                    }
                    // A batch is sent once it holds 52 codes (pomI past 50) or at the last code,
                    // then the counter and filter restart. KodyFA takes codes from the returned
                    // rows, so codes with no row are dropped.
                    if (pomI > 50 || i == kody.Length - 1)
                    {
                        strFilter = strFilter + ")";
                        DataSet ds = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("f_faktury", new string[] { "kod", "znacka", "valorizacni_f", "typ_zadani", "zapocitatelne" }, strFilter);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            kodyPrvkuAktualni.ImportRow(dr);
                            KodyFA.Add(dr["kod"]);
                        }
                        pomI = -1;
                        strFilter = "";
                    }
                }
            }
            // The target check runs again because the record set changed; this is skipped when the
            // current variant is the target.
            if (!checkBox1.Checked)
            {
                treeUtvary.Focus();
                treeUtvary_AfterSelect(this, null);
            }
            WaitingCursor(this, false);
        }

        private void radioButton4_CheckedChanged(object sender, System.EventArgs e)
        {
            // The assignment stores the button's state in KOPIRUJU, and the if then tests that
            // value.
            if (KOPIRUJU = radioButton4.Checked)
            {
                Text = wizardControl1.Title = AspeClient.modulRealizace.Controls.StringResource.GetString("strkopirovani");
                wizardControl1.ButtonFinishText = AspeClient.modulRealizace.Controls.StringResource.GetString("strKopirovat1");
                // Sets the subtitle of the wizard page at index 1.
                wizardControl1.WizardPages[1].SubTitle = AspeClient.modulRealizace.Controls.StringResource.GetString("strKamKopirovat");
            }
            else
            {
                Text = wizardControl1.Title = AspeClient.modulRealizace.Controls.StringResource.GetString("strPresouvani");
                wizardControl1.ButtonFinishText = AspeClient.modulRealizace.Controls.StringResource.GetString("strPresunout");
                wizardControl1.WizardPages[1].SubTitle = AspeClient.modulRealizace.Controls.StringResource.GetString("strkamPresunout");
            }
        }

        private void wizardControl1_Load(object sender, EventArgs e)
        {

        }
        private void tbVarianta_Validated(object sender, EventArgs e)
        {


        }

        private void ZkontrolujPrirazeni()
        {
            // Only for a tree target, where dsTemp comes from ParovaniFAXOBJ and must contain the
            // named tables.
            if (!checkBox1.Checked)
            {
                // k_nahrada holds the code of the matching target row, or stays DBNull when
                // nothing matches.
                dsTemp.Tables["StrukturaFA"].Columns.Add("k_nahrada", typeof(int));
                dsTemp.Tables["StrukturaPSR"].Columns.Add("k_nahrada", typeof(int));
                dsTemp.Tables["StrukturaPKV"].Columns.Add("k_nahrada", typeof(int));

                // Only target rows with kod>0 count. The view is sorted by klic, so Find searches
                // that key and returns -1 on no match; for example, klic 12 found at view row 3
                // copies that row's kod into k_nahrada.
                DataView dwIn = new DataView(dsTemp.Tables["StrukturaIn"], "kod>0", "klic ASC", DataViewRowState.CurrentRows);

                foreach (DataRow dr in dsTemp.Tables["StrukturaFA"].Rows)
                {
                    int i = dwIn.Find(dr["klic"]); if (i >= 0) dr["k_nahrada"] = dwIn[dwIn.Find(dr["klic"])]["kod"];
                }

                // PSR rows are matched by znacka instead of klic, and PKV rows are matched the
                // same way below.
                dwIn = new DataView(dsTemp.Tables["StrukturaPSRIN"], "kod>0", "znacka ASC", DataViewRowState.CurrentRows);

                foreach (DataRow dr in dsTemp.Tables["StrukturaPSR"].Rows)
                {
                    int i = dwIn.Find(dr["znacka"]); if (i >= 0) dr["k_nahrada"] = dwIn[dwIn.Find(dr["znacka"])]["kod"];
                }

                dwIn = new DataView(dsTemp.Tables["StrukturaPKVIN"], "kod>0", "znacka ASC", DataViewRowState.CurrentRows);

                foreach (DataRow dr in dsTemp.Tables["StrukturaPKV"].Rows)
                {
                    int i = dwIn.Find(dr["znacka"]); if (i >= 0) dr["k_nahrada"] = dwIn[dwIn.Find(dr["znacka"])]["kod"];
                }
            }
        }
      
    }
}
