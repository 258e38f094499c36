/*
 * Spreads a price over the rows of the form's item table (`dsPol`) that have `vybrano` set to
 * true. For each row it fills this period's invoiced quantity (`mn_fakt_obdobi`), invoiced
 * percentage (`pr_fakt_obdobi`) and performed quantity (`mn_prov_obdobi`). One variant scales each
 * row's full budget quantity; the other scales only the quantity each row has left. Both work in
 * two passes: first they price the eligible rows to get a total and a ratio, then they write
 * per-row values capped at the remaining quantity, which may be raised by an over-draw percentage.
 * After the rows are filled, each variant calls `prepocitejZbyvajiciMnozstvi`, updates the
 * percentage text box, locks the grid columns when needed and shows any sign-rule warnings. Both
 * share form state: `flex`, the `Hlaseni`/`Hlaseni2` flags, `typ_dodatku` and the
 * `RozlisovatStornoZP`/`JeStornoZP` sign rule.
 */
using System;
using System.Windows.Forms;
using AspeClient.modulRealizace.Controls;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using C1.Win.C1FlexGrid;
using System.Data;
using AspeClient.modulAspe;
using Aldemex.Dms.Shared;
using AspeShared.Dodatky;

namespace AspeClient.modulRealizace.Akce
{
    public partial class frmHromadneCerpani : AspeBaseForm
    {
        #region public functions
        /// <summary>
        /// Distributes `cena` in proportion to each selected row's full budget price. A `cena` of
        /// -1 means "use `procento` percent of the total instead". `procPrecerpaniF` and
        /// `procPrecerpaniP` are the allowed over-draw percentages for invoiced and performed
        /// quantities. `kontrolovatFak` turns on an extra limit on the performed quantity.
        /// </summary>
        private void narviCenuDoPolozek(decimal cena, decimal procento, decimal procPrecerpaniF, decimal procPrecerpaniP, bool kontrolovatFak)
        {
            // With no item data set loaded, nothing is changed, and the grid's editing flags and
            // the warnings stay as they were.
            if (dsPol == null) return;
            
            // Turns the percentage into a multiplier for the budget quantity: 0 gives 1, and 10
            // gives (100+10)/100 = 1.10, so 10 percent over budget is allowed.
            if (procPrecerpaniF == 0)
            {
                procPrecerpaniF = 1;
            }
            else
            {
                procPrecerpaniF = (100 + procPrecerpaniF) / 100;
            }
            
            // The same conversion for the performed side, so invoiced and performed limits can
            // differ.
            if (procPrecerpaniP == 0)
            {
                procPrecerpaniP = 1;
            }
            else
            {
                procPrecerpaniP = (100 + procPrecerpaniP) / 100;
            }

            // povoleni zadavani mnozstvi
            flex.Cols["mn_fakt_obdobi"].AllowEditing = true;
            flex.Cols["mn_prov_obdobi"].AllowEditing = true;
            flex.Cols["pr_fakt_obdobi"].AllowEditing = true;
            
            // Running totals from the first pass: `celkemPol` is the budget price of all selected
            // rows, while `celkemFak` and `celkemProv` count only rows that still have room on
            // their side.
            decimal celkemPol = 0;
            decimal celkemFak = 0;
            decimal celkemProv = 0;
            decimal predchozi = 0;
            // Only `Hlaseni` is cleared here; both flags are cleared again after their message box
            // is shown.
            Hlaseni = false;

            // First pass: collects totals only and writes nothing to the rows.
            foreach (DataRow r in dsPol.Tables[0].Rows)
            {
                // A row counts as selected only when `vybrano` holds a real boolean true, so
                // `DBNull` or any other type leaves the row out.
                if (r["vybrano"] is bool && (((bool)r["vybrano"])))
                {
                    // Budget price of the row, `joc` times `mn_rozpocet`, rounded with `desCena`;
                    // this total only feeds the percentage text box at the end.
                    celkemPol += Znacky.Round5(Convert.ToDecimal(r["joc"]) * Convert.ToDecimal(r["mn_rozpocet"]), desCena);
                    // Room left = budget quantity times the over-draw multiplier minus the
                    // quantity already invoiced. A row with no room adds nothing to `celkemFak`,
                    // yet what it adds is its full (raised) price, not the remaining part.
                    if (Convert.ToDecimal(r["mn_rozpocet"])*procPrecerpaniF-Convert.ToDecimal(r["mn_fakt_dosud"]) > 0)
                    {
                        celkemFak += Znacky.Round5(Convert.ToDecimal(r["joc"]) * (Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpaniF), desCena);
                    }
                    // Same test for the performed side, against `mn_prov_dosud` and the performed
                    // multiplier.
                    if (Convert.ToDecimal(r["mn_rozpocet"])*procPrecerpaniP - Convert.ToDecimal(r["mn_prov_dosud"]) > 0)
                    {
                        celkemProv += Znacky.Round5(Convert.ToDecimal(r["joc"]) * (Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpaniP), desCena);
                    }
                }
            }

            // -1 is a sentinel. Example: `celkemFak` = 1000 and `procento` = 30 give `cena` = 300.
            if (cena == -1)
            {
                cena = celkemFak * procento / 100;
            }
            else
            {
                // An explicit price above `celkemFak` multiplied once more by the over-draw factor
                // is cut down to that amount.
                if (cena > celkemFak * procPrecerpaniF) cena = celkemFak * procPrecerpaniF;
            }
            // Share of the total that this period takes. If a total is zero the share is 1, so no
            // division by zero can happen. `poProv` divides the same `cena` by the performed
            // total, so the two shares differ when the totals do.
            decimal poFak = (celkemFak == 0) ? 1 : cena / celkemFak;
            decimal poProv = (celkemProv == 0) ? 1 : cena / celkemProv;

            // Second pass: every row gets values written, and rows not selected or with no room
            // are set to zero.
            foreach (DataRow r in dsPol.Tables[0].Rows)
            {
                if (r["vybrano"] is bool && (((bool)r["vybrano"])))
                {
                    // Only the invoiced room decides whether a row is filled; the performed
                    // quantity of a row with no invoiced room is zeroed too.
                    if (Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpaniF - Convert.ToDecimal(r["mn_fakt_dosud"]) > 0)
                    {
                        // For `typ_dodatku` 1 the invoiced percentage and quantity are not set
                        // from the share here, but the caps below still apply to them.
                        if (typ_dodatku != 1)
                        {
                            predchozi = (decimal)r["pr_fakt_obdobi"];
                            // Percentage of the budget billed this period. Example: a share of 0.3
                            // gives 30.000.
                            r["pr_fakt_obdobi"] = Znacky.Round5((poFak * 100), 3);
                            // When the sign rule is on, a storno period (`JeStornoZP` true) may
                            // not get a positive value, and any other period may not get a
                            // negative one. A breach restores the row's previous value and raises
                            // `Hlaseni` (storno) or `Hlaseni2` (non-storno) for the warnings at
                            // the end. This pattern repeats after every write below.
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP == true && (decimal)r["pr_fakt_obdobi"] > 0)
                                {
                                    Hlaseni = true;
                                    r["pr_fakt_obdobi"] = predchozi;
                                }
                                if (JeStornoZP == false && (decimal)r["pr_fakt_obdobi"] < 0)
                                {
                                    Hlaseni2 = true;
                                    r["pr_fakt_obdobi"] = predchozi;
                                }
                            }

                            predchozi = (decimal)r["mn_fakt_obdobi"];
                            // Quantity = budget quantity times the share rounded with 3, then
                            // rounded with `desMnozstviCerp`. Example, ignoring rounding: budget
                            // 10 at share 0.3 gives 3.
                            r["mn_fakt_obdobi"] = Znacky.Round5(Convert.ToDecimal(r["mn_rozpocet"]) * Znacky.Round5(poFak, 3), desMnozstviCerp);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP == true && (decimal)r["mn_fakt_obdobi"] > 0)
                                {
                                    Hlaseni = true;
                                    r["mn_fakt_obdobi"] = predchozi;
                                }
                                if (JeStornoZP == false && (decimal)r["mn_fakt_obdobi"] < 0)
                                {
                                    Hlaseni2 = true;
                                    r["mn_fakt_obdobi"] = predchozi;
                                }
                            }
                        }

