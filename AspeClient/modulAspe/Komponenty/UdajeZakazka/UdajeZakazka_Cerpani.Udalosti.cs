/*
 * Handles UI events for the contract drawing control: it sets up the grid of association members
 * and reacts to edits of its text boxes, combos, check boxes and radio buttons. Most handlers end
 * in hlavni.AktivujJeZmena(true) or hlavni.AktivujJeZmenaVar(true), and most first return while
 * NacitamData is set, so values assigned during loading do not count as user edits. Several
 * handlers refuse a choice by reverting the control, raising NacitamData or a private flag around
 * the assignment so the handler that runs again returns early. Text-box events reach these
 * handlers only after registrujChangeTextBoxu has subscribed them. The counted-items check box
 * also deletes stored data through SdileneObjekty.ModulASPESpravce.
 */
using System;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeServer;
using AspeServer.Interface;
using System.Data;
using AspeClient.modulAspe.Properties;
using AspeShared;
using C1.Win.C1FlexGrid;
using AspeClient.SdileneCtrls.C1Ex;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka {
    // Cerpaní hlavních smluv
    public partial class UdajeZakazka_Cerpani : AspeBaseControl
    {
        #region Nastaveni gridu se sdruzenimi
        /// <summary>
        /// Metoda naformatuje Grid se sdružením, skryje, zobrazi a zmeni popisky sloupcu
        /// a priradi comba k danym sloupcum
        /// </summary>
        private void NastavGrid() {
            // Builds the drop-down list for the "combo" column as pipe-separated positions
            // 1..DV.Count, for example DV.Count = 3 gives "1|2|3". With DV.Count = 0 the loop
            // never runs and Combo stays empty, so the column gets an empty list.
            Combo = string.Empty;
            for (int i = 1; i <= DV.Count; i++) {
                Combo = Combo == string.Empty ? i.ToString() : Combo + '|' + i.ToString();
            }
            // Column 0 and the key columns are hidden, but they stay in the grid so their values
            // remain available to code that reads the rows.
            this.fgClenySdruzeni.AllowDragging = AllowDraggingEnum.None;
            fgClenySdruzeni.Cols[0].Visible = false;
            fgClenySdruzeni.Cols["kod"].Visible = false;
            fgClenySdruzeni.Cols["k_partner"].Visible = false;
            fgClenySdruzeni.Cols["k_zakazka"].Visible = false;

            fgClenySdruzeni.Cols["ico"].Width = 100;
            fgClenySdruzeni.Cols["ico"].Caption = "IČO";
            // In C1FlexGrid a ComboList of "..." shows an ellipsis button in the cell instead of a
            // drop-down list. CellButtonImage on the next line is a grid-wide setting, so it
            // applies to every such button.
            fgClenySdruzeni.Cols["ico"].ComboList = "...";
            fgClenySdruzeni.CellButtonImage = Resources.VELNEVIO_ICO;
            fgClenySdruzeni.Cols["ico"].AllowEditing = true;
            fgClenySdruzeni.Cols["lidr"].AllowEditing = false;
            fgClenySdruzeni.Cols["lidr"].Caption = "Vedoucí sdružení";
            fgClenySdruzeni.Cols["lidr"].Width = 95;
            fgClenySdruzeni.Cols["poradi"].AllowSorting = true;
            fgClenySdruzeni.Cols["poradi"].AllowEditing = false;
            fgClenySdruzeni.Cols["poradi"].Width = 40;
            // Takes the list built at the top of the method. The list therefore reflects DV.Count
            // only at the time NastavGrid runs, and it has to be rebuilt if the row count changes.
            fgClenySdruzeni.Cols["combo"].ComboList = Combo;
            fgClenySdruzeni.Cols["combo"].Width = 18;
            fgClenySdruzeni.Cols["combo"].AllowResizing = false;
            fgClenySdruzeni.Cols["combo"].AllowSorting = false;
            fgClenySdruzeni.Cols["combo"].Caption = "";
            fgClenySdruzeni.Cols["combo"].AllowDragging = false;
            fgClenySdruzeni.Cols["poradi"].Caption = "Pořadí";
            fgClenySdruzeni.Cols["znacka"].Width = 100;
            fgClenySdruzeni.Cols["znacka"].Caption = "Značka";
            fgClenySdruzeni.Cols["znacka"].AllowEditing = false;
            fgClenySdruzeni.Cols["nazev"].Width = 200;
            fgClenySdruzeni.Cols["nazev"].Caption = "Název";
            fgClenySdruzeni.Cols["nazev"].AllowEditing = false;
            fgClenySdruzeni.Cols["procento"].Visible = true;
            fgClenySdruzeni.Cols["procento"].Width = 100;
            fgClenySdruzeni.Cols["procento"].Caption = "Procento";
            fgClenySdruzeni.Cols["razitko"].Visible = false;
            fgClenySdruzeni.Cols["muzu_editovat"].Visible = false;
            fgClenySdruzeni.Cols["muzu_menit_poradi"].Visible = false;
            fgClenySdruzeni.Cols["muzu_menit_procento"].Visible = false;
        }
        #endregion

        #region obsluha zobrazovaní a volání různých událostí

        private void textBoxZaZhotovitele_TextChanged(object sender, EventArgs e)
        {
            // Unlike TextBox_TextChanged, this handler neither checks NacitamData nor tests hlavni
            // for null. registrujChangeTextBoxu also attaches TextBox_TextChanged to this box's
            // inner txtBox.
            hlavni.AktivujJeZmena(true);         
        }

        private void numericUpDownOCProCerpani_TextChanged(object sender, EventArgs e)
        {
            // Returns during loading, so the clamp and the change flag below apply only to edits
            // made after the data has loaded.
            if (NacitamData)
                return;

            // Caps the value at the count returned by the budget component. For example, if
            // VratPocetMistOCRozpocet returns 2 and the user enters 4, the value is set back to 2
            // before the change is flagged.
            if (numericUpDownOCProCerpani.Value > hlavni.udajeZakazka_Parametry1.udajeZakazka_Rozpocet1.VratPocetMistOCRozpocet())
            {
                numericUpDownOCProCerpani.Value = hlavni.udajeZakazka_Parametry1.udajeZakazka_Rozpocet1.VratPocetMistOCRozpocet();
            }

            hlavni.AktivujJeZmena(true);
        }

        private void comboBoxVypocetPozastavky_SelectedIndexChanged(object sender, EventArgs e)
        {
            hlavni.AktivujJeZmena(true); 
        }

        private void cbPorCis_CheckedChanged(object sender, EventArgs e)
        {
            // Calls the variant-level AktivujJeZmenaVar, not AktivujJeZmena as the neighbouring
            // handlers do.
            hlavni.AktivujJeZmenaVar(true);            
        }

        private void chBDodatky_CheckedChanged(object sender, EventArgs e)
        {            
            hlavni.AktivujJeZmena(true);
        }

        private void cbTypObdobi_SelectedIndexChanged(object sender, EventArgs e)
        {
            hlavni.AktivujJeZmena(true);
        }

        private void comboBox1_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Because && binds tighter than ||, the condition reads (Vysouteze state and index 0
            // and ZP exist under the variant) or (current role lacks ZAK_ROZP_UZNAT_edit in the
            // configured "rezim"). Either part disables chBZapocitatelnePolozky. For example, a
            // user without that role always gets a disabled box, whatever the index.
            if (hlavni._var.TypStav == Zakazky_VAR_typ_stav.Vysouteze && comboBox1.SelectedIndex == 0 && GlobalObj.modulAspeI.ZjistiZdaExistujiZPPodVariantou(hlavni._var.KodVety) ||
                !(SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_UZNAT_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
            {
                chBZapocitatelnePolozky.Enabled = false;
            }
            else
            {
                chBZapocitatelnePolozky.Enabled = true;
            }
            hlavni.AktivujJeZmena(true);
        }

        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            // The combo shows the selected item's text. Nothing is done if no item is selected
            // when the text changes.
            if (comboBox1.SelectedItem == null)
                return;
            comboBox1.Text = comboBox1.SelectedItem.ToString();
        }

        private void ucAutoLookUpTextBox_Partneri_OnKodXChanged(object zdroj) {
            hlavni.AktivujJeZmena(true);
        }

        #region Comboboxy pro OddilCerpaniAktivity

        private void NaplnComboTypValorizace() {
            // Loads the allowed values of r_zakazky.typ_obdobi_valorizace as a DataTable and
            // passes it to FillCombo. The two methods that follow do the same for the
            // drawing-period and closing-step columns.
            DataTable dTabHodnot = SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky", "typ_obdobi_valorizace");
            this.cbTypValorizace.FillCombo(dTabHodnot);
        }

        private void NaplnComboTypCerpaniobdobi() {

            DataTable dTabHodnot = SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky", "typ_obdobi_cerpani");
            cbTypObdobiCerpani.FillCombo(dTabHodnot);
        }

        private void NaplnComboKrokUzaverky() {

            DataTable dTabHodnot = SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky", "typ_krok_uzaverky");
            cbKrokUzaverky.FillCombo(dTabHodnot);
        }

        #endregion

        private void cbTypValorizace_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The null test lets this handler run safely before hlavni has been assigned.
            if (hlavni != null)
                hlavni.AktivujJeZmena(true);

        }

        private void cbTypObdobiCerpani_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (NacitamData)
                return;

            // Refuses index 2 while ChBUzaviraniOBD is checked and restores the last accepted
            // index. NacitamData is raised around the assignment, so the SelectedIndexChanged
            // raised by it returns at the guard above, and nothing is flagged. For example, with a
            // previous index of 0, picking 2 sets the combo back to 0.
            if (ChBUzaviraniOBD.Checked == true && cbTypObdobiCerpani.SelectedIndex == 2)
            {//Nelze mít na zakázce ukončeno automatické uzavírání FA a období cerpání bez rozpadu
                NacitamData = true;
                cbTypObdobiCerpani.SelectedIndex = StaryTypObdobiCerpani;
                NacitamData = false;
                return;
            }

            // Stores the accepted index so that a later refused choice has a value to revert to.
            // Loading-time changes return before this line, so they do not update it.
            StaryTypObdobiCerpani = cbTypObdobiCerpani.SelectedIndex;
            if (hlavni != null)
                hlavni.AktivujJeZmena(true);

        }

        private void registrujChangeTextBoxu()
        {
            // TextBox_TextChanged feeds AktivujJeZmena and TextBox_TextChangedVar feeds
            // AktivujJeZmenaVar, so the handler a box is attached to decides which change call it
            // triggers. Each call of this method adds another subscription, so a second call would
            // make every handler run twice per edit.
            this.textBoxZaZhotovitele.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.textBoxFunkceZaZhotovitele.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

            this.textBoxZaObjednatele.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.textBoxFunkceZaObjednatele.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

            this.textBoxKde.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.textBoxOkres.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

            this.textBoxMistoStavby.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

            this.textBoxSmlouva.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.c1TxtHodnotaSmlouvy.ValueChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.textBoxSmlObjedn.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

            this.textBoxPolCerpZaZhotovitele.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.textBoxPolCerpFunkceZaZhotovitele.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

            this.textBoxPolCerpZaObjednatele.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.textBoxPolCerpFunkceZaObjednatele.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

            this.tbPopisFunkce.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbJmeno.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbFunkce.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

            this.c1TextBoxProcentoPozastavka.ValueChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.c1TextBox_ValorizaceProcento.ValueChanged += new System.EventHandler(this.TextBox_TextChanged);

            this.c1tbSleva.ValueChanged += new System.EventHandler(this.TextBox_TextChangedVar);
            this.tbIsprofin.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChangedVar);
            this.tbSpravceFA.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChangedVar);
            this.tbMS2014.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChangedVar);
            this.txt_kontrolni_cislo.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChangedVar);
            this.tBProhlaseniZP.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChangedVar);
            this.tBProhlaseniFA.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChangedVar);
            this.aspeTextBox1.txtBox.TextChanged += new System.EventHandler(this.TextBox_TextChangedVar);

            DDDPNazevStavbyDleSOD.txtBox.TextChanged += new System.EventHandler(this.DDDPNazevStavbyDleSOD_TextChanged);
            // TxtBox_TextChangedProjekt has no NacitamData check, so text set into this box during
            // loading also calls AktivujJeZmena.
            aspeDescriptionDDP1.txtBox.TextChanged += this.TxtBox_TextChangedProjekt;
        }

        private void TxtBox_TextChangedProjekt(object sender, EventArgs e)
        {
            if (hlavni != null)
                hlavni.AktivujJeZmena(true);
        }

        /// <summary>
        /// Shared handler for the boxes registered in registrujChangeTextBoxu; it ignores changes
        /// while NacitamData is set.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (NacitamData)
                return;
            if (hlavni != null)
                hlavni.AktivujJeZmena(true);
        }

        /// <summary>
        /// Variant-level counterpart of TextBox_TextChanged, used by the boxes subscribed to
        /// TextBox_TextChangedVar.
        /// </summary>
        private void TextBox_TextChangedVar(object sender, EventArgs e)
        {
            if (NacitamData)
                return;
            if (hlavni != null)
                hlavni.AktivujJeZmenaVar(true);
        }

        private void comboBoxVypocetPozastavky_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (NacitamData)
                return;

            if (hlavni != null)
                hlavni.AktivujJeZmena(true);
        }

        private void cbTypValorizace_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (NacitamData)
                return;

            if (hlavni != null)
            {
                hlavni.AktivujJeZmena(true);
                // Besides the general change call, valorisation-type edits also call
                // AktivujJeZmenatypuValorizaci; both radio-button handlers below do the same.
                hlavni.AktivujJeZmenatypuValorizaci(true);
            }

        }

        private void c1dateDatumSmlouvy_ValueChanged(object sender, EventArgs e)
        {
            if (NacitamData)
                return;
            if (hlavni != null)
                hlavni.AktivujJeZmena(true);
        }

        private void c1DateDatumSmlouvyObj_ValueChanged(object sender, EventArgs e)
        {
            if (NacitamData)
                return;
            if (hlavni != null)
                hlavni.AktivujJeZmena(true);
        }


        //Parametry1 Cerpani
        private void Parametry1_Click(object sender, EventArgs e)
        {
            tableLayoutPanel1.Focus();
        }

        private void rbValorZP_CheckedChanged(object sender, EventArgs e)
        {
            // The enabled state of cbTypValorizace is set before the NacitamData check, so it
            // follows rbValorZP during loading as well. Only the change calls are skipped while
            // loading.
            if (rbValorZP.Checked)
            {
                cbTypValorizace.Enabled = false;
            }
            else
            {
                cbTypValorizace.Enabled = true;
            }
            if (NacitamData)
                return;

            if (hlavni != null)
            {
                hlavni.AktivujJeZmena(true);
                hlavni.AktivujJeZmenatypuValorizaci(true);
            }
        }

        private void rbValorOBDOBI_CheckedChanged(object sender, EventArgs e)
        {
            // Flags changes only. The enabled state of cbTypValorizace is driven by
            // rbValorZP_CheckedChanged alone.
            if (NacitamData)
                return;

            if (hlavni != null)
            {
                hlavni.AktivujJeZmena(true);
                hlavni.AktivujJeZmenatypuValorizaci(true);
            }

        }

        private void chBZapocitatelnePolozky_CheckedChanged(object sender, EventArgs e)
        {
            //pokud je zaskrtnuty chb zapocitatelne neprovadet nedoslo ke stisku checkboxu od uzivatele            
            if (chbZapocitatelneNeprovadet == true)
            {
                // When chbZapocitatelneNeprovadet is set, this call comes from a programmatic
                // re-check, and none of the logic below runs. The change is flagged only if
                // bezAktivujJeZmena is clear. Both flags are reset here, so one guarded assignment
                // is swallowed at most once.
                if (hlavni != null && !bezAktivujJeZmena)
                    hlavni.AktivujJeZmenaVar(true);

                bezAktivujJeZmena = false;
                chbZapocitatelneNeprovadet = false;
                return;
            }
            //pokud je zaskrtly checkbox zapocitatelnosti
            if (chBZapocitatelnePolozky.Checked == true)
            {//pokud je zakrtly chb zapocitatelnosti zkontrolujeme stav vyberoveho combo a nastavime ho na check projektu na stavbe
                // When the box is checked, comboBox1 is forced to index 1 with an information
                // message and then locked. Assigning SelectedIndex raises
                // comboBox1_SelectedIndexChanged_1, which recomputes this box's Enabled state and
                // calls AktivujJeZmena.
                if (comboBox1.SelectedIndex != 1)
                {
                    MessageBox.Show(StringResource.GetString("strUznatelnostCheckNaStavbe"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    comboBox1.SelectedIndex = 1;
                }
                // The two deletions that follow run immediately when the box is checked, without
                // any confirmation. They pass 1 as the second argument of SmazZapocitatelne, where
                // the unchecking path passes 0. This happens only when hlavni is not null.
                comboBox1.Enabled = false;
                //pokud nedoslo k razeni stavu variant co nastane:
                if (hlavni != null)
                {
                    //odstraneni starych zapocitatelnosti:
                    SdileneObjekty.ModulASPESpravce.SmazZapocitatelne(hlavni._iKodVarianty, 1);
                    //odstraneni sestavrajicich podsestav:
                    SdileneObjekty.ModulASPESpravce.SmazVsechnyAktivityNaPolozkach(hlavni._iKodVarianty);
                    //aktivujeme zmenu
                    hlavni.AktivujJeZmenaVar(true);
                }
            }
            else//pokud je checkbox odskrtnuty potvrdime upozorneni, ze se jedna o vratne kroky, ktere lze udelat pouze pred realizaci
            {
                if (hlavni != null)
                {
                    // msRes stays None when the stored cerp_zapocitatelne is not true. In that
                    // case no question is shown and the deletions at the end proceed.
                    DialogResult msRes = DialogResult.None;
                    //zjistene typu stavu var
                    int typStavVar = 0;
                    // Reads typ_stav from the first row of r_zakazky_var, so that table needs at
                    // least one row. If the text does not parse, typStavVar stays 0.
                    int.TryParse(hlavni._dsUdajeVar.Tables["r_zakazky_var"].Rows[0]["typ_stav"].ToString(), out typStavVar);

                    //zjistime zda jde o financovani CEF
                    object zafVar = hlavni._var.VratVlastnost("financovani_cef");
                    // The financovani_cef value counts as true only if the stored value parses as
                    // a boolean true; a missing value or one that does not parse gives false.
                    bool zafBool = false;
                    if (zafVar != null)
                    {
                        Boolean.TryParse(zafVar.ToString(), out zafBool);
                    }


                    //-----------------------------------------------
                    //varianta je v prubehu vysoutezi
                    if (typStavVar != (int)Zakazky_VAR_typ_stav.Vysouteze)
                    {
                        // This branch runs for any typ_stav other than Vysouteze, including the 0
                        // left by a failed parse. Only here is comboBox1 re-enabled before the
                        // question is asked.
                        comboBox1.Enabled = true;
                        //pokud byl zakrtnuty zaksoktne chb Odstanim to pokud byla zmena
                        if (hlavni._dsUdajeVar.Tables["r_zakazky_var"].Rows[0]["cerp_zapocitatelne"] is bool && Convert.ToBoolean(hlavni._dsUdajeVar.Tables["r_zakazky_var"].Rows[0]["cerp_zapocitatelne"]) == true)
                        {
                            msRes = DialogResult.None;
                            // The question depends on two things. With CEF financing, it depends
                            // on whether activities already exist on the variant's items, which
                            // gives one of two texts. Without CEF financing, a third text is used.
                            if (zafBool)
                            {
                                if (SdileneObjekty.ModulASPESpravce.existujiAktivityNaPolozkachVar(hlavni._iKodVarianty))
                                    msRes = MessageBox.Show(StringResource.GetString("strOdstraneniZapocitatelnostiAktivitaMozneHistorie"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                else
                                    msRes = MessageBox.Show(StringResource.GetString("strOdstraneniZapocitatelnostiAktivitaMozne"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            }
                            else
                            {
                                msRes = MessageBox.Show(StringResource.GetString("strOdstraneniZapocitatelnostiMozne"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            }
                        }
                    }
                    //varianta je Realizaci
                    else
                    {
                        //pokud byl zaskrtnuty znaci to, ze je tato varaintu zapocitatelna co nastane:
                        if (hlavni._dsUdajeVar.Tables["r_zakazky_var"].Rows[0]["cerp_zapocitatelne"] is bool && Convert.ToBoolean(hlavni._dsUdajeVar.Tables["r_zakazky_var"].Rows[0]["cerp_zapocitatelne"]) == true)
                        {
                            // In the Vysouteze state the same three-way choice is made with the
                            // realisation texts, and comboBox1 is left as it is.
                            msRes = DialogResult.None;
                            if (zafBool)
                            {
                                if (SdileneObjekty.ModulASPESpravce.existujiAktivityNaPolozkachVar(hlavni._iKodVarianty))
                                    msRes = MessageBox.Show(StringResource.GetString("strOdstraneniZapocitatelnostiAktivitaRealizaceHistorie"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                else
                                    msRes = MessageBox.Show(StringResource.GetString("strOdstraneniZapocitatelnostiAktivitaRealizace"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            }
                            else
                            {
                                msRes = MessageBox.Show(StringResource.GetString("strOdstraneniZapocitatelnostiRealizace"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            }
                        }
                    }

                    // Answering No re-checks the box with both guard flags raised, so the
                    // re-entrant call returns at the top without deleting or flagging anything.
                    // Only No reverts; Yes or no question at all continues to the deletions.
                    if (msRes == DialogResult.No)
                    {
                        chbZapocitatelneNeprovadet = true;
                        bezAktivujJeZmena = true;
                        comboBox1.Enabled = false;
                        chBZapocitatelnePolozky.Checked = true;
                        chbZapocitatelneNeprovadet = false;
                        bezAktivujJeZmena = false;
                        return;
                    }

                    //pokud byl variat bez comba protoze bud byla zapocitatelna nebo se vazilo
                    if (comboBox1.Enabled == false)
                    {
                        //pokud jiz na zakazce nejsou zadne jine varianty pouzivajici ZP, odstranuji se ZP variant
                        if (!GlobalObj.modulAspeI.ZjistiZdaExistujiZPPodVariantou(hlavni._var.KodVety))
                            comboBox1.Enabled = true;
                    }

                    // Before this line, comboBox1 is re-enabled only if it was disabled and
                    // ZjistiZdaExistujiZPPodVariantou finds no ZP under the contract. The
                    // deletions then run with 0 as the argument, and the variant change is
                    // flagged.
                    SdileneObjekty.ModulASPESpravce.SmazZapocitatelne(hlavni._iKodVarianty, 0);
                    //odstraneni sestavrajicich podsestav:
                    SdileneObjekty.ModulASPESpravce.SmazVsechnyAktivityNaPolozkach(hlavni._iKodVarianty);
                    hlavni.AktivujJeZmenaVar(true);
                }

            }
        }

        private void cbKrokUzaverky_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (NacitamData)
                return;
            if (hlavni != null)
                hlavni.AktivujJeZmena(true);

            // The days field is editable only for closing-step index 0. Because of the NacitamData
            // return above, this enabled state is not updated by index changes made during
            // loading.
            numericUpDownPocetDniUzaverky.Enabled = (cbKrokUzaverky.SelectedIndex == 0);
        }


        private void numericUpDownPocetDniUzaverky_ValueChanged(object sender, EventArgs e)
        {
            if (NacitamData)
                return;
            if (hlavni != null)
                hlavni.AktivujJeZmena(true);

        }

        private void chBStornoZP_CheckedChanged(object sender, EventArgs e)
        {
            if (NacitamData)
                return;
            if (hlavni != null)
                hlavni.AktivujJeZmenaVar(true);
        }

        private void chbSledovatStavZP_CheckedChanged(object sender, EventArgs e)
        {
            // Reads the sledovat_stav_ZP value stored on the variant; a missing value or one that
            // does not parse counts as false.
            object zafVar = hlavni._var.VratVlastnost("sledovat_stav_ZP");//zjistime jakou mela hodnotu variant
            bool zafBool = false;
            if (zafVar != null)
            {
                Boolean.TryParse(zafVar.ToString(), out zafBool);
            }

            if (hlavni != null)
            {
                //pokud jiz bylo zaskrtnuto sledovani stavu ZP a nyni jej chceme odskrtnout
                if (!chbSledovatStavZP.Checked)
                {
                    //pokud by doslo k pouze oddtasnuti stavu je to v poradku:
                    if (zafBool)
                    {
                        // Unchecking asks for confirmation only when tracking was stored as on.
                        // Yes flags the change and deletes the ZP state information. No re-checks
                        // the box with nebylaZmenaSledovatStavZP set. If tracking was stored as
                        // off, unchecking flags nothing.
                        if (MessageBox.Show(StringResource.GetString("strHlaskaZPSchvalProces"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            hlavni.AktivujJeZmenaVar(true);
                            SdileneObjekty.ModulASPESpravce.SmazInformaceOStavuZP(hlavni._iKodVarianty);
                        }
                        else
                        {
                            nebylaZmenaSledovatStavZP = true;
                            chbSledovatStavZP.Checked = true;
                        }
                    }
                }
                else
                {
                    // A re-check caused by answering No skips the change call. The flag is cleared
                    // here, so only that one re-entrant call is skipped.
                    if (!nebylaZmenaSledovatStavZP)
                        hlavni.AktivujJeZmenaVar(true);
                    nebylaZmenaSledovatStavZP = false;
                }
            }
        }

        private void chBVypocetSlevyBezValor_CheckedChanged(object sender, EventArgs e)
        {
            if (NacitamData)
                return;
            if (hlavni != null)
                hlavni.AktivujJeZmenaVar(true);
        }

        private void Parametry2_Click(object sender, EventArgs e)
        {
            tableLayoutPanel2.Focus();
        }

        private void Parametry3_Click(object sender, EventArgs e)
        {
            tableLayoutPanel3.Focus();
        }

        private void DDDPNazevStavbyDleSOD_TextChanged(object sender, EventArgs e)
        {
            if (NacitamData)
                return;
            if (hlavni != null)
                hlavni.AktivujJeZmenaVar(true);
        }

        private void ucAutoLookZeme_OnKodXChanged(object zdroj)
        {
            // Outside loading, every change of the selected country calls AktivujJeZmenaVar, shows
            // the strZemeDPHZpusobiPrepocetDPHnaZP message and sets BylaZmenaZeme. There is no
            // null check on hlavni here.
            if (!NacitamData)
            {
                hlavni.AktivujJeZmenaVar(true);
                MessageBox.Show(StringResource.GetString("strZemeDPHZpusobiPrepocetDPHnaZP"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                BylaZmenaZeme = true;
            }
        }

        private void chbZaokrDocerpano_CheckedChanged(object sender, EventArgs e)
        {
            if (NacitamData)
                return;
            if (hlavni != null)
                hlavni.AktivujJeZmenaVar(true);
        }

        private void ChBUzaviraniOBD_CheckedChanged(object sender, EventArgs e)
        {
            if (NacitamData)
                return;
            // This enforces the rule of cbTypObdobiCerpani_SelectedIndexChanged from the other
            // side: checking the box while the period type is index 2 shows a message and unchecks
            // it under NacitamData. There is no return afterwards, so the variant change is still
            // flagged even after the revert.
            if (ChBUzaviraniOBD.Checked == true && cbTypObdobiCerpani.SelectedIndex == 2)
            {//Nelze mít na zakázce ukončeno automatické uzavírání FA a období cerpání bez rozpadu
                MessageBox.Show(StringResource.GetString("strUzavFa"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                NacitamData = true;
                ChBUzaviraniOBD.Checked = false;
                NacitamData = false;
            }
            if (hlavni != null)
                hlavni.AktivujJeZmenaVar(true);
        }

        private void chBPrecerpani_CheckedChanged(object sender, EventArgs e)
        {
            if (NacitamData)
                return;

            // Reads chBPrecerpaniFakt rather than the sender. Clearing it is refused while
            // JeVariantaPrecerpanaFakt() is true: the box is re-checked under NacitamData so the
            // handler raised again returns early, and nothing is flagged.
            if (chBPrecerpaniFakt.Checked == false && hlavni._var.JeVariantaPrecerpanaFakt() == true)
            {//Pokud varianta stojícího majetek je už prečerpaná, nelze povolení prečerpání odškrtnou.
                MessageBox.Show(StringResource.GetString("strStPrecerp"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                NacitamData = true;
                chBPrecerpaniFakt.Checked = true;
                NacitamData = false;
                return;
            }

            if (hlavni != null)
                hlavni.AktivujJeZmenaVar(true);
        }

        private void chBPrecerpaniProv_CheckedChanged(object sender, EventArgs e)
        {
            if (NacitamData)
                return;

            // Same rule for chBPrecerpaniProv, checked against JeVariantaPrecerpanaProv().
            if (chBPrecerpaniProv.Checked == false && hlavni._var.JeVariantaPrecerpanaProv() == true)
            {//Pokud varianta stojícího majetek je už prečerpaná, nelze povolení prečerpání odškrtnou.
                MessageBox.Show(StringResource.GetString("strStPrecerp"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                NacitamData = true;
                chBPrecerpaniProv.Checked = true;
                NacitamData = false;
                return;
            }

            if (hlavni != null)
                hlavni.AktivujJeZmenaVar(true);
        }

        #endregion
    }
}
