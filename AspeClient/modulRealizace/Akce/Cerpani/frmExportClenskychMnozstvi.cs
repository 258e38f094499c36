/*
 * Shows a one-page wizard. In it the user checks building objects and ZBV nodes in a tree, ticks
 * association members in a grid, and enters a target path. On Finish it writes one export file for
 * each ticked member. The constructor copies the member table into dtSdruzeni, loads dsStrom from
 * the variant into treeView1 and checks every node. Check changes cascade through
 * treeView1_AfterCheck, and the bulk buttons and the ZBV radio handler mute that cascade through
 * _afterCheckBloked. On Finish, each ticked member gets its own request built from its grid row,
 * the two check boxes and the current tree state, and the returned bytes are written as unzipped
 * .xml or raw .8ip.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Crownwood.Magic.Controls;
using AspeClient.Tools;
using AspeServer.Interface;
using C1.Win.C1FlexGrid;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls;
using System.IO;
using AspeSdilene.Enums;
using AspeClient.modulCiselniky;
using AspeClient.modulRealizace.Controls;
using ICSharpCode.SharpZipLib.Zip;
using Font = System.Drawing.Font;

namespace AspeClient.modulRealizace.Akce.Cerpani
{
    /// <summary>
    /// Summary description for frmExportClenskychMnozstvi.
    /// </summary>
    public class frmExportClenskychMnozstvi : AspeBaseForm
    {
        /// <summary>
        /// Věty, které se mají při exportu použít, proložené ,
        /// </summary>
        private string kodyDod = "";

        /// <summary>
        /// Supplies the tree (vratStromExportZBV) and serves every export call. It is set in the
        /// constructor before nactiStrom reads from it.
        /// </summary>
        private IVarianta varianta;
        /// <summary>
        /// Pokud je nastaveno na true, tak nedojde k tomu, aby se manipulací se stromem zacyklilo volání této metody
        /// </summary>
        private bool _afterCheckBloked = false;
        /// <summary>
        /// kopie načteného stromu
        /// </summary>
        private DataSet dsStrom;
        /// <summary>
        /// Holds the kod, znacka and vyber columns and is bound to flexSdruzeni, so grid edits of
        /// vyber land here. NastavEnableFinishButton and the Finish handler read it.
        /// </summary>
        private DataTable dtSdruzeni;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        /// <summary>
        /// Its Checked value goes into bez_polozek_bez_mnozstvi on Finish, and checkBox2 goes into
        /// bez_polozek_s_mnozstvim_nula.
        /// </summary>
        private CheckBox checkBox1;
        private AspePanel aspePanelSkupiny;
        private AspeRadioButton rbBezZBV;
        private AspeRadioButton rbSeZBV;
        private AspePanel asPanelZatrideni;
        private ucAutoLookUpTextBox ucAutoLookUpSoubor;
        private System.Windows.Forms.Label label1;
        private AspePanel aspePanel1;
        private TreeView treeView1;
        private System.Windows.Forms.Button buttonInverze;
        private System.Windows.Forms.Button buttonVse;
        private System.Windows.Forms.Button buttonNic;
        private C1.Win.C1FlexGrid.C1FlexGrid flexSdruzeni;
        /// <summary>
        /// On Finish, its FilterIndex decides between .xml and .8ip, not the extension typed in the
        /// path. SaveFileDialog starts at FilterIndex 1, so a path typed without opening the dialog
        /// gives .xml.
        /// </summary>
        private SaveFileDialog saveFileDialogExportRozpoctu;
        private CheckBox checkBox2;

        /// <summary>
        /// Expects each row of sdruzeni to have kod, znacka and a boolean lidr. A DBNull lidr fails
        /// the bool cast below.
        /// </summary>
        public frmExportClenskychMnozstvi(IVarianta var, DataTable sdruzeni)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            varianta = var;



            // A new table rather than the caller's, so ticking members in the grid leaves sdruzeni
            // unchanged.
            dtSdruzeni = new DataTable();

            dtSdruzeni.Columns.Add("kod", typeof(int));
            dtSdruzeni.Columns.Add("znacka", typeof(string));            
            dtSdruzeni.Columns.Add("vyber", typeof(bool));
            
            foreach (DataRow dr in sdruzeni.Rows)
            {
                DataRow row = dtSdruzeni.NewRow();

                row["kod"] = dr["kod"];
                row["znacka"] = dr["znacka"];
                // zaskrtávací políčko checknuté při každém členovi kromě lídra
                if ((bool)dr["lidr"])
                {
                    row["vyber"] = false;
                }
                else
                {
                    row["vyber"] = true;                
                }
                dtSdruzeni.Rows.Add(row);
            }
            
            // Binding follows the row copy, so the grid shows every member from the start.
            NastavGridSdruzeni();

            nactiStrom();
            // Expanding after the whole tree is built makes every level visible for the initial
            // check pass.
            treeView1.ExpandAll();
            // po rozbalení stromu označ všechny objekty
            if (treeView1.Nodes.Count > 0)
            {
                treeView1.SelectedNode = treeView1.Nodes[0];
                // CheckAllNodes sets Checked directly with AfterCheck detached, so no ancestor
                // walk runs. Every root and every descendant ends up checked.
                CheckAllNodes(treeView1.Nodes);
            }

            // The Finish button depends on both the path text and the grid, so both the text box
            // and grid edits re-evaluate it.
            ucAutoLookUpSoubor.likeTextBox.TextChanged += new EventHandler(textBox1_TextChanged);

            // Disabled at start because the path is empty.
            wizardControl1.FinishButton.Enabled = false;
        }

        /// <summary>
        /// Only "znacka" (read-only) and "vyber" (editable) are shown. "kod" stays hidden but is
        /// used on export as the member code.
        /// </summary>
        private void NastavGridSdruzeni()
        {
            // After binding, the grid columns carry the data column names, which the switch below
            // matches.
            flexSdruzeni.DataSource = dtSdruzeni;

            foreach (Column col in flexSdruzeni.Cols)
            {
                switch (col.Name)
                {
                    case "znacka":
                        col.Visible = true;
                        col.Caption = StringResource.GetString("frmExpClenMnZnacka");
                        col.Width = 132;
                        col.AllowEditing = false;
                        // Copying the table type keeps znacka as text.
                        col.DataType = dtSdruzeni.Columns[col.Name].DataType;
                        break;
                    case "vyber":
                        col.Visible = true;
                        col.Caption = StringResource.GetString("frmExpClenMnExport");
                        col.Width = 50;
                        col.AllowEditing = true;
                        // With the bool type the grid shows vyber as a check box, and editing it
                        // changes the bound row.
                        col.DataType = dtSdruzeni.Columns[col.Name].DataType;
                        break;
                    default:
                        // kod stays bound but hidden, as does any other column.
                        col.Visible = false;
                        break;
                }
            }
        }


        /// <summary>
        /// Checks every node under nodes. The AfterCheck handler is detached for the duration so
        /// that each assignment does not trigger cascading; it is reattached afterwards.
        /// </summary>
        public void CheckAllNodes(TreeNodeCollection nodes)
        {
            //odebrání handleru, aby se neházelo za každým var node.Checked = val
            treeView1.AfterCheck -= new TreeViewEventHandler(treeView1_AfterCheck);

            // Only the given collection and its descendants are touched.
            foreach (TreeNode node in nodes)
            {
                node.Checked = true;
                CheckChildren(node, true);
            }

            //znovunavešení handleru
            treeView1.AfterCheck += new TreeViewEventHandler(treeView1_AfterCheck);
        }

        /// <summary>
        /// Children are checked before their parent, depth-first. AfterCheck is already detached by
        /// the caller.
        /// </summary>
        private void CheckChildren(TreeNode rootNode, bool isChecked)
        {
            // Recursion stops at leaves, whose Nodes collection is empty.
            foreach (TreeNode node in rootNode.Nodes)
            {
                CheckChildren(node, isChecked);
                node.Checked = isChecked;
            }
        }


        /// <summary>
        /// načte strom rozpočtu do tree view
        /// </summary>
        private void nactiStrom()
        {
            // Only Tables[0] is read. Its columns used here and later are uroven, znacka, nazev,
            // k_typ_uzlu, kod, k_predch and k_vety.
            dsStrom = varianta.vratStromExportZBV();
            if (dsStrom != null)
            {
                // Row 0 of the tree table is never shown; the first visible node is row 1 and the
                // loop starts at row 2. The table must have at least two rows, otherwise indexing
                // row 1 throws.
                int predchUroven = (int)dsStrom.Tables[0].Rows[1]["uroven"];
                // Node text is the trimmed znacka, " - ", then nazev, with DBNull in either giving
                // an empty part. Example: znacka "SO 01 " and a null nazev give "SO 01 - ".
                TreeNode pom = new TreeNode(
                    (dsStrom.Tables[0].Rows[1]["znacka"] != DBNull.Value ? ((string)dsStrom.Tables[0].Rows[1]["znacka"]).Trim() : "") 
                    + " - " + (dsStrom.Tables[0].Rows[1]["nazev"] != DBNull.Value ? (string)dsStrom.Tables[0].Rows[1]["nazev"] : ""));
                // Tag keeps the whole DataRow. The check handlers and the export read kod,
                // k_typ_uzlu and k_vety from it.
                pom.Tag = dsStrom.Tables[0].Rows[1];

                // pom is the current parent for the loop and starts at this first root.
                treeView1.Nodes.Add(pom);
                
            
                for (int i = 2; i < dsStrom.Tables[0].Rows.Count; i++)
                {
                    // pokud je uzel varianta, je třeba zajistit, aby měl jiný font pro lepší výběr
                    TreeNode node = new TreeNode(
                        (dsStrom.Tables[0].Rows[i]["znacka"] != DBNull.Value ? ((string)dsStrom.Tables[0].Rows[i]["znacka"]).Trim() : "")
                         + " - " + (dsStrom.Tables[0].Rows[i]["nazev"] != DBNull.Value ? (string)dsStrom.Tables[0].Rows[i]["nazev"] : ""));

                    // VARIANTA rows only differ in their italic font; both branches store the row
                    // in Tag the same way.
                    if ((TYP_UZLU)dsStrom.Tables[0].Rows[i]["k_typ_uzlu"] == TYP_UZLU.VARIANTA )
                    {
                        node.NodeFont = new Font(treeView1.Font.FontFamily, 8.25F, FontStyle.Italic);
                        node.Tag = dsStrom.Tables[0].Rows[i];
                    }
                    else
                    {
                        node.Tag = dsStrom.Tables[0].Rows[i];
                    }
                    // Rows come in depth-first order, and each row's "uroven" is compared with the
                    // level of the last row placed. Example: levels 1,2,3,2 give root, child,
                    // grandchild, then a second child under the root.
                    if ((int)dsStrom.Tables[0].Rows[i]["uroven"] > predchUroven)
                    {
                        pom.Nodes.Add(node);
                        predchUroven = (int)dsStrom.Tables[0].Rows[i]["uroven"];
                        // pom only moves down to the new node when the next row is deeper.
                        // Otherwise it stays the parent, so siblings at the same level are added
                        // beside this node.
                        if ((dsStrom.Tables[0].Rows.Count > i + 1 && (int)dsStrom.Tables[0].Rows[i + 1]["uroven"] > predchUroven))
                        {
                            pom = node;
                        }
                    }
                    else if ((int)dsStrom.Tables[0].Rows[i]["uroven"] == 1)
                    {
                        // The deeper-level test runs first, so a level-1 row lands here only when
                        // it is not deeper than the previous row, and it starts a new root.
                        treeView1.Nodes.Add(node);
                        predchUroven = (int)dsStrom.Tables[0].Rows[i]["uroven"];
                        // pom moves to the new root whatever the next row is, so a following
                        // level-2 row lands under it.
                        pom = node;
                    }
                    else if ((int)dsStrom.Tables[0].Rows[i]["uroven"] == predchUroven)
                    {
                        // A row at the same level as the last placed row becomes a sibling under
                        // the current parent.
                        pom.Nodes.Add(node);
                        if ((dsStrom.Tables[0].Rows.Count > i + 1 && (int)dsStrom.Tables[0].Rows[i + 1]["uroven"] > predchUroven))
                        {
                            pom = node;
                        }
                    }
                    else if ((int)dsStrom.Tables[0].Rows[i]["uroven"] < predchUroven)
                    {
                        // Walks up one parent per level until it reaches the depth of the current
                        // row. This relies on "uroven" rising by at most one between rows; a
                        // bigger jump leaves pom and predchUroven out of step.
                        do
                        {
                            // Example: pom is a level-2 node whose children sit at level 3, and
                            // the row is at level 2. One step lifts pom to the level-1 node and
                            // predchUroven to 2, and the loop stops.
                            pom = pom.Parent;
                            predchUroven--;
                        }
                        while ((int)dsStrom.Tables[0].Rows[i]["uroven"] < predchUroven);

                        // After the walk, pom is the node one level above the row's depth.
                        pom.Nodes.Add(node);
                        if ((dsStrom.Tables[0].Rows.Count > i + 1 && (int)dsStrom.Tables[0].Rows[i + 1]["uroven"] > predchUroven))
                        {
                            pom = node;
                        }
                    }
                }
            }
            else
            {
                // Reached only when the variant returns no data set at all. The user is told
                // before the form is cancelled.
                MessageBox.Show(AspeClient.modulAspe.StringResource.GetString("strNoData"), AspeClient.modulAspe.StringResource.GetString("strAspe"));
                // Closing is requested while the constructor is still running, before the form is
                // shown.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            // Close alone ends the dialog. No export request is made and no file is written.
            Close();
        }

        /// <summary>
        /// Sets every node, roots included, to checked, whatever its previous state.
        /// </summary>
        private void buttonVse_Click(object sender, EventArgs e)
        {
            // The flag suppresses the cascade in AfterCheck, since the whole tree is set
            // explicitly here.
            _afterCheckBloked = true;

            foreach (TreeNode nd in treeView1.Nodes)
            {
                nd.Checked = true;
                CheckUncheckSubNodes(nd.Nodes, true);
            }

            _afterCheckBloked = false;
        }

        /// <summary>
        /// Counterpart of buttonVse that clears every node.
        /// </summary>
        private void buttonNic_Click(object sender, EventArgs e)
        {
            _afterCheckBloked = true;

            foreach (TreeNode nd in treeView1.Nodes)
            {
                nd.Checked = false;
                CheckUncheckSubNodes(nd.Nodes, false);
            }

            _afterCheckBloked = false;
        }

        private void buttonInverze_Click(object sender, EventArgs e)
        {
            _afterCheckBloked = true;

            foreach (TreeNode nd in treeView1.Nodes)
            {
                // Each root's subtree follows the root's new state, so the subtree is not inverted
                // node by node.
                bool chck = !nd.Checked;

                // Example: a checked root whose subtree is partly unchecked ends fully unchecked.
                // An unchecked root ends with its whole subtree checked.
                nd.Checked = chck;
                CheckUncheckSubNodes(nd.Nodes, chck);
            }

            _afterCheckBloked = false;
        }

        /// <summary>
        /// Checking a node also checks all its ancestors and descendants, while unchecking clears
        /// only its descendants. The flag stops the programmatic changes from re-entering this
        /// handler.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Returns at once while a bulk button, the ZBV radio handler or this handler itself is
            // changing nodes.
            if (_afterCheckBloked)
                return;

            if (e.Node.Checked)
            {
                _afterCheckBloked = true;

                // Example: checking a grandchild also checks its parent and the root, and
                // everything below the grandchild. The parent's other children keep their state.
                AddParentNodes(e.Node);
                CheckUncheckSubNodes(e.Node.Nodes, true);

                _afterCheckBloked = false;
            }
            else
            {
                _afterCheckBloked = true;
                // Ancestors stay checked when a child is cleared, so a checked parent can have
                // unchecked children.
                CheckUncheckSubNodes(e.Node.Nodes, false);
                _afterCheckBloked = false;
            }
        }

        /// <summary>
        /// Walks up to the root, so a checked node is never left under an unchecked ancestor.
        /// </summary>
        private void AddParentNodes(TreeNode tn)
        {
            // Ancestors that are already checked are left alone, but the walk still continues up
            // past them to the root.
            for (TreeNode par = tn.Parent; par != null; par = par.Parent)
                if (!par.Checked)
                {
                    par.Checked = true;
                }
        }

        /// <summary>
        /// Sets val on every node below the given collection, depth-first and parent before
        /// children. The assignment is skipped where the value already matches.
        /// </summary>
        private void CheckUncheckSubNodes(TreeNodeCollection nodes, bool val)
        {
            foreach (TreeNode nd in nodes)
            {
                if (nd.Checked != val)
                {
                    nd.Checked = val;
                }

                // Recurses even when this node needed no change, since its descendants may differ
                // from it.
                CheckUncheckSubNodes(nd.Nodes, val);
            }
        }

        /// <summary>
        /// CheckedChanged fires both when this button becomes checked and when it is cleared.
        /// Picking rbBezZBV therefore also runs this handler, with rbSeZBV.Checked false.
        /// </summary>
        private void rbSeZBV_CheckedChanged(object sender, EventArgs e)
        {
            // Stops treeView1_AfterCheck from cascading while nodes are added with Checked = true
            // and while branches are removed.
            _afterCheckBloked = true;
            // iterace přes uzly TreeView podle toho jestli bude ZBV zobrazeno nebo ne
            foreach (TreeNode node in treeView1.Nodes)
            {
                // Change-order rows (type 17) are looked up by their "k_predch" link to the
                // building object. They are re-added as checked, italic children each time the
                // option is switched on, so the tree reflects the current choice.
                if (rbSeZBV.Checked && (TYP_UZLU)((DataRow)node.Tag)["k_typ_uzlu"] == TYP_UZLU.STAVBA
                    && dsStrom != null && dsStrom.Tables[0].Select("k_typ_uzlu = 17 and k_predch = " + ((DataRow)node.Tag)["kod"].ToString()).Length != 0)
                {
                    // The same Select runs once as the test above and once here to enumerate the
                    // rows. Each matching row becomes a new italic child of the root.
                    foreach (DataRow dr in dsStrom.Tables[0].Select("k_typ_uzlu = 17 and k_predch = " + ((DataRow)node.Tag)["kod"].ToString()))
                    {
                        TreeNode dod = new TreeNode(
                            (dr["znacka"] != DBNull.Value ? ((string)dr["znacka"]).Trim() : "")
                            + " - " + (dr["nazev"] != DBNull.Value ? (string)dr["nazev"] : ""));
                        dod.NodeFont = new Font(treeView1.Font.FontFamily, 8.25F, FontStyle.Italic);
                        dod.Tag = dr;
                        // The new node is checked while the flag is set, so AfterCheck does not
                        // run for it.
                        dod.Checked = true;
                        node.Nodes.Add(dod);
                    }
                }
                else
                {
                    // Every root other than a building object with matching rows goes through the
                    // recursive walk, and so does every root when the option is off.
                    NastavZBVVeStromu(node.Nodes);
                }
            }
            _afterCheckBloked = false;
        }

        /// <summary>
        /// Walks the nodes in the given collection and their children. With rbSeZBV checked, it
        /// attaches type-17 rows under STAVBA nodes that have them. With it cleared, it removes
        /// VARIANTA nodes.
        /// </summary>
        private void NastavZBVVeStromu(TreeNodeCollection nodes)
        {
            // iterace přes uzly TreeView
            TreeNode[] kopieUzlu = new TreeNode[nodes.Count];
            // The loop runs over a snapshot because node.Remove() below would otherwise change the
            // collection being enumerated, which throws.
            nodes.CopyTo(kopieUzlu, 0);
            foreach (TreeNode node in kopieUzlu)
            {
                if (node != null)
                {
                    if (rbSeZBV.Checked)
                    // pokud má být ZBV zobrazeno, vložit ho pod kalkulaci uzlu, který má s vybraným typem předchozí vazbu
                    {
                        if ((TYP_UZLU)((DataRow)node.Tag)["k_typ_uzlu"] == TYP_UZLU.STAVBA
                        && dsStrom != null && dsStrom.Tables[0].Select("k_typ_uzlu = 17 and k_predch = " + ((DataRow)node.Tag)["kod"].ToString()).Length != 0)
                        {
                            foreach (DataRow dr in dsStrom.Tables[0].Select("k_typ_uzlu = 17 and k_predch = " + ((DataRow)node.Tag)["kod"].ToString()))
                            {
                                TreeNode dod = new TreeNode(
                                    (dr["znacka"] != DBNull.Value ? ((string)dr["znacka"]).Trim() : "")
                                    + " - " + (dr["nazev"] != DBNull.Value ? (string)dr["nazev"] : ""));
                                dod.NodeFont = new Font(treeView1.Font.FontFamily, 8.25F, FontStyle.Italic);
                                dod.Tag = dr;
                                dod.Checked = true;
                                node.Nodes.Add(dod);
                            }
                            // Once change orders are attached to a building object, recursion into
                            // its children is skipped for this pass.
                            continue;
                        }
                    }
                    else
                    // nezobrazit ZBV - pokud se v uzlech vyskytuje Dodávka, smazat celou větev stromu
                    {
                        // Turning the option off removes each VARIANTA node, leaving its siblings,
                        // and then moves on without descending into it.
                        if ((TYP_UZLU)((DataRow)node.Tag)["k_typ_uzlu"] == TYP_UZLU.VARIANTA)
                        {
                            node.Remove();
                            continue;
                        }
                    }
                    // Reached for nodes that got no type-17 rows and were not removed. The walk
                    // goes on into their children.
                    NastavZBVVeStromu(node.Nodes);
                }
            }
        }

        private void ucAutoLookUpSoubor_OnThreeDotButtonClick(object sender)
        {
            // Only an OK copies the chosen name into the text box. That raises TextChanged and so
            // re-evaluates the Finish button.
            if (saveFileDialogExportRozpoctu.ShowDialog() ==
                System.Windows.Forms.DialogResult.OK)
            {
                ucAutoLookUpSoubor.likeTextBox.Text = saveFileDialogExportRozpoctu.FileName;
            }
        }

        /// <summary>
        /// Builds one request for each ticked member and writes its file. The tree is re-read for
        /// every member, so all files share one object selection and differ in kod_clena_sdruzeni
        /// and in name.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // Collects each written path, each followed by a newline, for the final summary.
            string jmenaSouboru = "";
            // export pouze pro členy vybrané v gridu
            foreach (DataRow dr in dtSdruzeni.Rows)
            {
                if ((bool)dr["vyber"])
                {
                    // nactiObjektyDoDatasetu writes into Tables[0], which is this objekty table
                    // because it is added first.
                    DataSet dsExp = new DataSet();
                    DataTable dt = dsExp.Tables.Add("objekty");
                    dt.Columns.Add("kodobjektu", typeof(int));
                    dt.Columns.Add("exportovat", typeof(bool));

                    // A single settings row carries all eleven columns, each filled below.
                    DataTable dtnastaveni = dsExp.Tables.Add("nastaveni");
                    dtnastaveni.Columns.Add("bez_cen", typeof(bool));
                    dtnastaveni.Columns.Add("jmeno_souboru", typeof(string));
                    dtnastaveni.Columns.Add("bez_zatrideni", typeof(bool));
                    dtnastaveni.Columns.Add("bez_kateg_dod", typeof(bool));
                    dtnastaveni.Columns.Add("vazba_ZP_FA", typeof(bool));
                    dtnastaveni.Columns.Add("bez_skupiny_dod", typeof(bool));
                    dtnastaveni.Columns.Add("bez_HistorieCEF", typeof(bool));
                    dtnastaveni.Columns.Add("kod_clena_sdruzeni", typeof(int));
                    dtnastaveni.Columns.Add("bez_polozek_bez_mnozstvi", typeof(bool));
                    dtnastaveni.Columns.Add("bez_polozek_s_mnozstvim_nula", typeof(bool));
                    dtnastaveni.Columns.Add("kody_dod_k_exp", typeof(string));

                    DataRow nst = dtnastaveni.NewRow();
                    // The row is added before its fields are set. Later assignments still reach
                    // the table because nst is that same row.
                    dtnastaveni.Rows.Add(nst);
                    nst["vazba_ZP_FA"] = true;
                    nst["bez_cen"] = false;
                    // The output name is the chosen directory plus the member's "znacka", an
                    // underscore and the chosen base name. Example: C:\x\exp.xml for member A1
                    // gives C:\x\A1_exp.xml. The file extension typed by the user is ignored.
                    nst["jmeno_souboru"] = Path.GetDirectoryName(ucAutoLookUpSoubor.likeTextBox.Text) +
                        "\\" + dr["znacka"].ToString().Trim() + "_" + Path.GetFileNameWithoutExtension(ucAutoLookUpSoubor.likeTextBox.Text) + ".xml";
                    // These four flags, like vazba_ZP_FA and bez_cen above, are fixed for this
                    // export and do not depend on any control.
                    nst["bez_zatrideni"] = true;
                    nst["bez_kateg_dod"] = true;
                    nst["bez_HistorieCEF"] = true;
                    nst["bez_skupiny_dod"] = true;
                    // kod comes from the hidden grid column and ties the request to the member of
                    // this row.
                    nst["kod_clena_sdruzeni"] = (int)dr["kod"];
                    nst["bez_polozek_bez_mnozstvi"] = checkBox1.Checked;
                    nst["bez_polozek_s_mnozstvim_nula"] = checkBox2.Checked;
                    
                    // kodyDod is a field that nactiObjektyDoDatasetu appends to, so it must be
                    // reset for each member. Otherwise one member's change-order codes would carry
                    // into the next file.
                    kodyDod = "";

                    // Every root is listed, checked or not, with its Checked state as exportovat.
                    foreach (TreeNode nd in treeView1.Nodes)
                    {
                        DataRow r = dt.NewRow();
                        // Root nodes are added here because nactiObjektyDoDatasetu only records
                        // the children of the node it is given.
                        r["kodobjektu"] = ((DataRow)nd.Tag)["kod"];
                        r["exportovat"] = nd.Checked;
                        dt.Rows.Add(r);
                        nactiObjektyDoDatasetu(nd, dsExp);
                    }
                    // Drops the trailing comma left by the append. Example: "12,15," becomes
                    // "12,15". An empty string stays empty, so no codes are sent.
                    if (kodyDod != "")
                    {
                        kodyDod = kodyDod.Substring(0, kodyDod.Length - 1);
                    }
                    nst["kody_dod_k_exp"] = kodyDod;

                    String chyba = String.Empty;
                
                    // FilterIndex 1 writes XML unpacked from the returned zip, and 2 writes the
                    // returned bytes unchanged as .8ip. Any other value writes nothing for this
                    // member.
                    switch (saveFileDialogExportRozpoctu.FilterIndex)
                    {
                        case 1:
                            {
                                // The same path as the one put into jmeno_souboru.
                                String jmenoSouboru = Path.GetDirectoryName(ucAutoLookUpSoubor.likeTextBox.Text) + "\\" + dr["znacka"].ToString().Trim() + "_" + Path.GetFileNameWithoutExtension(ucAutoLookUpSoubor.likeTextBox.Text) + ".xml";
                                // The server returns zipped data; only its first entry is unpacked
                                // into the .xml file.
                                byte[] bytes = varianta.ExportVratZabalenaData(dsExp, true, out chyba);


                                if (bytes != null && bytes.Length > 0)
                                {
                                    MemoryStream ds = new MemoryStream(bytes);

                                    // File.Create replaces any existing file with that name.
                                    FileStream fileStreamOut = File.Create(jmenoSouboru);

                                    odzipuj(ds, fileStreamOut);
                                    fileStreamOut.Close();
                                    ds.Close();

                                    // A path is recorded only after its file has been written.
                                    jmenaSouboru += jmenoSouboru + "\n";
                                }
                                else
                                {
                                    // The message reports one member's failure, and the loop then
                                    // goes on to the next member.
                                    MessageBox.Show(StringResource.GetString("frmExpClenMnExportErr"),
                                    "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            break;
                        case 2:
                            {//nejedna se sice o distribuci export 8IP, ale je povazovan za export
                                // Built like the .xml name, with the .8ip extension instead.
                                String cilJmenoSouboru = Path.GetDirectoryName(ucAutoLookUpSoubor.likeTextBox.Text) + "\\" + dr["znacka"].ToString().Trim()+ "_" + Path.GetFileNameWithoutExtension(ucAutoLookUpSoubor.likeTextBox.Text) + ".8ip";
                                byte[] bytes = varianta.ExportVratZabalenaData(dsExp, true, out chyba);
                                if (bytes != null && bytes.Length > 0)
                                {
                                    // The data length is passed as the buffer size, and the whole
                                    // array goes out in one Write.
                                    FileStream soubor = System.IO.File.Create(cilJmenoSouboru, bytes.Length);
                                    soubor.Write(bytes, 0, bytes.Length);
                                    soubor.Close();

                                    jmenaSouboru += cilJmenoSouboru + "\n";
                                }
                                else
                                {

                                    MessageBox.Show(StringResource.GetString("frmExpClenMnExportErr"),
                                    "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            break;
                        default:
                            break;
                 
                    }
                }
            }
            // The summary message is always shown, even when every member failed or none was
            // exported, in which case the file list is empty.
            MessageBox.Show(String.Format(StringResource.GetString("frmExpClenMnExportOK"), jmenaSouboru),
            "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);



            this.Cursor = Cursors.Default;
            // Setting DialogResult on a modal form closes it, so the form ends after the summary.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Recurses through the tree below nd. Building objects (STAVBA) become rows in table 0
        /// with their check state. Checked VARIANTA nodes append "k_vety" and a comma to kodyDod.
        /// Other types are only descended into.
        /// </summary>
        private void nactiObjektyDoDatasetu(TreeNode nd, DataSet ds)
        {
            foreach (TreeNode subNode in nd.Nodes)
            {
                if ((TYP_UZLU)((DataRow)subNode.Tag)["k_typ_uzlu"] == TYP_UZLU.STAVBA)
                {
                    DataRow r = ds.Tables[0].NewRow();
                    r["kodobjektu"] = ((DataRow)subNode.Tag)["kod"];
                    r["exportovat"] = subNode.Checked;
                    ds.Tables[0].Rows.Add(r);
                }
                else // jedná se o dodávku
                {
                    // An unchecked VARIANTA node adds no code, but its children are still visited
                    // below.
                    if ((TYP_UZLU)((DataRow)subNode.Tag)["k_typ_uzlu"] == TYP_UZLU.VARIANTA && subNode.Checked)
                    {
                        kodyDod = kodyDod + ((DataRow)subNode.Tag)["k_vety"].ToString() + ",";
                    }
                }

                // Runs for every node type, so a STAVBA below another STAVBA still gets its own
                // row.
                nactiObjektyDoDatasetu(subNode, ds);
            }
        }

        /// <summary>
        /// Odzipuje data.
        /// </summary>
        /// <param name="ms1">Vstupní proud.</param>
        /// <param name="ms2">Výstupní proud</param>
        private bool odzipuj(Stream ms1, Stream ms2)
        {
            // Rewinds so reading starts at the start of the archive, wherever ms1 was positioned.
            ms1.Seek(0, SeekOrigin.Begin);

            // ms2 is not closed here; the caller closes it after this returns.
            using (ZipInputStream zip = new ZipInputStream(ms1))
            {
                //minimum size
                int size = 2048;
                // data is the reusable read buffer, and size holds how many bytes each read
                // filled.
                byte[] data = new byte[2048];

                // Positions the stream on the first entry; any further entries are never read.
                zip.GetNextEntry();

                while (true)
                {
                    // Read returns the count of decompressed bytes placed in data, and 0 once the
                    // entry is exhausted.
                    size = zip.Read(data, 0, data.Length);

                    if (size > 0)
                    {
                        // Only size bytes are written, so a short last read is not padded.
                        // Example: a 5000-byte entry can read as 2048, 2048, 904, then 0.
                        ms2.Write(data, 0, size);
                    }
                    else
                    {
                        break;
                    }
                }

                // Returns true whenever no exception occurs, so the value does not report a
                // failure.
                return true;
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Runs for typed text and for a name set from the save dialog.
            NastavEnableFinishButton();
        }

        private void flexSdruzeni_AfterEdit(object sender, RowColEventArgs e)
        {
            // Runs after each grid edit. Only vyber is editable, so this tracks changes to the
            // member selection.
            NastavEnableFinishButton();
        }

        /// <summary>
        /// Finish is enabled only when a path is entered and at least one member has "vyber" set.
        /// </summary>
        private void NastavEnableFinishButton()
        {
            // The text is only tested for being non-empty. The path itself is not checked here.
            if (ucAutoLookUpSoubor.likeTextBox.Text != "")
            {
                foreach (DataRow dr in dtSdruzeni.Rows)
                {                   
                    // The first ticked member is enough to enable Finish, so the loop returns
                    // there.
                    if ((bool)dr["vyber"])
                    {
                        wizardControl1.FinishButton.Enabled = true;
                        return;
                    }
                }
            }
            // Reached when the path is empty or no member is ticked.
            wizardControl1.FinishButton.Enabled = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // The base class disposes the controls and the form itself.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportClenskychMnozstvi));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.aspePanelSkupiny = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbBezZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbSeZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelZatrideni = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.flexSdruzeni = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.ucAutoLookUpSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.buttonInverze = new System.Windows.Forms.Button();
            this.buttonVse = new System.Windows.Forms.Button();
            this.buttonNic = new System.Windows.Forms.Button();
            this.saveFileDialogExportRozpoctu = new System.Windows.Forms.SaveFileDialog();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.aspePanelSkupiny.SuspendLayout();
            this.asPanelZatrideni.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexSdruzeni)).BeginInit();
            this.aspePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardControl1.ButtonCancelText = "Storno";
            this.wizardControl1.ButtonFinishText = "Dokončit";
            this.wizardControl1.Location = new System.Drawing.Point(0, -78);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.SelectedIndex = 0;
            this.wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.helpProvider.SetShowHelp(this.wizardControl1, false);
            this.wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.Size = new System.Drawing.Size(779, 619);

            this.wizardControl1.TabIndex = 1;
            this.wizardControl1.Title = "";
            this.toolTip.SetToolTipTitle(this.wizardControl1, "");
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1});
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            // 
            // wizardPage1
            // 
            this.wizardPage1.CaptionTitle = "(Page Title)";
            this.wizardPage1.Controls.Add(this.checkBox2);
            this.wizardPage1.Controls.Add(this.checkBox1);
            this.wizardPage1.Controls.Add(this.aspePanelSkupiny);
            this.wizardPage1.Controls.Add(this.asPanelZatrideni);
            this.wizardPage1.Controls.Add(this.ucAutoLookUpSoubor);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.Controls.Add(this.aspePanel1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Location = new System.Drawing.Point(0, 0);
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size =
                new System.Drawing.Size(779, 490);
            this.wizardPage1.SubTitle = "(Page Description not defined)";
            this.wizardPage1.TabIndex = 3;
            this.toolTip.SetToolTipTitle(this.wizardPage1, "");
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.checkBox1.Location = new System.Drawing.Point(575, 292);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(192, 38);
            this.checkBox1.TabIndex = 23;
            this.checkBox1.Text = "Neexportovat položky, objekty bez rozdělených množství";
            this.toolTip.SetToolTipTitle(this.checkBox1, "");
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // aspePanelSkupiny
            // 
            this.aspePanelSkupiny.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.aspePanelSkupiny.BackColor = System.Drawing.Color.White;
            this.aspePanelSkupiny.Controls.Add(this.rbBezZBV);
            this.aspePanelSkupiny.Controls.Add(this.rbSeZBV);
            this.aspePanelSkupiny.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspePanelSkupiny.HeaderHeight = 24;
            this.aspePanelSkupiny.HeaderText = "ZBV";
            this.aspePanelSkupiny.HomeLocation = new System.Drawing.Point(575, 194);
            this.aspePanelSkupiny.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Native;
            this.aspePanelSkupiny.Location = new System.Drawing.Point(575, 194);
            this.aspePanelSkupiny.Name = "aspePanelSkupiny";
            this.helpProvider.SetShowHelp(this.aspePanelSkupiny, true);
            this.aspePanelSkupiny.Size = new System.Drawing.Size(192, 91);
            this.aspePanelSkupiny.TabIndex = 22;
            this.aspePanelSkupiny.Text = "Kategorie pol. dod";
            this.toolTip.SetToolTipTitle(this.aspePanelSkupiny, "");
            // 
            // rbBezZBV
            // 
            this.rbBezZBV.AutoSize = true;
            this.rbBezZBV.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbBezZBV.Location = new System.Drawing.Point(12, 59);
            this.rbBezZBV.Name = "rbBezZBV";
            this.helpProvider.SetShowHelp(this.rbBezZBV, true);
            this.rbBezZBV.Size = new System.Drawing.Size(67, 19);
            this.rbBezZBV.TabIndex = 1;
            this.rbBezZBV.Text = "bez ZBV";
            this.toolTip.SetToolTipTitle(this.rbBezZBV, "");
            this.rbBezZBV.UseVisualStyleBackColor = true;
            // 
            // rbSeZBV                                                   
            // 
            this.rbSeZBV.AutoSize = true;
            this.rbSeZBV.Checked = true;
            this.rbSeZBV.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbSeZBV.Location = new System.Drawing.Point(12, 36);
            this.rbSeZBV.Name = "rbSeZBV";
            this.helpProvider.SetShowHelp(this.rbSeZBV, true);
            this.rbSeZBV.Size = new System.Drawing.Size(84, 19);
            this.rbSeZBV.TabIndex = 0;
            this.rbSeZBV.TabStop = true;
            this.rbSeZBV.Text = "včetně ZBV";
            this.toolTip.SetToolTipTitle(this.rbSeZBV, "");
            this.rbSeZBV.UseVisualStyleBackColor = true;
            this.rbSeZBV.CheckedChanged += new System.EventHandler(this.rbSeZBV_CheckedChanged);
            // 
            // asPanelZatrideni
            // 
            this.asPanelZatrideni.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.asPanelZatrideni.BackColor = System.Drawing.Color.White;
            this.asPanelZatrideni.Controls.Add(this.flexSdruzeni);
            this.asPanelZatrideni.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelZatrideni.HeaderHeight = 24;
            this.asPanelZatrideni.HeaderText = "Export pro člena sdružení";
            this.asPanelZatrideni.HomeLocation = new System.Drawing.Point(575, 12);
            this.asPanelZatrideni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Native;
            this.asPanelZatrideni.Location = new System.Drawing.Point(575, 12);
            this.asPanelZatrideni.Name = "asPanelZatrideni";
            this.helpProvider.SetShowHelp(this.asPanelZatrideni, true);
            this.asPanelZatrideni.Size = new System.Drawing.Size(192, 169);
            this.asPanelZatrideni.TabIndex = 16;
            this.asPanelZatrideni.Text = "Zatřídění";
            this.toolTip.SetToolTipTitle(this.asPanelZatrideni, "");
            // 
            // flexSdruzeni
            // 
            this.flexSdruzeni.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flexSdruzeni.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.flexSdruzeni.AutoResize = false;
            this.flexSdruzeni.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
            this.flexSdruzeni.BackColor = System.Drawing.SystemColors.Window;
            this.flexSdruzeni.ColumnInfo = "1,1,0,0,0,100,Columns:0{Width:18;}\t";
            this.flexSdruzeni.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.flexSdruzeni.Location = new System.Drawing.Point(3, 25);
            this.flexSdruzeni.Name = "flexSdruzeni";
            this.flexSdruzeni.Rows.Count = 1;
            this.flexSdruzeni.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.helpProvider.SetShowHelp(this.flexSdruzeni, false);
            this.flexSdruzeni.Size = new System.Drawing.Size(186, 141);
            this.flexSdruzeni.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexSdruzeni.Styles"));
            this.flexSdruzeni.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.flexSdruzeni, "");
            this.flexSdruzeni.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexSdruzeni_AfterEdit);
            // 
            // ucAutoLookUpSoubor
            // 
            this.ucAutoLookUpSoubor.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.ucAutoLookUpSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpSoubor.ExpressionFilter = "";
            this.ucAutoLookUpSoubor.FirstBoxWidth = 112;
            this.ucAutoLookUpSoubor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ucAutoLookUpSoubor.Location = new System.Drawing.Point(107, 451);
            this.ucAutoLookUpSoubor.Name = "ucAutoLookUpSoubor";
            this.ucAutoLookUpSoubor.Padding = new System.Windows.Forms.Padding(1);
            this.ucAutoLookUpSoubor.ReadOnly = false;
            this.ucAutoLookUpSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookUpSoubor.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM(IS" +
                "NULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpSoubor, false);
            this.ucAutoLookUpSoubor.Size = new System.Drawing.Size(468, 20);
            this.ucAutoLookUpSoubor.TabIndex = 15;
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpSoubor, "");
            this.ucAutoLookUpSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.DOD;
            this.ucAutoLookUpSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpSoubor_OnThreeDotButtonClick);
            // 
            // label1
            // 
            this.label1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(3, 450);
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, false);
            this.label1.Size = new System.Drawing.Size(98, 20);
            this.label1.TabIndex = 13;
            this.label1.Text = "Cesta k souboru";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label1, "");
            // 
            // aspePanel1
            // 
            this.aspePanel1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.treeView1);
            this.aspePanel1.Controls.Add(this.buttonInverze);
            this.aspePanel1.Controls.Add(this.buttonVse);
            this.aspePanel1.Controls.Add(this.buttonNic);
            this.aspePanel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HeaderText = "Exportovat objekty / ZBV";
            this.aspePanel1.HomeLocation = new System.Drawing.Point(12, 12);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Native;
            this.aspePanel1.Location = new System.Drawing.Point(12, 12);
            this.aspePanel1.Name = "aspePanel1";
            this.aspePanel1.Padding = new System.Windows.Forms.Padding(1, 35, 1, 40);
            this.helpProvider.SetShowHelp(this.aspePanel1, true);
            this.aspePanel1.Size = new System.Drawing.Size(552, 419);
            this.aspePanel1.TabIndex = 14;
            this.toolTip.SetToolTipTitle(this.aspePanel1, "");
            // 
            // treeView1
            // 
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.CheckBoxes = true;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Indent = 19;
            this.treeView1.ItemHeight = 16;
            this.treeView1.Location = new System.Drawing.Point(1, 35);
            this.treeView1.Name = "treeView1";
            this.helpProvider.SetShowHelp(this.treeView1, false);
            this.treeView1.Size = new System.Drawing.Size(550, 344);
            this.treeView1.Sorted = true;
            this.treeView1.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.treeView1, "");
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // buttonInverze
            // 
            this.buttonInverze.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.buttonInverze.BackColor = System.Drawing.Color.Transparent;
            this.buttonInverze.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonInverze.Location = new System.Drawing.Point(326, 388);
            this.buttonInverze.Name = "buttonInverze";
            this.helpProvider.SetShowHelp(this.buttonInverze, false);
            this.buttonInverze.Size = new System.Drawing.Size(72, 23);
            this.buttonInverze.TabIndex = 4;
            this.buttonInverze.Text = "Inverze";
            this.toolTip.SetToolTipTitle(this.buttonInverze, "");
            this.buttonInverze.UseVisualStyleBackColor = false;
            this.buttonInverze.Click += new System.EventHandler(this.buttonInverze_Click);
            // 
            // buttonVse
            // 
            this.buttonVse.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.buttonVse.BackColor = System.Drawing.Color.Transparent;
            this.buttonVse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonVse.Location = new System.Drawing.Point(166, 388);
            this.buttonVse.Name = "buttonVse";
            this.helpProvider.SetShowHelp(this.buttonVse, false);
            this.buttonVse.Size = new System.Drawing.Size(72, 23);
            this.buttonVse.TabIndex = 2;
            this.buttonVse.Text = "Vše";
            this.toolTip.SetToolTipTitle(this.buttonVse, "");
            this.buttonVse.UseVisualStyleBackColor = false;
            this.buttonVse.Click += new System.EventHandler(this.buttonVse_Click);
            // 
            // buttonNic
            // 
            this.buttonNic.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.buttonNic.BackColor = System.Drawing.Color.Transparent;
            this.buttonNic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNic.Location = new System.Drawing.Point(246, 388);
            this.buttonNic.Name = "buttonNic";
            this.helpProvider.SetShowHelp(this.buttonNic, false);
            this.buttonNic.Size = new System.Drawing.Size(72, 23);
            this.buttonNic.TabIndex = 3;
            this.buttonNic.Text = "Nic";
            this.toolTip.SetToolTipTitle(this.buttonNic, "");
            this.buttonNic.UseVisualStyleBackColor = false;
            this.buttonNic.Click += new System.EventHandler(this.buttonNic_Click);
            // 
            // saveFileDialogExportRozpoctu
            //             
            this.saveFileDialogExportRozpoctu.DefaultExt = "xml";
            this.saveFileDialogExportRozpoctu.Filter = "přenos varianty (*.xml)|*.xml|přenos varianty (*.8ip)|*.8ip";
            // 
            // checkBox2
            // 
            this.checkBox2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.checkBox2.Location = new System.Drawing.Point(575, 336);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(192, 38);
            this.checkBox2.TabIndex = 24;
            this.checkBox2.Text = "Neexportovat položky, objekty s rozděleným množstvím = 0";
            this.toolTip.SetToolTipTitle(this.checkBox2, "");
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // frmExportClenskychMnozstvi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 541);
            this.Controls.Add(this.wizardControl1);
            this.MinimumSize = new System.Drawing.Size(695, 505);
            this.Name = "frmExportClenskychMnozstvi";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Export rozdělených množství členům sdružení";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.aspePanelSkupiny.ResumeLayout(false);
            this.aspePanelSkupiny.PerformLayout();
            this.asPanelZatrideni.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexSdruzeni)).EndInit();
            this.aspePanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
