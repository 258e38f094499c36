/*
 * Declares the fields, teardown and constructor of a WinForms user control that implements
 * IAspeModul and holds grids, drop-down option panels, check boxes, radio buttons and a tree
 * control of type ucStromSoutez. The constructor first builds the designer controls and then
 * overrides a few of their states. It then creates the tree in code and docks it into its panel,
 * sets up drag and drop, and runs one check box handler so that dependent state matches that box.
 * A static interface reference and a static DataTable are shared by every instance. The DataSets,
 * tables and flags declared here are per-instance state that other members of the partial class
 * fill and read.
 */
using System;
using System.Collections;
using System.IO.IsolatedStorage;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Xml.Serialization;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using C1.Win.C1TrueDBGrid;
using Aspose.Cells;
using Aspose.Cells.GridDesktop;
using AspeServer.Interface;
using AspeClient.Tools;
using ToolBarButton = AspeClient.Tools.ToolBarButton;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.SdileneCtrls.Ja;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using C1.Win.C1Command;
using Excel = Microsoft.Office.Interop.Excel;
using Aspose.Cells.Rendering;
using AspeClient.modulNabidky.Sehrani;
using AspeClient.modulNabidky.Soutez;
using Sheet = Aspose.Cells.Worksheet;
using Aldemex.Dms.Shared;

namespace AspeClient.modulNabidky
{
    public partial class modulNabidkyControl : AspeControl, IAspeModul
    {
        #region Vlastnosti

        public TabPage tabPageVpravo_Porovnání;
        public TabPage tabPageVpravo_Investor;
        public TabPage tabPageVpravo_Sehrani;
        /// <summary>
        /// Static, so every instance of the control and any outside code read and write one shared
        /// reference, and the last assignment wins for all of them.
        /// </summary>
        public static ImodulNabidky modulNabidky;
        /// <summary>
        /// Read-only view of the shared static field: it returns whatever was last assigned there,
        /// or null before any assignment.
        /// </summary>
        public static ImodulNabidky AktualniModulNabidky
        {
            get { return modulNabidky; }
        }

        private System.ComponentModel.IContainer components;   //používá se, jak pro tooltip, tak pro zamknutí na začátku a odemknutí na konci (componenty obsluhujíc toolbar a základní menu řeší tyto metody samy)
        #endregion

        #region datove polozky
        private string hlaska_progressu = "";
        private int nastaveniFiltr = 3; // fitr pro flexGrid ktesly jsou na panelu - 0 - porovnani jedne nabidky s ostatnima vyhodnocenima, 1 - vyhodnoceni vsech nabidek dohromady, 2 - jen jedna nabidka
        /// <summary>
        /// Fifteen per-item filter flags, all false until set; an index outside 0..14 throws
        /// IndexOutOfRangeException.
        /// </summary>
        private bool[] nastaveniFiltrPol = new bool[15];
        private string path = "";

        private ArrayList poradiNabidekCombo = new ArrayList();
        private string mena = string.Empty; // mena, ve ktere je nabidka
        private int kodNab = -1;

        internal bool PravoZapisu = true;

        /// <summary>
        /// Starts at -1, which no zero-based row position can equal, so it cannot be mistaken for a
        /// real row.
        /// </summary>
        private int rowIndex = -1;
        private ArrayList objekty = new ArrayList();
	  
        public DataSet data;
        /// <summary>
        /// Static like the module reference above, so one table is shared by all instances of the
        /// control.
        /// </summary>
        public static DataTable table_udaje;
        public int _kodVarianty;
        public IVarianta _var;
        
        #endregion

        #region Nazvy tabulek

        /// <summary>
        /// Field initializers run before the constructor body, so each caption below is already
        /// resolved from the string resources when InitializeComponent executes. A change to the
        /// resource text shows up in instances created afterwards.
        /// </summary>
        private string colPorCislo = StringResource.GetString("strPorCislo");
        private string colKodPol = StringResource.GetString("strkodPol");
        private string colNazevVar = StringResource.GetString("strModulNabVarianta");

        private string colNazevPol = StringResource.GetString("strNazevPol");
        private string colMJ = StringResource.GetString("strMJ");
        private string colPocetMJ = StringResource.GetString("strPocetMJ");
        /// <summary>
        /// This field and colInvestorCena use the same resource key, so both always hold identical
        /// text.
        /// </summary>
        private string colInvestorJedn = StringResource.GetString("strInvestorskaCena");
        private string colInvestorCelkem = StringResource.GetString("strInvestorskaCenaCelkem");
        private string colInvestorCena = StringResource.GetString("strInvestorskaCena");
        private string colDZJedn = StringResource.GetString("strModulNabCenaVDZ");
        private string colDZCelkem = StringResource.GetString("strModulNabCenaVDZCelkem");
        private string colPrumCenaJedn = StringResource.GetString("strModulNabPrumCena");
        private string colPrumCenaCelkem = StringResource.GetString("strModulNabPrumCenaCelkem");
        private string colMinCenaJedn = StringResource.GetString("strModulNabNejnizsiCena");
        private string colMinCenaCelkem = StringResource.GetString("strModulNabNejnizsiCenaCelkem");
        private string colCelkemRPol = StringResource.GetString("strCelkemRPol");

