/*
 * Exports the checked objects of a budget variant to a file through a one-page wizard. Init must
 * run first: it stores the variant, builds a checkable tree from a query of its objects, and reads
 * variant properties that decide which option panels are visible. Load then restores the saved
 * radio choices from the configuration and, in SELDARO mode, fills in the target path. The
 * three-dot button chooses the target with a save dialog or a folder browser, and a non-empty path
 * enables Finish. Finish checks for duplicates, builds a DataSet with one row per tree node plus
 * one settings row, asks the variant for the packed export bytes, and writes them in the format
 * picked by the save dialog's filter index.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Crownwood.Magic.Controls;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.modulCiselniky;
using ICSharpCode.SharpZipLib.Zip;
using AspeClient.SdileneCtrls.ImportExport;
using System.IO;
using System.ComponentModel;
using AspeClient.SdileneCtrls.TextBoxs;


namespace AspeClient.modulAspe.HromadneAkce
{
	public class frmExp_v8 : AspeBaseForm
	{
		private Crownwood.Magic.Controls.WizardControl wizardControl1;
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
		private Label label1;
		private Button button2;
		private TreeView treeView1;
		private SaveFileDialog saveFileDialogExportRozpoctu;
		private Button buttonNic;
		private Button buttonVse;
		private Button buttonInverze;

		#region properties
		/// <summary>
		/// Tag values (object codes) of the checked nodes. The Finish handler fills this list and
		/// then hands it to the category and group duplicate checks on the variant.
		/// </summary>
		ArrayList ArrObjVybrane = new ArrayList();
        private SdileneCtrls.Expander.AspePanel aspePanel1;
        private modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpSoubor;
        private AspePanel asPanelKategPOl;
        private AspePanel asPanelZatrideni;
        private AspeRadioButton rBBezZatrideni;
        private AspeRadioButton rBVcetneZatrideni;
        private AspeRadioButton rBBezKategorii;
        private AspeRadioButton rBSKategoriemi;
        private FolderBrowserDialog FolderBrowserSELDAROSlozka;
        private AspeCheckBox cbVazbyZPFA;
        private AspePanel aspePanelSkupiny;
        private AspeRadioButton rbBezSkupiny;
        private AspeRadioButton rbSeSkupiny;
        private AspePanel aspeCEF;
        private AspeRadioButton rbBezCEF;
        private AspeRadioButton rbSeCEF;
		private System.ComponentModel.Container components;
      /// <summary>
      /// Set only by the second constructor. It switches three things: Load prefills the path, the
      /// three-dot button opens a folder browser instead of the save dialog, and Finish uses the
      /// SELDARO form of the export call.
      /// </summary>
      private Boolean _jeSELDARO;
      #endregion

		/// <summary>
		/// Normal export mode, because _jeSELDARO keeps its default false. The TextChanged hook
		/// lets the Finish button follow the path field.
		/// </summary>
		public frmExp_v8()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ucAutoLookUpSoubor.likeTextBox.TextChanged += new EventHandler(textBox1_TextChanged);

			//c# sucks - odebrani okraju z panelu pomoci dock = Fill
			this.wizardControl1.TabControl.Dock = DockStyle.Fill;
		}

      /// <summary>
      /// Same setup as the parameterless constructor. The flag is stored before Load runs, so
      /// Load's SELDARO branch sees it.
      /// </summary>
      public frmExp_v8(bool jeSELDARO)
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
         ucAutoLookUpSoubor.likeTextBox.TextChanged += new EventHandler(textBox1_TextChanged);

         //c# sucks - odebrani okraju z panelu pomoci dock = Fill
         this.wizardControl1.TabControl.Dock = DockStyle.Fill;
         _jeSELDARO = jeSELDARO;
      }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExp_v8));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.aspeCEF = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbBezCEF = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbSeCEF = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.aspePanelSkupiny = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbBezSkupiny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbSeSkupiny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cbVazbyZPFA = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.ucAutoLookUpSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.asPanelKategPOl = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBBezKategorii = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBSKategoriemi = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelZatrideni = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBBezZatrideni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBVcetneZatrideni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.buttonInverze = new System.Windows.Forms.Button();
            this.buttonVse = new System.Windows.Forms.Button();
            this.buttonNic = new System.Windows.Forms.Button();
            this.saveFileDialogExportRozpoctu = new System.Windows.Forms.SaveFileDialog();
            this.FolderBrowserSELDAROSlozka = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.aspeCEF.SuspendLayout();
            this.aspePanelSkupiny.SuspendLayout();
            this.asPanelKategPOl.SuspendLayout();
            this.asPanelZatrideni.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.modulAspe.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1});
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.aspeCEF);
            this.wizardPage1.Controls.Add(this.aspePanelSkupiny);
            this.wizardPage1.Controls.Add(this.cbVazbyZPFA);
            this.wizardPage1.Controls.Add(this.ucAutoLookUpSoubor);
            this.wizardPage1.Controls.Add(this.asPanelKategPOl);
            this.wizardPage1.Controls.Add(this.asPanelZatrideni);
            this.wizardPage1.Controls.Add(this.button2);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.Controls.Add(this.aspePanel1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // aspeCEF
            // 
            resources.ApplyResources(this.aspeCEF, "aspeCEF");
            this.aspeCEF.BackColor = System.Drawing.Color.White;
            this.aspeCEF.Controls.Add(this.rbBezCEF);
            this.aspeCEF.Controls.Add(this.rbSeCEF);
            this.aspeCEF.HeaderHeight = 24;
            this.aspeCEF.HomeLocation = new System.Drawing.Point(578, 310);
            this.aspeCEF.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HeaderGradient;
            this.aspeCEF.Name = "aspeCEF";
            helpProvider.SetShowHelp(this.aspeCEF, ((bool)(resources.GetObject("aspeCEF.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeCEF, resources.GetString("aspeCEF.ToolTipTitle"));
            // 
            // rbBezCEF
            // 
            resources.ApplyResources(this.rbBezCEF, "rbBezCEF");
            this.rbBezCEF.Name = "rbBezCEF";
            helpProvider.SetShowHelp(this.rbBezCEF, ((bool)(resources.GetObject("rbBezCEF.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbBezCEF, resources.GetString("rbBezCEF.ToolTipTitle"));
            this.rbBezCEF.UseVisualStyleBackColor = true;
            // 
            // rbSeCEF
            // 
            resources.ApplyResources(this.rbSeCEF, "rbSeCEF");
            this.rbSeCEF.Checked = true;
            this.rbSeCEF.Name = "rbSeCEF";
            helpProvider.SetShowHelp(this.rbSeCEF, ((bool)(resources.GetObject("rbSeCEF.ShowHelp"))));
            this.rbSeCEF.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbSeCEF, resources.GetString("rbSeCEF.ToolTipTitle"));
            this.rbSeCEF.UseVisualStyleBackColor = true;
            this.rbSeCEF.CheckedChanged += new System.EventHandler(this.rbSeCEF_CheckedChanged);
            // 
            // aspePanelSkupiny
            // 
            resources.ApplyResources(this.aspePanelSkupiny, "aspePanelSkupiny");
            this.aspePanelSkupiny.BackColor = System.Drawing.Color.White;
            this.aspePanelSkupiny.Controls.Add(this.rbBezSkupiny);
            this.aspePanelSkupiny.Controls.Add(this.rbSeSkupiny);
            this.aspePanelSkupiny.HeaderHeight = 24;
            this.aspePanelSkupiny.HomeLocation = new System.Drawing.Point(578, 206);
            this.aspePanelSkupiny.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HeaderGradient;
            this.aspePanelSkupiny.Name = "aspePanelSkupiny";
            helpProvider.SetShowHelp(this.aspePanelSkupiny, ((bool)(resources.GetObject("aspePanelSkupiny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanelSkupiny, resources.GetString("aspePanelSkupiny.ToolTipTitle"));
            // 
            // rbBezSkupiny
            // 
            resources.ApplyResources(this.rbBezSkupiny, "rbBezSkupiny");
            this.rbBezSkupiny.Name = "rbBezSkupiny";
            helpProvider.SetShowHelp(this.rbBezSkupiny, ((bool)(resources.GetObject("rbBezSkupiny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbBezSkupiny, resources.GetString("rbBezSkupiny.ToolTipTitle"));
            this.rbBezSkupiny.UseVisualStyleBackColor = true;
            // 
            // rbSeSkupiny
            // 
            resources.ApplyResources(this.rbSeSkupiny, "rbSeSkupiny");
            this.rbSeSkupiny.Checked = true;
            this.rbSeSkupiny.Name = "rbSeSkupiny";
            helpProvider.SetShowHelp(this.rbSeSkupiny, ((bool)(resources.GetObject("rbSeSkupiny.ShowHelp"))));
            this.rbSeSkupiny.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbSeSkupiny, resources.GetString("rbSeSkupiny.ToolTipTitle"));
            this.rbSeSkupiny.UseVisualStyleBackColor = true;
            this.rbSeSkupiny.CheckedChanged += new System.EventHandler(this.rbSeSkupiny_CheckedChanged);
            // 
            // cbVazbyZPFA
            // 
            resources.ApplyResources(this.cbVazbyZPFA, "cbVazbyZPFA");
            this.cbVazbyZPFA.Checked = true;
            this.cbVazbyZPFA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbVazbyZPFA.Name = "cbVazbyZPFA";
            helpProvider.SetShowHelp(this.cbVazbyZPFA, ((bool)(resources.GetObject("cbVazbyZPFA.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbVazbyZPFA, resources.GetString("cbVazbyZPFA.ToolTipTitle"));
            this.cbVazbyZPFA.CheckedChanged += new System.EventHandler(this.cbVazbyZPFA_CheckedChanged);
            // 
            // ucAutoLookUpSoubor
            // 
            this.ucAutoLookUpSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpSoubor.ExpressionFilter = "";
            this.ucAutoLookUpSoubor.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUpSoubor, "ucAutoLookUpSoubor");
            this.ucAutoLookUpSoubor.Name = "ucAutoLookUpSoubor";
            this.ucAutoLookUpSoubor.ReadOnly = false;
            this.ucAutoLookUpSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookUpSoubor.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM(" +
                "ISNULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            helpProvider.SetShowHelp(this.ucAutoLookUpSoubor, ((bool)(resources.GetObject("ucAutoLookUpSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpSoubor, resources.GetString("ucAutoLookUpSoubor.ToolTipTitle"));
            this.ucAutoLookUpSoubor.typCiselniku = modulCiselniky.TypCiselnika.SlozkaDIsk;
            this.ucAutoLookUpSoubor.OnThreeDotButtonClick += new modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUp_ZastupceDodavatele_OnThreeDotButtonClick);
            // 
            // asPanelKategPOl
            // 
            this.asPanelKategPOl.BackColor = System.Drawing.Color.White;
            this.asPanelKategPOl.Controls.Add(this.rBBezKategorii);
            this.asPanelKategPOl.Controls.Add(this.rBSKategoriemi);
            resources.ApplyResources(this.asPanelKategPOl, "asPanelKategPOl");
            this.asPanelKategPOl.HeaderHeight = 24;
            this.asPanelKategPOl.HomeLocation = new System.Drawing.Point(578, 107);
            this.asPanelKategPOl.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HeaderGradient;
            this.asPanelKategPOl.Name = "asPanelKategPOl";
            helpProvider.SetShowHelp(this.asPanelKategPOl, ((bool)(resources.GetObject("asPanelKategPOl.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelKategPOl, resources.GetString("asPanelKategPOl.ToolTipTitle"));
            // 
            // rBBezKategorii
            // 
            resources.ApplyResources(this.rBBezKategorii, "rBBezKategorii");
            this.rBBezKategorii.Name = "rBBezKategorii";
            helpProvider.SetShowHelp(this.rBBezKategorii, ((bool)(resources.GetObject("rBBezKategorii.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rBBezKategorii, resources.GetString("rBBezKategorii.ToolTipTitle"));
            this.rBBezKategorii.UseVisualStyleBackColor = true;
            // 
            // rBSKategoriemi
            // 
            resources.ApplyResources(this.rBSKategoriemi, "rBSKategoriemi");
            this.rBSKategoriemi.Checked = true;
            this.rBSKategoriemi.Name = "rBSKategoriemi";
            helpProvider.SetShowHelp(this.rBSKategoriemi, ((bool)(resources.GetObject("rBSKategoriemi.ShowHelp"))));
            this.rBSKategoriemi.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rBSKategoriemi, resources.GetString("rBSKategoriemi.ToolTipTitle"));
            this.rBSKategoriemi.UseVisualStyleBackColor = true;
            this.rBSKategoriemi.CheckedChanged += new System.EventHandler(this.rBSKategoriemi_CheckedChanged);
            // 
            // asPanelZatrideni
            // 
            this.asPanelZatrideni.BackColor = System.Drawing.Color.White;
            this.asPanelZatrideni.Controls.Add(this.rBBezZatrideni);
            this.asPanelZatrideni.Controls.Add(this.rBVcetneZatrideni);
            resources.ApplyResources(this.asPanelZatrideni, "asPanelZatrideni");
            this.asPanelZatrideni.HeaderHeight = 24;
            this.asPanelZatrideni.HomeLocation = new System.Drawing.Point(578, 12);
            this.asPanelZatrideni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HeaderGradient;
            this.asPanelZatrideni.Name = "asPanelZatrideni";
            helpProvider.SetShowHelp(this.asPanelZatrideni, ((bool)(resources.GetObject("asPanelZatrideni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelZatrideni, resources.GetString("asPanelZatrideni.ToolTipTitle"));
            // 
            // rBBezZatrideni
            // 
            resources.ApplyResources(this.rBBezZatrideni, "rBBezZatrideni");
            this.rBBezZatrideni.Name = "rBBezZatrideni";
            helpProvider.SetShowHelp(this.rBBezZatrideni, ((bool)(resources.GetObject("rBBezZatrideni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rBBezZatrideni, resources.GetString("rBBezZatrideni.ToolTipTitle"));
            // 
            // rBVcetneZatrideni
            // 
            resources.ApplyResources(this.rBVcetneZatrideni, "rBVcetneZatrideni");
            this.rBVcetneZatrideni.Checked = true;
            this.rBVcetneZatrideni.Name = "rBVcetneZatrideni";
            helpProvider.SetShowHelp(this.rBVcetneZatrideni, ((bool)(resources.GetObject("rBVcetneZatrideni.ShowHelp"))));
            this.rBVcetneZatrideni.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rBVcetneZatrideni, resources.GetString("rBVcetneZatrideni.ToolTipTitle"));
            this.rBVcetneZatrideni.CheckedChanged += new System.EventHandler(this.rBVcetneZatrideni_CheckedChanged);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // aspePanel1
            // 
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.treeView1);
            this.aspePanel1.Controls.Add(this.buttonInverze);
            this.aspePanel1.Controls.Add(this.buttonVse);
            this.aspePanel1.Controls.Add(this.buttonNic);
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(12, 12);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HeaderGradient;
            this.aspePanel1.Name = "aspePanel1";
            helpProvider.SetShowHelp(this.aspePanel1, ((bool)(resources.GetObject("aspePanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel1, resources.GetString("aspePanel1.ToolTipTitle"));
            // 
            // treeView1
            // 
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.CheckBoxes = true;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.ItemHeight = 16;
            this.treeView1.Name = "treeView1";
            helpProvider.SetShowHelp(this.treeView1, ((bool)(resources.GetObject("treeView1.ShowHelp"))));
            this.treeView1.Sorted = true;
            this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
            this.treeView1.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCheck);
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // buttonInverze
            // 
            resources.ApplyResources(this.buttonInverze, "buttonInverze");
            this.buttonInverze.BackColor = System.Drawing.Color.Transparent;
            this.buttonInverze.Name = "buttonInverze";
            helpProvider.SetShowHelp(this.buttonInverze, ((bool)(resources.GetObject("buttonInverze.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonInverze, resources.GetString("buttonInverze.ToolTipTitle"));
            this.buttonInverze.UseVisualStyleBackColor = false;
            this.buttonInverze.Click += new System.EventHandler(this.buttonInverze_Click);
            // 
            // buttonVse
            // 
            resources.ApplyResources(this.buttonVse, "buttonVse");
            this.buttonVse.BackColor = System.Drawing.Color.Transparent;
            this.buttonVse.Name = "buttonVse";
            helpProvider.SetShowHelp(this.buttonVse, ((bool)(resources.GetObject("buttonVse.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonVse, resources.GetString("buttonVse.ToolTipTitle"));
            this.buttonVse.UseVisualStyleBackColor = false;
            this.buttonVse.Click += new System.EventHandler(this.buttonVse_Click);
            // 
            // buttonNic
            // 
            resources.ApplyResources(this.buttonNic, "buttonNic");
            this.buttonNic.BackColor = System.Drawing.Color.Transparent;
            this.buttonNic.Name = "buttonNic";
            helpProvider.SetShowHelp(this.buttonNic, ((bool)(resources.GetObject("buttonNic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonNic, resources.GetString("buttonNic.ToolTipTitle"));
            this.buttonNic.UseVisualStyleBackColor = false;
            this.buttonNic.Click += new System.EventHandler(this.buttonNic_Click);
            // 
            // saveFileDialogExportRozpoctu
            // 
            this.saveFileDialogExportRozpoctu.DefaultExt = "xml";
            resources.ApplyResources(this.saveFileDialogExportRozpoctu, "saveFileDialogExportRozpoctu");
            // 
            // frmExp_v8
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExp_v8";
            helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmExp_v8_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            this.aspeCEF.ResumeLayout(false);
            this.aspeCEF.PerformLayout();
            this.aspePanelSkupiny.ResumeLayout(false);
            this.aspePanelSkupiny.PerformLayout();
            this.asPanelKategPOl.ResumeLayout(false);
            this.asPanelKategPOl.PerformLayout();
            this.asPanelZatrideni.ResumeLayout(false);
            this.asPanelZatrideni.PerformLayout();
            this.aspePanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region handlery
		/// <summary>
		/// Set by Init. The tree query, the property reads, the duplicate checks and the export all
		/// go through this object, so Load in SELDARO mode and Finish both depend on Init having
		/// run.
		/// </summary>
		private AspeServer.Interface.IVarianta varianta;
		/// <summary>
		/// Must be called before the form is shown, because Load reads varianta in SELDARO mode.
		/// </summary>
		public void Init(AspeServer.Interface.IVarianta var, ImageList imgList)
		{
			varianta = var;
			NaplnImageList();
			// Needs varianta already assigned, because the query uses its KodRStrom.
			nactiObjekty();
			treeView1.ExpandAll();
			treeView1.CollapseAll();
			// Nodes[0] exists only when the query returned at least one top-level object, so an
			// empty tree leaves no node selected.
			if (treeView1.Nodes.Count > 0)
			{
                treeView1.SelectedNode = treeView1.Nodes[0];
			}
			// The path field is editable only when the local app data path contains "dev_user"
			// after its first character. Otherwise the path can only be chosen through the dialog.
			if(Application.LocalUserAppDataPath.IndexOf("dev_user") > 0)
			{
				ucAutoLookUpSoubor.likeTextBox.ReadOnly = false;
			}
			else
			{
				ucAutoLookUpSoubor.likeTextBox.ReadOnly = true;
			}
            object o = varianta.VratVlastnost("pouzivat_kateg_dod");
            // A property that is missing or not Boolean counts as false. The same holds for the
            // group and CEF flags below.
            NoveZatrideni = o is Boolean ? (Boolean)o : false;
            // The category panel appears when either the global ZBV groups mode or the variant's
            // own category property is on. Finish reads the radio buttons only while the panel is
            // visible.
            if(SdileneObjekty.ModulASPESpravce.ZBVskupiny || NoveZatrideni)
            {
                asPanelKategPOl.Visible = true;
                if(SdileneObjekty.ModulASPESpravce.TORLADOR)
                {
                    asPanelKategPOl.Text = StringResource.GetString("strKatPolZBV");
                }
                else
                {
                    asPanelKategPOl.Text = StringResource.GetString("strKatPolZBV");
                }
            }
            else
            {
                asPanelKategPOl.Visible = false;
            }

            o = varianta.VratVlastnost("pouzivat_skupiny_dod");
            ZBVSkupiny = o is Boolean ? (Boolean)o : false;
            o = varianta.VratVlastnost("SZ_pouzivat_skupiny_dod");
            ZBVSkupinySZ = o is Boolean ? (Boolean)o : false;
            
            // Either of the two group properties is enough to show the groups panel. Finish then
            // picks the SZ or the plain duplicate check depending on which one is set.
            if(ZBVSkupiny || ZBVSkupinySZ)
            {
                aspePanelSkupiny.Visible = true;
            }
            else
            {
                aspePanelSkupiny.Visible = false;
            }

            o = varianta.VratVlastnost("isnull(financovani_cef,0)");
            jeCEF = o is Boolean ? Convert.ToBoolean(o) : false;
            // The CEF panel needs both SELDARO module mode and a variant whose CEF property is
            // true. Finish repeats this same test before it honours the CEF radio choice.
            if(SdileneObjekty.ModulASPESpravce.SELDARO && jeCEF)
            {
                aspeCEF.Visible = true;
            }
            else
            {
                aspeCEF.Visible = false;
            }

            // The ZP-FA link is always exported, which is why the checkbox is hidden and forced
            // on.
            cbVazbyZPFA.Checked = true;
            cbVazbyZPFA.Visible = false;
		}

		/// <summary>
		/// Finish calls this for each root after adding the root's own row. Together they give one
		/// row per node, parent before children, in the first table of the DataSet, which Finish
		/// creates as "objekty".
		/// </summary>
		private void nactiObjektyDoDatasetu(TreeNode nd, DataSet ds)
		{
			
			foreach(TreeNode n in nd.Nodes)
			{
				// Adds one row per node, depth-first, and collects the codes of the checked nodes
				// in the same pass. The codes later feed the duplicate checks for categories and
				// groups.
				DataRow r = ds.Tables[0].NewRow();
				r["kodobjektu"] = n.Tag;
				r["exportovat"] = n.Checked;
				if(n.Checked)
				{
					ArrObjVybrane.Add(n.Tag);
				}
				ds.Tables[0].Rows.Add(r);
				this.nactiObjektyDoDatasetu(n, ds);
			}
		}

		/// <summary>
		/// Returns false for an empty tree as well as for a tree with nothing checked.
		/// </summary>
		private bool KontrolaZaskrtlych()
		{
			bool bolo = false;
			// Only root nodes are tested. Because checking any child also checks its ancestors,
			// any checked node means its root is checked too.
			foreach(TreeNode n in treeView1.Nodes)
			{
				bolo = bolo || n.Checked;
			}
			return bolo;
		}

		/// <summary>
		/// Returns false only when the duplicate dialog is cancelled or closes with a result other
		/// than OK. Without a variant there is nothing to check, so the export goes on.
		/// </summary>
		private bool KontrolaExistujiciVariantyNaDuplicity()
		{
			if(varianta != null)
			{
				System.Data.DataTable tbl = null;
				DialogResult dRes = DialogResult.OK;
				// The check is repeated until the variant reports no duplicates, since the dialog
				// may remove only some of them. Cancel in the dialog aborts the export.
				do
				{
					tbl = varianta.ZkontrolujNeboOdstranExistenciDuplicitnichPrvku(false);
					if(tbl != null && tbl.Rows.Count > 0)
					{
						frmKontrolaDuplicitPrvku frm = new frmKontrolaDuplicitPrvku();
                        frm.dt_DUP = tbl;
						frm.var = varianta;
						dRes = frm.ShowDialog();
						if(dRes == DialogResult.Cancel)
						{
							return false;
						}
					}
				}while(tbl != null && tbl.Rows.Count > 0);
				// If no duplicates were found, dRes keeps its initial OK and the export goes on.
				if(dRes == DialogResult.OK)
				{
					return true;
				}
				else
				{return false;}
			}
			return true;
		}

		/// <summary>
		/// The steps run in this order: variant duplicate check, then at least one checked root,
		/// then settings, then node rows, then category and group duplicate checks, then the
		/// export. The first two checks return before the wait cursor is set, so only the later
		/// early returns reset it.
		/// </summary>
		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{
			
			//kontrola jestli je vybrano alespon jedna slozka
			if(!KontrolaExistujiciVariantyNaDuplicity())
				return;
			if(!KontrolaZaskrtlych())
			{
				MessageBox.Show(StringResource.GetString("strKontrolaZaskrtlych"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			ResourceManager rm = new ResourceManager(typeof(frmExp_v8));
			Cursor = Cursors.WaitCursor;
			// Table order matters. "objekty" is added first so it becomes Tables[0], which
			// nactiObjektyDoDatasetu writes into.
			DataSet ds = new DataSet();
			DataTable dt = ds.Tables.Add("objekty");
			dt.Columns.Add("kodobjektu", typeof(Int32));
			dt.Columns.Add("exportovat", typeof(bool));
			
			DataTable nastaveni = ds.Tables.Add("nastaveni");
			nastaveni.Columns.Add("bez_cen", typeof(bool));
			nastaveni.Columns.Add("jmeno_souboru", typeof(string));
			nastaveni.Columns.Add("bez_zatrideni", typeof(bool));
            nastaveni.Columns.Add("bez_kateg_dod", typeof(bool));
            nastaveni.Columns.Add("vazba_ZP_FA", typeof(bool));
            nastaveni.Columns.Add("bez_skupiny_dod", typeof(bool));
            nastaveni.Columns.Add("bez_HistorieCEF", typeof(bool));
			DataRow drNast = nastaveni.NewRow();
			// The settings table holds exactly one row, which the export call reads.
			nastaveni.Rows.Add(drNast);
            drNast["vazba_ZP_FA"] = true;
			drNast["bez_cen"] = false;
			// Only the bare name with an .xml extension is stored here. For example,
			// "C:\exp\rozp.8ip" gives "rozp.xml".
			drNast["jmeno_souboru"] = Path.GetFileNameWithoutExtension(this.ucAutoLookUpSoubor.likeTextBox.Text) + ".xml";
			// The classification flag comes straight from the radio buttons. The visibility of
			// asPanelZatrideni is not consulted.
			drNast["bez_zatrideni"] = rBBezZatrideni.Checked;
            // When the panel is hidden, categories are always left out whatever the radio buttons
            // show.
            if(asPanelKategPOl.Visible)
            {
                if(SdileneObjekty.ModulASPESpravce.ZBVskupiny || NoveZatrideni)
                {
                    drNast["bez_kateg_dod"] = rBBezKategorii.Checked;
                }
                else
                {
                    drNast["bez_kateg_dod"] = true;
                }
            }
            else
            {
                drNast["bez_kateg_dod"] = true;
            }

            // Funding history is left out unless SELDARO is on and the variant uses CEF. Only
            // then does the radio choice count.
            drNast["bez_HistorieCEF"] = true;
            if(SdileneObjekty.ModulASPESpravce.SELDARO && jeCEF)
            {
                if(rbBezCEF.Checked)
                {
                    drNast["bez_HistorieCEF"] = true;
                }
                else
                {
                    drNast["bez_HistorieCEF"] = false;
                }
            }


            // The groups flag follows the same rule as the category flag. The radio choice counts
            // only while the panel is visible and a group property is on; otherwise groups are
            // left out.
            if(aspePanelSkupiny.Visible)
            {
                if(ZBVSkupiny || ZBVSkupinySZ)
                {
                    drNast["bez_skupiny_dod"] = rbBezSkupiny.Checked;
                }
                else
                {
                    drNast["bez_skupiny_dod"] = true;
                }
            }
            else
            {
                drNast["bez_skupiny_dod"] = true;
            }


			// The list is rebuilt on each Finish click, so codes from an earlier attempt that
			// returned early do not pile up.
			ArrObjVybrane = new ArrayList();
			// Rows come out depth-first. For example, root A with children B and C yields the rows
			// A, B, C in that order.
			foreach(TreeNode n in treeView1.Nodes)
			{
				DataRow r = dt.NewRow();
				r["kodobjektu"] = n.Tag;
				r["exportovat"] = n.Checked;
				if(n.Checked)
				{
					ArrObjVybrane.Add(n.Tag);
				}
				dt.Rows.Add(r);
				this.nactiObjektyDoDatasetu(n, ds);
			}

            //kontrola duplicity kategorii
            if(asPanelKategPOl.Visible)
            {
                // The category duplicate check runs only when the variant uses the new
                // categorisation and categories are being exported. The ZBV groups mode alone
                // shows the panel but skips this check.
                if(NoveZatrideni && rBSKategoriemi.Checked)
                {
                    if(varianta.JeduplicityKategorii(ArrObjVybrane))
                    {
                        MessageBox.Show(StringResource.GetString("strExportDuplKateg"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                        Cursor = Cursors.Default;
                        return;
                    }
                }

            }

            // The SZ groups check takes precedence. The plain groups check runs only when SZ
            // groups are off.
            if(aspePanelSkupiny.Visible && ZBVSkupinySZ)
            {
                if(rbSeSkupiny.Checked && varianta.JeduplicitySkupinSZ(ArrObjVybrane))
                {
                    MessageBox.Show(StringResource.GetString("strExportDuplSkupin"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                    Cursor = Cursors.Default;
                    return;
                }
            }
            else if(aspePanelSkupiny.Visible && ZBVSkupiny && rbSeSkupiny.Checked)
            {
                if(varianta.JeduplicitySkupin(ArrObjVybrane))
                {
                    MessageBox.Show(StringResource.GetString("strExportDuplSkupin"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                    Cursor = Cursors.Default;
                    return;
                }
            }


			string strErr = string.Empty;

			// The save dialog's filter index picks the output. 1 unpacks the returned zip into the
			// chosen file, and 2 writes the packed bytes next to it with an .8ip extension. Any
			// other index writes nothing, yet the dialog still closes with OK.
			switch(this.saveFileDialogExportRozpoctu.FilterIndex)
			{
                

				// Here the target is the full path from the field. The first zip entry of the
				// returned data is unpacked into it.
				case 1:
					string jmeno = ucAutoLookUpSoubor.likeTextBox.Text;
					byte[] file;
					if(_jeSELDARO)
					{
						// The export is called with one extra argument in SELDARO mode. Otherwise
						// the call is the same as below.
						file = varianta.ExportVratZabalenaData(ds, true, out strErr, true);
						// The SELDARO variant of the export is used only once. A later Finish on
						// the same form exports the normal way.
						_jeSELDARO = false;
					}
					else
					{
						file = varianta.ExportVratZabalenaData(ds, true, out strErr);
					}

					// A null or empty byte array counts as a failed export. strErr is filled by
					// the call but is not shown to the user.
					if(file != null && file.Length > 0)
					{
						try
						{
							// Any failure while unpacking or writing, including a bad path, ends
							// in the generic failure message rather than propagating.
							MemoryStream w1 = new MemoryStream(file);
							// File.Create replaces an existing file of the same name.
							FileStream w2 = File.Create(jmeno);
							this.odzipuj(w1, w2);
							w2.Close();
							w1.Close();
							MessageBox.Show(string.Format(StringResource.GetString("strExportUspesnyDataVSouboru"), jmeno), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						catch (Exception )
						{
							MessageBox.Show(StringResource.GetString("strExportNezdaren"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
					else
					{
						MessageBox.Show(StringResource.GetString("strExportNezdaren"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					break;

				case 2:
					// Keeps the folder and base name and swaps the extension. For example,
					// "C:\exp\rozp.xml" gives "C:\exp\rozp.8ip".
					string path = System.IO.Path.GetDirectoryName(this.ucAutoLookUpSoubor.likeTextBox.Text) + "\\" + System.IO.Path.GetFileNameWithoutExtension(this.ucAutoLookUpSoubor.likeTextBox.Text) + ".8ip";
					byte[] w3 = varianta.ExportVratZabalenaData(ds, true, out strErr);
					if(w3 != null && w3.Length > 0)
					{
						// The buffer size equals the data length, so the whole archive is written
						// in one Write call.
						FileStream w4 = File.Create(path, w3.Length);
						w4.Write(w3, 0, w3.Length);
						w4.Close();
						MessageBox.Show(string.Format(StringResource.GetString("strExportUspesnyDataVSouboru"), path), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show(StringResource.GetString("strExportNezdaren"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}

					break;
				default:
					break;
			}//switch

			Cursor = Cursors.Default;
			// Reached after both the success and the failure messages of cases 1 and 2, so the
			// caller gets OK either way. Only the early returns above leave the form open.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Dekomprimuj vstupni datovy stream
		/// </summary>
		/// <param name="ms1">Vstupni datovy stream</param>
		/// <param name="ms2">Vystupni datovy stream</param>
		/// <returns></returns>
		private bool odzipuj(Stream ms1, Stream ms2)
		{
			//nastav ukazatel na pozatek
			ms1.Seek(0, System.IO.SeekOrigin.Begin);
			//nastav dekompresni stream - ZipInputStream
			using(ZipInputStream zipIn = new ZipInputStream(ms1))
			{
				//nastav parametry pro cteni dat ze vstupniho streamu
				int size = 2048;
				// Only the first entry of the archive is read, in 2048-byte chunks, until Read
				// returns 0.
				byte[] data = new byte[2048];
				//posun se na prvni polozku v seznamu vstupnch dat
				zipIn.GetNextEntry();

				// The output stream is neither rewound nor closed here. The caller closes it after
				// this returns.
				while (true) 
				{
					//cti data ze streamu
					size = zipIn.Read(data, 0, data.Length);
					//pokud jsou k dispozici nejake data
					if (size > 0) 
					{
						//zapis je na vystupni data
						ms2.Write(data, 0, size);
					} 
					else 
					{
						break;
					}
				}
				// Whenever this method returns, it returns true; errors surface as exceptions,
				// which the Finish handler catches.
				return true;
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			if(saveFileDialogExportRozpoctu.ShowDialog() == DialogResult.OK)
			{
				ucAutoLookUpSoubor.likeTextBox.Text  = saveFileDialogExportRozpoctu.FileName;
			}
		}

		/// <summary>
		/// This handler also fires when Load or the three-dot handler writes the path, so a
		/// prefilled path enables Finish too.
		/// </summary>
		private void textBox1_TextChanged(object sender, EventArgs e)
		{
			// Finish is enabled only while a target path is filled in.
			this.wizardControl1.FinishButton.Enabled = ucAutoLookUpSoubor.likeTextBox.Text != "";
		}

		private void wizardControl1_CancelClick(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// At design time nothing below runs, because the branch needs the configuration and, in
		/// SELDARO mode, the variant.
		/// </summary>
		private void frmExp_v8_Load(object sender, EventArgs e)
		{
            if(LicenseManager.UsageMode != LicenseUsageMode.Designtime)
				{
					// The wizard has a single page, so Back and Next are hidden. Finish starts
					// disabled until the path field has text.
					this.wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					this.wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					this.wizardControl1.FinishButton.Enabled = false;

                    // While saved choices are being restored, the CheckedChanged handlers must not
                    // write them back to the configuration.
                    Nacitam = true;

                    // A missing or non-Boolean stored value falls back to the "without" option.
                    // The same rule applies to the three settings below.
                    object o = Konfigurace.VratKonfiguraci("ExportZatrVAr", false);
                    if(o is Boolean)
                    {
                        if(Convert.ToBoolean(o))
                        {
                            rBVcetneZatrideni.Checked = true;
                        }
                        else
                        {
                            rBBezZatrideni.Checked = true;
                        }
                    }
                    else
                    {
                        rBBezZatrideni.Checked = true;
                    }

                    o = Konfigurace.VratKonfiguraci("ExportKategVAr", false);
                    if(o is Boolean)
                    {
                        if(Convert.ToBoolean(o))
                        {
                            rBSKategoriemi.Checked = true;
                        }
                        else
                        {
                            rBBezKategorii.Checked = true;
                        }
                    }
                    else
                    {
                        rBBezKategorii.Checked = true;
                    }

                    o = Konfigurace.VratKonfiguraci("ExportSkupinRozpocetVar", false);
                    if(o is Boolean)
                    {
                        if(Convert.ToBoolean(o))
                        {
                            rbSeSkupiny.Checked = true;
                        }
                        else
                        {
                            rbBezSkupiny.Checked = true;
                        }
                    }
                    else
                    {
                        rbBezSkupiny.Checked = true;
                    }

                    o = Konfigurace.VratKonfiguraci("ExportCEFRozpocetVar", false);
                    if(o is Boolean)
                    {
                        if(Convert.ToBoolean(o))
                        {
                            rbSeCEF.Checked = true;
                        }
                        else
                        {
                            rbBezCEF.Checked = true;
                        }
                    }
                    else
                    {
                        rbBezCEF.Checked = true;
                    }

                    Nacitam = false;

                    // Tlacitko Urcit aktualni misto pro export/stahovani dat je schovany
					button2.Visible = false;     
               
					// This branch reads varianta, so it relies on Init having run before the form
					// is shown.
					if(_jeSELDARO)
					{
						DataSet ds = varianta.VratAdresarExportSELDARO();
						
						// The stored SELDARO folder is used only if it still exists. Otherwise
						// the path field stays empty until the user picks a folder.
						if(ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0 && Directory.Exists(ds.Tables[0].Rows[0][0].ToString()))
						{
							FolderBrowserSELDAROSlozka.SelectedPath = ds.Tables[0].Rows[0][0].ToString();

							DataSet evidDataSet = varianta.VratEvidCis();
							// A NULL registration number becomes an empty string, so the string
							// cast and Replace calls work. The file name then starts with "_".
							if(evidDataSet.Tables[0].Rows[0][0] == DBNull.Value)
							{
								evidDataSet.Tables[0].Rows[0][0] = "";
							}
							// Characters that are not allowed in Windows file names are replaced
							// with '-'. For example, "12/3:A" becomes "12-3-A".
							evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('\\', '-');
							evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('@', '-');
							evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('*', '-');
							evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('?', '-');
							evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('<', '-');
							evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('>', '-');
							evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace(':', '-');
							evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('"', '-');
							evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('/', '-');
							evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('|', '-');
							// The file name is the cleaned registration number, then "_", then
							// day-month-year with no leading zeros, then ".xml". An existing file
							// only triggers a warning and is then overwritten on export.
							if (System.IO.File.Exists(FolderBrowserSELDAROSlozka.SelectedPath + "\\" + evidDataSet.Tables[0].Rows[0][0] + "_" + DateTime.Today.Day + "-" + DateTime.Today.Month + "-" + DateTime.Today.Year + ".xml"))
							{
								MessageBox.Show(StringResource.GetString("strExistuje"));
							}
							ucAutoLookUpSoubor.likeTextBox.Text = FolderBrowserSELDAROSlozka.SelectedPath + "\\" + evidDataSet.Tables[0].Rows[0][0] + "_" + DateTime.Today.Day + "-" + DateTime.Today.Month + "-" + DateTime.Today.Year + ".xml";
							// The folder is written back, so the three-dot handler opens the
							// browser there next time.
							Konfigurace.ZapisKonfiguraci("SELDARO_slozkaProExport", FolderBrowserSELDAROSlozka.SelectedPath, true);
						}
					}
			}
		}

		/// <summary>
		/// naplni treeView daty
		/// </summary> 
		private void nactiObjekty()
		{
			// Joins the object rows with the result of uf_Nasledniky for the variant's tree root.
			// The resulting rows must carry kod and k_predch, which vytvorStrom links into parent
			// and child nodes.
			string SQL = string.Format("select st.*, r_etapy_var.znacka, r_etapy_var.nazev " 
				+ " from r_etapy_var inner join dbo.uf_Nasledniky({0},12) st"
				+ " on (r_etapy_var.kod = st.k_vety)",
				this.varianta.KodRStrom);
			System.Data.DataSet data = varianta.ProvedPrikazVracejiciData(SQL);
			// Starts at KodRStrom, so the top-level nodes are the rows whose k_predch equals that
			// code.
			vytvorStrom(null, data, this.varianta.KodRStrom);
		}

		/// <summary>
		/// rekurzivni metoda pro naplneni nodu a vytvoreni stromu (pres TreeView)
		/// </summary>
		/// <param name="nodeParent"></param>
		/// <param name="ds"></param>
		/// <param name="kPredch"></param>
		private void vytvorStrom(TreeNode nodeParent, System.Data.DataSet ds, int kPredch)
		{
			TreeNodeCollection tnc = this.treeView1.Nodes;
			if(nodeParent != null)
			{
				tnc = nodeParent.Nodes;
			}
			// Children are the rows whose k_predch equals the parent's kod. Recursion depth equals
			// tree depth, and every node starts checked.
			foreach (System.Data.DataRow r in ds.Tables[0].Select("k_predch = " + kPredch.ToString()))
			{
				TreeNode n = tnc.Add(string.Format("{0} - {1}", r["znacka"].ToString().Trim(), r["nazev"].ToString().Trim()));
				// The kod stored in Tag becomes kodobjektu in the export rows and an entry in
				// ArrObjVybrane.
				n.Tag = r["kod"];
				n.ImageIndex = 0;
				n.SelectedImageIndex = 0;
				n.Checked = true;
				// The cast requires kod to be an Int32 value; any other type throws here.
				vytvorStrom(n, ds, (int)r["kod"]);
			}
		}

		/// <summary>
		/// The flag suppresses the AfterCheck cascade, because this loop already walks every
		/// subtree itself.
		/// </summary>
		private void buttonVse_Click(object sender, EventArgs e)
		{
			_afterCheckBloked = true;
			foreach (TreeNode nodeInterator in treeView1.Nodes)
			{
				nodeInterator.Checked = true;
				CheckUncheckSubNodes(nodeInterator.Nodes, true);
			}
			_afterCheckBloked = false;

		}

		/// <summary>
		/// Unchecks every node through the same blocked walk as buttonVse_Click.
		/// </summary>
		private void buttonNic_Click(object sender, EventArgs e)
		{
			_afterCheckBloked = true;
			foreach (TreeNode nodeInterator in treeView1.Nodes)
			{
				nodeInterator.Checked = false;
				CheckUncheckSubNodes(nodeInterator.Nodes, false);
			}
			_afterCheckBloked = false;
		}

		private void buttonInverze_Click(object sender, EventArgs e)
		{
			_afterCheckBloked = true;
			foreach (TreeNode nodeInterator in treeView1.Nodes)
			{
				// Only the top-level node is inverted. Its descendants take the parent's new value
				// rather than the inverse of their own, so mixed subtrees end up uniform.
				bool val = !nodeInterator.Checked;
				nodeInterator.Checked = val;
				CheckUncheckSubNodes(nodeInterator.Nodes, val);
			}
			_afterCheckBloked = false;
		}
		#endregion

		#region metody pro oznacovani podrizenych nodu

		/// <summary>
		/// metoda je volana po oznaceni nodu
		/// </summary>
		private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Setting Checked inside this handler raises AfterCheck again for every node touched.
			// This flag makes those nested events return at once, so only the user's own click
			// spreads through the tree.
			if(_afterCheckBloked)//zasek, zabranuje vnitrnimu zacykleni
			{
				return;
			}
			if(e.Node.Checked)
			{
				// Checking a node also checks all its ancestors, so a checked part is never
				// exported without the parents that contain it. Unchecking only clears the
				// descendants and leaves the parents as they are.
				_afterCheckBloked = true;
				AddParentNodes(e.Node);
				CheckUncheckSubNodes(e.Node.Nodes, true);
				_afterCheckBloked = false;
			}
			else
			{
				_afterCheckBloked = true;
				//rekurzivni metoda pro odeskrtnuti vsech podrizenych nodu
				CheckUncheckSubNodes(e.Node.Nodes, false);
				_afterCheckBloked = false;
			}
		}

		/// <summary>
		/// zaskrtne vsechny rodicovske nody
		/// </summary>
		/// <param name="tn"></param>
		private void AddParentNodes(TreeNode tn)
		{
			// Walks up to the root. For example, checking a grandchild checks its parent and then
			// the top-level node, skipping any that are already checked.
			TreeNode tn2 = tn.Parent;
			while(tn2 != null)
			{
				if(!tn2.Checked)
				{
					tn2.Checked = true;
				}
				tn2 = tn2.Parent;
			}
		}

		/// <summary>
		/// metoda pro oznaceni vsech nodu
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="val"></param>
		private void CheckUncheckSubNodes(TreeNodeCollection nodes, bool val)
		{
			// Recurses into every child even when that child was already in the wanted state, so
			// the whole subtree is visited.
			foreach (TreeNode node in nodes)
			{
				// Checked is written only when it differs, which avoids raising needless check
				// events on nodes already in the wanted state.
				if(node.Checked != val)
				{
					node.Checked = val;
				}
				CheckUncheckSubNodes(node.Nodes, val);
			}
		}


		#endregion

		#region handlery, metody pro dovoleni / zakazani zaskrtavat nody jen do urovne rozpoctu

		private void treeView1_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
		}

		#endregion



		#region Naplnění image listu
		/// <summary>
		/// Naplní underlying image list obrazovkami z finálních seznamů
		/// </summary>
		public void NaplnImageList()
		{
			// Falls back to a blank 16x16 bitmap when no "obj" image is available, so image index
			// 0 always exists.
			imageList = new ImageList();
			System.Drawing.Image imgObj = SdileneObjekty.VratImage("obj");
			if(imgObj == null)
			{
				imgObj = GlobalObj.prazdnaBitmapa16x16;
			}
			imageList.Images.Add(imgObj);
		}

		#endregion

        /// <summary>
        /// Only the "with" radio is hooked. Picking the other option unchecks this one, which
        /// raises this event too and stores false.
        /// </summary>
        private void rBSKategoriemi_CheckedChanged(object sender, EventArgs e)
        {
            if(Nacitam)
            {
                return;
            }
            Konfigurace.ZapisKonfiguraci("ExportKategVAr", rBSKategoriemi.Checked, false);
        }

        private void rBVcetneZatrideni_CheckedChanged(object sender, EventArgs e)
        {
            if(Nacitam)
            {
                return;
            }
            // Stores the classification choice that Load restores next time.
            Konfigurace.ZapisKonfiguraci("ExportZatrVAr", rBVcetneZatrideni.Checked, false);
        }

        /// <summary>
        /// Collects the roots of the local fixed drives, such as "C:\", for the PELDARIATS check
        /// below.
        /// </summary>
        private void ucAutoLookUp_ZastupceDodavatele_OnThreeDotButtonClick(object sender)
        {
            DriveInfo[] drives = DriveInfo.GetDrives();
            ArrayList local = new ArrayList();
            foreach(DriveInfo x in drives)
            {
                if(x.DriveType == DriveType.Fixed)
                {
                    local.Add(x.ToString());
                }
            }

            if(!_jeSELDARO)
            {
                // The cast needs the stored value to be a boxed int, which is what the write
                // further down stores.
                object o = Konfigurace.VratKonfiguraci("saveFileDialogExportRozpoctu");
                if(o != null)
                {
                    // The last used filter index is restored. It decides the export format in the
                    // Finish handler.
                    saveFileDialogExportRozpoctu.FilterIndex = (int)o;
                }

                DialogResult DRes = saveFileDialogExportRozpoctu.ShowDialog();
                if(SdileneObjekty.ModulASPESpravce.PELDARIATS)
                {
                    // With no fixed drives, vybrano starts true and the loop is skipped. For
                    // example, with drives C:\ and D:\ and the file "D:\x.xml", C:\ sets vybrano
                    // to true, then D:\ matches, shows the message, resets it and reopens the
                    // dialog. StartsWith compares case-sensitively.
                    Boolean vybrano = local.Count == 0;
                    // With PELDARIATS, targets on local fixed drives are refused. The dialog
                    // reopens until a path outside them is chosen or the user cancels.
                    while(!vybrano && DRes == DialogResult.OK)
                    {
                        foreach(Object x in local)
                        {
                            if(saveFileDialogExportRozpoctu.FileName.StartsWith(x.ToString()))
                            {
                                MessageBox.Show(StringResource.GetString("strTSServer"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                                vybrano = false;
                                break;
                            }
                            else
                            {
                                vybrano = true;
                            }
                        }

                        if(!vybrano)
                        {
                            DRes = saveFileDialogExportRozpoctu.ShowDialog();
                        }
                    }
                }
                if(DRes == DialogResult.OK)
                {
                    // The filter index is saved along with the path, because it decides the output
                    // format in Finish.
                    Konfigurace.ZapisKonfiguraci("saveFileDialogExportRozpoctu", saveFileDialogExportRozpoctu.FilterIndex, false);
                    ucAutoLookUpSoubor.likeTextBox.Text = saveFileDialogExportRozpoctu.FileName;
                }
            }
            else
            {
                object o = Konfigurace.VratKonfiguraci("SELDARO_slozkaProExport");
                if(o != null && Directory.Exists(o.ToString()))
                {
                    FolderBrowserSELDAROSlozka.SelectedPath = o.ToString();
                }
                else
                {
                    // Falls back to "C:\" when no stored folder exists on disk.
                    FolderBrowserSELDAROSlozka.SelectedPath = "C:\\";
                }
                DialogResult DRes = FolderBrowserSELDAROSlozka.ShowDialog();
                if(SdileneObjekty.ModulASPESpravce.PELDARIATS)
                {
                    Boolean vybrano = local.Count == 0;
                    while(!vybrano && DRes == DialogResult.OK)
                    {
                        foreach(Object x in local)
                        {
                            if(FolderBrowserSELDAROSlozka.SelectedPath.StartsWith(x.ToString()))
                            {
                                MessageBox.Show(StringResource.GetString("strTSServer"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                                vybrano = false;
                                break;
                            }
                            else
                            {
                                vybrano = true;
                            }
                        }

                        if(!vybrano)
                        {
                            DRes = FolderBrowserSELDAROSlozka.ShowDialog();
                        }
                    }
                }
                if(DRes == DialogResult.OK)
                {
                    // Builds the same cleaned, date-stamped file name as Load. For example, number
                    // "A/1" on day 5 of month 3 gives "A-1_5-3-" followed by the year and ".xml".
                    DataSet evidDataSet = varianta.VratEvidCis();
                    if(evidDataSet.Tables[0].Rows[0][0] == DBNull.Value)
                    {
                        evidDataSet.Tables[0].Rows[0][0] = "";
                    }
                    evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('\\', '-');
                    evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('@', '-');
                    evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('*', '-');
                    evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('?', '-');
                    evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('<', '-');
                    evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('>', '-');
                    evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace(':', '-');
                    evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('"', '-');
                    evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('/', '-');
                    evidDataSet.Tables[0].Rows[0][0] = ((string)evidDataSet.Tables[0].Rows[0][0]).Replace('|', '-');
                    if (System.IO.File.Exists(FolderBrowserSELDAROSlozka.SelectedPath + "\\" + evidDataSet.Tables[0].Rows[0][0] + "_" + DateTime.Today.Day + "-" + DateTime.Today.Month + "-" + DateTime.Today.Year + ".xml"))
                    {
                        MessageBox.Show(StringResource.GetString("strExistuje"));
                    }
                    ucAutoLookUpSoubor.likeTextBox.Text = FolderBrowserSELDAROSlozka.SelectedPath + "\\" + evidDataSet.Tables[0].Rows[0][0] + "_" + DateTime.Today.Day + "-" + DateTime.Today.Month + "-" + DateTime.Today.Year + ".xml";
                    // The chosen folder is remembered for the next SELDARO export.
                    Konfigurace.ZapisKonfiguraci("SELDARO_slozkaProExport", FolderBrowserSELDAROSlozka.SelectedPath, true);
                }


            }
        }

        private void cbVazbyZPFA_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stores the groups choice; the other radio's uncheck raises this event and stores false.
        /// </summary>
        private void rbSeSkupiny_CheckedChanged(object sender, EventArgs e)
        {
            if(Nacitam)
            {
                return;
            }
            Konfigurace.ZapisKonfiguraci("ExportSkupinRozpocetVar", rbSeSkupiny.Checked, false);
        }

        /// <summary>
        /// Stores the CEF choice under the key Load reads.
        /// </summary>
        private void rbSeCEF_CheckedChanged(object sender, EventArgs e)
        {
            if(Nacitam)
            {
                return;
            }
            Konfigurace.ZapisKonfiguraci("ExportCEFRozpocetVar", rbSeCEF.Checked, false);
        }

        #region Variables

        /// <summary>
        /// Read from the variant in Init. It controls both the groups panel and the duplicate check
        /// in Finish.
        /// </summary>
        private Boolean ZBVSkupiny;
        private Boolean ZBVSkupinySZ;
        /// <summary>
        /// True only when the variant's CEF property is Boolean true. Together with SELDARO mode it
        /// gates the CEF history setting.
        /// </summary>
        private Boolean jeCEF;
        /// <summary>
        /// True while code, not the user, is changing check states. The AfterCheck handler returns
        /// at once while it is set.
        /// </summary>
        private Boolean _afterCheckBloked;
        /// <summary>
        /// The variant's category property, read in Init. It shows the category panel and enables
        /// the category duplicate check.
        /// </summary>
        private Boolean NoveZatrideni;
        /// <summary>
        /// True only while Load restores radio states, so the CheckedChanged handlers skip writing
        /// them back.
        /// </summary>
        private Boolean Nacitam;
        /// <summary>
        /// Created by NaplnImageList with a single image at index 0, the index every tree node
        /// uses.
        /// </summary>
        private ImageList imageList;
        #endregion

	}
}
