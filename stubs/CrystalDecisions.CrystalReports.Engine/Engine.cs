// Stand-in for Crystal Reports' report engine, CrystalDecisions.CrystalReports.Engine (SAP Crystal
// Reports for .NET), which no registry serves. A plain stand-in: a report keeps the data source,
// parameters and formula texts the client gives it and lets the code go on; it lays nothing out.
// Export() writes the data it was given (an HTML table for HTML formats, tab-separated text
// otherwise); printing has no printer engine behind it and returns. The designer-made report classes
// (ReportClass subclasses) reach their sections by index, so the section list grows on demand.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("CrystalDecisions.Windows.Forms")]

namespace CrystalDecisions.CrystalReports.Engine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using CrystalDecisions.Shared;

    public class EngineException : Exception
    {
        public EngineException(string message) : base(message) { }
    }

    public class LoadSaveReportException : EngineException
    {
        public LoadSaveReportException(string message) : base(message) { }
    }

    public class ReportDocument : Component
    {
        private readonly Dictionary<string, object> parametry = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private DataSet data;

        public ReportDocument()
        {
            ExportOptions = new ExportOptions();
            PrintOptions = new PrintOptions();
            DataDefinition = new DataDefinition();
            Database = new Database(this);
            ReportDefinition = new ReportDefinition();
        }

        public string FileName { get; set; }
        public bool IsLoaded { get; private set; }
        public ExportOptions ExportOptions { get; }
        public PrintOptions PrintOptions { get; }
        public DataDefinition DataDefinition { get; }
        public Database Database { get; }
        public ReportDefinition ReportDefinition { get; }
        public virtual string Name => Path.GetFileNameWithoutExtension(FileName ?? GetType().Name);

        /// <summary>True once data has been given; the client then calls Refresh().</summary>
        public bool HasSavedData => data != null;

        /// <summary>The data given through SetDataSource, one table or several.</summary>
        internal DataSet Data => data;
        internal IDictionary<string, object> Parametry => parametry;

        public virtual void Load(string filename)
        {
            // Only checks that the file exists and keeps its name; Crystal Reports opens and reads
            // the report definition here, so a file that is not a report loads without error in
            // this stub.
            if (!File.Exists(filename))
                throw new LoadSaveReportException("Load report failed: " + filename);
            FileName = filename;
            IsLoaded = true;
        }

        public virtual void Close()
        {
            data = null;
            IsLoaded = false;
        }

        public virtual void SetDataSource(DataSet dataSet) => data = dataSet;

        public virtual void SetDataSource(DataTable dataTable)
        {
            if (dataTable.DataSet != null)
            {
                data = dataTable.DataSet;
                return;
            }
            data = new DataSet();
            data.Tables.Add(dataTable.Copy());
        }

        public virtual void SetDataSource(IEnumerable enumerable)
        {
            // Each item becomes one row of a single Value column holding its text, while Crystal
            // Reports maps the public properties of the objects to fields.
            var tabulka = new DataTable("Data");
            tabulka.Columns.Add("Value");
            foreach (var o in enumerable)
                tabulka.Rows.Add(Convert.ToString(o));
            data = new DataSet();
            data.Tables.Add(tabulka);
        }

        /// <summary>
        /// Accepts any name and keeps it only for the export text; Crystal Reports throws for a
        /// parameter the report does not define. Values set here are kept apart from
        /// DataDefinition.ParameterFields.
        /// </summary>
        public virtual void SetParameterValue(string name, object val) => parametry[name] = val;

        public virtual void SetParameterValue(int index, object val) => parametry["#" + index] = val;

        /// <summary>
        /// Empty body, so the data given stays as it is; Crystal Reports reloads the report's data
        /// here.
        /// </summary>
        public virtual void Refresh()
        {
        }

        public virtual void Export() => Export(ExportOptions);

        public virtual void Export(ExportOptions options)
        {
            var cil = options.DestinationOptions as DiskFileDestinationOptions;
            string soubor = cil?.DiskFileName ?? (options.FormatOptions as HTMLFormatOptions)?.HTMLFileName;
            if (string.IsNullOrEmpty(soubor))
                throw new EngineException("Missing export destination.");
            ExportToDisk(options.ExportFormatType, soubor);
        }

        public virtual void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            using (var s = File.Create(fileName))
                Zapis(formatType, s);
        }

        public virtual Stream ExportToStream(ExportFormatType formatType)
        {
            var s = new MemoryStream();
            Zapis(formatType, s);
            s.Position = 0;
            return s;
        }

        private void Zapis(ExportFormatType formatType, Stream s)
        {
            // Every other format, PortableDocFormat and Excel included, gets the tab-separated
            // text, unlike Crystal Reports, which writes a file of the chosen format.
            bool html = formatType == ExportFormatType.HTML32 || formatType == ExportFormatType.HTML40;
            var w = new StreamWriter(s, Encoding.UTF8);
            w.Write(html ? VypisHtml() : VypisText());
            w.Flush();
        }

        /// <summary>Tab-separated text of the report's name, parameters and data rows.</summary>
        internal string VypisText()
        {
            var sb = new StringBuilder();
            sb.AppendLine(Name);
            foreach (var p in parametry)
                sb.Append(p.Key).Append('\t').AppendLine(Convert.ToString(p.Value));
            if (data != null)
                foreach (DataTable t in data.Tables)
                {
                    sb.AppendLine().AppendLine(t.TableName);
                    sb.AppendLine(string.Join("\t", t.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                    foreach (DataRow r in t.Rows)
                        sb.AppendLine(string.Join("\t", r.ItemArray.Select(Convert.ToString)));
                }
            return sb.ToString();
        }

        internal string VypisHtml()
        {
            Func<object, string> e = o => System.Net.WebUtility.HtmlEncode(Convert.ToString(o));
            var sb = new StringBuilder("<html><body><h1>").Append(e(Name)).Append("</h1>");
            if (data != null)
                foreach (DataTable t in data.Tables)
                {
                    sb.Append("<table><tr>");
                    foreach (DataColumn c in t.Columns) sb.Append("<th>").Append(e(c.ColumnName)).Append("</th>");
                    sb.Append("</tr>");
                    foreach (DataRow r in t.Rows)
                    {
                        sb.Append("<tr>");
                        foreach (var v in r.ItemArray) sb.Append("<td>").Append(e(v)).Append("</td>");
                        sb.Append("</tr>");
                    }
                    sb.Append("</table>");
                }
            return sb.Append("</body></html>").ToString();
        }

        public virtual void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
        }

        public virtual void PrintToPrinter(System.Drawing.Printing.PrinterSettings printerSettings, System.Drawing.Printing.PageSettings pageSettings, bool reformatReportPageSettings)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }

    /// <summary>Base of the designer-made report classes: the report definition is an embedded resource.</summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
        public override string Name => Path.GetFileNameWithoutExtension(ResourceName ?? GetType().Name);
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }
        public PaperOrientation PaperOrientation { get; set; }
        public PaperSize PaperSize { get; set; }
    }

    public class Database
    {
        internal Database(ReportDocument report) { Tables = new Tables(report); }
        public Tables Tables { get; }
    }

    /// <summary>The report's tables; a table is the one given with the data source of that name.</summary>
    public class Tables : IEnumerable
    {
        private readonly ReportDocument report;
        private readonly Dictionary<string, Table> tabulky = new Dictionary<string, Table>(StringComparer.OrdinalIgnoreCase);
        internal Tables(ReportDocument report) { this.report = report; }

        public Table this[string name]
        {
            get
            {
                // A name not seen before gets a new empty table; this stub's Table has no
                // SetDataSource or ApplyLogOnInfo as the Crystal Reports table does.
                if (!tabulky.TryGetValue(name, out var t))
                    tabulky[name] = t = new Table(name);
                return t;
            }
        }

        public int Count => tabulky.Count;
        public IEnumerator GetEnumerator() => tabulky.Values.GetEnumerator();
    }

    public class Table
    {
        internal Table(string name) { Name = name; Fields = new DatabaseFieldDefinitions(name); }
        public string Name { get; }
        public DatabaseFieldDefinitions Fields { get; }
    }

    public abstract class FieldDefinition
    {
        public string Name { get; protected set; }
        public virtual string FormulaName => "{" + Name + "}";
    }

    public class DatabaseFieldDefinition : FieldDefinition
    {
        internal DatabaseFieldDefinition(string table, string name) { TableName = table; Name = name; }
        public string TableName { get; }
        public override string FormulaName => "{" + TableName + "." + Name + "}";
    }

    public class DatabaseFieldDefinitions : IEnumerable
    {
        private readonly string table;
        private readonly Dictionary<string, DatabaseFieldDefinition> pole = new Dictionary<string, DatabaseFieldDefinition>(StringComparer.OrdinalIgnoreCase);
        internal DatabaseFieldDefinitions(string table) { this.table = table; }

        public DatabaseFieldDefinition this[string name]
        {
            get
            {
                if (!pole.TryGetValue(name, out var f))
                    pole[name] = f = new DatabaseFieldDefinition(table, name);
                return f;
            }
        }

        public IEnumerator GetEnumerator() => pole.Values.GetEnumerator();
    }

    public class FormulaFieldDefinition : FieldDefinition
    {
        internal FormulaFieldDefinition(string name) { Name = name; }
        public string Text { get; set; }
    }

    /// <summary>Formula fields by name; a formula the client names is kept with its text.</summary>
    public class FormulaFieldDefinitions : IEnumerable
    {
        private readonly List<FormulaFieldDefinition> pole = new List<FormulaFieldDefinition>();

        public FormulaFieldDefinition this[string name]
        {
            get
            {
                var f = pole.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (f == null) pole.Add(f = new FormulaFieldDefinition(name));
                return f;
            }
        }

        public FormulaFieldDefinition this[int index] => pole[index];
        public int Count => pole.Count;
        public IEnumerator GetEnumerator() => pole.GetEnumerator();
    }

    public class Group
    {
        public FieldDefinition ConditionField { get; set; }
    }

    /// <summary>Grouping levels by index; a level the client reaches is created.</summary>
    public class Groups : IEnumerable
    {
        private readonly List<Group> pole = new List<Group>();

        public Group this[int index]
        {
            get
            {
                while (pole.Count <= index) pole.Add(new Group());
                return pole[index];
            }
        }

        public int Count => pole.Count;
        public IEnumerator GetEnumerator() => pole.GetEnumerator();
    }

    public class SortField
    {
        public FieldDefinition Field { get; set; }
        public SortDirection SortDirection { get; set; }
    }

    public class SortFields : IEnumerable
    {
        private readonly List<SortField> pole = new List<SortField>();

        public SortField this[int index]
        {
            get
            {
                while (pole.Count <= index) pole.Add(new SortField());
                return pole[index];
            }
        }

        public int Count => pole.Count;
        public IEnumerator GetEnumerator() => pole.GetEnumerator();
    }

    public class DataDefinition
    {
        public FormulaFieldDefinitions FormulaFields { get; } = new FormulaFieldDefinitions();
        /// <summary>
        /// Groups, sort fields and the record selection formula are only stored; exports list the
        /// data unfiltered and in the order given, while Crystal Reports groups, sorts and filters
        /// records by them.
        /// </summary>
        public Groups Groups { get; } = new Groups();
        public SortFields SortFields { get; } = new SortFields();
        public ParameterFieldDefinitions ParameterFields { get; } = new ParameterFieldDefinitions();
        public string RecordSelectionFormula { get; set; }
    }

    public class ParameterFieldDefinition : FieldDefinition, IParameterField
    {
        internal ParameterFieldDefinition(string name) { Name = name; }
        string IParameterField.Name => Name;
        public ParameterValues CurrentValues { get; set; } = new ParameterValues();
        /// <summary>
        /// Only replaces the stored list; these values do not reach the dictionary that
        /// SetParameterValue fills, so exports do not list them, unlike Crystal Reports, where both
        /// set the same parameter.
        /// </summary>
        public void ApplyCurrentValues(ParameterValues currentValues) => CurrentValues = currentValues;
    }

    /// <summary>The report's parameters by number or name; one the client reaches is created.</summary>
    public class ParameterFieldDefinitions : IEnumerable
    {
        private readonly List<ParameterFieldDefinition> pole = new List<ParameterFieldDefinition>();

        public ParameterFieldDefinition this[int index]
        {
            get
            {
                while (pole.Count <= index) pole.Add(new ParameterFieldDefinition("Parameter" + (pole.Count + 1)));
                return pole[index];
            }
        }

        public ParameterFieldDefinition this[string name]
        {
            get
            {
                var p = pole.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (p == null) pole.Add(p = new ParameterFieldDefinition(name));
                return p;
            }
        }

        public int Count => pole.Count;
        public IEnumerator GetEnumerator() => pole.GetEnumerator();
    }

    public class ReportDefinition
    {
        public Sections Sections { get; } = new Sections();
        public ReportObjects ReportObjects { get; } = new ReportObjects();
    }

    /// <summary>The report's sections by index; the designer code reaches them by number.</summary>
    public class Sections : IEnumerable
    {
        private readonly List<Section> pole = new List<Section>();

        public Section this[int index]
        {
            get
            {
                while (pole.Count <= index) pole.Add(new Section("Section" + (pole.Count + 1)));
                return pole[index];
            }
        }

        public Section this[string name] => pole.FirstOrDefault(s => s.Name == name);
        public int Count => pole.Count;
        public IEnumerator GetEnumerator() => pole.GetEnumerator();
    }

    public class Section
    {
        internal Section(string name) { Name = name; }
        public string Name { get; }
        public int Height { get; set; }
        public SectionFormat SectionFormat { get; } = new SectionFormat();
        public ReportObjects ReportObjects { get; } = new ReportObjects();
    }

    public class SectionFormat
    {
        public bool EnableSuppress { get; set; }
    }

    public class ReportObjects : IEnumerable
    {
        /// <summary>
        /// Never filled in this stub, so every list is empty and lookup by name gives null, unlike
        /// Crystal Reports, where it holds the report's text, field and other objects.
        /// </summary>
        private readonly List<ReportObject> pole = new List<ReportObject>();
        public ReportObject this[int index] => pole[index];
        public ReportObject this[string name] => pole.FirstOrDefault(o => o.Name == name);
        public int Count => pole.Count;
        public IEnumerator GetEnumerator() => pole.GetEnumerator();
    }

    public class ObjectFormat
    {
        public bool EnableSuppress { get; set; }
    }

    public abstract class ReportObject
    {
        public string Name { get; set; }
        public abstract ReportObjectKind Kind { get; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public ObjectFormat ObjectFormat { get; } = new ObjectFormat();
    }

    public class TextObject : ReportObject
    {
        public override ReportObjectKind Kind => ReportObjectKind.TextObject;
        public string Text { get; set; }
        public System.Drawing.Font Font { get; private set; }
        public System.Drawing.Color Color { get; set; }
        public void ApplyFont(System.Drawing.Font font) => Font = font;
    }

    public class FieldObject : ReportObject
    {
        public override ReportObjectKind Kind => ReportObjectKind.FieldObject;
        public FieldDefinition DataSource { get; set; }
        public System.Drawing.Font Font { get; private set; }
        public System.Drawing.Color Color { get; set; }
        public void ApplyFont(System.Drawing.Font font) => Font = font;
    }

    public class SubreportObject : ReportObject
    {
        public override ReportObjectKind Kind => ReportObjectKind.SubreportObject;
        public string SubreportName { get; set; }

        /// <summary>The subreport as a report of its own, empty until the client gives it data.</summary>
        public ReportDocument OpenSubreport(string subreportName) => new ReportDocument { FileName = subreportName };
    }
}
