/*
 * Runs a five-page wizard that sets up an evaluation for one variant: the user ticks competing
 * variants, picks criteria, gives each a weight and a maximum, then picks evaluators. All pages
 * share the DataSet passed to the constructor. The lists on the criteria and evaluator pages are
 * bound to copies of the catalogue tables, so moving items between them leaves that DataSet
 * untouched. Page enter and leave handlers carry the choices forward in hTableKriteria, table and
 * dtVariantyZmeny. Finish on the last page clears the s_ tables, refills them through
 * ZapisDoDS_kriteria and ZapisDoDS_hodnotitele, and hands the DataSet to NahrajData. EnabledBT
 * runs after each page entry and list move, and it decides whether Next and Finish are enabled.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Data;
using System.Resources;

namespace AspeClient.modulNabidky
{
	public class SampleWizard : Crownwood.Magic.Forms.WizardDialog
	{
		private C1.Win.C1FlexGrid.C1FlexGrid dgSoutez;
		/// <summary>
		/// Variant key, copied into the k_varianta column of every written s_kriteria and
		/// s_hodnotitele row and passed to VratDataSoutez when the data is reloaded.
		/// </summary>
		private int k_varianta;
		/// <summary>
		/// Modified n_zakazky_var rows captured when the variant page is left; it stays null when
		/// nothing changed or the changes carry errors, and that picks which NahrajData overload
		/// Finish calls.
		/// </summary>
		private DataTable dtVariantyZmeny;
		/// <summary>
		/// Shared DataSet read by every page; AktualizujKriteria(true, …) replaces it with a
		/// freshly loaded one.
		/// </summary>
		private DataSet data;
		/// <summary>
		/// Editable criteria/weight/maximum table, built on entering wizardMaxHodnota and read
		/// later by OnNextClick and ZapisDoDS_kriteria.
		/// </summary>
		private DataTable table;
		/// <summary>
		/// Message of the last exception caught while filling the criteria or evaluator lists; the
		/// exception is swallowed, so the page still opens.
		/// </summary>
		private string exc;
		/// <summary>
		/// Set by OnBackClick on the last page and cleared by the next page entry that checks it,
		/// which then keeps its existing grid instead of rebuilding it.
		/// </summary>
		private bool zpet;
		private Crownwood.Magic.Controls.WizardPage wizardFirst;
		private Crownwood.Magic.Controls.WizardPage wizardVarianty;
		private Crownwood.Magic.Controls.WizardPage wizardKriteria;
		private Crownwood.Magic.Controls.WizardPage wizardMaxHodnota;
		private Crownwood.Magic.Controls.WizardPage wizardHodnotitele;
		private C1.Win.C1FlexGrid.C1FlexGrid dgKriteria;
		private C1.Win.C1List.C1List kritLB1;
		private C1.Win.C1List.C1List kritLB2;
		private System.Windows.Forms.Button kritBut1;
		private System.Windows.Forms.Button kritBut2;
		private System.Windows.Forms.Button kritBut3;
		private System.Windows.Forms.Button kritBut4;
		private C1.Win.C1List.C1List hodLB1;
		private C1.Win.C1List.C1List hodLB2;
		private System.Windows.Forms.Button hodBut1;
		private System.Windows.Forms.Button hodBut2;
		private System.Windows.Forms.Button hodBut3;
		private System.Windows.Forms.Button hodBut4;
		/// <summary>
		/// Maps znacka to the catalogue kod of each chosen criterion; its keys become the rows of
		/// table and its values become k_kriterium.
		/// </summary>
		private Hashtable hTableKriteria;
		/// <summary>
		/// Views over two copies of c_kriteria: kritDT1 holds the available criteria (left list)
		/// and kritDT2 the chosen ones (right list).
		/// </summary>
		private DataView kritDT1;
		private DataView kritDT2;
		/// <summary>
		/// Same pairing for evaluators over copies of c_pracovnici: hodDT1 holds the available ones
		/// and hodDT2 the chosen ones.
		/// </summary>
		private DataView hodDT1;
		private DataView hodDT2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.LinkLabel changeCriteria;
		private System.Windows.Forms.Splitter splitter2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Parameterless form used by Main; data and k_varianta stay unset here.
		/// </summary>
		public SampleWizard()
		{
		    InitializeComponent();
			// The locale texts are left out when a designer host is present, so design-time layout
			// is not replaced.
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) 
			{
				InitializeComponentLocale();
			}	
		}
		
		/// <summary>
		/// Working constructor: k_varianta keys everything written back, and _complete becomes the
		/// shared data that all pages read and modify.
		/// </summary>
		public SampleWizard(int k_varianta, DataSet _complete)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeComponentLocale();
			this.k_varianta = k_varianta;
			data = _complete;
		    
		}
                                      

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SampleWizard));
			C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style9 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style10 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style11 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style12 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style13 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style14 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style15 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style16 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style17 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style18 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style19 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style20 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style21 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style22 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style23 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style24 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style25 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style26 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style27 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style28 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style29 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style30 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style31 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style32 = new C1.Win.C1List.Style();
			this.wizardVarianty = new Crownwood.Magic.Controls.WizardPage();
			this.dgSoutez = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.wizardFirst = new Crownwood.Magic.Controls.WizardPage();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.wizardMaxHodnota = new Crownwood.Magic.Controls.WizardPage();
			this.dgKriteria = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.wizardHodnotitele = new Crownwood.Magic.Controls.WizardPage();
			this.panel4 = new System.Windows.Forms.Panel();
			this.hodLB1 = new C1.Win.C1List.C1List();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panel5 = new System.Windows.Forms.Panel();
			this.hodLB2 = new C1.Win.C1List.C1List();
			this.panel6 = new System.Windows.Forms.Panel();
			this.hodBut4 = new System.Windows.Forms.Button();
			this.hodBut1 = new System.Windows.Forms.Button();
			this.hodBut3 = new System.Windows.Forms.Button();
			this.hodBut2 = new System.Windows.Forms.Button();
			this.wizardKriteria = new Crownwood.Magic.Controls.WizardPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.kritLB1 = new C1.Win.C1List.C1List();
			this.changeCriteria = new System.Windows.Forms.LinkLabel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.kritLB2 = new C1.Win.C1List.C1List();
			this.panel3 = new System.Windows.Forms.Panel();
			this.kritBut1 = new System.Windows.Forms.Button();
			this.kritBut2 = new System.Windows.Forms.Button();
			this.kritBut3 = new System.Windows.Forms.Button();
			this.kritBut4 = new System.Windows.Forms.Button();
			this.wizardVarianty.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgSoutez)).BeginInit();
			this.wizardFirst.SuspendLayout();
			this.wizardMaxHodnota.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgKriteria)).BeginInit();
			this.wizardHodnotitele.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hodLB1)).BeginInit();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hodLB2)).BeginInit();
			this.panel6.SuspendLayout();
			this.wizardKriteria.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kritLB1)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kritLB2)).BeginInit();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizardControl
			// 
			this.wizardControl.AssignDefaultButton = true;
			this.wizardControl.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.wizardControl, "wizardControl");
			this.wizardControl.Picture = null;
			this.wizardControl.SelectedIndex = 0;
			this.wizardControl.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
																								  this.wizardFirst,
																								  this.wizardVarianty,
																								  this.wizardKriteria,
																								  this.wizardMaxHodnota,
																								  this.wizardHodnotitele});
			// 
			// wizardVarianty
			// 
			resources.ApplyResources(this.wizardVarianty, "wizardVarianty");
			this.wizardVarianty.Controls.Add(this.dgSoutez);
			this.wizardVarianty.FullPage = false;
			this.wizardVarianty.Name = "wizardVarianty";
			this.wizardVarianty.Selected = false;
			// 
			// dgSoutez
			// 
			this.dgSoutez.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.dgSoutez, "dgSoutez");
			this.dgSoutez.Name = "dgSoutez";
			this.dgSoutez.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("dgSoutez.Styles"));
			this.dgSoutez.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgSoutez_AfterEdit);
			// 
			// wizardFirst
			// 
			resources.ApplyResources(this.wizardFirst, "wizardFirst");
			this.wizardFirst.Controls.Add(this.label4);
			this.wizardFirst.Controls.Add(this.label3);
			this.wizardFirst.Controls.Add(this.label2);
			this.wizardFirst.Controls.Add(this.label1);
			this.wizardFirst.FullPage = false;
			this.wizardFirst.Name = "wizardFirst";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// wizardMaxHodnota
			// 
			resources.ApplyResources(this.wizardMaxHodnota, "wizardMaxHodnota");
			this.wizardMaxHodnota.Controls.Add(this.dgKriteria);
			this.wizardMaxHodnota.FullPage = false;
			this.wizardMaxHodnota.Name = "wizardMaxHodnota";
			this.wizardMaxHodnota.Selected = false;
			// 
			// dgKriteria
			// 
			this.dgKriteria.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.dgKriteria, "dgKriteria");
			this.dgKriteria.Name = "dgKriteria";
			this.dgKriteria.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("dgKriteria.Styles"));
			// 
			// wizardHodnotitele
			// 
			resources.ApplyResources(this.wizardHodnotitele, "wizardHodnotitele");
			this.wizardHodnotitele.Controls.Add(this.panel4);
			this.wizardHodnotitele.FullPage = false;
			this.wizardHodnotitele.Name = "wizardHodnotitele";
			this.wizardHodnotitele.Selected = false;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.hodLB1);
			this.panel4.Controls.Add(this.splitter2);
			this.panel4.Controls.Add(this.panel5);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// hodLB1
			// 
			this.hodLB1.AddItemCols = 0;
			this.hodLB1.AddItemSeparator = ';';
			this.hodLB1.AllowSort = true;
			this.hodLB1.AlternatingRows = false;
			this.hodLB1.Caption = "";
			this.hodLB1.CaptionHeight = 0;
			this.hodLB1.CaptionStyle = style1;
			this.hodLB1.ColumnCaptionHeight = 17;
			this.hodLB1.ColumnFooterHeight = 17;
			this.hodLB1.DataMode = C1.Win.C1List.DataModeEnum.Normal;
			this.hodLB1.DeadAreaBackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.hodLB1, "hodLB1");
			this.hodLB1.EvenRowStyle = style2;
			this.hodLB1.FooterStyle = style3;
			this.hodLB1.HeadingStyle = style4;
			this.hodLB1.HighLightRowStyle = style5;
			this.hodLB1.Images.Add(((System.Drawing.Image)(resources.GetObject("hodLB1.Images"))));
			this.hodLB1.ItemHeight = 15;
			this.hodLB1.MatchCol = C1.Win.C1List.MatchColEnum.DisplayMember;
			this.hodLB1.MatchCompare = C1.Win.C1List.MatchCompareEnum.PartiallyEqual;
			this.hodLB1.MatchEntry = C1.Win.C1List.MatchEntryEnum.None;
			this.hodLB1.MatchEntryTimeout = ((long)(2000));
			this.hodLB1.Name = "hodLB1";
			this.hodLB1.OddRowStyle = style6;
			this.hodLB1.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.hodLB1.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.hodLB1.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.hodLB1.ScrollTips = false;
			this.hodLB1.SelectedStyle = style7;
			this.hodLB1.SelectionMode = C1.Win.C1List.SelectionModeEnum.MultiExtended;
			this.hodLB1.Style = style8;
			this.hodLB1.DoubleClick += new System.EventHandler(this.hodLB1_DoubleClick);
			this.hodLB1.PropBag = resources.GetString("hodLB1.PropBag");
			// 
			// splitter2
			// 
			resources.ApplyResources(this.splitter2, "splitter2");
			this.splitter2.Name = "splitter2";
			this.splitter2.TabStop = false;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.hodLB2);
			this.panel5.Controls.Add(this.panel6);
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.Name = "panel5";
			// 
			// hodLB2
			// 
			this.hodLB2.AddItemCols = 0;
			this.hodLB2.AddItemSeparator = ';';
			this.hodLB2.AllowSort = true;
			this.hodLB2.AlternatingRows = false;
			this.hodLB2.Caption = "";
			this.hodLB2.CaptionHeight = 0;
			this.hodLB2.CaptionStyle = style9;
			this.hodLB2.ColumnCaptionHeight = 17;
			this.hodLB2.ColumnFooterHeight = 17;
			this.hodLB2.DataMode = C1.Win.C1List.DataModeEnum.Normal;
			this.hodLB2.DeadAreaBackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.hodLB2, "hodLB2");
			this.hodLB2.EvenRowStyle = style10;
			this.hodLB2.FooterStyle = style11;
			this.hodLB2.HeadingStyle = style12;
			this.hodLB2.HighLightRowStyle = style13;
			this.hodLB2.Images.Add(((System.Drawing.Image)(resources.GetObject("hodLB2.Images"))));
			this.hodLB2.ItemHeight = 15;
			this.hodLB2.MatchCol = C1.Win.C1List.MatchColEnum.DisplayMember;
			this.hodLB2.MatchCompare = C1.Win.C1List.MatchCompareEnum.PartiallyEqual;
			this.hodLB2.MatchEntry = C1.Win.C1List.MatchEntryEnum.None;
			this.hodLB2.MatchEntryTimeout = ((long)(2000));
			this.hodLB2.Name = "hodLB2";
			this.hodLB2.OddRowStyle = style14;
			this.hodLB2.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.hodLB2.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.hodLB2.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.hodLB2.ScrollTips = false;
			this.hodLB2.SelectedStyle = style15;
			this.hodLB2.SelectionMode = C1.Win.C1List.SelectionModeEnum.MultiExtended;
			this.hodLB2.Style = style16;
			this.hodLB2.DoubleClick += new System.EventHandler(this.hodLB2_DoubleClick);
			this.hodLB2.PropBag = resources.GetString("hodLB2.PropBag");
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.hodBut4);
			this.panel6.Controls.Add(this.hodBut1);
			this.panel6.Controls.Add(this.hodBut3);
			this.panel6.Controls.Add(this.hodBut2);
			resources.ApplyResources(this.panel6, "panel6");
			this.panel6.Name = "panel6";
			// 
			// hodBut4
			// 
			resources.ApplyResources(this.hodBut4, "hodBut4");
			this.hodBut4.Name = "hodBut4";
			this.hodBut4.Click += new System.EventHandler(this.hodBut4_Click);
			// 
			// hodBut1
			// 
			resources.ApplyResources(this.hodBut1, "hodBut1");
			this.hodBut1.Name = "hodBut1";
			this.hodBut1.Click += new System.EventHandler(this.hodBut1_Click);
			// 
			// hodBut3
			// 
			resources.ApplyResources(this.hodBut3, "hodBut3");
			this.hodBut3.Name = "hodBut3";
			this.hodBut3.Click += new System.EventHandler(this.hodBut3_Click);
			// 
			// hodBut2
			// 
			resources.ApplyResources(this.hodBut2, "hodBut2");
			this.hodBut2.Name = "hodBut2";
			this.hodBut2.Click += new System.EventHandler(this.hodBut2_Click);
			// 
			// wizardKriteria
			// 
			resources.ApplyResources(this.wizardKriteria, "wizardKriteria");
			this.wizardKriteria.Controls.Add(this.panel1);
			this.wizardKriteria.FullPage = false;
			this.wizardKriteria.Name = "wizardKriteria";
			this.wizardKriteria.Selected = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.kritLB1);
			this.panel1.Controls.Add(this.changeCriteria);
			this.panel1.Controls.Add(this.splitter1);
			this.panel1.Controls.Add(this.panel2);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// kritLB1
			// 
			this.kritLB1.AddItemCols = 0;
			this.kritLB1.AddItemSeparator = ';';
			this.kritLB1.AllowSort = true;
			this.kritLB1.AlternatingRows = false;
			this.kritLB1.Caption = "";
			this.kritLB1.CaptionHeight = 0;
			this.kritLB1.CaptionStyle = style17;
			this.kritLB1.ColumnCaptionHeight = 17;
			this.kritLB1.ColumnFooterHeight = 17;
			this.kritLB1.DataMode = C1.Win.C1List.DataModeEnum.Normal;
			this.kritLB1.DeadAreaBackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.kritLB1, "kritLB1");
			this.kritLB1.EvenRowStyle = style18;
			this.kritLB1.FooterStyle = style19;
			this.kritLB1.HeadingStyle = style20;
			this.kritLB1.HighLightRowStyle = style21;
			this.kritLB1.Images.Add(((System.Drawing.Image)(resources.GetObject("kritLB1.Images"))));
			this.kritLB1.ItemHeight = 15;
			this.kritLB1.MatchCol = C1.Win.C1List.MatchColEnum.DisplayMember;
			this.kritLB1.MatchCompare = C1.Win.C1List.MatchCompareEnum.PartiallyEqual;
			this.kritLB1.MatchEntry = C1.Win.C1List.MatchEntryEnum.None;
			this.kritLB1.MatchEntryTimeout = ((long)(2000));
			this.kritLB1.Name = "kritLB1";
			this.kritLB1.OddRowStyle = style22;
			this.kritLB1.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.kritLB1.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.kritLB1.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.kritLB1.ScrollTips = false;
			this.kritLB1.SelectedStyle = style23;
			this.kritLB1.SelectionMode = C1.Win.C1List.SelectionModeEnum.MultiExtended;
			this.kritLB1.Style = style24;
			this.kritLB1.DoubleClick += new System.EventHandler(this.kritLB1_DoubleClick);
			this.kritLB1.PropBag = resources.GetString("kritLB1.PropBag");
			// 
			// changeCriteria
			// 
			resources.ApplyResources(this.changeCriteria, "changeCriteria");
			this.changeCriteria.Name = "changeCriteria";
			this.changeCriteria.TabStop = true;
			this.changeCriteria.Click += new System.EventHandler(this.changeCriteria_Click);
			// 
			// splitter1
			// 
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.splitter1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.kritLB2);
			this.panel2.Controls.Add(this.panel3);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// kritLB2
			// 
			this.kritLB2.AddItemCols = 0;
			this.kritLB2.AddItemSeparator = ';';
			this.kritLB2.AllowSort = true;
			this.kritLB2.AlternatingRows = false;
			this.kritLB2.Caption = "";
			this.kritLB2.CaptionHeight = 0;
			this.kritLB2.CaptionStyle = style25;
			this.kritLB2.ColumnCaptionHeight = 17;
			this.kritLB2.ColumnFooterHeight = 17;
			this.kritLB2.ColumnHeaders = false;
			this.kritLB2.ColumnWidth = 100;
			this.kritLB2.DataMode = C1.Win.C1List.DataModeEnum.Normal;
			this.kritLB2.DeadAreaBackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.kritLB2, "kritLB2");
			this.kritLB2.EvenRowStyle = style26;
			this.kritLB2.FooterStyle = style27;
			this.kritLB2.HeadingStyle = style28;
			this.kritLB2.HighLightRowStyle = style29;
			this.kritLB2.Images.Add(((System.Drawing.Image)(resources.GetObject("kritLB2.Images"))));
			this.kritLB2.ItemHeight = 15;
			this.kritLB2.MatchCol = C1.Win.C1List.MatchColEnum.DisplayMember;
			this.kritLB2.MatchCompare = C1.Win.C1List.MatchCompareEnum.PartiallyEqual;
			this.kritLB2.MatchEntry = C1.Win.C1List.MatchEntryEnum.None;
			this.kritLB2.MatchEntryTimeout = ((long)(2000));
			this.kritLB2.Name = "kritLB2";
			this.kritLB2.OddRowStyle = style30;
			this.kritLB2.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.kritLB2.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.kritLB2.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.kritLB2.ScrollTips = false;
			this.kritLB2.SelectedStyle = style31;
			this.kritLB2.SelectionMode = C1.Win.C1List.SelectionModeEnum.MultiExtended;
			this.kritLB2.Style = style32;
			this.kritLB2.DoubleClick += new System.EventHandler(this.kritLB2_DoubleClick);
			this.kritLB2.PropBag = resources.GetString("kritLB2.PropBag");
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.kritBut1);
			this.panel3.Controls.Add(this.kritBut2);
			this.panel3.Controls.Add(this.kritBut3);
			this.panel3.Controls.Add(this.kritBut4);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// kritBut1
			// 
			resources.ApplyResources(this.kritBut1, "kritBut1");
			this.kritBut1.Name = "kritBut1";
			this.kritBut1.Click += new System.EventHandler(this.kritBut1_Click);
			// 
			// kritBut2
			// 
			resources.ApplyResources(this.kritBut2, "kritBut2");
			this.kritBut2.Name = "kritBut2";
			this.kritBut2.Click += new System.EventHandler(this.kritBut2_Click);
			// 
			// kritBut3
			// 
			resources.ApplyResources(this.kritBut3, "kritBut3");
			this.kritBut3.Name = "kritBut3";
			this.kritBut3.Click += new System.EventHandler(this.kritBut3_Click);
			// 
			// kritBut4
			// 
			resources.ApplyResources(this.kritBut4, "kritBut4");
			this.kritBut4.Name = "kritBut4";
			this.kritBut4.Click += new System.EventHandler(this.kritBut4_Click);
			// 
			// SampleWizard
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "SampleWizard";
			this.ShowInTaskbar = false;
			this.wizardVarianty.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgSoutez)).EndInit();
			this.wizardFirst.ResumeLayout(false);
			this.wizardMaxHodnota.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgKriteria)).EndInit();
			this.wizardHodnotitele.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.hodLB1)).EndInit();
			this.panel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.hodLB2)).EndInit();
			this.panel6.ResumeLayout(false);
			this.wizardKriteria.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kritLB1)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kritLB2)).EndInit();
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Overwrites button captions, labels and page subtitles with the strings stored in the
		/// form's resources; it has to run after InitializeComponent, which creates these controls.
		/// </summary>
		private void InitializeComponentLocale()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SampleWizard));
			this.wizardControl.ButtonBackText = resources.GetString("wizardControl.ButtonBackText");
			this.wizardControl.ButtonCancelText = resources.GetString("wizardControl.ButtonCancelText");
			this.wizardControl.ButtonCloseText = resources.GetString("wizardControl.ButtonCloseText");
			this.wizardControl.ButtonFinishText = resources.GetString("wizardControl.ButtonFinishText");
			this.wizardControl.ButtonNextText = resources.GetString("wizardControl.ButtonNextText");
			this.label4.Text = resources.GetString("label4.Text");
			this.label3.Text = resources.GetString("label3.Text");
			this.label2.Text = resources.GetString("label2.Text");
			this.label1.Text = resources.GetString("label1.Text");
			this.wizardMaxHodnota.SubTitle = resources.GetString("wizardMaxHodnota.SubTitle");
			this.wizardHodnotitele.SubTitle = resources.GetString("wizardHodnotitele.SubTitle");
			this.hodBut1.Text = resources.GetString("hodBut1.Text");
			this.hodBut2.Text = resources.GetString("hodBut2.Text");
			this.hodBut3.Text = resources.GetString("hodBut3.Text");
			this.hodBut4.Text = resources.GetString("hodBut4.Text");
			this.wizardKriteria.SubTitle = resources.GetString("wizardKriteria.SubTitle");
			// Placed relative to the form size, 60 px from the right edge and 110 px from the
			// bottom, after the resources have already set it.
			this.changeCriteria.Location = new System.Drawing.Point(this.Size.Width - 60, this.Size.Height - 110);
			this.changeCriteria.Text = resources.GetString("changeCriteria.Text");
			this.kritBut1.Text = resources.GetString("kritBut1.Text");
			this.kritBut2.Text = resources.GetString("kritBut2.Text");
			this.kritBut3.Text = resources.GetString("kritBut3.Text");
			this.kritBut4.Text = resources.GetString("kritBut4.Text");
		}

		#region Overrides

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			System.Windows.Forms.Application.Run(new SampleWizard());
		}
		/// <summary>
		/// Runs before the new setup is written. Snapshot copies of the three s_ tables are sent to
		/// SmazData so the saved rows can be removed; the live tables are then emptied.
		/// </summary>
		protected void SmazData()
		{
			// The copies are taken before any deletion, so they still hold the rows that are about
			// to be removed from data.
			DataSet Smazani_DSet = new DataSet();
			DataTable t1 = data.Tables["s_kriteria_body"].Copy();
			DataTable t2 = data.Tables["s_kriteria"].Copy();
			DataTable t3 = data.Tables["s_hodnotitele"].Copy();
			Smazani_DSet.Tables.Add(t1);
			Smazani_DSet.Tables.Add(t2);
			Smazani_DSet.Tables.Add(t3);
			// Child point rows go first, through the skrit_skritbod relation, so no
			// s_kriteria_body row is left pointing at a deleted criterion.
			foreach (DataRow Row in data.Tables["s_kriteria"].Rows)
			{
				// Needs the skrit_skritbod relation between s_kriteria and s_kriteria_body to
				// exist in data, otherwise GetChildRows throws.
				DataRow[] smazani = Row.GetChildRows("skrit_skritbod");
				if (smazani.Length>0)
				{
					foreach (DataRow Row1 in smazani)
					{
						Row1.Delete();
					}
				}	
			}
			foreach (DataRow Row1 in data.Tables["s_kriteria"].Rows)
			{
				Row1.Delete();
			}
			foreach (DataRow Row in data.Tables["s_hodnotitele"].Rows)
			{
				Row.Delete();
			}
			// AcceptChanges drops the Deleted rows, which leaves the tables empty before
			// ZapisDoDS_* refill them.
			data.AcceptChanges();
			// This is always true, since three tables were just added.
			if (Smazani_DSet.Tables.Count>0) 
			{
				// The module receives the snapshot copies, not the live tables that were just
				// emptied.
				modulNabidkyControl.AktualniModulNabidky.SmazData(Smazani_DSet);
			}
		}
		#endregion
		
		protected override void OnWizardPageEnter(Crownwood.Magic.Controls.WizardPage wp, Crownwood.Magic.Controls.WizardControl wc)
		{
		
			// Dispatch is by the page Name values set in InitializeComponent; a renamed page would
			// silently fall through.
			switch (wp.Name)
			{
				case "wizardVarianty":
					// zpet is set only when Back is pressed on the last page. The page we return
					// to keeps its state, and the flag is cleared.
					if (!zpet)
					{
						//Stav
						dgSoutez.DataSource=data.Tables["n_zakazky_var"];
						// Column 0 and the kod, znacka_var and razitko columns are hidden;
						// indexing a column name the table lacks gives no column and the property
						// access throws.
						dgSoutez.Cols[0].Visible = false;
						dgSoutez.Cols["kod"].Visible = false;
						dgSoutez.Cols["znacka_var"].Visible = false;
						dgSoutez.Cols["razitko"].Visible = false;
						//naformátuj grid
						dgSoutez.Cols["varianta"].Caption = StringResource.GetXgridString("varianta");
						dgSoutez.Cols["soutez"].Caption = StringResource.GetXgridString("soutez");
						dgSoutez.Cols["znacka_dod"].Caption = StringResource.GetXgridString("znacka_dod");
						dgSoutez.Cols["dodavatel"].Caption =  StringResource.GetXgridString("Dodavatel");
					}
					else 
					{
						//Nastav
						zpet = false;
					}
					break;
				case "wizardMaxHodnota":
					// The criteria table is rebuilt on every forward entry, so weights and
					// maximums typed in earlier are lost; only a return from the last page keeps
					// them.
					if (!zpet)
					{
						//Založ DataTable
						table = new DataTable("kriteria");
						// Only the criterion name is filled in; vaha and max_hodnota start at
						// their DefaultValue of 0, so untouched rows are refused later by
						// OnNextClick.
						table.Columns.Add("kriteria",typeof(string));
						DataColumn d1 = new DataColumn("vaha", typeof(int));												
						// Always true here, because the outer block already requires !zpet.
						if (!zpet)
						{
							d1.DefaultValue = 0;
						}
						table.Columns.Add(d1);
						DataColumn d2 = new DataColumn("max_hodnota", typeof(int));
						if (!zpet)
						{
							d2.DefaultValue = 0;
						}
						table.Columns.Add(d2);
						
						// One row per key of hTableKriteria; Hashtable order is not defined, so
						// row order may change from one pass to the next.
						IDictionaryEnumerator enumerator = hTableKriteria.GetEnumerator();
						while(enumerator.MoveNext())
						{
							DataRow dr = table.NewRow();
							// The key is the znacka string stored when the criteria page was left.
							dr["kriteria"] = enumerator.Key;
							table.Rows.Add(dr);
						}
					}
					else 
					{
						zpet = false;
					}
					if (table != null)
					{
						dgKriteria.DataSource = table;
						dgKriteria.Cols["kriteria"].Caption = StringResource.GetXgridString("kriteria");
						dgKriteria.Cols["vaha"].Caption = StringResource.GetXgridString("vaha");
						dgKriteria.Cols["max_hodnota"].Caption= StringResource.GetXgridString("max_hodnota");
					}
					break;
				case "wizardKriteria":
					try
					{
						// clearSeznam true rebuilds both lists from a fresh c_kriteria copy, so
						// the right-hand choices are reset on every entry to this page.
						AktualizujKriteria(false, true);
					}
					catch (Exception eDatGetKritEx)
					{
						this.exc = eDatGetKritEx.Message;
					}
					break;
				case "wizardHodnotitele":
					// Finish is enabled only while this page is shown; OnWizardPageLeave switches
					// it back to No.
					wizardControl.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					try
					{
						// Rebuilds both evaluator lists from c_pracovnici, so earlier choices are
						// reset on each entry.
						AktualizujHodnotitele();
					}
					catch (Exception eDatGetHodnEx)
					{
						this.exc = eDatGetHodnEx.Message;
					}				
					break;
			}		
			// Runs for every page, including ones with no case above, so the button states always
			// match the page now shown.
			EnabledBT();
		}
		
		protected override void OnWizardPageLeave(Crownwood.Magic.Controls.WizardPage wp, Crownwood.Magic.Controls.WizardControl wc)
		{
			switch (wp.Name)
			{
				case "wizardVarianty":
					// Only modified rows are kept. Rows with errors are discarded, and the table
					// is then accepted, so coming back to this page shows the edits as already
					// committed.
					if (data.HasChanges(DataRowState.Modified))
					{
						// GetChanges(Modified) returns a new table holding only the edited rows;
						// HasErrors is true if any of them carries a row or column error.
						this.dtVariantyZmeny = data.Tables["n_zakazky_var"].GetChanges(DataRowState.Modified);
						if(this.dtVariantyZmeny.HasErrors)
						{
							this.dtVariantyZmeny = null;
						}
						this.data.Tables["n_zakazky_var"].AcceptChanges();
					}
					break; 
				case "wizardKriteria":
					// The chosen criteria are read here, before the lists are unbound. A duplicate
					// znacka would make Hashtable.Add throw.
					this.hTableKriteria = new Hashtable();
					// The right list is bound to the kritDT2 view by AktualizujKriteria, so the
					// cast holds while the page is bound.
					this.kritDT2 = (DataView)this.kritLB2.DataSource;
					foreach (DataRow Row in this.kritDT2.Table.Rows)
					{
						// The cast needs kod to be a non-null int column.
						int kod = (int)Row["kod"];
						string znacka = (string)Row["znacka"].ToString();
						this.hTableKriteria.Add(znacka, kod);
					}
					// Both lists are unbound here and bound again by AktualizujKriteria on the
					// next entry.
					this.kritLB1.DataSource = null;
					this.kritLB2.DataSource = null;
					break;
				case "wizardHodnotitele":
					// Finish is allowed only while the evaluator page is shown.
					wizardControl.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					this.hodLB1.DataSource = null;
					this.hodLB2.DataSource = null;
					break;
			}
		}
		protected override void OnFinishClick(object sender, System.EventArgs e)
		{
			if (sender is Crownwood.Magic.Controls.WizardControl)
			{
				// Index 4 is the last page, wizardHodnotitele; that is where the old setup gets
				// deleted and the new one saved. From any other page Finish only closes the wizard
				// once the user confirms.
				if (((Crownwood.Magic.Controls.WizardControl)sender).SelectedIndex==4)
				{
					this.SmazData();
					// The order is fixed: delete first, then write criteria and evaluators into
					// the same cleared tables.
					ZapisDoDS_kriteria();
					ZapisDoDS_hodnotitele();
					// dtVariantyZmeny is set only when the variant grid had edits without errors
					// when the user left that page.
					if (dtVariantyZmeny != null)
					{
						// This overload also receives the edited variant rows.
						modulNabidkyControl.AktualniModulNabidky.NahrajData(this.data, this.dtVariantyZmeny);
					}
					else
					{
						modulNabidkyControl.AktualniModulNabidky.NahrajData(this.data);
					}
					// The base handler runs only after the data has been handed over, so the
					// wizard closes with everything passed on.
					base.OnFinishClick (sender, e);
				}
				else
				{
					// Answering No keeps the wizard open on the current page.
					if (System.Windows.Forms.MessageBox.Show(this,StringResource.GetString("strSureExit"), "Aspe", System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Exclamation)== System.Windows.Forms.DialogResult.Yes)
					{
						base.OnFinishClick (sender, e);
					}
				}
			}
		}

		protected override void OnNextClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (sender is Crownwood.Magic.Controls.WizardControl)
			{
				// Index 3 is wizardMaxHodnota, the fourth page added in InitializeComponent.
				if (((Crownwood.Magic.Controls.WizardControl)sender).SelectedIndex==3)
				{
					// Commits the grid edits so the loop below reads the current values.
					this.table.AcceptChanges();
					int sumaHod=0;
					int cnt=0;
					foreach (DataRow Row in this.table.Rows)
					{
						// cnt is 1-based, so for the first data row it is 1, which the Select
						// calls below use as the grid row.
						cnt++;
						try
						{
							// The value is parsed only to test it; anything that is not a whole
							// number from 0 to 255 ends up in the catch. The result is thrown
							// away, and the column itself stays int.
							System.Convert.ToByte(Row["max_hodnota"].ToString());
						}
						catch
						{
							// An OK-only box returns OK, so this branch always runs; column 3 of
							// the grid is max_hodnota, after fixed column 0, kriteria and vaha.
							if(MessageBox.Show(this, StringResource.GetString("strVBuncePouzeKladnaCisla") , "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error)==DialogResult.OK)
							{
								e.Cancel = true;
								try
								{
									// Grid row cnt matches data row cnt - 1 because row 0 of the
									// grid is the header row.
									this.dgKriteria.Select(cnt, 3);
								}
								catch 
								{
								
								}
								return;
							}
						}
						// Reached only when the byte test passed, so the cell holds an int and the
						// cast is valid.
						if ((int)Row["max_hodnota"]==0 && MessageBox.Show(this, StringResource.GetString("strMaxHodnotaMusiBytVetsiNezNula") , "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error)==DialogResult.OK)
						{
							e.Cancel = true;
							try
							{
								// Same cell as above: grid row cnt, column 3 (max_hodnota).
								this.dgKriteria.Select(cnt, 3);
								return;
							}
							catch
							{
								return;
							}
						}
						// The column was created as "vaha"; DataRow column lookup ignores case, so
						// "Vaha" finds it. DefaultValue 0 means an untouched weight adds nothing
						// to the sum.
						if (Row["Vaha"] == DBNull.Value)
						{
							MessageBox.Show(this, StringResource.GetString("strVBuncePouzeKladnaCisla") , "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.Cancel = true;
							try
							{
								// Column 2 is the vaha cell of the offending row.
								this.dgKriteria.Select(cnt, 2);
							}
							catch
							{}
							return;
						}
						// The unbox needs an int; DBNull was ruled out just above.
						sumaHod+=(int)Row["Vaha"];
					}
					// Weights must add to exactly 100, e.g. 40 + 35 + 25. With 50 + 30 the total
					// is 80 and the page stays put.
					if (sumaHod!=100)
					{
						if(MessageBox.Show(this, StringResource.GetString("strSoucetVsechVah100") , "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error)==DialogResult.OK)
						{
							e.Cancel = true;
							try
							{
								// Grid row 1, column 2 is the weight of the first criterion, where
								// the user can start correcting the sum.
								this.dgKriteria.Select(1, 2);
							}
							catch
							{}
							return;
						}
					}
					else
					{
						// On page index 3 the base handler runs only when every check passed; on
						// other pages it never runs from here.
						base.OnNextClick (sender, e);
					}
				}
			}
		}
		
		protected override void OnBackClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (sender is Crownwood.Magic.Controls.WizardControl)
			{
				// Index 4 is the last page; leaving it backwards lands on wizardMaxHodnota, which
				// then keeps table as it is.
				if (((Crownwood.Magic.Controls.WizardControl)sender).SelectedIndex==4)
				{
					zpet = true;	
				}	
			}
			// The base back handler runs on every page, not only the last one.
			base.OnBackClick (sender, e);
		}
		protected override void OnCancelClick(object sender, System.EventArgs e)
		{
			// Answering No leaves the wizard open with its state unchanged.
			if (System.Windows.Forms.MessageBox.Show(this,StringResource.GetString("strOpravduFormulareUzavrit"), StringResource.GetString("strUkonceni"), System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Exclamation)== System.Windows.Forms.DialogResult.Yes)
			{
				base.OnCancelClick (sender, e);
			}
		}
		private void changeCriteria_Click(object sender, System.EventArgs e)
		{
			// Shown modally with this wizard passed to Init; the click handler waits until the
			// dialog closes.
			kriteria krit = new kriteria();
			krit.Init(this);
			krit.ShowDialog();
		}

// PRESUN MEZI SEZNAMCI

		private void kritBut1_Click(object sender, System.EventArgs e)
		{
			bool found = false;
			DataRow dr;
			// Slot i pairs with SelectedIndices[i]; it stays null when that item is skipped as a
			// duplicate.
			DataRow[] dr_all = new DataRow[kritLB1.SelectedIndices.Count];
			this.kritDT1 = (DataView)kritLB1.DataSource;
			this.kritDT2 = (DataView)kritLB2.DataSource;
			for (int i=0;i<kritLB1.SelectedIndices.Count;i++)
			{
				int radek = kritLB1.SelectedIndices[i];
				// SelectedIndices are positions in the view, so the row is taken through kritDT1
				// and not from the table directly.
				dr = this.kritDT1[radek].Row;
				DataRow dr1 = this.kritDT2.Table.NewRow();
				dr1["kod"] = dr["kod"];
				dr1["nazev"] = dr["nazev"];
				dr1["znacka"] = dr["znacka"];
				// A criterion whose znacka is already on the right stays on the left, and the user
				// gets a warning afterwards.
				if (this.kritDT2.Table.Select("znacka = '" + dr["znacka"].ToString().Replace("'", "''") + "'").Length<1)
				{
					this.kritDT2.Table.Rows.Add(dr1);
					dr_all[i] = dr;
				}
				else
				{
					found = true;
				}
			}
			// dr_all has null slots for duplicates that were skipped, hence the null check.
			foreach (DataRow draz in dr_all)
			{
				if (draz != null)
				{
					// Rows are removed only after the loop. Removing them inside it would shift
					// the view, and SelectedIndices would point at the wrong rows.
					this.kritDT1.Table.Rows.Remove(draz);
				}
			}
			// Commits both tables so every remaining row is Unchanged before the next move or
			// merge.
			this.kritDT1.Table.AcceptChanges();
			this.kritDT2.Table.AcceptChanges();
			this.kritLB1.ClearSelected();
			this.kritLB2.ClearSelected();
			kritLB1.Refresh();
			kritLB2.Refresh();
			EnabledBT();
			if (found)
			{
				System.Windows.Forms.MessageBox.Show(this,StringResource.GetString("strStejnaZnackaKriteria"),"Aspe",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
			}
			// Merges back any catalogue criterion missing from both lists and drops rows no longer
			// in c_kriteria.
			AktualizujKriteria(false, false);
		}
		
		private void kritBut2_Click(object sender, System.EventArgs e)
		{
			// Moving right to left has no duplicate check; a removed criterion always goes back to
			// the available list.
			DataRow[] dr_all = new DataRow[kritLB2.SelectedIndices.Count];
			this.kritDT1 = (DataView)kritLB1.DataSource;
			this.kritDT2 = (DataView)kritLB2.DataSource;
			for (int i=0;i<kritLB2.SelectedIndices.Count;i++)
			{
				int radek = kritLB2.SelectedIndices[i];
				DataRow dr = this.kritDT2[radek].Row;
				DataRow dr1 = kritDT1.Table.NewRow();
				dr1["kod"] = dr["kod"];
				dr1["nazev"] = dr["nazev"];
				dr1["znacka"] = dr["znacka"];
				// Each row is copied into the left table first; the originals are removed after
				// the loop, for the same index reason as in kritBut1_Click.
				this.kritDT1.Table.Rows.Add(dr1);
				dr_all[i] = dr;
			}
			foreach (DataRow drkritLB2 in dr_all)
			{
				this.kritDT2.Table.Rows.Remove(drkritLB2);
			}
			this.kritDT2.Table.AcceptChanges();
			this.kritDT1.Table.AcceptChanges();
			this.kritLB1.ClearSelected();
			this.kritLB2.ClearSelected();
			kritLB1.Refresh();
			kritLB2.Refresh();
			EnabledBT();
			AktualizujKriteria(false, false);
		}

		private void kritBut4_Click(object sender, System.EventArgs e)
		{
			// The left list is unbound while rows are added and bound again below, and
			// ZobrazeniGriduKriterii restyles the columns created by that rebinding.
			this.kritLB1.DataSource = null;
			this.kritLB1.ClearSelected();
			this.kritLB2.ClearSelected();
			// Relies on kritDT1 and kritDT2 having been set by AktualizujKriteria when the page
			// was entered.
			foreach (DataRow dr in this.kritDT2.Table.Rows)
			{
				DataRow dr1 = kritDT1.Table.NewRow();
				dr1["kod"] = dr["kod"];
				dr1["nazev"] = dr["nazev"];
				dr1["znacka"] = dr["znacka"];
				this.kritDT1.Table.Rows.Add(dr1);
			}
			// The chosen list is emptied in one step once all its rows have been copied to the
			// left.
			this.kritDT2.Table.Rows.Clear();
			this.kritDT2.Table.AcceptChanges();
			this.kritLB1.DataSource = this.kritDT1;						
			ZobrazeniGriduKriterii();
			EnabledBT();
			AktualizujKriteria(false, false);
		}

		private void kritBut3_Click(object sender, System.EventArgs e)
		{
			bool found = false;
			this.kritLB2.DataSource = null;
			this.kritLB1.ClearSelected();
			this.kritLB2.ClearSelected();
			foreach (DataRow dr in this.kritDT1.Table.Rows)
			{
				DataRow dr1 = this.kritDT2.Table.NewRow();
				dr1["kod"] = dr["kod"];
				dr1["nazev"] = dr["nazev"];
				dr1["znacka"] = dr["znacka"];
				// If any znacka clashes, the whole transfer is undone by the branch below: the
				// right-hand list is cleared and kritBut4 moves everything back to the left.
				if (this.kritDT2.Table.Select("znacka = '"+dr["znacka"].ToString().Replace("'", "''")+"'").Length<1)
				{
					this.kritDT2.Table.Rows.Add(dr1);
				}
				else
				{
					found = true;
				}
			}
			if (!found)
			{
				// The left table is emptied only when every criterion moved across without a
				// clash.
				this.kritDT1.Table.Rows.Clear();
				this.kritDT1.Table.AcceptChanges();
				this.kritLB2.DataSource = this.kritDT2;
				this.kritLB1.DataSource = this.kritDT1;
				EnabledBT();
				ZobrazeniGriduKriterii();
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(this,StringResource.GetString("strStejnaZnackaKriteria"),"Aspe",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
				this.kritLB2.DataSource = this.kritDT2;
				this.kritLB1.DataSource = this.kritDT1;
				this.kritDT2.Table.Rows.Clear();
				this.kritDT2.Table.AcceptChanges();
				EnabledBT();
				ZobrazeniGriduKriterii();
				// Invoke on the UI thread runs kritBut4_Click at once, in the same call.
				this.Invoke(new EventHandler(this.kritBut4_Click));
			}
			AktualizujKriteria(false, false);
		}
		/// <summary>
		/// Copies the five evaluator columns from dr_z into dr_do; both tables are copies of
		/// c_pracovnici, so the column names match.
		/// </summary>
		private void PresunHodnotitele(DataRow dr_do, DataRow dr_z)
		{
			dr_do["kod"] = dr_z["kod"];
			dr_do["titul_pred"] = dr_z["titul_pred"];
			dr_do["jmeno"] = dr_z["jmeno"];
			dr_do["prijmeni"] = dr_z["prijmeni"];
			dr_do["titul_za"] = dr_z["titul_za"];
		}
		/// <summary>
		/// Moves the selected evaluators to the right in the same pattern as kritBut1_Click, but
		/// without a duplicate check.
		/// </summary>
		private void hodBut1_Click(object sender, System.EventArgs e)
		{
			DataRow dr;
			DataRow[] dr_all = new DataRow[hodLB1.SelectedIndices.Count];
			this.hodDT1 = (DataView)hodLB1.DataSource;
			this.hodDT2 = (DataView)hodLB2.DataSource;
			for (int i=0;i<hodLB1.SelectedIndices.Count;i++)
			{
				int radek = hodLB1.SelectedIndices[i];
				dr = this.hodDT1[radek].Row;
				DataRow dr1 = this.hodDT2.Table.NewRow();
				this.PresunHodnotitele(dr1, dr);
				dr_all[i] = dr;
				this.hodDT2.Table.Rows.Add(dr1);
			}
			foreach (DataRow draz in dr_all)
			{
				// Removal waits until after the loop so the view positions in SelectedIndices stay
				// valid while rows are read.
				this.hodDT1.Table.Rows.Remove(draz);
			}
			this.hodDT1.Table.AcceptChanges();
			this.hodDT2.Table.AcceptChanges();
			this.hodLB1.ClearSelected();
			this.hodLB2.ClearSelected();
			hodLB1.Refresh();
			hodLB2.Refresh();
			EnabledBT();
		}
		
		private void hodBut2_Click(object sender, System.EventArgs e)
		{
			DataRow[] dr_all = new DataRow[hodLB2.SelectedIndices.Count];
			this.hodDT1 = (DataView)hodLB1.DataSource;
			this.hodDT2 = (DataView)hodLB2.DataSource;
			for (int i=0;i<hodLB2.SelectedIndices.Count;i++)
			{
				int radek = hodLB2.SelectedIndices[i];
				DataRow dr = this.hodDT2[radek].Row;
				DataRow dr1 = this.hodDT1.Table.NewRow();
				this.PresunHodnotitele(dr1, dr);
				this.hodDT1.Table.Rows.Add(dr1);
				dr_all[i] = dr;
			}
			foreach (DataRow drhodLB2 in dr_all)
			{
				this.hodDT2.Table.Rows.Remove(drhodLB2);
			}
			this.hodDT2.Table.AcceptChanges();
			this.hodDT1.Table.AcceptChanges();
			this.hodLB1.ClearSelected();
			this.hodLB2.ClearSelected();
			hodLB1.Refresh();
			hodLB2.Refresh();
			EnabledBT();
		}
		
		/// <summary>
		/// Moves every available evaluator to the chosen list, whatever is selected.
		/// </summary>
		private void hodBut3_Click(object sender, System.EventArgs e)
		{
			this.hodLB2.DataSource = null;
			this.hodLB1.ClearSelected();
			this.hodLB2.ClearSelected();
			foreach (DataRow dr in this.hodDT1.Table.Rows)
			{
				DataRow dr1 = this.hodDT2.Table.NewRow();
				this.PresunHodnotitele(dr1, dr);
				this.hodDT2.Table.Rows.Add(dr1);
			}
			// The left table is emptied once all its rows have been copied.
			this.hodDT1.Table.Rows.Clear();
			this.hodDT1.Table.AcceptChanges();
			this.hodLB2.DataSource = this.hodDT2;
			ZobrazeniGriduHodnotitelu();
			EnabledBT();
		}

		/// <summary>
		/// Moves every chosen evaluator back to the available list.
		/// </summary>
		private void hodBut4_Click(object sender, System.EventArgs e)
		{
			this.hodLB1.DataSource = null;
			this.hodLB1.ClearSelected();
			this.hodLB2.ClearSelected();
			foreach (DataRow dr in this.hodDT2.Table.Rows)
			{
				DataRow dr1 = this.hodDT1.Table.NewRow();
				this.PresunHodnotitele(dr1, dr);
				this.hodDT1.Table.Rows.Add(dr1);
			}
			this.hodDT2.Table.Rows.Clear();
			this.hodDT2.Table.AcceptChanges();
			this.hodLB1.DataSource = this.hodDT1;
			ZobrazeniGriduHodnotitelu();
			EnabledBT();
		}


		private void Aktualizuj_n_zakazky_var()
		{
			DataSet n_zakazky_varZm = this.data.GetChanges(DataRowState.Modified);
			if (n_zakazky_varZm!= null)
			{
				if (n_zakazky_varZm.HasErrors)
				{

				}
			}
		}

		//AKTUALIZACE DAT KRITERIA

		public void AktualizujKriteria(bool flag, bool clearSeznam)
		{
			// flag true replaces the shared DataSet with a fresh load for k_varianta, so every
			// table read afterwards, including c_kriteria here, comes from it.
			if (flag == true)
			{
				data = modulNabidkyControl.AktualniModulNabidky.VratDataSoutez(k_varianta);
			}
			if (clearSeznam)
			{
				// Two independent copies with the same columns: the left keeps the whole catalogue
				// and the right is emptied just below.
				this.kritDT1 = this.data.Tables["c_kriteria"].Copy().DefaultView;
				this.kritDT2 = this.data.Tables["c_kriteria"].Copy().DefaultView;
				this.kritDT2.Table.Rows.Clear();
				this.kritLB2.DataSource = null;
				this.kritLB2.DataSource = kritDT2;
			}
			else
			{
				// tabSelect joins both lists; a catalogue kod found in neither is appended to the
				// left, e.g. catalogue 1,2,3 with left {1} and right {2} adds 3 on the left.
				DataTable tabSelect = kritDT1.Table.Copy();
				foreach (DataRow Row in this.kritDT2.Table.Rows)
				{
					tabSelect.Rows.Add(Row.ItemArray);
				}
				tabSelect.AcceptChanges();
				foreach(DataRow Row in data.Tables["c_kriteria"].Copy().Rows)
				{
					// Codes are compared as numbers; the filter expects kod to be numeric.
					if (tabSelect.Select("kod = "+ Row["kod"]).Length < 1)
					{
						this.kritDT1.Table.Rows.Add(Row.ItemArray);
					}
				}
			}
			this.kritLB1.DataSource = null;
			// Setting null first forces the list to rebind and rebuild its columns from the view.
			this.kritLB1.DataSource = this.kritDT1;
			bool icko = false;
			// Any row in either list whose kod is missing from the current c_kriteria is marked
			// Deleted, and icko records that at least one was.
			foreach (DataRow Row in this.kritDT1.Table.Rows)
			{
				if (data.Tables["c_kriteria"].Select("kod = "+ Row["kod"]).Length < 1)
				{
					Row.Delete();
					icko = true;
				}
			}
			foreach (DataRow Row in this.kritDT2.Table.Rows)
			{
				if (data.Tables["c_kriteria"].Select("kod = "+ Row["kod"]).Length < 1)
				{
					Row.Delete();
					icko = true;
				}
			}

			// When rows no longer present in c_kriteria were dropped, the catalogue is reloaded
			// once through flag=true. That recursive call deletes nothing more, so it does not
			// recurse again.
			if (icko)
			{
				this.kritDT2.Table.AcceptChanges();
				this.kritDT1.Table.AcceptChanges();
				AktualizujKriteria(true, false);
			}
			ZobrazeniGriduKriterii();
		}	
		
		// Úprava zobrazení Kriterií
		private void ZobrazeniGriduKriterii()
		{
			// Both lists are bound to copies of the same table, so they share the DataField names;
			// only znacka and nazev stay visible and get captions.
			foreach (C1.Win.C1List.C1DataColumn col in this.kritLB1.Columns)
			{
				this.kritLB1.Splits[0].DisplayColumns[col.DataField].Visible = 
					this.kritLB2.Splits[0].DisplayColumns[col.DataField].Visible = true;
				if (col.DataField == "znacka")
				{
					this.kritLB1.Columns[col.DataField].Caption = this.kritLB2.Columns[col.DataField].Caption = StringResource.GetString("strZnacka");
				}
				else if (col.DataField == "nazev")
				{
					this.kritLB1.Columns[col.DataField].Caption = this.kritLB2.Columns[col.DataField].Caption = StringResource.GetString("strNazev");
				}
				else
				{
					this.kritLB1.Splits[0].DisplayColumns[col.DataField].Visible = 
						this.kritLB2.Splits[0].DisplayColumns[col.DataField].Visible = false;
				}
			}
		}
		private void ZapisDoDS_kriteria()
		{
			// Writes one s_kriteria row per grid row into the table that SmazData just emptied.
			for (int i = 0; i < this.table.Rows.Count; i++)
			{
				DataRow dr = this.data.Tables["s_kriteria"].NewRow();
				// The local kod is the row position 0, 1, 2 …, and it follows the enumeration
				// order of hTableKriteria, not the order the user picked the criteria in.
				dr["kod"] = i;
				dr["k_varianta"] = this.k_varianta;
				// hTableKriteria is keyed by znacka, which kritBut1/kritBut3 keep unique in the
				// right-hand list, so each grid row maps to exactly one criterion code.
				dr["k_kriterium"] = (int)this.hTableKriteria[this.table.Rows[i]["kriteria"].ToString()];
				// The unbox needs an int; OnNextClick has already refused DBNull weights.
				dr["vaha"] = (int)this.table.Rows[i]["vaha"];
				// System.Convert.ToByte throws OverflowException above 255 and on negatives;
				// OnNextClick checks the same conversion on page index 3, so it only passes values
				// in 0..255, and zero is refused there too.
				dr["max_hodnota"] = System.Convert.ToByte(this.table.Rows[i]["max_hodnota"]);
				this.data.Tables["s_kriteria"].Rows.Add(dr);
			}

			this.ZobrazeniGriduHodnotitelu();
		}

		/// <summary>
		/// AKTUALIZCE HODNOTITELU
		/// </summary>
		private void AktualizujHodnotitele()
		{
			// Both evaluator lists come from fresh copies of c_pracovnici; the right one is
			// emptied, so no evaluator starts out chosen.
			this.hodDT1 = this.data.Tables["c_pracovnici"].Copy().DefaultView;
			this.hodDT2 = this.data.Tables["c_pracovnici"].Copy().DefaultView;
			this.hodDT2.Table.Rows.Clear();
			// Both lists are unbound before they are bound again so that their columns are rebuilt
			// for the new views.
			this.hodLB1.DataSource = null;
			this.hodLB2.DataSource = null;
			this.hodLB1.DataSource = this.hodDT1;
			this.hodLB2.DataSource = this.hodDT2;
			this.ZobrazeniGriduHodnotitelu();
		}
		
		// Úprava zobrazení Hodnotitelů
		private void ZobrazeniGriduHodnotitelu()
		{
			// Both evaluator lists share c_pracovnici's columns; titles are autosized, and only
			// titles, first name and surname are shown.
			foreach (C1.Win.C1List.C1DataColumn col in this.hodLB1.Columns)
			{
				if (col.DataField=="titul_pred" || col.DataField=="titul_za")
				{
					this.hodLB1.Splits[0].DisplayColumns[col.DataField].AutoSize();
					this.hodLB2.Splits[0].DisplayColumns[col.DataField].AutoSize();
					this.hodLB1.Columns[col.DataField].Caption = this.hodLB2.Columns[col.DataField].Caption = StringResource.GetString("strTitul");
					this.hodLB1.Splits[0].DisplayColumns[col.DataField].Visible = 
					this.hodLB2.Splits[0].DisplayColumns[col.DataField].Visible = true;
				}
				else if (col.DataField=="jmeno")
				{
					this.hodLB1.Columns[col.DataField].Caption = this.hodLB2.Columns[col.DataField].Caption =  StringResource.GetString("strJmeno");
					this.hodLB1.Splits[0].DisplayColumns[col.DataField].Visible = 
						this.hodLB2.Splits[0].DisplayColumns[col.DataField].Visible = true;
				}
				else if (col.DataField=="prijmeni")
				{
					this.hodLB1.Columns[col.DataField].Caption = this.hodLB2.Columns[col.DataField].Caption =  StringResource.GetString("strPrijmeni");
					this.hodLB1.Splits[0].DisplayColumns[col.DataField].Visible = 
						this.hodLB2.Splits[0].DisplayColumns[col.DataField].Visible = true;
				}
				else
				{
					this.hodLB1.Splits[0].DisplayColumns[col.DataField].Visible = 
						this.hodLB2.Splits[0].DisplayColumns[col.DataField].Visible = false;
				}
			}
		}

		private void ZapisDoDS_hodnotitele()
		{
			int cnt=0;
			// Evaluator codes are numbered 0.. in the order of the right-hand list.
			foreach (DataRow row in this.hodDT2.Table.Rows)
			{
				// The catalogue kod of the chosen evaluator, which must be a non-null int.
				int k_pracovnik = (int)row["kod"];
				DataRow dr = this.data.Tables["s_hodnotitele"].NewRow();
				dr["kod"] = cnt++;
				dr["k_varianta"] = this.k_varianta;
				// kod is the local position and k_pracovnik the catalogue code; two chosen
				// evaluators get kod 0 and 1.
				dr["k_pracovnik"] = k_pracovnik;
				this.data.Tables["s_hodnotitele"].Rows.Add(dr);
			}
		}

		private void EnabledBT()
		{
			// Defaults: Finish is off and Next is on unless a page rule below changes them.
			bool Enab_Finish = false;
			bool Enab_Next = true;

			// The last page is the one where Count equals SelectedIndex + 1; with five pages that
			// is index 4.
			if (this.wizardControl.WizardPages.Count==this.wizardControl.SelectedIndex+1)
			{
				Enab_Next = false;
				// Finish needs at least one chosen evaluator.
				if (this.hodDT2!=null && this.hodDT2.Count>0)
				{
					Enab_Finish = true;
				}				
			}
			// Next stays disabled on the variants page until at least one row has soutez ticked.
			if (this.wizardControl.SelectedIndex == 1 && dgSoutez.FindRow(true, 0 , this.dgSoutez.Cols["soutez"].Index, false) == -1)
			{
				Enab_Next = false;
			}
			// Next stays disabled on the criteria page until at least one criterion is chosen.
			if (this.wizardControl.SelectedIndex == 2 && this.kritDT2!=null && this.kritDT2.Count==0)
			{
				Enab_Next = false;
			}
			// These lines set the buttons directly, after whatever the page handlers set through
			// EnableFinishButton.
			this.wizardControl.FinishButton.Enabled = Enab_Finish;
			this.wizardControl.NextButton.Enabled = Enab_Next;
		}
		/// <summary>
		/// Would create one zero-score row for each evaluator × competing variant × criterion; for
		/// example 2 × 3 × 4 = 24 rows.
		/// </summary>
		private void ZapisData_s_kriteria_body()
		{
			// Rows are produced evaluator first, then each competing variant, then each criterion.
			for (int i=0; i < this.data.Tables["s_hodnotitele"].Rows.Count; i++)
			{
				for (int j=0; j < this.data.Tables["n_zakazky_var"].Rows.Count; j++)
				{
					// The cast needs soutez to be a non-null bool in every variant row.
					if ((bool)this.data.Tables["n_zakazky_var"].Rows[j]["soutez"])
					{
						for (int l=0; l < this.data.Tables["s_kriteria"].Rows.Count; l++)
						{
							DataRow dr = this.data.Tables["s_kriteria_body"].NewRow();
							dr["k_s_kriterium"] = this.data.Tables["s_kriteria"].Rows[l]["kod"];
							dr["k_n_varianta"] = this.data.Tables["n_zakazky_var"].Rows[j]["kod"];
							dr["k_hodnotitel"] = this.data.Tables["s_hodnotitele"].Rows[i]["kod"]; 
							dr["hodnoceni"] = 0;
							dr["body"] = 0;
							this.data.Tables["s_kriteria_body"].Rows.Add(dr);
						}
					}
				}		
			}
		}

		/// <summary>
		/// Double-click does the same move as the button; the null event args are never read by the
		/// handler.
		/// </summary>
		private void kritLB1_DoubleClick(object sender, System.EventArgs e)
		{
			this.kritBut1_Click(sender, null);
		}

		private void kritLB2_DoubleClick(object sender, System.EventArgs e)
		{
			this.kritBut2_Click(sender, null);
		}

		private void hodLB1_DoubleClick(object sender, System.EventArgs e)
		{
			this.hodBut1_Click(sender, null);
		}

		private void hodLB2_DoubleClick(object sender, System.EventArgs e)
		{
			this.hodBut2_Click(sender, null);
		}

		/// <summary>
		/// Each grid edit, such as ticking soutez, re-runs the Next check for the variants page.
		/// </summary>
		private void dgSoutez_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			EnabledBT();
		}
	}
}
