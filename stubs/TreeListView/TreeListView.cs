// Stand-in for the TreeListView control library (namespace System.Windows.Forms): a ListView in
// Details view whose rows are a tree. Only the members the client calls (OceneniControl).
// Visible rows are the root items and the children of expanded items, indented by level; the row
// index of ListView events (ItemCheck) is the index in that display order.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace System.Windows.Forms
{
    public enum TreeListViewExpandMethod { EntireItemDbleClick, IconDbleClick, None }

    public delegate void TreeListViewEventHandler(object sender, TreeListViewEventArgs e);
    public delegate void TreeListViewCancelEventHandler(object sender, TreeListViewCancelEventArgs e);

    /// <summary>Sorts the items of a tree list: a comparer that knows the column and order.</summary>
    public interface ITreeListViewItemComparer : IComparer
    {
        int Column { get; set; }
        SortOrder SortOrder { get; set; }
    }

    public class TreeListViewEventArgs : EventArgs
    {
        public TreeListViewEventArgs(TreeListViewItem item, TreeViewAction action) { Item = item; Action = action; }
        public TreeListViewItem Item { get; private set; }
        public TreeViewAction Action { get; private set; }
    }

    public class TreeListViewCancelEventArgs : CancelEventArgs
    {
        public TreeListViewCancelEventArgs(TreeListViewItem item, TreeViewAction action) { Item = item; Action = action; }
        public TreeListViewItem Item { get; private set; }
        public TreeViewAction Action { get; private set; }
    }

    public class TreeListView : ListView
    {
        private readonly TreeListViewItemCollection items;

        public TreeListView()
        {
            View = View.Details;
            items = new TreeListViewItemCollection(this, null);
            Comparer = new TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            ExpandMethod = TreeListViewExpandMethod.EntireItemDbleClick;
        }

        public event TreeListViewCancelEventHandler BeforeExpand, BeforeCollapse;
        public event TreeListViewEventHandler AfterExpand, AfterCollapse;

        /// <summary>Root items of the tree.</summary>
        public new TreeListViewItemCollection Items { get { return items; } }

        public TreeListViewItemCollection.TreeListViewItemCollectionComparer Comparer { get; set; }

        public TreeListViewExpandMethod ExpandMethod { get; set; }

        /// <summary>Checked items of the whole tree, collapsed ones too, in tree order.</summary>
        public new TreeListViewItem[] CheckedItems
        {
            get
            {
                List<TreeListViewItem> seznam = new List<TreeListViewItem>();
                items.PridejZaskrtnute(seznam);
                return seznam.ToArray();
            }
        }

        internal bool ZmenaRozbaleni(TreeListViewItem item, bool rozbalit)
        {
            TreeListViewCancelEventArgs ce = new TreeListViewCancelEventArgs(item, TreeViewAction.Expand);
            TreeListViewCancelEventHandler pred = rozbalit ? BeforeExpand : BeforeCollapse;
            if (pred != null) pred(this, ce);
            return !ce.Cancel;
        }

        internal void PoZmeneRozbaleni(TreeListViewItem item, bool rozbalit)
        {
            Obnov();
            TreeListViewEventHandler po = rozbalit ? AfterExpand : AfterCollapse;
            if (po != null) po(this, new TreeListViewEventArgs(item, TreeViewAction.Expand));
        }

        /// <summary>Rebuilds the visible rows from the tree.</summary>
        internal void Obnov()
        {
            BeginUpdate();
            try
            {
                base.Items.Clear();
                items.PridejRadky(base.Items, 0);
            }
            finally
            {
                EndUpdate();
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (ExpandMethod == TreeListViewExpandMethod.None || SelectedIndices.Count == 0) return;
            TreeListViewItem item = base.Items[SelectedIndices[0]] as TreeListViewItem;
            if (item == null || item.Items.Count == 0) return;
            if (item.IsExpanded) item.Collapse(); else item.Expand();
        }
    }

    public class TreeListViewItem : ListViewItem
    {
        private bool rozbaleno;

        public TreeListViewItem() : this(string.Empty) { }

        public TreeListViewItem(string text) : base(text)
        {
            Items = new TreeListViewItemCollection(null, this);
        }

        public TreeListViewItemCollection Items { get; private set; }

        public TreeListViewItem Parent { get; internal set; }

        internal TreeListViewItemCollection Kolekce { get; set; }

        /// <summary>The tree list view the item belongs to (through its root item).</summary>
        public TreeListView TreeListView
        {
            get { return Kolekce == null ? null : Kolekce.Strom; }
        }

        public new CheckState Checked
        {
            get { return base.Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { base.Checked = value == CheckState.Checked; }
        }

        public bool IsExpanded { get { return rozbaleno; } }

        /// <summary>The item's ancestors from the root down to its parent.</summary>
        public TreeListViewItem[] ParentsInHierarch
        {
            get
            {
                List<TreeListViewItem> predci = new List<TreeListViewItem>();
                for (TreeListViewItem p = Parent; p != null; p = p.Parent) predci.Insert(0, p);
                return predci.ToArray();
            }
        }

        public void Expand() { ZmenRozbaleni(true, false); }

        public void Collapse() { ZmenRozbaleni(false, false); }

        /// <summary>Expands the item and all items below it.</summary>
        public void ExpandAll() { ZmenRozbaleni(true, true); }

        private void ZmenRozbaleni(bool rozbalit, bool vse)
        {
            TreeListView strom = TreeListView;
            if (strom != null && !strom.ZmenaRozbaleni(this, rozbalit)) return;
            rozbaleno = rozbalit;
            if (vse)
                foreach (TreeListViewItem i in Items) i.NastavRozbaleniVse();
            if (strom != null) strom.PoZmeneRozbaleni(this, rozbalit);
        }

        private void NastavRozbaleniVse()
        {
            rozbaleno = true;
            foreach (TreeListViewItem i in Items) i.NastavRozbaleniVse();
        }
    }

    public class TreeListViewItemCollection : IEnumerable
    {
        private readonly List<TreeListViewItem> seznam = new List<TreeListViewItem>();
        private readonly TreeListView vlastnik;
        private readonly TreeListViewItem rodic;

        internal TreeListViewItemCollection(TreeListView vlastnik, TreeListViewItem rodic)
        {
            this.vlastnik = vlastnik;
            this.rodic = rodic;
            SortOrder = SortOrder.None;
        }

        internal TreeListView Strom
        {
            get { return vlastnik ?? (rodic == null ? null : rodic.TreeListView); }
        }

        /// <summary>Order of the items; None keeps the order they were added in.</summary>
        public SortOrder SortOrder { get; set; }

        public int Count { get { return seznam.Count; } }

        public TreeListViewItem this[int index] { get { return seznam[index]; } }

        public TreeListViewItem Add(string text)
        {
            TreeListViewItem item = new TreeListViewItem(text);
            Add(item);
            return item;
        }

        public void Add(TreeListViewItem item)
        {
            item.Parent = rodic;
            item.Kolekce = this;
            seznam.Add(item);
            TreeListView strom = Strom;
            if (SortOrder != SortOrder.None && strom != null && strom.Comparer != null)
            {
                strom.Comparer.SortOrder = SortOrder;
                seznam.Sort(strom.Comparer.Compare);
            }
            if (strom != null && (rodic == null || JeVidet(rodic))) strom.Obnov();
        }

        private static bool JeVidet(TreeListViewItem item)
        {
            for (TreeListViewItem p = item; p != null; p = p.Parent)
                if (p.Parent != null && !p.Parent.IsExpanded) return false;
            return item.IsExpanded;
        }

        public void Clear()
        {
            seznam.Clear();
            TreeListView strom = Strom;
            if (strom != null) strom.Obnov();
        }

        public IEnumerator GetEnumerator() { return seznam.GetEnumerator(); }

        internal void PridejRadky(ListView.ListViewItemCollection radky, int uroven)
        {
            foreach (TreeListViewItem item in seznam)
            {
                item.IndentCount = uroven;
                radky.Add(item);
                if (item.IsExpanded) item.Items.PridejRadky(radky, uroven + 1);
            }
        }

        internal void PridejZaskrtnute(List<TreeListViewItem> vysledek)
        {
            foreach (TreeListViewItem item in seznam)
            {
                if (item.Checked == CheckState.Checked) vysledek.Add(item);
                item.Items.PridejZaskrtnute(vysledek);
            }
        }

        /// <summary>Compares items by the text of one column, in the given order.</summary>
        public class TreeListViewItemCollectionComparer : ITreeListViewItemComparer
        {
            public int Column { get; set; }

            public SortOrder SortOrder { get; set; } = SortOrder.Ascending;

            public int Compare(object x, object y)
            {
                ListViewItem a = (ListViewItem)x, b = (ListViewItem)y;
                string ta = Column < a.SubItems.Count ? a.SubItems[Column].Text : string.Empty;
                string tb = Column < b.SubItems.Count ? b.SubItems[Column].Text : string.Empty;
                int r = string.Compare(ta, tb, StringComparison.CurrentCulture);
                return SortOrder == SortOrder.Descending ? -r : r;
            }

            internal int Compare(TreeListViewItem x, TreeListViewItem y) { return Compare((object)x, (object)y); }
        }
    }
}
