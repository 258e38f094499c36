/*
 * Applies a bulk draw-down to the rows of the `flex` grid when it is bound to a DataView, and also
 * supplies column-width syncing and sort-key building for the same form. The select-all handler
 * marks rows and fills each row's period quantities with a share of its budget quantity. It puts
 * back any value whose sign breaks the storno setting, caps the period quantities at the remaining
 * budget, and then calls prepocitejZbyvajiciMnozstvi to recompute remaining amounts. The deselect
 * handler only clears the `vybrano` flags before the same recomputation.
 * RekurziVytvorKlicProTrideni walks the structure table in dsStrukturaObjektu and writes
 * hierarchical `setrid` keys in place.
 */
using System;
using System.Windows.Forms;

using AspeClient.Tools;
using AspeServer.Interface;
using System.Data;
using AspeClient.SdileneCtrls;
using AspeShared;
using AspeShared.Dodatky;

namespace AspeClient.modulRealizace.Akce
{
    public partial class frmHromadneCerpani : AspeBaseForm
    {
        #region C1Flex

        /// <summary>
        /// Copies every column width of `flex` to the column of the same name in
        /// c1FlexGridFiltrace, so both grids stay aligned. AutoResize is switched off first so the
        /// filter grid does not recompute widths over the copied ones. Each column name in `flex`
        /// is expected to exist in c1FlexGridFiltrace.
        /// </summary>
        void ResizeCol()
        {
            c1FlexGridFiltrace.AutoResize = false;
            foreach (C1.Win.C1FlexGrid.Column col in flex.Cols)
            {
                c1FlexGridFiltrace.Cols[col.Name].Width = col.Width;
            }
        }

        #endregion

        #region pomocné metody

        /// <summary>
        /// Walks depth-first from node `kod`; a node's children are the rows whose `k_predch`
        /// equals its `k_kod`. Each node appends one segment to its own `setrid` and passes the
        /// result down to its children. The recursion has no visited check, so the `k_predch` links
        /// must form a tree without cycles. Example: a node with `setrid` "A" and `znacka` "1"
        /// becomes "A.1"; each child receives "A.1" and then appends its own segment.
        /// </summary>
        private void RekurziVytvorKlicProTrideni(int kod)
        {
            // The filter is built by concatenating an int, so no quoting is needed.
            DataRow[] dr = dsStrukturaObjektu.Tables[0].Select("k_predch =" + kod);
            // A row with this `k_kod` must exist; otherwise indexing `[0]` on the empty result
            // throws.
            DataRow drPol = dsStrukturaObjektu.Tables[0].Select("k_kod=" + kod)[0];
            string setridRoot;
            // tridPodleZnacky changes only the segment used for nodes with `k_typ_uzlu` 15:
            // `znacka.varianta` when it is set, `por_cislo` when it is not. All other nodes use
            // `znacka` in both branches.
            if (tridPodleZnacky)
            {
                if (Convert.ToInt32(drPol["k_typ_uzlu"]) == 15)
                {
                    setridRoot = drPol["setrid"] + "." + drPol["znacka"] + "." + drPol["varianta"];
                }
                else
                {
                    setridRoot = drPol["setrid"] + "." + drPol["znacka"];
                }
            }
            else
            {
                if (Convert.ToInt32(drPol["k_typ_uzlu"]) == 15)
                {
                    setridRoot = drPol["setrid"] + "." + drPol["por_cislo"];
                }
                else
                {
                    setridRoot = drPol["setrid"] + "." + drPol["znacka"];
                }
            }
            // The key is written back before the loop so that the children below copy the extended
            // value.
            drPol["setrid"] = setridRoot;
            foreach (DataRow drPredchudce in dr)
            {
                // The test checks the parent's type, not the child's. Under a type-15 node, every
                // direct child's `kod` is collected into drArrayPodPolozek.
                if (Convert.ToInt32(drPol["k_typ_uzlu"]) == 15)
                {
                    drArrayPodPolozek.Add(drPredchudce["kod"]);
                }
                // The child's earlier `setrid` is overwritten with the parent's full key. The
                // recursive call then appends the child's own segment to it.
                drPredchudce["setrid"] = drPol["setrid"];
                RekurziVytvorKlicProTrideni(Convert.ToInt32(drPredchudce["k_kod"]));
            }
        }

        #endregion

