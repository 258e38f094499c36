// Stand-in for GemBox.Spreadsheet (see ExcelFile.cs): cells, ranges and cell styles.
namespace GemBox.Spreadsheet
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;

    public class ExcelFont
    {
        public const int NormalWeight = 400;
        public const int BoldWeight = 700;

        public string Name { get; set; } = "Arial";
        /// <summary>Size in twips (1/20 of a point).</summary>
        public int Size { get; set; } = 200;
        public int Weight { get; set; } = NormalWeight;
        public bool Italic { get; set; }
        public bool Strikeout { get; set; }
        public UnderlineStyle UnderlineStyle { get; set; }
        public Color Color { get; set; } = Color.Black;
        internal ExcelFont Kopie() => (ExcelFont)MemberwiseClone();
    }

    public enum UnderlineStyle { None, Single, Double }

    public class FillPattern
    {
        public FillPatternStyle PatternStyle { get; private set; }
        public Color PatternForegroundColor { get; private set; } = Color.Empty;
        public Color PatternBackgroundColor { get; private set; } = Color.Empty;

        public void SetPattern(FillPatternStyle patternStyle, Color backgroundColor, Color foregroundColor)
        {
            PatternStyle = patternStyle;
            PatternBackgroundColor = backgroundColor;
            PatternForegroundColor = foregroundColor;
        }

        public void SetSolid(Color color) => SetPattern(FillPatternStyle.Solid, color, color);

        internal FillPattern Kopie() => (FillPattern)MemberwiseClone();
    }

    public class CellBorder
    {
        public LineStyle LineStyle { get; set; }
        public Color LineColor { get; set; } = Color.Black;
        internal CellBorder Kopie() => (CellBorder)MemberwiseClone();
    }

    public class CellBorders
    {
        internal CellBorder[] Strany = { new CellBorder(), new CellBorder(), new CellBorder(), new CellBorder() };

        /// <summary>Top, bottom, left, right in that order.</summary>
        public CellBorder this[IndividualBorder border] => Strany[(int)border];

        public void SetBorders(MultipleBorders borders, Color lineColor, LineStyle lineStyle)
        {
            for (int i = 0; i < 4; i++)
                if (((int)borders & (1 << i)) != 0)
                {
                    Strany[i].LineStyle = lineStyle;
                    Strany[i].LineColor = lineColor;
                }
        }

        internal CellBorders Kopie()
        {
            var b = new CellBorders();
            for (int i = 0; i < 4; i++) b.Strany[i] = Strany[i].Kopie();
            return b;
        }
    }

    public enum IndividualBorder { Top, Bottom, Left, Right }

    public class CellStyle
    {
        public ExcelFont Font { get; private set; } = new ExcelFont();
        public CellBorders Borders { get; private set; } = new CellBorders();
        public FillPattern FillPattern { get; private set; } = new FillPattern();
        public HorizontalAlignmentStyle HorizontalAlignment { get; set; }
        public VerticalAlignmentStyle VerticalAlignment { get; set; } = VerticalAlignmentStyle.Bottom;
        public bool WrapText { get; set; }
        public bool ShrinkToFit { get; set; }
        public int Rotation { get; set; }
        public int Indent { get; set; }
        public bool Locked { get; set; } = true;
        public string NumberFormat { get; set; } = string.Empty;

        internal CellStyle Kopie()
        {
            var s = (CellStyle)MemberwiseClone();
            s.Font = Font.Kopie();
            s.Borders = Borders.Kopie();
            s.FillPattern = FillPattern.Kopie();
            return s;
        }
    }

    public class ExcelCell
    {
        internal CellStyle Styl;
        private object hodnota;

        internal ExcelCell(ExcelWorksheet list, int row, int column)
        {
            Worksheet = list;
            Row = row;
            Column = column;
        }

        internal ExcelWorksheet Worksheet { get; }
        internal int Row { get; }
        internal int Column { get; }
        public string Name => CellRange.JmenoBunky(Row, Column);

        public object Value
        {
            get => hodnota;
            set { hodnota = value is DBNull ? null : value; Formula = null; }
        }

        internal void NastavVysledek(object v) => hodnota = v;

        public string Formula { get; set; }

        public void PutValue(object value) => Value = value is decimal d ? (double)d : value;

        /// <summary>The cell's own style; changes to it stay with the cell.</summary>
        public CellStyle Style
        {
            get => Styl ?? (Styl = new CellStyle());
            set => Styl = value?.Kopie();
        }

        public void SetBorders(MultipleBorders multipleBorders, Color lineColor, LineStyle lineStyle) => Style.Borders.SetBorders(multipleBorders, lineColor, lineStyle);

        public override string ToString() => Convert.ToString(hodnota, CultureInfo.CurrentCulture) ?? string.Empty;
    }

    /// <summary>A rectangle of cells; a sheet's Cells is the range of all of them.</summary>
    public class CellRange : IEnumerable
    {
        private readonly ExcelWorksheet list;

        internal CellRange(ExcelWorksheet list, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            this.list = list;
            FirstRowIndex = firstRow;
            FirstColumnIndex = firstColumn;
            LastRowIndex = lastRow;
            LastColumnIndex = lastColumn;
        }

        public int FirstRowIndex { get; }
        public int FirstColumnIndex { get; }
        public int LastRowIndex { get; }
        public int LastColumnIndex { get; }

        public ExcelCell this[int row, int column] => list.Bunka(FirstRowIndex + row, FirstColumnIndex + column);

        public ExcelCell this[string cellName]
        {
            get
            {
                Pozice(cellName, out int r, out int c);
                return list.Bunka(r, c);
            }
        }

        public ExcelCell this[int index] => this[index / (LastColumnIndex - FirstColumnIndex + 1), index % (LastColumnIndex - FirstColumnIndex + 1)];

        public bool Merged
        {
            get => list.Slouceni.Exists(r => r.FirstRowIndex == FirstRowIndex && r.FirstColumnIndex == FirstColumnIndex && r.LastRowIndex == LastRowIndex && r.LastColumnIndex == LastColumnIndex);
            set
            {
                list.Slouceni.RemoveAll(r => r.FirstRowIndex <= LastRowIndex && FirstRowIndex <= r.LastRowIndex && r.FirstColumnIndex <= LastColumnIndex && FirstColumnIndex <= r.LastColumnIndex);
                if (value) list.Slouceni.Add(this);
            }
        }

        public CellRange GetSubrange(string firstCell, string lastCell)
        {
            Pozice(firstCell, out int r1, out int c1);
            Pozice(lastCell, out int r2, out int c2);
            return new CellRange(list, r1, c1, r2, c2);
        }

        public CellRange GetSubrangeAbsolute(int firstRow, int firstColumn, int lastRow, int lastColumn) => new CellRange(list, firstRow, firstColumn, lastRow, lastColumn);

        public void Merge(int firstRow, int firstColumn, int rows, int columns, bool merged) =>
            new CellRange(list, firstRow, firstColumn, firstRow + rows - 1, firstColumn + columns - 1).Merged = merged;

        public void SetBorders(MultipleBorders multipleBorders, Color lineColor, LineStyle lineStyle)
        {
            for (int r = FirstRowIndex; r <= LastRowIndex; r++)
                for (int c = FirstColumnIndex; c <= LastColumnIndex; c++)
                {
                    var m = MultipleBorders.None;
                    if ((multipleBorders & MultipleBorders.Top) != 0 && r == FirstRowIndex || (multipleBorders & MultipleBorders.Horizontal) != 0 && r > FirstRowIndex) m |= MultipleBorders.Top;
                    if ((multipleBorders & MultipleBorders.Bottom) != 0 && r == LastRowIndex || (multipleBorders & MultipleBorders.Horizontal) != 0 && r < LastRowIndex) m |= MultipleBorders.Bottom;
                    if ((multipleBorders & MultipleBorders.Left) != 0 && c == FirstColumnIndex || (multipleBorders & MultipleBorders.Vertical) != 0 && c > FirstColumnIndex) m |= MultipleBorders.Left;
                    if ((multipleBorders & MultipleBorders.Right) != 0 && c == LastColumnIndex || (multipleBorders & MultipleBorders.Vertical) != 0 && c < LastColumnIndex) m |= MultipleBorders.Right;
                    if (m != MultipleBorders.None) list.Bunka(r, c).SetBorders(m, lineColor, lineStyle);
                }
        }

        public object Value
        {
            get => this[0, 0].Value;
            set
            {
                for (int r = FirstRowIndex; r <= LastRowIndex; r++)
                    for (int c = FirstColumnIndex; c <= LastColumnIndex; c++) list.Bunka(r, c).Value = value;
            }
        }

        /// <summary>
        /// Only a setter exists here, while in GemBox a range's Style can also be read.
        /// </summary>
        public CellStyle Style
        {
            set
            {
                for (int r = FirstRowIndex; r <= LastRowIndex; r++)
                    for (int c = FirstColumnIndex; c <= LastColumnIndex; c++) list.Bunka(r, c).Style = value;
            }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (var b in new List<ExcelCell>(list.Bunky.Values))
                if (b.Row >= FirstRowIndex && b.Row <= LastRowIndex && b.Column >= FirstColumnIndex && b.Column <= LastColumnIndex) yield return b;
        }

        internal static string JmenoBunky(int row, int column)
        {
            string s = string.Empty;
            for (int c = column + 1; c > 0; c = (c - 1) / 26) s = (char)('A' + (c - 1) % 26) + s;
            return s + (row + 1).ToString(CultureInfo.InvariantCulture);
        }

        internal static void Pozice(string cellName, out int row, out int column)
        {
            string n = cellName.Trim().ToUpperInvariant();
            int i = 0;
            column = 0;
            for (; i < n.Length && char.IsLetter(n[i]); i++) column = column * 26 + (n[i] - 'A' + 1);
            column--;
            row = int.Parse(n.Substring(i), CultureInfo.InvariantCulture) - 1;
        }
    }
}
