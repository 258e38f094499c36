/*
 * Runs a three-page wizard that lets the user pick invoices of one variant, shows the ZP rows tied
 * to them, writes the chosen data to an XML file and hands that file to the server for
 * transformation. The constructor reads the variant's typ_sdruzeni and the transform tag. For a
 * joint-invoice variant and company type VLASTNI or ROZPOCTAR, the first page asks whether to
 * export with the joint invoices. Entering page 1 loads both grids. The selection buttons, the
 * month interval and grid edits set the vyber column, and NastaveniZP then refilters the ZP grid.
 * Finish calls Export, which collects the selected codes, fetches the export data, renames
 * duplicate marks, writes the XML and passes the file to TransformujSoubor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.IO.IsolatedStorage;

using GemBox.Spreadsheet;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1FlexGrid;

using AspeClient.Tools;

using AspeSdilene;

using AspeServer;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.Progress;


namespace AspeClient.modulRealizace.Controls.Export
{
    public class exportF8aZP : AspeBaseForm
    {
        /// <summary>
        /// The pages are added as wizardPage3, wizardPage1, wizardPage2, so the indices are 0 for
        /// the joint-invoice choice, 1 for the invoice and ZP grids, and 2 for the text report; the
        /// SelectionChanged and FinishClick handlers branch on these indices.
        /// </summary>
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        /// <summary>
        /// Set only for the HELIOS transform: a folder path ending in a backslash, created by
        /// VytvorTempFolder and removed with its contents by ZrusTempFolder during Dispose.
        /// </summary>
        private string _temp_folder;
        /// <summary>
        /// The file created by Path.GetTempFileName; its base name also names _temp_folder, and
        /// ZrusTempFolder deletes it together with the folder.
        /// </summary>
        private string _temp_file;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Button btnSaveXML;
        private Panel panel2;
        private SplitContainer splitContainer1;
        private SdileneCtrls.DoubleCalendar.DoubleCalendarPanel doubleCalendarPanel1;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbInterval;
        private Button buttonRevers;
        private Button buttonNothing;
        private Button buttonAll;
        private Panel panel1;
        private Button buttonSoubor;
        private TextBox tBNazevSouboru;
        private Label label1;
        private C1FlexGrid c1FlexGrid1;
        private C1FlexGrid c1FlexGrid2;
        private SdileneCtrls.TextBoxs.AspeButtonTextbox ucAutoLookSoubor;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        private Panel groupBox3;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbSeSpolecneFA;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbOdClenuSdruzeni;
        /// <summary>
        /// The variant whose invoices are exported; it is used for data loading, server calls and
        /// the configuration key, and only the constructor that takes parameters sets it.
        /// </summary>
        private IVarianta varianta;
        private ImodulRealizace modulRealizace;
        /// <summary>
        /// Chosen from the tag passed to the constructor; it goes to the XML header writer and to
        /// the server call in TransformujSoubor, and HELIOS also hides the path controls and
        /// suppresses the result message box.
        /// </summary>
        private AspeSdilene.Enums.Transformace transformace;
        private SaveFileDialog saveXml;
        /// <summary>
        /// processStatus, processStep and hotovo are what Progress_ImportFa_WS polls: it shows the
        /// step and text until hotovo becomes true.
        /// </summary>
        private string processStatus;
        private bool hotovo;
        /// <summary>
        /// Path of the last XML that Export wrote; btnSaveXML_Click copies from it, so it stays
        /// null until an export has run.
        /// </summary>
        private string file;
        /// <summary>
        /// vysledok and detail feed VytvorReport; each detail entry must be a string array of at
        /// least five items.
        /// </summary>
        private string vysledok;
        private ArrayList detail;
        IsolatedStorageFile TmpFile;
        private string jmenoDocasSouboru;
        /// <summary>
        /// Shared by all XML write helpers; it is open only between its creation in Export and the
        /// Close that comes before TransformujSoubor.
        /// </summary>
        private System.Xml.XmlTextWriter xmlWriter;
        /// <summary>
        /// View currently bound to c1FlexGrid2; grid row i shows dv row i - 1 because grid row 0 is
        /// the header, which the style loops rely on.
        /// </summary>
        private DataView dv;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// Read from the variant's parent. A value of 1 makes joint-invoice mode possible, and any
        /// value above 0 adds the members from r_zakazky_clenove_sdruzeni in ExportujPartneri.
        /// </summary>
        private int typSdruzeni = 0;
        /// <summary>
        /// Raised while the constructor restores the saved radio choice, so that
        /// rbOdClenuSdruzeni_CheckedChanged does not write the value it is reading back into the
        /// configuration.
        /// </summary>
        bool nacitase = false;
        /// <summary>
        /// Copy of the Faktury table bound to c1FlexGrid1; setSelection, setSelectionByInterval and
        /// buttonRevers_Click write its vyber column, and the grid shows the change through the
        /// binding.
        /// </summary>
        DataTable tbF = new DataTable();
        bool TELDAREL_EU_fondy = false;
        int processStep = 0;
        /// <summary>
        /// Export data returned by VratDataProExportF8 and filled in Export; every XML write helper
        /// reads its tables, and ExportujPartneri shadows it with a local of the same name.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// Display data loaded on entering page 1 (tables Hodnoty, Faktury and ZP); NastaveniZP
        /// builds its views over the ZP table.
        /// </summary>
        DataSet dsZobraz = new DataSet();
        /// <summary>
        /// Target of VytvorTabulkuObdobi, which adds a new period table on each call and reads
        /// Tables[0].
        /// </summary>
        DataSet dsObdobi = new DataSet();
        SpolecneFunkceExportFaZP SpolecneFunkce = new SpolecneFunkceExportFaZP();
        /// <summary>
        /// Holds object marks from ZapisObjekt until ZapisXMLObjekt pops them, so it is empty again
        /// between items.
        /// </summary>
        Stack myST = new Stack();
        /// <summary>
        /// True when invoices are exported together with their joint invoices; it switches
        /// selection, masking, ZP filtering and the data request, and it is recomputed each time
        /// page 1 is entered.
        /// </summary>
        private bool ExportSeSpolecnymyFA = false;

        /// <summary>
        /// Builds the form and hooks the date handlers, but leaves varianta, modulRealizace and
        /// transformace unset, so the export path depends on the other constructor.
        /// </summary>
        public exportF8aZP()
        {
            InitializeComponent();
            registrujValidator();        
            // Both of the first tab pages are made to fill the wizard with a 16-pixel padding; the
            // parameterised constructor repeats the same layout.
            wizardControl1.TabControl.TabPages[0].Dock = DockStyle.Fill;
            wizardControl1.TabControl.TabPages[0].Padding = new Padding(16);
            wizardControl1.TabControl.TabPages[1].Dock = DockStyle.Fill;
            wizardControl1.TabControl.TabPages[1].Padding = new Padding(16);
        }

        /// <summary>
        /// Hooks both calendar pickers to one handler so that moving either end of the interval
        /// reselects the invoices while the interval checkbox is ticked.
        /// </summary>
        private void registrujValidator()
        {
            doubleCalendarPanel1.dateTimeOd.ValueChanged += new EventHandler(dtp_ValueChanged);
            doubleCalendarPanel1.dateTimeDo.ValueChanged += new EventHandler(dtp_ValueChanged);
        }

        /// <summary>
        /// Reapplies the month interval only while cbInterval is checked; with the box cleared,
        /// date changes leave the current selection alone.
        /// </summary>
        private void dtp_ValueChanged(object sender, EventArgs e)
        {
            if (cbInterval.Checked)
                setSelectionByInterval((DateTime)doubleCalendarPanel1.dateTimeOd.Value, (DateTime)doubleCalendarPanel1.dateTimeDo.Value);
        }
        
        /// <summary>
        /// The tag chooses the transform, and the variant's typ_sdruzeni decides whether the wizard
        /// starts on the joint-invoice choice page. All of this runs only when no designer host is
        /// present, so the designer sees just the bare controls.
        /// </summary>
        public exportF8aZP(IVarianta varianta, ImodulRealizace modulRealizace, string tag)
        {
            InitializeComponent();
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {//only for run-time
                registrujValidator();
                        // The property call passes an expression that returns 0 for a null
                        // typ_sdruzeni, so Convert.ToInt32 receives a number rather than DBNull.
                        typSdruzeni = Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("isnull(typ_sdruzeni,0) as typ_sdruzeni"));
                        this.varianta = varianta;
                        ExportSeSpolecnymyFA = typSdruzeni == 1;
                        // Only joint variants at company type VLASTNI or ROZPOCTAR get the choice
                        // page. There Next is enabled and Finish disabled, so the user must move
                        // on to page 1 before exporting.
                        if (typSdruzeni == 1 && (
                            AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.VLASTNI||
                            AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.ROZPOCTAR
                        ))
                        {
                            wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                            wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                            nacitase = true;
                            // The stored choice is kept per variant under "FAAAZPSdruzeni" plus
                            // KodVety and defaults to true, meaning with joint invoices; for
                            // variant 42 the key is FAAAZPSdruzeni42.
                            rbSeSpolecneFA.Checked = Convert.ToBoolean(AspeClient.Tools.Konfigurace.VratKonfiguraci("FAAAZPSdruzeni" + varianta.KodVety, true));
                            nacitase = false;
                        }
                        else
                            wizardControl1.SelectedIndex++;//hack
                        wizardControl1.TabControl.TabPages[0].Dock = DockStyle.Fill;
                        wizardControl1.TabControl.TabPages[0].Padding = new Padding(16);
                        wizardControl1.TabControl.TabPages[1].Dock = DockStyle.Fill;
                        wizardControl1.TabControl.TabPages[1].Padding = new Padding(16);
                        this.Cursor = Cursors.Default;
                        SpolecneFunkceExportFaZP SpolecneFunkce = new SpolecneFunkceExportFaZP();
                        SpolecneFunkce._varianta = varianta;
                        this.modulRealizace = modulRealizace;
                        // Tags not listed here fall to the EXCEL transform, and "export_xc4" maps
                        // to NENI.
                        switch (tag)
                        {
                            case "export_faktur8TELDAREL":
                                this.transformace = AspeSdilene.Enums.Transformace.FAKTUR86;
                                break;
                            case "export_helios":
                                this.transformace = AspeSdilene.Enums.Transformace.HELIOS;
                                break;
                            case "export_xc4":
                                this.transformace = AspeSdilene.Enums.Transformace.NENI;
                                break;
                            case "export_faktur8XDC":
                                this.transformace = AspeSdilene.Enums.Transformace.FAKTUR8XDC;
                                break;
                            default:
                                this.transformace = AspeSdilene.Enums.Transformace.EXCEL;
                                break;
                        }
                        // HELIOS hides every path control and writes to faktury.xml in a fresh
                        // temp folder. VytvorTempFolder returns the folder with a trailing
                        // backslash, so a folder such as C:\Temp\tmp12\ gives
                        // C:\Temp\tmp12\faktury.xml; if the folder cannot be created the path is
                        // just faktury.xml.
                        if (transformace == AspeSdilene.Enums.Transformace.HELIOS)
                        {
                            label1.Visible = false;
                            tBNazevSouboru.Visible = false;
                            buttonSoubor.Visible = false;
                            ucAutoLookSoubor.Visible = false;
                            _temp_folder = VytvorTempFolder();
                            ucAutoLookSoubor.AspeTextBox.Text = string.Format("{0}{1}", _temp_folder, "faktury.xml");
                            tBNazevSouboru.Text = string.Format("{0}{1}", _temp_folder, "faktury.xml");
                        }           
            }
        }
       

        #region Dispose/InitializeComponent

        /// <summary>
        /// Opens an XML save dialog. On OK it fills both path boxes with the chosen name; Export
        /// and TransformujSoubor read ucAutoLookSoubor, and cancelling leaves both boxes unchanged.
        /// </summary>
        private void ucAutoLookSoubor_OnThreeDotButtonClick(object sender)
        {
            saveXml = new SaveFileDialog();
            saveXml.InitialDirectory = "s://";
            saveXml.Filter = "xml files (*.xml)|*.xml";
            saveXml.FilterIndex = 1;
            saveXml.RestoreDirectory = true;

            if (saveXml.ShowDialog() == DialogResult.OK)
            {
                tBNazevSouboru.Text = saveXml.FileName;
                ucAutoLookSoubor.AspeTextBox.Text = saveXml.FileName;
            }
        }

        /// <summary>
        /// The temp folder and file are removed before the components are disposed, so a HELIOS
        /// export written there does not outlive the form unless btnSaveXML_Click copied it
        /// elsewhere.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ZrusTempFolder();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Deletes the HELIOS temp folder recursively and then the temp file. Every exception is
        /// swallowed: for other transforms both fields are null, Directory.Exists returns false for
        /// null, and the ArgumentNullException from File.Delete lands in the catch.
        /// </summary>
        private void ZrusTempFolder()
        {
            try
            {
                if (System.IO.Directory.Exists(this._temp_folder))
                {
                    System.IO.Directory.Delete(this._temp_folder, true);
                }
                System.IO.File.Delete(this._temp_file);
            }
            catch (Exception)
            {
            }
            finally { }
        }

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Designer layout. It wires cbInterval, the three selection buttons,
        /// ucAutoLookSoubor.ButtonClick, buttonSoubor (to button1_Click), the grid events and the
        /// wizard's selection, cancel, finish and load events. It checks rbOdClenuSdruzeni by
        /// default and orders the pages as choice, grids, report.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(exportF8aZP));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.doubleCalendarPanel1 = new AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel();
            this.cbInterval = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.buttonRevers = new System.Windows.Forms.Button();
            this.buttonNothing = new System.Windows.Forms.Button();
            this.buttonAll = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucAutoLookSoubor = new AspeClient.SdileneCtrls.TextBoxs.AspeButtonTextbox();
            this.buttonSoubor = new System.Windows.Forms.Button();
            this.tBNazevSouboru = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1FlexGrid2 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.groupBox3 = new System.Windows.Forms.Panel();
            this.rbSeSpolecneFA = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbOdClenuSdruzeni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.btnSaveXML = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).BeginInit();
            this.wizardPage3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.doubleCalendarPanel1);
            this.splitContainer1.Panel1.Controls.Add(this.cbInterval);
            this.splitContainer1.Panel1.Controls.Add(this.buttonRevers);
            this.splitContainer1.Panel1.Controls.Add(this.buttonNothing);
            this.splitContainer1.Panel1.Controls.Add(this.buttonAll);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1.Controls.Add(this.c1FlexGrid1);
            this.helpProvider.SetShowHelp(this.splitContainer1.Panel1, ((bool)(resources.GetObject("splitContainer1.Panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTipTitle"));
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.c1FlexGrid2);
            this.helpProvider.SetShowHelp(this.splitContainer1.Panel2, ((bool)(resources.GetObject("splitContainer1.Panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTipTitle"));
            this.helpProvider.SetShowHelp(this.splitContainer1, ((bool)(resources.GetObject("splitContainer1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitContainer1, resources.GetString("splitContainer1.ToolTipTitle"));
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
            // panel1
            // 
            this.panel1.Controls.Add(this.ucAutoLookSoubor);
            this.panel1.Controls.Add(this.buttonSoubor);
            this.panel1.Controls.Add(this.tBNazevSouboru);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // ucAutoLookSoubor
            // 
            this.ucAutoLookSoubor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSoubor.ButtonIcon = ((System.Drawing.Image)(resources.GetObject("ucAutoLookSoubor.ButtonIcon")));
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.ButtonClick += new System.EventHandler(this.ucAutoLookUpTextBox1_ButtonClick);
            // 
            // buttonSoubor
            // 
            resources.ApplyResources(this.buttonSoubor, "buttonSoubor");
            this.buttonSoubor.Name = "buttonSoubor";
            this.helpProvider.SetShowHelp(this.buttonSoubor, ((bool)(resources.GetObject("buttonSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonSoubor, resources.GetString("buttonSoubor.ToolTipTitle"));
            this.buttonSoubor.Click += new System.EventHandler(this.button1_Click);
            // 
            // tBNazevSouboru
            // 
            resources.ApplyResources(this.tBNazevSouboru, "tBNazevSouboru");
            this.tBNazevSouboru.Name = "tBNazevSouboru";
            this.helpProvider.SetShowHelp(this.tBNazevSouboru, ((bool)(resources.GetObject("tBNazevSouboru.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tBNazevSouboru, resources.GetString("tBNazevSouboru.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // c1FlexGrid1
            // 
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid1.ExtendLastCol = true;
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            this.c1FlexGrid1.AfterRowColChange += c1FlexGrid1_AfterRowColChange;
            this.c1FlexGrid1.AfterEdit += c1FlexGrid1_AfterEdit;
            // 
            // c1FlexGrid2
            // 
            this.c1FlexGrid2.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid2, "c1FlexGrid2");
            this.c1FlexGrid2.ExtendLastCol = true;
            this.c1FlexGrid2.Name = "c1FlexGrid2";
            this.helpProvider.SetShowHelp(this.c1FlexGrid2, ((bool)(resources.GetObject("c1FlexGrid2.ShowHelp"))));
            this.c1FlexGrid2.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid2.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid2, resources.GetString("c1FlexGrid2.ToolTipTitle"));
            this.c1FlexGrid2.BeforeEdit += c1FlexGrid2_BeforeEdit;
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.modulRealizace.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 1;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage3,
            this.wizardPage1,
            this.wizardPage2});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.groupBox3);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbSeSpolecneFA);
            this.groupBox3.Controls.Add(this.rbOdClenuSdruzeni);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.helpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
            // 
            // rbSeSpolecneFA
            // 
            resources.ApplyResources(this.rbSeSpolecneFA, "rbSeSpolecneFA");
            this.rbSeSpolecneFA.Name = "rbSeSpolecneFA";
            this.helpProvider.SetShowHelp(this.rbSeSpolecneFA, ((bool)(resources.GetObject("rbSeSpolecneFA.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbSeSpolecneFA, resources.GetString("rbSeSpolecneFA.ToolTipTitle"));
            // 
            // rbOdClenuSdruzeni
            // 
            this.rbOdClenuSdruzeni.Checked = true;
            resources.ApplyResources(this.rbOdClenuSdruzeni, "rbOdClenuSdruzeni");
            this.rbOdClenuSdruzeni.Name = "rbOdClenuSdruzeni";
            this.helpProvider.SetShowHelp(this.rbOdClenuSdruzeni, ((bool)(resources.GetObject("rbOdClenuSdruzeni.ShowHelp"))));
            this.rbOdClenuSdruzeni.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbOdClenuSdruzeni, resources.GetString("rbOdClenuSdruzeni.ToolTipTitle"));
            this.rbOdClenuSdruzeni.CheckedChanged += new System.EventHandler(this.rbOdClenuSdruzeni_CheckedChanged);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.panel2);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.btnSaveXML);
            this.wizardPage2.Controls.Add(this.richTextBox1);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // btnSaveXML
            // 
            resources.ApplyResources(this.btnSaveXML, "btnSaveXML");
            this.btnSaveXML.Name = "btnSaveXML";
            this.helpProvider.SetShowHelp(this.btnSaveXML, ((bool)(resources.GetObject("btnSaveXML.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnSaveXML, resources.GetString("btnSaveXML.ToolTipTitle"));
            this.btnSaveXML.UseVisualStyleBackColor = true;
            this.btnSaveXML.Click += new System.EventHandler(this.btnSaveXML_Click);
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // exportF8aZP
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "exportF8aZP";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Events

        /// <summary>
        /// Entering page 1 loads the invoice and ZP grids for the variant, and entering page 2
        /// builds the text report and relabels Finish as close.
        /// </summary>
        private void wizardControl1_SelectionChanged(object sender, EventArgs e)
        {
            if (wizardControl1.SelectedIndex == 1)
            {
                try
                {
                    // Back and Next are hidden and Finish enabled, so page 1 is where the export
                    // starts; wizardControl1_FinishClick runs Export from any page except 2.
                    wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                    wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                    wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                      
                    wizardControl1.Title = this.varianta.VratPopisDoStromu();
                    // The radio choice counts only when the choice page was shown; otherwise every
                    // joint variant is exported with joint invoices and every other variant
                    // without them.
                    if (typSdruzeni == 1 && (
                        AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.VLASTNI ||
                        AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.ROZPOCTAR
                    ))
                        this.ExportSeSpolecnymyFA = rbSeSpolecneFA.Checked;
                    else
                        this.ExportSeSpolecnymyFA = typSdruzeni == 1;

                    
                    DataTable tbFA = new DataTable();

                            // The flag selects joint or member-only data; the returned set must
                            // contain Hodnoty, Faktury and ZP, all of which are read below.
                            dsZobraz = varianta.VratFAZPProExport(ExportSeSpolecnymyFA);

                            // Both settings come from the first Hodnoty row, so an empty Hodnoty
                            // table throws here. Values that are not bool, such as DBNull, count
                            // as false in the combination below.
                            object teldarel_EUfondy = dsZobraz.Tables["Hodnoty"].Rows[0]["teldarel_EUfondy"];
                            object teldarel_parametry = dsZobraz.Tables["Hodnoty"].Rows[0]["teldarel_parametry"];
                            // EU-fund phases are shown only if TELDAREL is on (globally or by the
                            // variant's parameters) and teldarel_EUfondy is true.
                            this.TELDAREL_EU_fondy = (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL || (teldarel_parametry is bool ? Convert.ToBoolean(teldarel_parametry): false)) && (teldarel_EUfondy is bool ? Convert.ToBoolean(teldarel_EUfondy) : false);
                            // A fresh helper bound to the variant replaces the previous one each
                            // time page 1 is entered, so the joint flags that Export sets on it do
                            // not carry over from an earlier pass.
                            SpolecneFunkce = new SpolecneFunkceExportFaZP();
                            SpolecneFunkce._varianta = varianta;
                            int kod_Varianty = varianta.KodVety; 

                    // The grid gets a copy, so ticking vyber changes tbF but not dsZobraz, whose
                    // ZP table the filters keep reading.
                    tbFA = dsZobraz.Tables["Faktury"].Copy();

                    this.c1FlexGrid1.SetDataBinding(tbFA, "");
                    tbF = tbFA;

                    // Maps prenes_DPH codes 0, 1 and 2 to localized text. The keys are boxed
                    // bytes, so a Hashtable lookup finds them only when the column values are
                    // bytes as well; a boxed int would not match.
                    Hashtable hs = new Hashtable(3);
                    hs.Add((byte)0, StringResource.GetString("strNeupl"));
                    hs.Add((byte)1, StringResource.GetString("strPlPrijemce"));
                    hs.Add((byte)2, StringResource.GetString("strPrenesDPH"));
                    this.c1FlexGrid1.Cols["prenes_DPH"].DataMap = hs;
                    this.c1FlexGrid1.Cols["prenes_DPH"].Caption = StringResource.GetString("strCapt");
                    this.c1FlexGrid1.Cols["prenes_DPH"].AllowEditing = false;
                    this.c1FlexGrid1.Cols["prenes_DPH"].TextAlign = TextAlignEnum.LeftCenter;

                    // The phase column is shown, with its six int keys mapped to localized names,
                    // only when TELDAREL_EU_fondy is true, and it is hidden otherwise.
                    if (this.TELDAREL_EU_fondy)
                    {
                        Hashtable hs2 = new Hashtable(6);

                        hs2.Add(1, StringResource.GetString("strFaze1"));
                        hs2.Add(2, StringResource.GetString("strFaze2"));
                        hs2.Add(3, StringResource.GetString("strFaze3"));
                        hs2.Add(4, StringResource.GetString("strFaze4"));
                        hs2.Add(5, StringResource.GetString("strFaze5"));
                        hs2.Add(6, StringResource.GetString("strFaze6"));
                        this.c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].DataMap = hs2;
                        this.c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].Caption = StringResource.GetString("strCAptFazeFA");
                        this.c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].AllowEditing = false;
                        this.c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].TextAlign = TextAlignEnum.LeftCenter;
                        this.c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].Visible = true;
                    }
                    else
                    {
                        this.c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].Visible = false;
                    
                    }

                    // kod stays bound but hidden; Export and NastaveniZP read it as the invoice
                    // identifier.
                    this.c1FlexGrid1.Cols["kod"].Visible = false;

                    // The empty caption marks the vyber checkbox column, and c1FlexGrid1_AfterEdit
                    // recognises that column by this empty caption.
                    this.c1FlexGrid1.Cols["vyber"].Caption = "";
                    this.c1FlexGrid1.Cols["znacka"].Caption = StringResource.GetString("strInvoice");
                    this.c1FlexGrid1.Cols["znacka_p"].Caption = StringResource.GetString("strObjd");
                    this.c1FlexGrid1.Cols["mesic"].Caption = StringResource.GetString("strmesicVelk");
                    this.c1FlexGrid1.Cols["rok"].Caption = StringResource.GetString("strRokVelk");
                  
                    this.c1FlexGrid1.Cols["vyber"].Width = 20;
                    this.c1FlexGrid1.Cols["znacka"].Width = 170;
                    this.c1FlexGrid1.Cols["znacka_p"].Width = 170;
                    this.c1FlexGrid1.Cols["mesic"].Width = 68;
                    this.c1FlexGrid1.Cols["rok"].Width = 68;


                    // In joint mode, rows whose vyber is DBNull get a grey style with no display,
                    // so their checkbox disappears. c1FlexGrid1_AfterEdit refreshes only for cells
                    // without a custom style, which keeps these rows from changing the selection.
                    if (ExportSeSpolecnymyFA)
                    {
                        for (int i = 1; i < this.c1FlexGrid1.Rows.Count; i++)
                        {
                            // Grid row i is checked against tbF row i - 1, because grid row 0 is
                            // the header.
                            if (tbF.Rows[i - 1]["vyber"] == DBNull.Value)
                            {
                                C1.Win.C1FlexGrid.CellStyle s = this.c1FlexGrid1.Styles.Add("My");
                                
                                s.DefinedElements = StyleElementFlags.AllStyles;
                                s.Display = DisplayEnum.None;
                                s.DataType = System.Type.GetType("String");
                                s.Format = "";
                                s.ComboList = "";
                                s.BackColor = Color.LightGray;
                                s.ForeColor = Color.LightGray;

                                s.ImageMap = null;
                                this.c1FlexGrid1.SetCellStyle(i, this.c1FlexGrid1.Cols["vyber"].Index, s);
                            }
                        }
                        this.c1FlexGrid1.Cols["k_fa_sdruzeni"].Visible = false;
                        this.c1FlexGrid1.Cols["fa_sdruzeni"].Visible = false;
                    }
                    
                    // ********** Nastaveni inicialnihu zobrazeni ZP.**********

                    if (ExportSeSpolecnymyFA)
                    {
                        // Before any selection, every ZP row with kod above 0 is listed. Joint
                        // mode sorts first by trid and then by mark, and NastaveniZP keeps the
                        // same sort when it narrows the list.
                        dv = new DataView(dsZobraz.Tables["ZP"], "kod>0", "trid, znacka_ZP ASC", System.Data.DataViewRowState.CurrentRows); 
                    }
                    else
                        dv = new DataView(dsZobraz.Tables["ZP"], "kod>0", "znacka_ZP ASC", System.Data.DataViewRowState.CurrentRows);
                    this.c1FlexGrid2.DataSource = dv;

                    this.c1FlexGrid2.Cols["kod"].Visible = false;
                    this.c1FlexGrid2.Cols["vyber"].Caption = "";
                    this.c1FlexGrid2.Cols["znacka_FA"].Caption = StringResource.GetString("strInvoice");
                    this.c1FlexGrid2.Cols["znacka_p"].Caption = StringResource.GetString("strObjd");

                    this.c1FlexGrid2.Cols["vystaveni"].Caption = "Vystavení";
                    this.c1FlexGrid2.Cols["mesic"].Caption = StringResource.GetString("strmesicVelk");
                    this.c1FlexGrid2.Cols["znacka_etapa"].Caption = "Etapa";
                    this.c1FlexGrid2.Cols["rok"].Caption = StringResource.GetString("strRokVelk");

                    this.c1FlexGrid2.Cols["k_faktura"].Visible = false;

                    this.c1FlexGrid2.Cols["vyber"].Width = 20;
                    this.c1FlexGrid2.Cols["znacka_FA"].Width = 170;
                    this.c1FlexGrid2.Cols["znacka_ZP"].Caption = "ZP";
                    this.c1FlexGrid2.Cols["znacka_p"].Width = 170;
                    this.c1FlexGrid2.Cols["mesic"].Width = 68;
                    this.c1FlexGrid2.Cols["rok"].Width = 68;

                    // In joint mode the ZP grid hides its link columns and greys out the checkbox
                    // of rows with DBNull vyber, just as the invoice grid does;
                    // c1FlexGrid2_BeforeEdit also makes this grid read-only in this mode.
                    if (ExportSeSpolecnymyFA)
                    {
                        this.c1FlexGrid2.Cols["k_zp_sdruzeni"].Visible = false;
                        this.c1FlexGrid2.Cols["zp_sdruzeni"].Visible = false;
                        this.c1FlexGrid2.Cols["trid"].Visible = false;

                        for (int i = 1; i < this.c1FlexGrid2.Rows.Count; i++)
                        {
                            if (dv[i - 1]["vyber"] == DBNull.Value)
                            {
                                C1.Win.C1FlexGrid.CellStyle s = this.c1FlexGrid2.Styles.Add("My");
                                
                                s.DefinedElements = StyleElementFlags.AllStyles;
                                s.Display = DisplayEnum.None;
                                s.DataType = System.Type.GetType("String");
                                s.Format = "";
                                s.ComboList = "";
                                s.BackColor = Color.LightGray;
                                s.ForeColor = Color.LightGray;

                                s.ImageMap = null;
                                this.c1FlexGrid2.SetCellStyle(i, this.c1FlexGrid2.Cols["vyber"].Index, s);
                            }
                        }
                        this.c1FlexGrid2.Cols["k_zp_sdruzeni"].Visible = false;
                        this.c1FlexGrid2.Cols["zp_sdruzeni"].Visible = false;
                    }
                }
                finally
                { 
                  // The cursor is reset even when loading throws; the exception itself still
                  // leaves the handler.
                  this.Cursor = Cursors.Default;
                }
            }
            // On page 2 the report is rebuilt from vysledok and detail, and Finish is relabelled
            // so that wizardControl1_FinishClick only closes the form.
            if (wizardControl1.SelectedIndex == 2)
            {
                VytvorReport();
                wizardControl1.FinishButton.Text =StringResource.GetString("strZavrit1");
            }
        }

        /// <summary>
        /// The save dialog opens as soon as the wizard loads, so the path is usually chosen first;
        /// if the user cancels, the path stays empty and Finish refuses to export.
        /// </summary>
        private void wizardControl1_Load(object sender, System.EventArgs e)
        {
            button1_Click(null, null );                
        }

        /// <summary>
        /// Same dialog as the other path pickers; on OK both path boxes get the chosen file name.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            saveXml = new SaveFileDialog();
            saveXml.InitialDirectory = "s://";
            saveXml.Filter = "xml files (*.xml)|*.xml";
            saveXml.FilterIndex = 1;
            saveXml.RestoreDirectory = true;

            if (saveXml.ShowDialog() == DialogResult.OK)
            {
                tBNazevSouboru.Text = saveXml.FileName;
                ucAutoLookSoubor.AspeTextBox.Text = saveXml.FileName;
            }
        }

        /// <summary>
        /// From page 2 this only closes the form. Elsewhere it needs a path in ucAutoLookSoubor,
        /// runs Export, and closes the form after success and after failure alike.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            if (wizardControl1.SelectedIndex == 2)
            {
                this.Close();
            }
            else
            {
                // An empty path shows a message and keeps the form open, so the user can pick a
                // file and press Finish again.
                if (ucAutoLookSoubor.AspeTextBox.Text.Equals(string.Empty))
                {
                    MessageBox.Show(StringResource.GetString("strNeniZadanaCestaExportu"),
                                         StringResource.GetString("strASPE"));
                    return;
                }
                
                // Only success adds a message here. For transforms other than HELIOS,
                // TransformujSoubor has already shown its own result box, so a successful export
                // shows two messages.
                if (Export())
                {
                    MessageBox.Show(StringResource.GetString("strExportProbehlUspesne"),
                                         StringResource.GetString("strASPE"));
                    this.Close();
                }
                else
                {
                    this.Close();
                }
            }
                      
        }

        #region copyFileToHDaVrat

        /// <summary>
        /// Polling loop meant for a worker thread: it pushes processStep and processStatus to the
        /// callback until hotovo is set or the user aborts. Aborting sets hotovo, which ends the
        /// loop, and End runs in the finally block.
        /// </summary>
        private void Progress_ImportFa_WS(object status)
        {
            IProgressCallback callback = status as IProgressCallback;
            try
            {
                callback.Begin(0, 100);

                while (true)
                {
                    callback.StepTo(this.processStep);
                    if (!callback.IsAborting)
                        callback.SetText(this.processStatus);
                    if (callback.IsAborting)
                        this.hotovo = true;

                    if (this.hotovo)
                        break;
                }
            }
            finally
            {
                if (callback != null)
                    callback.End();
            }
        }

        #endregion

        /// <summary>
        /// Starts from the strImportLog template filled with vysledok, then appends one block per
        /// detail entry. The entry {"7", "10:00", "error", "2", "text"} adds the translated level
        /// for error, then id='7', čas='10:00', level='2' and the text on its own indented line;
        /// with detail null only the header is shown.
        /// </summary>
        private void VytvorReport()
        {
            string src = string.Format(StringResource.GetString("strImportLog"), this.vysledok);
            if (this.detail != null)
                for (int i = 0; i < this.detail.Count; i++)
                {
                    string[] details = (string[])this.detail[i];
                    src = string.Format("{0}{1}\t id='{2}'\t čas= '{3}'\t level = '{4}': \n\t{5}\n\n", src,
                                            this.spracujInfo(details[2]),
                                            details[0],
                                            details[1],
                                            details[3],
                                            details[4]);
                }
            this.richTextBox1.Text = src;
        }

        /// <summary>
        /// Translates the three known level keys; any other string, for example "debug", is
        /// returned unchanged.
        /// </summary>
        private string spracujInfo(string str)
        {
            string result = "";
            switch (str)
            {
                case "info":
                    result = StringResource.GetString("strInformace");
                    break;
                case "warning":
                    result = StringResource.GetString("strWarning");
                    break;
                case "error":
                    result = StringResource.GetString("strError");
                    break;
                default:
                    result = str;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Makes sure the written XML is zipped, sends it to the server together with the path,
        /// export type and transform, and if the server returns data, unzips its first entry back
        /// over the same file. It returns false on any exception and true otherwise, whatever the
        /// server reported in vystup.
        /// </summary>
        private bool TransformujSoubor(string NazevSouboru)
        {
            string vystup = string.Empty;
            try
            {
                long oldLen=0, newLen;
                byte[] Obsah = null;
                bool bZabaleno = false;
                // FileShare.None opens the file exclusively, so the XML writer in Export has to be
                // closed before this call.
                using (System.IO.FileStream fs = new System.IO.FileStream(NazevSouboru, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    FileInfo fi = new FileInfo(NazevSouboru);
                    // An existing zip is read as it is; plain XML is packed into an archive entry
                    // named tmpXML.xml first. bZabaleno is set on both paths, so it is the Obsah
                    // check below that matters.
                    if (this.TestZip(fs))
                    {
                        Obsah = new byte[fi.Length];
                        fs.Seek(0, SeekOrigin.Begin);
                        fs.Read(Obsah, 0, Obsah.Length);
                        fs.Close();
                        bZabaleno = true;
                    }
                    else
                    {
                        using (System.IO.MemoryStream ms = this.zazipuj(fs, "tmpXML"))
                        {
                            Obsah = new byte[ms.Length];
                            ms.Seek(0, SeekOrigin.Begin);
                            ms.Read(Obsah, 0, Obsah.Length);
                            fs.Close();
                            ms.Close();
                            bZabaleno = true;
                        }
                    }
                }
                vystup = string.Empty;
                if (bZabaleno && Obsah != null)
                {
                    byte[] upraveneData = varianta.ExportVratZabalenaData(Obsah, this.ucAutoLookSoubor.AspeTextBox.Text, AspeSdilene.Enums.TypExportu.FAKTURY, this.transformace, out vystup);

                    // A null or empty reply leaves the locally written file in place; otherwise
                    // the file is deleted, recreated and filled from the first entry of the
                    // returned archive.
                    if (upraveneData != null && upraveneData.Length > 0)
                    {
                        System.IO.File.Delete(NazevSouboru);

                        System.IO.MemoryStream ms = new System.IO.MemoryStream(upraveneData);
                        System.IO.FileStream fis = System.IO.File.Create(NazevSouboru);
                        this.odzipuj(ms, fis);
                        fis.Close();
                        ms.Close();
                    }
                }
                // HELIOS gets no message from here. Other transforms show success when the
                // server's check text is empty, and otherwise show that text under the error
                // heading.
                if (transformace != AspeSdilene.Enums.Transformace.HELIOS)
                {
                    string vstup;
                    if (string.IsNullOrEmpty(vystup))
                    {
                        vstup = Environment.NewLine + StringResource.GetString("strExportKontrolaOK");
                        MessageBox.Show(StringResource.GetString("strExportProbehlUspesne") +  vstup, StringResource.GetString("strASPE"));
                    }
                    else
                    {
                        vstup = Environment.NewLine + Environment.NewLine + vystup;
                        MessageBox.Show(StringResource.GetString("strExportKontrolaErr") + vstup, StringResource.GetString("strASPE"));
                    }
                
                }
                
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Packs the whole source stream, read from position 0 in 2048-byte chunks, into a single
        /// zip entry at compression level 5. A null or empty name gives the entry file1.xml, and
        /// "tmpXML" gives tmpXML.xml.
        /// </summary>
        private System.IO.MemoryStream zazipuj(System.IO.Stream ms1, string nazev)
        {
            string filename = "file1.xml";
            if (nazev != null && nazev != "")
            {
                filename = nazev + ".xml";
            }
            int size = 2048;
            byte[] data = new byte[size];

            ms1.Seek(0, SeekOrigin.Begin);

            System.IO.MemoryStream s_write = new System.IO.MemoryStream();
            ICSharpCode.SharpZipLib.Zip.ZipOutputStream s = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(s_write);
            ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(filename);
            s.PutNextEntry(entry);
            s.SetLevel(5);

            while (true)
            {
                size = ms1.Read(data, 0, data.Length);
                if (size > 0)
                {
                    s.Write(data, 0, size);
                }
                else
                {
                    break;
                }
            }
            // Finish writes the archive's central directory without closing the underlying memory
            // stream, so it can still be returned; its position is left at the end, which is why
            // callers seek back to 0.
            s.Finish();
            return s_write;
        }

        /// <summary>
        /// Checks the first five bytes for the zip local-header signature "PK" 3 4 followed by a
        /// fifth byte of 20. Files shorter than five bytes give false, and both seeks put the
        /// stream back at its start for the caller.
        /// </summary>
        private bool TestZip(FileStream fs)
        {
            bool ok = false;
            byte[] data = new byte[5];

            fs.Seek(0, SeekOrigin.Begin);

            if (5 == fs.Read(data, 0, 5))
                if (data[0] == 'P' && data[1] == 'K' && data[2] == 3 && data[3] == 4 && data[4] == 20)
                {
                    ok = true;
                }
            fs.Seek(0, SeekOrigin.Begin);
            return ok;
        }

        /// <summary>
        /// Copies only the first entry of the zip in ms1 into ms2, in 2048-byte chunks; later
        /// entries are ignored, and the method returns true whenever it does not throw.
        /// </summary>
        private bool odzipuj(System.IO.Stream ms1, System.IO.Stream ms2)
        {
            ms1.Seek(0, SeekOrigin.Begin);

            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(ms1))
            {
                int size = 2048;
                byte[] data = new byte[2048];

                ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry = s.GetNextEntry();



                while (true)
                {
                    size = s.Read(data, 0, data.Length);
                    if (size > 0)
                    {
                        ms2.Write(data, 0, size);
                    }
                    else
                    {
                        break;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Turns the ticked grid rows into code lists, fetches the export data, makes the invoice
        /// and ZP marks unique, writes the XML and passes the file on for transformation. It
        /// returns false when nothing is selected or the transformation fails.
        /// </summary>
        private bool Export()
        {
            bool bZapsano = true;

            int i;

            ArrayList vybFakt = new ArrayList(c1FlexGrid1.Rows.Count);
            ArrayList vybFakt_s = new ArrayList(c1FlexGrid1.Rows.Count);         

            
            // Joint mode collects ticked joint invoices (fa_sdruzeni 1) into vybFakt_s and their
            // member rows (fa_sdruzeni 0) into vybFakt. Because Contains only sees joint codes met
            // so far, a member counts only if it comes after its joint row: joint 10 ticked, then
            // member 11 with k_fa_sdruzeni 10, gives vybFakt [11] and vybFakt_s [10].
            for (i = 1; i < c1FlexGrid1.Rows.Count; i++)
            {
                if (ExportSeSpolecnymyFA)
                {
                    if (Convert.ToInt32(this.c1FlexGrid1[i, "fa_sdruzeni"]) == 1
                        && c1FlexGrid1[i, "vyber"] is bool && (bool)c1FlexGrid1[i, "vyber"])
                        vybFakt_s.Add(this.c1FlexGrid1[i, "kod"]);

                    if (Convert.ToInt32(this.c1FlexGrid1[i, "fa_sdruzeni"]) == 0
                        && vybFakt_s.Contains(this.c1FlexGrid1[i, "k_fa_sdruzeni"]))
                    {
                        vybFakt.Add(this.c1FlexGrid1[i, "kod"]);
                    }
                }
                else
                {
                    // Without joint mode, every row with vyber true is exported directly.
                    if (c1FlexGrid1[i, "vyber"] is bool && (bool)c1FlexGrid1[i, "vyber"])
                        vybFakt.Add(this.c1FlexGrid1[i, "kod"]);
                }
            }

          if (vybFakt.Count > 0)
          {
                        // Both lists go to the server; ds then has to contain faktury and
                        // z_zjist_prot, which are read unconditionally below.
                        ds = this.modulRealizace.VratDataProExportF8(varianta, vybFakt, vybFakt_s, true);


                // *************** Přejménování značek faktur, které nejsou unikátní.

                ArrayList znackaFak = new ArrayList();
                ArrayList znackaFak_s = new ArrayList();
                
                // A single counter serves the renaming of both invoice tables, so suffixes keep
                // rising across faktury and faktury_sdruzeni.
                int kod = 0;
                
                // The first row with a mark keeps it, and later duplicates are changed until they
                // no longer match any mark seen so far. Two rows marked FA1 give FA1 and FA10 (the
                // counter was 0). A duplicate mark that is exactly 15 characters long is replaced
                // by F_ plus the counter instead of being extended.
                foreach (DataRow dr in ds.Tables["faktury"].Rows)
                {
                    if (!znackaFak.Contains(dr["znacka"].ToString().Trim()))
                    {
                        znackaFak.Add(dr["znacka"].ToString().Trim());
                    }
                    else
                    {
                        while (znackaFak.Contains(dr["znacka"].ToString().Trim()))
                        {
                            if (dr["znacka"].ToString().Trim().Length == 15)
                            {
                                dr["znacka"] = "F_" + kod.ToString().Trim();
                                kod++;
                            }
                            else
                            {
                                dr["znacka"] = dr["znacka"].ToString().Trim() + kod.ToString().Trim();
                                kod++;
                            }
                        }
                        znackaFak.Add(dr["znacka"].ToString().Trim());
                    }
                }



                // Joint invoices are made unique among themselves with the same rule, using the
                // SF_ prefix for 15-character marks; they are not compared with the marks of
                // ordinary invoices.
                if (ds.Tables.Contains("faktury_sdruzeni"))
                {
                    foreach (DataRow dr in ds.Tables["faktury_sdruzeni"].Rows)
                    {

                        if (!znackaFak_s.Contains(dr["znacka"].ToString().Trim()))
                        {
                            znackaFak_s.Add(dr["znacka"].ToString().Trim());
                        }
                        else
                        {

                            while (znackaFak_s.Contains(dr["znacka"].ToString().Trim()))
                            {
                                if (dr["znacka"].ToString().Trim().Length == 15)
                                {
                                    dr["znacka"] = "SF_" + kod.ToString().Trim();
                                    kod++;
                                }
                                else
                                {
                                    dr["znacka"] = dr["znacka"].ToString().Trim() + kod.ToString().Trim();
                                    kod++;
                                }
                            }
                            znackaFak_s.Add(dr["znacka"].ToString().Trim());
                        }
                    }
                }

                if (ds == null || ds.Tables.Count == 0)
                {
                    MessageBox.Show(StringResource.GetString("strNejsouZPproExport"),
                        StringResource.GetString("strASPE"));  
                }

                //*************** Přejmenování ZP**************
                int kod1 = 0;
                ArrayList ZP = new ArrayList();
                ArrayList ZP_s = new ArrayList();
                // ZP marks only need to be unique within one etapa (k_etapa). The Select still
                // counts the row being checked, so with two rows marked ZP1 in etapa 5, the first
                // finds 2 and becomes ExpZP_1, while the second then finds only itself and keeps
                // ZP1.
                foreach (DataRow dr in ds.Tables["z_zjist_prot"].Rows)
                {
                     if (dr["k_etapa"] is int)
                     {
                         string znacka = dr["znacka"].ToString().Trim();
                        // The loop stops as soon as fewer than two rows carry the candidate mark,
                        // and every rename adds a localized notice, naming the etapa, to the ZP
                        // list.
                        while (ds.Tables["z_zjist_prot"].Select("k_etapa =" + dr["k_etapa"].ToString() + " and znacka = '" + znacka.Replace("'", "''") + "'").Length > 1)
                        {
                            kod1++;
                            znacka = "ExpZP_" + kod1.ToString();
                            string nazevEtapy = string.Empty;
                            try
                            {
                                // The etapa name is looked up among nodes with k_typ_uzlu 12; if
                                // the lookup fails the name stays empty and the rename still goes
                                // ahead.
                                nazevEtapy = ds.Tables["objektova_struktura"].Select("k_typ_uzlu = 12 and kod =" + dr["k_etapa"].ToString().Trim())[0]["znacka"].ToString().Trim();
                            }
                            catch { }
                            ZP.Add(StringResource.GetString("strDuplicitaZnacek") + dr["znacka"].ToString().Trim() + "' pod objektem '" + nazevEtapy + "' bude změněna na '" + znacka + "' \n \n");
                        }

                        dr["znacka"] = znacka;
                     }
                        else
                     {
                         string znacka = dr["znacka"].ToString().Trim();
                     // Rows without an etapa are compared with the other rows that have no etapa,
                     // and they get the ExpVZP_ prefix. Here the etapa lookup expression ends in
                     // "kod =", so it throws and the name in the notice stays empty.
                     while (ds.Tables["z_zjist_prot"].Select("k_etapa is  null and znacka = '" + znacka.Replace("'", "''") + "'").Length > 1)
                     {
                        
                         kod1++;
                         znacka = "ExpVZP_" + kod1.ToString();
                         string nazevEtapy = string.Empty;
                         try
                         {
                             nazevEtapy = ds.Tables["objektova_struktura"].Select("k_typ_uzlu = 12 and kod =" + dr["k_etapa"].ToString().Trim())[0]["znacka"].ToString().Trim();
                         }catch{}
                            ZP.Add(StringResource.GetString("strDuplicitaZnacek") + dr["znacka"].ToString().Trim() + "' pod objektem '" + nazevEtapy + "' bude změněna na '" + znacka + "' \n \n");
                        }

                     dr["znacka"] = znacka;
                        }
                }

                // Joint ZP rows that have an int k_etapa are renamed with the ExpSZP_ prefix,
                // sharing the kod1 counter with the ordinary ZP rows.
                if (ds.Tables.Contains("z_zjist_prot_sdruzeni"))
                {
                    foreach (DataRow dr in ds.Tables["z_zjist_prot_sdruzeni"].Rows)
                    {
                        if (dr["k_etapa"] is int)
                        {
                            string znacka = dr["znacka"].ToString().Trim();
                            while (ds.Tables["z_zjist_prot_sdruzeni"].Select("k_etapa =" + dr["k_etapa"].ToString() + " and znacka = '" + znacka.Replace("'", "''") + "'").Length > 1)
                            {
                                kod1++;
                                znacka = "ExpSZP_" + kod1.ToString();
                                string nazevEtapy = string.Empty;
                                try
                                {
                                    nazevEtapy = ds.Tables["objektova_struktura"].Select("k_typ_uzlu = 12 and kod =" + dr["k_etapa"].ToString().Trim())[0]["znacka"].ToString().Trim();
                                }
                                catch { }
                                ZP_s.Add(StringResource.GetString("strDuplicitaZnacek") + dr["znacka"].ToString().Trim() + "' pod objektem '" + nazevEtapy + "' bude změněna na '" + znacka + "' \n \n");
                            }
                            dr["znacka"] = znacka;
                        }
                    }
                }
                   
                
                if (bZapsano)
                {
                    // The XML is written as UTF-16 with indentation to the trimmed path from
                    // ucAutoLookSoubor. The write order is header, Partneri, Stavba and then the
                    // realisation data.
                    xmlWriter = new XmlTextWriter(this.ucAutoLookSoubor.AspeTextBox.Text.Trim(), System.Text.Encoding.Unicode);
                    xmlWriter.Formatting = System.Xml.Formatting.Indented;
                    if (ExportSeSpolecnymyFA)
                    {
                        // The helper is recreated on every entry to page 1, so setting the joint
                        // flags only in joint mode leaves them at the helper's defaults otherwise.
                        SpolecneFunkce._SeSdruzenymyFA = true;
                        SpolecneFunkce._SeSdruzenymyZP = true;
                    }
                    SpolecneFunkce.ZapisHlavickuXML(xmlWriter, true, true, transformace);

                    // ExportujPartneri writes the partner list inside this Partneri element, so it
                    // must be called between this start and the end that follows.
                    xmlWriter.WriteStartElement("Partneri");
                    ExportujPartneri();
                    xmlWriter.WriteEndElement();

                    SpolecneFunkce.ZapisStavbu(xmlWriter, ds);

                  this.SpolecneFunkce.ExportRealizaci(xmlWriter, ds);


                  // The writer must be closed before TransformujSoubor runs, because that method
                  // opens the same file with FileShare.None.
                  xmlWriter.Flush();
                  xmlWriter.Close();
                  // Storing the path lets btnSaveXML_Click copy the result later.
                  this.file = this.ucAutoLookSoubor.AspeTextBox.Text.Trim();
                  bZapsano = TransformujSoubor(this.file);
                }
                return bZapsano;
            }
            else
            {
                // No invoice was selected, or in joint mode no member row followed a ticked joint
                // invoice, so nothing is exported and Finish closes the form.
                MessageBox.Show(StringResource.GetString("strNejsouFakturyProExport"),
                    StringResource.GetString("strASPE"));  
                bZapsano = false;
            }
            return bZapsano;
        }

        /// <summary>
        /// Writes an Objekty element holding every node with k_typ_uzlu 12 whose k_predch equals
        /// kPredch, and calls itself on each node's k_kod to nest the children. A non-int k_kod
        /// passes -1, which ends that branch with an empty Objekty unless some node has k_predch
        /// -1. It needs an open xmlWriter and a filled ds.
        /// </summary>
        private void zapisObjektovouStrukturu(int kPredch)
        {
            xmlWriter.WriteStartElement("Objekty");

            DataRow[] drs = ds.Tables["objektova_struktura"].Select("k_typ_uzlu = 12 and k_predch = " + kPredch);
            foreach (DataRow dr in drs)
            {
                xmlWriter.WriteStartElement("Objekt");
                xmlWriter.WriteElementString("id_objekt", dr["znacka"] is string ? dr["znacka"].ToString().Trim() : string.Empty);
                xmlWriter.WriteElementString("nazev", dr["nazev"] is string ? dr["nazev"].ToString().Trim() : string.Empty);
                zapisObjektovouStrukturu(dr["k_kod"] is int ? (int)dr["k_kod"] : -1);
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Builds a period table for the exported invoices in dsObdobi. Types 0 and 1 share one
        /// path that derives the periods from each invoice's month and year, and type 2 takes them
        /// from the variant's r_vyr_fak records.
        /// </summary>
        private void VytvorTabulkuObdobi(int typ_obdobi_cerpani)
        {
            DataTable tbV = new DataTable();
            tbV.Columns.Add("id_obdobi", System.Type.GetType("System.Int32"));
            tbV.Columns.Add("od", System.Type.GetType("System.DateTime"));
            tbV.Columns.Add("do", System.Type.GetType("System.DateTime"));
            tbV.Columns.Add("rok", System.Type.GetType("System.String"));
            tbV.Columns.Add("mesic", System.Type.GetType("System.String"));
            tbV.Columns.Add("sazba1", System.Type.GetType("System.Decimal"));
            tbV.Columns.Add("sazba2", System.Type.GetType("System.Decimal"));
            tbV.Columns.Add("sazba3", System.Type.GetType("System.Decimal"));


            dsObdobi.Tables.Add(tbV);


            switch (typ_obdobi_cerpani)
            {
                case 0:

                    // Case 0 has no body, so it falls into this branch. Every invoice is given a
                    // period for its month and year, falling back to termin_cerpani and then to
                    // the current time when the invoice has none. A month of "3" is padded to "03"
                    // and written back to the invoice row.
                    case 1:
                        System.DateTime vytvorFakturu;
                        try
                        {
                            vytvorFakturu = Convert.ToDateTime(varianta.VratVlastnosti("termin_cerpani").Tables[0].Rows[0]["termin_cerpani"]);
                        }
                        catch
                        {
                            vytvorFakturu = System.DateTime.Now;
                        }

                        foreach (DataRow r in ds.Tables["faktury"].Rows)
                        {

                            string mesic;
                            string rok;
                            if (r["mesic"] != DBNull.Value && r["rok"] != DBNull.Value)
                            {
                                mesic = r["mesic"].ToString().Trim();
                                if (mesic.Length < 2)
                                {
                                    mesic = "0" + mesic;
                                    r["mesic"] = mesic;
                                }
                                
                                rok = r["rok"].ToString().Trim();
                            }
                            else
                            {
                                mesic = vytvorFakturu.Month.ToString().Trim();
                                if (mesic.Length < 2)
                                {
                                    mesic = "0" + mesic;
                                    r["mesic"] = mesic;
                                }
                                rok = vytvorFakturu.Year.ToString().Trim();
                            }

                           // The first invoice for a new month and year creates period 1 (row
                           // count + 1), and later invoices with the same pair reuse that id in
                           // k_vyr_fak.
                           DataRow[] obdobi =  dsObdobi.Tables[0].Select("mesic = '" + mesic + "' and rok = '" + rok + "'");
                           if (obdobi.Length == 0)
                           {
                               DataRow nr = dsObdobi.Tables[0].NewRow();
                               nr["id_obdobi"] = dsObdobi.Tables[0].Rows.Count + 1;
                               nr["mesic"] = mesic;
                               nr["rok"] = rok;
                               dsObdobi.Tables[0].Rows.Add(nr);
                               r["k_vyr_fak"] = nr["id_obdobi"];

                           }
                           else
                               r["k_vyr_fak"] = obdobi[0]["id_obdobi"];
                        }
                        break;

                    case 2:

                           // Only r_vyr_fak records that some exported invoice points to become
                           // periods; month and year come from the record's do date, and the month
                           // is padded to two digits.
                           DataSet dssr = varianta.ProvedPrikazVracejiciData("select * from r_vyr_fak where k_varianta = " + varianta.KodVety);
                        
                        foreach (DataRow r in dssr.Tables[0].Rows)
                        {
                          if(ds.Tables["faktury"].Select("k_vyr_fak=" + r["kod"]).Length > 0)
                          {
                                 DataRow nr = dsObdobi.Tables[0].NewRow();
                                 nr["id_obdobi"] = r["kod"];
                                 nr["od"] = this.SpolecneFunkce.kDateTime(r["od"]);
                                 nr["do"] = this.SpolecneFunkce.kDateTime(r["do"]);
                                 int mesic = Convert.ToDateTime(r["do"]).Month;
                                 if (mesic < 10)
                                     nr["mesic"] = "0" + mesic.ToString().Trim();
                                 else
                                     nr["mesic"] = mesic.ToString();
                                 nr["rok"] = Convert.ToDateTime(r["do"]).Year;
                                 dsObdobi.Tables[0].Rows.Add(nr);
                             }
                        }

                            // Invoices without k_vyr_fak get one extra period with a null id,
                            // running from dat_uzaverky to termin_cerpani; if either date fails to
                            // convert, both are set to the current time.
                            if(ds.Tables["faktury"].Select("k_vyr_fak is null").Length > 0)
                            {
                                dssr = varianta.VratVlastnosti("dat_uzaverky", "termin_cerpani");
                                foreach (DataRow r in dssr.Tables[0].Rows)
                                {
                                    System.DateTime dat_uz;
                                    System.DateTime ter_cer;
                                    try
                                    {
                                        dat_uz = Convert.ToDateTime(r["dat_uzaverky"]);
                                        ter_cer = Convert.ToDateTime(r["termin_cerpani"]);
                                    }
                                    catch
                                    {
                                        dat_uz = System.DateTime.Now;
                                        ter_cer = System.DateTime.Now;
                                    }
                                    DataRow nr = dsObdobi.Tables[0].NewRow();
                                    nr["id_obdobi"] = DBNull.Value;
                                    nr["od"] = dat_uz;
                                   nr["do"] = ter_cer;
                                    int mesic = Convert.ToDateTime(ter_cer).Month;
                                    if (mesic < 10)
                                        nr["mesic"] = "0" + mesic.ToString().Trim();
                                    else 
                                        nr["mesic"] = mesic.ToString();
                                    nr["rok"] = Convert.ToDateTime(ter_cer).Year;
                                    dsObdobi.Tables[0].Rows.Add(nr);

                                }
                            }

                           
                            break;
            }
        }

        /// <summary>
        /// Gathers every partner referenced by the export data into one table and writes it through
        /// the helper. Duplicates are skipped by the trimmed znacka joined to the trimmed nazev, so
        /// partner "P1" named "Alfa" is imported only once under the key P1Alfa.
        /// </summary>
        private void ExportujPartneri()
        {
            ArrayList idPartneri = new ArrayList();
            
            // This local ds holds the partner list and shadows the export data field, which is why
            // the export tables are reached through this.ds below.
            DataSet ds = SpolecneFunkce.VratPartneri(varianta);
            
            // Clone copies only the schema, so tbPartnerFinal starts empty and receives rows
            // through ImportRow.
            DataTable tbPartnerFinal = ds.Tables[0].Clone();

            foreach (DataRow drFak in this.ds.Tables["faktury"].Rows)
            {
                if (!(drFak["k_investor"] is DBNull) )
                {
                   string idInvest = string.Empty;

                    // Select(...)[0] needs every referenced kod to exist in the partner list; a
                    // missing one throws an IndexOutOfRangeException out of Export.
                    DataRow idRadekInvest = ds.Tables[0].Select("kod = " + drFak["k_investor"].ToString().Trim())[0];
                    idInvest = idRadekInvest["znacka"].ToString().Trim() + idRadekInvest["nazev"].ToString().Trim();

                    if (!idPartneri.Contains(idInvest))
                    {
                        tbPartnerFinal.ImportRow(idRadekInvest);
                        idPartneri.Add(idInvest);
                    }
                }

                if (!(drFak["k_dodavatel"] is DBNull))
                {
                    string idZhotovitel = string.Empty;
                    DataRow idRadekZhotovitel = ds.Tables[0].Select("kod = " + drFak["k_dodavatel"].ToString().Trim())[0];
                    idZhotovitel = idRadekZhotovitel["znacka"].ToString().Trim() + idRadekZhotovitel["nazev"].ToString().Trim();

                    if (!idPartneri.Contains(idZhotovitel))
                    {
                        tbPartnerFinal.ImportRow(idRadekZhotovitel);
                         idPartneri.Add(idZhotovitel);
                    }
                }
            }

            if (this.ds.Tables.Contains("dodavatele"))
            {
                foreach (DataRow dr in this.ds.Tables["dodavatele"].Rows)
                {
                    // From the dodavatele table only rows with typ_dodavatele 3 add a partner.
                    if (Convert.ToInt32(dr["typ_dodavatele"]) == 3)
                    {
                        if (!(dr["k_dodavatel"] is DBNull))
                        {
                            string idZhotovitel = string.Empty;
                            DataRow idRadekZhotovitel = ds.Tables[0].Select("kod = " + dr["k_dodavatel"].ToString().Trim())[0];
                            idZhotovitel = idRadekZhotovitel["znacka"].ToString().Trim() + idRadekZhotovitel["nazev"].ToString().Trim();

                            if (!idPartneri.Contains(idZhotovitel))
                            {
                                tbPartnerFinal.ImportRow(idRadekZhotovitel);
                                idPartneri.Add(idZhotovitel);
                            }
                        }
                    }
                }
            }

            if (this.ds.Tables.Contains("RozpFakturacePolozek"))
            {
                foreach (DataRow dr in this.ds.Tables["RozpFakturacePolozek"].Rows)
                {
                    if (!(dr["kod_partnera"] is DBNull))
                    {
                        string idZhotovitel = string.Empty;
                        DataRow idRadekZhotovitel = ds.Tables[0].Select("kod = " + dr["kod_partnera"].ToString().Trim())[0];
                        idZhotovitel = idRadekZhotovitel["znacka"].ToString().Trim() + idRadekZhotovitel["nazev"].ToString().Trim();

                        if (!idPartneri.Contains(idZhotovitel))
                        {
                            tbPartnerFinal.ImportRow(idRadekZhotovitel);
                            idPartneri.Add(idZhotovitel);
                        }
                    }
                }
            }

            // Each ZP row can add up to three partners: its contractor, its investor and its
            // k_ing_st partner.
            foreach (DataRow dr in this.ds.Tables["z_zjist_prot"].Rows)
            {
                if (!(dr["k_dodavatel"] is DBNull))
                {
                    string idZhotovitel = string.Empty;
                    
                    DataRow idRadekZhotovitel = ds.Tables[0].Select("kod = " + dr["k_dodavatel"].ToString().Trim())[0];
                    idZhotovitel = idRadekZhotovitel["znacka"].ToString().Trim() + idRadekZhotovitel["nazev"].ToString().Trim();

                    if (!idPartneri.Contains(idZhotovitel))
                    {
                        tbPartnerFinal.ImportRow(idRadekZhotovitel);
                        idPartneri.Add(idZhotovitel);
                    }
                }

                if (!(dr["k_investor"] is DBNull))
                {
                    string idZhotovitel = string.Empty;
                    DataRow idRadekZhotovitel = ds.Tables[0].Select("kod = " + dr["k_investor"].ToString().Trim())[0];
                    idZhotovitel = idRadekZhotovitel["znacka"].ToString().Trim() + idRadekZhotovitel["nazev"].ToString().Trim();

                    if (!idPartneri.Contains(idZhotovitel))
                    {
                        tbPartnerFinal.ImportRow(idRadekZhotovitel);
                        idPartneri.Add(idZhotovitel);
                    }
                }




                if (!(dr["k_ing_st"] is DBNull))
                {
                    string idZhotovitel = string.Empty;
                    DataRow idRadekZhotovitel = ds.Tables[0].Select("kod = " + dr["k_ing_st"].ToString().Trim())[0];
                    idZhotovitel = idRadekZhotovitel["znacka"].ToString().Trim() + idRadekZhotovitel["nazev"].ToString().Trim();

                    if (!idPartneri.Contains(idZhotovitel))
                    {
                        tbPartnerFinal.ImportRow(idRadekZhotovitel);
                        idPartneri.Add(idZhotovitel);
                    }
                }
            }



            // For any joint variant, all members listed in r_zakazky_clenove_sdruzeni are added
            // whether or not they appear elsewhere in the data.
            if (this.typSdruzeni > 0)
            {
                foreach (DataRow dr in this.ds.Tables["r_zakazky_clenove_sdruzeni"].Rows)
                {
                    string idZhotovitel = string.Empty;
                    DataRow idRadekZhotovitel = ds.Tables[0].Select("kod=" + dr["kod"])[0];
                    idZhotovitel = idRadekZhotovitel["znacka"].ToString().Trim() + idRadekZhotovitel["nazev"].ToString().Trim();

                    if (!idPartneri.Contains(idZhotovitel))
                    {
                        tbPartnerFinal.ImportRow(idRadekZhotovitel);
                        idPartneri.Add(idZhotovitel);
                    }
                }
            }

            SpolecneFunkce.ZapisPartneri(xmlWriter, tbPartnerFinal);  
        }

        /// <summary>
        /// Writes one Polozka_fa element per item whose k_faktura matches the invoice's kod, with
        /// the amounts formatted by kDecimal. The objekty path is written only for items that have
        /// an etapa, while Subdodavky_fa is written for every item, even when empty.
        /// </summary>
        private void ZapisPolozkyFaktury(DataRow Row_fa)
        {
            DataRow[] rowPol = this.ds.Tables["polozky"].Select("k_faktura = " + Row_fa["kod"]);
            foreach (DataRow r in rowPol)
            {
                xmlWriter.WriteStartElement("Polozka_fa");
                xmlWriter.WriteElementString("id_psr", r["id_psr"].ToString().Trim());
                xmlWriter.WriteElementString("typ_polozky_fa", r["typ_polozky_fa"].ToString().Trim());
                xmlWriter.WriteElementString("cerpano_zaklad1", this.SpolecneFunkce.kDecimal(r["cerpano_zaklad1"]));
                xmlWriter.WriteElementString("cerpano_zaklad2", this.SpolecneFunkce.kDecimal(r["cerpano_zaklad2"]));
                xmlWriter.WriteElementString("cerpano_zaklad3", this.SpolecneFunkce.kDecimal(r["cerpano_zaklad3"]));
                xmlWriter.WriteElementString("cerpano_valor1", this.SpolecneFunkce.kDecimal(r["cerpano_valor1"]));
                xmlWriter.WriteElementString("cerpano_valor2", this.SpolecneFunkce.kDecimal(r["cerpano_valor2"]));
                xmlWriter.WriteElementString("cerpano_valor3", this.SpolecneFunkce.kDecimal(r["cerpano_valor3"]));

                xmlWriter.WriteElementString("valorizace_p", this.SpolecneFunkce.kDecimal(r["valorizace_p"]));
                xmlWriter.WriteElementString("valorizace", this.SpolecneFunkce.kDecimal(r["valorizace"]));
                xmlWriter.WriteElementString("sleva_p", this.SpolecneFunkce.kDecimal(r["sleva_p"]));
                xmlWriter.WriteElementString("sleva", this.SpolecneFunkce.kDecimal(r["sleva"]));
                xmlWriter.WriteElementString("zaklad1", this.SpolecneFunkce.kDecimal(r["zaklad1"]));
                xmlWriter.WriteElementString("zaklad2", this.SpolecneFunkce.kDecimal(r["zaklad2"]));
                xmlWriter.WriteElementString("zaklad3", this.SpolecneFunkce.kDecimal(r["zaklad3"]));
                xmlWriter.WriteElementString("dph1", this.SpolecneFunkce.kDecimal(r["dph1"]));
                xmlWriter.WriteElementString("dph2", this.SpolecneFunkce.kDecimal(r["dph2"]));
                xmlWriter.WriteElementString("dph3", this.SpolecneFunkce.kDecimal(r["dph3"]));

                xmlWriter.WriteElementString("pozastavka_p", this.SpolecneFunkce.kDecimal(r["pozastavka_p"]));
                xmlWriter.WriteElementString("pozastavka", this.SpolecneFunkce.kDecimal(r["pozastavka"]));
                xmlWriter.WriteElementString("zadrzne_p", this.SpolecneFunkce.kDecimal(r["zadrzne_p"]));
                xmlWriter.WriteElementString("zadrzne", this.SpolecneFunkce.kDecimal(r["zadrzne"]));
                xmlWriter.WriteElementString("celkem", this.SpolecneFunkce.kDecimal(r["celkem"]));

                xmlWriter.WriteElementString("subd_int", this.SpolecneFunkce.kDecimal(r["subd_int"]));
                xmlWriter.WriteElementString("subd_ext", this.SpolecneFunkce.kDecimal(r["subd_ext"]));
                if (r["k_etapa"] != DBNull.Value)
                {
                    xmlWriter.WriteStartElement("objekty");
                    ZapisObjekt(r);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteStartElement("Subdodavky_fa");
                ZapisSubdodavku(r);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Climbs from the item's etapa towards the variant's tree root, pushing each mark, and
        /// then nests them outermost first. For E3 under E2 under E1, where E1's k_predch is
        /// KodRStrom, it pushes E3 and E2, stops at E1, pushes E1, and writes E1 &gt; E2 &gt; E3.
        /// </summary>
        private void ZapisObjekt(DataRow RowPOl)
        {
            DataRow RowObjekt = this.ds.Tables["objektova_struktura"].Select("k_typ_uzlu = 12 and kod =" + RowPOl["k_etapa"])[0];

            // k_predch is unboxed directly to int, so it must hold an int; the climb looks up the
            // parent through k_kod and also stops at the first node whose type is not 12.
            while (RowObjekt["k_typ_uzlu"].ToString().Trim() == "12" && (int)RowObjekt["k_predch"] != this.varianta.KodRStrom)
            {
                this.myST.Push(RowObjekt["znacka"].ToString().Trim());
                RowObjekt = this.ds.Tables["objektova_struktura"].Select("k_kod = " + RowObjekt["k_predch"])[0];
            }
            this.myST.Push(RowObjekt["znacka"].ToString().Trim());
            ZapisXMLObjekt();
        }

        /// <summary>
        /// Each call pops one mark, opens an objekt element and calls itself, so the inner call
        /// empties the stack and each mark ends up nested inside the one popped before it; the
        /// while loop then finds the stack empty and ends.
        /// </summary>
        private void ZapisXMLObjekt()
        {
            while (this.myST.Count > 0)
            {
                xmlWriter.WriteStartElement("objekt");
                xmlWriter.WriteElementString("id_objekt", this.myST.Pop().ToString().Trim());
                ZapisXMLObjekt();
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes each instalment of the invoice (Splatky rows matching its kod) with its name,
        /// date and price, and nests the RozpisPSR item split for that instalment.
        /// </summary>
        private void ZapisRospisSR(DataRow Row_fa)
        {
            DataRow[] rowSPLATKY = this.ds.Tables["Splatky"].Select("k_faktura = " + Row_fa["kod"]);

            foreach (DataRow r in rowSPLATKY)
            {
                xmlWriter.WriteStartElement("SplatkaFaktury");
                xmlWriter.WriteElementString("nazev", r["nazev"].ToString().Trim());
                xmlWriter.WriteElementString("datum", this.SpolecneFunkce.kDateTime(r["datum"]));
                xmlWriter.WriteElementString("cena", this.SpolecneFunkce.kDecimal(r["cena"]));
                xmlWriter.WriteStartElement("RozpisPSR");
                ZapisRospisPSR(r);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// The parameter holds an instalment row, not an invoice: the item split is selected by
        /// k_splatka against its kod.
        /// </summary>
        private void ZapisRospisPSR(DataRow Row_fa)
        {
            DataRow[] rowPSR = this.ds.Tables["RozpFakturacePolozek"].Select("k_splatka = " + Row_fa["kod"]);

            foreach (DataRow r in rowPSR)
            {
                xmlWriter.WriteStartElement("PSRFaktura");
                xmlWriter.WriteElementString("id_psr_investor", r["ID_psr"].ToString().Trim());
                xmlWriter.WriteElementString("id_partner", r["ID_partner"].ToString().Trim());
                xmlWriter.WriteElementString("cena", this.SpolecneFunkce.kDecimal(r["cena"]));
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Lists the suppliers of one invoice item, selected by k_faktura_polozka, with their pkv
        /// id, supplier and price.
        /// </summary>
        private void ZapisSubdodavku(DataRow RowPOL)
        {
            DataRow[] drSub = this.ds.Tables["dodavatele"].Select("k_faktura_polozka = " + RowPOL["kod"]);

           

            foreach (DataRow dr in drSub)
            {
                
                xmlWriter.WriteStartElement("Subdodavka_fa");
                xmlWriter.WriteElementString("id_pkv", dr["id_pkv"].ToString().Trim());
                xmlWriter.WriteElementString("id_dodavatel", dr["subdodavatel"].ToString().Trim());
                xmlWriter.WriteElementString("cena", this.SpolecneFunkce.kDecimal(dr["cena"]));
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes the ZBV wrapper even when the invoice has no category rows, so consumers get an
        /// empty ZBV element rather than none.
        /// </summary>
        private void ZapisKategoriiZBV(DataRow Row_fa)
        {
            DataRow[] drs = this.ds.Tables["KategorieZBV"].Select("k_faktura = " + Row_fa["kod"]);

            xmlWriter.WriteStartElement("ZBV");
            foreach (DataRow dr in drs)
            {
                xmlWriter.WriteStartElement("ZBV_kategorie");
                xmlWriter.WriteElementString("kategorie", dr["kategorie"].ToString().Trim());
                xmlWriter.WriteElementString("cena", this.SpolecneFunkce.kDecimal(dr["cena"]));
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Closing the form leads to Dispose, which removes the HELIOS temp files.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            this.Close();                       
        }

        /// <summary>
        /// Joint mode changes only the joint invoices (FA_sdruzeni 1; the DataRow lookup ignores
        /// case when no exact column match exists), so member rows keep DBNull and their hidden
        /// checkbox. Callers run NastaveniZP afterwards to refresh the ZP grid.
        /// </summary>
        private void setSelection(bool state)
        {
            foreach (DataRow r in tbF.Rows)
                
                if (ExportSeSpolecnymyFA)
                {
                    if (System.Convert.ToInt32(r["FA_sdruzeni"]) == 1)
                        r["vyber"] = state;
                }
                else
                { 
                    r["vyber"] = state;
                }
        }

        /// <summary>
        /// Ticks invoices whose month and year fall between the two dates, both ends included; days
        /// are ignored. From March to May of the same year ticks months 3, 4 and 5 but not 6. If
        /// the start is later than the end, nothing is ticked.
        /// </summary>
        private void setSelectionByInterval(DateTime from, DateTime to)
        {
            bool date;
            int rokF;
            int mesicF;

            int mesicFromComp = from.Month;
            int rokFromComp = from.Year;
            int mesicToComp = to.Month;
            int rokToComp = to.Year;

            foreach (DataRow r in tbF.Rows)
            {
                // Every row is overwritten. Rows with a missing or non-numeric month or year end
                // up false, and in joint mode so do member rows, which the check skips.
                date = false;
                if (ExportSeSpolecnymyFA)
                {
                    if (System.Convert.ToInt32(r["fa_sdruzeni"]) == 1)
                        if (r["mesic"] != DBNull.Value && r["rok"] != DBNull.Value)
                        {
                            try
                            {
                                mesicF = Convert.ToInt32(r["mesic"].ToString());
                                rokF = Convert.ToInt32(r["rok"].ToString());
                                date = ((rokF > rokFromComp) || (rokF == rokFromComp && mesicF >= mesicFromComp))
                                && ((rokF < rokToComp) || (rokF == rokToComp && mesicF <= mesicToComp));
                            }
                            catch
                            {

                            }
                        }
                }
                else
                {
                    if (r["mesic"] != DBNull.Value && r["rok"] != DBNull.Value)
                    {
                        try
                        {
                            mesicF = Convert.ToInt32(r["mesic"].ToString());
                            rokF = Convert.ToInt32(r["rok"].ToString());
                            date = ((rokF > rokFromComp) || (rokF == rokFromComp && mesicF >= mesicFromComp))
                            && ((rokF < rokToComp) || (rokF == rokToComp && mesicF <= mesicToComp));
                        }
                        catch
                        {

                        }
                    }  
                }
                
                r["vyber"] = date;
            }

            // The ZP grid is refiltered so that it shows the rows of the new selection.
            NastaveniZP();
        }

        /// <summary>
        /// Clearing cbInterval first stops later date changes from overwriting the manual choice;
        /// unchecking only disables the calendar and selects nothing.
        /// </summary>
        private void buttonAll_Click(object sender, EventArgs e)
        {
            if (cbInterval.Checked)
                cbInterval.Checked = false;
            setSelection(true);
            NastaveniZP();
        }

        private void buttonNothing_Click(object sender, EventArgs e)
        {
            if (cbInterval.Checked)
                cbInterval.Checked = false;
            setSelection(false);
            NastaveniZP();
        }

        /// <summary>
        /// Inverts vyber; a value that is not bool, such as DBNull, becomes true. In joint mode
        /// only the joint rows are inverted.
        /// </summary>
        private void buttonRevers_Click(object sender, EventArgs e)
        {
            if (cbInterval.Checked)
                cbInterval.Checked = false;

            foreach (DataRow r in tbF.Rows)
                if (ExportSeSpolecnymyFA)
                {
                    if (System.Convert.ToInt32(r["fa_sdruzeni"]) == 1)
                        r["vyber"] = r["vyber"] is bool ? !(bool)r["vyber"] : true;
                }
                else
                { 
                    r["vyber"] = r["vyber"] is bool ? !(bool)r["vyber"] : true;
            }

            NastaveniZP();
        }

        /// <summary>
        /// The calendar is usable only while the box is checked, and checking it applies the
        /// current interval at once.
        /// </summary>
        private void cbInterval_CheckedChanged(object sender, EventArgs e)
        {
            doubleCalendarPanel1.Enabled = cbInterval.Checked;
            if (cbInterval.Checked)
                setSelectionByInterval((DateTime)doubleCalendarPanel1.dateTimeOd.Value, (DateTime)doubleCalendarPanel1.dateTimeDo.Value);
        }

        /// <summary>
        /// Creates a folder named after a new temp file, for example %TEMP%\tmp5A.tmp gives
        /// %TEMP%\tmp5A\, and returns its path with a trailing backslash. If the folder already
        /// exists it shows a message but still returns the path, and on an exception it returns an
        /// empty string.
        /// </summary>
        private string VytvorTempFolder()
        {
            //temp file
            this._temp_file = System.IO.Path.GetTempFileName();
            //folder
            string nazev = System.IO.Path.GetFileNameWithoutExtension(this._temp_file);
            string adrTmpFile = System.IO.Path.GetTempPath() + nazev + @"\";
           
            

            try
            {
                if (System.IO.Directory.Exists(adrTmpFile))
                {                    
                    MessageBox.Show(StringResource.GetString("STR_SouborSeStejnymJmenemUzVDocAdrExistuje"),
                                        StringResource.GetString("STR_KopirovaniDocasnychSouboru"));                    
                }
                else
                {
                    System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(adrTmpFile);
                }                
            }
            catch (Exception)
            {
                adrTmpFile = string.Empty;
            }
            finally { }
            

            return adrTmpFile;
        }

        /// <summary>
        /// Copies the exported file to a location the user picks, overwriting any file there.
        /// Before any export the path is null, File.Copy throws, and the error text is shown.
        /// </summary>
        private void btnSaveXML_Click(object sender, EventArgs e)
        {
            saveXml = new System.Windows.Forms.SaveFileDialog();
            saveXml.InitialDirectory = "s://";
            saveXml.Filter = "xml files (*.xml)|*.xml";
            saveXml.FilterIndex = 1;
            saveXml.RestoreDirectory = true;

            if (saveXml.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                bool hotovo = true;
                try
                {
                    System.IO.File.Copy(this.file, saveXml.FileName, true);
                }
                catch (Exception ex)
                {
                    hotovo = false;
                    MessageBox.Show(string.Format("{0}: \n\n{1}", StringResource.GetString("strFileSavingError"), ex.Message),
                                        StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);


                }
                if (hotovo)
                    MessageBox.Show(StringResource.GetString("strFileSavingOK"),
                        StringResource.GetString("strInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }

        private void c1FlexGrid1_AfterRowColChange(object sender, RangeEventArgs e)
        {
           
          
        }
        /// <summary>
        /// The empty caption identifies the vyber column. In joint mode a refresh also needs the
        /// cell to have no custom style, so only joint rows count; other edits there set the Cancel
        /// flag. Without joint mode any vyber edit refreshes.
        /// </summary>
        private void c1FlexGrid1_AfterEdit(object sender, RowColEventArgs e)
        {
            if (this.ExportSeSpolecnymyFA)
            {
                if (this.c1FlexGrid1.Cols[e.Col].Caption == "" && this.c1FlexGrid1.GetCellStyle(e.Row, e.Col) == null)
                {
                    NastaveniZP();
                }
                else 
                { 
                    e.Cancel = true;
                }
            }
            else
            {
                if (this.c1FlexGrid1.Cols[e.Col].Caption == "")
                {
                    NastaveniZP();
                }
            }
        }

        /// <summary>
        /// Rebuilds the ZP view from the invoices ticked in c1FlexGrid1 as an SQL-like IN list of
        /// their kod values, then rebinds c1FlexGrid2 and reapplies its columns.
        /// </summary>
        private void NastaveniZP()
        {
            string fakture = string.Empty;

            if (ExportSeSpolecnymyFA)
            {
                // Holds the last joint invoice seen: its kod when it is ticked, -1 when it is
                // unticked. Rows that follow with a matching k_fa_Sdruzeni are listed. Rows J10
                // ticked, M11 and M12 (k 10), J20 unticked and M21 (k 20) give "( 11, 12 )", so
                // members must follow their joint row.
                int kodSdruzenaFaktura = -1;

                for (int i = 1; i < this.c1FlexGrid1.Rows.Count; i++)
                {
                    if (fakture == string.Empty)
                    {
                        if (this.c1FlexGrid1[i, "vyber"] is bool && (bool)this.c1FlexGrid1[i, "vyber"]
                            && Convert.ToInt32(this.c1FlexGrid1[i, "fa_sdruzeni"]) == 1)
                        {
                            kodSdruzenaFaktura = Convert.ToInt32(this.c1FlexGrid1[i, "kod"]);
                        }
                        else if (this.c1FlexGrid1[i, "vyber"] is bool && !(bool)this.c1FlexGrid1[i, "vyber"]
                            && Convert.ToInt32(this.c1FlexGrid1[i, "fa_sdruzeni"]) == 1)
                        {
                            kodSdruzenaFaktura = -1;
                        }
                        else if (Convert.ToInt32(this.c1FlexGrid1[i, "k_fa_Sdruzeni"]) == kodSdruzenaFaktura)
                        {
                            fakture = "( " + this.c1FlexGrid1[i, "kod"].ToString();
                        }
                    }
                    else
                    {
                        if (this.c1FlexGrid1[i, "vyber"] is bool && (bool)this.c1FlexGrid1[i, "vyber"]
                            && Convert.ToInt32(this.c1FlexGrid1[i, "fa_sdruzeni"]) == 1)
                        {
                            kodSdruzenaFaktura = Convert.ToInt32(this.c1FlexGrid1[i, "kod"]);
                        }
                        else if (this.c1FlexGrid1[i, "vyber"] is bool && !(bool)this.c1FlexGrid1[i, "vyber"]
                            && Convert.ToInt32(this.c1FlexGrid1[i, "fa_sdruzeni"]) == 1)
                        {
                            kodSdruzenaFaktura = -1;
                        }
                        else

                            if (Convert.ToInt32(this.c1FlexGrid1[i, "k_fa_Sdruzeni"]) == kodSdruzenaFaktura)

                                fakture = fakture + ", " + this.c1FlexGrid1[i, "kod"].ToString();
                    }
                }
                if (fakture != string.Empty)
                {
                    fakture += " )";
                }
                // With nothing listed the filter is k_faktura <0, which shows only ZP rows with a
                // negative k_faktura.
                if (fakture == string.Empty)
                {
                    dv = new DataView(dsZobraz.Tables["ZP"], "k_faktura <0", "trid, znacka_ZP ASC", System.Data.DataViewRowState.CurrentRows);

                }
                else
                {
                    dv = new DataView(dsZobraz.Tables["ZP"], "k_faktura in " + fakture, "trid, znacka_ZP ASC", System.Data.DataViewRowState.CurrentRows);
                    // Joint ZP rows are added through the k_zp_sdruzeni links of the member ZP
                    // rows already in the view. With links to 7 the filter becomes (k_faktura in (
                    // 11, 12 )) or ((zp_sdruzeni = 1)and( kod in (7))). Convert.ToInt32 throws on
                    // a DBNull link, so every ZP row in the view needs one.
                    if (ExportSeSpolecnymyFA)
                    {
                        string filtr;
                        string zp_sdruzene = string.Empty;
                        foreach (DataRowView drv in dv)
                        {
                            zp_sdruzene = zp_sdruzene == string.Empty ? ("(" + Convert.ToInt32(drv["k_zp_sdruzeni"])) : zp_sdruzene + "," + Convert.ToInt32(drv["k_zp_sdruzeni"]);
                        }
                        if (zp_sdruzene != string.Empty)
                        {
                            zp_sdruzene = zp_sdruzene + ")";

                        }
                        filtr = "(k_faktura in " + fakture + ")" + (zp_sdruzene != string.Empty ? " or ((zp_sdruzeni = 1)and( kod in " + zp_sdruzene + "))" : "");
                        dv = new DataView(dsZobraz.Tables["ZP"], filtr, "trid, znacka_ZP ASC", System.Data.DataViewRowState.CurrentRows);
                    }
                }
            }
            else
            {
                // Without joint mode every ticked invoice is listed, so kods 4 and 9 give "( 4,9
                // )".
                for (int i = 1; i < this.c1FlexGrid1.Rows.Count; i++)
                {
                    if (fakture == string.Empty)
                    {
                        if (this.c1FlexGrid1[i, "vyber"] is bool && (bool)this.c1FlexGrid1[i, "vyber"])
                            fakture = "( " + this.c1FlexGrid1[i, "kod"].ToString();
                    }
                    else
                    {
                        if (this.c1FlexGrid1[i, "vyber"] is bool && (bool)this.c1FlexGrid1[i, "vyber"])
                            fakture = fakture + "," + this.c1FlexGrid1[i, "kod"].ToString();
                    }
                }
                if (fakture != string.Empty)
                {
                    fakture += " )";
                }
                if (fakture == string.Empty)
                {
                    dv = new DataView(dsZobraz.Tables["ZP"], "k_faktura <0", "znacka_ZP ASC", System.Data.DataViewRowState.CurrentRows);
                }
                else
                {
                    dv = new DataView(dsZobraz.Tables["ZP"], "k_faktura in " + fakture, "znacka_ZP ASC", System.Data.DataViewRowState.CurrentRows);
                }
            }
            // Rebinding rebuilds the grid columns, so their captions and visibility have to be set
            // again afterwards.
            c1FlexGrid2.DataSource = dv;

            NastavTabulkuZP();

        }

        /// <summary>
        /// Applies the same column setup as the initial load to the rebound ZP grid. In joint mode
        /// it also greys out the checkbox of ZP rows with DBNull vyber, matching grid row i to dv
        /// row i - 1.
        /// </summary>
        private void NastavTabulkuZP()
        {
            this.c1FlexGrid2.Cols["kod"].Visible = false;
            this.c1FlexGrid2.Cols["k_faktura"].Visible = false;

            this.c1FlexGrid2.Cols["znacka_ZP"].Caption = "ZP";
            this.c1FlexGrid2.Cols["znacka_etapa"].Caption = "Etapa";
            this.c1FlexGrid2.Cols["znacka_FA"].Caption = StringResource.GetString("strInvoice");
            this.c1FlexGrid2.Cols["mesic"].Caption = StringResource.GetString("strmesicVelk");
            this.c1FlexGrid2.Cols["rok"].Caption = StringResource.GetString("strRokVelk");
            this.c1FlexGrid2.Cols["vyber"].Caption = "";
            this.c1FlexGrid2.Cols["znacka_p"].Caption = StringResource.GetString("strObjd");
            this.c1FlexGrid2.Cols["vystaveni"].Caption = "Vystavení";

            if (ExportSeSpolecnymyFA)
            {
                this.c1FlexGrid2.Cols["k_zp_sdruzeni"].Visible = false;
                this.c1FlexGrid2.Cols["zp_sdruzeni"].Visible = false;
                this.c1FlexGrid2.Cols["trid"].Visible = false;

                for (int i = 1; i < this.c1FlexGrid2.Rows.Count; i++)
                    if (dv[i - 1]["vyber"] == DBNull.Value)
                    {
                        C1.Win.C1FlexGrid.CellStyle s = this.c1FlexGrid2.Styles.Add("My");

                        s.DefinedElements = StyleElementFlags.AllStyles;
                        s.Display = DisplayEnum.None;
                        s.DataType = System.Type.GetType("String");
                        s.Format = "";
                        s.ComboList = "";
                        s.BackColor = Color.LightGray;
                        s.ForeColor = Color.LightGray;

                        s.ImageMap = null;
                        this.c1FlexGrid2.SetCellStyle(i, this.c1FlexGrid2.Cols["vyber"].Index, s);
                    }
                this.c1FlexGrid2.Cols["k_zp_sdruzeni"].Visible = false;
                this.c1FlexGrid2.Cols["zp_sdruzeni"].Visible = false;
            }
            
        }

        /// <summary>
        /// The handler wired to ucAutoLookSoubor's button: on OK it fills both path boxes with the
        /// chosen file.
        /// </summary>
        private void ucAutoLookUpTextBox1_ButtonClick(object sender, EventArgs e)
        {
            saveXml = new SaveFileDialog();
            saveXml.InitialDirectory = "s://";
            saveXml.Filter = "xml files (*.xml)|*.xml";
            saveXml.FilterIndex = 1;
            saveXml.RestoreDirectory = true;

            if (saveXml.ShowDialog() == DialogResult.OK)
            {
                tBNazevSouboru.Text = saveXml.FileName;
                ucAutoLookSoubor.AspeTextBox.Text = saveXml.FileName;
            }
        }

        /// <summary>
        /// Reads rbSeSpolecneFA rather than the sender, so the value is correct whichever button
        /// raised the event. It stores the value per variant unless nacitase marks a restore;
        /// SelectionChanged recomputes the flag when page 1 is entered.
        /// </summary>
        private void rbOdClenuSdruzeni_CheckedChanged(object sender, EventArgs e)
        {
            ExportSeSpolecnymyFA = rbSeSpolecneFA.Checked;
            if (nacitase)
            { }
            else
                AspeClient.Tools.Konfigurace.ZapisKonfiguraci("FAAAZPSdruzeni" + varianta.KodVety, ExportSeSpolecnymyFA, true);
        }

        /// <summary>
        /// In joint mode the ZP grid is read-only; its rows follow only from the invoice selection
        /// through NastaveniZP.
        /// </summary>
        private void c1FlexGrid2_BeforeEdit(object sender, RowColEventArgs e)
        {
           if(this.ExportSeSpolecnymyFA)
            e.Cancel = true;
        }
        #endregion
    }
}
