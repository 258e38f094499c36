// Stand-in for Microsoft.Office.Interop.Excel, the COM interop of Microsoft Excel. The real one drives a
// running Excel, a host program that is not here. A plain stand-in that lets the code run: the
// "application" holds workbooks in memory (in the Aspose.Cells stand-in's workbook model, which the
// interop does not expose), ranges write values, formats, merges and borders into it, and SaveAs/Save
// write the file through that model (NPOI 2.7.2); Open reads a real file the same way. Nothing is shown.
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using A = Aspose.Cells;

    public enum XlLineStyle { xlContinuous = 1, xlDash = -4115, xlDot = -4118, xlDouble = -4119, xlLineStyleNone = -4142, xlNone = -4142 }
    public enum XlBorderWeight { xlHairline = 1, xlThin = 2, xlMedium = -4138, xlThick = 4 }
    public enum XlColorIndex { xlColorIndexAutomatic = -4105, xlColorIndexNone = -4142 }
    public enum XlHAlign { xlHAlignGeneral = 1, xlHAlignLeft = -4131, xlHAlignCenter = -4108, xlHAlignRight = -4152, xlHAlignCenterAcrossSelection = 7, xlHAlignJustify = -4130, xlHAlignFill = 5, xlHAlignDistributed = -4117 }
    public enum XlVAlign { xlVAlignBottom = -4107, xlVAlignCenter = -4108, xlVAlignTop = -4160, xlVAlignJustify = -4130, xlVAlignDistributed = -4117 }
    public enum XlPageOrientation { xlPortrait = 1, xlLandscape = 2 }
    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }
    public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }
    public enum XlFileFormat { xlWorkbookNormal = -4143, xlExcel8 = 56, xlExcel7 = 39, xlOpenXMLWorkbook = 51, xlCSV = 6, xlWorkbookDefault = 51 }
    public enum XlBordersIndex { xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10, xlInsideVertical = 11, xlInsideHorizontal = 12, xlDiagonalDown = 5, xlDiagonalUp = 6 }
    public enum XlWBATemplate { xlWBATWorksheet = -4167, xlWBATChart = -4109 }
    public enum XlPaperSize { xlPaperA3 = 8, xlPaperA4 = 9, xlPaperLetter = 1 }

    public class _Application
    {
        private readonly Workbooks sesity;

        public _Application() { sesity = new Workbooks(this); }

        public Workbooks Workbooks => sesity;
        public bool Visible { get; set; }
        /// <summary>Language settings of Office (office.dll stand-in: those of this process).</summary>
        public Microsoft.Office.Core.LanguageSettings LanguageSettings { get; } = new Microsoft.Office.Core.LanguageSettings();
        public bool ScreenUpdating { get; set; } = true;
        public bool DisplayAlerts { get; set; } = true;
        public bool Interactive { get; set; } = true;
        public bool UserControl { get; set; }
        public bool DisplayFormulaBar { get; set; } = true;
        public Workbook ActiveWorkbook => sesity.Aktivni;
        public object ActiveSheet => ActiveWorkbook?.ActiveSheet;
        public Sheets Worksheets => ActiveWorkbook?.Worksheets;
        public Sheets Sheets => Worksheets;
        public Range Cells => ((Worksheet)ActiveSheet).Cells;
        public Window ActiveWindow { get; } = new Window();
        public _Application Application => this;

        public Range get_Range(object cell1, object cell2) => ((Worksheet)ActiveSheet).get_Range(cell1, cell2);
        public Range get_Range(object cell1) => get_Range(cell1, Missing.Value);

        /// <summary>Runs a macro in Excel; there is no Excel, so nothing runs.</summary>
        public object Run(object macro, params object[] args) => null;

        /// <summary>
        /// Quit here only forgets the open workbooks, saved or not, while Excel itself closes the
        /// application.
        /// </summary>
        public void Quit() => sesity.Clear();
    }

    /// <summary>A named cell style of a workbook.</summary>
    public class Style
    {
        internal readonly A.Style Styl = new A.Style();
        internal Style(string name) { Name = name; }
        private Cil Cil => new Cil { Cti = () => Styl, Zmen = z => z(Styl) };
        public string Name { get; }
        public Font Font => new Font(Cil);
        public Interior Interior => new Interior(Cil);
        public object HorizontalAlignment { get => null; set => Styl.HorizontalAlignment = Range.Vodorovne(value); }
        public object VerticalAlignment { get => null; set => Styl.VerticalAlignment = Range.Svisle(value); }
        public object WrapText { get => Styl.IsTextWrapped; set => Styl.IsTextWrapped = Convert.ToBoolean(value); }
        public object NumberFormat { get => Styl.Custom; set => Styl.Custom = Convert.ToString(value); }
    }

    public class Styles : IEnumerable
    {
        private readonly Dictionary<string, Style> pole = new Dictionary<string, Style>();
        /// <summary>
        /// The collection starts empty, so even "Normal", which every Excel workbook has, throws
        /// KeyNotFoundException here.
        /// </summary>
        public Style this[object index] => pole[Convert.ToString(index)];
        public int Count => pole.Count;

        /// <summary>
        /// BasedOn is ignored and the style starts blank, not from Normal as in Excel; a name
        /// already present is replaced.
        /// </summary>
        public Style Add(string Name, object BasedOn = null)
        {
            var s = new Style(Name);
            pole[Name] = s;
            return s;
        }

        public IEnumerator GetEnumerator() => pole.Values.GetEnumerator();
    }

    public class Application : _Application
    {
    }

    public class ApplicationClass : Application
    {
    }

    public class Window
    {
        public bool DisplayGridlines { get; set; } = true;
        public int SplitRow { get; set; }
        public int SplitColumn { get; set; }
        public bool FreezePanes { get; set; }
        public object Zoom { get; set; } = 100;
    }

    public class Workbooks : IEnumerable
    {
        private readonly _Application app;
        private readonly List<Workbook> pole = new List<Workbook>();
        internal Workbooks(_Application app) { this.app = app; }
        /// <summary>
        /// The active workbook is the one opened or added last, while Excel follows whichever
        /// window was activated.
        /// </summary>
        internal Workbook Aktivni => pole.Count == 0 ? null : pole[pole.Count - 1];
        public int Count => pole.Count;
        public Workbook this[object index] => index is string s ? pole.Find(w => w.Name == s) : pole[Convert.ToInt32(index) - 1];

        public Workbook Add(object template = null)
        {
            var w = new Workbook(app, new A.Workbook(), null);
            pole.Add(w);
            return w;
        }

        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null, object WriteResPassword = null,
            object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null, object Editable = null, object Notify = null, object Converter = null,
            object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            // Only the file name is used; read-only, password and the other options are ignored.
            var w = new Workbook(app, new A.Workbook(Filename), Filename);
            pole.Add(w);
            return w;
        }

        public void Close() => pole.Clear();
        internal void Clear() => pole.Clear();
        internal void Odeber(Workbook w) => pole.Remove(w);
        public IEnumerator GetEnumerator() => pole.GetEnumerator();
    }

    public class _Workbook
    {
        internal readonly A.Workbook Kniha;
        private readonly _Application app;
        private string soubor;

        /// <summary>The workbook's VBA project (Microsoft.Vbe.Interop stand-in: keeps added modules; nothing runs them).</summary>
        public Microsoft.Vbe.Interop.VBProject VBProject { get; } = new Microsoft.Vbe.Interop.VBProject();

        internal _Workbook(_Application app, A.Workbook kniha, string soubor)
        {
            this.app = app;
            Kniha = kniha;
            this.soubor = soubor;
            Worksheets = new Sheets(this);
        }

        public Sheets Worksheets { get; }
        public Sheets Sheets => Worksheets;
        public object ActiveSheet => Worksheets[Kniha.Worksheets.ActiveSheetIndex + 1];
        /// <summary>
        /// Every unsaved workbook is named Book1 here, where Excel counts Book1, Book2 and so on.
        /// </summary>
        public string Name => soubor == null ? "Book1" : System.IO.Path.GetFileName(soubor);
        public string FullName => soubor ?? Name;
        public bool Saved { get; set; }
        public Styles Styles { get; } = new Styles();
        public bool ProtectStructure { get; private set; }

        public void Protect(object Password = null, object Structure = null, object Windows = null) => ProtectStructure = true;
        public _Application Application => app;

        /// <summary>
        /// FileFormat, Password and the other options are ignored; the format follows the file
        /// name's extension (see Save), not FileFormat as in Excel.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null, object ReadOnlyRecommended = null,
            object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange, object ConflictResolution = null, object AddToMru = null,
            object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            soubor = Convert.ToString(Filename);
            Save();
        }

        /// <summary>Writes the workbook to its file: .xlsx/.xlsm as Office Open XML, anything else as .xls.</summary>
        public void Save()
        {
            if (soubor == null) throw new InvalidOperationException("The workbook has no file name yet.");
            Kniha.Save(soubor);
            Saved = true;
        }

        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            // Unless SaveChanges is true, the workbook is dropped unsaved, whereas Excel asks when
            // SaveChanges is omitted.
            if (SaveChanges is bool b && b)
            {
                if (Filename is string s) soubor = s;
                Save();
            }
            app.Workbooks.Odeber((Workbook)this);
        }
    }

    public class Workbook : _Workbook
    {
        internal Workbook(_Application app, A.Workbook kniha, string soubor) : base(app, kniha, soubor) { }
    }

    public class Sheets : IEnumerable
    {
        private readonly _Workbook kniha;
        private readonly Dictionary<A.Worksheet, Worksheet> obaly = new Dictionary<A.Worksheet, Worksheet>();
        internal Sheets(_Workbook kniha) { this.kniha = kniha; }

        public int Count => kniha.Kniha.Worksheets.Count;

        /// <summary>A sheet by its 1-based number or its name.</summary>
        [System.Runtime.CompilerServices.IndexerName("Polozka")]
        public object this[object index] => get_Item(index);

        public object get_Item(object index)
        {
            A.Worksheet w = index is string s ? kniha.Kniha.Worksheets[s] : kniha.Kniha.Worksheets[Convert.ToInt32(index) - 1];
            return Obal(w);
        }

        internal Worksheet Obal(A.Worksheet w)
        {
            if (w == null) return null;
            if (!obaly.TryGetValue(w, out var o)) obaly[w] = o = new Worksheet(kniha, w);
            return o;
        }

        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            // Before, After, Count and Type are ignored: one worksheet is appended at the end,
            // where Excel inserts before the active sheet by default.
            int i = kniha.Kniha.Worksheets.Add();
            kniha.Kniha.Worksheets.ActiveSheetIndex = i;
            return Obal(kniha.Kniha.Worksheets[i]);
        }

        public IEnumerator GetEnumerator()
        {
            foreach (A.Worksheet w in kniha.Kniha.Worksheets) yield return Obal(w);
        }
    }
}
