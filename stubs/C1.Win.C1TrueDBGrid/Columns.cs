// Stand-in for ComponentOne C1.Win.C1TrueDBGrid: data columns, display columns, splits, value items,
// styles and grid lines. Display columns sit on the Windows Forms DataGridView columns that show them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
    public class Style
    {
        internal event EventHandler Changed;
        Color backColor = Color.Empty, foreColor = Color.Empty;
        Font font;
        AlignHorzEnum horz = AlignHorzEnum.General;
        AlignVertEnum vert = AlignVertEnum.Center;

        void Notify() => Changed?.Invoke(this, EventArgs.Empty);

        public string Name { get; set; }
        public Color BackColor { get => backColor; set { backColor = value; Notify(); } }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get => foreColor; set { foreColor = value; Notify(); } }
        public Font Font { get => font; set { font = value; Notify(); } }
        public AlignHorzEnum HorizontalAlignment { get => horz; set { horz = value; Notify(); } }
        public AlignVertEnum VerticalAlignment { get => vert; set { vert = value; Notify(); } }
        public Image BackgroundImage { get; set; }
        public BackgroundPictureDrawModeEnum BackgroundPictureDrawMode { get; set; }
        public Image ForegroundImage { get; set; }
        public ForeGroundPicturePositionEnum ForeGroundPicturePosition { get; set; }
        public bool Locked { get; set; }
        public bool WrapText { get; set; }

        internal void ApplyTo(DataGridViewCellStyle cs)
        {
            if (!backColor.IsEmpty) cs.BackColor = backColor;
            if (!foreColor.IsEmpty) cs.ForeColor = foreColor;
            if (font != null) cs.Font = font;
            if (WrapText) cs.WrapMode = DataGridViewTriState.True;
            if (horz != AlignHorzEnum.General) cs.Alignment = ToAlignment(horz, vert);
        }

        internal static DataGridViewContentAlignment ToAlignment(AlignHorzEnum h, AlignVertEnum v)
        {
            int col = h == AlignHorzEnum.Center ? 1 : h == AlignHorzEnum.Far || h == AlignHorzEnum.Right ? 2 : 0;
            int row = v == AlignVertEnum.Top ? 0 : v == AlignVertEnum.Bottom ? 2 : 1;
            return (DataGridViewContentAlignment)(1 << (row * 4 + col));
        }
    }

    public class ValueItem
    {
        public ValueItem() { }
        public ValueItem(object value, object displayValue) { Value = value; DisplayValue = displayValue; }
        public object Value { get; set; }
        public object DisplayValue { get; set; }
    }

    public class ValueItemCollection : CollectionBase
    {
        public ValueItem this[int index] => (ValueItem)List[index];
        public int Add(ValueItem item) => List.Add(item);
        public void AddRange(ValueItem[] items) { foreach (var i in items) List.Add(i); }
        public void Insert(int index, ValueItem item) => List.Insert(index, item);
        public void Remove(ValueItem item) => List.Remove(item);
    }

    public class ValueItems
    {
        public ValueItemCollection Values { get; } = new ValueItemCollection();
        public PresentationEnum Presentation { get; set; }
        public bool Translate { get; set; }
        public bool Validate { get; set; }
        public bool CycleOnClick { get; set; }
        public int MaxComboItems { get; set; } = 5;
        public int DefaultItem { get; set; } = -1;

        internal object ToDisplay(object value)
        {
            if (!Translate) return value;
            foreach (ValueItem vi in Values)
                if (Equals(Convert.ToString(vi.Value), Convert.ToString(value))) return vi.DisplayValue;
            return value;
        }
    }

    public class C1DataColumn
    {
        internal BaseGrid.Frame grid;
        string caption, dataField = string.Empty;

        public C1DataColumn() { }
        public C1DataColumn(string caption, Type dataType) { this.caption = caption; DataType = dataType; }
        public C1DataColumn(string caption, string dataField, Type dataType) { this.caption = caption; this.dataField = dataField; DataType = dataType; }

        public string Caption
        {
            get => caption ?? dataField;
            set { caption = value; var v = View; if (v != null) v.HeaderText = value; }
        }
        public string DataField
        {
            get => dataField;
            set { dataField = value ?? string.Empty; var v = View; if (v != null) v.DataPropertyName = dataField; }
        }
        public Type DataType { get; set; }
        public string NumberFormat
        {
            get => View?.DefaultCellStyle.Format;
            set { var v = View; if (v != null) v.DefaultCellStyle.Format = value == "FormatText Event" ? null : value; numberFormat = value; }
        }
        internal string numberFormat;
        public string EditMask { get; set; }
        public object DefaultValue { get; set; }
        public object Tag { get; set; }
        public ValueItems ValueItems { get; } = new ValueItems();
        public string FilterOperator { get; set; } = string.Empty;
        string filterText = string.Empty;
        public string FilterText
        {
            get => filterText;
            set { filterText = value ?? string.Empty; grid?.FilterTextChanged(this); }
        }
        public SortDirEnum SortDirection { get; set; }
        public System.Drawing.Image FilterButtonPicture { get; set; }

        internal DataGridViewColumn View
        {
            get
            {
                if (grid == null) return null;
                int i = grid.Columns.IndexOf(this);
                return i >= 0 && i < grid.view.Columns.Count ? grid.view.Columns[i] : null;
            }
        }

        // value of this column in the current row; setting writes it into the bound row
        public object Value
        {
            get => grid == null || grid.Row < 0 ? null : CellValue(grid.Row);
            set { if (grid != null && grid.Row >= 0) grid[grid.Row, grid.Columns.IndexOf(this)] = value; }
        }
        public string Text
        {
            get => grid == null || grid.Row < 0 ? string.Empty : CellText(grid.Row);
            set => Value = value;
        }
        public object CellValue(int row) => grid[row, grid.Columns.IndexOf(this)];
        public string CellText(int row)
        {
            var v = ValueItems.ToDisplay(CellValue(row));
            if (v == null || v is DBNull) return string.Empty;
            var fmt = View?.DefaultCellStyle.Format;
            return !string.IsNullOrEmpty(fmt) && v is IFormattable f ? f.ToString(fmt, null) : v.ToString();
        }
        public void RefetchCell() => grid?.view.Invalidate();
        public void RefetchCell(int row) => grid?.RefreshRow(row);
    }

    public class C1DataColumnCollection : CollectionBase
    {
        readonly BaseGrid.Frame grid;
        internal C1DataColumnCollection(BaseGrid.Frame grid) { this.grid = grid; }

        public C1DataColumn this[int index] => (C1DataColumn)List[index];
        public C1DataColumn this[string name]
        {
            get
            {
                foreach (C1DataColumn c in List) if (string.Equals(c.DataField, name, StringComparison.OrdinalIgnoreCase)) return c;
                foreach (C1DataColumn c in List) if (string.Equals(c.Caption, name, StringComparison.OrdinalIgnoreCase)) return c;
                throw new ArgumentException("Column '" + name + "' not found.");
            }
        }
        public int IndexOf(C1DataColumn col) => List.IndexOf(col);
        public int IndexOf(string name)
        {
            for (int i = 0; i < List.Count; i++) if (string.Equals(this[i].DataField, name, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }
        public int Add(C1DataColumn col) { Insert(Count, col); return Count - 1; }
        public void Insert(int index, C1DataColumn col) => grid.InsertColumn(index, col);
        public void Remove(C1DataColumn col) => RemoveAt(IndexOf(col));
        internal void InsertInternal(int index, C1DataColumn col) => InnerList.Insert(index, col);
        internal void RemoveInternal(int index) => InnerList.RemoveAt(index);
        internal void ClearInternal() => InnerList.Clear();
        protected override void OnRemoveComplete(int index, object value) => grid.RemoveColumnView(index);
        protected override void OnClearComplete() => grid.RebuildColumns(false);
    }

    public class C1DisplayColumn
    {
        readonly BaseGrid.Frame grid;
        Style style = new Style();
        readonly Style headingStyle = new Style(), footerStyle = new Style();

        internal C1DisplayColumn(BaseGrid.Frame grid, C1DataColumn dataColumn)
        {
            this.grid = grid;
            DataColumn = dataColumn;
            style.Changed += StyleChanged;
            headingStyle.Changed += (s, e) => { var v = View; if (v != null) headingStyle.ApplyTo(v.HeaderCell.Style); };
        }

        void StyleChanged(object sender, EventArgs e)
        {
            var v = View;
            if (v != null) style.ApplyTo(v.DefaultCellStyle);
            grid.view.Invalidate();
        }

        public C1DataColumn DataColumn { get; }
        DataGridViewColumn View => DataColumn.View;
        public string Name => DataColumn.Caption;
        public string Caption { get => DataColumn.Caption; set => DataColumn.Caption = value; }
        public int Width
        {
            get => View?.Width ?? 0;
            set { var v = View; if (v != null) v.Width = Math.Max(v.MinimumWidth, value); }
        }
        public bool Visible
        {
            get => View?.Visible ?? false;
            set { var v = View; if (v != null) v.Visible = value; }
        }
        public bool Locked
        {
            get => View?.ReadOnly ?? false;
            set { var v = View; if (v != null) v.ReadOnly = value; }
        }
        public bool AllowSizing
        {
            get => View?.Resizable != DataGridViewTriState.False;
            set { var v = View; if (v != null) v.Resizable = value ? DataGridViewTriState.True : DataGridViewTriState.False; }
        }
        public bool AllowFocus { get; set; } = true;
        public Style Style
        {
            get => style;
            set
            {
                style.Changed -= StyleChanged;
                style = value ?? new Style();
                style.Changed += StyleChanged;
                StyleChanged(this, EventArgs.Empty);
            }
        }
        public Style HeadingStyle => headingStyle;
        public Style FooterStyle => footerStyle;
        public bool OwnerDraw { get; set; }
        public bool FetchStyle { get; set; }
        public bool Button { get; set; }
        public bool ButtonAlways { get; set; }
        public bool ButtonText { get; set; }
        public bool ButtonHeader { get; set; }
        public bool DropDownList { get; set; }
        public bool AutoDropDown { get; set; }
        public bool FilterButton { get; set; }
        public void AutoSize() { View?.DataGridView?.AutoResizeColumn(View.Index, DataGridViewAutoSizeColumnMode.AllCells); }
    }

    public class C1DisplayColumnCollection : IEnumerable
    {
        readonly BaseGrid.Frame grid;
        internal C1DisplayColumnCollection(BaseGrid.Frame grid) { this.grid = grid; }

        List<C1DisplayColumn> Ordered()
        {
            var list = new List<C1DisplayColumn>();
            foreach (C1DataColumn dc in grid.Columns) list.Add(grid.DisplayOf(dc));
            list.Sort((a, b) => (a.DataColumn.View?.DisplayIndex ?? 0).CompareTo(b.DataColumn.View?.DisplayIndex ?? 0));
            return list;
        }

        public int Count => grid.Columns.Count;
        public C1DisplayColumn this[int index] => Ordered()[index];
        public C1DisplayColumn this[string name] => grid.DisplayOf(grid.Columns[name]);
        public C1DisplayColumn this[C1DataColumn col] => grid.DisplayOf(col);
        public int IndexOf(C1DisplayColumn col) => Ordered().IndexOf(col);
        // shows the column again at the given display position
        public void Insert(int index, C1DisplayColumn col)
        {
            var v = col.DataColumn.View;
            if (v == null) return;
            v.Visible = true;
            v.DisplayIndex = Math.Min(index, grid.view.Columns.Count - 1);
        }
        // takes every column out of the split (they are shown again by Insert)
        public void Clear()
        {
            foreach (DataGridViewColumn v in grid.view.Columns) v.Visible = false;
        }
        public IEnumerator GetEnumerator() => Ordered().GetEnumerator();
    }

    public class Split
    {
        readonly BaseGrid.Frame grid;
        internal Split(BaseGrid.Frame grid) { this.grid = grid; DisplayColumns = new C1DisplayColumnCollection(grid); }
        public C1DisplayColumnCollection DisplayColumns { get; }
        public int RecordSelectorWidth { get => grid.RecordSelectorWidth; set => grid.RecordSelectorWidth = value; }
        public bool RecordSelectors { get => grid.RecordSelectors; set => grid.RecordSelectors = value; }
        public DataGridViewRowCollection Rows => grid.view.Rows;
        public int FirstRow { get => grid.FirstRow; set => grid.FirstRow = value; }
        public string Caption { get; set; }
    }

    public class SplitCollection : IEnumerable
    {
        readonly Split split;
        internal SplitCollection(BaseGrid.Frame grid) { split = new Split(grid); }
        public Split this[int index] => split;
        public Split this[int row, int col] => split;
        public int Count => 1;
        public IEnumerator GetEnumerator() { yield return split; }
    }

    public class SelectedRowCollection : CollectionBase
    {
        readonly BaseGrid.Frame grid;
        internal SelectedRowCollection(BaseGrid.Frame grid) { this.grid = grid; }
        public int this[int index] => (int)List[index];
        public int Add(int row) { if (!List.Contains(row)) List.Add(row); return List.IndexOf(row); }
        public bool Contains(int row) => List.Contains(row);
        public int IndexOf(int row) => List.IndexOf(row);
        public void Remove(int row) => List.Remove(row);
        protected override void OnInsertComplete(int index, object value) => grid.SyncSelection();
        protected override void OnRemoveComplete(int index, object value) => grid.SyncSelection();
        protected override void OnClearComplete() => grid.SyncSelection();
        internal void SetFromView(IEnumerable<int> rows) { InnerList.Clear(); foreach (var r in rows) InnerList.Add(r); }
    }

    public class PrintInfo
    {
        public PageSettings PageSettings { get; set; }
        public bool ShowOptionsDialog { get; set; }
        public string PageHeader { get; set; }
        public string PageFooter { get; set; }
    }

    public class PreviewInfo
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
        public double ZoomFactor { get; set; } = 100;
        public string Caption { get; set; }
    }
}

namespace C1.Win.C1TrueDBGrid.Util
{
    public class GridLines
    {
        public Color Color { get; set; } = SystemColors.ControlDark;
        public LineStyleEnum Style { get; set; } = LineStyleEnum.Single;
    }
}
