/*
 * Shows rows of the DataTable `dt` as a tree, with each node's Tag holding its DataRow, and writes
 * tree edits back into those rows. Delete, Ctrl+Up and Ctrl+Down in OnKeyDown lead to
 * RemoveSelected, MoveSelectedUp and MoveSelectedDown. These mark rows deleted or swap their
 * "setrid" values. UpdatePoradiStrom renumbers "setrid" in tree order and uses `modulCiselnik` to
 * look up a type value. A subclass has to fill `dt`, `modulCiselnik` and `SLOUPECSTYPY` before the
 * row-based members are used, and DSjeZmenen then reports whether any row changed.
 */
namespace AspeClient.modulCiselniky.ucCis
{

	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
    using AspeSdilene;
    using AspeClient.SdileneCtrls;
    using static AspeClient.Tools.SdileneObjekty;
    using AspeServer.Interface;
    using System.Data;
    using AspeClient.SdileneCtrls.CombaPKVaSR;
    using StringResource = AspeClient.StringResource;

    public class KV_SRStrom : TreeViewDL
	{
		/// <summary>
		/// Designer container; it is disposed in Dispose only when it was created.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Source rows of the tree; every node's Tag is one of its DataRows, and the casts in this
		/// class depend on that.
		/// </summary>
		public DataTable dt;
		/// <summary>
		/// Optional binding manager; while it is null, DSjeZmenen always returns false.
		/// </summary>
		public System.Windows.Forms.BindingManagerBase dsMgr;
		protected ImodulCiselnik modulCiselnik;
		private DataSet ds_Save;
		/// <summary>
		/// Running counter written into each row's "setrid" by UpdatePoradi; it is not reset
		/// between calls, so a second renumbering continues from the last value.
		/// </summary>
		private int setrid;
		/// <summary>
		/// Value written to "typ_vypoctu" for rows that have child nodes; 0 or less turns that
		/// write off.
		/// </summary>
		protected int _DefaultVyscitanoZNizsich;
		/// <summary>
		/// Name of the integer column read by VratPolozkyStromuJakoArrayListSTypy; empty here, so a
		/// subclass must set it.
		/// </summary>
		protected string SLOUPECSTYPY = String.Empty;

		protected bool m_IgnoreKeyDownEvents ;
		public event AfterRemoveCallBack OnAfterRemove;

        public KV_SRStrom()
			: base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Set the basic style
			FullRowSelect = true;
			// Keeps the selected node highlighted when the tree loses focus, so the item that the
			// keyboard commands act on stays visible.
			HideSelection = false;
			MouseDown += new System.Windows.Forms.MouseEventHandler(this.PKVStrom_MouseDown);
			DragOver += new System.Windows.Forms.DragEventHandler(this.PKVStrom_DragOver);
			DragEnter += new System.Windows.Forms.DragEventHandler(this.PKVStrom_DragEnter);

		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// KV_SRStrom
			// 
			this.Name = "KV_SRStrom";
		}
		#endregion


