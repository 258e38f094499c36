/*
 * Loads one contract and its current variant into the drawing-parameters controls of this page,
 * and then decides which of those controls the user may change. ZobrazAktualniData reads the first
 * row of the r_zakazky table in hlavni._dsUdajeSave and the first row of table 0 in
 * hlavni._dsUdajeSaveVar. It copies each column into its control, and a DBNull usually becomes a
 * blank or a fixed default. Once the values are in place, it enables or locks controls based on
 * server queries about the variant, the variant's state and the current user's roles. It binds the
 * two grids and applies the rights last, and aplikujPrava walks the panels recursively through
 * setPrava to make them read-only.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using AspeSdilene.Enums;
using AspeSdilene;

using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls;
using AspeShared;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    public partial class UdajeZakazka_Cerpani : AspeClient.Tools.AspeBaseControl
	{
		public void ZobrazAktualniData()
		{
			// NacitamData is raised for the whole load and lowered only as the final step, after
			// the rights are applied. VycistiForm runs first, so values left over from an earlier
			// record do not survive when a column here is DBNull and the control is not assigned.
			NacitamData = true;
            VycistiForm();
            BylaZmenaZeme = false;
			// Both sources are row 0, so hlavni must already hold at least one contract row and
			// one variant row; an empty table throws here.
			DataRow drZak = this.hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0];			
			DataRow drVar = this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0];
			Object vysl = null;
            lblMena.Text = hlavni.dsUdaje.Tables[2].Rows[0]["txt_mena"].ToString(); ;
            // chbZapocitatelneNeprovadet is raised only around this one checkbox assignment and is
            // lowered straight after it.
            chbZapocitatelneNeprovadet = true;
            if (drVar["cerp_zapocitatelne"] != DBNull.Value)
                chBZapocitatelnePolozky.Checked = Convert.ToBoolean(drVar["cerp_zapocitatelne"]);
            else
                chBZapocitatelnePolozky.Checked = false;
            chbZapocitatelneNeprovadet = false;

            if (drZak["za_zhotov"] != DBNull.Value)
				textBoxZaZhotovitele.Text = ((string)drZak["za_zhotov"]).ToString().TrimEnd();

			if (drZak["za_objedn"] != DBNull.Value)
				textBoxZaObjednatele.Text = ((string)drZak["za_objedn"]).ToString().TrimEnd();

			if (drZak["za_zhot_f"] != DBNull.Value)
				textBoxFunkceZaZhotovitele.Text = ((string)drZak["za_zhot_f"]).ToString().TrimEnd();

			if (drZak["za_obje_f"] != DBNull.Value)
                textBoxFunkceZaObjednatele.Text = ((string)drZak["za_obje_f"]).ToString().TrimEnd();

            if (drZak["za_zhotov2"] != DBNull.Value)
                textBoxPolCerpZaZhotovitele.Text = ((string)drZak["za_zhotov2"]).ToString().TrimEnd();

            if (drZak["za_objedn2"] != DBNull.Value)
                textBoxPolCerpZaObjednatele.Text = ((string)drZak["za_objedn2"]).ToString().TrimEnd();

            if (drZak["za_zhot_f2"] != DBNull.Value)
                textBoxPolCerpFunkceZaZhotovitele.Text = ((string)drZak["za_zhot_f2"]).ToString().TrimEnd();

            if (drZak["za_obje_f2"] != DBNull.Value)
                textBoxPolCerpFunkceZaObjednatele.Text = ((string)drZak["za_obje_f2"]).ToString().TrimEnd();

			if (drZak["kde"] != DBNull.Value)
				this.textBoxKde.Text = ((string)drZak["kde"]).ToString().TrimEnd();

			if (drZak["smlouva"] != DBNull.Value)
				textBoxSmlouva.Text = ((string)drZak["smlouva"]).ToString().TrimEnd();

            if (drZak["datum_smlouvy"] != DBNull.Value)
                this.c1dateDatumSmlouvy.Value =  (DateTime) drZak["datum_smlouvy"];

			if (drZak["smlouva_objednatel"] != DBNull.Value)
				textBoxSmlObjedn.Text = ((string)drZak["smlouva_objednatel"]).ToString().TrimEnd();

			if (drZak["datum_smlouvy_obj"] != DBNull.Value)
                this.c1DateDatumSmlouvyObj.Value = (DateTime)drZak["datum_smlouvy_obj"];

            if (drZak["misto_stavby"] != DBNull.Value)
				textBoxMistoStavby.Text = ((string)drZak["misto_stavby"]).ToString().TrimEnd();

			if (drZak["okres"] != DBNull.Value)
				textBoxOkres.Text = ((string)drZak["okres"]).ToString().TrimEnd();

			if (drZak["ing_popis_f"] != DBNull.Value)
				this.tbPopisFunkce.Text = ((string)drZak["ing_popis_f"]).ToString().TrimEnd();

			if (drZak["ing_stavby"] != DBNull.Value)
				tbJmeno.Text = ((string)drZak["ing_stavby"]).ToString().TrimEnd();

			if (drZak["ing_funkce"] != DBNull.Value)
				this.tbFunkce.Text = ((string)drZak["ing_funkce"]).ToString().TrimEnd();

			// KodX receives the raw column value, not a string, so the lookup control resolves the
			// partner from the code itself.
			if (drZak["k_ing_st"] != DBNull.Value)
				ucAutoLookUpTextBox_Partneri.likeTextBox.KodX = drZak["k_ing_st"];
            
			if (drZak["fa_nezaokrouhlovat_dph"] != DBNull.Value)
				cbNezaokrouhlovatDPH.Checked = (bool)drZak["fa_nezaokrouhlovat_dph"];

            vysl = drZak["typ_valorizace"];

            // A DBNull type and type 0 both select rbValorZP. Any other value selects
            // rbValorOBDOBI and loads the period type; for example, 2 selects index 2 in
            // cbTypValorizace.
            if (vysl == DBNull.Value)
                rbValorZP.Checked = true;
            else if (Convert.ToInt32(vysl) == 0)
                rbValorZP.Checked = true;
            else
            { 
                rbValorOBDOBI.Checked = true;
                vysl = drZak["typ_obdobi_valorizace"];
                if (vysl != DBNull.Value)
                    cbTypValorizace.SelectedIndex = Convert.ToInt32(drZak["typ_obdobi_valorizace"]);
                else
                    cbTypValorizace.SelectedIndex = -1;
            }

            vysl = drZak["typ_pozastavka"];

            if (vysl != DBNull.Value)
            {
                // The unboxing cast requires the column to hold exactly a byte. Stored type 0 maps
                // to combo index 0, and every nonzero type maps to index 1.
                hlavni._iTypPozastavka = (byte)vysl;
                if (hlavni._iTypPozastavka == 0)
                    comboBoxVypocetPozastavky.SelectedIndex = 0;
                else
                    comboBoxVypocetPozastavky.SelectedIndex = 1;
            }
            else
            {
                // When the column is DBNull, the type becomes 0 and the index is set to 0 - 1 =
                // -1, which leaves the combo with no selection.
                hlavni._iTypPozastavka = 0;
                comboBoxVypocetPozastavky.SelectedIndex = hlavni._iTypPozastavka - 1;
            }

			// The is decimal test covers DBNull and any other boxed type alike, so anything that
			// is not a decimal shows as 0.
			if (drZak["pozastavka_p"] is decimal)
				c1TextBoxProcentoPozastavka.Value  = Convert.ToDecimal(drZak["pozastavka_p"]);
			else
				c1TextBoxProcentoPozastavka.Value = 0;

            if (drZak["zadrzne_p"] is decimal)
                c1TextBox_ValorizaceProcento.Value = Convert.ToDecimal(drZak["zadrzne_p"]);
            else
                c1TextBox_ValorizaceProcento.Value = 0;

            if (drVar["fa_sleva_p"] is decimal)
                c1tbSleva.Value = Convert.ToDecimal(drVar["fa_sleva_p"]);
            else
                c1tbSleva.Value = 0;
            comboBox1.Enabled = true;
			// The stored byte is used directly as the list index, so the value 2 selects the third
			// item.
			if (drZak["cerpani_dodatku"] == DBNull.Value)
				comboBox1.SelectedIndex = 0;
			else
				comboBox1.SelectedIndex = Convert.ToByte(drZak["cerpani_dodatku"]);

			// Unlike the surrounding fields, these two columns are not checked for DBNull, and
			// Convert.ToInt32 throws if either is null. The value must also fit the range of its
			// NumericUpDown.
			this.numericUpDownMnozstviProCerpani.Value = Convert.ToInt32(drZak["pocet_des_mnoz_pr_cerp"]);
			this.numericUpDownOCProCerpani.Value = Convert.ToInt32(drZak["pocet_des_celk_oc_pr_cerp"]);

            // A missing due period defaults to 15.
            if (drVar["splatnost"] != DBNull.Value)
                aitbSplatnost.IntValue = Convert.ToInt32(drVar["splatnost"]);
            else
                aitbSplatnost.IntValue = 15;

            if (drVar["typ_setrideni_cerpani"] != DBNull.Value)
                cbPorCis.Checked = Convert.ToBoolean(drVar["typ_setrideni_cerpani"]);


            chBStornoZP.Enabled = true;
            // DBNull counts as false.
            chBStornoZP.Checked = drVar["rozlisovat_stornoZP"] != DBNull.Value && (bool)drVar["rozlisovat_stornoZP"];


            cbTypObdobiCerpani.Enabled = true;
			// Here the stored value is matched through SelectedValue, not used as an index. DBNull
			// clears the selection.
			if (drZak["typ_obdobi_cerpani"] != DBNull.Value)
				this.cbTypObdobiCerpani.SelectedValue = Convert.ToInt32(drZak["typ_obdobi_cerpani"]);
			else
				this.cbTypObdobiCerpani.SelectedIndex = -1;
			// StaryTypObdobiCerpani captures the index that results after loading, so -1 is stored
			// when nothing is selected.
			StaryTypObdobiCerpani = this.cbTypObdobiCerpani.SelectedIndex;

			// A missing closing step defaults to list index 2.
			if (drZak["typ_krok_uzaverky"] != DBNull.Value)
				this.cbKrokUzaverky.SelectedValue = Convert.ToInt32(drZak["typ_krok_uzaverky"]);
			else
				this.cbKrokUzaverky.SelectedIndex = 2;
			// A missing day count defaults to 1. The count can be edited only when the closing
			// step at index 0 is selected.
			this.numericUpDownPocetDniUzaverky.Value = drZak["pocet_dni_uzaverky"] == DBNull.Value ? 1 : Convert.ToInt32(drZak["pocet_dni_uzaverky"]);
            numericUpDownPocetDniUzaverky.Enabled = cbKrokUzaverky.SelectedIndex == 0;


            if (drZak["hodnota_smlouvy"] is decimal)
                c1TxtHodnotaSmlouvy.Value = Convert.ToDecimal(drZak["hodnota_smlouvy"]);
            else
                c1TxtHodnotaSmlouvy.Value = 0;

            if (drZak["projekt"] != DBNull.Value)
                aspeDescriptionDDP1.Text = ((string)drZak["projekt"]).ToString().TrimEnd();
            else
                aspeDescriptionDDP1.Text = "";

            if (drZak["spravce_fa_torlador"] != DBNull.Value)
                tbSpravceFA.Text = ((string)drZak["spravce_fa_torlador"]).ToString().TrimEnd();
            else
                tbSpravceFA.Text = "";

            if (drVar["MS2014"] != DBNull.Value)
                tbMS2014.Text = ((string)drVar["MS2014"]).ToString().TrimEnd();
            else
                tbMS2014.Text = "";

            if (drVar["Fa_subd_v_OC"] != DBNull.Value)
                chkFaSubdOC.Checked = (bool)drVar["Fa_subd_v_OC"];
            else
                chkFaSubdOC.Checked = false;

            // The server query runs only when a variant object exists; because of the
            // short-circuit, a null variant gives false without calling it.
            bool existujiZP = hlavni._var != null && GlobalObj.modulAspeI.ZjistiZdaExistujiZPPodVariantou(hlavni._var.KodVety);
            if (existujiZP)
            {
                // Once ZP documents exist under the variant, the settings that govern how drawing
                // is split are frozen. The else branch re-enables three of these controls but not
                // cbKrokUzaverky.
                comboBox1.Enabled = false;
                cbTypObdobiCerpani.Enabled = false;
                cbKrokUzaverky.Enabled = false;
                dropDownPanel2.Enabled = false;

            }
            else
            {
                comboBox1.Enabled = true;
                cbTypObdobiCerpani.Enabled = true;
                dropDownPanel2.Enabled = true;
            }
            // This check runs after the enable/disable block above, so it can disable comboBox1
            // even when that block has just enabled it.
            if (chBZapocitatelnePolozky.Checked || (hlavni._var != null && GlobalObj.modulAspeI.ZjistiZdaExistujeRealizovanaVarZapocitatelna(hlavni._var.KodVety)))
            {
                comboBox1.Enabled = false;
            }
            // Because && binds tighter than ||, the checkbox is locked either when the variant is
            // accepted with index 0 and ZP documents exist, or when the user lacks the
            // ZAK_ROZP_UZNAT_edit role.
            if (hlavni._var != null && hlavni._var.TypStav == Zakazky_VAR_typ_stav.Uznana && comboBox1.SelectedIndex == 0 && existujiZP || !(SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_UZNAT_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
            {
                chBZapocitatelnePolozky.Enabled = false;
            }
            // VratVlastnost must return a boxed byte for this cast. For an accepted variant with
            // typ_hgm 1, the period type and the closing step are locked.
            if(hlavni._var != null && (byte)hlavni._var.VratVlastnost("typ_hgm") == 1 && hlavni._var.TypStav == Zakazky_VAR_typ_stav.Uznana)
            {
                cbTypObdobiCerpani.Enabled = false;
                cbKrokUzaverky.Enabled = false;
            }

            if (drVar["isprofin"] != DBNull.Value)
            {
                tbIsprofin.txtBox.Text = ((string)drVar["isprofin"]).ToString().TrimEnd();
            }
            else
            {
                tbIsprofin.txtBox.Text = "";
            }

            if (drVar["ks"] != DBNull.Value)
            {
                aspeTextBox1.txtBox.Text = drVar["ks"].ToString();
            }
            else
            {
                aspeTextBox1.Text = "";
            }

            if (drVar["kontrolni_cislo"] != DBNull.Value)
            {
                txt_kontrolni_cislo.txtBox.Text = ((string)drVar["kontrolni_cislo"]).ToString().TrimEnd();
            }
            else
            {
                txt_kontrolni_cislo.txtBox.Text = "";
            }
            // The state comes from the server for hlavni._iKodVarianty and is not read from the
            // loaded rows.
            if (SdileneObjekty.ModulASPESpravce.sledovatStavZP(hlavni._iKodVarianty) == true)
            {
                chbSledovatStavZP.Checked = true;
            }
            else
            {
                chbSledovatStavZP.Checked = false;
            }
            if (drVar["sleva_bez_valor"] != DBNull.Value)
                chBVypocetSlevyBezValor.Checked = Convert.ToBoolean(drVar["sleva_bez_valor"]);
            else
                chBVypocetSlevyBezValor.Checked = false;
            if (drVar["fa_prohlaseni"] != DBNull.Value)
                tBProhlaseniFA.txtBox.Text = drVar["fa_prohlaseni"].ToString().Trim();
            else
                tBProhlaseniFA.txtBox.Text = string.Empty;
            if (drVar["zp_prohlaseni"] != DBNull.Value)
                tBProhlaseniZP.txtBox.Text = drVar["zp_prohlaseni"].ToString().Trim();
            else
                tBProhlaseniZP.txtBox.Text = string.Empty;

            // The period combo is usable only with period-based valorization, matching the radio
            // button chosen above.
            if (rbValorZP.Checked)
                cbTypValorizace.Enabled = false;
            else
                cbTypValorizace.Enabled = true;

            if (drVar["nazev_dle_SOD"] != DBNull.Value)
                DDDPNazevStavbyDleSOD.Text = ((string)drVar["nazev_dle_SOD"]).ToString().Trim();
            else
                DDDPNazevStavbyDleSOD.Text = "";

            // This reads the same row as drVar through the full path. DBNull is passed on as
            // DBNull.Value, which clears the lookup.
            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_zeme"] != DBNull.Value)
                ucAutoLookZeme.likeTextBox.KodX = hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_zeme"];
            else
                ucAutoLookZeme.likeTextBox.KodX = DBNull.Value;

            vysl = drVar["zaokrouhlit_docerpane"];
            if (vysl != DBNull.Value)
            {
                chbZaokrDocerpano.Checked = Convert.ToBoolean(vysl);
            }
            else
            {
                chbZaokrDocerpano.Checked = false;
            }

            vysl = drVar["uzavirat_cerpani"];

            // The Enabled state set here is overridden a few lines below. The checkbox stays
            // editable only while dat_uzaverky_fa is DBNull.
            ChBUzaviraniOBD.Enabled = true;
            if (vysl != DBNull.Value)
            {
                ChBUzaviraniOBD.Checked = Convert.ToBoolean(vysl);
            }
            else
            {
                ChBUzaviraniOBD.Checked = false;
            }

            if (drVar["dat_uzaverky_fa"] == DBNull.Value)
                ChBUzaviraniOBD.Enabled = true;
            else
                ChBUzaviraniOBD.Enabled = false;

            // For both over-drawing permissions, a missing value means allowed (checked), not the
            // false default that most flags here use.
            if (drVar["povolit_precerpani_fakt"] == DBNull.Value)
                chBPrecerpaniFakt.Checked = true;
            else
                chBPrecerpaniFakt.Checked = (bool)drVar["povolit_precerpani_fakt"];

            if (drVar["povolit_precerpani_prov"] == DBNull.Value)
                chBPrecerpaniProv.Checked = true;
            else
                chBPrecerpaniProv.Checked = (bool)drVar["povolit_precerpani_prov"];

            //Sdruzeni
            chBSdruzeni.Checked = Convert.ToBoolean(drZak["sdruzeni"]);

            if (RoleFirmy.TypFirmy() == TYP_FIRMY.SPOLUPRACE)
            {
                chBSdruzeni.Text = "Stavba je ve sdružení";
            }
            else
            {
                chBSdruzeni.Text = "Stavba je ve sdružení";
            }

            NastavFormSdruzeni();

            // Each grid is hidden while its DataView is assigned and set up, and both are shown
            // again near the end of the method.
            DV = new DataView(hlavni.dsUdaje.Tables[7]);
            fgClenySdruzeni.Visible = false;
            fgClenySdruzeni.DataSource = DV;

            // The member grid layout and the ZP and FA prefixes load only when the association box
            // is checked. Otherwise the prefix boxes keep whatever VycistiForm left.
            if (chBSdruzeni.Checked)
            {
                NastavGrid();
                atbZPPrefix.txtBox.Text = drVar["ZP_sdruzeni_prefix"].ToString();
                atbFAPrefix.txtBox.Text = drVar["FA_sdruzeni_prefix"].ToString();
            }

            DVBankSpoj = new DataView(hlavni.dsUdaje.Tables[8]);
            fgBankSpojInvestor.Visible = false;
            fgBankSpojInvestor.DataSource = DVBankSpoj;

            NastavGridBankSpoj();

            // When this call returns true, the association flag is locked, and the two buttons
            // stay usable only for a contract that is not an association. When it returns false,
            // all three controls are enabled.
            if(hlavni._zak.MaHlavniVariantaZpneboFA())
            {
                if (chBSdruzeni.Checked)
                {
                    button1.Enabled = false;
                    btnDelete.Enabled = false;
                }
                else
                {
                    button1.Enabled = true;
                    btnDelete.Enabled = true;
                }
                chBSdruzeni.Enabled = false;
            }
            else
            {
                button1.Enabled = true;
                btnDelete.Enabled = true;
                chBSdruzeni.Enabled = true;
            }
            fgClenySdruzeni.Visible = true;
            fgBankSpojInvestor.Visible = true;

            // Rights run last because the blocks above set Enabled = true on several controls, and
            // applying rights earlier would let those assignments undo the lock.
            aplikujPrava();
            NacitamData = false;
		}
        /// <summary>
        /// nastavi prava na ovladaci prvky parametru
        /// </summary>
        private void aplikujPrava()
        {
            bool state; 

            // The role check uses the rezim entry from the application settings. Parametry1 and
            // Parametry2 depend on ZAK_PAR_CERP, and Parametry3 depends on ZAK_PAR_FAKT.
            state = (SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_PAR_CERP", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);

            // setPrava is called only when the role is missing, so this method can lock controls
            // but never unlocks them.
            if (!state)
            {
                setPrava(this.Parametry1, state);
                setPrava(this.Parametry2, state);
            }

            state = (SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_PAR_FAKT", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);

            if (!state)
            {
                setPrava(this.Parametry3, state);
            }
        }

        private void setPrava(Control ctrl, bool state)
        {
            // Only direct children are visited here; nested content is reached through the
            // recursion for Panel and GroupBox.
            foreach (Control c in ctrl.Controls)
            {
                // The switch matches the exact runtime type name, so a subclass with its own name
                // falls through and is left untouched, and so do its children. Text-like controls
                // become read-only, while the other listed controls are disabled.
                switch (c.GetType().Name)
                {
                    case "TextBox":     ((TextBox)c).ReadOnly = !state;                             break;
                    case "C1ExTextBox": ((AspeClient.SdileneCtrls.C1Ex.C1ExTextBox)c).ReadOnly = !state;               break;
                    case "C1DateEdit":  ((C1.Win.C1Input.C1DateEdit)c).ReadOnly = !state;           break;
                    case "ucAutoLookUpTextBox": ((ucAutoLookUpTextBox)c).ReadOnly = !state;         break;
                    case "CheckBox":    ((CheckBox)c).Enabled = state;                              break;
                    case "RadioButton": ((RadioButton)c).Enabled = state;                           break;
                    case "Button":      ((Button)c).Enabled = state;                                break;
                    case "ASPEdbCombo": ((ASPEdbCombo)c).Enabled = state;                           break;
                    case "ComboBox":    ((ComboBox)c).Enabled = state;                              break;
                    case "NumericUpDown": ((NumericUpDown)c).Enabled = state;                       break;
                    case "Panel":       setPrava(c, state);                                         break;
                    case "GroupBox":    setPrava(c, state);                                         break;
                }
            }

        }
	}
}
