/*
 * A two-page wizard that lets the user choose material rows of a variant, optionally narrowed to
 * selected addenda, and export them to an Excel workbook while a new record is created on the
 * server. On Load, MyInit reads the parent order and the variant, and for unchanged variants also
 * fills the addenda grid. Page 0 collects the target path, a generated mark and the ticked
 * addenda, and entering page 1 loads the material rows for those addenda. Finish saves the
 * selection, clears the target file, then runs Exportuj on a separate thread. While that runs, a
 * modal progress window is fed by a thread-pool loop, and the two threads share th_end and
 * hlaska_progressu.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.Remoting.Messaging;
using System.Threading;

namespace AspeClient.Rozpocet.PS.Renvevo
{
	/// <summary>
	/// The designer adds wizardPage2 before wizardPage1, so index 0 is the page with the path, mark
	/// and addenda grid c1FlexGrid1, and index 1 is the page with the material grid fg.
	/// </summary>
	public class ExportNabidekMaterialu : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Caps both the generated mark in VytvorZnacku and the MaxLength of textBox2.
        /// </summary>
        private const int ZNACKA_MAX = 15;
        /// <summary>
        /// Trimmed mark of the variant, used as the suffix of the generated mark.
        /// </summary>
        private string znacka_var;
        private AspeServer.Interface.IVarianta _var;
        private AspeServer.Interface.IZakazka _zak;
        private string _zak_cislo;
        /// <summary>
        /// Material rows from VratDataExportNabidek, bound to fg. Its "vyber" column is edited in
        /// the grid and by the buttons, then passed back to the server on Finish.
        /// </summary>
        private System.Data.DataSet _ds;
        /// <summary>
        /// Addenda rows bound to c1FlexGrid1. They are loaded only when the variant is unchanged.
        /// </summary>
        private System.Data.DataSet _dsDod;
        /// <summary>
        /// Shared flag: the export thread sets it to true when it finishes, and the polling loop in
        /// DoSomeWork stops when it sees it.
        /// </summary>
        private bool th_end;
        /// <summary>
        /// Progress text that the export thread rewrites at each stage and DoSomeWork copies into
        /// the progress window every 500 ms.
        /// </summary>
        private string hlaska_progressu;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private Crownwood.Magic.Controls.WizardControl wc;
        private QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport fg;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox2;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSoubor;
        private System.ComponentModel.Container components = null;

        public ExportNabidekMaterialu(AspeServer.Interface.IVarianta var)
		{
            InitializeComponent();
            // The inner text box of the path lookup shares the handler of textBox2, so editing
            // either the path or the mark re-evaluates the Next button.
            ucAutoLookSoubor.likeTextBox.TextChanged += new EventHandler(textBox1_TextChanged);
            // Only stored here; everything that reads the variant runs later from the Load
            // handler.
            _var = var;
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportNabidekMaterialu));
            this.wc = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ucAutoLookSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.fg = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wc
            // 
            resources.ApplyResources(this.wc, "wc");
            this.wc.Name = "wc";
            this.wc.Picture = AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66_1;
            this.wc.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wc, ((bool)(resources.GetObject("wc.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wc, resources.GetString("wc.ToolTipTitle"));
            this.wc.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage2,
            this.wizardPage1});
            this.wc.SelectionChanged += new System.EventHandler(this.wc_SelectionChanged);
            this.wc.CancelClick += new System.EventHandler(this.wc_CancelClick);
            this.wc.FinishClick += new System.EventHandler(this.wc_FinishClick);
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.panel3);
            this.wizardPage2.Controls.Add(this.panel2);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.c1FlexGrid1);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.checkBox1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.c1FlexGrid1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            this.c1FlexGrid1.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_BeforeEdit);
            this.c1FlexGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterEdit);
            this.c1FlexGrid1.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.c1FlexGrid1_OwnerDrawCell);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.button5);
            this.panel4.Controls.Add(this.button6);
            this.panel4.Controls.Add(this.button7);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.helpProvider.SetShowHelp(this.button5, ((bool)(resources.GetObject("button5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button5, resources.GetString("button5.ToolTipTitle"));
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            resources.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.helpProvider.SetShowHelp(this.button6, ((bool)(resources.GetObject("button6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button6, resources.GetString("button6.ToolTipTitle"));
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            resources.ApplyResources(this.button7, "button7");
            this.button7.Name = "button7";
            this.helpProvider.SetShowHelp(this.button7, ((bool)(resources.GetObject("button7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button7, resources.GetString("button7.ToolTipTitle"));
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ucAutoLookSoubor);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.textBox2);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.textBox3);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.numericUpDown1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // ucAutoLookSoubor
            // 
            this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSoubor.ExpressionFilter = null;
            this.ucAutoLookSoubor.FirstBoxWidth = 0;
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.ucAutoLookSoubor.ReadOnly = false;
            this.ucAutoLookSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookSoubor.SecondTextExpression = "\"nazev\"";
            this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Renvevo;
            this.ucAutoLookSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSoubor_OnThreeDotButtonClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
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
            this.textBox2.Multiline = false;
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '\0';
            this.textBox2.PovinnePole = false;
            this.textBox2.ReadOnly = false;
            this.textBox2.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox2, ((bool)(resources.GetObject("textBox2.ShowHelp"))));
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox2.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBox2, resources.GetString("textBox2.ToolTipTitle"));
            this.textBox2.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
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
            this.textBox3.Multiline = false;
            this.textBox3.Name = "textBox3";
            this.textBox3.PasswordChar = '\0';
            this.textBox3.PovinnePole = false;
            this.textBox3.ReadOnly = true;
            this.textBox3.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox3, ((bool)(resources.GetObject("textBox3.ShowHelp"))));
            this.textBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox3.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox3, resources.GetString("textBox3.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.helpProvider.SetShowHelp(this.numericUpDown1, ((bool)(resources.GetObject("numericUpDown1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.numericUpDown1, resources.GetString("numericUpDown1.ToolTipTitle"));
            this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.fg);
            this.wizardPage1.Controls.Add(this.panel1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // fg
            // 
            this.fg._boolPiicaSupportEnabled = false;
            this.fg.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.fg, "fg");
            this.fg.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.fg.ForeColor = System.Drawing.SystemColors.WindowText;
            this.fg.Name = "fg";
            this.helpProvider.SetShowHelp(this.fg, ((bool)(resources.GetObject("fg.ShowHelp"))));
            this.fg.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fg.Styles"));
            this.toolTip.SetToolTipTitle(this.fg, resources.GetString("fg.ToolTipTitle"));
            this.fg.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_BeforeEdit);
            this.fg.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_AfterEdit);
            this.fg.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fg_OwnerDrawCell);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.helpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.CheckFileExists = false;
            this.openFileDialog1.DefaultExt = "xls";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            this.openFileDialog1.FilterIndex = 0;
            // 
            // ExportNabidekMaterialu
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wc);
            this.Name = "ExportNabidekMaterialu";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.ExportNabidekMaterialu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Runs once on Load. The parent order is read before anything else, and the addenda are
        /// loaded before InicializaceVar writes textBox2, whose TextChanged re-evaluates Next.
        /// </summary>
        private void MyInit()
        {
            _zak = (AspeServer.Interface.IZakazka)_var.Parent;
            // Assumes the properties query returns at least one row.
            _zak_cislo = _zak.VratVlastnosti("znacka").Tables[0].Rows[0]["znacka"].ToString().Trim();
            wc.FinishButton.Enabled = false;
            // Only an unchanged variant shows the addenda panel and starts with the checkbox
            // ticked. Setting Checked fires checkBox1_CheckedChanged before NactiDodatky runs,
            // which is why EnabledNext checks that the "vyber" column exists.
            bool c = _var.TypStav == AspeSdilene.Enums.Zakazky_VAR_typ_stav.Nezmeneny;
            panel3.Visible = checkBox1.Checked =c;
            if (c)NactiDodatky();
            InicializaceVar();
            wc.NextButton.Text = StringResource.VratString("modulDatoveZakladny", "strNext");
            wc.BackButton.Text = StringResource.VratString("modulDatoveZakladny", "strBack");
            wc.CancelButton.Text = StringResource.VratString("modulDatoveZakladny", "strCancel");
            wc.FinishButton.Text = StringResource.VratString("modulDatoveZakladny", "strFinish");

            // The named styles are picked per row by the OwnerDrawCell handlers to alternate white
            // and grey rows in both grids.
            fg.Styles.Add("lichy").BackColor = Color.White;
            fg.Styles.Add("sudy").BackColor = Color.FromArgb(204, 204, 204);
            fg.Styles["lichy"].ForeColor = Color.Black;
            fg.Styles["sudy"].ForeColor = Color.Black;

            c1FlexGrid1.Styles.Add("lichy").BackColor = Color.White;
            c1FlexGrid1.Styles.Add("sudy").BackColor = Color.FromArgb(204, 204, 204);
            c1FlexGrid1.Styles["lichy"].ForeColor = Color.Black;
            c1FlexGrid1.Styles["sudy"].ForeColor = Color.Black;
        }

        private void InicializaceVar()
        {
            System.Data.DataSet datasetVar = _var.VratVlastnosti("znacka", "nazev");
            znacka_var = datasetVar.Tables[0].Rows[0]["znacka"].ToString().Trim();
            // znacka_var must be assigned before VytvorZnacku, which builds the mark from it.
            this.VytvorZnacku();
            textBox3.Text = datasetVar.Tables[0].Rows[0]["nazev"].ToString().Trim();
            this.textBox2.MaxLength = ZNACKA_MAX;
        }

        /// <summary>
        /// Loads the addenda that can narrow the export. The query keeps tree nodes whose code is
        /// among those returned by uf_nasledniky for the variant's tree code and the addendum node
        /// type, joined to r_dodatky rows of typ_dodatku 2 and to the r_etapy_var row of the parent
        /// node. Every row starts with "vyber" set to bit 0, so nothing is ticked.
        /// </summary>
        private void NactiDodatky()
        {
            string sSql = "select convert(bit,0) as vyber,re.znacka as e_znacka,re.nazev as e_nazev,rd.znacka,rd.nazev,rd.kod from r_strom rs " +
                " inner join r_dodatky rd on rd.kod = rs.k_vety AND rd.typ_dodatku = 2" +
            " inner join r_strom rs1 on rs1.kod = rs.k_predch " +
            " inner join r_etapy_var re on re.kod = rs1.k_vety " +
            " where rs.kod = any (select kod from uf_nasledniky (" + _var.KodRStrom.ToString() + "," + ((int)AspeSdilene.Enums.TYP_UZLU.Dodatek).ToString() + "))";
            _dsDod = _var.ProvedPrikazVracejiciData(sSql);
            c1FlexGrid1.DataSource = _dsDod.Tables[0];
            // Only the listed columns are shown. "kod" stays hidden but remains in the table,
            // where VratKodyDodatku reads it.
            foreach (C1.Win.C1FlexGrid.Column col in c1FlexGrid1.Cols)
            {
                switch (col.Name)
                {
                    case "vyber":
                        col.Caption = StringResource.GetString("strVyber");
                        col.DataType = typeof(bool);
                        col.Visible = true;
                        col.StyleDisplay.BackColor = Color.LemonChiffon; ;
                        break;
                    case "e_znacka":
                        col.Caption = StringResource.GetString("strZnackaObjektu");
                        col.Visible = true;
                        break;
                    case "e_nazev":
                        col.Caption = StringResource.GetString("strNazevObjektu");
                        col.Visible = true;
                        break;
                    case "znacka":
                        col.Caption = StringResource.GetString("strZnackaDodatku");
                        col.Visible = true;
                        break;
                    case "nazev":
                        col.Caption = StringResource.GetString("strNazevDodatku");
                        col.Visible = true;
                        break;
                    default:
                        col.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Next is evaluated only on page 0 and needs a non-empty path and mark. When the checkbox
        /// is ticked and a path is given, at least one addendum must also be ticked. Example:
        /// checkbox on, path "a.xls", mark "1/ABC" and no ticked row make FindRow return -1, so
        /// Next stays disabled.
        /// </summary>
        private void EnabledNext()
        {
            wc.NextButton.Enabled = false;
            if (wc.SelectedIndex == 0)
            {
                bool vybran_dodatek = true;
                if (checkBox1.Checked && c1FlexGrid1.Cols.Contains("vyber") && ucAutoLookSoubor.likeTextBox.Text != "")
                {
                    vybran_dodatek = c1FlexGrid1.FindRow(true, 0, c1FlexGrid1.Cols["vyber"].Index, false) != -1;
                }
                wc.NextButton.Enabled = (ucAutoLookSoubor.likeTextBox.Text != "" && textBox2.Text != "") && vybran_dodatek;
            }
        }

        /// <summary>
        /// Starts at row 1 because row 0 is the grid header. Finish is enabled at the first row
        /// whose "vyber" cell holds the integer 1, and it stays disabled on any other page.
        /// </summary>
        private void EnabledFinish()
        {
            wc.FinishButton.Enabled = false;
            if (wc.SelectedIndex == 1)
            {
                for (int i = 1; i < fg.Rows.Count; i++)
                {
                    if (fg[i, "vyber"] is int && ((int)fg[i, "vyber"]) == 1)
                    {
                        wc.FinishButton.Enabled = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Joins the counter and the variant mark, then cuts the result to ZNACKA_MAX characters.
        /// Example: counter 12 and mark "ABCDEFGHIJKLMN" give "12/ABCDEFGHIJKLMN", which has 17
        /// characters and becomes "12/ABCDEFGHIJKL".
        /// </summary>
        private void VytvorZnacku()
        {
            string znacka = numericUpDown1.Value.ToString() + "/" + znacka_var;
            if (znacka.Length > ZNACKA_MAX) znacka = znacka.Substring(0, ZNACKA_MAX);
            textBox2.Text = znacka;
        }

        /// <summary>
        /// Returns null when the checkbox is off. Otherwise it returns the "kod" values of the rows
        /// the filter " vyber = 1" matches, which is an empty array when none are ticked.
        /// </summary>
        private int[] VratKodyDodatku()
        {
            int[] kody = null;
            if (checkBox1.Checked)
            {
                System.Data.DataRow[] rows = _dsDod.Tables[0].Select(" vyber = 1");
                kody = new int[rows.Length];
                int n = 0;
                foreach (System.Data.DataRow row in rows)
                {
                    kody[n] = (int)row["kod"];
                    n++;
                }
            }
            return kody;
        }

        /// <summary>
        /// Called every time page 1 is selected, so the rows are fetched again and earlier ticks in
        /// fg are replaced. It passes null as the first argument and the addenda codes, or null, as
        /// the second.
        /// </summary>
        private void NactiData()
        {
            Cursor cursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            int[] kody = this.VratKodyDodatku();
            _ds = _var.VratDataExportNabidek(null, kody);
            fg.DataSource = _ds.Tables[0];
            // Shows "vyber" as a highlighted checkbox column and the listed data columns with
            // captions, and hides every other column. Exportuj later exports exactly the visible
            // non-"vyber" columns in this order.
            foreach (C1.Win.C1FlexGrid.Column col in fg.Cols)
            {
                switch (col.Name)
                {
                    case "vyber":
                        col.Caption = StringResource.GetString("strVyber");
                        col.DataType = typeof(bool);
                        col.Visible = true;
                        col.StyleDisplay.BackColor = Color.LemonChiffon;
                        break;
                    case "znacka":
                        col.Caption = StringResource.GetString("strOdpadyZnacka");
                        col.Visible = true;
                        break;
                    case "nazev":
                        col.Caption = StringResource.GetString("strNazev");
                        col.Visible = true;
                        break;
                    case "varianta":
                        col.Caption = StringResource.GetString("strVarianta");
                        col.Visible = true;
                        break;
                    case "pkv":
                        col.Caption = StringResource.GetString("strPKV");
                        col.Visible = true;
                        break;
                    case "mj":
                        col.Caption = StringResource.GetString("strMJ");
                        col.Visible = true;
                        break;
                    case "mnozstvi":
                        col.Caption = StringResource.GetString("strMnozstvi");
                        col.Visible = true;
                        break;
                    case "cena":
                        col.Caption = StringResource.GetString("strCena");
                        col.Visible = true;
                        break;
                    default:
                        col.Visible = false;
                        break;
                }
            }
            this.Cursor = cursor;
        }

        /// <summary>
        /// Sends the whole material DataSet, including the user's ticks, to the variant.
        /// </summary>
        private void UlozVybery()
        {
            _var.UlozVyberNabidekMaterialu(_ds);
        }

        /// <summary>
        /// Returns true when the file does not exist, or when the user agrees to overwrite it and
        /// the delete succeeds. Returns false when the user declines or the delete throws
        /// IOException.
        /// </summary>
        private bool KontrolaSouboru()
        {
            // Pokud soubor existuje
            if (System.IO.File.Exists(ucAutoLookSoubor.likeTextBox.Text))
            {
                if (System.Windows.Forms.MessageBox.Show(StringResource.VratString("modulDatoveZakladny","strFileAlreadyExists"), StringResource.VratString("modulDatoveZakladny", "strDataBases"), System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    // File.Delete vyhodí exception pokud je file otevřený
                    try
                    {
                        System.IO.File.Delete(ucAutoLookSoubor.likeTextBox.Text);
                        return true;
                    }
                    catch (System.IO.IOException)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.VratString("modulDatoveZakladny", "strFileInProcess"), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
            }
            else
                return true;
            return false;
        }

        /// <summary>
        /// Reads the "ASPE" call-context data on the UI thread and hands it to the worker object,
        /// whose callbacks are ProvedExport and OperaceHotova. ShowDialog then blocks the UI thread
        /// until the progress window closes.
        /// </summary>
        private void ExportujToVThreadu()
        {
            object acd = CallContext.GetData("ASPE");
            // Reset before the thread starts, so a true left over from an earlier run cannot end
            // the new polling loop at once.
            th_end = false;
            AspeClient.SdileneCtrls.PS.ObecnyThread o_thread = new AspeClient.SdileneCtrls.PS.ObecnyThread(acd);
            o_thread.OnOperaceProved += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(ProvedExport);
            o_thread.OnOperaceHotova += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(OperaceHotova);
            Thread th = new Thread(new ThreadStart(o_thread.Starter));
            th.Start();

            AspeClient.SdileneCtrls.Progress.ProgressWindow pw = new AspeClient.SdileneCtrls.Progress.ProgressWindow();

            hlaska_progressu = StringResource.VratString("modulDatoveZakladny", "strPreparationDateToExport");
            pw.InfiniteMode = true;
            // The progress window is passed as the work-item state, and DoSomeWork casts it to
            // IProgressCallback.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), pw);
            pw.ShowDialog(this);
        }

        private void OperaceHotova(object status)
        {
            th_end = true;
        }

        /// <summary>
        /// Polls every 500 ms. It pushes the current text, stops when the user aborts or th_end
        /// becomes true, swallows any exception, and calls End in finally on every exit path.
        /// </summary>
        private void DoSomeWork(Object status)
        {
            AspeClient.SdileneCtrls.Progress.IProgressCallback pcb = status as AspeClient.SdileneCtrls.Progress.IProgressCallback;
            try
            {
                pcb.Begin();
                while (true)
                {
                    pcb.SetText(hlaska_progressu);
                    if (pcb.IsAborting == true) return;
                    if (th_end) return;
                    Thread.Sleep(500);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                pcb?.End();
            }
        }

        /// <summary>
        /// Puts the captured context under the same "ASPE" key on the worker thread before Exportuj
        /// runs.
        /// </summary>
        private void ProvedExport(object context, object status)
        {
            th_end = false;
            CallContext.SetData("ASPE", context);
            Exportuj();
        }

        /// <summary>
        /// Kept as a field so the finally block in Exportuj can quit Excel even after an exception
        /// partway through.
        /// </summary>
        Excel.ApplicationClass excel;

        /// <summary>
        /// Runs on the worker thread and reads the control texts directly. It checks that the mark
        /// and name are free, creates and recalculates the new record, builds a sheet with a title
        /// block in rows 1 to 4, headers in row 6 and data from row 7, then saves it.
        /// </summary>
        private void Exportuj()
        {
            string soubor = "";
            string info = "";
            Excel.Worksheet worksheet = null;
            System.Collections.ArrayList ListSloupcu = new ArrayList();
            soubor = ucAutoLookSoubor.likeTextBox.Text;
            string nazevVarianty = textBox3.Text.Trim();
            string znackaVarianty = textBox2.Text.Trim();
            // Kontrola duplicity názvu a značky
            if (_var.contain_znackaInput(znackaVarianty, 0) == false)
            {
                System.Windows.Forms.MessageBox.Show(StringResource.VratString("modulDatoveZakladny", "strVarExistZnacka"));
            }
            else
            {
                if (_var.contain_nazevInput(nazevVarianty, 0) == false)
                {
                    System.Windows.Forms.MessageBox.Show(StringResource.VratString("modulDatoveZakladny", "strVarExistName"));
                }
                else
                {
                    try
                    {
                        hlaska_progressu = StringResource.GetString("strKopirovaniVarianty");
                        // Commits the pending row changes in _ds before it is handed to
                        // ZalozNabidkuMaterialu together with the addenda codes.
                        _ds.AcceptChanges();
                        int kod = _var.ZalozNabidkuMaterialu(znackaVarianty, nazevVarianty, _ds, VratKodyDodatku());

                        // The new record's code is opened and recalculated with save before the
                        // workbook is built.
                        AspeServer.Interface.IVarianta vnv = AspeClient.modulAspe.GlobalObj.modulAspeI.OtevriVariantu(kod);
                        AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(vnv);

                        hlaska_progressu = StringResource.VratString("modulDatoveZakladny", "strConfigurationTargetDocument");

                        excel = new Excel.ApplicationClass();
                        excel.Workbooks.Add(Type.Missing);
                        worksheet = (Excel.Worksheet)excel.ActiveSheet;
                        worksheet.Activate();

                        // Header row. Rows 1 to 4 are filled with the title block later, and data
                        // rows start at prvniradek + 1.
                        int prvniradek = 6;
                        int radky = 0;
                        int sloupce = 1;

                        // ListSloupcu records the exported column names so the data loop writes
                        // cells in the same order. "mnozstvi" gets six decimals, "cena" two, and
                        // every other column the text format "@", so values stay as typed.
                        foreach (C1.Win.C1FlexGrid.Column col in fg.Cols)
                        {
                            if (col.Visible && col.Name != "vyber")
                            {
                                ListSloupcu.Add(col.Name);
                                string nazev = col.Caption.Trim();
                                Excel.Range range = (Excel.Range)worksheet.Cells[prvniradek, sloupce];
                                worksheet.Cells[prvniradek, sloupce] = nazev;
                                if (col.Name == "mnozstvi")
                                    range.EntireColumn.NumberFormat = "############0.000000";
                                else if (col.Name == "cena")
                                    range.EntireColumn.NumberFormat = "############0.00";
                                else
                                    range.EntireColumn.NumberFormat = "@";
                                sloupce++;
                            }
                        }
                        sloupce++;

                        // Tučné písmo 1. řádky
                        ((Microsoft.Office.Interop.Excel.Range)worksheet.Cells[prvniradek, 1]).EntireRow.Font.Bold = true;

                        hlaska_progressu = StringResource.VratString("modulDatoveZakladny", "strTransferToExcel");
                        // Only rows whose "vyber" is non-null and true are written, packed without
                        // gaps. Example: with grid rows 1 and 3 ticked, they land in Excel rows 7
                        // and 8. The "cena" cell is always written as 0, and nulls in other
                        // columns become "".
                        for (int i = 1; i < fg.Rows.Count; i++)
                        {
                            if (fg[i, "vyber"] != System.DBNull.Value && System.Convert.ToBoolean(fg[i, "vyber"]))
                            {
                                for (int j = 0; j < ListSloupcu.Count; j++)
                                {
                                    if (ListSloupcu[j].ToString() != "cena")
                                        worksheet.Cells[radky + prvniradek + 1, j + 1] = fg[i, ListSloupcu[j].ToString()] == System.DBNull.Value ? "" : fg[i, ListSloupcu[j].ToString()].ToString();
                                    else
                                        worksheet.Cells[radky + prvniradek + 1, j + 1] = 0;
                                }
                                radky++;
                            }
                        }
                        // Each exported column is auto-fitted. For "cena", the header through the
                        // last data row are coloured, and only the data cells are unlocked.
                        // Example: radky 2 colours rows 6 to 8 and unlocks rows 7 and 8, so after
                        // Protect only those price cells stay editable.
                        for (int i = 0; i < ListSloupcu.Count; i++)
                        {
                            Excel.Range columnComplete = ((Microsoft.Office.Interop.Excel.Range)worksheet.Cells[1, i + 1]).EntireColumn;
                            columnComplete.AutoFit();
                            if (ListSloupcu[i].ToString() == "cena")
                            {
                                Excel.Range uzamcena = worksheet.get_Range(worksheet.Cells[prvniradek, i + 1], worksheet.Cells[prvniradek + radky, i + 1]);
                                uzamcena.Interior.ColorIndex = 35;
                                Excel.Range odemcena = worksheet.get_Range(worksheet.Cells[prvniradek + 1, i + 1], worksheet.Cells[prvniradek + radky, i + 1]);
                                odemcena.Locked = false;
                            }                                
                        }

                        worksheet.Protect(true, true, true, true, true);


                        // Each title row is merged across as many columns as were exported, and
                        // the font size drops from row to row.
                        AspeServer.Interface.IUtvar ut = (AspeServer.Interface.IUtvar)_zak.Parent;
                        int pocet_radku_hlavicky = 1;
                        System.Data.DataRow sRow = ut.VratVlastnosti("znacka").Tables[0].Rows[0];
                        Excel.Range radek = worksheet.get_Range(worksheet.Cells[pocet_radku_hlavicky, 1], worksheet.Cells[pocet_radku_hlavicky, ListSloupcu.Count]);
                        worksheet.Cells[pocet_radku_hlavicky, 1] = StringResource.GetString("strStredisko") + sRow["znacka"].ToString().Trim();
                        radek.Font.Bold = true;
                        radek.Font.Size = 14;
                        radek.MergeCells = true;
                        pocet_radku_hlavicky++;
                        // Row 2 is built from the same order row twice, once under each label,
                        // separated by a line break.
                        sRow = _zak.VratVlastnosti("znacka", "nazev").Tables[0].Rows[0];
                        radek = worksheet.get_Range(worksheet.Cells[pocet_radku_hlavicky, 1], worksheet.Cells[pocet_radku_hlavicky, ListSloupcu.Count]);
                        worksheet.Cells[pocet_radku_hlavicky, 1] = StringResource.GetString("strStredisko") + sRow["znacka"].ToString().Trim() + " - " + sRow["nazev"].ToString().Trim() + "\n" +
                            StringResource.GetString("strZakazka") + ": " + sRow["znacka"].ToString().Trim() + " - " + sRow["nazev"].ToString().Trim();
                        radek.Font.Bold = true;
                        radek.Font.Size = 13;
                        radek.MergeCells = true;
                        pocet_radku_hlavicky++;


                        // The date fields are cast straight to DateTime, so a null date throws and
                        // ends in the catch block, which reports the error.
                        sRow = _var.VratVlastnosti("znacka", "nazev", "zahajeni", "dokonceni").Tables[0].Rows[0];
                        radek = worksheet.get_Range(worksheet.Cells[pocet_radku_hlavicky, 1], worksheet.Cells[pocet_radku_hlavicky, ListSloupcu.Count]);
                        worksheet.Cells[pocet_radku_hlavicky, 1] = StringResource.GetString("strVarianta") + sRow["znacka"].ToString().Trim() + " - " + sRow["nazev"].ToString().Trim() + "\n" +
                            StringResource.GetString("strTyp") + ": " + StringResource.GetString("strNezmenenaVarGeneralInfo") + "\n" +
                            StringResource.GetString("strZahajeni") + ": " + ((DateTime)sRow["zahajeni"]).ToString("dd.MM.yyyy") + "   " + StringResource.GetString("strDokonceni") + ": " + ((DateTime)sRow["dokonceni"]).ToString("dd.MM.yyyy");
                        radek.Font.Bold = true;
                        radek.Font.Size = 11;
                        radek.MergeCells = true;
                        pocet_radku_hlavicky++;


                        // Row 4 repeats the start and end dates and is then unlocked.
                        radek = worksheet.get_Range(worksheet.Cells[pocet_radku_hlavicky, 1], worksheet.Cells[pocet_radku_hlavicky, ListSloupcu.Count]);
                        worksheet.Cells[pocet_radku_hlavicky, 1] = StringResource.GetString("strZahajeni") + ((DateTime)sRow["zahajeni"]).ToString("dd.MM.yyyy") + "   " + StringResource.GetString("strDokonceni") + ": " + ((DateTime)sRow["dokonceni"]).ToString("dd.MM.yyyy");
                        radek.Font.Bold = true;
                        radek.Font.Size = 11;
                        radek.MergeCells = true;

                        radek.Locked = false;

                        info = "";
                        // Saved in the xlWorkbookNormal format. An existing file at this path was
                        // already removed by KontrolaSouboru.
                        excel.ActiveWorkbook.SaveAs(soubor, Excel.XlFileFormat.xlWorkbookNormal, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    }
                    catch (Exception e)
                    {
                        // A non-empty info marks the failure path for the message shown
                        // afterwards.
                        info = e.ToString() == "" ? StringResource.VratString("modulDatoveZakladny", "strUndeclareError") : e.ToString();
                    }
                    finally
                    {
                        // Alerts are turned off before Quit so Excel shows no prompt. The
                        // references are then dropped and a garbage collection is forced.
                        if (excel != null)
                        {
                            excel.DisplayAlerts = false;
                            excel.Quit();
                            worksheet = null;
                            excel = null;
                            GC.Collect();
                        }
                        // Ends the polling loop, which lets the progress window finish.
                        th_end = true;
                        // The message boxes and Close must run on the UI thread. On success the
                        // path is cleared and the form closes; on failure the error is shown and
                        // the form stays open.
                        this.Invoke((MethodInvoker)delegate
                        {
                            if (info == "")
                            {
                                System.Windows.Forms.MessageBox.Show(this, StringResource.VratString("modulDatoveZakladny", "strDataExportWasSuccessful"), "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                ucAutoLookSoubor.likeTextBox.Text = "";
                                this.Close();
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(this, StringResource.VratString("modulDatoveZakladny", "strErrorExport") + "\n\n" + info, "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Only the "vyber" column can be edited in the material grid.
        /// </summary>
        private void fg_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (fg.Cols[e.Col].Name != "vyber") e.Cancel = true;
        }

        /// <summary>
        /// Ticks every material row in the DataTable, so the bound grid follows, then re-evaluates
        /// Finish.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            foreach (System.Data.DataRow row in _ds.Tables[0].Rows) row["vyber"] = true;
            EnabledFinish();
        }

        /// <summary>
        /// Ticks every addendum and re-evaluates Next.
        /// </summary>
        private void button7_Click(object sender, System.EventArgs e)
        {
            foreach (System.Data.DataRow row in _dsDod.Tables[0].Rows) row["vyber"] = true;
            EnabledNext();
        }

        /// <summary>
        /// Clears every material tick.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            foreach (System.Data.DataRow row in _ds.Tables[0].Rows) row["vyber"] = false;
            EnabledFinish();
        }

        /// <summary>
        /// Clears every addendum tick.
        /// </summary>
        private void button6_Click(object sender, System.EventArgs e)
        {
            foreach (System.Data.DataRow row in _dsDod.Tables[0].Rows) row["vyber"] = false;
            EnabledNext();
        }

        /// <summary>
        /// Inverts each material tick, and a null counts as unticked and becomes true.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            foreach (System.Data.DataRow row in _ds.Tables[0].Rows) row["vyber"] = row["vyber"] == System.DBNull.Value ? true : !System.Convert.ToBoolean(row["vyber"]);
            EnabledFinish();
        }

        /// <summary>
        /// Inverts each addendum tick in the same way, with a null becoming true.
        /// </summary>
        private void button5_Click(object sender, System.EventArgs e)
        {
            foreach (System.Data.DataRow row in _dsDod.Tables[0].Rows) row["vyber"] = row["vyber"] == System.DBNull.Value ? true : !System.Convert.ToBoolean(row["vyber"]);
            EnabledNext();
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
        }

        private void fg_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            EnabledFinish();
        }

        /// <summary>
        /// The designer-host check keeps MyInit, and its server calls, from running inside the form
        /// designer.
        /// </summary>
        private void ExportNabidekMaterialu_Load(object sender, System.EventArgs e)
        {
            if(GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)MyInit();
        }

        /// <summary>
        /// The selection is saved even if the export is then abandoned. A failed file check sends
        /// the user back to page 0. The cursor is restored only after the progress dialog inside
        /// ExportujToVThreadu closes.
        /// </summary>
        private void wc_FinishClick(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor tmp = this.Cursor; this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            UlozVybery();

            if (KontrolaSouboru())
            {
                ExportujToVThreadu();
            }
            else
                wc.SelectedIndex = 0;
            this.Cursor = tmp;
        }

        private void wc_CancelClick(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Entering page 1 reloads the materials. Both enable methods run because each one disables
        /// its button when its own page is not selected.
        /// </summary>
        private void wc_SelectionChanged(object sender, System.EventArgs e)
        {
            if (wc.SelectedIndex == 1) NactiData();
            EnabledNext();
            EnabledFinish();
        }

        private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
        {
            this.VytvorZnacku();
        }

        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {
            EnabledNext();
        }

        /// <summary>
        /// Unticking disables the addenda grid, removes the ticked-addendum requirement for Next,
        /// and makes VratKodyDodatku return null.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            this.c1FlexGrid1.Enabled = checkBox1.Checked;
            EnabledNext();
        }

        private void c1FlexGrid1_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (c1FlexGrid1.Cols[e.Col].Name != "vyber") e.Cancel = true;
        }

        private void c1FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            EnabledNext();
        }

        /// <summary>
        /// Row index parity picks the style: an even row gets "lichy" (white) and an odd row gets
        /// "sudy" (grey), looked up on the grid that raised the event.
        /// </summary>
        private void c1FlexGrid1_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            C1.Win.C1FlexGrid.C1FlexGrid fg = sender as C1.Win.C1FlexGrid.C1FlexGrid;
            if ((e.Row % 2) == 0)
            {
                e.Style = fg.Styles["lichy"];
            }
            else
            {
                e.Style = fg.Styles["sudy"];
            }
        }

        private void fg_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport fg = sender as QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport;
            if ((e.Row % 2) == 0)
            {
                e.Style = fg.Styles["lichy"];
            }
            else
            {
                e.Style = fg.Styles["sudy"];
            }
        }

        /// <summary>
        /// Collects the root names of fixed drives, such as "C:\", before opening the dialog. When
        /// PELDARIATS is set, any chosen path that starts with one of those roots is rejected and
        /// the dialog reopens until the user picks another path or cancels. Example: with "C:\" and
        /// "D:\" fixed, "D:\x.xls" is refused and "\\srv\share\x.xls" is accepted.
        /// </summary>
        private void ucAutoLookSoubor_OnThreeDotButtonClick(object sender)
        {
            System.IO.DriveInfo[] allDrives = System.IO.DriveInfo.GetDrives();
            ArrayList hardDrives = new ArrayList();
            foreach (System.IO.DriveInfo d in allDrives)
            {
                if (d.DriveType == System.IO.DriveType.Fixed)
                {
                    hardDrives.Add(d.ToString());
                }
            }
            System.Windows.Forms.DialogResult dialogres = openFileDialog1.ShowDialog();

            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.PELDARIATS)
            {
                bool isValid = false;
                while (isValid==false && dialogres==DialogResult.OK)
                {
                    isValid = true;
                    foreach (var disk in hardDrives)
                    {
                        if (openFileDialog1.FileName.StartsWith(disk.ToString()))
                        {
                            // export je povolen jen do adresáře na serveru
                            MessageBox.Show(StringResource.GetString("strTSServer"), StringResource.GetString("strFromASPE9"), MessageBoxButtons.OK);
                            isValid = false;
                            break;
                        }
                    }
                    if(!isValid) dialogres = openFileDialog1.ShowDialog();
                }
            }
            // The path is written only on OK, and the resulting TextChanged re-evaluates Next.
            if(dialogres== DialogResult.OK) ucAutoLookSoubor.likeTextBox.Text = openFileDialog1.FileName;
        }
    }
}
