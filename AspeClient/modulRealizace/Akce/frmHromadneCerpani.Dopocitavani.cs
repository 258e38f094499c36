/*
 * Recalculates the period quantity and percentage columns of one grid row after the user ticks
 * "vybrano" or edits an amount cell. The new values go into the first table of dsPol and, in the
 * tail of the method, into the flex grid itself. DopocitavaniFlexGridu finds the dataset row with
 * the same "kod" and derives the quantity the drawing is measured against. It also reads two
 * factors from form controls, then branches on the edited column: ticking fills defaults, editing
 * mn_fakt_obdobi, pr_fakt_obdobi or mn_prov_obdobi re-derives the related columns, and other cases
 * clamp values to their limits. When RozlisovatStornoZP is set, a value whose sign does not fit
 * JeStornoZP is undone and one of the form flags Hlaseni or Hlaseni2 is raised. Those flags become
 * message boxes before the method returns and are then cleared.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient.modulRealizace.Controls;
using AspeClient.Tools;
using AspeShared;

namespace AspeClient.modulRealizace.Akce
{
    /// <summary>
    /// Hromadné čerpání faktury za objekt.
    /// </summary>
    public partial class frmHromadneCerpani : AspeBaseForm
    {
        /// <summary>
        /// Row and Col are the grid coordinates of the changed cell, and Col is matched by its
        /// column name. The dataset part returns early for a ticked "vybrano" and for the three
        /// amount columns. The grid tail therefore runs when no dataset row matched, or when the
        /// dataset part fell through to its final clamping step.
        /// </summary>
        private void DopocitavaniFlexGridu(int Row, int Col)
        {
            // Base quantity used for percentages and limits. It is computed twice with the same
            // rule: first from the dataset row, then from the grid cells.
            decimal HmRozpSoucasny = 0;
            // Stays -1 when no dataset row carries the grid row's "kod". In that case the whole
            // dataset block is skipped and only the grid tail runs.
            Int32 RadekVDataSetu = -1;

            // Linear scan where the first match wins. Equals on boxed values also compares runtime
            // types, so a "kod" held as a different numeric or string type does not match.
            for (int i = 0; i < dsPol.Tables[0].Rows.Count; i++)
                if (flex[Row, "kod"].Equals(dsPol.Tables[0].Rows[i]["kod"]))
                {
                    RadekVDataSetu = i;
                    break;
                }


            // Both factors default to 1, so an unticked option leaves quantities unscaled.
            decimal koefPlnAkt = 1;
            decimal koefFaktAkt = 1;
            if (checkBox1.Checked)
            {
                // Turns the percentage from c1TextBox2 into a multiplier, so 80 gives 0.8. It
                // scales only the default quantities filled in when a row is ticked or an amount
                // is cleared.
                koefPlnAkt = (Convert.ToDecimal(c1TextBox2.Value)) / 100;
            }
            if (chBPrecerpFakt.Checked)
            {
                // A zero percentage keeps the factor at 1, the same result as leaving the option
                // unticked.
                if (Convert.ToDecimal(c1TBProcPrecerpFakt.Value) != 0)
                {
                    // Overdraw factor: 10 gives (100 + 10) / 100 = 1.1. It raises the upper limit
                    // for user-entered values and for the final clamping, but it never enters the
                    // default quantities.
                    koefFaktAkt = (100 + Convert.ToDecimal(c1TBProcPrecerpFakt.Value)) / 100;
                }
            }

            if (!(RadekVDataSetu < 0))
            {
                HmRozpSoucasny = 0;
                // Without CerpatVsechny, the base is the smaller of mn_rozpocet and what the
                // current amendment still leaves (mn_rozpocet_akt minus mn_fakt_dosud_akt).
                // Example: budget 100, current 120, already invoiced 30 gives min(100, 90) = 90.
                // With CerpatVsechny the base is mn_rozpocet.
                if (!CerpatVsechny)
                {
                    //očekáváme, že budeme zadávat fakturu ve vazbě na aktuální dodatek
                    //protože je to kontrolní nástroj
                    if (Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) <
                        Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet_akt"])
                        - Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_dosud_akt"]))
                    {
                        HmRozpSoucasny = Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]);
                    }
                    else
                    {
                        HmRozpSoucasny = Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet_akt"])
                            - Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_dosud_akt"]);
                    }
                }
                else
                    HmRozpSoucasny = Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]);

                // Handles ticking the row on. The (bool) casts here and below require the cell to
                // hold a bool, not null.
                if (flex.Cols[Col].Name == "vybrano" && (bool)flex[Row, Col])
                {
                    // Defaults are filled only when no executed quantity exists yet. Existing
                    // values are kept but still pass through the limit checks below.
                    if ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) == 0)
                    {
                        // Default executed quantity is base times koefPlnAkt, so a base of 90 with
                        // factor 0.8 gives 72. It is passed through Round5 with desMnozstvi
                        // decimal places.
                        dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(HmRozpSoucasny * koefPlnAkt, desMnozstvi);
                        // Sign rule used throughout: in storno mode a positive value is rejected,
                        // otherwise a negative one. Here the rejected value becomes 0, which is
                        // also the value it had before.
                        if (RozlisovatStornoZP)
                        {
                            if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) > 0)
                            { Hlaseni = true; dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = 0; }
                            if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) < 0)
                            { Hlaseni2 = true; dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = 0; }
                        }

                        // When typ_dodatku is 1 the invoiced quantity is not defaulted. The
                        // percentage below is then derived from whatever mn_fakt_obdobi already
                        // holds.
                        if (typ_dodatku != 1)
                        {
                            // m keeps the previous invoiced quantity so that a sign violation can
                            // restore it instead of zeroing it.
                            decimal m = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]);
                            dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(HmRozpSoucasny * koefPlnAkt, desMnozstvi);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) > 0)
                                { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = m; Hlaseni = true; }
                                if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) < 0)
                                { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = m; Hlaseni2 = true; }
                            }
                        }
                        try
                        {
                            // The percentage is measured against HmRozpSoucasny. A zero base
                            // throws DivideByZeroException and a non-decimal cell throws
                            // InvalidCastException; the catch turns either case into 0.
                            decimal p = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]);
                            dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) / HmRozpSoucasny * 100, 3);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) > 0)
                                { dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = p; Hlaseni = true; }
                                if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) < 0)
                                { dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = p; Hlaseni2 = true; }
                            }
                        }
                        catch
                        {
                            dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = 0;
                        }
                    }

                    //"korekce " na zadáno větší množství, než je aktuální
                    if ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) >
                        (HmRozpSoucasny - (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_dosud"])))
                    {

                        // Reached when invoiced exceeds the base minus mn_fakt_dosud. Example:
                        // base 90 with 70 already invoiced, so a request of 27 is cut to 20, and
                        // the percentage becomes 20 / 90 * 100, about 22.222.
                        decimal m = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]);
                        dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] =
                            AspeShared.Dodatky.Znacky.Round5(HmRozpSoucasny - (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_dosud"]), desMnozstvi);
                        if (RozlisovatStornoZP)
                        {
                            if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) > 0)
                            { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = m; Hlaseni = true; }
                            if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) < 0)
                            { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = m; Hlaseni2 = true; }
                        }
                        try
                        {
                            // m is reused here to hold the old percentage for the storno restore.
                            m = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]);
                            dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) / HmRozpSoucasny * 100, 3);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) > 0)
                                { dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = m; Hlaseni = true; }
                                if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) < 0)
                                { dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = m; Hlaseni2 = true; }
                            }
                        }
                        catch
                        {
                            dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = 0;
                        }
                    }




                    // Caps the executed quantity the same way, against mn_prov_dosud, with no
                    // percentage to update.
                    if ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) >
                        (HmRozpSoucasny - (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_dosud"])))
                    {
                        // Keeps the previous executed quantity so that a sign violation restores
                        // it.
                        decimal m = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]);
                        dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] =
                            AspeShared.Dodatky.Znacky.Round5(HmRozpSoucasny - (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_dosud"]), desMnozstvi);
                        if (RozlisovatStornoZP)
                        {
                            if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) > 0)
                            { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = m; Hlaseni = true; }
                            if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) < 0)
                            { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = m; Hlaseni2 = true; }
                        }
                    }

                    // The dataset index is passed here, while the grid tail passes null.
                    prepocitejZbyvajiciMnozstvi(RadekVDataSetu);

                    // The flags gathered by all the checks above produce at most one message of
                    // each kind. Each flag is cleared afterwards so it does not carry into the
                    // next call.
                    if (Hlaseni)
                    { System.Windows.Forms.MessageBox.Show(StringResource.GetString("strCerpStorno"), StringResource.GetString("strASPE")); Hlaseni = false; }
                    if (Hlaseni2)
                    { System.Windows.Forms.MessageBox.Show(StringResource.GetString("strCerpNepatriStorno"), StringResource.GetString("strASPE")); Hlaseni2 = false; }

                    // Moves the current column right and back, which leaves the selection on the
                    // same column it started on.
                    flex.Col = flex.Col + 1;
                    flex.Col = flex.Col - 1;
                    // Return so that the grid tail does not recalculate the same row again.
                    return;
                }

                // Records whether the amounts came from defaults. This chooses the limit below:
                // plain mn_rozpocet for defaults, or mn_rozpocet times koefFaktAkt for
                // user-entered values.
                bool uhrnJeDefault = false;
                if (flex.Cols[Col].Name == "mn_fakt_obdobi" || flex.Cols[Col].Name == "pr_fakt_obdobi" ||
                    flex.Cols[Col].Name == "mn_prov_obdobi")
                {
                    // Editing any of the three amount columns also ticks the row.
                    flex[Row, "vybrano"] = true;

                    // For typ_dodatku 1 neither the invoiced quantity nor the percentage is
                    // derived here. Only the executed-quantity default and the limits further down
                    // apply.
                    if (typ_dodatku != 1)
                    {
                        if (flex.Cols[Col].Name == "mn_fakt_obdobi")
                        {
                            // A zero invoiced quantity, for example a cleared cell, falls back to
                            // defaults. Both executed and invoiced quantities become mn_rozpocet
                            // times koefPlnAkt, with mn_rozpocet as the base here rather than
                            // HmRozpSoucasny.
                            if ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) == 0)
                            {
                                uhrnJeDefault = true;
                                // tmp holds the pre-default value so a sign violation can put it
                                // back.
                                decimal tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]);
                                dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) * koefPlnAkt, desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) > 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = tmp; Hlaseni = true; }
                                    if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) < 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = tmp; Hlaseni2 = true; }
                                }

                                tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]);
                                dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) * koefPlnAkt, desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) > 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = tmp; Hlaseni = true; }
                                    if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) < 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = tmp; Hlaseni2 = true; }
                                }

                                try
                                {
                                    tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]);
                                    // The percentage is taken against mn_rozpocet. A zero budget
                                    // throws, and the catch stores 0.
                                    dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) / Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) * 100, 3);
                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) > 0)
                                        { dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = tmp; Hlaseni = true; }
                                        if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) < 0)
                                        { dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = tmp; Hlaseni2 = true; }
                                    }
                                }
                                catch
                                {
                                    dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = 0;
                                }
                            }
                            else
                            {
                                // A user-entered quantity is kept as typed. A wrong sign only
                                // raises a flag and is not reverted here, before the value is
                                // copied into the executed quantity.
                                uhrnJeDefault = false;
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) > 0)
                                    { Hlaseni = true; }
                                    if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) < 0)
                                    { Hlaseni2 = true; }
                                }

                                decimal tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]);
                                // The executed quantity follows the invoiced quantity. The sign
                                // check that follows can restore the old executed value.
                                dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"];
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) > 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = tmp; Hlaseni = true; }
                                    if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) < 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = tmp; Hlaseni2 = true; }
                                }

                                try
                                {
                                    tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]);
                                    dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) / Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) * 100, 3);
                                    if (RozlisovatStornoZP)
                                    {
                                        // This check tests the sign of mn_fakt_obdobi, not of the
                                        // new percentage, when deciding whether to restore the old
                                        // percentage.
                                        if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) > 0)
                                        { dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = tmp; Hlaseni = true; }
                                        if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) < 0)
                                        { dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = tmp; Hlaseni2 = true; }
                                    }
                                }
                                catch
                                {
                                    dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = 0;
                                }

                            }
                        }


                        if (flex.Cols[Col].Name == "pr_fakt_obdobi")
                        {
                            // A zero percentage leads to the same defaults as a zero quantity.
                            if ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) == 0)
                            {
                                uhrnJeDefault = true;
                                decimal tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]);
                                dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) * koefPlnAkt, desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) > 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = tmp; Hlaseni = true; }
                                    if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) < 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = tmp; Hlaseni2 = true; }
                                }

                                tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]);
                                dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) * koefPlnAkt, desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) > 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = tmp; Hlaseni = true; }
                                    if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) < 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = tmp; Hlaseni2 = true; }
                                }

                                try
                                {
                                    tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]);
                                    dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) / Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) * 100, 3);
                                    if (RozlisovatStornoZP)
                                    {
                                        if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) > 0)
                                        { dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = tmp; Hlaseni = true; }
                                        if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) < 0)
                                        { dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = tmp; Hlaseni2 = true; }
                                    }
                                }
                                catch
                                {
                                    dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = 0;
                                }
                            }
                            else
                            {
                                uhrnJeDefault = false;
                                decimal tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]);
                                // Converts the percentage back to a quantity: mn_rozpocet / 100 *
                                // pr_fakt_obdobi. A budget of 250 at 40 gives 100.
                                dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(
                                    Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) / (decimal)100 * Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]), desMnozstvi);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) > 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = tmp; Hlaseni = true; }
                                    if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) < 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = tmp; Hlaseni2 = true; }
                                }

                                tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]);
                                // The executed quantity again mirrors the invoiced one, subject to
                                // the sign rule.
                                dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"];
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) > 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = tmp; Hlaseni = true; }
                                    if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) < 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = tmp; Hlaseni2 = true; }
                                }

                            }
                        }
                    }

                    // Runs for all three edited columns and for every typ_dodatku. A zero executed
                    // quantity gets the default, and because tmp is 0 here, a sign violation
                    // restores 0.
                    if ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) == 0)
                    {
                        uhrnJeDefault = true;
                        decimal tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]);
                        dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) * koefPlnAkt, desMnozstvi);
                        if (RozlisovatStornoZP)
                        {
                            if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) > 0)
                            { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = tmp; Hlaseni = true; }
                            if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) < 0)
                            { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = tmp; Hlaseni2 = true; }
                        }
                    }

                    if (uhrnJeDefault)
                    {
                        //"korekce" na množství větší, než je dodatkem určeno
                        if ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) >
                            ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) - (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_dosud"])))
                        {
                            // Defaults are capped at mn_rozpocet minus mn_fakt_dosud, with no
                            // overdraw allowance. Example: budget 100 at factor 0.8 gives 80, and
                            // 30 already invoiced caps it at 70. The quantity itself gets no
                            // storno revert here; only the percentage does.
                            dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] =
                                AspeShared.Dodatky.Znacky.Round5(((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) -
                                (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_dosud"])), desMnozstvi);
                            try
                            {
                                decimal tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]);
                                // The percentage again uses mn_rozpocet, so a zero budget lands in
                                // the catch and stores 0.
                                dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] =
                                    AspeShared.Dodatky.Znacky.Round5((Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) /
                                    Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) * 100), 3);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) > 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = tmp; Hlaseni = true; }
                                    if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) < 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = tmp; Hlaseni2 = true; }
                                }
                            }
                            catch
                            {
                                dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = 0;
                            }
                        }


                        if ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) >
                            ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) -
                            (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_dosud"])))
                        {
                            // Same default cap for the executed quantity, against mn_prov_dosud.
                            decimal tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]);
                            dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] =
                                AspeShared.Dodatky.Znacky.Round5(((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) -
                                (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_dosud"])), desMnozstvi);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) > 0)
                                { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = tmp; Hlaseni = true; }
                                if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) < 0)
                                { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = tmp; Hlaseni2 = true; }
                            }
                        }
                    }
                    else //uhrnJeDefault
                    {
                        //"korekce " na zadáno větší množství, než je aktuální
                        if ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) >
                            ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) * koefFaktAkt -
                            (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_dosud"])))
                        {
                            // User-entered values may exceed the budget by the overdraw share.
                            // Example: budget 100 at 1.1 with 60 already invoiced gives a limit of
                            // 50, so an entry of 55 becomes 50.
                            decimal tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]);
                            dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] =
                                AspeShared.Dodatky.Znacky.Round5(((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) * koefFaktAkt -
                                (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_dosud"])), desMnozstvi);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) > 0)
                                { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = tmp; Hlaseni = true; }
                                if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) < 0)
                                { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] = tmp; Hlaseni2 = true; }
                            }
                            try
                            {
                                // The percentage is recomputed from the capped quantity against
                                // mn_rozpocet. A zero budget leads to 0.
                                tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]);
                                dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] =
                                    AspeShared.Dodatky.Znacky.Round5((Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) /
                                    Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) * 100), 3);
                                if (RozlisovatStornoZP)
                                {
                                    if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) > 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = tmp; Hlaseni = true; }
                                    if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) < 0)
                                    { dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = tmp; Hlaseni2 = true; }
                                }
                            }
                            catch
                            {
                                dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = 0;
                            }
                        }


                        if ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) >
                            ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) * koefFaktAkt -
                            (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_dosud"])))
                        {
                            decimal tmp = (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]);
                            // Caps the executed quantity with the same overdraw limit, measured
                            // against mn_prov_dosud.
                            dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) * koefFaktAkt - (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_dosud"])), desMnozstvi);
                            if (RozlisovatStornoZP)
                            {
                                if (JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) > 0)
                                { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = tmp; Hlaseni = true; }
                                if (!JeStornoZP && (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) < 0)
                                { dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] = tmp; Hlaseni2 = true; }
                            }
                        }
                    }

                    // Same closing steps as the tick branch: recalculation, messages and column
                    // round trip.
                    prepocitejZbyvajiciMnozstvi(RadekVDataSetu);

                    if (Hlaseni)
                    { System.Windows.Forms.MessageBox.Show(StringResource.GetString("strCerpStorno"), StringResource.GetString("strASPE")); Hlaseni = false; }
                    if (Hlaseni2)
                    { System.Windows.Forms.MessageBox.Show(StringResource.GetString("strCerpNepatriStorno"), StringResource.GetString("strASPE")); Hlaseni2 = false; }

                    // The column round trip and return mirror the end of the tick branch.
                    flex.Col = flex.Col + 1;
                    flex.Col = flex.Col - 1;
                    return;
                }

                // Fall-through case for other columns or an unticked "vybrano". The percentage is
                // turned into a quantity on the base and compared with the overdraw limit.
                // Example: base 90, factor 1, 30 already invoiced, 80% gives 72 > 60, so the
                // quantity becomes 60.
                if ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) * HmRozpSoucasny / 100 > HmRozpSoucasny * koefFaktAkt -
                    (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_dosud"]))
                {
                    dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] =
                        AspeShared.Dodatky.Znacky.Round5(HmRozpSoucasny * koefFaktAkt - (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_dosud"]), desMnozstvi);
                    try
                    {
                        // The percentage here is relative to HmRozpSoucasny; 60 of 90 gives about
                        // 66.667. A zero base leads to 0.
                        dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) / HmRozpSoucasny * 100, 3);
                    }
                    catch
                    {
                        dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = 0;
                    }
                }

                // Second check on the quantity itself. Unlike the check above, it recomputes the
                // percentage against mn_rozpocet, so the two checks can give different percentages
                // whenever the base differs from the budget.
                if ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) > HmRozpSoucasny * koefFaktAkt -
                    (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_dosud"]))
                {
                    dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"] =
                        AspeShared.Dodatky.Znacky.Round5(HmRozpSoucasny * koefFaktAkt - (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_dosud"]), desMnozstvi);
                    try
                    {
                        dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_obdobi"]) / Convert.ToDecimal(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_rozpocet"]) * 100, 3);
                    }
                    catch
                    {
                        dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"] = 0;
                    }
                }

                // Applies the same overdraw limit to the executed quantity against mn_prov_dosud,
                // without touching the percentage.
                if ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"]) > HmRozpSoucasny * koefFaktAkt -
                    (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_dosud"]))
                {
                    dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_obdobi"] =
                        AspeShared.Dodatky.Znacky.Round5(HmRozpSoucasny * koefFaktAkt - (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_dosud"]), desMnozstvi);
                }

                // No return follows, so execution continues into the grid tail.
                prepocitejZbyvajiciMnozstvi(RadekVDataSetu);
                flex.Col = flex.Col + 1;
                flex.Col = flex.Col - 1;
            }

            // Recomputes the base from the grid cells with the same rule as above.
            // Convert.ToDecimal accepts any convertible cell value here, unlike the (decimal)
            // unboxing used on dataset values.
            HmRozpSoucasny = 0;
            if (!CerpatVsechny)
            {
                if (Convert.ToDecimal(flex[Row, "mn_rozpocet"]) < Convert.ToDecimal(flex[Row, "mn_rozpocet_akt"]) - Convert.ToDecimal(flex[Row, "mn_fakt_dosud_akt"]))
                {
                    HmRozpSoucasny = Convert.ToDecimal(flex[Row, "mn_rozpocet"]);
                }
                else
                {
                    HmRozpSoucasny = Convert.ToDecimal(flex[Row, "mn_rozpocet_akt"]) - Convert.ToDecimal(flex[Row, "mn_fakt_dosud_akt"]);
                }
            }
            else HmRozpSoucasny = Convert.ToDecimal(flex[Row, "mn_rozpocet"]);


            // Column names are trimmed here, while the dataset branch compares them untrimmed.
            if (flex.Cols[Col].Name.ToString().Trim() == "mn_fakt_obdobi")
            {
                if ((bool)flex[Row, "vybrano"])
                {
                    // A zero base is guarded explicitly instead of relying on try/catch. Example:
                    // 45 out of 90 gives 50.
                    flex[Row, "pr_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(HmRozpSoucasny == 0 ? 0 :
                        Convert.ToDecimal(flex[Row, "mn_fakt_obdobi"]) / Convert.ToDecimal(HmRozpSoucasny) * 100, 3);
                    // In the grid the executed quantity simply copies the invoiced one, with no
                    // sign checks.
                    flex[Row, "mn_prov_obdobi"] = flex[Row, "mn_fakt_obdobi"];
                }
                // In the grid tail the recalculation gets null instead of a dataset index.
                prepocitejZbyvajiciMnozstvi(null);
                flex.Col = flex.Col + 1;
                flex.Col = flex.Col - 1;
            }

            if (flex.Cols[Col].Name.ToString().Trim() == "pr_fakt_obdobi")
            {
                if ((bool)flex[Row, "vybrano"])
                {
                    if (typ_dodatku != 1)
                    {
                        // The limit check reads the percentage and mn_fakt_dosud from the dataset
                        // row, while the capped value uses the grid's mn_fakt_dosud. Otherwise the
                        // quantity is percentage times base / 100, so 40% of 90 gives 36.
                        if ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) * HmRozpSoucasny / 100 > HmRozpSoucasny * koefFaktAkt -
                            (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_fakt_dosud"]))
                            flex[Row, "mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(HmRozpSoucasny * koefFaktAkt - (decimal)flex[Row, "mn_fakt_dosud"], desMnozstvi);
                        else
                            flex[Row, "mn_fakt_obdobi"] = AspeShared.Dodatky.Znacky.Round5(HmRozpSoucasny == 0 ? decimal.Zero :
                                Convert.ToDecimal(flex[Row, "pr_fakt_obdobi"]) * HmRozpSoucasny / 100, desMnozstvi);

                        // The executed quantity mirrors the invoiced quantity after either path.
                        flex[Row, "mn_prov_obdobi"] = flex[Row, "mn_fakt_obdobi"];
                    }
                    else //stavebni dodatek
                    {
                        // For typ_dodatku 1 only the executed quantity is set, and its limit uses
                        // mn_prov_dosud.
                        if ((decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["pr_fakt_obdobi"]) * HmRozpSoucasny / 100 > HmRozpSoucasny * koefFaktAkt -
                            (decimal)(dsPol.Tables[0].Rows[RadekVDataSetu]["mn_prov_dosud"]))
                            flex[Row, "mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(HmRozpSoucasny * koefFaktAkt - (decimal)flex[Row, "mn_prov_dosud"], desMnozstvi);
                        else
                            flex[Row, "mn_prov_obdobi"] = AspeShared.Dodatky.Znacky.Round5(HmRozpSoucasny == 0 ? decimal.Zero :
                                Convert.ToDecimal(flex[Row, "pr_fakt_obdobi"]) * Convert.ToDecimal(HmRozpSoucasny) / 100, desMnozstvi);
                    }
                }

                prepocitejZbyvajiciMnozstvi(null);
                flex.Col = flex.Col + 1;
                flex.Col = flex.Col - 1;
            }

            if (flex.Cols[Col].Name.ToString().Trim() == "mn_prov_obdobi")
            {
                // Editing the executed quantity in the grid only ensures the row is ticked; no
                // values are derived from it.
                if (!(bool)flex[Row, "vybrano"]) flex[Row, "vybrano"] = true;

                prepocitejZbyvajiciMnozstvi(null);
                flex.Col = flex.Col + 1;
                flex.Col = flex.Col - 1;
            }


            // Shows any flags raised in the fall-through path or earlier in this call, then clears
            // them.
            if (Hlaseni)
                { System.Windows.Forms.MessageBox.Show(StringResource.GetString("strCerpStorno"), StringResource.GetString("strASPE")); Hlaseni = false; }
            if (Hlaseni2)
            { System.Windows.Forms.MessageBox.Show(StringResource.GetString("strCerpNepatriStorno"), StringResource.GetString("strASPE")); Hlaseni2 = false; }


        }

    }
}