        #endregion
        private int nastaveniTrideniNab = 0; //0 je od nejkratsi k nejdelsi, 1 je od nejdelsi k nejkratsi
       
        private DataSet nabidkyKontrola;             //Pouziva se pro kontrolni vypisu v listu 'Vystup'    [0] indikuje, zda je Obj/Sou vybrano; [..] porovnavane nabídky
        private DataSet nabidkyKontrolaPrumCena;     //Pouziva se pro kontrolni vypisu v listu 'Vystup'    [0] indikuje, zda je Obj/Sou vybrano; [..] porovnavane nabídky
        private DataSet nabidkyKontrolaMinCena;      //Pouziva se pro kontrolni vypisu v listu 'Vystup'    [0] indikuje, zda je Obj/Sou vybrano; [..] porovnavane nabídky

        /// <summary>
        /// Both start as null, so any code that reads them before they are filled must check for
        /// null.
        /// </summary>
        private DataTable oznaceni = null;
        private DataTable vystup = null;

        private int procenta;
        private bool exportExcelOK;
        private int colsCountZaklad;

        public ImodulAspe Iaspe;
        private DataTable dtVzorce;
        private DataTable dtVzorceSDaOBJ;
        private DataTable dtDZPolozky;
        private bool VyssiAgregace = false;

        private decimal castkaProm;
        #region UI
        private ucKontrolaVystup ucKontrolaVystup1;
        private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel1;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonParametrySouteze;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonOceneniSouteze;
        private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel2;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonImportXC4;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonImpOst;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonExpKontrolyExcel;
        private C1CommandMenu c1CommandMenuImpOst;
        private C1CommandLink c1CommandLink1;
        private C1CommandMenu c1CommandMenuTrideniNabCena;
        private C1CommandLink c1CommandLink2;
        private C1CommandMenu c1CommandMenuFiltrPol;
        private C1CommandLink c1CommandLink3;
        private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel6;
        private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel5;
        private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel4;
        private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel3;
        public AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonFiltrObjekty;
        public AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonFiltrSD;
        public AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonFiltrPolozky;
        public AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonTrideniNabDleSehrani;
        public AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonTrideniNabDleUchazece;
        public AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonTrideniNabDleCeny;
        public AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonTrideniPolDlePorC;
        public AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonTrideniPolDleCislaPol;
        public AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonFiltrRozdilPol;
        public AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonFiltrPol;
        private mySplitter mySplitter1;
        private Panel panel4;
        private Panel panel3;
        private DropDownPanel dropDownPanel3;  //Nastaveni
        private DropDownPanel dropDownPanel2;  //Zobrazit rozdil cen
        private DropDownPanel ddpNabidka;
        private Label label5;
        private Label label4;
        private Label label3;
        public C1ExTextBox c1ExTextBoxCenaSDPH;
        public C1ExTextBox c1ExTextBoxDPH;
        public C1ExTextBox cBoxCenaNab;
        private Label label2;
        private AspeTextBox atbPoradiSehrani;
        private Label label1;
        private Label label6;
        public AspeTextBox textBoxDodavatel;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;

        public AspeTextBox aspeTextBoxPSC;
        public AspeTextBox aspeTextBoxPOBOX;
        public AspeTextBox aspeTextBoxMesto;
        public AspeTextBox aspeTextBoxUlice;
        private modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_ZastupceDodavatele;
        private AspeTextBox aspeTextBoxDIC;
        private AspeTextBox aspeTextBoxICO;
      

