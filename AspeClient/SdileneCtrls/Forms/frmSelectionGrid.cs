using System;
using System.Data;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.Forms
{
    /// <summary>
    /// Výběr jednoho řádku dvojklikem z tabulky (zdroje financování, smlouvy VELNEVIO): po zavření je v KodVety
    /// kód (sloupec kod) vybraného řádku, jinak 0, a v Nazev jeho název. Napsáno podle volajících (019 frmVratkaVyzisku,
    /// frmVelnevioResources; 028 udajeFakturace): new frmSelectionGrid(data, jménoKonfigurace, indexTabulky),
    /// Text, ShowDialog, KodVety, Nazev. Jméno konfigurace pojmenuje grid (nastavení sloupců daného výběru).
    /// </summary>
    public class frmSelectionGrid : AspeClient.Tools.AspeBaseForm
    {
        private readonly System.Windows.Forms.DataGridView grid;

        /// <summary>
        /// Kód vybraného řádku; 0, když nebyl vybrán
        /// </summary>
        public int KodVety { get; private set; }

        /// <summary>
        /// Název vybraného řádku (sloupec nazev, jinak znacka) k zobrazení ve výběrovém poli
        /// </summary>
        public string Nazev { get; private set; }

        public frmSelectionGrid(DataSet data, string jmenoKonfigurace, int indexTabulky)
        {
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(700, 400);
            grid = new System.Windows.Forms.DataGridView
            {
                Name = jmenoKonfigurace,
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells,
            };
            grid.CellDoubleClick += grid_CellDoubleClick;
            Controls.Add(grid);
            if (data != null && indexTabulky >= 0 && indexTabulky < data.Tables.Count)
                grid.DataSource = data.Tables[indexTabulky];
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            DataRowView radek = grid.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (radek == null || !radek.Row.Table.Columns.Contains("kod") || radek["kod"] == DBNull.Value) return;
            KodVety = Convert.ToInt32(radek["kod"]);
            DataColumnCollection sloupce = radek.Row.Table.Columns;
            Nazev = sloupce.Contains("nazev") ? Convert.ToString(radek["nazev"]).Trim()
                : sloupce.Contains("znacka") ? Convert.ToString(radek["znacka"]).Trim() : KodVety.ToString();
            DialogResult = DialogResult.OK;
        }
    }
}
