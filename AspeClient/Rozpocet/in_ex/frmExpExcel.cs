/*
 * Holds the fields, construction and disposal of a Windows Forms export dialog that writes
 * spreadsheet output through Aspose.Cells and GemBox.Spreadsheet. The constructor first builds the
 * designer controls, then registers the GemBox license and creates the shared ExcelFile, and
 * finally fills the two ArrayLists of output-type captions through VytvorRadkyCombo. The rounding
 * counts, flags, item lists, the DataSet and most of the Aspose style objects are form-level
 * state. They get their default values when the form is constructed, and every method of the class
 * shares them.
 */
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Text;
using System.Threading;

using AspeClient.Tools;
using AspeServer.Interface;

using AspeClient.SdileneCtrls.MT;
using AspeClient.SdileneCtrls.TextBoxs;
using C1.Win.C1FlexGrid;

using Aspose.Cells;
using Aspose.Cells.GridDesktop;
using GemBox.Spreadsheet;





namespace AspeClient.Rozpocet.in_ex
{
	public partial class frmExpExcel : AspeClient.Tools.AspeBaseForm
	{
        /// <summary>
        ///  chyba
        /// </summary>
        private bool chyba = false;
        /// <summary>
        /// error
        /// </summary>
        private bool error = false;

        /// <summary>
        /// hlaska
        /// </summary>
        private string hlaska_progressu;

		/// <summary>
		///  TRED je dokonceno co tred vykonava
		/// </summary>
		private bool th_end = false;
		/// <summary>
		/// Zaokrouhleni mnozstvi
		/// </summary>
		int mnozstviZaokrouhleni = 0;
        /// <summary>
        /// Zaokrouhleni jcena
        /// </summary>
		int jcZaokrouhleni = 0;
		/// <summary>
		/// Zaokrouhleni celkove
		/// </summary>
        int celkCenaZaoukrouhleni = 0;

		/// <summary>
		/// Zaokrouhleni mnozstvi
		/// </summary>
		int mnozstviZaokrouhleniCerp = 0;

		/// <summary>
		/// Zaokrouhleni celkove
		/// </summary>
        int celkCenaZaoukrouhleniCerp = 0;

		#region Nove styly buňek do exceluw
		private string mnozstviZaokrouhleniStyle = "";
        private string jcZaokrouhleniStyle = "";
        private string celkCenaZaokrouhleniStyle = "";
		#endregion

        /// <summary>
        /// This is captured once, when the form is built, so it holds the UI culture of the thread
        /// that constructs the form. Later changes to that thread's culture are not seen through
        /// this field.
        /// </summary>
        private System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
		#region Globalni tvorba excelu z Aspose.Cells
		private FolderBrowserDialog folderBrowserDialog1;
		private Panel panelTree;
		private AspeCheckBox checkBox1;
		private Label label1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private Label label2;
        private ComboBox cbTyp;
		private Aspose.Cells.Worksheet Soupis;
        private Panel panelTalcitek;
        private Button button4;
        private Button button5;
        private Button button6;
        private AspeCheckBox checkBox2;
        private AspeCheckBox checkBox3;
        private ComboBox comboBox1;
        private Label label3;
        private AspeCheckBox chBVsechnyUrovneObj;

		#endregion

        private System.ComponentModel.Container components;
        private TreeViewCheck treeView1;
        private AspeCheckBox checkBox4;
        private AspeCheckBox checkBox6;
		private AspeCheckBox checkBox5;
		private Label label4;
		private SdileneCtrls.TextBoxs.AspeTextBox textBox2;
		private Label label5;
		private Button button2;
		private Button button1;
		private AspeCheckBox checkBoxVMene;
		private AspeCheckBox chBVykazVymer;
        
        private AspeCheckBox chBVcSoupisuObj;

        /// <summary>
        /// Both lists are created by their initializers before the constructor body runs, so
        /// VytvorRadkyCombo can add to them without checking for null.
        /// </summary>
        private ArrayList ZakladniITEM = new ArrayList();
        private ArrayList SSZITEM = new ArrayList();
        private ArrayList kodyObjektu = new ArrayList();
        private ArrayList jmenoObjektu = new ArrayList();
		private AspeCheckBox chBCenSoustava;
		//  zaroven slouzi pro Acessovsky a CVS
		private GemBox.Spreadsheet.ExcelFile excel;
		private AspeCheckBox chBTechnSpecif;
		private AspeCheckBox chBezGrafEf;
		private AspeCheckBox chBZatrObj;
		private ComboBox cBZatridObj;

		private AspeCheckBox chBHmotnostSute;
		private ImageList imageList;
		private System.IO.Stream logoASPE10;
        private System.IO.Stream logoASPE;
		protected System.IO.Stream logoSELDARO;
        private bool Nacitam = false;
        private bool _afterCheckBloked = false;
        private Aspose.Cells.Workbook AsposeBook;
        private bool Barvit = false;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox2;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private SdileneCtrls.Expander.AspePanel asPanel_Zhotovitel_v_zahlavi;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBZestavby;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbZKorene;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknout;
        private Panel panel2;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbParametryObjektu;
        private Panel panel3;
        private SdileneCtrls.Expander.AspePanel gbFormatovani;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBVodorovne;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBSvisle;
        private IVarianta varianta;

