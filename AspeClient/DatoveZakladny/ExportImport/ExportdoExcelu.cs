/*
 * Lets the user pick one root price database in a checkbox tree, choose which of its sections
 * (aggregation, materials, wages, machines, others) to export, and pick a target file, then writes
 * the table the server returns to an Excel sheet. On load, the tree gets one root node per
 * database and one child node for each section the server reports as visible; the database passed
 * to the constructor starts selected with its children checked. Check events keep all checks under
 * one root (selectedDZ) and decide whether Finish is enabled. Finish turns the checked child tags
 * into five flags, then a worker thread runs Exportuj while a progress window polls
 * hlaska_progressu and th_end.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

using AspeServer;
using AspeServer.Interface;
using AspeClient.Tools;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using GemBox.Spreadsheet;

namespace AspeClient.DatoveZakladny.ExportImport
{
    /// <summary>
    /// Wizard for exporting a price database to an Excel file.
    /// </summary>
    public partial class ExportdoExcelu : AspeBaseForm
    {
        /// <summary>
        /// Set by OperaceHotova when the worker finishes; DoSomeWork polls it to end the progress
        /// loop, and it is reset to false before each run.
        /// </summary>
        private bool th_end = false;
        /// <summary>
        /// Progress text written by the export steps on the worker thread and read by DoSomeWork
        /// every 500 ms.
        /// </summary>
        private string hlaska_progressu;
        /// <summary>
        /// Before load it marks which database node starts selected in VytvorStrom; on Finish it is
        /// replaced by the Tag of selectedDZ, which is the code that gets exported.
        /// </summary>
        private int kodDZ = -1;
        private DataSet dsDZ = null;
        private ImodulDatoveZakladny modulDZ = null;
        /// <summary>
        /// Section flags filled by wizardControl1_FinishClick from the checked child tags and
        /// passed to the server export in the order aggregation, materials, wages, machines,
        /// others.
        /// </summary>
        private bool _agregace;
        private bool _hmoty;
        private bool _mzdy;
        private bool _stroje;
        private bool _ostatni;
        /// <summary>
        /// Root node whose children may be checked. It is set in VytvorStrom for the preselected
        /// database and moved by treeView1_BeforeCheck when the user checks under another root;
        /// while it is null, Finish stays disabled.
        /// </summary>
        private TreeNode selectedDZ = null;


        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TreeView treeView1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ExportdoExcelu(int kod_dz, ImageList imgList)
        {
            InitializeComponent();

            // Runtime setup runs only when no designer host is present, so the form still opens in
            // the designer.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit();

                this.kodDZ = kod_dz;

                // Six blank 1x1 images make indices 0 to 5 valid for the ImageIndex values set in
                // VytvorStrom, without showing a visible icon.
                imgList = new ImageList();
                imgList.ImageSize = new Size(1, 1);
                imgList.Images.Add(new Bitmap(1, 1));
                imgList.Images.Add(new Bitmap(1, 1));
                imgList.Images.Add(new Bitmap(1, 1));
                imgList.Images.Add(new Bitmap(1, 1));
                imgList.Images.Add(new Bitmap(1, 1));
                imgList.Images.Add(new Bitmap(1, 1));

                treeView1.ImageList = imgList;
            }

            // The path box is read-only, so the path arrives through the file dialog, and each
            // change re-evaluates the Finish button.
            this.ucAutoLookUpTextBox2.likeTextBox.TextChanged += new EventHandler(textBox1_TextChanged);
            this.ucAutoLookUpTextBox2.likeTextBox.ReadOnly=true;
        }

        private void MyInit()
        {
            this.wizardControl1.TabControl.Dock = DockStyle.Fill;

            wizardControl1.NextButton.Text = StringResource.GetString("strNext");
            wizardControl1.BackButton.Text = StringResource.GetString("strBack");
            wizardControl1.CancelButton.Text = StringResource.GetString("strCancel");
            wizardControl1.FinishButton.Text = StringResource.GetString("strFinish");

            wizardControl1.ShowNextButton = wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.True;

            // Enabluj(true) also enables Finish, so MuzuDokoncit must run right after it;
            // selectedDZ is still null here because the tree is built in Load, so Finish ends up
            // disabled.
            Enabluj(true);
            MuzuDokoncit();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs on the worker thread started by ExportujToVThreadu, so every control access goes
        /// through Invoke.
        /// </summary>
        private void Exportuj()
        {
            DataSet dsDDS_XLS = null;
            string sFilename = "";
            // The path is read synchronously on the UI thread before the long server call, so
            // later edits to the box do not affect this run.
            this.Invoke((MethodInvoker)delegate
            {
                sFilename = this.ucAutoLookUpTextBox2.likeTextBox.Text;

                this.Cursor = Cursors.WaitCursor;
            });

            // Only Tables[0] of the returned set is used: its column captions become the header
            // row and its rows become the data rows.
            dsDDS_XLS = modulDZ.ExportDZdoXLS(this.kodDZ, _agregace, _hmoty, _mzdy, _stroje, _ostatni);

            hlaska_progressu = StringResource.GetString("strConfigurationTargetDocument");

            //design new Excelfile
            SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");
            ExcelFile wbXLS = new ExcelFile();
            wbXLS.Worksheets.Add("List 1");
            //add header
            int c;
            string nomColumn;
            for (c = 0; c < dsDDS_XLS.Tables[0].Columns.Count; c++)
            {
                nomColumn = dsDDS_XLS.Tables[0].Columns[c].Caption.ToString().Trim();
                // Column letter from the index: c=0 gives 65, 'A'; c=2 gives 'C'. Headers go in
                // row 1 and are bold.
                string col = ((char)(c + 1 + 64)).ToString();
                string refCell = col + "1";
                wbXLS.Worksheets[0].Cells[refCell].Value = nomColumn;
                wbXLS.Worksheets[0].Cells[refCell].Style.Font.Weight = ExcelFont.BoldWeight;
            }

            hlaska_progressu = StringResource.GetString("strTransferToExcel");

            //add content
            int r;
            // Data starts in row 2, so r=0 fills A2, B2 and so on.
            for (r = 0; r < dsDDS_XLS.Tables[0].Rows.Count; r++)
            {
                DataRow r_data = dsDDS_XLS.Tables[0].Rows[r];
                for (c = 0; c < dsDDS_XLS.Tables[0].Columns.Count; c++)
                {
                    string col = ((char)(c + 1 + 64)).ToString();
                    string refCell = col + (r + 2).ToString();
                    //text format for numeric code
                    if (c == 3)
                    {
                        // The fourth column (D) is written as a string and given the text format
                        // "@", so a code such as "00123" keeps its leading zeros when the sheet is
                        // opened.
                        wbXLS.Worksheets[0].Cells[refCell].Value = r_data[c].ToString();
                        wbXLS.Worksheets[0].Cells[refCell].Style.NumberFormat = "@";
                    }
                    else
                    {
                        // Other cells are also written through ToString, so numbers and dates land
                        // as text; a DBNull value becomes an empty string.
                        wbXLS.Worksheets[0].Cells[refCell].Value = r_data[c].ToString();
                    }
                }
            }

            //auto format column width
            for (c = 0; c < dsDDS_XLS.Tables[0].Columns.Count; c++)
            {
                // Widths are auto-fitted only after all values are written, so they match the
                // final contents.
                wbXLS.Worksheets[0].Columns[c].AutoFit();
            }  //c

            //write to file
            try
            {
                // Either branch shows a message and then closes the form; if saving throws, the
                // user gets the error message instead of the saved path.
                wbXLS.SaveXls(sFilename);
                this.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(StringResource.GetString("strexportUlozen") + sFilename, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                    this.Cursor = Cursors.Default;
                });
            }	//try
            catch
            {
                this.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(StringResource.GetString("strDataSeNepodariloUlozit"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    this.Cursor = Cursors.Default;
                });
            }	//catch
        }

        /// <summary>
        /// Starts the export on a new thread through ObecnyThread, which calls ProvedExport to do
        /// the work and OperaceHotova when done. It then shows the progress window modally while a
        /// pool thread drives its text.
        /// </summary>
        private void ExportujToVThreadu()
        {
            // The "ASPE" call-context data is captured on the UI thread and handed to the worker,
            // which restores it in ProvedExport before any server call.
            object th_context = CallContext.GetData("ASPE");

            th_end = false;
            SdileneCtrls.PS.ObecnyThread O = new AspeClient.SdileneCtrls.PS.ObecnyThread(th_context);
            O.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(ProvedExport);
            O.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(OperaceHotova);
            Thread T = new Thread(new ThreadStart(O.Starter));
            T.Start();

            SdileneCtrls.Progress.ProgressWindow rozhran = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
            hlaska_progressu=StringResource.GetString("strPreparationDateToExport");

            rozhran.InfiniteMode = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.DoSomeWork), rozhran);
            // ShowDialog blocks the UI thread until DoSomeWork ends the progress window; the modal
            // loop keeps pumping messages, so the worker's Invoke calls still run.
            rozhran.ShowDialog((IWin32Window)this);
        }

        private void OperaceHotova(object status)
        {
            th_end = true;
        }

        /// <summary>
        /// Shows the current progress text every 500 ms until the user aborts or th_end becomes
        /// true. The finally block ends the progress window on every exit path.
        /// </summary>
        private void DoSomeWork(object status)
        {
            SdileneCtrls.Progress.IProgressCallback progress = status as SdileneCtrls.Progress.IProgressCallback;


            try
            {
                progress.Begin();

                while (true)
                {
                    progress.SetText(hlaska_progressu);

                    if (progress.IsAborting) return;
                    if (th_end) return;

                    Thread.Sleep(500);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (progress != null)
                    progress.End();
            }
        }

        /// <summary>
        /// Runs on the worker thread: it restores the captured call context so the server module
        /// sees the same context, then runs the export.
        /// </summary>
        private void ProvedExport(object context, object status)
        {
            th_end = false;
            CallContext.SetData("ASPE", context);
            Exportuj();
        }



        /// <summary>
        /// Finish is enabled only when a database is selected, at least one of its child sections
        /// is checked and the path is not empty. For example, with "Materials" checked and the path
        /// set to "a.xls", Finish is enabled; if the path is cleared, it is disabled again.
        /// </summary>
        private void MuzuDokoncit()
        {
            if (selectedDZ == null)
            {
                wizardControl1.FinishButton.Enabled = false;
                return;
            }

            Boolean isSomeNodeChecked = false;

            foreach (TreeNode node in selectedDZ.Nodes)
            {
                if (node.Checked)
                {
                    isSomeNodeChecked = true;
                    break;
                }
            }
            wizardControl1.FinishButton.Enabled = isSomeNodeChecked && this.ucAutoLookUpTextBox2.likeTextBox.Text != "";
        }

        /// <summary>
        /// One flag enables or disables Finish, the tree, the path box, its label and the browse
        /// button together.
        /// </summary>
        private void Enabluj(bool tedVybiram)
        {
            wizardControl1.FinishButton.Enabled =
            treeView1.Enabled =
            this.ucAutoLookUpTextBox2.likeTextBox.Enabled =
                label1.Enabled =
            this.ucAutoLookUpTextBox2.buttonVyber.Enabled = tedVybiram;
        }

        /// <summary>
        /// Asks the server which sections exist for one database. A null set or one with no rows
        /// yields five false values, so that database gets no child nodes.
        /// </summary>
        private bool[] GetNodeVisibiality(int kodDZ)
        {
            DataSet ds = modulDZ.TestZobrazeniUzluVeStromu(kodDZ);
            // return array of five bool values fetched from ds 
            // in order "Agregace", "Hmoty", "Ostatni", "Stroje", "Profese"
            
            //initial value
            bool agregaceValue = false;
            bool hmotyValue = false;
            bool ostatniValue = false;
            bool strojeValue = false;
            bool profeseValue = false;

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                agregaceValue = (bool)ds.Tables[0].Rows[0]["Agregace"];
                hmotyValue = (bool)ds.Tables[0].Rows[0]["Hmoty"];
                ostatniValue = (bool)ds.Tables[0].Rows[0]["Ostatni"];
                strojeValue = (bool)ds.Tables[0].Rows[0]["Stroje"];
                profeseValue = (bool)ds.Tables[0].Rows[0]["Profese"];
            }

            return new bool[] { agregaceValue, hmotyValue, ostatniValue, strojeValue, profeseValue };
        }

        /// <summary>
        /// Tables[0] holds the root databases (kod, znacka) and Tables[1] holds their names,
        /// matched by k_str_dz and language 1. The node text is "znacka - nazev"; if the name is
        /// missing or empty, znacka is used twice, e.g. "ABC - ABC".
        /// </summary>
        private void VytvorStrom(DataSet ds)
        {
            if (this.dsDZ != null)
            {
                if (this.dsDZ.Tables.Count > 0)
                {
                    treeView1.Nodes.Clear();
                    foreach (DataRow r in ds.Tables[0].Rows)
                    {
                        DataRow[] nazvy;
                        nazvy = ds.Tables[1].Select(string.Format("k_str_dz = {0} and k_jazyk = 1", r["kod"]));
                        TreeNode uzel = treeView1.Nodes.Add(string.Format("{0} - {1}", r["znacka"].ToString().Trim(), 
                            (nazvy.Length > 0 && nazvy[0]["nazev"] != DBNull.Value && !nazvy[0]["nazev"].Equals(string.Empty)) 
                            ? nazvy[0]["nazev"].ToString().Trim() : r["znacka"].ToString().Trim()));
                        uzel.ImageIndex = 0;
                        uzel.SelectedImageIndex = 0;
                        uzel.Tag = r["kod"];

                        bool _select;
                        // Boxed Equals matches only when kod has the same type as the int field.
                        // The matching root becomes selectedDZ, and its children are created
                        // already checked.
                        if (r["kod"].Equals(kodDZ))
                        { treeView1.SelectedNode = uzel; _select = true; selectedDZ = uzel; }
                        else _select = false;
                        bool AgregaceShow;
                        bool HmotyShow;
                        bool OstatniShow;
                        bool StrojeShow;
                        bool ProfeseShow;
                        // One server call per root database to decide which section nodes it gets.
                        bool[] visibilites = GetNodeVisibiality((int)r["kod"]);
                        
                        if (visibilites != null)
                        {
                            AgregaceShow = visibilites[0];
                            HmotyShow = visibilites[1];
                            OstatniShow = visibilites[2];
                            StrojeShow = visibilites[3];
                            ProfeseShow = visibilites[4];
                        }
                        else
                        {
                            AgregaceShow = false;
                            HmotyShow = false;
                            OstatniShow = false;
                            StrojeShow = false;
                            ProfeseShow = false; 
                        }

                        // Child order is fixed as aggregation, materials, wages, machines, others,
                        // whatever the order of the flag array. The tags A, H, M, S and O are read
                        // back in wizardControl1_FinishClick, and wages use ProfeseShow but map to
                        // _mzdy.
                        if (AgregaceShow)
                        {
                            TreeNode podUzel = uzel.Nodes.Add(StringResource.GetString("strAgregation"));
                            podUzel.ImageIndex = 1;
                            podUzel.SelectedImageIndex = 1;
                            podUzel.Tag = "A";
                            podUzel.Checked = _select;
                        }

                        if (HmotyShow)
                        {
                            TreeNode podUzel = uzel.Nodes.Add(StringResource.GetString("strMaterials"));
                            podUzel.ImageIndex = 2;
                            podUzel.SelectedImageIndex = 2;
                            podUzel.Tag = "H";
                            podUzel.Checked = _select;
                        }

                        if (ProfeseShow)
                        {
                            TreeNode podUzel = uzel.Nodes.Add(StringResource.GetString("strWages"));
                            podUzel.ImageIndex = 3;
                            podUzel.SelectedImageIndex = 3;
                            podUzel.Tag = "M";
                            podUzel.Checked = _select;
                        }
                        if (StrojeShow)
                        {
                            TreeNode podUzel = uzel.Nodes.Add(StringResource.GetString("strMachines"));
                            podUzel.ImageIndex = 4;
                            podUzel.SelectedImageIndex = 4;
                            podUzel.Tag = "S";
                            podUzel.Checked = _select;
                        }
                        if (OstatniShow)
                        {
                            TreeNode podUzel = uzel.Nodes.Add(StringResource.GetString("strOthers"));
                            podUzel.ImageIndex = 5;
                            podUzel.SelectedImageIndex = 5;
                            podUzel.Tag = "O";
                            podUzel.Checked = _select;
                        }
                        uzel.Expand();
                    }
                }
            }

            // The check handlers are attached only after the tree is filled, so the initial
            // Checked values set above do not run them.
            this.treeView1.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCheck);
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
        }


        /// <summary>
        /// Sends TVM_SETITEM with the state-image mask and state 0, which clears the node's state
        /// image and so removes its checkbox. The struct is copied into unmanaged memory that is
        /// freed in finally even if the send throws.
        /// </summary>
        private void HideCheckBox(TreeNode node)
        {
            TVITEM tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = TVIF_STATE;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            tvi.state = 0;
            IntPtr lparam = Marshal.AllocHGlobal(Marshal.SizeOf(tvi));
            try
            {
                Marshal.StructureToPtr(tvi, lparam, false);
                SendMessage(treeView1.Handle, TVM_SETITEM, IntPtr.Zero, lparam);
            }
            finally
            {
                Marshal.FreeHGlobal(lparam);
            }
        }

        #region Events
        private void ExportdoExcelu_Load(object sender, System.EventArgs e)
        {
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // Loads the root databases visible under investor-variant rights and builds the
                // tree from them.
                this.modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
                this.dsDZ = modulDZ.VratKorenoveZakladny(PRAVA_VARIANTY.PRAVA_VARIANTY_INVESTOR, true);

                VytvorStrom(this.dsDZ);
            }
        }

        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {
            MuzuDokoncit();
        }

        private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            MuzuDokoncit();
        }

        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            // Reset so kodDZ no longer holds the constructor value; if no database is selected, it
            // stays -1.
            this.kodDZ = -1;
            if (selectedDZ != null)
            {
                // File exists
                if (System.IO.File.Exists(this.ucAutoLookUpTextBox2.likeTextBox.Text))
                {
                    if (MessageBox.Show(StringResource.GetString("strFileAlreadyExists"), StringResource.GetString("strDataBases"), System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
                    // Try to delete, report if the file is in use
                    {
                        try
                        {
                            System.IO.File.Delete(this.ucAutoLookUpTextBox2.likeTextBox.Text);
                        }
                        catch (System.IO.IOException)
                        {
                            MessageBox.Show(StringResource.GetString("strFileInProcess"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return;
                        }
                    }
                    else
                        return;//no
                }

                //work
                this.kodDZ = (int)this.selectedDZ.Tag;
                // All flags are cleared first, then each checked child sets its own flag; with "A"
                // and "S" checked, only _agregace and _stroje are true.
                _agregace = _hmoty = _mzdy = _stroje = _ostatni = false;
                foreach (TreeNode node in selectedDZ.Nodes)
                {
                    if (node.Checked)
                        switch (node.Tag.ToString().Trim())
                        {
                            case "A":
                                _agregace = true;
                                break;

                            case "H":
                                _hmoty = true;
                                break;

                            case "M":
                                _mzdy = true;
                                break;

                            case "S":
                                _stroje = true;
                                break;

                            case "O":
                                _ostatni = true;
                                break;
                        }
                }

                // The export runs only after the path check and the flags above are complete.
                ExportujToVThreadu();
            }
            else
                MessageBox.Show(StringResource.GetString("strDataBaseNotSelected"));
        }

        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Enables Finish directly; the path is assigned after the dialog returns, and that
            // text change runs MuzuDokoncit, which re-evaluates the button.
            wizardControl1.FinishButton.Enabled = true;
        }
        #endregion
        private void treeView1_DrawNode(object sender, System.Windows.Forms.DrawTreeNodeEventArgs e)
        {
            // Runs on each draw of a root node, so roots never show a checkbox and only section
            // nodes can be checked; DrawDefault leaves the rest to normal drawing.
            if (e.Node.Level == 0) HideCheckBox(e.Node);
            e.DrawDefault = true;
        }

        private void treeView1_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {

        }

        /// <summary>
        /// MuzuDokoncit runs for every check change, including changes made in code. Only a user
        /// click on aggregation then checks every later sibling, which is all sections because
        /// aggregation is always the first child; those checks are made in code (action Unknown)
        /// and return early.
        /// </summary>
        private void treeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            MuzuDokoncit();
            if (e.Action == System.Windows.Forms.TreeViewAction.Unknown)
                return;
            if ((e.Node.Tag != null) && (e.Node.Tag.Equals("A")) && (e.Node.Checked == true))
            {
                for (System.Windows.Forms.TreeNode n = e.Node.NextNode; n != null; n = n.NextNode)
                    n.Checked = true;
            }
        }

        /// <summary>
        /// Keeps checks under one database: when the user checks a node under a different root, all
        /// children of the old root are unchecked and selectedDZ moves to the new parent. Those
        /// unchecks arrive with action Unknown and skip this logic.
        /// </summary>
        private void treeView1_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            if (e.Action == System.Windows.Forms.TreeViewAction.Unknown)
                return;
            if (e.Node.Parent != selectedDZ && e.Node.Checked == false)
            {
                if (selectedDZ != null)
                    foreach (TreeNode tn in this.selectedDZ.Nodes)
                        tn.Checked = false;

                selectedDZ = e.Node.Parent;
            }
        }

        /// <summary>
        /// The browse button opens the file dialog; because CheckFileExists is false, a new file
        /// name can be entered as the target.
        /// </summary>
        private void ucAutoLookUpTextBox2_OnThreeDotButtonClick(object sender)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.ucAutoLookUpTextBox2.likeTextBox.Text = openFileDialog1.FileName;
            }
        }

    }
}
