/*
 * Adds value filtering to a DataGridView. A right click on a column header opens a menu with
 * "(vše)" and each distinct value of that column. Choosing a value stores a filter expression for
 * the column in filtry, and choosing "(vše)" removes it. The view's RowFilter is then rebuilt as
 * the AND of all stored expressions, so filters on several columns apply together. The data view
 * is looked up again on every click.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.DataGridView
{
    /// <summary>
    /// Filtr sloupců mřížky: pravé tlačítko na záhlaví sloupce nabídne hodnoty sloupce;
    /// vybraná hodnota omezí řádky (RowFilter pohledu na data), "(vše)" filtr sloupce zruší.
    /// Filtry více sloupců platí zároveň.
    /// </summary>
    public class DgvFilterManager
    {
        private readonly System.Windows.Forms.DataGridView grid;
        /// <summary>
        /// Keys are DataPropertyName values, one entry per column, so picking a new value for a
        /// column replaces its earlier filter.
        /// </summary>
        private readonly Dictionary<string, string> filtry = new Dictionary<string, string>();

        public DgvFilterManager(System.Windows.Forms.DataGridView grid)
        {
            this.grid = grid;
            grid.ColumnHeaderMouseClick += grid_ColumnHeaderMouseClick;
        }

        /// <summary>
        /// Accepts a DataView, a DataTable (through its DefaultView), or a BindingSource whose List
        /// is one of these. Any other source gives null, and no menu appears.
        /// </summary>
        private DataView Pohled()
        {
            object zdroj = grid.DataSource;
            if (zdroj is BindingSource) zdroj = ((BindingSource)zdroj).List;
            if (zdroj is DataView) return (DataView)zdroj;
            if (zdroj is DataTable) return ((DataTable)zdroj).DefaultView;
            return null;
        }

        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Left clicks, such as those used for sorting, are left to the grid.
            if (e.Button != MouseButtons.Right || e.ColumnIndex < 0) return;
            DataView dv = Pohled();
            string sloupec = grid.Columns[e.ColumnIndex].DataPropertyName;
            // Columns without a binding, or bound to a name the table lacks, get no menu.
            if (dv == null || string.IsNullOrEmpty(sloupec) || !dv.Table.Columns.Contains(sloupec)) return;

            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("(vše)", null, (s, a) => Nastav(dv, sloupec, null));
            // The set drops duplicates and keeps the values ordered as text, so "10" is listed
            // before "9".
            SortedSet<string> hodnoty = new SortedSet<string>();
            // Values come from the table, not the filtered view, so values hidden by other column
            // filters are still offered.
            foreach (DataRow r in dv.Table.Rows)
                if (r.RowState != DataRowState.Deleted && r[sloupec] != DBNull.Value)
                    hodnoty.Add(r[sloupec].ToString());
            foreach (string h in hodnoty)
            {
                // Each menu item's handler captures its own value.
                string hodnota = h;
                menu.Items.Add(hodnota, null, (s, a) => Nastav(dv, sloupec, hodnota));
            }
            menu.Show(grid, grid.PointToClient(Cursor.Position));
        }

        private void Nastav(DataView dv, string sloupec, string hodnota)
        {
            if (hodnota == null)
                filtry.Remove(sloupec);
            else
                filtry[sloupec] = string.Format("Convert([{0}], 'System.String') = '{1}'", sloupec.Replace("]", "\\]"), hodnota.Replace("'", "''"));
            // With no filters left, the joined string is empty, which removes all filtering.
            dv.RowFilter = string.Join(" AND ", filtry.Values);
        }
    }
}
