// Stand-in for ComponentOne C1.Win.C1FlexGrid: cursor and selection, data binding, sorting, outline
// and the events that go with them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGridBase
    {
        // ---- events
        public event RangeEventHandler BeforeRowColChange, AfterRowColChange, AfterSelChange, BeforeScroll, AfterScroll;
        public event EventHandler RowColChange, SelChange, EnterCell, LeaveCell, ChangeEdit;
        public event RowColEventHandler BeforeEdit, StartEdit, SetupEditor, AfterEdit, CellChanged, CellButtonClick,
            ComboCloseUp, ComboDropDown, BeforeCollapse, AfterCollapse, AfterResizeColumn, AfterResizeRow;
        public event DragRowColEventHandler BeforeDragColumn, AfterDragColumn;
        public event SortColEventHandler BeforeSort, AfterSort;
        public event ValidateEditEventHandler ValidateEdit;
        public event KeyEditEventHandler KeyDownEdit, KeyUpEdit;
        public event KeyPressEditEventHandler KeyPressEdit;
        public event OwnerDrawCellEventHandler OwnerDrawCell;
        public event ListChangedEventHandler AfterDataRefresh;

        void OnCellChanged(RowColEventArgs e) => CellChanged?.Invoke(this, e);
        void OnAfterEdit(RowColEventArgs e) => AfterEdit?.Invoke(this, e);
        void OnBeforeEdit(RowColEventArgs e) => BeforeEdit?.Invoke(this, e);
        void OnStartEdit(RowColEventArgs e) => StartEdit?.Invoke(this, e);
        void OnSetupEditor(RowColEventArgs e) => SetupEditor?.Invoke(this, e);
        void OnValidateEdit(ValidateEditEventArgs e) => ValidateEdit?.Invoke(this, e);
        void OnBeforeRowColChange(RangeEventArgs e) => BeforeRowColChange?.Invoke(this, e);
        void OnAfterRowColChange(RangeEventArgs e) => AfterRowColChange?.Invoke(this, e);
        void OnAfterSelChange(RangeEventArgs e) => AfterSelChange?.Invoke(this, e);
        void OnOwnerDrawCell(OwnerDrawCellEventArgs e) => OwnerDrawCell?.Invoke(this, e);
        void OnAfterDataRefresh(ListChangedEventArgs e) => AfterDataRefresh?.Invoke(this, e);

        // ---- cursor and selection
        public int Row { get => row; set => Select(value, col); }
        public int Col { get => col; set => Select(row, value); }
        public int RowSel { get => rowSel; set => Select(row, col, value, colSel); }
        public int ColSel { get => colSel; set => Select(row, col, rowSel, value); }
        public CellRange Selection => new CellRange(this, row, SelectionMode == SelectionModeEnum.Row || SelectionMode == SelectionModeEnum.RowRange || SelectionMode == SelectionModeEnum.ListBox ? cols.Fixed : col, rowSel,
            SelectionMode == SelectionModeEnum.Row || SelectionMode == SelectionModeEnum.RowRange || SelectionMode == SelectionModeEnum.ListBox ? cols.Count - 1 : colSel);
        public CellRange CursorCell => new CellRange(this, row, col, row, col);
        public int MouseRow { get; private set; } = -1;

        public void Select(int row, int col) => Select(row, col, row, col, true);
        public void Select(int row, int col, bool show) => Select(row, col, row, col, show);
        public void Select(int row1, int col1, int row2, int col2) => Select(row1, col1, row2, col2, true);
        public void Select(CellRange range) => Select(range.r1, range.c1, range.r2, range.c2, true);
        internal void Select(int row1, int col1, int row2, int col2, bool show)
        {
            row1 = Math.Min(row1, rows.Count - 1); row2 = Math.Min(row2, rows.Count - 1);
            col1 = Math.Min(col1, cols.Count - 1); col2 = Math.Min(col2, cols.Count - 1);
            if (SelectionMode == SelectionModeEnum.Row || SelectionMode == SelectionModeEnum.Cell || SelectionMode == SelectionModeEnum.ListBox)
            { row2 = row1; col2 = col1; }
            if (row1 == row && col1 == col && row2 == rowSel && col2 == colSel) return;
            var oldSel = Selection;
            var oldCur = CursorCell;
            var newCur = new CellRange(this, row1, col1, row1, col1);
            var newSel = new CellRange(this, row1, col1, row2, col2);
            bool cursorMoves = row1 != row || col1 != col;
            if (editor != null && cursorMoves && !FinishEditing(false)) return;
            if (cursorMoves)
            {
                var e = new RangeEventArgs(oldCur, newCur);
                OnBeforeRowColChange(e);
                if (e.Cancel) return;
                LeaveCell?.Invoke(this, EventArgs.Empty);
            }
            row = row1; col = col1; rowSel = row2; colSel = col2;
            if (show && row >= 0 && col >= 0) ShowCell(row, col);
            Invalidate();
            if (cursorMoves)
            {
                OnAfterRowColChange(new RangeEventArgs(oldCur, newCur));
                RowColChange?.Invoke(this, EventArgs.Empty);
                EnterCell?.Invoke(this, EventArgs.Empty);
            }
            OnAfterSelChange(new RangeEventArgs(oldSel, Selection));
            SelChange?.Invoke(this, EventArgs.Empty);
        }

        internal bool IsCellHighlighted(int r, int c)
        {
            if (r < rows.Fixed || c < cols.Fixed) return false;
            switch (SelectionMode)
            {
                case SelectionModeEnum.ListBox:
                    return rows[r].Selected;
                case SelectionModeEnum.Row:
                case SelectionModeEnum.RowRange:
                    return r >= Math.Min(row, rowSel) && r <= Math.Max(row, rowSel);
                default:
                    if (r == row && c == col) return false;
                    return r >= Math.Min(row, rowSel) && r <= Math.Max(row, rowSel) && c >= Math.Min(col, colSel) && c <= Math.Max(col, colSel);
            }
        }

        // called when a row leaves the collection: the cursor stays inside the grid
        internal void RowRemoved(int index)
        {
            if (row >= rows.Count) row = rows.Count - 1;
            if (rowSel >= rows.Count) rowSel = rows.Count - 1;
        }

        // ---- data binding
        object dataSource;
        string dataMember = string.Empty;
        IList boundList;

        public object DataSource
        {
            get => dataSource;
            set => SetDataBinding(value, dataMember);
        }
        public string DataMember
        {
            get => dataMember;
            set => SetDataBinding(dataSource, value);
        }

        public void SetDataBinding(object dataSource, string dataMember)
        {
            if (boundList is IBindingList old) old.ListChanged -= BoundListChanged;
            this.dataSource = dataSource;
            this.dataMember = dataMember ?? string.Empty;
            boundList = dataSource == null ? null : ListBindingHelper.GetList(dataSource, this.dataMember) as IList;
            if (boundList is IBindingList bl) bl.ListChanged += BoundListChanged;
            RebuildBinding(true);
            OnAfterDataRefresh(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        // the bound items' properties (a DataView answers with its table's columns)
        static PropertyDescriptorCollection ItemProperties(IList list)
        {
            if (list is ITypedList tl) return tl.GetItemProperties(null);
            if (list.Count > 0 && list[0] != null) return TypeDescriptor.GetProperties(list[0]);
            return ListBindingHelper.GetListItemProperties(list);
        }

        void BoundListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0)
            {
                int r = rows.Fixed + e.NewIndex;
                if (r < rows.Count) { rows[r].dataItem = boundList[e.NewIndex]; Invalidate(); return; }
            }
            RebuildBinding(e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged);
            OnAfterDataRefresh(e);
        }

        void RebuildBinding(bool columns)
        {
            if (editor != null) FinishEditing(true);
            if (columns)
            {
                cols.RemoveRange(cols.Fixed, Math.Max(0, cols.Count - cols.Fixed));
                if (boundList != null)
                    foreach (PropertyDescriptor pd in ItemProperties(boundList))
                    {
                        if (typeof(IList).IsAssignableFrom(pd.PropertyType) && !pd.PropertyType.IsArray) continue;
                        var c = cols.Add();
                        c.prop = pd;
                        c.Name = pd.Name;
                        c.Caption = pd.DisplayName;
                    }
            }
            // the old rows keep their user data and styles only when they still show the same item
            var keep = new Dictionary<object, Row>();
            for (int i = rows.Fixed; i < rows.Count; i++)
                if (rows[i].dataItem != null && !keep.ContainsKey(rows[i].dataItem)) keep[rows[i].dataItem] = rows[i];
            while (rows.Count > rows.Fixed) rows.items.RemoveAt(rows.Count - 1);
            if (boundList != null)
                for (int i = 0; i < boundList.Count; i++)
                {
                    var item = boundList[i];
                    if (!keep.TryGetValue(item, out var r)) r = new Row();
                    r.dataItem = item;
                    r.dataIndex = i;
                    rows.InsertItem(rows.Count, r);
                }
            if (row >= rows.Count) row = rowSel = rows.Count - 1;
            if (row < rows.Fixed && rows.Count > rows.Fixed) row = rowSel = rows.Fixed;
            if (col >= cols.Count || col < cols.Fixed) col = colSel = Math.Min(cols.Fixed, cols.Count - 1);
            LayoutChanged();
        }

        // ---- sorting
        public void Sort(SortFlags order, int col) => Sort(order, col, col);
        public void Sort(SortFlags order, int col1, int col2)
        {
            if (boundList is IBindingList bl)
            {
                var c = cols[col1];
                if (c.prop == null) return;
                if (boundList is DataView dv)
                    dv.Sort = "[" + c.prop.Name + "]" + ((order & SortFlags.Descending) != 0 ? " DESC" : " ASC");
                else if (bl.SupportsSorting)
                    bl.ApplySort(c.prop, (order & SortFlags.Descending) != 0 ? ListSortDirection.Descending : ListSortDirection.Ascending);
                SortDone(col1, order);
                return;
            }
            int first = rows.Fixed, count = rows.Count - first;
            if (count <= 1) return;
            var list = rows.items.GetRange(first, count);
            var keys = new Dictionary<RowCol, int>();
            for (int i = 0; i < list.Count; i++) keys[list[i]] = i;
            list.Sort((a, b) =>
            {
                for (int c = Math.Min(col1, col2); c <= Math.Max(col1, col2); c++)
                {
                    // Rows are ordered by their raw GetData values, so the SortFlags.AsDisplayed
                    // flag has no effect here, unlike the library, which compares the displayed
                    // text when that flag is set. Only the Descending bit is read, and it applies
                    // to every column in the range. The library's SortFlags.UseColSort, which
                    // takes each column's own Sort setting, is ignored.
                    int r = CompareValues(GetData(((Row)a).Index, c), GetData(((Row)b).Index, c));
                    if (r != 0) return (order & SortFlags.Descending) != 0 ? -r : r;
                }
                return keys[a].CompareTo(keys[b]);
            });
            rows.items.RemoveRange(first, count);
            rows.items.InsertRange(first, list);
            SortDone(col1, order);
            LayoutChanged();
        }

        static int CompareValues(object a, object b)
        {
            bool na = a == null || a is DBNull, nb = b == null || b is DBNull;
            if (na || nb) return na == nb ? 0 : na ? -1 : 1;
            // Strings are always compared case-sensitively here, so SortFlags.IgnoreCase passed to
            // Sort has no effect, unlike the library, which compares case-insensitively when that
            // flag is set.
            if (a is string sa && b is string sb) return string.Compare(sa, sb, false, System.Globalization.CultureInfo.CurrentCulture);
            if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), false, System.Globalization.CultureInfo.CurrentCulture);
        }

        int sortCol = -1;
        SortFlags sortOrder;

        void SortDone(int c, SortFlags order)
        {
            sortCol = c; sortOrder = order;
            foreach (Column x in cols.items) x.Sort = SortFlags.None;
            cols[c].Sort = order & (SortFlags.Ascending | SortFlags.Descending);
        }

        // a click on a column header sorts by it, the client may take over in BeforeSort
        void SortByHeader(int c)
        {
            if (AllowSorting == AllowSortingEnum.None || !cols[c].AllowSorting) return;
            var order = sortCol == c && (sortOrder & SortFlags.Ascending) != 0 ? SortFlags.Descending : SortFlags.Ascending;
            var e = new SortColEventArgs(c, order);
            BeforeSort?.Invoke(this, e);
            Sort(e.Order, c);
            AfterSort?.Invoke(this, new SortColEventArgs(c, e.Order));
        }

        // ---- outline
        internal bool OnCollapse(int row, bool before, bool collapse)
        {
            if (!before) { AfterCollapse?.Invoke(this, new RowColEventArgs(row, -1)); return true; }
            var e = new RowColEventArgs(row, -1);
            BeforeCollapse?.Invoke(this, e);
            return !e.Cancel;
        }

        // rows under a collapsed node are hidden
        internal void ApplyOutline()
        {
            int hideBelow = int.MaxValue;
            foreach (Row r in rows.items)
            {
                if (r.isNode && r.level <= hideBelow) hideBelow = int.MaxValue;
                r.outlineHidden = hideBelow != int.MaxValue;
                if (r.isNode && r.collapsed && hideBelow == int.MaxValue) hideBelow = r.level;
            }
            LayoutChanged();
        }
    }
}
