/*
 * A partial Windows Forms wizard class that declares its controls, its data holders (DataSets,
 * DataTables, DataViews and cached rows) and many state flags and codes, and sets itself up in two
 * constructors. Both constructors run InitializeComponent, then registruj, then read the firm
 * type. The one with parameters also stores the variant, the realisation module and the
 * transformation, titles the first page, turns off the Finish button and sets the XC4 or XDC flag.
 * Dispose releases the component container before calling the base form.
 */
using System;
using System.Windows.Forms;
using System.IO.IsolatedStorage;
using System.Drawing.Printing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using C1.Win.C1FlexGrid;
using GemBox.Spreadsheet;
using AspeSdilene.Enums;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeServer.Interface;

namespace AspeClient.modulRealizace.Controls.Export
{
	/// <summary>
	/// Summary description for ImportFaZP.
	/// </summary>
	public partial class ImportFaZP8 : AspeBaseForm
	{
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private System.Windows.Forms.Panel groupBox1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private C1.Win.C1FlexGrid.C1FlexGrid fg;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private C1.Win.C1FlexGrid.C1FlexGrid fg_polozky;
        private C1.Win.C1FlexGrid.C1FlexGrid fg_sub;
        private C1.Win.C1FlexGrid.C1FlexGrid FGrozpisInv; 
        private SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelSubdodavky;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelFaktZXML;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelPolozky;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelSplatky;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelRozpisSplatky;
        private Button btnVse;
        private Button btnNic;
        private Button btnInv;
        private Label label3;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbInterval;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBOdpocitatDane;
        private ucAutoLookUpTextBox ucAutoLookSoubor;
        private Label label4;
        private SdileneCtrls.DoubleCalendar.DoubleCalendarPanel doubleCalendarPanel1;
        private SdileneCtrls.TextBoxs.AspeButtonTextbox ucAutoLookUpTextBox1;
        private TabPage tabPage3;
        private SdileneCtrls.TabControls.AspeTabControl2 tabControl2;
        private TabPage tabPage4;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FGZjistProt;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBSubdodavky;
        private TabPage tabPage5;
        private Panel groupBox5;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FGValorZP;
        private SplitContainer splitCValorZP;
        private Button button3;
        private Button button2;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FGPolVaorZP;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        private Panel groupBox3;
        private ComboBox comboBox1;
        private ucAutoLookUpTextBox ucAutoLookDodavatel;
        private SdileneCtrls.TextBoxs.AspeRadioButton radioButton7;
        private SdileneCtrls.TextBoxs.AspeRadioButton radioButton6;
        private SplitContainer splitCCelyF;
        private SplitContainer splitCPolozkyFA;
        private Crownwood.Magic.Controls.WizardPage wizardPage4;
        private SdileneCtrls.TabControls.AspeTabControl2 aspeTabControl21;
        private TabPage tabPage7;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlGUtvaru;
        private Crownwood.Magic.Controls.WizardPage wizardPage5;
        private RichTextBox rTBPrecerpani;
        private Panel panel3;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbSeSpolecneFA;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbOdClenuSdruzeni;
        private ComboBox comboBox2;
        private Label label8;
        private Transformace transformace;
        /// <summary>
        /// Set to true only by the three-argument constructor when transformace is
        /// Transformace.XC4. The parameterless constructor leaves it false.
        /// </summary>
        private bool XC4 = false;
        /// <summary>
        /// Set to true only by the three-argument constructor when transformace is
        /// Transformace.XDC. The switch sets at most one of XC4 and XDC.
        /// </summary>
        private bool XDC = false;
        private DateTime dat_uzaverky;
        public modulRealizaceControl _hlavni; //Strom v nadrazenem okne.
        private IVarianta varianta;
        private ImodulRealizace modulRealizace;
        private System.Data.DataSet dsFaktury;
        private System.Data.DataTable dsSub;
        private System.Data.DataTable dsPolozky;
        private System.Data.DataTable dtPartneri;
        private System.Data.DataSet dsUtvary;
        private System.Data.DataSet dsVsechnyObjekty;
        private System.Data.DataSet dsVsechnyPartneri;
		private System.Data.DataSet dsVsechnyPartneriBU;
		private System.Data.DataTable dsRozpisFa;
		private System.Data.DataTable dsRozpisSplatek;
		private System.Xml.XmlTextReader reader;
		private DataRow newRowPartneri = null;
		private DataRow newRowFaktury = null;
		private DataRow newRowSubdodavky = null;
		private DataRow newRowPolozkyFa = null;
		private DataRow newRowRozpisFa = null;
		private string NazevSouboru = String.Empty;
        private Hashtable htObj = new Hashtable();
		private Hashtable htPolSub = new Hashtable();

