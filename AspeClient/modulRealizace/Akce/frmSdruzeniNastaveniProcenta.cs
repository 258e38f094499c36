/*
 * Lets the user split each budget item and delivery item of a variant among the members of a joint
 * venture, as percentages or as member quantities, and writes the splits back through the
 * realisation interface. Init loads the data on a worker thread while a modal progress window
 * waits. SestavStrom then adds one percentage column and one quantity column per member to the
 * Struktura table and fills the tree grid from it. Leaving an edited row runs KontrolaProcent or
 * KontrolaMnozstvi, which set jednotneMazani, and then UlozData, which depends on that flag.
 * Checked rows can be set in bulk from the member grid, or can have member quantities derived from
 * their percentages.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using System.Globalization;
using System.Collections;


using AspeServer;
using AspeClient;
using AspeClient.modulRealizace.Controls;
using AspeClient.SdileneCtrls.Progress;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.Tools;
using ICSharpCode.SharpZipLib.Zip;
using AspeClient.modulDMS;
using Aldemex.Dms.Shared;

#endregion

namespace AspeClient.modulRealizace.Akce {
    /// <summary>
    /// Summary description for frmSdruzeniNastaveniProcenta.
    /// </summary>
    public class frmSdruzeniNastaveniProcenta : AspeBaseForm {
        private System.Windows.Forms.Panel panelNastaveni;
        private System.Windows.Forms.Panel panelTlacitka;
        private System.Windows.Forms.Panel panelSeznam;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Variant supplied by Init; its code selects the tree loaded in Nactidata, and the variant
        /// is passed on to the export form.
        /// </summary>
        private AspeServer.Interface.IVarianta varianta;
        private System.Data.DataSet dsZP;
        private System.Data.DataSet dsPol;
        private System.Data.DataSet dsZPPol;
        int desCena;
        int desCenaRozp;
        int desCenaJCRozp;
        int desCenaCerp;
        int desMnozstvi;
        /// <summary>
        /// Decimal places for budget quantities, read from the contract row. It chooses the display
        /// format of quantity cells, rounds derived member quantities in bNastavitMnozstvi_Click
        /// and rounds the difference shown in the quantity error message.
        /// </summary>
        int desMnozstviRozp;
        int desMnozstviCerp;

        private System.Data.DataTable dtComboStornoZP = new System.Data.DataTable();
        private int kodObjektu = -1;
        private C1.Win.C1FlexGrid.C1FlexGrid flexSdruzeni;
        private int kodStornoZP = -1;
        private System.Windows.Forms.ImageList imageListButton;
        private System.Windows.Forms.ImageList imageList1;
        private AspeClient.SdileneCtrls.Expander.AspeExpander aspeExpander1;
        private System.Windows.Forms.Panel panel2;
        private int typ_dodatku = -1;
        //pomocné proměnné pro přednastavení hodnot
        bool ZapocitatelnyZP = true;
        /// <summary>
        /// True while Init is loading. The grid event handlers return at once while it is set, so
        /// inserting nodes and loading cells does not trigger validation, saving, check propagation
        /// or editing logic.
        /// </summary>
        private bool Nacitase = true;
        private C1.Win.C1FlexGrid.C1FlexGrid flexStrom;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnNastavit;
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Holds the tables returned by the server and read by name throughout: Zakazka, Struktura,
        /// Sdruzeni, Procenta and, when present, PuvCerp and PolDodCerp. SestavStrom adds member
        /// columns to Struktura, so the grid layout depends on how many rows Sdruzeni has.
        /// </summary>
        private DataSet dsStrom = new DataSet();
        private AspeServer.Interface.ImodulRealizace realizace;
        private decimal PuvodniHodnota;//Původní hodnota množství
        /// <summary>
        /// Set by btnNastavit_Click when every percentage in the member grid is zero or empty.
        /// UlozDataHromadne then writes records only for members that still have a non-zero
        /// quantity.
        /// </summary>
        private bool HromadneMazani;
        /// <summary>
        /// Result of the latest KontrolaProcent or KontrolaMnozstvi call: true when the checked row
        /// has no non-zero percentage and no non-zero quantity. UlozData reads it, so it must run
        /// only after one of the checks has run for the same row.
        /// </summary>
        private bool jednotneMazani;
        private int kod;
        private TYP_UZLU typ;
        private bool Harmonogram = new bool();
        private bool RozlisovatZapocitatelne;
        private bool PovolitPrecerpaniFakt = true;
        private bool PovolitPrecerpaniProv = true;        
        private System.Windows.Forms.Button bNastavitMnozstvi;
        /// <summary>
        /// Set when a failed check keeps the cursor on the same row. The next AfterEdit clears it
        /// and unchecks that row's selection box.
        /// </summary>
        private bool nastavUncheck = false;
        private System.Windows.Forms.Button bExport;
        /// <summary>
        /// Set by OperaceHotova when the loading thread finishes. DoSomeWork polls it to end the
        /// progress window.
        /// </summary>
        private bool th_end;
        /// <summary>
        /// Text that DoSomeWork shows in the progress window on every pass of its loop.
        /// </summary>
        private string hlaska_progressu;
        private System.Windows.Forms.SplitContainer splitContainer1;
        object obj_konfig;
        /// <summary>
        /// Stays false until the Shown handler has restored the splitter. Layout-driven
        /// SplitterMoved events raised before that point therefore do not overwrite the stored
        /// position.
        /// </summary>
        private bool probehlShown = false;

        public frmSdruzeniNastaveniProcenta() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSdruzeniNastaveniProcenta));
            this.panelNastaveni = new System.Windows.Forms.Panel();
            this.aspeExpander1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel2 = new System.Windows.Forms.Panel();
            this.flexStrom = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panelSeznam = new System.Windows.Forms.Panel();
            this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bNastavitMnozstvi = new System.Windows.Forms.Button();
            this.btnNastavit = new System.Windows.Forms.Button();
            this.flexSdruzeni = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panelTlacitka = new System.Windows.Forms.Panel();
            this.bExport = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.imageListButton = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelNastaveni.SuspendLayout();
            this.aspeExpander1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexStrom)).BeginInit();
            this.panelSeznam.SuspendLayout();
            this.dropDownPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexSdruzeni)).BeginInit();
            this.panelTlacitka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelNastaveni
            // 
            this.panelNastaveni.Controls.Add(this.aspeExpander1);
            resources.ApplyResources(this.panelNastaveni, "panelNastaveni");
            this.panelNastaveni.Name = "panelNastaveni";
            this.helpProvider.SetShowHelp(this.panelNastaveni, ((bool)(resources.GetObject("panelNastaveni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelNastaveni, resources.GetString("panelNastaveni.ToolTipTitle"));
            // 
            // aspeExpander1
            // 
            this.aspeExpander1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ActionIcon")));
            this.aspeExpander1.Controls.Add(this.panel2);
            resources.ApplyResources(this.aspeExpander1, "aspeExpander1");
            this.aspeExpander1.EnableExpand = false;
            this.aspeExpander1.ExpandedHeight = 168;
            this.aspeExpander1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ExpandIcon")));
            this.aspeExpander1.Name = "aspeExpander1";
            this.helpProvider.SetShowHelp(this.aspeExpander1, ((bool)(resources.GetObject("aspeExpander1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeExpander1, resources.GetString("aspeExpander1.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.flexStrom);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // flexStrom
            // 
            this.flexStrom.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flexStrom.AutoResize = false;
            this.flexStrom.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
            this.flexStrom.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.flexStrom, "flexStrom");
            this.flexStrom.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.flexStrom.Name = "flexStrom";
            this.flexStrom.Rows.Count = 1;
            this.flexStrom.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.helpProvider.SetShowHelp(this.flexStrom, ((bool)(resources.GetObject("flexStrom.ShowHelp"))));
            this.flexStrom.ShowSort = false;
            this.flexStrom.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexStrom.Styles"));
            this.toolTip.SetToolTipTitle(this.flexStrom, resources.GetString("flexStrom.ToolTipTitle"));
            this.flexStrom.BeforeRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.flexStrom_BeforeRowColChange);
            this.flexStrom.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexStrom_BeforeEdit);
            this.flexStrom.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexStrom_AfterEdit);
            this.flexStrom.KeyUp += new System.Windows.Forms.KeyEventHandler(this.flexStrom_KeyUp);
            this.flexStrom.MouseClick += new System.Windows.Forms.MouseEventHandler(this.flexStrom_MouseClick);
            // 
            // panelSeznam
            // 
            this.panelSeznam.Controls.Add(this.dropDownPanel1);
            resources.ApplyResources(this.panelSeznam, "panelSeznam");
            this.panelSeznam.Name = "panelSeznam";
            this.helpProvider.SetShowHelp(this.panelSeznam, ((bool)(resources.GetObject("panelSeznam.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelSeznam, resources.GetString("panelSeznam.ToolTipTitle"));
            // 
            // dropDownPanel1
            // 
            this.dropDownPanel1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ActionIcon")));
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.Controls.Add(this.panel1);
            this.dropDownPanel1.EnableExpand = false;
            this.dropDownPanel1.ExpandedHeight = 155;
            this.dropDownPanel1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ExpandIcon")));
            this.dropDownPanel1.Name = "dropDownPanel1";
            this.helpProvider.SetShowHelp(this.dropDownPanel1, ((bool)(resources.GetObject("dropDownPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bNastavitMnozstvi);
            this.panel1.Controls.Add(this.btnNastavit);
            this.panel1.Controls.Add(this.flexSdruzeni);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // bNastavitMnozstvi
            // 
            resources.ApplyResources(this.bNastavitMnozstvi, "bNastavitMnozstvi");
            this.bNastavitMnozstvi.Name = "bNastavitMnozstvi";
            this.helpProvider.SetShowHelp(this.bNastavitMnozstvi, ((bool)(resources.GetObject("bNastavitMnozstvi.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bNastavitMnozstvi, resources.GetString("bNastavitMnozstvi.ToolTipTitle"));
            this.bNastavitMnozstvi.Click += new System.EventHandler(this.bNastavitMnozstvi_Click);
            // 
            // btnNastavit
            // 
            resources.ApplyResources(this.btnNastavit, "btnNastavit");
            this.btnNastavit.Name = "btnNastavit";
            this.helpProvider.SetShowHelp(this.btnNastavit, ((bool)(resources.GetObject("btnNastavit.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnNastavit, resources.GetString("btnNastavit.ToolTipTitle"));
            this.btnNastavit.Click += new System.EventHandler(this.btnNastavit_Click);
            // 
            // flexSdruzeni
            // 
            this.flexSdruzeni.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            resources.ApplyResources(this.flexSdruzeni, "flexSdruzeni");
            this.flexSdruzeni.AutoResize = false;
            this.flexSdruzeni.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
            this.flexSdruzeni.BackColor = System.Drawing.SystemColors.Window;
            this.flexSdruzeni.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.flexSdruzeni.Name = "flexSdruzeni";
            this.flexSdruzeni.Rows.Count = 1;
            this.flexSdruzeni.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.helpProvider.SetShowHelp(this.flexSdruzeni, ((bool)(resources.GetObject("flexSdruzeni.ShowHelp"))));
            this.flexSdruzeni.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexSdruzeni.Styles"));
            this.toolTip.SetToolTipTitle(this.flexSdruzeni, resources.GetString("flexSdruzeni.ToolTipTitle"));
            this.flexSdruzeni.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex_BeforeEdit);
            this.flexSdruzeni.KeyUp += new System.Windows.Forms.KeyEventHandler(this.flexSdruzeni_KeyUp);
            this.flexSdruzeni.MouseClick += new System.Windows.Forms.MouseEventHandler(this.flexSdruzeni_MouseClick);
            // 
            // panelTlacitka
            // 
            this.panelTlacitka.Controls.Add(this.bExport);
            this.panelTlacitka.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panelTlacitka, "panelTlacitka");
            this.panelTlacitka.Name = "panelTlacitka";
            this.toolTip.SetToolTipTitle(this.panelTlacitka, resources.GetString("panelTlacitka.ToolTipTitle"));
            // 
            // bExport
            // 
            resources.ApplyResources(this.bExport, "bExport");
            this.bExport.Name = "bExport";
            this.helpProvider.SetShowHelp(this.bExport, ((bool)(resources.GetObject("bExport.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bExport, resources.GetString("bExport.ToolTipTitle"));
            this.bExport.Click += new System.EventHandler(this.bExport_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnOK, resources.GetString("btnOK.ToolTipTitle"));
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // imageListButton
            // 
            this.imageListButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButton.ImageStream")));
            this.imageListButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButton.Images.SetKeyName(0, "");
            this.imageListButton.Images.SetKeyName(1, "");
            this.imageListButton.Images.SetKeyName(2, "");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelNastaveni);
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTipTitle"));
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelSeznam);
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTipTitle"));
            this.toolTip.SetToolTipTitle(this.splitContainer1, resources.GetString("splitContainer1.ToolTipTitle"));
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // frmSdruzeniNastaveniProcenta
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelTlacitka);
            this.Name = "frmSdruzeniNastaveniProcenta";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Shown += new System.EventHandler(this.frmSdruzeniNastaveniProcenta_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelNastaveni.ResumeLayout(false);
            this.aspeExpander1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexStrom)).EndInit();
            this.panelSeznam.ResumeLayout(false);
            this.dropDownPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexSdruzeni)).EndInit();
            this.panelTlacitka.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Formulářové funkce

        /// <summary>
        /// Blocks the caller until loading ends. A worker thread built from ObecnyThread runs
        /// ProvedNactiData with the "ASPE" call-context value captured here. A pool thread runs
        /// DoSomeWork, which drives the modal progress window shown over _hlavni. ShowDialog
        /// returns once that window closes, after OperaceHotova sets th_end or after the user
        /// aborts. Nacitase is then cleared and the grid handlers become active.
        /// </summary>
        public void Init(IVarianta var, ImodulRealizace real, AspeClient.modulRealizace.Controls.StromCerpani _hlavni) {            
            Nacitase = true;
           
            this.varianta = var;
            this.realizace = real;

            // Read on the UI thread and handed to ObecnyThread, so that ProvedNactiData can set
            // the same value on the worker thread before any server call.
            object obj_asp = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
            // Reset before the thread starts, so that a value left over from an earlier run cannot
            // end the progress loop at once.
            th_end = false;
            AspeClient.SdileneCtrls.PS.ObecnyThread th = new AspeClient.SdileneCtrls.PS.ObecnyThread(obj_asp);
            th.OnOperaceProved += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(this.ProvedNactiData);
            th.OnOperaceHotova += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(this.OperaceHotova);
            System.Threading.Thread obecnej_thread;
            obecnej_thread = new System.Threading.Thread(new System.Threading.ThreadStart(th.Starter));
            // Both cultures follow the application's current culture, so number handling and
            // resource strings on the worker match those on the UI thread.
            obecnej_thread.CurrentCulture = new System.Globalization.CultureInfo(AspeClient.Tools.SdileneObjekty.VratAktualniCulture());
            obecnej_thread.CurrentUICulture = new System.Globalization.CultureInfo(AspeClient.Tools.SdileneObjekty.VratAktualniCulture());
            obecnej_thread.Start();
            ProgressWindow pw = new ProgressWindow();
            hlaska_progressu = StringResource.GetString("strProbihaNacitaniDat");
            pw.InfiniteMode = true;
            // DoSomeWork runs on a pool thread and receives the progress window as its
            // IProgressCallback. The ShowDialog call below blocks until that loop ends the window.
            ThreadPool.QueueUserWorkItem(DoSomeWork, pw);
            pw.ShowDialog(_hlavni);

            // Cleared only after the dialog returns, that is, after loading has finished or has
            // been aborted.
            Nacitase = false;

        }

        /// <summary>
        /// Runs on the worker thread. It restores the captured call context so the server calls
        /// made by Nactidata carry it. It clears th_end again, so the progress loop keeps running
        /// until OperaceHotova reports completion.
        /// </summary>
        void ProvedNactiData(Object context, Object status) {
            th_end = false;
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
            Nactidata();
        }

        private void Nactidata() {
            AspeServer.Interface.IZakazka zakazka = (AspeServer.Interface.IZakazka)((AspeServer.Interface.IPrvek)varianta).Parent;

            // These two counts get fixed values here, while the other decimal counts are read from
            // the contract row below.
            desCena = 2;
            desMnozstvi = 6;
            // Replaces the empty DataSet created with the form. Every later step reads its tables
            // from this instance by name.
            dsStrom = realizace.VratPolozkyTechnickychObjektuStrom(varianta.KodRStrom);            
            #region Zjištění počtu desetiných míst
            DataTable dt_zak = dsStrom.Tables["Zakazka"];
            // All counts come from the first row of Zakazka, so that table must hold at least one
            // row.
            desCenaCerp = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dt_zak.Rows[0]["pocet_des_celk_oc_pr_cerp"]);
            desCenaJCRozp = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dt_zak.Rows[0]["pocet_des_jedn_oc_pr"]);
            desCenaRozp = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dt_zak.Rows[0]["pocet_des_celk_oc_pr"]);
            desMnozstviRozp = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dt_zak.Rows[0]["pocet_des_mnoz_pr"]);
            desMnozstviCerp = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dt_zak.Rows[0]["pocet_des_mnoz_pr_cerp"]);
            
            #endregion           

            // SestavStrom must run before the member grid is configured. It reads Sdruzeni to add
            // columns to Struktura and fills flexStrom with the existing splits.
            SestavStrom();
            NastavGridSdruzeni();

            this.flexSdruzeni.DataSource = dsStrom.Tables["Sdruzeni"];
        }

        /// <summary>
        /// Callback from ObecnyThread when the load operation is done. It only raises the flag that
        /// DoSomeWork polls.
        /// </summary>
        void OperaceHotova(Object status) {
            th_end = true;
        }

        /// <summary>
        /// Keeps the progress window alive. Every 500 ms it refreshes the message, and it stops
        /// when the user aborts or th_end becomes true. An exception also ends the loop. The
        /// finally block calls End whenever pc is non-null, which releases the modal window in
        /// Init.
        /// </summary>
        void DoSomeWork(Object status) {
            IProgressCallback pc = status as IProgressCallback;
            try {
                pc.Begin();

                while (true) {

                    pc.SetText(hlaska_progressu);

                    if (pc.IsAborting) {
                        return;
                    }

                    if (th_end) {
                        return;
                    }

                    Thread.Sleep(500);
                }
            } catch {
                return;
            } finally {
                if (pc != null) pc.End();
            }
        }        

        /// <summary>
        /// Configures the member grid bound to Sdruzeni. Only the six listed columns are shown,
        /// each typed from its table column, and procento is the only editable one; flex_BeforeEdit
        /// enforces the same rule by column index. btnNastavit_Click and UlozDataHromadne read row
        /// j + 1 of this grid as member j of Sdruzeni, so the grid must keep the table's row order.
        /// </summary>
        private void NastavGridSdruzeni() {
            this.flexSdruzeni.DataSource = dsStrom.Tables["Sdruzeni"];

            foreach (C1.Win.C1FlexGrid.Column c in this.flexSdruzeni.Cols) {
                switch (c.Name) {
                    case "ico":
                        c.Visible = true;
                        c.Caption = StringResource.GetString("frmSdrNastProcICO");
                        c.Width = 100;
                        c.DataType = dsStrom.Tables["Sdruzeni"].Columns[c.Name].DataType;
                        c.AllowEditing = false;
                        break;                    
                    case "znacka":                        
                        c.Visible = true;
                        c.Caption = StringResource.GetString("frmSdrNastProcZnacka");
                        c.Width = 150;
                        c.AllowEditing = false;
                        c.DataType = dsStrom.Tables["Sdruzeni"].Columns[c.Name].DataType;
                        break;
                    case "nazev":
                        c.Visible = true;
                        c.Caption = StringResource.GetString("frmSdrNastProcNazev");
                        c.Width = 250;
                        c.AllowEditing = false;
                        c.DataType = dsStrom.Tables["Sdruzeni"].Columns[c.Name].DataType;
                        break;
                    case "poradi":
                        c.Visible = true;
                        c.Caption = StringResource.GetString("frmSdrNastProcPoradi");
                        c.Width = 50;
                        c.AllowEditing = false;
                        c.DataType = dsStrom.Tables["Sdruzeni"].Columns[c.Name].DataType;
                        break;
                    case "lidr":
                        c.Visible = true;
                        c.Caption = StringResource.GetString("frmSdrNastProcVedouciSdruz");
                        c.Width = 100;
                        c.AllowEditing = false;
                        c.DataType = dsStrom.Tables["Sdruzeni"].Columns[c.Name].DataType;
                        break;
                    case "procento":
                        c.Visible = true;
                        c.Caption = StringResource.GetString("frmSdrNastProcProcento");
                        c.DataType = dsStrom.Tables["Sdruzeni"].Columns[c.Name].DataType;
                        c.Width = 100;
                        c.AllowEditing = true;
                        break;                    
                    // Keys and any other columns of Sdruzeni stay bound but hidden.
                    default:
                        c.Visible = false;
                        break;
                }
            }
            #region barva
            // This Edit style belongs to flexSdruzeni's own style collection. It gives the
            // percentage entry its yellow background and a three-decimal format.
            C1.Win.C1FlexGrid.CellStyle cs = this.flexSdruzeni.Styles.Add("Edit");
            cs.BackColor = Color.FromArgb(253, 236, 170);
            cs.Format = "### ### ### ##0.000";
            this.flexSdruzeni.Cols["procento"].Style = cs;
            #endregion
        }

        /// <summary>
        /// Builds the tree grid in two passes. The first pass adds two decimal columns per member
        /// to Struktura, one named by the member code for the percentage and one with "mn" appended
        /// for the quantity. It copies existing splits from Procenta into them and maps the columns
        /// onto flexStrom. The second pass inserts one tree node per Struktura row, styles it by
        /// node type and loads its values with NactiRadek.
        /// </summary>
        private void SestavStrom() {
            #region Přidání a přejmenování sloupců
            // Maps each added column name to its header text, "% " or "mn. " followed by the
            // member's znacka. The column loop below uses it to decide which columns are visible
            // and editable.
            Hashtable ht = new Hashtable();
            // nastavim si promenne            
            int i = 0;

            // Removed before the member columns are inserted, so it does not appear in the grid
            // and does not count in the ordinals used below.
            dsStrom.Tables["Struktura"].Columns.Remove("varianta");
            foreach (DataRow dr in dsStrom.Tables["Sdruzeni"].Rows) {
                // Columns.Count is read after Add. SetOrdinal(Count - 2) therefore puts each new
                // column just before the last original column, which stays at the end. The
                // quantity checks read the total quantity from that last column. Example: with
                // members 7 and 9, the columns 7 and 9 come first, then 7mn and 9mn, then the last
                // original column.
                dsStrom.Tables["Struktura"].Columns.Add(dr["kod"].ToString().TrimEnd(), typeof(decimal)).SetOrdinal(dsStrom.Tables["Struktura"].Columns.Count - 2);
                ht.Add(dr["kod"].ToString().TrimEnd(), "% " + dr["znacka"].ToString().TrimEnd());
            }
            foreach (DataRow dr in dsStrom.Tables["Sdruzeni"].Rows) {
                // This loop runs after the percentage loop, so all quantity columns follow all
                // percentage columns. Code elsewhere reads member j's quantity at offset N + j
                // from the first percentage column, where N is the member count.
                dsStrom.Tables["Struktura"].Columns.Add(dr["kod"].ToString().TrimEnd() + "mn", typeof(decimal)).SetOrdinal(dsStrom.Tables["Struktura"].Columns.Count - 2);
                ht.Add(dr["kod"].ToString().TrimEnd() + "mn", "mn. " + dr["znacka"].ToString().TrimEnd());
            }
            // Sorted on k_vety so that Find can locate the tree row of a budget split by its
            // k_polozka. Only rows with k_typ_uzlu 15 are in the view.
            DataView dv = new DataView(dsStrom.Tables["Struktura"], "kod > 0 and k_typ_uzlu = 15", "k_vety ASC", DataViewRowState.CurrentRows);

            foreach (DataRow dr in dsStrom.Tables["Procenta"].Rows) {
                // Rows without k_r_polozky_dod are filled here. Rows that have it are handled in
                // the second pass, against rows found by kod.
                if (dr["k_r_polozky_dod"] == DBNull.Value || dr["k_r_polozky_dod"] == null) {
                    // Writing through the DataRowView changes the Struktura row itself. The target
                    // column names come from k_clen, so they must match the member codes added
                    // above.
                    dv[dv.Find(dr["k_polozka"])][dr["k_clen"].ToString()] = dr["procento"];
                    dv[dv.Find(dr["k_polozka"])][dr["k_clen"].ToString().TrimEnd() + "mn"] = dr["mnozstvi"];
                }                
            }
            dsStrom.Tables["Sdruzeni"].AcceptChanges();

            // A second view over rows with k_typ_uzlu 18, sorted on kod, so that Find matches the
            // k_r_polozky_dod of a delivery-item split.
            dv = new DataView(dsStrom.Tables["Struktura"], "kod > 0 and k_typ_uzlu = 18", "kod ASC", DataViewRowState.CurrentRows);

            foreach (DataRow dr in dsStrom.Tables["Procenta"].Rows) {
                if (dr["k_r_polozky_dod"] != DBNull.Value && dr["k_r_polozky_dod"] != null) {
                    dv[dv.Find(dr["k_r_polozky_dod"])][dr["k_clen"].ToString()] = dr["procento"];
                    dv[dv.Find(dr["k_r_polozky_dod"])][dr["k_clen"].ToString().TrimEnd() + "mn"] = dr["mnozstvi"];
                }
            }
            dsStrom.Tables["Sdruzeni"].AcceptChanges();            

            // The grid's last column is removed, and one grid column is then appended per
            // Struktura column. Grid column i gets the name and type of data column i, so grid
            // indexes follow Struktura ordinals. The fixed offsets 13 and 15 and the index
            // Columns.Count - 1 therefore point to the same columns in both.
            this.flexStrom.Cols.Remove(this.flexStrom.Cols.Count - 1);
            foreach (DataColumn dc in dsStrom.Tables["Struktura"].Columns) {
                this.flexStrom.Cols.Add();
                C1.Win.C1FlexGrid.Column c = this.flexStrom.Cols[i];
                c.Name = dc.ColumnName;
                c.DataType = dc.DataType;
                i++;

                switch (dc.ColumnName)
                {
                    case "popis":                        
                        c.Visible = true;                       
                        c.Width = 500;
                        c.AllowEditing = true;
                        break;
                    case "mnozstvi":
                        c.Visible = true;
                        c.Caption = StringResource.GetString("frmSdrNastProcMnCelk");
                        c.Width = 100;
                        c.AllowEditing = false;
                        break;
                    default:                        
                        // Only the member columns registered in ht become visible and editable.
                        // Every other column without its own case is hidden but still holds data
                        // that is read by name, such as k_typ_uzlu, k_vety, kod and cesta_nadr.
                        if (ht.ContainsKey(dc.ColumnName))
                        {
                            c.Visible = true;
                            c.Caption = (string)ht[dc.ColumnName];
                            c.Width = 100;
                            c.AllowEditing = true;
                        }
                        else
                        {
                            c.Visible = false;
                        }
                        break;
                }
            }


            // Column 13 carries the tree lines and the selection check box. The handlers read and
            // set the check state at this index.
            this.flexStrom.Tree.Column = 13;

            #endregion

            #region Naplnění strukturu daty

            // Grid row i_r + 1 mirrors Struktura row i_r, because row 0 is the header and nodes
            // are inserted in table order. The lvl value sets the node depth that Vyber walks when
            // propagating a check.
            for (int i_r = 0; i_r < dsStrom.Tables["Struktura"].Rows.Count; i_r++) {
                // A type that is not stored as int counts as 0 and matches no case.
                int typ = (dsStrom.Tables["Struktura"].Rows[i_r]["k_typ_uzlu"] is int) ? Convert.ToInt32(dsStrom.Tables["Struktura"].Rows[i_r]["k_typ_uzlu"]) : 0;
                switch (typ) {
                    case (int)TYP_UZLU.Varianta:
                        //vlozim radek
                        this.flexStrom.Rows.InsertNode(i_r + 1, Convert.ToInt32(dsStrom.Tables["Struktura"].Rows[i_r]["lvl"]));
                        //obarvim barvici varianty
                        C1.Win.C1FlexGrid.CellStyle csv = this.flexStrom.Styles.Add("Varianta");
                        csv.BackColor = AspeClient.Tools.SdileneObjekty.AspeColors.Varinata.BackColor;
                        Font vf = new Font(this.Font, FontStyle.Bold);
                        csv.Font = vf;
                        this.flexStrom.SetCellStyle(i_r + 1, 13, csv);

                        break;
                    case (int)TYP_UZLU.Etapa:
                        //vlozim radek
                        this.flexStrom.Rows.InsertNode(i_r + 1, Convert.ToInt32(dsStrom.Tables["Struktura"].Rows[i_r]["lvl"]));
                        //obarvim
                        C1.Win.C1FlexGrid.CellStyle cstd = this.flexStrom.Styles.Add("Etapa");
                        cstd.BackColor = AspeClient.Tools.SdileneObjekty.AspeColors.Objekt.BackColor;
                        this.flexStrom.SetCellStyle(i_r + 1, 13, cstd);
                        break;
                    case (int)TYP_UZLU.StavDil:
                        //vlozim radek
                        this.flexStrom.Rows.InsertNode(i_r + 1, Convert.ToInt32(dsStrom.Tables["Struktura"].Rows[i_r]["lvl"]));
                        //obarvim
                        C1.Win.C1FlexGrid.CellStyle csS = this.flexStrom.Styles.Add("SD");
                        csS.BackColor = AspeClient.Tools.SdileneObjekty.AspeColors.StavebniDil.BackColor;
                        this.flexStrom.SetCellStyle(i_r + 1, 13, csS);
                        break;
                    // Only item rows get per-member styles: Edit on the percentage block, EditMn
                    // on the quantity block and EditMnCelk on the last column. The key and mouse
                    // handlers decide whether a cell is editable by these background colours, so
                    // the RGB values must stay in step with those handlers.
                    case (int)TYP_UZLU.PoložkaRozpočtu:
                    case (int)TYP_UZLU.PoložkaDodávky:
                        //vlozim radek
                        this.flexStrom.Rows.InsertNode(i_r + 1, Convert.ToInt32(dsStrom.Tables["Struktura"].Rows[i_r]["lvl"]));
                        //obarvim
                        C1.Win.C1FlexGrid.CellStyle csP = this.flexStrom.Styles.Add("Pol");
                        csP.BackColor = AspeClient.Tools.SdileneObjekty.AspeColors.PolozkaRozpoctu.BackColor;
                        this.flexStrom.SetCellStyle(i_r + 1, 13, csP);
                        //Obarvim i bližší sloupce
                        C1.Win.C1FlexGrid.CellStyle cse = this.flexStrom.Styles.Add("Edit");
                        cse.BackColor = Color.FromArgb(253, 236, 170);
                        cse.Format = "### ### ### ##0.000";
                        cse.DataType = typeof(decimal);
                        C1.Win.C1FlexGrid.CellStyle csNoEd = this.flexStrom.Styles.Add("NoEdit");
                        csNoEd.BackColor = Color.White;                        
                        csNoEd.DataType = typeof(decimal);
                        csNoEd.Format = "### ### ### ##0.000";
                        // Percentage columns run from 15 to 15 + N - 1 for N members.
                        for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++) {
                            this.flexStrom.SetCellStyle(i_r + 1, 15 + j, cse);
                        }
                        //Teď obarvim sloupce s mn.
                        C1.Win.C1FlexGrid.CellStyle csED = this.flexStrom.Styles.Add("EditMn");
                        csED.BackColor = Color.FromArgb(253, 236, 111);
                        csED.DataType = typeof(decimal);                        
                        C1.Win.C1FlexGrid.CellStyle csNoEdMn = this.flexStrom.Styles.Add("NoEditMn");
                        csNoEdMn.BackColor = Color.White;
                        csNoEdMn.DataType = typeof(decimal);
                        csNoEdMn.Format = "### ### ### ##0.000";
                        C1.Win.C1FlexGrid.CellStyle csEMC = this.flexStrom.Styles.Add("EditMnCelk");
                        csEMC.DataType = typeof(decimal);                        

                        string formatStr = "";
                        // The quantity format follows desMnozstviRozp. Values from 0 to 6 select
                        // the pattern with that many decimals, and any other value falls back to
                        // two decimals. Example: a contract with 3 decimals shows member and total
                        // quantities to three places.
                        switch(desMnozstviRozp) {
                            case 0:
                                formatStr = "### ### ### ##0";
                                break;
                            case 1:
                                formatStr = "### ### ### ##0.0";
                                break;
                            case 2:
                                formatStr = "### ### ### ##0.00";
                                break;
                            case 3:
                                formatStr = "### ### ### ##0.000";
                                break;
                            case 4:
                                formatStr = "### ### ### ##0.0000";
                                break;
                            case 5:
                                formatStr = "### ### ### ##0.00000";
                                break;
                            case 6:
                                formatStr = "### ### ### ##0.000000";
                                break;
                            default:
                                formatStr = "### ### ### ##0.00";
                                break;
                        }
                        csED.Format = formatStr;
                        csNoEdMn.Format = formatStr;
                        csEMC.Format = formatStr;

                        // Quantity columns start right after the percentage block, at 15 + N. With
                        // 3 members they are columns 18, 19 and 20.
                        for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                        {
                            this.flexStrom.SetCellStyle(i_r + 1, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j, csED);                        
                        }
                        
                        // The last Struktura column holds the total quantity that KontrolaMnozstvi
                        // compares the member sum against.
                        this.flexStrom.SetCellStyle(i_r + 1, dsStrom.Tables["Struktura"].Columns.Count - 1, csEMC);
                       
                        break;
                    case (int)TYP_UZLU.Opcni:
                        // The prefix is written into popis before the row is loaded, so the grid
                        // shows the prefixed text, and the DataTable keeps the change as well.
                        dsStrom.Tables["Struktura"].Rows[i_r]["popis"] = StringResource.GetString("strSdruzeniNastaveniProcZBV") + dsStrom.Tables["Struktura"].Rows[i_r]["popis"].ToString();
                        //vlozim radek
                        this.flexStrom.Rows.InsertNode(i_r + 1, Convert.ToInt32(dsStrom.Tables["Struktura"].Rows[i_r]["lvl"]));
                        //obarvim
                        C1.Win.C1FlexGrid.CellStyle csO = this.flexStrom.Styles.Add("DOD");
                        csO.BackColor = Color.FromArgb(244, 244, 244);
                        csO.Font = new Font(csO.Font.Name, csO.Font.Size, FontStyle.Italic);
                        this.flexStrom.SetCellStyle(i_r + 1, 13, csO);
                        break;
                }
                // Every row gets an unchecked box in the tree column. Vyber and the bulk actions
                // use that box as the selection.
                this.flexStrom.SetCellCheck(i_r + 1, 13, C1.Win.C1FlexGrid.CheckEnum.Unchecked);

                NactiRadek(i_r + 1, dsStrom.Tables["Struktura"].Rows[i_r]);

            }
            #endregion
        }

        /// <summary>
        /// Copies the DataRow into grid row i by column name, despite the variable name col. Each
        /// grid column name must exist in the row, or the DataRow indexer throws.
        /// </summary>
        private void NactiRadek(int i, DataRow dr) {

            int col = i;
            foreach (C1.Win.C1FlexGrid.Column c in this.flexStrom.Cols) {

                this.flexStrom[col, c.Name] = dr[c.Name];
            }
        }

        /// <summary>
        /// Provede kontrolu souctu procent v ramci jednoho radku. Soucet se sklada pokazde ze vsech sloupcu - ikdyz jsou skryte.
        /// </summary>
        /// <param name="radek"></param>
        /// <returns></returns>
        private bool KontrolaProcent(int radek) {
            // Only decimal cells are summed, so empty cells count as zero. Example with three
            // members: 50, 30 and 20 add up to 100 and pass, while 60 and 30 give 90, show the
            // error and return false. When every percentage is zero or empty, the quantity block
            // decides jednotneMazani, which stays true only if no member quantity is non-zero.
            decimal soucet = 0;
            bool nulove = true; //null je v tomto poli hodnotou pro možné mazání (na základě tohoto se pak center strana rozhodne zda se bude měnit výkonový soubor - null se zde převede na 0)     

            // Rows that are not budget or delivery items always pass, and leave jednotneMazani
            // unchanged.
            if (Convert.ToInt32(this.flexStrom[radek, "k_typ_uzlu"]) != (int) TYP_UZLU.PoložkaRozpočtu && Convert.ToInt32(this.flexStrom[radek, "k_typ_uzlu"]) != (int)TYP_UZLU.PoložkaDodávky)
            {
                return true;//Kontrolovat procenta u něčeho jiného než je položka nemá cenu - pro sloučené, opční poze
            }

            for (int i = 0; i < dsStrom.Tables["Sdruzeni"].Rows.Count; i++) {               
                if (this.flexStrom[radek, 15 + i] is decimal) {
                    soucet = soucet + Convert.ToDecimal(this.flexStrom[radek, 15 + i]);
                    if (Convert.ToDecimal(this.flexStrom[radek, 15 + i]) != (decimal)0) {
                        nulove = false;//alespon jedno procento neni rovno 0 - tzn. neni treba kontrolovat součet (neni mozne udelat celkový součet = 0 % 
                    }
                }
            }
            if (nulove || soucet == 100) {
                //pokud jsou všechna procenta 0 ==> podmazání
                if (nulove){
                    for (int i = 0; i < dsStrom.Tables["Sdruzeni"].Rows.Count; i++) {
                        if (this.flexStrom[radek, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + i] is decimal && Convert.ToDecimal(this.flexStrom[radek, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + i]) != decimal.Zero)
                        {
                            nulove = false;//mnozstvi neni rovno 0 - tzn. neni treba kontrolovat soucet
                        }
                    }
                }
                // Only the accepted branch updates the flag. A failed check keeps the previous
                // value, but no save follows a failure.
                this.jednotneMazani = nulove;
                return true;
            } else {
                MessageBox.Show(StringResource.GetString("frmSdrNastProcSoucetProcentErr"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Provede kontrolu souctu mnozstvi v ramci jednoho radku. Soucet se sklada pokazde ze vsech sloupcu - ikdyz jsou skryte.
        /// </summary>
        /// <param name="radek"></param>
        /// <returns></returns>
        private bool KontrolaMnozstvi(int radek) {
            // Applies the same pattern to quantities. The member quantities at 15 + N + i must add
            // up exactly to the total in the last column, unless all of them are zero or empty.
            // Example: a total of 10 with member quantities 4 and 5 fails, and the message appends
            // the rounded difference 1; 4 and 6 pass. An empty total counts as 0.
            decimal soucet = 0;
            decimal celkMn = 0;
            bool nulove = true; //null je v tomto poli hodnotou pro možné mazání (na základě tohoto se pak center strana rozhodne zda se bude měnit výkonový soubor - null se zde převede na 0)  

            if (Convert.ToInt32(this.flexStrom[radek, "k_typ_uzlu"]) != (int)TYP_UZLU.PoložkaRozpočtu && Convert.ToInt32(this.flexStrom[radek, "k_typ_uzlu"]) != (int)TYP_UZLU.PoložkaDodávky)
            {
                return true;//Kontrolovat mnozstvi procenta u něčeho jiného než je položka nemá cenu - pro sloučené, opční poze
            }
  
            for (int i = 0; i < dsStrom.Tables["Sdruzeni"].Rows.Count; i++) {
                if (this.flexStrom[radek, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + i] is decimal)
                {
                    soucet = soucet + Convert.ToDecimal(this.flexStrom[radek, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + i]);
                    if (Convert.ToDecimal(this.flexStrom[radek, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + i]) != (decimal)0)
                    {
                        nulove = false;//mnozstvi neni rovno 0 - tzn. neni treba kontrolovat soucet (neni mozne udelat celkový součet = 0 % 
                    }
                }
            }
            // The total sits in the last Struktura column, the one SestavStrom kept at the end
            // when it inserted member columns.
            if (this.flexStrom[radek, dsStrom.Tables["Struktura"].Columns.Count - 1] is decimal)
            {
                celkMn = Convert.ToDecimal(this.flexStrom[radek, dsStrom.Tables["Struktura"].Columns.Count - 1]);
            }
            if (nulove || soucet == celkMn)
            {
                //pokud jsou všechna procenta 0 ==> podmazání
                if (nulove)
                {
                    for (int i = 0; i < dsStrom.Tables["Sdruzeni"].Rows.Count; i++)
                    {
                        if (this.flexStrom[radek, 15 + i] is decimal && Convert.ToDecimal(this.flexStrom[radek, 15 + i]) != decimal.Zero)
                        {
                            nulove = false;//procenta nejsou rovny 0 - tzn. neni treba kontrolovat soucet
                        }
                    }
                }
                // When all quantities are zero, jednotneMazani stays true only if the percentage
                // block is also all zero, mirroring KontrolaProcent.
                this.jednotneMazani = nulove;
                return true;
            }
            else
            {
                // The difference is the total minus the sum, rounded to desMnozstviRozp. A
                // negative value means the members were given more than the total.
                MessageBox.Show(StringResource.GetString("frmSdrNastProcSoucetMnozstviErr") + Math.Round((celkMn-soucet), desMnozstviRozp).ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Provede kontrolu editovatelnosti v gridu se cleny sdruzeni
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flex_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {
            // Compares by column index, so every other column of the member grid is read-only
            // regardless of its AllowEditing setting.
            if (this.flexSdruzeni.Cols["procento"].Index != e.Col) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Po opusteni radku se provede kontrola zda je soucet procent pro radek = 100, pokud ne tak se neda opustit
        ///  take kontrola, ktera se provede pokud je nastaveno mnozstvi a necha to probehnout.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flexStrom_BeforeRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            // Validates the row being left (OldRange.BottomRow), and only when that row is an
            // item. For each block, percentages and then quantities, validation runs when the
            // cursor leaves the row, or when it stays on the row but moves outside the block.
            // Moving within a block saves nothing. A failed check cancels the move. A passed check
            // saves the row through UlozData, using the jednotneMazani value the check has just
            // set.
            if (Nacitase) return;                       
            
            if (Convert.ToInt32(this.flexStrom[e.OldRange.BottomRow, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaRozpočtu || Convert.ToInt32(this.flexStrom[e.OldRange.BottomRow, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaDodávky)
            {//kontrola pouze pokud jde o polozku rozpoctu
                // The block test uses the left column of the old cursor. The percentage block
                // spans 15 to 15 + N - 1.
                if (e.OldRange.LeftCol >= 15 && e.OldRange.LeftCol < 15 + dsStrom.Tables["Sdruzeni"].Rows.Count)
                {
                    if (e.OldRange.BottomRow != e.NewRange.BottomRow)
                    {
                        if (!KontrolaProcent(e.OldRange.BottomRow))
                        {
                            //stejna zmena pokud se nechce opoustet radek
                            nastavUncheck = false;
                            e.Cancel = true;
                        }
                        else
                        {
                            nastavUncheck = false;
                            UlozData(e.OldRange.BottomRow);
                        }
                    }
                    else
                    {
                        if (!(e.NewRange.LeftCol >= 15 && e.NewRange.LeftCol < 15 + dsStrom.Tables["Sdruzeni"].Rows.Count))
                        {
                            if (!KontrolaProcent(e.OldRange.BottomRow))
                            {
                                // The cursor stays on the same row and leaves the block. On
                                // failure, nastavUncheck makes the next AfterEdit uncheck this
                                // row.
                                nastavUncheck = true;
                                e.Cancel = true;
                            }
                            else
                            {
                                nastavUncheck = false;
                                UlozData(e.OldRange.BottomRow);
                            }
                        }
                    }
                }
                // The quantity block spans 15 + N to 15 + 2N - 1; with 2 members these are columns
                // 17 and 18. The two block tests are separate ifs, but the old cursor can sit in
                // only one block.
                if (e.OldRange.LeftCol >= 15 + dsStrom.Tables["Sdruzeni"].Rows.Count && e.OldRange.LeftCol < 15 + dsStrom.Tables["Sdruzeni"].Rows.Count*2)
                {
                    if (e.OldRange.BottomRow != e.NewRange.BottomRow)
                    {
                        if (!KontrolaMnozstvi(e.OldRange.BottomRow))
                        {                            
                            nastavUncheck = false;
                            e.Cancel = true;
                        }
                        else
                        {
                            nastavUncheck = false;
                            UlozData(e.OldRange.BottomRow);
                        }
                    }
                    else
                    {
                        if (!(e.NewRange.LeftCol >= 15 + dsStrom.Tables["Sdruzeni"].Rows.Count && e.NewRange.LeftCol < 15 + dsStrom.Tables["Sdruzeni"].Rows.Count * 2))
                        {
                            if (!KontrolaMnozstvi(e.OldRange.BottomRow))
                            {
                                nastavUncheck = true;
                                e.Cancel = true;
                            }
                            else
                            {
                                nastavUncheck = false;
                                UlozData(e.OldRange.BottomRow);
                            }
                        }
                    }
                }                
            }
        }

        /// <summary>
        /// Provede se po editaci - pokud je zaskrtnuto policko pro selektovani.
        /// Je to z duvodu zruseni predchoziho radku
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flexStrom_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // The order matters. A pending nastavUncheck first unchecks the edited row. Then an
            // edit of the tree column propagates the check state through Vyber. The quantity
            // warning runs only after both.
            if (Nacitase) return;          
            if(nastavUncheck) {
                nastavUncheck = false;
                this.flexStrom.SetCellCheck(e.Row, 13, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
            }
            if (e.Col == 13) {
                Vyber(e.Row, this.flexStrom.GetCellCheck(e.Row, e.Col) == C1.Win.C1FlexGrid.CheckEnum.Checked);
            }

            //upozorneni na precerpani

            if (this.flexStrom[e.Row, e.Col] is decimal)
            {
                // For an edited member quantity, the member index is e.Col - N - 15. The member's
                // Sdruzeni code and the row's key select the quantity already drawn: from PuvCerp
                // by k_vety for budget items, or from PolDodCerp by kod for delivery items. A new
                // quantity below the drawn one only triggers a warning, and the value stays in the
                // cell. Example: a member has drawn 8 and the user enters 5.
                if (e.Col >= 15 + dsStrom.Tables["Sdruzeni"].Rows.Count && e.Col < 15 + dsStrom.Tables["Sdruzeni"].Rows.Count * 2)
                {
                    // The else branch is reached both for delivery items and when PuvCerp is
                    // missing. It acts only for delivery items when PolDodCerp is present.
                    if (dsStrom.Tables.Contains("PuvCerp") && Convert.ToInt32(this.flexStrom[e.Row, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaRozpočtu)
                    {
                        if (dsStrom.Tables["PuvCerp"].Select("sdruzeni = " + dsStrom.Tables["Sdruzeni"].Rows[e.Col - dsStrom.Tables["Sdruzeni"].Rows.Count - 15]["kod"].ToString() + " and k_polozka = " + this.flexStrom[e.Row, "k_vety"].ToString()).Length > 0)
                        {
                            if ((decimal)this.flexStrom[e.Row, e.Col] < (decimal)dsStrom.Tables["PuvCerp"].Select("sdruzeni = " + dsStrom.Tables["Sdruzeni"].Rows[e.Col - dsStrom.Tables["Sdruzeni"].Rows.Count - 15]["kod"].ToString() + " and k_polozka = " + this.flexStrom[e.Row, "k_vety"].ToString())[0]["mnozstvi"])
                            {
                                MessageBox.Show(StringResource.GetString("frmSdrNastProcSoucetMnozstviNizsiNezCerpaneErr"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (dsStrom.Tables.Contains("PolDodCerp") && Convert.ToInt32(this.flexStrom[e.Row, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaDodávky)
                        {
                            if (dsStrom.Tables["PolDodCerp"].Select("sdruzeni = " + dsStrom.Tables["Sdruzeni"].Rows[e.Col - dsStrom.Tables["Sdruzeni"].Rows.Count - 15]["kod"].ToString() + " and kod = " + this.flexStrom[e.Row, "kod"].ToString()).Length > 0)
                            {
                                if ((decimal)this.flexStrom[e.Row, e.Col] < (decimal)dsStrom.Tables["PolDodCerp"].Select("sdruzeni = " + dsStrom.Tables["Sdruzeni"].Rows[e.Col - dsStrom.Tables["Sdruzeni"].Rows.Count - 15]["kod"].ToString() + " and kod = " + this.flexStrom[e.Row, "kod"].ToString())[0]["mnozstvi"])
                                {
                                    MessageBox.Show(StringResource.GetString("frmSdrNastProcSoucetMnozstviNizsiNezCerpaneErr"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Provede výběr hlavního uzlu a podřízených uzlů
        /// </summary>
        /// <param name="kod"></param>
        /// <param name="check"></param>
        private void Vyber(int kod, bool check) {
            // The parameter kod is a grid row index. The check change applies to that row and to
            // every following row at a deeper tree level, stopping at the first row whose level is
            // not greater. Checked item rows get the white NoEdit and NoEditMn styles, and
            // unchecked ones get Edit and EditMn back. The key and mouse handlers test those
            // colours, and flexStrom_BeforeEdit tests the check box, so checked rows cannot be
            // edited by hand.
            if (Nacitase) return;
            int lvl = this.flexStrom.Rows[kod].Node.Level;
            //nastavim ten ktery je vybran
            if (check && (Convert.ToInt32(this.flexStrom[kod, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaRozpočtu || Convert.ToInt32(this.flexStrom[kod, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaDodávky))
            {
                C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles["NoEdit"];
                C1.Win.C1FlexGrid.CellStyle c2 = this.flexStrom.Styles["NoEditMn"];
                for (int i = 0; i < dsStrom.Tables["Sdruzeni"].Rows.Count; i++)
                {
                    this.flexStrom.SetCellStyle(kod, 15 + i, c);
                }
                for (int i = 0; i < dsStrom.Tables["Sdruzeni"].Rows.Count; i++)
                {
                    this.flexStrom.SetCellStyle(kod, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + i, c2);
                }   
            }
            else
            {
                if (Convert.ToInt32(this.flexStrom[kod, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaRozpočtu || Convert.ToInt32(this.flexStrom[kod, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaDodávky)
                {
                    C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("Edit");
                    C1.Win.C1FlexGrid.CellStyle c2 = this.flexStrom.Styles.Add("EditMn");
                    for (int i = 0; i < dsStrom.Tables["Sdruzeni"].Rows.Count; i++)
                    {
                        this.flexStrom.SetCellStyle(kod, 15 + i, c);
                    }
                    for (int i = 0; i < dsStrom.Tables["Sdruzeni"].Rows.Count; i++)
                    {
                        this.flexStrom.SetCellStyle(kod, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + i, c2);
                    }   
                }
            }

            //a vsechny pod nim
            for (int i = kod + 1; i < this.flexStrom.Rows.Count && lvl < (int)this.flexStrom.Rows[i].Node.Level; i++)
            {
                // Descendants receive the same check state, so checking a stage selects all its
                // items for the bulk actions. Example: checking a level-1 node at row 4, where
                // rows 5 to 9 are at level 2 and row 10 is at level 1, affects rows 5 to 9.
                this.flexStrom.SetCellCheck(i, 13, check ? C1.Win.C1FlexGrid.CheckEnum.Checked : C1.Win.C1FlexGrid.CheckEnum.Unchecked);

                if (check && (Convert.ToInt32(this.flexStrom[i, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaRozpočtu || Convert.ToInt32(this.flexStrom[i, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaDodávky))
                {
                    C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles["NoEdit"];
                    C1.Win.C1FlexGrid.CellStyle c2 = this.flexStrom.Styles["NoEditMn"];
                    for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                    {
                        this.flexStrom.SetCellStyle(i, 15 + j, c);
                    }
                    for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                    {
                        this.flexStrom.SetCellStyle(i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j, c2);
                    }   
                }
                else
                {
                    if (Convert.ToInt32(this.flexStrom[i, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaRozpočtu || Convert.ToInt32(this.flexStrom[i, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaDodávky)
                    {
                        C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("Edit");
                        C1.Win.C1FlexGrid.CellStyle c2 = this.flexStrom.Styles.Add("EditMn");
                        for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                        {
                            this.flexStrom.SetCellStyle(i, 15+j, c);
                        }
                        for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                        {
                            this.flexStrom.SetCellStyle(i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j, c2);
                        }   
                    }
                }
            }
        }

        /// <summary>
        /// Nastaveni procent k hromadnemu zmenseni nebo vynulovani sloupce na konkretni hodnotu - nebo strom    
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flexStrom_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // && binds tighter than ||, so editing is cancelled in two cases. The first is a
            // non-item row in any column except the tree column. The second is a checked row in
            // any column after 14. Unchecked item rows stay editable wherever the column settings
            // allow, and non-item rows can only toggle their box.
            if (Nacitase) return;
            if (Convert.ToInt32(this.flexStrom[e.Row, "k_typ_uzlu"]) != (int)TYP_UZLU.PoložkaRozpočtu && Convert.ToInt32(this.flexStrom[e.Row, "k_typ_uzlu"]) != (int)TYP_UZLU.PoložkaDodávky && this.flexStrom.Cols[e.Col].Index != 13 || (this.flexStrom.GetCellCheck(e.Row, 13) == C1.Win.C1FlexGrid.CheckEnum.Checked && e.Col > 14))
            {
                e.Cancel = true;
            }
        }

        private void btnNastavit_Click(object sender, EventArgs e)
        {
            // Validates the member grid the same way KontrolaProcent validates a row: the
            // percentages must total 100 unless all are zero or empty. Example: 40, 35 and 25
            // pass, while 40 and 35 alone show the error and nothing is saved.
            decimal soucet = 0;
            bool nulove = true; //null je v tomto poli hodnotou pro možné mazání (na základě tohoto se pak center strana rozhodne zda se bude měnit výkonový soubor - null se zde převede na 0)     

            for (int i = 1; i < this.flexSdruzeni.Rows.Count; i++)
            {
                if (this.flexSdruzeni[i, "procento"] is decimal)
                {
                    soucet = soucet + Convert.ToDecimal(this.flexSdruzeni[i, "procento"]);
                    if (Convert.ToDecimal(this.flexSdruzeni[i, "procento"]) != (decimal)0)
                    {
                        nulove = false;//alespon jedno procento neni rovno 0 - tzn. neni treba kontrolovat (neni mozne udelat celkový součet = 0 % 
                    }
                }
            }
            if (nulove || soucet == 100)
            {
                //pokud jsou všechna procenta 0 ==> podmazání
                this.HromadneMazani = nulove;
                UlozDataHromadne();
            }
            else
            {
                MessageBox.Show(StringResource.GetString("frmSdrNastProcSoucetProcentSdruzeniErr"), "Aspe", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Applies the member grid percentages to every checked item row and saves them. Budget
        /// items go to dt, with kody holding their k_vety. Delivery items go to dtDod, with dodKods
        /// holding their kod. Each table is sent in one call after the loop. Every tree row is
        /// unchecked on the way, and the final message reports how many item rows were processed.
        /// </summary>
        private void UlozDataHromadne() {
            // Clone copies only the schema of Procenta, so both tables start empty.
            DataTable dt = dsStrom.Tables["Procenta"].Clone();
            DataTable dtDod = dsStrom.Tables["Procenta"].Clone();
            ArrayList kody = new ArrayList();
            ArrayList dodKods = new ArrayList();

            int pocet = 0;
            for (int i = 1; i < flexStrom.Rows.Count; i++) {
                if (Convert.ToInt32(this.flexStrom[i, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaRozpočtu && this.flexStrom.GetCellCheck(i,13) == C1.Win.C1FlexGrid.CheckEnum.Checked) {
                    pocet++;
                    // Without mass deletion every member gets a record. The percentage comes from
                    // member grid row j + 1, and the quantity comes from the row's own member
                    // quantity column, which is left as it is.
                    if (!this.HromadneMazani) {
                        for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++) {
                            DataRow row = dt.NewRow();
                            row["k_polozka"] = this.flexStrom[i, "k_vety"];
                            row["k_clen"] = dsStrom.Tables["Sdruzeni"].Rows[j]["kod"];
                            row["procento"] = this.flexSdruzeni[j + 1, "procento"];
                            // An empty quantity cell (null) is stored as DBNull.
                            row["mnozstvi"] = (this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] != null) ? this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] : DBNull.Value;
                            dt.Rows.Add(row);

                            C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("Edit");
                            this.flexStrom.SetCellStyle(i, 15 + j, c);
                            this.flexStrom[i, 15 + j] = this.flexSdruzeni[j + 1, "procento"];
                        }
                    } else {
                        // Under mass deletion a record is written only for a member whose quantity
                        // is non-zero. Members without a quantity get no record, yet their
                        // percentage cells are still overwritten with the zero from the member
                        // grid.
                        for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++) {
                            if (this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] != null && (decimal)this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] != decimal.Zero)
                            {
                                DataRow row = dt.NewRow();
                                row["k_polozka"] = this.flexStrom[i, "k_vety"];
                                row["k_clen"] = dsStrom.Tables["Sdruzeni"].Rows[j]["kod"];
                                row["procento"] = this.flexSdruzeni[j + 1, "procento"];
                                row["mnozstvi"] = (this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] != null) ? this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] : DBNull.Value;
                                dt.Rows.Add(row);
                                C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("Edit");
                                this.flexStrom.SetCellStyle(i, 15 + j, c);
                                this.flexStrom[i, 15 + j] = this.flexSdruzeni[j + 1, "procento"];
                            }
                            else
                            { 
                                C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("Edit");
                                this.flexStrom.SetCellStyle(i, 15 + j, c);
                                this.flexStrom[i, 15 + j] = this.flexSdruzeni[j + 1, "procento"];
                            }
                        }
                    }
                    // EditMn is reapplied to the quantity block, replacing the NoEditMn style that
                    // Vyber gave the checked row.
                    C1.Win.C1FlexGrid.CellStyle c2 = this.flexStrom.Styles.Add("EditMn");
                    for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                    {
                        this.flexStrom.SetCellStyle(i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j, c2);
                    }   
                    // The item's key is listed even when mass deletion wrote no record for it.
                    kody.Add(this.flexStrom[i, "k_vety"]);
                }

                if (Convert.ToInt32(this.flexStrom[i, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaDodávky && this.flexStrom.GetCellCheck(i, 13) == C1.Win.C1FlexGrid.CheckEnum.Checked) {
                    pocet++;
                    if (!this.HromadneMazani) {
                        for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++) {
                            DataRow row = dtDod.NewRow();
                            row["k_polozka"] = this.flexStrom[i, "k_vety"];
                            row["k_r_polozky_dod"] = this.flexStrom[i, "kod"];
                            row["k_clen"] = dsStrom.Tables["Sdruzeni"].Rows[j]["kod"];
                            row["procento"] = this.flexSdruzeni[j + 1, "procento"];
                            row["mnozstvi"] = (this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] != null) ? this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] : DBNull.Value;
                            dtDod.Rows.Add(row);
                            C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("Edit");
                            this.flexStrom.SetCellStyle(i, 15 + j, c);
                            this.flexStrom[i, 15 + j] = this.flexSdruzeni[j + 1, "procento"];
                        }
                    } else {
                        for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++) {
                            if (this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] != null && (decimal)this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] != decimal.Zero)
                            {
                                DataRow row = dtDod.NewRow();
                                row["k_polozka"] = this.flexStrom[i, "k_vety"];
                                row["k_r_polozky_dod"] = this.flexStrom[i, "kod"];
                                row["k_clen"] = dsStrom.Tables["Sdruzeni"].Rows[j]["kod"];
                                row["procento"] = this.flexSdruzeni[j + 1, "procento"];
                                row["mnozstvi"] = (this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] != null) ? this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] : DBNull.Value;
                                dtDod.Rows.Add(row);
                                C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("Edit");
                                this.flexStrom.SetCellStyle(i, 15 + j, c);
                                this.flexStrom[i, 15 + j] = this.flexSdruzeni[j + 1, "procento"];
                            }
                            else
                            {
                                C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("Edit");
                                this.flexStrom.SetCellStyle(i, 15 + j, c);
                                this.flexStrom[i, 15 + j] = this.flexSdruzeni[j + 1, "procento"];
                            }
                        }
                    }
                    C1.Win.C1FlexGrid.CellStyle c2 = this.flexStrom.Styles.Add("EditMn");
                    for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                    {
                        this.flexStrom.SetCellStyle(i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j, c2);
                    }   
                    dodKods.Add(this.flexStrom[i, "kod"]);
                }

                // Runs for every row, not only items, so all selections are cleared after the bulk
                // action.
                this.flexStrom.SetCellCheck(i, 13, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
            }
            this.realizace.UkladejProcentoSdruzeni(dt, kody);
            this.realizace.UkladejProcentoSdruzeniPolDod(dtDod, dodKods);
            MessageBox.Show(StringResource.GetString("frmSdrNastProcHromadneNastaveniProcOK") + pocet.ToString() , "Aspe", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Saves one row. Unless jednotneMazani is set, it builds one record per member with the
        /// row's percentage and quantity. Under jednotneMazani the tables stay empty and only the
        /// row's key is sent. Budget items are saved with k_vety through UkladejProcentoSdruzeni,
        /// and delivery items with kod through UkladejProcentoSdruzeniPolDod. Other row types send
        /// nothing.
        /// </summary>
        private void UlozData(int radek) {
            DataTable dt = dsStrom.Tables["Procenta"].Clone();
            DataTable dtDod = dsStrom.Tables["Procenta"].Clone();
            ArrayList kody = new ArrayList();
            ArrayList dodKods = new ArrayList();


            if (!jednotneMazani) {
                for (int i = 0; i < dsStrom.Tables["Sdruzeni"].Rows.Count; i++) {
                    if (Convert.ToInt32(this.flexStrom[radek, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaRozpočtu) {
                        DataRow row = dt.NewRow();
                        row["k_polozka"] = this.flexStrom[radek, "k_vety"];
                        row["k_clen"] = dsStrom.Tables["Sdruzeni"].Rows[i]["kod"];
                        // Member i's percentage is in column 15 + i and its quantity in column 15
                        // + N + i. Both are converted before being stored in the record.
                        row["procento"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.flexStrom[radek, 15 + i]);
                        row["mnozstvi"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.flexStrom[radek, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + i]);
                        dt.Rows.Add(row);
                        C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("Edit");
                    }
                    if (Convert.ToInt32(this.flexStrom[radek, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaDodávky)
                    {
                        DataRow row = dtDod.NewRow();
                        row["k_polozka"] = this.flexStrom[radek, "k_vety"];
                        row["k_r_polozky_dod"] = this.flexStrom[radek, "kod"];
                        row["k_clen"] = dsStrom.Tables["Sdruzeni"].Rows[i]["kod"];
                        row["procento"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.flexStrom[radek, 15 + i]);
                        row["mnozstvi"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.flexStrom[radek, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + i]);
                        dtDod.Rows.Add(row);
                        C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("Edit");
                    }
                }
            }
           

            // The key list holds exactly one entry, the saved row.
            if (Convert.ToInt32(this.flexStrom[radek, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaRozpočtu) {
                kody.Add(this.flexStrom[radek, "k_vety"]);
                this.realizace.UkladejProcentoSdruzeni(dt, kody);
            }

            if (Convert.ToInt32(this.flexStrom[radek, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaDodávky)
            {
                dodKods.Add(this.flexStrom[radek, "kod"]);
                this.realizace.UkladejProcentoSdruzeniPolDod(dtDod, dodKods);
            }
        }

        /// <summary>
        /// Provede kontrolu zda je vše zadáno a ulozi promene hodnoty
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checks the current row for both percentages and quantities before the dialog closes.
            // KontrolaMnozstvi runs second, so its jednotneMazani is the value UlozData uses. A
            // failing check shows its message and keeps the form open. A row that is neither a
            // budget nor a delivery item passes both checks, and UlozData sends nothing for it.
            if (KontrolaProcent(this.flexStrom.Row) && KontrolaMnozstvi(this.flexStrom.Row)) {
                UlozData(this.flexStrom.Row);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            return;
        }
        
        #endregion

        private void flexStrom_KeyUp(object sender, KeyEventArgs e) {
            // Starts editing after Enter or an arrow key, but only on an unchecked item row in
            // column 13 or later.
            if (this.flexStrom.GetCellCheck(this.flexStrom.Row, 13) == C1.Win.C1FlexGrid.CheckEnum.Checked || (Convert.ToInt32(this.flexStrom[this.flexStrom.Row, "k_typ_uzlu"]) != (int)TYP_UZLU.PoložkaRozpočtu && Convert.ToInt32(this.flexStrom[this.flexStrom.Row, "k_typ_uzlu"]) != (int)TYP_UZLU.PoložkaDodávky) || this.flexStrom.Col < 13) {
                return;
            }

            // Only cells with the Edit background of the percentage block qualify. Quantity cells
            // in the EditMn colour are left out here, unlike in flexStrom_MouseClick.
            if (this.flexStrom.GetCellStyle(this.flexStrom.Row, this.flexStrom.Col).BackColor != Color.FromArgb(253, 236, 170))
            {
                return;
            }

            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Right || e.KeyCode == Keys.Left || e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) {
                // Editing opens only when the cursor covers a single cell, not a range.
                if (this.flexStrom.CursorCell.IsSingleCell) {
                    this.flexStrom.StartEditing(this.flexStrom.Row, this.flexStrom.Col);
                    return;
                }
            }

            // Key values 37 to 40 are the arrow keys, so an arrow key with a range selection
            // reaches this point and still starts editing.
            if (e.KeyValue == 37 || e.KeyValue == 38 || e.KeyValue == 39 || e.KeyValue == 40) {
                this.flexStrom.StartEditing(this.flexStrom.Row, this.flexStrom.Col);
            }
        }

        /// <summary>
        /// Enter opens the current cell of the member grid, and flex_BeforeEdit cancels it outside
        /// procento. Arrow keys open a cell only in the procento column.
        /// </summary>
        private void flexSdruzeni_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                if (this.flexSdruzeni.CursorCell.IsSingleCell) {
                    this.flexSdruzeni.StartEditing(this.flexSdruzeni.Row, this.flexSdruzeni.Col);
                }
            }

            if (e.KeyValue == 37 || e.KeyValue == 38 || e.KeyValue == 39 || e.KeyValue == 40) {
                if (this.flexSdruzeni.Cols[this.flexSdruzeni.Col].AllowEditing) {
                    if (this.flexSdruzeni.Cols[this.flexSdruzeni.Col].Name == "procento") {
                        this.flexSdruzeni.StartEditing(this.flexSdruzeni.Row, this.flexSdruzeni.Col);
                    }
                }
            }
        }

        private void flexSdruzeni_MouseClick(object sender, MouseEventArgs e) {
            // HitTest returns a negative row or column for points outside the cells.
            C1.Win.C1FlexGrid.HitTestInfo ht = this.flexSdruzeni.HitTest(e.X, e.Y);
            if (ht.Row >= 0 && ht.Column >= 0) {
                if (this.flexSdruzeni.Cols[ht.Column].AllowEditing) {
                    if (this.flexSdruzeni.Cols[ht.Column].Name == "procento") {
                        this.flexSdruzeni.StartEditing(ht.Row, ht.Column);
                    }
                }
            }
        }

        private void flexStrom_MouseClick(object sender, MouseEventArgs e) {
            // The row, type and colour checks use the current cursor cell, and the cell under the
            // mouse is then edited. Both the Edit and the EditMn colours qualify.
            if (this.flexStrom.GetCellCheck(this.flexStrom.Row, 13) == C1.Win.C1FlexGrid.CheckEnum.Checked || (Convert.ToInt32(this.flexStrom[this.flexStrom.Row, "k_typ_uzlu"]) != (int)TYP_UZLU.PoložkaRozpočtu && Convert.ToInt32(this.flexStrom[this.flexStrom.Row, "k_typ_uzlu"]) != (int)TYP_UZLU.PoložkaDodávky) || this.flexStrom.Col < 13) {
                return;
            }

            if (this.flexStrom.GetCellStyle(this.flexStrom.Row, this.flexStrom.Col).BackColor != Color.FromArgb(253, 236, 170) && this.flexStrom.GetCellStyle(this.flexStrom.Row, this.flexStrom.Col).BackColor != Color.FromArgb(253, 236, 111))
            {
                return;
            }

            C1.Win.C1FlexGrid.HitTestInfo ht = this.flexStrom.HitTest(e.X, e.Y);
            if (ht.Row >= 0 && ht.Column >= 0) {
                if (this.flexStrom.Cols[ht.Column].AllowEditing) {
                    // Boolean columns are skipped, so a click on a check box toggles it instead of
                    // opening an editor.
                    if (this.flexStrom.Cols[ht.Column].DataType.ToString() != "System.Boolean") {
                        this.flexStrom.StartEditing(ht.Row, ht.Column);
                    }
                }
            }
        }

        /// <summary>
        /// Provede nastavení mnozstvi u vybraných položek rozpočtu na hodnotu celkového množství (po suštění formuláře se dopočte z existujících).
        /// Provádí kontrolu nastavené hodnoty.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bNastavitMnozstvi_Click(object sender, EventArgs e) {
            // Gives each checked item row one of three outcomes. A row with no non-zero percentage
            // gets its member quantities zeroed and its key sent without records. A row with all
            // percentages filled, no member quantity yet and no member falling below its drawn
            // quantity gets quantities derived from the total. Any other row is left unchanged and
            // listed in the report, either as already having member quantities or as undercutting
            // a drawn quantity.
            DataTable dt = dsStrom.Tables["Procenta"].Clone();
            DataTable dtDod = dsStrom.Tables["Procenta"].Clone();
            ArrayList kody = new ArrayList();
            ArrayList dodKody = new ArrayList();

            System.Collections.Generic.List<string> maMensiKlen = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> mensiKlen = new System.Collections.Generic.List<string>();

            int pocet = 0;
            // pousitProcenta is set when a member has no percentage or already has a non-zero
            // quantity. prechod is set when a derived quantity would fall below that member's
            // drawn quantity. pouzitDoplneniMn records whether any row was skipped, and so whether
            // the report dialog is shown.
            bool pousitProcenta = false;
            bool pouzitDoplneniMn = false, prechod = false;
            decimal soucetMnoz = 0;

            //projde vsechny polozky a provede zjisteni zda ma někdo vyplněná všechna procenta dopočte it
            for (int i = 1; i < flexStrom.Rows.Count; i++) {
                if (Convert.ToInt32(this.flexStrom[i, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaRozpočtu && this.flexStrom.GetCellCheck(i, 13) == C1.Win.C1FlexGrid.CheckEnum.Checked)
                {
                    pousitProcenta = false;
                    prechod = false;
                    bool dalsiPouzit = true;
                    for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                    {
                        if (this.flexStrom[i, 15 + j] is decimal && Convert.ToDecimal(this.flexStrom[i, 15 + j]) != decimal.Zero)
                        {
                            dalsiPouzit = false;
                        }
                    }                    
                    // With every percentage zero or empty, all member quantities are set to 0 and
                    // the row is counted as processed.
                    if (dalsiPouzit)
                    {//mnozstvi jsou nastavena puvodnimi procenty
                        for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                        {
                            C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("Edit");
                            C1.Win.C1FlexGrid.CellStyle c2 = this.flexStrom.Styles.Add("EditMn");
                            this.flexStrom.SetCellStyle(i, 15 + j, c);
                            this.flexStrom.SetCellStyle(i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j, c2);
                            this.flexStrom[i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j] = (decimal)0;//clenska mnozstvi                            
                        }
                        this.flexStrom.SetCellCheck(i, 13, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                        kody.Add(this.flexStrom[i, "k_vety"]);//Kody k přepočítání členských mnozstvi
                        pocet++;
                    }
                    else
                    {
                        for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                        {
                            // The scan stops at the first member that lacks a percentage or
                            // already has a quantity.
                            if (!(this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd()] is decimal) || (this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] is decimal && (decimal)this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] != decimal.Zero))
                            {
                                pousitProcenta = true;
                                break;
                            }
                        }
                        if (!pousitProcenta)
                        {
                            for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                            {
                                // The derived quantity is total / 100 * percentage, compared
                                // unrounded with the member's entry in PuvCerp. The comparison
                                // runs only when PuvCerp exists and has a row for that member and
                                // item.
                                if (dsStrom.Tables.Contains("PuvCerp") && dsStrom.Tables["PuvCerp"].Select("sdruzeni = " + dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString() + " and k_polozka = " + this.flexStrom[i, "k_vety"].ToString()).Length > 0&& ((decimal)this.flexStrom[i, "mnozstvi"]) / (decimal)100 * (decimal)this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd()] < (decimal)dsStrom.Tables["PuvCerp"].Select("sdruzeni = " + dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString() + " and k_polozka = " + this.flexStrom[i, "k_vety"].ToString())[0]["mnozstvi"])
                                {
                                    prechod = true;
                                    break;
                                }
                            }
                        }
                        if (!pousitProcenta && !prechod)
                        {
                            pocet++;
                            soucetMnoz = 0;
                            // Non-leader members get their rounded share first, and these shares
                            // are summed. The member flagged lidr then gets the total minus that
                            // sum, so with a leader the quantities add up exactly to the total, as
                            // KontrolaMnozstvi requires. Example: total 10, two decimals, members
                            // at 33.33 % (leader), 33.33 % and 33.34 %. The other two get 3.33
                            // each, from 3.333 and 3.334 rounded, and the leader gets 10 - 6.66 =
                            // 3.34.
                            for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++) {                                
                                if (!(bool)dsStrom.Tables["Sdruzeni"].Rows[j]["lidr"]) { //protože nechci uvnitř podmínody nakopírovat celý kód DataRow
                                    soucetMnoz += Math.Round(((decimal)this.flexStrom[i, "mnozstvi"]) / (decimal)100 * (decimal)this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd()], desMnozstviRozp);
                                    DataRow row = dt.NewRow();
                                    row["k_polozka"] = this.flexStrom[i, "k_vety"];
                                    row["k_clen"] = dsStrom.Tables["Sdruzeni"].Rows[j]["kod"];
                                    row["procento"] = this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd()];
                                    row["mnozstvi"] = Math.Round(((decimal)this.flexStrom[i, "mnozstvi"]) / (decimal)100 * (decimal)this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd()], desMnozstviRozp);
                                    dt.Rows.Add(row);
                                    C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("EditMn");
                                    this.flexStrom.SetCellStyle(i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j, c);//mnozstvi 
                                    this.flexStrom[i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j] = Math.Round(((decimal)this.flexStrom[i, "mnozstvi"]) / (decimal)100 * (decimal)this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd()], desMnozstviRozp);
                                }                              
                            }
                            for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++) {
                                // Only the first member with lidr set receives the remainder.
                                // Without such a member no remainder record is written.
                                if ((bool)dsStrom.Tables["Sdruzeni"].Rows[j]["lidr"]) {
                                    DataRow row = dt.NewRow();
                                    row["k_polozka"] = this.flexStrom[i, "k_vety"];
                                    row["k_clen"] = dsStrom.Tables["Sdruzeni"].Rows[j]["kod"];
                                    row["procento"] = this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd()];
                                    row["mnozstvi"] = (decimal)this.flexStrom[i, "mnozstvi"] - soucetMnoz; //celek mn. - mnozstvi pro ostatni clenu
                                    dt.Rows.Add(row);
                                    C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("EditMn");
                                    this.flexStrom.SetCellStyle(i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j, c);//mnozstvi 
                                    this.flexStrom[i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j] = (decimal)this.flexStrom[i, "mnozstvi"] - soucetMnoz; 
                                    break;
                                }                                
                            }
                            // Percentage cells get Edit back, replacing the NoEdit style on the
                            // checked row.
                            C1.Win.C1FlexGrid.CellStyle c2 = this.flexStrom.Styles.Add("Edit");
                            for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                            {
                                this.flexStrom.SetCellStyle(i, 15 + j, c2);
                            }                            
                            kody.Add(this.flexStrom[i, "k_vety"]);//Kody k přepočítání členských mnozstvi
                        }
                        else
                        {
                            // A skipped row keeps its values but is restyled as editable.
                            // Depending on the reason, its cesta_nadr/popis path goes into one of
                            // the two report lists.
                            pouzitDoplneniMn = true;
                            C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("Edit");
                            C1.Win.C1FlexGrid.CellStyle c2 = this.flexStrom.Styles.Add("EditMn");
                            for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                            {
                                this.flexStrom.SetCellStyle(i, 15 + j, c);
                                this.flexStrom.SetCellStyle(i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j, c2);
                            }
                            if (pousitProcenta)
                            {
                                maMensiKlen.Add(this.flexStrom[i, "cesta_nadr"].ToString().Trim() + "/" + this.flexStrom[i, "popis"].ToString().Trim());
                            }
                            else
                            {
                                if (prechod)
                                {
                                    mensiKlen.Add(this.flexStrom[i, "cesta_nadr"].ToString().Trim() + "/" + this.flexStrom[i, "popis"].ToString().Trim());
                                }
                            }
                        }
                    }
                    
                }

                // Delivery items follow the same three outcomes, but drawn quantities come from
                // PolDodCerp keyed by kod. Records go to dtDod with the item's kod in
                // k_r_polozky_dod.
                if (Convert.ToInt32(this.flexStrom[i, "k_typ_uzlu"]) == (int)TYP_UZLU.PoložkaDodávky && this.flexStrom.GetCellCheck(i, 13) == C1.Win.C1FlexGrid.CheckEnum.Checked)
                {
                    
                    pousitProcenta = false;
                    prechod = false;
                    bool dalsiPouzit = true;
                    for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                    {
                        if (this.flexStrom[i, 15 + j] is decimal && Convert.ToDecimal(this.flexStrom[i, 15 + j]) != decimal.Zero)
                        {
                            dalsiPouzit = false;
                        }
                    }                    
                    if (dalsiPouzit)
                    {//mnozstvi jsou nastavena puvodnimi procenty
                        for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                        {
                            C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("Edit");
                            C1.Win.C1FlexGrid.CellStyle c2 = this.flexStrom.Styles.Add("EditMn");
                            this.flexStrom.SetCellStyle(i, 15 + j, c);
                            this.flexStrom.SetCellStyle(i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j, c2);
                            this.flexStrom[i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j] = (decimal)0;//clenska mnozstvi                            
                        }
                        this.flexStrom.SetCellCheck(i, 13, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                        dodKody.Add(this.flexStrom[i, "kod"]);//Kody k přepočítání členských mnozstvi
                        pocet++;
                    }
                    else
                    {
                        for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                        {
                            if (!(this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd()] is decimal) || (this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] is decimal && (decimal)this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd() + "mn"] != decimal.Zero))
                            {
                                pousitProcenta = true;
                                break;
                            }
                        }
                        if (!pousitProcenta)
                        {
                            for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                            {
                                // The same unrounded comparison, here against PolDodCerp, matched
                                // on the member code and the row's kod.
                                if (dsStrom.Tables.Contains("PolDodCerp") && dsStrom.Tables["PolDodCerp"].Select("sdruzeni = " + dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString() + " and kod = " + this.flexStrom[i, "kod"].ToString()).Length > 0 && ((decimal)this.flexStrom[i, "mnozstvi"]) / (decimal)100 * (decimal)this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd()] < (decimal)dsStrom.Tables["PolDodCerp"].Select("sdruzeni = " + dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString() + " and kod = " + this.flexStrom[i, "kod"].ToString())[0]["mnozstvi"])
                                {
                                    prechod = true;
                                    break;
                                }
                            }
                        }
                        if (!pousitProcenta && !prechod)
                        {
                            pocet++;
                            soucetMnoz = 0;
                            for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                            {
                                if (!(bool)dsStrom.Tables["Sdruzeni"].Rows[j]["lidr"])
                                { //protože nechci uvnitř podmínody nakopírovat celý kód DataRow
                                    soucetMnoz += Math.Round(((decimal)this.flexStrom[i, "mnozstvi"]) / (decimal)100 * (decimal)this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd()], desMnozstviRozp);
                                    DataRow row = dtDod.NewRow();
                                    row["k_polozka"] = this.flexStrom[i, "k_vety"];
                                    row["k_r_polozky_dod"] = this.flexStrom[i, "kod"];                                    
                                    row["k_clen"] = dsStrom.Tables["Sdruzeni"].Rows[j]["kod"];
                                    row["procento"] = this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd()];
                                    row["mnozstvi"] = Math.Round(((decimal)this.flexStrom[i, "mnozstvi"]) / (decimal)100 * (decimal)this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd()], desMnozstviRozp);
                                    dtDod.Rows.Add(row);
                                    C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("EditMn");
                                    this.flexStrom.SetCellStyle(i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j, c);//mnozstvi 
                                    this.flexStrom[i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j] = Math.Round(((decimal)this.flexStrom[i, "mnozstvi"]) / (decimal)100 * (decimal)this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd()], desMnozstviRozp);
                                }
                            }
                            for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                            {
                                if ((bool)dsStrom.Tables["Sdruzeni"].Rows[j]["lidr"])
                                {
                                    DataRow row = dtDod.NewRow();
                                    row["k_polozka"] = this.flexStrom[i, "k_vety"];
                                    row["k_r_polozky_dod"] = this.flexStrom[i, "kod"];                                    
                                    row["k_clen"] = dsStrom.Tables["Sdruzeni"].Rows[j]["kod"];
                                    row["procento"] = this.flexStrom[i, dsStrom.Tables["Sdruzeni"].Rows[j]["kod"].ToString().TrimEnd()];
                                    row["mnozstvi"] = (decimal)this.flexStrom[i, "mnozstvi"] - soucetMnoz; //celek mn. - mnozstvi pro ostatni clenu
                                    dtDod.Rows.Add(row);
                                    C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("EditMn");
                                    this.flexStrom.SetCellStyle(i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j, c);//mnozstvi 
                                    this.flexStrom[i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j] = (decimal)this.flexStrom[i, "mnozstvi"] - soucetMnoz;
                                    break;
                                }
                            }
                            C1.Win.C1FlexGrid.CellStyle c2 = this.flexStrom.Styles.Add("Edit");
                            for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                            {
                                this.flexStrom.SetCellStyle(i, 15 + j, c2);
                            }
                            dodKody.Add(this.flexStrom[i, "kod"]);//Kody k přepočítání členských mnozstvi
                        }
                        else
                        {
                            pouzitDoplneniMn = true;
                            C1.Win.C1FlexGrid.CellStyle c = this.flexStrom.Styles.Add("Edit");
                            C1.Win.C1FlexGrid.CellStyle c2 = this.flexStrom.Styles.Add("EditMn");
                            for (int j = 0; j < dsStrom.Tables["Sdruzeni"].Rows.Count; j++)
                            {
                                this.flexStrom.SetCellStyle(i, 15 + j, c);
                                this.flexStrom.SetCellStyle(i, 15 + dsStrom.Tables["Sdruzeni"].Rows.Count + j, c2);
                            }
                            if (pousitProcenta)
                            {
                                maMensiKlen.Add(this.flexStrom[i, "cesta_nadr"].ToString().Trim() + "/" + this.flexStrom[i, "popis"].ToString().Trim());
                            }
                            else
                            {
                                if (prechod)
                                {
                                    mensiKlen.Add(this.flexStrom[i, "cesta_nadr"].ToString().Trim() + "/" + this.flexStrom[i, "popis"].ToString().Trim());
                                }
                            }
                        }
                    }
                }

                // Every row ends unchecked, including the skipped ones.
                this.flexStrom.SetCellCheck(i, 13, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
            }
            // Both saves run even when their tables are empty. The key lists include every item
            // handled, including zeroed rows that have no records.
            this.realizace.UkladejProcentoSdruzeni(dt, kody);    
            this.realizace.UkladejProcentoSdruzeniPolDod(dtDod, dodKody);
            // The report lists the skipped items under two headings, each group followed by a
            // newline entry. The count in the final message covers only processed rows.
            if (pouzitDoplneniMn)
            {
                AspeClient.SdileneCtrls.Forms.MsgTextBox msg = new AspeClient.SdileneCtrls.Forms.MsgTextBox();
                System.Collections.Generic.List<string> res = new System.Collections.Generic.List<string>();
                if (maMensiKlen.Count != 0)
                {
                    res.Add(StringResource.GetString("frmSdrNastProcPolozkyObsahujiClenskaMnozstvi"));
                    foreach (string polozka in maMensiKlen)
                    {
                        res.Add(polozka);
                    }
                    res.Add("\n");
                }
                if (mensiKlen.Count != 0)
                {
                    res.Add(StringResource.GetString("frmSdrNastProcPolozkyByMeliMensiClenskeMnozstvi"));
                    foreach (string polozka in mensiKlen)
                    {
                        res.Add(polozka);
                    }
                    res.Add("\n");
                }
                msg.ShowDialog("Aspe", res.ToArray());                
            }
            MessageBox.Show(StringResource.GetString("frmSdrNastProcHromadneNastaveniMnozstviOK")  + pocet.ToString()  , "Aspe", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Otevře formulář pro export členských množství
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bExport_Click(object sender, EventArgs e) {            
            // The export form receives the variant and the Sdruzeni table of the loaded data set.
            AspeClient.modulRealizace.Akce.Cerpani.frmExportClenskychMnozstvi frmExpClenMn = new AspeClient.modulRealizace.Akce.Cerpani.frmExportClenskychMnozstvi(this.varianta, this.dsStrom.Tables["Sdruzeni"]);
            frmExpClenMn.ShowDialog();
        }

        private void frmSdruzeniNastaveniProcenta_Shown(object sender, EventArgs e) {
            // Reads the stored splitter distance, which is applied only when it is an int.
            obj_konfig = Konfigurace.VratKonfiguraci("frmSdruzeniNastaveniProcentaSplitter", true);

            //Ošetření pokud je kladná hodnota konfigu ošetřena a uložena jinak.
            if (obj_konfig is int) {
                int sp_dist = Convert.ToInt32(obj_konfig);
                // The distance is clamped to the range that both panels' minimum sizes allow.
                // Example: a width of 800, Panel2MinSize 100 and a stored 750 give 700.
                if (sp_dist < this.splitContainer1.Panel1MinSize) {
                    sp_dist = this.splitContainer1.Panel1MinSize;
                } else if (sp_dist > (this.splitContainer1.Width - this.splitContainer1.Panel2MinSize)) {
                    sp_dist = (this.splitContainer1.Width - this.splitContainer1.Panel2MinSize);
                }
                this.splitContainer1.SplitterDistance = sp_dist;
            }
            // Set after the distance is applied, so the SplitterMoved raised by that assignment is
            // not written back.
            probehlShown = true;
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e) {
            // Each move after Shown stores the new distance under the same key that the Shown
            // handler reads.
            if (probehlShown) {
                Konfigurace.ZapisKonfiguraci("frmSdruzeniNastaveniProcentaSplitter", this.splitContainer1.SplitterDistance, true);
            }
        }
    }
}
