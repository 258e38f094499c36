/*
 * Event handlers for a WinForms user control that edits one record held in the DataSet `ds` and,
 * for a few header fields, in the main form's `hlavni._dsUdajeSave`. The `nacitani` flag is the
 * shared guard: while it is set, handlers return early, so controls filled by code do not write
 * back into the data. Choosing a version in cmbVerze swaps that version's row into row 0 of
 * r_zakazky_dopln_udaje, which the other handlers read and write, then reloads the tabs. When
 * panelVerze is hidden, editing is unlocked for index 0 and locked for the others; button2_Click
 * unlocks everything for a new version. Handlers that reset a combo's SelectedIndex detach
 * themselves first and reattach afterwards, so the reset does not run the handler again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AspeServer;
using AspeClient;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Buttons;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using AspeClient.SdileneCtrls.Expander;
using C1.Win.C1Command;



namespace AspeClient.modulAspe.Komponenty
{
    /// <summary>
    /// Summary description for ucVELNEVIO.
    /// </summary>
    public partial class ucVELNEVIO : AspeBaseControl {
        private void c1FGRMS_OsloveniDodavatele_BeforeEdit(object sender, RowColEventArgs e) {

        }

        /// <summary>
        /// Unlocks the editing surface for a new version: tabPage7, tabPage1, the date pickers, the
        /// contract grid and buttons, the note boxes, most Vyzisk columns and the invoices control.
        /// It sets novaVerze and verzePodakceAktivni and clears nelzeEditovat. It mirrors the
        /// index-0 branch of cmbVerze_SelectedIndexChanged, but it also clears the completion dates
        /// for type 6 and applies the kontrola_stav lock.
        /// </summary>
        private void button2_Click(object sender, EventArgs e) {
            EnableAllComponents(true, tabPage7);
            this.dtpTerminRealOd.Enabled = true;
            this.dtpTerminRealDo.Enabled = true;
            this.dtpZahajeniReal.Enabled = true;
            this.dtpDokonceniReal.Enabled = true;
            this.dtpZrusitAkci.Enabled = true;
            novaVerze = true;
            this.chbZrusitAkci.Visible = true;
            this.chbZrusitAkci.Enabled = true;
            // Height 253 is the same height cmbVerze_SelectedIndexChanged uses when chbZrusitAkci
            // is visible (233 when hidden), so the panel has room for the checkbox made visible
            // above.
            panel1.Size = new Size(1200, 253);
            EnableAllComponents(true, tabPage1);
            // A chained assignment yields the assigned value, so every target in the chain, grid
            // editing included, becomes true.
            this.comboTypVR.Enabled = this.asPanelOsloveniDodavatele.Enabled = this.dtpUkonceniVRPredpoklad.Enabled = this.dtpUkonceniVRSkutecne.Enabled = this.dtpZrusitAkci.Enabled = this.c1FGRMS_SmluvniVztahy.AllowEditing = this.button1.Enabled = this.button4.Enabled = this.buttonNew.Enabled = this.buttonNewSmluvniVztahy.Enabled = true;

            // The combo's SelectedIndex is used directly as a row index into combo_typ_vr, so the
            // combo items must stay in the same order as that table. For the row whose hodnota is
            // 6, both completion pickers are cleared to null between enabling and disabling them,
            // so this type keeps no completion dates.
            if (this.comboTypVR.SelectedIndex > -1 && Convert.ToInt32(this.ds.Tables["combo_typ_vr"].Rows[this.comboTypVR.SelectedIndex]["hodnota"]) == 6) {
                this.dtpUkonceniVRSkutecne.Enabled = true;
                this.dtpUkonceniVRPredpoklad.Enabled = true;
                this.dtpUkonceniVRPredpoklad.Value = this.dtpUkonceniVRSkutecne.Value = null;
                this.dtpUkonceniVRSkutecne.Enabled = false;
                this.dtpUkonceniVRPredpoklad.Enabled = false;
            }

            this.DDPPoznamka.txtBox.ReadOnly = false;
            this.DDPNeprovedeno.txtBox.ReadOnly = false;
            this.DDPDodatecnaPrace.txtBox.ReadOnly = false;
            this.DDPZpusobOstatni.txtBox.ReadOnly = false;


            // Every Vyzisk column except zdroj and castka_velnevio becomes editable; those two are
            // left in whatever state they already had, not forced read-only.
            for (int i = 0; i < this.c1FGRMS_Vyzisk.Cols.Count; i++) {
                if (i != this.c1FGRMS_Vyzisk.Cols["zdroj"].Index && i != this.c1FGRMS_Vyzisk.Cols["castka_velnevio"].Index) 
                {
                    this.c1FGRMS_Vyzisk.Cols[i].AllowEditing = true;
                }
            }

            ucVelnevioInvoices1.EnableAll(true);

            //KONTROLA: Zakládání pod. akce není možné až do splnění kontroly
            if ((this.ds.Tables["r_zakazky"].Rows[0]["kontrola_stav"] is int)) {
                if ((int)this.ds.Tables["r_zakazky"].Rows[0]["kontrola_stav"] == 1 || (int)this.ds.Tables["r_zakazky"].Rows[0]["kontrola_stav"] == 2) {
                    this.cbKodPodAkce.Enabled = false;
                }
            }


            nelzeEditovat = false;
            this.verzePodakceAktivni = true;
        }

        /// <summary>
        /// Ignored while loading or when the selected value is -1. If the version being left was
        /// index 0 and panelVerze is hidden, pending edits are saved first through Uloz and the
        /// save questions. The answer decides whether to continue to the chosen version (Yes),
        /// reload the stored data and continue (No), or return to version 0 (anything else). The
        /// chosen version is then swapped into row 0, the tabs are reinitialised, and controls are
        /// locked or unlocked.
        /// </summary>
        private void cmbVerze_SelectedIndexChanged(object sender, EventArgs e) {
            if (nacitani == true || (int)cmbVerze.SelectedValue == -1) {
                return;
            }
            if (this.puvodniSelectedIndexComboVerze == 0 && !this.panelVerze.Visible) {
                this.Cursor = Cursors.WaitCursor;
                // The event fires after the change, so this holds the newly chosen index. It is
                // restored after the save, because the save path can reset the combo.
                int puvodniSelectedIndex = cmbVerze.SelectedIndex;
                // The flag is true only for the duration of Uloz(true). It lets Uloz tell that the
                // call comes from a version switch.
                this.vyvolatSaveZComboVerze = true;
                Uloz(true);
                this.vyvolatSaveZComboVerze = false;



                // Two save questions can apply: this panel's own (dotazNaSave / drsVELNEVIO) and
                // the main form's (hlavni._dotazNaSave). The panel's own question wins when it was
                // asked.
                bool b_dotazNaSave = this.dotazNaSave;
                DialogResult dialogResult = this.drsVELNEVIO;
                // SaveUdaje(true) runs even when the panel's own question was asked. Its result is
                // only consulted when dotazNaSave is false and hlavni._dotazNaSave is true.
                DialogResult dialogResult2 = hlavni.SaveUdaje(true);
                if (b_dotazNaSave) {
                    // Yes: the edits were saved, so only the chosen index is put back, with the
                    // handler detached to avoid re-entry.
                    if (dialogResult == DialogResult.Yes) {
                        cmbVerze.SelectedIndexChanged -= new System.EventHandler(cmbVerze_SelectedIndexChanged);
                        cmbVerze.SelectedIndex = puvodniSelectedIndex;
                        cmbVerze.SelectedIndexChanged += new System.EventHandler(cmbVerze_SelectedIndexChanged);
                    }
                    else if (dialogResult == DialogResult.No) {

                        // No: the edits are discarded by reloading the data and reinitialising
                        // every tab. verzePodakceAktivni is cleared before the chosen index is
                        // restored.
                        this.prenactiDataVELNEVIO();
                        
                        this.NactiDataStavby();
                        // nepridavatRadekGridDodavatele is true only while InitZadaniStavby runs
                        // and is reset immediately afterwards. The same pairing is used wherever
                        // InitZadaniStavby is called here.
                        nepridavatRadekGridDodavatele = true;
                        InitZadaniStavby();
                        nepridavatRadekGridDodavatele = false;
                        this.InitDetailyPodAkci();
                        this.InitMimoradneSdeleni();
                        verzePodakceAktivni = false;

                        this.InitRozpisPodAkci();

                        cmbVerze.SelectedIndexChanged -= new System.EventHandler(cmbVerze_SelectedIndexChanged);
                        cmbVerze.SelectedIndex = puvodniSelectedIndex;
                        cmbVerze.SelectedIndexChanged += new System.EventHandler(cmbVerze_SelectedIndexChanged);
                    }
                    else {
                        // Any other answer, such as Cancel, returns the combo to version 0 without
                        // loading the chosen version. It restores the cursor before leaving,
                        // because the normal reset at the end is skipped.
                        cmbVerze.SelectedIndexChanged -= new System.EventHandler(cmbVerze_SelectedIndexChanged);
                        cmbVerze.SelectedIndex = 0;
                        cmbVerze.SelectedIndexChanged += new System.EventHandler(cmbVerze_SelectedIndexChanged);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                else if (this.hlavni._dotazNaSave) {
                    if (dialogResult2 == DialogResult.Yes) {
                        cmbVerze.SelectedIndexChanged -= new System.EventHandler(cmbVerze_SelectedIndexChanged);
                        cmbVerze.SelectedIndex = puvodniSelectedIndex;
                        cmbVerze.SelectedIndexChanged += new System.EventHandler(cmbVerze_SelectedIndexChanged);
                    }
                    else if (dialogResult2 == DialogResult.No) {
                        // Same reload sequence as the panel's No branch above, taken when only the
                        // main form asked the question.
                        this.prenactiDataVELNEVIO();
                        
                        this.NactiDataStavby();
                        nepridavatRadekGridDodavatele = true;
                        InitZadaniStavby();
                        nepridavatRadekGridDodavatele = false;
                        this.InitDetailyPodAkci();
                        this.InitMimoradneSdeleni();
                        verzePodakceAktivni = false;

                        this.InitRozpisPodAkci();

                        cmbVerze.SelectedIndexChanged -= new System.EventHandler(cmbVerze_SelectedIndexChanged);
                        cmbVerze.SelectedIndex = puvodniSelectedIndex;
                        cmbVerze.SelectedIndexChanged += new System.EventHandler(cmbVerze_SelectedIndexChanged);
                    }
                    else {
                        cmbVerze.SelectedIndexChanged -= new System.EventHandler(cmbVerze_SelectedIndexChanged);
                        cmbVerze.SelectedIndex = 0;
                        cmbVerze.SelectedIndexChanged += new System.EventHandler(cmbVerze_SelectedIndexChanged);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                this.Cursor = Cursors.Default;
            }

            // From here on nacitani stays set until the controls have been refilled, so their
            // change events do not write values back into the swapped rows.
            this.nacitani = true;

            DataRow[] _rows = null;
            // comboVerzeNeprenacitat is set only around this InitRozpisPodAkci call and cleared
            // right after it.
            this.comboVerzeNeprenacitat = true;
            this.InitRozpisPodAkci();
            this.comboVerzeNeprenacitat = false;
                // The row is found by comparing kod with the selected value as a quoted literal.
                // If no row matches, _rows[0] throws.
                _rows = this.ds.Tables["r_zakazky_dopln_udaje"].Select("kod='" + (int)this.cmbVerze.SelectedValue + "'");
                int index = this.ds.Tables["r_zakazky_dopln_udaje"].Rows.IndexOf(_rows[0]);
                // ItemArray returns a copy of row 0's values. This keeps the old row 0 intact
                // while row 0 is overwritten below. The two loops swap the contents of row 0 and
                // the chosen row. Example: rows [kod 5, kod 3], selecting 3 gives index 1, so row
                // 0 becomes kod 3 and row 1 becomes kod 5. When index is 0, the same values are
                // written back.
                object[] _zakazky_dopln_udaje = this.ds.Tables["r_zakazky_dopln_udaje"].Rows[0].ItemArray;

                for (int i = 0; i < this.ds.Tables["r_zakazky_dopln_udaje"].Columns.Count; i++) {
                    this.ds.Tables["r_zakazky_dopln_udaje"].Rows[0][i] = _rows[0][i];
                }
                for (int i = 0; i < this.ds.Tables["r_zakazky_dopln_udaje"].Columns.Count; i++) {
                    this.ds.Tables["r_zakazky_dopln_udaje"].Rows[index][i] = _zakazky_dopln_udaje[i];
                }
                // AcceptChanges marks the swapped rows as unchanged, so the swap itself is not
                // treated as an edit to save.
                this.ds.Tables["r_zakazky_dopln_udaje"].AcceptChanges();

                nepridavatRadekGridDodavatele = true;
                InitZadaniStavby();
                nepridavatRadekGridDodavatele = false;

            //Zde se kontroluje jestli je vidět CheckBoxu
            if (this.ds.Tables["r_zakazky_dopln_udaje"].Rows.Count > 1) { 
                // More than one row means several versions exist. The checkbox state comes from
                // akce_vyrazena of row 0 and treats DBNull as unchecked. The handler is detached
                // while Checked is set, so loading the value is not handled as a user change.
                this.chbZrusitAkci.Visible = true;        
                this.chbZrusitAkci.CheckedChanged -= new System.EventHandler(this.aspeCheckBox1_CheckedChanged);
                this.chbZrusitAkci.Checked = (this.ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["akce_vyrazena"] is bool && (bool)this.ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["akce_vyrazena"]);
                this.chbZrusitAkci.CheckedChanged += new System.EventHandler(this.aspeCheckBox1_CheckedChanged);
                this.panel1.Size = new Size(1200, 253);
            }
            else {
                this.chbZrusitAkci.Visible = false;
                this.chbZrusitAkci.CheckedChanged -= new System.EventHandler(this.aspeCheckBox1_CheckedChanged);
                this.chbZrusitAkci.Checked = false;
                this.chbZrusitAkci.CheckedChanged += new System.EventHandler(this.aspeCheckBox1_CheckedChanged);
                this.panel1.Size = new Size(1200, 233);
            }
            // Edit state is only adjusted while panelVerze is hidden. Index 0 is the editable
            // version and every other index is shown read-only.
            if (!panelVerze.Visible) {
                if (this.cmbVerze.SelectedIndex == 0) {
                    EnableAllComponents(true, tabPage7);
                    this.dtpTerminRealOd.Enabled = true;
                    this.dtpTerminRealDo.Enabled = true;
                    this.dtpZahajeniReal.Enabled = true;
                    this.dtpDokonceniReal.Enabled = true;
                    this.chbZrusitAkci.Enabled = true;
                    this.comboTypVR.Enabled = this.asPanelOsloveniDodavatele.Enabled = this.dtpUkonceniVRPredpoklad.Enabled = this.dtpUkonceniVRSkutecne.Enabled = this.dtpZrusitAkci.Enabled = this.c1FGRMS_SmluvniVztahy.AllowEditing = this.button1.Enabled = this.button4.Enabled = this.buttonNew.Enabled = this.buttonNewSmluvniVztahy.Enabled = true;

                    // Unlike button2_Click, this keeps type 6 completion pickers disabled without
                    // clearing their values.
                    if (this.comboTypVR.SelectedIndex > -1 && Convert.ToInt32(this.ds.Tables["combo_typ_vr"].Rows[this.comboTypVR.SelectedIndex]["hodnota"]) == 6) {
                        this.dtpUkonceniVRSkutecne.Enabled = false;
                        this.dtpUkonceniVRPredpoklad.Enabled = false;
                    }

                    this.DDPPoznamka.txtBox.ReadOnly = false;
                    this.DDPNeprovedeno.txtBox.ReadOnly = false;
                    this.DDPDodatecnaPrace.txtBox.ReadOnly = false;
                    this.DDPZpusobOstatni.txtBox.ReadOnly = false;


                    for (int i = 0; i < this.c1FGRMS_Vyzisk.Cols.Count; i++) {
                        // In the first version zdroj, castka_velnevio and znacka stay read-only.
                        // In the other versions zdroj is simply left as it was.
                        if (i != this.c1FGRMS_Vyzisk.Cols["zdroj"].Index && i != this.c1FGRMS_Vyzisk.Cols["castka_velnevio"].Index && i != this.c1FGRMS_Vyzisk.Cols["znacka"].Index) {
                            this.c1FGRMS_Vyzisk.Cols[i].AllowEditing = true;
                        }
                    }

                    ucVelnevioInvoices1.EnableAll(true);
                    nelzeEditovat = false;
                }
                else {
                    // Read-only branch: the version's tabs, pickers, grids, buttons and invoices
                    // are locked and nelzeEditovat is set. This is the opposite of the index-0
                    // branch above.
                    EnableAllComponents(false, tabPage7);
                    this.dtpTerminRealOd.Enabled = false;
                    this.dtpTerminRealDo.Enabled = false;
                    this.dtpZahajeniReal.Enabled = false;
                    this.dtpDokonceniReal.Enabled = false;
                    this.chbZrusitAkci.Enabled = false;
                    // panelVerze is enabled again after tabPage7 is disabled, so its controls stay
                    // usable even if the preceding call disabled them.
                    EnableAllComponents(true, panelVerze);
                    this.comboTypVR.Enabled = this.asPanelOsloveniDodavatele.Enabled = this.dtpUkonceniVRPredpoklad.Enabled = this.dtpUkonceniVRSkutecne.Enabled = this.dtpZrusitAkci.Enabled = this.c1FGRMS_SmluvniVztahy.AllowEditing = this.button1.Enabled = this.button4.Enabled = this.buttonNew.Enabled = this.buttonNewSmluvniVztahy.Enabled = false;

                    this.DDPPoznamka.txtBox.ReadOnly = true;
                    this.DDPNeprovedeno.txtBox.ReadOnly = true;
                    this.DDPDodatecnaPrace.txtBox.ReadOnly = true;
                    this.DDPZpusobOstatni.txtBox.ReadOnly = true;


                    // All Vyzisk columns except zdroj are locked; zdroj keeps its previous state.
                    for (int i = 0; i < this.c1FGRMS_Vyzisk.Cols.Count; i++) {
                        if (i != this.c1FGRMS_Vyzisk.Cols["zdroj"].Index) 
                        {
                            this.c1FGRMS_Vyzisk.Cols[i].AllowEditing = false;
                        }
                    }

                    ucVelnevioInvoices1.EnableAll(false);
                    nelzeEditovat = true;
                }
            }
            // Focus is cleared so no control is left in an active edit after the reload.
            this.ActiveControl = null;

            this.nacitani = false;

            // After the reload, the per-tab change flags are reset, so the freshly loaded version
            // does not count as edited.
            this.tabRozpisPodAkceChanged = false;
            this.tabDetailyPodAkceChanged = false;
            this.tabMimoradneSdeleniChanged = false;
            this.tabZadaniStavbyChanged = false;
        }

        /// <summary>
        /// cbKodPodAkcePamet is the index saved in cbKodPodAkce_Enter. Because of short-circuit
        /// evaluation, ExistujeVratkaNaVariante is only queried when the index actually moved away
        /// from it. If it returns true, the old index is restored with the handler detached and
        /// nothing is written.
        /// </summary>
        private void cbKodPodAkce_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.nacitani) {
                return;
            }
            //Musí se kontrolovat jestli existuje vratka (v DMS). Pokud ano, nelze dát uložit. Důvod je ten, že si pak uživatel může měnit typ akce a tím si zadá nevyúčtovanou vratku.
            if (this.cbKodPodAkce.SelectedIndex != this.cbKodPodAkcePamet && this.varianta.ExistujeVratkaNaVariante()) {
                MessageBox.Show("Na stavbě je vystavena vratka výzisku, před změnou typu stavby je nutné vratku výzisku smazat.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.cbKodPodAkce.SelectedIndexChanged -= new EventHandler(this.cbKodPodAkce_SelectedIndexChanged);
                    this.cbKodPodAkce.SelectedIndex = this.cbKodPodAkcePamet;
                this.cbKodPodAkce.SelectedIndexChanged += new EventHandler(this.cbKodPodAkce_SelectedIndexChanged);
                return;
            }
                // The combo index itself is stored as kod_podakce, so the item order defines the
                // stored codes, and an empty selection stores -1.
                this.ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["kod_podakce"] = cbKodPodAkce.SelectedIndex;
                
                // panel10 turns red while no value is chosen and grey once one is.
                if (cbKodPodAkce.SelectedIndex == -1) {
                    this.panel10.BackColor = Color.FromArgb(255, 100, 100);
                }
                else {
                    this.panel10.BackColor = Color.FromArgb(204, 204, 204);
                }
                // A non-decimal value counts as zero. VisibleNad30Mil(true) is called only when
                // both hold: the amount exceeds LIMITPODAKCE and index 1 is selected. An amount
                // above the limit with index 0 still passes false.
                if ((this.c1PredpokladVyseNakladuDPH.Value is decimal ? (decimal)this.c1PredpokladVyseNakladuDPH.Value : decimal.Zero) > LIMITPODAKCE && this.cbKodPodAkce.SelectedIndex == 1) {
                    VisibleNad30Mil(true);
                } else {
                    VisibleNad30Mil(false);
                }      
        }

        private void ucAutoLookUpTextBox1_OnKodXChanged(object zdroj) {
            if (this.nacitani) {
                return;
            }
            // When r_zakazky_zarad_plan_utvar has any rows, a lookup value other than the stored
            // k_isprofond is rejected and the stored one is put back.
            if ((this.ds.Tables["r_zakazky_var"].Rows[0]["k_isprofond"] != (this.ucAutoLookUpTextBox1.likeTextBox.KodX) ) && (this.ds.Tables["r_zakazky_zarad_plan_utvar"].Rows.Count != 0))
            {
                // nacitani is set around the revert, so the KodX assignment does not run this
                // handler's write-back logic again.
                nacitani = true;
                this.ucAutoLookUpTextBox1.likeTextBox.KodX = this.ds.Tables["r_zakazky_var"].Rows[0]["k_isprofond"];
                nacitani = false;
                MessageBox.Show("Nelze měnit isprofond, stavba je zařazena v plánu.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Accepted change: the code goes into row 0 of r_zakazky_var and isprofondChanged
            // records it.
            this.ds.Tables["r_zakazky_var"].Rows[0]["k_isprofond"] = this.ucAutoLookUpTextBox1.likeTextBox.KodX;
            isprofondChanged = true;
        }

        private void dtpZrusitAkci_ValueChanged(object sender, EventArgs e) {
            if (!this.nacitani) {
                // An empty picker is stored as DBNull; otherwise the picker's value is written to
                // row 0.
                if (dtpZrusitAkci.Value == null) {
                    this.ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["datum_zruseni_akce"] = DBNull.Value;
                } else {
                    this.ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["datum_zruseni_akce"] = this.dtpZrusitAkci.Value;
                }                
            }
        }
        /// <summary>
        /// Inserts an amendment under the contract containing the grid's current row. Grid row
        /// minus one is used as the table row index. The method walks up to the nearest row without
        /// k_predch (the original contract) and counts the amendments that follow it. It then
        /// builds the new row from the original and inserts it after the last amendment.
        /// </summary>
        private void menuItemPodrizena_Click(object sender, EventArgs e) {
            //je-li poslední používaný řádek prázdný tabulka smluvní vztahy, nepřidává nový dodatek
            if (AreAllColumnsEmpty(this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[this.c1FGRMS_SmluvniVztahy.Row - 1])) {
                return;
            }
            int IndexURadkuOriginalniSmlouvy = -1;

            //najdi první nadřazenou smlouvu
            for (int i = this.c1FGRMS_SmluvniVztahy.Row - 1; i >= 0; i--) {
                if (ds.Tables["r_zakazky_smluvni_vztahy"].Rows[i]["k_predch"] == DBNull.Value)
                {
                    IndexURadkuOriginalniSmlouvy = i;
                    break;
                }
            }
            int poradi_dodatku = 0;
            //zjisti kolik jiz je k této smlouvě podrizenu
            for (int i = IndexURadkuOriginalniSmlouvy + 1; i < this.c1FGRMS_SmluvniVztahy.Rows.Count - 1; i++) {
                if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[i]["k_predch"] == DBNull.Value) {
                    break;
                }
                else if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[i]["k_predch"] != DBNull.Value) {
                    poradi_dodatku++;
                }
            }
            // An unsaved original gets a temporary kod from kodSmluvniVztahy, and the counter is
            // decremented. This gives each unsaved original a distinct key that its amendments can
            // reference in k_predch. Example: if the counter is -3, the original gets -3 and the
            // next one would get -4.
            if (ds.Tables["r_zakazky_smluvni_vztahy"].Rows[IndexURadkuOriginalniSmlouvy]["kod"] == DBNull.Value) {
                ds.Tables["r_zakazky_smluvni_vztahy"].Rows[IndexURadkuOriginalniSmlouvy]["kod"] = kodSmluvniVztahy;
                kodSmluvniVztahy--;
            }

            // The amendment copies the contract type, its description, the supplier and the
            // subject from the original. It links to the original through k_predch.
            DataRow PridavanaPodrizenaSmlouva = ds.Tables["r_zakazky_smluvni_vztahy"].NewRow();
            PridavanaPodrizenaSmlouva["typ_smlouva"] = "Dodatek ke smlouvě";
            PridavanaPodrizenaSmlouva["k_predch"] = ds.Tables["r_zakazky_smluvni_vztahy"].Rows[IndexURadkuOriginalniSmlouvy]["kod"];
            PridavanaPodrizenaSmlouva["typ_smlouvy"] = ds.Tables["r_zakazky_smluvni_vztahy"].Rows[IndexURadkuOriginalniSmlouvy]["typ_smlouvy"];
            PridavanaPodrizenaSmlouva["typ_smlouvy_popis"] = ds.Tables["r_zakazky_smluvni_vztahy"].Rows[IndexURadkuOriginalniSmlouvy]["typ_smlouvy_popis"];
            PridavanaPodrizenaSmlouva["k_dodavatel"] = ds.Tables["r_zakazky_smluvni_vztahy"].Rows[IndexURadkuOriginalniSmlouvy]["k_dodavatel"];
            PridavanaPodrizenaSmlouva["dodavatel"] = ds.Tables["r_zakazky_smluvni_vztahy"].Rows[IndexURadkuOriginalniSmlouvy]["dodavatel"];
            PridavanaPodrizenaSmlouva["predmet_smlouvy"] = ds.Tables["r_zakazky_smluvni_vztahy"].Rows[IndexURadkuOriginalniSmlouvy]["predmet_smlouvy"];
            // The first amendment appends ".1" to the original's trimmed ID, so "12" becomes
            // "12.1". Later ones take the last amendment's ID, parse the part after its last dot,
            // and add one, so "12.3" becomes "12.4". If parsing fails, TryParse leaves 0 and the
            // result ends in ".1".
            if (poradi_dodatku == 0) {
                PridavanaPodrizenaSmlouva["ID"] = ds.Tables["r_zakazky_smluvni_vztahy"].Rows[IndexURadkuOriginalniSmlouvy]["ID"].ToString().Trim() + ".1";
            }
            else {
                int cislo = 0;
                int.TryParse(ds.Tables["r_zakazky_smluvni_vztahy"].Rows[IndexURadkuOriginalniSmlouvy + poradi_dodatku]["ID"].ToString().Trim().Substring(ds.Tables["r_zakazky_smluvni_vztahy"].Rows[IndexURadkuOriginalniSmlouvy + poradi_dodatku]["ID"].ToString().Trim().LastIndexOf(".") + 1, (ds.Tables["r_zakazky_smluvni_vztahy"].Rows[IndexURadkuOriginalniSmlouvy + poradi_dodatku]["ID"].ToString().Trim().Length - (ds.Tables["r_zakazky_smluvni_vztahy"].Rows[IndexURadkuOriginalniSmlouvy + poradi_dodatku]["ID"].ToString().Trim().LastIndexOf(".") + 1))), out cislo);
                cislo++;
                PridavanaPodrizenaSmlouva["ID"] = ds.Tables["r_zakazky_smluvni_vztahy"].Rows[IndexURadkuOriginalniSmlouvy + poradi_dodatku]["ID"].ToString().Trim().Substring(0, ds.Tables["r_zakazky_smluvni_vztahy"].Rows[IndexURadkuOriginalniSmlouvy + poradi_dodatku]["ID"].ToString().Trim().LastIndexOf(".")) + "." + cislo.ToString();
            }
            // Contract types "5" and "7" get registr_smluv preset to a fixed text.
            if (PridavanaPodrizenaSmlouva["typ_smlouvy"].ToString().Trim() == "5" || PridavanaPodrizenaSmlouva["typ_smlouvy"].ToString().Trim() == "7") {
                PridavanaPodrizenaSmlouva["registr_smluv"] = "nezadává se";
            }
            // Inserting directly after the last amendment keeps each original followed by its
            // amendments. Both loops above depend on that layout.
            ds.Tables["r_zakazky_smluvni_vztahy"].Rows.InsertAt(PridavanaPodrizenaSmlouva, IndexURadkuOriginalniSmlouvy + poradi_dodatku + 1);
        }

        private void c1PredpokladVyseNakladuDPH_Enter(object sender, EventArgs e) {
            // The value held on entry is what the Leave handler restores when the new value is
            // rejected.
            c1PredpokladVyseNakladuDPHValue = c1PredpokladVyseNakladuDPH.Value;
        }

        private void c1PredpokladVyseNakladuDPH_Leave(object sender, EventArgs e)
        {
            // The minimum is the first cell of the first returned table minus the first cell of
            // the second, with non-decimal cells counted as zero. Example: 1,000,000 and 200,000
            // give 800,000, so entering 750,000 is rolled back to the value held on entry. A
            // non-decimal field value skips the check.
            DataSet limits = varianta.VratDataLimitCKKontrola();
            object limitCK = limits.Tables[0].Rows[0][0];
            object mzpr = limits.Tables[1].Rows[0][0];
            if (c1PredpokladVyseNakladuDPH.Value is decimal) {
                if ((decimal)c1PredpokladVyseNakladuDPH.Value < ((limitCK is decimal ? (decimal)limitCK : decimal.Zero) - (mzpr is decimal ? (decimal)mzpr : decimal.Zero))) {
                    MessageBox.Show("Hodnota předpokládaných nákladů s DPH nesmí být nižší než hodnota čerpaných zdrojů VELNEVIO (vč. Výzisků).", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    c1PredpokladVyseNakladuDPH.Value = c1PredpokladVyseNakladuDPHValue;
                }
            }
        }

        private void cbKodPodAkce_Enter(object sender, EventArgs e) {
            // Stored so cbKodPodAkce_SelectedIndexChanged can detect a real change and undo it.
            this.cbKodPodAkcePamet = this.cbKodPodAkce.SelectedIndex;
        }

        /// <summary>
        /// Each resize handler copies the resized page's size to tabPage2 and tabPage8, keeping
        /// those pages the same size as the page that changed.
        /// </summary>
        private void tabPage1_Resize(object sender, EventArgs e) {
            this.tabPage2.Size = new Size(this.tabPage1.Size.Width, this.tabPage1.Size.Height);
            this.tabPage8.Size = new Size(this.tabPage1.Size.Width, this.tabPage1.Size.Height);
        }

        private void tabPage2_Resize(object sender, EventArgs e) {
            this.tabPage8.Size = new Size(this.tabPage2.Size.Width, this.tabPage2.Size.Height);
        }

        private void tabPage3_Resize(object sender, EventArgs e) {
            this.tabPage2.Size = new Size(this.tabPage3.Size.Width, this.tabPage3.Size.Height);
            this.tabPage8.Size = new Size(this.tabPage3.Size.Width, this.tabPage3.Size.Height);
        }

        private void tabPage6_Resize(object sender, EventArgs e) {
            this.tabPage2.Size = new Size(this.tabPage6.Size.Width, this.tabPage6.Size.Height);
            this.tabPage8.Size = new Size(this.tabPage6.Size.Width, this.tabPage6.Size.Height);
        }

        private void tabPage7_Resize(object sender, EventArgs e) {
            this.tabPage2.Size = new Size(this.tabPage7.Size.Width, this.tabPage7.Size.Height);
            this.tabPage8.Size = new Size(this.tabPage7.Size.Width, this.tabPage7.Size.Height);
        }

        private void tabPage8_Resize(object sender, EventArgs e) {
            this.tabPage2.Size = new Size(this.tabPage8.Size.Width, this.tabPage8.Size.Height);
        }

        private void tabPageVyhodnoceni_Resize(object sender, EventArgs e) {
            this.tabPage2.Size = new Size(this.tabPageVyhodnoceni.Size.Width, this.tabPageVyhodnoceni.Size.Height);
            this.tabPage8.Size = new Size(this.tabPageVyhodnoceni.Size.Width, this.tabPageVyhodnoceni.Size.Height);
        }

        #region Dodavatel_spravce

        /// <summary>
        /// Syncs the investor lookup into k_dodavatel of the main form's r_zakazky. -1 stands for
        /// "none" on both sides, so DBNull and a cleared lookup compare equal. The value is
        /// written, and the main form's change flag set, only when the two differ. Example: stored
        /// 7 and lookup cleared gives 7 ≠ -1, so DBNull is written.
        /// </summary>
        void ucAutoLookUp_Investor_OnKodXChanged(object zdroj)
        {   
            if (this.nacitani) {
                return;
            }

            object dodavatel1 = null;
            dodavatel1 = this.hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_dodavatel"];
            int dod1_int = -1;
            int dod2_int = -1;

            if (dodavatel1 != DBNull.Value)
            {
                dod1_int = (int)dodavatel1;
            }

            if (this.ucAutoLookUp_Investor.likeTextBox.KodX != DBNull.Value) 
            {
            dod2_int = (int)this.ucAutoLookUp_Investor.likeTextBox.KodX;
            }

            if (dod1_int != dod2_int)
            {
                if (dod2_int != -1)
                {
                    this.hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_dodavatel"] = dod2_int;
                }
                else
                {
                    this.hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_dodavatel"] = DBNull.Value;
                }

                this.hlavni.AktivujJeZmena(true);
            }
        }

        private void textBoxZnackaZakazka_TextChanged(object sender, EventArgs e)
        {
            if (this.nacitani) { return; }

            // Every text change is copied into znacka and marks the main form as changed.
            this.hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["znacka"] = this.textBoxZnackaZakazka.Text;
            this.hlavni.AktivujJeZmena(true);
        }

        private void textBoxNazevZakazky_TextChanged(object sender, EventArgs e)
        {
            if (this.nacitani) { return; }
            this.hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["nazev"] = this.textBoxNazevZakazky.Text;

            // An empty name turns panel11 red, matching how panel10 marks a missing selection in
            // cbKodPodAkce.
            if (this.textBoxNazevZakazky.Text == "")
            {
                this.panel11.BackColor = Color.FromArgb(255, 100, 100);
            }
            else {
                this.panel11.BackColor = Color.FromArgb(204, 204, 204);
            }
            this.hlavni.AktivujJeZmena(true);

        }
        #endregion

        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e) {

        }
    }
}
