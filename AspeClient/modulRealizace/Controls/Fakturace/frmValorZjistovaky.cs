/*
 * Shows a variant's valuation inspection protocols and lets the user pick one, storing its code in
 * kod_ZP and closing with OK. The constructor builds the grid and buttons, loads the list from the
 * server and binds it through a filtered DataView. Double-clicking a row and pressing OK both go
 * through Potvrd, so both confirm the selection the same way.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient.modulRealizace.Controls.Fakturace
{
    /// <summary>
    /// Výběr valorizačního zjišťovacího protokolu, jehož položky se převezmou do valorizační faktury
    /// (udajeFakturace). Napsáno podle volajícího: po OK čte kod_ZP vybraného protokolu. Nabízí valorizační
    /// protokoly varianty (IFakturace.VratSeznamValorZPzaVariantu) objednatele faktury vystavené nejpozději
    /// k datu vystavení faktury.
    /// </summary>
    public class frmValorZjistovaky : Tools.AspeBaseForm
    {
        private DataGridView grid;
        private Button btnOK;
        private Button btnStorno;

        /// <summary>
        /// Kód vybraného valorizačního protokolu (-1 nevybrán)
        /// </summary>
        public int kod_ZP = -1;

        public frmValorZjistovaky(int kodInvestora, DateTime vystaveni, IFakturace fakturace, IVarianta varianta, byte prenes_DPH)
        {
            Text = StringResource.GetString("strValorizacni");
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(600, 360);

            grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            // Header cells report RowIndex -1, so double-clicking a column header does not confirm
            // anything.
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Potvrd(); };

            Panel tlacitka = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            btnOK = new Button { Text = "OK", Width = 75, Top = 6, Anchor = AnchorStyles.Top | AnchorStyles.Right, Left = 430 };
            btnOK.Click += (s, e) => Potvrd();
            // Storno closes with Cancel and leaves kod_ZP at -1, so the caller can tell that
            // nothing was chosen.
            btnStorno = new Button { Text = StringResource.GetString("strStorno"), DialogResult = DialogResult.Cancel, Width = 75, Top = 6, Anchor = AnchorStyles.Top | AnchorStyles.Right, Left = 515 };
            tlacitka.Controls.AddRange(new Control[] { btnOK, btnStorno });
            CancelButton = btnStorno;
            Controls.Add(grid);
            Controls.Add(tlacitka);

            DataTable protokoly = fakturace.VratSeznamValorZPzaVariantu(varianta, prenes_DPH).Tables[0];
            // jen protokoly objednatele faktury (je-li znám) a vystavené nejpozději s fakturou
            DataView vyber = new DataView(protokoly);
            string filtr = "";
            // A customer code of -1 means the customer is unknown, so no customer condition is
            // added. The same happens when the result has no k_investor column.
            if (kodInvestora != -1 && protokoly.Columns.Contains("k_investor"))
                filtr = "k_investor = " + kodInvestora;
            if (protokoly.Columns.Contains("vystaveni"))
                filtr += (filtr.Length > 0 ? " and " : "") + "vystaveni <= #" + vystaveni.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#";
            // If neither column exists, the filter stays empty and every protocol is listed.
            vyber.RowFilter = filtr;
            grid.DataSource = vyber;
        }

        private void Potvrd()
        {
            // With no current row, or no bound row behind it, the dialog stays open and kod_ZP is
            // left unchanged.
            if (grid.CurrentRow == null) return;
            DataRowView radek = grid.CurrentRow.DataBoundItem as DataRowView;
            if (radek == null) return;
            kod_ZP = Convert.ToInt32(radek["kod"]);
            DialogResult = DialogResult.OK;
        }
    }
}
