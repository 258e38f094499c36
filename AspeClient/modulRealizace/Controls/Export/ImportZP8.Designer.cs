using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;

using Microsoft.Win32;
using C1.Win.C1FlexGrid;
using System.Collections;
using AspeClient.Tools;
using AspeServer;
using C1.Win.C1TrueDBGrid;
using AspeSdilene.Enums;


namespace AspeClient.modulRealizace.Controls.Export
{
    public partial class ImportZP8 : AspeBaseForm
    {
        #region DesignerImportZP8
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private System.Windows.Forms.Panel panel1;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        private System.Windows.Forms.Button buttonAll;
        private System.Windows.Forms.Button buttonNothing;
        private System.Windows.Forms.Button buttonRevers;
        private System.Windows.Forms.Panel groupBox2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
        private System.Windows.Forms.Label label2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlGUtvaru;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBSubdodavky;
        private System.Windows.Forms.TabPage tabPage2;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FGDodavatele;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        private Crownwood.Magic.Controls.WizardPage wizardPage4;
        private System.Windows.Forms.RichTextBox richTextBox2;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private Crownwood.Magic.Controls.WizardPage wizardPage5;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chkBLogPrecerpani;
        private System.Windows.Forms.Button btnTiskLogu;
        private System.Windows.Forms.Label label1;
        private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl2;
        private System.Windows.Forms.TabPage tabPage3;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FGinvestori;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel groupBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton5;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Panel groupBox5;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid3;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBOdpocitatDane;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBDanoveSazby;
        private AspeClient.SdileneCtrls.TextBoxs.AspeButtonTextbox ucAutoLookUpTextBox1;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelVyberZPDleObd;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbInterval;
        private System.Windows.Forms.Panel panel2;
        private AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel doubleCalendarPanel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel groupBox3;
        private System.Windows.Forms.ComboBox comboBox1;
        private modulCiselniky.ucAutoLookUpTextBox ucAutoLookDodavatel;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton7;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton6;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbSeSpolecneZP;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbOdClenuSdruzeni;
        private System.Windows.Forms.TabPage tabPage6;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FGSdruzeni;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion 

        #region Promenne

        #region private
        private modulRealizaceControl _hlavni;
        private System.Windows.Forms.TreeView tnImport = new TreeView();
        private DataSet ds = new DataSet();
        private ArrayList ChybyCteni = new ArrayList();
        private string NazevSouboru;
        
        private bool novastruktura;
        private bool jinastruktura = false;
        private bool nejsouZP = false;
        
        private int uroven = 1;
        private DateTime obdobiOd = DateTime.MinValue;
        private DateTime obdobiDo = DateTime.MaxValue;
        
        private ArrayList Investori;
        private ArrayList Dodavatele;
        private DataRow drNewDod;
        private bool NacitamPartneri = false;
        private bool nacitamDodatek = false;
        private bool SeznamDodatku = false;
        private bool ImportSeSdruzenymyZP = false;
        private bool StaraStr = false;
        private bool Platce_DPH = false;
                
        private ArrayList PrepocetDPHZP;
        private ArrayList PrepocetDPHVZP;

        private bool Aktivovat_CheckBox = false;
        private bool VyssiAgregace = false, bylastr = false;
        private int VyssiAgregaceInt = 0;
        private bool JinyFormatDatumu = false;
        private bool PredchoziDatumyKonvertovany = false;
        private bool ImportSubd = true;
        private bool Vratim = true;

        private SpolecneFunkceImportFaZP SpolecneFunkce;

        // Vkladani spolecneho zp do objektoveho stromu
        private int kod_etapy_nadZP = 0;
        private int pocetiteraci = 0;
        private int VybranaEtapa = -1;
        private bool ExistujeZP = false;
        
        private bool BylaZapocitatelnost = true;
        private int akt_zapocitat = -1;
        private bool TELDAREL_EU_fondy = false;
        private DateTime dat_uzaverky;

        private bool BylMessazeTELDAREL = false;
        private int akt_Zeme_DPH = -1, typ_valorizace = 0, typ_obdobi_valorizace = 0;
        private string akt_Zeme = string.Empty;
        private bool BylaZeme = false;

        private bool PovolitPrecerpaniProv = true, PovolitPrecerpaniFakt = true, uzavirat_cerpani = false;
        private bool NezapisujLog = false;
        private int typSdruzeni = 0;
        private Hashtable htClenoveSdruzeni;

        #endregion
        
