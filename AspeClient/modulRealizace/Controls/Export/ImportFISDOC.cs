/*
 * Imports one ISDOC invoice file into a construction variant through a two-page wizard. Loading
 * the form opens the file dialog. nactiDataProZobrazeni builds the table set, then streams the XML
 * through NacitamFAzXML and its section readers, which fill one f_faktury row plus partner rows
 * with negative keys. It then filters out closed and valorization invoices, pairs the parties with
 * the partner register and binds the grid. The user ticks invoices and sets missing partners
 * through cell buttons. Next checks partners and VAT status, strips the helper columns in
 * NahradHodnoty and saves, listing the server's messages on the second page. The newRow fields and
 * the single reader are shared by all parsers, and nacitase blocks grid row-change handling while
 * a load runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.IO.IsolatedStorage;

using C1.Win.C1FlexGrid;

using Crownwood.Magic.Controls;

using ICSharpCode.SharpZipLib.Zip;

using AspeClient.SdileneCtrls;
using AspeClient.modulAspe;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.pgs;
using AspeClient.modulRealizace;
using AspeSdilene;
using AspeServer.Interface;
using AspeSdilene.Enums;



        

namespace AspeClient.modulRealizace.Controls.Export
{
    /// <summary>
    /// Summary description for ImportFISDOC.
    /// </summary>
    public class ImportFISDOC : AspeBaseForm
    {
        #region Controls

        /// <summary>
        /// Has two pages: page 0 holds the file choice and the invoice grid, and page 1 holds the
        /// read-only save report. Next on page 0 runs every check and the save. SelectionChanged
        /// enables Finish only once page 1 is reached, so the user cannot finish before saving has
        /// run.
        /// </summary>
        private AspeClient.SdileneCtrls.Wizard.MyWizard wizardControl1;
        private WizardPage wizardPage1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// Bound to dvFA, so it shows only imported rows. Its column names are the f_faktury column
        /// names, and the code reads and writes cells by those names. Row 0 is the header, so grid
        /// row i is view row i-1. Writing a cell writes through to the bound data row.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid fg;
        private WizardPage wizardPage2;
        /// <summary>
        /// Receives the text lines returned by the save call. Each line is followed by a separator
        /// row of asterisks, so the user can tell the messages apart.
        /// </summary>
        private System.Windows.Forms.RichTextBox richTextBox1;

        private System.ComponentModel.Container components = null;
        private bool _provedRefreshStromu;
        private SdileneCtrls.Expander.AspePanel asPanelFaktZXML;
        private Button btnVse;
        private Button btnNic;
        private Panel groupBox1;
        /// <summary>
        /// Shows the chosen path. Empty text means no file is loaded: TextChanged then disables the
        /// grid, and cancelling the file dialog closes the whole form.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeButtonTextbox ucAutoLookSoubor;
        private Label label4;
        private Button btnInv;
        /// <summary>
        /// When true, invoices whose ID the server already knows are flagged in the grid. They are
        /// then kept from being ticked by edit, by cell buttons and by the select-all and invert
        /// buttons.
        /// </summary>
        private bool TELDAREL;
        /// <summary>
        /// Read directly by the grid captions, the edit lock on znacka, the ID recheck on Next and
        /// the column swap in NahradHodnoty. Each of these runs after nactiDataProZobrazeni has
        /// read VELNEVIO, so all of them see the value fetched for the current file.
        /// </summary>
        private bool velnevio;

        /// <summary>
        /// Reads the setting from the server on every get and mirrors it into velnevio. Code that
        /// reads the field directly sees false until this property has been read once.
        /// </summary>
        private bool VELNEVIO
        {
            get
            {
                // Only the first row of the first returned table is used. A value that is not a
                // bool, DBNull included, counts as false.
                DataSet ds = SdileneObjekty.ModulASPESpravce.VratGParam();
                velnevio = ds.Tables[0].Rows[0]["velnevio"] is bool ? System.Convert.ToBoolean(ds.Tables[0].Rows[0]["velnevio"]) : false;
                return velnevio;
            }
        }
        /// <summary>
        /// Read from the variant on every load. When true, the grid shows typ_teldarel_faze_ZP as a
        /// read-only column with a localized caption. Otherwise that column is hidden.
        /// </summary>
        private bool TELDAREL_EU_Fondy;
        SplitContainer splitContainer1;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Every temp-file cleanup first compares this field with DmsF8. For DmsF8 the
        /// isolated-storage file is kept and not deleted.
        /// </summary>
        private Transformace transformace;
        /// <summary>
        /// The company's own VAT-payer flag, read again on each load. When the company is the
        /// contractor, it is copied to dod_pl of each new invoice.
        /// </summary>
        private bool Platce_DPH;
        /// <summary>
        /// The company's role, fixed in the constructor. It decides whether the supplier block is
        /// parsed, whether the supplier columns show, and which VAT-status filters Next builds.
        /// </summary>
        private TYP_FIRMY typ_F;
        private bool BylMessageTELDAREL;
        /// <summary>
        /// True when the parent contract is a joint venture. It adds the typ_sdruzeni column, makes
        /// supplier pairing look in the sdruzeni_puv member table, and limits the supplier picker
        /// to venture members.
        /// </summary>
        private bool sdruzeni;
        
        


        #endregion

        #region Proměnné
        bool XC4;                                           //Jestli se importuje z formatu FIXCEL4
        bool XDC;                                           //Jestli se importuje z formatu FIXCEL dc
        bool ISDOC;                                         //Jestli se importuje z formatu ISDOC
        bool uzavirat_cerpani;                              //Jestli je uzavrano čerpaní
        DateTime dat_uzaverky;                             //Datum uzavreni čerpaní                                  

        #endregion



        /// <summary>
        /// Public, and set by whoever creates the form, not by the constructors. It must be
        /// assigned before the form loads: Load opens the file dialog, loading reads
        /// _hlavni.varianta, and saving reads _hlavni.kodVarianty.
        /// </summary>
        public modulRealizaceControl _hlavni;
        
        /// <summary>
        /// The target variant. It supplies the register lookups, the ID checks against the server
        /// and the key written into k_varianta of every invoice that is saved.
        /// </summary>
        IVarianta varianta;
        private ImodulRealizace modulRealizace;

        /// <summary>
        /// Rebuilt by SpolecneFunkce for each file. It holds f_faktury, its child tables, partneri,
        /// akt_varianta and sdruzeni_puv. It is set to null after a failed or rejected load, and
        /// Next tests for that before anything else.
        /// </summary>
        private DataSet dsFaktury;
        private DataTable dsSub;
        private DataTable dsPolozky;
        /// <summary>
        /// The same object as the partneri table of dsFaktury. The party readers add one row per
        /// party here, with negative kod values. ParovaniPartneru then matches these rows against
        /// the register by ID and ICO.
        /// </summary>
        private DataTable dtPartneri;
        private DataSet dsUtvary;

        /// <summary>
        /// Register snapshots loaded after parsing: partners with ICO and VAT flag, and
        /// bank-account partners. Pairing searches only these local copies.
        /// </summary>
        private DataSet dsVsechnyObjekty;
        private DataSet dsVsechnyPartneri;
        private DataSet dsVsechnyPartneriBU;
        private DataTable dsRozpisFa;
        private DataTable dsRozpisSplatek;
        
        /// <summary>
        /// Opened on NazevSouboru for a single load and closed in that load's finally block. Every
        /// section reader moves this same cursor forward, so each one must leave it on its
        /// container's end tag.
        /// </summary>
        XmlTextReader reader;
        /// <summary>
        /// Party rows being filled right now. The party readers write into them without passing
        /// them as parameters. Each reader clears its row at the start, so a new party never writes
        /// into the previous party's row.
        /// </summary>
        DataRow newRowPartneriDOD;
        DataRow newRowPartneriOBJ;
        /// <summary>
        /// The invoice row being filled. Every section reader writes into it, so NacitamFAzXML must
        /// create and add it before any section reader runs.
        /// </summary>
        DataRow newRowFaktury;
        DataRow newRowSubdodavky;
        DataRow newRowPolozkyFa;
        DataRow newRowRozpisFa;

        //Transformační zpusob
        int typ_obdobi_cerpani;
        Boolean prepocitavat_pozastavku;                           //Jestli se přepocitává pozastávka znovu ??
        Boolean NactiValorizaci;                            //jestli se načítají či nenačítaji valorizace
        int typ_valorizace;                                 //typ valorizace (hodnoty 1 až 4)
        int typ_obdobi_valorizace;
        private byte prepisDPH;

        private bool BylaZeme;                              //Jestli se v souboru nachazi podezřelé označeni země DPH (valorizace)

        private bool NacitamFA;

        private SpolecneFunkceImportFaZP SpolecneFunkce;

        private DataTable dt_akt_Varianta;
        int akt_pozastavka = -1;                        //typ zvolene pozastavky z grafickeho rozhrani uzivatele
        int akt_zapocitat = -1;

        int kod_faktury = -1;                           //kod aktualni faktury
        int typ_pozastavka = -1;                        //typ pozastavky u fa
        int akt_Zeme_DPH = -1;                          //aktuální země DPH
        string akt_Zeme = string.Empty;                 //aktuální země DPH - zkratka

        int typ_zapocitat = -1;                         //Jestli je faktura započítatelná do čerpaní nebo ne
        bool BylaZapocitatelnost = true;                //Jestli se na stavbě A v souboru nachází faktura s označením nezapočítatelné -> dotaz na import

        /// <summary>
        /// View over f_faktury with filter kod&lt;0, sorted by trid and then znacka. The grid is
        /// bound to it, and NahradHodnoty walks it by index in joint-venture mode, so its row order
        /// is the grid's row order.
        /// </summary>
        private DataView dvFA;
        DateTime DatumVystaveniMin;

        /// <summary>
        /// True from the start of each load to its end, and also before the first load. On the
        /// early-return paths of a load it stays true, so grid row changes stay cancelled until a
        /// later load completes.
        /// </summary>
        bool nacitase = true;
        bool bylastr;
        bool bylasplatka = true;
        /// <summary>
        /// Known invoice IDs keyed by kod: the server's IDs plus one entry for each imported row.
        /// KontrolaZnacek renames against this set. fg_AfterEdit keeps it matching the grid when a
        /// row is ticked, unticked or given a new ID.
        /// </summary>
        private DataSet dsZnacky;

        public ArrayList _KodyObjektu = new ArrayList();        // kody objektů

        /// <summary>
        /// The path the next load reads. It is set from the file dialog or, by srXML, to the temp
        /// file name. Every rejected load clears it.
        /// </summary>
        private string NazevSouboru = string.Empty;
        private Hashtable htObj = new Hashtable();
        private Hashtable htPolSub = new Hashtable();
        private string basePath = string.Empty;


        DataRow NewRowRozpisSplatek;
        ArrayList ChybyCteni = new ArrayList();
        /// <summary>
        /// Set during parsing when a TaxPointDate does not parse as given. From then on, each later
        /// TaxPointDate is read with month and day swapped. Both file pickers reset it before each
        /// load.
        /// </summary>
        Boolean JinyFormatDatumu = false; //kvůli poc cestě

        /// <summary>
        /// Joint-venture import mode. When true, only ticked joint invoices count as importable,
        /// their members are ticked through them on save, and the grid sort keeps each group
        /// together.
        /// </summary>
        private bool ImportSeSdruzenymyFA = false;

        private int kod_polozky = 0;
        private int Varianta_kod_R_Strom;
        
        /// <summary>
        /// Isolated-storage store and name of the temporary file written by srXML. Hotovo deletes
        /// that file only when both are set, and then clears both.
        /// </summary>
        IsolatedStorageFile TmpFile = null;
        string jmenoDocasSouboru = string.Empty;
        /// <summary>
        /// Comma-separated invoice IDs that the server reported as already known. Next shows them
        /// when no ticked invoice is left to import.
        /// </summary>
        private string hlaseni = string.Empty;
        #region ProcessMnemonic
        /// <summary>
        /// Because AspeMainForm uses it, we have to override
        /// it so we know at least *something* comes back from
        /// this form if ESC is pressed.
        /// </summary>
        protected override bool ProcessMnemonic( char charCode )
        {
            // Any exception from the base mnemonic handling is swallowed and treated as handled.
            try
            {
                return base.ProcessMnemonic( charCode );
            }
            catch
            {
                return true;
            }
        }
        #endregion

        #region Konstrukce a Destrukce
        public bool _ProvedRefreshStromu { get { return _provedRefreshStromu; } }

        public ImportFISDOC()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because it hooks an event of ucAutoLookSoubor,
            // which InitializeComponent creates.
            registruj();
        }

        private void registruj()
        {
            // After this, every change of the path text enables or disables the grid.
            ucAutoLookSoubor.AspeTextBox.TextChanged += new EventHandler(textBox1_TextChanged);            
        }
    

        /// <summary>
        /// Konstruktor pro importy M8, F8 ...   --> Pokud se dotkne generovani formu tak se zmenit i v konstruktoru s Refresh
        /// </summary>
        public ImportFISDOC(IVarianta varianta, ImodulRealizace modulRealizace)
        {
            InitializeComponent();
            registruj();

            ((WizardControl)wizardControl1).FinishButton.Enabled = false;
            this.varianta = varianta;
            this.modulRealizace = modulRealizace;
            wizardPage1.SubTitle = StringResource.GetString("strOption") + ": " + this.varianta.VratPopisDoStromu();

            // The role is read once here, and parsing, grid layout and the Next checks all use
            // this value.
            typ_F = RoleFirmy.TypFirmy();
            SpolecneFunkce = new SpolecneFunkceImportFaZP();
            SpolecneFunkce._varianta = varianta;

            // The variant's parent is treated as the contract. isnull turns a missing venture flag
            // into 0, which means not a joint venture.
            this.sdruzeni = Convert.ToBoolean(((IZakazka)this.varianta.Parent).VratVlastnost("isnull(sdruzeni,0) as sdruzeni"));
            ImportSeSdruzenymyFA = false;
            
            SpolecneFunkce.SpolecneFunkceImportFaZPParam(false, false, false);
           
        }

        

       

      

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null ) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportFISDOC));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.ucAutoLookSoubor = new AspeClient.SdileneCtrls.TextBoxs.AspeButtonTextbox();
            this.label4 = new System.Windows.Forms.Label();
            this.asPanelFaktZXML = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.btnInv = new System.Windows.Forms.Button();
            this.btnNic = new System.Windows.Forms.Button();
            this.btnVse = new System.Windows.Forms.Button();
            this.fg = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardControl1 = new AspeClient.SdileneCtrls.Wizard.MyWizard();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.asPanelFaktZXML.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTipTitle"));
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.asPanelFaktZXML);
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTipTitle"));
            this.toolTip.SetToolTipTitle(this.splitContainer1, resources.GetString("splitContainer1.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ucAutoLookSoubor);
            this.groupBox1.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.errorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // ucAutoLookSoubor
            // 
            this.ucAutoLookSoubor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSoubor.ButtonIcon = ((System.Drawing.Image)(resources.GetObject("ucAutoLookSoubor.ButtonIcon")));
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.ButtonClick += new System.EventHandler(this.button1_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // asPanelFaktZXML
            // 
            this.asPanelFaktZXML.BackColor = System.Drawing.Color.White;
            this.asPanelFaktZXML.Controls.Add(this.btnInv);
            this.asPanelFaktZXML.Controls.Add(this.btnNic);
            this.asPanelFaktZXML.Controls.Add(this.btnVse);
            this.asPanelFaktZXML.Controls.Add(this.fg);
            resources.ApplyResources(this.asPanelFaktZXML, "asPanelFaktZXML");
            this.asPanelFaktZXML.HeaderHeight = 24;
            this.asPanelFaktZXML.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelFaktZXML.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
            this.asPanelFaktZXML.Name = "asPanelFaktZXML";
            this.helpProvider.SetShowHelp(this.asPanelFaktZXML, ((bool)(resources.GetObject("asPanelFaktZXML.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelFaktZXML, resources.GetString("asPanelFaktZXML.ToolTipTitle"));
            // 
            // btnInv
            // 
            resources.ApplyResources(this.btnInv, "btnInv");
            this.btnInv.Name = "btnInv";
            this.helpProvider.SetShowHelp(this.btnInv, ((bool)(resources.GetObject("btnInv.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnInv, resources.GetString("btnInv.ToolTipTitle"));
            this.btnInv.Click += new System.EventHandler(this.btnInv_Click);
            // 
            // btnNic
            // 
            resources.ApplyResources(this.btnNic, "btnNic");
            this.btnNic.Name = "btnNic";
            this.helpProvider.SetShowHelp(this.btnNic, ((bool)(resources.GetObject("btnNic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnNic, resources.GetString("btnNic.ToolTipTitle"));
            this.btnNic.Click += new System.EventHandler(this.btnNic_Click);
            // 
            // btnVse
            // 
            resources.ApplyResources(this.btnVse, "btnVse");
            this.btnVse.Name = "btnVse";
            this.helpProvider.SetShowHelp(this.btnVse, ((bool)(resources.GetObject("btnVse.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnVse, resources.GetString("btnVse.ToolTipTitle"));
            this.btnVse.Click += new System.EventHandler(this.btnVse_Click);
            // 
            // fg
            // 
            resources.ApplyResources(this.fg, "fg");
            this.fg.BackColor = System.Drawing.SystemColors.Window;
            this.fg.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.fg.ExtendLastCol = true;
            this.fg.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.errorProvider.SetIconAlignment(this.fg, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("fg.IconAlignment"))));
            this.fg.Name = "fg";
            this.fg.Rows.Count = 1;
            this.fg.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.AbsoluteAlways;
            this.fg.ShowCursor = true;
            this.helpProvider.SetShowHelp(this.fg, ((bool)(resources.GetObject("fg.ShowHelp"))));
            this.fg.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fg.Styles"));
            this.toolTip.SetToolTipTitle(this.fg, resources.GetString("fg.ToolTipTitle"));
            this.fg.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fg_AfterRowColChange);
            this.fg.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_BeforeEdit);
            this.fg.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_AfterEdit);
            this.fg.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_CellButtonClick);
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.errorProvider.SetIconAlignment(this.wizardControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardControl1.IconAlignment"))));
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.modulRealizace.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.CloseClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.splitContainer1);
            this.wizardPage1.FullPage = false;
            this.errorProvider.SetIconAlignment(this.wizardPage1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage1.IconAlignment"))));
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.richTextBox1);
            this.wizardPage2.FullPage = false;
            this.errorProvider.SetIconAlignment(this.wizardPage2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage2.IconAlignment"))));
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.errorProvider.SetIconAlignment(this.richTextBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("richTextBox1.IconAlignment"))));
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // ImportFISDOC
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.Name = "ImportFISDOC";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ImportF8_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.asPanelFaktZXML.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        /// <summary>
        /// Otevře dialog pro výber XML souboru
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The filter is set on every call, so the dialog offers only .ISDOC files whichever
            // code path opened it.
            this.openFileDialog1.Filter = " ISDOC files (*.ISDOC)|*.ISDOC";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The previous temporary file is removed before a new file is chosen, except for
                // the DmsF8 transformation.
                if (this.transformace != Transformace.DmsF8) Hotovo();
                // Stored before loading, because nactiDataProZobrazeni opens the file named here
                // and not the dialog's own value.
                NazevSouboru = this.openFileDialog1.FileName;
                ((Control)ucAutoLookSoubor.AspeTextBox).Text = this.openFileDialog1.FileName;
                // Reset so that a day/month swap found in the previous file does not carry over
                // into this one.
                this.JinyFormatDatumu = false;
                nactiDataProZobrazeni();
            }
            else
            {
                // Cancelling while no file is loaded closes the whole form. This also happens on
                // first open from Load.
                if (ucAutoLookSoubor.Text == string.Empty) this.Close();
            }
        }

      
            

        #region Importující metody



        #region Metody Pro Cteni Z .XML
        /// <summary>
        /// Načítá dílčí faktury  z formátu .isdoc
        /// </summary>
        private void NacitamFAzXML(XmlTextReader reader)
        {
            // All numeric fields are set to 0 before the row is added, so the later running sums
            // (zbyva, eib, zaklad*) start from a number and not DBNull.
            newRowFaktury = this.dsFaktury.Tables["f_faktury"].NewRow();
            // Set first so that reverse charge defaults to none (0). A LocalReverseChargeCode
            // element met later raises it to 1.
            newRowFaktury["prenes_DPH"] = 0;//Neprenostna
            if (!reader.IsEmptyElement)
            { 
                // Stores the value of the node after the caller's first Read as a provisional
                // znacka. An ID element met later in the loop overwrites it.
                reader.Read(); newRowFaktury["znacka"] = reader.Value;
            }
            // New invoices start ticked. The IssueDate case can untick them again when they fall
            // into the closed period.
            newRowFaktury["vyber"] = true;
            // Imported rows get negative keys: the first is -1, the second -2. The grid view
            // filters on kod<0, and these keys tell unsaved rows apart from stored ones.
            newRowFaktury["kod"] = -(this.dsFaktury.Tables["f_faktury"].Rows.Count + 1);
            newRowFaktury["sleva_bez_valor"] = false;
            // Copies the variant's default retention type, which nactiDataProZobrazeni read from
            // akt_varianta before parsing began.
            newRowFaktury["typ_pozastavka"] = akt_pozastavka;
            newRowFaktury["zapocitatelne"] = true;
            if (typ_F == TYP_FIRMY.zhotovitel)
            {
                // For the contractor the company itself is the supplier, so its own VAT-payer flag
                // is used instead of one from the file.
                this.newRowFaktury["dod_pl"] = Platce_DPH;
            }
            
            

            newRowFaktury["valorizace"] = 0;
            newRowFaktury["valorizace_p"] = 0;
            newRowFaktury["sleva"] = 0; newRowFaktury["sleva_p"] = 0;
            newRowFaktury["pozastavka"] = 0; newRowFaktury["pozastavka_p"] = 0;
            
            newRowFaktury["nezaokrouhlovat_dph"] = 0;  //Defaultni hodnotou  je false takže je nezaokrouhlovat
            newRowFaktury["subd_int"] = 0;
            newRowFaktury["subd_ext"] = 0;
            newRowFaktury["sr"] = 0;
            newRowFaktury["zaklad1"] = newRowFaktury["cerpano_zaklad1"] = newRowFaktury["zaklad2"] = newRowFaktury["cerpano_zaklad2"] = newRowFaktury["zaklad3"] = newRowFaktury["cerpano_zaklad3"] = 0;
            newRowFaktury["zbyva"] = 0;
            newRowFaktury["eib"] = 0;
            // The row is added before the children are read. This makes Rows.Count include it, and
            // lets the TaxPointDate fallback convert this row together with earlier ones.
            this.dsFaktury.Tables["f_faktury"].Rows.Add(newRowFaktury);
            
            // typ_sdruzeni exists only for a joint venture. It is set after Add and defaults to
            // technical objects (0).
            if (sdruzeni) newRowFaktury["typ_sdruzeni"] = 0;
            string Hodnota = string.Empty;
            // The loop reads to the end of the file, so one file yields exactly one invoice row.
            // Unlisted elements are not skipped: the loop walks into them, so a listed name found
            // inside one of them is handled as well.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case "DocumentType":
                            reader.Read();
                            Hodnota = reader.Value.ToString().Trim();
                            // typ_zadani is set to 1 for every invoice that carries a DocumentType
                            // element, whatever that element holds.
                            newRowFaktury["typ_zadani"] = 1;
                            // DocumentType 4 and 5 are treated as advance invoices. Every other
                            // value, including an empty one, is a normal invoice.
                            if (Hodnota == "4" || Hodnota == "5")
                            {
                                newRowFaktury["zalohova_f"] = 1;
                            }
                            else
                            {
                                newRowFaktury["zalohova_f"] = 0;
                            }
                            break; 
                        case "ID":
                            reader.Read();
                            Hodnota = reader.Value;
                            newRowFaktury["znacka"] = Hodnota;
                            break;
                        case "IssueDate"://Datum vystaveni
                            reader.Read();
                            Hodnota = reader.Value;
                            // Both the print date and the issue date get the same parsed value.
                            newRowFaktury["vystaveni_tisk"] = newRowFaktury["vystaveni"] = SpolecneFunkce.Str2DateTime(Hodnota);

                           
                            //nastavení Mesice a Roku kdyz nemaji hodnotu
                            if (newRowFaktury["vystaveni"].ToString().Trim() != "")
                            {
                                DateTime dt = Convert.ToDateTime(newRowFaktury["vystaveni"]);
                                // The month is zero-padded to two digits, so March gives mesic
                                // "03" and fa_obd "03/" plus the year.
                                string  mesic = dt.Month < 10 ? "0" + dt.Month.ToString() : dt.Month.ToString();
                                string rok = dt.Year.ToString();
                                // mesic and rok are written together when either is missing, so
                                // they always come from the same date. Example: an issue date in
                                // March of a given year gives mesic "03" and that year in rok.
                                if (newRowFaktury["mesic"].ToString().Trim() == "" || newRowFaktury["rok"].ToString().Trim() == "")
                                {
                                   
                                    newRowFaktury["mesic"] = mesic;
                                    newRowFaktury["rok"] = rok;
                                }
                                // fa_obd is filled only when empty or a bare "/". A value that is
                                // already set is kept.
                                if (newRowFaktury["fa_obd"].ToString().Trim() == "" || newRowFaktury["fa_obd"].ToString().Trim() == "/")
                                {
                                    newRowFaktury["fa_obd"] = mesic + "/" + rok;
                                }
                            }

                            // Invoices issued on or before the drawing closing date start
                            // unticked. If closing is enforced, they are later removed altogether.
                            if (Convert.ToDateTime(newRowFaktury["vystaveni"]).Date <= this.dat_uzaverky.Date)
                            {
                                newRowFaktury["vyber"] = false;
                            }
                            else if (DatumVystaveniMin != null)
                            {
                                if (DatumVystaveniMin.Date < Convert.ToDateTime(newRowFaktury["vystaveni"]).Date)
                                {
                                    DatumVystaveniMin = Convert.ToDateTime(newRowFaktury["vystaveni"]).Date;
                                }
                            }
                            
                            break;
                        //Datum zdanitelneho plneni
                        case "TaxPointDate":
                            // An empty TaxPointDate element leaves zdan_obd unset.
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                string DatZdanitelnehoPlneni = reader.Value;
                                if (!JinyFormatDatumu)
                                {
                                    newRowFaktury["zdan_obd"] = SpolecneFunkce.Str2DateTime(DatZdanitelnehoPlneni);
                                }
                                else
                                {
                                    DatZdanitelnehoPlneni = SpolecneFunkce.PrehodMesicDenvDatumu(DatZdanitelnehoPlneni);
                                    newRowFaktury["zdan_obd"] = SpolecneFunkce.Str2DateTime(DatZdanitelnehoPlneni);
                                }                            

                                //jesltli validator nenasel chybu (Netreba akutální verze validatoru)
                                if (newRowFaktury["zdan_obd"] == DBNull.Value && DatZdanitelnehoPlneni != string.Empty && !JinyFormatDatumu)
                                {
                                    // On the first failure the whole file switches to swapped
                                    // mode. Rows already loaded are converted again, and this
                                    // value is retried swapped. A failure after the switch is not
                                    // retried, because the condition needs the mode to be off.
                                    JinyFormatDatumu = true;
                                    dsFaktury = SpolecneFunkce.KOnvertujNacteneFormatyFa(dsFaktury);
                                    DatZdanitelnehoPlneni = SpolecneFunkce.PrehodMesicDenvDatumu(DatZdanitelnehoPlneni);
                                    newRowFaktury["zdan_obd"] = SpolecneFunkce.Str2DateTime(DatZdanitelnehoPlneni);
                                }
                            }
                            break;
                        case "AccountingSupplierParty":
                            // The supplier block is parsed only when the company is not the
                            // contractor. For a contractor the supplier is the company itself, so
                            // the block is skipped.
                            if (typ_F != TYP_FIRMY.zhotovitel)
                            {
                                NactiDodavatele(reader);
                            }
                            else
                            {
                                // Necti must not get an empty element, see its note.
                                if (!reader.IsEmptyElement)
                                {
                                    Necti(reader);
                                }
                            }
                            break;
                        case "LocalReverseChargeCode":
                            // Any presence of this element marks the invoice as reverse charge
                            // (1), whatever its content. The grid maps 0, 1 and 2 to text.
                            newRowFaktury["prenes_DPH"] = 1;//PRenos je true
                            break;
                        // These blocks are consumed whole by Necti, so names such as ID inside
                        // them never reach this loop's cases. Empty ones are left alone, because
                        // Necti on an empty element would walk on into the following sibling.
                        case "SellerSupplierParty":
                        case "BuyerCustomerParty":
                        case "OrderReferences":
                        case "DeliveryNoteReferences":
                        case "OriginalDocumentReferences":
                        case "ContractReferences":
                        case "Delivery":
                        case "InvoiceLines":
                        case "InvoiceLine":
                        case "NonTaxedDeposits":
                        case "SupplementsList":
                        case "TaxedDeposits":
                        case "Extensions":
                            if (!reader.IsEmptyElement)
                            {
                                Necti(reader);
                            }
                            break;
                        // The PaymentMeans block is read without an empty check, and only its
                        // Details children are used.
                        case "PaymentMeans":
                            NactiPlatbu(reader);
                            break;
                        case "AccountingCustomerParty":
                            NactiInvestora(reader);
                            break;
                        case "TaxTotal":
                            NacteniCastekFA(reader);
                            break;
                        case "LegalMonetaryTotal":
                            // When this block comes after TaxTotal in the file, PayableAmount
                            // replaces the zbyva and eib sums that the TaxTotal subtotals built.
                            NactiZBYVA(reader);
                            break;
                        default:
                       
                            break;
                    }


                }

                
                
            }
            
            //duležitý dopočty
            if (GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaloha"]) != 0)
            {
                // Example: zaloha 500 with celkem 2000 gives zaloha_p 25. Celkem is the sum of all
                // TaxInclusiveAmount values read. An invoice without an advance never gets
                // zaloha_p set.
                newRowFaktury["zaloha_p"] = (GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaloha"]) / GlobalObj.VratJakoDecimalIDBnull((newRowFaktury["celkem"])) * 100);
            }
        }
      

        private void NactiPlatbu(XmlTextReader reader)
        {
            #region autonome data
            // Only Details children are read. Other names are entered and passed over. If there
            // are several Details blocks, each one overwrites the due date and variable symbol set
            // by the one before.
            string Hodnota = string.Empty;
            int depth = reader.Depth;
            while (_nactiDalsi(reader, depth))
            {
                switch (reader.LocalName)
                {
                    case "Details":
                        NactiUdajePlatby(reader);
                        break;
                }
            }
            #endregion
        }

        /// <summary>
        /// Načte datum splatnosti a variabilní symbol
        /// </summary>
        private void NactiUdajePlatby(XmlTextReader reader)
        {
            int depth = reader.Depth;
            while (_nactiDalsi(reader, depth))
            {
                switch (reader.LocalName)
                {
                    case "PaymentDueDate"://Datum splatnosti
                        reader.Read();
                        // Read moves onto the node inside the element, which is normally its text.
                        // The due date goes through the same converter as the other dates.
                        newRowFaktury["splatnost"] = SpolecneFunkce.Str2DateTime(reader.Value);
                        break;
                    case "VariableSymbol":
                        reader.Read();
                        newRowFaktury["var_symbol"] = reader.Value.ToString().Trim();
                        break;
                }
            }
        }

        /// <summary>
        /// Načte částku k úhradě
        /// </summary>
        private void NactiZBYVA(XmlTextReader reader)
        {
            int depth = reader.Depth;
            while (_nactiDalsi(reader, depth))
            {
                switch (reader.LocalName)
                {
                    case "PayableAmount":
                        reader.Read();
                        // Both columns are overwritten, not added to, so this single value becomes
                        // the payable amount of the invoice.
                        newRowFaktury["eib"] = newRowFaktury["zbyva"] = GlobalObj.VratJakoDecimalIDBnull(SpolecneFunkce.Str2Decimal(reader.Value));
                        break;
                }
            }
        }

        /// <summary>
        /// Někdy se dostaneme k uzlům které nepotřebujeme načítat.  Čteme je a hledáme jejich konec
        /// </summary>
        /// <param name="reader"></param>
        private void Necti(XmlTextReader reader)
        {
            // The depth must be taken before any Read. After Read the reader is one level deeper
            // and the loop would stop too early.
            int depth = reader.Depth;
            do
            {
            } while (_nactiDalsi(reader, depth));
        }

        /// <summary>
        /// Posouvá index na další cestu v uzlu
        /// </summary>
        /// <param name="xRead"></param>
        /// <returns></returns>
        private bool _nactiDalsi(XmlTextReader xRead, int hloubka)
        {
            // A non-empty start element has to be entered first. Otherwise the loop below would
            // stop on it at once when its depth equals hloubka.
            if (xRead.IsStartElement()) // Pokud jsme zalezli do uzlu
                xRead.Read(); // Vcházime dovnitř jeho uzlu

            // Empty elements are skipped like end tags, so a case label never sees an empty
            // element through this loop. Only Necti and the first element can still be empty.
            while (!xRead.EOF && (xRead.IsEmptyElement || !xRead.IsStartElement())) // Pokud se cursor nachazi v konci
            {
                // A non-start node at depth hloubka is the container's own end tag. The walk is
                // over, and the cursor rests on that end tag, so the caller's next Read moves past
                // the container.
                if (xRead.Depth == hloubka) return false; // Pokud jsme se dostali na zacatek uzlu ktery tento nahledl
                xRead.Read(); // posuneme se do dalsiho uzlu
            } // takze dalsi while zacne nahledat jestli nevstupujeme hlouběji a jestli opět neni uzel prázdný
            // IsStartElement first calls MoveToContent, so whitespace and comments are passed
            // over. True leaves the cursor on a non-empty start element inside the container.
            // Names the caller's switch ignores are entered on the next call, so handled names are
            // found at any depth.
            return !xRead.EOF; // Pokud je true tak v dalsim cyklu skoncim
        }



        /// <summary>
        /// Čítaci metoda pro nacitani citacich tabulek
        /// </summary>
        /// <param name="reader"></param>
        private void NacteniCastekFA(XmlTextReader reader)
        {
            #region citaci tabulky
            string Hodnota = string.Empty;
            // Slots are handed out from 3 downward. Example: two subtotals fill slot 3 and then
            // slot 2. A fourth subtotal gets slot 0, which matches no case, so its rate, base and
            // VAT are not stored, while its TaxInclusiveAmount and advances still count.
            int typSazby = 3;
            int depth = reader.Depth;
            while (_nactiDalsi(reader, depth))
            {
                switch (reader.LocalName)
                {
                    case "TaxSubTotal":
                        NacteniCastekPodleSazeb(reader, typSazby);
                        // Decremented after every subtotal, so slot order follows document order
                        // and not the rate value.
                        typSazby--;
                        break;
                }
            }
            #endregion
        }

        private void NacteniCastekPodleSazeb(XmlTextReader reader, int typSazby)
        {
            #region citaci tabulky
            string Hodnota = string.Empty;

            // typSazby is a copy of the caller's value, so lowering it here does not change the
            // caller's count of subtotals.
            int depth = reader.Depth;
            // Holds the advance amount from this subtotal only. The Percent case reads it to tell
            // whether this rate carries an advance.
            decimal zaloha = 0;
            while (_nactiDalsi(reader, depth))
            {
                switch (reader.LocalName)
                {
                    case "Percent"://Sazba
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            switch (typSazby)
                            {
                                case 1:
                                    newRowFaktury["sazba1"] = GlobalObj.VratJakoDecimalIDBnull(SpolecneFunkce.Str2Decimal(reader.Value));
                                    // typ_sazby_zaloha is stored zero-based: slot 1 is stored as 0
                                    // and slot 3 as 2. It is set only if
                                    // AlreadyClaimedTaxableAmount came earlier in this subtotal.
                                    if (zaloha != 0) newRowFaktury["typ_sazby_zaloha"] = typSazby - 1;
                                    break;
                                case 2:
                                    newRowFaktury["sazba2"] = GlobalObj.VratJakoDecimalIDBnull(SpolecneFunkce.Str2Decimal(reader.Value));
                                    if (zaloha != 0) newRowFaktury["typ_sazby_zaloha"] = typSazby - 1;
                                    break;
                                case 3:
                                    newRowFaktury["sazba3"] = GlobalObj.VratJakoDecimalIDBnull(SpolecneFunkce.Str2Decimal(reader.Value));
                                    if (zaloha != 0) newRowFaktury["typ_sazby_zaloha"] = typSazby - 1;
                                    break;
                            }
                            // Lowers only this call's slot number. A base or VAT that comes after
                            // Percent inside the same subtotal is therefore stored in the next
                            // lower slot.
                            typSazby--;
                        }
                        break;
                    // zbyva and eib start at 0 and are built up per subtotal. Bases and VAT are
                    // added, and advances already claimed and their VAT are subtracted. Example:
                    // base 1000 and VAT 210 with no advance give zbyva 1210.
                    case "TaxableAmount"://Základ
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            switch (typSazby)
                            {
                                case 1:
                                    newRowFaktury["zaklad1"] = newRowFaktury["cerpano_zaklad1"] = GlobalObj.VratJakoDecimalIDBnull(SpolecneFunkce.Str2Decimal(reader.Value));
                                    newRowFaktury["zbyva"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zbyva"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]);
                                    newRowFaktury["eib"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["eib"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]);
                                    break;
                                case 2:
                                    newRowFaktury["zaklad2"] = newRowFaktury["cerpano_zaklad2"] = GlobalObj.VratJakoDecimalIDBnull(SpolecneFunkce.Str2Decimal(reader.Value));
                                    newRowFaktury["zbyva"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zbyva"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]);
                                    newRowFaktury["eib"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["eib"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]);
                                    break;
                                case 3:
                                    newRowFaktury["zaklad3"] = newRowFaktury["cerpano_zaklad3"] = GlobalObj.VratJakoDecimalIDBnull(SpolecneFunkce.Str2Decimal(reader.Value));
                                    newRowFaktury["zbyva"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zbyva"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"]);
                                    newRowFaktury["eib"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["eib"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"]);
                                    break;
                            }
                        }
                        else
                        {
                            // An empty base still sets the slot's base to 0, and the running zbyva
                            // and eib sums are left unchanged.
                            switch (typSazby)
                            {
                                case 1:
                                    newRowFaktury["zaklad1"] = newRowFaktury["cerpano_zaklad1"] = 0;
                                    break;
                                case 2:
                                    newRowFaktury["zaklad2"] = newRowFaktury["cerpano_zaklad2"] = 0;
                                    break;
                                case 3:
                                    newRowFaktury["zaklad3"] = newRowFaktury["cerpano_zaklad3"] = 0;
                                    break;
                            }
                        }
                        break;
                    case "TaxInclusiveAmount": //cena vcetne DPH
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            // TaxInclusiveAmount is not split into slots. It is added to a single
                            // total across all subtotals.
                            newRowFaktury["Celkem"] = (GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["Celkem"]) + GlobalObj.VratJakoDecimalIDBnull(SpolecneFunkce.Str2Decimal(reader.Value)));
                        }
                       break;
                    case "AlreadyClaimedTaxableAmount":
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            // The invoice column is a running sum over all subtotals. The local
                            // zaloha is then narrowed to this element's own value when that value
                            // is nonzero.
                            newRowFaktury["zaloha"] = zaloha = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaloha"]) + GlobalObj.VratJakoDecimalIDBnull(SpolecneFunkce.Str2Decimal(reader.Value));
                            if (GlobalObj.VratJakoDecimalIDBnull(SpolecneFunkce.Str2Decimal(reader.Value)) != 0) zaloha = GlobalObj.VratJakoDecimalIDBnull(SpolecneFunkce.Str2Decimal(reader.Value));
                            // Example with one subtotal: base 1000, VAT 210, claimed base 200 and
                            // claimed VAT 42 leave zbyva and eib at 1000 + 210 - 200 - 42 = 968.
                            newRowFaktury["zbyva"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zbyva"]) - GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaloha"]);
                            newRowFaktury["eib"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["eib"]) - GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaloha"]);
                        }
                        break;
                    case "AlreadyClaimedTaxAmount":
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            // dph_zaloha is a running sum over subtotals, kept the same way as
                            // zaloha.
                            newRowFaktury["dph_zaloha"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph_zaloha"]) + GlobalObj.VratJakoDecimalIDBnull(SpolecneFunkce.Str2Decimal(reader.Value));
                            newRowFaktury["zbyva"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zbyva"]) - GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph_zaloha"]);
                            newRowFaktury["eib"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["eib"]) - GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph_zaloha"]);
                        }
                        break;
                    // VAT per slot is added to the running payable amounts in the same way as the
                    // base.
                    case "TaxAmount":
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            switch (typSazby)
                            {
                                case 1:
                                    newRowFaktury["dph1"] = GlobalObj.VratJakoDecimalIDBnull(SpolecneFunkce.Str2Decimal(reader.Value));
                                    newRowFaktury["zbyva"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zbyva"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph1"]);
                                    newRowFaktury["eib"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["eib"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph1"]);
                                    break;
                                case 2:
                                    newRowFaktury["dph2"] = GlobalObj.VratJakoDecimalIDBnull(SpolecneFunkce.Str2Decimal(reader.Value));
                                    newRowFaktury["zbyva"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zbyva"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph2"]);
                                    newRowFaktury["eib"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["eib"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph2"]);
                                    break;
                                case 3:
                                    newRowFaktury["dph3"] = GlobalObj.VratJakoDecimalIDBnull(SpolecneFunkce.Str2Decimal(reader.Value));
                                    newRowFaktury["zbyva"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zbyva"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph3"]);
                                    newRowFaktury["eib"] = GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["eib"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph3"]);
                                    break;
                            }
                        }
                        else
                        {
                            switch (typSazby)
                            {
                                case 1:
                                    // An empty TaxAmount sets that slot's VAT to 0 and does not
                                    // touch the running sums.
                                    newRowFaktury["dph1"] = 0;
                                    break;
                                case 2:
                                    newRowFaktury["dph2"] = 0;
                                    break;
                                case 3:
                                    newRowFaktury["dph3"] = 0;
                                    break;
                            }
                        }
                        break;
                }
            }
            #endregion
        }


      

        private void NactiDodavatele(XmlTextReader reader)
        {
            // Fills supplier partner rows from AccountingSupplierParty and links the invoice to
            // them. UserID, or failing that the first ID, creates the row. Every other field
            // writes into the row created that way.
            newRowPartneriDOD = null;
            string Hodnota = string.Empty;
            int depth = reader.Depth; //hloubka vnoření
            while (_nactiDalsi(reader, depth)) //nacteni dalsího
            {
                switch (reader.LocalName)
                {
                    case "UserID":
                        // Each UserID starts a fresh partner row. Following Name, ID and address
                        // fields belong to that row until the next UserID.
                        newRowPartneriDOD = this.dtPartneri.NewRow();
                        if (!reader.IsEmptyElement)
                        {
                            // The supplier ID is written to both the invoice's dodavatel and the
                            // partner's znacka. ParovaniPartneru later uses this to find the
                            // partner again.
                            reader.Read(); newRowFaktury["dodavatel"] = newRowPartneriDOD["znacka"] = reader.Value;
                        }
                        else newRowFaktury["dodavatel"] = newRowPartneriDOD["znacka"] = String.Empty;
                        // Partner keys are negative in the same way as invoice keys, so they
                        // cannot clash with stored partners.
                        newRowPartneriDOD["kod"] = -(this.dtPartneri.Rows.Count + 1);
                        newRowPartneriDOD["pl_dph"] = 0;
                        this.dtPartneri.Rows.Add(newRowPartneriDOD);
                        break;
                    case "Name":
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read(); newRowPartneriDOD["nazev"] = reader.Value;
                        }//Nazev Firmy
                        break;
                    case "ID":
                        // The row field is cleared when each party starts, so only a null check
                        // decides whether ID starts a row.
                        if (newRowPartneriDOD == null)
                        {
                            newRowPartneriDOD = this.dtPartneri.NewRow();
                            newRowFaktury["dodavatel"] = newRowPartneriDOD["znacka"] = String.Empty;
                            newRowPartneriDOD["kod"] = -(dtPartneri.Rows.Count + 1);
                            newRowPartneriDOD["pl_dph"] = 0;
                            this.dtPartneri.Rows.Add(newRowPartneriDOD);
                        }
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read(); newRowPartneriDOD["ico"] = reader.Value.ToString().Trim();

                            //Vyplneni id_dodavatel a id_dodavatel nahrada kdyz se ulozi FA
                            DataRow[] rty = dsFaktury.Tables["partneri"].Select("znacka = '" + newRowFaktury["dodavatel"].ToString().TrimEnd(null) + "'");


                        
                            for (int j = 0; j < rty.Length; j++)
                            {
                                DataRow qwe = rty[j];

                                // The display text joins the ID and the trimmed ICO. Example: ID
                                // "ABC" with ICO "123" gives "ABC - IČO 123". When several rows
                                // match, the last one wins.
                                newRowFaktury["dodavatel_ico"] = qwe["znacka"] + " - IČO " + qwe["ico"].ToString().Trim();
                                newRowFaktury["k_dodavatel"] = qwe["kod"];
                                // dod_pl copies pl_dph as it stands at this moment. A TaxScheme
                                // read later in the block updates only the partner row, not the
                                // invoice.
                                newRowFaktury["dod_pl"] = qwe["pl_dph"];
                            }
                        }//ico
                           
                        break;
                    case "CompanyID":
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read(); newRowPartneriDOD["dic"] = reader.Value.ToString().Trim();
                        }//dic
                        break;
                    case "TaxScheme"://platce DPH
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            /*
                             * VAT    //Pplatce dph
                             * LCD   //Dosud nezaregistrovany plátce
                             */
                            if (reader.Value.ToString().Trim() == "VAT")
                            {
                                // Only the exact text VAT marks a payer. Any other value counts as
                                // not a payer.
                                newRowPartneriDOD["pl_dph"] = 1;
                            }
                            else
                            {
                                newRowPartneriDOD["pl_dph"] = 0;
                            }
                        }
                       
                        break;
                    case "StreetName":
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriDOD["ulice"] = reader.Value.ToString().Trim();
                        }//StreetName
                        break;
                    case "BuildingNumber":
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            // The building number is appended to the street with a space. This
                            // relies on StreetName coming first in the document.
                            newRowPartneriDOD["ulice"] = newRowPartneriDOD["ulice"] + " " + reader.Value.ToString().Trim();
                        }//StreetName
                        break;
                    case "CityName"://CityName
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriDOD["mesto"] = reader.Value.ToString().Trim();
                        }
                        break;
                    case "PostalZone"://PSC
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriDOD["psc"] = reader.Value.ToString().Trim();
                        }
                        break;
                    case "Telephone"://Telefon
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriDOD["telefon"] = reader.Value.ToString().Trim();
                        }
                        break;
                    case "ElectronicMail"://Email
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriDOD["e_mail"] = reader.Value.ToString().Trim();
                        }
                        break;
                    case "RegisterKeptAt"://Register
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriDOD["registr1"] = reader.Value.ToString().Trim();
                        }
                        break;
                    case "RegisterFileRef":
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            // The register text is built in document order: court, then file
                            // reference, then date, separated by spaces.
                            newRowPartneriDOD["registr1"] = newRowPartneriDOD["registr1"] + " " + reader.Value.ToString().Trim();
                        }
                        break;
                    case "RegisterDate":
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriDOD["registr1"] = newRowPartneriDOD["registr1"] + " " + reader.Value.ToString().Trim();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Zkontroluje, zda mají vybrané faktury přiřazeného dodavatele a investora
        /// </summary>
        /// <param name="ds"></param>
        private bool NejsouPrirInvestory(DataSet ds)
        {

           
            // Shows one message and returns true at the first problem, so the user is told about
            // one missing partner at a time. Unticked invoices are ignored. Outside a joint
            // venture only the investor is required. Inside one, suppliers are checked first and
            // then investors, each time for a joint invoice's members before the invoice itself.
            foreach (DataRow row in dsFaktury.Tables["f_faktury"].Rows)
            {
                if (this.sdruzeni)
                {
                    if (row["vyber"] is bool && (bool)row["vyber"] && row["fa_sdruzeni"] is bool && (bool)row["fa_sdruzeni"])
                    {
                        // Members are found through k_fa_sdruzeni equal to the joint invoice's
                        // kod. This works because both are the negative keys handed out during
                        // import.
                        foreach (DataRow row_sdr in ds.Tables["f_faktury"].Select("fa_sdruzeni = 0 and k_fa_sdruzeni = " + row["kod"].ToString()))
                        {
                            if (GlobalObj.VratJakoIntIDBnull(row_sdr["k_dodavatel"]) <= 0)
                            {
                                MessageBox.Show("Na faktuře není přiřazený dodavatel", "Aspe", MessageBoxButtons.OK);
                                return true;
                            }
                        }
                    }



                    if (GlobalObj.VratJakoIntIDBnull(row["k_dodavatel"]) <= 0)
                    {
                        if (row["vyber"] is bool && (bool)row["vyber"])
                        {
                            MessageBox.Show("Na faktuře není přiřazený dodavatel", "Aspe", MessageBoxButtons.OK);
                            return true;
                        }
                    }


                    if (row["vyber"] is bool && (bool)row["vyber"] && row["fa_sdruzeni"] is bool && (bool)row["fa_sdruzeni"])
                    {
                        foreach (DataRow row_sdr in ds.Tables["f_faktury"].Select("fa_sdruzeni = 0 and k_fa_sdruzeni = " + row["kod"].ToString()))
                        {
                            if (GlobalObj.VratJakoIntIDBnull(row_sdr["k_investor"]) <= 0)
                            {
                                MessageBox.Show("Na faktuře není přiřazený investor", "Aspe", MessageBoxButtons.OK);
                                return true;
                            }
                        }
                    }

                    if (GlobalObj.VratJakoIntIDBnull(row["k_investor"]) <= 0)
                    {
                        if (row["vyber"] is bool && (bool)row["vyber"])
                        {
                            MessageBox.Show("Na faktuře není přiřazený investor", "Aspe", MessageBoxButtons.OK);
                            return true;
                        }
                    }





                }
                else
                {
                    if (GlobalObj.VratJakoIntIDBnull(row["k_investor"]) <= 0)
                    {
                        if (row["vyber"] is bool && (bool)row["vyber"])
                        {
                            MessageBox.Show("Na faktuře není přiřazený investor", "Aspe", MessageBoxButtons.OK);
                            return true;
                        }
                    }
                }
            
            
            
            
            }
            return false;

        }
       
        private bool JeCoImportovat(DataSet ds)
        {
            // Stops at the first ticked row. In joint-venture mode only ticked joint invoices
            // count, because their members are ticked through them in NahradHodnoty. The casts
            // expect vyber to hold a bool.
            foreach (DataRow row in ds.Tables["f_faktury"].Rows)
            {
                if (this.ImportSeSdruzenymyFA)
                {
                    if ((bool)row["fa_sdruzeni"] && (bool)row["vyber"])
                    {
                        return true;
                    }
                }
                else
                {
                    if ((bool)row["vyber"])
                    {
                        return true;
                    }
                }
                
            }
            return false;
        }


       

        private void NactiInvestora(XmlTextReader reader)
        {
            // Mirrors NactiDodavatele for AccountingCustomerParty. Each UserID, or failing that
            // the first ID, opens a partner row. The invoice's investor, investor_ico, k_investor
            // and inv_pl are set from matching rows of partneri.
            newRowPartneriOBJ = null;
            string Hodnota = string.Empty;
            int depth = reader.Depth; //hloubka vnoření
            while (_nactiDalsi(reader, depth)) //nacteni dalsího
            {
                switch (reader.LocalName)
                {
                    case "UserID":
                        newRowPartneriOBJ = this.dtPartneri.NewRow();
                        if (!reader.IsEmptyElement)
                        {
                            // investor is set only from a non-empty UserID. With an empty one the
                            // invoice's investor stays unset, and ParovaniPartneru then skips this
                            // invoice's investor.
                            reader.Read(); newRowPartneriOBJ["znacka"] = reader.Value; newRowFaktury["investor"] = reader.Value;
                        }
                        else newRowPartneriOBJ["znacka"] = string.Empty;
                        newRowPartneriOBJ["kod"] = -(this.dtPartneri.Rows.Count + 1);
                        newRowPartneriOBJ["pl_dph"] = 0;
                        this.dtPartneri.Rows.Add(newRowPartneriOBJ);
                        break;
                    case "Name":
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriOBJ["nazev"] = reader.Value;
                        }//Nazev Firmy
                        break;
                    case "ID":
                        if (newRowPartneriOBJ == null)
                        {
                            newRowPartneriOBJ = this.dtPartneri.NewRow();
                            newRowPartneriOBJ["znacka"] = string.Empty; newRowFaktury["investor"] = string.Empty;
                            newRowPartneriOBJ["kod"] = -(this.dtPartneri.Rows.Count + 1);
                            newRowPartneriOBJ["pl_dph"] = 0;
                            this.dtPartneri.Rows.Add(newRowPartneriOBJ);
                        }
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read(); newRowPartneriOBJ["ico"] = reader.Value.ToString().Trim();

                            //Vyplneni id_dodavatel a id_dodavatel nahrada kdyz se ulozi FA
                            DataRow[] rty = dsFaktury.Tables["partneri"].Select("znacka = '" + newRowFaktury["investor"].ToString().TrimEnd(null) + "'");

                        
                            for (int j = 0; j < rty.Length; j++)
                            {
                                DataRow qwe = rty[j];

                                newRowFaktury["investor_ico"] = qwe["znacka"] + " - IČO " + qwe["ico"].ToString().Trim();
                                // As with the supplier, when only imported rows match, k_investor
                                // holds a partner row's negative import key. Next treats that key
                                // as unassigned until pairing replaces it.
                                newRowFaktury["k_investor"] = qwe["kod"];
                                newRowFaktury["inv_pl"] = qwe["pl_dph"];
                            }
                        }//ico
                        break;
                    case "CompanyID":
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read(); newRowPartneriOBJ["dic"] = reader.Value.ToString().Trim();
                        }//dic
                        break;
                    case "TaxScheme"://platce DPH
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            /*
                             * VAT    //Pplatce dph
                             * LCD   //Dosud nezaregistrovany plátce
                             */
                            if (reader.Value.ToString().Trim() == "VAT")
                            {
                                newRowPartneriOBJ["pl_dph"] = 1;
                            }
                            else
                            {
                                newRowPartneriOBJ["pl_dph"] = 0;
                            }
                        }
                        break;
                    case "StreetName":
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriOBJ["ulice"] = reader.Value.ToString().Trim();
                        }//StreetName
                        break;
                    case "BuildingNumber":
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriOBJ["ulice"] = newRowPartneriOBJ["ulice"] + " " + reader.Value.ToString().Trim();
                        }//StreetName
                        break;
                    case "CityName"://CityName
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriOBJ["mesto"] = reader.Value.ToString().Trim();
                        }
                        break;
                    case "PostalZone"://PSC
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriOBJ["psc"] = reader.Value.ToString().Trim();
                        }
                        break;
                    case "Telephone"://Telefon
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriOBJ["telefon"] = reader.Value.ToString().Trim();
                        }
                        break;
                    case "ElectronicMail"://Email
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriOBJ["e_mail"] = reader.Value.ToString().Trim();
                        }
                        break;
                    case "RegisterKeptAt"://Register
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriOBJ["registr1"] = reader.Value.ToString().Trim();
                        }
                        break;
                    case "RegisterFileRef":
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriOBJ["registr1"] = newRowPartneriOBJ["registr1"] + " " + reader.Value.ToString().Trim();
                        }
                        break;
                    case "RegisterDate":
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            newRowPartneriOBJ["registr1"] = newRowPartneriOBJ["registr1"] + " " + reader.Value.ToString().Trim();
                        }
                        break;
                }
            }
        }
        #endregion


        private void nactiDataProZobrazeni()
        {
            // nacitase blocks row-change handling in the grid while the data source is rebuilt.
            nacitase = true;
            // Loads the chosen file end to end. It resets state, builds tables, reads variant
            // settings, parses, filters, loads the registers, pairs partners, binds and formats
            // the grid and runs the ID checks. Each rejection path clears the tables and the path,
            // then reopens the file dialog through button1_Click.
            akt_Zeme_DPH = -1;
            akt_Zeme = string.Empty;
            BylaZeme = false;
            
            BylaZapocitatelnost = false;
            //Vytvoříme si náš DataSet
            this.dsFaktury = new DataSet();
            // The empty set just created is replaced at once by the helper's table set for this
            // variant, which includes akt_varianta with the settings read below.
            this.dsFaktury = SpolecneFunkce.VytvorTabulkyProZobrazeni(false, true, _hlavni.varianta);


            this.dsPolozky = this.dsFaktury.Tables["f_faktury_polozky"];
            this.dsSub = this.dsFaktury.Tables["f_faktury_subd"];

            this.dsRozpisFa = this.dsFaktury.Tables["f_inv_rozpis"];
            this.dsRozpisSplatek = this.dsFaktury.Tables["f_inv_splatky"];
            this.dtPartneri = this.dsFaktury.Tables["partneri"];

            dt_akt_Varianta = dsFaktury.Tables["akt_varianta"];
            // Variant defaults are read before parsing, because NacitamFAzXML copies them into
            // each new row.
            akt_pozastavka = GlobalObj.VratJakoIntIDBnull(dt_akt_Varianta.Rows[0]["typ_pozastavka"]);//typ pozastávky - defaultní načtení
            akt_zapocitat = GlobalObj.VratJakoIntIDBnull(dt_akt_Varianta.Rows[0]["cerp_zapocitatelne"]);//típ zapocítatelnosti - default načtení

            akt_Zeme_DPH = GlobalObj.VratJakoIntIDBnull(dt_akt_Varianta.Rows[0]["k_zeme"]);
            // The country abbreviation is read only when a country key is set. Otherwise akt_Zeme
            // stays empty from the reset above.
            if (akt_Zeme_DPH > 0) akt_Zeme = dt_akt_Varianta.Rows[0]["akt_zeme"].ToString().Trim();




            typ_valorizace = GlobalObj.VratJakoIntIDBnull(dt_akt_Varianta.Rows[0]["typ_valorizace"]);
            typ_obdobi_valorizace = GlobalObj.VratJakoIntIDBnull(dt_akt_Varianta.Rows[0]["typ_obdobi_valorizace"]);
            Platce_DPH = RoleFirmy.PlatceDPH();
          
            TELDAREL_EU_Fondy = Convert.ToBoolean(dt_akt_Varianta.Rows[0]["TELDAREL_EU_Fondy"]);
            // dat_uzaverky must be known before parsing. IssueDate compares each invoice with it.
            dat_uzaverky = Convert.ToDateTime(dt_akt_Varianta.Rows[0]["dat_uzaverky_fa"]).Date;
            // When true, invoices issued on or before dat_uzaverky are removed after parsing, not
            // just unticked.
            uzavirat_cerpani = Convert.ToBoolean(dt_akt_Varianta.Rows[0]["uzavirat_cerpani"]);
 
            reader = new XmlTextReader(NazevSouboru);
            // With no resolver set, external DTDs and entities referenced by the file are not
            // fetched.
            reader.XmlResolver = null;
            string hodnota = string.Empty;
            string radek = string.Empty;
            try
            {
                // The first Read moves onto the file's first node. NacitamFAzXML then reads
                // everything after it.
                reader.Read();
                NacitamFAzXML(reader);
            }
            catch (Exception ex)
            {
                // Any exception from parsing ends up here. The message is shown, every table
                // reference is dropped and the path is cleared. Then the file dialog opens again:
                // picking a file starts a new load from inside this handler, and cancelling closes
                // the form because the path is now empty.
                MessageBox.Show(StringResource.GetString("strChybnaStrXML") + "\n\n" + ex.Message, StringResource.GetString("strASPE"));
                if (this.transformace != Transformace.DmsF8) Hotovo();

                ((Control)ucAutoLookSoubor.AspeTextBox).Text = string.Empty;

                dsFaktury = null;
                this.dtPartneri = null;
                this.dsPolozky = null;
                this.dsRozpisFa = null;
                this.dsSub = null;
                dsUtvary = null;
                NazevSouboru = string.Empty;
                this.fg.DataSource = null;
                this.button1_Click(null, null);
                return;
            }
            finally
            {
                // Runs on both paths, including after the catch block has started a new load
                // through the dialog.
                reader.Close();
                if (this.transformace != Transformace.DmsF8) Hotovo();
            }

            if (dsFaktury == null) return;
            #region upozorneni na neplatne nastaveni zeme DPH
            if (this.BylaZeme && akt_Zeme_DPH > 0)
            {
                DialogResult dr = MessageBox.Show(string.Format(StringResource.GetString("strZemeDPHVImpDAtech"), StringResource.GetString("strNespecif"), akt_Zeme), StringResource.GetString("strASPE"),
                    MessageBoxButtons.YesNo);
                // No sets the dialog result to Cancel and closes the form, with no grid shown.
                if (dr == DialogResult.No)
                {
                    reader.Close();
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }
            }
            #endregion

            #region Jestli se přesvědčení jestli se mají načitat valorizace či ne.  Pokud Ano  (W = 3) - 3 je solitarni pravdivá hodnota
            // Valorization invoices are removed when the variant does not load them. AcceptChanges
            // after each Remove makes the next Select see the current rows.
            if (!this.SpolecneFunkce._NactiValorizaci)
            {
                System.Data.DataRow[] drValor = dsFaktury.Tables["f_faktury"].Select("valorizacni_f=1"); //Neozname třetí

                while (drValor.Length != 0)
                {
                    // Tables[0] is taken to be f_faktury here, while the Select above names the
                    // table explicitly.
                    dsFaktury.Tables[0].Rows.Remove(drValor[0]);
                    dsFaktury.AcceptChanges();
                    drValor = dsFaktury.Tables[0].Select("valorizacni_f=1");
                }
            }
            #endregion

            #region Jestli se hlída uzavřené čerpaní
            if (uzavirat_cerpani)
            {
                // The filter text is built from DateTime.ToString, so it depends on the current
                // culture matching the DataTable's parser.
                System.Data.DataRow[] rows = dsFaktury.Tables["f_faktury"].Select("vystaveni<='" + dat_uzaverky + "'");
                // The warning is shown once, however many invoices are then removed.
                if (rows.Length != 0)
                {
                    MessageBox.Show(StringResource.GetString("strUzavrObd"), StringResource.GetString("strASPE"),
                        MessageBoxButtons.OK);
                }
                // Delete followed by AcceptChanges drops the row physically. Without AcceptChanges
                // the Select would return the same deleted row again and again.
                while (rows.Length != 0)
                {
                    rows[0].Delete();
                    dsFaktury.AcceptChanges();
                    rows = dsFaktury.Tables["f_faktury"].Select("vystaveni<='" + dat_uzaverky + "'");
                };
            }
            #endregion

            // A member linked to an imported joint invoice carries a negative k_fa_sdruzeni. A
            // file with no such member is rejected in the same way as an empty one.
            if (ImportSeSdruzenymyFA && dsFaktury.Tables["f_faktury"].Select("isnull(k_fa_sdruzeni,0)<0").Length == 0)
            {
                MessageBox.Show("Vybraný soubor neobsahuje společné FA od vedoucího sdružení", StringResource.GetString("strASPE"));
                ((Control)ucAutoLookSoubor.AspeTextBox).Text = string.Empty;

                dsFaktury = null;
                this.dtPartneri = null;
                this.dsPolozky = null;
                this.dsRozpisFa = null;
                this.dsSub = null;
                dsUtvary = null;
                this.fg.DataSource = null;
                NazevSouboru = string.Empty;
                this.button1_Click(null, null);
                return;
            }
           
           
            // The file parsed, but every invoice was filtered out above.
            if (dsFaktury.Tables["f_faktury"].Rows.Count == 0)
            {
                MessageBox.Show(StringResource.GetString("strSouborNeobs"), StringResource.GetString("strASPE"));
                ((Control)ucAutoLookSoubor.AspeTextBox).Text = string.Empty;
                dsFaktury = null;
                this.dtPartneri = null;
                this.dsPolozky = null;
                this.dsRozpisFa = null;
                this.dsSub = null;
                dsUtvary = null;
                this.fg.DataSource = null;
                NazevSouboru = string.Empty;
                this.button1_Click(null, null);
                return;
            }
            
            // The registers are loaded only for a file that passed every filter. ParovaniPartneru
            // below searches these copies and needs them in place.
            dsUtvary = varianta.VratVlastnostiZTabulky("c_utvary", new string[] { "kod", "znacka", "nazev" }, "kod > 0");
            dsVsechnyPartneri = varianta.VratVlastnostiZTabulky("c_partneri", new string[] { "kod", "znacka", "nazev", "ico", "pl_dph" }, "kod>0");
            dsVsechnyPartneriBU = varianta.VratVlastnostiZTabulky("c_partneri_bu", new string[] { "kod", "znacka", "nazev" }, "kod>0");

            if (this.dsFaktury.Tables["f_faktury"].Rows.Count > 0)
            {
                if (ImportSeSdruzenymyFA)
                {
                    foreach (DataRow dr in this.dsFaktury.Tables["f_faktury"].Rows)
                    {
                        // Sort key that keeps joint-venture groups together. A joint invoice gets
                        // its kod padded to 20 characters. A member gets its parent's padded kod
                        // followed by its own padded kod. So for parent -1 and member -3, the
                        // member sorts right after "-1" plus 18 spaces. Cell buttons rely on this
                        // order to find members as the rows following their parent.
                        dr["trid"] = (Convert.ToBoolean(dr["fa_sdruzeni"]) ? dr["kod"].ToString().PadRight(20, ' ') : dr["k_fa_sdruzeni"].ToString().PadRight(20, ' ')) + (!Convert.ToBoolean(dr["fa_sdruzeni"]) ? dr["kod"].ToString().PadRight(20, ' ') : "");

                    }
                }

                // The property asks the server and also refreshes the velnevio field. Later code
                // reads that field directly.
                if (VELNEVIO)
                {
                    dsFaktury.Tables["f_faktury"].Columns.Add("new_znacka", typeof(string));
                    // The editable new ID column is placed right after the original ID.
                    dsFaktury.Tables["f_faktury"].Columns["new_znacka"].SetOrdinal(dsFaktury.Tables["f_faktury"].Columns["znacka"].Ordinal + 1);
                }
                // The kod<0 filter shows only imported rows. trid is filled above only in
                // joint-venture mode.
                dvFA = new DataView(this.dsFaktury.Tables["f_faktury"], "kod<0", "trid, znacka", DataViewRowState.CurrentRows);
                
                this.fg.DataSource = dvFA;                
                // Sorting is turned off so the grid order stays the view order, which the cell
                // buttons and NahradHodnoty rely on.
                this.fg.AllowSorting = AllowSortingEnum.None;
                // Row 0 is the header, so row 1 is the first invoice.
                this.fg.Select(1, 2);
                // kod_faktury follows the invoice under the cursor, starting with the first one.
                // fg_AfterRowColChange updates it from then on.
                kod_faktury = Convert.ToInt32(this.fg[1, "kod"]);

                new DataView(this.dsFaktury.Tables["f_faktury_polozky"], "k_faktura = " + kod_faktury.ToString().Trim(), "kod", DataViewRowState.CurrentRows);
             

            }
            // Pairing runs after binding and writes into the same rows, so the grid shows the
            // paired partners straight away.
            ParovaniPartneru();



            // The layout depends on velnevio, which the VELNEVIO read above has just refreshed.
            UpravaGridu();

            this.hlaseni = "";
            // The first pass seeds dsZnacky and renames colliding IDs of ticked rows. hlaseni is
            // cleared first so it lists only this file's IDs.
            if (VELNEVIO) KontrolaZnacek(true);
            if (TELDAREL)
            {
                // Invoices whose ID the server reports as known are greyed out, unticked and
                // flagged with UserData 1. BeforeEdit, the cell buttons and the select-all buttons
                // skip rows flagged this way.
                DataSet ds = varianta.KontrolaID_TELDAREL(dsFaktury.Tables["f_faktury"]);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // A primary key on ID lets Rows.Find look up each grid row's ID directly.
                    ds.Tables[0].PrimaryKey = new DataColumn[] { ds.Tables[0].Columns["ID"] };
                    foreach (Row r in fg.Rows)
                    {
                        // Index 0 is the header row and is skipped.
                        if (r.Index != 0 && ds.Tables[0].Rows.Find(fg[r.Index, "ID"]) != null)
                        {
                            if (this.hlaseni == string.Empty) this.hlaseni = fg[r.Index, "ID"].ToString().Trim();
                            else this.hlaseni += ", " + fg[r.Index, "ID"].ToString().Trim();

                            fg.Rows[r.Index].StyleNew.ForeColor = Color.Gray;
                            fg.Rows[r.Index].StyleNew.BackColor = Color.LightYellow;
                            r.UserData = 1;
                            fg[r.Index, "vyber"] = false;
                        }
                    }
                }
            }
            // Cleared only here, at the end of a load that succeeded. From this point on, grid row
            // changes update kod_faktury.
            nacitase = false;

        }

        private bool KontrolaZnacek(bool PrvniNacteni)
        {
            // Renames the colliding new IDs of ticked rows and reports every change in one
            // message. Returns true when nothing had to be renamed.
            string zmeneneZnacky = string.Empty;
            if (PrvniNacteni)
            {
                // Needs the new_znacka column, which the load adds only when VELNEVIO is on. Both
                // callers check velnevio before calling.
                this.fg.Cols["new_znacka"].Caption = "nové ID faktury";
                // On first load dsZnacky is seeded from the server and then with every imported
                // row. Later calls only recheck ticked rows against it.
                this.dsZnacky = varianta.KontrolaZnacky_ImportFA();
                foreach (DataRow dr in this.dsFaktury.Tables["f_faktury"].Rows)
                {
                    DataRow drNew = this.dsZnacky.Tables[0].NewRow();
                    drNew["kod"] = dr["kod"];
                    drNew["znacka"] = dr["znacka"];
                    this.dsZnacky.Tables[0].Rows.Add(drNew);
                    // Every imported row starts with new_znacka equal to its original ID.
                    dr["new_znacka"] = dr["znacka"];
                }
            }
            foreach (DataRow dr in this.dsFaktury.Tables["f_faktury"].Rows)
            {
                if (dr["vyber"] is bool && Convert.ToBoolean(dr["vyber"]))
                {
                    // A collision is the same ID held by any other kod, whether a server entry or
                    // another imported row. The filter wraps the ID in quotes.
                    DataRow[] rows = dsZnacky.Tables[0].Select("znacka = '" + dr["new_znacka"].ToString() + "' and  kod<>" + dr["kod"].ToString());
                    if (rows.Length != 0)
                    {
                        // The suffix starts at 2 and always goes onto the original base. Example:
                        // for an ID of F1 with F1 and F1_2 both taken, the result is F1_3, not
                        // F1_2_3.
                        int i = 2;
                        string novaZnacka = dr["new_znacka"].ToString();
                        while (rows.Length != 0)
                        {
                            dr["new_znacka"] = novaZnacka + "_" + i.ToString();
                            // The row's own entry is updated right away, so the next rows are
                            // checked against the new suffix.
                            dsZnacky.Tables[0].Select("kod =" + dr["kod"])[0]["znacka"] = dr["new_znacka"];
                            rows = dsZnacky.Tables[0].Select("znacka = '" + dr["new_znacka"].ToString() + "' and  kod<>" + dr["kod"].ToString());
                            i++;
                        }
                        if (zmeneneZnacky == string.Empty)
                        {
                            zmeneneZnacky = "Původní ID faktury: " + dr["znacka"].ToString().Trim() + " nové ID faktury: " + dr["new_znacka"].ToString().Trim();
                        }
                        else
                            zmeneneZnacky += "\nPůvodní ID faktury: " + dr["znacka"].ToString().Trim() + " nové ID faktury: " + dr["new_znacka"].ToString().Trim();
                    }
                }
            }
            if (zmeneneZnacky != string.Empty)
            {
                MessageBox.Show("Na stavbě se nachází faktura se stejným ID jako v importu.\nID importované faktury bylo systémově nahrazeno:\n" + zmeneneZnacky,
                    "Aspe", MessageBoxButtons.OK);
                // False means IDs were changed. The message above has already listed each change.
                return false;
            }
            else
                return true;
        }



        private void UpravaGridu()
        {

            // Hides the key and helper columns, sets captions, locks the visible columns and
            // attaches data maps. It runs after each load and again on every change of current
            // row.
            this.fg.Cols["kod"].Visible = false;
            this.fg.Cols[0].Visible = false;
            this.fg.Cols["k_dodavatel"].Visible = false;
            this.fg.Cols["k_investor"].Visible = false;
            this.fg.Cols["dodavatel"].Visible = false;
            this.fg.Cols["dod_pl"].Visible = false;
            this.fg.Cols["inv_pl"].Visible = false;
            this.fg.Cols["investor"].Visible = false;
            // ComboList "..." gives these cells an ellipsis button. The grid always shows buttons,
            // and a click goes to fg_CellButtonClick.
            this.fg.Cols["investor_nahrada"].ComboList = "...";
            this.fg.Cols["dodavatel_nahrada"].ComboList = "...";
            this.fg.Cols["por_cislo"].Visible = false;
            this.fg.Cols["zdan_obd"].Visible = false;
            this.fg.Cols["smlouva"].Visible = false;
            this.fg.Cols["smlouva_objednatel"].Visible = false;
            this.fg.Cols["k_ucet_obj2"].Visible = false;
            this.fg.Cols["odeslani"].Visible = false;
            this.fg.Cols["splatnost"].Visible = false;
            this.fg.Cols["za_zhotovitele"].Visible = false;
            this.fg.Cols["za_objednatele"].Visible = false;
            this.fg.Cols["kde"].Visible = false;
            this.fg.Cols["typ_zadani"].Visible = false;
            this.fg.Cols["cerpano_zaklad1"].Visible = false;
            this.fg.Cols["cerpano_zaklad2"].Visible = false;
            this.fg.Cols["cerpano_zaklad3"].Visible = false;
            this.fg.Cols["cerpano_valor1"].Visible = false;
            this.fg.Cols["cerpano_valor2"].Visible = false;
            this.fg.Cols["cerpano_valor3"].Visible = false;
            this.fg.Cols["valorizace_p"].Visible = false;
            this.fg.Cols["valorizace"].Visible = false;
            this.fg.Cols["sleva_p"].Visible = false;
            this.fg.Cols["zaklad1"].Visible = false;
            this.fg.Cols["zaklad2"].Visible = false;
            this.fg.Cols["zaklad3"].Visible = false;
            this.fg.Cols["dph1"].Visible = false;
            this.fg.Cols["dph2"].Visible = false;
            this.fg.Cols["dph3"].Visible = false;
            this.fg.Cols["nezaokrouhlovat_dph"].Visible = false;
            this.fg.Cols["pozastavka"].Visible = false;
            this.fg.Cols["pozastavka_p"].Visible = false;
            this.fg.Cols["zadrzne"].Visible = false;
            this.fg.Cols["zadrzne_p"].Visible = false;
            this.fg.Cols["zaloha_p"].Visible = false;
            this.fg.Cols["zaloha"].Visible = false;
            this.fg.Cols["typ_sazby_zaloha"].Visible = false;
            this.fg.Cols["dph_zaloha"].Visible = false;
            this.fg.Cols["zbyva"].Visible = false;

            this.fg.Cols["subd_int"].Visible = false;
            this.fg.Cols["subd_ext"].Visible = false;
            this.fg.Cols["eib"].Visible = false;
            this.fg.Cols["sr"].Visible = false;
            this.fg.Cols["fce_objednatel"].Visible = false;
            this.fg.Cols["fce_zhotovitel"].Visible = false;
            this.fg.Cols["uc_doklad"].Visible = false;
            this.fg.Cols["isprofin"].Visible = false;
            this.fg.Cols["datum_smlouvy"].Visible = false;
            this.fg.Cols["datum_smlouvy_obj"].Visible = false;
            this.fg.Cols["id_partner_vlastnik_cd_nahrada"].ComboList = "...";

            this.fg.Cols["id_ucet_obj2_nahrada"].ComboList = "...";
            this.fg.Cols["k_vlastnik_cd"].Visible = false;
            this.fg.Cols["zaplaceno"].Visible = false;
            this.fg.Cols["dat_platby"].Visible = false;
            this.fg.Cols["k_varianta"].Visible = false;
            this.fg.Cols["zapocitatelne"].Visible = false;
            this.fg.Cols["var_symbol"].Visible = false;
            this.fg.Cols["sazba1"].Visible = false;
            this.fg.Cols["sazba2"].Visible = false;
            this.fg.Cols["sazba3"].Visible = false;
            this.fg.Cols["sazba_dph_zaloha"].Visible = false;

            fg.Cols["mesic_dan_obdobi"].Visible = false;
            fg.Cols["rok_dan_obdobi"].Visible = false;
            this.fg.Cols["czcpa"].Visible = false;
            this.fg.Cols["spravce_fa_torlador"].Visible = false;
            this.fg.Cols["poznamka"].Visible = false;
            this.fg.Cols["k_fa_sdruzeni"].Visible = false;
            this.fg.Cols["fa_sdruzeni"].Visible = false;
            this.fg.Cols["trid"].Visible = false;
            

            
           System.Collections.Hashtable htSchvalena = new System.Collections.Hashtable(3);
           // Keys 0, 1 and 2 map to three localized reverse-charge texts. The parser writes 0 and
           // 1.
           htSchvalena.Add((byte)0, StringResource.GetString("strNeupl"));
           htSchvalena.Add((byte)1, StringResource.GetString("strPlPrijemce"));
           htSchvalena.Add((byte)2, StringResource.GetString("strPrenesDPH"));
                
           // prenes_DPH is stored as a byte, so the map keys must be bytes. Int keys would not
           // match.
           this.fg.Cols["prenes_DPH"].DataMap = htSchvalena;
           this.fg.Cols["prenes_DPH"].Caption = StringResource.GetString("strCapt");

           this.fg.Cols["prenes_DPH"].AllowEditing = false;
           this.fg.Cols["prenes_DPH"].TextAlign = TextAlignEnum.LeftCenter;

           if (sdruzeni)
           {
               System.Collections.Hashtable ht = new Hashtable(2);
               // Keys 0 and 1 are ints, matching the int value that the parser writes into
               // typ_sdruzeni.
               ht.Add(0, "technické objekty");
               ht.Add(1, "objekty dělené procentem");
               fg.Cols["typ_sdruzeni"].DataMap = ht;
               fg.Cols["typ_sdruzeni"].Visible = true;
               fg.Cols["typ_sdruzeni"].AllowEditing = false;
               fg.Cols["typ_sdruzeni"].Caption = "Typ sdružení";

           }
           else
           {
               fg.Cols["typ_sdruzeni"].Visible = false;
          
           }

           // The phase texts come from the server's enumeration list for this column, ordered by
           // poradi. With no list the map stays empty.
           DataTable dt = SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("f_faktury", "typ_teldarel_faze_ZP");
            Hashtable ht_typ_teldarel_faze_ZP = new Hashtable(0);
            if (dt != null && dt.Rows.Count > 0)
            {
                ht_typ_teldarel_faze_ZP = new Hashtable(dt.Rows.Count);
                foreach (DataRow row in dt.Select("","poradi"))
                {
                    ht_typ_teldarel_faze_ZP.Add((int)row["hodnota"], row["popis"].ToString().Trim());
                }

            }
            this.fg.Cols["typ_teldarel_faze_ZP"].DataMap = ht_typ_teldarel_faze_ZP;
           
           // Member rows without a tick value get a blank grey style. They are ticked through
           // their joint invoice in NahradHodnoty.
           if (ImportSeSdruzenymyFA)
           {
                for (int i = 1; i < fg.Rows.Count; i++)
                {
                    // The grid row i is view row i-1 because row 0 is the header.
                    if (dvFA[i-1]["vyber"] == DBNull.Value)
                    {
                        CellStyle cs = fg.Styles.Add("My");
                        cs.DefinedElements = StyleElementFlags.All; // because we defined all properties below.
                        cs.Display = DisplayEnum.None;
                        cs.DataType = Type.GetType("String");
                        cs.Format = "";
                        cs.ComboList = "";
                        cs.BackColor = Color.LightGray;
                        cs.ForeColor = Color.LightGray;
                        cs.ImageMap = null;

                        fg.SetCellStyle(i, this.fg.Cols["vyber"].Index, cs); 
                    }
                } 
            
           }
           
           if (TELDAREL_EU_Fondy)
           {
               this.fg.Cols["typ_teldarel_faze_ZP"].Caption = StringResource.GetString("strCAptFazeFA");
               this.fg.Cols["typ_teldarel_faze_ZP"].AllowEditing = false;
               this.fg.Cols["typ_teldarel_faze_ZP"].TextAlign = TextAlignEnum.LeftCenter;
               this.fg.Cols["typ_teldarel_faze_ZP"].Visible = true;
           }
           else
           {
               this.fg.Cols["typ_teldarel_faze_ZP"].Visible = false;
           }

            this.fg.Cols["id_ucet_obj2_nahrada"].Caption = StringResource.GetString("strnovyDrUcet");

            this.fg.Cols["id_partner_vlastnik_cd"].Visible = false;
            this.fg.Cols["id_partner_vlastnik_cd_ico"].Caption = StringResource.GetString("strVlCD");
            this.fg.Cols["id_partner_vlastnik_cd_nahrada"].Caption = StringResource.GetString("strVlCDnov");

            //pokud je jsem vedoucí, skryji sloupce dodavatele

            if (this.typ_F == TYP_FIRMY.zhotovitel && !sdruzeni)
            {
                // A contractor outside a joint venture is itself the supplier, so both supplier
                // columns are hidden.
                this.fg.Cols["dodavatel_ico"].Visible = false;
                this.fg.Cols["dodavatel_nahrada"].Visible = false;
            }
            else this.fg.Cols["dodavatel_ico"].Caption = StringResource.GetString("strDodavatel");

                
            this.fg.Cols["investor_ico"].Caption = StringResource.GetString("strInvestor");
            
            this.fg.Cols["vyber"].Caption = "";
            // The caption reads the cached velnevio field, which reflects the current file.
            if (velnevio) this.fg.Cols["znacka"].Caption = "ID faktury";
            else this.fg.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
            
            this.fg.Cols["znacka"].AllowEditing = false;
            this.fg.Cols["investor_ico"].AllowEditing = false;
            this.fg.Cols["dodavatel_ico"].AllowEditing = false;
            this.fg.Cols["fa_obd"].Visible = false;
            this.fg.Cols["mesic"].Caption = StringResource.GetString("strMesic");
            this.fg.Cols["mesic"].AllowEditing = false;
            this.fg.Cols["rok"].AllowEditing = false;
            this.fg.Cols["investor_nahrada"].Caption = StringResource.GetString("strNovInv");
            this.fg.Cols["dodavatel_nahrada"].Caption = StringResource.GetString("strNovDod");
            this.fg.Cols["id_ucet_obj2"].Caption = StringResource.GetString("strDruhyUcet");
            this.fg.Cols["id_ucet_obj2"].AllowEditing = false;
            
            this.fg.Cols["zalohova_f"].Caption = StringResource.GetString("strZaloha");
            this.fg.Cols["zalohova_f"].AllowEditing = false;
            this.fg.Cols["valorizacni_f"].Caption = StringResource.GetString("strValorizacni");
            this.fg.Cols["valorizacni_f"].AllowEditing = false;
            this.fg.Cols["sleva"].AllowEditing = false;
            this.fg.Cols["celkem"].AllowEditing = false;
            this.fg.Cols["typ_pozastavka"].Caption = StringResource.GetString("strPOzastavka");
            this.fg.Cols["typ_pozastavka"].AllowEditing = false;
            this.fg.Cols["id_ucet_obj2_nahrada"].Caption = StringResource.GetString("strnovyDrUcet");
            this.fg.Cols["sleva_bez_valor"].Caption = StringResource.GetString("strSlevaBezValor");
            this.fg.Cols["sleva_bez_valor"].AllowEditing = false;
            this.fg.Cols["id_partner_vlastnik_cd_ico"].Caption = StringResource.GetString("strVlCD");
            this.fg.Cols["id_partner_vlastnik_cd_ico"].AllowEditing = false;
            this.fg.Cols["id_partner_vlastnik_cd_nahrada"].Caption = StringResource.GetString("strVlCDnov");
            this.fg.Cols["vystaveni"].Caption = StringResource.GetString("strVystaveni");  
           
           
        }


        private void ParovaniPartneru()
        {
           
            // Pairs each imported party with one register partner. The import partner is found by
            // ID in dtPartneri, then the register is searched by ICO: one hit pairs, no hit falls
            // back to the ID, and several hits are narrowed by ID and ICO together. Any result
            // other than exactly one leaves the role for the user to set.
            foreach (DataRow dr in this.dsFaktury.Tables["f_faktury"].Rows)
            {
                if (dr["investor"] != DBNull.Value)
                {
                    // When several import partners share the ID, the first one found is used as
                    // the source.
                    DataRow[] drPart = dtPartneri.Select("znacka='" + new String(dr["investor"].ToString().ToCharArray()).TrimEnd(null) + "'");
                    //Likujeme IČO v Tabulce partneri a vlastní importní Tabulce  //Možnos 1
                    if (drPart.Length != 0)
                    {
                        DataRow row_part_zdroj = drPart[0];
                        drPart = dsVsechnyPartneri.Tables[0].Select("ico = '" + row_part_zdroj["ico"].ToString().Trim() + "'");
                        if (drPart.Length == 1)
                        {
                            dr["investor_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                            dr["k_investor"] = drPart[0]["kod"];
                            // A pl_dph value that is not a bool counts as not a payer.
                            dr["inv_pl"] = (drPart[0]["pl_dph"] is bool ? (bool)drPart[0]["pl_dph"] : false);
                        }
                        else if (drPart.Length == 0)
                        {
                            drPart = dsVsechnyPartneri.Tables[0].Select("znacka = '" + new String(row_part_zdroj["znacka"].ToString().ToCharArray()).TrimEnd(null) + "'");
                            if (drPart.Length == 1)
                            {
                                dr["investor_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                                dr["k_investor"] = drPart[0]["kod"];
                                dr["inv_pl"] = (drPart[0]["pl_dph"] is bool ? (bool)drPart[0]["pl_dph"] : false);
                            }
                        }
                        else
                        {
                            // Example: ICO 123 appears twice in the register. Only the entry whose
                            // ID also matches is taken, and if two entries match both, the
                            // investor stays unpaired.
                            drPart = dsVsechnyPartneri.Tables[0].Select("znacka = '" + new String(row_part_zdroj["znacka"].ToString().ToCharArray()).TrimEnd(null) + "' and ico = '" + row_part_zdroj["ico"].ToString().Trim() + "'");
                            if (drPart.Length == 1)
                            {
                                dr["investor_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                                dr["k_investor"] = drPart[0]["kod"];
                                dr["inv_pl"] = (drPart[0]["pl_dph"] is bool ? (bool)drPart[0]["pl_dph"] : false);
                            }
                        }
                    }
                }
               if (dr["dodavatel"] != DBNull.Value)
                {
                    
                    // In a joint venture the supplier is looked up among the original venture
                    // members and not among the imported partners.
                    DataRow[] drPart = !sdruzeni ? dtPartneri.Select("znacka='" + new String(dr["dodavatel"].ToString().ToCharArray()).TrimEnd(null) + "'") : dsFaktury.Tables["sdruzeni_puv"].Select("znacka='" + new String(dr["dodavatel"].ToString().ToCharArray()).TrimEnd(null) + "'");

                    // Joint invoices and percentage-split ventures always take the leading member
                    // (poradi 1) as supplier.
                    if (dr["fa_sdruzeni"] is bool && ((bool)dr["fa_sdruzeni"]) || GlobalObj.VratJakoIntIDBnull(dr["typ_sdruzeni"]) == 1)
                    {
                        drPart = dsFaktury.Tables["sdruzeni_puv"].Select("poradi = 1");
                    }

                    //Likujeme IČO v Tabulce partneri a vlastní importní Tabulce  //Možnos 1
                    if (drPart.Length != 0)
                    {

                        DataRow row_part_zdroj = drPart[0];
                        // Venture members already carry register keys, so they are matched by kod
                        // instead of ICO.
                        drPart = dsVsechnyPartneri.Tables[0].Select(!sdruzeni ? "ico = '" + row_part_zdroj["ico"].ToString().Trim() + "'": "kod = " + row_part_zdroj["kod"].ToString().Trim());

                        if (drPart.Length == 1)
                        {
                            dr["dodavatel_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                            dr["k_dodavatel"] = drPart[0]["kod"];
                            dr["dod_pl"] = (drPart[0]["pl_dph"] is bool ? (bool)drPart[0]["pl_dph"] : false);
                        }
                        else if (drPart.Length == 0)
                        {
                            drPart = dsVsechnyPartneri.Tables[0].Select("znacka = '" + new String(row_part_zdroj["znacka"].ToString().ToCharArray()).TrimEnd(null) + "'");
                            if (drPart.Length == 1)
                            {
                                dr["dodavatel_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                                dr["k_dodavatel"] = drPart[0]["kod"];
                                dr["dod_pl"] = (drPart[0]["pl_dph"] is bool ? (bool)drPart[0]["pl_dph"] : false);
                            }
                        }
                        else
                        {
                            drPart = dsVsechnyPartneri.Tables[0].Select("znacka = '" + new String(row_part_zdroj["znacka"].ToString().ToCharArray()).TrimEnd(null) + "' and ico = '" + row_part_zdroj["ico"].ToString().Trim() + "'");
                            if (drPart.Length == 1)
                            {
                                dr["dodavatel_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                                dr["k_dodavatel"] = drPart[0]["kod"];
                                dr["dod_pl"] = (drPart[0]["pl_dph"] is bool ? (bool)drPart[0]["pl_dph"] : false);
                            }
                        }
                    }
                }
                // The owner of the CD account is paired the same way, but only its key and display
                // text are set. Its fallbacks compare the ID trimmed at both ends.
                if (dr["id_partner_vlastnik_cd"] != DBNull.Value)
                {
                    DataRow[] drPart = dtPartneri.Select("znacka='" + new String(dr["id_partner_vlastnik_cd"].ToString().ToCharArray()).TrimEnd(null) + "'");
                    //Likujeme IČO v Tabulce partneri a vlastní importní Tabulce  //Možnos 1
                    if (drPart.Length != 0)
                    {
                        DataRow row_part_zdroj = drPart[0];
                        drPart = dsVsechnyPartneri.Tables[0].Select("ico = '" + row_part_zdroj["ico"].ToString().Trim() + "'");
                        if (drPart.Length == 1)
                        {
                            dr["id_partner_vlastnik_cd_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                            dr["k_vlastnik_cd"] = drPart[0]["kod"];
                        }
                        else if (drPart.Length == 0)
                        {
                            drPart = dsVsechnyPartneri.Tables[0].Select("znacka = '" + row_part_zdroj["znacka"].ToString().Trim() + "'");
                            if (drPart.Length == 1)
                            {
                                dr["id_partner_vlastnik_cd_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                                dr["k_vlastnik_cd"] = drPart[0]["kod"];
                            }
                        }
                        else
                        {
                            drPart = dsVsechnyPartneri.Tables[0].Select("znacka = '" + row_part_zdroj["znacka"].ToString().Trim() + "' and ico = '" + row_part_zdroj["ico"].ToString().Trim() + "'");
                            if (drPart.Length == 1)
                            {
                                dr["id_partner_vlastnik_cd_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                                dr["k_vlastnik_cd"] = drPart[0]["kod"];
                            }
                        }
                    }
                }

                if (dr["id_ucet_obj2"] != DBNull.Value)
                {
                    
                    // Bank-account partners are matched by ID only, and only an exact single match
                    // is taken.
                    DataRow[] drPart = this.dsVsechnyPartneriBU.Tables[0].Select("znacka = '" + new String(dr["id_ucet_obj2"].ToString().ToCharArray()).TrimEnd(null) + "'");
                    if (drPart.Length == 1)
                    {
                        dr["id_ucet_obj2_nahrada"] = drPart[0]["znacka"];
                        dr["k_ucet_obj2"] = drPart[0]["kod"];
                    }
                }
            }
            // Only subcontract rows with k_typ_pkv set are paired. Internal rows (int_ext 4) and
            // the others both use the same three-step search on id_dodavatel.
            foreach (DataRow dr in this.dsSub.Rows)
            {
                if (dr["k_typ_pkv"] != DBNull.Value)
                {
                    if (Convert.ToInt32(dr["int_ext"]) == 4) //Jedna se o interní subdodávku
                    {
                        if (dr["id_dodavatel"] != DBNull.Value)
                        {
                            DataRow[] drPart = dtPartneri.Select("znacka='" + new String(dr["id_dodavatel"].ToString().ToCharArray()).TrimEnd(null) + "'");
                            //Likujeme IČO v Tabulce partneri a vlastní importní Tabulce  //Možnos 1
                            if (drPart.Length != 0)
                            {
                                DataRow row_part_zdroj = drPart[0];
                                drPart = dsVsechnyPartneri.Tables[0].Select("ico = '" + row_part_zdroj["ico"].ToString().Trim() + "'");
                                if (drPart.Length == 1)
                                {
                                    dr["id_dodavatel_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                                    dr["k_dodavatel"] = drPart[0]["kod"];
                                }
                                else if (drPart.Length == 0)
                                {
                                    drPart = dsVsechnyPartneri.Tables[0].Select("znacka = '" + row_part_zdroj["znacka"].ToString().Trim() + "'");
                                    if (drPart.Length == 1)
                                    {
                                        dr["id_dodavatel_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                                        dr["k_dodavatel"] = drPart[0]["kod"];
                                    }
                                }
                                else
                                {
                                    drPart = dsVsechnyPartneri.Tables[0].Select("znacka = '" + row_part_zdroj["znacka"].ToString().Trim() + "' and ico = '" + row_part_zdroj["ico"].ToString().Trim() + "'");
                                    if (drPart.Length == 1)
                                    {
                                        dr["id_dodavatel_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                                        dr["k_dodavatel"] = drPart[0]["kod"];
                                    }
                                }
                            }
                        }
                    }
                    else if (dr["id_dodavatel"] != DBNull.Value)
                    {
                        DataRow[] drPart = dtPartneri.Select("znacka='" + new String(dr["id_dodavatel"].ToString().ToCharArray()).TrimEnd(null) + "'");
                        //Likujeme IČO v Tabulce partneri a vlastní importní Tabulce  //Možnos 1
                        if (drPart.Length != 0)
                        {
                            DataRow row_part_zdroj = drPart[0];
                            drPart = dsVsechnyPartneri.Tables[0].Select("ico = '" + row_part_zdroj["ico"].ToString().Trim() + "'");
                            if (drPart.Length == 1)
                            {
                                dr["id_dodavatel_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                                dr["k_dodavatel"] = drPart[0]["kod"];
                            }
                            else if (drPart.Length == 0)
                            {
                                drPart = dsVsechnyPartneri.Tables[0].Select("znacka = '" + new String(row_part_zdroj["znacka"].ToString().ToCharArray()).TrimEnd(null) + "'");
                                if (drPart.Length == 1)
                                {
                                    dr["id_dodavatel_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                                    dr["k_dodavatel"] = drPart[0]["kod"];
                                }
                            }
                            else
                            {
                                drPart = dsVsechnyPartneri.Tables[0].Select("znacka = '" + new String(row_part_zdroj["znacka"].ToString().ToCharArray()).TrimEnd(null) + "' and ico = '" + row_part_zdroj["ico"].ToString().Trim() + "'");
                                if (drPart.Length == 1)
                                {
                                    dr["id_dodavatel_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                                    dr["k_dodavatel"] = drPart[0]["kod"];
                                }
                            }
                        }
                    }
                }
            }
            // Investors are loaded only as a guard. Payment split partners are paired only when
            // the construction has investors.
            DataSet invs = this.modulRealizace.VratInvestorySR(((IRstrom)varianta).KodVety);
            //Používá se v f_inv_rozpis
            if (invs.Tables.Count > 0 && invs.Tables[0].Rows.Count > 0)
            {
                // Payment split rows are paired by id_partner in the same three steps, filling
                // id_partner_nahrada and k_partner.
                foreach (DataRow dr in this.dsRozpisFa.Rows)
                {
                    if (dr["id_partner"] != DBNull.Value)
                    {
                        DataRow[] drPart = dtPartneri.Select("znacka='" + new String(dr["id_partner"].ToString().ToCharArray()).TrimEnd(null) + "'");
                        //Likujeme IČO v Tabulce partneri a vlastní importní Tabulce  //Možnos 1
                        if (drPart.Length != 0)
                        {
                            DataRow row_part_zdroj = drPart[0];
                            drPart = dsVsechnyPartneri.Tables[0].Select("ico = '" + row_part_zdroj["ico"].ToString().Trim() + "'");
                            if (drPart.Length == 1)
                            {
                                dr["id_partner_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                                dr["k_partner"] = drPart[0]["kod"];
                            }
                            else if (drPart.Length == 0)
                            {
                                drPart = dsVsechnyPartneri.Tables[0].Select("znacka = '" + new String(row_part_zdroj["znacka"].ToString().ToCharArray()).TrimEnd(null) + "'");
                                if (drPart.Length == 1)
                                {
                                    dr["id_partner_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                                    dr["k_partner"] = drPart[0]["kod"];
                                }
                            }
                            else
                            {
                                drPart = dsVsechnyPartneri.Tables[0].Select("znacka = '" + new String(row_part_zdroj["znacka"].ToString().ToCharArray()).TrimEnd(null) + "' and ico = '" + row_part_zdroj["ico"].ToString().Trim() + "'");
                                if (drPart.Length == 1)
                                {
                                    dr["id_partner_nahrada"] = drPart[0]["znacka"] + " - IČO " + drPart[0]["ico"].ToString().Trim();
                                    dr["k_partner"] = drPart[0]["kod"];
                                }
                            }
                        }
                    }
                }
            }
        }

       
        private void NastavSelectNaChybu(string znacka_fak, string kod_pol, bool polozky)
        {
        }

        #region FillFlex
        private void FillFlex(int erow)
        {
        }
        #endregion



        /// <summary>
        /// Akce po kliknutí na další button. Kontroly faktur vůči stavbě a jejich uložení
        /// </summary>
        private void wizardControl1_NextClick(object sender, CancelEventArgs e)
        {
            // Every check and the save run only when leaving page 0. A check that sets e.Cancel
            // keeps the user on the grid. When all checks pass, the invoices are saved and, with
            // e.Cancel still false, the wizard moves on to page 1.
            if (((WizardControl)wizardControl1).SelectedIndex == 0)
            {
               
                // Both checks are needed: the grid can keep its header row while dsFaktury has
                // been cleared after a failed load.
                if (this.fg.Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNejsouData"), StringResource.GetString("strASPE"));
                    e.Cancel = true;
                    return;
                }
                if (dsFaktury == null)
                {
                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNejsouData"), StringResource.GetString("strASPE"));
                    e.Cancel = true;
                    return;
                }

                if (!JeCoImportovat(dsFaktury))
                {
                    // hlaseni holds IDs only after the TELDAREL check flagged rows. The message
                    // then names those IDs, so the user can see why nothing is left to import.
                    if (TELDAREL && hlaseni != string.Empty)                    
                    System.Windows.Forms.MessageBox.Show(string.Format(StringResource.GetString("strNejsouDataTELDAREL"), hlaseni), StringResource.GetString("strASPE"));
                    else System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNejsouData"), StringResource.GetString("strASPE"));
                    e.Cancel = true;
                    return;
                }

                // NejsouPrirInvestory shows its own message, so only the cancel is needed here.
                if (this.NejsouPrirInvestory(dsFaktury))
                {
                    e.Cancel = true;
                    return;
                }


                
                // Rechecks IDs for rows ticked after loading. The renamed IDs become znacka in
                // NahradHodnoty.
                if (velnevio) KontrolaZnacek(false);
     
                string filterS1 = string.Empty;
                string filterS2 = string.Empty;

                //Dodavatel je plátce a Investor není
                if (typ_F == TYP_FIRMY.zhotovitel)
                {
                    // S1 finds reverse-charge invoices where the other party's VAT status
                    // conflicts with the company's role. This blocks saving and lists those
                    // partners.
                    filterS1 = "vyber = true and dod_pl = true and ((prenes_DPH = 1) or (prenes_DPH = 2)) and inv_pl = false";

                }//Dodavatel není plátce a Investor je plátce
                else if (typ_F == TYP_FIRMY.objednatel)
                {
                    // For the client the roles are reversed: a supplier that is not a payer,
                    // billing a paying investor under reverse charge, is blocked.
                    filterS1 = "vyber = true and dod_pl = false and ((prenes_DPH = 1) or (prenes_DPH = 2)) and inv_pl = true";
                }

                //Testuju zde jak má být co zdanitelné daný firma je Objednatel nebo Zhotoviztel
                if (typ_F == TYP_FIRMY.zhotovitel)
                {
                    // S2 is the milder mismatch. The user may confirm and continue.
                    filterS2 = "vyber = true and dod_pl = false and ((prenes_DPH = 1)or(prenes_DPH = 2)) and inv_pl = true";
                }
                else
                {
                    filterS2 = "vyber = true and dod_pl = true and ((prenes_DPH = 1)or(prenes_DPH = 2)) and inv_pl = false";
                }


                DataRow[] chybnePrir = new DataRow[]{};
                // For a role other than contractor or client no S1 filter is built, so only S2
                // applies.
                if (filterS1 != string.Empty)
                {
                    // Example for a contractor: dod_pl true, prenes_DPH 1 and inv_pl false match
                    // S1 and block the save. The same invoice with dod_pl false and inv_pl true
                    // matches S2 and needs the user's confirmation.
                    chybnePrir = dsFaktury.Tables["f_faktury"].Select(filterS1);
                }

                DataRow[] chybnePrir2 = new DataRow[] { };
                if (filterS2 != string.Empty)
                {
                    chybnePrir2 = dsFaktury.Tables["f_faktury"].Select(filterS2);
                }


                //Dodavatel a investor nesouhlasí s plátcovstvím TORLADOR
                if (chybnePrir.Length != 0)
                {
                    string message2 = string.Empty;
                    if (typ_F == TYP_FIRMY.zhotovitel)
                    {
                        message2 = StringResource.GetString("strImpFaInv");
                    }
                    else
                    { 
                        message2 = StringResource.GetString("strImpFADOD");
                    }
                    // kody_part lists each partner once, however many invoices point at it.
                    ArrayList kody_part = new ArrayList();
                    foreach (DataRow dr in chybnePrir)
                    {
                        
                        int kod=-1;
                        if (typ_F == TYP_FIRMY.zhotovitel)
                        {
                            // A direct int cast. This relies on pairing having stored a key, which
                            // NejsouPrirInvestory has just checked.
                            kod = (int)dr["k_investor"];
                        }
                        else
                        {
                            kod = (int)dr["k_dodavatel"];
                        }
                        if (!kody_part.Contains(kod))
                        {
                            kody_part.Add(kod);
                            // Each partner appears in the message as its trimmed ID and name,
                            // joined by a dash.
                            object ucetPartner = this._hlavni.varianta.VratHodnotuZJineTabulky(kod, "c_partneri", "rtrim(znacka)+'-'+ rtrim(nazev)");                   
                            message2 += "\n " + ucetPartner;
                        }
                    }
                    bylastr = true;
                    System.Windows.Forms.MessageBox.Show(message2, StringResource.GetString("strASPE"), System.Windows.Forms.MessageBoxButtons.OK);
                    e.Cancel = true;
                    return;
                }
                else if (chybnePrir2.Length != 0)
                {
                    string message3 = "";//hlaška
                    if (typ_F == TYP_FIRMY.zhotovitel)
                    {
                        message3 = StringResource.GetString("strFirmaDOD");
                    }
                    else
                    {
                        message3 = StringResource.GetString("strFirmaInv");
                    }
                    
                    if ((System.Windows.Forms.MessageBox.Show(message3, StringResource.GetString("strASPE"), System.Windows.Forms.MessageBoxButtons.YesNo)) != DialogResult.Yes)
                    {
                        bylastr = true;
                        e.Cancel = true;
                        return;
                    }
                }  
               
                // Must run after every check, because the checks read vyber, dod_pl and inv_pl,
                // and NahradHodnoty removes those columns.
                NahradHodnoty();


                AspeServer.Interface.IFakturace Fakturace = this.modulRealizace.OtevriFakturaci(-1);
                // Transformation 0 and prepisDPH 0 are passed as fixed values for this import.
                byte Transformace = 0;
                this.prepisDPH = 0;
                // The save gets the pruned dataset, the variant key from _hlavni and the
                // joint-import flag. It returns the text lines shown on the result page.
                System.Collections.ArrayList hlaseniUlozeni = Fakturace.UlozFakturaciPoImportu(dsFaktury, Transformace, _hlavni.kodVarianty, prepisDPH, ImportSeSdruzenymyFA, false);
                foreach (string h in hlaseniUlozeni)
                {
                    this.richTextBox1.AppendText(h);
                    richTextBox1.AppendText("************************************* \n");
                }

                ((WizardControl)wizardControl1).EnableNextButton = WizardControl.Status.No;
                ((WizardControl)wizardControl1).EnableBackButton = WizardControl.Status.No;
                
            }
        }

        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            // Closes only after Yes. Closing raises ImportF8_Closing, which removes the temp file
            // unless the transformation is DmsF8.
            if (System.Windows.Forms.MessageBox.Show(this, StringResource.GetString("strImportFakCancel"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.Close();
                return;
            }
        }

        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            if (SdileneObjekty.ModulASPESpravce.SELDARO && uzavirat_cerpani) //Jestli se jedna o novou fasadu tak neda asi uzavrit obdobi
            {
                DateTime dt = DateTime.MinValue;
                if (dt.Date > dat_uzaverky.Date)
                {
                    DataSet ds = ((IPrvek)varianta).VratVlastnosti(new string[] { "*" });
                    ds.Tables[0].Rows[0]["dat_uzaverky"] = dt;//(resetuju)
                    ((IPrvek)varianta).UlozVlastnosti(ds);
                }
            }
            // Both Finish and the wizard's Close button lead here, and both close the form.
            this.Close();
        }



  
        private void fg_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Edits in column 1 of rows flagged with UserData 1 are refused.
            if (TELDAREL && e.Col == 1 && object.Equals(this.fg.Rows[e.Row].UserData, 1))
            {
                e.Cancel = true;
                return;
            }
            // With velnevio on, the original ID stays read-only, and only its copy in new_znacka
            // can be edited.
            if (velnevio && fg.Cols[e.Col].Name == "znacka")
            {
                e.Cancel = true;
                return;
            }
        }

        private void fg_AfterEdit(object sender, RowColEventArgs e)
        {
            // Keeps dsZnacky matching the grid, so the recheck on Next compares against current
            // IDs. An edited new ID replaces the row's entry. Ticking adds an entry holding the
            // original ID, and unticking removes the row's entry.
            if (VELNEVIO)
            {
                if (fg.Cols[e.Col].Name == "new_znacka")
                    dsZnacky.Tables[0].Select("kod =" + fg[e.Row, "kod"])[0]["znacka"] = fg[e.Row, "new_znacka"];

                if (fg.Cols[e.Col].Name == "vyber")
                {
                    if (fg[e.Row, e.Col] is bool && Convert.ToBoolean(fg[e.Row, e.Col]))
                    {
                        DataRow drNew = this.dsZnacky.Tables[0].NewRow();
                        drNew["kod"] = fg[e.Row, "kod"];
                        drNew["znacka"] = fg[e.Row, "znacka"];
                        this.dsZnacky.Tables[0].Rows.Add(drNew);
                    }
                    if (fg[e.Row, e.Col] is bool && !Convert.ToBoolean(fg[e.Row, e.Col]))
                    {
                        // The entry must exist. Indexing [0] on an empty Select result would
                        // throw.
                        dsZnacky.Tables[0].Select("kod = " + fg[e.Row, "kod"])[0].Delete();
                        // AcceptChanges removes the deleted entry for good, so later Select calls
                        // do not return it.
                        dsZnacky.AcceptChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Obsluha tlačítek v buňkách gridu pro výběr partnerů a účtů
        /// </summary>
        private void fg_CellButtonClick(object sender, RowColEventArgs e)
        {
            // Flagged rows open no picker at all.
            if (TELDAREL && object.Equals(this.fg.Rows[e.Row].UserData, 1))
            {
                e.Cancel = true;
                return;
            }
            switch (fg.Cols[e.Col].Name.Trim())
            {
                // For joint-venture import, investors are chosen only on joint invoices. The
                // choice is copied to the member rows that follow, and copying stops at the first
                // row that belongs to another parent. This relies on the trid sort.
                case "investor_nahrada":
                    if (ImportSeSdruzenymyFA && !Convert.ToBoolean(fg[e.Row, "fa_sdruzeni"]))
                    {
                        e.Cancel = true;
                        return;
                    }

                    // The picker is modal, and only an OK result changes the row.
                    AspeClient.modulCiselniky.frmCisPartneri oPart = new AspeClient.modulCiselniky.frmCisPartneri();
                    oPart.ShowDialog();
                    if (oPart.DialogResult == DialogResult.OK)
                    {
                        if (ImportSeSdruzenymyFA)
                        {
                    
                            // The display text joins the trimmed ID and the ICO. k_investor gets
                            // the register key, and inv_pl gets the payer flag, where a value that
                            // is not a bool counts as false.
                            fg[e.Row, e.Col] = oPart.pgsCisPartneri1.Veta["znacka"].ToString().TrimEnd(null) + " - IČO " + oPart.pgsCisPartneri1.Veta["ico"].ToString().Trim();
                            fg[e.Row, "k_investor"] = oPart.pgsCisPartneri1.KodVety;
                            fg[e.Row, "inv_pl"] = (oPart.pgsCisPartneri1.Veta["pl_dph"] is bool ? (bool)oPart.pgsCisPartneri1.Veta["pl_dph"] : false);

                           
                            int j = e.Row + 1;
                            int kod = Convert.ToInt32(fg[e.Row, "kod"]);
                            while (j < fg.Rows.Count)
                            {
                                // k_fa_sdruzeni must be an int equal to the joint invoice's kod.
                                // The first row that fails this test ends the copying.
                                if (this.fg[j, "k_fa_sdruzeni"] is int && Convert.ToInt32(this.fg[j, "k_fa_sdruzeni"]) == kod)
                                {
                                    fg[j, e.Col] = oPart.pgsCisPartneri1.Veta["znacka"].ToString().TrimEnd(null) + " - IČO " + oPart.pgsCisPartneri1.Veta["ico"].ToString().Trim();
                                    fg[j, "k_investor"] = oPart.pgsCisPartneri1.KodVety;
                                    fg[j, "inv_pl"] = (oPart.pgsCisPartneri1.Veta["pl_dph"] is bool ? (bool)oPart.pgsCisPartneri1.Veta["pl_dph"] : false);         
                                }
                                else break;
                                j++;
                            }
                        }
                        else
                        {
                            fg[e.Row, e.Col] = oPart.pgsCisPartneri1.Veta["znacka"].ToString().TrimEnd(null) + " - IČO " + oPart.pgsCisPartneri1.Veta["ico"].ToString().Trim();
                            fg[e.Row, "k_investor"] = oPart.pgsCisPartneri1.KodVety;
                            fg[e.Row, "inv_pl"] = (oPart.pgsCisPartneri1.Veta["pl_dph"] is bool ? (bool)oPart.pgsCisPartneri1.Veta["pl_dph"] : false);
                        }
                    }
                    break;
                case "dodavatel_nahrada":
                    AspeClient.modulCiselniky.frmCisPartneri oPart2 = new AspeClient.modulCiselniky.frmCisPartneri();
                    // For a joint venture the partner picker is limited to venture members: only
                    // the leader for a joint invoice, and any member otherwise.
                    if (sdruzeni)
                    {
                        string where = string.Empty;
                        bool farsd = fg[e.Row, "fa_sdruzeni"] is bool && Convert.ToBoolean(fg[e.Row, "fa_sdruzeni"]);
                        if (farsd)
                        {
                            // When more than one member has poradi 1, the last one read sets the
                            // filter.
                            foreach (DataRow dr in dsFaktury.Tables["sdruzeni_puv"].Rows)
                            {
                                if (Convert.ToInt32(dr["poradi"]) == 1)
                                {
                                    where = "c_partneri.kod =" + dr["kod"].ToString();
                                }
                            }
                            oPart2.pgsCisPartneri1.GridWhere = where;
                        }
                        else
                        {
                            // Example: members with kod 5 and 7 give the filter "c_partneri.kod =5
                            // or c_partneri.kod =7".
                            foreach (DataRow dr in dsFaktury.Tables["sdruzeni_puv"].Rows)
                            {
                                if (where == string.Empty)
                                    where = "c_partneri.kod =" + dr["kod"].ToString();
                                else
                                    where += " or c_partneri.kod =" + dr["kod"].ToString();
                            }
                            oPart2.pgsCisPartneri1.GridWhere = where;
                        }
                    }

                    oPart2.ShowDialog();
                    if (oPart2.DialogResult == DialogResult.OK)
                    {
                        fg[e.Row, e.Col] = oPart2.pgsCisPartneri1.Veta["znacka"].ToString().TrimEnd(null) + " - IČO " + oPart2.pgsCisPartneri1.Veta["ico"].ToString().Trim();
                        fg[e.Row, "k_dodavatel"] = oPart2.pgsCisPartneri1.KodVety;
                        fg[e.Row, "dod_pl"] = (oPart2.pgsCisPartneri1.Veta["pl_dph"] is bool ? (bool)oPart2.pgsCisPartneri1.Veta["pl_dph"] : false);
                    }
                    break;
                case "id_ucet_obj2_nahrada":
                    AspeClient.modulCiselniky.frmCisPartneriBU oPartBU = new AspeClient.modulCiselniky.frmCisPartneriBU();
                    oPartBU.ShowDialog();
                    if (oPartBU.DialogResult == DialogResult.OK)
                    {
                        // Bank accounts store only the trimmed ID, with no ICO added.
                        fg[e.Row, e.Col] = oPartBU.pgsCisPartneriBU1.Veta["znacka"].ToString().Trim();
                        fg[e.Row, "k_ucet_obj2"] = oPartBU.pgsCisPartneriBU1.KodVety;
                    }
                    break;
                case "id_partner_vlastnik_cd_nahrada":
                    AspeClient.modulCiselniky.frmCisPartneri opart_vlCD = new AspeClient.modulCiselniky.frmCisPartneri();
                    opart_vlCD.ShowDialog();
                    if (opart_vlCD.DialogResult == DialogResult.OK)
                    {
                        // The owner cell gets only the trimmed ID, and k_vlastnik_cd gets the
                        // register key.
                        fg[e.Row, e.Col] = opart_vlCD.pgsCisPartneri1.Veta["znacka"].ToString().TrimEnd(null);
                        fg[e.Row, "k_vlastnik_cd"] = opart_vlCD.pgsCisPartneri1.KodVety;
                    }   
                    
                    break;
            }
        }

        private void vsechnyPolozkyOK()
        {
            // Copies the tick into ok and colours the current row. A row ticked or unticked gets
            // the window colour. Only a row whose tick holds no bool, such as DBNull, turns light
            // coral.
            Boolean ok = false;
            if (this.fg[this.fg.Row, "vyber"] is bool) ok = (Boolean)this.fg[this.fg.Row, "vyber"];
            this.fg[this.fg.Row, "ok"] = ok;
            if ((this.fg[this.fg.Row, "vyber"] is bool && !(bool)this.fg[this.fg.Row, "vyber"]) || ok)
            {
                this.fg.Rows[this.fg.Row].StyleNew.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
                return;
            }
            this.fg.Rows[this.fg.Row].StyleNew.BackColor = System.Drawing.Color.LightCoral;
        }

        /// <summary>
        /// Akce při změně aktivního řádku - na grafu aktlních probrání.
        /// </summary>
        private void fg_AfterRowColChange(object sender, RangeEventArgs e)
        {
            // While loading, and on the header row, the row change is cancelled. Otherwise
            // kod_faktury follows the new current row and the grid layout is applied again.
            if (!nacitase && e.NewRange.TopRow >= 1)
            {
                kod_faktury = Convert.ToInt32(this.fg[e.NewRange.TopRow, "kod"]);
                UpravaGridu();
                nacitase = false;
            }
            else e.Cancel=true;
            
        }

        #region Vyplneni Polozek
        private void fg_polozky_Click(object sender, System.EventArgs e)
        {
            
        }
        #endregion

        #region NahradHodnoty
        private void NahradHodnoty()
        {
            dsFaktury.Clone();
            
            // Keeps only ticked invoices, stamps them with the variant key and then removes the
            // display-only columns. In joint-venture mode a ticked joint invoice also ticks and
            // stamps all of its members, found by k_fa_sdruzeni.
            for (int i = 0; i < this.dsFaktury.Tables["f_faktury"].Rows.Count; i++)
            {

                if (ImportSeSdruzenymyFA)
                {
                    // With joint-venture import the rows are walked through dvFA in sorted order.
                    // Deleting shrinks the view, so i-- reads the same index again.
                    DataRowView dr = dvFA[i];
                    if (dr["vyber"] is bool && Convert.ToBoolean(dr["vyber"]))
                    {
                        dr["k_varianta"] = varianta.KodVety;
                        if (Convert.ToBoolean(dr["fa_sdruzeni"]))
                        {
                            // The members sort after their joint invoice in dvFA, so they are
                            // already ticked when the loop reaches them and are kept.
                            foreach (DataRow drS in this.dsFaktury.Tables["f_faktury"].Select("k_fa_sdruzeni =" + dr["kod"]))
                            {
                                drS["vyber"] = true;
                                drS["k_varianta"] = varianta.KodVety;

                            }
                        }
                    }
                    else
                    {
                        dr.Delete();
                        // i-- assumes the deleted row leaves the collection. That holds for rows
                        // still in the Added state.
                        i--;
                    }
                }
                else
                {
                    DataRow dr = this.dsFaktury.Tables["f_faktury"].Rows[i];
                    if (Convert.ToBoolean(dr["vyber"])) dr["k_varianta"] = varianta.KodVety;
                    else
                    {
                        dr.Delete();
                        i--;
                    }
                }
            }
           
            // The grid is unbound first. Removing columns it is bound to would make it fail.
            fg.DataSource = null;

            // The display and lookup helper columns are dropped. Only key columns such as
            // k_investor, k_dodavatel and k_ucet_obj2 go on to the save.
            dsFaktury.Tables["f_faktury"].Columns.Remove("vyber");
            dsFaktury.Tables["f_faktury"].Columns.Remove("investor");
            dsFaktury.Tables["f_faktury"].Columns.Remove("investor_ico");
            dsFaktury.Tables["f_faktury"].Columns.Remove("investor_nahrada");
            dsFaktury.Tables["f_faktury"].Columns.Remove("dodavatel");
            dsFaktury.Tables["f_faktury"].Columns.Remove("dodavatel_ico");
            dsFaktury.Tables["f_faktury"].Columns.Remove("dodavatel_nahrada");
            dsFaktury.Tables["f_faktury"].Columns.Remove("id_ucet_obj2");

            dsFaktury.Tables["f_faktury"].Columns.Remove("dod_pl");
            dsFaktury.Tables["f_faktury"].Columns.Remove("inv_pl");
            dsFaktury.Tables["f_faktury"].Columns.Remove("id_ucet_obj2_nahrada");

            dsFaktury.Tables["f_faktury"].Columns.Remove("id_partner_vlastnik_cd");
            dsFaktury.Tables["f_faktury"].Columns.Remove("id_partner_vlastnik_cd_ico");
            dsFaktury.Tables["f_faktury"].Columns.Remove("id_partner_vlastnik_cd_nahrada");
           
            // The child tables lose their ID and replacement-text columns in the same way.
            dsFaktury.Tables["f_faktury_polozky"].Columns.Remove("id_objekt");
            dsFaktury.Tables["f_faktury_polozky"].Columns.Remove("id_objekt_nahrada");
            dsFaktury.Tables["f_faktury_polozky"].Columns.Remove("id_psr");
            dsFaktury.Tables["f_faktury_polozky"].Columns.Remove("id_psr_nahrada");

            dsFaktury.Tables["f_faktury_subd"].Columns.Remove("id_dodavatel");
            dsFaktury.Tables["f_faktury_subd"].Columns.Remove("id_dodavatel_ico");
            dsFaktury.Tables["f_faktury_subd"].Columns.Remove("id_dodavatel_nahrada");
            dsFaktury.Tables["f_faktury_subd"].Columns.Remove("id_pkv");
            dsFaktury.Tables["f_faktury_subd"].Columns.Remove("id_pkv_nahrada");
            dsFaktury.Tables["f_faktury_subd"].Columns.Remove("int_ext");
            
            dsFaktury.Tables["f_inv_rozpis"].Columns.Remove("id_partner");
            dsFaktury.Tables["f_inv_rozpis"].Columns.Remove("id_partner_ico");
            dsFaktury.Tables["f_inv_rozpis"].Columns.Remove("id_partner_nahrada");
            dsFaktury.Tables["f_inv_rozpis"].Columns.Remove("id_psr");
            dsFaktury.Tables["f_inv_rozpis"].Columns.Remove("id_psr_nahrada");
            
            // The renamed IDs replace the original ID column under the original name.
            if (velnevio)
            {
                dsFaktury.Tables["f_faktury"].Columns.Remove("znacka");
                // Example: an imported ID F1 renamed to F1_2 is saved as znacka F1_2.
                dsFaktury.Tables["f_faktury"].Columns["new_znacka"].ColumnName = "znacka";
            }


        }
        #endregion

        /// <summary>
        /// Povolí grid podle toho, zda je vybrán soubor
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // The grid accepts input only while a file path is shown.
            if (((Control)ucAutoLookSoubor.AspeTextBox).Text == string.Empty)
            {
                this.fg.Enabled = false;
            }
            else
            {
                this.fg.Enabled = true;
            }
        }

        private void ImportF8_Closing(object sender, CancelEventArgs e)
        {
            // Runs on every close, including when a rejected load or a cancelled dialog closes the
            // form.
            if (this.transformace != Transformace.DmsF8) Hotovo();
        }



     
        private void wizardControl1_Load(object sender, EventArgs e)
        {
            // The wizard opens with the file dialog. Cancelling it closes the form, because no
            // path is set yet.
            this.button1_Click(null, null);
        }

        private void btnVse_Click(object sender, EventArgs e)
        {
            // Grid rows from 1 up are data rows. Each assignment writes through to the bound row.
            // Flagged rows keep their tick.
            for (int i = 1; i < fg.Rows.Count; i++)
            {
                if (TELDAREL && object.Equals(this.fg.Rows[i].UserData, 1)) continue;  
                this.fg[i, "vyber"] = true;
            }
        }

        private void btnNic_Click(object sender, EventArgs e)
        {
            // Unticking covers every data row, flagged rows included.
            for (int i = 1; i < fg.Rows.Count; i++)
            {
                this.fg[i, "vyber"] = false;
            }
        }

        private void btnInv_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < fg.Rows.Count; i++)
            {
                
                // Flips each row's tick, skipping flagged rows.
                if (TELDAREL && object.Equals(this.fg.Rows[i].UserData, 1)) continue;

                this.fg[i, "vyber"] = !Convert.ToBoolean(this.fg[i, "vyber"]);
            }
        }

        private void Hotovo()
        {
            try
            {
                // Deletes the file only when both the store and the name are set. Errors are
                // ignored, and after a failure both stay set. After a success a second call does
                // nothing, because both have been cleared.
                if (TmpFile != null)
                    if (jmenoDocasSouboru.Length > 0)
                    {
                        TmpFile.DeleteFile(jmenoDocasSouboru);
                        TmpFile = null;
                        jmenoDocasSouboru = string.Empty;
                    }
            }
            catch
            {
            }

        }

        /// <summary>
        /// ZIPPING'
        /// </summary>
        /// <param name="ms1"></param>
        /// <param name="nazev"></param>
        /// <returns></returns>
        private MemoryStream zazipuj(Stream ms1, string nazev)
        {
            // Packs one stream into an in-memory zip with a single entry. The entry is named nazev
            // plus .xml, or file1.xml when nazev is null or empty. Example: nazev "abc" gives
            // "abc.xml".
            string jmenoZipEntry = "file1.xml";
            if (nazev != null && nazev != "")
                jmenoZipEntry = nazev + ".xml";
            int velikostBufferu = 2048;
            byte[] buffer = new byte[velikostBufferu];
            // Reading starts from the beginning, whatever position the input stream had.
            ms1.Seek(0, SeekOrigin.Begin);
            MemoryStream ms2 = new MemoryStream();
            ZipOutputStream zOutstream = new ZipOutputStream(ms2);
            //chceme pouze jeden soubor v ZIP archivu a to ten ktery se jmenuje ssssssss_rrrr.mmm takze: 
            ZipEntry entry = new ZipEntry(jmenoZipEntry);
            zOutstream.PutNextEntry(entry);




            // The level is set after PutNextEntry, so it applies to the entry being written.
            zOutstream.SetLevel(5);
            while (true)
            {
                // velikostBufferu is reused as the number of bytes read. A count of 0 ends the
                // loop.
                velikostBufferu = ms1.Read(buffer, 0, buffer.Length);
                if (velikostBufferu <= 0)
                {
                    break;
                }
                zOutstream.Write(buffer, 0, velikostBufferu);//vlastní zipování 1x2048 bytů
            }
            // Finish and not Close, so the MemoryStream under it stays open for the caller.
            zOutstream.Finish();
            // After writing, the returned stream's position is at its end, so a reader must seek
            // to 0 first.
            return ms2;
        }

        /// <summary>
        /// Přijímá byte[] a to resave do tempu
        /// </summary>
        /// <param name="zip_buff"></param>
        private void srXML(byte[] zip_buff)
        {
            // Writes the unzipped content into a new isolated-storage file named with the current
            // time, then points NazevSouboru at it so the next load reads it. A null or empty
            // buffer still creates the file, leaves it empty, and still switches NazevSouboru.
            jmenoDocasSouboru = "importZ" + System.DateTime.Now.ToString("yyyy-MM-dd_hh.mm.ss.ffff") + ".xml";
            // The per-user, per-domain store is kept in TmpFile, so Hotovo later deletes the file
            // from the same store.
            TmpFile = IsolatedStorageFile.GetUserStoreForDomain();
            using (FileStream ms = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Create, TmpFile))
            {
                if (zip_buff != null && zip_buff.Length != 0)
                {
                    zipDekomprimuj(zip_buff, ms);
                    ms.Close();
                    zip_buff = null;
                }
            }
            NazevSouboru = jmenoDocasSouboru;
        }

        /// <summary>
        /// Dokomprimuje Buff do Do Streamu ms2
        /// </summary>
        private void zipDekomprimuj(byte[] buff, System.IO.FileStream ms2)
        {
            // Copies only the first entry of the archive into ms2, in blocks of up to 2048 bytes.
            // Any later entries are not read.
            MemoryStream ms1 = new MemoryStream(buff);
            ms1.Seek(0, SeekOrigin.Begin);
            using (ZipInputStream zInstream = new ZipInputStream(ms1))
            {
                int velikostBufferu = 2048;
                byte[] buffer = new byte[2048];
                //vzhledem k tomu ze v ZIPu je pouze jeden archiv a v necm zkoprimovan*ym je vzdy jenom jeden soubor, je kodink jednodussi
                ZipEntry entry = zInstream.GetNextEntry();
                while (true)
                {
                    velikostBufferu = zInstream.Read(buffer, 0, buffer.Length);
                    if (velikostBufferu <= 0)
                    {
                        break;
                    }
                    ms2.Write(buffer, 0, velikostBufferu);
                }
            }
        }

        /// <summary>
        /// Testuje Soubor jestli je XML nebo .ZIP a to jen z FileStreamu (ještě před konvertovaním).
        /// </summary>
        /// <param name="fs"></param>
        /// <returns>true když .Zip a false když jiné </returns>
        private bool TestZip(System.IO.FileStream fs)
        {
            // Compares the first five bytes with a fixed five-byte signature. A file shorter than
            // five bytes counts as not a zip. The stream is rewound on both paths, so the caller
            // reads from the start.
            bool testOk = false;
            byte[] zazn = new byte[5];
            fs.Seek(0, SeekOrigin.Begin);
            if (5 == fs.Read(zazn, 0, 5)
                && (zazn[0] == 0x50 && zazn[1] == 0x4B && zazn[2] == 0x03 && zazn[3] == 0x04 && zazn[4] == 0x14))//ok ani hexrecode ani multieditor tohle nezvedá ani jako jinak nelze
            {
                testOk = true;
            }
            fs.Seek(0, SeekOrigin.Begin);
            return testOk;
        }

        private void chBOdpocitatDane_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chBOdpocitatDane_CheckedChanged_1(object sender, EventArgs e)
        {
            // Every change of the checkbox sets prepisDPH to 0. NextClick also sets it to 0 before
            // saving.
            this.prepisDPH = 0;
        }

        private void ucAutoLookSoubor_OnThreeDotButtonClick(object sender)
        {
            // Loads the same way as button1_Click, but keeps whatever filter the dialog already
            // has. Cancelling leaves the form open, and an exception from loading is shown as its
            // plain message.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (this.transformace != Transformace.DmsF8) Hotovo();
                NazevSouboru = this.openFileDialog1.FileName;
                ((Control)ucAutoLookSoubor.AspeTextBox).Text = this.openFileDialog1.FileName;

                try
                {
                    this.JinyFormatDatumu = false;
                    nactiDataProZobrazeni();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, StringResource.GetString("strASPE"));
                }
            }
        }
        #endregion

        private void rbOdClenuSdruzeni_CheckedChanged(object sender, EventArgs e)
        {
            ImportSeSdruzenymyFA = false;
            if (nacitase) return;
            // Stores the forced-off flag under a key built from FAAASdruzeniI and the variant key.
            // Nothing is stored while a load is running.
            Konfigurace.ZapisKonfiguraci(@"FAAASdruzeniI" + varianta.KodVety, ImportSeSdruzenymyFA, true);
        }

        private void wizardControl1_SelectionChanged(object sender, EventArgs e)
        {
            


            // On page 0 joint-venture import is switched off whichever branch runs, and Finish is
            // disabled. On page 1 Finish is enabled.
            if (((WizardControl)wizardControl1).SelectedIndex == 0)
            {
                if (this.sdruzeni && (typ_F == TYP_FIRMY.zhotovitel || typ_F == TYP_FIRMY.pouze_cistac))
                {
                    
                    ImportSeSdruzenymyFA = false;
                }
                else
                    ImportSeSdruzenymyFA = false;
                ((WizardControl)wizardControl1).EnableFinishButton = WizardControl.Status.No;
                
            }
            if (((WizardControl)wizardControl1).SelectedIndex == 1)
            {

                ((WizardControl)wizardControl1).EnableFinishButton = WizardControl.Status.Yes;
                

            }
        }


    }
}
