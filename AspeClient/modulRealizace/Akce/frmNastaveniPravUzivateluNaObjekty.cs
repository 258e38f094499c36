/*
 * Shows a checkbox tree of one variant's objects so a user's access to each can be edited, then
 * saves the result through ImodulRealizace. InitPrava loads the rows from the server and builds
 * the tree, and each child node carries a copied row in dsTreeView. Check changes are written into
 * those rows. Checking or unchecking a node cascades to its whole subtree, and checking also marks
 * every ancestor. Three fields keep that cascade from re-entering itself. On confirm, the user's
 * rights are deleted and the edited rows may be written back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using C1.Win.C1FlexGrid;
using AspeServer.Interface;
using AspeClient.modulAspe.Akce;

namespace AspeClient.modulRealizace.Akce
{
    public partial class frmNastaveniPravUzivateluNaObjekty : AspeBaseForm
    {
        /// <summary>
        /// BylCheck is true only while a cascade runs, so BeforeCheck lets it change gray nodes.
        /// tnTemp is the node the user clicked, and JdemeNahoru is true while ancestors are being
        /// checked.
        /// </summary>
        int kodUzivatele;
        int kodVariantyStrom;
        ImodulRealizace MR;
        DataSet dsStrom;
        DataSet dsTreeView;
        bool BylCheck = false;
        TreeNode tnTemp = null;
        Boolean JdemeNahoru = false;
        public frmNastaveniPravUzivateluNaObjekty()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before the form is used, because button2_Click relies on MR and
        /// dsTreeView.
        /// </summary>
        public void InitPrava(int _kodUzivatele, int _kod_Varianty_strom, ImodulRealizace _MR)
        {
            kodUzivatele = _kodUzivatele;
            kodVariantyStrom = _kod_Varianty_strom;
            MR = _MR;
            dsStrom = _MR.VratStromZPPravaObjektu(_kod_Varianty_strom, kodUzivatele);
            NactiStromPrav(dsStrom);
        }
    

        private void NactiStromPrav(DataSet dsStrom)
        {
            // Clone copies only the schema, so dsTreeView holds just the rows imported below.
            dsTreeView = dsStrom.Clone();
            tVObjekty.Nodes.Clear();
            TreeNode tn = new TreeNode(dsStrom.Tables[0].Rows[0]["znacka"].ToString().Trim() +
                                       "-" + dsStrom.Tables[0].Rows[0]["nazev"].ToString().Trim());
            tVObjekty.Nodes.Add(tn);
            // The root's Tag is a bool rather than a DataRow, which is why each write to jsouPrava
            // skips the root.
            tn.Tag = true;
            tn.Checked = true;
            NactiObjekty(kodVariantyStrom, tn);
            tVObjekty.ExpandAll();
        }

        private void NactiObjekty(int kod_predch, TreeNode tn)
        {
            // Builds the tree depth-first: the children of kod_predch are the rows whose
            // kod_predch equals it, and each child's own kod_etapy_Strom becomes the parent code
            // for the next level.
            DataRow[] dr = dsStrom.Tables[0].Select("kod_predch=" + kod_predch);
            foreach (DataRow r in dr)
            {
                TreeNode tn_d = new TreeNode(r["znacka"].ToString().Trim() + "-" + r["nazev"].ToString().Trim());

                tn_d.ForeColor = Color.Black;

                // A node starts checked when either JsouPrava or pristup is true.
                if (Convert.ToBoolean(r["JsouPrava"]))
                {
                    tn_d.Checked = true;
                }
                else
                {
                    if (Convert.ToBoolean(r["pristup"]))
                    {
                        tn_d.Checked = true;
                    }
                    else
                    {
                        tn_d.Checked = false;
                    }
                }

                if (Convert.ToBoolean(r["NadrZP"]))
                {
                    tn_d.ForeColor = Color.Gray;
                }

                dsTreeView.Tables[0].ImportRow(r);
                // The node is tagged with the imported copy, so edits change dsTreeView and leave
                // dsStrom as loaded.
                tn_d.Tag = dsTreeView.Tables[0].Rows[dsTreeView.Tables[0].Rows.Count-1];
                tn.Nodes.Add(tn_d);
                NactiObjekty(Convert.ToInt32(r["kod_etapy_Strom"]), tn_d);
            }
        }

        private void tVObjekty_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Gray nodes can't be toggled directly and change only as part of a cascade from
            // another node.
            if (e.Node.ForeColor == Color.Gray && ((BylCheck == false)))
            {
                e.Cancel = true;
            }
        }

        private void NastavCheck(TreeNode tn, Boolean check)
        {
            foreach (TreeNode tn_s in tn.Nodes)
            {
                tn_s.Checked = check;
                // Each descendant's Checked change raises AfterCheck again, which also cascades
                // below it.
                if (tn_s != tVObjekty.Nodes[0])
                {
                    ((DataRow)tn_s.Tag)["jsouPrava"] = check;
                }
                
                NastavCheck(tn_s, check);

            }
        }

        private void tVObjekty_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Stops the upward pass from cascading back down, so checking a leaf checks its parent
            // chain but not its siblings.
            if (JdemeNahoru)
            {
                return;
            }

            if (e.Node != tVObjekty.Nodes[0])
            {
                ((DataRow)e.Node.Tag)["jsouPrava"] = e.Node.Checked;
            }
            if (tnTemp == null)
            {
                BylCheck = true;
                tnTemp = e.Node;
                this.Cursor = Cursors.WaitCursor;
            }
            



            NastavCheck(e.Node, e.Node.Checked);

            // Only the clicked node's handler gets here, after its whole subtree has been set.
            if (tnTemp == e.Node)
            {
                BylCheck = false;
                tnTemp = null;
                if (e.Node.Checked)
                {
                    JdemeNahoru = true;
                    TreeNode tn_p = e.Node;
                    while (tn_p.Parent != null)
                    {
                        tn_p = tn_p.Parent;
                        if (!tn_p.Checked)
                        {
                            tn_p.Checked = true;
                            if (tn_p.Parent != null)
                                ((DataRow)tn_p.Tag)["jsouPrava"] = true;
                        }
                    }
                    JdemeNahoru = false;
                }

                this.Cursor = Cursors.Default;
            }

        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            MR.SmazDataPravaUzivatele(kodVariantyStrom, kodUzivatele);
            // The user's rights have just been deleted, and they are rewritten only when
            // dsTreeView has at least one row with jsouPrava 1 and one with 0.
            if (dsTreeView.Tables[0].Select("jsouPrava=1").Length == 0 
                || dsTreeView.Tables[0].Select("jsouPrava=0").Length == 0)
            {
            }
            else
            {
                MR.ZapisPravaObjektu(dsTreeView, kodUzivatele);
            }
            Close();
        }
    }
}
