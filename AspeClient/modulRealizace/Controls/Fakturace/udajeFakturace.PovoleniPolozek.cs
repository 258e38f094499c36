/*
 * Keeps the invoice editor's controls consistent with the invoice and its currently selected item
 * line. nastavEnabledProPolozky reads the header row in ds.Tables[0] and the selected row in
 * ds.Tables[1]. From them it picks a VypocetFakturace.STAV for both calculation panels and enables
 * or disables tabs, buttons, combos and the VRN lookup. When the user moves to another row of
 * c1FlexGrid1, c1FlexGrid1_AfterRowColChange calls vymenData. vymenData writes the shared editors
 * back into the row being left, loads the new row into them and reapplies the enable rules, after
 * which the subcontract grid is reloaded for the new row's kod.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;


using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.SdileneCtrls.TextBoxs;

using System.Web.Services.Protocols;
using C1.Win.C1FlexGrid;
using AspeClient.Rozpocet;

using AspeClient.modulWorkflow;
using AspeSdilene;

namespace AspeClient.modulRealizace.Controls.Fakturace
{
    using C1.Win.C1Input;
    using AspeClient.modulAspe;
    using AspeServer;
    using AspeClient.modulCiselniky;

    public partial class udajeFakturace : ProVypocetFA
    {
        #region privatni metody
        /// <summary>
        /// Recomputes which controls are editable from the current data and selection; vymenData
        /// calls it after every row swap so the editors match the newly loaded row. Settings are
        /// applied in order and later assignments win, so the last assignment to a control on a
        /// path is the one that sticks.
        /// </summary>
        [Modify("HO", "2.12.2004")]
        [Modify("HO", "10.1.2005", TypUpravy.Oprava, Popis = "Nastaveni enabled pro subdodavky - oprava chyby pri smazani posledni subdodavky, kdy zustalo zapnute enabled")]
        private void nastavEnabledProPolozky()
        {
            // The invoice is locked when closing is on and the closing date is on or after the
            // header's "vystaveni" date (compared by date only), or when k_fa_Sdruzeni holds a
            // positive key. In that case only the two panels are switched to BEZ_EDITACI and no
            // other control is touched.
            if ((uzavirat_cerpani && dat_uzaverky.Date >= Convert.ToDateTime(ds.Tables[0].Rows[0]["vystaveni"]).Date) || GlobalObj.VratJakoIntIDBnull(ds.Tables[0].Rows[0]["k_fa_Sdruzeni"]) > 0)
            {
                vypocetFakturace1.NastavEnabled(VypocetFakturace.STAV.BEZ_EDITACI,1);
                vypocetFakturace2.NastavEnabled(VypocetFakturace.STAV.BEZ_EDITACI,2);

            }
            else
            {
                // Subcontract editing needs a real row in c1FlexGrid2 (row 0 is excluded) and
                // cb_typ_zadani not at index 0.
                if (c1FlexGrid2.Row < 1 || cb_typ_zadani.SelectedIndex == 0)
                {
                    nastavEnabledProSubdodavky(false);
                }
                else
                {
                    nastavEnabledProSubdodavky(true); ;
                }

                // Without a loaded DataSet with tables the else branch below switches both panels
                // to NIC and disables the item tabs.
                if (ds != null && ds.Tables.Count > 0)
                {
                    // typ_zadani 0 means items come from the zjistovak; any other value is treated
                    // as manually entered (see the else comment).
                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["typ_zadani"]) == 0)
                    {
                        vypocetFakturace1.NastavEnabled(VypocetFakturace.STAV.ZE_ZJISTOVAKU,1);
                        vypocetFakturace2.NastavEnabled(VypocetFakturace.STAV.ZE_ZJISTOVAKU, 2);

                        // The VAT type is fixed in this mode, while both item tabs stay usable.
                        cBTypDph.Enabled = false;
                        tabPage2.Enabled = true;
                        tabPage3.Enabled = true;
                        // Grid rows are offset by one against the data index passed to najdiRow,
                        // so grid row 1 maps to index 0; a null result skips all row-specific
                        // settings.
                        DataRow row = najdiRow(ds.Tables[1], c1FlexGrid1.Row - 1);
                        if (row != null)
                        {
                            if (Convert.ToInt32(ds.Tables[0].Rows[0]["typ_zadani"]) == 0)
                            {

                                // typ_polozky_fa 1 marks a PSR item. Only that kind gets button6,
                                // the VRN checkbox and an editable lookup. Any other item is
                                // reset: VRN unchecked and KodX set to -1.
                                if (Convert.ToInt32(row["typ_polozky_fa"]) == 1)
                                {
                                    button6.Enabled = true;
                                    vypocetFakturace1.NastavEnabled(VypocetFakturace.STAV.RUCNE_ZADANA_S_POLOZKAMI, 1);
                                    vypocetFakturace2.NastavEnabled(VypocetFakturace.STAV.RUCNE_ZADANA_S_POLOZKAMI, 2);
                                    
                                    chbVRN.Enabled = true;
                                    ucAutoLookUpTextBox2.Enabled = true;
                                    ucAutoLookUpTextBox2.ReadOnly = false;
                                }
                                else
                                {
                                    button6.Enabled = false;
                                    vypocetFakturace1.NastavEnabled(VypocetFakturace.STAV.ZE_ZJISTOVAKU,1);
                                    vypocetFakturace2.NastavEnabled(VypocetFakturace.STAV.ZE_ZJISTOVAKU,2);
                                    
                                    chbVRN.Checked = false;
                                    chbVRN.Enabled = false;
                                    ucAutoLookUpTextBox2.likeTextBox.KodX = -1;
                                    ucAutoLookUpTextBox2.Enabled = false;
                                    ucAutoLookUpTextBox2.ReadOnly = true;

                                }
                                // With VRN checked the object selector is turned off, because the
                                // item is tied to the PSR lookup instead of an object.
                                if (chbVRN.Checked)
                                {
                                    this.vyberObjektu1.Enabled = false;
                                }
                                else
                                {
                                    chbVRN.Enabled = false;
                                    ucAutoLookUpTextBox2.Enabled = false;
                                    ucAutoLookUpTextBox2.ReadOnly = true;
                                }
                                button5.Enabled = true;

                            }
                            else 
                            {
                            }
                        }
                        // The entry type can be changed only while Tables[1] has no non-deleted
                        // item rows.
                        if (existujiNesmazaneRows(ds.Tables[1]))
                            cb_typ_zadani.Enabled = false;
                        else
                            cb_typ_zadani.Enabled = true;
                        // These run after the row-specific branch, so they override it. For
                        // example, button6 always ends disabled in this mode, even for a PSR item.
                        button5.Enabled = true;
                        cBTypFa.Enabled = false;
                        button7.Enabled = true;
                        button6.Enabled = false;

                        button12.Enabled = false;
                        vyberObjektu1.Enabled = false;
                        // The month and year are not editable in zjistovak mode; the manual branch
                        // enables them at its end.
                        cb_mesic.Enabled = false;
                        tb_rok.Enabled = false;
                    }
                    else // Z TYPU ZADANI 1 = RUCNE_ZADAVANE
                    {
                        cBTypFa.Enabled = true;
                        button5.Enabled = true;

                        button6.Enabled = true;
                        button7.Enabled = false;

                        this.vyberObjektu1.Enabled = true;
                        button12.Enabled = true;

                        cBTypDph.Enabled = true;

                        // cBTypFa index 1 is the advance invoice. It uses the ZALOHA state,
                        // disables both item tabs and locks the entry type.
                        if (cBTypFa.SelectedIndex == 1) // ZALOHOVA FAKTURA
                        {
                            vypocetFakturace1.NastavEnabled(VypocetFakturace.STAV.ZALOHA, 1);
                            vypocetFakturace2.NastavEnabled(VypocetFakturace.STAV.ZALOHA, 2);
                            tabPage2.Enabled = false;
                            tabPage3.Enabled = false;
                            cb_typ_zadani.Enabled = false;
                        }
                        else if (cBTypFa.SelectedIndex == 2) // VALORIZACNI FAKTURA
                        {
                            // Index 2 is the valorization invoice. Items stay editable on
                            // tabPage2, but subcontracts on tabPage3 are disabled.
                            vypocetFakturace1.NastavEnabled(VypocetFakturace.STAV.VALORIZACNI, 1);
                            vypocetFakturace2.NastavEnabled(VypocetFakturace.STAV.VALORIZACNI, 2);

                            tabPage2.Enabled = true;
                            tabPage3.Enabled = false;

                            cb_typ_zadani.Enabled = false;

                            // Same grid-to-data offset of one as above; with no matching row only
                            // the settings above apply.
                            DataRow row = najdiRow(ds.Tables[1], c1FlexGrid1.Row - 1);
                            if (row != null)
                            {
                                if (Convert.ToInt32(ds.Tables[0].Rows[0]["typ_zadani"]) == 0)
                                {
                                    if (Convert.ToInt32(row["typ_polozky_fa"]) == 1)
                                    {
                                        // v pripade ze je polozka z psr
                                        button6.Enabled = true;
                                        vypocetFakturace1.NastavEnabled(VypocetFakturace.STAV.VALORIZACNI_S_POLOZKAMI, 1);
                                        vypocetFakturace2.NastavEnabled(VypocetFakturace.STAV.VALORIZACNI_S_POLOZKAMI, 2);
                                        chbVRN.Enabled = true;
                                        ucAutoLookUpTextBox2.Enabled = true;
                                        ucAutoLookUpTextBox2.ReadOnly = false;
                                    }
                                    else
                                    {
                                        // v pripade ze je polozka z zjistovaku
                                        button6.Enabled = false;
                                        vypocetFakturace1.NastavEnabled(VypocetFakturace.STAV.ZE_ZJISTOVAKU, 1);
                                        vypocetFakturace2.NastavEnabled(VypocetFakturace.STAV.ZE_ZJISTOVAKU, 2);
                                        chbVRN.Checked = false;
                                        chbVRN.Enabled = false;
                                        ucAutoLookUpTextBox2.likeTextBox.KodX = -1;
                                        ucAutoLookUpTextBox2.Enabled = false;
                                        ucAutoLookUpTextBox2.ReadOnly = true;
                                    }
                                    if (chbVRN.Checked)
                                    {
                                        // pokud je zakazka
                                        this.vyberObjektu1.Enabled = false;
                                    }
                                    else
                                    {
                                        chbVRN.Enabled = false;
                                        ucAutoLookUpTextBox2.Enabled = false;
                                        ucAutoLookUpTextBox2.ReadOnly = true;
                                    }
                                    button5.Enabled = true;
                                }
                                else
                                {
                                    // Once non-deleted items exist, both the entry type and the
                                    // invoice type are locked. The Count check avoids indexing a
                                    // missing Tables[1].
                                    if (ds.Tables.Count>1 && existujiNesmazaneRows(ds.Tables[1]))
                                    {
                                        cb_typ_zadani.Enabled = false;
                                        this.cBTypFa.Enabled = false;
                                    }
                                    // The "is int" test makes a DBNull or non-int value fall to
                                    // the else branch instead of throwing in Convert.ToInt32.
                                    if (row["typ_polozky_fa"] is int && Convert.ToInt32(row["typ_polozky_fa"]) == 1)
                                    {
                                        // v pripade ze je polozka z psr
                                        button6.Enabled = true;
                                        vypocetFakturace1.NastavEnabled(VypocetFakturace.STAV.VALORIZACNI_S_POLOZKAMI, 1);
                                        vypocetFakturace2.NastavEnabled(VypocetFakturace.STAV.VALORIZACNI_S_POLOZKAMI, 2);
                                        chbVRN.Enabled = true;
                                        ucAutoLookUpTextBox2.Enabled = true;
                                        ucAutoLookUpTextBox2.ReadOnly = false;
                                    }
                                    else
                                    {
                                        // v pripade ze je polozka z zjistovaku
                                        button6.Enabled = false;
                                        // Both item kinds keep the VALORIZACNI_S_POLOZKAMI state
                                        // here; they differ only in the VRN controls.
                                        vypocetFakturace1.NastavEnabled(VypocetFakturace.STAV.VALORIZACNI_S_POLOZKAMI, 1);
                                        vypocetFakturace2.NastavEnabled(VypocetFakturace.STAV.VALORIZACNI_S_POLOZKAMI, 2);
                                        chbVRN.Checked = false;
                                        chbVRN.Enabled = false;
                                        ucAutoLookUpTextBox2.likeTextBox.KodX = -1;
                                        ucAutoLookUpTextBox2.Enabled = false;
                                        ucAutoLookUpTextBox2.ReadOnly = true;
                                    }

                                    if (chbVRN.Checked)
                                    {
                                        // pokud je zakazka
                                        this.vyberObjektu1.Enabled = false;
                                    }
                                    else
                                    {
                                        chbVRN.Enabled = false;
                                        ucAutoLookUpTextBox2.Enabled = false;
                                        ucAutoLookUpTextBox2.ReadOnly = true;
                                    }
                                    // button6 is enabled again after the branches, so it ends
                                    // enabled on this path whatever the item kind.
                                    button5.Enabled = true;

                                    button6.Enabled = true;
                                }
                            }
                            
                        }
                        else // RADNA FAKTURA
                        {
                            // A regular invoice is configured by what exists: items and
                            // subcontracts, items only, or nothing. Each table index is checked
                            // against Tables.Count before use.
                            if (ds.Tables.Count > 1 && existujiNesmazaneRows(ds.Tables[1]))
                            {
                                if (ds.Tables.Count > 2 && existujiNesmazaneRows(ds.Tables[2]))
                                {
                                    tabPage2.Enabled = true;
                                    tabPage3.Enabled = true;
                                    // With both items (Tables[1]) and subcontracts (Tables[2])
                                    // present, the panels use the combined state.
                                    vypocetFakturace1.NastavEnabled(VypocetFakturace.STAV.RUCNE_ZADANA_S_POLOZKAMI_A_SUBDODAVKAMI, 1);
                                    vypocetFakturace2.NastavEnabled(VypocetFakturace.STAV.RUCNE_ZADANA_S_POLOZKAMI_A_SUBDODAVKAMI, 2);
                                   
                                    vyberObjektu1.Enabled = true;
                                    cb_typ_zadani.Enabled = true;
                                    cBTypFa.Enabled = true;
                                }
                                else
                                {
                                    tabPage2.Enabled = true;
                                    tabPage3.Enabled = true;
                                    vypocetFakturace1.NastavEnabled(VypocetFakturace.STAV.RUCNE_ZADANA_S_POLOZKAMI, 1);
                                    vypocetFakturace2.NastavEnabled(VypocetFakturace.STAV.RUCNE_ZADANA_S_POLOZKAMI, 2);

                                    vyberObjektu1.Enabled = true;
                                    
                                    chbVRN.Enabled = true;
                                    // The PSR lookup follows the checkbox: editable when VRN is
                                    // checked, read-only otherwise.
                                    ucAutoLookUpTextBox2.Enabled = chbVRN.Checked;
                                    ucAutoLookUpTextBox2.ReadOnly = !chbVRN.Checked;
                                    cb_typ_zadani.Enabled = true;
                                    cBTypFa.Enabled = true;
                                }
                                // These overwrite the values set in both inner branches, so having
                                // items always locks the entry type and the invoice type.
                                cb_typ_zadani.Enabled = false;
                                cBTypFa.Enabled = false;
                            }
                            else
                            {
                                tabPage2.Enabled = true;
                                tabPage3.Enabled = true;
                                // With no items, the panels take manual totals, VRN is off and
                                // both type combos remain changeable.
                                vypocetFakturace1.NastavEnabled(VypocetFakturace.STAV.RUCNE_ZADANA_BEZ_POLOZEK, 1);
                                vypocetFakturace2.NastavEnabled(VypocetFakturace.STAV.RUCNE_ZADANA_BEZ_POLOZEK, 2);

                                vyberObjektu1.Enabled = false;
                                chbVRN.Enabled = false;
                                ucAutoLookUpTextBox2.Enabled = false;
                                ucAutoLookUpTextBox2.ReadOnly = true;
                                cb_typ_zadani.Enabled = true;
                                cBTypFa.Enabled = true;
                            }
                        }
                        // Runs for every manual invoice type after the branches above and
                        // overrides their enabling of the object selector when VRN is checked.
                        if (chbVRN.Checked)
                        {
                            // pokud je zakazka
                            this.vyberObjektu1.Enabled = false;
                        }
                        else
                        {

                        }
                        // Unlike zjistovak mode, manual invoices let the user set the billing
                        // month and year.
                        cb_mesic.Enabled = true;
                        tb_rok.Enabled = true;
                    }
                }
                else
                {
                    // Reached only when ds is null or has no tables.
                    vypocetFakturace1.NastavEnabled(VypocetFakturace.STAV.NIC,1);
                    vypocetFakturace2.NastavEnabled(VypocetFakturace.STAV.NIC,2);

                    tabPage2.Enabled = false;
                    tabPage3.Enabled = false;
                }
            }
               
        }

        /// <summary>
        /// Row-change handler for the item grid. It is ignored while data is loading (NacitamData).
        /// Zmeneno is captured first and restored at the end, so writing the old row back in
        /// vymenData does not by itself mark the form as changed.
        /// </summary>
        [Modify("HO", "1.9.2004", TypUpravy.Zmena)]
        private void c1FlexGrid1_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            if (NacitamData) return;
            bool zmeneno = this.Zmeneno;

            // A null argument leaves without touching anything, so Zmeneno needs no restoring on
            // this path.
            if (e == null) return;
            // TopRow 0 is the header row and is skipped; only a move onto a data row swaps the
            // editors.
            if (e.NewRange.TopRow > 0 && e.NewRange.TopRow <= c1FlexGrid1.Rows.Count)
            {
                vymenData(e.OldRange.TopRow, e.NewRange.TopRow);
                // The subcontract grid is filled for the new row's "kod" only when that column
                // exists and holds a boxed int. Otherwise -1 is passed, for example for a new row
                // whose key is DBNull.
                if (c1FlexGrid1.Cols.Contains("kod") && c1FlexGrid1[e.NewRange.TopRow, "kod"] is int)
                    nastavFlexSubdodavek((int)c1FlexGrid1[e.NewRange.TopRow, "kod"]); 
                else 
                    nastavFlexSubdodavek(-1);
            }
            this.Zmeneno = zmeneno;
        }

        /// <summary>
        /// Moves the shared editor contents between item rows: saves into oldRow, then loads
        /// newRow. Both arguments are grid row numbers (1-based for data), converted with -1 for
        /// najdiRow. It does nothing while a recalculation runs (prepocitavaSe) or when the row did
        /// not change.
        /// </summary>
        private void vymenData(int oldRow, int newRow)
        {
            if (prepocitavaSe) return;
            if (oldRow != newRow)
            {
                // The rows are taken from the DataView's underlying table, so najdiRow works on
                // the same DataTable the grid is bound to.
                DataTable tbl = (c1FlexGrid1.DataSource as DataView).Table;
                DataRow par = najdiRow(tbl, oldRow-1);
                if (par != null)
                {
                    // The old row is written before the new one is loaded. Reversing the order
                    // would store the new row's values into the old row, because both rows share
                    // the same editor controls.
                    par["typ_polozky_fa"] = chbVRN.Checked ? 1 : 0;
                    if (chbVRN.Checked)
                    {
                        // The PSR key is stored only while VRN is checked; a null KodX is stored
                        // as DBNull.Value.
                        par["k_typ_psr"] = ucAutoLookUpTextBox2.likeTextBox.KodX == null ? DBNull.Value : ucAutoLookUpTextBox2.likeTextBox.KodX;
                    }
                    // An object (k_etapa) is assigned only when exactly one is selected. For
                    // zjistovak items this applies only when VRN is off; for manual entry it
                    // applies always. Zero or several selections leave k_etapa unchanged.
                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["typ_zadani"]) == 0)
                    {
                        if (!chbVRN.Checked)
                        {
                            ArrayList aKody = vyberObjektu1.vratKodyObjektu();
                            if (aKody.Count == 1) par["k_etapa"] = (int)aKody[0];
                        }
                    }
                    else
                    {
                        ArrayList aKody = vyberObjektu1.vratKodyObjektu();
                        if (aKody.Count == 1) par["k_etapa"] = (int)aKody[0];
                    }
                    // The calculation panel writes its own amounts into the row being left.
                    vypocetFakturace2.UlozData(par);
                    
                }
                par = najdiRow(tbl, newRow-1);
                if (par != null)
                {
                    
                    // These enablings are provisional: nastavEnabledProPolozky at the end may
                    // disable them again according to the loaded row.
                    chbVRN.Enabled = true;
                    ucAutoLookUpTextBox2.Enabled = true;
                    ucAutoLookUpTextBox2.ReadOnly = false;
                    // Loads the new row into the panel together with the form-level retention
                    // type, valorization and VAT-transfer settings, then refreshes the VRN
                    // controls from the row.
                    vypocetFakturace2.NactiData(par, typ_pozastavka, ValorizacniFA, prenes_DPH);
                    NastavVRNObject(par);
                }
                // Runs even when neither row was found, so the controls always reflect the current
                // grid selection after a real row change.
                nastavEnabledProPolozky();
            }
        }

        #endregion

    }
}
