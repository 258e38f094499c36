/*
 * Recalculates one item of a bulk drawdown grid after a cell edit. It finds the matching row in
 * the first table of dsPol by kod and works out a base quantity from that row's budget columns. It
 * then keeps the row's period quantities (mn_fakt_obdobi, mn_prov_obdobi) and billed percentage
 * (pr_fakt_obdobi) consistent with each other and within caps made from that base and the
 * cumulative dosud columns. Three factors read from the form's check boxes and text boxes scale
 * the results: rp sets the default share filled in, while rf and rr widen the caps. When
 * RozlisovatStornoZP is set, written values are checked against the JeStornoZP sign rule and
 * mostly rolled back when they break it. The flags Hlaseni and Hlaseni2 collect those breaches, so
 * one message of each kind appears when the recalculation finishes.
 */
#region
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.modulRealizace.Controls;
using C1.Win.C1FlexGrid;
using Aldemex.Dms.Shared;
#endregion

namespace AspeClient.modulRealizace.Akce
{
    public partial class frmHromadneCerpani:AspeBaseForm
    {
        #region udalosti
        /// <summary>
        /// Handles the end of a cell edit in flex. The new value is first compared with
        /// PuvodniHodnota, and then the matching dsPol row is recalculated. A ticked vybrano cell,
        /// an edit of one of the three period columns, and any other column each take their own
        /// branch, and the first two return as soon as they finish. When kod matches no dsPol row,
        /// only the grid-level blocks near the end act.
        /// </summary>
        private void flex_AfterEdit(object sender, RowColEventArgs e)
        {
            // Compares the trimmed text of the new cell value with that of PuvodniHodnota. Equal
            // text means nothing changed, so no recalculation runs and no message is shown.
            // Because the comparison is textual, two values count as equal only if they print the
            // same.
            if (((C1FlexGridBase)flex)[e.Row, e.Col].ToString().Trim() == PuvodniHodnota.ToString().Trim())
                return;
            // Clears the storno flag before any step of this edit can raise it. Hlaseni2 is not
            // cleared here, only after its message has been shown.
            Hlaseni = false;
            // The sign check below is nested under this test, so it is skipped for vybrano, whose
            // cells are read as bool further down rather than as decimal.
            if (((C1FlexGridBase)flex).Cols[e.Col].Name != "vybrano")
            if (RozlisovatStornoZP)
            {
                // With storno distinction on, a storno item may only hold values of zero or below.
                // A positive entry is put back to PuvodniHodnota, and the handler stops before any
                // recalculation.
                if (JeStornoZP && (decimal)((C1FlexGridBase)flex)[e.Row, e.Col] > 0)
                {
                    ((C1FlexGridBase)flex)[e.Row, e.Col] = PuvodniHodnota;
                    // Cancel is set along with restoring the cell by hand, and the message is
                    // shown at once instead of being queued through the flags.
                    e.Cancel = true;
                    MessageBox.Show(StringResource.GetString("strCerpStorno"), StringResource.GetString("strASPE"));
                    return;
                }
                // This is the mirror rule for a normal item: a negative entry is restored and
                // refused with the other message.
                if (!JeStornoZP && (decimal)((C1FlexGridBase)flex)[e.Row, e.Col] < 0)
                {
                    ((C1FlexGridBase)flex)[e.Row, e.Col] = PuvodniHodnota;
                    e.Cancel = true;
                    MessageBox.Show(StringResource.GetString("strCerpNepatriStorno"), StringResource.GetString("strASPE"));
                    return;
                }
            }
            // Looks up the dsPol row whose kod equals the grid row's kod and stops at the first
            // match. nIndex stays -1 if there is none. Equals compares boxed values, so both kod
            // values must be of the same type to match.
            int nIndex = -1;
            for (int i = 0; i < dsPol.Tables[0].Rows.Count; i++)
            if (((C1FlexGridBase)flex)[e.Row, "kod"].Equals(dsPol.Tables[0].Rows[i]["kod"]))
            {
                    nIndex = i;
                    break;
            }

            // The three factors default to 1, which means no scaling. rp is the share of the base
            // filled in by default, rf widens the cap on billed quantity, and rr widens the cap on
            // mn_prov_obdobi and, for columns outside the three period columns, on billed quantity
            // too.
            decimal rp = 1;
            decimal rf = 1;
            decimal rr = 1;
            if (this.checkBox1.Checked)
            {
                // The text box holds a percentage: 30 gives rp = 0.3, so a base of 50 yields a
                // default of 15.
                rp = Convert.ToDecimal(c1TextBox2.Value) / 100;
            }

            if (this.chBPrecerpFakt.Checked)
            {
                // A zero percentage leaves rf at 1, which is the same value the formula would
                // give.
                if (Convert.ToDecimal(c1TBProcPrecerpFakt.Value) != 0)
                {
                    // This is the allowed over-draw: 10 gives rf = (100 + 10) / 100 = 1.1, so a
                    // base of 50 lets billing reach 55 in total.
                    rf = (100 + Convert.ToDecimal(c1TBProcPrecerpFakt.Value)) / 100;
                }
            }
            if (this.chBPrecerpProv.Checked)
            {
                if (Convert.ToDecimal(c1TBProcPrecerpProv.Value) != 0)
                {
                    // The same conversion applies to the other period quantity: 5 gives rr = 1.05.
                    rr = (100 + Convert.ToDecimal(c1TBProcPrecerpProv.Value)) / 100;
                }
            }
            // Apart from ticking vybrano, this block reads and writes the dsPol row rather than
            // grid cells. Without a matching row it is skipped entirely.
            if (nIndex >= 0)
            {
                // dMnozstvi is the base that every default share, cap and percentage below is
                // measured against. It is taken from dsPol, not from the grid.
                decimal dMnozstvi = 0;
                if (!CerpatVsechny)
                {
                    // Unless all items are drawn down (CerpatVsechny), the budgeted quantity is
                    // used only while it is below what remains of the current budget. For example,
                    // with mn_rozpocet = 50, mn_rozpocet_akt = 100 and mn_fakt_dosud_akt = 40, 50
                    // < 60, so the base is 50. In the other case the base is the remainder of the
                    // current budget plus mn_fakt_dosud, so the billed caps below, which take off
                    // mn_fakt_dosud, stop at that remainder.
                    if (Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_rozpocet"]) < Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_rozpocet_akt"]) - Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud_akt"]))
                    {
                        dMnozstvi = Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_rozpocet"]);
                    }
                    else
                    {
                        dMnozstvi = Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_rozpocet_akt"]) - Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud_akt"]) + Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud"]);
                    }
                }
                else
                {
                    // With CerpatVsechny set, the budgeted quantity becomes the base without any
                    // comparison against the current budget.
                    dMnozstvi = Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_rozpocet"]);
                }
                