                        predchozi = (decimal)r["mn_prov_obdobi"];
                        // The performed quantity uses its own share `poProv`, so it can differ
                        // from the invoiced quantity of the same row.
                        r["mn_prov_obdobi"] = Znacky.Round5(Convert.ToDecimal(r["mn_rozpocet"]) * Znacky.Round5(poProv, 3), desMnozstviCerp);
                        if (RozlisovatStornoZP)
                        {
                            if (JeStornoZP == true && (decimal)r["mn_prov_obdobi"] > 0)
                            {
                                Hlaseni = true;
                                r["mn_prov_obdobi"] = predchozi;
                            }
                            if (JeStornoZP == false && (decimal)r["mn_prov_obdobi"] < 0)
                            {
                                Hlaseni2 = true;
                                r["mn_prov_obdobi"] = predchozi;
                            }
                        }

                        // Cap at the room left. Example: budget 10, already invoiced 4, multiplier
                        // 1, share 0.8 gives 8, which is cut to 6. The percentage is then
                        // recomputed as 60.
                        if (Convert.ToDecimal(r["mn_fakt_obdobi"]) > Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpaniF - Convert.ToDecimal(r["mn_fakt_dosud"]))
                        {
                            predchozi = (decimal)r["mn_fakt_obdobi"];
                            r["mn_fakt_obdobi"] = Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpaniF - Convert.ToDecimal(r["mn_fakt_dosud"]);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP == true && (decimal)r["mn_fakt_obdobi"] > 0)
                                {
                                    Hlaseni = true;
                                    r["mn_fakt_obdobi"] = predchozi;
                                }
                                if (JeStornoZP == false && (decimal)r["mn_fakt_obdobi"] < 0)
                                {
                                    Hlaseni2 = true;
                                    r["mn_fakt_obdobi"] = predchozi;
                                }
                            }

