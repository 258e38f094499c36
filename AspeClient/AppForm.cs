/*
 * Main application window whose constructor first builds the designer controls and then does
 * runtime setup only when no designer host is present. That setup prepares the toolbars and texts,
 * records the process ID and marks the server as not connected. It then registers the form in the
 * shared objects holder and subscribes handlers to the shared toolbar interpreter, the
 * settings-save event, the right tab control and the print request. Fields keep state for the rest
 * of the partial class: the connection flag, the running module, the current record codes and the
 * WPF windows, which are held as object. Dispose releases the designer component container before
 * disposing the base form.
 */
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Remoting.Lifetime;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using AspeClient.Tools;
using C1.Win.C1Command;
using Crownwood.Magic.Menus;

namespace AspeClient
{
  /// <summary>
  /// Hlavní okno aplikace ASPE Client
  /// </summary>
  public partial class AppForm : AspeBaseForm
  {
    // Pokud true, hlídat jen první instanci aspecliente
    public static bool _runsingle = false;

    /// <summary>
    /// Static, so one mutex handle belongs to the process and is shared rather than created per
    /// form instance.
    /// </summary>
    private static Mutex mutexClientInstance;

    // jméno modulu v trasování
    private const string MODUL = "MainForm";

    private const string PRIHLASOVACIUDAJESETINGS = "login2.dat";

    /// <summary>
    /// Právě běžící modul v ASPE
    /// </summary>
    AspeClient.Tools.IAspeModul _bezici_modul;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.StatusBar statusBar1;
    private System.Windows.Forms.StatusBarPanel sbpUzivatel;
    private System.Windows.Forms.StatusBarPanel sbpVerze;
    private System.Windows.Forms.StatusBarPanel sbpInfo;

    /// <summary>
    /// Created by the field initializer, so the list is never null, even for a form built under the
    /// designer where the constructor's runtime branch is skipped; being an untyped ArrayList, its
    /// items need casting when read.
    /// </summary>
    private ArrayList _moduly = new ArrayList();

    /// <summary>
    /// Starts at the bool default of false; the constructor also sets the ServerPripojen property
    /// to false explicitly.
    /// </summary>
    private bool _server_pripojen;
    private string _jmeno_firmy;

    /// <summary>
    /// Režim spouštění hlavního formuláře
    /// </summary>
    public string rezim;
    /// <summary>
    /// Argumenty příkazové řádky
    /// </summary>
    public Arguments cmdLine;

    // proměnná pro přihlášení uživatele
    private RemoteClient.RemoteClient client_objekt;

    /// <summary>
    /// Both codes start at -1 instead of the int default of 0, so code reading them must treat -1
    /// as the state before any record code has been set.
    /// </summary>
    private int kod_aktualni_vety = -1;
    private int kod_aktualni_vety2 = -1;

    /// <summary>
    /// Read-only view of iPID, which is assigned only inside the constructor's non-designer branch;
    /// under a designer host PID stays 0.
    /// </summary>
    public int PID
    {
      get
      {
        return iPID;
      }
    }

    /// <summary>
    /// Read-only wrapper around _iport; there is no setter, so the value can change only from
    /// inside this class.
    /// </summary>
    public int iport
    {
      get
      {
        return _iport;
      }
    }

    /// <summary>
    /// Read-only wrapper around _DnsSafeHost, which stays null until code inside the class assigns
    /// it.
    /// </summary>
    public string DnsSafeHost
    {
      get
      {
        return _DnsSafeHost;
      }
    }

    private Panel mcMain;
    private AspeControl aspeControl1;
    private C1CommandHolder c1CommandHolder1;
    private C1Command c1comPrvni;
    private C1Command c1comPredchozi;
    private C1Command c1comPosledni;
    private C1Command c1comNasledujici;
    private C1CommandMenu c1comNovy;
    private C1Command c1comUlozit;
    private C1Command c1comSmazat;
    private C1Command c1comAktualizovat;
    private C1CommandMenu c1comTisk;
    private C1CommandLink c1CommandLink2;
    private C1Command c1Command1;
    private C1CommandMenu c1comAkce;
    private C1CommandLink c1CommandLink3;
    private C1Command c1Command2;
    private C1Command c1comKopie;
    private C1CommandLink c1CommandLink1;
    private C1Command c1Command3;
    private MenuCommand menuCommand3;
    private MenuCommand mcOnlineHelp;

    private int iPID;
    private int _iport;
    private string _DnsSafeHost;
    private bool odhlasit = true;
    private bool _test_zalozek = true;
    private bool ZmenaHeslaChecked;

