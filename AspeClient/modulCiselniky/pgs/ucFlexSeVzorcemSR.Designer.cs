#pragma warning disable 108,109

namespace AspeClient.modulCiselniky.pgs {
	public partial class ucFlexSeVzorcemSR {

		private global::System.Windows.Forms.Panel panel4;
		public global::C1.Win.C1FlexGrid.C1FlexGrid flex1;
		public global::System.Windows.Forms.Panel panel1;
		private global::System.Windows.Forms.ImageList imageListProFlexiGrid;
		private global::System.Windows.Forms.ImageList imageList2;
		private global::System.Windows.Forms.GroupBox groupBoxKoef;
		private global::System.Windows.Forms.DataGrid dataGridKoef;
		private global::System.Windows.Forms.Label label1;
		public global::System.Windows.Forms.Button btnEdit;
		private global::System.Windows.Forms.Splitter splitter1;
		public global::System.Windows.Forms.LinkLabel llKopirovatDoDR;
		private global::System.ComponentModel.IContainer components;

		protected override void Dispose(global::System.Boolean disposing) {
			if (disposing && components != null) { components.Dispose(); }
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ucFlexSeVzorcemSR));
			this.panel4 = new global::System.Windows.Forms.Panel();
			this.llKopirovatDoDR = new global::System.Windows.Forms.LinkLabel();
			this.btnEdit = new global::System.Windows.Forms.Button();
			this.label1 = new global::System.Windows.Forms.Label();
			this.flex1 = new global::C1.Win.C1FlexGrid.C1FlexGrid();
			this.panel1 = new global::System.Windows.Forms.Panel();
			this.groupBoxKoef = new global::System.Windows.Forms.GroupBox();
			this.dataGridKoef = new global::System.Windows.Forms.DataGrid();
			this.imageListProFlexiGrid = new global::System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new global::System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new global::System.Windows.Forms.Splitter();
			((global::System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panel4.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.flex1)).BeginInit();
			this.panel1.SuspendLayout();
			this.groupBoxKoef.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.dataGridKoef)).BeginInit();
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
			// panel4
			// 
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Controls.Add(this.llKopirovatDoDR);
			this.panel4.Controls.Add(this.btnEdit);
			this.panel4.Controls.Add(this.label1);
			this.errorProvider.SetError(this.panel4, resources.GetString("panel4.Error"));
			this.helpProvider.SetHelpKeyword(this.panel4, resources.GetString("panel4.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel4, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("panel4.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel4, resources.GetString("panel4.HelpString"));
			this.errorProvider.SetIconAlignment(this.panel4, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel4.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel4, ((int)(resources.GetObject("panel4.IconPadding"))));
			this.panel4.Name = "panel4";
			this.helpProvider.SetShowHelp(this.panel4, ((global::System.Boolean)(resources.GetObject("panel4.ShowHelp"))));
			this.toolTip.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
			this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
			// 
			// llKopirovatDoDR
			// 
			resources.ApplyResources(this.llKopirovatDoDR, "llKopirovatDoDR");
			this.errorProvider.SetError(this.llKopirovatDoDR, resources.GetString("llKopirovatDoDR.Error"));
			this.llKopirovatDoDR.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
			this.helpProvider.SetHelpKeyword(this.llKopirovatDoDR, resources.GetString("llKopirovatDoDR.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.llKopirovatDoDR, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("llKopirovatDoDR.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.llKopirovatDoDR, resources.GetString("llKopirovatDoDR.HelpString"));
			this.errorProvider.SetIconAlignment(this.llKopirovatDoDR, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("llKopirovatDoDR.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.llKopirovatDoDR, ((int)(resources.GetObject("llKopirovatDoDR.IconPadding"))));
			this.llKopirovatDoDR.Name = "llKopirovatDoDR";
			this.helpProvider.SetShowHelp(this.llKopirovatDoDR, ((global::System.Boolean)(resources.GetObject("llKopirovatDoDR.ShowHelp"))));
			this.llKopirovatDoDR.TabStop = true;
			this.toolTip.SetToolTip(this.llKopirovatDoDR, resources.GetString("llKopirovatDoDR.ToolTip"));
			this.toolTip.SetToolTipTitle(this.llKopirovatDoDR, resources.GetString("llKopirovatDoDR.ToolTipTitle"));
			this.llKopirovatDoDR.UseCompatibleTextRendering = true;
			this.llKopirovatDoDR.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llKopirovatDoDR_LinkClicked);
			// 
			// btnEdit
			// 
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.errorProvider.SetError(this.btnEdit, resources.GetString("btnEdit.Error"));
			this.helpProvider.SetHelpKeyword(this.btnEdit, resources.GetString("btnEdit.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.btnEdit, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("btnEdit.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.btnEdit, resources.GetString("btnEdit.HelpString"));
			this.errorProvider.SetIconAlignment(this.btnEdit, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnEdit.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btnEdit, ((int)(resources.GetObject("btnEdit.IconPadding"))));
			this.btnEdit.Name = "btnEdit";
			this.helpProvider.SetShowHelp(this.btnEdit, ((global::System.Boolean)(resources.GetObject("btnEdit.ShowHelp"))));
			this.toolTip.SetToolTip(this.btnEdit, resources.GetString("btnEdit.ToolTip"));
			this.toolTip.SetToolTipTitle(this.btnEdit, resources.GetString("btnEdit.ToolTipTitle"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
			this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.label1, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
			this.errorProvider.SetIconAlignment(this.label1, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((global::System.Boolean)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			this.label1.Click += new global::System.EventHandler(this.label1_Click);
			// 
			// flex1
			// 
			resources.ApplyResources(this.flex1, "flex1");
			this.flex1.AllowSorting = global::C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.flex1.BackColor = global::System.Drawing.SystemColors.Window;
			this.errorProvider.SetError(this.flex1, resources.GetString("flex1.Error"));
			this.flex1.FocusRect = global::C1.Win.C1FlexGrid.FocusRectEnum.Raised;
			this.helpProvider.SetHelpKeyword(this.flex1, resources.GetString("flex1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.flex1, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("flex1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.flex1, resources.GetString("flex1.HelpString"));
			this.errorProvider.SetIconAlignment(this.flex1, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("flex1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.flex1, ((int)(resources.GetObject("flex1.IconPadding"))));
			this.flex1.KeyActionTab = global::C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
			this.flex1.Name = "flex1";
			this.flex1.Rows.Count = 1;
			this.flex1.SelectionMode = global::C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
			this.flex1.ShowButtons = global::C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.flex1.ShowErrors = true;
			this.helpProvider.SetShowHelp(this.flex1, ((global::System.Boolean)(resources.GetObject("flex1.ShowHelp"))));
			this.flex1.ShowSort = false;
			this.flex1.Styles = new global::C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flex1.Styles"));
			this.toolTip.SetToolTip(this.flex1, resources.GetString("flex1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.flex1, resources.GetString("flex1.ToolTipTitle"));
			this.flex1.Tree.Column = 0;
			this.flex1.Tree.Indent = 14;
			this.flex1.Tree.Style = global::C1.Win.C1FlexGrid.TreeStyleFlags.Lines | global::C1.Win.C1FlexGrid.TreeStyleFlags.Symbols | global::C1.Win.C1FlexGrid.TreeStyleFlags.Leaf;
			this.flex1.AfterResizeColumn += new global::C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_AfterResizeColumn);
			this.flex1.BeforeEdit += new global::C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_BeforeEdit);
			this.flex1.CellButtonClick += new global::C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_CellButtonClick);
			this.flex1.ComboDropDown += new global::C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_ComboDropDown);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.groupBoxKoef);
			this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
			this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel1, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
			this.errorProvider.SetIconAlignment(this.panel1, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((global::System.Boolean)(resources.GetObject("panel1.ShowHelp"))));
			this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// groupBoxKoef
			// 
			resources.ApplyResources(this.groupBoxKoef, "groupBoxKoef");
			this.groupBoxKoef.Controls.Add(this.dataGridKoef);
			this.errorProvider.SetError(this.groupBoxKoef, resources.GetString("groupBoxKoef.Error"));
			this.helpProvider.SetHelpKeyword(this.groupBoxKoef, resources.GetString("groupBoxKoef.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.groupBoxKoef, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBoxKoef.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.groupBoxKoef, resources.GetString("groupBoxKoef.HelpString"));
			this.errorProvider.SetIconAlignment(this.groupBoxKoef, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBoxKoef.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.groupBoxKoef, ((int)(resources.GetObject("groupBoxKoef.IconPadding"))));
			this.groupBoxKoef.Name = "groupBoxKoef";
			this.helpProvider.SetShowHelp(this.groupBoxKoef, ((global::System.Boolean)(resources.GetObject("groupBoxKoef.ShowHelp"))));
			this.groupBoxKoef.TabStop = false;
			this.toolTip.SetToolTip(this.groupBoxKoef, resources.GetString("groupBoxKoef.ToolTip"));
			this.toolTip.SetToolTipTitle(this.groupBoxKoef, resources.GetString("groupBoxKoef.ToolTipTitle"));
			// 
			// dataGridKoef
			// 
			resources.ApplyResources(this.dataGridKoef, "dataGridKoef");
			this.dataGridKoef.BackgroundColor = global::System.Drawing.SystemColors.Control;
			this.dataGridKoef.CaptionVisible = false;
			this.dataGridKoef.DataMember = "";
			this.errorProvider.SetError(this.dataGridKoef, resources.GetString("dataGridKoef.Error"));
			this.dataGridKoef.HeaderForeColor = global::System.Drawing.SystemColors.ControlText;
			this.helpProvider.SetHelpKeyword(this.dataGridKoef, resources.GetString("dataGridKoef.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.dataGridKoef, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("dataGridKoef.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.dataGridKoef, resources.GetString("dataGridKoef.HelpString"));
			this.errorProvider.SetIconAlignment(this.dataGridKoef, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dataGridKoef.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.dataGridKoef, ((int)(resources.GetObject("dataGridKoef.IconPadding"))));
			this.dataGridKoef.Name = "dataGridKoef";
			this.helpProvider.SetShowHelp(this.dataGridKoef, ((global::System.Boolean)(resources.GetObject("dataGridKoef.ShowHelp"))));
			this.toolTip.SetToolTip(this.dataGridKoef, resources.GetString("dataGridKoef.ToolTip"));
			this.toolTip.SetToolTipTitle(this.dataGridKoef, resources.GetString("dataGridKoef.ToolTipTitle"));
			// 
			// imageListProFlexiGrid
			// 
			this.imageListProFlexiGrid.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.imageListProFlexiGrid, "imageListProFlexiGrid");
			this.imageListProFlexiGrid.TransparentColor = global::System.Drawing.Color.Transparent;
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = global::System.Drawing.Color.White;
			this.imageList2.Images.SetKeyName(0, "");
			this.imageList2.Images.SetKeyName(1, "");
			this.imageList2.Images.SetKeyName(2, "");
			this.imageList2.Images.SetKeyName(3, "");
			this.imageList2.Images.SetKeyName(4, "");
			this.imageList2.Images.SetKeyName(5, "");
			this.imageList2.Images.SetKeyName(6, "");
			this.imageList2.Images.SetKeyName(7, "");
			this.imageList2.Images.SetKeyName(8, "");
			this.imageList2.Images.SetKeyName(9, "");
			this.imageList2.Images.SetKeyName(10, "");
			// 
			// splitter1
			// 
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.errorProvider.SetError(this.splitter1, resources.GetString("splitter1.Error"));
			this.helpProvider.SetHelpKeyword(this.splitter1, resources.GetString("splitter1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.splitter1, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("splitter1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.splitter1, resources.GetString("splitter1.HelpString"));
			this.errorProvider.SetIconAlignment(this.splitter1, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitter1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.splitter1, ((int)(resources.GetObject("splitter1.IconPadding"))));
			this.splitter1.Name = "splitter1";
			this.helpProvider.SetShowHelp(this.splitter1, ((global::System.Boolean)(resources.GetObject("splitter1.ShowHelp"))));
			this.splitter1.TabStop = false;
			this.toolTip.SetToolTip(this.splitter1, resources.GetString("splitter1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
			// 
			// ucFlexSeVzorcemSR
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.flex1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel4);
			this.errorProvider.SetError(this, resources.GetString("$this.Error"));
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((global::System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.errorProvider.SetIconAlignment(this, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.Name = "ucFlexSeVzorcemSR";
			this.helpProvider.SetShowHelp(this, ((global::System.Boolean)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((global::System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.flex1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.groupBoxKoef.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.dataGridKoef)).EndInit();
			this.ResumeLayout(false);

		}
	}
}

#pragma warning restore 108,109