        private BackgroundWorker backgroundWorker1;
        public SdileneCtrls.MR.XGrid xGrid1;
        private Ixgrid igrid;
        private Panel panel6;
        private Panel panel8;
        private mySplitter mySplitter2;
        private Panel panel7;
        private SdileneCtrls.AspeDescriptionDDP aspeDescriptionDDP1;
        private TableLayoutPanel tableLayoutPanel4;
        public SdileneCtrls.MR.XGrid xGrid2;
        private Ixgrid igrid2;
        private Button bPorovnejNab;
        private DropDownPanel ddpParametry;
        private DropDownPanel ddpOznacitPol;
        private DropDownPanel ddpKontolovatObjekty;
        private Panel panel9;
        private Label label14;
        private SdileneCtrls.ASPEdbCombo comboBoxPorovnaniNabidek;
        private AspeCheckBox checkBoxZobrazitProcRozdilu;
        private AspeCheckBox checkBoxZobrazCenSoustavu;
        private AspeCheckBox checkBoxZobrazInvCenu;
        private AspeCheckBox checkBoxZobrazMinCenuNab;
        private AspeCheckBox checkBoxZobrazPrumCenuNab;
        private AspeCheckBox kontrolujVariantu;
        private AspeCheckBox odlisnaCena;
        private AspeCheckBox neocenene;
        private AspeCheckBox mnozstvi;
        private AspeCheckBox popis;
        private AspeCheckBox jednotka;
        private AspeCheckBox chybi;
        private AspeRadioButton objVybrane;
        private AspeRadioButton ObjVse;
        private SdileneCtrls.ASPEdbCombo aspeDbComboSeznamDZ;
        private AspeRadioButton rBProcento;
        private AspeCheckBox acbTechSpecifikace;
        private AspeCheckBox acbVykazVymer;
        private AspeCheckBox acbDopnujiciPopis;

        private Panel panel10;
        private Panel panel12;
        private Panel panel11;
        private mySplitter mySplitter3;
        private AspeClient.modulAspe.Komponenty.TreeViewScroll tVObjekty;

        public AspeTextBox aspeTextBoxDodavatel;
        private DataTable dataSehranychNabidek;


        #endregion
        /// <summary>
        /// castka and cena are integer text boxes that the constructor places beside the rBCastka
        /// and rBProcento radio buttons.
        /// </summary>
        private AspeIntegerTextBox castka;
        private AspeIntegerTextBox cena;
        private AspeRadioButton rBCastka;
        private CheckedComboBox checkedComboNejnizsiCena;
        private CheckedComboBox checkedComboPrumCena;
        /// <summary>
        /// Starts at 0. The fields that follow keep their .NET defaults (null for references, false
        /// for bools) until they are assigned.
        /// </summary>
        int stavComboBoxPamet = 0;
        ArrayList IsolateStorageStavy;
        bool nacitaSeKonfigurace;
        object obj_konfig;
        private bool confReadSucc = false;
        bool th_end;
        private bool nacitamData = false;
        private Panel panel14;
        private Panel panel13;
        private Label label15;
        private Label label_mena;
        private Panel panel15;
        private AspeClient.Tools.AspeBaseTabControl aspeBaseTabControl1;
        public TabPage tabPageHodnotitele;
        public TabPage tabPagePorovnani;
        private mySplitter mySplitter4;
        private Panel panel5;
        public Soutez.ucStromSoutez ucStromSoutez1;
        private PageSetupDialog pageSetupDialog1;
        private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel7;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton but_referencovaneDokumenty;
        private AspeCheckBox porCislo;
        private AspeCheckBox acbSNulovymMnozstvim;
        private AspeCheckBox acbMimoCS;

        AspeTextBox2 textBoxNazevZakazky;
        /// <summary>
        /// Write-only. The setter keeps the given box and immediately fills it with the text
        /// returned by VratPopisUzlu on _var.Parent cast to IZakazka. _var must be set first, and
        /// its Parent must implement IZakazka. A null _var or Parent throws NullReferenceException,
        /// and a Parent of another type throws InvalidCastException.
        /// </summary>
        public AspeTextBox2 TextBoxNazevZakazky
        {
            set
            {
                textBoxNazevZakazky = value;
                textBoxNazevZakazky.Text = ((IZakazka)(_var.Parent)).VratPopisUzlu();
            }
        }

        #region first
        private System.Collections.ArrayList NabidkyFirmy = new System.Collections.ArrayList();
        #endregion