    /// <summary>
    /// A remoting ClientSponsor renews the lifetime leases of remote objects registered with it,
    /// which keeps them alive while the client holds them; it is created together with the form
    /// instance.
    /// </summary>
    private System.Runtime.Remoting.Lifetime.ClientSponsor AspeClientSponsor = new ClientSponsor();
    private C1Command c1comStopTlacitko;
    private C1Command c1comPravaStop;
    private StatusBarPanel statusBarTeldarelStop;
    private C1Command c1comNahratSPPTeldarelStop;
    private ModulBar modulBar1;
    private System.Windows.Forms.FlowLayoutPanel panel1;
    private SdileneCtrls.MenuControl.ButtonPanel buttonPanelHlavni;
    private SdileneCtrls.MenuControl.MenuButton menuButtonPrvni;
    private SdileneCtrls.MenuControl.MenuButton menuButtonPredchozi;
    private SdileneCtrls.MenuControl.MenuButton menuButtonNasledujici;
    private SdileneCtrls.MenuControl.MenuButton menuButtonPosledni;
    private SdileneCtrls.MenuControl.MenuButton menuButtonNovy;
    private SdileneCtrls.MenuControl.MenuButton menuButtonKopie;
    private SdileneCtrls.MenuControl.MenuButton menuButtonUlozit;
    private SdileneCtrls.MenuControl.MenuButton menuButtonSmazat;
    private SdileneCtrls.MenuControl.MenuButton menuButtonAktualizovat;
    private SdileneCtrls.MenuControl.MenuButton menuButtonTisk;
    private SdileneCtrls.MenuControl.MenuButton menuButtonAkce;
    private SdileneCtrls.MenuControl.MenuButton menuButtonStop;
    private SdileneCtrls.MenuControl.MenuButton menuButtonPravaStop;
    private SdileneCtrls.MenuControl.MenuButton menuButtonSPPTeldarelStop;
    private SdileneCtrls.MenuControl.MenuButton menuButtonRozvazani;
    private C1CommandMenu c1comRozvazovani;
    private C1CommandLink c1CommandLink4;
    private System.Windows.Forms.Timer timer1;    
    private Panel panel2;
    private Panel panel3;
    private Panel panel4;
    // WPF (modulDMS.ucHledani v ElementHost, okna WpfAspeControls.AspeWindow) je v polích pod typy, které Mono
    // načte i bez PresentationFramework a WindowsFormsIntegration: WPF typy se načtou až v metodách, které okna tvoří
    private object hledWPF;
    private Control elementHost_hledaniWPF;
    /// <summary>
    /// WPF modulu DMS
    /// </summary>
    private object wpfWindowDMS;
    private C1CommandMenu c1comTiskOblibene;
    private C1CommandLink c1CommandLink5;
    private SdileneCtrls.MenuControl.MenuButton menuButtonTiskOblibene;
    private Button btnOdhlasit;
    /// <summary>
    /// WPF modulu WF
    /// </summary>
    private object wpfWindowWF;

    private MenuStrip menuStrip1;
    private ToolStripMenuItem ciselnikyToolStripMenuItem;
    private ToolStripMenuItem organizaceToolStripMenuItem;
    private ToolStripMenuItem typySubdodavekToolStripMenuItem;
    private ToolStripMenuItem typyUtvaruToolStripMenuItem;
    private ToolStripMenuItem BUToolStripMenuItem;
    private ToolStripMenuItem kodyBankToolStripMenuItem;
    private ToolStripMenuItem menyToolStripMenuItem;
    private ToolStripMenuItem kurzyToolStripMenuItem;
    private ToolStripMenuItem inflaceToolStripMenuItem;
    private ToolStripMenuItem zemeToolStripMenuItem;
    private ToolStripMenuItem ikonyToolStripMenuItem;
    private ToolStripMenuItem partnToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem stavebniDilToolStripMenuItem;
    private ToolStripMenuItem MJToolStripMenuItem;
    private ToolStripMenuItem zatrideniToolStripMenuItem;
    private ToolStripMenuItem cPVToolStripMenuItem;
    private ToolStripMenuItem cZCPAToolStripMenuItem;
    private ToolStripMenuItem jKSOToolStripMenuItem;
    private ToolStripMenuItem specifikaceToolStripMenuItem;
    private ToolStripMenuItem katZBVToolStripMenuItem;
    private ToolStripMenuItem kategorieToolStripMenuItem;
    private ToolStripMenuItem typyZatToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem kalkulacniVzorecToolStripMenuItem;
    private ToolStripMenuItem seznamMatricToolStripMenuItem;
    private ToolStripMenuItem seznamPolozekToolStripMenuItem;
    private ToolStripMenuItem krycíListToolStripMenuItem;
    private ToolStripMenuItem seznamMatricToolStripMenuItem1;
    private ToolStripMenuItem seznamPoloToolStripMenuItem;
    private ToolStripMenuItem souhrnnyRozToolStripMenuItem;
    private ToolStripMenuItem seznamMatricToolStripMenuItem2;
    private ToolStripMenuItem seznamPoToolStripMenuItem;
    private ToolStripMenuItem monitoringToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem dokumentyToolStripMenuItem;
    private ToolStripMenuItem vzorceToolStripMenuItem;
    private ToolStripMenuItem odpadyToolStripMenuItem;
    private ToolStripMenuItem nastaveniToolStripMenuItem;
    private ToolStripMenuItem logyToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem admToolStripMenuItem;
    private ToolStripMenuItem parametryToolStripMenuItem;
    private ToolStripMenuItem napovedaToolStripMenuItem;
    private ToolStripMenuItem obsahToolStripMenuItem;
    private ToolStripMenuItem rejstrikayToolStripMenuItem;
    private ToolStripMenuItem navodyToolStripMenuItem;
    private ToolStripMenuItem InfoMenuItem1;
    private Panel panel6;
    private Button btDZ;
    private ToolStripMenuItem informaceOLicenciToolStripMenuItem;
    private ToolStripMenuItem skupinyZBVToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripMenuItem SPPToolStripMenuItem;
    private Button but_DMS;
    private Button butWF;
    private ToolStripMenuItem financniZdrojeToolStripMenuItem;

