/*
 * Constructor of a wizard form for importing Excel budget files, plus its Dispose. The constructor
 * opens each chosen workbook with Aspose.Cells and works out its layout. A workbook with more than
 * one sheet is identified by a marker in the first cell of its second sheet. A single-sheet
 * workbook is identified by the column names in its header row. Each file sets one flag in a group
 * shared across the loop, and the loop stops once any file is unrecognised or the files disagree.
 * The flag left set chooses an index in comboBox1; if no known layout is found, the work is handed
 * to the universal Excel import dialog, whose converted file then replaces the chosen files.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TabControls;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.modulCiselniky;
using Aspose.Cells;
using C1.Win.C1FlexGrid;
using Crownwood.Magic.Controls;
using IExcel = Microsoft.Office.Interop.Excel;
using Thread=System.Threading.Thread;

namespace AspeClient.modulAspe.HromadneAkce
{
    /// <summary>
    /// Summary description for frmImpExcel.
    /// </summary>
    public partial class frmImpExcel : AspeClient.Tools.AspeBaseForm
    {
        private OpenFileDialog openFileDialog1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private System.Windows.Forms.Label label1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private CheckBox checkBox1;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private Crownwood.Magic.Controls.WizardPage wizardPage4;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        private Crownwood.Magic.Controls.WizardPage wizardPage5;
        private System.Windows.Forms.Label label3;
        private AspeRadioButton rbZalozStavbu;
        private AspeRadioButton rbZalozVariantuStavby;
        private AspeRadioButton rbImportujDoStavby;
        private System.Data.DataSet ds_imp;
        /// <summary>
        /// Unit, construction and variant codes, copied from the constructor arguments before any
        /// file is inspected; they stay zero if the form is built in the designer.
        /// </summary>
        private int k_utvar = 0;
        private int k_stavba = 0;
        private int k_varianta = 0;
        private int radek_imp = 0;
        private int typ_excelu;

        /// <summary>
        /// poradove cislo se kterym se globalne pracuje
        /// </summary>
        private bool por_c = false;

        private int kod_sr = 0;
        private int kod_dod = 0;
        private int kod_mon = 0;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_vzrorecSR;
        private System.Windows.Forms.Label label_dodavka;
        private System.Windows.Forms.Label label_montaz;
        public int KodZakazky = 0;
        private int sloupec_imp = 0;
        private System.Windows.Forms.Button button4;
        private string log_client;
        private string log_server;
        private string log_server2;
        private string log_server3;
        private string kodyPolozek;
        private Crownwood.Magic.Controls.WizardPage wizardPage6;
        private System.Windows.Forms.Panel panel2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbNC;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbJC;
        private System.Windows.Forms.CheckBox cbZaloha;
        private System.Windows.Forms.Timer timer1;
        private Crownwood.Magic.Controls.WizardPage wizardPage7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbNewZak;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSR_Dodavatel;
        /// <summary>
        /// Paths of the workbooks to import, set in the constructor; replaced by a single path when
        /// the universal import dialog returns a converted file.
        /// </summary>
        string[] soubory;
        private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 aspeTabControl21;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid2;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid3;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid4;
        AspeServer.Interface.IVarianta _var;
        private AspeCheckBox achbUlozitSouborDoDokumentu;
        private Crownwood.Magic.Controls.WizardPage wizardPage8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private AspeTextBox tbSouborDok;
        private System.Windows.Forms.ComboBox cbTypDok;
        private System.Windows.Forms.Label label10;
        private AspeDateTimePicker dtpDatumDok;
        private AspeTextBox tbNazevDok;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label14;
        private AspeDescriptionDDP aspeDescriptionDDPopisDok;
        private AspeTextBox atbVelikostDok;
        private System.Windows.Forms.Panel panelMonitoring;
        private ucAutoLookUpTextBox ucAutoLookUpTextBox_Monitoring;
        /// <summary>
        /// Copied from the constructor argument and passed on to the universal import dialog when
        /// that fallback is used.
        /// </summary>
        private bool rozpracovanaData = false;
        private System.Windows.Forms.Label label15;
        private AspePanel aspePanel1;
        /// <summary>
        /// Stays empty unless the universal import dialog supplies its DataExcelOcenDoc value.
        /// </summary>
        string dataExcelDoc = "";
     
        public frmImpExcel(int kod_utvaru, int kod_stavby, int kod_varianty, string[] soubory, bool rozpracovanaData)
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Subscribed before the constructor writes file names into this text box, so the
            // handler also runs for the text built in the file loop below.
            this.ucAutoLookSR_Dodavatel.likeTextBox.TextChanged += new EventHandler(likeTextBox_TextChanged);
            // The text box is only used to show the chosen file names, so the user cannot edit it.
            this.ucAutoLookSR_Dodavatel.likeTextBox.Enabled = false;
         
            this.wizardControl1.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // In the designer, the constructor returns here, before any combo filling or file
            // access, so only InitializeComponent and the docking above run.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            NaplnComboBox();
            k_utvar   = kod_utvaru;
            k_stavba  = kod_stavby;
            k_varianta = kod_varianty;             
            ucAutoLookSR_Dodavatel.likeTextBox.Text = "";
            this.rozpracovanaData = rozpracovanaData;
            this.soubory = soubory;
            
            
            // One flag per recognised layout. The flags keep their values from file to file, so
            // later files are checked against the layout of earlier ones. error is set back to
            // true for each file and is cleared only when a layout matches.
            bool puvodni = false;
            bool originalniSELDARO= false;
            bool dodavkaMontaz = false;
            bool originalni   = false;
            bool normal = false;
            bool originalniModul10 = false;
            bool originalniModul230 = false;
            bool originalniModulSELDARO = false;
            bool originalniModulSŽDC05 = false;
            bool error = true;

            int celkovyPocetZpusobu = 0;
            // Storing the source file as a document is only offered when exactly one workbook is
            // imported.
            if (soubory.Length != 1)
            {
                achbUlozitSouborDoDokumentu.Enabled = false;
            }
            // Each path is inspected in turn. Any unreadable file ends the whole constructor, and
            // an unrecognised or conflicting file ends the loop.
            foreach (string souboryS in soubory)
            {

                error = true;
                // Names are appended with a separator; for example, two files give "a.xls; b.xls;
                // ".
                ucAutoLookSR_Dodavatel.likeTextBox.Text += souboryS + "; ";
                // A name has just been appended, so the text is non-empty at this point and the
                // Next button ends up enabled.
                if (ucAutoLookSR_Dodavatel.likeTextBox.Text != "")
                {

                    wizardControl1.NextButton.Enabled = true;
                }
                else
                    wizardControl1.NextButton.Enabled = false;     
                FileStream stream = null;
                try
                {
                    // The Aspose licence is applied before each workbook is loaded.
                    Nastav_licenci_ASPOSE();
                    // FileShare.ReadWrite lets the file be opened for reading even while another
                    // process has it open for writing.
                    stream = new FileStream(souboryS, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(stream);
                    System.Data.DataTable _dt = null;
                    // Multi-sheet workbooks carry a single marker value in cell A1 of the second
                    // sheet, exported as a 1×1 string table.
                    if(workbook.Worksheets.Count>1)
                    {
                        _dt = workbook.Worksheets[1].Cells.ExportDataTableAsString(0, 0, 1, 1, false);
                        // Markers are compared after trimming and upper-casing, so "aspe10 " is
                        // recognised the same way as "ASPE10".
                        if (_dt.Rows[0][0].ToString().Trim().ToUpper() == "ASPE10")
                        {
                            error = false;
                            originalniModul10 = true;
                        }
                        else if (_dt.Rows[0][0].ToString().Trim().ToUpper() == "ASPE230")
                        {
                            error = false;
                            originalniModul230 = true;
                        }

                        else if (_dt.Rows[0][0].ToString().Trim().ToUpper() == "ASPESZDC")
                        {
                            error = false;
                            originalniModulSELDARO = true;
                        }

                        else if (_dt.Rows[0][0].ToString().Trim().ToUpper() == "SŽDC05")
                        {
                            error = false;
                            originalniModulSŽDC05 = true;
                        }
                    }
                    else
                    {
                        // Single-sheet workbooks are recognised by the first row of the first
                        // sheet. Exactly 21 columns (0 to 20) are read, which covers the widest
                        // header tested below.
                        _dt = workbook.Worksheets[0].Cells.ExportDataTableAsString(0, 0, 1, 21, false);
                        if (_dt.Rows[0][0].ToString().Trim().ToUpper() == "ASPE10")
                        {
                            error = false;
                            originalniModul10 = true;
                        }
                        else if (_dt.Rows[0][0].ToString().Trim().ToUpper() == "ASPE230")
                        {
                            error = false;
                            originalniModul230 = true;
                        }

                        else if (_dt.Rows[0][0].ToString().Trim().ToUpper() == "ASPESZDC")
                        {
                            error = false;
                            originalniModulSELDARO = true;
                        }
                        else if (_dt.Rows[0][0].ToString().Trim().ToLower() == "typ_radku"
                            && _dt.Rows[0][1].ToString().Trim().ToLower() == "por_cislo"
                            && _dt.Rows[0][2].ToString().Trim().ToLower() == "polozka"
                            && _dt.Rows[0][3].ToString().Trim().ToLower() == "var_polozky"
                            && _dt.Rows[0][4].ToString().Trim().ToLower() == "popis"
                            && _dt.Rows[0][5].ToString().Trim().ToLower() == "mj"
                            && _dt.Rows[0][6].ToString().Trim().ToLower() == "mnozstvi"
                            && _dt.Rows[0][7].ToString().Trim().ToLower() == "nakl_cena"
                            && _dt.Rows[0][8].ToString().Trim().ToLower() == "procento"
                            && _dt.Rows[0][9].ToString().Trim().ToLower() == "jedn_cena"
                            && (_dt.Rows[0][10].ToString().Trim().ToLower() == "popis_anglicky" || _dt.Rows[0][10].ToString().Trim().ToLower() == "popis_angl")
                            && _dt.Rows[0][11].ToString().Trim().ToLower() == "doplnujici_popis"
                            && _dt.Rows[0][12].ToString().Trim().ToLower() == "doplnujici_popis_anglcky"
                            || _dt.Rows[0][12].ToString().Trim().ToLower() == "doplnujici_popis_anglicky"
                            && _dt.Rows[0][13].ToString().Trim().ToLower() == "jedn_hmot"
                            && _dt.Rows[0][14].ToString().Trim().ToLower() == "jedn_hmot2"
                            && _dt.Rows[0][15].ToString().Trim().ToLower() == "vyraz"
                            && _dt.Rows[0][16].ToString().Trim().ToLower() == "vyraz2")
                        {
                            // The checks on columns 17 onward go from the most specific to the
                            // least specific. A header with specifikace, cenova_soustava, dod and
                            // mon in columns 17 to 20 would also satisfy the shorter
                            // specifikace/cenova_soustava test. Likewise, cenova_soustava, dod,
                            // mon would also satisfy the plain cenova_soustava test. Reordering
                            // these branches would therefore change which layout is chosen.
                            if (_dt.Rows[0][17].ToString().Trim().ToLower() == "specifikace"
                            && _dt.Rows[0][18].ToString().Trim().ToLower() == "cenova_soustava"
                            && _dt.Rows[0][19].ToString().Trim().ToLower() == "dod"
                            && _dt.Rows[0][20].ToString().Trim().ToLower() == "mon")
                            {
                                error = false;
                                dodavkaMontaz = true;
                            }
                            else if (_dt.Rows[0][17].ToString().Trim().ToLower() == "cenova_soustava"
                            && _dt.Rows[0][18].ToString().Trim().ToLower() == "dod"
                            && _dt.Rows[0][19].ToString().Trim().ToLower() == "mon")
                            {
                                error = false;
                                originalni = true;
                            }
                            else if (_dt.Rows[0][17].ToString().Trim().ToLower() == "specifikace"
                            && _dt.Rows[0][18].ToString().Trim().ToLower() == "cenova_soustava")
                            {
                                error = false;
                                puvodni = true;
                            }
                            else if (_dt.Rows[0][17].ToString().Trim().ToLower() == "cenova_soustava")
                            {
                                error = false;
                                normal = true;
                            }
                        }
                        else if (_dt.Rows[0][0].ToString().Trim().ToLower() == "typ řádku"
                            && _dt.Rows[0][1].ToString().Trim().ToLower() == "pořadové číslo"
                            && _dt.Rows[0][2].ToString().Trim().ToLower() == "položka"
                            && _dt.Rows[0][3].ToString().Trim().ToLower() == "varianta položky"
                            && _dt.Rows[0][4].ToString().Trim().ToLower() == "popis"
                            && _dt.Rows[0][5].ToString().Trim().ToLower() == "mj"
                            && _dt.Rows[0][6].ToString().Trim().ToLower() == "množství"
                            && _dt.Rows[0][7].ToString().Trim().ToLower() == "jednotková cena"
                            && _dt.Rows[0][8].ToString().Trim().ToLower() == "dodávka"
                            && _dt.Rows[0][9].ToString().Trim().ToLower() == "montáž"
                            && _dt.Rows[0][10].ToString().Trim().ToLower() == "cenova_soustava")
                        {
                            error = false;
                            originalniSELDARO = true;
                        }
                    
                    }
                }
                catch (Exception exc)
                {
                    // If the workbook cannot be read, every layout flag is cleared before the
                    // message is shown and the form is closed.
                    normal = false;
                    puvodni = false;
                    originalni = false;                 
                    dodavkaMontaz = false;
                    originalniSELDARO = false;
                    originalniModul10 = false;
                    originalniModul230 = false;
                    originalniModulSELDARO = false;
                    originalniModulSŽDC05 = false;
                    
                    // An exception with this exact message text gets the localised wrong-format
                    // message instead of the raw exception text.
                    if (exc.Message == "This Excel files contains BIFF7(Excel95 or earlier file format) records.")
                    {
                        MessageBox.Show(StringResource.GetString("strUISpatnyFormatExcel"), StringResource.GetString("strASPE"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                    else
                        MessageBox.Show(exc.Message, StringResource.GetString("strASPE"), MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    if (stream != null)
                    {
                        stream.Close();
                    }

                    // Closing and returning here skips the combo selection and the
                    // universal-import fallback below.
                    this.Close();
                    return;
                }
                finally
                {     
                    // The finally block runs on every path out of the try, including the return in
                    // the catch block.
                    if(stream != null)
                        stream.Close();
                }  
                // The count is rebuilt for each file from the accumulated flags. For example, if
                // file one sets normal and file two sets puvodni, the count is 2 and the import
                // stops. Two files that both set normal keep the count at 1 and the loop
                // continues.
                celkovyPocetZpusobu = 0;
                if(normal)
                {
                    celkovyPocetZpusobu++;
                }
                if(puvodni)
                {
                    celkovyPocetZpusobu++;
                }
                if(originalni)
                {
                    celkovyPocetZpusobu++;
                }
                if(dodavkaMontaz)
                {
                    celkovyPocetZpusobu++;
                }
                if (originalniSELDARO)
                {
                    celkovyPocetZpusobu++;
                }
                if (originalniModul10)
                {
                    celkovyPocetZpusobu++;
                }
                if (originalniModul230)
                {
                    celkovyPocetZpusobu++;
                }
                if (originalniModulSELDARO)
                {
                    celkovyPocetZpusobu++;
                }
                if (originalniModulSŽDC05)
                {
                    celkovyPocetZpusobu++;
                }
                // When a file is unrecognised or layouts conflict, all flags are cleared and the
                // loop stops, so none of the combo assignments below will run.
                if (error || celkovyPocetZpusobu > 1)
                {
                    normal = false;
                    puvodni = false;
                    originalni = false;
                    dodavkaMontaz = false;
                    originalniSELDARO = false;
                    originalniModul10 = false;
                    originalniModul230 = false;
                    originalniModulSELDARO = false;
                    originalniModulSŽDC05 = false;
                    
                    break;
                }
            }
            // The surviving flag is mapped to its combo index. In this chain, normal → 0, puvodni
            // → 1, originalni → 2, dodavkaMontaz → 3, originalniSELDARO → 4, ASPE10 → 6, ASPE230 →
            // 7, ASPESZDC → 8, SŽDC05 → 9; index 5 is never assigned here.
            if(normal)
            {
                comboBox1.SelectedIndex = 0;
            }
            else if(puvodni)
            {
                comboBox1.SelectedIndex = 1;
            }
            else if(originalni)
            {
                comboBox1.SelectedIndex = 2;
            }
            else if(dodavkaMontaz)
            {
                comboBox1.SelectedIndex = 3;
            }
            else if(originalniSELDARO)
            {
                comboBox1.SelectedIndex = 4;
            }
            else if (originalniModul10)
            {
                comboBox1.SelectedIndex = 6;
            }
           
            else if(originalniModul230)
            {
                comboBox1.SelectedIndex = 7;
            }
            else if (originalniModulSELDARO)
            {
                comboBox1.SelectedIndex = 8;
            }
            else if (originalniModulSŽDC05)
            {
                comboBox1.SelectedIndex = 9;
            }
           
            // Index 0 without the normal flag means no layout was recognised, so the files go to
            // the universal Excel import dialog instead.
            if(comboBox1.SelectedIndex == 0 && !normal)
            {
                modulAspe.ImportRozpoctu.frmUniversalImportExcel frm = new ImportRozpoctu.frmUniversalImportExcel();
                frm.RozpracovanaData = this.rozpracovanaData;
                frm.VstupniExcel = this.soubory;
                // If the universal import reports that it was cancelled, or its dialog returns
                // Abort, this form also returns Abort and closes.
                if (frm.ObecnyImportZrusen || frm.ShowDialog() == DialogResult.Abort)
                {
                    this.DialogResult = DialogResult.Abort;
                    this.Close();
                    
                }
                // A non-empty Path from the universal import replaces the original file list with
                // that single converted workbook and takes over its DataExcelOcenDoc value.
                if(frm.Path != "")
                {
                    this.soubory = new string[]{frm.Path};
                    dataExcelDoc = frm.DataExcelOcenDoc;
                    // The converted workbook is treated as the supply-and-installation layout
                    // (index 3) when the dialog reports it has those columns; otherwise it is
                    // treated as index 1.
                    if(frm.ExistujeDodavkaMontaz == true)
                    {
                        comboBox1.SelectedIndex = 3;
                        return;
                    }
                    else
                        comboBox1.SelectedIndex = 1;
                }
            }
            
           
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components are disposed only on an explicit Dispose; the base class is
			// called in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
    }
}
