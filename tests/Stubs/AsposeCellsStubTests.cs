/*
 * Saves a workbook with a value, a number, a bold yellow style and a merge in both XLSX and XLS
 * formats, then reopens the file and checks that each of these comes back.
 */
using System.Drawing;
using System.IO;
using Aspose.Cells;
using Xunit;

namespace AspeTests.Stubs
{
    public class AsposeCellsStubTests
    {
        [Theory]
        [InlineData(SaveFormat.Xlsx, ".xlsx")]
        [InlineData(SaveFormat.Excel97To2003, ".xls")]
        public void SesitSeUlozenymiBunkamiSeNactePodobne(SaveFormat format, string pripona)
        {
            // The client's exports (ExportExcel.*) write values, styles and merges and save with XlsSaveOptions.
            var wb = new Workbook();
            Worksheet ws = wb.Worksheets[0];
            ws.Name = "Rekapitulace";
            ws.Cells["A1"].PutValue("Objekt SO 01");
            // Indexes are zero-based, so [1, 1] is the cell B2 read below.
            ws.Cells[1, 1].PutValue(1234.5);
            Style styl = ws.Cells["A1"].GetStyle();
            styl.Font.IsBold = true;
            styl.Pattern = BackgroundType.Solid;
            styl.ForegroundColor = Color.Yellow;
            ws.Cells.CreateRange("A1", "C1").ApplyStyle(styl, new StyleFlag { All = true });
            // Row 0, column 0, one row and three columns: the range A1:C1, which is why B1 reports
            // IsMerged.
            ws.Cells.Merge(0, 0, 1, 3);
            string soubor = Path.Combine(Path.GetTempPath(), "aspose-stub" + pripona);
            wb.Save(soubor, new XlsSaveOptions(format));

            var nactena = new Workbook(soubor);
            Worksheet list = nactena.Worksheets["Rekapitulace"];
            Assert.Equal("Objekt SO 01", list.Cells["A1"].StringValue);
            Assert.Equal(1234.5, list.Cells["B2"].DoubleValue);
            Assert.True(list.Cells["A1"].GetStyle().Font.IsBold);
            // ARGB values are compared because Color equality also compares names, and a color
            // read from a file is no named Yellow.
            Assert.Equal(Color.Yellow.ToArgb(), list.Cells["A1"].GetStyle().ForegroundColor.ToArgb());
            Assert.True(list.Cells["B1"].IsMerged);
        }
    }
}
