/*
 * Runs a three-page wizard that imports a database file, either plain XML or a password-protected
 * archive. The file can become a new database, update an existing one, or add price levels to one.
 * Picking a file calls NactiDetail, which prefills the label and name from the file header and may
 * limit the modes, and then loads the database list from modulDZ. Finish validates the choices,
 * packs them with VytvorDS_Voleb and starts DzImportExport. timer1 then polls the import and hands
 * over to timer2, which reports errors or recalculates the database. dsDataVolby, zaloz_puvodni
 * and kodDZ carry state between the handlers.
 */
#region UsingDirectives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Threading;
using Crownwood.Magic.Controls;
using System.Windows.Forms;
using System.Data.SqlClient;

using QuareNia.Tools;
using QuareNia.SdileneCtrls.TextBoxs;

using AspeClient.modulCiselniky;
using QuareNia.SdileneCtrls;
using AspeClient.SdileneCtrls;
using QuareNia.SdileneCtrls.GALVOTO;
using ICSharpCode.SharpZipLib.Zip;

using AspeServer.Interface;

using AspeSdilene;
using AspeSdilene.Enums;

using System.Xml.Schema;

#endregion

namespace AspeClient.DatoveZakladny {
	/// <summary>
	/// Wizard page index 0 holds the file, the mode and the progress display. Index 1 chooses the
	/// target price level and index 2 the original price level. Button states are recomputed from
	/// the selected index and the checked radio buttons whenever either changes.
	/// </summary>
	public class fXMLImport : AldemexBaseForm { 
		private WizardControl wizardControl1;
		private WizardPage wpVolbaDZ;
		private ASPEdbCombo cmbDZ;
		private AldemexCheckBox chbOpravaPol;
		private AldemexCheckBox chbNovePol;
		private Label label1;
		private OpenFileDialog openFileDialog1;
		private Thread t;
		private DataSet dsJaz;
		/// <summary>
		/// Created anew on each import-mode Finish and null before that, which is why the Closing
		/// handler checks it for null. Both timer handlers call it, so they must only run after
		/// Finish has set it.
		/// </summary>
		private DzImportExport import;
		/// <summary>
		/// Options loaded from modulDZ. Table "dz" fills the database combo, "cu" lists the price
		/// levels by a "hodnota" column, and "cu_puvodni" tells whether an original level exists.
		/// It is replaced on every file load and on every page-0 Next.
		/// </summary>
		private DataSet dsDataVolby;
		public Label labInfo;
		public ProgressBar progressBar1;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Timer timer2;
		private Button button2;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelDatZakl;
		private Label label3;
		private Label label2;
		private AldemexTextBox txtNazev;
		private AldemexTextBox txtZnacka;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbNova;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbAktualizuj;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelPolDZ;
		private ImodulDatoveZakladny modulDZ;
		/// <summary>
		/// Set by NactiDetail and exposed through XmlReader. For archives it reads from the
		/// unpacked MemoryStream; for plain files it reads from the FileStream opened there.
		/// </summary>
		private XmlTextReader xRead;
		private WizardPage wpCU;
		private Panel pnlCenUrovne;
		private GroupBox groupBox3;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbCU_Nova;
		private ASPEdbCombo cmbCU;
		private AldemexTextBox txtCU_Nazev;
		private AldemexTextBox txtCU_znacka;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbCU_vyber;
		private WizardPage wpPuvodniCU;
		private Panel pnlCU_puvodni;
		private GroupBox groupBox4;
		private ASPEdbCombo cmbCU_puvodni;
		private Label label6;
		private Label label7;
		private AldemexTextBox txtCU_nazev_puvodni;
		private AldemexTextBox txtCU_znacka_puvodni;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbCU_vyber_puvodni;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbCU_nova_puvodni;
		private System.ComponentModel.IContainer components;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbCU;
		/// <summary>
		/// Written only by NastaveniTlacitekWizardu_CU and read by VytvorDS_Voleb, so the page-1
		/// button logic decides whether a "cu_puv" table is sent.
		/// </summary>
		private bool zaloz_puvodni;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbDalsiCU;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbAktCU;
		private AldemexTextBox textBox2;
		private AldemexTextBox textBox3;
		private GroupBox groupBox5;
		/// <summary>
		/// 0 after the first constructor, the passed code after the second, and -1 or
		/// modulDZ.KodImportDZ after NastavAktualniCU. It preselects cmbDZ and, in save mode, names
		/// the database whose current price level is set.
		/// </summary>
		private int kodDZ;
		private Label label9;
		private Label label8;
		private Label label4;
		private Panel gbVyberDZ;
		private ucAutoLookUpTextBox uctbMJ;
		/// <summary>
		/// True from both constructors; only NastavAktualniCU clears it, which turns Finish from
		/// starting an import into saving a price level.
		/// </summary>
		private bool isImport;
		private MemoryStream ms;

	    /// <summary>
	    /// Empty until a header with a znacka element is read; a file without one keeps the
	    /// previous file's value.
	    /// </summary>
	    private string znackaPuv="";


		/// <summary>
		/// A separate thread object is created only outside the designer. The Next button stays
		/// disabled until a mode that needs page 1 is chosen.
		/// </summary>
		public fXMLImport(DataSet _dsJaz) {		
			dsJaz = _dsJaz;
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) {
				t = new Thread(new ThreadStart(threadImport));
			}
			//Required designer support
			InitializeComponent();
			// The wizard's inner tab control is docked to fill so the pages use the whole form
			// area.
			wizardControl1.TabControl.Dock = DockStyle.Fill;
			AutoSavePos = false;

			// Update and price-level modes stay off until a file header has been read; NactiDetail
			// enables them again.
			rdbAktualizuj.Enabled = false;
			rdbCU.Enabled = false;
			isImport = true;
			// Keeps Finish and the check button in step with whether a path is present.
			uctbMJ.likeTextBox.TextChanged += new EventHandler(textBox1_TextChanged);
			// The path can only come from the file dialog behind the three-dot button, so it has
			// always passed NactiDetail.
			uctbMJ.likeTextBox.ReadOnly = true;
			
			// Next stays off until a mode is chosen; rdbNova_CheckedChanged then sets the buttons
			// for page 0.
			wizardControl1.EnableNextButton = WizardControl.Status.No; 
		}

		/// <summary>
		/// Same as the other constructor, but kodDZ preselects the database in the combo, and the
		/// update and price-level options are not disabled at the start.
		/// </summary>
		public fXMLImport(DataSet _dsJaz,int kodDZ) {
			dsJaz = _dsJaz;
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) {
				t = new Thread(new ThreadStart(threadImport));
			}
			//Required designer support
			InitializeComponent();
			wizardControl1.TabControl.Dock = DockStyle.Fill;
			AutoSavePos = false;

			// Read by rdbNova_CheckedChanged to preselect this database when update or price-level
			// mode is chosen.
			this.kodDZ = kodDZ;
			isImport = true;
			uctbMJ.likeTextBox.TextChanged += new EventHandler(textBox1_TextChanged);
			uctbMJ.likeTextBox.ReadOnly = true;

