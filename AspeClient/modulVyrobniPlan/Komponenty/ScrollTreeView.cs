/*
 * A TreeView that raises AfterScroll when its topmost visible node changes. After the base control
 * handles each WM_PAINT, CheckScroll asks which node sits at client point (0,0) and compares it
 * with the node it saw last. A change fires the event with the new top node, which can be null
 * when no node is at that point, and stores it.
 */
using System.Windows.Forms;

namespace AspeClient.modulVyrobniPlan.Komponenty
{
    #region ScrollTreeView
    public class ScrollTreeView : TreeView
    {
        /// <summary>
        /// The top node from the last paint check; null until the first paint that finds a node.
        /// </summary>
        private TreeNode _firstNode;

        public ScrollTreeView() : base()
        {

        }

        protected override void WndProc(ref Message m)
        {
            // The base control handles the message first, so the check sees the tree after it has
            // been painted.
            base.WndProc(ref m);

            const int WM_PAINT = 0x000F;

            if (m.Msg == WM_PAINT) CheckScroll();
        }

        private void CheckScroll()
        {
            TreeNode newFirstNode = this.GetNodeAt(0, 0);

            if (newFirstNode != _firstNode)
            {
                if (AfterScroll != null)
                {
                    TreeViewEventArgs e = new TreeViewEventArgs(newFirstNode);
                    AfterScroll(e);
                    
                }
                _firstNode = newFirstNode;
            }
        }

        public event OnScroll AfterScroll;
        public delegate void OnScroll(TreeViewEventArgs e);
    }
    #endregion
}
