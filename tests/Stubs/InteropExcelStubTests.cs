/*
 * Builds a workbook through the Excel interop API, writes a text and a number, merges A1:D1 and
 * saves to a temp file. It then reopens the file with Aspose.Cells to check what was written.
 */
using System.IO;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace AspeTests.Stubs
{
    public class InteropExcelStubTests
    {
        [Fact]
        public void SaveAsZapiseSkutecnySoubor()
        {
            // Tisk_SELDARO and Tender fill cells of a new workbook, merge a header and save it with SaveAs.
            var app = new Excel.ApplicationClass();
            Excel.Workbook wb = app.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
            var ws = (Excel.Worksheet)wb.Worksheets.get_Item(1);
            // Interop cell indexes are one-based: [1, 1] is A1 and [2, 3] is C2, the cells checked
            // after the reload.
            ws.Cells[1, 1] = "Souhrnny rozpocet";
            ((Excel.Range)ws.Cells[2, 3]).Value2 = 15.25;
            ws.get_Range("A1", "D1").MergeCells = true;
            string soubor = Path.Combine(Path.GetTempPath(), "interop-stub.xlsx");
            wb.SaveAs(soubor);
            app.Quit();

            var kontrola = new Aspose.Cells.Workbook(soubor);
            Assert.Equal("Souhrnny rozpocet", kontrola.Worksheets[0].Cells["A1"].StringValue);
            Assert.Equal(15.25, kontrola.Worksheets[0].Cells["C2"].DoubleValue);
            // B1 lies inside the merged A1:D1 range, so it reports as merged.
            Assert.True(kontrola.Worksheets[0].Cells["B1"].IsMerged);
        }
    }
}
