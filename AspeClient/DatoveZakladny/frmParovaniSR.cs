/*
 * Lets the user map each summary budget type to a replacement type and sends the whole mapping to
 * the server for one root data base. Init must run before the dialog is shown: it fills the combo
 * with root data bases and builds the grid table. Each row starts out mapped to itself, so only
 * rows the user changes carry a real replacement. OK commits the grid edit, reads the data base
 * code by the combo index, calls SRVyparujSR, and closes with DialogResult.OK only if that call
 * returns normally.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Záměna typů souhrnného rozpočtu (SR) v agregacích datové základny (FormDZ, příkaz c1ZamenaSR):
    /// pro typ SR (c_sr_typy, sloupec old) uživatel vybere typ, kterým ho nahradit (new);
    /// OK pošle dvojice serveru (SRVyparujSR), který přepíše k_typ_sr agregací vybrané základny.
    /// Stejně jako párování PKV (frmParovaniPKV) nabízí nahoře výběr kořenové datové základny.
    /// </summary>
    public class frmParovaniSR : AspeBaseForm
    {
        /// <summary>
        /// Set in Init and used again by OK, so OK before Init fails.
        /// </summary>
        private ImodulDatoveZakladny modulDZ;
        /// <summary>
        /// Root data bases; row i matches combo item i, which OK relies on to get the code.
        /// </summary>
        private DataSet dsDZ;
        /// <summary>
        /// Holds the single table "sr" (old, popis, new) that the grid edits and OK sends to the
        /// server.
        /// </summary>
        private DataSet dsSR;
        private readonly ComboBox comboBox1;
        private readonly DataGridView grid;
        private readonly Button btnOK;
        private readonly Button btnStorno;

        public frmParovaniSR()
        {
            this.comboBox1 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
            // AutoGenerateColumns is off, so only the two columns added in Init are visible and
            // the old column stays hidden.
            this.grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false };
            this.btnOK = new Button { Text = "OK" };
            this.btnStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel };
            Panel dole = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            this.btnOK.SetBounds(330, 5, 80, 26);
            this.btnStorno.SetBounds(416, 5, 80, 26);
            // Anchoring top-right keeps both buttons at the right edge of the bottom panel when
            // the form is resized.
            this.btnOK.Anchor = this.btnStorno.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            dole.Controls.Add(this.btnOK);
            dole.Controls.Add(this.btnStorno);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // WinForms docks the last-added control first, so the panel takes the bottom, the
            // combo the top, and the grid, added first, fills what is left.
            this.Controls.Add(this.grid);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(dole);
            this.CancelButton = this.btnStorno;
            this.ClientSize = new System.Drawing.Size(508, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Záměna typů SR";
        }

        /// <summary>
        /// Kořenové datové základny do výběru (předvybraná kDZ, jinak poslední) a typy SR do mřížky;
        /// zobrazitCombo ukáže výběr základny.
        /// </summary>
        public void Init(ImodulDatoveZakladny modulDZ, int kDZ, bool zobrazitCombo)
        {
            this.modulDZ = modulDZ;
            // Loads root data bases with read-only rights; the items are their combined mark and
            // name.
            this.dsDZ = modulDZ.VratKorenoveZakladny(PRAVA_VARIANTY.kReadOnly, true);
            foreach (DataRow dr in this.dsDZ.Tables[0].Rows)
            {
                this.comboBox1.Items.Add(dr["znackanazev"]);
                // If the preselected code appears in several rows, the last match wins because
                // later matches overwrite the selection.
                if ((int)dr["kod"] == kDZ)
                    this.comboBox1.SelectedIndex = this.comboBox1.Items.Count - 1;
            }
            // If kDZ is not found, the last data base is chosen. With no rows at all the index
            // stays -1 and OK does nothing.
            if (this.comboBox1.SelectedIndex < 0)
                this.comboBox1.SelectedIndex = this.comboBox1.Items.Count - 1;
            // Hiding the combo does not change the selection, so OK still uses the preselected or
            // last data base.
            this.comboBox1.Visible = zobrazitCombo;

            // Only types with kod > 0 are offered, both as rows to replace and as replacements.
            DataTable typy = modulDZ.VratVlastnostiZTabulky("c_sr_typy", new string[] { "kod", "znacka", "nazev" }, "kod > 0").Tables[0];
            this.dsSR = new DataSet();
            DataTable par = this.dsSR.Tables.Add("sr");
            par.Columns.Add("old", typeof(int));
            par.Columns.Add("popis", typeof(string));
            par.Columns.Add("new", typeof(int));
            DataTable nabidka = new DataTable("typy");
            nabidka.Columns.Add("kod", typeof(int));
            nabidka.Columns.Add("popis", typeof(string));
            foreach (DataRow t in typy.Rows)
            {
                // Trims both parts, so mark "A  " and name "Roads" give "A - Roads".
                string popis = string.Format("{0} - {1}", t["znacka"].ToString().Trim(), t["nazev"].ToString().Trim());
                // Old and new start equal, so an untouched row maps a type to itself. For example,
                // kod 5 gives the pair (5, 5) until the user picks another type.
                par.Rows.Add(Convert.ToInt32(t["kod"]), popis, Convert.ToInt32(t["kod"]));
                nabidka.Rows.Add(Convert.ToInt32(t["kod"]), popis);
            }
            this.grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "popis", HeaderText = "Typ SR", ReadOnly = true, Width = 220 });
            // The combo column writes the chosen code into new, while popis stays read-only as the
            // label of the old type.
            this.grid.Columns.Add(new DataGridViewComboBoxColumn { DataPropertyName = "new", HeaderText = "Nahradit typem", DataSource = nabidka, ValueMember = "kod", DisplayMember = "popis", Width = 220 });
            this.grid.DataSource = par;
        }

        /// <summary>Dvojice typů (old → new) pošle serveru pro vybranou základnu; stejné dvojice server vynechá.</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits a combo cell still in edit so its value reaches the table before it is sent.
            this.grid.EndEdit();
            if (this.comboBox1.SelectedIndex < 0)
                return;
            // Maps the combo index back to the data base row, which works because the combo items
            // were added in the same row order.
            int kDZ = (int)this.dsDZ.Tables[0].Rows[this.comboBox1.SelectedIndex]["kod"];
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Sends every row, changed or not. If the call throws, the finally block restores
                // the cursor and the exception propagates, so the dialog stays open.
                this.modulDZ.SRVyparujSR(kDZ, this.dsSR);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            // Reached only after the server call succeeds; setting DialogResult closes the modal
            // dialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
