/*
 * Loads the budget settings of the current order and its variant into this control's checkboxes,
 * combo boxes, numeric fields and radio buttons, then decides which of them are enabled, visible
 * or locked. ZobrazAktualniData reads two single-row sources held by hlavni: the order row in
 * _dsUdajeSave's r_zakazky table and the variant row in _dsUdajeSaveVar. It also reads per-variant
 * flags and enumeration lists from ModulASPESpravce and GlobalObj.modulAspeI. Many variant columns
 * that hold DBNull are overwritten in the row itself with false or 0 before they are shown. The
 * NacitamData flag is raised for the whole load, and aplikujPrava runs last so that a missing role
 * can still restrict controls that were enabled earlier.
 */
using Aldemex.Dms.Shared;
using AspeSdilene.Enums;
using C1.Win.C1Input;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    public partial class UdajeZakazka_Rozpocet : AspeClient.Tools.AspeBaseControl
    {
        /// <summary>
        /// Rebuilds the whole form from the data held by hlavni. It clears the form and refills the
        /// lists, then copies order values, then variant values, then per-variant flags from the
        /// manager. The last steps are currency, exchange rate and FIDIC, followed by rights. Later
        /// steps depend on earlier ones: the rate combo is built from the rate text boxes, and
        /// groupBox8 follows the PRIRAZ_PR_SD value.
        /// </summary>
        public void ZobrazAktualniData()
        {
            // With no variant loaded, the method leaves before NacitamData is raised, so the form
            // keeps whatever it showed before.
            if (hlavni._var == null)
            {
                return;
            }

            // Stays true for the whole load and is set back to false only at the end, after rights
            // are applied.
            NacitamData = true;
            VycistiForm();
            NaplnVlajkama();


            // The financing combo is filled with the trimmed popis of each row of dtVyctoveTypy,
            // in row order. The stored typ_teldarel_faze is later used as an index into this list.
            cBFinancovanie.Items.Clear();

            foreach (DataRow drTyp in hlavni.dtVyctoveTypy.Rows)
            {
                cBFinancovanie.Items.Add(drTyp["popis"].ToString().Trim());
            }

            naplnComboMeny();

            DataRow dr1 = hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0];

            object hodnota = new object();

            // Each rate is copied only when stored. The text is then rewritten from DecimalValue
            // with the "G" format so trailing zeros disappear, for example 21.00 is shown as 21,
            // and an empty text becomes "0". These three texts later become the items of
            // comboBoxSazba1.
            if (dr1["sazba1"] != DBNull.Value)
            {
                textBoxSazbyA.Value = dr1["sazba1"];
                textBoxSazbyA.Text = textBoxSazbyA.Text.Length == 0 ? "0" : textBoxSazbyA.DecimalValue.ToString("G");
            }

            if (dr1["sazba2"] != DBNull.Value)
            {
                textBoxSazbyB.Value = dr1["sazba2"];
                textBoxSazbyB.Text = textBoxSazbyB.Text.Length == 0 ? "0" : textBoxSazbyB.DecimalValue.ToString("G");
            }

            if (dr1["sazba3"] != DBNull.Value)
            {
                textBoxSazbyC.Value = dr1["sazba3"];
                textBoxSazbyC.Text = textBoxSazbyC.Text.Length == 0 ? "0" : textBoxSazbyC.DecimalValue.ToString("G");
            }

            DataRow dr = hlavni._dsUdajeSaveVar.Tables["r_zakazky_var"].Rows[0];

            // From here on, DBNull flags in the variant row are replaced with false in the row
            // itself, not only in the controls. Later reads of the same column, including the
            // Convert.ToBoolean calls below, then always see a bool.
            if (dr["kop_vv_dod"] == DBNull.Value) { hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["kop_vv_dod"] = false; }

            //Vkladani do PR DZ

            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["VKLAD_PR_DZ"] == DBNull.Value) { hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["VKLAD_PR_DZ"] = false; }

            checkBoxVKLAD_PR_DZ.Checked = Convert.ToBoolean(dr["VKLAD_PR_DZ"]);
            // The no-warning option only makes sense when insertion into the PR DZ is on, so its
            // enabled state follows that checkbox.
            cbBezUpozorneni.Enabled = checkBoxVKLAD_PR_DZ.Checked;

            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["vklad_pr_dz_neupozornit"] == DBNull.Value) { hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["vklad_pr_dz_neupozornit"] = false; }
            // The && binds tighter than the ?:, so the box is checked only when it is enabled and
            // the stored value is a bool. With VKLAD_PR_DZ false it is always unchecked, whatever
            // the column holds.
            cbBezUpozorneni.Checked = cbBezUpozorneni.Enabled && hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["vklad_pr_dz_neupozornit"] is bool ? Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["vklad_pr_dz_neupozornit"]) : false;

            //Přiřazování do SD

            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["PRIRAZ_PR_SD"] == DBNull.Value) { hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["PRIRAZ_PR_SD"] = false; }

            //Shodná měrná jednotka

            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["shodna_mj_na_stavbe"] == DBNull.Value) { hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["shodna_mj_na_stavbe"] = false; }
            checkBoxShodna_mj_na_stavbe.Checked = Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["shodna_mj_na_stavbe"]);

            // ochrana proti duplicitám

            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["kontrola_duplicit_PR_vSD"] == DBNull.Value) { hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["kontrola_duplicit_PR_vSD"] = false; }
            cbKontrola_duplicit_PR_vSD.Checked = Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["kontrola_duplicit_PR_vSD"]);

            // Skupina
            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["skupina_polozek"] == DBNull.Value) { hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["skupina_polozek"] = false; }
            cbSkupina.Checked = Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["skupina_polozek"]);

            // The state type is read from the parent order, not from the variant. In the next
            // step, a non-zero state combined with an already checked item group locks the
            // checkbox so it cannot be unchecked. An unchecked box stays enabled.
            int idTypStavu = Convert.ToInt32(((hlavni._var as AspeServer.Interface.IPrvek).Parent as AspeServer.Interface.IZakazka).VratVlastnost("typ_stav"));

            if ((idTypStavu != 0) && (cbSkupina.Checked))
            {
                cbSkupina.Enabled = false;
            }
            else
            {
                cbSkupina.Enabled = true;
            }

            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["SK_SD_je_DZ"] == DBNull.Value) { hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["SK_SD_je_DZ"] = false; }
            cbStavDil.Checked = Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["SK_SD_je_DZ"]);

            // PS ZBV
            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_skupiny_dod"] == DBNull.Value) { hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_skupiny_dod"] = false; }
            // The next three flags form a small rule set: ZBV for contractor changes and ZBV
            // groups for the addendum exclude each other, and the group rule check needs ZBV
            // groups. For example, if both flags are true in the row, the contractor-change flag
            // wins: groups and the rule check are cleared and disabled in the form, while the row
            // keeps its values.
            acbSkupinyZBV.Checked = Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_skupiny_dod"]);

            //acbKontrolaPravidelSkup

            acbKontrolaPravidelSkup.Checked = hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["kontrola_pravidel_skupin_ZBV"] is bool ? Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["kontrola_pravidel_skupin_ZBV"]) : false;


            acbZBVProSZ.Checked = hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["SZ_pouzivat_skupiny_dod"] is bool ? Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["SZ_pouzivat_skupiny_dod"]) : false;

            acbSkupinyZBV.Enabled = true;
            acbZBVProSZ.Enabled = true;

            if (acbZBVProSZ.Checked) //Pokud je vlajka ZBV pro zhotovitelské změny zaškrtnuta nemůže uživatel zaškrtnout skupiny pro DODATEK a naopak
            {
                acbSkupinyZBV.Checked = false;
                acbKontrolaPravidelSkup.Checked = false;
                acbSkupinyZBV.Enabled = false;
                acbKontrolaPravidelSkup.Enabled = false;
            }
            else if (acbSkupinyZBV.Checked)
            {
                acbZBVProSZ.Enabled = false;
            }

            if (!acbSkupinyZBV.Checked)
            {
                acbKontrolaPravidelSkup.Checked = false;
                acbKontrolaPravidelSkup.Enabled = false;
            }
            else
            { acbKontrolaPravidelSkup.Enabled = true; }

            //financování CEF
            acbFinCEF.Checked = Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["financovani_cef"]);
            // The activity count field and its label are shown only with CEF financing. Whether
            // they can be edited depends only on the SELDARO setting of the manager.
            if (acbFinCEF.Checked)
            {
                nUDPocetAktivit.Visible = true;
                lPocetAktivit.Visible = true;
            }
            else
            {
                nUDPocetAktivit.Visible = false;
                lPocetAktivit.Visible = false;
            }
            if (Tools.SdileneObjekty.ModulASPESpravce.SELDARO)
            {
                acbFinCEF.Enabled = true;
                nUDPocetAktivit.Enabled = true;
                lPocetAktivit.Enabled = true;
            }
            else
            {
                acbFinCEF.Enabled = false;
                nUDPocetAktivit.Enabled = false;
                lPocetAktivit.Enabled = false;
            }

            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pocet_aktivit"] == DBNull.Value) { hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pocet_aktivit"] = 0; }
            // The field shows the stored count plus one: a stored 0 (also the default for DBNull)
            // displays as 1, and a stored 2 as 3.
            nUDPocetAktivit.Value = (Convert.ToInt32(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pocet_aktivit"])) + 1;


            // Rozdelovat objekty 

            checkBoxRozdelovatObjekty.Enabled = true;

            // Convert.ToBoolean throws on DBNull. The catch writes false into the row, which is
            // then a bool, so the checkbox ends unchecked. For any other failure the checkbox is
            // left as it was.
            try
            {
                checkBoxRozdelovatObjekty.Checked = Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["rozdelit_aut_PS_SO"]);
            }
            catch
            {
                if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["rozdelit_aut_PS_SO"] == DBNull.Value)
                {
                    hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["rozdelit_aut_PS_SO"] = false;

                    if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["rozdelit_aut_PS_SO"] is bool)
                    {
                        checkBoxRozdelovatObjekty.Checked = Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["rozdelit_aut_PS_SO"]);
                    }
                    else
                    {
                        checkBoxRozdelovatObjekty.Checked = false;
                    }
                }
            }

            //automaticke zarazovani polozek do objektu
            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_jrbu"] == DBNull.Value)
            {
                // The field zacatek keeps the loaded value. checkBox1 is shown only when the
                // stored flag is true, so from this form it can only be seen as checked.
                zacatek = false;
                checkBox1.Checked = zacatek;
                checkBox1.Visible = false;
            }
            else
            {
                zacatek = Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_jrbu"]);
                if (zacatek)
                {
                    checkBox1.Checked = zacatek;
                    checkBox1.Visible = true;
                }
                else
                {
                    checkBox1.Checked = false;
                    checkBox1.Visible = false;
                }
            }
            // Provisional prices can be changed only while the variant has no approved items.
            cbProzatimniCeny.Enabled = hlavni._var != null && !hlavni._var.ObsahujeSchvalenePolozky();

            // Prozatimni ceny
            cbProzatimniCeny.Checked = hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["prozatimni_ceny"] is bool ? (bool)hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["prozatimni_ceny"] : false;

            // Unlike the other flags, assigning attributes defaults to checked when the column
            // does not hold a bool.
            cbPriradParametry.Checked = hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["prirad_atributy"] is bool ? (bool)hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["prirad_atributy"] : true;

            // Splitting objects can be changed only while the variant still has the default state
            // type.
            if (hlavni != null && hlavni._var != null && hlavni._var.TypStav != default(AspeSdilene.Enums.Zakazky_VAR_typ_stav))
            {
                checkBoxRozdelovatObjekty.Enabled = false;
            }

            //Nastaveni vlajky PRIRAZOVAT DO SD

            bool logicka_hodnota = Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["PRIRAZ_PR_SD"]);
            // PRIRAZ_PR_SD was defaulted to false above, so the conversion cannot meet DBNull. The
            // same value also enables groupBox8 below.
            checkBoxPRIRAZ_PR_DZ.Checked = logicka_hodnota;

            // For a fictitious variant, the max/standard choice comes from the global parameter
            // row. object.Equals is true only for a boxed bool true, so DBNull or false selects
            // radioButton1. A real variant reads the choice from its own row.
            if (hlavni._boolJeFiktivniVar)
            {
                if (object.Equals(hlavni.GParamRow["priraz_pr_sd_max"], true))
                {
                    radioButton2.Checked = true;
                }
                else
                {
                    radioButton1.Checked = true;
                }
            }
            else
            {
                if (Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["priraz_pr_sd_max"]) == false)
                {
                    radioButton1.Checked = true;
                }
                else
                {
                    radioButton2.Checked = true;
                }
            }

            // nastaveni skupin pro pravidlo v SD

            groupBox8.Enabled = logicka_hodnota;

            // nastaveni editačního režimu položek a editačního režimu datumu

            if (!hlavni._boolJeFiktivniVar && hlavni._var.TypStav == AspeSdilene.Enums.Zakazky_VAR_typ_stav.DodatekSchvalen)
            {
                numericUpDownJednCena.Enabled = false;
                numericUpDownCelkCena.Enabled = false;
                numericUpDownMnozstvi.Enabled = false;
            }
            else
            {
                numericUpDownJednCena.Enabled = true;
                numericUpDownCelkCena.Enabled = true;
                numericUpDownMnozstvi.Enabled = true;
            }

            if ((hodnota = hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr"]) != DBNull.Value)
            {
                // The quantity decimals are set without touching Maximum, unlike the two price
                // settings below.
                numericUpDownMnozstvi.Value = Convert.ToInt32(hodnota);
            }

            if ((hodnota = hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["pocet_des_jedn_oc_pr"]) != DBNull.Value)
            {
                // Maximum is raised before Value is set, because a NumericUpDown throws when Value
                // is above Maximum. For example, with maxpocetMist 4 and a stored 6, Maximum
                // becomes 7 and Value 6. With a stored 2, Maximum stays 4 and Value is 2.
                if (Convert.ToInt32(hodnota) >= maxpocetMist)
                {
                    numericUpDownJednCena.Maximum = Convert.ToInt32(hodnota) + 1;
                }
                else
                {
                    numericUpDownJednCena.Maximum = maxpocetMist;
                }
                numericUpDownJednCena.Value = Convert.ToInt32(hodnota);
            }
            else
            {
                // Without a stored value, the field shows maxpocetMist and its Maximum is not
                // changed.
                numericUpDownJednCena.Value = maxpocetMist;
            }

            if ((hodnota = hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["pocet_des_celk_oc_pr"]) != DBNull.Value)
            {
                // Same rule as for unit prices: a stored 6 with maxpocetMist 4 gives Maximum 7.
                if (Convert.ToInt32(hodnota) >= maxpocetMist)
                {
                    numericUpDownCelkCena.Maximum = Convert.ToInt32(hodnota) + 1;
                }
                else
                {
                    numericUpDownCelkCena.Maximum = maxpocetMist;
                }
                numericUpDownCelkCena.Value = Convert.ToInt32(hodnota);
            }
            else
            {
                numericUpDownCelkCena.Value = maxpocetMist;
            }

            // Nastaveni rozsahu
            bool bVyssiAgregace = false;
            // The value is parsed from its text, so a stored bool gives "True" or "False". Any
            // text that bool.TryParse rejects leaves bVyssiAgregace false.
            object oValue = hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["vyssi_agregace"];

            if (oValue != DBNull.Value)
            {
                bool.TryParse(oValue.ToString(), out bVyssiAgregace);
            }

            // The field dt is reused for the three option lists below. Each list is fetched again
            // on every load, so an item removed here does not carry over to the next call.
            dt = Tools.SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky_var", "typ_pcis");

            if (bVyssiAgregace)
            {
                // With higher aggregation, the detailed option (hodnota 1) is removed from the
                // list and assigning to SD is locked. The [0] expects the list to contain that
                // row.
                dt.Rows.Remove(dt.Select("hodnota = 1")[0]); // odstranim volbu podrobna
                checkBoxPRIRAZ_PR_DZ.Enabled = false;
            }
            else
            {
                checkBoxPRIRAZ_PR_DZ.Enabled = true;
            }

            comboBoxRozsah.FillCombo(dt);

            // A DBNull range type is stored as 0 before it is selected.
            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_pcis"] == DBNull.Value) { hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_pcis"] = 0; }
            comboBoxRozsah.SelectedValue = Convert.ToInt32(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_pcis"]);

            // Nastaveni poradi

            dt = Tools.SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky_var", "typ_setrpc");


            if (bVyssiAgregace)
            {
                // With higher aggregation, option 2 is removed from the order list as well.
                dt.Rows.Remove(dt.Select("hodnota = 2")[0]); // odstranim VOLBU OPAKOVATELNA KONTROLA
            }

            comboBoxPosloupnost.FillCombo(dt);

            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_setrpc"] == DBNull.Value) { hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_setrpc"] = 0; }

            int hodnota_1 = Convert.ToInt32(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_setrpc"]);

            comboBoxPosloupnost.SelectedValue = hodnota_1;

            // Nastaveni udrzby

            dt = Tools.SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky_var", "typ_udrpc");

            comboBoxUdrzba.FillCombo(dt);

            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_udrpc"] == DBNull.Value) { hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_udrpc"] = 0; }
            comboBoxUdrzba.SelectedValue = Convert.ToInt32(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_udrpc"]);

            // Nastaveni typu sazby

            comboBoxSazba.SelectedIndex = comboBoxSazba.Items.Count - 1; // nastavime předdefinovaný typ sazby

            #region Zarazovani do dilcich zakazek

            //Zarazovani do dilcich zakazek
            dsCU = GlobalObj.modulAspeI.VratSeznamCenovychUrovni();

            NaplnComboBoxSeznamDZ();

            // A DBNull default sub-order is passed to the combo as DBNull, so nothing is selected.
            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_dz_def"] == DBNull.Value)
            {
                aspeDbComboSeznamDZ.SelectedValue = DBNull.Value;
            }
            else
            {
                aspeDbComboSeznamDZ.SelectedValue = Convert.ToInt32(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_dz_def"]);
            }

            NaplnComboCenovaUroven();

            // The stored price level is applied only when the combo was left enabled by
            // NaplnComboCenovaUroven. Otherwise -1 is selected.
            if (aspEdbComboCenovaUroven.Enabled)
            {

                if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_cen_uroven"] == DBNull.Value)
                {
                    aspEdbComboCenovaUroven.SelectedValue = -1;
                }
                else
                {
                    aspEdbComboCenovaUroven.SelectedValue = Convert.ToInt32(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_cen_uroven"]);
                }
            }
            else
            {
                aspEdbComboCenovaUroven.SelectedValue = -1;
            }

            NaplnComboTypCeny();

            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_ceny_pr_def"] == DBNull.Value)
            {
                cmbTypCeny.SelectedValue = -1;
            }
            else
            {
                cmbTypCeny.SelectedValue = Convert.ToInt32(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_ceny_pr_def"]);
            }

            // The stored typ_vykon is used directly as an item index, so it must be within the
            // combo's item range.
            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_vykon"] == DBNull.Value)
            {
                cmbTypVypoctuNormaVykon.SelectedIndex = 0;
            }
            else
            {
                cmbTypVypoctuNormaVykon.SelectedIndex = Convert.ToInt32(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_vykon"]);
            }

            // object.Equals needs a boxed byte equal to 3. A value of another numeric type, or
            // DBNull, hides the price type and output controls.
            if (object.Equals(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_ceny"], (byte)3))
            {
                lblTypCeny.Visible = true;
                cmbTypCeny.Visible = true;
                label1.Visible = true;
                cmbTypVypoctuNormaVykon.Visible = true;
            }
            else
            {
                lblTypCeny.Visible = false;
                cmbTypCeny.Visible = false;
                label1.Visible = false;
                cmbTypVypoctuNormaVykon.Visible = false;
            }

            #endregion

            #region Komerční struktura

            // The kind of object structure comes from the order row, not from the variant row.
            NaplnComboDruhObjektoveSkladby();

            if (hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["typ_struktury_obj"] == DBNull.Value)
            {
                cbDruhObjektoveSkladby.SelectedValue = -1;
            }
            else
            {
                cbDruhObjektoveSkladby.SelectedValue = Convert.ToInt32(hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["typ_struktury_obj"]);
            }

            #endregion

            //combobox sazba
            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_sazby_def"] == DBNull.Value)
            {
                // The rate and item group defaults are written back as 0 so that both can be used
                // as indexes below.
                hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_sazby_def"] = 0;
            }

            // skupina polozek
            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_skupina_pr_def"] == DBNull.Value)
            {
                hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_skupina_pr_def"] = 0;
            }

            // The handler is detached while the combo is cleared and refilled, so neither the
            // Clear nor the SelectedIndex assignment runs comboBoxSazba1_SelectedIndexChanged. For
            // example, typ_sazby_def 1 selects the text of rate B.
            comboBoxSazba1.SelectedIndexChanged -= comboBoxSazba1_SelectedIndexChanged;
            comboBoxSazba1.Items.Clear();
            comboBoxSazba1.Items.Add(textBoxSazbyA.DecimalValue.ToString("G"));
            comboBoxSazba1.Items.Add(textBoxSazbyB.DecimalValue.ToString("G"));
            comboBoxSazba1.Items.Add(textBoxSazbyC.DecimalValue.ToString("G"));


            comboBoxSazba1.SelectedIndex = Convert.ToInt32(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_sazby_def"]);
            comboBoxSazba1.SelectedIndexChanged += comboBoxSazba1_SelectedIndexChanged;
            comboBoxSkupinaPolozek.SelectedIndex = Convert.ToInt32(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_skupina_pr_def"]);

            //nacteni true false pocetniho nastaveni typu porovnani
            hodnota = hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_setrideni_rozpocty"];

            if (hodnota != DBNull.Value)
            {
                cbPorCis.Checked = Convert.ToBoolean(hodnota);
            }


            //nacteni true false pocetniho nastaveni vlajky pouzit skupiny
            hodnota = hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["skupina_polozek"];

            if (hodnota != DBNull.Value)
            {
                cbSkupina.Checked = Convert.ToBoolean(hodnota);
            }

            // nacteni true false pocetniho nastaveni vlajky SS je DZ
            hodnota = hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["SK_SD_je_DZ"];

            if (hodnota != DBNull.Value)
            {
                cbStavDil.Checked = Convert.ToBoolean(hodnota);
            }

            // The following flags are not read from the row. They come from the manager for the
            // variant code _iKodVarianty.
            if (Tools.SdileneObjekty.ModulASPESpravce.sledovatStavDodatku(hlavni._iKodVarianty))
            {
                chbSledovatStavDod.Checked = true;
            }
            else
            {
                chbSledovatStavDod.Checked = false;
            }

            if (Tools.SdileneObjekty.ModulASPESpravce.navazujiciPolozkaDediPorCislo(hlavni._iKodVarianty))
            {
                cbNavPolozkaDediPorCislo.Checked = true;
            }
            else
            {
                cbNavPolozkaDediPorCislo.Checked = false;
            }

            if (Tools.SdileneObjekty.ModulASPESpravce.povolVyssiAgregace(hlavni._iKodVarianty))
            {

                cbPouzivatVyssiAgregace.Checked = true;

                // When higher aggregation is allowed for the variant, the item group SS-is-DZ
                // option is locked.
                cbStavDil.Enabled = false;
            }
            else
            {
                cbPouzivatVyssiAgregace.Checked = false;
            }

            if (Tools.SdileneObjekty.ModulASPESpravce.kategorizacePolozekDodatku(hlavni._iKodVarianty))
            {

                chbKategorizaceDod.Checked = true;
            }
            else
            {
                chbKategorizaceDod.Checked = false;
            }

            if (Tools.SdileneObjekty.ModulASPESpravce.pouzivatZmenyStavby(hlavni._iKodVarianty))
            {

                chbPouzivatZmenyStavby.Checked = true;
            }
            else
            {
                chbPouzivatZmenyStavby.Checked = false;
            }

            // The higher aggregation choice cannot be changed after an addendum is approved.
            if (hlavni._var.TypStav == Zakazky_VAR_typ_stav.DodatekSchvalen)
            {
                cbPouzivatVyssiAgregace.Enabled = false;
            }
            else
            {
                cbPouzivatVyssiAgregace.Enabled = true;
            }

            // Under TORLADOR, the addendum tracking checkbox takes its text from the string
            // resources.
            if (Tools.SdileneObjekty.ModulASPESpravce.TORLADOR) { chbSledovatStavDod.Text = AspeSdilene.StringResource.GetString("strSledovatStavDodTORLADOR"); }


            hodnota = hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["spp"];

            if (hodnota != DBNull.Value)
            {
                cB_OS_stavb_celek_rename.Checked = Convert.ToBoolean(hodnota);
            }
            else
            {
                cB_OS_stavb_celek_rename.Checked = false;
            }


            // Financing phases are enabled by either the TELDAREL setting or the
            // teldarel_parametry global parameter. Only a boxed bool true counts as on.
            hodnota = GlobalObj.modulAspeI.VratHodnotu("teldarel_parametry", "g_param");
            bool teldarel_param_on = (hodnota is bool) ? Convert.ToBoolean(hodnota) : false;
            if (hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["typ_teldarel_faze"] != null)
                int.TryParse(hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["typ_teldarel_faze"].ToString(), out this.pouzivatEUFondy);

            // The financing combo is shown only when it has items. The stored phase is then used
            // as an index, and DBNull selects the first item.
            if ((Tools.SdileneObjekty.ModulASPESpravce.TELDAREL || teldarel_param_on) && cBFinancovanie.Items.Count > 0)
            {
                cBFinancovanie.Visible = true;
                lFinancovanie.Visible = true;

                hodnota = hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["typ_teldarel_faze"];

                if (hodnota != DBNull.Value)
                {
                    cBFinancovanie.SelectedIndex = Convert.ToInt32(hodnota);
                }
                else
                {
                    cBFinancovanie.SelectedIndex = 0;
                }
            }
            else
            {
                cBFinancovanie.Visible = false;
                lFinancovanie.Visible = false;
            }

            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["alternativni_mena"] != DBNull.Value && hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["alternativni_mena"] is bool)
            {
                // _boolProbihaInicializace is true only for this one assignment and is reset right
                // after it.
                hlavni._boolProbihaInicializace = true;
                chbAltMena2.Checked = (bool)hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["alternativni_mena"];
                hlavni._boolProbihaInicializace = false;

            }
            // Only a decimal value is taken as the exchange rate. Anything else shows 1.00.
            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["kurz"] is decimal)
            {
                nUDKurz.Value = (decimal)hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["kurz"];
            }
            else
            {
                nUDKurz.Value = 1.00M;
            }

            // typ_fidic 0 means no FIDIC. In that case the group is enabled just long enough to
            // preselect the red option and is then disabled again. A value of 1 selects red, and
            // any other non-zero value selects green.
            if (Convert.ToInt32(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_fidic"]) == 0)
            {
                chBFidic.Checked = false;
                gbParamFidic.Enabled = true;
                rbFIDICCerveny.Checked = true;
                gbParamFidic.Enabled = false;
            }
            else
            {
                chBFidic.Checked = true;
                gbParamFidic.Enabled = true;
                if (Convert.ToInt32(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_fidic"]) == 1)
                {
                    rbFIDICCerveny.Checked = true;
                }
                else
                {
                    rbFidicZeleny.Checked = true;
                }
            }

            // Rights are applied after every Enabled assignment above, so a missing role is not
            // overwritten by them.
            aplikujPrava();

            //probíhá načítání dat formuláře
            NacitamData = false;
            // The control is made visible only after the load has finished.
            this.Visible = true;
        }

        /// <summary>
        /// Asks the security interface of the manager whether the current user's role contains
        /// ZAK_PAR_RROZP, in the mode named by the "rezim" app setting. Without that role, setPrava
        /// is applied to the whole control with false. With the role, the states set by
        /// ZobrazAktualniData stay as they are.
        /// </summary>
        private void aplikujPrava()
        {
            bool lZakPar_RROZP = ((Tools.SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_PAR_RROZP", ConfigurationSettings.AppSettings["rezim"]));
            if (!lZakPar_RROZP)
            {
                setPrava(this, lZakPar_RROZP);
            }
        }
    }
}
