/*
 * Handles edits on the contract, supplier and profit grids and on the cost and date fields of this
 * control. Each change is written into the dataset, mostly into row 0 of r_zakazky_dopln_udaje and
 * into r_zakazky_smluvni_vztahy. While the shared nacitani flag is set, most handlers only adjust
 * the screen and skip those writes. The handlers show or hide the extra fields used above
 * LIMITPODAKCE, keep the paired date pickers within each other's bounds, and mark empty mandatory
 * fields in red. checkSave then reads the same controls and rows to decide whether the version may
 * be saved, returning true or false without any message.
 */
#region using

using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using AspeClient.modulDMS;
using AspeShared;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using Aspose.Cells;
using Aspose.Cells.GridDesktop;
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;
using Crownwood.Magic.Menus;
using UtilityLibrary;
using System.Net.Mail;
using System.Drawing.Drawing2D;
using Aldemex.Dms.Shared;
using GemBox.Spreadsheet;

#endregion

namespace AspeClient.modulAspe.Komponenty
{
    public partial class ucVELNEVIO : AspeBaseControl
    {
        /// <summary>
        /// Metoda ke schválení kombo na typu smlouvy. 
        /// Pokud existuje výzisk na tuto smlouvu, tak se neprovede a pošle se Esc.
        /// </summary>
        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            // The grid row is one higher than the data row, so grid row 3 reads data row 2. The
            // range test skips grid positions that have no data row behind them.
            int i = c1FGRMS_SmluvniVztahy.Row - 1;
            // Only contracts whose typ_smlouvy is the integer 5 are guarded. The is Int32 test
            // also rejects DBNull, so the cast that follows cannot throw.
            if (i >= 0 && i < ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count &&
                ds.Tables["r_zakazky_smluvni_vztahy"].Rows[i]["typ_smlouvy"] is Int32 &&
                (int)ds.Tables["r_zakazky_smluvni_vztahy"].Rows[i]["typ_smlouvy"] == 5)
            {
                // Searches f_faktury_inv_vydane for issued profit invoices whose k_smlouva equals
                // this contract's kod. A single match is enough to block the type change. The
                // filter is built from an int, so no quoting is needed.
                if (ds.Tables["r_zakazky_smluvni_vztahy"].Rows[i]["kod"] is Int32 &&
                    ds.Tables["f_faktury_inv_vydane"].Select("k_smlouva = " + (int)ds.Tables["r_zakazky_smluvni_vztahy"].Rows[i]["kod"]).Length > 0)
                {
                    // The user gets an error box first, and only then is the dropdown cancelled.
                    MessageBox.Show("Na smlouvu je vystavený výzisk. Změna typu smlouvy není možná.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Escape is sent to the focused control, so the list that is opening closes
                    // without a new type being chosen.
                    SendKeys.Send("{esc}");
                }
            }
        }
        /// <summary>
        /// Metoda ke zmene hodnoty v c1FGRMS_SmluvniVztahy2.
        /// Zastavuje psani do editBoxu, pokud je ve stringu za cislem dvema hodnota delsi nez 2.
        /// </summary>
        private void c1FGRMS_SmluvniVztahy_Update(object sender, EventArgs e)
        {
            // When no editing box is set, the handler does nothing.
            if (editingBox != null)
            {
                if (editingBox.Text.Contains(",") || editingBox.Text.Contains("."))
                {
                    // The substring starts at the separator and includes it, so a length over 3
                    // means more than two digits follow it. For example "12,345" gives ",345" of
                    // length 4, which triggers trimming. When the text holds both a comma and a
                    // dot, only the comma's position is used.
                    if (editingBox.Text.Contains(",") ? editingBox.Text.Substring(editingBox.Text.IndexOf(',')).Length > 3 :
                        editingBox.Text.Substring(editingBox.Text.IndexOf('.')).Length > 3)
                    {
                        // Assigning Text moves the caret, so its position is saved first and put
                        // back afterwards.
                        int mySelectionStart = editingBox.SelectionStart;
                        // Drops the last character of the text, which is not always the character
                        // just typed.
                        editingBox.Text = (string)editingBox.Text.Substring(0, editingBox.Text.Length - 1);
                        editingBox.SelectionStart = mySelectionStart;
                    }
                }
            }
        }
        /// <summary>
        /// Zmena stavu comba v c1FGRMS_SmluvniVztahy2.
        /// </summary>
        private void combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (combo.SelectedIndex > 0)
            {
                // Marks that the contract relations are being edited directly.
                // c1FGRMS_SmluvniVztahy_LeaveCell also sets this flag.
                needitujiSmluvniVztahyPrimo = true;
            }

