// Stand-in for TreeViewMS (not served on NuGet): a Windows Forms TreeView in which several nodes can
// be selected. A click selects one node; Ctrl+click adds or removes a node; Shift+click selects the
// visible nodes between the last one clicked and this one. The selected nodes are in SelectedNodes
// and are drawn in the highlight colours. Written from the group budget's (030) use of it.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TreeViewMS
{
    public class TreeViewMS : TreeView
    {
        private ArrayList vybrane = new ArrayList();
        private TreeNode posledni;

        /// <summary>The selected nodes (TreeNode), in the order they were selected.</summary>
        public ArrayList SelectedNodes
        {
            get { return vybrane; }
            set
            {
                Odznac();
                vybrane = value ?? new ArrayList();
                foreach (TreeNode n in vybrane) Zvyrazni(n, true);
            }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            // Ctrl+click on a selected node only takes it out of the selection.
            if ((ModifierKeys & Keys.Control) != 0 && vybrane.Contains(e.Node))
            {
                e.Cancel = true;
                Zvyrazni(e.Node, false);
                vybrane.Remove(e.Node);
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            TreeNode uzel = e.Node;
            if ((ModifierKeys & Keys.Control) != 0)
            {
                if (!vybrane.Contains(uzel)) { vybrane.Add(uzel); Zvyrazni(uzel, true); }
            }
            else if ((ModifierKeys & Keys.Shift) != 0 && posledni != null && posledni.TreeView == this)
            {
                Odznac();
                bool dolu = posledni.Bounds.Y <= uzel.Bounds.Y;
                for (TreeNode n = posledni; n != null; n = dolu ? n.NextVisibleNode : n.PrevVisibleNode)
                {
                    vybrane.Add(n);
                    Zvyrazni(n, true);
                    if (n == uzel) break;
                }
            }
            else
            {
                Odznac();
                vybrane.Add(uzel);
                Zvyrazni(uzel, true);
            }
            if ((ModifierKeys & Keys.Shift) == 0) posledni = uzel;
            base.OnAfterSelect(e);
        }

        private void Odznac()
        {
            foreach (TreeNode n in vybrane) Zvyrazni(n, false);
            vybrane.Clear();
        }

        private void Zvyrazni(TreeNode n, bool ano)
        {
            n.BackColor = ano ? SystemColors.Highlight : BackColor;
            n.ForeColor = ano ? SystemColors.HighlightText : ForeColor;
        }
    }
}
