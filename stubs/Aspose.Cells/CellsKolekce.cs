// Stand-in for Aspose.Cells (see Workbook.cs): the Cells collection of a sheet.
namespace Aspose.Cells
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;

    public class Cells : IEnumerable
    {
        /// <summary>Excel's default column width (characters) and row height (points).</summary>
        internal const double VychoziSirka = 8.43, VychoziVyska = 12.75;

        internal readonly SortedDictionary<long, Cell> Bunky = new SortedDictionary<long, Cell>();
        internal readonly Dictionary<int, double> Sirky = new Dictionary<int, double>();
        internal readonly Dictionary<int, double> Vysky = new Dictionary<int, double>();
        internal readonly Dictionary<int, Style> StylyRadku = new Dictionary<int, Style>();
        internal readonly Dictionary<int, Style> StylySloupcu = new Dictionary<int, Style>();
        internal readonly HashSet<int> SkryteRadky = new HashSet<int>();
        internal readonly HashSet<int> SkryteSloupce = new HashSet<int>();
        internal readonly List<CellArea> Slouceni = new List<CellArea>();
        /// <summary>Outline groups: (first, last, rows?, hidden?).</summary>
        internal readonly List<Tuple<int, int, bool, bool>> Skupiny = new List<Tuple<int, int, bool, bool>>();

        internal Cells(Worksheet worksheet) { Worksheet = worksheet; }

        internal Worksheet Worksheet { get; }

        private static long Klic(int row, int column) => ((long)row << 16) | (uint)column;

        public Cell this[int row, int column]
        {
            get
            {
                if (row < 0 || column < 0) throw new ArgumentOutOfRangeException(row < 0 ? nameof(row) : nameof(column));
                long k = Klic(row, column);
                if (!Bunky.TryGetValue(k, out var c))
                    Bunky[k] = c = new Cell(this, row, column);
                return c;
            }
        }

        public Cell this[string cellName]
        {
            get
            {
                CellsHelper.CellNameToIndex(cellName, out int r, out int c);
                return this[r, c];
            }
        }

        public RowCollection Rows => new RowCollection(this);
        public ColumnCollection Columns => new ColumnCollection(this);
        public int Count => Bunky.Count;
        public int MaxRow => Bunky.Count == 0 ? -1 : Bunky.Values.Max(c => c.Row);
        public int MaxColumn => Bunky.Count == 0 ? -1 : Bunky.Values.Max(c => c.Column);
        public int MaxDataRow => Data().Select(c => c.Row).DefaultIfEmpty(-1).Max();
        public int MaxDataColumn => Data().Select(c => c.Column).DefaultIfEmpty(-1).Max();

        private IEnumerable<Cell> Data() => Bunky.Values.Where(c => c.Value != null || c.IsFormula);

        internal Style VychoziStyl(int row, int column) =>
            StylyRadku.TryGetValue(row, out var s) ? s : StylySloupcu.TryGetValue(column, out s) ? s : Worksheet.Workbook.DefaultStyle;

        /// <summary>Applies the style to every cell that exists on the sheet.</summary>
        public void ApplyStyle(Style style, StyleFlag flag)
        {
            foreach (var c in Bunky.Values) c.SetStyle(style, flag);
        }

        public void SetColumnWidth(int column, double width) => Sirky[column] = width;
        public double GetColumnWidth(int column) => Sirky.TryGetValue(column, out double w) ? w : VychoziSirka;
        public void SetRowHeight(int row, double height) => Vysky[row] = height;
        public double GetRowHeight(int row) => Vysky.TryGetValue(row, out double h) ? h : VychoziVyska;
        public void SetColumnWidthPixel(int column, int pixels) => Sirky[column] = Math.Max(0, (pixels - 5) / 7.0);
        public int GetColumnWidthPixel(int column) => (int)Math.Round(GetColumnWidth(column) * 7 + 5);
        public void SetRowHeightPixel(int row, int pixels) => Vysky[row] = pixels * 0.75;
        public int GetRowHeightPixel(int row) => (int)Math.Round(GetRowHeight(row) / 0.75);
        /// <summary>
        /// Both values are only stored here: GetColumnWidth and GetRowHeight keep falling back to
        /// VychoziSirka and VychoziVyska, whereas in Aspose.Cells these properties set the default
        /// width and height of the sheet's unsized columns and rows.
        /// </summary>
        public double StandardWidth { get; set; } = VychoziSirka;
        public double StandardHeight { get; set; } = VychoziVyska;

        public void HideRow(int row) => SkryteRadky.Add(row);
        public void UnhideRow(int row, double height) { SkryteRadky.Remove(row); SetRowHeight(row, height); }
        public void HideColumn(int column) => SkryteSloupce.Add(column);
        public void UnhideColumn(int column, double width) { SkryteSloupce.Remove(column); SetColumnWidth(column, width); }

        public void GroupRows(int firstIndex, int lastIndex) => GroupRows(firstIndex, lastIndex, false);

        public void GroupRows(int firstIndex, int lastIndex, bool isHidden)
        {
            Skupiny.Add(Tuple.Create(firstIndex, lastIndex, true, isHidden));
            if (isHidden) for (int r = firstIndex; r <= lastIndex; r++) SkryteRadky.Add(r);
        }

        public void GroupColumns(int firstIndex, int lastIndex) => GroupColumns(firstIndex, lastIndex, false);

        public void GroupColumns(int firstIndex, int lastIndex, bool isHidden)
        {
            Skupiny.Add(Tuple.Create(firstIndex, lastIndex, false, isHidden));
            if (isHidden) for (int c = firstIndex; c <= lastIndex; c++) SkryteSloupce.Add(c);
        }

        public void Merge(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            if (totalRows * totalColumns <= 1) return;
            var nova = CellArea.CreateCellArea(firstRow, firstColumn, firstRow + totalRows - 1, firstColumn + totalColumns - 1);
            Slouceni.RemoveAll(a => Prekryva(a, nova));
            Slouceni.Add(nova);
        }

        public void Merge(int firstRow, int firstColumn, int totalRows, int totalColumns, bool checkConflict) => Merge(firstRow, firstColumn, totalRows, totalColumns);

        public void UnMerge(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            var oblast = CellArea.CreateCellArea(firstRow, firstColumn, firstRow + totalRows - 1, firstColumn + totalColumns - 1);
            Slouceni.RemoveAll(a => Prekryva(a, oblast));
        }

        private static bool Prekryva(CellArea a, CellArea b) =>
            a.StartRow <= b.EndRow && b.StartRow <= a.EndRow && a.StartColumn <= b.EndColumn && b.StartColumn <= a.EndColumn;

        internal CellArea? OblastSloucena(int row, int column)
        {
            foreach (var a in Slouceni)
                if (row >= a.StartRow && row <= a.EndRow && column >= a.StartColumn && column <= a.EndColumn) return a;
            return null;
        }

        public Range CreateRange(int firstRow, int firstColumn, int totalRows, int totalColumns) => new Range(this, firstRow, firstColumn, totalRows, totalColumns);

        public Range CreateRange(string upperLeftCell, string lowerRightCell)
        {
            CellsHelper.CellNameToIndex(upperLeftCell, out int r1, out int c1);
            CellsHelper.CellNameToIndex(lowerRightCell, out int r2, out int c2);
            return CreateRange(Math.Min(r1, r2), Math.Min(c1, c2), Math.Abs(r2 - r1) + 1, Math.Abs(c2 - c1) + 1);
        }

        /// <summary>"A1:C4", "B2", a whole column "A:C" or whole rows "2:5".</summary>
        public Range CreateRange(string address)
        {
            string[] casti = address.Split(':');
            if (casti.Length == 1) return CreateRange(casti[0], casti[0]);
            if (casti[0].All(char.IsLetter))
            {
                int c1 = CellsHelper.ColumnNameToIndex(casti[0]), c2 = CellsHelper.ColumnNameToIndex(casti[1]);
                // Whole columns reach only down to the last existing row here, or a single row on
                // an empty sheet, while in Aspose.Cells "A:C" covers every row of the sheet.
                return CreateRange(0, c1, Math.Max(MaxRow + 1, 1), c2 - c1 + 1);
            }
            if (casti[0].All(char.IsDigit))
            {
                int r1 = int.Parse(casti[0]) - 1, r2 = int.Parse(casti[1]) - 1;
                // Whole rows likewise stop at the last existing column here, or a single column on
                // an empty sheet, while in Aspose.Cells "2:5" spans every column of the sheet.
                return CreateRange(r1, 0, r2 - r1 + 1, Math.Max(MaxColumn + 1, 1));
            }
            return CreateRange(casti[0], casti[1]);
        }

        /// <summary>
        /// Uses the same bound as the whole-row and whole-column addresses: the extent of the
        /// existing cells, not the whole sheet as in Aspose.Cells.
        /// </summary>
        public Range CreateRange(int firstIndex, int number, bool isVertical) =>
            isVertical ? CreateRange(0, firstIndex, Math.Max(MaxRow + 1, 1), number) : CreateRange(firstIndex, 0, number, Math.Max(MaxColumn + 1, 1));

        /// <summary>Writes a table's rows (and, if asked, its column names first) from the given cell.</summary>
        public int ImportDataTable(DataTable dataTable, bool isFieldNameShown, int firstRow, int firstColumn)
        {
            int r = firstRow;
            if (isFieldNameShown)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++) this[r, firstColumn + c].PutValue(dataTable.Columns[c].ColumnName);
                r++;
            }
            foreach (DataRow row in dataTable.Rows)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++) this[r, firstColumn + c].PutValue(row[c]);
                r++;
            }
            return dataTable.Rows.Count;
        }

        public int ImportDataTable(DataTable dataTable, bool isFieldNameShown, string startCell)
        {
            CellsHelper.CellNameToIndex(startCell, out int r, out int c);
            return ImportDataTable(dataTable, isFieldNameShown, r, c);
        }

        public DataTable ExportDataTable(int firstRow, int firstColumn, int totalRows, int totalColumns) => Vypis(firstRow, firstColumn, totalRows, totalColumns, false, false);

        public DataTable ExportDataTable(int firstRow, int firstColumn, int totalRows, int totalColumns, bool exportColumnName) => Vypis(firstRow, firstColumn, totalRows, totalColumns, exportColumnName, false);

        public DataTable ExportDataTableAsString(int firstRow, int firstColumn, int totalRows, int totalColumns) => Vypis(firstRow, firstColumn, totalRows, totalColumns, false, true);

        public DataTable ExportDataTableAsString(int firstRow, int firstColumn, int totalRows, int totalColumns, bool exportColumnName) => Vypis(firstRow, firstColumn, totalRows, totalColumns, exportColumnName, true);

        private DataTable Vypis(int firstRow, int firstColumn, int totalRows, int totalColumns, bool nazvy, bool jakoText)
        {
            var t = new DataTable();
            for (int c = 0; c < totalColumns; c++)
            {
                string jmeno = nazvy ? this[firstRow, firstColumn + c].StringValue : "Column" + (c + 1);
                if (string.IsNullOrEmpty(jmeno) || t.Columns.Contains(jmeno)) jmeno = "Column" + (c + 1);
                // Columns that are not exported as text are typed object here, whereas
                // Aspose.Cells's ExportDataTable gives each column a type taken from the values in
                // its cells.
                t.Columns.Add(jmeno, jakoText ? typeof(string) : typeof(object));
            }
            for (int r = nazvy ? 1 : 0; r < totalRows; r++)
            {
                var radek = t.NewRow();
                for (int c = 0; c < totalColumns; c++)
                {
                    // reading does not create the cell: Rows.Count stays that of the cells written
                    Bunky.TryGetValue(Klic(firstRow + r, firstColumn + c), out var bunka);
                    radek[c] = jakoText ? (object)(bunka?.StringValue ?? "") : bunka?.Value ?? DBNull.Value;
                }
                t.Rows.Add(radek);
            }
            return t;
        }

        /// <summary>
        /// Insertion and deletion move cell values, cell styles, row heights and merged areas that
        /// start at or below the row, but row styles, hidden rows and outline groups keep their
        /// indexes here, whereas Aspose.Cells moves them with the rows.
        /// </summary>
        public void InsertRows(int rowIndex, int totalRows) => Posun(rowIndex, totalRows);
        public void InsertRow(int rowIndex) => Posun(rowIndex, 1);
        public void DeleteRow(int rowIndex) => DeleteRows(rowIndex, 1);

        public void DeleteRows(int rowIndex, int totalRows)
        {
            foreach (var k in Bunky.Where(b => b.Value.Row >= rowIndex && b.Value.Row < rowIndex + totalRows).Select(b => b.Key).ToList()) Bunky.Remove(k);
            Posun(rowIndex + totalRows, -totalRows);
        }

        /// <summary>Moves every cell at or below a row by the given count of rows.</summary>
        private void Posun(int odRadku, int o)
        {
            var presun = Bunky.Values.Where(c => c.Row >= odRadku).ToList();
            foreach (var c in presun) Bunky.Remove(Klic(c.Row, c.Column));
            foreach (var c in presun)
            {
                var n = this[c.Row + o, c.Column];
                n.Styl = c.Styl;
                if (c.IsFormula) n.Formula = c.Formula; else n.PutValue(c.Value);
            }
            var vysky = Vysky.Where(v => v.Key >= odRadku).ToList();
            foreach (var v in vysky) Vysky.Remove(v.Key);
            foreach (var v in vysky) Vysky[v.Key + o] = v.Value;
            for (int i = 0; i < Slouceni.Count; i++)
                if (Slouceni[i].StartRow >= odRadku)
                {
                    var a = Slouceni[i];
                    a.StartRow += o; a.EndRow += o;
                    Slouceni[i] = a;
                }
        }

        public void Clear()
        {
            Bunky.Clear(); Sirky.Clear(); Vysky.Clear(); Slouceni.Clear(); StylyRadku.Clear(); StylySloupcu.Clear();
            SkryteRadky.Clear(); SkryteSloupce.Clear(); Skupiny.Clear();
        }

        internal void Copy(Cells z)
        {
            Clear();
            foreach (var c in z.Bunky.Values)
            {
                var n = this[c.Row, c.Column];
                n.Styl = c.Styl?.Kopie();
                if (c.IsFormula) n.Formula = c.Formula; else n.PutValue(c.Value);
            }
            foreach (var p in z.Sirky) Sirky[p.Key] = p.Value;
            foreach (var p in z.Vysky) Vysky[p.Key] = p.Value;
            Slouceni.AddRange(z.Slouceni);
        }

        /// <summary>Height of a row from the count of lines its wrapped cells need.</summary>
        internal void PrizpusobRadek(int row) => PrizpusobRadek(row, 0, int.MaxValue);

        /// <summary>
        /// Only estimates the height from character counts, a width of font size / 10 per character
        /// and 1.3 × font size points per line, whereas Aspose.Cells's row autofit measures the
        /// rendered text.
        /// </summary>
        internal void PrizpusobRadek(int row, int firstColumn, int lastColumn)
        {
            double vyska = 0;
            foreach (var c in Bunky.Values.Where(b => b.Row == row && b.Column >= firstColumn && b.Column <= lastColumn && b.Value != null))
            {
                var s = c.GetStyle();
                double sirka = GetColumnWidth(c.Column);
                var sl = OblastSloucena(row, c.Column);
                if (sl != null) sirka = Enumerable.Range(sl.Value.StartColumn, sl.Value.EndColumn - sl.Value.StartColumn + 1).Sum(GetColumnWidth);
                int radky = 1;
                if (s.IsTextWrapped && sirka > 0)
                    radky = c.StringValue.Split('\n').Sum(r => Math.Max(1, (int)Math.Ceiling(r.Length * s.Font.Size / 10.0 / sirka)));
                vyska = Math.Max(vyska, radky * s.Font.Size * 1.3);
            }
            if (vyska > 0) SetRowHeight(row, Math.Max(vyska, VychoziVyska));
        }

        internal void PrizpusobSloupec(int column, int firstRow, int lastRow)
        {
            double sirka = 0;
            foreach (var c in Bunky.Values.Where(b => b.Column == column && b.Row >= firstRow && b.Row <= lastRow && b.Value != null && OblastSloucena(b.Row, b.Column) == null))
                sirka = Math.Max(sirka, c.StringValue.Split('\n').Max(r => r.Length) * c.GetStyle().Font.Size / 10.0 + 1);
            if (sirka > 0) SetColumnWidth(column, Math.Min(255, sirka));
        }

        public IEnumerator GetEnumerator() => Bunky.Values.GetEnumerator();
    }
}
