using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Rozpocet.sap
{
    /// <summary>
    /// Výběr z číselníku SAP v průvodci exportem (frmExportSap): materiály (v_hmoty_sap, druh "M") nebo
    /// subdodávky (v_subdodavky_sap, druh "S"), sloupce kod, znacka, nazev, mj. Init předá číselník, Nastav
    /// omezí nabídku na MJ potřeby (je-li některý záznam v té MJ; jinak nabídne celý číselník) a na text ve
    /// značce nebo názvu; OK vrátí Kod vybraného záznamu (-1, není-li vybrán žádný). Napsáno podle volajícího.
    /// </summary>
    public class frmSeznam : AspeClient.Tools.AspeBaseForm
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly TextBox tbHledat = new TextBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnStorno = new Button();
        private DataView pohled;
        private string mj = "";

        /// <summary>Kód vybraného záznamu číselníku SAP (-1 = nic).</summary>
        public int Kod = -1;

        public frmSeznam()
        {
            Text = "Číselník SAP";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(560, 400);

            tbHledat.SetBounds(12, 12, 536, 22);
            tbHledat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbHledat.TextChanged += delegate { Filtruj(); };

            grid.SetBounds(12, 40, 536, 315);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.CellDoubleClick += delegate(object s, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) Potvrd(); };

            btnOK.Text = "OK";
            btnOK.SetBounds(392, 365, 75, 25);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Click += delegate { Potvrd(); };
            btnStorno.Text = "Storno";
            btnStorno.DialogResult = DialogResult.Cancel;
            btnStorno.SetBounds(473, 365, 75, 25);
            btnStorno.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { tbHledat, grid, btnOK, btnStorno });
            AcceptButton = btnOK;
            CancelButton = btnStorno;
        }

        /// <summary>Číselník, z něhož se vybírá (kod, znacka, nazev, mj).</summary>
        public void Init(DataSet ds)
        {
            pohled = (ds != null && ds.Tables.Count > 0) ? new DataView(ds.Tables[0]) : null;
            grid.DataSource = pohled;
        }

        /// <summary>Druh číselníku ("M" materiály, "S" subdodávky), MJ potřeby a počáteční hledaný text.</summary>
        public void Nastav(string druh, string mjPotreby, string text)
        {
            Text = druh == "S" ? "Subdodávky SAP" : "Materiály SAP";
            mj = (mjPotreby ?? "").Trim();
            Kod = -1;
            tbHledat.Text = text ?? "";
            Filtruj();
        }

        private void Filtruj()
        {
            if (pohled == null)
                return;
            string hledat = tbHledat.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            string podleTextu = hledat.Length == 0 ? "" : string.Format("(znacka like '%{0}%' or nazev like '%{0}%')", hledat);
            string podleMJ = mj.Length == 0 ? "" : string.Format("trim(mj) = '{0}'", mj.Replace("'", "''"));
            pohled.RowFilter = Spoj(podleTextu, podleMJ);
            if (pohled.Count == 0 && podleMJ.Length > 0)
                pohled.RowFilter = podleTextu;
        }

        private static string Spoj(string a, string b)
        {
            if (a.Length == 0) return b;
            if (b.Length == 0) return a;
            return a + " and " + b;
        }

        private void Potvrd()
        {
            DataRowView r = grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as DataRowView;
            Kod = (r != null && r["kod"] != DBNull.Value) ? Convert.ToInt32(r["kod"]) : -1;
            DialogResult = DialogResult.OK;
        }
    }
}
