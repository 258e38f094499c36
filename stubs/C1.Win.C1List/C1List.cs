// Stand-in for ComponentOne C1.Win.C1List (C1List, C1Combo), which no registry serves.
// C1List is a Windows Forms ListBox and C1Combo a ComboBox bound to a data source (DataTable,
// DataView); each row is shown as the text of its visible columns. Columns come from the bound
// source, so Columns["x"].CellText(row) reads the row's value. Only the members the client calls
// are here.
namespace C1.Win.C1List
{
    using System;
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    public enum LineStyleEnum { None }
    public enum DataModeEnum { Normal }
    public enum SelectionModeEnum { One, MultiExtended }
    public enum MatchEntryEnum { None }
    public enum MatchCompareEnum { PartiallyEqual }
    public enum MatchColEnum { DisplayMember }
    public enum SortDirEnum { Ascending }
    public enum RowSizingEnum { AllRows }
    public enum CellTipEnum { NoCellTips }

    public class Style
    {
        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }
    }

    public class GridLines
    {
        public Color Color { get; set; }

        public LineStyleEnum Style { get; set; }
    }

    public class ValueItem
    {
        public object Value { get; set; }

        public object DisplayValue { get; set; }
    }

    // One column of the bound source.
    public class C1DataColumn
    {
        private readonly IListOwner owner;

        internal C1DataColumn(IListOwner owner, string dataField)
        {
            this.owner = owner;
            DataField = dataField;
            Caption = dataField;
        }

        public string DataField { get; }

        public string Caption { get; set; }

        // Text of this column in the given row of the bound source.
        public string CellText(int row)
        {
            object v = owner.GetCellValue(row, DataField);
            return v == null || v == DBNull.Value ? string.Empty : Convert.ToString(v);
        }
    }

    public class C1DisplayColumn
    {
        internal C1DisplayColumn(C1DataColumn dataColumn)
        {
            DataColumn = dataColumn;
        }

        public C1DataColumn DataColumn { get; }

        public string Name => DataColumn.DataField;

        public bool Visible { get; set; } = true;

        internal int Width { get; private set; } = 80;

        // Fits the width to the caption and cell texts.
        public void AutoSize()
        {
            // Only the caption text is measured here, in the default control font, and the
            // resulting width is never used when items are drawn. ComponentOne's AutoSize also
            // fits the column to its cell values.
            Width = Math.Max(20, TextRenderer.MeasureText(DataColumn.Caption ?? string.Empty, Control.DefaultFont).Width + 8);
        }
    }

    public class C1DataColumnCollection : Collection<C1DataColumn>
    {
        public C1DataColumn this[string dataField]
        {
            get
            {
                foreach (C1DataColumn c in this)
                    if (string.Equals(c.DataField, dataField, StringComparison.OrdinalIgnoreCase))
                        return c;
                return null;
            }
        }
    }

    public class C1DisplayColumnCollection : Collection<C1DisplayColumn>
    {
        public C1DisplayColumn this[string dataField]
        {
            get
            {
                foreach (C1DisplayColumn c in this)
                    if (string.Equals(c.DataColumn.DataField, dataField, StringComparison.OrdinalIgnoreCase))
                        return c;
                return null;
            }
        }
    }

    public class Split
    {
        public C1DisplayColumnCollection DisplayColumns { get; } = new C1DisplayColumnCollection();
    }

    public class SplitCollection : Collection<Split>
    {
    }

    public delegate void FetchRowStyleEventHandler(object sender, FetchRowStyleEventArgs e);

    public class FetchRowStyleEventArgs : EventArgs
    {
        public FetchRowStyleEventArgs(int row, Style cellStyle)
        {
            Row = row;
            CellStyle = cellStyle;
        }

        public int Row { get; }

        public Style CellStyle { get; }
    }

    internal interface IListOwner
    {
        object GetCellValue(int row, string dataField);
    }

    // Column bookkeeping shared by C1List and C1Combo.
    internal sealed class ColumnSet
    {
        public readonly C1DataColumnCollection Columns = new C1DataColumnCollection();
        public readonly SplitCollection Splits = new SplitCollection();

        public ColumnSet()
        {
            Splits.Add(new Split());
        }

        public void Rebuild(IListOwner owner, object dataSource)
        {
            Columns.Clear();
            Splits[0].DisplayColumns.Clear();
            foreach (PropertyDescriptor pd in ItemProperties(dataSource))
            {
                var col = new C1DataColumn(owner, pd.Name);
                Columns.Add(col);
                Splits[0].DisplayColumns.Add(new C1DisplayColumn(col));
            }
        }

        private static PropertyDescriptorCollection ItemProperties(object dataSource)
        {
            IList list = List(dataSource);
            if (list is ITypedList typed)
                return typed.GetItemProperties(null);
            if (list != null && list.Count > 0)
                return TypeDescriptor.GetProperties(list[0]);
            return PropertyDescriptorCollection.Empty;
        }

        public static IList List(object dataSource)
        {
            if (dataSource is IListSource source)
                return source.GetList();
            return dataSource as IList;
        }

        public static object Cell(object dataSource, int row, string dataField)
        {
            IList list = List(dataSource);
            if (list == null || row < 0 || row >= list.Count)
                return null;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(list[row]).Find(dataField, true);
            return pd?.GetValue(list[row]);
        }

        // The row's text: its visible columns' values joined.
        public string RowText(object item)
        {
            if (Columns.Count == 0)
                return Convert.ToString(item);
            var sb = new StringBuilder();
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(item);
            foreach (C1DisplayColumn dc in Splits[0].DisplayColumns)
            {
                if (!dc.Visible)
                    continue;
                object v = props.Find(dc.DataColumn.DataField, true)?.GetValue(item);
                if (sb.Length > 0)
                    sb.Append("  ");
                sb.Append(v == null || v == DBNull.Value ? string.Empty : Convert.ToString(v));
            }
            return sb.ToString();
        }
    }

    public class C1List : ListBox, IListOwner, ISupportInitialize
    {
        // The designer brackets its settings with BeginInit/EndInit; nothing is deferred here.
        public void BeginInit() { }
        public void EndInit() { }

        private readonly ColumnSet columns = new ColumnSet();
        private object dataSource;

        public C1List()
        {
            FormattingEnabled = true;
        }

        public new object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                columns.Rebuild(this, value);
                base.DataSource = ColumnSet.List(value);
            }
        }

        public C1DataColumnCollection Columns => columns.Columns;

        public SplitCollection Splits => columns.Splits;

        public new SelectionModeEnum SelectionMode
        {
            get => base.SelectionMode == System.Windows.Forms.SelectionMode.MultiExtended ? SelectionModeEnum.MultiExtended : SelectionModeEnum.One;
            set => base.SelectionMode = value == SelectionModeEnum.MultiExtended ? System.Windows.Forms.SelectionMode.MultiExtended : System.Windows.Forms.SelectionMode.One;
        }

        object IListOwner.GetCellValue(int row, string dataField) => ColumnSet.Cell(dataSource, row, dataField);

        protected override void OnFormat(ListControlConvertEventArgs e)
        {
            base.OnFormat(e);
            e.Value = columns.RowText(e.ListItem);
        }

        // Layout and look set by the designer; kept as given.
        public int AddItemCols { get; set; }
        /// <summary>
        /// These settings are stored and read back only, so none of them changes what is drawn. In
        /// ComponentOne's list, Caption adds a caption bar, ColumnHeaders shows column headings,
        /// and AlternatingRows paints rows with EvenRowStyle and OddRowStyle.
        /// </summary>
        public char AddItemSeparator { get; set; } = ';';
        public bool AllowSort { get; set; }
        public bool AlternatingRows { get; set; }
        public string Caption { get; set; } = string.Empty;
        public int CaptionHeight { get; set; }
        public Style CaptionStyle { get; set; } = new Style();
        public int ColumnCaptionHeight { get; set; }
        public int ColumnFooterHeight { get; set; }
        public bool ColumnHeaders { get; set; } = true;
        public int ColumnWidth { get; set; }
        public DataModeEnum DataMode { get; set; }
        public Color DeadAreaBackColor { get; set; }
        public Style EvenRowStyle { get; set; } = new Style();
        public Style FooterStyle { get; set; } = new Style();
        public Style HeadingStyle { get; set; } = new Style();
        public Style HighLightRowStyle { get; set; } = new Style();
        public ImageList.ImageCollection Images { get; } = new ImageList().Images;
        public MatchColEnum MatchCol { get; set; }
        public MatchCompareEnum MatchCompare { get; set; }
        public MatchEntryEnum MatchEntry { get; set; }
        public decimal MatchEntryTimeout { get; set; }
        public Style OddRowStyle { get; set; } = new Style();
        public string PropBag { get; set; } = string.Empty;
        public GridLines RowDivider { get; } = new GridLines();
        public Color RowSubDividerColor { get; set; }
        public bool ScrollTips { get; set; }
        public Style SelectedStyle { get; set; } = new Style();
        public Style Style { get; set; } = new Style();
    }

    public class C1Combo : ComboBox, IListOwner, ISupportInitialize
    {
        // The designer brackets its settings with BeginInit/EndInit; nothing is deferred here.
        public void BeginInit() { }
        public void EndInit() { }

        private readonly ColumnSet columns = new ColumnSet();
        private object dataSource;

        public C1Combo()
        {
            FormattingEnabled = true;
        }

        public new object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                columns.Rebuild(this, value);
                base.DataSource = ColumnSet.List(value);
            }
        }

        public C1DataColumnCollection Columns => columns.Columns;

        public SplitCollection Splits => columns.Splits;

        // Width of the drop-down list.
        public int DropdownWidth
        {
            get => DropDownWidth;
            set => DropDownWidth = value;
        }

        // Name of the data member (column) the combo is about.
        public string DataMember { get; set; } = string.Empty;

        public BorderStyle BorderStyle { get; set; }

        // Orders the bound rows by the column.
        public void Sort(string dataField, SortDirEnum direction)
        {
            if (ColumnSet.List(dataSource) is System.Data.DataView view)
                view.Sort = dataField + " ASC";
        }

        // When set, FetchRowStyle is raised for each row drawn in the list.
        public bool FetchRowStyles
        {
            get => DrawMode == DrawMode.OwnerDrawFixed;
            set => DrawMode = value ? DrawMode.OwnerDrawFixed : DrawMode.Normal;
        }

        public event FetchRowStyleEventHandler FetchRowStyle;

        object IListOwner.GetCellValue(int row, string dataField) => ColumnSet.Cell(dataSource, row, dataField);

        protected override void OnFormat(ListControlConvertEventArgs e)
        {
            base.OnFormat(e);
            if (string.IsNullOrEmpty(DisplayMember))
                e.Value = columns.RowText(e.ListItem);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0)
                return;
            var style = new Style { BackColor = e.BackColor, ForeColor = e.ForeColor };
            FetchRowStyle?.Invoke(this, new FetchRowStyleEventArgs(e.Index, style));
            bool selected = (e.State & DrawItemState.Selected) != 0;
            using (var back = new SolidBrush(selected ? SystemColors.Highlight : style.BackColor))
                e.Graphics.FillRectangle(back, e.Bounds);
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds,
                selected ? SystemColors.HighlightText : style.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        // Layout and look set by the designer; kept as given.
        public int AddItemCols { get; set; }
        /// <summary>
        /// Apart from EditBackColor, EditFont and EditForeColor, which map onto the combo's own
        /// colors and font, and ListCount, these settings are only stored. AutoCompletion, for one,
        /// does not complete typed text here as it does in ComponentOne's combo.
        /// </summary>
        public char AddItemSeparator { get; set; } = ';';
        public bool AllowColMove { get; set; }
        public RowSizingEnum AllowRowSizing { get; set; }
        public bool AllowSort { get; set; }
        public bool AlternatingRows { get; set; }
        public bool AutoCompletion { get; set; }
        public string Caption { get; set; } = string.Empty;
        public int CaptionHeight { get; set; }
        public Style CaptionStyle { get; set; } = new Style();
        public CellTipEnum CellTips { get; set; }
        public int CellTipsWidth { get; set; }
        public int ColumnCaptionHeight { get; set; }
        public int ColumnFooterHeight { get; set; }
        public int ColumnWidth { get; set; }
        public DataModeEnum DataMode { get; set; }
        public Color DeadAreaBackColor { get; set; }
        public int DefColWidth { get; set; }
        public Color EditBackColor { get => BackColor; set => BackColor = value; }
        public Font EditFont { get => Font; set => Font = value; }
        public Color EditForeColor { get => ForeColor; set => ForeColor = value; }
        public int EditorHeight { get; set; }
        public Style EvenRowStyle { get; set; } = new Style();
        public Style FooterStyle { get; set; } = new Style();
        public float GapHeight { get; set; }
        public Style HeadingStyle { get; set; } = new Style();
        public Style HighLightRowStyle { get; set; } = new Style();
        public int ListCount => Items.Count;
        public double MatchEntryTimeout { get; set; }
        public Cursor MouseCursor { get; set; }
        public Style OddRowStyle { get; set; } = new Style();
        public bool PartialRightColumn { get; set; }
        public string PropBag { get; set; } = string.Empty;
        public GridLines RowDivider { get; } = new GridLines();
        public Color RowSubDividerColor { get; set; }
        public bool RowTracking { get; set; }
        public bool ScrollTips { get; set; }
        public Style SelectedStyle { get; set; } = new Style();
        public Style Style { get; set; } = new Style();
    }
}
