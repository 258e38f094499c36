using System;
using System.Data;
using System.Windows.Forms;

namespace AspeClient.DatoveZakladny.StavData
{
    /// <summary>
    /// Párování číselníků při aktualizaci STAVDATA (FormDZ, návratový kód 500): pro každou
    /// nespárovanou větu ze STAVDATA (tabulky dsParov, druh v sloupci tab: c_mj, c_partneri)
    /// uživatel vybere existující větu Aspe (sloupec nove = její kod z dsAktiv) nebo zaškrtne
    /// vytvorit. Výsledek zůstává v dsParov, který FormDZ pošle serveru (ParovaniDokonci).
    /// </summary>
    public class StavDataParovani : Tools.AspeBaseForm
    {
        private readonly DataSet dsParov;
        private readonly DataSet dsAktiv;
        private readonly TabControl tabControl1;
        private readonly Button btnOK;

        public StavDataParovani(DataSet dsParov, DataSet dsAktiv)
        {
            this.dsParov = dsParov;
            this.dsAktiv = dsAktiv;
            this.tabControl1 = new TabControl();
            this.btnOK = new Button();
            this.tabControl1.Dock = DockStyle.Fill;
            this.btnOK.Text = "OK";
            this.btnOK.Dock = DockStyle.Bottom;
            this.btnOK.DialogResult = DialogResult.OK;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOK);
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(700, 450);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Párování číselníků STAVDATA";
        }

        /// <summary>
        /// Jedna záložka s mřížkou na každou neprázdnou tabulku dsParov: sloupec nove je výběr
        /// z odpovídající tabulky dsAktiv (podle tab), vytvorit zaškrtávátko, ostatní jen ke čtení.
        /// </summary>
        public void NastavFlexy()
        {
            this.tabControl1.TabPages.Clear();
            if (this.dsParov == null)
                return;
            foreach (DataTable dt in this.dsParov.Tables)
            {
                if (dt.Rows.Count == 0 || !dt.Columns.Contains("tab"))
                    continue;
                string tab = dt.Rows[0]["tab"].ToString().Trim().ToLower();
                foreach (DataRow r in dt.Rows)
                {
                    if (r["vytvorit"] == DBNull.Value)
                        r["vytvorit"] = false;
                }
                DataGridView grid = new DataGridView();
                grid.Dock = DockStyle.Fill;
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.AutoGenerateColumns = true;
                grid.DataSource = dt;
                grid.DataBindingComplete += delegate
                {
                    foreach (DataGridViewColumn c in grid.Columns)
                        c.ReadOnly = c.DataPropertyName != "vytvorit";
                    if (grid.Columns.Contains("nove") && !(grid.Columns["nove"] is DataGridViewComboBoxColumn)
                        && this.dsAktiv != null && this.dsAktiv.Tables.Contains(tab))
                    {
                        int poradi = grid.Columns["nove"].Index;
                        grid.Columns.Remove("nove");
                        DataGridViewComboBoxColumn nove = new DataGridViewComboBoxColumn();
                        nove.Name = "nove";
                        nove.HeaderText = "Spárovat s";
                        nove.DataPropertyName = "nove";
                        nove.DataSource = this.dsAktiv.Tables[tab];
                        nove.ValueMember = "kod";
                        nove.DisplayMember = this.dsAktiv.Tables[tab].Columns.Contains("nazev") ? "nazev" : "znacka";
                        grid.Columns.Insert(poradi, nove);
                    }
                };
                TabPage strana = new TabPage(tab);
                strana.Controls.Add(grid);
                this.tabControl1.TabPages.Add(strana);
            }
        }
    }
}