        #region Keyboard and mouse events
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			// When IgnoreKeyDownEvents is set, no edit command runs, but the base handler below is
			// still called.
			if (!IgnoreKeyDownEvents)
			{
                // Compares KeyData, so Delete acts only when no modifier key is held; the Up and
                // Down branches use KeyCode plus Control instead.
                if (e.KeyData == Keys.Delete)
                {
                    RemoveSelected();
                }
                else if (e.KeyCode == Keys.Down && e.Control)
                {
                    MoveSelectedDown();

                }
                else if (e.KeyCode == Keys.Up && e.Control)
                {
                    MoveSelectedUp();
                }

			}
            // Called in every case, so the base class still handles the key after a command has
            // run.
            base.OnKeyDown(e);
		}
		#endregion

		#region Methods
		#region DataSetChanged
		/// <summary>
		/// Returns true when `dt` has added, modified or deleted rows.
		/// </summary>
		public bool DSjeZmenen()
		{
			if(dsMgr != null)
			{
				// Commits any edit still pending in the bound controls so that it counts in the
				// change check below.
				dsMgr.EndCurrentEdit();
				return (dt.GetChanges(DataRowState.Modified | DataRowState.Added | DataRowState.Deleted) != null);
			}
			else
				return false;
		}
		#endregion


		/// <summary>
		/// Renumbers "setrid" over the whole tree, starting at the root collection.
		/// </summary>
		public void UpdatePoradiStrom()
		{
            UpdatePoradi(Nodes, DBNull.Value);
		}

		#region DefaultVyscitanoZNizsich
		protected int DefaultVyscitanoZNizsich
		{
			get
			{
				return _DefaultVyscitanoZNizsich;
			}
		}
		#endregion

		#region Update poradi nodes
		/// <summary>
		/// Walks the tree depth-first and gives each parent its "setrid" before its children; with
		/// setrid at 0, roots A(A1, A2) and B get A=0, A1=1, A2=2, B=3.
		/// </summary>
		public void UpdatePoradi(TreeNodeCollection treeNodeCol, object k_predch)
		{
			string typ_inv = string.Empty;
			int kod;
			foreach (TreeNode tn in treeNodeCol)
			{
				DataRow drSelected = (DataRow)tn.Tag;
				kod = (int)drSelected["kod"];
				// The type lookup runs only when the table has a "k_sr" column, and it is repeated
				// for each row while the result is still empty.
				if (dt.Columns.Contains("k_sr") && typ_inv == String.Empty)
				{
                    typ_inv = modulCiselnik.VratHodnotu("typ_inv_dod", "c_sr_seznam", "kod=" + drSelected["k_sr"].ToString().Trim()).ToString().Trim();
				}
				drSelected["setrid"] = setrid;
				setrid++;
				UpdatePoradi(tn.Nodes, kod);
                // Runs after the children are numbered. For a node with direct children,
                // "typ_vypoctu" is set to the default unless the looked-up type is "1".
                if (typ_inv != "1" && tn.GetNodeCount(false) > 0)
				{
					if (this._DefaultVyscitanoZNizsich > 0)
					{
						drSelected["typ_vypoctu"] = this._DefaultVyscitanoZNizsich;
					}
				}
			}
		}
        #endregion

        #region RemoveSelected
        //odstraneni ze stromu 
        private void RemoveNodesRecursive(TreeNode treeNode)
        {
            // Marks the node's row deleted, then does the same for each descendant's row; the
            // nodes stay in place until the caller removes them.
            DataRow p = (DataRow)treeNode.Tag;
            p.Delete();

            foreach (TreeNode tn in treeNode.Nodes)
            {
                this.RemoveNodesRecursive(tn);
            }
        }

        /// <summary>
        /// Chooses the prompt in RemoveSelected; a false result gives a warning whose default
        /// button is No.
        /// </summary>
        protected virtual bool IsEditable(TreeNode tn)
        {
            return true;
        }

	    [Modify("XY", "21.01.2005", TypUpravy.Oprava, Popis = "nektere polozky nesly smazat, nyni dotaz s duraznym upozornenim")]
        public void RemoveSelected()
		{
			// Without a selected node there is nothing to delete, so the method returns early.
			if (SelectedNode == null)
				return;
			TreeNode parentNode = SelectedNode.Parent;
            int previousIndex = 0;
            if (((parentNode == null) ? Nodes.Count : parentNode.Nodes.Count) > 0)
            {
                previousIndex = SelectedNode.Index;
                DialogResult result;
                if (!this.IsEditable(SelectedNode))
                {
                    result = MessageBox.Show(SelectedNode.Text + StringResource.GetString("strRepresentsSolidFormulaStructure"),
                                                StringResource.GetString("strDeletingCFI"),
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                }
                else
                {
                    result = MessageBox.Show(StringResource.GetString("strReallyDeleteThisItem") + SelectedNode.Text,
                                                StringResource.GetString("strDeletingCFI"),
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                }

                // Rows are marked deleted only after the user confirms; OnAfterRemove then fires
                // with this tree as sender.
                if (result == DialogResult.Yes)
                {
                    RemoveNodesRecursive(this.SelectedNode);
                    Nodes.Remove(SelectedNode);
                    if (this.OnAfterRemove != null) OnAfterRemove(this);

                }
            }

		}

        /// <summary>
        /// Works like RemoveSelected but returns true only when the user confirmed and the item was
        /// removed; it expects a selected node.
        /// </summary>
        public bool RemoveSelectedDotaz()
        {
            if (SelectedNode.Parent == null || SelectedNode.Parent!=null)
            {
                TreeNode parentNode = SelectedNode.Parent;
                int previousIndex = 0;
                if (((parentNode == null) ? Nodes.Count : parentNode.Nodes.Count) > 0)
                {
                    previousIndex = SelectedNode.Index;
                    DialogResult result;
                    if (!this.IsEditable(SelectedNode))
                    {
                        result = MessageBox.Show(SelectedNode.Text + StringResource.GetString("strRepresentsSolidFormulaStructure"),
                                                    StringResource.GetString("strDeletingCFI"),
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    }
                    else
                    {
                        result = MessageBox.Show(StringResource.GetString("strReallyDeleteThisItem") + SelectedNode.Text,
                                                    StringResource.GetString("strDeletingCFI"),
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    }

                    if (result == DialogResult.Yes)
                    {
                        RemoveNodesRecursive(this.SelectedNode);
                        Nodes.Remove(SelectedNode);
                        if (this.OnAfterRemove != null) OnAfterRemove(this);

                        return true;

                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        #endregion
		/// <summary>
		/// Swaps the "setrid" values of two rows, so their saved order follows the swap of their
		/// nodes.
		/// </summary>
		private void Swap2SetridValue(TreeNode tn1, TreeNode tn2)
		{
			DataRow p1 = (DataRow)tn1.Tag;
			DataRow p2 = (DataRow)tn2.Tag;
			object temp = p1["setrid"];
			p1["setrid"] = p2["setrid"];
			p2["setrid"] = temp;

		}
		#region Move Selected Up
		public void MoveSelectedUp()
		{
			// Needs a selected node; a node already at index 0 stays where it is.
			int previousIndex = SelectedNode.Index;
			if (previousIndex > 0)
			{
				TreeNode nodeToMove = SelectedNode;
				previousIndex = SelectedNode.Index;
				TreeNode parentNode = SelectedNode.Parent;
				if (parentNode == null)
				{
					// Root nodes are only moved in the view, and their "setrid" stays unchanged
					// until UpdatePoradi runs.
					Nodes.RemoveAt(previousIndex);
					Nodes.Insert(previousIndex - 1, nodeToMove);
				}
				else
				{
					parentNode.Nodes.RemoveAt(previousIndex);
					parentNode.Nodes.Insert(previousIndex - 1, nodeToMove);
					// After the insert, the node that was above now sits at previousIndex; for
					// example, moving index 2 up swaps the values of the nodes now at 2 and 1.
					Swap2SetridValue(parentNode.Nodes[previousIndex],parentNode.Nodes[previousIndex-1]);
				}
				SelectedNode = nodeToMove;
			}
		}
		#endregion

		#region Move Selected Down
		public void MoveSelectedDown()
		{
			int previousIndex = SelectedNode.Index;
			TreeNode parentNode = SelectedNode.Parent;
			// A move down is allowed only while previousIndex + 1 is less than the sibling count;
			// with 3 siblings, index 2 stays where it is.
			int maxindex = (parentNode == null) ? Nodes.Count : parentNode.Nodes.Count;
			if (previousIndex + 1 < maxindex)
			{
				TreeNode nodeToMove = SelectedNode;
				previousIndex = SelectedNode.Index;
				if (parentNode == null)
				{
					Nodes.RemoveAt(previousIndex);
					Nodes.Insert(previousIndex + 1, nodeToMove);
				}
				else
				{
					parentNode.Nodes.RemoveAt(previousIndex);
					parentNode.Nodes.Insert(previousIndex + 1, nodeToMove);
					// The moved node now sits at previousIndex + 1 and the former next sibling at
					// previousIndex, and their "setrid" values are exchanged.
					Swap2SetridValue(parentNode.Nodes[previousIndex],parentNode.Nodes[previousIndex+1]);
				}
				SelectedNode = nodeToMove;
			}
		}
		#endregion
		#endregion

		#region  Drag and Drop
		/// <summary>
		/// Walks up from the drop target through its parents and refuses the drop if it reaches the
		/// dragged node, so a node cannot be dropped onto itself or its own subtree.
		/// </summary>
		public bool IsDropAllowed(TreeNode tnStart, TreeNode tnDrop)
		{
			TreeNode tmp = tnDrop;
			while (tmp != null)
			{
				if (tmp == tnStart)
				{
					return false;
				}
				tmp = tmp.Parent;
			}
			return true;
		}


		protected void PKVStrom_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			TreeView tw = sender as TreeView;
			Point pt = tw.PointToClient(new Point(e.X, e.Y));
			// Distance in pixels from the cursor to the bottom edge of the control.
			int posunDole = tw.Height - pt.Y;
			// Over empty space the Move effect is set; over a node, the code below only scrolls.
			if (tw.GetNodeAt(tw.PointToClient(new Point(e.X, e.Y))) == null)
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				pt = tw.PointToClient(new Point(e.X, e.Y));
				posunDole = tw.Height - pt.Y;
				// In the lower half the next visible node is brought into view, and in the upper
				// half the previous one, so dragging near an edge scrolls the tree.
				if ((posunDole < tw.Height / 2) & (posunDole > 0))
				{
					TreeNode tnNodeOver = tw.GetNodeAt(pt.X, pt.Y);
					if (tnNodeOver.NextVisibleNode != null)
					{
						tnNodeOver.NextVisibleNode.EnsureVisible();
					}
				}
				if ((posunDole > tw.Height / 2) & (posunDole < tw.Height))
				{
					TreeNode tnNodeOver = tw.GetNodeAt(pt.X, pt.Y);
					if (tnNodeOver.PrevVisibleNode != null)
					{
						tnNodeOver.PrevVisibleNode.EnsureVisible();
					}
				}
			}
		}
		protected void PKVStrom_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Accepts every drag that enters the control as a move.
			e.Effect = DragDropEffects.Move;
		}
		#endregion

		#region MouseEvents
		private void PKVStrom_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A middle click opens frmShowDS with the whole table and then with only its pending
			// changes.
			if (e.Button == MouseButtons.Middle)
			{
				frmShowDS frmShowDS1 = new frmShowDS();
				DataTable ds_Gida1 = dt.GetChanges();
				frmShowDS1.Show(dt);
				if (dt != null)
				{
					frmShowDS1.Show(ds_Gida1);
				}
			}
		}
		#endregion

        #region IgnoreKeyDownEvents
        public bool IgnoreKeyDownEvents
		{
			get
			{
				return m_IgnoreKeyDownEvents;
			}
			set
			{
				m_IgnoreKeyDownEvents = value;
			}
		}
        #endregion



        #region delegate pro event OnAfterRemove
        public delegate void AfterRemoveCallBack(object Sender);
        #endregion


        #region VratPolozkyStromuJakoArrayListSTypy
        /// <summary>
        /// Adds the SLOUPECSTYPY value of each node in pre-order, parent before its children. Each
        /// value must be a non-null int, or the cast fails.
        /// </summary>
        private void PridejJakoPoleRecursivne(System.Windows.Forms.TreeNodeCollection tnCol, ArrayList al)
        {
            int typ;
            foreach (System.Windows.Forms.TreeNode tn in tnCol)
            {
                typ = (int)((System.Data.DataRow)tn.Tag)[SLOUPECSTYPY];
                al.Add(typ);
                PridejJakoPoleRecursivne(tn.Nodes, al);
            }
        }

        /// <summary>
        /// Returns the type values of all nodes in tree order; an empty tree gives an empty list.
        /// </summary>
        public ArrayList VratPolozkyStromuJakoArrayListSTypy()
        {
            ArrayList al = new ArrayList();
            this.PridejJakoPoleRecursivne(this.Nodes, al);
            return al;
        }
        #endregion
	}
}
