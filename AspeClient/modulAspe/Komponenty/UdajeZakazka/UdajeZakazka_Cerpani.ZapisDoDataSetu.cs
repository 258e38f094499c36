/*
 * Copies the values of this tab's controls into two rows owned by the parent form `hlavni`: the
 * first row of table `r_zakazky` in `_dsUdajeSave`, and the first row of the first table in
 * `_dsUdajeSaveVar`. Blank or unselected inputs become DBNull.Value or fixed defaults. After all
 * values are written, `BylaZmenaZeme` is reset. The remaining members read or set the
 * decimal-place count in `numericUpDownOCProCerpani` and dispose designer components.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.C1Ex;
using C1.Win.C1Input;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    /// <summary>
    /// Tab EZV / Čerpání z OC
    /// </summary>
    public partial class UdajeZakazka_Cerpani : AspeBaseControl
    {
        /// <summary>
        /// Nastavi udaje dataSet
        /// </summary>
        public void UpdateUdajeDoDataSetu()
        {
            // Both rows are taken at index 0, so only the first row of each table is updated.
            // Either table being empty makes this throw before anything is written.
            DataRow dr = this.hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0];
            DataRow drv = this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0];
            dr["za_zhotov"] = this.textBoxZaZhotovitele.Text;
            dr["za_objedn"] = this.textBoxZaObjednatele.Text;
            dr["za_zhot_f"] = this.textBoxFunkceZaZhotovitele.Text;
            dr["za_obje_f"] = this.textBoxFunkceZaObjednatele.Text;
            dr["za_zhotov2"] = this.textBoxPolCerpZaZhotovitele.Text;
            dr["za_objedn2"] = this.textBoxPolCerpZaObjednatele.Text;
            dr["za_zhot_f2"] = this.textBoxPolCerpFunkceZaZhotovitele.Text;
            dr["za_obje_f2"] = this.textBoxPolCerpFunkceZaObjednatele.Text;

            // When `_boolJeFiktivni` is set, `sdruzeni` is forced to 0 whatever the checkbox says,
            // but the checkbox still decides the prefixes below.
            if (hlavni._boolJeFiktivni)
                dr["sdruzeni"] = 0;
            else
                dr["sdruzeni"] = chBSdruzeni.Checked;

            // Prefixes are kept only while `chBSdruzeni` is checked; unchecking it writes
            // DBNull.Value to both, so previously entered prefixes are not kept.
            if (chBSdruzeni.Checked)
            {
                drv["ZP_sdruzeni_prefix"] = this.atbZPPrefix.txtBox.Text;
                drv["FA_sdruzeni_prefix"] = this.atbFAPrefix.txtBox.Text;
            }
            else
            {
                drv["ZP_sdruzeni_prefix"] = DBNull.Value;
                drv["FA_sdruzeni_prefix"] = DBNull.Value;
            }

            dr["kde"] = this.textBoxKde.Text;
            dr["smlouva"] = this.textBoxSmlouva.Text;
            // DataRow rejects a plain null, so an empty date is stored as DBNull.Value.
            if (this.c1dateDatumSmlouvy.Value == null)
            {
                dr["datum_smlouvy"] = DBNull.Value;
            }
            else
            {
                dr["datum_smlouvy"] = this.c1dateDatumSmlouvy.Value;
            }
            // Only this field is trimmed; the other text fields are stored exactly as typed.
            dr["smlouva_objednatel"] = this.textBoxSmlObjedn.Text.Trim();
            if (this.c1DateDatumSmlouvyObj.Value == null)
            {
                dr["datum_smlouvy_obj"] = DBNull.Value;
            }
            else
            {
                dr["datum_smlouvy_obj"] = this.c1DateDatumSmlouvyObj.Value;
            }
            dr["misto_stavby"] = this.textBoxMistoStavby.Text;
            dr["okres"] = this.textBoxOkres.Text;

            dr["ing_popis_f"] = this.tbPopisFunkce.Text;
            dr["ing_stavby"] = this.tbJmeno.Text;
            dr["ing_funkce"] = this.tbFunkce.Text;
            // With no partner chosen, `KodX` is null and the column gets DBNull.Value.
            if (null == this.ucAutoLookUpTextBox_Partneri.likeTextBox.KodX)
            {
                dr["k_ing_st"] = DBNull.Value;
            }
            else
            {
                dr["k_ing_st"] = this.ucAutoLookUpTextBox_Partneri.likeTextBox.KodX;
            }
            dr["pocet_des_mnoz_pr_cerp"] = this.numericUpDownMnozstviProCerpani.Value;
            dr["pocet_des_celk_oc_pr_cerp"] = this.numericUpDownOCProCerpani.Value;

            drv["splatnost"] = aitbSplatnost.IntValue;

            // With `rbValorZP` checked, only `typ_valorizace` = 0 is written and
            // `typ_obdobi_valorizace` keeps its previous value. Otherwise the period comes from
            // the combo, with null or -1 stored as 0.
            if (rbValorZP.Checked)
            {
                dr["typ_valorizace"] = 0;
            }
            else
            {
                dr["typ_valorizace"] = 1;
                if (this.cbTypValorizace.SelectedValue == null || (int)this.cbTypValorizace.SelectedValue == -1)
                    dr["typ_obdobi_valorizace"] = 0;
                else
                    dr["typ_obdobi_valorizace"] = this.cbTypValorizace.SelectedValue;
            }

            // Index 0 maps to 0 and every other index maps to 1, e.g. index 2 also gives 1.
            if (this.comboBoxVypocetPozastavky.SelectedIndex == 0)
            {
                dr["typ_pozastavka"] = 0;
            }
            else
            {
                dr["typ_pozastavka"] = 1;
            }

            // These casts unbox `Value` directly, so they require each C1 text box to hold a
            // decimal; any other boxed type throws InvalidCastException.
            dr["pozastavka_p"] = (decimal)this.c1TextBoxProcentoPozastavka.Value;
            dr["zadrzne_p"] = (decimal)this.c1TextBox_ValorizaceProcento.Value;
            drv["fa_sleva_p"] = (decimal)this.c1tbSleva.Value;
            // Convert.ToBoolean(int) gives false only for index 0. Any other index, including -1
            // when nothing is selected, gives true.
            dr["cerpani_dodatku"] = Convert.ToBoolean(this.comboBox1.SelectedIndex);
            dr["spravce_fa_torlador"] = tbSpravceFA.Text;
            // The three flags use different representations, byte, int and bool, each matching
            // what is assigned to its column.
            drv["typ_setrideni_cerpani"] = this.cbPorCis.Checked ? (byte)1 : (byte)0;
            drv["sleva_bez_valor"] = this.chBVypocetSlevyBezValor.Checked ? 1 : 0;
            drv["cerp_zapocitatelne"] = chBZapocitatelnePolozky.Checked;
            drv["rozlisovat_stornoZP"] = chBStornoZP.Checked;

            // A null or -1 selection stores period type 0.
            if (this.cbTypObdobiCerpani.SelectedValue == null || (int)this.cbTypObdobiCerpani.SelectedValue == -1)
                dr["typ_obdobi_cerpani"] = 0;
            else
                dr["typ_obdobi_cerpani"] = this.cbTypObdobiCerpani.SelectedValue;

            // Unlike the other combos, an empty selection here defaults to 2 rather than 0.
            if (this.cbKrokUzaverky.SelectedValue == null || (int)this.cbKrokUzaverky.SelectedValue == -1)
                dr["typ_krok_uzaverky"] = 2;
            else
                dr["typ_krok_uzaverky"] = this.cbKrokUzaverky.SelectedValue;

            dr["pocet_dni_uzaverky"] = this.numericUpDownPocetDniUzaverky.Value;

            dr["fa_nezaokrouhlovat_dph"] = cbNezaokrouhlovatDPH.Checked;
            dr["hodnota_smlouvy"] = (decimal)this.c1TxtHodnotaSmlouvy.Value;
            dr["projekt"] = this.aspeDescriptionDDP1.Text;
            drv["Fa_subd_v_OC"] = this.chkFaSubdOC.Checked;
            drv["isprofin"] = this.tbIsprofin.txtBox.Text;
            drv["ks"] = this.aspeTextBox1.txtBox.Text;
            drv["kontrolni_cislo"] = this.txt_kontrolni_cislo.txtBox.Text;

            drv["uzavirat_cerpani"] = this.ChBUzaviraniOBD.Checked;
            drv["sledovat_stav_zp"] = this.chbSledovatStavZP.Checked;

            // The check uses the control's `Text`, while the stored value is `txtBox.Text`,
            // untrimmed. A blank or whitespace-only text is stored as DBNull.Value.
            if (tBProhlaseniFA.Text.Trim().Length > 0)
                drv["fa_prohlaseni"] = tBProhlaseniFA.txtBox.Text;
            else
                drv["fa_prohlaseni"] = DBNull.Value;
            if (tBProhlaseniZP.Text.Trim().Length > 0)
                drv["zp_prohlaseni"] = tBProhlaseniZP.txtBox.Text;
            else
                drv["zp_prohlaseni"] = DBNull.Value;

            // Unlike the two texts above, this name is stored trimmed.
            if (this.DDDPNazevStavbyDleSOD.Text.Trim().Length > 0)
                drv["nazev_dle_SOD"] = this.DDDPNazevStavbyDleSOD.Text.Trim();
            else
                drv["nazev_dle_SOD"] = DBNull.Value;

            // `k_zeme` is written only when `KodX` is a boxed Int32; null or any other type is
            // stored as DBNull.Value.
            if (!(this.ucAutoLookZeme.likeTextBox.KodX is Int32))
                drv["k_zeme"] = DBNull.Value;
            else
                drv["k_zeme"] = Convert.ToInt32(this.ucAutoLookZeme.likeTextBox.KodX);

            drv["zaokrouhlit_docerpane"] = chbZaokrDocerpano.Checked;
            drv["povolit_precerpani_fakt"] = chBPrecerpaniFakt.Checked;
            drv["povolit_precerpani_prov"] = chBPrecerpaniProv.Checked;
            drv["MS2014"] = this.tbMS2014.Text;
            // Cleared only after every column has been assigned, so an exception earlier in the
            // method leaves it set.
            BylaZmenaZeme = false;
        }
        /// <summary>
        /// Vrati pocet mist OC pro cerpani nastaveny v tabu Cerpani ve stavbe MajetContols numericUpDownOCProCerpani
        /// </summary>
        public decimal VratPocetMistOCCerpani()
        {
            // Same value that `UpdateUdajeDoDataSetu` writes to `pocet_des_celk_oc_pr_cerp`.
            return this.numericUpDownOCProCerpani.Value;
        }

        public void NastavPocetMistOCCerpani(decimal value)
        {
            // NumericUpDown throws ArgumentOutOfRangeException when the value lies outside its
            // Minimum and Maximum.
            this.numericUpDownOCProCerpani.Value = value;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call, not from a
            // finalizer pass.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
