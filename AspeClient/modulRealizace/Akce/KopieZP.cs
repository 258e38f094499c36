/*
 * Wizard form that copies or moves one or more records of table z_zjist_prot from the current
 * variant into a stage of a target variant. Page 0 picks the target variant and the copy or move
 * mode. The target comes from a lazily loaded tree of units, orders and variants, or is the
 * current variant via checkBox1. Page 1 picks the target stage in a budget tree, page 2 pairs
 * source objects with target objects in a grid, page 3 shows a summary, and page 4 runs the
 * operation through ImodulRealizace and lists its messages. The page-enter handler drives these
 * steps, and each step leaves results in fields (kam_varianta, kam_prvek, kodyPrvkuAktualni,
 * KodyZP, dsTemp, dsFlex, ARRNaparovaneObj) that later steps and the final server call read.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Crownwood.Magic.Controls;
using C1.Win.C1FlexGrid;
using System.Linq;
using System.Text;
using GemBox.Spreadsheet;

using AspeServer.Interface;
using AspeSdilene.Enums;

using AspeClient.Tools;
using AspeShared;
using AspeClient.modulAspe;
using AspeClient.modulWorkflow;
using AspeClient.SdileneCtrls.CombaPKVaSR;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls;
using AspeClient.Rozpocet;
using AspeClient.modulRealizace.Controls;
using AspeSdilene;
using AspeClient.modulRealizace.Controls.Export;
using StringResource = AspeClient.modulRealizace.Controls.StringResource;
using NODEDATA = AspeClient.modulAspe.NODEDATA;
using CellStyle = C1.Win.C1FlexGrid.CellStyle;

namespace AspeClient.modulRealizace.Akce
{
	/// <summary>
	/// Pruvodce kopirovanim a presunem zjistovaciho protokolu.
	/// </summary>
	[Modify("PS", "9.2.2004")]
    [Modify("PS", "23.2.2004", TypUpravy.Zmena, Popis = "uprava pro vstup mnoha kodu")]
	public class KopieZP : AspeBaseForm
	{
		#region privatni promenne
        public static int iImageIndexIkony_zakazka = 0;
        public static int iImageIndexIkony_zakazka_var = 0;
        /// <summary>
        /// Start offsets of the four-image status groups in imageListStromUtvary, written by
        /// NaplnImageList and read by VratIndexIkonyPodleStavuVarianty; being static, they are
        /// shared by every open instance and rewritten by each instance's NaplnImageList.
        /// </summary>
        public static int iImageIndexIkony_ZakVar_navrh = 0;
        public static int iImageIndexIkony_ZakVar_realizace = 0;
        public static int iImageIndexIkony_ZakVar_dokonceno = 0;
        public static int iImageIndexIkony_ZakVar_neziskana = 0;
        public static int iImageIndexIkony_ZakVar_ostatni = 0;
        /// <summary>
        /// Icons of the unit tree: one image per unit type first, then the five status groups of
        /// four images each.
        /// </summary>
        private ImageList imageListStromUtvary = new System.Windows.Forms.ImageList();
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Target variant chosen on page 0; null whenever the selection is not an order or variant
        /// or fails ZkontrolujVariantu, which keeps the Next button disabled.
        /// </summary>
        private IVarianta kam_varianta = null;
        /// <summary>
        /// Variant the page 1 budget tree was last built for, so returning to that page with the
        /// same target keeps the tree and the user's stage selection.
        /// </summary>
        private IVarianta last_varianta = null;
        private ImageList imageListContext=null;//svetle obrazky v kontextovem menu
        private int indpred = 0;
        /// <summary>
        /// True when copying (radioButton4), false when moving; here it changes the captions and
        /// the wording of the summary.
        /// </summary>
        private bool KOPIRUJU = false;
        private bool _duplicita = false;
        Crownwood.Magic.Controls.WizardControl wizardControl1;
		Crownwood.Magic.Controls.WizardPage wizardPage1;
		private System.Windows.Forms.TreeView treeUtvary;
		private System.Windows.Forms.CheckBox checkBox1;
		Crownwood.Magic.Controls.WizardPage wizardPage2;
		private System.Windows.Forms.Panel panel1;
		private AspeTextBox textBox1;
		Crownwood.Magic.Controls.WizardPage wizardPage3;
		private System.Windows.Forms.RichTextBox richTextBox1;
        private Panel groupBox1;
        private AspeRadioButton radioButton1;
        private AspeRadioButton radioButton2;
        TYP_UZLU coZaUzel;
        /// <summary>
        /// Selected source records with columns kod, znacka and k_etapa; the first row's k_etapa is
        /// the starting point of the pairing grid on page 2.
        /// </summary>
        private DataTable kodyPrvkuAktualni; 
        private FontFamily _fontFamily;
        private float _fontSize;
        bool cerp_dod_akt = false;
        bool Cerp_zapocitatelne_kam = false;
        bool PovolitPrecerpaniFakt = true;
        bool PovolitPrecerpaniProv = true;
        bool Cerp_zapocitatelne_akt = false;
        /// <summary>
        /// Record the wizard was opened for, loaded when radioButton1 is checked.
        /// </summary>
        int kod;
        /// <summary>
        /// Codes of the multi-selection, loaded when radioButton2 is checked; an empty array
        /// disables that option.
        /// </summary>
        int[] kody;
        /// <summary>
        /// Target stage stored by KontrolaKam when a valid ETAPA node is selected; the final
        /// operation reads it as IEtapa for its KodRStrom.
        /// </summary>
        IPrvek kam_prvek;
        private Panel groupBox2;
        private AspeRadioButton radioButton3;
        private AspeRadioButton radioButton4;
        /// <summary>
        /// typ_sdruzeni of the target order: 0 means no member selection, 2 offers only the first
        /// member, any other non-zero value offers all members.
        /// </summary>
        private int typSdruzeni = 0;
        DataSet dsSdruzeni = null;
        bool _ZmenaAktRozpoctu;
        public bool ZmenaAktRozpoctu { get { return _ZmenaAktRozpoctu; } }
        private RozpocetStromSkelet rozpocetStromSkelet1;
        private Panel panel2;
        private Panel panel3;
        private AspeTextBox tbZnacka;
        private Label label1;
        DataTable dtZameny_SR; 
        DropDownT4 dropDownSR_T0;
        WizardPage wizardPage4;
        private C1FlexGrid flex;
        WizardPage wizardPage5;
        RichTextBox richTextBox2;
        /// <summary>
        /// k_kod of the source stage found in NaplniParovaniObj, sent to the server as odkudRStrom;
        /// stays -1 if that stage is not found.
        /// </summary>
        int kod_Strom_Odkud = -1;
        /// <summary>
        /// Tree level handed to NactiFlex for the top grid row; set to 1 in NaplniParovaniObj.
        /// </summary>
        int i = 0;
        /// <summary>
        /// Codes of the selected source records as sent to ParovaniZPXOBJ; for the multi-selection
        /// only codes that the query returned are added.
        /// </summary>
        ArrayList KodyZP = new ArrayList();
        /// <summary>
        /// Target tree node last chosen in the object dialog; kept across button clicks so the next
        /// dialog can open at the same place.
        /// </summary>
        int VybranaEtapa = -1;
        private ComboBox cbSdruzeni;
        private Label lbDodavatel;
        AspeServer.Interface.ImodulRealizace _IMR;
        CellStyle cs = null;
        CellStyle cs2 = null;
        /// <summary>
        /// kod values of target objects already paired to a grid row; an object enters it at most
        /// once, and its count decides whether Next is enabled on page 2.
        /// </summary>
        ArrayList ARRNaparovaneObj = new ArrayList();

        /// <summary>
        /// Source variant, set to the current variant on every ZkontrolujVariantu call.
        /// </summary>
        IVarianta akt_var; 
		#endregion

		#region konstruktor + destruktor

        /// <summary>
        /// Builds the form for record kodIn, with optional multi-selection kodyIn, of node type
        /// uzel; kopirovat preselects copying instead of moving. Step order matters:
        /// kodyPrvkuAktualni is created before radioButton1 is checked, because that check raises
        /// radioButton1_CheckedChanged, which fills the table and revalidates the tree selection.
        /// </summary>
        public KopieZP(int kodIn, ArrayList kodyIn, TYP_UZLU uzel, bool kopirovat,AspeServer.Interface.ImodulRealizace IRealizace)
		{
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // pouze pro vizualni studio 2008
            this.wizardControl1.TabControl.TabPages[ 0 ].Dock = DockStyle.Fill;
            // Tab pages follow the order in which the wizard pages were added (1, 2, 4, 3, 5), so
            // index 2 is the pairing grid and index 3 the summary.
            this.wizardControl1.TabControl.TabPages[ 0 ].Padding = new System.Windows.Forms.Padding( 16 );
            this.wizardControl1.TabControl.TabPages[ 1 ].Dock = DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[ 1 ].Padding = new System.Windows.Forms.Padding( 16 );
            this.wizardControl1.TabControl.TabPages[ 2 ].Dock = DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[ 2 ].Padding = new System.Windows.Forms.Padding( 16 );
            this.wizardControl1.TabControl.TabPages[ 3 ].Dock = DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[ 3 ].Padding = new System.Windows.Forms.Padding( 16 );
            this.wizardControl1.TabControl.TabPages[ 4 ].Dock = DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[ 4 ].Padding = new System.Windows.Forms.Padding( 16 );
            this._IMR = IRealizace;

			treeUtvary.Sorted=true;
			//naplneni StromUtvaru
			NactiStromUtvaru();

			//puvodni fontFamily a velikost v richTextBoxu
			_fontFamily = richTextBox1.SelectionFont.FontFamily;
			_fontSize = richTextBox1.SelectionFont.Size;

			//instanceovani stromu rozpoctu
			rozpocetStromSkelet1 = new RozpocetStromSkelet();
			// Page 1 hosts the target budget tree; each selection in it is checked by KontrolaKam
			// through rozpocetStromSkelet1_AfterSelect.
			wizardPage2.Controls.Add(rozpocetStromSkelet1);
			rozpocetStromSkelet1.Dock = DockStyle.Fill;
			rozpocetStromSkelet1.AfterSelect+=new TreeViewEventHandler(rozpocetStromSkelet1_AfterSelect);

			//vytvoreni tabulky kodů
			kodyPrvkuAktualni = new DataTable();
            kodyPrvkuAktualni.Columns.Add("kod", typeof(int));
            kodyPrvkuAktualni.Columns.Add("znacka", typeof(string));
            kodyPrvkuAktualni.Columns.Add("k_etapa", typeof(int));

   			coZaUzel = uzel;
            
			kod = kodIn;
            if (kodyIn != null)
            {
                kody = new int[kodyIn.Count];
                // CopyTo into an int array needs every element of kodyIn to be a boxed int; any
                // other element type makes the copy throw.
                kodyIn.CopyTo(kody);
            }
            else
            {
                kody = new int[0];
            }
			// Filter used by both lookups below; for kod 57 it reads kod =57.
			string whereControl = "kod ="+kod;			
			string nazev_tabulky="";
            tbZnacka.Text = "";
            // Only ZJISTOVACI_PROTOKOL sets a table name, and with it the 15-character limit for
            // tbZnacka; for any other node type nazev_tabulky stays empty and tbZnacka stays
            // blank.
            switch (coZaUzel)
            {
                case TYP_UZLU.ZJISTOVACI_PROTOKOL:
                    {
                        nazev_tabulky = "z_zjist_prot";
                        tbZnacka.MaxLength = 15;
                        label1.Text = StringResource.GetString("strZjistovak");
                        break;
                    }
            } //konec switch coZaUzel            
            // Prefills tbZnacka with the record's znacka, which is later sent as NovaZnackaZP; an
            // empty or missing result leaves the box blank.
            if (nazev_tabulky != "")
            {
                if (coZaUzel == TYP_UZLU.PS)
                {
                    var ds_result = AktualniV.Varianta.IVar.VratVlastnostiZTabulky(nazev_tabulky, new string[] { "znacka", "nazev", "varianta" }, whereControl);
                    if ((ds_result != null) && (ds_result.Tables.Count > 0) && (ds_result.Tables[0].Rows.Count > 0))
                    {                        
                        DataRow row = ds_result.Tables[0].Rows[0];                        
                        tbZnacka.Text = GlobalObj.VratJakoTextIDBnull(row["znacka"]);
                    }
                }
                else
                {
                    var ds_result = AktualniV.Varianta.IVar.VratVlastnostiZTabulky(nazev_tabulky, new string[] { "znacka" }, whereControl);
                    if ((ds_result != null) && (ds_result.Tables.Count > 0) && (ds_result.Tables[0].Rows.Count > 0))
                    {                        
                        DataRow row = ds_result.Tables[0].Rows[0];                        
                        tbZnacka.Text = GlobalObj.VratJakoTextIDBnull(row["znacka"]);
                    }
                }
            }
            // Moving (radioButton3) is offered only while the current variant is in the nabidka
            // state.
            radioButton3.Enabled = AktualniV.Varianta.TypStav == Zakazky_VAR_typ_stav.nabidka;
            checkBox1.Enabled = true;
            _ZmenaAktRozpoctu = false;
            textBox1.Text = "";
            // Raises radioButton1_CheckedChanged, which loads the single record into
            // kodyPrvkuAktualni and KodyZP.
            this.radioButton1.Checked = true;
            radioButton2.Enabled = kody.Length != 0;
            // Finish stays disabled until the last page enables it after the operation.
            wizardControl1.FinishButton.Enabled = false;
            // Checking radioButton4 raises radioButton4_CheckedChanged, which sets KOPIRUJU and
            // the copy captions.
            if (kopirovat) radioButton4.Checked = true;
            else radioButton3.Checked = true;
		}

		#region Dispose
		/// <summary>
		/// Disposes the designer components before the base form cleanup.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#endregion

		#region kod kreslici formu
		/// <summary>
		/// Designer layout. The wizard pages are added as 1, 2, 4, 3, 5, so the page index seen in
		/// wizardControl1_WizardPageEnter differs from the number in the page names; the grid on
		/// wizardPage4 raises flex_CellButtonClick and flex_ValidateEdit.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( KopieZP ) );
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
            this.label1 = new System.Windows.Forms.Label();
            this.tbZnacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
            this.flex = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.wizardPage5 = new Crownwood.Magic.Controls.WizardPage();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.cbSdruzeni = new System.Windows.Forms.ComboBox();
            this.lbDodavatel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.wizardPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flex)).BeginInit();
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
            this.wizardPage2,
            this.wizardPage4,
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
            this.textBox1.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 204 ) ) ) ),( (int)( ( (byte)( 204 ) ) ) ),( (int)( ( (byte)( 204 ) ) ) ) );
            this.textBox1.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 204 ) ) ) ),( (int)( ( (byte)( 204 ) ) ) ),( (int)( ( (byte)( 204 ) ) ) ) );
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // tbZnacka
            // 
            this.tbZnacka.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 204 ) ) ) ),( (int)( ( (byte)( 204 ) ) ) ),( (int)( ( (byte)( 204 ) ) ) ) );
            this.tbZnacka.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 204 ) ) ) ),( (int)( ( (byte)( 204 ) ) ) ),( (int)( ( (byte)( 204 ) ) ) ) );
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
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // wizardPage4
            // 
            resources.ApplyResources(this.wizardPage4, "wizardPage4");
            this.wizardPage4.Controls.Add(this.flex);
            this.wizardPage4.FullPage = false;
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Selected = false;
            this.toolTip.SetToolTipTitle(this.wizardPage4, resources.GetString("wizardPage4.ToolTipTitle"));
            // 
            // flex
            // 
            resources.ApplyResources(this.flex, "flex");
            this.flex.BackColor = System.Drawing.SystemColors.Window;
            this.flex.ExtendLastCol = true;
            this.flex.Name = "flex";
            this.flex.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.flex, ((bool)(resources.GetObject("flex.ShowHelp"))));
            this.flex.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTipTitle(this.flex, resources.GetString("flex.ToolTipTitle"));
            this.flex.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex_CellButtonClick);
            this.flex.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.flex_ValidateEdit);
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
            // KopieZP
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.Name = "KopieZP";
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
            this.wizardPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flex)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            this.wizardPage5.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion


        #region Kopirovani prvku

        #region Metoda KopirovaniObjektu
        /// <summary>
        /// Sends the operation to the server and writes its reply lines into richTextBox2. When the
        /// target variant forbids overdrawing for invoicing or provisional figures, LogKopirovaniZP
        /// runs first, and any line it returns stops the operation and is shown instead. Otherwise
        /// KOpirovaniZP receives the pairing data (dsFlex), the server structure (dsTemp), the
        /// selected records and a parameter table. Hashtable keys are case-sensitive and the two
        /// tables spell some keys differently (Cerp_zapocitatelne_kam, Cerp_ZApocitatelne_kam), so
        /// each key stays exactly as written.
        /// </summary>
        private void KopirovaniObjektu()
        {
            this._duplicita = false;
            #region pokud probehne kontrola precerpani s chybami, nastavim naKonci na true
            bool naKonci = false;
            #endregion
            #region Kontrola precerpani - pokud nemuze byt precerpano u fakturace nebo u provizoria

            // The check runs only if at least one overdraw kind is forbidden; with both allowed
            // the operation starts directly.
            if ((!PovolitPrecerpaniProv) || (!PovolitPrecerpaniFakt))
            {
                Hashtable Parametry = new Hashtable();
                Parametry.Add("cerp_dod_akt", cerp_dod_akt);
                Parametry.Add("Cerp_zapocitatelne_kam", Cerp_zapocitatelne_kam);
                Parametry.Add("Cerp_zapocitatelne_akt", Cerp_zapocitatelne_akt);
                Parametry.Add("NovaZnackaZP", tbZnacka.Text.Trim());
                Parametry.Add("PovolitPrecerpaniFakt", PovolitPrecerpaniFakt);
                Parametry.Add("PovolitPrecerpaniProv", PovolitPrecerpaniProv);
                Parametry.Add("odkudRStrom", kod_Strom_Odkud);
                // kam_prvek is set by KontrolaKam to an IEtapa, so this cast holds once page 1 let
                // the wizard continue.
                Parametry.Add("kamRStrom", ((IEtapa)kam_prvek).KodRStrom);
                Parametry.Add("k_varianta_kam", kam_varianta.KodVety);
                Parametry.Add("k_varianta_odkud", akt_var.KodVety);
                Parametry.Add("typ_sdruzeni_kam", typSdruzeni);
                // -1 means no member; otherwise the kod of the member row at the combo's index,
                // which matches because ZkontrolujVariantu adds the items in dsSdruzeni row order.
                Parametry.Add("dodavatel", typSdruzeni == 0 ? -1 : dsSdruzeni.Tables[0].Rows[cbSdruzeni.SelectedIndex]["kod"]);

                // The reply is a hashtable whose Vratim entry holds the list of problems; an empty
                // list lets the operation proceed.
                Hashtable MyHastabelka = _IMR.LogKopirovaniZP(dsFlex, dsTemp, kodyPrvkuAktualni, Parametry);
                ArrayList MyArray = (ArrayList)((Hashtable)MyHastabelka)["Vratim"];
                if (MyArray.Count > 0)
                {
                    richTextBox2.Clear();
                    foreach (object TextToShow in MyArray)
                    {
                        richTextBox2.AppendText(TextToShow.ToString() + "\n");
                    }
                    naKonci = true;
                }
            }

            #endregion
            #region Pokud bylo vše v pořádku a povoleno tak odstartuju kopírování (jak etapy, SOPS tak i záznamů)
            // Reached when no check ran or when the check returned no lines.
            if (!naKonci)
            {
                Hashtable ostParam = new Hashtable();
                ostParam.Add("cerpani_akt_dod", cerp_dod_akt);
                ostParam.Add("odkudRStrom", kod_Strom_Odkud);
                ostParam.Add("kamRStrom", ((IEtapa)kam_prvek).KodRStrom);
                ostParam.Add("k_varianta_kam", kam_varianta.KodVety);
                ostParam.Add("NovaZnackaZP", tbZnacka.Text.Trim());
                ostParam.Add("Cerp_ZApocitatelne_kam", Cerp_zapocitatelne_kam);
                ostParam.Add("Cerp_Zapocitatelne_ZP", Cerp_zapocitatelne_akt);
                ostParam.Add("k_varianta_odkud", akt_var.KodVety);
                // Same dodavatel rule as above, here converted to int.
                ostParam.Add("dodavatel", typSdruzeni==0?-1:Convert.ToInt32(dsSdruzeni.Tables[0].Rows[cbSdruzeni.SelectedIndex]["kod"]));
                ArrayList Prokopirujme = _IMR.KOpirovaniZP(dsFlex, dsTemp, kodyPrvkuAktualni, ostParam);
                // The reply replaces anything left in richTextBox2.
                richTextBox2.Clear();
                foreach (object TextToShow in Prokopirujme)
                {
                    richTextBox2.AppendText(TextToShow.ToString() + "\n");
                }
            }
            #endregion
        } 
        #endregion
            #endregion
        #region Metoda ZkontrolujVariantu
        /// <summary>
        /// Checks kam_varianta as a target and returns whether Next may be enabled, writing the
        /// reason for a refusal into textBox1. It compares period type and supplement drawing of
        /// the two parent orders, requires the target variant to be rozpracovana and writable, and
        /// applies the zapocitatelne rule. As a side effect it loads the overdraw flags,
        /// typSdruzeni and the member combo that KopirovaniObjektu reads later.
        /// </summary>
        private bool ZkontrolujVariantu()
        {
            textBox1.Text = StringResource.GetString("kontrola varianty");
			bool ret = true;
			// Lets the checking text paint before the server calls below block the UI thread.
			Application.DoEvents();
            WaitingCursor(this, true);
            
            akt_var = AktualniV.Varianta.IVar;
            Zakazky_VAR_typ_stav typ_stav_kam = kam_varianta.TypStav;
            TypCeny_Varianta TypCeny_kam = kam_varianta.TypCeny;
            // Order-level properties of target and source, reached through each variant's Parent
            // cast to the order.
            DataSet ds = ((IPrvek)(IZakazka)((IPrvek)kam_varianta).Parent).VratVlastnosti(new string[] { "typ_obdobi_cerpani", "cerpani_dodatku", "isnull(typ_sdruzeni,0) as typ_sdruzeni" });
            DataSet ds2 = ((IPrvek)(IZakazka)((IPrvek)akt_var).Parent).VratVlastnosti(new string[] { "typ_obdobi_cerpani", "cerpani_dodatku" });
            object tmp = ds.Tables[0].Rows[0]["typ_obdobi_cerpani"];
            // A non-byte value such as DBNull counts as period type 0, so two orders both lacking
            // it compare equal.
            byte typ_obd_cerpani_kam = (tmp is byte) ? (byte)tmp : (byte)0;
            tmp = ds2.Tables[0].Rows[0]["typ_obdobi_cerpani"];
            byte typ_obd_cerpani_akt = (tmp is byte) ? (byte)tmp : (byte)0;
            tmp = ds2.Tables[0].Rows[0]["cerpani_dodatku"];
            cerp_dod_akt = (tmp is bool) ? (bool)tmp : (bool)false;
            // From here until it is read into cerp_dod_kam below, tmp holds the target's
            // cerpani_dodatku; code added in between must not reuse tmp.
            tmp = ds.Tables[0].Rows[0]["cerpani_dodatku"];

            this.typSdruzeni = Convert.ToInt32(ds.Tables[0].Rows[0]["typ_sdruzeni"]);

            if (typSdruzeni != 0) //Sdruzeni
            {
                dsSdruzeni = kam_varianta.VratClenoveSdruzeni(kam_varianta.KodVety);
                lbDodavatel.Visible = true;
                cbSdruzeni.Visible = true;
                cbSdruzeni.Items.Clear();
                foreach (DataRow dr in dsSdruzeni.Tables[0].Rows)
                {                                        
                    // Type 2 adds only the first member and leaves the loop; any other type lists
                    // every member in dsSdruzeni row order.
                    if (typSdruzeni == 2)//neuplne
                    {
                        cbSdruzeni.Items.Add(dr["znacka"].ToString().Trim() + "-" + dr["nazev"].ToString().Trim());
                        break;
                    }
                        this.cbSdruzeni.Items.Add(dr["znacka"].ToString().Trim() + "-" + dr["nazev"].ToString().Trim());                    
                }
                // Index 0 is preselected, so dsSdruzeni must return at least one member.
                cbSdruzeni.SelectedIndex = 0;
            }
            else
            {
                lbDodavatel.Visible = false;
                cbSdruzeni.Visible = false;
            }



            // A non-bool value such as DBNull counts as false, matching the handling of the source
            // value.
            bool cerp_dod_kam = (tmp is bool) ? (bool)tmp : (bool)false;
            ds = ((IPrvek)kam_varianta).VratVlastnosti(new string[] { "cerp_zapocitatelne", "povolit_precerpani_fakt", "povolit_precerpani_prov" });
            ds2 = ((IPrvek)(IVarianta)akt_var).VratVlastnosti(new string[] { "cerp_zapocitatelne" });
                // Convert.ToBoolean throws on DBNull, so these columns must be filled for both
                // variants.
                Cerp_zapocitatelne_akt = Convert.ToBoolean(ds2.Tables[0].Rows[0]["cerp_zapocitatelne"]);
                Cerp_zapocitatelne_kam = Convert.ToBoolean(ds.Tables[0].Rows[0]["cerp_zapocitatelne"]);
                PovolitPrecerpaniFakt = Convert.ToBoolean(ds.Tables[0].Rows[0]["povolit_precerpani_fakt"]);
                PovolitPrecerpaniProv = Convert.ToBoolean(ds.Tables[0].Rows[0]["povolit_precerpani_prov"]);

            int kodRAkt_var = akt_var.KodVety;
            int kodRKam_var = kam_varianta.KodVety;

			// objednavka targets are refused; any state other than objednavka or rozpracovana
			// reaches the last branch and is refused as well.
			if (typ_stav_kam == Zakazky_VAR_typ_stav.objednavka)
			{
                textBox1.Text = AspeClient.Rozpocet.StringResource.VratString("resource_PS", "strOceneniNabidky");
				ret=false;
			}
			else if (typ_stav_kam == Zakazky_VAR_typ_stav.rozpracovana)
			{
                // Both order settings must match; when both differ, only the period type message
                // is shown.
                if ((typ_obd_cerpani_akt == typ_obd_cerpani_kam) && (cerp_dod_akt==cerp_dod_kam))
				{
                    if (kam_varianta.PravoAktualnihoUzivaka_Zapis)
                    {
                        textBox1.Text = "";
                        ret = true;
                    }
                    else 
                    {
                        textBox1.Text = StringResource.GetString("strKopieZPNematePravoZapis");
                        ret = false;
                    }
				}
				else
				{	
					if (typ_obd_cerpani_akt!=typ_obd_cerpani_kam)
					{
                        textBox1.Text = StringResource.GetString("strKopieZPNeshodnyTypObdobiCerpani");
					}
					else if (cerp_dod_akt!=cerp_dod_kam)
					{
                        textBox1.Text = StringResource.GetString("strKopieZPNeshodnyTypCerpaniDod");
					}

					ret = false;
				}
                #region podminka zda muzeme nebo nemuzeme kopirovat/presouvat
                // zapocitatelne rule: a counting target needs a counting source, while a counting
                // source going into a non-counting target only shows a notice and continues.
                if (ret)
                {
                    if (Cerp_zapocitatelne_kam)
                    {
                        if (Cerp_zapocitatelne_akt)
                        {
                            ret = true;
                        }
                        else
                        {
                            textBox1.Text = StringResource.GetString("strKopieZPUznatelnost");
                            ret = false;
                        }
                    }
                    else if (Cerp_zapocitatelne_akt)
                    {
                        MessageBox.Show(StringResource.GetString("strKopieZPUznatelnost2"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ret = true;
                    }
                    else
                    {
                        ret = true;
                    }
                } 
                #endregion
			}
			else
			{
                // Message for targets that are neither objednavka nor rozpracovana.
                textBox1.Text = StringResource.GetString("strKopieZPHlaskaNerealizovanaStavba");
				ret=false;
			}
			
            WaitingCursor(this, false);

			return ret;
		}
        #endregion
        #region Metoda VytvorStromRozpoctu
        /// <summary>
        /// Builds the page 1 budget tree for kam_varianta down to stage level and enables Next only
        /// when the selected node passes KontrolaKam.
        /// </summary>
        private void VytvorStromRozpoctu()
        {
			// Rebuilding only for a changed target keeps the user's stage choice when moving back
			// and forth between pages.
			if((last_varianta==null) || (last_varianta != kam_varianta))
			{
				last_varianta = kam_varianta;

                if (coZaUzel == TYP_UZLU.ZJISTOVACI_PROTOKOL)
                {
                    rozpocetStromSkelet1.VytvorStrom(kam_varianta, TYP_UZLU.ETAPA);
                }

				// The selection starts at the top node; KontrolaKam refuses every non-stage node,
				// so Next stays disabled until a stage is chosen.
				rozpocetStromSkelet1.TopNode.Expand();
				rozpocetStromSkelet1.SelectedNode = rozpocetStromSkelet1.TopNode;
			}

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
        #endregion
        #region Metoda NaplnImageList
        /// <summary>
        /// Fills both image lists and appends colours to the shared GlobalObj.BarvaUtvaruDleUrovne
        /// list. Unit-type images come first, one per type in VratVsechnyTypyUtvaru order, so a
        /// unit of level L uses image L-1. Then five groups of four status images follow, each laid
        /// out as order, variant, active order, active variant. With 3 unit types the groups start
        /// at 3, 7, 11, 15 and 19.
        /// </summary>
        private void NaplnImageList()
        {
			imageListContext = new ImageList();
			// Ten identical icons come first, so the named context icons below start at index 10.
			for(int i =1 ; i <= 10;i++)
				imageListContext.Images.Add(Resource.VratIkonu("modulAspe", "icNavrat"));

			imageListContext.Images.Add(Resource.VratIkonu("modulAspe", "icNavrat")); //pro konec
			imageListContext.Images.Add(Resource.VratIkonu("modulAspe", "icNovy"));
			imageListContext.Images.Add(Resource.VratIkonu("modulAspe", "icOdstranit"));
			imageListContext.Images.Add(Resource.VratIkonu("modulAspe", "icAkce"));
            imageListContext.Images.Add((Image)Resource.VratBitmapu("modulAspe", "Kopie"));

            XMLzaklad modulXmlAspe = null;
            //načtení nastavení - akt pohledu
            modulXmlAspe = new XMLzaklad();
            // Colours are read from the AspeModulSettings XML by element name and the cText key.
            modulXmlAspe.NactiXML("AspeModulSettings");

            this.imageListStromUtvary.Images.Clear();
            // A leading null goes in before the unit colours, so each colour sits one position
            // after the image with the same meaning.
            GlobalObj.BarvaUtvaruDleUrovne.Add(null);
            Color cAktUtvar;
            ITypUtvaru[] poleTypuUtvaru = null;
            poleTypuUtvaru = GlobalObj.modulAspeI.VratVsechnyTypyUtvaru();
            if (poleTypuUtvaru != null)
            {
                for (int j = 0; j < poleTypuUtvaru.GetLength(0); j++)
                {
                    ITypUtvaru iTypUtvaru = poleTypuUtvaru[j];
                    Image imgUtvar = Properties.Resources.dotsForFiltr; 
                    // Falls back to an empty 16x16 bitmap if the resource is missing.
                    if (imgUtvar == null) imgUtvar = GlobalObj.prazdnaBitmapa16x16;
                    imageListStromUtvary.Images.Add(imgUtvar);
                    cAktUtvar = modulXmlAspe.CtiBarvuZXML(iTypUtvaru.VratNazev(), "cText");
                    GlobalObj.BarvaUtvaruDleUrovne.Add(cAktUtvar);
                }
            }

            // Order and variant text colours; each status group below appends order, variant,
            // order, variant colours alongside its four images.
            Color bZ = modulXmlAspe.CtiBarvuZXML("zakazka", "cText");
            Color bV = modulXmlAspe.CtiBarvuZXML("varianta", "cText");

            //ikona navrh
            iImageIndexIkony_ZakVar_navrh = imageListStromUtvary.Images.Count;
            GlobalObj.BarvaUtvaruDleUrovne.Add(bZ);
            GlobalObj.BarvaUtvaruDleUrovne.Add(bV);
            GlobalObj.BarvaUtvaruDleUrovne.Add(bZ);
            GlobalObj.BarvaUtvaruDleUrovne.Add(bV);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_cervenaFiltr);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_cervenaFiltr);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_cervenaFiltr);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_cervenaFiltr);
            //ikona realizace
            iImageIndexIkony_ZakVar_realizace = imageListStromUtvary.Images.Count;
            GlobalObj.BarvaUtvaruDleUrovne.Add(bZ);
            GlobalObj.BarvaUtvaruDleUrovne.Add(bV);
            GlobalObj.BarvaUtvaruDleUrovne.Add(bZ);
            GlobalObj.BarvaUtvaruDleUrovne.Add(bV);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_zelenaFiltr);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_zelenaFiltr);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_zelenaFiltr);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_zelenaFiltr);
            //ikona ostatni
            iImageIndexIkony_ZakVar_ostatni = imageListStromUtvary.Images.Count;
            GlobalObj.BarvaUtvaruDleUrovne.Add(bZ);
            GlobalObj.BarvaUtvaruDleUrovne.Add(bV);
            GlobalObj.BarvaUtvaruDleUrovne.Add(bZ);
            GlobalObj.BarvaUtvaruDleUrovne.Add(bV);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_oranzovaFiltr);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_oranzovaFiltr);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_oranzovaFiltr);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_oranzovaFiltr);
            //ikona dokonceno
            iImageIndexIkony_ZakVar_dokonceno = imageListStromUtvary.Images.Count;
            GlobalObj.BarvaUtvaruDleUrovne.Add(bZ);
            GlobalObj.BarvaUtvaruDleUrovne.Add(bV);
            GlobalObj.BarvaUtvaruDleUrovne.Add(bZ);
            GlobalObj.BarvaUtvaruDleUrovne.Add(bV);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_modraFiltr);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_modraFiltr);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_modraFiltr);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_modraFiltr);
            //ikona neziskana
            iImageIndexIkony_ZakVar_neziskana = imageListStromUtvary.Images.Count;
            GlobalObj.BarvaUtvaruDleUrovne.Add(bZ);
            GlobalObj.BarvaUtvaruDleUrovne.Add(bV);
            GlobalObj.BarvaUtvaruDleUrovne.Add(bZ);
            GlobalObj.BarvaUtvaruDleUrovne.Add(bV);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_cernaFiltr);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_cernaFiltr);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_cernaFiltr);
            imageListStromUtvary.Images.Add((Image)Properties.Resources.stavba_cernaFiltr);
        }
        #endregion
        #region Metoda VratStavStavby - vraci stav zakazky, ke ktere patri varianta
        /// <summary>
        /// vraci stav zakazky, ke ktere patri varianta; slouzi k vykreslovani stromu
        /// </summary>
        /// <param name="kodVari">kod varianty z r_zakazky_var</param>
        private Zakazky_typ_stav vratStavStavby(int kodVari)
        {
            // Returns the typ_stav of the order owning variant kodVari through two lookups; stays
            // rozpracovana when either lookup yields no value of the expected type.
            Zakazky_typ_stav ret = Zakazky_typ_stav.rozpracovana;
            object r = GlobalObj.modulAspeI.VratHodnotu("k_zakazka", "r_zakazky_var", string.Format("kod = {0}", kodVari));
            if (r is int)
            {
                r = GlobalObj.modulAspeI.VratHodnotu("typ_stav", "r_zakazky", string.Format("kod = {0}", (int)r));
                if (r is byte) ret = (Zakazky_typ_stav)(byte)r;
            }
            return ret;
        }
        #endregion
        #region Metoda VratIndexIkonyPodleStavVarianty
        /// <summary>
        /// Chooses a tree icon index. An order node uses the order state first (dokoncena,
        /// nedokoncena) and otherwise the variant state; other nodes use only the variant state,
        /// and unlisted states keep the ostatni group. Example with groups at 3, 7, 11, 15, 19: an
        /// active variant in rozpracovana gives 7 + 2 + 1 = 10, and a non-active order in nabidka
        /// gives 3.
        /// </summary>
        private int VratIndexIkonyPodleStavuVarianty(TYP_UZLU typ,Zakazky_VAR_typ_stav typ_stavby, Typ_Varianty typ_varianty, Zakazky_typ_stav typ_stavby_zak)
        {
            int i = iImageIndexIkony_ZakVar_ostatni;
            if (typ == TYP_UZLU.zakazka)
            {
                switch (typ_stavby_zak)
                {
                    case Zakazky_typ_stav.dokoncena: i = iImageIndexIkony_ZakVar_dokonceno; break;
                    case Zakazky_typ_stav.nedokoncena: i = iImageIndexIkony_ZakVar_neziskana; break;
                    default:
                        switch (typ_stavby)
                        {
                            case Zakazky_VAR_typ_stav.nabidka: i = iImageIndexIkony_ZakVar_navrh; break;
                            case Zakazky_VAR_typ_stav.rozpracovana: i = iImageIndexIkony_ZakVar_realizace; break;
                            case Zakazky_VAR_typ_stav.objednavka: i = iImageIndexIkony_ZakVar_navrh; break;
                        }
                        break;
                }
            }
            else
            {
                switch (typ_stavby)
                {
                    case Zakazky_VAR_typ_stav.nabidka: i = iImageIndexIkony_ZakVar_navrh; break;
                    case Zakazky_VAR_typ_stav.rozpracovana: i = iImageIndexIkony_ZakVar_realizace; break;
                    case Zakazky_VAR_typ_stav.objednavka: i = iImageIndexIkony_ZakVar_navrh; break;
                }
            }


            // Offsets within a group: +2 for an active variant, +1 for any node that is not an
            // order.
            if (typ_varianty == Typ_Varianty.aktivni) i += 2;
            if (typ != TYP_UZLU.zakazka) i++;

            return i;
        }
        #endregion
        #region Metoda MyAfterExpand
        //analogie AfterExpand, ale v pripade ze neni expandovany podstromek, muze ji zavolat sam
        public void MyAfterExpand(NODEDATA infoUzel)
        {
            // Loads the children of a unit or order node on first expansion. Each new unit and
            // order node gets an empty NEZNAMY child so the tree shows an expand mark. boolNacteno
            // is set before loading, so later expansions, or a second call from NactiStromUtvaru,
            // do nothing.
            TreeNode node = infoUzel.uzel;
            NODEDATA data = null;
            TreeNode nG, n2;

            string[] vstupniParametryPodrizene = new string[] { "znacka", "nazev", "zahajeni", "dokonceni", "typ_stav", "typ_varianty" };
            IUtvar[] pPodrizUt = null;
            IZakazka[] pZakazky = null;
            IVarianta[] pVariantaSez = null;
            IUtvar pUt;
            IZakazka pZakazka;
            IVarianta iVarSez = null;
            string sNode;
            try
            {
                if (infoUzel.boolNacteno == false)
                {
                    infoUzel.boolNacteno = true;
                    // Removes the placeholder child before adding the real children.
                    node.Nodes.Clear();
                    switch (infoUzel.TypDatUzlu)
                    {
                        case TYP_UZLU.utvar:
                            pUt = GlobalObj.modulAspeI.OtevriUtvar(infoUzel.kod);
                            pPodrizUt = pUt.VratVsechnyPodUtvary();
                            if (pPodrizUt != null)
                            {
                                for (int i = 0; i < pPodrizUt.GetLength(0); i++)
                                {
                                    IUtvar pPodUt = pPodrizUt[i];
                                    sNode = pPodUt.VratPopisDoStromu();

                                    // Image index is the unit level minus one, matching the
                                    // per-type images at the start of the image list.
                                    int ur = pPodUt.VratUroven() - 1;
                                    nG = new TreeNode(sNode, ur, ur);
                                    data = new NODEDATA(TYP_UZLU.utvar, pPodUt.KodVety);

                                    //Nemam pravo zapisu - nemuzu expandovat, ikona neaktivni
                                    data.enabled = pPodUt.PravoAktualnihoUzivaka_Zapis;

                                    // Units without write right are greyed and refused expansion
                                    // by treeUtvary_BeforeExpand, yet still get a placeholder.
                                    data.boolNacteno = false;
                                    data.uzel = nG;
                                    nG.Tag = data;
                                    if (!data.enabled) nG.ForeColor = Color.Gray;
                                    node.Nodes.Add(nG);
                                    data = new NODEDATA(TYP_UZLU.NEZNAMY, 0);
                                    n2 = new TreeNode("");
                                    n2.Tag = data;
                                    data.uzel = n2;
                                    nG.Nodes.Add(n2);
                                }
                            }
                            pZakazky = pUt.VratVsechnyZakazky();
                            if (pZakazky != null)
                            {
                                iVarSez = null;
                                for (int i = 0; i < pZakazky.GetLength(0); i++)
                                {
                                    pZakazka = pZakazky[i];
                                    // Orders are shown through their actual variant; an order
                                    // without one is reported and skipped.
                                    iVarSez = pZakazka.VratAktualniVariantu();

                                    if (iVarSez == null)
                                    {
                                        string zprava = StringResource.GetString("strOrderWithCode") +
                                                        pZakazka.KodVety +
                                                        StringResource.GetString("strDoesntHaveSetAnActualVariant");
                                        MessageBox.Show(zprava);
                                        continue;
                                    }

                                    sNode = pZakazka.VratPopisDoStromu();

                                    DataSet dsParametryPodrizene = iVarSez.VratVlastnosti(vstupniParametryPodrizene);
                                    DataRow drParametryPodrizene = dsParametryPodrizene.Tables[0].Rows[0];
                                    int iIndexIkonyPodleStavuVarianty = this.VratIndexIkonyPodleStavuVarianty(TYP_UZLU.zakazka,
                                        (Zakazky_VAR_typ_stav)Convert.ToInt32(drParametryPodrizene["typ_stav"]),
                                        (Typ_Varianty)Convert.ToInt32(drParametryPodrizene["typ_varianty"]), vratStavStavby(iVarSez.KodVety));
                                    nG = new TreeNode(sNode, iIndexIkonyPodleStavuVarianty, iIndexIkonyPodleStavuVarianty);
                                    // The order node stores the actual variant's code, so
                                    // selecting an order targets that variant.
                                    data = new NODEDATA(TYP_UZLU.zakazka, iVarSez.KodVety);
                                    object tmp_var = drParametryPodrizene["zahajeni"];
                                    if (tmp_var != System.DBNull.Value) data.datePocatek = (System.DateTime)tmp_var;
                                    tmp_var = drParametryPodrizene["dokonceni"];
                                    if (tmp_var != System.DBNull.Value) data.dateKonec = (System.DateTime)tmp_var;
                                    data.boolNacteno = false;
                                    nG.Tag = data;
                                    data.uzel = nG;

                                    node.Nodes.Add(nG);
                                    data = new NODEDATA(TYP_UZLU.NEZNAMY, 0);
                                    n2 = new TreeNode("");
                                    n2.Tag = data;
                                    data.uzel = n2;
                                    nG.Nodes.Add(n2);

                                }
                            }
                            break;
                        case TYP_UZLU.zakazka:
                            IVarianta pVarAkt = null;

                            // For an order node infoUzel.kod is a variant code, so the order is
                            // reached as that variant's Parent.
                            pVarAkt = GlobalObj.modulAspeI.OtevriVariantu(infoUzel.kod);

                            pZakazka = pVarAkt.Parent as IZakazka;
                            pVariantaSez = pZakazka.VratVsechnyVarianty();
                            if (pVariantaSez != null)
                            {
                                for (int i = 0; i < pVariantaSez.GetLength(0); i++)
                                {
                                    iVarSez = pVariantaSez[i];
                                    // The actual variant is already represented by the order node
                                    // itself.
                                    if (iVarSez.KodVety == pVarAkt.KodVety) continue;

                                    // While the order is in realizace, only rozpracovana and
                                    // ziskana variants are listed.
                                    if ((iVarSez.TypStav != Zakazky_VAR_typ_stav.rozpracovana) &&
                                        (iVarSez.TypStav != Zakazky_VAR_typ_stav.ziskana) &&
                                        (pZakazka.TypStav == Zakazky_typ_stav.realizace)) continue;

                                    DataSet dsParametryPodrizene = iVarSez.VratVlastnosti(vstupniParametryPodrizene);
                                    DataRow drParametryPodrizene = dsParametryPodrizene.Tables[0].Rows[0];

                                    sNode = iVarSez.VratPopisDoStromu();

                                    int iIndexIkonyPodleStavuVarianty = this.VratIndexIkonyPodleStavuVarianty(TYP_UZLU.varianta,
                                        (Zakazky_VAR_typ_stav)Convert.ToInt32(drParametryPodrizene["typ_stav"]),
                                        (Typ_Varianty)Convert.ToInt32(drParametryPodrizene["typ_varianty"]), vratStavStavby(iVarSez.KodVety));
                                    nG = new TreeNode(sNode, iIndexIkonyPodleStavuVarianty, iIndexIkonyPodleStavuVarianty);
                                    data = new NODEDATA(TYP_UZLU.varianta, iVarSez.KodVety);
                                    object tmp_var = drParametryPodrizene["zahajeni"];
                                    if (tmp_var != System.DBNull.Value) data.datePocatek = (System.DateTime)tmp_var;
                                    tmp_var = drParametryPodrizene["dokonceni"];
                                    if (tmp_var != System.DBNull.Value) data.dateKonec = (System.DateTime)tmp_var;
                                    // Variant nodes are leaves: marked as loaded and given no
                                    // placeholder.
                                    data.boolNacteno = true;
                                    data.uzel = nG;
                                    nG.Tag = data;
                                    node.Nodes.Add(nG);
                                }
                            }
                            break;
                        case TYP_UZLU.varianta:
                            break;
                    }
                }
            }
            finally
            {
            }
        }
        #endregion
        #region Metoda NactiStromUtvaru
        /// <summary>
        /// Loads the top of the unit tree: one node per property row of the root unit, each
        /// carrying the root's code and a placeholder child, then selects and expands the last node
        /// added and loads its children. EndUpdate sits in finally so the tree repaints even when
        /// loading throws.
        /// </summary>
        private void NactiStromUtvaru()
        {
            try
            {
                NaplnImageList();
                treeUtvary.ImageList = imageListStromUtvary;

                string[] vstupniParametryPodrizene = new string[] { "znacka", "nazev", "k_uroven" };

                IUtvar pRootUt = GlobalObj.modulAspeI.VratRootUtvar();
                int pocetRootVetev = pRootUt.PocetVsechPodUtvaru();
                NODEDATA data = null;
                TreeNode n1 = null;
                TreeNode n2 = null;

                DataSet dsParametryRoot = ((IPrvek)pRootUt).VratVlastnosti(vstupniParametryPodrizene);

                this.treeUtvary.BeginUpdate();
                foreach (DataRow dr in dsParametryRoot.Tables[0].Rows)
                {
                    n1 = new TreeNode(dr["znacka"].ToString().TrimEnd() + " - " + dr["nazev"].ToString().TrimEnd(), 0, 0);
                    data = new NODEDATA(TYP_UZLU.utvar, pRootUt.KodVety);
                    n1.Tag = data;
                    data.uzel = n1;
                    this.treeUtvary.Nodes.Add(n1);
                    data = new NODEDATA(TYP_UZLU.NEZNAMY, 0);
                    n2 = new TreeNode("");
                    n2.Tag = data;
                    data.uzel = n2;
                    n1.Nodes.Add(n2);
                }
                if (n1 != null)
                {
                    if (this.treeUtvary.SelectedNode == null)
                    {
                        this.treeUtvary.SelectedNode = n1;
                        n1.Expand();
                        // Loads the children directly; if Expand already raised AfterExpand,
                        // boolNacteno makes this call a no-op.
                        this.MyAfterExpand(n1.Tag as NODEDATA);
                    }
                }
            }
            finally
            {
                if (treeUtvary != null)
                {
                    treeUtvary.EndUpdate();
                }
            }
        }
        #endregion
        #region Metoda WaitingCursor
        /// <summary>
        /// Sets the wait or default cursor on the topmost parent, so the whole window shows it.
        /// </summary>
        private void WaitingCursor(Control c, bool Waiting)
        {
            while (c.Parent != null)
                c = c.Parent;
            if (c != null)
                c.Cursor = (Waiting) ? Cursors.WaitCursor : Cursors.Default;
        }
        #endregion
        #region Metoda Rekapitulace
        /// <summary>
        /// Writes the page 3 summary into richTextBox1. The first section names the record type
        /// from c_typy_uzlu and lists either a generic line for the list mode or each selected
        /// znacka. The second section lists the path to the selected budget node.
        /// </summary>
        private void Rekapitulace()
        {
            richTextBox1.Text = "";
            string whereClause = "c_typy_uzlu";
            // c_typy_uzlu is keyed by the numeric TYP_UZLU value.
            string whereControl = "" + " kod = "+(int)coZaUzel;

            string nazev = (string) kam_varianta.VratVlastnostiZTabulky(whereClause, new string[] { "nazev" }, whereControl).Tables[0].Rows[0]["nazev"];
            if (KOPIRUJU)
                NastaveVzhledTextu("Co kopírovat:\n", Color.Red, FontStyle.Bold);
            else
                NastaveVzhledTextu("Co přesunout:\n", Color.Red, FontStyle.Bold);
            if (this.radioButton2.Checked)
            {
                NastaveVzhledTextu(nazev + ": ", Color.Black, FontStyle.Bold);
                NastaveVzhledTextu("Vybrané ze seznamu\n", Color.Black, FontStyle.Regular);
            }
            else
            {
                foreach (DataRow dr in kodyPrvkuAktualni.Rows)
                {
                    NastaveVzhledTextu(nazev + ": ", Color.Black, FontStyle.Bold);
                    switch (this.coZaUzel)
                    {
                        case TYP_UZLU.ZJISTOVACI_PROTOKOL:
                            {
                                nazev = dr["znacka"].ToString();
                                NastaveVzhledTextu(nazev + "\n", Color.Black, FontStyle.Regular);
                                break;
                            }
                    } //konec switch
                }
            }
            richTextBox1.AppendText("\n");
            if (KOPIRUJU)
                NastaveVzhledTextu("Kam kopírovat:\n", Color.Red, FontStyle.Bold);
            else
                NastaveVzhledTextu("Kam přesunout:\n", Color.Red, FontStyle.Bold);	

			//jdu k zacatku
			Uzel uzelVybrany = (Uzel)rozpocetStromSkelet1.SelectedNode.Tag;

            // Ancestor rows of the selected node, walked from the last row to the first; each
            // match narrows the search to that node's children, and a row matching no node leaves
            // the search level unchanged.
            DataSet strukturaPredchudcu = AktualniV.Varianta.IVar.VratStrukturuPredchudcu(uzelVybrany.Kod, uzelVybrany.TypUzlu, AktualniV.Varianta.IVar.KodRStrom);
			TreeNodeCollection nodyOznacene = rozpocetStromSkelet1.Nodes;
			for (int i = strukturaPredchudcu.Tables[0].Rows.Count - 1; i >= 0; i--)
			{
				DataRow dr = strukturaPredchudcu.Tables[0].Rows[i];
				foreach (TreeNode nod in nodyOznacene)
				{
					uzelVybrany = (Uzel)nod.Tag;
					if (uzelVybrany.Kod == (int) dr["k_vety"])
					{
                        whereControl = "" + " kod = " + (int)uzelVybrany.TypUzlu;
                        nazev = (string)kam_varianta.VratVlastnostiZTabulky(whereClause, new string[] { "nazev" }, whereControl).Tables[0].Rows[0]["nazev"];
						NastaveVzhledTextu(nazev + ": ", Color.Black, FontStyle.Bold);
						switch (uzelVybrany.TypUzlu)
						{
						case TYP_UZLU.varianta:
							NastaveVzhledTextu(nod.Text + "\n", Color.Black, FontStyle.Regular);
							break;
						case TYP_UZLU.ETAPA:
							NastaveVzhledTextu(nod.Text + "\n", Color.Black, FontStyle.Regular);
							break;
						case TYP_UZLU.OPER:
							// OPER nodes are skipped when rozpocetStromSkelet1._ZobrazeniBezSD is
							// set; types not listed print only their type name.
							if (!rozpocetStromSkelet1._ZobrazeniBezSD)
								NastaveVzhledTextu(nod.Text + "\n", Color.Black, FontStyle.Regular);
							break;
						case TYP_UZLU.PS:
							NastaveVzhledTextu(nod.Text + "\n", Color.Black, FontStyle.Regular);
							break;
						}
						
						nodyOznacene = nod.Nodes;
						break;
					}
				}
			}
        }
        #endregion
        #region Metoda NastaveVzhledTextu
        /// <summary>
        /// Appends text and styles only the appended part. Example: with 10 characters present,
        /// appending a 5-character line selects start 10, length 5, and applies the font and colour
        /// to that range.
        /// </summary>
        private void NastaveVzhledTextu(string text, Color barva, FontStyle font)
        {
            //Pomocna metoda, ktera podle zadanych parametru zmeni vzhled textu v richTextBox1.
            int aktText = richTextBox1.Text.Length;
            
			richTextBox1.SuspendLayout();
			richTextBox1.AppendText(text);
            richTextBox1.SelectionStart = aktText;
            richTextBox1.SelectionLength = richTextBox1.Text.Length - aktText;
            richTextBox1.SelectionFont = new Font(_fontFamily, _fontSize, font);
			richTextBox1.SelectionColor = barva;
			richTextBox1.ResumeLayout();

        }
        #endregion
        #region Metoda VytvorStrukturuTabulky
        /// <summary>
        /// vytvori strukturu tabulky pro parovani starych a novych znacek
        /// </summary>
        private DataTable VytvorStrukturuTabulky()
        {
            // Pairing table for old and new codes keyed by kod_stara, so an old code can have only
            // one row; adding a duplicate kod_stara makes Rows.Add throw.
            DataTable dt = new DataTable();
            dt.Columns.Add("pouzit", typeof(Boolean));
            dt.Columns.Add("kod_stara", typeof(Int32));//kod puvodni
            dt.Columns.Add("znacka_stara", typeof(String));//znacka puvodni
            dt.Columns.Add("znacka_nova", typeof(String));
            dt.Columns.Add("kod_nova", typeof(Int32));
            dt.Columns.Add("typ_pkv", typeof(Int32));
			dt.Columns.Add("inv_so_ps", typeof(Int32));//inventarni cislo
            //nastaveni primarnich klicu
            dt.PrimaryKey = new DataColumn[] { dt.Columns["kod_stara"] };

            return dt;
        } 
        #endregion
        #region Metoda NastaveniFlexePSR
        /// <summary>
        /// metoda slouzi k nastaveni odpovidajiciho formatu a nastaveni ve flexu
        /// </summary>
        /// <param name="flex"></param>
        /// <param name="table"></param>
        private void NastaveniFlexePSR(C1FlexGrid flex, DataTable table)
        {
            #region definice stylu cel
            // Sets up a grid over the pairing table: three named styles, a view sorted by
            // znacka_stara, hidden key columns, a button in column 3 and the data rows of column 1
            // in red. The column indexes follow the column order of VytvorStrukturuTabulky.
            CellStyle aStyle = flex.Styles.Normal;
            aStyle = flex.Styles.Add("NeEditovatelne");
            aStyle.ForeColor = Color.Black;
            aStyle.BackColor = Color.LightGray;

            aStyle = flex.Styles.Add("Normalni");
            aStyle.ForeColor = Color.Black;

            aStyle = flex.Styles.Add("ChybnePKV");
            aStyle.ForeColor = Color.Red;            
            #endregion
            #region vlozeni dataview pro mozne trideni sloupcu v datagridu
            DataView view = new DataView(table);
            view.Sort = "znacka_stara";
            flex.DataSource = view;
            #endregion
            #region sirky bunek
            // Indexes 0, 1, 4, 5 and 6 are pouzit, kod_stara, kod_nova, typ_pkv and inv_so_ps; the
            // Count checks guard the last two.
            flex.Cols[ 0 ].Width = 0; // pouzit
            flex.Cols[ 1 ].Width = 0;//kod stara
            flex.Cols[ 4 ].Width = 0;//kod_nova
			if (flex.Cols.Count > 5) flex.Cols[5].Width = 0; //typ_pkv
			if (flex.Cols.Count > 6) flex.Cols[6].Width = 0;//inv_so_ps
            #endregion
            #region vlozeni buttonu pro vyber ze seznamu
            flex.Cols[ 3 ].ComboList = "...";
            flex.Cols[ 3 ].AllowResizing = false;
            flex.Cols[ 3 ].AllowDragging = false;
            #endregion
            #region nastaveni captiony
            flex.Cols[ 2 ].Caption = "strPKL";
            flex.Cols[ 3 ].Caption = "strPKLNova";
            #endregion
            #region nastaveni formatu cel
            OStylujSloupcePSR(flex);

            #endregion


        }
        #endregion
        #region metoda OStylujSloupcePSR
        public void OStylujSloupcePSR(C1FlexGrid flex)
        {
            #region podbarveni bunek s chybami na cerveno
            // Row 0 is the header, so styling starts at row 1; with only the header nothing
            // changes.
            int Radek = flex.Rows.Count;
            if (Radek > 1)
            {
                for (int liStyleCel = 1; liStyleCel < flex.Rows.Count; liStyleCel++)
                {
                    flex.SetCellStyle(liStyleCel, 1, flex.Styles["ChybnePKV"]);
                }

            } 
            #endregion
        } 
        #endregion

        #region Plnime strom

        /// <summary>
        /// Cancels expansion of nodes marked disabled (no write right).
        /// </summary>
        private void treeUtvary_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            NODEDATA data = (NODEDATA)node.Tag;
			if (!data.enabled) e.Cancel = true; //Nemam pravo zapisu - nemuzu expandovat
        }
        private void treeUtvary_AfterExpand(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            NODEDATA data = null;
            data = (NODEDATA)node.Tag;
            MyAfterExpand(data);
        }

        /// <summary>
        /// Sets kam_varianta from an order or variant node, runs ZkontrolujVariantu on it and
        /// enables Next only on success. Other node types clear the target and hide the member
        /// selection. radioButton1_CheckedChanged also calls it directly with null event args to
        /// recheck after the source selection changes.
        /// </summary>
        private void treeUtvary_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (treeUtvary.SelectedNode != null) 
			{
                textBox1.Text = "";
				NODEDATA data = (NODEDATA)treeUtvary.SelectedNode.Tag;
				TYP_UZLU typ = data.TypDatUzlu;
                if ((typ == TYP_UZLU.zakazka) || (typ == TYP_UZLU.varianta))
                {
                    kam_varianta = GlobalObj.modulAspeI.OtevriVariantu(data.kod);
                    //Kontrola na opravneni se provadi v metode ZkontrolujVariantu()
                    if (ZkontrolujVariantu() == false)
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

		/// <summary>
		/// Checked makes the current variant the target and disables the unit tree. Unchecked
		/// clears the target and reassigns the tree selection, so AfterSelect checks it again.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			treeUtvary.Enabled = !checkBox1.Checked;
			if(checkBox1.Checked)
			{
                textBox1.Text = "";
                kam_varianta = AktualniV.Varianta.IVar;
				wizardControl1.NextButton.Enabled = ZkontrolujVariantu();
			}
			else
			{
                kam_varianta = null;

				wizardControl1.NextButton.Enabled=false;

				//donuti strom provest AfterSelect
                TreeNode odTreeNoda = treeUtvary.SelectedNode;
                // Clearing first makes the reassignment a real change, so AfterSelect fires for
                // the same node.
                treeUtvary.SelectedNode = null;
                treeUtvary.SelectedNode = odTreeNoda;

                treeUtvary.Focus();
			}
		}

		/// <summary>
		/// Checks the target stage again on each selection in the budget tree.
		/// </summary>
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
		/// Kontroluje zda uživatel nevybral jako cíl kopírování etapu, jejíž protokoly jsou pod nadřazeným objektem.
		/// </summary>
		/// <param name="uzel"></param>
		private bool KontrolaKam(TreeNode uzel)
		{
			// Accepts only ETAPA nodes whose stage reports no protocols under a superior object,
			// and then stores the stage in kam_prvek for the final operation. Every other node
			// type returns false and leaves kam_prvek unchanged.
			Uzel nactenyUzel = (Uzel)uzel.Tag;
			bool ret= false;
            switch (nactenyUzel.TypUzlu)
            {
                case TYP_UZLU.ETAPA:
                    {
                        IEtapa eta = kam_varianta.VratEtapu(nactenyUzel.KodRStrom, nactenyUzel.KodPredchudceRStrom);
                        bool jeURadcihoObjektu = eta.JsouZPPodNadObjektem(nactenyUzel.KodRStrom);
                        if (!jeURadcihoObjektu)
                        {
                            kam_prvek = eta;
                            ret = true;
                        }
                        break;
                    }
            }

            return ret;
		}

		/// <summary>
		/// Both buttons only close the form; the operation itself already ran when the last page
		/// was entered.
		/// </summary>
		private void wizardControl1_CancelClick(object sender, System.EventArgs e)
		{ //pokud kliknu na cancel 
			this.Close();
		}
		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{ 
			this.Close();
		}
        #endregion
        #region Metoda Kopiruj
        /// <summary>
        /// Runs KopirovaniObjektu under a wait cursor. Any exception is shown with its full text
        /// and not rethrown, so the last page still opens with Close enabled.
        /// </summary>
        private void Kopiruj()
        {
            try
			{
	            WaitingCursor(this, true);
                this.KopirovaniObjektu();
			}
			catch (Exception ex)
			{
				MessageBox.Show(AspeClient.Rozpocet.StringResource.VratString("resource_PS", "strKopieNO") + "\n\n" + ex.ToString(),"Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
			finally
			{
				WaitingCursor(this, false);
			}
        } 
        #endregion
        #region Metoda wizardControl1_WizardPageEnter
        /// <summary>
        /// Does each page's work on entry, by index in added order: 0 unit tree, 1 budget tree
        /// (built only when a target exists), 2 pairing grid, 3 summary, 4 the operation. Finish is
        /// hidden and disabled on every page but the last.
        /// </summary>
        private void wizardControl1_WizardPageEnter(WizardPage wp, WizardControl wc)
        {
            this.wizardControl1.FinishButton.Enabled = false;
            int aktIndex = wc.SelectedIndex;
            if (aktIndex == 0)
            {
                treeUtvary.Focus();
                this.wizardControl1.FinishButton.Visible = false;
            }
            if (aktIndex == 1)
            {
                if (kam_varianta != null)
                {
                    VytvorStromRozpoctu();
                }
                this.wizardControl1.FinishButton.Visible = false;
            }
            // Index 2 is wizardPage4; the grid is rebuilt on each entry, so pairings made by hand
            // are rebuilt when the user comes back from page 3.
            if (aktIndex == 2)
            {
                NaplniParovaniObj();
                this.wizardControl1.NextButton.Text = StringResource.GetString("strDalsi");
                this.wizardControl1.FinishButton.Visible = false;
            }
            if (aktIndex == 3)
            {
                Rekapitulace();
                this.wizardControl1.NextButton.Text = StringResource.GetString("strKopirovat");
                this.wizardControl1.FinishButton.Visible = false;
            }
            // Entering index 4 performs the operation; Back, Cancel and Next are then disabled, so
            // it cannot be run again from this form.
            if (aktIndex == 4)
            {
                //vlastni proces kopirovani/presunu
                Kopiruj();
                this.wizardControl1.FinishButton.Visible = true;
                this.wizardControl1.FinishButton.Enabled = true;
                this.wizardControl1.FinishButton.Text = StringResource.GetString("strZavrit");
                this.wizardControl1.NextButton.Enabled = false;
                this.wizardControl1.BackButton.Enabled = false;
                this.wizardControl1.CancelButton.Enabled = false;
            }
            indpred = aktIndex;
        } 
        #endregion

        #region Vyber kodu a rezimu
        /// <summary>
        /// Loads the selected source records into kodyPrvkuAktualni and KodyZP: the single record
        /// kod when checked, otherwise the kody list queried in batches. The tbZnacka panel is
        /// editable only in single-record mode. Afterwards the target is checked again unless the
        /// current-variant checkbox is set.
        /// </summary>
        [Modify("PS", "9.3.2004", TypUpravy.Zmena, Popis = "zrychleni")]
        private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            WaitingCursor(this, true);
            panel3.Enabled = radioButton1.Checked;
            if (radioButton1.Checked)
            {
                kodyPrvkuAktualni.Clear();
                KodyZP.Clear();
                string whereClause = "";
                whereClause = "kod = " + kod;
                KodyZP.Add(kod);
                // Takes the first row of the query, so the record must exist in z_zjist_prot.
                kodyPrvkuAktualni.ImportRow(AktualniV.Varianta.IVar.VratVlastnostiZTabulky("z_zjist_prot", new string[] { "kod", "znacka", "k_etapa", "zapocitatelne" }, whereClause).Tables[0].Rows[0]);
            }
            else
            {
                kodyPrvkuAktualni.Clear();
                KodyZP.Clear();
                string whereClause = "";
                // Codes are OR-ed into one filter per batch, and a batch closes when pocet passes
                // 50, i.e. after 52 codes, or at the last code. Example: 120 codes give queries of
                // 52, 52 and 16 codes.
                int pocet = -1;
                for (int j = 0; j < kody.Length; j++)
                {
                    pocet++;
                    int kodZP = kody[j];
                    if (pocet == 0)
                    {
                        whereClause = "(kod = " + kodZP;
                    }
                    if (pocet > 0)
                    {
                        whereClause = whereClause + " or kod = " + kodZP;
                    }
                    //dotazy po davkach
                    if (pocet > 50 || j == kody.Length - 1)
                    {
                        whereClause += ")";
                        DataSet ds = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("z_zjist_prot", new string[] { "kod", "znacka", "k_etapa", "zapocitatelne" }, whereClause);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            kodyPrvkuAktualni.ImportRow(dr);
                            // Only codes that the query returned enter KodyZP, in result order.
                            KodyZP.Add(dr["kod"]);
                        }
                        pocet = -1;
                        whereClause = "";
                    }
                }
            }
            // Calls the tree handler directly so ZkontrolujVariantu runs again for the current
            // tree selection.
            if (!checkBox1.Checked)
            {
                treeUtvary.Focus();
                treeUtvary_AfterSelect(this, null);
            }
            WaitingCursor(this, false);
        }

        /// <summary>
        /// radioButton4 means copying; sets KOPIRUJU and the title, finish text and page 1 subtitle
        /// for copy or move.
        /// </summary>
        private void radioButton4_CheckedChanged(object sender, System.EventArgs e)
        {
            KOPIRUJU = radioButton4.Checked;
            if (KOPIRUJU)
            {
                wizardControl1.Title = this.Text = StringResource.GetString("strkopirovani");
                wizardControl1.ButtonFinishText = StringResource.GetString("strKopirovat1");
                wizardControl1.WizardPages[1].SubTitle = StringResource.GetString("strKamKopirovat");
            }
            else
            {
                wizardControl1.Title = this.Text = StringResource.GetString("strPresouvani");
                wizardControl1.ButtonFinishText = StringResource.GetString("strPresunout");
                wizardControl1.WizardPages[1].SubTitle = StringResource.GetString("strkamPresunout");
            }
        }
        #endregion

		#region Vazby
		private void wizardControl1_Load(object sender, System.EventArgs e)
		{

		}

		private void tbVarianta_Validated(object sender, System.EventArgs e)
		{
		}

 
		#endregion
        #region Metoda NaplniParovaniObj
        /// <summary>
        /// Pairing rows, one per grid data row and added in the same order, so grid row r matches
        /// dsFlex row r-1 because of the header row.
        /// </summary>
        DataSet dsFlex;
        /// <summary>
        /// Server structure from ParovaniZPXOBJ with tables StrukturaZP, StrukturaIn, ObjektyZP and
        /// ObjektyIn.
        /// </summary>
        DataSet dsTemp;
        /// <summary>
        /// Builds the page 2 grid that pairs the source structure under the first record's stage
        /// with the target structure under the selected budget node. Nacitani stays true while
        /// filling, so flex_ValidateEdit ignores the cell writes. Rows for items listed in
        /// ObjektyZP (d_U = 1) get a selection button and a not-paired checkbox; other rows are
        /// paired by structure. ZkontrolujPrirazeni then decides Next.
        /// </summary>
        void NaplniParovaniObj()
        {
            Nacitani = true;
            dsTemp = _IMR.ParovaniZPXOBJ(KodyZP, ((Uzel)rozpocetStromSkelet1.SelectedNode.Tag).Kod);
            dsFlex = new DataSet();
            dsFlex.Tables.Add("flex");
            dsFlex.Tables[0].Columns.Add("kod", typeof(int));
            dsFlex.Tables[0].Columns.Add("k_kod", typeof(int));
            dsFlex.Tables[0].Columns.Add("k_predch", typeof(int));
            dsFlex.Tables[0].Columns.Add("znacka", typeof(string));
            dsFlex.Tables[0].Columns.Add("kod_IN", typeof(int));
            dsFlex.Tables[0].Columns.Add("k_kod_IN", typeof(int));
            dsFlex.Tables[0].Columns.Add("k_predch_IN", typeof(int));
            dsFlex.Tables[0].Columns.Add("znacka_IN", typeof(string));
            dsFlex.Tables[0].Columns.Add("d_U",typeof(int));
            // The start stage comes from the first selected record only.
            DataRow[] EtapyZarovnani = dsTemp.Tables["StrukturaZP"].Select("kod=" + kodyPrvkuAktualni.Rows[0]["k_etapa"]);
            DataRow drZP = null;
            // Indexing with [0] requires the selected budget node to be present in StrukturaIn.
            DataRow drIn = dsTemp.Tables["StrukturaIn"].Select("kod=" + ((Uzel)rozpocetStromSkelet1.SelectedNode.Tag).Kod)[0];


            // Removes every column and every row except header row 0.
            flex.Cols.RemoveRange(0, flex.Cols.Count);
            flex.Rows.RemoveRange(1, flex.Rows.Count - 1);

            flex.Tree.Column = 0;
            flex.Cols.Add();
            flex.Cols[0].Name = "znacka";
            flex.Cols[0].Caption = "Objekty importovaného ZP";
            flex.Cols[0].Width = 200;
            // The top row is tree level 1; NactiFlex adds one level for each step down.
            i = 1;
            flex.Cols.Add();
            flex.Cols[1].Name = "znacka_IN";
            flex.Cols[1].Caption = "Napárované objekty stavby";
            flex.Cols[1].Width = 200;

            // The Combo style puts a button in column 2 and the Smaz style a checkbox in column 3;
            // they are applied per row, only to rows paired by hand.
            cs = flex.Styles.Add("Combo");
            cs.ComboList="...";
            cs2 = flex.Styles.Add("Smaz");
            cs2.DataType = typeof(bool);

            flex.Cols.Add();
            flex.Cols[2].Name = "button";
            flex.Cols[2].Width = 20;
            flex.Cols.Add();
            flex.Cols[3].Name = "smaz";
            flex.Cols[3].Caption="Nenapárováno";
            flex.Cols[3].Width = 60;

            // If the start stage is missing from StrukturaZP, the grid keeps only its header,
            // which ZkontrolujPrirazeni accepts as nothing to pair.
            if (EtapyZarovnani.Length != 0)
            {
                drZP = EtapyZarovnani[0];
                kod_Strom_Odkud = (int)drZP["k_kod"];
                DataRow dr = dsFlex.Tables[0].NewRow();
                dr["kod"] = drZP["kod"];
                dr["k_kod"] = drZP["k_kod"];
                dr["k_predch"] = drZP["k_predch"];
                dr["znacka"] = drZP["znacka"];
                dsFlex.Tables[0].Rows.Add(dr);


                C1.Win.C1FlexGrid.Row rw = flex.Rows.Add();
                int RadekProNaplneni = rw.SafeIndex;
                rw.IsNode = true;
                rw.Node.Level = 1;
                rw.UserData = dr;

                ARRNaparovaneObj = new ArrayList();
                // The start stage counts as an object if its kod is listed in ObjektyZP.
                bool Duplicita = dsTemp.Tables["ObjektyZP"].Select("kod=" + kodyPrvkuAktualni.Rows[0]["k_etapa"]).Length != 0;

                // Not an object: pair it with the selected target node and descend.
                if (!Duplicita)
                {
                    dr["kod_IN"] = drIn["kod"];
                    dr["k_kod_IN"] = drIn["k_kod"];
                    dr["k_predch_IN"] = drIn["k_predch"];
                    dr["znacka_IN"] = drIn["znacka"];
                    dr["d_U"] = 0;
                    flex[RadekProNaplneni, "znacka"] = dr["znacka"];
                    flex[RadekProNaplneni, "znacka_IN"] = dr["znacka_IN"];
                    NactiFlex(drZP, drIn, i);
                }
                else
                {
                    dr["d_U"] = 1;
                    DataRow drPomocny = null;
                    foreach (DataRow Pomocny in dsTemp.Tables["ObjektyIn"].Rows)
                    {
                        // Matches by trimmed znacka; when several target objects match, the last
                        // one wins.
                        if (Pomocny["znacka"].ToString().Trim() == drZP["znacka"].ToString().Trim())
                        {
                            drPomocny = Pomocny;
                        }
                    }
                    // With no znacka match and exactly one target object, that object is used.
                    if (drPomocny == null) // fallback - zdrojovy prvek ma mensi hloubku a v cili je jen 1 prvek
                    {
                        if (dsTemp.Tables["ObjektyIn"].Rows.Count == 1)
                        {
                            drPomocny = dsTemp.Tables["ObjektyIn"].Rows[0];
                        } 
                    }

                    RadekProNaplneni = rw.SafeIndex;
                    if (drPomocny != null)
                    {
                        if (!ARRNaparovaneObj.Contains((int)drPomocny["kod"])) ARRNaparovaneObj.Add((int)drPomocny["kod"]);

                        dr["kod_IN"] = drPomocny["kod"];
                        dr["k_kod_IN"] = drPomocny["k_kod"];
                        dr["k_predch_IN"] = drPomocny["k_predch"];
                        dr["znacka_IN"] = drPomocny["znacka"];
                        flex[RadekProNaplneni, "znacka"] = dr["znacka"];
                        flex[RadekProNaplneni, "znacka_IN"] = dr["znacka_IN"];
                        flex[RadekProNaplneni, "smaz"] = false;
                    }
                    else
                    {
                        flex[RadekProNaplneni, "smaz"] = true;
                    }
                    // The button and checkbox styles mark the row as pairable by hand.
                    flex.SetCellStyle(RadekProNaplneni, 2, cs);
                    flex.SetCellStyle(RadekProNaplneni, 3, cs2);

                }
            }
            Nacitani = false;
            ZkontrolujPrirazeni();
        }
        /// <summary>
        /// Recursively adds grid rows for the source children of drZP at level Uroven+1 and pairs
        /// them with children of drIN. The first child alone decides whether the children are
        /// objects, and that applies to all siblings. One child on each side are paired directly
        /// and descended into; otherwise each source child is matched by znacka.
        /// </summary>
        void NactiFlex(DataRow drZP, DataRow drIN, int Uroven)
        {

            DataRow[] SoucastiZP = dsTemp.Tables["StrukturaZP"].Select("k_predch=" + drZP["k_kod"]);
            DataRow[] SoucastiIn = null;
            if (drIN != null) SoucastiIn = dsTemp.Tables["StrukturaIn"].Select("k_predch=" + drIN["k_kod"]);

            // A source leaf ends the recursion even when the target structure goes deeper.
            if (SoucastiZP.Length == 0) return;//konec tedy netreba nic
            Uroven++;

            bool Duplicita = dsTemp.Tables["ObjektyZP"].Select("kod="+SoucastiZP[0]["kod"]).Length != 0;

            // One child on each side: they are paired without comparing znacka.
            if (SoucastiZP.Length == 1 && SoucastiIn.Length == 1) // pouze jedna cesta netreba nic asignovat
            {

                DataRow dr = dsFlex.Tables[0].NewRow();
                dr["kod"] = SoucastiZP[0]["kod"];
                dr["k_kod"] = SoucastiZP[0]["k_kod"];
                dr["k_predch"] = SoucastiZP[0]["k_predch"];
                dr["znacka"] = SoucastiZP[0]["znacka"];
                dr["kod_IN"] = SoucastiIn[0]["kod"];
                dr["k_kod_IN"] = SoucastiIn[0]["k_kod"];
                dr["k_predch_IN"] = SoucastiIn[0]["k_predch"];
                dr["znacka_IN"] = SoucastiIn[0]["znacka"];
                dsFlex.Tables[0].Rows.Add(dr);

                C1.Win.C1FlexGrid.Row rw = flex.Rows.Add();
                int RadekProNaplneni = rw.SafeIndex;
                rw.IsNode = true;
                rw.Node.Level = Uroven;
                rw.UserData = dr;

                flex[RadekProNaplneni, "znacka"] = dr["znacka"];
                flex[RadekProNaplneni, "znacka_IN"] = dr["znacka_IN"]; 


                // An object paired this way starts as paired, is recorded in ARRNaparovaneObj and
                // can still be changed by hand.
                if (Duplicita)
                {
                    dr["d_U"] = 1;
                    flex.SetCellStyle(RadekProNaplneni, 2, cs);
                    flex.SetCellStyle(RadekProNaplneni, 3, cs2);
                    flex[RadekProNaplneni, "smaz"] = false;
                    if (!ARRNaparovaneObj.Contains((int)SoucastiIn[0]["kod"])) ARRNaparovaneObj.Add((int)SoucastiIn[0]["kod"]);
                }
                else
                {
                    dr["d_U"] = 0;
                }
                // The paired target row is passed as the target parent, so the next level looks
                // for target children under its k_kod.
                NactiFlex(SoucastiZP[0], SoucastiIn[0], Uroven);


            }
            else //vetveni
            {
                // Several children on either side: one grid row per source child.
                foreach (DataRow VetevZnameri in SoucastiZP)
                {
                    DataRow dr = dsFlex.Tables[0].NewRow();
                    dr["kod"] = VetevZnameri["kod"];
                    dr["k_kod"] = VetevZnameri["k_kod"];
                    dr["k_predch"] = VetevZnameri["k_predch"];
                    dr["znacka"] = VetevZnameri["znacka"];
                    dsFlex.Tables[0].Rows.Add(dr);

                    C1.Win.C1FlexGrid.Row rw = flex.Rows.Add();
                    int RadekProNaplneni = rw.SafeIndex;                    
                    rw.IsNode = true;
                    rw.Node.Level = Uroven;
                    rw.UserData = dr;

                    flex[RadekProNaplneni, "znacka"] = VetevZnameri["znacka"];

                    DataRow DataRowPomocny = null;
                    if (!Duplicita)
                    {
                        dr["d_U"] = 0;
                        // Non-object child: pairs with the last target child of the same trimmed
                        // znacka, else with the target parent drIN, so the descent continues even
                        // without a match.
                        foreach (DataRow findingMine in SoucastiIn)
                        {
                            if (findingMine["znacka"].ToString().Trim() == VetevZnameri["znacka"].ToString().Trim())
                            {
                                DataRowPomocny = findingMine;

                            }
                        }
                        if (DataRowPomocny == null)// fallback - zdrojovy prvek ma mensi hloubku a v cili je jen 1 prvek
                        {
                            DataRowPomocny = drIN;
                        }
                        dr["kod_IN"] = DataRowPomocny["kod"];
                        dr["k_kod_IN"] = DataRowPomocny["k_kod"];
                        dr["k_predch_IN"] = DataRowPomocny["k_predch"];
                        dr["znacka_IN"] = DataRowPomocny["znacka"];    
                        flex[RadekProNaplneni, "znacka_IN"] = dr["znacka_IN"]; 

                        NactiFlex(VetevZnameri, DataRowPomocny, Uroven);
                    }
                    else
                    {                        
                        // Object child: all target objects are searched by znacka, and object rows
                        // in this branch are not descended into.
                        dr["d_U"] = 1;
                        foreach (DataRow findingMine in dsTemp.Tables["ObjektyIn"].Rows)
                        {
                            if (findingMine["znacka"].ToString().Trim() == VetevZnameri["znacka"].ToString().Trim())
                            {
                                DataRowPomocny = findingMine;
                            }
                        }
                        if (DataRowPomocny != null)
                        {
                            if (!ARRNaparovaneObj.Contains((int)DataRowPomocny["kod"])) ARRNaparovaneObj.Add((int)DataRowPomocny["kod"]);

                            dr["kod_IN"] = DataRowPomocny["kod"];
                            dr["k_kod_IN"] = DataRowPomocny["k_kod"];
                            dr["k_predch_IN"] = DataRowPomocny["k_predch"];
                            dr["znacka_IN"] = DataRowPomocny["znacka"];
                            flex[RadekProNaplneni, "znacka_IN"] = dr["znacka_IN"];
                            flex[RadekProNaplneni, "smaz"] = false;
                        }
                        else
                        {
                            // Example: for source children SO 01 and SO 02 with only SO 01 among
                            // the target objects, the first row is paired and recorded, while the
                            // second is marked true here.
                            flex[RadekProNaplneni, "smaz"] = true;
                        }
                        flex.SetCellStyle(RadekProNaplneni, 2, cs);
                        flex.SetCellStyle(RadekProNaplneni, 3, cs2); 
                    }

                }
            }


        }
        #endregion

		/// <summary>
		/// True while code writes to the grid, so flex_ValidateEdit ignores those changes.
		/// </summary>
		bool Nacitani = false;
		/// <summary>
		/// Next is enabled when at least one target object is paired, or when the grid has only its
		/// header row; &amp;&amp; binds tighter than ||, so the second test is Count == 0 together
		/// with no data rows.
		/// </summary>
		void ZkontrolujPrirazeni()
		{
			//pokracovat lze, je-li neco napárovano nebo je struktura prazdna
			if(ARRNaparovaneObj.Count > 0 || ARRNaparovaneObj.Count == 0 && flex.Rows.Count == 1)
			{
				wizardControl1.NextButton.Enabled = true;
			} 
			else
			{
				wizardControl1.NextButton.Enabled = false;
			}
		}
        #region udalosti flexu
        /// <summary>
        /// Column 2 button opens TreeViewKombo over dsTemp, rooted at the selected budget node, and
        /// applies the chosen target object to the row. The choice is applied only if that object
        /// is not paired to another row yet; otherwise nothing changes and no message appears.
        /// </summary>
        private void flex_CellButtonClick(object sender, RowColEventArgs e)
        {
            Nacitani = true;
            if (e.Col == 2)
            {
                ProObjekty = new TreeViewKombo(dsTemp, ((Uzel)rozpocetStromSkelet1.SelectedNode.Tag).KodRStrom);
                try
                {
                    DataRow dr = (DataRow)flex.Rows[e.Row].UserData;
                    // The dialog starts at the row's current target when it has one, else at the
                    // last place chosen.
                    if (dr["k_kod_IN"] is int) VybranaEtapa = (int)dr["k_kod_IN"];
                    if (VybranaEtapa > 0) ProObjekty.NastavSelect(VybranaEtapa);
                    ProObjekty.ShowDialog();

                    if (ProObjekty.kod_pro_select > 0)
                    {
                        VybranaEtapa = ProObjekty.kod_pro_select;
                    }
                    // kod_objektu > 0 means an object was chosen; it is looked up in ObjektyIn by
                    // k_kod.
                    if (ProObjekty.kod_objektu > 0)
                    {
                        // Grid row e.Row matches dsFlex row e.Row - 1 because of the header row.
                        DataRow droMojeText = dsFlex.Tables[0].Rows[e.Row - 1];
                        DataRow dr1 = dsTemp.Tables["ObjektyIn"].Select("k_kod=" + ProObjekty.kod_objektu)[0];
                        if (!ARRNaparovaneObj.Contains((int)dr1["kod"]))
                        {
                            ARRNaparovaneObj.Add((int)dr1["kod"]);
                            droMojeText["kod_IN"] = dr1["kod"];
                            droMojeText["k_kod_IN"] = dr1["k_kod"];
                            droMojeText["k_predch_IN"] = dr1["k_predch"];
                            droMojeText["znacka_IN"] = dr1["znacka"];
                            flex[e.Row, "znacka_IN"] = droMojeText["znacka_IN"];
                            flex[e.Row, "smaz"] = false;
                            ZkontrolujPrirazeni();
                        }

                    }

                }
                finally
                {
                    // The dialog is disposed even when applying the choice throws.
                    if (ProObjekty != null) ProObjekty.Dispose();
                }
            }
            Nacitani = false;
        }
        /// <summary>
        /// Handles edits of the not-paired checkbox in column 3, where the cell still holds its
        /// value before the edit. If that value is true the edit is cancelled, so a row gets paired
        /// again only through the button. If it is false, checking removes the pairing from
        /// ARRNaparovaneObj, clears the target columns and rechecks Next.
        /// </summary>
        private void flex_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            if (Nacitani) return;

            if (e.Col == 3)
            {
                if (flex[e.Row, e.Col] is bool)
                {
                    if (Convert.ToBoolean(flex[e.Row, e.Col]))
                    {
                        e.Cancel = true;
                        return;
                    }
                    DataRow drofleex = dsFlex.Tables[0].Rows[e.Row - 1];//radky flexu jsou posunute o radek hlavicky
                    if (ARRNaparovaneObj.Contains((int)drofleex["kod_IN"])) ARRNaparovaneObj.Remove((int)drofleex["kod_IN"]);
                    drofleex["kod_IN"] = System.DBNull.Value;
                    drofleex["k_kod_IN"] = System.DBNull.Value;
                    drofleex["k_predch_IN"] = System.DBNull.Value;
                    drofleex["znacka_IN"] = System.DBNull.Value;
                    flex[e.Row, "znacka_IN"] = System.DBNull.Value;
                    ZkontrolujPrirazeni();
                }
            }
        } 
        #endregion

        /// <summary>
        /// Dialog of the current button click; created per click and disposed after it.
        /// </summary>
        TreeViewKombo ProObjekty;
    }
}
