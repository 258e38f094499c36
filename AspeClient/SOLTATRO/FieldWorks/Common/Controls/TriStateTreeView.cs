using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SOLTATRO.FieldWorks.Common.Controls
{
    /// <summary>
    /// Strom se zaškrtávacími políčky o třech stavech: zaškrtnutí uzlu platí pro celý jeho podstrom,
    /// předek je zaškrtnutý, když jsou zaškrtnuté všechny jeho děti, šedý (GreyChecked), když jen
    /// některé. Zaškrtnutí drží TreeNode.Checked, šedé uzly množina sede.
    /// Po každé změně zaškrtnutí uživatelem hlásí ChangedChangeEnd.
    /// </summary>
    public class TriStateTreeView : TreeView
    {
        public enum CheckState
        {
            Unchecked = 0,
            Checked = 1,
            GreyChecked = 2
        }

        /// <summary>Zaškrtnutí uzlu (a jeho podstromu a předků) skončilo.</summary>
        public event CheckChangeEndEventHandler ChangedChangeEnd;

        private readonly HashSet<TreeNode> sede = new HashSet<TreeNode>();

        public TriStateTreeView()
        {
            this.CheckBoxes = true;
        }

        public CheckState GetChecked(TreeNode node)
        {
            if (sede.Contains(node))
                return CheckState.GreyChecked;
            return node.Checked ? CheckState.Checked : CheckState.Unchecked;
        }

        /// <summary>Nastaví stav uzlu i celému jeho podstromu a přepočítá stav předků.</summary>
        public void SetChecked(TreeNode node, CheckState state)
        {
            NastavPodstrom(node, state == CheckState.Checked);
            if (state == CheckState.GreyChecked)
                NastavStav(node, CheckState.GreyChecked);
            for (TreeNode predek = node.Parent; predek != null; predek = predek.Parent)
                NastavStav(predek, StavPodleDeti(predek));
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (e.Action == TreeViewAction.Unknown)
                return;
            SetChecked(e.Node, e.Node.Checked ? CheckState.Checked : CheckState.Unchecked);
            if (ChangedChangeEnd != null)
                ChangedChangeEnd(this, EventArgs.Empty);
        }

        private void NastavPodstrom(TreeNode node, bool zaskrtnuto)
        {
            NastavStav(node, zaskrtnuto ? CheckState.Checked : CheckState.Unchecked);
            foreach (TreeNode dite in node.Nodes)
                NastavPodstrom(dite, zaskrtnuto);
        }

        private CheckState StavPodleDeti(TreeNode node)
        {
            bool vse = true, nic = true;
            foreach (TreeNode dite in node.Nodes)
            {
                CheckState s = GetChecked(dite);
                if (s != CheckState.Checked) vse = false;
                if (s != CheckState.Unchecked) nic = false;
            }
            if (node.Nodes.Count == 0)
                return node.Checked ? CheckState.Checked : CheckState.Unchecked;
            return vse ? CheckState.Checked : (nic ? CheckState.Unchecked : CheckState.GreyChecked);
        }

        /// <summary>Zapíše stav uzlu bez vyvolání OnAfterCheck uživatele (TreeViewAction.Unknown).</summary>
        private void NastavStav(TreeNode node, CheckState state)
        {
            bool zaskrtnuto = state == CheckState.Checked;
            if (node.Checked != zaskrtnuto)
                node.Checked = zaskrtnuto;
            if (state == CheckState.GreyChecked)
                sede.Add(node);
            else
                sede.Remove(node);
        }
    }
}
