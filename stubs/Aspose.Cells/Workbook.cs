// Stand-in for Aspose.Cells (Aspose's spreadsheet library; its package needs a paid key and is not
// used here). A working replacement holding only what the client calls: a workbook of sheets whose
// cells keep their values, formulas and styles, saved to and loaded from real .xls/.xlsx files
// through NPOI 2.7.2 (see NpoiPrevod.cs); CSV, HTML, SpreadsheetML and ODS (values) are written directly.
namespace Aspose.Cells
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Mimics the Aspose.Cells workbook in memory. The parameterless constructor starts with one
    /// sheet, while the loading constructors start empty and hand the stream to NpoiPrevod.Nacti.
    /// Every Save overload ends in NpoiPrevod.Uloz.
    /// </summary>
    public enum SaveFormat
    {
        Auto = 0, CSV = 1, Xlsx = 6, Excel2007Xlsx = 6, Xlsm = 7, Xltx = 8, Excel97To2003 = 5, Xls = 5,
        Excel95 = 5, Excel2002 = 5, Excel2003 = 5, SpreadsheetML = 15, ODS = 14, Ods = 14, Pdf = 13, HTMLFixed = 12, Html = 12, TabDelimited = 11
    }

    public enum FileFormatType { Default = 0, CSV = 1, Xlsx = 6, Excel97To2003 = 5, Xls = 5 }

    public enum CalcModeType { Automatic, Manual, AutomaticExceptTable }

    /// <summary>Licence of the real library; the stand-in has no evaluation mode and only keeps what it was given.</summary>
    public class License
    {
        internal static object Licence;
        public void SetLicense(string licenseName) => Licence = licenseName;
        public void SetLicense(Stream stream) => Licence = stream;
    }

    public class SaveOptions
    {
        public SaveOptions(SaveFormat saveFormat) { SaveFormat = saveFormat; }
        public SaveFormat SaveFormat { get; }
    }

    public class XlsSaveOptions : SaveOptions
    {
        public XlsSaveOptions(SaveFormat saveFormat) : base(saveFormat) { }
        public XlsSaveOptions() : base(SaveFormat.Excel97To2003) { }
    }

    public class WorkbookSettings
    {
        public CalcModeType CalcMode { get; set; }
        public bool ShowTabs { get; set; } = true;
    }

    public class BuiltInDocumentProperties
    {
        public string Author { get; set; }
        public string LastSavedBy { get; set; }
        public string Title { get; set; }
    }

    public class Workbook
    {
        public Workbook()
        {
            Worksheets = new WorksheetCollection(this);
            Worksheets.Add();
        }

        /// <summary>
        /// The file format argument is ignored and the workbook gets one empty sheet, whereas
        /// Aspose.Cells creates a workbook of the given format.
        /// </summary>
        public Workbook(FileFormatType fileFormatType) : this() { }

        public Workbook(string file) : this(file, null) { }

        public Workbook(Stream stream)
        {
            Worksheets = new WorksheetCollection(this);
            NpoiPrevod.Nacti(this, stream);
        }

        public Workbook(string file, LoadOptions options)
        {
            Worksheets = new WorksheetCollection(this);
            using (var s = File.OpenRead(file))
                NpoiPrevod.Nacti(this, s);
            FileName = file;
        }

        public WorksheetCollection Worksheets { get; }
        public WorkbookSettings Settings { get; } = new WorkbookSettings();
        public BuiltInDocumentProperties BuiltInDocumentProperties { get; } = new BuiltInDocumentProperties();
        public string FileName { get; set; }
        public Style DefaultStyle { get; set; } = new Style();

        public Style CreateStyle() => new Style();

        public void Save(string fileName) => Save(fileName, FormatPodleJmena(fileName));

        public void Save(string fileName, SaveFormat saveFormat)
        {
            using (var s = File.Create(fileName))
                Save(s, saveFormat);
            FileName = fileName;
        }

        public void Save(string fileName, SaveOptions saveOptions) => Save(fileName, saveOptions.SaveFormat);

        public void Save(Stream stream, SaveFormat saveFormat) => NpoiPrevod.Uloz(this, stream, saveFormat);

        public void Save(Stream stream, SaveOptions saveOptions) => Save(stream, saveOptions.SaveFormat);

        /// <summary>
        /// Empty here, so no formula is recalculated, whereas Aspose.Cells computes the formulas'
        /// values.
        /// </summary>
        public void CalculateFormula() { }

        /// <summary>The workbook as an .xls file in memory.</summary>
        public MemoryStream SaveToStream()
        {
            var s = new MemoryStream();
            Save(s, SaveFormat.Excel97To2003);
            s.Position = 0;
            return s;
        }

        /// <summary>
        /// An extension this switch does not name, such as .pdf, falls to the .xls format here,
        /// whereas Aspose.Cells writes a PDF for a .pdf name.
        /// </summary>
        private static SaveFormat FormatPodleJmena(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".xlsx": return SaveFormat.Xlsx;
                case ".xlsm": return SaveFormat.Xlsm;
                case ".csv": return SaveFormat.CSV;
                case ".ods": return SaveFormat.Ods;
                case ".htm":
                case ".html": return SaveFormat.Html;
                case ".xml": return SaveFormat.SpreadsheetML;
                default: return SaveFormat.Excel97To2003;
            }
        }
    }

    public class LoadOptions
    {
    }

    public class WorksheetCollection : IEnumerable
    {
        private readonly List<Worksheet> listy = new List<Worksheet>();
        internal WorksheetCollection(Workbook workbook) { Workbook = workbook; }

        internal Workbook Workbook { get; }
        public int Count => listy.Count;
        public int ActiveSheetIndex { get; set; }
        public Worksheet this[int index] => listy[index];
        public Worksheet this[string name] => listy.Find(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase));

        public int Add()
        {
            string jmeno;
            int i = listy.Count + 1;
            while (this[jmeno = "Sheet" + i] != null) i++;
            listy.Add(new Worksheet(this, jmeno));
            return listy.Count - 1;
        }

        public Worksheet Add(string sheetName)
        {
            var w = new Worksheet(this, sheetName);
            listy.Add(w);
            return w;
        }

        public void RemoveAt(int index) => listy.RemoveAt(index);
        public void RemoveAt(string name) => listy.Remove(this[name]);
        public void Clear() => listy.Clear();
        internal int IndexOf(Worksheet w) => listy.IndexOf(w);
        public IEnumerator GetEnumerator() => listy.GetEnumerator();
    }
}
