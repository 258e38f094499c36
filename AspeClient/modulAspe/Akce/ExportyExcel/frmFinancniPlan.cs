/*
 * Dialog that collects an output file path and a year; a modal caller, on DialogResult.OK, reads
 * Path, FilterIndex and Rok. The path comes from the lookup box's three-dot button, which opens
 * the save dialog. When SdileneObjekty.ModulASPESpravce.PELDARIATS is set, that dialog reopens
 * until the chosen file is outside every fixed local drive or the user cancels. A separate button
 * calls AktualizujVP once for every variant code the server returns, updating a red progress label
 * between calls.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AspeClient.modulAspe;
using Crownwood.Magic.Menus;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using Aspose.Cells;



namespace AspeClient.modulAspe.Akce.ExportyExcel
{
    public partial class frmFinancniPlan : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Filter order gives FilterIndex its meaning: 1 is .xls, 2 is .xlsx, 3 is .ods; the
        /// three-dot handler applies this string and resets the index to 1 on every click.
        /// </summary>
        string filter = "Microsoft Excel files (*.xls)|*.xls|Microsoft Excel 2010 Files (*.xlsx)|*.xlsx|OpenOffice files (*.ods)|*.ods";
      
        public frmFinancniPlan()
        {
            InitializeComponent();           
         }

        public string Path { get { return this.ucAutoLookSoubor.likeTextBox.Text; } }
        /// <summary>
        /// Holds the filter the user last chose in the save dialog, 1-based in the order of the
        /// filter string.
        /// </summary>
        public int FilterIndex { get { return this.saveFileDialog1.FilterIndex; } }

        /// <summary>
        /// Convert.ToInt32 of the control's decimal value, which the control keeps between 1900 and
        /// 2100.
        /// </summary>
        public Int32 Rok { get { return Convert.ToInt32(this.numericUpDown1.Value); } }

        private void button1_Click(object sender, EventArgs e)
        {
            // Only an empty text is refused; any other text, even blanks, closes the form with OK.
            if (this.Path != string.Empty)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();

            }
            else
            {
                MessageBox.Show(StringResource.GetString("strCestaKsouboruNeniPlatna"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult gives a modal caller Cancel, not OK.
            this.Close();
        }

        private void frmFinancniPlan_Load(object sender, EventArgs e)
        {
            // Replaces the 1900 start value with the current year; a year outside 1900 to 2100
            // would make the NumericUpDown throw.
            numericUpDown1.Value = DateTime.Now.Year;
        }

        private void b_prepocet_VP_Click(object sender, EventArgs e)
        {
            // Nothing runs unless the user answers Yes to the long-operation question.
            if(MessageBox.Show(StringResource.GetString("strDlouhaOperaceOtazka"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Information)== DialogResult.Yes)
            {
                this.info_radek.Visible = true;
                this.info_radek.Enabled = true;


                System.Data.DataSet m_dt = GlobalObj.modulAspeI.VratKodVsechVariant();
                // With no dataset, or no rows in its first table, the loop and the final message
                // are skipped and the label keeps its earlier text.
                if (m_dt != null && m_dt.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i <= m_dt.Tables[0].Rows.Count - 1; i++)
                    {
                        {
                            // Passes i and Count - 1: with 3 variants the pairs are 0/2, 1/2 and
                            // 2/2.
                            info_radek.Text = string.Format(StringResource.GetString("strZpracovavaSeZaznamzCelkZaznamu"), Convert.ToString(i), Convert.ToString(m_dt.Tables[0].Rows.Count - 1));
                            Invalidate();
                            // DoEvents lets the label repaint before the blocking server call, but
                            // it also handles other input, so the form's buttons stay clickable
                            // during the loop.
                            Application.DoEvents();
                            // The unboxing cast needs the kod column to hold Int32 values; any
                            // other type throws InvalidCastException and the remaining variants
                            // are not processed.
                            GlobalObj.modulAspeI.AktualizujVP((int)m_dt.Tables[0].Rows[i]["kod"]);
                        }

                    }

                    info_radek.Text = StringResource.GetString("strVyrobniPlanJePrepoctenAktualizovan");
                }
            }
        }

        private void ucAutoLookSoubor_OnThreeDotButtonClick(object sender)
        {
            //Disky na lokalnim systemu
            DriveInfo[] o_disky = DriveInfo.GetDrives();

            // Keeps only fixed drives, whose ToString gives the root such as C:\, so paths on
            // removable or network drives are not rejected below.
            System.Collections.ArrayList infoOLokDisku = new System.Collections.ArrayList();
            foreach (DriveInfo o_drive in o_disky)
            {
                if (o_drive.DriveType == DriveType.Fixed)
                    infoOLokDisku.Add(o_drive.ToString());
            }

            DialogResult vysledek;
            saveFileDialog1.Filter = filter;
            saveFileDialog1.FilterIndex = 1;
            vysledek = saveFileDialog1.ShowDialog();
            // With the flag set, each OK result is checked; a name starting with a fixed drive
            // root shows the warning and reopens the dialog, and Cancel ends the loop.
            if (SdileneObjekty.ModulASPESpravce.PELDARIATS)
            {
                bool boolOK = false;
                while (!boolOK && vysledek == DialogResult.OK)
                {
                    boolOK = true;
                    foreach (Object objObj in infoOLokDisku)
                    {
                        if (saveFileDialog1.FileName.StartsWith(objObj.ToString()))
                        {
                            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strTSServer"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                            boolOK = false;
                            break;
                        }
                    }
                    if (!boolOK) vysledek = saveFileDialog1.ShowDialog();
                }
            }
            // The lookup box text changes only on a final OK, so cancelling keeps the earlier
            // path.
            if (vysledek == DialogResult.OK)
            {
                this.ucAutoLookSoubor.likeTextBox.Text = saveFileDialog1.FileName;
                
            }
        }
    }
}
