/*
 * Lets the user pick a target node in a lazily loaded tree of d_str_dz rows and send a set of
 * source codes to it through _modulDZ.KopieNeboPresun, then shows a text summary of what the
 * server reported. The constructor fills the tree, expands it down to the current node's chain of
 * k_predch ancestors and selects that node. Each selection or option change recomputes the source
 * codes in _kodyCo, and button2 is enabled only while there are some. Running starts a worker
 * thread for the server call while a modal progress window, fed by a thread-pool poller, blocks
 * the UI; the two sides meet through povedlo_se, hotovo, konec, dsLog, log and hlavicka.
 */
#region using...

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.PS;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.Progress;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using System.Resources;

#endregion

namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Summary description for frmKopieAGR.
    /// </summary>
    public class frmKopieAGR : AspeClient.Tools.AspeBaseForm
    {
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Panel panel2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton4;
        private System.Windows.Forms.TreeView tV1;
        /// <summary>
        /// Server module used for every tree query and for the operation itself; it is assigned in
        /// the constructor before the tree is filled.
        /// </summary>
        private ImodulDatoveZakladny _modulDZ;
        /// <summary>
        /// Codes of the current list; radioButton4 is offered only when the list is non-empty and
        /// its first code is at least 1, and the list is then sent unchanged as the source codes.
        /// </summary>
        private int[] _kodAktSeznam;
        /// <summary>
        /// Code of the current tree node; values below 1 disable radioButton3, and its ancestor
        /// chain decides which node is selected at start.
        /// </summary>
        private int _kodAktStrom;
        /// <summary>
        /// True while the code expands a node itself, so tV1_BeforeExpand does not load the
        /// children a second time.
        /// </summary>
        private bool _programovy_expand;
        /// <summary>
        /// Ancestor codes of _kodAktStrom ordered from the root down, consumed from the front by
        /// VyhledejAVyberRekurzivne as it descends.
        /// </summary>
        private System.Collections.ArrayList arP = new System.Collections.ArrayList();
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Source codes sent to the server, rebuilt by NastavKodyCo; an empty array disables
        /// button2.
        /// </summary>
        private int[] _kodyCo = new int[0];

        /// <summary>
        /// Result of KopieNeboPresun, written on the worker thread and read by ts_OnOperaceHotova
        /// to build the summary.
        /// </summary>
        private DataSet dsLog;
        /// <summary>
        /// Summary text shown in frmLog once the progress window closes; hlavicka is its heading,
        /// taken from the text of the chosen operation radio button.
        /// </summary>
        private string log = "";
        private string hlavicka = "";
        /// <summary>
        /// Set only after a successful run, and button2_Click then closes the form.
        /// </summary>
        private bool konec;
        private AspeClient.SdileneCtrls.Expander.DropDownPanel dropDownAkce;
        private AspeClient.SdileneCtrls.Expander.DropDownPanel dropDownAgregace;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbNahrad;
        /// <summary>
        /// Kind of items handled, fixed by the constructor; it chooses the captions, the summary's
        /// resource keys and the TYP_UZLU sent to the server.
        /// </summary>
        private _typUzlu typUzlu;
        

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private SdileneCtrls.Expander.DropDownPanel dropDownPanel1;
        /// <summary>
        /// User code passed to the rights check that filters the root nodes.
        /// </summary>
        private int kodAktUzivaka;
        /// <summary>
        /// Set by ProvedKopirovani only when the server call returns without an exception.
        /// </summary>
        private bool povedlo_se;
        /// <summary>
        /// Completion flag polled every 500 ms by DoSomeWork on a thread-pool thread; volatile so
        /// that thread sees writes made on the worker thread.
        /// </summary>
        private volatile bool hotovo;

        public frmKopieAGR(ImodulDatoveZakladny modulDZ, int kodAktStrom, int[] kodAktSeznam, _typUzlu tUzlu,int _kodAktUzivaka)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.kodAktUzivaka = _kodAktUzivaka;
            // Everything inside runs only when no designer host is present, so the form can open
            // in the designer without a server module.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                typUzlu = tUzlu;
                switch (typUzlu)
                {
                    case _typUzlu.UzelAgregace:
                        this.Text = StringResource.GetString("strFrmKopieAgr");
                        dropDownAgregace.Text = StringResource.GetString("strKopieAgregace");
                        // Hiding cbNahrad for aggregation nodes also makes ProvedKopirovani send
                        // false for it, whatever its checked state.
                        cbNahrad.Visible = false;
                        break;
                    case _typUzlu.Hmoty:
                        this.Text = StringResource.GetString("strFrmKopieHmoty");
                        dropDownAgregace.Text = StringResource.GetString("strKopieHmoty");
                        cbNahrad.Visible = true;
                        break;
                    case _typUzlu.Mzdy:
                        this.Text = StringResource.GetString("strFrmKopieMzdy");
                        dropDownAgregace.Text = StringResource.GetString("strKopieMzdy");
                        cbNahrad.Visible = true;
                        break;
                    case _typUzlu.Stroje:
                        this.Text = StringResource.GetString("strFrmKopieStroje");
                        dropDownAgregace.Text = StringResource.GetString("strKopieStroje");
                        cbNahrad.Visible = true;
                        break;
                    case _typUzlu.Ostatni:
                        this.Text = StringResource.GetString("strFrmKopieOstatni");
                        dropDownAgregace.Text = StringResource.GetString("strKopieOstatni");
                        cbNahrad.Visible = true;
                        break;
                }
                // These fields must be set before NaplnStrom, which queries through _modulDZ and
                // starts from _kodAktStrom.
                _modulDZ = modulDZ;
                _kodAktStrom = kodAktStrom;
                _kodAktSeznam = kodAktSeznam;
                // The list is the default source when usable, otherwise the current node; when
                // neither is usable both buttons are disabled, none is checked and _kodyCo stays
                // empty.
                if (_kodAktSeznam.Length == 0 || _kodAktSeznam[0] < 1)
                    radioButton4.Enabled = false;
                else
                    radioButton4.Checked = true;
                if (_kodAktStrom < 1)
                    radioButton3.Enabled = false;
                else if (!radioButton4.Checked)
                    radioButton3.Checked = true;
                NaplnStrom(tUzlu);
                // Checking a radio button above already ran NastavKodyCo while the tree was empty,
                // so the source codes are computed again from the selection NaplnStrom made.
                NastavKodyCo();
            }
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKopieAGR));
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbNahrad = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.dropDownAkce = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.dropDownAgregace = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.tV1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel2.SuspendLayout();
            this.dropDownAkce.SuspendLayout();
            this.dropDownAgregace.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.dropDownPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cbNahrad);
            this.panel2.Controls.Add(this.dropDownAkce);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // cbNahrad
            // 
            resources.ApplyResources(this.cbNahrad, "cbNahrad");
            this.cbNahrad.Name = "cbNahrad";
            this.helpProvider.SetShowHelp(this.cbNahrad, ((bool)(resources.GetObject("cbNahrad.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbNahrad, resources.GetString("cbNahrad.ToolTipTitle"));
            // 
            // dropDownAkce
            // 
            this.dropDownAkce.Akce = false;
            this.dropDownAkce.AutoCollapseDelay = -1;
            this.dropDownAkce.BackColor = System.Drawing.Color.White;
            this.dropDownAkce.Controls.Add(this.radioButton1);
            this.dropDownAkce.Controls.Add(this.radioButton2);
            resources.ApplyResources(this.dropDownAkce, "dropDownAkce");
            this.dropDownAkce.EnableHeaderMenu = false;
            this.dropDownAkce.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Automatic;
            this.dropDownAkce.Expanded = true;
            this.dropDownAkce.HeaderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.dropDownAkce.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownAkce.HeaderHeight = 24;
            this.dropDownAkce.HeaderIconNormal = null;
            this.dropDownAkce.HeaderIconOver = null;
            this.dropDownAkce.HomeLocation = new System.Drawing.Point(16, 12);
            this.dropDownAkce.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.dropDownAkce.ManageControls = false;
            this.dropDownAkce.Moveable = false;
            this.dropDownAkce.Name = "dropDownAkce";
            this.dropDownAkce.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownAkce, ((bool)(resources.GetObject("dropDownAkce.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownAkce, resources.GetString("dropDownAkce.ToolTipTitle"));
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.radioButton1.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            // 
            // dropDownAgregace
            // 
            this.dropDownAgregace.Akce = false;
            this.dropDownAgregace.AutoCollapseDelay = -1;
            this.dropDownAgregace.BackColor = System.Drawing.Color.White;
            this.dropDownAgregace.Controls.Add(this.radioButton3);
            this.dropDownAgregace.Controls.Add(this.radioButton4);
            resources.ApplyResources(this.dropDownAgregace, "dropDownAgregace");
            this.dropDownAgregace.EnableHeaderMenu = false;
            this.dropDownAgregace.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Automatic;
            this.dropDownAgregace.Expanded = true;
            this.dropDownAgregace.HeaderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.dropDownAgregace.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownAgregace.HeaderHeight = 24;
            this.dropDownAgregace.HeaderIconNormal = null;
            this.dropDownAgregace.HeaderIconOver = null;
            this.dropDownAgregace.HomeLocation = new System.Drawing.Point(259, 217);
            this.dropDownAgregace.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.dropDownAgregace.ManageControls = false;
            this.dropDownAgregace.Moveable = false;
            this.dropDownAgregace.Name = "dropDownAgregace";
            this.dropDownAgregace.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownAgregace, ((bool)(resources.GetObject("dropDownAgregace.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownAgregace, resources.GetString("dropDownAgregace.ToolTipTitle"));
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.helpProvider.SetShowHelp(this.radioButton3, ((bool)(resources.GetObject("radioButton3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton3, resources.GetString("radioButton3.ToolTipTitle"));
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            this.helpProvider.SetShowHelp(this.radioButton4, ((bool)(resources.GetObject("radioButton4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton4, resources.GetString("radioButton4.ToolTipTitle"));
            // 
            // tV1
            // 
            this.tV1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tV1, "tV1");
            this.tV1.FullRowSelect = true;
            this.tV1.HideSelection = false;
            this.tV1.ImageList = this.imageList1;
            this.tV1.ItemHeight = 16;
            this.tV1.Name = "tV1";
            this.helpProvider.SetShowHelp(this.tV1, ((bool)(resources.GetObject("tV1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tV1, resources.GetString("tV1.ToolTipTitle"));
            this.tV1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tV1_BeforeExpand);
            this.tV1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tV1_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.button1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.button2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dropDownAgregace, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // dropDownPanel1
            // 
            this.dropDownPanel1.Akce = false;
            this.dropDownPanel1.AutoCollapseDelay = -1;
            this.dropDownPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownPanel1, 2);
            this.dropDownPanel1.Controls.Add(this.tV1);
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.EnableHeaderMenu = false;
            this.dropDownPanel1.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Automatic;
            this.dropDownPanel1.Expanded = true;
            this.dropDownPanel1.HeaderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.dropDownPanel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPanel1.HeaderHeight = 24;
            this.dropDownPanel1.HeaderIconNormal = null;
            this.dropDownPanel1.HeaderIconOver = null;
            this.dropDownPanel1.HomeLocation = new System.Drawing.Point(16, 0);
            this.dropDownPanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.dropDownPanel1.ManageControls = false;
            this.dropDownPanel1.Moveable = false;
            this.dropDownPanel1.Name = "dropDownPanel1";
            this.dropDownPanel1.RoundedCorners = false;
            this.toolTip.SetToolTipTitle(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
            // 
            // frmKopieAGR
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "frmKopieAGR";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmKopieAGR_Load);
            this.Resize += new System.EventHandler(this.frmKopieAGR_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel2.ResumeLayout(false);
            this.dropDownAkce.ResumeLayout(false);
            this.dropDownAkce.PerformLayout();
            this.dropDownAgregace.ResumeLayout(false);
            this.dropDownAgregace.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.dropDownPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Runs the server operation on a new thread and shows a modal progress window until the
        /// poller in DoSomeWork ends. pw.ShowDialog blocks here, so frmLog opens only after the
        /// progress window closes, and it shows log as it then stands, which after a failed run is
        /// whatever an earlier run left.
        /// </summary>
        private void KopirujVThreadu()
        {
            // The value is handed to ObecnyThread so ProvedKopirovani can put it back into the
            // worker thread's call context before it calls the server.
            Object contextCopy = CallContext.GetData("ASPE");
            // Reset before each run so flags left by an earlier run neither end the progress loop
            // at once nor mark a failed run as successful.
            povedlo_se = false;
            hotovo = false;

            // ObecnyThread receives the context and both callbacks; its Starter method is what the
            // new thread runs.
            ObecnyThread ts=new ObecnyThread(contextCopy);
            ts.OnOperaceProved +=new ObecnyThread.OperaceProvedCallBack(ProvedKopirovani);
            ts.OnOperaceHotova+=new ObecnyThread.OperaceHotovaCallBack(ts_OnOperaceHotova);

            ThreadStart th2=new ThreadStart(ts.Starter);

            Thread t=new Thread(th2);
            t.Start();

            // To show progress window, create 
            // the form and start the work in the 
            // thread pool. 
            ProgressWindow pw = new ProgressWindow();
            // Infinite mode because the server call reports no progress; the window only shows
            // activity until the poll loop ends.
            pw.InfiniteMode = true;

            // Pass the progress window to the 
            // worker thread. 
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.DoSomeWork), pw);
            // Show the progress dialog. 
            pw.ShowDialog(this);
            frmLog fLog = new frmLog(log,hlavicka);
            fLog.ShowDialog();
        }

        /// <summary>
        /// Completion callback from ObecnyThread. On success it turns dsLog into one line per
        /// reported row and sets konec, and in every case it sets hotovo so the progress loop can
        /// stop.
        /// </summary>
        void ts_OnOperaceHotova(object status)
        {
            string operT1="strRemoveUA";
            string operT2="strCopyUA";
            string operS1="strCopyAG";
            string operS2="strRemoveAG";
            // The summary text below is built only after a successful server call that returned
            // a dataset. hotovo is set last so the progress loop stops once the text is ready.
            if (povedlo_se)
            {
                if (dsLog != null)
                {
                    // Each kind of item has its own four resource keys; the initial values equal
                    // the aggregation set and stay in use for any kind not listed.
                    switch (typUzlu)
                    {
                        case _typUzlu.UzelAgregace:
                            {
                                operT1 = "strRemoveUA";
                                operT2 = "strCopyUA";
                                operS1 = "strCopyAG";
                                operS2 = "strRemoveAG";
                            } break;
                        case _typUzlu.Hmoty:
                            {
                                operT1 = "strRemoveUH";
                                operT2 = "strCopyUH";
                                operS1 = "strCopyH";
                                operS2 = "strRemoveH";
                            } break;
                        case _typUzlu.Mzdy:
                            {
                                operT1 = "strRemoveUM";
                                operT2 = "strCopyUM";
                                operS1 = "strCopyM";
                                operS2 = "strRemoveM";
                            } break;
                        case _typUzlu.Stroje:
                            {
                                operT1 = "strRemoveUS";
                                operT2 = "strCopyUS";
                                operS1 = "strCopyS";
                                operS2 = "strRemoveS";
                            } break;
                        case _typUzlu.Ostatni:
                            {
                                operT1 = "strRemoveUO";
                                operT2 = "strCopyUO";
                                operS1 = "strCopyO";
                                operS2 = "strRemoveO";
                            } break;
                    }
                    
                    log = "";
                    string p = "-> ";
                    // These read the same radio buttons that ProvedKopirovani sent to the server,
                    // so the wording matches the operation that was run.
                    bool tandemovy = this.radioButton1.Checked;
                    bool pracZeDatovZakl = this.radioButton4.Checked;
                    StringBuilder sb = new StringBuilder("");
                    
                    // Tree rows are listed only when the current node was the source; with the
                    // list as source only d_agregace rows are reported.
                    if (!pracZeDatovZakl)
                        foreach (DataRow dr in dsLog.Tables["d_str_dz"].Rows)
                        {
                            if (!tandemovy)
                                sb.Append(p+StringResource.GetString(operT1) + " " 
                                    + dr["znacka"]+"-"+dr["nazev"] +"\r\n");
                            else
                                sb.Append(p + StringResource.GetString(operT2) + " "
                                   + dr["znacka"] + "-" + dr["nazev"] + "\r\n");
                        }
                    // Each row gives a line of "-> ", the operation text and
                    // "znacka.varianta-nazev"; a row with znacka A1, varianta 2 and nazev X ends
                    // in " A1.2-X". A non-blank varianta_new adds an indented second line naming
                    // the new variant.
                    foreach (DataRow dr in dsLog.Tables["d_agregace"].Rows)
                    {
                        if (tandemovy)
                        {
                            if (dr["varianta_new"].ToString().Trim() == "")
                                sb.Append(p + StringResource.GetString(operS1) + " "
                                    + dr["znacka"] + "." + dr["varianta"] + "-" + dr["nazev"] + "\r\n");
                            else
                                sb.Append(p + StringResource.GetString(operS1) + " "
                                    + dr["znacka"] + "." + dr["varianta"] + "-" + dr["nazev"] 
                                    + "\r\n\t" + p + StringResource.GetString("strNewVar") + " " + dr["varianta_new"] + "\r\n");
                        }
                        else
                        {
                            if (dr["varianta_new"].ToString().Trim() == "")
                                sb.Append(p + StringResource.GetString(operS2) + " "
                                    + dr["znacka"] + "." + dr["varianta"] + "-" + dr["nazev"] + "\r\n");
                            else
                                sb.Append(p + StringResource.GetString(operS2) + " "
                                    + dr["znacka"] + "." + dr["varianta"] + "-" + dr["nazev"]
                                    + "\r\n\t" + p + StringResource.GetString("strNewVar") + " " + dr["varianta_new"] + "\r\n");
                        }
                    }
                    log = sb.ToString();
                    // An empty summary means the server reported no rows, and a fixed message is
                    // shown instead.
                    if (log == "")
                        log = StringResource.GetString("strZkopirovano0Zaznamu");
                    hlavicka = tandemovy ? this.radioButton1.Text : this.radioButton2.Text;
                    
                }
                // Only set on success, so a failed run leaves the form open for another attempt.
                konec = true;
            }
            hotovo = true;

          
        }
        /// <summary>
        /// Runs on a ThreadPool thread. Does some lengthy operation.
        /// </summary>
        /// <param name="status">An object that implements IProgressCallback.</param>
        private void DoSomeWork(System.Object status)
        {
            IProgressCallback callback = status as IProgressCallback;
            try
            {
                callback.Begin();
                callback.SetText(StringResource.GetString("strActionGoing") + " ...");
                // Polls twice a second until the worker sets hotovo or the user asks to abort;
                // either way the loop ends and End is called in finally.
                while (!callback.IsAborting)
                {
                    if (hotovo)
                        break;
                    Thread.Sleep(500);
                }
                
            }
            catch (ThreadAbortException) { return; }
            catch (ThreadInterruptedException) { return; }
            finally
            {
                // End runs on every exit, including thread abort and interrupt, and is the signal
                // the progress window gets that the work is over.
                if (callback != null)
                    callback.End();
            }
        }

        /// <summary>
        /// Worker-thread body: restores the copied call context, maps typUzlu to the server's
        /// TYP_UZLU and runs KopieNeboPresun. On success hotovo is left to ts_OnOperaceHotova; on
        /// failure it is set here so the progress loop stops, and the error is shown.
        /// </summary>
        private void ProvedKopirovani(object context,object status)
        {
            hotovo = false;
            CallContext.SetData("ASPE", context);
            try
			{
                // AGR_Kmen_AGREGACE is the fallback for any kind the switch does not list.
                AspeSdilene.Enums.TYP_UZLU typ=AspeSdilene.Enums.TYP_UZLU.AGR_Kmen_AGREGACE;
                switch (typUzlu)
                {
                    case _typUzlu.DatovaZakladna: typ = TYP_UZLU.AGR_Kmen_StromDZ; break; //nemelo by se stat
                    case _typUzlu.UzelAgregace: typ = TYP_UZLU.AGR_Kmen_AGREGACE; break;
                    case _typUzlu.Hmoty: typ = TYP_UZLU.AGR_Kmen_HMOTY; break;
                    case _typUzlu.Mzdy: typ = TYP_UZLU.AGR_Kmen_MZDY; break;
                    case _typUzlu.Ostatni: typ = TYP_UZLU.AGR_Kmen_OSTATNI; break;
                    case _typUzlu.Stroje: typ = TYP_UZLU.AGR_Kmen_STROJE; break;
                }
				// Arguments in order: target code from the selected node's Tag, the source codes,
				// whether the current node is the source, whether radioButton1's operation was
				// chosen, the item kind, and the cbNahrad flag, which counts only while the box is
				// visible.
				dsLog = _modulDZ.KopieNeboPresun((int)tV1.SelectedNode.Tag,_kodyCo
					                             ,radioButton3.Checked,radioButton1.Checked,typ,cbNahrad.Visible && cbNahrad.Checked);
                povedlo_se = true;
			}

			catch (Exception ex)
			{
                hotovo = true;
				MessageBox.Show(this,StringResource.GetString("strActionFailed") + "!\n" + ex.ToString().Trim(),
					"Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            

           
        }

        /// <summary>
        /// Rebuilds _kodyCo from the selected target and the radio choices. With the current node
        /// as source and radioButton1's operation, the current node is sent regardless of the
        /// target. With radioButton2's operation it is left out when it is the target or one of its
        /// ancestors: for target 9 with chain 9, 4, 1 and current node 4, _kodyCo stays empty and
        /// button2 is disabled.
        /// </summary>
        private void NastavKodyCo()
        {
            _kodyCo = new int[0];
            // No selection, or a placeholder node with a null Tag, gives no source codes.
            if (tV1.SelectedNode != null && tV1.SelectedNode.Tag != null)
            {
                int kodDoKam = (int)tV1.SelectedNode.Tag;
                if (this.radioButton3.Checked)
                {
                    DataSet ds = VratPredchudce(kodDoKam);
                    if (this.radioButton1.Checked)
                        _kodyCo = new int[] { _kodAktStrom };
                    else if (this.radioButton2.Checked)
                    {
                        bool kopirujDoSebe = true;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                            if ((int)dr["kod"] == _kodAktStrom)
                            {
                                kopirujDoSebe = false;
                                break;
                            }
                        if (kopirujDoSebe)
                            _kodyCo = new int[] { _kodAktStrom };
                    }
                }
                else if (this.radioButton4.Checked)
                {
                    _kodyCo = _kodAktSeznam;
                }
            }
            button2.Enabled = _kodyCo.Length != 0;
        }

        /// <summary>
        /// Returns one table with column kod holding the given code followed by each k_predch
        /// ancestor, ending when the parent is null or 0. For code 9 under 4 under root 1 it
        /// inserts 9, 4, 1.
        /// </summary>
        private DataSet VratPredchudce(int kod)
        {
            string ss = "declare @k table(kod int) " +
                             " declare @kod int " +
                             " set @kod = " + kod.ToString() + " insert into @k (kod) select @kod " +
                             " while (@kod > 0) " +
                             " BEGIN " +
                             "  \tselect @kod = isnull(k_predch,0) from d_str_dz where kod = @kod " +
                             "\t\tif (@kod > 0) insert into @k (kod) select @kod " +
                             " END " +
                             " select * from @k ";
            return _modulDZ.SpustPrikaz(ss);
        }

        /// <summary>
        /// Adds the root rows the user may see, stores the current node's ancestor chain in arP and
        /// lets VyhledejAVyberRekurzivne open the tree down to it; if that chain is not found, the
        /// first root stays selected.
        /// </summary>
        private void NaplnStrom(_typUzlu typUzlu)
        {
            DataSet ds = VratPredchudce(_kodAktStrom);

            imageList1.Images.Add(SdileneObjekty.VratImage("agr"));
            // Root rows are those without a parent, except the code stored in
            // g_param.k_dz_stavdata; nasledniku counts each row's children.
            string s =
                "select *,(select count(kod) from d_str_dz where k_predch = d.kod) as nasledniku from d_str_dz d where d.k_predch is null and kod not in (select isnull(k_dz_stavdata,-1) from g_param) order by znacka,nazev";
            DataSet dsStromZakl = _modulDZ.SpustPrikaz(s);
            foreach (DataRow dr in dsStromZakl.Tables[0].Rows)
            {
                // A root is added only when the rights returned for the current user include
                // PRAVA_VARIANTY.ReadOnly.
                if (Array.IndexOf(SdileneObjekty.ModulASPESpravce.VratPravaPracovnika(
                    (int) dr["kod"], TYP_UZLU.AGR_Kmen_StromDZ,this.kodAktUzivaka), PRAVA_VARIANTY.ReadOnly) > -1)
                {
                    // For kinds other than aggregation nodes, the child count is zeroed so roots
                    // get no placeholder and show no expand sign.
                    if (typUzlu != _typUzlu.UzelAgregace)
                        dr["nasledniku"] = 0;

                    PridejUzel(null, dr);
                }
            }
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Reverses the row order so arP starts at the root; with rows returned as
                // inserted, 9, 4, 1 becomes 1, 4, 9.
                for (int i = ds.Tables[0].Rows.Count - 1; i >= 0; i--)
                {
                    DataRow dr = ds.Tables[0].Rows[i];
                    arP.Add((int) dr["kod"]);
                }
            }
            if (tV1.Nodes.Count > 0)
            {
                tV1.SelectedNode = tV1.Nodes[0];
            }
            VyhledejAVyberRekurzivne(tV1.Nodes);
            tV1.Focus();
        }

        /// <summary>
        /// Walks one tree level looking for arP[0]. On a match it either selects the node, when
        /// only that code is left, or drops the code, loads and expands the node, and recurses into
        /// its children. A placeholder node with a null Tag ends the search at that level.
        /// </summary>
        private void VyhledejAVyberRekurzivne(TreeNodeCollection tnC)
        {
            foreach (TreeNode tn in tnC)
            {
                if (arP.Count == 0)
                {
                    break;
                }
                if (tn.Tag == null)
                    return;
                if ((int) tn.Tag == (int) arP[0])
                {
                    if (arP.Count == 1)
                    {
                        tV1.SelectedNode = tn;
                    }
                    else
                    {
                        arP.RemoveAt(0);
                        if (!tn.IsExpanded)
                        {
                            // MyExpand is called directly so the children exist before the
                            // recursion, and the flag stops tV1_BeforeExpand from loading them
                            // again during Expand.
                            _programovy_expand = true;
                            MyExpand(tn);
                            tn.Expand();
                            _programovy_expand = false;
                        }
                        VyhledejAVyberRekurzivne(tn.Nodes);
                    }
                }
            }
        }

        /// <summary>
        /// Node text is "znacka - nazev" and Tag holds the row's kod. A row with children gets one
        /// empty placeholder child with a null Tag, which shows the expand sign and tells MyExpand
        /// the children are not loaded yet.
        /// </summary>
        private void PridejUzel(TreeNode tn, DataRow dr)
        {
            TreeNode t = new TreeNode(DBHelper.VratString(dr, "znacka", "") + " - " + DBHelper.VratString(dr, "nazev", ""));
            t.Tag = dr["kod"];
            t.ImageIndex = 0;
            if ((int) dr["nasledniku"] > 0)
            {
                TreeNode t1 = new TreeNode();
                t.Nodes.Add(t1);
            }
            if (tn == null)
                tV1.Nodes.Add(t);
            else
                tn.Nodes.Add(t);
        }

        private void tV1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (!_programovy_expand)
            {
                MyExpand(e.Node);
            }
        }

        /// <summary>
        /// Loads a node's children on demand. It returns at once if the first child already has a
        /// Tag; otherwise it queries rows whose k_predch is the node's code and replaces the
        /// placeholder with them, and a node without such rows ends with no children.
        /// </summary>
        private void MyExpand(TreeNode tn)
        {
            if (tn.Nodes.Count > 0 && tn.Nodes[0].Tag != null)
                return;
            int kod = (int) tn.Tag;
            string s =
                "select *,(select count(kod) from d_str_dz where k_predch = d.kod) as nasledniku from d_str_dz d where d.k_predch = " +
                kod + " order by znacka,nazev";
            DataSet ds = _modulDZ.SpustPrikaz(s);
            if (ds.Tables[0].Rows.Count == 0)
            {
                tn.Nodes.Clear();
            }
            else
            {
                tn.Nodes.Clear();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    PridejUzel(tn, dr);
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            KopirujVThreadu();
			// konec is set only by a successful run, so the form stays open after a failure.
			if (konec)
				Close();
        }

        /// <summary>
        /// Wired to radioButton1 and radioButton3, one button of each pair, and recomputes the
        /// source codes whenever those options change.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            NastavKodyCo();
        }

        /// <summary>
        /// A new target can change whether the current node is among its ancestors, so the source
        /// codes are recomputed.
        /// </summary>
        private void tV1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            NastavKodyCo();
        }

        private void frmKopieAGR_Load(object sender, EventArgs e)
        {
            // Cleared on load so only a run finished while this form is open can close it.
            this.konec = false;
        }

        private void frmKopieAGR_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }
    }
}
