/*
 * Edits the passed DataSet in place through a grid bound to a view of table 0 sorted by poradi.
 * Renaming edits the nazev cell, Odebrat deletes the row, and Nahoru and Dolů swap poradi values.
 * Only OK calls Uloz, which settles the kod -1 row and sends the DataSet to the server when
 * anything changed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient
{
    /// <summary>
    /// Oblíbené tiskové sestavy uživatele: přejmenování, pořadí a odebrání. Tabulka 0 je z
    /// ImodulSpravce.VratTiskOblibeneUzivatele (kod, report, nazev, poradi, params_base64) s doplněným
    /// názvem sestavy _nazev; řádek s kod -1 je právě tištěná sestava, která se mezi oblíbené přidá,
    /// když jí uživatel nechá název. Změny uloží UlozTiskOblibeneSetting (podle RowState řádků).
    /// Napsáno podle volajícího (MenuTisk.ZobrayFrmOblibene) a serveru (modulSpravce.Tisk).
    /// </summary>
    public class frmOblibeneTiskSest : Tools.AspeBaseForm
    {
        private readonly DataSet data;
        private readonly DataView pohled;
        private readonly DataGridView grid;

        public frmOblibeneTiskSest(DataSet ds, int kodCurrent)
        {
            data = ds;
            DataTable t = ds.Tables[0];
            // CurrentRows hides deleted rows, and the sort by poradi moves a row as soon as its
            // poradi changes.
            pohled = new DataView(t, "", "poradi", DataViewRowState.CurrentRows);

            grid = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            // _nazev is the report's own name and stays read-only; only nazev, the favourite's
            // name, can be edited.
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "_nazev", HeaderText = "Sestava", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "nazev", HeaderText = "Název", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            grid.DataSource = pohled;

            FlowLayoutPanel tlacitka = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            Button ok = new Button { Text = "OK" };
            Button storno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel };
            Button smazat = new Button { Text = "Odebrat" };
            Button nahoru = new Button { Text = "Nahoru" };
            Button dolu = new Button { Text = "Dolů" };
            // OK has no DialogResult of its own, so Uloz finishes before the form closes; Storno
            // closes directly.
            ok.Click += (s, e) => { Uloz(); DialogResult = DialogResult.OK; };
            smazat.Click += (s, e) => { DataRowView r = Vybrany(); if (r != null) r.Row.Delete(); };
            nahoru.Click += (s, e) => Posun(-1);
            dolu.Click += (s, e) => Posun(1);
            tlacitka.Controls.AddRange(new Control[] { storno, ok, smazat, dolu, nahoru });

            Controls.Add(grid);
            Controls.Add(tlacitka);
            AcceptButton = ok;
            CancelButton = storno;
            Text = "Oblíbené sestavy";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(600, 400);

            // právě tištěná (nebo zvolená) sestava je vybraná
            Shown += (s, e) =>
            {
                // Grid row i is view row i because the grid has no sort of its own. Cell 1 puts
                // the user on the name, and with several matches the last one stays selected.
                for (int i = 0; i < pohled.Count; i++)
                    if (Convert.ToInt32(pohled[i]["kod"]) == kodCurrent)
                    {
                        grid.ClearSelection();
                        grid.Rows[i].Selected = true;
                        grid.CurrentCell = grid.Rows[i].Cells[1];
                    }
            };
        }

        private DataRowView Vybrany()
        {
            return grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as DataRowView;
        }

        /// <summary>Prohodí pořadí vybrané sestavy se sousední (o smer).</summary>
        private void Posun(int smer)
        {
            DataRowView r = Vybrany();
            if (r == null)
                return;
            // j is the neighbour in view order; the first and last rows cannot move past the edge.
            int i = grid.CurrentRow.Index, j = i + smer;
            if (j < 0 || j >= pohled.Count)
                return;
            // Values and rows are read before any assignment, because each assignment re-sorts the
            // view and shifts its indices.
            object a = pohled[i]["poradi"], b = pohled[j]["poradi"];
            DataRow ri = pohled[i].Row, rj = pohled[j].Row;
            ri["poradi"] = b;
            rj["poradi"] = a;
            // With equal poradi the swap changes nothing, so the moved row is pushed one step in
            // the direction; for example, both at 5 with smer -1 gives the moved row 4.
            if (a.Equals(b))
                ri["poradi"] = Convert.ToInt32(b) + smer;
            grid.CurrentCell = grid.Rows[j].Cells[1];
        }

        /// <summary>Nová sestava (kod -1) se přidá, má-li název; pak se změny pošlou serveru.</summary>
        private void Uloz()
        {
            // Commits a cell still being edited, so a name just typed is seen below.
            grid.EndEdit();
            foreach (DataRow r in data.Tables[0].Select("kod = -1"))
            {
                if (r["nazev"] is string && ((string)r["nazev"]).Trim().Length > 0)
                {
                    // A named new row must reach the server as Added, so a Modified row is first
                    // accepted to Unchanged and then marked Added.
                    if (r.RowState == DataRowState.Modified)
                        r.AcceptChanges();
                    if (r.RowState == DataRowState.Unchanged)
                        r.SetAdded();
                }
                else if (r.RowState != DataRowState.Deleted)
                {
                    // Without a name, the row is removed from the table rather than left Deleted,
                    // so the server is not asked to delete it.
                    r.Delete();
                    r.AcceptChanges();
                }
            }
            if (data.HasChanges())
                Tools.SdileneObjekty.ModulASPESpravce.UlozTiskOblibeneSetting(data);
        }
    }
}
