/*
 * Hosts a TreeView in a ToolStripDropDown so that a tree pops up in place of the ComboBox list.
 * Opening the combo calls Rozbal, which sizes the tree and shows it below the control. Choosing a
 * node with the mouse or keyboard goes through the SelectedNode setter, which puts the node's text
 * into the combo as its single item, syncs the tree and raises SelectedIndexChanged. The tree's
 * BeforeSelect and BeforeExpand are re-raised with this control as sender, so their handlers can
 * cancel them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.GALVOTO
{
    /// <summary>
    /// Rozbalovací pole se stromem: po rozbalení ukáže strom (TreeView) a vybraný uzel se zobrazí
    /// v poli. Výběr uzlu lze zrušit v BeforeSelect, rozbalení větve v BeforeTreeExpand; změnu
    /// výběru hlásí SelectedIndexChanged.
    /// </summary>
    public class comboTreeView : UserControl
    {
        public delegate void dSelectedIndexChanged(object sender, EventArgs e);
        public delegate void dBeforeSelect(object sender, TreeViewCancelEventArgs e);
        public delegate void dBeforeTreeExpand(object sender, TreeViewCancelEventArgs e);

        public event dSelectedIndexChanged SelectedIndexChanged;
        public event dBeforeSelect BeforeSelect;
        public event dBeforeTreeExpand BeforeTreeExpand;

        private ComboBox comboBox;
        private TreeView treeView;
        private ToolStripDropDown dropDown;
        private TreeNode selectedNode;

        public comboTreeView()
        {
            // DropDownHeight 1 keeps the combo's own list practically invisible. The combo only
            // ever holds one item: the text of the selected node.
            comboBox = new ComboBox() { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DropDownHeight = 1 };
            treeView = new TreeView() { BorderStyle = BorderStyle.None, HideSelection = false };
            ToolStripControlHost host = new ToolStripControlHost(treeView) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false };
            dropDown = new ToolStripDropDown() { Padding = Padding.Empty };
            dropDown.Items.Add(host);
            DropDownWidth = 250;
            DropDownHeight = 300;

            comboBox.DropDown += (s, e) => Rozbal();
            treeView.BeforeSelect += (s, e) => { if (BeforeSelect != null) BeforeSelect(this, e); };
            treeView.BeforeExpand += (s, e) => { if (BeforeTreeExpand != null) BeforeTreeExpand(this, e); };
            treeView.NodeMouseClick += (s, e) =>
            {
                // Clicking the node that is already selected raises no AfterSelect, so this
                // handler commits that node and closes the popup.
                if (e.Button == MouseButtons.Left && e.Node == treeView.SelectedNode)
                {
                    SelectedNode = e.Node;
                    dropDown.Close();
                }
            };
            treeView.AfterSelect += (s, e) =>
            {
                // Unknown is the action of a selection made in code, such as the SelectedNode
                // setter assigning treeView.SelectedNode. Skipping it keeps the setter from
                // re-entering itself and the popup from closing.
                if (e.Action != TreeViewAction.Unknown)
                {
                    SelectedNode = e.Node;
                    dropDown.Close();
                }
            };
            Controls.Add(comboBox);
            Height = comboBox.Height;
        }

        [Browsable(false)]
        public ComboBox ComboBox
        {
            get { return comboBox; }
        }

        [Browsable(false)]
        public TreeView TreeView
        {
            get { return treeView; }
        }

        [Browsable(false)]
        public TreeNodeCollection Nodes
        {
            get { return treeView.Nodes; }
        }

        public ImageList ImageList
        {
            get { return treeView.ImageList; }
            set { treeView.ImageList = value; }
        }

        /// <summary>
        /// Both sizes are read each time Rozbal runs, so a change shows the next time the popup
        /// opens.
        /// </summary>
        public int DropDownWidth { get; set; }

        public int DropDownHeight { get; set; }

        /// <summary>Vybraný uzel stromu (null = nic); jeho text je v poli.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeNode SelectedNode
        {
            get { return selectedNode; }
            set
            {
                selectedNode = value;
                comboBox.Items.Clear();
                // A null value leaves the combo empty. The event is raised either way, including
                // when the same node is set again.
                if (value != null)
                {
                    comboBox.Items.Add(value.Text);
                    comboBox.SelectedIndex = 0;
                    // A node from another tree is shown in the combo but is not selected in this
                    // tree.
                    if (treeView.SelectedNode != value && value.TreeView == treeView)
                        treeView.SelectedNode = value;
                }
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        private void Rozbal()
        {
            // The popup is never narrower than the control. With Width 180 and DropDownWidth 250
            // the tree is 250 by 300; with Width 400 it is 400 by 300.
            treeView.Size = new Size(Math.Max(DropDownWidth, Width), DropDownHeight);
            ((ToolStripControlHost)dropDown.Items[0]).Size = treeView.Size;
            // Deferred so it runs after the combo's DropDown event has returned. It then shuts the
            // combo's own list, shows the tree just below the control and focuses it.
            BeginInvoke(new MethodInvoker(() =>
            {
                comboBox.DroppedDown = false;
                dropDown.Show(this, new Point(0, Height));
                treeView.Focus();
            }));
        }
    }
}
