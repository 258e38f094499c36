/*
 * Toggles the selection of item rows in a grid, fills in this period's performed and invoiced
 * quantities from each row's budget quantity, and then recomputes the remaining quantities, prices
 * and percentages in the bound data set. btnInverze_Click walks the grid rows and picks rows
 * according to the checked radio button. For each picked row it flips "vybrano", writes the new
 * quantities, undoes any value whose sign breaks the storno rule, and caps the quantities at what
 * is still left in the budget. It then calls prepocitejZbyvajiciMnozstvi(null), which recomputes
 * the derived columns for every row and compares two period totals. The fields Hlaseni and
 * Hlaseni2 are raised during the loop and turned into message boxes only after the recalculation.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.modulRealizace.Controls;
using C1.Win.C1FlexGrid;
using AspeClient.modulRealizace;
using AspeShared;

namespace AspeClient.modulRealizace.Akce
{
    public partial class frmHromadneCerpani : AspeBaseForm
    {
        /// <summary>
        /// Click handler that works on the grid cells directly and depends on
        /// prepocitejZbyvajiciMnozstvi to bring the derived columns, the totals and the error label
        /// up to date.
        /// </summary>
        private void btnInverze_Click(object sender, EventArgs e)
        {
            // Hlaseni is cleared here so its message reflects only this click. Both flags are also
            // cleared after their message is shown.
            Hlaseni = false;

            // Keeps a cell's previous value so that a write breaking the storno sign rule can be
            // undone right after it is made.
            decimal dOldValue = 0;

            // The row loop runs only when the grid is bound to a DataView. Otherwise the handler
            // goes straight to the recalculation and the messages.
            if (flex.DataSource is System.Data.DataView)
            {
                // A multiplier of one means a row receives its full budget quantity for the
                // period.
                decimal SetValueProcPrecerp = decimal.One;
                decimal SetValueCenaPrecerp = decimal.One;
                // The percentage in c1TextBox2 becomes a fraction. For example, 80 gives 0.8, so a
                // budget of 12.5 yields a period quantity of 10.
                if (checkBox1.Checked) SetValueProcPrecerp = Convert.ToDecimal(c1TextBox2.Value) / 100;
                if (chBPrecerpFakt.Checked) SetValueCenaPrecerp =decimal.One + Convert.ToDecimal(c1TBProcPrecerpFakt.Value)/100;

                // Index 0 is skipped as the grid's fixed header row, so data rows start at 1.
                for (int i = 1; i < flex.Rows.Count; i++)
                {
                    // In this mode only rows whose invoiced quantity to date already exceeds the
                    // budget are touched. Every other row keeps its selection and its values.
                    if (radioButton1.Checked)
                    {                        
                        // For example, 120 invoiced to date against a budget of 100 picks the row,
                        // while 100 against 100 does not.
                        if (Convert.ToDecimal(flex[i, "mn_fakt_dosud"]) > Convert.ToDecimal(flex[i, "mn_rozpocet"]))
                        {
                            // Flips a bool selection. A cell that does not hold a bool, such as
                            // DBNull, becomes selected.
                            flex[i, "vybrano"] = (flex[i, "vybrano"] is bool ? !((bool)flex[i, "vybrano"]) : true);

                            // The direct (decimal) cast sits outside any try block, so the cell
                            // must hold a boxed decimal or the handler throws.
                            dOldValue = (decimal)(flex[i, "mn_prov_obdobi"]);
                            // The quantity is rounded to desMnozstvi decimals. With a budget of
                            // 12.5, a multiplier of 0.8 and 2 decimals, the result is 10.00.
                            flex[i, "mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(flex[i, "mn_rozpocet"]) * SetValueProcPrecerp, desMnozstvi);
                            // When storno lines are distinguished, a storno document may not
                            // receive positive quantities and any other document may not receive
                            // negative ones. A value breaking this is reverted and the matching
                            // message flag is raised.
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && ((decimal)flex[i, "mn_prov_obdobi"]) > decimal.Zero)
                                {
                                    flex[i, "mn_prov_obdobi"] = dOldValue;
                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && ((decimal)flex[i, "mn_prov_obdobi"]) < decimal.Zero)
                                {
                                    flex[i, "mn_prov_obdobi"] = dOldValue;
                                    Hlaseni2 = true;
                                }

                            }

                            // When typ_dodatku is 1 the invoiced quantity is left as it was. Only
                            // the performed quantity changes.
                            if (typ_dodatku != 1)
                            {
                                dOldValue = (decimal)(flex[i, "mn_fakt_obdobi"]);
                                flex[i, "mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(flex[i, "mn_rozpocet"]) * SetValueProcPrecerp, desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && ((decimal)flex[i, "mn_fakt_obdobi"]) > decimal.Zero)
                                    {
                                        flex[i, "mn_fakt_obdobi"] = dOldValue;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && ((decimal)flex[i, "mn_fakt_obdobi"]) < decimal.Zero)
                                    {
                                        flex[i, "mn_fakt_obdobi"] = dOldValue;
                                        Hlaseni2 = true;
                                    }
                                }
                            }
                            // The percentage divides by the budget quantity. A zero budget or a
                            // cell that is not a decimal makes this throw, and the catch then
                            // stores 0.
                            try
                            {
                                dOldValue = (decimal)(flex[i, "pr_fakt_obdobi"]);
                                // Invoiced share of the budget in percent, rounded to 3 decimals.
                                // For example, 10 of 12.5 gives 80.000.
                                flex[i, "pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(flex[i, "mn_fakt_obdobi"]) / Convert.ToDecimal(flex[i, "mn_rozpocet"]) * 100, 3);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && ((decimal)flex[i, "pr_fakt_obdobi"]) > decimal.Zero)
                                    {
                                        flex[i, "pr_fakt_obdobi"] = dOldValue;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && ((decimal)flex[i, "pr_fakt_obdobi"]) < decimal.Zero)
                                    {
                                        flex[i, "pr_fakt_obdobi"] = dOldValue;
                                        Hlaseni2 = true;
                                    }
                                }
                            }
                            catch
                            {
                                flex[i, "pr_fakt_obdobi"] = 0;
                            }
                        }
                    }
                    else if (radioButton3.Checked)
                    {
                        // Tolerance factor for the invoiced-to-date comparison. With 10 entered, a
                        // budget of 100 lets rows with less than 110 invoiced be picked.
                        decimal proc = 1;
                        if (chBPrecerpFakt.Checked) proc = 1 + Convert.ToDecimal(c1TBProcPrecerpFakt.Value) / 100;
                        else proc = 1;
                        //vybrat radky s kladnym zbyvajicim mnozstvi
                        if (Convert.ToDecimal(flex[i, "mn_fakt_dosud"]) < Convert.ToDecimal(flex[i, "mn_rozpocet"]) * proc)
                        {
                            // The selection is flipped exactly as in the other modes, so a second
                            // click on the same row set flips it back.
                            flex[i, "vybrano"] = (flex[i, "vybrano"] is bool ? !((bool)flex[i, "vybrano"]) : true);

                            dOldValue = (decimal)(flex[i, "mn_prov_obdobi"]);
                            // The quantity comes from the budget times SetValueProcPrecerp, not
                            // from the remaining amount. The cap after the mode branches limits it
                            // later.
                            flex[i, "mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(flex[i, "mn_rozpocet"]) * SetValueProcPrecerp, desMnozstvi);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && ((decimal)flex[i, "mn_prov_obdobi"]) > decimal.Zero)
                                {
                                    flex[i, "mn_prov_obdobi"] = dOldValue;
                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && ((decimal)flex[i, "mn_prov_obdobi"]) < decimal.Zero)
                                {
                                    flex[i, "mn_prov_obdobi"] = dOldValue;
                                    Hlaseni2 = true;
                                }

                            }

                            if (typ_dodatku != 1)
                            {
                                dOldValue = (decimal)(flex[i, "mn_fakt_obdobi"]);
                                flex[i, "mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(flex[i, "mn_rozpocet"]) * SetValueProcPrecerp, desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && ((decimal)flex[i, "mn_fakt_obdobi"]) > decimal.Zero)
                                    {
                                        flex[i, "mn_fakt_obdobi"] = dOldValue;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && ((decimal)flex[i, "mn_fakt_obdobi"]) < decimal.Zero)
                                    {
                                        flex[i, "mn_fakt_obdobi"] = dOldValue;
                                        Hlaseni2 = true;
                                    }
                                }
                            }
                            try
                            {
                                dOldValue = (decimal)(flex[i, "pr_fakt_obdobi"]);
                                // If the budget is zero the division throws, and the catch below
                                // stores 0 instead of a percentage.
                                flex[i, "pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(flex[i, "mn_fakt_obdobi"]) / Convert.ToDecimal(flex[i, "mn_rozpocet"]) * 100, 3);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && ((decimal)flex[i, "pr_fakt_obdobi"]) > decimal.Zero)
                                    {
                                        flex[i, "pr_fakt_obdobi"] = dOldValue;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && ((decimal)flex[i, "pr_fakt_obdobi"]) < decimal.Zero)
                                    {
                                        flex[i, "pr_fakt_obdobi"] = dOldValue;
                                        Hlaseni2 = true;
                                    }
                                }
                            }
                            catch
                            {
                                flex[i, "pr_fakt_obdobi"] = 0;
                            }
                        }
                    }
                    else
                    {
                        // In this mode every data row is flipped and refilled, whatever it has
                        // invoiced so far.
                        flex[i, "vybrano"] = (flex[i, "vybrano"] is bool ? !((bool)flex[i, "vybrano"]) : true);

                        dOldValue = (decimal)(flex[i, "mn_prov_obdobi"]);
                        // The same storno sign check as in the other modes follows. The old value
                        // must be captured before this write so it can be restored.
                        flex[i, "mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(flex[i, "mn_rozpocet"]) * SetValueProcPrecerp, desMnozstvi);
                        if (RozlisovatStornoZP)
                        {
                            if (JeStornoZP && ((decimal)flex[i, "mn_prov_obdobi"]) > decimal.Zero)
                            {
                                flex[i, "mn_prov_obdobi"] = dOldValue;
                                Hlaseni = true;
                            }
                            if (!JeStornoZP && ((decimal)flex[i, "mn_prov_obdobi"]) < decimal.Zero)
                            {
                                flex[i, "mn_prov_obdobi"] = dOldValue;
                                Hlaseni2 = true;
                            }

                        }

                        if (typ_dodatku != 1)
                        {
                            dOldValue = (decimal)(flex[i, "mn_fakt_obdobi"]);
                            flex[i, "mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(flex[i, "mn_rozpocet"]) * SetValueProcPrecerp, desMnozstvi);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && ((decimal)flex[i, "mn_fakt_obdobi"]) > decimal.Zero)
                                {
                                    flex[i, "mn_fakt_obdobi"] = dOldValue;
                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && ((decimal)flex[i, "mn_fakt_obdobi"]) < decimal.Zero)
                                {
                                    flex[i, "mn_fakt_obdobi"] = dOldValue;
                                    Hlaseni2 = true;
                                }
                            }

                        }
                        // The percentage is always recomputed from mn_fakt_obdobi, so it follows
                        // the value that remains after any revert.
                        try
                        {
                            dOldValue = (decimal)(flex[i, "pr_fakt_obdobi"]);
                            flex[i, "pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(flex[i, "mn_fakt_obdobi"]) / Convert.ToDecimal(flex[i, "mn_rozpocet"]) * 100, 3);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && ((decimal)flex[i, "pr_fakt_obdobi"]) > decimal.Zero)
                                {
                                    flex[i, "pr_fakt_obdobi"] = dOldValue;
                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && ((decimal)flex[i, "pr_fakt_obdobi"]) < decimal.Zero)
                                {
                                    flex[i, "pr_fakt_obdobi"] = dOldValue;
                                    Hlaseni2 = true;
                                }
                            }
                        }
                        catch
                        {
                            flex[i, "pr_fakt_obdobi"] = 0;
                        }
                    }
                    //konroly

                    if ((decimal)flex[i, "mn_fakt_obdobi"] > (decimal)flex[i, "mn_rozpocet"] - (decimal)flex[i, "mn_fakt_dosud"])
                    {
                        // The invoiced period quantity is capped at budget minus invoiced to date.
                        // For example, budget 100 with 70 invoiced caps it at 30. When typ_dodatku
                        // is 1 the quantity is not changed.
                        if (typ_dodatku != 1)
                        {
                            flex[i, "mn_fakt_obdobi"] = (decimal)flex[i, "mn_rozpocet"] - (decimal)flex[i, "mn_fakt_dosud"];
                        }

                        // The percentage is recomputed even when the quantity was not capped, with
                        // the same zero-budget fallback to 0.
                        try
                        {
                            flex[i, "pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(flex[i, "mn_fakt_obdobi"]) / Convert.ToDecimal(flex[i, "mn_rozpocet"]) * 100, 3);
                        }
                        catch
                        {
                            flex[i, "pr_fakt_obdobi"] = 0;
                        }
                    }

                    // The same cap is applied to the performed quantity, using performed to date.
                    // For example, budget 50 with 45 performed caps it at 5. This check runs for
                    // every row the loop visits.
                    if ((decimal)flex[i, "mn_prov_obdobi"] > (decimal)flex[i, "mn_rozpocet"] - (decimal)flex[i, "mn_prov_dosud"])
                    {
                        flex[i, "mn_prov_obdobi"] = (decimal)flex[i, "mn_rozpocet"] - (decimal)flex[i, "mn_prov_dosud"];
                    }
                }
            }
            // Passing null makes the recalculation cover every row of the data set, not a single
            // row.
            prepocitejZbyvajiciMnozstvi(null);

            // Only one message is shown, however many cells were reverted during the loop.
            if (Hlaseni)
            {
                MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strCeprPOl"), AspeClient.modulRealizace.Controls.StringResource.GetString("strASPE"));
                Hlaseni = false;
            }
            if (Hlaseni2)
            {
                MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strCerpPOlNep"), AspeClient.modulRealizace.Controls.StringResource.GetString("strASPE"));
                Hlaseni2 = false;
            }
        }

        /// <summary>
        /// Recomputes the remaining quantities, the period and remaining prices, and the overall
        /// percentage. An int argument limits this to one data-set row; any other argument covers
        /// all rows. It then totals the selected rows to fill c1TextBox1 and lblChyba.
        /// </summary>
        private void prepocitejZbyvajiciMnozstvi(object iRow)
        {
            decimal chyba;
            decimal chybaPerPol;

            // The int is used as an index into dsPol.Tables[0].Rows, so it must be a data-set row
            // index, not a grid row index.
            if (iRow is int)
            {
                // This single-row path casts "vybrano" without a type check, so the cell must hold
                // a bool. An unselected row gets its period values cleared.
                if (!(bool)dsPol.Tables[0].Rows[(int)iRow]["vybrano"])
                {
                    dsPol.Tables[0].Rows[(int)iRow]["mn_prov_obdobi"] = 0;
                    dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_obdobi"] = 0;
                    dsPol.Tables[0].Rows[(int)iRow]["pr_fakt_obdobi"] = 0;
                }
                // Remaining equals budget minus done to date minus this period. For example, 100 −
                // 30 − 20 gives 50, rounded to desMnozstvi decimals.
                dsPol.Tables[0].Rows[(int)iRow]["mn_prov_zbyva"] = Math.Round(Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet"]) -
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_prov_dosud"]) -
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_prov_obdobi"]), desMnozstvi);
                dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_zbyva"] = Math.Round(Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet"]) -
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_dosud"]) -
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_obdobi"]), desMnozstvi);

                // The "_akt" variants use the current budget and the current to-date figures but
                // subtract the same period quantity.
                dsPol.Tables[0].Rows[(int)iRow]["mn_prov_zbyva_akt"] = Math.Round(Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet_akt"]) -
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_prov_dosud_akt"]) -
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_prov_obdobi"]), desMnozstvi);
                dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_zbyva_akt"] = Math.Round(Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet_akt"]) -
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_dosud_akt"]) -
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_obdobi"]), desMnozstvi);
                dsPol.Tables[0].Rows[(int)iRow]["mn_prov_zbyva"] = Math.Round(Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet"]) -
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_prov_dosud"]) -
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_prov_obdobi"]), desMnozstvi);
                dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_zbyva"] = Math.Round(Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet"]) -
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_dosud"]) -
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_obdobi"]), desMnozstvi);

                // Prices are the unit price "joc" times the quantity, rounded to desCena decimals.
                // For example, 12.50 × 4 gives 50.00.
                dsPol.Tables[0].Rows[(int)iRow]["cena_fakt_obdobi"] = Math.Round(Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["joc"]) *
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_obdobi"]), desCena);
                dsPol.Tables[0].Rows[(int)iRow]["cena_fakt_zbyva"] = Math.Round(Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["joc"]) *
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_zbyva"]), desCena);

                // A zero budget gives 0 instead of dividing. Otherwise it is (period + to date) /
                // budget × 100. For example, (20 + 30) / 100 gives 50.000.
                dsPol.Tables[0].Rows[(int)iRow]["pr_celkem"] = Math.Round(Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet"]) == 0 ? 0 :
                    (Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_obdobi"]) + Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_dosud"])) /
                        Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet"]) * 100, 3);
            }
            else
            {
                // Without a loaded data set this path does nothing. Unlike the single-row path,
                // any non-bool "vybrano" here counts as unselected and gets its period values
                // cleared.
                if (dsPol != null && dsPol.Tables.Count > 0)
                    foreach (DataRow dsRow in dsPol.Tables[0].Rows)
                    {
                        if (!(dsRow["vybrano"] is bool && (bool)dsRow["vybrano"]))
                        {
                            dsRow["mn_prov_obdobi"] = 0;
                            dsRow["mn_fakt_obdobi"] = 0;
                            dsRow["pr_fakt_obdobi"] = 0;
                        }
                        dsRow["mn_prov_zbyva"] = Math.Round(Convert.ToDecimal(dsRow["mn_rozpocet"]) -
                            Convert.ToDecimal(dsRow["mn_prov_dosud"]) -
                            Convert.ToDecimal(dsRow["mn_prov_obdobi"]), desMnozstvi);
                        dsRow["mn_fakt_zbyva"] = Math.Round(Convert.ToDecimal(dsRow["mn_rozpocet"]) -
                            Convert.ToDecimal(dsRow["mn_fakt_dosud"]) -
                            Convert.ToDecimal(dsRow["mn_fakt_obdobi"]), desMnozstvi);

                        dsRow["mn_prov_zbyva_akt"] = Math.Round(Convert.ToDecimal(dsRow["mn_rozpocet_akt"]) -
                            Convert.ToDecimal(dsRow["mn_prov_dosud_akt"]) -
                            Convert.ToDecimal(dsRow["mn_prov_obdobi"]), desMnozstvi);
                        dsRow["mn_fakt_zbyva_akt"] = Math.Round(Convert.ToDecimal(dsRow["mn_rozpocet_akt"]) -
                            Convert.ToDecimal(dsRow["mn_fakt_dosud_akt"]) -
                            Convert.ToDecimal(dsRow["mn_fakt_obdobi"]), desMnozstvi);

                        dsRow["cena_fakt_obdobi"] = Math.Round(Convert.ToDecimal(dsRow["joc"]) *
                            Convert.ToDecimal(dsRow["mn_fakt_obdobi"]), desCena);
                        dsRow["cena_fakt_zbyva"] = Math.Round(Convert.ToDecimal(dsRow["joc"]) *
                            Convert.ToDecimal(dsRow["mn_fakt_zbyva"]), desCena);


                        dsRow["pr_celkem"] = Math.Round(Convert.ToDecimal(dsRow["mn_rozpocet"]) == 0 ? 0 :
                            (Convert.ToDecimal(dsRow["mn_fakt_obdobi"]) + Convert.ToDecimal(dsRow["mn_fakt_dosud"])) /
                                Convert.ToDecimal(dsRow["mn_rozpocet"]) * 100, 3);
                    }
            }
            // Both totals are rebuilt from zero on every call, over the selected rows only.
            chyba = 0;
            chybaPerPol = 0;
            if (dsPol != null && dsPol.Tables.Count > 0)
                foreach (DataRow dsRow in dsPol.Tables[0].Rows)
                {
                    // The same bool check as above applies, so DBNull selections add nothing to
                    // the totals.
                    if (dsRow["vybrano"] is bool && (bool)dsRow["vybrano"])
                    {
                        // Sums unit price times performed period quantity, rounding each row
                        // before adding.
                        chyba = chyba + Math.Round(Convert.ToDecimal(dsRow["joc"]) * Convert.ToDecimal(dsRow["mn_prov_obdobi"]), desCena);
                        // Sums the invoiced period prices already computed above, so it follows
                        // mn_fakt_obdobi rather than mn_prov_obdobi.
                        chybaPerPol = chybaPerPol + Math.Round(Convert.ToDecimal(dsRow["cena_fakt_obdobi"]), desCena);
                    }
                }

            // The text box shows the invoiced total.
            c1TextBox1.Value=chybaPerPol;
            // The label is filled only when the two totals differ. For example, if performed work
            // totals 1000.00 but invoiced totals 900.00, the label shows the message followed by
            // 1,000.00.
            if (chyba != chybaPerPol) lblChyba.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("strProvCenaLisi") + " " + chyba.ToString("###########,0.00");
                else lblChyba.Text = "";
            // Called last, after every derived value and the label have been updated.
            prebarviRadkyPodleTypu();
        }
    }
}
