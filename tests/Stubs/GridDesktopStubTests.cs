/*
 * Saves a one-sheet XLSX workbook to memory with Aspose.Cells and imports that stream into a
 * GridDesktop. It then checks the sheet count, the active sheet's name and one cell value.
 */
using System.IO;
using Aspose.Cells.GridDesktop;
using Xunit;

namespace AspeTests.Stubs
{
    public class GridDesktopStubTests
    {
        [Fact]
        public void ImportExcelSouboruNaplniListyMrizky()
        {
            // frmUniversalImportExcel loads the chosen workbook into the grid and reads its cells by sheet.
            var wb = new Aspose.Cells.Workbook();
            wb.Worksheets[0].Name = "Soupis";
            wb.Worksheets[0].Cells["B3"].PutValue("zemni prace");
            var ms = new MemoryStream();
            wb.Save(ms, Aspose.Cells.SaveFormat.Xlsx);
            // Rewinds the stream after Save so that the import reads from the start.
            ms.Position = 0;

            using (var grid = new GridDesktop())
            {
                grid.ImportExcelFile(ms);
                Assert.Equal(1, grid.Worksheets.Count);
                Assert.Equal("Soupis", grid.Worksheets[grid.ActiveSheetIndex].Name);
                // Zero-based row 2 and column 1 is B3, the cell written above.
                Assert.Equal("zemni prace", grid.Worksheets[0].Cells[2, 1].Value);
            }
        }
    }
}