    private DatoveZakladny.FormDZ dzForm1;
    private SdileneCtrls.MR.xgrid.Hledani hled;
    private Label labelNazevZakazky;
    private SdileneCtrls.TextBoxs.AspeTextBox2 textBoxNazevZakazky;

    #region metody okna (konstruktor aj.)

    /// <summary>
    /// inicializační metoda okna
    /// </summary>
    public AppForm()
    {
      // Must run first, because later steps use designer-created fields such as aspeControl1;
      // without it, aspeControl1.c1CommandDockAspe.Hide() would throw a NullReferenceException.
      InitializeComponent();

      // nainicializování listeneru pro zachytávání stisknutí kláves
      // před tím, než jej dostanu před Windows Forms
      Application.AddMessageFilter(new MessageFilter());

      // GetService returns an IDesignerHost only when the form is sited in a designer. The block
      // below therefore runs only at runtime, so design-time instances leave the shared static
      // objects, the process lookup and the event subscriptions untouched.
      if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
      {
        // inicializace toolbarů
        InitializeToolBars();

        // Runs after InitializeToolBars, so that any texts it sets on toolbar items reach items
        // that already exist.
        NastavTexty();

        // zjistí ID aktuálního procesu
        Process proces = Process.GetCurrentProcess();
        // Stored once; the Process object is used only to read the current process ID.
        iPID = proces.Id;

        // při inicializačním startu není ještě připojen server
        ServerPripojen = false;

        // Publishes this form as the shared application window before the subscriptions below, so
        // any code reached through the shared objects can already find the form.
        AspeClient.Tools.SdileneObjekty.AppForm = this;

        // The shared toolbar interpreter raises these enable, visible and checked events, and the
        // handlers apply them to this form's buttons. Each constructed AppForm adds its own
        // handlers, so a second form would receive every event as well.
        AspeClient.Tools.SdileneObjekty.AppToolBar.OnAllToolBarButtonsEnableEvent += new AspeClient.Tools.ToolBarInterpret.AllToolBarButtonsEnable(AppToolBar_OnAllToolBarButtonsEnableEvent);
        AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonEnableEvent += new AspeClient.Tools.ToolBarInterpret.ToolBarButtonEnable(AppToolBar_OnToolBarButtonEnableEvent);
        AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonVisibleEvent += new AspeClient.Tools.ToolBarInterpret.ToolBarButtonVisible(AppToolBar_OnToolBarButtonVisibleEvent);
        AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonCheckedEvent += new AspeClient.Tools.ToolBarInterpret.ToolBarButtonChecked(AppToolBar_OnToolBarButtonCheckedEvent);
        // Lets the shared settings object notify the form when application settings are saved.
        AspeClient.Tools.SdileneObjekty.AspeAppSettings.OnSaveAppSettingsEvent += new AspeClient.Tools.AppSettings.SaveAppSettings(AspeAppSettings_OnSaveSettingsEvent);

        // Menu-expanding and click events are routed through the same shared interpreter, so the
        // form reacts to toolbar menus and clicks raised there.
        AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent += new AspeClient.Tools.ToolBarInterpret.ToolBarButonMenuExpanding(AppToolBar_OnToolBarButtonMenuExpandingEvent);
        AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent += new AspeClient.Tools.ToolBarInterpret.ToolBarButtonClicked(AppToolBar_OnToolBarButtonClickedEvent);        

        // skrije se c1CommandDockAspe, který je používaný pro vytvoření toolbar z toolstripu
        aspeControl1.c1CommandDockAspe.Hide();

        // The right tab control asks this handler whether switching to a tab is allowed before it
        // selects one.
        aspeControl1.tcPravy.OnPovolSelectZalozky += tcPravy_OnPovolSelectZalozky;
        // A static event; once subscribed, the Tisk class keeps a reference to this form for as
        // long as the handler stays attached.
        Tools.Tisk.TiskRequest += Tisk_TiskRequest;
      }
    }

    /// <summary>
    /// dispose okna
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // disposing is true only on an explicit Dispose call, not from a finalizer, so managed
      // components are released only on that path.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }

      // Runs whatever the value of disposing, so the base form always releases its own resources.
      base.Dispose(disposing);
    }

    #endregion
  }
}
