/*
 * Shows Crystal Reports in a maximized preview form and runs a print operation through callbacks.
 * The parameterless constructor gives one viewer inside panel1. The bool constructor hides panel1
 * and adds a tab control with three more viewers, each of whose tabs appears only once its report
 * source is set. HromTiskThread stores everything a print callback needs, raises OnOperace, then
 * reports completion through OnOperaceHotova. Sestava is a plain holder describing one report
 * entry.
 */
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Threading;


using CrystalDecisions.CrystalReports.Engine;
using static AspeClient.SdileneCtrls.PrintForm;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;

namespace AspeClient
{
    /// <summary>
    /// Description of frmTiskPreview.	
    /// </summary>
    public class frmTiskPreview : AspeClient.Tools.AspeBaseForm
    {
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpFakturace;
        private System.Windows.Forms.TabPage tpRekapitulace;
        private System.Windows.Forms.TabPage tbZP;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crvFakturace;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crvRekapitulace;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crvZP;
        private System.ComponentModel.ComponentResourceManager resources;
        private System.ComponentModel.Container components;
        
        public frmTiskPreview()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // These viewer options are applied only when no designer host service is available, so
            // the Visual Studio designer still shows the defaults while the running form hides
            // drill-down, the group tree button and the close button.
            if (this.GetService(typeof(IDesignerHost)) == null)
            {
                crystalReportViewer1.EnableDrillDown = false;
                crystalReportViewer1.ShowGroupTreeButton = false;
                crystalReportViewer1.ShowCloseButton = false;
            }
        }

