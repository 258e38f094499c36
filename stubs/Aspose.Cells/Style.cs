// Stand-in for Aspose.Cells (see Workbook.cs): cell styles, fonts, borders and the flags that pick
// which parts of a style a range takes.
namespace Aspose.Cells
{
    using System.Collections;
    using System.Drawing;

    public enum CellBorderType { None, Thin, Medium, Dashed, Dotted, Thick, Double, Hair, MediumDashed, DashDot, MediumDashDot, DashDotDot, MediumDashDotDot, SlantedDashDot }

    public enum BorderType { LeftBorder = 1, RightBorder = 2, TopBorder = 4, BottomBorder = 8, DiagonalDown = 16, DiagonalUp = 32, Vertical = 64, Horizontal = 128 }

    public enum TextAlignmentType { General, Bottom, Center, CenterAcross, Distributed, Fill, Justify, Left, Right, Top }

    public enum BackgroundType { None, Solid, Gray50, Gray75, Gray25, HorizontalStripe, VerticalStripe, ReverseDiagonalStripe, DiagonalStripe, DiagonalCrosshatch, ThickDiagonalCrosshatch, ThinHorizontalStripe, ThinVerticalStripe, ThinReverseDiagonalStripe, ThinDiagonalStripe, ThinHorizontalCrosshatch, ThinDiagonalCrosshatch, Gray12, Gray6 }

    public enum FontUnderlineType { None, Single, Double, Accounting, DoubleAccounting }

    public class Font
    {
        public string Name { get; set; } = "Arial";
        /// <summary>
        /// Size is a double here, so fractional point sizes such as 10.5 survive. In Aspose.Cells,
        /// Size is an int and only DoubleSize keeps the fraction.
        /// </summary>
        public double Size { get; set; } = 10;
        public double DoubleSize { get => Size; set => Size = value; }
        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
        public bool IsStrikeout { get; set; }
        public FontUnderlineType Underline { get; set; }
        public Color Color { get; set; } = Color.Black;

        internal Font Kopie() => (Font)MemberwiseClone();
    }

    public class Border
    {
        public CellBorderType LineStyle { get; set; }
        public Color Color { get; set; } = Color.Black;
        internal Border Kopie() => (Border)MemberwiseClone();
    }

    public class BorderCollection : IEnumerable
    {
        internal readonly Border[] Strany = { new Border(), new Border(), new Border(), new Border(), new Border(), new Border() };

        private static int Poradi(BorderType t)
        {
            switch (t)
            {
                case BorderType.LeftBorder: return 0;
                case BorderType.RightBorder: return 1;
                case BorderType.TopBorder: return 2;
                case BorderType.BottomBorder: return 3;
                case BorderType.DiagonalDown: return 4;
                default: return 5;
            }
        }

        public Border this[BorderType borderType] => Strany[Poradi(borderType)];

        public CellBorderType DiagonalStyle { get => Strany[4].LineStyle; set { Strany[4].LineStyle = value; Strany[5].LineStyle = value; } }

        /// <summary>
        /// Only the left, right, top and bottom borders are changed here; the two diagonal entries
        /// keep their own style.
        /// </summary>
        public void SetStyle(CellBorderType style)
        {
            for (int i = 0; i < 4; i++) Strany[i].LineStyle = style;
        }

        public void SetColor(Color color)
        {
            for (int i = 0; i < 4; i++) Strany[i].Color = color;
        }

        public IEnumerator GetEnumerator() => Strany.GetEnumerator();

        internal BorderCollection Kopie()
        {
            var b = new BorderCollection();
            for (int i = 0; i < Strany.Length; i++) b.Strany[i] = Strany[i].Kopie();
            return b;
        }
    }

    public class Style
    {
        public Style() { }

        public Font Font { get; private set; } = new Font();
        public BorderCollection Borders { get; private set; } = new BorderCollection();
        public TextAlignmentType HorizontalAlignment { get; set; } = TextAlignmentType.General;
        public TextAlignmentType VerticalAlignment { get; set; } = TextAlignmentType.Bottom;
        public bool IsTextWrapped { get; set; }
        public bool ShrinkToFit { get; set; }
        public bool IsLocked { get; set; } = true;
        public int IndentLevel { get; set; }
        public int RotationAngle { get; set; }
        public BackgroundType Pattern { get; set; }
        public Color ForegroundColor { get; set; } = Color.Empty;
        public Color BackgroundColor { get; set; } = Color.Empty;
        /// <summary>Built-in number format (Excel's index); Custom, where set, wins.</summary>
        public int Number { get; set; }
        public string Custom { get; set; }
        public string Name { get; set; }

        /// <summary>A new style with this one's settings.</summary>
        public Style Copy() => Kopie();

        public void Copy(Style style)
        {
            var k = style.Kopie();
            Font = k.Font; Borders = k.Borders;
            HorizontalAlignment = k.HorizontalAlignment; VerticalAlignment = k.VerticalAlignment;
            IsTextWrapped = k.IsTextWrapped; ShrinkToFit = k.ShrinkToFit; IsLocked = k.IsLocked;
            IndentLevel = k.IndentLevel; RotationAngle = k.RotationAngle; Pattern = k.Pattern;
            ForegroundColor = k.ForegroundColor; BackgroundColor = k.BackgroundColor;
            Number = k.Number; Custom = k.Custom; Name = k.Name;
        }

