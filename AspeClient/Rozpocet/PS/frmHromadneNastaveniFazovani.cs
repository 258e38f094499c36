/*
 * Lets the user run bulk phasing over a variant's objects. Init has to run first, because the
 * tree, the dates and the server calls all use the IVar and dsObjekty it sets. Init loads the node
 * description, the stored checkbox option, the object tree under an "all objects" root and a
 * default month range. BeforeSelect and SelectedIndexChanged keep the tree selection on black
 * nodes, falling back to StaryVyber. btnZapis_Click checks the range and runs HromadneFazovaniOPD
 * on a thread-pool thread while a progress window is shown modally.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeClient.Rozpocet;
using C1.Win.C1FlexGrid;

namespace AspeClient.Rozpocet.PS
{
    /// <summary>
    /// errorProvider, helpProvider and toolTip are not declared here; they come from AspeBaseForm
    /// and are used by InitializeComponent, NastavNapovedu and the hover handler.
    /// </summary>
    public class frmHromadneNastaveniFazovani : AspeClient.Tools.AspeBaseForm
    {
        #region property

        /// <summary>
        /// Set by Init. Every server read and the bulk phasing call in the worker go through it.
        /// </summary>
        private IVarianta IVar;
        /// <summary>
        /// Filled in Init. Table 0 rows become the Tag of each tree node, so the tree builder,
        /// NajdiObjekt and the worker read columns k_predch, k_kod, kod, znacka and nazev from it.
        /// </summary>
        private DataSet dsObjekty;
        bool NacitaSe;
        DataTable dtVarianty = new DataTable();
        /// <summary>
        /// Set while the tree is built to the node whose k_kod equals kodVybranehoObjektu. If
        /// several rows match, the one visited last wins. It stays null when none match.
        /// </summary>
        TreeNode prvniNode;
        /// <summary>
        /// Holds the object code given to Init only while NactiStromObjektu runs; Init resets it to
        /// -1 afterwards.
        /// </summary>
        int kodVybranehoObjektu = -1;
        /// <summary>
        /// The last node accepted as a selection; both selection handlers put the tree back on it.
        /// It is null until a first node is accepted.
        /// </summary>
        TreeNode StaryVyber;
        DataSet dsDodatky;
        TreeNode tnSelectObjekt;
        /// <summary>
        /// Search key for NajdiObjekt, which reports through Nalezena and tnSelectObjekt.
        /// </summary>
        private int kod_obj = -1;
        bool Nalezena;
        Int32 kod_dod = -2;
        System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Cleared in btnZapis_Click before the work is queued and set by the worker right after
        /// the server call.
        /// </summary>
        bool hotovo;
        #endregion

        #region ovladaci prvky

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelJRBU;
        private AspeClient.SdileneCtrls.GALVOTO.comboTreeView cbObjekt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox1;
        private System.Windows.Forms.ImageList imageListButton;
        private System.Windows.Forms.Button btnZavrit;
        private System.Windows.Forms.Label label2;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucFazovani;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnZapis;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown NumUpDown_DO_rok;
        private System.Windows.Forms.ComboBox ComBox_DO_mesic;
        private System.Windows.Forms.NumericUpDown NumUpDown_OD_rok;
        private System.Windows.Forms.ComboBox ComBox_OD_mesic;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
        #endregion

        public frmHromadneNastaveniFazovani()
        {
            this.InitializeComponent();
            // GetService returns null outside the designer, so the object image and the tooltip
            // are set only at run time. Tree nodes use ImageIndex 0 of this image list.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                System.Drawing.Image obr = SdileneObjekty.VratImage("obj");
                if (obr != null)
                    cbObjekt.ImageList.Images.Add(obr);
               
                toolTip.Active = true;
            }
        }

        /// <summary>
        /// kod_objektu only decides which node becomes prvniNode, and kod_dodatku is kept in
        /// kod_dod.
        /// </summary>
        public void Init(AspeServer.Interface.IVarianta _IVar, int kod_objektu, int kod_dodatku)
        {
            // NacitaSe stays true until Init ends, so setting checkBox1 from the stored
            // configuration does not write it back through checkBox1_CheckedChanged.
            NacitaSe = true;
            IVar = _IVar;
            kodVybranehoObjektu = kod_objektu;
            kod_dod = kod_dodatku;
            textBox1.Text = IVar.VratPopisUzlu();

                object _hromnastav = AspeClient.Tools.Konfigurace.VratKonfiguraci("HromNastFazovani", false);

                // A stored value that is not a bool leaves the designer default of Checked = true.
                if (_hromnastav is bool)
                   checkBox1.Checked = Convert.ToBoolean(_hromnastav);
           
            // The tree is rebuilt on every Init: old nodes are cleared, then a root without a Tag
            // is added. The structure starting at IVar.KodRStrom is loaded beneath it, so the
            // worker can tell the root apart by its missing DataRow.
            dsObjekty = IVar.VratObjStrukturu();
            prvniNode = null;
            this.cbObjekt.TreeView.Nodes.Clear();
            TreeNode obj = new TreeNode(StringResource.GetString("strVsechnyObjMalym"));
            obj.Checked = true;
            obj.ForeColor = Color.Black;
            cbObjekt.TreeView.Nodes.Add(obj);
            this.NactiStromObjektu(IVar.KodRStrom, obj);
        
            // The root stays selected and the code passed in is reset, so the object given to Init
            // only decides which node prvniNode marks.
            cbObjekt.SelectedNode = obj;
            kodVybranehoObjektu = -1;
           
            // The write button stays off until a phasing type with a code above zero is chosen.
            btnZapis.Enabled = false;
           
                // A missing property or one that is not a DateTime falls back to today for the
                // start month.
                Object zahajeni = IVar.VratVlastnost("zahajeni");
                DateTime date = (zahajeni is DateTime ? Convert.ToDateTime(zahajeni) : DateTime.Today);
               
                // The year controls allow 1900 to 2079. A start date outside that range throws
                // ArgumentOutOfRangeException.
                NumUpDown_OD_rok.Value = date.Year;
                // The months must be filled before SelectedIndex is set, or the index would be out
                // of range.
                cBOX_NaplnMesice();
                ComBox_OD_mesic.SelectedIndex= date.Month - 1;
                // The end is whichever is later: the start date or today. A start after today
                // gives the start month and year, otherwise today's month and year.
                NumUpDown_DO_rok.Value = (date > DateTime.Today ? date.Year : DateTime.Today.Year);
                ComBox_DO_mesic.SelectedIndex = (date > DateTime.Today ? date.Month -1: DateTime.Today.Month - 1);
            NacitaSe=false;
            
        }

        /// <summary>
        /// This builds children whose k_predch equals the given code, sorted by znacka and shown as
        /// "znacka-nazev". A node that gets children turns grey and cannot be selected, and a leaf
        /// stays black.
        /// </summary>
        private void NactiStromObjektu(int k_predch, TreeNode tn)
        {
            // k_predch is an int, so the filter is a plain numeric comparison. Each row's children
            // load recursively before its next sibling, so the tree fills depth first.
            DataRow[] dra = dsObjekty.Tables[0].Select("k_predch=" + k_predch.ToString(), "znacka ASC");
            if (tn != null)
            {
                // The root is kept out of the greying, so "all objects" stays selectable although
                // it has children. Each node gets its colour in the recursive call made for it,
                // not where it is added.
                if (dra.Length == 0)
                    tn.ForeColor = Color.Black;
                else if (tn != cbObjekt.TreeView.Nodes[0])
                    tn.ForeColor = Color.Gray;
                foreach (DataRow dr in dra)
                {
                    TreeNode tnew = tn.Nodes.Add(String.Format("{0}-{1}", dr["znacka"].ToString().Trim(), dr["nazev"].ToString().Trim()));
                    if (Convert.ToInt32(dr["k_kod"]) == kodVybranehoObjektu)
                        prvniNode = tnew;
                    tnew.Tag = dr;
                    tnew.ImageIndex = 0;
                    NactiStromObjektu((Int32)dr["k_kod"], tnew);
                }
            }
            else
            {
                // With no parent the rows become top-level nodes. Their colour is still set by the
                // recursive call that loads their own children.
                foreach (DataRow dr in dra)
                {
                    TreeNode tnew = cbObjekt.TreeView.Nodes.Add(String.Format("{0}-{1}", dr["znacka"].ToString().Trim(), dr["nazev"].ToString().Trim()));
                    tnew.Tag = dr;
                    tnew.ImageIndex = 0;
                    if (Convert.ToInt32(dr["k_kod"]) == kodVybranehoObjektu)
                        prvniNode = tnew;
                    NactiStromObjektu((Int32)dr["k_kod"], tnew);
                }
            }
        }
        
        /// <summary>
        /// This descends through first children until it reaches a leaf.
        /// </summary>
        private TreeNode VratPrvniVetevObjektu()
        {
                // Throws on an empty tree; after Init the root always exists, so the call returns
                // at least the root.
                TreeNode tn = cbObjekt.TreeView.Nodes[0];
                while (tn.Nodes.Count != 0)
                    tn = tn.Nodes[0];
                return tn;
            }

 
        /// <summary>
        /// Works with cbObjekt_BeforeSelect to keep only black nodes (leaves and the root)
        /// selected. StaryVyber only ever receives a node that is not grey.
        /// </summary>
        private void cbObjekt_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Grey nodes are parents, so picking one restores the last accepted selection.
            if (cbObjekt.SelectedNode.ForeColor == Color.Gray)
            {
                cbObjekt.SelectedNode = StaryVyber;
            }
            else
                StaryVyber = cbObjekt.SelectedNode;
        }


        /// <summary>
        /// This searches depth-first for a descendant whose row k_kod equals kod_obj, and every
        /// descendant must carry a DataRow tag. The node passed in is not tested, and return ends
        /// only the current level.
        /// </summary>
        private void NajdiObjekt(TreeNode tn)
        {
            foreach (TreeNode t in tn.Nodes)
            {
                // Every node below the one passed in must carry a DataRow Tag, or the cast throws.
                // The return leaves only this level, so parent loops keep going and a later match
                // can overwrite tnSelectObjekt. Nalezena is only ever set to true, so a caller has
                // to clear it before searching.
                if (Convert.ToInt32(((DataRow)t.Tag)["k_kod"]) == kod_obj)
                {
                    Nalezena = true;
                    tnSelectObjekt = t;
                    return;
                }
                else
                    NajdiObjekt(t);
             }
        }

        private void btnZavrit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region combotreeview

        private void cbObjekt_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Any node not drawn black is rejected before it becomes selected.
            if (e.Node.ForeColor != Color.Black)
            {
                // Cancelling alone would leave the tree where it was; the line after it also moves
                // the tree back to the last accepted node.
                e.Cancel = true;
                cbObjekt.TreeView.SelectedNode = StaryVyber;
            }
        }
        /// <summary>
        /// The order January to December makes index equal month minus one, which Init and the
        /// worker rely on. Items are appended without clearing, so each call adds twelve entries to
        /// each list.
        /// </summary>
        private void cBOX_NaplnMesice()
        {
            ComBox_OD_mesic.Items.Add(StringResource.GetString("strLeden"));
            ComBox_OD_mesic.Items.Add(StringResource.GetString("strUnor" ));
            ComBox_OD_mesic.Items.Add(StringResource.GetString("strBrezen"));
            ComBox_OD_mesic.Items.Add(StringResource.GetString("strDuben"));
            ComBox_OD_mesic.Items.Add(StringResource.GetString("strKveten"));
            ComBox_OD_mesic.Items.Add(StringResource.GetString("strCerven"));
            ComBox_OD_mesic.Items.Add(StringResource.GetString("strCervenec" ));
            ComBox_OD_mesic.Items.Add(StringResource.GetString("strSrpen" ));
            ComBox_OD_mesic.Items.Add(StringResource.GetString("strZari" ));
            ComBox_OD_mesic.Items.Add(StringResource.GetString("strRijen" ));
            ComBox_OD_mesic.Items.Add(StringResource.GetString("strListopad" ));
            ComBox_OD_mesic.Items.Add(StringResource.GetString("strProsinec" ));

            ComBox_DO_mesic.Items.Add(StringResource.GetString("strLeden"));
            ComBox_DO_mesic.Items.Add(StringResource.GetString("strUnor" ));
            ComBox_DO_mesic.Items.Add(StringResource.GetString("strBrezen"));
            ComBox_DO_mesic.Items.Add(StringResource.GetString("strDuben" ));
            ComBox_DO_mesic.Items.Add(StringResource.GetString("strKveten" ));
            ComBox_DO_mesic.Items.Add(StringResource.GetString("strCerven" ));
            ComBox_DO_mesic.Items.Add(StringResource.GetString("strCervenec" ));
            ComBox_DO_mesic.Items.Add(StringResource.GetString("strSrpen" ));
            ComBox_DO_mesic.Items.Add(StringResource.GetString("strZari" ));
            ComBox_DO_mesic.Items.Add(StringResource.GetString("strRijen" ));
            ComBox_DO_mesic.Items.Add(StringResource.GetString("strListopad" ));
            ComBox_DO_mesic.Items.Add(StringResource.GetString("strProsinec"));

        }
        #endregion

        /// <summary>
        /// Shows the same resource text as tooltip on whichever control raised the hover.
        /// </summary>
        private void btnDelete_MouseHover(object sender, EventArgs e)
        {
            toolTip.Active=true;
            toolTip.SetToolTip((sender as Control), StringResource.GetString("strStrankaHromNastFazovano"));              
        }

        /// <summary>
        /// Raised when ucFazovani's code changes. A code boxed as any type other than int counts as
        /// not chosen. For example, KodX 5 enables writing, while 0, -1 or null disables it.
        /// </summary>
        private void ucSRTypy_OnKodXChanged(object zdroj)
        {
            // Writing is enabled only when KodX is an int greater than zero.
            if (ucFazovani.likeTextBox.KodX is int ? Convert.ToInt32(ucFazovani.likeTextBox.KodX) > 0 : false)
            {
               btnZapis.Enabled = true;
            }
            else
            {
                btnZapis.Enabled = false;
            }

           
        }

        private void fgJRBUPolozky_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Editing follows the same rule as the write button.
            if (!(ucFazovani.likeTextBox.KodX is int ? Convert.ToInt32(ucFazovani.likeTextBox.KodX) > 0 : false))
                e.Cancel = true;
        }

        /// <summary>
        /// Example: December of one year to January of the next passes on the year test. June to
        /// April of the same year fails because index 5 is above 3, and the message box is shown
        /// instead.
        /// </summary>
        private void btnZapis_Click(object sender, EventArgs e)
        {
            // The range is accepted when the start year is earlier, or the years match and the
            // start month is not after the end month. The same month and year in both fields
            // passes and covers one month.
            if (NumUpDown_OD_rok.Value < NumUpDown_DO_rok.Value || (NumUpDown_OD_rok.Value == NumUpDown_DO_rok.Value && ComBox_OD_mesic.SelectedIndex <= ComBox_DO_mesic.SelectedIndex))
            {
                hotovo= false;
                System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");


                this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
                backgroundWorker1.RunWorkerAsync();

                // The progress window is the work item's state. The worker reads it back as
                // IProgressCallback for Begin, SetText and End, and calls End in its finally block
                // whether or not the server call throws.
                AspeClient.SdileneCtrls.Progress.ProgressWindow pw = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
                pw.InfiniteMode = true;
                // The work runs on a thread-pool thread while ShowDialog blocks this handler. The
                // form closes only after the progress window returns.
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(this.DoSomeWork_ZpracujXML), pw);
                pw.ShowDialog(this);

                // The form reports OK regardless of how the work item ended.
                base.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strDatumKonceST"), "Aspe");

        }

        private void ts_OnOperaceZpracujXMLHotova(object status)
        {

        }

        /// <summary>
        /// Runs on a thread-pool thread queued by btnZapis_Click, with the progress window passed
        /// as status.
        /// </summary>
        private void DoSomeWork_ZpracujXML(object status)
        {
            // The as cast yields null when status does not implement IProgressCallback, which is
            // why finally checks pc before calling End.
            AspeClient.SdileneCtrls.Progress.IProgressCallback pc = status as AspeClient.SdileneCtrls.Progress.IProgressCallback;
            try
            {
                pc.Begin();
                pc.SetText("");
                
                while (true)
                {
                    // Only the root "all objects" node has no DataRow tag, so -1 here means no
                    // single object was picked. Other nodes pass their row's "kod" column.
                    int k_pripad = cbObjekt.SelectedNode.Tag is DataRow ? Convert.ToInt32(((DataRow)cbObjekt.SelectedNode.Tag)["kod"]) : -1;
                    // The month combos hold January to December at indexes 0 to 11, so the server
                    // gets months 1 to 12. The phasing type falls back to -1 when KodX is not an
                    // int.
                    IVar.HromadneFazovaniOPD((int)NumUpDown_OD_rok.Value, (int)NumUpDown_DO_rok.Value, ComBox_OD_mesic.SelectedIndex+1, ComBox_DO_mesic.SelectedIndex+1, ucFazovani.likeTextBox.KodX is int ? Convert.ToInt32(ucFazovani.likeTextBox.KodX) : -1, checkBox1.Checked, k_pripad);
                    // hotovo is set right before the test below, so the loop ends after a single
                    // HromadneFazovaniOPD call and the sleep is not reached.
                    hotovo = true;
                    if (pc.IsAborting || hotovo)
                    {
                        break;
                    }
                    Thread.Sleep(350);
                }
            }
            catch (ThreadAbortException)
            {
                
            }
            catch (ThreadInterruptedException)
            {
                
            }
            catch (Exception ex)
            {
                // Any other exception, including one from the server call, is shown by message box
                // and ends the work. Abort and interrupt exceptions end it without a message.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Aspe");
            }
            finally
            {
                // End runs on every exit path, after a normal break as well as after a caught
                // exception.
                if (pc != null) 
                    pc.End();
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            hotovo = true;
        }

        private void cBDodatky_SelectionChangeCommitted(object sender, EventArgs e)
        {
           
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The option is stored only for user changes, not while Init is loading it.
            if (!NacitaSe)
            {
                // Saved under the same key that Init reads, so the next Init restores the user's
                // last choice.
                AspeClient.Tools.Konfigurace.ZapisKonfiguraci("HromNastFazovani", checkBox1.Checked, false);
            }
        }

        /// <summary>
        /// components owns imageListButton and any other component created with it in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Every control passed here needs HelpNavigator, IconAlignment and IconPadding entries in
        /// the resources. Unboxing a missing one throws.
        /// </summary>
        private void NastavNapovedu(ComponentResourceManager resources, Control ctrl, string nazev)
        {
            // Every property comes from a key built from nazev. For example, nazev "btnZapis"
            // reads "btnZapis.Error", "btnZapis.HelpKeyword", "btnZapis.HelpNavigator" and so on
            // through "btnZapis.ToolTipTitle".
            errorProvider.SetError(ctrl, resources.GetString(nazev + ".Error"));
            helpProvider.SetHelpKeyword(ctrl, resources.GetString(nazev + ".HelpKeyword"));
            helpProvider.SetHelpNavigator(ctrl, (HelpNavigator)resources.GetObject(nazev + ".HelpNavigator"));
            helpProvider.SetHelpString(ctrl, resources.GetString(nazev + ".HelpString"));
            errorProvider.SetIconAlignment(ctrl, (ErrorIconAlignment)resources.GetObject(nazev + ".IconAlignment"));
            errorProvider.SetIconPadding(ctrl, (int)resources.GetObject(nazev + ".IconPadding"));
            toolTip.SetToolTip(ctrl, resources.GetString(nazev + ".ToolTip"));
            toolTip.SetToolTipTitle(ctrl, resources.GetString(nazev + ".ToolTipTitle"));
        }

        /// <summary>
        /// Builds the controls from the form's resources, inside BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout brackets. The year fields are limited to 1900 to 2079 with a
        /// designer value of 2000 that Init replaces. checkBox1 starts checked, and that value
        /// stays when no stored bool is found.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmHromadneNastaveniFazovani));
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.btnZapis = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.NumUpDown_DO_rok = new System.Windows.Forms.NumericUpDown();
            this.ComBox_DO_mesic = new System.Windows.Forms.ComboBox();
            this.NumUpDown_OD_rok = new System.Windows.Forms.NumericUpDown();
            this.ComBox_OD_mesic = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ucFazovani = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnZavrit = new System.Windows.Forms.Button();
            this.textBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbObjekt = new AspeClient.SdileneCtrls.GALVOTO.comboTreeView();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelJRBU = new System.Windows.Forms.Label();
            this.imageListButton = new System.Windows.Forms.ImageList(this.components);
            ((ISupportInitialize)this.errorProvider).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.NumUpDown_DO_rok).BeginInit();
            ((ISupportInitialize)this.NumUpDown_OD_rok).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider, helpProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.textBox2);
            this.panel1.Controls.Add(this.btnZapis);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.ucFazovani);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnZavrit);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cbObjekt);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.labelJRBU);
            this.NastavNapovedu(resources, this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.BackColor = Color.FromArgb(204, 204, 204);
            this.textBox2.BorderColor = Color.FromArgb(204, 204, 204);
            this.textBox2.CharacterCasing = CharacterCasing.Normal;
            this.textBox2.EmptyORFull = true;
            this.textBox2.ForeColor = SystemColors.WindowText;
            this.NastavNapovedu(resources, this.textBox2, "textBox2");
            this.textBox2.MaxLength = 32767;
            this.textBox2.Multiline = false;
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '\0';
            this.textBox2.ReadOnly = false;
            this.textBox2.SelectionStart = 0;
            this.textBox2.TextAlign = HorizontalAlignment.Left;
            this.textBox2.TextBoxColor = SystemColors.Window;
            // 
            // btnZapis
            // 
            resources.ApplyResources(this.btnZapis, "btnZapis");
            this.NastavNapovedu(resources, this.btnZapis, "btnZapis");
            this.btnZapis.Name = "btnZapis";
            this.btnZapis.UseVisualStyleBackColor = true;
            this.btnZapis.Click += new EventHandler(this.btnZapis_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.AccessibleRole = AccessibleRole.None;
            this.panel2.Controls.Add(this.checkBox1);
            this.panel2.Controls.Add(this.NumUpDown_DO_rok);
            this.panel2.Controls.Add(this.ComBox_DO_mesic);
            this.panel2.Controls.Add(this.NumUpDown_OD_rok);
            this.panel2.Controls.Add(this.ComBox_OD_mesic);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label5);
            this.NastavNapovedu(resources, this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = CheckState.Checked;
            this.NastavNapovedu(resources, this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // NumUpDown_DO_rok
            // 
            resources.ApplyResources(this.NumUpDown_DO_rok, "NumUpDown_DO_rok");
            this.NastavNapovedu(resources, this.NumUpDown_DO_rok, "NumUpDown_DO_rok");
            this.NumUpDown_DO_rok.Maximum = 2079;
            this.NumUpDown_DO_rok.Minimum = 1900;
            this.NumUpDown_DO_rok.Name = "NumUpDown_DO_rok";
            this.NumUpDown_DO_rok.Value = 2000;
            // 
            // ComBox_DO_mesic
            // 
            resources.ApplyResources(this.ComBox_DO_mesic, "ComBox_DO_mesic");
            this.ComBox_DO_mesic.FormattingEnabled = true;
            this.NastavNapovedu(resources, this.ComBox_DO_mesic, "ComBox_DO_mesic");
            this.ComBox_DO_mesic.Name = "ComBox_DO_mesic";
            // 
            // NumUpDown_OD_rok
            // 
            resources.ApplyResources(this.NumUpDown_OD_rok, "NumUpDown_OD_rok");
            this.NastavNapovedu(resources, this.NumUpDown_OD_rok, "NumUpDown_OD_rok");
            this.NumUpDown_OD_rok.Maximum = 2079;
            this.NumUpDown_OD_rok.Minimum = 1900;
            this.NumUpDown_OD_rok.Name = "NumUpDown_OD_rok";
            this.NumUpDown_OD_rok.Value = 2000;
            // 
            // ComBox_OD_mesic
            // 
            resources.ApplyResources(this.ComBox_OD_mesic, "ComBox_OD_mesic");
            this.ComBox_OD_mesic.FormattingEnabled = true;
            this.NastavNapovedu(resources, this.ComBox_OD_mesic, "ComBox_OD_mesic");
            this.ComBox_OD_mesic.Name = "ComBox_OD_mesic";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.NastavNapovedu(resources, this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.NastavNapovedu(resources, this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ucFazovani
            // 
            resources.ApplyResources(this.ucFazovani, "ucFazovani");
            this.ucFazovani.BorderColor = Color.FromArgb(204, 204, 204);
            this.ucFazovani.ExpressionFilter = null;
            this.ucFazovani.FirstBoxWidth = 0;
            this.NastavNapovedu(resources, this.ucFazovani, "ucFazovani");
            this.ucFazovani.Name = "ucFazovani";
            this.ucFazovani.ReadOnly = false;
            this.ucFazovani.SecondTextBoxVisible = true;
            this.ucFazovani.SecondTextExpression = "\"nazev\"";
            this.helpProvider.SetShowHelp(this.ucFazovani, (bool)resources.GetObject("ucFazovani.ShowHelp"));
            this.ucFazovani.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Fazovani;
            this.ucFazovani.OnKodXChanged += this.ucSRTypy_OnKodXChanged;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.NastavNapovedu(resources, this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnZavrit
            // 
            resources.ApplyResources(this.btnZavrit, "btnZavrit");
            this.NastavNapovedu(resources, this.btnZavrit, "btnZavrit");
            this.btnZavrit.Name = "btnZavrit";
            this.btnZavrit.UseVisualStyleBackColor = true;
            this.btnZavrit.Click += new EventHandler(this.btnZavrit_Click);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = Color.FromArgb(204, 204, 204);
            this.textBox1.BorderColor = Color.FromArgb(204, 204, 204);
            this.textBox1.CharacterCasing = CharacterCasing.Normal;
            this.textBox1.EmptyORFull = true;
            this.textBox1.ForeColor = SystemColors.WindowText;
            this.NastavNapovedu(resources, this.textBox1, "textBox1");
            this.textBox1.MaxLength = 32767;
            this.textBox1.Multiline = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '\0';
            this.textBox1.ReadOnly = false;
            this.textBox1.SelectionStart = 0;
            this.textBox1.TextAlign = HorizontalAlignment.Left;
            this.textBox1.TextBoxColor = SystemColors.Window;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.NastavNapovedu(resources, this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbObjekt
            // 
            resources.ApplyResources(this.cbObjekt, "cbObjekt");
            this.cbObjekt.DropDownHeight = 300;
            this.cbObjekt.DropDownWidth = 250;
            this.NastavNapovedu(resources, this.cbObjekt, "cbObjekt");
            this.cbObjekt.Name = "cbObjekt";
            this.cbObjekt.SelectedNode = null;
            this.helpProvider.SetShowHelp(this.cbObjekt, (bool)resources.GetObject("cbObjekt.ShowHelp"));
            this.cbObjekt.BeforeSelect += this.cbObjekt_BeforeSelect;
            this.cbObjekt.SelectedIndexChanged += this.cbObjekt_SelectedIndexChanged;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.NastavNapovedu(resources, this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, (bool)resources.GetObject("label3.ShowHelp"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.NastavNapovedu(resources, this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, (bool)resources.GetObject("label4.ShowHelp"));
            // 
            // labelJRBU
            // 
            resources.ApplyResources(this.labelJRBU, "labelJRBU");
            this.labelJRBU.BackColor = Color.Transparent;
            this.NastavNapovedu(resources, this.labelJRBU, "labelJRBU");
            this.labelJRBU.Name = "labelJRBU";
            // 
            // imageListButton
            // 
            this.imageListButton.ImageStream = (ImageListStreamer)resources.GetObject("imageListButton.ImageStream");
            this.imageListButton.TransparentColor = Color.Transparent;
            this.imageListButton.Images.SetKeyName(0, "");
            this.imageListButton.Images.SetKeyName(1, "");
            this.imageListButton.Images.SetKeyName(2, "");
            // 
            // frmHromadneNastaveniFazovani
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "frmHromadneNastaveniFazovani";
            this.helpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((ISupportInitialize)this.errorProvider).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)this.NumUpDown_DO_rok).EndInit();
            ((ISupportInitialize)this.NumUpDown_OD_rok).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
