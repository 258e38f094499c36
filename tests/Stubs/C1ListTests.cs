/*
 * Checks that a C1Combo bound to a DataTable answers index and cell lookups through its sorted
 * order, while the bound table itself stays the data source.
 */
using System.Data;
using System.Windows.Forms;
using C1.Win.C1List;
using Xunit;

namespace AspeTests.Stubs
{
    public class C1ListTests
    {
        [Fact]
        public void KomboVraciVybranyKodAHodnotyRadku()
        {
            // frmKarat_Zakazka: the combo is bound to a table, SelectedValue is the row's "kod"
            // and Columns["znacka"].CellText(row) reads a row's mark.
            var table = new DataTable();
            table.Columns.Add("kod", typeof(int));
            table.Columns.Add("znacka", typeof(string));
            table.Rows.Add(10, "B");
            table.Rows.Add(20, "A");
            var combo = new C1Combo { BindingContext = new BindingContext() };
            combo.DataSource = table;
            combo.ValueMember = "kod";
            // Sorting by mark puts code 20 ("A") first and code 10 ("B") second, so code 10 lands
            // at index 1 and row 0 reads "A".
            combo.Sort("znacka", SortDirEnum.Ascending);

            combo.SelectedValue = 10;

            Assert.Equal(1, combo.SelectedIndex);
            Assert.Equal("A", combo.Columns["znacka"].CellText(0));
            Assert.Same(table, combo.DataSource);
        }
    }
}