            if (combo != null && combo.SelectedIndex >= 0)
            {
                // Grid rows above 1 map to data row Row - 1 and are bounded by the table's row
                // count. Grid row 1 goes to data row 0 in the else branch. Row 0 or lower writes
                // nothing.
                if (c1FGRMS_SmluvniVztahy.Row > 1)
                {
                    int i = c1FGRMS_SmluvniVztahy.Row - 1;
                    if (i < ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count)
                    {
                        // The selected index is used as a row index into combo_typ_smlouvy. The
                        // combo items must therefore follow that table's row order, because that
                        // row's hodnota is what is stored as typ_smlouvy.
                        ds.Tables["r_zakazky_smluvni_vztahy"].Rows[i]["typ_smlouvy"] = ds.Tables["combo_typ_smlouvy"].Rows[combo.SelectedIndex]["hodnota"];
                    }
                }
                else
                {
                    if (c1FGRMS_SmluvniVztahy.Row == 1)
                    {
                        ds.Tables["r_zakazky_smluvni_vztahy"].Rows[0]["typ_smlouvy"] = ds.Tables["combo_typ_smlouvy"].Rows[combo.SelectedIndex]["hodnota"];
                    }
                }
            }
        }
        /// <summary>
        /// Pokud jsme do zmenili typ smlouvy ( ve vedlejsim oknu verze) a nasledne preklepli na prvni radek.
        /// Uchovalo se zmena , ale je treba jej editovat.
        /// </summary>
        private void c1FGRMS_SmluvniVztahy_LeaveCell(object sender, EventArgs e)
        {
            // Runs only while jsemVCombu is set. It restores the combo's drawing settings, then
            // clears both the combo field and the flag before c1FGRMS_SmluvniVztahy_AfterEdit
            // runs. The chosen contract type then takes the normal after-edit path.
            if (jsemVCombu)
            {
                combo.FormattingEnabled = false;
                combo.DrawMode = DrawMode.OwnerDrawVariable;
                combo = null;
                jsemVCombu = false;
                // prevod comba na edit
                c1FGRMS_SmluvniVztahy_AfterEdit(null, null);

                // Whatever its earlier value, needitujiSmluvniVztahyPrimo ends up true once the
                // combo cell has been left.
                if (!needitujiSmluvniVztahyPrimo)
                {
                    needitujiSmluvniVztahyPrimo = true;
                }
            }
        }

