/*
 * Lists the price levels from the server in a grid, where marks and names can be edited in place,
 * and lets the user add a level from two text boxes or delete the selected one after confirmation.
 * Each action calls the server and then nacti, which replaces ds and rebinds the grid. Grid edits
 * that were not saved are therefore lost when the user adds or deletes a level. The server module
 * is fetched on Load, and every handler depends on it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Číselník cenových úrovní (FormDZ, Akce – Cenové úrovně): seznam d_cu (značka, název) s
    /// úpravou textů (Uložit), založením nové úrovně (VytvorCU) a smazáním vybrané úrovně ze všech
    /// datových základen (SmazCU). Okno pracuje přímo se serverem; FormDZ po zavření načte znovu.
    /// </summary>
    public class fCenoveUrovne : AspeBaseForm
    {
        /// <summary>
        /// Set in the Load handler, not in the constructor.
        /// </summary>
        private ImodulDatoveZakladny modulDZ;
        /// <summary>
        /// Replaced on every reload; the save and delete handlers build their server payloads from
        /// it.
        /// </summary>
        private DataSet ds;
        private readonly DataGridView grid;
        private readonly TextBox tbZnacka;
        private readonly TextBox tbNazev;
        private readonly Button btnNova;
        private readonly Button btnSmazat;
        private readonly Button btnUlozit;
        private readonly Button btnZavrit;

        public fCenoveUrovne()
        {
            // Full-row, single selection means CurrentRow identifies the one level to delete.
            this.grid = new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            this.tbZnacka = new TextBox();
            this.tbNazev = new TextBox();
            this.btnNova = new Button { Text = "Nová" };
            this.btnSmazat = new Button { Text = "Odstranit" };
            this.btnUlozit = new Button { Text = "Uložit" };
            this.btnZavrit = new Button { Text = "Zavřít", DialogResult = DialogResult.Cancel };
            this.grid.SetBounds(12, 12, 460, 260);
            this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tbZnacka.SetBounds(12, 282, 100, 22);
            this.tbNazev.SetBounds(118, 282, 268, 22);
            this.btnNova.SetBounds(392, 280, 80, 26);
            this.btnSmazat.SetBounds(12, 316, 90, 26);
            this.btnUlozit.SetBounds(306, 316, 80, 26);
            this.btnZavrit.SetBounds(392, 316, 80, 26);
            // The grid grows with the window, while the inputs and buttons stay pinned to the
            // bottom-left.
            foreach (Control c in new Control[] { this.tbZnacka, this.tbNazev, this.btnNova, this.btnSmazat, this.btnUlozit, this.btnZavrit })
                c.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnNova.Click += new EventHandler(this.btnNova_Click);
            this.btnSmazat.Click += new EventHandler(this.btnSmazat_Click);
            this.btnUlozit.Click += new EventHandler(this.btnUlozit_Click);
            this.Controls.AddRange(new Control[] { this.grid, this.tbZnacka, this.tbNazev, this.btnNova, this.btnSmazat, this.btnUlozit, this.btnZavrit });
            this.CancelButton = this.btnZavrit;
            this.ClientSize = new System.Drawing.Size(484, 354);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cenové úrovně";
            this.Load += new EventHandler(this.fCenoveUrovne_Load);
        }

        private void fCenoveUrovne_Load(object sender, EventArgs e)
        {
            this.modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
            this.nacti();
        }

        /// <summary>Cenové úrovně ze serveru (d_cu, všechny s kod &gt; -1).</summary>
        private void nacti()
        {
            // Only kod, znacka and nazev are requested. The table is renamed d_cu because the
            // delete handler finds its copy of the table by that name.
            this.ds = this.modulDZ.VratDatovouZakladnu(TYP_UZLU.CU, 0).VratVlastnosti(new string[] { "kod", "znacka", "nazev" });
            this.ds.Tables[0].TableName = "d_cu";
            this.grid.DataSource = this.ds.Tables[0];
            // kod stays in the table so saves and deletes can send it, but the user does not see
            // it.
            if (this.grid.Columns.Contains("kod"))
                this.grid.Columns["kod"].Visible = false;
        }

        /// <summary>Nová úroveň se zadanou značkou a názvem; bez značky se nezaloží.</summary>
        private void btnNova_Click(object sender, EventArgs e)
        {
            // A mark made only of spaces counts as empty. Note that VytvorCU is passed the name
            // first and the mark second.
            if (this.tbZnacka.Text.Trim().Length == 0)
            {
                this.tbZnacka.Focus();
                return;
            }
            this.modulDZ.VytvorCU(this.tbNazev.Text.Trim(), this.tbZnacka.Text.Trim());
            // The inputs are cleared before the reload, so the new level shows up in the grid with
            // empty boxes ready for another.
            this.tbZnacka.Text = this.tbNazev.Text = "";
            this.nacti();
        }

        /// <summary>Změněné značky a názvy zapíše serveru.</summary>
        private void btnUlozit_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being edited into the DataTable; otherwise GetChanges
            // would miss it.
            this.grid.EndEdit();
            // Only modified rows are sent. GetChanges returns null when nothing changed, and then
            // the server is not called at all.
            DataSet zmeny = this.ds.GetChanges(DataRowState.Modified);
            if (zmeny != null)
                this.modulDZ.UlozData(zmeny);
            this.nacti();
        }

        /// <summary>Vybranou úroveň po potvrzení smaže (i z položek všech datových základen).</summary>
        private void btnSmazat_Click(object sender, EventArgs e)
        {
            if (this.grid.CurrentRow == null)
                return;
            // The grid is bound to a DataTable, so each bound item is a DataRowView.
            DataRow radek = ((DataRowView)this.grid.CurrentRow.DataBoundItem).Row;
            string popis = string.Format("{0} - {1}", radek["znacka"].ToString().Trim(), radek["nazev"].ToString().Trim());
            if (MessageBox.Show(this, string.Format("Odstranit cenovou úroveň {0}?", popis), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Clone copies only the schema, including the d_cu table name. ImportRow then adds a
            // single copy of the selected row, so the server receives only that level.
            DataSet smazat = this.ds.Clone();
            smazat.Tables["d_cu"].ImportRow(radek);
            this.modulDZ.SmazCU(smazat);
            this.nacti();
        }
    }
}
