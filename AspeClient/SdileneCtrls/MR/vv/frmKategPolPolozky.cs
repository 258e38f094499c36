/*
 * Lets the user split a remaining quantity among item rows in a grid and returns that split as a
 * DataTable. The caller sets the decimal-place count, the remaining quantity, the unit price and
 * the flags first, then passes existing rows through _VybraneKategoriePolozky, which copies them
 * into the 16 grid columns the constructor built. bPridatPol_Click appends rows picked in
 * frmKategDodPolozkyVyber. While a numeric cell is edited, tb_TextChanged recalculates the linked
 * quantities of that row, totals the viceprace column against the remaining quantity and enables
 * or disables OK. bOK_Click then writes the grid back into the same DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;


namespace AspeClient.SdileneCtrls.MR.vv
{
    public partial class frmKategPolPolozky : AspeClient.Tools.AspeBaseForm
    {
        #region NESTATICKE ATRIBUTY
        /// <summary>
        /// data table s vybranymi kategoriemi
        /// </summary> 
        private DataTable vybraneKategoriePolozky= new DataTable();
        
        /// <summary>
        /// inteface serveru
        /// </summary>
        AspeServer.Interface.IVarianta iVar;
        
        /// <summary>
        /// data table s hodnotami položek, jejichž vratky se dorovnávají
        /// </summary>
        private DataTable pametMnozstviSparovanePolozky;

        /// <summary>
        /// mnozstvi zbyvajici na zatrideni do kategorii
        /// </summary>
        private decimal mnozstviZbyv = 0;

        /// <summary>
        /// jednotkova cena viceprace
        /// </summary>
        private decimal jednotkovaCenaViceprace = 0;

        /// <summary>
        /// pocet pouzivanych desetinnych mist
        /// </summary>
        private int pocetDesetinnychMist = 2;

        /// <summary>
        /// informace zda je daný dodatek uzavřen
        /// </summary>
        private bool dodatekUzavren = false;

        /// <summary>
        /// promenna pro ulozeni aktualniho textoveho pole
        /// </summary>
        private TextBox editingBox;

        /// <summary>
        /// informace zda uzivatel muze zavrit okno
        /// </summary>
        private bool nepovolZavritForm = false;

        /// <summary>
        /// promenna nesoucí informaci o vzájemném započtení
        /// </summary>
        private bool vzajemnyZapocet = false;

        /// <summary>
        /// kod rozlisujici zda se zatrizuji polozky u dodavek nebo kategorii
        /// </summary>
        private int kodPolDodKategDod = 0;

        /// <summary>
        /// Re-entry guard for tb_TextChanged: it is true only while that handler trims the last
        /// character from the box, so the Text assignment it makes does not run the whole
        /// recalculation again.
        /// </summary>
        private bool preskoc = false;
        #endregion

        #region vlastnosti

        /// <summary>
        /// set informace o vzájemném započtení
        /// </summary>
        public bool _VzajemnyZapocet
        {
            // Only stored; when true, tb_TextChanged leaves the OK button's enabled state alone
            // instead of tying it to the row totals.
            set
            {
                vzajemnyZapocet = value;
            }
        }

        /// <summary>
        /// set dodatek uzavren
        /// </summary>
        public bool _DodatekUzavren
        {
            // Locks the form when true. Setting false later does not re-enable the grid or the
            // buttons.
            set
            {
                dodatekUzavren = value;
                if (dodatekUzavren)
                {
                    // With the grid read-only no editing control appears, so tb_KeyPress and
                    // tb_TextChanged are never attached and the totals cannot change.
                    dataGridView1.ReadOnly = true;
                    bPridatPol.Enabled = false;
                    bOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Doplnění vlastnosti nepovolZavritForm, která dle svého nastavení ovlivňuje možnost zavření zadávacího okna.
        /// </summary>
        public bool _NepovolZavritFormular
        {
            // Closing is guarded twice: OK is disabled here, and frmKategPolPolozky_FormClosing
            // asks before any other close. tb_TextChanged can later set OK's enabled state again
            // from the row totals when vzajemnyZapocet is false.
            set
            {
                nepovolZavritForm = value;
                bOK.Enabled = !nepovolZavritForm;
            }
        }

        /// <summary>
        /// mnozstvi, ktere jeste zbyva zatridit
        /// </summary>
        public decimal _MnozstviZbyvajici
        {
            // Set this after _PocetDesetinnychMist, because it is rounded to that many places. It
            // is also the figure tb_TextChanged subtracts the viceprace total from, and a value
            // above zero blocks the '-' key in tb_KeyPress.
            set
            {
                // For example, 12.345 with 2 places is stored as 12.35, assuming Matika.Round
                // rounds to the given number of places.
                mnozstviZbyv = Matika.Round(value, pocetDesetinnychMist);
                lZbyvajiciMnozstvi.Text = StringResource.LoadString("strZbyvMnozstviKZatrideni") + mnozstviZbyv.ToString();
            }
        }

        /// <summary>
        /// jednotkova cena viceprace
        /// </summary>
        public decimal _JCViceprace
        {
            // This unit price converts between viceprace and meneprace in tb_TextChanged, where it
            // is also used as a divisor, so it must be non-zero before a meneprace, sparovane,
            // nesparovane or total-price cell is edited.
            set
            {
                jednotkovaCenaViceprace = Matika.Round(value, pocetDesetinnychMist);
            }
        }

        /// <summary>
        /// pocet desetinnych mist
        /// </summary>
        public int _PocetDesetinnychMist
        {
            // Set this first: every setter after it, and the input trimming in tb_TextChanged, use
            // this count.
            set
            {
                pocetDesetinnychMist = value;
            }
        }

        /// <summary>
        /// kod rozlisujici zda se zatrizuji polozky u dodavek nebo kategorii
        /// </summary>
        public int _KodPolDodKategDod
        {
            // This code goes into the k_kateg_dod cell of rows added by bPridatPol_Click and into
            // column 7 of every row bOK_Click writes out.
            set
            {
                kodPolDodKategDod = value;
            }
        }
        
        /// <summary>
        /// vybrane kategorie polozky
        /// </summary>
        public DataTable _VybraneKategoriePolozky
        {
            // After OK this returns the same DataTable instance, refilled by bOK_Click.
            get
            {
                return vybraneKategoriePolozky;
            }

            // The setter keeps the caller's reference, so bOK_Click's Clear and refill change the
            // caller's table in place. The table must not be null, and its first 13 columns are
            // read by position.
            set
            {
                vybraneKategoriePolozky = value;

                // An empty table leaves the grid empty and the label as _MnozstviZbyvajici set it.
                if (vybraneKategoriePolozky.Rows.Count > 0)
                {
                    int i = 0;
                    decimal viceprace = 0;

                    // Empty rows are added first and then filled. The fill loop below pairs every
                    // grid row with table row i, so the grid must be empty when this setter runs,
                    // or the table index goes past its last row.
                    foreach (DataRow row in vybraneKategoriePolozky.Rows)
                    {
                        dataGridView1.Rows.Add();
                    }
                    
                    foreach (DataGridViewRow r in dataGridView1.Rows)
                    {
                        r.Cells[0].Value = vybraneKategoriePolozky.Rows[i][0].ToString();
                        r.Cells[1].Value = vybraneKategoriePolozky.Rows[i][1].ToString();
                        r.Cells[2].Value = vybraneKategoriePolozky.Rows[i][2].ToString();
                        r.Cells[3].Value = vybraneKategoriePolozky.Rows[i][3].ToString();
                        r.Cells[4].Value = vybraneKategoriePolozky.Rows[i][4].ToString();
                        // Columns 5 and 9–12 must hold boxed decimals, because they are cast
                        // directly. The JOC column is rounded to 2 places and the quantities to
                        // pocetDesetinnychMist.
                        r.Cells[5].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][5], 2);
                        r.Cells[6].Value = vybraneKategoriePolozky.Rows[i][6].ToString();
                        r.Cells[7].Value = vybraneKategoriePolozky.Rows[i][7].ToString();
                        r.Cells[8].Value = vybraneKategoriePolozky.Rows[i][8].ToString();
                        r.Cells[9].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][9], pocetDesetinnychMist);
                        r.Cells[10].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][10], pocetDesetinnychMist);
                        r.Cells[11].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][11], pocetDesetinnychMist);
                        r.Cells[12].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][12], pocetDesetinnychMist);
                        // Column 13 (celkova_cena) is meneprace × JOC; for example, 3 × 150.50
                        // gives 451.50.
                        r.Cells[13].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][5] * (decimal)vybraneKategoriePolozky.Rows[i][9], 2);
                        // Column 15 (mnozstvi_sparovane_zaklad) becomes sparovane − meneprace, the
                        // part already paired without this row. For example, sparovane 8 and
                        // meneprace 3 give 5. tb_TextChanged later adds the edited meneprace back
                        // onto this base.
                        r.Cells[15].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][11] - (decimal)vybraneKategoriePolozky.Rows[i][9], pocetDesetinnychMist);
                        // Column 14 (mnozstvi_nesparovane_kontrolni) becomes nesparovane +
                        // meneprace, the amount this row could reach at most. For example,
                        // nesparovane 2 and meneprace 3 give 5. tb_TextChanged subtracts the
                        // edited meneprace from it.
                        r.Cells[14].Value = Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][12] + (decimal)vybraneKategoriePolozky.Rows[i][9], pocetDesetinnychMist);
                        // This sums column 10 (viceprace), the same column tb_TextChanged totals,
                        // so the label matches what editing later shows.
                        viceprace += Matika.Round((decimal)vybraneKategoriePolozky.Rows[i][10], pocetDesetinnychMist);
                        i++;
                    }
                    // For example, a remaining quantity of 10 with viceprace rows of 4 and 3 shows
                    // 3. This difference is not rounded, unlike the one in tb_TextChanged.
                    lZbyvajiciMnozstvi.Text = StringResource.LoadString("strZbyvMnozstviKZatrideni") + (mnozstviZbyv - viceprace);
                }
            }
        }

        /// <summary>
        /// pametomnozstvisparovanepolozky
        /// </summary>
        public DataTable _PametMnozstviSparovanePolozky
        {
            // This is only passed through to the picker in bPridatPol_Click; nothing in this form
            // reads its contents.
            get
            {
                return pametMnozstviSparovanePolozky;
            }

            set
            {
                pametMnozstviSparovanePolozky = value;
            }
        }

        #endregion

        #region KONSTRUKTORY

        /// <summary>
        /// The server interface is stored only so it can be handed to the picker form. Grid columns
        /// are created right after InitializeComponent, so they exist before any property setter
        /// fills rows.
        /// </summary>
        public frmKategPolPolozky(AspeServer.Interface.IVarianta IVar)
        {
            iVar = IVar;
            InitializeComponent();
            NactiDataGridView();
        }

        #endregion


        #region METODY
        /// <summary>
        /// Metoda načte obsah datagridu
        /// </summary>
        private void NactiDataGridView()
        {
            // The order of these Columns.Add calls fixes the cell indices 0–15 that the
            // _VybraneKategoriePolozky setter and bOK_Click use by number. Inserting or reordering
            // a column shifts those indices.
            dataGridView1.Columns.Add("OBJmax_cesta_objektu", "Objekt cesta");
            dataGridView1.Columns["OBJmax_cesta_objektu"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["OBJmax_cesta_objektu"].Width = 130;
            dataGridView1.Columns["OBJmax_cesta_objektu"].ReadOnly = true;
            dataGridView1.Columns.Add("OBJmax_cesta_objektu_nazev", "Objekt název");
            dataGridView1.Columns["OBJmax_cesta_objektu_nazev"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["OBJmax_cesta_objektu_nazev"].Width = 130;
            dataGridView1.Columns["OBJmax_cesta_objektu_nazev"].ReadOnly = true;
            dataGridView1.Columns.Add("pol_znacka", "Položka značka");
            dataGridView1.Columns["pol_znacka"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_znacka"].Width = 130;
            dataGridView1.Columns["pol_znacka"].ReadOnly = true;
            dataGridView1.Columns.Add("pol_nazev", "Položka název");
            dataGridView1.Columns["pol_nazev"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_nazev"].Width = 130;
            dataGridView1.Columns["pol_nazev"].ReadOnly = true;
            dataGridView1.Columns.Add("pol_varianta", "Položka varianta");
            dataGridView1.Columns["pol_varianta"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_varianta"].Width = 130;
            dataGridView1.Columns["pol_varianta"].ReadOnly = true;
            dataGridView1.Columns.Add("pol_joc", "Položka JOC");
            dataGridView1.Columns["pol_joc"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_joc"].Width = 130;
            dataGridView1.Columns["pol_joc"].ReadOnly = true;
            dataGridView1.Columns.Add("pol_mj", "Položka MJ");
            dataGridView1.Columns["pol_mj"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_mj"].Width = 130;
            dataGridView1.Columns["pol_mj"].ReadOnly = true;
            // The hidden key columns (7, 8) and check columns (14, 15) carry data for the
            // calculations and for bOK_Click without being shown.
            dataGridView1.Columns.Add("k_kateg_dod", "k_kateg_dod");
            dataGridView1.Columns["k_kateg_dod"].Visible = false;
            dataGridView1.Columns.Add("k_polozka_dod_meneprace", "k_polozka_dod_meneprace");
            dataGridView1.Columns["k_polozka_dod_meneprace"].Visible = false;
            // The five editable quantity and price columns are left writable. They are the same
            // five that dataGridView1_EditingControlShowing hooks for validation.
            dataGridView1.Columns.Add("mnozstvi_meneprace", "množství meněpráce");
            dataGridView1.Columns["mnozstvi_meneprace"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["mnozstvi_meneprace"].Width = 130;
            dataGridView1.Columns.Add("mnozstvi_viceprace", "množství víceprace");
            dataGridView1.Columns["mnozstvi_viceprace"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["mnozstvi_viceprace"].Width = 130;
            dataGridView1.Columns.Add("mnozstvi_sparovane", "Množství sparovane");
            dataGridView1.Columns["mnozstvi_sparovane"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["mnozstvi_sparovane"].Width = 130;
            dataGridView1.Columns.Add("mnozstvi_nesparovane", "Množství ke spárování");
            dataGridView1.Columns["mnozstvi_nesparovane"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_mj"].ReadOnly = true;
            dataGridView1.Columns["mnozstvi_nesparovane"].Width = 130;
            dataGridView1.Columns.Add("celkova_cena", "Celková cena");
            dataGridView1.Columns["celkova_cena"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["celkova_cena"].Width = 130;
            // This column holds the ceiling for the row: nesparovane plus the row's current
            // meneprace. Every recalculation derives nesparovane from it.
            dataGridView1.Columns.Add("mnozstvi_nesparovane_kontrolni", "Množství ke spárování kontrola");
            dataGridView1.Columns["mnozstvi_nesparovane_kontrolni"].Visible = false;
            // This column holds the paired amount without this row's meneprace. Every
            // recalculation derives sparovane from it.
            dataGridView1.Columns.Add("mnozstvi_sparovane_zaklad", "Množství spar zaklad");
            dataGridView1.Columns["mnozstvi_sparovane_zaklad"].Visible = false;
            
        }

        /// <summary>
        /// Opens the picker with the keys of rows already in the grid and appends the rows the user
        /// picks. Existing rows stay untouched.
        /// </summary>
        private void bPridatPol_Click(object sender, EventArgs e)
        {
            List<string> pridanePolozky = new List<string>();
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                // Every existing row must have a non-null key in k_polozka_dod_meneprace here, or
                // ToString throws.
                pridanePolozky.Add(r.Cells["k_polozka_dod_meneprace"].Value.ToString());
            }
            frmKategDodPolozkyVyber frm = new frmKategDodPolozkyVyber(iVar);
            frm._PocetDesetinnychMist = this.pocetDesetinnychMist;
            frm._KodyPridanychMenepraci = pridanePolozky;
            frm._PametMnozstviSparovanePolozky = this.pametMnozstviSparovanePolozky;

            // The picker's grid is loaded only after the three properties above are assigned. Keep
            // that order if more settings are added.
            frm.NactiDataGridView();

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The rows are added empty first. The loop then counts past the original rows and
                // fills only the appended ones.
                int puvodniPocetRadku = dataGridView1.Rows.Count;
                int novyPocetRadku = 0;
                int aktualniRadekNoveho = 0;
                foreach (DataRow row in frm._VybraneMeneprace.Rows)
                {
                    dataGridView1.Rows.Add();
                }
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    // For example, with 3 existing rows and 2 picked, grid rows 0–2 are skipped
                    // and rows 3 and 4 take picked rows 0 and 1.
                    if (puvodniPocetRadku > novyPocetRadku)
                    {
                        novyPocetRadku++;
                    }
                    else
                    {
                        aktualniRadekNoveho = novyPocetRadku - puvodniPocetRadku;
                        r.Cells["OBJmax_cesta_objektu"].Value = frm._VybraneMeneprace.Rows[aktualniRadekNoveho]["OBJmax_cesta_objektu"].ToString();
                        r.Cells["OBJmax_cesta_objektu_nazev"].Value = frm._VybraneMeneprace.Rows[aktualniRadekNoveho]["OBJmax_cesta_objektu_nazev"].ToString();
                        r.Cells["pol_znacka"].Value = frm._VybraneMeneprace.Rows[aktualniRadekNoveho]["pol_znacka"].ToString();
                        r.Cells["pol_nazev"].Value = frm._VybraneMeneprace.Rows[aktualniRadekNoveho]["pol_nazev"].ToString();
                        r.Cells["pol_varianta"].Value = frm._VybraneMeneprace.Rows[aktualniRadekNoveho]["pol_varianta"].ToString();
                        r.Cells["pol_joc"].Value = Matika.Round((decimal)frm._VybraneMeneprace.Rows[aktualniRadekNoveho]["pol_joc"], 2);
                        r.Cells["pol_mj"].Value = frm._VybraneMeneprace.Rows[aktualniRadekNoveho]["pol_mj"].ToString();
                        // New rows get this form's code, while the picker's own k_kateg_dod value
                        // goes into k_polozka_dod_meneprace on the next line.
                        r.Cells["k_kateg_dod"].Value = kodPolDodKategDod;
                        r.Cells["k_polozka_dod_meneprace"].Value = frm._VybraneMeneprace.Rows[aktualniRadekNoveho]["k_kateg_dod"].ToString();
                        // New rows start with zero meneprace, viceprace and total price, so they
                        // do not change the remaining-quantity total until edited.
                        r.Cells["mnozstvi_meneprace"].Value = Matika.Round(0m, pocetDesetinnychMist);
                        r.Cells["mnozstvi_viceprace"].Value = Matika.Round(0m, pocetDesetinnychMist);
                        r.Cells["mnozstvi_sparovane"].Value = Matika.Round((decimal)frm._VybraneMeneprace.Rows[aktualniRadekNoveho]["mnozstvi_sparovane"], pocetDesetinnychMist);
                        // Nesparovane and its hidden ceiling start equal. With meneprace at zero
                        // that matches the rule that the ceiling is nesparovane + meneprace.
                        r.Cells["mnozstvi_nesparovane"].Value = r.Cells["mnozstvi_nesparovane_kontrolni"].Value = Matika.Round((decimal)frm._VybraneMeneprace.Rows[aktualniRadekNoveho]["mnozstvi_nesparovane"], pocetDesetinnychMist);
                        r.Cells["celkova_cena"].Value = Matika.Round(0m, 2);
                        // With meneprace at zero, the base paired amount equals the paired amount
                        // shown.
                        r.Cells["mnozstvi_sparovane_zaklad"].Value = Matika.Round((decimal)r.Cells["mnozstvi_sparovane"].Value, pocetDesetinnychMist);
                        novyPocetRadku++;
                    }
                   
                }

            }
        }

        /// <summary>
        /// bStorno also carries DialogResult.Cancel, so the caller sees Cancel. The close still
        /// goes through frmKategPolPolozky_FormClosing and its question.
        /// </summary>
        private void bStorno_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Rebuilds the output table from the grid. The button's DialogResult.OK is what the caller
        /// sees.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            // This is cleared first so the FormClosing handler does not ask its question when the
            // user confirms with OK.
            nepovolZavritForm = false;
            // The table must already have at least 13 columns in this order, as given through
            // _VybraneKategoriePolozky, because each added row has 13 values.
            vybraneKategoriePolozky.Clear();
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                int mnozstviMenepraceUkol = 0;
                decimal mnozstviViceprace = 0;
                decimal mnozstviMeneprace = 0;
                decimal celkovaCena = 0;
                decimal mnozstviSparovane = 0;
                decimal mnozstviNesparovane = 0;
                // A key that does not parse as an int is written out as 0.
                int.TryParse(r.Cells[8].Value.ToString(), out mnozstviMenepraceUkol);
                // Dots become commas before parsing, so text typed with either separator is read
                // alike under the current culture. A value that fails to parse is written as 0.
                decimal.TryParse(r.Cells[5].Value.ToString().Replace('.', ','), out mnozstviViceprace);
                decimal.TryParse(r.Cells[9].Value.ToString().Replace('.', ','), out mnozstviMeneprace);
                decimal.TryParse(r.Cells[10].Value.ToString().Replace('.', ','), out celkovaCena);
                decimal.TryParse(r.Cells[11].Value.ToString().Replace('.', ','), out mnozstviSparovane);
                decimal.TryParse(r.Cells[12].Value.ToString().Replace('.', ','), out mnozstviNesparovane);


                // Each output row mirrors grid columns 0–12 by position, with column 7 replaced by
                // kodPolDodKategDod and columns 5, 8 and 9–12 stored as parsed numbers rather than
                // cell objects.
                vybraneKategoriePolozky.Rows.Add(new object[] {
                    r.Cells[0].Value,
                    r.Cells[1].Value,
                    r.Cells[2].Value,
                    r.Cells[3].Value,
                    r.Cells[4].Value,
                    mnozstviViceprace,
                    r.Cells[6].Value,
                    kodPolDodKategDod,
                    mnozstviMenepraceUkol,
                    mnozstviMeneprace,
                    celkovaCena,
                    mnozstviSparovane,
                    mnozstviNesparovane });
            }
            this.Close();
        }

        /// <summary>
        /// Hooks key filtering and live recalculation onto the text box of the five numeric columns
        /// only. dataGridView1_CellEndEdit removes the handlers again, so they do not pile up on
        /// the editing control the grid reuses.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dataGridView1.CurrentCell.ColumnIndex < 0)
                return;
            if (dataGridView1.CurrentCell.ColumnIndex == dataGridView1.Columns["mnozstvi_meneprace"].Index || dataGridView1.CurrentCell.ColumnIndex == dataGridView1.Columns["mnozstvi_viceprace"].Index || dataGridView1.CurrentCell.ColumnIndex == dataGridView1.Columns["mnozstvi_sparovane"].Index || dataGridView1.CurrentCell.ColumnIndex == dataGridView1.Columns["celkova_cena"].Index || dataGridView1.CurrentCell.ColumnIndex == dataGridView1.Columns["mnozstvi_nesparovane"].Index)
            {
                TextBox tb = e.Control as TextBox;
                if (tb == null)
                    return;

                // The box is kept so tb_KeyPress can look at its current text and CellEndEdit can
                // detach exactly these handlers.
                editingBox = tb;
                tb.KeyPress += new KeyPressEventHandler(tb_KeyPress);
                tb.TextChanged += new EventHandler(tb_TextChanged);
            }
        }

        /// <summary>
        /// Accepts digits and backspace (character 8). It accepts one decimal separator, either
        /// comma or dot, and one '-' only while the remaining quantity is zero or less. Every other
        /// key is swallowed by marking it handled.
        /// </summary>
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8)
            {
                if(e.KeyChar==',' || e.KeyChar== '.')
                {
                    // A second separator is refused even if it is the other kind; for example,
                    // "1,5" refuses a following '.'.
                    if (editingBox.Text.Contains(",") || editingBox.Text.Contains("."))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        return;
                    }
                }
                if (e.KeyChar == '-')
                {
                    // Handled is set here but the branch below can still return. The '-' therefore
                    // stays blocked when the remaining quantity is positive, even if the text has
                    // no minus yet.
                    if (mnozstviZbyv > 0)
                        e.Handled = true;
                    if (editingBox.Text.Contains("-"))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        return;
                    }
                }
                // This is reached by any non-digit key that is neither an allowed separator nor an
                // allowed minus.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs on every keystroke in a hooked cell. It trims the input, recalculates the edited
        /// row from the new text, rejects values outside the row's limits, then totals viceprace
        /// over all rows to update the label and the OK button.
        /// </summary>
        private void tb_TextChanged(Object sender, EventArgs e)
        {
            if (preskoc == false)
            {
                TextBox box = sender as TextBox;

                // Everything before the first '-' is dropped, so "12-3" becomes "-3". Assigning
                // Text raises this handler again with the trimmed text.
                if (box.Text.Contains("-"))
                    box.Text = box.Text.Substring(box.Text.IndexOf('-'), box.Text.Length - box.Text.IndexOf('-'));

                decimal mnozstviViceprace = 0;
                decimal mnozstviMeneprace = 0;

                bool celk = false;
                // celk marks that the total-price column is the one being edited; it gets a
                // tighter decimal limit below.
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    if (r.Cells["celkova_cena"].IsInEditMode)
                    {
                        celk = true;
                    }
                }
                if (box.Text.Contains(",") || box.Text.Contains("."))
                {
                    if (celk == false)
                    {
                        // Substring includes the separator, so with 2 places ",234" (length 4)
                        // hits the limit of 4 and "1,234" is cut back to "1,23". Only the last
                        // character is removed, with preskoc stopping re-entry.
                        if (box.Text.Contains(",") ? box.Text.Substring(box.Text.IndexOf(',')).Length >= pocetDesetinnychMist + 2 : box.Text.Substring(box.Text.IndexOf('.')).Length >= pocetDesetinnychMist + 2)
                        {
                            preskoc = true;
                            box.Text = box.Text.Substring(0, box.Text.Length - 1);
                            preskoc = false;
                        }
                    }
                    else
                    {
                        // With 2 places the limit here is 3, so "1,23" is cut to "1,2" while the
                        // total price is being edited.
                        if (box.Text.Contains(",") ? box.Text.Substring(box.Text.IndexOf(',')).Length >= pocetDesetinnychMist + 1 : box.Text.Substring(box.Text.IndexOf('.')).Length >= pocetDesetinnychMist + 1)
                        {
                            preskoc = true;
                            box.Text = box.Text.Substring(0, box.Text.Length - 1);
                            preskoc = false;
                        }
                    }
                }
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    // Only filled rows are counted: new rows, rows with no or "-1" object name,
                    // and rows with an empty mark that is not being edited are left out of the
                    // total.
                    if (!r.IsNewRow && r.Cells[1].Value != null && r.Cells[1].Value.ToString() != "-1" && (r.Cells[2].Value != null || r.Cells[2].IsInEditMode))
                    {
                        if (r.Cells["mnozstvi_viceprace"].IsInEditMode)
                        {
                            decimal noveVyuziti = 0;
                            decimal noveMnozstviMeneprace = 0;
                            decimal mnozstviMenepraceKontrola = 0;
                            decimal puvodniMnozstviMeneprace = 0;
                            decimal puvodniMnozstviViceprace = 0;
                            decimal.TryParse(box.Text.Replace('.', ','), out noveVyuziti);
                            decimal.TryParse(r.Cells["mnozstvi_nesparovane"].Value.ToString(), out mnozstviMenepraceKontrola);
                            decimal.TryParse(r.Cells["mnozstvi_meneprace"].Value.ToString(), out puvodniMnozstviMeneprace);
                            decimal.TryParse(r.Cells["mnozstvi_viceprace"].Value.ToString(), out puvodniMnozstviViceprace);
                            // This converts the typed viceprace into meneprace. For example, 3 ×
                            // unit price 100 / JOC 50 gives 6. The JOC cell must hold a non-zero
                            // decimal.
                            noveMnozstviMeneprace = Matika.Round(noveVyuziti * jednotkovaCenaViceprace / (decimal)r.Cells["pol_joc"].Value, pocetDesetinnychMist);
                            // puvodni meneprace + current nesparovane equals the row's ceiling, so
                            // the new meneprace must lie between 0 and that ceiling. For example,
                            // a ceiling of 5 rejects the 6 above.
                            if (noveMnozstviMeneprace > puvodniMnozstviMeneprace + mnozstviMenepraceKontrola || noveMnozstviMeneprace < 0)  //pozor na - 0
                            {
                                if (noveMnozstviMeneprace >= 0)
                                {
                                    MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceVelke"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                                else
                                {
                                    MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceZaporne"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                                // The box is reset to the stored value, which raises this handler
                                // again with a value that passes. The return leaves the total,
                                // label and OK state as they were.
                                box.Text = puvodniMnozstviViceprace.ToString();
                                return;
                            }

                            // All other cells of the row follow from the new meneprace: total =
                            // meneprace × JOC, sparovane = base + meneprace, nesparovane = ceiling
                            // − meneprace.
                            r.Cells["mnozstvi_viceprace"].Value = noveVyuziti;
                            r.Cells["mnozstvi_meneprace"].Value = Matika.Round(noveVyuziti * jednotkovaCenaViceprace / (decimal)r.Cells["pol_joc"].Value, pocetDesetinnychMist);
                            r.Cells["celkova_cena"].Value = Matika.Round((decimal)r.Cells["mnozstvi_meneprace"].Value * (decimal)r.Cells["pol_joc"].Value, 2);
                            r.Cells["mnozstvi_sparovane"].Value = Matika.Round((decimal)r.Cells["mnozstvi_sparovane_zaklad"].Value + (decimal)r.Cells["mnozstvi_meneprace"].Value, pocetDesetinnychMist);
                            r.Cells["mnozstvi_nesparovane"].Value = Matika.Round((decimal)r.Cells["mnozstvi_nesparovane_kontrolni"].Value - (decimal)r.Cells["mnozstvi_meneprace"].Value, pocetDesetinnychMist);
                            // The typed viceprace goes into the running total used for the label.
                            decimal.TryParse(box.Text.Replace('.', ','), out mnozstviViceprace);
                        }
                        else if (r.Cells["mnozstvi_meneprace"].IsInEditMode)
                        {
                            decimal mnozstviMenepraceNove = 0;
                            decimal mnozstviMenepraceKontrola = 0;
                            decimal puvodniMnozstviMeneprace = 0;
                            decimal.TryParse(box.Text.Replace('.', ','), out mnozstviMenepraceNove);
                            decimal.TryParse(r.Cells["mnozstvi_nesparovane"].Value.ToString(), out mnozstviMenepraceKontrola);
                            decimal.TryParse(r.Cells["mnozstvi_meneprace"].Value.ToString(), out puvodniMnozstviMeneprace);
                            // This uses the same 0-to-ceiling check as for viceprace, applied
                            // directly to the typed meneprace.
                            if (mnozstviMenepraceNove > puvodniMnozstviMeneprace + mnozstviMenepraceKontrola || mnozstviMenepraceNove < 0)  //pozor na - 0
                            {
                                if (mnozstviMenepraceNove >= 0)
                                {
                                    MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceVelke"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                                else
                                {
                                    MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceZaporne"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                                box.Text = puvodniMnozstviMeneprace.ToString();
                                return;
                            }
                            r.Cells["mnozstvi_meneprace"].Value = mnozstviMenepraceNove;
                            r.Cells["celkova_cena"].Value = Matika.Round(mnozstviMenepraceNove * (decimal)r.Cells["pol_joc"].Value, 2);
                            // Here the conversion runs the other way: viceprace = meneprace × JOC
                            // / unit price. For example, 6 × 50 / 100 gives 3. The unit price must
                            // be non-zero.
                            r.Cells["mnozstvi_viceprace"].Value = Matika.Round(mnozstviMenepraceNove * (decimal)r.Cells["pol_joc"].Value / jednotkovaCenaViceprace, pocetDesetinnychMist);
                            r.Cells["mnozstvi_sparovane"].Value = Matika.Round((decimal)r.Cells["mnozstvi_sparovane_zaklad"].Value + mnozstviMenepraceNove, pocetDesetinnychMist);
                            r.Cells["mnozstvi_nesparovane"].Value = Matika.Round((decimal)r.Cells["mnozstvi_nesparovane_kontrolni"].Value - mnozstviMenepraceNove, pocetDesetinnychMist);
                            decimal.TryParse(r.Cells["mnozstvi_viceprace"].Value.ToString().Replace('.', ','), out mnozstviViceprace);
                        }
                        else if (r.Cells["mnozstvi_sparovane"].IsInEditMode)
                        {
                            decimal mnozstviSparovaneNove = 0;
                            decimal mnozstviMenepraceNove = 0;
                            decimal mnozstviMenepraceKontrola = 0;
                            decimal puvodniMnozstviMeneprace = 0;
                            decimal puvodniMnozstviSparovane = 0;
                            decimal.TryParse(box.Text.Replace('.', ','), out mnozstviSparovaneNove);
                            decimal.TryParse(r.Cells["mnozstvi_nesparovane"].Value.ToString(), out mnozstviMenepraceKontrola);
                            decimal.TryParse(r.Cells["mnozstvi_meneprace"].Value.ToString(), out puvodniMnozstviMeneprace);
                            decimal.TryParse(r.Cells["mnozstvi_sparovane"].Value.ToString(), out puvodniMnozstviSparovane);
                            // The paired amount typed minus the base gives the meneprace. For
                            // example, 9 typed over a base of 5 means meneprace 4.
                            mnozstviMenepraceNove = Matika.Round(mnozstviSparovaneNove - (decimal)r.Cells["mnozstvi_sparovane_zaklad"].Value, pocetDesetinnychMist);
                            if (mnozstviMenepraceNove > puvodniMnozstviMeneprace + mnozstviMenepraceKontrola || mnozstviMenepraceNove < 0)  //pozor na - 0
                            {
                                if (mnozstviMenepraceNove >= 0)
                                {
                                    MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceVelke"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                                else
                                {
                                    MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceZaporne"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                                box.Text = puvodniMnozstviSparovane.ToString();
                                return;
                            }
                            r.Cells["mnozstvi_sparovane"].Value = mnozstviSparovaneNove;
                            r.Cells["mnozstvi_meneprace"].Value = mnozstviMenepraceNove;
                            r.Cells["celkova_cena"].Value = Matika.Round((decimal)r.Cells["mnozstvi_meneprace"].Value * (decimal)r.Cells["pol_joc"].Value, 2);
                            r.Cells["mnozstvi_viceprace"].Value = Matika.Round((decimal)r.Cells["mnozstvi_meneprace"].Value * (decimal)r.Cells["pol_joc"].Value / jednotkovaCenaViceprace, pocetDesetinnychMist);
                            r.Cells["mnozstvi_nesparovane"].Value = Matika.Round((decimal)r.Cells["mnozstvi_nesparovane_kontrolni"].Value - (decimal)r.Cells["mnozstvi_meneprace"].Value, pocetDesetinnychMist);
                            decimal.TryParse(r.Cells["mnozstvi_viceprace"].Value.ToString().Replace('.', ','), out mnozstviViceprace);
                        }
                        else if (r.Cells["mnozstvi_nesparovane"].IsInEditMode)
                        {
                            decimal mnozstviNesparovaneNove = 0;
                            decimal mnozstviMenepraceNove = 0;
                            decimal puvodniMnozstviNesparovane = 0;
                            decimal puvodniMnozstviMeneprace = 0;
                            decimal.TryParse(box.Text.Replace('.', ','), out mnozstviNesparovaneNove);
                            decimal.TryParse(r.Cells["mnozstvi_nesparovane"].Value.ToString(), out puvodniMnozstviNesparovane);
                            decimal.TryParse(r.Cells["mnozstvi_meneprace"].Value.ToString(), out puvodniMnozstviMeneprace);
                            // The ceiling minus the typed unpaired amount gives the meneprace. For
                            // example, a ceiling of 5 and 2 typed mean meneprace 3.
                            mnozstviMenepraceNove = Matika.Round((decimal)r.Cells["mnozstvi_nesparovane_kontrolni"].Value - mnozstviNesparovaneNove, pocetDesetinnychMist);
                            if (mnozstviMenepraceNove > puvodniMnozstviMeneprace + puvodniMnozstviNesparovane || mnozstviMenepraceNove < 0)  //pozor na - 0
                            {
                                if (mnozstviMenepraceNove >= 0)
                                {
                                    MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceVelke"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                                else
                                {
                                    MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceZaporne"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                                box.Text = puvodniMnozstviNesparovane.ToString();
                                return;
                            }
                            r.Cells["mnozstvi_nesparovane"].Value = mnozstviNesparovaneNove;
                            r.Cells["mnozstvi_meneprace"].Value = mnozstviMenepraceNove;
                            r.Cells["celkova_cena"].Value = Matika.Round((decimal)r.Cells["mnozstvi_meneprace"].Value * (decimal)r.Cells["pol_joc"].Value, 2);
                            r.Cells["mnozstvi_viceprace"].Value = Matika.Round((decimal)r.Cells["mnozstvi_meneprace"].Value * (decimal)r.Cells["pol_joc"].Value / jednotkovaCenaViceprace, pocetDesetinnychMist);
                            r.Cells["mnozstvi_sparovane"].Value = Matika.Round((decimal)r.Cells["mnozstvi_sparovane_zaklad"].Value + (decimal)r.Cells["mnozstvi_meneprace"].Value, pocetDesetinnychMist);
                            decimal.TryParse(r.Cells["mnozstvi_viceprace"].Value.ToString().Replace('.', ','), out mnozstviViceprace);
                        }
                        else if (r.Cells["celkova_cena"].IsInEditMode)
                        {
                            decimal noveCelkovaCena = 0;
                            decimal noveMnozstviMeneprace = 0;
                            decimal puvodniMnozstviNesparovane = 0;
                            decimal puvodniMnozstviMeneprace = 0;
                            decimal puvodniCelkovaCena = 0;
                            decimal.TryParse(box.Text.Replace('.', ','), out noveCelkovaCena);
                            decimal.TryParse(r.Cells["mnozstvi_nesparovane"].Value.ToString(), out puvodniMnozstviNesparovane);
                            decimal.TryParse(r.Cells["mnozstvi_meneprace"].Value.ToString(), out puvodniMnozstviMeneprace);
                            decimal.TryParse(r.Cells["celkova_cena"].Value.ToString(), out puvodniCelkovaCena);
                            // The typed total price divided by JOC gives the meneprace. For
                            // example, 300 / 50 gives 6, which the check below compares with the
                            // ceiling.
                            noveMnozstviMeneprace = Matika.Round(noveCelkovaCena / (decimal)r.Cells["pol_joc"].Value, pocetDesetinnychMist);
                            if (noveMnozstviMeneprace > puvodniMnozstviMeneprace + puvodniMnozstviNesparovane || noveMnozstviMeneprace < 0)  //pozor na - 0
                            {
                                if (noveMnozstviMeneprace >= 0)
                                {
                                    MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceVelke"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                                else
                                {
                                    MessageBox.Show(StringResource.LoadString("strMnozstviMenepraceZaporne"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                                box.Text = puvodniCelkovaCena.ToString();
                                return;
                            }
                            r.Cells["celkova_cena"].Value = noveCelkovaCena;
                            r.Cells["mnozstvi_meneprace"].Value = noveMnozstviMeneprace;
                            r.Cells["mnozstvi_viceprace"].Value = Matika.Round((decimal)r.Cells["mnozstvi_meneprace"].Value * (decimal)r.Cells["pol_joc"].Value / jednotkovaCenaViceprace, pocetDesetinnychMist);
                            r.Cells["mnozstvi_sparovane"].Value = Matika.Round((decimal)r.Cells["mnozstvi_sparovane_zaklad"].Value + (decimal)r.Cells["mnozstvi_meneprace"].Value, pocetDesetinnychMist);
                            r.Cells["mnozstvi_nesparovane"].Value = Matika.Round((decimal)r.Cells["mnozstvi_nesparovane_kontrolni"].Value - (decimal)r.Cells["mnozstvi_meneprace"].Value, pocetDesetinnychMist);
                            decimal.TryParse(r.Cells["mnozstvi_viceprace"].Value.ToString().Replace('.', ','), out mnozstviViceprace);
                        }
                        else
                        {
                            // Rows not being edited still add their stored viceprace to the total.
                            decimal.TryParse(r.Cells["mnozstvi_viceprace"].Value.ToString().Replace('.', ','), out mnozstviViceprace);
                        }

                        // Despite its name, this local adds up viceprace over all counted rows.
                        mnozstviMeneprace += mnozstviViceprace;
                    }
                }
                
                // For example, a remaining quantity of 10 with rows totalling 4 and 6 shows 0.
                lZbyvajiciMnozstvi.Text = (StringResource.LoadString("strZbyvMnozstviKZatrideni") + Matika.Round(mnozstviZbyv-mnozstviMeneprace,pocetDesetinnychMist));
                if (vzajemnyZapocet == false)
                {
                    // OK is enabled only when the viceprace total equals the remaining quantity
                    // exactly or nothing is assigned. For example, totals of 4 + 6 against 10
                    // enable it, and 4 + 5 disable it.
                    if (mnozstviZbyv == mnozstviMeneprace || mnozstviMeneprace == 0)
                    {
                        bOK.Enabled = true;
                    }
                    else bOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This detaches the handlers added in dataGridView1_EditingControlShowing. Delegates built
        /// from the same method and instance compare equal, so these removals match the earlier
        /// additions.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (editingBox != null)
            {
                editingBox.KeyPress -= new KeyPressEventHandler(tb_KeyPress);
                editingBox.TextChanged -= new EventHandler(tb_TextChanged);
                editingBox = null;
            }
        }

        /// <summary>
        /// While closing is disallowed, any close other than OK, including Storno and the window's
        /// close box, asks for confirmation. Answering No cancels the close.
        /// </summary>
        private void frmKategPolPolozky_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (nepovolZavritForm)
            {
                if (MessageBox.Show(StringResource.LoadString("strMnozstviKategNebyloZatrideno"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    e.Cancel = true;
            }
        }
        #endregion
    }
}
