/*
 * Lets the user split one remaining quantity across ZBV groups, with one grid row per group and a
 * quantity for each. The caller fills the input properties and shows the form as a dialog, then
 * reads the results back from `_VybraneKategorie`, `_VybraneKategoriePolozky`,
 * `_PametMnozstviSparovanePolozky` and `_NovyKodPolKategDod`. The constructor builds the grid
 * columns and the result table's schema, so the property setters that touch the grid work only
 * after it. Each edit handler re-sums the quantities of rows that have a real group and refreshes
 * the remaining-quantity label. OK is enabled only when that sum equals the full quantity or is
 * zero. For the group whose code is `kodMeneprace`, a button or a changed quantity opens
 * `frmSkupinyZBVPolozky` to pair items, and the confirmed pairs are written back into the shared
 * tables. Clicking OK rebuilds the selection and runs the group rule checks. A failed check sets a
 * flag that makes FormClosing cancel the close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.MR.vv
{
    public partial class frmSkupinyZBV : AspeBaseForm
    {
        #region privatni promenne

        /// <summary>
        /// Supplies the list of ZBV groups; it is read once, in NactiDataGridView, to fill the
        /// combo's data table.
        /// </summary>
        private ImodulRozpocet iModulRozpocet; //rozhrani modulu rozpoctu
        /// <summary>
        /// Passed on to the item pairing dialog; bOK_Click also uses it to read the rule-check
        /// switch and to run both group rule checks.
        /// </summary>
        private IVarianta iVar; //rozhrani aktualne zobrazene varianty

        /// <summary>
        /// editovany textbox mnozstvi
        /// </summary>
        private TextBox editingBox;

        //seznam vybranych kategorii 
        private DataTable vybraneKategorie = new DataTable();

        //seznam polozek zarazenych do vybrane kategorie 
        private DataTable vybraneKategoriePolozky = new DataTable();

        // pro udrzeni stavu predchozi zvolene skupiny ZBV pri multi editaci
        int puvodniHodnota = -1;

        /// <summary>
        /// Index of the row whose quantity cell is being edited, or -1. CellBeginEdit resets it at
        /// the start of every edit and sets it only for the quantity column. CellEndEdit runs the
        /// paired-items check for this row alone.
        /// </summary>
        int radekEditovanehoMnozstvi = -1;

        //celkove mnozstvi k zatrideni
        decimal mnozstviZbyv;

        /// <summary>
        /// Rounded when set. When it is zero, the Items button refuses to open the pairing dialog;
        /// otherwise it is passed on to that dialog.
        /// </summary>
        decimal jednotkovaCenaViceprace;

        /// <summary>
        /// Data source of the group combo column: Item holds the display text and Value holds the
        /// group code as a string. Its first row is the "not entered" entry, whose Value is "-1".
        /// </summary>
        DataTable dt;

        //pamet sparovanych a nesparovanych mnozstvi polozek meneprace
        private DataTable pametMnozstviSparovanePolozky;

        //kod pro novy radek kategorie dodatku
        private int novyKodPolKategDod;


        //obrana proti zavreni formulare
        private bool nepovolZavritForm;
        /// <summary>
        /// Set when KontrolaSkupiny12 fails in bOK_Click. While either check flag is true,
        /// FormClosing cancels the close that the OK button's DialogResult would otherwise cause.
        /// Storno clears both flags.
        /// </summary>
        private bool nepovolZavritFormHlaska1;
        /// <summary>
        /// Set when KontrolaSkupiny5 fails in bOK_Click; it blocks closing in the same way as the
        /// first check flag.
        /// </summary>
        private bool nepovolZavritFormHlaska2;

        // zobrazeni uzavreneho dodatku
        private bool dodatekUzavren;

        // puvodni hodnota mnozstvi pred editaci
        private object puvHodnotaMnozstvi;

        /// <summary>
        /// Group code that marks the group whose rows may have paired items. Only rows with this
        /// code can open the Items dialog. Changing the group or the quantity of such a row, once
        /// it has pairs, triggers a prompt or the pairing dialog.
        /// </summary>
        private int kodMeneprace = -1;

        /// <summary>
        /// Passed to the pairing dialog and to both group rule checks.
        /// </summary>
        private int kodDodatku = -1;
        /// <summary>
        /// Written into the kodDod column of the rule-check table, and passed as the last argument
        /// of both rule checks.
        /// </summary>
        private int kodPolDod = -1;
        /// <summary>
        /// Selects the rows of the rule-check table that belong to the line being edited; bOK_Click
        /// removes those rows and writes new ones.
        /// </summary>
        private int cisloRadku = -1;

        //data pro kontrolu pravidel skupin
        private DataSet data;
        /// <summary>
        /// Only read: bOK_Click works on a copy of it, so the caller's table keeps its rows.
        /// </summary>
        private DataTable dataZatrideniSkupinyZBV;

        //pocet des. mist pro matematicke operace
        private int pocetDesetinnychMist = 2;

        /// <summary>
        /// Set while tb_TextChanged shortens the text itself, so that the TextChanged event raised
        /// by that assignment skips all checks and does not recurse.
        /// </summary>
        bool preskoc;
        #endregion

        #region Property

        /// <summary>
        /// vstupni parametry
        /// </summary>
        public int _KodDodatku
        {
            set
            {
                // Stored for use by the pairing dialog and the rule checks; no other work happens
                // here.
                kodDodatku = value;
            }
        }

        public int _KodPolDodatku
        {
            set
            {
                // Stored for the rule-check rows and calls in bOK_Click.
                kodPolDod = value;
            }
        }

        public int _KodMeneprace
        {
            set
            {
                // Used as the comparison code wherever a row's group is tested against the
                // paired-items group.
                kodMeneprace = value;
            }
        }

        public int _CisloRadku
        {
            set
            {
                // Used in bOK_Click as the filter value when selecting this line's rows from the
                // rule-check table.
                cisloRadku = value;
            }
        }

        /// <summary>
        /// When true, OK starts disabled and FormClosing refuses to close with an error message.
        /// The edit handlers re-enable OK once the sum is complete, and bOK_Click clears the flag.
        /// </summary>
        public bool _NepovolZavritFormular
        {
            set
            {
                nepovolZavritForm = value;
                // OK is disabled whenever closing is forbidden, so the user must first finish
                // assigning the quantity.
                bOK.Enabled = !nepovolZavritForm;
            }
        }

        /// <summary>
        /// Rounded with the current precision, so `_PocetDesetinnychMist` must be set before this
        /// property for a precision other than 2 to apply. With the default, a value of 7.125 ends
        /// up with two decimals.
        /// </summary>
        public decimal _MnozstviZbyvajici
        {
            set
            {
                mnozstviZbyv = Matika.Round(value, pocetDesetinnychMist);
                    // Shows the full quantity; the `_VybraneKategorie` setter and the edit
                    // handlers later subtract what the rows already hold.
                    lZbyvajiciMnozstvi.Text = StringResource.LoadString("strZbyvMnozstviKZatrideni") +
                    mnozstviZbyv.ToString();


            }
        }

        /// <summary>
        /// Rounded with the current precision, just as the remaining quantity is.
        /// </summary>
        public decimal _JCViceprace
        {
            set
            {
                // A zero here later blocks the Items button with a missing-price error.
                jednotkovaCenaViceprace = Matika.Round(value, pocetDesetinnychMist);
            }
        }

        /// <summary>
        /// uzavreny dodatek - pouze pro cteni
        /// </summary>
        public bool _DodatekUzavren
        {
            // Locks the form for viewing only.
            set
            {
                dodatekUzavren = value;

                // Only true has an effect; setting false afterwards does not re-enable the grid or
                // OK.
                if (dodatekUzavren)
                {
                    dataGridView1.ReadOnly = true;
                    bOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Vstup:
        /// predzadane polozky prehledu kategorii
        /// kodPolDodKategDod,kodKateg,mnozstvi
        /// vystup
        /// kodPolDodKategDod,kodKateg,mnozstvi
        /// </summary>
        public DataTable _VybraneKategorie
        {
            // After OK it holds one row for each grid row with a real group and a non-"0"
            // quantity: code, group code and quantity.
            get
            {
                return vybraneKategorie;
            }
            // The caller's table replaces the one built in the constructor, so it must have three
            // columns in the same order (code, group, decimal quantity); bOK_Click later fills it
            // through the same positional Rows.Add.
            set
            {
                //prava strana
                vybraneKategorie = value;

                // Sum of the rounded input quantities, used to show how much is still unassigned.
                decimal zadanoKTam = 0;

                // An empty input table leaves the grid and the label unchanged.
                if (vybraneKategorie.Rows.Count > 0)
                {
                    foreach (DataRow row in vybraneKategorie.Rows)
                    {
                        // Adds one blank row per input row first; the loop below then fills them
                        // in order.
                        dataGridView1.Rows.Add();
                    }

                    // Index into the input table; it advances only on real rows, so the
                    // placeholder new row never consumes an input row.
                    int p = 0;
                    foreach (DataGridViewRow dr in dataGridView1.Rows)
                    {
                        if (!dr.IsNewRow)
                        {
                            // The code goes into the hidden column 0 as a string.
                            dr.Cells[0].Value = vybraneKategorie.Rows[p][0].ToString();
                            // The group code is stored as a string, because the combo's
                            // ValueMember column holds strings and only matching text shows as the
                            // selected item.
                            dr.Cells[1].Value = vybraneKategorie.Rows[p][1].ToString();
                            // The cast requires the input's third column to hold decimal values;
                            // any other type throws InvalidCastException here.
                            dr.Cells[2].Value = Matika.Round((decimal)vybraneKategorie.Rows[p][2], pocetDesetinnychMist);
                            // Added rounded, so the label matches what the cells show.
                            zadanoKTam = zadanoKTam + Matika.Round((decimal)vybraneKategorie.Rows[p][2], pocetDesetinnychMist);
                            p++;
                        }
                    }

                    // Example: a remaining quantity of 10 with input rows of 4 and 3.5 shows 2.5.
                    // This depends on `_MnozstviZbyvajici` having been set before this property.
                    lZbyvajiciMnozstvi.Text = StringResource.LoadString("strZbyvMnozstviKZatrideni") +
                    (mnozstviZbyv - zadanoKTam);
                }
            }
        }

        /// <summary>
        /// polozky zarazene do kategorii dodatku
        /// </summary>
        public DataTable _VybraneKategoriePolozky
        {
            // After a confirmed pairing dialog, the rows of the affected grid row are replaced and
            // marked with zmena = true.
            get
            {
                return vybraneKategoriePolozky;
            }
            // Replacing the table drops the schema built in NactiDataGridView; the later code uses
            // the caller's columns by name.
            set
            {
                //prava strana
                vybraneKategoriePolozky = value;
            }
        }

        // pamet sparovanych mnozstvi polozek meneprace
        public DataTable _PametMnozstviSparovanePolozky
        {
            // Shared with the pairing dialog and updated in place when pairings are confirmed.
            get
            {
                return pametMnozstviSparovanePolozky;
            }
            // Must be set before any pairing is confirmed, because confirmed rows are looked up
            // and written into this table by k_polozka_dod_meneprace.
            set
            {
                pametMnozstviSparovanePolozky = value;
            }
        }

        // kod pro dalsi novy radek kategorie dodatku
        public int _NovyKodPolKategDod
        {
            // Next temporary code for a new grid row. Each row without a code takes the current
            // value, and then the counter drops by one. Example: starting at -1, two new rows get
            // -1 and -2, and the getter then returns -3.
            get
            {
                return novyKodPolKategDod;
            }
            set
            {
                novyKodPolKategDod = value;
            }
        }

        // pocet desetinnych mist pro matematicke operace
        public int _PocetDesetinnychMist
        {
            // Must be set before `_MnozstviZbyvajici` and `_JCViceprace` are set, because both
            // round at the moment they are set. The value also limits the decimals typed into a
            // quantity cell.
            set
            {
                pocetDesetinnychMist = value;
            }
        }

        public DataSet _Data
        {
            // Passed unchanged to both group rule checks.
            set
            {
                data = value;
            }
        }

        public DataTable _DataZatrideniSkupinyZBV
        {
            // Copied in bOK_Click as the base of the rule-check table.
            set
            {
                dataZatrideniSkupinyZBV = value;
            }
        }

        #endregion
        /// <summary>
        /// The grid is built right here, so properties set after construction can add and fill
        /// rows.
        /// </summary>
        public frmSkupinyZBV(ImodulRozpocet modulRozpocet, IVarianta IVar)
        {
            iModulRozpocet = modulRozpocet;
            iVar = IVar;

            InitializeComponent();
            // Must follow InitializeComponent, because it adds columns to the designer-created
            // grid.
            NactiDataGridView();
        }




        /// <summary>
        /// nacteni sloupcu gridu a seznamu skupin ZBV
        /// </summary>
        private void NactiDataGridView()
        {
            // Placeholder text; `_MnozstviZbyvajici` overwrites it with the real remaining
            // quantity.
            this.lZbyvajiciMnozstvi.Text = StringResource.LoadString("strFrmKatDodZbyva");
            this.bOK.Text = StringResource.LoadString("strFrmKatDodOK");
            this.bStorno.Text = StringResource.LoadString("strFrmKatDodStorno");

            // Saved group column width, written back in FormClosing.
            object width = Konfigurace.VratKonfiguraci("frmSkupinyZBVWidth", true);

            //id ve skupine kategorie dodatku - vazba na data - id radku
            dataGridView1.Columns.Add("kodPolDodKategDod", "kodPolDodKategDod");
            // Column index 0 is hidden and holds the row's code: input rows get the caller's code,
            // new rows get a temporary code from `novyKodPolKategDod`.
            dataGridView1.Columns["kodPolDodKategDod"].Visible = false;


            //skupinky kategorii
            System.Windows.Forms.DataGridViewComboBoxColumn cbkodKategDod =
                           new System.Windows.Forms.DataGridViewComboBoxColumn();

            // The column name is the lookup key used in EditingControlShowing and FormClosing. The
            // column is index 1, which most handlers address by number.
            cbkodKategDod.Name = "Kateg.dod.";
            cbkodKategDod.HeaderText = StringResource.LoadString("strSkupinyPolZBV");

            if (width != null)
            {
                // The unboxing cast needs the stored configuration value to be an int.
                cbkodKategDod.Width = (int)width;
            }
            else
            {
                // With the designer width of 283, the fallback width is 110.
                cbkodKategDod.Width = dataGridView1.Size.Width - 173;
            }
            // Keeps the column visible when the form is shrunk.
            cbkodKategDod.MinimumWidth = 15;


            dt = new DataTable();


            // A fresh style, so the null text set next applies to this column only.
            cbkodKategDod.DefaultCellStyle = new DataGridViewCellStyle();
            // Cells with no value display the "not entered" text, the same as the first combo
            // entry.
            cbkodKategDod.DefaultCellStyle.NullValue = StringResource.LoadString("strKatDodNezadan");

            dt.Columns.Add("Item");
            dt.Columns.Add("Value");

            // Schema of the output table; bOK_Click adds rows to it by position in this column
            // order.
            vybraneKategorie.Columns.Add("kodPolDodKategDod", typeof(int));
            vybraneKategorie.Columns.Add("kodKateg", typeof(int));
            vybraneKategorie.Columns.Add("mnozstvi", typeof(decimal));

            // The "-1" entry stands for no group: every sum loop and bOK_Click skip rows carrying
            // "-1".
            dt.Rows.Add(new object[] { StringResource.LoadString("strKatDodNezadan"), "-1" });

            foreach (DataRow item in iModulRozpocet.VratZaznamySkupinyZBV().Tables[0].Rows)
            {
                // Builds the display text as "znacka - nazev", with a null part becoming empty: a
                // null znacka and a nazev of "X" give " - X".
                string cizi1VRamciZnacky = (item["znacka"] == DBNull.Value ? "" : item["znacka"].ToString().Trim()) + " - " + (item["nazev"] == DBNull.Value ? ""
                    : item["nazev"].ToString().Trim());

                // Stores the code as a string, matching the string values the grid cells hold.
                dt.Rows.Add(new object[] { cizi1VRamciZnacky, item["kod"].ToString() });
            }


            // Flat style on a combo column keeps the drop-down visible in cells that are not being
            // edited.
            cbkodKategDod.FlatStyle = FlatStyle.Flat;

            cbkodKategDod.DisplayMember = "Item";
            cbkodKategDod.ValueMember = "Value";

            dataGridView1.Columns.Add(cbkodKategDod);

            //sloupec vztazenej na cb skupina kategorie dodatku
            cbkodKategDod.DataSource = dt;

            //sloupec s mnozstvim polozek
            dataGridView1.Columns.Add("mnozstvi", StringResource.LoadString("strFrmSkupZBVDodMnozstvi"));

            dataGridView1.Columns["mnozstvi"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The quantity column takes up whatever width the other columns leave.
            dataGridView1.Columns["mnozstvi"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            dataGridView1.Columns["mnozstvi"].MinimumWidth = 15;

            //tlacitkovy sloupec polozek
            DataGridViewButtonColumn cbPolozky = new DataGridViewButtonColumn();
            // Column index 3 holds a button; CellContentClick reacts only to clicks in this column
            // index.
            cbPolozky.HeaderText = StringResource.LoadString("strSkupZBVPolozky");
            cbPolozky.Text = StringResource.LoadString("strSkupZBVPolozky");

            // Every button shows the column's text instead of a cell value.
            cbPolozky.UseColumnTextForButtonValue = true;
            cbPolozky.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            cbPolozky.FlatStyle = FlatStyle.Standard;
            cbPolozky.CellTemplate.Style.BackColor = Color.Honeydew;

            dataGridView1.Columns.Add(cbPolozky);


            #region struktura tabulky vybranych polozek

            //vybrane vstupni polozky na dodatku
            if (vybraneKategoriePolozky.Columns.Count == 0)
            {
                // The table created by the field initializer has no columns, so at construction
                // this block always builds the schema.
                vybraneKategoriePolozky = new DataTable();
                vybraneKategoriePolozky.Columns.Add("OBJmax_cesta_objektu", typeof(string));
                vybraneKategoriePolozky.Columns.Add("OBJmax_cesta_objektu_nazev", typeof(string));
                vybraneKategoriePolozky.Columns.Add("pol_znacka", typeof(string));
                vybraneKategoriePolozky.Columns.Add("pol_nazev", typeof(string));
                vybraneKategoriePolozky.Columns.Add("pol_varianta", typeof(string));
                vybraneKategoriePolozky.Columns.Add("pol_joc", typeof(decimal));
                vybraneKategoriePolozky.Columns.Add("pol_mj", typeof(string));

                // vazba na kategorii dod
                vybraneKategoriePolozky.Columns.Add("k_kateg_dod", typeof(int));

                // vazba na polozku dodatku meneprace
                vybraneKategoriePolozky.Columns.Add("k_polozka_dod_meneprace", typeof(int));

                // Quantities copied to and from the pairing dialog.
                vybraneKategoriePolozky.Columns.Add("mnozstvi_meneprace", typeof(decimal));
                vybraneKategoriePolozky.Columns.Add("mnozstvi_viceprace", typeof(decimal));

                vybraneKategoriePolozky.Columns.Add("mnozstvi_sparovane", typeof(decimal));
                vybraneKategoriePolozky.Columns.Add("mnozstvi_nesparovane", typeof(decimal));
                // Marks rows rewritten from a confirmed pairing dialog.
                vybraneKategoriePolozky.Columns.Add("zmena", typeof(bool));
            }

            #endregion

            //nezadane mnozstvi - default 0
            foreach (DataGridViewRow dr in dataGridView1.Rows)
            {
                // Rows present at this point get 0 where the quantity is empty; CellEndEdit
                // applies the same default to rows added later.
                if (dr.Cells[2].Value == null)
                {
                    dr.Cells[2].Value = 0;
                }
            }
        }


        /// <summary>
        /// The button's DialogResult is Cancel. Clearing both check flags means only
        /// `nepovolZavritForm` can still stop the close.
        /// </summary>
        private void bStorno_Click(object sender, EventArgs e)
        {
            //vse kvuli uzav. dodatku
            this.nepovolZavritFormHlaska1 = this.nepovolZavritFormHlaska2 = false;

            this.Close();

        }


        /// <summary>
        /// napojeni udalosti na editacni prvky gridu
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Guards against a current cell outside the columns before the index comparisons
            // below.
            if (dataGridView1.CurrentCell.ColumnIndex < 0)
                return;

            // mnozstvi - obsluha eventu vyplneni do textboxu 
            if (dataGridView1.CurrentCell.ColumnIndex == dataGridView1.Columns["mnozstvi"].Index)
            {

                // Kept in `editingBox` so that tb_KeyPress can inspect the current text;
                // CellEndEdit detaches both handlers through this reference.
                TextBox tb = dataGridView1.EditingControl as TextBox;
                if (tb == null)
                {
                    return;
                }

                // Only set while a quantity cell is being edited; CellEndEdit sets it back to
                // null.
                editingBox = tb;
                // event pro rizeni zadavani pouze cislovych hodnot do TB
                tb.KeyPress += new KeyPressEventHandler(tb_KeyPress);

                // vstup na posuzovani zadaneho souctu mnozstvi na dane polozce
                tb.TextChanged += new EventHandler(tb_TextChanged);
            }

            // skupiny kategorii
            if (dataGridView1.CurrentCell.ColumnIndex == dataGridView1.Columns["Kateg.dod."].Index)
            {
                ComboBox cb = dataGridView1.EditingControl as ComboBox;

                if (cb == null)
                    return;

                // Removing before adding leaves at most one subscription on the reused combo
                // editing control.
                cb.SelectedIndexChanged -= new EventHandler(cb_SelectedIndexChanged);
                cb.SelectedIndexChanged += new
                                           EventHandler(cb_SelectedIndexChanged);
            }
        }


        /// <summary>
        /// zmena skupiny v comboboxu - skupina jiz zadana na jinem radku se nesmi vybrat znovu
        /// </summary>        
        private void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewColumn cbGrid = dataGridView1.Columns["kateg.dod."];

            // Scans every row's committed group. If the newly chosen item equals one of them, the
            // combo is reset to the first "not entered" entry. Example: rows with groups 3 and 5
            // exist and 5 is picked on a third row, so the combo jumps back to "not entered".
            foreach (DataGridViewRow dr in dataGridView1.Rows)
            {
                if (dr.Cells[1].Value != null && ((ComboBox)(dataGridView1.EditingControl)).SelectedItem != null)
                {
                    if (((DataRowView)(((ComboBox)(dataGridView1.EditingControl)).SelectedItem)).Row.ItemArray[1].ToString() == dr.Cells[1].Value.ToString())
                    {
                        ComboBox cb = dataGridView1.EditingControl as ComboBox;
                        // Detached while SelectedIndex is changed from code, so this handler does
                        // not run again inside itself.
                        cb.SelectedIndexChanged -= new EventHandler(cb_SelectedIndexChanged);
                        cb.SelectedIndex = 0;
                        cb.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
                    }
                }
            }

            // The same running sum that the other handlers use to drive the label and the OK
            // button.
            decimal zadanoKDanymRadku = 0, soucetZadanychMnozstvi = 0;

            foreach (DataGridViewRow dr in dataGridView1.Rows)
            {

                if (!dr.IsNewRow)
                {
                    // Counts rows that have a committed group and the row whose group is being
                    // edited right now.
                    if (dr.Cells[1].Value != null || dr.Cells[1].IsInEditMode)
                    {
                        if (dr.Cells[2].Value != null && ((ComboBox)(dataGridView1.EditingControl)).SelectedItem != null)
                        {
                            // nezadana skupina se do souctu nepocita
                            if (puvodniHodnota != kodMeneprace && (dr.Cells[1].IsInEditMode ?
                                (((DataRowView)(((ComboBox)(dataGridView1.EditingControl)).SelectedItem)).Row.ItemArray[1].ToString() == "-1")
                                        : dr.Cells[1].Value.ToString() == "-1"))
                            {
                                // Writes the "-1" of the current choice into the cell being
                                // edited, so the row reads as having no group.
                                if (dr.Cells[1].IsInEditMode)
                                    dr.Cells[1].Value = "-1";

                                continue;
                            }

                            int kodPolDodKategDod = 0;

                            // A row with no code yet keeps 0 here, so the paired-items lookup
                            // below finds no rows for it.
                            if (dataGridView1[0, dr.Index].Value != null)
                                int.TryParse(dataGridView1[0, dr.Index].Value.ToString(), out kodPolDodKategDod);



                            #region kontrola sparovanych polozek meneprace

                            // zmena skupiny meneprace, ktera ma sparovane polozky
                            if (dr.Cells[1].IsInEditMode && puvodniHodnota.ToString()
                                    != ((ComboBox)(dataGridView1.EditingControl)).SelectedValue.ToString()
                                 && puvodniHodnota == kodMeneprace
                                 && vybraneKategoriePolozky != null
                                 && vybraneKategoriePolozky.Select("k_kateg_dod = " + kodPolDodKategDod.ToString()).Length > 0)
                            {
                                // Yes deletes this row's paired items. No restores the previous
                                // group in the combo, with the handler detached so that the
                                // restore does not prompt again.
                                if (MessageBox.Show(StringResource.LoadString("strSkupZBVSparovanaSPolMeneprace"), "Aspe",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    // odstraneni sparovanych polozek radku
                                    DataRow[] drsZmena = vybraneKategoriePolozky.Select("k_kateg_dod = " + kodPolDodKategDod.ToString());

                                    foreach (DataRow rowZmena in drsZmena)
                                    {
                                        vybraneKategoriePolozky.Rows.Remove(rowZmena);
                                    }
                                }
                                else
                                {
                                    // navraceni puvodni hodnoty
                                    ComboBox cb = dataGridView1.EditingControl as ComboBox;
                                    cb.SelectedIndexChanged -= new EventHandler(cb_SelectedIndexChanged);
                                    cb.SelectedValue = puvodniHodnota.ToString();
                                    cb.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
                                }
                            }

                            #endregion



                            // Swaps a dot for a comma before parsing with the current culture, so
                            // that "1.5" and "1,5" give the same number where comma is the decimal
                            // separator. Text that still fails to parse counts as 0.
                            decimal.TryParse(dr.Cells[2].Value.ToString().Replace('.', ','), out zadanoKDanymRadku);

                            // novy radek dostane novy docasny kod
                            if (dr.Cells[0].Value == null)
                            {
                                // Gives a row without a code the next temporary code; a later OK
                                // returns it as the row's code.
                                dr.Cells[0].Value = novyKodPolKategDod;
                                novyKodPolKategDod--;
                            }

                            // Records the code just chosen as the previous group, so that the next
                            // change on this row compares against it.
                            if (dr.Cells[1].IsInEditMode)
                                int.TryParse(((DataRowView)(((ComboBox)(dataGridView1.EditingControl)).SelectedItem)).Row.ItemArray[1].ToString(), out puvodniHodnota);



                            soucetZadanychMnozstvi = soucetZadanychMnozstvi + zadanoKDanymRadku;
                        }
                    }
                }
            }

            // Example: a quantity of 10 with rows of 6 and 3 shows 1 remaining.
            lZbyvajiciMnozstvi.Text = StringResource.LoadString("strZbyvMnozstviKZatrideni") +
            Matika.Round((mnozstviZbyv - soucetZadanychMnozstvi), pocetDesetinnychMist);

            //dosazeno vse
            if (mnozstviZbyv == soucetZadanychMnozstvi || soucetZadanychMnozstvi == 0)
            {
                this.bOK.Enabled = true;
            }
            else
            {
                this.bOK.Enabled = false;
            }
        }
        /// <summary>
        /// Filters keys in the quantity editor. It accepts digits and backspace (char 8), one
        /// decimal separator in either form, and one minus sign. Example: after "1,5", typing "."
        /// is rejected, because either separator counts as the one allowed.
        /// </summary>
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Digits and backspace skip every check below and always pass.
            if (
                   (!Char.IsNumber(e.KeyChar))
                 && (e.KeyChar != (char)8)

                 )
            {


                {// prepinac na tecku i carku
                    if (e.KeyChar == ',' || e.KeyChar == '.')
                    {
                        if (!(editingBox.Text.Contains(",")
                           || (editingBox.Text.Contains("."))))
                        {
                            //znak povolen
                        }
                        else
                        {
                            // Setting Handled drops the key, so the text box never receives it.
                            e.Handled = true;
                        }
                    }
                        // test -

                    else if (e.KeyChar == '-')
                    {
                        if (!(editingBox.Text.Contains("-")))
                        {
                            //znak povolen
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
            }
        }


        /// <summary>
        /// Runs on every change of the quantity editor's text. It normalises the text, caps its
        /// decimals and then re-sums all rows, using the live text for the row being edited.
        /// </summary>
        private void tb_TextChanged(object sender, System.EventArgs e)
        {
            if (!preskoc)
            {
                TextBox tb = sender as TextBox;

                //text zacina od znaku minus
                if (tb.Text.Contains("-"))
                {
                    // Drops everything before the first minus sign, so "12-3" becomes "-3".
                    tb.Text = tb.Text.Substring(tb.Text.IndexOf('-'), tb.Text.Length - tb.Text.IndexOf('-'));
                }

                #region kontrola na pocet desetinnych mist na editboxu

                decimal cisloPvTb = 0;


                // pro posuzovani multiparovani 
                decimal zadanoKDanymRadku = 0, soucetZadanychMnozstvi = 0;


                // maximálně X desetinnych mist
                if (tb.Text.Contains(",") || (tb.Text.Contains(".")))
                {
                    // The substring from the separator includes the separator itself, so with 2
                    // places a length of 4 or more means three decimals. "1,234" becomes "1,23";
                    // one character is removed per change.
                    if ((tb.Text.Contains(",") ?
                       tb.Text.Substring(tb.Text.IndexOf(',')).Length
                       : tb.Text.Substring(tb.Text.IndexOf('.')).Length) >= pocetDesetinnychMist + 2)
                    {
                        // Guards the assignment below, because setting Text raises TextChanged
                        // again.
                        preskoc = true;
                        tb.Text =
                            tb.Text.Substring(0, tb.Text.Length - 1);
                        preskoc = false;
                    }
                }

                #endregion

                #region kontrola souctu zadanych mnozstvi


                // Sums rows that have a real group; the row being edited contributes its
                // uncommitted editor text.
                foreach (DataGridViewRow dr in dataGridView1.Rows)
                {
                    if (!dr.IsNewRow)
                    {
                        if (dr.Cells[1].Value != null && dr.Cells[1].Value.ToString() != "-1")
                        {
                            if (dr.Cells[2].Value != null || dr.Cells[2].IsInEditMode)
                            {
                                if (dr.Cells[2].IsInEditMode)
                                {
                                    // The cell value is not committed while editing, so the editor
                                    // text is what the user currently sees.
                                    decimal.TryParse(tb.Text.Replace('.', ','), out zadanoKDanymRadku);
                                }
                                else
                                {
                                    decimal.TryParse(dr.Cells[2].Value.ToString().Replace('.', ','), out zadanoKDanymRadku);
                                }
                                // novy radek dostane novy docasny kod
                                if (dr.Cells[0].Value == null)
                                {
                                    // Gives a row without a code the next temporary code, the same
                                    // way the other sum loops do.
                                    dr.Cells[0].Value = novyKodPolKategDod;
                                    novyKodPolKategDod--;
                                }

                                soucetZadanychMnozstvi = soucetZadanychMnozstvi + zadanoKDanymRadku;
                            }
                        }
                    }
                }

                // Refreshes the label on every keystroke, for example 10 minus rows of 6 and 2.5
                // shows 1.5.
                lZbyvajiciMnozstvi.Text = StringResource.LoadString("strZbyvMnozstviKZatrideni") +
                Matika.Round((mnozstviZbyv - soucetZadanychMnozstvi), pocetDesetinnychMist);

                //dosazeno vse
                if (mnozstviZbyv == soucetZadanychMnozstvi || soucetZadanychMnozstvi == 0)
                {
                    this.bOK.Enabled = true;
                }
                else
                {
                    this.bOK.Enabled = false;
                }

                #endregion
            }
        }

        /// <summary>
        /// Finishes a cell edit. It detaches the editor handlers, defaults empty quantities to 0
        /// and re-sums the rows. For a changed quantity on a paired-items row, it opens the pairing
        /// dialog with the new quantity.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (editingBox != null)
            {
                // Detaching here stops the reused text box from running these handlers during
                // later edits of other columns.
                editingBox.KeyPress -= new KeyPressEventHandler(tb_KeyPress);
                editingBox.TextChanged -= new System.EventHandler(tb_TextChanged);

                editingBox = null;
            }

            // Counts every row, including the placeholder new row, so that it matches the row
            // index saved by CellBeginEdit.
            int indexDG = -1;

            decimal zadanoKDanymRadku = 0, soucetZadanychMnozstvi = 0;

            //prochazeni vsech radku
            foreach (DataGridViewRow dr in dataGridView1.Rows)
            {
                indexDG++;

                //podminka proti null - nastaveny default na 0
                if (dr.Cells[2].Value == null)
                {
                    dr.Cells[2].Value = 0;
                }

                if (!dr.IsNewRow)
                {
                    // Rows without a real group neither count nor get a code.
                    if (dr.Cells[1].Value != null && dr.Cells[1].Value.ToString() != "-1")
                    {
                        decimal.TryParse(dr.Cells[2].Value.ToString().Replace('.', ','), out zadanoKDanymRadku);

                        // novy radek dostane novy docasny kod
                        if (dr.Cells[0].Value == null)
                        {
                            dr.Cells[0].Value = novyKodPolKategDod;
                            novyKodPolKategDod--;
                        }

                        // The paired-items check runs only for the row whose quantity edit has
                        // just ended.
                        if (indexDG == radekEditovanehoMnozstvi)
                        {
                            #region kontrola sparovanych polozek meneprace


                            int kodPolDodKategDod = 0;

                            // Here e.RowIndex is the same row as `indexDG`.
                            if (dataGridView1[0, e.RowIndex].Value != null)
                                int.TryParse(dataGridView1[0, e.RowIndex].Value.ToString(), out kodPolDodKategDod);

                            // zmenene mnozstvi skupiny meneprace se sparovanymi polozkami
                            if ((puvHodnotaMnozstvi == null || dr.Cells[2].Value.ToString() != puvHodnotaMnozstvi.ToString())
                                && dr.Cells[1].Value.ToString().Trim() == kodMeneprace.ToString().Trim()
                                && vybraneKategoriePolozky != null
                                && vybraneKategoriePolozky.Select("k_kateg_dod = " + kodPolDodKategDod.ToString()).Length > 0)
                            {
                                // Leaves early, without updating the label or the OK state.
                                if (dataGridView1[0, e.RowIndex].Value == null || dataGridView1[2, e.RowIndex].Value == null)
                                    return;

                                decimal mnozstviZbyvajici = 0;
                                // The new quantity becomes the amount the dialog must fully
                                // assign.
                                decimal.TryParse(dataGridView1[2, e.RowIndex].Value.ToString().Replace('.', ','), out mnozstviZbyvajici);

                                frmSkupinyZBVPolozky frmSC = new frmSkupinyZBVPolozky(iVar);

                                frmSC._KodDodatku = kodDodatku;
                                frmSC._DodatekUzavren = dodatekUzavren;
                                frmSC._PocetDesetinnychMist = pocetDesetinnychMist;
                                frmSC._MnozstviZbyvajici = mnozstviZbyvajici;
                                frmSC._JCViceprace = jednotkovaCenaViceprace;
                                // Locks the dialog so it can only close once the new quantity is
                                // fully paired.
                                frmSC._NepovolZavritFormular = true;
                                frmSC._PametMnozstviSparovanePolozky = pametMnozstviSparovanePolozky;

                                // The dialog receives a copy of this row's pairs, so cancelling
                                // leaves `vybraneKategoriePolozky` untouched.
                                System.Data.DataTable vybraneKategoriePolozkyInside = new System.Data.DataTable();
                                vybraneKategoriePolozkyInside.Columns.Add("OBJmax_cesta_objektu", typeof(string));
                                vybraneKategoriePolozkyInside.Columns.Add("OBJmax_cesta_objektu_nazev", typeof(string));
                                vybraneKategoriePolozkyInside.Columns.Add("pol_znacka", typeof(string));
                                vybraneKategoriePolozkyInside.Columns.Add("pol_nazev", typeof(string));
                                vybraneKategoriePolozkyInside.Columns.Add("pol_varianta", typeof(string));
                                vybraneKategoriePolozkyInside.Columns.Add("pol_joc", typeof(decimal));
                                vybraneKategoriePolozkyInside.Columns.Add("pol_mj", typeof(string));

                                // vazba na kategorii dod
                                vybraneKategoriePolozkyInside.Columns.Add("k_kateg_dod", typeof(int));

                                // vazba na polozku dodatku meneprace
                                vybraneKategoriePolozkyInside.Columns.Add("k_polozka_dod_meneprace", typeof(int));

                                vybraneKategoriePolozkyInside.Columns.Add("mnozstvi_meneprace", typeof(decimal));
                                vybraneKategoriePolozkyInside.Columns.Add("mnozstvi_viceprace", typeof(decimal));
                                vybraneKategoriePolozkyInside.Columns.Add("mnozstvi_sparovane", typeof(decimal));
                                vybraneKategoriePolozkyInside.Columns.Add("mnozstvi_nesparovane", typeof(decimal));

                                frmSC._KodPolDodKategDod = kodPolDodKategDod;

                                #region struktura tabulky vybranych polozek

                                //vybrane vstupni polozky na dodatku
                                if (vybraneKategoriePolozky.Columns.Count == 0)
                                {
                                    vybraneKategoriePolozky = new DataTable();
                                    vybraneKategoriePolozky.Columns.Add("OBJmax_cesta_objektu", typeof(string));
                                    vybraneKategoriePolozky.Columns.Add("OBJmax_cesta_objektu_nazev", typeof(string));
                                    vybraneKategoriePolozky.Columns.Add("pol_znacka", typeof(string));
                                    vybraneKategoriePolozky.Columns.Add("pol_nazev", typeof(string));
                                    vybraneKategoriePolozky.Columns.Add("pol_varianta", typeof(string));
                                    vybraneKategoriePolozky.Columns.Add("pol_joc", typeof(decimal));
                                    vybraneKategoriePolozky.Columns.Add("pol_mj", typeof(string));

                                    // vazba na kategorii dod
                                    vybraneKategoriePolozky.Columns.Add("k_kateg_dod", typeof(int));

                                    // vazba na polozku dodatku meneprace
                                    vybraneKategoriePolozky.Columns.Add("k_polozka_dod_meneprace", typeof(int));

                                    vybraneKategoriePolozky.Columns.Add("mnozstvi_meneprace", typeof(decimal));
                                    vybraneKategoriePolozky.Columns.Add("mnozstvi_viceprace", typeof(decimal));

                                    vybraneKategoriePolozky.Columns.Add("mnozstvi_sparovane", typeof(decimal));
                                    vybraneKategoriePolozky.Columns.Add("mnozstvi_nesparovane", typeof(decimal));
                                    vybraneKategoriePolozky.Columns.Add("zmena", typeof(bool));
                                }

                                #endregion


                                // polozky sparovane s danym radkem
                                DataRow[] drs = vybraneKategoriePolozky.Select("k_kateg_dod = " + kodPolDodKategDod.ToString());


                                foreach (DataRow rowVp in drs)
                                {
                                    int kodPolDodMnp = 0;
                                    decimal pol_joc = 0;
                                    decimal mnozstviMeneprace = 0;
                                    decimal mnozstviViceprace2 = 0;
                                    decimal mnozstviSparovane = 0;
                                    decimal mnozstviNesparovane = 0;

                                    // TryParse on ToString turns DBNull into 0 instead of
                                    // throwing.
                                    int.TryParse(rowVp["k_polozka_dod_meneprace"].ToString(), out kodPolDodMnp);

                                    decimal.TryParse(rowVp["pol_joc"].ToString(), out pol_joc);
                                    decimal.TryParse(rowVp["mnozstvi_meneprace"].ToString(), out mnozstviMeneprace);
                                    decimal.TryParse(rowVp["mnozstvi_viceprace"].ToString(), out mnozstviViceprace2);
                                    decimal.TryParse(rowVp["mnozstvi_sparovane"].ToString(), out mnozstviSparovane);
                                    decimal.TryParse(rowVp["mnozstvi_nesparovane"].ToString(), out mnozstviNesparovane);

                                    DataRow newRowVybraneKategoriePolzky = vybraneKategoriePolozkyInside.NewRow();
                                    newRowVybraneKategoriePolzky["OBJmax_cesta_objektu"] = rowVp["OBJmax_cesta_objektu"].ToString();
                                    newRowVybraneKategoriePolzky["OBJmax_cesta_objektu_nazev"] = rowVp["OBJmax_cesta_objektu_nazev"].ToString();
                                    newRowVybraneKategoriePolzky["pol_znacka"] = rowVp["pol_znacka"].ToString();
                                    newRowVybraneKategoriePolzky["pol_nazev"] = rowVp["pol_nazev"].ToString();
                                    newRowVybraneKategoriePolzky["pol_varianta"] = rowVp["pol_varianta"].ToString();
                                    newRowVybraneKategoriePolzky["pol_joc"] = pol_joc;
                                    newRowVybraneKategoriePolzky["pol_mj"] = rowVp["pol_mj"].ToString();

                                    // vazba na kategorii dod
                                    newRowVybraneKategoriePolzky["k_kateg_dod"] = kodPolDodKategDod;

                                    // vazba na polozku dodatku meneprace
                                    newRowVybraneKategoriePolzky["k_polozka_dod_meneprace"] = kodPolDodMnp;

                                    newRowVybraneKategoriePolzky["mnozstvi_meneprace"] = mnozstviMeneprace;
                                    newRowVybraneKategoriePolzky["mnozstvi_viceprace"] = mnozstviViceprace2;
                                    newRowVybraneKategoriePolzky["mnozstvi_sparovane"] = mnozstviSparovane;
                                    newRowVybraneKategoriePolzky["mnozstvi_nesparovane"] = mnozstviNesparovane;

                                    vybraneKategoriePolozkyInside.Rows.Add(newRowVybraneKategoriePolzky);
                                }

                                frmSC._VybraneKategoriePolozky = vybraneKategoriePolozkyInside;

                                // On OK the dialog's rows replace this grid row's pairs. If the
                                // dialog returns no rows, the existing pairs are kept.
                                if (frmSC.ShowDialog() == DialogResult.OK)
                                {
                                    if (frmSC._VybraneKategoriePolozky.Rows.Count > 0)
                                    {
                                        // odstraneni puvodnich polozek radku
                                        if (vybraneKategoriePolozky != null)
                                        {
                                            // The old pairs of this grid row are removed before
                                            // the new ones are added, so no row is left twice.
                                            DataRow[] drsTmp = vybraneKategoriePolozky.Select("k_kateg_dod = " + kodPolDodKategDod.ToString());

                                            foreach (DataRow row in drsTmp)
                                            {
                                                vybraneKategoriePolozky.Rows.Remove(row);
                                            }
                                        }

                                        #region zapis oprav do PametSparCelkem

                                        foreach (DataRow rowVp in frmSC._VybraneKategoriePolozky.Rows)
                                        {
                                            int kodPolDodMnp = 0;
                                            decimal pol_joc = 0;
                                            decimal mnozstviMeneprace = 0;
                                            decimal mnozstviViceprace2 = 0;
                                            decimal mnozstviSparovane = 0;
                                            decimal mnozstviNesparovane = 0;

                                            int.TryParse(rowVp["k_polozka_dod_meneprace"].ToString(), out kodPolDodMnp);

                                            decimal.TryParse(rowVp["pol_joc"].ToString(), out pol_joc);
                                            decimal.TryParse(rowVp["mnozstvi_meneprace"].ToString(), out mnozstviMeneprace);
                                            decimal.TryParse(rowVp["mnozstvi_viceprace"].ToString(), out mnozstviViceprace2);
                                            decimal.TryParse(rowVp["mnozstvi_sparovane"].ToString(), out mnozstviSparovane);
                                            decimal.TryParse(rowVp["mnozstvi_nesparovane"].ToString(), out mnozstviNesparovane);

                                            // naplneni tabulky 
                                            DataRow newRowVybraneKategoriePolzky = vybraneKategoriePolozky.NewRow();
                                            newRowVybraneKategoriePolzky["OBJmax_cesta_objektu"] = rowVp["OBJmax_cesta_objektu"].ToString();
                                            newRowVybraneKategoriePolzky["OBJmax_cesta_objektu_nazev"] = rowVp["OBJmax_cesta_objektu_nazev"].ToString();
                                            newRowVybraneKategoriePolzky["pol_znacka"] = rowVp["pol_znacka"].ToString();
                                            newRowVybraneKategoriePolzky["pol_nazev"] = rowVp["pol_nazev"].ToString();
                                            newRowVybraneKategoriePolzky["pol_varianta"] = rowVp["pol_varianta"].ToString();
                                            newRowVybraneKategoriePolzky["pol_joc"] = pol_joc;
                                            newRowVybraneKategoriePolzky["pol_mj"] = rowVp["pol_mj"].ToString();

                                            // vazba na kategorii dod
                                            newRowVybraneKategoriePolzky["k_kateg_dod"] = kodPolDodKategDod;

                                            // vazba na polozku dodatku meneprace
                                            newRowVybraneKategoriePolzky["k_polozka_dod_meneprace"] = kodPolDodMnp;

                                            newRowVybraneKategoriePolzky["mnozstvi_meneprace"] = mnozstviMeneprace;
                                            newRowVybraneKategoriePolzky["mnozstvi_viceprace"] = mnozstviViceprace2;
                                            newRowVybraneKategoriePolzky["mnozstvi_sparovane"] = mnozstviSparovane;
                                            newRowVybraneKategoriePolzky["mnozstvi_nesparovane"] = mnozstviNesparovane;

                                            // novy priznak pro zmenu
                                            newRowVybraneKategoriePolzky["zmena"] = true;

                                            vybraneKategoriePolozky.Rows.Add(newRowVybraneKategoriePolzky);

                                            //pokud radek existuje updatni, pokud ne vloz
                                            if (pametMnozstviSparovanePolozky.Select("k_polozka_dod_meneprace = " + kodPolDodMnp.ToString()).Length > 0)
                                            {
                                                foreach (DataRow row in pametMnozstviSparovanePolozky.Select("k_polozka_dod_meneprace = " + kodPolDodMnp.ToString()))
                                                {
                                                    //update
                                                    row["mnozstvi_sparovane"] = mnozstviSparovane;
                                                    row["mnozstvi_nesparovane"] = mnozstviNesparovane;
                                                }
                                            }
                                            else //vloz
                                            {
                                                DataRow newRowpametMnozstviSparovanePolozky =
                                                pametMnozstviSparovanePolozky.NewRow();
                                                newRowpametMnozstviSparovanePolozky["k_polozka_dod_meneprace"] = kodPolDodMnp;
                                                newRowpametMnozstviSparovanePolozky["mnozstvi_sparovane"] = mnozstviSparovane;
                                                newRowpametMnozstviSparovanePolozky["mnozstvi_nesparovane"] = mnozstviNesparovane;

                                                pametMnozstviSparovanePolozky.Rows.Add(newRowpametMnozstviSparovanePolozky);
                                            }
                                        }

                                        #endregion


                                    }
                                }
                                else //zruseno - vratit zpet predchozi mnozstvi
                                {
                                    // Cancelling puts back the quantity from before the edit and
                                    // uses it in the sum, so the label stays consistent with the
                                    // grid.
                                    dataGridView1[2, e.RowIndex].Value = puvHodnotaMnozstvi;
                                    decimal.TryParse(Convert.ToString(puvHodnotaMnozstvi).Replace('.', ','), out zadanoKDanymRadku);
                                }
                            }

                            #endregion

                        }

                        // Rows skipped by the check still add what they parsed above.
                        soucetZadanychMnozstvi = soucetZadanychMnozstvi + zadanoKDanymRadku;
                    }
                }
            }

            lZbyvajiciMnozstvi.Text = StringResource.LoadString("strZbyvMnozstviKZatrideni") +
                Matika.Round((mnozstviZbyv - soucetZadanychMnozstvi), pocetDesetinnychMist);


            //dosazeno vse
            if (mnozstviZbyv == soucetZadanychMnozstvi || soucetZadanychMnozstvi == 0)
            {
                this.bOK.Enabled = true;
            }
            else
            {
                this.bOK.Enabled = false;
            }
        }
        /// <summary>
        /// OK's DialogResult makes the form try to close after this handler. The rule flags set
        /// here decide whether FormClosing cancels that close.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            // Clearing this lets FormClosing pass when `_NepovolZavritFormular` had blocked it.
            nepovolZavritForm = false;

            //zavreni povoleno, pokud kontrola pravidel skupin neselze
            nepovolZavritFormHlaska1 = false;
            nepovolZavritFormHlaska2 = false;

            // Rebuilt from the grid on every click; if the setter was used, the rows go into the
            // caller's table.
            vybraneKategorie.Clear();

            foreach (DataGridViewRow dr in dataGridView1.Rows)
            {
                if (!dr.IsNewRow)
                    if (dr.Cells[1].Value != null && dr.Cells[1].Value.ToString() != "-1")
                    {
                        // Rows whose quantity text is "0" are left out.
                        if (dr.Cells[2].Value != null && dr.Cells[2].Value.ToString() != "0")
                        {
                            decimal decimalValue = 0;

                            decimal.TryParse(dr.Cells[2].Value.ToString().Replace('.', ','), out decimalValue);

                            // Added by position: code, group code, decimal quantity.
                            vybraneKategorie.Rows.Add(
                            dr.Cells[0].Value,
                            dr.Cells[1].Value,
                            decimalValue);
                        }
                    }
            }

            // data pro kontrolu pravidel skupin
            DataTable pom = null;
            // Work on a copy, so the caller's table is not changed by the check data.
            if (dataZatrideniSkupinyZBV != null)
                pom = dataZatrideniSkupinyZBV.Copy();

            // With groups chosen, this line's old rows are replaced by the current selection. With
            // none chosen, its old rows are marked as having no group.
            if (vybraneKategorie.Rows.Count > 0)
            {
                #region odstraneni puvodnich zaznamu radku

                if (pom != null)
                {
                    // The filter is the line number given by `_CisloRadku`.
                    DataRow[] drs = pom.Select("cisloRadku = " + cisloRadku);

                    foreach (DataRow row in drs)
                    {
                        pom.Rows.Remove(row);
                    }
                }

                #endregion

                #region naplnim zdrojovou tabulku

                // Without input data the table is built from scratch, with the columns the rule
                // checks read.
                if (pom == null)
                {
                    pom = new DataTable();
                    pom.Columns.Add("kodDod", typeof(int));
                    pom.Columns.Add("kodKategDod", typeof(int));
                    pom.Columns.Add("mnozstvi", typeof(decimal));
                    pom.Columns.Add("zmena", typeof(bool));
                    pom.Columns.Add("cisloRadku", typeof(int));
                    pom.Columns.Add("kodPolDodKategDod", typeof(int));
                }

                foreach (DataRow row in vybraneKategorie.Rows)
                {
                    int pomCislo = 0;
                    // A code that does not parse becomes 0.
                    int.TryParse(row["kodPolDodKategDod"].ToString(), out pomCislo);

                    DataRow newRow = pom.NewRow();
                    newRow["kodDod"] = kodPolDod;
                    newRow["kodPolDodKategDod"] = pomCislo;
                    newRow["kodKategDod"] = row["kodKateg"];
                    newRow["mnozstvi"] = row["mnozstvi"];
                    newRow["zmena"] = true;
                    newRow["cisloRadku"] = cisloRadku;
                    pom.Rows.Add(newRow);
                }

                #endregion
            }
            else
            {
                if (pom != null)
                {
                    DataRow[] drs = pom.Select("cisloRadku = " + cisloRadku);

                    foreach (DataRow row in drs)
                    {
                        // -1 marks "no group", the same as in the combo.
                        row["kodKategDod"] = -1;
                        row["zmena"] = true;
                    }
                }
            }

            // Rule checks run only when the variant has this property set to true and at least one
            // group is chosen.
            object kontr = iVar.VratVlastnost("kontrola_pravidel_skupin_ZBV");

            if (
                   kontr != DBNull.Value && kontr != null &&
                   (bool)kontr == true
                   && vybraneKategorie.Rows.Count > 0

                  )
            {
                foreach (DataRow row in vybraneKategorie.Rows)
                {
                    int pomCislo = -1;
                    int.TryParse(row["kodKateg"].ToString(), out pomCislo);

                    // Each chosen group is checked against the combined table. The first failure
                    // shows its message, sets its flag and returns, so FormClosing cancels the
                    // close.
                    if (!iVar.KontrolaSkupiny12(pomCislo, kodDodatku, data, pom, true,
                        kodPolDod))
                    {
                        MessageBox.Show(StringResource.LoadString("strPolVeSkup345nelze12"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        nepovolZavritFormHlaska1 = true;
                        return;
                    }

                    if (!iVar.KontrolaSkupiny5(pomCislo, kodDodatku, data, pom, true,
                        kodPolDod))
                    {
                        MessageBox.Show(StringResource.LoadString("strPolVeSkup5pouze5"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        nepovolZavritFormHlaska2 = true;
                        return;
                    }
                }
            }
        }

        private void dataGridView1_Resize(object sender, EventArgs e)
        {
            // Example: a grid width of 283 gives column 0 a width of 60.
            if (dataGridView1.Columns.Count > 0)
                dataGridView1.Columns[0].Width = dataGridView1.Size.Width - 223;
        }

        /// <summary>
        /// Closing is allowed only when neither rule flag nor `nepovolZavritForm` is set. The group
        /// column width is saved only when `nepovolZavritForm` is clear.
        /// </summary>
        private void frmSkupinyZBV_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (nepovolZavritFormHlaska1 || nepovolZavritFormHlaska2)
            {
                // No return here, so the width is still saved unless the check below also stops
                // the close.
                e.Cancel = true;
            }

            if (this.nepovolZavritForm)
            {
                // Tells the user the quantity has not been fully assigned.
                MessageBox.Show(StringResource.LoadString("strMnozstviSkupZBVNebyloZatrideno"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }

            // The saved width is read back when the next instance builds its grid.
            Konfigurace.ZapisKonfiguraci("frmSkupinyZBVWidth", dataGridView1.Columns["Kateg.dod."].Width, true);

        }

        /// <summary>
        /// The Items button opens the pairing dialog for one row. The row must have a committed
        /// group equal to `kodMeneprace`, a positive quantity and a non-zero unit price. Unlike
        /// CellEndEdit, the dialog is not locked, and cancelling changes nothing.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // tlacitko polozek - sparovani polozek meneprace s viceprace
            if (e.ColumnIndex == 3 && e.RowIndex >= 0
                && dataGridView1[1, e.RowIndex].Value != null)
            {
                // A group code that does not parse becomes 0.
                int indikatMeneprace = 0;

                if (dataGridView1[1, e.RowIndex].Value != null)
                    int.TryParse(dataGridView1[1, e.RowIndex].Value.ToString(), out indikatMeneprace);

                // Only rows of the paired-items group may pair items.
                if (indikatMeneprace != kodMeneprace)
                {
                    MessageBox.Show(StringResource.LoadString("strSkupZBVPouzeSkupMeneprace"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }

                // This local hides the field of the same name; it holds this row's own quantity.
                decimal mnozstviZbyv = 0;

                if (dataGridView1[2, e.RowIndex].Value != null)
                    decimal.TryParse(dataGridView1[2, e.RowIndex].Value.ToString().Replace('.', ','), out mnozstviZbyv);

                // Zero, negative and unparseable quantities all end up here.
                if (mnozstviZbyv <= 0)
                {
                    MessageBox.Show(StringResource.LoadString("strSkupZBVPouzeKladneMnozstvi"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }

                // Without a unit price the dialog is not opened, and the missing-price message
                // below is shown instead.
                if (this.jednotkovaCenaViceprace != 0)
                {
                    if (dataGridView1[0, e.RowIndex].Value == null || dataGridView1[2, e.RowIndex].Value == null)
                        return;

                    int kodPolDodKategDod = 0;

                    if (dataGridView1[0, e.RowIndex].Value != null)
                        int.TryParse(dataGridView1[0, e.RowIndex].Value.ToString(), out kodPolDodKategDod);

                    decimal mnozstviZbyvajici = 0;
                    decimal.TryParse(dataGridView1[2, e.RowIndex].Value.ToString().Replace('.', ','), out mnozstviZbyvajici);

                    // Configured like the dialog in CellEndEdit, but without the close lock.
                    frmSkupinyZBVPolozky frmSC = new frmSkupinyZBVPolozky(iVar);

                    frmSC._KodDodatku = this.kodDodatku;
                    frmSC._DodatekUzavren = this.dodatekUzavren;
                    frmSC._PocetDesetinnychMist = pocetDesetinnychMist;
                    frmSC._MnozstviZbyvajici = mnozstviZbyvajici;
                    frmSC._JCViceprace = this.jednotkovaCenaViceprace;
                    frmSC._PametMnozstviSparovanePolozky = this.pametMnozstviSparovanePolozky;

                    // A copy of this row's pairs, so cancelling the dialog leaves the main table
                    // untouched.
                    DataTable vybraneKategoriePolozkyInside = new DataTable();
                    vybraneKategoriePolozkyInside.Columns.Add("OBJmax_cesta_objektu", typeof(string));
                    vybraneKategoriePolozkyInside.Columns.Add("OBJmax_cesta_objektu_nazev", typeof(string));
                    vybraneKategoriePolozkyInside.Columns.Add("pol_znacka", typeof(string));
                    vybraneKategoriePolozkyInside.Columns.Add("pol_nazev", typeof(string));
                    vybraneKategoriePolozkyInside.Columns.Add("pol_varianta", typeof(string));
                    vybraneKategoriePolozkyInside.Columns.Add("pol_joc", typeof(decimal));
                    vybraneKategoriePolozkyInside.Columns.Add("pol_mj", typeof(string));

                    // vazba na kategorii dod
                    vybraneKategoriePolozkyInside.Columns.Add("k_kateg_dod", typeof(int));

                    // vazba na polozku dodatku meneprace
                    vybraneKategoriePolozkyInside.Columns.Add("k_polozka_dod_meneprace", typeof(int));

                    vybraneKategoriePolozkyInside.Columns.Add("mnozstvi_meneprace", typeof(decimal));
                    vybraneKategoriePolozkyInside.Columns.Add("mnozstvi_viceprace", typeof(decimal));
                    vybraneKategoriePolozkyInside.Columns.Add("mnozstvi_sparovane", typeof(decimal));
                    vybraneKategoriePolozkyInside.Columns.Add("mnozstvi_nesparovane", typeof(decimal));

                    frmSC._KodPolDodKategDod = kodPolDodKategDod;

                    #region struktura tabulky vybranych polozek

                    //vybrane vstupni polozky na dodatku
                    if (vybraneKategoriePolozky.Columns.Count == 0)
                    {
                        vybraneKategoriePolozky = new DataTable();
                        vybraneKategoriePolozky.Columns.Add("OBJmax_cesta_objektu", typeof(string));
                        vybraneKategoriePolozky.Columns.Add("OBJmax_cesta_objektu_nazev", typeof(string));
                        vybraneKategoriePolozky.Columns.Add("pol_znacka", typeof(string));
                        vybraneKategoriePolozky.Columns.Add("pol_nazev", typeof(string));
                        vybraneKategoriePolozky.Columns.Add("pol_varianta", typeof(string));
                        vybraneKategoriePolozky.Columns.Add("pol_joc", typeof(decimal));
                        vybraneKategoriePolozky.Columns.Add("pol_mj", typeof(string));

                        // vazba na kategorii dod
                        vybraneKategoriePolozky.Columns.Add("k_kateg_dod", typeof(int));

                        // vazba na polozku dodatku meneprace
                        vybraneKategoriePolozky.Columns.Add("k_polozka_dod_meneprace", typeof(int));

                        vybraneKategoriePolozky.Columns.Add("mnozstvi_meneprace", typeof(decimal));
                        vybraneKategoriePolozky.Columns.Add("mnozstvi_viceprace", typeof(decimal));

                        vybraneKategoriePolozky.Columns.Add("mnozstvi_sparovane", typeof(decimal));
                        vybraneKategoriePolozky.Columns.Add("mnozstvi_nesparovane", typeof(decimal));
                        vybraneKategoriePolozky.Columns.Add("zmena", typeof(bool));
                    }

                    #endregion


                    // polozky sparovane s danym radkem
                    DataRow[] drs = vybraneKategoriePolozky.Select("k_kateg_dod = " + kodPolDodKategDod.ToString());


                    foreach (DataRow rowVp in drs)
                    {
                        int kodPolDodMnp = 0;
                        decimal pol_joc = 0;
                        decimal mnozstviMeneprace = 0;
                        decimal mnozstviViceprace2 = 0;
                        decimal mnozstviSparovane = 0;
                        decimal mnozstviNesparovane = 0;

                        // DBNull and unparseable values become 0.
                        int.TryParse(rowVp["k_polozka_dod_meneprace"].ToString(), out kodPolDodMnp);

                        decimal.TryParse(rowVp["pol_joc"].ToString(), out pol_joc);
                        decimal.TryParse(rowVp["mnozstvi_meneprace"].ToString(), out mnozstviMeneprace);
                        decimal.TryParse(rowVp["mnozstvi_viceprace"].ToString(), out mnozstviViceprace2);
                        decimal.TryParse(rowVp["mnozstvi_sparovane"].ToString(), out mnozstviSparovane);
                        decimal.TryParse(rowVp["mnozstvi_nesparovane"].ToString(), out mnozstviNesparovane);

                        DataRow newRowVybraneKategoriePolzky = vybraneKategoriePolozkyInside.NewRow();
                        newRowVybraneKategoriePolzky["OBJmax_cesta_objektu"] = rowVp["OBJmax_cesta_objektu"].ToString();
                        newRowVybraneKategoriePolzky["OBJmax_cesta_objektu_nazev"] = rowVp["OBJmax_cesta_objektu_nazev"].ToString();
                        newRowVybraneKategoriePolzky["pol_znacka"] = rowVp["pol_znacka"].ToString();
                        newRowVybraneKategoriePolzky["pol_nazev"] = rowVp["pol_nazev"].ToString();
                        newRowVybraneKategoriePolzky["pol_varianta"] = rowVp["pol_varianta"].ToString();
                        newRowVybraneKategoriePolzky["pol_joc"] = pol_joc;
                        newRowVybraneKategoriePolzky["pol_mj"] = rowVp["pol_mj"].ToString();

                        // vazba na kategorii dod
                        newRowVybraneKategoriePolzky["k_kateg_dod"] = kodPolDodKategDod;

                        // vazba na polozku dodatku meneprace
                        newRowVybraneKategoriePolzky["k_polozka_dod_meneprace"] = kodPolDodMnp;

                        newRowVybraneKategoriePolzky["mnozstvi_meneprace"] = mnozstviMeneprace;
                        newRowVybraneKategoriePolzky["mnozstvi_viceprace"] = mnozstviViceprace2;
                        newRowVybraneKategoriePolzky["mnozstvi_sparovane"] = mnozstviSparovane;
                        newRowVybraneKategoriePolzky["mnozstvi_nesparovane"] = mnozstviNesparovane;

                        vybraneKategoriePolozkyInside.Rows.Add(newRowVybraneKategoriePolzky);
                    }
                    frmSC._VybraneKategoriePolozky = vybraneKategoriePolozkyInside;

                    // On OK the dialog's rows replace this row's pairs. An empty result keeps the
                    // old pairs.
                    if (frmSC.ShowDialog() == DialogResult.OK)
                    {
                        if (frmSC._VybraneKategoriePolozky.Rows.Count > 0)
                        {
                            // odstraneni puvodnich polozek radku
                            if (vybraneKategoriePolozky != null)
                            {
                                // Removal comes first, so this row's pairs are not duplicated.
                                DataRow[] drsTmp = vybraneKategoriePolozky.Select("k_kateg_dod = " + kodPolDodKategDod.ToString());

                                foreach (DataRow row in drsTmp)
                                {
                                    vybraneKategoriePolozky.Rows.Remove(row);
                                }
                            }


                            foreach (DataRow rowVp in frmSC._VybraneKategoriePolozky.Rows)
                            {
                                int kodPolDodMnp = 0;
                                decimal pol_joc = 0;
                                decimal mnozstviMeneprace = 0;
                                decimal mnozstviViceprace2 = 0;
                                decimal mnozstviSparovane = 0;
                                decimal mnozstviNesparovane = 0;

                                int.TryParse(rowVp["k_polozka_dod_meneprace"].ToString(), out kodPolDodMnp);

                                decimal.TryParse(rowVp["pol_joc"].ToString(), out pol_joc);
                                decimal.TryParse(rowVp["mnozstvi_meneprace"].ToString(), out mnozstviMeneprace);
                                decimal.TryParse(rowVp["mnozstvi_viceprace"].ToString(), out mnozstviViceprace2);
                                decimal.TryParse(rowVp["mnozstvi_sparovane"].ToString(), out mnozstviSparovane);
                                decimal.TryParse(rowVp["mnozstvi_nesparovane"].ToString(), out mnozstviNesparovane);

                                // naplneni tabulky 
                                DataRow newRowVybraneKategoriePolzky = vybraneKategoriePolozky.NewRow();
                                newRowVybraneKategoriePolzky["OBJmax_cesta_objektu"] = rowVp["OBJmax_cesta_objektu"].ToString();
                                newRowVybraneKategoriePolzky["OBJmax_cesta_objektu_nazev"] = rowVp["OBJmax_cesta_objektu_nazev"].ToString();
                                newRowVybraneKategoriePolzky["pol_znacka"] = rowVp["pol_znacka"].ToString();
                                newRowVybraneKategoriePolzky["pol_nazev"] = rowVp["pol_nazev"].ToString();
                                newRowVybraneKategoriePolzky["pol_varianta"] = rowVp["pol_varianta"].ToString();
                                newRowVybraneKategoriePolzky["pol_joc"] = pol_joc;
                                newRowVybraneKategoriePolzky["pol_mj"] = rowVp["pol_mj"].ToString();

                                // vazba na kategorii dod
                                newRowVybraneKategoriePolzky["k_kateg_dod"] = kodPolDodKategDod;

                                // vazba na polozku dodatku meneprace
                                newRowVybraneKategoriePolzky["k_polozka_dod_meneprace"] = kodPolDodMnp;

                                newRowVybraneKategoriePolzky["mnozstvi_meneprace"] = mnozstviMeneprace;
                                newRowVybraneKategoriePolzky["mnozstvi_viceprace"] = mnozstviViceprace2;
                                newRowVybraneKategoriePolzky["mnozstvi_sparovane"] = mnozstviSparovane;
                                newRowVybraneKategoriePolzky["mnozstvi_nesparovane"] = mnozstviNesparovane;

                                // novy priznak pro zmenu
                                newRowVybraneKategoriePolzky["zmena"] = true;

                                vybraneKategoriePolozky.Rows.Add(newRowVybraneKategoriePolzky);

                                //pokud radek existuje updatni, pokud ne vloz
                                if (pametMnozstviSparovanePolozky.Select("k_polozka_dod_meneprace = " + kodPolDodMnp.ToString()).Length > 0)
                                {
                                    foreach (DataRow row in pametMnozstviSparovanePolozky.Select("k_polozka_dod_meneprace = " + kodPolDodMnp.ToString()))
                                    {
                                        //update
                                        row["mnozstvi_sparovane"] = mnozstviSparovane;
                                        row["mnozstvi_nesparovane"] = mnozstviNesparovane;
                                    }
                                }
                                else //vloz
                                {
                                    DataRow newRowpametMnozstviSparovanePolozky =
                                    pametMnozstviSparovanePolozky.NewRow();
                                    newRowpametMnozstviSparovanePolozky["k_polozka_dod_meneprace"] = kodPolDodMnp;
                                    newRowpametMnozstviSparovanePolozky["mnozstvi_sparovane"] = mnozstviSparovane;
                                    newRowpametMnozstviSparovanePolozky["mnozstvi_nesparovane"] = mnozstviNesparovane;

                                    pametMnozstviSparovanePolozky.Rows.Add(newRowpametMnozstviSparovanePolozky);
                                }
                            }
                        }
                    }

                }
                else
                {
                    if (this.jednotkovaCenaViceprace == 0)
                    {
                        // Tells the user that the unit price is missing.
                        MessageBox.Show(StringResource.LoadString("strChybyCenaPolViceprace"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(StringResource.LoadString("strKategNeniVychoziAkce"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the values from before an edit, for the change checks. For the group column,
        /// `puvodniHodnota` gets the current code, or -1 when the cell is empty. For the quantity
        /// column, the old value and the row index are kept for CellEndEdit.
        /// </summary>
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Reset on every edit, so that only a quantity edit arms the paired-items check in
            // CellEndEdit.
            radekEditovanehoMnozstvi = -1;

            if (e.ColumnIndex == 1)
            {
                if (dataGridView1[e.ColumnIndex, e.RowIndex].Value != null)
                {
                    // A code that does not parse becomes 0.
                    int.TryParse(dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString(), out puvodniHodnota);
                }
                else { puvodniHodnota = -1; }
            }

            if (e.ColumnIndex == 2)
            {
                // Kept as the raw cell value, so that CellEndEdit can compare it as text and
                // restore it on cancel.
                this.puvHodnotaMnozstvi = dataGridView1[e.ColumnIndex, e.RowIndex].Value;
                radekEditovanehoMnozstvi = e.RowIndex;
            }
        }


    }
}
