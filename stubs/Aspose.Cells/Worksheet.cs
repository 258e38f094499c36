// Stand-in for Aspose.Cells (see Workbook.cs): sheets, page setup, pictures, conditional formats.
namespace Aspose.Cells
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using Aspose.Cells.Drawing;

    /// <summary>
    /// Mimics Aspose.Cells sheets and their parts: page setup, pictures, shapes, links and
    /// conditional formats are kept as plain lists and fields. A sheet reaches its workbook and its
    /// position through the collection that created it.
    /// </summary>
    public enum PageOrientationType { Portrait, Landscape }

    public enum PaperSizeType { PaperLetter = 1, PaperA3 = 8, PaperA4 = 9, PaperA5 = 11 }

    public enum ProtectionType { All, Contents, Objects, Scenarios, Structure, Windows, None }

    public class Worksheet
    {
        private readonly WorksheetCollection kolekce;

        internal Worksheet(WorksheetCollection kolekce, string name)
        {
            this.kolekce = kolekce;
            Name = name;
            Cells = new Cells(this);
            Hyperlinks = new HyperlinkCollection(this);
        }

        public string Name { get; set; }
        public Cells Cells { get; }
        public Workbook Workbook => kolekce.Workbook;
        public int Index => kolekce.IndexOf(this);
        public PageSetup PageSetup { get; } = new PageSetup();
        public PictureCollection Pictures { get; } = new PictureCollection();
        public ConditionalFormattingCollection ConditionalFormattings { get; } = new ConditionalFormattingCollection();
        public bool IsGridlinesVisible { get; set; } = true;
        public bool IsVisible { get; set; } = true;
        public int Zoom { get; set; } = 100;
        public bool IsProtected { get; private set; }
        public Protection Protection { get; } = new Protection();
        public Outline Outline { get; } = new Outline();
        public HyperlinkCollection Hyperlinks { get; }
        /// <summary>Automatic filter of the sheet (its Range, e.g. "B8:H20"), written to the file.</summary>
        public AutoFilter AutoFilter { get; } = new AutoFilter();
        public ShapeCollection Shapes { get; } = new ShapeCollection();

        /// <summary>Manual page breaks before the named cells.</summary>
        internal readonly List<string> ZalomeniStranek = new List<string>();
        public void AddPageBreaks(string cellName) => ZalomeniStranek.Add(cellName);

        /// <summary>Frozen rows and columns kept for saving: (row, column, frozen rows, frozen columns).</summary>
        internal int[] Zmrazeni;

        public void FreezePanes(int row, int column, int freezedRows, int freezedColumns) => Zmrazeni = new[] { row, column, freezedRows, freezedColumns };

        public void FreezePanes(string cellName, int freezedRows, int freezedColumns)
        {
            CellsHelper.CellNameToIndex(cellName, out int r, out int c);
            FreezePanes(r, c, freezedRows, freezedColumns);
        }

        public void UnFreezePanes() => Zmrazeni = null;

        public void Protect(ProtectionType type) => IsProtected = type != ProtectionType.None;
        /// <summary>
        /// Both passwords are ignored here and only IsProtected changes, and Unprotect below
        /// likewise takes any password, whereas Aspose.Cells protects the sheet with the given
        /// password.
        /// </summary>
        public void Protect(ProtectionType type, string password, string oldPassword) => Protect(type);
        public void Unprotect() => IsProtected = false;
        public void Unprotect(string password) => IsProtected = false;

        /// <summary>Fits a row's height to the wrapped text of its cells.</summary>
        public void AutoFitRow(int rowIndex) => Cells.PrizpusobRadek(rowIndex);

        /// <summary>Fits a row's height to the cells between the given columns.</summary>
        public void AutoFitRow(int rowIndex, int firstColumn, int lastColumn) => Cells.PrizpusobRadek(rowIndex, firstColumn, lastColumn);

        public void AutoFitRow(int startRow, int endRow, int startColumn, int endColumn)
        {
            for (int r = startRow; r <= endRow; r++) Cells.PrizpusobRadek(r, startColumn, endColumn);
        }

        public void AutoFitRows()
        {
            for (int r = 0; r <= Cells.MaxRow; r++) Cells.PrizpusobRadek(r);
        }

        /// <summary>Fits a column's width to the longest text in it.</summary>
        public void AutoFitColumn(int columnIndex) => Cells.PrizpusobSloupec(columnIndex, 0, Cells.MaxRow);

        public void AutoFitColumn(int columnIndex, int firstRow, int lastRow) => Cells.PrizpusobSloupec(columnIndex, firstRow, lastRow);

        public void AutoFitColumns()
        {
            for (int c = 0; c <= Cells.MaxColumn; c++) Cells.PrizpusobSloupec(c, 0, Cells.MaxRow);
        }

        /// <summary>
        /// This method itself hands over only the cells, through Cells.Copy, whereas Aspose.Cells
        /// copies a whole sheet, including its page setup, pictures and shapes.
        /// </summary>
        public void Copy(Worksheet source) => Cells.Copy(source.Cells);
    }

    public class Protection
    {
        public bool AllowSelectingLockedCell { get; set; } = true;
        public bool AllowSelectingUnlockedCell { get; set; } = true;
        public bool AllowFormattingColumn { get; set; }
        public bool AllowFormattingRow { get; set; }
        public bool AllowFormattingCell { get; set; }
    }

    public class Outline
    {
        public bool SummaryRowBelow { get; set; } = true;
        public bool SummaryColumnRight { get; set; } = true;
    }

    public class Hyperlink
    {
        public CellArea Area { get; internal set; }
        public string Address { get; set; }
        public string TextToDisplay { get; set; }
        public string ScreenTip { get; set; }
    }

    /// <summary>Links on a sheet; a link's text, where given, goes into its first cell.</summary>
    public class HyperlinkCollection : IEnumerable
    {
        private readonly Worksheet list;
        private readonly List<Hyperlink> pole = new List<Hyperlink>();
        internal HyperlinkCollection(Worksheet list) { this.list = list; }
        public int Count => pole.Count;
        public Hyperlink this[int index] => pole[index];

        public int Add(string startCellName, string endCellName, string address, string textToDisplay, string screenTip)
        {
            CellsHelper.CellNameToIndex(startCellName, out int r1, out int c1);
            CellsHelper.CellNameToIndex(endCellName, out int r2, out int c2);
            pole.Add(new Hyperlink { Area = CellArea.CreateCellArea(r1, c1, r2, c2), Address = address, TextToDisplay = textToDisplay, ScreenTip = screenTip });
            if (textToDisplay != null) list.Cells[r1, c1].PutValue(textToDisplay);
            return pole.Count - 1;
        }

        public IEnumerator GetEnumerator() => pole.GetEnumerator();
    }

    /// <summary>Automatic filter: the range (A1 notation) whose header row gets the filter buttons.</summary>
    public class AutoFilter
    {
        public string Range { get; set; }
    }

    public class PageSetup
    {
        /// <summary>Pictures for the header sections (left, centre, right).</summary>
        internal readonly byte[][] ObrazkyHlavicky = new byte[3][];
        public void SetHeaderPicture(int section, byte[] headerPicture) => ObrazkyHlavicky[section] = headerPicture;

        private readonly string[] hlavicky = new string[3];
        private readonly string[] paticky = new string[3];

        public PageOrientationType Orientation { get; set; }
        public PaperSizeType PaperSize { get; set; } = PaperSizeType.PaperA4;
        public int FitToPagesWide { get; set; } = 1;
        public int FitToPagesTall { get; set; } = 1;
        public int Zoom { get; set; } = 100;
        public double LeftMargin { get; set; } = 1.8;
        public double RightMargin { get; set; } = 1.8;
        public double TopMargin { get; set; } = 1.9;
        public double BottomMargin { get; set; } = 1.9;
        public double HeaderMargin { get; set; } = 0.8;
        public double FooterMargin { get; set; } = 0.8;
        public bool CenterHorizontally { get; set; }
        public bool CenterVertically { get; set; }
        public string PrintArea { get; set; }
        public string PrintTitleRows { get; set; }
        public string PrintTitleColumns { get; set; }
        public bool PrintGridlines { get; set; }

        public void SetHeader(int section, string headerScript) => hlavicky[section] = headerScript;
        public void SetFooter(int section, string footerScript) => paticky[section] = footerScript;
        public string GetHeader(int section) => hlavicky[section];
        public string GetFooter(int section) => paticky[section];
    }

    public struct CellArea
    {
        public int StartRow;
        public int StartColumn;
        public int EndRow;
        public int EndColumn;

        public static CellArea CreateCellArea(int startRow, int startColumn, int endRow, int endColumn) =>
            new CellArea { StartRow = startRow, StartColumn = startColumn, EndRow = endRow, EndColumn = endColumn };
    }

    public enum FormatConditionType { CellValue, Expression }

    public enum OperatorType { None, Between, Equal, GreaterThan, GreaterOrEqual, LessThan, LessOrEqual, NotBetween, NotEqual }

    public class FormatCondition
    {
        public FormatConditionType Type { get; internal set; }
        public OperatorType Operator { get; set; }
        public string Formula1 { get; set; }
        public string Formula2 { get; set; }
        public Style Style { get; set; } = new Style();
    }

    /// <summary>One conditional format: the areas it covers and its conditions with their styles.</summary>
    public class FormatConditionCollection
    {
        private readonly List<CellArea> oblasti = new List<CellArea>();
        private readonly List<FormatCondition> podminky = new List<FormatCondition>();

        public int Count => podminky.Count;
        public int RangeCount => oblasti.Count;
        public FormatCondition this[int index] => podminky[index];
        public CellArea GetCellArea(int index) => oblasti[index];

        public int AddArea(CellArea cellArea)
        {
            oblasti.Add(cellArea);
            return oblasti.Count - 1;
        }

        public int AddCondition(FormatConditionType type, OperatorType operatorType, string formula1, string formula2)
        {
            podminky.Add(new FormatCondition { Type = type, Operator = operatorType, Formula1 = formula1, Formula2 = formula2 });
            return podminky.Count - 1;
        }

        public int AddCondition(FormatConditionType type) => AddCondition(type, OperatorType.None, null, null);
    }

    public class ConditionalFormattingCollection : IEnumerable
    {
        private readonly List<FormatConditionCollection> pole = new List<FormatConditionCollection>();
        public int Count => pole.Count;
        public FormatConditionCollection this[int index] => pole[index];

        public int Add()
        {
            pole.Add(new FormatConditionCollection());
            return pole.Count - 1;
        }

        public IEnumerator GetEnumerator() => pole.GetEnumerator();
    }
}

