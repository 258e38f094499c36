/*
 * Builds a checkable, always-expanded tree of items from table 1 of GlobalObj.dsControlling: the
 * row with typ_pkv = 1 becomes a grey root, and each row's children are the rows whose k_predch
 * equals its kod. Init must run first, because VratVybranePKV, UlozPozici and
 * NastavPosledniZnamouPozici all start from Nodes[0]. UlozPozici copies the checked k_typ_pkv
 * codes into alKody, and NastavPosledniZnamouPozici later re-applies them, so it needs UlozPozici
 * to have run.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;


namespace AspeClient.modulVyrobniPlan.Controlling
{
    public partial class ucStromNC : UserControl
    {
        #region Konstruktory
        public ucStromNC()
        {
            InitializeComponent();
        }
        #endregion

        #region Metody
        public void Init()
        {
            tvStromNC.Nodes.Clear();
            // Without table 1, or without a row with typ_pkv = 1, the tree stays empty.
            if (GlobalObj.dsControlling != null && GlobalObj.dsControlling.Tables.Count > 1)
            {
                // Only the first matching row becomes the root.
                DataRow[] rows = GlobalObj.dsControlling.Tables[1].Select("typ_pkv = 1");
                if (rows.Length > 0)
                {
                    TreeNode tn = pridejNode(rows[0], null);
                    tn.ForeColor = System.Drawing.Color.DarkGray;
                    naplnStrom(rows[0], tn);
                    // Checking every direct child of the root selects the whole tree by default.
                    foreach (TreeNode nodeChild in tn.Nodes)
                    {
                        nodeChild.Checked = true;
                    }
                    tvStromNC.ExpandAll();
                }
            }
        }

        public void ClearData()
        {
            tvStromNC.Nodes.Clear();
            ilIkony.Images.Clear();
        }
       
        public System.Collections.ArrayList VratVybranePKV()
        {
            System.Collections.ArrayList kody = new System.Collections.ArrayList();
            // A checked node adds its own k_typ_pkv and its subtree is skipped; an unchecked node
            // is searched deeper. The root itself never adds a code. Example: child A is checked
            // and its child A1 is checked, child B is unchecked and its child B1 is checked; the
            // result is A, B1.
            naplnKody(ref kody, tvStromNC.Nodes[0]);
            return kody;
        }
        #endregion

        #region Pomocne metody
        #region UlozPozici
        public void UlozPozici()
        {
            alKody = new System.Collections.ArrayList();
            // Unlike VratVybranePKV, every checked node at any depth is recorded, so nested checks
            // can be restored exactly.
            naplnVsechnyKody(ref alKody, tvStromNC.Nodes[0]);

        }

        public void NastavPosledniZnamouPozici()
        {
            // Nodes whose code is in alKody become checked and all others unchecked.
            nastavZaskrtani(tvStromNC.Nodes[0]);
        }
        #endregion
       
        private void naplnStrom(System.Data.DataRow row, TreeNode parNode) 
        {
            DataRow[] rows = GlobalObj.dsControlling.Tables[1].Select(string.Format("k_predch = {0}", row["kod"]));
            foreach(DataRow rChild in rows)
            {
                TreeNode tn = pridejNode(rChild, parNode);
                
                naplnStrom(rChild, tn);
            }
        }

        private TreeNode pridejNode(System.Data.DataRow row, TreeNode parNode)
        {
            TreeNode tn = new TreeNode();
            // A non-string znacka or nazev, such as DBNull, becomes an empty part, giving text
            // like " - name".
            tn.Text = (string.Format("{0} - {1}", 
                (row["znacka"] is string ? row["znacka"].ToString().Trim() : string.Empty),
                (row["nazev"] is string ? row["nazev"].ToString().Trim() : string.Empty)));
            tn.Tag = row;
            // Images are cached in ilIkony under the icon number as a string, so each icon is
            // fetched and added once and then shared by every node that uses it.
            if (row["k_ikona"] is int)
            {
                int iImageInd = (int)row["k_ikona"];

                if (!ilIkony.Images.ContainsKey(iImageInd.ToString()))
                {
                    ilIkony.Images.Add(iImageInd.ToString(),  SdileneObjekty.VratImage(iImageInd));
                }
                tn.ImageIndex = ilIkony.Images.IndexOfKey(iImageInd.ToString());
                tn.SelectedImageIndex = tn.ImageIndex;
            }

            if (parNode == null)
            {
                tvStromNC.Nodes.Add(tn);
            }
            else
            {
                parNode.Nodes.Add(tn);
            }
            return tn;
        }

        private void naplnKody(ref System.Collections.ArrayList kody, TreeNode node)
        {
            foreach (TreeNode nd in node.Nodes)
            {
                if (nd.Checked)
                {
                    kody.Add((int)(nd.Tag as System.Data.DataRow)["k_typ_pkv"]);
                }
                else
                {
                    naplnKody(ref kody, nd);
                }
            }

        }

        private void naplnVsechnyKody(ref System.Collections.ArrayList kody, TreeNode node)
        {
            foreach (TreeNode nd in node.Nodes)
            {
                if (nd.Checked)
                {
                    kody.Add((int)(nd.Tag as System.Data.DataRow)["k_typ_pkv"]);
                }
                naplnVsechnyKody(ref kody, nd);
            }
        }



        private void nastavZaskrtani(TreeNode node)
        {
            foreach (TreeNode nd in node.Nodes)
            {
                // ArrayList.Contains compares with Equals, so the boxed int from the row matches
                // the boxed ints stored by naplnVsechnyKody.
                nd.Checked = alKody.Contains((int)(nd.Tag as System.Data.DataRow)["k_typ_pkv"]);
                nastavZaskrtani(nd);
            }

        }


        private void tvStromNC_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Collapsing is always refused, so together with ShowPlusMinus = false the tree stays
            // fully expanded.
            e.Cancel = true;
        }


        private void tvStromNC_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Only a node without a parent, which is the grey root, refuses check changes.
            e.Cancel = e.Node.Parent == null;
        }

        #endregion

    }
}