		#region Deklarace promennych
		private int typ_obdobi_cerpani; //0 - zadne obdobi, 1 - mesicni obdobi
		private bool VyssiAgregace = false;
		private bool PovolitPrecerpaniProv = true;
		private bool PovolitPrecerpaniFakt = true;
		private bool TELDAREL = false;
		public ArrayList _KodyObjektu = new ArrayList();
		private bool TELDAREL_EU_Fondy = false;
		private bool Platce_DPH = false;
		private TYP_FIRMY typ_F = TYP_FIRMY.INVESTOR;
		/// <summary>
		/// Read-only public view of _provedRefreshStromu. The backing field starts as false and
		/// nothing shown here sets it, so callers get false unless other code in the class changes
		/// it.
		/// </summary>
		public bool _ProvedRefreshStromu
		{
			get { return _provedRefreshStromu; }
		}
		/// <summary>
		/// Stays null unless something assigns it. Dispose releases it only when it is non-null and
		/// disposal is explicit.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private bool _provedRefreshStromu = false;
		private bool BylMessageTELDAREL = false;
		#endregion
		#region Autokontroly
		private bool uzavirat_cerpani = false;
		#endregion
		/// <summary>
		/// Starts as String.Empty rather than null, so string operations on it before assignment do
		/// not throw.
		/// </summary>
		private string basePath = String.Empty;

		/// <summary>
		/// Created when the field is declared, so it is never null, even on an instance built by
		/// the parameterless constructor.
		/// </summary>
		private ArrayList ChybyCteni = new ArrayList();
		#region KODY A ID
		private int kod_faktury = -1;
		private int typ_pozastavka = -1;
		private int akt_pozastavka = -1;
		private int akt_zapocitat = -1;
		private int typ_zapocitat = -1;
		private bool prepocitavat_pozastavku = false;
		private int typ_valorizace = 0;
		private int typ_obdobi_valorizace = 0;
		#endregion

		private byte prepisDPH = 0; //0 - neprepisovat, 1 - dle nastaveni prijemce plneni, 2 - pouze ocechovane dph, 3 - u tuzemskych i zahranicnich ostatni 21, u intra a mimo eu dle nastaveni prijemce
		private bool BylaZapocitatelnost = true;
        private int akt_Zeme_DPH = -1;
		private string akt_Zeme = string.Empty;
		private bool BylaZeme = false;
		private bool NacitamFA = false;
		private DataSet dsDodavatele = null;
        private int KodDodavatele = -1; //ID obchodniho partnera dodavatele

		private ArrayList Investori = new ArrayList();
		private ArrayList Dodavatele = new ArrayList();

		//Jedna se o novou strukturu
		private bool novastruktura = false;

		//Ulozene puvodni objekty	
		private System.Data.DataSet dsPuvodniObjekty = new System.Data.DataSet();

		private string hlaseni = String.Empty;

        private bool bylasplatka = true;
		private bool JinyFormatDatumu = false;

		private bool bylastr = false;
        private bool ImportSubd = false;
		private bool BylyMazaneFAZP = false;
		private System.Data.DataTable dtZP;
		private System.Data.DataTable dtZPPolozky;
		private System.Data.DataTable dtZPPolozkySubd;
		private System.Data.DataTable dtObjekty;
		private System.Data.DataTable dtDodatky;
		private System.Data.DataTable dtUtvary;
		private System.Data.DataTable dtUdajeVarianta;
		private System.Data.DataTable dtInvestori;
		private System.Data.DataTable dtDodavateli;
		private System.Data.DataTable dtZPV;
		private System.Data.DataTable dtObjektyValor;
		private ArrayList Arr = new ArrayList();
		private bool BylMessazeTELDAREL = false;
		private bool Nacitam = false;
		private bool PredchoziDatumyKonvertovany = false;
		private DataView dvFA;
		private DataView dvZP;
		private DataView dvVZP;
		private DataView dvVZPO;
		private bool ImportSeSdruzenymyZP = false;
		private DataRow NewRowRozpisSplatek;
		private System.Data.DataSet dsPrirazeniPartneri;
		private System.Data.DataSet dsProTisk;
		private System.Data.DataSet dsObjektovaStruktura;
		private System.Data.DataTable dtZalohaKlicu;
		private bool zpjet = false;
		private int VybranaEtapa = 0;
        private DataSet dsTempImport;
		private bool VratimK = false;
        private bool nacitase = true;
        private int kod_polozky = 0;
		private int typSdruzeni = 0;
		private bool bylZpet = false;
		private int Varianta_kod_R_Strom = 0;
		private SpolecneFunkceImportFaZP SpolecneFunkce;
		