        /// <summary>
        /// Builds the standard layout first, then the tabbed layout on top of it. The bool's value
        /// makes no difference; choosing this overload is what selects the tabbed mode.
        /// </summary>
        public frmTiskPreview(bool helios)
        {
            InitializeComponent();
            // panel1 and crystalReportViewer1 still exist and ReportSource still assigns to that
            // viewer, but nothing it shows is visible in this mode.
            this.panel1.Visible = false;
            // Must follow InitializeComponent, because the form's base setup and resource
            // application happen there, and panel2 is added to Controls after panel1.
            this.InitializeComponentHelios();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed components are released here; the base class releases the form and its
            // child controls.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

    #region Windows Form Designer generated code
    /// <summary>
    /// This method is required for Windows Form Designer support.
    /// Do not change the method contents inside the source code editor. The Forms designer might
    /// not be able to load this method if it was changed manually.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTiskPreview));
        this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
        this.panel1 = new System.Windows.Forms.Panel();
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // crystalReportViewer1
        // 
        this.crystalReportViewer1.ActiveViewIndex = -1;
        this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.crystalReportViewer1.Cursor = System.Windows.Forms.Cursors.Default;
        resources.ApplyResources(this.crystalReportViewer1, "crystalReportViewer1");
        this.crystalReportViewer1.Name = "crystalReportViewer1";
        this.crystalReportViewer1.SelectionFormula = "";
        this.helpProvider.SetShowHelp(this.crystalReportViewer1, ((bool)(resources.GetObject("crystalReportViewer1.ShowHelp"))));
        this.crystalReportViewer1.ViewTimeSelectionFormula = "";
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.crystalReportViewer1);
        resources.ApplyResources(this.panel1, "panel1");
        this.panel1.Name = "panel1";
        // 
        // frmTiskPreview
        // 
        resources.ApplyResources(this, "$this");
        this.Controls.Add(this.panel1);
        this.MinimizeBox = false;
        this.Name = "frmTiskPreview";
        this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
        this.panel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    /// <summary>
    /// Write-only, and it targets only crystalReportViewer1, so in tabbed mode use the three
    /// ReportSource* setters instead.
    /// </summary>
    public object ReportSource
    {
        set { this.crystalReportViewer1.ReportSource = value; }
    }
    #endregion
    #region HELIOS
    private void InitializeComponentHelios()
    {
        // The field is still null at this point because InitializeComponent only fills a local
        // variable of the same name.
        if (this.resources == null)
            this.resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTiskPreview));
        this.panel2 = new System.Windows.Forms.Panel();
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.tpFakturace = new System.Windows.Forms.TabPage();
        this.crvFakturace = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
        this.tpRekapitulace = new System.Windows.Forms.TabPage();
        this.crvRekapitulace = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
        this.tbZP = new System.Windows.Forms.TabPage();
        this.crvZP = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
        this.panel2.SuspendLayout();
        this.tabControl1.SuspendLayout();
        this.tpFakturace.SuspendLayout();
        this.tpRekapitulace.SuspendLayout();
        this.tbZP.SuspendLayout();
        // The three tab pages are built but not added to tabControl1 here, so the tab control
        // starts empty and the ReportSource* setters add the pages.
        this.panel2.Controls.Add(this.tabControl1);
        resources.ApplyResources(this.panel2, "panel2");
        this.panel2.Name = "panel2";
        resources.ApplyResources(this.tabControl1, "tabControl1");
        this.tabControl1.Name = "tabControl1";
        // With no pages yet this has no visible effect, and the first page later added becomes the
        // selected tab.
        this.tabControl1.SelectedIndex = 0;
        this.tpFakturace.Controls.Add(this.crvFakturace);
        resources.ApplyResources(this.tpFakturace, "tpFakturace");
        this.tpFakturace.Name = "tpFakturace";
        this.tpFakturace.UseVisualStyleBackColor = true;
        resources.ApplyResources(this.crvFakturace, "crvFakturace");
        this.crvFakturace.ActiveViewIndex = -1;
        this.crvFakturace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.crvFakturace.Name = "crvFakturace";
        this.crvFakturace.SelectionFormula = "";
        this.crvFakturace.ViewTimeSelectionFormula = "";
        this.tpRekapitulace.Controls.Add(this.crvRekapitulace);
        resources.ApplyResources(this.tpRekapitulace, "tpRekapitulace");
        this.tpRekapitulace.Name = "tpRekapitulace";
        this.tpRekapitulace.UseVisualStyleBackColor = true;
        resources.ApplyResources(this.crvRekapitulace, "crvRekapitulace");
        this.crvRekapitulace.ActiveViewIndex = -1;
        this.crvRekapitulace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.crvRekapitulace.Name = "crvRekapitulace";
        this.crvRekapitulace.SelectionFormula = "";
        this.crvRekapitulace.ViewTimeSelectionFormula = "";
        this.tbZP.Controls.Add(this.crvZP);
        resources.ApplyResources(this.tbZP, "tbZP");
        this.tbZP.Name = "tbZP";
        this.tbZP.UseVisualStyleBackColor = true;
        resources.ApplyResources(this.crvZP, "crvZP");
        this.crvZP.ActiveViewIndex = -1;
        this.crvZP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.crvZP.Name = "crvZP";
        this.crvZP.SelectionFormula = "";
        this.crvZP.ViewTimeSelectionFormula = "";
        // panel2's position and docking come from the "panel2" resource entry applied above.
        this.Controls.Add(this.panel2);
        // Layout is resumed without forcing an immediate pass; the form lays out when it is shown.
        this.panel2.ResumeLayout(false);
        this.tabControl1.ResumeLayout(false);
        this.tpFakturace.ResumeLayout(false);
        this.tpRekapitulace.ResumeLayout(false);
        this.tbZP.ResumeLayout(false);
    }
    public object ReportSourceFakturace
    {
        set 
        { 
            // The tab page is added to the tab control only when a source is assigned, so tabs
            // appear in the order their sources are set and an unset report shows no tab. Setting
            // the same source twice does not create a second tab, because the page is added only
            // when it is not already in the tab control.
            if (!this.tabControl1.TabPages.Contains(this.tpFakturace))
                this.tabControl1.Controls.Add(this.tpFakturace);
            // The page is attached before the source is set, so the viewer is already parented
            // when it receives the report.
            this.crvFakturace.ReportSource = value; 
        }
    }
    public object ReportSourceRekapitulace
    {
        set 
        {
            if (!this.tabControl1.TabPages.Contains(this.tpRekapitulace))
                this.tabControl1.Controls.Add(this.tpRekapitulace);
            this.crvRekapitulace.ReportSource = value; 
        }
    }
    public object ReportSourceZP
    {
        set
        {
            // Tab order follows call order: for example, setting ReportSourceZP before
            // ReportSourceRekapitulace puts tbZP to the left of tpRekapitulace.
            if (!this.tabControl1.TabPages.Contains(this.tbZP))
                this.tabControl1.Controls.Add(this.tbZP);
            this.crvZP.ReportSource = value; 
        }
    }
    #endregion HELIOS
}

/// <summary>
/// Holds one print job's inputs so that Starter can run on a separate thread. It forwards them
/// unchanged to the OnOperace subscriber and then signals completion.
/// </summary>
public class HromTiskThread
{    
    private object _contextdata;
    private AspeClient.SdileneCtrls.PrintForm.PARAMETRY _NastTisku;
    private System.Collections.ArrayList _al;    
    private object _sestava;
    private DataTable _NastSestavy;

