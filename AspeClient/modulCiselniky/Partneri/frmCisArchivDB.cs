/*
 * Shows the records of an archive catalogue (units or partners) in a filterable read-only grid and
 * returns the record the user picks, or -1 for a new one. One DataView over the given table drives
 * both the grid and the text filter. KodVety marks a preselected row; because the rows may not
 * exist yet when it is set, the selection is repeated after each binding pass. Vyber and
 * bNovy_Click both close with OK and fill all four result fields, so callers tell the two apart by
 * KodVety alone.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulCiselniky.Partneri
{
    /// <summary>
    /// Výběr záznamu číselníku archivní databáze (MJ nebo partner) pro párování při kopii stavby do archivu
    /// (KopieStavbyDoArchivuParovani). Dostane tabulku záznamů archivu (sloupce kod, znacka, nazev, u partnerů ico);
    /// KodVety na vstupu vybere spárovaný záznam, po OK vrací vybraný; -1 znamená "nespárovat, založit nový".
    /// </summary>
    public class frmCisArchivDB : AspeBaseForm
    {
        private readonly DataView dv;
        private readonly bool jeMJ;
        private readonly TextBox textFiltr = new TextBox();
        private readonly DataGridView grid = new DataGridView();
        private readonly Button bOK = new Button();
        private readonly Button bNovy = new Button();
        private readonly Button bStorno = new Button();
        private readonly Panel panelTlacitka = new Panel();

        /// <summary>
        /// These results keep their start values, or the KodVety set by the caller, until Vyber or
        /// bNovy_Click overwrites them.
        /// </summary>
        private int kodVety = -1;
        private object znackaVybrana = "";
        private object nazevVybrany = "";
        private object icoVybrane = "";

        public frmCisArchivDB(DataTable data, bool mj)
        {
            jeMJ = mj;
            dv = new DataView(data);
            Text = StringResource.GetString(mj ? "strSdoArchMJ" : "strSdoArchPartneri");
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(560, 420);

            textFiltr.Dock = DockStyle.Top;
            textFiltr.TextChanged += new EventHandler(textFiltr_TextChanged);
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.DataSource = dv;
            grid.CellDoubleClick += delegate { Vyber(); };
            // Runs again whenever the view is reset, for example by a new filter, so the stored
            // code is reselected if its row is still visible.
            grid.DataBindingComplete += delegate
            {
                if (grid.Columns.Contains("kod")) grid.Columns["kod"].Visible = false;
                OznacKod(kodVety);
            };

            bOK.Text = "OK";
            bOK.Location = new System.Drawing.Point(300, 6);
            bOK.Click += delegate { Vyber(); };
            bNovy.Text = "+";
            bNovy.Location = new System.Drawing.Point(381, 6);
            bNovy.Click += new EventHandler(bNovy_Click);
            bStorno.Text = StringResource.GetString("strStorno");
            bStorno.Location = new System.Drawing.Point(462, 6);
            bStorno.DialogResult = DialogResult.Cancel;
            panelTlacitka.Dock = DockStyle.Bottom;
            panelTlacitka.Height = 36;
            panelTlacitka.Controls.Add(bOK);
            panelTlacitka.Controls.Add(bNovy);
            panelTlacitka.Controls.Add(bStorno);

            // The Fill grid is added first so that it is laid out last. It then takes the space
            // left by the filter box at the top and the button panel at the bottom.
            Controls.Add(grid);
            Controls.Add(textFiltr);
            Controls.Add(panelTlacitka);
            AcceptButton = bOK;
            CancelButton = bStorno;
        }

        /// <summary>Kód vybraného záznamu archivu (-1 = žádný, založit nový).</summary>
        public int KodVety
        {
            get { return kodVety; }
            set { kodVety = value; OznacKod(value); }
        }

        public object ZnackaVybrana { get { return znackaVybrana; } }
        public object NazevVybrany { get { return nazevVybrany; } }
        public object IcoVybrane { get { return icoVybrane; } }

        private void OznacKod(int kod)
        {
            // Scans the visible rows for the code. With no kod column, or with no matching row (as
            // for -1), the current selection is left as it is.
            if (!dv.Table.Columns.Contains("kod")) return;
            foreach (DataGridViewRow r in grid.Rows)
            {
                DataRowView drv = r.DataBoundItem as DataRowView;
                if (drv != null && drv["kod"] != DBNull.Value && Convert.ToInt32(drv["kod"]) == kod)
                {
                    r.Selected = true;
                    // Setting CurrentCell moves CurrentRow, which Vyber reads. The znacka column
                    // is used when present, otherwise the first cell.
                    if (r.Cells.Count > 0) grid.CurrentCell = r.Cells[grid.Columns.Contains("znacka") ? grid.Columns["znacka"].Index : 0];
                    return;
                }
            }
        }

        /// <summary>Filtruje značku a název (u partnerů i IČO) podle textu.</summary>
        private void textFiltr_TextChanged(object sender, EventArgs e)
        {
            // Escapes the text for a RowFilter LIKE pattern: a quote is doubled, and [, * and %
            // are wrapped in brackets. For example, typing 50% searches for the literal text 50%.
            string t = textFiltr.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            if (t.Length == 0) { dv.RowFilter = ""; return; }
            string filtr = "";
            foreach (string sloupec in new string[] { "znacka", "nazev", "ico" })
            {
                // ico is searched only for partners, and any column the table lacks is skipped; if
                // no column remains, the empty filter shows all rows.
                if (!dv.Table.Columns.Contains(sloupec) || (jeMJ && sloupec == "ico")) continue;
                // CONVERT lets non-string columns, such as a numeric ico, match as text. For a
                // partner table and the text ab, the filter reads CONVERT(znacka, 'System.String')
                // LIKE '%ab%' OR the same test for nazev and for ico.
                filtr += (filtr.Length > 0 ? " OR " : "") + string.Format("CONVERT({0}, 'System.String') LIKE '%{1}%'", sloupec, t);
            }
            dv.RowFilter = filtr;
        }

        private void Vyber()
        {
            if (grid.CurrentRow == null) return;
            DataRowView drv = grid.CurrentRow.DataBoundItem as DataRowView;
            if (drv == null) return;
            kodVety = Convert.ToInt32(drv["kod"]);
            znackaVybrana = dv.Table.Columns.Contains("znacka") ? drv["znacka"] : "";
            nazevVybrany = dv.Table.Columns.Contains("nazev") ? drv["nazev"] : "";
            icoVybrane = dv.Table.Columns.Contains("ico") ? drv["ico"] : "";
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bNovy_Click(object sender, EventArgs e)
        {
            // Closes with OK rather than Cancel; -1 means no pairing, so a new record is created.
            kodVety = -1;
            znackaVybrana = nazevVybrany = icoVybrane = "";
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
