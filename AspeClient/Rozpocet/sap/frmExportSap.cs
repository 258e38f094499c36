/*
 * Runs a step-by-step wizard that exports one cost group of a budget variant to ERP text files,
 * with optional mapping of materials and subcontracts to ERP catalog codes along the way. Init
 * must run first: it stores the variant interface, loads unit and PKV lookup tables and adds the
 * row styles the grids draw with. After that, the page-enter handler drives each step: it lists
 * cost groups, runs a unit check for the chosen group, fills the material and subcontract mapping
 * grids, asks for a target path and finally calls ExportujData. The chosen group code in kodNO,
 * the cached ERP catalogs and the one shared list dialog are state carried from page to page. Next
 * and Back handlers move the selected page index in plan-only mode, so the page order set in
 * InitializeComponent has to stay in step with them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace AspeClient.Rozpocet.sap
{

	/// <summary>
	/// Every server call goes through the varianta field, so Init has to run before the form is
	/// shown; the page handlers do not check it for null.
	/// </summary>
	public class frmExportSap : AspeClient.Tools.AspeBaseForm
	{
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private Crownwood.Magic.Controls.WizardControl wizardControl1;
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
		private Crownwood.Magic.Controls.WizardPage wizardPage2;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
		private Crownwood.Magic.Controls.WizardPage wizardPage5;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid3;
		private Crownwood.Magic.Controls.WizardPage wizardPage6;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid4;
		private Crownwood.Magic.Controls.WizardPage wizardPage7;
		/// <summary>
		/// Opens the save dialog that sets the target path in textBox3.
		/// </summary>
		private System.Windows.Forms.Button button3;
		/// <summary>
		/// Holds the target path; every output file name, for the A file, the U file and the log,
		/// is derived from this text.
		/// </summary>
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Label label2;
		private Crownwood.Magic.Controls.WizardPage wizardPage8;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Shows the export progress and result on the last page; ExportujData also writes its text
		/// to the log file.
		/// </summary>
		private System.Windows.Forms.RichTextBox textBox4;
		/// <summary>
		/// Read-only log of the unit check; the link below can save it as a text file.
		/// </summary>
		private System.Windows.Forms.RichTextBox txtLogMJ;
		private Crownwood.Magic.Controls.WizardPage wizardPage4KontrolaMJ;
		/// <summary>
		/// Saves the unit check log to a file the user picks.
		/// </summary>
		private System.Windows.Forms.LinkLabel lnkUlozitKontroluMJ;
		/// <summary>
		/// The page where the user chooses between plan-only export and plan with mapping; its
		/// radio buttons control the index jumps in NextClick and BackClick.
		/// </summary>
		private Crownwood.Magic.Controls.WizardPage wizardPage5DruhExportu;
		private System.Windows.Forms.RadioButton rdDruhExpPlannMat;
		private System.Windows.Forms.RadioButton rdDruhExpPlann;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Shown only when the unit check reports a result above 0; it opens the unit repair
		/// dialog.
		/// </summary>
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Its checked state is passed as the last argument to both SapExport calls.
		/// </summary>
		private System.Windows.Forms.CheckBox chkZbyvajiciMn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Variant interface set by Init; most reads and writes in this form use it, while the
		/// category and repair code paths use AktualniV.Varianta.IVar instead.
		/// </summary>
		private AspeServer.Interface.IVarianta varianta = null;
		
		/// <summary>
		/// A single list dialog shared by both mapping grids; each reload method calls Init on it
		/// with the catalog its own page needs.
		/// </summary>
		private frmSeznam seznam = new frmSeznam();

		/// <summary>
		/// Code of the cost group picked on page 2. It stays 0 until the check page is entered with
		/// a data row selected, and every later server call passes it.
		/// </summary>
		private int kodNO = 0;
		/// <summary>
		/// Material mapping rows for kodNO, fetched again each time page 5 is entered.
		/// </summary>
		private DataSet dsHmoty = null;
		/// <summary>
		/// Subcontract mapping rows for kodNO, fetched again each time page 6 is reloaded.
		/// </summary>
		private DataSet dsLimitky = null;
		/// <summary>
		/// Maps PKV type kod to its mark; filled in Init.
		/// </summary>
		private Hashtable htPKV = null;
		/// <summary>
		/// Maps unit kod to its displayed mark, with the language-specific mark taking priority;
		/// filled in Init.
		/// </summary>
		private Hashtable htMJ = null;

		/// <summary>
		/// Material catalog, loaded on the first entry to page 5 and kept for the life of the form;
		/// button clicks look up chosen codes in it.
		/// </summary>
		private DataSet dsHmotySap = null;
		/// <summary>
		/// Set of material catalog codes, filled together with dsHmotySap.
		/// </summary>
		private Hashtable htHmotySap = null;
		/// <summary>
		/// Set of subcontract catalog codes, filled together with dsSubSap.
		/// </summary>
		private Hashtable htSubSap = null;
		/// <summary>
		/// Subcontract catalog, loaded on the first reload of page 6 and kept for the life of the
		/// form.
		/// </summary>
		private DataSet dsSubSap = null;
		/// <summary>
		/// Builds only the controls; no data is loaded until Init is called.
		/// </summary>
		public frmExportSap()
		{
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not when the finalizer
			// runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base form always gets the call, so its own resources are freed in both cases.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportSap));
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
			this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
			this.label1 = new System.Windows.Forms.Label();
			this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
			this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.wizardPage4KontrolaMJ = new Crownwood.Magic.Controls.WizardPage();
			this.button1 = new System.Windows.Forms.Button();
			this.lnkUlozitKontroluMJ = new System.Windows.Forms.LinkLabel();
			this.txtLogMJ = new System.Windows.Forms.RichTextBox();
			this.wizardPage5 = new Crownwood.Magic.Controls.WizardPage();
			this.c1FlexGrid3 = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.wizardPage5DruhExportu = new Crownwood.Magic.Controls.WizardPage();
			this.chkZbyvajiciMn = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.rdDruhExpPlann = new System.Windows.Forms.RadioButton();
			this.rdDruhExpPlannMat = new System.Windows.Forms.RadioButton();
			this.wizardPage6 = new Crownwood.Magic.Controls.WizardPage();
			this.c1FlexGrid4 = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.wizardPage7 = new Crownwood.Magic.Controls.WizardPage();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.button3 = new System.Windows.Forms.Button();
			this.wizardPage8 = new Crownwood.Magic.Controls.WizardPage();
			this.textBox4 = new System.Windows.Forms.RichTextBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.wizardPage1.SuspendLayout();
			this.wizardPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
			this.wizardPage4KontrolaMJ.SuspendLayout();
			this.wizardPage5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid3)).BeginInit();
			this.wizardPage5DruhExportu.SuspendLayout();
			this.panel2.SuspendLayout();
			this.wizardPage6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid4)).BeginInit();
			this.wizardPage7.SuspendLayout();
			this.wizardPage8.SuspendLayout();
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
			// saveFileDialog1
			// 
			resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
			// 
			// wizardControl1
			// 
			resources.ApplyResources(this.wizardControl1, "wizardControl1");
			this.errorProvider.SetError(this.wizardControl1, resources.GetString("wizardControl1.Error"));
			this.helpProvider.SetHelpKeyword(this.wizardControl1, resources.GetString("wizardControl1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.wizardControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardControl1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.wizardControl1, resources.GetString("wizardControl1.HelpString"));
			this.errorProvider.SetIconAlignment(this.wizardControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardControl1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.wizardControl1, ((int)(resources.GetObject("wizardControl1.IconPadding"))));
			this.wizardControl1.Name = "wizardControl1";
			this.wizardControl1.Picture = global::AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66_1;
			this.wizardControl1.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
			this.toolTip.SetToolTip(this.wizardControl1, resources.GetString("wizardControl1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
			this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage4KontrolaMJ,
            this.wizardPage5,
            this.wizardPage5DruhExportu,
            this.wizardPage6,
            this.wizardPage7,
            this.wizardPage8});
			this.wizardControl1.WizardPageEnter += new Crownwood.Magic.Controls.WizardControl.WizardPageHandler(this.wizardControl1_WizardPageEnter);
			this.wizardControl1.WizardPageLeave += new Crownwood.Magic.Controls.WizardControl.WizardPageHandler(this.wizardControl1_WizardPageLeave);
			this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
			this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_CancelClick);
			this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
			this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
			this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
			// 
			// wizardPage1
			// 
			resources.ApplyResources(this.wizardPage1, "wizardPage1");
			this.wizardPage1.Controls.Add(this.label1);
			this.errorProvider.SetError(this.wizardPage1, resources.GetString("wizardPage1.Error"));
			this.wizardPage1.FullPage = false;
			this.helpProvider.SetHelpKeyword(this.wizardPage1, resources.GetString("wizardPage1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.wizardPage1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.wizardPage1, resources.GetString("wizardPage1.HelpString"));
			this.errorProvider.SetIconAlignment(this.wizardPage1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.wizardPage1, ((int)(resources.GetObject("wizardPage1.IconPadding"))));
			this.wizardPage1.Name = "wizardPage1";
			this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
			this.toolTip.SetToolTip(this.wizardPage1, resources.GetString("wizardPage1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
			this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
			this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// wizardPage2
			// 
			resources.ApplyResources(this.wizardPage2, "wizardPage2");
			this.wizardPage2.Controls.Add(this.c1FlexGrid1);
			this.errorProvider.SetError(this.wizardPage2, resources.GetString("wizardPage2.Error"));
			this.wizardPage2.FullPage = false;
			this.helpProvider.SetHelpKeyword(this.wizardPage2, resources.GetString("wizardPage2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.wizardPage2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.wizardPage2, resources.GetString("wizardPage2.HelpString"));
			this.errorProvider.SetIconAlignment(this.wizardPage2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.wizardPage2, ((int)(resources.GetObject("wizardPage2.IconPadding"))));
			this.wizardPage2.Name = "wizardPage2";
			this.wizardPage2.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
			this.toolTip.SetToolTip(this.wizardPage2, resources.GetString("wizardPage2.ToolTip"));
			this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
			// 
			// c1FlexGrid1
			// 
			resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
			this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
			this.c1FlexGrid1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.errorProvider.SetError(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.Error"));
			this.c1FlexGrid1.ExtendLastCol = true;
			this.helpProvider.SetHelpKeyword(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.c1FlexGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1FlexGrid1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.HelpString"));
			this.errorProvider.SetIconAlignment(this.c1FlexGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1FlexGrid1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.c1FlexGrid1, ((int)(resources.GetObject("c1FlexGrid1.IconPadding"))));
			this.c1FlexGrid1.Name = "c1FlexGrid1";
			this.c1FlexGrid1.ShowCursor = true;
			this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
			this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
			this.toolTip.SetToolTip(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
			this.c1FlexGrid1.RowColChange += new System.EventHandler(this.c1FlexGrid1_RowColChange);
			this.c1FlexGrid1.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fg_drawcell);
			// 
			// wizardPage4KontrolaMJ
			// 
			resources.ApplyResources(this.wizardPage4KontrolaMJ, "wizardPage4KontrolaMJ");
			this.wizardPage4KontrolaMJ.Controls.Add(this.button1);
			this.wizardPage4KontrolaMJ.Controls.Add(this.lnkUlozitKontroluMJ);
			this.wizardPage4KontrolaMJ.Controls.Add(this.txtLogMJ);
			this.errorProvider.SetError(this.wizardPage4KontrolaMJ, resources.GetString("wizardPage4KontrolaMJ.Error"));
			this.wizardPage4KontrolaMJ.FullPage = false;
			this.helpProvider.SetHelpKeyword(this.wizardPage4KontrolaMJ, resources.GetString("wizardPage4KontrolaMJ.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.wizardPage4KontrolaMJ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage4KontrolaMJ.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.wizardPage4KontrolaMJ, resources.GetString("wizardPage4KontrolaMJ.HelpString"));
			this.errorProvider.SetIconAlignment(this.wizardPage4KontrolaMJ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage4KontrolaMJ.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.wizardPage4KontrolaMJ, ((int)(resources.GetObject("wizardPage4KontrolaMJ.IconPadding"))));
			this.wizardPage4KontrolaMJ.Name = "wizardPage4KontrolaMJ";
			this.wizardPage4KontrolaMJ.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage4KontrolaMJ, ((bool)(resources.GetObject("wizardPage4KontrolaMJ.ShowHelp"))));
			this.toolTip.SetToolTip(this.wizardPage4KontrolaMJ, resources.GetString("wizardPage4KontrolaMJ.ToolTip"));
			this.toolTip.SetToolTipTitle(this.wizardPage4KontrolaMJ, resources.GetString("wizardPage4KontrolaMJ.ToolTipTitle"));
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.errorProvider.SetError(this.button1, resources.GetString("button1.Error"));
			this.helpProvider.SetHelpKeyword(this.button1, resources.GetString("button1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.button1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.button1, resources.GetString("button1.HelpString"));
			this.errorProvider.SetIconAlignment(this.button1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.button1, ((int)(resources.GetObject("button1.IconPadding"))));
			this.button1.Name = "button1";
			this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
			this.toolTip.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// lnkUlozitKontroluMJ
			// 
			resources.ApplyResources(this.lnkUlozitKontroluMJ, "lnkUlozitKontroluMJ");
			this.errorProvider.SetError(this.lnkUlozitKontroluMJ, resources.GetString("lnkUlozitKontroluMJ.Error"));
			this.helpProvider.SetHelpKeyword(this.lnkUlozitKontroluMJ, resources.GetString("lnkUlozitKontroluMJ.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lnkUlozitKontroluMJ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lnkUlozitKontroluMJ.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lnkUlozitKontroluMJ, resources.GetString("lnkUlozitKontroluMJ.HelpString"));
			this.errorProvider.SetIconAlignment(this.lnkUlozitKontroluMJ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lnkUlozitKontroluMJ.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lnkUlozitKontroluMJ, ((int)(resources.GetObject("lnkUlozitKontroluMJ.IconPadding"))));
			this.lnkUlozitKontroluMJ.Name = "lnkUlozitKontroluMJ";
			this.helpProvider.SetShowHelp(this.lnkUlozitKontroluMJ, ((bool)(resources.GetObject("lnkUlozitKontroluMJ.ShowHelp"))));
			this.lnkUlozitKontroluMJ.TabStop = true;
			this.toolTip.SetToolTip(this.lnkUlozitKontroluMJ, resources.GetString("lnkUlozitKontroluMJ.ToolTip"));
			this.toolTip.SetToolTipTitle(this.lnkUlozitKontroluMJ, resources.GetString("lnkUlozitKontroluMJ.ToolTipTitle"));
			this.lnkUlozitKontroluMJ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUlozitKontroluMJ_LinkClicked);
			// 
			// txtLogMJ
			// 
			resources.ApplyResources(this.txtLogMJ, "txtLogMJ");
			this.errorProvider.SetError(this.txtLogMJ, resources.GetString("txtLogMJ.Error"));
			this.helpProvider.SetHelpKeyword(this.txtLogMJ, resources.GetString("txtLogMJ.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.txtLogMJ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtLogMJ.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.txtLogMJ, resources.GetString("txtLogMJ.HelpString"));
			this.errorProvider.SetIconAlignment(this.txtLogMJ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtLogMJ.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.txtLogMJ, ((int)(resources.GetObject("txtLogMJ.IconPadding"))));
			this.txtLogMJ.Name = "txtLogMJ";
			this.txtLogMJ.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.txtLogMJ, ((bool)(resources.GetObject("txtLogMJ.ShowHelp"))));
			this.toolTip.SetToolTip(this.txtLogMJ, resources.GetString("txtLogMJ.ToolTip"));
			this.toolTip.SetToolTipTitle(this.txtLogMJ, resources.GetString("txtLogMJ.ToolTipTitle"));
			// 
			// wizardPage5
			// 
			resources.ApplyResources(this.wizardPage5, "wizardPage5");
			this.wizardPage5.Controls.Add(this.c1FlexGrid3);
			this.errorProvider.SetError(this.wizardPage5, resources.GetString("wizardPage5.Error"));
			this.wizardPage5.FullPage = false;
			this.helpProvider.SetHelpKeyword(this.wizardPage5, resources.GetString("wizardPage5.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.wizardPage5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage5.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.wizardPage5, resources.GetString("wizardPage5.HelpString"));
			this.errorProvider.SetIconAlignment(this.wizardPage5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage5.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.wizardPage5, ((int)(resources.GetObject("wizardPage5.IconPadding"))));
			this.wizardPage5.Name = "wizardPage5";
			this.wizardPage5.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage5, ((bool)(resources.GetObject("wizardPage5.ShowHelp"))));
			this.toolTip.SetToolTip(this.wizardPage5, resources.GetString("wizardPage5.ToolTip"));
			this.toolTip.SetToolTipTitle(this.wizardPage5, resources.GetString("wizardPage5.ToolTipTitle"));
			// 
			// c1FlexGrid3
			// 
			resources.ApplyResources(this.c1FlexGrid3, "c1FlexGrid3");
			this.c1FlexGrid3.BackColor = System.Drawing.SystemColors.Window;
			this.c1FlexGrid3.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.errorProvider.SetError(this.c1FlexGrid3, resources.GetString("c1FlexGrid3.Error"));
			this.c1FlexGrid3.ExtendLastCol = true;
			this.helpProvider.SetHelpKeyword(this.c1FlexGrid3, resources.GetString("c1FlexGrid3.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.c1FlexGrid3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1FlexGrid3.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.c1FlexGrid3, resources.GetString("c1FlexGrid3.HelpString"));
			this.errorProvider.SetIconAlignment(this.c1FlexGrid3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1FlexGrid3.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.c1FlexGrid3, ((int)(resources.GetObject("c1FlexGrid3.IconPadding"))));
			this.c1FlexGrid3.Name = "c1FlexGrid3";
			this.c1FlexGrid3.Rows.Count = 1;
			this.c1FlexGrid3.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
			this.c1FlexGrid3.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Editing;
			this.helpProvider.SetShowHelp(this.c1FlexGrid3, ((bool)(resources.GetObject("c1FlexGrid3.ShowHelp"))));
			this.c1FlexGrid3.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
			this.toolTip.SetToolTip(this.c1FlexGrid3, resources.GetString("c1FlexGrid3.ToolTip"));
			this.toolTip.SetToolTipTitle(this.c1FlexGrid3, resources.GetString("c1FlexGrid3.ToolTipTitle"));
			this.c1FlexGrid3.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid3_BeforeEdit);
			this.c1FlexGrid3.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid3_CellButtonClick);
			this.c1FlexGrid3.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fg_drawcell);
			// 
			// wizardPage5DruhExportu
			// 
			resources.ApplyResources(this.wizardPage5DruhExportu, "wizardPage5DruhExportu");
			this.wizardPage5DruhExportu.Controls.Add(this.chkZbyvajiciMn);
			this.wizardPage5DruhExportu.Controls.Add(this.panel2);
			this.errorProvider.SetError(this.wizardPage5DruhExportu, resources.GetString("wizardPage5DruhExportu.Error"));
			this.wizardPage5DruhExportu.FullPage = false;
			this.helpProvider.SetHelpKeyword(this.wizardPage5DruhExportu, resources.GetString("wizardPage5DruhExportu.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.wizardPage5DruhExportu, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage5DruhExportu.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.wizardPage5DruhExportu, resources.GetString("wizardPage5DruhExportu.HelpString"));
			this.errorProvider.SetIconAlignment(this.wizardPage5DruhExportu, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage5DruhExportu.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.wizardPage5DruhExportu, ((int)(resources.GetObject("wizardPage5DruhExportu.IconPadding"))));
			this.wizardPage5DruhExportu.Name = "wizardPage5DruhExportu";
			this.wizardPage5DruhExportu.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage5DruhExportu, ((bool)(resources.GetObject("wizardPage5DruhExportu.ShowHelp"))));
			this.toolTip.SetToolTip(this.wizardPage5DruhExportu, resources.GetString("wizardPage5DruhExportu.ToolTip"));
			this.toolTip.SetToolTipTitle(this.wizardPage5DruhExportu, resources.GetString("wizardPage5DruhExportu.ToolTipTitle"));
			// 
			// chkZbyvajiciMn
			// 
			resources.ApplyResources(this.chkZbyvajiciMn, "chkZbyvajiciMn");
			this.errorProvider.SetError(this.chkZbyvajiciMn, resources.GetString("chkZbyvajiciMn.Error"));
			this.helpProvider.SetHelpKeyword(this.chkZbyvajiciMn, resources.GetString("chkZbyvajiciMn.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.chkZbyvajiciMn, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkZbyvajiciMn.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.chkZbyvajiciMn, resources.GetString("chkZbyvajiciMn.HelpString"));
			this.errorProvider.SetIconAlignment(this.chkZbyvajiciMn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkZbyvajiciMn.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.chkZbyvajiciMn, ((int)(resources.GetObject("chkZbyvajiciMn.IconPadding"))));
			this.chkZbyvajiciMn.Name = "chkZbyvajiciMn";
			this.toolTip.SetToolTip(this.chkZbyvajiciMn, resources.GetString("chkZbyvajiciMn.ToolTip"));
			this.toolTip.SetToolTipTitle(this.chkZbyvajiciMn, resources.GetString("chkZbyvajiciMn.ToolTipTitle"));
			this.chkZbyvajiciMn.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.rdDruhExpPlann);
			this.panel2.Controls.Add(this.rdDruhExpPlannMat);
			this.errorProvider.SetError(this.panel2, resources.GetString("panel2.Error"));
			this.helpProvider.SetHelpKeyword(this.panel2, resources.GetString("panel2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel2, resources.GetString("panel2.HelpString"));
			this.errorProvider.SetIconAlignment(this.panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel2, ((int)(resources.GetObject("panel2.IconPadding"))));
			this.panel2.Name = "panel2";
			this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
			this.toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
			this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
			// 
			// rdDruhExpPlann
			// 
			resources.ApplyResources(this.rdDruhExpPlann, "rdDruhExpPlann");
			this.rdDruhExpPlann.Checked = true;
			this.errorProvider.SetError(this.rdDruhExpPlann, resources.GetString("rdDruhExpPlann.Error"));
			this.helpProvider.SetHelpKeyword(this.rdDruhExpPlann, resources.GetString("rdDruhExpPlann.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.rdDruhExpPlann, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rdDruhExpPlann.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.rdDruhExpPlann, resources.GetString("rdDruhExpPlann.HelpString"));
			this.errorProvider.SetIconAlignment(this.rdDruhExpPlann, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdDruhExpPlann.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.rdDruhExpPlann, ((int)(resources.GetObject("rdDruhExpPlann.IconPadding"))));
			this.rdDruhExpPlann.Name = "rdDruhExpPlann";
			this.helpProvider.SetShowHelp(this.rdDruhExpPlann, ((bool)(resources.GetObject("rdDruhExpPlann.ShowHelp"))));
			this.rdDruhExpPlann.TabStop = true;
			this.toolTip.SetToolTip(this.rdDruhExpPlann, resources.GetString("rdDruhExpPlann.ToolTip"));
			this.toolTip.SetToolTipTitle(this.rdDruhExpPlann, resources.GetString("rdDruhExpPlann.ToolTipTitle"));
			// 
			// rdDruhExpPlannMat
			// 
			resources.ApplyResources(this.rdDruhExpPlannMat, "rdDruhExpPlannMat");
			this.errorProvider.SetError(this.rdDruhExpPlannMat, resources.GetString("rdDruhExpPlannMat.Error"));
			this.helpProvider.SetHelpKeyword(this.rdDruhExpPlannMat, resources.GetString("rdDruhExpPlannMat.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.rdDruhExpPlannMat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rdDruhExpPlannMat.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.rdDruhExpPlannMat, resources.GetString("rdDruhExpPlannMat.HelpString"));
			this.errorProvider.SetIconAlignment(this.rdDruhExpPlannMat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdDruhExpPlannMat.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.rdDruhExpPlannMat, ((int)(resources.GetObject("rdDruhExpPlannMat.IconPadding"))));
			this.rdDruhExpPlannMat.Name = "rdDruhExpPlannMat";
			this.helpProvider.SetShowHelp(this.rdDruhExpPlannMat, ((bool)(resources.GetObject("rdDruhExpPlannMat.ShowHelp"))));
			this.toolTip.SetToolTip(this.rdDruhExpPlannMat, resources.GetString("rdDruhExpPlannMat.ToolTip"));
			this.toolTip.SetToolTipTitle(this.rdDruhExpPlannMat, resources.GetString("rdDruhExpPlannMat.ToolTipTitle"));
			// 
			// wizardPage6
			// 
			resources.ApplyResources(this.wizardPage6, "wizardPage6");
			this.wizardPage6.Controls.Add(this.c1FlexGrid4);
			this.errorProvider.SetError(this.wizardPage6, resources.GetString("wizardPage6.Error"));
			this.wizardPage6.FullPage = false;
			this.helpProvider.SetHelpKeyword(this.wizardPage6, resources.GetString("wizardPage6.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.wizardPage6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage6.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.wizardPage6, resources.GetString("wizardPage6.HelpString"));
			this.errorProvider.SetIconAlignment(this.wizardPage6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage6.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.wizardPage6, ((int)(resources.GetObject("wizardPage6.IconPadding"))));
			this.wizardPage6.Name = "wizardPage6";
			this.wizardPage6.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage6, ((bool)(resources.GetObject("wizardPage6.ShowHelp"))));
			this.toolTip.SetToolTip(this.wizardPage6, resources.GetString("wizardPage6.ToolTip"));
			this.toolTip.SetToolTipTitle(this.wizardPage6, resources.GetString("wizardPage6.ToolTipTitle"));
			// 
			// c1FlexGrid4
			// 
			resources.ApplyResources(this.c1FlexGrid4, "c1FlexGrid4");
			this.c1FlexGrid4.BackColor = System.Drawing.SystemColors.Window;
			this.c1FlexGrid4.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.errorProvider.SetError(this.c1FlexGrid4, resources.GetString("c1FlexGrid4.Error"));
			this.c1FlexGrid4.ExtendLastCol = true;
			this.helpProvider.SetHelpKeyword(this.c1FlexGrid4, resources.GetString("c1FlexGrid4.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.c1FlexGrid4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1FlexGrid4.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.c1FlexGrid4, resources.GetString("c1FlexGrid4.HelpString"));
			this.errorProvider.SetIconAlignment(this.c1FlexGrid4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1FlexGrid4.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.c1FlexGrid4, ((int)(resources.GetObject("c1FlexGrid4.IconPadding"))));
			this.c1FlexGrid4.Name = "c1FlexGrid4";
			this.c1FlexGrid4.Rows.Count = 1;
			this.c1FlexGrid4.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
			this.c1FlexGrid4.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Editing;
			this.helpProvider.SetShowHelp(this.c1FlexGrid4, ((bool)(resources.GetObject("c1FlexGrid4.ShowHelp"))));
			this.c1FlexGrid4.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
			this.toolTip.SetToolTip(this.c1FlexGrid4, resources.GetString("c1FlexGrid4.ToolTip"));
			this.toolTip.SetToolTipTitle(this.c1FlexGrid4, resources.GetString("c1FlexGrid4.ToolTipTitle"));
			this.c1FlexGrid4.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid4_BeforeEdit);
			this.c1FlexGrid4.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid4_CellButtonClick);
			this.c1FlexGrid4.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid4_CellChanged);
			this.c1FlexGrid4.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fg_drawcell);
			// 
			// wizardPage7
			// 
			resources.ApplyResources(this.wizardPage7, "wizardPage7");
			this.wizardPage7.Controls.Add(this.label2);
			this.wizardPage7.Controls.Add(this.textBox3);
			this.wizardPage7.Controls.Add(this.button3);
			this.errorProvider.SetError(this.wizardPage7, resources.GetString("wizardPage7.Error"));
			this.wizardPage7.FullPage = false;
			this.helpProvider.SetHelpKeyword(this.wizardPage7, resources.GetString("wizardPage7.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.wizardPage7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage7.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.wizardPage7, resources.GetString("wizardPage7.HelpString"));
			this.errorProvider.SetIconAlignment(this.wizardPage7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage7.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.wizardPage7, ((int)(resources.GetObject("wizardPage7.IconPadding"))));
			this.wizardPage7.Name = "wizardPage7";
			this.wizardPage7.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage7, ((bool)(resources.GetObject("wizardPage7.ShowHelp"))));
			this.toolTip.SetToolTip(this.wizardPage7, resources.GetString("wizardPage7.ToolTip"));
			this.toolTip.SetToolTipTitle(this.wizardPage7, resources.GetString("wizardPage7.ToolTipTitle"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
			this.helpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
			this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
			this.label2.Name = "label2";
			this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
			// 
			// textBox3
			// 
			resources.ApplyResources(this.textBox3, "textBox3");
			this.errorProvider.SetError(this.textBox3, resources.GetString("textBox3.Error"));
			this.helpProvider.SetHelpKeyword(this.textBox3, resources.GetString("textBox3.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.textBox3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBox3.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.textBox3, resources.GetString("textBox3.HelpString"));
			this.errorProvider.SetIconAlignment(this.textBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox3.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.textBox3, ((int)(resources.GetObject("textBox3.IconPadding"))));
			this.textBox3.Name = "textBox3";
			this.helpProvider.SetShowHelp(this.textBox3, ((bool)(resources.GetObject("textBox3.ShowHelp"))));
			this.toolTip.SetToolTip(this.textBox3, resources.GetString("textBox3.ToolTip"));
			this.toolTip.SetToolTipTitle(this.textBox3, resources.GetString("textBox3.ToolTipTitle"));
			this.textBox3.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
			// 
			// button3
			// 
			resources.ApplyResources(this.button3, "button3");
			this.errorProvider.SetError(this.button3, resources.GetString("button3.Error"));
			this.helpProvider.SetHelpKeyword(this.button3, resources.GetString("button3.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.button3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button3.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.button3, resources.GetString("button3.HelpString"));
			this.errorProvider.SetIconAlignment(this.button3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button3.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.button3, ((int)(resources.GetObject("button3.IconPadding"))));
			this.button3.Name = "button3";
			this.helpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
			this.toolTip.SetToolTip(this.button3, resources.GetString("button3.ToolTip"));
			this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// wizardPage8
			// 
			resources.ApplyResources(this.wizardPage8, "wizardPage8");
			this.wizardPage8.Controls.Add(this.textBox4);
			this.errorProvider.SetError(this.wizardPage8, resources.GetString("wizardPage8.Error"));
			this.wizardPage8.FullPage = false;
			this.helpProvider.SetHelpKeyword(this.wizardPage8, resources.GetString("wizardPage8.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.wizardPage8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage8.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.wizardPage8, resources.GetString("wizardPage8.HelpString"));
			this.errorProvider.SetIconAlignment(this.wizardPage8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage8.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.wizardPage8, ((int)(resources.GetObject("wizardPage8.IconPadding"))));
			this.wizardPage8.Name = "wizardPage8";
			this.wizardPage8.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage8, ((bool)(resources.GetObject("wizardPage8.ShowHelp"))));
			this.toolTip.SetToolTip(this.wizardPage8, resources.GetString("wizardPage8.ToolTip"));
			this.toolTip.SetToolTipTitle(this.wizardPage8, resources.GetString("wizardPage8.ToolTipTitle"));
			// 
			// textBox4
			// 
			resources.ApplyResources(this.textBox4, "textBox4");
			this.errorProvider.SetError(this.textBox4, resources.GetString("textBox4.Error"));
			this.helpProvider.SetHelpKeyword(this.textBox4, resources.GetString("textBox4.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.textBox4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBox4.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.textBox4, resources.GetString("textBox4.HelpString"));
			this.errorProvider.SetIconAlignment(this.textBox4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox4.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.textBox4, ((int)(resources.GetObject("textBox4.IconPadding"))));
			this.textBox4.Name = "textBox4";
			this.helpProvider.SetShowHelp(this.textBox4, ((bool)(resources.GetObject("textBox4.ShowHelp"))));
			this.toolTip.SetToolTip(this.textBox4, resources.GetString("textBox4.ToolTip"));
			this.toolTip.SetToolTipTitle(this.textBox4, resources.GetString("textBox4.ToolTipTitle"));
			// 
			// openFileDialog1
			// 
			resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
			// 
			// frmExportSap
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.wizardControl1);
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Name = "frmExportSap";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmExportSap_Closing);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.wizardPage1.ResumeLayout(false);
			this.wizardPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
			this.wizardPage4KontrolaMJ.ResumeLayout(false);
			this.wizardPage5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid3)).EndInit();
			this.wizardPage5DruhExportu.ResumeLayout(false);
			this.wizardPage5DruhExportu.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.wizardPage6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid4)).EndInit();
			this.wizardPage7.ResumeLayout(false);
			this.wizardPage7.PerformLayout();
			this.wizardPage8.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	
		/// <summary>
		/// Stores the variant interface, then fills the unit and PKV lookup tables from server
		/// tables. Only rows with kod above 0 are read.
		/// </summary>
		public void Init(AspeServer.Interface.IVarianta varianta)
		{
			this.varianta = varianta;

			DataSet dsMJ = varianta.VratVlastnostiZTabulky("c_mj", new string[] { "kod","znacka", "znacka_jazyk"}, "kod>0");
			// The initial capacity is set to the row count, so filling the table does not need to
			// grow it.
			htMJ = new Hashtable(dsMJ.Tables[0].Rows.Count);
			foreach (DataRow row in dsMJ.Tables[0].Rows)
			{
                // The language-specific unit mark is used when it is not blank; otherwise the base
                // mark is used. A duplicate kod would throw here.
                if (row["znacka_jazyk"].ToString().Trim().Length == 0)
                {
				htMJ.Add(row["kod"], row["znacka"]);
			}
                else
                {
                    htMJ.Add(row["kod"], row["znacka_jazyk"]);
                }
            }
            

			// PKV types are loaded the same way; Add throws if the server returns the same kod
			// twice.
			DataSet dsPKV = varianta.VratVlastnostiZTabulky("c_kv_typy", new string[] {"kod", "znacka"} , "kod>0");
			htPKV = new Hashtable(dsPKV.Tables[0].Rows.Count);
			foreach (DataRow row in dsPKV.Tables[0].Rows)
			{
				htPKV.Add(row["kod"], row["znacka"]);
			}


			// Finish is disabled here and on every page entry; only page 8 enables it again, after
			// the export has run.
			this.wizardControl1.FinishButton.Enabled = false;
			// All three grids use fg_drawcell, so each one needs the two named styles.
			this.setStylesToGrid(this.c1FlexGrid1);
			this.setStylesToGrid(this.c1FlexGrid3);
			this.setStylesToGrid(this.c1FlexGrid4);

		}

		/// <summary>
		/// Adds the two named back-color styles that give the grid alternating row colors.
		/// </summary>
		private void setStylesToGrid(C1.Win.C1FlexGrid.C1FlexGrid grid)
		{
			// Both styles must exist before fg_drawcell runs, because it looks them up by name.
			grid.Styles.Add("lichy").BackColor = Color.White;
			// Each color channel is 0xCC, which is 204, giving a light grey.
			grid.Styles.Add("sudy").BackColor = Color.FromArgb(0xCC, 0xCC, 0xCC);
			grid.Styles["lichy"].ForeColor = Color.Black;
			grid.Styles["sudy"].ForeColor = Color.Black;
		}

		/// <summary>
		/// Binds the list of cost groups to the first grid. This runs on every entry to page 2, so
		/// the list is read fresh each time.
		/// </summary>
		private void reloadWizardPage2()
		{
			DataSet ds = varianta.SAPVratSeznamNO();
			c1FlexGrid1.DataSource = ds.Tables[0];
			// kod is hidden but stays in the table, because the check page reads it by column name
			// and ExportujData reads znacka from the same selected row.
			c1FlexGrid1.Cols["kod"].Visible = false;
			c1FlexGrid1.Cols["znacka"].Width = 200;
			c1FlexGrid1.Cols["znacka"].Caption = StringResource.GetString("strOdpadyZnacka");
			c1FlexGrid1.Cols["nazev"].Caption = StringResource.GetString("strNazev");
		}

		/// <summary>
		/// Runs the server-side unit check for kodNO and writes its log into txtLogMJ. It returns 0
		/// when the data passes; both the page-enter handler and button1_Click read the result.
		/// </summary>
		private int reloadwizardPage4KontrolaMJ()
		{
			int data_ok = 0;


			// 9999 is only the starting capacity; the builder grows if the server writes more.
			System.Text.StringBuilder log = new System.Text.StringBuilder(9999);

			try
			{
				// kodNO must already be set, which the page-enter handler does just before calling
				// this method.
				data_ok = varianta.KontrolaMJSap(kodNO, ref log);
				txtLogMJ.Text = log.ToString();
			}
			catch(Exception ex)
			{
				txtLogMJ.Text = StringResource.GetString("strPriKontroleNastalaChyba");
				txtLogMJ.Text += "\n-------------------------------------\n" + ex.Message;

				// The value 2 marks a check that threw an exception. Any value above 0 blocks Next
				// and shows the repair button.
				data_ok = 2;
			}
	
			return data_ok;
		}



		/// <summary>
		/// Loads the material mapping rows for kodNO into the third grid and sets up its column
		/// order, captions, editing and widths.
		/// </summary>
		private void reloadWizardPage5()
		{
			// The ERP material catalog is loaded only once per form instance. The mapping rows are
			// fetched again each time the page is entered.
			if (dsHmotySap == null)
			{
				dsHmotySap = varianta.VratVlastnostiZTabulky("v_hmoty_sap", new string[] {"kod", "znacka", "nazev", "mj"}, "kod>0");

				htHmotySap = new Hashtable(dsHmotySap.Tables[0].Rows.Count);
				foreach (DataRow row in dsHmotySap.Tables[0].Rows)
				{
					// Keys and values are both the ERP code; a duplicate code is kept once.
					htHmotySap[row["znacka"]] = row["znacka"];
				}
			}


			// When the server returns null the grid is unbound and the method returns early, so
			// the column setup below never looks for columns that are missing.
			dsHmoty = varianta.SAPVratPrevodHmot(this.kodNO);
			if (dsHmoty == null)
			{
				c1FlexGrid3.DataSource = null;
				return;
			}

			c1FlexGrid3.DataSource = dsHmoty.Tables[0];   

			// One list dialog is shared by both grids. It is filled again on each page so that it
			// offers the catalog that page needs.
			seznam.Init(dsHmotySap);

			// The moves run one after another, and each one shifts the columns already placed.
			// Because mj is moved to 3 after mj_angl, mj ends up before mj_angl, and kategorie is
			// inserted at 3 last.
			c1FlexGrid3.Cols.Move(c1FlexGrid3.Cols["znacka_potreby"].Index, 1);
			c1FlexGrid3.Cols.Move(c1FlexGrid3.Cols["nazev"].Index, 2);
			c1FlexGrid3.Cols.Move(c1FlexGrid3.Cols["mj_angl"].Index, 3);
			c1FlexGrid3.Cols.Move(c1FlexGrid3.Cols["mj"].Index, 3);
			c1FlexGrid3.Cols.Move(c1FlexGrid3.Cols["znacka_sap"].Index, 5);
			c1FlexGrid3.Cols.Move(c1FlexGrid3.Cols["nazev_sap"].Index, 6);
			c1FlexGrid3.Cols.Move(c1FlexGrid3.Cols["mj_sap"].Index, 7);
			c1FlexGrid3.Cols.Move(c1FlexGrid3.Cols["kategorie"].Index, 3);

			
			
			
			// Captions are set by column name, so they do not depend on the moves above.
			c1FlexGrid3.Cols["znacka_potreby"].Caption = StringResource.GetString("strZnackaASPE");
			c1FlexGrid3.Cols["nazev"].Caption = StringResource.GetString("strNazveASPE");
			c1FlexGrid3.Cols["mj_angl"].Caption = StringResource.GetString("strMJSAPKat");
			c1FlexGrid3.Cols["mj"].Caption = StringResource.GetString("strCsMjASPE");
			c1FlexGrid3.Cols["znacka_sap"].Caption = StringResource.GetString("strZnackaSAP");
			c1FlexGrid3.Cols["nazev_sap"].Caption = StringResource.GetString("strNazevSAP");
			c1FlexGrid3.Cols["mj_sap"].Caption = StringResource.GetString("strMjSAP");


			// The ellipsis combo list makes the cell show a button, and clicking that button
			// raises CellButtonClick, where the catalog dialog opens.
			c1FlexGrid3.Cols["znacka_sap"].ComboList = "...";
			c1FlexGrid3.Cols["kategorie"].ComboList = "...";

			// Only znacka_sap keeps editing enabled among the visible columns, so its button is
			// the one way to change a row here.
			c1FlexGrid3.Cols["znacka_potreby"].AllowEditing = false;			
			c1FlexGrid3.Cols["nazev"].AllowEditing = false;
			c1FlexGrid3.Cols["mj_angl"].AllowEditing = false;
			c1FlexGrid3.Cols["mj"].AllowEditing = false;
			c1FlexGrid3.Cols["nazev_sap"].AllowEditing = false;
			c1FlexGrid3.Cols["mj_sap"].AllowEditing = false;			
			
			// Hiding kategorie here means the material grid does not show the category button.
			c1FlexGrid3.Cols["kategorie"].Visible = false;
			c1FlexGrid3.Cols["k_kategorie"].Visible = false;
			c1FlexGrid3.Cols["k_typ_pkv"].Visible = false;
			c1FlexGrid3.Cols["pkv"].Visible = false;
			c1FlexGrid3.Cols["typ_sap"].Visible = false;
			c1FlexGrid3.Cols["k_mj"].Visible = false;
			c1FlexGrid3.Cols["celk_cena"].Visible = false;
			c1FlexGrid3.Cols["mnozstvi"].Visible = false;


			foreach (C1.Win.C1FlexGrid.Column col in c1FlexGrid3.Cols)
			{  // iterate through columns in 'grid'
				// Saved widths are keyed by column index, not by name. Changing the moves above
				// makes stored widths land on other columns.
				object val = AspeClient.Tools.Konfigurace.VratKonfiguraci("ExportSAP-FG3-COL" + col.Index, false);
				// A width is applied only if a stored int exists; otherwise the column keeps its
				// default width.
				if (val is int)
				{
					col.Width = (int)val;
				}
			}

		}

		/// <summary>
		/// Loads the subcontract mapping rows for kodNO into the fourth grid and sets up its
		/// columns in the same way as the material grid.
		/// </summary>
		private void reloadWizardPage6()
		{

			if (dsSubSap == null)
			{
				// The subcontract catalog is loaded only once, just like the material catalog on
				// page 5.
				dsSubSap = varianta.VratVlastnostiZTabulky("v_subdodavky_sap", new string[] {"kod", "znacka", "nazev", "mj"}, "kod>0");

				htSubSap = new Hashtable(dsSubSap.Tables[0].Rows.Count);
				foreach (DataRow row in dsSubSap.Tables[0].Rows)
				{
					// Add, unlike the indexer used on page 5, throws if the catalog has the same
					// code twice.
					htSubSap.Add(row["znacka"], row["znacka"]);
				}

			}


			// A null result unbinds the grid and returns early, just as on page 5.
			dsLimitky = varianta.SAPVratPrevodLimitek(this.kodNO);
			if (dsLimitky == null)
			{
				c1FlexGrid4.DataSource = null;
				return;
			}

			// The list dialog is switched to the subcontract catalog. After this, a material
			// button click uses this catalog until page 5 is entered again.
			seznam.Init(dsSubSap);

			c1FlexGrid4.DataSource = dsLimitky.Tables[0];  

			 // The moves run in order. After the eighth, the order is znacka_potreby 1, nazev 2,
			 // mj_angl 3, mj 4, pkv 5, znacka_sap 6, nazev_sap 7, mj_sap 8. Moving kategorie to 3
			 // then shifts the rest right, so mj_angl ends at 4 and mj_sap at 9.
			 c1FlexGrid4.Cols.Move(c1FlexGrid4.Cols["znacka_potreby"].Index, 1);
			 c1FlexGrid4.Cols.Move(c1FlexGrid4.Cols["nazev"].Index, 2);
			 c1FlexGrid4.Cols.Move(c1FlexGrid4.Cols["mj_angl"].Index, 3);
			 c1FlexGrid4.Cols.Move(c1FlexGrid4.Cols["mj"].Index, 4);
			 c1FlexGrid4.Cols.Move(c1FlexGrid4.Cols["pkv"].Index, 5);
			 c1FlexGrid4.Cols.Move(c1FlexGrid4.Cols["znacka_sap"].Index, 6);
			 c1FlexGrid4.Cols.Move(c1FlexGrid4.Cols["nazev_sap"].Index, 7);
			 c1FlexGrid4.Cols.Move(c1FlexGrid4.Cols["mj_sap"].Index, 8);
			 c1FlexGrid4.Cols.Move(c1FlexGrid4.Cols["kategorie"].Index, 3);

			 c1FlexGrid4.Cols["pkv"].Caption = StringResource.GetString("strPKV");

			 c1FlexGrid4.Cols["znacka_potreby"].Caption = StringResource.GetString("strZnackaASPE");
			 c1FlexGrid4.Cols["nazev"].Caption = StringResource.GetString("strNazveASPE");
			 c1FlexGrid4.Cols["mj_angl"].Caption = StringResource.GetString("strMJSAPKat");
			 c1FlexGrid4.Cols["mj"].Caption = StringResource.GetString("strCsMjASPE");
			 c1FlexGrid4.Cols["znacka_sap"].Caption = StringResource.GetString("strZnackaSAP");
			 c1FlexGrid4.Cols["nazev_sap"].Caption = StringResource.GetString("strNazevSAP");
			 c1FlexGrid4.Cols["mj_sap"].Caption = StringResource.GetString("strMjSAP");

			 c1FlexGrid4.Cols["znacka_sap"].ComboList = "...";
			 c1FlexGrid4.Cols["kategorie"].ComboList = "...";

			 c1FlexGrid4.Cols["znacka_potreby"].AllowEditing = false;
			 c1FlexGrid4.Cols["nazev"].AllowEditing = false;
			 c1FlexGrid4.Cols["mj_angl"].AllowEditing = false;
			 c1FlexGrid4.Cols["mj"].AllowEditing = false;

			 c1FlexGrid4.Cols["znacka_sap"].AllowEditing = true;
			 c1FlexGrid4.Cols["nazev_sap"].AllowEditing = false;
			 c1FlexGrid4.Cols["mj_sap"].AllowEditing = false;

			 c1FlexGrid4.Cols["k_kategorie"].Visible = false;
			 c1FlexGrid4.Cols["k_typ_pkv"].Visible = false;
			 // Unlike the material grid, pkv is shown here, and kategorie stays visible, so its
			 // category button can be used.
			 c1FlexGrid4.Cols["pkv"].Visible = true;
			 c1FlexGrid4.Cols["typ_sap"].Visible = false;
			 c1FlexGrid4.Cols["k_mj"].Visible = false;
			 c1FlexGrid4.Cols["celk_cena"].Visible = false;
			 c1FlexGrid4.Cols["mnozstvi"].Visible = false;


			foreach (C1.Win.C1FlexGrid.Column col in c1FlexGrid4.Cols)
			{  // iterate through columns in 'grid'
				// Uses the same index-keyed width scheme as page 5, but with its own FG4 prefix.
				object val = AspeClient.Tools.Konfigurace.VratKonfiguraci("ExportSAP-FG4-COL" + col.Index, false);
				if (val is int)
				{
					col.Width = (int)val;
				}
			}


		}

		/// <summary>
		/// Dispatches on the page Name. The names in the switch must match the Name values set in
		/// InitializeComponent, or a page gets no setup.
		/// </summary>
		private void wizardControl1_WizardPageEnter(Crownwood.Magic.Controls.WizardPage wp, Crownwood.Magic.Controls.WizardControl wc)
		{
			wp.BringToFront();

			// Finish starts disabled on every page; only the wizardPage8 case turns it on.
			wizardControl1.FinishButton.Enabled = false;


			switch (wp.Name)
			{
				case "wizardPage2":
                    Cursor = Cursors.WaitCursor;
					wizardControl1.FinishButton.Enabled = false;
					this.reloadWizardPage2();
                    Cursor = Cursors.Default;

				
					break;
				
				case "wizardPage4KontrolaMJ":
                    Cursor = Cursors.WaitCursor;
                    wizardControl1.FinishButton.Enabled = false;
					// c1FlexGrid1_RowColChange keeps Next disabled while the header row is
					// current, so this is normally reached with a data row selected.
					if (c1FlexGrid1.Row > 0)
					{
						// If no data row is selected, the code from the previous pass is kept. Row
						// 0 is the header.
						kodNO = (int)c1FlexGrid1[c1FlexGrid1.Row, "kod"];
					}
					int data_ok = reloadwizardPage4KontrolaMJ();
					// Any result above 0 keeps the user on this page until the repair dialog or a
					// new check clears it.
					if (data_ok > 0)
					{
						wizardControl1.NextButton.Enabled = false;
						button1.Visible = true;
					}
					else
					{
						wizardControl1.NextButton.Enabled = true;
						button1.Visible = false;
					}

                    Cursor = Cursors.Default;


					break;
				
				case "wizardPage5":
                    // The material grid is filled each time this page is entered, because this
                    // page comes before the choice page in the page order.
                    Cursor = Cursors.WaitCursor;
                    wizardControl1.FinishButton.Enabled = false;
                    this.reloadWizardPage5();
                    Cursor = Cursors.Default;
					break;
                case "wizardPage6":
                    // The subcontract grid is reloaded only for the plan-with-mapping option. In
                    // plan-only mode it keeps whatever it held before.
                    if (this.rdDruhExpPlannMat.Checked)
                    {
                        Cursor = Cursors.WaitCursor;
                        wizardControl1.FinishButton.Enabled = false;
                        this.reloadWizardPage6();
                        Cursor = Cursors.Default;
                    }
				
					break;
                // The file page needs no server call; only the Next state is set.
                case "wizardPage7":
                    Cursor = Cursors.WaitCursor;
                    wizardControl1.FinishButton.Enabled = false;
                    // Next needs a target file path. The text-changed handler keeps this in step.
                    wizardControl1.NextButton.Enabled = (textBox3.Text != "");
                    Cursor = Cursors.Default;
		
					break;
				// Because the export runs on entry, going Back and then Next again runs it once
				// more and overwrites the files.
				case "wizardPage8":
                    Cursor = Cursors.WaitCursor;
					// The export itself runs when the last page is entered. Finish stays disabled
					// until it has run, whether it succeeded or not.
					this.ExportujData();
					wizardControl1.FinishButton.Enabled = true;
                    Cursor = Cursors.Default;
					break;
			}
		}

		/// <summary>
		/// Runs on page 2 as the selection moves. Row 0 is the header, so Next is enabled only on a
		/// data row.
		/// </summary>
		private void c1FlexGrid1_RowColChange(object sender, EventArgs e)
		{
			if (c1FlexGrid1.Row > 0)
			{
				wizardControl1.NextButton.Enabled = true;
			}
			else
			{
				wizardControl1.NextButton.Enabled = false;
			}
		}

		/// <summary>
		/// Wired to both Cancel and Finish, so the form returns DialogResult.Cancel in both cases.
		/// </summary>
		private void wizardControl1_CancelClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Saves the widths of both mapping grids under keys that combine a grid prefix with the
		/// column index.
		/// </summary>
		private void ulozSirkySloupcu()
		{
			foreach (C1.Win.C1FlexGrid.Column col in c1FlexGrid3.Cols)
			{
				// Widths are stored by index, to match the keys read in the reload methods.
				AspeClient.Tools.Konfigurace.ZapisKonfiguraci("ExportSAP-FG3-COL" + col.Index, col.Width, false);
			}

			foreach (C1.Win.C1FlexGrid.Column col in c1FlexGrid4.Cols)
			{
				AspeClient.Tools.Konfigurace.ZapisKonfiguraci("ExportSAP-FG4-COL" + col.Index, col.Width, false);
			}
		}

		/// <summary>
		/// Lets the user pick the target file and remembers its folder in the current user's
		/// registry.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			// The folder used last time is remembered per user in the registry and offered as the
			// starting folder.
			Microsoft.Win32.RegistryKey aspeSettings = 
					Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ASPE 9");
			if (aspeSettings != null)
			{
				object tmp = (object) aspeSettings.GetValue("SAP_cesta_export");
				if (tmp is string)
				{
					saveFileDialog1.InitialDirectory = tmp.ToString();
				}
			}

			// If the dialog is cancelled, the path box and the stored folder are left as they
			// were.
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// Setting the text raises textBox3_TextChanged, which enables Next.
				textBox3.Text = saveFileDialog1.FileName;
				
				// CreateSubKey opens the key for writing and creates it if needed; the OpenSubKey
				// above opened it read-only.
				aspeSettings = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\ASPE 9");
				if (aspeSettings != null)
				{
					// Only the folder is stored, not the file name.
					aspeSettings.SetValue("SAP_cesta_export", System.IO.Path.GetDirectoryName(saveFileDialog1.FileName));
				}
			}
		}

	

		/// <summary>
		/// Reacts only to a string value placed in the znacka_sap column of the subcontract grid.
		/// </summary>
		private void c1FlexGrid4_CellChanged(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
				if (c1FlexGrid4.Cols[e.Col].Name == "znacka_sap")
				{
					if (c1FlexGrid4[e.Row, "znacka_sap"] is String)
					{
						DataRow[] tmpRows = dsSubSap.Tables[0].Select("znacka = '" + c1FlexGrid4[e.Row, "znacka_sap"].ToString().Trim() + "'");
					}
				}


		}

		/// <summary>
		/// Runs the export into up to two files and writes a log next to them. A chyba value of 0
		/// means success, and any other value ends in the "not exported" line.
		/// </summary>
		private void ExportujData()
		{
			// These two lines are replaced by the Zbytky text once SapExport returns, so they
			// remain in the log only when it throws.
			textBox4.Text = StringResource.GetString("strExportujiSeData");

			textBox4.Text += StringResource.GetString("strZpracovaniPolozek");

			// These three strings are filled by SapExport through ref and then shown as the export
			// log.
			string Zbytky = "";
				string LogAllN = "";
				string LogAllU = "";
			int chyba = 0;
			try
			{
				// The first file is written next to the chosen path with "A" added to its name, in
				// the system default code page. For example, C:\x\exp.txt becomes C:\x\expA.txt;
				// the second pass writes expU.txt in UTF-8, and the log goes to exp.log.
				using (System.IO.StreamWriter export = new System.IO.StreamWriter(System.IO.Path.GetDirectoryName(textBox3.Text) + "\\" + System.IO.Path.GetFileNameWithoutExtension(textBox3.Text) + "A" + System.IO.Path.GetExtension(textBox3.Text), false, System.Text.Encoding.Default))
				{

					// The cost group code is read from the row still selected on page 2, so that
					// grid must keep its selection while the wizard runs.
					chyba = varianta.SapExport(export, this.kodNO, c1FlexGrid1[c1FlexGrid1.Row, "znacka"].ToString().Trim(), ref Zbytky, ref LogAllN, ref LogAllU, chkZbyvajiciMn.Checked);

					// In plan-only mode the log shows only Zbytky.
					if (rdDruhExpPlann.Checked)
					{

		
						// In plan-only mode only bit 1 of the result stops the export. Any other
						// bits are cleared, so the second file is still written.
						if ((chyba & 1) == 0)
						{
							// For example, a result of 4 has bit 1 clear, so chyba becomes 0 and
							// the UTF-8 file is written. A result of 5 stays 5, the second file is
							// skipped and the failure line is shown.
							chyba = 0;
								export.Close();
						}

						textBox4.Text = Zbytky;
					}
					else
					{
						// In the full mode any non-zero result stops the second file.
						if (chyba == 0)
						{
								export.Close();
						}
						// The full mode shows all three logs one after the other.
						textBox4.Text = Zbytky + LogAllN + LogAllU;
					}
				}

					// The second file is written only when chyba is 0 after the mode-specific
					// handling above.
					if (chyba == 0)
					{
						using (System.IO.StreamWriter export2 = new System.IO.StreamWriter(System.IO.Path.GetDirectoryName(textBox3.Text) + "\\" + System.IO.Path.GetFileNameWithoutExtension(textBox3.Text) + 
							"U" + System.IO.Path.GetExtension(textBox3.Text), false, System.Text.Encoding.UTF8))
						{
							// The second pass runs the same export again into the UTF-8 file. The
							// ref logs from the first pass are overwritten, and its return value
							// is not checked.
							varianta.SapExport(export2, this.kodNO, c1FlexGrid1[c1FlexGrid1.Row, "znacka"].ToString().Trim(), ref Zbytky, ref LogAllN, ref LogAllU, chkZbyvajiciMn.Checked);
							export2.Close();
						}
					}

			}
			catch (Exception ex)
			{
				// The value 8 marks an exception, as opposed to a result code returned by
				// SapExport. It always ends in the "not exported" message.
				chyba = 8;
				// The error text is added after the current text, so the header lines or the logs
				// already shown are kept.
				textBox4.Text += StringResource.GetString("strExportChyba");
				textBox4.Text += ex.Message;
			}

			// The log is written even when the export failed. It holds the page text as it was
			// before the success or failure line is added below.
			string logFile = System.IO.Path.GetDirectoryName(textBox3.Text) + "\\" + System.IO.Path.GetFileNameWithoutExtension(textBox3.Text) + ".log";

			// The log is UTF-8 and replaces any earlier log with the same name.
			using (System.IO.StreamWriter log = new System.IO.StreamWriter(logFile, false, System.Text.Encoding.UTF8))
			{
				log.Write(textBox4.Text);
				log.Close();
			}

			// The status line is added only on the page; the log file ends before it.
			if (chyba == 0)
			{
				textBox4.Text += StringResource.GetString("strExportProbehlUspesne");
			}
			else
			{
				textBox4.Text += StringResource.GetString("strExportNebylProveden");
			}

			// Tells the user where the log was saved.
			textBox4.Text += "\n" + StringResource.GetString("strLogSaveFile") + " " + logFile;
		}

		/// <summary>
		/// Any non-empty text enables Next; an empty box disables it.
		/// </summary>
		private void textBox3_TextChanged(object sender, System.EventArgs e)
		{
				wizardControl1.NextButton.Enabled = (textBox3.Text != "");
		}

		/// <summary>
		/// Handles the ellipsis buttons of the subcontract grid: znacka_sap opens the catalog list,
		/// and kategorie opens the category drop-down.
		/// </summary>
		private void c1FlexGrid4_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if (c1FlexGrid4.Cols[e.Col].Name == "znacka_sap")
			{
				// The list is filtered by the item's own unit of measure; for materials the
				// English unit is used instead.
				seznam.Nastav("S", c1FlexGrid4[e.Row, "mj"].ToString().Trim(),"");
				// The row changes only when the dialog returns OK with a positive Kod; any other
				// outcome leaves it untouched.
				if (seznam.ShowDialog() == DialogResult.OK)
				{
					if(seznam.Kod > 0)
					{
						// The chosen kod is looked up in the cached subcontract catalog to get the
						// code, unit and name shown in the row.
						DataRow[] rows = dsSubSap.Tables[0].Select("kod = " + seznam.Kod);

						if (rows.Length > 0)
						{
							// The grid cells are updated before the mapping is saved on the
							// server, so a failing server call leaves the grid already changed.
							c1FlexGrid4[e.Row, "znacka_sap"] = rows[0]["znacka"];
							c1FlexGrid4[e.Row, "mj_sap"] = rows[0]["mj"];
							c1FlexGrid4[e.Row, "nazev_sap"] = rows[0]["nazev"];

							// Missing PKV type or unit values are sent as the text "null". A unit
							// code of 0 or less counts as missing.
							varianta.SapNastavPrevodSubdodavek(c1FlexGrid4[e.Row, "znacka_potreby"].ToString().Trim(), 
								rows[0]["znacka"].ToString().Trim(),
								(c1FlexGrid4[e.Row, "k_typ_pkv"] is Int32)? c1FlexGrid4[e.Row, "k_typ_pkv"].ToString().Trim() : "null",
								(c1FlexGrid4[e.Row, "k_mj"] is Int32 && (int)c1FlexGrid4[e.Row, "k_mj"] > 0) ? c1FlexGrid4[e.Row, "k_mj"].ToString().Trim() : "null");
						}
					}
				}
			}


			if (c1FlexGrid4.Cols[e.Col].Name == "kategorie")
			{
				// This one-row table exists only to give the drop-down a DataRow with the two
				// columns it fills.
				DataTable dt = new DataTable();
				dt.Columns.Add("k_kategorie", typeof(int));
				dt.Columns.Add("k_kategorie-c_kategorie-znacka", typeof(string));
				DataRow dr = dt.NewRow();

				// The category drop-down writes into these two grid cells, so their old values are
				// saved here and put back after it closes.
				object val1 = c1FlexGrid4[e.Row, e.Col - 1];
				object val2 = c1FlexGrid4[e.Row, e.Col];

				// Categories come from the server, filtered by the subquery in the condition.
				DataSet ds = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("c_kategorie", new string[]{"znacka", "nazev", "kod"},
					"k_predch in (select k_kategorie from c_typy_zatrideni where typ_zatrideni=9)");

				Form fkat = new AspeClient.SdileneCtrls.ucKategorieMultiColumnDropDown(c1FlexGrid4, e.Row, e.Col, ds.Tables[0], 10, dr, false);
				fkat.ShowInTaskbar = false;
				// The dialog fills dr; k_kategorie stays DBNull if nothing was chosen.
				fkat.ShowDialog();	//musí být ShowDlg

                // Here the change is applied only when a category was chosen. The material grid
                // applies it without this check.
                if (dr["k_kategorie"] is int)
                {


				c1FlexGrid4[e.Row, e.Col - 1] = val1;
				c1FlexGrid4[e.Row, e.Col] = val2;

				c1FlexGrid4[e.Row, "kategorie"] = dr["k_kategorie-c_kategorie-znacka"];

				// The old k_kategorie is passed before the grid cell is updated below. Swapping
				// these steps would pass the new value twice.
				varianta.SapNastavKategoriiSubdodavek(this.kodNO, c1FlexGrid4[e.Row, "znacka_potreby"].ToString().TrimEnd(), 
					c1FlexGrid4[e.Row, "k_mj"], c1FlexGrid4[e.Row, "k_kategorie"], dr["k_kategorie"]);

				c1FlexGrid4[e.Row, "k_kategorie"] = dr["k_kategorie"];
			}
		}
		}

		/// <summary>
		/// Blocks editing of the ERP code cell in the material grid, so the catalog button cannot
		/// be used on rows with a blank unit.
		/// </summary>
		private void c1FlexGrid3_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if (c1FlexGrid3.Cols[e.Col].Name == "znacka_sap")
			{
				// ERP code selection is blocked for rows whose unit is blank. A null unit does not
				// block it.
				if (c1FlexGrid3[e.Row, "mj"] != null && c1FlexGrid3[e.Row, "mj"].ToString().Trim() == "")
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Handles the material grid's buttons, the same way as the subcontract handler, but with
		/// the material catalog and "M" as the first argument of Nastav.
		/// </summary>
		private void c1FlexGrid3_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if (c1FlexGrid3.Cols[e.Col].Name == "znacka_sap")
			{
				// The list is filtered by mj_angl; a null value there would throw on ToString.
				seznam.Nastav("M", c1FlexGrid3[e.Row, "mj_angl"].ToString().Trim(),"");
				if (seznam.ShowDialog() == DialogResult.OK)
				{
					if(seznam.Kod > 0)
					{
						// The chosen kod is looked up in the cached material catalog.
						DataRow[] rows = dsHmotySap.Tables[0].Select("kod = " + seznam.Kod);

						if (rows.Length > 0)
						{
							c1FlexGrid3[e.Row, "znacka_sap"] = rows[0]["znacka"];
							c1FlexGrid3[e.Row, "nazev_sap"] = rows[0]["nazev"];
							c1FlexGrid3[e.Row, "mj_sap"] = rows[0]["mj"];

							// The PKV type argument is always "null" for materials. The unit
							// argument uses the ERP unit just written into the row.
							varianta.SapNastavPrevodHmot(c1FlexGrid3[e.Row, "znacka_potreby"].ToString().Trim(), 
								rows[0]["znacka"].ToString().Trim(),
								"null",
								(c1FlexGrid3[e.Row, "mj_sap"] is String) ? c1FlexGrid3[e.Row, "mj_sap"].ToString().Trim() : "null");
						}
					}
				}
			}


			// If the drop-down closes without a choice, the cells below get the DBNull values
			// still held in dr.
			if (c1FlexGrid3.Cols[e.Col].Name == "kategorie")
			{
				DataTable dt = new DataTable();
				dt.Columns.Add("k_kategorie", typeof(int));
				dt.Columns.Add("k_kategorie-c_kategorie-znacka", typeof(string));
				DataRow dr = dt.NewRow();

				// kategorie is at index 3 after the moves, so e.Col - 1 is column 2, which is
				// nazev.
				object val1 = c1FlexGrid3[e.Row, e.Col - 1];
				object val2 = c1FlexGrid3[e.Row, e.Col];

				DataSet ds = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("c_kategorie", new string[]{"znacka", "nazev", "kod"},
					"k_predch in (select k_kategorie from c_typy_zatrideni where typ_zatrideni=9)");

				Form fkat = new AspeClient.SdileneCtrls.ucKategorieMultiColumnDropDown(c1FlexGrid3, e.Row, e.Col, ds.Tables[0], 10, dr, false);
				fkat.ShowInTaskbar = false;
				fkat.ShowDialog();	//musí být ShowDlg
				
				c1FlexGrid3[e.Row, e.Col - 1] = val1;
				c1FlexGrid3[e.Row, e.Col] = val2;

				c1FlexGrid3[e.Row, "kategorie"] = dr["k_kategorie-c_kategorie-znacka"];

				varianta.SapNastavKategoriiHmot(this.kodNO, c1FlexGrid3[e.Row, "znacka_potreby"].ToString().TrimEnd(), 
					c1FlexGrid3[e.Row, "k_mj"], c1FlexGrid3[e.Row, "k_kategorie"], dr["k_kategorie"]);

				c1FlexGrid3[e.Row, "k_kategorie"] = dr["k_kategorie"];

			}

		}

		/// <summary>
		/// Blocks editing of the ERP code cell in the subcontract grid, so its catalog button
		/// cannot be used on such rows.
		/// </summary>
		private void c1FlexGrid4_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if (c1FlexGrid4.Cols[e.Col].Name == "znacka_sap")
			{
				// For subcontracts, selection is blocked when the category is blank.
				if (c1FlexGrid4[e.Row, "kategorie"] != null && c1FlexGrid4[e.Row, "kategorie"].ToString().Trim() == "")
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Runs on every close, whichever button ended the wizard.
		/// </summary>
		private void frmExportSap_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Column widths are saved every time the form closes, including after Cancel.
			ulozSirkySloupcu();
		}

		/// <summary>
		/// Saves the unit check log to a file the user picks.
		/// </summary>
		private void lnkUlozitKontroluMJ_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*" ;
			// The index is 1-based, so 2 selects the "All files" filter.
			saveFileDialog.FilterIndex = 2 ;
			saveFileDialog.RestoreDirectory = true ;

			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				// PlainText writes the text without rich-text formatting.
				txtLogMJ.SaveFile(saveFileDialog.FileName, RichTextBoxStreamType.PlainText);
			}
		}

		private void wizardControl1_WizardPageLeave(Crownwood.Magic.Controls.WizardPage wp, Crownwood.Magic.Controls.WizardControl wc)
		{
		}

		/// <summary>
		/// Runs when Next is pressed, before the wizard moves on.
		/// </summary>
		private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (wizardPage5DruhExportu.Selected && rdDruhExpPlann.Checked)
			{
				// Page index 5 is wizardPage6 in the page order set in InitializeComponent. For a
				// plan-only export this jump leaves the material and subcontract mapping behind.
				// If pages are added or reordered, this index must change too.
				wizardControl1.SelectedIndex = 5;//tady proste preskoci vsechno
			}
		}

		/// <summary>
		/// Runs when Back is pressed on any page; only the file page in plan-only mode is
		/// redirected.
		/// </summary>
		private void wizardControl1_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (wizardPage7.Selected && rdDruhExpPlann.Checked)
			{
				// Page index 4 is wizardPage5DruhExportu, so going Back from the file page in
				// plan-only mode lands on the choice page again. It must follow the page order
				// just like the Next jump.
				wizardControl1.SelectedIndex = 4;//tady proste preskoci vsechno
			}
		}

		private void wizardControl1_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Opens the unit repair dialog for the current cost group and decides afterwards whether
		/// Next may be used.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			// This collects the distinct stage codes of the items in the chosen cost group. The
			// repair dialog gets them as a list of ints.
			DataSet tmp = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("select distinct e.kod from v_polozky_no p inner join r_etapy_var e on e.kod = dbo.uf_VratPredchudceStrom(dbo.uf_vratkodrstrom(p.k_polozka, 'r_polozky'), 12, null, 1) where p.k_no = " + this.kodNO);
			ArrayList al = new ArrayList(tmp.Tables[0].Rows.Count);
			int i = 0;
			foreach(DataRow dr in tmp.Tables[0].Rows)
			{
				// The cast assumes kod comes back as a 32-bit int; any other type would throw
				// here.
				al.Add((int)dr["kod"]);
				i++;
			}

			frmSapOpravaMJ frm = new frmSapOpravaMJ();
			// The dialog gets the variant interface, kodNO and the stage codes collected above.
			frm.Init(AktualniV.Varianta.IVar, this.kodNO, al);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				// After the repair dialog returns OK the check is not run again, and Next is
				// enabled at once. After any other result the check is repeated.
				txtLogMJ.Text = StringResource.GetString("strOpravaMJOK");
				wizardControl1.NextButton.Enabled = true;
				button1.Visible = false;
			}
			else
			{
				// The check runs again, so the log and the Next state reflect what is on the
				// server after the dialog closes.
				if (reloadwizardPage4KontrolaMJ() > 0)
				{
					wizardControl1.NextButton.Enabled = false;
					button1.Visible = true;
				}
				else
				{
					wizardControl1.NextButton.Enabled = true;
					button1.Visible = false;
				}
			}
		}

		/// <summary>
		/// Shared OwnerDrawCell handler for all three grids; it only picks a style by row parity.
		/// </summary>
		private void fg_drawcell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e) 
		{  
			// The handler is wired only to flex grids, so the cast gives the grid that raised the
			// event.
			C1.Win.C1FlexGrid.C1FlexGrid fg = sender as C1.Win.C1FlexGrid.C1FlexGrid;
			// Even rows, including the header row 0, get the white "lichy" style; odd rows get the
			// grey one.
			if ((e.Row % 2) == 0)
			{
				e.Style = fg.Styles["lichy"];
			}
			else
			{
				e.Style = fg.Styles["sudy"];
			}
		}



	}
}
