/*
 * Lets the user split an amount, mnozstviZbyv, across grid rows, where each row holds linked
 * quantities (mnozstvi_meneprace, mnozstvi_viceprace, mnozstvi_sparovane, mnozstvi_nesparovane,
 * celkova_cena) derived from one another through pol_joc and jednotkovaCenaViceprace. The caller
 * sets the underscore properties, with _PocetDesetinnychMist first because the other setters round
 * with it and _MnozstviZbyvajici before _VybraneKategoriePolozky because that setter's label uses
 * it. Rows come from that table or from frmSkupinyZBVPolozkyVyber via bPridatPol_Click. While a
 * quantity cell is edited, tb_TextChanged recomputes the row, shows mnozstviZbyv minus the sum of
 * mnozstvi_viceprace and enables OK only when that sum equals mnozstviZbyv or is zero. bOK_Click
 * rebuilds vybraneKategoriePolozky from the grid for the caller to read back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;

namespace AspeClient.SdileneCtrls.MR.vv
{
    /// <summary>
    /// Form for skupiny zbv položky.
    /// </summary>
    public partial class frmSkupinyZBVPolozky : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Indicates that closing of form is not allowed.
        /// </summary>
        bool nepovolZavritForm;

        /// <summary>
        /// Stores IVarianta object.
        /// </summary>
        IVarianta iVar;
        /// <summary>
        /// Stores the value for kod_dodatku column.
        /// </summary>
        int kodDodatku = -1;

        /// <summary>
        /// Indicates kod_kateg_dod column. 
        /// </summary>
        int kodPolDodKategDod;

        /// <summary>
        /// Gets/Sets kod_dodatku.
        /// </summary>
        public int _KodDodatku
        {
            // Kept only to be handed to the selection form in bPridatPol_Click; if never set, -1
            // is passed.
            set
            {
                kodDodatku = value;
            }
        }

        /// <summary>
        /// Gets/Sets dodatek_uzavren.
        /// </summary>
        public bool _DodatekUzavren
        {
            set
            {
                dodatekUzavren = value;

                // Only true changes the controls: the grid, the add button and OK are locked, and
                // setting false afterwards does not unlock them again.
                if (dodatekUzavren)
                {
                    this.dataGridView1.ReadOnly = true;
                    this.bPridatPol.Enabled = false;
                    this.bOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Gets/Sets _NepovolZavritFormular. Used to declare that form closing without closingbutton usage is forbidden.
        /// </summary>
        public bool _NepovolZavritFormular
        {
            set
            {
                // While true, FormClosing asks before letting the form close without OK, and OK
                // starts disabled until tb_TextChanged finds the sum balanced. Setting false here
                // after _DodatekUzavren(true) enables OK again.
                this.nepovolZavritForm = value;
                this.bOK.Enabled = !nepovolZavritForm;
            }
        }

        /// <summary>
        /// Gets/Sets mnozstviZbyv.
        /// </summary>
        public decimal _MnozstviZbyvajici
        {
            set
            {
                // Rounded with the current pocetDesetinnychMist, so that must be set first; the
                // label shows the whole amount until rows are loaded or edited.
                mnozstviZbyv = Matika.Round(value, pocetDesetinnychMist);
                lZbyvajiciMnozstvi.Text = StringResource.LoadString("strZbyvMnozstviKZatrideni") + mnozstviZbyv.ToString();
            }
        }

        /// <summary>
        /// Gets/Sets jednotkovaCenaViceprace.
        /// </summary>
        public decimal _JCViceprace
        {
            set
            {
                // Used in tb_TextChanged to convert between mnozstvi_meneprace and
                // mnozstvi_viceprace: viceprace = meneprace * pol_joc / this price, and the
                // reverse.
                jednotkovaCenaViceprace = Matika.Round(value, pocetDesetinnychMist);
            }
        }

        /// <summary>
        /// Gets/Sets pocetDesetinnychMist.
        /// </summary>
        public int _PocetDesetinnychMist
        {
            set
            {
                // Read when the other setters run and on every keystroke in tb_TextChanged, where
                // it also caps the typed decimal places; it is passed on to the selection form
                // too.
                this.pocetDesetinnychMist = value;
            }
        }

        /// <summary>
        /// Gets/Sets kodPolDodKategDod.
        /// </summary>
        public int _KodPolDodKategDod
        {
            set
            {
                // Written into the k_kateg_dod cell of every row added by bPridatPol_Click and
                // into column 7 of every row bOK_Click writes back, whatever the grid cell holds.
                this.kodPolDodKategDod = value;
            }
        }

        /// <summary>
        /// Contains data of chosen meneprace items.
        /// </summary>
        System.Data.DataTable vybraneKategoriePolozky = new System.Data.DataTable();
        /// <summary>
        /// Gets/Sets vybraneKategoriePolozky.
        /// </summary>
        public System.Data.DataTable _VybraneKategoriePolozky
        {
            get
            {
                return vybraneKategoriePolozky;
            }
            set
            {
                // The caller's table itself is kept, so bOK_Click later clears and refills that
                // same object, and the getter returns it.
                vybraneKategoriePolozky = value;

                if (vybraneKategoriePolozky.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow meneprace in vybraneKategoriePolozky.Rows)
                    {
                        // One empty grid row per table row is added first; the loop below then
                        // fills grid rows by position, so table row i lands in grid row i when the
                        // grid started empty.
                        this.dataGridView1.Rows.Add();
                    }

                    int i = 0;
                    decimal ObsahDataGridu = 0;

                    foreach (System.Windows.Forms.DataGridViewRow dgvRow in dataGridView1.Rows)
                    {
                        // Table columns 0 to 12 follow the grid's column order set in
                        // NactiDataGridView, so they are copied by index; 5, 9, 10, 11 and 12 are
                        // cast to decimal and must hold boxed decimals.
                        dgvRow.Cells[0].Value = vybraneKategoriePolozky.Rows[i][0].ToString();
                        dgvRow.Cells[1].Value = vybraneKategoriePolozky.Rows[i][1].ToString();
                        dgvRow.Cells[2].Value = vybraneKategoriePolozky.Rows[i][2].ToString();
                        dgvRow.Cells[3].Value = vybraneKategoriePolozky.Rows[i][3].ToString();
                        dgvRow.Cells[4].Value = vybraneKategoriePolozky.Rows[i][4].ToString();
                        dgvRow.Cells[5].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][5], 2);
                        dgvRow.Cells[6].Value = vybraneKategoriePolozky.Rows[i][6].ToString();
                        dgvRow.Cells[7].Value = vybraneKategoriePolozky.Rows[i][7].ToString();
                        dgvRow.Cells[8].Value = vybraneKategoriePolozky.Rows[i][8].ToString();
                        dgvRow.Cells[9].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][9], pocetDesetinnychMist);
                        dgvRow.Cells[10].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][10], pocetDesetinnychMist);
                        dgvRow.Cells[11].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][11], pocetDesetinnychMist);
                        dgvRow.Cells[12].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][12], pocetDesetinnychMist);
                        // celkova_cena is not read from the table but derived as pol_joc *
                        // mnozstvi_meneprace, rounded to 2 places; with pol_joc 50 and meneprace 4
                        // it shows 200.
                        dgvRow.Cells[13].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][5] * (decimal)vybraneKategoriePolozky.Rows[i][9], 2);
                        // Hidden mnozstvi_sparovane_zaklad is the paired amount without this row's
                        // meneprace: sparovane 7 with meneprace 2 gives a base of 5, later used as
                        // sparovane = zaklad + meneprace.
                        dgvRow.Cells[15].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][11] - (decimal)vybraneKategoriePolozky.Rows[i][9], pocetDesetinnychMist);
                        // Hidden mnozstvi_nesparovane_kontrolni is the unpaired amount as if this
                        // row's meneprace were zero: nesparovane 4 with meneprace 2 gives 6, later
                        // used as nesparovane = kontrolni - meneprace.
                        dgvRow.Cells[14].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][12] + (decimal)vybraneKategoriePolozky.Rows[i][9], pocetDesetinnychMist);

                        // Sums mnozstvi_viceprace across all rows, the same total tb_TextChanged
                        // subtracts from mnozstviZbyv.
                        ObsahDataGridu += Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][10], pocetDesetinnychMist);

                        i++;
                    }

                    // Unlike tb_TextChanged, this difference is not rounded; with mnozstviZbyv 10
                    // and viceprace 3 and 4, the label ends in 3.
                    this.lZbyvajiciMnozstvi.Text = StringResource.LoadString("strZbyvMnozstviKZatrideni") + (mnozstviZbyv - ObsahDataGridu);
                }
            }
        }

        /// <summary>
        /// Contains PametMnozstviSparovanePolozka data.
        /// </summary>
        System.Data.DataTable pametMnozstviSparovanePolozky;
        /// <summary>
        /// Gets/Sets pametMnozstviSparovanePolozky.
        /// </summary>
        public System.Data.DataTable _PametMnozstviSparovanePolozky
        {
            get
            {
                return pametMnozstviSparovanePolozky;
            }
            set
            {
                // Only passed on to the selection form in bPridatPol_Click; this form does not
                // read it otherwise.
                this.pametMnozstviSparovanePolozky = value;
            }
        }

        /// <summary>
        /// Number of decimal places.
        /// </summary>
        int pocetDesetinnychMist = 2;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="IVar">IVarianta iVar</param>
        public frmSkupinyZBVPolozky(IVarianta IVar)
        {
            // Kept only to construct the selection form in bPridatPol_Click.
            iVar = IVar;
            InitializeComponent();

            // Must follow InitializeComponent, which creates dataGridView1 before columns are
            // added to it.
            NactiDataGridView();
        }

        /// <summary>
        /// Preset column headers to DataGridView.
        /// </summary>
        private void NactiDataGridView()
        {
            // The order of Columns.Add fixes the cell indices used elsewhere: 0 to 6 are the
            // read-only descriptive columns (5 is pol_joc), 7 k_kateg_dod, 8
            // k_polozka_dod_meneprace, 9 mnozstvi_meneprace, 10 mnozstvi_viceprace, 11
            // mnozstvi_sparovane, 12 mnozstvi_nesparovane, 13 celkova_cena, 14
            // mnozstvi_nesparovane_kontrolni and 15 mnozstvi_sparovane_zaklad. Inserting or
            // reordering a column breaks the setter and bOK_Click, which address cells by number.
            dataGridView1.Columns.Add("OBJmax_cesta_objektu", StringResource.LoadString("strSkupZBVObjektCesta"));
            dataGridView1.Columns["OBJmax_cesta_objektu"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["OBJmax_cesta_objektu"].Width = 130;
            dataGridView1.Columns["OBJmax_cesta_objektu"].ReadOnly = true;
            dataGridView1.Columns.Add("OBJmax_cesta_objektu_nazev", StringResource.LoadString("strSkupZBVObjektNazev"));
            dataGridView1.Columns["OBJmax_cesta_objektu_nazev"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["OBJmax_cesta_objektu_nazev"].Width = 130;
            dataGridView1.Columns["OBJmax_cesta_objektu_nazev"].ReadOnly = true;
            dataGridView1.Columns.Add("pol_znacka", StringResource.LoadString("strSkupZBVPolozkaZnacka"));
            dataGridView1.Columns["pol_znacka"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_znacka"].Width = 130;
            dataGridView1.Columns["pol_znacka"].ReadOnly = true;
            dataGridView1.Columns.Add("pol_nazev", StringResource.LoadString("strSkupZBVPolozkaNazev"));
            dataGridView1.Columns["pol_nazev"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_nazev"].Width = 130;
            dataGridView1.Columns["pol_nazev"].ReadOnly = true;
            dataGridView1.Columns.Add("pol_varianta", StringResource.LoadString("strSkupZBVPolozkaVarianta"));
            dataGridView1.Columns["pol_varianta"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_varianta"].Width = 130;
            dataGridView1.Columns["pol_varianta"].ReadOnly = true;
            dataGridView1.Columns.Add("pol_joc", StringResource.LoadString("strSkupZBVPolozkaJOC"));
            dataGridView1.Columns["pol_joc"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_joc"].Width = 130;
            dataGridView1.Columns["pol_joc"].ReadOnly = true;
            dataGridView1.Columns.Add("pol_mj", StringResource.LoadString("strSkupZBVPolozkaMJ"));
            dataGridView1.Columns["pol_mj"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_mj"].Width = 130;
            dataGridView1.Columns["pol_mj"].ReadOnly = true;
            // Hidden key columns; they stay editable in principle but cannot be reached by the
            // user, and EditingControlShowing does not hook them.
            dataGridView1.Columns.Add("k_kateg_dod", "k_kateg_dod");
            dataGridView1.Columns["k_kateg_dod"].Visible = false;
            dataGridView1.Columns.Add("k_polozka_dod_meneprace", "k_polozka_dod_meneprace");
            dataGridView1.Columns["k_polozka_dod_meneprace"].Visible = false;
            // The five columns from here to celkova_cena are left editable, and
            // EditingControlShowing attaches the keystroke and text handlers to exactly these.
            dataGridView1.Columns.Add("mnozstvi_meneprace", StringResource.LoadString("strSkupZBVMnozstviMeneprace"));
            dataGridView1.Columns["mnozstvi_meneprace"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["mnozstvi_meneprace"].Width = 130;
            dataGridView1.Columns.Add("mnozstvi_viceprace", StringResource.LoadString("strSkupZBVMnozstviViceprace"));
            dataGridView1.Columns["mnozstvi_viceprace"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["mnozstvi_viceprace"].Width = 130;
            dataGridView1.Columns.Add("mnozstvi_sparovane", StringResource.LoadString("strSkupZBVMnozstviSparovane"));
            dataGridView1.Columns["mnozstvi_sparovane"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["mnozstvi_sparovane"].Width = 130;
            // mnozstvi_nesparovane is not made read-only, so it is the fourth editable quantity
            // column alongside meneprace, viceprace and sparovane.
            dataGridView1.Columns.Add("mnozstvi_nesparovane", StringResource.LoadString("strSkupZBVMnozstviKeSparovani"));
            dataGridView1.Columns["mnozstvi_nesparovane"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_mj"].ReadOnly = true;
            dataGridView1.Columns["mnozstvi_nesparovane"].Width = 130;
            dataGridView1.Columns.Add("celkova_cena", StringResource.LoadString("strSkupZBVCelkovaCena"));
            dataGridView1.Columns["celkova_cena"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["celkova_cena"].Width = 130;
            // Hidden base values for each row, fixed when the row is loaded or added;
            // tb_TextChanged derives sparovane and nesparovane from them instead of from the
            // current cells, so repeated edits do not accumulate.
            dataGridView1.Columns.Add("mnozstvi_nesparovane_kontrolni", "Množství ke spárování kontrola");
            dataGridView1.Columns["mnozstvi_nesparovane_kontrolni"].Visible = false;
            dataGridView1.Columns.Add("mnozstvi_sparovane_zaklad", "Množství spar zaklad");
            dataGridView1.Columns["mnozstvi_sparovane_zaklad"].Visible = false;
        }

        /// <summary>
        /// Starts creating dataTable with data selected from OBJ and calls another form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bPridatPol_Click(object sender, EventArgs e)
        {
            // Every grid row, including those loaded through _VybraneKategoriePolozky, must have a
            // k_polozka_dod_meneprace value here, since ToString is called on it.
            List<string> kodyPolozekPridanychMenepraci = new List<string>();

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                kodyPolozekPridanychMenepraci.Add(row.Cells["k_polozka_dod_meneprace"].Value.ToString());
            }

            // All four properties are assigned before its NactiDataGridView call and before
            // ShowDialog.
            frmSkupinyZBVPolozkyVyber frmVyberPolozek = new frmSkupinyZBVPolozkyVyber(this.iVar);
            frmVyberPolozek._PocetDesetinnychMist = this.pocetDesetinnychMist;
            frmVyberPolozek._KodyPridanychMenepraci = kodyPolozekPridanychMenepraci;
            frmVyberPolozek._PametMnozstviSparovanePolozky = this.pametMnozstviSparovanePolozky;
            frmVyberPolozek._KodDodatku = this.kodDodatku;
            frmVyberPolozek.NactiDataGridView();

            if (frmVyberPolozek.ShowDialog() == DialogResult.OK)
            {
                // Existing rows are skipped by count. With 2 rows before and 3 chosen, grid rows 0
                // and 1 are passed over and rows 2, 3 and 4 take chosen rows 0, 1 and 2
                // (pocRadkuDataGridCelkem - pocRadkuDataGridPred).
                int pocRadkuDataGridPred = this.dataGridView1.Rows.Count;
                int pocRadkuDataGridCelkem = 0;
                int pocRadkuDataTabuly = 0;

                foreach (System.Data.DataRow meneprace in frmVyberPolozek._VybraneMeneprace.Rows)
                {
                    // Empty rows are appended at the end, so the old rows keep their positions and
                    // values.
                    this.dataGridView1.Rows.Add();
                }

                foreach (System.Windows.Forms.DataGridViewRow dgvRow in dataGridView1.Rows)
                {
                    // pocRadkuDataGridCelkem counts every visited grid row, both skipped and
                    // filled, which keeps the index into the chosen table aligned.
                    if (pocRadkuDataGridPred > pocRadkuDataGridCelkem)
                    {
                        pocRadkuDataGridCelkem++;
                        continue;
                    }

                    pocRadkuDataTabuly = pocRadkuDataGridCelkem - pocRadkuDataGridPred;

                    dgvRow.Cells["OBJmax_cesta_objektu"].Value = frmVyberPolozek._VybraneMeneprace.Rows[pocRadkuDataTabuly]["OBJmax_cesta_objektu"].ToString();
                    dgvRow.Cells["OBJmax_cesta_objektu_nazev"].Value = frmVyberPolozek._VybraneMeneprace.Rows[pocRadkuDataTabuly]["OBJmax_cesta_objektu_nazev"].ToString();
                    dgvRow.Cells["pol_znacka"].Value = frmVyberPolozek._VybraneMeneprace.Rows[pocRadkuDataTabuly]["pol_znacka"].ToString();
                    dgvRow.Cells["pol_nazev"].Value = frmVyberPolozek._VybraneMeneprace.Rows[pocRadkuDataTabuly]["pol_nazev"].ToString();
                    dgvRow.Cells["pol_varianta"].Value = frmVyberPolozek._VybraneMeneprace.Rows[pocRadkuDataTabuly]["pol_varianta"].ToString();
                    dgvRow.Cells["pol_joc"].Value = Matika.Round((decimal)frmVyberPolozek._VybraneMeneprace.Rows[pocRadkuDataTabuly]["pol_joc"], 2);
                    dgvRow.Cells["pol_mj"].Value = frmVyberPolozek._VybraneMeneprace.Rows[pocRadkuDataTabuly]["pol_mj"].ToString();
                    // The k_kateg_dod cell gets this form's code, while k_polozka_dod_meneprace
                    // takes the chosen row's k_kateg_dod column.
                    dgvRow.Cells["k_kateg_dod"].Value = this.kodPolDodKategDod;
                    dgvRow.Cells["k_polozka_dod_meneprace"].Value = frmVyberPolozek._VybraneMeneprace.Rows[pocRadkuDataTabuly]["k_kateg_dod"].ToString();
                    // A new row starts with nothing assigned: meneprace, viceprace and
                    // celkova_cena are zero, so the remaining-amount label needs no update here.
                    dgvRow.Cells["mnozstvi_meneprace"].Value = Matika.Round(0m, this.pocetDesetinnychMist);
                    dgvRow.Cells["mnozstvi_viceprace"].Value = Matika.Round(0m, this.pocetDesetinnychMist);
                    dgvRow.Cells["mnozstvi_sparovane"].Value = Matika.Round((decimal)frmVyberPolozek._VybraneMeneprace.Rows[pocRadkuDataTabuly]["mnozstvi_sparovane"], pocetDesetinnychMist);
                    // The chained assignment stores the same value in the visible cell and its
                    // hidden control copy; with meneprace 0 this matches the setter's rule
                    // kontrolni = nesparovane + meneprace.
                    dgvRow.Cells["mnozstvi_nesparovane"].Value = dgvRow.Cells["mnozstvi_nesparovane_kontrolni"].Value = Matika.Round((decimal)frmVyberPolozek._VybraneMeneprace.Rows[pocRadkuDataTabuly]["mnozstvi_nesparovane"], pocetDesetinnychMist);
                    dgvRow.Cells["celkova_cena"].Value = Matika.Round(0m, 2);
                    // Likewise zaklad equals sparovane while meneprace is 0, matching zaklad =
                    // sparovane - meneprace from the setter.
                    dgvRow.Cells["mnozstvi_sparovane_zaklad"].Value = Matika.Round((decimal)dgvRow.Cells["mnozstvi_sparovane"].Value, pocetDesetinnychMist);

                    pocRadkuDataGridCelkem++;
                }
            }
        }

        private void bStorno_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, which asks for confirmation while nepovolZavritForm is
            // set; the designer gives this button DialogResult.Cancel.
            this.Close();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // Cleared first so the FormClosing question is not asked when closing through OK.
            nepovolZavritForm = false;

            // Clear removes only rows and keeps the columns; the table must already have at least
            // 13 columns in the order the setter reads, and the default field table has none.
            vybraneKategoriePolozky.Clear();

            foreach (System.Windows.Forms.DataGridViewRow dgvRow in dataGridView1.Rows)
            {
                // Locals default to 0, and a failed TryParse also leaves 0, so unparsable text is
                // written back as zero.
                int kodDDPolozka = 0;
                decimal mnozstviMeneprace = 0;
                decimal mnozViceprace = 0;
                decimal mnozSParovane     = 0;
                decimal mnozNeSparovane   = 0;
                decimal cenaCelkem        = 0;

                // Empty numeric cells are set to 0 so the ToString calls below have a value to
                // format.
                if (dgvRow.Cells[5].Value == null)
                {
                    dgvRow.Cells[5].Value = 0;
                }

                if (dgvRow.Cells[9].Value == null)
                {
                    dgvRow.Cells[9].Value = 0;
                }

                if (dgvRow.Cells[10].Value == null)
                {
                    dgvRow.Cells[10].Value = 0;
                }

                if (dgvRow.Cells[11].Value == null)
                {
                    dgvRow.Cells[11].Value = 0;
                }

                if (dgvRow.Cells[12].Value == null)
                {
                    dgvRow.Cells[12].Value = 0;
                }

                int.TryParse(dgvRow.Cells[8].Value.ToString(), out kodDDPolozka);
                // Dots are replaced by commas before parsing with the current culture, so both 1.5
                // and 1,5 typed by the user reach the same text.
                decimal.TryParse(dgvRow.Cells[5].Value.ToString().Replace('.', ','), out mnozstviMeneprace);
                decimal.TryParse(dgvRow.Cells[9].Value.ToString().Replace('.', ','), out mnozViceprace);

                decimal.TryParse(dgvRow.Cells[10].Value.ToString().Replace('.', ','), out mnozSParovane);
                decimal.TryParse(dgvRow.Cells[11].Value.ToString().Replace('.', ','), out mnozNeSparovane);
                // The value kept in cenaCelkem comes from cell 12, mnozstvi_nesparovane, which
                // goes to table column 12 where the setter later reads it back into the same cell.
                decimal.TryParse(dgvRow.Cells[12].Value.ToString().Replace('.', ','), out cenaCelkem);

                // Output row order mirrors grid columns 0 to 12, except column 7, which takes
                // kodPolDodKategDod; celkova_cena and the two hidden base columns are not written
                // and are derived again when the table is loaded.
                vybraneKategoriePolozky.Rows.Add(dgvRow.Cells[0].Value,
                                                dgvRow.Cells[1].Value,
                                                dgvRow.Cells[2].Value,
                                                dgvRow.Cells[3].Value,
                                                dgvRow.Cells[4].Value,
                                                mnozstviMeneprace,
                                                dgvRow.Cells[6].Value,
                                                this.kodPolDodKategDod,
                                                kodDDPolozka,
                                                mnozViceprace,
                                                mnozSParovane,
                                                mnozNeSparovane,
                                                cenaCelkem);
            }
            // The designer gives OK DialogResult.OK, which is what the caller sees after this
            // Close.
            this.Close();
        }

        /// <summary>
        /// The TextBox currently hooked by EditingControlShowing; kept so CellEndEdit can detach
        /// the same handlers and so tb_KeyPress can read its text.
        /// </summary>
        TextBox editingBox;
        /// <summary>
        /// Remaining quantity to be assigned.
        /// </summary>
        decimal mnozstviZbyv;
        /// <summary>
        /// Unit price of the viceprace item.
        /// </summary>
        decimal jednotkovaCenaViceprace;
        /// <summary>
        /// Set only through _DodatekUzavren.
        /// </summary>
        bool dodatekUzavren = false;
        /// <summary>
        /// Raised while tb_TextChanged trims its own text, so the TextChanged raised by that
        /// assignment skips the whole recomputation.
        /// </summary>
        bool preskoc = false;

        /// <summary>
        /// Attaches the keystroke filter and the recomputation to the editing TextBox, but only for
        /// the five quantity columns; the grid can hand the same TextBox to later edits, which is
        /// why CellEndEdit detaches both handlers again.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dataGridView1.CurrentCell.ColumnIndex >= 0)
            {
                if (dataGridView1.CurrentCell.ColumnIndex == dataGridView1.Columns["mnozstvi_meneprace"].Index || dataGridView1.CurrentCell.ColumnIndex == dataGridView1.Columns["mnozstvi_viceprace"].Index || dataGridView1.CurrentCell.ColumnIndex == dataGridView1.Columns["mnozstvi_sparovane"].Index || dataGridView1.CurrentCell.ColumnIndex == dataGridView1.Columns["celkova_cena"].Index || dataGridView1.CurrentCell.ColumnIndex == dataGridView1.Columns["mnozstvi_nesparovane"].Index)
                {
                    // Returns without hooking anything when the editing control is not a TextBox.
                    TextBox tb = dataGridView1.EditingControl as TextBox;
                    if (tb == null)
                        return;
                    editingBox = tb;
                    tb.KeyPress += new KeyPressEventHandler(tb_KeyPress);
                    tb.TextChanged += new EventHandler(tb_TextChanged);
                }
            }
        }
 
        /// <summary>
        /// Accepts digits and backspace; one separator, comma or dot, while the text holds none; a
        /// minus only while mnozstviZbyv is zero or below and the text has no minus yet; every
        /// other key is cancelled.
        /// </summary>
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // char.IsNumber also lets through other Unicode numeric characters, not just 0 to 9.
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8) // MIND Backspace key
            {
                // Allow only 1 point
                if (e.KeyChar == ',' || e.KeyChar == '.')
                
                    // Check if any dot has been pressed already
                    if (editingBox.Text.Contains(",") || editingBox.Text.Contains("."))
                    {
                        // A second separator is rejected; execution then falls through to the
                        // final line, which also marks the key handled.
                        e.Handled = true;
                    }
                    else
                    {
                        // If no dot is in the string yet, accept the key
                        return;
                    }

                // With mnozstviZbyv 5 a minus is always rejected; with mnozstviZbyv -2 and text 3
                // it is accepted.
                if (e.KeyChar == '-')
                {
                    // This sets Handled without returning, so the return in the else branch below
                    // still leaves the key cancelled.
                    if (mnozstviZbyv > 0)
                    {
                        e.Handled = true;
                    }
                    // Check if any minus has been pressed already
                    if (editingBox.Text.Contains("-"))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        // If no minus is in the string yet, leave the decision above
                        return;
                    }
                }

                // All other inputs should be cancelled
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs on every text change of a hooked cell: it trims the text, recomputes the edited row
        /// from the typed value, sums mnozstvi_viceprace over all counted rows, then refreshes the
        /// label and the OK button.
        /// </summary>
        private void tb_TextChanged(object sender, EventArgs e)
        {
            if (!preskoc)
            {
                System.Windows.Forms.TextBox tb = sender as System.Windows.Forms.TextBox;

                // Anything typed before the first minus is dropped, so 12-3 becomes -3; this
                // assignment is not wrapped in preskoc, unlike the trims below.
                if (tb.Text.Contains("-"))
                {
                    tb.Text = tb.Text.Substring(tb.Text.IndexOf('-'), tb.Text.Length - tb.Text.IndexOf('-'));
                }

                decimal celkovaCastkaVyber = 0;
                decimal textBoxValue = 0;

                // True when any row's celkova_cena cell is being edited, which selects the tighter
                // decimal limit below.
                bool isCellEditMode = false;

                foreach (DataGridViewRow aRow in dataGridView1.Rows)
                {
                    if (aRow.Cells["celkova_cena"].IsInEditMode)
                    {
                        isCellEditMode = true;
                    }
                }

                if (tb.Text.Contains(",") || tb.Text.Contains("."))
                {
                    if (isCellEditMode)
                    {
                        // The measured substring includes the separator itself; here the threshold
                        // is one character lower than in the branch for the other columns.
                        if ((tb.Text.Contains(",")? tb.Text.Substring(tb.Text.IndexOf(',')).Length : tb.Text.Substring(tb.Text.IndexOf('.')).Length) >= (pocetDesetinnychMist + 1)) // Nejsou nastavene konstantni 2 mista - tabulka sestav a podobny useky
                        {
                            // Only the last character is removed, and preskoc stops the resulting
                            // TextChanged from running the recomputation on the intermediate text.
                            this.preskoc = true;
                            tb.Text = tb.Text.Substring(0, tb.Text.Length - 1);
                            this.preskoc = false;
                        }
                    }
                    else
                    {
                        // With pocetDesetinnychMist 2, 1,234 gives the substring ,234 of length 4,
                        // so it is cut back to 1,23.
                        if ((tb.Text.Contains(",") ? tb.Text.Substring(tb.Text.IndexOf(',')).Length : tb.Text.Substring(tb.Text.IndexOf('.')).Length) >= (pocetDesetinnychMist + 2))
                        {
                            this.preskoc = true;
                            tb.Text = tb.Text.Substring(0, tb.Text.Length - 1);
                            this.preskoc = false;
                        }
                    }
                }

                // Rows are counted only when not the new-row placeholder, cell 1 is set and not
                // the text -1, and cell 2 is set or being edited; each counted row adds its
                // mnozstvi_viceprace to celkovaCastkaVyber.
                foreach (DataGridViewRow aRow in dataGridView1.Rows)
                {
                    if (aRow.IsNewRow == false)
                    {
                        if (aRow.Cells[1].Value != null)
                        {
                            if (aRow.Cells[1].Value.ToString() != "-1") // Prazdna mene prace
                            {
                                if (aRow.Cells[2].Value != null || aRow.Cells[2].IsInEditMode)
                                {
                                    // Exactly one branch handles the row whose quantity cell is in
                                    // edit mode; every branch keeps sparovane = zaklad +
                                    // meneprace, nesparovane = kontrolni - meneprace, celkova_cena
                                    // = meneprace * pol_joc and viceprace = meneprace * pol_joc /
                                    // jednotkovaCenaViceprace.
                                    if (aRow.Cells["mnozstvi_viceprace"].IsInEditMode)
                                    {
                                        decimal mnozstviVicepracePoZmene  = 0;
                                        decimal mnozstviMenepracePoZmene = 0;
                                        decimal mnozstviNesparovanePuvodni = 0;
                                        decimal mnozstviMenepracePuvodni = 0;
                                        decimal mnozstviVicepracePuvodni = 0;

                                        // A failed parse, for example of an empty text, leaves 0,
                                        // which passes the range check below.
                                        decimal.TryParse(tb.Text.Replace('.', ','), out mnozstviVicepracePoZmene);

                                        if (aRow.Cells["mnozstvi_nesparovane"].Value != null)
                                        {
                                            decimal.TryParse(aRow.Cells["mnozstvi_nesparovane"].Value.ToString(), out mnozstviNesparovanePuvodni);
                                        }

                                        if (aRow.Cells["mnozstvi_meneprace"].Value != null)
                                        {
                                            decimal.TryParse(aRow.Cells["mnozstvi_meneprace"].Value.ToString(), out mnozstviMenepracePuvodni);
                                        }

                                        if (aRow.Cells["mnozstvi_viceprace"].Value != null)
                                        {
                                            decimal.TryParse(aRow.Cells["mnozstvi_viceprace"].Value.ToString(), out mnozstviVicepracePuvodni);
                                        }

                                        // With jednotkovaCenaViceprace 100, pol_joc 50 and 2
                                        // typed, meneprace becomes 2 * 100 / 50 = 4.
                                        mnozstviMenepracePoZmene = Matika.Round(mnozstviVicepracePoZmene * this.jednotkovaCenaViceprace / (decimal)aRow.Cells["pol_joc"].Value, pocetDesetinnychMist);

                                        // The upper bound old meneprace + old nesparovane equals
                                        // mnozstvi_nesparovane_kontrolni while the row rules hold,
                                        // so nesparovane can never drop below zero; with old
                                        // meneprace 1 and nesparovane 2 the bound is 3 and the 4
                                        // above is refused.
                                        if ((mnozstviMenepracePoZmene > (mnozstviMenepracePuvodni + mnozstviNesparovanePuvodni)) || mnozstviMenepracePoZmene < 0)
                                        {
                                            if (mnozstviMenepracePoZmene >= 0)
                                            {
                                                System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceVelke"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }
                                            else
                                            {
                                                System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceZaporne"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }

                                            // Putting the old value back raises TextChanged again
                                            // with preskoc false, so that text is validated anew.
                                            // The current pass counts the row's previous extra-work
                                            // quantity in the sum.
                                            tb.Text = mnozstviVicepracePuvodni.ToString();
                                            celkovaCastkaVyber += mnozstviVicepracePuvodni;
                                            continue;
                                        }

                                        // Cells are written while the edit is still open; the
                                        // typed value goes into viceprace unchanged, and the other
                                        // cells are rounded from it.
                                        aRow.Cells["mnozstvi_viceprace"].Value = mnozstviVicepracePoZmene;
                                        aRow.Cells["mnozstvi_meneprace"].Value = Matika.Round(mnozstviVicepracePoZmene * this.jednotkovaCenaViceprace / (decimal)aRow.Cells["pol_joc"].Value, pocetDesetinnychMist);
                                        aRow.Cells["celkova_cena"].Value = Matika.Round((decimal)aRow.Cells["mnozstvi_meneprace"].Value * (decimal)aRow.Cells["pol_joc"].Value, 2);
                                        aRow.Cells["mnozstvi_sparovane"].Value = Matika.Round((decimal)aRow.Cells["mnozstvi_sparovane_zaklad"].Value + (decimal)aRow.Cells["mnozstvi_meneprace"].Value, pocetDesetinnychMist);
                                        // Continuing the example, with kontrolni 6 and meneprace
                                        // 4, nesparovane becomes 2; with zaklad 5, sparovane
                                        // becomes 9; celkova_cena becomes 4 * 50 = 200.
                                        aRow.Cells["mnozstvi_nesparovane"].Value = Matika.Round((decimal)aRow.Cells["mnozstvi_nesparovane_kontrolni"].Value - (decimal)aRow.Cells["mnozstvi_meneprace"].Value, pocetDesetinnychMist);

                                        // The typed value itself is counted in the sum, not a
                                        // rounded copy.
                                        decimal.TryParse(tb.Text.Replace('.', ','), out textBoxValue);
                                    }
                                    else if (aRow.Cells["mnozstvi_meneprace"].IsInEditMode)
                                    {
                                        // Typed meneprace is taken as is and the other quantities
                                        // follow from it; here viceprace is meneprace * pol_joc /
                                        // jednotkovaCenaViceprace.
                                        decimal mnozstviMenepracePoZmene = 0;
                                        decimal mnozstviNesparovanePuvodni = 0;
                                        decimal mnozstviMenepracePuvodni = 0;

                                        decimal.TryParse(tb.Text.Replace('.', ','), out mnozstviMenepracePoZmene);

                                        decimal.TryParse(aRow.Cells["mnozstvi_nesparovane"].Value.ToString(), out mnozstviNesparovanePuvodni);
                                        decimal.TryParse(aRow.Cells["mnozstvi_meneprace"].Value.ToString(), out mnozstviMenepracePuvodni);

                                        if ((mnozstviMenepracePoZmene > (mnozstviMenepracePuvodni + mnozstviNesparovanePuvodni)) || mnozstviMenepracePoZmene < 0)
                                        {
                                            if (mnozstviMenepracePoZmene >= 0)
                                            {
                                                System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceVelke"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }
                                            else
                                            {
                                                System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceZaporne"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }

                                            // As in the viceprace branch, putting the old value
                                            // back raises TextChanged again; this pass returns so
                                            // the label and OK state come from that nested pass.
                                            tb.Text = mnozstviMenepracePuvodni.ToString();
                                            return;
                                        }

                                        aRow.Cells["mnozstvi_meneprace"].Value = mnozstviMenepracePoZmene;
                                        aRow.Cells["celkova_cena"].Value = Matika.Round(mnozstviMenepracePoZmene * (decimal)aRow.Cells["pol_joc"].Value, 2);
                                        // With meneprace 4, pol_joc 50 and jednotkovaCenaViceprace
                                        // 100, viceprace becomes 2, and that derived value is what
                                        // the sum counts.
                                        aRow.Cells["mnozstvi_viceprace"].Value = Matika.Round(mnozstviMenepracePoZmene * (decimal)aRow.Cells["pol_joc"].Value / this.jednotkovaCenaViceprace, pocetDesetinnychMist);
                                        aRow.Cells["mnozstvi_sparovane"].Value = Matika.Round((decimal)aRow.Cells["mnozstvi_sparovane_zaklad"].Value + mnozstviMenepracePoZmene, pocetDesetinnychMist);
                                        aRow.Cells["mnozstvi_nesparovane"].Value = Matika.Round((decimal)aRow.Cells["mnozstvi_nesparovane_kontrolni"].Value - mnozstviMenepracePoZmene, pocetDesetinnychMist);

                                        decimal.TryParse(aRow.Cells["mnozstvi_viceprace"].Value.ToString().Replace('.', ','), out textBoxValue);
                                    }
                                    else if (aRow.Cells["mnozstvi_sparovane"].IsInEditMode)
                                    {
                                        decimal mnozstviSparovanePoZmene   = 0;
                                        decimal mnozstviMenepracePoZmene   = 0;
                                        decimal mnozstviNesparovanePuvodni = 0;
                                        decimal mnozstviMenepracePuvodni   = 0;
                                        decimal mnozstviSparovaneKontrolni = 0;

                                        decimal.TryParse(tb.Text.Replace('.', ','), out mnozstviSparovanePoZmene);

                                        decimal.TryParse(aRow.Cells["mnozstvi_nesparovane"].Value.ToString(), out mnozstviNesparovanePuvodni);
                                        decimal.TryParse(aRow.Cells["mnozstvi_meneprace"].Value.ToString(), out mnozstviMenepracePuvodni);
                                        decimal.TryParse(aRow.Cells["mnozstvi_sparovane"].Value.ToString(), out mnozstviSparovaneKontrolni);

                                        // Meneprace is recovered from the typed sparovane minus
                                        // the fixed base: zaklad 5 and 7 typed give meneprace 2.
                                        mnozstviMenepracePoZmene = Matika.Round(mnozstviSparovanePoZmene - (decimal)aRow.Cells["mnozstvi_sparovane_zaklad"].Value, pocetDesetinnychMist);

                                        if ((mnozstviMenepracePoZmene > (mnozstviMenepracePuvodni + mnozstviNesparovanePuvodni)) || mnozstviMenepracePoZmene < 0)
                                        {
                                            if (mnozstviMenepracePoZmene >= 0)
                                            {
                                                System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceVelke"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }
                                            else
                                            {
                                                System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceZaporne"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }

                                            // The previous sparovane value is restored on a
                                            // refused entry, and the nested TextChanged recomputes
                                            // from it.
                                            tb.Text = mnozstviSparovaneKontrolni.ToString();
                                            return;
                                        }

                                        aRow.Cells["mnozstvi_sparovane"].Value = mnozstviSparovanePoZmene;
                                        aRow.Cells["mnozstvi_meneprace"].Value = mnozstviMenepracePoZmene;
                                        aRow.Cells["celkova_cena"].Value = Matika.Round((decimal)aRow.Cells["mnozstvi_meneprace"].Value * (decimal)aRow.Cells["pol_joc"].Value, 2);
                                        aRow.Cells["mnozstvi_viceprace"].Value = Matika.Round((decimal)aRow.Cells["mnozstvi_meneprace"].Value * (decimal)aRow.Cells["pol_joc"].Value / this.jednotkovaCenaViceprace, pocetDesetinnychMist);
                                        aRow.Cells["mnozstvi_nesparovane"].Value = Matika.Round((decimal)aRow.Cells["mnozstvi_nesparovane_kontrolni"].Value - (decimal)aRow.Cells["mnozstvi_meneprace"].Value , pocetDesetinnychMist);

                                        decimal.TryParse(aRow.Cells["mnozstvi_viceprace"].Value.ToString().Replace('.', ','), out textBoxValue);
                                    }
                                    else if (aRow.Cells["mnozstvi_nesparovane"].IsInEditMode)
                                    {
                                        decimal mnozstviMPoZmene = 0;
                                        decimal mnozstviNesparovanePoZmene = 0;
                                        decimal mnozstviNesparovanePuvodni = 0;
                                        decimal mnozstviMenepracePuvodni = 0;

                                        decimal.TryParse(tb.Text.Replace('.', ','), out mnozstviNesparovanePoZmene);

                                        decimal.TryParse(aRow.Cells["mnozstvi_nesparovane"].Value.ToString(), out mnozstviNesparovanePuvodni);
                                        decimal.TryParse(aRow.Cells["mnozstvi_meneprace"].Value.ToString(), out mnozstviMenepracePuvodni);

                                        // Meneprace is recovered as the fixed control value minus
                                        // the typed nesparovane: kontrolni 6 and 4 typed give
                                        // meneprace 2; typing more than 6 gives a negative
                                        // meneprace and is refused.
                                        mnozstviMPoZmene = Matika.Round((decimal)aRow.Cells["mnozstvi_nesparovane_kontrolni"].Value - mnozstviNesparovanePoZmene, pocetDesetinnychMist);

                                        if ((mnozstviMPoZmene > (mnozstviMenepracePuvodni + mnozstviNesparovanePuvodni)) || mnozstviMPoZmene < 0)
                                        {
                                            if (mnozstviMPoZmene >= 0)
                                            {
                                                System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceVelke"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }
                                            else
                                            {
                                                System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceZaporne"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }

                                            tb.Text = mnozstviNesparovanePuvodni.ToString();
                                            return;
                                        }

                                        aRow.Cells["mnozstvi_nesparovane"].Value = mnozstviNesparovanePoZmene;
                                        aRow.Cells["mnozstvi_meneprace"].Value = mnozstviMPoZmene;
                                        aRow.Cells["celkova_cena"].Value = Matika.Round((decimal)aRow.Cells["mnozstvi_meneprace"].Value * (decimal)aRow.Cells["pol_joc"].Value, 2);
                                        aRow.Cells["mnozstvi_viceprace"].Value = Matika.Round((decimal)aRow.Cells["mnozstvi_meneprace"].Value * (decimal)aRow.Cells["pol_joc"].Value / this.jednotkovaCenaViceprace, pocetDesetinnychMist);
                                        aRow.Cells["mnozstvi_sparovane"].Value = Matika.Round((decimal)aRow.Cells["mnozstvi_sparovane_zaklad"].Value + (decimal)aRow.Cells["mnozstvi_meneprace"].Value, pocetDesetinnychMist);

                                        decimal.TryParse(aRow.Cells["mnozstvi_viceprace"].Value.ToString().Replace('.', ','), out textBoxValue);
                                    }
                                    else if (aRow.Cells["celkova_cena"].IsInEditMode)
                                    {
                                        decimal celkovaCenaPoZmene = 0;
                                        decimal mnozstviNepracePoZmene = 0;
                                        decimal mnozstviNesparovanePuvodni = 0;
                                        decimal mnozstviMenepracePuvodni = 0;
                                        decimal celkovaCenaPuvodni = 0;

                                        decimal.TryParse(tb.Text.Replace('.', ','), out celkovaCenaPoZmene);

                                        decimal.TryParse(aRow.Cells["mnozstvi_nesparovane"].Value.ToString(), out mnozstviNesparovanePuvodni);
                                        decimal.TryParse(aRow.Cells["mnozstvi_meneprace"].Value.ToString(), out mnozstviMenepracePuvodni);
                                        decimal.TryParse(aRow.Cells["celkova_cena"].Value.ToString(), out celkovaCenaPuvodni);

                                        // Meneprace is recovered as the typed total divided by
                                        // pol_joc: 100 typed with pol_joc 50 gives 2.
                                        mnozstviNepracePoZmene = Matika.Round(celkovaCenaPoZmene / (decimal)aRow.Cells["pol_joc"].Value, pocetDesetinnychMist);

                                        if ((mnozstviNepracePoZmene > (mnozstviMenepracePuvodni + mnozstviNesparovanePuvodni)) || mnozstviNepracePoZmene < 0)
                                        {
                                            if (mnozstviNepracePoZmene >= 0)
                                            {
                                                System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceVelke"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }
                                            else
                                            {
                                                System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceZaporne"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }

                                            tb.Text = celkovaCenaPuvodni.ToString();
                                            return;
                                        }

                                        aRow.Cells["celkova_cena"].Value = celkovaCenaPoZmene;
                                        aRow.Cells["mnozstvi_meneprace"].Value = mnozstviNepracePoZmene;
                                        aRow.Cells["mnozstvi_viceprace"].Value = Matika.Round((decimal)aRow.Cells["mnozstvi_meneprace"].Value * (decimal)aRow.Cells["pol_joc"].Value / this.jednotkovaCenaViceprace, pocetDesetinnychMist);
                                        aRow.Cells["mnozstvi_sparovane"].Value = Matika.Round((decimal)aRow.Cells["mnozstvi_sparovane_zaklad"].Value + (decimal)aRow.Cells["mnozstvi_meneprace"].Value, pocetDesetinnychMist);
                                        aRow.Cells["mnozstvi_nesparovane"].Value = Matika.Round((decimal)aRow.Cells["mnozstvi_nesparovane_kontrolni"].Value - (decimal)aRow.Cells["mnozstvi_meneprace"].Value, pocetDesetinnychMist);

                                        decimal.TryParse(aRow.Cells["mnozstvi_viceprace"].Value.ToString().Replace('.', ','), out textBoxValue);
                                    }
                                    else
                                    {
                                        // Rows not being edited contribute their stored
                                        // mnozstvi_viceprace.
                                        decimal.TryParse(aRow.Cells["mnozstvi_viceprace"].Value.ToString().Replace('.', ','), out textBoxValue);
                                    }

                                    // Rows refused in the viceprace branch never reach this line,
                                    // since that branch adds the old value itself and continues.
                                    celkovaCastkaVyber += textBoxValue;
                                }
                            }
                        }
                    }
                }

                // With mnozstviZbyv 10 and rows summing to 4, the label ends in 6.
                this.lZbyvajiciMnozstvi.Text = StringResource.LoadString("strZbyvMnozstviKZatrideni") + Matika.Round((mnozstviZbyv - celkovaCastkaVyber), pocetDesetinnychMist).ToString();

                // OK is allowed when the whole amount is split, 4 and 6 against 10, or when
                // nothing is split at all; 4 and 5 against 10 leaves it disabled.
                if (mnozstviZbyv == celkovaCastkaVyber || celkovaCastkaVyber == 0)
                {
                    this.bOK.Enabled = true;
                }
                else
                {
                    this.bOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Detaches the handlers attached in EditingControlShowing, so a reused TextBox does not
        /// run them twice on its next edit.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (editingBox != null)
            {
                editingBox.KeyPress -= new KeyPressEventHandler(tb_KeyPress);
                editingBox.TextChanged -= new EventHandler(tb_TextChanged);
                editingBox = null;
            }

            // Empty cells in columns 5 and 9 to 12 of every row are set to 0, so later ToString
            // calls in tb_TextChanged and bOK_Click find a value.
            foreach (DataGridViewRow aRow in dataGridView1.Rows)
            {
                if (aRow.Cells[5].Value == null)
                {
                    aRow.Cells[5].Value = 0;
                }

                if (aRow.Cells[9].Value == null)
                {
                    aRow.Cells[9].Value = 0;
                }

                if (aRow.Cells[10].Value == null)
                {
                    aRow.Cells[10].Value = 0;
                }

                if (aRow.Cells[11].Value == null)
                {
                    aRow.Cells[11].Value = 0;
                }

                if (aRow.Cells[12].Value == null)
                {
                    aRow.Cells[12].Value = 0;
                }
            }
        }

        private void frmSkupinyZBVPolozky_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks only while nepovolZavritForm is set; answering No keeps the form open,
            // answering Yes lets it close with its current DialogResult.
            if (nepovolZavritForm && MessageBox.Show(StringResource.LoadString("strMnozstviSkupZBVNebyloZatrideno"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }
    }
}
