/*
 * Recalculates the billing figures of one grid row after the user edits or ticks a cell.
 * DopocitavaniFlexGridu first finds the dataset row in dsPol.Tables[0] whose kod matches the grid
 * row. It then caps the period quantities mn_fakt_obdobi and mn_prov_obdobi and the percentage
 * pr_fakt_obdobi against the budget and the optional overdraw factors. When RozlisovatStornoZP is
 * set, each written value is checked for sign against JeStornoZP, and the fields Hlaseni and
 * Hlaseni2 carry any violation to a message box. Every path calls prepocitejZbyvajiciMnozstvi
 * after changing quantities, and the flags are reset once shown.
 */
using System;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1FlexGrid;
using AspeShared;
using AspeShared.Dodatky;
using AspeClient.modulAspe;
using AspeClient.modulRealizace.Controls;

namespace AspeClient.modulRealizace.Akce
{
    public partial class frmTvorbaZPProcentem : AspeClient.Tools.AspeBaseForm
    {

        /// <summary>
        /// Recomputes the quantities of grid row Row after column Col changed. A matching dataset
        /// row is edited and then the method returns through one of two branches; otherwise grid
        /// cells are edited directly in the tail. Reads checkBox1, c1TextBox2, chBPrecerpFakt,
        /// c1TBProcPrecerpFakt, CerpatVsechny, typ_dodatku, RozlisovatStornoZP, JeStornoZP and
        /// desMnozstvi.
        /// </summary>
        private void DopocitavaniFlexGridu(int Row, int Col)
        {
            // The quantity that caps this period's drawing. It is computed once from the dataset
            // row and again from the grid row in the tail.
            decimal mnozstvi = 0;
            // Index of the dataset row with the same kod. It stays -1 when there is no match,
            // which skips the whole dataset branch.
            int orand = -1;

            // A linear scan that stops at the first row whose kod equals the grid value; later
            // duplicates of the same kod are never reached.
            for (int jov = 0; jov < dsPol.Tables[0].Rows.Count; jov++)
            {
                if (flex[Row, "kod"].Equals(dsPol.Tables[0].Rows[jov]["kod"]))
                {
                    orand = jov;
                    break;
                }
            }
           
            // Both factors default to 1, so an unticked option leaves quantities unscaled.
            decimal zarovnaniPrecerpani = 1;
            decimal zarovnaniPrecerpaniFakt = 1;

            // With checkBox1 ticked, the c1TextBox2 value is read as a percentage of the budget to
            // draw, e.g. 80 gives 0.8. An empty box is read as 0 and gives a factor of 0.
            if (checkBox1.Checked)
            {
                zarovnaniPrecerpani = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(c1TextBox2.Value) / 100;
            }

            // A nonzero overdraw percentage raises the upper limit, e.g. 10 gives (100 + 10) / 100
            // = 1.10. A value of 0 keeps the factor at 1.
            if (chBPrecerpFakt.Checked && GlobalObj.VratJakoDecimalIDBnull(c1TBProcPrecerpFakt.Value) != 0)
            {
                zarovnaniPrecerpaniFakt = (100 + GlobalObj.VratJakoDecimalIDBnull(c1TBProcPrecerpFakt.Value)) / 100;
            }

            // Only a matched dataset row enters this branch; otherwise control goes straight to
            // the grid-only tail.
            if (orand >= 0)
            {
                mnozstvi = 0;

                // Unless CerpatVsechny is set, the cap is the smaller of mn_rozpocet and the
                // remaining actual budget mn_rozpocet_akt - mn_fakt_dosud_akt. Example: 50, 80 and
                // 40 give min(50, 40) = 40. With CerpatVsechny it is simply mn_rozpocet.
                if (!CerpatVsechny)
                {
                    if (Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet"]) < Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet_akt"]) - Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_fakt_dosud_akt"]))
                    {
                        mnozstvi = Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet"]);
                    }
                    else
                        mnozstvi = Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet_akt"]) - Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_fakt_dosud_akt"]);
                }
                else
                    mnozstvi = Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet"]);