namespace Aspose.Cells.Drawing
{
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;

    public class Shape
    {
        public string Name { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int UpperDeltaX { get; set; }
        public int UpperDeltaY { get; set; }
        public double WidthCM { get; set; }
        public double HeightCM { get; set; }
        public Font Font { get; } = new Font();
        public int UpperLeftRow { get; set; }
        public int UpperLeftColumn { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
    }

    /// <summary>A picture on a sheet: the image bytes and the cell it sits at.</summary>
    public class Picture : Shape
    {
        public byte[] Data { get; set; }
        public int WidthScale { get; set; } = 100;
        public int HeightScale { get; set; } = 100;
    }

    /// <summary>A drop-down on the sheet: its choices come from InputRange, the choice goes into LinkedCell.</summary>
    public class ComboBox : Shape
    {
        public string InputRange { get; set; }
        public string LinkedCell { get; set; }
        public int SelectedIndex { get; set; }
        public int DropDownLines { get; set; } = 8;
    }

    public class ShapeCollection : IEnumerable
    {
        private readonly List<Shape> pole = new List<Shape>();
        public int Count => pole.Count;
        public Shape this[int index] => pole[index];

        public ComboBox AddComboBox(int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
        {
            var c = new ComboBox { UpperLeftRow = upperLeftRow, UpperLeftColumn = upperLeftColumn, Top = top, Left = left, Height = height, Width = width };
            pole.Add(c);
            return c;
        }

        public IEnumerator GetEnumerator() => pole.GetEnumerator();
    }

    public class PictureCollection : IEnumerable
    {
        private readonly List<Picture> pole = new List<Picture>();
        public int Count => pole.Count;
        public Picture this[int index] => pole[index];

        public int Add(int upperLeftRow, int upperLeftColumn, Stream stream)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            // Width and Height of the new picture stay 0 here, whereas Aspose.Cells sizes a new
            // picture from the image itself.
            pole.Add(new Picture { UpperLeftRow = upperLeftRow, UpperLeftColumn = upperLeftColumn, Data = ms.ToArray() });
            return pole.Count - 1;
        }

        public int Add(int upperLeftRow, int upperLeftColumn, string fileName)
        {
            using (var s = File.OpenRead(fileName))
                return Add(upperLeftRow, upperLeftColumn, s);
        }

        public IEnumerator GetEnumerator() => pole.GetEnumerator();
    }
}
