/*
 * A wizard form, declared as a partial of AspeBaseForm, that holds its controls and the working
 * state for its pages. The default constructor builds the controls and then calls registruj to
 * wire event handlers and lay out the first two wizard pages. The variant constructor chains to
 * it, binds the form to one variant and its module, and reads the company type and the association
 * type. It then sets one transformation flag and passes the flags to a SpolecneFunkceImportFaZP
 * helper. Dispose releases the component container before handing off to the base form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using TabPage = System.Windows.Forms.TabPage;
using System.Xml;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using AspeClient.Tools;
using Crownwood.Magic.Controls;
using AspeShared;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.DoubleCalendar;
using AspeServer.Interface;
using C1.Win.C1FlexGrid;
using AspeClient.modulRealizace.Controls;
using GemBox.Spreadsheet;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls;

namespace AspeClient.modulRealizace.Controls.Export
{
    public partial class ImportF8 : AspeClient.Tools.AspeBaseForm
    {
        #region Controlu
        /// <summary>
        /// registruj indexes TabPages 0 and 1 of this control's TabControl, so the wizard must hold
        /// at least two pages by the time registruj runs.
        /// </summary>
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private System.Windows.Forms.Panel groupBox1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        private C1.Win.C1FlexGrid.C1FlexGrid fg;

        private System.Windows.Forms.RichTextBox richTextBox1;

        private C1.Win.C1FlexGrid.C1FlexGrid fg_polozky;

        private C1.Win.C1FlexGrid.C1FlexGrid fg_sub;
        private C1.Win.C1FlexGrid.C1FlexGrid FGrozpisInv;
        private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelSubdodavky;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelFaktZXML;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelPolozky;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelCisla;
        
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelSplatky;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelRozpisSplatky;
        private Button btnVse;
        
        private Button btnNic;
        private Button btnInv;
        private Label label3;

        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbInterval;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBOdpocitatDane;
        /// <summary>
        /// registruj hooks the TextChanged event of this control's inner AspeTextBox to
        /// textBox1_TextChanged, not an event of the wrapper itself.
        /// </summary>
        private AspeClient.SdileneCtrls.TextBoxs.AspeButtonTextbox ucAutoLookSoubor;
        private Label label4;
        /// <summary>
        /// Both the dateTimeOd and dateTimeDo pickers of this panel raise the same dtp_ValueChanged
        /// handler, so that handler fires for a change at either end of the range.
        /// </summary>
        private AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel doubleCalendarPanel1;

        #endregion

        #region Promene
        AspeSdilene.Enums.Transformace transformace;
        private DateTime dat_uzaverky;
        public modulRealizaceControl _hlavni;
        private bool _provedRefreshStromu = false;
        /// <summary>
        /// Gives outside code read-only access to _provedRefreshStromu, which starts false.
        /// </summary>
        public bool _ProvedRefreshStromu { get { return _provedRefreshStromu; } }

        /// <summary>
        /// The variant constructor sets this to true when the transformation is Transformace.F8.
        /// </summary>
        private bool TELDAREL = false;
        /// <summary>
        /// Backing value that every read of VELNEVIO overwrites, so it only holds the result of the
        /// latest read.
        /// </summary>
        private bool velnevio = false;
        /// <summary>
        /// This property reloads the global parameters on every read and caches the result in the
        /// velnevio field. It reads row 0 of table 0, so the parameter table must hold at least one
        /// row. A DBNull or non-boolean value yields false.
        /// </summary>
        private bool VELNEVIO
        {
            get
            {
                DataSet dXXtmp = SdileneObjekty.ModulASPESpravce.VratGParam();
                velnevio = (dXXtmp.Tables[0].Rows[0]["velnevio"] is bool) ? Convert.ToBoolean(dXXtmp.Tables[0].Rows[0]["velnevio"]) : false;
                return velnevio;
            }
        }

        public ArrayList _KodyObjektu = new ArrayList();
        private IVarianta varianta;
        private ImodulRealizace modulRealizace;

        private DataSet dsFaktury;
        private DataTable dsSub;

        private DataTable dsPolozky;

        private DataTable dtPartneri;


        private DataSet dsUtvary;

        private bool TELDAREL_EU_Fondy = false;
        private bool Platce_DPH = false;

        /// <summary>
        /// Stays NEPLATCE until the variant constructor replaces it with the result of
        /// RoleFirmy.TypFirmy().
        /// </summary>
        private AspeSdilene.Enums.TYP_FIRMY typ_F = AspeSdilene.Enums.TYP_FIRMY.NEPLATCE;
        private bool BylMessageTELDAREL = false;
        /// <summary>
        /// Filled by the variant constructor from typ_sdruzeni of the parent contract; only the
        /// value 1 turns on ImportSeSdruzenymyFA.
        /// </summary>
        private int typSdruzeni = 0;

        /// <summary>
        /// The variant constructor sets at most one of XC4 and XDC, for Transformace.XC4 and
        /// Transformace.XDC.
        /// </summary>
        private bool XC4 = false;
        private bool XDC = false;

        private DataSet dsVsechnyObjekty;
        private DataSet dsVsechnyPartneri;
        private DataSet dsVsechnyPartneriBU;

        private bool uzavirat_cerpani = false;

        private string NazevSouboru = string.Empty;
        private Hashtable htObj = new Hashtable();
        private Hashtable htPolSub = new Hashtable();

        private string basePath = string.Empty;

        private DataTable dsRozpisFa;
        private DataTable dsRozpisSplatek;


        private ArrayList ChybyCteni = new ArrayList();
        private XmlTextReader reader;

        private DataRow newRowPartneri;
        private DataRow newRowFaktury;
        private DataRow newRowSubdodavky;
        private DataRow newRowPolozkyFa;
        private DataRow newRowRozpisFa;

        private int kod_faktury = -1;
        private int typ_pozastavka = -1;
        private int akt_pozastavka = -1;
        private int akt_zapocitat = -1;
        private int typ_zapocitat = -1;

        private int typ_obdobi_cerpani = 0;

        private bool prepocitavat_pozastavku = false;
        private bool NactiValorizaci = false;
        private int typ_valorizace = 0;
        private int typ_obdobi_valorizace = 0;

        private byte prepisDPH = 0;

        private bool BylaZapocitatelnost = true;

        private int akt_Zeme_DPH = -1;
        private string akt_Zeme = string.Empty;
        private bool BylaZeme = false;


        private SpolecneFunkceImportFaZP SpolecneFunkce;
        private DataTable dt_akt_Varianta;
        private bool NacitamFA = false;

        private string hlaseni = string.Empty;
        public ArrayList _KodPF = new ArrayList();
        public ArrayList _KodPF2 = new ArrayList();


        private bool ImportSeSdruzenymyFA = false;

        private DataView dvFA;
        private bool bylasplatka = true;
        private bool JinyFormatDatumu = false;
        private bool bylastr = false;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        private System.Windows.Forms.Panel groupBox3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbSeSpolecneFA;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbOdClenuSdruzeni;
        private DataSet dsZnacky;
        private DataRow NewRowRozpisSplatek;
        private int Varianta_kod_R_Strom;

        private IsolatedStorageFile TmpFile = null;
        string jmenoDocasSouboru;

        private bool nacitase = true;
        private int kod_polozky = 0;
        #endregion

        /// <summary>
        /// Dispose releases this container only when disposing is true and the container is not
        /// null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// registruj dereferences control fields such as ucAutoLookSoubor and wizardControl1, so it
        /// has to run after InitializeComponent, as it does here.
        /// </summary>
        public ImportF8()
        {
            InitializeComponent();
            registruj();
        }

        private void registruj()
        {
            // The same textBox1_TextChanged handler runs on every edit of the text, whether it is
            // typed or set in code.
            ucAutoLookSoubor.AspeTextBox.TextChanged += new EventHandler(textBox1_TextChanged);
            doubleCalendarPanel1.dateTimeOd.ValueChanged += new EventHandler(dtp_ValueChanged);
            doubleCalendarPanel1.dateTimeDo.ValueChanged += new EventHandler(dtp_ValueChanged);

            // Fill docking makes the first two wizard pages stretch with the wizard control when
            // the form is resized.
            this.wizardControl1.TabControl.TabPages[0].Dock = DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[1].Dock = DockStyle.Fill;

            // Only the second page gets the 16-pixel inner margin on all four sides; the first
            // page keeps its default padding.
            this.wizardControl1.TabControl.TabPages[1].Padding = new Padding(16,16,16,16);

        }

        #region inicializace
        /// <summary>
        /// Main entry point for a wizard bound to one variant. The Finish button starts disabled
        /// and the transformation type picks which of the XC4, XDC or TELDAREL flags is set before the
        /// shared import helper is configured.
        /// </summary>
        public ImportF8(IVarianta varianta, ImodulRealizace modulRealizace, AspeSdilene.Enums.Transformace transformace):this()
        {
            // The Finish button starts disabled, so the wizard cannot be finished straight after
            // it opens.
            wizardControl1.FinishButton.Enabled = false;
                      
            this.varianta = varianta;
            this.modulRealizace = modulRealizace;
            // The subtitle joins the localized strOption text, a colon and space, and the tree
            // description of the variant; for a resource text "Option" and a description "V1" it
            // reads "Option: V1".
            wizardPage1.SubTitle = StringResource.GetString("strOption") + ": " + this.varianta.VratPopisDoStromu();


            this.transformace = transformace;

            typ_F = AspeClient.Tools.RoleFirmy.TypFirmy();
            
            

            // The helper is created and given the variant before the switch, so it holds the
            // variant even when no transformation flag is set.
            SpolecneFunkce = new SpolecneFunkceImportFaZP();
            SpolecneFunkce._varianta = varianta;

            // varianta.Parent must implement IZakazka, because the as cast gives null otherwise
            // and the call would throw. The isnull expression turns a missing typ_sdruzeni into 0.
            // For example, a null value gives 0 and ImportSeSdruzenymyFA stays false, a value of 1
            // sets it to true, and a value of 2 leaves it false.
            typSdruzeni = Convert.ToInt32((varianta.Parent as IZakazka).VratVlastnost("isnull(typ_sdruzeni,0) as typ_sdruzeni"));
            ImportSeSdruzenymyFA = typSdruzeni == 1;

            // Exactly one of XC4, XDC and TELDAREL can become true here. A transformation not listed
            // leaves all three false. The helper still receives the three flags in that case.
            switch (transformace)
            {
                case AspeSdilene.Enums.Transformace.XC4:
                    XC4 = true;
                    break;
                case AspeSdilene.Enums.Transformace.XDC:
                    XDC = true;
                    break;
                case AspeSdilene.Enums.Transformace.F8:
                    TELDAREL = true;
                    break;

            }

            // This call must follow the switch, because the helper copies the flags at this point.
            // Setting XC4, XDC or TELDAREL after this line would not reach the shared import logic.
            SpolecneFunkce.SpolecneFunkceImportFaZPParam(XC4, TELDAREL, XDC);
        }
        #endregion

        #region Cisteni pameti
        /// <summary>
        /// Release runs in two steps: the designer container first, and only on an explicit
        /// dispose, then the base form.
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
            // The base form is disposed in every case, including finalizer calls where disposing
            // is false.
            base.Dispose(disposing);
        }
        #endregion
    }
}
