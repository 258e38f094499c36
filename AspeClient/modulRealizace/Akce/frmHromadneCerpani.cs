/*
 * Declares the state of a partial Windows Forms dialog derived from AspeBaseForm. The state
 * includes layout panels, buttons, grids, check boxes, radio buttons, combo boxes, image lists and
 * a timer, plus data sets, a data view, integer counters and boolean flags. Two read-only
 * properties expose the object and ZP codes held in private fields. The constructor only calls
 * InitializeComponent. Dispose releases the component container before handing cleanup to the base
 * form.
 */
using System.Collections;
using System.Data;
using System.Runtime.Remoting;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using C1.Win.C1FlexGrid;
using Aldemex.Dms.Shared;
using AspeClient;

namespace AspeClient.modulRealizace.Akce {
  public partial class frmHromadneCerpani : AspeBaseForm {
    private Panel panelHeader;
    private Label label1;
    private Label label3;
    private Panel panelNastaveni;
    private Panel panelTlacitka;
    private Panel panelSeznam;
    private Button btnStorno;
    private Button btnOK;
    private Button btnVsechno;
    private Button btnNic;
    private Button btnInverze;
    /// <summary>
    /// Container whose contents are released in Dispose; it may be null, which Dispose checks for.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private IVarianta varianta;
    private DataSet dsZP;
    private DataSet dsPol;
    private DataSet dsZPPol;
    private int desCena;
    private int desCenaRozp;
    private int desCenaJCRozp;
    private int desCenaCerp;
    private int desMnozstvi;
    private int desMnozstviRozp;
    private int desMnozstviCerp;
    private VyberObjektu vyberObjektu1;
    private C1FlexGrid flex;
    private Label label2;
    private ComboBox cbZP;
    private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox1;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBPrecerpFakt;
    private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
    private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
    private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox2;
    private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TBProcPrecerpFakt;
    private Label label5;
    private Label label6;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbSubd;
    private Label lblChyba;
    private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox3;
    private Label lbTypCerpani;
    private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBStornoZP;
    private ComboBox cBZPStorno;
    private C1FlexGrid c1FlexGridFiltrace;
    private ImageList imageListButton;
    private ImageList imageList1;
    private Button buttonFilterRemove;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBZapocit;
    private Panel panel1;
    private Label label4;
    private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TBProcPrecerpProv;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBPrecerpProv;
    private ImodulRealizace realizace;
    private int kod;
    private TYP_UZLU typ;
    private DataSet dsStrukturaObjektu;
    private DataView dv;
    private Timer timerEnable;

    /// <summary>
    /// Returns kodObjektu as it stands, so callers get -1 until the form assigns a code.
    /// </summary>
    public int KodObjektu {
      get { return kodObjektu; }
    }

    public int KodZP {
      get { return kodZP; }
    }

    /// <summary>
    /// Both codes start at -1, so KodObjektu and KodZP report -1 until something in the form
    /// overwrites them.
    /// </summary>
    private int kodObjektu = -1;
    private int kodZP = -1;
    private bool Harmonogram = false;
    private bool RozlisovatZapocitatelne = false;
    private bool PovolitPrecerpaniFakt = true;
    private bool PovolitPrecerpaniProv = true;
    private bool Nacitase = true;
    /// <summary>
    /// Created at field initialisation, so the table is never null, even before any rows or columns
    /// are added.
    /// </summary>
    private DataTable dtComboStornoZP = new DataTable();
    private int kodStornoZP = -1;
    private int typ_dodatku = -1;
    private bool ZapocitatelnyZP = true;
    private object dodatek = null;
    private bool CerpatVsechny = false;
    private bool JeStornoZP = false;
    /// <summary>
    /// Non-generic list, so its items come back as object and must be cast by whoever reads them.
    /// </summary>
    private ArrayList drArrayPodPolozek = new ArrayList();
    private bool Hlaseni = false;
    private bool Hlaseni2 = false;
    private bool RozlisovatStornoZP = false;
    private bool tridPodleZnacky;
    private object obj_konfig = null;
    private bool confReadSucc = false;
    private bool nacitaSeKonfigurace = false;
    private decimal PuvodniHodnota = 0;
    private bool bylEnter = false;
    int _KodZPSt = -1;
    int searchDelay = 1000;
    private bool AutoSearch = true;

    /// <summary>
    /// Any control field is unusable until InitializeComponent has run, so it must stay the
    /// constructor's first step.
    /// </summary>
    public frmHromadneCerpani() {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // disposing is true only for an explicit Dispose call; the finalizer path passes false and
      // skips releasing managed components.
      if (disposing) {
        // The container is released only if it exists, which avoids a null reference here.
        if (components != null) {
          components.Dispose();
        }
      }
      // Runs on both the explicit and the finalizer path, so the base form's cleanup always takes
      // place.
      base.Dispose(disposing);
    }
  }
}
