// Stand-in for Aspose.Cells.GridDesktop (Aspose's Windows Forms spreadsheet grid; paid, not served).
// The sheet model of the grid: sheets, cells with values and styles, rows, columns and selections.
// Excel files are read and written through the Aspose.Cells stand-in (NPOI 2.7.2 underneath).
namespace Aspose.Cells.GridDesktop
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    public enum BorderType { LeftBorder = 1, RightBorder = 2, TopBorder = 4, BottomBorder = 8 }

    public enum BorderLineType { None, Thin, Medium, Dashed, Dotted, Thick, Double, Hair }

    public enum HorizontalAlignmentType { Left, Center, Right }

    /// <summary>The grid's licence; the stand-in has no evaluation mode and only keeps what it was given.</summary>
    public class License
    {
        internal static object Licence;
        /// <summary>
        /// A missing or invalid licence raises no error in this stub and is not checked. Aspose
        /// throws when it cannot load the licence.
        /// </summary>
        public void SetLicense(string licenseName) => Licence = licenseName;
        public void SetLicense(Stream stream) => Licence = stream;
    }

    public class Style
    {
        internal readonly BorderLineType[] Cary = new BorderLineType[4];
        internal readonly Color[] BarvyCar = { Color.Black, Color.Black, Color.Black, Color.Black };

        public Style(GridDesktop grid) { }
        internal Style() { }

        public Color Color { get; set; } = Color.Empty;
        public Font Font { get; set; }
        public Color FontColor { get; set; } = Color.Black;
        public HorizontalAlignmentType HAlignment { get; set; }
        /// <summary>
        /// Wrapped, CellLocked, Custom and NumberFormat are only stored here. The grid neither
        /// wraps text nor formats numbers by them, and editing is blocked through
        /// GridCell.Protected rather than CellLocked. Aspose's grid applies these settings.
        /// </summary>
        public bool Wrapped { get; set; }
        public bool CellLocked { get; set; }
        /// <summary>Number format, e.g. "#,##0".</summary>
        public string Custom { get; set; }
        /// <summary>Built-in number format index (9 = whole percent); <see cref="Custom"/> takes precedence.</summary>
        public int NumberFormat { get; set; }

        private static int Strana(BorderType t) => t == BorderType.LeftBorder ? 0 : t == BorderType.RightBorder ? 1 : t == BorderType.TopBorder ? 2 : 3;
        /// <summary>
        /// Border lines and colours are kept in the style but are never drawn or exported in this
        /// stub, unlike Aspose's grid, which shows borders.
        /// </summary>
        public void SetBorderLine(BorderType borderType, BorderLineType lineType) => Cary[Strana(borderType)] = lineType;
        public void SetBorderColor(BorderType borderType, Color color) => BarvyCar[Strana(borderType)] = color;

        internal Style Kopie()
        {
            var s = (Style)MemberwiseClone();
            Array.Copy(Cary, s.Cary, 4);
            Array.Copy(BarvyCar, s.BarvyCar, 4);
            return s;
        }
    }

    public class GridCell
    {
        private readonly Worksheet list;
        internal Style Styl;
        private object hodnota;

        internal GridCell(Worksheet list, int row, int column)
        {
            this.list = list;
            Row = row;
            Column = column;
        }

        public int Row { get; }
        public int Column { get; }
        public string Name => CellsHelper.CellIndexToName(Row, Column);
        public bool Protected { get; set; }
        public string Formula { get; set; }

        public object Value
        {
            get => hodnota;
            set { hodnota = value is DBNull ? null : value; Formula = null; list.Zmeneno(false); }
        }

        public string StringValue => Convert.ToString(hodnota, CultureInfo.CurrentCulture) ?? string.Empty;

        public void PutValue(object value) => Value = value;
        public void PutValue(string value, bool isConverted) =>
            Value = isConverted && double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out double d) ? (object)d : value;

        public Style GetStyle() => (Styl ?? new Style()).Kopie();

        public void SetStyle(Style style)
        {
            Styl = style?.Kopie();
            list.Zmeneno(false);
        }

        public Font GetFont() => Styl?.Font ?? list.Grid?.Font ?? Control.DefaultFontPodklad;
        public Color GetFontColor() => Styl?.FontColor ?? Color.Black;
        public void SetFont(Font font) { var s = GetStyle(); s.Font = font; SetStyle(s); }
        public void SetFontColor(Color color) { var s = GetStyle(); s.FontColor = color; SetStyle(s); }

        public override string ToString() => StringValue;
    }

    internal static class Control
    {
        internal static readonly Font DefaultFontPodklad = System.Windows.Forms.Control.DefaultFont;
    }

    public class GridCells : IEnumerable
    {
        private readonly Worksheet list;
        internal readonly Dictionary<long, GridCell> Bunky = new Dictionary<long, GridCell>();
        internal GridCells(Worksheet list) { this.list = list; }

        public GridCell this[int row, int column]
        {
            get
            {
                long k = ((long)row << 16) | (uint)column;
                if (!Bunky.TryGetValue(k, out var c))
                {
                    Bunky[k] = c = new GridCell(list, row, column);
                    list.MaxRadek = Math.Max(list.MaxRadek, row);
                    list.MaxSloupec = Math.Max(list.MaxSloupec, column);
                }
                return c;
            }
        }

        /// <summary>The cell if it exists, without creating it.</summary>
        internal GridCell Najdi(int row, int column) => Bunky.TryGetValue(((long)row << 16) | (uint)column, out var c) ? c : null;

        public GridCell this[string cellName]
        {
            get
            {
                CellsHelper.CellNameToIndex(cellName, out int r, out int c);
                return this[r, c];
            }
        }

        public void SetColumnWidth(int column, double width) => list.Columns[column].Width = (int)Math.Round(width * 7 + 5);
        public void SetRowHeight(int row, double height) => list.Rows[row].Height = (int)Math.Round(height / 0.75);

        public void Merge(int row, int column, int rows, int columns)
        {
            if (rows * columns > 1) list.Slouceni.Add(new CellRange(row, column, row + rows - 1, column + columns - 1));
            list.Zmeneno();
        }

        public DataTable ExportDataTableAsString(int firstRow, int firstColumn, int totalRows, int totalColumns, bool exportColumnName)
        {
            var t = new DataTable();
            for (int c = 0; c < totalColumns; c++)
            {
                string n = exportColumnName ? this[firstRow, firstColumn + c].StringValue : string.Empty;
                t.Columns.Add(string.IsNullOrEmpty(n) || t.Columns.Contains(n) ? "Column" + (c + 1) : n, typeof(string));
            }
            for (int r = exportColumnName ? 1 : 0; r < totalRows; r++)
                t.Rows.Add(Enumerable.Range(0, totalColumns).Select(c => (object)this[firstRow + r, firstColumn + c].StringValue).ToArray());
            return t;
        }

        public IEnumerator GetEnumerator() => Bunky.Values.GetEnumerator();
    }

    public class GridColumn
    {
        private readonly Worksheet list;
        internal GridColumn(Worksheet list, int index) { this.list = list; Index = index; }
        public int Index { get; }
        /// <summary>Width in pixels.</summary>
        public int Width { get => list.Sirky.TryGetValue(Index, out int w) ? w : 64; set { list.Sirky[Index] = value; list.Zmeneno(); } }
        public bool Hidden { get => list.SkryteSloupce.Contains(Index); set { if (value) list.SkryteSloupce.Add(Index); else list.SkryteSloupce.Remove(Index); list.Zmeneno(); } }
    }

    public class GridRow
    {
        private readonly Worksheet list;
        internal GridRow(Worksheet list, int index) { this.list = list; Index = index; }
        public int Index { get; }
        /// <summary>Height in pixels.</summary>
        public int Height { get => list.Vysky.TryGetValue(Index, out int h) ? h : 20; set { list.Vysky[Index] = value; list.Zmeneno(); } }
        public bool Hidden { get => list.SkryteRadky.Contains(Index); set { if (value) list.SkryteRadky.Add(Index); else list.SkryteRadky.Remove(Index); list.Zmeneno(); } }

        /// <summary>The style of the row's first cell; SetStyle gives every cell of the row the style.</summary>
        public Style GetStyle() => list.Cells[Index, 0].GetStyle();

        public void SetStyle(Style style)
        {
            for (int c = 0; c < list.ColumnsCount; c++) list.Cells[Index, c].SetStyle(style);
        }

        public void SetFont(Font font)
        {
            for (int c = 0; c < list.ColumnsCount; c++) list.Cells[Index, c].SetFont(font);
        }
    }

    public class GridColumns
    {
        private readonly Worksheet list;
        internal GridColumns(Worksheet list) { this.list = list; }
        public GridColumn this[int index] => new GridColumn(list, index);
        public int Count => list.ColumnsCount;
    }

    public class GridRows
    {
        private readonly Worksheet list;
        internal GridRows(Worksheet list) { this.list = list; }
        public GridRow this[int index] => new GridRow(list, index);
        public int Count => list.RowsCount;
    }

    /// <summary>A rectangle of cells, both corners included.</summary>
    public class CellRange
    {
        public CellRange(int startRow, int startColumn, int endRow, int endColumn)
        {
            StartRow = startRow; StartColumn = startColumn; EndRow = endRow; EndColumn = endColumn;
        }

        public int StartRow { get; set; }
        public int StartColumn { get; set; }
        public int EndRow { get; set; }
        public int EndColumn { get; set; }
    }

    public class CellLocation
    {
        internal CellLocation(int row, int column) { Row = row; Column = column; }
        public int Row { get; }
        public int Column { get; }
    }

    public class Worksheet
    {
        internal readonly Dictionary<int, int> Sirky = new Dictionary<int, int>();
        internal readonly Dictionary<int, int> Vysky = new Dictionary<int, int>();
        internal readonly HashSet<int> SkryteRadky = new HashSet<int>();
        internal readonly HashSet<int> SkryteSloupce = new HashSet<int>();
        internal readonly List<CellRange> Slouceni = new List<CellRange>();
        internal readonly List<CellRange> Vyber = new List<CellRange>();
        internal GridDesktop Grid;
        private int radku = 40, sloupcu = 26;
        internal int MaxRadek = -1, MaxSloupec = -1;

        internal Worksheet(GridDesktop grid, string name)
        {
            Grid = grid;
            Name = name;
            Cells = new GridCells(this);
            Columns = new GridColumns(this);
            Rows = new GridRows(this);
        }

        public string Name { get; set; }
        public GridCells Cells { get; }
        public GridColumns Columns { get; }
        public GridRows Rows { get; }
        /// <summary>
        /// Pictures added here are kept but never drawn on the grid or written on export. Aspose's
        /// grid displays them.
        /// </summary>
        public Aspose.Cells.Drawing.PictureCollection Pictures { get; } = new Aspose.Cells.Drawing.PictureCollection();
        public bool IsGridlinesVisible { get; set; } = true;
        /// <summary>A protected sheet lets no cell be edited in the grid.</summary>
        public bool Protected { get; set; }
        public int FrozenRows { get; set; }

        /// <summary>
        /// The range is only recorded for MergesCount, Unmerge and export; the grid still shows
        /// each cell separately. In Aspose's grid, merged cells are displayed as one.
        /// </summary>
        public void Merge(CellRange range)
        {
            Slouceni.Add(range);
            Zmeneno();
        }

        /// <summary>Writes the table's rows (after its column names, if asked) from the given cell.</summary>
        public void ImportDataTable(DataTable dataTable, bool isFieldNameShown, int firstRow, int firstColumn)
        {
            int r = firstRow;
            if (isFieldNameShown)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++) Cells[r, firstColumn + c].PutValue(dataTable.Columns[c].ColumnName);
                r++;
            }
            foreach (DataRow radek in dataTable.Rows)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++) Cells[r, firstColumn + c].PutValue(radek[c]);
                r++;
            }
        }

        public void AutoFitColumns(int firstColumn, int lastColumn)
        {
            for (int c = firstColumn; c <= lastColumn; c++) AutoFitColumn(c);
        }
        public int MergesCount => Slouceni.Count;
        public CellLocation FocusedCellLocation => Grid?.Zamereno ?? new CellLocation(0, 0);

        /// <summary>Rows and columns shown: at least those holding cells.</summary>
        public int RowsCount { get => Math.Max(radku, MaxRadek + 1); set => radku = value; }
        public int ColumnsCount { get => Math.Max(sloupcu, MaxSloupec + 1); set => sloupcu = value; }

        public CellRange[] GetAllSelectedRanges() => Vyber.ToArray();
        public void AddSelectedRange(CellRange range) { Vyber.Add(range); Zmeneno(); }
        public void ClearSelection() { Vyber.Clear(); Zmeneno(); }
        public void SetFirstVisibleRow(int row) => Grid?.PrvniRadek(this, row);

        public void AutoFitColumn(int column)
        {
            int sirka = Cells.Bunky.Values.Where(c => c.Column == column && c.Value != null)
                .Select(c => System.Windows.Forms.TextRenderer.MeasureText(c.StringValue, c.GetFont()).Width + 8).DefaultIfEmpty(64).Max();
            Columns[column].Width = sirka;
        }

        public void Unmerge(int row, int column)
        {
            Slouceni.RemoveAll(r => row >= r.StartRow && row <= r.EndRow && column >= r.StartColumn && column <= r.EndColumn);
            Zmeneno();
        }

        /// <summary>Moves the cells from the column on one column to the right.</summary>
        public void InsertColumn(int column)
        {
            // Only cells move: their value, formula and style are copied, while the Protected flag
            // is left behind. Column widths, hidden columns and merged areas keep their indexes,
            // whereas Aspose shifts them with the inserted column.
            var posun = Cells.Bunky.Values.Where(c => c.Column >= column).OrderByDescending(c => c.Column).ToList();
            foreach (var c in posun)
            {
                Cells.Bunky.Remove(((long)c.Row << 16) | (uint)c.Column);
                var n = Cells[c.Row, c.Column + 1];
                n.Value = c.Value;
                n.Formula = c.Formula;
                n.Styl = c.Styl;
            }
            Zmeneno();
        }

        /// <summary>Tells the grid to show the change: a layout change redraws rows and columns, a content change repaints.</summary>
        internal void Zmeneno(bool rozvrzeni = true) => Grid?.Prekresli(this, rozvrzeni);
    }

    public class WorksheetCollection : IEnumerable
    {
        private readonly GridDesktop grid;
        private readonly List<Worksheet> listy = new List<Worksheet>();
        internal WorksheetCollection(GridDesktop grid) { this.grid = grid; }

        public int Count => listy.Count;
        public Worksheet this[int index] => listy[index];
        public Worksheet this[string name] => listy.FirstOrDefault(w => w.Name == name);

        public Worksheet Add(string sheetName)
        {
            var w = new Worksheet(grid, sheetName);
            listy.Add(w);
            grid.ListyZmeneny();
            return w;
        }

        public Worksheet Add() => Add("Sheet" + (listy.Count + 1));

        public void Remove(Worksheet sheet) { listy.Remove(sheet); grid.ListyZmeneny(); }
        public void RemoveAt(int index) { listy.RemoveAt(index); grid.ListyZmeneny(); }
        public void Remove(int index) => RemoveAt(index);
        public void Remove(string name) => Remove(this[name]);
        internal void Clear() { listy.Clear(); grid.ListyZmeneny(); }
        public IEnumerator GetEnumerator() => listy.GetEnumerator();
    }

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(GridCell cell) { Cell = cell; }
        public GridCell Cell { get; }
    }

    public class CellRangeEventArgs : EventArgs
    {
        public CellRangeEventArgs(CellRange cellRange) { CellRange = cellRange; }
        public CellRange CellRange { get; }
    }

    public class CellKeyEventArgs : EventArgs
    {
        public CellKeyEventArgs(GridCell cell, System.Windows.Forms.Keys keyData) { Cell = cell; KeyData = keyData; }
        public GridCell Cell { get; }
        public System.Windows.Forms.Keys KeyData { get; }
        public int KeyValue => (int)(KeyData & System.Windows.Forms.Keys.KeyCode);
    }

    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void CellRangeEventHandler(object sender, CellRangeEventArgs e);
    public delegate void CellKeyEventHandler(object sender, CellKeyEventArgs e);
}
