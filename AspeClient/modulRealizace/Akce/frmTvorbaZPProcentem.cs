/*
 * Declares the controls, data sets, lookup codes and flags of a Windows Forms form derived from
 * AspeBaseForm, along with its constructor and Dispose override. The constructor only runs
 * InitializeComponent. Every other starting state comes from field initializers: codes start at
 * -1, most data sets start as null, and several flags start as true. Dispose releases the
 * components container before handing over to the base form.
 */
using System.Collections;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.modulRealizace.Controls;
using System.Xml.XPath;
using AspeSdilene;
using C1.Win.C1FlexGrid;
using System.Windows.Threading;
using System.Threading;
using C1.Win.C1Command;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace AspeClient.modulRealizace.Akce {
	public partial class frmTvorbaZPProcentem : AspeClient.Tools.AspeBaseForm {
		private System.Windows.Forms.Panel panelTlacitka;
		private System.Windows.Forms.Panel panelSeznam;
		private System.Windows.Forms.Button btnStorno;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnVsechno;
		private System.Windows.Forms.Button btnNic;
		private System.Windows.Forms.Button btnInverze;
		IVarianta varianta;
		/// <summary>
		/// These data sets and the table stay null until something assigns them, so code that reads
		/// them must expect null at first.
		/// </summary>
		private DataSet dsZP = null;
		private DataSet dsPol = null;
		private DataSet dsZPPol = null;
		private DataTable dtMnozstviProv = null;

		#region Nastaveni prehledu desetinnych mist
		/// <summary>
		/// These ints have no initializer, so each one starts at 0.
		/// </summary>
		private int desCena;
		private int desCenaRozp;
		private int desCenaJCRozp;
		private int desCenaCerp;
		private int desMnozstvi;
		private int desMnozstviRozp;
		private int desMnozstviCerp;
		#endregion
		private C1.Win.C1FlexGrid.C1FlexGrid flex;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGridFiltrace;
		private System.Windows.Forms.ImageList imageListButton;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button buttonFilterRemove;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBZapocit;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panelUdajeSdruzeni;
		private SdileneCtrls.Expander.AspeExpander dropDownPanel1;
		private System.Windows.Forms.Panel panel1;
		private SdileneCtrls.TextBoxs.AspeTextBox2 textBoxCisloProtokolu;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label10;
		private SdileneCtrls.TextBoxs.AspeDateTimePicker c1dateMesicARokProtokolu;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Panel panel5;
		private SdileneCtrls.TextBoxs.AspeRadioButton rbDod;
		private SdileneCtrls.TextBoxs.AspeRadioButton rbPuvmn;
		private System.Windows.Forms.ComboBox cbVyberDodatku;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox3;
		private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox1;
		private System.Windows.Forms.Label label5;
		private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox2;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
		private System.Windows.Forms.ComboBox cBsazbaDPH;
		private System.Windows.Forms.ComboBox cBTypDph;
		private System.Windows.Forms.Label lblChyba;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbSubd;
		private System.Windows.Forms.Label label4;
		private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TBProcPrecerpProv;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBPrecerpProv;
		private System.Windows.Forms.Label label6;
		private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TBProcPrecerpFakt;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBPrecerpFakt;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
		public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxObjednatel;
		private System.Windows.Forms.Button bPrevzitMnozstvi;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBDocerpane;
		#region Nové deklarace	
		
		ImodulRealizace realizace;
		int kodRealizace;
		/// <summary>
		/// Read-only view of kodObjektu; it returns -1 until a value is assigned.
		/// </summary>
		public int KodObjektu {get {return kodObjektu;}}
		/// <summary>
		/// Read-only view of kodZP; like KodObjektu, it returns -1 while unset.
		/// </summary>
		public int KodZP {get {return kodZP;}}
        private int kodObjektu = -1;
        private int kodZP = -1;
		/// <summary>
		/// Both flags start as true and change only if something assigns them.
		/// </summary>
		bool PovolitPrecerpaniFakt = true;
		bool PovolitPrecerpaniProv = true;
		string ZnackaSdruzenehoZP = string.Empty;
		TYP_UZLU typUzlu;
		/// <summary>
		/// Starts as true as soon as the form is built.
		/// </summary>
		bool Nacitase = true;
        /// <summary>
        /// Holds -1 until set, the same rule as the other code fields.
        /// </summary>
        private int kodStornoZP = -1;
        private bool Harmonogram;
        private bool RozlisovatZapocitatelne;
        private bool RozlisovatStornoZP;
		private int typ_dodatku = -1;
		
		private DataSet dsDodatky;
		
		private ArrayList KodyDodatku;
		private bool ZapocitatelnyZP = true;
		/// <summary>
		/// Unlike dsZP, dsPol and dsZPPol, this data set is created right away, so it is an empty
		/// DataSet rather than null after construction.
		/// </summary>
		private DataSet dsSdruzeni = new DataSet();
		private DataSet dsTemp;
        private NODEDATA aktualniUzel;
        private bool tridPodleZnacky;
        /// <summary>
        /// Created eagerly as an empty list, so calls such as Add work without a null check.
        /// </summary>
        private ArrayList drArrayPodPolozek = new ArrayList();
        private DataSet dsStrukturaObjektu;
        private object dodatek;
        private bool CerpatVsechny;
        private bool JeStornoZP = false;
        private int _KodZPSt = -1;

        private DataView zobrazeniDat;

        private Hashtable PoleSdruzeni;
        private bool Hlaseni = false;
        private bool Hlaseni2 = false;

        private IEtapa aktualniEtapa = null;

        #endregion
        /// <summary>
        /// Plain int that starts at 0.
        /// </summary>
        int prenes_DPH = 0;

        /// <summary>
        /// Starts at 1000, with AutoSearch set to true.
        /// </summary>
        int searchDelay = 1000;
		bool AutoSearch = true;

		private object obj_konfig;
		/// <summary>
		/// Starts as false, so a read counts as unsuccessful until it is set to true.
		/// </summary>
		private bool confReadSucc = false;
		private bool nacitaSeKonfigurace;
        /// <summary>
        /// Created eagerly, like dsSdruzeni, while kod_Investora below keeps the -1 rule for codes.
        /// </summary>
        private DataSet dsZnackyZP = new DataSet();
        private int kod_Investora = -1;

        private decimal PuvodniHodnota;
        private bool bylEnter;
        private System.Windows.Forms.Timer timerEnable;
        private string rokDanObdobi;
        private string mesicDanObdobi;
        private bool Vracim;

		/// <summary>
		/// Field initializers run before this body, so every default above is already in place when
		/// InitializeComponent runs.
		/// </summary>
		public frmTvorbaZPProcentem() {
			InitializeComponent();
		}
		/// <summary>
		/// Standard dispose pattern: the components container is disposed only when disposing is
		/// true. The null check covers the case where no container was created. base.Dispose runs
		/// in every case, so the base form always releases its own resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
