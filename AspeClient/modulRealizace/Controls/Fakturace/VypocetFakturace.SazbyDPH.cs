/*
 * Part of the invoice calculation control that handles its VAT-rate slots and a few related
 * inputs. A shared handler fills slot 2 or slot 3 with the drawn base, VAT and base columns of the
 * rate chosen in that slot's combo box, then computes the base after valorization. Other handlers
 * resize the control when an expander toggles, pass checkbox states to the `udaje` object,
 * remember field values on entry, and cache the source total for an invoice code. The handlers
 * share `row`, `udaje`, `changing` and the remembered old values with the rest of the class.
 */
using System;
using System.Data;
using System.Windows.Forms;

using AspeClient.SdileneCtrls.Expander;
using AspeClient.modulAspe;
using AspeClient.Tools;
using AspeShared;

namespace AspeClient.modulRealizace.Controls.Fakturace
{
    public partial class VypocetFakturace : AspeBaseControl
    {
        /// <summary>
        /// States of the invoice form; `RUCNE_ZADANA_BEZ_POLOZEK` is the one passed to
        /// `NastavEnabled` when the no-recalculation checkbox changes.
        /// </summary>
        public enum STAV
        {
            ZALOHA,
            NIC,
            RUCNE_ZADANA_BEZ_POLOZEK,
            RUCNE_ZADANA_S_POLOZKAMI,
            ZE_ZJISTOVAKU,
            RUCNE_ZADANA_S_POLOZKAMI_A_SUBDODAVKAMI,
            VALORIZACNI,
            VALORIZACNI_S_POLOZKAMI,
            BEZ_EDITACI
        }

