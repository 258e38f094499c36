using System;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient.modulRealizace.Controls.Fakturace
{
    /// <summary>
    /// Výběr položky souhrnného rozpočtu varianty, zdroje (investor) nebo potřeby (dodavatel), do rozpisu splátky
    /// faktury (ucRozpis). Napsáno podle volajícího: po zavření vrátí VratVybranyRadek() řádek se sloupci
    /// kod, cislo, znacka, nazev (IFakturace.VratPolozkySR), nebo null, nebylo-li vybráno.
    /// </summary>
    public class frmZdrojePotreby : Tools.AspeBaseForm
    {
        private DataGridView grid;
        private DataRow vybranyRadek = null;

        /// <summary>
        /// zdroje: true položky zdrojů (investor), false potřeb (dodavatel)
        /// </summary>
        public frmZdrojePotreby(IFakturace server, bool zdroje, int cislo_varianty)
        {
            Text = StringResource.GetString("strVyber");
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(600, 400);

            grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Potvrd(); };

            Panel tlacitka = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            Button btnOK = new Button { Text = "OK", Width = 75, Top = 6, Left = 430, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnOK.Click += (s, e) => Potvrd();
            Button btnStorno = new Button { Text = StringResource.GetString("strStorno"), DialogResult = DialogResult.Cancel, Width = 75, Top = 6, Left = 515, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            tlacitka.Controls.AddRange(new Control[] { btnOK, btnStorno });
            CancelButton = btnStorno;
            Controls.Add(grid);
            Controls.Add(tlacitka);

            grid.DataSource = server.VratPolozkySR(cislo_varianty, zdroje).Tables[0];
        }

        /// <summary>
        /// Vybraný řádek položky souhrnného rozpočtu, null když výběr nebyl potvrzen
        /// </summary>
        public DataRow VratVybranyRadek()
        {
            return vybranyRadek;
        }

        private void Potvrd()
        {
            if (grid.CurrentRow == null) return;
            DataRowView radek = grid.CurrentRow.DataBoundItem as DataRowView;
            if (radek == null) return;
            vybranyRadek = radek.Row;
            DialogResult = DialogResult.OK;
        }
    }
}
