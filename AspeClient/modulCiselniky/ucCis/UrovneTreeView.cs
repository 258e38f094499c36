/*
 * Builds a category tree from an in-memory DataSet whose first table holds kod, znacka, nazev,
 * k_predch, k_ikona and naslednik. Top-level rows are loaded at once, optionally under a synthetic
 * root with kod -2. Deeper levels are created on expand from the same DataSet, with no new query.
 * NodeLocator reopens a record by walking k_predch upward and expanding each ancestor in turn.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.CombaPKVaSR; 


 

namespace AspeClient.modulCiselniky.ucCis
{
	/// <summary>
	/// Summary description for UrovneTreeView.
	/// </summary>
	public class UrovneTreeView : TreeViewDL
	{

        public UrovneTreeView()
        {
            Dock = DockStyle.Fill;
            FullRowSelect = true;
            HideSelection = false;
        }

        DataSet ds;

        
        private bool m_IgnoreSelectEventsFlag = false;
        /// <summary>
        /// One-shot flag read and cleared by pgsCisKategorie.treeView1_BeforeSelect to skip its
        /// prompt for a programmatic selection.
        /// </summary>
        public bool IgnoreSelectEventsFlag
        {
            get { return m_IgnoreSelectEventsFlag; }
            set { m_IgnoreSelectEventsFlag = value; }
        }

        public void VytvorTreeView(DataSet Data)
        {
            ds = Data;

            BeginUpdate();
            Nodes.Clear();

			// With StableRoot, the top-level rows are built eagerly under the root with kod -2,
			// which NodeLocator.Hledej3 expects as Nodes[0].
			if(m_StableRoot)
			{
				MyTreeNode Root = new MyTreeNode("",StringResource.GetString("strCategory3"),-2,null,(int) ETreeNodeImage.CloseFolder);
				Nodes.Add(Root);
				VytvorPodvetve(0,Root);
			}
			else
				VytvorPodvetve(0,null);

			EndUpdate();
		}

        /// <summary>
        /// Probehne refresh stromu s vybranym rootem
        /// </summary>
        /// <param name="Data">data stromu</param>
        /// <param name="i">identifikace root nodu</param>
        public void VytvorTreeView(DataSet Data, int i)
        {
            // No synthetic root here; the rows whose k_predch equals i become the top-level nodes
            // (i = 0 gives the real top level).
            ds = Data;

            BeginUpdate();
            Nodes.Clear();

            VytvorPodvetve(i, null);

            EndUpdate();
        }
		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			base.OnBeforeExpand (e);
			BeginUpdate();
			MyTreeNode Nd = (MyTreeNode)e.Node;
			// Children come from the stored DataSet; when the first child is '*', it and its
			// siblings are replaced by nodes for the rows whose k_predch is this node's kod.
			if(Nd.Nodes[0].Text == "*")
			{
				Nd.Nodes.Clear();
				VytvorPodvetve(Nd.kod,Nd);
			}
			EndUpdate();
        }

		private void VytvorPodvetve(int iParent, MyTreeNode pNode)
		{
			// IsNull(k_predch, 0) = 0 matches both NULL and 0 parents as top level.
			DataView View = new DataView(ds.Tables[0]);
			// pro root node tabulky se pouzije prazdny filter
			if(iParent==0)		
				View.RowFilter = "IsNull(k_predch, 0) = 0";
			else
				View.RowFilter = "[k_predch] = " + iParent;

			foreach(DataRowView Row in View)
			{
				MyTreeNode Nd = new MyTreeNode(Row["nazev"].ToString(), Row["znacka"].ToString(), (int) Row["kod"], Row["k_predch"], -1);

                if (m_ImgIndexes != null)
                {
                    // The icon code's position in ImgIndexes becomes the image index; for example,
                    // ImgIndexes [5, 9, 12] with k_ikona 9 gives index 1, and a code not in the
                    // list leaves the image unchanged.
                    int VzatIkonuZRadku = (int)Row["k_ikona"];
                    int tmpIndex;
                    if ((tmpIndex = m_ImgIndexes.IndexOf(VzatIkonuZRadku)) >= 0)
                    {
                        Nd.ImageIndex = tmpIndex;
                        Nd.SelectedImageIndex = tmpIndex;
                    }
                }



				if(pNode == null)
				{
					Nodes.Add(Nd);
					// Equals(0) is true only for a boxed Int32 zero; any other value, DBNull
					// included, gets the '*' placeholder.
					if(!Row["naslednik"].Equals(0))
						Nd.Nodes.Add("*");
				}
				else					//attach to the tree
				{
					pNode.Nodes.Add(Nd);
					if(!Row["naslednik"].Equals(0))
						Nd.Nodes.Add("*");
				}
			}
		}

		
		#region StableRoot
		bool m_StableRoot;

		// property for StableRoot
		public bool StableRoot
		{
			get
			{
				return m_StableRoot;
			}
			set
			{
				m_StableRoot = value;
			}
		}
		#endregion

		public bool IsSomeSubnodeChecked(MyTreeNode tn)
		{
			return true;
		}

        public void NajdiAVyber(int iKodPrvkuUzlu)
        {
            // A new locator is used per call because the search state is kept in its locatedNode
            // field.
            NodeLocator nl = new NodeLocator(this, ds);            
            TreeNode nalezenyUzel = nl.Hledej3(iKodPrvkuUzlu);
            if (nalezenyUzel != null)
                SelectedNode = nalezenyUzel;
        }

        public class NodeLocator
        {
            TreeView tv;
            TreeNode locatedNode;
            DataSet ds;

            public NodeLocator(TreeView _treeView, DataSet ds)
            {
                tv = _treeView;
                locatedNode = null;
                this.ds = ds;
            }

            /// <summary>
            /// Vrati kody pro expandovane uzly
            /// </summary>
            /// <remarks>
            /// Pridano rekurzivni hledani uzlu ve "fakt" DS, kvuli zjisteni cesty stromem pro nalezeni uzlu
            /// </remarks>
            /// <param name="kod"></param>
            /// <returns></returns>
            private ArrayList VratKodyProExpUzly(int kod)
            {
                ArrayList arrKody = new ArrayList();

                string FiltrExpLevel = "kod=" + kod.ToString();
                // Climbs from the wanted row through k_predch until a NULL parent or a missing
                // row. For example, 7 (parent 3), 3 (parent 1) and 1 (NULL) collect 7, 3, 1, which
                // becomes 1, 3, 7 after Reverse.
                DataRow[] arrUrovne = ds.Tables[0].Select(FiltrExpLevel);
                while (arrUrovne.Length > 0)
                {
                    kod = (int)arrUrovne[0]["kod"];
                    arrKody.Add(kod);
                    //narazili jsme na root uzel?
                    if (arrUrovne[0]["k_predch"] == System.DBNull.Value)
                        break;

                    FiltrExpLevel = "kod=" + arrUrovne[0]["k_predch"].ToString();
                    arrUrovne = ds.Tables[0].Select(FiltrExpLevel);
                }
                //vygenerovane kody je potreba obratit {...,5,2,1,-2}
                arrKody.Reverse();

                return arrKody;
            }

            public TreeNode Hledej12(int iKodPrvkuUzlu)
            {
                ArrayList arrExpUrovne = VratKodyProExpUzly(iKodPrvkuUzlu);

                // Start off with the root node.
                // We want to search through the child nodes.
                TreeNodeCollection nodesToSearch = tv.Nodes;
                // Each found ancestor is expanded so that OnBeforeExpand builds its children
                // before the next level is searched. If a level has no match, the deepest node
                // found is returned, or null if that happens at the first level.
                foreach(int kod in arrExpUrovne)
                {
                    TreeNode parentNode = locatedNode;
                    locatedNode = null;
                    NalezniUzelNorm(nodesToSearch, kod);
                    if(locatedNode == null)
                    {
                        locatedNode = parentNode;
                        break;
                    }
                    locatedNode.Expand();
                    nodesToSearch = locatedNode.Nodes;
                }
                return locatedNode;
            }



            /// <summary>
            /// Pouzit raczej vlastni hledani stromu pro nekolik urovni DS
            /// </summary>
            /// <param name="iKodPrvkuUzlu"></param>
            /// <returns></returns>
            public TreeNode Hledej3(int iKodPrvkuUzlu)
            {
                ArrayList arrExpUrovne = VratKodyProExpUzly(iKodPrvkuUzlu);

                // Starts below the synthetic root, because the k_predch chain never contains its
                // kod -2.
                TreeNodeCollection nodesToSearch = tv.Nodes[0].Nodes;
                foreach (int kod in arrExpUrovne)
                {
                    TreeNode parentNode = locatedNode;
                    locatedNode = null;
                    NalezniUzelNorm(nodesToSearch, kod);
                    if (locatedNode == null)
                    {
                        locatedNode = parentNode;
                        break;
                    }
                    locatedNode.Expand();
                    nodesToSearch = locatedNode.Nodes;
                }
                return locatedNode;
            }

            

            /// <summary>
            /// Hledani konkretniho uzlu v kolekci podle parametru kodu a vraceni sveho stavu v parametru locateNode
            /// </summary>
            /// <param name="tnc"></param>
            /// <param name="iKodPrvkuUzlu"></param>
            public void NalezniUzelNorm(TreeNodeCollection tnc, int iKodPrvkuUzlu)
            {
                // Scans a single level only and leaves the first match in locatedNode; callers
                // reset that field to null before calling.
                foreach (TreeNode nde in tnc)
                {
                    // Stop iterating if found.
                    if (locatedNode != null)
                        return;
                    if (((MyTreeNode)nde).kod == iKodPrvkuUzlu)
                        locatedNode = nde;
                }
            }
        }

 
	}
}
