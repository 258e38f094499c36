// Stand-in for GemBox.Spreadsheet (GemBox's spreadsheet library; paid, not served here). A working
// replacement holding only what the client calls: a workbook whose cells keep values and styles,
// saved to and loaded from real .xls/.xlsx files through NPOI 2.7.2 (see NpoiPrevod.cs).
// Units are GemBox's: font size in twips (1/20 pt), column width in 1/256 of a character.
namespace GemBox.Spreadsheet
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;

    public enum XlsOptions { None, PreserveAll }

    public enum HorizontalAlignmentStyle { General, Left, Center, Right, Fill, Justify, CenterAcross, Distributed }

    public enum VerticalAlignmentStyle { Top, Center, Bottom, Justify, Distributed }

    public enum LineStyle { None, Thin, Medium, Dashed, Dotted, Thick, Double, Hair }

    public enum FillPatternStyle { None, Solid, Gray50, Gray75, Gray25, Gray12, Gray6 }

    [Flags]
    public enum MultipleBorders
    {
        None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8, Horizontal = 16, Vertical = 32,
        Outside = Top | Bottom | Left | Right, All = Outside | Horizontal | Vertical
    }

    /// <summary>The licence key of the real library; the stand-in has no free-use limit and only keeps the key.</summary>
    public static class SpreadsheetInfo
    {
        internal static string Klic;
        public static void SetLicense(string licenseKey) => Klic = licenseKey;
    }

    public class ExcelFile
    {
        public ExcelFile() { Worksheets = new ExcelWorksheetCollection(); }

        public ExcelWorksheetCollection Worksheets { get; }

        public void LoadXls(string fileName) => Nacti(fileName);
        /// <summary>
        /// The options argument is ignored, so this stub keeps only what it models, unlike the
        /// library, where XlsOptions.PreserveAll also keeps parts of the file it does not otherwise
        /// read.
        /// </summary>
        public void LoadXls(string fileName, XlsOptions options) => Nacti(fileName);
        /// <summary>
        /// The options argument is ignored here as well, unlike the library's preserve options.
        /// </summary>
        public void LoadXlsx(string fileName, XlsxOptions options) => Nacti(fileName);
        public void SaveXls(string fileName) => Uloz(fileName, false);
        public void SaveXlsx(string fileName) => Uloz(fileName, true);

        private void Nacti(string fileName)
        {
            using (var s = File.OpenRead(fileName))
                NpoiPrevod.Nacti(this, s);
        }

        private void Uloz(string fileName, bool xlsx)
        {
            using (var s = File.Create(fileName))
                NpoiPrevod.Uloz(this, s, xlsx);
        }
    }

    public enum XlsxOptions { None, PreserveMakeCopy, PreserveKeepOpen }

    public class ExcelWorksheetCollection : IEnumerable
    {
        private readonly List<ExcelWorksheet> listy = new List<ExcelWorksheet>();
        public int Count => listy.Count;
        public ExcelWorksheet this[int index] => listy[index];
        public ExcelWorksheet this[string name] => listy.FirstOrDefault(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase));
        public ExcelWorksheet ActiveWorksheet { get; set; }

        /// <summary>Adds a new sheet holding a copy of the source sheet's cells, sizes and merges.</summary>
        public ExcelWorksheet AddCopy(string destinationWorksheetName, ExcelWorksheet sourceWorksheet)
        {
            var w = Add(destinationWorksheetName);
            foreach (var b in sourceWorksheet.Bunky.Values)
            {
                var n = w.Bunka(b.Row, b.Column);
                n.NastavVysledek(b.Value);
                n.Formula = b.Formula;
                n.Styl = b.Styl?.Kopie();
            }
            foreach (var p in sourceWorksheet.Columns.Sirky) w.Columns.Sirky[p.Key] = p.Value;
            foreach (var p in sourceWorksheet.Rows.Vysky) w.Rows.Vysky[p.Key] = p.Value;
            foreach (var r in sourceWorksheet.Slouceni) w.Slouceni.Add(new CellRange(w, r.FirstRowIndex, r.FirstColumnIndex, r.LastRowIndex, r.LastColumnIndex));
            return w;
        }

        public ExcelWorksheet Add(string worksheetName)
        {
            var w = new ExcelWorksheet(worksheetName);
            listy.Add(w);
            if (ActiveWorksheet == null) ActiveWorksheet = w;
            return w;
        }

        public IEnumerator GetEnumerator() => listy.GetEnumerator();
    }

    public class ExcelWorksheet
    {
        internal ExcelWorksheet(string name)
        {
            Name = name;
            Cells = new CellRange(this, 0, 0, int.MaxValue - 1, 255);
            Rows = new ExcelRowCollection(this);
            Columns = new ExcelColumnCollection(this);
        }

        public string Name { get; set; }
        public CellRange Cells { get; }
        public ExcelRowCollection Rows { get; }
        public ExcelColumnCollection Columns { get; }
        public bool Protected { get; set; }
        public ExcelPrintOptions PrintOptions { get; } = new ExcelPrintOptions();

        /// <summary>Writes the table's rows (after its column names, if asked) from the given cell.</summary>
        public void InsertDataTable(System.Data.DataTable dataTable, string startCell, bool columnHeaders)
        {
            CellRange.Pozice(startCell, out int r, out int c0);
            if (columnHeaders)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++) Bunka(r, c0 + c).Value = dataTable.Columns[c].ColumnName;
                r++;
            }
            foreach (System.Data.DataRow radek in dataTable.Rows)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++) Bunka(r, c0 + c).PutValue(radek[c]);
                r++;
            }
        }

        internal readonly Dictionary<long, ExcelCell> Bunky = new Dictionary<long, ExcelCell>();
        internal readonly List<CellRange> Slouceni = new List<CellRange>();
        internal WorksheetPanes Panely;

        internal ExcelCell Bunka(int row, int column)
        {
            long k = ((long)row << 16) | (uint)column;
            if (!Bunky.TryGetValue(k, out var c)) Bunky[k] = c = new ExcelCell(this, row, column);
            return c;
        }

        public WorksheetPanes Panes
        {
            get => Panely;
            set => Panely = value;
        }
    }

    /// <summary>Frozen panes: the count of columns and rows kept in view.</summary>
    public class WorksheetPanes
    {
        /// <summary>
        /// Only the split column and row are kept. State, topLeftCell and activePane are ignored,
        /// and saving always writes a frozen pane, so PanesState.Split gives no split view as it
        /// does in the library.
        /// </summary>
        public WorksheetPanes(PanesState state, int splitColumn, int splitRow, string topLeftCell, PanePosition activePane)
        {
            SplitColumn = splitColumn;
            SplitRow = splitRow;
        }

        public int SplitColumn { get; }
        public int SplitRow { get; }
    }

    public enum PanesState { Frozen, Split }

    /// <summary>
    /// None of these values is written on save here, unlike the library, which stores them in the
    /// sheet's page setup.
    /// </summary>
    public class ExcelPrintOptions
    {
        public int FitWorksheetWidthToPages { get; set; }
        public int FitWorksheetHeightToPages { get; set; }
        public bool Portrait { get; set; } = true;
    }

    public enum PanePosition { TopLeft, TopRight, BottomLeft, BottomRight }

    public class ExcelRow
    {
        private readonly ExcelWorksheet list;
        internal ExcelRow(ExcelWorksheet list, int index) { this.list = list; Index = index; }
        public int Index { get; }
        public CellRange Cells => new CellRange(list, Index, 0, Index, 255);

        /// <summary>Row height in twips.</summary>
        public int Height
        {
            get => list.Rows.Vysky.TryGetValue(Index, out int h) ? h : 255;
            set => list.Rows.Vysky[Index] = value;
        }

        /// <summary>The row's style: cells of the row that have no style of their own take it.</summary>
        public CellStyle Style
        {
            get
            {
                if (!list.Rows.Styly.TryGetValue(Index, out var s)) list.Rows.Styly[Index] = s = new CellStyle();
                return s;
            }
            set => list.Rows.Styly[Index] = value?.Kopie();
        }

        /// <summary>Inserts copies of the source row before this one; the rows from here move down.</summary>
        public void InsertCopy(int rowCount, ExcelRow sourceRow)
        {
            // Only cell values, formulas and cell styles move down, and the new rows take the
            // source row's height. Heights, hidden flags, row styles and merged regions of the
            // rows pushed down keep their old indices, while the library moves whole rows.
            var zdroj = sourceRow.list.Bunky.Values.Where(b => b.Row == sourceRow.Index).Select(b => new { b.Column, b.Value, b.Formula, Styl = b.Styl?.Kopie() }).ToList();
            int vyskaZdroje = sourceRow.Height;
            var nize = list.Bunky.Values.Where(b => b.Row >= Index).OrderByDescending(b => b.Row).ToList();
            foreach (var b in nize) list.Bunky.Remove(((long)b.Row << 16) | (uint)b.Column);
            foreach (var b in nize)
            {
                var n = list.Bunka(b.Row + rowCount, b.Column);
                n.NastavVysledek(b.Value);
                n.Formula = b.Formula;
                n.Styl = b.Styl;
            }
            for (int i = 0; i < rowCount; i++)
            {
                foreach (var z in zdroj)
                {
                    var n = list.Bunka(Index + i, z.Column);
                    n.NastavVysledek(z.Value);
                    n.Formula = z.Formula;
                    n.Styl = z.Styl?.Kopie();
                }
                list.Rows.Vysky[Index + i] = vyskaZdroje;
            }
        }

        public bool Hidden { get => list.Rows.Skryte.Contains(Index); set { if (value) list.Rows.Skryte.Add(Index); else list.Rows.Skryte.Remove(Index); } }

        /// <summary>Removes the row; the rows below move up one.</summary>
        public void Delete()
        {
            // Only cells move up here. Row heights, hidden flags, row styles and merged regions
            // below the deleted row keep their old indices, unlike in the library.
            foreach (var k in list.Bunky.Where(b => b.Value.Row == Index).Select(b => b.Key).ToList()) list.Bunky.Remove(k);
            var nize = list.Bunky.Values.Where(b => b.Row > Index).ToList();
            foreach (var b in nize) list.Bunky.Remove(((long)b.Row << 16) | (uint)b.Column);
            foreach (var b in nize)
            {
                var n = list.Bunka(b.Row - 1, b.Column);
                n.Value = b.Value;
                n.Formula = b.Formula;
                n.Styl = b.Styl;
            }
        }
    }

    public class ExcelRowCollection : IEnumerable
    {
        private readonly ExcelWorksheet list;
        internal readonly Dictionary<int, int> Vysky = new Dictionary<int, int>();
        internal readonly HashSet<int> Skryte = new HashSet<int>();
        internal readonly Dictionary<int, CellStyle> Styly = new Dictionary<int, CellStyle>();
        internal ExcelRowCollection(ExcelWorksheet list) { this.list = list; }
        public ExcelRow this[int index] => new ExcelRow(list, index);
        public int Count => list.Bunky.Count == 0 ? 0 : list.Bunky.Values.Max(b => b.Row) + 1;
        public IEnumerator GetEnumerator() => Enumerable.Range(0, Count).Select(i => this[i]).GetEnumerator();
    }

    public class ExcelColumn
    {
        private readonly ExcelWorksheet list;
        internal ExcelColumn(ExcelWorksheet list, int index) { this.list = list; Index = index; }
        public int Index { get; }

        /// <summary>Column width in 1/256 of a character.</summary>
        public int Width
        {
            get => list.Columns.Sirky.TryGetValue(Index, out int w) ? w : 2340;
            set => list.Columns.Sirky[Index] = value;
        }

        /// <summary>Fits the width to the longest text in the column.</summary>
        public void AutoFit()
        {
            // The width is estimated from character counts rather than measured in the cell's font
            // as the library does. A longest text of 10 characters gives (10 + 2) * 256 = 3072,
            // and a column with no values gets (8 + 2) * 256 = 2560.
            int znaku = list.Bunky.Values.Where(b => b.Column == Index && b.Value != null).Select(b => b.ToString().Length).DefaultIfEmpty(8).Max();
            Width = Math.Min(255, znaku + 2) * 256;
        }

        public bool Hidden { get => list.Columns.Skryte.Contains(Index); set { if (value) list.Columns.Skryte.Add(Index); else list.Columns.Skryte.Remove(Index); } }
    }

    public class ExcelColumnCollection
    {
        private readonly ExcelWorksheet list;
        internal readonly Dictionary<int, int> Sirky = new Dictionary<int, int>();
        internal readonly HashSet<int> Skryte = new HashSet<int>();
        internal ExcelColumnCollection(ExcelWorksheet list) { this.list = list; }
        public ExcelColumn this[int index] => new ExcelColumn(list, index);
    }
}