        /// <summary>
        /// Follows the standard dispose pattern. The components container is released only when
        /// disposing is true, that is on an explicit Dispose call, because managed objects must not
        /// be touched from a finalizer. base.Dispose runs in both cases and runs last, so the base
        /// control is torn down after the container.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
                }                
			}
			base.Dispose( disposing );
        }

        #region ToolBar

        /// <summary>
        /// Private events for toolbar button clicks and for a toolbar button menu that is
        /// expanding. Because they are private, they can be subscribed to and raised only from
        /// inside this class.
        /// </summary>
        private event ToolBarInterpret.ToolBarButtonClicked eventProToolBarButtonClicked;
        private event ToolBarInterpret.ToolBarButonMenuExpanding eventToolBarButtonMenuExpandingEvent;

        #endregion

        #region Drag & Drop

        private object lbDokumenty;
        private object lbiDokument;

        //Pro možnost zavolat ze systému WinAPI jako injekci do requestu metodu SendMessage. Viz http://msdn.microsoft.com/en-us/library/system.runtime.interopservices.dllimportattribute.aspx
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        //Hodnota zasláním do metody SendMessage požaduje provést upravu uživatelem v GUI.
        public const int TVM_SETITEM = TV_FIRST + 63;

        //Touto injekcí pošleme požadavek provést text.
        public const int TVIF_STATE = 0x8;

        //Touto injekcí pošleme požadovaný obrázek k TV uzlu.
        public const int TVIS_STATEIMAGEMASK = 0xF000;

        //Touto injekcí pošleme, že se jedná o TreeView.
        public const int TV_FIRST = 0x1100;

        #endregion Drag & Drop

        private bool provedenDragDrop = false;
        private bool probehloNacteniGridu = false;
        private bool _afterCheckBloked = false;
        private int zobrazeniTecek = 0;



        bool confReadSuccSloupce;
        object obj_konfig_Sloupce;



        ArrayList IsolateStorageGridSirkaSloupce;


        /// <summary>
        /// Order matters here. InitializeComponent must run first because every following statement
        /// uses controls it creates, and those fields would still be null before it.
        /// </summary>
        public modulNabidkyControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Both assignments come after InitializeComponent, so the menu button starts disabled
            // and kontrolujVariantu starts checked, whatever the designer set.
            menuButtonParametrySouteze.MyEnabled = false;
            kontrolujVariantu.Checked = true;
            #region Vlozit do modulu Nabidky

            // The three command menus get the same ToolBarButton.MenuButton marker in UserData.
            // The first line spells out the full type name, which is the same type the
            // ToolBarButton alias names.
            c1CommandMenuImpOst.UserData = AspeClient.Tools.ToolBarButton.MenuButton;
            c1CommandMenuTrideniNabCena.UserData = ToolBarButton.MenuButton;
            c1CommandMenuFiltrPol.UserData = ToolBarButton.MenuButton;
            #endregion

            // The tree control is built in code, not by the designer. Dock is set to Fill before
            // it is added, so it takes the whole client area of panel5 as soon as it joins that
            // panel.
            ucStromSoutez1 = new AspeClient.modulNabidky.Soutez.ucStromSoutez();
            ucStromSoutez1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel5.Controls.Add(ucStromSoutez1);
            // Called only after the tree is created and added, so ucStromSoutez1 is already
            // non-null by then.
            initProDragAndDropDokumentu();
            // Runs the check box handler once, directly, with null sender and arguments, so
            // whatever it derives from checkBoxZobrazCenSoustavu matches the box's initial state.
            // The handler therefore must not dereference its parameters. It runs before the layout
            // block below, so that block's fixed positions are applied after it.
            checkBoxZobrazCenSoustavu_CheckedChanged(null, null);
            // Outside SELDARO the two extra options are hidden and forced off, so designer values
            // cannot leave a hidden option active. The fixed sizes and points below replace the
            // designer layout for this case and must be updated by hand if the designer layout
            // changes.
            if (!SdileneObjekty.ModulASPESpravce.SELDARO)
            {
                acbMimoCS.Visible = false;
                acbSNulovymMnozstvim.Visible = false;

                acbMimoCS.Checked = false;
                acbSNulovymMnozstvim.Checked = false;

                // All sizes and points are in pixels. For example, kontrolujVariantu at y 245 sits
                // 21 pixels below odlisnaCena at y 224. The radio buttons share y 225 with label15
                // and label_mena, while cena and castka sit 4 pixels higher at 221. Each radio
                // button is 20 pixels left of its text box (139 to 159, 245 to 265).
                tabPagePorovnani.Size = new System.Drawing.Size(969, 717);
                ddpOznacitPol.Size = new System.Drawing.Size(414, 272);
                // Location and HomeLocation receive the same point, (3, 526), so the panel's
                // current position and its stored home position agree.
                ddpKontolovatObjekty.Location = new System.Drawing.Point(3, 526);
                ddpKontolovatObjekty.HomeLocation = new System.Drawing.Point(3, 526);
                label_mena.Location = new System.Drawing.Point(373, 225);
                label15.Location = new System.Drawing.Point(203, 225);
                castka.Location = new System.Drawing.Point(265, 221);
                cena.Location = new System.Drawing.Point(159, 221);
                rBCastka.Location = new System.Drawing.Point(245, 225);
                rBProcento.Location = new System.Drawing.Point(139, 225);
                kontrolujVariantu.Location = new System.Drawing.Point(13, 245);
                odlisnaCena.Location = new System.Drawing.Point(13, 224);
            }
        }
    }
}