                // Handles a freshly ticked item by filling in defaults and then capping them. The
                // cast assumes the vybrano cell holds a bool.
                if (((C1FlexGridBase)flex).Cols[e.Col].Name == "vybrano" && (bool) ((C1FlexGridBase)flex)[e.Row, e.Col])
                {
                    // Defaults are filled only if the row has no mn_prov_obdobi yet. Ticking an
                    // item that already holds a quantity therefore keeps it and goes straight to
                    // the caps.
                    if ((decimal) dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] == 0)
                    {
                        // The default is the base times rp: a base of 50 and rp of 0.3 give 15.
                        dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5((dMnozstvi * rp),desMnozstvi);

                        if (RozlisovatStornoZP)
                        {
                            // A default on the wrong side of zero is replaced by zero rather than
                            // by an earlier value, and the flag queues the message for the end.
                            if (JeStornoZP && (decimal) dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] > 0)
                            {
                                Hlaseni = true;
                                dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = 0;
                            }
                            if (!JeStornoZP && (decimal) dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] < 0)
                            {
                                Hlaseni2 = true;
                                dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = 0;
                            }
                        }


                        // When typ_dodatku is 1, the billed quantity is left as it was, and only
                        // the percentage below is recomputed from it.
                        if (typ_dodatku != 1)
                        {
                            // cm0 keeps the previous billed quantity so that a result with the
                            // wrong sign can be rolled back.
                            decimal cm0 = (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"];
                            dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5((dMnozstvi * rp),desMnozstvi);

                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] > 0)
                                {
                                    dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = cm0;
                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] < 0)
                                {
                                    dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = cm0;
                                    Hlaseni2 = true;
                                }
                            }
                        }

                        // The percentage is billed quantity over base, to three places: 15 of 50
                        // gives 30.000. Any exception inside, such as a decimal division by a zero
                        // base, leaves the percentage at 0.
                        try
                        {
                            decimal cm0 = (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"];
                            dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] =AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"]) / dMnozstvi * 100, 3);

                            if (RozlisovatStornoZP)
                            {
                                // The percentage gets the same sign rule as the quantities and is
                                // restored to cm0 when it breaks it.
                                if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] > 0)
                                {
                                    dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = cm0;
                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] < 0)
                                {
                                    dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = cm0;
                                    Hlaseni2 = true;
                                }
                            }
                        }
                        catch { dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = 0; }
                    }
                    // Whether or not defaults were filled, billed quantity for the period may not
                    // exceed the base less what was billed so far. For example, a base of 50,
                    // mn_fakt_dosud of 40 and a period value of 15 give a cap of 10, and the
                    // percentage becomes 20.000. No rf allowance applies on this path.
                    if ((decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] > dMnozstvi - (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud"])
                    {
                        // cm keeps the value before capping, and the percentage step below reuses
                        // it.
                        decimal cm = (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"];
                        dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(dMnozstvi - (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud"],desMnozstvi);
                        if (RozlisovatStornoZP)
                        {
                            // A cap that turns negative, because more has been billed so far than
                            // the base, fails the sign check for a normal item and is rolled back
                            // to cm.
                            if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] > 0)
                            {
                                dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = cm;
                                Hlaseni = true;
                            }
                            if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] < 0)
                            {
                                dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = cm;
                                Hlaseni2 = true;
                            }
                        }

                        try
                        {
                            cm = (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"];
                            // The percentage is recomputed from the capped quantity, with the same
                            // fallback to 0 when the division fails.
                            dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"]) / dMnozstvi * 100,3);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] > 0)
                                {
                                    dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = cm;
                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] < 0)
                                {
                                    dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = cm;
                                    Hlaseni2 = true;
                                }
                            }
                        }
                        catch { dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = 0; }

                    }

                    // Applies the same cap to mn_prov_obdobi against mn_prov_dosud, again without
                    // the rr allowance.
                    if ((decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] > dMnozstvi - (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_dosud"])
                    {
                        decimal cm = (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"];
                        dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(dMnozstvi - (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_dosud"],desMnozstvi);

                        if (RozlisovatStornoZP)
                        {
                            if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] > 0)
                            {
                                dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = cm;
                                Hlaseni = true;
                            }
                            if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] < 0)
                            {
                                dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = cm;
                                Hlaseni2 = true;
                            }
                        }
                    }

                    // Called with the row index once all of the row's values are settled, so it
                    // sees the capped values.
                    prepocitejZbyvajiciMnozstvi(nIndex);

                    // Each flag may have been raised by several steps above. Showing and clearing
                    // it here gives at most one message of each kind per edit.
                    if (Hlaseni)
                    {
                        MessageBox.Show(StringResource.GetString("strCerpStorno"), StringResource.GetString("strASPE"));
                        Hlaseni = false;
                    }
                    if (Hlaseni2)
                    {
                        MessageBox.Show(StringResource.GetString("strCerpNepatriStorno"), StringResource.GetString("strASPE"));
                        Hlaseni2 = false;
                    }

                    // Moves the current column one step right and back, which leaves the same cell
                    // selected.
                    flex.Col++; flex.Col--;
                    // Returning here keeps the ticked-item path from reaching the branches for
                    // edited quantity columns below.
                    return;
                }

                // bZmenPomer records that the row's quantities were refilled from the default
                // share rp rather than typed in. It decides which caps apply further down.
                bool bZmenPomer = false;

                // An edit to one of the three period columns ticks the item and then derives the
                // other columns from the one that was edited.
                if (((C1FlexGridBase)flex).Cols[e.Col].Name == "mn_fakt_obdobi" || ((C1FlexGridBase)flex).Cols[e.Col].Name == "pr_fakt_obdobi" || ((C1FlexGridBase)flex).Cols[e.Col].Name == "mn_prov_obdobi")
                {
                    ((C1FlexGridBase)flex)[e.Row, "vybrano"] = true;

                    // As on the tick path, typ_dodatku 1 skips the billed-quantity logic, and only
                    // the mn_prov_obdobi handling further down applies to it.
                    if (typ_dodatku != 1)
                    {
                        if (((C1FlexGridBase)flex).Cols[e.Col].Name == "mn_fakt_obdobi")
                        {
                            // Entering zero billed quantity resets the row to the default share:
                            // both quantities become the base times rp, and the percentage is
                            // recomputed.
                            if ((decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] == 0)
                            {
                                bZmenPomer = true;
                                decimal cn = (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"];
                                dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5((dMnozstvi * rp),desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] > 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = cn;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] < 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = cn;
                                        Hlaseni2 = true;
                                    }
                                }
                                // cn is reused to hold the previous billed quantity before that
                                // quantity is refilled.
                                cn = (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"];
                                dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5((dMnozstvi * rp),desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] > 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = cn;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] < 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = cn;
                                        Hlaseni2 = true;
                                    }
                                }

                                try
                                {
                                    cn = (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"];
                                    dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"]) / dMnozstvi * 100, 3);

                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] > 0)
                                        {
                                            dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = cn;
                                            Hlaseni = true;
                                        }
                                        if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] < 0)
                                        {
                                            dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = cn;
                                            Hlaseni2 = true;
                                        }
                                    }
                                }
                                catch { dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = 0; }
                            }
                            else
                            {
                                // A non-zero entry is kept as typed and copied into
                                // mn_prov_obdobi, so both quantities match.
                                bZmenPomer = false;

                                if (RozlisovatStornoZP)
                                {
                                    // On this path a wrong sign only sets Cancel and the flag, and
                                    // the typed value stays in the row.
                                    if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] > 0)
                                    {
                                        e.Cancel = true;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] < 0)
                                    {
                                        e.Cancel = true;
                                        Hlaseni2 = true;
                                    }
                                }
                                // dg keeps the previous mn_prov_obdobi so that the copy can be
                                // rolled back if it breaks the sign rule.
                                decimal dg = (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"];
                                dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"];
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] > 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = dg;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] < 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = dg;
                                        Hlaseni2 = true;
                                    }
                                }
                                try
                                {
                                    // The percentage follows the typed quantity: 12 of a base of
                                    // 50 gives 24.000. Its sign checks test mn_fakt_obdobi rather
                                    // than the new percentage, and they restore the previous
                                    // percentage.
                                    dg = (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"];
                                    dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"]) / dMnozstvi * 100, 3);
                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] > 0)
                                        {
                                            dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = dg;
                                            Hlaseni = true;
                                        }
                                        if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] < 0)
                                        {
                                            dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = dg;
                                            Hlaseni2 = true;
                                        }
                                    }
                                }
                                catch { dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = 0; }
                            }
                        }
                        if (((C1FlexGridBase)flex).Cols[e.Col].Name == "pr_fakt_obdobi")
                        {
                            // A zero percentage resets the row to the default share in the same
                            // way a zero billed quantity does.
                            if ((decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] == 0)
                            {
                                bZmenPomer = true;
                                decimal ei = (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"];
                                dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5((dMnozstvi * rp),desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] > 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = ei;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] < 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = ei;
                                        Hlaseni2 = true;
                                    }
                                }
                                // ei is reused in turn, first for the previous billed quantity and
                                // then for the previous percentage.
                                ei = (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"];

                                dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5((dMnozstvi * rp),desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] > 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = ei;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] < 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = ei;
                                        Hlaseni2 = true;
                                    }
                                }
                                try
                                {
                                    ei = (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"];
                                    dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"]) / dMnozstvi * 100, 3);

                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] > 0)
                                        {
                                            dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = ei;
                                            Hlaseni = true;
                                        }
                                        if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] < 0)
                                        {
                                            dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = ei;
                                            Hlaseni2 = true;
                                        }
                                    }
                                }
                                catch { dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = 0; }
                            }
                            else
                            {
                                bZmenPomer = false;
                                decimal ej = (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"];

                                // A typed percentage sets billed quantity to the base / 100 times
                                // that percentage: 20 percent of 50 gives 10.
                                dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(((dMnozstvi / 100) * Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"])),desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] > 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = ej;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] < 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = ej;
                                        Hlaseni2 = true;
                                    }
                                }

                                // mn_prov_obdobi then follows the new billed quantity and is
                                // rolled back to ej if the copy breaks the sign rule.
                                ej = (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"];
                                dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"];
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] > 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = ej;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] < 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = ej;
                                        Hlaseni2 = true;
                                    }
                                }
                            }
                        }
                    }
                    // Applies to every edited column in this branch, including when typ_dodatku is
                    // 1. A zero mn_prov_obdobi is filled with the default share and counts as a
                    // refill.
                    if ((decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] == 0)
                    {
                        bZmenPomer = true;

                        // ek holds the zero just tested, so a rollback restores zero.
                        decimal ek = (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"];
                        dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5((dMnozstvi * rp), desMnozstvi);
                        if (RozlisovatStornoZP)
                        {
                            if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] > 0)
                            {
                                dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = ek;
                                Hlaseni = true;
                            }
                            if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] < 0)
                            {
                                dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = ek;
                                Hlaseni2 = true;
                            }
                        }
                    }
                    // Refilled values are capped at the base less the dosud totals, with no
                    // over-draw. Values typed in get the rf and rr allowances in the else branch
                    // instead.
                    if (bZmenPomer)
                    {
                        // For example, a base of 50, mn_fakt_dosud of 45 and a default of 15 give
                        // 5, and the percentage becomes 10.000.
                        if ((decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] > dMnozstvi - (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud"])
                        {
                            dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(dMnozstvi - (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud"],desMnozstvi);

                            try
                            {
                                decimal el = (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"];
                                dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"]) / dMnozstvi * 100, 3);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] > 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = el;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] < 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = el;
                                        Hlaseni2 = true;
                                    }
                                }
                            }
                            catch { dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = 0; }

                        }
                        // Applies the same cap to mn_prov_obdobi against mn_prov_dosud, with a
                        // rollback to em0 on a wrong sign.
                        if ((decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] > dMnozstvi - (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_dosud"])
                        {
                            decimal em0 = (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"];
                            dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(dMnozstvi - (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_dosud"],desMnozstvi);

                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] > 0)
                                {
                                    dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = em0;
                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] < 0)
                                {
                                    dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = em0;
                                    Hlaseni2 = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Typed values may exceed the base by rf. For example, a base of 50, rf of
                        // 1.1 and mn_fakt_dosud of 40 give a cap of 15. An entry of 20 becomes 15,
                        // and the percentage, still taken over the plain base, becomes 30.000.
                        if ((decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] > (dMnozstvi * rf) - (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud"])
                        {
                            decimal en = (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"];
                            dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5((dMnozstvi * rf) - (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud"],desMnozstvi);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] > 0)
                                {
                                    dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = en;
                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] < 0)
                                {
                                    dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = en;
                                    Hlaseni2 = true;
                                }
                            }

                            try
                            {
                                en = (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"];
                                dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"]) / dMnozstvi * 100, 3);

                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] > 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = en;
                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] < 0)
                                    {
                                        dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = en;
                                        Hlaseni2 = true;
                                    }
                                }
                            }
                            catch { dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = 0; }
                        }
                        // The other period quantity is capped at the base times rr less
                        // mn_prov_dosud: a base of 50, rr of 1.05 and mn_prov_dosud of 10 give
                        // 42.5.
                        if ((decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] > (dMnozstvi * rr) - (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_dosud"])
                        {
                            decimal eo = (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"];
                            dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5((dMnozstvi * rr) - (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_dosud"],desMnozstvi);

                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] > 0)
                                {
                                    dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = eo;
                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] < 0)
                                {
                                    dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = eo;
                                    Hlaseni2 = true;
                                }
                            }
                        }
                    }

                    // Ends the same way as the tick path: it recounts with the row index, shows
                    // any queued messages, moves the cursor and returns.
                    prepocitejZbyvajiciMnozstvi(nIndex);

                    if (Hlaseni)
                    {
                        MessageBox.Show(StringResource.GetString("strCerpStorno"), StringResource.GetString("strASPE"));
                        Hlaseni = false;
                    }
                    if (Hlaseni2)
                    {
                        MessageBox.Show(StringResource.GetString("strCerpNepatriStorno"), StringResource.GetString("strASPE"));
                        Hlaseni2 = false;
                    }

                    flex.Col++; flex.Col--;
                    return;
                }
                else
                {
                    // Handles any other column, including vybrano being unticked. The stored
                    // values are only capped, with rr used for both caps and no sign checks. If
                    // the percentage times the base / 100 exceeds the base times rr less
                    // mn_fakt_dosud, billed quantity is set to that cap and the percentage is
                    // recomputed from it.
                    if ((decimal) dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] * dMnozstvi / 100 > (dMnozstvi * rr) -
                        (decimal) dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud"])
                    {
                        dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(
                            (dMnozstvi * rr) - (decimal) dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud"], desMnozstvi);
                        try
                        {
                            dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] =  AspeShared.Dodatky.Znacky.Round5( Convert.ToDecimal(
                                dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"]) /dMnozstvi*100,3);
                        }
                        catch
                        {
                            dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = 0;
                        }
                    }
                    // Billed quantity itself is then tested against the same cap, which catches a
                    // quantity over the cap even when its percentage is not. For example, a base
                    // of 50, rr of 1.1, mn_fakt_dosud of 40, a percentage of 20 and mn_fakt_obdobi
                    // of 18 give 10, which is under 15. But 18 is over, so it becomes 15 and the
                    // percentage becomes 30.000.
                    if ((decimal) dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] > (dMnozstvi * rr) -
                        (decimal) dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud"])
                    {
                        dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(
                            (dMnozstvi * rr) - (decimal) dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud"], desMnozstvi);
                        try
                        {
                            dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5( Convert.ToDecimal(
                                dsPol.Tables[0].Rows[nIndex]["mn_fakt_obdobi"]) /
                                      dMnozstvi * 100,3);
                        }
                        catch
                        {
                            dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] = 0;
                        }
                    }

                    // mn_prov_obdobi gets the matching cap against mn_prov_dosud, and no
                    // percentage depends on it.
                    if ((decimal) dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] > (dMnozstvi * rr) -
                        (decimal) dsPol.Tables[0].Rows[nIndex]["mn_prov_dosud"])
                    {
                        dsPol.Tables[0].Rows[nIndex]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(
                            (dMnozstvi * rr) - (decimal) dsPol.Tables[0].Rows[nIndex]["mn_prov_dosud"],desMnozstvi);
                    }

                    // This path does not return, so the column-name checks below follow. None of
                    // them match a column that reaches this branch, so only the final message
                    // check applies.
                    prepocitejZbyvajiciMnozstvi(nIndex);

                    flex.Col++; flex.Col--;
                }
                
            }
            // This block is reached for this column only when kod matched no dsPol row, since the
            // matching case returned above. The grid cells are then used directly.
            if (((C1FlexGridBase)flex).Cols[e.Col].Name.ToString().Trim() == "mn_fakt_obdobi")
            {

                // For a ticked item, the percentage is the cell value over the grid's mn_rozpocet
                // to three places, with a zero budget giving 0, and mn_prov_obdobi copies the
                // billed quantity. For example, 8 of 40 gives 20.000.
                if ((bool) ((C1FlexGridBase)flex)[e.Row, "vybrano"])
                {
                    ((C1FlexGridBase)flex)[e.Row, "pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(((C1FlexGridBase)flex)[e.Row, "mn_rozpocet"]) == 0 ? 0 : Convert.ToDecimal(((C1FlexGridBase)flex)[e.Row, "mn_fakt_obdobi"]) / Convert.ToDecimal(((C1FlexGridBase)flex)[e.Row, "mn_rozpocet"]) * 100, 3);

                    ((C1FlexGridBase)flex)[e.Row, "mn_prov_obdobi"] = ((C1FlexGridBase)flex)[e.Row, "mn_fakt_obdobi"];
                }

                // Called with null rather than a row index, because no dsPol row matched.
                prepocitejZbyvajiciMnozstvi(null);

                flex.Col++; flex.Col--;
            }

            // When the percentage column arrives here, nIndex is -1, so there is no data row for
            // the dsPol lookups below and the block is skipped.
            if (((C1FlexGridBase)flex).Cols[e.Col].Name.ToString().Trim() == "pr_fakt_obdobi" && nIndex >= 0)
            {
                decimal dMnozstvi = 0;

                if (!CerpatVsechny)
                {
                    if (Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_rozpocet"]) < Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_rozpocet_akt"]) - Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud_akt"]))
                    {
                        dMnozstvi = Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_rozpocet"]);
                    }
                    else {
                        // Here the base is the remaining current budget alone.
                        dMnozstvi = Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_rozpocet_akt"]) - Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud_akt"]);
                    }
                }
                else
                {
                    dMnozstvi = Convert.ToDecimal(dsPol.Tables[0].Rows[nIndex]["mn_rozpocet"]);
                }

                if ((bool) ((C1FlexGridBase)flex)[e.Row, "vybrano"])
                {
                    if (typ_dodatku != 1)
                    {
                        if ((decimal) dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] * dMnozstvi / 100 > (dMnozstvi * rf) - (decimal)dsPol.Tables[0].Rows[nIndex]["mn_fakt_dosud"])
                        {
                            ((C1FlexGridBase)flex)[e.Row, "mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5((dMnozstvi * rf) - (decimal) ((C1FlexGridBase)flex)[e.Row, "mn_fakt_dosud"],desMnozstvi);
                        }
                        else {
                            ((C1FlexGridBase)flex)[e.Row, "mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(dMnozstvi == 0 ? 0 : Convert.ToDecimal(((C1FlexGridBase)flex)[e.Row, "pr_fakt_obdobi"]) * dMnozstvi / 100,desMnozstvi);
                        }
                        ((C1FlexGridBase)flex)[e.Row, "mn_prov_obdobi"] = ((C1FlexGridBase)flex)[e.Row, "mn_fakt_obdobi"];
                    }
                    else {

                        if ((decimal)dsPol.Tables[0].Rows[nIndex]["pr_fakt_obdobi"] * dMnozstvi / 100 > (dMnozstvi * rf) - (decimal)dsPol.Tables[0].Rows[nIndex]["mn_prov_dosud"])
                        {
                            ((C1FlexGridBase)flex)[e.Row, "mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5((dMnozstvi * rf) - (decimal)((C1FlexGridBase)flex)[e.Row, "mn_prov_dosud"],desMnozstvi);
                        }
                        else {
                            ((C1FlexGridBase)flex)[e.Row, "mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(dMnozstvi == 0 ? 0 : Convert.ToDecimal(((C1FlexGridBase)flex)[e.Row, "pr_fakt_obdobi"]) * dMnozstvi / 100,desMnozstvi);
                        }
                    }
                }

                prepocitejZbyvajiciMnozstvi(null);

                flex.Col++; flex.Col--;
            }

            // This block is also reached only without a matching dsPol row: editing mn_prov_obdobi
            // ticks the item and triggers the recount.
            if (((C1FlexGridBase)flex).Cols[e.Col].Name.ToString().Trim() == "mn_prov_obdobi")
            {
                if (!(bool) ((C1FlexGridBase)flex)[e.Row, "vybrano"])
                {
                    ((C1FlexGridBase)flex)[e.Row, "vybrano"] = true;
                }

                prepocitejZbyvajiciMnozstvi(null);

                flex.Col++; flex.Col--;
            }

            // Shows any message still queued by a path that did not return earlier, then clears
            // its flag.
            if (Hlaseni)
            {
                MessageBox.Show(StringResource.GetString("strCerpStorno"), StringResource.GetString("strASPE"));
                Hlaseni = false;
            }
            if (Hlaseni2)
            {
                MessageBox.Show(StringResource.GetString("strCerpNepatriStorno"), StringResource.GetString("strASPE"));
                Hlaseni2 = false;
            }
        }

        #endregion
    }
}
