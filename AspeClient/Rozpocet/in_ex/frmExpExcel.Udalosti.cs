/*
 * Event handlers for the Excel export form. Check boxes switch dependent controls on and off, and
 * clearing a parent box also clears its dependent value. The three-dot button opens either a
 * save-file dialog or a folder browser, depending on the combo box selection. When
 * ModulASPESpravce.PELDARIATS is true, it keeps reopening the dialog while the chosen path lies on
 * a fixed drive of this machine. Some options are written to the configuration as they change, and
 * rBSvisle skips that write while Nacitam is true.
 */
using AspeClient.Tools;

using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.modulAspe;
using static AspeClient.Tools.SdileneObjekty;
using System.Collections;
using System.IO;
using C1.Win.C1FlexGrid;

namespace AspeClient.Rozpocet.in_ex
{
	public partial class frmExpExcel : AspeClient.Tools.AspeBaseForm
	{
        #region  Metodyudalosti
        
		private void checkBox5_CheckedChanged(object sender, System.EventArgs e)
		{
            // textBox2 is editable only while checkBox5 is ticked.
            this.textBox2.Enabled = this.checkBox5.Checked;
            // Clearing the text on disable keeps a stale value from remaining in a field the user
            // can no longer edit.
            if (!this.textBox2.Enabled)
                this.textBox2.Text = "";
		}

        private void checkBox6_CheckedChanged(object sender, System.EventArgs e)
        {

            // When chBVcSoupisuObj is hidden, its state is left untouched whatever checkBox6 does.
            if (!this.chBVcSoupisuObj.Visible)
                return;

            if (this.checkBox6.Checked)
            {
                chBVcSoupisuObj.Enabled = true;
            }
            else
            {
                // The dependent box is unchecked before it is disabled, so it cannot stay checked
                // while greyed out.
                this.chBVcSoupisuObj.Checked = false;
                chBVcSoupisuObj.Enabled = false;
            }
        }

        private void chBezGrafEf_CheckedChanged(object sender, System.EventArgs e)
        {
            // Every toggle writes the configuration at once rather than waiting for the form to
            // close.
            this.UlozKonfiguraci();
        }

        private void chBZatrObj_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chBZatrObj.Checked)
                this.cBZatridObj.Enabled = true;
            else
                this.cBZatridObj.Enabled = false;
        }

        private void chBVcSoupisuObj_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox4.Checked)
            {
                this.chBVsechnyUrovneObj.Enabled = true;
            }
            else
            {
                // As with checkBox6, the dependent option is disabled and cleared together, so an
                // unticked checkBox4 never leaves chBVsechnyUrovneObj set.
                this.chBVsechnyUrovneObj.Enabled = false;
                this.chBVsechnyUrovneObj.Checked = false;
            }
        }

        private void ucAutoLookUpTextBox2_OnThreeDotButtonClick(object sender)
        {
            //  nelze pouzit server TS k ukladani souboru do disku 

            // definice pole disku v souborovem systemu -  kontrola neni nevhodny vyber (cesta na disc TS)
            DriveInfo[] drives = DriveInfo.GetDrives();
            // Holds the root names of fixed drives, for example "C:\" from DriveInfo.ToString().
            // Chosen paths are tested against these with StartsWith.
            ArrayList disksNames = new ArrayList();

            foreach (DriveInfo d in drives)
            {
                if (d.DriveType == DriveType.Fixed)
                {
                    disksNames.Add(d.ToString());
                }
            }


            // Selection index 6 takes the folder branch below. Any other index picks a single
            // file.
            if (this.comboBox1.SelectedIndex != 6) // Export do Excel souboru 
            {

                DialogResult dr = this.saveFileDialog1.ShowDialog();


                // test na vyber ulozeni z disku serveru připojeného v (ASPE TS) 
                if (ModulASPESpravce.PELDARIATS == true)
                {
                    bool bychoosecorrectFolder = disksNames.Count == 0;

                    // The save dialog reopens until the user picks a path that is not on a fixed
                    // drive of this machine or cancels. With no fixed drive listed any path is taken.
                    while (!bychoosecorrectFolder && dr == System.Windows.Forms.DialogResult.OK)
                    {
                        // invalid folder conected to ASPE servre process
                        foreach (string disk in disksNames)
                        {
                            // For "C:\Exports\a.xlsx" and a listed "C:\", the match shows the
                            // message and breaks with the flag false, so the dialog opens again.
                            if (saveFileDialog1.FileName.StartsWith(disk))
                            {
                                MessageBox.Show(StringResource.GetString("strTSServer"),StringResource.GetString("strFromASPE9"),
                                    MessageBoxButtons.OK);
                                bychoosecorrectFolder = false;
                                break; //next folder chooser 
                            }

                            // A non-matching drive sets the flag true, but a later match still
                            // resets it to false. The flag ends true only when no listed drive is
                            // a prefix.
                            bychoosecorrectFolder = true;
                        }
                        if (!bychoosecorrectFolder)
                            dr = this.saveFileDialog1.ShowDialog();
                    }

                }

                // A cancel at any point, including inside the retry loop, leaves the text box
                // unchanged.
                if (dr == System.Windows.Forms.DialogResult.OK)
                {
                    this.ucAutoLookUpTextBox2.likeTextBox.Text = this.saveFileDialog1.FileName;
                }
            }
            else
            {
                // Export do adresare
                object pString = Tools.Konfigurace.VratKonfiguraci("frmExpExcelFolderPath");

                // The stored path is reused as the starting folder only if it is a string naming
                // an existing directory. Otherwise the browser opens at its default.
                if (pString is String && Directory.Exists(pString.ToString()))
                {
                    folderBrowserDialog1.SelectedPath = pString.ToString();
                }
                DialogResult dr = this.folderBrowserDialog1.ShowDialog();

                // test na vyber ulozeni z disku serveru připojeného v (ASPE TS) 
                if (ModulASPESpravce.PELDARIATS == true)
                {
                    bool bychoosecorrectFolder = disksNames.Count == 0;

                    while (!bychoosecorrectFolder && dr == System.Windows.Forms.DialogResult.OK)
                    {
                        // invalid folder conected to ASPE servre process
                        foreach (string disk in disksNames)
                        {
                            // Same prefix test as the file branch, applied to the selected folder.
                            if (folderBrowserDialog1.SelectedPath.StartsWith(disk))
                            {
                                MessageBox.Show(StringResource.GetString("strTSServer"), StringResource.GetString("strFromASPE9"),
                                    MessageBoxButtons.OK);
                                bychoosecorrectFolder = false;
                                break; //next folder chooser 
                            }

                            bychoosecorrectFolder = true;
                        }
                        if (!bychoosecorrectFolder)
                        {
                            dr = folderBrowserDialog1.ShowDialog();
                        }
                    }

                }

                if (dr == System.Windows.Forms.DialogResult.OK)
                {
                    this.ucAutoLookUpTextBox2.likeTextBox.Text = this.folderBrowserDialog1.SelectedPath;
                    // The folder is saved only on OK, so the next browse starts here.
                    Tools.Konfigurace.ZapisKonfiguraci("frmExpExcelFolderPath", folderBrowserDialog1.SelectedPath);
                }
            }
        }

        #endregion

        private void rBSvisle_CheckedChanged(object sender, System.EventArgs e)
        {
            // While Nacitam is true, no configuration is written, so setting the button from code
            // during that time does not store a value.
            if (Nacitam)
                return;

            Konfigurace.ZapisKonfiguraci("rBSvisle", rBSvisle.Checked);
        }
    }
}