    /// <summary>
    /// Subscribers receive the stored context, a status argument, which DoWork always passes as
    /// null, and the print settings, report settings, list and report object given to the
    /// constructor.
    /// </summary>
    public delegate void OperaceCallBack(object context, object status, AspeClient.SdileneCtrls.PrintForm.PARAMETRY NastTisku, System.Data.DataTable NastSestavy, System.Collections.ArrayList al, object sestava);
    public delegate void OperaceHotovaCallBack(object status);

    public event OperaceCallBack OnOperace;
    public event OperaceHotovaCallBack OnOperaceHotova;

    /// <summary>
    /// Created unsignaled and set once the operation finishes; an AutoResetEvent releases one
    /// waiter and then resets itself.
    /// </summary>
    private System.Threading.AutoResetEvent napDone = new System.Threading.AutoResetEvent(false);

    public HromTiskThread(object data, AspeClient.SdileneCtrls.PrintForm.PARAMETRY NastTisku, DataTable NastSestavy, System.Collections.ArrayList al, object sestava)
    {
        this._contextdata = data;
        this._NastTisku = NastTisku;
        this._al = al;
        this._sestava = sestava;
        this._NastSestavy = NastSestavy;
    }

    public void DoWork()
    {
        // With no subscriber attached the operation does nothing and Starter reports success.
        if (this.OnOperace != null)
            this.OnOperace(_contextdata, null, _NastTisku, _NastSestavy, _al, _sestava);
    }

    /// <summary>
    /// Meant as a thread entry point. It waits 500 ms, runs the operation, signals napDone, waits
    /// another 500 ms and then raises OnOperaceHotova.
    /// </summary>
    public void Starter()
    {
        System.Threading.Thread.Sleep(500);
        AspeSdilene.AspeException fail = null;
        try
        {
            DoWork();
        }
        catch (AspeSdilene.AspeException exc)
        {
            // Only AspeException is captured. Any other exception leaves Starter before napDone is
            // set and before the completion event is raised.
            fail = exc;
        }

        napDone.Set();
        System.Threading.Thread.Sleep(500);
        // The status is null when the operation succeeded, or the captured AspeException
        // otherwise.
        if (this.OnOperaceHotova != null)
            this.OnOperaceHotova(fail);
    }
}

/// <summary>
/// Describes one printable report entry: its type identifier, code, name, the node and module types
/// it applies to, an enabled flag, a submenu id and a KamDatCaru value. ID, id_submenu and Cara can
/// be set only through the constructor; the other properties stay settable afterwards.
/// </summary>
public class Sestava
{
    private AspeServer.Interface.TISK_TYP_SESTAVY _id;
    private string _cislo;
    private string _nazev;
    private AspeSdilene.Enums.TYP_UZLU[] _typ_prvku;
    private bool _enabled;
    private TYP_MODULU[] _typ_modulu;
    private int _id_submenu;
    private MenuTisk.KamDatCaru _cara;

    /// <summary>
    /// The arrays are stored as given, so changes the caller later makes to them are visible
    /// through TypPrvku and TypModulu.
    /// </summary>
    public Sestava(AspeServer.Interface.TISK_TYP_SESTAVY id, string cislo, string nazev, AspeSdilene.Enums.TYP_UZLU[] typ_prvku, bool enabled, TYP_MODULU[] modul, int id_submenu, MenuTisk.KamDatCaru cara)
    {
        this._id = id;
        this.Cislo = cislo;
        this.Nazev = nazev;
        this.TypPrvku = typ_prvku;
        this.Enabled = enabled;
        this.TypModulu = modul;
        this._id_submenu = id_submenu;
        this._cara = cara;        
    }

    public AspeServer.Interface.TISK_TYP_SESTAVY ID
    {
        get { return _id; }
    }
    public string Cislo
    {
        get { return _cislo; }
        set { _cislo = value; }
    }
    public string Nazev
    {
        get { return _nazev; }
        set { _nazev = value; }
    }
    public AspeSdilene.Enums.TYP_UZLU[] TypPrvku
    {
        get { return this._typ_prvku; }
        set { this._typ_prvku = value; }
    }
    public bool Enabled
    {
        get { return _enabled; }
        set { _enabled = value; }
    }
    public TYP_MODULU[] TypModulu 
    {
        get { return this._typ_modulu; }
        set { this._typ_modulu = value; }
    }
    public int id_submenu
    {
        get { return _id_submenu; }
    }

    public MenuTisk.KamDatCaru Cara
    {
        get { return _cara; }
    }    
}
}