        /// <summary>
        /// Marks rows as selected and proposes period quantities for them, according to the chosen
        /// radio button, the percentage checkbox and the overdraw percentages. It then caps each
        /// row's values and reports any sign conflicts with the storno setting.
        /// </summary>
        private void btnVsechno_Click(object sender, EventArgs e)
        {
            // Holds a cell's value before it is overwritten, so the cell can be restored when the
            // new value has the forbidden sign.
            decimal puvodni_hodnota = 0;
            // Hlaseni is reset on each click. Hlaseni2 is cleared only after the messages are
            // shown at the end of this handler.
            Hlaseni = false;
            // A grid not bound to a DataView is left untouched; only the recalculation and the
            // messages below still run.
            if (flex.DataSource is DataView)
            {
                // g is the share of the budget to draw: 50 % gives 0.5, and an unchecked box gives
                // 1, the whole budget. `i` is the invoicing overdraw factor: 10 % gives 1.1.
                decimal g = checkBox1.Checked ? Convert.ToDecimal(c1TextBox2.Value) / 100m : 1m;
                decimal i = chBPrecerpFakt.Checked ? 1m + (Convert.ToDecimal(c1TBProcPrecerpFakt.Value) / 100m) : 1m;
                decimal k = chBPrecerpProv.Checked ? 1m + (Convert.ToDecimal(c1TBProcPrecerpProv.Value) / 100m) : 1m;

                // Row 0 is the header row, so data rows start at 1.
                for (int j = 1; j < flex.Rows.Count; j++)
                {
                    // In this mode only rows whose invoiced-to-date amount exceeds budget × i are
                    // taken. With a budget of 100 and i = 1.1, a `mn_fakt_dosud` of 115 is
                    // selected and 105 is not.
                    if (radioButton1.Checked)
                    {
                        if (Convert.ToDecimal(flex[j, "mn_fakt_dosud"]) > (Convert.ToDecimal(flex[j, "mn_rozpocet"]) * i))
                        {
                            flex[j, "vybrano"] = true;
                            puvodni_hodnota = Convert.ToDecimal(flex[j, "mn_prov_obdobi"]);
                            // Rounded to desMnozstvi decimals. Example: budget 100 with g = 0.5
                            // gives 50.
                            flex[j, "mn_prov_obdobi"] = Znacky.Round5(Convert.ToDecimal(flex[j, "mn_rozpocet"]) * g, desMnozstvi);
                            // When RozlisovatStornoZP is set, a storno document may take only
                            // non-positive values and any other document only non-negative ones.
                            // An offending value is put back and Hlaseni or Hlaseni2 is set
                            // accordingly.
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && Convert.ToDecimal(flex[j, "mn_prov_obdobi"]) > 0)
                                {
                                    flex[j, "mn_prov_obdobi"] = puvodni_hodnota;
                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && Convert.ToDecimal(flex[j, "mn_prov_obdobi"]) < 0)
                                {
                                    flex[j, "mn_prov_obdobi"] = puvodni_hodnota;
                                    Hlaseni2 = true;
                                }
                            }
                            // When typ_dodatku is 1, `mn_fakt_obdobi` keeps its current value; for
                            // every other type it receives the same rounded budget share.
                            if (typ_dodatku != 1)
                            {
                                puvodni_hodnota = Convert.ToDecimal(flex[j, "mn_fakt_obdobi"]);
                                flex[j, "mn_fakt_obdobi"] = Znacky.Round5(Convert.ToDecimal(flex[j, "mn_rozpocet"]) * g, desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && Convert.ToDecimal(flex[j, "mn_fakt_obdobi"]) > 0)
                                    {
                                        flex[j, "mn_fakt_obdobi"] = puvodni_hodnota;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && Convert.ToDecimal(flex[j, "mn_fakt_obdobi"]) < 0)
                                    {
                                        flex[j, "mn_fakt_obdobi"] = puvodni_hodnota;
                                        Hlaseni2 = true;
                                    }
                                }
                            }
                            // The percentage is `mn_fakt_obdobi` / `mn_rozpocet` × 100, rounded to
                            // 3 places; 50 / 100 gives 50.000. A zero budget throws
                            // DivideByZeroException, which the catch turns into 0.
                            try
                            {
                                puvodni_hodnota = Convert.ToDecimal(flex[j, "pr_fakt_obdobi"]);
                                flex[j, "pr_fakt_obdobi"] = Znacky.Round5(Convert.ToDecimal(flex[j, "mn_fakt_obdobi"]) / Convert.ToDecimal(flex[j, "mn_rozpocet"]) * 100, 3);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && Convert.ToDecimal(flex[j, "pr_fakt_obdobi"]) > 0)
                                    {
                                        flex[j, "pr_fakt_obdobi"] = puvodni_hodnota;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && Convert.ToDecimal(flex[j, "pr_fakt_obdobi"]) < 0)
                                    {
                                        flex[j, "pr_fakt_obdobi"] = puvodni_hodnota;
                                        Hlaseni2 = true;
                                    }
                                }
                            }
                            catch
                            {
                                flex[j, "pr_fakt_obdobi"] = 0;
                            }
                        }
                    }
                    else if (radioButton3.Checked)
                    {
                        // j2 equals `i`. This mode takes rows still below budget × j2: with a
                        // budget of 100 and 10 %, a `mn_fakt_dosud` of 95 is selected.
                        decimal j2 = chBPrecerpFakt.Checked ? 1m + (Convert.ToDecimal(c1TBProcPrecerpFakt.Value) / 100m) : 1m;

                        if (Convert.ToDecimal(flex[j, "mn_fakt_dosud"]) < (Convert.ToDecimal(flex[j, "mn_rozpocet"]) * j2))
                        {
                            flex[j, "vybrano"] = true;
                            puvodni_hodnota = Convert.ToDecimal(flex[j, "mn_prov_obdobi"]);
                            flex[j, "mn_prov_obdobi"] = Znacky.Round5(Convert.ToDecimal(flex[j, "mn_rozpocet"]) * g, desMnozstvi);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && Convert.ToDecimal(flex[j, "mn_prov_obdobi"]) > 0)
                                {
                                    flex[j, "mn_prov_obdobi"] = puvodni_hodnota;
                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && Convert.ToDecimal(flex[j, "mn_prov_obdobi"]) < 0)
                                {
                                    flex[j, "mn_prov_obdobi"] = puvodni_hodnota;
                                    Hlaseni2 = true;
                                }
                            }
                            if (typ_dodatku != 1)
                            {
                                puvodni_hodnota = Convert.ToDecimal(flex[j, "mn_fakt_obdobi"]);
                                flex[j, "mn_fakt_obdobi"] = Znacky.Round5(Convert.ToDecimal(flex[j, "mn_rozpocet"]) * g, desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && Convert.ToDecimal(flex[j, "mn_fakt_obdobi"]) > 0)
                                    {
                                        flex[j, "mn_fakt_obdobi"] = puvodni_hodnota;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && Convert.ToDecimal(flex[j, "mn_fakt_obdobi"]) < 0)
                                    {
                                        flex[j, "mn_fakt_obdobi"] = puvodni_hodnota;
                                        Hlaseni2 = true;
                                    }
                                }
                            }
                            try
                            {
                                puvodni_hodnota = Convert.ToDecimal(flex[j, "pr_fakt_obdobi"]);
                                flex[j, "pr_fakt_obdobi"] = Znacky.Round5(Convert.ToDecimal(flex[j, "mn_fakt_obdobi"]) / Convert.ToDecimal(flex[j, "mn_rozpocet"]) * 100, 3);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && Convert.ToDecimal(flex[j, "pr_fakt_obdobi"]) > 0)
                                    {
                                        flex[j, "pr_fakt_obdobi"] = puvodni_hodnota;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && Convert.ToDecimal(flex[j, "pr_fakt_obdobi"]) < 0)
                                    {
                                        flex[j, "pr_fakt_obdobi"] = puvodni_hodnota;
                                        Hlaseni2 = true;
                                    }
                                }
                            }
                            catch
                            {
                                flex[j, "pr_fakt_obdobi"] = 0;
                            }
                        }
                    }
                    else
                    {
                        // With neither filtering radio button checked, every row is selected. The
                        // percentage is not recomputed here, only in the capping step below.
                        flex[j, "vybrano"] = true;
                        puvodni_hodnota = Convert.ToDecimal(flex[j, "mn_prov_obdobi"]);
                        flex[j, "mn_prov_obdobi"] = Znacky.Round5(Convert.ToDecimal(flex[j, "mn_rozpocet"]) * g, desMnozstvi);
                        if (RozlisovatStornoZP)
                        {
                            if (JeStornoZP && Convert.ToDecimal(flex[j, "mn_prov_obdobi"]) > 0)
                            {
                                flex[j, "mn_prov_obdobi"] = puvodni_hodnota;
                                Hlaseni = true;
                            }
                            if (!JeStornoZP && Convert.ToDecimal(flex[j, "mn_prov_obdobi"]) < 0)
                            {
                                flex[j, "mn_prov_obdobi"] = puvodni_hodnota;
                                Hlaseni2 = true;
                            }
                        }
                        if (typ_dodatku != 1)
                        {
                            puvodni_hodnota = Convert.ToDecimal(flex[j, "mn_fakt_obdobi"]);
                            flex[j, "mn_fakt_obdobi"] = Znacky.Round5(Convert.ToDecimal(flex[j, "mn_rozpocet"]) * g, desMnozstvi);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && Convert.ToDecimal(flex[j, "mn_fakt_obdobi"]) > 0)
                                {
                                    flex[j, "mn_fakt_obdobi"] = puvodni_hodnota;
                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && Convert.ToDecimal(flex[j, "mn_fakt_obdobi"]) < 0)
                                {
                                    flex[j, "mn_fakt_obdobi"] = puvodni_hodnota;
                                    Hlaseni2 = true;
                                }
                            }
                        }
                    }
                    // Runs for every row, selected or not. The invoiced period quantity is capped
                    // at budget minus invoiced-to-date: with budget 100, dosud 80 and period 50,
                    // it becomes 20 and the percentage 20.000. An overdrawn row with dosud 115
                    // gets −15. When typ_dodatku is 1 the quantity stays as it is, but the
                    // percentage is still recomputed.
                    if (Convert.ToDecimal(flex[j, "mn_fakt_obdobi"]) > (Convert.ToDecimal(flex[j, "mn_rozpocet"]) - Convert.ToDecimal(flex[j, "mn_fakt_dosud"])))
                    {
                        if (typ_dodatku != 1)
                        {
                            flex[j, "mn_fakt_obdobi"] = Convert.ToDecimal(flex[j, "mn_rozpocet"]) - Convert.ToDecimal(flex[j, "mn_fakt_dosud"]);
                        }
                        try
                        {
                            flex[j, "pr_fakt_obdobi"] = Znacky.Round5(Convert.ToDecimal(flex[j, "mn_fakt_obdobi"]) / Convert.ToDecimal(flex[j, "mn_rozpocet"]) * 100, 3);
                        }
                        catch
                        {
                            flex[j, "pr_fakt_obdobi"] = 0;
                        }
                    }
                    // The same cap applies to the executed quantity against `mn_prov_dosud`,
                    // whatever the value of typ_dodatku.
                    if (Convert.ToDecimal(flex[j, "mn_prov_obdobi"]) > (Convert.ToDecimal(flex[j, "mn_rozpocet"]) - Convert.ToDecimal(flex[j, "mn_prov_dosud"])))
                    {
                        flex[j, "mn_prov_obdobi"] = Convert.ToDecimal(flex[j, "mn_rozpocet"]) - Convert.ToDecimal(flex[j, "mn_prov_dosud"]);
                    }
                }
            }

            // Runs once, after all rows are edited, so the remaining amounts reflect the whole
            // batch.
            prepocitejZbyvajiciMnozstvi(null);
            // When both flags are set, only the storno message appears, because Hlaseni2 is
            // cleared here.
            if (Hlaseni)
            {
                MessageBox.Show(modulRealizace.Controls.StringResource.GetString("strCerpStorno"), modulRealizace.Controls.StringResource.GetString("strASPE"));
                Hlaseni2 = false;
            }
            if (Hlaseni2)
            {
                MessageBox.Show(modulRealizace.Controls.StringResource.GetString("strCerpNepatriStorno"), modulRealizace.Controls.StringResource.GetString("strASPE"));
                Hlaseni2 = false;
            }
        }

        /// <summary>
        /// Clears `vybrano` on every data row but leaves the period quantities untouched. It then
        /// recomputes remaining amounts and refreshes so the grid redraws the cleared checkboxes.
        /// </summary>
        private void btnNic_Click(object sender, EventArgs e)
        {
            if (flex.DataSource is DataView)
            {
                for (int j = 1; j < flex.Rows.Count; j++)
                {
                    flex[j, "vybrano"] = false;
                }
            }
            prepocitejZbyvajiciMnozstvi(null);
            flex.Refresh();
        }
    }
}
