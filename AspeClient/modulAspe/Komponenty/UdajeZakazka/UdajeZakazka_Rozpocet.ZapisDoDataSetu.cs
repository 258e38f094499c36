/*
 * Fills the option lists of a budget settings control and copies its state into the save data
 * sets. setPrava turns editing on or off across a control tree. The Napln methods load lookup
 * tables into combos, and the price-level list depends on the selected DZ combo and the dsCU data
 * set. UpdateUdajeDoDataSetu writes settings into the first row of r_zakazky in
 * hlavni._dsUdajeSave and into the first row of the first table of hlavni._dsUdajeSaveVar. Some of
 * its choices also call the server at once, deleting phases or JRBU data, running an UPDATE or
 * regenerating ordinal numbers.
 */
namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    using AspeClient;
    using AspeClient.modulAspe;
    using StringResource = AspeClient.modulAspe.StringResource;
    using AspeClient.SdileneCtrls;
    using AspeClient.Tools;
    using static AspeClient.Tools.SdileneObjekty;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    public partial class UdajeZakazka_Rozpocet : AspeBaseControl
    {
        /// <summary>
        /// Walks the child controls and matches each by its exact runtime type name. A control of a
        /// derived type, or inside any container other than Panel or GroupBox, is left as it is.
        /// Text boxes become read-only rather than disabled.
        /// </summary>
        private void setPrava(Control ctrl, bool state)
        {
            foreach (Control childCtrl in ctrl.Controls)
            {
                switch (childCtrl.GetType().Name)
                {
                    case "TextBox":
                        ((TextBox)childCtrl).ReadOnly = !state;
                        break;
                    case "CheckBox":
                        ((CheckBox)childCtrl).Enabled = state;
                        break;
                    case "RadioButton":
                        ((RadioButton)childCtrl).Enabled = state;
                        break;
                    case "Button":
                        ((Button)childCtrl).Enabled = state;
                        break;
                    case "ASPEdbCombo":
                        ((ASPEdbCombo)childCtrl).Enabled = state;
                        break;
                    case "ComboBox":
                        ((ComboBox)childCtrl).Enabled = state;
                        break;
                    case "NumericUpDown":
                        ((NumericUpDown)childCtrl).Enabled = state;
                        break;
                    case "Panel":
                    case "GroupBox":
                        setPrava(childCtrl, state);
                        break;
                }
            }
        }

        private void NaplnComboBoxSeznamDZ()
        {
            // Puts an entry with a null hodnota and the "no link to DZ" text at position 0, so the
            // combo's first entry stores no DZ. The returned table must have hodnota and popis
            // columns.
            DataTable dR = GlobalObj.modulAspeI.VratSeznamDostupnychDZ();

            DataRow row = dR.NewRow();

            row["hodnota"] = DBNull.Value;
            row["popis"] = StringResource.GetString("strBezVazbyNaDZ");
            dR.Rows.InsertAt(row, 0);

            aspeDbComboSeznamDZ.FillCombo(dR);
        }

        private void NaplnComboTypCeny()
        {
            // Loads the enumerated values of typ_ceny_pr_def in r_zakazky_var for the price type
            // combo.
            DataTable dTCeny = ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky_var", "typ_ceny_pr_def");
            cmbTypCeny.FillCombo(dTCeny);
        }

        private void NaplnComboCenovaUroven()
        {
            // With no DZ selected, or before dsCU is loaded, the combo is disabled and its old
            // contents stay.
            if (aspeDbComboSeznamDZ.SelectedIndex == -1 || dsCU == null)
            {
                aspEdbComboCenovaUroven.Enabled = false;
                return;
            }

            // Clone copies only the schema, so the list starts with just the -1 "current price
            // level" entry.
            DataTable dt = dsCU.Tables["d_cu"].Clone();
            DataRow row = dt.NewRow();
            row["hodnota"] = -1;
            row["popis"] = StringResource.GetString("strAktuaniCU");
            dt.Rows.Add(row);


            DataRow[] drs;
            // An int value filters the link rows by that DZ code. Any other value, such as the
            // null of the no-link entry, takes the rows with a null k_dz.
            if (aspeDbComboSeznamDZ.VybranaHodnotaIDBNUll is int)
                drs = dsCU.Tables["d_dz_aktualni_cu"].Select(string.Format("k_dz = {0}", aspeDbComboSeznamDZ.VybranaHodnotaIDBNUll));
            else
                drs = dsCU.Tables["d_dz_aktualni_cu"].Select("k_dz is null");  //vyberu jen ty které nemají vazbu na DZ - jsou použitelné na všchny dz


            foreach (DataRow d in drs)
            {
                // Each linked k_cu is looked up in d_cu, and codes missing there are skipped. If
                // the cloned table has a primary key, LoadDataRow updates a row with the same key
                // instead of adding a duplicate.
                DataRow[] dr = dsCU.Tables["d_cu"].Select(string.Format("hodnota = {0}", d["k_cu"]));
                if (dr.Length == 0)
                    continue;

                dt.LoadDataRow(dr[0].ItemArray, false);
            }

            // Marks the built rows unchanged before they are bound to the combo.
            dt.AcceptChanges();
            aspEdbComboCenovaUroven.FillCombo(dt);
            aspEdbComboCenovaUroven.Enabled = true;
        }

        private void NaplnComboDruhObjektoveSkladby()
        {
            // Loads the enumerated values of typ_struktury_obj in r_zakazky for the object
            // structure combo.
            DataTable dSkladba = ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky", "typ_struktury_obj");
            cbDruhObjektoveSkladby.FillCombo(dSkladba);
        }

        /// <summary>
        /// Returns false and writes nothing when hlavni._var is null; otherwise writes every
        /// setting and returns true. The two financing fields set first are recomputed in the block
        /// further down.
        /// </summary>
        public bool UpdateUdajeDoDataSetu()
        {
            if (hlavni._var == null)
                return false;

            DataRow dr1 = hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0];
            dr1["teldarel_EUfondy"] = (cBFinancovanie.SelectedIndex > 0);
            dr1["typ_teldarel_faze"] = cBFinancovanie.SelectedIndex < 0 ? 0 : cBFinancovanie.SelectedIndex;

            // Convert.ToDecimal parses with the current culture. Empty or non-numeric text is
            // reset to "0" in the box and stored as 0. Only FormatException is handled, so a
            // number too large for decimal is not caught here.
            try
            {
                dr1["sazba1"] = Convert.ToDecimal(textBoxSazbyA.Text);
            }
            catch (FormatException)
            {
                textBoxSazbyA.Text = "0";
                dr1["sazba1"] = 0;
            }
            try
            {
                dr1["sazba2"] = Convert.ToDecimal(textBoxSazbyB.Text);
            }
            catch (FormatException)
            {
                textBoxSazbyB.Text = "0";
                dr1["sazba2"] = 0;
            }
            try
            {
                dr1["sazba3"] = Convert.ToDecimal(textBoxSazbyC.Text);
            }
            catch (FormatException)
            {
                textBoxSazbyC.Text = "0";
                dr1["sazba3"] = 0;
            }

            dr1["pocet_des_jedn_oc_pr"] = numericUpDownJednCena.Value;
            dr1["pocet_des_celk_oc_pr"] = numericUpDownCelkCena.Value;

            dr1["pocet_des_mnoz_pr"] = numericUpDownMnozstvi.Value;
            dr1["alt_jazyk"] = checkBoxPovoleniAltJazyka.Checked;

            // The cast assumes the combo's values are ints. No selection or a negative value
            // stores 0.
            if (cbDruhObjektoveSkladby.SelectedValue == null || (int)cbDruhObjektoveSkladby.SelectedValue < 0)
                dr1["typ_struktury_obj"] = 0;
            else
                dr1["typ_struktury_obj"] = cbDruhObjektoveSkladby.SelectedValue;

            dr1["spp"] = cB_OS_stavb_celek_rename.Checked;

            // The remaining settings go to the variant row rather than the project row.
            DataRow dr = hlavni._dsUdajeSaveVar.Tables[0].Rows[0];
            
  

            // Index 0 means no EU-fund financing and any other index means EU funds, e.g. index 2
            // stores typ_teldarel_faze 2 and teldarel_EUfondy 1. When the project used EU funds before,
            // choosing index 0 deletes the phases of this variant.
            if (cBFinancovanie.SelectedIndex >= 0)
            {
                dr1["typ_teldarel_faze"] = cBFinancovanie.SelectedIndex;
                if (cBFinancovanie.SelectedIndex == 0)
                {
                    // The phases are deleted on the server at once, before the data set is saved.
                    if (pouzivatEUFondy > 0)
                    {
                        ModulASPESpravce.SmazFazeZPaFA(hlavni._iKodVarianty);
                    }
                    dr1["teldarel_EUfondy"] = 0; 
                }
                else
                    dr1["teldarel_EUfondy"] = 1;  
            }
            else
            { 
                dr1["typ_teldarel_faze"] = 0;
                dr1["teldarel_EUfondy"] = 0;
            }

            dr["VKLAD_PR_DZ"] = checkBoxVKLAD_PR_DZ.Checked;
            dr["vklad_pr_dz_neupozornit"] = cbBezUpozorneni.Checked;
            dr["PRIRAZ_PR_SD"] = checkBoxPRIRAZ_PR_DZ.Checked;
            dr["rozdelit_aut_PS_SO"] = checkBoxRozdelovatObjekty.Checked;
            dr["pouzivat_jrbu"] = checkBox1.Checked;
            dr["prozatimni_ceny"] = cbProzatimniCeny.Checked;
            dr["prirad_atributy"] = cbPriradParametry.Checked;

            // Unchecking JRBU deletes the variant's JRBU data at once. MazatPodrizene set to true
            // passes false as the second argument, and set to false passes true.
            if (!checkBox1.Checked)
            {
                if (MazatPodrizene)
                    GlobalObj.modulAspeI.SmazJRBUVarianty(hlavni._iKodVarianty, false);
                else
                    GlobalObj.modulAspeI.SmazJRBUVarianty(hlavni._iKodVarianty, true);
            }

            // With nothing selected these store the defaults 0, 0 and 1 as bytes.
            dr["typ_pcis"] = (comboBoxRozsah.SelectedValue == null ? (byte)0 : comboBoxRozsah.SelectedValue);
            dr["typ_setrpc"] = (comboBoxPosloupnost.SelectedValue == null ? (byte)0 : comboBoxPosloupnost.SelectedValue);
            dr["typ_udrpc"] = (comboBoxUdrzba.SelectedValue == null ? (byte)1 : comboBoxUdrzba.SelectedValue);

            // A DBNull, null or -1 value all store a null k_dz_def, which includes the no-link
            // entry inserted by NaplnComboBoxSeznamDZ.
            if (aspeDbComboSeznamDZ.SelectedValue == DBNull.Value || aspeDbComboSeznamDZ.SelectedValue == null
                    || (aspeDbComboSeznamDZ.SelectedValue is int && (int)aspeDbComboSeznamDZ.SelectedValue == -1))
                dr["k_dz_def"] = DBNull.Value;
            else
                dr["k_dz_def"] = aspeDbComboSeznamDZ.SelectedValue;

            // Stores the combo's index, not its value, and index -1 becomes 0.
            dr["typ_ceny_pr_def"] = (cmbTypCeny.SelectedIndex < 0 ? 0 : cmbTypCeny.SelectedIndex);

            // These store SelectedIndex as it is, so -1 is written when nothing is selected.
            dr["typ_sazby_def"] = comboBoxSazba1.SelectedIndex;
            dr["typ_skupina_pr_def"] = comboBoxSkupinaPolozek.SelectedIndex;

            // The value -1 is the "current price level" entry, shown for a null k_cen_uroven;
            // choosing it in the enabled combo clears k_cen_uroven. With nothing selected, or with
            // the combo disabled, k_cen_uroven is left unchanged.
            if (aspEdbComboCenovaUroven.SelectedValue != null && aspEdbComboCenovaUroven.SelectedValue != DBNull.Value
                    && (int)aspEdbComboCenovaUroven.SelectedValue != -1)
                dr["k_cen_uroven"] = aspEdbComboCenovaUroven.SelectedValue;
            else if (aspEdbComboCenovaUroven.Enabled && aspEdbComboCenovaUroven.SelectedValue is int)
                dr["k_cen_uroven"] = DBNull.Value;

            // The check box is stored as the byte 1 when checked and 0 otherwise.
            dr["typ_setrideni_rozpocty"] = (cbPorCis.Checked ? (byte)1 : (byte)0);
            dr["skupina_polozek"] = cbSkupina.Checked;
            dr["SK_SD_je_DZ"] = cbStavDil.Checked;
            dr["typ_vykon"] = cmbTypVypoctuNormaVykon.SelectedIndex;
            dr["sledovat_stav_dodatku"] = chbSledovatStavDod.Checked;
            dr["dedit_por_cis"] = cbNavPolozkaDediPorCislo.Checked;
            dr["vyssi_agregace"] = cbPouzivatVyssiAgregace.Checked;
            // Only when the higher-aggregation setting changed and is now on, every item of the
            // variant gets typ_mnozstvi 0 by an immediate UPDATE. The variant code is an int, so
            // it is appended to the SQL as a number.
            if(zmenaPouzivaniVyssiAgregace == true && cbPouzivatVyssiAgregace.Checked == true)
            {
                hlavni._var.ProvedObecnyPrikaz("UPDATE r_polozky SET typ_mnozstvi = 0 WHERE k_varianta = " + hlavni._iKodVarianty, "r_polozky");
            }

            // Regenerates the ordinal numbers of sub-items for the tree from VratKodStrom. The
            // second argument is false only when the maintenance combo is at index 2.
            if (cbNavPolozkaDediPorCislo.Checked)
            {
                if (comboBoxUdrzba.SelectedIndex == 2)
                    ModulASPESpravce.pregenerujPorCisloPodpolozek((int)hlavni.VratKodStrom(), false);
                else
                    ModulASPESpravce.pregenerujPorCisloPodpolozek((int)hlavni.VratKodStrom(), true);
            }

            // Only turning tracking on makes a call here, and unchecking it leaves the server
            // state alone.
            if (chbSledovatStavDod.Checked)
            {
                ModulASPESpravce.povolSledovaniStavuDod((int)hlavni.VratKodStrom());
            }

            dr["kurz"] = nUDKurz.Value;

            // typ_fidic is 0 without FIDIC, 1 for the red variant, and 2 when FIDIC is on but the
            // red button is not checked.
            if(this.chBFidic.Checked)
            {
                if (this.rbFIDICCerveny.Checked)
                    dr["typ_fidic"] = 1;
                else
                    dr["typ_fidic"] = 2;
            }
            else
            {
                dr["typ_fidic"] = 0;
            }

            return true;
        }

        /// <summary>
        /// Designer components are disposed only on an explicit dispose, not when called from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            
            base.Dispose(disposing);
        }
    }
}
