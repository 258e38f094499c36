/*
 * Builds a fixed-size dialog where the user either picks one of the price levels in the supplied
 * table or types a mark and name for a new level, and returns the choice as a three-element array.
 * The constructor fills the combo box in the same order as the table rows, so VratVyber maps the
 * selected combo index straight back to a row. The radio buttons decide whether the combo box or
 * the two text boxes are editable. OK closes the dialog only when a new level has a mark.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Výběr aktuální cenové úrovně datové základny (fDatovaZakladna): buď jedna z nabídnutých
    /// úrovní (tabulka cu z VratVolbyImportu: hodnota = kod, znacka, nazev), nebo nová úroveň
    /// se zadanou značkou a názvem. VratVyber vrátí { kod (-1 = nová), znacka, nazev }.
    /// </summary>
    public class fAktualniCU : AspeBaseForm
    {
        /// <summary>
        /// The rows must keep the order they had at construction, because combo item i stands for
        /// row i.
        /// </summary>
        private readonly DataTable cenoveUrovne;
        private readonly RadioButton rbExistujici;
        private readonly RadioButton rbNova;
        private readonly ComboBox cmbCU;
        private readonly TextBox tbZnacka;
        private readonly TextBox tbNazev;
        private readonly Button btnOK;
        private readonly Button btnStorno;

        public fAktualniCU(DataTable cenoveUrovne, int vybranaCU)
        {
            this.cenoveUrovne = cenoveUrovne;
            this.rbExistujici = new RadioButton { Text = "Existující cenová úroveň", Checked = true };
            this.rbNova = new RadioButton { Text = "Nová cenová úroveň" };
            this.cmbCU = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.tbZnacka = new TextBox();
            this.tbNazev = new TextBox();
            this.btnOK = new Button { Text = "OK" };
            this.btnStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel };
            this.rbExistujici.SetBounds(12, 12, 300, 22);
            this.cmbCU.SetBounds(30, 38, 330, 22);
            this.rbNova.SetBounds(12, 70, 300, 22);
            this.tbZnacka.SetBounds(30, 96, 100, 22);
            this.tbNazev.SetBounds(136, 96, 224, 22);
            this.btnOK.SetBounds(194, 134, 80, 26);
            this.btnStorno.SetBounds(280, 134, 80, 26);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.rbNova.CheckedChanged += new EventHandler(this.rbNova_CheckedChanged);
            this.Controls.AddRange(new Control[] { this.rbExistujici, this.cmbCU, this.rbNova, this.tbZnacka, this.tbNazev, this.btnOK, this.btnStorno });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnStorno;
            this.ClientSize = new System.Drawing.Size(372, 172);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Aktuální cenová úroveň";

            if (cenoveUrovne != null)
            {
                foreach (DataRow r in cenoveUrovne.Rows)
                {
                    // Items are added one per row in row order, so the index returned by Add
                    // equals the row index; for example, a third row with znacka "A" and nazev "B"
                    // becomes item 2, "A - B".
                    int i = this.cmbCU.Items.Add(string.Format("{0} - {1}", r["znacka"].ToString().Trim(), r["nazev"].ToString().Trim()));
                    // Rows with a null hodnota are listed but never preselected; if several rows
                    // match vybranaCU, the last one wins.
                    if (r["hodnota"] != DBNull.Value && Convert.ToInt32(r["hodnota"]) == vybranaCU)
                        this.cmbCU.SelectedIndex = i;
                }
            }
            // With no rows the dialog can only create a new level; with rows but no match, the
            // first row is selected.
            if (this.cmbCU.Items.Count == 0)
                this.rbNova.Checked = true;
            else if (this.cmbCU.SelectedIndex < 0)
                this.cmbCU.SelectedIndex = 0;
            // Runs the handler once so the enabled states match the starting choice even when no
            // CheckedChanged event fired, as when the existing-level option stays checked.
            this.rbNova_CheckedChanged(null, EventArgs.Empty);
        }

        private void rbNova_CheckedChanged(object sender, EventArgs e)
        {
            // Exactly one of the two inputs, the list or the text boxes, is editable at a time.
            this.cmbCU.Enabled = !this.rbNova.Checked;
            this.tbZnacka.Enabled = this.tbNazev.Enabled = this.rbNova.Checked;
        }

        /// <summary>Nová úroveň potřebuje značku; bez ní se dialog nezavře.</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A mark made only of spaces counts as empty; the name may be left empty.
            if (this.rbNova.Checked && this.tbZnacka.Text.Trim().Length == 0)
            {
                this.tbZnacka.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>Vybraná úroveň { kod, znacka, nazev }; nová úroveň má kod -1.</summary>
        public object[] VratVyber()
        {
            // The new-level values are returned when nothing is selected, so the row table is
            // never indexed with -1.
            if (this.rbNova.Checked || this.cmbCU.SelectedIndex < 0)
                return new object[] { -1, this.tbZnacka.Text.Trim(), this.tbNazev.Text.Trim() };
            DataRow r = this.cenoveUrovne.Rows[this.cmbCU.SelectedIndex];
            // The mark and name come from the row untrimmed, unlike the new-level branch, which
            // trims them.
            return new object[] { Convert.ToInt32(r["hodnota"]), r["znacka"], r["nazev"] };
        }
    }
}
