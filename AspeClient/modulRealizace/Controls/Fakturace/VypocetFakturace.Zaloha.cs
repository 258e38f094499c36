/*
 * Keeps the four linked advance-payment fields of the invoice calculation in step: the percentage
 * of the subtotal, the base amount, its VAT at the rate chosen in the rate combo, and the total
 * with VAT. Each leave or selection handler treats one field as the input, derives the others from
 * it, then hands off to c1TextBox_Leave, which writes the values into the bound data row and runs
 * the general recalculation. The Old* fields remember the last value each handler processed, so
 * leaving a field without changing it does nothing. The changing flag stops saving from
 * re-entering itself. button3_Click fills the advance from the remaining amount returned by
 * modulRealizace.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.C1Ex;
using AspeShared;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.modulAspe;
using Crownwood.Magic.Menus;
using AspeShared.Dodatky;

namespace AspeClient.modulRealizace.Controls.Fakturace
{
    public partial class VypocetFakturace : AspeBaseControl
    {
        #region Události controlů
        /// <summary>
        /// převzato ze starého systému
        /// každopádně - když se odejde z položky, spustím i nějaké přepočtení.
        /// </summary>
        private void c1TextBox25_Leave(object sender, EventArgs e)
        {
            // Recalculates only when the percentage differs from the last one processed;
            // OldprocentoZalohy is updated at the end, so a second leave with the same value is
            // skipped.
            if (OldprocentoZalohy != GlobalObj.VratJakoDecimalIDBnull(c1procSplatka.Value))
            {
                // Base = subtotal / 100 × percent, e.g. subtotal 10000 and 30 % give 3000.
                c1castkaSplatka.Value = (GlobalObj.VratJakoDecimalIDBnull(c1mezisoucet.Value) / 100 * GlobalObj.VratJakoDecimalIDBnull(c1procSplatka.Value)).Round5(2);
                
                // The rate is parsed from the combo text after stripping the trailing "%" and
                // spaces, so "21 %" yields 21.
                decimal procentoZalohy = GlobalObj.VratJakoDecimalIDBnull(cb_typ_sazby_zaloha.Text.TrimEnd('%').Trim());
                // VAT on the base: 3000 at rate 21 gives 630, passed through Round5 with two
                // decimals.
                tb_dph_zaloha.Value = (GlobalObj.VratJakoDecimalIDBnull(c1castkaSplatka.Value) / 100 * procentoZalohy).Round5(2);
                // Unless the option to leave VAT unrounded is set, the VAT is passed through
                // Round5 again with zero decimals.
                if (!udaje._chBNEzaokrouhlovatDPH)
                {
                    tb_dph_zaloha.Value = Convert.ToDecimal(tb_dph_zaloha.Value).Round5(0);
                }
                // Total with VAT = base + VAT, here 3000 + 630 = 3630.
                c1soucetDPH.Value = (GlobalObj.VratJakoDecimalIDBnull(c1castkaSplatka.Value) + GlobalObj.VratJakoDecimalIDBnull(tb_dph_zaloha.Value));
                // Saves the row and runs the general recalculation with the percentage field as
                // sender.
                c1TextBox_Leave(c1procSplatka, e);

                OldprocentoZalohy = GlobalObj.VratJakoDecimalIDBnull(c1procSplatka.Value);
            }
        }

        /// <summary>
        /// při změně procenta zálohy dorovnat správně částku a z ní dph
        /// </summary>
        private void cb_typ_sazby_zaloha_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Does nothing before udaje exists or while the advance is flagged not to be
            // recalculated.
            if (udaje == null || udaje._NePrepocitavejZalohu)
            {
                return;
            }

            // Here the total with VAT stays fixed and VAT is extracted from it as total / (100 +
            // rate) × rate: 3630 at rate 21 gives 630, leaving a base of 3000.
            decimal dec = GlobalObj.VratJakoDecimalIDBnull(cb_typ_sazby_zaloha.Text.TrimEnd('%').Trim());          

            //přepočítá z  %
            tb_dph_zaloha.Value = (GlobalObj.VratJakoDecimalIDBnull(c1soucetDPH.Value) / (100 + dec) * dec).Round5(2);           
            if (!udaje._chBNEzaokrouhlovatDPH)
            {
                tb_dph_zaloha.Value = Convert.ToDecimal(tb_dph_zaloha.Value).Round5(0);
            }
            // The base is the total minus the VAT, so base + VAT always equals the total even
            // after the VAT was rounded.
            c1castkaSplatka.Value = GlobalObj.VratJakoDecimalIDBnull(c1soucetDPH.Value) - GlobalObj.VratJakoDecimalIDBnull(tb_dph_zaloha.Value);

            // The percentage update, save and recalculation run only when the selected rate
            // differs from Oldindex; the VAT split above runs on every call.
            if (cb_typ_sazby_zaloha.SelectedIndex != Oldindex)
            {
                // A zero subtotal gives 0 % instead of dividing by zero.
                if ((GlobalObj.VratJakoDecimalIDBnull(c1mezisoucet.Value)) == 0)
                {
                    c1procSplatka.Value = 0;
                }
                else
                {
                    // Percentage = base / subtotal × 100, so 3000 against 10000 gives 30.
                    c1procSplatka.Value = (GlobalObj.VratJakoDecimalIDBnull(c1castkaSplatka.Value) / (GlobalObj.VratJakoDecimalIDBnull(c1mezisoucet.Value))) * 100;
                }

                udaje.Zmeneno = true;

                c1TextBox_Leave(cb_typ_sazby_zaloha, e);

                // Both caches are refreshed so that leaving the percentage field next does not
                // recompute and undo this split.
                Oldindex = cb_typ_sazby_zaloha.SelectedIndex;
                OldprocentoZalohy = GlobalObj.VratJakoDecimalIDBnull(c1procSplatka.Value);
            }
        }

        /// <summary>
        /// pokud je zmena ve zbytku -(zakladu castke), naleci se mi procento na procenta z nove castky
        /// </summary>
        private void c1TextBox28_Leave(object sender, EventArgs e)
        {
            // Runs when the base amount differs from the last one processed; here the base is the
            // input and VAT, total and percentage follow from it.
            if (OldZaklad != GlobalObj.VratJakoDecimalIDBnull(c1castkaSplatka.Value))
            {
                // prepocteno is false for the whole nested recalculation and becomes true again
                // only after it returns.
                prepocteno = false;

                decimal procentoZalohy = GlobalObj.VratJakoDecimalIDBnull(cb_typ_sazby_zaloha.Text.TrimEnd('%').Trim());
                tb_dph_zaloha.Value = (GlobalObj.VratJakoDecimalIDBnull(c1castkaSplatka.Value) / 100 * procentoZalohy).Round5(2);
                if (!udaje._chBNEzaokrouhlovatDPH)
                {
                    tb_dph_zaloha.Value = Convert.ToDecimal(tb_dph_zaloha.Value).Round5(0);
                }
                c1soucetDPH.Value = GlobalObj.VratJakoDecimalIDBnull(c1castkaSplatka.Value) + GlobalObj.VratJakoDecimalIDBnull(tb_dph_zaloha.Value);

                if (GlobalObj.VratJakoDecimalIDBnull(c1mezisoucet.Value) == 0)
                {
                    c1procSplatka.Value = 0;
                }
                else
                {
                    // The percentage is recomputed from the new base, with 0 % for a zero
                    // subtotal.
                    c1procSplatka.Value = (GlobalObj.VratJakoDecimalIDBnull(c1castkaSplatka.Value) / GlobalObj.VratJakoDecimalIDBnull(c1mezisoucet.Value)) * 100;
                }

                c1TextBox_Leave(c1castkaSplatka, e);


                prepocteno = true;

                // Caching the base means a further leave without an edit is skipped.
                OldZaklad = GlobalObj.VratJakoDecimalIDBnull(c1castkaSplatka.Value);
            }           
        }

        private void cb_typ_sazby_zaloha_SelectedValueChanged(object sender, EventArgs e)
        {
            // Keeps ProcentoZalohy as the numeric rate of whatever the combo shows.
            ProcentoZalohy = GlobalObj.VratJakoDecimalIDBnull(cb_typ_sazby_zaloha.Text.TrimEnd('%').Trim());
        }

        private void c1TextBox36_Leave(object sender, EventArgs e)
        {
            // Counterpart of the base handler with the total with VAT as input: VAT is split off
            // it as in the rate handler, the base is the remainder and the percentage follows.
            if (OldcELKEM != GlobalObj.VratJakoDecimalIDBnull(c1soucetDPH.Value))
            {
                // ZmenaCelkem is false for the duration of the nested c1TextBox_Leave call and
                // true afterwards.
                ZmenaCelkem = false;

                decimal procentoZalohy = GlobalObj.VratJakoDecimalIDBnull(cb_typ_sazby_zaloha.Text.TrimEnd('%').Trim());
                tb_dph_zaloha.Value = (GlobalObj.VratJakoDecimalIDBnull(c1soucetDPH.Value) / (100 + procentoZalohy) * procentoZalohy).Round5(2);
                if (!udaje._chBNEzaokrouhlovatDPH)
                {
                    tb_dph_zaloha.Value = Convert.ToDecimal(tb_dph_zaloha.Value).Round5(0);
                }
                c1castkaSplatka.Value = GlobalObj.VratJakoDecimalIDBnull(c1soucetDPH.Value) - GlobalObj.VratJakoDecimalIDBnull(tb_dph_zaloha.Value);

                if (GlobalObj.VratJakoDecimalIDBnull(c1mezisoucet.Value) == 0)
                {
                    c1procSplatka.Value = 0;
                }
                else
                {
                    c1procSplatka.Value = (GlobalObj.VratJakoDecimalIDBnull(c1castkaSplatka.Value) / GlobalObj.VratJakoDecimalIDBnull(c1mezisoucet.Value)) * 100;
                }

                c1TextBox_Leave(c1soucetDPH, e);

                ZmenaCelkem = true;

                // All three caches are updated so the percentage and rate handlers do not redo
                // this split.
                OldcELKEM = GlobalObj.VratJakoDecimalIDBnull(c1soucetDPH.Value);

                OldprocentoZalohy = GlobalObj.VratJakoDecimalIDBnull(c1procSplatka.Value);

                Oldindex = cb_typ_sazby_zaloha.SelectedIndex;
            }   
        }
        #endregion
        
        private void button3_Click(object sender, EventArgs e)
        {
            // Asks for the largest advance still available for the variant, investor and code; the
            // supplier is passed only when TypSdruzeni is 1, otherwise 0, and the last argument is
            // true only when the row has a non-null zapocitatelne column holding true.
            System.Data.DataSet ds = modulRealizace.VratMaxZalohuPodleObjednateleNova(Convert.ToInt32(row["k_varianta"]), row["k_investor"], row["kod"], udaje.TypSdruzeni == 1 ? row["k_dodavatel"] : (object)0, row.Table.Columns.Contains("zapocitatelne") && row["zapocitatelne"] != DBNull.Value && Convert.ToBoolean(row["zapocitatelne"]));

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // With no rate chosen, the first returned row supplies the amounts and its sazba
                // selects the matching combo item.
                if (cb_typ_sazby_zaloha.SelectedIndex < 0)
                {
                    // The total is set before the rate is selected, so a SelectedIndexChanged
                    // raised by the selection splits this new total; the returned zbyva_dph then
                    // overwrites that VAT.
                    c1soucetDPH.Value = ds.Tables[0].Rows[0]["zbyva"];
                    foreach (object item in cb_typ_sazby_zaloha.Items)
                    {
                        if (GlobalObj.VratJakoDecimalIDBnull(ds.Tables[0].Rows[0]["sazba"]) == GlobalObj.VratJakoDecimalIDBnull(item.ToString().TrimEnd('%')))
                        {
                            cb_typ_sazby_zaloha.SelectedItem = item;
                            break;
                        }
                    }                        
                    tb_dph_zaloha.Value = ds.Tables[0].Rows[0]["zbyva_dph"];
                }
                else
                {
                    string s = cb_typ_sazby_zaloha.SelectedItem.ToString().TrimEnd('%').Trim();
                    decimal d = GlobalObj.VratJakoDecimalIDBnull(s);
                    // With a rate chosen, the row for that rate is found by filtering the sazba
                    // column with the rate converted to text.
                    DataRow[] rows = ds.Tables[0].Select("sazba='" + d + "'");

                    if(rows.Length > 0)
                    {
                        c1soucetDPH.Value = rows[0]["zbyva"];
                        tb_dph_zaloha.Value = rows[0]["zbyva_dph"];
                    }
                    else
                    {
                        // No row matches the chosen rate, so the first row is used and the combo
                        // is switched to its rate.
                        c1soucetDPH.Value = ds.Tables[0].Rows[0]["zbyva"];
                        foreach (object item in cb_typ_sazby_zaloha.Items)
                        {
                            if (GlobalObj.VratJakoDecimalIDBnull(ds.Tables[0].Rows[0]["sazba"]) == GlobalObj.VratJakoDecimalIDBnull(item.ToString().TrimEnd('%')))
                            {
                                cb_typ_sazby_zaloha.SelectedItem = item;
                                break;
                            }
                        }
                        tb_dph_zaloha.Value = ds.Tables[0].Rows[0]["zbyva_dph"];
                    }
                }

                // ZmenaCelkem stays false while the derived fields below are set.
                ZmenaCelkem = false;

                if (!udaje._chBNEzaokrouhlovatDPH)
                {
                    tb_dph_zaloha.Value = Convert.ToDecimal(tb_dph_zaloha.Value).Round5(0);
                }
                // The base is derived from the total and the VAT as rounded above.
                c1castkaSplatka.Value = GlobalObj.VratJakoDecimalIDBnull(c1soucetDPH.Value) - GlobalObj.VratJakoDecimalIDBnull(tb_dph_zaloha.Value);

                // Caching the base keeps the base handler from recomputing when the user only tabs
                // through it.
                OldZaklad = GlobalObj.VratJakoDecimalIDBnull(c1castkaSplatka.Value);

                if (GlobalObj.VratJakoDecimalIDBnull(c1mezisoucet.Value) == 0)
                {
                    c1procSplatka.Value = 0;
                }
                else
                {
                    c1procSplatka.Value = (GlobalObj.VratJakoDecimalIDBnull(c1castkaSplatka.Value) / GlobalObj.VratJakoDecimalIDBnull(c1mezisoucet.Value)) * 100;
                }

                ZmenaCelkem = true;

                // OldcELKEM holds the uncapped total, so a capped total below differs from it and
                // c1TextBox36_Leave does recompute.
                OldcELKEM = GlobalObj.VratJakoDecimalIDBnull(c1soucetDPH.Value);

                // An advance larger than the subtotal is capped to the subtotal, e.g. remaining
                // 15000 against 10000 becomes 10000, and VAT, base and percentage are re-split
                // through the total handler.
                if (GlobalObj.VratJakoDecimalIDBnull(c1soucetDPH.Value) > GlobalObj.VratJakoDecimalIDBnull(c1mezisoucet.Value))
                {
                    c1soucetDPH.Value = GlobalObj.VratJakoDecimalIDBnull(c1mezisoucet.Value);
                    c1TextBox36_Leave(c1soucetDPH, e);
                }
            }
            else
            {
                // Nothing was returned: the advance is zeroed, saved and recalculated, and a
                // message is shown.
                c1castkaSplatka.Value = 0;
                c1procSplatka.Value = 0;
                tbChanged(c1castkaSplatka, e);
                c1TextBox_Leave(c1castkaSplatka, e);
                MessageBox.Show(StringResource.GetString("strHodnotaZalohy"), StringResource.GetString("strASPE"));
            }
        }

        private void tbChanged(object sender, EventArgs e)
        {
            // While changing is set, a save is in progress and further change events return at
            // once.
            if (changing)
                return;
            //Nezapisuj do udaju pokud je TextBox disabled
            if (!((Control)sender).Enabled)
                return;
            // Set before saving and cleared after; the row is saved only when both udaje and row
            // exist.
            changing = true;
            if (udaje != null)
            {
                if (row != null)
                {
                    udaje.Zmeneno = true;
                    UlozData(row);
                }
            }
            changing = false;
        }

        /// <summary>
        /// OBECNÝ DŮLEŽITÝ Controls - výpočetní využívající udaje - korektní přepočet atd... je zde větvení pro změny
        /// z ruzných formularů (pokud bude ještě jeden klon - znovu jej zde pridam)
        /// </summary>
        private void c1TextBox_Leave(object sender, EventArgs e)
        {

            // Ignores leaves during a save and, for C1ExTextBox senders, leaves from read-only or
            // disabled boxes.
            if (changing)
                return;
            Type type = sender.GetType();
            if (type.Name == "C1ExTextBox" && (((C1ExTextBox)sender).ReadOnly ||
                            !((Control)sender).Enabled))
                return;
            if (udaje != null)
            {
                udaje.Zmeneno = true;
                if (row != null)
                {
                    UlozData(row);
                };
                // When HlavniOkno is 2 the whole invoice is recalculated after prepocti; in other
                // cases prepocti alone runs.
                if (HlavniOkno == 2)//pro Evidenci faktur
                {
                    prepocti(sender, udaje._confDPH, udaje._chBNEzaokrouhlovatDPH, row, _typPozastavka);
                    udaje.PrepocitejFakturu(null, false, false);
                }
                else
                {
                    prepocti(sender, udaje._confDPH, udaje._chBNEzaokrouhlovatDPH, row, _typPozastavka);
                }
            }
        }

        /// <summary>
        /// OBECNÝ DŮLEŽITÝ Controls - výpočetní využívající udaje - korektní přepočet atd... je zde větvení pro změny
        /// z ruzných formularů (pokud bude ještě jeden klon - znovu jej zde pridam)
        /// </summary>
        private void c1TextBox_LeavePrepocetZakladu(object sender, EventArgs e)
        {


            // Also returns while advance recalculation is suspended; unlike c1TextBox_Leave, only
            // a read-only box is skipped, not a disabled one.
            if (changing || (udaje != null && udaje._NePrepocitavejZalohu))
                return;
            Type type = sender.GetType();
            if (type.Name == "C1ExTextBox" && (((C1ExTextBox)sender).ReadOnly))
            {
                return;
            }
            if (udaje != null)
            {
                udaje.Zmeneno = true;
                if (row != null)
                {
                    UlozData(row);
                }
                // When HlavniOkno is 2, prepocti runs with two extra true flags and then the
                // invoice is recalculated with this sender; the discount fields c1Sleva and
                // c1procentoSleva pass true as the last argument.
                if (HlavniOkno == 2)//pro Evidenci faktur 
                {
                    //sleva chci zde navázat další prepocet
                    if (type.Name == "C1ExTextBox" && ((((C1ExTextBox)sender).Name == "c1Sleva" || ((C1ExTextBox)sender).Name == "c1procentoSleva")))
                    {
                        prepocti(sender, udaje._confDPH, udaje._chBNEzaokrouhlovatDPH, row, _typPozastavka, true, true);
                        udaje.PrepocitejFakturu(sender, false, true);
                    }
                    else
                    {
                        prepocti(sender, udaje._confDPH, udaje._chBNEzaokrouhlovatDPH, row, _typPozastavka, true, true);
                        udaje.PrepocitejFakturu(sender, false, false);
                    }
                    // The TELDAREL check runs only in invoice records and only when the TELDAREL module is
                    // on.
                    if (SdileneObjekty.ModulASPESpravce.TELDAREL && !(HlavniOkno == 1))
                    {
                        KontrolujTELDAREL_IP();
                    }
                }
                else
                {
                    //sleva chci zde navázat další prepocet
                    if (type.Name == "C1ExTextBox" && ((((C1ExTextBox)sender).Name == "c1Sleva" || ((C1ExTextBox)sender).Name == "c1procentoSleva")))
                    {
                        // When HlavniOkno is not 2, a discount field goes straight to the invoice
                        // recalculation with both flags true and skips prepocti.
                        udaje.PrepocitejFakturu(sender, true, true);
                    }
                    else
                    {
                        prepocti(sender, udaje._confDPH, udaje._chBNEzaokrouhlovatDPH, row, _typPozastavka, true, true);
                    }
                }
            }
        }
        #region Načtení dat
        /// <summary>
        /// načte data aktuálního řádku s typem pozastávky podle varianty
        /// </summary>
        public void NactiData()
        {
            // Loads only from a row that exists and is not deleted; the retention type is the
            // first cell of the first table of the variant parent's typ_pozastavka properties.
            if (row != null && !(row.RowState == DataRowState.Deleted))
            {
                NactiData(row, varianta.Parent.VratVlastnosti("typ_pozastavka").Tables[0].Rows[0][0], ValorFA, prenes_DPH);
            }
        }
        /// <summary>
        /// byte prenosDPH
        /// </summary>
        public byte _prenes_DPH
        {
            // Write-only; the value is kept for the next NactiData call.
            set { prenes_DPH = value; }
        }
        /// <summary>
        /// Volá se jak od Správce - tak klienta - musím pokaždé zajistit korektnost dat
        /// </summary>
        public void NactiData(DataRow dr, object typPozastavka, bool ValFA, byte prenes_DPH)
        {
            // ValorFA and prenes_DPH are stored before delegating, so the two-argument overload
            // and later parameterless reloads use them.
            ValorFA = ValFA;
            this.prenes_DPH = prenes_DPH;
            NactiData(dr, typPozastavka);
        }
        #endregion
    }
}
