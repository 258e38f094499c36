// Stand-in for Aspose.Cells (see Workbook.cs): the cells of a sheet, rows, columns and ranges.
namespace Aspose.Cells
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;

    public enum CellValueType { IsNull, IsNumeric, IsString, IsBool, IsDateTime, IsError, IsUnknown }

    public class Cell
    {
        private object hodnota;
        internal Style Styl;

        internal Cell(Cells cells, int row, int column)
        {
            Owner = cells;
            Row = row;
            Column = column;
        }

        internal Cells Owner { get; }
        public int Row { get; }
        public int Column { get; }
        public string Name => CellsHelper.CellIndexToName(Row, Column);

        public object Value
        {
            get => hodnota;
            set => PutValue(value);
        }

        public CellValueType Type
        {
            get
            {
                switch (hodnota)
                {
                    case null: return CellValueType.IsNull;
                    case string _: return CellValueType.IsString;
                    case bool _: return CellValueType.IsBool;
                    case DateTime _: return CellValueType.IsDateTime;
                    // Any value that is not null, text, a truth value or a date reports IsNumeric
                    // here, so IsError and IsUnknown never come back, whereas Aspose.Cells reports
                    // IsError for a cell that holds an error value.
                    default: return CellValueType.IsNumeric;
                }
            }
        }

        /// <summary>
        /// Numbers and dates are turned into text with the current culture's general format here,
        /// not through the cell's number format as Aspose.Cells does, so a cell formatted as "0.00"
        /// holding 2 reads "2" rather than "2.00".
        /// </summary>
        public string StringValue => hodnota is double d ? d.ToString(CultureInfo.CurrentCulture) : hodnota is DateTime t ? t.ToString(CultureInfo.CurrentCulture) : Convert.ToString(hodnota, CultureInfo.CurrentCulture) ?? string.Empty;
        public double DoubleValue => hodnota == null ? 0 : Convert.ToDouble(hodnota is string s ? double.Parse(s, CultureInfo.CurrentCulture) : hodnota, CultureInfo.CurrentCulture);
        public int IntValue => (int)DoubleValue;
        public bool BoolValue => hodnota is bool b && b;
        public DateTime DateTimeValue => hodnota is DateTime t ? t : DateTime.FromOADate(DoubleValue);

        private string vzorec;
        public string Formula
        {
            get => vzorec;
            set => vzorec = string.IsNullOrEmpty(value) ? null : value.StartsWith("=") ? value : "=" + value;
        }

        public bool IsFormula => vzorec != null;
        public bool IsMerged => Owner.OblastSloucena(Row, Column) != null;

        public void PutValue(string stringValue) => PutValue(stringValue, false);

        /// <summary>With isConverted a text that reads as a number, a date or a truth value is kept as that.</summary>
        public void PutValue(string stringValue, bool isConverted)
        {
            vzorec = null;
            if (isConverted && stringValue != null)
            {
                if (double.TryParse(stringValue, NumberStyles.Any, CultureInfo.CurrentCulture, out double d)) { hodnota = d; return; }
                if (bool.TryParse(stringValue, out bool b)) { hodnota = b; return; }
                if (DateTime.TryParse(stringValue, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime t)) { hodnota = t; return; }
            }
            hodnota = stringValue;
        }

        public void PutValue(int intValue) => Nastav(intValue);
        public void PutValue(double doubleValue) => Nastav(doubleValue);
        public void PutValue(decimal value) => Nastav((double)value);
        public void PutValue(bool boolValue) => Nastav(boolValue);
        public void PutValue(DateTime dateTime) => Nastav(dateTime);

        public void PutValue(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _: Nastav(null); break;
                case string s: PutValue(s); break;
                case bool b: Nastav(b); break;
                case DateTime t: Nastav(t); break;
                case IConvertible c when !(value is char): Nastav(c.ToDouble(CultureInfo.InvariantCulture)); break;
                default: Nastav(value.ToString()); break;
            }
        }

        private void Nastav(object v)
        {
            vzorec = null;
            hodnota = v;
        }

        /// <summary>Sets the value that a formula last calculated to (kept when read from a file).</summary>
        internal void NastavVysledek(object v) => hodnota = v;

        /// <summary>A copy of the cell's style; changes take effect through SetStyle.</summary>
        public Style GetStyle() => (Styl ?? Owner.VychoziStyl(Row, Column)).Kopie();

        public void SetStyle(Style style) => Styl = style.Kopie();

        /// <summary>With explicitFlag the cell's style is replaced as a whole.</summary>
        public void SetStyle(Style style, bool explicitFlag) => SetStyle(style);

        /// <summary>
        /// Reads and writes the same A1-style text as Formula, and no reference conversion takes
        /// place, unlike Aspose.Cells, where this property takes and returns the formula in R1C1
        /// notation.
        /// </summary>
        public string R1C1Formula { get => Formula; set => Formula = value; }

        /// <summary>A run of characters in the cell's text; the stand-in formats the whole cell.</summary>
        public FontSetting Characters(int startIndex, int length) => new FontSetting(this, startIndex, length);

        public void SetStyle(Style style, StyleFlag flag)
        {
            var s = GetStyle();
            s.Prevezmi(style, flag);
            Styl = s;
        }

        public Range GetMergedRange()
        {
            var a = Owner.OblastSloucena(Row, Column);
            return a == null ? null : Owner.CreateRange(a.Value.StartRow, a.Value.StartColumn, a.Value.EndRow - a.Value.StartRow + 1, a.Value.EndColumn - a.Value.StartColumn + 1);
        }

        public override string ToString() => Name + ": " + StringValue;
    }

    /// <summary>A run of characters in a cell; its font changes the whole cell's font.</summary>
    public class FontSetting
    {
        private readonly Cell cell;
        internal FontSetting(Cell cell, int startIndex, int length) { this.cell = cell; StartIndex = startIndex; Length = length; }
        public int StartIndex { get; }
        public int Length { get; }
        public Font Font
        {
            get
            {
                var s = cell.GetStyle();
                cell.Styl = s;
                return s.Font;
            }
        }
    }

    public class Row
    {
        private readonly Cells cells;
        internal Row(Cells cells, int index) { this.cells = cells; Index = index; }
        public int Index { get; }
        public double Height { get => cells.GetRowHeight(Index); set => cells.SetRowHeight(Index, value); }
        public bool IsHidden { get => cells.SkryteRadky.Contains(Index); set { if (value) cells.SkryteRadky.Add(Index); else cells.SkryteRadky.Remove(Index); } }
        public Cell this[int column] => cells[Index, column];
        public Style Style { get => GetStyle(); set => SetStyle(value); }
        public Style GetStyle() => (cells.StylyRadku.TryGetValue(Index, out var s) ? s : new Style()).Kopie();
        public void SetStyle(Style style) => cells.StylyRadku[Index] = style.Kopie();

        public void ApplyStyle(Style style, StyleFlag flag)
        {
            var s = GetStyle();
            s.Prevezmi(style, flag);
            cells.StylyRadku[Index] = s;
            foreach (var c in cells.Bunky.Values.Where(c => c.Row == Index)) c.SetStyle(style, flag);
        }
    }

    public class RowCollection : IEnumerable
    {
        private readonly Cells cells;
        internal RowCollection(Cells cells) { this.cells = cells; }
        public Row this[int rowIndex] => new Row(cells, rowIndex);
        public int Count => cells.MaxRow + 1;
        public IEnumerator GetEnumerator() => Enumerable.Range(0, Count).Select(i => this[i]).GetEnumerator();
    }

    public class Column
    {
        private readonly Cells cells;
        internal Column(Cells cells, int index) { this.cells = cells; Index = index; }
        public int Index { get; }
        public double Width { get => cells.GetColumnWidth(Index); set => cells.SetColumnWidth(Index, value); }
        public bool IsHidden { get => cells.SkryteSloupce.Contains(Index); set { if (value) cells.SkryteSloupce.Add(Index); else cells.SkryteSloupce.Remove(Index); } }
        public Style Style { get => GetStyle(); set => SetStyle(value); }
        public Style GetStyle() => (cells.StylySloupcu.TryGetValue(Index, out var s) ? s : new Style()).Kopie();
        public void SetStyle(Style style) => cells.StylySloupcu[Index] = style.Kopie();

        public void ApplyStyle(Style style, StyleFlag flag)
        {
            var s = GetStyle();
            s.Prevezmi(style, flag);
            cells.StylySloupcu[Index] = s;
            foreach (var c in cells.Bunky.Values.Where(c => c.Column == Index)) c.SetStyle(style, flag);
        }
    }

    public class ColumnCollection : IEnumerable
    {
        private readonly Cells cells;
        internal ColumnCollection(Cells cells) { this.cells = cells; }
        public Column this[int columnIndex] => new Column(cells, columnIndex);
        public int Count => cells.MaxColumn + 1;
        public IEnumerator GetEnumerator() => Enumerable.Range(0, Count).Select(i => this[i]).GetEnumerator();
    }

    /// <summary>A rectangle of cells; styles and borders put on it go to each of its cells.</summary>
    public class Range : IEnumerable
    {
        private readonly Cells cells;

        internal Range(Cells cells, int firstRow, int firstColumn, int rowCount, int columnCount)
        {
            this.cells = cells;
            FirstRow = firstRow;
            FirstColumn = firstColumn;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        public int FirstRow { get; }
        public int FirstColumn { get; }
        public int RowCount { get; }
        public int ColumnCount { get; }
        /// <summary>
        /// Setting the name only stores it on this object here, whereas in Aspose.Cells naming a
        /// range also adds it to the workbook's named ranges.
        /// </summary>
        public string Name { get; set; }
        public Worksheet Worksheet => cells.Worksheet;
        public Cell this[int rowOffset, int columnOffset] => cells[FirstRow + rowOffset, FirstColumn + columnOffset];
        public string Address => CellsHelper.CellIndexToName(FirstRow, FirstColumn) + ":" + CellsHelper.CellIndexToName(FirstRow + RowCount - 1, FirstColumn + ColumnCount - 1);

        private IEnumerable<Cell> Vsechny()
        {
            for (int r = 0; r < RowCount; r++)
                for (int c = 0; c < ColumnCount; c++)
                    yield return this[r, c];
        }

        public void ApplyStyle(Style style, StyleFlag flag)
        {
            foreach (var c in Vsechny()) c.SetStyle(style, flag);
        }

        public void SetStyle(Style style)
        {
            foreach (var c in Vsechny()) c.SetStyle(style);
        }

        public void PutValue(string stringValue, bool isConverted, bool setStyle)
        {
            foreach (var c in Vsechny()) c.PutValue(stringValue, isConverted);
        }

        public object Value
        {
            get => this[0, 0].Value;
            set { foreach (var c in Vsechny()) c.PutValue(value); }
        }

        public void Merge() => cells.Merge(FirstRow, FirstColumn, RowCount, ColumnCount);
        public void UnMerge() => cells.UnMerge(FirstRow, FirstColumn, RowCount, ColumnCount);

        /// <summary>Sets one edge of the range's outline, on the cells along that edge.</summary>
        public void SetOutlineBorder(BorderType borderEdge, CellBorderType borderStyle, System.Drawing.Color borderColor)
        {
            for (int r = 0; r < RowCount; r++)
                for (int c = 0; c < ColumnCount; c++)
                {
                    bool naOkraji = borderEdge == BorderType.TopBorder ? r == 0 : borderEdge == BorderType.BottomBorder ? r == RowCount - 1
                        : borderEdge == BorderType.LeftBorder ? c == 0 : borderEdge == BorderType.RightBorder && c == ColumnCount - 1;
                    if (!naOkraji) continue;
                    var bunka = this[r, c];
                    var s = bunka.GetStyle();
                    s.Borders[borderEdge].LineStyle = borderStyle;
                    s.Borders[borderEdge].Color = borderColor;
                    bunka.Styl = s;
                }
        }

        public void SetOutlineBorders(CellBorderType borderStyle, System.Drawing.Color borderColor)
        {
            foreach (var t in new[] { BorderType.TopBorder, BorderType.BottomBorder, BorderType.LeftBorder, BorderType.RightBorder })
                SetOutlineBorder(t, borderStyle, borderColor);
        }

        public double ColumnWidth
        {
            get => cells.GetColumnWidth(FirstColumn);
            set { for (int c = 0; c < ColumnCount; c++) cells.SetColumnWidth(FirstColumn + c, value); }
        }

        public double RowHeight
        {
            get => cells.GetRowHeight(FirstRow);
            set { for (int r = 0; r < RowCount; r++) cells.SetRowHeight(FirstRow + r, value); }
        }

        public IEnumerator GetEnumerator() => Vsechny().GetEnumerator();
        public override string ToString() => Address;
    }

    /// <summary>Converts between cell names ("B3") and zero-based row/column indexes.</summary>
    public static class CellsHelper
    {
        public static string ColumnIndexToName(int column)
        {
            string s = string.Empty;
            for (column++; column > 0; column = (column - 1) / 26)
                s = (char)('A' + (column - 1) % 26) + s;
            return s;
        }

        public static int ColumnNameToIndex(string columnName)
        {
            int c = 0;
            foreach (char ch in columnName.ToUpperInvariant()) c = c * 26 + (ch - 'A' + 1);
            return c - 1;
        }

        public static string CellIndexToName(int row, int column) => ColumnIndexToName(column) + (row + 1).ToString(CultureInfo.InvariantCulture);

        public static void CellNameToIndex(string cellName, out int row, out int column)
        {
            string n = cellName.Trim().Replace("$", string.Empty);
            int i = 0;
            while (i < n.Length && char.IsLetter(n[i])) i++;
            if (i == 0 || i == n.Length) throw new ArgumentException("Invalid cell name: " + cellName);
            column = ColumnNameToIndex(n.Substring(0, i));
            row = int.Parse(n.Substring(i), CultureInfo.InvariantCulture) - 1;
        }
    }
}