        /// <summary>
        /// Only the four outer edges named in the flags are set; diagonal, vertical and horizontal
        /// flags are ignored. The result is always true, whether or not any edge matched.
        /// </summary>
        public bool SetBorder(BorderType borderEdge, CellBorderType borderStyle, Color borderColor)
        {
            foreach (BorderType t in new[] { BorderType.LeftBorder, BorderType.RightBorder, BorderType.TopBorder, BorderType.BottomBorder })
                if ((borderEdge & t) != 0)
                {
                    Borders[t].LineStyle = borderStyle;
                    Borders[t].Color = borderColor;
                }
            return true;
        }

        internal Style Kopie()
        {
            var s = (Style)MemberwiseClone();
            s.Font = Font.Kopie();
            s.Borders = Borders.Kopie();
            return s;
        }

        /// <summary>Takes into this style the parts of another that the flag names.</summary>
        internal void Prevezmi(Style z, StyleFlag f)
        {
            if (f.All || f.Font || f.FontName) Font.Name = z.Font.Name;
            if (f.All || f.Font || f.FontSize) Font.Size = z.Font.Size;
            if (f.All || f.Font || f.FontBold) Font.IsBold = z.Font.IsBold;
            if (f.All || f.Font || f.FontItalic) Font.IsItalic = z.Font.IsItalic;
            if (f.All || f.Font || f.FontUnderline) Font.Underline = z.Font.Underline;
            if (f.All || f.Font || f.FontStrike) Font.IsStrikeout = z.Font.IsStrikeout;
            if (f.All || f.Font || f.FontColor) Font.Color = z.Font.Color;
            if (f.All || f.Borders || f.LeftBorder) Borders[BorderType.LeftBorder].LineStyle = z.Borders[BorderType.LeftBorder].LineStyle;
            if (f.All || f.Borders || f.LeftBorder) Borders[BorderType.LeftBorder].Color = z.Borders[BorderType.LeftBorder].Color;
            if (f.All || f.Borders || f.RightBorder) Borders[BorderType.RightBorder].LineStyle = z.Borders[BorderType.RightBorder].LineStyle;
            if (f.All || f.Borders || f.RightBorder) Borders[BorderType.RightBorder].Color = z.Borders[BorderType.RightBorder].Color;
            if (f.All || f.Borders || f.TopBorder) Borders[BorderType.TopBorder].LineStyle = z.Borders[BorderType.TopBorder].LineStyle;
            if (f.All || f.Borders || f.TopBorder) Borders[BorderType.TopBorder].Color = z.Borders[BorderType.TopBorder].Color;
            if (f.All || f.Borders || f.BottomBorder) Borders[BorderType.BottomBorder].LineStyle = z.Borders[BorderType.BottomBorder].LineStyle;
            if (f.All || f.Borders || f.BottomBorder) Borders[BorderType.BottomBorder].Color = z.Borders[BorderType.BottomBorder].Color;
            if (f.All || f.Alignments || f.HorizontalAlignment) HorizontalAlignment = z.HorizontalAlignment;
            if (f.All || f.Alignments || f.VerticalAlignment) VerticalAlignment = z.VerticalAlignment;
            if (f.All || f.Alignments || f.WrapText) IsTextWrapped = z.IsTextWrapped;
            if (f.All || f.Alignments || f.Rotation) RotationAngle = z.RotationAngle;
            if (f.All || f.Alignments || f.Indent) IndentLevel = z.IndentLevel;
            if (f.All || f.Alignments || f.ShrinkToFit) ShrinkToFit = z.ShrinkToFit;
            if (f.All || f.CellShading) { Pattern = z.Pattern; ForegroundColor = z.ForegroundColor; BackgroundColor = z.BackgroundColor; }
            if (f.All || f.NumberFormat) Number = z.Number;
            if (f.All || f.NumberFormat) Custom = z.Custom;
            if (f.All || f.Locked) IsLocked = z.IsLocked;
        }
    }

    /// <summary>Which parts of a style ApplyStyle passes on.</summary>
    public class StyleFlag
    {
        public bool All { get; set; }
        public bool Font { get; set; }
        public bool FontName { get; set; }
        public bool FontSize { get; set; }
        public bool FontBold { get; set; }
        public bool FontItalic { get; set; }
        public bool FontUnderline { get; set; }
        public bool FontStrike { get; set; }
        public bool FontColor { get; set; }
        public bool Borders { get; set; }
        public bool LeftBorder { get; set; }
        public bool RightBorder { get; set; }
        public bool TopBorder { get; set; }
        public bool BottomBorder { get; set; }
        public bool Alignments { get; set; }
        public bool HorizontalAlignment { get; set; }
        public bool VerticalAlignment { get; set; }
        public bool WrapText { get; set; }
        public bool Rotation { get; set; }
        public bool Indent { get; set; }
        public bool ShrinkToFit { get; set; }
        public bool CellShading { get; set; }
        public bool NumberFormat { get; set; }
        public bool Locked { get; set; }
    }
}