        /// <summary>
        /// Handles both combo boxes and tells them apart by the sender's `Name`. In slot 2, index 0
        /// maps to rate 1 columns and any other index to rate 2. In slot 3, index 0 maps to rate 2
        /// and any other index to rate 3.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Slot 2 at index 1 and slot 3 at index 0 would show rate 2 in both slots, so the
            // sender's selection is flipped back. Assigning `SelectedIndex` raises
            // `SelectedIndexChanged` again for that combo, and the pair then no longer matches
            // this test.
            if (cBSazba2.SelectedIndex == 1 && cBSazba3.SelectedIndex == 0)
            {
                if (((ComboBox)sender).Name == "cBSazba2")
                {
                    if (cBSazba2.SelectedIndex == 0)
                        cBSazba2.SelectedIndex = 1;
                    else
                        cBSazba2.SelectedIndex = 0;
                }
                else if (((ComboBox)sender).Name == "cBSazba3")
                {
                    if (cBSazba3.SelectedIndex == 0)
                        cBSazba3.SelectedIndex = 1;
                    else
                        cBSazba3.SelectedIndex = 0;
                }
            }
            else
            {
                // Reading columns of a deleted `DataRow` throws, so a missing or deleted row
                // leaves the fields untouched.
                if (row == null || row.RowState == DataRowState.Deleted)
                    return;

                // For a valorization invoice, the row's total `valorizace` is split among the
                // rates in proportion to each rate's drawn valorization base.
                if (ValorFA)
                {
                    // The divisor for every share is the sum of all three rates' drawn
                    // valorization bases, whichever slot is being filled.
                    var soucet = GlobalObj.VratJakoDecimalIDBnull(row["cerpano_valor1"]) +
                       GlobalObj.VratJakoDecimalIDBnull(row["cerpano_valor2"]) +
                       GlobalObj.VratJakoDecimalIDBnull(row["cerpano_valor3"]);

                    if (((ComboBox)sender).Name == "cBSazba2")
                    {
                        if (cBSazba2.SelectedIndex == 0)
                        {
                            zakladDane2.Value = row["cerpano_valor1"];
                            c1DPH2.Value = row["DPH1"];
                            zaklad2.Value = row["zaklad1"];
                            // Example: `valorizace` 300, `cerpano_valor1` 100 and a total of 300
                            // give a rate 1 share of 300 * 100 / 300 = 100, passed through
                            // `Round5` with `pocet`. A zero total would make the division fail, so
                            // the share is set to 0 instead.
                            if (soucet != 0)
                                c1ZakladpoValorZaklad2.Value = AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(row["valorizace"]) * GlobalObj.VratJakoDecimalIDBnull(row["cerpano_valor1"]) / soucet,
                                                                                     pocet);
                            else
                                c1ZakladpoValorZaklad2.Value = 0d;
                        }
                        else
                        {
                            zakladDane2.Value = row["cerpano_valor2"];
                            c1DPH2.Value = row["DPH2"];
                            zaklad2.Value = row["zaklad2"];
                            if (soucet != 0)
                                c1ZakladpoValorZaklad2.Value = AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(row["valorizace"]) * GlobalObj.VratJakoDecimalIDBnull(row["cerpano_valor2"]) / soucet,
                                                                                     pocet);
                            else
                                c1ZakladpoValorZaklad2.Value = 0d;
                        }
                    }
                    else if (((ComboBox)sender).Name == "cBSazba3")
                    {
                        if (cBSazba3.SelectedIndex == 0)
                        {
                            zakladDane3.Value = row["cerpano_valor2"];
                            c1DPH3.Value = row["DPH2"];
                            zaklad3.Value = row["zaklad2"];
                            if (soucet != 0)
                                c1ZakladpoValorZaklad3.Value = AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(row["valorizace"]) * GlobalObj.VratJakoDecimalIDBnull(row["cerpano_valor2"]) / soucet,
                                                                                     pocet);
                            else
                                c1ZakladpoValorZaklad3.Value = 0d;
                        }
                        else
                        {
                            zakladDane3.Value = row["cerpano_valor3"];
                            c1DPH3.Value = row["DPH3"];
                            zaklad3.Value = row["zaklad3"];
                            if (soucet != 0)
                                c1ZakladpoValorZaklad3.Value = AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(row["valorizace"]) * GlobalObj.VratJakoDecimalIDBnull(row["cerpano_valor3"]) / soucet,
                                                                                     pocet);
                            else
                                c1ZakladpoValorZaklad3.Value = 0d;
                        }
                    }
                }
                else
                {
                    // For an ordinary invoice, the base after valorization is the drawn base plus
                    // that base times the percentage from `c1procentoValorizace`.
                    if (((ComboBox)sender).Name == "cBSazba2")
                    {
                        if (cBSazba2.SelectedIndex == 0)
                        {
                            zakladDane2.Value = row["cerpano_zaklad1"];
                            c1DPH2.Value = row["DPH1"];
                            zaklad2.Value = row["zaklad1"];
                            // Example: `cerpano_zaklad1` 1000 with a percentage value of 0.05
                            // gives 1000 + Round5(50, 2).
                            c1ZakladpoValorZaklad2.Value = GlobalObj.VratJakoDecimalIDBnull(row["cerpano_zaklad1"]) + AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(row["cerpano_zaklad1"]) * GlobalObj.VratJakoDecimalIDBnull(c1procentoValorizace.Value),
                                                                                                                                               2);
                        }
                        else
                        {
                            zakladDane2.Value = row["cerpano_zaklad2"];
                            c1DPH2.Value = row["DPH2"];
                            zaklad2.Value = row["zaklad2"];
                            c1ZakladpoValorZaklad2.Value = GlobalObj.VratJakoDecimalIDBnull(row["cerpano_zaklad2"]) + AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(row["cerpano_zaklad2"]) * GlobalObj.VratJakoDecimalIDBnull(c1procentoValorizace.Value),
                                                                                                                                               2);
                        }
                    }
                    else if (((ComboBox)sender).Name == "cBSazba3")
                    {
                        if (cBSazba3.SelectedIndex == 0)
                        {
                            zakladDane3.Value = row["cerpano_zaklad2"];
                            c1DPH3.Value = row["DPH2"];
                            zaklad3.Value = row["zaklad2"];
                            c1ZakladpoValorZaklad3.Value = GlobalObj.VratJakoDecimalIDBnull(row["cerpano_zaklad2"]) + AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(row["cerpano_zaklad2"]) * GlobalObj.VratJakoDecimalIDBnull(c1procentoValorizace.Value),
                                                                                                                                               2);
                        }
                        else
                        {
                            zakladDane3.Value = row["cerpano_zaklad3"];
                            c1DPH3.Value = row["DPH3"];
                            zaklad3.Value = row["zaklad3"];
                            c1ZakladpoValorZaklad3.Value = GlobalObj.VratJakoDecimalIDBnull(row["cerpano_zaklad3"]) + AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(row["cerpano_zaklad3"]) * GlobalObj.VratJakoDecimalIDBnull(c1procentoValorizace.Value),
                                                                                                                                               2);
                        }
                    }
                }
            }
        }

        private void zakladDane2_KeyUp(object sender, KeyEventArgs e)
        {
            if (GlobalObj.VratJakoDecimalIDBnull(zakladDane2.Value) != 0)
            {
                if (cBSazba2.Text != "")
                {
                }
            }
        }

        /// <summary>
        /// Grows or shrinks the whole control by the same 69 pixels on each expand or collapse, so
        /// the height stays in step only while every toggle passes through here.
        /// </summary>
        private void DDPZodpovOsoby_StatusChanged(object sender, AspeExpanderEventArgs e)
        {
            if (!DDPZodpovOsoby.Expanded)
                Height -= 69;
            else
                Height += 69;
        }

        /// <summary>
        /// `NastavEnabled` is called with the same state and argument whether the box was checked
        /// or cleared. Only then is the flag forwarded, and only if `udaje` exists.
        /// </summary>
        private void chbNeprepocitavat_CheckedChanged(object sender, EventArgs e)
        {
            NastavEnabled(STAV.RUCNE_ZADANA_BEZ_POLOZEK, 1);
            if (udaje != null)
                udaje.NastavNeprepocitavat(chbNeprepocitavat.Checked);
        }

        /// <summary>
        /// `changing` suppresses this handler while values are being set, so those updates are not
        /// saved as user edits.
        /// </summary>
        private void c1celek_ValueChanged(object sender, EventArgs e)
        {
            if (changing)
                return;

            // Changes to the total are marked and written back to the row only when recalculation
            // is switched off. Otherwise they are ignored here.
            if (chbNeprepocitavat.Checked == true)
            {
                if (udaje != null)
                {
                    udaje.Zmeneno = true;
                    if (row != null)
                    {
                        UlozData(row);
                    }
                }
            }
        }

        private void _chBNEzaokrouhlovatDPH_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the no-rounding-of-VAT choice straight into `udaje`, where it is stored.
            udaje._chBNEzaokrouhlovatDPH = chBNEzaokrouhlovatDPH.Checked;
        }

        /// <summary>
        /// Remembers the slot 2 base as it was when focus arrived, so a later edit can be compared
        /// against it.
        /// </summary>
        private void zakladDane2_Enter(object sender, EventArgs e)
        {
            try
            {
                _zakladDane2OldVal = Convert.ToDecimal(zakladDane2.Value);
            }
            catch (Exception)
            {
                // A value that `Convert.ToDecimal` cannot convert, such as `DBNull`, is remembered
                // as 0.
                _zakladDane2OldVal = 0;
            }
        }

        /// <summary>
        /// Same as the slot 2 handler, for the slot 3 base.
        /// </summary>
        private void zakladDane3_Enter(object sender, EventArgs e)
        {
            try
            {
                _zakladDane3OldVal = Convert.ToDecimal(zakladDane3.Value);
            }
            catch (Exception)
            {
                _zakladDane3OldVal = 0;
            }
        }

        /// <summary>
        /// Fetches the source total for the given invoice code from `modulRealizace` and caches it
        /// in `_sumaZdroju`.
        /// </summary>
        public void SetSumaZdroju(int kodFa)
        {
            // Without `modulRealizace`, the previously cached total stays unchanged.
            if (modulRealizace == null)
                return;

            _sumaZdroju = modulRealizace.GetSumaZdroju(kodFa);
        }
    }
}
