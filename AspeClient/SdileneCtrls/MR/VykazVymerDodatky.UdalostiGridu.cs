/*
 * Event handlers for a data grid and a head grid of C1 TrueDBGrid, plus the comboBox1 quantity
 * selector. BeforeColEdit decides whether a cell may be edited, using GridCellEnabled, the
 * realization row rule and per-column checks. It also stores the cell's prior value in the
 * predHodnota fields, which ComboSelect writes back when a new category or ZBV group is rejected.
 * Accepted choices are kept in dataZatrideniKateg or dataZatrideniSkupinyZBV, one entry per grid
 * row index, and each choice ends with _AcceptChanges, _RejectChanges, UpdateData and Update. Key
 * handlers filter typed characters and handle clipboard copy/paste, and every paste ends with
 * RecountHeaders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;

using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.MR
{
    public partial class VykazVymerDodatky : AspeBaseControl
    {
        /// <summary>
        /// Target mark for FormatujTextNaDecimal: every occurrence of
        /// _znackaProOddelovaniNahrazovana in the input is replaced by this mark before conversion.
        /// For example, "2.5" becomes "2,5". Both fields are public static, so a change made
        /// anywhere affects every later conversion.
        /// </summary>
        public static string _znackaProOddelovani = ",";
        /// <summary>
        /// Mark that FormatujTextNaDecimal searches for and replaces with _znackaProOddelovani.
        /// </summary>
        public static string _znackaProOddelovaniNahrazovana = ".";


        [Serializable]
        private partial struct IsolatedStorageData
        {
            /// <summary>
            /// Int fields that celk_sirka adds up; skupinyZBV is declared with them but celk_sirka
            /// never adds it.
            /// </summary>
            public int typ;
            public int nazev;
            public int mnozstvi;
            public int mnozstviProv;
            public int kategorieDod;
            public int hodnotaKategorieDod;
            public int hodnotaPrvniKategorieDod;
            public int hodnotaPetKategorieDod;
            public int skupinyZBV;

            /// <summary>
            /// String counterparts of the int fields above; celk_sirka does not read them.
            /// </summary>
            public string isfnSirkaTyp;
            public string isfnSirkaNazev;
            public string isfnSirkaMnozstvi;
            public string isfnSirkaMnozstviProv;
            public string isfnSirkaKategorieDod;
            public string isfnSirkaHodnotaKategorieDod;
            public string isfnSirkaHodnotaPrvniKategorieDod;
            public string isfnSirkaHodnotaPetKategorieDod;
            public string isfnSirkaSkupinyZBV;

            /// <summary>
            /// Sums the int fields, and the global ZBVskupiny flag decides how many are added. With
            /// the flag set it adds eight fields, from typ through hodnotaPetKategorieDod. Without
            /// it, only typ, nazev, mnozstvi and mnozstviProv are added. For example, typ=10,
            /// nazev=50, mnozstvi=8 and mnozstviProv=8 give 76 when the flag is off, whatever the
            /// other fields hold.
            /// </summary>
            public int celk_sirka
            {
                get 
                {
                    if (SdileneObjekty.ModulASPESpravce.ZBVskupiny)
                    {
                        return typ + nazev + mnozstvi + mnozstviProv + kategorieDod + hodnotaKategorieDod + hodnotaPrvniKategorieDod + hodnotaPetKategorieDod;
                    }
                    else
                    {
                        return typ + nazev + mnozstvi + mnozstviProv;
                    }
                }
            }

        }

        #region UdalostiPrekryteJmenaBunek
        /// <summary>
        /// Works with a null e. In that case the column index is taken as 2, no cancel is set, and
        /// only the previous-value capture runs. Every later column test repeats the "e != null ?
        /// e.ColIndex : 2" fallback.
        /// </summary>
        private void c1TrueDBGridData_BeforeColEdit(object sender, C1.Win.C1TrueDBGrid.BeforeColEditEventArgs e)
        {
            // Cells that GridCellEnabled reports as disabled in the data grid (first argument
            // false) are refused here. OwnerDrawCell paints the same cells with the Control
            // colour.
            if (this.GridCellEnabled(false, c1TrueDBGridData.Col, c1TrueDBGridData.Row) == false && (e != null)) e.Cancel = true;

            // In realization mode only the row at index vybranyDodatek can be edited, even when
            // the cell itself is enabled.
            if (jeRealizace && (e != null) && (c1TrueDBGridData.Row != vybranyDodatek))
                e.Cancel = true;

            // Column 2 holds a double quantity; its current value is kept in predHodnotaF. A
            // non-double value, such as DBNull, is stored as 0.
            if ((e != null ? e.ColIndex : 2) == 2)
            {
                if (data.Tables[0].Rows[c1TrueDBGridData.Row][(e != null ? e.ColIndex : 2)] is double)
                {
                    predHodnotaF = (double)data.Tables[0].Rows[c1TrueDBGridData.Row][(e != null ? e.ColIndex : 2)];
                }
                else
                {
                    predHodnotaF = 0;
                }
            }
            else if ((e != null ? e.ColIndex : 2) == 3)
            {
                if (data.Tables[0].Rows[c1TrueDBGridData.Row][(e != null ? e.ColIndex : 2)] is double)
                {
                    predHodnotaP = (double)data.Tables[0].Rows[c1TrueDBGridData.Row][(e != null ? e.ColIndex : 2)];
                }
                else
                {
                    predHodnotaP = 0;
                }
            }

            // predHodnotaCombo is reset to 0 whenever the edit is not on column 4 or the cell is
            // not an int. So it only holds a real code while a column 4 edit is in progress, which
            // is the value the category check in ComboSelect restores.
            if ((e != null ? e.ColIndex : 2) == 4 && data.Tables[0].Rows[c1TrueDBGridData.Row][(e != null ? e.ColIndex : 2)] is int)
            {
                predHodnotaCombo = (int)data.Tables[0].Rows[c1TrueDBGridData.Row][(e != null ? e.ColIndex : 2)];
            }
            else
            {
                predHodnotaCombo = 0;
            }

            // The ZBV group combo is column 7 when category columns are present and column 4
            // otherwise, the same test ComboSelect uses. If the text does not parse, TryParse
            // leaves predHodnotaComboSkupiny at 0.
            if ((skupinyZBV || Reklamace) && kategoriePolDod && (e != null ? e.ColIndex : 2) == 7
                || (skupinyZBV || Reklamace) && !kategoriePolDod && (e != null ? e.ColIndex : 2) == 4)
            {
                Decimal.TryParse(data.Tables[0].Rows[c1TrueDBGridData.Row][(e != null ? e.ColIndex : 2)].ToString(), out predHodnotaComboSkupiny);
            }

            // The column index of the countability cell depends on the flags: 15 when
            // RozlisovatZapocitatelne is combined with skupinyZBV or Reklamace, otherwise 13. This
            // test uses the grid's current Col, not e.ColIndex.
            if ((RozlisovatZapocitatelne && (skupinyZBV || Reklamace)) ? c1TrueDBGridData.Col == 15 : c1TrueDBGridData.Col == 13)
            {
                int kodDodatku = (int)data.Tables[0].Rows[c1TrueDBGridData.Row]["kod_dodatku"];

                // A row whose kod_dodatku is -1 can never be edited in this column, and no message
                // is shown.
                if (kodDodatku == -1)
                {
                    if (e != null) e.Cancel = true;
                }
                else if (!iModulRozpocet.ZmenaZapocitatelnostiPovolena(kodPolozky, kodDodatku))
                {
                    /*
                        Zmenit vlastnost nelze, je na polozku, na kterou je dodatek navazan, obsahujici 
                        polozky upresneni nebo existuji elementy, ktere jsou navazany na dodatky.
                    */

                    System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strNaPolozkuNavazanZP"), StringResource.LoadString("strASPE"),
                                                                    System.Windows.Forms.MessageBoxButtons.OK,
                                                                    System.Windows.Forms.MessageBoxIcon.Error);
                    
                    // When the server refuses the change, the user sees the message first and then
                    // the edit is cancelled. With a null e only the message appears.
                    if (e != null) e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Paints with the same rules as BeforeColEdit, so editable cells show SystemColors.Window
        /// and every other cell shows SystemColors.Control. In realization mode only enabled cells
        /// on the vybranyDodatek row look editable.
        /// </summary>
        private void c1TrueDBGridData_OwnerDrawCell(object sender, C1.Win.C1TrueDBGrid.OwnerDrawCellEventArgs e)
        {
            if (!jeRealizace) 
            {
                if (this.GridCellEnabled(false, e.Col, e.Row))
                    e.Style.BackColor = System.Drawing.SystemColors.Window;
                else e.Style.BackColor = System.Drawing.SystemColors.Control;
            }
            else
            {
                if (this.GridCellEnabled(false, e.Col, e.Row) && (e.Row == vybranyDodatek))
                    e.Style.BackColor = System.Drawing.SystemColors.Window;
                else e.Style.BackColor = System.Drawing.SystemColors.Control;
            }
        }

        /// <summary>
        /// Leaving the data grid calls GeneratePozicePolozkyChanging; entering it calls
        /// GeneratePozicePolozkyChanged.
        /// </summary>
        private void c1TrueDBGridData_Leave(object sender, System.EventArgs e)
        {
            this.GeneratePozicePolozkyChanging();
        }

        #endregion

        private void c1TrueDBGridData_Enter(object sender, System.EventArgs e)
        {
            // focusOnHead is cleared before the notification, so anything reading it during
            // GeneratePozicePolozkyChanged already sees the data grid as focused.
            focusOnHead = false;
            GeneratePozicePolozkyChanged();
        }

        /// <summary>
        /// Returns oldSel, the comboBox1 index stored by the last pass through
        /// comboBox1_SelectedValueChanged.
        /// </summary>
        public int SelectIndexMnozstvi
        {
            get { return oldSel; }
        }

        /// <summary>
        /// The breaknuti flag makes this handler run once per user change. Near the end it sets
        /// comboBox1.SelectedIndex again, which can raise the event a second time; that nested call
        /// finds breaknuti true and does nothing. The flag is cleared only after that assignment.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, System.EventArgs e)
        {
            /*
             * tato obsluha udalosti vyvolaji dve udalosti (na oba tri controly c1TrueDdbGridData, c1TrueDdbGridHead
             * a comboBox1. Pokud se jedna o ComboBox pak se musi tato obsluha odpojit, jinak by se vstup 
             * vyvolatel na tuto metodu ihned dostal opet sem :((
            */
            if (!breaknuti)
            {
                //breaknuti udalosti
                breaknuti = true;

                // The new index is stored before both grids are invalidated, so they repaint with
                // the current selection.
                oldSel = comboBox1.SelectedIndex;
                this.c1TrueDBGridHead.Invalidate();
                this.c1TrueDBGridData.Invalidate();

                /* Neni nezbytne, ale hodi se donatovat data...da se tak predejit predani
                 * nekonzistentnich udaju do ostatnich casti aplikace */

                try
                {
                    /*
                     * Implementoval jsem pozadavek na "zobrazeni" dodatku polozek (typ 7) a (typ 8), v
                     * pripade, ze je vybrano pracerubsato nebo material a zobrazit se smi hodnoty prace.
                    */
                    if ((kodPolozky > 0) || (kodPolozky == -1))
                    {
                        // The quantities are recalculated only when the combo's selected value is
                        // 1, and only for kodPolozky greater than 0 or equal to -1.
                        if (comboBox1.VybranaHodnota == 1)
                        {
                            // Returns the item or its predecessor as an IPolozkaRozpoctu. When
                            // nothing is returned, kodPrRStrom stays 0 and the grid data is left
                            // untouched.
                            IPolozkaRozpoctu _ir = iModulRozpocet.VratPRneboPredchudceTypuPR(kodPolozkyRStrom, kodPolozkyPredchRStrom);
                            int kodPrRStrom = _ir != null ? _ir.KodRStrom : 0;

                            if (_ir != null)
                            {
                                // Data is replaced in two cases: the returned item is this item
                                // and its parent is also an IPolozkaRozpoctu, or the returned item
                                // is the predecessor.
                                if ((kodPrRStrom == kodPolozkyRStrom && _ir.Parent is IPolozkaRozpoctu) ||
                                    (kodPrRStrom == kodPolozkyPredchRStrom && _ir != null))
                                {
                                    // Every row's mnozstvi and mnozstvi_prov is set to 0 first, so
                                    // rows with no match in the related data end up at 0 rather
                                    // than keeping stale values.
                                    foreach (DataRow r in data.Tables[0].Rows)
                                    {
                                        r["mnozstvi"] = 0;
                                        r["mnozstvi_prov"] = 0;
                                    }

                                    DataSet ds;
                                    // With kodPolozkyRStrom equal to -1, the related rows are
                                    // loaded by the returned item's own KodVety. Otherwise they
                                    // are loaded by its parent's KodVety.
                                    if (this.kodPolozkyRStrom != -1)
                                    {
                                        ds = iModulRozpocet.VratSouvisejiciPolozkyDodatku(((IPolozkaRozpoctu)_ir.Parent).KodVety);
                                    }
                                    else
                                    {
                                        ds = iModulRozpocet.VratSouvisejiciPolozkyDodatku(_ir.KodVety);
                                    }

                                    // Each related row is matched to grid rows by filtering on
                                    // kod_dodatku = k_dodatek, and its decimal quantities are
                                    // copied over. If several grid rows share that code, all of
                                    // them receive the values.
                                    foreach (DataRow r in ds.Tables[0].Rows)
                                    {
                                        DataRow[] drow = data.Tables[0].Select(" kod_dodatku = " + r["k_dodatek"].ToString());
                                        for (int i = 0; i < drow.Length; i++)
                                        {
                                            drow[i]["mnozstvi"] = (decimal)r["mnozstvi"];
                                            drow[i]["mnozstvi_prov"] = (decimal)r["mnozstvi_prov"];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Any exception from the recalculation is shown in a message box and
                    // swallowed. ComboMnozstviChanged is still raised, and the breaknuti guard is
                    // still reset afterwards.
                    System.Windows.Forms.MessageBox.Show(exc.ToString(), "Error");
                }

                /* Pokud je zadana udalost vyvolana, pak ciste jen predam sender a args */
                if (ComboMnozstviChanged != null)
                {
                    // Subscribers receive the original sender and arguments unchanged.
                    ComboMnozstviChanged(sender, e);
                }

                // zrusim breaknuti
                comboBox1.SelectedIndex = oldSel;
                // Clearing the flag last lets the next user change through the guard again.
                breaknuti = false;
            }
        }

        /// <summary>
        /// TrimStart and TrimEnd with an empty char array remove leading and trailing white space.
        /// Then the replaced mark is swapped and inner spaces are removed. For example, " 1 234.5 "
        /// becomes "1234,5", which Convert.ToDecimal reads using the current culture. Text that
        /// ends up empty gives 0. A null argument throws at TrimStart.
        /// </summary>
        public static decimal FormatujTextNaDecimal(string sCislo)
        {
            sCislo = sCislo.TrimStart(new Char[] { });
            sCislo = sCislo.TrimEnd(new Char[] { });
            sCislo = sCislo.Replace(_znackaProOddelovaniNahrazovana, _znackaProOddelovani);
            sCislo = sCislo.Replace(" ", "");

            if (sCislo == "") return decimal.Zero;
            try
            {
                // Only FormatException is caught and turned into 0. An out-of-range number raises
                // OverflowException, which reaches the caller.
                return Convert.ToDecimal(sCislo);
            }
            catch (FormatException)
            {
                return decimal.Zero;
            }
        }

        private void c1TrueDBGridData_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
             
        }

        /// <summary>
        /// Typed characters are filtered before the head grid uses them. A comma or a period
        /// becomes the first and only character of the current culture's CurrencyDecimalSeparator;
        /// Convert.ToChar throws if that string is not exactly one character long. Digits, minus,
        /// Backspace, Tab, Return and Escape pass through unchanged. Every other key is marked
        /// Handled, so the grid ignores it.
        /// </summary>
        private void c1TrueDBGridHead_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            string s = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;

            switch (e.KeyChar)
            {
                case ',':
                case '.':

                    // The new KeyChar is written into the same event arguments the grid is
                    // handling, so the grid inserts the converted separator. For example, '.'
                    // typed under a comma culture arrives as ','.
                    e.KeyChar = System.Convert.ToChar(s);
                    base.OnKeyPress(e);
                    break;

                case (char)(Keys.Back):     // backspace

                    base.OnKeyPress(e);
                    break;

                case (char)(Keys.Tab):
                case (char)(Keys.Return):
                case (char)(Keys.Escape):
                case '-':
                case '0':       /* vstupni mozne platne znaky..plus operatory */
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    base.OnKeyPress(e);
                    break;

                // Letters, spaces, '+' and any other unlisted character are suppressed.
                default:
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Applies the same character filter as c1TrueDBGridHead_KeyPress, here to keys typed into
        /// the data grid.
        /// </summary>
        private void c1TrueDBGridData_KeyPress(object sender, KeyPressEventArgs e)
        {
            string s = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;

            switch (e.KeyChar)
            {
                case ',':
                case '.':

                    e.KeyChar = System.Convert.ToChar(s);
                    base.OnKeyPress(e);
                    break;

                case (char)(Keys.Back):     // backspace

                    base.OnKeyPress(e);
                    break;

                case (char)(Keys.Tab):
                case (char)(Keys.Return):
                case (char)(Keys.Escape):
                case '-':
                case '0':       /* vstupni mozne platne znaky..plus operatory */
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    base.OnKeyPress(e);
                    break;

                default:
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Copy and paste shortcuts for the data grid. For a disabled cell the handler returns at
        /// once, so these keys go to the grid's default handling. Ctrl+C or Ctrl+Insert copies the
        /// cell text only from columns 2 and 3, but the key is marked Handled in every column.
        /// </summary>
        private void c1TrueDBGridData_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!GridCellEnabled(false, c1TrueDBGridData.Col, c1TrueDBGridData.Row)) return;

            if ((e.Control && e.KeyCode == Keys.C) || (e.Control && e.KeyCode == Keys.Insert))
            {
                if (c1TrueDBGridData.Col == 2 || c1TrueDBGridData.Col == 3)
                {
                    Clipboard.SetData(System.Windows.Forms.DataFormats.Text, c1TrueDBGridData[c1TrueDBGridData.Row, c1TrueDBGridData.Col].ToString());
                }

                e.Handled = true;
            }
            // Ctrl+V or Shift+Insert pastes. Clipboard text that does not parse as a decimal is
            // skipped, yet the key is still marked Handled and RecountHeaders still runs.
            if ((e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert))
            {
                decimal _jdnotka;
                // Pasting into column 2 also fills an empty mnozstvi_prov with the row's mnozstvi
                // value, so the second quantity is not left as DBNull.
                if ((c1TrueDBGridData.Col == 2) && decimal.TryParse(Convert.ToString(Clipboard.GetData(DataFormats.Text)), out _jdnotka))
                {
                    c1TrueDBGridData[c1TrueDBGridData.Row, c1TrueDBGridData.Col] = _jdnotka;
                    //Poskytne defaultni hodnotu 
                    if (data.Tables[0].Rows[c1TrueDBGridData.Row]["mnozstvi_prov"] == System.DBNull.Value)
                    {
                        data.Tables[0].Rows[c1TrueDBGridData.Row]["mnozstvi_prov"] = data.Tables[0].Rows[c1TrueDBGridData.Row]["mnozstvi"];
                    }
                }
                decimal _castka;
                // Pasting into column 3 fills an empty mnozstvi with 0 instead.
                if ((c1TrueDBGridData.Col == 3) && decimal.TryParse(Convert.ToString(Clipboard.GetData(DataFormats.Text)), out _castka))
                {
                    c1TrueDBGridData[c1TrueDBGridData.Row, c1TrueDBGridData.Col] = _castka;
                    //Poskytne defaultni hodnotu 
                    if (data.Tables[0].Rows[c1TrueDBGridData.Row]["mnozstvi"] == System.DBNull.Value)
                    {
                        data.Tables[0].Rows[c1TrueDBGridData.Row]["mnozstvi"] = 0;
                    }
                }

                e.Handled = true;

                this.RecountHeaders();
            }
        }

        /// <summary>
        /// Copy and paste for the head grid, with the same key combinations, column rules and
        /// enabled check as the data grid (GridCellEnabled with true). Unlike the data grid, a
        /// paste writes the clipboard object unparsed. The DBNull defaults then use dataHead
        /// columns 2 and 3 by index.
        /// </summary>
        private void c1TrueDBGridHead_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!GridCellEnabled(true, c1TrueDBGridHead.Col, c1TrueDBGridHead.Row)) return;

            if ((e.Control && e.KeyCode == Keys.C) || (e.Control && e.KeyCode == Keys.Insert))
            {
                if (c1TrueDBGridHead.Col == 2 || c1TrueDBGridHead.Col == 3)
                {
                    Clipboard.SetData(System.Windows.Forms.DataFormats.Text, c1TrueDBGridHead[c1TrueDBGridHead.Row, c1TrueDBGridHead.Col].ToString());
                }

                e.Handled = true;
            }
            if ((e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert))
            {
                if (c1TrueDBGridHead.Col == 2) // sum Q
                {
                    c1TrueDBGridHead[c1TrueDBGridHead.Row, c1TrueDBGridHead.Col] =
                        Clipboard.GetData(DataFormats.Text);
                    // An empty column 3 takes the value now in column 2.
                    if (dataHead.Tables[0].Rows[c1TrueDBGridHead.Row][3] == System.DBNull.Value) //sum Qprov nulll then copy sum Q
                    {
                        dataHead.Tables[0].Rows[c1TrueDBGridHead.Row][3] = dataHead.Tables[0].Rows[c1TrueDBGridHead.Row][2];
                    }
                }
                if (c1TrueDBGridHead.Col == 3) // sumQprov
                {
                    c1TrueDBGridHead[c1TrueDBGridHead.Row, c1TrueDBGridHead.Col] =
                        Clipboard.GetData(DataFormats.Text);
                    // An empty column 2 is set to 0 when column 3 is pasted.
                    if (dataHead.Tables[0].Rows[c1TrueDBGridHead.Row][2] == System.DBNull.Value) //sum Q then 0
                    {
                        dataHead.Tables[0].Rows[c1TrueDBGridHead.Row][2] = 0;
                    }
                }
                e.Handled = true;

                this.RecountHeaders();
            }
        }

        /// <summary>
        /// Turns editing of the data grid and the quantity combo on or off together. The head
        /// grid's edit state is not changed here.
        /// </summary>
        public void nastavEditaci(bool value)
        {
            this.c1TrueDBGridData.AllowUpdate = value;
            this.comboBox1.Enabled = value;
        }

        /// <summary>
        /// Runs up to three independent blocks, each chosen by flags and the column index: category
        /// selection in column 4, ZBV group selection, and a fallback category check when
        /// ZBVskupiny is on but neither categories nor groups are shown. A block that rejects a
        /// choice puts back the value stored by BeforeColEdit, then runs the closing sequence and
        /// returns.
        /// </summary>
        private void c1TrueDBGridData_ComboSelect(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            // Kategorie poldod
            if (kategoriePolDod && e.ColIndex == 4)
            {
                _AcceptChanges();
                // If the selected code cannot be read as an int, TryParse sets it to 0.
                int novaKategorie = -3;
                decimal mnozstvi = 0;
                int.TryParse(c1TrueDBGridData.Columns["k_torlador_kateg_dod"].Value.ToString(), out novaKategorie);
                decimal.TryParse(c1TrueDBGridData[c1TrueDBGridData.Row, "mnozstvi"].ToString(), out mnozstvi);

                // k_MP is the kod of the first c_kateg_dod row with meneprace = 1. That category
                // requires a negative quantity and every other category requires a non-negative
                // one. For example, with k_MP = 5, choosing 5 with quantity 3 is rejected, and
                // choosing 3 with quantity -2 is rejected.
                DataSet ds = iVar.ProvedPrikazVracejiciData("SELECT kod FROM c_kateg_dod WHERE meneprace = 1");
                if (ds != null && ds.Tables[0].Rows.Count != 0)
                {
                    int k_MP = 0;
                    int.TryParse(ds.Tables[0].Rows[0][0].ToString(), out k_MP);

                    if ((k_MP == novaKategorie) && mnozstvi >= 0)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strNelzeMenepraceKladneMnozstvi"), StringResource.LoadString("strASPE"),
                                                        System.Windows.Forms.MessageBoxButtons.OK,
                                                        System.Windows.Forms.MessageBoxIcon.Error);
                        c1TrueDBGridData.Columns["k_torlador_kateg_dod"].Value = predHodnotaCombo;
                        _AcceptChanges();
                        _RejectChanges();
                        c1TrueDBGridData.UpdateData();
                        this.Update();
                        return;
                    }
                    if ((k_MP != novaKategorie) && mnozstvi < 0)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strNelzeVicepraceZaporneMnozstvi"), StringResource.LoadString("strASPE"),
                                                        System.Windows.Forms.MessageBoxButtons.OK,
                                                        System.Windows.Forms.MessageBoxIcon.Error);
                        c1TrueDBGridData.Columns["k_torlador_kateg_dod"].Value = predHodnotaCombo;
                        _AcceptChanges();
                        _RejectChanges();
                        c1TrueDBGridData.UpdateData();
                        this.Update();
                        return;
                    }
                }
                else
                {
                    // When no such category exists, only the negative-quantity rule can apply, so
                    // any negative quantity is rejected.
                    if (mnozstvi < 0)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strNelzeVicepraceZaporneMnozstvi"), StringResource.LoadString("strASPE"),
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                        c1TrueDBGridData.Columns["k_torlador_kateg_dod"].Value = predHodnotaCombo;
                        _AcceptChanges();
                        _RejectChanges();
                        c1TrueDBGridData.UpdateData();
                        this.Update();
                        return;
                    }
                }

                // dataZmenenaKategorieDod marks that the stored category assignments differ.
                // Before any entry exists it is always set. Otherwise: -2 sets it unless the row
                // already has more than one entry, -1 sets it only if the row has an entry, and a
                // concrete code sets it when the row has no entry or a different kodKategDod.
                if (dataZatrideniKateg == null)
                {
                    dataZmenenaKategorieDod = true;
                }
                else
                {
                    // pokud nová karegorie není sumář a nebo nejsou zadány naskladněné, návrat do původního stavu
                    switch (novaKategorie)
                    {
                        //sumar
                        case -2:
                            {
                                if (dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row).Length > 1)
                                {
                                }
                                else
                                {
                                    dataZmenenaKategorieDod = true;
                                }
                                break;
                            }
                        //nic
                        case -1:
                            {
                                if (dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row).Length == 0)
                                {
                                }
                                else
                                {
                                    dataZmenenaKategorieDod = true;
                                }
                                break;
                            }
                        //kategorie PD a mnozstvi > 0
                        default:
                            {
                                if (dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row).Length != 0)
                                {
                                    int kategDodRadek = 0;
                                    int.TryParse(dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row)[0]["kodKategDod"].ToString(), out kategDodRadek);
                                    if (novaKategorie != kategDodRadek)
                                    {
                                        dataZmenenaKategorieDod = true;
                                    }
                                }
                                else
                                {
                                    dataZmenenaKategorieDod = true;
                                }
                                break;
                            }
                    }
                }

                // A row that already has several entries is handed to c1TrueDBGridData_ButtonClick
                // with null arguments, while povolButton is true, unless -2 was chosen. The table
                // update and the closing sequence below are skipped.
                if ((novaKategorie != -2) && dataZatrideniKateg != null && dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row).Length > 1)
                {
                    povolButton = true;
                    c1TrueDBGridData_ButtonClick(null, null);
                    povolButton = false;
                    return;
                }

                // pokud nyni existuje data pro ukladani a je v ni max 1 radek
                if (dataZatrideniKateg == null)
                {
                    // Entries are created lazily. cisloRadku holds the grid row index, so each
                    // entry follows its row's position in the grid rather than the row's kod.
                    dataZatrideniKateg = new DataTable();
                    dataZatrideniKateg.Columns.Add("kodDod", typeof(int));
                    dataZatrideniKateg.Columns.Add("kodKategDod", typeof(int));
                    dataZatrideniKateg.Columns.Add("mnozstvi", typeof(decimal));
                    dataZatrideniKateg.Columns.Add("zmena", typeof(bool));
                    dataZatrideniKateg.Columns.Add("cisloRadku", typeof(int));
                    dataZatrideniKateg.Columns.Add("kodPolDodKategDod", typeof(int));
                }

                // For -1 and for concrete codes, the row's existing entries are replaced by one
                // new entry. kodPolDodKategDod takes the current novaKodKategPolDod, which is then
                // decremented, so new entries get distinct, decreasing keys; if the counter is -1,
                // this entry gets -1 and the next gets -2.
                if (novaKategorie > -2)
                {
                    // pokud nyni existuje v datech pro ukladani pro tento dodatek nejmene 1 radek, pak odstranuji
                    foreach (DataRow r in dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row))
                    {
                        dataZatrideniKateg.Rows.Remove(r);
                    }

                    // pridani do databaze k ulozeni
                    {
                        DataRow r = dataZatrideniKateg.NewRow();
                        r["kodDod"] = c1TrueDBGridData[c1TrueDBGridData.Row, "kod"];
                        r["kodPolDodKategDod"] = novaKodKategPolDod;
                        r["kodKategDod"] = novaKategorie;
                        r["mnozstvi"] = mnozstvi;
                        r["zmena"] = true;
                        r["cisloRadku"] = c1TrueDBGridData.Row;
                        dataZatrideniKateg.Rows.Add(r);
                        novaKodKategPolDod--;
                    }
                }
                else
                {
                    // Choosing -2 adds no entry; c1TrueDBGridData_ButtonClick runs with
                    // povolButton set for the duration of the call.
                    if (novaKategorie == -2)
                    {
                        povolButton = true;
                        this.c1TrueDBGridData_ButtonClick(sender, e);
                        povolButton = false;
                    }
                }

                // pri kategorii nic se odznaci skupina 1
                if (novaKategorie == -1)
                {
                    // Choosing -1 also clears the mnozstvi_skup_1 column of the current row.
                    c1TrueDBGridData.Columns["mnozstvi_skup_1"].Value = false;
                }

                // Closing sequence, the same one the rejection branches use.
                _AcceptChanges();
                _RejectChanges();
                c1TrueDBGridData.UpdateData();
                this.Update();
            }

            // Skupiny ZBV
            // V ReklamaciZhotovitele je to bez kategorii poldod, ale ma skupiny zbv vzdy.
            if ((skupinyZBV || Reklamace) && kategoriePolDod && e.ColIndex == 7 || (skupinyZBV || Reklamace) && !kategoriePolDod && e.ColIndex == 4)
            {
                // ZBV group selection, following the same flow as the category block but with
                // dataZatrideniSkupinyZBV, predHodnotaComboSkupiny, novyKodSkupinyZBV and
                // povolButtonSkupZBV. In Reklamace mode this block runs even when skupinyZBV is
                // false.
                _AcceptChanges();
                int novaKategorie = -3;
                int kod_dodatku = -1;
                decimal mnozstvi = 0;
                int.TryParse(c1TrueDBGridData.Columns["k_skupiny_zbv"].Value.ToString(), out novaKategorie);
                int.TryParse(c1TrueDBGridData.Columns["kod_dodatku"].Value.ToString(), out kod_dodatku);

                decimal.TryParse(c1TrueDBGridData[c1TrueDBGridData.Row, "mnozstvi"].ToString(), out mnozstvi);

                // The group rules are enforced only when kontrola_pravidel_skupin_ZBV is a true
                // bool, the group table already exists and the chosen code is positive. Choosing
                // -1 or -2, or the first choice before the table exists, skips both
                // KontrolaSkupiny12 and KontrolaSkupiny5.
                object _vlastnost_KontrolaPravidel = (this.iVar as AspeServer.Interface.IRstrom).VratVlastnost("kontrola_pravidel_skupin_ZBV");

                if ((dataZatrideniSkupinyZBV != null) && _vlastnost_KontrolaPravidel != System.DBNull.Value && _vlastnost_KontrolaPravidel != null && (bool)_vlastnost_KontrolaPravidel && novaKategorie > 0)
                {
                    if (!iVar.KontrolaSkupiny12(novaKategorie, kod_dodatku, data, dataZatrideniSkupinyZBV, false, -1))
                    {
                        System.Windows.Forms.MessageBox.Show("Pokud je položka již ve skupině 3 nebo 4 nebo " +
                            "5, pak nemůže být ve skupině 1 nebo 2.", "Aspe",
                                                        System.Windows.Forms.MessageBoxButtons.OK,
                                                        System.Windows.Forms.MessageBoxIcon.Error);
                        c1TrueDBGridData.Columns["k_skupiny_zbv"].Value = predHodnotaComboSkupiny;
                        _AcceptChanges();
                        _RejectChanges();
                        c1TrueDBGridData.UpdateData();
                        this.Update();
                        return;
                    }

                    if (!iVar.KontrolaSkupiny5(novaKategorie, kod_dodatku, data, dataZatrideniSkupinyZBV, false, -1))
                    {
                        System.Windows.Forms.MessageBox.Show("Pokud byly položky zařazeny do skupiny 5," +
                                " mohou být další změny pouze do skupiny 5.", "Aspe",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                        c1TrueDBGridData.Columns["k_skupiny_zbv"].Value = predHodnotaComboSkupiny;
                        _AcceptChanges();
                        _RejectChanges();
                        c1TrueDBGridData.UpdateData();
                        this.Update();
                        return;
                    }
                }

                // dataZmenenaSkupinyZBV follows the same rules as dataZmenenaKategorieDod above.
                if (dataZatrideniSkupinyZBV == null)
                {
                    dataZmenenaSkupinyZBV = true;
                }
                else
                {
                    // pokud nová karegorie není sumář a nebo nejsou zadány naskladněné, návrat do původního stavu
                    switch (novaKategorie)
                    {
                            //sumar
                        case -2:
                            {
                                if (dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row).Length > 1)
                                {
                                }
                                else
                                {
                                    dataZmenenaSkupinyZBV = true;
                                }
                                break;
                            }
                            //nic
                        case -1:
                            {
                                if (dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row).Length == 0)
                                {
                                }
                                else
                                {
                                    dataZmenenaSkupinyZBV = true;
                                }
                                break;
                            }
                            //skupina ZBV a mnozstvi > 0
                        default:
                            {
                                if (dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row).Length != 0)
                                {
                                    int kategDodRadek = 0;
                                    int.TryParse(dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row)[0]["kodKategDod"].ToString(), out kategDodRadek);
                                    if (novaKategorie != kategDodRadek)
                                    {
                                        dataZmenenaSkupinyZBV = true;
                                    }
                                }
                                else
                                {
                                    dataZmenenaSkupinyZBV = true;
                                }
                                break;
                            }
                    }
                }

                // Unlike the category block, entries with kodKategDod -1 are not counted here. So
                // a row holding one real group entry and one -1 entry is not handed to
                // ButtonClick.
                if ((novaKategorie != -2) && dataZatrideniSkupinyZBV != null && dataZatrideniSkupinyZBV.Select("kodKategDod <> -1 and cisloRadku = " + c1TrueDBGridData.Row).Length > 1)
                {
                    povolButtonSkupZBV = true;
                    c1TrueDBGridData_ButtonClick(null, null);
                    povolButtonSkupZBV = false;
                    return;
                }

                // pokud nyni existuje data pro ukladani a je v ni max 1 radek
                if (dataZatrideniSkupinyZBV == null)
                {
                    dataZatrideniSkupinyZBV = new DataTable();
                    dataZatrideniSkupinyZBV.Columns.Add("kodDod", typeof(int));
                    dataZatrideniSkupinyZBV.Columns.Add("kodKategDod", typeof(int));
                    dataZatrideniSkupinyZBV.Columns.Add("mnozstvi", typeof(decimal));
                    dataZatrideniSkupinyZBV.Columns.Add("zmena", typeof(bool));
                    dataZatrideniSkupinyZBV.Columns.Add("cisloRadku", typeof(int));
                    dataZatrideniSkupinyZBV.Columns.Add("kodPolDodKategDod", typeof(int));
                }

                if (novaKategorie > -2)
                {
                    // pokud nyni existuje v datech pro ukladani pro tento dodatek nejmene 1 radek, pak odstranuji
                    foreach (DataRow r in dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row))
                    {
                        dataZatrideniSkupinyZBV.Rows.Remove(r);
                    }

                    // pridani do databaze k ulozeni
                    {
                        // Each new entry takes the current novyKodSkupinyZBV, which is then
                        // decremented, the same decreasing-key scheme as the category table.
                        DataRow r = dataZatrideniSkupinyZBV.NewRow();
                        r["kodDod"] = c1TrueDBGridData[c1TrueDBGridData.Row, "kod"];
                        r["kodPolDodKategDod"] = novyKodSkupinyZBV;
                        r["kodKategDod"] = novaKategorie;
                        r["mnozstvi"] = mnozstvi;
                        r["zmena"] = true;
                        r["cisloRadku"] = c1TrueDBGridData.Row;
                        dataZatrideniSkupinyZBV.Rows.Add(r);
                        novyKodSkupinyZBV--;
                    }
                }
                else
                {
                    if (novaKategorie == -2)
                    {
                        povolButtonSkupZBV = true;
                        this.c1TrueDBGridData_ButtonClick(sender, e);
                        povolButtonSkupZBV = false;
                    }
                }

                _AcceptChanges();
                _RejectChanges();
                c1TrueDBGridData.UpdateData();
                this.Update();
            }

            // kategorie skupiny zbv pro vice, ale nejsou zobrazeny skupiny ZBV
            // tady se to nastavi vzdy na ne relevantni, to je nicenerobici
            // v Reklamaci to tady taky nechci...
            if (SdileneObjekty.ModulASPESpravce.ZBVskupiny
                && !kategoriePolDod && !skupinyZBV && !Reklamace)
            {
                // Fallback for when ZBV groups exist globally but this grid shows neither
                // categories nor groups and is not in Reklamace mode. The old code is read before
                // UpdateData commits the new one, so a warning can restore it; a cell that does
                // not hold an int gives -2.
                int predHodnota = -2;
                if (c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex] is int)
                {
                    predHodnota = (int)c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex];
                }

                this.c1TrueDBGridData.UpdateData();

                // nejsou naskladneny MaR, cena MaR tedy null
                if (c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex] is int
                    && (int)c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex] < 0)
                {
                    // A negative code such as -1 or -2 clears the column to the right of the
                    // combo.
                    c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex + 1] = DBNull.Value;
                }
                // konkretni kategorie => sumar (-2); PP, MaR, M,...
                
                if (c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex] is int
                    && (int)c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex] == kodKategNula
                    && c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex - 2] is double
                    && (double)c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex - 2] > 0)
                {
                    // Choosing kodKategNula while the value two columns to the left is a positive
                    // double shows a warning and restores the previous code.
                    System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strNelzeKategNula"), StringResource.LoadString("strASPE"),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                    c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex] = predHodnota;
                }
                // sumar => konkretni kategorie
                
                if (c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex] is int
                    && (int)c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex] != kodKategNula
                    && (int)c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex] > -1
                    && c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex - 2] is double
                    && (double)c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex - 2] < 0)
                {
                    // Choosing any other non-negative code while that value is negative shows a
                    // warning and forces the code to -1.
                    System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strMusiKategNula"), StringResource.LoadString("strASPE"),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                    c1TrueDBGridData[c1TrueDBGridData.Row, e.ColIndex] = -1;
                }
            }
        }

        private void c1TrueDBGridData_FetchRowStyle(object sender, C1.Win.C1TrueDBGrid.FetchRowStyleEventArgs e)
        {
        }

        #region udalosti

        /// <summary>
        /// Returns false only in realization mode when the data grid's current row is not
        /// vybranyDodatek, the same rule BeforeColEdit applies.
        /// </summary>
        public bool VybrannyDodatekEditRealizace
        {
            get
            {
                if (jeRealizace && c1TrueDBGridData.Row != vybranyDodatek)
                    return false;
                else return true;
            }
        }

        /// <summary>
        /// CerpaniDodatku is read from the cerpani_dodatku property on iVar's parent, which is cast
        /// through IPrvek and IZakazka. It is assigned only when the property is a bool; otherwise
        /// the field keeps its previous value.
        /// </summary>
        private void VykazVymerDodatky_Load(object sender, System.EventArgs e)
        {
            c1TrueDBGridData.FetchRowStyles = true;
            object _cerpaniDodatku = (((AspeServer.Interface.IZakazka)((AspeServer.Interface.IPrvek)iVar).Parent).VratVlastnost("cerpani_dodatku"));

            if (_cerpaniDodatku is bool)
            {
                CerpaniDodatku = ((_cerpaniDodatku is bool) ? Convert.ToBoolean(_cerpaniDodatku) : false);
            }
        }
       
        /// <summary>
        /// Clearing jeRealizace removes the single-row limit from BeforeColEdit, OwnerDrawCell and
        /// VybrannyDodatekEditRealizace.
        /// </summary>
        public void nastavEnProVsechnyDodatky()
        {
            jeRealizace = false;
        }

        /// <summary>
        /// In PROJEKT mode focusOnHead is cleared only when the data table has exactly one row. In
        /// REALIZACE mode the grid moves to the vybranyDodatek row and focus leaves the head. Any
        /// other module changes nothing.
        /// </summary>
        public void NastavZBVNovePolozky()
        {
            if (SdileneObjekty.BeziciModul == TYP_MODULU.PROJEKT )
            {
                if (data.Tables[0].Rows.Count == 1)
                    focusOnHead = false;
            }
            // u realizace ponechavam zpusob jenz je tam.
            else if (SdileneObjekty.BeziciModul == TYP_MODULU.REALIZACE )
            {
                c1TrueDBGridData.Row = vybranyDodatek;
                focusOnHead = false;
            }
        }

        #endregion
    }
}
