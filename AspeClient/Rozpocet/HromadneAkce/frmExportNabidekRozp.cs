/*
 * Shows a three-page wizard over the objects at the lowest levels of the current Varianta, which
 * the constructor loads once into dt and binds to the grid. On the first page the user picks a
 * file with the open dialog, and the chosen filter is kept in the configuration. Arriving on the
 * last page queues a thread-pool worker and blocks in a modal progress window. The worker walks
 * dt's rows, posts one result line per row to listBox1 on the UI thread, steps the bar, and closes
 * the window through End when it finishes or is aborted.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using System.IO;
using System.Data;

using C1.Win.C1TrueDBGrid;
using C1.Win.C1Input;
using Aspose.Cells;
using System.Resources;
using System.Linq;

using QuareNia.Tools;
using AspeClient.Tools;
using Konfigurace = AspeClient.Tools.Konfigurace;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Progress;

namespace AspeClient.Rozpocet.HromadneAkce
{
	/// <summary>
	/// errorProvider, helpProvider and toolTip are not declared here; they come from
	/// AldemexBaseForm, and InitializeComponent uses them as extenders on every control.
	/// </summary>
	public class frmExportNabidekRozp: AldemexBaseForm
	{
		private System.ComponentModel.IContainer components;
        private WizardControl wizardControl1;
        private WizardPage wizardPage1;
        private WizardPage wizardPage2;
        private WizardPage wizardPage3;
        private ListBox listBox1;
        private PictureBox pictureBox1;
        private ComboBox comboBoxTypSouboru;
        private TextBox textBoxSoubor;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private ImageList imageList1;
        private OpenFileDialog openFileDialog1;
        private Label label3;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        private Button button2;
        private Label label4;
        private Label label5;
        /// <summary>
        /// Stays null at design time. Otherwise it is both the grid's DataSource and the table
        /// DoSomeWork walks, so its rows must have the columns pouzit, znacka and nazev.
        /// </summary>
        private DataTable dt;

		public frmExportNabidekRozp()
		{
			// Must run before the data load so that c1FlexGrid1 exists when DataSource is set.
			InitializeComponent();
            // Skips loading the data at design time, when a designer host is present, so the form
            // designer can open without a live Varianta.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                dt = AktualniV.Varianta.IVar.VratSeznamObjektuNaNejnizsichUrovnich();
                c1FlexGrid1.DataSource = dt;
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportNabidekRozp));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.button2 = new System.Windows.Forms.Button();
            this.comboBoxTypSouboru = new System.Windows.Forms.ComboBox();
            this.textBoxSoubor = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.wizardPage3.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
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
            this.wizardPage2,
            this.wizardPage3,
            this.wizardPage1});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.button2);
            this.wizardPage2.Controls.Add(this.comboBoxTypSouboru);
            this.wizardPage2.Controls.Add(this.textBoxSoubor);
            this.wizardPage2.Controls.Add(this.label4);
            this.wizardPage2.Controls.Add(this.label5);
            this.wizardPage2.Controls.Add(this.pictureBox1);
            this.errorProvider.SetError(this.wizardPage2, resources.GetString("wizardPage2.Error"));
            this.wizardPage2.FullPage = false;
            this.helpProvider.SetHelpKeyword(this.wizardPage2, resources.GetString("wizardPage2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.wizardPage2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.wizardPage2, resources.GetString("wizardPage2.HelpString"));
            this.errorProvider.SetIconAlignment(this.wizardPage2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.wizardPage2, ((int)(resources.GetObject("wizardPage2.IconPadding"))));
            this.wizardPage2.Name = "wizardPage2";
            this.toolTip.SetToolTip(this.wizardPage2, resources.GetString("wizardPage2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.errorProvider.SetError(this.button2, resources.GetString("button2.Error"));
            this.helpProvider.SetHelpKeyword(this.button2, resources.GetString("button2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button2, resources.GetString("button2.HelpString"));
            this.errorProvider.SetIconAlignment(this.button2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.button2, ((int)(resources.GetObject("button2.IconPadding"))));
            this.button2.Name = "button2";
            this.toolTip.SetToolTip(this.button2, resources.GetString("button2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button1_Click);
            // 
            // comboBoxTypSouboru
            // 
            resources.ApplyResources(this.comboBoxTypSouboru, "comboBoxTypSouboru");
            this.comboBoxTypSouboru.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.comboBoxTypSouboru, resources.GetString("comboBoxTypSouboru.Error"));
            this.helpProvider.SetHelpKeyword(this.comboBoxTypSouboru, resources.GetString("comboBoxTypSouboru.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.comboBoxTypSouboru, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBoxTypSouboru.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.comboBoxTypSouboru, resources.GetString("comboBoxTypSouboru.HelpString"));
            this.errorProvider.SetIconAlignment(this.comboBoxTypSouboru, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxTypSouboru.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBoxTypSouboru, ((int)(resources.GetObject("comboBoxTypSouboru.IconPadding"))));
            this.comboBoxTypSouboru.Items.AddRange(new object[] {
            resources.GetString("comboBoxTypSouboru.Items")});
            this.comboBoxTypSouboru.Name = "comboBoxTypSouboru";
            this.toolTip.SetToolTip(this.comboBoxTypSouboru, resources.GetString("comboBoxTypSouboru.ToolTip"));
            this.toolTip.SetToolTipTitle(this.comboBoxTypSouboru, resources.GetString("comboBoxTypSouboru.ToolTipTitle"));
            // 
            // textBoxSoubor
            // 
            resources.ApplyResources(this.textBoxSoubor, "textBoxSoubor");
            this.errorProvider.SetError(this.textBoxSoubor, resources.GetString("textBoxSoubor.Error"));
            this.helpProvider.SetHelpKeyword(this.textBoxSoubor, resources.GetString("textBoxSoubor.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.textBoxSoubor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBoxSoubor.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.textBoxSoubor, resources.GetString("textBoxSoubor.HelpString"));
            this.errorProvider.SetIconAlignment(this.textBoxSoubor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxSoubor.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBoxSoubor, ((int)(resources.GetObject("textBoxSoubor.IconPadding"))));
            this.textBoxSoubor.Name = "textBoxSoubor";
            this.toolTip.SetToolTip(this.textBoxSoubor, resources.GetString("textBoxSoubor.ToolTip"));
            this.toolTip.SetToolTipTitle(this.textBoxSoubor, resources.GetString("textBoxSoubor.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.errorProvider.SetError(this.label4, resources.GetString("label4.Error"));
            this.helpProvider.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
            this.errorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.errorProvider.SetError(this.label5, resources.GetString("label5.Error"));
            this.helpProvider.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
            this.errorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.Name = "label5";
            this.toolTip.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.errorProvider.SetError(this.pictureBox1, resources.GetString("pictureBox1.Error"));
            this.helpProvider.SetHelpKeyword(this.pictureBox1, resources.GetString("pictureBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.pictureBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.pictureBox1, resources.GetString("pictureBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.pictureBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.pictureBox1, ((int)(resources.GetObject("pictureBox1.IconPadding"))));
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.pictureBox1, resources.GetString("pictureBox1.ToolTipTitle"));
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.listBox1);
            this.wizardPage3.Controls.Add(this.label3);
            this.errorProvider.SetError(this.wizardPage3, resources.GetString("wizardPage3.Error"));
            this.wizardPage3.FullPage = false;
            this.helpProvider.SetHelpKeyword(this.wizardPage3, resources.GetString("wizardPage3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.wizardPage3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.wizardPage3, resources.GetString("wizardPage3.HelpString"));
            this.errorProvider.SetIconAlignment(this.wizardPage3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.wizardPage3, ((int)(resources.GetObject("wizardPage3.IconPadding"))));
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.toolTip.SetToolTip(this.wizardPage3, resources.GetString("wizardPage3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.errorProvider.SetError(this.listBox1, resources.GetString("listBox1.Error"));
            this.helpProvider.SetHelpKeyword(this.listBox1, resources.GetString("listBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.listBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("listBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.listBox1, resources.GetString("listBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.listBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.listBox1, ((int)(resources.GetObject("listBox1.IconPadding"))));
            this.listBox1.Name = "listBox1";
            this.toolTip.SetToolTip(this.listBox1, resources.GetString("listBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.listBox1, resources.GetString("listBox1.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.errorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.helpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.errorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.c1FlexGrid1);
            this.errorProvider.SetError(this.wizardPage1, resources.GetString("wizardPage1.Error"));
            this.wizardPage1.FullPage = false;
            this.helpProvider.SetHelpKeyword(this.wizardPage1, resources.GetString("wizardPage1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.wizardPage1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.wizardPage1, resources.GetString("wizardPage1.HelpString"));
            this.errorProvider.SetIconAlignment(this.wizardPage1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.wizardPage1, ((int)(resources.GetObject("wizardPage1.IconPadding"))));
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Selected = false;
            this.toolTip.SetToolTip(this.wizardPage1, resources.GetString("wizardPage1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // c1FlexGrid1
            // 
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.errorProvider.SetError(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.Error"));
            this.helpProvider.SetHelpKeyword(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1FlexGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1FlexGrid1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1FlexGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1FlexGrid1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1FlexGrid1, ((int)(resources.GetObject("c1FlexGrid1.IconPadding"))));
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTip(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            this.c1FlexGrid1.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.c1FlexGrid1_OwnerDrawCell);
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.ImageList = this.imageList1;
            this.c1CommandHolder1.Owner = this;
            this.c1CommandHolder1.UIStrings.Content = ((string[])(resources.GetObject("c1CommandHolder1.UIStrings.Content")));
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // frmExportNabidekRozp
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "frmExportNabidekRozp";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            this.wizardPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// Runs on every page change, so each arrival on index 2 runs ProvedAkci again. listBox1 is
		/// never cleared here, so lines from earlier runs stay.
		/// </summary>
		private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
		{
            // Index 2 is the third entry in WizardPages, which is wizardPage1 holding the grid,
            // not wizardPage3. Entering it starts the export, and Back and Cancel are disabled
            // while it runs.
            if (this.wizardControl1.SelectedIndex == 2)
            {
                this.wizardControl1.EnableBackButton = WizardControl.Status.No;
                this.wizardControl1.EnableFinishButton = WizardControl.Status.Yes;
                this.wizardControl1.EnableCancelButton = WizardControl.Status.No;
                // Returns only after the progress window has closed, so this handler waits for the
                // worker to finish or abort.
                ProvedAkci();
            }
            else
            {
                this.wizardControl1.EnableBackButton = WizardControl.Status.Yes;
                this.wizardControl1.EnableFinishButton = WizardControl.Status.No;
            }
		}

        /// <summary>
        /// Blocks in ShowDialog until the worker calls End on the progress window. The worker must
        /// therefore be queued before the dialog is shown.
        /// </summary>
        private void ProvedAkci()
        {
            ProgressWindow pWind = new ProgressWindow();
            // In finite mode the bar follows the range given to Begin and the positions given to
            // StepTo by the worker.
            pWind.InfiniteMode = false;
                 
            pWind.Text = StringResource.GetString("strBudgetImportInProgress");
            // The window itself is the worker's state object and is used there through
            // IProgressCallback.
            System.Threading.ThreadPool.QueueUserWorkItem(
                     new System.Threading.WaitCallback(DoSomeWork),
                     pWind);
            pWind.ShowDialog();
        }

		private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
            int index = this.wizardControl1.SelectedIndex;
		}

		private void wizardControl1_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // Going back from the last page lands on index 1, not on the page before it by the
            // wizard's own order.
            if (this.wizardControl1.SelectedIndex == 2)
            {
                this.wizardControl1.SelectedIndex = 1;
            }

		}

		private void c1Command1_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{

		}

        /// <summary>
        /// Finish is enabled only on index 2, and the index check restricts closing to that page as
        /// well.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            if (this.wizardControl1.SelectedIndex == 2)
            {
                Close();
            }
        }

        /// <summary>
        /// SelectionChanged turns Cancel off on index 2, so this closes the form only while Cancel
        /// is still available.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            Close();
        }

		private void c1Reload_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Passes null sender and args; the handler uses neither. On the export page this
			// starts the export again.
			this.wizardControl1_SelectionChanged(null, null);
		}

		private void wizardControl1_Load(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// A "pouzit" value that is DBNull or not true counts as not exported. The line is added
        /// to listBox1 on the UI thread.
        /// </summary>
        private void PridejDoVypisu(DataRow dr)
        {
            string vysledek;
            if (object.Equals(dr["pouzit"], true))
                vysledek = StringResource.GetString("strWasSuccessful");
            else
                vysledek = StringResource.GetString("strWasNotExported");
            // With znacka "A1", nazev "Most" and pouzit true, the line reads "A1 - Most  ... "
            // followed by the success text, with two spaces before the dots.
            string radek = string.Format("{0} - {1}  ... {2}", dr["znacka"], dr["nazev"], vysledek);
            // BeginInvoke does not wait, so the worker goes on while the UI adds the line. Lines
            // still arrive in row order, and each delegate keeps its own radek.
            listBox1.BeginInvoke(new MethodInvoker(delegate { listBox1.Items.Add(radek); }));
        }

        /// <summary>
        /// Runs on a thread-pool thread with the progress window as its state. It walks every row
        /// of dt in order, steps the bar once per row and checks for abort before and after each
        /// pause. End always runs in finally, so the modal window can close even on abort or
        /// interrupt.
        /// </summary>
        private void DoSomeWork(object status)
        {
            // status is the ProgressWindow queued by ProvedAkci.
            IProgressCallback progress = status as IProgressCallback;
            try
            {
                // The range is 0..Rows.Count, but StepTo below reaches at most Count-1. With 3
                // rows the bar is stepped to 0, 1 and 2.
                progress.Begin(0, dt.Rows.Count);
                int i = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    // This queues the addition to listBox1 onto the UI thread.
                    PridejDoVypisu(dr);

                    // object.Equals is used here because it returns false for DBNull.
                    if (object.Equals(dr["pouzit"], true))
                    {
                        string titulek = string.Format("{0} - {1}", dr["znacka"], dr["nazev"]);
                        // Only rows with pouzit true change the window text; other rows leave the
                        // previous text showing.
                        progress.SetText(StringResource.GetString("strExportingObject") + titulek);
                    }
                    // i counts the rows already handled, so StepTo gets the zero-based index of
                    // the current row.
                    progress.StepTo(i);
                    
                    if (progress.IsAborting) return;
                    // Each row takes at least three seconds, so 10 rows keep the window open about
                    // 30 seconds. The check after the pause stops the loop before i advances.
                    System.Threading.Thread.Sleep(3000);
                    if (progress.IsAborting) return;
                    i++;
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Both handlers just return, and the finally block still calls End so the modal
                // window closes.
                return;
            }
            catch (System.Threading.ThreadInterruptedException)
            {
                return;
            }
            finally
            {
                if (progress != null)
                    progress.End();
            }
        }

        /// <summary>
        /// Wired to button2's Click in InitializeComponent. It first collects the names of fixed
        /// drives, in the form DriveInfo.ToString gives, such as "C:\".
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DriveInfo[] allDrives = DriveInfo.GetDrives();
            ArrayList okDrives = new ArrayList();

            foreach (DriveInfo d in allDrives)
            {
                if (d.DriveType == System.IO.DriveType.Fixed)
                    okDrives.Add(d.ToString());
            }

            openFileDialog1.InitialDirectory = Application.StartupPath;
            openFileDialog1.Filter = StringResource.GetString("strOpenFileDialog1Filter2");

            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            // Restores the file type the user last chose. The value is stored below only when the
            // dialog returns OK.
            object oFilterIndex = Konfigurace.VratKonfiguraci("saveFileDialogExportRozpoctu");
            if (oFilterIndex != null)
                openFileDialog1.FilterIndex = (int)oFilterIndex;

            DialogResult vysl = openFileDialog1.ShowDialog();
            // Only when this flag is set, a file taken from a fixed local drive is rejected and
            // the dialog reopens until the user cancels.
            if (SdileneObjekty.ModulASPESpravce.PELDARIATS == true)
            {
                bool ok = false;
                // With okDrives holding "C:\" and "D:\", a file under "C:\data" is rejected and
                // the dialog opens again, while a file on a network path passes. A cancel ends the
                // loop with vysl not OK, so nothing is stored.
                while (!ok && vysl == DialogResult.OK)
                {
                    ok = true;
                    foreach (object d in okDrives)
                    {
                        // The test is against the chosen FileName.
                        if (openFileDialog1.FileName.StartsWith(d.ToString()))
                        {
                            MessageBox.Show(StringResource.GetString("strTSServer"),
                              StringResource.GetString("strFromALDEMEX9"), MessageBoxButtons.OK);
                            ok = false;
                            break;
                        }
                    }
                    if (!ok)
                        vysl = openFileDialog1.ShowDialog();
                }
            }
            if (vysl == DialogResult.OK)
            {
                // FilterIndex is the one from the last dialog shown, and the chosen path goes into
                // textBoxSoubor on the first page.
                Konfigurace.ZapisKonfiguraci("saveFileDialogExportRozpoctu", openFileDialog1.FilterIndex, false);
                textBoxSoubor.Text = openFileDialog1.FileName;
            }
        }

        private void c1FlexGrid1_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            // Called for each cell because DrawMode is OwnerDraw. It only sets e.Style, which is
            // taken from the grid that raised the event.
            C1.Win.C1FlexGrid.C1FlexGrid grid = sender as C1.Win.C1FlexGrid.C1FlexGrid;

            // Rows alternate between the "lichy" and "sudy" styles by parity, so row 0 gets
            // "lichy". Both styles must exist in the grid's Styles.
            if (e.Row % 2 == 0)
            {
                e.Style = grid.Styles["lichy"];
            }
            else
            {
                e.Style = grid.Styles["sudy"];
            }
        }

	}
}