        private void c1FGRMS_OsloveniDodavatele_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            // Saves the column layout of the supplier grid under its config key. Resize and drag
            // use the same key, so both kinds of change go into one stored layout.
            upravConfig(c1FGRMS_OsloveniDodavatele, "ConfigOsloveniDodavateleSFDIRMS2");
        }

        private void c1FGRMS_OsloveniDodavatele_AfterDragColumn(object sender, DragRowColEventArgs e)
        {
            upravConfig(c1FGRMS_OsloveniDodavatele, "ConfigOsloveniDodavateleSFDIRMS2");
        }

        private void c1FGRMS_SmluvniVztahy_AfterDragColumn(object sender, DragRowColEventArgs e)
        {
            // The contract grid stores its layout under its own key, separate from the supplier
            // grid's key.
            upravConfig(c1FGRMS_SmluvniVztahy, "ConfigSmluvniVztahyVELNEVIOGridFinRMS5");
        }

        private void c1FGRMS_SmluvniVztahy_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            upravConfig(c1FGRMS_SmluvniVztahy, "ConfigSmluvniVztahyVELNEVIOGridFinRMS5");
        }
        /// <summary>
        /// Typ vztahu smlouva, nebo objednavka.
        /// Zakazany updet pri nacitani formu.
        /// </summary>
        private void comboTypVR_SelectedIndexChanged(object sender, EventArgs e)
        {
            // comboIndex is updated on every change, including during loading. The write to typ_vr
            // is skipped while nacitani is set.
            comboIndex = comboTypVR.SelectedIndex;
            if (!nacitani)
            {
                if (comboTypVR.SelectedIndex == -1)
                {
                    // An empty selection stores DBNull in typ_vr, so no earlier value is left
                    // behind.
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] = DBNull.Value;
                }
                else
                {
                    // As with the other combos, the selected index selects a row of combo_typ_vr,
                    // and that row's hodnota is stored.
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] = ds.Tables["combo_typ_vr"].Rows[comboTypVR.SelectedIndex]["hodnota"];
                }                                
            }
            #region OBJEDNAVKA
            //jesti je vybrano;objednavka
            if (comboTypVR.SelectedIndex > -1 && Convert.ToInt32(ds.Tables["combo_typ_vr"].Rows[comboTypVR.SelectedIndex]["hodnota"]) == 6)
            {
                // Value 6 of combo_typ_vr selects the order branch. The current end dates are
                // remembered, both pickers are cleared and locked, and the supplier grid and its
                // buttons are hidden while label67 is shown. This branch and the else branch also
                // run during loading.
                dtpUkonceniVRPredpokladValue = dtpUkonceniVRPredpoklad.Value;
                dtpUkonceniVRSkutecneValue = dtpUkonceniVRSkutecne.Value;
                //Zakazani nastavit reaktivuji
                dtpUkonceniVRPredpoklad.Enabled = true;
                // The pickers are enabled while their values are set to null and disabled again
                // afterwards.
                dtpUkonceniVRSkutecne.Enabled = true;
                dtpUkonceniVRPredpoklad.Value = null;
                dtpUkonceniVRSkutecne.Value = null;
                dtpUkonceniVRPredpoklad.Enabled = false;
                dtpUkonceniVRSkutecne.Enabled = false;

                // With an order there are no approached suppliers to edit, so the grid and its add
                // and delete buttons are hidden.
                btnDeleteOslovDod.Visible = false;
                buttonNewDodavetele.Visible = false;
                c1FGRMS_OsloveniDodavatele.Visible = false;
                label67.Visible = true;
            }
            else
            {
                // Puts back the dates remembered the last time order was chosen. A null remembered
                // value leaves that picker as it is. The remembered values are overwritten each
                // time order is selected.
                if (dtpUkonceniVRPredpokladValue != null)
                {
                    dtpUkonceniVRPredpoklad.Value = dtpUkonceniVRPredpokladValue;
                }
                if (dtpUkonceniVRSkutecneValue != null)
                {
                    dtpUkonceniVRSkutecne.Value = dtpUkonceniVRSkutecneValue;
                }
                // Any other type, or no selection, unlocks both pickers and shows the supplier
                // controls again.
                dtpUkonceniVRPredpoklad.Enabled = true;
                dtpUkonceniVRSkutecne.Enabled = true;
                btnDeleteOslovDod.Visible = true;
                buttonNewDodavetele.Visible = true;
                c1FGRMS_OsloveniDodavatele.Visible = true;
                label67.Visible = false;
            }
            #endregion
        }

        /// <summary>
        /// Metoda pro kotrolu ulozeni. Pokud neni bud generovani, 
        /// nebo ulozit jako doporuceni nastala chyba, nelze verzi ulozit. 
        /// </summary>
        private bool checkSave()
        {
            //zadana datumova pole jsou mandatorni
            bool registrSmluvi = isRegSmluvInGridMandatory();
            // The three grid checks run first. The profit-year result also decides whether
            // isZpravaMensiNezUhrazeno is called at all.
            bool rokVyziskyProvedeni = isVyziskRokSmlouvaVELNEVIOInGridMandatory();
            bool dodavateleOK = isDodavateleOK();

            // Starts false, so a failed profit-year check also leaves this flag false without
            // calling isZpravaMensiNezUhrazeno.
            bool zpravaMensNezProp = false;

            if (rokVyziskyProvedeni)
            {
                zpravaMensNezProp = isZpravaMensiNezUhrazeno();
            }

            //check
            if (!(c1PredpokladVyseNakladuDPH.Value is decimal) ||
                (decimal)c1PredpokladVyseNakladuDPH.Value == 0 ||
                !registrSmluvi ||
                !rokVyziskyProvedeni ||
                !zpravaMensNezProp ||
                !dodavateleOK)
                return false;

            // The expected cost is known to be a decimal here, because any other value returned
            // false above. Only a cost above LIMITPODAKCE together with cbKodPodAkce index 1
            // demands the extended set: IRR, NPV and four descriptions on top of the base fields.
            // A cost above the limit with code index 0 takes the lower branch.
            if ((decimal)c1PredpokladVyseNakladuDPH.Value > LIMITPODAKCE && cbKodPodAkce.SelectedIndex == 1)
            {
                #region NAD 30 mil

                //IRR a NPV
                if (tbIRR.Text == "" ||
                    tbNPV.Text == "" ||
                    tbExtID.Text == "" ||
                    tbOznaceniAkce.Text == "" ||
                    textBoxNazevZakazky.Text == "" ||
                    cbKodPodAkce.SelectedIndex == -1 ||
                    cbTypPodAkce.SelectedIndex == -1 ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["popis_soucas_stav"] == DBNull.Value ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["popis_soucas_stav"] == null ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["popis_soucas_stav"].ToString().Trim() == "" ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["pozadavky"] == DBNull.Value ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["pozadavky"] == null ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["pozadavky"].ToString().Trim() == "" ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["zduvodneni"] == DBNull.Value ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["zduvodneni"] == null ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["zduvodneni"].ToString().Trim() == "" ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["hodnoceni"] == DBNull.Value ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["hodnoceni"] == null ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["hodnoceni"].ToString().Trim() == "" ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["popis_podakce"] == DBNull.Value ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["popis_podakce"] == null ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["popis_podakce"].ToString().Trim() == "" ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["staniceni"] == DBNull.Value ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["staniceni"] == null ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["staniceni"].ToString().Trim() == "" ||
                    !(ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_od"] is DateTime) ||
                    !(ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_do"] is DateTime))
                {
                    // Any single empty text box, unselected combo, blank or whitespace-only
                    // description, or a non-DateTime realization date fails the extended check.
                    return false;
                }

                #endregion
            }
            else
            {
                #region POD 30 mil

                // In the lower branch, a ticked cancel box needs both a non-blank cancellation
                // reason and a value in dtpZrusitAkci.
                if (chbZrusitAkci.Checked)
                {
                    if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["duvod_zruseni_akce"] == DBNull.Value ||
                        ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["duvod_zruseni_akce"] == null ||
                        ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["duvod_zruseni_akce"].ToString().Trim() == "" ||
                        dtpZrusitAkci.Value == null || dtpZrusitAkci.Value == DBNull.Value)
                    {
                        return false;
                    }
                }

                // The base fields needed below the limit are the external ID, the action label,
                // the order name, both sub-action combos, the sub-action description, the
                // chainage, and both realization dates as DateTime.
                if (tbExtID.Text == "" ||
                    tbOznaceniAkce.Text == "" ||
                    textBoxNazevZakazky.Text == "" ||
                    cbKodPodAkce.SelectedIndex == -1 ||
                    cbTypPodAkce.SelectedIndex == -1 ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["popis_podakce"] == DBNull.Value ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["popis_podakce"] == null ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["popis_podakce"].ToString().Trim() == "" ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["staniceni"] == DBNull.Value ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["staniceni"] == null ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["staniceni"].ToString().Trim() == "" ||
                    !(ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_od"] is DateTime) ||
                    !(ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_do"] is DateTime))
                {
                    // This branch accepts empty IRR, NPV and the four descriptions that the upper
                    // branch requires.
                    return false;
                }

                #endregion
            }

            // Runs after either branch, so a ticked cancel box with no reason or no date also
            // blocks saving above the limit.
            if (chbZrusitAkci.Checked)
            {
                if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["duvod_zruseni_akce"] == DBNull.Value ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["duvod_zruseni_akce"] == null ||
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["duvod_zruseni_akce"].ToString().Trim() == "" ||
                    dtpZrusitAkci.Value == null || dtpZrusitAkci.Value == DBNull.Value)
                {
                    return false;
                }
            }

            // The cast assumes that the parent of varianta implements IZakazka. Only a parent in
            // the TS_realizace state goes on to the decision checks below; any other state is
            // accepted at this point.
            if (((IZakazka)((IPrvek)varianta).Parent).TypStav != Zakazky_typ_stav.TS_realizace)
            {
                return true;
            }

            // In realization, the decision needs a date in dtpZeDne and a selection in comboBox1,
            // together with the texts tested in the last condition.
            if (dtpZeDne.Value == DBNull.Value ||
                dtpZeDne.Value == null ||
                comboBox1.SelectedIndex == -1 ||
                (comboBox1.SelectedIndex == 0 && tbCisloJednaci.Text == "" || tbSVysledkem.Text == ""))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Zmenilo se pole Předpokládaná plná výše nákladů.
        /// podle toho se zobrazí dodatecná pole jen pro akce nad 30 miliónů.
        /// </summary>
        private void c1TbSkutecneFinancovani_ValueChanged(object sender, EventArgs e)
        {
            // During loading, only the visibility of the extra fields is set from the expected
            // cost and the sub-action code. The actual financing value is left untouched.
            if (nacitani)
            {
                //neviditelne pole podle predpokladu
                if (c1PredpokladVyseNakladuDPH.Value is decimal &&
                    (decimal)c1PredpokladVyseNakladuDPH.Value > LIMITPODAKCE &&
                    cbKodPodAkce.SelectedIndex == 1)
                {
                    VisibleNad30Mil(true);
                    return;
                }
                VisibleNad30Mil(false);
            }
            else
            {
                //neviditelne pole podle predpokladu
                if (c1PredpokladVyseNakladuDPH.Value is decimal)
                {
                    // The same limit and code index 1 rule as in checkSave decides which fields
                    // are shown.
                    if ((decimal)c1PredpokladVyseNakladuDPH.Value > LIMITPODAKCE && cbKodPodAkce.SelectedIndex == 1)
                    {
                        VisibleNad30Mil(true);
                        // After loading, any decimal expected cost is copied into
                        // c1TbSkutecneFinancovani, whichever branch is taken.
                        c1TbSkutecneFinancovani.Value = c1PredpokladVyseNakladuDPH.Value;
                    }
                    else
                    {
                        VisibleNad30Mil(false);
                        c1TbSkutecneFinancovani.Value = c1PredpokladVyseNakladuDPH.Value;
                    }
                }
                else if (tbExtID.Text != "")
                {
                    // With no decimal cost, the extra fields are hidden and the financing value is
                    // not changed.
                    VisibleNad30Mil(false);
                }
                else
                {

                    VisibleNad30Mil(false);
                }
            }

        }
        /// <summary>
        /// Metoda neviditelneje/viditelne dodatecna pole u projektu nad 30mil
        /// </summary>
        /// <param name="visible"></param>
        private void VisibleNad30Mil(bool visible)
        {
            // The IRR and NPV boxes with their labels and the four description panels are shown or
            // hidden together. Their values stay in place; CleanPod30Mil is what empties them.
            tbIRR.Visible = visible;
            lblIRR.Visible = visible;
            tbNPV.Visible = visible;
            lblNPV.Visible = visible;

            DDPopisSoucStavu.Visible = visible;
            DDPPozadavky.Visible = visible;
            DDPZduvodneni.Visible = visible;
            DDPHodnoceni.Visible = visible;
            if (visible)
            {
                // DDPDuvodZruseni is taken out of tableLayoutPanel1 and added back at column 1,
                // row 6 while the extra panels are visible. Otherwise it goes to column 1, row 3,
                // so the cancel-reason panel moves to follow the panels that are shown.
                tableLayoutPanel1.Controls.Remove(DDPDuvodZruseni);
                tableLayoutPanel1.Controls.Add(DDPDuvodZruseni, 1, 6);
            }
            else
            {
                tableLayoutPanel1.Controls.Remove(DDPDuvodZruseni);
                tableLayoutPanel1.Controls.Add(DDPDuvodZruseni, 1, 3);
            }
        }
        /// <summary>
        /// Metoda pro nastaveni poli do defaultniho stavu
        /// </summary>
        private void CleanPod30Mil()
        {
            // Clears the six extra fields on screen and in row 0 of r_zakazky_dopln_udaje, so
            // hidden fields keep no stored values.
            tbIRR.Text = String.Empty;
            tbNPV.Text = String.Empty;

            DDPopisSoucStavu.Text = String.Empty;
            DDPPozadavky.Text = String.Empty;
            DDPZduvodneni.Text = String.Empty;
            DDPHodnoceni.Text = String.Empty;


            // After this, a version above the limit fails checkSave until IRR, NPV and the four
            // descriptions are filled in again.
            ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["IRR"] = DBNull.Value;
            ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["NPV"] = DBNull.Value;

            ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["popis_soucas_stav"] = DBNull.Value;
            ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["pozadavky"] = DBNull.Value;
            ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["zduvodneni"] = DBNull.Value;
            ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["hodnoceni"] = DBNull.Value;
        }

        private void cbDruhPodAkce_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Zmena typu podAkce.
        /// Ulozeni hodnoty a zvyrazneni nevyplneneho pole.
        /// </summary>
        private void cbTypPodAkce_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Like the other handlers, it changes nothing while nacitani is set.
            if (!nacitani)
            {
                // A selection of -1 stores DBNull. Any other index selects a row of the
                // typ_podakce table, and that row's hodnota is stored.
                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_podakce"] = cbTypPodAkce.SelectedIndex == -1
                    ? (object)DBNull.Value
                    : ds.Tables["typ_podakce"].Rows[cbTypPodAkce.SelectedIndex]["hodnota"];

                if (cbTypPodAkce.SelectedIndex == -1)
                {
                    // Red (255, 100, 100) marks an empty mandatory field and grey (204, 204, 204)
                    // a filled one. panel12 and panel13 use the same pair of colours for the
                    // realization dates.
                    panel9.BackColor = Color.FromArgb(255, 100, 100);
                }
                else
                {
                    panel9.BackColor = Color.FromArgb(204, 204, 204);
                }
            }
        }
        /// <summary>
        /// Zmena casu zacatku realizace.
        /// </summary>
        private void dtpTerminRealOd_ValueChanged(object sender, EventArgs e)
        {
            if (!nacitani)
            {
                // Clearing the start date resets the end picker's lower bound to
                // DateTimePicker.MinimumDateTime. A start of 1 March makes 1 March the earliest
                // end date that can be picked.
                if (dtpTerminRealOd.Value == null)
                {
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_od"] = DBNull.Value;
                    dtpTerminRealDo.MinDate = DateTimePicker.MinimumDateTime;
                    panel12.BackColor = Color.FromArgb(255, 100, 100);
                }
                else
                {
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_od"] = dtpTerminRealOd.Value;
                    dtpTerminRealDo.MinDate = (DateTime)dtpTerminRealOd.Value;
                    panel12.BackColor = Color.FromArgb(204, 204, 204);                   
                }
            }
        }
        /// <summary>
        /// Zmena casu dokonceni realizace.
        /// </summary>
        private void dtpTerminRealDo_ValueChanged(object sender, EventArgs e)
        {
            if (!nacitani)
            {
                // Mirrors the start-date handler: the end date sets the start picker's MaxDate,
                // and clearing it restores DateTimePicker.MaximumDateTime.
                if (dtpTerminRealDo.Value == null)
                {
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_do"] = DBNull.Value;
                    dtpTerminRealOd.MaxDate = DateTimePicker.MaximumDateTime;
                    panel13.BackColor = Color.FromArgb(255, 100, 100);
                }
                else
                {
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_do"] = dtpTerminRealDo.Value;
                    dtpTerminRealOd.MaxDate = (DateTime)dtpTerminRealDo.Value;
                    panel13.BackColor = Color.FromArgb(204, 204, 204);
                }
            }
        }
        /// <summary>
        /// Zmena skutecneho casu zacatku realizace stavebni cast.
        /// </summary>
        private void dtpZahajeniReal_ValueChanged(object sender, EventArgs e)
        {
            if (!nacitani)
            {
                if (dtpZahajeniReal.Value == null)
                {
                    // In the TS_prace state the start date cannot be emptied. The picker is reset
                    // from termin_sk_real_od in row 0, which must hold a DateTime, because the
                    // cast throws InvalidCastException on DBNull.
                    if (((IZakazka)((IPrvek)varianta).Parent).TypStav == Zakazky_typ_stav.TS_prace)
                    {
                        dtpZahajeniReal.Value = (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_od"];
                        dtpDokonceniReal.MinDate = (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_od"];
                    }
                    else
                    {
                        // In any other state, clearing the start stores DBNull and removes the
                        // lower bound on the completion picker.
                        ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_od"] = DBNull.Value;
                        dtpDokonceniReal.MinDate = DateTimePicker.MinimumDateTime;                        
                    }
                }
                else
                {
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_od"] = dtpZahajeniReal.Value;
                    // The completion picker cannot go earlier than the new start date.
                    dtpDokonceniReal.MinDate = (DateTime)dtpZahajeniReal.Value;
                }
            }
        }
        /// <summary>
        /// Zmena skutecneho casu dokonceni realizace stavebni cast.
        /// </summary>
        private void dtpDokonceniReal_ValueChanged(object sender, EventArgs e)
        {
            if (!nacitani)
            {
                // Unlike the start date, the completion date can be cleared in every state, and
                // clearing it lifts the start picker's upper bound.
                if (dtpDokonceniReal.Value == null)
                {
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_do"] = DBNull.Value;
                    dtpZahajeniReal.MaxDate = DateTimePicker.MaximumDateTime;
                }
                else
                {
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_do"] = dtpDokonceniReal.Value;
                    dtpZahajeniReal.MaxDate = (DateTime)dtpDokonceniReal.Value;
                }
            }
        }
        /// <summary>
        /// Zmena predpokladaneho ukonceni VR
        /// </summary>
        private void dtpUkonceniVRPredpoklad_ValueChanged(object sender, EventArgs e)
        {
            if (!nacitani)
            {
                // Copies the picker value into ukonceni_vr_predpoklad, storing a null picker value
                // as DBNull.
                if (dtpUkonceniVRPredpoklad.Value == null)
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_predpoklad"] = DBNull.Value;
                else
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_predpoklad"] = dtpUkonceniVRPredpoklad.Value;
            }
        }
        /// <summary>
        /// Zmena skutecneho ukonceni VR
        /// </summary>
        private void dtpUkonceniVRSkutecne_ValueChanged(object sender, EventArgs e)
        {
            if (!nacitani)
            {
                // Copies the picker value into ukonceni_vr_skutecne in the same way, also storing
                // null as DBNull.
                if (dtpUkonceniVRSkutecne.Value == null)
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_skutecne"] = DBNull.Value;
                else
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_skutecne"] = dtpUkonceniVRSkutecne.Value;
            }
        }
        private void c1FGRMS_Vyzisk_AfterDragColumn(object sender, DragRowColEventArgs e)
        {
            // The profit grid saves its layout under its own key after a drag or a resize.
            upravConfig(c1FGRMS_Vyzisk, "ConfigVyziskVELNEVIOFinalRMSGrid13");
        }

        private void c1FGRMS_Vyzisk_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            upravConfig(c1FGRMS_Vyzisk, "ConfigVyziskVELNEVIOFinalRMSGrid13");
        }
        /// <summary>
        /// Mouse event.
        /// Pokud se s klavesou Ctrl clikne na sloupec registr_smluv, 
        /// tak se otevre odkaz na danou smlouvu.
        /// 
        /// Pravym tlacitkem nad radkem smlouvy se nabidne vytvoreni noveho dodatku ke smlouve.
        /// </summary>
        private void c1FGRMS_SmluvniVztahy_MouseClick(object sender, MouseEventArgs e)
        {
            // Ctrl with a single click on a non-empty registr_smluv cell opens its text. Only
            // absolute http or https addresses reach Process.Start; any other text or scheme is
            // ignored.
            if (e.Clicks == 1)
            {
                HitTestInfo hti = c1FGRMS_SmluvniVztahy.HitTest(e.X, e.Y);
                if (hti.Row != -1 && hti.Column != -1 &&
                hti.Column == c1FGRMS_SmluvniVztahy.Cols["registr_smluv"].Index &&
                c1FGRMS_SmluvniVztahy[hti.Row, hti.Column] != null &&
                c1FGRMS_SmluvniVztahy[hti.Row, hti.Column] != DBNull.Value &&
                !(c1FGRMS_SmluvniVztahy[hti.Row, hti.Column]).ToString().Equals(""))
                {
                    if (ModifierKeys.HasFlag(Keys.Control))
                    {
                        string odkaz = (c1FGRMS_SmluvniVztahy[hti.Row, hti.Column]).ToString();
                        if (Uri.IsWellFormedUriString(odkaz, UriKind.Absolute) &&
                            (odkaz.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
                             odkaz.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
                        {
                            Process.Start(odkaz);
                        }
                    }
                }
            }
            // The right button is checked separately from the single-click test, so a right click
            // can run both parts.
            if (e.Button == MouseButtons.Right)
            {
                HitTestInfo hti = c1FGRMS_SmluvniVztahy.HitTest(e.X, e.Y);

                // Only rows whose typ_smlouva cell text, trimmed, is "Smlouva" get the menu.
                // Clicks on other rows or outside the grid show nothing.
                if (hti.Row >= 0 &&
                    hti.Row < c1FGRMS_SmluvniVztahy.Rows.Count &&
                    Convert.ToString(c1FGRMS_SmluvniVztahy[hti.Row, c1FGRMS_SmluvniVztahy.Cols["typ_smlouva"].Index]).Trim() == "Smlouva")
                {

                    //radek aktivace
                    c1FGRMS_SmluvniVztahy.Row = hti.Row;
                    // A new menu and item are built on each right click, and the click handler is
                    // attached only to that new item.
                    ContextMenu cm = new ContextMenu();
                    MenuItem miOdstranit = new MenuItem("Nový dodatek ke smlouvě");

                    #region enable
                    //Zakazani nastavit povoleni
                    if (
                        (nelzeEditovat ||
                        ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] == DBNull.Value ||
                        ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_predpoklad"] == DBNull.Value ||
                        ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_skutecne"] == DBNull.Value ||
                        ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] == null ||
                        ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_predpoklad"] == null ||
                        ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_skutecne"] == null) &&
                        !((ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] is Int32) && ((int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] == 6)) &&
                        !(ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_podakce"] != DBNull.Value &&
                        Convert.ToInt32(ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_podakce"]) == 2)
                        )
                    {
                        // The item is disabled only when all three conditions hold. The first is
                        // that the control is not editable or any of typ_vr,
                        // ukonceni_vr_predpoklad and ukonceni_vr_skutecne is missing. The second
                        // is that typ_vr is not the integer 6. The third is that typ_podakce is
                        // not 2. For example, typ_vr 6 keeps the item enabled even with both end
                        // dates empty.
                        miOdstranit.Enabled = false;
                    }
                    #endregion

                    cm.MenuItems.Add(miOdstranit);
                    // The grid's current row was set to the clicked row above, so it is the
                    // clicked row when menuItemPodrizena_Click runs.
                    miOdstranit.Click += new System.EventHandler(this.menuItemPodrizena_Click);
                    cm.Show(c1FGRMS_SmluvniVztahy, new System.Drawing.Point(e.X, e.Y));
                }
            }
        }

        private void c1FGRMS_SmluvniVztahy_MouseMove(object sender, MouseEventArgs e)
        {
            // On every move, the hovered cell decides the cursor and the tooltip. Any column whose
            // value is an absolute URI, of any scheme, gets the hand cursor. Empty cells and
            // points outside the grid leave the cursor as it was.
            HitTestInfo hti = c1FGRMS_SmluvniVztahy.HitTest(e.X, e.Y);
            if (hti.Row != -1 && hti.Column != -1 &&
                c1FGRMS_SmluvniVztahy[hti.Row, hti.Column] != null &&
                c1FGRMS_SmluvniVztahy[hti.Row, hti.Column] != DBNull.Value)
            {
                if (hti.Column == c1FGRMS_SmluvniVztahy.Cols[hti.Column].Index)
                {
                    if (Uri.IsWellFormedUriString((c1FGRMS_SmluvniVztahy[hti.Row, hti.Column]).ToString(), UriKind.Absolute))
                    {
                        c1FGRMS_SmluvniVztahy.Cursor = Cursors.Hand;
                        toolTip.Active = true;
                    }
                    else
                    {
                        c1FGRMS_SmluvniVztahy.Cursor = Cursors.Default;
                        toolTip.Active = false;
                    }
                }
                else
                {
                    c1FGRMS_SmluvniVztahy.Cursor = Cursors.Default;
                    toolTip.Active = false;
                }
            }
        }

        private void c1FGRMS_Vyzisk_CellChanged(object sender, RowColEventArgs e)
        {
        }
    }
}
