/*
 * Runs a four-page wizard that computes a coefficient for each ratio row of the current variant
 * and saves the rows and coefficients back to that variant. Init fills the combo with the other
 * variants of the same contract. Next on page 0 finds the chosen variant's tree node and builds a
 * check-box object tree in _flex, backed by dtObjekty. Next on page 1 loads dsKV1 and the saved
 * ratio rows into flexPKV, then evaluates each row's dividend and divisor formulas with
 * VyhodnotVzorec. Next on page 2 checks the rows and stores the checked objects. Finish on page 3
 * merges the coefficients into KoefPKVOstre for the checked leaf objects, hands that table to the
 * variant, and saves the ratio rows; the fields var, dsKV1, dsRozpusteni and dtObjekty carry state
 * between pages, so Init must run first and the pages are passed in order.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using MathExpr;
using C1.Win.C1FlexGrid;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.Tools;
using Node = C1.Win.C1FlexGrid.Node;

namespace AspeClient.modulAspe.HromadneAkce.Rozpusteni
{
	public class frmRozpusteniGARROLIX : AspeBaseForm
	{
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        private Label label1;
        public ASPEdbCombo cmbVyberZak;
        private Button button1;
        private Button button2;
        private Button button4;
        private Button button5;
        private Crownwood.Magic.Controls.WizardPage wizardPage1a;
        public C1FlexGrid flexPKV;
        private System.ComponentModel.IContainer components;
        private Label label2;
        private Label label3;
        private System.Windows.Forms.Timer timer1;
        private C1FlexGrid _flex;
        private Button button3;
        private Button button6;
        private Button button7;
        private AspePanel panel1;
        private AspePanel aspePanel1;
        private AspePanel aspePanel2;
        /// <summary>
        /// Variant being edited, set by Init; every load, save and recalculation call goes through
        /// it.
        /// </summary>
        private IVarianta var;
        private IImportHelper _impHelper;

        /// <summary>
        /// Ratio rows shown in flexPKV through a DataView; rebuilt by VytvorStrukturuPomDS each
        /// time page 1 is left forward.
        /// </summary>
        private DataSet dsRozpusteni;
        /// <summary>
        /// Tree node code of the source variant found on page 0; passed as the second tree code to
        /// VratDataProAkciRozpusteni.
        /// </summary>
        private int kodVarPomRStrom;
        /// <summary>
        /// Helper tables from VratDataProAkciRozpusteni: PKV1ostre (formulas per type),
        /// PKV0ostre/PKV0pomocne (symbols), CenyOstre/CenyPomocne/SouctyPKVZaVybrane (prices),
        /// Vzorceostre and KoefPKVOstre. Table names differ in letter case between uses; DataSet
        /// lookup by name falls back to a case-insensitive match when only one table fits.
        /// </summary>
        private DataSet dsKV1; 
        /// <summary>
        /// Object rows from the stored procedure plus an added bool column vyber; grid rows hold
        /// these DataRows in UserData, so the check state of the tree is read from here.
        /// </summary>
        private DataTable dtObjekty;
        /// <summary>
        /// Collects formula errors across one ProvedVyhodnoceniKoef pass; reset at the start of
        /// each pass.
        /// </summary>
        public string strChybyVyhodnoceni = string.Empty;
        /// <summary>
        /// k_vety values of objects stored earlier for this variant; decides the initial check
        /// state of each tree row.
        /// </summary>
        ArrayList alObjektyProZatrideni;
        /// <summary>
        /// Pen for the separator line drawn above top-level rows in _flex.
        /// </summary>
        private Pen _bdrPen = new Pen(Color.Brown);

		public frmRozpusteniGARROLIX()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Fetched lazily from the budget module on first use and then reused.
		/// </summary>
		public IImportHelper impHelper
		{
			get
			{
				if (_impHelper == null)
				{
					ImodulRozpocet ir = SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
					_impHelper = ir.VratImportHelper;
					return _impHelper;
				}
				else
					return _impHelper;
			}
		}

        #region Dispose, Windows Form Designer, wizardControl1_SelectionChanged
        /// <summary>
        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRozpusteniGARROLIX));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.panel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbVyberZak = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.wizardPage1a = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this._flex = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanel2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.button4 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.flexPKV = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.wizardPage1a.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._flex)).BeginInit();
            this.wizardPage2.SuspendLayout();
            this.aspePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexPKV)).BeginInit();
            this.wizardPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.modulAspe.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage1a,
            this.wizardPage2,
            this.wizardPage3});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.CloseClick += new System.EventHandler(this.wizardControl1_CloseClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.panel1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cmbVyberZak);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.HeaderHeight = 24;
            this.panel1.HomeLocation = new System.Drawing.Point(12, 10);
            this.panel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Text;
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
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
            // cmbVyberZak
            // 
            this.cmbVyberZak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbVyberZak, "cmbVyberZak");
            this.cmbVyberZak.Name = "cmbVyberZak";
            this.helpProvider.SetShowHelp(this.cmbVyberZak, ((bool)(resources.GetObject("cmbVyberZak.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cmbVyberZak, resources.GetString("cmbVyberZak.ToolTipTitle"));
            // 
            // wizardPage1a
            // 
            resources.ApplyResources(this.wizardPage1a, "wizardPage1a");
            this.wizardPage1a.Controls.Add(this.aspePanel1);
            this.wizardPage1a.FullPage = false;
            this.wizardPage1a.Name = "wizardPage1a";
            this.wizardPage1a.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage1a, ((bool)(resources.GetObject("wizardPage1a.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1a, resources.GetString("wizardPage1a.ToolTipTitle"));
            // 
            // aspePanel1
            // 
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.button7);
            this.aspePanel1.Controls.Add(this.button6);
            this.aspePanel1.Controls.Add(this.button3);
            this.aspePanel1.Controls.Add(this._flex);
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(12, 10);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Text;
            this.aspePanel1.Name = "aspePanel1";
            this.helpProvider.SetShowHelp(this.aspePanel1, ((bool)(resources.GetObject("aspePanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel1, resources.GetString("aspePanel1.ToolTipTitle"));
            // 
            // button7
            // 
            resources.ApplyResources(this.button7, "button7");
            this.button7.Name = "button7";
            this.helpProvider.SetShowHelp(this.button7, ((bool)(resources.GetObject("button7.ShowHelp"))));
            this.button7.Tag = "-1";
            this.toolTip.SetToolTipTitle(this.button7, resources.GetString("button7.ToolTipTitle"));
            this.button7.Click += new System.EventHandler(this.buttonVSENIC_Click);
            // 
            // button6
            // 
            resources.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.helpProvider.SetShowHelp(this.button6, ((bool)(resources.GetObject("button6.ShowHelp"))));
            this.button6.Tag = "0";
            this.toolTip.SetToolTipTitle(this.button6, resources.GetString("button6.ToolTipTitle"));
            this.button6.Click += new System.EventHandler(this.buttonVSENIC_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.helpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
            this.button3.Tag = "1";
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            this.button3.Click += new System.EventHandler(this.buttonVSENIC_Click);
            // 
            // _flex
            // 
            this._flex.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this._flex.BackColor = System.Drawing.SystemColors.Window;
            this._flex.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            resources.ApplyResources(this._flex, "_flex");
            this._flex.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this._flex.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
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
            this._flex.Tree.Style = ((C1.Win.C1FlexGrid.TreeStyleFlags)((C1.Win.C1FlexGrid.TreeStyleFlags.Symbols | C1.Win.C1FlexGrid.TreeStyleFlags.Lines | C1.Win.C1FlexGrid.TreeStyleFlags.Complete)));
            this._flex.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this._flex_AfterEdit);
            this._flex.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this._flex_BeforeEdit);
            this._flex.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this._flex_OwnerDrawCell);
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.aspePanel2);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // aspePanel2
            // 
            this.aspePanel2.BackColor = System.Drawing.Color.White;
            this.aspePanel2.Controls.Add(this.button4);
            this.aspePanel2.Controls.Add(this.button2);
            this.aspePanel2.Controls.Add(this.button5);
            this.aspePanel2.Controls.Add(this.button1);
            this.aspePanel2.Controls.Add(this.flexPKV);
            resources.ApplyResources(this.aspePanel2, "aspePanel2");
            this.aspePanel2.HeaderHeight = 24;
            this.aspePanel2.HomeLocation = new System.Drawing.Point(12, 10);
            this.aspePanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Text;
            this.aspePanel2.Name = "aspePanel2";
            this.helpProvider.SetShowHelp(this.aspePanel2, ((bool)(resources.GetObject("aspePanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel2, resources.GetString("aspePanel2.ToolTipTitle"));
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.helpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.helpProvider.SetShowHelp(this.button5, ((bool)(resources.GetObject("button5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button5, resources.GetString("button5.ToolTipTitle"));
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // flexPKV
            // 
            this.flexPKV.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flexPKV.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.flexPKV, "flexPKV");
            this.flexPKV.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Raised;
            this.flexPKV.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.flexPKV.Name = "flexPKV";
            this.flexPKV.Rows.Count = 1;
            this.flexPKV.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.flexPKV.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.flexPKV.ShowErrors = true;
            this.helpProvider.SetShowHelp(this.flexPKV, ((bool)(resources.GetObject("flexPKV.ShowHelp"))));
            this.flexPKV.ShowSort = false;
            this.flexPKV.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexPKV.Styles"));
            this.toolTip.SetToolTipTitle(this.flexPKV, resources.GetString("flexPKV.ToolTipTitle"));
            this.flexPKV.Tree.Column = 0;
            this.flexPKV.Tree.Indent = 14;
            this.flexPKV.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.SimpleLeaf;
            this.flexPKV.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexPKV_AfterEdit);
            this.flexPKV.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexPKV_CellButtonClick);
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.label1);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmRozpusteniGARROLIX
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRozpusteniGARROLIX";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmZmenaTypuVarNaPolozkachRozpoctu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.wizardPage1a.ResumeLayout(false);
            this.aspePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._flex)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            this.aspePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexPKV)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        /// <summary>
        /// Must be called before the form is shown: it stores the variant and fills the source
        /// combo, and every Next step reads both.
        /// </summary>
        public void Init(IVarianta var)
        {
            this.var = var;

            // Table 1 of the import-choice dataset holds the candidates; the filter expects its
            // kod column to hold the contract code and hodnota the variant code.
            DataTable dt = impHelper.VratDSVolebImportuNabid().Tables[1];

            DataView dw = new DataView(dt);

            // The contract code is formatted straight into the RowFilter text, so its string form
            // must be a valid filter literal.
            object kod_zak = var.VratVlastnost("k_zakazka");

            // Offers only other variants of the same contract; the variant being edited is
            // excluded.
            dw.RowFilter = string.Format("kod={0} and hodnota <> {1}", kod_zak, var.KodVety);

            // The filtered view is copied to a new table before filling, so the combo does not
            // depend on the view.
            cmbVyberZak.FillCombo(dw.ToTable());

            // With nothing selectable, Next stays disabled so step 0 never runs without a source
            // variant.
            if (cmbVyberZak.VybranaHodnota <= 0)
                wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
        }

        private void frmZmenaTypuVarNaPolozkachRozpoctu_Load(object sender, System.EventArgs e)
		{
			IDesignerHost test = GetService(typeof(IDesignerHost)) as IDesignerHost; 
		}
	
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Copies each edited coefficient into KoefPKVOstre and hands that table to the variant to
        /// save and recalculate. A null list means every object was selected, so rows are matched
        /// by type only, not per object.
        /// </summary>
        private void UlozeniKoefRozpusteniAPrepocet(ArrayList zvolObjektz)
        {
            // For all objects only the first KoefPKVOstre row of each type is updated; no rows are
            // added in this branch.
            if (zvolObjektz == null)
            {
                foreach (DataRow currentRow in dsRozpusteni.Tables[0].Rows)
                {
                    if (currentRow.RowState != DataRowState.Deleted)
                    {
                        // The column name contains a hyphen, so it must be bracketed in the Select
                        // expression.
                        string selectStrPKVsQRozp = string.Concat("[c_kv_pkv-k_typ_pkv] = ", currentRow["k_typ_pkv"].ToString());
                        DataRow[] foundRows = dsKV1.Tables["KoefPKVOstre"].Select(selectStrPKVsQRozp);
                        if (foundRows.Length > 0)
                            foundRows[0]["koef"] = currentRow["koef"];
                    }
                }
            }
            else
            {
                foreach (DataRow currentRow in dsRozpusteni.Tables[0].Rows)
                {
                    if (currentRow.RowState != DataRowState.Deleted)
                    {
                        // Values here are k_vety codes of checked leaf objects, as returned by
                        // VratOznaceneObjektyKod(true) from Finish.
                        foreach (int etapa in zvolObjektz)
                        {
                            // Per selected object, an existing row for this type and object is
                            // updated. Otherwise a new row is created from the matching formula in
                            // Vzorceostre, taking its znacka from the object-independent row
                            // (k_etapa null) if one exists.
                            string selectStrPKVsQRozp = string.Format("[c_kv_pkv-k_typ_pkv] = {0} and k_etapa = {1}", currentRow["k_typ_pkv"].ToString(), etapa);
                            DataRow[] foundRows = dsKV1.Tables["KoefPKVOstre"].Select(selectStrPKVsQRozp);
                            if (foundRows.Length > 0)
                                foundRows[0]["koef"] = currentRow["koef"];
                            else
                            {
                                selectStrPKVsQRozp = string.Concat("k_typ_pkv = ", currentRow["k_typ_pkv"]);
                                // Vzorceostre supplies the formula code (kod) that the new
                                // coefficient row points to through k_vzorec; a type with no
                                // formula there gets no new row.
                                foundRows = dsKV1.Tables["Vzorceostre"].Select(selectStrPKVsQRozp);

                                if (foundRows.Length > 0)
                                {
                                    DataRow newRow = dsKV1.Tables["KoefPKVOstre"].NewRow();
                                    newRow["koef"] = currentRow["koef"];
                                    newRow["k_etapa"] = etapa;
                                    newRow["k_vzorec"] = foundRows[0]["kod"];
                                    selectStrPKVsQRozp = string.Concat("k_etapa is null and k_vzorec = ", newRow["k_vzorec"]);
                                    foundRows = dsKV1.Tables["KoefPKVostre"].Select(selectStrPKVsQRozp);
                                    if (foundRows.Length > 0)
                                        newRow["znacka"] = foundRows[0]["znacka"];

                                    // The row is only added locally; it reaches the server through
                                    // the copied table passed below.
                                    dsKV1.Tables["KoefPKVOstre"].Rows.Add(newRow);
                                }
                            }                           
                        }                       
                    }
                }
            }

            // The table goes out in a fresh DataSet because a DataTable can belong to only one
            // DataSet at a time.
            DataSet dsKoefPKVOstre = new DataSet();
            // A copy is passed, so the server call gets a detached table and dsKV1 keeps its own
            // instance.
            dsKoefPKVOstre.Tables.Add(dsKV1.Tables["KoefPKVOstre"].Copy());

            var.UlozeniKoefRozpusteniAPrepocet(dsKoefPKVOstre);
        }
        /// <summary>
        /// Each case prepares the data the following page shows; page 3 has no case because Next is
        /// disabled there.
        /// </summary>
        private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // SelectedIndex is still the page being left, since this runs before the wizard moves.
            int iSelected = wizardControl1.SelectedIndex;

            switch (iSelected)
            {
                case 0:
                    // Step 0 resolves the tree node (k_typ_uzlu 11) of the chosen source variant
                    // before the object tree is built; the cast fails if no such node exists.
                    int k_vety_zak = cmbVyberZak.VybranaHodnota;
                    // The node code is looked up in r_strom by variant (k_vety) and node type 11.
                    object k_rstrom = GlobalObj.modulAspeI.VratHodnotu("kod", "r_strom", "k_typ_uzlu=11 and k_vety = " + k_vety_zak.ToString());
                    kodVarPomRStrom = (int)k_rstrom;
                    // Rebuilds the object tree from scratch, so going Back to page 0 and Next
                    // again discards check changes made on page 1.
                    NaplnStromObjektyDodatky();
                    return;

                case 1:
                    // Rebuilds dsRozpusteni and reloads saved rows, so unsaved edits from page 2
                    // are lost if the user goes Back to page 1 and then Next again.
                    NastaveniFlexePKV();
                    break;
                case 2:
                    // The selected objects are saved even when validation fails; e.Cancel only
                    // keeps the wizard on this page.
                    e.Cancel = !ZkontrolujVyplneni();
                    // Passes every checked object, parents included, by k_vety; Finish later uses
                    // only checked leaves.
                    var.UlozeniObjektuProRozpusteni(VratOznaceneObjektyKod(false));
                    break;
            }
        }

        /// <summary>
        /// Returns false and shows a single message for the whole table rather than per row.
        /// </summary>
        private bool ZkontrolujVyplneni()
        {
            bool OK = true;
            if (dsRozpusteni.Tables[0].Rows.Count == 0)
                OK = false;
            foreach (DataRow currentRow in dsRozpusteni.Tables[0].Rows)
            {
                if (currentRow.RowState != DataRowState.Deleted)
                {
                    // A row is complete only with a chosen type (not -1) and non-empty formula,
                    // divisor and dividend; deleted rows are skipped. An empty table also fails.
                    OK &= !Equals(currentRow["k_typ_pkv"], -1) && currentRow["vzorec"].ToString().Length > 0
                        && currentRow["delitel"].ToString().Length > 0 && currentRow["delenec"].ToString().Length > 0;
                }
            }
            // The message appears once even when several rows are incomplete.
            if (!OK)
                MessageBox.Show(StringResource.GetString("strKontrolaVyplnenoUdaj"), StringResource.GetString("strKontrolaVyplnenoAkce"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return OK;
        }
        /// <summary>
        /// Computes a coefficient as the dividend formula divided by the divisor formula, each
        /// evaluated over bracketed symbols such as "[ABC]" set to price values. An empty string
        /// leaves that side at 0.
        /// </summary>
        public decimal VyhodnotVzorec(string str_delenec, string str_delitel)
        {
            // One SymbolTable and Evaluator serve both formulas; the table is cleared between the
            // divisor and the dividend.
            SymbolTable symTable = new SymbolTable();
            Evaluator evaluator = new Evaluator(symTable);
            Parser parser = new Parser();
            MathExpr.Node node;
            // Both sides start at 0, so an empty or failed side keeps 0.
            double delitel = 0;
            double delenec = 0;
            decimal vysl;

            if (str_delitel.Length > 0)
            {
                // Every symbol from PKV0Ostre is first registered as 0.0, so a formula referring
                // to a symbol with no price row still evaluates instead of failing as undefined.
                foreach (DataRow currentRow in dsKV1.Tables["PKV0Ostre"].Rows)
                {
                    symTable.SetSymbolValue(string.Format("[{0}]", currentRow["znacka"].ToString().Trim()), 0.0);
                }
                // When the SouctyPKVZaVybrane table is present, its sums are used as the divisor
                // prices; otherwise prices come from CenyOstre.
                if (dsKV1.Tables.Contains("SouctyPKVZaVybrane"))
                {
                    foreach (DataRow currentRow in dsKV1.Tables["SouctyPKVZaVybrane"].Rows)
                    {
                        // Example: a row with pkv "ABC " and cena2 1200.50 sets symbol [ABC] to
                        // 1200.5; the unboxing cast needs cena2 to be a non-null decimal,
                        // otherwise it throws InvalidCastException.
                        symTable.SetSymbolValue(string.Format("[{0}]", currentRow["pkv"].ToString().Trim()), Convert.ToDouble((decimal)currentRow["cena2"]));
                    }
                }
                else
                {
                    foreach (DataRow currentRow in dsKV1.Tables["CenyOstre"].Rows)
                    {
                        symTable.SetSymbolValue(string.Format("[{0}]", currentRow["pkv"].ToString().Trim()), Convert.ToDouble((decimal)currentRow["cena2"]));
                    }
                }

                try
                {
                    node = parser.Parse(str_delitel);
                    // Both sides are evaluated as double and only the quotient is converted to
                    // decimal.
                    delitel = evaluator.Evaluate(node);
                }
                catch (Exception e)
                {
                    // Parse or evaluation errors are collected here instead of thrown;
                    // ProvedVyhodnoceniKoef shows the accumulated text once after all rows.
                    strChybyVyhodnoceni = strChybyVyhodnoceni + str_delitel + "  " + e.Message;
                }
            }
            if (str_delenec.Length > 0)
            {
                // The dividend is evaluated against a separate symbol set (PKV0Pomocne and
                // CenyPomocne), so the divisor's symbols are cleared first and cannot leak into
                // it.
                symTable.ClearSymbols();
                foreach (DataRow currentRow in dsKV1.Tables["PKV0Pomocne"].Rows)
                {
                    symTable.SetSymbolValue(string.Format("[{0}]", currentRow["znacka"].ToString().Trim()), 0.0);
                }

                foreach (DataRow currentRow in dsKV1.Tables["CenyPomocne"].Rows)
                {
                    symTable.SetSymbolValue(string.Format("[{0}]", currentRow["pkv"].ToString().Trim()), Convert.ToDouble((decimal)currentRow["cena2"]));
                }

                try
                {
                    node = parser.Parse(str_delenec);
                    delenec = evaluator.Evaluate(node);
                }
                catch (Exception e)
                {
                    strChybyVyhodnoceni = strChybyVyhodnoceni + str_delenec + "  " + e.Message;
                }
            }

            // A zero or failed divisor yields a coefficient of 0 rather than an exception; a
            // failed dividend leaves it 0, so the result is 0 too. Example: dividend 300, divisor
            // 1200 gives 0.25.
            if (delitel != 0)
                vysl = Convert.ToDecimal(delenec / delitel);
            else vysl = 0.0m;
            return vysl;
        }
		/// <summary>
		/// Sets the buttons for the page just shown: Back is off on the first page, Finish is on
		/// only on the last, and Close is never enabled.
		/// </summary>
		private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
		{

			// Entering page 0 turns Next on again, overriding the state Init may have set.
			if (wizardControl1.SelectedIndex == 0)
			{					
				wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
				wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
				wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
				wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
				wizardControl1.EnableCloseButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			}

            if (wizardControl1.SelectedIndex == 1)
            {
                wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                wizardControl1.EnableCloseButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            }


			if (wizardControl1.SelectedIndex == 2)
			{
				wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
				wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
				wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
				wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
				wizardControl1.EnableCloseButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			}

            // Page 3 only confirms, so Next is off and Finish does the work.
            if (wizardControl1.SelectedIndex == 3)
            {
                wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                wizardControl1.EnableCloseButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            }
		}


		/// <summary>
		/// Coefficients are merged and sent first; then Uloz(false) saves the ratio rows for this
		/// variant and reloads them. If no leaf is checked, the list is empty and no coefficient
		/// rows are touched.
		/// </summary>
		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{
            if (wizardControl1.SelectedIndex == 3)
			{
				this.Cursor = Cursors.WaitCursor;
                /************************Pøidání do variant rozpuštìní************************/
                UlozeniKoefRozpusteniAPrepocet(VratOznaceneObjektyKod(true));
				// Saving also reloads the grid and re-evaluates the coefficients before the dialog
				// closes.
				Uloz(false);
				this.Cursor = Cursors.Default;
				// Setting DialogResult closes the modal form and returns OK to the caller.
				this.DialogResult = DialogResult.OK;
			}
		}

		private void wizardControl1_CancelClick(object sender, System.EventArgs e)
		{
			// Cancel only closes the form; the object selection already stored by Next on page 2
			// stays stored.
			this.DialogResult = DialogResult.Cancel;
		}

		private void wizardControl1_CloseClick(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

        /// <summary>
        /// Column order matters: NastaveniFlexePKV and CellButtonClick address flexPKV columns by
        /// index, k_typ_pkv 0, vzorec 1, delenec 2, delitel 3, k_varianta 4, k_kv 5, koef 6, edituj
        /// 7, kod 8.
        /// </summary>
        private void VytvorStrukturuPomDS()
        {
            dsRozpusteni = new DataSet();
            dsRozpusteni.Tables.Add("tableRozpusteni");

            DataTable dt = dsRozpusteni.Tables[0];

            dt.Columns.Add("k_typ_pkv", typeof(int));
            dt.Columns.Add("vzorec", typeof(string));
            dt.Columns.Add("delenec", typeof(string));
            dt.Columns.Add("delitel", typeof(string));
            dt.Columns.Add("k_varianta", typeof(int));
            dt.Columns.Add("k_kv", typeof(int));
            dt.Columns.Add("koef", typeof(decimal));
            dt.Columns.Add("edituj", typeof(int));
            dt.Columns.Add("kod", typeof(int));
            dt.Columns.Add("razitko", typeof(Byte[]));

            // New rows inherit the current variant and calculation formula through column
            // defaults.
            dt.Columns["k_kv"].DefaultValue = var.KalkVzorec.k_kv;
            dt.Columns["k_varianta"].DefaultValue = var.KodVety;
        }

        /// <summary>
        /// Builds the object list for the data request on page 1, which calls it with false and
        /// therefore always gets a list.
        /// </summary>
        private ArrayList VratOznaceneObjektyKR(bool jen_posledni)
        {
            ArrayList a_objekty = new ArrayList(); ;
            DataView dw = new DataView(dtObjekty);
            if (jen_posledni)
            {
                // With jen_posledni only leaf rows (pocet_objektu = 0) are returned.
                // VratOznaceneObjektyKR returns kod values, VratOznaceneObjektyKod returns k_vety.
                dw.RowFilter = "pocet_objektu = 0 and vyber = 1";
            }
            else
            {
                dw.RowFilter = "vyber = 1";
            }
            foreach (DataRowView dr in dw)
            {
                // kod is the object's own tree code, passed to VratDataProAkciRozpusteni as the
                // etapa list.
                a_objekty.Add(dr["kod"]);
            }
            if (jen_posledni)
            {
                // Returns null when the filter matched every row of dtObjekty. Callers treat null
                // as "all objects", not as an empty selection.
                if (dtObjekty.Rows.Count == dw.Count)
                {
                    return null;
                }
                else
                {
                    return a_objekty;
                }
            }
            else return a_objekty;
        }
        /// <summary>
        /// Same filtering as VratOznaceneObjektyKR, but collects k_vety, the key the variant uses
        /// when saving objects and coefficients.
        /// </summary>
        private ArrayList VratOznaceneObjektyKod(bool jen_posledni)
        {
            ArrayList a_objekty = new ArrayList(); ;
            DataView dw = new DataView(dtObjekty);
            if (jen_posledni)
            {
                dw.RowFilter = "pocet_objektu = 0 and vyber = 1";
            }
            else
            {
                dw.RowFilter = "vyber = 1";
            }
            foreach (DataRowView dr in dw)
            {
                // Each entry is a boxed k_vety value, used later as k_etapa in KoefPKVOstre.
                a_objekty.Add(dr["k_vety"]);
            }
            if (jen_posledni)
            {
                if (dtObjekty.Rows.Count == dw.Count)
                {
                    return null;
                }
                else
                {
                    return a_objekty;
                }
            }
            else return a_objekty;
        }

        /// <summary>
        /// Order matters: the structure is created before binding, dsKV1 is loaded before its key
        /// and the type map are set, and Nacti runs before evaluation because evaluation reads the
        /// grid rows.
        /// </summary>
        private void NastaveniFlexePKV()
        {
            int k_vety_zak = cmbVyberZak.VybranaHodnota;
            // k_kv of the source variant; the cast throws if the lookup returns no int.
            int k_kv_Zak = (int)GlobalObj.modulAspeI.VratHodnotu("k_kv", "r_zakazky_var", "kod = " + k_vety_zak.ToString());

            VytvorStrukturuPomDS();

            DataView dv2 = new DataView(dsRozpusteni.Tables[0]);

            flexPKV.DataSource = dv2;
            flexPKV.AllowDragging = AllowDraggingEnum.None;

            // Every checked object is requested, parents included.
            ArrayList etapa = VratOznaceneObjektyKR(false);

            dsKV1 = var.VratDataProAkciRozpusteni(var.KodRStrom, kodVarPomRStrom, (int)var.KalkVzorec.k_kv, k_kv_Zak, etapa);

            Hashtable hash = new Hashtable();

            DataTable pom = dsKV1.Tables["PKV1ostre"];
            // The primary key on hodnota is what lets Rows.Find locate a type's formula in Nacti
            // and flexPKV_AfterEdit.
            pom.PrimaryKey = new DataColumn[] { pom.Columns["hodnota"] };

            // Setting the primary key already rejects duplicate hodnota values, so Hashtable.Add
            // cannot meet a duplicate here.
            foreach (DataRow row in pom.Rows)
                hash.Add(row["hodnota"], row["popis"]);

            C1.Win.C1FlexGrid.Column col = flexPKV.Cols["k_typ_pkv"];
            col.TextAlign = TextAlignEnum.LeftTop;
            flexPKV.Cols[0].Caption = StringResource.GetString("strCFI");
            // The DataMap makes the type column show popis while the row keeps the numeric type
            // code.
            col.DataMap = hash;

            flexPKV.Cols[1].Caption = StringResource.GetString("strVzorecPKV");
            flexPKV.Cols[1].AllowEditing = false; // bohuzel vykresleni vzorce je prozatím složité
            flexPKV.Cols[1].Width = 150;

            flexPKV.Cols[2].Caption = StringResource.GetString("strDelenec");
            // ComboList "..." gives the cell an ellipsis button that raises CellButtonClick
            // instead of opening an editor.
            flexPKV.Cols[2].ComboList = "...";
            flexPKV.Cols[2].Width = 150;

            flexPKV.Cols[3].Caption = StringResource.GetString("strDelitel");
            flexPKV.Cols[3].ComboList = "...";
            flexPKV.Cols[3].Width = 150;

            flexPKV.Cols[6].Caption = StringResource.GetString("strCoeff");
            flexPKV.Cols[6].AllowEditing = false;
            flexPKV.Cols[6].Width = 80;

            flexPKV.Cols[7].Caption = "";
            flexPKV.Cols[7].Width = 22;
            // Column 7 (edituj) holds no data of its own and serves only as the button that opens
            // the full editor.
            flexPKV.Cols[7].ComboList = "...";
            flexPKV.Cols[7].AllowResizing = false;

            C1.Win.C1FlexGrid.Column colk2 = flexPKV.Cols[8];
            // Columns 4, 5 and 8 (k_varianta, k_kv, kod) are kept in the data but hidden.
            colk2.Visible = flexPKV.Cols[5].Visible = flexPKV.Cols[4].Visible = false;

            Nacti(false);
            ProvedVyhodnoceniKoef();
        }

        /// <summary>
        /// Dispatches ellipsis clicks by column name; each branch re-evaluates the coefficients
        /// once the value has changed.
        /// </summary>
        private void flexPKV_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (flexPKV.Cols[e.Col].ComboList == "...")
            {
                // -1 in column 0 means no type is chosen; a blank type (DBNull) does not equal -1,
                // passes this check, and is rejected by VyvolaniEditaceKoef instead.
                if (Equals(flexPKV[e.Row, 0], -1))
                {
                    e.Cancel = true;
                    MessageBox.Show(StringResource.GetString("strZvolPKV")
                                , "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    switch (flexPKV.Cols[e.Col].Name)
                    {
                        case "edituj":
                            VyvolaniEditaceKoef(e);
                            ProvedVyhodnoceniKoef();
                            break;
                        case "delenec":
                            using (frmEditaceVyberPKV frmPKV = new frmEditaceVyberPKV())
                            {
                                // The dividend picker offers the PKV0pomocne symbols and the
                                // divisor picker the PKV0ostre symbols, matching the symbol sets
                                // VyhodnotVzorec loads for each side.
                                frmPKV.InitChecked(flexPKV[e.Row, e.Col].ToString(), dsKV1.Tables["PKV0pomocne"]);
                                if (frmPKV.ShowDialog() == DialogResult.OK)
                                {
                                    flexPKV[e.Row, e.Col] = frmPKV.CompileChecked();
                                    ProvedVyhodnoceniKoef();
                                }
                            }
                            break;
                        case "delitel":
                            using (frmEditaceVyberPKV frmPKV = new frmEditaceVyberPKV())
                            {
                                frmPKV.InitChecked(flexPKV[e.Row, e.Col].ToString(), dsKV1.Tables["PKV0ostre"]);
                                if (frmPKV.ShowDialog() == DialogResult.OK)
                                {
                                    flexPKV[e.Row, e.Col] = frmPKV.CompileChecked();
                                    ProvedVyhodnoceniKoef();
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// With _default true only the default rows are loaded; with false, the variant's own rows
        /// are loaded, falling back to the defaults.
        /// </summary>
        private void Nacti(bool _default)
        {
            DataSet data = null;
            if (_default)
                data = var.NactiRozpusteni(null, (int)var.KalkVzorec.k_kv);
            else
            {
                data = var.NactiRozpusteni(var.KodVety, (int)var.KalkVzorec.k_kv);
                // Falls back to the default ratios (null variant) when this variant has none
                // saved.
                if (data.Tables[0].Rows.Count == 0)
                    data = var.NactiRozpusteni(null, (int)var.KalkVzorec.k_kv);
            }

            // Existing rows are deleted bottom-up through the grid's DataIndex, so removing one
            // does not shift the indexes of rows still to be visited. Row 0 is the header.
            for (int r = flexPKV.Rows.Count - 1; r > 0; r--)
                (flexPKV.DataSource as DataView)[flexPKV.Rows[r].DataIndex].Row.Delete();

            DataTable targetTable = dsRozpusteni.Tables[0];
            foreach (DataRow row in data.Tables[0].Rows)
            {
                // Each loaded row takes its formula from PKV1ostre by type; Find needs the primary
                // key set in NastaveniFlexePKV, and a type missing there throws.
                DataRow targetTableRow = dsKV1.Tables["PKV1ostre"].Rows.Find(row["k_typ_pkv"]);
                // vzorec is filled in on the source row before import because the loaded data
                // carries only the type.
                row["vzorec"] = targetTableRow["vzorec"];
                // ImportRow copies values together with the row's state.
                targetTable.ImportRow(row);
            }
        }

        /// <summary>
        /// Saves a copy of dsRozpusteni, then reloads and re-evaluates, so the grid afterwards
        /// shows what the variant reads back.
        /// </summary>
        private void Uloz(bool _default)
        {
            DataSet data = dsRozpusteni.Copy();
            // Saving as default clears k_varianta on a copy so rows are stored for no particular
            // variant; Deleted rows cannot be written to, hence the check.
            if (_default)
            {
                foreach (DataRow row in data.Tables[0].Rows)
                    if (row.RowState != DataRowState.Deleted) row["k_varianta"] = DBNull.Value;
            }
            // The copy keeps the row states of dsRozpusteni, including rows marked Deleted by
            // Nacti or the user.
            var.UlozRozpusteni(data);
            // After a save as default, this reload still reads the variant's own rows and falls
            // back to the defaults only if it has none.
            Nacti(false);
            ProvedVyhodnoceniKoef();
        }

        /// <summary>
        /// Opens the full editor for one row; only a row with an int type can be edited, so a blank
        /// type shows an error instead.
        /// </summary>
        private void VyvolaniEditaceKoef(RowColEventArgs e)
        {
            using (frmEditace frm = new frmEditace())
            {
                if (flexPKV[e.Row, "k_typ_pkv"] is int)
                {
                    // hlavniControl is set on the frmEditace type itself, not on the instance,
                    // before Init runs.
                    frmEditace.hlavniControl = this;
                    frm.Init((int)flexPKV[e.Row, "k_typ_pkv"],
                        flexPKV[e.Row, "delenec"].ToString(),
                        flexPKV[e.Row, "delitel"].ToString(),
                        dsKV1);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // Writes back type, dividend and divisor; the caller recomputes the
                        // coefficient afterwards.
                        flexPKV[e.Row, "k_typ_pkv"] = frm.comboBoxPKV.VybranaHodnota;
                        flexPKV[e.Row, "delenec"] = frm.ucAutoLookDelenec.Text;
                        flexPKV[e.Row, "delitel"] = frm.ucAutoLookDelitel.Text;
                    }
                }
                else
                    MessageBox.Show(StringResource.GetString("strNevybranoPKV"), StringResource.GetString("strKontrolaVyplnenoAkce"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds a blank row to the bound table; it appears in flexPKV through the DataView and
        /// fails ZkontrolujVyplneni until it is filled in.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            DataTable targetTable = dsRozpusteni.Tables[0];
            DataRow dr = targetTable.NewRow();
            // A blank type is stored as DBNull, not -1.
            dr["k_typ_pkv"] = DBNull.Value;
            dr["vzorec"] = "";
            dr["delenec"] = "";
            dr["delitel"] = "";
            targetTable.Rows.Add(dr);
        }

        /// <summary>
        /// Only a change of type is handled; dividend and divisor edits go through the ellipsis
        /// buttons.
        /// </summary>
        private void flexPKV_AfterEdit(object sender, RowColEventArgs e)
        {
            string colName = flexPKV.Cols[e.Col].Name;
            if (colName == "k_typ_pkv")
            {
                try
                {
                    // DataIndex maps the grid row back to its position in the bound DataView.
                    DataRow currentRow = (flexPKV.DataSource as DataView)[flexPKV.Rows[e.Row].DataIndex].Row;
                    DataRow targetTableRow = dsKV1.Tables["PKV1ostre"].Rows.Find(currentRow["k_typ_pkv"]);
                    // Choosing a type copies its formula from PKV1ostre and prefills the divisor
                    // from that formula. Errors, such as a type not found, are swallowed and leave
                    // the row unchanged.
                    flexPKV[e.Row, "vzorec"] = currentRow["vzorec"] = targetTableRow["vzorec"];
                    flexPKV[e.Row, "delitel"] = currentRow["delitel"]
                        = ZiskejJenPotreby(targetTableRow["vzorec"].ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// Example for the second branch: "{A}*B" has no "}*(", "}*" is found at 2, and
        /// Substring(4, 1) gives "B".
        /// </summary>
        private string ZiskejJenPotreby(string s)
        {
            // Returns the part after the first "}*(" without the closing parenthesis, or failing
            // that the part after "}*". Example: "{A}*(B+C)" gives "B+C". The search stops one
            // character before the end, and with neither marker present the substring starts at
            // index 1.
            int pos = s.IndexOf("}*(", 0, s.Length - 1);
            if (pos < 0)
            {
                pos = s.IndexOf("}*", 0, s.Length - 1);
                return s.Substring(pos + 2, s.Length - 2 - pos);
            }
            else return s.Substring(pos + 3, s.Length - 4 - pos);
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
            // Saves the current rows as the defaults (k_varianta cleared), not for this variant.
            Uloz(true);
        }

        private void button5_Click(object sender, System.EventArgs e)
        {
            // Replaces the grid with the default rows without saving; the replaced rows stay
            // marked Deleted until the next save.
            Nacti(true);
            ProvedVyhodnoceniKoef();
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            // Row 0 is the header, so nothing is removed while no data row is current.
            if (flexPKV.Row > 0) flexPKV.Rows.Remove(flexPKV.Row);
        }

        /// <summary>
        /// Recomputes every row's coefficient and shows all formula errors in one message at the
        /// end.
        /// </summary>
        private void ProvedVyhodnoceniKoef()
        {
            // Cleared first so errors from an earlier pass are not shown again.
            strChybyVyhodnoceni = string.Empty;
            // Walks grid rows bottom-up and writes the coefficient both into the bound row and the
            // displayed cell.
            for (int r = flexPKV.Rows.Count - 1; r > 0; r--)
            {
                // Each row is evaluated on its own; a failure in one row only adds text and leaves
                // that row's coefficient 0.
                decimal vyslkoef = VyhodnotVzorec(flexPKV[r, "delenec"].ToString(), flexPKV[r, "delitel"].ToString());
                (flexPKV.DataSource as DataView)[flexPKV.Rows[r].DataIndex].Row["koef"] = vyslkoef;
                flexPKV[r, "koef"] = vyslkoef;
            }
            if (strChybyVyhodnoceni.Length > 0)
                MessageBox.Show(strChybyVyhodnoceni, StringResource.GetString("strChybaVzorce"));
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Holding Ctrl+Shift while the timer ticks swaps the window caption.
            if (ModifierKeys == (Keys.Shift | Keys.Control))
                Text = StringResource.GetString("strPecuchet");
        }

        /// <summary>
        /// Loads the objects of the current variant's tree node (var.KodRStrom), not the source
        /// node, and rebuilds _flex as a check-box tree.
        /// </summary>
        private void NaplnStromObjektyDodatky()
        {

            // The tree code is concatenated into the command text.
            DataSet ds = var.ProvedPrikazVracejiciData(@"exec usp_VratObjektoveSlVarZnNaz " + var.KodRStrom);
            dtObjekty = ds.Tables[0];
            // The stored procedure returns a fresh table on each call, so adding vyber does not
            // clash with an earlier column.
            dtObjekty.Columns.Add("vyber", typeof(bool));

            // Any pending cell edit is committed before the rows it belongs to are cleared.
            _flex.FinishEditing();
                
            // Keeps only the header row.
            _flex.Rows.Count = 1;
            // All columns are rebuilt, so calling this again after Back starts with a fresh grid.
            _flex.Cols.RemoveRange(0, _flex.Cols.Count);

            C1.Win.C1FlexGrid.Column column1 = _flex.Cols.Add();
            column1.DataType = System.Type.GetType("System.String");
            column1.Name = "znacka";
            column1.Caption = StringResource.GetString("STR_Objekt");
            column1.Width = 160;

            C1.Win.C1FlexGrid.Column column2 = _flex.Cols.Add();
            column2.DataType = System.Type.GetType("System.String");
            column2.Name = "nazev";
            column2.Caption = "";
            column2.Width = 200;
            column2.AllowEditing = false;

            DataView dw = new DataView(dtObjekty);
            // Only top-level objects start the tree; VytvorPodvetve adds children recursively by
            // k_predch.
            dw.RowFilter = "levelNo = 1";
            // Top-level objects are sorted by znacka; children keep the order in which the view
            // returns them.
            dw.Sort = "znacka";
            // Must be loaded before _PlnNovyRow runs, since it decides each row's initial check.
            alObjektyProZatrideni = var.VratObjektyProZatrideniVRozpusteni();

            foreach (DataRowView r in dw)
            {
                C1.Win.C1FlexGrid.Row row = _flex.Rows.Add();
                row.IsNode = true;
                row.Node.Level = 0;
                Node node = row.Node;
                _PlnNovyRow(row, r.Row);
                
                VytvorPodvetve((int)r["kod"], node);
            }

            // When no objects were stored for this variant, everything is checked by default.
            if (alObjektyProZatrideni.Count == 0)
                CheckByButton("1");
        }
        /// <summary>
        /// Copies the data values into the grid row by column name, links the grid row to its
        /// DataRow and sets the initial check.
        /// </summary>
        private void _PlnNovyRow(Row row, DataRow data)
        {
            int ir = row.SafeIndex;
            foreach (C1.Win.C1FlexGrid.Column c in _flex.Cols)
            {
                if (c.Name == "znacka")
                {
                    // The znacka column is the tree column and is written by index 0, which also
                    // holds the row's check box.
                    _flex[ir, 0] = data["znacka"];
                }
                else
                    _flex[ir, c.Name] = data[c.Name];
            }
            // The UserData link is what the check handlers use to keep vyber in step with the
            // grid.
            row.UserData = data;

            // Objects stored earlier for this variant start checked, and the "vyber" flag in
            // dtObjekty mirrors the check box.
            if (alObjektyProZatrideni.Count > 0 && alObjektyProZatrideni.Contains(data["k_vety"]))
            { 
                _flex.SetCellCheck(ir, 0, C1.Win.C1FlexGrid.CheckEnum.Checked); 
                data["vyber"] = true; 
            }
            else        
            { 
                _flex.SetCellCheck(ir, 0, C1.Win.C1FlexGrid.CheckEnum.Unchecked); 
                data["vyber"] = false; 
            }            
        }
        /// <summary>
        /// Adds the children of iParent depth-first under pNode; k_predch links must form a tree,
        /// since a cycle would recurse until the stack overflows.
        /// </summary>
        private void VytvorPodvetve(int iParent, Node pNode)
        {
            DataView dw = new DataView(dtObjekty);
            dw.RowFilter = "[k_predch] = " + iParent.ToString();

            foreach (DataRowView p in dw)
            {
                // Each child is appended as the last child, so siblings keep the view's order.
                Node node = pNode.AddNode(C1.Win.C1FlexGrid.NodeTypeEnum.LastChild, "");

                _PlnNovyRow(node.Row, p.Row);

                VytvorPodvetve((int)p["kod"], node);
            }
        }
        /// <summary>
        /// Applies a check command ("1" check all, "0" clear all, "-1" invert top-level objects
        /// with their subtrees) starting from row 1, since row 0 is the header.
        /// </summary>
        private void CheckByButton(string opt)
        {
            for (int i = 1; i != _flex.Rows.Count; i++)
            {
                // Tag "-1" inverts only top-level rows, each inversion cascading to all
                // descendants; "0" and "1" set every row.
                if (opt == "-1" && _flex.Rows[i].Node.Level == 0 || opt != "-1")
                {
                    DataRow r = _flex.Rows[i].UserData as DataRow;
                    switch (opt)
                    {
                        case "0":
                            _flex.GetCellCheck(i, 0);
                            _flex.SetCellCheck(i, 0, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                            r["vyber"] = false;
                            _AktualizujThrough(_flex.Rows[i].Node, false);
                            break;
                        case "1":
                            _flex.SetCellCheck(i, 0, C1.Win.C1FlexGrid.CheckEnum.Checked);
                            r["vyber"] = true;
                            _AktualizujThrough(_flex.Rows[i].Node, true);
                            break;
                        case "-1":
                            // vyber is never null here because _PlnNovyRow sets it on every row.
                            bool doC = !(bool)r["vyber"];
                            _flex.GetCellCheck(i, 0);
                            _flex.SetCellCheck(i, 0, doC ? C1.Win.C1FlexGrid.CheckEnum.Checked : C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                            r["vyber"] = doC;
                            _AktualizujThrough(_flex.Rows[i].Node, doC);
                            break;
                    }
                }
            }
        }

        private void _flex_BeforeEdit(object sender, RowColEventArgs e)
        {
            _flex.GetCellCheck(e.Row, e.Col);
        }

        /// <summary>
        /// Editing the znacka column toggles its check box; the new state is pushed to the DataRow
        /// and to related rows.
        /// </summary>
        private void _flex_AfterEdit(object sender, RowColEventArgs e)
        {
            if (_flex.Cols[e.Col].Name == "znacka")
            {
                DataRow r = _flex.Rows[e.Row].UserData as DataRow;
                try
                {
                    CheckEnum chk = _flex.GetCellCheck(e.Row, e.Col);
                    // An empty cell writes DBNull into the DataRow's znacka column and leaves the
                    // checks as they are.
                    if (_flex[e.Row, e.Col] == null)
                    {
                        r[_flex.Cols[e.Col].Name] = DBNull.Value;
                    }
                    else
                    {
                        if (chk == CheckEnum.Unchecked)
                        {
                            _AktualizujThrough(_flex.Rows[e.Row].Node, false);
                            r["vyber"] = false;
                        }
                        if (chk == CheckEnum.Checked)
                        {
                            // Checking a row also checks all its ancestors and descendants;
                            // unchecking affects descendants only.
                            _DejIDoPredchudcu(_flex.Rows[e.Row].Node, true);
                            // The node is expanded so the newly checked children are visible.
                            _flex.Rows[e.Row].Node.Expanded = true;
                            _AktualizujThrough(_flex.Rows[e.Row].Node, true);
                            r["vyber"] = true;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Draws the cell normally first, then adds the line on top so it is not painted over.
        /// </summary>
        private void _flex_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Top-level objects get a line along their upper edge to separate groups.
            if (_flex.Rows[e.Row].IsNode && _flex.Rows[e.Row].Node.Level == 0)
            {
                e.DrawCell();
                Graphics g = e.Graphics;
                Rectangle r = e.Bounds;
                // The line runs along the top edge of the cell bounds.
                g.DrawLine(_bdrPen, r.X, r.Y, r.X + r.Width, r.Y);
            }
        }
        /// <summary>
        /// Walks the parent chain up to the root, setting vyber to true on each ancestor; it is
        /// called only with chk true.
        /// </summary>
        private void _DejIDoPredchudcu(Node itNode, bool chk)
        {
            Node pNode = itNode;
            while ((pNode = pNode.GetNode(NodeTypeEnum.Parent)) != null)
            {
                ((DataRow)pNode.Row.UserData)["vyber"] = true;
                _flex.SetCellCheck(pNode.Row.SafeIndex, 0, chk ? CheckEnum.Checked : CheckEnum.Unchecked);
            }
        }
        /// <summary>
        /// Each child is handled before its siblings, so a whole branch is set before moving on.
        /// </summary>
        private void _AktualizujThrough(Node itNode, bool chk)
        {
            // Recursively sets every descendant to the same state, both in the grid check box and
            // in the "vyber" column.
            for (itNode = itNode.GetNode(C1.Win.C1FlexGrid.NodeTypeEnum.FirstChild); itNode != null; itNode = itNode.GetNode(NodeTypeEnum.NextSibling))
            {
                ((DataRow)itNode.Row.UserData)["vyber"] = chk;
                _flex.SetCellCheck(itNode.Row.SafeIndex, 0, chk ? CheckEnum.Checked : CheckEnum.Unchecked);

                if (itNode != null)
                { 
                    _AktualizujThrough(itNode, chk); 
                }
            }
        }

        /// <summary>
        /// Button7 carries the tag "-1", button6 "0" and button3 "1", which select the command in
        /// CheckByButton.
        /// </summary>
        private void buttonVSENIC_Click(object sender, System.EventArgs e)
        {
            string strOption = (string)((Button)sender).Tag;
            CheckByButton(strOption);
        }


    }

}
