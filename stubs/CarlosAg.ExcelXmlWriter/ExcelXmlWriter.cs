// Stand-in for CarlosAg.ExcelXmlWriter (Carlos Aguilar's Excel XML writer, not served on NuGet).
// Holds only what the client calls (029 frmExpExcel.exportXls): a workbook of worksheets with rows of
// String/Number cells, named styles, the print option FitWidth, and Save, which writes the workbook as
// Excel 2003 XML (SpreadsheetML) with the "s" prefix for the spreadsheet namespace, one cell's Data per line.
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace CarlosAg.ExcelXmlWriter
{
    public enum DataType
    {
        String,
        Number
    }

    public class Workbook
    {
        internal const string NsS = "urn:schemas-microsoft-com:office:spreadsheet";
        internal const string NsX = "urn:schemas-microsoft-com:office:excel";

        private readonly WorksheetCollection worksheets = new WorksheetCollection();
        private readonly WorksheetStyleCollection styles = new WorksheetStyleCollection();

        public WorksheetCollection Worksheets { get { return worksheets; } }
        public WorksheetStyleCollection Styles { get { return styles; } }

        public void Save(string filename)
        {
            XmlWriterSettings nastaveni = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter w = XmlWriter.Create(filename, nastaveni))
            {
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("s", "Workbook", NsS);
                w.WriteAttributeString("xmlns", "x", null, NsX);
                w.WriteStartElement("s", "Styles", NsS);
                foreach (WorksheetStyle st in styles)
                {
                    // Each style is written with its ID alone, because this stub's WorksheetStyle
                    // holds no font, alignment, border or interior; the CarlosAg styles carry
                    // those and write them out.
                    w.WriteStartElement("s", "Style", NsS);
                    w.WriteAttributeString("s", "ID", NsS, st.ID);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                foreach (Worksheet sheet in worksheets)
                    sheet.Zapis(w);
                w.WriteEndElement();
                w.WriteEndDocument();
            }
        }
    }

    public class WorksheetStyle
    {
        public WorksheetStyle(string id) { ID = id; }
        public string ID { get; private set; }
    }

    public class WorksheetStyleCollection : List<WorksheetStyle>
    {
        public new WorksheetStyle Add(string id)
        {
            WorksheetStyle st = new WorksheetStyle(id);
            base.Add(st);
            return st;
        }
    }

    public class WorksheetCollection : List<Worksheet>
    {
        public Worksheet Add(string name)
        {
            Worksheet sheet = new Worksheet(name);
            base.Add(sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        private readonly WorksheetTable table = new WorksheetTable();
        private readonly WorksheetOptions options = new WorksheetOptions();

        public Worksheet(string name) { Name = name; }
        public string Name { get; set; }
        public WorksheetTable Table { get { return table; } }
        public WorksheetOptions Options { get { return options; } }

        internal void Zapis(XmlWriter w)
        {
            w.WriteStartElement("s", "Worksheet", Workbook.NsS);
            w.WriteAttributeString("s", "Name", Workbook.NsS, Name);
            w.WriteStartElement("s", "Table", Workbook.NsS);
            foreach (WorksheetRow row in table.Rows)
            {
                w.WriteStartElement("s", "Row", Workbook.NsS);
                foreach (WorksheetCell cell in row.Cells)
                {
                    w.WriteStartElement("s", "Cell", Workbook.NsS);
                    if (!string.IsNullOrEmpty(cell.StyleID))
                        w.WriteAttributeString("s", "StyleID", Workbook.NsS, cell.StyleID);
                    if (!(cell.Type == DataType.Number && string.IsNullOrEmpty(cell.Data)))
                    {
                        w.WriteStartElement("s", "Data", Workbook.NsS);
                        w.WriteAttributeString("s", "Type", Workbook.NsS, cell.Type.ToString());
                        w.WriteString(cell.Data ?? string.Empty);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteStartElement("x", "WorksheetOptions", Workbook.NsX);
            if (options.Print.FitWidth > 0)
            {
                w.WriteElementString("x", "FitToPage", Workbook.NsX, string.Empty);
                w.WriteStartElement("x", "Print", Workbook.NsX);
                w.WriteElementString("x", "FitWidth", Workbook.NsX, options.Print.FitWidth.ToString());
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteEndElement();
        }
    }

    public class WorksheetOptions
    {
        private readonly WorksheetPrintOptions print = new WorksheetPrintOptions();
        public WorksheetPrintOptions Print { get { return print; } }
    }

    public class WorksheetPrintOptions
    {
        public int FitWidth { get; set; }
    }

    public class WorksheetTable
    {
        private readonly WorksheetRowCollection rows = new WorksheetRowCollection();
        public WorksheetRowCollection Rows { get { return rows; } }
    }

    public class WorksheetRowCollection : List<WorksheetRow>
    {
        public WorksheetRow Add()
        {
            WorksheetRow row = new WorksheetRow();
            base.Add(row);
            return row;
        }
    }

    public class WorksheetRow
    {
        private readonly WorksheetCellCollection cells = new WorksheetCellCollection();
        public WorksheetCellCollection Cells { get { return cells; } }
    }

    public class WorksheetCell
    {
        public WorksheetCell(string text, DataType type, string styleID)
        {
            Data = text;
            Type = type;
            StyleID = styleID;
        }

        public string Data { get; set; }
        public DataType Type { get; set; }
        public string StyleID { get; set; }
    }

    public class WorksheetCellCollection : List<WorksheetCell>
    {
        public WorksheetCell Add(string text, DataType type, string styleID)
        {
            WorksheetCell cell = new WorksheetCell(text, type, styleID);
            base.Add(cell);
            return cell;
        }
    }
}