        #region metony pro aplikovani Stylu
        /// <summary>
        /// Like the other rounding counts, this starts at zero.
        /// </summary>
        private int ZaokrouhliMnozstvi2 = 0;

        /// <summary>
        /// These nine Style fields have no initializer, so they stay null until assigned. Unlike
        /// the styles in the region below, they are not created along with the form.
        /// </summary>
        private Aspose.Cells.Style styleHlavickaTucne;
        private Aspose.Cells.Style styleHlavickaTucneCentr;
        private Aspose.Cells.Style styleHlavicka;
        private Aspose.Cells.Style styleTextCentr;
        private Aspose.Cells.Style styleText;
        private Aspose.Cells.Style styleTextTucne;
        private Aspose.Cells.Style styleTextTucneGrayBack;
        private Aspose.Cells.Style styleTextTucneGreenBack;
        private Aspose.Cells.Style styleTextItalic;

        private int ZaokrouhliMnozstvi = 0;
        private int ZaokrouhliOCCelkovu = 0;
        #endregion

        private string nazevLogo = "logoASPE10.bmp" ;
        
        private string nazevLogoAspe2 = "ASPE10-CR.bmp";
		private string nazevLogoSELDARO = "logoSELDARO3.bmp";


        /// <summary>
        /// Starts empty, with no tables.
        /// </summary>
        System.Data.DataSet ds_struk_obj = new System.Data.DataSet();


        #region Styly pro PlachtyApose
        /// <summary>
        /// Two StyleFlag instances with default settings, kept beside the styles below.
        /// </summary>
        Aspose.Cells.StyleFlag Fg = new Aspose.Cells.StyleFlag();
        Aspose.Cells.StyleFlag FgVsechno = new Aspose.Cells.StyleFlag();

        Aspose.Cells.Style styleCelkem = new Aspose.Cells.Style();
        Aspose.Cells.Style styleMN = new Aspose.Cells.Style();

        Aspose.Cells.Style styleHlavickaTucne1 = new Aspose.Cells.Style();
        Aspose.Cells.Style styleHlavickaTucne1Seda = new Aspose.Cells.Style();
        Aspose.Cells.Style styleHlavickaTucne1Doprava = new Aspose.Cells.Style();
        Aspose.Cells.Style styleHlavickaTucneCentr1 = new Aspose.Cells.Style();
        Aspose.Cells.Style styleCelkemTucne = new Aspose.Cells.Style();
        Aspose.Cells.Style styleHlavicka1 = new Aspose.Cells.Style();
        Aspose.Cells.Style styleTextCentr1 = new Aspose.Cells.Style();
        Aspose.Cells.Style styleText1 = new Aspose.Cells.Style();
        Aspose.Cells.Style styleTextTucne1 = new Aspose.Cells.Style();
        Aspose.Cells.Style styleTextTucneGrayBack1 = new Aspose.Cells.Style();
        Aspose.Cells.Style styleTextTucneGreenBack1 = new Aspose.Cells.Style();
        Aspose.Cells.Style styleTextItalic1 = new Aspose.Cells.Style();
        Aspose.Cells.Style styleJOCOdemknute1 = new Aspose.Cells.Style();
        
        
        Aspose.Cells.Style styleVymer = new Aspose.Cells.Style();




        Aspose.Cells.Style SeZalomenim = new Aspose.Cells.Style();
        #endregion

        /// <summary>
        /// Created empty along with the form.
        /// </summary>
        System.Collections.Hashtable  HTPismenka = new System.Collections.Hashtable();

        string znacka_stavby = string.Empty;
        string nazev_stavby = string.Empty;
		public frmExpExcel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The license is registered before the ExcelFile is created, because
            // GemBox.Spreadsheet requires SetLicense to run before its objects are used. Moving
            // the next line above this one would make construction fail.
            GemBox.Spreadsheet.SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");
            excel = new GemBox.Spreadsheet.ExcelFile();
			// Runs last, after both lists exist. Calling it a second time would append duplicate
			// captions.
			VytvorRadkyCombo();

        }

        /// <summary>
        /// Positions in the lists are fixed by the order of the Add calls. ZakladniITEM gets the
        /// literal "Excel" at index 0 and a resource string at index 1, and SSZITEM gets one
        /// resource string at index 0. Inserting an entry earlier would shift every later index, as
        /// the index comments on the right record.
        /// </summary>
        private void VytvorRadkyCombo()
        {
            ZakladniITEM.Add("Excel");                           //0
            ZakladniITEM.Add(StringResource.GetString("strCSVSOub"));          //1
            SSZITEM.Add(StringResource.GetString("strNainstalExcel"));

        }
        protected override void Dispose(bool disposing)
        {
            // The nested ifs dispose the designer container only when disposing is true and the
            // container exists. When disposing is false, managed controls are left alone.
            if (disposing)
                if (components != null)
                    components.Dispose();

            // Runs in every case, so the base form releases its own resources even when disposing
            // is false or components is null.
            base.Dispose(disposing);
        }

	}
}
