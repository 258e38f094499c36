/*
 * A dialog that runs OpravVsechnyDatumy either on the current element or on each element found
 * from a list of r_strom codes, with two checkboxes passed through as flags. The confirm button
 * calls OpravDatumy, which asks the user to confirm and then calls OpravujToVThreadu. That method
 * runs the repair on a new thread through ObecnyThread, whose handler ProvedOpravu restores the
 * "ASPE" call context and calls Opravuj. Meanwhile a pool thread drives an endless progress window
 * until the shared th_end flag is set by OperaceHotova or the user aborts.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.Runtime.Remoting.Messaging;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.Tools;


namespace AspeClient.Rozpocet.PS
{
    public class OpravaDatumu : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Text shown in the progress window; it is copied from the form title before polling
        /// starts.
        /// </summary>
        private string hlaska_progressu;
        /// <summary>
        /// Shared by the worker, the progress loop and the error path; true means the progress loop
        /// should stop.
        /// </summary>
        private bool th_end = false;
        private IPrvek _akt_prvek;
        /// <summary>
        /// k_vety values used by the second radio option; each is resolved to an element in
        /// Opravuj.
        /// </summary>
        private ArrayList _kody = new ArrayList();
        private SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
        private SdileneCtrls.TextBoxs.AspeRadioButton radioButton4;
        private SdileneCtrls.Expander.AspePanel asPanelVyberAkci;
        private SdileneCtrls.Expander.AspePanel asPanelVyberPrvek;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox2;
        private System.ComponentModel.Container components;
        public OpravaDatumu(IPrvek akt_prvek, ArrayList kody_seznam)
        {
            this.InitializeComponent();
            this._akt_prvek = akt_prvek;
            this._kody = kody_seznam;
            MyInit();
        }
        #region MyInit
        /// <summary>
        /// With no codes the second option cannot be chosen, and ZAKLADNI elements cannot include
        /// descendants. DialogResult starts as No, so closing without a repair reports No.
        /// </summary>
        private void MyInit()
        {
            if (_kody.Count == 0)
            {
                this.radioButton4.Enabled = false;
            }
            if (_akt_prvek.TypPrvku == TYP_UZLU.ZAKLADNI)
            {
                checkBox2.Enabled = false;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.No;
        }
        #endregion
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpravaDatumu));
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelVyberAkci = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelVyberPrvek = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.asPanelVyberAkci.SuspendLayout();
            this.asPanelVyberPrvek.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Checked = true;
            this.radioButton3.Name = "radioButton3";
            this.helpProvider.SetShowHelp(this.radioButton3, ((bool)(resources.GetObject("radioButton3.ShowHelp"))));
            this.radioButton3.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButton3, resources.GetString("radioButton3.ToolTipTitle"));
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            this.helpProvider.SetShowHelp(this.radioButton4, ((bool)(resources.GetObject("radioButton4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton4, resources.GetString("radioButton4.ToolTipTitle"));
            // 
            // asPanelVyberAkci
            // 
            this.asPanelVyberAkci.BackColor = System.Drawing.Color.White;
            this.asPanelVyberAkci.Controls.Add(this.checkBox2);
            this.asPanelVyberAkci.Controls.Add(this.checkBox1);
            this.asPanelVyberAkci.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelVyberAkci.HeaderHeight = 24;
            resources.ApplyResources(this.asPanelVyberAkci, "asPanelVyberAkci");
            this.asPanelVyberAkci.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelVyberAkci.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelVyberAkci.Name = "asPanelVyberAkci";
            this.helpProvider.SetShowHelp(this.asPanelVyberAkci, ((bool)(resources.GetObject("asPanelVyberAkci.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelVyberAkci, resources.GetString("asPanelVyberAkci.ToolTipTitle"));
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.helpProvider.SetShowHelp(this.checkBox2, ((bool)(resources.GetObject("checkBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox2, resources.GetString("checkBox2.ToolTipTitle"));
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // asPanelVyberPrvek
            // 
            this.asPanelVyberPrvek.BackColor = System.Drawing.Color.White;
            this.asPanelVyberPrvek.Controls.Add(this.radioButton3);
            this.asPanelVyberPrvek.Controls.Add(this.radioButton4);
            this.asPanelVyberPrvek.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelVyberPrvek.HeaderHeight = 24;
            resources.ApplyResources(this.asPanelVyberPrvek, "asPanelVyberPrvek");
            this.asPanelVyberPrvek.HomeLocation = new System.Drawing.Point(12, 110);
            this.asPanelVyberPrvek.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelVyberPrvek.Name = "asPanelVyberPrvek";
            this.helpProvider.SetShowHelp(this.asPanelVyberPrvek, ((bool)(resources.GetObject("asPanelVyberPrvek.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelVyberPrvek, resources.GetString("asPanelVyberPrvek.ToolTipTitle"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // OpravaDatumu
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.asPanelVyberPrvek);
            this.Controls.Add(this.asPanelVyberAkci);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "OpravaDatumu";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.asPanelVyberAkci.ResumeLayout(false);
            this.asPanelVyberAkci.PerformLayout();
            this.asPanelVyberPrvek.ResumeLayout(false);
            this.asPanelVyberPrvek.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #region OpravujToVThreadu
        /// <summary>
        /// The "ASPE" value is read on the UI thread and passed to ObecnyThread, so ProvedOpravu
        /// can set it in the worker thread's own call context. ShowDialog blocks here until
        /// DoSomeWork ends the progress window.
        /// </summary>
        private void OpravujToVThreadu()
        {
            object context = CallContext.GetData("ASPE");
            th_end = false;
            ObecnyThread ot = new ObecnyThread(context);
            ot.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(ProvedOpravu);
            ot.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(OperaceHotova);
            Thread th = new Thread(new ThreadStart(ot.Starter));
            th.Start();
            ProgressWindow progress = new ProgressWindow();
            hlaska_progressu = this.Text;
            progress.InfiniteMode = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.DoSomeWork), progress);
            progress.ShowDialog(this);
            // An abort closes the progress window early; wait here until the worker has finished.
            th.Join();
        }
        private void OperaceHotova(object status)
        {
            th_end = true;
        }
        /// <summary>
        /// Refreshes the text every 500 ms. It leaves on abort, when th_end is set, or on any
        /// exception; finally then calls End, which releases ShowDialog.
        /// </summary>
        private void DoSomeWork(object status)
        {
            IProgressCallback progress = status as IProgressCallback;
            try
            {
                progress.Begin();
                while (true)
                {
                    progress.SetText(hlaska_progressu);
                    if (progress.IsAborting)
                        return;
                    if (th_end == true) return;
                    Thread.Sleep(500);
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (progress != null) progress.End();
            }
        }
        /// <summary>
        /// Runs on the worker thread; Opravuj reads the controls from that thread.
        /// </summary>
        private void ProvedOpravu(object context, object status)
        {
            th_end = false;
            CallContext.SetData("ASPE", context);
            Opravuj();
        }
        #endregion
        #region Opravuj
        /// <summary>
        /// For the other element types, the second option does nothing.
        /// </summary>
        private void Opravuj()
        {
            if (radioButton3.Checked)
            {
                ((IPrvekHarmonogram)_akt_prvek).OpravVsechnyDatumy(checkBox2.Checked, checkBox1.Checked, false);
            }
            else
            {
                // stanovení typu
                IVarianta IVar = AspeClient.Rozpocet.AktualniV.Varianta.IVar;
                TYP_UZLU TypPrvku = _akt_prvek.TypPrvku;
                if (TypPrvku == TYP_UZLU.SIT || TypPrvku == TYP_UZLU.KOLEJ) // jde o SIT/KOLEJ - vic vybranych uzlu
                {
                    foreach (int kod in _kody)
                    {
                        IPrvek tempPrvek;
                        int kod_prvku = 0, predch = 0;

                        // Rows[0] requires the query to return at least one row for this code. A
                        // failed TryParse leaves the value at 0.
                        DataSet ds = IVar.ProvedPrikazVracejiciData("select kod, k_predch from r_strom where k_vety = " + kod);
                        Int32.TryParse(ds.Tables[0].Rows[0]["kod"].ToString(), out kod_prvku);
                        Int32.TryParse(ds.Tables[0].Rows[0]["k_predch"].ToString(), out predch);

                        // If no element is returned for this pair, the code is skipped.
                        tempPrvek = IVar.VratIPrvek(kod_prvku, predch);

                        if (tempPrvek != null) ((IPrvekHarmonogram)tempPrvek).OpravVsechnyDatumy(checkBox2.Checked, checkBox1.Checked, false);
                    }
                }
            }
        }
        #endregion
        #region OpravDatumy
        /// <summary>
        /// Example: with both boxes checked, the prompt is the two descendant and knot lines, a
        /// blank line, then the acceptance question. On Yes, a successful run sets DialogResult to
        /// OK and closes the form. An exception is shown to the user and sets th_end.
        /// </summary>
        private void OpravDatumy()
        {
            string otazkaSmazani = "";
            if (checkBox1.Checked == true)
                otazkaSmazani = otazkaSmazani + StringResource.GetString("strSelectedKnotWillDeriveDates") + "\n";
            if (checkBox2.Checked == true)
                otazkaSmazani = otazkaSmazani + StringResource.GetString("strDescendantsOfSelectedKnotWillDeriveDates") + "\n";
            otazkaSmazani = otazkaSmazani + "\n" + StringResource.GetString("strAcceptRepareDate") + "\n";
            if (MessageBox.Show(otazkaSmazani, StringResource.GetString("strCaution"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                Cursor defCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    OpravujToVThreadu();
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Cursor = defCursor;
                    this.Close();
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.ToString(), StringResource.GetString("strError"));
                    th_end = true;
                }
                this.Cursor = defCursor;
            }
        }
        #endregion
        // ** EventHandlery controllů, událostí 
        #region button2_Click
        private void button2_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region button1_Click
        /// <summary>
        /// The form closes here even if the user answered No or the repair failed.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            OpravDatumy();
            this.Close();
        }
        #endregion
        #region checkBox1_CheckedChanged
        /// <summary>
        /// Both checkboxes use this handler, so the confirm button stays enabled only while at
        /// least one of them is checked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            button1.Enabled = checkBox1.Checked || checkBox2.Checked;
        }
        #endregion
    }
}
