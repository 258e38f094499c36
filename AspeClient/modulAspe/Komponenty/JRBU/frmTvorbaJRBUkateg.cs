/*
 * Builds a dialog in code for creating a JRBU from one category of a variant. Init must run first:
 * it stores the variant and fills the category list, and both handlers use that variant. Choosing
 * a category loads its item tree into a table with a tick column, every item ticked; OK validates
 * the mark and the ticked items, asks the server for a prefilled r_jrbu header, writes mark and
 * name into it and saves it with the ticked rows. Only a result other than -1 or -2 fills
 * _KodzalozenehoJRBU and closes the form with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;

namespace AspeClient.modulAspe.Komponenty.JRBU
{
    /// <summary>
    /// Založení JRBU podle kategorie (JRBUkateg, tlačítko Založit): značka a název JRBU, kategorie
    /// (IVarianta.VratSeznamKategorie) a výběr položek kategorie (VratStromPolozekPodleKateg).
    /// OK založí hlavičku r_jrbu (modulAspe.ZalozJRBUkateg) s vybranými položkami
    /// (UlozJrbuKategZalozenouVetu); _KodzalozenehoJRBU je kód založeného JRBU, jinak -1.
    /// </summary>
    public class frmTvorbaJRBUkateg : AspeBaseForm
    {
        /// <summary>Kód založeného JRBU; -1 když se nic nezaložilo.</summary>
        public int _KodzalozenehoJRBU = -1;

        private IVarianta var;
        /// <summary>
        /// Null until a category is chosen; OK refuses to continue while it is null.
        /// </summary>
        private DataTable polozky;
        private TextBox textBoxZnacka;
        private TextBox textBoxNazev;
        private ComboBox comboBoxKategorie;
        private DataGridView gridPolozky;

        public frmTvorbaJRBUkateg()
        {
            Text = "Založení JRBU podle kategorie";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ClientSize = new Size(600, 440);
            textBoxZnacka = new TextBox { Bounds = new Rectangle(90, 12, 150, 20) };
            textBoxNazev = new TextBox { Bounds = new Rectangle(90, 40, 498, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            comboBoxKategorie = new ComboBox { Bounds = new Rectangle(90, 68, 498, 21), DropDownStyle = ComboBoxStyle.DropDownList, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            comboBoxKategorie.SelectionChangeCommitted += new EventHandler(comboBoxKategorie_SelectionChangeCommitted);
            gridPolozky = new DataGridView
            {
                Bounds = new Rectangle(12, 100, 576, 295),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false
            };
            // OK has no DialogResult, so failed validation keeps the form open; it closes only
            // when the handler sets OK.
            Button buttonOK = new Button { Text = "OK", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Bounds = new Rectangle(432, 405, 75, 23) };
            Button buttonStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Bounds = new Rectangle(513, 405, 75, 23) };
            buttonOK.Click += new EventHandler(buttonOK_Click);
            AcceptButton = buttonOK;
            CancelButton = buttonStorno;
            Controls.AddRange(new Control[] {
                new Label { Text = "Značka", Bounds = new Rectangle(12, 15, 75, 20) }, textBoxZnacka,
                new Label { Text = "Název", Bounds = new Rectangle(12, 43, 75, 20) }, textBoxNazev,
                new Label { Text = "Kategorie", Bounds = new Rectangle(12, 71, 75, 20) }, comboBoxKategorie,
                gridPolozky, buttonOK, buttonStorno });
        }

        /// <summary>Naplní kategorie varianty.</summary>
        public void Init(IVarianta _var)
        {
            var = _var;
            DataTable kategorie = var.VratSeznamKategorie().Tables[0];
            comboBoxKategorie.DisplayMember = "zn_naz";
            comboBoxKategorie.ValueMember = "kod";
            comboBoxKategorie.DataSource = kategorie;
            // No category is preselected, and SelectionChangeCommitted fires only for a user's
            // choice, so no items are loaded until the user picks one.
            comboBoxKategorie.SelectedIndex = -1;
        }

        private void comboBoxKategorie_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (comboBoxKategorie.SelectedValue == null)
                return;
            int kodKateg = Convert.ToInt32(comboBoxKategorie.SelectedValue);
            // Each choice fetches a new table, which is why the tick column can be added again
            // without clashing.
            polozky = var.VratStromPolozekPodleKateg(kodKateg).Tables[0];
            if (!polozky.Columns.Contains("k_kategorie"))
                polozky.Columns.Add("k_kategorie", typeof(int)).DefaultValue = kodKateg;
            polozky.Columns.Add("vybrano", typeof(bool)).DefaultValue = true;
            foreach (DataRow r in polozky.Rows)
            {
                r["vybrano"] = true;
                // Rows whose category is null get the chosen code, so every saved row carries a
                // category.
                if (r["k_kategorie"] == DBNull.Value)
                    r["k_kategorie"] = kodKateg;
            }
            // Moves the tick column to the front of the grid.
            polozky.Columns["vybrano"].SetOrdinal(0);
            gridPolozky.DataSource = polozky;
            foreach (DataGridViewColumn c in gridPolozky.Columns)
                c.ReadOnly = c.Name != "vybrano";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Commits a tick still being edited in the grid.
            gridPolozky.EndEdit();
            if (textBoxZnacka.Text.Trim().Length == 0 || polozky == null)
            {
                MessageBox.Show("Vyplňte značku a vyberte kategorii.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Pushes the current row's edit into the table so the filter below sees the latest
            // tick.
            BindingContext[polozky].EndCurrentEdit();
            // Clone copies only the columns; the ticked rows are then imported one by one.
            DataTable vybrane = polozky.Clone();
            foreach (DataRow r in polozky.Select("vybrano = true"))
                vybrane.ImportRow(r);
            if (vybrane.Rows.Count == 0)
            {
                MessageBox.Show("Vyberte aspoň jednu položku.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The server returns the header dataset for the variant; only its first r_jrbu row is
            // filled in here.
            DataSet dsUloz = GlobalObj.modulAspeI.ZalozJRBUkateg(var.KodVety);
            dsUloz.Tables["r_jrbu"].Rows[0]["znacka"] = textBoxZnacka.Text.Trim();
            dsUloz.Tables["r_jrbu"].Rows[0]["nazev"] = textBoxNazev.Text.Trim();
            int pocitadlo;
            int kod = var.UlozJrbuKategZalozenouVetu(dsUloz, vybrane, out pocitadlo);
            // -1 is a mark already used on the variant and -2 means no ticked item may be in a
            // JRBU; in both cases the form stays open.
            if (kod == -1)
            {
                MessageBox.Show("JRBU s touto značkou už na variantě je.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (kod == -2)
            {
                MessageBox.Show("Žádná z vybraných položek nemůže být v JRBU.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _KodzalozenehoJRBU = kod;
            DialogResult = DialogResult.OK;
        }
    }
}