        #region datasety
        private DataTable dtZP;
        private DataTable dtZPPolozky;
        private DataTable dtZPPolozkySubd;
        private DataTable dtObjekty;
        private DataTable dtDodatky;
        private DataTable dtUtvary;
        private DataTable dtUdajeVarianta;
        private DataTable dtPartneri;
        private DataTable dtInvestori;
        private DataTable dtDodavateli;
        private DataTable dtZPV;
        private DataTable dtObjektyValor;

        private DataSet dsObjektovaStrukturaPuvodni;
        private DataRow drNewO, NewRowZP1, NewRowUtvary1;
        private DataSet dsObjektovaStruktura;
        
        private int posl_kodUtvaru;
        private bool zamykaniObdobi;
        private DataSet dsProTisk;
        private ArrayList ArrPredbImport;
        #endregion

        TYP_FIRMY typ_F;
        DataSet dsPrirazeniPartneri, dsPrirazeniDodavatele, dsPrirazeniSdruzeni, dsPrirazeniUtvary,dsPartneri;
        DataSet dsDodavatele = null;
        bool Nacitam = false;
        bool ConfigSucc = false;
        bool nacitaSeKonfigurace = false;
        object obj_konfig = null;
        private TreeViewKombo ProObjekty;
        DataTable dtZalohaKlicu;
        string ZnackaPridelenehoObjektu;

        private DataSet dsTempImport = null;
        private DataSet dsTempStavajici = null;

        private System.IO.IsolatedStorage.IsolatedStorageFile TmpFile;
        private string jmenoDocasSouboru;

        private bool XC4 = false, TELDAREL = false, XDC = false;
        string enter = "" + (char)13 + (char)10 + "";
        int pocet_des_mnoz_pr_cerp_akt = -1;
        bool Zaokrouhli = false;
        int typ_pozastavkyZP = -1, prepisDPH = 0;
        int KodDodavatele = -1;
        bool zpjet = false;
        int kodVZP = 0;
        bool nacitase = false;

        #endregion
        
        public ImportZP8()
        {
    		InitializeComponent();
            registruj();
        }

        public ImportZP8(modulRealizaceControl hlavni)
        {
            InitializeComponent();
            registruj();
            _hlavni = hlavni;

            object o = Konfigurace.VratKonfiguraci("TiskLoguPredbImp", false);
            chkBLogPrecerpani.Checked = o is bool ? (bool)o : false;

            o = Konfigurace.VratKonfiguraci("chBDanoveSazby", false);
            chBDanoveSazby.Checked = o is bool ? (bool)o : false;

            o = Konfigurace.VratKonfiguraci("chBSubdodavky", false);
            this.ImportSubd = chBSubdodavky.Checked = o is bool ? (bool)o : false;
        }

        private void registruj()
        {
            this.wizardControl1.TabControl.TabPages[0].Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[0].Padding = new System.Windows.Forms.Padding(0x10);

            this.wizardControl1.TabControl.TabPages[1].Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[1].Padding = new System.Windows.Forms.Padding(0x10);

            this.wizardControl1.TabControl.TabPages[2].Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[2].Padding = new System.Windows.Forms.Padding(0x10);

            this.wizardControl1.TabControl.TabPages[3].Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[3].Padding = new System.Windows.Forms.Padding(0x10);

            this.wizardControl1.TabControl.TabPages[4].Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[4].Padding = new System.Windows.Forms.Padding(0x10);

            doubleCalendarPanel1.dateTimeOd.ValueChanged += new EventHandler(dtp_ValueChanged);
            doubleCalendarPanel1.dateTimeDo.ValueChanged += new EventHandler(dtp_ValueChanged);
        }

        public ImportZP8(modulRealizaceControl hlavni, bool XC4, bool TELDAREL, bool XDC)
        {
            InitializeComponent();
            registruj();
            _hlavni = hlavni;
            this.XC4 = XC4;
            this.TELDAREL = TELDAREL;
            this.XDC = XDC;

            if (this.TELDAREL) this.XC4 = this.TELDAREL;
            if (this.XDC) this.XC4 = this.XDC;

            object o = Konfigurace.VratKonfiguraci("TiskLoguPredbImp", false);
            chkBLogPrecerpani.Checked = o is bool ? (bool)o : false;

            o = Konfigurace.VratKonfiguraci("chBDanoveSazby", false);
            chBDanoveSazby.Checked = o is bool ? (bool)o : false;

            o = Konfigurace.VratKonfiguraci("chBSubdodavky", false);
            ImportSubd = chBSubdodavky.Checked = o is bool ? (bool)o : false;
        }

    }
}
