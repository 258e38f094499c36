/*
 * Runs a three-page wizard that imports statements (ZP) from a pair of files read through the
 * VFPOLEDB OLE DB provider: a .dcr file holding one row per statement and a .dcv file holding the
 * items. Choosing a file fills three data sets and the preview grid fg, matches each statement to
 * a stage under the variant and preselects the rows; the user then adjusts the selection, the
 * target stages and the periods. On the client page, Investori builds a table matching the
 * source's client marks to partners, and Finish creates any missing partners, resolves codes and
 * calls ImportZP once per selected row, showing the returned log on the last page. Grid row i of
 * fg, row i - 1 of the preview table and row i - 1 of dsZP are treated as the same statement
 * throughout, so nothing may reorder or filter these tables. Shared fields carry the period lock
 * range and a flag that stops column layouts from being saved while grids are rebuilt.
 */
#region using

using System;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using Crownwood.Magic.Controls;

using C1.Win.C1FlexGrid;

using AspeClient.modulAspe;
using AspeClient.SdileneCtrls.GALVOTO;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;

using AspeClient.SdileneCtrls.DoubleCalendar;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.pgs;
using AspeClient.Tools;
using AspeClient.modulRealizace.Controls;

#endregion

namespace AspeClient.modulRealizace.Controls.Export
{
    /// <summary>
    /// Investori and wizardControl1_FinishClick read _hlavni.varianta, so the client and Finish
    /// steps need the constructor that takes a modulRealizaceControl; the other constructors leave
    /// _hlavni null.
    /// </summary>
    public class frmImportZP : AspeBaseForm
    {
        #region Designer
        /// <summary>
        /// Pages are added in the order wizardPage1, wizardPage3, wizardPage2, so index 0 is file
        /// and row selection, index 1 is the client page and index 2 is the log page; the index
        /// checks in the event handlers depend on this order.
        /// </summary>
        private Crownwood.Magic.Controls.WizardControl wizardControl1;

        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private System.Windows.Forms.Panel groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// Preview grid bound to dsZPNahled.Tables[0]; each data row's UserData holds the code of
        /// the stage the statement will be imported into.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid fg;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        /// <summary>
        /// The panel holding the three import mode options; which one is checked decides the iMode
        /// value passed to ImportZP.
        /// </summary>
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZPsCislem;
        private AspeRadioButton radioButton1;
        private AspeRadioButton radioButton2;
        private AspeRadioButton radioButton3;
        private AspeCheckBox cbInterval;
        private System.Windows.Forms.Button buttonRevers;
        private System.Windows.Forms.Button buttonNothing;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        /// <summary>
        /// Client grid on the second page, bound to dtNahledINV.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        private System.Windows.Forms.Panel panelRadio;
        private AspeRadioButton radioButton5;
        private AspeRadioButton radioButton4;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSoubor;
        private AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel doubleCalendarPanel1;
        private System.Windows.Forms.Button buttonAll;

        /// <summary>
        /// Directory of the chosen file, always ending with a backslash once set, and its base name
        /// without extension; together they build the paths of the .dcr and .dcv files.
        /// </summary>
        private string cesta;
        private string jmeno;

        /// <summary>
        /// Becomes true as soon as Importuj starts and is never reset, so it stays true even when
        /// the import fails partway.
        /// </summary>
        public bool _ProvedRefreshStromu { get { return _provedRefreshStromu; } }

        private bool _provedRefreshStromu = false;
        /// <summary>
        /// Vlastnost rodicovsky objekt
        /// </summary>

        private modulRealizaceControl _hlavni;

        /// <summary>
        /// Period lock range. The MinValue and MaxValue defaults make every month from year 1 to
        /// year 9999 pass the range checks when no lock is set by setZamykaniObdobi.
        /// </summary>
        private bool zamykaniObdobi = false;
        private DateTime obdobiOd = DateTime.MinValue;
        private DateTime obdobiDo = DateTime.MaxValue;

        private System.ComponentModel.Container components = null;
        #endregion

        #region Promene

        /// <summary>
        /// Variant the statements are imported into and the server module that performs the import.
        /// </summary>
        private AspeServer.Interface.IVarianta varianta;
        private AspeServer.Interface.ImodulRealizace modulRealizace;

        /// <summary>
        /// Preview rows (number, stage, month, year), full statement rows and item rows; the first
        /// two are filled by separate queries on the same .dcr file and are paired by row index.
        /// </summary>
        private DataSet dsZPNahled = new DataSet();
        private DataSet dsZP = new DataSet();
        private DataSet dsPolozky = new DataSet();

        /// <summary>
        /// Retention type read from the first source statement, already reduced by one.
        /// </summary>
        private int typ_pozastavka = 0;
        /// <summary>
        /// Last stage chosen in the tree picker, -1 until one is chosen; used to preselect the node
        /// the next time the picker opens.
        /// </summary>
        int VybranaEtapa = -1;

        /// <summary>
        /// Client matching table built by Investori; dsPartneri holds all partners and is reused in
        /// FinishClick to turn engineer marks into partner codes.
        /// </summary>
        private DataTable dtNahledINV = null;   //místo nug dataset
        private DataSet dsPartneri = null;

        /// <summary>
        /// ConfigSucc tells a caller of NactiConfiguraciGridu whether a stored layout was applied;
        /// nacitaSeKonfigurace suppresses saving layouts while columns are being rebuilt.
        /// </summary>
        private bool ConfigSucc = false;
        private bool nacitaSeKonfigurace = false;

        //uložená konfigurace
        [Serializable()]
        private struct SloupecGridu
        {
            public string nazev_sloupce; //nazev sloupce vykresleny v hlavicce grid
            /// <summary>
            /// Column Name, used as the key when a saved layout re-creates the column.
            /// </summary>
            public string id;
            public int iSirkaSloupce;
            public TextAlignEnum TextAlign;
            public Type DataType;
            public bool visible;
        }

        //GetConfigurationGrid
        private object obj_konfig = null;

        #endregion

        #region Konstruktor
        /// <summary>
        /// Konstruktor
        /// </summary>
        public frmImportZP()
        {
            // Leaves varianta and modulRealizace null and skips setZamykaniObdobi, so no period
            // lock is in effect.
            InitializeComponent();
            registruj();
         }

        /// <summary>
        /// Konstruktor s variantou a modulem realizace
        /// </summary>
        /// <param name="varianta"></param>
        /// <param name="modulRealizace"></param>
        public frmImportZP(AspeServer.Interface.IVarianta varianta, AspeServer.Interface.ImodulRealizace modulRealizace)
        {
            InitializeComponent();

            // Finish stays disabled until at least one row is selected, and hidden until the
            // client page is reached.
            this.wizardControl1.FinishButton.Enabled = false;
            // varianta must be set before setZamykaniObdobi runs, since that method queries it.
            this.varianta = varianta;
            this.modulRealizace = modulRealizace;

            // The first page's subtitle shows the option label and the variant's tree description.
            wizardPage1.SubTitle = StringResource.GetString("strOption") + ": " + varianta.VratPopisDoStromu();
            wizardControl1.ShowFinishButton = WizardControl.Status.No;

            // Narrows obdobiOd and obdobiDo when the contract uses the period lock; it must run
            // before any data is loaded, because the date checks read these fields.
            setZamykaniObdobi();
            registruj();
        }

        /// <summary>
        /// Konstruktor s referenci na frmHlavni.
        /// </summary>
        /// <param name="hlavni">Reference na frmHlavni pro spusteni refresh stomu.</param>
        public frmImportZP(modulRealizaceControl hlavni, AspeServer.Interface.ImodulRealizace modulRealizace) 
        {    
            InitializeComponent();
            this.wizardControl1.FinishButton.Enabled = false;

            // The variant is taken from the parent control rather than passed in separately.
            this.varianta = hlavni.varianta;
            this.modulRealizace = modulRealizace;

            wizardPage1.SubTitle = StringResource.GetString("strOption") + ": " + varianta.VratPopisDoStromu();

            wizardControl1.ShowFinishButton = WizardControl.Status.No;

            setZamykaniObdobi();
            // With _hlavni set, the stage button in fg opens the tree picker instead of
            // frmVyberEtapy.
            _hlavni = hlavni;

            registruj();
            
        }
        #endregion

