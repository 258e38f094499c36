/*
 * Imports offer data for one target variant through a four-step wizard. The user picks a .dnr
 * file, and every file in its folder that starts with the same name is copied to a new temp
 * folder. The check step reads the dnr, dnz, dnn, dnm, dne and dnv tables (and dnc when present)
 * through OLE DB into _dsNabidka, then validates column types, uniqueness, cross-references, price
 * totals and the object structure of the target variant, writing both a log file and the log_dt
 * grid. The next pages let the user choose the variants to import and map each category letter
 * (typ_sd) to an SR type, filling htKL. Leaving the mapping page builds empty save tables with
 * negative temporary keys and runs ProvedImportNabidek on a thread-pool thread behind a modal
 * progress window. Showing the last page reads the import log back and stores everything with one
 * SaveMulti call; the flags _boolVstupniKontrolaOK, _boolVybrano, _boolZparovano and
 * _boolImportProbehl decide which wizard buttons are enabled.
 */
using System.Data;
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.modulAspe;
using AspeClient.modulCiselniky;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.CombaPKVaSR;
using QuareNia.SdileneCtrls.MHD.VyberoveMenuProFlex;
using AspeSdilene;
using AspeShared;
using C1.Win.C1FlexGrid;
using System.Data.OleDb;
using System.ComponentModel;
using Crownwood.Magic.Controls;
namespace AspeClient.modulNabidky.ImportNabidek
{
	/// <summary>
	/// Wizard form. AddRange orders the pages wizardPage1, wizardPage2, wizardPage4, wizardPage3,
	/// so SelectedIndex 0 is file input and check, 1 is variant choice, 2 is category mapping
	/// (wizardPage4) and 3 is the result log (wizardPage3).
	/// </summary>
	public class frmImportNabidek : AspeBaseForm
	{
		#region Variables and Fields

		private WizardControl wizardControl1;
		private WizardPage wizardPage1;
		private WizardPage wizardPage2;
		private WizardPage wizardPage3;
		private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
		private ImageList imageList1;
		private Label label3;
		private FolderBrowserDialog folderBrowserDialog1;
		private ListBox listBox1;
		private OpenFileDialog openFileDialog1;
		private GroupBox groupBox1;
		private Label label1;
		private Label label2;
		private Button buttonKontrolaNabidek;
		private C1FlexGrid c1FlexGridKontrola;
		private ucAutoLookUpTextBox ucAutoLookUp_Dodavatel;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Import log. ProvedImportNabidek creates and writes it on the worker thread, and
		/// DokonciImport reads it back into listBox1 on the result page.
		/// </summary>
		private string cestaLog = AspeSdilene.Tools.CestaProUkladaniLogu + @"\importNab7.log";
		/// <summary>
		/// Check log. buttonKontrolaNabidek_Click opens it, ProvedKontrolu writes section results
		/// into it while it is open, and the handler then shows it in listBoxKontrola.
		/// </summary>
		private string cestaLogKontrola = AspeSdilene.Tools.CestaProUkladaniLogu + @"\KontrolaNab7.log";
		private GroupBox groupBox2;
		private GroupBox groupBox3;
		private C1FlexGrid c1FlexGridImportovaneRozpocty;

		/// <summary>
		/// Object structure of the target variant, loaded by ProvedKontrolu. Any k_predch that
		/// points to no row in the table is cleared there; ProvedImportNabidek works only on a copy
		/// of it.
		/// </summary>
		private DataTable objekty_inv;
		/// <summary>
		/// Maps each distinct typ_sd value from dnv to the chosen SR type code. It is built once,
		/// the first time page index 2 is prepared, and KontrolaZparovani fills in the values.
		/// </summary>
		private Hashtable htKL;

		/// <summary>
		/// Tree popup for choosing an SR type. A new instance is made for each cell-button click,
		/// and its Tag carries the flexKL row that the Closing handler writes into.
		/// </summary>
		private DropDownT4 dropDownSR_T0;

		// flags
		private bool _boolVstupniKontrolaOK = false;
		/// <summary>
		/// Set true on Next from page 0. NastavButtony uses it alone to enable Next on page index
		/// 1.
		/// </summary>
		private bool _boolVybrano = false;
		/// <summary>
		/// Set true only by KontrolaZparovani, once every mapping row holds a kod above -1. Nothing
		/// in this form sets it back to false.
		/// </summary>
		private bool _boolZparovano = false;
		/// <summary>
		/// Set true only at the successful end of ProvedImportNabidek; DokonciImport saves only
		/// when it is true.
		/// </summary>
		private bool _boolImportProbehl = false;
		public C1FlexGrid c1FlexGridVyberVariant;
		private DataSet _dsNabidka; // Originální data - pracovní dataset
		private DataSet _dsDataSave; // Dataset na nahrání do DB - nově vytvořený
		private DataSet _dsDataSaveStruktura; // Dataset na nahrání do DB - nově vytvořený
		public DataSet _dsStrukturaVarObj;
		/// <summary>
		/// SD codebook rows that have a mark. They are used for lookups by mark and as the source
		/// of _dsCiselnikSD_Save.
		/// </summary>
		public DataSet _dsCiselnikSD;
		/// <summary>
		/// Copy of the SD codebook with a negative auto-increment kod. The import appends a row for
		/// each unknown item code, and SaveImportu passes this same table as both arguments.
		/// </summary>
		public DataSet _dsCiselnikSD_Save;
		public DataSet _dsCiselnikSR_Typy;
		public DataSet _dsCiselnikMJ;
		/// <summary>
		/// True when MJ marks could be made the primary key. It selects Rows.Find or Select for the
		/// unit lookup in ProvedImportNabidek.
		/// </summary>
		public bool boolCiselnikMJmaPrimary;
		/// <summary>
		/// AkceClick resets this to false at its start.
		/// </summary>
		public bool boolProcesPripravyImportuUspesny;
		private StreamWriter impNabidek7LogFile;
		private StreamWriter Kontrola7LogFile;
		/// <summary>
		/// Result table of the last check. ProvedKontrolu creates its columns, c1FlexGridKontrola
		/// is bound to it, and button2_Click prints a copy of it.
		/// </summary>
		private DataTable log_dt;
		/// <summary>
		/// Filter-expression buffer shared by ProvedImportNabidek and NastavDataProParovaniKL's
		/// callees. ProvedKontrolu declares a local of the same name that hides it.
		/// </summary>
		private string filter;

		private Button button2;
		// Cilove hodnoty
		public int cilKodVarianty;
		/// <summary>
		/// Supplier code taken from the lookup control. It is written into every new variant row.
		/// </summary>
		public int cilKodDodavatele;
		/// <summary>
		/// Target variant. Only the constructor that takes it sets it, and the check, mapping and
		/// import steps all read it.
		/// </summary>
		private IVarianta iVar;
		private Crownwood.Magic.Controls.WizardPage wizardPage4;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ListBox listBoxKontrola;
		private C1.Win.C1FlexGrid.C1FlexGrid flexKL;
        private AspeClient.SdileneCtrls.TextBoxs.AspeButtonTextbox aspeButtonTextboxFilePath;
		/// <summary>
		/// File name of the chosen .dnr without its extension. It is the prefix for copying sibling
		/// files and the base of every table file name that is queried.
		/// </summary>
		private string _prefix;
		/// <summary>
		/// Temp folder path ending in a backslash. Destination file names are made by appending the
		/// bare file name to it.
		/// </summary>
		private string _tmp_folder;
		private string _dnr_file;
		/// <summary>
		/// Folder of the chosen file. An empty value makes AkceClick stop before doing anything.
		/// </summary>
		private string _orig_cesta;

