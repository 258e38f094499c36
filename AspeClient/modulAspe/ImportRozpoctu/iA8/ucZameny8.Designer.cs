using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.TabControls;
using AspeClient.modulCiselniky;
using AspeClient.modulAspe.HromadneAkce;

namespace AspeClient.modulAspe.ImportRozpoctu.iA8
{
	public partial class ucZameny8 : AspeBaseControl
	{
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucZameny8));
			this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
			this.tabPage8 = new System.Windows.Forms.TabPage();
			this.c1FlexSkupiny = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.c1FlexKategorie = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.c1FlexMJ = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.c1FlexPartneri = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.label3 = new System.Windows.Forms.Label();
			this.asPanelKV = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.btnEdit = new System.Windows.Forms.Button();
			this.rbVzZImportu = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbVzZvoleny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.c1FlexKVTypy = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.ucAutoLookUp_MatriceKV = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ucFlexSeVzorcem2 = new AspeClient.modulAspe.HromadneAkce.ucFlexSeVzorcem();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.c1FlexUtvary = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.asPanelVzorProInvRozp = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.radioButtonVlastniInv = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButtonPuvInv = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.ucAutoLookUpTextBoxSRINV = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.asPanelKV2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.radioButtonKVpuv = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButtonKVvlast = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.ucAutoLookUpKV = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.asPanelKL = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.ucAutoLookUpKL = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.radioButtonKLvlast = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButtonKLPuv = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.c1FlexMena = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.textBoxMena = new System.Windows.Forms.TextBox();
			this.ucAutoLookUpMena = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.tpPreruseni = new System.Windows.Forms.TabPage();
			this.c1FlexPreruseni = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.ucFlexSeVzorcem1 = new AspeClient.modulAspe.HromadneAkce.ucFlexSeVzorcem();
			this.panel2 = new System.Windows.Forms.Panel();
			this.chkChybDvojice = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexSkupiny)).BeginInit();
			this.tabPage7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexKategorie)).BeginInit();
			this.tabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexMJ)).BeginInit();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexPartneri)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
			this.tabPage3.SuspendLayout();
			this.asPanelKV.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexKVTypy)).BeginInit();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexUtvary)).BeginInit();
			this.tabPage5.SuspendLayout();
			this.asPanelVzorProInvRozp.SuspendLayout();
			this.asPanelKV2.SuspendLayout();
			this.asPanelKL.SuspendLayout();
			this.tabPage6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexMena)).BeginInit();
			this.tpPreruseni.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexPreruseni)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.BackgroudColor = System.Drawing.SystemColors.Control;
			this.tabControl1.Controls.Add(this.tabPage8);
			this.tabControl1.Controls.Add(this.tabPage7);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage6);
			this.tabControl1.Controls.Add(this.tpPreruseni);
			this.tabControl1.HotTrack = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage8
			// 
			this.tabPage8.Controls.Add(this.c1FlexSkupiny);
			resources.ApplyResources(this.tabPage8, "tabPage8");
			this.tabPage8.Name = "tabPage8";
			this.helpProvider.SetShowHelp(this.tabPage8, ((bool)(resources.GetObject("tabPage8.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPage8, resources.GetString("tabPage8.ToolTipTitle"));
			// 
			// c1FlexSkupiny
			// 
			this.c1FlexSkupiny.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.c1FlexSkupiny, "c1FlexSkupiny");
			this.c1FlexSkupiny.Name = "c1FlexSkupiny";
			this.c1FlexSkupiny.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.helpProvider.SetShowHelp(this.c1FlexSkupiny, ((bool)(resources.GetObject("c1FlexSkupiny.ShowHelp"))));
			this.c1FlexSkupiny.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexSkupiny.Styles"));
			this.toolTip.SetToolTipTitle(this.c1FlexSkupiny, resources.GetString("c1FlexSkupiny.ToolTipTitle"));
			this.c1FlexSkupiny.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexSkupiny_BeforeEdit);
			this.c1FlexSkupiny.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexSkupiny_CellButtonClick);
			// 
			// tabPage7
			// 
			this.tabPage7.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage7.Controls.Add(this.c1FlexKategorie);
			resources.ApplyResources(this.tabPage7, "tabPage7");
			this.tabPage7.Name = "tabPage7";
			this.helpProvider.SetShowHelp(this.tabPage7, ((bool)(resources.GetObject("tabPage7.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPage7, resources.GetString("tabPage7.ToolTipTitle"));
			// 
			// c1FlexKategorie
			// 
			this.c1FlexKategorie.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.c1FlexKategorie, "c1FlexKategorie");
			this.c1FlexKategorie.Name = "c1FlexKategorie";
			this.c1FlexKategorie.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.helpProvider.SetShowHelp(this.c1FlexKategorie, ((bool)(resources.GetObject("c1FlexKategorie.ShowHelp"))));
			this.c1FlexKategorie.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexKategorie.Styles"));
			this.toolTip.SetToolTipTitle(this.c1FlexKategorie, resources.GetString("c1FlexKategorie.ToolTipTitle"));
			this.c1FlexKategorie.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexKategorie_BeforeEdit);
			this.c1FlexKategorie.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexKategorie_CellButtonClick);
			// 
			// tabPage4
			// 
			this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage4.Controls.Add(this.c1FlexMJ);
			resources.ApplyResources(this.tabPage4, "tabPage4");
			this.tabPage4.Name = "tabPage4";
			this.helpProvider.SetShowHelp(this.tabPage4, ((bool)(resources.GetObject("tabPage4.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPage4, resources.GetString("tabPage4.ToolTipTitle"));
			// 
			// c1FlexMJ
			// 
			this.c1FlexMJ.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.c1FlexMJ, "c1FlexMJ");
			this.c1FlexMJ.Name = "c1FlexMJ";
			this.c1FlexMJ.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.helpProvider.SetShowHelp(this.c1FlexMJ, ((bool)(resources.GetObject("c1FlexMJ.ShowHelp"))));
			this.c1FlexMJ.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexMJ.Styles"));
			this.toolTip.SetToolTipTitle(this.c1FlexMJ, resources.GetString("c1FlexMJ.ToolTipTitle"));
			this.c1FlexMJ.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexMJ_AfterEdit);
			this.c1FlexMJ.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexMJ_CellButtonClick);
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage2.Controls.Add(this.c1FlexPartneri);
			this.tabPage2.Controls.Add(this.c1FlexGrid1);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
			// 
			// c1FlexPartneri
			// 
			this.c1FlexPartneri.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.c1FlexPartneri, "c1FlexPartneri");
			this.c1FlexPartneri.Name = "c1FlexPartneri";
			this.c1FlexPartneri.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.helpProvider.SetShowHelp(this.c1FlexPartneri, ((bool)(resources.GetObject("c1FlexPartneri.ShowHelp"))));
			this.c1FlexPartneri.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexPartneri.Styles"));
			this.toolTip.SetToolTipTitle(this.c1FlexPartneri, resources.GetString("c1FlexPartneri.ToolTipTitle"));
			this.c1FlexPartneri.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexPartneri_AfterEdit);
			this.c1FlexPartneri.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexPartneri_CellButtonClick);
			// 
			// c1FlexGrid1
			// 
			this.c1FlexGrid1.AutoResize = false;
			this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
			this.c1FlexGrid1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.c1FlexGrid1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
			this.c1FlexGrid1.Name = "c1FlexGrid1";
			this.c1FlexGrid1.Rows.Count = 1;
			this.c1FlexGrid1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			this.c1FlexGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.c1FlexGrid1.ShowCursor = true;
			this.c1FlexGrid1.ShowErrors = true;
			this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
			this.c1FlexGrid1.ShowSort = false;
			this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
			this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
			this.c1FlexGrid1.Tree.Column = 0;
			this.c1FlexGrid1.Tree.Indent = 14;
			this.c1FlexGrid1.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.CompleteLeaf;
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage3.Controls.Add(this.label3);
			this.tabPage3.Controls.Add(this.asPanelKV);
			this.tabPage3.Controls.Add(this.panel1);
			this.tabPage3.Controls.Add(this.ucFlexSeVzorcem2);
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.helpProvider.SetShowHelp(this.tabPage3, ((bool)(resources.GetObject("tabPage3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPage3, resources.GetString("tabPage3.ToolTipTitle"));
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
			// 
			// asPanelKV
			// 
			this.asPanelKV.BackColor = System.Drawing.Color.White;
			this.asPanelKV.Controls.Add(this.btnEdit);
			this.asPanelKV.Controls.Add(this.rbVzZImportu);
			this.asPanelKV.Controls.Add(this.rbVzZvoleny);
			resources.ApplyResources(this.asPanelKV, "asPanelKV");
			this.asPanelKV.HeaderHeight = 24;
			this.asPanelKV.HomeLocation = new System.Drawing.Point(16, 16);
			this.asPanelKV.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.TopHeader;
			this.asPanelKV.Name = "asPanelKV";
			this.helpProvider.SetShowHelp(this.asPanelKV, ((bool)(resources.GetObject("asPanelKV.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.asPanelKV, resources.GetString("asPanelKV.ToolTipTitle"));
			// 
			// btnEdit
			// 
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.Name = "btnEdit";
			this.helpProvider.SetShowHelp(this.btnEdit, ((bool)(resources.GetObject("btnEdit.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.btnEdit, resources.GetString("btnEdit.ToolTipTitle"));
			// 
			// rbVzZImportu
			// 
			resources.ApplyResources(this.rbVzZImportu, "rbVzZImportu");
			this.rbVzZImportu.Checked = true;
			this.rbVzZImportu.Name = "rbVzZImportu";
			this.helpProvider.SetShowHelp(this.rbVzZImportu, ((bool)(resources.GetObject("rbVzZImportu.ShowHelp"))));
			this.rbVzZImportu.TabStop = true;
			this.toolTip.SetToolTipTitle(this.rbVzZImportu, resources.GetString("rbVzZImportu.ToolTipTitle"));
			// 
			// rbVzZvoleny
			// 
			resources.ApplyResources(this.rbVzZvoleny, "rbVzZvoleny");
			this.rbVzZvoleny.Name = "rbVzZvoleny";
			this.helpProvider.SetShowHelp(this.rbVzZvoleny, ((bool)(resources.GetObject("rbVzZvoleny.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.rbVzZvoleny, resources.GetString("rbVzZvoleny.ToolTipTitle"));
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.c1FlexKVTypy);
			this.panel1.Controls.Add(this.ucAutoLookUp_MatriceKV);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// c1FlexKVTypy
			// 
			resources.ApplyResources(this.c1FlexKVTypy, "c1FlexKVTypy");
			this.c1FlexKVTypy.BackColor = System.Drawing.SystemColors.Window;
			this.c1FlexKVTypy.Name = "c1FlexKVTypy";
			this.c1FlexKVTypy.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.helpProvider.SetShowHelp(this.c1FlexKVTypy, ((bool)(resources.GetObject("c1FlexKVTypy.ShowHelp"))));
			this.c1FlexKVTypy.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexKVTypy.Styles"));
			this.toolTip.SetToolTipTitle(this.c1FlexKVTypy, resources.GetString("c1FlexKVTypy.ToolTipTitle"));
			this.c1FlexKVTypy.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexKVTypy_CellButtonClick);
			// 
			// ucAutoLookUp_MatriceKV
			// 
			resources.ApplyResources(this.ucAutoLookUp_MatriceKV, "ucAutoLookUp_MatriceKV");
			this.ucAutoLookUp_MatriceKV.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ucAutoLookUp_MatriceKV.ExpressionFilter = "";
			this.ucAutoLookUp_MatriceKV.FirstBoxWidth = 120;
			this.ucAutoLookUp_MatriceKV.Name = "ucAutoLookUp_MatriceKV";
			this.ucAutoLookUp_MatriceKV.ReadOnly = false;
			this.ucAutoLookUp_MatriceKV.SecondTextBoxVisible = true;
			this.ucAutoLookUp_MatriceKV.SecondTextExpression = "nazev";
			this.helpProvider.SetShowHelp(this.ucAutoLookUp_MatriceKV, ((bool)(resources.GetObject("ucAutoLookUp_MatriceKV.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucAutoLookUp_MatriceKV, resources.GetString("ucAutoLookUp_MatriceKV.ToolTipTitle"));
			this.ucAutoLookUp_MatriceKV.typCiselniku = ((AspeClient.modulCiselniky.TypCiselnika)(18));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
			// 
			// ucFlexSeVzorcem2
			// 
			resources.ApplyResources(this.ucFlexSeVzorcem2, "ucFlexSeVzorcem2");
			this.ucFlexSeVzorcem2.ImgIndexes = null;
			this.ucFlexSeVzorcem2.Name = "ucFlexSeVzorcem2";
			this.helpProvider.SetShowHelp(this.ucFlexSeVzorcem2, ((bool)(resources.GetObject("ucFlexSeVzorcem2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucFlexSeVzorcem2, resources.GetString("ucFlexSeVzorcem2.ToolTipTitle"));
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage1.Controls.Add(this.c1FlexUtvary);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
			// 
			// c1FlexUtvary
			// 
			this.c1FlexUtvary.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.c1FlexUtvary.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.c1FlexUtvary, "c1FlexUtvary");
			this.c1FlexUtvary.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Raised;
			this.c1FlexUtvary.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
			this.c1FlexUtvary.Name = "c1FlexUtvary";
			this.c1FlexUtvary.Rows.Count = 1;
			this.c1FlexUtvary.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
			this.c1FlexUtvary.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.c1FlexUtvary.ShowErrors = true;
			this.helpProvider.SetShowHelp(this.c1FlexUtvary, ((bool)(resources.GetObject("c1FlexUtvary.ShowHelp"))));
			this.c1FlexUtvary.ShowSort = false;
			this.c1FlexUtvary.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexUtvary.Styles"));
			this.toolTip.SetToolTipTitle(this.c1FlexUtvary, resources.GetString("c1FlexUtvary.ToolTipTitle"));
			this.c1FlexUtvary.Tree.Column = 0;
			this.c1FlexUtvary.Tree.Indent = 14;
			this.c1FlexUtvary.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.CompleteLeaf;
			this.c1FlexUtvary.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexUtvary_BeforeEdit);
			this.c1FlexUtvary.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexUtvary_AfterEdit);
			this.c1FlexUtvary.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexUtvary_CellButtonClick);
			// 
			// tabPage5
			// 
			resources.ApplyResources(this.tabPage5, "tabPage5");
			this.tabPage5.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage5.Controls.Add(this.asPanelVzorProInvRozp);
			this.tabPage5.Controls.Add(this.asPanelKV2);
			this.tabPage5.Controls.Add(this.asPanelKL);
			this.tabPage5.Name = "tabPage5";
			this.helpProvider.SetShowHelp(this.tabPage5, ((bool)(resources.GetObject("tabPage5.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPage5, resources.GetString("tabPage5.ToolTipTitle"));
			// 
			// asPanelVzorProInvRozp
			// 
			this.asPanelVzorProInvRozp.BackColor = System.Drawing.Color.White;
			this.asPanelVzorProInvRozp.Controls.Add(this.radioButtonVlastniInv);
			this.asPanelVzorProInvRozp.Controls.Add(this.radioButtonPuvInv);
			this.asPanelVzorProInvRozp.Controls.Add(this.ucAutoLookUpTextBoxSRINV);
			resources.ApplyResources(this.asPanelVzorProInvRozp, "asPanelVzorProInvRozp");
			this.asPanelVzorProInvRozp.HeaderHeight = 24;
			this.asPanelVzorProInvRozp.HomeLocation = new System.Drawing.Point(16, 260);
			this.asPanelVzorProInvRozp.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.TopHeader;
			this.asPanelVzorProInvRozp.Name = "asPanelVzorProInvRozp";
			this.helpProvider.SetShowHelp(this.asPanelVzorProInvRozp, ((bool)(resources.GetObject("asPanelVzorProInvRozp.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.asPanelVzorProInvRozp, resources.GetString("asPanelVzorProInvRozp.ToolTipTitle"));
			// 
			// radioButtonVlastniInv
			// 
			resources.ApplyResources(this.radioButtonVlastniInv, "radioButtonVlastniInv");
			this.radioButtonVlastniInv.Name = "radioButtonVlastniInv";
			this.helpProvider.SetShowHelp(this.radioButtonVlastniInv, ((bool)(resources.GetObject("radioButtonVlastniInv.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.radioButtonVlastniInv, resources.GetString("radioButtonVlastniInv.ToolTipTitle"));
			// 
			// radioButtonPuvInv
			// 
			resources.ApplyResources(this.radioButtonPuvInv, "radioButtonPuvInv");
			this.radioButtonPuvInv.Checked = true;
			this.radioButtonPuvInv.Name = "radioButtonPuvInv";
			this.helpProvider.SetShowHelp(this.radioButtonPuvInv, ((bool)(resources.GetObject("radioButtonPuvInv.ShowHelp"))));
			this.radioButtonPuvInv.TabStop = true;
			this.toolTip.SetToolTipTitle(this.radioButtonPuvInv, resources.GetString("radioButtonPuvInv.ToolTipTitle"));
			this.radioButtonPuvInv.CheckedChanged += new System.EventHandler(this.radioButtonPuvInv_CheckedChanged);
			// 
			// ucAutoLookUpTextBoxSRINV
			// 
			resources.ApplyResources(this.ucAutoLookUpTextBoxSRINV, "ucAutoLookUpTextBoxSRINV");
			this.ucAutoLookUpTextBoxSRINV.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ucAutoLookUpTextBoxSRINV.ExpressionFilter = "";
			this.ucAutoLookUpTextBoxSRINV.FirstBoxWidth = 120;
			this.ucAutoLookUpTextBoxSRINV.Name = "ucAutoLookUpTextBoxSRINV";
			this.ucAutoLookUpTextBoxSRINV.ReadOnly = false;
			this.ucAutoLookUpTextBoxSRINV.SecondTextBoxVisible = true;
			this.ucAutoLookUpTextBoxSRINV.SecondTextExpression = "nazev";
			this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxSRINV, ((bool)(resources.GetObject("ucAutoLookUpTextBoxSRINV.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxSRINV, resources.GetString("ucAutoLookUpTextBoxSRINV.ToolTipTitle"));
			this.ucAutoLookUpTextBoxSRINV.typCiselniku = ((AspeClient.modulCiselniky.TypCiselnika)(20));
			// 
			// asPanelKV2
			// 
			this.asPanelKV2.BackColor = System.Drawing.Color.White;
			this.asPanelKV2.Controls.Add(this.radioButtonKVpuv);
			this.asPanelKV2.Controls.Add(this.radioButtonKVvlast);
			this.asPanelKV2.Controls.Add(this.ucAutoLookUpKV);
			resources.ApplyResources(this.asPanelKV2, "asPanelKV2");
			this.asPanelKV2.HeaderHeight = 24;
			this.asPanelKV2.HomeLocation = new System.Drawing.Point(16, 16);
			this.asPanelKV2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.TopHeader;
			this.asPanelKV2.Name = "asPanelKV2";
			this.helpProvider.SetShowHelp(this.asPanelKV2, ((bool)(resources.GetObject("asPanelKV2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.asPanelKV2, resources.GetString("asPanelKV2.ToolTipTitle"));
			// 
			// radioButtonKVpuv
			// 
			resources.ApplyResources(this.radioButtonKVpuv, "radioButtonKVpuv");
			this.radioButtonKVpuv.Checked = true;
			this.radioButtonKVpuv.Name = "radioButtonKVpuv";
			this.helpProvider.SetShowHelp(this.radioButtonKVpuv, ((bool)(resources.GetObject("radioButtonKVpuv.ShowHelp"))));
			this.radioButtonKVpuv.TabStop = true;
			this.toolTip.SetToolTipTitle(this.radioButtonKVpuv, resources.GetString("radioButtonKVpuv.ToolTipTitle"));
			this.radioButtonKVpuv.CheckedChanged += new System.EventHandler(this.radioButtonKVpuv_CheckedChanged);
			// 
			// radioButtonKVvlast
			// 
			resources.ApplyResources(this.radioButtonKVvlast, "radioButtonKVvlast");
			this.radioButtonKVvlast.Name = "radioButtonKVvlast";
			this.helpProvider.SetShowHelp(this.radioButtonKVvlast, ((bool)(resources.GetObject("radioButtonKVvlast.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.radioButtonKVvlast, resources.GetString("radioButtonKVvlast.ToolTipTitle"));
			this.radioButtonKVvlast.CheckedChanged += new System.EventHandler(this.radioButtonKVpuv_CheckedChanged);
			// 
			// ucAutoLookUpKV
			// 
			resources.ApplyResources(this.ucAutoLookUpKV, "ucAutoLookUpKV");
			this.ucAutoLookUpKV.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ucAutoLookUpKV.ExpressionFilter = "";
			this.ucAutoLookUpKV.FirstBoxWidth = 120;
			this.ucAutoLookUpKV.Name = "ucAutoLookUpKV";
			this.ucAutoLookUpKV.ReadOnly = false;
			this.ucAutoLookUpKV.SecondTextBoxVisible = true;
			this.ucAutoLookUpKV.SecondTextExpression = "nazev";
			this.helpProvider.SetShowHelp(this.ucAutoLookUpKV, ((bool)(resources.GetObject("ucAutoLookUpKV.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucAutoLookUpKV, resources.GetString("ucAutoLookUpKV.ToolTipTitle"));
			this.ucAutoLookUpKV.typCiselniku = ((AspeClient.modulCiselniky.TypCiselnika)(18));
			// 
			// asPanelKL
			// 
			this.asPanelKL.BackColor = System.Drawing.Color.White;
			this.asPanelKL.Controls.Add(this.ucAutoLookUpKL);
			this.asPanelKL.Controls.Add(this.radioButtonKLvlast);
			this.asPanelKL.Controls.Add(this.radioButtonKLPuv);
			resources.ApplyResources(this.asPanelKL, "asPanelKL");
			this.asPanelKL.HeaderHeight = 24;
			this.asPanelKL.HomeLocation = new System.Drawing.Point(16, 138);
			this.asPanelKL.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.TopHeader;
			this.asPanelKL.Name = "asPanelKL";
			this.helpProvider.SetShowHelp(this.asPanelKL, ((bool)(resources.GetObject("asPanelKL.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.asPanelKL, resources.GetString("asPanelKL.ToolTipTitle"));
			// 
			// ucAutoLookUpKL
			// 
			resources.ApplyResources(this.ucAutoLookUpKL, "ucAutoLookUpKL");
			this.ucAutoLookUpKL.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ucAutoLookUpKL.ExpressionFilter = "";
			this.ucAutoLookUpKL.FirstBoxWidth = 120;
			this.ucAutoLookUpKL.Name = "ucAutoLookUpKL";
			this.ucAutoLookUpKL.ReadOnly = false;
			this.ucAutoLookUpKL.SecondTextBoxVisible = true;
			this.ucAutoLookUpKL.SecondTextExpression = "nazev";
			this.helpProvider.SetShowHelp(this.ucAutoLookUpKL, ((bool)(resources.GetObject("ucAutoLookUpKL.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucAutoLookUpKL, resources.GetString("ucAutoLookUpKL.ToolTipTitle"));
			this.ucAutoLookUpKL.typCiselniku = ((AspeClient.modulCiselniky.TypCiselnika)(19));
			// 
			// radioButtonKLvlast
			// 
			resources.ApplyResources(this.radioButtonKLvlast, "radioButtonKLvlast");
			this.radioButtonKLvlast.Name = "radioButtonKLvlast";
			this.helpProvider.SetShowHelp(this.radioButtonKLvlast, ((bool)(resources.GetObject("radioButtonKLvlast.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.radioButtonKLvlast, resources.GetString("radioButtonKLvlast.ToolTipTitle"));
			this.radioButtonKLvlast.CheckedChanged += new System.EventHandler(this.radioButtonKLvlast_CheckedChanged);
			// 
			// radioButtonKLPuv
			// 
			resources.ApplyResources(this.radioButtonKLPuv, "radioButtonKLPuv");
			this.radioButtonKLPuv.Checked = true;
			this.radioButtonKLPuv.Name = "radioButtonKLPuv";
			this.helpProvider.SetShowHelp(this.radioButtonKLPuv, ((bool)(resources.GetObject("radioButtonKLPuv.ShowHelp"))));
			this.radioButtonKLPuv.TabStop = true;
			this.toolTip.SetToolTipTitle(this.radioButtonKLPuv, resources.GetString("radioButtonKLPuv.ToolTipTitle"));
			this.radioButtonKLPuv.CheckedChanged += new System.EventHandler(this.radioButtonKLvlast_CheckedChanged);
			// 
			// tabPage6
			// 
			this.tabPage6.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage6.Controls.Add(this.c1FlexMena);
			this.tabPage6.Controls.Add(this.textBoxMena);
			this.tabPage6.Controls.Add(this.ucAutoLookUpMena);
			this.tabPage6.Controls.Add(this.label4);
			this.tabPage6.Controls.Add(this.label5);
			resources.ApplyResources(this.tabPage6, "tabPage6");
			this.tabPage6.Name = "tabPage6";
			this.helpProvider.SetShowHelp(this.tabPage6, ((bool)(resources.GetObject("tabPage6.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPage6, resources.GetString("tabPage6.ToolTipTitle"));
			// 
			// c1FlexMena
			// 
			this.c1FlexMena.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.c1FlexMena, "c1FlexMena");
			this.c1FlexMena.Name = "c1FlexMena";
			this.c1FlexMena.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.helpProvider.SetShowHelp(this.c1FlexMena, ((bool)(resources.GetObject("c1FlexMena.ShowHelp"))));
			this.c1FlexMena.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexMena.Styles"));
			this.toolTip.SetToolTipTitle(this.c1FlexMena, resources.GetString("c1FlexMena.ToolTipTitle"));
			this.c1FlexMena.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexMena_CellButtonClick);
			// 
			// textBoxMena
			// 
			resources.ApplyResources(this.textBoxMena, "textBoxMena");
			this.textBoxMena.Name = "textBoxMena";
			this.textBoxMena.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.textBoxMena, ((bool)(resources.GetObject("textBoxMena.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.textBoxMena, resources.GetString("textBoxMena.ToolTipTitle"));
			// 
			// ucAutoLookUpMena
			// 
			this.ucAutoLookUpMena.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ucAutoLookUpMena.ExpressionFilter = "";
			this.ucAutoLookUpMena.FirstBoxWidth = 110;
			resources.ApplyResources(this.ucAutoLookUpMena, "ucAutoLookUpMena");
			this.ucAutoLookUpMena.Name = "ucAutoLookUpMena";
			this.ucAutoLookUpMena.ReadOnly = false;
			this.ucAutoLookUpMena.SecondTextBoxVisible = false;
			this.ucAutoLookUpMena.SecondTextExpression = "";
			this.helpProvider.SetShowHelp(this.ucAutoLookUpMena, ((bool)(resources.GetObject("ucAutoLookUpMena.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucAutoLookUpMena, resources.GetString("ucAutoLookUpMena.ToolTipTitle"));
			this.ucAutoLookUpMena.typCiselniku = ((AspeClient.modulCiselniky.TypCiselnika)(5));
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
			// 
			// tpPreruseni
			// 
			this.tpPreruseni.Controls.Add(this.c1FlexPreruseni);
			resources.ApplyResources(this.tpPreruseni, "tpPreruseni");
			this.tpPreruseni.Name = "tpPreruseni";
			this.helpProvider.SetShowHelp(this.tpPreruseni, ((bool)(resources.GetObject("tpPreruseni.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tpPreruseni, resources.GetString("tpPreruseni.ToolTipTitle"));
			this.tpPreruseni.UseVisualStyleBackColor = true;
			// 
			// c1FlexPreruseni
			// 
			this.c1FlexPreruseni.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.c1FlexPreruseni, "c1FlexPreruseni");
			this.c1FlexPreruseni.Name = "c1FlexPreruseni";
			this.c1FlexPreruseni.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.helpProvider.SetShowHelp(this.c1FlexPreruseni, ((bool)(resources.GetObject("c1FlexPreruseni.ShowHelp"))));
			this.c1FlexPreruseni.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexPreruseni.Styles"));
			this.toolTip.SetToolTipTitle(this.c1FlexPreruseni, resources.GetString("c1FlexPreruseni.ToolTipTitle"));
			this.c1FlexPreruseni.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexPreruseni_AfterEdit);
			this.c1FlexPreruseni.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexPreruseni_CellButtonClick);
			// 
			// ucFlexSeVzorcem1
			// 
			this.ucFlexSeVzorcem1.ImgIndexes = null;
			resources.ApplyResources(this.ucFlexSeVzorcem1, "ucFlexSeVzorcem1");
			this.ucFlexSeVzorcem1.Name = "ucFlexSeVzorcem1";
			this.helpProvider.SetShowHelp(this.ucFlexSeVzorcem1, ((bool)(resources.GetObject("ucFlexSeVzorcem1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucFlexSeVzorcem1, resources.GetString("ucFlexSeVzorcem1.ToolTipTitle"));
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.chkChybDvojice);
			this.panel2.Name = "panel2";
			this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
			// 
			// chkChybDvojice
			// 
			resources.ApplyResources(this.chkChybDvojice, "chkChybDvojice");
			this.chkChybDvojice.Name = "chkChybDvojice";
			this.helpProvider.SetShowHelp(this.chkChybDvojice, ((bool)(resources.GetObject("chkChybDvojice.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chkChybDvojice, resources.GetString("chkChybDvojice.ToolTipTitle"));
			this.chkChybDvojice.CheckedChanged += new System.EventHandler(this.chkChybDvojice_CheckedChanged);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.tabControl1);
			this.Name = "ucZameny8";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Load += new System.EventHandler(this.ucZameny8_Load);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucZameny_MouseDown);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexSkupiny)).EndInit();
			this.tabPage7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexKategorie)).EndInit();
			this.tabPage4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexMJ)).EndInit();
			this.tabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexPartneri)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
			this.tabPage3.ResumeLayout(false);
			this.asPanelKV.ResumeLayout(false);
			this.asPanelKV.PerformLayout();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexKVTypy)).EndInit();
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexUtvary)).EndInit();
			this.tabPage5.ResumeLayout(false);
			this.asPanelVzorProInvRozp.ResumeLayout(false);
			this.asPanelVzorProInvRozp.PerformLayout();
			this.asPanelKV2.ResumeLayout(false);
			this.asPanelKV2.PerformLayout();
			this.asPanelKL.ResumeLayout(false);
			this.asPanelKL.PerformLayout();
			this.tabPage6.ResumeLayout(false);
			this.tabPage6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexMena)).EndInit();
			this.tpPreruseni.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexPreruseni)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
