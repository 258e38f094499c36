/*
 * Handles choosing the import file in the frmImp_v8 wizard and the option buttons that follow it.
 * The three-dot handler either reuses the file already picked or shows the file dialog. It then
 * checks the XML through iA8, checks version and checksum, pre-reads the data and sets which
 * option panels are shown from the first r_zakazky_var row. A rejected file clears the text box
 * and often reopens the dialog by calling the handler again with null. A cancelled dialog closes
 * the form with that result. The option handlers save choices to the configuration except while
 * NAcitase is set.
 */
using System;
using System.Text;
using System.Data;
using Aldemex.Dms.Shared;

using System.Windows.Forms;


using Crownwood.Magic.Controls;
using System.Collections.Generic;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Forms;
using AspeClient.Tools;

namespace AspeClient.modulAspe.HromadneAkce
{
    public partial class frmImp_v8 : AspeBaseForm
    {
        #region Metody
        private void ucAutoLookSR_Dodavatel_OnThreeDotButtonClick(object sender)
        {

            // Cleared at the start so that, for an ASPE_RZ target, the higher-aggregation check
            // near the end runs unless a call made in between sets the flag.
            kontrolaVyssiAgrProvedena = false;
            

            DialogResult OufD;
            // Passing DialogResult.OK as sender skips the dialog and reuses the name already held
            // by openFileDialogImpv8; any other sender, including the null used by the retry calls
            // below, shows the dialog.
            if (object.Equals(sender, DialogResult.OK))
            {
                OufD = DialogResult.OK;
            }
            else
            {
                OufD = openFileDialogImpv8.ShowDialog();
            }
            string strCRC32 = "";
            string strVerze = "";
            bool bMaSim = false;
            bool bMaVice = false;
            bool bMaUni = false;
            string strVerzeX = null;
            if (OufD == DialogResult.OK)
            {
                WaitingCursor(this, true);
                kontrolaTypuCenyVar();
                // The XML check runs only if InicImportovacRozpA8 returns true, because &&
                // short-circuits; if either fails, the else branch reports a file not valid for
                // transfer.
                if (InicImportovacRozpA8() && iA8.KontrolaZakladnichElemementuXMLSouboru(out strVerze, out strCRC32,out bMaSim,out bMaVice, out strVerzeX,out bMaUni))
                {
                    // With no bMaVice while only buildings without calculation are allowed, the
                    // file is refused with a message for its format (XDC, UNI, otherwise XC4), the
                    // text box is cleared and the result is Retry.
                    if ((bMaVice==false) && pouzeStavbyBezKalkulace)//verze se kontroluje až při samotném importu
                    {
                        WaitingCursor(this, false);
                        if (boolXDC == true)
                            MessageBox.Show(string.Format(StringResource.GetString("strSouborNeniXDC"), openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else if (boolUNI == true)
                            MessageBox.Show(string.Format(StringResource.GetString("strSouborNeniUNIXML"), openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show(string.Format(StringResource.GetString("strSouborNeniXC4"), openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        ucAutoLookSoubor.likeTextBox.Text = "";
                        DialogResult = DialogResult.Retry;
                        return;
                    }
                    // For an XC4 file (neither XDC nor UNI) with bMaVice and a reported strVerzeX,
                    // only an informational message is shown and processing goes on.
                    if (boolXDC == false && boolUNI == false && strVerzeX != null && bMaVice) //verze se kontroluje až při samotném importu
                    {
                        MessageBox.Show(string.Format(StringResource.GetString("strImportVyssiVerzeXC4"), strVerzeX), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // A file with bMaSim is refused with Retry; unlike the case above, the file
                    // text box is left as it is.
                    if (bMaSim == true)
                    {
                        WaitingCursor(this, false);
                        MessageBox.Show(string.Format(StringResource.GetString("strSouborVarianty"), openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        DialogResult = DialogResult.Retry;
                        return;
                    }
                    if (strVerze != string.Empty)
                    {
                        // The Version constructor throws on text that is not a valid version, so
                        // strVerze must be empty or parseable here.
                        System.Version v8XCBIDSVerze = new System.Version(strVerze);
                        System.Version vAppVerze = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                        System.Version v8AppVerze = new System.Version("8.3.1.0");
                        if (v8XCBIDSVerze >= v8AppVerze)
                        {
                            if (strCRC32.Length != 32 || iA8.KontrolaMD5() == false)
                            {
                                WaitingCursor(this, false);
                                // Yes accepts the file despite the failed check; No clears the
                                // file name and stops.
                                if (MessageBox.Show(string.Format(StringResource.GetString("strNeplatnyObsah"), openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                                {
                                    ucAutoLookSoubor.likeTextBox.Text = "";
                                    return;
                                }
                            }
                        }
                    }
                    // The file name is shown only after all checks pass; if PrereadXML returns
                    // false the handler stops here with no message of its own.
                    ucAutoLookSoubor.likeTextBox.Text = openFileDialogImpv8.FileName;
                    WaitingCursor(this, false);
                    if (!PrereadXML())
                        return;
                    // After a data error found while pre-reading, the errors are listed, the file
                    // is cleared and the file dialog opens again through the call with null.
                    if (bylaChybaEtapaSD == true)
                    {
                        MsgTextBox msgBox = new MsgTextBox();
                        List<string> texty = new List<string>();
                        texty.Add(StringResource.GetString("StrChybaDat"));
                        texty.Add("\n" + vypisSDChyba);
                        msgBox.ShowDialog("Aspe", texty.ToArray());
                        ucAutoLookSoubor.likeTextBox.Text = "";
                        ucAutoLookSR_Dodavatel_OnThreeDotButtonClick(null);
                        
                        return;
                    }
                    ZmenaVarianty();
                    if (odkud == AspeSdilene.Enums.TYP_UZLU.ASPE_RZ)
                    {
                        // Runs the higher-aggregation check unless it was already done; in that
                        // case the flag is reset so the next chosen file is checked again.
                        if (kontrolaVyssiAgrProvedena == false)
                        {
                            kontrolaVyssiAgregaceImport();
                        }
                        else
                        {
                            kontrolaVyssiAgrProvedena = false;
                        }
                    }
                    // Duplicate supplements are checked only while the wizard allows moving on.
                    if(wizardControl1.NextButton.Enabled)
                        kontrolaDuplicitDodatku();
                    //kontrola předávání skupin paragonů
                    if ((pouzeStavbyBezKalkulace == false) || boolXDC == true)
                    {
                        // DBNull hides panel2; the inner condition also needs
                        // pouzeStavbyBezKalkulace false, so an XDC file in that mode hides the
                        // panel even though the outer branch is entered.
                        if (!(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"] == DBNull.Value) && !(pouzeStavbyBezKalkulace))
                            panel2.Visible = System.Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"]);
                        else
                            panel2.Visible = false;
                    }
                    //načteni skupin doapajících
                    if (!(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] == DBNull.Value))
                    {
                        //ovlivněno stavbou bez kalkulace
                        if ((pouzeStavbyBezKalkulace == false) || bMaVice)
                        {
                            PanelSkupiny.Visible = System.Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"]);
                        }
                        else
                        {
                            PanelSkupiny.Visible = false;
                        }
                    }
                    else
                    {
                        PanelSkupiny.Visible = false;
                    }

                    // When SZ_pouzivat_skupiny_dod is DBNull or false, pouzivat_skupiny_dod
                    // decides PanelSkupiny visibility instead, replacing what was set just above;
                    // a true SZ value leaves the earlier result alone.
                    if ((ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] == DBNull.Value) || (System.Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"]) == false))
                    {
                        if (!(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"] == DBNull.Value))
                        {//ovlivněno stavbou bez kalkulace
                            if (!(pouzeStavbyBezKalkulace) || bMaVice)
                                PanelSkupiny.Visible = System.Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"]);
                            else
                                PanelSkupiny.Visible = false;
                        }
                        else
                            PanelSkupiny.Visible = false;

                    }

                    // The groups panel can be used only when the basic budget is not selected.
                    if (!radioButtonZaklRozp.Checked)
                        PanelSkupiny.Enabled = true;
                    else
                        PanelSkupiny.Enabled = false;

                    // A DBNull cerp_zapocitatelne counts as false. NAcitase
                    // stops the option change from being written to the stored configuration.
                    if ((ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["cerp_zapocitatelne"] is bool) && System.Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["cerp_zapocitatelne"]) && ((!pouzeStavbyBezKalkulace) || boolXDC == true))
                    {
                        NAcitase = true;
                        rbSeZatridenim.Checked = true;
                        NAcitase = false;
                    }

                }
                else
                {
                    // An invalid file gets an error message, is cleared, and the file dialog is
                    // shown again through the call with null.
                    MessageBox.Show(string.Format(StringResource.GetString("strSouborNeniPlatnyProPrenosDat"), openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ucAutoLookSoubor.likeTextBox.Text = "";
                    ucAutoLookSR_Dodavatel_OnThreeDotButtonClick(null);
                    return;
                }
            }
            else
            {
                // Cancel or any other non-OK dialog result becomes the form's result and the form
                // closes.
                DialogResult = OufD;
                this.Cursor = Cursors.Default;
                Close();
                return;
            }
        }
        #endregion

        private void rbSeZatridenim_CheckedChanged(object sender, EventArgs e)
        {
            // NAcitase is set while options are changed by code, so such changes are not saved.
            if (NAcitase)
                return;
            var b = rbBezZatrideni.Checked;
            // Saves the state of rbBezZatrideni, not of rbSeZatridenim, under the key
            // chbBezZatrideni.
            Konfigurace.ZapisKonfiguraci("chbBezZatrideni", b, true);
        }

        private void rbSKategoriemy_CheckedChanged(object sender, EventArgs e)
        {
            if (NAcitase)
                return;
            var b = rbSKategoriemy.Checked;
            Konfigurace.ZapisKonfiguraci("chbSKAtegoriemi", b, true);
        }

        private void rbPouzeSkupinyPolozek_CheckedChanged(object sender, EventArgs e)
        {
            PanelSkupiny.Enabled = true;
            // The first assignment is overwritten at once; the panel ends up disabled exactly when
            // rbPouzeSkupinyPolozek is checked.
            PanelSkupiny.Enabled = !(rbPouzeSkupinyPolozek.Checked);
        }
        private void rbseSkupinamy_CheckedChanged(object sender, EventArgs e)
        {
            if (NAcitase)
                return;
            var b = rbseSkupinamy.Checked;
            Konfigurace.ZapisKonfiguraci("chbSeSkupinami", b, true);
        }

        private void radioButtonZRVcetneDod_CheckedChanged(object sender, EventArgs e)
        {
            // Disabled for the basic budget; otherwise enabled unless rbZakPridat is checked while
            // _KamPouzivaSkupiny is false, e.g. adding to a contract without groups gives false.
            PanelSkupiny.Enabled = radioButtonZaklRozp.Checked ? false : ((rbZakPridat.Checked && _KamPouzivaSkupiny) || !rbZakPridat.Checked);
        }

        private void radioButtonJenDodatky_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the handler above, so either radio change leaves the panel in the same
            // state.
            PanelSkupiny.Enabled = radioButtonZaklRozp.Checked ? false : ((rbZakPridat.Checked && _KamPouzivaSkupiny) || !rbZakPridat.Checked);
        }

        #region Gets & Sets
        public bool _BoolAspe
        {
            // Write-only; callers can set boolAspe but not read it back.
            set { boolAspe = value; }
        }
        #endregion

        #region Metody

        private void kontrolaTypuCenyVar()
        {
            // Applies only to a variant priced by calculation and a non-XDC file; a message is
            // shown only for UNI, and it is informational, so nothing is stopped.
            if (var != null && var.TypCeny==AspeSdilene.Enums.TypCeny_Varianta.e_Rozp_kalkulace && boolXDC==false)
            {
                if (boolUNI == true)
                    MessageBox.Show(StringResource.GetString("strSouborTypCenyChybaUNIXML"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }

        }
        #endregion

        private void rbZakPridat_CheckedChanged(object sender, EventArgs e)
        {
            // Next stays disabled while adding to a contract with nothing chosen in cmbVyberZak.
            if (rbZakPridat.Checked && cmbVyberZak.SelectedItem == null)
            {
                wizardControl1.NextButton.Enabled = false;
            }
            else
            {
                wizardControl1.NextButton.Enabled = true; 
            }
        }

        private string getTypCenyString(AspeSdilene.Enums.TypCeny_Varianta typCeny)
        {
            // Maps a price type to its Czech label; any value not listed gives an empty string.
            switch (typCeny)
            {
                case AspeSdilene.Enums.TypCeny_Varianta.e_Objektova:
                    return "Objektová";
                case AspeSdilene.Enums.TypCeny_Varianta.e_Rozp_kalkulace:
                    return "Rozpočtová - kalkulace ceny";
                case AspeSdilene.Enums.TypCeny_Varianta.e_Rozp_primeCeny:
                    return "Rozpočtová - přímé ceny";
                case AspeSdilene.Enums.TypCeny_Varianta.e_Zakladni:
                    return "Základní";
                default:
                    return "";
            }            
        }
        
        private void frmImp_v8_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing on the last wizard page without Hotovo having been pressed runs the finish
            // handler with null arguments, so closing there acts like finishing.
            if (!stisknutoHotovo && (wizardControl1.SelectedIndex == wizardControl1.WizardPages.Count - 1))
            {
                wizardControl1_FinishClick(null, null);
            }
        }
    }
}
