// Stand-in for Microsoft.Office.Interop.Excel (see Excel.cs): sheets and ranges. Rows and columns
// are numbered from 1 as in Excel; a range writes into the sheet model behind it.
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Reflection;
    using A = Aspose.Cells;

    public class _Worksheet
    {
        internal readonly A.Worksheet List;
        private readonly _Workbook kniha;

        internal _Worksheet(_Workbook kniha, A.Worksheet list)
        {
            this.kniha = kniha;
            List = list;
        }

        public string Name { get => List.Name; set => List.Name = value; }
        public int Index => List.Index + 1;
        public object Parent => kniha;
        public Range Cells => new Range(this, 1, 1, 1048576, 16384);
        public Range Rows => Cells;
        public Range Columns => Cells;
        public PageSetup PageSetup => new PageSetup(List.PageSetup);

        /// <summary>The rectangle from A1 to the last cell that holds data.</summary>
        public Range UsedRange => new Range(this, 1, 1, Math.Max(1, List.Cells.MaxDataRow + 1), Math.Max(1, List.Cells.MaxDataColumn + 1));

        public Range get_Range(object Cell1, object Cell2)
        {
            Range a = Cell1 as Range ?? Adresa(Convert.ToString(Cell1));
            if (Cell2 == null || Cell2 == Missing.Value) return a;
            Range b = Cell2 as Range ?? Adresa(Convert.ToString(Cell2));
            return new Range(this, Math.Min(a.R1, b.R1), Math.Min(a.C1, b.C1), Math.Max(a.R2, b.R2), Math.Max(a.C2, b.C2));
        }

        public Range get_Range(object Cell1) => get_Range(Cell1, Missing.Value);

        /// <summary>The indexed property Range[Cell1, Cell2] of the interop, as get_Range.</summary>
        public RozsahListu Range => new RozsahListu(this);

        private Range Adresa(string adresa)
        {
            var r = List.Cells.CreateRange(adresa.Replace("$", string.Empty));
            return new Range(this, r.FirstRow + 1, r.FirstColumn + 1, r.FirstRow + r.RowCount, r.FirstColumn + r.ColumnCount);
        }

        public void Activate() => List.Workbook.Worksheets.ActiveSheetIndex = List.Index;
        public void Select(object Replace = null) => Activate();
        /// <summary>
        /// Password and the options are ignored; the sheet is protected with every protection type.
        /// </summary>
        public void Protect(object Password = null, object DrawingObjects = null, object Contents = null, object Scenarios = null, object UserInterfaceOnly = null) => List.Protect(A.ProtectionType.All);
        public void Delete() => List.Workbook.Worksheets.RemoveAt(List.Index);
    }

    /// <summary>Indexer behind _Worksheet.Range[...].</summary>
    public class RozsahListu
    {
        private readonly _Worksheet list;
        internal RozsahListu(_Worksheet list) { this.list = list; }
        public Range this[object Cell1, object Cell2 = null] => list.get_Range(Cell1, Cell2 ?? Missing.Value);
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(_Workbook kniha, A.Worksheet list) : base(kniha, list) { }
    }

    public class PageSetup
    {
        private readonly A.PageSetup ps;
        internal PageSetup(A.PageSetup ps) { this.ps = ps; }
        private const double BodyNaCm = 2.54 / 72;

        public XlPageOrientation Orientation { get => ps.Orientation == A.PageOrientationType.Landscape ? XlPageOrientation.xlLandscape : XlPageOrientation.xlPortrait; set => ps.Orientation = value == XlPageOrientation.xlLandscape ? A.PageOrientationType.Landscape : A.PageOrientationType.Portrait; }
        public XlPaperSize PaperSize { get => (XlPaperSize)(int)ps.PaperSize; set => ps.PaperSize = (A.PaperSizeType)(int)value; }
        /// <summary>
        /// Only an int is taken; false, which in Excel turns zoom off for fitting to pages, leaves
        /// the zoom unchanged.
        /// </summary>
        public object Zoom { get => ps.Zoom; set { if (value is int z) ps.Zoom = z; } }
        public object FitToPagesWide { get => ps.FitToPagesWide; set => ps.FitToPagesWide = value is bool ? 0 : Convert.ToInt32(value); }
        public object FitToPagesTall { get => ps.FitToPagesTall; set => ps.FitToPagesTall = value is bool ? 0 : Convert.ToInt32(value); }
        /// <summary>Margins in points, as Excel gives them.</summary>
        public double LeftMargin { get => ps.LeftMargin / BodyNaCm; set => ps.LeftMargin = value * BodyNaCm; }
        public double RightMargin { get => ps.RightMargin / BodyNaCm; set => ps.RightMargin = value * BodyNaCm; }
        public double TopMargin { get => ps.TopMargin / BodyNaCm; set => ps.TopMargin = value * BodyNaCm; }
        public double BottomMargin { get => ps.BottomMargin / BodyNaCm; set => ps.BottomMargin = value * BodyNaCm; }
        public double HeaderMargin { get => ps.HeaderMargin / BodyNaCm; set => ps.HeaderMargin = value * BodyNaCm; }
        public double FooterMargin { get => ps.FooterMargin / BodyNaCm; set => ps.FooterMargin = value * BodyNaCm; }
        public bool CenterHorizontally { get => ps.CenterHorizontally; set => ps.CenterHorizontally = value; }
        public bool CenterVertically { get => ps.CenterVertically; set => ps.CenterVertically = value; }
        public string PrintTitleRows { get => ps.PrintTitleRows; set => ps.PrintTitleRows = value; }
        public string PrintArea { get => ps.PrintArea; set => ps.PrintArea = value; }
        public string LeftHeader { get => ps.GetHeader(0); set => ps.SetHeader(0, value); }
        public string CenterHeader { get => ps.GetHeader(1); set => ps.SetHeader(1, value); }
        public string RightHeader { get => ps.GetHeader(2); set => ps.SetHeader(2, value); }
        public string LeftFooter { get => ps.GetFooter(0); set => ps.SetFooter(0, value); }
        public string CenterFooter { get => ps.GetFooter(1); set => ps.SetFooter(1, value); }
        public string RightFooter { get => ps.GetFooter(2); set => ps.SetFooter(2, value); }
    }

    /// <summary>A rectangle of cells, rows R1..R2 and columns C1..C2 (from 1).</summary>
    public class Range : IEnumerable
    {
        internal readonly _Worksheet List;
        internal readonly int R1, C1, R2, C2;

        internal Range(_Worksheet list, int r1, int c1, int r2, int c2)
        {
            List = list;
            R1 = r1; C1 = c1; R2 = r2; C2 = c2;
        }

        private A.Cells Bunky => List.List.Cells;
        private A.Cell Prvni => Bunky[R1 - 1, C1 - 1];

        /// <summary>A cell of the range, counted from its top left corner (1, 1).</summary>
        [System.Runtime.CompilerServices.IndexerName("Polozka")]
        public dynamic this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                int r = R1 + Convert.ToInt32(RowIndex) - 1;
                // A single index counts rows in the range's first column, where Excel counts cells
                // left to right, then down; a column letter such as "A" throws here, though Excel
                // accepts it.
                int c = ColumnIndex == null ? C1 : C1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(List, r, c, r, c);
            }
            set => ((Range)this[RowIndex, ColumnIndex]).Value2 = value is Range z ? z.Value2 : (object)value;
        }

        /// <summary>Excel's Item property: the same cells as the range's indexer.</summary>
        public RangeItem Item => new RangeItem(this);

        public Range get_Item(object RowIndex, object ColumnIndex) => (Range)this[RowIndex, ColumnIndex];
        /// <summary>The range of the given size that starts at this range's top left cell.</summary>
        public Range get_Resize(object RowSize, object ColumnSize) =>
            new Range(List, R1, C1, R1 + Convert.ToInt32(RowSize ?? R2 - R1 + 1) - 1, C1 + Convert.ToInt32(ColumnSize ?? C2 - C1 + 1) - 1);

        public Range Cells => this;
        public Range Rows => this;
        public Range Columns => this;
        public Range EntireColumn => new Range(List, 1, C1, 1048576, C2);
        public Range EntireRow => new Range(List, R1, 1, R2, 16384);
        public int Row => R1;
        public int Column => C1;
        public int Count => (R2 - R1 + 1) * (C2 - C1 + 1);
        public Worksheet Worksheet => (Worksheet)List;
        public string Address => A.CellsHelper.CellIndexToName(R1 - 1, C1 - 1) + (Count > 1 ? ":" + A.CellsHelper.CellIndexToName(R2 - 1, C2 - 1) : string.Empty);

        /// <summary>The cells the range really touches: whole rows and columns stop at the used area.</summary>
        private A.Range Oblast()
        {
            int r2 = R2 >= 1048576 ? Math.Max(R1, Bunky.MaxRow + 1) : R2;
            int c2 = C2 >= 16384 ? Math.Max(C1, Bunky.MaxColumn + 1) : C2;
            return Bunky.CreateRange(R1 - 1, C1 - 1, r2 - R1 + 1, c2 - C1 + 1);
        }

        private void Styl(Action<A.Style> zmena)
        {
            foreach (A.Cell c in Oblast())
            {
                var s = c.GetStyle();
                zmena(s);
                c.SetStyle(s);
            }
        }

        /// <summary>One cell's value, or for several cells an array [1..rows, 1..columns].</summary>
        public object Value2
        {
            get
            {
                if (Count == 1) return Prvni.Value;
                var o = Oblast();
                var pole = (object[,])Array.CreateInstance(typeof(object), new[] { o.RowCount, o.ColumnCount }, new[] { 1, 1 });
                for (int r = 0; r < o.RowCount; r++)
                    for (int c = 0; c < o.ColumnCount; c++) pole[r + 1, c + 1] = o[r, c].Value;
                return pole;
            }
            set
            {
                // An array is written from the top left cell whatever the range's size, so a
                // larger array runs past the range; Excel writes only as much as fits.
                if (value is object[,] pole)
                {
                    for (int r = 0; r < pole.GetLength(0); r++)
                        for (int c = 0; c < pole.GetLength(1); c++)
                            Bunky[R1 - 1 + r, C1 - 1 + c].PutValue(pole[r + pole.GetLowerBound(0), c + pole.GetLowerBound(1)]);
                    return;
                }
                foreach (A.Cell c in Oblast())
                    if (value is string s && s.StartsWith("=")) c.Formula = s; else c.PutValue(value);
            }
        }

        public object Value { get => Value2; set => Value2 = value; }
        public object get_Value(object RangeValueDataType = null) => Value2;
        public void set_Value(object RangeValueDataType, object value) => Value2 = value;
        public object Text => Prvni.StringValue;
        public object Formula { get => Prvni.Formula ?? (object)Prvni.StringValue; set => Value2 = value; }

        private Cil Cil => new Cil { Cti = () => StylPrvni, Zmen = ZmenStyl };
        public Font Font => new Font(Cil);
        public Borders Borders => new Borders(this);
        public Interior Interior => new Interior(Cil);

        /// <summary>Setting a named style of the workbook gives the cells its formatting.</summary>
        public object Style
        {
            // Reading gives null here, where Excel gives the range's Style object.
            get => null;
            set { if (value is Style s) Styl(c => c.Copy(s.Styl)); }
        }

        internal static A.TextAlignmentType Vodorovne(object value)
        {
            // Fill and Distributed fall back to General here; in Svisle, Justify becomes Bottom.
            var h = (XlHAlign)Convert.ToInt32(value);
            return h == XlHAlign.xlHAlignLeft ? A.TextAlignmentType.Left : h == XlHAlign.xlHAlignCenter ? A.TextAlignmentType.Center
                : h == XlHAlign.xlHAlignRight ? A.TextAlignmentType.Right : h == XlHAlign.xlHAlignCenterAcrossSelection ? A.TextAlignmentType.CenterAcross
                : h == XlHAlign.xlHAlignJustify ? A.TextAlignmentType.Justify : A.TextAlignmentType.General;
        }

        internal static A.TextAlignmentType Svisle(object value)
        {
            var v = (XlVAlign)Convert.ToInt32(value);
            return v == XlVAlign.xlVAlignTop ? A.TextAlignmentType.Top : v == XlVAlign.xlVAlignCenter ? A.TextAlignmentType.Center
                : v == XlVAlign.xlVAlignDistributed ? A.TextAlignmentType.Distributed : A.TextAlignmentType.Bottom;
        }

        /// <summary>
        /// The getters give fixed defaults, General and Bottom, not the cells' alignment as in
        /// Excel.
        /// </summary>
        public object HorizontalAlignment { get => XlHAlign.xlHAlignGeneral; set { var a = Vodorovne(value); Styl(s => s.HorizontalAlignment = a); } }
        public object VerticalAlignment { get => XlVAlign.xlVAlignBottom; set { var a = Svisle(value); Styl(s => s.VerticalAlignment = a); } }

        public object WrapText { get => Prvni.GetStyle().IsTextWrapped; set => Styl(s => s.IsTextWrapped = Convert.ToBoolean(value)); }
        public object Orientation { get => Prvni.GetStyle().RotationAngle; set => Styl(s => s.RotationAngle = Convert.ToInt32(value)); }
        public object NumberFormat { get => Prvni.GetStyle().Custom; set => Styl(s => s.Custom = Convert.ToString(value)); }
        public object Locked { get => Prvni.GetStyle().IsLocked; set => Styl(s => s.IsLocked = Convert.ToBoolean(value)); }

        public object ColumnWidth
        {
            get => Bunky.GetColumnWidth(C1 - 1);
            set { for (int c = C1; c <= Math.Min(C2, C1 + 16383); c++) Bunky.SetColumnWidth(c - 1, Convert.ToDouble(value)); }
        }

        public object RowHeight
        {
            get => Bunky.GetRowHeight(R1 - 1);
            set { var o = Oblast(); for (int r = 0; r < o.RowCount; r++) Bunky.SetRowHeight(o.FirstRow + r, Convert.ToDouble(value)); }
        }

        public object MergeCells
        {
            get => Prvni.IsMerged;
            set { if (Convert.ToBoolean(value)) Merge(); else UnMerge(); }
        }

        /// <summary>
        /// Across is ignored, so the whole area becomes one merged cell; Excel with Across true
        /// merges each row separately.
        /// </summary>
        public void Merge(object Across = null) => Oblast().Merge();
        public void UnMerge() => Oblast().UnMerge();

        public object BorderAround(object LineStyle = null, XlBorderWeight Weight = XlBorderWeight.xlThin, XlColorIndex ColorIndex = XlColorIndex.xlColorIndexAutomatic, object Color = null)
        {
            // ColorIndex is ignored, and without Color the border is black rather than automatic.
            var barva = Color == null || Color == Missing.Value ? System.Drawing.Color.Black : Barvy.ZOle(Convert.ToInt32(Color));
            Oblast().SetOutlineBorders(Border.Cara(LineStyle, Weight), barva);
            return true;
        }

        public object AutoFit()
        {
            var o = Oblast();
            // Only column widths are fitted; because Rows is the range itself, Rows.AutoFit also
            // widens columns instead of fitting row heights.
            for (int c = 0; c < o.ColumnCount; c++) List.List.AutoFitColumn(o.FirstColumn + c);
            return true;
        }

        /// <summary>
        /// Select and Activate change nothing here.
        /// </summary>
        public object Select() => true;
        public object Activate() => true;
        public object Clear() { foreach (A.Cell c in Oblast()) { c.PutValue((object)null); c.SetStyle(new A.Style()); } return true; }
        public object ClearContents() { foreach (A.Cell c in Oblast()) c.PutValue((object)null); return true; }

        public IEnumerator GetEnumerator()
        {
            var o = Oblast();
            for (int r = 0; r < o.RowCount; r++)
                for (int c = 0; c < o.ColumnCount; c++) yield return new Range(List, o.FirstRow + r + 1, o.FirstColumn + c + 1, o.FirstRow + r + 1, o.FirstColumn + c + 1);
        }

        internal void ZmenStyl(Action<A.Style> zmena) => Styl(zmena);
        internal A.Style StylPrvni => Prvni.GetStyle();
        internal A.Range AsposeOblast => Oblast();
    }

    /// <summary>Gives Range.Item[row, column] as Excel's indexed property.</summary>
    public class RangeItem
    {
        private readonly Range r;
        internal RangeItem(Range r) { this.r = r; }

        public dynamic this[object RowIndex, object ColumnIndex = null]
        {
            get => r[RowIndex, ColumnIndex];
            set => r[RowIndex, ColumnIndex] = value;
        }
    }

    internal static class Barvy
    {
        /// <summary>Excel's OLE colour: 0x00BBGGRR.</summary>
        internal static Color ZOle(int ole) => Color.FromArgb(ole & 0xFF, (ole >> 8) & 0xFF, (ole >> 16) & 0xFF);
        internal static int DoOle(Color c) => c.R | c.G << 8 | c.B << 16;
    }

    /// <summary>Reads and changes a style: the cells of a range, or a named style of the workbook.</summary>
    internal class Cil
    {
        internal Func<A.Style> Cti;
        internal Action<Action<A.Style>> Zmen;
        internal A.Style StylPrvni => Cti();
        internal void ZmenStyl(Action<A.Style> zmena) => Zmen(zmena);
    }

    public class Font
    {
        private readonly Cil r;
        internal Font(Cil r) { this.r = r; }
        public object Bold { get => r.StylPrvni.Font.IsBold; set => r.ZmenStyl(s => s.Font.IsBold = Convert.ToBoolean(value)); }
        public object Italic { get => r.StylPrvni.Font.IsItalic; set => r.ZmenStyl(s => s.Font.IsItalic = Convert.ToBoolean(value)); }
        public object Size { get => r.StylPrvni.Font.Size; set => r.ZmenStyl(s => s.Font.Size = Convert.ToDouble(value)); }
        public object Name { get => r.StylPrvni.Font.Name; set => r.ZmenStyl(s => s.Font.Name = Convert.ToString(value)); }
        /// <summary>
        /// Any underline other than none becomes single, and reading gives a bool rather than
        /// Excel's underline style number.
        /// </summary>
        public object Underline { get => r.StylPrvni.Font.Underline != A.FontUnderlineType.None; set => r.ZmenStyl(s => s.Font.Underline = value is bool b && !b || Convert.ToInt32(value) == -4142 ? A.FontUnderlineType.None : A.FontUnderlineType.Single); }
        public object Color { get => Barvy.DoOle(r.StylPrvni.Font.Color); set => r.ZmenStyl(s => s.Font.Color = Barvy.ZOle(Convert.ToInt32(value))); }
    }

    public class Interior
    {
        private readonly Cil r;
        internal Interior(Cil r) { this.r = r; }

        /// <summary>A colour of Excel's default palette by its number.</summary>
        public object ColorIndex
        {
            // Reading always gives 0; xlColorIndexAutomatic and numbers past the 56-colour palette
            // are ignored when set.
            get => 0;
            set
            {
                int i = Convert.ToInt32(value);
                if (i == (int)XlColorIndex.xlColorIndexNone) r.ZmenStyl(s => s.Pattern = A.BackgroundType.None);
                else if (i > 0 && i <= Paleta.Length) Color = Barvy.DoOle(System.Drawing.ColorTranslator.FromHtml(Paleta[i - 1]));
            }
        }

        private static readonly string[] Paleta =
        {
            "#000000", "#FFFFFF", "#FF0000", "#00FF00", "#0000FF", "#FFFF00", "#FF00FF", "#00FFFF", "#800000", "#008000", "#000080", "#808000", "#800080", "#008080",
            "#C0C0C0", "#808080", "#9999FF", "#993366", "#FFFFCC", "#CCFFFF", "#660066", "#FF8080", "#0066CC", "#CCCCFF", "#000080", "#FF00FF", "#FFFF00", "#00FFFF",
            "#800080", "#800000", "#008080", "#0000FF", "#00CCFF", "#CCFFFF", "#CCFFCC", "#FFFF99", "#99CCFF", "#FF99CC", "#CC99FF", "#FFCC99", "#3366FF", "#33CCCC",
            "#99CC00", "#FFCC00", "#FF9900", "#FF6600", "#666699", "#969696", "#003366", "#339966", "#003300", "#333300", "#993300", "#993366", "#333399", "#333333"
        };

        public object Color
        {
            get => Barvy.DoOle(r.StylPrvni.ForegroundColor);
            set => r.ZmenStyl(s => { s.Pattern = A.BackgroundType.Solid; s.ForegroundColor = Barvy.ZOle(Convert.ToInt32(value)); });
        }
    }

    public class Border
    {
        private readonly Range r;
        private readonly A.BorderType[] strany;
        internal Border(Range r, params A.BorderType[] strany) { this.r = r; this.strany = strany; }

        internal static A.CellBorderType Cara(object lineStyle, XlBorderWeight weight)
        {
            if (lineStyle != null && lineStyle != Missing.Value && Convert.ToInt32(lineStyle) == (int)XlLineStyle.xlLineStyleNone) return A.CellBorderType.None;
            var druh = lineStyle == null || lineStyle == Missing.Value ? XlLineStyle.xlContinuous : (XlLineStyle)Convert.ToInt32(lineStyle);
            if (druh == XlLineStyle.xlDouble) return A.CellBorderType.Double;
            if (druh == XlLineStyle.xlDash) return A.CellBorderType.Dashed;
            if (druh == XlLineStyle.xlDot) return A.CellBorderType.Dotted;
            return weight == XlBorderWeight.xlThick ? A.CellBorderType.Thick : weight == XlBorderWeight.xlMedium ? A.CellBorderType.Medium : weight == XlBorderWeight.xlHairline ? A.CellBorderType.Hair : A.CellBorderType.Thin;
        }

        private XlLineStyle druh = XlLineStyle.xlContinuous;
        private XlBorderWeight vaha = XlBorderWeight.xlThin;

        /// <summary>
        /// The getter gives what this object last set, not the cells' border; each Border handed
        /// out starts as continuous and thin.
        /// </summary>
        public object LineStyle { get => druh; set { druh = (XlLineStyle)Convert.ToInt32(value); Pouzij(); } }
        public object Weight { get => vaha; set { vaha = (XlBorderWeight)Convert.ToInt32(value); Pouzij(); } }
        /// <summary>
        /// ColorIndex and Color are only kept; unlike Excel, they never reach the cells.
        /// </summary>
        public object ColorIndex { get; set; }
        public object Color { get; set; }

        private void Pouzij()
        {
            var cara = Cara(druh, vaha);
            r.ZmenStyl(s => { foreach (var t in strany) s.Borders[t].LineStyle = cara; });
        }
    }

    public class Borders : IEnumerable
    {
        private readonly Range r;
        internal Borders(Range r) { this.r = r; }
        private Border Vse => new Border(r, A.BorderType.LeftBorder, A.BorderType.RightBorder, A.BorderType.TopBorder, A.BorderType.BottomBorder);

        public Border this[XlBordersIndex index]
        {
            get
            {
                switch (index)
                {
                    case XlBordersIndex.xlEdgeLeft: return new Border(r, A.BorderType.LeftBorder);
                    case XlBordersIndex.xlEdgeRight: return new Border(r, A.BorderType.RightBorder);
                    case XlBordersIndex.xlEdgeTop: return new Border(r, A.BorderType.TopBorder);
                    case XlBordersIndex.xlEdgeBottom: return new Border(r, A.BorderType.BottomBorder);
                    // Inside lines set the left and right (or top and bottom) sides of every cell,
                    // so unlike Excel the outer edges get them too.
                    case XlBordersIndex.xlInsideVertical: return new Border(r, A.BorderType.LeftBorder, A.BorderType.RightBorder);
                    case XlBordersIndex.xlInsideHorizontal: return new Border(r, A.BorderType.TopBorder, A.BorderType.BottomBorder);
                    // Diagonal borders touch no sides, so setting them changes nothing.
                    default: return new Border(r);
                }
            }
        }

        /// <summary>
        /// Each access makes a fresh Border, so reading gives continuous and thin whatever was set.
        /// </summary>
        public object LineStyle { get => Vse.LineStyle; set => Vse.LineStyle = value; }
        public object Weight { get => Vse.Weight; set => Vse.Weight = value; }
        public object ColorIndex { get; set; }
        public object Color { get; set; }
        /// <summary>
        /// One Border covering all four sides is enumerated, not one per border index as in Excel.
        /// </summary>
        public IEnumerator GetEnumerator() { yield return Vse; }
    }
}
