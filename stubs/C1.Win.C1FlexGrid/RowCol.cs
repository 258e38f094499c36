// Stand-in for ComponentOne C1.Win.C1FlexGrid: rows, columns and their collections.
// A row keeps its own cell values, styles, check states and images (keyed by column),
// or reads and writes the list item it is bound to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    public abstract class RowCol
    {
        internal RowColCollection coll;
        internal CellStyle style;
        bool allowEditing = true, allowDragging = true, allowResizing = true, allowSorting = true, allowMerging, visible = true, selected;
        string comboList, format;
        IDictionary dataMap, imageMap;
        Type dataType;
        TextAlignEnum? textAlign, textAlignFixed;
        internal int size = -1;
        internal bool outlineHidden;
        internal int cachedIndex;

        internal C1FlexGridBase GridInternal => coll?.grid;
        internal void Changed() => coll?.grid?.Invalidate();

        public int Index => coll == null ? -1 : coll.IndexOf(this);
        public int SafeIndex => Index;
        public object UserData { get; set; }
        public bool AllowEditing { get => allowEditing; set => allowEditing = value; }
        public bool AllowDragging { get => allowDragging; set => allowDragging = value; }
        public bool AllowResizing { get => allowResizing; set => allowResizing = value; }
        public bool AllowSorting { get => allowSorting; set => allowSorting = value; }
        /// <summary>
        /// The value is stored and the grid is repainted, but no cells are ever drawn merged in
        /// this stub, unlike the library, which merges adjacent cells with equal content when
        /// merging is allowed.
        /// </summary>
        public bool AllowMerging { get => allowMerging; set { allowMerging = value; Changed(); } }
        public bool Visible { get => visible && !outlineHidden; set { visible = value; coll?.grid?.LayoutChanged(); } }
        public bool Selected
        {
            get => selected || (GridInternal != null && IsInSelection());
            set { selected = value; Changed(); }
        }
        internal abstract bool IsInSelection();
        public string ComboList { get => comboList; set => comboList = value; }
        public IDictionary DataMap { get => dataMap; set { dataMap = value; Changed(); } }
        public IDictionary ImageMap { get => imageMap; set { imageMap = value; Changed(); } }
        public bool ImageAndText { get; set; } = true;
        /// <summary>
        /// The value is stored but not used: this stub always draws the cell image at the left of
        /// the content, while the library places it by ImageAlign.
        /// </summary>
        public ImageAlignEnum ImageAlign { get; set; } = ImageAlignEnum.LeftCenter;
        public virtual Type DataType { get => dataType; set => dataType = value; }
        public string Format { get => format; set { format = value; Changed(); } }
        public TextAlignEnum TextAlign { get => textAlign ?? TextAlignEnum.GeneralCenter; set { textAlign = value; Changed(); } }
        public TextAlignEnum TextAlignFixed { get => textAlignFixed ?? TextAlignEnum.GeneralCenter; set { textAlignFixed = value; Changed(); } }
        internal TextAlignEnum? TextAlignDefined => textAlign;

        public CellStyle Style { get => style; set { style = value; Changed(); } }
        public CellStyle StyleNew
        {
            get
            {
                if (style == null || style.Name != null)
                {
                    var s = new CellStyle(null);
                    if (style != null) s.MergeWith(style);
                    style = s;
                }
                style.owner = GridInternal;
                return style;
            }
        }
        public CellStyle StyleDisplay
        {
            get
            {
                var g = GridInternal;
                var s = new CellStyle(null);
                if (g != null) s.MergeWith(g.Styles.Normal);
                if (style != null) s.MergeWith(style);
                s.owner = g;
                s.transient = true;
                return s;
            }
        }
    }

    public class Row : RowCol
    {
        internal readonly Dictionary<Column, object> data = new Dictionary<Column, object>();
        internal readonly Dictionary<Column, CellStyle> styles = new Dictionary<Column, CellStyle>();
        internal readonly Dictionary<Column, CheckEnum> checks = new Dictionary<Column, CheckEnum>();
        internal readonly Dictionary<Column, Image> images = new Dictionary<Column, Image>();
        internal bool isNode;
        internal int level;
        internal bool collapsed;
        internal object dataItem;
        internal int dataIndex = -1;
        Node node;

        internal Row() { }

        public int Height { get => size; set { size = value; coll?.grid?.LayoutChanged(); } }
        public int HeightDisplay
        {
            get => size < 0 ? (coll?.DefaultSize ?? 17) : size;
            set => Height = value;
        }
        public int Top => GridInternal == null ? 0 : GridInternal.RowTop(Index);
        public int Bottom => Top + HeightDisplay;
        public int DataIndex => dataIndex;
        public object DataSource => dataItem;

        public bool IsNode
        {
            get => isNode;
            set { isNode = value; Changed(); }
        }
        public Node Node
        {
            get
            {
                if (!isNode)
                {
                    // a plain row answers with the node that holds it
                    var g = GridInternal;
                    if (g == null) return null;
                    for (int i = Index - 1; i >= 0; i--)
                        if (g.Rows[i].isNode) return g.Rows[i].Node;
                    return null;
                }
                return node ?? (node = new Node(this));
            }
        }

        internal override bool IsInSelection()
        {
            var g = GridInternal;
            var sm = g.SelectionMode;
            if (sm != SelectionModeEnum.Row && sm != SelectionModeEnum.RowRange) return false;
            int i = Index;
            return g.Row >= 0 && i >= Math.Min(g.Row, g.RowSel) && i <= Math.Max(g.Row, g.RowSel);
        }
    }

    public class Column : RowCol
    {
        string name, caption;
        internal PropertyDescriptor prop;

        internal Column() { }

        public string Name { get => name; set { name = value; Changed(); } }
        public string Caption
        {
            get
            {
                var g = GridInternal;
                if (g != null && g.Rows.Fixed > 0 && g.Rows.Count > 0 && Index >= 0)
                {
                    g.Rows[0].data.TryGetValue(this, out var v);
                    return v as string ?? caption ?? name;
                }
                return caption ?? name;
            }
            set
            {
                caption = value;
                var g = GridInternal;
                if (g != null && g.Rows.Fixed > 0 && g.Rows.Count > 0) g.Rows[0].data[this] = value;
                Changed();
            }
        }
        public int Width { get => size; set { size = value; coll?.grid?.LayoutChanged(); } }
        public int WidthDisplay
        {
            get => size < 0 ? (coll?.DefaultSize ?? 75) : size;
            set => Width = value;
        }
        public int Left => GridInternal == null ? 0 : GridInternal.ColLeft(Index);
        public int Right => Left + WidthDisplay;
        // the order the grid is sorted by this column, None when it is not
        public SortFlags Sort { get; set; }
        public override Type DataType
        {
            get => base.DataType ?? (prop != null ? (Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType) : null);
            set => base.DataType = value;
        }

        internal override bool IsInSelection() => false;
    }

    public abstract class RowColCollection : IEnumerable
    {
        internal readonly C1FlexGridBase grid;
        internal readonly List<RowCol> items = new List<RowCol>();
        int fixedCount, frozen, defaultSize;

        internal RowColCollection(C1FlexGridBase grid, int defaultSize)
        {
            this.grid = grid;
            this.defaultSize = defaultSize;
        }

        internal abstract RowCol Create();
        public IEnumerator GetEnumerator() => items.GetEnumerator();

        public int Count
        {
            get => items.Count;
            set
            {
                if (value < 0) value = 0;
                while (items.Count > value) RemoveItem(items.Count - 1);
                while (items.Count < value) InsertItem(items.Count, Create());
                grid.LayoutChanged();
            }
        }
        public int Fixed
        {
            get => fixedCount;
            set { fixedCount = value; if (items.Count < value) Count = value; grid.LayoutChanged(); }
        }
        public int Frozen { get => frozen; set { frozen = value; grid.LayoutChanged(); } }
        public int DefaultSize { get => defaultSize; set { defaultSize = value; grid.LayoutChanged(); } }

        // positions are cached on the items and worked out again after the list changes
        internal int IndexOf(RowCol rc)
        {
            if (rc.cachedIndex >= 0 && rc.cachedIndex < items.Count && items[rc.cachedIndex] == rc) return rc.cachedIndex;
            int found = -1;
            for (int i = 0; i < items.Count; i++)
            {
                items[i].cachedIndex = i;
                if (items[i] == rc) found = i;
            }
            return found;
        }

        internal virtual void InsertItem(int index, RowCol rc)
        {
            rc.coll = this;
            items.Insert(index, rc);
        }
        internal virtual void RemoveItem(int index)
        {
            items[index].coll = null;
            items.RemoveAt(index);
        }

        public void Move(int indexOld, int indexNew)
        {
            if (indexOld == indexNew) return;
            var rc = items[indexOld];
            items.RemoveAt(indexOld);
            items.Insert(indexNew, rc);
            grid.LayoutChanged();
        }
        public void RemoveRange(int index, int count)
        {
            for (int i = 0; i < count; i++) RemoveItem(index);
            grid.LayoutChanged();
        }
        public void InsertRange(int index, int count)
        {
            for (int i = 0; i < count; i++) InsertItem(index, Create());
            grid.LayoutChanged();
        }
    }

    public class RowCollection : RowColCollection
    {
        internal RowCollection(C1FlexGridBase grid) : base(grid, 17) { }
        internal override RowCol Create() => new Row();

        public Row this[int index] => (Row)items[index];

        public Row Add()
        {
            var r = new Row();
            InsertItem(items.Count, r);
            grid.LayoutChanged();
            return r;
        }
        public Row Insert(int index)
        {
            var r = new Row();
            InsertItem(index, r);
            grid.LayoutChanged();
            return r;
        }
        public Node InsertNode(int index, int level)
        {
            var r = Insert(index);
            r.isNode = true;
            r.level = level;
            return r.Node;
        }
        public void Remove(int index) { RemoveItem(index); grid.LayoutChanged(); }

        internal override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            grid.RowRemoved(index);
        }

        public RowCollection Selected
        {
            get
            {
                var sel = new RowCollection(grid);
                foreach (Row r in items)
                    if (r.Selected) sel.items.Add(r);
                return sel;
            }
        }
    }

    public class ColumnCollection : RowColCollection
    {
        internal ColumnCollection(C1FlexGridBase grid) : base(grid, 75) { }
        internal override RowCol Create() => new Column();

        public Column this[int index] => (Column)items[index];
        public Column this[string name] => (Column)items.Find(c => string.Equals(((Column)c).Name, name, StringComparison.OrdinalIgnoreCase));

        public Column Add()
        {
            var c = new Column();
            InsertItem(items.Count, c);
            grid.LayoutChanged();
            return c;
        }
        public bool Contains(string name) => IndexOf(name) >= 0;
        internal int IndexOf(string name) => items.FindIndex(c => string.Equals(((Column)c).Name, name, StringComparison.OrdinalIgnoreCase));
        public void Remove(int index) { RemoveItem(index); grid.LayoutChanged(); }
    }
}
