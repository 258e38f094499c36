/*
 * Event handlers for the budget settings control of a job and its variant. Most handlers copy a
 * control's state into the first row of hlavni._dsUdajeSaveVar (or hlavni._dsUdajeSave for
 * language data) and then flag the change through hlavni.AktivujJeZmena or
 * hlavni.AktivujJeZmenaVar. Three checks (matching units, duplicate items, duplicate elements) run
 * their server call on a separate thread started through ObecnyThread, while a modal
 * ProgressWindow keeps the UI thread busy. Their results come back to the UI handler through the
 * fields msg, zprava, dt and obj_k_count_PR, which the UI handler reads only after the dialog
 * closes. The three rate text boxes also refill comboBoxSazba1, and the language group box is
 * rebuilt at run time from the server's language list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ToolBarButton = AspeClient.Tools.ToolBarButton;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeShared.Vypocet_KVSR.KV;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.Forms;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.ImportExport;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.PS;
using Aldemex.Dms.Shared;
using AspeClient.SdileneCtrls;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    /// <summary>
    /// Komponenta pro UdajeZakazka_Rozpocet
    /// </summary>
    public partial class UdajeZakazka_Rozpocet : AspeBaseControl
    {
        #region Spolecna obsluha

        #region************************RozpocetK_Sazby***************************

#pragma warning disable 168
        private void textBoxSazbyA_TextChanged(object sender, EventArgs e)
        {
            // Re-reads all three rate boxes, not only the one that changed, so the rate fields and
            // the combo items always reflect the current text of every box.
            NactiSazbyZTextBoxu();

            hlavni.AktivujJeZmena(true);
        }

        private void buttonGenrovaniXML_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Saved so the normal cursor can be put back after the dataset is built.
                Cursor _kurzorOld = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                // vytvoreni vypocetnich datasetu k normam a cislum KV
                VypocetniDataset_KV vypDS;
                (hlavni._var as IDatasety_KVSR).KV_VytvorVypocetniDataset(out vypDS, Convert.ToInt32(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_kv"]), hlavni._iKodVarianty);

                Cursor.Current = _kurzorOld;
            }
            catch (Exception exp)
            {
                // Any failure, including a missing or non-numeric k_kv value, is shown to the user
                // as a message box instead of being thrown further.
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Parses the three rate boxes into hlavni._decSazba1..3 with Convert.ToDecimal, then
        /// refills comboBoxSazba1 with the three rates without firing its selection handler.
        /// </summary>
        private void NactiSazbyZTextBoxu()
        {
            try
            {            
                // Convert.ToDecimal uses the current culture; empty or non-numeric text throws
                // FormatException and the rate falls back to 0, so "" or "abc" both give 0.
                hlavni._decSazba1 = Convert.ToDecimal(textBoxSazbyA.Text);
            }
            catch (FormatException)
            {
                hlavni._decSazba1 = 0;
            }

            try
            {
                hlavni._decSazba2 = Convert.ToDecimal(textBoxSazbyB.Text);
            }
            catch (FormatException)
            {
                hlavni._decSazba2 = 0;
            }

            try
            {
                hlavni._decSazba3 = Convert.ToDecimal(textBoxSazbyC.Text);
            }
            catch (FormatException)
            {
                hlavni._decSazba3 = 0;
            }

            // The previous init flag is kept so the original value, not simply false, is restored
            // when the refill is done.
            bool boolProbihai = hlavni._boolProbihaInicializace;
            // Marks the refill as initialization for any handler that checks
            // hlavni._boolProbihaInicializace, such as NastavEUFondy.
            hlavni._boolProbihaInicializace = true;
            
            // zjisteni indexu vybrane polozky    (+ odstraneni eventu)
            int index = comboBoxSazba1.SelectedIndex;
            // Detached so that Items.Clear and restoring the index do not write typ_sazby_def or
            // mark the variant as changed.
            comboBoxSazba1.SelectedIndexChanged -= comboBoxSazba1_SelectedIndexChanged;

            // do prvniho comba dame hodnoty z tb
            comboBoxSazba1.Items.Clear();
            // Item order A, B, C gives indexes 0, 1, 2, and comboBoxSazba1_SelectedIndexChanged
            // stores that index as typ_sazby_def. An empty box shows "0"; otherwise DecimalValue
            // is formatted with one decimal place, so 21 becomes "21.0" (separators follow the
            // culture).
            comboBoxSazba1.Items.Add((textBoxSazbyA.Text.Length == 0) ? "0" : textBoxSazbyA.DecimalValue.ToString("N1"));
            comboBoxSazba1.Items.Add((textBoxSazbyB.Text.Length == 0) ? "0" : textBoxSazbyB.DecimalValue.ToString("N1"));
            comboBoxSazba1.Items.Add((textBoxSazbyC.Text.Length == 0) ? "0" : textBoxSazbyC.DecimalValue.ToString("N1"));

            // vraceni indexu a eventu
            comboBoxSazba1.SelectedIndex = index;
            // Re-attached only after the old index is restored. Items.Clear sets the index to -1,
            // so an index of -1 saved earlier leaves nothing selected.
            comboBoxSazba1.SelectedIndexChanged += comboBoxSazba1_SelectedIndexChanged;

            hlavni._boolProbihaInicializace = boolProbihai;
        }

        #endregion

        #region ****************RozpocetK_Ostatni***************

        /// <summary>
        /// Skipped while NacitamData is set. Otherwise a value above maxpocetMist is clamped down,
        /// and Maximum is lowered too so the spinner cannot go past it again.
        /// </summary>
        private void numericUpDownJednCena_ValueChanged(object sender, EventArgs e)
        {
            if (NacitamData)
                return;

            // Example: with maxpocetMist 4, entering 6 gives Value 4 and Maximum 4.
            if (numericUpDownJednCena.Value > maxpocetMist)
            {
                numericUpDownJednCena.Value = maxpocetMist;
                numericUpDownJednCena.Maximum = maxpocetMist;
            }

            hlavni.AktivujJeZmena(true);
        }
        private void numericUpDownMnozstvi_ValueChanged(object sender, EventArgs e)
        {

                // Marks the change on every value change, including during data loading, because
                // this handler has no NacitamData guard.
                hlavni.AktivujJeZmena(true);

        }
        /// <summary>
        /// Clamps like the unit price handler, then keeps this value and the drawdown component's
        /// count of places in step, with the direction set by the variant's state.
        /// </summary>
        private void numericUpDownCelkCena_ValueChanged(object sender, EventArgs e)
        {
            if (NacitamData)
                return;

            if (numericUpDownCelkCena.Value > maxpocetMist)
            {
                numericUpDownCelkCena.Value = maxpocetMist;
                numericUpDownCelkCena.Maximum = maxpocetMist;
            }

            // kontrola poctu mist u OC v cerpani
            if (hlavni._var.TypStav == Zakazky_VAR_typ_stav.Cerpani)
            {
                // In the drawdown state, lowering this value below the drawdown count pulls the
                // drawdown count down to match. Example: drawdown 3, user sets 2, so drawdown
                // becomes 2.
                if (numericUpDownCelkCena.Value < hlavni.udajeZakazka_Parametry1.udajeZakazka_Cerpani1.VratPocetMistOCCerpani())
                {
                    hlavni.udajeZakazka_Parametry1.udajeZakazka_Cerpani1.NastavPocetMistOCCerpani(numericUpDownCelkCena.Value);
                }
            }
            else
            {
                // In every other state the budget value may not go below the drawdown count.
                // Example: drawdown 3, user sets 2, so this field is set back to 3.
                if (numericUpDownCelkCena.Value < hlavni.udajeZakazka_Parametry1.udajeZakazka_Cerpani1.VratPocetMistOCCerpani())
                {
                    numericUpDownCelkCena.Value = hlavni.udajeZakazka_Parametry1.udajeZakazka_Cerpani1.VratPocetMistOCCerpani();
                }
            }

            hlavni.AktivujJeZmena(true);
        }

        /// <summary>
        /// Returns the live spinner value, which the drawdown component can compare against its own
        /// count.
        /// </summary>
        public decimal VratPocetMistOCRozpocet()
        {
            return numericUpDownCelkCena.Value;
            
        }
        /// <summary>
        /// Does nothing while data is loading. During initialization only pouzivatEUFondy is
        /// stored; otherwise the combo is also set to the given index.
        /// </summary>
        public void NastavEUFondy(int selectItemn)
        {
            if (NacitamData)
                return;

            pouzivatEUFondy = selectItemn;
            if (hlavni._boolProbihaInicializace)
                return;

            cBFinancovanie.SelectedIndex = selectItemn;
        }

        private void numericUpDownMnozstviProCerpani_ValueChanged(object sender, EventArgs e)
        {
            // Only flags the change; the value is not written to a dataset here.
            hlavni.AktivujJeZmena(true);

        }

        #endregion

        #region **********************RozpocetK_NaplnVlajkama****************

        /// <summary>
        /// Načte vlajky jazyků
        /// </summary>
        public void NaplnVlajkama()
        {
            // The server's language list drives how many radio buttons are created on each call.
            DataSet _dsjazyky = SdileneObjekty.AspeServer.SeznamJazyku();
            // Removes the buttons of any earlier call, so repeated calls do not stack duplicates.
            gbJazyk.Controls.Clear();
            // Added first so the check box is always Controls[0]; OsetriCheckJazyk starts at index
            // 1 to skip it.
            gbJazyk.Controls.Add(checkBoxPovoleniAltJazyka);

            // Layout starts at x 48, y 28, and each button moves 24 points down.
            int top = 28;
            int left = 48;

            Font font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            // A DBNull alt_jazyk is read as false.
            bool bolalt_jazyk = hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["alt_jazyk"] != DBNull.Value ? Convert.ToBoolean(hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["alt_jazyk"]) : false;

            // Records whether a button has been checked. It lets the default-language branch pick
            // only the first language when the job has none stored.
            bool bEntry = false;
            if (_dsjazyky.Tables.Count > 0)
            {
                int rate = 0;
                foreach (DataRow dtrRow in _dsjazyky.Tables[0].Rows)
                {
                    AspeRadioButton jRadioButton = new AspeRadioButton();
                    jRadioButton.Font = font;
                    jRadioButton.Text = (string)dtrRow["nazev"];                    
                    jRadioButton.Location = new Point(left, top);
                    // The language row is kept in Tag; Radio_CheckedChanged reads its "kod" to
                    // store the selection.
                    jRadioButton.Tag = dtrRow;
                    // Attached before Checked is set to true below, so that assignment also runs
                    // Radio_CheckedChanged, which rewrites k_jazyk and flags a change.
                    jRadioButton.CheckedChanged += Radio_CheckedChanged;
                    gbJazyk.Controls.Add(jRadioButton);
                    jRadioButton.Checked = false;

                    if (hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_jazyk"] != DBNull.Value)
                    {
                        // A job with a stored language checks the button whose kod matches it; if
                        // none matches, no button is checked.
                        if ((int)dtrRow["kod"] == (int)hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_jazyk"])
                        {
                            jRadioButton.Checked = true;
                            bEntry = true;
                        }
                    }
                    else if (!bEntry)
                    {
                        // A job without a language gets the first listed language written into
                        // k_jazyk as its default.
                        hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_jazyk"] = (int)dtrRow["kod"];
                        jRadioButton.Checked = true;
                        bEntry = true;
                    }
                    jRadioButton.Enabled = true;
                    top += 24;
                    rate++;
                    // After the third language the layout jumps to a second column at x 180, back
                    // at y 28. rate is never reset, so all further languages stack in that column.
                    // Example: five languages give y 28, 52, 76 at x 48, then 28, 52 at x 180.
                    if (rate == 3)
                    {
                        top = 28;
                        left = 180;
                    }                    
                }
                gbJazyk.BackColor = System.Drawing.Color.White;
            }

            // Set after the buttons exist, so the OsetriCheckJazyk call below enables or disables
            // every new button.
            this.checkBoxPovoleniAltJazyka.Checked = bolalt_jazyk;
            this.OsetriCheckJazyk();
        }
        
        /// <summary>
        /// Evet reakující na změnu vlajky/jazyka
        /// </summary>
        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            // The Tag test lets the handler skip controls whose Tag holds no language row.
            if ((sender as RadioButton).Tag != null)
            {
                if ((sender as RadioButton).Checked)
                {
                    DataRow dtrTagRow = (sender as RadioButton).Tag as DataRow;
                    hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_jazyk"] = (int)dtrTagRow["kod"];                
                }                
            }
            // Runs for unchecking as well as checking, so switching languages flags the change
            // from both buttons.
            hlavni.AktivujJeZmena(true);
        }

        public void OsetriCheckJazyk()
        {
            bool check = this.checkBoxPovoleniAltJazyka.Checked;
            // Every control after the check box is enabled only when the alternative language is
            // allowed, and the English-name box on the data tab is shown under the same condition.
            for (int i = 1; i < gbJazyk.Controls.Count; i++)
            {
                gbJazyk.Controls[i].Enabled = check;
            }

            //anglicky nazev
            hlavni.udajeZakazka_Udaje1.textBoxAnglickyNazev.Visible = check;
        }
        

        #endregion

        #region******************RozpocetK_PRvSD*********************

        /// <summary>
        /// Checking the box on a real (non-fictitious) variant first runs the matching-units check
        /// in the background. Unchecking, or any click on a fictitious variant, stores the flag
        /// directly.
        /// </summary>
        private void checkBoxShodna_mj_na_stavbe_Click(object sender, EventArgs e)
        {
            if (checkBoxShodna_mj_na_stavbe.Checked && !hlavni._boolJeFiktivniVar)
            {
                // The "ASPE" call-context data is captured on the UI thread and given to
                // ObecnyThread, so the worker can set the same context before calling the server.
                object ao = CallContext.GetData("ASPE");
                // Cleared before the worker starts; the worker method clears it again on its own
                // thread.
                th_end = false;
                ObecnyThread oBT = new ObecnyThread(ao);
                oBT.OnOperaceProved += ProvedKontroluShodnychMJ;
                oBT.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(KontrolaDuplHotovo);
                Thread oNThread = new Thread(oBT.Starter);
                oNThread.Start();

                // ShowDialog blocks this handler but still pumps messages, so the worker's
                // this.Invoke calls can run on the UI thread while the dialog is open.
                ProgressWindow oProgW = new ProgressWindow();
                hlaska_progressu = StringResource.GetString("strProgressKontrolaShodneMJ");
                oProgW.InfiniteMode = true;
                ThreadPool.QueueUserWorkItem(DoSomeWorkKontrolujDupl, oProgW);
                oProgW.ShowDialog(this);
                
                // msg is set only when provedAkciMJ found conflicting units; then the list built
                // in zprava is shown.
                if (msg != null)
                    msg.ShowDialog(StringResource.GetString("strShodneMJNaStavbeCaptionMsg"), zprava.ToArray());
                
            }
            else
            {
                // No check is needed when the flag is cleared or the variant is fictitious.
                hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["shodna_mj_na_stavbe"] = checkBoxShodna_mj_na_stavbe.Checked;
                hlavni.AktivujJeZmenaVar(true);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It restores the captured call context before any server call.
        /// </summary>
        private void ProvedKontroluShodnychMJ(object context, object status)
        {
            th_end = false;
            CallContext.SetData("ASPE", context);
            provedAkciMJ();

        }

        private void provedAkciMJ()
        {
            // msg and zprava are reset to null first, so a check with no conflicts leaves nothing
            // from a previous run to display.
            DataSet errTable = hlavni._var.ZkontrolujDuplicitniPRNaStavbeNaShodnostMJ();
            msg = null;
            zprava = null;
            if (errTable != null && errTable.Tables.Count > 0 && errTable.Tables[0].Rows.Count > 0)
            {
                msg = new AspeClient.MsgTextBox();
                zprava = new List<string>();
                zprava.Add(StringResource.GetString("strShodneMJNaStavbeText"));
                foreach (DataRow dr in errTable.Tables[0].Rows)
                {
                    // The message starts with a header line, then one line per conflicting row in
                    // the form "\n<cesta> - <unit label>: [<mj>]".
                    zprava.Add("\n" + dr["cesta"].ToString().Trim() + " - " + StringResource.GetString("strShodneMJNaStavbeMJ") + ": [" + dr["mj"].ToString().Trim() + "]");
                }

                // The box is unchecked on the UI thread and the flag is not stored. Setting
                // Checked in code raises no Click event, so the handler does not run again.
                this.Invoke((MethodInvoker)delegate { checkBoxShodna_mj_na_stavbe.Checked = false; });
                return;
            }

            this.Invoke((MethodInvoker)delegate
            {
                // With no conflicts, the still-checked state is written and flagged on the UI
                // thread.
                hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["shodna_mj_na_stavbe"] = checkBoxShodna_mj_na_stavbe.Checked;
                hlavni.AktivujJeZmenaVar(true);
            });
        }

        /// <summary>
        /// Two ways to enable the duplicate check. Where povolVyssiAgregace allows it, the check
        /// runs in the background and its result comes back in obj_k_count_PR. Otherwise a
        /// synchronous server check runs, but only for a real variant.
        /// </summary>
        private void cbKontrola_duplicit_PR_vSD_Click(object sender, EventArgs e)
        {
            if (SdileneObjekty.ModulASPESpravce.povolVyssiAgregace(hlavni._iKodVarianty)
                && cbKontrola_duplicit_PR_vSD.Checked)
            {                
                object ao = CallContext.GetData("ASPE");
                th_end = false;
                ObecnyThread oBT = new ObecnyThread(ao);
                oBT.OnOperaceProved += ProvedKontroluDupl;
                oBT.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(KontrolaDuplHotovo);
                Thread oNThread = new Thread(oBT.Starter);
                oNThread.Start();

                ProgressWindow oProgW = new ProgressWindow();
                hlaska_progressu = StringResource.GetString("strProgressKontrolaDupl");
                oProgW.InfiniteMode = true;
                ThreadPool.QueueUserWorkItem(DoSomeWorkKontrolujDupl, oProgW);
                oProgW.ShowDialog(this);
                // Only a boxed Int32 zero counts as "no duplicates". Null or a zero of any other
                // numeric type is treated as duplicates found, and the box is unchecked.
                if (!object.Equals(obj_k_count_PR, 0))
                {
                    MessageBox.Show(StringResource.GetString("strkontrola_duplicit_PR_vSD"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Unchecking in code raises no Click, so the rejected state is simply left
                    // unsaved.
                    cbKontrola_duplicit_PR_vSD.Checked = false;
                    return;
                }
                
                hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["kontrola_duplicit_PR_vSD"] = cbKontrola_duplicit_PR_vSD.Checked;
                hlavni.AktivujJeZmenaVar(true);
            }
            else
            {
                if (cbKontrola_duplicit_PR_vSD.Checked && !hlavni._boolJeFiktivniVar)
                {
                    // A false result here means duplicates exist, so enabling is refused.
                    if (!hlavni._var.ZkontrolujExistenciDuplicitnichPRVeSD())
                    {
                        MessageBox.Show(StringResource.GetString("strkontrola_duplicit_PR_vSD"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cbKontrola_duplicit_PR_vSD.Checked = false;
                        return;
                    }
                }

                hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["kontrola_duplicit_PR_vSD"] = cbKontrola_duplicit_PR_vSD.Checked;
                hlavni.AktivujJeZmenaVar(true);
            }
        }

        private void checkBoxPRIRAZ_PR_DZ_Click(object sender, EventArgs e)
        {
            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["PRIRAZ_PR_SD"] = checkBoxPRIRAZ_PR_DZ.Checked;
            // groupBox8 is usable only while the assignment flag is on.
            groupBox8.Enabled = checkBoxPRIRAZ_PR_DZ.Checked;
            hlavni.AktivujJeZmenaVar(true);
        }

        private void radioButton1_Click(object sender, EventArgs e)
        {
            // The first option is stored as 0 in PRIRAZ_PR_SD_MAX.
            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["PRIRAZ_PR_SD_MAX"] = 0;
            hlavni.AktivujJeZmenaVar(true);
        }

        private void radioButton2_Click(object sender, EventArgs e)
        {
            // The second option is stored as 1.
            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["PRIRAZ_PR_SD_MAX"] = 1;
            hlavni.AktivujJeZmenaVar(true);
        }

        #endregion

        #region *********************RozpocetK_PrFinalni******************

        private void aspeDbComboSeznamDZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // NaplnComboCenovaUroven runs for the newly selected entry before the variant is
            // flagged as changed.
            NaplnComboCenovaUroven();
            hlavni.AktivujJeZmenaVar(true);
        }

        private void cmbTypCeny_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This and the similar combo handlers below only flag the variant as changed; they
            // write no column themselves.
            hlavni.AktivujJeZmenaVar(true);
        }

        private void comboBoxSazba_SelectedIndexChanged(object sender, EventArgs e)
        {
            hlavni.AktivujJeZmenaVar(true);
        }

        private void comboBoxRozsah_SelectedIndexChanged(object sender, EventArgs e)
        {
            hlavni.AktivujJeZmenaVar(true);
        }

        private void comboBoxPosloupnost_SelectedIndexChanged(object sender, EventArgs e)
        {
            hlavni.AktivujJeZmenaVar(true);
        }

        private void comboBoxUdrzba_SelectedIndexChanged(object sender, EventArgs e)
        {
            hlavni.AktivujJeZmenaVar(true);
        }

        private void aspEdbComboCenovaUroven_SelectedIndexChanged(object sender, EventArgs e)
        {
            hlavni.AktivujJeZmenaVar(true);
        }

        private void comboBoxSazba1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the index 0, 1 or 2 for rate A, B or C, in the order NactiSazbyZTextBoxu
            // fills them; -1 is stored when nothing is selected.
            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_sazby_def"] = comboBoxSazba1.SelectedIndex;
            hlavni.AktivujJeZmenaVar(true);
        }

        private void cbPorCis_CheckedChanged(object sender, EventArgs e)
        {
            hlavni.AktivujJeZmenaVar(true);
        }

        private void comboBoxSkupinaPolozek_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index itself is the stored value.
            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_skupina_pr_def"] = comboBoxSkupinaPolozek.SelectedIndex;
            hlavni.AktivujJeZmenaVar(true);
        }

        #endregion

        #region*******************RozpocetK_DefaultInformace***********************

        private void checkBoxRozdelovatObjekty_Click(object sender, EventArgs e)
        {
            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["rozdelit_aut_PS_SO"] = checkBoxRozdelovatObjekty.Checked;
            hlavni.AktivujJeZmenaVar(true);
        }

        private void cbSkupina_Click(object sender, EventArgs e)
        {
            // The change is flagged before the prompt below, so the variant stays flagged even if
            // the user cancels and the box is re-checked.
            hlavni.AktivujJeZmenaVar(true);

            object oSk = ((IRstrom)hlavni._var).VratVlastnost("skupina_polozek");
            bool isSK = false;
            // A property that is null or not "True"/"False" leaves isSK false, so no prompt is
            // shown.
            if (oSk != null)
                bool.TryParse(oSk.ToString(), out isSK);

            // Only unchecking while item groups exist asks for confirmation; answering No puts the
            // check back.
            if (!cbSkupina.Checked && isSK)
                if (MessageBox.Show(StringResource.GetString("strAkceOdstranSkupinyPol"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    cbSkupina.Checked = true;
                    return;
                }
        }

        private void cbPorCis_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On a real variant, repeats the duplicate-element check until none remain or the user
        /// cancels the review form. Each round reruns the background check, so the form always sees
        /// fresh data.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (!hlavni._boolJeFiktivniVar)
            {
                bool bContinue = true;
                DialogResult dialco = DialogResult.None;
                while (bContinue)
                {
                    object ao = CallContext.GetData("ASPE");
                    th_end = false;
                    ObecnyThread oBT = new ObecnyThread(ao);
                    oBT.OnOperaceProved += ProvedKontroluDuplicitButton;
                    oBT.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(KontrolaDuplHotovo);
                    Thread oNThread = new Thread(oBT.Starter);
                    oNThread.Start();

                    ProgressWindow oProgW = new ProgressWindow();
                    hlaska_progressu = StringResource.GetString("strProgressKontrolaShodneMJ");
                    oProgW.InfiniteMode = true;
                    ThreadPool.QueueUserWorkItem(DoSomeWorkKontrolujDupl, oProgW);
                    oProgW.ShowDialog(this);

                    // Only for a costed and priced variant, duplicates whose source is the input
                    // quantities are removed from dt before review.
                    if (hlavni._var.TypStav == Zakazky_VAR_typ_stav.RozpocitanaAOcenena)
                    {
                        // odstraneni duplicit prvku, ktere pochazi ze vstupnich mnozstvi
                        string PocizsrTEselektProd = "";
                        foreach (DataRow dr in dt.Rows)
                        {
                            if ((int)dr["k_typ_uzlu"] == 15)
                            {
                                // Collects the k_vety of every type-15 row as a comma list, e.g.
                                // "12,15,".
                                PocizsrTEselektProd = PocizsrTEselektProd + dr["k_vety"].ToString().Trim() + ",";
                            }
                        }
                        if (PocizsrTEselektProd != "")
                        {
                            // Drops the trailing comma, so "12,15," becomes "12,15" before it is
                            // sent to the server.
                            PocizsrTEselektProd = PocizsrTEselektProd.Substring(0, PocizsrTEselektProd.Length - 1);

                            DataSet dsKody_vstup = this.hlavni._var.VratKodyPolPuvMnozstvi(PocizsrTEselektProd);
                            if (dsKody_vstup != null && dsKody_vstup.Tables.Count > 0)
                            {
                                if (dsKody_vstup.Tables[0].Rows.Count > 0)
                                {
                                    foreach (DataRow dr in dsKody_vstup.Tables[0].Rows)
                                    {
                                        DataRow[] foundRows;
                                        // Every type-15 row whose k_vety matches a returned kod is
                                        // removed, so only the remaining duplicates reach the
                                        // review form.
                                        foundRows = dt.Select("k_typ_uzlu = 15 and k_vety = " + dr["kod"]);
                                        foreach (DataRow dr_del in foundRows)
                                        {
                                            dt.Rows.Remove(dr_del);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (dt.Rows.Count > 0)
                    {
                        // Set once any round shows the form, and still true after the loop, so a
                        // refresh follows the review.
                        spustitRefresh = true;
                        frmKontrolaDuplicitPrvku frmKontrola = new frmKontrolaDuplicitPrvku();
                        frmKontrola.dt_DUP = dt;
                        frmKontrola.var = this.hlavni._var;
                        dialco = frmKontrola.ShowDialog();
                        // Any other result from the form starts another check round.
                        if (dialco == DialogResult.Cancel)
                            bContinue = false;
                    }
                    else
                    {
                        bContinue = false;
                    }
                }
                // The loop ends either on Cancel or when no duplicates remain, so this message
                // appears only in the second case.
                if (dialco != DialogResult.Cancel)
                {
                    MessageBox.Show(StringResource.GetString("strZadneDuplicitniPolozkyRozpoctu"));
                }

                // The variant refresh is fired through the toolbar button F8PrefreshVar, and only
                // in the budget module.
                if (spustitRefresh && AspeClient.Tools.SdileneObjekty.BeziciModul == TYP_MODULU.Rozpocty)
                {
                    AspeClient.Tools.ToolBarButton oHitButton = ToolBarButton.Hit;
                    oHitButton = ToolBarButton.F8PrefreshVar;
                    SdileneObjekty.AppToolBar.FireToolBarButtonClickEvent(oHitButton, null, null);
                }

            }
        }

        /// <summary>
        /// Worker-thread entry point; it sets the captured call context first.
        /// </summary>
        private void ProvedKontroluDuplicitButton(object context, object status)
        {
            th_end = false;
            CallContext.SetData("ASPE", context);
            provedAkcikondtrolaDuplButton();
                       
        }

        private void provedAkcikondtrolaDuplButton()
        {
            // dt is read by button1_Click only after the progress dialog has closed.
            dt = this.hlavni._var.ZkontrolujNeboOdstranExistenciDuplicitnichPrvku(false);
            
        }

        private void cbDruhObjektoveSkladby_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Renaming is allowed for any choice other than index 0. At index 0 it is disabled and
            // cleared, so a stale checked state cannot remain.
            if (cbDruhObjektoveSkladby.SelectedIndex != 0)
                cB_OS_stavb_celek_rename.Enabled = true;
            else
            {
                cB_OS_stavb_celek_rename.Enabled = false;
                if (cB_OS_stavb_celek_rename.Checked)
                    cB_OS_stavb_celek_rename.Checked = false;
            }

            // Flags the job as changed, not only the variant.
            hlavni.AktivujJeZmena(true);
        }

        #endregion

        #region *******************RozpocetK_IniParametry************************
        private void cmbTypVypoctuNormaVykon_SelectedIndexChanged(object sender, EventArgs e)
        {
            hlavni.AktivujJeZmenaVar(true);
        }

        #endregion

        #region *******************RozpocetK_Obecne******************

        private void cB_OS_stavb_celek_rename_Changed(object sender, EventArgs e)
        {
            // Flags a change only for index 1, even though the box is also enabled for other
            // non-zero indexes.
            if (cbDruhObjektoveSkladby.SelectedIndex == 1)
            {
                hlavni.AktivujJeZmena(true);
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // bylCansel is set just before the handler re-checks the box itself. The re-entry it
            // causes is swallowed here, so the cancelled change is neither saved nor flagged.
            if (this.bylCansel)
            {
                bylCansel = false;
                return;
            }

            // The deletion prompt runs only when zacatek is set and the box is being unchecked.
            if (this.zacatek)
            {
                if (!this.checkBox1.Checked)
                {
                    // If JRBU data exists on the variant, the user must confirm deletion. OK
                    // records whether subordinate data should go and removes the JRBU tab; Cancel
                    // restores the check.
                    if (GlobalObj.modulAspeI.existujeNaVarianteJRBU(hlavni._iKodVarianty))
                    {
                        Komponenty.JRBU.frmMazaniJRBU frmMazani = new AspeClient.modulAspe.Komponenty.JRBU.frmMazaniJRBU(false);
                        if (frmMazani.ShowDialog() == DialogResult.OK)
                        {
                            MazatPodrizene = frmMazani.SmazPodrizene();
                            hlavni.tabControlZakazka.TabPages.Remove(hlavni.tabPageJRBU);
                        }
                        else
                        {
                            bylCansel = true;
                            this.checkBox1.Checked = true;
                            return;
                        }
                    }
                    else
                    {
                        // With no JRBU data, the tab is removed only if it is present, so
                        // unchecking twice does nothing more.
                        if (hlavni.tabControlZakazka.TabPages.Contains(hlavni.tabPageJRBU))
                        {
                            hlavni.tabControlZakazka.TabPages.Remove(hlavni.tabPageJRBU);
                        }
                    }
                }
            }

            // Saved and flagged after any dialog; the second argument is passed only by this
            // handler.
            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_jrbu"] = this.checkBox1.Checked;
            hlavni.AktivujJeZmenaVar(true, true);
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // Reads cbProzatimniCeny, not the sender, for the stored value.
            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["prozatimni_ceny"] = cbProzatimniCeny.Checked;
            hlavni.AktivujJeZmenaVar(true);
        }

        private void cbPriradParametry_CheckedChanged(object sender, EventArgs e)
        {
            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["prirad_atributy"] = cbPriradParametry.Checked;
            hlavni.AktivujJeZmenaVar(true);
        }

        private void checkBoxVKLAD_PR_DZ_CheckedChanged(object sender, EventArgs e)
        {
            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["VKLAD_PR_DZ"] = checkBoxVKLAD_PR_DZ.Checked;
            hlavni.AktivujJeZmenaVar(true);
            // Quiet insertion is available only while insertion is on. Clearing it raises its own
            // CheckedChanged, which stores false in vklad_pr_dz_neupozornit.
            cbBezUpozorneni.Enabled = checkBoxVKLAD_PR_DZ.Checked;
            if (!cbBezUpozorneni.Enabled)
                cbBezUpozorneni.Checked = false;
        }

        private void cbBezUpozorneni_CheckedChanged(object sender, EventArgs e)
        {
            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["vklad_pr_dz_neupozornit"] = cbBezUpozorneni.Checked;
            hlavni.AktivujJeZmenaVar(true);
        }

        private void chbSledovatStavDod_CheckedChanged(object sender, EventArgs e)
        {
            // The value comes from the sender cast to CheckBox, so it must only be wired to a
            // check box.
            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["sledovat_stav_dodatku"] = ((CheckBox)sender).Checked;
            hlavni.AktivujJeZmenaVar(true);
        }

        #endregion

        #region evj obsluha moznych prepisu

        /// <summary>
        /// Repeats the clamp when the field is validated; Cancel is never set, so focus can always
        /// leave. The job is flagged even if the value did not change.
        /// </summary>
        private void numericUpDownJednCena_Validating(object sender, CancelEventArgs e)
        {
            if (NacitamData)
                return;

            if (numericUpDownJednCena.Value > maxpocetMist)
            {
                numericUpDownJednCena.Value = maxpocetMist;
                numericUpDownJednCena.Maximum = maxpocetMist;
            }

            hlavni.AktivujJeZmena(true);
        }

        /// <summary>
        /// Same clamp on validation, but without the drawdown coordination done in the ValueChanged
        /// handler.
        /// </summary>
        private void numericUpDownCelkCena_Validating(object sender, CancelEventArgs e)
        {
            if (NacitamData)
                return;

            if (numericUpDownCelkCena.Value > maxpocetMist)
            {
                numericUpDownCelkCena.Value = maxpocetMist;
                numericUpDownCelkCena.Maximum = maxpocetMist;
            }

            hlavni.AktivujJeZmena(true);
        }
#pragma warning restore 168
        #endregion

        /// <summary>
        /// Příznak , že se mají nezateřídné prky na pol.str. dědit , pro případ že před nimi nemají další zatřídené
        /// </summary>        
        private void cbNavPolozkaDediPorCislo_CheckedChanged(object sender, EventArgs e)
        {
            // Stores whether unclassified items inherit the ordinal number, and flags the variant
            // as changed.
            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["dedit_por_cis"] = cbNavPolozkaDediPorCislo.Checked;            
            hlavni.AktivujJeZmenaVar(true);
        }

        #endregion Spolecna obsluha
    }
}