        #region Vlastní funkce
        /// <summary>
        /// Attaches the handlers the designer does not attach: path text validation and both date
        /// pickers, which reselect rows while the interval filter is on. It also makes the three
        /// wizard tab pages fill their container with 16 pixels of padding.
        /// </summary>
        private void registruj()
        {
            ucAutoLookSoubor.likeTextBox.TextChanged += new EventHandler(textBox1_TextChanged);
            doubleCalendarPanel1.dateTimeOd.ValueChanged += new EventHandler(dtp_ValueChanged);
            doubleCalendarPanel1.dateTimeDo.ValueChanged += new EventHandler(dtp_ValueChanged);
            this.wizardControl1.TabControl.TabPages[0].Dock = DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[0].Padding = new Padding(16);
            this.wizardControl1.TabControl.TabPages[1].Dock = DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[1].Padding = new Padding(16);
            this.wizardControl1.TabControl.TabPages[2].Dock = DockStyle.Fill;
            this.wizardControl1.TabControl.TabPages[2].Padding = new Padding(16);
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout; it also wires the wizard, grid, button, radio and Load events
        /// that drive the import steps.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportZP));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.doubleCalendarPanel1 = new AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel();
            this.cbInterval = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.buttonRevers = new System.Windows.Forms.Button();
            this.buttonNothing = new System.Windows.Forms.Button();
            this.buttonAll = new System.Windows.Forms.Button();
            this.asPanelZPsCislem = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.panelRadio = new System.Windows.Forms.Panel();
            this.radioButton5 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.fg = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.ucAutoLookSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.button2 = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.asPanelZPsCislem.SuspendLayout();
            this.panelRadio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.wizardPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = ((System.Drawing.Image)(AspeClient.modulRealizace.Properties.Resources.aspe_logo_66x66_1));
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage3,
            this.wizardPage2});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.doubleCalendarPanel1);
            this.wizardPage1.Controls.Add(this.cbInterval);
            this.wizardPage1.Controls.Add(this.buttonRevers);
            this.wizardPage1.Controls.Add(this.buttonNothing);
            this.wizardPage1.Controls.Add(this.buttonAll);
            this.wizardPage1.Controls.Add(this.asPanelZPsCislem);
            this.wizardPage1.Controls.Add(this.fg);
            this.wizardPage1.Controls.Add(this.groupBox1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // doubleCalendarPanel1
            // 
            resources.ApplyResources(this.doubleCalendarPanel1, "doubleCalendarPanel1");
            this.doubleCalendarPanel1.JenMesice = false;
            this.doubleCalendarPanel1.Name = "doubleCalendarPanel1";
            this.helpProvider.SetShowHelp(this.doubleCalendarPanel1, ((bool)(resources.GetObject("doubleCalendarPanel1.ShowHelp"))));
            this.doubleCalendarPanel1.ShowText = true;
            this.toolTip.SetToolTipTitle(this.doubleCalendarPanel1, resources.GetString("doubleCalendarPanel1.ToolTipTitle"));
            // 
            // cbInterval
            // 
            resources.ApplyResources(this.cbInterval, "cbInterval");
            this.cbInterval.Name = "cbInterval";
            this.helpProvider.SetShowHelp(this.cbInterval, ((bool)(resources.GetObject("cbInterval.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbInterval, resources.GetString("cbInterval.ToolTipTitle"));
            this.cbInterval.CheckedChanged += new System.EventHandler(this.cbInterval_CheckedChanged);
            // 
            // buttonRevers
            // 
            resources.ApplyResources(this.buttonRevers, "buttonRevers");
            this.buttonRevers.Name = "buttonRevers";
            this.helpProvider.SetShowHelp(this.buttonRevers, ((bool)(resources.GetObject("buttonRevers.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonRevers, resources.GetString("buttonRevers.ToolTipTitle"));
            this.buttonRevers.Click += new System.EventHandler(this.buttonRevers_Click);
            // 
            // buttonNothing
            // 
            resources.ApplyResources(this.buttonNothing, "buttonNothing");
            this.buttonNothing.Name = "buttonNothing";
            this.helpProvider.SetShowHelp(this.buttonNothing, ((bool)(resources.GetObject("buttonNothing.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonNothing, resources.GetString("buttonNothing.ToolTipTitle"));
            this.buttonNothing.Click += new System.EventHandler(this.buttonNothing_Click);
            // 
            // buttonAll
            // 
            resources.ApplyResources(this.buttonAll, "buttonAll");
            this.buttonAll.Name = "buttonAll";
            this.helpProvider.SetShowHelp(this.buttonAll, ((bool)(resources.GetObject("buttonAll.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonAll, resources.GetString("buttonAll.ToolTipTitle"));
            this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
            // 
            // asPanelZPsCislem
            // 
            this.asPanelZPsCislem.BackColor = System.Drawing.Color.White;
            this.asPanelZPsCislem.Controls.Add(this.panelRadio);
            this.asPanelZPsCislem.Controls.Add(this.radioButton3);
            this.asPanelZPsCislem.Controls.Add(this.radioButton2);
            this.asPanelZPsCislem.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.asPanelZPsCislem, "asPanelZPsCislem");
            this.asPanelZPsCislem.HeaderHeight = 24;
            this.asPanelZPsCislem.HomeLocation = new System.Drawing.Point(0, 48);
            this.asPanelZPsCislem.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HeaderGradient;
            this.asPanelZPsCislem.Name = "asPanelZPsCislem";
            this.helpProvider.SetShowHelp(this.asPanelZPsCislem, ((bool)(resources.GetObject("asPanelZPsCislem.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelZPsCislem, resources.GetString("asPanelZPsCislem.ToolTipTitle"));
            // 
            // panelRadio
            // 
            this.panelRadio.Controls.Add(this.radioButton5);
            this.panelRadio.Controls.Add(this.radioButton4);
            resources.ApplyResources(this.panelRadio, "panelRadio");
            this.panelRadio.Name = "panelRadio";
            this.helpProvider.SetShowHelp(this.panelRadio, ((bool)(resources.GetObject("panelRadio.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelRadio, resources.GetString("panelRadio.ToolTipTitle"));
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.radioButton5.Name = "radioButton5";
            this.helpProvider.SetShowHelp(this.radioButton5, ((bool)(resources.GetObject("radioButton5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton5, resources.GetString("radioButton5.ToolTipTitle"));
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Checked = true;
            this.radioButton4.Name = "radioButton4";
            this.helpProvider.SetShowHelp(this.radioButton4, ((bool)(resources.GetObject("radioButton4.ShowHelp"))));
            this.radioButton4.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButton4, resources.GetString("radioButton4.ToolTipTitle"));
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.helpProvider.SetShowHelp(this.radioButton3, ((bool)(resources.GetObject("radioButton3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton3, resources.GetString("radioButton3.ToolTipTitle"));
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.radioButton1.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // fg
            // 
            this.fg.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.fg, "fg");
            this.fg.BackColor = System.Drawing.SystemColors.Window;
            this.fg.ExtendLastCol = true;
            this.fg.Name = "fg";
            this.fg.Rows.Count = 1;
            this.fg.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.fg, ((bool)(resources.GetObject("fg.ShowHelp"))));
            this.fg.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTipTitle(this.fg, resources.GetString("fg.ToolTipTitle"));
            this.fg.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.fg_AfterDragColumn);
            this.fg.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_AfterResizeColumn);
            this.fg.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_AfterEdit);
            this.fg.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_CellButtonClick);
            this.fg.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_CellChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ucAutoLookSoubor);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // ucAutoLookSoubor
            // 
            this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSoubor.ExpressionFilter = null;
            this.ucAutoLookSoubor.FirstBoxWidth = 0;
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.ucAutoLookSoubor.ReadOnly = false;
            this.ucAutoLookSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookSoubor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.ZPSoubor;
            this.ucAutoLookSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSoubor_OnThreeDotButtonClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.c1FlexGrid1);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid1.ExtendLastCol = true;
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.Rows.Count = 1;
            this.c1FlexGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            this.c1FlexGrid1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterResizeColumn);
            this.c1FlexGrid1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_CellButtonClick);
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.button2);
            this.wizardPage2.Controls.Add(this.richTextBox1);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "log";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // frmImportZP
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.MinimizeBox = false;
            this.Name = "frmImportZP";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmImportZP_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.asPanelZPsCislem.ResumeLayout(false);
            this.asPanelZPsCislem.PerformLayout();
            this.panelRadio.ResumeLayout(false);
            this.panelRadio.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.wizardPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Performs the same file checks and loading as ucAutoLookSoubor_OnThreeDotButtonClick.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // A path containing "!" is refused and the path box is cleared.
                if (openFileDialog1.FileName.IndexOf("!") > -1)
                {
                    MessageBox.Show(StringResource.GetString("strNeplZa"));
                    ucAutoLookSoubor.likeTextBox.Text = string.Empty;
                }
                else
                {
                    cesta = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
                    jmeno = System.IO.Path.GetFileNameWithoutExtension(openFileDialog1.FileName);

                    // Adds a trailing backslash when it is missing, so cesta + jmeno forms a full
                    // path.
                    if (cesta.Substring(cesta.Length - 1, 1) != @"\")
                    {
                        cesta = cesta + @"\";
                    }

                    if (System.IO.File.Exists(cesta + jmeno + ".dcr")
                        && System.IO.File.Exists(cesta + jmeno + ".dcv"))
                    {
                        ucAutoLookSoubor.likeTextBox.Text = openFileDialog1.FileName;
                        nactiDataProZobrazeni();
                    }
                    else
                    {
                        MessageBox.Show(StringResource.GetString("strChybiSoubor"),
                            StringResource.GetString("strASPE"));
                    }
                }
            }
        }

        /// <summary>
        /// Nacte data a zobrazi je v prvnim n-gridu
        /// </summary>
        private void nactiDataProZobrazeni()
        {
            bool bolWaiting = false;
            // Retention type of the variant's parent, read from the first row of its properties;
            // compared below with the type stored in the source file.
            int VarPozast = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull((varianta.Parent.VratVlastnosti("typ_pozastavka").Tables[0].Rows[0]["typ_pozastavka"]));
            // The handler is removed while the data is rebound and rows are pre-selected, so
            // filling the vyber column does not trigger the period check prompts for every row;
            // finally always re-attaches it.
            fg.CellChanged -= new RowColEventHandler(this.fg_CellChanged);
            try
            {
                // bolWaiting records whether this call set the wait cursor, so finally only resets
                // a cursor it set itself.
                bolWaiting = WaitingCursor(this, true);
                //inicializace dataSetu
                dsZPNahled = new DataSet();
                dsZP = new DataSet();
                dsPolozky = new DataSet();

                // The data source is the directory; each query names its file by full quoted path
                // in the FROM clause.
                string connString = string.Format("Provider=VFPOLEDB.1; Data Source={0};", cesta);

                OleDbConnection con = new OleDbConnection(connString);

                try
                {
                    con.Open();
                }
                catch (Exception ex)
                {
                    Vyjimky.ZobrazVyjimku(ex, StringResource.GetString("strImportFakConnError"));
                    // Returning here leaves the previous grid binding in place while the data sets
                    // have already been replaced by empty ones.
                    return;
                }
                // The adapter shares this command, so changing CommandText before each Fill reuses
                // the same connection and adapter.
                OleDbCommand cmd = new OleDbCommand("", con);

                OleDbDataAdapter da = new OleDbDataAdapter(cmd);

                try
                {
                    // Nahled
                    cmd.CommandText = "SELECT CISLO, ETAPA, MESIC, ROK FROM \"" + cesta + jmeno + ".dcr\"";
                    // Preview query: only number, stage, month and year, the columns shown in fg.
                    da.Fill(dsZPNahled);

                    //všechny zp atributy
                    cmd.CommandText = "SELECT ZAKAZKA, ETAPA, CISLO, CIS_ROZP, MESIC, ROK, " +
                    "OBJEDNATEL, MISTO_STAV, OKRES, SMLOUVA, SMLOUVA_Z, ZA_ZHOTOV, " +
                    "ZA_OBJEDN, ZA_ZHOT_F, ZA_OBJE_F, ZA_ZHOTOV2, ZA_OBJEDN2, ZA_ZHOT_F2, ZA_OBJE_F2, " +
                    "KDE, DAT_ZMEN, cast(CERPANO as numeric(19,6)) as CERPANO, cast(VALORIZACE  as numeric(19,6)) as VALORIZACE, " +
                    "cast(DPH_P  as numeric(19,6)) as DPH_P, cast(POZASTAVKA  as numeric(19,6)) as POZASTAVKA, " +
                    "TYP_POZAST, VYSTAVENI, ODESLAN_N, ODSOUHLAS, TYP_ZP, SMLOUVA_O, ING_STAVBY, K_ING_ST, " +
                    "ING_FUNKCE, ING_POPIS_, OBJ_POPIS, ZPDODATKEM, TYP_ZPDOD, DODATEK " +
                    "FROM \"" + cesta + jmeno + ".dcr\"";
                    da.Fill(dsZP);


                }
                catch (Exception excep)
                {
                    // A read failure is only reported; processing continues, and a later access to
                    // Tables[0] can then throw.
                    System.Windows.Forms.MessageBox.Show(
                        String.Format("{0} \n\n{1}", StringResource.GetString("strDataCorrupt"), excep.Message),
                        StringResource.GetString("strError"),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand);
                }

                //Kontrola, jestli nejsou duplicitni protokoly ve zdrojovem souboru
                if (!KontrolaDuplicitniZnacky())
                {
                    // The warning does not stop loading; duplicates are still shown and can be
                    // imported.
                    MessageBox.Show(StringResource.GetString("strNekorektniData"),
                        StringResource.GetString("strASPE"));
                }

                // Older source files may lack these columns; they are added empty so that later
                // code and the server import can read them by name.
                if (!dsZP.Tables[0].Columns.Contains("smlouva_o"))
                {
                    dsZP.Tables[0].Columns.Add("smlouva_o", System.Type.GetType("System.String"));
                }
                if (!dsZP.Tables[0].Columns.Contains("ing_stavby"))
                {
                    dsZP.Tables[0].Columns.Add("ing_stavby", System.Type.GetType("System.String"));
                }
                if (!dsZP.Tables[0].Columns.Contains("ing_funkce"))
                {
                    dsZP.Tables[0].Columns.Add("ing_funkce", System.Type.GetType("System.String"));
                }
                // kontrola, zda se neimportuje do jineho typu pozastavky
                try
                {
                    // The source stores the retention type one higher than the variant does, so 1
                    // is subtracted before comparing. Any failure here, for example an empty
                    // table, is ignored and the import goes ahead without the question.
                    typ_pozastavka = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull((dsZP.Tables[0].Rows[0]["typ_pozast"])) - 1;
                    if (typ_pozastavka != VarPozast)
                    {
                        if (MessageBox.Show(this, StringResource.GetString("strDotazZmeny")
                            , StringResource.GetString("strHlavickaZM"), MessageBoxButtons.OKCancel) != DialogResult.OK)
                        {
                            // Declining the retention type change closes the whole wizard; the
                            // finally block still restores the handler and the cursor.
                            Close();
                            return;
                        }
                    }

                }
                catch
                {
                }

                //polozky zp
                cmd.CommandText = "SELECT * FROM \"" + cesta + jmeno + ".dcv\"";
                // Items are read only after the retention type question, so declining it skips
                // this query.
                da.Fill(dsPolozky);

                //kontrola na periody
                checkDates();


                #region Nahled importu

                // Two columns added after filling: vyber holds the selection flag, etapa2 shows
                // the target stage chosen for the row.
                dsZPNahled.Tables[0].Columns.Add("vyber", System.Type.GetType("System.Boolean"));
                dsZPNahled.Tables[0].Columns.Add("etapa2", System.Type.GetType("System.String"));

                // While this flag is set, resizing and dragging columns does not save the layout,
                // so rebuilding the grid does not overwrite the user's stored configuration.
                nacitaSeKonfigurace = true;

                // All columns are removed before binding, so no column or setting from an earlier
                // file or layout survives.
                fg.Cols.RemoveRange(0, fg.Cols.Count);

                fg.SetDataBinding(dsZPNahled.Tables[0], "");
                fg.DataSource = dsZPNahled.Tables[0];

                // A stored layout, if any, replaces the columns just generated; the default
                // captions below apply only when none was used.
                NactiConfiguraciGridu(fg);

                //pokud nemám připravené nastavení gridu a načetla se implicitní konfigurace 
                if (!ConfigSucc)
                {
                    //posunuti sloupce
                    fg.Cols.Move(4, 0);
                    // The moves are by position, so they depend on the SELECT column order
                    // followed by the two added columns; changing the query changes which columns
                    // move.
                    fg.Cols.Move(5, 3);

                    // The selection column has an empty caption; the other captions come from the
                    // string resources.
                    fg.Cols["vyber"].Caption = "";
                    fg.Cols["etapa"].Caption = StringResource.GetString("strEtapa");
                    fg.Cols["etapa2"].Caption = StringResource.GetString("strPripojitKEtape");
                    fg.Cols["cislo"].Caption = StringResource.GetString("strProtokol");
                    fg.Cols["mesic"].Caption = StringResource.GetString("strMesic");
                    fg.Cols["rok"].Caption = StringResource.GetString("strRok");
                    fg.Cols["cislo"].Width = 110;
                    fg.Cols["etapa"].Width = 110;
                    fg.Cols["etapa2"].Width = 110;
                    fg.Cols["mesic"].Width = 70;
                    fg.Cols["rok"].Width = 70;
                }

                // The "..." combo list turns the cell into a button that raises CellButtonClick,
                // which opens the stage picker.
                fg.Cols["etapa2"].ComboList = "...";
                #endregion
                // Layout saving is allowed again once the grid is rebuilt.
                nacitaSeKonfigurace = false;

                CellStyle style = fg.Styles.Add("ChybaStruktury");
                style.BackColor = System.Drawing.Color.IndianRed;

                // Stages under the variant: kod and znacka of r_etapy_var limited to successors of
                // the variant's tree node of type 12.
                string dotaz = string.Format("select kod, znacka from r_etapy_var where kod = any(select k_vety from uf_Nasledniky({0}, 12))", varianta.KodRStrom);

                DataSet dsObjekty = varianta.ProvedPrikazVracejiciData(dotaz);

                for (int i=0;i<dsZPNahled.Tables[0].Rows.Count;i++)
                {
                    DataRow dr = dsZPNahled.Tables[0].Rows[i];
                    // Each preview row is matched by its stage mark against the stages under this
                    // variant; the first stage that passes checkZPConflict becomes the target and
                    // its code goes into the grid row's UserData.
                    DataRow[] rows = dsObjekty.Tables[0].Select(String.Format("znacka = '{0}'", dr["etapa"].ToString().Replace("'", "''")));

                    if (rows.Length != 0)
                    {
                        for (int j = 0; j < rows.Length; j++)
                        {
                            if (checkZPConflict((int)rows[j]["kod"]))
                            {
                                dr["etapa2"] = rows[j]["znacka"];
                                // Grid rows are offset by one from table rows because of the
                                // header row.
                                fg.Rows[i + 1].UserData = (int)rows[j]["kod"];
                                dr["vyber"] = true;
                                break;
                            }
                            // The row is selected even when no matching stage is accepted, so
                            // NextClick will ask the user to pick a stage for it before moving on.
                            dr["vyber"] = true;
                        }                        
                    }
                    else
                    {
                        // A statement whose stage mark matches no stage is still selected, with no
                        // stage code, so NextClick asks for one.
                        dr["vyber"] = true;
                    }
                }

                // Counts shown notices; the issue date notice is shown at most once per load.
                int errCount = 0;

                // kontrola vystaveni
                foreach (DataRow dr in dsZP.Tables[0].Rows)
                {
                    int mesic = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull((dr["mesic"]));
                    int rok = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull((dr["rok"]));
                    // Older files without an issue date column get it empty; Convert.ToDateTime
                    // then fails on DBNull for every row and the catch fills in the month-end
                    // date.
                    if (!dsZP.Tables[0].Columns.Contains("vystaveni"))
                    {
                        dsZP.Tables[0].Columns.Add("vystaveni", System.Type.GetType("System.DateTime"));
                    }

                    try
                    {
                        DateTime vystav = Convert.ToDateTime((dr["vystaveni"]));

                        // An issue date outside the statement's month and year is replaced by the
                        // last day of that month, e.g. month 2 of 2024 gives 29.2.2024. The string
                        // is parsed with the current culture, so it assumes a day.month.year date
                        // format.
                        if (vystav.Month != mesic || vystav.Year != rok)
                        {
                            dr["vystaveni"] = Convert.ToDateTime(DateTime.DaysInMonth(rok, mesic).ToString() + "."
                                + mesic.ToString() + "." + rok.ToString());
                            // errCount makes the notice appear once per load, however many rows
                            // are corrected.
                            if (errCount == 0)
                            {
                                MessageBox.Show(StringResource.GetString("strDatumOpraveny"), StringResource.GetString("strASPE"));
                                errCount++;
                            }
                        }
                    }
                    catch
                    {
                        // An empty or unreadable issue date gets the same month-end date as an
                        // out-of-range one, and the same one-time notice.
                        dr["vystaveni"] = Convert.ToDateTime(DateTime.DaysInMonth(rok, mesic).ToString() + "."
                                + mesic.ToString() + "." + rok.ToString());
                        if (errCount == 0)
                        {
                            MessageBox.Show(StringResource.GetString("strDatumOpraveny"), StringResource.GetString("strASPE"));
                            errCount++;
                        }
                    }


                }
            }
            finally
            {
                // Re-attaching here restores period checks on user edits even when the method
                // returns early.
                fg.CellChanged += new RowColEventHandler(this.fg_CellChanged);
                if (bolWaiting) WaitingCursor(this, false);
            }
        }

        /// <summary>
        /// Cancel only closes the form; nothing has been written before Finish.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns false when two source rows share the same statement number and breakdown number.
        /// The caller only warns about it; the import is not stopped.
        /// </summary>
        private bool KontrolaDuplicitniZnacky()
        {
            // Keeps every seen number pair in a small table and stops at the first repeat. For
            // rows (1/A, 1), (1/A, 2), (1/A, 1) the third row matches the first and false is
            // returned.
            bool retVal = true;

            DataTable dt = new DataTable();
            dt.Columns.Add("znackaZP", typeof(string));
            dt.Columns.Add("znackaRozp", typeof(string));

            foreach (DataRow drSrc in dsZP.Tables[0].Rows)
            {
                // Quotes are doubled so marks containing an apostrophe do not break the filter
                // expression.
                if (dt.Select("znackaZP = '" + drSrc["cislo"].ToString().Replace("'", "''") + "' and znackaRozp='" + drSrc["cis_rozp"].ToString().Replace("'", "''") + "'").Length != 0)
                {
                    retVal = false;
                    break;
                }

                DataRow drDest = dt.NewRow();
                drDest["znackaZP"] = drSrc["cislo"];
                drDest["znackaRozp"] = drSrc["cis_rozp"];
                dt.Rows.Add(drDest);
            }

            return retVal;
            
        }

        /// <summary>
        /// Runs on the client page: creates partners, writes k_investor and the engineer codes into
        /// dsZP, then calls Importuj.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, System.EventArgs e)
        {
            // The import is blocked while any client has neither a matched partner code nor is
            // marked for creation; a name collision ends up in this state until the user picks a
            // partner.
            if (dtNahledINV.Select("kod2 is null and vytvor = 'false'").Length != 0)
                MessageBox.Show(StringResource.GetString("strNejsouInvestori"), StringResource.GetString("strASPE"));                
            else
            {
                //zalozit noveho investora pokud neni
                DataRow[] drs = dtNahledINV.Select("vytvor = 'true'");
                foreach (DataRow dr in drs)
                {
                    // New partners are inserted one by one, and their code is read back by mark
                    // and name. If an identical partner already exists, the first row returned is
                    // used.
                    _hlavni.varianta.ProvedPrikazVracejiciData(string.Format("insert into c_partneri (znacka, nazev) values ('{0}','{1}')", dr["znacka1"].ToString().Trim().Replace("'", "''"), dr["nazev1"].ToString().Trim().Replace("'", "''")));
                    dr["kod2"] = Convert.ToInt32(_hlavni.varianta.ProvedPrikazVracejiciData(string.Format("select kod from c_partneri where znacka = '{0}' and nazev = '{1}'", dr["znacka1"].ToString().Trim().Replace("'", "''"), dr["nazev1"].ToString().Trim().Replace("'", "''"))).Tables[0].Rows[0]["kod"]);
                }

                //aktualizovat tabulku zp o kod investora
                dsZP.Tables[0].Columns.Add("k_investor", System.Type.GetType("System.Int32"));
                foreach (DataRow dr in dtNahledINV.Rows)
                {
                    // Clients are matched back to statements by trimmed client mark and
                    // description, the same pair used when the partners were created.
                    DataRow[] drInvestors = dsZP.Tables[0].Select("trim(objednatel) = '" + dr["znacka1"].ToString().Replace("'", "''") + "' and trim(obj_popis)='" + dr["nazev1"].ToString().Replace("'", "''") + "'");
                    foreach (DataRow dr1 in drInvestors)
                    {
                        dr1["k_investor"] = dr["kod2"];
                    }
                }

                // k_ing_st arrives from the file as a partner mark and leaves as that partner's
                // code in text form, or DBNull when the mark is not unique; a missing column is
                // added empty, so every row skips the lookup.
                foreach (DataRow dr in dsZP.Tables[0].Rows)
                {
                    if (!dsZP.Tables[0].Columns.Contains("k_ing_st"))
                    {
                        dsZP.Tables[0].Columns.Add("k_ing_st", System.Type.GetType("System.Int32"));
                    }

                    if ((dr["k_ing_st"].ToString().Trim() != string.Empty) && (dr["k_ing_st"] != null) && (dr["k_ing_st"] != DBNull.Value))
                    {
                        DataRow[] dr1 = dsPartneri.Tables[0].Select("trim(znacka)='" + dr["k_ing_st"].ToString().Trim().Replace("'", "''") + "'");
                        if (dr1.Length == 1)
                        {
                            // The engineer's mark is replaced by the partner code only when
                            // exactly one partner has that mark; no match or several matches leave
                            // it empty.
                            dr["k_ing_st"] = dr1[0]["kod"].ToString().Trim();
                        }
                        else
                        {
                            dr["k_ing_st"] = DBNull.Value;
                        }
                    }
                }

                string __log = "";
                
                    Cursor = Cursors.WaitCursor;
                    
                    // On failure the partial log is not shown and the wizard stays on the client
                    // page; Finish remains enabled.
                    if (Importuj(out __log))
                    {
                        
                        Cursor = Cursors.Default;
                        richTextBox1.Text = __log;
                        // After a successful import the wizard moves to the log page, index 2, and
                        // disables Finish so the same rows cannot be imported twice.
                        wizardControl1.SelectedIndex = 2;
                        wizardControl1.FinishButton.Enabled = false;
                    }
                    Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Imports each selected row separately, in grid order, and concatenates the texts returned
        /// by ImportZP into the log.
        /// </summary>
        private bool Importuj(out string log)
        {
            // Mode 0 is the default option, 1 is radioButton2 and 2 is radioButton3; item is only
            // set in mode 2 when its sub-option radioButton4 is chosen.
            byte iMode = 0;
            bool item = false;

            if (radioButton2.Checked)
                iMode = 1;
            if (radioButton3.Checked)
            {
                iMode = 2;
                if (radioButton4.Checked)
                {
                    item = true;
                }
            }

            // The parent is told to refresh its tree even after a failure partway through, since
            // statements imported before the exception are already stored.
            _provedRefreshStromu = true;
            // retVal collects the log text of every row imported so far and is returned as the log
            // even when an exception stops the loop.
            string retVal = "";
            try
            {
                // Starts at 1 to skip the header row.
                for (int i = 1; i < fg.Rows.Count; i++)
                {
                    if (fg[i, "vyber"] is Boolean && (bool)fg[i, "vyber"] == true)
                    {
                        // UserData holds the target stage code set by the stage picker or the
                        // automatic match; NextClick blocks leaving the first page while a
                        // selected row has no positive code, so the cast is expected to succeed
                        // here.
                        int kodObjektuProProtokol = (int)fg.Rows[i].UserData;
                        // Grid row i is the data row i - 1 because row 0 of the grid is the
                        // header; the import relies on the preview table, dsZP and the grid
                        // keeping the same row order.
                        retVal += modulRealizace.ImportZP(dsZP, dsPolozky, i - 1, kodObjektuProProtokol, varianta, iMode, item);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown, rows already imported stay imported and later rows are not
                // attempted.
                Vyjimky.ZobrazVyjimku(ex, StringResource.GetString("strErrorOccurredDuringImport"));
                log = retVal;
                return false;
            }

            log = retVal;
            return true;
        }

        /// <summary>
        /// Lets the user choose the target stage for a row; the stage is accepted only when
        /// checkZPConflict allows it. Without _hlavni the flat frmVyberEtapy list is used, with it
        /// the tree picker TreeViewKombo.
        /// </summary>
        void fg_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (_hlavni == null)
            {
                frmVyberEtapy frm = new frmVyberEtapy(varianta);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // A code of zero or less means no stage was chosen, and the row is left
                    // unchanged.
                    if (frm.KodObjektu > 0)
                    {
                        if (checkZPConflict(frm.KodObjektu))
                        {
                            fg[e.Row, "etapa2"] = frm.ZnackaObjektu;
                            // The chosen stage code goes into UserData, where Importuj and
                            // NextClick read it.
                            fg.Rows[e.Row].UserData = frm.KodObjektu;
                        }
                        else
                        {
                            MessageBox.Show(StringResource.GetString("strNelzeVlozitZP"), StringResource.GetString("strASPE"));
                        }

                    }
                }
            }
            else
            {
                using (TreeViewKombo frm = new TreeViewKombo(_hlavni))
                {
                    // Only an int value in etapa2 updates the remembered stage; this value is then
                    // used to preselect the tree node.
                    if (fg[e.Row, "etapa2"] is Int32)
                    {
                        VybranaEtapa = (int)c1FlexGrid1[e.Row, "etapa2"];
                    }


                    if (VybranaEtapa > 0)
                        frm.NastavSelect(VybranaEtapa); //poslední zvolená etapa

                    // The dialog result is not checked; the picker's kod_pro_select and
                    // kod_objektu decide what happens.
                    frm.ShowDialog();

                    // The node last selected in the tree is remembered even when it is not a stage
                    // the statement can go to.
                    if (frm.kod_pro_select > 0)
                    {
                        VybranaEtapa = frm.kod_pro_select;
                    }
                    //vysber ze stromu - podle kodu etapa
                    if (frm.kod_objektu > 0)
                    {
                        // A rejected stage leaves the row's previous stage and code unchanged.
                        if (checkZPConflict(frm.kod_objektu))
                        {
                            fg[e.Row, "etapa2"] = frm.popisobjektu;
                            fg.Rows[e.Row].UserData = frm.kod_objektu;
                        }
                        else
                        {
                            MessageBox.Show(StringResource.GetString("strNelzeVlozitZP"), StringResource.GetString("strASPE"));
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the stage may receive the statement. If the stage already has
        /// statements, true is returned at once. Otherwise it is rejected when any ancestor below
        /// the top of the retention hierarchy, or any node type 12 successor of the variant,
        /// already holds a statement.
        /// </summary>
        bool checkZPConflict(int kodObjektu)
        {
            // Query template filled with a stage code; it is reused for the stage itself, its
            // ancestors and the successors below.
            string dotaz = "select kod from z_zjist_prot where k_etapa = {0}";
            DataSet ds = varianta.ProvedPrikazVracejiciData(String.Format(dotaz, kodObjektu));
            // A stage that already holds statements is accepted without further checks.
            bool retVal = (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0);
            if (!retVal)
            {
                // Finds the tree node of type 12 that refers to this stage; when there is none, no
                // further check runs and the stage is accepted.
                DataSet dsVarianta = varianta.ProvedPrikazVracejiciData(String.Format("select kod from r_strom where k_vety = {0} and k_typ_uzlu = 12", kodObjektu));
                if (dsVarianta != null && dsVarianta.Tables.Count > 0 && dsVarianta.Tables[0].Rows.Count > 0)
                {
                    int variantaKod = (int)dsVarianta.Tables[0].Rows[0]["kod"];
                    // Ancestors of the stage up to the retention level, rooted at that node's
                    // code.
                    ds = varianta.VratStrukturuPredchudcu(kodObjektu, AspeSdilene.Enums.TYP_UZLU.POZASTAVKA, variantaKod);

                    if (ds!=null && ds.Tables.Count>0)
                    {
                        // The last row of the ancestor structure is removed before the check, so
                        // that node is not tested for existing statements.
                        ds.Tables[0].Rows.Remove(ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]);
                        ds.AcceptChanges();

                        
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            dsVarianta = varianta.ProvedPrikazVracejiciData(String.Format(dotaz, dr["k_vety"]));
                            if (dsVarianta != null && dsVarianta.Tables.Count > 0 && dsVarianta.Tables[0].Rows.Count > 0)
                            {
                                return false;
                            }
                        }
                    }

                    // Successors of type 12 under the same node; any of them already holding a
                    // statement rejects the stage.
                    ds = varianta.ProvedPrikazVracejiciData(String.Format("select k_vety from uf_Nasledniky({0}, 12)", variantaKod));
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            dsVarianta = varianta.ProvedPrikazVracejiciData(String.Format(dotaz, dr["k_vety"]));
                            if (dsVarianta != null && dsVarianta.Tables.Count > 0 && dsVarianta.Tables[0].Rows.Count > 0)
                            {
                                return false;
                            }
                        }
                    }
                }

                // No ancestor or successor held a statement, so the stage is accepted.
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Finish is enabled only while at least one row is selected.
        /// </summary>
        private void fg_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Only edits of the selection column affect Finish; edits of other columns leave it as
            // it is.
            if (fg.Cols[e.Col].Name == "vyber")
            {
                wizardControl1.FinishButton.Enabled = false;

                // Row 0 is the header, so data rows start at 1; DBNull in vyber counts as not
                // selected.
                for (int i = 1; i < fg.Rows.Count; i++)
                {
                    if (fg[i, "vyber"] is Boolean && (bool)fg[i, "vyber"] == true)
                    {
                        wizardControl1.FinishButton.Enabled = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the log text to the chosen file; a write error is shown and the writer is still
        /// closed.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                System.IO.StreamWriter s = new System.IO.StreamWriter(saveFileDialog1.FileName);
                try
                {
                    s.Write(richTextBox1.Text);
                }
                catch (Exception excep)
                {
                    MessageBox.Show(string.Format(StringResource.GetString("strFormatErrorUlozeni"), excep.Message), StringResource.GetString("strASPE"));
                }
                finally
                {
                    s.Close();
                }
            }
        }


        private void cbInterval_CheckedChanged(object sender, System.EventArgs e)
        {
            // The date panel is usable only while the interval filter is on.
            doubleCalendarPanel1.Enabled = cbInterval.Checked;

            // Turning the filter on reselects rows at once from the current dates; turning it off
            // keeps the current selection.
            if (cbInterval.Checked)
                setSelectionByInterval((DateTime)doubleCalendarPanel1.dateTimeOd.Value, (DateTime)doubleCalendarPanel1.dateTimeDo.Value);
        }

        private void buttonAll_Click(object sender, System.EventArgs e)
        {
            // The interval filter is turned off first, so later date changes do not overwrite the
            // manual selection; unchecking only disables the date panel.
            if (cbInterval.Checked)
                cbInterval.Checked = false;

            setSelection(true);
        }

        private void buttonNothing_Click(object sender, System.EventArgs e)
        {
            if (cbInterval.Checked)
                cbInterval.Checked = false;

            setSelection(false);
        }

        private void buttonRevers_Click(object sender, System.EventArgs e)
        {
            if (cbInterval.Checked)
                cbInterval.Checked = false;

            // Inverts each row's flag; a row with no flag yet (DBNull) becomes selected.
            foreach (DataRow dr in dsZPNahled.Tables[0].Rows)
            {
                dr["vyber"] = (dr["vyber"] is Boolean) ? !(bool)dr["vyber"] : true;
                // EndEdit commits the change so the bound grid shows it at once.
                dr.EndEdit();
            }

            // Bulk changes raise no per-cell questions, so the period check runs once for all rows
            // afterwards.
            checkDatesOnSelectedRows();
        }

        /// <summary>
        /// Sets every row to the given state, then runs the bulk period check.
        /// </summary>
        private void setSelection(bool state)
        {
            foreach (DataRow dr in dsZPNahled.Tables[0].Rows)
            {
                dr["vyber"] = state;
                dr.EndEdit();
            }

            checkDatesOnSelectedRows();
        }

        private void setSelectionByInterval(DateTime from, DateTime to)
        {
            bool vyber;
            int mesic, rok;

            int fromMonth = from.Month;
            int fromYear = from.Year;
            int toMonth = to.Month;
            int toYear = to.Year;

            foreach (DataRow dr in dsZPNahled.Tables[0].Rows)
            {
                vyber = false;

                // A row with no month or year is always deselected by the interval filter.
                if ((dr["mesic"] != System.DBNull.Value) && (dr["rok"] != System.DBNull.Value))
                {
                    try
                    {
                        mesic = Convert.ToInt32(dr["mesic"].ToString());
                        rok = Convert.ToInt32(dr["rok"].ToString());
                        // Only month and year are compared, so every day inside a boundary month
                        // counts as inside the range; e.g. a range from 15.3.2023 to 2.5.2023
                        // selects March to May 2023. A month or year that cannot be parsed leaves
                        // the row unselected.
                        vyber = (
                            (
                                (rok > fromYear) || 
                                ((rok == fromYear) && (mesic >= fromMonth ))
                            ))  &&
                            (
                            (rok < toYear) || 
                            ((rok == toYear) && (mesic <= toMonth ))
                          );
                    }
                    catch
                    {
                        ;
                    }
                }
                // Every row is written, so rows outside the range are deselected, not just left as
                // they were.
                dr["vyber"] = vyber;
                dr.EndEdit();
            }

             checkDatesOnSelectedRows();
        }

        /// <summary>
        /// Date changes reselect rows only while the interval filter is on.
        /// </summary>
        private void dtp_ValueChanged(object sender, System.EventArgs e)
        {
            if (cbInterval.Checked)
                setSelectionByInterval((DateTime)doubleCalendarPanel1.dateTimeOd.Value, (DateTime)doubleCalendarPanel1.dateTimeDo.Value);
        }

        /// <summary>
        /// Nastavuje promenne zajistujici hlidani, zda mohou být zpd importovany
        /// podle obdobi uzavernky
        /// </summary>
        private void setZamykaniObdobi()
        {
            // The period lock applies only when the contract's drawdown period type is 2. The
            // allowed range then runs from the closing date to the drawdown deadline, and today's
            // date is used for whichever is missing.
            object zakKod = varianta.VratVlastnost("k_zakazka");
            // Without a contract code of type int the lock stays off and the MinValue to MaxValue
            // range applies.
            if (zakKod is Int32)
            {
                DataSet ds = varianta.ProvedPrikazVracejiciData(string.Format("select typ_obdobi_cerpani from r_zakazky where kod = {0}", (int)zakKod));
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    zamykaniObdobi = ds.Tables[0].Rows[0]["typ_obdobi_cerpani"] is byte ? ((byte)ds.Tables[0].Rows[0]["typ_obdobi_cerpani"] == 2) : false;
                
                if (zamykaniObdobi)
                {
                    object dat_uzaverky = varianta.VratVlastnost("dat_uzaverky");
                    object termin_cerpani = varianta.VratVlastnost("termin_cerpani");

                    if (dat_uzaverky is DateTime)
                    {
                        obdobiOd = (DateTime)dat_uzaverky;
                    }
                    else
                    {
                        obdobiOd = DateTime.Today;
                    }

                    if (termin_cerpani is DateTime)
                    {
                        obdobiDo = (DateTime)termin_cerpani;
                    }
                    else
                    {
                        obdobiDo = DateTime.Today;
                    }
                }
            }
        }

        /// <summary>
        /// Statements with no month or year get the month and year of the range end. When no lock
        /// applies, that is DateTime.MaxValue, i.e. month 12 of year 9999.
        /// </summary>
        private void checkDates()
        {
            // Both tables are updated, so the preview and the imported data carry the same period.
            // The month is written as two-digit text, e.g. "06" for June.
            foreach (DataRow drSrc in dsZPNahled.Tables[0].Rows)
            {
                if (drSrc["mesic"].ToString().Trim().Equals("") || drSrc["rok"].ToString().Trim().Equals(""))
                {
                    drSrc["mesic"] = obdobiDo.Month.ToString("00");
                    drSrc["rok"] = obdobiDo.Year.ToString();
                }
            }

            foreach (DataRow drSrc in dsZP.Tables[0].Rows)
            {
                if (drSrc["mesic"].ToString().Trim().Equals("") || drSrc["rok"].ToString().Trim().Equals(""))
                {
                    drSrc["mesic"] = obdobiDo.Month.ToString("00"); 
                    drSrc["rok"] = obdobiDo.Year.ToString();
                }
            }

        }

        /// <summary>
        /// Spouští se po odkliknutí CheckBoxu "Vybrat" - kontroluje období
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fg_CellChanged(object sender, RowColEventArgs e)
        {
            // This check runs only under the period lock and only when a row is being selected.
            // The user either moves the row to the last allowed month or the row is deselected.
            if (e.Col == fg.Cols["vyber"].Index && zamykaniObdobi &&
                fg[e.Row, "vyber"] is Boolean && (bool)fg[e.Row, "vyber"] == true)
            {
                // Month and year are converted from the grid's cell values, which are text after a
                // correction or a default.
                int rok = Convert.ToInt32(fg[e.Row, "rok"]);
                int mesic = Convert.ToInt32(fg[e.Row, "mesic"]);

                // With a range from 15.3.2023 to 30.6.2023, month 2 of 2023 is before the start, 6
                // of 2023 is inside and 7 of 2023 is after the end; days play no part.
                if ((rok < obdobiOd.Year || (rok == obdobiOd.Year && mesic < obdobiOd.Month))
                    || (rok > obdobiDo.Year || (rok == obdobiDo.Year && mesic > obdobiDo.Month)))
                {
                    switch (MessageBox.Show(StringResource.GetString("strChangeDate"), StringResource.GetString("strImportOfDeclaratoryProtocols"), MessageBoxButtons.YesNo))
                    {
                        case DialogResult.Yes:
                            // Yes moves the statement to the month and year of the range end.
                            fg[e.Row, "mesic"] = obdobiDo.Month.ToString("00");
                            // The grid shows the preview table but the import reads dsZP, so the
                            // corrected month and year are written to both, using e.Row - 1 to
                            // skip the header row.
                            dsZP.Tables[0].Rows[e.Row - 1]["mesic"] = obdobiDo.Month.ToString("00");
                            fg[e.Row, "rok"] = obdobiDo.Year.ToString();
                            dsZP.Tables[0].Rows[e.Row - 1]["rok"] = obdobiDo.Year.ToString();
                            break;
                        case DialogResult.No:
                            // Deselecting raises CellChanged again, but the handler acts only when
                            // vyber is true, so this does not recurse.
                            fg[e.Row, "vyber"] = false;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// This bulk check is not limited to the period lock or to selected rows; it runs over
        /// every grid row against obdobiOd and obdobiDo.
        /// </summary>
        private void checkDatesOnSelectedRows()
        {
            // First pass only detects whether any row is out of range, so a single question covers
            // all rows.
            bool errDetected = false;
            int rok, mesic;

            for (int i = 1; i < fg.Rows.Count; i++)
            {
                rok = Convert.ToInt32(fg[i, "rok"]);
                mesic = Convert.ToInt32(fg[i, "mesic"]);
                if ((rok < obdobiOd.Year || (rok == obdobiOd.Year && mesic < obdobiOd.Month))
                    || (rok > obdobiDo.Year || (rok == obdobiDo.Year && mesic > obdobiDo.Month)))
                {
                    errDetected = true;
                    break;
                }
            }


            if (errDetected)
            {
                switch (MessageBox.Show(StringResource.GetString("strChangeDateMass"), StringResource.GetString("strImportOfDeclaratoryProtocols"), MessageBoxButtons.YesNo))
                {
                    // Yes moves every out-of-range row to the range end, selected or not.
                    case DialogResult.Yes:
                        for (int i = 1; i < fg.Rows.Count; i++)
                        {
                            rok = Convert.ToInt32(fg[i, "rok"]);
                            mesic = Convert.ToInt32(fg[i, "mesic"]);
                            if ((rok < obdobiOd.Year || (rok == obdobiOd.Year && mesic < obdobiOd.Month))
                                || (rok > obdobiDo.Year || (rok == obdobiDo.Year && mesic > obdobiDo.Month)))
                            {
                                fg[i, "mesic"] = obdobiDo.Month.ToString("00");
                                // Same row mapping as above: the correction must reach dsZP too,
                                // or the import would still use the original out-of-range period.
                                dsZP.Tables[0].Rows[i - 1]["mesic"] = obdobiDo.Month.ToString("00");
                                fg[i, "rok"] = obdobiDo.Year.ToString();
                                dsZP.Tables[0].Rows[i - 1]["rok"] = obdobiDo.Year.ToString();
                            }
                        }
                        break;
                    // No deselects every out-of-range row and leaves their periods as they are.
                    case DialogResult.No:
                        for (int i = 1; i < fg.Rows.Count; i++)
                        {
                            rok = Convert.ToInt32(fg[i, "rok"]);
                            mesic = Convert.ToInt32(fg[i, "mesic"]);
                            if ((rok < obdobiOd.Year || (rok == obdobiOd.Year && mesic < obdobiOd.Month))
                                || (rok > obdobiDo.Year || (rok == obdobiDo.Year && mesic > obdobiDo.Month)))
                            {
                                fg[i, "vyber"] = false;
                            }
                        }
                        break;
                }
            }
        }

        #endregion

        #region Eventy

        private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
        {
            // Page index 1 is the client page, the second in wizard order; the client table is
            // rebuilt each time it is entered, so earlier picks are discarded.
            if (wizardControl1.SelectedIndex == 1)
            {
                // On the client page only Finish remains, and Back is hidden, so the stage and row
                // choices cannot be changed after this point.
                wizardControl1.ShowFinishButton = WizardControl.Status.Yes;
                wizardControl1.ShowNextButton = WizardControl.Status.No;
                wizardControl1.ShowBackButton = WizardControl.Status.No;
                // Rows selected at load or by the selection buttons raise no AfterEdit, and showing
                // the buttons resets Finish, so it is set here from the rows selected now.
                fg_AfterEdit(fg, new RowColEventArgs(0, fg.Cols["vyber"].Index));

                Investori();
            }
        }

        /// <summary>
        /// Builds dtNahledINV from the statements' client marks and shows it in c1FlexGrid1. kod2
        /// is the matched partner code and vytvor marks a partner still to be created; a mark with
        /// several matching partners gets neither until the user picks one.
        /// </summary>
        private void Investori()
        {
            dtNahledINV = new DataTable();
            // Trimmed marks already turned into a row, used to skip repeats.
            ArrayList nInvestors = new ArrayList();

            dtNahledINV.Columns.Add("znacka1", System.Type.GetType("System.String"));
            dtNahledINV.Columns.Add("nazev1", System.Type.GetType("System.String"));
            dtNahledINV.Columns.Add("kod2", System.Type.GetType("System.Int32"));
            dtNahledINV.Columns.Add("znacka2", System.Type.GetType("System.String"));
            dtNahledINV.Columns.Add("nazev2", System.Type.GetType("System.String"));
            dtNahledINV.Columns.Add("vytvor", System.Type.GetType("System.Boolean"));

            // All partners are loaded once; matching is done in memory on the trimmed mark.
            dsPartneri = _hlavni.varianta.ProvedPrikazVracejiciData("select * from c_partneri");

            foreach (DataRow dr in dsZP.Tables[0].Rows)
            {
                // Each distinct trimmed client mark produces one row, and the description comes
                // from its first statement; a client matched to exactly one partner is linked at
                // once.
                if ((dr["objednatel"].ToString().Trim() != string.Empty) && (dr["objednatel"] != null) && (dr["objednatel"] != DBNull.Value))
                {
                    if (!nInvestors.Contains(dr["objednatel"].ToString().Trim()))
                    {
                        nInvestors.Add(dr["objednatel"].ToString().Trim());
                        DataRow drNahled = dtNahledINV.NewRow();

                        DataRow[] drInvestors = dsPartneri.Tables[0].Select("trim(znacka)='" + dr["objednatel"].ToString().Trim().Replace("'", "''") + "'");

                        // One partner with the same mark is linked directly, with its mark, name
                        // and code shown.
                        if (drInvestors.Length == 1)
                        {
                            drNahled["znacka1"] = dr["objednatel"];
                            drNahled["nazev1"] = dr["obj_popis"];
                            drNahled["znacka2"] = drInvestors[0]["znacka"];
                            drNahled["nazev2"] = drInvestors[0]["nazev"];
                            drNahled["kod2"] = drInvestors[0]["kod"];
                            drNahled["vytvor"] = false;
                        }
                        else if (drInvestors.Length == 0)         //nabidka vytvoreni investora  (znacka1, nazev1)
                        {
                            drNahled["znacka1"] = dr["objednatel"];
                            drNahled["nazev1"] = dr["obj_popis"];
                            drNahled["vytvor"] = true;
                        }
                        else //kolize
                        {
                            // Several partners share the mark, so the user must pick one before
                            // Finish is allowed.
                            drNahled["znacka1"] = dr["objednatel"];
                            drNahled["nazev1"] = dr["obj_popis"];
                            drNahled["vytvor"] = false;
                        }

                        dtNahledINV.Rows.Add(drNahled);
                    }
                }
            }

            // Rebuilding the columns raises resize events, which must not save a layout.
            nacitaSeKonfigurace = true;

            c1FlexGrid1.Cols.RemoveRange(0, c1FlexGrid1.Cols.Count);
            c1FlexGrid1.DataSource = dtNahledINV;

            NactiConfiguraciGridu(c1FlexGrid1);

            //pokud nemám připravené nastavení gridu a načetla se implicitní konfigurace 
            if (!ConfigSucc)
            {
                // Default captions; the code column is hidden because the partner mark and name
                // identify the choice.
                c1FlexGrid1.Cols["znacka2"].Caption = StringResource.GetString("strNovyPartner");
                c1FlexGrid1.Cols["znacka1"].Caption = StringResource.GetString("strPartner");
                c1FlexGrid1.Cols["kod2"].Visible = false;
                c1FlexGrid1.Cols["vytvor"].Caption = StringResource.GetString("strVytvorit");
                c1FlexGrid1.Cols["nazev1"].Caption = "";
                c1FlexGrid1.Cols["nazev2"].Caption = "";
            }



            // The creation flag is set only by code: true when no partner matched, false once one
            // is picked.
            c1FlexGrid1.Cols["vytvor"].AllowEditing = false;
            // The "..." list makes the new partner cell a button that opens the partner list.
            c1FlexGrid1.Cols["znacka2"].ComboList = "...";
            nacitaSeKonfigurace = false;
        }

        /// <summary>
        /// Lets the user link a client row to an existing partner; the result fills kod2, the
        /// partner mark and name, and clears the creation flag.
        /// </summary>
        private void c1FlexGrid1_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (c1FlexGrid1.Cols[e.Col].Name == "znacka2")
            {
                using (frmCisPartneri frm = new frmCisPartneri())
                {
                    // The list opens on the partner already linked to the row, if any.
                    if (c1FlexGrid1[e.Row, "kod2"] is Int32)
                    {
                        frm.pgsCisPartneri1.KodVety = (int)c1FlexGrid1[e.Row, "kod2"];
                    }

                    if (frm.ShowDialog() == DialogResult.OK)
                    {

                        c1FlexGrid1[e.Row, "kod2"] = frm.pgsCisPartneri1.KodVety;
                        c1FlexGrid1[e.Row, "znacka2"] = frm.pgsCisPartneri1.Veta["znacka"];
                        c1FlexGrid1[e.Row, "nazev2"] = frm.pgsCisPartneri1.Veta["nazev"];
                        // The vytvor column is read-only for the user; editing is allowed only
                        // briefly so that code can clear the creation flag once a partner is
                        // chosen.
                        c1FlexGrid1.Cols["vytvor"].AllowEditing = true;
                        c1FlexGrid1[e.Row, "vytvor"] = false;
                        c1FlexGrid1.Cols["vytvor"].AllowEditing = false;
                    }
                }
            }
        }

        private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An empty path cancels the step, but the loop below still runs.
            if (ucAutoLookSoubor.likeTextBox.Text.Equals(string.Empty))
            {
                MessageBox.Show(StringResource.GetString("strNeniZadanaCestaExportu"));
                e.Cancel = true;
            }

            // The stage check applies only when leaving the first page.
            if (wizardControl1.SelectedIndex == 0)
            {
                for (int i = 1; i < fg.Rows.Count; i++)
                {
                    if ((fg[i, "vyber"] is Boolean) && ((bool)fg[i, "vyber"] == true))
                    {
                        // A selected row needs a stage code of 1 or more; the first row without
                        // one is named in the message and the step is cancelled.
                        if (!(fg.Rows[i].UserData is Int32) || (int)fg.Rows[i].UserData < 1)
                        {
                            MessageBox.Show(StringResource.GetString("strObjectNotSet") + fg[i, "cislo"] + "'");
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The sub-options in panelRadio apply only to the third import mode, so they are enabled
        /// only while it is checked.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, System.EventArgs e)
        {
            // Choosing the third mode also resets its sub-option to radioButton4.
            if (radioButton3.Checked)
            {
                panelRadio.Enabled = true;
                radioButton4.Checked = true;
            }
            else
            {
                panelRadio.Enabled = false;
            }
        }

        /// <summary>
        /// The first two modes have no sub-options, so the sub-option panel is disabled.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButton1.Checked)
            {
                panelRadio.Enabled = false;
            }
        }

        private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButton2.Checked)
            {
                panelRadio.Enabled = false;
            }
        }

        /// <summary>
        /// Loads the saved column layout for this grid by its Name. If there is no layout, or it is
        /// empty or unreadable, ConfigSucc stays false and the caller sets the default captions. A
        /// saved layout replaces all columns, including their order.
        /// </summary>
        private void NactiConfiguraciGridu(C1.Win.C1FlexGrid.C1FlexGrid MujGrid)

        {
            nacitaSeKonfigurace = true;
            ConfigSucc = false;
            obj_konfig = null;
            nacitaSeKonfigurace = true;

            ArrayList alColumnsCfg = new ArrayList();

            try
            {
                // The grid Name chooses the stored layout key; any other grid gets no layout.
                switch (MujGrid.Name)
                {
                    case "c1FlexGrid1":
                        obj_konfig = Konfigurace.VratKonfiguraci("ImportZP7Investori", false);
                        break;
                    case "fg":
                        obj_konfig = Konfigurace.VratKonfiguraci("ImportZP7Hlavni", false);
                        break;
                }
            }
            catch (Exception)
            {
                obj_konfig = null;
            }
            if (obj_konfig != null)
            {
                try
                {
                    // If the stored object is not an ArrayList, alColumnsCfg keeps its empty list,
                    // so the Count test below leaves ConfigSucc false.
                    alColumnsCfg = (ArrayList)obj_konfig;
                }
                catch (Exception)
                {
                    obj_konfig = null;
                }
                if (alColumnsCfg.Count > 0) ConfigSucc = true; else ConfigSucc = false;
            }

            if (ConfigSucc)
            {

                // The columns are re-created from the saved layout by name, so names in a stored
                // configuration must match the columns of the bound table.
                MujGrid.Cols.RemoveRange(0, MujGrid.Cols.Count);
                // Clear empties the grid's cells as well, so a layout is applied right after
                // binding, before any cell value is set.
                MujGrid.Clear();

                int x = 0;
                // Each element must be a SloupecGridu; the columns are added in stored order with
                // their saved properties.
                foreach (SloupecGridu loSloupec in alColumnsCfg)
                {
                    Column c = MujGrid.Cols.Add();
                    c.Name = loSloupec.id;
                    c.Caption = loSloupec.nazev_sloupce;

                    c.TextAlign = loSloupec.TextAlign;

                    c.Width = loSloupec.iSirkaSloupce;
                    c.Visible = loSloupec.visible;
                    c.DataType = loSloupec.DataType;

                    // The stored record is kept on the column.
                    c.UserData = loSloupec;
                    x++;
                }
            }
            nacitaSeKonfigurace = false;

        }
        /// <summary>
        /// Stores the grid's current layout under the same keys NactiConfiguraciGridu reads; an
        /// empty column list is not written.
        /// </summary>
        private void UlozKonfiguraci(C1.Win.C1FlexGrid.C1FlexGrid objektGrid)
        {
            switch (objektGrid.Name)
            {
                case "c1FlexGrid1":
                    ArrayList alColumnsInvestors = ZjistiKonfiguraciGirdu(objektGrid);
                    if (alColumnsInvestors.Count > 0)
                        Konfigurace.ZapisKonfiguraci("ImportZP7Investori", alColumnsInvestors, true);
                    break;

                case "fg":
                    ArrayList alColumns = ZjistiKonfiguraciGirdu(objektGrid);
                    if (alColumns.Count > 0)
                        Konfigurace.ZapisKonfiguraci("ImportZP7Hlavni", alColumns, true);
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Captures the name, caption, width, visibility, type and alignment of each column; these
        /// records are what NactiConfiguraciGridu reads back.
        /// </summary>
        private ArrayList ZjistiKonfiguraciGirdu(C1.Win.C1FlexGrid.C1FlexGrid objektGrid)
        {
            ArrayList alColumns = new ArrayList();
            int i = 0;
            foreach (Column c in objektGrid.Cols)
            {
                SloupecGridu loColumnProp;
                loColumnProp = new SloupecGridu();

                loColumnProp.nazev_sloupce = c.Caption; //nazev sloupce vykresleny v hlavicce grid
                loColumnProp.id = c.Name;
                loColumnProp.visible = c.Visible;
                loColumnProp.iSirkaSloupce = c.Width;

                loColumnProp.DataType = c.DataType;
                // The cast to RowCol reads the column's alignment.
                loColumnProp.TextAlign = ((RowCol)c).TextAlign;

                alColumns.Add(loColumnProp);
                i++;
            }
            return alColumns;

        }

        /// <summary>
        /// Resizing or dragging a column stores the layout at once, except while a grid is being
        /// rebuilt.
        /// </summary>
        private void c1FlexGrid1_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            if (!nacitaSeKonfigurace)
                UlozKonfiguraci(c1FlexGrid1);
        }

        private void fg_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            if (!nacitaSeKonfigurace)
                UlozKonfiguraci(fg);
        }

        private void fg_AfterDragColumn(object sender, DragRowColEventArgs e)
        {
            if (!nacitaSeKonfigurace)
                UlozKonfiguraci(fg);
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // A path containing "!" is rejected and cleared, the same rule used by the file dialog
            // handlers.
            if (ucAutoLookSoubor.likeTextBox.Text.IndexOf("!") > -1)
            {
                MessageBox.Show(StringResource.GetString("strNeplZa"));
                ucAutoLookSoubor.likeTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Sets the wait cursor on the top-level window of the application form, or of this form if
        /// that is null. It returns false when a wait cursor is already shown, so a nested caller
        /// does not reset it too early.
        /// </summary>
        private bool WaitingCursor(Control c, bool Waiting)
        {
            // The application form takes precedence over the control passed in.
            if (AspeClient.Tools.SdileneObjekty.AppForm != null) c = AspeClient.Tools.SdileneObjekty.AppForm;

            // Climbs to the topmost parent, whose cursor covers the whole window.
            for (; c.Parent != null; c = c.Parent)
            { }


            if (c != null)
            {
                // A wait cursor that is already shown is left alone and false is returned, so the
                // caller will not reset it.
                if (Waiting && c.Cursor == Cursors.WaitCursor) return false;
                else
                {
                    c.Cursor = (Waiting ? Cursors.WaitCursor : Cursors.Default);
                    return true;
                }
            }
            else
                return false;

        }
        /// <summary>
        /// Opens the file dialog, checks the name and the companion files and, when all pass, loads
        /// the statements into the preview; a cancelled dialog changes nothing.
        /// </summary>
        private void ucAutoLookSoubor_OnThreeDotButtonClick(object sender)
        {

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (openFileDialog1.FileName.IndexOf("!") > -1)
                {
                    MessageBox.Show(StringResource.GetString("strNeplZa"));
                    ucAutoLookSoubor.likeTextBox.Text = string.Empty;
                }
                else
                {
                    cesta = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
                    jmeno = System.IO.Path.GetFileNameWithoutExtension(openFileDialog1.FileName);

                    // A trailing backslash is ensured so the directory can be joined directly with
                    // the file name in the existence checks and the SQL FROM clause.
                    if (cesta.Substring(cesta.Length - 1, 1) != @"\")
                    {
                        cesta = cesta + @"\";
                    }

                    // A statement set needs both the .dcr header file and the .dcv items file with
                    // the same base name.
                    if (System.IO.File.Exists(cesta + jmeno + ".dcr")
                        && System.IO.File.Exists(cesta + jmeno + ".dcv"))
                    {
                        // The path box is filled only for a valid pair of files, just before
                        // loading.
                        ucAutoLookSoubor.likeTextBox.Text = openFileDialog1.FileName;
                        nactiDataProZobrazeni();
                    }
                    else
                    {
                        MessageBox.Show(StringResource.GetString("strChybiSoubor"),
                            StringResource.GetString("strASPE"));
                    }
                }
            }
        }

        private void frmImportZP_Load(object sender, EventArgs e)
        {
            // The file dialog opens as soon as the form loads.
            ucAutoLookSoubor_OnThreeDotButtonClick(null);
        }   
        #endregion
    }
}
