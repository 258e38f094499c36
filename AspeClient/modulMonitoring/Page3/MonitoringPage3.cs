/*
 * Builds a tree-shaped monitoring report. A recursive walk over a table of classification nodes
 * copies each node's items into one flat print table, dsTisk, adding heading rows and subtotal
 * rows along the way. The result is shown in a grid or exported to a new Excel workbook. Init must
 * run first, because it reads the decimal places, fills the sort combo and builds the empty table
 * schema. The data button rebuilds the schema for the current combo choice, fills it through
 * dataProTisk and dalsiDataProTisk, then copies it into the grid, and the Excel button reads the
 * same table. The three running totals kept in fields are shared by the recursive fill and feed
 * the grand total row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using C1.Win.C1FlexGrid;
using _Excel = Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;

using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulMonitoring.Page3
{
	/// <summary>
	/// A monitoring page whose flat table dsTisk already encodes the hierarchy in its row order, so
	/// the grid and the export only copy rows in order, or re-sort them for the first and third
	/// combo choices.
	/// </summary>
	public class MonitoringPage3 : AspeBaseControl
	{
		#region Controls
		private DropDownPanel dropDownTrideni;
		private SaveFileDialog saveFileDialog1;
		private Button btPodklady;
		private DropDownPanel groupBox2;
		private Button btExcel;
		private Button btSoubor;
		private Label label1;
		private TextBox textBox1;
		private Label label6;
		public C1.Win.C1FlexGrid.C1FlexGrid fg;

		private ComboBox comboBox1;
		private TableLayoutPanel tableLayoutPanel1;

		private IContainer components;

		#endregion

		#region Interface
		IVarianta varianta;
		ImodulMonitoring monitoring;

		/// <summary>
		/// Decimal places for prices and quantities, read from the order in Init and used to build
		/// the display formats in the grid and the workbook.
		/// </summary>
		int pocetDesetinychMistCeny;
		int pocetDesetinychMistMnozstvi;

		int kodVarianty;

		/// <summary>
		/// The print table built by dsProTisk; its columns depend on the combo choice when it is
		/// built, and dataProTisk refills it on each data request.
		/// </summary>
		DataSet dsTisk;
		DataTable dtTisk;

		/// <summary>
		/// Grand totals of quantity, price and realized price over every item row added in one
		/// dataProTisk run; the recursive methods only add to them, and dalsiDataProTisk reads
		/// their change to pass descendant amounts up the tree.
		/// </summary>
		decimal dMnCelkem;
		decimal dCeCelkem;
		decimal dCeRealCelkem;
		#endregion		

		public MonitoringPage3()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitoringPage3));
			this.dropDownTrideni = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.btPodklady = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.groupBox2 = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
			this.btExcel = new System.Windows.Forms.Button();
			this.btSoubor = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.fg = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.dropDownTrideni.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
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
			// dropDownTrideni
			// 
			resources.ApplyResources(this.dropDownTrideni, "dropDownTrideni");
			this.dropDownTrideni.Akce = false;
			this.dropDownTrideni.AutoCollapseDelay = -1;
			this.dropDownTrideni.BackColor = System.Drawing.Color.White;
			this.dropDownTrideni.Controls.Add(this.comboBox1);
			this.dropDownTrideni.Controls.Add(this.label6);
			this.dropDownTrideni.Controls.Add(this.btPodklady);
			this.dropDownTrideni.EnableHeaderMenu = false;
			this.errorProvider.SetError(this.dropDownTrideni, resources.GetString("dropDownTrideni.Error"));
			this.dropDownTrideni.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
			this.dropDownTrideni.Expanded = true;
			this.dropDownTrideni.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.dropDownTrideni.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.dropDownTrideni.HeaderHeight = 24;
			this.dropDownTrideni.HeaderIconNormal = null;
			this.dropDownTrideni.HeaderIconOver = null;
			this.helpProvider.SetHelpKeyword(this.dropDownTrideni, resources.GetString("dropDownTrideni.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.dropDownTrideni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dropDownTrideni.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.dropDownTrideni, resources.GetString("dropDownTrideni.HelpString"));
			this.dropDownTrideni.HomeLocation = new System.Drawing.Point(16, 8);
			this.dropDownTrideni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.errorProvider.SetIconAlignment(this.dropDownTrideni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dropDownTrideni.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.dropDownTrideni, ((int)(resources.GetObject("dropDownTrideni.IconPadding"))));
			this.dropDownTrideni.ManageControls = false;
			this.dropDownTrideni.Moveable = false;
			this.dropDownTrideni.Name = "dropDownTrideni";
			this.dropDownTrideni.RoundedCorners = false;
			this.helpProvider.SetShowHelp(this.dropDownTrideni, ((bool)(resources.GetObject("dropDownTrideni.ShowHelp"))));
			this.toolTip.SetToolTip(this.dropDownTrideni, resources.GetString("dropDownTrideni.ToolTip"));
			this.toolTip.SetToolTipTitle(this.dropDownTrideni, resources.GetString("dropDownTrideni.ToolTipTitle"));
			// 
			// comboBox1
			// 
			resources.ApplyResources(this.comboBox1, "comboBox1");
			this.errorProvider.SetError(this.comboBox1, resources.GetString("comboBox1.Error"));
			this.comboBox1.FormattingEnabled = true;
			this.helpProvider.SetHelpKeyword(this.comboBox1, resources.GetString("comboBox1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.comboBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBox1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.comboBox1, resources.GetString("comboBox1.HelpString"));
			this.errorProvider.SetIconAlignment(this.comboBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.comboBox1, ((int)(resources.GetObject("comboBox1.IconPadding"))));
			this.comboBox1.Name = "comboBox1";
			this.helpProvider.SetShowHelp(this.comboBox1, ((bool)(resources.GetObject("comboBox1.ShowHelp"))));
			this.toolTip.SetToolTip(this.comboBox1, resources.GetString("comboBox1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
			this.comboBox1.Click += new System.EventHandler(this.comboBox1_Click);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.errorProvider.SetError(this.label6, resources.GetString("label6.Error"));
			this.helpProvider.SetHelpKeyword(this.label6, resources.GetString("label6.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.label6, resources.GetString("label6.HelpString"));
			this.errorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
			this.label6.Name = "label6";
			this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
			this.toolTip.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
			this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
			// 
			// btPodklady
			// 
			resources.ApplyResources(this.btPodklady, "btPodklady");
			this.errorProvider.SetError(this.btPodklady, resources.GetString("btPodklady.Error"));
			this.helpProvider.SetHelpKeyword(this.btPodklady, resources.GetString("btPodklady.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.btPodklady, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btPodklady.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.btPodklady, resources.GetString("btPodklady.HelpString"));
			this.errorProvider.SetIconAlignment(this.btPodklady, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btPodklady.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btPodklady, ((int)(resources.GetObject("btPodklady.IconPadding"))));
			this.btPodklady.Name = "btPodklady";
			this.helpProvider.SetShowHelp(this.btPodklady, ((bool)(resources.GetObject("btPodklady.ShowHelp"))));
			this.toolTip.SetToolTip(this.btPodklady, resources.GetString("btPodklady.ToolTip"));
			this.toolTip.SetToolTipTitle(this.btPodklady, resources.GetString("btPodklady.ToolTipTitle"));
			this.btPodklady.Click += new System.EventHandler(this.btPodklady_Click);
			// 
			// saveFileDialog1
			// 
			resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Akce = false;
			this.groupBox2.AutoCollapseDelay = -1;
			this.groupBox2.BackColor = System.Drawing.Color.White;
			this.groupBox2.Controls.Add(this.btExcel);
			this.groupBox2.Controls.Add(this.btSoubor);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.textBox1);
			this.groupBox2.EnableHeaderMenu = false;
			this.errorProvider.SetError(this.groupBox2, resources.GetString("groupBox2.Error"));
			this.groupBox2.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
			this.groupBox2.Expanded = true;
			this.groupBox2.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.groupBox2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.groupBox2.HeaderHeight = 24;
			this.groupBox2.HeaderIconNormal = null;
			this.groupBox2.HeaderIconOver = null;
			this.helpProvider.SetHelpKeyword(this.groupBox2, resources.GetString("groupBox2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.groupBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.groupBox2, resources.GetString("groupBox2.HelpString"));
			this.groupBox2.HomeLocation = new System.Drawing.Point(16, 750);
			this.groupBox2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.errorProvider.SetIconAlignment(this.groupBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.groupBox2, ((int)(resources.GetObject("groupBox2.IconPadding"))));
			this.groupBox2.ManageControls = false;
			this.groupBox2.Moveable = false;
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.RoundedCorners = false;
			this.helpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
			this.toolTip.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
			this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
			// 
			// btExcel
			// 
			resources.ApplyResources(this.btExcel, "btExcel");
			this.errorProvider.SetError(this.btExcel, resources.GetString("btExcel.Error"));
			this.helpProvider.SetHelpKeyword(this.btExcel, resources.GetString("btExcel.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.btExcel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btExcel.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.btExcel, resources.GetString("btExcel.HelpString"));
			this.errorProvider.SetIconAlignment(this.btExcel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btExcel.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btExcel, ((int)(resources.GetObject("btExcel.IconPadding"))));
			this.btExcel.Name = "btExcel";
			this.helpProvider.SetShowHelp(this.btExcel, ((bool)(resources.GetObject("btExcel.ShowHelp"))));
			this.toolTip.SetToolTip(this.btExcel, resources.GetString("btExcel.ToolTip"));
			this.toolTip.SetToolTipTitle(this.btExcel, resources.GetString("btExcel.ToolTipTitle"));
			this.btExcel.Click += new System.EventHandler(this.btExcel_Click);
			// 
			// btSoubor
			// 
			resources.ApplyResources(this.btSoubor, "btSoubor");
			this.errorProvider.SetError(this.btSoubor, resources.GetString("btSoubor.Error"));
			this.helpProvider.SetHelpKeyword(this.btSoubor, resources.GetString("btSoubor.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.btSoubor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btSoubor.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.btSoubor, resources.GetString("btSoubor.HelpString"));
			this.errorProvider.SetIconAlignment(this.btSoubor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btSoubor.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btSoubor, ((int)(resources.GetObject("btSoubor.IconPadding"))));
			this.btSoubor.Name = "btSoubor";
			this.helpProvider.SetShowHelp(this.btSoubor, ((bool)(resources.GetObject("btSoubor.ShowHelp"))));
			this.toolTip.SetToolTip(this.btSoubor, resources.GetString("btSoubor.ToolTip"));
			this.toolTip.SetToolTipTitle(this.btSoubor, resources.GetString("btSoubor.ToolTipTitle"));
			this.btSoubor.Click += new System.EventHandler(this.btSoubor_Click);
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
			// textBox1
			// 
			resources.ApplyResources(this.textBox1, "textBox1");
			this.errorProvider.SetError(this.textBox1, resources.GetString("textBox1.Error"));
			this.helpProvider.SetHelpKeyword(this.textBox1, resources.GetString("textBox1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.textBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBox1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.textBox1, resources.GetString("textBox1.HelpString"));
			this.errorProvider.SetIconAlignment(this.textBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.textBox1, ((int)(resources.GetObject("textBox1.IconPadding"))));
			this.textBox1.Name = "textBox1";
			this.helpProvider.SetShowHelp(this.textBox1, ((bool)(resources.GetObject("textBox1.ShowHelp"))));
			this.toolTip.SetToolTip(this.textBox1, resources.GetString("textBox1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
			// 
			// fg
			// 
			resources.ApplyResources(this.fg, "fg");
			this.fg.AllowEditing = false;
			this.fg.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.fg.BackColor = System.Drawing.SystemColors.Window;
			this.errorProvider.SetError(this.fg, resources.GetString("fg.Error"));
			this.helpProvider.SetHelpKeyword(this.fg, resources.GetString("fg.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.fg, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("fg.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.fg, resources.GetString("fg.HelpString"));
			this.errorProvider.SetIconAlignment(this.fg, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("fg.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.fg, ((int)(resources.GetObject("fg.IconPadding"))));
			this.fg.Name = "fg";
			this.fg.Rows.Count = 1;
			this.helpProvider.SetShowHelp(this.fg, ((bool)(resources.GetObject("fg.ShowHelp"))));
			this.fg.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
			this.toolTip.SetToolTip(this.fg, resources.GetString("fg.ToolTip"));
			this.toolTip.SetToolTipTitle(this.fg, resources.GetString("fg.ToolTipTitle"));
			this.fg.Tree.Column = 1;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.dropDownTrideni, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.fg, 0, 1);
			this.errorProvider.SetError(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Error"));
			this.helpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
			this.errorProvider.SetIconAlignment(this.tableLayoutPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tableLayoutPanel1, ((int)(resources.GetObject("tableLayoutPanel1.IconPadding"))));
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			this.toolTip.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
			// 
			// MonitoringPage3
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tableLayoutPanel1);
			this.errorProvider.SetError(this, resources.GetString("$this.Error"));
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.Name = "MonitoringPage3";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.dropDownTrideni.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Needs a usable varianta to read the decimal places; it selects the first combo entry
		/// before dsProTisk, so the schema is built with the item columns znacka_pr, nazev_pr and
		/// mj_pr.
		/// </summary>
		public void Init(AspeServer.Interface.IVarianta varianta, AspeServer.Interface.ImodulMonitoring monitoring,  int kodVarianty)
		{
			this.varianta = varianta;
			this.monitoring = monitoring;

			this.kodVarianty = kodVarianty;

			pocetDesetinychMistCeny = this.varianta.VratPoctyDesMistCenyZeZakazky();
			pocetDesetinychMistMnozstvi = this.varianta.VratPoctyDesMistMnozstviZeZakazky();

			this.naplnIndex(comboBox1);

			comboBox1.SelectedIndex = 0;

			dsProTisk();

			smazGrid();
		}

		/// <summary>
		/// The positions of the three entries, not their texts, drive the code: 0 sorts by objekt,
		/// sd and znacka_pr, 1 keeps the tree order with heading and subtotal rows, and 2 sorts by
		/// znacka_pr and znacka.
		/// </summary>
		private void naplnIndex(ComboBox combo)
		{
			combo.Items.Clear();

			combo.Items.Add(StringResource.LoadString("strObjektPolozka"));
			combo.Items.Add(StringResource.LoadString("strZatrideni"));
			combo.Items.Add(StringResource.LoadString("strPolozka"));
		}

		/// <summary>
		/// Removes every row except row 0, because the loop stops at index 1, and then every
		/// column, so the next fill can add columns whose grid indexes match the table's column
		/// indexes.
		/// </summary>
		private void smazGrid()
		{
			int i;

			for(i = (fg.Rows.Count - 1); i > 0; i--)
			{
				fg.Rows.Remove(i);
			}

			fg.Cols.RemoveRange(0, fg.Cols.Count);
		}

		/// <summary>
		/// Copies dsTisk into the grid through a view sorted by the combo choice; with the second
		/// choice the empty sort leaves rows in the order the recursive fill wrote them, which
		/// keeps headings, items and subtotals together.
		/// </summary>
		private void nastavGrid()
		{
			string formatMn;
			string formatCe;

			smazGrid();

			// One zero is appended after the point per decimal place, so 2 places give
			// "############,0.00".
			formatMn = "############,0.";

			for(int i = 0; i < (pocetDesetinychMistMnozstvi); i++)
			{
				formatMn = formatMn + "0";
			}

			formatCe = "############,0.";

			for(int i = 0; i < (pocetDesetinychMistCeny); i++)
			{
				formatCe = formatCe + "0";
			}

			DataView dv = new DataView(dsTisk.Tables[0]);

			if (comboBox1.SelectedIndex == 0)
				dv.Sort = "objekt,sd,znacka_pr";
			else if (comboBox1.SelectedIndex == 1)
				dv.Sort = "";
			else if (comboBox1.SelectedIndex == 2)
				dv.Sort = "znacka_pr,znacka";


			// Columns are created only when the view has rows, so an empty result leaves the grid
			// with no columns at all.
			if (dv != null && dv.Count > 0)
			{
				for(int i = 0; i < dv.Table.Columns.Count; i++)
				{
					string cnaz = dv.Table.Columns[i].Caption.ToString().Trim();
					string cnam = dv.Table.Columns[i].ColumnName.ToString().Trim();

					fg.Cols.Add();

					fg.Cols[i].Name = dv.Table.Columns[i].ColumnName.ToString().Trim();
					fg.Cols[i].Caption = dv.Table.Columns[i].Caption.ToString().Trim();

					fg.Cols[i].DataType = dv.Table.Columns[i].DataType;

					// Columns with an empty caption, which are kod, k_predch and k_pr from
					// dsProTisk, stay in the grid for the row logic but are hidden.
					if (fg.Cols[i].Caption.ToString() == "")
					{
						fg.Cols[i].Visible = false;
					}

					// Substring(0, 2) needs names of at least two characters, which every
					// dsProTisk column has; the "mn" prefix picks mnozstvi and mnozstvi_ridici,
					// and "ce" picks cena and cena_real.
					if (fg.Cols[i].Name.Substring(0,2) == "mn")
					{
						fg.Cols[i].Format = formatMn;
					}

					if (fg.Cols[i].Name.Substring(0,2) == "ce" || fg.Cols[i].Name.ToString() == "joc")
					{
						fg.Cols[i].Format = formatCe;
					}
				}
			}

			if (dv.Table.Rows.Count > 0)
			{
				foreach (DataRowView row in dv)
				{
					C1.Win.C1FlexGrid.Row r = fg.Rows.Add();

					CellStyle cs = fg.Styles.Add("backColor");					
					cs.BackColor = Color.Silver;

					for(int i = 0; i < dv.Table.Columns.Count; i++)
					{
						string pole = dv.Table.Columns[i].ColumnName.ToString().Trim();
						string typ = row[pole].GetType().ToString().Trim();

						C1.Win.C1FlexGrid.CellRange cr = fg.GetCellRange(r.Index, i);

						// Heading and total rows carry k_pr 0, and the blank row before the grand
						// total has no k_pr, so both get the silver style on every cell; item rows
						// carry the item's own code and stay plain.
						if (row["k_pr"].GetType().ToString().Trim() != "System.DBNull")
						{
							if ((int)row["k_pr"] == 0)
								cr.Style = cs;
						}
						else
						{
							cr.Style = cs;
						}

						// Values are copied by their runtime type; DBNull matches none of the
						// cases, so empty source fields leave the cell empty.
						switch (typ)
						{
							case "System.Decimal":		fg[r.Index,pole] = (decimal)row[pole]; break;
							case "System.String":		fg[r.Index,pole] = row[pole].ToString(); break;
							case "System.Int32":		fg[r.Index,pole] = (int)row[pole]; break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets up the columns as nastavGrid does, but copies dsTisk rows in table order without
		/// the combo sort and without the silver highlighting of heading and total rows.
		/// </summary>
		private void nastavGridTable()
		{
			string formatMn;
			string formatCe;

			smazGrid();

			formatMn = "############,0.";

			for(int i = 0; i < (pocetDesetinychMistMnozstvi); i++)
			{
				formatMn = formatMn + "0";
			}

			formatCe = "############,0.";

			for(int i = 0; i < (pocetDesetinychMistCeny); i++)
			{
				formatCe = formatCe + "0";
			}

			int iPoc = 0;

			if (dsTisk != null && dsTisk.Tables.Count > 0)
				iPoc = dsTisk.Tables[0].Columns.Count;

			if (dsTisk != null && dsTisk.Tables.Count > 0)
			{
				for(int i = 0; i < dsTisk.Tables[0].Columns.Count; i++)
				{
					string cnaz = dsTisk.Tables[0].Columns[i].Caption.ToString().Trim();
					string cnam = dsTisk.Tables[0].Columns[i].ColumnName.ToString().Trim();

					fg.Cols.Add();

					fg.Cols[i].Name = dsTisk.Tables[0].Columns[i].ColumnName.ToString().Trim();
					fg.Cols[i].Caption = dsTisk.Tables[0].Columns[i].Caption.ToString().Trim();

					fg.Cols[i].DataType = dsTisk.Tables[0].Columns[i].DataType;

					if (fg.Cols[i].Caption.ToString() == "")
					{
						fg.Cols[i].Visible = false;
					}

					if (fg.Cols[i].Name.Substring(0,2) == "mn")
					{
						fg.Cols[i].Format = formatMn;
					}

					if (fg.Cols[i].Name.Substring(0,2) == "ce" || fg.Cols[i].Name.ToString() == "joc")
					{
						fg.Cols[i].Format = formatCe;
					}
				}
			}

			if (dsTisk.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow row in dsTisk.Tables[0].Rows)
				{
					C1.Win.C1FlexGrid.Row r = fg.Rows.Add();

					for(int i = 0; i < dsTisk.Tables[0].Columns.Count; i++)
					{
						string pole = dsTisk.Tables[0].Columns[i].ColumnName.ToString().Trim();
						string typ = row[pole].GetType().ToString().Trim();

						switch (typ)
						{
							case "System.Decimal":		fg[r.Index,pole] = (decimal)row[pole]; break;
							case "System.String":		fg[r.Index,pole] = row[pole].ToString(); break;
							case "System.Int32":		fg[r.Index,pole] = (int)row[pole]; break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds dsTisk from scratch, dropping any earlier rows and schema; the column order set
		/// here is also the column order of the grid and of the exported sheet.
		/// </summary>
		private void dsProTisk()
		{
			dsTisk = new DataSet();
			dtTisk = new DataTable("tisk");

			dsTisk.Tables.Add(dtTisk); 

			// The three id columns get empty captions, which nastavGrid hides and exportExcel
			// skips.
			dsTisk.Tables[0].Columns.Add("kod", typeof(System.Int32));
			dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = "";

			dsTisk.Tables[0].Columns.Add("k_predch", typeof(System.Int32));
			dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = "";

			dsTisk.Tables[0].Columns.Add("k_pr", typeof(System.Int32));
			dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = "";

			dsTisk.Tables[0].Columns.Add("znacka", typeof(System.String));
			dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = StringResource.LoadString("strZnacka");
			dsTisk.Tables[0].Columns.Add("nazev", typeof(System.String));
			dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = StringResource.LoadString("strNazev");
			dsTisk.Tables[0].Columns.Add("mj", typeof(System.String));
			dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = StringResource.LoadString("strMJ");

				// The item columns exist only when the combo is not on its second entry, and
				// pridejPolozku writes them under the same condition, so the schema must be
				// rebuilt whenever the choice changes before a fill runs.
				if (comboBox1.SelectedIndex != 1)
				{
					dsTisk.Tables[0].Columns.Add("znacka_pr", typeof(System.String));
					dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = StringResource.LoadString("strPolozka1");
					dsTisk.Tables[0].Columns.Add("nazev_pr", typeof(System.String));
					dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = StringResource.LoadString("strNazev");
					dsTisk.Tables[0].Columns.Add("mj_pr", typeof(System.String));
					dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = StringResource.LoadString("strMJ");
				}

			dsTisk.Tables[0].Columns.Add("objekt", typeof(System.String));
			dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = StringResource.LoadString("strObjekt");

			dsTisk.Tables[0].Columns.Add("sd", typeof(System.String));
			dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = StringResource.LoadString("strStavDil");

			dsTisk.Tables[0].Columns.Add("ridici", typeof(System.String));
			dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = StringResource.LoadString("strRidici");
			dsTisk.Tables[0].Columns.Add("mnozstvi_ridici", typeof(System.Decimal));
			dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = StringResource.LoadString("strRidiciMnozstvi");

			dsTisk.Tables[0].Columns.Add("mnozstvi", typeof(System.Decimal));
			dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = StringResource.LoadString("strMnozstviCelkem");
			dsTisk.Tables[0].Columns.Add("joc", typeof(System.Decimal));
			dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = StringResource.LoadString("strJednCena");
			dsTisk.Tables[0].Columns.Add("cena", typeof(System.Decimal));
			dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = StringResource.LoadString("strCelkovaCena");
			dsTisk.Tables[0].Columns.Add("cena_real", typeof(System.Decimal));
			dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count-1].Caption = StringResource.LoadString("strCenaRealizace");
		}

		/// <summary>
		/// Fills dsTisk for the selected node vkod, or for the whole tree when vkod is 0; the grand
		/// totals are reset first because the recursive methods only add to them.
		/// </summary>
		private void dataProTisk(int vkod, DataTable dt)
		{
			dsTisk.Tables[0].Rows.Clear();

			dMnCelkem = 0;
			dCeCelkem = 0;
			dCeRealCelkem = 0;

			string znackaPred = "";
			int ikRod = 0;

			decimal dMnSum = 0, dCeSum = 0, dCeRealSum = 0;
			decimal dMnNadriz, dCeNadriz, dCeRealNadriz;

			dMnNadriz = 0;
			dCeNadriz = 0;
			dCeRealNadriz = 0;

			// With vkod 0 the walk starts at the nodes that have no parent; on the second combo
			// choice a blank row and a grand total row labelled strVelkyCelkem follow when the
			// total price is nonzero.
			if (vkod == 0)
			{
				dalsiDataProTisk(0, dt, "", dMnNadriz, dCeNadriz, dCeRealNadriz);

				if (dCeCelkem != 0 && comboBox1.SelectedIndex == 1)
				{
					DataRow r;

					r = dsTisk.Tables[0].NewRow();
					// Only kod and k_predch are set on this row, so every text and amount column
					// stays empty and the row works as a separator.
					dsTisk.Tables[0].Rows.Add(r);
			
					r["kod"] = 0;
					r["k_predch"] = 0;

					string znSum = StringResource.LoadString("strVelkyCelkem");

					pridejPolozkuMonitSum(znSum, dMnCelkem, dCeCelkem, dCeRealCelkem);
				}
			}
			else
			{
				dMnSum = 0;
				dCeSum = 0;
				dCeRealSum = 0;

				DataView dvRod = new DataView(dt);

				DataRow r;

				r = dsTisk.Tables[0].NewRow();

				// The view picks the selected node by its own kod; unlike in dalsiDataProTisk,
				// this starting node gets a heading row when it has items on the second choice.
				dvRod.RowFilter = vkod == 0 ? "IsNull(kod, 0) = 0" : "[kod] = " + vkod;
				dvRod.Sort = "znacka";

				foreach (DataRowView rowR in dvRod)
				{
					znackaPred = rowR["znacka"].ToString();

					if (rowR["kod"].GetType().ToString() != "System.DBNull")
						ikRod = System.Convert.ToInt32(rowR["kod"]);

					DataView dv = new DataView(modulMonitoringControl.dsPolozky.Tables[0]);

					dv.RowFilter =  ikRod == 0 ? "IsNull(k_monitoring_polozka, 0) = 0" : "[k_monitoring_polozka] = " + ikRod;
					dv.Sort = "znacka,etapa,sd";

					if (dv.Count > 0 && comboBox1.SelectedIndex == 1)
					{
						r = dsTisk.Tables[0].NewRow();
						dsTisk.Tables[0].Rows.Add(r);

						pridejPolozkuMonit(rowR, r);
					}

					dMnNadriz = 0;
					dCeNadriz = 0;
					dCeRealNadriz = 0;

					foreach (DataRowView row in dv)
					{
						r = dsTisk.Tables[0].NewRow();
						dsTisk.Tables[0].Rows.Add(r);

						// Item rows of the selected node store vkod as their k_predch.
						pridejPolozku(row, r, vkod);

						// Each amount goes to three totals: this node's subtotal, which is passed
						// to the child call, the sum for the whole call, and the grand total.
						dMnNadriz += (decimal)r["mnozstvi"];
						dCeNadriz += (decimal)r["cena"];
						dCeRealNadriz += (decimal)r["cena_real"];

						dMnSum += (decimal)r["mnozstvi"];
						dCeSum += (decimal)r["cena"];
						dCeRealSum += (decimal)r["cena_real"];
		
						dMnCelkem += (decimal)r["mnozstvi"];
						dCeCelkem += (decimal)r["cena"];
						dCeRealCelkem += (decimal)r["cena_real"];
					}

					// The node's own sums are passed down, so the subtotal row that
					// dalsiDataProTisk writes at its end, labelled with this node's znacka, covers
					// the node and all its descendants.
					dalsiDataProTisk((int)rowR["kod"], dt, rowR["znacka"].ToString(), dMnNadriz, dCeNadriz, dCeRealNadriz);
				}

				if (dCeSum != 0 && comboBox1.SelectedIndex == 1 && ikRod != vkod)
				{
					string znSum = StringResource.LoadString("strVelkyCelkem") + znackaPred;

					pridejPolozkuMonitSum(znSum, dMnSum, dCeSum, dCeRealSum);

					dMnSum = 0;
					dCeSum = 0;
					dCeRealSum = 0;
				}
			}
		}

		/// <summary>
		/// Walks the tree depth first. For every child of kodPredchudce it writes an optional
		/// heading row and the child's item rows, then recurses into the child. The three decimal
		/// parameters arrive holding the parent's own item sums and end up as its subtotal row. For
		/// example, P with own items priced 100, child C with 50 and grandchild G with 20 gives
		/// subtotal rows G 20, C 70 and P 170, written in that order after the items they cover.
		/// </summary>
		private void dalsiDataProTisk(int kodPredchudce, DataTable dt, string znacka, decimal dMnNadriz, decimal dCeNadriz, decimal dCeRealNadriz)
		{
			int ikRod = 0;

			DataView dvRod = new DataView(dt);

			DataRow r;

			r = dsTisk.Tables[0].NewRow();

			// kodPredchudce 0 selects the top nodes, those whose k_predch is empty or 0.
			dvRod.RowFilter = kodPredchudce == 0 ? "IsNull(k_predch, 0) = 0" : "[k_predch] = " + kodPredchudce;
			dvRod.Sort = "znacka";

			decimal dMnSum = 0;
			decimal dCeSum = 0;
			decimal dCeRealSum = 0;

			foreach (DataRowView rowR in dvRod)
			{
				if (rowR["kod"].GetType().ToString() != "System.DBNull")
					ikRod = System.Convert.ToInt32(rowR["kod"]);

				DataView dv = new DataView(modulMonitoringControl.dsPolozky.Tables[0]);

				dv.RowFilter =  ikRod == 0 ? "IsNull(k_monitoring_polozka, 0) = 0" : "[k_monitoring_polozka] = " + ikRod;
				dv.Sort = "znacka,etapa,sd";

				// Heading rows are written only below the top level and only for nodes that have
				// items, so top nodes show their items without a heading.
				if (dv.Count > 0 && comboBox1.SelectedIndex == 1 && kodPredchudce != 0)
				{
					r = dsTisk.Tables[0].NewRow();
					dsTisk.Tables[0].Rows.Add(r);

					pridejPolozkuMonit(rowR, r);
				}

				// Reset for each child, so these sums hold only the current child's own items when
				// they are passed down.
				dMnSum = 0;
				dCeSum = 0;
				dCeRealSum = 0;

				foreach (DataRowView row in dv)
				{
					r = dsTisk.Tables[0].NewRow();
					dsTisk.Tables[0].Rows.Add(r);

					// Item rows record their node twice: as kod through k_monitoring_polozka and
					// as k_predch through ikRod.
					pridejPolozku(row, r, ikRod);

					dMnSum += (decimal)r["mnozstvi"];
					dCeSum += (decimal)r["cena"];
					dCeRealSum += (decimal)r["cena_real"];

					dMnNadriz += (decimal)r["mnozstvi"];
					dCeNadriz += (decimal)r["cena"];
					dCeRealNadriz += (decimal)r["cena_real"];

					dMnCelkem += (decimal)r["mnozstvi"];
					dCeCelkem += (decimal)r["cena"];
					dCeRealCelkem += (decimal)r["cena_real"];
				}

				// dMnSum holds only this node's own items when it is passed down. The child call
				// adds its children's items to its copy, because decimals are passed by value, and
				// prints that copy as this node's subtotal. Amounts added in that call are taken
				// back up here from the change in the grand totals, except at the root level, whose
				// total dataProTisk writes itself.
				decimal dMnPred = dMnCelkem, dCePred = dCeCelkem, dCeRealPred = dCeRealCelkem;
				dalsiDataProTisk((int)rowR["kod"], dt, rowR["znacka"].ToString(), dMnSum, dCeSum, dCeRealSum);
				if (kodPredchudce != 0)
				{
					dMnNadriz += dMnCelkem - dMnPred;
					dCeNadriz += dCeCelkem - dCePred;
					dCeRealNadriz += dCeRealCelkem - dCeRealPred;
				}
			}

			// A subtotal row appears only on the second combo choice and only when the price
			// subtotal is nonzero, so subtrees whose prices sum to zero get no total row; at the
			// top level the label has no znacka appended.
			if (dCeNadriz != 0 && comboBox1.SelectedIndex == 1)
			{
				string znSum = StringResource.LoadString("strVelkyCelkem") + znacka;

				pridejPolozkuMonitSum(znSum, dMnNadriz, dCeNadriz, dCeRealNadriz);

				dMnNadriz = 0;
				dCeNadriz = 0;
				dCeRealNadriz = 0;
			}
		}

		/// <summary>
		/// Appends a total row marked by k_pr 0 for highlighting; the unit price is derived as
		/// price over quantity, so 170 over 10 gives 17, and it is 0 when the quantity is 0 to
		/// avoid dividing by zero.
		/// </summary>
		private void pridejPolozkuMonitSum(string nazev, decimal dMnSum, decimal dCeSum, decimal dCeRealSum)
		{
			DataRow r = dsTisk.Tables[0].NewRow();
			dsTisk.Tables[0].Rows.Add(r);

			r["kod"] = 0;
			r["k_predch"] = 0;

			r["k_pr"] = 0;

			r["nazev"] = nazev;

			r["mnozstvi"] = dMnSum;

			if (dMnSum != 0)
				r["joc"] = dCeSum/dMnSum;
			else
				r["joc"] = 0;

			r["cena"] = dCeSum;
			r["cena_real"] = dCeRealSum;
		}

		/// <summary>
		/// Writes a heading row for a tree node: its kod and k_predch (0 when empty), its trimmed
		/// texts, and k_pr 0 so that the grid and the export highlight it; the amount columns stay
		/// empty.
		/// </summary>
		private void pridejPolozkuMonit(DataRowView row, DataRow r)
		{
			if (row["kod"].GetType().ToString() != "System.DBNull")
				r["kod"] = System.Convert.ToInt32(row["kod"]);
			else
				r["kod"] = 0;
			if (row["k_predch"].GetType().ToString() != "System.DBNull")
				r["k_predch"] = System.Convert.ToInt32(row["k_predch"]);
			else
				r["k_predch"] = 0;

			r["k_pr"] = 0;

			r["znacka"] = row["znacka"].ToString().Trim();
			r["nazev"] = row["nazev"].ToString().Trim();
			r["mj"] = row["mj"].ToString().Trim();
		}

		/// <summary>
		/// Fills one item row from a dsPolozky row. On the second combo choice the visible code
		/// joins the item's znacka and varianta, so "123" and "2" give "123.2". On the other
		/// choices the code, name and unit come from the zatrideni columns, and the item's own data
		/// goes into the _pr columns.
		/// </summary>
		private void pridejPolozku(DataRowView row, DataRow r, int ikPred)
		{
			if (row["k_monitoring_polozka"].GetType().ToString() != "System.DBNull")
				r["kod"] = System.Convert.ToInt32(row["k_monitoring_polozka"]);
			else
				r["kod"] = 0;

			r["k_predch"] = ikPred;

			// k_pr takes the item's own kod, which sets item rows apart from heading and total
			// rows, since those use 0.
			if (row["kod"].GetType().ToString() != "System.DBNull")
				r["k_pr"] = System.Convert.ToInt32(row["kod"]);
			else
				r["k_pr"] = 0;

			if (comboBox1.SelectedIndex == 1)
			{
				r["znacka"] = row["znacka"].ToString().Trim() + "." + row["varianta"].ToString().Trim();
				r["nazev"] = row["nazev"].ToString().Trim();
				r["mj"] = row["mj"].ToString().Trim();
			}
			else
			{
				r["znacka"] = row["zatrideni"].ToString().Trim();
				r["nazev"] = row["zatrid_pop"].ToString().Trim();
				r["mj"] = row["zatrid_mj"].ToString().Trim();

					r["znacka_pr"] = row["znacka"].ToString().Trim() + "." + row["varianta"].ToString().Trim();
					r["nazev_pr"] = row["nazev"].ToString().Trim();
					r["mj_pr"] = row["mj"].ToString().Trim();
			}

			r["objekt"] = row["etapa"].ToString().Trim();
			r["sd"] = row["sd"].ToString().Trim();

			// An empty or false monitoring_ridici flag gives the strNo text and a quantity of 0;
			// when the flag is set, the row shows "Ano" and the stored quantity, or 0 when that is
			// empty.
			if (row["monitoring_ridici"].GetType().ToString() != "System.DBNull")
			{
				if (System.Convert.ToBoolean(row["monitoring_ridici"]))
				{
					r["ridici"] = "Ano";
					if (row["monitoring_ridici_mnozstvi"].GetType().ToString() != "System.DBNull")
						r["mnozstvi_ridici"] = (decimal)row["monitoring_ridici_mnozstvi"];
					else
						r["mnozstvi_ridici"] = 0;
				}
				else
				{
					r["ridici"] = StringResource.LoadString("strNo");
					r["mnozstvi_ridici"] = 0;
				}
			}
			else
			{
				r["ridici"] = StringResource.LoadString("strNo");
				r["mnozstvi_ridici"] = 0;
			}

			if (row["mnozstvi"].GetType().ToString() != "System.DBNull")
				r["mnozstvi"] = (decimal)row["mnozstvi"];
			else
				r["mnozstvi"] = 0;

			if (row["joc"].GetType().ToString() != "System.DBNull")
				r["joc"] = (decimal)row["joc"];
			else
				r["joc"] = 0;

			if (row["cena"].GetType().ToString() != "System.DBNull")
				r["cena"] = (decimal)row["cena"];
			else
				r["cena"] = 0;

			// The realized price multiplies the quantity summed over all periods (an empty obdobi)
			// by the unit price, so 3.5 realized units at 200 give 700; without a unit price it is
			// 0.
			decimal dMn = vratMnozstviRealizace((int)row["kod"], "");

			if (row["joc"].GetType().ToString() != "System.DBNull")
				r["cena_real"] = dMn * (decimal)row["joc"];
			else
				r["cena_real"] = 0;
		}

		/// <summary>
		/// Sums the mnozstvi of every row in the second dsMon table whose k_vety matches kodPol,
		/// counting only rows of the given obdobi unless obdobi is empty; empty quantities are
		/// skipped, and a missing or empty table gives 0.
		/// </summary>
		private decimal vratMnozstviRealizace(int kodPol, string obdobi)
		{
			decimal dMnoz = 0;

			if (modulMonitoringControl.dsMon != null && modulMonitoringControl.dsMon.Tables.Count > 1 && modulMonitoringControl.dsMon.Tables[1].Rows.Count > 0)
			{
				DataView dvVety = new DataView(modulMonitoringControl.dsMon.Tables[1]);

				// kodPol 0 matches rows whose k_vety is empty or 0.
				dvVety.RowFilter = kodPol == 0 ? "IsNull(k_vety, 0) = 0" : "[k_vety] = " + kodPol;

				foreach (DataRowView row in dvVety)
				{
					if (obdobi == "")
					{
						if (row["mnozstvi"].GetType().ToString() != "System.DBNull")
							dMnoz += System.Convert.ToDecimal(row["mnozstvi"]);
					}
					else
					{
						if (obdobi == row["obdobi"].ToString().Trim())
						{
							if (row["mnozstvi"].GetType().ToString() != "System.DBNull")
								dMnoz += System.Convert.ToDecimal(row["mnozstvi"]);
						}
					}
				}
			}

			return dMnoz;
		}
		
		/// <summary>
		/// Writes the visible columns of dsTisk into a new workbook, one sheet column per non-empty
		/// caption, with headers on row 6 and data from row 7, in the same sort as the grid, and
		/// then shows Excel to the user; any exception resets the cursor and is shown in a message
		/// box.
		/// </summary>
		private void exportExcel(string jmenoSouboru)
		{
			_Excel.ApplicationClass excelApp = null;

			try
			{
				this.Cursor = Cursors.WaitCursor;

				string formatMn;
				string formatCe;

				// The sheet groups digits by thousands and puts a decimal point before the
				// decimals, followed by one zero per decimal place, in the invariant notation that
				// NumberFormat expects. For example, with 2 places this gives "#,##0.00".
				formatMn = pocetDesetinychMistMnozstvi > 0 ? "#,##0." : "#,##0";

				for(int i = 0; i < (pocetDesetinychMistMnozstvi); i++)
				{
					formatMn = formatMn + "0";
				}

				formatCe = pocetDesetinychMistCeny > 0 ? "#,##0." : "#,##0";

				for(int i = 0; i < (pocetDesetinychMistCeny); i++)
				{
					formatCe = formatCe + "0";
				}

				// Index 0 is a placeholder so that indexes 1 to 26 map to the letters A to Z; j
				// picks the last letter, and k picks the first letter once the columns pass Z.
				string[] nast = new string[]{"0","A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T",
												"U","V","W","X","Y","Z"};

				excelApp = new Excel.ApplicationClass();

				Excel.Workbook mojeWorkBook = excelApp.Workbooks.Add(true);

				// Screen updates are off while the many per-cell range calls run, and they are
				// turned back on just before Excel is shown.
				excelApp.ScreenUpdating = false;

				Excel.Worksheet mojeSheet = (Excel.Worksheet)mojeWorkBook.Worksheets[1];

				mojeSheet.Name = StringResource.LoadString("strList1");

				mojeSheet.Cells.Font.Size = 8;

				Excel.Range foRange;

				// The title goes into B2 and the order line into A4; the order line is written
				// only when dsZakazka has a row.
				foRange = (Excel.Range)mojeSheet.get_Range(nast[2]+(2).ToString(), nast[2]+(2).ToString());
				foRange.Cells.MergeCells = true;
				foRange.Font.Size = 12;
				foRange.Font.Bold = true;
				mojeSheet.Cells[2, 2] = StringResource.LoadString("strMonitorovaciTabulka");

				foRange = (Excel.Range)mojeSheet.get_Range(nast[1]+(4).ToString(), nast[1]+(4).ToString());
				foRange.Cells.MergeCells = true;
				foRange.Font.Size = 12;
				foRange.Font.Bold = true;

				if (modulMonitoringControl.dsZakazka != null && modulMonitoringControl.dsZakazka.Tables.Count > 0 && modulMonitoringControl.dsZakazka.Tables[0].Rows.Count > 0)
				{
					mojeSheet.Cells[4, 1] = StringResource.LoadString("strZakazka") + ": " +
						modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["znacka"].ToString().TrimEnd(new char[0]) + " - " +
						modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["nazev"].ToString().TrimEnd(new char[0]);
				}

				int j = 1;
				int k = 0;
				int r = 0;
				bool ano = false;
				string sll = "";

				// Uses the same sort choices as nastavGrid, so the sheet rows follow the grid
				// order.
				DataView dv = new DataView(dsTisk.Tables[0]);

				if (comboBox1.SelectedIndex == 0)
					dv.Sort = "objekt,sd,znacka_pr";
				else if (comboBox1.SelectedIndex == 1)
					dv.Sort = "";
				else if (comboBox1.SelectedIndex == 2)
					dv.Sort = "znacka_pr,znacka";

				if (dv != null && dv.Table.Columns.Count > 0)
				{
					for(int i = 0; i < dv.Table.Columns.Count; i++)
					{
						if(dv.Table.Columns[i].Caption.ToString().Trim() != "")
						{
							// r is the 1-based sheet column of this visible column, and sll is its
							// letter name, which advances after the column's rows are written.
							r++;

							if(ano == true)
							{
								sll = nast[k] + nast[j];
							}
							else
							{
								sll = nast[j];
							}

							string pole = dv.Table.Columns[i].ColumnName.ToString().Trim();

							excelApp.Cells[6, r] = dv.Table.Columns[i].Caption.ToString().Trim();

							foRange = (Excel.Range)mojeSheet.get_Range(sll + (6).ToString(), sll + (6).ToString());
							foRange.Cells.MergeCells = true;
							foRange.Font.Size = 9;
							foRange.Font.Bold = true;
							foRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
							foRange.Columns.AutoFit();

							// Fixed widths replace the AutoFit width for the name, unit and object
							// columns, and for the item columns on choices other than the second.
							if (pole == "mj")
							{
								foRange.ColumnWidth = 5;
							}
							if (pole == "nazev")
							{
								foRange.ColumnWidth = 30;
							}
							if (pole == "polozka")
							{
								foRange.ColumnWidth = 15;
							}
							if (pole == "objekt")
							{
								foRange.ColumnWidth = 15;
							}

							if (comboBox1.SelectedIndex != 1)
							{
								if (pole == "nazev_pr")
								{
									foRange.ColumnWidth = 30;
								}
								if (pole == "znacka_pr")
								{
									foRange.ColumnWidth = 15;
								}
								if (pole == "mj_pr")
								{
									foRange.ColumnWidth = 5;
								}
							}

							// m is the sheet row; the first data row is 7.
							int m = 6;

							if (dv.Table.Rows.Count > 0)
							{
								foreach (DataRowView row in dv)
								{
									m++;

									if (pole == "znacka")
									{
										// A leading apostrophe makes Excel keep znacka as text
										// instead of converting codes that look like numbers.
										excelApp.Cells[m, r] = "'" + row[pole].ToString().Trim();
									}
									else
									{
										excelApp.Cells[m, r] = row[pole].ToString().Trim();
									}

									foRange = (Excel.Range)mojeSheet.get_Range(sll + (m).ToString(), sll + (m).ToString());
									foRange.Cells.MergeCells = true;
									foRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
									// Every data cell starts in text format ("@"); quantity and
									// price columns then switch to the numeric formats built
									// above.
									foRange.Cells.NumberFormat = "@";

									// Heading and total rows, whose k_pr reads "0", are bold on
									// light gray; the blank separator row has an empty k_pr and
									// stays plain.
									if (row["k_pr"].ToString().Trim() == "0")
									{
										foRange.Font.Bold = true;
										foRange.Cells.Interior.Color = System.Drawing.ColorTranslator.ToOle(Color.LightGray);
									}

									if (pole.Substring(0,2) == "mn")
									{
										foRange.Cells.NumberFormat = formatMn;
									}
									if (pole.Substring(0,2) == "ce" || pole.TrimEnd(new char[0]) == "joc")
									{
										foRange.Cells.NumberFormat = formatCe;
									}
								}

								// After column Z the names continue as AA, AB and so on: the 27th
								// visible column gets k 1 and j 1, so sll is "A" + "A".
								if (nast[j].ToString() == "Z")
								{
									ano = true;
									j = 1;
									k = k + 1;
								}
								else
								{
									j = j + 1;
								}
							}
						}
					}
				}

				this.Cursor = Cursors.Default;

				// The sheet prints landscape and scaled to one page wide, with any number of pages
				// tall; the margins are in points, and the footer codes &P and &N print the page
				// number and the page count.
				mojeSheet.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;
				mojeSheet.PageSetup.Zoom = false;
				mojeSheet.PageSetup.FitToPagesTall = false;
				mojeSheet.PageSetup.FitToPagesWide = 1;

				mojeSheet.PageSetup.CenterHorizontally = true;
				mojeSheet.PageSetup.CenterVertically = false;

				mojeSheet.PageSetup.LeftMargin = 25;
				mojeSheet.PageSetup.RightMargin = 25;
				mojeSheet.PageSetup.TopMargin = 45;
				mojeSheet.PageSetup.BottomMargin = 45;

				mojeSheet.PageSetup.LeftHeader = "Aspe";
				mojeSheet.PageSetup.RightFooter = StringResource.LoadString("strStrana") + " &P / &N";

				excelApp.ScreenUpdating = true;

				excelApp.Visible = true;
			}
			catch (System.Exception exc)
			{
				this.Cursor = Cursors.Default;

				MessageBox.Show(exc.ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#region Events
		private void btExcel_Click(object sender, System.EventArgs e)
		{
			// The export reads dsTisk as it was last filled, so the data button must be pressed
			// first to get rows.
			exportExcel(textBox1.Text);
		}

		private void btSoubor_Click(object sender, System.EventArgs e)
		{
			DialogResult vysl;
			// The chosen name is stored in textBox1 only when the dialog is confirmed.
			vysl = saveFileDialog1.ShowDialog();
			if (vysl == System.Windows.Forms.DialogResult.OK)
			{
				textBox1.Text = saveFileDialog1.FileName;
			}
		}

		private void btPodklady_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			// The schema is rebuilt for the current combo choice before filling, since the item
			// columns depend on it; the fill then runs for the node in kodVybranZatrideni and the
			// result is shown.
			dsProTisk();

			dataProTisk(modulMonitoringPromene.kodVybranZatrideni, modulMonitoringControl.dsMonitoring.Tables[0]);

			nastavGrid();

			this.Cursor = Cursors.Default;
		}

		private void comboBox1_Click(object sender, System.EventArgs e)
		{
			// Clicking the combo empties the grid, so a changed sort or layout appears only after
			// the data button rebuilds the table.
			smazGrid();
		}
		#endregion
	}
}
