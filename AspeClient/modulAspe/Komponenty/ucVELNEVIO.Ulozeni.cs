/*
 * Handles edit tracking and saving on the Rozpis podakcí tab of this control. Change handlers are
 * attached to the tab's inputs so that edits made outside loading set tabRozpisPodAkceChanged, and
 * the external ID is kept to digits only. Uloz is the main save path: it returns early when the
 * variant has no kod or a non-current version is shown, and it may clear the Zadání stavby data
 * when the sub-action type changes. It then compares the data set with a RejectChanges copy to
 * find real edits in five child tables, and asks the user to save when any are found. After
 * validation it writes each changed child table through varianta, then the main data set, and
 * reloads the data and grids in a finally block. The four tab*Changed flags, novaVerze and
 * nacitani are fields declared outside this file and shared with btnStorno_Click, which offers a
 * shorter save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using AspeClient;
using AspeClient.Tools;

using AspeServer.Interface;


using AspeSdilene;

namespace AspeClient.modulAspe.Komponenty
{
    public partial class ucVELNEVIO : AspeBaseControl
    {
        #region Funkcionalita ovládacích prvků na záložce Rozpis podakcí

        /// <summary>
        /// Attaches every input of the tab to txtBox_TextChanged_rozpis_podakce so that any edit
        /// marks the tab changed, and attaches a few controls to their own handlers as well. It
        /// must be paired with odregistrujTextBoxyRozpisPodakci, because calling it twice without
        /// unregistering in between attaches each handler twice. Uloz unregisters and re-registers
        /// around its direct column writes.
        /// </summary>
        private void registrujTextBoxyRozpisPodakci()
        {
            tbOznaceniAkce.txtBox.TextChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);
            ddpStaniceni.txtBox.TextChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);
            DDPPopisPodakce.txtBox.TextChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);
            DDPDuvodZruseni.txtBox.TextChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);
            DDPObjizdneTrasy.txtBox.TextChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);
            dtpTerminRealOd.ValueChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);
            // Each date picker gets the generic change flag first and its own handler second, and
            // .NET multicast delegates run in subscription order, so the flag is set before the
            // picker-specific handler runs.
            dtpTerminRealOd.ValueChanged += new EventHandler(dtpTerminRealOd_ValueChanged);
            dtpTerminRealDo.ValueChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);
            dtpTerminRealDo.ValueChanged += new EventHandler(dtpTerminRealDo_ValueChanged);
            dtpZahajeniReal.ValueChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);
            dtpZahajeniReal.ValueChanged += new EventHandler(dtpZahajeniReal_ValueChanged);
            dtpDokonceniReal.ValueChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);
            dtpDokonceniReal.ValueChanged += new EventHandler(dtpDokonceniReal_ValueChanged);
            dtpZrusitAkci.ValueChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);
            chbZrusitAkci.CheckedChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);
            // chbVyrazeno_CheckedChanged copies the check state into the data row, in addition to
            // marking the tab changed.
            chbZrusitAkci.CheckedChanged += new EventHandler(chbVyrazeno_CheckedChanged);

            c1PredpokladVyseNakladuDPH.box.ValueChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);
            c1TbSkutecneFinancovani.box.ValueChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);
            cbKodPodAkce.SelectedIndexChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);
            cbTypPodAkce.SelectedIndexChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);
            tbExtID.txtBox.TextChanged += new EventHandler(txtBox_TextChanged_rozpis_podakce);

            // The KeyPress filter blocks typed non-digits, while extIdChanged also catches text
            // that arrives without a key press, such as pasted text, and stores the value in
            // id_externi.
            tbExtID.txtBox.TextChanged += new EventHandler(extIdChanged);
            tbExtID.txtBox.KeyPress += new KeyPressEventHandler(txtBox_KeyPress);
            
            cbTypPodAkce.SelectedIndexChanged += new EventHandler(cbTypPodAkce_SelectedIndexChanged);

            cmbVerze.SelectedIndexChanged += new EventHandler(cmbVerze_SelectedIndexChanged);
            // Enter records the selected index at the moment the combo gains focus, before the
            // user changes the selection.
            cmbVerze.Enter += new EventHandler(cmbVerze_Enter);
            
        }

        /// <summary>
        /// Writes the check state to akce_vyrazena in row 0 only outside loading. It assumes
        /// r_zakazky_dopln_udaje already has a row.
        /// </summary>
        private void chbVyrazeno_CheckedChanged(object sender, EventArgs e)
        {
            if (!nacitani)
            {
                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["akce_vyrazena"] = chbZrusitAkci.Checked;
            }
        }

        private void txtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true suppresses the key: '5' or Backspace passes, while 'a' or
            // '-' is dropped.
            e.Handled = !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Removes the same handlers. Removing through a new delegate instance works because
        /// delegate equality compares the target object and the method.
        /// </summary>
        private void odregistrujTextBoxyRozpisPodakci()
        {
            tbOznaceniAkce.txtBox.TextChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);
            ddpStaniceni.txtBox.TextChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);
            DDPPopisPodakce.txtBox.TextChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);
            DDPDuvodZruseni.txtBox.TextChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);
            DDPObjizdneTrasy.txtBox.TextChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);
            dtpTerminRealOd.ValueChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);
            dtpTerminRealOd.ValueChanged -= new EventHandler(dtpTerminRealOd_ValueChanged);
            dtpTerminRealDo.ValueChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);
            dtpTerminRealDo.ValueChanged -= new EventHandler(dtpTerminRealDo_ValueChanged);
            dtpZahajeniReal.ValueChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);
            dtpZahajeniReal.ValueChanged -= new EventHandler(dtpZahajeniReal_ValueChanged);
            dtpDokonceniReal.ValueChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);
            dtpDokonceniReal.ValueChanged -= new EventHandler(dtpDokonceniReal_ValueChanged);
            dtpZrusitAkci.ValueChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);
            chbZrusitAkci.CheckedChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);

            c1PredpokladVyseNakladuDPH.box.ValueChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);
            c1TbSkutecneFinancovani.box.ValueChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);
            cbKodPodAkce.SelectedIndexChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);
            cbTypPodAkce.SelectedIndexChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);
            tbExtID.txtBox.TextChanged -= new EventHandler(txtBox_TextChanged_rozpis_podakce);

            tbExtID.txtBox.TextChanged -= new EventHandler(extIdChanged);
            tbExtID.txtBox.KeyPress -= new KeyPressEventHandler(txtBox_KeyPress);
            chbZrusitAkci.CheckedChanged -= new EventHandler(chbVyrazeno_CheckedChanged);

            cbTypPodAkce.SelectedIndexChanged -= new EventHandler(cbTypPodAkce_SelectedIndexChanged);

            cmbVerze.SelectedIndexChanged -= new EventHandler(cmbVerze_SelectedIndexChanged);
            cmbVerze.Enter -= new EventHandler(cmbVerze_Enter);
            
        }

        private void cmbVerze_Enter(object sender, EventArgs e)
        {
            puvodniSelectedIndexComboVerze = cmbVerze.SelectedIndex;
        }

        /// <summary>
        /// Checks the whole text, not just the last character. If any character is not a digit or
        /// control character, the text is restored from id_externi in the first row of the first
        /// table and the method stops, so "12a" reverts to the stored value. Setting Text raises
        /// TextChanged again, and that second pass finds only digits. Empty text stores DBNull
        /// instead of an empty string.
        /// </summary>
        private void extIdChanged(object sender, EventArgs e)
        {
            if (tbExtID.Text != "")
            {
                foreach (char znak in tbExtID.Text.ToCharArray())
                {
                    if (!(Char.IsDigit(znak) || Char.IsControl(znak)))
                    {
                        tbExtID.Text = ds.Tables[0].Rows[0]["id_externi"].ToString();
                        return;
                    }
                }
                ds.Tables[0].Rows[0]["id_externi"] = tbExtID.Text;
            }
            else
            {
                ds.Tables[0].Rows[0]["id_externi"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Only ever sets the flag; clearing is done by Uloz. The nacitani guard keeps values
        /// filled in during loading from counting as user edits.
        /// </summary>
        private void txtBox_TextChanged_rozpis_podakce(object sender, EventArgs e)
        {
            if (!nacitani)
            {
                tabRozpisPodAkceChanged = true;
            }
        }

        /// <summary>
        /// Prompts only when one of the four tab flags is set. Yes saves directly without the
        /// child-table diffing that Uloz does. No only detaches the tab's handlers, and Cancel
        /// returns. None of the branches resets the flags.
        /// </summary>
        private void btnStorno_Click(object sender, EventArgs e)
        {
            if (tabRozpisPodAkceChanged ||
                tabDetailyPodAkceChanged ||
                tabMimoradneSdeleniChanged ||
                tabZadaniStavbyChanged)
            {               
                DialogResult dr = MessageBox.Show("Byly provedeny změny, uložit?", "Aspe", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (dr == DialogResult.Yes)
                {
                    if (ds != null && ds.Tables["r_zakazky_dopln_udaje"].Rows.Count > 0)
                    {
                        try
                        {
                            // CleanPod30Mil runs when the value is not a Decimal, for example when
                            // it is empty, or when it is below LIMITPODAKCE.
                            if (!(c1PredpokladVyseNakladuDPH.Value is Decimal) ||
                                 (Decimal)c1PredpokladVyseNakladuDPH.Value < LIMITPODAKCE)
                            {
                                CleanPod30Mil();
                            }
                            // The second argument is !novaVerze, and novaVerze is cleared only
                            // after the write succeeds. On an exception, the message is shown and
                            // novaVerze keeps its value.
                            varianta.zapisDataVELNEVIO(ds, !novaVerze);
                            novaVerze = false;
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(exc.Message.ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else if (dr == DialogResult.No)
                {
                    odregistrujTextBoxyRozpisPodakci();
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Existing bindings are cleared first, because WinForms throws ArgumentException when a
        /// second binding is added for a property that is already bound.
        /// </summary>
        private void BindControl(Control c, string propertyName, DataSet ds, string navigationPath)
        {
            c.DataBindings.Clear();
            c.DataBindings.Add(propertyName, ds, navigationPath);
        }
        /// <summary>
        /// Osetří pokud system vrati prazdny radek.
        /// </summary>
        /// <param name="dr">radek obsahujici pouze empty nebo DBNull hodnoty</param>
        private bool AreAllColumnsEmpty(DataRow dr)
        {
            // A null row counts as empty. Only null and DBNull count as empty: a column holding an
            // empty string or zero makes the row non-empty.
            if (dr == null)
            {
                return true;
            }
            foreach (var field in dr.ItemArray)
            {
                if (field != null && field != DBNull.Value)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Rozdil tabulek dataTable1 - dataTable2
        /// </summary>
        private DataTable getTablesDiff(DataTable dataTable1, DataTable dataTable2)
        {
            // Except with DataRowComparer.Default compares rows by their column values, so the
            // result holds the rows of dataTable1 whose values match no row of dataTable2, with
            // duplicate rows removed. With the original A, B and the edited A', B, the result is
            // A'. Rows that exist only in dataTable2 are not reported.
            var query = dataTable1.AsEnumerable().Except(dataTable2.AsEnumerable(), DataRowComparer.Default);

            // CopyToDataTable throws on an empty sequence, so an empty DataTable with no columns
            // is returned instead. Callers only iterate its Rows, which is then an empty loop.
            if (!query.Any())
                return new DataTable();

            // The copy has dataTable1's columns, and its rows are new rows, not the rows of ds, so
            // callers can change them without touching ds.
            return query.CopyToDataTable();
        }

        /// <summary>
        /// Returns true when the caller may continue: nothing to save, a non-current version is
        /// shown, the user lacks write rights, the user chose No, or the save succeeded. Returns
        /// false on Cancel, a refused type change, a failed check or a write error, and also when
        /// ds is null after a Yes. With dialog false, no question is asked and the save runs as if
        /// Yes was chosen.
        /// </summary>
        public bool Uloz(bool dialog)
        {
            // A variant without kod has nothing stored to save against, so the method returns true
            // without touching anything.
            object kodVarianty = ((IRstrom)varianta).VratVlastnost("kod");
            if (kodVarianty == null ||
                kodVarianty == DBNull.Value)
            {
                return true;
            }

            // Invoice data is saved first, and only for variants in vrAkceptace state with
            // cenaVarianty pricing. The first argument is the inverse of dialog.
            if ((varianta.TypStav == AspeSdilene.Enums.Zakazky_VAR_typ_stav.vrAkceptace) && (varianta.TypCeny == AspeSdilene.Enums.TypCeny_Varianta.cenaVarianty) && ucVelnevioInvoices1 != null)
            {
                ucVelnevioInvoices1.SaveData(!dialog, true);
            }

            //abych nespoustel dotaz zvlast na ulozeni v tab control (destroy), pak v Shapes atp., priznak "dotazNaSave" se nastavi na false vzdy pri nacteni modul
            DialogResult dialogResult = DialogResult.None;
            dotazNaSave = false;

            // Unless the save was triggered from the version combo or a new version is being
            // created, a selected version other than index 0, or a visible panelVerze, means no
            // save and a true result.
            if (!vyvolatSaveZComboVerze && !novaVerze)
            {
                if (cmbVerze.SelectedIndex != 0 || panelVerze.Visible)
                {
                    return true;
                }
            }

            #region DMSP-1078
                        
            //je-li celkovy zapis, a byl vybran jiny typ podakce, pak se smazou varianty existujici pro puvodni typ podakce
            if (cbTypPodAkce.SelectedIndex>-1 && puvodniHodnodaCbTypPodAkce != -1 && 
                puvodniHodnodaCbTypPodAkce != cbTypPodAkce.SelectedIndex && 
                Convert.ToInt32(ds.Tables["typ_podakce"].Rows[cbTypPodAkce.SelectedIndex]["hodnota"]) == 2) //duplikace podakce)
            {
                // Reached when the type differs from the value remembered at load and the new
                // type's hodnota is 2. On Yes, each stored r_zakazky_oslov_dod row is deleted
                // through its own one-row copy, then the table and related fields are cleared. On
                // No, the method returns false and leaves the flags set.
                if (MessageBox.Show("Údaje na záložce Zadání stavby budou smazány. Opravdu si přejete uložit?"
                    , "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    comboTypVR.SelectedIndex = -1;
                    // Only rows with a razitko value are sent to smazVELNEVIO; other rows are just
                    // dropped by the Clear below.
                    foreach (DataRow dr2 in ds.Tables["r_zakazky_oslov_dod"].Rows)
                    {
                        if (dr2["razitko"] != DBNull.Value)
                        {
                            DataSet dsTmp = new DataSet();
                            dsTmp.Tables.Add(ds.Tables["r_zakazky_oslov_dod"].Clone());
                            dsTmp.Tables[0].Rows.Add(dr2.ItemArray);
                            varianta.smazVELNEVIO(dsTmp);
                        }
                    }

                    // Rows.Clear removes the rows without marking them Deleted. The copy taken
                    // further down is made after this, so the later diff finds no changes in this
                    // table.
                    ds.Tables["r_zakazky_oslov_dod"].Rows.Clear();

                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] = DBNull.Value;
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_predpoklad"] = DBNull.Value;
                    dtpUkonceniVRPredpoklad.Value = DBNull.Value; 
                   
                    ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_skutecne"] = DBNull.Value;
                    dtpUkonceniVRSkutecne.Value = DBNull.Value;
                    DDPPoznamka.txtBox.Text = string.Empty;

                    if (tabControl1.SelectedTab == this.tabPage1)
                    {
                        tabControl1.SelectedIndex = 0;
                    }
                }
                else
                {
                    return false;
                }
            }
            
            #endregion
            
            // Handlers are detached while these columns are written directly from the text boxes
            // and are reattached afterwards, so that any control refresh caused by the writes does
            // not run the change handlers.
            if (tbIRR.Visible)
            {
                odregistrujTextBoxyRozpisPodakci();
                odregistrujTextBoxyDetailyPodakci();
                odregistrujTextBoxyMimoradneSdeleni();
                odregistrujTextBoxyZadaniStavby();

                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["IRR"] = tbIRR.txtBox.Text;
                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["NPV"] = tbNPV.txtBox.Text;
                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["popis_soucas_stav"] = DDPopisSoucStavu.txtBox.Text;
                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["pozadavky"] = DDPPozadavky.txtBox.Text;
                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["zduvodneni"] = DDPZduvodneni.txtBox.Text;
                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["hodnoceni"] = DDPHodnoceni.txtBox.Text;

                registrujTextBoxyRozpisPodakci();
                registrujTextBoxyDetailyPodakci();
                registrujTextBoxyMimoradneSdeleni();
                registrujTextBoxyZadaniStavby();
            }
            
            // Copy keeps row states and original values, and RejectChanges on the copy restores
            // modified rows, drops added rows and restores deleted ones. This gives the data as
            // last loaded or accepted, while ds itself stays unchanged.
            DataSet beforeChangesDS = ds.Copy();
            beforeChangesDS.RejectChanges(); // Revert the changes in the copied data set

            // The difference ds minus the original gives the added or modified rows of the table.
            // A row with one edited value appears, and an untouched row does not.
            DataTable changesToCommitSmluvniVztahy = getTablesDiff(ds.Tables["r_zakazky_smluvni_vztahy"], beforeChangesDS.Tables["r_zakazky_smluvni_vztahy"]);
            bool isAnyChange_SmluvniVztahy = false;

            // Diff rows made only of null or DBNull values, such as a blank new grid row, do not
            // count as a change. The same test is repeated for each table below.
            foreach (DataRow dr in changesToCommitSmluvniVztahy.Rows)
            {
                if (!AreAllColumnsEmpty(dr))
                {
                    isAnyChange_SmluvniVztahy = true;
                    break;
                }
            }

            // Same diff and empty-row test for issued invoices.
            DataTable changesToCommitFaktury = getTablesDiff(ds.Tables["f_faktury_inv_vydane"], beforeChangesDS.Tables["f_faktury_inv_vydane"]);
            bool isAnyChange_Faktury = false;

            foreach (DataRow dr in changesToCommitFaktury.Rows)
            {
                if (!AreAllColumnsEmpty(dr))
                {
                    isAnyChange_Faktury = true;
                    break;
                }
            }

            // Same test for invoice sources. Unlike the other tables, this flag later decides on
            // its own whether aktualizujDataVELNEVIOVyziskZdroje is called.
            var changesToCommitVyzisk = getTablesDiff(ds.Tables["f_faktury_inv_vydane_zdroje"], beforeChangesDS.Tables["f_faktury_inv_vydane_zdroje"]);
            bool isAnyChange_Vyzisk = false;

            foreach (DataRow dr in changesToCommitVyzisk.Rows)
            {
                if (!AreAllColumnsEmpty(dr))
                {
                    isAnyChange_Vyzisk = true;
                    break;
                }
            }

            // Same test for r_zakazky_oslov_dod. It is empty when the type-change branch above has
            // just cleared the table.
            DataTable changesToCommitDodavatele = getTablesDiff(ds.Tables["r_zakazky_oslov_dod"], beforeChangesDS.Tables["r_zakazky_oslov_dod"]);
            bool isAnyChange_Dodavatele = false;

            foreach (DataRow dr in changesToCommitDodavatele.Rows)
            {
                if (!AreAllColumnsEmpty(dr))
                {
                    isAnyChange_Dodavatele = true;
                    break;
                }
            }

            // Same test for financing sources.
            DataTable changesToCommitFinZdrojeVELNEVIO = getTablesDiff(ds.Tables["r_zakazky_fin_zdroje"], 
                        beforeChangesDS.Tables["r_zakazky_fin_zdroje"]);
            bool isAnyChange_changesToCommitFinZdrojeVELNEVIO = false;

            foreach (DataRow dr in changesToCommitFinZdrojeVELNEVIO.Rows)
            {
                if (!AreAllColumnsEmpty(dr))
                {
                    isAnyChange_changesToCommitFinZdrojeVELNEVIO = true;
                    break;
                }
            }

            // The question is asked only when a tab flag, a child-table diff or isprofondChanged
            // shows a change. Without write rights, the rights message is shown, the flags are
            // cleared and true is returned without saving.
            if (dialog)
            {
                if ((tabRozpisPodAkceChanged ||
                   tabDetailyPodAkceChanged ||
                   tabMimoradneSdeleniChanged ||
                   tabZadaniStavbyChanged) ||
                    isAnyChange_SmluvniVztahy ||
                    isAnyChange_Faktury ||
                    isAnyChange_Vyzisk ||
                    isAnyChange_Dodavatele ||
                    isAnyChange_changesToCommitFinZdrojeVELNEVIO ||
                    isprofondChanged)
                {
                    if (!GlobalObj.PravoZapisu)
                    {
                        MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tabRozpisPodAkceChanged = false;
                        tabDetailyPodAkceChanged = false;
                        tabMimoradneSdeleniChanged = false;
                        tabZadaniStavbyChanged = false;
                        return true;
                    }
                    else
                    {
                        dotazNaSave = true;
                        dialogResult = MessageBox.Show("Byly provedeny změny, uložit?", "Aspe", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    }
                }

            }
            // Without a dialog the result is forced to Yes. With a dialog and no detected change
            // it stays None, which leads to the final branch and returns true.
            if (!dialog)
                dialogResult = DialogResult.Yes;
            // The answer is kept in drsVELNEVIO in addition to steering the branches below.
            drsVELNEVIO = dialogResult;
            if (dialogResult == DialogResult.Yes)
            {
                if (ds != null)
                {
                    // Pads the external ID to three digits: "7" becomes "007" and "42" becomes
                    // "042", while empty or longer text is left alone. Setting the text runs
                    // extIdChanged, which stores the padded value in id_externi.
                    if (tbExtID.txtBox.Text.Length == 1)
                    {
                        tbExtID.txtBox.Text = "00" + tbExtID.txtBox.Text;
                    }
                    else if (tbExtID.txtBox.Text.Length == 2)
                    {
                        tbExtID.txtBox.Text = "0" + tbExtID.txtBox.Text;
                    }
                    // A non-empty result is the path of another item that already uses this
                    // external ID. The save stops with false after showing that path.
                    string vyskytDuplicity = varianta.VratCestuExistujiciExterniIDSFDI(tbExtID.Text);
                    if (vyskytDuplicity != "")
                    {
                        MessageBox.Show("Vámi zadané externí ID je již obsaženo. Musíte zadat jiné.\n\n" +
                                        "Stavba s duplicitním externím ID:\n" + vyskytDuplicity, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tabRozpisPodAkceChanged = false;
                        tabDetailyPodAkceChanged = false;
                        tabMimoradneSdeleniChanged = false;
                        tabZadaniStavbyChanged = false;
                        return false;
                    }
                    // The two source checks run in order, and the first failure shows its message,
                    // clears the flags and returns false.
                    if (!kontrolaZdrojeVyzisk())
                    {
                        MessageBox.Show("Chybný zdroj pro výzisk: zdroj je z jiného roku.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tabRozpisPodAkceChanged = false;
                        tabDetailyPodAkceChanged = false;
                        tabMimoradneSdeleniChanged = false;
                        tabZadaniStavbyChanged = false;
                        return false;
                    }
                    if (!kontrolaZdrojeVyziskTypPodakce())
                    {
                        MessageBox.Show("Chybný zdroj pro výzisk: zdroj je pro jiný typ podakce.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tabRozpisPodAkceChanged = false;
                        tabDetailyPodAkceChanged = false;
                        tabMimoradneSdeleniChanged = false;
                        tabZadaniStavbyChanged = false;
                        return false;
                    }
                    // The flag is cleared before checkSave. When checkSave leaves it set, the
                    // generic missing-fields message below is not shown.
                    chybovaHlaskaZobrazena = false;
                    // hlavni._boolNekontrolovatVyplnenostPoleVELNEVIO skips the required-field
                    // check entirely.
                    if (hlavni._boolNekontrolovatVyplnenostPoleVELNEVIO || checkSave())
                    {
                        // A single temporary DataSet is reused for each child table in turn: it is
                        // cleared, given a schema-only clone of the source table and named after
                        // it, then filled with the changed rows.
                        DataSet dsTmpSmluvniVztahy = new DataSet();
                        dsTmpSmluvniVztahy.Tables.Add(ds.Tables["r_zakazky_smluvni_vztahy"].Clone());
                        dsTmpSmluvniVztahy.Tables[0].TableName = "r_zakazky_smluvni_vztahy";

                        foreach (DataRow dr in changesToCommitSmluvniVztahy.Rows)
                        {
                            if (!AreAllColumnsEmpty(dr))
                            {
                                // dr belongs to the detached diff table, so AcceptChanges and the
                                // k_varianta assignment do not affect ds. Copying through
                                // ItemArray adds the row to the temporary table as a new row.
                                dr.AcceptChanges();
                                dr["k_varianta"] = varianta.KodVety;
                                dsTmpSmluvniVztahy.Tables["r_zakazky_smluvni_vztahy"].Rows.Add(dr.ItemArray);
                            }
                        }

                        // The write is skipped when no non-empty changed row exists.
                        if (dsTmpSmluvniVztahy.Tables[0].Rows.Count > 0)
                        {
                            varianta.zapisDataVELNEVIOSmluvniVztahy(dsTmpSmluvniVztahy);
                        }

                        dsTmpSmluvniVztahy.Tables.Clear();
                        dsTmpSmluvniVztahy.Tables.Add(ds.Tables["f_faktury_inv_vydane"].Clone());
                        dsTmpSmluvniVztahy.Tables[0].TableName = "f_faktury_inv_vydane";

                        foreach (DataRow dr in changesToCommitFaktury.Rows)
                        {
                            if (!AreAllColumnsEmpty(dr))
                            {
                                dr.AcceptChanges();
                                dr["k_varianta"] = varianta.KodVety;
                                dsTmpSmluvniVztahy.Tables["f_faktury_inv_vydane"].Rows.Add(dr.ItemArray);
                            }
                        }
                        
                        if (dsTmpSmluvniVztahy.Tables[0].Rows.Count > 0)
                        {
                            // Invoices are written together with the whole invoice-source table,
                            // not only its changed rows.
                            varianta.zapisDataVELNEVIOVyzisk(dsTmpSmluvniVztahy, ds.Tables["f_faktury_inv_vydane_zdroje"]);
                        }

                        // Sources are updated separately only when their own diff found a change.
                        if (isAnyChange_Vyzisk)
                        {
                            varianta.aktualizujDataVELNEVIOVyziskZdroje(ds.Tables["f_faktury_inv_vydane_zdroje"]);
                        }

                        // When the selected comboTypVR row has hodnota 6, the dates are cleared
                        // and the stored oslov_dod rows are deleted. Otherwise, the changed rows
                        // are written.
                        if (comboTypVR.SelectedIndex > -1 && Convert.ToInt32(ds.Tables["combo_typ_vr"].Rows[comboTypVR.SelectedIndex]["hodnota"])==6)
                        {
                            //smazani vsech prideleni VR, pokud je U novela
                            ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_skutecne"] = DBNull.Value;
                            ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_predpoklad"] = DBNull.Value;

                            var dsTmp = new DataSet();
                            dsTmp.Tables.Add(ds.Tables["r_zakazky_oslov_dod"].Clone());
                            foreach (DataRow dr in ds.Tables["r_zakazky_oslov_dod"].Rows)
                            {
                                // dsTmp is not cleared between rows, so each call to smazVELNEVIO
                                // gets every row collected so far. Only rows with a kod, which are
                                // already stored, are added.
                                if (dr["kod"] != null && dr["kod"] != DBNull.Value)
                                {
                                    dsTmp.Tables[0].Rows.Add(dr.ItemArray);
                                    varianta.smazVELNEVIO(dsTmp);
                                }
                            }
                        }
                        else
                        {
                            dsTmpSmluvniVztahy.Tables.Clear();
                            dsTmpSmluvniVztahy.Tables.Add(ds.Tables["r_zakazky_oslov_dod"].Clone());
                            dsTmpSmluvniVztahy.Tables[0].TableName = "r_zakazky_oslov_dod";

                            foreach (DataRow dr in changesToCommitDodavatele.Rows)
                            {
                                if (!AreAllColumnsEmpty(dr))
                                {

                                    dr.AcceptChanges();
                                    dr["k_varianta"] = varianta.KodVety;
                                    dsTmpSmluvniVztahy.Tables["r_zakazky_oslov_dod"].Rows.Add(dr.ItemArray);
                                }
                            }

                            // These columns are dropped from the temporary table before the write,
                            // so only the remaining columns of the clone go to
                            // zapisDataVELNEVIOSmluvniVztahy.
                            dsTmpSmluvniVztahy.Tables["r_zakazky_oslov_dod"].Columns.Remove("znacka");
                            dsTmpSmluvniVztahy.Tables["r_zakazky_oslov_dod"].Columns.Remove("nazev");

                            if (dsTmpSmluvniVztahy.Tables[0].Rows.Count > 0)
                            {
                                varianta.zapisDataVELNEVIOSmluvniVztahy(dsTmpSmluvniVztahy);
                            }
                        }

                        // For financing sources, znacka and velnevio are removed from both the
                        // temporary clone and the diff table. ItemArray copies values by position,
                        // so both tables need the same columns in the same order.
                        dsTmpSmluvniVztahy.Tables.Clear();
                        dsTmpSmluvniVztahy.Tables.Add(ds.Tables["r_zakazky_fin_zdroje"].Clone());
                        dsTmpSmluvniVztahy.Tables[0].TableName = "r_zakazky_fin_zdroje";

                        if (dsTmpSmluvniVztahy.Tables[0].Columns.Contains("znacka"))
                        {
                            dsTmpSmluvniVztahy.Tables[0].Columns.Remove("znacka");
                        }
                        if (dsTmpSmluvniVztahy.Tables[0].Columns.Contains("velnevio"))
                        {
                            dsTmpSmluvniVztahy.Tables[0].Columns.Remove("velnevio");
                        }
                        if (changesToCommitFinZdrojeVELNEVIO.Columns.Contains("znacka"))
                        {
                            changesToCommitFinZdrojeVELNEVIO.Columns.Remove("znacka");
                        }
                        if (changesToCommitFinZdrojeVELNEVIO.Columns.Contains("velnevio"))
                        {
                            changesToCommitFinZdrojeVELNEVIO.Columns.Remove("velnevio");
                        }

                        foreach (DataRow dr in changesToCommitFinZdrojeVELNEVIO.Rows)
                        {
                            if (!AreAllColumnsEmpty(dr))
                            {
                                dr.AcceptChanges();
                                dsTmpSmluvniVztahy.Tables["r_zakazky_fin_zdroje"].Rows.Add(dr.ItemArray);
                            }
                        }
                        // Unlike the earlier tables, this write is called even when no row was
                        // added.
                        varianta.zapisDataVELNEVIOSmluvniVztahy(dsTmpSmluvniVztahy);

                        try
                        {
                            //uprava pro Transakce, zde je zmena profond
                            if (isprofondChanged)
                            {
                                // Copy, unlike Clone, includes the rows, so the whole
                                // r_zakazky_var table is written without zahajeni and dokonceni.
                                // isprofondChanged is cleared only after that write has not
                                // thrown.
                                var dsTmpSmluvniVztahy2 = new DataSet();
                                dsTmpSmluvniVztahy2.Tables.Add(ds.Tables["r_zakazky_var"].Copy());
                                dsTmpSmluvniVztahy2.Tables[0].TableName = "r_zakazky_var";
                                dsTmpSmluvniVztahy2.Tables[0].Columns.Remove("zahajeni");
                                dsTmpSmluvniVztahy2.Tables[0].Columns.Remove("dokonceni");
                                if (dsTmpSmluvniVztahy2.Tables[0].Rows.Count > 0)
                                {
                                    varianta.zapisDataVELNEVIOSmluvniVztahy(dsTmpSmluvniVztahy2);
                                }
                                isprofondChanged = false;
                            }
                            // Same three-digit padding, applied again in case the text changed
                            // since the check above.
                            if (tbExtID.txtBox.Text.Length == 1)
                            {
                                tbExtID.txtBox.Text = "00" + tbExtID.txtBox.Text;
                            }
                            else if (tbExtID.txtBox.Text.Length == 2)
                            {
                                tbExtID.txtBox.Text = "0" + tbExtID.txtBox.Text;
                            }

                            if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["k_varianta"] == DBNull.Value)
                            {
                                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["k_varianta"] = varianta.KodVety;
                            }
                            // An unchecked Zrušit akci box clears any cancellation date before
                            // writing.
                            if (!chbZrusitAkci.Checked)
                            {
                                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["datum_zruseni_akce"] = DBNull.Value;
                            }
                            // verze_datum is stamped with the current time for a new version or
                            // when it is still empty.
                            if (novaVerze ||
                                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["verze_datum"] == DBNull.Value ||
                                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["verze_datum"] == null)
                            {
                                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["verze_datum"] = DateTime.Now;
                            }
                            // CleanPod30Mil runs unless both conditions hold: the value is above
                            // LIMITPODAKCE and cbKodPodAkce has index 1. A non-Decimal value
                            // counts as zero, so an empty amount always triggers it. An amount
                            // above the limit with index 0 also triggers it.
                            if (!((c1PredpokladVyseNakladuDPH.Value is Decimal ? (Decimal)c1PredpokladVyseNakladuDPH.Value : Decimal.Zero) > LIMITPODAKCE) ||
                                cbKodPodAkce.SelectedIndex != 1)
                            {
                                CleanPod30Mil();
                            }

                            // A row without kod is written with false as the second argument;
                            // otherwise !novaVerze decides.
                            if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["kod"] == DBNull.Value)
                            {
                                varianta.zapisDataVELNEVIO(ds, false);
                            }
                            else
                            {
                                varianta.zapisDataVELNEVIO(ds, !novaVerze);
                            }

                            // Offers the plan assignment only when the lookup holds an int code
                            // and the current user's roles include ZAK_plan_zdroj_utvar for the
                            // rezim app setting.
                            if (ucAutoLookUpTextBox1.likeTextBox.KodX is int &&
                                (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_plan_zdroj_utvar", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
                            {
                                // The question is asked only when the code differs from
                                // puvodniHodnotaIspofond. On Yes, the parent's KodVety, the
                                // current year and the code are passed to ZaradStavbyDoPlanu.
                                if (puvodniHodnotaIspofond != (int)ucAutoLookUpTextBox1.likeTextBox.KodX &&
                                    (MessageBox.Show("Zařadit stavbu pro aktuální rok do plánu VELNEVIO?",
                                    "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                                {
                                    varianta.ZaradStavbyDoPlanu((((IPrvek)varianta).Parent as IZakazka).KodVety, System.DateTime.Now.Year, (int)ucAutoLookUpTextBox1.likeTextBox.KodX);
                                }
                            }
                            novaVerze = false;
                        }
                        catch (Exception exc)
                        {
                            // After the message, return false still runs the finally block below,
                            // so the reload and grid initialisation happen on failure as well.
                            MessageBox.Show(exc.Message.ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tabRozpisPodAkceChanged = false;
                            tabDetailyPodAkceChanged = false;
                            tabMimoradneSdeleniChanged = false;
                            tabZadaniStavbyChanged = false;
                            return false;
                        }
                        finally
                        {
                            // Runs after both success and failure: it clears the flags, reloads
                            // the data and rebuilds the grids and tabs.
                            tabRozpisPodAkceChanged = false;
                            tabDetailyPodAkceChanged = false;
                            tabMimoradneSdeleniChanged = false;
                            tabZadaniStavbyChanged = false;
                            nactiDataVELNEVIO();
                            InitZadaniStavby();
                            gridSmluvniVztahy();
                            gridFaktury();
                            gridVyzisk();
                            verzePodakceAktivni = false;
                            InitRozpisPodAkci();
                        }
                        return true;
                    }
                    else
                    {
                        // The generic message is shown only when checkSave has not already shown
                        // its own message.
                        if (!chybovaHlaskaZobrazena)
                        {
                            MessageBox.Show("Nejsou vyplněna všechna povinná pole.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            chybovaHlaskaZobrazena = false;
                        }
                        tabRozpisPodAkceChanged = false;
                        tabDetailyPodAkceChanged = false;
                        tabMimoradneSdeleniChanged = false;
                        tabZadaniStavbyChanged = false;
                        return false;
                    }
                }
                // Reached after a Yes when ds is null: the flags are cleared and false is
                // returned.
                tabRozpisPodAkceChanged = false;
                tabDetailyPodAkceChanged = false;
                tabMimoradneSdeleniChanged = false;
                tabZadaniStavbyChanged = false;
                return false;
            }
            else if (dialogResult == DialogResult.Cancel)
            {
                // Cancel returns false and leaves every flag set, so the edits stay marked as
                // unsaved.
                return false;
            }
            else
            {
                // A No answer, or no detected change, clears the flags and returns true.
                tabRozpisPodAkceChanged = false;
                tabDetailyPodAkceChanged = false;
            }
            tabMimoradneSdeleniChanged = false;
            tabZadaniStavbyChanged = false;
            return true;
        }
        #endregion


    
    }
}
