/*
 * Writes a sheet with a bold text cell and a number and saves it as XLS. It then loads the file
 * into a fresh ExcelFile and checks that the value, the bold weight and the number all survive the
 * round trip.
 */
using System.IO;
using GemBox.Spreadsheet;
using Xunit;

namespace AspeTests.Stubs
{
    public class GemBoxStubTests
    {
        [Fact]
        public void UlozenySouborXlsSeNacteSeStejnymiBunkami()
        {
            // ExportExcel.PrehledStaveb and frmExpExcel write cells with a bold font and save with SaveXls; imports read them with LoadXls.
            var ef = new ExcelFile();
            ExcelWorksheet ws = ef.Worksheets.Add("Zmeny");
            ws.Cells["A1"].Value = "Polozka";
            ws.Cells["A1"].Style.Font.Weight = ExcelFont.BoldWeight;
            // Indexes are zero-based (row 1, column 0), so this is the cell read back as A2.
            ws.Cells[1, 0].Value = 42.5;
            string soubor = Path.Combine(Path.GetTempPath(), "gembox-stub.xls");
            ef.SaveXls(soubor);

            var nacteny = new ExcelFile();
            nacteny.LoadXls(soubor, XlsOptions.None);
            ExcelWorksheet list = nacteny.Worksheets["Zmeny"];
            Assert.Equal("Polozka", list.Cells["A1"].Value);
            Assert.Equal(ExcelFont.BoldWeight, list.Cells["A1"].Style.Font.Weight);
            Assert.Equal(42.5, list.Cells["A2"].Value);
        }
    }
}
