/*
 * Shows a table in a read-only grid where only one whole row can be selected, and lets the user
 * pick one row. Pressing OK or Enter, or double-clicking a data row, closes the dialog with OK.
 * OnFormClosing then copies kod, znacka, nazev and, if the table has it, varianta from the current
 * row into the public fields. An OK close with no current row is cancelled, so the dialog stays
 * open. Storno leaves kod at -1.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulAspe.ImportRozpoctu
{
    /// <summary>
    /// Spárování importovaného stavebního dílu nebo položky ZBV s existujícím (frmParovaniImportZBV):
    /// seznam stavebních dílů objektu (stavebniDily) nebo položek stavebního dílu, jak je vrací varianta
    /// (kod, znacka, [varianta,] nazev). Výběr dvojklikem nebo OK; kod, znacka, varianta a nazev jsou
    /// hodnoty vybraného řádku.
    /// </summary>
    public class frmParovaniSDaPol : AspeBaseForm
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK };

        /// <summary>
        /// Remains -1 unless an OK close found a current row to copy from.
        /// </summary>
        public int kod = -1;
        public object znacka;
        public object varianta;
        public object nazev;

        public frmParovaniSDaPol(bool stavebniDily, DataTable data)
        {
            Text = stavebniDily ? "Výběr stavebního dílu" : "Výběr položky";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ClientSize = new Size(520, 360);
            grid.SetBounds(12, 12, 496, 300);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // The bound table must have kod (int), znacka and nazev columns, because OnFormClosing
            // reads them by name.
            grid.DataSource = data;
            grid.CellDoubleClick += delegate (object sender, DataGridViewCellEventArgs e)
            {
                // RowIndex is -1 for the column header, so double-clicking a header does not close
                // the dialog.
                if (e.RowIndex >= 0)
                {
                    // Setting DialogResult before Close sends the close through OnFormClosing,
                    // which copies the selected row.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            };
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.SetBounds(352, 325, 75, 23);
            Button buttonStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Bounds = new Rectangle(433, 325, 75, 23) };
            AcceptButton = buttonOK;
            CancelButton = buttonStorno;
            Controls.AddRange(new Control[] { grid, buttonOK, buttonStorno });
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // Because DataSource is a DataTable, each bound row is a DataRowView.
                DataRowView radek = grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as DataRowView;
                if (radek == null)
                {
                    // Cancelling the close keeps the dialog open, so it never returns OK without a
                    // row.
                    e.Cancel = true;
                    return;
                }
                // The unboxing cast needs kod to hold a non-null int.
                kod = (int)radek["kod"];
                znacka = radek["znacka"];
                nazev = radek["nazev"];
                // Item tables without a varianta column leave varianta null.
                varianta = radek.Row.Table.Columns.Contains("varianta") ? radek["varianta"] : null;
            }
            base.OnFormClosing(e);
        }
    }
}
