/*
 * Filters the bound DataViews of five grids while the erroneous-pairs checkbox is ticked and
 * clears those filters when it is not, then marks cells in the groups grid whose new values differ
 * from the old ones. A separate public method fixes the formula choice on the selected option,
 * disables the import option and the edit button, and loads the given key into the lookup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Data;

using AspeClient.Tools;
using Crownwood.Magic.Menus;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls;
using AspeClient.modulDMS;


namespace AspeClient.modulAspe.ImportRozpoctu.iA8
{
    public partial class ucZameny8 : AspeBaseControl
    {
        private void chkChybDvojice_CheckedChanged(object sender, EventArgs e)
        {
            // Four grids keep only rows whose vytvorit column is true, while the groups grid keeps
            // rows whose kod_nova equals -1. A grid with no data source is skipped.
            if (chkChybDvojice.Checked)
            {
                if (c1FlexMena.DataSource != null)
                    (c1FlexMena.DataSource as DataView).RowFilter = "vytvorit = true";
                if (c1FlexMJ.DataSource != null)
                    (c1FlexMJ.DataSource as DataView).RowFilter = "vytvorit = true";
                if (c1FlexKategorie.DataSource != null)
                    (c1FlexKategorie.DataSource as DataView).RowFilter = "vytvorit = true";
                if (c1FlexPartneri.DataSource != null)
                    (c1FlexPartneri.DataSource as DataView).RowFilter = "vytvorit = true";
                if (c1FlexSkupiny.DataSource != null)
                    (c1FlexSkupiny.DataSource as DataView).RowFilter = "kod_nova = -1";
            }
            else
            {
                // An empty RowFilter removes the filtering, so each view shows all its rows again.
                if (c1FlexMena.DataSource != null)
                    (c1FlexMena.DataSource as DataView).RowFilter = String.Empty;
                if (c1FlexMJ.DataSource != null)
                    (c1FlexMJ.DataSource as DataView).RowFilter = String.Empty;
                if (c1FlexKategorie.DataSource != null)
                    (c1FlexKategorie.DataSource as DataView).RowFilter = String.Empty;
                if (c1FlexPartneri.DataSource != null)
                    (c1FlexPartneri.DataSource as DataView).RowFilter = String.Empty;
                if (c1FlexSkupiny.DataSource != null)
                    (c1FlexSkupiny.DataSource as DataView).RowFilter = String.Empty;
            }

            // This runs after either branch, so it works on the rows the view exposes now. ToTable
            // copies the view in its current filter and order, so index i lines up with grid row i
            // + 1, one past the grid's top row.
            if (c1FlexSkupiny.DataSource != null)
                for (int i = 0; i < (c1FlexSkupiny.DataSource as DataView).ToTable().Rows.Count; i++)
                {
                    // Values are compared as trimmed strings, so "A1 " and "A1" count as equal,
                    // and so do a null value and an empty one.
                    if ((c1FlexSkupiny.DataSource as DataView).ToTable().Rows[i]["znacka"].ToString().Trim() != (c1FlexSkupiny.DataSource as DataView).ToTable().Rows[i]["znacka_nova"].ToString().Trim())
                    {
                        CellRange PopisnyRadek = c1FlexSkupiny.GetCellRange(i + 1, (c1FlexSkupiny.DataSource as DataView).ToTable().Columns.IndexOf("znacka_nova"));
                        PopisnyRadek.Style = c1FlexSkupiny.Styles["odlisne"];
                        // The colour is set on the shared named style, so every cell using
                        // "odlisne" gets the same red at alpha 150 of 255.
                        PopisnyRadek.Style.BackColor = Color.FromArgb(150, Color.Red);
                    }
                    if ((c1FlexSkupiny.DataSource as DataView).ToTable().Rows[i]["nazev"].ToString().Trim() != (c1FlexSkupiny.DataSource as DataView).ToTable().Rows[i]["nazev_nova"].ToString().Trim())
                    {
                        CellRange PopisnyRadek = c1FlexSkupiny.GetCellRange(i + 1, (c1FlexSkupiny.DataSource as DataView).ToTable().Columns.IndexOf("nazev_nova"));
                        PopisnyRadek.Style = c1FlexSkupiny.Styles["odlisne"];
                        PopisnyRadek.Style.BackColor = Color.FromArgb(150, Color.Red);
                    }
                    if ((c1FlexSkupiny.DataSource as DataView).ToTable().Rows[i]["popis"].ToString().Trim() != (c1FlexSkupiny.DataSource as DataView).ToTable().Rows[i]["popis_nova"].ToString().Trim())
                    {
                        CellRange PopisnyRadek = c1FlexSkupiny.GetCellRange(i + 1, (c1FlexSkupiny.DataSource as DataView).ToTable().Columns.IndexOf("popis_nova"));
                        PopisnyRadek.Style = c1FlexSkupiny.Styles["odlisne"];
                        PopisnyRadek.Style.BackColor = Color.FromArgb(150, Color.Red);
                    }
                }
        }

        private void ucZameny_MouseDown(object sender, MouseEventArgs e)
        {
        }

        public void PoEditaciCCiselnikuVzorcu(int k_kv)
        {
            // The chosen-formula option is selected and switching to import or editing is disabled
            // before k_kv is passed to the lookup through KodX.
            rbVzZvoleny.Checked = true;
            rbVzZImportu.Enabled = false;
            btnEdit.Enabled = false;
            ucAutoLookUp_MatriceKV.likeTextBox.KodX = k_kv;
        }
    }
}