        private IsolatedStorageFile TmpFile;
		private System.Data.DataSet dsPrirazeniUtvary;

		private string jmenoDocasSouboru;

		/// <summary>
		/// Parameterless constructor. It leaves varianta, modulRealizace and transformace at their
		/// defaults (null, null and the enum's zero value), leaves XC4 and XDC false, and does not
		/// change the Finish button state.
		/// </summary>
		public ImportFaZP8()
		{
			// Has to come before registruj, because registruj uses control fields that no code
			// shown here assigns.
			InitializeComponent();
			registruj();
			// Overwrites the INVESTOR default given in the field declaration with the role that
			// RoleFirmy reports.
			typ_F = RoleFirmy.TypFirmy();
		}

		/// <summary>
		/// Wires the controls after creation. A text change in the file lookup box goes to
		/// textBox1_TextChanged. Both date pickers of the double calendar share dtp_ValueChanged,
		/// so either bound changing triggers the same handler. It then lays out the first two
		/// wizard tab pages. Both constructors call it once, so handlers are not attached twice per
		/// instance.
		/// </summary>
		private void registruj()
		{
			ucAutoLookSoubor.likeTextBox.TextChanged += new EventHandler(textBox1_TextChanged);
			doubleCalendarPanel1.dateTimeOd.ValueChanged += new EventHandler(dtp_ValueChanged);
			doubleCalendarPanel1.dateTimeDo.ValueChanged += new EventHandler(dtp_ValueChanged);
			// Indexes the wizard's pages directly. This needs at least two pages in
			// wizardControl1.TabControl, or an ArgumentOutOfRangeException is thrown.
			wizardControl1.TabControl.TabPages[0].Dock = DockStyle.Fill;
			wizardControl1.TabControl.TabPages[1].Dock = DockStyle.Fill;
			// Only the second page gets the 16-pixel padding on every side. The first page fills
			// its area with no inner margin.
			wizardControl1.TabControl.TabPages[1].Padding = new System.Windows.Forms.Padding(16);
		}

		/// <summary>
		/// Main constructor. It needs a non-null varianta, because the subtitle line calls its
		/// VratPopisDoStromu method straight away. modulRealizace and transformace are only stored
		/// here.
		/// </summary>
		public ImportFaZP8(IVarianta varianta, ImodulRealizace modulRealizace, Transformace transformace)
		{
			InitializeComponent();

            registruj();
	
			// The Finish button starts disabled in this constructor, so the wizard cannot finish
			// until other code enables it again.
			wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			this.varianta = varianta;
			this.modulRealizace = modulRealizace;
			// The subtitle is the localized "strOption" text, a colon and a space, then the
			// variant's tree description. If that resource text is "Option" and the description is
			// "V1", the result is "Option: V1".
			wizardPage1.SubTitle = StringResource.GetString("strOption") + ": " + this.varianta.VratPopisDoStromu();
			this.transformace = transformace;
			// Read again here, in the same way as in the parameterless constructor, so both ways
			// of building the form store the firm role.
			typ_F = RoleFirmy.TypFirmy();

			// Turns the transformation value into the two boolean flags. XC4 sets XC4, XDC sets
			// XDC, and any other value leaves both false.
			switch (transformace)
			{
				case Transformace.XC4:
                    {
                        XC4 = true;
                        break;
                    }
				case Transformace.XDC:
                    {
                        XDC = true;
                        break;
                    }
				default:
                    {
					    break;
                    }
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// True only on an explicit Dispose call. The component container is then released
			// here, while base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
                {
					components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

    }
}
