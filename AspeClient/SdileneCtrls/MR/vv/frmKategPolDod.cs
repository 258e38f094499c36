/*
 * Lets the user split the quantity held in mnozstviZbyv across grid rows, each pairing a category
 * from c_kateg_dod with a quantity, and keeps a remainder label and the OK button in step with
 * that split. The caller configures the form through the write properties and reads the tables
 * behind _VybraneKategorie, _VybraneKategoriePolozky and _PametMnozstviSparovanePolozky. The
 * combo, text box and end-edit handlers each re-sum the row quantities, enable OK only when the
 * sum equals mnozstviZbyv or is zero, and give unnumbered rows an id from novyKodPolKategDod,
 * which counts down. For rows whose category is in dsKodVychoziKateg, a frmKategPolPolozky dialog
 * assigns items, and its result replaces that row's entries in vybraneKategoriePolozky and updates
 * pametMnozstviSparovanePolozky. bOK_Click writes the grid back into vybraneKategorie and releases
 * the close lock that FormClosing enforces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.MR.vv
{
    public partial class frmKategPolDod : AspeBaseForm
    {
        /// <summary>
        /// modulRozpocet
        /// </summary>
        private ImodulRozpocet iModulRozpocet;
        /// <summary>
        /// varianta
        /// </summary>
        private IVarianta iVar;
        /// <summary>
        /// editacni bunka
        /// </summary>
        private TextBox editingBox = null;
        /// <summary>
        /// pocet desetinnych mi
        /// </summary>
        private int mnDes;
        /// <summary>
        /// mnozstvi zbyvajici
        /// </summary>
        private decimal mnozstviZbyv;
        /// <summary>
        /// jednotkova cena vicepraci
        /// </summary>
        private decimal jednotkovaCenaViceprace;
        /// <summary>
        /// tabulka s kategoriemi
        /// </summary>
        private DataTable dt = null;
        /// <summary>
        /// tabulka nesparovanych polozek
        /// </summary>
        private DataTable pametMnozstviSparovanePolozky;
        /// <summary>
        /// puvodni hodnota
        /// </summary>
        private int puvodniHodnota = -1;
        /// <summary>
        /// tabulka vybranych kategorii
        /// </summary>
        private DataTable vybraneKategorie = new DataTable();
        /// <summary>
        /// tabulka vybranych kategoriePolozky
        /// </summary>
        private DataTable vybraneKategoriePolozky = new DataTable();
        /// <summary>
        /// dataset kategorii
        /// </summary>
        private DataSet dsKodVychoziKateg;
        /// <summary>
        /// dataset vzajemnzch zapoctu
        /// </summary>
        private DataSet dsKodVzajemnyZapocet;
        /// <summary>
        /// letopocitem generovane ID kategorie pro prevedeni z menepraci na viceprace
        /// </summary>
        private int novyKodPolKategDod;
        /// <summary>
        /// pocet desetinnych mist
        /// </summary>
        private int pocetDesetinnychMist = 2;
        /// <summary>
        /// ridek editovaneho mnozstvi
        /// </summary>
        private int radekEditovanehoMnozstvi = -1;
        /// <summary>
        /// pocet des. mist jako int
        /// </summary>
        public int _MnDes
        {
            set { mnDes = value; }
        }
        /// <summary>
        /// bool nepovol Zavritformular
        /// </summary>
        public bool _NepovolZavritFormular
        {
            set
            {
                // While this flag is true, frmKategPolDod_FormClosing cancels every close attempt,
                // whether from OK, Storno or the window frame. Only bOK_Click sets it back to
                // false, so OK is disabled here and stays so until an edit handler finds the
                // quantities balanced.
                nepovolZavritForm = value;
                bOK.Enabled = !nepovolZavritForm;
            }
        }
        /// <summary>
        /// mnozstvizbyvajici
        /// </summary>
        public decimal _MnozstviZbyvajici
        {
            set
            {
                // Rounding uses the current pocetDesetinnychMist, so _PocetDesetinnychMist must be
                // set before this property; otherwise the default of 2 places applies.
                mnozstviZbyv = Matika.Round(value, pocetDesetinnychMist);

                // The label shows the whole amount at first; the grid handlers and the
                // _VybraneKategorie setter later replace it with mnozstviZbyv minus the quantities
                // already assigned.
                lZbyvajiciMnozstvi.Text = StringResource.LoadString("strZbyvMnozstviKZatrideni") + mnozstviZbyv.ToString();
            }
        }
        /// <summary>
        /// jc viceprace
        /// </summary>
        public decimal _JCViceprace
        {
            // Same ordering rule as _MnozstviZbyvajici: the value is rounded with whatever
            // pocetDesetinnychMist holds at the moment of the call.
            set { jednotkovaCenaViceprace = Matika.Round(value, pocetDesetinnychMist); }
        }
        /// <summary>
        /// dodatek uzavren
        /// </summary>
        private bool dodatekUzavren;
        public bool _DodatekUzavren
        {
            set
            {
                // The value is also forwarded to every frmKategPolPolozky this form opens.
                dodatekUzavren = value;
                // Only true changes the grid and OK button; setting false later does not make the
                // grid editable again or enable OK.
                if (dodatekUzavren)
                {
                    dataGridView1.ReadOnly = true;
                    bOK.Enabled = false;
                }
            }
        }
        /// <summary>
        /// vybrane kategorie
        /// </summary>
        public DataTable _VybraneKategorie
        {
            // Returns the same table instance that bOK_Click clears and refills, so a caller
            // holding the reference sees the final split.
            get { return vybraneKategorie; }
            set
            {
                // The setter takes the caller's table itself. It must have at least three columns
                // in the order id, category code, quantity, with the quantity boxed as decimal
                // because of the unboxing cast below; bOK_Click later writes rows in that same
                // column order.
                vybraneKategorie = value;
                decimal celkemZatrideno = 0;
                // An empty table leaves both the grid and the label untouched.
                if (vybraneKategorie.Rows.Count > 0)
                {          
                    // Rows are first added empty and then filled in a second pass; the pairing of
                    // grid row with data row i assumes the grid holds no data rows before this
                    // setter runs.
                    foreach (DataRow r in vybraneKategorie.Rows)
                        dataGridView1.Rows.Add();
                    int i = 0;
                    foreach (DataGridViewRow r in dataGridView1.Rows)
                    {
                        // The uncommitted new row at the bottom of the grid is skipped so that i
                        // counts only data rows.
                        if (r.IsNewRow)
                            continue;
                        else
                        {
                            // The id goes to hidden column 0 and the category code to the combo
                            // column as a string, because the combo's value member in dt holds
                            // codes as strings.
                            r.Cells[0].Value = vybraneKategorie.Rows[i][0].ToString();
                            r.Cells[1].Value = vybraneKategorie.Rows[i][1].ToString();
                            r.Cells[2].Value = Matika.Round((decimal)vybraneKategorie.Rows[i][2], pocetDesetinnychMist);
                            // The sum uses the same rounded values that were put into the cells.
                            celkemZatrideno += Matika.Round((decimal)vybraneKategorie.Rows[i][2], pocetDesetinnychMist);

                            i++;
                        }                     
                    }

                    // Example: mnozstviZbyv 10 with rows of 3 and 2.5 shows 4.5. The OK button
                    // state is not recalculated here.
                    lZbyvajiciMnozstvi.Text = StringResource.LoadString("strZbyvMnozstviKZatrideni") + (mnozstviZbyv - celkemZatrideno);
                }
            }
        }
        /// <summary>
        ///  vybrane kategoriePolozky
        /// </summary>
        public DataTable _VybraneKategoriePolozky
        {
            get { return vybraneKategoriePolozky; }
            // Replaced as a whole; NactiDataGridView and both item-dialog paths add the 14-column
            // schema if the table given here has no columns.
            set { vybraneKategoriePolozky = value; }
        }
        /// <summary>
        /// pametMnozstviSparovanePolozky
        /// </summary>
        public DataTable _PametMnozstviSparovanePolozky
        {
            get { return pametMnozstviSparovanePolozky; }
            // The caller's table is kept by reference, so the sparovane/nesparovane values written
            // after an item dialog is confirmed appear in it. It must be set before any item
            // dialog is confirmed, because it is searched and added to without further checks, and
            // must have the columns k_polozka_dod_meneprace, mnozstvi_sparovane and
            // mnozstvi_nesparovane.
            set { pametMnozstviSparovanePolozky = value; }
        }
        /// <summary>
        /// novy id pro pol kategDod
        /// </summary>
        public int _NovyKodPolKategDod
        {
            get { return novyKodPolKategDod; }
            // The caller can read back the next unused id after the grid has numbered its new
            // rows.
            set { novyKodPolKategDod = value; }
        }
        /// <summary>
        /// pocet desetinnych mist
        /// </summary>
        public int _PocetDesetinnychMist
        {
            // Set this before _MnozstviZbyvajici and _JCViceprace, which round at the time they
            // are set; tb_TextChanged also reads it to limit typed decimals.
            set { pocetDesetinnychMist = value; }
        }
        /// <summary>
        /// bool nepovol Zavritformular
        /// </summary>
        private bool nepovolZavritForm;
        /// <summary>
        /// bool preskoc
        /// </summary>
        private bool preskoc = false;
        /// <summary>
        /// promena puvodni hodnota mnozstvi
        /// </summary>
        private object puvHodnotaMnozstvi;
        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="modulRozpocet"></param>
        /// <param name="IVar"></param>
        public frmKategPolDod(ImodulRozpocet modulRozpocet, IVarianta IVar)
        {
            // The module interface is used only to load the combo's category list in
            // NactiDataGridView; the variant interface runs the two code queries below and is
            // passed to each frmKategPolPolozky.
            iModulRozpocet = modulRozpocet;
            iVar = IVar;

            // Codes where vychozi_akce1, vychozi_akce2 or vzajemny_zapocet_meneprace is 1. A row
            // whose category is in this set may carry item assignments: the Polozky button opens
            // the item dialog only for these codes, and changing or re-sizing such a row triggers
            // the item checks.
            dsKodVychoziKateg = iVar.ProvedPrikazVracejiciData("SELECT kod FROM c_kateg_dod WHERE vychozi_akce1 = 1 OR vychozi_akce2 = 1 OR vzajemny_zapocet_meneprace = 1");
            // Codes with vzajemny_zapocet_meneprace = 1 but neither vychozi flag equal to 1.
            // Membership is passed to the item dialog as _VzajemnyZapocet, and CellEndEdit does
            // not reopen the item dialog for such codes.
            dsKodVzajemnyZapocet = iVar.ProvedPrikazVracejiciData("SELECT kod FROM c_kateg_dod WHERE vzajemny_zapocet_meneprace = 1 AND vychozi_akce1 <> 1 AND vychozi_akce2 <> 1");

            // The queries need only iVar and so can run first, but InitializeComponent must come
            // before NactiDataGridView, which adds columns to dataGridView1 and sets control
            // texts.
            InitializeComponent();
            NactiDataGridView();
        }
     
       /// <summary>
        /// nastavi vlastnosti DataGridView
        /// </summary>
        private void NactiDataGridView()
        {
            // The window title and the combo header both switch text on the same TORLADOR flag.
            if (!AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
                this.Text = StringResource.LoadString("strFrmKatDodKategorizacePolDod");
            else
                this.Text = StringResource.LoadString("strFrmKatDodKategorizacePolDodZBV");

            // Initial label text, replaced as soon as _MnozstviZbyvajici is set.
            lZbyvajiciMnozstvi.Text = StringResource.LoadString("strFrmKatDodZbyva");
            bOK.Text = StringResource.LoadString("strFrmKatDodOK");
            bStorno.Text = StringResource.LoadString("strFrmKatDodStorno");

            // Column order is fixed at 0 id, 1 category combo, 2 quantity, 3 button; every handler
            // addresses cells by these indexes, so the four Add calls must keep this order.
            dataGridView1.Columns.Add("kodPolDodKategDod", "kodPolDodKategDod");
            dataGridView1.Columns["kodPolDodKategDod"].Visible = false;

            DataGridViewComboBoxColumn cboKategorie = new DataGridViewComboBoxColumn();
            // The name "Kateg.dod." is what EditingControlShowing looks up to recognise the combo
            // column.
            cboKategorie.Name = "Kateg.dod.";
            if (!AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
                cboKategorie.HeaderText = StringResource.LoadString("strKategPolDod");
            else
                cboKategorie.HeaderText = StringResource.LoadString("strKategPolDodZBV");
            // Width is taken from the grid's size at construction time; dataGridView1_Resize
            // adjusts column 0 afterwards, not this one.
            cboKategorie.Width = dataGridView1.Size.Width - 173;
            dt = new DataTable();
            cboKategorie.DefaultCellStyle = new DataGridViewCellStyle();
            // Empty combo cells show this text but keep a null Value, which the handlers treat as
            // no category, the same as the "-1" placeholder.
            cboKategorie.DefaultCellStyle.NullValue = StringResource.LoadString("strKatDodNezadan");

            dt.Columns.Add("Item");
            dt.Columns.Add("Value");

            // These three columns give the default result table its order: id, category code,
            // quantity as decimal.
            vybraneKategorie.Columns.Add("kodPolDodKategDod", typeof(int));
            vybraneKategorie.Columns.Add("kodKateg", typeof(int));
            vybraneKategorie.Columns.Add("mnozstvi", typeof(decimal));
            
            // The placeholder goes in first, at index 0 with value "-1"; cb_SelectedIndexChanged
            // resets a duplicate choice to index 0, and every sum skips rows whose category is
            // "-1".
            dt.Rows.Add(new object[] { StringResource.LoadString("strKatDodNezadan"), "-1" });
            foreach(DataRow r in iModulRozpocet.VratZaznamyKategorieDod(true).Tables[0].Rows)
            {
                // Display text joins znacka and nazev with " - ", treating DBNull as empty; a
                // record with znacka "A1" and a null nazev shows "A1 - ". The value stored is kod
                // as a string, so cells are compared as strings throughout.
                string combotext = (r["znacka"] is DBNull ? "" : r["znacka"].ToString().Trim()) + " - " + (r["nazev"] is DBNull ? "" : r["nazev"].ToString().Trim());
                dt.Rows.Add(new object[] { combotext, r["kod"].ToString() });
            }
            
            cboKategorie.FlatStyle = FlatStyle.Flat;
            cboKategorie.DisplayMember = "Item";
            cboKategorie.ValueMember = "Value";
            
            dataGridView1.Columns.Add(cboKategorie);
            // The data source is attached after the column joins the grid, and
            // DisplayMember/ValueMember are set before it.
            cboKategorie.DataSource = dt;
        
            // Column 2 is named "mnozstvi"; EditingControlShowing finds the quantity editor by
            // this name.
            dataGridView1.Columns.Add("mnozstvi", StringResource.LoadString("strFrmKatDodMnozstvi"));
            dataGridView1.Columns["mnozstvi"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["mnozstvi"].Width = 130;


            // Column 3 is the per-row Polozky button; dataGridView1_CellContentClick reacts to
            // clicks at index 3.
            DataGridViewButtonColumn buttonColumn = new DataGridViewButtonColumn();
            buttonColumn.HeaderText = "Polozky";
            buttonColumn.Text = "Polozky";
            buttonColumn.UseColumnTextForButtonValue = true;
            buttonColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            buttonColumn.FlatStyle = FlatStyle.Standard;
            
            buttonColumn.CellTemplate.Style.BackColor = Color.Honeydew;
            dataGridView1.Columns.Add(buttonColumn);

            
            // At construction the field still holds the empty table from its initializer, so this
            // always builds the 14-column item schema here: the same columns as the dtSpol tables
            // sent to the item dialogs, plus the zmena flag.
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
                vybraneKategoriePolozky.Columns.Add("k_kateg_dod", typeof(int));
                vybraneKategoriePolozky.Columns.Add("k_polozka_dod_meneprace", typeof(int));
                vybraneKategoriePolozky.Columns.Add("mnozstvi_meneprace", typeof(decimal));
                vybraneKategoriePolozky.Columns.Add("mnozstvi_viceprace", typeof(decimal));
                vybraneKategoriePolozky.Columns.Add("mnozstvi_sparovane", typeof(decimal));
                vybraneKategoriePolozky.Columns.Add("mnozstvi_nesparovane", typeof(decimal));
                vybraneKategoriePolozky.Columns.Add("zmena", typeof(bool)); 
            }
        }
        /// <summary>
        /// Button storno, dialogresult CANCEL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bStorno_Click(object sender, EventArgs e)
        {
            // bStorno carries DialogResult.Cancel, but Close still goes through
            // frmKategPolDod_FormClosing, so cancelling is refused while nepovolZavritForm is
            // true.
            this.Close();
        }
        /// <summary>
        /// editacni bunka
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Guards against a current cell with no column before the name lookups below.
            if (dataGridView1.CurrentCell.ColumnIndex < 0)
                return;

            //validace zadavani "mnozstvi"
            if (dataGridView1.CurrentCell.ColumnIndex == dataGridView1.Columns["mnozstvi"].Index)
            {
                // The "as" cast yields null for any other editor type, in which case no handlers
                // are attached.
                TextBox tb = e.Control as TextBox;
                if (tb == null)
                    return;
                // Kept so that tb_KeyPress can inspect the text already typed and CellEndEdit can
                // detach the handlers from the same box.
                editingBox = tb;
                // Handlers are attached each time an editor is shown. CellEndEdit detaches the
                // text box handlers. The combo handler is detached before it is attached again.
                tb.KeyPress += new KeyPressEventHandler(tb_KeyPress);
                tb.TextChanged += new EventHandler(tb_TextChanged);
            }

            // Category edits get the combo handler, which checks duplicates and recomputes the
            // remainder as soon as the selection changes, before the cell is committed.
            if (dataGridView1.CurrentCell.ColumnIndex == dataGridView1.Columns["Kateg.dod."].Index)
            {
                ComboBox cb = e.Control as ComboBox;
                if (cb == null)
                    return;
                cb.SelectedIndexChanged -= new EventHandler(cb_SelectedIndexChanged);
                cb.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
            }
        }
      
        /// <summary>
        /// combo kategorie
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewColumn column = dataGridView1.Columns["kateg.dod."];
            // Duplicate check: the code of the selected item (column 1 of its dt row) is compared
            // with the committed category of every grid row; on a match the combo is put back on
            // the placeholder at index 0, with the handler detached so that the reset does not
            // re-enter this method.
            foreach (DataGridViewRow cRow in dataGridView1.Rows)
            {
                if (cRow.Cells[1].Value != null && ((ComboBox)dataGridView1.EditingControl).SelectedItem != null && ((DataRowView)((ComboBox)dataGridView1.EditingControl).SelectedItem).Row.ItemArray[1].ToString() == cRow.Cells[1].Value.ToString())
                {
                    ComboBox cb = ((ComboBox)dataGridView1.EditingControl);
                    cb.SelectedIndexChanged -= cb_SelectedIndexChanged;
                    cb.SelectedIndex = 0;
                    cb.SelectedIndexChanged += cb_SelectedIndexChanged;
                }
            }
            // Recomputes the assigned total from scratch on each selection change.
            decimal celkemZatrideno = 0;
            decimal aktualniMnozstviHodnota = 0;

            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if (r.IsNewRow)
                    continue;
                else
                {
                    // Rows without a committed category are skipped, except the row being edited,
                    // whose category comes from the editor instead.
                    if (r.Cells[1].Value == null && !r.Cells[1].IsInEditMode)
                        continue;
                    else
                    {
                        // Rows without a quantity are skipped; if the combo has no selected item
                        // every row is skipped, the total stays 0 and OK becomes enabled.
                        if (r.Cells[2].Value == null || ((ComboBox)dataGridView1.EditingControl).SelectedItem == null)
                            continue;
                        else
                        {
                            // The effective category is the editor's selection for the row in edit
                            // mode and the committed value for the others. Placeholder rows are
                            // never summed; for the edited row the "-1" is written into the cell
                            // right away.
                            if (r.Cells[1].IsInEditMode && ((DataRowView)((ComboBox)dataGridView1.EditingControl).SelectedItem).Row.ItemArray[1].ToString() == "-1" || 
                                !r.Cells[1].IsInEditMode && r.Cells[1].Value.ToString() == "-1")
                            {
                                if (r.Cells[1].IsInEditMode)
                                    r.Cells[1].Value = "-1";
                                else
                                    continue;
                            }
                            else
                            {          
                                // When the edited row previously held a category from
                                // dsKodVychoziKateg and a different one is now selected, the user
                                // decides: Yes removes the item rows whose k_kateg_dod equals
                                // puvodniHodnota, No puts the previous code back, again with the
                                // handler detached to avoid re-entry.
                                if (r.Cells[1].IsInEditMode && dsKodVychoziKateg != null && dsKodVychoziKateg.Tables[0].Rows.Count > 0 &&
                                    dsKodVychoziKateg.Tables[0].Select("kod = " + puvodniHodnota.ToString()).Length > 0 && puvodniHodnota.ToString() != ((ComboBox)dataGridView1.EditingControl).SelectedValue.ToString())
                                {
                                    if (MessageBox.Show(StringResource.LoadString("strKategorieSparovanaSPolMeneprace"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        if (vybraneKategoriePolozky != null)
                                        {
                                            foreach (DataRow rvkp in vybraneKategoriePolozky.Select("k_kateg_dod = " + puvodniHodnota.ToString()))
                                            {
                                                vybraneKategoriePolozky.Rows.Remove(rvkp);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        ComboBox cb = ((ComboBox)dataGridView1.EditingControl);
                                        cb.SelectedIndexChanged -= cb_SelectedIndexChanged;
                                        ((ComboBox)dataGridView1.EditingControl).SelectedValue = puvodniHodnota.ToString();
                                        cb.SelectedIndexChanged += cb_SelectedIndexChanged;
                                    }
                                }

                                // A '.' is turned into ',' before parsing; if the parse fails the
                                // value is 0, so unparsable text adds nothing to the total.
                                Decimal.TryParse(r.Cells[2].Value.ToString().Replace('.', ','), out aktualniMnozstviHodnota);

                                if (r.Cells[0].Value == null)
                                {
                                    // Each row gets its id the first time it is summed; the
                                    // counter then moves down by one, so a start value of 50 gives
                                    // rows 50, 49, 48 and so on.
                                    r.Cells[0].Value = novyKodPolKategDod;
                                    novyKodPolKategDod--;
                                }
                                // Stores the accepted selection as the new previous value, so a
                                // further change in the same edit is compared with it and not with
                                // the value from CellBeginEdit.
                                if (r.Cells[1].IsInEditMode)
                                    Int32.TryParse(((DataRowView)((ComboBox)dataGridView1.EditingControl).SelectedItem).Row.ItemArray[1].ToString(), out puvodniHodnota);
                                celkemZatrideno += aktualniMnozstviHodnota;
                            }
                        }
                    }
                }
            }
            // Example: mnozstviZbyv 10 with rows of 4 and 3.5 shows 2.5.
            lZbyvajiciMnozstvi.Text = StringResource.LoadString("strZbyvMnozstviKZatrideni") + Matika.Round(mnozstviZbyv - celkemZatrideno, pocetDesetinnychMist);

            // Rule shared by all three recomputing handlers: with mnozstviZbyv 10, rows 4 and 6
            // enable OK, a single row of 4 disables it, and no quantities at all (total 0) enable
            // it.
            if (mnozstviZbyv == celkemZatrideno || celkemZatrideno == 0)
                bOK.Enabled = true;
            else
                bOK.Enabled = false;
        }
        /// <summary>
        /// zadani mnozstvi
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            
            // Digits and backspace (character 8) always pass; Char.IsNumber also accepts other
            // Unicode numeric characters. Every other key ends up blocked at the last line unless
            // one of the branches returns first.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8)
            {
                // Only one decimal separator is allowed, ',' or '.', whichever is typed first.
                if (e.KeyChar == ',' || e.KeyChar == '.')
                {
                    if (editingBox.Text.Contains(",") || editingBox.Text.Contains("."))
                        e.Handled = true;
                    else
                        return;
                }

                // A minus passes only when mnozstviZbyv is zero or negative and the text has no
                // '-' yet. With mnozstviZbyv 5, Handled is set to true before the return, so the
                // key is still blocked.
                if (e.KeyChar == '-')
                {
                    if (mnozstviZbyv > 0)
                        e.Handled = true;
                    if (editingBox.Text.Contains("-"))
                        e.Handled = true;
                    else
                        return;
                }

                e.Handled = true;
            }
        }
        /// <summary>
        /// zmena hodnoty v textboxu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_TextChanged(object sender, EventArgs e)
        {
            // preskoc is raised only around the trimming assignment below, because setting tb.Text
            // raises TextChanged again and would re-enter this handler.
            if (!preskoc)
            {
                TextBox tb = sender as TextBox;
                // Everything before the first '-' is dropped, so "12-3" becomes "-3".
                if (tb.Text.Contains("-"))
                    tb.Text = tb.Text.Substring( tb.Text.IndexOf('-'), tb.Text.Length - tb.Text.IndexOf('-'));
                if (tb.Text.Contains(",") || tb.Text.Contains("."))
                {
                    // The length counted runs from the separator to the end, separator included.
                    // With 2 places, "1,234" gives ",234" of length 4, which reaches 2 + 2, so the
                    // last character is cut to give "1,23".
                    if ((tb.Text.Contains(",") ? tb.Text.Substring(tb.Text.IndexOf(',')).Length : tb.Text.Substring(tb.Text.IndexOf('.')).Length) >= pocetDesetinnychMist + 2)
                    {
                        preskoc = true;
                        tb.Text = tb.Text.Substring(0, tb.Text.Length - 1);
                        preskoc = false;
                    }
                }
                // Same recomputation as in cb_SelectedIndexChanged, except that the quantity cell
                // in edit mode is read from the text box, since its Value is not committed until
                // editing ends.
                decimal celkemZatrideno = 0;
                decimal aktualniMnozstviHodnota = 0;

                foreach (DataGridViewRow r in dataGridView1.Rows)
                {

                    if (r.IsNewRow)
                        continue;
                    else
                    {
                        // Rows with no category or the "-1" placeholder contribute nothing.
                        if (r.Cells[1].Value == null || r.Cells[1].Value.ToString() == "-1")
                            continue;
                        else
                        {
                            // A row with an empty stored quantity still counts while it is being
                            // edited, using the typed text.
                            if (r.Cells[2].Value == null && !r.Cells[2].IsInEditMode)
                                continue;
                            else
                            {

                                if (r.Cells[2].IsInEditMode)
                                    Decimal.TryParse(tb.Text.Replace('.', ','), out aktualniMnozstviHodnota);
                                else
                                    Decimal.TryParse(r.Cells[2].Value.ToString().Replace('.', ','), out aktualniMnozstviHodnota);

                                if (r.Cells[0].Value == null)
                                {
                                    r.Cells[0].Value = novyKodPolKategDod;
                                    novyKodPolKategDod--;
                                }

                                celkemZatrideno += aktualniMnozstviHodnota;
                            }
                        }
                    }
                }
                // Remainder and OK state follow the same rule as in cb_SelectedIndexChanged, now
                // updated on every keystroke.
                lZbyvajiciMnozstvi.Text = StringResource.LoadString("strZbyvMnozstviKZatrideni") + Matika.Round(mnozstviZbyv - celkemZatrideno, pocetDesetinnychMist);

                if (mnozstviZbyv == celkemZatrideno || celkemZatrideno == 0)
                    bOK.Enabled = true;
                else
                    bOK.Enabled = false;
            }
        }
        /// <summary>
        /// ukonceni editace
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Pairs with the attach in EditingControlShowing, so the key and text handlers do not
            // accumulate on the text box over repeated edits; clearing editingBox also marks that
            // no quantity editor is active.
            if (editingBox != null)
            {
                editingBox.KeyPress -= new KeyPressEventHandler(tb_KeyPress);
                editingBox.TextChanged -= new EventHandler(tb_TextChanged);
                editingBox = null;
            }
            
            // ridek starts at -1 and is raised before any skip, including for the new row, so it
            // always equals the grid row index and can be compared with radekEditovanehoMnozstvi.
            int ridek = -1;
            decimal celkemZatrideno = 0;
            decimal aktualniMnozstviHodnota = 0;

            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                ridek++;
                
                if (r.IsNewRow)
                    continue;
                else
                {
                    // Uncategorised and placeholder rows are excluded, as in the other
                    // recomputations.
                    if (r.Cells[1].Value == null || r.Cells[1].Value.ToString() == "-1")
                        continue;
                    else
                    {
                        if (r.Cells[2].Value == null)
                            continue;
                        else
                        {
                            // Reads the committed quantity, with '.' turned into ',' as elsewhere.
                            Decimal.TryParse(r.Cells[2].Value.ToString().Replace('.', ','), out aktualniMnozstviHodnota);

                            // The same id numbering as in the other handlers, from the
                            // counting-down novyKodPolKategDod.
                            if (r.Cells[0].Value == null)
                            {
                                r.Cells[0].Value = novyKodPolKategDod;
                                novyKodPolKategDod--;
                            }
                            if (ridek == radekEditovanehoMnozstvi)//je potreba kontrola, pouze pokud do nej byl vstup z aktualniho radku (editovany)
                            {
                                // The item dialog reopens only when the quantity differs from the
                                // value saved by CellBeginEdit (or none was saved), the category
                                // is in dsKodVychoziKateg but not in dsKodVzajemnyZapocet, and
                                // item rows exist whose k_kateg_dod equals this row's id.
                                if ((puvHodnotaMnozstvi == null ? true : r.Cells[2].Value.ToString() != puvHodnotaMnozstvi.ToString()) && dsKodVychoziKateg != null && dsKodVychoziKateg.Tables[0].Rows.Count > 0 && dsKodVychoziKateg.Tables[0].Select("kod = " + r.Cells[1].Value.ToString()).Length > 0
                                    && vybraneKategoriePolozky != null && vybraneKategoriePolozky.Rows.Count > 0 && vybraneKategoriePolozky.Select("k_kateg_dod = " + r.Cells[0].Value.ToString()).Length > 0
                                    && dsKodVzajemnyZapocet.Tables[0].Select("kod = " + r.Cells[1].Value.ToString()).Length == 0)
                                {
                                    // Both the id and the quantity of the edited row are needed to
                                    // set up the item dialog.
                                    if (dataGridView1[0, e.RowIndex].Value == null || dataGridView1[2, e.RowIndex].Value == null)
                                        return;
                                    Int32 kodPolKatgDod = 0;
                                    Int32.TryParse(dataGridView1[0, e.RowIndex].Value.ToString(), out kodPolKatgDod);
                                    decimal mnozstviZbyvajici = 0;
                                    Decimal.TryParse(dataGridView1[2, e.RowIndex].Value.ToString().Replace('.', ','), out mnozstviZbyvajici);

                                    // Unlike the Polozky-button path, this call passes true for
                                    // _NepovolZavritFormular and does not set _VzajemnyZapocet;
                                    // the condition above has already excluded codes in
                                    // dsKodVzajemnyZapocet.
                                    frmKategPolPolozky f = new frmKategPolPolozky(iVar);
                                    f._DodatekUzavren = dodatekUzavren;
                                    f._PocetDesetinnychMist = pocetDesetinnychMist;
                                    // The new quantity typed into the cell becomes the amount the
                                    // item dialog works with.
                                    f._MnozstviZbyvajici = mnozstviZbyvajici;
                                    //pokud byla zadana jc menepraci, tak zde bude 0, ale i tak bude polozka korektna, protoze budou aktualizovany jiz zmenene radky
                                    f._JCViceprace = jednotkovaCenaViceprace;                       
                                    f._NepovolZavritFormular = true;
                                    f._PametMnozstviSparovanePolozky = pametMnozstviSparovanePolozky;
                                    // dtSpol carries the item schema without the zmena column; it
                                    // receives a copy of this row's item rows, not the rows
                                    // themselves.
                                    DataTable dtSpol = new DataTable();
                                    dtSpol.Columns.Add("OBJmax_cesta_objektu", typeof(string));
                                    dtSpol.Columns.Add("OBJmax_cesta_objektu_nazev", typeof(string));
                                    dtSpol.Columns.Add("pol_znacka", typeof(string));
                                    dtSpol.Columns.Add("pol_nazev", typeof(string));
                                    dtSpol.Columns.Add("pol_varianta", typeof(string));
                                    dtSpol.Columns.Add("pol_joc", typeof(decimal));
                                    dtSpol.Columns.Add("pol_mj", typeof(string));
                                    dtSpol.Columns.Add("k_kateg_dod", typeof(int));
                                    dtSpol.Columns.Add("k_polozka_dod_meneprace", typeof(int));
                                    dtSpol.Columns.Add("mnozstvi_meneprace", typeof(decimal));
                                    dtSpol.Columns.Add("mnozstvi_viceprace", typeof(decimal));
                                    dtSpol.Columns.Add("mnozstvi_sparovane", typeof(decimal));
                                    dtSpol.Columns.Add("mnozstvi_nesparovane", typeof(decimal));
                                    f._KodPolDodKategDod = kodPolKatgDod;
                                    // Builds the item schema when the caller supplied a table
                                    // without columns, so the k_kateg_dod filter below has a
                                    // column to work on.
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
                                        vybraneKategoriePolozky.Columns.Add("k_kateg_dod", typeof(int));
                                        vybraneKategoriePolozky.Columns.Add("k_polozka_dod_meneprace", typeof(int));
                                        vybraneKategoriePolozky.Columns.Add("mnozstvi_meneprace", typeof(decimal));
                                        vybraneKategoriePolozky.Columns.Add("mnozstvi_viceprace", typeof(decimal));
                                        vybraneKategoriePolozky.Columns.Add("mnozstvi_sparovane", typeof(decimal));
                                        vybraneKategoriePolozky.Columns.Add("mnozstvi_nesparovane", typeof(decimal));
                                        vybraneKategoriePolozky.Columns.Add("zmena", typeof(bool));
                                    }
                                    // Each field is copied through TryParse, so a value that fails
                                    // to parse arrives in the dialog as 0.
                                    foreach (DataRow rvkp in vybraneKategoriePolozky.Select("k_kateg_dod = " + kodPolKatgDod))
                                    {
                                        int kod = 0;
                                        decimal jc = 0;
                                        decimal mMeneprace = 0;
                                        decimal mViceprace = 0;
                                        decimal sparovano = 0;
                                        decimal nesparovano = 0;

                                        Int32.TryParse(rvkp["k_polozka_dod_meneprace"].ToString(), out kod);
                                        decimal.TryParse(rvkp["pol_joc"].ToString(), out jc);
                                        decimal.TryParse(rvkp["mnozstvi_meneprace"].ToString(), out mMeneprace);
                                        decimal.TryParse(rvkp["mnozstvi_viceprace"].ToString(), out mViceprace);
                                        decimal.TryParse(rvkp["mnozstvi_sparovane"].ToString(), out sparovano);
                                        decimal.TryParse(rvkp["mnozstvi_nesparovane"].ToString(), out nesparovano);

                                        DataRow drvkp = dtSpol.NewRow();
                                        drvkp["OBJmax_cesta_objektu"] = rvkp["OBJmax_cesta_objektu"].ToString();
                                        drvkp["OBJmax_cesta_objektu_nazev"] = rvkp["OBJmax_cesta_objektu_nazev"].ToString();
                                        drvkp["pol_znacka"] = rvkp["pol_znacka"].ToString();
                                        drvkp["pol_nazev"] = rvkp["pol_nazev"].ToString();
                                        drvkp["pol_varianta"] = rvkp["pol_varianta"].ToString();
                                        drvkp["pol_joc"] = jc;
                                        drvkp["pol_mj"] = rvkp["pol_mj"].ToString();
                                        drvkp["k_kateg_dod"] = kodPolKatgDod;
                                        drvkp["k_polozka_dod_meneprace"] = kod;
                                        drvkp["mnozstvi_meneprace"] = mMeneprace;
                                        drvkp["mnozstvi_viceprace"] = mViceprace;
                                        drvkp["mnozstvi_sparovane"] = sparovano;
                                        drvkp["mnozstvi_nesparovane"] = nesparovano;

                                        dtSpol.Rows.Add(drvkp);
                                    }
                                    f._VybraneKategoriePolozky = dtSpol;
                                    // Only OK with at least one returned row changes anything: all
                                    // item rows for this id are removed and replaced by the
                                    // dialog's rows, each marked with zmena = true. OK with zero
                                    // rows keeps the old item rows.
                                    if (f.ShowDialog() == DialogResult.OK)
                                    {
                                        if (f._VybraneKategoriePolozky.Rows.Count > 0)
                                        {//ulozim polozky
                                            if (vybraneKategoriePolozky != null)
                                            {
                                                foreach (DataRow rvkp in vybraneKategoriePolozky.Select("k_kateg_dod = " + kodPolKatgDod))
                                                {
                                                    vybraneKategoriePolozky.Rows.Remove(rvkp);
                                                }
                                            }
                                            foreach (DataRow fRvkp in f._VybraneKategoriePolozky.Rows)
                                            {
                                                int kod = 0;
                                                decimal jc = 0;
                                                decimal mMeneprace = 0;
                                                decimal mViceprace = 0;
                                                decimal sparovano = 0;
                                                decimal nesparovano = 0;

                                                Int32.TryParse(fRvkp["k_polozka_dod_meneprace"].ToString(), out kod);
                                                decimal.TryParse(fRvkp["pol_joc"].ToString(), out jc);
                                                decimal.TryParse(fRvkp["mnozstvi_meneprace"].ToString(), out mMeneprace);
                                                decimal.TryParse(fRvkp["mnozstvi_viceprace"].ToString(), out mViceprace);
                                                decimal.TryParse(fRvkp["mnozstvi_sparovane"].ToString(), out sparovano);
                                                decimal.TryParse(fRvkp["mnozstvi_nesparovane"].ToString(), out nesparovano);

                                                DataRow drvkp = vybraneKategoriePolozky.NewRow();
                                                drvkp["OBJmax_cesta_objektu"] = fRvkp["OBJmax_cesta_objektu"].ToString();
                                                drvkp["OBJmax_cesta_objektu_nazev"] = fRvkp["OBJmax_cesta_objektu_nazev"].ToString();
                                                drvkp["pol_znacka"] = fRvkp["pol_znacka"].ToString();
                                                drvkp["pol_nazev"] = fRvkp["pol_nazev"].ToString();
                                                drvkp["pol_varianta"] = fRvkp["pol_varianta"].ToString();
                                                drvkp["pol_joc"] = jc;
                                                drvkp["pol_mj"] = fRvkp["pol_mj"].ToString();
                                                drvkp["k_kateg_dod"] = kodPolKatgDod;
                                                drvkp["k_polozka_dod_meneprace"] = kod;
                                                drvkp["mnozstvi_meneprace"] = mMeneprace;
                                                drvkp["mnozstvi_viceprace"] = mViceprace;
                                                drvkp["mnozstvi_sparovane"] = sparovano;
                                                drvkp["mnozstvi_nesparovane"] = nesparovano;
                                                drvkp["zmena"] = true;

                                                vybraneKategoriePolozky.Rows.Add(drvkp);

                                                //aktualizace hodnoty v pametMnozstviSparovanePolozky - tabulka zaznamenavajici zmeny spojene s vv vzhledem k SS
                                                if (pametMnozstviSparovanePolozky.Select("k_polozka_dod_meneprace = " + kod).Length > 0)
                                                {
                                                    // Every row already recorded for the same
                                                    // k_polozka_dod_meneprace takes the dialog's
                                                    // sparovane/nesparovane values; if none exists, a
                                                    // new row with only these three columns filled is
                                                    // added.
                                                    foreach (DataRow rAktPol in pametMnozstviSparovanePolozky.Select("k_polozka_dod_meneprace = " + kod))
                                                    {
                                                        rAktPol["mnozstvi_sparovane"] = sparovano;
                                                        rAktPol["mnozstvi_nesparovane"] = nesparovano;
                                                    }
                                                }
                                                else
                                                {
                                                    DataRow drNove = pametMnozstviSparovanePolozky.NewRow();
                                                    drNove["k_polozka_dod_meneprace"] = kod;
                                                    drNove["mnozstvi_sparovane"] = sparovano;
                                                    drNove["mnozstvi_nesparovane"] = nesparovano;

                                                    pametMnozstviSparovanePolozky.Rows.Add(drNove);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //pokud se nezatridilo celkove mnozstvi, vratim hodnotu zpet
                                        dataGridView1[2, e.RowIndex].Value = puvHodnotaMnozstvi;
                                    }
                                }
                            }  
                        }
                    }
                }
                celkemZatrideno += aktualniMnozstviHodnota;
            }

            // Remainder label and OK state are refreshed after every committed edit, using the
            // same rule as in the other handlers.
            lZbyvajiciMnozstvi.Text = StringResource.LoadString("strZbyvMnozstviKZatrideni") + Matika.Round(mnozstviZbyv - celkemZatrideno, pocetDesetinnychMist);

            if (mnozstviZbyv == celkemZatrideno || celkemZatrideno == 0)
                bOK.Enabled = true;
            else
                bOK.Enabled = false;
        }
        /// <summary>
        /// b OK, dialogresult OK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bOK_Click(object sender, EventArgs e)
        {
            // Releasing the lock first lets the close caused by bOK's DialogResult.OK pass
            // frmKategPolDod_FormClosing.
            nepovolZavritForm = false;
            // Clear removes the rows but keeps the columns, so a table supplied through
            // _VybraneKategorie keeps its own schema.
            vybraneKategorie.Clear();
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if (r.IsNewRow)
                    continue;
                else
                {
                    // Rows without a category or with the placeholder are left out of the result.
                    if (r.Cells[1].Value == null || r.Cells[1].Value.ToString() == "-1")
                        continue;
                    else
                    {
                        // Rows with no quantity or whose text is exactly "0" are left out as well.
                        if (r.Cells[2].Value == null || r.Cells[2].Value.ToString() == "0")
                            continue;
                        else
                        {
                            decimal hodnota = 0;
                            Decimal.TryParse(r.Cells[2].Value.ToString().Replace('.', ','), out hodnota);
                            // Values go in as id, category code and parsed quantity, matching the
                            // column order created in NactiDataGridView.
                            vybraneKategorie.Rows.Add(new Object[]{ r.Cells[0].Value, r.Cells[1].Value, hodnota } );
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Zmena velikosti buňky
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_Resize(object sender, EventArgs e)
        {
            // The guard skips resize events that occur before NactiDataGridView has added columns;
            // afterwards column 0 follows the grid width minus 223.
            if (dataGridView1.Columns.Count > 0)
                dataGridView1.Columns[0].Width = dataGridView1.Size.Width - 223;
        }
        /// <summary>
        /// pokud neni zatridni mnozstvi vse, nepovole zavrit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmKategPolDod_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Applies to every close request, so while the lock is on neither Storno nor the
            // window frame can close the form; the user is told and the close is cancelled.
            if (nepovolZavritForm)
            {
                MessageBox.Show(StringResource.LoadString("strMnozstviKategNebyloZatrideno"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// otevre formular pro seznam kategorii
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the Polozky button column reacts, and header clicks (row index -1) are ignored.
            if (e.ColumnIndex == 3 && e.RowIndex >= 0)
            {
                if (dataGridView1[1, e.RowIndex].Value == null)//pokud neni vyplneno combo vybrani kategorie, nejde polozku otevrit
                    return;
                int kodKategorie = 0;
                // The placeholder parses to -1, which is not in dsKodVychoziKateg, so such a row
                // ends in the message branch below.
                Int32.TryParse(dataGridView1[1, e.RowIndex].Value.ToString(), out kodKategorie);
                // The item dialog opens only for a category in dsKodVychoziKateg and a nonzero
                // jednotkovaCenaViceprace; a row with no id or no quantity returns silently.
                if (dsKodVychoziKateg != null && dsKodVychoziKateg.Tables[0].Rows.Count > 0 && dsKodVychoziKateg.Tables[0].Select("kod = " + kodKategorie).Length > 0 && jednotkovaCenaViceprace != 0)
                {
                    if (dataGridView1[0, e.RowIndex].Value == null || dataGridView1[2, e.RowIndex].Value == null) 
                        return;
                    Int32 kodPolKatgDod = 0;
                    Int32.TryParse(dataGridView1[0, e.RowIndex].Value.ToString(), out kodPolKatgDod);
                    decimal mnozstviZbyvajici = 0;
                    Decimal.TryParse(dataGridView1[2, e.RowIndex].Value.ToString().Replace('.', ','), out mnozstviZbyvajici);

                    frmKategPolPolozky f = new frmKategPolPolozky(iVar);
                    f._DodatekUzavren = dodatekUzavren;
                    f._PocetDesetinnychMist = pocetDesetinnychMist;
                    f._MnozstviZbyvajici = mnozstviZbyvajici;
                    f._JCViceprace = jednotkovaCenaViceprace;
                    f._PametMnozstviSparovanePolozky = pametMnozstviSparovanePolozky;
                    // Tells the dialog whether the category is one of the mutual-offset codes
                    // loaded in the constructor.
                    f._VzajemnyZapocet = dsKodVzajemnyZapocet.Tables[0].Select("kod = " + kodKategorie).Length > 0;
                    DataTable dtSpol = new DataTable();
                    dtSpol.Columns.Add("OBJmax_cesta_objektu", typeof(string));
                    dtSpol.Columns.Add("OBJmax_cesta_objektu_nazev", typeof(string));
                    dtSpol.Columns.Add("pol_znacka", typeof(string));
                    dtSpol.Columns.Add("pol_nazev", typeof(string));
                    dtSpol.Columns.Add("pol_varianta", typeof(string));
                    dtSpol.Columns.Add("pol_joc", typeof(decimal));
                    dtSpol.Columns.Add("pol_mj", typeof(string));
                    dtSpol.Columns.Add("k_kateg_dod", typeof(int));
                    dtSpol.Columns.Add("k_polozka_dod_meneprace", typeof(int));
                    dtSpol.Columns.Add("mnozstvi_meneprace", typeof(decimal));
                    dtSpol.Columns.Add("mnozstvi_viceprace", typeof(decimal));
                    dtSpol.Columns.Add("mnozstvi_sparovane", typeof(decimal));
                    dtSpol.Columns.Add("mnozstvi_nesparovane", typeof(decimal));
                    f._KodPolDodKategDod = kodPolKatgDod;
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
                        vybraneKategoriePolozky.Columns.Add("k_kateg_dod", typeof(int));
                        vybraneKategoriePolozky.Columns.Add("k_polozka_dod_meneprace", typeof(int));
                        vybraneKategoriePolozky.Columns.Add("mnozstvi_meneprace", typeof(decimal));
                        vybraneKategoriePolozky.Columns.Add("mnozstvi_viceprace", typeof(decimal));
                        vybraneKategoriePolozky.Columns.Add("mnozstvi_sparovane", typeof(decimal));
                        vybraneKategoriePolozky.Columns.Add("mnozstvi_nesparovane", typeof(decimal));
                        vybraneKategoriePolozky.Columns.Add("zmena", typeof(bool)); 
                    }
                    foreach (DataRow rvkp in vybraneKategoriePolozky.Select("k_kateg_dod = " + kodPolKatgDod))
                    {
                        int kod = 0;
                        decimal jc = 0;
                        decimal mMeneprace = 0;
                        decimal mViceprace = 0;
                        decimal sparovano = 0;
                        decimal nesparovano = 0;

                        Int32.TryParse(rvkp["k_polozka_dod_meneprace"].ToString(), out kod);
                        decimal.TryParse(rvkp["pol_joc"].ToString(), out jc);
                        decimal.TryParse(rvkp["mnozstvi_meneprace"].ToString(), out mMeneprace);
                        decimal.TryParse(rvkp["mnozstvi_viceprace"].ToString(), out mViceprace);
                        decimal.TryParse(rvkp["mnozstvi_sparovane"].ToString(), out sparovano);
                        decimal.TryParse(rvkp["mnozstvi_nesparovane"].ToString(), out nesparovano);

                        DataRow drvkp = dtSpol.NewRow();
                        drvkp["OBJmax_cesta_objektu"] = rvkp["OBJmax_cesta_objektu"].ToString();
                        drvkp["OBJmax_cesta_objektu_nazev"] = rvkp["OBJmax_cesta_objektu_nazev"].ToString();
                        drvkp["pol_znacka"] = rvkp["pol_znacka"].ToString();
                        drvkp["pol_nazev"] = rvkp["pol_nazev"].ToString();
                        drvkp["pol_varianta"] = rvkp["pol_varianta"].ToString();
                        drvkp["pol_joc"] = jc;
                        drvkp["pol_mj"] = rvkp["pol_mj"].ToString();
                        drvkp["k_kateg_dod"] = kodPolKatgDod;
                        drvkp["k_polozka_dod_meneprace"] = kod;
                        drvkp["mnozstvi_meneprace"] = mMeneprace;
                        drvkp["mnozstvi_viceprace"] = mViceprace;
                        drvkp["mnozstvi_sparovane"] = sparovano;
                        drvkp["mnozstvi_nesparovane"] = nesparovano;

                        dtSpol.Rows.Add(drvkp);
                    }
                    f._VybraneKategoriePolozky = dtSpol;
                    // The merge follows the same steps as in CellEndEdit; cancelling the dialog
                    // here leaves the quantity and the items unchanged.
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        if (f._VybraneKategoriePolozky.Rows.Count > 0)
                        {//ulozim polozky
                            if (vybraneKategoriePolozky != null)
                            {
                                foreach (DataRow rvkp in vybraneKategoriePolozky.Select("k_kateg_dod = " + kodPolKatgDod))
                                {
                                    vybraneKategoriePolozky.Rows.Remove(rvkp);
                                }
                            }
                            foreach (DataRow fRvkp in f._VybraneKategoriePolozky.Rows)
                            {
                                int kod = 0;
                                decimal jc = 0;
                                decimal mMeneprace = 0;
                                decimal mViceprace = 0;
                                decimal sparovano = 0;
                                decimal nesparovano = 0;

                                Int32.TryParse(fRvkp["k_polozka_dod_meneprace"].ToString(), out kod);
                                decimal.TryParse(fRvkp["pol_joc"].ToString(), out jc);
                                decimal.TryParse(fRvkp["mnozstvi_meneprace"].ToString(), out mMeneprace);
                                decimal.TryParse(fRvkp["mnozstvi_viceprace"].ToString(), out mViceprace);
                                decimal.TryParse(fRvkp["mnozstvi_sparovane"].ToString(), out sparovano);
                                decimal.TryParse(fRvkp["mnozstvi_nesparovane"].ToString(), out nesparovano);

                                DataRow drvkp = vybraneKategoriePolozky.NewRow();
                                drvkp["OBJmax_cesta_objektu"] = fRvkp["OBJmax_cesta_objektu"].ToString();
                                drvkp["OBJmax_cesta_objektu_nazev"] = fRvkp["OBJmax_cesta_objektu_nazev"].ToString();
                                drvkp["pol_znacka"] = fRvkp["pol_znacka"].ToString();
                                drvkp["pol_nazev"] = fRvkp["pol_nazev"].ToString();
                                drvkp["pol_varianta"] = fRvkp["pol_varianta"].ToString();
                                drvkp["pol_joc"] = jc;
                                drvkp["pol_mj"] = fRvkp["pol_mj"].ToString();
                                drvkp["k_kateg_dod"] = kodPolKatgDod;
                                drvkp["k_polozka_dod_meneprace"] = kod;
                                drvkp["mnozstvi_meneprace"] = mMeneprace;
                                drvkp["mnozstvi_viceprace"] = mViceprace;
                                drvkp["mnozstvi_sparovane"] = sparovano;
                                drvkp["mnozstvi_nesparovane"] = nesparovano;
                                drvkp["zmena"] = true;

                                vybraneKategoriePolozky.Rows.Add(drvkp); 

                                //aktualizace hodnoty v pametMnozstviSparovanePolozky - tabulka zaznamenavajici zmeny spojene s vv vzhledem k SS
                                if (pametMnozstviSparovanePolozky.Select("k_polozka_dod_meneprace = " + kod).Length > 0)
                                {
                                    // Same update as in CellEndEdit: existing rows for this
                                    // k_polozka_dod_meneprace are overwritten, otherwise one new
                                    // row is added.
                                    foreach (DataRow rAktPol in pametMnozstviSparovanePolozky.Select("k_polozka_dod_meneprace = " + kod))
                                    {
                                        rAktPol["mnozstvi_sparovane"] = sparovano;
                                        rAktPol["mnozstvi_nesparovane"] = nesparovano;
                                    }
                                } 
                                else
                                {
                                    DataRow drNove = pametMnozstviSparovanePolozky.NewRow();
                                    drNove["k_polozka_dod_meneprace"] = kod;
                                    drNove["mnozstvi_sparovane"] = sparovano;
                                    drNove["mnozstvi_nesparovane"] = nesparovano;

                                    pametMnozstviSparovanePolozky.Rows.Add(drNove);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A zero price takes precedence: it is reported even when the category is in
                    // dsKodVychoziKateg; only with a nonzero price does the category message
                    // appear.
                    if (jednotkovaCenaViceprace == 0)
                        MessageBox.Show(StringResource.LoadString("strChybyCenaPolViceprace"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    else                  
                        MessageBox.Show(StringResource.LoadString("strKategNeniVychoziAkce"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        /// <summary>
        /// cell begin edit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Reset on every edit, so CellEndEdit runs its item check only when the edit that just
            // ended was a quantity edit.
            radekEditovanehoMnozstvi = -1;
            // Saves the category code before a combo edit for cb_SelectedIndexChanged to compare
            // with; an empty cell gives -1 and a value that fails to parse gives 0.
            if (e.ColumnIndex == 1)
            { 
                if(dataGridView1[e.ColumnIndex, e.RowIndex].Value != null)
                    Int32.TryParse(dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString(), out puvodniHodnota);
                else
                    puvodniHodnota = -1;
            }
            // The raw previous quantity and its row are kept so that CellEndEdit can detect a
            // change and write the old value back when the item dialog is not confirmed.
            if (e.ColumnIndex == 2)
            {
                puvHodnotaMnozstvi = dataGridView1[e.ColumnIndex, e.RowIndex].Value;
                radekEditovanehoMnozstvi = e.RowIndex;
            }
        }
    }
}
