/*
 * A base TreeView for the trees in this folder: it maps icon ids to ImageList positions, finds
 * nodes by code or by a DataRow column, and records the last Up or Down key press.
 * NaplnImageListZDb must run before PridejIkonuDoTreeImagelistu or any lookup through ImgIndexes,
 * because it creates both the id list and the ImageList. Each search keeps its result in a shared
 * field: the public entry resets that field to null, and the recursive helper fills it.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;

namespace AspeClient.SdileneCtrls.CombaPKVaSR
{
    public class TreeViewDL : TreeView
    {
        /// <summary>
        /// Icon ids; the position of each id in this list is used as a node image index.
        /// </summary>
        protected ArrayList m_ImgIndexes;
        MyTreeNode LocatedNode;
        TreeNode LocatedNode2;
        TreeNode LocatedNode3;
        // Saves record of the keycode for arrows up and down, because the North key & South key aren't stored in KeyEventArgs
        // Stored in order to fix the repeated behaviors of the respective key.
        protected Keys stored_keycode; 

        public TreeViewDL()
        {
        }
        public ArrayList ImgIndexes 
        {
            set 
                {
                    if (!object.ReferenceEquals(m_ImgIndexes, value))
                    {
                        m_ImgIndexes = value;
                    }
                }
            get
            {
                return m_ImgIndexes;
            }
        }


  
        public void NaplnImageListZDb(AspeServer.Interface.ImodulCiselnik _modulCiselnik)
        {
            ArrayList fdtldId = null;
            ImageList m_imglist = new ImageList();
            // Each distinct k_ikona value is unboxed to int outside the try, so only errors from
            // loading images are swallowed.
            fdtldId = _modulCiselnik.VratPoleDistinctHodnot("k_ikona");
            int imageId = 0;
            foreach (object poeId in fdtldId)
            {
                imageId = (int)poeId;
                // A bitmap that is null or fails to load is skipped, but its id still goes into
                // ImgIndexes below.
                try
                {
                    System.Drawing.Bitmap o_obr = (System.Drawing.Bitmap)AspeClient.Tools.SdileneObjekty.VratImage(imageId);                   
                    if (o_obr != null)
                    {
                        m_imglist.Images.Add(o_obr);
                    }
                }
                catch
                {

                }
            }
            ImgIndexes = fdtldId;
            ImageList = m_imglist;
        }

        public void PridejIkonuDoTreeImagelistu(int k_ikona)
        {
            // Negative ids are ignored. A new id and its bitmap are appended together, so the
            // index returned by ArrayList.Add is the id's image index: with [3, 7], id 9 gets
            // index 2. If the bitmap is null, the index stays -1.
            if (k_ikona > -1)
            {
                int zarazeniIkony = this.ImgIndexes.IndexOf(k_ikona);
                if (zarazeniIkony == -1)
                {
                    System.Drawing.Bitmap o_obr = (System.Drawing.Bitmap)AspeClient.Tools.SdileneObjekty.VratImage(k_ikona);
                    if (o_obr != null)
                    {
                        zarazeniIkony = this.ImgIndexes.Add(k_ikona);
                        this.ImageList.Images.Add(o_obr);
                    }
                }
                // SelectedNode must not be null. It receives the index whether the id was found,
                // added, or not loaded (-1).
                this.SelectedNode.ImageIndex = zarazeniIkony;
                this.SelectedNode.SelectedImageIndex = zarazeniIkony;
            }
        }
        public int NodeLevel(TreeNode node)
        {
            int i = 0;
            // Counts parent links up to a root: a root gives 0 and a grandchild gives 2.
            while ((node = node.Parent) != null) { i++; }
            return i;
        }

        public void SelectFirstNode()
        {
            if (this.Nodes.Count > 0 && this.Nodes[0] != null)
            {
                this.SelectedNode = this.Nodes[0];
            }
        }

        private void NajdiRecursive(MyTreeNode tln, int _kod)
        {
            // Each call tests its own node before descending. Once LocatedNode is set, later calls
            // still test their own node but go no deeper.
            if (_kod == tln.kod)
            {
                LocatedNode = tln;
                return;
            }

            if (LocatedNode == null)
            {
                foreach (MyTreeNode node in tln.Nodes)
                {
                    NajdiRecursive(node, _kod);
                }
            }
            return;
        }
        public void FindAndSelectByKod(int kod)
        {       
            // Codes of 0 or below do nothing. Every top-level and child node must be a MyTreeNode,
            // because each foreach casts them.
            if (kod > 0)
            {
                LocatedNode = null;
                foreach (MyTreeNode tn in this.Nodes)
                {
                    if (LocatedNode != null)
                        break;
                    NajdiRecursive(tn, kod);
                }
                if (LocatedNode != null)
                {
                    this.Focus();
                    this.SelectedNode = (TreeNode)LocatedNode;
                }
           }
        }



        //EDity sdilene
        private void NajdiRecursivne2(TreeNode tln, string ColumnName, int _kod)
        {
            DataRow dRow = ((DataRow)tln.Tag);
            // Every node's Tag must be a DataRow whose ColumnName cell holds a boxed Int32. A
            // DBNull or any other type throws InvalidCastException.
            if (_kod == (Int32)dRow[ColumnName])
            {
                LocatedNode2 = tln;
                return;
            }

            if (LocatedNode2 == null)
            {
                foreach (TreeNode node in tln.Nodes)
                {
                    NajdiRecursivne2(node, ColumnName, _kod);
                }
            }
            return;
        }
        public void FindAndSelectByColumnValue( string ColumnName, int Value)
        {
            // Values of 0 or below are ignored. A matching node is focused and then selected.
            if (Value > 0)
            {
                LocatedNode2 = null;
                foreach (TreeNode tn in this.Nodes)
                {
                    if (LocatedNode2 != null)
                        break;
                    NajdiRecursivne2(tn, ColumnName, Value);
                }
                if (LocatedNode2 != null)
                {
                    this.Focus();
                    this.SelectedNode = LocatedNode2;
                }
            }
        }


        private void NajdiRecursivne3(TreeNode tln, string ColumnName, Object Value)
        {
            DataRow dRow = ((DataRow)tln.Tag);
            // object.Equals needs the same runtime type: an int 5 does not match a long 5 cell,
            // and passing DBNull.Value matches empty cells.
            if (object.Equals(dRow[ColumnName],Value))
            {
                LocatedNode3 = tln;
                return;
            }

            if (LocatedNode3 == null)
            {
                foreach (TreeNode node in tln.Nodes)
                {
                    NajdiRecursivne3(node, ColumnName, Value);
                }
            }
            return;
        }
        /// <summary>
        /// Accepts any value, including zero or DBNull. It selects nothing and returns null when no
        /// node matches.
        /// </summary>
        public TreeNode FindByColumnValue(string ColumnName, Object Value)
        {
            LocatedNode3 = null;
            foreach (TreeNode tn in this.Nodes)
            {
                if (LocatedNode3 != null)
                    break;
                NajdiRecursivne3(tn, ColumnName, Value);
            }
            return LocatedNode3;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Up and Down are recorded as the key goes down, so that the subclasses' BeforeSelect
            // handlers can tell which way the user is moving. Other keys leave the previous value
            // in place.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                this.stored_keycode = e.KeyCode;
            }
            base.OnKeyDown(e);
        }

    }

}
