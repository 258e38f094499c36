/*
 * Edits a table of waste rows that the caller passes in. Each row's price is computed as mnozstvi
 * × jc and shown with running totals. dtOdpady is the state shared by all members:
 * Nastav_nova_data sets it and rebuilds the grid columns, and PrepocitejCeny rewrites cena_pol
 * after each cell edit or row deletion. The two total properties sum over dtOdpady, so they read 0
 * until a table is set. The button commits any pending edit, recomputes, and then raises
 * Aktualizace so the owner can read the totals.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.Rozpocet.ucUdaje.PR.odpady
{
    /// <summary>
    /// Záložka Odpady položky rozpočtu: řádky odpadů položky (r_polozky_odpady: druh odpadu k_odpad z číselníku
    /// c_odpady, množství v tunách, jednotková cena, výměra) s cenou řádku (cena_pol = množství × jc) a součty
    /// pol_mnozstvi_v_t a pol_cena. Tlačítko Aktualizace (btnAktualizace) hlásí událostí Aktualizace, že se množství
    /// a cena položky mají přepočítat podle odpadů (ucPRUdaje.Aktualizuj). Napsáno podle volajících v ucPRUdaje.
    /// </summary>
    public class ucodpady : AspeBaseControl
    {
        /// <summary>
        /// The delegate takes no arguments, so handlers read pol_mnozstvi_v_t and pol_cena
        /// themselves.
        /// </summary>
        public delegate void AktualizaceMy();

        /// <summary>Uživatel žádá převzetí součtů odpadů do položky.</summary>
        public event AktualizaceMy Aktualizace;

        public Button btnAktualizace;
        /// <summary>Panel cen položky (nastavuje ucPRUdaje při zobrazení záložky).</summary>
        public ucPRTabCenX hlavni;

        private DataGridView gridOdpady;
        private Panel panelDole;
        private Label labelSoucet;
        /// <summary>
        /// This holds the table last given to Nastav_nova_data and is null before the first call.
        /// While it is null, recomputation does nothing and both totals return 0.
        /// </summary>
        private DataTable dtOdpady;

        public ucodpady()
        {
            gridOdpady = new DataGridView();
            panelDole = new Panel();
            labelSoucet = new Label();
            btnAktualizace = new Button();
            SuspendLayout();

            gridOdpady.Dock = DockStyle.Fill;
            // Only the columns built in Nastav_nova_data are shown, not every column of the bound
            // table.
            gridOdpady.AutoGenerateColumns = false;
            gridOdpady.AllowUserToAddRows = true;
            gridOdpady.AllowUserToDeleteRows = true;
            gridOdpady.RowHeadersWidth = 24;
            // Prices update once the user leaves a cell, which is when the edited value reaches
            // the DataRow.
            gridOdpady.CellEndEdit += delegate(object s, DataGridViewCellEventArgs e) { PrepocitejCeny(); };
            gridOdpady.UserDeletedRow += delegate(object s, DataGridViewRowEventArgs e) { PrepocitejCeny(); };
            // Bad input no longer throws. This covers unparsable numbers and k_odpad codes missing
            // from the combo source, including when the code list could not be loaded.
            gridOdpady.DataError += delegate(object s, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };

            btnAktualizace.Text = "Aktualizovat položku";
            btnAktualizace.AutoSize = true;
            btnAktualizace.Dock = DockStyle.Right;
            btnAktualizace.Click += new EventHandler(btnAktualizace_Click);
            labelSoucet.Dock = DockStyle.Fill;
            labelSoucet.TextAlign = ContentAlignment.MiddleLeft;
            panelDole.Dock = DockStyle.Bottom;
            panelDole.Height = 28;
            panelDole.Controls.Add(labelSoucet);
            // labelSoucet fills the space the right-docked button leaves, because it is added
            // earlier and is docked last.
            panelDole.Controls.Add(btnAktualizace);

            Controls.Add(gridOdpady);
            Controls.Add(panelDole);
            Name = "ucodpady";
            ResumeLayout(false);
        }

        /// <summary>Součet množství odpadů položky (t).</summary>
        public decimal pol_mnozstvi_v_t
        {
            // Returns the sum of the non-deleted, non-null mnozstvi values, or 0 with no table.
            get { return Soucet("mnozstvi"); }
        }

        /// <summary>Součet cen odpadů položky (množství × jednotková cena).</summary>
        public decimal pol_cena
        {
            // Reads cena_pol as last written by PrepocitejCeny. For example, rows of 2.5 t × 400
            // and 1 t × 100 give 1000 + 100 = 1100.
            get { return Soucet("cena_pol"); }
        }

        /// <summary>Zobrazí odpady položky (tabulka r_polozky_odpady datové sady položky; změny se ukládají s položkou).</summary>
        public void Nastav_nova_data(DataTable dt)
        {
            // The field is set before the null check, so passing null also drops the previous
            // table and resets the totals to 0.
            dtOdpady = dt;
            // The grid is unbound before its columns are cleared, so the old table is released
            // before the new columns are built.
            gridOdpady.DataSource = null;
            gridOdpady.Columns.Clear();
            if (dtOdpady == null)
            {
                labelSoucet.Text = string.Empty;
                return;
            }
            // The computed column is added to the caller's own table and stays there. The Contains
            // check stops a second call from adding it twice, which would throw.
            if (!dtOdpady.Columns.Contains("cena_pol"))
                dtOdpady.Columns.Add("cena_pol", typeof(decimal));

            DataGridViewComboBoxColumn colOdpad = new DataGridViewComboBoxColumn();
            colOdpad.DataPropertyName = "k_odpad";
            colOdpad.HeaderText = "Odpad";
            colOdpad.Width = 220;
            DataTable ciselnik = CiselnikOdpadu();
            // Without the code list, the combo column has no items to show; the DataError handler
            // keeps the stored codes from throwing.
            if (ciselnik != null)
            {
                colOdpad.DataSource = ciselnik;
                colOdpad.ValueMember = "kod";
                colOdpad.DisplayMember = "text";
            }
            gridOdpady.Columns.Add(colOdpad);
            gridOdpady.Columns.Add(Sloupec("mnozstvi", "Množství [t]", "N3", false));
            gridOdpady.Columns.Add(Sloupec("jc", "Jedn. cena", "N2", false));
            gridOdpady.Columns.Add(Sloupec("cena_pol", "Cena", "N2", true));
            // The vymera column is optional and appears only when the table has it; it fills the
            // remaining width.
            if (dtOdpady.Columns.Contains("vymera"))
            {
                DataGridViewTextBoxColumn colVymera = Sloupec("vymera", "Výměra", null, false);
                colVymera.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gridOdpady.Columns.Add(colVymera);
            }
            // The table is bound after the columns exist, so each column's DataPropertyName
            // attaches to its table column.
            gridOdpady.DataSource = dtOdpady;
            // Computes the initial row prices and the totals label for the newly shown table.
            PrepocitejCeny();
        }

        private static DataGridViewTextBoxColumn Sloupec(string pole, string nadpis, string format, bool jenCteni)
        {
            DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
            c.DataPropertyName = pole;
            c.HeaderText = nadpis;
            c.ReadOnly = jenCteni;
            // A null format leaves the column's default style. Any format also right-aligns the
            // numbers.
            if (format != null)
            {
                c.DefaultCellStyle.Format = format;
                c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            return c;
        }

        /// <summary>Číselník druhů odpadů (c_odpady) pro výběr v řádku; bez spojení se serverem null.</summary>
        private static DataTable CiselnikOdpadu()
        {
            if (AktualniV.Varianta == null || AktualniV.Varianta.IVar == null)
                return null;
            // ISNULL keeps a missing znacka or nazev from making the whole text null. RTRIM strips
            // trailing spaces from znacka before the separator.
            DataSet ds = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("SELECT kod, RTRIM(ISNULL(znacka, '')) + ' - ' + ISNULL(nazev, '') AS text FROM c_odpady ORDER BY znacka");
            // A missing result or a result with no tables gives null, the same as having no
            // variant.
            if (ds == null || ds.Tables.Count == 0)
                return null;
            return ds.Tables[0];
        }

        /// <summary>Cena každého řádku (množství × jc) a řádek součtů.</summary>
        private void PrepocitejCeny()
        {
            if (dtOdpady == null)
                return;
            foreach (DataRow r in dtOdpady.Rows)
            {
                // A deleted row's values cannot be read, so such rows are skipped.
                if (r.RowState == DataRowState.Deleted)
                    continue;
                // An empty cell counts as 0. A row with mnozstvi 3 and no jc therefore gets a
                // price of 0.
                decimal mnozstvi = r["mnozstvi"] == DBNull.Value ? 0m : Convert.ToDecimal(r["mnozstvi"]);
                decimal jc = r["jc"] == DBNull.Value ? 0m : Convert.ToDecimal(r["jc"]);
                decimal cena = mnozstvi * jc;
                // The write and its change events happen only when the stored price differs from
                // the computed one.
                if (!Equals(r["cena_pol"], cena))
                    r["cena_pol"] = cena;
            }
            // With the example rows above, the label reads the totals 3.500 t and 1,100.00,
            // formatted by the current culture.
            labelSoucet.Text = string.Format("Celkem: {0:N3} t, {1:N2}", pol_mnozstvi_v_t, pol_cena);
        }

        private decimal Soucet(string pole)
        {
            decimal soucet = 0m;
            // A missing column gives 0 instead of an exception.
            if (dtOdpady == null || !dtOdpady.Columns.Contains(pole))
                return soucet;
            foreach (DataRow r in dtOdpady.Rows)
            {
                if (r.RowState == DataRowState.Deleted || r[pole] == DBNull.Value)
                    continue;
                soucet += Convert.ToDecimal(r[pole]);
            }
            return soucet;
        }

        private void btnAktualizace_Click(object sender, EventArgs e)
        {
            // Commits a value still open in a cell editor, so it is included before the sums are
            // taken.
            gridOdpady.EndEdit();
            PrepocitejCeny();
            // By this point the sums are current, so handlers reading pol_mnozstvi_v_t and
            // pol_cena see the edited values.
            if (Aktualizace != null)
                Aktualizace();
        }
    }
}