                            predchozi = (decimal)r["pr_fakt_obdobi"];
                            // The percentage follows the capped quantity, so the two invoiced
                            // columns stay consistent. A zero budget quantity gives 0 rather than
                            // a division error.
                            r["pr_fakt_obdobi"] = Znacky.Round5((Convert.ToDecimal(r["mn_rozpocet"]) == 0) ? 0 : (Convert.ToDecimal(r["mn_fakt_obdobi"]) / Convert.ToDecimal(r["mn_rozpocet"]) * 100), 3);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP == true && (decimal)r["pr_fakt_obdobi"] > 0)
                                {
                                    Hlaseni = true;
                                    r["pr_fakt_obdobi"] = predchozi;
                                }
                                if (JeStornoZP == false && (decimal)r["pr_fakt_obdobi"] < 0)
                                {
                                    Hlaseni2 = true;
                                    r["pr_fakt_obdobi"] = predchozi;
                                }
                            }
                        }

                        // Cap for the performed quantity at its own room, budget times multiplier
                        // minus `mn_prov_dosud`.
                        if (Convert.ToDecimal(r["mn_prov_obdobi"]) > Convert.ToDecimal(r["mn_rozpocet"])*procPrecerpaniP - Convert.ToDecimal(r["mn_prov_dosud"]))
                        {
                            predchozi = (decimal)r["mn_prov_obdobi"];
                            r["mn_prov_obdobi"] = Convert.ToDecimal(r["mn_rozpocet"])*procPrecerpaniP - Convert.ToDecimal(r["mn_prov_dosud"]);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP == true && (decimal)r["mn_prov_obdobi"] > 0)
                                {
                                    Hlaseni = true;
                                    r["mn_prov_obdobi"] = predchozi;
                                }
                                if (JeStornoZP == false && (decimal)r["mn_prov_obdobi"] < 0)
                                {
                                    Hlaseni2 = true;
                                    r["mn_prov_obdobi"] = predchozi;
                                }
                            }
                        }

                        // The `else` below belongs to the innermost `if`. With `kontrolovatFak`
                        // set, a performed quantity above its room is cut to the room when the
                        // room is positive, and set to 0 when the room is zero or negative.
                        if (kontrolovatFak)
                            if (Convert.ToDecimal(r["mn_prov_obdobi"]) > Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpaniP - Convert.ToDecimal(r["mn_prov_dosud"]))
                                if (Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpaniP - Convert.ToDecimal(r["mn_prov_dosud"]) > 0)
                                {
                                    predchozi = (decimal)r["mn_prov_obdobi"];
                                    r["mn_prov_obdobi"] = Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpaniP - Convert.ToDecimal(r["mn_prov_dosud"]);
                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP == true && (decimal)r["mn_prov_obdobi"] > 0)
                                        {
                                            Hlaseni = true;
                                            r["mn_prov_obdobi"] = predchozi;
                                        }
                                        if (JeStornoZP == false && (decimal)r["mn_prov_obdobi"] < 0)
                                        {
                                            Hlaseni2 = true;
                                            r["mn_prov_obdobi"] = predchozi;
                                        }
                                    }
                                }
                                else
                                    r["mn_prov_obdobi"] = 0;

                    }
                    else
                    {
                        // A selected row with no invoiced room gets zero in all three period
                        // columns.
                        r["mn_fakt_obdobi"] = 0;
                        r["pr_fakt_obdobi"] = 0;
                        r["mn_prov_obdobi"] = 0;
                    }
                }
                else
                {
                    // Rows not selected are reset, so a row dropped from the selection loses
                    // values from an earlier run.
                    r["mn_fakt_obdobi"] = 0; 
                    r["pr_fakt_obdobi"] = 0;
                    r["mn_prov_obdobi"] = 0;
                }
            }

            // Runs only after every row is written, so it sees the final period values.
            prepocitejZbyvajiciMnozstvi(null);

            // With `checkBox1` checked, shows the entered amount as a percentage of the selected
            // budget price. Example: 250 against 1000 gives 25. A zero total leaves the box
            // unchanged.
            if (checkBox1.Checked && celkemPol != 0)
            {
                c1TextBox2.Value = Convert.ToDecimal(c1TextBox1.Value) / celkemPol * 100;
            }

            // With neither box checked, the invoiced columns are locked only for `typ_dodatku` 1.
            // If either box is checked, all three columns are locked after being unlocked at the
            // start.
            if (!checkBox1.Checked && !checkBox3.Checked)
            {
                if (typ_dodatku == 1)
                {
                    flex.Cols["mn_fakt_obdobi"].AllowEditing = false;
                    flex.Cols["pr_fakt_obdobi"].AllowEditing = false;
                }
            }
            else
            {
                flex.Cols["mn_fakt_obdobi"].AllowEditing = false;
                flex.Cols["mn_prov_obdobi"].AllowEditing = false;
                flex.Cols["pr_fakt_obdobi"].AllowEditing = false;
            }

            // Warnings come once per call, after all rows, rather than once per reverted cell.
            if(Hlaseni)
            {
                MessageBox.Show(StringResource.GetString("strCeprPOl"), StringResource.GetString("strASPE"));
                Hlaseni = false;
            }
            if (Hlaseni2)
            {
                MessageBox.Show(StringResource.GetString("strCerpPOlNep"), StringResource.GetString("strASPE"));
                Hlaseni2 = false;
            }
        }

        /// <summary>
        /// A variant that prices each row by the quantity it still has to invoice rather than its
        /// full budget. It uses one over-draw percentage for both sides, and -1 in `cena` again
        /// means "take `procento` percent".
        /// </summary>
        private void narviCenuDoPolozekProCenuPodleZbyvajicihomnozstvi(decimal cena, decimal procento, decimal procPrecerpani, bool kontrolovatFak)
        {
            if (dsPol == null) return;
            // Unlike the first variant, `predchozi` is local and `Hlaseni2` is not cleared here;
            // it is cleared only after its message.
            Hlaseni = false;
            decimal predchozi = 0;
            
            // Same conversion as above: 0 gives 1, and 5 gives 1.05.
            if (procPrecerpani == 0)
            {
                procPrecerpani = 1;
            }
            else
            {
                procPrecerpani = (100 + procPrecerpani) / 100;
            }

            // povoleni zadavani mnozstvi
            flex.Cols["mn_fakt_obdobi"].AllowEditing = true;
            flex.Cols["mn_prov_obdobi"].AllowEditing = true;
            flex.Cols["pr_fakt_obdobi"].AllowEditing = true;

            // `celkemZbyvProv` is filled from the invoiced room (`mn_fakt_dosud`), and that total
            // drives both the invoiced and the performed quantities below.
            decimal celkemPol = 0;
            decimal celkemZbyvProv = 0;
            decimal zbyvaPoFak;

            foreach (DataRow r in dsPol.Tables[0].Rows)
            {
                if (r["vybrano"] is bool && (((bool)r["vybrano"])))
                {
                    celkemPol += Znacky.Round5(Convert.ToDecimal(r["joc"]) * Convert.ToDecimal(r["mn_rozpocet"]), desCena);
                    if (Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpani - Convert.ToDecimal(r["mn_fakt_dosud"]) > 0)
                    {
                        // Price of the remaining invoiced quantity. Example: `joc` 100, budget 10,
                        // already invoiced 4, multiplier 1 gives 100 × 6 = 600.
                        celkemZbyvProv += Znacky.Round5(Convert.ToDecimal(r["joc"]) * (Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpani - Convert.ToDecimal(r["mn_fakt_dosud"])), desCena);
                    }
                }
            }

            // Sentinel case, e.g. 50 percent of 600 gives 300. An explicit price is capped at the
            // total times the multiplier.
            if (cena == -1)
            {
                cena = celkemZbyvProv * procento / 100;
            }
            else
            {
                if (cena > celkemZbyvProv * procPrecerpani) cena = celkemZbyvProv * procPrecerpani;
            }
            // Share of the remaining value; it falls back to 1 when nothing remains. Example: 300
            // / 600 = 0.5.
            zbyvaPoFak = (celkemZbyvProv == 0) ? 1 : cena / celkemZbyvProv;

            foreach (DataRow r in dsPol.Tables[0].Rows)
            {
                if (r["vybrano"] is bool && (((bool)r["vybrano"])))
                {
                    // As in the first variant, only invoiced room decides whether the row is
                    // filled or zeroed.
                    if (Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpani - Convert.ToDecimal(r["mn_fakt_dosud"]) > 0)
                    {
                        if (typ_dodatku != 1)
                        {
                            predchozi = (decimal)r["mn_fakt_obdobi"];
                            // The remaining invoiced quantity times the share rounded with 3, then
                            // rounded with `desMnozstvi`, not with `desMnozstviCerp` as in the
                            // first variant. Example: 6 × 0.5 = 3.
                            r["mn_fakt_obdobi"] = Znacky.Round5(((Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpani - Convert.ToDecimal(r["mn_fakt_dosud"])) * Znacky.Round5(zbyvaPoFak, 3)), desMnozstvi);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP == true && (decimal)r["mn_fakt_obdobi"] > 0)
                                {
                                    Hlaseni = true;
                                    r["mn_fakt_obdobi"] = predchozi;
                                }
                                if (JeStornoZP == false && (decimal)r["mn_fakt_obdobi"] < 0)
                                {
                                    Hlaseni2 = true;
                                    r["mn_fakt_obdobi"] = predchozi;
                                }
                            }

                            // Without the zero guard used below, a zero budget quantity makes the
                            // decimal division throw. The catch then sets the percentage to 0.
                            try
                            {
                                predchozi = (decimal)r["pr_fakt_obdobi"];
                                r["pr_fakt_obdobi"] = Znacky.Round5((Convert.ToDecimal(r["mn_fakt_obdobi"]) / Convert.ToDecimal(r["mn_rozpocet"]) * 100), 3);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP == true && (decimal)r["pr_fakt_obdobi"] > 0)
                                    {
                                        Hlaseni = true;
                                        r["pr_fakt_obdobi"] = predchozi;
                                    }
                                    if (JeStornoZP == false && (decimal)r["pr_fakt_obdobi"] < 0)
                                    {
                                        Hlaseni2 = true;
                                        r["pr_fakt_obdobi"] = predchozi;
                                    }
                                }
                            }
                            catch
                            {
                                r["pr_fakt_obdobi"] = 0;
                            }
                        }

                        predchozi = (decimal)r["mn_prov_obdobi"];
                        // The performed quantity scales the performed room by the same share.
                        // Example: budget 10, already performed 2, share 0.5 gives 4.
                        r["mn_prov_obdobi"] = Znacky.Round5(((Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpani - Convert.ToDecimal(r["mn_prov_dosud"])) * Znacky.Round5(zbyvaPoFak, 3)), desMnozstvi);
                        if (RozlisovatStornoZP)
                        {
                            if (JeStornoZP == true && (decimal)r["mn_prov_obdobi"] > 0)
                            {
                                Hlaseni = true;
                                r["mn_prov_obdobi"] = predchozi;
                            }
                            if (JeStornoZP == false && (decimal)r["mn_prov_obdobi"] < 0)
                            {
                                Hlaseni2 = true;
                                r["mn_prov_obdobi"] = predchozi;
                            }
                        }

                        // Cap the invoiced quantity at its room and recompute the percentage from
                        // it, guarded against a zero budget.
                        if (Convert.ToDecimal(r["mn_fakt_obdobi"]) > Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpani - Convert.ToDecimal(r["mn_fakt_dosud"]))
                        {
                            predchozi = (decimal)r["mn_fakt_obdobi"];
                            r["mn_fakt_obdobi"] = Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpani - Convert.ToDecimal(r["mn_fakt_dosud"]);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP == true && (decimal)r["mn_fakt_obdobi"] > 0)
                                {
                                    Hlaseni = true;
                                    r["mn_fakt_obdobi"] = predchozi;
                                }
                                if (JeStornoZP == false && (decimal)r["mn_fakt_obdobi"] < 0)
                                {
                                    Hlaseni2 = true;
                                    r["mn_fakt_obdobi"] = predchozi;
                                }
                            }

                            predchozi = (decimal)r["pr_fakt_obdobi"];
                            r["pr_fakt_obdobi"] = Znacky.Round5((Convert.ToDecimal(r["mn_rozpocet"]) == 0) ? 0 : (Convert.ToDecimal(r["mn_fakt_obdobi"]) / Convert.ToDecimal(r["mn_rozpocet"]) * 100), 3);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP == true && (decimal)r["pr_fakt_obdobi"] > 0)
                                {
                                    Hlaseni = true;
                                    r["pr_fakt_obdobi"] = predchozi;
                                }
                                if (JeStornoZP == false && (decimal)r["pr_fakt_obdobi"] < 0)
                                {
                                    Hlaseni2 = true;
                                    r["pr_fakt_obdobi"] = predchozi;
                                }
                            }
                        }

                        // Cap the performed quantity at its own room.
                        if (Convert.ToDecimal(r["mn_prov_obdobi"]) > Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpani - Convert.ToDecimal(r["mn_prov_dosud"]))
                        {
                            predchozi = (decimal)r["mn_prov_obdobi"];
                            r["mn_prov_obdobi"] = Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpani - Convert.ToDecimal(r["mn_prov_dosud"]);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP == true && (decimal)r["mn_prov_obdobi"] > 0)
                                {
                                    Hlaseni = true;
                                    r["mn_prov_obdobi"] = predchozi;
                                }
                                if (JeStornoZP == false && (decimal)r["mn_prov_obdobi"] < 0)
                                {
                                    Hlaseni2 = true;
                                    r["mn_prov_obdobi"] = predchozi;
                                }
                            }
                        }

                        // As in the first variant, the `else` pairs with the innermost `if`. When
                        // the check is on and the room is zero or negative, an over-limit
                        // performed quantity is set to 0.
                        if (kontrolovatFak) if (Convert.ToDecimal(r["mn_prov_obdobi"]) > Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpani - Convert.ToDecimal(r["mn_prov_dosud"]))
                        if (Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpani - Convert.ToDecimal(r["mn_prov_dosud"]) > 0)
                        {
                            predchozi = (decimal)r["mn_prov_obdobi"];
                            r["mn_prov_obdobi"] = Convert.ToDecimal(r["mn_rozpocet"]) * procPrecerpani - Convert.ToDecimal(r["mn_prov_dosud"]);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP == true && (decimal)r["mn_prov_obdobi"] > 0)
                                {
                                    Hlaseni = true;
                                    r["mn_prov_obdobi"] = predchozi;
                                }
                                if (JeStornoZP == false && (decimal)r["mn_prov_obdobi"] < 0)
                                {
                                    Hlaseni2 = true;
                                    r["mn_prov_obdobi"] = predchozi;
                                }
                            }
                        }
                        else
                            r["mn_prov_obdobi"] = 0;
                    }
                    else
                    {
                        // A selected row with no invoiced room is cleared in all three columns.
                        r["mn_fakt_obdobi"] = 0;
                        r["pr_fakt_obdobi"] = 0;
                        r["mn_prov_obdobi"] = 0;
                    }
                }
                else
                {
                    // Rows not selected are cleared as well.
                    r["mn_fakt_obdobi"] = 0;
                    r["pr_fakt_obdobi"] = 0;
                    r["mn_prov_obdobi"] = 0;
                }
            }

            // The same finishing steps as the first variant: recompute remaining quantities,
            // update the percentage box, lock columns and show the pending warnings.
            prepocitejZbyvajiciMnozstvi(null);

            if (checkBox1.Checked && celkemPol != 0)
            {
                c1TextBox2.Value = Convert.ToDecimal(c1TextBox1.Value) / celkemPol * 100;
            }

            if (!checkBox1.Checked && !checkBox3.Checked)
            {
                if (typ_dodatku == 1)
                {
                    flex.Cols["mn_fakt_obdobi"].AllowEditing = false;
                    flex.Cols["pr_fakt_obdobi"].AllowEditing = false;
                }
            }
            else
            {
                flex.Cols["mn_fakt_obdobi"].AllowEditing = false;
                flex.Cols["mn_prov_obdobi"].AllowEditing = false;
                flex.Cols["pr_fakt_obdobi"].AllowEditing = false;
            }

            if (Hlaseni)
            {
                MessageBox.Show(StringResource.GetString("strCeprPOl"), StringResource.GetString("strASPE"));
                Hlaseni = false;
            }
            if (Hlaseni2)
            {
                MessageBox.Show(StringResource.GetString("strCerpPOlNep"), StringResource.GetString("strASPE"));
                Hlaseni2 = false;
            }

        }
        #endregion
    }
}