                // Ticking the vybrano checkbox is handled here, then the method returns. Unticking
                // falls into the else branch below.
                if ((flex.Cols[Col].Name == "vybrano") && (bool)flex[Row, Col])
                {
                    // Jestli se prohození při ještě není nic čerpáno (mn_prov_obdobi = 0) tak se čerpá celý rozpočet
                    if ((decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] == 0)
                    {
                        // The whole cap, scaled by the draw factor, becomes this period's
                        // performed quantity, e.g. 40 × 0.8 = 32.
                        dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(mnozstvi * zarovnaniPrecerpani, desMnozstvi);

                        // A storno sheet rejects positive values and a normal sheet rejects
                        // negative ones. Here the rejected value is replaced by 0, which is also
                        // its value before the write, since this block only runs when it was 0.
                        if (RozlisovatStornoZP)
                        {
                            if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] > 0)
                            {
                                Hlaseni = true;
                                dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = 0;
                            }
                            if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] < 0)
                            {
                                Hlaseni2 = true;
                                dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = 0;
                            }
                        }

                        // When typ_dodatku is 1 the invoiced quantity is left alone, and only the
                        // performed quantity is filled.
                        if (typ_dodatku != 1)
                        {
                            // The previous invoiced quantity is kept so that a value of the wrong
                            // sign can be rolled back instead of zeroed.
                            decimal pomocna = (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"];
                            dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(mnozstvi * zarovnaniPrecerpani, desMnozstvi);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] > 0)
                                {
                                    dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = pomocna;
                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] < 0)
                                {
                                    dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = pomocna;
                                    Hlaseni2 = true;
                                }
                            }
                        }

                        // The percentage divides by the cap, so a cap of 0 throws, and the catch
                        // stores 0. Example: 32 / 40 × 100 = 80.000.
                        try
                        {
                            decimal pomocna = (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"];
                            dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"]) / mnozstvi * 100, 3);

                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] > 0)
                                {
                                    dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = pomocna;
                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] < 0)
                                {
                                    dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = pomocna;
                                    Hlaseni2 = true;
                                }
                            }
                        }
                        catch
                        {
                            dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = 0;
                        }



                    }
                    // Caps the invoiced quantity at what is left of the cap after earlier
                    // invoicing. Example: cap 40, mn_fakt_dosud 30 and value 32 make the value 10,
                    // and then the percentage 10 / 40 × 100 = 25.000. This check runs whether or
                    // not the fill above ran.
                    if ((decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] > (mnozstvi - (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_dosud"]))
                    {
                        decimal pomocna = (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"];
                        dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(mnozstvi - (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_dosud"], desMnozstvi);

                        if (RozlisovatStornoZP)
                        {
                            if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] > 0)
                            {

                                dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = pomocna;

                                Hlaseni = true;
                            }
                            if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] < 0)
                            {

                                dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = pomocna;

                                Hlaseni2 = true;
                            }
                        }

                        try
                        {
                            // Reuses the variable declared in this block: it now holds the old
                            // percentage so a sign violation can restore it.
                            pomocna = (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"];
                            dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"]) / mnozstvi * 100, 3);

                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] > 0)
                                {

                                    dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = pomocna;

                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] < 0)
                                {

                                    dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = pomocna;

                                    Hlaseni2 = true;
                                }
                            }
                        }
                        catch
                        {
                            dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = 0;
                        }

                    }

                    // The same cap for the performed quantity, against mn_prov_dosud. No
                    // percentage exists for it, so only the quantity is rewritten.
                    if ((decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] > (mnozstvi - (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_dosud"]))
                    {
                        decimal pomocna = (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"];
                        dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(mnozstvi - (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_dosud"], desMnozstvi);

                        if (RozlisovatStornoZP)
                        {
                            if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] > 0)
                            {

                                dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                Hlaseni = true;
                            }
                            if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] < 0)
                            {

                                dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                Hlaseni2 = true;
                            }
                        }
                    }

                    // The remaining amounts are recalculated for this dataset row only after all
                    // caps are applied, so they see the final values.
                    prepocitejZbyvajiciMnozstvi(orand);
                    // The flags are shown at most once per call and then cleared, so a later edit
                    // does not repeat an old message.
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
                    // Moving the current column one step right and back leaves the cursor on the
                    // same column it started on.
                    flex.Col = flex.Col + 1;
                    flex.Col = flex.Col - 1;

                    return;

                }
                else
                {
                    // Set when a column edit filled the row from the full budget. It then selects
                    // which limit applies below: the plain budget, or the budget times the
                    // overdraw factor.
                    bool bylOdecteno = false;
                    // Editing any of the three quantity columns marks the row as selected before
                    // anything else is computed.
                    if (flex.Cols[Col].Name == "mn_fakt_obdobi" || flex.Cols[Col].Name == "pr_fakt_obdobi"
                        || flex.Cols[Col].Name == "mn_prov_obdobi")
                    {
                        flex[Row, "vybrano"] = true;
                        // Pouze pokud se jedná o realizaci Jestliže se jedná o dodatek/odecet se s provedenim neprace

                        if (typ_dodatku != 1)
                        {
                            // Jestli se prohození při ještě není nic čerpáno (mn_fakt_obdobi = 0) tak se čerpá celý rozpočet
                            if (flex.Cols[Col].Name == "mn_fakt_obdobi")
                            {
                                // A zero invoiced quantity in the dataset fills both quantities
                                // from the full mn_rozpocet scaled by the draw factor. The
                                // percentage is then taken against mn_rozpocet, not against the
                                // cap.
                                if ((decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] == 0)
                                {
                                    bylOdecteno = true;
                                    // The previous performed quantity is saved for rollback on a
                                    // sign violation.
                                    decimal pomocna = (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"];
                                    dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet"]) * zarovnaniPrecerpani, desMnozstvi);

                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] > 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                            Hlaseni = true;
                                        }
                                        if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] < 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                            Hlaseni2 = true;
                                        }
                                    }

                                    // The previous invoiced quantity is saved before the same
                                    // budget-based fill is written.
                                    pomocna = (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"];
                                    dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet"]) * zarovnaniPrecerpani, desMnozstvi);
                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] > 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = pomocna;

                                            Hlaseni = true;
                                        }
                                        if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] < 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = pomocna;

                                            Hlaseni2 = true;
                                        }
                                    }
                                    // A zero mn_rozpocet makes the division throw, and the catch
                                    // stores a percentage of 0.
                                    try
                                    {
                                        pomocna = (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"];
                                        dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"]) / Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet"]) * 100, 3);

                                        if (RozlisovatStornoZP)
                                        {
                                            if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] > 0)
                                            {
                                                dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = pomocna;

                                                Hlaseni = true;
                                            }
                                            if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] < 0)
                                            {
                                                dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = pomocna;

                                                Hlaseni2 = true;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = 0;
                                    }

                                }
                                else
                                {
                                    // The nonzero entered quantity is kept as typed. A wrong sign
                                    // only raises the flags here, and the value itself is not
                                    // reverted.
                                    bylOdecteno = false;
                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] > 0)
                                        {
                                            Hlaseni = true;
                                        }
                                        if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] < 0)
                                        {
                                            Hlaseni2 = true;
                                        }
                                    }
                                    // The performed quantity follows the invoiced one, with
                                    // rollback if the copied value has the wrong sign.
                                    decimal pomocna = (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"];
                                    dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"];
                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] > 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                            Hlaseni = true;
                                        }
                                        if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] < 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                            Hlaseni2 = true;
                                        }
                                    }
                                    try
                                    {
                                        // The percentage is derived from the entered quantity over
                                        // mn_rozpocet. The sign test below looks at
                                        // mn_fakt_obdobi, not at the new percentage, before
                                        // restoring the old percentage.
                                        pomocna = (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"];
                                        dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"]) / Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet"]) * 100, 3);

                                        if (RozlisovatStornoZP)
                                        {
                                            if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] > 0)
                                            {
                                                dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = pomocna;

                                                Hlaseni = true;
                                            }
                                            if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] < 0)
                                            {
                                                dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = pomocna;

                                                Hlaseni2 = true;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = 0;
                                    }
                                }
                            }

                            // The percentage column follows the same pattern: a zero percentage
                            // fills from the full budget, and a nonzero one converts the
                            // percentage to a quantity.
                            if (flex.Cols[Col].Name == "pr_fakt_obdobi")
                            {
                                // The budget fill here matches the one for the mn_fakt_obdobi
                                // column, including the percentage recomputed from the filled
                                // quantity.
                                if ((decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] == 0)
                                {
                                    bylOdecteno = true;
                                    decimal pomocna = (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"];
                                    dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet"]) * zarovnaniPrecerpani, desMnozstvi);

                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] > 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                            Hlaseni = true;
                                        }
                                        if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] < 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                            Hlaseni2 = true;
                                        }
                                    }

                                    pomocna = (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"];
                                    dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet"]) * zarovnaniPrecerpani, desMnozstvi);

                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] > 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = pomocna;

                                            Hlaseni = true;
                                        }
                                        if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] < 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = pomocna;

                                            Hlaseni2 = true;
                                        }
                                    }

                                    try
                                    {
                                        pomocna = (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"];
                                        dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"]) / Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet"]) * 100, 3);
                                        if (RozlisovatStornoZP)
                                        {
                                            if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] > 0)
                                            {
                                                dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = pomocna;

                                                Hlaseni = true;
                                            }
                                            if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] < 0)
                                            {
                                                dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = pomocna;

                                                Hlaseni2 = true;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = 0;
                                    }
                                }
                                // Jestliže se nejedná o prohození při ještě není nic čerpáno (mn_fakt_obdobi = 0) tak se čerpá 
                                // Podle toho jestli má v procentech 0 nebo více
                                else
                                {
                                    bylOdecteno = false;
                                    // The old invoiced quantity is saved before the percentage is
                                    // turned into a quantity.
                                    decimal pomocna = (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"];
                                    // Quantity = mn_rozpocet / 100 × percentage; for example 200
                                    // and 12.5 give 25.
                                    dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet"]) / 100 * Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"]), desMnozstvi);
                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] > 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = pomocna;

                                            Hlaseni = true;
                                        }
                                        if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] < 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = pomocna;

                                            Hlaseni2 = true;
                                        }
                                    }
                                    // The performed quantity is copied from the new invoiced
                                    // quantity, with rollback if its sign is wrong.
                                    pomocna = (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"];
                                    dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"];
                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] > 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                            Hlaseni = true;
                                        }
                                        if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] < 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                            Hlaseni2 = true;
                                        }
                                    }
                                }
                                    

                            }

                        }
                        // This check runs for all three columns and regardless of typ_dodatku. If
                        // mn_prov_obdobi is still 0, it is filled from the scaled budget and the
                        // plain-budget limit is selected.
                        if ((decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] == 0)
                        {
                            bylOdecteno = true;
                            // The saved value is always 0 here, so a rejected fill restores 0.
                            decimal pomocna = (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"];
                            dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet"]) * zarovnaniPrecerpani, desMnozstvi);

                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] > 0)
                                {
                                    dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                    Hlaseni = true;
                                }
                                if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] < 0)
                                {
                                    dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                    Hlaseni2 = true;
                                }
                            }
                        }


                        // After a budget fill the limit is mn_rozpocet minus what was drawn
                        // before. The overdraw factor is not applied on this path.
                        if (bylOdecteno)
                        {
                            // Example: budget 200, mn_fakt_dosud 180 and a filled 200 are capped
                            // to 20, and the percentage becomes 20 / 200 × 100 = 10.000. The
                            // capped quantity itself is not sign-checked; only the percentage is.
                            if ((decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] > ((decimal)dsPol.Tables[0].Rows[orand]["mn_rozpocet"] - (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_dosud"]))
                            {
                                dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5((decimal)dsPol.Tables[0].Rows[orand]["mn_rozpocet"] - (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_dosud"], desMnozstvi);

                                try
                                {
                                    decimal pomocna = (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"];
                                    dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"]) / Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet"]) * 100, 3);
                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] > 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = pomocna;

                                            Hlaseni = true;
                                        }
                                        if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] < 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = pomocna;

                                            Hlaseni2 = true;
                                        }
                                    }
                                }
                                catch
                                {
                                    dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = 0;
                                }
                            }
                            // The performed quantity gets the same plain-budget cap, against
                            // mn_prov_dosud.
                            if ((decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] > ((decimal)dsPol.Tables[0].Rows[orand]["mn_rozpocet"] - (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_dosud"]))
                            {
                                decimal pomocna = (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"];
                                dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5((decimal)dsPol.Tables[0].Rows[orand]["mn_rozpocet"] - (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_dosud"], desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] > 0)
                                    {
                                        dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] < 0)
                                    {
                                        dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                        Hlaseni2 = true;
                                    }
                                }
                            }

                        }
                        else
                        {
                            // When the user's own value was kept, the limit is widened by the
                            // overdraw factor. Example: budget 100, factor 1.10 and mn_fakt_dosud
                            // 90 cap the period at 110 - 90 = 20.
                            if ((decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] > ((decimal)dsPol.Tables[0].Rows[orand]["mn_rozpocet"] * zarovnaniPrecerpaniFakt - (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_dosud"]))
                            {
                                decimal pomocna = (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"];
                                dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5((decimal)dsPol.Tables[0].Rows[orand]["mn_rozpocet"] * zarovnaniPrecerpaniFakt - (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_dosud"], desMnozstvi);

                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] > 0)
                                    {
                                        dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = pomocna;

                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] < 0)
                                    {
                                        dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = pomocna;

                                        Hlaseni2 = true;
                                    }
                                }
                                // The percentage after capping is measured against mn_rozpocet.
                                // With a factor above 1 it can exceed 100 minus the drawn share.
                                try
                                {
                                    pomocna = (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"];
                                    dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"]) / Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet"]) * 100, 3);

                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] > 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = pomocna;

                                            Hlaseni = true;
                                        }
                                        if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] < 0)
                                        {
                                            dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = pomocna;

                                            Hlaseni2 = true;
                                        }
                                    }
                                }
                                catch
                                {
                                    dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = 0;
                                }
                            }
                            // The performed quantity is capped the same way with the overdraw
                            // factor, against mn_prov_dosud.
                            if ((decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] > ((decimal)dsPol.Tables[0].Rows[orand]["mn_rozpocet"] * zarovnaniPrecerpaniFakt - (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_dosud"]))
                            {
                                decimal pomocna = (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"];
                                dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5((decimal)dsPol.Tables[0].Rows[orand]["mn_rozpocet"] * zarovnaniPrecerpaniFakt - (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_dosud"], desMnozstvi);

                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] > 0)
                                    {
                                        dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                        Hlaseni = true;
                                    }
                                    if (!JeStornoZP && (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] < 0)
                                    {
                                        dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = pomocna;

                                        Hlaseni2 = true;
                                    }
                                }
                            }
                        }

                        // The edited-column branch also ends with the recalculation, the messages
                        // and the cursor nudge, and then returns.
                        prepocitejZbyvajiciMnozstvi(orand);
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

                        flex.Col = flex.Col + 1;
                        flex.Col = flex.Col - 1;
                        return;
                    }
                    // Reached when vybrano was unticked or another column changed. The percentage
                    // is converted to a quantity on the cap and compared with the widened limit.
                    // Example: 60% of 40 is 24, and 40 × 1.10 - 30 = 14, so the quantity becomes
                    // 14 and the percentage 14 / 40 × 100 = 35.000.
                    if ((decimal)dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] * mnozstvi / 100 > (mnozstvi * zarovnaniPrecerpaniFakt - (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_dosud"]))
                    {
                        dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(mnozstvi * zarovnaniPrecerpaniFakt - (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_dosud"], desMnozstvi);
                        try
                        {
                            // This recomputation divides by the cap mnozstvi, so a cap of 0 lands
                            // in the catch.
                            dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"]) / mnozstvi * 100, 3);
                        }
                        catch
                        {
                            dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = 0;
                        }

                    }

                    // Checks the stored quantity itself against the same widened limit,
                    // independently of the percentage test above.
                    if ((decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] > (mnozstvi * zarovnaniPrecerpaniFakt - (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_dosud"]))
                    {
                        dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(mnozstvi * zarovnaniPrecerpaniFakt - (decimal)dsPol.Tables[0].Rows[orand]["mn_fakt_dosud"], desMnozstvi);

                        try
                        {
                            // Unlike the block above, this percentage is measured against
                            // mn_rozpocet rather than the cap.
                            dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_fakt_obdobi"]) / Convert.ToDecimal(dsPol.Tables[0].Rows[orand]["mn_rozpocet"]) * 100, 3);
                        }
                        catch
                        {
                            dsPol.Tables[0].Rows[orand]["pr_fakt_obdobi"] = 0;
                        }
                    }

                    // The performed quantity is capped against mn_prov_dosud with the same factor.
                    // None of these caps in this fallback run sign checks.
                    if ((decimal)dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] > (mnozstvi * zarovnaniPrecerpaniFakt - (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_dosud"]))
                    {
                        dsPol.Tables[0].Rows[orand]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(mnozstvi * zarovnaniPrecerpaniFakt - (decimal)dsPol.Tables[0].Rows[orand]["mn_prov_dosud"], desMnozstvi);
                    }

                    // There is no return here, so control continues into the grid-only tail below.
                    prepocitejZbyvajiciMnozstvi(orand);
                    flex.Col = flex.Col + 1;
                    flex.Col = flex.Col - 1;
                }

            }


            // The cap is rebuilt from the grid row's own cells, using the same minimum rule as for
            // the dataset row.
            mnozstvi = 0;

            if (!CerpatVsechny)
            {
                if (Convert.ToDecimal(flex[Row, "mn_rozpocet"]) < Convert.ToDecimal(flex[Row, "mn_rozpocet_akt"]) - Convert.ToDecimal(flex[Row, "mn_fakt_dosud_akt"]))
                {
                    mnozstvi = Convert.ToDecimal(flex[Row, "mn_rozpocet"]);
                }
                else
                    mnozstvi =  Convert.ToDecimal(flex[Row, "mn_rozpocet_akt"]) - Convert.ToDecimal(flex[Row, "mn_fakt_dosud_akt"]);
            }
            else
                mnozstvi = Convert.ToDecimal(flex[Row, "mn_rozpocet"]);

            // A matched dataset row with a column named exactly mn_fakt_obdobi, pr_fakt_obdobi or
            // mn_prov_obdobi has already returned above. The grid edits from here on therefore
            // concern rows without a dataset match, or names that only match after Trim.
            if (flex.Cols[Col].Name.ToString().Trim() == "mn_fakt_obdobi")
            {
                if ((bool)flex[Row, "vybrano"])
                {

                    // The percentage is guarded against a zero cap instead of relying on an
                    // exception. Example: 10 / 40 × 100 = 25.000.
                    flex[Row, "pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(mnozstvi == 0 ? 0 : Convert.ToDecimal(flex[Row, "mn_fakt_obdobi"]) / Convert.ToDecimal(mnozstvi) * 100, 3);
                    // The performed quantity mirrors the invoiced one whenever the row is
                    // selected.
                    flex[Row, "mn_prov_obdobi"] = flex[Row, "mn_fakt_obdobi"];
                }
                // Passing null asks for the recalculation without a specific dataset row, since
                // none is known on this path.
                prepocitejZbyvajiciMnozstvi(null);
                flex.Col = flex.Col + 1;
                flex.Col = flex.Col - 1;
            }
            if (flex.Cols[Col].Name.ToString().Trim() == "pr_fakt_obdobi")
            {
                if ((bool)flex[Row, "vybrano"])
                {
                    // Pouze v pripade, ze se nejedna o odcet / dodatek
                    if (typ_dodatku != 1)
                    {
                        // The limit check reads the percentage from the grid row, and the capped
                        // result is written to the grid.
                        if (Convert.ToDecimal(flex[Row, "pr_fakt_obdobi"]) * mnozstvi / 100 > (mnozstvi * zarovnaniPrecerpaniFakt - (decimal)flex[Row, "mn_fakt_dosud"]))
                        {
                            // The quantity is the widened limit minus mn_fakt_dosud, and the
                            // percentage cell keeps the value the user typed.
                            flex[Row, "mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(mnozstvi * zarovnaniPrecerpaniFakt - (decimal)flex[Row, "mn_fakt_dosud"], desMnozstvi);
                        }
                        else
                        {
                            // Example: 25% of a cap of 40 gives 10. A zero cap yields 0 without
                            // dividing.
                            flex[Row, "mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(mnozstvi == 0 ? 0 : Convert.ToDecimal(flex[Row, "pr_fakt_obdobi"]) * mnozstvi / 100, desMnozstvi);
                        }
                        flex[Row, "mn_prov_obdobi"] = flex[Row, "mn_fakt_obdobi"];
                    }
                    else
                    {
                        // For typ_dodatku 1 only the performed quantity is derived from the
                        // percentage, limited against mn_prov_dosud.
                        if (Convert.ToDecimal(flex[Row, "pr_fakt_obdobi"]) * mnozstvi / 100 > (mnozstvi * zarovnaniPrecerpaniFakt - (decimal)flex[Row, "mn_prov_dosud"]))
                        {
                            flex[Row, "mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(mnozstvi * zarovnaniPrecerpaniFakt - (decimal)flex[Row,"mn_prov_dosud"], desMnozstvi);
                        }
                        else
                        {
                            flex[Row, "mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(mnozstvi == 0 ? 0 : Convert.ToDecimal(flex[Row, "pr_fakt_obdobi"]) * Convert.ToDecimal(mnozstvi) / 100,desMnozstvi);
                        }
                    }
                }
                prepocitejZbyvajiciMnozstvi(null);
                flex.Col = flex.Col + 1;
                flex.Col = flex.Col - 1;
                
            }
            if (flex.Cols[Col].Name.ToString().Trim() == "mn_prov_obdobi")
            {
                if (!(bool)flex[Row, "vybrano"])
                {
                    // Editing the performed quantity on its own only selects the row; its value is
                    // not derived or capped here.
                    flex[Row, "vybrano"] = true;
                }
                prepocitejZbyvajiciMnozstvi(null);
                flex.Col = flex.Col + 1;
                flex.Col = flex.Col - 1;
            }


            // Flags can also be pending from work done before this call on this path, and they are
            // shown and cleared here.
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
    }
}
