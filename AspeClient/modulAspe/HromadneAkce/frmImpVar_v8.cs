/*
 * Imports a budget variant from an XML transfer file, plain or zipped, into a building through a
 * seven-page wizard. The file is turned into ZIP bytes and handed to the server importer iA8. It
 * is then pre-read on backgroundWorker2 into ucZamUtvaru1.A8ds while a modal progress window polls
 * the shared flags hotovo, UkoncitImport and bylaChybaEtapaSD. NextClick checks each page and
 * fills the next one: target and options, the object and amendment grid, the JRBU tree, code list
 * mapping, unmapped KV/SR mapping, formula replacement and finally the log. The import runs on
 * backgroundWorker1 with the options DataSet dsVoleb built by ZpracujXML, and its zipped log is
 * unpacked into msi. Finish, or closing the window on the log page, calls OpravHodnotySR and
 * Hotovo on iA8 for the node code iKodPrvkuUzlu that the import returned.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeSdilene;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.Expander;
using AspeSdilene.Enums;
using C1.Win.C1FlexGrid;
using System.Xml;
using System.Threading;
using System.Configuration;
using AspeClient.SdileneCtrls.CombaPKVaSR;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;
using System.Linq;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.Forms;

namespace AspeClient.modulAspe.HromadneAkce
{
	/// <summary>
	/// Every step works on fields of this one instance: the UI thread, two BackgroundWorker threads
	/// and the thread-pool progress loops all share iA8, ucZamUtvaru1.A8ds and the status flags. A
	/// progress loop stops only when a flag it polls is set, so each worker sets such a flag on
	/// every exit path.
	/// </summary>
	public class frmImpVar_v8 : AspeClient.Tools.AspeBaseForm
	{
		#region #private pole a konstruktor
		private Crownwood.Magic.Controls.WizardControl wizardControl1;
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
		private System.Windows.Forms.Label label1;
		private Crownwood.Magic.Controls.WizardPage wizardPage2;
		private Crownwood.Magic.Controls.WizardPage wizardPage3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labelImpStavba;
		private Crownwood.Magic.Controls.WizardPage wizardPage4;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chkBoxPonFixCenu;
		private Crownwood.Magic.Controls.WizardPage wizardPageZamVzorcu;
		private AspeClient.modulAspe.Akce.ucNahrazeniPKVaPSR ucNahrazeniPKVaPSR1;
		private System.Windows.Forms.Label label4;
		public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbZakPridat;
		public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbZakZalozit;
		public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox txtZnackaNoveZak;
		public AspeClient.SdileneCtrls.ASPEdbCombo cmbVyberZak;
		public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox txtNazevNoveZak;
		public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox txtZnackaNoveVar;
		public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox txtNazevNoveVar;
		public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonZRVcetneDod;
		public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonZaklRozp;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelImportovat;
		public AspeClient.SdileneCtrls.Expander.AspePanel asPanelZakazka;
		private System.Windows.Forms.ImageList imageList1;
		private System.Timers.Timer timer1;
		/// <summary>
		/// True when the parsed file has a NezaradeneKVaSR table; it is set after the pre-read. It
		/// decides whether page 3 imports at once or first opens the KV/SR mapping page, and
		/// whether a copy of that table is sent in dsVoleb.
		/// </summary>
		private bool nahrazeni = false;
		private System.Windows.Forms.OpenFileDialog openFileDialogImpv8;
		public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonJenDodatky;
		private AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0 dropDownKV_T0;
		/// <summary>
		/// Runs the import itself (backgroundWorker1_DoWork); ZpracujXML starts it.
		/// </summary>
		private System.ComponentModel.BackgroundWorker backgroundWorker1;
		/// <summary>
		/// Runs the file pre-read (backgroundWorker2_DoWork); PrereadXML starts it.
		/// </summary>
		private System.ComponentModel.BackgroundWorker backgroundWorker2;
		private Crownwood.Magic.Controls.WizardPage wizardPage5;
		private System.Windows.Forms.TreeView TreeVJRBU;
		private Crownwood.Magic.Controls.WizardPage wizardPage6;
		private System.Windows.Forms.TabControl tbNahrazeniKVaSR;
		private System.Windows.Forms.TabPage tpKV;
		private System.Windows.Forms.TabPage tpKL;
		private C1.Win.C1FlexGrid.C1FlexGrid flexPKV;
		private C1.Win.C1FlexGrid.C1FlexGrid flexPSR;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZatrideni;
		private AspeClient.modulAspe.ImportRozpoctu.iA8.ucZameny8 ucZamUtvaru1;
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// kod uzlu kam chcem importovat ostatni.
		/// </summary>
		public int iKodPrvkuUzlu = -1;

		/// <summary>
		/// Type of the target node, sent to ImportZXML8_v2 together with KodUzlu. It comes from the
		/// tree node or the drop target. rbZakZalozit_CheckedChanged then switches it between
		/// STAVBA (new project under the building) and ZAKAZKA_VAR (existing variant chosen in the
		/// combo).
		/// </summary>
		private AspeSdilene.Enums.TYP_UZLU odkud;
		/// <summary>
		/// Code of the target node: the combo's selected variant for ZAKAZKA_VAR, or the building
		/// code kod_utvaru for STAVBA.
		/// </summary>
		private int KodUzlu;

		/// <summary>
		/// Set on the first Finish click, so FormClosing does not run Finish a second time.
		/// </summary>
		bool stisknutoHotovo = false;
		/// <summary>
		/// Drag-and-drop entry point. The drop node is both the target and the variant to preselect
		/// (kodZaklVar), while kodUtvaru is the building used when a new project is created.
		/// </summary>
		public frmImpVar_v8(string nazevSouboru, TYP_UZLU typUzlu, int kodUzlu, int kodUtvaru)
			: this()
		{
			nazevZDragu = nazevSouboru;
			zDragDropu = true;
			odkud = typUzlu;
			KodUzlu = kodUzlu;
			kod_utvaru = kodUtvaru;
			kodZaklVar = kodUzlu;

			// Opened by drag and drop: the file is validated and pre-read right away. The Load
			// handler then skips the file dialog because zDragDropu is set.
			ucAutoLookUpSoubor_OnThreeDotButtonClick(null);
		}

		/// <summary>
		/// Builds the controls and restores four remembered option pairs from the configuration.
		/// Nacitase stays true for the whole restore block.
		/// </summary>
		public frmImpVar_v8()
		{
			InitializeComponent();

			wizardControl1.TabControl.Dock = DockStyle.Fill;
			// The path box is read-only, so a file can be picked only through the three-dot
			// button, which runs ucAutoLookUpSoubor_OnThreeDotButtonClick.
			ucAutoLookUpSoubor.likeTextBox.ReadOnly = true;

			// Under the JRBU module the scope options get ZBV captions instead of amendment
			// captions; the options themselves are the same.
			if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JRBU)
			{
				radioButtonZRVcetneDod.Text = StringResource.GetString("strRozpocetZBV");
				radioButtonJenDodatky.Text = StringResource.GetString("strPouzeZBV");
			}
			else
			{
				radioButtonZRVcetneDod.Text = StringResource.GetString("strRozpVcDod");
				radioButtonJenDodatky.Text = StringResource.GetString("strPouzeDod");
			}

			// Nacitase suppresses the CheckedChanged handlers, which would otherwise write the
			// values being loaded straight back to the configuration.
			Nacitase = true;

			// A missing or non-bool setting falls back to the "without" option in each pair.
			object znac = AspeClient.Tools.Konfigurace.VratKonfiguraci("chBImpBezZatrideni", false);
			if (znac is bool)
			{
				if (Convert.ToBoolean(znac))
					rbBezZatrideni.Checked = true;
				else
					rbSeZatridenim.Checked = true;
			}
			else
				rbBezZatrideni.Checked = true;

			znac = AspeClient.Tools.Konfigurace.VratKonfiguraci("chBImpSKAtegorii", false);
			if (znac is bool)
			{
				if (Convert.ToBoolean(znac))
					rbsKategPOl.Checked = true;
				else
					rbBezKAtegPol.Checked = true;
			}
			else
				rbBezKAtegPol.Checked = true;

			znac = AspeClient.Tools.Konfigurace.VratKonfiguraci("chBImpSeSkupiona", false);
			if (znac is bool)
			{
				if (Convert.ToBoolean(znac))
					rbseSkupinamy.Checked = true;
				else
					rbBezSkupin.Checked = true;
			}
			else
				rbBezSkupin.Checked = true;

			// Groups and categories can be chosen only when the import is not limited to the base
			// budget.
			PanelSkupiny.Enabled = panel2.Enabled = !radioButtonZaklRozp.Checked;

			znac = AspeClient.Tools.Konfigurace.VratKonfiguraci("chBImpCEF", false);
			if (znac is bool)
			{
				if (Convert.ToBoolean(znac))
					rbSeCEF.Checked = true;
				else
					rbBezCEF.Checked = true;
			}
			else
				rbBezCEF.Checked = true;

			Nacitase = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The order in WizardPages.AddRange fixes the page indexes the handlers switch on: 0
		/// wizardPage1 (target and options), 1 wizardPage2 (object grid), 2 wizardPage5 (JRBU
		/// tree), 3 wizardPage3 (code list mapping), 4 wizardPage6 (KV/SR mapping), 5
		/// wizardPageZamVzorcu (formula replacement), 6 wizardPage4 (log). The selection buttons
		/// button5, button1 and button4 carry the Tags "0", "-1" and "1", which CheckByButton
		/// reads.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImpVar_v8));
			this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
			this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.PanelSkupiny = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rbBezSkupin = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbseSkupinamy = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.asPanelZakazka = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.cbVazbyZPFA = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.rbZakPridat = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.txtZnackaNoveZak = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.cmbVyberZak = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
			this.txtNazevNoveZak = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.txtZnackaNoveVar = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.txtNazevNoveVar = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.chkBoxPonFixCenu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.rbZakZalozit = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.asPanelImportovat = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.radioButtonJenDodatky = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButtonZRVcetneDod = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButtonZaklRozp = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.asPanelZatrideni = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rbBezZatrideni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbSeZatridenim = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBox1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rbBezKAtegPol = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbsKategPOl = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.aspeCEF = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rbBezCEF = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbSeCEF = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.ucAutoLookUpSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
			this.aspePanel2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.button5 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this._flex = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.label5 = new System.Windows.Forms.Label();
			this.labelImpStavba = new System.Windows.Forms.Label();
			this.wizardPage5 = new Crownwood.Magic.Controls.WizardPage();
			this.TreeVJRBU = new System.Windows.Forms.TreeView();
			this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
			this.aspePanel4 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.ucZamUtvaru1 = new AspeClient.modulAspe.ImportRozpoctu.iA8.ucZameny8(true);
			this.wizardPage6 = new Crownwood.Magic.Controls.WizardPage();
			this.tbNahrazeniKVaSR = new System.Windows.Forms.TabControl();
			this.tpKV = new System.Windows.Forms.TabPage();
			this.flexPKV = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.tpKL = new System.Windows.Forms.TabPage();
			this.flexPSR = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.wizardPageZamVzorcu = new Crownwood.Magic.Controls.WizardPage();
			this.ucNahrazeniPKVaPSR1 = new AspeClient.modulAspe.Akce.ucNahrazeniPKVaPSR();
			this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
			this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.openFileDialogImpv8 = new System.Windows.Forms.OpenFileDialog();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.timer1 = new System.Timers.Timer();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.wizardPage1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.PanelSkupiny.SuspendLayout();
			this.asPanelZakazka.SuspendLayout();
			this.asPanelImportovat.SuspendLayout();
			this.panel1.SuspendLayout();
			this.asPanelZatrideni.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.aspeCEF.SuspendLayout();
			this.wizardPage2.SuspendLayout();
			this.aspePanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._flex)).BeginInit();
			this.wizardPage5.SuspendLayout();
			this.wizardPage3.SuspendLayout();
			this.aspePanel4.SuspendLayout();
			this.wizardPage6.SuspendLayout();
			this.tbNahrazeniKVaSR.SuspendLayout();
			this.tpKV.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.flexPKV)).BeginInit();
			this.tpKL.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.flexPSR)).BeginInit();
			this.wizardPageZamVzorcu.SuspendLayout();
			this.wizardPage4.SuspendLayout();
			this.aspePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// helpProvider
			// 
			resources.ApplyResources(this.helpProvider, "helpProvider");
			// 
			// wizardControl1
			// 
			resources.ApplyResources(this.wizardControl1, "wizardControl1");
			this.wizardControl1.Name = "wizardControl1";
			this.wizardControl1.Picture = AspeClient.modulAspe.Properties.Resources.aspe_logo_66x66_1;
			this.wizardControl1.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
			this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
				this.wizardPage1,
				this.wizardPage2,
				this.wizardPage5,
				this.wizardPage3,
				this.wizardPage6,
				this.wizardPageZamVzorcu,
				this.wizardPage4});
			this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
			this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
			this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
			this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
			this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
			this.wizardControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.wizardControl1_MouseDown);
			// 
			// wizardPage1
			// 
			resources.ApplyResources(this.wizardPage1, "wizardPage1");
			this.wizardPage1.Controls.Add(this.tableLayoutPanel1);
			this.wizardPage1.Controls.Add(this.ucAutoLookUpSoubor);
			this.wizardPage1.Controls.Add(this.label1);
			this.wizardPage1.FullPage = false;
			this.wizardPage1.Name = "wizardPage1";
			this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.PanelSkupiny, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.asPanelZakazka, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.asPanelImportovat, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.aspeCEF, 1, 4);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
			// 
			// PanelSkupiny
			// 
			this.PanelSkupiny.BackColor = System.Drawing.Color.White;
			this.PanelSkupiny.Controls.Add(this.rbBezSkupin);
			this.PanelSkupiny.Controls.Add(this.rbseSkupinamy);
			resources.ApplyResources(this.PanelSkupiny, "PanelSkupiny");
			this.PanelSkupiny.HeaderHeight = 24;
			this.PanelSkupiny.HomeLocation = new System.Drawing.Point(0, 371);
			this.PanelSkupiny.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.PanelSkupiny.Name = "PanelSkupiny";
			this.helpProvider.SetShowHelp(this.PanelSkupiny, ((bool)(resources.GetObject("PanelSkupiny.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.PanelSkupiny, resources.GetString("PanelSkupiny.ToolTipTitle"));
			// 
			// rbBezSkupin
			// 
			resources.ApplyResources(this.rbBezSkupin, "rbBezSkupin");
			this.rbBezSkupin.Name = "rbBezSkupin";
			this.helpProvider.SetShowHelp(this.rbBezSkupin, ((bool)(resources.GetObject("rbBezSkupin.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.rbBezSkupin, resources.GetString("rbBezSkupin.ToolTipTitle"));
			this.rbBezSkupin.UseVisualStyleBackColor = true;
			// 
			// rbseSkupinamy
			// 
			resources.ApplyResources(this.rbseSkupinamy, "rbseSkupinamy");
			this.rbseSkupinamy.Checked = true;
			this.rbseSkupinamy.Name = "rbseSkupinamy";
			this.helpProvider.SetShowHelp(this.rbseSkupinamy, ((bool)(resources.GetObject("rbseSkupinamy.ShowHelp"))));
			this.rbseSkupinamy.TabStop = true;
			this.toolTip.SetToolTipTitle(this.rbseSkupinamy, resources.GetString("rbseSkupinamy.ToolTipTitle"));
			this.rbseSkupinamy.UseVisualStyleBackColor = true;
			this.rbseSkupinamy.CheckedChanged += new System.EventHandler(this.rbseSkupinamy_CheckedChanged);
			// 
			// asPanelZakazka
			// 
			this.asPanelZakazka.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel1.SetColumnSpan(this.asPanelZakazka, 2);
			this.asPanelZakazka.Controls.Add(this.cbVazbyZPFA);
			this.asPanelZakazka.Controls.Add(this.label4);
			this.asPanelZakazka.Controls.Add(this.rbZakPridat);
			this.asPanelZakazka.Controls.Add(this.txtZnackaNoveZak);
			this.asPanelZakazka.Controls.Add(this.cmbVyberZak);
			this.asPanelZakazka.Controls.Add(this.txtNazevNoveZak);
			this.asPanelZakazka.Controls.Add(this.txtZnackaNoveVar);
			this.asPanelZakazka.Controls.Add(this.txtNazevNoveVar);
			this.asPanelZakazka.Controls.Add(this.chkBoxPonFixCenu);
			this.asPanelZakazka.Controls.Add(this.rbZakZalozit);
			resources.ApplyResources(this.asPanelZakazka, "asPanelZakazka");
			this.asPanelZakazka.HeaderHeight = 24;
			this.asPanelZakazka.HomeLocation = new System.Drawing.Point(0, 0);
			this.asPanelZakazka.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.asPanelZakazka.Name = "asPanelZakazka";
			this.helpProvider.SetShowHelp(this.asPanelZakazka, ((bool)(resources.GetObject("asPanelZakazka.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.asPanelZakazka, resources.GetString("asPanelZakazka.ToolTipTitle"));
			// 
			// cbVazbyZPFA
			// 
			resources.ApplyResources(this.cbVazbyZPFA, "cbVazbyZPFA");
			this.cbVazbyZPFA.Name = "cbVazbyZPFA";
			this.helpProvider.SetShowHelp(this.cbVazbyZPFA, ((bool)(resources.GetObject("cbVazbyZPFA.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cbVazbyZPFA, resources.GetString("cbVazbyZPFA.ToolTipTitle"));
			this.cbVazbyZPFA.CheckedChanged += new System.EventHandler(this.cbVazbyZPFA_CheckedChanged);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
			// 
			// rbZakPridat
			// 
			resources.ApplyResources(this.rbZakPridat, "rbZakPridat");
			this.rbZakPridat.Name = "rbZakPridat";
			this.helpProvider.SetShowHelp(this.rbZakPridat, ((bool)(resources.GetObject("rbZakPridat.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.rbZakPridat, resources.GetString("rbZakPridat.ToolTipTitle"));
			// 
			// txtZnackaNoveZak
			// 
			this.txtZnackaNoveZak.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.txtZnackaNoveZak.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.txtZnackaNoveZak.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.txtZnackaNoveZak.EmptyORFull = true;
			resources.ApplyResources(this.txtZnackaNoveZak, "txtZnackaNoveZak");
			this.txtZnackaNoveZak.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtZnackaNoveZak.MaxLength = 15;
			this.txtZnackaNoveZak.Multiline = false;
			this.txtZnackaNoveZak.Name = "txtZnackaNoveZak";
			this.txtZnackaNoveZak.PasswordChar = '\0';
			this.txtZnackaNoveZak.PovinnePole = false;
			this.txtZnackaNoveZak.ReadOnly = false;
			this.txtZnackaNoveZak.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.txtZnackaNoveZak, ((bool)(resources.GetObject("txtZnackaNoveZak.ShowHelp"))));
			this.txtZnackaNoveZak.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtZnackaNoveZak.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.txtZnackaNoveZak, resources.GetString("txtZnackaNoveZak.ToolTipTitle"));
			// 
			// cmbVyberZak
			// 
			this.cmbVyberZak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbVyberZak, "cmbVyberZak");
			this.cmbVyberZak.Name = "cmbVyberZak";
			this.helpProvider.SetShowHelp(this.cmbVyberZak, ((bool)(resources.GetObject("cmbVyberZak.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cmbVyberZak, resources.GetString("cmbVyberZak.ToolTipTitle"));
			this.cmbVyberZak.SelectedIndexChanged += new System.EventHandler(this.cmbVyberZak_SelectedIndexChanged_1);
			// 
			// txtNazevNoveZak
			// 
			this.txtNazevNoveZak.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.txtNazevNoveZak.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.txtNazevNoveZak.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.txtNazevNoveZak.EmptyORFull = true;
			resources.ApplyResources(this.txtNazevNoveZak, "txtNazevNoveZak");
			this.txtNazevNoveZak.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtNazevNoveZak.MaxLength = 100;
			this.txtNazevNoveZak.Multiline = false;
			this.txtNazevNoveZak.Name = "txtNazevNoveZak";
			this.txtNazevNoveZak.PasswordChar = '\0';
			this.txtNazevNoveZak.PovinnePole = false;
			this.txtNazevNoveZak.ReadOnly = false;
			this.txtNazevNoveZak.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.txtNazevNoveZak, ((bool)(resources.GetObject("txtNazevNoveZak.ShowHelp"))));
			this.txtNazevNoveZak.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtNazevNoveZak.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.txtNazevNoveZak, resources.GetString("txtNazevNoveZak.ToolTipTitle"));
			// 
			// txtZnackaNoveVar
			// 
			this.txtZnackaNoveVar.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.txtZnackaNoveVar.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.txtZnackaNoveVar.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.txtZnackaNoveVar.EmptyORFull = true;
			resources.ApplyResources(this.txtZnackaNoveVar, "txtZnackaNoveVar");
			this.txtZnackaNoveVar.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtZnackaNoveVar.MaxLength = 15;
			this.txtZnackaNoveVar.Multiline = false;
			this.txtZnackaNoveVar.Name = "txtZnackaNoveVar";
			this.txtZnackaNoveVar.PasswordChar = '\0';
			this.txtZnackaNoveVar.PovinnePole = false;
			this.txtZnackaNoveVar.ReadOnly = false;
			this.txtZnackaNoveVar.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.txtZnackaNoveVar, ((bool)(resources.GetObject("txtZnackaNoveVar.ShowHelp"))));
			this.txtZnackaNoveVar.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtZnackaNoveVar.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.txtZnackaNoveVar, resources.GetString("txtZnackaNoveVar.ToolTipTitle"));
			// 
			// txtNazevNoveVar
			// 
			this.txtNazevNoveVar.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.txtNazevNoveVar.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.txtNazevNoveVar.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.txtNazevNoveVar.EmptyORFull = true;
			resources.ApplyResources(this.txtNazevNoveVar, "txtNazevNoveVar");
			this.txtNazevNoveVar.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtNazevNoveVar.MaxLength = 100;
			this.txtNazevNoveVar.Multiline = false;
			this.txtNazevNoveVar.Name = "txtNazevNoveVar";
			this.txtNazevNoveVar.PasswordChar = '\0';
			this.txtNazevNoveVar.PovinnePole = false;
			this.txtNazevNoveVar.ReadOnly = false;
			this.txtNazevNoveVar.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.txtNazevNoveVar, ((bool)(resources.GetObject("txtNazevNoveVar.ShowHelp"))));
			this.txtNazevNoveVar.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtNazevNoveVar.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.txtNazevNoveVar, resources.GetString("txtNazevNoveVar.ToolTipTitle"));
			// 
			// chkBoxPonFixCenu
			// 
			this.chkBoxPonFixCenu.Checked = true;
			this.chkBoxPonFixCenu.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.chkBoxPonFixCenu, "chkBoxPonFixCenu");
			this.chkBoxPonFixCenu.Name = "chkBoxPonFixCenu";
			this.helpProvider.SetShowHelp(this.chkBoxPonFixCenu, ((bool)(resources.GetObject("chkBoxPonFixCenu.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chkBoxPonFixCenu, resources.GetString("chkBoxPonFixCenu.ToolTipTitle"));
			// 
			// rbZakZalozit
			// 
			this.rbZakZalozit.Checked = true;
			resources.ApplyResources(this.rbZakZalozit, "rbZakZalozit");
			this.rbZakZalozit.Name = "rbZakZalozit";
			this.helpProvider.SetShowHelp(this.rbZakZalozit, ((bool)(resources.GetObject("rbZakZalozit.ShowHelp"))));
			this.rbZakZalozit.TabStop = true;
			this.toolTip.SetToolTipTitle(this.rbZakZalozit, resources.GetString("rbZakZalozit.ToolTipTitle"));
			// 
			// asPanelImportovat
			// 
			this.asPanelImportovat.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel1.SetColumnSpan(this.asPanelImportovat, 2);
			this.asPanelImportovat.Controls.Add(this.radioButtonJenDodatky);
			this.asPanelImportovat.Controls.Add(this.radioButtonZRVcetneDod);
			this.asPanelImportovat.Controls.Add(this.radioButtonZaklRozp);
			resources.ApplyResources(this.asPanelImportovat, "asPanelImportovat");
			this.asPanelImportovat.HeaderHeight = 24;
			this.asPanelImportovat.HomeLocation = new System.Drawing.Point(0, 177);
			this.asPanelImportovat.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.asPanelImportovat.Name = "asPanelImportovat";
			this.helpProvider.SetShowHelp(this.asPanelImportovat, ((bool)(resources.GetObject("asPanelImportovat.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.asPanelImportovat, resources.GetString("asPanelImportovat.ToolTipTitle"));
			// 
			// radioButtonJenDodatky
			// 
			resources.ApplyResources(this.radioButtonJenDodatky, "radioButtonJenDodatky");
			this.radioButtonJenDodatky.Name = "radioButtonJenDodatky";
			this.helpProvider.SetShowHelp(this.radioButtonJenDodatky, ((bool)(resources.GetObject("radioButtonJenDodatky.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.radioButtonJenDodatky, resources.GetString("radioButtonJenDodatky.ToolTipTitle"));
			// 
			// radioButtonZRVcetneDod
			// 
			resources.ApplyResources(this.radioButtonZRVcetneDod, "radioButtonZRVcetneDod");
			this.radioButtonZRVcetneDod.Checked = true;
			this.radioButtonZRVcetneDod.Name = "radioButtonZRVcetneDod";
			this.helpProvider.SetShowHelp(this.radioButtonZRVcetneDod, ((bool)(resources.GetObject("radioButtonZRVcetneDod.ShowHelp"))));
			this.radioButtonZRVcetneDod.TabStop = true;
			this.toolTip.SetToolTipTitle(this.radioButtonZRVcetneDod, resources.GetString("radioButtonZRVcetneDod.ToolTipTitle"));
			// 
			// radioButtonZaklRozp
			// 
			resources.ApplyResources(this.radioButtonZaklRozp, "radioButtonZaklRozp");
			this.radioButtonZaklRozp.Name = "radioButtonZaklRozp";
			this.helpProvider.SetShowHelp(this.radioButtonZaklRozp, ((bool)(resources.GetObject("radioButtonZaklRozp.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.radioButtonZaklRozp, resources.GetString("radioButtonZaklRozp.ToolTipTitle"));
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.asPanelZatrideni);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// asPanelZatrideni
			// 
			this.asPanelZatrideni.BackColor = System.Drawing.Color.White;
			this.asPanelZatrideni.Controls.Add(this.rbBezZatrideni);
			this.asPanelZatrideni.Controls.Add(this.rbSeZatridenim);
			resources.ApplyResources(this.asPanelZatrideni, "asPanelZatrideni");
			this.asPanelZatrideni.HeaderHeight = 24;
			this.asPanelZatrideni.HomeLocation = new System.Drawing.Point(0, 0);
			this.asPanelZatrideni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.asPanelZatrideni.Name = "asPanelZatrideni";
			this.helpProvider.SetShowHelp(this.asPanelZatrideni, ((bool)(resources.GetObject("asPanelZatrideni.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.asPanelZatrideni, resources.GetString("asPanelZatrideni.ToolTipTitle"));
			// 
			// rbBezZatrideni
			// 
			resources.ApplyResources(this.rbBezZatrideni, "rbBezZatrideni");
			this.rbBezZatrideni.Name = "rbBezZatrideni";
			this.helpProvider.SetShowHelp(this.rbBezZatrideni, ((bool)(resources.GetObject("rbBezZatrideni.ShowHelp"))));
			this.rbBezZatrideni.TabStop = true;
			this.toolTip.SetToolTipTitle(this.rbBezZatrideni, resources.GetString("rbBezZatrideni.ToolTipTitle"));
			this.rbBezZatrideni.UseVisualStyleBackColor = true;
			// 
			// rbSeZatridenim
			// 
			resources.ApplyResources(this.rbSeZatridenim, "rbSeZatridenim");
			this.rbSeZatridenim.Checked = true;
			this.rbSeZatridenim.Name = "rbSeZatridenim";
			this.helpProvider.SetShowHelp(this.rbSeZatridenim, ((bool)(resources.GetObject("rbSeZatridenim.ShowHelp"))));
			this.rbSeZatridenim.TabStop = true;
			this.toolTip.SetToolTipTitle(this.rbSeZatridenim, resources.GetString("rbSeZatridenim.ToolTipTitle"));
			this.rbSeZatridenim.UseVisualStyleBackColor = true;
			this.rbSeZatridenim.CheckedChanged += new System.EventHandler(this.rbSeZatridenim_CheckedChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.groupBox1);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.White;
			this.groupBox1.Controls.Add(this.rbBezKAtegPol);
			this.groupBox1.Controls.Add(this.rbsKategPOl);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.HeaderHeight = 24;
			this.groupBox1.HomeLocation = new System.Drawing.Point(0, 0);
			this.groupBox1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.groupBox1.Name = "groupBox1";
			this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
			// 
			// rbBezKAtegPol
			// 
			resources.ApplyResources(this.rbBezKAtegPol, "rbBezKAtegPol");
			this.rbBezKAtegPol.Name = "rbBezKAtegPol";
			this.helpProvider.SetShowHelp(this.rbBezKAtegPol, ((bool)(resources.GetObject("rbBezKAtegPol.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.rbBezKAtegPol, resources.GetString("rbBezKAtegPol.ToolTipTitle"));
			this.rbBezKAtegPol.UseVisualStyleBackColor = true;
			// 
			// rbsKategPOl
			// 
			resources.ApplyResources(this.rbsKategPOl, "rbsKategPOl");
			this.rbsKategPOl.Checked = true;
			this.rbsKategPOl.Name = "rbsKategPOl";
			this.helpProvider.SetShowHelp(this.rbsKategPOl, ((bool)(resources.GetObject("rbsKategPOl.ShowHelp"))));
			this.rbsKategPOl.TabStop = true;
			this.toolTip.SetToolTipTitle(this.rbsKategPOl, resources.GetString("rbsKategPOl.ToolTipTitle"));
			this.rbsKategPOl.UseVisualStyleBackColor = true;
			this.rbsKategPOl.CheckedChanged += new System.EventHandler(this.rbsKategPOl_CheckedChanged);
			// 
			// aspeCEF
			// 
			resources.ApplyResources(this.aspeCEF, "aspeCEF");
			this.aspeCEF.BackColor = System.Drawing.Color.White;
			this.aspeCEF.Controls.Add(this.rbBezCEF);
			this.aspeCEF.Controls.Add(this.rbSeCEF);
			this.aspeCEF.HeaderHeight = 24;
			this.aspeCEF.HomeLocation = new System.Drawing.Point(370, 371);
			this.aspeCEF.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.aspeCEF.Name = "aspeCEF";
			this.helpProvider.SetShowHelp(this.aspeCEF, ((bool)(resources.GetObject("aspeCEF.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.aspeCEF, resources.GetString("aspeCEF.ToolTipTitle"));
			// 
			// rbBezCEF
			// 
			resources.ApplyResources(this.rbBezCEF, "rbBezCEF");
			this.rbBezCEF.Name = "rbBezCEF";
			this.helpProvider.SetShowHelp(this.rbBezCEF, ((bool)(resources.GetObject("rbBezCEF.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.rbBezCEF, resources.GetString("rbBezCEF.ToolTipTitle"));
			this.rbBezCEF.UseVisualStyleBackColor = true;
			// 
			// rbSeCEF
			// 
			resources.ApplyResources(this.rbSeCEF, "rbSeCEF");
			this.rbSeCEF.Checked = true;
			this.rbSeCEF.Name = "rbSeCEF";
			this.helpProvider.SetShowHelp(this.rbSeCEF, ((bool)(resources.GetObject("rbSeCEF.ShowHelp"))));
			this.rbSeCEF.TabStop = true;
			this.toolTip.SetToolTipTitle(this.rbSeCEF, resources.GetString("rbSeCEF.ToolTipTitle"));
			this.rbSeCEF.UseVisualStyleBackColor = true;
			this.rbSeCEF.CheckedChanged += new System.EventHandler(this.rbSeCEF_CheckedChanged);
			// 
			// ucAutoLookUpSoubor
			// 
			this.ucAutoLookUpSoubor.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.ucAutoLookUpSoubor.ExpressionFilter = "";
			this.ucAutoLookUpSoubor.FirstBoxWidth = 112;
			resources.ApplyResources(this.ucAutoLookUpSoubor, "ucAutoLookUpSoubor");
			this.ucAutoLookUpSoubor.Name = "ucAutoLookUpSoubor";
			this.ucAutoLookUpSoubor.ReadOnly = false;
			this.ucAutoLookUpSoubor.SecondTextBoxVisible = true;
			this.ucAutoLookUpSoubor.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,'')) + ' ' + RTRIM(ISNULL(jmeno,'')) + ' '+ RTRIM(ISNULL(prijmeni,'')) + ' '+ RTRIM(ISNULL(titul_za,'')))";
			this.helpProvider.SetShowHelp(this.ucAutoLookUpSoubor, ((bool)(resources.GetObject("ucAutoLookUpSoubor.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucAutoLookUpSoubor, resources.GetString("ucAutoLookUpSoubor.ToolTipTitle"));
			this.ucAutoLookUpSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.None;
			this.ucAutoLookUpSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpSoubor_OnThreeDotButtonClick);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// wizardPage2
			// 
			resources.ApplyResources(this.wizardPage2, "wizardPage2");
			this.wizardPage2.Controls.Add(this.aspePanel2);
			this.wizardPage2.Controls.Add(this.label5);
			this.wizardPage2.Controls.Add(this.labelImpStavba);
			this.wizardPage2.FullPage = false;
			this.wizardPage2.Name = "wizardPage2";
			this.wizardPage2.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
			this.wizardPage2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.wizardPage2_MouseDown);
			// 
			// aspePanel2
			// 
			resources.ApplyResources(this.aspePanel2, "aspePanel2");
			this.aspePanel2.BackColor = System.Drawing.Color.White;
			this.aspePanel2.Controls.Add(this.button5);
			this.aspePanel2.Controls.Add(this.button1);
			this.aspePanel2.Controls.Add(this.button4);
			this.aspePanel2.Controls.Add(this._flex);
			this.aspePanel2.HeaderHeight = 24;
			this.aspePanel2.HomeLocation = new System.Drawing.Point(11, 8);
			this.aspePanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.aspePanel2.Name = "aspePanel2";
			this.helpProvider.SetShowHelp(this.aspePanel2, ((bool)(resources.GetObject("aspePanel2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.aspePanel2, resources.GetString("aspePanel2.ToolTipTitle"));
			// 
			// button5
			// 
			resources.ApplyResources(this.button5, "button5");
			this.button5.Name = "button5";
			this.helpProvider.SetShowHelp(this.button5, ((bool)(resources.GetObject("button5.ShowHelp"))));
			this.button5.Tag = "0";
			this.toolTip.SetToolTipTitle(this.button5, resources.GetString("button5.ToolTipTitle"));
			this.button5.Click += new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
			this.button1.Tag = "-1";
			this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
			this.button1.Click += new System.EventHandler(this.button2_Click);
			// 
			// button4
			// 
			resources.ApplyResources(this.button4, "button4");
			this.button4.Name = "button4";
			this.helpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
			this.button4.Tag = "1";
			this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
			this.button4.Click += new System.EventHandler(this.button2_Click);
			// 
			// _flex
			// 
			this._flex.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this._flex.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this._flex, "_flex");
			this._flex.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this._flex.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
			this._flex.Name = "_flex";
			this._flex.Rows.Count = 1;
			this._flex.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
			this._flex.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this._flex.ShowCursor = true;
			this._flex.ShowErrors = true;
			this.helpProvider.SetShowHelp(this._flex, ((bool)(resources.GetObject("_flex.ShowHelp"))));
			this._flex.ShowSort = false;
			this._flex.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("_flex.Styles"));
			this.toolTip.SetToolTipTitle(this._flex, resources.GetString("_flex.ToolTipTitle"));
			this._flex.Tree.Column = 0;
			this._flex.Tree.Indent = 15;
			this._flex.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Complete;
			this._flex.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this._flex_BeforeEdit);
			this._flex.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this._flex_AfterEdit);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
			// 
			// labelImpStavba
			// 
			resources.ApplyResources(this.labelImpStavba, "labelImpStavba");
			this.labelImpStavba.Name = "labelImpStavba";
			this.helpProvider.SetShowHelp(this.labelImpStavba, ((bool)(resources.GetObject("labelImpStavba.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.labelImpStavba, resources.GetString("labelImpStavba.ToolTipTitle"));
			// 
			// wizardPage5
			// 
			resources.ApplyResources(this.wizardPage5, "wizardPage5");
			this.wizardPage5.Controls.Add(this.TreeVJRBU);
			this.wizardPage5.FullPage = false;
			this.wizardPage5.Name = "wizardPage5";
			this.wizardPage5.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage5, ((bool)(resources.GetObject("wizardPage5.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardPage5, resources.GetString("wizardPage5.ToolTipTitle"));
			// 
			// TreeVJRBU
			// 
			resources.ApplyResources(this.TreeVJRBU, "TreeVJRBU");
			this.TreeVJRBU.Name = "TreeVJRBU";
			this.helpProvider.SetShowHelp(this.TreeVJRBU, ((bool)(resources.GetObject("TreeVJRBU.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.TreeVJRBU, resources.GetString("TreeVJRBU.ToolTipTitle"));
			this.TreeVJRBU.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCheck);
			this.TreeVJRBU.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
			// 
			// wizardPage3
			// 
			resources.ApplyResources(this.wizardPage3, "wizardPage3");
			this.wizardPage3.Controls.Add(this.aspePanel4);
			this.wizardPage3.FullPage = false;
			this.wizardPage3.Name = "wizardPage3";
			this.wizardPage3.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
			// 
			// aspePanel4
			// 
			resources.ApplyResources(this.aspePanel4, "aspePanel4");
			this.aspePanel4.BackColor = System.Drawing.Color.White;
			this.aspePanel4.Controls.Add(this.ucZamUtvaru1);
			this.aspePanel4.HeaderHeight = 24;
			this.aspePanel4.HomeLocation = new System.Drawing.Point(12, 10);
			this.aspePanel4.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.aspePanel4.Name = "aspePanel4";
			this.helpProvider.SetShowHelp(this.aspePanel4, ((bool)(resources.GetObject("aspePanel4.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.aspePanel4, resources.GetString("aspePanel4.ToolTipTitle"));
			// 
			// ucZamUtvaru1
			// 
			this.ucZamUtvaru1._ImportKategorii = false;
			this.ucZamUtvaru1._ImportSkupin = false;
			resources.ApplyResources(this.ucZamUtvaru1, "ucZamUtvaru1");
			this.ucZamUtvaru1.BackColor = System.Drawing.SystemColors.Control;
			this.ucZamUtvaru1.Name = "ucZamUtvaru1";
			this.helpProvider.SetShowHelp(this.ucZamUtvaru1, ((bool)(resources.GetObject("ucZamUtvaru1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucZamUtvaru1, resources.GetString("ucZamUtvaru1.ToolTipTitle"));
			// 
			// wizardPage6
			// 
			resources.ApplyResources(this.wizardPage6, "wizardPage6");
			this.wizardPage6.Controls.Add(this.tbNahrazeniKVaSR);
			this.wizardPage6.FullPage = false;
			this.wizardPage6.Name = "wizardPage6";
			this.wizardPage6.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage6, ((bool)(resources.GetObject("wizardPage6.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardPage6, resources.GetString("wizardPage6.ToolTipTitle"));
			// 
			// tbNahrazeniKVaSR
			// 
			resources.ApplyResources(this.tbNahrazeniKVaSR, "tbNahrazeniKVaSR");
			this.tbNahrazeniKVaSR.Controls.Add(this.tpKV);
			this.tbNahrazeniKVaSR.Controls.Add(this.tpKL);
			this.tbNahrazeniKVaSR.Name = "tbNahrazeniKVaSR";
			this.tbNahrazeniKVaSR.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.tbNahrazeniKVaSR, ((bool)(resources.GetObject("tbNahrazeniKVaSR.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tbNahrazeniKVaSR, resources.GetString("tbNahrazeniKVaSR.ToolTipTitle"));
			// 
			// tpKV
			// 
			this.tpKV.Controls.Add(this.flexPKV);
			resources.ApplyResources(this.tpKV, "tpKV");
			this.tpKV.Name = "tpKV";
			this.helpProvider.SetShowHelp(this.tpKV, ((bool)(resources.GetObject("tpKV.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tpKV, resources.GetString("tpKV.ToolTipTitle"));
			this.tpKV.UseVisualStyleBackColor = true;
			// 
			// flexPKV
			// 
			this.flexPKV.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.flexPKV, "flexPKV");
			this.flexPKV.Name = "flexPKV";
			this.flexPKV.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.helpProvider.SetShowHelp(this.flexPKV, ((bool)(resources.GetObject("flexPKV.ShowHelp"))));
			this.flexPKV.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexPKV.Styles"));
			this.toolTip.SetToolTipTitle(this.flexPKV, resources.GetString("flexPKV.ToolTipTitle"));
			this.flexPKV.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexPKV_CellButtonClick);
			// 
			// tpKL
			// 
			this.tpKL.Controls.Add(this.flexPSR);
			resources.ApplyResources(this.tpKL, "tpKL");
			this.tpKL.Name = "tpKL";
			this.helpProvider.SetShowHelp(this.tpKL, ((bool)(resources.GetObject("tpKL.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tpKL, resources.GetString("tpKL.ToolTipTitle"));
			this.tpKL.UseVisualStyleBackColor = true;
			// 
			// flexPSR
			// 
			this.flexPSR.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.flexPSR, "flexPSR");
			this.flexPSR.Name = "flexPSR";
			this.flexPSR.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.helpProvider.SetShowHelp(this.flexPSR, ((bool)(resources.GetObject("flexPSR.ShowHelp"))));
			this.flexPSR.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexPSR.Styles"));
			this.toolTip.SetToolTipTitle(this.flexPSR, resources.GetString("flexPSR.ToolTipTitle"));
			this.flexPSR.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexPSR_CellButtonClick);
			// 
			// wizardPageZamVzorcu
			// 
			resources.ApplyResources(this.wizardPageZamVzorcu, "wizardPageZamVzorcu");
			this.wizardPageZamVzorcu.Controls.Add(this.ucNahrazeniPKVaPSR1);
			this.wizardPageZamVzorcu.FullPage = false;
			this.wizardPageZamVzorcu.Name = "wizardPageZamVzorcu";
			this.wizardPageZamVzorcu.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPageZamVzorcu, ((bool)(resources.GetObject("wizardPageZamVzorcu.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardPageZamVzorcu, resources.GetString("wizardPageZamVzorcu.ToolTipTitle"));
			// 
			// ucNahrazeniPKVaPSR1
			// 
			resources.ApplyResources(this.ucNahrazeniPKVaPSR1, "ucNahrazeniPKVaPSR1");
			this.ucNahrazeniPKVaPSR1.Name = "ucNahrazeniPKVaPSR1";
			this.helpProvider.SetShowHelp(this.ucNahrazeniPKVaPSR1, ((bool)(resources.GetObject("ucNahrazeniPKVaPSR1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucNahrazeniPKVaPSR1, resources.GetString("ucNahrazeniPKVaPSR1.ToolTipTitle"));
			// 
			// wizardPage4
			// 
			resources.ApplyResources(this.wizardPage4, "wizardPage4");
			this.wizardPage4.Controls.Add(this.aspePanel1);
			this.wizardPage4.FullPage = false;
			this.wizardPage4.Name = "wizardPage4";
			this.wizardPage4.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage4, ((bool)(resources.GetObject("wizardPage4.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardPage4, resources.GetString("wizardPage4.ToolTipTitle"));
			// 
			// aspePanel1
			// 
			resources.ApplyResources(this.aspePanel1, "aspePanel1");
			this.aspePanel1.BackColor = System.Drawing.Color.White;
			this.aspePanel1.Controls.Add(this.richTextBox1);
			this.aspePanel1.HeaderHeight = 24;
			this.aspePanel1.HomeLocation = new System.Drawing.Point(12, 11);
			this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.aspePanel1.Name = "aspePanel1";
			this.helpProvider.SetShowHelp(this.aspePanel1, ((bool)(resources.GetObject("aspePanel1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.aspePanel1, resources.GetString("aspePanel1.ToolTipTitle"));
			// 
			// richTextBox1
			// 
			resources.ApplyResources(this.richTextBox1, "richTextBox1");
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox1.Name = "richTextBox1";
			this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
			// 
			// openFileDialogImpv8
			// 
			this.openFileDialogImpv8.DefaultExt = "xml";
			resources.ApplyResources(this.openFileDialogImpv8, "openFileDialogImpv8");
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			// 
			// timer1
			// 
			this.timer1.Interval = 1000D;
			this.timer1.SynchronizingObject = this;
			this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
			// 
			// backgroundWorker1
			// 
			this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
			this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			// 
			// backgroundWorker2
			// 
			this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
			this.backgroundWorker2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker2_ProgressChanged);
			this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
			// 
			// frmImpVar_v8
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.wizardControl1);
			this.Name = "frmImpVar_v8";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImpVar_v8_FormClosing);
			this.Load += new System.EventHandler(this.frmImpVar_v8_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.wizardPage1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.PanelSkupiny.ResumeLayout(false);
			this.PanelSkupiny.PerformLayout();
			this.asPanelZakazka.ResumeLayout(false);
			this.asPanelZakazka.PerformLayout();
			this.asPanelImportovat.ResumeLayout(false);
			this.asPanelImportovat.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.asPanelZatrideni.ResumeLayout(false);
			this.asPanelZatrideni.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.aspeCEF.ResumeLayout(false);
			this.aspeCEF.PerformLayout();
			this.wizardPage2.ResumeLayout(false);
			this.aspePanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._flex)).EndInit();
			this.wizardPage5.ResumeLayout(false);
			this.wizardPage3.ResumeLayout(false);
			this.aspePanel4.ResumeLayout(false);
			this.wizardPage6.ResumeLayout(false);
			this.tbNahrazeniKVaSR.ResumeLayout(false);
			this.tpKV.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.flexPKV)).EndInit();
			this.tpKL.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.flexPSR)).EndInit();
			this.wizardPageZamVzorcu.ResumeLayout(false);
			this.wizardPage4.ResumeLayout(false);
			this.aspePanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Member quantity mode. A file chosen through the dialog must report
		/// _importDoDatTevIdentif, the combo lists targets found by the file's project mark, the
		/// title changes, and categories and groups are switched off. When adding to an existing
		/// variant, dsVoleb also carries the ImportClenskychMn property.
		/// </summary>
		private bool importClenskychMn = false;
		public bool ImportClenskychMn
		{
			get { return importClenskychMn; }
			set { importClenskychMn = value; }
		}

		/// <summary>
		/// Opens the wizard for a tree node. The node's NODEDATA gives the target type and code,
		/// and both KodUzlu and kodZaklVar take that code, so the combo later preselects the same
		/// variant.
		/// </summary>
		public DialogResult ShowDialog(TreeNode uzel, bool zeStavby)
		{
			NODEDATA data = uzel.Tag as NODEDATA;
			odkud = data.TypDatUzlu;
			KodUzlu = data.kod;
			this.zeStavby = zeStavby;
			kodZaklVar = data.kod;
			// Walks up the tree until the building node; kod_utvaru is that building's code. The
			// walk assumes such an ancestor exists.
			while (data.TypDatUzlu != TYP_UZLU.STAVBA)
			{
				uzel = uzel.Parent;
				data = uzel.Tag as NODEDATA;
			}
			kod_utvaru = data.kod;

			// When the file comes through the dialog, Next and Finish start disabled, and
			// backgroundWorker2_RunWorkerCompleted enables Next once the file is parsed. After
			// drag and drop the file was already parsed in the constructor, so the buttons keep
			// their current state.
			if (!zDragDropu)
			{
				wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disable;
				wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Disable;
			}
			// Attached here rather than in the designer, so the checks made while loading the file
			// do not fire it before the dialog opens.
			this.rbZakZalozit.CheckedChanged += new System.EventHandler(this.rbZakZalozit_CheckedChanged);
			return base.ShowDialog();
		}

		/// <summary>
		/// Sent as bez_kategDod. It is decided on page 1; true means amendment categories are not
		/// imported.
		/// </summary>
		private bool BezKAtegorieDodatku = true;
		/// <summary>
		/// Sent as bez_kategDod2. Page 1 derives it from the file's pouzivat_kateg_dod.
		/// </summary>
		private bool BezKAtegorieDodatku2;
		/// <summary>
		/// Variant code to preselect in the combo and to pass to ucZamUtvaru1.Init; it is the code
		/// of the node the wizard was opened on.
		/// </summary>
		private int kodZaklVar = -1;
		/// <summary>
		/// Code of the building above the opening node; a new project is created under it.
		/// </summary>
		private int kod_utvaru = -1;
		/// <summary>
		/// Passed to OpravHodnotySR by Finish. Cancel makes that call only when both this value and
		/// iKodPrvkuUzlu are above zero.
		/// </summary>
		private int srInv_novy = -1;
		private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpSoubor;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Panel panel1;
		private Panel panel2;
		private AspePanel groupBox1;
		private AspeRadioButton rbBezKAtegPol;
		private AspeRadioButton rbsKategPOl;
		private AspePanel PanelSkupiny;
		private AspeRadioButton rbBezSkupin;
		private AspeRadioButton rbseSkupinamy;
		/// <summary>
		/// True while code sets the option buttons itself, so their CheckedChanged handlers skip
		/// writing to the configuration.
		/// </summary>
		private bool Nacitase = false;
		/// <summary>
		/// Text of the rounding warning built on page 0. PridejTabulkuParametru treats a non-empty
		/// value as consent to round.
		/// </summary>
		private string Hlaseni = string.Empty;
		/// <summary>
		/// Error text from the pre-read; empty means success. Callers clear the file box when it is
		/// not empty.
		/// </summary>
		private string vratim = string.Empty;
		private AspeCheckBox cbVazbyZPFA;
		private AspeRadioButton rbBezZatrideni;
		private AspeRadioButton rbSeZatridenim;
		private bool BezSkupin = false;
		private AspePanel aspePanel2;
		private Button button5;
		private Button button1;
		private Button button4;
		private AspePanel aspePanel4;
		private C1.Win.C1FlexGrid.C1FlexGrid _flex;
		private int wizard_end_index;
		private AspePanel aspePanel1;
		private RichTextBox richTextBox1;
		/// <summary>
		/// Taken from the file's pouzivat_jrbu on page 0. When false, the JRBU page is skipped,
		/// amendments without a JRBU link are deselected, and the JRBU rows are sent unselected.
		/// </summary>
		private bool StavbaJRBU = false;
		/// <summary>
		/// Taken from the file's pouzivat_zmeny_stavby. It adds the change column to the grid and
		/// is sent as ImportovatZmenyStavby.
		/// </summary>
		private bool StavbaSeZmenouStavby = false;
		/// <summary>
		/// Set by the pre-read from iA8.ZdrojEstiCon; when true, a notice is shown.
		/// </summary>
		public bool ZdrojAspeEsticon = false;
		/// <summary>
		/// Receives the unzipped import log from backgroundWorker1. If the import fails, it is
		/// replaced by the exception text.
		/// </summary>
		private MemoryStream msi = new MemoryStream();

		/// <summary>
		/// The bezZP table inside dsVoleb, filled by vyberEtapBezZP.
		/// </summary>
		DataTable dtPromazanaEtapyZP;
		private bool _realizace = false;
		/// <summary>
		/// Passed as the third argument of ImportZXML8_v2 on the non-drag path; set by
		/// ShowDialog(TreeNode, bool).
		/// </summary>
		private bool zeStavby = false;

		private AspePanel aspeCEF;

		/// <summary>
		/// Taken from the file's financovani_cef. Together with the SELDARO module it shows the CEF
		/// options and lets rbBezCEF decide bez_HistorieCEF.
		/// </summary>
		private bool jeCEF = false;
		private AspeRadioButton rbSeCEF;
		private AspeRadioButton rbBezCEF;
		private bool BezCEF = false;

		private AspeServer.Interface.IImportHelper _impHelper = null;
		/// <summary>
		/// Helper that supplies the target list shown in cmbVyberZak.
		/// </summary>
		public AspeServer.Interface.IImportHelper impHelper
		{
			get
			{
				if (_impHelper == null)
				{
					AspeServer.Interface.ImodulRozpocet _modRozpoctu = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
					// Created on first use and then reused for the life of the form.
					_impHelper = _modRozpoctu.VratImportHelper;
					return _impHelper;
				}
				else
				{
					return _impHelper;
				}
			}
		}

		/// <summary>
		/// Sets the button states for the page just selected. The checks are separate ifs in
		/// ascending order, so a redirect falls through to the next block. Example: leaving page 3
		/// with nahrazeni false and wizard_end_index 5 moves 4 → 5 → 6 in one call and ends with
		/// only Finish enabled.
		/// </summary>
		private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
		{
			if (wizardControl1.SelectedIndex == 0)
			{
				wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Disable;
				wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disable;

			}
			if (wizardControl1.SelectedIndex == 1)
			{
				wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disable;

			}
			if (wizardControl1.SelectedIndex == 2)
			{
				wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disable;
			}

			if (wizardControl1.SelectedIndex == 3)
			{
				wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disable;
				// The c_partneri table must exist in the parsed data; only its "vice" column is
				// checked before use.
				if (ucZamUtvaru1.A8ds.Tables["c_partneri"].Columns.Contains("vice"))
				{
					// Only a warning: partners marked "vice" are duplicates, and the user may
					// still continue.
					if (ucZamUtvaru1.A8ds.Tables["c_partneri"].Select("vice = true").Length > 0)
					{
						MessageBox.Show(StringResource.GetString("strDuplicitaPartneru"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
					}
				}
			}
			if (wizardControl1.SelectedIndex == 4)
			{
				// Page 4 (code list and price list mapping) is skipped when there is nothing to
				// map.
				if (nahrazeni == false)
					wizardControl1.SelectedIndex = 5;
				wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disable;
			}
			if (wizardControl1.SelectedIndex == 5)
			{
				// wizard_end_index 5 means the formula replacement page has nothing to offer, so
				// the wizard jumps straight to the log page.
				if (wizard_end_index == 5)
					wizardControl1.SelectedIndex = 6;
				wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
				wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disable;
			}
			// The log page is terminal: only Finish is enabled, because the import has already
			// run.
			if (wizardControl1.SelectedIndex == 6)
			{
				wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Disable;
				wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Disable;
				wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Disable;
				wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
			}
		}

		private bool KontrolaObjektu()
		{
			//kontrola na existenci objektu

			if (ucZamUtvaru1.A8ds.Tables["r_etapy_var"].Rows.Count == 0)
			{
				MessageBox.Show(StringResource.GetString("strVSouboruNejsouObjekty"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Attached after the combo is filled. It keeps KodUzlu equal to the chosen variant, so the
		/// import targets that variant.
		/// </summary>
		private void cmbVyberZak_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cmbVyberZak.SelectedIndex > -1)
			{
				KodUzlu = cmbVyberZak.VybranaHodnota;
			}
		}

		/// <summary>
		/// Checks the page being left and prepares the next one; setting e.Cancel keeps the wizard
		/// on the current page. Pages 2 and 6 have no check. Pages 3, 4 and 5 start the import or
		/// the formula replacement only after every check before it has passed.
		/// </summary>
		private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int i = wizardControl1.SelectedIndex;

			switch (i)
			{
				// Page 0: checks the target, reads the file's JRBU and building-change flags, sets
				// the category mode used for mapping and builds the object grid.
				case 0:
					// The duplicate check runs only when a new project is being created and
					// duplicate checking is enabled.
					if ((rbZakZalozit.Checked) && GlobalObj.modulAspeI.KontrolovatDuplicituStaveb() && GlobalObj.modulAspeI.ExistujeStavbaSeZnackou(txtZnackaNoveZak.Text.Trim(), -1))
					{
						MessageBox.Show(StringResource.GetString("strKontrDuplicitStaveb"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}

					// Row 0 of r_zakazky_var is assumed to exist; the parsed file describes
					// exactly one variant here.
					if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_jrbu"] is bool)
					{
						StavbaJRBU = (bool)ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_jrbu"];
					}
					else
					{
						StavbaJRBU = false;
					}
					if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_zmeny_stavby"] is bool)
					{
						StavbaSeZmenouStavby = (bool)ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_zmeny_stavby"];
					}
					else
					{
						StavbaSeZmenouStavby = false;
					}

					if ((rbZakPridat.Checked == true) && (cmbVyberZak.SelectedIndex > -1))
					{
						if ((ImportClenskychMn) && (MessageBox.Show(StringResource.GetString("strImportClenskyMnDoStavbyHlaska"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
						{
							e.Cancel = true;
							return;
						}
						DataSet vars = new DataSet();
						vars.Tables.Add(((DataTable)cmbVyberZak.DataSource).Copy());

						object kod_var_zakl = vars.Tables[0].Rows[cmbVyberZak.SelectedIndex]["k_var_zakl"];
					}

					// Choosing "add to existing" without picking a variant stops here with no
					// message.
					if ((rbZakPridat.Checked) && (cmbVyberZak.SelectedIndex == -1))
					{
						e.Cancel = true;
						return;
					}

					// First resets both flags, then applies the user's choice or the file's
					// settings, so earlier passes through this page leave no trace.
					ucZamUtvaru1.bezZamenyKategorii(false, false);

					if ((rbBezKAtegPol.Checked) || (rbBezSkupin.Checked))
						ucZamUtvaru1.bezZamenyKategorii(rbBezKAtegPol.Checked, rbBezSkupin.Checked); //parametry rbBezKAtegPol.Checked
					else // naplň podle atributů pouzivat_kateg_dod, SZ_pouzivat_skupiny_dod, pouzivat_skupiny_dod
					{
						if ((ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"] != System.DBNull.Value) || 
								(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"] != System.DBNull.Value) ||
								(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] != System.DBNull.Value))
						{
							// A missing or non-bool setting counts as "not used".
							// SZ_pouzivat_skupiny_dod takes precedence, and pouzivat_skupiny_dod
							// is consulted only when it is false.
							bool pouzKAT = ((ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"] is bool) ? System.Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"]) : false);
							bool pouzSKU = ((ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] is bool) ? System.Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"]) : false);
							if (!pouzSKU)
							{ 
								pouzSKU = ((ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"] is bool) ? System.Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"]) : false);
							}
							// Negated because bezZamenyKategorii takes "without" flags. A file
							// that uses categories therefore passes false.
							ucZamUtvaru1.bezZamenyKategorii(!pouzKAT, !pouzSKU);
						}
						else
						{
							ucZamUtvaru1.bezZamenyKategorii(true, true);
						}
					}

					
					// When adding to an existing variant, that variant's flags replace the ones
					// just set from the file, if its code is above zero. Example: the target has
					// pouzivat_kateg_dod true and SZ_pouzivat_skupiny_dod false. _KATEG is then
					// false, so categories are mapped, but _SZ is true, so pouzivat_skupiny_dod is
					// not consulted and groups are not mapped.
					if ((rbZakPridat.Checked == true) && (cmbVyberZak.SelectedIndex > -1))
					{
						DataSet vars = new DataSet();
						vars.Tables.Add(((DataTable)cmbVyberZak.DataSource).Copy());
						System.Data.DataRow rw = vars.Tables[0].Rows[cmbVyberZak.SelectedIndex];

						AspeServer.Interface.IVarianta iVar =
						   AspeClient.modulAspe.GlobalObj.modulAspeI.OtevriVariantu((int)rw["k_var_zakl"]);
						object vKodVarZakl = (int)rw["k_var_zakl"];
						int iVKodVarZakl = -1;
						if (vKodVarZakl is System.Int32)
							iVKodVarZakl = (System.Int32)vKodVarZakl;
						if (iVKodVarZakl > 0)
						{
							object pouzKAT = iVar.VratHodnotuZJineTabulky(iVKodVarZakl, "r_zakazky_var", "pouzivat_kateg_dod");
							object pouzSKU = iVar.VratHodnotuZJineTabulky(iVKodVarZakl, "r_zakazky_var", "pouzivat_skupiny_dod");
							object pouzSKU2 = iVar.VratHodnotuZJineTabulky(iVKodVarZakl, "r_zakazky_var", "SZ_pouzivat_skupiny_dod");
							//explicitní nastavení hodnot na opačné -> TRUE zakazuje pracovat s KATEG a SKUPINAMI
									bool _KATEG = ((pouzKAT is bool) ? !(bool)pouzKAT : false);
									bool _SZ = ((pouzSKU2 is bool) ? !(bool)pouzSKU2 : false);
									if (!_SZ)
									{
										_SZ = ((pouzSKU is bool) ? !(bool)pouzSKU : false);
									}
							ucZamUtvaru1.bezZamenyKategorii(_KATEG, _SZ);
						}

						Hlaseni = string.Empty;
						// Under the LANTABEX module no decimal places are compared, so Hlaseni
						// stays empty and zaokrouhli is sent as false.
						if (!AspeClient.Tools.SdileneObjekty.ModulASPESpravce.LANTABEX)
						{
							// Warns when the target variant keeps fewer decimal places than the
							// file. Example: the target has 2 and the file has 3 for quantities,
							// so quantities are rounded to 2. A non-empty Hlaseni later sets
							// zaokrouhli with the target's counts.
							if (System.Convert.ToInt32(rw["pocet_des_mnoz_pr"]) < System.Convert.ToInt32(ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr"]))
							{
								Hlaseni += StringResource.GetString("strPocet") + System.Convert.ToInt32(rw["pocet_des_mnoz_pr"]) + StringResource.GetString("strMensi") + System.Convert.ToInt32(ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr"]) + ") \n";
							}
							if (System.Convert.ToInt32(rw["pocet_des_mnoz_pr_cerp"]) < System.Convert.ToInt32(ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr_cerp"]))
							{
								Hlaseni += StringResource.GetString("strPocetdesMistCerp") + System.Convert.ToInt32(rw["pocet_des_mnoz_pr_cerp"]) + StringResource.GetString("strMensi") + System.Convert.ToInt32(ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr_cerp"]) + ") \n";
							}
							if (System.Convert.ToInt32(rw["pocet_des_jedn_oc_pr"]) < System.Convert.ToInt32(ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["pocet_des_jedn_oc_pr"]))
							{
								Hlaseni += StringResource.GetString("strPOcetMistCeny") + System.Convert.ToInt32(rw["pocet_des_jedn_oc_pr"]) + StringResource.GetString("strMensi") + System.Convert.ToInt32(ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["pocet_des_jedn_oc_pr"]) + ") \n";
							}
							if (Hlaseni != string.Empty)
							{
								Hlaseni += StringResource.GetString("strZaokrHodn");
								if (MessageBox.Show(Hlaseni, "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
								{
									e.Cancel = true;
									return;
								}
							}
						}
					}
					// vratim is non-empty only when preread reported an error; the page change is
					// then refused.
					if (vratim == string.Empty)
						NaplnStromObjektyDodatky();
					else
					{
						e.Cancel = true;
						return;
					}
					break;
				// Page 1: settles the two amendment category flags and whether the JRBU page is
				// shown. The object and amendment choices made on this page are already in the
				// tables through the grid.
				case 1:
					// Row 0 of r_zakazky_var must exist. Example: pouzivat_kateg_dod true gives
					// BezKAtegorieDodatku2 false; DBNull gives true.
					object znacZak = ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"];
					if (znacZak != System.DBNull.Value)
						BezKAtegorieDodatku2 = !Convert.ToBoolean(znacZak);
					else
						BezKAtegorieDodatku2 = true;
					if (rbBezKAtegPol.Checked)
					{
						// Choosing "without categories" forces both category flags on, regardless
						// of the file.
						BezKAtegorieDodatku = BezKAtegorieDodatku2 = true;
					}

					BezSkupin = rbBezSkupin.Checked;
					BezCEF = rbBezCEF.Checked;

					// Missing categories are looked for only when BezKAtegorieDodatku2 is true.
					// When it is false, BezKAtegorieDodatku keeps its previous value, which starts
					// as true.
					if (BezKAtegorieDodatku2 == true)
					{
						if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.ZBVskupiny && !rbBezKAtegPol.Checked)
						{
							//kontrola na existenci kategorii
							if (ucZamUtvaru1.A8ds.Tables.Contains("PouziteKAteg"))
							{
								System.Collections.ArrayList chybejKat = new System.Collections.ArrayList();
								// Collects each missing category only once as "mark-name", counted
								// across all selected amendments.
								foreach (DataRow dod in ucZamUtvaru1.A8ds.Tables["r_dodatky"].Select("vyber = 'true'"))
								{
									foreach (DataRow kat in ucZamUtvaru1.A8ds.Tables["PouziteKAteg"].Select("kodDod=" + dod["kod"] + " and existuje = 'false'"))
									{
										//pridej znacka kategorie
										DataRow[] _katNAz = ucZamUtvaru1.A8ds.Tables["c_torlador_kateg_dod"].Select("znacka ='" + kat["znacka"].ToString().Trim() + "'");

										// Relies on every missing category mark having a row in
										// c_torlador_kateg_dod; index 0 is taken without a check.
										if (!(chybejKat.Contains(_katNAz[0]["znacka"].ToString().Trim() + "-" + _katNAz[0]["nazev"].ToString().Trim())))
											chybejKat.Add(_katNAz[0]["znacka"].ToString().Trim() + "-" + _katNAz[0]["nazev"].ToString().Trim());
									}
								}
								if (chybejKat.Count > 0)
								{
									string hlaska = "Soubor obsahuje kategorie na dodatcích, které nemáte ve své databázi:";
									if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
										hlaska = "Soubor obsahuje kategorie na ZBV, které nemáte ve své databázi:";
									foreach (object rw in chybejKat)
									{
										hlaska = hlaska + "\n" + rw.ToString().Trim();
									}
									hlaska = hlaska + "\nKategorie nebudou importovány";
									hlaska = hlaska + "\nPřejete si pokračovat v importu?";
									if (MessageBox.Show(hlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
									{
										e.Cancel = true;
										return;
									}
									else
										BezKAtegorieDodatku = true;
								}
								else
								{
									BezKAtegorieDodatku = false;
								}
							}
						}
						else
						{
							// Without the ZBVskupiny module, or when "without categories" is
							// chosen, amendment categories are never imported.
							BezKAtegorieDodatku = true;
						}
					}

					if (StavbaJRBU)
					{
						NaplnStromJRBU();
					}
					else
					{
						// Without JRBU data the JRBU tree page (index 2) is skipped by moving one
						// page further here; the Next action then moves one more.
						wizardControl1.SelectedIndex = wizardControl1.SelectedIndex + 1;
					}

					break;
				// Page 3: when a user-chosen price list, SR or investor SR is selected, its lookup
				// must hold a value. After that, every code list, category and group replacement
				// must be filled in.
				case 3:
					if (ucZamUtvaru1.radioButtonKVvlast.Checked ||
						ucZamUtvaru1.radioButtonKLvlast.Checked ||
						ucZamUtvaru1.radioButtonVlastniInv.Checked)
					{
						if (ucZamUtvaru1.radioButtonKVvlast.Checked)
						{
							if (ucZamUtvaru1.ucAutoLookUpKV.likeTextBox.KodX == null || ucZamUtvaru1.ucAutoLookUpKV.likeTextBox.KodX == System.DBNull.Value)
							{
								System.Windows.Forms.MessageBox.Show(StringResource.GetString("strVyberteMatrici"), StringResource.GetString("strASPE"));
								e.Cancel = true;
								return;
							}
						}
						if (ucZamUtvaru1.radioButtonKLvlast.Checked)
						{
							if (ucZamUtvaru1.ucAutoLookUpKL.likeTextBox.KodX == null || ucZamUtvaru1.ucAutoLookUpKL.likeTextBox.KodX == System.DBNull.Value)
							{
								System.Windows.Forms.MessageBox.Show(StringResource.GetString("strVyberteMatriciKVvKL"), StringResource.GetString("strASPE"));
								e.Cancel = true;
								return;
							}
						}
						if (ucZamUtvaru1.radioButtonVlastniInv.Checked)
						{
							if (ucZamUtvaru1.ucAutoLookUpTextBoxSRINV.likeTextBox.KodX == null || ucZamUtvaru1.ucAutoLookUpTextBoxSRINV.likeTextBox.KodX == System.DBNull.Value)
							{
								System.Windows.Forms.MessageBox.Show(StringResource.GetString("strVyberteMatriciSRvSR"), StringResource.GetString("strASPE"));
								e.Cancel = true;
								return;
							}
						}
						// 4 means a user-chosen price list or SR needs the formula replacement
						// page; 5 means that page is skipped.
						wizard_end_index = 4;
					}
					else
						wizard_end_index = 5;
					//kontrola, jestli je kazda zamena vyplnena
					if (!ucZamUtvaru1.KontrolaDSUtvaru())
					{
						System.Windows.Forms.MessageBox.Show(StringResource.GetString("strDoplnteZameny"), StringResource.GetString("STR_ChybejiciUdaje"));
						e.Cancel = true;
						return;
					}
					if (!ucZamUtvaru1.KontrolaDSkategorie())
					{
						System.Windows.Forms.MessageBox.Show(StringResource.GetString("strDoplnteZamenyKateg"), StringResource.GetString("STR_ChybejiciUdaje"));
						e.Cancel = true;
						return;
					}
					if (!ucZamUtvaru1.KontrolaDSkupina())
					{
						System.Windows.Forms.MessageBox.Show(StringResource.GetString("strDoplnteZamenySkupin"), StringResource.GetString("STR_ChybejiciUdaje"));
						e.Cancel = true;
						return;
					}

					// Without unmapped code lists the import runs right away from this page.
					// Otherwise it runs after the mapping page (case 4).
					if (!nahrazeni)
						importuj();
					else
						NahrazeniKVaSR();
					break;
				// Page 4: every unmapped price list row (kv true) and SR row (kv false) must have
				// zaradene set by the picker before the import runs.
				case 4:
					if (nahrazeni)
					{
						//kontrola, jestli jsou vsechny KV/SR namapovane
						if (ucZamUtvaru1.A8ds.Tables["NezaradeneKVaSR"].Select("kv = true and zaradene = false").Length > 0)
						{
							System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNeprirazenyKV"), StringResource.GetString("STR_ChybejiciUdaje"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							e.Cancel = true;
							return;
						}
						if (ucZamUtvaru1.A8ds.Tables["NezaradeneKVaSR"].Select("kv = false and zaradene = false").Length > 0)
						{
							System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNeprirazenyKL"), StringResource.GetString("STR_ChybejiciUdaje"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							e.Cancel = true;
							return;
						}
					}
					importuj();
					break;
				// Page 5 comes after the import and applies the formula replacements to the
				// variant just created.
				case 5:
					if (!ucNahrazeniPKVaPSR1.KontrolaVyplneni())
					{
						System.Windows.Forms.MessageBox.Show(StringResource.GetString("strZadejteVsechnyZameny"));
						e.Cancel = true;
						return;
					}
					else
					{
						// kv_existuje "0" with a user price list means the file's price list is
						// new. Its types with a negative kod are not yet in the database and are
						// passed on to be created.
						if ((object.Equals(ucZamUtvaru1.A8ds.ExtendedProperties["kv_existuje"], "0")) && (ucZamUtvaru1.radioButtonKVvlast.Checked))
						{
							//pridani dat pro ukladani novych typu KV
							System.Collections.ArrayList kodyTypuKV = new System.Collections.ArrayList();
							System.Collections.ArrayList kodyTypuKL = new System.Collections.ArrayList();

							foreach (DataRow r in ucZamUtvaru1.A8ds.Tables["c_kv_typy"].Rows)
							{
								if ((int)r["kod"] < 0)
									kodyTypuKV.Add(r["znacka"]);
							}
							ucNahrazeniPKVaPSR1.ZamenuProved(true, false, kodyTypuKV, kodyTypuKL);
						}
						else
							ucNahrazeniPKVaPSR1.ZamenuProved();
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// ZpracujXML returns only after its modal progress window closes. By then iKodPrvkuUzlu
		/// holds the node code returned by the import, and the replacement control below is
		/// initialised with it.
		/// </summary>
		private void importuj()
		{
			ZpracujXML();

			// The replacement page is prepared only when the user chose their own price list or
			// SR. It runs against the variant just created (iKodPrvkuUzlu).
			if (ucZamUtvaru1.radioButtonKVvlast.Checked || ucZamUtvaru1.radioButtonKLvlast.Checked)
			{
				int iKodNovyKV = -1;
				if (ucZamUtvaru1.ucAutoLookUpKV.likeTextBox.KodX is int)
					iKodNovyKV = (int)ucZamUtvaru1.ucAutoLookUpKV.likeTextBox.KodX;
				int iKodNovyKL = -1;
				if (ucZamUtvaru1.ucAutoLookUpKL.likeTextBox.KodX is int)
					iKodNovyKL = (int)ucZamUtvaru1.ucAutoLookUpKL.likeTextBox.KodX;

						AspeServer.Interface.IVarianta _iVar = GlobalObj.modulAspeI.OtevriVariantu(iKodPrvkuUzlu);
						ucNahrazeniPKVaPSR1.Init(iKodNovyKV, iKodNovyKL, _iVar, 0);

						// When there is nothing to replace, wizard_end_index 5 makes
						// SelectionChanged skip the replacement page.
						if (!ucNahrazeniPKVaPSR1.NabizetNahrazeni())
						{
							wizard_end_index = 5;
						}
			}
		}

		private void NahrazeniKVaSR()
		{
			//naplnit dva flexy podle nezarazenych KV a SR
			//pokud datatable neobsahuje zadny KV nebo SR, tak index tabPage smazat

			DataTable tabNezaradene = ucZamUtvaru1.A8ds.Tables["NezaradeneKVaSR"];

			// Tabs with nothing to map are removed, so the page shows only lists that need
			// assigning.
			if (tabNezaradene.Select("kv = true").Length > 0)
				NaplnKV(tabNezaradene);
			else
				tbNahrazeniKVaSR.TabPages.Remove(tpKV);
			if (tabNezaradene.Select("kv = false").Length > 0)
				NaplnKL(tabNezaradene);
			else
				tbNahrazeniKVaSR.TabPages.Remove(tpKL);
		}

		/// <summary>
		/// Binds flexPKV to a filtered view, so values set through the grid land in the same
		/// NezaradeneKVaSR rows that page 4 checks. The nova_znacka column gets a "..." button that
		/// opens the type picker. novy_kod, kv and zaradene are hidden bookkeeping columns.
		/// </summary>
		private void NaplnKV(DataTable dt)
		{
			DataView tempView = new DataView(dt);
			tempView.RowFilter = "kv = true";

			flexPKV.DataSource = tempView;

			flexPKV.Cols["znacka"].Width = 120;
			flexPKV.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
			flexPKV.Cols["nova_znacka"].Width = 180;
			flexPKV.Cols["nova_znacka"].ComboList = "...";
			flexPKV.Cols["nova_znacka"].AllowResizing = false;
			flexPKV.Cols["nova_znacka"].AllowDragging = false;
			flexPKV.Cols["nova_znacka"].Caption = StringResource.GetString("strZnackaNew");

			
			flexPKV.Cols["novy_kod"].Visible = false;
			flexPKV.Cols["kv"].Visible = false;
			flexPKV.Cols["zaradene"].Visible = false;
		}

		/// <summary>
		/// Same layout as NaplnKV, for the SR rows (kv false) in flexPSR.
		/// </summary>
		private void NaplnKL(DataTable dt)
		{
			DataView tempView = new DataView(dt);
			tempView.RowFilter = "kv = false";

			flexPSR.DataSource = tempView;

			flexPSR.Cols["znacka"].Width = 120;
			flexPSR.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
			flexPSR.Cols["nova_znacka"].Width = 180;
			flexPSR.Cols["nova_znacka"].ComboList = "...";
			flexPSR.Cols["nova_znacka"].AllowResizing = false;
			flexPSR.Cols["nova_znacka"].AllowDragging = false;
			flexPSR.Cols["nova_znacka"].Caption = StringResource.GetString("strZnackaNew");

			flexPSR.Cols["novy_kod"].Visible = false;
			flexPSR.Cols["kv"].Visible = false;
			flexPSR.Cols["zaradene"].Visible = false;
		}

		/// <summary>
		/// SelectionChanged enables Finish only on the log page. FormClosing also calls this
		/// handler, with null arguments.
		/// </summary>
		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{
			stisknutoHotovo = true;
			// The import is finalised only from the last page. Finish clicked elsewhere only
			// records the click.
			if (wizardControl1.SelectedIndex == (wizardControl1.WizardPages.Count - 1))
			{
				iA8.OpravHodnotySR(iKodPrvkuUzlu, srInv_novy);
				iA8.Hotovo();
				// iA8 is released after Hotovo, so a repeated Finish or close cannot call it
				// again.
				iA8 = null;
				this.DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Public access to the target node type. It is set before the dialog is shown, and the
		/// import sends it unless a drag-and-drop import creates a new project.
		/// </summary>
		public AspeSdilene.Enums.TYP_UZLU ZdrojUzel
		{
			get { return odkud; }
			set { odkud = value; }
		}

		/// <summary>
		/// Public access to the target node code, used the same way as ZdrojUzel.
		/// </summary>
		public int KodUzluZdroj
		{
			get { return KodUzlu; }
			set { KodUzlu = value; }
		}

		/// <summary>
		/// Cancel only corrects the SR values of a node that the import created, then closes the
		/// dialog with Cancel.
		/// </summary>
		private void wizardControl1_CancelClick(object sender, System.EventArgs e)
		{
			//protoze se ZP zadava pokud sou primo mapovany na ZP, musi se i vratit, kdyz se neimportuje..
			if ((iKodPrvkuUzlu > 0) && (srInv_novy > 0))
			{
				iA8.OpravHodnotySR(iKodPrvkuUzlu, srInv_novy);
			}

			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Checks whether the open file starts with the ZIP signature; the caller's stream ends at
		/// position 0.
		/// </summary>
		private bool TestZip(System.IO.FileStream fs)
		{
			bool result = false;
			byte[] buff = new byte[5];
			fs.Seek(0, SeekOrigin.Begin);
			if (5 == fs.Read(buff, 0, 5))
			{
				// The first four bytes 50 4B 03 04 are the ZIP local file header signature. A file
				// shorter than 5 bytes is treated as not zipped.
				if (buff[0] == 0x50 && buff[1] == 0x4b && buff[2] == 0x3 && buff[3] == 0x4)
					result = true;
				else
					result = false;
			}
			// The stream is rewound so the caller reads the whole file, not the part after the
			// 5-byte probe.
			fs.Seek(0, SeekOrigin.Begin);
			return result;
		}
		/// <summary>
		/// Reads the chosen file into ZIP bytes for the importer and returns whether that worked.
		/// FileShare.None keeps other processes out of the file while it is read, and opening fails
		/// if another process already holds it. Zipped files are passed on unchanged; plain XML is
		/// zipped first.
		/// </summary>
		private bool InicImportovacRozpA8()
		{
			byte[] s = null;
			bool boolOK = false;

			string sNazevSouboru = "";
			if (!zDragDropu)
				sNazevSouboru = openFileDialogImpv8.FileName;
			else
				sNazevSouboru = nazevZDragu;

			using (FileStream fsTest = new FileStream(sNazevSouboru, FileMode.Open, FileAccess.Read, FileShare.None))
			{
				FileInfo fInf = new FileInfo(sNazevSouboru);
				// Files of 100 bytes or less are rejected: boolOK stays false and iA8 is not
				// initialised from this file.
				if (fInf.Length > 100)// je to soubor platný
				{
					if (TestZip(fsTest))
					{
						//comprimovany
						s = new byte[fInf.Length];
						fsTest.Seek(0, SeekOrigin.Begin);
						fsTest.Read(s, 0, s.Length);
						fsTest.Close();
						boolOK = true;
					}
					else
					{
						// Uncompressed XML is wrapped into a ZIP with a single entry "tmpXML.xml",
						// so iA8.Init always receives ZIP bytes.
						using (MemoryStream ms = zazipuj(fsTest, "tmpXML"))
						{
							s = new byte[ms.Length];
							ms.Seek(0, SeekOrigin.Begin);
							ms.Read(s, 0, s.Length);
							fsTest.Close();
							ms.Close();
							boolOK = true;
						}

					}
				}
			}
			// If the read fails, iA8 keeps its earlier instance. The dialog path calls
			// KontrolaZakladnichElemementuXMLSouboru only after this method returned true.
			if (boolOK && (s != null))
			{
				// iA8 is replaced on every file load, so a later call works with the most recently
				// chosen file.
				iA8 = GlobalObj.modulAspeI.VratImportovacRozpA8;
				iA8.Init(s);
			}
			return boolOK;
		}

		/// <summary>
		/// Steps back one page by setting SelectedIndex directly.
		/// </summary>
		private void wizardControl1_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			wizardControl1.SelectedIndex = wizardControl1.SelectedIndex - 1;
		}
		#endregion

		#region #nacteni XML souboru z disku nebo z DnD
		/// <summary>
		/// Set when the pre-read ends and when the import ends; the progress loops poll it.
		/// </summary>
		private bool hotovo;
		/// <summary>
		/// Server importer for the current file. InicImportovacRozpA8 replaces it, and Finish
		/// releases it after Hotovo.
		/// </summary>
		private AspeServer.Interface.IImportovacRozpA8 iA8;
		/// <summary>
		/// Set by the pre-read for the data error marked "ABC". The dialog caller then shows
		/// StrChybaDat and opens the file dialog again.
		/// </summary>
		private bool bylaChybaEtapaSD = false;
		/// <summary>
		/// Options DataSet sent with the import; each ZpracujXML call builds a new one.
		/// </summary>
		private System.Data.DataSet dsVoleb;
		/// <summary>
		/// These three fields refer to the A8ds tables r_etapy_var, r_dodatky and r_dodatky_jrbu
		/// (not copies) and are set by NaplnStromObjektyDodatky.
		/// </summary>
		private DataTable dtObjekty;
		private DataTable dtDodatky;
		private DataTable dtJRBU;

		private void button1_Click(object sender, System.EventArgs e)
		{
			string error = "";
			string verze = "";
			bool _identifikaceFilru = false;
			bool _jenPFA = false;
			bool _importDoDatTevIdentif = false;
			string identifikaceFiltr = null;
			DialogResult res;
			if ((sender as System.Windows.Forms.DialogResult?) == System.Windows.Forms.DialogResult.OK)
			{
				res = System.Windows.Forms.DialogResult.OK;
			}
			else
			{
				object si = AspeClient.Tools.Konfigurace.VratKonfiguraci("openFileDialogImpv8");
				if (si != null)
					openFileDialogImpv8.FilterIndex = (int)si;
				res = openFileDialogImpv8.ShowDialog();
			}
			if (res == System.Windows.Forms.DialogResult.OK)
			{
				AspeClient.Tools.Konfigurace.ZapisKonfiguraci("openFileDialogImpv8", openFileDialogImpv8.FilterIndex, false);

				try
				{
					bool fileInitialized = InicImportovacRozpA8();
					bool zakladniInfOk = iA8.KontrolaZakladnichElemementuXMLSouboru(out verze, out error, out _identifikaceFilru, out _jenPFA, out identifikaceFiltr, out _importDoDatTevIdentif);
					if (fileInitialized && zakladniInfOk)
					{
						if (verze != string.Empty)
						{
							System.Version fileVersion = new System.Version(verze);
							System.Version pommm = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
							System.Version supportVersion = new System.Version("8.3.1.0");

							if (fileVersion >= supportVersion)
							{
								if ((error.Length != 32) || !(iA8.KontrolaMD5()))
								{
									if (System.Windows.Forms.MessageBox.Show(string.Format(StringResource.GetString("strVSouboruNeplatnyObsah"), this.openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
									{
										this.button1_Click(null, null);
										this.ucAutoLookUpSoubor.likeTextBox.Text = "";
										return;
									}
								}
							}

						}
						this.ucAutoLookUpSoubor.likeTextBox.Text = this.openFileDialogImpv8.FileName;
						PrereadXML();
						if (vratim == string.Empty)
						{
							//prohledat zpracovani faktur a zpracovani zjist protokolu, jestli existujou zaznamy s prenosem DPH
							DataRow[] dphZP = ucZamUtvaru1.A8ds.Tables["z_zjist_prot"].Select("prenes_DPH<>0");
							DataRow[] dphFA = ucZamUtvaru1.A8ds.Tables["f_faktury"].Select("prenes_DPH<>0");

							if (((dphZP.Length != 0) || (dphFA.Length != 0)) && !(AspeClient.Tools.RoleFirmy.PlatceDPH()))
							{
								MessageBox.Show(StringResource.GetString("strHlaskaPrenesDPH"), StringResource.GetString("strASPE"));
							}
						}

						else
						{
							this.button1_Click(null, null);
							this.ucAutoLookUpSoubor.likeTextBox.Text = "";
						}

						if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"] != System.DBNull.Value)
							this.groupBox1.Visible = Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"]);
						else
							this.groupBox1.Visible = false;

						if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] != System.DBNull.Value)
							PanelSkupiny.Visible = Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"]);
						else
							PanelSkupiny.Visible = false;

						if ((ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] == System.DBNull.Value) || !(Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"])))
						{
							if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"] != System.DBNull.Value)
								PanelSkupiny.Visible = Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"]);
							else
								PanelSkupiny.Visible = false;
						}

						jeCEF = ((ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["financovani_cef"] is bool) ? System.Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["financovani_cef"]) : false);

						if ((AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO) && (jeCEF))
						{
							aspeCEF.Visible = true;
						}
						else
						{
							aspeCEF.Visible = false;
						}
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(string.Format(StringResource.GetString("strSouborNeniPlatnyProPrenosDat"), this.openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
						this.button1_Click(null, null);
					}
				}
				catch (System.Xml.XmlException parseException)
				{
					AspeClient.SdileneCtrls.Forms.MsgBoxError err = new AspeClient.SdileneCtrls.Forms.MsgBoxError(StringResource.GetString("strASPE"), StringResource.GetString("strSouborNeniValidni"), parseException.Message, false);
					err.ShowDialog(this);

				}
				finally
				{
					WaitingCursor(this, false);
				}
			}
		}

		private void WaitingCursor(System.Windows.Forms.Control c, bool Waiting)
		{
			while (c.Parent != null) c = c.Parent;

			if (c != null)
				c.Cursor = (Waiting) ? System.Windows.Forms.Cursors.WaitCursor : System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Runs on the backgroundWorker2 thread. It resets the result flags, restores the ASPE call
		/// context and replaces ucZamUtvaru1.A8ds with the parsed data. The flags it leaves are
		/// what the file-loading caller checks once the modal progress window has closed.
		/// </summary>
		private void __PrereadXML_vlakno(object context)
		{
			ZdrojAspeEsticon = false;
			UkoncitImport = false;

			if (context != null)
			{
				System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
			}

			vratim = string.Empty;
			try
			{
				bylaChybaEtapaSD = false;
				// Replaces the whole DataSet that the mapping control works on; every later page
				// reads from this result.
				ucZamUtvaru1.A8ds = iA8.ImportUtvaruZXML8_v2(true);
				ZdrojAspeEsticon = iA8.ZdrojEstiCon;
				if (ZdrojAspeEsticon)
				{
					MessageBox.Show("Rozpoznána data z AspeEsticon.\nCeny čerpání se mohou lišit v důsledku zaokrouhlovacích rozdílů.\nPodrobnosti v závěrečném logu importu.", StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}

				if (vratim != string.Empty)
				{
					MessageBox.Show(string.Format(vratim, openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					UkoncitImport = true;
				}
			}
			catch (Exception ex)
			{
				// An ApplicationException whose message starts with "ABC" marks the data error
				// that the caller reports with "StrChybaDat". Any other error is logged, reported
				// and ends the import.
				if (ex is ApplicationException && ex.Message.Length >= 3 && ex.Message.Substring(0, 3) == "ABC")
					bylaChybaEtapaSD = true;
				else
				{
					AspeSdilene.Tools.Publish(ex, "AspeClient.log");
					MessageBox.Show(ex.Message, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					UkoncitImport = true;
				}
			}
			finally
			{
				// Set in finally so that DoSomeWork_Preread leaves its loop and closes the
				// progress window even when parsing threw.
				hotovo = true;
			}
		}

		/// <summary>
		/// Starts the parse worker plus a thread-pool loop that drives a modal progress window. It
		/// returns only after that window closes, so callers can read the result flags right away.
		/// </summary>
		private void PrereadXML()
		{
			this.wizardControl1.NextButton.Enabled = false;
			hotovo = false;

			hlaska_progresu = StringResource.GetString("strAnalizuji");

			// The context is read on the UI thread and passed as the worker argument, because the
			// worker thread does not inherit it.
			object context = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
			this.backgroundWorker2.RunWorkerAsync(context);


			AspeClient.SdileneCtrls.Progress.ProgressWindow progressDlg = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
			progressDlg.InfiniteMode = true;
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(DoSomeWork_Preread), progressDlg);

			// Modal, so the user cannot move on until the progress loop sees hotovo,
			// bylaChybaEtapaSD, UkoncitImport or an abort.
			progressDlg.ShowDialog(this);
		}

		private string hlaska_progresu = "";

		void ts_OnOperacePreReadHotova(object status)
		{
		}

		/// <summary>
		/// Worker task as part of a progress windows
		/// </summary>
		/// <param name="status"></param>
		private void DoSomeWork_Preread(object status)
		{
			// Runs on a thread-pool thread. It polls every 350 ms and closes the progress window
			// through End once a flag shows the parse is over or the user aborts.
			AspeClient.SdileneCtrls.Progress.IProgressCallback progress = status as AspeClient.SdileneCtrls.Progress.IProgressCallback;
			try
			{
				if (progress != null) progress.Begin();
				progress.SetText("");
				while (true)
				{
					// Any one of these flags ends the wait. The parse worker sets hotovo in every
					// case, so the window cannot stay open after the worker ends.
					if (progress.IsAborting || hotovo || bylaChybaEtapaSD || UkoncitImport)
					{
						break;
					}
					progress.SetText(hlaska_progresu);
					System.Threading.Thread.Sleep(350);
				}
			}
			catch (ThreadAbortException)
			{ }
			catch (ThreadInterruptedException)
			{ }
			finally
			{
				if (progress != null) progress.End();
			}

		}

		private void backgroundWorker2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// The UI culture is aligned with the thread culture so resource strings shown from the
			// worker use the same language.
			System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			__PrereadXML_vlakno(e.Argument);
		}

		/// <summary>
		/// Set by the pre-read when it reports an error or hits an unexpected exception. The caller
		/// then clears the file box and opens the dialog again.
		/// </summary>
		private bool UkoncitImport = false;

		/// <summary>
		/// Runs on the UI thread after parsing. Only after a clean parse does it fill the first
		/// page from the file and decide which target options are allowed.
		/// </summary>
		private void backgroundWorker2_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (!bylaChybaEtapaSD && !UkoncitImport)
			{
				if (hotovo)
				{
					if (vratim != string.Empty)
					{
						this.ucAutoLookUpSoubor.likeTextBox.Text = "";
						return;
					}
					Zakazky_VAR_typ_stav typ_stav;
					try
					{
						// If typ_stav is missing or not convertible, the variant is treated as a
						// project (zak_projekt).
						typ_stav = (Zakazky_VAR_typ_stav)System.Convert.ToInt32(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["typ_stav"]);
					}
					catch
					{
						typ_stav = Zakazky_VAR_typ_stav.zak_projekt;
					}
					// A realization adjustment variant makes the SR mapping read-only; every other
					// state allows editing.
					if (typ_stav == Zakazky_VAR_typ_stav.zak_realizace_uprav)
						ucZamUtvaru1.NastavEditaciKL(false);
					else
						ucZamUtvaru1.NastavEditaciKL(true);

					ucZamUtvaru1.Init(odkud, kodZaklVar);
					DataSet vars;

					// For a realization adjustment with the user's own SR chosen, an SR the
					// importer matched (sr_existuje other than -1) is preselected.
					if ((typ_stav == Zakazky_VAR_typ_stav.zak_realizace_uprav) && ucZamUtvaru1.A8ds.ExtendedProperties.Contains("sr_existuje") && ucZamUtvaru1.radioButtonKLvlast.Checked)
					{
						int _sr_existuje = Convert.ToInt32(ucZamUtvaru1.A8ds.ExtendedProperties["sr_existuje"]);
						if (_sr_existuje != -1)
						{
							ucZamUtvaru1.ucAutoLookUpKL.likeTextBox.KodX = _sr_existuje;
						}
					}


					this.wizardControl1.NextButton.Enabled = true;

					//Načtení hodnot do rozhraní

					//znacky a nazvy variant
					this.txtZnackaNoveZak.Text = ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["znacka"].ToString().Trim();
					this.txtNazevNoveZak.Text = ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["nazev"].ToString().Trim();
					this.txtZnackaNoveVar.Text = ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["znacka"].ToString().Trim();
					this.txtNazevNoveVar.Text = ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["nazev"].ToString().Trim();

					//Combo box: vyber zakazky+varianty
					vars = null;
					// The target list depends on the mode. Member quantity imports list targets
					// found by the file's project mark, or by an empty mark when it is null. Other
					// imports list variants of the same typ_stav.
					if (ImportClenskychMn)
					{
						this.Text = StringResource.GetString("strImportClenskychMnozstvi");
						if (ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["znacka"] != System.DBNull.Value && ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["znacka"] != null)
						{
							vars = impHelper.VratDSVolebImportuClenskeMn(ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["znacka"].ToString().Trim());
						}
						else
							vars = impHelper.VratDSVolebImportuClenskeMn("");
					}
					else
						vars = impHelper.VratDSVolebImportuVar((int)typ_stav);

					// SelectedValue is reset to -1 before the handler below is attached, so
					// filling the combo does not overwrite KodUzlu.
					cmbVyberZak.FillCombo(vars.Tables[0]);
					cmbVyberZak.SelectedValue = -1;
					this.cmbVyberZak.SelectedIndexChanged += new EventHandler(cmbVyberZak_SelectedIndexChanged);
					if (vars.Tables[0].Rows.Count > 0)
					{
						// Only when the wizard was opened on a variant or object node is that
						// variant preselected and "add to existing" offered as the default.
						if (odkud == TYP_UZLU.ETAPA_ZAKAZKY || odkud == TYP_UZLU.ZAKAZKA_VAR)
						{
							cmbVyberZak.ZvolPodlePoleVTab("k_var_zakl", kodZaklVar);
							KodUzlu = cmbVyberZak.VybranaHodnota;

							cmbVyberZak.Enabled = rbZakZalozit.Enabled = true;
							// When importing member quantities and no matching variant is found
							// (KodUzlu -1), a new project is chosen instead.
							if (ImportClenskychMn && KodUzlu == -1)
							{
								rbZakZalozit.Checked = true;
							}
							else
								rbZakPridat.Checked = true;
						}
						else
						{
							rbZakZalozit.Checked = true;
							cmbVyberZak.Enabled = false;
						}
					}
					else
					{
						cmbVyberZak.Enabled = false;
						rbZakPridat.Enabled = false;
					}

					// Any state other than project forces a new project: adding to an existing one
					// is disabled and the fixed-price option is shown.
					if ((typ_stav != Zakazky_VAR_typ_stav.zak_projekt) && (!ImportClenskychMn))
					{
						chkBoxPonFixCenu.Visible = true;
						rbZakZalozit.Checked = true;
						rbZakPridat.Enabled = false;
					}

					// Runs the handler by hand because setting Checked before ShowDialog attaches
					// it raises no event. It points the target at the building (odkud STAVBA,
					// KodUzlu kod_utvaru).
					if ((odkud != TYP_UZLU.STAVBA) && rbZakZalozit.Checked)
					{
						rbZakZalozit_CheckedChanged(null, null);
					}

					// When typ_ceny is 3, the price list lookup is filtered to typ_kv 0; otherwise
					// it is filtered to typ_kv 1. The SR lookup is always filtered to typ_sr 0.
					if (object.Equals(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["typ_ceny"], (byte)3))
					{
						ucZamUtvaru1.ucAutoLookUpKV.ExpressionFilter = String.Format("typ_kv = {0}", 0);
						ucZamUtvaru1.ucAutoLookUpKL.ExpressionFilter = String.Format("typ_sr = {0}", 0);
					}
					else
					{
						ucZamUtvaru1.ucAutoLookUpKV.ExpressionFilter = String.Format("typ_kv = {0}", 1);
						ucZamUtvaru1.ucAutoLookUpKL.ExpressionFilter = String.Format("typ_sr = {0}", 0);
					}

					// Classification stays hidden in member quantity mode; categories and groups
					// are switched off there instead.
					asPanelZakazka.Visible = true;
					if (!ImportClenskychMn)
						asPanelZatrideni.Visible = true;
					else
					{
						this.rbBezKAtegPol.Checked = true;
						this.rbBezSkupin.Checked = true;
					}

					// The scope panel is hidden and the full budget with amendments is forced.
					// PridejTabulkuParametru sends the same fixed scope.
					asPanelImportovat.Visible = false;
					this.radioButtonZRVcetneDod.Checked = true;

					// The mapping page (index 4) is used only when the parsed data contains the
					// NezaradeneKVaSR table.
					if (ucZamUtvaru1.A8ds.Tables.Contains("NezaradeneKVaSR"))
						nahrazeni = true;
					else
						nahrazeni = false;

					// Without the ZAK_new role no new project can be created. If adding is also
					// disabled, Next stays off and the wizard cannot continue.
					if (!(((((AspeServer.Interface.ISecurity)(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as Object)).RoleAktualnihoUzivateleObsahuje("ZAK_new", System.Configuration.ConfigurationSettings.AppSettings.Get("rezim"))))))
					{
						rbZakZalozit.Checked = false;
						rbZakZalozit.Enabled = false;
						if (rbZakPridat.Enabled == true)
						{
							rbZakPridat.Checked = true;
						}
						if ((rbZakZalozit.Enabled == false) && (rbZakPridat.Enabled == false))
						{
							wizardControl1.NextButton.Enabled = false;
						}
					}


				}
				else
				{
					this.ucAutoLookUpSoubor.likeTextBox.Text = "";
				}
			}
		}

		private void backgroundWorker2_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
		}
		#endregion

		#region #importni XML soubor
		private void __ZpracujCeleXML_vlakno(object context)
		{

		}

		/// <summary>
		/// Builds dsVoleb and runs the import on backgroundWorker1, showing a modal progress window
		/// until the run ends.
		/// </summary>
		private void ZpracujXML()
		{
			// The options DataSet sent to the server holds, in order: the code list replacements,
			// selected objects and amendments, import parameters, JRBU rows, unmapped lists and
			// the tables from vyberEtapBezZP.
			dsVoleb = ucZamUtvaru1.VratDataSetZamenCiselniku();

			PridejTabulkuZvolenejchObjektu(dsVoleb);
			PridejTabulkuParametru(dsVoleb);
			PridejTabulkuJRBU(dsVoleb);

			if (nahrazeni)
				dsVoleb.Tables.Add(ucZamUtvaru1.A8ds.Tables["NezaradeneKVaSR"].Copy());

			// RemFixCen is added only when fixed prices are not to be kept; when it is absent,
			// they are kept.
			if (!chkBoxPonFixCenu.Checked)
				dsVoleb.ExtendedProperties.Add("RemFixCen", "True");

			// vyberEtapBezZP adds its tables to dsVoleb, so dsVoleb must already be built.
			vyberEtapBezZP();

			if (ImportClenskychMn && rbZakPridat.Checked)
			{
				dsVoleb.ExtendedProperties.Add("ImportClenskychMn", "True");
			}

			// Must be reset before the worker starts, otherwise the progress loop would exit at
			// once on the value left from preread.
			hotovo = false;

			object context = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
			this.backgroundWorker1.RunWorkerAsync(context);

			AspeClient.SdileneCtrls.Progress.ProgressWindow progressDlg2 = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
			progressDlg2.InfiniteMode = true;
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(DoSomeWork_ZpracujXML), progressDlg2);

			progressDlg2.ShowDialog(this);
		}

		/// <summary>
		/// Builds bezZP (tree rows of deselected objects that carry measurement protocols) and
		/// bezFA (invoice codes). Example: object X is deselected and has no protocols itself, its
		/// parent P has a protocol with k_faktura 7, and P's parent is at the ETAPA_ZAKAZKY level.
		/// P's r_strom row goes into bezZP and 7 into bezFA. A deselected root (k_predch_r_strom
		/// -1) without protocols adds nothing.
		/// </summary>
		private void vyberEtapBezZP()
		{
				// bezZP has the r_strom structure and receives the tree rows of deselected objects
				// that still carry measurement protocols.
				dtPromazanaEtapyZP = ucZamUtvaru1.A8ds.Tables["r_strom"].Clone();
				dtPromazanaEtapyZP.TableName = "bezZP";
				dsVoleb.Tables.Add(dtPromazanaEtapyZP);

				//vycuc fakturu
                DataTable dtFA = new DataTable("bezFA");
                dtFA.Columns.Add("kod_fa", typeof(int));
                dsVoleb.Tables.Add(dtFA);

			// For each deselected object, its own node is kept if it has protocols. Otherwise its
			// ancestors are searched up to the ETAPA_ZAKAZKY level.
			foreach (System.Data.DataRow rp in ucZamUtvaru1.A8ds.Tables["r_etapy_var"].Select("vyber = 'False'"))
			{
				// Protocols are linked to the object through k_etapa equal to the object's kod.
				System.Data.DataRow[] zjis = ucZamUtvaru1.A8ds.Tables["z_zjist_prot"].Select("k_etapa = " + (rp["kod"]).ToString());
				if (zjis.Length > 0)
				{
					//najdi etapu a pridej ji do vybraneho....

					dtPromazanaEtapyZP.ImportRow(ucZamUtvaru1.A8ds.Tables["r_strom"].Select("kod = " + rp["k_r_strom"])[0]);
				}
				else
				{
					//vyber parenta..
					if (System.Convert.ToInt32(rp["k_predch_r_strom"]) != -1)
					{
						System.Data.DataRow predek = ucZamUtvaru1.A8ds.Tables["r_strom"].Select("kod = " + rp["k_r_strom"])[0];

						while (System.Convert.ToInt32(predek["k_typ_uzlu"]) != ((int)TYP_UZLU.ETAPA_ZAKAZKY))
						{
							zjis = ucZamUtvaru1.A8ds.Tables["z_zjist_prot"].Select("k_etapa = " + (predek["k_vety"]).ToString());
							if (zjis.Length > 0)
							{
								dtPromazanaEtapyZP.ImportRow(ucZamUtvaru1.A8ds.Tables["r_strom"].Select("kod = " + predek["kod"])[0]);

								//uschovat faktury v pomocne tabulce
								foreach (DataRow foo in zjis)
								{
									// Invoice codes are stored once each in bezFA; non-int
									// k_faktura values are skipped.
									if (foo["k_faktura"] is int && dtFA.Select("kod_fa = "+foo["k_faktura"]).Length == 0)
									{
										DataRow bar = dtFA.NewRow();
										bar["kod_fa"] = foo["k_faktura"];
										dtFA.Rows.Add(bar);
									}
								}
							}
							// Moves to the parent via k_predch. The loop relies on an
							// ETAPA_ZAKAZKY ancestor being present to stop.
							predek = ucZamUtvaru1.A8ds.Tables["r_strom"].Select("kod = " + predek["k_predch"])[0];
						}
					}
				}

			}

		}

		private void ts_OnOperaceZpracujXMLHotova(object status)
		{
		}

		/// <summary>
		/// Unlike the pre-read loop, it ends only on abort or hotovo, and it shows the importer's
		/// current activity text from iA8.PopisCinnost.
		/// </summary>
		private void DoSomeWork_ZpracujXML(object status)
		{
			AspeClient.SdileneCtrls.Progress.IProgressCallback progress = status as AspeClient.SdileneCtrls.Progress.IProgressCallback;
			try
			{
				if (progress != null) progress.Begin();
				progress.SetText("");
				while (true)
				{
					if (progress.IsAborting || hotovo)
					{
						break;
					}
					progress.SetText(iA8.PopisCinnost);
					System.Threading.Thread.Sleep(350);
				}
			}
			catch (ThreadAbortException)
			{ }
			catch (ThreadInterruptedException)
			{ }
			finally
			{
				if (progress != null) progress.End();
			}

		}

		private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// CallContext data set on the UI thread does not reach a BackgroundWorker thread, so
			// the "ASPE" context captured in ZpracujXML is set again here before any server call.
			System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", e.Argument);
			// The worker thread uses the application's current culture, so the log text and any
			// number formatting match the UI.
			string curCulture = AspeClient.Tools.SdileneObjekty.VratAktualniCulture();
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(curCulture);
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(curCulture);
			try
			{
				byte[] response=null;
				ArrayList zavazneChyby = new ArrayList();
				if (zDragDropu && rbZakZalozit.Checked)
				{
					// For a drag-and-drop import that creates a new project, the target is always
					// the building node (kod_utvaru), whatever node the form was opened from.
					iKodPrvkuUzlu = iA8.ImportZXML8_v2(TYP_UZLU.STAVBA, kod_utvaru, true, dsVoleb, out response, true, out zavazneChyby);
				}
				else
				{
					// Otherwise the target is odkud/KodUzlu, which rbZakZalozit_CheckedChanged and
					// the project combo keep up to date. The returned node code is later used by
					// Finish and Cancel to call OpravHodnotySR.
					iKodPrvkuUzlu = iA8.ImportZXML8_v2(odkud, KodUzlu, zeStavby, dsVoleb, out response, true, out zavazneChyby);
				}
				if (zavazneChyby.Count > 0)
				{
					string hlaska = string.Empty;
					hlaska = "Import proběhl s chybami, podrobnosti v protokolu importu\n";
					foreach (object o in zavazneChyby)
					{
						hlaska = hlaska + o.ToString().Trim() + "\n";
					}
					hlaska = hlaska + StringResource.GetString("strPodrobnostiImportu");
					MessageBox.Show(this, hlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK);
				}
				// The server returns the log as ZIP bytes. Only the first entry is unpacked into
				// msi, and msi is rewound so RunWorkerCompleted can load it from the start.
				zipDekomprimuj(response, ref msi);
				msi.Seek(0, SeekOrigin.Begin);

				response = null;
			}
			catch (Exception ex)
			{
				// On failure the exception message replaces the log, so the last wizard page shows
				// it instead of staying empty. hotovo is set so the progress loop in
				// DoSomeWork_ZpracujXML stops.
				if (msi.CanWrite)
					msi = new MemoryStream(Encoding.ASCII.GetBytes(ex.Message));

				hotovo = true;
			}
		}

		private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
		}

		/// <summary>
		/// Runs on the UI thread when the import worker ends. It shows the log on the last page and
		/// saves it to the log path.
		/// </summary>
		private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			object result = e.Result;

			try
			{
				// An empty msi leaves richTextBox1 as it is; whatever it holds is still saved as
				// the import log file. An IOException while saving is swallowed so the wizard can
				// still finish.
				if (msi.Length > 0)
				{
					richTextBox1.Clear();
					richTextBox1.LoadFile(msi, RichTextBoxStreamType.PlainText);
					richTextBox1.ReadOnly = true;

				}
				string souborLogu = AspeSdilene.Tools.VratCestuProUkladaniLogu("importRozpoctuXML");
				richTextBox1.SaveFile(souborLogu, RichTextBoxStreamType.PlainText);
			}
			catch (System.IO.IOException) { }

			if (result != null)
			{
				if (result is AspeSdilene.AspeException)
				{
					AspeSdilene.AspeException aspeErr = (AspeSdilene.AspeException)result;

					if (aspeErr.ID == AspeSdilene.ErrorID.PacketStraitXMLError)
					{
						AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(aspeErr));
					}
				}
				else if (result is Exception)
				{
					AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(result as Exception));
				}
			}

			// Set again here so the progress window closes even when DoWork ended without setting
			// it.
			hotovo = true;
		}

		/// <summary>
		/// Adds copies of the object and amendment tables with the vyber flags set on the grid and
		/// JRBU pages. The deselection below changes dtDodatky itself, so A8ds keeps it, not just
		/// the copy.
		/// </summary>
		private void PridejTabulkuZvolenejchObjektu(System.Data.DataSet ds)
		{
			ds.Tables.Add(dtObjekty.Copy());

			//kdyz se importuje bez dat JRBU, nastav vyber = false dodatkum, ktere nejdou zaradit
			if (!StavbaJRBU)
			{
				// Without JRBU data, amendments with no JRBU link (negative or null code per
				// VratJakoIntIDBnull) are deselected so they are not imported.
				foreach (DataRow dt in dtDodatky.Rows)
				{
					if (GlobalObj.VratJakoIntIDBnull(dt["k_dodatek_jrbu"]) < 0)
						dt["vyber"] = false;
				}
			}
			ds.Tables.Add(dtDodatky.Copy());

		}

		/// <summary>
		/// tabulka s info do jakeho mista se importuje...
		/// </summary>
		/// <param name="ds"></param>
		private void PridejTabulkuParametru(System.Data.DataSet ds)
		{
			// Holds one row of options for ImportZXML8_v2. Several columns are fixed regardless of
			// the hidden scope buttons: vcetne_dodatku true, bez_dodatku and jen_dodatky false,
			// vazba_ZP_FA, ImportovatZapocitatelne and ImportovatAktivity true, NastavitCEF false.
			System.Data.DataTable dt = new System.Data.DataTable("VolbyImportu");

			dt.Columns.Add("pridat", typeof(bool));
			dt.Columns.Add("znackaZ", typeof(string));
			dt.Columns.Add("nazevZ", typeof(string));
			dt.Columns.Add("znackaV", typeof(string));
			dt.Columns.Add("nazevV", typeof(string));
			dt.Columns.Add("bez_dodatku", typeof(bool));
			dt.Columns.Add("vcetne_dodatku", typeof(bool));
			dt.Columns.Add("jen_dodatky", typeof(bool));
			dt.Columns.Add("k_mena_varianty", typeof(int));
			dt.Columns.Add("zaokrouhli", typeof(bool));
			dt.Columns.Add("pocet_des_mnoz_pr", typeof(int));
			dt.Columns.Add("pocet_des_mnoz_pr_cerp", typeof(int));
			dt.Columns.Add("pocet_des_jedn_oc_pr", typeof(int));
			dt.Columns.Add("bez_zatrideni", typeof(bool));
			dt.Columns.Add("bez_kategDod", typeof(bool));
			dt.Columns.Add("bez_kategDod2", typeof(bool));
			dt.Columns.Add("ImportovatZmenyStavby", typeof(bool));
			dt.Columns.Add("ImportovatZapocitatelne", typeof(bool));
			dt.Columns.Add("vazba_ZP_FA", typeof(bool));
			dt.Columns.Add("bez_skupinDod", typeof(bool));
			dt.Columns.Add("NastavitCEF", typeof(bool));
			dt.Columns.Add("ImportovatAktivity", typeof(bool));
			dt.Columns.Add("bez_HistorieCEF", typeof(bool));

			DataRow rw = dt.NewRow();

			// Defaults to "without CEF history"; only the SELDARO module with CEF financing lets
			// the user change it.
			rw["bez_HistorieCEF"] = true;
			if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && jeCEF)
			{
				if (rbBezCEF.Checked)
					rw["bez_HistorieCEF"] = true;
				else
					rw["bez_HistorieCEF"] = false;
			}
			
			rw["bez_kategDod"] = BezKAtegorieDodatku;
			rw["bez_kategDod2"] = BezKAtegorieDodatku2;
			rw["bez_skupinDod"] = BezSkupin;

			rw["ImportovatZapocitatelne"] = true;
			rw["pridat"] = rbZakPridat.Checked;
			rw["bez_zatrideni"] = rbBezZatrideni.Checked;
			rw["vazba_ZP_FA"] = true;
			rw["NastavitCEF"] = false;

			rw["ImportovatAktivity"] = true;
		
			// Adding to an existing variant takes the project mark and name from the selected
			// combo row and the variant mark and name from the file. Creating a new project uses
			// the four text boxes instead.
			if (rbZakPridat.Checked == true)
			{
				System.Data.DataSet vars = new System.Data.DataSet();
				vars.Tables.Add(((System.Data.DataTable)cmbVyberZak.DataSource).Copy());
				System.Data.DataRow rw2 = vars.Tables[0].Rows[cmbVyberZak.SelectedIndex];
				rw["znackaZ"] = rw2["znacka"];
				rw["nazevZ"] = rw2["nazev"];
				rw["znackaV"] = ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["znacka"];
				rw["nazevV"] = ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["nazev"];
				// A non-empty Hlaseni means the user accepted rounding on page 0, so the target
				// variant's decimal counts are sent.
				if (Hlaseni != string.Empty)
				{
                    rw["zaokrouhli"] = true;
                    rw["pocet_des_mnoz_pr"] = System.Convert.ToInt32(rw2["pocet_des_mnoz_pr"]);
                    rw["pocet_des_mnoz_pr_cerp"] = System.Convert.ToInt32(rw2["pocet_des_mnoz_pr_cerp"]);
                    rw["pocet_des_jedn_oc_pr"] = System.Convert.ToInt32(rw2["pocet_des_jedn_oc_pr"]);
				}
				else
				{
					rw["zaokrouhli"] = false;
				}
			}
			else
			{
				rw["znackaZ"] = txtZnackaNoveZak.Text;
				rw["nazevZ"] = txtNazevNoveZak.Text;

				rw["znackaV"] = txtZnackaNoveVar.Text;
				rw["nazevV"] = txtNazevNoveVar.Text;
				rw["zaokrouhli"] = false;
			}
			rw["bez_dodatku"] = false;
			rw["vcetne_dodatku"] = true;
			rw["jen_dodatky"] = false;

			// The currency chosen in the mapping control for the new variant.
			rw["k_mena_varianty"] = ucZamUtvaru1.k_nova_mena;

			rw["ImportovatZmenyStavby"] = StavbaSeZmenouStavby;
			
			dt.Rows.Add(rw);

			ds.Tables.Add(dt);
		}

		private void PridejTabulkuJRBU(System.Data.DataSet ds)
		{
			//pokud stavba nepouziva ZBV, odskrtnout, aby se neimportovaly dodatky napojene na data JRBU
			//tabulka se prida vzdy, o zarazeni se rozhodne pri importu na uzlu
			if (StavbaJRBU)
				ds.Tables.Add(dtJRBU.Copy());
			else
			{
				// The table is always sent; without JRBU every row is deselected, so the server
				// imports none of it.
				foreach (object itm in dtJRBU.Rows)
				{
					((DataRow)itm)["vyber"] = false;
				}
				ds.Tables.Add(dtJRBU.Copy());
			}
		}

		#endregion
		private bool Nast = false;
		/// <summary>
		/// Rebuilds the object grid for page 1. dtObjekty, dtDodatky and dtJRBU point to the A8ds
		/// tables, so checks in the grid write vyber straight into the data sent later. Each root
		/// is followed by its sub-objects and then its amendments.
		/// </summary>
		private void NaplnStromObjektyDodatky()
		{
			dtObjekty = this.ucZamUtvaru1.A8ds.Tables["r_etapy_var"];
			dtDodatky = this.ucZamUtvaru1.A8ds.Tables["r_dodatky"];
			dtJRBU = this.ucZamUtvaru1.A8ds.Tables["r_dodatky_jrbu"];

			_flex.FinishEditing();
			// The grid is rebuilt from scratch on every pass through page 0, keeping only the
			// fixed header row.
			_flex.Rows.Count = 1;
			_flex.Cols.RemoveRange(0, _flex.Cols.Count);

			_flex.Styles.Add("Normalni").ForeColor = Color.Black;
			_flex.Styles.Add("Dodatky").ForeColor = Color.LightGray;

			// Column 0 (znacka) carries the row check box, and every SetCellCheck call in this
			// form uses column 0.
			Column c = _flex.Cols.Add();
			c.DataType = System.Type.GetType("System.String");
			c.Name = "znacka";
			if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JRBU)
				c.Caption = StringResource.GetString("strObjZBV");
			else
				c.Caption = StringResource.GetString("strObjDod");

			c.Width = 160;

			c = _flex.Cols.Add();
			c.DataType = System.Type.GetType("System.String");
			c.Name = "nazev";
			c.Caption = "";
			c.Width = 200;
			c.AllowEditing = false;
			// Maps the bool value of prepis to one of the two images in imageList1.
			Hashtable h = new Hashtable();
			h.Add(true, imageList1.Images[0]);
			h.Add(false, imageList1.Images[1]);

			c = _flex.Cols.Add();
			c.AllowEditing = false;
			c.DataType = System.Type.GetType("System.Boolean");
			c.Name = "prepis";
			c.Caption = StringResource.GetString("strEx");
			c.Width = 35;
			c.Format = "Yes;No";
			c.ImageMap = h;
			c.ImageAndText = false;
			c.ImageAlign = ImageAlignEnum.CenterCenter;

			// The change column exists only for buildings that use building changes and imports
			// not limited to the base budget.
			if ((StavbaSeZmenouStavby) && (!((radioButtonZaklRozp as System.Windows.Forms.RadioButton).Checked)))
			{
				c = _flex.Cols.Add();
				c.AllowEditing = false;
				c.DataType = System.Type.GetType("System.String");
				// The change column's caption comes from the global parameter zmena_nazev1; when
				// that is empty a default caption is used.
				DataSet dsParamet = SdileneObjekty.ModulASPESpravce.VratGParam();
				if (dsParamet.Tables[0].Rows[0]["zmena_nazev1"] != System.DBNull.Value && dsParamet.Tables[0].Rows[0]["zmena_nazev1"].ToString().Trim() != string.Empty)
				{
					c.Caption = dsParamet.Tables[0].Rows[0]["zmena_nazev1"].ToString().Trim();
				}
				else
				{
					c.Caption = "Změna stavby";
				}
				c.Name = "zmena";
				c.Width = 35;
				c.AllowEditing = false;
			}

			c = _flex.Cols.Add();
			c.DataType = System.Type.GetType("System.String");
			c.Name = "vypracoval";
			c.Caption = StringResource.GetString("strVypracoval");
			c.Width = 80;
			c.AllowEditing = false;


			DataView dvObjekty = new DataView(dtObjekty);
			// Roots are objects with no parent (-1), sorted by mark; children are added
			// recursively beneath them.
			dvObjekty.RowFilter = "k_predch_r_strom = -1";
			dvObjekty.Sort = "znacka";
			foreach (DataRowView pRow in dvObjekty)
			{
				Row r = _flex.Rows.Add();
				r.IsNode = true;
				r.Node.Level = 0;
				Node n = r.Node;
				pRow["seq_predch"] = "";
				// seq is the path of marks joined with "×", for example "SO01×D1". NaplnDodJRBU
				// later matches an amendment's seq_predch against its object's seq.
				pRow["seq"] = pRow["znacka"].ToString(); // pripadna cislovkana kombinace nizsich urovni
				_PlnNovyRow(r, pRow.Row);
				VytvorPodvetve((int)pRow["k_r_strom"], n, pRow["znacka"].ToString());
				VytvorPodvetveDodatku((int)pRow["k_r_strom"], n, pRow["seq"].ToString());
			}
			// Everything starts selected; row 0 is the header and has no UserData.
			for (Int32 i = 1; i < _flex.Rows.Count; i++)
			{
				DataRow ds = (DataRow)_flex.Rows[i].UserData;
				_flex.SetCellCheck(i, 0, CheckEnum.Checked);
				ds["vyber"] = true;
			}
		}

		/// <summary>
		/// Copies values for each grid column by name. znacka goes into column 0, and zmena is
		/// resolved to the change's mark through r_zmeny_stavby, whose first match is taken.
		/// </summary>
		private void _PlnNovyRow(Row row, System.Data.DataRow data)
		{
			int i = row.SafeIndex;

			foreach (Column c in _flex.Cols)
			{
				if (c.Name == "znacka")
				{
					_flex[i, 0] = data["znacka"];
				}
				else
				if (c.Name == "zmena")
				{
					if (data.Table.Columns.Contains("k_zmena_stavby") && data["k_zmena_stavby"] is System.Int32)
						_flex[i, "zmena"] = ucZamUtvaru1.A8ds.Tables["r_zmeny_stavby"].Select("kod=" + data["k_zmena_stavby"])[0]["znacka"];
				}
				else
					_flex[i, c.Name] = data[c.Name];
			}
			// UserData links each grid row to its source DataRow. Check handlers write "vyber"
			// through it.
			row.UserData = data;
		}

		/// <summary>
		/// Adds sub-objects recursively and builds their seq paths. Example: root SO01 has seq
		/// "SO01". Its child D1 gets seq_predch "SO01" and seq "SO01×D1", and D1's child X gets
		/// "SO01×D1×X".
		/// </summary>
		private void VytvorPodvetve(int iParent, Node pNode, string seq_predch)
		{
			DataView dvNačtené = new DataView(dtObjekty);
			dvNačtené.RowFilter = "[k_predch_r_strom] = " + iParent.ToString();
			foreach (DataRowView pRow in dvNačtené)
			{
				Node n = pNode.AddNode(NodeTypeEnum.LastChild, "");
				_PlnNovyRow(n.Row, pRow.Row);

				pRow["seq_predch"] = seq_predch;
				pRow["seq"] = seq_predch + "×" + pRow["znacka"].ToString(); // pripadna cislovkana kombinace nizsich urovni
				VytvorPodvetve((int)pRow["k_r_strom"], n, pRow["seq"].ToString());
				VytvorPodvetveDodatku((int)pRow["k_r_strom"], n, pRow["seq"].ToString());
			}
		}

		/// <summary>
		/// Adds amendment rows under an object and gives each one its seq. When radioButtonZaklRozp
		/// is checked, no amendment gets a row or a seq. Without JRBU data, every amendment of the
		/// object is shown, greyed.
		/// </summary>
		private void VytvorPodvetveDodatku(int iParent, Node pNode, string seq_predch)
		{
			//pokud se jedna o import do ZR, tak dodatky beru primo ve filtru kde sem napojeny v JRBU, jinak takhle
			if (StavbaJRBU)
			{
				if (!((radioButtonZaklRozp as System.Windows.Forms.RadioButton).Checked))
				{
					DataView dvDodatky0 = new DataView(dtDodatky);
					// JRBU amendments that are not linked (null or 0) appear in the grid. Linked
					// ones (below or above 0) get only their seq, because they are chosen on the
					// JRBU page.
					dvDodatky0.RowFilter = "[k_predch_r_strom] = " + iParent.ToString() + " and ((k_dodatek_jrbu is null) or (k_dodatek_jrbu=0))";
					foreach (DataRowView pRow in dvDodatky0)
					{
						Node n = pNode.AddNode(NodeTypeEnum.LastChild, "");
						_PlnNovyRow(n.Row, pRow.Row);
						pRow["seq_predch"] = seq_predch;
						pRow["seq"] = seq_predch + "×" + pRow["znacka"].ToString(); // pripadna cislovkana kombinace nizsich urovni
						n.Row.Style = _flex.Styles["Dodatky"];
					}
					DataView dvDodatky2 = new DataView(dtDodatky);
					dvDodatky2.RowFilter = "[k_predch_r_strom] = " + iParent.ToString() + " and ((k_dodatek_jrbu<0) or((k_dodatek_jrbu>0)))";
					foreach (DataRowView pRow in dvDodatky2)
					{
						pRow["seq_predch"] = seq_predch;
						pRow["seq"] = seq_predch + "×" + pRow["znacka"].ToString(); // pripadna cislovkana kombinace nizsich urovni
					}
				}
			}
			else if (!((radioButtonZaklRozp as System.Windows.Forms.RadioButton).Checked))
			{
				DataView dvDodatky = new DataView(dtDodatky);
				dvDodatky.RowFilter = "[k_predch_r_strom] = " + iParent.ToString();
				foreach (DataRowView pRow in dvDodatky)
				{
					Node n = pNode.AddNode(NodeTypeEnum.LastChild, "");
					_PlnNovyRow(n.Row, pRow.Row);
					// Without JRBU the link is cleared, so the server treats these as ordinary
					// amendments.
					pRow["k_dodatek_jrbu"] = System.DBNull.Value;
					pRow["seq_predch"] = seq_predch;
					pRow["seq"] = seq_predch + "×" + pRow["znacka"].ToString(); // pripadna cislovkana kombinace nizsich urovni
					n.Row.Style = _flex.Styles["Dodatky"];
				}
			}
		}

		/// <summary>
		/// Flips every descendant's check. A parent ends checked if at least one child below it
		/// ended checked; the return value tells the caller the same.
		/// </summary>
		private bool _Inverze(Node rootNode)
		{
			bool runOnNext = false;
			bool willRun = false;
			for (Node itNode = rootNode.GetNode(NodeTypeEnum.FirstChild); itNode != null; itNode = itNode.GetNode(NodeTypeEnum.NextSibling))
			{
				willRun = true;
				if (_flex.GetCellCheck(itNode.Row.SafeIndex, 0) == CheckEnum.Checked)
				{
					_flex.SetCellCheck(itNode.Row.SafeIndex, 0, CheckEnum.Unchecked);
					(itNode.Row.UserData as DataRow)["vyber"] = false;
				}
				else
				{
					_flex.SetCellCheck(itNode.Row.SafeIndex, 0, CheckEnum.Checked);
					(itNode.Row.UserData as DataRow)["vyber"] = true;
					runOnNext = true;
				}
				// Recursive call
				if (itNode != null && _Inverze(itNode))
					runOnNext = true;
			}

			// A node with no children keeps its own check and vyber.
			if (willRun)
			{
				_flex.SetCellCheck(rootNode.Row.SafeIndex, 0, (runOnNext) ? CheckEnum.Checked : CheckEnum.Unchecked);
				(rootNode.Row.UserData as DataRow)["vyber"] = runOnNext;
			}
			return runOnNext;
		}

		/// <summary>
		/// Sets the check and vyber on every descendant, depth first; the node passed in is left
		/// for the caller to set.
		/// </summary>
		private void _AktualizujThrough(Node itNode, bool chk)
		{
			itNode = itNode.GetNode(NodeTypeEnum.FirstChild);
			for (; itNode != null; itNode = itNode.GetNode(NodeTypeEnum.NextSibling))
			{
				(itNode.Row.UserData as DataRow)["vyber"] = chk;
				_flex.SetCellCheck(itNode.Row.SafeIndex, 0, (chk) ? CheckEnum.Checked : CheckEnum.Unchecked);

				if (itNode != null)
					_AktualizujThrough(itNode, chk);
			}
		}

		/// <summary>
		/// Runs the button action over every data row from index 1. "0" clears, "1" checks and "-1"
		/// inverts, with each row and all its descendants kept in step with vyber.
		/// </summary>
		private void CheckByButton(string opt)
		{
			for (int i = 1; i != _flex.Rows.Count; ++i)
			{
				// Inversion starts only from top-level rows, because _Inverze already recurses;
				// starting at every row would flip children twice.
				if ((opt != "-1") || (_flex.Rows[i].Node.Level == 0))
				{
					DataRow ds = _flex.Rows[i].UserData as DataRow;
					switch (opt)
					{
						case "0":
							CheckEnum st = _flex.GetCellCheck(i, 0);
							_flex.SetCellCheck(i, 0, CheckEnum.Unchecked);
							ds["vyber"] = false;
							_AktualizujThrough(_flex.Rows[i].Node, false);
							break;
						case "1":
							_flex.SetCellCheck(i, 0, CheckEnum.Checked);
							ds["vyber"] = true;
							_AktualizujThrough(_flex.Rows[i].Node, true);
							break;
						case "-1":
							_Inverze(_flex.Rows[i].Node);
							break;
					}
				}
			}
		}

		private void _flex_BeforeEdit(object sender, RowColEventArgs e)
		{
			DataRow ds = _flex.Rows[e.Row].UserData as DataRow;
			// Amendment rows are not editable; their selection follows their object.
			if (ds.Table.TableName == "r_dodatky")
			{
				e.Cancel = true;
				return;
			}
			CheckEnum st = _flex.GetCellCheck(e.Row, e.Col);
		}

		/// <summary>
		/// Reacts to the check box in znacka. Unchecking clears the row and all its descendants;
		/// checking also checks every ancestor and expands the row. Any exception here is
		/// swallowed.
		/// </summary>
		private void _flex_AfterEdit(object sender, RowColEventArgs e)
		{
			if (_flex.Cols[e.Col].Name == "znacka")
			{
				DataRow ds = _flex.Rows[e.Row].UserData as DataRow;

				try
				{
					CheckEnum st = _flex.GetCellCheck(e.Row, e.Col);
					if (_flex[e.Row, e.Col] == null)
					{
						ds[_flex.Cols[e.Col].Name] = System.DBNull.Value;
					}
					else
					{
						if (st == CheckEnum.Unchecked)
						{
							_AktualizujThrough(_flex.Rows[e.Row].Node, false);
							ds["vyber"] = false;
						}
						if (st == CheckEnum.Checked)
						{
							// Checking a row also checks all its ancestors, so a selected object
							// never sits under an unselected parent.
							_DejIDoPredchudcu(_flex.Rows[e.Row].Node, true);

							_flex.Rows[e.Row].Node.Expanded = true;
							_AktualizujThrough(_flex.Rows[e.Row].Node, true);
							ds["vyber"] = true;
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}

		private void _flex_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
		{
			if ((_flex.Rows[e.Row].IsNode) && (_flex.Rows[e.Row].Node.Level == 0))
			{
				e.DrawCell();
				Graphics G = e.Graphics;
				Rectangle r = e.Bounds;
				G.DrawLine(_bdrPen, r.X, r.Y, r.X + r.Width, r.Y);
			}
		}
		Pen _bdrPen = new Pen(Color.Brown);


		/// <summary>
		/// Walks up through every ancestor. vyber is set to true whatever chk is, while the check
		/// box follows chk; the only call passes true.
		/// </summary>
		private void _DejIDoPredchudcu(Node itNode, bool chk)
		{
			C1.Win.C1FlexGrid.Node itNodex = itNode;
			while ((itNodex = itNodex.GetNode(NodeTypeEnum.Parent)) != null)
			{
				(itNodex.Row.UserData as DataRow)["vyber"] = true;
				_flex.SetCellCheck(itNodex.Row.SafeIndex, 0, (chk) ? CheckEnum.Checked : CheckEnum.Unchecked);
			}
		}

		private void _AktualizujThroughRealizace(Node itNode, CheckEnum ceNastav)
		{
			itNode = itNode.GetNode(NodeTypeEnum.FirstChild);
			for (; itNode != null; itNode = itNode.GetNode(NodeTypeEnum.NextSibling))
			{

				CheckEnum st = _flex.GetCellCheck(itNode.Row.SafeIndex, 0);
				DataRow ds = itNode.Row.UserData as DataRow;
				// Greyed rows keep their state and selection.
				if (st != CheckEnum.TSGrayed)
				{
					ds["vyber"] = ((ceNastav == CheckEnum.TSChecked) ? true : false);
					_flex.SetCellCheck(itNode.Row.SafeIndex, 0, ceNastav);
				}
				if (itNode != null)
					_AktualizujThroughRealizace(itNode, ceNastav);
			}
		}

		#region # eventhandlery
		/// <summary>
		/// True when the form was built by the drag-and-drop constructor. It selects the no-dialog
		/// path in file loading and in Load, and makes the building the target of a new project in
		/// the import.
		/// </summary>
		bool zDragDropu = false;

		/// <summary>
		/// The three selection buttons share this handler; the Tag string chooses the action.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			string opt = (string)((sender as System.Windows.Forms.Button).Tag);
			CheckByButton(opt);
		}

		/// <summary>
		/// Path of the dropped file, used instead of the file dialog's name.
		/// </summary>
		string nazevZDragu = "";

		/// <summary>
		/// Switches the target between a new project under the building and an existing variant. In
		/// add mode, Next is enabled only when the combo holds a positive code.
		/// </summary>
		private void rbZakZalozit_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.rbZakZalozit.Checked)
			{
				this.txtZnackaNoveZak.Enabled = this.txtZnackaNoveVar.Enabled = this.txtNazevNoveVar.Enabled = this.txtNazevNoveZak.Enabled = true;
				cmbVyberZak.Enabled = false;
				odkud = TYP_UZLU.STAVBA;
				KodUzlu = kod_utvaru;
				wizardControl1.NextButton.Enabled = true;
			}
			else
			{
				this.txtZnackaNoveZak.Enabled = this.txtZnackaNoveVar.Enabled = this.txtNazevNoveVar.Enabled = this.txtNazevNoveZak.Enabled = false;
				cmbVyberZak.Enabled = true;
				odkud = TYP_UZLU.ZAKAZKA_VAR;
				KodUzlu = cmbVyberZak.VybranaHodnota;
				wizardControl1.NextButton.Enabled = KodUzlu > 0;
			}
		}

		private void wizardControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		/// <summary>
		/// A middle click on the grid page opens copies of the object and amendment tables in
		/// frmShowDS.
		/// </summary>
		private void wizardPage2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Middle)
			{
				AspeClient.modulCiselniky.frmShowDS foo = new AspeClient.modulCiselniky.frmShowDS();
				System.Data.DataSet obj = new System.Data.DataSet();
				obj.Tables.Add(dtObjekty.Copy());
				obj.Tables.Add(dtDodatky.Copy());
				foo.Show(obj);
			}
		}

		/// <summary>
		/// Unpacks the first archive entry in 2048-byte chunks and appends it at ms2's current
		/// position; the caller rewinds ms2 afterwards.
		/// </summary>
		private void zipDekomprimuj(byte[] buff, ref System.IO.MemoryStream ms2)
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream(buff);

			ms.Seek(0, System.IO.SeekOrigin.Begin);
			ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(ms);
			int count;
			byte[] buffI = new byte[2048];

			// Only the first entry of the archive is read.
			s.GetNextEntry();
			while ((count = s.Read(buffI, 0, buffI.Length)) > 0)
			{
				ms2.Write(buffI, 0, count);
			}
			s.Close();
		}

		/// <summary>
		/// Reads ms1 from the start in 2048-byte chunks into a single entry named nazev plus
		/// ".xml", at level 5. The returned stream is positioned at its end, so
		/// InicImportovacRozpA8 seeks to 0 before reading it.
		/// </summary>
		private System.IO.MemoryStream zazipuj(System.IO.Stream ms1, string nazev)
		{
			string fooo = "file1.xml";
			if (nazev != null || nazev != "")
			{
				fooo = nazev + ".xml";
			}
			int size = 2048;
			byte[] data = new byte[size];
			ms1.Seek(0, System.IO.SeekOrigin.Begin);
			System.IO.MemoryStream ms2 = new System.IO.MemoryStream();
			ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipxxx = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(ms2);
			ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(fooo);
			zipxxx.PutNextEntry(entry);
			zipxxx.SetLevel(5);
			while (true)
			{
				size = ms1.Read(data, 0, data.Length);
				if (size > 0)
					zipxxx.Write(data, 0, size);
				else
					break;
			}
			// Finish writes the archive end without closing ms2, so the caller can still read the
			// returned stream.
			zipxxx.Finish();

			return ms2;
		}

		private int i = 0;
		private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			switch (i)
			{
				case 0:
					openFileDialogImpv8.FileName = this.ucAutoLookUpSoubor.likeTextBox.Text = @"D:\_ex\e_29.5.2007 101934.xml"; ;
					timer1.Stop();
					i++;
					button1_Click(DialogResult.OK, null);
					wizardControl1_NextClick(null, new System.ComponentModel.CancelEventArgs());
					wizardControl1.SelectedIndex = i;
					timer1.Start();
					break;
				case 1:
					wizardControl1_NextClick(null, new System.ComponentModel.CancelEventArgs());
					wizardControl1.SelectedIndex = i;
					i++;
					break;
				case 2:
					wizardControl1_NextClick(null, new System.ComponentModel.CancelEventArgs());
					wizardControl1.SelectedIndex = i;
					i++;
					break;
				default:
					break;
			}
		}

		private void treeView1_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			// Nast is set while the tree is filled or changed by code, so these handlers do not
			// react to their own changes.
			if (Nast)
				return;
			if (e.Node.Parent != null)   // A child node
			{
				// Child nodes cannot be checked by hand; they follow their parent.
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Example: a JRBU root with children A (grey) and B (red) gets checked. A becomes checked
		/// with vyber true, and B stays unchecked. Unchecking the root clears both children and
		/// their vyber.
		/// </summary>
		private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (Nast)
				return;
			Nast = true;

			(e.Node.Tag as DataRow)["vyber"] = e.Node.Checked;

			if (e.Node.Checked)
			{
				foreach (TreeNode n in e.Node.Nodes)
				{

					// Red children belong to objects not selected for import and stay unchecked.
					if (n.ForeColor != Color.Red)
					{
						n.Checked = true;
						(n.Tag as DataRow)["vyber"] = true;
					}
				}
			}
			else
			{
				foreach (TreeNode n in e.Node.Nodes)
				{
					n.Checked = false;
					(n.Tag as DataRow)["vyber"] = false;
				}
			}
			Nast = false;
		}

		/// <summary>
		/// Rebuilds the JRBU page with one checked root per r_dodatky_jrbu row, each marked vyber
		/// true, and its linked amendments beneath it. It runs on every pass through page 1 with
		/// JRBU data, so earlier checks are reset.
		/// </summary>
		private void NaplnStromJRBU()
		{
			Nast = true;
			TreeVJRBU.Nodes.Clear();
			TreeVJRBU.CheckBoxes = true;

			foreach (System.Data.DataRow dwr in ucZamUtvaru1.A8ds.Tables["r_dodatky_jrbu"].Rows)
			{

				TreeNode tnNoveJrbu = new TreeNode();
				tnNoveJrbu.Text = dwr["znacka"] + "-" + dwr["popis"];
				tnNoveJrbu.Checked = true;
				dwr["vyber"] = true;
				tnNoveJrbu.Tag = dwr;
				NaplnDodJRBU(tnNoveJrbu, (int)dwr["kod"]);

				TreeVJRBU.Nodes.Add(tnNoveJrbu);
			}
			TreeVJRBU.ExpandAll();
			Nast = false;
		}
		/// <summary>
		/// Relies on the seq and seq_predch values that NaplnStromObjektyDodatky set on page 0.
		/// Example: an amendment with seq_predch "SO01×D1" whose object SO01×D1 was unchecked on
		/// the grid appears red and unchecked. The red branch takes the first matching object row
		/// without checking that one exists.
		/// </summary>
		private void NaplnDodJRBU(TreeNode _tn, int kod_jrbu)
		{
			foreach (System.Data.DataRow dw in ucZamUtvaru1.A8ds.Tables["r_dodatky"].Select("k_dodatek_jrbu=" + kod_jrbu))
			{
				// An amendment is offered checked only when its object (matched by seq) is
				// selected. Otherwise it is shown red and deselected.
				if (ucZamUtvaru1.A8ds.Tables["r_etapy_var"].Select("seq='" + dw["seq_predch"] + "' and vyber=true").Length > 0)
				{
					System.Data.DataRow dt = ucZamUtvaru1.A8ds.Tables["r_etapy_var"].Select("seq='" + dw["seq_predch"] + "' and vyber=true")[0];

					TreeNode tn = new TreeNode();
					tn.Text = dt["znacka"] + "-" + dt["nazev"];
					tn.ForeColor = Color.Gray;
					dw["vyber"] = true;
					tn.Tag = dw;
					tn.Checked = true;
					_tn.Nodes.Add(tn);
				}
				else
				{
					System.Data.DataRow dt = ucZamUtvaru1.A8ds.Tables["r_etapy_var"].Select("seq='" + dw["seq_predch"] + "' and vyber=false")[0];

					TreeNode tn = new TreeNode();
					tn.Text = dt["znacka"] + "-" + dt["nazev"];
					tn.ForeColor = Color.Red;
					tn.Checked = false;
					tn.Tag = dw;
					dw["vyber"] = false;
					_tn.Nodes.Add(tn);
				}
			}
		}

		#endregion

		#region #PKV a PSR
		/// <summary>
		/// The '...' button is set only on nova_znacka (in NaplnKV); a click there opens the picker
		/// for that row.
		/// </summary>
		private void flexPKV_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if (flexPKV.Cols[e.Col].ComboList == "...")
			{
				string headerTxt = flexPKV.Cols[e.Col].Name;

				if (headerTxt == "nova_znacka")
				{
					VyvolaniTypuPKV(e.Row);
				}
				return;
			}
		}

		/// <summary>
		/// Opens the price list type picker. It lists the user's price list when one was chosen on
		/// page 3, and the file's own "kv" table otherwise. The grid row index travels in Tag so
		/// that Closing knows which row to update.
		/// </summary>
		private void VyvolaniTypuPKV(int row)
		{
			System.Data.DataTable dtPKV;
			int iKodNovyPKV = -1;
			if (ucZamUtvaru1.radioButtonKVvlast.Checked && ucZamUtvaru1.ucAutoLookUpKV.likeTextBox.KodX is int)
			{
				iKodNovyPKV = (int)ucZamUtvaru1.ucAutoLookUpKV.likeTextBox.KodX;
				dropDownKV_T0 = new DropDownKV_T0(iKodNovyPKV);
			}
			else
			{
				dtPKV = ucZamUtvaru1.A8ds.Tables["kv"];
				dropDownKV_T0 = new DropDownKV_T0(dtPKV);
			}

			DataRow r = (flexPKV.DataSource as DataView)[flexPKV.Rows[row].DataIndex].Row;

			dropDownKV_T0.Closing += new System.ComponentModel.CancelEventHandler(dropDownKV_T0_Closing);
			dropDownKV_T0.Tag = row;
			dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.iTrvalyZakladVar;
			dropDownKV_T0.ShowFromFlexGrid(flexPKV, System.DBNull.Value, row, 3);

		}

		/// <summary>
		/// On OK with a DataRow node selected, k_typ_pkv and znacka are written into both the grid
		/// and the source row, and the row is marked zaradene, which page 4 checks. The handler is
		/// detached so that the next open attaches it once.
		/// </summary>
		private void dropDownKV_T0_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (dropDownKV_T0.DialogResult == DialogResult.OK)
			{
				int row = (int)dropDownKV_T0.Tag;
				DataRow r = (flexPKV.DataSource as DataView)[flexPKV.Rows[row].DataIndex].Row;

				if (dropDownKV_T0.treeView1.SelectedNode != null &&
					dropDownKV_T0.treeView1.SelectedNode.Tag is DataRow)
				{
					DataRow km;

					if ((km = ((DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag)) != null)
					{
						r["novy_kod"] = flexPKV[row, "novy_kod"] = km["k_typ_pkv"];
						r["nova_znacka"] = flexPKV[row, "nova_znacka"] = km["znacka"];

						r["zaradene"] = true;
					}
				}
			}
			dropDownKV_T0.Closing -= new System.ComponentModel.CancelEventHandler(dropDownKV_T0_Closing);
		}


		/// <summary>
		/// Same as flexPKV_CellButtonClick, for the SR grid.
		/// </summary>
		private void flexPSR_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if (flexPSR.Cols[e.Col].ComboList == "...")
			{
				string headerTxt = flexPSR.Cols[e.Col].Name;

				if (headerTxt == "nova_znacka")
				{
					VyvolaniTypuPSR(e.Row);
				}
				return;
			}
		}

		/// <summary>
		/// Opens the SR type picker. It lists the user's SR when one was chosen on page 3, and the
		/// file's "sr" table otherwise; the row index travels in Tag.
		/// </summary>
		private void VyvolaniTypuPSR(int row)
		{
			int iKodNovyPSR = -1;
			DataTable dtPSR = null;
			if (ucZamUtvaru1.radioButtonKLvlast.Checked && ucZamUtvaru1.ucAutoLookUpKL.likeTextBox.KodX is int)
			{
				iKodNovyPSR = (int)ucZamUtvaru1.ucAutoLookUpKL.likeTextBox.KodX;
				dtPSR = GlobalObj.modulAspeI.VratUdajeStromSR2(iKodNovyPSR);
			}
			else
			{
				dtPSR = ucZamUtvaru1.A8ds.Tables["sr"];
			}
			dropDownSR_T0 = new DropDownT4(dtPSR);
			dropDownSR_T0.Closing += new System.ComponentModel.CancelEventHandler(dropDownSR_T0_Closing);
			dropDownSR_T0.Tag = row;

			dropDownSR_T0.UpDropDown = false;
			DataRow r = (flexPSR.DataSource as DataView)[flexPSR.Rows[row].DataIndex].Row;

			dropDownSR_T0.ShowFromFlexGrid(flexPSR, -1, row, 3);
		}
		DropDownT4 dropDownSR_T0;

		/// <summary>
		/// On OK, the selected node's k_typ_sr and znacka are written into the grid and the source
		/// row, and the row is marked zaradene. The handler is then detached.
		/// </summary>
		private void dropDownSR_T0_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (dropDownSR_T0.DialogResult == DialogResult.OK)
			{
				int row = (int)dropDownSR_T0.Tag;
				DataRow r = (flexPSR.DataSource as DataView)[flexPSR.Rows[row].DataIndex].Row;
				DataRow km;

				if ((km = ((DataRow)dropDownSR_T0.treeView1.SelectedNode.Tag)) != null)
				{
					r["novy_kod"] = flexPSR[row, "novy_kod"] = km["k_typ_sr"];
					r["nova_znacka"] = flexPSR[row, "nova_znacka"] = km["znacka"];

					r["zaradene"] = true;
				}
			}
			dropDownSR_T0.Closing -= new System.ComponentModel.CancelEventHandler(dropDownSR_T0_Closing);
		}
		#endregion

		/// <summary>
		/// Chooses, loads and pre-reads the import file, then shows or hides the option panels
		/// according to the file's flags. On the dialog path, cancelling or an invalid file closes
		/// the form, while a data error or a stopped pre-read opens the dialog again through a
		/// recursive call. The drag path uses nazevZDragu and shows no dialog.
		/// </summary>
		private void ucAutoLookUpSoubor_OnThreeDotButtonClick(object sender)
		{
			string error = "";
			string verze = "";
			DialogResult res;
			bool _identifikaceFilru = false;
			bool _jenPFA = false;
			bool _importDoDatTevIdentif = false;
			string identifikaceFiltr = null;
			if (!zDragDropu)
			{
				// A sender of DialogResult.OK reuses the file name already in openFileDialogImpv8;
				// a null sender shows the dialog.
				if ((sender as System.Windows.Forms.DialogResult?) == System.Windows.Forms.DialogResult.OK)
				{
					res = System.Windows.Forms.DialogResult.OK;
				}
				else
				{
					object si = AspeClient.Tools.Konfigurace.VratKonfiguraci("openFileDialogImpv8");
					if (si != null)
						openFileDialogImpv8.FilterIndex = (int)si;
					res = openFileDialogImpv8.ShowDialog();
				}
				if (res == System.Windows.Forms.DialogResult.OK)
				{
					AspeClient.Tools.Konfigurace.ZapisKonfiguraci("openFileDialogImpv8", openFileDialogImpv8.FilterIndex, false);
					// The basic check runs only when the file was read. If either step fails, an
					// error is shown and the form closes.
					if ((InicImportovacRozpA8()) && iA8.KontrolaZakladnichElemementuXMLSouboru(out verze, out error, out _identifikaceFilru, out _jenPFA, out identifikaceFiltr, out _importDoDatTevIdentif))
					{
						// In member quantity mode the file must report _importDoDatTevIdentif;
						// otherwise the box is cleared and the dialog opens again.
						if (importClenskychMn && !_importDoDatTevIdentif)
						{
							MessageBox.Show(StringResource.GetString("strSouborNeniPrenosClenskehoMnSdruzeni"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							this.ucAutoLookUpSoubor.likeTextBox.Text = "";
							ucAutoLookUpSoubor_OnThreeDotButtonClick(null);
							return;
						}
						if (verze != string.Empty)
						{
							System.Version fileVersion = new System.Version(verze);
							System.Version pommm = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
							System.Version supportVersion = new System.Version("8.3.1.0");

							if (fileVersion >= supportVersion)
							{
								if ((error.Length != 32) || !(iA8.KontrolaMD5()))
								{
									if (System.Windows.Forms.MessageBox.Show(string.Format(StringResource.GetString("strVSouboruNeplatnyObsah"), this.openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
									{
										this.ucAutoLookUpSoubor.likeTextBox.Text = "";
										return;
									}
								}
							}
						}
						this.ucAutoLookUpSoubor.likeTextBox.Text = this.openFileDialogImpv8.FileName;
						PrereadXML();
						// The pre-read flags decide what follows. A data error or a stopped import
						// clears the box and reopens the dialog. After a clean read, rows with
						// prenes_DPH other than 0 in protocols or invoices give a warning when
						// RoleFirmy.PlatceDPH() is false.
						if (bylaChybaEtapaSD)
						{
							MessageBox.Show(StringResource.GetString("StrChybaDat"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
							this.ucAutoLookUpSoubor.likeTextBox.Text = "";
							ucAutoLookUpSoubor_OnThreeDotButtonClick(null);
							return;
						}
						else if (UkoncitImport)
						{
							this.ucAutoLookUpSoubor.likeTextBox.Text = "";
							ucAutoLookUpSoubor_OnThreeDotButtonClick(null);
							return;
						}
						else if (vratim == string.Empty)
						{
							//prohledat zpracovani faktur a zpracovani zjist protokolu, jestli existujou zaznamy s prenosem DPH
							DataRow[] dphZP = ucZamUtvaru1.A8ds.Tables["z_zjist_prot"].Select("prenes_DPH<>0");
							DataRow[] dphFA = ucZamUtvaru1.A8ds.Tables["f_faktury"].Select("prenes_DPH<>0");

							if (((dphZP.Length != 0) || (dphFA.Length != 0)) && !(AspeClient.Tools.RoleFirmy.PlatceDPH()))
							{
								MessageBox.Show(StringResource.GetString("strHlaskaPrenesDPH"), StringResource.GetString("strASPE"));
							}
						}

						else
						{
							this.ucAutoLookUpSoubor.likeTextBox.Text = "";
						}
						// Panel visibility follows the file. Categories follow pouzivat_kateg_dod.
						// Groups follow SZ_pouzivat_skupiny_dod, falling back to
						// pouzivat_skupiny_dod when that value is null or false.
						if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"] != System.DBNull.Value)
							this.groupBox1.Visible = Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"]);
						else
							this.groupBox1.Visible = false;
						if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] != System.DBNull.Value)
							PanelSkupiny.Visible = Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"]);
						else
							PanelSkupiny.Visible = false;
						if ((ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] == System.DBNull.Value) || !(Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"])))
						{
							if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"] != System.DBNull.Value)
								PanelSkupiny.Visible = Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"]);
							else
								PanelSkupiny.Visible = false;
						}

						// Files with counted drawing force the classification option on. Nacitase
						// prevents this forced value from being saved as the user's preference.
						if ((ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["cerp_zapocitatelne"] is bool) && System.Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["cerp_zapocitatelne"]))
						{
							Nacitase = true;
							rbSeZatridenim.Checked = true;
							Nacitase = false;
						}
						jeCEF = ((ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["financovani_cef"] is bool) ? System.Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["financovani_cef"]) : false);

						if ((AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO) && (jeCEF))
						{
							aspeCEF.Visible = true;
						}
						else
						{
							aspeCEF.Visible = false;
						}
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(string.Format(StringResource.GetString("strSouborNeniPlatnyProPrenosDat"), openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
						this.Close();
					}
				}
				else
				{
					// Cancelling the file dialog closes the wizard.
					this.Cursor = System.Windows.Forms.Cursors.Default;
					this.Close();
				}
			}
			else
			//zDragDropu
			{
				// The drag path runs the same version and checksum checks but no member quantity
				// test. On failure it shows strNelzeNahratDoAspe and closes the form.
				if ((InicImportovacRozpA8()) && iA8.KontrolaZakladnichElemementuXMLSouboru(out verze, out error, out _identifikaceFilru, out _jenPFA, out identifikaceFiltr, out _importDoDatTevIdentif))
				{
					if (verze != string.Empty)
					{
						System.Version fileVersion = new System.Version(verze);
						System.Version pommm = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
						System.Version supportVersion = new System.Version("8.3.1.0");

						if (fileVersion >= supportVersion)
						{
							if ((error.Length != 32) || !(iA8.KontrolaMD5()))
							{
								if (System.Windows.Forms.MessageBox.Show(string.Format(StringResource.GetString("strVSouboruNeplatnyObsah"), this.openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
								{
									this.ucAutoLookUpSoubor.likeTextBox.Text = "";
									return;
								}
							}
						}
					}
					this.ucAutoLookUpSoubor.likeTextBox.Text = nazevZDragu;
					PrereadXML();
					if (vratim == string.Empty)
					{
						//prohledat zpracovani faktur a zpracovani zjist protokolu, jestli existujou zaznamy s prenosem DPH
						DataRow[] dphZP = ucZamUtvaru1.A8ds.Tables["z_zjist_prot"].Select("prenes_DPH<>0");
						DataRow[] dphFA = ucZamUtvaru1.A8ds.Tables["f_faktury"].Select("prenes_DPH<>0");

						if (((dphZP.Length != 0) || (dphFA.Length != 0)) && !(AspeClient.Tools.RoleFirmy.PlatceDPH()))
						{
							MessageBox.Show(StringResource.GetString("strHlaskaPrenesDPH"), StringResource.GetString("strASPE"));
						}
					}

					else
					{
						this.ucAutoLookUpSoubor.likeTextBox.Text = "";
					}
					if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"] != System.DBNull.Value)
						this.groupBox1.Visible = Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"]);
					else
						this.groupBox1.Visible = false;
					if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] != System.DBNull.Value)
						PanelSkupiny.Visible = Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"]);
					else
						PanelSkupiny.Visible = false;
					if ((ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] == System.DBNull.Value) || !(Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"])))
					{
						if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"] != System.DBNull.Value)
							PanelSkupiny.Visible = Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"]);
						else
							PanelSkupiny.Visible = false;
					}
					jeCEF = ((ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["financovani_cef"] is bool) ? System.Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["financovani_cef"]) : false);

					if ((AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO) && (jeCEF))
					{
						aspeCEF.Visible = true;
					}
					else
					{
						aspeCEF.Visible = false;
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNelzeNahratDoAspe"), StringResource.GetString("strASPE"));
					this.Close();
				}
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}

		}

		/// <summary>
		/// The dialog path opens the file dialog only once the form has loaded, because the
		/// drag-and-drop constructor has already parsed its file.
		/// </summary>
		private void frmImpVar_v8_Load(object sender, System.EventArgs e)
		{
			if (!zDragDropu)
				ucAutoLookUpSoubor_OnThreeDotButtonClick(null);
		}

 

		/// <summary>
		/// Stores the state of the "without" button under chBImpBezZatrideni, the same key and
		/// meaning the constructor restores. Example: choosing "with classification" stores false,
		/// so the next wizard opens with rbSeZatridenim checked.
		/// </summary>
		private void rbSeZatridenim_CheckedChanged(object sender, EventArgs e)
		{
			if (Nacitase)
				return;

			object znac = rbBezZatrideni.Checked;
			AspeClient.Tools.Konfigurace.ZapisKonfiguraci("chBImpBezZatrideni", znac, true);
		}

		/// <summary>
		/// Stores whether "with categories" is chosen under chBImpSKAtegorii, the key the
		/// constructor restores.
		/// </summary>
		private void rbsKategPOl_CheckedChanged(object sender, EventArgs e)
		{
			if (Nacitase)
				return;

			object znac = rbsKategPOl.Checked;
			AspeClient.Tools.Konfigurace.ZapisKonfiguraci("chBImpSKAtegorii", znac, true);
		}

		/// <summary>
		/// Attached in the designer. In add mode, Next is enabled only when the selected variant
		/// code is above zero.
		/// </summary>
		private void cmbVyberZak_SelectedIndexChanged_1(object sender, EventArgs e)
		{
			if (rbZakPridat.Checked)
			{
				wizardControl1.NextButton.Enabled = cmbVyberZak.VybranaHodnota > 0;
			}
		}

		/// <summary>
		/// The scope lock runs even while Nacitase is true; only the configuration write is skipped
		/// during loading.
		/// </summary>
		private void cbVazbyZPFA_CheckedChanged(object sender, EventArgs e)
		{
			// Linking protocols to invoices requires the full budget with amendments, so the scope
			// choice is locked.
			if (cbVazbyZPFA.Checked)
			{
				this.radioButtonZRVcetneDod.Checked = true;
				asPanelImportovat.Enabled = false;
			}
			else
			{
				asPanelImportovat.Enabled = true;
			}

			if (Nacitase)
				return;

			object znac = cbVazbyZPFA.Checked;
			AspeClient.Tools.Konfigurace.ZapisKonfiguraci("cbVazbyZPFA", znac, true);
		}

		/// <summary>
		/// Stores whether "with groups" is chosen under chBImpSeSkupiona, the key the constructor
		/// restores.
		/// </summary>
		private void rbseSkupinamy_CheckedChanged(object sender, EventArgs e)
		{
			if (Nacitase)
				return;

			object znac = rbseSkupinamy.Checked;
			AspeClient.Tools.Konfigurace.ZapisKonfiguraci("chBImpSeSkupiona", znac, true);
		}

		/// <summary>
		/// Stores whether "with CEF" is chosen under chBImpCEF, the key the constructor restores.
		/// </summary>
		private void rbSeCEF_CheckedChanged(object sender, EventArgs e)
		{
			if (Nacitase)
				return;

			object znac = rbSeCEF.Checked;
			AspeClient.Tools.Konfigurace.ZapisKonfiguraci("chBImpCEF", znac, true);
		}

 

		private void frmImpVar_v8_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing the window on the last page counts as Finish, so the import is finalised
			// even without the button.
			if ((!stisknutoHotovo) && (wizardControl1.SelectedIndex == (wizardControl1.WizardPages.Count - 1)))
			{
				wizardControl1_FinishClick(null, null);
			}

		}

	}

}
