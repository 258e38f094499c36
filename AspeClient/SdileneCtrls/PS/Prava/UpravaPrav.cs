/*
 * A modal dialog for the user rights on one record, identified by kod and typ, which every service
 * call receives. The manager label is filled in the constructor from the caller's dataset. The
 * user list is loaded into the grid on Load. OK sends only the modified rows, and hand-over calls
 * NastavSpravce for the current row. dsUzivatele is shared by Load and OK, and NovySpravce can
 * only turn true, even if the user then cancels.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeSdilene.Enums;

namespace AspeClient.SdileneCtrls.PS.Prava
{
    /// <summary>
    /// Práva uživatelů k záznamu (datová základna 021 fDatovaZakladna, varianta 019 UdajeZakazka):
    /// ukáže správce záznamu (dsSpravce z VratSpravce, sloupec jmeno), seznam uživatelů s právy
    /// čtení a zápisu (VratSeznamUzivatelu: kod, cteni, zapis), změněná práva OK zapíše
    /// (NastavPracovnikoviPrava) a tlačítkem Předat správu udělá správcem vybraného uživatele
    /// (NastavSpravce). NovySpravce říká volajícímu, že se správce změnil (nebo byl právě
    /// přidělen poprvé: prvniPrirazeni).
    /// </summary>
    public class UpravaPrav : AspeBaseForm
    {
        private readonly int kod;
        private readonly TYP_UZLU typ;
        /// <summary>
        /// Stays null until Load runs, and also when the service returns nothing; OK then writes
        /// nothing.
        /// </summary>
        private DataSet dsUzivatele;
        private readonly Label lblSpravce;
        private readonly System.Windows.Forms.DataGridView grid;
        private readonly Button btnPredat;
        private readonly Button btnOK;
        private readonly Button btnStorno;

        /// <summary>Správce záznamu se v dialogu změnil (nebo byl přidělen poprvé).</summary>
        public bool NovySpravce { get; private set; }

        public UpravaPrav(int kod, TYP_UZLU typ, DataSet dsSpravce, bool prvniPrirazeni)
        {
            this.kod = kod;
            this.typ = typ;
            // Starts from prvniPrirazeni, so a first assignment reports a new manager even without
            // a hand-over.
            this.NovySpravce = prvniPrirazeni;
            this.lblSpravce = new Label { Dock = DockStyle.Top, Height = 24 };
            this.grid = new System.Windows.Forms.DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            this.btnPredat = new Button { Text = "Předat správu" };
            this.btnOK = new Button { Text = "OK" };
            this.btnStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel };
            Panel dole = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            this.btnPredat.SetBounds(8, 5, 110, 26);
            this.btnOK.SetBounds(300, 5, 80, 26);
            this.btnStorno.SetBounds(386, 5, 80, 26);
            this.btnOK.Anchor = this.btnStorno.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            dole.Controls.AddRange(new Control[] { this.btnPredat, this.btnOK, this.btnStorno });
            this.btnPredat.Click += new EventHandler(this.btnPredat_Click);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // The grid is added before the label and the button panel so that Fill is docked last
            // and takes only the space left between them.
            this.Controls.Add(this.grid);
            this.Controls.Add(this.lblSpravce);
            this.Controls.Add(dole);
            this.CancelButton = this.btnStorno;
            this.ClientSize = new System.Drawing.Size(476, 360);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Práva uživatelů";
            // Uses the caller's dataset, so the label is set before the form loads.
            this.ukazSpravce(dsSpravce);
            this.Load += new EventHandler(this.UpravaPrav_Load);
        }

        private void ukazSpravce(DataSet dsSpravce)
        {
            string jmeno = "";
            // Only the first row is read; a missing table, row or jmeno column leaves the name
            // empty.
            if (dsSpravce != null && dsSpravce.Tables.Count > 0 && dsSpravce.Tables[0].Rows.Count > 0 && dsSpravce.Tables[0].Columns.Contains("jmeno"))
                jmeno = dsSpravce.Tables[0].Rows[0]["jmeno"].ToString().Trim();
            this.lblSpravce.Text = "Správce: " + jmeno;
        }

        private void UpravaPrav_Load(object sender, EventArgs e)
        {
            // The user list is fetched when the form loads, not when it is constructed.
            this.dsUzivatele = SdileneObjekty.ModulASPESpravce.VratSeznamUzivatelu(this.kod, this.typ);
            // Without a table the grid has no columns, and later clicks on hand-over or OK do
            // nothing with data.
            if (this.dsUzivatele == null || this.dsUzivatele.Tables.Count == 0)
                return;
            this.grid.DataSource = this.dsUzivatele.Tables[0];
            foreach (DataGridViewColumn c in this.grid.Columns)
            {
                // Only cteni and zapis can be edited, so these are the only values that GetChanges
                // can later report.
                c.ReadOnly = c.DataPropertyName != "cteni" && c.DataPropertyName != "zapis";
                // Hidden columns stay in the bound row; kod is still read by the hand-over.
                if (c.DataPropertyName == "kod" || c.DataPropertyName.StartsWith("k_"))
                    c.Visible = false;
            }
        }

        /// <summary>Vybraný uživatel se stane správcem záznamu.</summary>
        private void btnPredat_Click(object sender, EventArgs e)
        {
            // An empty grid has no current row, so hand-over does nothing.
            if (this.grid.CurrentRow == null)
                return;
            // The cast holds because the grid is bound to a DataTable, so each row is a
            // DataRowView.
            DataRow radek = ((DataRowView)this.grid.CurrentRow.DataBoundItem).Row;
            // If this returns false, nothing changes. On success the label is reloaded from
            // VratSpravce rather than taken from the grid row.
            if (SdileneObjekty.ModulASPESpravce.NastavSpravce(this.kod, this.typ, Convert.ToInt32(radek["kod"])))
            {
                this.NovySpravce = true;
                this.ukazSpravce(SdileneObjekty.ModulASPESpravce.VratSpravce(this.kod, this.typ));
            }
        }

        /// <summary>Uživatelům se změněnými právy je zapíše; zavře dialog.</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Ends any pending cell edit in the grid before changes are collected.
            this.grid.EndEdit();
            if (this.dsUzivatele != null)
            {
                // Only modified rows are returned, or null if none were modified. For example,
                // ticking zapis on two users sends a dataset with just those two rows.
                DataSet zmeny = this.dsUzivatele.GetChanges(DataRowState.Modified);
                if (zmeny != null)
                    SdileneObjekty.ModulASPESpravce.NastavPracovnikoviPrava(this.kod, this.typ, zmeny);
            }
            // Setting DialogResult closes the modal dialog. The result of the write is not checked
            // first.
            this.DialogResult = DialogResult.OK;
        }
    }
}
