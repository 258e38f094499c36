/*
 * Drives an export wizard. The user picks a record from comboBox1, which loads its variants into
 * listBox1. They also pick a target directory and a name, and check nodes in a tree of objects
 * that nactiObjekty builds from the database. The Finish handler validates the choices in order
 * and collects the codes of the checked nodes into zvoleneObjekty. It then runs one of two
 * exports, chosen by typExportu: a background export with a progress window and a result protocol,
 * or a synchronous export on the UI thread. The fields dsZak, dsVar, varianta, zvoleneObjekty and
 * vysledek are shared between the handlers and the worker thread. Two helpers also format field
 * values as literal text with quoted strings, .T./.F. booleans and {^year-month-day} dates.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using AspeShared;
using Excel = Microsoft.Office.Interop.Excel;
using AspeSdilene;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.ImportExport {
    public partial class formExportNabidky7 : AspeClient.Tools.AspeBaseForm {
        private void textBox1_TextChanged(object sender, System.EventArgs e) {
            // Finish stays disabled while the directory path is empty, so the wizard cannot finish
            // without a target.
            wizardControl1.FinishButton.Enabled = (this.textBox1.Text != "");
        }

        private void button1_Click(object sender, System.EventArgs e) {
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK) {
                // A directory that fails DirFileTest is rejected with a message, and the
                // previously entered path is kept.
                if (AspeSdilene.Tools.DirFileTest(this.folderBrowserDialog1.SelectedPath)) {
                    this.textBox1.Text = this.folderBrowserDialog1.SelectedPath;
                } else {
                    MessageBox.Show(StringResource.LoadString("strAdresarNelzeZapisovat"));
                }
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e) {
            this.listBox1.Items.Clear();
            if (this.comboBox1.SelectedIndex >= 0) {
                // The combo index is used directly as a row index into dsZak, so the combo items
                // must be in the same order as that table's rows.
                int kZak = (int) dsZak.Tables[0].Rows[comboBox1.SelectedIndex]["kod"];
                // dsVar is replaced here, and later listBox1 indexes are mapped back to its rows,
                // so the list is filled in dsVar row order.
                dsVar = iExpNab.VratSeznamVariant(kZak);
                if (dsVar != null && dsVar.Tables.Count > 0) {
                    int kVar = varianta.KodVety;
                    foreach (DataRow pRow in dsVar.Tables[0].Rows) {
                        this.listBox1.Items.Add(string.Format("{0}-{1}", pRow["znacka"], pRow["nazev"]));
                        // Preselects the variant whose code matches the currently open variant. If
                        // none matches, the first item is selected below.
                        if ((int) pRow["kod"] == kVar) this.listBox1.SelectedIndex = this.listBox1.Items.Count - 1;
                    }
                }

                if (this.listBox1.Items.Count > 0 && this.listBox1.SelectedIndex < 0) {
                    this.listBox1.SelectedIndex = 0;
                }
            }
        }

        private void wizardControl1_CloseClick(object sender, System.EventArgs e) {
            // Hides rather than closes, so the form instance and its state remain usable.
            this.Hide();
        }

        private bool UpravaKLNaPolozkach() {
            // When the variant reports related rows, the replacement dialog must be confirmed with
            // OK, or the export stops. With no rows, the export proceeds.
            DataSet dsNesouvisejici = varianta.VratDSNesouvisejicichPolozek();
            if (dsNesouvisejici != null && dsNesouvisejici.Tables.Count > 0 && dsNesouvisejici.Tables[0].Rows.Count > 0) {
                frmZamenaKamenu = new frmZamenaPolozekKL();
                frmZamenaKamenu.Init(dsNesouvisejici, varianta);
                if (frmZamenaKamenu.ShowDialog() == DialogResult.OK) {
                    return true;
                } else return false;
            }
            return true;
        }

        private void wizardControl1_FinishClick(object sender, System.EventArgs e) {
            //-----------------------------------KONTROLY--------------------------------
            if (!UpravaKLNaPolozkach()) return;
            //-----------------------------------KONTROLY--------------------------------
            if (this.comboBox1.SelectedIndex < 0) {
                MessageBox.Show(StringResource.LoadString("strNeniVybranaStavba"), "Aspe");
                return;
            }

            if (this.listBox1.SelectedIndex < 0) {
                MessageBox.Show(StringResource.LoadString("strNeniVybranaVarianta"), "Aspe");
                return;
            }

            if (this.textBox1.Text == "") {
                MessageBox.Show(StringResource.LoadString("strVyplnAdresar"), "Aspe");
                return;
            }

            if (this.textBox2.Text == "") {
                MessageBox.Show(StringResource.LoadString("strVyplnNazev"), "Aspe");
                return;
            }

            if (!KontrolaZaskrtlych()) {
                MessageBox.Show(StringResource.LoadString("strZvolObjekt"), "",MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //kontrola zda ve variantě nejsou duplicitně dva prvky se stejným kódem
            if (!KontrolaExistujiciVariantyNaDuplicity()) {
                return;
            }

            cesta = this.textBox1.Text;
            jmeno = this.textBox2.Text;

            // The path always ends with a backslash before it is saved and combined with the name.
            // Substring is safe here because the empty path was rejected above.
            if (cesta.Substring(cesta.Length - 1, 1) != "\\")
                cesta += "\\";

            Tools.Konfigurace.ZapisKonfiguraci("ExportRozpoctuAdresar", cesta, false);
            // The existing-export test looks for the file "<dir><name>n.dnn". For example,
            // "C:\exp\" and "stavba" give "C:\exp\stavban.dnn".
            if (File.Exists(string.Format("{1}{0}n.dnn", jmeno, cesta))) {
                if (MessageBox.Show(StringResource.LoadString("strExistujeExport"), "Aspe", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
            }

            switch (typExportu) {
                case 0:
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    try {
                        // The server context is captured on the UI thread so the worker can
                        // install it with ThreadSetContext before calling the server.
                        aspeStorage = AspeClient.Tools.SdileneObjekty.AspeServer.ThreadGetContext();
                        AspeClient.SdileneCtrls.Progress.ProgressWindow progressWindow1 = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
                        progressWindow1.InfiniteMode = false;
                        progressWindow1.ShowInTaskbar = false;
                        // The export runs on a thread-pool thread while the modal progress window
                        // blocks this handler. The window is passed as the work item's state, and
                        // the worker uses it as its progress callback.
                        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.DoSomeWork), progressWindow1);
                        progressWindow1.ShowDialog();
                    } catch (Exception ex) {
                        AspeClient.SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(ex, StringResource.LoadString("strExportChyba"));
                        return;
                    } finally {
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                        // The finally block also runs when the catch above returns. The result
                        // prompt and Close then follow an error too, using whatever vysledek
                        // holds.
                        if (!vysledek) {
                            if (MessageBox.Show(this, StringResource.LoadString("strKontrolaNeniOK"), "Aspe", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                printProtokol();
                        } else if (MessageBox.Show(this, StringResource.LoadString("strKontrolaOK"), "Aspe", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            printProtokol();

                        Close();
                    }

                    break;
                case 1:
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    try {
                        // The list is rebuilt from the current check state so that codes from an
                        // earlier run do not remain.
                        zvoleneObjekty.Clear();
                        nactiObjektyDoDatasetu(treeView1.Nodes);
                        exportRozpoctu7(this.textBox1.Text,
                                        (int) dsZak.Tables[0].Rows[comboBox1.SelectedIndex]["kod"],
                                        (int) dsVar.Tables[0].Rows[listBox1.SelectedIndex]["kod"],
                                        zvoleneObjekty);
                        MessageBox.Show(StringResource.LoadString("strExportDokoncen"));
                        Close();
                    } catch (Exception ex) {
                        AspeClient.SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(ex, StringResource.LoadString("strExportChyba"));
                        return;
                    } finally {
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }

                    break;
            }
        }

        private delegate string GetPathCallback();
        /// <summary>
        /// DoSomeWork runs off the UI thread, so the read is marshalled through Invoke. A
        /// non-string result becomes an empty string.
        /// </summary>
        private string GetPath() {
            if (this.textBox1.InvokeRequired) {
                GetPathCallback d = new GetPathCallback(GetPath);
                object o = this.Invoke(d, null);
                if (!(o is string))
                    return string.Empty;
                return (string) o;
            } else {
                return this.textBox1.Text;
            }
        }

        private delegate int GetKZakCallback();
        /// <summary>
        /// Same marshalling as GetPath. A non-int result from Invoke becomes -1.
        /// </summary>
        private int GetKZak() {
            if (this.comboBox1.InvokeRequired) {
                GetKZakCallback d = new GetKZakCallback(GetKZak);
                object o = this.Invoke(d, null);
                if (!(o is int))
                    return -1;
                return (int) o;
            } else {
                return (int) dsZak.Tables[0].Rows[comboBox1.SelectedIndex]["kod"];
            }
        }

        private delegate int GetKVarCallback();
        /// <summary>
        /// Reads the variant code from the dsVar row at the list selection. Results are marshalled
        /// the same way, with -1 for a non-int result.
        /// </summary>
        private int GetKVar() {
            if (this.comboBox1.InvokeRequired) {
                GetKVarCallback d = new GetKVarCallback(GetKVar);
                object o = this.Invoke(d, null);
                if (!(o is int))
                    return -1;
                return (int) o;
            } else {
                return (int) dsVar.Tables[0].Rows[listBox1.SelectedIndex]["kod"];
            }
        }

        private void SetRet(bool status) {
            vysledek = status;
        }

        private void DoSomeWork(Object status) {
            // Installs the server context captured in the Finish handler, because this runs on a
            // pool thread.
            AspeClient.Tools.SdileneObjekty.AspeServer.ThreadSetContext(aspeStorage);
            AspeClient.SdileneCtrls.Progress.IProgressCallback iProgressCallback = status as AspeClient.SdileneCtrls.Progress.IProgressCallback;

            zvoleneObjekty.Clear();
            nactiObjektyDoDatasetu(treeView1.Nodes);

            try {
                // GetPath, GetKZak and GetKVar are used instead of reading controls directly, so
                // their values come from the UI thread. Any exception is reported only as a false
                // result.
                SetRet(this.exportNabidky(GetPath(), GetKZak(), GetKVar(), zvoleneObjekty, iProgressCallback));
            } catch (Exception) {
                SetRet(false);
            } finally {
                // End is called whether the export succeeds or throws.
                iProgressCallback.End();
            }
        }

        private void printProtokol() {
            // A copy is printed so that the extra "export" row is not added to log_dt itself. The
            // row fills only the first column.
            DataTable dt = log_dt.Copy();
            dt.Rows.Add(new object[] {"export"});
            AspeClient.Tools.Tisk.Tiskni(AspeServer.Interface.TISK_TYP_SESTAVY.ksKontrolaSoboru, dt);
        }

        /// <summary>
        /// Converts a value to literal text by type name. Null and DBNull give per-type defaults,
        /// such as '' for "string" and {^1900-1-1} for "date", and unknown types give "null".
        /// </summary>
        private string zkonvertuj(object pole, string typ) {
            int b, e, max;
            string c;
            System.Text.StringBuilder sb;
            System.Globalization.NumberFormatInfo numInfo;


            if ((pole == DBNull.Value) || (pole == null))
                switch (typ) {
                    case "string":
                        return "''";
                    case "numeric":
                        return "0";
                    case "date":
                        return "{^1900-1-1}";
                    case "bool":
                        return ".F.";
                    default:
                        return "null";
                }

            switch (typ) {
                case "string":
                    // Strings are trimmed on both ends and apostrophes are removed, so the text
                    // cannot end the quoted literal early.
                    string text = pole.ToString().Trim().Replace("'", "");
                    c = text;
                    b = 0;
                    // Splits long text into quoted pieces of at most 255 characters joined by ' +
                    // '. For example, 600 characters give pieces of 255, 255 and 90.
                    if (text.Length > 255)
                        max = 255;
                    else
                        max = text.Length;
                    sb = new System.Text.StringBuilder(c, b, max, 1600);
                    for (int i = b + max; i < text.Length; i += 255) {
                        sb.Append("' + '");
                        sb.Append(text.Substring(i, (text.Length > i + 255) ? 255 : (text.Length - i)));
                    }

                    // Line breaks become CHR concatenations. "\r\n" is replaced first so the pair
                    // is not split into two separate codes.
                    sb = sb.Replace("\r\n", "'+CHR(13)+CHR(10)+'");
                    sb = sb.Replace("\n", "'+CHR(10)+'");
                    sb = sb.Replace("\r", "'+CHR(13)+'");
                    sb.Insert(0, "'");
                    sb.Append("'");
                    return sb.ToString();
                case "numeric":
                    double d = Convert.ToDouble(pole);
                    numInfo = new System.Globalization.NumberFormatInfo();
                    // A fixed "." decimal separator keeps the output independent of the current
                    // culture. For example, 2.5 is written "2.5" even where the comma is the
                    // separator.
                    numInfo.NumberDecimalSeparator = ".";

                    return Convert.ToString(Tools.Matika.Round(d, 6), numInfo);

                case "date":
                    DateTime datum = (DateTime) pole;
                    // Month and day are not zero-padded.
                    return string.Format("{{^{0}-{1}-{2}}}", datum.Year, datum.Month, datum.Day);
                case "bool":
                    // Any value whose numeric form is positive is true. Zero and negative values
                    // are false.
                    if (Convert.ToDouble(pole) > 0)
                        return ".T.";
                    else
                        return ".F.";

                default:
                    return "-";
            }
        }

        /// <summary>
        /// Same conversion as zkonvertuj, except that strings lose only trailing whitespace, so
        /// leading spaces survive. A null or DBNull of an unknown type gives "NULL".
        /// </summary>
        private string zkonvertujJenKoncoveMezery(object pole, string typ) {
            int b, e, max;
            string c;
            System.Text.StringBuilder sb;
            System.Globalization.NumberFormatInfo numInfo;

            if ((pole == null) || (pole == DBNull.Value))
                switch (typ) {
                    case "string":
                        return "''";
                    case "numeric":
                        return "0";
                    case "date":
                        return "{^1900-1-1}";
                    case "bool":
                        return ".F.";
                    default:
                        return "NULL";
                }

            switch (typ) {
                case "string":

                    string text = pole.ToString().TrimEnd().Replace("'", "");
                    c = text;
                    b = 0;
                    if (text.Length > 255)
                        max = 255;
                    else
                        max = text.Length;
                    sb = new System.Text.StringBuilder(c, b, max, 1600);
                    for (int i = b + max; i < text.Length; i += 255) {
                        sb.Append("' + '");
                        sb.Append(text.Substring(i, (text.Length > i + 255) ? 255 : (text.Length - i)));
                    }
                    sb = sb.Replace("\r\n", "'+CHR(13)+CHR(10)+'");
                    sb = sb.Replace("\n", "'+CHR(10)+'");
                    sb = sb.Replace("\r", "'+CHR(13)+'");
                    sb.Insert(0, "'");
                    sb.Append("'");
                    return sb.ToString();
                case "numeric":
                    double d = Convert.ToDouble(pole);
                    numInfo = new System.Globalization.NumberFormatInfo();
                    numInfo.NumberDecimalSeparator = ".";

                    return Convert.ToString(Tools.Matika.Round(d, 6), numInfo);
                case "date":
                    DateTime datum = (DateTime) pole;
                    return string.Format("{{^{0}-{1}-{2}}}", datum.Year, datum.Month, datum.Day);
                case "bool":
                    if (Convert.ToDouble(pole) > 0)
                        return ".T.";
                    else
                        return ".F.";

                default:
                    return"-";
            }
        }

        private void wizardControl1_CancelClick(object sender, System.EventArgs e) {
            this.Hide();
        }

        private void nactiObjekty(object o_varKodRstrom) {
            // Any argument that is not an int just empties the tree.
            if (!(o_varKodRstrom is int)) {
                treeView1.Nodes.Clear();
                return;
            }

            treeView1.ImageList = imageList; //nastavit utvarejici obrazeky :-)

            this.Cursor = Cursors.WaitCursor;

            // Fetches the successors of the given code through uf_Nasledniky, joined with
            // r_etapy_var for their mark and name.
            string SqlPrikaz = string.Format(@"select st.*, r_etapy_var.znacka, r_etapy_var.nazev  from r_etapy_var inner join dbo.uf_Nasledniky({0},12) st on (r_etapy_var.kod = st.k_vety)", (int) o_varKodRstrom);
            
            DataSet dsNode = varianta.ProvedPrikazVracejiciData(SqlPrikaz);

            treeView1.BeginUpdate();
            treeView1.Nodes.Clear();

            // Starting from the given code means that code's own row is not shown. Its direct
            // successors become the top-level nodes.
            vytvorStrom(null, dsNode, (int) o_varKodRstrom);

            foreach (TreeNode n in treeView1.Nodes) {
                n.Expand();
            }

            treeView1.EndUpdate();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Recursively adds, under nodeParent or at the root, every row whose k_predch equals
        /// kPredch. Each node stores its kod in Tag and starts checked.
        /// </summary>
        private void vytvorStrom(TreeNode nodeParent, DataSet ds, int kPredch) {
            TreeNodeCollection tnc = treeView1.Nodes;
            if (nodeParent != null) tnc = nodeParent.Nodes;

            DataRow[] rows = ds.Tables[0].Select("k_predch = " + kPredch);

            foreach (DataRow r in rows) {
                TreeNode tn = tnc.Add(String.Format("{0} - {1}", r["znacka"].ToString().Trim(), r["nazev"].ToString().Trim()));
                tn.Tag = r["kod"];
                tn.ImageIndex = 6;
                tn.SelectedImageIndex = 6;
                tn.Checked = true;

                vytvorStrom(tn, ds, Convert.ToInt32(r["kod"]));
            }

            treeView1.AfterCheck += new TreeViewEventHandler(treeView1_AfterCheck);
        }

        private void buttonVse_Click(object sender, EventArgs e) {
            // The flag suppresses the parent and child propagation in treeView1_AfterCheck while
            // the whole tree is set here.
            _afterCheckBloked = true;
            foreach (TreeNode tn in treeView1.Nodes) {
                tn.Checked = true;
                CheckUncheckSubNodes(tn.Nodes, true);
            }
            _afterCheckBloked = false;
        }

        private void buttonNic_Click(object sender, EventArgs e) {
            _afterCheckBloked = true;
            foreach (TreeNode tn in treeView1.Nodes) {
                tn.Checked = false;
                CheckUncheckSubNodes(tn.Nodes, false);
            }
            _afterCheckBloked = false;
        }

        /// <summary>
        /// Inverts each top-level node and forces its whole subtree to that new value. For example,
        /// a checked root with mixed children ends up with everything unchecked.
        /// </summary>
        private void buttonInverze_Click(object sender, EventArgs e) {
            _afterCheckBloked = true;
            foreach (TreeNode tn in treeView1.Nodes) {
                bool jeZaskrtle = !tn.Checked;
                tn.Checked = jeZaskrtle;
                CheckUncheckSubNodes(tn.Nodes, jeZaskrtle);
            }
            _afterCheckBloked = false;
        }

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e) {
            // Setting Checked inside this handler raises AfterCheck again, so the flag prevents
            // recursive propagation. Checking a node checks all its ancestors, and unchecking it
            // unchecks all its descendants. As a result, a checked node has checked ancestors.
            if (!_afterCheckBloked) {
                if (e.Node.Checked) {
                    _afterCheckBloked = true;
                    AddParentNodes(e.Node);
                    _afterCheckBloked = false;
                } else {
                    _afterCheckBloked = true;
                    CheckUncheckSubNodes(e.Node.Nodes, false);
                    _afterCheckBloked = false;
                }
            }
        }
        private void AddParentNodes(TreeNode tn) {
            TreeNode tnParent;
            tnParent = tn.Parent;
            while (tnParent != null) {
                if (!tnParent.Checked) tnParent.Checked = true;
                tnParent = tnParent.Parent;
            }
        }

        private void CheckUncheckSubNodes(TreeNodeCollection nodes, bool val) {
            foreach (TreeNode tn in nodes) {
                if (tn.Checked != val) tn.Checked = val;
                CheckUncheckSubNodes(tn.Nodes, val);
            }
        }
        /// <summary>
        /// Walks the tree depth-first and appends the Tag code of every checked node at every
        /// level. Tag must hold a boxed int.
        /// </summary>
        private void nactiObjektyDoDatasetu(TreeNodeCollection tnc) {
            foreach (TreeNode tn in tnc) {
                if (tn.Checked)
                    zvoleneObjekty.Add((int)tn.Tag);
                nactiObjektyDoDatasetu(tn.Nodes);
            }
        }


        /// <summary>
        /// Only top-level nodes are tested. Because checking a node through the tree also checks
        /// its ancestors, a checked descendant implies a checked top-level node.
        /// </summary>
        bool KontrolaZaskrtlych() {
            bool zaskrtle = false;
            foreach (TreeNode n in treeView1.Nodes) {
                zaskrtle |= n.Checked;
            }

            return zaskrtle;
        }

        bool KontrolaExistujiciVariantyNaDuplicity() {
            if (varianta != null) {
                // If duplicate elements are reported, the user must confirm the dialog with OK to
                // continue. With no variant or no duplicates, the check passes.
                DataTable dt = varianta.ZkontrolujNeboOdstranExistenciDuplicitnichPrvku(false);
                if (dt != null && dt.Rows.Count > 0) {
                    frmKontrolaDuplicitPrvku frmPrvky = new frmKontrolaDuplicitPrvku();
                    frmPrvky.dt_DUP = dt;
                    frmPrvky.@var = varianta;
                    if (frmPrvky.ShowDialog() == DialogResult.OK) {
                        return true;
                    }
                    return false;
                }
            }
            return true;
        }
    }
}
