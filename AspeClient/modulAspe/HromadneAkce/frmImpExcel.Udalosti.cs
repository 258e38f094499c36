/*
 * Handles the events of a multi-page Excel import wizard. Grid button clicks open code-list
 * dialogs and write the chosen record code back into the row's "kod_nova" cell. SR, delivery and
 * assembly pickers fill the shared fields kod_sr, kod_dod and kod_mon. Through the label
 * TextChanged handlers, these fields decide when the wizard's Next button is enabled. Choosing
 * files reads a marker from one cell of each workbook to pick the import format in comboBox1, and
 * falls back to a universal import dialog when no marker matches. Closing the form removes a
 * temporary workbook from the temp folder.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeServer;
using System.IO;
using AspeClient.Tools;
using AspeClient;
using C1.Win.C1FlexGrid;
using Excel = Microsoft.Office.Interop.Excel;
using Crownwood.Magic.Controls;



namespace AspeClient.modulAspe.HromadneAkce
{
    public partial class frmImpExcel : AspeBaseForm
    {
        #region -- hromadne akce
        // click na tlačítko u mj-ka formuláře hromadné akce
        private void c1FlexGrid1_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            modulCiselniky.frmCisMJ mj = new modulCiselniky.frmCisMJ();

            try
            {
                // The cell may hold null, DBNull or a non-int value; a failed cast is swallowed,
                // so the dialog simply opens with no preselected record.
                if (c1FlexGrid1[e.Row, "kod_nova"] != null && c1FlexGrid1[e.Row, "kod_nova"] != DBNull.Value)
                    mj.pgsCisMJ1.KodVety = (int)c1FlexGrid1[e.Row, "kod_nova"];
            }
            catch { }

            mj.ShowDialog();
            
            // Only an OK result writes the chosen code back; cancelling keeps whatever code the
            // row already had.
            if (mj.DialogResult == DialogResult.OK)
            {
                c1FlexGrid1[e.Row, "kod_nova"] = mj.pgsCisMJ1.KodVety;
            }

            // After the dialog, "vytvorit" becomes true exactly when the row still has no code in
            // "kod_nova", and false once a code is set.
            if (c1FlexGrid1[e.Row, "kod_nova"] == null || c1FlexGrid1[e.Row, "kod_nova"] == DBNull.Value)
                c1FlexGrid1[e.Row, "vytvorit"] = true;

            //v případě, že není nastaveno, create_sys se vytvoří..
            else
                c1FlexGrid1[e.Row, "vytvorit"] = false;               
            

        }

        private void c1FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Ticking "vytvorit" clears "kod_nova", and an untick is turned back to true. The user
            // can therefore only switch creation on here; it switches off only when a code is
            // chosen through the cell button.
            if (c1FlexGrid1.Cols[e.Col].Name == "vytvorit")
            {
                if ((bool) c1FlexGrid1[e.Row, e.Col])
                    c1FlexGrid1[e.Row, "kod_nova"] = DBNull.Value;

                if (!(bool) c1FlexGrid1[e.Row, e.Col])
                    c1FlexGrid1[e.Row, e.Col] = true;

            }
        }


        // spolecne pro hromadne akce
        private void button2_Click(object sender, EventArgs e)
        {
            modulCiselniky.frmCisSR sr = new modulCiselniky.frmCisSR();

            sr.ShowDialog();

            if (sr.DialogResult == DialogResult.OK)
            {
                // kod_sr is shared with button3 and button4, which do nothing while it is 0.
                kod_sr = sr.pgsCisSR1.KodVety;
                DataRow dr = sr.pgsCisSR1.Veta;

                // Setting this label fires label_vzrorecSR_TextChanged, which discards the
                // delivery and assembly chosen for the previous SR.
                label_vzrorecSR.Text = dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim();
            }
        }

        // na druhe strance wizardu vyberu dodavku a montaz
        private void button3_Click(object sender, EventArgs e)
        {
            if (kod_sr == 0)
                return;

            modulCiselniky.frmCisSRTypy sr = new modulCiselniky.frmCisSRTypy();

            // Limits the type picker to types listed in c_sr_pol for this SR with typ_vypoctu = 2.
            // For example, kod_sr 15 gives "... where k_sr = 15 and typ_vypoctu = 2".
            sr.pgsCisSRTypy1.GridWhere = string.Format("kod=any(select k_typ_sr from c_sr_pol where k_sr = {0} and typ_vypoctu = 2)", kod_sr);

            sr.ShowDialog();

            if (sr.DialogResult == DialogResult.OK)
            {
                DataRow dr = sr.pgsCisSRTypy1.Veta;
                // kod_dod is set before the label text because the text change triggers the
                // handler that may enable Next.
                kod_dod = (int)dr["kod"];
                label_dodavka.Text = dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim();
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            if (kod_sr == 0)
                return;

            modulCiselniky.frmCisSRTypy sr = new modulCiselniky.frmCisSRTypy();

            sr.pgsCisSRTypy1.GridWhere = string.Format("kod=any(select k_typ_sr from c_sr_pol where k_sr = {0} and typ_vypoctu = 2)", kod_sr);

            sr.ShowDialog();

            if (sr.DialogResult == DialogResult.OK)
            {
                DataRow dr = sr.pgsCisSRTypy1.Veta;
                // kod_mon is set before label_montaz changes, because label_montaz_TextChanged
                // runs on that change and checks kod_dod.
                kod_mon = (int)dr["kod"];
                label_montaz.Text = dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim();
            }
        }
        #endregion
        #region Hromadne Importy
        private void label_vzrorecSR_TextChanged(object sender, EventArgs e)
        {
            // Clearing a label fires its TextChanged handler while the old kod_mon or kod_dod may
            // still be non-zero, which can re-enable Next. Next is therefore disabled only after
            // the codes are zeroed.
            label_dodavka.Text = "";
            label_montaz.Text = "";
            kod_dod = 0;
            kod_mon = 0;
            //--- disabluji next button v obecním importu musím mít označeno co mám importovat, dodávku a montáž, resp pouze dodávku
            wizardControl1.NextButton.Enabled = false;

        }

        private void label_dodavka_TextChanged(object sender, EventArgs e)
        {
            // Next is enabled once both codes are set and is never disabled here. For example,
            // choosing the delivery while kod_mon is 0 leaves Next off; choosing the assembly
            // afterwards turns it on.
            if (kod_mon != 0)
            // je nastavena i montaz
                wizardControl1.NextButton.Enabled = true;
        }

        private void label_montaz_TextChanged(object sender, EventArgs e)
        {
            if (kod_dod != 0)
                // je nastavena i dodavka
                wizardControl1.NextButton.Enabled = true;
        }

        #endregion

        /// <summary>
        /// Funkce zobrazí další stranu wizardu, která obsahuje hlášení o ukončeném
        /// procesu naimportování a logo ASPE. V této stránce je tlačítko finish.
        /// </summary>
        private void ZobrazPosledniStrankuSLogem()
        {
            // Jumps by page index, so the final page must stay at index 7 in the wizard.
            this.wizardControl1.SelectedIndex = 7;
        }

        private void rbImportujDoStavby_CheckedChanged(object sender, EventArgs e)
        {
            // panel2 is shown only while rbImportujDoStavby is unchecked.
            this.panel2.Visible = !rbImportujDoStavby.Checked;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer stops itself on its first tick; until then wizardControl1_NextClick
            // cancels page changes.
            this.timer1.Stop();
        }

        private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // While timer1 is enabled, the page change is cancelled.
            if (this.timer1.Enabled)
            {
                e.Cancel = true;
            }
            // On page 2 with format 8 selected, a monitoring lookup without a code (null or
            // DBNull) produces an information message.
            if ((wizardControl1.SelectedIndex == 2) && (comboBox1.SelectedIndex == 8))
            {
                if (((ucAutoLookUpTextBox_Monitoring.likeTextBox.KodX == null) || (ucAutoLookUpTextBox_Monitoring.likeTextBox.KodX == DBNull.Value)))
                {
                    MessageBox.Show(StringResource.GetString("strImportExcelDataBezZatrideniMonitoringu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Formats 6, 7 and 8 disable rbJC and move a checked rbJC over to rbNC; any other
            // format enables rbJC again.
            if ((this.comboBox1.SelectedIndex == 6) || (this.comboBox1.SelectedIndex == 7) || (this.comboBox1.SelectedIndex == 8))
            {
                this.rbJC.Enabled = false;
                if (this.rbJC.Checked == true)
                    this.rbNC.Checked = true;
            }

            else
                if (this.rbJC.Enabled == false)
                {
                    this.rbJC.Enabled = true;
                }
        }

        private void ucAutoLookSR_Dodavatel_OnThreeDotButtonClick(object sender)
        {
            openFileDialog1.Filter = StringResource.GetString("strOpenFileDialogExcelFiltr");
            openFileDialog1.Multiselect = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // soubory keeps the whole selection for the later import steps.
                soubory = this.openFileDialog1.FileNames;
                this.ucAutoLookSR_Dodavatel.likeTextBox.Text = "";
                // Each flag starts true and is cleared by any file whose marker cell differs. A
                // format is therefore picked only when every selected file carries the same
                // marker.
                bool telsavel = true;
                bool rtsk230 = true;
                bool seldaro = true;
                bool seldaro05 = true;

                // Saving the file into documents is offered only when exactly one file was chosen.
                if (soubory.Length !=  1)
                {
                    achbUlozitSouborDoDokumentu.Enabled = false;
                    achbUlozitSouborDoDokumentu.Checked = false;
                }
                else
                    achbUlozitSouborDoDokumentu.Enabled = true;

                foreach (var soubor in soubory)
                {
                    ucAutoLookSR_Dodavatel.likeTextBox.Text += soubor + "; ";
                    comboBox1.SelectedIndex = 0;

                    FileStream fs = null;

                    try
                    {
                        Nastav_licenci_ASPOSE();                        
                        // FileShare.ReadWrite allows reading a workbook that another program still
                        // holds open for writing.
                        fs = new FileStream(soubor, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);           
                                                                        

                        Aspose.Cells.Workbook book = new Aspose.Cells.Workbook(fs);
                        //Pokud se jedná o soubor MS Project je nutné načíst 1. List, nikoli 0, protože List 0 je detail tabulky
                        if (book.Worksheets.Count > 1)
                        {
                            // Exports only cell A1, with no header row, so Rows[0][0] is the
                            // marker text.
                            System.Data.DataTable tab = book.Worksheets[1].Cells.ExportDataTableAsString(0, 0, 1, 1, false);
                            if (tab.Rows[0][0].ToString().Trim().ToUpper() != "ASPE10")           //TELSAVEL_10
                                telsavel = false;
                            if (tab.Rows[0][0].ToString().Trim().ToUpper() != "ASPE230")          //TELSAVEL_230
                                rtsk230 = false;
                            if (tab.Rows[0][0].ToString().Trim().ToUpper() != "ASPESZDC")     //SELDARO
                                seldaro = false;
                            if (tab.Rows[0][0].ToString().Trim().ToUpper() != "SŽDC05")     //SELDARO
                                seldaro05 = false;
                        }
                        else
                        {
                            // With a single sheet, the marker is read from A1 of that sheet.
                            System.Data.DataTable tab = book.Worksheets[0].Cells.ExportDataTableAsString(0, 0, 1, 1, false);
                            if (tab.Rows[0][0].ToString().Trim().ToUpper() != "ASPE10")
                                telsavel = false;
                            if (tab.Rows[0][0].ToString().Trim().ToUpper() != "ASPE230")
                                rtsk230 = false;
                            if (tab.Rows[0][0].ToString().Trim().ToUpper() != "ASPESZDC")     //SELDARO
                                seldaro = false;
                            if (tab.Rows[0][0].ToString().Trim().ToUpper() != "SŽDC05")     //SELDARO
                                seldaro05 = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A file that fails to open only shows the message; its flags keep their
                        // current values.
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        // The stream is closed in finally so that a failed workbook load does not
                        // leave the file open.
                        if (fs != null)
                            fs.Close();
                    }
                }
                // A readable cell matches at most one marker, so at most one of these assignments
                // applies for it. When several flags are true, the later assignment wins.
                if (telsavel == true)
                    comboBox1.SelectedIndex = 6;
                if (rtsk230 == true)
                    comboBox1.SelectedIndex = 7;
                if (seldaro == true)
                    comboBox1.SelectedIndex = 8;
                if (seldaro05 == true)
                    comboBox1.SelectedIndex = 9;
                // Cleared here so that only the universal import below can supply dataExcelDoc.
                dataExcelDoc = "";

                // Index 0 is still selected only when no marker matched, and then all files go to
                // the universal import dialog.
                if (this.comboBox1.SelectedIndex == 0)
                {
                    modulAspe.ImportRozpoctu.frmUniversalImportExcel Univ = new modulAspe.ImportRozpoctu.frmUniversalImportExcel();
                    Univ.VstupniExcel = soubory;
                    // If ObecnyImportZrusen is already true, the dialog is not shown and this form
                    // closes with Abort.
                    if ((Univ.ObecnyImportZrusen == true) || (Univ.ShowDialog() == DialogResult.Abort))
                    {
                        this.DialogResult = DialogResult.Abort;
                        this.Close();
                    }
                    // A non-empty Univ.Path replaces the whole file list with that single path.
                    // The format becomes 3 when the result contains delivery and assembly,
                    // otherwise 1.
                    if (Univ.Path != "")
                    {
                        soubory = new string[1];
                        soubory[0] = Univ.Path;
                        dataExcelDoc = Univ.DataExcelOcenDoc;

                        if (Univ.ExistujeDodavkaMontaz)
                            comboBox1.SelectedIndex = 3;
                        else
                            comboBox1.SelectedIndex = 1;
                    }
                }
            }
        }

        private void c1FlexGrid2_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            modulCiselniky.frmCisSPP SPP = new modulCiselniky.frmCisSPP();

            try
            {
                // Same preselection as the unit grid: a missing or uncastable code just opens the
                // SPP dialog without a selection; unlike that grid, no "vytvorit" flag is kept.
                if (c1FlexGrid2[e.Row, "kod_nova"] != null && c1FlexGrid2[e.Row, "kod_nova"] != DBNull.Value)
                    SPP.pgsCisSPP1.KodVety = (int)c1FlexGrid2[e.Row, "kod_nova"];
            }
            catch { }

            SPP.ShowDialog();

            if (SPP.DialogResult == DialogResult.OK)
            {
                c1FlexGrid2[e.Row, "kod_nova"] = SPP.pgsCisSPP1.KodVety;
            }
        }

        private void c1FlexGrid3_SetupEditor(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            ComboBox cb = c1FlexGrid3.Editor as ComboBox;
            // When the cell editor is a ComboBox, its items are shown sorted.
            if (cb != null)
                cb.Sorted = true;
        }

        private void c1FlexGrid4_SetupEditor(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            ComboBox cb = c1FlexGrid3.Editor as ComboBox;
            if (cb != null)
                cb.Sorted = true;
        }

        /// <summary>
        /// Funkce pro smazaní pomocného souboru pro ObecnyImport.
        /// </summary>
        private void frmImpExcel_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Path.GetTempPath ends with a directory separator, so plain concatenation forms a
            // full path. The file is deleted whenever the form closes, whatever the dialog result.
            string pokus = Path.GetTempPath() + "ObecnyImportExcel.xlsx"; 
            if (File.Exists(pokus))
            {
                File.Delete(pokus);
            }
        }
    }
}
