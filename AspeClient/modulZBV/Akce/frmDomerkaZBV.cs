/*
 * Shows a checkable tree of a variant's objects and, for the objects the user picks, asks the
 * server to create records with the entered code, name, dates, type, closed flag and author. The
 * constructor reads one variant property to choose how the two checkboxes behave, builds the tree
 * from the server's DataSet and checks every node. The AfterCheck handler keeps parents and
 * children consistent, and the shared flag priznak and handler detaching stop it from re-entering.
 * On Založit, checked leaves are collected into ArrObjVybrane, a worker thread makes the server
 * call, and a progress window polls th_end until it finishes. The list in akceProbehlaOK then
 * decides which report is shown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.TextBoxs;
using System.Runtime.Remoting.Messaging;
using System.Collections.Generic;
using AspeClient.SdileneCtrls.MT;
using System.Threading;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.Forms;
using AspeClient.modulCiselniky.pgs;
using AspeClient.modulCiselniky;
using NodeType = AspeSdilene.Enums.TYP_UZLU;

namespace AspeClient.modulZBV.Akce
{
    /// <summary>
    /// Derives from the application's base form, which supplies the errorProvider, helpProvider and
    /// toolTip members used in InitializeComponent but not declared here.
    /// </summary>
    public class frmDomerkaZBV : AspeClient.Tools.AspeBaseForm
    {
        //kvůli TreeView s checkboxama - kvůli podchycení checkbox_click
        private bool priznak = true;


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label10;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2 textBoxZnacka;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2 textBoxNazev;
        private System.Windows.Forms.Label labelDodatek;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dateTimePickerDatumVypracovani;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtPDatumSChvaleni;
        private System.Windows.Forms.Label lDatumschvaleni;
        private System.Windows.Forms.Label labelDatum;
        private System.Windows.Forms.Label labelTyp;
        private System.Windows.Forms.ComboBox comboBoxTyp;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxUzavren;
        private System.Windows.Forms.Label labelVypracoval;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_Vypracoval;
    
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
        private Panel panel1;
        private Button buttonVse;
        private Button buttonNic;
        private Button buttonInverze;
        private TreeViewCheck treeView1;
        /// <summary>
        /// Set once by the constructor; the tree data, the mode flag and the create call all come
        /// through it, so it must not be null.
        /// </summary>
        private IVarianta varianta = null;
        //hodnota casu pro ošetření výpočtu pomocí mazacích akcí - omezení datumu
        private DateTime hodn;
        /// <summary>
        /// Key is the DataRow "kod" of a selected leaf, value is its bracketed "znacka" path;
        /// rebuilt on each click and passed whole to the server.
        /// </summary>
        private Hashtable ArrObjVybrane = new Hashtable();
        /// <summary>
        /// Set before the progress window opens, then written into it by DoSomeWork on every poll.
        /// </summary>
        private string hlaska_progressu;
        /// <summary>
        /// Shared between the worker thread's callbacks and the thread-pool loop in DoSomeWork;
        /// true tells the loop to stop.
        /// </summary>
        private bool th_end;
        private Button bZmenit;
        private Button bStorno;
        /// <summary>
        /// Replaced by the server's result list; fewer than two entries is treated as success,
        /// otherwise every entry is shown as a message line.
        /// </summary>
        private ArrayList akceProbehlaOK = new ArrayList();
        //checkbox pro závěrečné zbv
        private AspeCheckBox chBZaverecneZBV;

        /// <summary>
        /// The order matters: the mode is read and the controls are set before the tree is built,
        /// and the tree must exist before CheckAllNodes can check it.
        /// </summary>
        public frmDomerkaZBV(IVarianta var)
        {
            varianta = var;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //zjistěnín závěrečného zbv
            if ((bool)varianta.VratVlastnost("isnull(cerp_zapocitatelne,cast(0 as bit)) as cerp_zapocitatelne"))
            {
                //jedná se o závěrečné ZBV
                this.textBoxZnacka.MaxLength = 8;
                // With cerp_zapocitatelne true, the code is cut to 8 characters (the designer
                // allows 10), the final-ZBV box is hidden, and the closed flag starts unchecked
                // and is left to the user.
                chBZaverecneZBV.Visible = false;
                checkBoxUzavren.Enabled = true;
                checkBoxUzavren.Checked = false;

            }
            else
            {
                // Otherwise the final-ZBV box is shown and the closed flag is forced on and
                // locked, so the server always receives true.
                chBZaverecneZBV.Visible = true;
                checkBoxUzavren.Checked = true;
                checkBoxUzavren.Enabled = false;
            }
                

            // Hooked on the inner box. Because the designer leaves bZmenit disabled, the create
            // button stays off until a non-blank code is typed.
            this.textBoxZnacka.box.TextChanged+=new EventHandler(textBoxZnacka_TextChanged);

            // Both dates start at today, replacing the fixed values set in the designer.
            this.dateTimePickerDatumVypracovani.Value = DateTime.Now;
            this.dtPDatumSChvaleni.Value = DateTime.Now;
            
            dtPDatumSChvaleni.Format = DateTimePickerFormat.Short;
            dateTimePickerDatumVypracovani.Format = DateTimePickerFormat.Short;
            // Both handlers work as a pair: PreviewKeyDown saves the value and KeyDown puts it
            // back.
            dateTimePickerDatumVypracovani.box.PreviewKeyDown += new PreviewKeyDownEventHandler(box_PreviewKeyDown);
            dateTimePickerDatumVypracovani.box.KeyDown += new KeyEventHandler(box_KeyDown);
            // Index 2 is "Investorský" in the list set in InitializeComponent.
            comboBoxTyp.SelectedIndex = 2;

            // When there is no data, this shows a message and arranges for the form to close on
            // Load; the constructor still finishes.
            nactiStrom();
            //označit všechny jako vyplnené ve stromu
            this.CheckAllNodes(treeView1.Nodes);

            // Expanded after checking, so every checked node is visible when the form opens.
            treeView1.ExpandAll();
        }

        //načtení stromu objektů
        private void nactiStrom()
        {
            //strom doplněný ještě o závední zbv - aby bylo možné rovnou závedné ZBV založit
            DataSet dsOriginal=varianta.vratStromExportZBV();

            //odstranění závedních zbv - nejdou dál proexportovat
            DataSet ds = dsOriginal != null ? dsOriginal.Clone() : null;
            // Clone copies the columns but no rows, so the filtered table starts empty and gets
            // only rows whose type is not zavereczbv, with the eight columns listed below.
            if (dsOriginal != null)
            foreach (DataRow r in dsOriginal.Tables[0].Rows)
            {
                // The cast assumes "k_typ_uzlu" holds a value that unboxes to the enum's
                // underlying type; DBNull here would throw.
                if((NodeType)r["k_typ_uzlu"] != NodeType.zavereczbv)
                {
                    DataRow dr= ds.Tables[0].NewRow();
                    dr["kod"]=r["kod"];
                    dr["k_predch"]=r["k_predch"];
                    dr["k_typ_uzlu"]=r["k_typ_uzlu"];
                    dr["k_vety"]=r["k_vety"];
                    dr["uroven"]=r["uroven"];
                    dr["id"]=r["id"];
                    dr["znacka"]=r["znacka"];
                    dr["nazev"]=r["nazev"];

                     ds.Tables[0].Rows.Add(dr);
                   
                }

            }

            // The build loop relies on row order. Example levels 1,2,3,2,1 give root A, B under A,
            // C under B, D under A after climbing one parent, and E as a new root.
            if (dsOriginal != null && ds!=null)
            {

                // Row 0 of the filtered table never becomes a node; building starts at row 1, the
                // first top-level node. Rows must arrive in depth-first order, with "uroven"
                // giving each row's depth.
                int uroven = (int)ds.Tables[0].Rows[1]["uroven"];
                // Node text is "znacka - nazev" with znacka trimmed; a null column leaves its side
                // empty, e.g. " - Most" when znacka is missing.
                TreeNode node = new TreeNode((ds.Tables[0].Rows[1]["znacka"] != DBNull.Value ? ((string)ds.Tables[0].Rows[1]["znacka"]).Trim():"")  + " - " + (ds.Tables[0].Rows[1]["nazev"]!= DBNull.Value ? (string)ds.Tables[0].Rows[1]["nazev"]:""));
                // The DataRow is kept in Tag; bZmenit_Click and nactiObjektyDoDatasetu read "kod"
                // and "znacka" back from it.
                node.Tag = ds.Tables[0].Rows[1];
                this.treeView1.Nodes.Add(node);
                // In the steady state "uroven" is the level of the rows being added under "node",
                // one below node's own level. "node" moves down to a new node only when the row
                // after it is deeper.
                for (int i = 2; i < ds.Tables[0].Rows.Count; i++)
                {
                    TreeNode nd =new TreeNode((ds.Tables[0].Rows[i]["znacka"] != DBNull.Value ? ((string)ds.Tables[0].Rows[i]["znacka"]).Trim(): "")  + " - " + (ds.Tables[0].Rows[i]["nazev"]!= DBNull.Value ? (string)ds.Tables[0].Rows[i]["nazev"]: ""));
                    nd.Tag = ds.Tables[0].Rows[i];
                    // "node" is the node that takes new children and "uroven" is its level. If the
                    // next row is deeper, the new node becomes the parent for the rows after it.
                    if ((int)ds.Tables[0].Rows[i]["uroven"] > uroven)
                    {
                        //je o úroveň vyšší - sub-node
                        node.Nodes.Add(nd);
                        uroven = (int)ds.Tables[0].Rows[i]["uroven"];
                        if (ds.Tables[0].Rows.Count > i + 1 && (int)ds.Tables[0].Rows[i + 1]["uroven"] > uroven)
                        {
                            node = nd;
                        }
                    }
                    else if ((int)ds.Tables[0].Rows[i]["uroven"] == 1)
                    {
                        this.treeView1.Nodes.Add(nd);
                        uroven = (int)ds.Tables[0].Rows[i]["uroven"];
                        node = nd;
                    }
                    else if ((int)ds.Tables[0].Rows[i]["uroven"] == uroven)
                    {
                        // A sibling at the current level goes under the same parent.
                        node.Nodes.Add(nd);
                        if (ds.Tables[0].Rows.Count > i + 1 && (int)ds.Tables[0].Rows[i + 1]["uroven"] > uroven)
                        {
                            node = nd;
                        }
                    }
                    else if ((int)ds.Tables[0].Rows[i]["uroven"] < uroven)
                    {
                        //lezu nahoru dokuď není hladina výše než je moje značka
                        while ((int)ds.Tables[0].Rows[i]["uroven"] < uroven)
                        {
                            // Each step goes up one parent and one level. In the example, D at
                            // level 2 after C at level 3 climbs from B to A once.
                            node = node.Parent;
                            uroven--;
                        }
                        node.Nodes.Add(nd);
                        if (ds.Tables[0].Rows.Count > i + 1 && (int)ds.Tables[0].Rows[i + 1]["uroven"] > uroven)
                        {
                            node = nd;
                        }
                    }
                }


            }
            else
            {
                // Reached when the server returns no DataSet. The result is set to Cancel so the
                // caller sees a cancelled dialog.
                MessageBox.Show(StringResource.GetString("strNoData"), StringResource.GetString("strAspe"));
                this.DialogResult = DialogResult.Cancel;
                // Closing here, inside the constructor, would dispose the form before the caller
                // shows it; it is closed as soon as it loads.
                this.Load += delegate { this.Close(); };
            }
        }

        private void bStorno_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Collects the selection, runs the server call on a separate thread behind a modal
        /// progress window, reports the outcome and closes the form.
        /// </summary>
        private void bZmenit_Click(object sender, EventArgs e)
        {
            // Cleared first so that pressing the button again does not add the same keys a second
            // time.
            ArrObjVybrane.Clear();
           
            // Only the roots are visited here; nactiObjektyDoDatasetu walks every deeper level.
            foreach (TreeNode nd in treeView1.Nodes)
            {
                if (nd.Checked && nd.Nodes.Count==0)
                {
                    // Only checked leaves are sent. The key is the row "kod" and the value is a
                    // path of bracketed codes, e.g. "[A]/[A1]/[A1.3]". Hashtable.Add throws if the
                    // same "kod" occurs twice.
                    ArrObjVybrane.Add(((DataRow)nd.Tag)["kod"], "[" +Convert.ToString(((DataRow)nd.Tag)["znacka"]) + "]");
                }
                // Recurses into every root, checked or not, because a root can be unchecked while
                // some of its leaves are checked.
                nactiObjektyDoDatasetu(nd,"[" + Convert.ToString(((DataRow)nd.Tag)["znacka"])+"]");
            }

            // With nothing selected, an error is shown and the form stays open for another try.
            if (ArrObjVybrane.Count != 0)
            {
                //default akce
                object context = CallContext.GetData("ASPE");
                // Reset before the thread starts so that DoSomeWork cannot see a true value left
                // by an earlier run.
                th_end = false;
                ObecnyThread obec = new ObecnyThread(context);
                // ProvedZakladaniDomerkyZBV does the server call and ZakladaniDomerkyZBVHotov sets
                // th_end, which ends the progress polling.
                obec.OnOperaceProved += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(ProvedZakladaniDomerkyZBV);
                obec.OnOperaceHotova += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(ZakladaniDomerkyZBVHotov);
                Thread th = new Thread(new ThreadStart(obec.Starter));
                th.Start();
                ProgressWindow progres = new ProgressWindow();
                // Set before DoSomeWork is queued, so the first poll already has the text.
                hlaska_progressu = StringResource.GetString("strDomerkaZBVProbihaZakladani");
                progres.InfiniteMode = true;
                // The progress dialog blocks on ShowDialog until DoSomeWork ends it. That happens
                // when th_end becomes true after the server call returns, or when the user aborts.
                ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), progres);
                progres.ShowDialog(this);
                //kontrola výsledků:
                if (akceProbehlaOK.Count<2)
                {
                    //všechno bylo ok
                    MessageBox.Show(StringResource.GetString("strDomerkaZBVAkceOK"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // A result of two or more entries is shown line by line in a MsgTextBox.
                    MsgTextBox msg = new MsgTextBox();
                    //volání hlášky se zpětnou vazbou do databáze
                    msg.ShowDialog("Aspe", (string[])akceProbehlaOK.ToArray(typeof(string)));
                }

                // The form closes after the report whether or not the server reported problems.
                this.Close();                                                   
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strDomerkaZBVNejsouObjekty"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }      

        /// <summary>
        /// Runs on the worker thread. It restores the UI thread's call context before making the
        /// server call.
        /// </summary>
        private void ProvedZakladaniDomerkyZBV(object context, object status)
        {
            th_end = false;
            CallContext.SetData("ASPE", context);
            ZakladaniDomerkyZBV();        
        }

        /// <summary>
        /// Its only effect is to let the polling loop in DoSomeWork return.
        /// </summary>
        private void ZakladaniDomerkyZBVHotov(object status)
        {
            th_end = true;
        }

        /// <summary>
        /// Polls every 500 ms. It ends only on abort, on th_end, or on an exception, and in every
        /// case it calls End so the modal progress window closes.
        /// </summary>
        private void DoSomeWork(object status)
        {
            // status is the ProgressWindow passed to QueueUserWorkItem and is used through
            // IProgressCallback.
            IProgressCallback pc = status as IProgressCallback;

            try
            {
                // Begin and the End in finally come as a pair, so the window is started once and
                // closed once.
                pc.Begin();

                while (true)
                {
                    //pohyb progressu
                    pc.SetText(hlaska_progressu);

                    //ošetření přerušení
                    if (pc.IsAborting == true)
                        return;
                    if (th_end == true)
                        return;
                    // The 500 ms wait sets how late the window can close after th_end becomes
                    // true.
                    Thread.Sleep(500);
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (pc != null)
                    pc.End();
            }
        }

        /// <summary>
        /// Akce pro založení domerek pro závěrečné ZBV
        /// </summary>
        private void ZakladaniDomerkyZBV()
        {
            // Runs on the worker thread. It reads the entered values and replaces the result list
            // with the one the server returns.
            akceProbehlaOK=varianta.ZalozDomerkaZBV(ArrObjVybrane, textBoxZnacka.Text, textBoxNazev.Text, (DateTime)dateTimePickerDatumVypracovani.Value, dtPDatumSChvaleni.Value, comboBoxTyp.SelectedIndex, checkBoxUzavren.Checked, ucAutoLookUp_Vypracoval.likeTextBox.Text);

        }

        //načtení strom objektů pokud má nějakou funkci zapoložený
        private void nactiObjektyDoDatasetu(TreeNode nd,string cesta)
        {
            // Each child's path is its parent's path plus "/[znacka]". The recursion also goes
            // into unchecked nodes, because a checked leaf can sit under an unchecked parent.
            foreach (TreeNode nda in nd.Nodes)
            {

                string pomocna_cesta = cesta + ("/[" + Convert.ToString(((DataRow)nda.Tag)["znacka"]) + "]");
                if (nda.Checked && nda.Nodes.Count==0)
                {
                    // Only leaves are added; a checked inner node adds nothing itself.
                    ArrObjVybrane.Add(((DataRow)nda.Tag)["kod"], pomocna_cesta);
                }
                nactiObjektyDoDatasetu(nda, pomocna_cesta);


            }
        }

        /// <summary>
        /// Opens the worker list; only an OK result writes the assembled name into the lookup's
        /// text box.
        /// </summary>
        private void ucAutoLookUp_Vypracoval_OnThreeDotButtonClick(object sender)
        {
            // The using block disposes the list dialog after its selected row has been read.
            using (frmCisPracovnici frm = new frmCisPracovnici())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    ucAutoLookUp_Vypracoval.likeTextBox.Text = SestavJmeno(frm);
                }
            }
        }

        /// <summary>
        /// Reads the selected row "Veta" of pgsCisPrac1; a DBNull column's ToString gives an empty
        /// string, so missing parts add only spaces.
        /// </summary>
        private string SestavJmeno(frmCisPracovnici f)
        {
            // Empty title parts leave only spaces at the ends, and the outer Trim removes them.
            // For example, an empty "titul_pred" gives " Jan Novák " and then "Jan Novák".
            return  (((pgsCisBs)(f.pgsCisPrac1)).Veta["titul_pred"].ToString().TrimEnd()
                + " " + ((pgsCisBs)(f.pgsCisPrac1)).Veta["jmeno"].ToString().TrimEnd() + " "
                + ((pgsCisBs)(f.pgsCisPrac1)).Veta["prijmeni"].ToString().TrimEnd() + " "
                + ((pgsCisBs)(f.pgsCisPrac1)).Veta["titul_za"].ToString().TrimEnd()).Trim();
        }

        /// <summary>
        /// Vše, Nic and Inverze act on the whole tree through the bulk methods below.
        /// </summary>
        private void buttonVse_Click(object sender, EventArgs e)
        {
            this.CheckAllNodes(treeView1.Nodes);
        }

        private void buttonNic_Click(object sender, EventArgs e)
        {
            this.UncheckAllNodes(treeView1.Nodes);
        }

        private void buttonInverze_Click(object sender, EventArgs e)
        {
            this.InvertAllNodes(treeView1.Nodes);
        }

        /// <summary>
        /// Detaching works with a new delegate instance because delegates with the same target and
        /// method compare equal.
        /// </summary>
        public void CheckAllNodes(TreeNodeCollection nodes)
        {
            // The handler is detached while nodes are set in bulk, so each Checked change does not
            // start the parent and child propagation again.
            treeView1.AfterCheck -= new TreeViewEventHandler(treeView1_BeforeCheck);
            foreach (TreeNode node in nodes)
            {
                node.Checked = true;
                // CheckChildren sets the whole subtree below each root.
                CheckChildren(node, true);
            }
            treeView1.AfterCheck += new TreeViewEventHandler(treeView1_BeforeCheck);
        }

        public void UncheckAllNodes(TreeNodeCollection nodes)
        {
            treeView1.AfterCheck -= new TreeViewEventHandler(treeView1_BeforeCheck);
            foreach (TreeNode node in nodes)
            {
                node.Checked = false;
                CheckChildren(node, false);
            }
            treeView1.AfterCheck += new TreeViewEventHandler(treeView1_BeforeCheck);
        }

        /// <summary>
        /// Nodes are taken from treeView1.Nodes, and the handler is reattached only after the whole
        /// tree has been processed.
        /// </summary>
        public void InvertAllNodes(TreeNodeCollection nodes)
        {
            treeView1.AfterCheck -= new TreeViewEventHandler(treeView1_BeforeCheck);
            foreach (TreeNode node in treeView1.Nodes)
            {
                // A node changes only if no descendant already has the opposite state. For
                // example, a checked parent whose children are all checked becomes unchecked, and
                // its children are inverted after it. A parent with mixed children keeps its
                // state. Leaves always change.
                if (!(ExistNodesWithState(node.Nodes, !node.Checked)))
                {
                    node.Checked = !node.Checked;
                }

                InvertNodes(node.Nodes);
            }
            treeView1.AfterCheck += new TreeViewEventHandler(treeView1_BeforeCheck);
        }

        /// <summary>
        /// Each parent is decided before its children are flipped, so it is tested against their
        /// states before the inversion.
        /// </summary>
        private void InvertNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (!(ExistNodesWithState(node.Nodes, !node.Checked)))
                {
                    node.Checked = !node.Checked;
                }
                InvertNodes(node.Nodes);
            }
        }

        /// <summary>
        /// Depth-first search that returns at the first node of the given state. An empty
        /// collection gives false, which is why a leaf always passes the inversion test.
        /// </summary>
        private bool ExistNodesWithState(TreeNodeCollection nodes, bool state)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked == state)
                {
                    return true;
                }
                else if (node.Nodes.Count != 0)
                {
                    if (ExistNodesWithState(node.Nodes, state))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Children are set deepest-first. priznak is false while this runs, so AfterCheck calls
        /// raised during it skip propagation.
        /// </summary>
        private void CheckChildren(TreeNode rootNode, bool isChecked)
        {
            //ošetření - aby se akce ve stromu nezavolala dvakrát
            priznak = false;

            // Recursing before setting a node means the deepest nodes get their state first.
            foreach (TreeNode node in rootNode.Nodes)
            {
                CheckChildren(node, isChecked);
                node.Checked = isChecked;
            }

            //ošetření - aby se akce ve stromu nezavolala dvakrát
            priznak = true;
        }

        //přizpůsobení funkčnosti TreeView (zaškrtnutí nadřazených a podřízených uzlů)
        private void treeView1_BeforeCheck(object sender, TreeViewEventArgs e)
        {
            // Attached to AfterCheck despite its name. It detaches itself so that changing parents
            // or children here does not call it again recursively. It is reattached at the end.
            treeView1.AfterCheck -= new TreeViewEventHandler(treeView1_BeforeCheck);
            if (priznak)
            {
                // Checking or unchecking a root applies the same state to its whole subtree.
                if (e.Node.Parent == null && e.Node.Checked == true)
                {
                    //zaškrnutý kořen 
                    CheckChildren(e.Node, true);
                }
                else if (e.Node.Parent == null && e.Node.Checked == false)
                {
                    //odškrtnutý kořen
                    CheckChildren(e.Node, false);
                }
                else if (e.Node.Nodes.Count == 0 && e.Node.Checked == true)
                {
                    //zaškrtnut node koncový uzel
                    //nahoru zaškrtnout
                    checkNahoru(true, e.Node);
                }
                else if (e.Node.Nodes.Count == 0 && e.Node.Checked == false)
                {
                    //odškrtnut jinak node - výše ve stromu
                    //nahoru odškrnout v případě že všechny uazly odškrtnuté akceptovat,
                    TreeNode nd = e.Node;
                    // Unchecking a leaf unchecks its parent only when all of that parent's
                    // children are unchecked. It then repeats one level higher and stops at the
                    // first level that still has a checked child.
                    do
                    {
                        // Stays true only when none of nd's siblings, nd included, is checked.
                        bool isChecked = true;
                        // nd.Parent exists on the first pass because roots are handled by the
                        // branches above; later passes are guarded by the loop condition.
                        foreach (TreeNode tn in nd.Parent.Nodes)
                        {
                            if (tn.Checked == true)
                            {
                                isChecked = false;
                                break;
                            }

                        }
                        if (isChecked == false)
                            break;

                        // Example: parent P with leaves L1 and L2. Unchecking L1 while L2 is
                        // checked stops here; unchecking L2 afterwards unchecks P and then tests
                        // P's siblings.
                        nd.Parent.Checked = false;
                        nd = nd.Parent;
                    } while (nd.Parent != null);
                }
            }

            treeView1.AfterCheck += new TreeViewEventHandler(treeView1_BeforeCheck);
        }

        //funkce zaškrtnout závislosti nahoru
        private void checkNahoru(bool isChecked, TreeNode e)
        {
            // Sets every ancestor on the path to the root, not just the direct parent.
            for (TreeNode nd = e; nd.Parent != null; nd = nd.Parent)
            {
                nd.Parent.Checked = isChecked;
            }
        }


        /// <summary>
        /// Whitespace-only text counts as empty, so a code of spaces keeps the button disabled.
        /// </summary>
        private void textBoxZnacka_TextChanged(object sender, EventArgs e)
        {
            // The create button is enabled only while the code holds non-blank text.
            if (textBoxZnacka.Text.Trim()=="")
            {
                bZmenit.Enabled = false;
            }
            else
            {
                bZmenit.Enabled = true;
            }
        }

        #region datetime picker - potřebné - omezení max. datumu

        private void box_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // The value before Delete or Backspace is saved so KeyDown can restore it. These keys
            // then cannot clear or shorten the issue date.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                // Saved before the picker handles the key, so KeyDown can restore the earlier
                // date.
                hodn = (DateTime)dateTimePickerDatumVypracovani.Value;

            }

        }

        //omezení kumulace akcí delete a back v datetimepickeru
        private void box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                // Puts back the saved value after Delete or Backspace, so these keys leave the
                // issue date unchanged.
                dateTimePickerDatumVypracovani.Value = hodn;

            }

        }

        #endregion

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// form release its own resources.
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
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxZnacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.textBoxNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.labelDodatek = new System.Windows.Forms.Label();
            this.dateTimePickerDatumVypracovani = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.dtPDatumSChvaleni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.lDatumschvaleni = new System.Windows.Forms.Label();
            this.labelDatum = new System.Windows.Forms.Label();
            this.labelTyp = new System.Windows.Forms.Label();
            this.comboBoxTyp = new System.Windows.Forms.ComboBox();
            this.checkBoxUzavren = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.labelVypracoval = new System.Windows.Forms.Label();
            this.ucAutoLookUp_Vypracoval = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonVse = new System.Windows.Forms.Button();
            this.buttonNic = new System.Windows.Forms.Button();
            this.buttonInverze = new System.Windows.Forms.Button();
            this.treeView1 = new AspeClient.SdileneCtrls.MT.TreeViewCheck();
            this.bZmenit = new System.Windows.Forms.Button();
            this.bStorno = new System.Windows.Forms.Button();
            this.chBZaverecneZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDatumVypracovani)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPDatumSChvaleni)).BeginInit();
            this.aspePanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(6, 20);
            this.label10.Margin = new System.Windows.Forms.Padding(0);
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, true);
            this.label10.Size = new System.Drawing.Size(50, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "Značka";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label10, "");
            // 
            // textBoxZnacka
            // 
            this.textBoxZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.textBoxZnacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxZnacka.EmptyORFull = true;
            this.textBoxZnacka.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.textBoxZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxZnacka.Location = new System.Drawing.Point(60, 12);
            this.textBoxZnacka.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxZnacka.MaxLength = 10;
            this.textBoxZnacka.Multiline = false;
            this.textBoxZnacka.Name = "textBoxZnacka";
            this.textBoxZnacka.Padding = new System.Windows.Forms.Padding(2);
            this.textBoxZnacka.PovinnePole = false;
            this.textBoxZnacka.ReadOnly = false;
            this.textBoxZnacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxZnacka, true);
            this.textBoxZnacka.Size = new System.Drawing.Size(177, 32);
            this.textBoxZnacka.TabIndex = 2;
            this.textBoxZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.textBoxZnacka, "");
            // 
            // textBoxNazev
            // 
            this.textBoxNazev.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.textBoxNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxNazev.EmptyORFull = true;
            this.textBoxNazev.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.textBoxNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxNazev.Location = new System.Drawing.Point(60, 52);
            this.textBoxNazev.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxNazev.MaxLength = 60;
            this.textBoxNazev.Multiline = false;
            this.textBoxNazev.Name = "textBoxNazev";
            this.textBoxNazev.Padding = new System.Windows.Forms.Padding(2);
            this.textBoxNazev.PovinnePole = false;
            this.textBoxNazev.ReadOnly = false;
            this.textBoxNazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxNazev, true);
            this.textBoxNazev.Size = new System.Drawing.Size(611, 32);
            this.textBoxNazev.TabIndex = 3;
            this.textBoxNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.textBoxNazev, "");
            // 
            // labelDodatek
            // 
            this.labelDodatek.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDodatek.Location = new System.Drawing.Point(12, 59);
            this.labelDodatek.Name = "labelDodatek";
            this.helpProvider.SetShowHelp(this.labelDodatek, true);
            this.labelDodatek.Size = new System.Drawing.Size(44, 13);
            this.labelDodatek.TabIndex = 4;
            this.labelDodatek.Text = "Název";
            this.labelDodatek.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.labelDodatek, "");
            // 
            // dateTimePickerDatumVypracovani
            // 
            this.dateTimePickerDatumVypracovani.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerDatumVypracovani.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePickerDatumVypracovani.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePickerDatumVypracovani.Checked = true;
            this.dateTimePickerDatumVypracovani.CustomFormat = null;
            this.dateTimePickerDatumVypracovani.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dateTimePickerDatumVypracovani.Location = new System.Drawing.Point(332, 20);
            this.dateTimePickerDatumVypracovani.Margin = new System.Windows.Forms.Padding(0);
            this.dateTimePickerDatumVypracovani.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerDatumVypracovani.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerDatumVypracovani.Name = "dateTimePickerDatumVypracovani";
            this.dateTimePickerDatumVypracovani.NullValue = " ";
            this.dateTimePickerDatumVypracovani.Padding = new System.Windows.Forms.Padding(1);
            this.dateTimePickerDatumVypracovani.PovinnePole = false;
            this.dateTimePickerDatumVypracovani.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dateTimePickerDatumVypracovani, true);
            this.dateTimePickerDatumVypracovani.Size = new System.Drawing.Size(120, 24);
            this.dateTimePickerDatumVypracovani.TabIndex = 14;
            this.toolTip.SetToolTipTitle(this.dateTimePickerDatumVypracovani, "");
            this.dateTimePickerDatumVypracovani.Value = new System.DateTime(2014, 7, 24, 0, 0, 0, 0);
            // 
            // dtPDatumSChvaleni
            // 
            this.dtPDatumSChvaleni.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtPDatumSChvaleni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtPDatumSChvaleni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtPDatumSChvaleni.Checked = true;
            this.dtPDatumSChvaleni.CustomFormat = null;
            this.dtPDatumSChvaleni.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dtPDatumSChvaleni.Location = new System.Drawing.Point(551, 20);
            this.dtPDatumSChvaleni.Margin = new System.Windows.Forms.Padding(0);
            this.dtPDatumSChvaleni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtPDatumSChvaleni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtPDatumSChvaleni.Name = "dtPDatumSChvaleni";
            this.dtPDatumSChvaleni.NullValue = " ";
            this.dtPDatumSChvaleni.Padding = new System.Windows.Forms.Padding(1);
            this.dtPDatumSChvaleni.PovinnePole = false;
            this.dtPDatumSChvaleni.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtPDatumSChvaleni, true);
            this.dtPDatumSChvaleni.Size = new System.Drawing.Size(120, 24);
            this.dtPDatumSChvaleni.TabIndex = 15;
            this.toolTip.SetToolTipTitle(this.dtPDatumSChvaleni, "");
            this.dtPDatumSChvaleni.Value = new System.DateTime(2011, 2, 17, 0, 0, 0, 0);
            // 
            // lDatumschvaleni
            // 
            this.lDatumschvaleni.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lDatumschvaleni.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lDatumschvaleni.Location = new System.Drawing.Point(460, 26);
            this.lDatumschvaleni.Name = "lDatumschvaleni";
            this.helpProvider.SetShowHelp(this.lDatumschvaleni, true);
            this.lDatumschvaleni.Size = new System.Drawing.Size(88, 13);
            this.lDatumschvaleni.TabIndex = 17;
            this.lDatumschvaleni.Text = "Schválení";
            this.lDatumschvaleni.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.lDatumschvaleni, "");
            // 
            // labelDatum
            // 
            this.labelDatum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDatum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDatum.Location = new System.Drawing.Point(241, 26);
            this.labelDatum.Name = "labelDatum";
            this.helpProvider.SetShowHelp(this.labelDatum, true);
            this.labelDatum.Size = new System.Drawing.Size(88, 13);
            this.labelDatum.TabIndex = 16;
            this.labelDatum.Text = "Vystavení";
            this.labelDatum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.labelDatum, "");
            // 
            // labelTyp
            // 
            this.labelTyp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTyp.Location = new System.Drawing.Point(15, 97);
            this.labelTyp.Name = "labelTyp";
            this.helpProvider.SetShowHelp(this.labelTyp, true);
            this.labelTyp.Size = new System.Drawing.Size(41, 13);
            this.labelTyp.TabIndex = 18;
            this.labelTyp.Text = "Typ";
            this.labelTyp.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip.SetToolTipTitle(this.labelTyp, "");
            // 
            // comboBoxTyp
            // 
            this.comboBoxTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTyp.ItemHeight = 13;
            this.comboBoxTyp.Items.AddRange(new object[] {
            "Návrh",
            "Interní",
            "Investorský"});
            this.comboBoxTyp.Location = new System.Drawing.Point(60, 92);
            this.comboBoxTyp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.comboBoxTyp.MaxDropDownItems = 3;
            this.comboBoxTyp.Name = "comboBoxTyp";
            this.helpProvider.SetShowHelp(this.comboBoxTyp, true);
            this.comboBoxTyp.Size = new System.Drawing.Size(150, 21);
            this.comboBoxTyp.TabIndex = 19;
            this.toolTip.SetToolTipTitle(this.comboBoxTyp, "");
            // 
            // checkBoxUzavren
            // 
            this.checkBoxUzavren.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxUzavren.AutoSize = true;
            this.checkBoxUzavren.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxUzavren.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxUzavren.Location = new System.Drawing.Point(340, 96);
            this.checkBoxUzavren.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.checkBoxUzavren.Name = "checkBoxUzavren";
            this.helpProvider.SetShowHelp(this.checkBoxUzavren, true);
            this.checkBoxUzavren.Size = new System.Drawing.Size(67, 17);
            this.checkBoxUzavren.TabIndex = 20;
            this.checkBoxUzavren.Text = "Uzavřen";
            this.checkBoxUzavren.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTipTitle(this.checkBoxUzavren, "");
            this.checkBoxUzavren.UseVisualStyleBackColor = false;
            // 
            // labelVypracoval
            // 
            this.labelVypracoval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVypracoval.AutoSize = true;
            this.labelVypracoval.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelVypracoval.Location = new System.Drawing.Point(418, 97);
            this.labelVypracoval.Name = "labelVypracoval";
            this.helpProvider.SetShowHelp(this.labelVypracoval, true);
            this.labelVypracoval.Size = new System.Drawing.Size(60, 13);
            this.labelVypracoval.TabIndex = 21;
            this.labelVypracoval.Text = "Vypracoval";
            this.labelVypracoval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.labelVypracoval, "");
            // 
            // ucAutoLookUp_Vypracoval
            // 
            this.ucAutoLookUp_Vypracoval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucAutoLookUp_Vypracoval.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_Vypracoval.ExpressionFilter = "";
            this.ucAutoLookUp_Vypracoval.FirstBoxWidth = 112;
            this.ucAutoLookUp_Vypracoval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ucAutoLookUp_Vypracoval.Location = new System.Drawing.Point(481, 93);
            this.ucAutoLookUp_Vypracoval.Margin = new System.Windows.Forms.Padding(0);
            this.ucAutoLookUp_Vypracoval.Name = "ucAutoLookUp_Vypracoval";
            this.ucAutoLookUp_Vypracoval.Padding = new System.Windows.Forms.Padding(1);
            this.ucAutoLookUp_Vypracoval.ReadOnly = false;
            this.ucAutoLookUp_Vypracoval.SecondTextBoxVisible = true;
            this.ucAutoLookUp_Vypracoval.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUp_Vypracoval, false);
            this.ucAutoLookUp_Vypracoval.Size = new System.Drawing.Size(190, 20);
            this.ucAutoLookUp_Vypracoval.TabIndex = 22;
            this.ucAutoLookUp_Vypracoval.Tag = "";
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_Vypracoval, "");
            this.ucAutoLookUp_Vypracoval.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.cisPracovnici;
            this.ucAutoLookUp_Vypracoval.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUp_Vypracoval_OnThreeDotButtonClick);
            // 
            // aspePanel1
            // 
            this.aspePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.panel1);
            this.aspePanel1.Controls.Add(this.treeView1);
            this.aspePanel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HeaderText = "Výběr objektů";
            this.aspePanel1.HomeLocation = new System.Drawing.Point(12, 124);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.aspePanel1.Location = new System.Drawing.Point(12, 124);
            this.aspePanel1.Name = "aspePanel1";
            this.aspePanel1.Padding = new System.Windows.Forms.Padding(1, 24, 1, 1);
            this.helpProvider.SetShowHelp(this.aspePanel1, true);
            this.aspePanel1.Size = new System.Drawing.Size(659, 301);
            this.aspePanel1.TabIndex = 23;
            this.toolTip.SetToolTipTitle(this.aspePanel1, "");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonVse);
            this.panel1.Controls.Add(this.buttonNic);
            this.panel1.Controls.Add(this.buttonInverze);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(1, 266);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, true);
            this.panel1.Size = new System.Drawing.Size(657, 34);
            this.panel1.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.panel1, "");
            // 
            // buttonVse
            // 
            this.buttonVse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonVse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonVse.Location = new System.Drawing.Point(11, 0);
            this.buttonVse.Name = "buttonVse";
            this.helpProvider.SetShowHelp(this.buttonVse, true);
            this.buttonVse.Size = new System.Drawing.Size(72, 23);
            this.buttonVse.TabIndex = 2;
            this.buttonVse.Text = "Vše";
            this.toolTip.SetToolTipTitle(this.buttonVse, "");
            this.buttonVse.Click += new System.EventHandler(this.buttonVse_Click);
            // 
            // buttonNic
            // 
            this.buttonNic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNic.Location = new System.Drawing.Point(91, 0);
            this.buttonNic.Name = "buttonNic";
            this.helpProvider.SetShowHelp(this.buttonNic, true);
            this.buttonNic.Size = new System.Drawing.Size(72, 23);
            this.buttonNic.TabIndex = 3;
            this.buttonNic.Text = "Nic";
            this.toolTip.SetToolTipTitle(this.buttonNic, "");
            this.buttonNic.Click += new System.EventHandler(this.buttonNic_Click);
            // 
            // buttonInverze
            // 
            this.buttonInverze.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonInverze.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonInverze.Location = new System.Drawing.Point(171, 0);
            this.buttonInverze.Name = "buttonInverze";
            this.helpProvider.SetShowHelp(this.buttonInverze, true);
            this.buttonInverze.Size = new System.Drawing.Size(72, 23);
            this.buttonInverze.TabIndex = 4;
            this.buttonInverze.Text = "Inverze";
            this.toolTip.SetToolTipTitle(this.buttonInverze, "");
            this.buttonInverze.Click += new System.EventHandler(this.buttonInverze_Click);
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.CheckBoxes = true;
            this.treeView1.HideSelection = false;
            this.treeView1.Indent = 17;
            this.treeView1.ItemHeight = 16;
            this.treeView1.Location = new System.Drawing.Point(9, 32);
            this.treeView1.Margin = new System.Windows.Forms.Padding(0);
            this.treeView1.Name = "treeView1";
            this.helpProvider.SetShowHelp(this.treeView1, true);
            this.treeView1.Size = new System.Drawing.Size(639, 229);
            this.treeView1.Sorted = true;
            this.treeView1.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.treeView1, "");
            // 
            // bZmenit
            // 
            this.bZmenit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bZmenit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bZmenit.Enabled = false;
            this.bZmenit.Location = new System.Drawing.Point(264, 431);
            this.bZmenit.Name = "bZmenit";
            this.bZmenit.Size = new System.Drawing.Size(75, 23);
            this.bZmenit.TabIndex = 24;
            this.bZmenit.Text = "Založit";
            this.toolTip.SetToolTipTitle(this.bZmenit, "");
            this.bZmenit.UseVisualStyleBackColor = true;
            this.bZmenit.Click += new System.EventHandler(this.bZmenit_Click);
            // 
            // bStorno
            // 
            this.bStorno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bStorno.Location = new System.Drawing.Point(345, 431);
            this.bStorno.Name = "bStorno";
            this.bStorno.Size = new System.Drawing.Size(75, 23);
            this.bStorno.TabIndex = 25;
            this.bStorno.Text = "Storno";
            this.toolTip.SetToolTipTitle(this.bStorno, "");
            this.bStorno.UseVisualStyleBackColor = true;
            this.bStorno.Click += new System.EventHandler(this.bStorno_Click);
            // 
            // chBZaverecneZBV
            // 
            this.chBZaverecneZBV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chBZaverecneZBV.AutoSize = true;
            this.chBZaverecneZBV.BackColor = System.Drawing.SystemColors.Control;
            this.chBZaverecneZBV.Checked = true;
            this.chBZaverecneZBV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBZaverecneZBV.Enabled = false;
            this.chBZaverecneZBV.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chBZaverecneZBV.Location = new System.Drawing.Point(227, 96);
            this.chBZaverecneZBV.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.chBZaverecneZBV.Name = "chBZaverecneZBV";
            this.helpProvider.SetShowHelp(this.chBZaverecneZBV, true);
            this.chBZaverecneZBV.Size = new System.Drawing.Size(102, 17);
            this.chBZaverecneZBV.TabIndex = 26;
            this.chBZaverecneZBV.Text = "Závěrečné ZBV";
            this.chBZaverecneZBV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTipTitle(this.chBZaverecneZBV, "");
            this.chBZaverecneZBV.UseVisualStyleBackColor = false;
            // 
            // frmDomerkaZBV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 466);
            this.Controls.Add(this.chBZaverecneZBV);
            this.Controls.Add(this.bStorno);
            this.Controls.Add(this.bZmenit);
            this.Controls.Add(this.aspePanel1);
            this.Controls.Add(this.ucAutoLookUp_Vypracoval);
            this.Controls.Add(this.labelVypracoval);
            this.Controls.Add(this.checkBoxUzavren);
            this.Controls.Add(this.comboBoxTyp);
            this.Controls.Add(this.labelTyp);
            this.Controls.Add(this.dateTimePickerDatumVypracovani);
            this.Controls.Add(this.dtPDatumSChvaleni);
            this.Controls.Add(this.lDatumschvaleni);
            this.Controls.Add(this.labelDatum);
            this.Controls.Add(this.labelDodatek);
            this.Controls.Add(this.textBoxNazev);
            this.Controls.Add(this.textBoxZnacka);
            this.Controls.Add(this.label10);
            this.MinimumSize = new System.Drawing.Size(699, 401);
            this.Name = "frmDomerkaZBV";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Závěrečné ZBV";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDatumVypracovani)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPDatumSChvaleni)).EndInit();
            this.aspePanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