		#endregion
		#region Construktor + dispose
		public frmImportNabidek()
		{
			InitializeComponent();
			// Docks the wizard's inner tab control so the pages fill the wizard area.
			wizardControl1.TabControl.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Takes the target variant and copies its KodVety into cilKodVarianty. Every new variant
		/// row points to that code.
		/// </summary>
		public frmImportNabidek(AspeServer.Interface.IVarianta _iVar)
		{
			InitializeComponent();
			wizardControl1.TabControl.Dock = DockStyle.Fill;
			iVar = _iVar;
			cilKodVarianty = iVar.KodVety;
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		/// <summary>
		/// Creates the controls and wires their events. Text, sizes and positions come from the
		/// form resources through ApplyResources; the event lines connect the wizard buttons, file
		/// box, supplier lookup, grids and buttons to the handlers below.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportNabidek));
			this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
			this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
			this.aspeButtonTextboxFilePath = new AspeClient.SdileneCtrls.TextBoxs.AspeButtonTextbox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.ucAutoLookUp_Dodavatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button2 = new System.Windows.Forms.Button();
			this.listBoxKontrola = new System.Windows.Forms.ListBox();
			this.c1FlexGridKontrola = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.buttonKontrolaNabidek = new System.Windows.Forms.Button();
			this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.c1FlexGridImportovaneRozpocty = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.c1FlexGridVyberVariant = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.flexKL = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.wizardPage1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGridKontrola)).BeginInit();
			this.wizardPage2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGridImportovaneRozpocty)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGridVyberVariant)).BeginInit();
			this.wizardPage4.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.flexKL)).BeginInit();
			this.wizardPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
			this.SuspendLayout();
			// 
			// wizardControl1
			// 
			resources.ApplyResources(this.wizardControl1, "wizardControl1");
			this.wizardControl1.Name = "wizardControl1";
			this.wizardControl1.Picture = global::AspeClient.modulNabidky.Properties.Resources.aspe_logo_66x66_1;
			this.wizardControl1.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
			this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage4,
            this.wizardPage3});
			this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
			this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
			this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
			this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
			this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
			this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
			// 
			// wizardPage1
			// 
			resources.ApplyResources(this.wizardPage1, "wizardPage1");
			this.wizardPage1.Controls.Add(this.aspeButtonTextboxFilePath);
			this.wizardPage1.Controls.Add(this.label2);
			this.wizardPage1.Controls.Add(this.label1);
			this.wizardPage1.Controls.Add(this.ucAutoLookUp_Dodavatel);
			this.wizardPage1.Controls.Add(this.groupBox1);
			this.wizardPage1.FullPage = false;
			this.wizardPage1.Name = "wizardPage1";
			this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
			// 
			// aspeButtonTextboxFilePath
			// 
			this.aspeButtonTextboxFilePath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
			this.aspeButtonTextboxFilePath.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
			this.aspeButtonTextboxFilePath.ButtonIcon = ((System.Drawing.Image)(resources.GetObject("aspeButtonTextboxFilePath.ButtonIcon")));
			resources.ApplyResources(this.aspeButtonTextboxFilePath, "aspeButtonTextboxFilePath");
			this.aspeButtonTextboxFilePath.Name = "aspeButtonTextboxFilePath";
			this.toolTip.SetToolTipTitle(this.aspeButtonTextboxFilePath, resources.GetString("aspeButtonTextboxFilePath.ToolTipTitle"));
			this.aspeButtonTextboxFilePath.ButtonClick += new System.EventHandler(this.aspeButtonTextboxFilePath_ButtonClick);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// ucAutoLookUp_Dodavatel
			// 
			this.ucAutoLookUp_Dodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			resources.ApplyResources(this.ucAutoLookUp_Dodavatel, "ucAutoLookUp_Dodavatel");
			this.ucAutoLookUp_Dodavatel.ExpressionFilter = "";
			this.ucAutoLookUp_Dodavatel.FirstBoxWidth = 96;
			this.ucAutoLookUp_Dodavatel.Name = "ucAutoLookUp_Dodavatel";
			this.ucAutoLookUp_Dodavatel.ReadOnly = false;
			this.ucAutoLookUp_Dodavatel.SecondTextBoxVisible = true;
			this.ucAutoLookUp_Dodavatel.SecondTextExpression = "nazev";
			this.helpProvider.SetShowHelp(this.ucAutoLookUp_Dodavatel, ((bool)(resources.GetObject("ucAutoLookUp_Dodavatel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucAutoLookUp_Dodavatel, resources.GetString("ucAutoLookUp_Dodavatel.ToolTipTitle"));
			this.ucAutoLookUp_Dodavatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Dodavatel;
			this.ucAutoLookUp_Dodavatel.OnMHDVyberUdaje += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnMHDVyberUdajeCallBack(this.ucAutoLookUp_Investor_OnMHDVyberUdaje);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.button2);
			this.groupBox1.Controls.Add(this.listBoxKontrola);
			this.groupBox1.Controls.Add(this.c1FlexGridKontrola);
			this.groupBox1.Controls.Add(this.buttonKontrolaNabidek);
			this.groupBox1.Name = "groupBox1";
			this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
			this.groupBox1.TabStop = false;
			this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
			// 
			// button2
			// 
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// listBoxKontrola
			// 
			resources.ApplyResources(this.listBoxKontrola, "listBoxKontrola");
			this.listBoxKontrola.Name = "listBoxKontrola";
			this.helpProvider.SetShowHelp(this.listBoxKontrola, ((bool)(resources.GetObject("listBoxKontrola.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.listBoxKontrola, resources.GetString("listBoxKontrola.ToolTipTitle"));
			// 
			// c1FlexGridKontrola
			// 
			this.c1FlexGridKontrola.AllowEditing = false;
			this.c1FlexGridKontrola.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.Columns;
			resources.ApplyResources(this.c1FlexGridKontrola, "c1FlexGridKontrola");
			this.c1FlexGridKontrola.BackColor = System.Drawing.SystemColors.Window;
			this.c1FlexGridKontrola.Name = "c1FlexGridKontrola";
			this.c1FlexGridKontrola.Rows.Count = 1;
			this.helpProvider.SetShowHelp(this.c1FlexGridKontrola, ((bool)(resources.GetObject("c1FlexGridKontrola.ShowHelp"))));
			this.c1FlexGridKontrola.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
			this.toolTip.SetToolTipTitle(this.c1FlexGridKontrola, resources.GetString("c1FlexGridKontrola.ToolTipTitle"));
			// 
			// buttonKontrolaNabidek
			// 
			resources.ApplyResources(this.buttonKontrolaNabidek, "buttonKontrolaNabidek");
			this.buttonKontrolaNabidek.Name = "buttonKontrolaNabidek";
			this.helpProvider.SetShowHelp(this.buttonKontrolaNabidek, ((bool)(resources.GetObject("buttonKontrolaNabidek.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.buttonKontrolaNabidek, resources.GetString("buttonKontrolaNabidek.ToolTipTitle"));
			this.buttonKontrolaNabidek.Click += new System.EventHandler(this.buttonKontrolaNabidek_Click);
			// 
			// wizardPage2
			// 
			resources.ApplyResources(this.wizardPage2, "wizardPage2");
			this.wizardPage2.Controls.Add(this.groupBox3);
			this.wizardPage2.Controls.Add(this.groupBox2);
			this.wizardPage2.FullPage = false;
			this.wizardPage2.Name = "wizardPage2";
			this.wizardPage2.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.c1FlexGridImportovaneRozpocty);
			this.groupBox3.Name = "groupBox3";
			this.helpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
			this.groupBox3.TabStop = false;
			this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
			// 
			// c1FlexGridImportovaneRozpocty
			// 
			resources.ApplyResources(this.c1FlexGridImportovaneRozpocty, "c1FlexGridImportovaneRozpocty");
			this.c1FlexGridImportovaneRozpocty.BackColor = System.Drawing.SystemColors.Window;
			this.c1FlexGridImportovaneRozpocty.Name = "c1FlexGridImportovaneRozpocty";
			this.c1FlexGridImportovaneRozpocty.Rows.Count = 1;
			this.helpProvider.SetShowHelp(this.c1FlexGridImportovaneRozpocty, ((bool)(resources.GetObject("c1FlexGridImportovaneRozpocty.ShowHelp"))));
			this.c1FlexGridImportovaneRozpocty.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
			this.toolTip.SetToolTipTitle(this.c1FlexGridImportovaneRozpocty, resources.GetString("c1FlexGridImportovaneRozpocty.ToolTipTitle"));
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.c1FlexGridVyberVariant);
			this.groupBox2.Name = "groupBox2";
			this.helpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
			this.groupBox2.TabStop = false;
			this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
			// 
			// c1FlexGridVyberVariant
			// 
			this.c1FlexGridVyberVariant.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.Both;
			resources.ApplyResources(this.c1FlexGridVyberVariant, "c1FlexGridVyberVariant");
			this.c1FlexGridVyberVariant.BackColor = System.Drawing.SystemColors.Window;
			this.c1FlexGridVyberVariant.Name = "c1FlexGridVyberVariant";
			this.c1FlexGridVyberVariant.Rows.Count = 1;
			this.c1FlexGridVyberVariant.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
			this.helpProvider.SetShowHelp(this.c1FlexGridVyberVariant, ((bool)(resources.GetObject("c1FlexGridVyberVariant.ShowHelp"))));
			this.c1FlexGridVyberVariant.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
			this.toolTip.SetToolTipTitle(this.c1FlexGridVyberVariant, resources.GetString("c1FlexGridVyberVariant.ToolTipTitle"));
			this.c1FlexGridVyberVariant.EnterCell += new System.EventHandler(this.c1FlexGrid1_EnterCell);
			this.c1FlexGridVyberVariant.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_BeforeEdit);
			this.c1FlexGridVyberVariant.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridVyberVariant_AfterEdit);
			this.c1FlexGridVyberVariant.MouseUp += new System.Windows.Forms.MouseEventHandler(this.c1FlexGrid1_MouseUp);
			// 
			// wizardPage4
			// 
			resources.ApplyResources(this.wizardPage4, "wizardPage4");
			this.wizardPage4.Controls.Add(this.groupBox4);
			this.wizardPage4.FullPage = false;
			this.wizardPage4.Name = "wizardPage4";
			this.wizardPage4.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage4, ((bool)(resources.GetObject("wizardPage4.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardPage4, resources.GetString("wizardPage4.ToolTipTitle"));
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.flexKL);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.helpProvider.SetShowHelp(this.groupBox4, ((bool)(resources.GetObject("groupBox4.ShowHelp"))));
			this.groupBox4.TabStop = false;
			this.toolTip.SetToolTipTitle(this.groupBox4, resources.GetString("groupBox4.ToolTipTitle"));
			// 
			// flexKL
			// 
			this.flexKL.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.flexKL, "flexKL");
			this.flexKL.Name = "flexKL";
			this.flexKL.Rows.Count = 3;
			this.flexKL.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.helpProvider.SetShowHelp(this.flexKL, ((bool)(resources.GetObject("flexKL.ShowHelp"))));
			this.flexKL.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
			this.toolTip.SetToolTipTitle(this.flexKL, resources.GetString("flexKL.ToolTipTitle"));
			this.flexKL.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexKL_CellButtonClick);
			// 
			// wizardPage3
			// 
			resources.ApplyResources(this.wizardPage3, "wizardPage3");
			this.wizardPage3.Controls.Add(this.listBox1);
			this.wizardPage3.Controls.Add(this.label3);
			this.wizardPage3.FullPage = false;
			this.wizardPage3.Name = "wizardPage3";
			this.wizardPage3.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
			// 
			// listBox1
			// 
			resources.ApplyResources(this.listBox1, "listBox1");
			this.listBox1.Name = "listBox1";
			this.helpProvider.SetShowHelp(this.listBox1, ((bool)(resources.GetObject("listBox1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.listBox1, resources.GetString("listBox1.ToolTipTitle"));
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
			// 
			// c1CommandHolder1
			// 
			this.c1CommandHolder1.ImageList = this.imageList1;
			this.c1CommandHolder1.Owner = this;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.imageList1, "imageList1");
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// folderBrowserDialog1
			// 
			resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "dnr";
			resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
			this.openFileDialog1.FilterIndex = 2;
			// 
			// frmImportNabidek
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.wizardControl1);
			this.Name = "frmImportNabidek";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.wizardPage1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGridKontrola)).EndInit();
			this.wizardPage2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGridImportovaneRozpocty)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGridVyberVariant)).EndInit();
			this.wizardPage4.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.flexKL)).EndInit();
			this.wizardPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Re-applies button states whenever another page is shown. Moving to index 3 therefore
		/// starts DokonciImport through NastavButtony.
		/// </summary>
		void wizardControl1_SelectionChanged(object sender, EventArgs e)
		{
			NastavButtony();
		}

		/// <summary>
		/// Sets the four wizard buttons from the current page index and the flags. For index 3 it
		/// also runs DokonciImport, so the save runs each time this is called while the last page
		/// is selected.
		/// </summary>
		private void NastavButtony()
		{
			switch (wizardControl1.SelectedIndex) {
				// Next stays off until a check has passed. Back is always off on the first page.
				case 0: // Nastaveni vstupu
					wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
					if (_boolVstupniKontrolaOK) {
						wizardControl1.EnableNextButton = WizardControl.Status.Yes;
					} else {
						wizardControl1.EnableNextButton = WizardControl.Status.No;
						
					}
					wizardControl1.EnableBackButton = WizardControl.Status.No;
					wizardControl1.EnableFinishButton = WizardControl.Status.No;
					break;

				// NextClick sets _boolVybrano before this page is shown, so Next starts enabled.
				// OsetriTlacitkoDalsiPage2 then adjusts it while the user edits.
				case 1: // Vyberovy FLEX
					wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
					if (_boolVybrano) {
						wizardControl1.EnableNextButton = WizardControl.Status.Yes;
					} else {
						wizardControl1.EnableNextButton = WizardControl.Status.No;
					}
					wizardControl1.EnableBackButton = WizardControl.Status.Yes;
					wizardControl1.EnableFinishButton = WizardControl.Status.No;
					break;

				// Category mapping page. Next opens only after every typ_sd has an SR type.
				case 2:
					wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
					if (_boolZparovano) {
						wizardControl1.EnableNextButton = WizardControl.Status.Yes;
					} else {
						wizardControl1.EnableNextButton = WizardControl.Status.No;
					}
					wizardControl1.EnableBackButton = WizardControl.Status.Yes;
					wizardControl1.EnableFinishButton = WizardControl.Status.No;
					break;

				// Result page. Back is turned on and the rest off, then DokonciImport either
				// enables Finish alone or re-enables Back and Cancel.
				case 3: // Zjisteni o import
					wizardControl1.EnableNextButton = WizardControl.Status.No;
					wizardControl1.EnableBackButton = WizardControl.Status.Yes;
					wizardControl1.EnableCancelButton = WizardControl.Status.No;
					wizardControl1.EnableFinishButton = WizardControl.Status.No;
					DokonciImport();
					break;
			}
		}

		/// <summary>
		/// Prepares the save and runs the import. It adds five empty tables in a fixed order
		/// (variants, kr_listy, stav_dily, sr_hodnoty, polozky), cloned from default rows, and
		/// gives each kod column an auto-increment from -1 in steps of -1. New rows thus get keys
		/// -1, -2, … that child rows can point to before anything is saved. It then loads the
		/// codebooks, keeps an empty copy of the structure, and blocks on a progress dialog while
		/// the worker fills the tables.
		/// </summary>
		private bool AkceClick()
		{
			// With no source folder it returns before any table is built.
			if (_orig_cesta == "") return false;
			boolProcesPripravyImportuUspesny = false;
			try
			{
                _dsDataSave = new DataSet();

				// i is the index of the table just added. The tables are later read by name, so
				// only the column settings depend on this order.
				int i = 0;
				DataSet dsNew;

				dsNew = GlobalObj.modulAspeI.VytvorDefaultniVetu("n_zakazky_var");
				_dsDataSave.Tables.Add(dsNew.Tables[0].Clone());
				// Example: the first variant row gets kod -1 and the second gets -2. These keys
				// only live in memory until SaveMulti.
				DataColumn dcOCizmena = _dsDataSave.Tables[i].Columns["kod"];
				dcOCizmena.AutoIncrement = true;
				dcOCizmena.AutoIncrementSeed = -1;
				dcOCizmena.AutoIncrementStep = -1;
				i++;

				dsNew = GlobalObj.modulAspeI.VytvorDefaultniVetu("n_kr_listy");
				_dsDataSave.Tables.Add(dsNew.Tables[0].Clone());
				DataColumn dcOCpen = _dsDataSave.Tables[i].Columns["kod"];
				dcOCpen.AutoIncrement = true;
				dcOCpen.AutoIncrementSeed = -1;
				dcOCpen.AutoIncrementStep = -1;
				i++;

				dsNew = GlobalObj.modulAspeI.VytvorDefaultniVetu("n_stav_dily");
				_dsDataSave.Tables.Add(dsNew.Tables[0].Clone());
				DataColumn dcSaty = _dsDataSave.Tables[i].Columns["kod"];
				dcSaty.AutoIncrement = true;
				dcSaty.AutoIncrementSeed = -1;
				dcSaty.AutoIncrementStep = -1;
				// Only n_stav_dily gets a primary key here.
				_dsDataSave.Tables[i].PrimaryKey = new DataColumn[] { _dsDataSave.Tables[i].Columns["kod"] };
				i++;

				dsNew = GlobalObj.modulAspeI.VytvorDefaultniVetu("n_sr_hodnoty");
				_dsDataSave.Tables.Add(dsNew.Tables[0].Clone());
				DataColumn dcSm = _dsDataSave.Tables[i].Columns["kod"];
				dcSm.AutoIncrement = true;
				dcSm.AutoIncrementSeed = -1;
				dcSm.AutoIncrementStep = -1;
				i++;

				dsNew = GlobalObj.modulAspeI.VytvorDefaultniVetu("n_polozky");
				_dsDataSave.Tables.Add(dsNew.Tables[0].Clone());
				DataColumn dcSitemy = _dsDataSave.Tables[i].Columns["kod"];
				dcSitemy.AutoIncrement = true;
				dcSitemy.AutoIncrementSeed = -1;
				dcSitemy.AutoIncrementStep = -1;

				// Loads the lower structure of the target variant.
				_dsStrukturaVarObj = GlobalObj.modulAspeI.VratDolniStrukturu(iVar);


				// načtení ciselníků
				// MJ
				_dsCiselnikMJ = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_mj", new string[] { "kod", "znacka" }, "znacka IS NOT NULL");
				// není unikátní !!!!
				try
				{
					// If two MJ rows share a mark, setting this key throws. The catch then records
					// that lookups must use Select instead of Rows.Find.
					_dsCiselnikMJ.Tables[0].PrimaryKey = new DataColumn[] { _dsCiselnikMJ.Tables[0].Columns["znacka"] };
					boolCiselnikMJmaPrimary = true;
				}
				catch (Exception)
				{
					boolCiselnikMJmaPrimary = false;   
				}
				// SR types and SD codebook rows, both limited to rows whose mark is not null.
				_dsCiselnikSR_Typy = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_sr_typy", new string[] { "kod", "znacka", "nazev", "razitko" }, "znacka IS NOT NULL");
				_dsCiselnikSD = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_stav_dily", new string[] { "kod", "znacka", "k_typ_sr", "razitko" }, "znacka IS NOT NULL");
				// Copy keeps the existing codebook rows. Rows added during the import are told
				// apart by their negative kod.
				_dsCiselnikSD_Save = _dsCiselnikSD.Copy();
				DataColumn dcCSD_Kod = _dsCiselnikSD_Save.Tables[0].Columns["kod"];
				dcCSD_Kod.AutoIncrement = true;
				dcCSD_Kod.AutoIncrementSeed = -1;
				dcCSD_Kod.AutoIncrementStep = -1;

				// Clone copies the schema without rows. This empty set is the "before" side that
				// SaveImportu compares with the filled _dsDataSave.
				_dsDataSaveStruktura = _dsDataSave.Clone();
				// The progress window is also the callback the worker reports to, so it must exist
				// before the worker is queued.
				ProgressWindow pw = new ProgressWindow();
				pw.InfiniteMode = false;
				pw.ShowInTaskbar = false;

				// The worker receives the window as its state object, and DoSomeWork casts it to
				// IProgressCallback. ShowDialog blocks the UI thread until the window closes; the
				// worker's exit paths call callback.End.
				ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), pw);
				pw.ShowDialog();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				throw ex;
			}
			// Returns true once the dialog has closed, whatever _boolImportProbehl holds.
			// NextClick does not read the result.
			return true;
		}

		/// <summary>
		/// Runs each page's preparation before the wizard moves on. e.Cancel is never set here, so
		/// Next always advances.
		/// </summary>
		private void wizardControl1_NextClick(object sender, CancelEventArgs e)
		{
			switch (wizardControl1.SelectedIndex) {
				case 0:
					// Fills both grids of page index 1 from dnn and dnr. Every variant starts
					// selected, so Next is enabled there at once.
					NastavDataProPage2();
					_boolVybrano = true;
					NastavButtony();					
					break;
				case 1: // Vyberovy FLEX
					// Builds the mapping grid. It only does work on the first pass, while htKL is
					// still null.
					NastavDataProParovaniKL();
					break;
				case 2: // Dalsi nastaveni
					// Runs the whole import from the mapping page. When the wizard then shows
					// index 3, NastavButtony calls DokonciImport, which saves.
					AkceClick();
					break;
			}
		}

		/// <summary>
		/// Adds one variant-grid row per dnn row and one budget-grid row per dnr row. The grids'
		/// column names come from the resources, and the cena and zakl_cena casts need decimal
		/// values. The rows are appended to whatever the grids already hold.
		/// </summary>
		private void NastavDataProPage2()
		{
			c1FlexGridVyberVariant.BeginInit();
			foreach (DataRow drDnn in _dsNabidka.Tables["dnn"].Rows)
			{
				c1FlexGridVyberVariant.Rows.Add();
				int i = c1FlexGridVyberVariant.Rows.Count - 1;
				c1FlexGridVyberVariant[i, "zakazka"] = drDnn["zakazka"];
				c1FlexGridVyberVariant[i, "c_var"] = drDnn["c_var"];
				c1FlexGridVyberVariant[i, "ocenil"] = drDnn["ocenil"];
				c1FlexGridVyberVariant[i, "popis"] = drDnn["popis"];
				// Prices are shown as text with two decimals.
				c1FlexGridVyberVariant[i, "cena"] = GlobalObj.FormatujCisloNaText((decimal)drDnn["cena"], 2, true);
				// Preselects every variant for import.
				c1FlexGridVyberVariant[i, "vyber"] = true;
			}
			c1FlexGridVyberVariant.EndInit();

			c1FlexGridImportovaneRozpocty.BeginInit();
			foreach (DataRow drDnr in _dsNabidka.Tables["dnr"].Rows)
			{

				c1FlexGridImportovaneRozpocty.Rows.Add();
				int i = c1FlexGridImportovaneRozpocty.Rows.Count - 1;
				c1FlexGridImportovaneRozpocty[i, "cis_rozp"] = drDnr["cis_rozp"];
				c1FlexGridImportovaneRozpocty[i, "text"] = drDnr["text"];
				c1FlexGridImportovaneRozpocty[i, "cstavby"] = drDnr["cstavby"];
				c1FlexGridImportovaneRozpocty[i, "nazevs"] = drDnr["nazevs"];
				c1FlexGridImportovaneRozpocty[i, "cobjektu"] = drDnr["cobjektu"];
				c1FlexGridImportovaneRozpocty[i, "nazevo"] = drDnr["nazevo"];
				c1FlexGridImportovaneRozpocty[i, "zakl_cena"] = GlobalObj.FormatujCisloNaText((decimal)drDnr["zakl_cena"], 2, true);
				c1FlexGridImportovaneRozpocty[i, "pocet_mj"] = drDnr["pocet_mj"];
				c1FlexGridImportovaneRozpocty[i, "mj"] = drDnr["mj"];
				c1FlexGridImportovaneRozpocty[i, "vypracoval"] = drDnr["vypracoval"];
			}
			c1FlexGridImportovaneRozpocty.EndInit();
		}

		/// <summary>
		/// Builds htKL's keys from the distinct typ_sd values in dnv. It then collects every leaf
		/// mark offered by the SR tree into ht (mark to k_typ_sr) and fills flexKL with one row per
		/// typ_sd. Each row is prefilled with the first tree mark that starts with that letter; for
		/// example typ_sd "H" with marks "HSV" and "PSV" gets "HSV" and its type code. Hashtable
		/// order is not defined, so when several marks share the prefix, which one is picked is not
		/// fixed.
		/// </summary>
		private void NastavDataProParovaniKL()
		{
			if (htKL == null)
			{
				// vytvoreni pole kategorii, ktere obsahuje dnv
				htKL = new Hashtable();
				foreach (var row in _dsNabidka.Tables["dnv"].Rows)
				{
					// ToString turns DBNull into an empty string, so items with no typ_sd share
					// one key "".
					string xTyp_sd = ((DataRow) row)["typ_sd"].ToString();
					if (!htKL.ContainsKey(xTyp_sd))
					{
						htKL.Add(xTyp_sd, null);
					}
				}

				Hashtable ht = new Hashtable();
				// The tree exists only when the variant's k_sr is an int. Without it ht stays
				// empty and every row starts unmapped with kod -1.
				object nZp = iVar.VratVlastnost("k_sr");
				if (nZp is int)
				{
					dropDownSR_T0 = new DropDownT4(iVar, (int)nZp);
					dropDownSR_T0.Closing += dropDownSR_T0_Closing;
					foreach (TreeNode item in dropDownSR_T0.treeView1.Nodes)
					{
						getAviableKL(ref ht, item);    
					}
				}

				// When dnv has no rows, the grid is not built and _boolZparovano stays false, so
				// Next on this page stays off.
				if (htKL.Count > 0)
				{
					flexKL.BeginInit();
					try
					{

						// Column KL is read-only, NewKL holds the chosen mark, and the hidden kod
						// column holds its type code. ComboList "..." makes NewKL cells show a
						// button that raises CellButtonClick.
						flexKL.Cols.Count = 3;
						flexKL.Cols[0].Caption = StringResource.GetString("strPolozkaKL"); // "Položka kategorizace lze";
						flexKL.Cols[0].Name = "KL";
						flexKL.Cols[0].AllowEditing = false;
						flexKL.Cols[0].Width = 120;
						flexKL.Cols[1].Caption = StringResource.GetString("strNovaPolozkaKL"); // "Nová položka kategorizace lze";
						flexKL.Cols[1].Name = "NewKL";
						flexKL.Cols[1].ComboList = "...";
						flexKL.Cols[1].Width = 120;
						flexKL.Cols[2].Visible = false;
						flexKL.Cols[2].Name = "kod";
						flexKL.Cols[2].AllowEditing = false;
						// Keeps only the header row before adding one row per category.
						flexKL.Rows.Count = 1;
						foreach (var item in htKL.Keys)
						{
							flexKL.Rows.Add();
							flexKL[flexKL.Rows.Count - 1, "KL"] = item;
							flexKL[flexKL.Rows.Count - 1, "NewKL"] = string.Empty;
							// -1 means not mapped yet. KontrolaZparovani stops at such a row.
							flexKL[flexKL.Rows.Count - 1, "kod"] = -1;
							foreach (var item2 in ht.Keys)
							{
								// Prefix match on the tree mark. Example: key "M" matches "MON",
								// so that row gets "MON" and its k_typ_sr.
								if (((string) item2).StartsWith((string) item))
								{
									flexKL[flexKL.Rows.Count - 1, "NewKL"] = item2;
									flexKL[flexKL.Rows.Count - 1, "kod"] = (int)ht[item2];
									break;
								}
							}
						}
						// Enables Next at once if every category already got a match.
						KontrolaZparovani();
					}
					finally
					{
						flexKL.EndInit();
					}
				}
			}
		}

		/// <summary>
		/// Walks the tree depth-first and adds only leaf nodes, keyed by their mark with k_typ_sr
		/// as value. A leaf's Tag must be a DataRow holding those two columns. Hashtable.Add throws
		/// if two leaves carry the same mark.
		/// </summary>
		private void getAviableKL(ref Hashtable ht, TreeNode node)
		{
			if (node.Nodes.Count > 0)
			{
				foreach (TreeNode item in node.Nodes)
				{
					getAviableKL(ref ht, item);
				}
			}
			else
			{
				DataRow dr;
				dr = (DataRow)node.Tag;
				if (dr != null)
				{
					ht.Add(dr["znacka"].ToString(), (int) dr["k_typ_sr"]);
				}
			}
		}

		/// <summary>
		/// Opens the SR tree under the clicked NewKL cell, preselecting the row's current code (-1
		/// when unmapped). The row index goes into Tag so that the Closing handler knows which row
		/// to fill.
		/// </summary>
		private void flexKL_CellButtonClick(object sender, RowColEventArgs e)
		{
			if (flexKL.Cols[e.Col].Name == "NewKL")
			{
				object nZp = iVar.VratVlastnost("k_sr");
				if (nZp is int)
				{
					dropDownSR_T0 = new DropDownT4(iVar, (int)nZp);
					dropDownSR_T0.Closing += dropDownSR_T0_Closing;
					dropDownSR_T0.Tag = e.Row;
					int xSD_R3_kod = (int)flexKL[e.Row, "kod"];
					dropDownSR_T0.ShowFromFlexGrid(flexKL, xSD_R3_kod, e.Row, e.Col); 
				}
			}
		}

		/// <summary>
		/// On OK, copies the selected node's mark and type code into the row stored in Tag. The
		/// mapping is checked again whether or not a choice was made.
		/// </summary>
		private void dropDownSR_T0_Closing(object sender, CancelEventArgs e)
		{
			if (dropDownSR_T0.DialogResult == DialogResult.OK)
			{
				int xRadek = (int)dropDownSR_T0.Tag;
				DataRow dr = (DataRow)dropDownSR_T0.treeView1.SelectedNode.Tag;
				if (dr != null)
				{
					flexKL[xRadek, "NewKL"] = dr["znacka"];
					flexKL[xRadek, "kod"] = dr["k_typ_sr"];
				}
			}
			KontrolaZparovani();

		}

		/// <summary>
		/// Copies every mapped code into htKL, in row order. It returns at the first row whose kod
		/// is -1, leaving the flag untouched. Example: kods 5, -1, 7 store only the first value and
		/// return. Once every row is mapped, the flag is set and the buttons are refreshed.
		/// </summary>
		private void KontrolaZparovani()
		{
			for (int i = 1; i < flexKL.Rows.Count; i++)
			{
				string key = flexKL[i, "KL"].ToString(); 
				int v = (int)flexKL[i, "kod"];
				if (v > -1)
					htKL[key] = (int)flexKL[i, "kod"];
				else
					return;
			}
			_boolZparovano = true;
			NastavButtony();
		}
		
		/// <summary>
		/// From the result page, Back goes straight to the first page instead of the previous one.
		/// </summary>
		private void wizardControl1_BackClick(object sender, CancelEventArgs e)
		{
			if (wizardControl1.SelectedIndex == 3) {
				wizardControl1.SelectedIndex = 0;
			}
		}

		private void c1Command1_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
		}

		/// <summary>
		/// Finish closes the form only from the result page.
		/// </summary>
		private void wizardControl1_FinishClick(object sender, EventArgs e)
		{
			if (wizardControl1.SelectedIndex == 3) {
				Close();
			}
		}

		private void wizardControl1_CancelClick(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Re-applies the button states for the current page, including the DokonciImport call on
		/// index 3.
		/// </summary>
		private void c1Reload_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			wizardControl1_SelectionChanged(null, null);
		}

		/// <summary>
		/// Before any check has run, neither Next nor Finish is available.
		/// </summary>
		private void wizardControl1_Load(object sender, EventArgs e)
		{
			wizardControl1.EnableNextButton = WizardControl.Status.No;
			wizardControl1.EnableFinishButton = WizardControl.Status.No;
		}

		/// <summary>
		/// Opens the file dialog in the folder stored in the configuration. A new temp folder is
		/// created before the dialog opens, even if the user then cancels. On OK it records the
		/// path parts, stores the folder, clears the earlier check result and copies the files. The
		/// subtitle then depends on whether a supplier is already chosen.
		/// </summary>
		private void aspeButtonTextboxFilePath_ButtonClick(object sender, EventArgs e)
		{
			object path = ReadSettingsFromDB();
			if (path != null) openFileDialog1.InitialDirectory = (string)path;

			_dnr_file = "";

			_tmp_folder = VytvorTempFolder();

			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// The chosen path goes both into the text box and into _dnr_file.
				_dnr_file = aspeButtonTextboxFilePath.Text = openFileDialog1.FileName;
				_orig_cesta = System.IO.Path.GetDirectoryName(_dnr_file);
				// Example: "C:\data\ABC.dnr" gives _orig_cesta "C:\data" and _prefix "ABC".
				_prefix = Path.GetFileNameWithoutExtension(_dnr_file);
				WriteSettingsToDB(_orig_cesta);
				// A new file invalidates any earlier check, so Next stays off until the check is
				// run again.
				_boolVstupniKontrolaOK = false;
				ucAutoLookUp_Dodavatel.Enabled = true;
				if (VytvorKopieSouboruDN()) {
					ucAutoLookUp_Dodavatel.Enabled = true;
					c1FlexGridKontrola.DataSource = null;
					// KodX holds an int once a supplier is chosen. In that case the user is told
					// to run the check instead of to pick a supplier.
					if (ucAutoLookUp_Dodavatel.likeTextBox.KodX is int) {
						wizardPage1.SubTitle = StringResource.GetString("strProvedteKontroluImportu");
					} else {
						wizardPage1.SubTitle = StringResource.GetString("strVyberteDodavatele");
					}
				}
			}
		}

		private bool NaplnCheckListBoxObjektyImportu()
		{
			return false;
		}

		/// <summary>
		/// Deletes the temp folder and everything in it.
		/// </summary>
		private void ZrusTempFolder()
		{
			Directory.Delete(_tmp_folder, true);
		}

		/// <summary>
		/// Makes a unique folder under the user's temp path. Path.GetTempFileName creates an empty
		/// .tmp file, and its name without the extension becomes the folder name, e.g.
		/// "tmpA1B2.tmp" gives "&lt;temp&gt;\tmpA1B2\". It returns an empty string when the folder
		/// cannot be created.
		/// </summary>
		private string VytvorTempFolder()
		{
			string xTempFileName = Path.GetFileNameWithoutExtension(Path.GetTempFileName());
			string xTempDir = Path.GetTempPath() + xTempFileName + @"\";
			try
			{
				// An existing folder is reused as it is.
				if (Directory.Exists(xTempDir))
					Console.WriteLine("That path exists already.");
				else
					Directory.CreateDirectory(xTempDir);
			}
			catch (Exception ex)
			{
				xTempDir = string.Empty;
				System.Diagnostics.Trace.WriteLine(StringResource.GetString("strDocasnyAdresarNelzeVytvorit") + ex.Message); // "Dočasný adresář nelze vytvořit" + "\n" + 
			}
			return xTempDir;
		}

		/// <summary>
		/// Step one copies every file in the source folder whose name starts with the prefix, e.g.
		/// ABC.dnr, ABCv.dnv and ABCz.dnz, into the temp folder. Step two duplicates each .dn? file
		/// in the temp folder as a .dbf file with the same base name. The result is set true again
		/// in step two, so it only reports whether step two found files and copied them all.
		/// </summary>
		private bool VytvorKopieSouboruDN()
		{
			bool xReturn = false;
			string[] strDNFiles = Directory.GetFiles(_orig_cesta, _prefix + "*.*");
			if (strDNFiles.Length > 0) {
				xReturn = true;
				string destFileName;
				foreach (var srcFile in strDNFiles) {
					destFileName = _tmp_folder + System.IO.Path.GetFileName(srcFile);
					try {
						// Any earlier copy is removed before copying again with overwrite.
						File.Delete(destFileName);
						File.Copy(srcFile, destFileName, true);
					} catch {
						xReturn = false;
					}
				}
			}
			// Looks for .dn? files in the temp folder only, after the copies of step one.
			strDNFiles = Directory.GetFiles(_tmp_folder, "*.dn?");
			if (strDNFiles.Length > 0) {
				xReturn = true;
				string originalName;
				string copyName;
				foreach (var srcFile in strDNFiles) {
					originalName = srcFile;
					copyName = Path.ChangeExtension(originalName, ".dbf");
					try {
						File.Copy(originalName, copyName, true);
					} catch {
						xReturn = false;
					}
				}
				// The message appears only when a .dbf copy failed.
				if (!xReturn ) {
					MessageBox.Show(StringResource.GetString("strPripravaDatSeNezdarila")); //"Příprava dat se nezdařila");
				}
			} else {
				// No .dn? files means false, and the handler then leaves the subtitle unchanged.
				xReturn = false;
			}
			return xReturn;
		}

		private bool NejenVybrane()
		{
			return false;
		}


		/// <summary>
		/// Stores the last import folder under the key "ImportNabidekV7Directory". Any exception is
		/// swallowed and reported only as false.
		/// </summary>
		public bool WriteSettingsToDB(object hodnota)
		{
			bool returnValue = false;
			try {
				AspeClient.Tools.Konfigurace.ZapisKonfiguraci("ImportNabidekV7Directory", hodnota, false);
				returnValue = true;
			} catch (Exception) {
			}
			return returnValue;
		}

		/// <summary>
		/// Reads the stored folder. Only InvalidCastException is caught, and null means nothing
		/// could be read.
		/// </summary>
		public object ReadSettingsFromDB()
		{
			object returnValue = null;
			try {
				returnValue = Konfigurace.VratKonfiguraci("ImportNabidekV7Directory");
			} catch (InvalidCastException) {
			}
			return returnValue;
		}

		/// <summary>
		/// Fills the save tables on a worker thread. It reads the three VAT rates of the parent
		/// order and turns the copied object structure into a two-level tree. It adds a variant row
		/// for each selected dnn row and, for each dnr budget, one kr_listy row per imported
		/// variant, with state parts, items and per-type totals built from that budget's dnv rows.
		/// Every exit writes to the log, closes it and calls callback.End; _boolImportProbehl is
		/// set true only on the last line.
		/// </summary>
		public void ProvedImportNabidek(IProgressCallback callback)
		{
			// The decimal casts need the parent order to have all three rates filled.
			DataSet ds = (iVar.Parent as IZakazka).VratVlastnosti(new string[] { "sazba1", "sazba2", "sazba3" });
			decimal dSazbaX1 = (decimal)ds.Tables[0].Rows[0]["sazba1"];
			decimal dSazbaX2 = (decimal)ds.Tables[0].Rows[0]["sazba2"];
			decimal dSazbaX3 = (decimal)ds.Tables[0].Rows[0]["sazba3"];
			// Becomes true when any object in the target structure has a child. The budget lookup
			// below changes with it.
			bool xEtapyJeBool = false;

			int pocetRozpoctu = _dsNabidka.Tables["dnr"].Rows.Count;

			impNabidek7LogFile = System.IO.File.CreateText(cestaLog);
			_boolImportProbehl = false;
			// Works on a copy, so the extra columns and key leave objekty_inv as the check loaded
			// it.
			DataTable _objekty_inv = objekty_inv.Copy();

			#region uprava objektu do stromu
			// Vlozeno pri importu, kdy nektere rozpcoty se v aspe priradily k objektum do podobjektu.
			try {
				// Every row starts at level 1, maximum level 1, with no parent mark.
				DataColumn dcur = new DataColumn("uroven",typeof(int));
				dcur.DefaultValue = 1;
				_objekty_inv.Columns.Add(dcur);
				dcur = new DataColumn("uroven_max", typeof(int));
				dcur.DefaultValue = 1;
				_objekty_inv.Columns.Add(dcur);
				dcur = new DataColumn("znacka_nadr", typeof(string));
				dcur.DefaultValue = "";
				_objekty_inv.Columns.Add(dcur);
				int i = 0;
				foreach (DataRow dr in _objekty_inv.Rows)
				{
					// Only level-1 rows look for children. Example: object "SO01" with k_kod 10
					// and a row "R1" with k_predch 10 give R1 uroven 2, uroven_max 2 and
					// znacka_nadr "SO01", while SO01 gets uroven_max 2.
					if ((int)dr["uroven"] == 1)
					{
						// najdu nejakeho potomka
						filter = "k_predch = " + dr["k_kod"].ToString();
						DataRow[] rps = _objekty_inv.Select(filter);
						if (rps.Length > 0)
						{
							for (int j = 0; j < rps.Length; j++)
							{
								xEtapyJeBool = true;
								rps[j]["uroven"] = 2;
								rps[j]["uroven_max"] = 2;
								rps[j]["znacka_nadr"] = dr["znacka"];
							}
							dr["uroven_max"] = 2;
						}
					}
					i++;
				}
				DataSet ds_tmp = new DataSet();
				ds_tmp.Tables.Add(_objekty_inv);
				// The key (znacka, uroven, znacka_nadr) lets Rows.Find locate a top-level object
				// by mark. Setting it throws ArgumentException when two rows share all three
				// values, and the catch below then aborts the import.
				_objekty_inv.PrimaryKey = new DataColumn[] { _objekty_inv.Columns["znacka"], _objekty_inv.Columns["uroven"], _objekty_inv.Columns["znacka_nadr"] };
			}
			catch (System.ArgumentException exc)
			{
				// Duplicate object marks: the reason is logged, the progress ends and the method
				// returns without setting the success flag.
				string s = exc.Message;
				impNabidek7LogFile.WriteLine(StringResource.GetString("strZnackyObjektuCiloveStavbyJsouDuplicitni")); // "Značky objektů cílové stavby jsou duplicitní. Toto je třeba odstranit a následně opakovat import.");
				impNabidek7LogFile.Close();
				if (callback != null)
				{
					callback.End();
				}
				_boolImportProbehl = false;
				impNabidek7LogFile.Close();
				return;
			}
			#endregion

			// Handles to the tables AkceClick created, looked up by the names of their source
			// tables.
			DataTable dtStavDilyNew = _dsDataSave.Tables["n_stav_dily"];
			DataTable dtSrHodnotyNew = _dsDataSave.Tables["n_sr_hodnoty"];
			DataTable dtPolozkyNew = _dsDataSave.Tables["n_polozky"];
			DataTable dtVariantaNew = _dsDataSave.Tables["n_zakazky_var"];
			DataTable dtKrListyNew = _dsDataSave.Tables["n_kr_listy"];

			// For each variant header whose vyber cell is checked, adds a new variant row. The
			// variant's new negative kod is copied back into the dnn row.
			foreach (DataRow item in _dsNabidka.Tables["dnn"].Rows)
			{
				int rImport = c1FlexGridVyberVariant.FindRow(item["c_var"], 0, c1FlexGridVyberVariant.Cols["c_var"].Index, false);
				if ((bool)c1FlexGridVyberVariant[rImport, "vyber"])
				{
					// NewRow already assigns the auto-increment kod, so it can be read before the
					// row is added.
					DataRow drNewVariant = dtVariantaNew.NewRow();
					drNewVariant["k_varianta"] = cilKodVarianty;
					drNewVariant["k_dodavatel"] = cilKodDodavatele;
					// The variant mark is c_var, and the budgets later look variants up by this
					// mark as a digit, e.g. "3".
					drNewVariant["znacka"] = item["c_var"];
					drNewVariant["nazev"] = item["popis"];
					// dnn has a kod column because SelectOleDBSrvRows adds one to every table it
					// loads.
					item["kod"] = drNewVariant["kod"];

					dtVariantaNew.Rows.Add(drNewVariant);
				}
			}

			if (callback != null)
			{
				// Progress runs from 0 to the number of budgets, with one step per budget.
				callback.Begin(0, pocetRozpoctu);
			}
			object[] oFind = new object[3];
			for (int t = 0; t < pocetRozpoctu; t++)
			{
				DataRow drDnr = _dsNabidka.Tables["dnr"].Rows[t];

				string zprava;
				// A non-blank rozpocet_i takes precedence over cis_rozp. The same rule picks the
				// kr_listy mark and the object search key below.
				if (drDnr["rozpocet_i"] != DBNull.Value && ((string)drDnr["rozpocet_i"]).Trim() != "") {
					zprava = string.Format(StringResource.GetString("strRozpocet") + ": {0}", (string)drDnr["rozpocet_i"]);
				} else {
					zprava = string.Format(StringResource.GetString("strRozpocet") + ": {0}", (string)drDnr["cis_rozp"]);
				}
				callback.SetText(zprava);
				impNabidek7LogFile.WriteLine(zprava);

				// Rows.Find needs the dnm primary key (c_rozpoctu, etapa) that the check set in
				// section 3.4, so the import only works on the dataset that check produced.
				object[] keyValues = new object[] { drDnr["cis_rozp"], drDnr["cobjektu"] };
				DataRow drDnm = _dsNabidka.Tables["dnm"].Rows.Find(keyValues);
				// A budget without a dnm row stops the whole import. Rows already added stay in
				// memory but are not saved, because the success flag stays false.
				if (drDnm == null)
				{
					impNabidek7LogFile.WriteLine(StringResource.GetString("strRozpocetZDnrNenalezen")); // "Kritická chyba, srdce importu, rozpočet ze souboru .DNR neexistuje v souboru .DNM.  Oprav soubory .DNR , .DNM a akci opakuj.");
					impNabidek7LogFile.Close();
					callback.End();
					_boolImportProbehl = false;
					return;
				}

				// vypocet variant
				int[] aVarinaty = new int[10];
				int j = 0;
				for (int i = 0; i < 10; i++)
				{
					if (Convert.ToBoolean(drDnm["V" + i.ToString()]))
					{
						aVarinaty[j++] = i;
					}
				}
				//Nejdrive vlozim hlavicku
				bool boolZkopirovano = false;
				for (int i = 0; i < j; i++)
				{
					// je varianta importovana?
					DataRow[] drVarianta = dtVariantaNew.Select(string.Format("znacka='{0}'", aVarinaty[i].ToString()));
					if (drVarianta.Length > 0)
					{
						// Chooses the VAT base slot. It is 0 by default, 1 when dph_p equals the
						// second rate and 2 when it equals the third; any other rate falls back to
						// slot 0.
						decimal decDPH = Convert.ToDecimal(drDnr["dph_p"]);
						int typSazby = 0;
						if (decDPH == dSazbaX2) typSazby = 1;
						else if (decDPH == dSazbaX3) typSazby = 2;
						DataRow drKrListyNew;
						int intKod;
						if (boolZkopirovano)
						{
							//Je potřeba do n_kr_listy, n_stav_dily, n_sr_hodnoty, n_polozky vložit i další data pokud byla vybrána další varianta a pak již není dění jednoho stejného rozpočtu
							drKrListyNew = dtKrListyNew.NewRow();
                            // Appended rows keep their order, so the last row is normally the copy
                            // made for the previous variant of this budget.
                            DataRow drPovodni = dtKrListyNew.Rows[dtKrListyNew.Rows.Count - 1];
							foreach (DataColumn dc in dtKrListyNew.Columns)
							{
								if (dc.ColumnName != "kod")
								{
									drKrListyNew[dc] = drPovodni[dc];
								}
							}
							// The variant row is picked by its mark, so deselected variants do not
							// shift which row is used.
							drKrListyNew["k_n_varianta"] = drVarianta[0]["kod"];
							// Both branches leave intKod equal to drKrListyNew["kod"]. The state
							// parts below use both.
							intKod = (int)drKrListyNew["kod"];
							dtKrListyNew.Rows.Add(drKrListyNew);
						}
						else
						{
							// Set before the lookup, so even after the continue below the next
							// variant takes the copy branch.
							boolZkopirovano = true;
							drKrListyNew = dtKrListyNew.NewRow();
							drKrListyNew["k_n_varianta"] = drVarianta[0]["kod"];
							// Search key in the order of the primary key: object mark, level 1, no
							// parent mark.
							oFind[0] = drDnr["cobjektu"];
							oFind[1] = 1;
							oFind[2] = "";
							DataRow drFindObj = _objekty_inv.Rows.Find(oFind);
							if (drFindObj == null)
							{
								impNabidek7LogFile.WriteLine(string.Format(StringResource.GetString("strNenalezenObjektSeZnackou"), (string)drDnr["cobjektu"]));
								// Object not found: the message is logged and the loop moves to
								// the next flagged variant with no kr_listy row and no items for
								// this one.
								continue;
							}
							DataRow[] drFind = null;
							// When this object has children, or when the target has no children at
							// all, it looks for a row marked like the budget at the object's
							// maximum level. Example for two levels: SO01 with uroven_max 2 and
							// budget "R1" gives znacka='R1' and uroven_max=2 and
							// znacka_nadr='SO01'.
							if ((int)drFindObj["uroven_max"] > 1 || !xEtapyJeBool)
							{
								if (drDnr["rozpocet_i"] != DBNull.Value && ((string)drDnr["rozpocet_i"]).Trim() != "")
								{
									oFind[0] = drDnr["rozpocet_i"];
								}
								else
								{
									oFind[0] = drDnr["cis_rozp"];
								}
								oFind[1] = (int)drFindObj["uroven_max"];
								if (xEtapyJeBool)
								{
									filter = string.Format("znacka = '{0}'  and uroven_max = {1} and znacka_nadr = '{2}'", ((string)oFind[0]).Trim(), oFind[1], drFindObj["znacka"]);
								}
								else
								{
									filter = string.Format("znacka = '{0}'  and uroven_max = {1}", ((string)oFind[0]).Trim(), oFind[1]);
								}
								drFind = _objekty_inv.Select(filter);
							}
							// With no match, or when a two-level target has no children under this
							// object, the stage falls back to the first row of the structure.
							if (drFind != null && drFind.Length > 0)
							{
								drKrListyNew["k_etapa"] = drFind[0]["kod"];
							}
							else
							{
								drKrListyNew["k_etapa"] = _objekty_inv.Rows[0]["kod"];
							}
							if (drDnr["rozpocet_i"] != DBNull.Value && ((string)drDnr["rozpocet_i"]).Trim() != "")
							{
								drKrListyNew["znacka"] = drDnr["rozpocet_i"];
							}
							else
							{
								drKrListyNew["znacka"] = drDnr["cis_rozp"];
							}
							drKrListyNew["nazev"] = drDnr["text"];
							drKrListyNew["oc"] = Convert.ToDecimal(drDnr["zakl_cena"]);
							drKrListyNew["oc_mena"] = Convert.ToDecimal(drDnr["zakl_cena"]);
							drKrListyNew["zaklad1"] = 0;
							drKrListyNew["zaklad2"] = 0;
							drKrListyNew["zaklad3"] = 0;
							// Puts the budget base into the slot chosen by typSazby. Example:
							// typSazby 1 fills zaklad2 and leaves the other two at zero.
							drKrListyNew["zaklad" + (typSazby + 1)] = Convert.ToDecimal(drDnr["zakl_cena"]);
							drKrListyNew["dph"] = Convert.ToDecimal(drDnr["dph"]);
							// Dates before 1900 are replaced; see opravDatum.
							drKrListyNew["dat_zadani"] = opravDatum(drDnr["dat_zad"]);
							drKrListyNew["dat_nabidky"] = opravDatum(drDnr["dat_nab"]);
							// Only the first variant's kr_listy key is written back to the dnr
							// row.
							drDnr["kod"] = drKrListyNew["kod"];
							intKod = (int)drKrListyNew["kod"];
							dtKrListyNew.Rows.Add(drKrListyNew);
						}
						//Uložení vazebních položek
						string nazevRozpoctu = ((string)drDnr["cis_rozp"]).Trim();
						string nazevObjektu = ((string)drDnr["cobjektu"]).Trim();
						// Selects this budget's items by budget code and object code, both
						// trimmed.
						filter = string.Format("c_rozpoctu='{0}' AND etapa='{1}'", nazevRozpoctu, nazevObjektu);
						DataRow[] dvFind = _dsNabidka.Tables["dnv"].Select(filter);
						modulNabidkyControl.AktualniModulNabidky.VratKodyZamenImpv7b(iVar.KodVety);
						foreach (var drDnv in dvFind)
						{
							string xCislo = ((string)drDnv["cis_sd"]).Trim();
							// Apostrophes are doubled so that the code can sit inside the quoted
							// filter.
							filter = "znacka='" + xCislo.Replace("'", "''") + "'";
							DataRow[] xDrCiselnik;
							try
							{
								// A filter that fails to evaluate counts as "not in the codebook".
								xDrCiselnik = _dsCiselnikSD_Save.Tables[0].Select(filter);
							}
							catch
							{
								xDrCiselnik = null;
							}
							// An item code missing from the SD codebook gets a new codebook row
							// with a negative kod, and its type comes from the category mapping.
							if (xDrCiselnik == null || xDrCiselnik.Length == 0)
							{
								// musi se vlozit znacka a pak uz jen vazby SR
								// uzivatel sam opravi ciselnik, ale neni treba vsechny nazvy nebo vazby nastavovat rucne a manualne
								xDrCiselnik = new DataRow[1];
								xDrCiselnik[0] = _dsCiselnikSD_Save.Tables[0].NewRow();
								try
								{
									// The new row's mark is the first character of the trimmed
									// code. An empty code throws on the index and leaves the mark
									// empty.
									xDrCiselnik[0]["znacka"] = Convert.ToString(xCislo[0]);
								}
								catch
								{
									xDrCiselnik[0]["znacka"] = "";
								}
								string typSR = Convert.ToString(((DataRow)drDnv)["typ_sd"]);
								xDrCiselnik[0]["k_typ_sr"] = htKL[((DataRow)drDnv)["typ_sd"].ToString()];
								_dsCiselnikSD_Save.Tables[0].Rows.Add(xDrCiselnik[0]);
							}

							// One state-part row per kr_listy row and item code. Later items with
							// the same code reuse the first row.
							filter = string.Format("k_n_kr_list={0} AND znacka='{1}'", drKrListyNew["kod"], xCislo);
							DataRow[] drFindStav = dtStavDilyNew.Select(filter);
							DataRow drStavDil;
							if (drFindStav.Length > 0)
							{
								drStavDil = drFindStav[0];
							}
							else
							{
								drStavDil = dtStavDilyNew.NewRow();
								drStavDil["k_typ_sr"] = xDrCiselnik[0]["k_typ_sr"];
								drStavDil["znacka"] = xCislo;
								drStavDil["k_n_kr_list"] = intKod;
								drStavDil["nazev"] = "";
								dtStavDilyNew.Rows.Add(drStavDil);
							} 
							// Each dnv row becomes exactly one item, linked to its state part
							// through that part's negative kod.
							DataRow nPolozka = dtPolozkyNew.NewRow();
							nPolozka["k_n_stav_dil"] = drStavDil["kod"];
							// The SR type comes from the category mapping for the item's typ_sd.
							nPolozka["k_typ_sr"] = htKL[((DataRow) drDnv)["typ_sd"].ToString()];
							nPolozka["znacka"] = ((DataRow)drDnv)["polozka"];
							nPolozka["varianta"] = Convert.ToString(((DataRow)drDnv)["typ"]).Trim();
							nPolozka["nazev"] = GlobalObj.VratJakoTextIDBnull(((DataRow)drDnv)["popis"]);
							nPolozka["nazev_jazyk"] = GlobalObj.VratJakoTextIDBnull(((DataRow)drDnv)["popis1"]);
							nPolozka["popis"] = GlobalObj.VratJakoTextIDBnull(((DataRow)drDnv)["text"]);
							nPolozka["por_cislo"] = Convert.ToInt32(((DataRow)drDnv)["pc_pol"]);
							DataRow drMJ = null;
							// Unit lookup order: an exact Rows.Find when marks are unique, else
							// the first exact Select match, then the first mark that starts with
							// the value. Example: "kus" with only "kusy" in the codebook finds
							// "kusy" through the LIKE filter. With no match, k_mj keeps its
							// default.
							if (boolCiselnikMJmaPrimary)
							{
								drMJ = _dsCiselnikMJ.Tables[0].Rows.Find(new object[] { Convert.ToString(((DataRow)drDnv)["MJ"]).Trim() });
							}
							else
							{
								filter = string.Format("znacka = '{0}'", Convert.ToString(((DataRow)drDnv)["MJ"]).Trim());
								DataRow[] drMnj = _dsCiselnikMJ.Tables[0].Select(filter);
								if (drMnj.Length > 0)
								{
									drMJ = drMnj[0];
								}
							}
							if (drMJ == null)
							{
								filter = string.Format("znacka LIKE'{0}%'", Convert.ToString(((DataRow) drDnv)["MJ"]).Trim());
								DataRow[] drMnj = _dsCiselnikMJ.Tables[0].Select(filter);
								if (drMnj.Length > 0)
								{
									drMJ = drMnj[0];
								}
							}
							if (drMJ != null)
							{
								nPolozka["k_mj"] = drMJ["kod"];
							}
							// The quantity columns were widened in the temp file before loading.
							nPolozka["mnozstvi"] = Convert.ToDecimal(((DataRow)drDnv)["mnozstvi"]);
							nPolozka["vymera"] = GlobalObj.VratJakoTextIDBnull(((DataRow)drDnv)["vyraz"]);
							nPolozka["typ_sazby"] = typSazby;
							nPolozka["joc"] = Convert.ToDecimal(((DataRow)drDnv)["jedn_cena"]);
							nPolozka["jhm1"] = Convert.ToDecimal(((DataRow)drDnv)["jedn_hmot"]);
							dtPolozkyNew.Rows.Add(nPolozka);
							// One SR-value row per SR type and kr_listy row. OC accumulates unit
							// price times quantity without rounding. Example: 2 × 150.50 and 3 ×
							// 10 of one type give OC 331.
							DataRow[] drSmFind = dtSrHodnotyNew.Select(string.Format("k_typ_sr = {0} AND k_n_kr_list = {1}", (int)nPolozka["k_typ_sr"], (int)drKrListyNew["kod"]));
							DataRow dtSmNew = null;
							if (drSmFind.Length > 0)
							{
								dtSmNew = drSmFind[0];
							}
							else
							{
								dtSmNew = dtSrHodnotyNew.NewRow();
								dtSmNew["k_typ_sr"] = nPolozka["k_typ_sr"];
								dtSmNew["k_n_kr_list"] = drKrListyNew["kod"];
								dtSmNew["OC"] = 0;
								dtSrHodnotyNew.Rows.Add(dtSmNew);
							}
							dtSmNew["OC"] = (decimal)dtSmNew["OC"] + ((decimal)nPolozka["joc"] * (decimal)nPolozka["mnozstvi"]);
						}
					}
				}
				// One progress step per budget, even when none of its variants was imported.
				if (callback != null)
				{
					callback.Increment(1);
				}
			}

			// Success only closes the log and sets the flag. The database save happens later on
			// the UI thread in DokonciImport.
			impNabidek7LogFile.WriteLine(StringResource.GetString("strDataProImportNabidekUspesneZpracovana")); // "Data pro import nabídek byla úspěšně zpracována.");
            impNabidek7LogFile.WriteLine(StringResource.GetString("strSqlServerKUlozeni"));// "Nyní následuje hlavní etapa - ukládání do DB SQL Serveru. Po dobu ukládání se program nevrajcí do Visual FoxPro!");
			impNabidek7LogFile.Close();
			_boolImportProbehl = true;
			if (callback != null)
			{
				callback.End();
			}
		}

		/// <summary>
		/// Describes one multi-table save. Each element pairs the empty table from
		/// _dsDataSaveStruktura with the filled one from _dsDataSave, and each
		/// PridejVazbuNaJinyPrvek call names a child element and the column that holds this
		/// element's kod. The links match the columns filled in ProvedImportNabidek: k_n_varianta,
		/// k_n_kr_list and k_n_stav_dil.
		/// </summary>
		private bool SaveImportu()
		{
			CSaveMultiPriprava smp = new CSaveMultiPriprava();
			CPrvekSaveMultiPriprava csmpCsd = smp.NovyPrvek("c_stav_dily");
			// The codebook is passed as both the old and the new table.
			csmpCsd.PridatTabulkuPorovnanim(_dsCiselnikSD_Save.Tables["c_stav_dily"], _dsCiselnikSD_Save.Tables["c_stav_dily"]);

			CPrvekSaveMultiPriprava csmpNzv = smp.NovyPrvek("n_zakazky_var");
			csmpNzv.PridatTabulkuPorovnanim(_dsDataSaveStruktura.Tables["n_zakazky_var"], _dsDataSave.Tables["n_zakazky_var"]);
			csmpNzv.PridejVazbuNaJinyPrvek("n_kr_listy", "k_n_varianta");

			CPrvekSaveMultiPriprava csmpNkl = smp.NovyPrvek("n_kr_listy");
			csmpNkl.PridatTabulkuPorovnanim(_dsDataSaveStruktura.Tables["n_kr_listy"], _dsDataSave.Tables["n_kr_listy"]);
			csmpNkl.PridejVazbuNaJinyPrvek("n_stav_dily", "k_n_kr_list");
			csmpNkl.PridejVazbuNaJinyPrvek("n_sr_hodnoty", "k_n_kr_list");

			CPrvekSaveMultiPriprava csmpNsd = smp.NovyPrvek("n_stav_dily");
			csmpNsd.PridatTabulkuPorovnanim(_dsDataSaveStruktura.Tables["n_stav_dily"], _dsDataSave.Tables["n_stav_dily"]);
			csmpNsd.PridejVazbuNaJinyPrvek("n_polozky", "k_n_stav_dil");

			CPrvekSaveMultiPriprava csmpNsr = smp.NovyPrvek("n_sr_hodnoty");
			csmpNsr.PridatTabulkuPorovnanim(_dsDataSaveStruktura.Tables["n_sr_hodnoty"], _dsDataSave.Tables["n_sr_hodnoty"]);

			CPrvekSaveMultiPriprava csmpNpol = smp.NovyPrvek("n_polozky");
			csmpNpol.PridatTabulkuPorovnanim(_dsDataSaveStruktura.Tables["n_polozky"], _dsDataSave.Tables["n_polozky"]);
			
			try {
				// Any exception from the save is shown and reported as false.
				GlobalObj.modulAspeI.SaveMulti(ref smp, true);
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
				return false;
			}
			return true;
		}    

		/// <summary>
		/// Thread-pool entry point. An exception from the import marks it as failed, closes the log
		/// and ends the progress so that ShowDialog in AkceClick returns. The exception text is not
		/// logged.
		/// </summary>
		private void DoSomeWork(object status)
		{
			IProgressCallback callback = status as IProgressCallback;
			try
			{
				ProvedImportNabidek(callback);
			}
			catch (Exception)
			{
				_boolImportProbehl = false;
				if (impNabidek7LogFile != null) impNabidek7LogFile.Close();
				if (callback != null) callback.End();
			}
		}

		/// <summary>
		/// Deletes the temp folder and shows the lines of import.log, a file other than cestaLog,
		/// in listBox1.
		/// </summary>
		private void ts_OnOperaceHotova(object status)
		{
			ZrusTempFolder();

			// načtení souboru s logem do listboxu
			listBox1.Items.Clear();
			listBox1.BeginUpdate();
			string radekLogu;
			StreamReader logReader = new StreamReader(AspeSdilene.Tools.CestaProUkladaniLogu + @"\import.log");
			while ((radekLogu = logReader.ReadLine()) != null) {
				listBox1.Items.Add(radekLogu);
			}
			listBox1.EndUpdate();
			logReader.Close();
		}

		/// <summary>
		/// On a chosen supplier, stores its code and enables the check button. DBNull means the
		/// choice was cleared.
		/// </summary>
		void ucAutoLookUp_Investor_OnMHDVyberUdaje(object zdroj, bool Changed)
		{
			if (ucAutoLookUp_Dodavatel.likeTextBox.KodX != DBNull.Value) {
				cilKodDodavatele = (int)ucAutoLookUp_Dodavatel.likeTextBox.KodX;
				buttonKontrolaNabidek.Enabled = true;
				wizardPage1.SubTitle = StringResource.GetString("strProvedteKontroluImportu"); // "Proveďte kontrolu importu";
			}
		}
		
		/// <summary>
		/// Opens the check log, runs ProvedKontrolu on the temp copies and writes the verdict. It
		/// then enables printing, closes the log and shows it in listBoxKontrola with the last line
		/// selected. ProvedKontrolu writes into the same open log, so the file must stay open
		/// across that call.
		/// </summary>
		private void buttonKontrolaNabidek_Click(object sender, EventArgs e)
		{
			Kontrola7LogFile = System.IO.File.CreateText(cestaLogKontrola);
			Kontrola7LogFile.WriteLine(StringResource.GetString("strProtokolOKontroleDat")); // "Protokol o kontrole dat pro import nabídek");
			Kontrola7LogFile.WriteLine("");

			// The variant code comes from iVar, the same value the constructor stored in
			// cilKodVarianty.
			if (ProvedKontrolu(iVar.KodVety, _tmp_folder, _prefix)) {
				Kontrola7LogFile.WriteLine("=============================================================");
				Kontrola7LogFile.WriteLine(StringResource.GetString("strKontrolaDatVPoradku")); // "Kontrola dat proběhla v pořádku. Import je možný pokračovat.");
			} else {
				Kontrola7LogFile.WriteLine("=============================================================");
				Kontrola7LogFile.WriteLine(StringResource.GetString("strKontrolaDatFail")); // "Kontrola dat proběhla s chybami. Import nabídek nelze prozakat.");
			}
			button2.Enabled = true;

			Kontrola7LogFile.Close();
			// načtení souboru s logem do listboxu
			listBoxKontrola.Items.Clear();
			listBoxKontrola.BeginUpdate();
			string radekLogu;
			StreamReader logReader = new StreamReader(cestaLogKontrola);
			while ((radekLogu = logReader.ReadLine()) != null) {
				listBoxKontrola.Items.Add(radekLogu);
			}
			logReader.Close();
			listBoxKontrola.EndUpdate();
			// The log always holds at least the header and verdict lines, so the last index is
			// valid.
			listBoxKontrola.SetSelected(listBoxKontrola.Items.Count - 1, true);
			// ošetření přechodu
			wizardPage1.SubTitle = StringResource.GetString("strStiskneteDalsi"); // "Stiskněte tlačítko Další";
		}

		#region Dokonceni importu....
		/// <summary>
		/// A click in the top-left 14×14 pixels of the variant grid opens the selection menu for
		/// the vyber column. The Next button is re-evaluated after it returns.
		/// </summary>
		private void c1FlexGrid1_MouseUp(object sender, MouseEventArgs e)
		{
			if (c1FlexGridVyberVariant.SelectionMode != SelectionModeEnum.RowRange) {
				return;
			}
			if ((e.Y <= 14) && (e.X < 14)) {
				VyberoveMenu vyberoveMenu1 = new VyberoveMenu();
				vyberoveMenu1.Init(_dsNabidka, "dnr", c1FlexGridVyberVariant, "vyber");
				vyberoveMenu1.vyberZobrazMenu(c1FlexGridVyberVariant.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
				OsetriTlacitkoDalsiPage2();
			}
		}

		/// <summary>
		/// Enables Next when at least one variant row is ticked. _boolVybrano is not changed, and
		/// NastavButtony on this page looks only at that flag.
		/// </summary>
		private void OsetriTlacitkoDalsiPage2()
		{
			bool jeVybrano = false;
			for (int i = 1; i < c1FlexGridVyberVariant.Rows.Count; i++) {
				if ((bool) c1FlexGridVyberVariant[i, "vyber"]) {
					jeVybrano = true;
					break;
				}

			}
			if (jeVybrano) {
				wizardControl1.EnableNextButton = WizardControl.Status.Yes;
			} else {
				wizardControl1.EnableNextButton = WizardControl.Status.No;
			}
		}

		/// <summary>
		/// Only the vyber column can be edited.
		/// </summary>
		private void c1FlexGrid1_BeforeEdit(object sender, RowColEventArgs e)
		{
			if (c1FlexGridVyberVariant.Cols[e.Col].Name == "vyber") {
				e.Cancel = false;
			} else {
				e.Cancel = true;
			}
		}

		private void c1FlexGrid1_EnterCell(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Re-evaluates Next after each edit of the tick column.
		/// </summary>
		private void c1FlexGridVyberVariant_AfterEdit(object sender, RowColEventArgs e)
		{
			OsetriTlacitkoDalsiPage2();
		}

		#endregion

		/// <summary>
		/// Shows the import log. After a successful import it counts the rows in the five save
		/// tables, saves them under a wait cursor, and either leaves only Finish enabled or marks
		/// the failure. Example: 1 variant, 4 kr_listy, 10 state parts, 6 SR values and 50 items
		/// report 71 rows; new codebook rows are not counted.
		/// </summary>
		public void DokonciImport()
		{

			// načtení souboru s logem do listboxu
			listBox1.Items.Clear();
			listBox1.BeginUpdate();
			string radekLogu;
			// Reads cestaLog, which the worker closed before the page switch.
			StreamReader logReader = new StreamReader(cestaLog);
			while ((radekLogu = logReader.ReadLine()) != null) {
				listBox1.Items.Add(radekLogu);
			}
			logReader.Close();
			
			if (_boolImportProbehl) {
				int pocetR = 0;
				foreach (DataTable dt in _dsDataSave.Tables) {
					pocetR += dt.Rows.Count;
				}
				listBox1.Items.Add("==========================================================");
				listBox1.Items.Add(StringResource.GetString("strProvadiSeUlozeni") + pocetR + " vět)");
				listBox1.EndUpdate();
				listBox1.Refresh();
				listBox1.SetSelected(listBox1.Items.Count - 1, true);
				Cursor oldCur = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				// Runs on the UI thread. The cursor is only a hint while the form is busy.
				bool ulozeno = SaveImportu();
				Cursor.Current = oldCur;
				if (!ulozeno) {
					listBox1.Items.Add(StringResource.GetString("strImportNezdaren")); // "Import se nezdařil"
					OznacNezdarenyImport();
					return;
				}

				listBox1.Items.Add(StringResource.GetString("strUlozeniDatUspesneDokonceno")); // "Uložení dat proběhlo úspěšně");
				listBox1.SetSelected(listBox1.Items.Count - 1, true);

				// After a successful save only Finish stays available, and FinishClick closes the
				// form from this page.
				wizardControl1.EnableNextButton = WizardControl.Status.No;
				wizardControl1.EnableBackButton = WizardControl.Status.No;
				wizardControl1.EnableCancelButton = WizardControl.Status.No;
				wizardControl1.EnableFinishButton = WizardControl.Status.Yes;            
			} else {
				listBox1.Items.Add("==========================================================");
				listBox1.Items.Add(StringResource.GetString("strImportNezdaren")); // "Import se nezdařil"
				listBox1.EndUpdate();
				listBox1.Refresh();
				OznacNezdarenyImport();
			}
		}

		/// <summary>
		/// Selects the last log line, the failure message, and leaves only Back and Cancel enabled.
		/// </summary>
		private void OznacNezdarenyImport()
		{
			listBox1.SetSelected(listBox1.Items.Count - 1, true);
			wizardControl1.EnableNextButton = WizardControl.Status.No;
			wizardControl1.EnableBackButton = WizardControl.Status.Yes;
			wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
			wizardControl1.EnableFinishButton = WizardControl.Status.No;
		}

		/// <summary>
		/// Replaces any DateTime before the year 1900 with 1 January 1900, e.g. 1899-12-30 becomes
		/// 1900-01-01. Non-DateTime values such as DBNull are returned unchanged.
		/// </summary>
		private object opravDatum(object datum)
		{
			if (datum is DateTime) {
				if (((DateTime)datum).Year >= 1900) {
					return datum;
				} else {
					return new DateTime(1900, 1, 1);
				}
			}
			return datum;
		}
		
		/// <summary>
		/// Prints a copy of the check results. The copy gets a first row with "order mark - order
		/// name" and the supplier text, and a last row stating whether the data passed. It is
		/// handed as the only argument to the ImportNab7 report.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			DataTable dt = log_dt.Copy();
			DataRow dr = dt.NewRow();
			string vystup = string.Empty;
			DataSet ds1 = (iVar.Parent as IZakazka).VratVlastnosti(new string[] { "znacka", "nazev" });
			if (ds1 != null && ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
			{
				// Non-string values such as DBNull are skipped. The " - " separator is added
				// whenever the order row exists.
				if (ds1.Tables[0].Rows[0]["znacka"] is string)
				{
					vystup = ds1.Tables[0].Rows[0]["znacka"].ToString().Trim();
				}
				vystup += " - ";
				if (ds1.Tables[0].Rows[0]["nazev"] is string)
				{
					vystup += ds1.Tables[0].Rows[0]["nazev"].ToString().Trim();
				}
			}
			dr["kontrola_typ"] = vystup;
			dr["vysledek"] = this.ucAutoLookUp_Dodavatel.likeTextBox.Text;
			dt.Rows.InsertAt(dr,0);
			dr = dt.NewRow();
			dr["kontrola_typ"] = _boolVstupniKontrolaOK ? StringResource.GetString("strDataValid") : StringResource.GetString("strDataInvalid"); // "Data jsou validní" : "Data jsou nevalidní";
			dt.Rows.Add(dr);
			object[] oo = new object[] { dt };
			Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.ImportNab7, oo);
		}


		/// <summary>
		/// Changes mnozstvi and mnozstvi_p of the given table file in the temp folder to
		/// Numeric(19,6) through OLE DB. Only the temp copy is changed, and exceptions are not
		/// caught here.
		/// </summary>
		private void RozsireniMnozstvi10_6DriverBug(string sourcedirectory, string table)
		{
			using (OleDbConnection oleDbConn = new OleDbConnection ( String.Format("Provider=VFPOLEDB.1; Data Source={0};", sourcedirectory)))
			{
				oleDbConn.Open();
				string query = String.Format("ALTER TABLE '{0}' ALTER COLUMN {1} Numeric(19,6); ", table, "mnozstvi");

				OleDbCommand oleDbCmd = new OleDbCommand(query, oleDbConn);
				// The ALTER statements return nothing, so the ExecuteScalar result is ignored.
				oleDbCmd.ExecuteScalar();
				query = String.Format("ALTER TABLE '{0}' ALTER COLUMN {1} Numeric(19,6)", table, "mnozstvi_p");
				oleDbCmd.CommandText = query;
				oleDbCmd.ExecuteScalar();
			}
		}

		/// <summary>
		/// Appends a new table to dsDestination and fills its schema and rows from the query. It
		/// returns the row count, or -1 when loading fails. The table is appended even on failure,
		/// so callers can always rename the last table. FillSchema with SchemaType.Source supplies
		/// the column types and MaxLength that kontrolujSloupec checks.
		/// </summary>
		public int SelectOleDBSrvRows(string DataSourceDirectory, string query, DataSet dsDestination)
		{
			// http://msdn.microsoft.com/en-us/library/ms971481.aspx
			// http://msdn.microsoft.com/en-us/library/ms971489.aspx
			// http://msdn.microsoft.com/en-us/library/ms971561.aspx Working with DataSets

			OleDbConnection oleDbConn = new OleDbConnection(String.Format("Provider=VFPOLEDB.1; Data Source={0};", DataSourceDirectory));
			oleDbConn.Open();
	
			dsDestination.Tables.Add(new DataTable());

			OleDbDataAdapter oleDBAdapter = new OleDbDataAdapter();

			oleDBAdapter.SelectCommand = new OleDbCommand(query, oleDbConn);
			int count;
			try {
				oleDBAdapter.FillSchema(dsDestination.Tables[dsDestination.Tables.Count - 1], SchemaType.Source);
				
				count = oleDBAdapter.Fill(dsDestination.Tables[dsDestination.Tables.Count - 1]);
			} catch (Exception) {
				// The finally block still closes the connection on this early return.
				return -1;
			}
			finally
			{
				oleDbConn.Close();
			}
			try
			{
				// Adds the int kod column that later receives new negative keys in dnn and dnr. If
				// the file already has a kod column, the add throws; a message is shown but the
				// count is still returned.
				dsDestination.Tables[dsDestination.Tables.Count - 1].Columns.Add(new DataColumn("kod", typeof(int)));
			}
			catch
			{
				MessageBox.Show(this, StringResource.GetString("strDataLoadingFailed"));
			}
			return count;
		}


		/// <summary>
		/// Loads the offer files from the temp folder into a new _dsNabidka. For prefix "ABC" they
		/// are ABC.dnr, ABCz.dnz, ABCn.dnn, ABCm.dnm, ABCe.dne, ABCv.dnv and the optional ABCc.dnc,
		/// stored as tables dnr, dnz, dnn, dnm, dne, dnv and dnc. Every missing required table adds
		/// a log row and makes the result false.
		/// </summary>
		public bool NactiDataDoPracovnihoDatasetu(string _temp_folder, string fileName)
		{
			_dsNabidka = new DataSet();
			DataRow dr;
			bool returnValue = true;

			// The name is quoted in the queries, so a name containing an apostrophe is rejected
			// before any query runs.
			if (fileName != null && fileName.IndexOf('\'') >= 0) {
				dr = log_dt.NewRow();
				dr["kontrola_typ"] = StringResource.GetString("strChybiTabulka") + ":";
				dr["vysledek"] = fileName + ".dnr";
				log_dt.Rows.Add(dr);
				return false;
			}

			// nutne rozsireni mnozstvi protoze chyba v driveru! : Vyjimka - OleDbException (0x80040E37): Data type mismatch in criteria expression. v drivley jsou od vetse verze 10 protoze je tam presnost pouze 13 mist a schazi 6 aby tam dany driverem pridane napocitane pole melo 19 + 6.
			string query = string.Format("SELECT * FROM '{0}'", fileName + ".dnr");
			// dnr must return at least one row, while the other files only need to load; an empty
			// dnr fails here.
			if (SelectOleDBSrvRows(_temp_folder, query, _dsNabidka) <= 0) {
				dr = log_dt.NewRow();
				dr["kontrola_typ"] = StringResource.GetString("strChybiTabulka") + ":";
                dr["vysledek"] = fileName + ".dnr";
				log_dt.Rows.Add(dr);
				returnValue = false;
			}
			_dsNabidka.Tables[_dsNabidka.Tables.Count - 1].TableName = "dnr";
			// Must run before dnv is selected in the loop below.
			RozsireniMnozstvi10_6DriverBug(_temp_folder, fileName + "v.dnv");
			char[] pole = new char[] { 'z', 'n', 'm', 'e', 'v' };
			foreach (var item in pole) {
                // Example: item 'z' gives SELECT * FROM 'ABCz.dnz'.
                query = string.Format("SELECT * FROM '{0}{1}.dn{1}'", fileName, item);
                if (SelectOleDBSrvRows(_temp_folder, query, _dsNabidka) < 0)
                {
					dr = log_dt.NewRow();
					dr["kontrola_typ"] = StringResource.GetString("strChybiTabulka") + ":";
					dr["vysledek"] = fileName + item + ".dn" + item;
					log_dt.Rows.Add(dr);
					returnValue = false;
				}
				_dsNabidka.Tables[_dsNabidka.Tables.Count - 1].TableName = "dn" + item;
			}
			query = string.Format("SELECT * FROM '{0}'", fileName + "c.dnc");
			// dnc is optional. A failure is not logged, and the table keeps its default name.
			if (SelectOleDBSrvRows(_temp_folder, query, _dsNabidka) >= 0) {
				_dsNabidka.Tables[_dsNabidka.Tables.Count - 1].TableName = "dnc";
			}
			return returnValue;
		}

		#region kontrola
		/// <summary>
		/// Checks one column of a loaded table. A present column must have exactly the given type,
		/// and a string column with a limit above zero must not be declared wider than that limit.
		/// A missing column fails only when it is required. Each failure adds one log row. Example:
		/// dnv.typ_sd declared with width 2 against limit 1 logs the width error with 2 as the
		/// wrong value and 1 as the right one.
		/// </summary>
		private bool kontrolujSloupec(string tabulka, string sloupec, Type typ, int iDelka, bool povinne)
		{
			DataRow dr;
			DataColumnCollection dtC = _dsNabidka.Tables[tabulka].Columns;
			if (dtC.Contains(sloupec)) {
				if (dtC[sloupec].DataType != typ) {
					dr = log_dt.NewRow();
					dr["kontrola_typ"] = tabulka + "." + sloupec;
					dr["vysledek"] = StringResource.GetString("strWrongDataType"); // "Nesprávný datový typ";
					log_dt.Rows.Add(dr);
					return false;
				} else if (typ == typeof(string)) {
					if (iDelka > 0) {
						if (dtC[sloupec].MaxLength > iDelka) {
							dr = log_dt.NewRow();
							dr["kontrola_typ"] = tabulka + "." + sloupec;
							dr["vysledek"] = StringResource.GetString("strWrongMaxLength"); // strWrongMaxLength;
							dr["chybna h."] = dtC[sloupec].MaxLength;
							dr["spravna h."] = iDelka;
							log_dt.Rows.Add(dr);
							return false;
						}
					}
				}
			} else {
				// pokud se nenachazi sloupec v datasetu tak je buď povinný nebo jen volitelny.
				if (povinne) {
					dr = log_dt.NewRow();
					dr["kontrola_typ"] = tabulka + "." + sloupec;
					dr["vysledek"] = StringResource.GetString("strFieldMissing"); // "Chybí zadaný sloupec.";
					log_dt.Rows.Add(dr);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Column rules for the order file dnz. The non-short-circuit &amp; runs and logs every
		/// rule even after one fails. A failure clears _boolVstupniKontrolaOK, which this method
		/// never sets back to true.
		/// </summary>
		private bool kontrolujStavbu()
		{
			bool xKontrola;
			xKontrola = kontrolujSloupec("dnz","zakazka",typeof(string), 15, true) &
						kontrolujSloupec("dnz", "nazev", typeof(string), 60, true) &
						kontrolujSloupec("dnz", "angl_nazev", typeof(string), 60, false) &
						kontrolujSloupec("dnz", "stav", typeof(decimal), -1, false) &
						kontrolujSloupec("dnz", "cena", typeof(decimal), -1, true) &
						kontrolujSloupec("dnz", "dph", typeof(decimal), -1, true) &
						kontrolujSloupec("dnz", "subd", typeof(decimal), -1, false) &
						kontrolujSloupec("dnz", "subd_cizi", typeof(decimal), -1, false) &
						kontrolujSloupec("dnz", "subd_vlast", typeof(decimal), -1, false) &
						kontrolujSloupec("dnz", "fa", typeof(decimal), -1, false) &
						kontrolujSloupec("dnz", "cerpano", typeof(decimal), -1, false) &
						kontrolujSloupec("dnz", "uhrazeno", typeof(decimal), -1, false) &
						kontrolujSloupec("dnz", "zahajeni", typeof(DateTime), -1, true) &
						kontrolujSloupec("dnz", "dokonceni", typeof(DateTime), -1, true) &
						kontrolujSloupec("dnz", "predani", typeof(DateTime), -1, false) &
						kontrolujSloupec("dnz", "dobazaruky", typeof(decimal), -1, false) &
						kontrolujSloupec("dnz", "dat_zaruky", typeof(DateTime), -1, false) &
						kontrolujSloupec("dnz", "flag", typeof(bool), -1, false) &
						kontrolujSloupec("dnz", "export", typeof(bool), -1, false) &
						kontrolujSloupec("dnz", "za_zhotov", typeof(string), 25, false) &
						kontrolujSloupec("dnz", "za_objedn", typeof(string), 25, false) &
						kontrolujSloupec("dnz", "za_zhot_f", typeof(string), 25, false) &
						kontrolujSloupec("dnz", "za_obje_f", typeof(string), 25, false) &
						kontrolujSloupec("dnz", "za_zhotov2", typeof(string), 25, false) &
						kontrolujSloupec("dnz", "za_objedn2", typeof(string), 25, false) &
						kontrolujSloupec("dnz", "za_zhot_f2", typeof(string), 25, false) &
						kontrolujSloupec("dnz", "za_obje_f2", typeof(string), 25, false) &
						kontrolujSloupec("dnz", "kde", typeof(string), 20, false) &
						kontrolujSloupec("dnz", "odberatel", typeof(string), 5, false) &
						kontrolujSloupec("dnz", "zakazka1", typeof(string), 20, false) &
						kontrolujSloupec("dnz", "zaokrou_mn", typeof(int), -1, false) &
						kontrolujSloupec("dnz", "monitoring", typeof(string), 20, false);
			if (!xKontrola) _boolVstupniKontrolaOK = false;
			return xKontrola;
		}

		/// <summary>
		/// Column rules for the object file dne, combined with &amp; the same way as for dnz.
		/// </summary>
		private bool kontrolujObjekty()
		{
			bool xKontrola;
			xKontrola = kontrolujSloupec("dne", "zakazka", typeof(string), 15, true) &
						kontrolujSloupec("dne", "etapa", typeof(string), 15, true) &
						kontrolujSloupec("dne", "nazev", typeof(string), 60, true) &
						kontrolujSloupec("dne", "angl_nazev", typeof(string), 60, false) &
						kontrolujSloupec("dne", "investor", typeof(string), 20, false) &
						kontrolujSloupec("dne", "stav", typeof(decimal), -1, false) &
						kontrolujSloupec("dne", "mj", typeof(string), 10, true) &
						kontrolujSloupec("dne", "pocet_mj", typeof(decimal), -1, true) &
						kontrolujSloupec("dne", "cena", typeof(decimal), -1, true) &
						kontrolujSloupec("dne", "dph", typeof(decimal), -1, true) &
						kontrolujSloupec("dne", "subd", typeof(decimal), -1, false) &
						kontrolujSloupec("dne", "subd_cizi", typeof(decimal), -1, false) &
						kontrolujSloupec("dne", "subd_vlast", typeof(decimal), -1, false) &
						kontrolujSloupec("dne", "cerpano", typeof(decimal), -1, false) &
						kontrolujSloupec("dne", "fa", typeof(decimal), -1, false) &
						kontrolujSloupec("dne", "uhrazeno", typeof(decimal), -1, false) &
						kontrolujSloupec("dne", "zahajeni", typeof(DateTime), -1, true) &
						kontrolujSloupec("dne", "dokonceni", typeof(DateTime), -1, true) &
						kontrolujSloupec("dne", "predani", typeof(DateTime), -1, false) &
						kontrolujSloupec("dne", "zp_cerp", typeof(decimal), -1, false) &
						kontrolujSloupec("dne", "mh_cerp", typeof(decimal), -1, false);
			if (!xKontrola) _boolVstupniKontrolaOK = false;
			return xKontrola;
		}

		/// <summary>
		/// Column rules for the budget file dnr, including rozpocet_i and the dates used by the
		/// import.
		/// </summary>
		private bool kontrolujRozpocty()
		{
			bool xKontrola;
			xKontrola = kontrolujSloupec("dnr", "cis_rozp", typeof(string), 15, true) &
						kontrolujSloupec("dnr", "rozpocet_i", typeof(string), 15, true) &
						kontrolujSloupec("dnr", "text", typeof(string), 60, true) &
						kontrolujSloupec("dnr", "dat_zakl", typeof(string), 30, false) &
						kontrolujSloupec("dnr", "cstavby", typeof(string), 15, true) &
						kontrolujSloupec("dnr", "nazevs", typeof(string), 60, false) &
						kontrolujSloupec("dnr", "cobjektu", typeof(string), 15, true) &
						kontrolujSloupec("dnr", "nazevo", typeof(string), 60, false) &
						kontrolujSloupec("dnr", "investor", typeof(string), 30, true) &
						kontrolujSloupec("dnr", "projektant", typeof(string), 30, true) &
						kontrolujSloupec("dnr", "zakl_cena", typeof(decimal), -1, true) &
						kontrolujSloupec("dnr", "dph_p", typeof(decimal), -1, true) &
						kontrolujSloupec("dnr", "dph", typeof(decimal), -1, true) &
						kontrolujSloupec("dnr", "pocet_mj", typeof(decimal), -1, true) &
						kontrolujSloupec("dnr", "mj", typeof(string), 10, true) &
						kontrolujSloupec("dnr", "jc", typeof(decimal), -1, true) &
						kontrolujSloupec("dnr", "vypracoval", typeof(string), 15, true) &
						kontrolujSloupec("dnr", "vypr_nab", typeof(string), 25, false) &
						kontrolujSloupec("dnr", "dat_zad", typeof(DateTime), -1, true) &
						kontrolujSloupec("dnr", "dat_nab", typeof(DateTime), -1, true) &
						kontrolujSloupec("dnr", "popis1", typeof(string), -1, false);
			if (!xKontrola) _boolVstupniKontrolaOK = false;
			return xKontrola;
		}

		/// <summary>
		/// Column rules for the item file dnv. typ_sd may be at most one character, which is the
		/// key of the category mapping.
		/// </summary>
		private bool kontrolujPolozky()
		{
			bool xKontrola;
			xKontrola = kontrolujSloupec("dnv", "zakazka", typeof(string), 15, true) &
						kontrolujSloupec("dnv", "etapa", typeof(string), 15, true) &
						kontrolujSloupec("dnv", "c_rozpoctu", typeof(string), 15, true) &
						kontrolujSloupec("dnv", "typ_sd", typeof(string), 1, false) &
						kontrolujSloupec("dnv", "cis_sd", typeof(string), 10, true) &
						kontrolujSloupec("dnv", "popis_sd", typeof(string), 60, false) &
						kontrolujSloupec("dnv", "popis_sd1", typeof(string), 150, false) &
						kontrolujSloupec("dnv", "typ", typeof(string), 3, true) &
						kontrolujSloupec("dnv", "polozka", typeof(string), 12, true) &
						kontrolujSloupec("dnv", "k_polozka", typeof(string), 15, false) &
						kontrolujSloupec("dnv", "dat_zakl", typeof(string), 30, false) &
						kontrolujSloupec("dnv", "rozp_dod", typeof(decimal), -1, true) &
						kontrolujSloupec("dnv", "c_dodatku", typeof(decimal), -1, false) &
						kontrolujSloupec("dnv", "pol_dod", typeof(bool), -1, false) &
						kontrolujSloupec("dnv", "pc_pol", typeof(decimal), -1, true) &
						kontrolujSloupec("dnv", "popis", typeof(string), 80, true) &
						kontrolujSloupec("dnv", "popis1", typeof(string), -1, false) &
						kontrolujSloupec("dnv", "text", typeof(string), -1, true) &
						kontrolujSloupec("dnv", "mj", typeof(string), 10, true) &
						kontrolujSloupec("dnv", "mj1", typeof(string), 10, false) &
						kontrolujSloupec("dnv", "vyraz", typeof(string), -1, true) &
						kontrolujSloupec("dnv", "vyraz2", typeof(string), -1, false) &
						kontrolujSloupec("dnv", "mnozstvi", typeof(decimal), -1, true) &
						kontrolujSloupec("dnv", "mnozstvi_p", typeof(decimal), -1, true) &
						kontrolujSloupec("dnv", "typ_ceny", typeof(int), -1, false) &
						kontrolujSloupec("dnv", "fix_cena", typeof(bool), -1, false) &
						kontrolujSloupec("dnv", "odvod", typeof(decimal), -1, false) &
						kontrolujSloupec("dnv", "nakl_cena", typeof(decimal), -1, false) &
						kontrolujSloupec("dnv", "procento", typeof(decimal), -1, true) &
						kontrolujSloupec("dnv", "jedn_cena", typeof(decimal), -1, true) &
						kontrolujSloupec("dnv", "jedn_hmot", typeof(decimal), -1, false) &
						kontrolujSloupec("dnv", "cerp_mnoz", typeof(decimal), -1, false) &
						kontrolujSloupec("dnv", "cerp_cena", typeof(decimal), -1, false) &
						kontrolujSloupec("dnv", "pkv", typeof(string), 10, false) &
						kontrolujSloupec("dnv", "v_pkv", typeof(int), -1, false) &
						kontrolujSloupec("dnv", "typ_sazby", typeof(int), -1, false) &
						kontrolujSloupec("dnv", "ridici", typeof(bool), -1, false) &
						kontrolujSloupec("dnv", "ridici_mn", typeof(decimal), -1, false) &
						kontrolujSloupec("dnv", "monitoring", typeof(string), -1, false);
			if (!xKontrola) _boolVstupniKontrolaOK = false;
			return xKontrola;
		}

		/// <summary>
		/// Column rules for dnm, the assignment of budgets to variants: every flag from v0 to v9
		/// must exist as a bool.
		/// </summary>
		private bool kontrolujPrirazeniRV()
		{
			bool xKontrola;
			xKontrola = kontrolujSloupec("dnm", "c_rozpoctu", typeof(string), 15, true) &
						kontrolujSloupec("dnm", "etapa", typeof(string), 15, true) &
						kontrolujSloupec("dnm", "v0", typeof(bool), -1, true) &
						kontrolujSloupec("dnm", "v1", typeof(bool), -1, true) &
						kontrolujSloupec("dnm", "v2", typeof(bool), -1, true) &
						kontrolujSloupec("dnm", "v3", typeof(bool), -1, true) &
						kontrolujSloupec("dnm", "v4", typeof(bool), -1, true) &
						kontrolujSloupec("dnm", "v5", typeof(bool), -1, true) &
						kontrolujSloupec("dnm", "v6", typeof(bool), -1, true) &
						kontrolujSloupec("dnm", "v7", typeof(bool), -1, true) &
						kontrolujSloupec("dnm", "v8", typeof(bool), -1, true) &
						kontrolujSloupec("dnm", "v9", typeof(bool), -1, true) &
						kontrolujSloupec("dnm", "zakazka", typeof(string), 15, true);
			if (!xKontrola) _boolVstupniKontrolaOK = false;
			return xKontrola;
		}

		/// <summary>
		/// Column rules for the variant headers in dnn. c_var may hold only one character.
		/// </summary>
		private bool kontrolujHlavicky()
		{
			bool xKontrola;
			xKontrola = kontrolujSloupec("dnn", "cena", typeof(decimal), -1, true) &
						kontrolujSloupec("dnn", "c_var", typeof(string), 1, true) &
						kontrolujSloupec("dnn", "ocenil", typeof(bool), -1, false) &
						kontrolujSloupec("dnn", "popis", typeof(string), 60, true) &
						kontrolujSloupec("dnn", "zakazka", typeof(string), 15, true) &
						kontrolujSloupec("dnn", "zakladni", typeof(bool), -1, false);
			if (!xKontrola) _boolVstupniKontrolaOK = false;
			return xKontrola;
		}

		/// <summary>
		/// Column rules for the optional category file dnc. It is only called when that table was
		/// loaded.
		/// </summary>
		private bool kontrolujKategorie()
		{
			bool xKontrola;
			xKontrola = kontrolujSloupec("dnc", "cislo", typeof(string), 15, true) &
						kontrolujSloupec("dnc", "c_pred", typeof(string), -1, true) &
						kontrolujSloupec("dnc", "popis", typeof(string), 60, true) &
						kontrolujSloupec("dnc", "mj", typeof(string), 10, true);
			if (!xKontrola) _boolVstupniKontrolaOK = false;
			return xKontrola;
		}

		/// <summary>
		/// Builds a text key from the given fields for each row, such as "zakazka: Z1 / etapa: E1",
		/// with values trimmed and DBNull shown as empty. Each row whose key was already seen gets
		/// a log row; the first occurrence is not logged.
		/// </summary>
		private void findDuplicitRows(string tableName, string[] keyFields)
		{
			DataRow dr;
			ArrayList arDuplicit = new ArrayList();
			string veta;

			foreach (DataRow item in _dsNabidka.Tables[tableName].Rows) {
				veta = string.Empty;
				foreach (var field in keyFields) {
					veta += field + ": " + (item[field] != DBNull.Value ? item[field].ToString().Trim() : string.Empty);
					if (!field.Equals(keyFields[keyFields.Length - 1])) {
						veta += " / ";
                    }
				}
				if (arDuplicit.Contains(veta)) {
					dr = log_dt.NewRow();
					dr["kontrola_typ"] = StringResource.GetString("strChyba") + ": ";
					dr["veta"] = veta;
					log_dt.Rows.Add(dr);
				} else {
					arDuplicit.Add(veta);
				}
			}			
		}

		/// <summary>
		/// Runs every check and returns whether the data can be imported. The sections are 1.x
		/// column rules per file plus exactly one dnz row, 3.x uniqueness through primary keys, 4.x
		/// cross-references and the target variant mark, price totals, and the object structure of
		/// the target variant. It also loads objekty_inv for the import, and the keys it sets on
		/// dne, dnr, dnv, dnm, dnn and dnc stay on those tables. The flag is set after loading and
		/// cleared by any failed rule; NastavButtony runs on every exit.
		/// </summary>
		public bool ProvedKontrolu(int kod_var, string temp_folder, string fileName)
		{
			log_dt = new DataTable("log");
			log_dt.Columns.Add(new DataColumn("kontrola_typ", typeof (string)));
			log_dt.Columns.Add(new DataColumn("vysledek", typeof (string)));
			log_dt.Columns.Add(new DataColumn("soubor", typeof (string)));
			log_dt.Columns.Add(new DataColumn("veta", typeof (string)));
			log_dt.Columns.Add(new DataColumn("polozka", typeof (int)));
			log_dt.Columns.Add(new DataColumn("chybna h.", typeof (string)));
			log_dt.Columns.Add(new DataColumn("spravna h.", typeof (string)));
			log_dt.Columns.Add(new DataColumn("opravit", typeof (string)));
			// Mark of the target variant, compared with the order in 4.6 and shown in the
			// structure messages.
			string xZnackaVarianty = modulNabidkyControl.AktualniModulNabidky.VratZnackuVarianty(kod_var);
			DataRow dr;
			// Loading happens outside the try below, so an exception from it reaches the button
			// handler.
			if (!NactiDataDoPracovnihoDatasetu(temp_folder, fileName)) {
				_boolVstupniKontrolaOK = false;
				dr = log_dt.NewRow();
				dr["kontrola_typ"] = StringResource.GetString("strKontrolaDat"); // "Kontrola dat";
				dr["vysledek"] = StringResource.GetString("strNepodariloNacist"); // "Nepodařilo se načíst soubor";
				log_dt.Rows.Add(dr);
				Kontrola7LogFile.WriteLine(StringResource.GetString("strNepodariloNacist")); // "Nepodařilo se načíst soubor"
				NastavButtony();
				return false;
			}
			// Starts as passed, and each failed rule below clears the flag.
			_boolVstupniKontrolaOK = true;
			c1FlexGridKontrola.DataSource = log_dt;
			#region testy struktury
			try
			{
				Kontrola7LogFile.WriteLine(StringResource.GetString("strKontrolaStruktury")); // "Kontrola struktury");
                // Suffixes in the order z, e, r, v, m, n, c. Each "soubor" cell is the prefix plus
                // one of them.
                string[] pole_priponda_file = new string[] { "z.dnz", "e.dne", ".dnr", "v.dnv", "m.dnm", "n.dnn", "c.dnc" };
				dr = log_dt.NewRow();
				dr["kontrola_typ"] = StringResource.GetString("strKontrolaStruktury");
				log_dt.Rows.Add(dr);

				dr = log_dt.NewRow();
				dr["kontrola_typ"] = string.Format(StringResource.GetString("strStavbavNabidce"), "1.1.");
				// The row is added before its result is set. It is the same DataRow object, so the
				// grid shows the final result.
				dr["veta"] = _dsNabidka.Tables["dnz"].Rows.Count;
				dr["soubor"] = fileName + pole_priponda_file[0] ;
				log_dt.Rows.Add(dr);
				if (kontrolujStavbu())
				{
					dr["vysledek"] = StringResource.GetString("strPolozkyOK");
				}
				else
				{
					dr["vysledek"] = StringResource.GetString("strPolozkyKO");
				}
				Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());

				dr = log_dt.NewRow();
				dr["kontrola_typ"] = string.Format(StringResource.GetString("strObjekty"), "1.2.");
				dr["veta"] = _dsNabidka.Tables["dne"].Rows.Count;
                dr["soubor"] = fileName + pole_priponda_file[1];
				log_dt.Rows.Add(dr);
				if (kontrolujObjekty())
				{
					dr["vysledek"] = StringResource.GetString("strPolozkyOK");
				}
				else
				{
					dr["vysledek"] = StringResource.GetString("strPolozkyKO");
				}
				Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());

				dr = log_dt.NewRow();
				dr["kontrola_typ"] = string.Format(StringResource.GetString("strRozpocty"), "1.3."); 
				dr["veta"] = _dsNabidka.Tables["dnr"].Rows.Count;
                dr["soubor"] = fileName + pole_priponda_file[2];
				log_dt.Rows.Add(dr);
				if (kontrolujRozpocty())
				{
					dr["vysledek"] = StringResource.GetString("strPolozkyOK");
				}
				else
				{
					dr["vysledek"] = StringResource.GetString("strPolozkyKO");
				}
				Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());

				dr = log_dt.NewRow();
				dr["kontrola_typ"] = string.Format(StringResource.GetString("strPolozky"), "1.4.");
				dr["veta"] = _dsNabidka.Tables["dnv"].Rows.Count;
                dr["soubor"] = fileName + pole_priponda_file[3];
				log_dt.Rows.Add(dr);
				if (kontrolujPolozky())
				{
					dr["vysledek"] = StringResource.GetString("strPolozkyOK");
				}
				else
				{
					dr["vysledek"] = StringResource.GetString("strPolozkyKO");
				}
				Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());

				dr = log_dt.NewRow();
				dr["kontrola_typ"] = string.Format(StringResource.GetString("strPrirazeniRV"), "1.5.");
				dr["veta"] = _dsNabidka.Tables["dnm"].Rows.Count;
                dr["soubor"] = fileName + pole_priponda_file[4];
				log_dt.Rows.Add(dr);
				if (kontrolujPrirazeniRV())
				{
					dr["vysledek"] = StringResource.GetString("strPolozkyOK");
				}
				else
				{
					dr["vysledek"] = StringResource.GetString("strPolozkyKO");
				}
				Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());

				dr = log_dt.NewRow();
				dr["kontrola_typ"] = string.Format(StringResource.GetString("strHlavicky"), "1.6.");
				dr["veta"] = _dsNabidka.Tables["dnn"].Rows.Count;
                dr["soubor"] = fileName + pole_priponda_file[5];
				log_dt.Rows.Add(dr);
				if (kontrolujHlavicky())
				{
					dr["vysledek"] = StringResource.GetString("strPolozkyOK");
				}
				else
				{
					dr["vysledek"] = StringResource.GetString("strPolozkyKO");
				}
				Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
                if (_dsNabidka.Tables.Contains("dnc"))
				{
					dr = log_dt.NewRow();
					dr["kontrola_typ"] = string.Format(StringResource.GetString("strKategorie"), "1.7.");
					dr["veta"] = _dsNabidka.Tables["dnc"].Rows.Count;
                    dr["soubor"] = fileName + pole_priponda_file[6];
					log_dt.Rows.Add(dr);
					if (kontrolujKategorie())
					{
						dr["vysledek"] = StringResource.GetString("strPolozkyOK");
					}
					else
					{
						dr["vysledek"] = StringResource.GetString("strPolozkyKO");
					}
					Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
				}

				dr = log_dt.NewRow();
				log_dt.Rows.Add(dr);

				dr = log_dt.NewRow();
				dr["kontrola_typ"] = StringResource.GetString("strPrave1Stavba"); // "1.8. Právě 1 stavba";
				dr["soubor"] = fileName + "z.dnz";
				// Exactly one order row is required. Later checks read dnz Rows[0], and with no
				// rows they throw into the catch at the end.
				if (_dsNabidka.Tables["dnz"].Rows.Count != 1) {
					dr["vysledek"] = StringResource.GetString("strNesplneno"); // "Nesplněno";
					dr["veta"] = "1";
					dr["spravna h."] = "1";
					dr["chybna h."] = _dsNabidka.Tables["dnz"].Rows.Count;
					_boolVstupniKontrolaOK = false;
				} else {
					dr["vysledek"] = StringResource.GetString("strSplneno"); // "Splněno";
				}
				log_dt.Rows.Add(dr);
				Kontrola7LogFile.WriteLine("");
				Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
				Kontrola7LogFile.WriteLine("");
				#region kontrola unikatnosti
				Kontrola7LogFile.WriteLine(StringResource.GetString("strKontrolaDuplicity")); // "Kontrola duplicity dat");
				dr = log_dt.NewRow();
				log_dt.Rows.Add(dr);

				dr = log_dt.NewRow();
				dr["kontrola_typ"] = StringResource.GetString("strKontrolaDuplicity"); // "Kontrola duplicity dat";
				log_dt.Rows.Add(dr);
			
				dr = log_dt.NewRow();
				dr["kontrola_typ"] = string.Format(StringResource.GetString("strObjekty"), "3.1."); // kontrola duplicity objektu
                dr["soubor"] = fileName + pole_priponda_file[1];
				
				
				try {
					// Setting a primary key throws when two rows share its values. On success the
					// key stays set, and on failure the duplicate rows are listed.
					_dsNabidka.Tables["dne"].PrimaryKey = new DataColumn[] { _dsNabidka.Tables["dne"].Columns["zakazka"], _dsNabidka.Tables["dne"].Columns["etapa"] };
					dr["vysledek"] = StringResource.GetString("strPolozkyOK");
					log_dt.Rows.Add(dr);
					Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
				} catch {
					dr["vysledek"] = StringResource.GetString("strPolozkyKO");
					_boolVstupniKontrolaOK = false;
					log_dt.Rows.Add(dr);

					Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
					findDuplicitRows( "dne", new string[] {"zakazka", "etapa"});
				}
				dr = log_dt.NewRow();
                dr["kontrola_typ"] = string.Format(StringResource.GetString("strRozpocty"), "3.2."); 
				dr["soubor"] = fileName + pole_priponda_file[2];
				try {
					// Budgets must be unique by budget number, order and object.
					_dsNabidka.Tables["dnr"].PrimaryKey = new DataColumn[] { _dsNabidka.Tables["dnr"].Columns["cis_rozp"], _dsNabidka.Tables["dnr"].Columns["cstavby"], _dsNabidka.Tables["dnr"].Columns["cobjektu"] };
					dr["vysledek"] = StringResource.GetString("strPolozkyOK");
					log_dt.Rows.Add(dr);
					Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
					
				} catch {
					dr["vysledek"] = StringResource.GetString("strPolozkyKO");
					_boolVstupniKontrolaOK = false;
					log_dt.Rows.Add(dr);
                    Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
					findDuplicitRows( "dnr", new string[] {"cis_rozp", "cstavby", "cobjektu"});
				}
				dr = log_dt.NewRow();
                dr["kontrola_typ"] = string.Format(StringResource.GetString("strPolozky"), "3.3."); 
				dr["soubor"] = fileName + pole_priponda_file[3];
				try {
					// Items must be unique across all six columns together.
					_dsNabidka.Tables["dnv"].PrimaryKey = new DataColumn[] { _dsNabidka.Tables["dnv"].Columns["zakazka"], _dsNabidka.Tables["dnv"].Columns["etapa"], _dsNabidka.Tables["dnv"].Columns["c_rozpoctu"], _dsNabidka.Tables["dnv"].Columns["cis_sd"], _dsNabidka.Tables["dnv"].Columns["typ"], _dsNabidka.Tables["dnv"].Columns["polozka"] };
					dr["vysledek"] = StringResource.GetString("strPolozkyOK");
					log_dt.Rows.Add(dr);
					Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());

				} catch {
					dr["vysledek"] = StringResource.GetString("strPolozkyKO");
					_boolVstupniKontrolaOK = false;
					log_dt.Rows.Add(dr);
					Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
					findDuplicitRows( "dnv", new string[] {"zakazka", "etapa", "c_rozpoctu", "cis_sd", "typ", "polozka"});
				}
				dr = log_dt.NewRow();
				dr["kontrola_typ"] = string.Format(StringResource.GetString("strPrirazeniRV"), "3.4."); 
				dr["soubor"] = fileName + pole_priponda_file[4];
				try {
					// The key set here is what Rows.Find uses for dnm in ProvedImportNabidek, with
					// values (cis_rozp, cobjektu).
					_dsNabidka.Tables["dnm"].PrimaryKey = new DataColumn[] { _dsNabidka.Tables["dnm"].Columns["c_rozpoctu"], _dsNabidka.Tables["dnm"].Columns["etapa"] };
					dr["vysledek"] = StringResource.GetString("strPolozkyOK");
					log_dt.Rows.Add(dr);
					Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());

				} catch {
					dr["vysledek"] = StringResource.GetString("strPolozkyKO");
					_boolVstupniKontrolaOK = false;
					log_dt.Rows.Add(dr);
					Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
					findDuplicitRows( "dnm", new string[] {"c_rozpoctu", "etapa"});
				}
				dr = log_dt.NewRow();
                dr["kontrola_typ"] = string.Format(StringResource.GetString("strHlavicky"), "3.5."); 
				dr["soubor"] = fileName + pole_priponda_file[5];
				try {
					// Each variant digit may appear in only one header.
					_dsNabidka.Tables["dnn"].PrimaryKey = new DataColumn[] { _dsNabidka.Tables["dnn"].Columns["c_var"] };
					dr["vysledek"] = StringResource.GetString("strPolozkyOK");
					log_dt.Rows.Add(dr);
					Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());

				} catch {
					dr["vysledek"] = StringResource.GetString("strPolozkyKO");
					_boolVstupniKontrolaOK = false;
					log_dt.Rows.Add(dr);
					Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
					findDuplicitRows( "dnn", new string[] {"c_var"});
				}
                if (_dsNabidka.Tables.Contains("dnc"))
				{
					dr = log_dt.NewRow();
					dr["kontrola_typ"] = string.Format(StringResource.GetString("strKategorie"), "3.6.");
					dr["soubor"] = fileName + pole_priponda_file[6];
					try {
						_dsNabidka.Tables["dnc"].PrimaryKey = new DataColumn[] { _dsNabidka.Tables["dnc"].Columns["cislo"] };
						dr["vysledek"] = StringResource.GetString("strPolozkyOK");
						log_dt.Rows.Add(dr);
						Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
					} catch {
						dr["vysledek"] = StringResource.GetString("strPolozkyKO");
						_boolVstupniKontrolaOK = false;
						log_dt.Rows.Add(dr);
						Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
						findDuplicitRows( "dnc", new string[] {"cislo"});
					}
				}

				#endregion

				Kontrola7LogFile.WriteLine("");
				Kontrola7LogFile.WriteLine(StringResource.GetString("strKontrolaIntegrity")); // "Kontrola integrity dat");
				dr = log_dt.NewRow();
				log_dt.Rows.Add(dr);

				dr = log_dt.NewRow();
				dr["kontrola_typ"] = StringResource.GetString("strKontrolaIntegrity");
				log_dt.Rows.Add(dr);

				dr = log_dt.NewRow();
                dr["kontrola_typ"] = string.Format(StringResource.GetString("strObjekty"), "4.1."); 
				dr["soubor"] = fileName + pole_priponda_file[1];

				bool boolV = true;
				// 4.1: every object must belong to the single order in dnz, and each offending
				// object is listed.
				string filter = "zakazka <> '" + _dsNabidka.Tables["dnz"].Rows[0]["zakazka"] + "'";
				DataRow[] dvFind = _dsNabidka.Tables["dne"].Select(filter);
				if (dvFind.Length == 0) {
					dr["vysledek"] = StringResource.GetString("strSplneno"); // "Splněno";
					log_dt.Rows.Add(dr);

					Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
				} else {

					dr["vysledek"] = StringResource.GetString("strNesplneno"); // "Nesplněno";
					log_dt.Rows.Add(dr);					
					Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
					foreach (var item in dvFind)
					{
						dr = log_dt.NewRow();
						dr["kontrola_typ"] = StringResource.GetString("strChyba") + ":"; // "Chyba:";
						dr["veta"] = StringResource.GetString("strZakazka") + ": " + item["zakazka"].ToString().Trim() + " / " + StringResource.GetString("strEtapa") + ": " + item["etapa"].ToString().Trim(); // "Zakazka" + ": " + "Etapa" + ": "
						log_dt.Rows.Add(dr);
					}
					_boolVstupniKontrolaOK = false;
				}

				dr = log_dt.NewRow();
                dr["kontrola_typ"] = string.Format(StringResource.GetString("strRozpocty"), "4.2."); // "4.2. Rozpočty";
				dr["soubor"] = fileName + pole_priponda_file[2];
				boolV = true;
				// 4.2: every budget needs an object with the same object code and order. dr1 keeps
				// the header row so that its result can be set after the loop.
				dvFind = _dsNabidka.Tables["dnr"].Select();
				DataRow dr1 = dr;
				log_dt.Rows.Add(dr);
				foreach (var item in dvFind)
				{
					filter = "etapa = '" + item["cobjektu"] + "' AND zakazka ='" + item["cstavby"] + "'";
					DataRow[] drObj = _dsNabidka.Tables["dne"].Select(filter);
					if (drObj.Length == 0)
					{
						dr = log_dt.NewRow();
						dr["kontrola_typ"] = StringResource.GetString("strChyba") + ":"; // "Chyba:";
						dr["veta"] = StringResource.GetString("strCStavby") + ": " + item["cstavby"].ToString().Trim() + " / " + StringResource.GetString("strCObjektu") + ": " + item["cobjektu"].ToString().Trim() + " / " + StringResource.GetString("strCRozpoctu") + ": " + item["cis_rozp"].ToString().Trim(); // "Č. stavby" + ": " + "Č. objektu" + ": " + "Č. rozpočtu" + ": "
						log_dt.Rows.Add(dr);
						_boolVstupniKontrolaOK = false;
						boolV = false;
					}
				}

				if (boolV)
				{
					dr1["vysledek"] = StringResource.GetString("strSplneno");
				}
				else
				{
					dr1["vysledek"] = StringResource.GetString("strNesplneno");
				}
				Kontrola7LogFile.WriteLine(dr1["kontrola_typ"].ToString() + " - " + dr1["vysledek"].ToString());

				dr = log_dt.NewRow();
                dr["kontrola_typ"] = string.Format(StringResource.GetString("strPolozky"), "4.3."); 
				dr["soubor"] = fileName + pole_priponda_file[3];
				boolV = true;
				dvFind = _dsNabidka.Tables["dnv"].Select();
				dr1 = dr;
				log_dt.Rows.Add(dr);
				foreach (var item in dvFind)
				{
					// 4.3: every item must match a budget by budget number, object and order.
					filter = "cis_rozp = '" + item["c_rozpoctu"] + "' AND cobjektu= '" + item["etapa"] + "' AND cstavby= '" + item["zakazka"] + "'";
					if (_dsNabidka.Tables["dnr"].Select(filter).Length == 0)
					{
						dr = log_dt.NewRow();
						dr["kontrola_typ"] = StringResource.GetString("strChyba") + ":"; // "Chyba:";
						dr["veta"] = StringResource.GetString("strZakazka") + ": " + item["zakazka"].ToString().Trim() + " / " + StringResource.GetString("strEtapa") + ": " + item["etapa"].ToString().Trim() + " / " + StringResource.GetString("strCisRozpoctu") + ": " + item["c_rozpoctu"].ToString().Trim() + " / " + StringResource.GetString("strPolozka") + ": " + item["polozka"].ToString().Trim(); // "Zakazka" + ": " + "Etapa" + ": " + "Č. rozpočtu" + ": " + "Položka" + ": "
						dr["polozka"] = Convert.ToInt32(item["pc_pol"]);
						log_dt.Rows.Add(dr);
						_boolVstupniKontrolaOK = false;
						boolV = false;
					}
				}

				if (boolV)
				{
					dr1["vysledek"] = StringResource.GetString("strSplneno");
				}
				else
				{
					dr1["vysledek"] = StringResource.GetString("strNesplneno");
				}
				Kontrola7LogFile.WriteLine(dr1["kontrola_typ"].ToString() + " - " + dr1["vysledek"].ToString());

				dr = log_dt.NewRow();
                dr["kontrola_typ"] = string.Format(StringResource.GetString("strPrirazeniRV"), "4.4."); 
				dr["soubor"] = fileName + pole_priponda_file[4];
				boolV = true;
				dvFind = _dsNabidka.Tables["dnm"].Select();
				dr1 = dr;
				log_dt.Rows.Add(dr);
				foreach (var item in dvFind)
				{
					// 4.4: every dnm row must match a budget in the same way.
					filter = "cis_rozp = '" + item["c_rozpoctu"] + "' AND cobjektu = '" + item["etapa"] + "' AND cstavby = '" + item["zakazka"] + "'";
					if (_dsNabidka.Tables["dnr"].Select(filter).Length == 0)
					{
						dr = log_dt.NewRow();
						dr["kontrola_typ"] = StringResource.GetString("strChyba") + ":";
						dr["veta"] = StringResource.GetString("strZakazka") + ": " + item["zakazka"].ToString().Trim() + " / " + StringResource.GetString("strCisRozpoctu") + ": " + item["c_rozpoctu"].ToString().Trim() + " / " + StringResource.GetString("strEtapa") + ": " + item["etapa"].ToString().Trim();
						log_dt.Rows.Add(dr);
						_boolVstupniKontrolaOK = false;
						boolV = false;
					}
				}
				if (boolV)
				{
					dr1["vysledek"] = StringResource.GetString("strSplneno");
				}
				else
				{
					dr1["vysledek"] = StringResource.GetString("strNesplneno");
				}
				Kontrola7LogFile.WriteLine(dr1["kontrola_typ"].ToString() + " - " + dr1["vysledek"].ToString());

				dr = log_dt.NewRow();
                dr["kontrola_typ"] = string.Format(StringResource.GetString("strHlavicky"), "4.5.");
				dr["soubor"] = fileName + pole_priponda_file[5];
				boolV = true;
				// 4.5: every variant header must belong to the order in dnz.
				filter = "zakazka <> '" + _dsNabidka.Tables["dnz"].Rows[0]["zakazka"] + "'";
				dvFind = _dsNabidka.Tables["dnn"].Select(filter);
				if (dvFind.Length == 0) {
					dr["vysledek"] = StringResource.GetString("strSplneno");
					log_dt.Rows.Add(dr);
					Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
				} else {
					dr["vysledek"] = StringResource.GetString("strNesplneno");
					log_dt.Rows.Add(dr);
					Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());
					foreach (var item in dvFind) {
						dr = log_dt.NewRow();
						dr["kontrola_typ"] = StringResource.GetString("strChyba") + ":";
						dr["veta"] = StringResource.GetString("strZakazka") + ": " + item["zakazka"].ToString().Trim(); 
						log_dt.Rows.Add(dr);
					}
					_boolVstupniKontrolaOK = false;
				}

				dr = log_dt.NewRow();
                dr["kontrola_typ"] = string.Format(StringResource.GetString("strStejnaZnacka"), "4.6.");
                dr["soubor"] = fileName + pole_priponda_file[0];
				// 4.6: the target variant mark and the order in dnz are compared trimmed and
				// ignoring case.
				if (xZnackaVarianty.Trim().ToLower().Equals(_dsNabidka.Tables["dnz"].Rows[0]["zakazka"].ToString().Trim().ToLower())) {
					dr["vysledek"] = StringResource.GetString("strSplneno");
				} else {
					dr["vysledek"] = StringResource.GetString("strNesplneno");
					dr["veta"] = "1";
					dr["spravna h."] = xZnackaVarianty;
					dr["chybna h."] = _dsNabidka.Tables["dnz"].Rows[0]["zakazka"].ToString().Trim(); 
					_boolVstupniKontrolaOK = false;
				}
				log_dt.Rows.Add(dr);
				Kontrola7LogFile.WriteLine(dr["kontrola_typ"].ToString() + " - " + dr["vysledek"].ToString());

				Kontrola7LogFile.WriteLine("");

				Kontrola7LogFile.WriteLine(StringResource.GetString("strKontrolaCen")); // "Kontrola cen");
				dr = log_dt.NewRow();
				log_dt.Rows.Add(dr);
				dr = log_dt.NewRow();
				dr["kontrola_typ"] = StringResource.GetString("strKontrolaCen"); // "Kontrola cen";
				log_dt.Rows.Add(dr);
				// Checks each budget: the items' unit price times quantity, each rounded to 2
				// decimals, must sum to zakl_cena within ±1 inclusive. Example: 30.012 rounds to
				// 30.01, plus 12.50 gives 42.51; zakl_cena 42.00 passes with 0.51, while 41.00
				// fails with 1.51. dr always holds one pending row, which each pass adds before
				// making the next, and the last one is added after the loop.
				bool bolSoucet = true;
				dr = log_dt.NewRow();
				dr["kontrola_typ"] = StringResource.GetString("strKontrolaSumyPol"); // "Kontrola sumy položek";
				dr["soubor"] = fileName + pole_priponda_file[2];
				foreach (DataRow item in _dsNabidka.Tables["dnr"].Rows) {
					filter = "etapa = '" + item["cobjektu"] + "' AND c_rozpoctu = '" + item["cis_rozp"] + "'";
					DataRow[] dvPol = _dsNabidka.Tables["dnv"].Select(filter, "cis_sd");
					if (dvPol != null && dvPol.Length != 0) {
						decimal soucet = 0;
						for (int i = 0; i < dvPol.Length; i++) {
							soucet += Decimal.Round(Convert.ToDecimal(dvPol[i]["jedn_cena"]) * (Convert.ToDecimal(dvPol[i]["mnozstvi"])), 2);
						}
						decimal rozdil = soucet - Convert.ToDecimal(item["zakl_cena"]);
						log_dt.Rows.Add(dr);
						dr = log_dt.NewRow();
						dr["veta"] = StringResource.GetString("strCStavby") + ": " + item["cstavby"].ToString().Trim() + " / " + StringResource.GetString("strCObjektu") + ": " + item["cobjektu"].ToString().Trim() + " / " + StringResource.GetString("strCRozpoctu") + ": " + item["cis_rozp"].ToString().Trim();
						if (rozdil > 1 || rozdil < -1) {
							dr["kontrola_typ"] = StringResource.GetString("strChyba") + ":";
							dr["vysledek"] = StringResource.GetString("strNesplneno");
							dr["spravna h."] = Convert.ToDecimal(item["zakl_cena"]);
							dr["chybna h."] = soucet;
							_boolVstupniKontrolaOK = bolSoucet = false;
						} else {
							dr["spravna h."] = soucet;
							dr["vysledek"] = StringResource.GetString("strSplneno");
						}
					} else {
						log_dt.Rows.Add(dr);
						dr = log_dt.NewRow();
						dr["veta"] = StringResource.GetString("strCStavby") + ": " + item["cstavby"].ToString().Trim() + " / " + StringResource.GetString("strCObjektu") + ": " + item["cobjektu"].ToString().Trim() + " / " + StringResource.GetString("strCRozpoctu") + ": " + item["cis_rozp"].ToString().Trim();
						dr["kontrola_typ"] = StringResource.GetString("strChyba") + ":";
						dr["vysledek"] = StringResource.GetString("strNesplneno") + ": " + StringResource.GetString("strChybiPolozkyRozpoctu");
					}
				}
				log_dt.Rows.Add(dr);

				string xSoucetOk = (bolSoucet) ? StringResource.GetString("strSplneno") : StringResource.GetString("strNesplneno"); // "splněno" : "nesplněno";
				Kontrola7LogFile.WriteLine(StringResource.GetString("strKontrolaSumyPol") + " - " + xSoucetOk);
				bolSoucet = true;
				dr = log_dt.NewRow();
				dr["kontrola_typ"] = StringResource.GetString("strKontrolaSumyRozp"); // "Kontrola sumy rozpočtů";
				dr["soubor"] = fileName + pole_priponda_file[5];
				// For each variant, adds zakl_cena of every budget assigned to it in dnm and
				// compares the total with cena, both rounded to 2 decimals, within ±1. An
				// assignment whose budget is missing logs an error and skips the comparison, and a
				// variant with no assignments fails.
				foreach (DataRow item in _dsNabidka.Tables["dnn"].Rows) {
					decimal suma;
					suma = 0;
					bool boolPokracuj = true;
					// Example: c_var "2" gives the filter "v2 =1", which selects the budget
					// assignments of variant 2.
					filter = "v" + item["c_var"] + " =1";
					DataRow[] dvOdkazy = _dsNabidka.Tables["dnm"].Select(filter);
					if (dvOdkazy != null && dvOdkazy.Length != 0) {
						for (int i = 0; i < dvOdkazy.Length; i++) {
							filter = "cis_rozp = '" + dvOdkazy[i]["c_rozpoctu"] + "'AND cobjektu = '" + dvOdkazy[i]["etapa"] + "'";
							DataRow[] dvRozpocty = _dsNabidka.Tables["dnr"].Select(filter);
							if (dvRozpocty != null && dvRozpocty.Length != 0) {
								for (int d = 0; d < dvRozpocty.Length; d++) {
									suma += Convert.ToDecimal(dvRozpocty[d]["zakl_cena"]);
								}
							} else {
								log_dt.Rows.Add(dr);
								dr = log_dt.NewRow();
								dr["veta"] = StringResource.GetString("strZakazka") + ": " + item["zakazka"].ToString().Trim() + " / " + StringResource.GetString("strCVar") + ": " + item["c_var"].ToString().Trim() + " / " + StringResource.GetString("strEtapa") + ": " + dvOdkazy[i]["etapa"].ToString().Trim();
								dr["kontrola_typ"] = StringResource.GetString("strChyba") + ":";
								dr["vysledek"] = StringResource.GetString("strNesplneno") + ": " + StringResource.GetString("strChybiRozpocet");
								_boolVstupniKontrolaOK = bolSoucet = false;
								boolPokracuj = false;
							}
						}
						if (boolPokracuj) {
							decimal rozdil = Decimal.Round(suma, 2) - Decimal.Round(Convert.ToDecimal(item["cena"]), 2);
							log_dt.Rows.Add(dr);
							dr = log_dt.NewRow();
							dr["veta"] = StringResource.GetString("strZakazka") + ": " + item["zakazka"].ToString().Trim() + " / " + StringResource.GetString("strCVar") + ": " + item["c_var"].ToString().Trim();
							if (rozdil > 1 || rozdil < -1) {
								dr["kontrola_typ"] = StringResource.GetString("strChyba") + ":";
								dr["vysledek"] = StringResource.GetString("strNesplneno");
								dr["spravna h."] = Convert.ToDecimal(item["cena"]);
								dr["chybna h."] = suma;
								_boolVstupniKontrolaOK = bolSoucet = false;
							} else {
								dr["spravna h."] = suma;
								dr["vysledek"] = StringResource.GetString("strSplneno");
							}
						}
					} else {
						log_dt.Rows.Add(dr);
						dr = log_dt.NewRow();
						dr["veta"] = StringResource.GetString("strZakazka") + ": " + item["zakazka"].ToString().Trim() + " / " + StringResource.GetString("strCVar") + ": " + item["c_var"].ToString().Trim();
						dr["kontrola_typ"] = StringResource.GetString("strChyba") + ":";
						dr["vysledek"] = StringResource.GetString("strNesplneno") + ": " + StringResource.GetString("strChybiSlozeniVariant");
						_boolVstupniKontrolaOK = bolSoucet = false;
					}
				}
				log_dt.Rows.Add(dr);
				xSoucetOk = (bolSoucet) ? StringResource.GetString("strSplneno") : StringResource.GetString("strNesplneno"); // "splněno" : "nesplněno";
				Kontrola7LogFile.WriteLine(StringResource.GetString("strKontrolaSumyRozp") + " - " + xSoucetOk);
				dr = log_dt.NewRow();
				log_dt.Rows.Add(dr);

				dr = log_dt.NewRow();

                dr["kontrola_typ"] = StringResource.GetString("strObjSkladba");
				dr["soubor"] = fileName + pole_priponda_file[1];

                // Loads the target object structure. Any k_predch that points to no k_kod in the
                // table is cleared, so that row counts as top level; e.g. k_predch 99 with no row
                // 99 becomes null.
                DataSet ds = modulNabidkyControl.AktualniModulNabidky.VratObjektovouSkladbu(kod_var);
                objekty_inv = ds.Tables[0];
                foreach (DataRow drNabidka in objekty_inv.Rows)
                {
                    if (objekty_inv.Select(string.Format("k_kod = {0}", (int)drNabidka["k_predch"])).Length == 0)
                    {
                        drNabidka["k_predch"] = DBNull.Value;
                    }
                }
                // Any remaining parent link other than -1 means a two-level target. Its row count
                // must then equal objects plus budgets, e.g. 3 dne and 5 dnr need 8 rows;
                // otherwise it must equal the object count.
                bool jeAkAkcarka = objekty_inv.Select( "k_predch is not null and k_predch <> -1 ").Length != 0;
				
				bool boolObj = true;
				ds = null;
                if (jeAkAkcarka)
                {
                    if (objekty_inv.Rows.Count != _dsNabidka.Tables["dne"].Rows.Count + _dsNabidka.Tables["dnr"].Rows.Count)
                    {
                        dr["spravna h."] = objekty_inv.Rows.Count;
                        dr["chybna h."] = _dsNabidka.Tables["dne"].Rows.Count + _dsNabidka.Tables["dnr"].Rows.Count;
                        dr["vysledek"] = StringResource.GetString("strPocetObjektu"); // "Počet objektů";
                        dr["veta"] = xZnackaVarianty;
                        _boolVstupniKontrolaOK = boolObj = false;
                    }
                    else
                    {
                        dr["spravna h."] = _dsNabidka.Tables["dne"].Rows.Count + _dsNabidka.Tables["dnr"].Rows.Count;
                    }
                }
                else if (objekty_inv.Rows.Count != _dsNabidka.Tables["dne"].Rows.Count)
                {
                    dr["spravna h."] = objekty_inv.Rows.Count;
                    dr["chybna h."] = _dsNabidka.Tables["dne"].Rows.Count;
                    dr["vysledek"] = StringResource.GetString("strPocetObjektu"); // "Počet objektů";
                    dr["veta"] = xZnackaVarianty;
                    _boolVstupniKontrolaOK = boolObj = false;
                }
                else
                {
                    dr["spravna h."] = _dsNabidka.Tables["dne"].Rows.Count;
                }

				bool boolEtapa = true;
				if (boolObj) {
					// Each dne object must exist as a top-level target object. In the two-level
					// case, each child of that object must match a budget of this object by
					// rozpocet_i, or by cis_rozp when rozpocet_i is blank.
					foreach (DataRow item in _dsNabidka.Tables["dne"].Rows) {
						filter = string.Format ("znacka = '{0}' AND k_predch is null", item["etapa"].ToString().Trim());
						DataRow[] dvOdkazy = objekty_inv.Select(filter);
						if (jeAkAkcarka && dvOdkazy != null && dvOdkazy.Length > 0)
						{

							filter = "k_predch = " + dvOdkazy[0]["k_kod"];
							DataRow[] dvPodrizene = objekty_inv.Select(filter);
							if (dvPodrizene != null && dvPodrizene.Length > 0)
							{
								foreach (DataRow dr1Podrizene in dvPodrizene)
								{
									filter = string.Format("cobjektu = '{0}' and (rozpocet_i = '{1}' or ((rozpocet_i is null or rozpocet_i = '') and cis_rozp = '{1}'))", item["etapa"].ToString().Trim(), dr1Podrizene["znacka"].ToString().Trim());
									try
									{
										dvFind = _dsNabidka.Tables["dnr"].Select(filter);
										if (dvFind == null || dvFind.Length == 0)
										{
											log_dt.Rows.Add(dr);
											dr = log_dt.NewRow();
											dr["vysledek"] = StringResource.GetString("strObjNenalezen");
											dr["veta"] = xZnackaVarianty + " / " + item["etapa"].ToString().Trim() + " / " + dr1Podrizene["znacka"].ToString().Trim();
											_boolVstupniKontrolaOK = boolEtapa = false;
										}
									}
									catch (Exception)
									{
										filter = string.Format("cobjektu = '{0}' and cis_rozp = '{1}'", item["etapa"].ToString().Trim(), dr1Podrizene["znacka"].ToString().Trim());
										dvFind = _dsNabidka.Tables["dnr"].Select(filter);
										if (dvFind == null || dvFind.Length == 0)
										{
											log_dt.Rows.Add(dr);
											dr = log_dt.NewRow();
											dr["vysledek"] = StringResource.GetString("strObjNenalezen");
											dr["veta"] = xZnackaVarianty + " / " + item["etapa"].ToString().Trim() + " / " + dr1Podrizene["znacka"].ToString().Trim();
											_boolVstupniKontrolaOK = boolEtapa = false;
										}
									}
								}
							}
						}
						else if (dvOdkazy == null || dvOdkazy.Length ==0)
						{
							log_dt.Rows.Add(dr);
							dr = log_dt.NewRow();
							dr["vysledek"] = StringResource.GetString("strObjNenalezen");
							dr["veta"] = xZnackaVarianty + " / " + item["etapa"].ToString().Trim();
							_boolVstupniKontrolaOK = boolEtapa = false;
						}
					}
				}
				Kontrola7LogFile.WriteLine("");
				// dr is the last pending structure row here. It gets the overall result and is
				// added below.
				if (boolObj & boolEtapa) {
					dr["vysledek"] = StringResource.GetString("strSplneno");
					Kontrola7LogFile.WriteLine(StringResource.GetString("strObjSkladba") + " - " + StringResource.GetString("strSplneno"));
				} else {
					Kontrola7LogFile.WriteLine(StringResource.GetString("strObjSkladba") + " - " + StringResource.GetString("strNesplneno"));
				}
				log_dt.Rows.Add(dr);

				// A failed rule returns false here; otherwise control reaches the final
				// NastavButtony and returns true.
				if (!_boolVstupniKontrolaOK) {
					NastavButtony();
					return false;
				}
			}
			catch (Exception ex)
			{
				// Any exception during the checks, for example reading dnz Rows[0] when dnz is
				// empty, becomes a single error row and a failed result.
				dr = log_dt.NewRow();
				dr["kontrola_typ"] = StringResource.GetString("strChyba") + ":";
				dr["vysledek"] = ex.Message;
				log_dt.Rows.Add(dr);
				_boolVstupniKontrolaOK = false;
				NastavButtony();
				return false;
			}
			#endregion

			NastavButtony();
			return true;
		}

		#endregion
	}
}
