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

        void Notify() => Changed?.Invoke(this, EventArgs.Empty);

        public Color BackColor { get => backColor; set { backColor = value; Notify(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Notify(); } }
        public Font Font { get => font; set { font = value; Notify(); } }
        public AlignHorzEnum HorizontalAlignment { get => horz; set { horz = value; Notify(); } }
        /// <summary>
        /// The image settings and Locked are only stored in this stub and never reach the cells,
        /// since ApplyTo copies just colours, font and alignment, whereas C1TrueDBGrid draws style
        /// images.
        /// </summary>
        public Image BackgroundImage { get; set; }
        public BackgroundPictureDrawModeEnum BackgroundPictureDrawMode { get; set; }
        public Image ForegroundImage { get; set; }
        public ForeGroundPicturePositionEnum ForeGroundPicturePosition { get; set; }
        public bool Locked { get; set; }

        internal void ApplyTo(DataGridViewCellStyle cs)
        {
            if (!backColor.IsEmpty) cs.BackColor = backColor;
            if (!foreColor.IsEmpty) cs.ForeColor = foreColor;
            if (font != null) cs.Font = font;
            if (horz != AlignHorzEnum.General)
                cs.Alignment = horz == AlignHorzEnum.Center ? DataGridViewContentAlignment.MiddleCenter
                    : horz == AlignHorzEnum.Far || horz == AlignHorzEnum.Right ? DataGridViewContentAlignment.MiddleRight
                    : DataGridViewContentAlignment.MiddleLeft;
        }
    }

    public class ValueItem
    {
        public ValueItem(object value, object displayValue) { Value = value; DisplayValue = displayValue; }
        internal readonly object Value, DisplayValue;
    }

    public class ValueItemCollection : CollectionBase
    {
        internal ValueItemCollection() { }
        public int Add(ValueItem item) => List.Add(item);
    }

    public class ValueItems
    {
        internal ValueItems() { }
        public ValueItemCollection Values { get; } = new ValueItemCollection();
        /// <summary>
        /// Presentation is only stored in this stub, so value items never change how a cell is
        /// edited, unlike C1TrueDBGrid, which can show them as combo boxes, check boxes or radio
        /// buttons.
        /// </summary>
        public PresentationEnum Presentation { get; set; }
        public bool Translate { get; set; }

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

        internal C1DataColumn() { }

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
        internal Type DataType;
        public string NumberFormat
        {
            get => View?.DefaultCellStyle.Format;
            // The value "FormatText Event" only clears the cell format in this stub, while
            // C1TrueDBGrid treats it as a request to raise its FormatText event so the program
            // supplies the text; nothing in this stub raises such an event.
            set { var v = View; if (v != null) v.DefaultCellStyle.Format = value == "FormatText Event" ? null : value; numberFormat = value; }
        }
        internal string numberFormat;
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
        public object CellValue(int row) => grid[row, grid.Columns.IndexOf(this)];
        public string CellText(int row)
        {
            var v = ValueItems.ToDisplay(CellValue(row));
            if (v == null || v is DBNull) return string.Empty;
            var fmt = View?.DefaultCellStyle.Format;
            return !string.IsNullOrEmpty(fmt) && v is IFormattable f ? f.ToString(fmt, null) : v.ToString();
        }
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
        internal int IndexOf(C1DataColumn col) => List.IndexOf(col);
        // a column already in the grid stays where it is; a new one is shown after the others
        public int Add(C1DataColumn col)
        {
            int i = IndexOf(col);
            if (i >= 0) return i;
            grid.AddColumn(col);
            return Count - 1;
        }
        internal void InsertInternal(int index, C1DataColumn col) => InnerList.Insert(index, col);
        internal void RemoveInternal(int index) => InnerList.RemoveAt(index);
        internal void ClearInternal() => InnerList.Clear();
        protected override void OnRemoveComplete(int index, object value) => grid.RemoveColumnView(index);
        protected override void OnClearComplete() => grid.ClearColumnViews();
    }

    public class C1DisplayColumn
    {
        readonly BaseGrid.Frame grid;
        Style style = new Style();
        readonly Style headingStyle = new Style();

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
        /// <summary>
        /// OwnerDraw, FetchStyle and the button and drop-down flags below are only stored in this
        /// stub and change nothing on screen, unlike C1TrueDBGrid, where FetchStyle and OwnerDraw
        /// make the grid raise its cell style and owner-draw events.
        /// </summary>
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
        public IEnumerator GetEnumerator() => Ordered().GetEnumerator();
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
    }

    public class Split
    {
        readonly BaseGrid.Frame grid;
        internal Split(BaseGrid.Frame grid) { this.grid = grid; DisplayColumns = new C1DisplayColumnCollection(grid); }
        public C1DisplayColumnCollection DisplayColumns { get; }
        public int RecordSelectorWidth { get => grid.RecordSelectorWidth; set => grid.RecordSelectorWidth = value; }
        public DataGridViewRowCollection Rows => grid.view.Rows;
    }

    public class SplitCollection
    {
        readonly Split split;
        internal SplitCollection(BaseGrid.Frame grid) { split = new Split(grid); }
        /// <summary>
        /// Any index gives the same single split in this stub, unlike C1TrueDBGrid, which can hold
        /// several splits.
        /// </summary>
        public Split this[int index] => split;
    }

    public class SelectedRowCollection : CollectionBase
    {
        readonly BaseGrid.Frame grid;
        internal SelectedRowCollection(BaseGrid.Frame grid) { this.grid = grid; }
        public int Add(int row) { if (!List.Contains(row)) List.Add(row); return List.IndexOf(row); }
        protected override void OnInsertComplete(int index, object value) => grid.SyncSelection();
        protected override void OnRemoveComplete(int index, object value) => grid.SyncSelection();
        protected override void OnClearComplete() => grid.SyncSelection();
        internal void SetFromView(IEnumerable<int> rows) { InnerList.Clear(); foreach (var r in rows) InnerList.Add(r); }
    }

    public class PrintInfo
    {
        internal PrintInfo() { }
        public PageSettings PageSettings { get; set; }
        public bool ShowOptionsDialog { get; set; }
    }

    public class PreviewInfo
    {
        internal PreviewInfo() { }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public double ZoomFactor { get; set; } = 100;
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
