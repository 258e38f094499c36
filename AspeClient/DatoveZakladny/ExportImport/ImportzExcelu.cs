/*
 * Imports a data base from an Excel file. The form's Load fills the combo with the root data
 * bases, and the user picks one of them or types a mark for a new base, then chooses a file. On
 * Import, the first sheet is read into a DataSet of strings. From it the static helpers build
 * pairing tables for measure units, partners (dodavatel_typ "2") and útvary (dodavatel_typ "1")
 * against the server lists. All of this goes to modulDZ.ImportDZzXLS in one call. The static
 * helpers use only DataTables and files, not the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using GemBox.Spreadsheet;

namespace AspeClient.DatoveZakladny.ExportImport
{
    /// <summary>
    /// Import datové základny z Excelu (FormDZ, Přenos dat – Import z Excelu), protějšek
    /// ExportdoExcelu: první list souboru má v řádku 1 jména sloupců exportu (uroven, typ, znacka,
    /// nazev, mj, dodavatel_typ/znacka/nazev/ico, jc, pc, …), v dalších řádcích položky.
    /// Import jde do vybrané kořenové základny, nebo do nové se zadanou značkou; měrné jednotky a
    /// dodavatele souboru spáruje s číselníky (podle značky, dodavatele podle značky, názvu a IČ),
    /// chybějící měrné jednotky a partnery nechá serveru založit (vytvorit). Vše zapíše server
    /// (ImportDZzXLS).
    /// </summary>
    public class ImportzExcelu : AspeBaseForm
    {
        private readonly ImodulDatoveZakladny modulDZ;
        /// <summary>
        /// Filled in Load, with combo items added in row order, so cmbDZ.SelectedIndex is also the
        /// row index into dsDZ.Tables[0]; btnImport_Click reads kod and znacka through that index,
        /// so the combo must not be sorted or filtered.
        /// </summary>
        private DataSet dsDZ;
        private readonly RadioButton rbExistujici;
        private readonly RadioButton rbNova;
        private readonly ComboBox cmbDZ;
        private readonly TextBox tbZnackaDZ;
        private readonly TextBox tbSoubor;
        private readonly Button btnSoubor;
        private readonly CheckBox chbPouzeUpdate;
        private readonly Button btnImport;
        private readonly Button btnZavrit;

        public ImportzExcelu(ImodulDatoveZakladny modulDZ)
        {
            this.modulDZ = modulDZ;
            this.rbExistujici = new RadioButton { Text = "Do existující datové základny", Checked = true };
            this.cmbDZ = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.rbNova = new RadioButton { Text = "Do nové datové základny se značkou" };
            this.tbZnackaDZ = new TextBox();
            this.tbSoubor = new TextBox();
            this.btnSoubor = new Button { Text = "..." };
            this.chbPouzeUpdate = new CheckBox { Text = "Pouze aktualizovat existující položky" };
            this.btnImport = new Button { Text = "Importovat" };
            this.btnZavrit = new Button { Text = "Zavřít", DialogResult = DialogResult.Cancel };
            this.rbExistujici.SetBounds(12, 12, 300, 22);
            this.cmbDZ.SetBounds(30, 38, 400, 22);
            this.rbNova.SetBounds(12, 70, 300, 22);
            this.tbZnackaDZ.SetBounds(30, 96, 150, 22);
            this.tbSoubor.SetBounds(12, 134, 384, 22);
            this.btnSoubor.SetBounds(400, 133, 30, 24);
            this.chbPouzeUpdate.SetBounds(12, 164, 400, 22);
            this.btnImport.SetBounds(250, 200, 90, 26);
            this.btnZavrit.SetBounds(346, 200, 84, 26);
            this.btnSoubor.Click += new EventHandler(this.btnSoubor_Click);
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            // A new base has no existing items, so choosing it disables the base combo and the
            // update-only box and enables the mark box; the other radio button unchecks by itself
            // because both share the form as container.
            this.rbNova.CheckedChanged += delegate { this.cmbDZ.Enabled = !this.rbNova.Checked; this.tbZnackaDZ.Enabled = this.rbNova.Checked; this.chbPouzeUpdate.Enabled = !this.rbNova.Checked; };
            this.Controls.AddRange(new Control[] { this.rbExistujici, this.cmbDZ, this.rbNova, this.tbZnackaDZ, this.tbSoubor, this.btnSoubor, this.chbPouzeUpdate, this.btnImport, this.btnZavrit });
            this.CancelButton = this.btnZavrit;
            this.ClientSize = new System.Drawing.Size(442, 238);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import z Excelu";
            // Starts disabled because rbExistujici is checked at creation and CheckedChanged has
            // not run yet.
            this.tbZnackaDZ.Enabled = false;
            this.Load += new EventHandler(this.ImportzExcelu_Load);
        }

        private void ImportzExcelu_Load(object sender, EventArgs e)
        {
            // Rows give znackanazev for display and kod and znacka for the import; when none come
            // back, checking rbNova fires CheckedChanged, which switches the controls over to the
            // new-base mode.
            this.dsDZ = this.modulDZ.VratKorenoveZakladny(PRAVA_VARIANTY.UPRAVA, true);
            foreach (DataRow dr in this.dsDZ.Tables[0].Rows)
                this.cmbDZ.Items.Add(dr["znackanazev"]);
            if (this.cmbDZ.Items.Count > 0)
                this.cmbDZ.SelectedIndex = 0;
            else
                this.rbNova.Checked = true;
        }

        private void btnSoubor_Click(object sender, EventArgs e)
        {
            // NactiList chooses the loader by extension only: a name ending in .xlsx (any case) is
            // read as xlsx, anything else as xls.
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Excel (*.xls)|*.xls|Excel (*.xlsx)|*.xlsx" })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    this.tbSoubor.Text = dlg.FileName;
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            bool nova = this.rbNova.Checked;
            // Returns without a message when the file path is blank, the new mark is blank, or no
            // existing base is selected.
            if (this.tbSoubor.Text.Trim().Length == 0 || (nova && this.tbZnackaDZ.Text.Trim().Length == 0) || (!nova && this.cmbDZ.SelectedIndex < 0))
                return;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                DataSet dsXLS = NactiList(this.tbSoubor.Text.Trim());
                // -1 marks a new base; for an existing one, kod and znacka come from the dsDZ row
                // at the combo index.
                int kodDZ = nova ? -1 : (int)this.dsDZ.Tables[0].Rows[this.cmbDZ.SelectedIndex]["kod"];
                string znacka = nova ? this.tbZnackaDZ.Text.Trim() : this.dsDZ.Tables[0].Rows[this.cmbDZ.SelectedIndex]["znacka"].ToString().Trim();
                DataTable dtMJ = ParujMJ(dsXLS.Tables[0], this.modulDZ.VratVlastnostiZTabulky("c_mj", new string[] { "kod", "znacka" }, "kod > 0").Tables[0]);
                DataTable dtPartneri = ParujDodavatele(dsXLS.Tables[0], "2", this.modulDZ.VratVlastnostiZTabulky("c_partneri", new string[] { "*" }, "kod > 0").Tables[0], true);
                DataTable dtUtvary = ParujDodavatele(dsXLS.Tables[0], "1", this.modulDZ.VratVlastnostiZTabulky("c_utvary", new string[] { "*" }, "kod > 0").Tables[0], false);
                // The update-only flag is passed only for an existing base, even if the box stayed
                // checked before switching to a new one.
                bool ok = this.modulDZ.ImportDZzXLS(kodDZ, dsXLS, znacka, !nova && this.chbPouzeUpdate.Checked, -1, dtMJ, dtPartneri, dtUtvary);
                // The cursor is reset before the message box, and again in the catch, so it never
                // stays as a wait cursor; on failure the form stays open for another try.
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, ok ? "Import je hotov." : "Import se nepodařil.", this.Text, MessageBoxButtons.OK, ok ? MessageBoxIcon.Information : MessageBoxIcon.Error);
                if (ok)
                    this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                AspeClient.SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(ex, this.Text);
            }
        }

        /// <summary>
        /// První list souboru jako tabulka: jména sloupců z řádku 1 (do prvního prázdného), každý
        /// další neprázdný řádek jako řádek tabulky; prázdná buňka je DBNull, jinak text buňky.
        /// </summary>
        public static DataSet NactiList(string soubor)
        {
            ExcelFile xls = new ExcelFile();
            if (soubor.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase))
                xls.LoadXlsx(soubor, XlsxOptions.None);
            else
                xls.LoadXls(soubor);
            ExcelWorksheet list = xls.Worksheets[0];
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add("xls");
            // Headers are read left to right until the first empty or blank cell, so columns after
            // a gap are ignored; a repeated header name makes Columns.Add throw, which ends up in
            // the catch of btnImport_Click.
            for (int c = 0; ; c++)
            {
                string jmeno = Convert.ToString(list.Cells[0, c].Value);
                if (string.IsNullOrEmpty(jmeno) || jmeno.Trim().Length == 0)
                    break;
                t.Columns.Add(jmeno.Trim(), typeof(string));
            }
            // Row 0 holds the headers, so data starts at 1: a header plus three item rows gives
            // radku 4 and r runs 1 to 3.
            int radku = list.Rows.Count;
            for (int r = 1; r < radku; r++)
            {
                object[] hodnoty = new object[t.Columns.Count];
                bool prazdny = true;
                for (int c = 0; c < hodnoty.Length; c++)
                {
                    // Convert.ToString turns a null cell into "" and a number into its text, so
                    // every column holds strings or DBNull; a cell of spaces counts as non-empty
                    // and keeps the row.
                    string text = Convert.ToString(list.Cells[r, c].Value);
                    hodnoty[c] = string.IsNullOrEmpty(text) ? (object)DBNull.Value : text;
                    // The row is dropped only if all of its cells under named columns are empty.
                    prazdny &= string.IsNullOrEmpty(text);
                }
                if (!prazdny)
                    t.Rows.Add(hodnoty);
            }
            return ds;
        }

        /// <summary>
        /// Měrné jednotky souboru (sloupec mj) s kódem číselníku podle značky (kod_nova);
        /// neznámá jednotka se založí (vytvorit).
        /// </summary>
        public static DataTable ParujMJ(DataTable xls, DataTable cMJ)
        {
            DataTable dt = new DataTable("mj");
            dt.Columns.Add("mj", typeof(string));
            dt.Columns.Add("vytvorit", typeof(bool));
            dt.Columns.Add("kod_nova", typeof(int));
            if (!xls.Columns.Contains("mj"))
                return dt;
            foreach (DataRow r in xls.Rows)
            {
                // DBNull gives "" here, so rows without a unit are skipped; quotes are doubled for
                // the filter syntax, e.g. m'2 becomes m''2.
                string mj = r["mj"].ToString().Trim();
                // With the default DataTable.CaseSensitive of false, "M2" and "m2" count as one
                // unit and the first spelling is kept.
                if (mj.Length == 0 || dt.Select("mj = '" + mj.Replace("'", "''") + "'").Length > 0)
                    continue;
                // The first list row whose znacka matches (also case-insensitively) supplies
                // kod_nova; with no match, vytvorit is true and kod_nova stays DBNull.
                DataRow[] znama = cMJ.Select("znacka = '" + mj.Replace("'", "''") + "'");
                if (znama.Length > 0)
                    dt.Rows.Add(mj, false, Convert.ToInt32(znama[0]["kod"]));
                else
                    dt.Rows.Add(mj, true, DBNull.Value);
            }
            return dt;
        }

        /// <summary>
        /// Dodavatelé souboru daného typu (dodavatel_typ: 1 útvar, 2 partner) s kódem číselníku
        /// podle značky, názvu a IČ (kod_nova). Neznámý partner se založí (vytvorit); neznámý
        /// útvar se nezakládá a v tabulce není (položka zůstane bez dodavatele).
        /// </summary>
        public static DataTable ParujDodavatele(DataTable xls, string typ, DataTable ciselnik, bool zalozitNove)
        {
            DataTable dt = new DataTable("dodavatele" + typ);
            dt.Columns.Add("znacka", typeof(string));
            dt.Columns.Add("nazev", typeof(string));
            dt.Columns.Add("ico", typeof(string));
            dt.Columns.Add("vytvorit", typeof(bool));
            dt.Columns.Add("kod_nova", typeof(int));
            if (!xls.Columns.Contains("dodavatel_typ"))
                return dt;
            foreach (DataRow r in xls.Rows)
            {
                // Types are compared as trimmed text, so rows whose type is empty, "02" or any
                // other value go into neither table.
                if (r["dodavatel_typ"].ToString().Trim() != typ)
                    continue;
                string znacka = TextBunky(r, "dodavatel_znacka"), nazev = TextBunky(r, "dodavatel_nazev"), ico = TextBunky(r, "dodavatel_ico");
                // Deduplicates on the triple of mark, name and IČ, so one supplier on many rows
                // yields one entry; Select compares these without regard to case.
                string podminka = string.Format("znacka = '{0}' and nazev = '{1}' and ico = '{2}'", znacka.Replace("'", "''"), nazev.Replace("'", "''"), ico.Replace("'", "''"));
                if (dt.Select(podminka).Length > 0)
                    continue;
                DataRow znamy = null;
                foreach (DataRow c in ciselnik.Rows)
                {
                    // Matching against the list uses ==, which is ordinal and case-sensitive, on
                    // the three trimmed values; a column missing from the list counts as "".
                    if (TextBunky(c, "znacka") == znacka && TextBunky(c, "nazev") == nazev && TextBunky(c, "ico") == ico)
                    {
                        znamy = c;
                        break;
                    }
                }
                // An unknown supplier becomes a row to create only when zalozitNove is true;
                // otherwise it is left out.
                if (znamy != null)
                    dt.Rows.Add(znacka, nazev, ico, false, Convert.ToInt32(znamy["kod"]));
                else if (zalozitNove)
                    dt.Rows.Add(znacka, nazev, ico, true, DBNull.Value);
            }
            return dt;
        }

        private static string TextBunky(DataRow r, string sloupec)
        {
            // Both a missing column and DBNull give "", so callers can compare the result
            // directly.
            return r.Table.Columns.Contains(sloupec) ? r[sloupec].ToString().Trim() : "";
        }
    }
}
