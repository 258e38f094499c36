/*
 * Checks two grids: C1FlexGrid keeps values set by column name and raises AfterRowColChange when
 * Row moves, and C1TrueDBGrid bound to a DataTable reads the current row's values and raises
 * RowColChange.
 */
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;
using Xunit;

namespace AspeTests.Stubs
{
    // The client's grids (stand-ins under stubs/C1.Win.C1FlexGrid and stubs/C1.Win.C1TrueDBGrid).
    public class C1GridTests
    {
        [Fact]
        public void FlexGridKeepsWhatARowWasGivenAndRaisesAfterRowColChange()
        {
            var fg = new C1FlexGrid();
            fg.Cols.Count = 3;
            fg.Cols[1].Name = "kod";
            fg.Cols[2].Name = "nazev";
            // One existing row, so the added row gets index 1 and the count becomes 2.
            fg.Rows.Count = 1;
            var row = fg.Rows.Add();
            fg[row.Index, "kod"] = 7;
            fg[row.Index, "nazev"] = "Beton";
            int newRow = -1;
            // NewRange.r1 is the row that became current.
            fg.AfterRowColChange += (s, e) => newRow = e.NewRange.r1;

            fg.Row = row.Index;

            Assert.Equal(2, fg.Rows.Count);
            Assert.Equal(7, fg[1, "kod"]);
            Assert.Equal("Beton", fg.GetDataDisplay(1, fg.Cols["nazev"].Index));
            Assert.Equal(1, newRow);
        }

        [Fact]
        public void TrueDBGridReadsTheBoundRowAndRaisesRowColChange()
        {
            var t = new DataTable("polozky");
            t.Columns.Add("kod", typeof(int));
            t.Columns.Add("nazev", typeof(string));
            t.Rows.Add(1, "Beton");
            t.Rows.Add(2, "Ocel");
            using (var form = new Form())
            {
                var grid = new C1TrueDBGrid();
                form.Controls.Add(grid);
                grid.SetDataBinding(t, "");
                int rowSeen = -1;
                grid.RowColChange += (s, e) => rowSeen = grid.Row;

                // Row 1 is the second table row, so the current values are "Ocel" and code 2.
                grid.Row = 1;

                Assert.Equal("Ocel", grid.Columns["nazev"].Value);
                Assert.Equal(2, grid[1, "kod"]);
                // rowSeen reads grid.Row inside the handler, so 1 shows the event fired after the
                // row had changed.
                Assert.Equal(1, rowSeen);
            }
        }
    }
}
