/*
 * Recalculates and displays invoice amounts in the form. Zaokrouhli sets the number format of the
 * amount fields and stores the decimal count in pocet, which prepocti and the leave handlers later
 * use for rounding. prepocti builds an AspeShared.Fakturace.Vypocet from the form state and writes
 * its results back into the fields, leaving the field that triggered it untouched. The leave and
 * value-changed handlers run the shared recalculation only when a field differs from its stored
 * baseline (the old* fields), and they refresh that baseline afterwards. The changing flag and
 * udaje._NePrepocitavejZalohu let the handlers skip work while values are being set in code.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;

using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.C1Ex;

using AspeClient.modulAspe;
using AspeClient.modulDMS;



using GemBox.Spreadsheet;
 
namespace AspeClient.modulRealizace.Controls.Fakturace
{
    public partial class VypocetFakturace : AspeBaseControl
    {
        /// <summary>
        /// Builds one numeric format from the decimal count and applies it to the display and edit
        /// formats of the amount fields. For example, 2 gives "### ### ### ##,0.00" and 0 gives
        /// "### ### ### ##,0" with no decimal point.
        /// </summary>
        public void Zaokrouhli(int zaokrouhliceny)
        {
            // pocet is the shared decimal count: prepocti passes it to the calculation as zaok,
            // and the VAT leave handlers and the mixing handler round with it.
            pocet = zaokrouhliceny;

            string format = "### ### ### ##,0";

            if (zaokrouhliceny > 0)
            {
                format += ".";
            }

            for (int i = 0; i < zaokrouhliceny; i++)
            {
                format += "0";
            }

            c1TBValorizace.CustomFormat = format;
            c1cerpano.CustomFormat = format;

            // When tb_dph_zaloha is disabled it is enabled only long enough to set the format, so
            // the user still sees it disabled afterwards.
            if (!tb_dph_zaloha.Enabled)
            {
                tb_dph_zaloha.Enabled = true;
                tb_dph_zaloha.CustomFormat = format;
                tb_dph_zaloha.Enabled = false;

            }
            else
            {
                tb_dph_zaloha.CustomFormat = format;
            }

            zakladDane2.CustomFormat = format;
            c1Sleva.CustomFormat = format;
            c1TextBox12.CustomFormat = format;
            zakladDane3.CustomFormat = format;
            zakladDane2.CustomFormat = format;
            zakladDane3.CustomFormat = format;
            c1TextBox6.CustomFormat = format;
            c1TBZAkladPoValorizaci.CustomFormat = format;
            c1ZakladpoValorZaklad2.CustomFormat = format;
            c1ZakladpoValorZaklad3.DisplayFormat.CustomFormat = format;
            c1Zaklad.DisplayFormat.CustomFormat = format;
            c1DPH2.DisplayFormat.CustomFormat = format;
            c1DPH3.DisplayFormat.CustomFormat = format;
            c1CerpanoPoSleveSDPH.DisplayFormat.CustomFormat = format;
            c1Pozastavka.DisplayFormat.CustomFormat = format;
            c1castkaSplatka.DisplayFormat.CustomFormat = format;
            c1Zadrzne.DisplayFormat.CustomFormat = format;
            c1mezisoucet.DisplayFormat.CustomFormat = format;
            c1soucetDPH.DisplayFormat.CustomFormat = format;
            c1celek.DisplayFormat.CustomFormat = format;
            c1TBNaklad.DisplayFormat.CustomFormat = format;
            c1TBBPSklad.DisplayFormat.CustomFormat = format;
            c1TBIP.DisplayFormat.CustomFormat = format;

            c1TBNaklad.EditFormat.CustomFormat = format;
            c1TBBPSklad.EditFormat.CustomFormat = format;
            c1TBIP.EditFormat.CustomFormat = format;
            zakladDane2.EditFormat.CustomFormat = format;
            c1TBValorizace.EditFormat.CustomFormat = format;
            c1cerpano.EditFormat.CustomFormat = format;
            tb_dph_zaloha.EditFormat.CustomFormat = format;
            c1Sleva.EditFormat.CustomFormat = format;
            c1TextBox12.EditFormat.CustomFormat = format;
            zakladDane3.EditFormat.CustomFormat = format;
            zakladDane3.EditFormat.CustomFormat = format;
            zakladDane2.EditFormat.CustomFormat = format;
            c1TextBox6.EditFormat.CustomFormat = format;
            c1TBZAkladPoValorizaci.EditFormat.CustomFormat = format;
            c1ZakladpoValorZaklad2.EditFormat.CustomFormat = format;
            c1ZakladpoValorZaklad3.EditFormat.CustomFormat = format;
            c1Zaklad.EditFormat.CustomFormat = format;
            c1DPH2.EditFormat.CustomFormat = format;
            c1DPH3.EditFormat.CustomFormat = format;
            c1CerpanoPoSleveSDPH.EditFormat.CustomFormat = format;
            c1Pozastavka.EditFormat.CustomFormat = format;
            c1castkaSplatka.EditFormat.CustomFormat = format;
            c1Zadrzne.EditFormat.CustomFormat = format;
            c1TextBox27.EditFormat.CustomFormat = format;
            c1mezisoucet.EditFormat.CustomFormat = format;
            c1soucetDPH.EditFormat.CustomFormat = format;
            c1celek.EditFormat.CustomFormat = format;

            c1soucetDPH.DisplayFormat.CustomFormat = format;
            c1celek.DisplayFormat.CustomFormat = format;
 
        }

        /// <summary>
        /// Leave handler of the discount percentage field, c1procentoSleva. It recalculates only
        /// when the value differs from oldProcSleva, then stores the new value as the baseline.
        /// </summary>
        private void c1TextBox3_Leave(object sender, EventArgs e)
        {
            if (changing || udaje._NePrepocitavejZalohu) return;

            if (oldProcSleva == GlobalObj.VratJakoDecimalIDBnull(c1procentoSleva.Value)) return;

            c1TextBox_LeavePrepocetZakladu(sender, e);

            oldProcSleva = GlobalObj.VratJakoDecimalIDBnull(c1procentoSleva.Text);

            // kontrola TELDAREL
            if (ModulASPESpravce.TELDAREL && HlavniOkno != ZAKL_UDAJE)
            {
                // The IP split check runs only with the TELDAREL setting on and outside the
                // ZAKL_UDAJE window, the same condition every handler in this class uses.
                KontrolujTELDAREL_IP();
            }
        }

        /// <summary>
        /// Central recalculation. It reads the contract settings, runs Vypocet in one of three
        /// modes (0, 1 or 2) chosen from the sender or the flags, and copies the results into the
        /// fields. The typ_pozast and pokus parameters do not affect the result: typ_pozast is
        /// overwritten from the contract and pokus is never read.
        /// </summary>
        public void prepocti(object sender, AspeShared.Fakturace.Conf conf, bool nezaok_dph, DataRow row1, bool typ_pozast, bool prepoctiZaklady, bool PrepoctiDPH, int pokus)
        {

            // Returns at once when the "do not recalculate" checkbox is visible and checked in the
            // ZAKL_UDAJE window.
            if (HlavniOkno == ZAKL_UDAJE && chbNeprepocitavat.Visible && chbNeprepocitavat.Checked) return;

            // The row field is assigned before the null check, so a null argument also clears the
            // stored row.
            row = row1;
            if (row == null) return;

            string contr = "";
            // The name of the sender control, or an empty string for any other sender, is passed
            // to the calculation.
            if (sender is System.Windows.Forms.Control) contr = (sender as System.Windows.Forms.Control).Name;

            AspeServer.Interface.IZakazka zak = (AspeServer.Interface.IZakazka)varianta.Parent;
            // Number of decimal places for the discount, read from the contract property
            // pocet_des_mnoz_pr_cerp.
            int index_sleva = Convert.ToInt32(zak.VratVlastnost("pocet_des_mnoz_pr_cerp"));
            typ_pozast = Convert.ToBoolean(zak.VratVlastnost("typ_pozastavka"));
            int zaok = pocet;
            // The last argument is 0 for an invoice in the ZE_ZJISTOVAKU state and 1 for any other
            // state.
            AspeShared.Fakturace.Vypocet instancevypoctu = new AspeShared.Fakturace.Vypocet(contr, conf, nezaok_dph, row, typ_pozast, index_sleva, zaok, ValorFA, prenes_DPH, SlevaBezValor, (st_FA == STAV.ZE_ZJISTOVAKU) ? (byte)0 : (byte)1);
            // The advance VAT rate is parsed from the combo box text with the percent sign
            // removed, so "21 %" becomes 21. Both rate properties get this same value.
            instancevypoctu.ProcentoSazbyZalohy = instancevypoctu.procentaDPHZalohy = GlobalObj.VratJakoDecimalIDBnull(cb_typ_sazby_zaloha.Text.ToString().TrimEnd('%').Trim());
            // Without a sender the flags choose the mode: prepoctiZaklady gives 2, otherwise
            // PrepoctiDPH gives 1, otherwise 0. prepoctiZaklady wins when both flags are set.
            if (sender == null)
            {
                if (prepoctiZaklady)
                {
                    instancevypoctu.prepocti(HlavniOkno, 2, null);
                }
                else if (PrepoctiDPH)
                {
                    instancevypoctu.prepocti(HlavniOkno, 1, null);
                }
                else
                {
                    instancevypoctu.prepocti(HlavniOkno, 0, null);
                }
            }
            else
            {
                // A sender that is not a Control keeps the default 2. For a Control, its Tag picks
                // the mode. A null Tag converts to 0 and so takes the final branch (mode 1).
                int where = 2;
                if (sender is System.Windows.Forms.Control)
                {
                    where = Convert.ToInt32((sender as System.Windows.Forms.Control).Tag);
                }

                // Tag 1 uses mode 1 in the ZAKL_UDAJE window for invoices with items,
                // subcontracts, valorization items or from the ZE_ZJISTOVAKU state, and mode 2 in
                // every other case.
                if (where == 1)
                {
                    if (HlavniOkno == ZAKL_UDAJE && (st_FA == STAV.RUCNE_ZADANA_S_POLOZKAMI || st_FA == STAV.RUCNE_ZADANA_S_POLOZKAMI_A_SUBDODAVKAMI || st_FA == STAV.VALORIZACNI_S_POLOZKAMI || st_FA == STAV.ZE_ZJISTOVAKU))
                        instancevypoctu.prepocti(HlavniOkno, 1, sender);
                    else
                        instancevypoctu.prepocti(HlavniOkno, 2, sender);
                }
                else if (where == 2)
                {
                    instancevypoctu.prepocti(HlavniOkno, 0, sender);
                }
                else
                {
                    instancevypoctu.prepocti(HlavniOkno, 1, sender);
                }
            }

            c1cerpano.Value = instancevypoctu.cerpano;

            // The second base row shows either rate 1 (index 0) or rate 2. The third row, below,
            // shows rate 2 (index 0) or rate 3. The matching oldZ baseline is updated so the next
            // leave does not recalculate again.
            if (cBSazba2.SelectedIndex == 0)
            {
                zakladDane2.Value = instancevypoctu.cerpano_zaklad1;
                c1DPH2.Value = instancevypoctu.dph1;
                

                // The valorized base is the base plus the rounded valorization share. Example:
                // base 1000 at 2.5 % with zaok 2 gives 1000 + 25.00 = 1025.00. It is skipped for a
                // valorization invoice (ValorFA).
                if (!ValorFA) c1ZakladpoValorZaklad2.Value = instancevypoctu.cerpano_zaklad1 + AspeShared.Dodatky.Znacky.Round5(instancevypoctu.cerpano_zaklad1 / 100 * instancevypoctu.valorizace_p, zaok);

                oldZ1 = instancevypoctu.zaklad1;
                zaklad2.Value = instancevypoctu.zaklad1;
            }
            else
            {
                zakladDane2.Value = instancevypoctu.cerpano_zaklad2;
                c1DPH2.Value = instancevypoctu.dph2;
                oldZ2 = instancevypoctu.zaklad2;
                if (!ValorFA) c1ZakladpoValorZaklad2.Value = instancevypoctu.cerpano_zaklad2 + AspeShared.Dodatky.Znacky.Round5(instancevypoctu.cerpano_zaklad2 / 100 * instancevypoctu.valorizace_p, zaok);
                zaklad2.Value = instancevypoctu.zaklad2;
            }


            if (cBSazba3.SelectedIndex == 0)
            {
                zakladDane3.Value = instancevypoctu.cerpano_zaklad2;
                c1DPH3.Value = instancevypoctu.dph2;
                if (!ValorFA) c1ZakladpoValorZaklad3.Value = instancevypoctu.cerpano_zaklad2 + AspeShared.Dodatky.Znacky.Round5(instancevypoctu.cerpano_zaklad2 / 100 * instancevypoctu.valorizace_p, zaok);

                oldZ2 = instancevypoctu.zaklad2;
                zaklad3.Value = instancevypoctu.zaklad2;
            }
            else
            {
                zakladDane3.Value = instancevypoctu.cerpano_zaklad3;
                c1DPH3.Value = instancevypoctu.dph3;
                oldZ3 = instancevypoctu.zaklad3;
                if (!ValorFA) c1ZakladpoValorZaklad3.Value = instancevypoctu.cerpano_zaklad3 + AspeShared.Dodatky.Znacky.Round5(instancevypoctu.cerpano_zaklad3 / 100 * instancevypoctu.valorizace_p, zaok);
                zaklad3.Value = instancevypoctu.zaklad3;
            }

            // This total adds all three drawn bases and the valorization amount, whichever rates
            // the combo boxes show.
            if (!ValorFA) c1TBZAkladPoValorizaci.Value = (instancevypoctu.cerpano_zaklad1 + instancevypoctu.cerpano_zaklad2 + instancevypoctu.cerpano_zaklad3 + instancevypoctu.valorizace);

            c1Zaklad.Value = (instancevypoctu.zaklad1 + instancevypoctu.zaklad2 + instancevypoctu.zaklad3);

            c1CerpanoPoSleveSDPH.Value = instancevypoctu.celkem_s_dph;

            c1mezisoucet.Value = instancevypoctu.celkem_k_uhrade;

            c1celek.Value = instancevypoctu.zbyva_k_uhrade;
            c1TextBox35.Value = instancevypoctu.vlastni_vykony;
            c1TextBox26.Value = instancevypoctu.celkem_dph;
            c1TextBox27.Value = instancevypoctu.textbox23;
            
            tb_dph_zaloha.Value = instancevypoctu.dphZalohy;

            c1soucetDPH.Value = instancevypoctu.zalohaCelkem;

            // Each editable result is written back only when that control did not trigger the
            // recalculation, so the value the user just typed is kept. For discount and retention
            // the baseline is refreshed together with the value.
            if (sender == null || !sender.Equals(c1procentoValorizace)) c1procentoValorizace.Value = instancevypoctu.valorizace_p;
            if (sender == null || !sender.Equals(c1TBValorizace)) c1TBValorizace.Value = instancevypoctu.valorizace;


            if (sender == null || !sender.Equals(c1procentoSleva)) 
            {
                c1procentoSleva.Value = instancevypoctu.sleva_p;
                oldProcSleva = GlobalObj.VratJakoDecimalIDBnull(c1procentoSleva.Value);
            }
            if (sender == null || !sender.Equals(c1Sleva)) 
            {
                c1Sleva.Value = instancevypoctu.sleva;
                oldSleva = GlobalObj.VratJakoDecimalIDBnull(c1Sleva.Value);
            }

            if (sender == null || !sender.Equals(c1PozastavkaProcento)) 
            {
                c1PozastavkaProcento.Value = instancevypoctu.pozastavka_p;
                OldPozastavka_p = GlobalObj.VratJakoDecimalIDBnull(c1PozastavkaProcento.Value);
            }

            if (sender == null || !sender.Equals(c1Pozastavka)) 
            {
                c1Pozastavka.Value = instancevypoctu.pozastavka;
                OldPozastavka = GlobalObj.VratJakoDecimalIDBnull(c1Pozastavka.Value);
            }

            // The installment percentage is the current c1castkaSplatka value divided by the
            // subtotal, rounded to 3 places. For example, 25000 of 100000 gives 25.000. It is
            // skipped when the subtotal is 0, which avoids a division by zero.
            if ((sender == null || !sender.Equals(c1procSplatka)) && GlobalObj.VratJakoDecimalIDBnull(c1mezisoucet.Value) != 0)
            {
                c1procSplatka.Value = AspeShared.Dodatky.Znacky.Round5((GlobalObj.VratJakoDecimalIDBnull(c1castkaSplatka.Value) / GlobalObj.VratJakoDecimalIDBnull(c1mezisoucet.Value)) * 100, 3);
                OldprocentoZalohy = GlobalObj.VratJakoDecimalIDBnull(c1procSplatka.Value);
            }

            if (sender == null || !sender.Equals(c1ZadrzneProcento))
                c1ZadrzneProcento.Value = instancevypoctu.zadrzne_p;

            if (sender == null || !sender.Equals(c1Zadrzne))
                c1Zadrzne.Value = instancevypoctu.zadrzne;

        }

        /// <summary>
        /// Marks the data as changed unless values are being set in code or advance recalculation
        /// is suppressed. A null udaje is ignored.
        /// </summary>
        private void c1TextBox11_ValueChanged(object sender, EventArgs e)
        {
            if (changing) return;
            if (udaje != null)
                if (!udaje._NePrepocitavejZalohu)
                    udaje.Zmeneno = true;
        }

        /// <summary>
        /// Leave handler of c1TextBox12. It does nothing when the value still equals the rate-1
        /// baseline oldZ1, and updates that baseline only after the shared base recalculation.
        /// </summary>
        private void c1TextBox12_Leave(object sender, EventArgs e)
        {
            if (oldZ1 == GlobalObj.VratJakoDecimalIDBnull(c1TextBox12.Value)) return;

            c1TextBox_LeavePrepocetZakladu(sender, e);

            oldZ1 = GlobalObj.VratJakoDecimalIDBnull(c1TextBox12.Value);

            // kontrola TELDAREL
            if (ModulASPESpravce.TELDAREL && HlavniOkno != ZAKL_UDAJE)
            {
                KontrolujTELDAREL_IP();
            }
        }

        /// <summary>
        /// Leave handler of the second base field. Combo index 1 means the row holds rate 2 and is
        /// compared with oldZ2. Any other index, -1 included, compares with oldZ1, which matches
        /// how prepocti fills the row.
        /// </summary>
        private void c1TextBox13_Leave(object sender, EventArgs e)
        {
            if (cBSazba2.SelectedIndex == 1)
            {
                if (oldZ2 == GlobalObj.VratJakoDecimalIDBnull(zakladDane2.Value)) return;

                c1TextBox_LeavePrepocetZakladu(sender, e);

                oldZ2 = GlobalObj.VratJakoDecimalIDBnull(zakladDane2.Value);

                // kontrola TELDAREL
                if (ModulASPESpravce.TELDAREL && HlavniOkno != ZAKL_UDAJE)
                {
                    KontrolujTELDAREL_IP();
                }
            }
            else
            {
                if (oldZ1 == GlobalObj.VratJakoDecimalIDBnull(zakladDane2.Value)) return;

                c1TextBox_LeavePrepocetZakladu(sender, e);

                oldZ1 = GlobalObj.VratJakoDecimalIDBnull(zakladDane2.Value);

                // kontrola TELDAREL
                if (ModulASPESpravce.TELDAREL && HlavniOkno != ZAKL_UDAJE)
                {
                    KontrolujTELDAREL_IP();
                }

            }            
            
            // With the "velnevio" parameter set, the invoice total may not fall below the sum of
            // allocated sources. On failure the previous base is restored and the base is
            // recalculated.
            object obj = gParamRow["velnevio"];
            if (obj is bool && (bool)obj)
            { 
                if ((decimal)c1celek.Value < _sumaZdroju)
                {
                    MessageBox.Show("Cena faktury nesmí být nižší než hodnota rozepsaných zdrojů", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    zakladDane2.Value = _zakladDane2OldVal;
                    // The handler calls itself again with the restored value. Because the baseline
                    // already holds the rejected value, the restored one counts as a change and is
                    // recalculated.
                    c1TextBox13_Leave(sender, e);
                }
            }
        }

        /// <summary>
        /// Leave handler of the third base field. It uses oldZ3 when the combo shows rate 3 (index
        /// 1), otherwise oldZ2, and then makes the same check against the sum of sources as the
        /// second row.
        /// </summary>
        private void c1TextBox11_Leave(object sender, EventArgs e)
        {
            if (cBSazba3.SelectedIndex == 1)
            {
                if (oldZ3 == GlobalObj.VratJakoDecimalIDBnull(zakladDane3.Value)) return;

                c1TextBox_LeavePrepocetZakladu(sender, e);

                oldZ3 = GlobalObj.VratJakoDecimalIDBnull(zakladDane3.Value);

                // kontrola TELDAREL
                if (ModulASPESpravce.TELDAREL && HlavniOkno != ZAKL_UDAJE)
                {
                    KontrolujTELDAREL_IP();
                }

            }
            else
            {
                if (oldZ2 == GlobalObj.VratJakoDecimalIDBnull(zakladDane3.Value)) return;

                c1TextBox_LeavePrepocetZakladu(sender, e);

                oldZ2 = GlobalObj.VratJakoDecimalIDBnull(zakladDane3.Value);

                // kontrola TELDAREL
                if (ModulASPESpravce.TELDAREL && HlavniOkno != ZAKL_UDAJE)
                {
                    KontrolujTELDAREL_IP();
                }
            }

            object obj = gParamRow["velnevio"];
            if (obj is bool && (bool)obj)
            { 
                if ((decimal)c1celek.Value < _sumaZdroju)
                {
                    MessageBox.Show("Cena faktury nesmí být nižší než hodnota rozepsaných zdrojů", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The third base is restored from _zakladDane3OldVal and recalculated through
                    // the same recursive call.
                    zakladDane3.Value = _zakladDane3OldVal;
                    c1TextBox11_Leave(sender, e);
                }
            }
        }

        /// <summary>
        /// Asks for confirmation before a full recalculation of the invoice, with a longer warning
        /// for the ZE_ZJISTOVAKU state. Only OK marks the data as changed and starts
        /// udaje.PrepocitejFakturu. Cancel or closing the dialog leaves everything as it was.
        /// </summary>
        public void PrepocetFaktury()
        {
            DialogResult result = DialogResult.None;
            if (HlavniOkno == ZAKL_UDAJE && chbNeprepocitavat.Visible && chbNeprepocitavat.Checked) return;

            if (st_FA == STAV.ZE_ZJISTOVAKU)
            {
                result = MessageBox.Show(StringResource.GetString("strDlouheUpozorneni"), StringResource.GetString("strASPE"), MessageBoxButtons.OKCancel);
            }
            else
            {
                result = MessageBox.Show(StringResource.GetString("strTrochuKratsiUpozorneni"), StringResource.GetString("strASPE"), MessageBoxButtons.OKCancel);
            }

            if (result == DialogResult.OK)
            {
                udaje.Zmeneno = true;
                udaje.PrepocitejFakturu(null, false, true, false, 1);
            }
        }

        private void c1TextBox18_Leave(object sender, EventArgs e)
        {
        }

        private void c1TextBox18_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Marks the data as changed unless advance recalculation is suppressed. Unlike
        /// c1TextBox11_ValueChanged, it does not check changing or a null udaje.
        /// </summary>
        private void c1TextBox19_ValueChanged(object sender, EventArgs e)
        {
            if (!udaje._NePrepocitavejZalohu)
                udaje.Zmeneno = true;
        }

        private void c1TextBox20_ValueChanged(object sender, EventArgs e)
        {
            if (!udaje._NePrepocitavejZalohu)
                udaje.Zmeneno = true;
        }

        /// <summary>
        /// Leave handler of c1DPH2, treated here as an amount that includes VAT. The tax part goes
        /// into c1ZakladpoValorZaklad2 and the rest into the base. Example: 12100 at a 21 % rate
        /// gives tax 12100 / 121 × 21 = 2100 and base 10000.
        /// </summary>
        private void c1TextBox19_Leave(object sender, EventArgs e)
        {
            if (cBSazba2.SelectedIndex == 1)
            {
                if (oldZsDPH2 == GlobalObj.VratJakoDecimalIDBnull(c1DPH2.Value)) return;

                // The VAT is rounded to pocet places. Unless the "do not round VAT" option is set,
                // it is then rounded again to whole units.
                c1ZakladpoValorZaklad2.Value = AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(c1DPH2.Value) / (100 + udaje._confDPH.dph2) * udaje._confDPH.dph2, pocet);
                if (!udaje._chBNEzaokrouhlovatDPH) c1ZakladpoValorZaklad2.Value = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(c1ZakladpoValorZaklad2.Value), 0);
                zakladDane2.Value = GlobalObj.VratJakoDecimalIDBnull(c1DPH2.Value) - GlobalObj.VratJakoDecimalIDBnull(c1ZakladpoValorZaklad2.Value);
                // The base baseline is set to the derived base before the shared leave handler
                // runs. The gross-amount baseline oldZsDPH2 (or oldZsDPH1) is updated only after
                // it.
                oldZ2 = GlobalObj.VratJakoDecimalIDBnull(zakladDane2.Value);

                c1TextBox8.Value = zakladDane2.Value;

                c1TextBox_Leave(sender, e);
                oldZsDPH2 = GlobalObj.VratJakoDecimalIDBnull(c1DPH2.Value);
            }
            else
            {
                if (oldZsDPH1 == GlobalObj.VratJakoDecimalIDBnull(c1DPH2.Value)) return;

                // Same derivation with rate dph1 when the second row holds rate 1.
                c1ZakladpoValorZaklad2.Value = AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(c1DPH2.Value) / (100 + udaje._confDPH.dph1) * udaje._confDPH.dph1, pocet);
                if (!udaje._chBNEzaokrouhlovatDPH) c1ZakladpoValorZaklad2.Value = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(c1ZakladpoValorZaklad2.Value), 0);
                zakladDane2.Value = GlobalObj.VratJakoDecimalIDBnull(c1DPH2.Value)  - GlobalObj.VratJakoDecimalIDBnull(c1ZakladpoValorZaklad2.Value);
                oldZ1 = GlobalObj.VratJakoDecimalIDBnull(zakladDane2.Value);

                c1TextBox8.Value = zakladDane2.Value;

                c1TextBox_Leave(sender, e);
                oldZsDPH1 = GlobalObj.VratJakoDecimalIDBnull(c1DPH2.Value);
            }
        }

        /// <summary>
        /// Leave handler of c1DPH3, mirroring c1TextBox19_Leave for the third row: rate dph3 and
        /// baselines oldZ3 and oldZsDPH3 for index 1, otherwise rate dph2 and baselines oldZ2 and
        /// oldZsDPH2.
        /// </summary>
        private void c1TextBox20_Leave(object sender, EventArgs e)
        {

            if (cBSazba3.SelectedIndex == 1)
            {
                if (oldZsDPH3 == GlobalObj.VratJakoDecimalIDBnull(c1DPH3.Value)) return;

                c1ZakladpoValorZaklad3.Value = AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(c1DPH3.Value) / (100 + udaje._confDPH.dph3) * udaje._confDPH.dph3, pocet);
                if (!udaje._chBNEzaokrouhlovatDPH) c1ZakladpoValorZaklad3.Value = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(c1ZakladpoValorZaklad3.Value), 0);
                zakladDane3.Value = GlobalObj.VratJakoDecimalIDBnull(c1DPH3.Value) - GlobalObj.VratJakoDecimalIDBnull(c1ZakladpoValorZaklad3.Value);

                oldZ3 = GlobalObj.VratJakoDecimalIDBnull(zakladDane3.Value);
                zakladDane3.Value = zakladDane3.Value;

                c1TextBox_Leave(sender, e);
                oldZsDPH3 = GlobalObj.VratJakoDecimalIDBnull(c1DPH3.Value);
            }
            else
            {
                if (oldZsDPH2 == GlobalObj.VratJakoDecimalIDBnull(c1DPH3.Value)) return;

                c1ZakladpoValorZaklad3.Value = AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(c1DPH3.Value) / (100 + udaje._confDPH.dph2) * udaje._confDPH.dph2, pocet);
                if (!udaje._chBNEzaokrouhlovatDPH) c1ZakladpoValorZaklad3.Value = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(c1ZakladpoValorZaklad3.Value), 0);
                zakladDane3.Value = GlobalObj.VratJakoDecimalIDBnull(c1DPH3.Value) - GlobalObj.VratJakoDecimalIDBnull(c1ZakladpoValorZaklad3.Value);
                oldZ2 = GlobalObj.VratJakoDecimalIDBnull(zakladDane3.Value);
                zakladDane3.Value = zakladDane3.Value;

                c1TextBox_Leave(sender, e);
                oldZsDPH2 = GlobalObj.VratJakoDecimalIDBnull(c1DPH3.Value);
            }
        }

        /// <summary>
        /// When ValorFA is true, prepocti leaves the valorized-base fields unchanged.
        /// </summary>
        public void NastavValorizaci(bool ValorizFa)
        {
            ValorFA = ValorizFa;
        }

        /// <summary>
        /// Shows or hides the fields that split the amount into IP, stock and cost parts.
        /// </summary>
        private void chBMixovani_CheckedChanged(object sender, EventArgs e)
        {
            // When the user declines unchecking, Checked is set back to true, which raises this
            // event again. Ruseni makes that one repeated call return and then clears itself.
            if (Ruseni)
            {
                Ruseni = false;
                return;
            }
            if (changing)
            {
                return;
            }
            if (chBMixovani.Checked)
            {
                lIP.Visible = true;
                lBPNaklad.Visible = true;
                lBPSklad.Visible = true;
                c1TBBPSklad.Visible = true;
                c1TBNaklad.Visible = true;
                // c1TBIP is enabled only while its starting value, the full amount from
                // c1TextBox6, is written, and is then disabled. The stock and cost parts start at
                // 0.
                c1TBIP.Enabled = true;
                c1TBIP.Visible = true;
                c1TBIP.Value = c1TextBox6.Value;
                c1TBIP.Enabled = false;
                c1TBNaklad.Value = 0;
                c1TBBPSklad.Value = 0;
                pbError.Visible = false;
                udaje.Zmeneno = true;
            }
            else
            {

                // Confirmation is asked only when the stock or cost part is positive. After a Yes,
                // or when both are 0 or less, all three parts are reset to a rounded zero and
                // hidden.
                if (GlobalObj.VratJakoDecimalIDBnull(c1TBNaklad.Value) > 0 || GlobalObj.VratJakoDecimalIDBnull(c1TBBPSklad.Value) > 0)
                {
                    if (MessageBox.Show(StringResource.GetString("strPolJeMixovana"), "Aspe", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        Ruseni = true;
                        chBMixovani.Checked = true;
                        return;
                    }
                }
                c1TBIP.Value = AspeShared.Dodatky.Znacky.Round5(0, pocet);
                c1TBNaklad.Value = AspeShared.Dodatky.Znacky.Round5(0, pocet);
                c1TBBPSklad.Value = AspeShared.Dodatky.Znacky.Round5(0, pocet);
                udaje.Zmeneno = true;
                pbError.Visible = false;
                lIP.Visible = false;
                lBPNaklad.Visible = false;
                lBPSklad.Visible = false;
                c1TBBPSklad.Visible = false;
                c1TBNaklad.Visible = false;
                c1TBIP.Visible = false;
            }
        }

        /// <summary>
        /// Shows the error icon when the total in c1TextBox6 differs from IP + stock + cost. For
        /// example, 1000 against 600 + 300 + 50 = 950 shows it. With mixing off, the icon is left
        /// as it is.
        /// </summary>
        private void KontrolujTELDAREL_IP()
        {
            if (chBMixovani.Checked)
            {
                if (GlobalObj.VratJakoDecimalIDBnull(c1TextBox6.Value) != (GlobalObj.VratJakoDecimalIDBnull(c1TBIP.Value) + GlobalObj.VratJakoDecimalIDBnull(c1TBBPSklad.Value) + GlobalObj.VratJakoDecimalIDBnull(c1TBNaklad.Value)))
                {
                    pbError.Visible = true;
                }
                else
                {
                    pbError.Visible = false;
                }
            }
        }

        /// <summary>
        /// Leave handler of the stock part. IP is recomputed as the remainder: total 1000, stock
        /// 300 and cost 100 give IP 600. Nothing happens while the value equals OldSklad.
        /// </summary>
        private void c1TBBPSklad_Leave(object sender, EventArgs e)
        {
            if (OldSklad == GlobalObj.VratJakoDecimalIDBnull(c1TBBPSklad.Value)) return;

            udaje.Zmeneno = true;
            OldSklad = GlobalObj.VratJakoDecimalIDBnull(c1TBBPSklad.Value);
            c1TBIP.Value = GlobalObj.VratJakoDecimalIDBnull(c1TextBox6.Value) - GlobalObj.VratJakoDecimalIDBnull(c1TBBPSklad.Value) - GlobalObj.VratJakoDecimalIDBnull(c1TBNaklad.Value);

            // kontrola TELDAREL
            if (ModulASPESpravce.TELDAREL && HlavniOkno != ZAKL_UDAJE)
            {
                KontrolujTELDAREL_IP();
            }
        }

        /// <summary>
        /// Leave handler of the cost part, with the same remainder calculation of IP as for the
        /// stock part and the baseline OldNaklad.
        /// </summary>
        private void c1TBNaklad_Leave(object sender, EventArgs e)
        {
            if (OldNaklad == GlobalObj.VratJakoDecimalIDBnull(c1TBNaklad.Value)) return;

            udaje.Zmeneno = true;
            OldNaklad = GlobalObj.VratJakoDecimalIDBnull(c1TBNaklad.Value);

            c1TBIP.Value = GlobalObj.VratJakoDecimalIDBnull(c1TextBox6.Value) - GlobalObj.VratJakoDecimalIDBnull(c1TBBPSklad.Value) - GlobalObj.VratJakoDecimalIDBnull(c1TBNaklad.Value);

            // kontrola TELDAREL
            if (ModulASPESpravce.TELDAREL && HlavniOkno != ZAKL_UDAJE)
            {
                KontrolujTELDAREL_IP();
            }
        }

        /// <summary>
        /// Shared leave handler that saves the field values into the row and starts a recalculation
        /// where one applies.
        /// </summary>
        private void c1TextBox32_Leave(object sender, EventArgs e)
        {


            if (changing) return;

            Type senderType = sender.GetType();

            // Read-only or disabled fields are skipped only when the sender's exact type name is
            // C1ExTextBox. Types derived from it do not match this check.
            if (senderType.Name == "C1ExTextBox" && ((sender as C1ExTextBox).ReadOnly || !(sender as C1ExTextBox).Enabled)) return;
            
            if (udaje == null) return;
            udaje.Zmeneno = true;

            if (row != null)
            {
                UlozData(row);
            } 

            // A changed retention amount or percentage in the ZAKL_UDAJE window is spread into the
            // items before the full invoice recalculation. Both retention baselines are refreshed,
            // and the rest of the handler is skipped.
            if ((sender is Control && ((sender as Control).Name == "c1PozastavkaProcento" || (sender as Control).Name == "c1Pozastavka")) && HlavniOkno == ZAKL_UDAJE && (OldPozastavka != GlobalObj.VratJakoDecimalIDBnull(c1Pozastavka.Value) || OldPozastavka_p != GlobalObj.VratJakoDecimalIDBnull(c1PozastavkaProcento.Value)))
            {
                udaje.rozpocitejHodnotuPozastavkyDoPolozek(sender, !_typPozastavka);
                OldPozastavka = GlobalObj.VratJakoDecimalIDBnull(c1Pozastavka.Value);
                OldPozastavka_p = GlobalObj.VratJakoDecimalIDBnull(c1PozastavkaProcento.Value);
                udaje.PrepocitejFakturu(sender, false, false, false, 0);
                return;
            }

            // In the window with value 2 the data are marked and saved again. prepocti then runs
            // with this sender, so the edited field keeps its value, and the full invoice
            // recalculation follows.
            if (HlavniOkno == 2)
            {
                if (udaje == null) return;
                udaje.Zmeneno = true;

                if (row != null)
                {
                    UlozData(row);
                }

                prepocti(sender, udaje._confDPH, udaje._chBNEzaokrouhlovatDPH, row, _typPozastavka, false, false, 1);
                udaje.PrepocitejFakturu(null, false, false, false, 1);

                
            }

        }
    }
}