			wizardControl1.EnableNextButton = WizardControl.Status.No; 
		}

		/// <summary>
		/// Null until a file has been loaded or a typ_dz element has been read in NactiDetail.
		/// </summary>
		public AspeServer.Interface.ImodulDatoveZakladny  ModulDZ{
			get {return modulDZ;}
		}

		public XmlTextReader XmlReader{
			get {return xRead;}
		}

		protected override void Dispose( bool disposing ) {
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer-generated layout and event wiring. rdbNova, rdbAktualizuj and rdbCU share
		/// rdbNova_CheckedChanged; rdbAktCU and rdbDalsiCU share rdbAktCU_CheckedChanged. Each pair
		/// of price-level radio buttons also shares a single handler. Both timers tick every 200
		/// ms.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fXMLImport));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wpVolbaDZ = new Crownwood.Magic.Controls.WizardPage();
            this.uctbMJ = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.asPanelPolDZ = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chbOpravaPol = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
            this.chbNovePol = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
            this.asPanelDatZakl = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.gbVyberDZ = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbDZ = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.rdbCU = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rdbAktualizuj = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNazev = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.txtZnacka = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.rdbNova = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.button2 = new System.Windows.Forms.Button();
            this.labInfo = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.wpCU = new Crownwood.Magic.Controls.WizardPage();
            this.pnlCenUrovne = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.textBox3 = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.rdbAktCU = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.textBox2 = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.rdbDalsiCU = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cmbCU = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.txtCU_Nazev = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.txtCU_znacka = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.rdbCU_vyber = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rdbCU_Nova = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.wpPuvodniCU = new Crownwood.Magic.Controls.WizardPage();
            this.pnlCU_puvodni = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbCU_puvodni = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCU_nazev_puvodni = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.txtCU_znacka_puvodni = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.rdbCU_vyber_puvodni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rdbCU_nova_puvodni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wpVolbaDZ.SuspendLayout();
            this.asPanelPolDZ.SuspendLayout();
            this.asPanelDatZakl.SuspendLayout();
            this.gbVyberDZ.SuspendLayout();
            this.wpCU.SuspendLayout();
            this.pnlCenUrovne.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.wpPuvodniCU.SuspendLayout();
            this.pnlCU_puvodni.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.DatoveZakladny.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wpVolbaDZ,
            this.wpCU,
            this.wpPuvodniCU});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            // 
            // wpVolbaDZ
            // 
            resources.ApplyResources(this.wpVolbaDZ, "wpVolbaDZ");
            this.wpVolbaDZ.Controls.Add(this.uctbMJ);
            this.wpVolbaDZ.Controls.Add(this.asPanelPolDZ);
            this.wpVolbaDZ.Controls.Add(this.asPanelDatZakl);
            this.wpVolbaDZ.Controls.Add(this.button2);
            this.wpVolbaDZ.Controls.Add(this.labInfo);
            this.wpVolbaDZ.Controls.Add(this.progressBar1);
            this.wpVolbaDZ.Controls.Add(this.label1);
            this.wpVolbaDZ.FullPage = false;
            this.wpVolbaDZ.Name = "wpVolbaDZ";
            this.helpProvider.SetShowHelp(this.wpVolbaDZ, ((bool)(resources.GetObject("wpVolbaDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wpVolbaDZ, resources.GetString("wpVolbaDZ.ToolTipTitle"));
            // 
            // uctbMJ
            // 
            resources.ApplyResources(this.uctbMJ, "uctbMJ");
            this.uctbMJ.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.uctbMJ.ExpressionFilter = null;
            this.uctbMJ.FirstBoxWidth = 0;
            this.uctbMJ.Name = "uctbMJ";
            this.uctbMJ.ReadOnly = false;
            this.uctbMJ.SecondTextBoxVisible = true;
            this.uctbMJ.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.uctbMJ, ((bool)(resources.GetObject("uctbMJ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.uctbMJ, resources.GetString("uctbMJ.ToolTipTitle"));
            this.uctbMJ.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.FileName;
            this.uctbMJ.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.uctbMJ_OnThreeDotButtonClick);
            // 
            // asPanelPolDZ
            // 
            this.asPanelPolDZ.BackColor = System.Drawing.Color.White;
            this.asPanelPolDZ.Controls.Add(this.chbOpravaPol);
            this.asPanelPolDZ.Controls.Add(this.chbNovePol);
            resources.ApplyResources(this.asPanelPolDZ, "asPanelPolDZ");
            this.asPanelPolDZ.HeaderHeight = 24;
            this.asPanelPolDZ.HomeLocation = new System.Drawing.Point(16, 178);
            this.asPanelPolDZ.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelPolDZ.Name = "asPanelPolDZ";
            this.helpProvider.SetShowHelp(this.asPanelPolDZ, ((bool)(resources.GetObject("asPanelPolDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelPolDZ, resources.GetString("asPanelPolDZ.ToolTipTitle"));
            // 
            // chbOpravaPol
            // 
            resources.ApplyResources(this.chbOpravaPol, "chbOpravaPol");
            this.chbOpravaPol.Name = "chbOpravaPol";
            this.helpProvider.SetShowHelp(this.chbOpravaPol, ((bool)(resources.GetObject("chbOpravaPol.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbOpravaPol, resources.GetString("chbOpravaPol.ToolTipTitle"));
            this.chbOpravaPol.UseVisualStyleBackColor = true;
            // 
            // chbNovePol
            // 
            resources.ApplyResources(this.chbNovePol, "chbNovePol");
            this.chbNovePol.Name = "chbNovePol";
            this.helpProvider.SetShowHelp(this.chbNovePol, ((bool)(resources.GetObject("chbNovePol.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbNovePol, resources.GetString("chbNovePol.ToolTipTitle"));
            this.chbNovePol.UseVisualStyleBackColor = true;
            // 
            // asPanelDatZakl
            // 
            resources.ApplyResources(this.asPanelDatZakl, "asPanelDatZakl");
            this.asPanelDatZakl.BackColor = System.Drawing.Color.White;
            this.asPanelDatZakl.Controls.Add(this.gbVyberDZ);
            this.asPanelDatZakl.Controls.Add(this.rdbCU);
            this.asPanelDatZakl.Controls.Add(this.rdbAktualizuj);
            this.asPanelDatZakl.Controls.Add(this.label3);
            this.asPanelDatZakl.Controls.Add(this.label2);
            this.asPanelDatZakl.Controls.Add(this.txtNazev);
            this.asPanelDatZakl.Controls.Add(this.txtZnacka);
            this.asPanelDatZakl.Controls.Add(this.rdbNova);
            this.asPanelDatZakl.HeaderHeight = 24;
            this.asPanelDatZakl.HomeLocation = new System.Drawing.Point(16, 44);
            this.asPanelDatZakl.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelDatZakl.Name = "asPanelDatZakl";
            this.helpProvider.SetShowHelp(this.asPanelDatZakl, ((bool)(resources.GetObject("asPanelDatZakl.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelDatZakl, resources.GetString("asPanelDatZakl.ToolTipTitle"));
            // 
            // gbVyberDZ
            // 
            resources.ApplyResources(this.gbVyberDZ, "gbVyberDZ");
            this.gbVyberDZ.BackColor = System.Drawing.Color.Transparent;
            this.gbVyberDZ.Controls.Add(this.label4);
            this.gbVyberDZ.Controls.Add(this.cmbDZ);
            this.gbVyberDZ.Name = "gbVyberDZ";
            this.helpProvider.SetShowHelp(this.gbVyberDZ, ((bool)(resources.GetObject("gbVyberDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.gbVyberDZ, resources.GetString("gbVyberDZ.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // cmbDZ
            // 
            resources.ApplyResources(this.cmbDZ, "cmbDZ");
            this.cmbDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDZ.FormattingEnabled = true;
            this.cmbDZ.Name = "cmbDZ";
            this.helpProvider.SetShowHelp(this.cmbDZ, ((bool)(resources.GetObject("cmbDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cmbDZ, resources.GetString("cmbDZ.ToolTipTitle"));
            // 
            // rdbCU
            // 
            resources.ApplyResources(this.rdbCU, "rdbCU");
            this.rdbCU.Name = "rdbCU";
            this.helpProvider.SetShowHelp(this.rdbCU, ((bool)(resources.GetObject("rdbCU.ShowHelp"))));
            this.rdbCU.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rdbCU, resources.GetString("rdbCU.ToolTipTitle"));
            this.rdbCU.UseVisualStyleBackColor = true;
            this.rdbCU.CheckedChanged += new System.EventHandler(this.rdbNova_CheckedChanged);
            // 
            // rdbAktualizuj
            // 
            resources.ApplyResources(this.rdbAktualizuj, "rdbAktualizuj");
            this.rdbAktualizuj.Name = "rdbAktualizuj";
            this.helpProvider.SetShowHelp(this.rdbAktualizuj, ((bool)(resources.GetObject("rdbAktualizuj.ShowHelp"))));
            this.rdbAktualizuj.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rdbAktualizuj, resources.GetString("rdbAktualizuj.ToolTipTitle"));
            this.rdbAktualizuj.UseVisualStyleBackColor = true;
            this.rdbAktualizuj.CheckedChanged += new System.EventHandler(this.rdbNova_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // txtNazev
            // 
            resources.ApplyResources(this.txtNazev, "txtNazev");
            this.txtNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtNazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtNazev.EmptyORFull = true;
            this.txtNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNazev.MaxLength = 160;
            this.txtNazev.Multiline = false;
            this.txtNazev.Name = "txtNazev";
            this.txtNazev.PasswordChar = '\0';
            this.txtNazev.PovinnePole = false;
            this.txtNazev.ReadOnly = false;
            this.txtNazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtNazev, ((bool)(resources.GetObject("txtNazev.ShowHelp"))));
            this.txtNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtNazev, resources.GetString("txtNazev.ToolTipTitle"));
            // 
            // txtZnacka
            // 
            this.txtZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtZnacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtZnacka.EmptyORFull = true;
            resources.ApplyResources(this.txtZnacka, "txtZnacka");
            this.txtZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtZnacka.MaxLength = 20;
            this.txtZnacka.Multiline = false;
            this.txtZnacka.Name = "txtZnacka";
            this.txtZnacka.PasswordChar = '\0';
            this.txtZnacka.PovinnePole = false;
            this.txtZnacka.ReadOnly = false;
            this.txtZnacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtZnacka, ((bool)(resources.GetObject("txtZnacka.ShowHelp"))));
            this.txtZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtZnacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtZnacka, resources.GetString("txtZnacka.ToolTipTitle"));
            // 
            // rdbNova
            // 
            resources.ApplyResources(this.rdbNova, "rdbNova");
            this.rdbNova.Name = "rdbNova";
            this.helpProvider.SetShowHelp(this.rdbNova, ((bool)(resources.GetObject("rdbNova.ShowHelp"))));
            this.rdbNova.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rdbNova, resources.GetString("rdbNova.ToolTipTitle"));
            this.rdbNova.UseVisualStyleBackColor = true;
            this.rdbNova.CheckedChanged += new System.EventHandler(this.rdbNova_CheckedChanged);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // labInfo
            // 
            resources.ApplyResources(this.labInfo, "labInfo");
            this.labInfo.Name = "labInfo";
            this.helpProvider.SetShowHelp(this.labInfo, ((bool)(resources.GetObject("labInfo.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labInfo, resources.GetString("labInfo.ToolTipTitle"));
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.helpProvider.SetShowHelp(this.progressBar1, ((bool)(resources.GetObject("progressBar1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.progressBar1, resources.GetString("progressBar1.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // wpCU
            // 
            resources.ApplyResources(this.wpCU, "wpCU");
            this.wpCU.Controls.Add(this.pnlCenUrovne);
            this.wpCU.FullPage = false;
            this.wpCU.Name = "wpCU";
            this.wpCU.Selected = false;
            this.helpProvider.SetShowHelp(this.wpCU, ((bool)(resources.GetObject("wpCU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wpCU, resources.GetString("wpCU.ToolTipTitle"));
            // 
            // pnlCenUrovne
            // 
            this.pnlCenUrovne.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.pnlCenUrovne, "pnlCenUrovne");
            this.pnlCenUrovne.Name = "pnlCenUrovne";
            this.helpProvider.SetShowHelp(this.pnlCenUrovne, ((bool)(resources.GetObject("pnlCenUrovne.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.pnlCenUrovne, resources.GetString("pnlCenUrovne.ToolTipTitle"));
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.cmbCU);
            this.groupBox3.Controls.Add(this.txtCU_Nazev);
            this.groupBox3.Controls.Add(this.txtCU_znacka);
            this.groupBox3.Controls.Add(this.rdbCU_vyber);
            this.groupBox3.Controls.Add(this.rdbCU_Nova);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.helpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.groupBox3.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.textBox3);
            this.groupBox5.Controls.Add(this.rdbAktCU);
            this.groupBox5.Controls.Add(this.textBox2);
            this.groupBox5.Controls.Add(this.rdbDalsiCU);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.helpProvider.SetShowHelp(this.groupBox5, ((bool)(resources.GetObject("groupBox5.ShowHelp"))));
            this.groupBox5.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox5, resources.GetString("groupBox5.ToolTipTitle"));
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox3.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox3.EmptyORFull = true;
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox3.MaxLength = 32767;
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.PasswordChar = '\0';
            this.textBox3.PovinnePole = false;
            this.textBox3.ReadOnly = false;
            this.textBox3.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox3, ((bool)(resources.GetObject("textBox3.ShowHelp"))));
            this.textBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox3.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBox3, resources.GetString("textBox3.ToolTipTitle"));
            // 
            // rdbAktCU
            // 
            resources.ApplyResources(this.rdbAktCU, "rdbAktCU");
            this.rdbAktCU.Checked = true;
            this.rdbAktCU.Name = "rdbAktCU";
            this.helpProvider.SetShowHelp(this.rdbAktCU, ((bool)(resources.GetObject("rdbAktCU.ShowHelp"))));
            this.rdbAktCU.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rdbAktCU, resources.GetString("rdbAktCU.ToolTipTitle"));
            this.rdbAktCU.UseVisualStyleBackColor = true;
            this.rdbAktCU.CheckedChanged += new System.EventHandler(this.rdbAktCU_CheckedChanged);
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox2.EmptyORFull = true;
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox2.MaxLength = 32767;
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '\0';
            this.textBox2.PovinnePole = false;
            this.textBox2.ReadOnly = false;
            this.textBox2.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox2, ((bool)(resources.GetObject("textBox2.ShowHelp"))));
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox2.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBox2, resources.GetString("textBox2.ToolTipTitle"));
            // 
            // rdbDalsiCU
            // 
            resources.ApplyResources(this.rdbDalsiCU, "rdbDalsiCU");
            this.rdbDalsiCU.Name = "rdbDalsiCU";
            this.helpProvider.SetShowHelp(this.rdbDalsiCU, ((bool)(resources.GetObject("rdbDalsiCU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rdbDalsiCU, resources.GetString("rdbDalsiCU.ToolTipTitle"));
            this.rdbDalsiCU.UseVisualStyleBackColor = true;
            this.rdbDalsiCU.CheckedChanged += new System.EventHandler(this.rdbAktCU_CheckedChanged);
            // 
            // cmbCU
            // 
            this.cmbCU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbCU, "cmbCU");
            this.cmbCU.Name = "cmbCU";
            this.helpProvider.SetShowHelp(this.cmbCU, ((bool)(resources.GetObject("cmbCU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cmbCU, resources.GetString("cmbCU.ToolTipTitle"));
            // 
            // txtCU_Nazev
            // 
            this.txtCU_Nazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtCU_Nazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtCU_Nazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtCU_Nazev.EmptyORFull = true;
            resources.ApplyResources(this.txtCU_Nazev, "txtCU_Nazev");
            this.txtCU_Nazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCU_Nazev.MaxLength = 60;
            this.txtCU_Nazev.Multiline = false;
            this.txtCU_Nazev.Name = "txtCU_Nazev";
            this.txtCU_Nazev.PasswordChar = '\0';
            this.txtCU_Nazev.PovinnePole = false;
            this.txtCU_Nazev.ReadOnly = false;
            this.txtCU_Nazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtCU_Nazev, ((bool)(resources.GetObject("txtCU_Nazev.ShowHelp"))));
            this.txtCU_Nazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtCU_Nazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtCU_Nazev, resources.GetString("txtCU_Nazev.ToolTipTitle"));
            // 
            // txtCU_znacka
            // 
            this.txtCU_znacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtCU_znacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtCU_znacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtCU_znacka.EmptyORFull = true;
            resources.ApplyResources(this.txtCU_znacka, "txtCU_znacka");
            this.txtCU_znacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCU_znacka.MaxLength = 10;
            this.txtCU_znacka.Multiline = false;
            this.txtCU_znacka.Name = "txtCU_znacka";
            this.txtCU_znacka.PasswordChar = '\0';
            this.txtCU_znacka.PovinnePole = false;
            this.txtCU_znacka.ReadOnly = false;
            this.txtCU_znacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtCU_znacka, ((bool)(resources.GetObject("txtCU_znacka.ShowHelp"))));
            this.txtCU_znacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtCU_znacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtCU_znacka, resources.GetString("txtCU_znacka.ToolTipTitle"));
            // 
            // rdbCU_vyber
            // 
            resources.ApplyResources(this.rdbCU_vyber, "rdbCU_vyber");
            this.rdbCU_vyber.Name = "rdbCU_vyber";
            this.helpProvider.SetShowHelp(this.rdbCU_vyber, ((bool)(resources.GetObject("rdbCU_vyber.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rdbCU_vyber, resources.GetString("rdbCU_vyber.ToolTipTitle"));
            this.rdbCU_vyber.UseVisualStyleBackColor = true;
            this.rdbCU_vyber.CheckedChanged += new System.EventHandler(this.rdbCU_Nova_CheckedChanged);
            // 
            // rdbCU_Nova
            // 
            resources.ApplyResources(this.rdbCU_Nova, "rdbCU_Nova");
            this.rdbCU_Nova.Checked = true;
            this.rdbCU_Nova.Name = "rdbCU_Nova";
            this.helpProvider.SetShowHelp(this.rdbCU_Nova, ((bool)(resources.GetObject("rdbCU_Nova.ShowHelp"))));
            this.rdbCU_Nova.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rdbCU_Nova, resources.GetString("rdbCU_Nova.ToolTipTitle"));
            this.rdbCU_Nova.UseVisualStyleBackColor = true;
            this.rdbCU_Nova.CheckedChanged += new System.EventHandler(this.rdbCU_Nova_CheckedChanged);
            // 
            // wpPuvodniCU
            // 
            resources.ApplyResources(this.wpPuvodniCU, "wpPuvodniCU");
            this.wpPuvodniCU.Controls.Add(this.pnlCU_puvodni);
            this.wpPuvodniCU.FullPage = false;
            this.wpPuvodniCU.Name = "wpPuvodniCU";
            this.wpPuvodniCU.Selected = false;
            this.helpProvider.SetShowHelp(this.wpPuvodniCU, ((bool)(resources.GetObject("wpPuvodniCU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wpPuvodniCU, resources.GetString("wpPuvodniCU.ToolTipTitle"));
            // 
            // pnlCU_puvodni
            // 
            this.pnlCU_puvodni.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.pnlCU_puvodni, "pnlCU_puvodni");
            this.pnlCU_puvodni.Name = "pnlCU_puvodni";
            this.helpProvider.SetShowHelp(this.pnlCU_puvodni, ((bool)(resources.GetObject("pnlCU_puvodni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.pnlCU_puvodni, resources.GetString("pnlCU_puvodni.ToolTipTitle"));
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmbCU_puvodni);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.txtCU_nazev_puvodni);
            this.groupBox4.Controls.Add(this.txtCU_znacka_puvodni);
            this.groupBox4.Controls.Add(this.rdbCU_vyber_puvodni);
            this.groupBox4.Controls.Add(this.rdbCU_nova_puvodni);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.helpProvider.SetShowHelp(this.groupBox4, ((bool)(resources.GetObject("groupBox4.ShowHelp"))));
            this.groupBox4.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox4, resources.GetString("groupBox4.ToolTipTitle"));
            // 
            // cmbCU_puvodni
            // 
            this.cmbCU_puvodni.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCU_puvodni.FormattingEnabled = true;
            resources.ApplyResources(this.cmbCU_puvodni, "cmbCU_puvodni");
            this.cmbCU_puvodni.Name = "cmbCU_puvodni";
            this.helpProvider.SetShowHelp(this.cmbCU_puvodni, ((bool)(resources.GetObject("cmbCU_puvodni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cmbCU_puvodni, resources.GetString("cmbCU_puvodni.ToolTipTitle"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // txtCU_nazev_puvodni
            // 
            this.txtCU_nazev_puvodni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtCU_nazev_puvodni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtCU_nazev_puvodni.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtCU_nazev_puvodni.EmptyORFull = true;
            resources.ApplyResources(this.txtCU_nazev_puvodni, "txtCU_nazev_puvodni");
            this.txtCU_nazev_puvodni.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCU_nazev_puvodni.MaxLength = 60;
            this.txtCU_nazev_puvodni.Multiline = false;
            this.txtCU_nazev_puvodni.Name = "txtCU_nazev_puvodni";
            this.txtCU_nazev_puvodni.PasswordChar = '\0';
            this.txtCU_nazev_puvodni.PovinnePole = false;
            this.txtCU_nazev_puvodni.ReadOnly = false;
            this.txtCU_nazev_puvodni.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtCU_nazev_puvodni, ((bool)(resources.GetObject("txtCU_nazev_puvodni.ShowHelp"))));
            this.txtCU_nazev_puvodni.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtCU_nazev_puvodni.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtCU_nazev_puvodni, resources.GetString("txtCU_nazev_puvodni.ToolTipTitle"));
            // 
            // txtCU_znacka_puvodni
            // 
            this.txtCU_znacka_puvodni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtCU_znacka_puvodni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtCU_znacka_puvodni.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtCU_znacka_puvodni.EmptyORFull = true;
            resources.ApplyResources(this.txtCU_znacka_puvodni, "txtCU_znacka_puvodni");
            this.txtCU_znacka_puvodni.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCU_znacka_puvodni.MaxLength = 10;
            this.txtCU_znacka_puvodni.Multiline = false;
            this.txtCU_znacka_puvodni.Name = "txtCU_znacka_puvodni";
            this.txtCU_znacka_puvodni.PasswordChar = '\0';
            this.txtCU_znacka_puvodni.PovinnePole = false;
            this.txtCU_znacka_puvodni.ReadOnly = false;
            this.txtCU_znacka_puvodni.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtCU_znacka_puvodni, ((bool)(resources.GetObject("txtCU_znacka_puvodni.ShowHelp"))));
            this.txtCU_znacka_puvodni.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtCU_znacka_puvodni.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtCU_znacka_puvodni, resources.GetString("txtCU_znacka_puvodni.ToolTipTitle"));
            // 
            // rdbCU_vyber_puvodni
            // 
            resources.ApplyResources(this.rdbCU_vyber_puvodni, "rdbCU_vyber_puvodni");
            this.rdbCU_vyber_puvodni.Name = "rdbCU_vyber_puvodni";
            this.helpProvider.SetShowHelp(this.rdbCU_vyber_puvodni, ((bool)(resources.GetObject("rdbCU_vyber_puvodni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rdbCU_vyber_puvodni, resources.GetString("rdbCU_vyber_puvodni.ToolTipTitle"));
            this.rdbCU_vyber_puvodni.UseVisualStyleBackColor = true;
            this.rdbCU_vyber_puvodni.CheckedChanged += new System.EventHandler(this.rdbCU_nova_puvodni_CheckedChanged);
            // 
            // rdbCU_nova_puvodni
            // 
            resources.ApplyResources(this.rdbCU_nova_puvodni, "rdbCU_nova_puvodni");
            this.rdbCU_nova_puvodni.Checked = true;
            this.rdbCU_nova_puvodni.Name = "rdbCU_nova_puvodni";
            this.helpProvider.SetShowHelp(this.rdbCU_nova_puvodni, ((bool)(resources.GetObject("rdbCU_nova_puvodni.ShowHelp"))));
            this.rdbCU_nova_puvodni.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rdbCU_nova_puvodni, resources.GetString("rdbCU_nova_puvodni.ToolTipTitle"));
            this.rdbCU_nova_puvodni.UseVisualStyleBackColor = true;
            this.rdbCU_nova_puvodni.CheckedChanged += new System.EventHandler(this.rdbCU_nova_puvodni_CheckedChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xml";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            this.openFileDialog1.FilterIndex = 2;
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 200;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // fXMLImport
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "fXMLImport";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.fXMLImport_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wpVolbaDZ.ResumeLayout(false);
            this.asPanelPolDZ.ResumeLayout(false);
            this.asPanelPolDZ.PerformLayout();
            this.asPanelDatZakl.ResumeLayout(false);
            this.asPanelDatZakl.PerformLayout();
            this.gbVyberDZ.ResumeLayout(false);
            this.wpCU.ResumeLayout(false);
            this.pnlCenUrovne.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.wpPuvodniCU.ResumeLayout(false);
            this.pnlCU_puvodni.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Close raises fXMLImport_Closing, which can still cancel it while an import thread runs.
		/// </summary>
		private void wizardControl1_CancelClick(object sender, System.EventArgs e) {
			Close();
		}

		void threadImport(){

		}

		/// <summary>
		/// Returns false only when the archive cannot be unpacked with the licence password. Header
		/// parse errors are reported through ZpracujChybu but still return true, so the caller
		/// accepts the file. It enables all three modes before scanning, and a typ_dz element may
		/// switch two of them off again.
		/// </summary>
		private bool NactiDetail(string jmenoSouboru){
			using (FileStream fs=new FileStream(jmenoSouboru,FileMode.Open,FileAccess.Read)) {
			
				// Any file whose name does not end in "xml", in any letter case, is treated as a
				// password-protected archive. A name shorter than three characters throws here.
				if(jmenoSouboru.Substring(jmenoSouboru.Length-3,3).ToLower()!="xml"){//budem predpokladat ze vsechny ostatni jsou zazipovany
					//ZAZIPOVANY
					MemoryStream outStream=new MemoryStream();
					// On false the caller keeps the previous path and the mode panel unchanged.
					if(!odzipuj1MBdatPOZOR(fs,outStream)){fs.Close();return false;}
					// The reader must start at the beginning of the unpacked bytes, not at the end
					// where the copy left the position.
					outStream.Seek(0,SeekOrigin.Begin);

					xRead =new XmlTextReader(outStream);
					// The reader holds the MemoryStream, so closing the file does not affect it.
					fs.Close();
				}else{
					//NEZAZIPOVANY			
					// The reader sits on this FileStream, so the stream stays open until the using
					// block ends.
					xRead=new XmlTextReader(fs);
				}

				// Whitespace nodes are skipped; otherwise each one would count toward
				// procitaneTagy and end the header scan early.
				xRead.WhitespaceHandling=System.Xml.WhitespaceHandling.None;
				// No external resources such as DTDs are fetched while the header is read.
				xRead.XmlResolver=null;
				rdbNova.Enabled=true;
				rdbAktualizuj.Enabled=true;
				rdbCU.Enabled=true;

				try{
					bool bylZnackaNazev=false;
					int procitaneTagy=0;
					// The loop stops once the name and label have been seen and at least 10
					// further reads have passed without them. A typ_dz element sets the counter to
					// 11, so if it comes after the name the header scan ends on the next read.
					while(xRead.Read() && (!(bylZnackaNazev && procitaneTagy>=10))){

						// Names are compared in lower case, so <ZNACKA> and <znacka> match alike.
						// ReadString leaves the reader on the end tag, and the next Read moves
						// past it.
						switch(xRead.Name.ToLower()){
						   case "znacka":
										// Only the first znacka and nazev pair is used; later ones
										// are skipped once the name has been seen.
										if(bylZnackaNazev)continue;

											string znacka=xRead.ReadString().Trim();
											// The field is cut to 20 characters to match
											// txtZnacka.MaxLength. The untruncated value is kept
											// in znackaPuv and later goes to the znacka_puv
											// column.
											txtZnacka.Text=(znacka.Length>20?znacka.Substring(0,20):znacka);
								
	 									 znackaPuv=znacka;
										 continue;

						   case "nazev":
										if(bylZnackaNazev)continue;
											txtNazev.Text= xRead.ReadString().Trim();
										bylZnackaNazev=true;
										continue;

						    case "typ_dz":
										string typDZ= xRead.ReadString().Trim();
	                                    // Fetched here as well because typ_dz can be read before
	                                    // the three-dot handler assigns modulDZ.
	                                    if (modulDZ==null)
	                                     modulDZ=SharedObjectsDZ.ModulDatoveZakladny;
										// For database types that modulDZ reports via JeToOTSKP69
										// or JeToURS, only creating a new database is allowed.
										if (modulDZ.JeToOTSKP69(typDZ) || modulDZ.JeToURS(typDZ))
										{
											rdbNova.Checked=true;
											rdbNova.Enabled=true;
											rdbAktualizuj.Enabled=false;
											rdbCU.Enabled=false;
										}
					
										procitaneTagy=11;
										continue;
						}

						// Counting starts only after nazev has been read. Example: with nazev at
						// node 3, the loop ends after the tenth later node that is not a header
						// tag.
						if(bylZnackaNazev)procitaneTagy++;
					}
				}catch (Exception ex){
					// The header fields already filled stay as they are, and the method still
					// returns true.
					AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(ex));
				}
			}

			return true;
		}
			
		/// <summary>
		/// Unpacks only the first entry of the archive into ms2, using the licence password.
		/// Copying stops after the chunk that takes ms2 past 1,000,000 bytes. So with 2048-byte
		/// chunks at most 1,000,000 + 2048 bytes are kept, and the XML header must lie in that
		/// part.
		/// </summary>
		private bool odzipuj1MBdatPOZOR(Stream ms1, Stream ms2)
		{
			// dbej na to, aby kompresované soubory nebyly vetší než jeden milion bytu!!!!
			Stream Out;
			Stream In;
			Out=ms2;
			In=ms1;
			// The archive is read from the beginning of the input stream, whatever its current
			// position.
			In.Seek(0, SeekOrigin.Begin);
			
			using (ICSharpCode.SharpZipLib.Zip.ZipInputStream SampleAppZip = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(ms1))
			{
				int size = 2048;
				byte[] data = new byte[2048];
				// The archive password comes from the server's licence, so a file packed with
				// another password fails with the message below.
				SampleAppZip.Password = AspeClient.Tools.SdileneObjekty.AspeServer.GetPwdLic();
				// Only the first entry is positioned on and read; any further entries in the
				// archive are ignored.
				SampleAppZip.GetNextEntry();
	            try
	            {
	                while (true)
	                {
	                    // Read returns 0 at the end of the entry, which ends the loop through the
	                    // break below.
	                    size = SampleAppZip.Read(data, 0, data.Length);
	                    if (size > 0)
	                    {
	                        Out.Write(data, 0, size);
	                    }
	                    else
	                    {
	                        break;
	                    }
	                    // Checked after each write, so the last chunk may carry the output just
	                    // over the limit.
	                    if (Out.Length > 1000000) break;
	                }
	            }
	            catch (ZipException ex)
	            {
	                // Only these two exception messages count as a password failure and return
	                // false. Any other ZipException is swallowed and still returns true, with
	                // whatever was copied so far.
	                if (ex.Message == "Invalid password")
	                {
	                    MessageBox.Show(StringResource.GetString("strCenUrovNelzezLicDuvInportovat"), "Aldemex", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
	                    return false;
	                }
	                if (ex.Message == "No password set.")
	                {
	                    MessageBox.Show(StringResource.GetString("strCenUrovNelzezLicDuvInportovat"), "Aldemex", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
	                    return false;
	                }
	            }
				return true;
			}
		}


		/// <summary>
		/// Sets the Next, Back, Finish and Cancel buttons for the selected page. On page 0 only the
		/// price-level mode continues with Next, and the other two modes finish directly. Page 2
		/// always allows Finish and Back.
		/// </summary>
		private void NastaveniTlacitekWizardu(){
			switch(wizardControl1.SelectedIndex){
				case 0: if(rdbCU.Checked){
							wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
							wizardControl1.EnableNextButton = WizardControl.Status.Yes;
							wizardControl1.EnableBackButton = WizardControl.Status.No;
							wizardControl1.EnableFinishButton = WizardControl.Status.No;
						}else{
							wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
							wizardControl1.EnableNextButton = WizardControl.Status.No;
							wizardControl1.EnableBackButton = WizardControl.Status.No;
							wizardControl1.EnableFinishButton = WizardControl.Status.Yes;
						}
						return;

				// Page 1 decides between Next and Finish from the loaded price levels, so that
				// logic sits in its own method.
				case 1:	NastaveniTlacitekWizardu_CU();
						return;
				case 2:
					wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
					wizardControl1.EnableNextButton = WizardControl.Status.No;
					wizardControl1.EnableBackButton = WizardControl.Status.Yes;
					wizardControl1.EnableFinishButton = WizardControl.Status.Yes;
					return;
			}
			
		}

		/// <summary>
		/// Needs dsDataVolby from the page-0 Next step, because it reads the cu_puvodni table
		/// without a null check on the DataSet.
		/// </summary>
		private void NastaveniTlacitekWizardu_CU(){
			// A new original price level is set up on page 2 only when the chosen database has an
			// empty cu_puvodni table and the current level option is checked. zaloz_puvodni
			// records that choice for VytvorDS_Voleb.
			if (dsDataVolby.Tables["cu_puvodni"]!=null && dsDataVolby.Tables["cu_puvodni"].Rows.Count==0 && rdbAktCU.Checked){
				// Next leads to page 2, where the original level is either created or chosen.
				wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
				wizardControl1.EnableNextButton = WizardControl.Status.Yes;
				wizardControl1.EnableBackButton = WizardControl.Status.Yes;
				wizardControl1.EnableFinishButton = WizardControl.Status.No;
				zaloz_puvodni=true;
			}
			else
			{
				wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
				wizardControl1.EnableNextButton = WizardControl.Status.No;
				wizardControl1.EnableBackButton = WizardControl.Status.Yes;
				wizardControl1.EnableFinishButton = WizardControl.Status.Yes;
				zaloz_puvodni=false;
			}
		}

		/// <summary>
		/// Builds the options passed to DzImportExport.Import. Table "dz" always has one row, with
		/// co = 0 for new, 1 for update and 2 for price levels. Table "cu" exists only in the
		/// price-level mode. Table "cu_puv" exists only when zaloz_puvodni is set.
		/// </summary>
		private DataSet VytvorDS_Voleb(){
			DataSet dataSet=new DataSet();
			DataRow drNew;
			
			System.Data.DataTable dzTable=dataSet.Tables.Add("dz");
			dzTable.Columns.Add("co", typeof(int));
			dzTable.Columns.Add("kod", typeof(int));
			dzTable.Columns.Add("znacka", typeof(string));
			dzTable.Columns.Add("nazev", typeof(string));
			DataColumn dataColumn=dzTable.Columns.Add("pol_nove", typeof(bool));
			dataColumn.DefaultValue=false;
			dataColumn=dzTable.Columns.Add("pol_opravit", typeof(bool));
			dzTable.Columns.Add("znacka_puv", typeof(string));//znackaPuv
			// This default applies to pol_opravit, because dataColumn still refers to that column
			// here.
			dataColumn.DefaultValue=false;

			drNew=dzTable.NewRow();
			
			// Example: update mode with only chbNovePol checked gives co = 1, kod from cmbDZ,
			// pol_nove = true and pol_opravit = false; znacka and nazev stay DBNull.
			int volba=0; //0 nova, 1 akt, 2 CU

			if (rdbNova.Checked){
				volba=0;
				drNew["znacka"]=txtZnacka.Text.Trim();
				drNew["nazev"]=txtNazev.Text.Trim();
				// Only the new-database row carries the untruncated label read from the file
				// header.
				drNew["znacka_puv"]=znackaPuv;
			}else{
				if (rdbAktualizuj.Checked){
					volba=1;
					drNew["pol_nove"]=chbNovePol.Checked;
					drNew["pol_opravit"]=chbOpravaPol.Checked;
				}
				// The three mode buttons share one panel, so at most one of these branches sets
				// volba.
				if (rdbCU.Checked){
					volba=2;					
				}
				// For update and price-level modes the existing database is identified by its
				// code; the label and name fields are not used.
				drNew["kod"]=cmbDZ.VybranaHodnota;
			}			

			drNew["co"]=volba;

			dzTable.Rows.Add(drNew);

			if(rdbCU.Checked){
				System.Data.DataTable cuTable=dataSet.Tables.Add("cu");
				cuTable.Columns.Add("cu_co", typeof(int));
				cuTable.Columns.Add("akt_cu", typeof(bool));
				cuTable.Columns.Add("cu_kod", typeof(int));
				cuTable.Columns.Add("cu_znacka", typeof(string));
				cuTable.Columns.Add("cu_nazev", typeof(string));
				cuTable.Columns.Add("cu_kod_puv", typeof(int));

				drNew=cuTable.NewRow();
				// True when the new or chosen level is the current one; false when the "another
				// level" option is checked.
				drNew["akt_cu"]=rdbAktCU.Checked;
				// volba is reused here with its own meaning: 0 creates a level from the text
				// boxes, 1 uses the level chosen in cmbCU.
				if (rdbCU_Nova.Checked){
					volba=0;
					drNew["cu_znacka"]=txtCU_znacka.Text.Trim();
					drNew["cu_nazev"]=txtCU_Nazev.Text.Trim();
				}else{
					volba=1;
					drNew["cu_kod"]=cmbCU.VybranaHodnota;
				}	
				
				//kod puvodiniho CU - na ktereM bude zalozen import new CU
				if (!zaloz_puvodni && rdbAktCU.Checked)
					drNew["cu_kod_puv"]=dsDataVolby.Tables["cu_puvodni"].Rows[0][0];

				// Example: when an original level exists, zaloz_puvodni is false and rdbAktCU is
				// checked, so cu_kod_puv gets the first column of the first cu_puvodni row.
				drNew["cu_co"]=volba;

				cuTable.Rows.Add(drNew);

			}

			// Same layout as "cu" but without akt_cu and cu_kod_puv. It describes the original
			// level to create or reuse.
			if (zaloz_puvodni){
				System.Data.DataTable cuTable=dataSet.Tables.Add("cu_puv");
				cuTable.Columns.Add("cu_co", typeof(int));
				cuTable.Columns.Add("cu_kod", typeof(int));
				cuTable.Columns.Add("cu_znacka", typeof(string));
				cuTable.Columns.Add("cu_nazev", typeof(string));

				drNew=cuTable.NewRow();
				if (rdbCU_nova_puvodni.Checked){
					volba=0;
					drNew["cu_znacka"]=txtCU_znacka_puvodni.Text.Trim();
					drNew["cu_nazev"]=txtCU_nazev_puvodni.Text.Trim();
				}else{
					volba=1;
					drNew["cu_kod"]=cmbCU_puvodni.VybranaHodnota;
				}
				drNew["cu_co"]=volba;
				cuTable.Rows.Add(drNew);
			}


			return dataSet;

		}


		/// <summary>
		/// Checks in a fixed order and returns false at the first failure, after showing its
		/// message. The file path is checked to exist only in new-database mode, and update mode
		/// needs at least one of the two item options.
		/// </summary>
		private bool Validated(){
			if (rdbNova.Checked && !System.IO.File.Exists(uctbMJ.likeTextBox.Text)){
				MessageBox.Show(StringResource.GetString("strFile")+uctbMJ.likeTextBox.Text+ StringResource.GetString("strDoesntExist"),StringResource.GetString("strDataBases"));
				return false;
			}
			
			if (rdbAktualizuj.Checked && !chbNovePol.Checked && !chbOpravaPol.Checked 
				){
				MessageBox.Show(StringResource.GetString("strNoParamAkt"), StringResource.GetString("strWarning"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}


			// The price-level label is only checked on the page currently shown, either index 1 or
			// index 2.
			if (rdbCU.Checked
				&& ((wizardControl1.SelectedIndex==2 && rdbCU_nova_puvodni.Checked && txtCU_znacka_puvodni.Text.Trim().Equals(""))
					|| (wizardControl1.SelectedIndex==1 &&  rdbCU_Nova.Checked && txtCU_znacka.Text.Trim().Equals(""))
					)
				){ 
				 MessageBox.Show(StringResource.GetString("strErrZnackaCU"), StringResource.GetString("strWarning"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
				return false;	
			}
	
			return true;
		}


		/// <summary>
		/// Switches the wizard from import to only setting the current price level of the database
		/// reported by modulDZ.KodImportDZ. Page 1 is selected briefly before page 2, and isImport
		/// = false sends the next Finish to the save branch.
		/// </summary>
		private void NastavAktualniCU(){
			
			
			// Page 1 is shown before page 2, as in the normal Next path.
			wizardControl1.SelectedIndex=1;

			kodDZ=-1;
            if (modulDZ!=null)
			  kodDZ=(int) modulDZ.KodImportDZ;
			
			// With -1 no options are fetched, so the "cu" table must already be in dsDataVolby.
			if (kodDZ!=-1)
				dsDataVolby=modulDZ.VratVolbyImportu(kodDZ);

			// If kodDZ stays -1, dsDataVolby keeps its earlier value and must already hold a "cu"
			// table.
			DataView dvw=new DataView(dsDataVolby.Tables["cu"]);

			if (dvw.Count > 0){			
			  rdbCU_vyber_puvodni.Enabled=cmbCU_puvodni.Enabled=true;
			  cmbCU_puvodni.FillCombo(dvw.ToTable());
			}else			
			  rdbCU_vyber_puvodni.Enabled=cmbCU_puvodni.Enabled=false;
			
			
			// Brings the enabled state of the text boxes and the combo in line with the radio
			// buttons after the combo was refilled.
			rdbCU_nova_puvodni_CheckedChanged(null,null);

			wizardControl1.SelectedIndex=2;
			wizardControl1.WizardPages[2].SubTitle=StringResource.GetString("strAktuaniCU");
			// The Finish button is relabelled as save, and Next and Back are switched off, so page
			// 2 is the only page left.
			wizardControl1.FinishButton.Text=StringResource.GetString("strSave");
			wizardControl1.FinishButton.Enabled=true;
			wizardControl1.CancelButton.Enabled=true;
			wizardControl1.NextButton.Enabled=false;
			wizardControl1.BackButton.Enabled=false;
			groupBox4.Text=StringResource.GetString("strSetCU");

			isImport=false;
		}

		[Modify("XY","5.11.2004", TypUpravy.Pridani, Popis="")]
		private void wizardControl1_FinishClick(object sender, System.EventArgs e) {
			// In import mode, Finish validates the choices and starts the import. Otherwise it
			// saves the current price level through modulDZ, but only when modulDZ is set and
			// kodDZ is not -1.
			if (isImport){
				if(Validated()){
					if (rdbCU.Checked) {
						// Returns to the first page, where the progress bar and info label are.
						wizardControl1.SelectedIndex=0;
						wizardControl1.NextButton.Enabled=wizardControl1.BackButton.Enabled=false;
					}
						
					import=new DzImportExport(1,dsJaz,this);
					labInfo.Visible=true;
					progressBar1.Visible=true;
					labInfo.Text = StringResource.GetString("strImportInitialization");
					labInfo.Refresh();
					// The path, the file button and Finish are locked, so the import cannot be
					// restarted or its source changed while it runs.
					wizardControl1.FinishButton.Enabled=false;
					label1.Enabled=false;
					uctbMJ.likeTextBox.Enabled=false;					
					uctbMJ.buttonVyber.Enabled=false;
					import.Import(uctbMJ.likeTextBox.Text,VytvorDS_Voleb(),timer1);
				}
			}else
				
				if (modulDZ != null && kodDZ != -1){
					// A new level sends the label and name with cu_kod null. A chosen level sends
					// cu_kod with the label and name null.
					string znacka=null;
					string nazev=null;
					object cu_kod=null;


					if (rdbCU_nova_puvodni.Checked){
						znacka=txtCU_znacka_puvodni.Text.Trim();
						nazev=txtCU_nazev_puvodni.Text.Trim();
					}else{
						cu_kod=cmbCU_puvodni.VybranaHodnota;
					}


					// The success message and Close follow without checking any result from this
					// call.
					modulDZ.NastavAktualniCU(kodDZ,znacka,nazev,cu_kod);

					MessageBox.Show(StringResource.GetString("strDataImportWasSuccessful"), StringResource.GetString("strDataBases"));
					Close();

				}
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e) {
			// An empty path disables Finish and the check button.
			if(uctbMJ.likeTextBox.Text=="") {
				// Finish is switched off until a path is chosen again.
				wizardControl1.FinishButton.Enabled=false;
				button2.Enabled=false;
			} else{
				wizardControl1.FinishButton.Enabled=true;
				button2.Enabled=true;
			}
		}

		/// <summary>
		/// Polls the import thread every 200 ms. When it ends while the form is shown, the
		/// replacement phase starts on timer2; if SpustNahrazovani returns false the form is
		/// hidden.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e) {
			// While the thread runs, the label and progress bar follow the import's own status
			// text and percentage.
			if (import.BeziThread()){
				labInfo.Text = import.DejInfo();
				progressBar1.Value =import.Procento; 
			}else{

				if (Visible){
					timer1.Enabled=false;
					if (!import.SpustNahrazovani(timer2)){
						Hide();
					}

				}else{
					// When the form is hidden, polling just stops and no replacement phase is
					// started.
					timer1.Enabled=false;
				}
			}
		}

		private void fXMLImport_Closing(object sender, CancelEventArgs e) {
			// Closing while the import thread runs asks for confirmation. Answering No cancels the
			// close; answering Yes aborts the thread.
			if (import!=null && import.BeziThread()){					
				if (MessageBox.Show(StringResource.GetString("strInterruptDataImport"),StringResource.GetString("strDataBases"),System.Windows.Forms.MessageBoxButtons.YesNo)== System.Windows.Forms.DialogResult.Yes) {
					import.AbortThread();
				}else{
					e.Cancel=true;
				}
			}
		}

		/// <summary>
		/// Polls the replacement phase every 200 ms. For example, a Procento of 130 shows as 30 on
		/// the bar. When the phase ends, the log is processed under "importDZ". Then either the
		/// error text is shown or the database is recalculated and success reported, and the form
		/// is hidden in both cases.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e) {
			if (import.BeziThread()){
				labInfo.Text = import.DejInfo();
				// The value is kept below 100 with modulo, so a Procento of 100 or more wraps
				// around instead of going past the bar's range.
				progressBar1.Value =import.Procento%100; 
			}else{
				import.ZpracujLog("importDZ"); 
				// Any error text ends the import with a message, and the recalculation step is
				// skipped.
				if (import.TextChyby()!=""){
					// The timer is stopped before the modal message box, because timer ticks keep
					// arriving while the box is open and would otherwise run this branch again.
					timer2.Stop();
					MessageBox.Show(StringResource.GetString("dzImportChyba")+"\n"+import.TextChyby(),StringResource.GetString("strDataBases"));
					Hide();
					return;
				}

                labInfo.Text = StringResource.GetString("strImportFinished");
                labInfo.Refresh();
                // Disabled before the recalculation and message boxes for the same reason, so the
                // finish work runs once.
                timer2.Enabled = false;
                import.NastavImportBezi(false);
                
                if (Visible)
                {
                    // A null code means no database to recalculate, but success is still reported.
                    object kodDZ = import.KodImportDZ();

                    // The cast below needs the returned object to be a boxed int.
                    if (kodDZ != null)
                    {	

                        // Recalculation errors are shown but do not stop the success message.
                        Prepocet prepocitej = new Prepocet(TYP_UZLU.TU_DatZakl, (int)kodDZ, this);
                        prepocitej._DZ = (int)kodDZ;
                        try
                        {
                            prepocitej.Prepocti(false);
                        }
                        catch (Exception ex)
                        {
                            AspeClient.SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(ex, StringResource.GetString("strCalculationError"));
                        }
                    }
                    MessageBox.Show(StringResource.GetString("strDataImportWasSuccessful"), StringResource.GetString("strDataBases"));
                    Hide();
                }else
                {
                    if (import.TextChyby() != "")
                    {
                        AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(null, new System.Threading.ThreadExceptionEventArgs(new Exception(import.TextChyby())));
                    }
                }
			}
		}

		[Modify("XY","27.10.2004", TypUpravy.Zadny)]
		public DialogResult ZobrazMsg(string text,MessageBoxButtons btns)		{
			return MessageBox.Show(text,"Import",btns);
		}
		[Modify("XY","15.3.2005", TypUpravy.Zadny)]
		private void button2_Click(object sender, EventArgs e) {
			if (System.IO.File.Exists(uctbMJ.likeTextBox.Text)){
				XmlTextReader xRead;
				xRead =new XmlTextReader(new StreamReader(uctbMJ.likeTextBox.Text));
				xRead.XmlResolver=null;
				
				XmlValidatingReader vRead=new XmlValidatingReader(xRead);
				
				// Without this schema file the chosen file is still checked to be well-formed XML.
				XmlSchemaCollection col=new XmlSchemaCollection();
				if (System.IO.File.Exists("C:\\\\dz.xsd"))
					col.Add("http://tempuri.org/Datovky.xsd","C:\\\\dz.xsd");
				vRead.Schemas.Add(col);
				while (vRead.Read()){
				}

			}else
				MessageBox.Show(StringResource.GetString("strFile")+ uctbMJ.likeTextBox.Text +StringResource.GetString("strDoesntExist"));
		}

		/// <summary>
		/// Shared by all three mode buttons. A switch fires it once for the button being cleared
		/// and once for the button being checked, and both runs end in the same state.
		/// </summary>
		private void rdbNova_CheckedChanged(object sender, System.EventArgs e) {
			txtZnacka.Enabled=txtNazev.Enabled=rdbNova.Checked;
			gbVyberDZ.Enabled=rdbAktualizuj.Checked || rdbCU.Checked;
			asPanelPolDZ.Visible=rdbAktualizuj.Checked;
			// The database combo is preselected from kodDZ, which is 0 unless the second
			// constructor or NastavAktualniCU has set it.
			if (rdbAktualizuj.Checked || rdbCU.Checked)
				cmbDZ.ZvolPodlePoleVTab("hodnota",kodDZ);

			NastaveniTlacitekWizardu();

		}

		/// <summary>
		/// Shared by both page-1 level buttons. The text boxes follow the new-level choice and the
		/// combo follows the existing-level choice.
		/// </summary>
		private void rdbCU_Nova_CheckedChanged(object sender, EventArgs e) {
			txtCU_znacka.Enabled=txtCU_Nazev.Enabled=rdbCU_Nova.Checked;
			cmbCU.Enabled=rdbCU_vyber.Checked;
		}

		/// <summary>
		/// Same as on page 1, for the original-level controls on page 2.
		/// </summary>
		private void rdbCU_nova_puvodni_CheckedChanged(object sender, EventArgs e) {
			txtCU_znacka_puvodni.Enabled=txtCU_nazev_puvodni.Enabled=rdbCU_nova_puvodni.Checked;
			cmbCU_puvodni.Enabled=rdbCU_vyber_puvodni.Checked;
		}

		/// <summary>
		/// Every page change recomputes the buttons, so the page shown always decides which buttons
		/// are active.
		/// </summary>
		private void wizardControl1_SelectionChanged(object sender, EventArgs e) {
			NastaveniTlacitekWizardu();
		}

		/// <summary>
		/// Fills the next page before it is shown. Page 0 loads the price levels of the chosen
		/// database, and page 1 builds the list of possible original levels.
		/// </summary>
		private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e) {
			int krok=wizardControl1.SelectedIndex;
			switch(krok){
				case 0:
					// Reads the price levels of the chosen database for page 1. modulDZ is set
					// once a file has been loaded.
					dsDataVolby=modulDZ.VratVolbyImportu(cmbDZ.VybranaHodnota);
					DataView dvw=new DataView(dsDataVolby.Tables["cu"]);

					if (dvw.Count > 0){			
						rdbCU_vyber.Enabled=cmbCU.Enabled=true;
						cmbCU.FillCombo(dvw.ToTable());
					}else			
						rdbCU_vyber.Enabled=cmbCU.Enabled=false;

					rdbCU_Nova_CheckedChanged(null,null);
					break;
				case 1:
					//osetreni na novy CU a nezadany znacku
					if (rdbCU_Nova.Checked && txtCU_znacka.Text.Trim().Equals("")){ 
						MessageBox.Show(StringResource.GetString("strErrZnackaCU"), StringResource.GetString("strWarning"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
						// Cancelling keeps the wizard on page 1, but the original price-level list
						// below is still refilled.
						e.Cancel=true;
					}

					// Example: with level 5 chosen in cmbCU, the filter "hodnota <> 5" leaves
					// every other level as a possible original level.
					DataView dvw1=new DataView(dsDataVolby.Tables["cu"]);
					if(rdbCU_vyber.Checked)
						dvw1.RowFilter=String.Format("hodnota <> {0}",cmbCU.VybranaHodnota);//Od Puvodniho cu se vybere vsechny krome tohoto jednoho (prave vybraneho)

					if (dvw1.Count > 0){			
						rdbCU_vyber_puvodni.Enabled=cmbCU_puvodni.Enabled=true;
						cmbCU_puvodni.FillCombo(dvw1.ToTable());
					}else			
						rdbCU_vyber_puvodni.Enabled=cmbCU_puvodni.Enabled=false;


					rdbCU_nova_puvodni_CheckedChanged(null,null);

					break;				
			}
		}

		/// <summary>
		/// Shared by rdbAktCU and rdbDalsiCU. It relabels the new-level option and recomputes the
		/// page-1 buttons, which may also change zaloz_puvodni.
		/// </summary>
		private void rdbAktCU_CheckedChanged(object sender, EventArgs e) {
			if (rdbAktCU.Checked)
				rdbCU_Nova.Text=StringResource.GetString("strOznaceniAktCU");
			else
				rdbCU_Nova.Text=StringResource.GetString("strOznaceniDalsiCU");					

			NastaveniTlacitekWizardu_CU();


		}

		private void uctbMJ_OnThreeDotButtonClick(object sender) {
			// The file name is accepted only when NactiDetail succeeds, that is, when the archive
			// could be unpacked. Loading a file always preselects a new database.
			if (openFileDialog1.ShowDialog() == DialogResult.OK && NactiDetail(openFileDialog1.FileName)){
				uctbMJ.likeTextBox.Text=openFileDialog1.FileName;
				asPanelDatZakl.Enabled=true;
				// Checking rdbNova runs rdbNova_CheckedChanged, which enables the label and name
				// fields and sets the page-0 buttons.
				rdbNova.Checked=true;

				// The new options replace any loaded before, and the database combo is refilled
				// from their "dz" table.
				modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
				dsDataVolby=modulDZ.VratVolbyImportuBezStavData(null);
				cmbDZ.FillCombo(dsDataVolby.Tables["dz"]);
			}

		}

	}
}
