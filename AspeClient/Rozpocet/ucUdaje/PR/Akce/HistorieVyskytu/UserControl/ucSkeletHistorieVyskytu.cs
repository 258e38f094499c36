/*
 * Shows where a budget item occurs elsewhere: the top grid lists the occurrences loaded through
 * _data, and the bottom grid lists the calculation rows of whichever occurrence is current.
 * VytvorGridy must run first. It builds both tables and grids from XML column settings read under
 * the static keys config1 and config2, and SaveGrids later writes the widths and order back.
 * AktualizujFlex1 reshapes each loaded DataSet into ds_grid1, keeps an unfiltered copy in
 * ds_grid1F, then filters and colours the rows. Filter typing is debounced by a timer before
 * Filtruj rebuilds ds_grid1 from ds_grid1F, and each change of the current row reloads ds_grid2
 * through NastavDataFlexu2.
 */
#region Using

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Xml;

using C1.Win.C1Command;
using C1.Win.C1TrueDBGrid;

using AspeSdilene.Enums;
using AspeSdilene;
using AspeServer.Interface;
using AspeClient;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.Progress;
using AspeShared.Dodatky;
using AspeClient.SdileneCtrls.MR;
using Znacky = AspeShared.Dodatky.Znacky;
using System.Runtime.Remoting.Messaging;

#endregion

namespace AspeClient.Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu.UserControl
{
	public class ucSkeletHistorieVyskytu : AspeBaseControl
	{
		#region Variables

		private System.ComponentModel.Container components;

		#region Struct
		/// <summary>
		/// One mapping entry read from the mapovani part of a config: id holds the sloupec
		/// element's name attribute and pole holds its inner text.
		/// </summary>
		private struct MapovaniGridu
		{
			public string id;
            public string pole;
		}
		/// <summary>
		/// One column read from the grid part of a config. poradi is left at 0 unless the first
		/// column element carries a poradi attribute.
		/// </summary>
		private struct SloupecGridu
		{
			public string nazev_sloupce;
			public string id;
			public string DataType;
			public int iSirkaSloupce;
			public string csZarovnani;
			public int poradi;
        }
		#endregion

		#region Public

        #region VlastnosiC1Grid2
        private System.Windows.Forms.Panel panel1;
		public ucFiltrSettings ucFiltrSettings1;
		private System.Windows.Forms.Panel panelFlex;
		public QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport c1FlexGrid2;
        #endregion
        #region Vlastnosti
        /// <summary>
        /// Source of the loaded rows. When its runtime type name is dataOpacnaHistorieVyskytu,
        /// stricter rules apply to panel3 and to editing grid2.
        /// </summary>
        public IdataProSkeletHistorieVyskytu _data;
		/// <summary>
		/// Price-type enumeration keyed by hodnota. VytvorGridy fills it, and AktualizujFlex1 looks
		/// rows up in it to get the TypProv text.
		/// </summary>
		public DataTable dtTypyCeny;
		/// <summary>
		/// Row of the current item (kod equal to kodPR). JePovolenoKopirovani compares every other
		/// row's price type with it. After filtering it is taken from ds_grid1F, so it stays set
		/// even when the filter hides that row.
		/// </summary>
		public DataRow drRadekZdroj;
		public C1TrueDBGrid c1TrueDBGrid1;
        /// <summary>
        /// Last DataSet passed to AktualizujFlex1, reshaped in place. JePovolenoKopirovani finds
        /// rows in its first table by kod.
        /// </summary>
        public System.Data.DataSet dsNacteno;
        #endregion

        public System.Windows.Forms.Panel panel3;

        /// <summary>
        /// Setting this also enables or disables the OK button of ucFiltrSettings1.
        /// </summary>
        public bool PravoEdit
		{
			get
			{
				return pravoEdit;
			}
			set
			{
				pravoEdit = value;
				ucFiltrSettings1.ButtonOKEnabled = pravoEdit;
			}
		}
		/// <summary>
		/// Reads and writes the top grid's own height, unlike VyskaVrchniTable, which moves the
		/// splitter.
		/// </summary>
		public int SplitterPosition
		{
			get
			{
				return c1TrueDBGrid1.Height;
			}
			set
			{
				c1TrueDBGrid1.Height = value;
			}
		}


        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button bInverze2;
        private System.Windows.Forms.Button bNic2;
        private System.Windows.Forms.Button bVse2;
        private System.Windows.Forms.Button bInverze1;
        private System.Windows.Forms.Button bNic1;
        private System.Windows.Forms.Button bVse1;

        #endregion

        #region Private
        /// <summary>
        /// Rows currently shown in c1TrueDBGrid1. Filtruj replaces them with the filtered subset of
        /// ds_grid1F.
        /// </summary>
        internal DataSet ds_grid1 = new DataSet();
		/// <summary>
		/// SloupecGridu entries of the top grid in config order, rebuilt by VytvorGrid1.
		/// </summary>
		internal System.Collections.ArrayList sloupce1 = new System.Collections.ArrayList();
		/// <summary>
		/// SortedList from TYP_UZLU to an ArrayList of MapovaniGridu. A config naming the same typ
		/// twice makes Add throw.
		/// </summary>
		internal System.Collections.SortedList mapovani1 = new System.Collections.SortedList();
		/// <summary>
		/// Config XML of the top grid, kept after loading so SaveGrids can update widths and order
		/// in place before writing it back.
		/// </summary>
		internal XmlDocument xmlDocConfig1 = new XmlDocument();

		/// <summary>
		/// Calculation rows of the current occurrence, refilled by NastavDataFlexu2 on each row
		/// change.
		/// </summary>
		internal DataSet ds_grid2 = new DataSet();
		internal System.Collections.ArrayList sloupce2 = new System.Collections.ArrayList();
		internal System.Collections.SortedList mapovani2 = new System.Collections.SortedList();
		internal XmlDocument xmlDocConfig2 = new XmlDocument();
		
		/// <summary>
		/// kod of the item this history is shown for, or -1 when _lastPrvek is null. Its row is
		/// greyed out and can't be selected.
		/// </summary>
		private int kodPR = -1;
		/// <summary>
		/// kod whose calculation rows are now in ds_grid2. RowColChange reloads them only when the
		/// current row's kod differs from it.
		/// </summary>
		private int kodGrid1 = -1;
		/// <summary>
		/// Pokud je uzavreny rozpocet je tato vlstnost false -> nepovoli tlacitko OK
		/// </summary>
		private bool pravoEdit = true;

        /// <summary>
        /// Set by the loading side when it finishes. DoSomeWorkProHistorieVyskytu polls it to know
        /// when to close the progress window.
        /// </summary>
        private bool th_end = false;
		/// <summary>
		/// Text the progress loop shows on each pass.
		/// </summary>
		private string hlaska_progressu = "";
        /// <summary>
        /// Last filter applied by Filtruj. AktualizujFlex1 sets it to null so the next Filtruj runs
        /// even with an empty filter.
        /// </summary>
        private string old_filter = "";
		#endregion

		#endregion

        /// <summary>
        /// Static keys for Konfigurace, shared by every instance. They must be set before
        /// VytvorGridy and SaveGrids run.
        /// </summary>
        internal static string config1 = "";
        internal static string config2 = "";

		private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel6;

		/// <summary>
		/// Element passed to NactiDataFlex1. AktualizujFlex1 reads its KodVety through
		/// IPolozkaRozpoctu to get kodPR.
		/// </summary>
		public AspeServer.Interface.IPrvek _lastPrvek;

        /// <summary>
        /// Unfiltered copy of the loaded rows. Filtruj selects from it and keeps its vybrano values
        /// in step with ds_grid1.
        /// </summary>
        private DataSet ds_grid1F;

        /// <summary>
        /// Created on the first filter change and reused afterwards. Each change restarts it, so
        /// filtering waits for a pause in typing.
        /// </summary>
        private System.Windows.Forms.Timer tmr;

		#region Konstruktor, Destruktor

		public ucSkeletHistorieVyskytu()
		{
			InitializeComponent();

            // Both button rows share the same localized captions.
            bVse1.Text = bVse2.Text = StringResource.GetString("strHistorieVyskytuVse");
            bNic1.Text = bNic2.Text = StringResource.GetString("strHistorieVyskytuNic");
            bInverze1.Text = bInverze2.Text = StringResource.GetString("strHistorieVyskytuInverze");
            // Gives the filter settings control a reference back to this control.
            ucFiltrSettings1._hlavni = this;
		}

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

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSkeletHistorieVyskytu));
            C1.Win.C1TrueDBGrid.Style style1 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style2 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style3 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style4 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style5 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style6 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style7 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style8 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style9 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style10 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style11 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Util.GridLines gridLines1 = new C1.Win.C1TrueDBGrid.Util.GridLines();
            C1.Win.C1TrueDBGrid.Style style12 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style13 = new C1.Win.C1TrueDBGrid.Style();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucFiltrSettings1 = new AspeClient.Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu.UserControl.ucFiltrSettings();
            this.panelFlex = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel6 = new System.Windows.Forms.Panel();
            this.c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.bInverze1 = new System.Windows.Forms.Button();
            this.bNic1 = new System.Windows.Forms.Button();
            this.bVse1 = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.bInverze2 = new System.Windows.Forms.Button();
            this.bNic2 = new System.Windows.Forms.Button();
            this.bVse2 = new System.Windows.Forms.Button();
            this.c1FlexGrid2 = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelFlex.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.ucFiltrSettings1);
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // ucFiltrSettings1
            // 
            resources.ApplyResources(this.ucFiltrSettings1, "ucFiltrSettings1");
            this.ucFiltrSettings1.ButtonOKEnabled = true;
            this.ucFiltrSettings1.Name = "ucFiltrSettings1";
            this.helpProvider.SetShowHelp(this.ucFiltrSettings1, ((bool)(resources.GetObject("ucFiltrSettings1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucFiltrSettings1, resources.GetString("ucFiltrSettings1.ToolTipTitle"));
            // 
            // panelFlex
            // 
            resources.ApplyResources(this.panelFlex, "panelFlex");
            this.panelFlex.Controls.Add(this.panel5);
            this.panelFlex.Name = "panelFlex";
            this.helpProvider.SetShowHelp(this.panelFlex, ((bool)(resources.GetObject("panelFlex.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelFlex, resources.GetString("panelFlex.ToolTipTitle"));
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel6);
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTipTitle"));
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.c1FlexGrid2);
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTipTitle"));
            this.toolTip.SetToolTipTitle(this.splitContainer1, resources.GetString("splitContainer1.ToolTipTitle"));
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.c1TrueDBGrid1);
            this.panel6.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
            // 
            // c1TrueDBGrid1
            // 
            this.c1TrueDBGrid1.AllowFilter = false;
            this.c1TrueDBGrid1.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.IndividualRows;
            this.c1TrueDBGrid1.AllowSort = true;
            this.c1TrueDBGrid1.CaptionHeight = 17;
            this.c1TrueDBGrid1.CaptionStyle = style1;
            this.c1TrueDBGrid1.CollapseColor = System.Drawing.Color.Black;
            this.c1TrueDBGrid1.DataChanged = false;
            this.c1TrueDBGrid1.DeadAreaBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.c1TrueDBGrid1, "c1TrueDBGrid1");
            this.c1TrueDBGrid1.EditorStyle = style2;
            this.c1TrueDBGrid1.EvenRowStyle = style3;
            this.c1TrueDBGrid1.ExpandColor = System.Drawing.Color.Black;
            this.c1TrueDBGrid1.FilterBar = true;
            this.c1TrueDBGrid1.FilterBarStyle = style4;
            this.c1TrueDBGrid1.FooterStyle = style5;
            this.c1TrueDBGrid1.GroupByCaption = "Drag a column header here to group by that column";
            this.c1TrueDBGrid1.GroupStyle = style6;
            this.c1TrueDBGrid1.HeadingStyle = style7;
            this.c1TrueDBGrid1.HighLightRowStyle = style8;
            this.c1TrueDBGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid1.Images"))));
            this.c1TrueDBGrid1.InactiveStyle = style9;
            this.c1TrueDBGrid1.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRowRaiseCell;
            this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.OddRowStyle = style10;
            this.c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75;
            this.c1TrueDBGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid1.PrintInfo.PageSettings")));
            this.c1TrueDBGrid1.PrintInfo.ShowOptionsDialog = false;
            this.c1TrueDBGrid1.RecordSelectorStyle = style11;
            this.c1TrueDBGrid1.RecordSelectorWidth = 16;
            gridLines1.Color = System.Drawing.Color.DarkGray;
            gridLines1.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.c1TrueDBGrid1.RowDivider = gridLines1;
            this.c1TrueDBGrid1.RowHeight = 15;
            this.c1TrueDBGrid1.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1TrueDBGrid1.ScrollTips = false;
            this.c1TrueDBGrid1.SelectedStyle = style12;
            this.helpProvider.SetShowHelp(this.c1TrueDBGrid1, ((bool)(resources.GetObject("c1TrueDBGrid1.ShowHelp"))));
            this.c1TrueDBGrid1.Style = style13;
            this.toolTip.SetToolTipTitle(this.c1TrueDBGrid1, resources.GetString("c1TrueDBGrid1.ToolTipTitle"));
            this.c1TrueDBGrid1.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.c1TrueDBGrid1_RowColChange);
            this.c1TrueDBGrid1.BeforeColEdit += new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(this.c1TrueDBGrid1_BeforeColEdit);
            this.c1TrueDBGrid1.FetchRowStyle += new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(this.c1TrueDBGrid1_FetchRowStyle);
            this.c1TrueDBGrid1.Sort += new C1.Win.C1TrueDBGrid.FilterEventHandler(this.c1TrueDBGrid1_Sort);
            this.c1TrueDBGrid1.Filter += new C1.Win.C1TrueDBGrid.FilterEventHandler(this.c1TrueDBGrid1_Filter);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.bInverze1);
            this.panel2.Controls.Add(this.bNic1);
            this.panel2.Controls.Add(this.bVse1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // bInverze1
            // 
            resources.ApplyResources(this.bInverze1, "bInverze1");
            this.bInverze1.Name = "bInverze1";
            this.helpProvider.SetShowHelp(this.bInverze1, ((bool)(resources.GetObject("bInverze1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bInverze1, resources.GetString("bInverze1.ToolTipTitle"));
            this.bInverze1.UseVisualStyleBackColor = true;
            this.bInverze1.Click += new System.EventHandler(this.bInverze1_Click);
            // 
            // bNic1
            // 
            resources.ApplyResources(this.bNic1, "bNic1");
            this.bNic1.Name = "bNic1";
            this.helpProvider.SetShowHelp(this.bNic1, ((bool)(resources.GetObject("bNic1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bNic1, resources.GetString("bNic1.ToolTipTitle"));
            this.bNic1.UseVisualStyleBackColor = true;
            this.bNic1.Click += new System.EventHandler(this.bNic1_Click);
            // 
            // bVse1
            // 
            resources.ApplyResources(this.bVse1, "bVse1");
            this.bVse1.Name = "bVse1";
            this.helpProvider.SetShowHelp(this.bVse1, ((bool)(resources.GetObject("bVse1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bVse1, resources.GetString("bVse1.ToolTipTitle"));
            this.bVse1.UseVisualStyleBackColor = true;
            this.bVse1.Click += new System.EventHandler(this.bVse1_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.bInverze2);
            this.panel3.Controls.Add(this.bNic2);
            this.panel3.Controls.Add(this.bVse2);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // bInverze2
            // 
            resources.ApplyResources(this.bInverze2, "bInverze2");
            this.bInverze2.Name = "bInverze2";
            this.helpProvider.SetShowHelp(this.bInverze2, ((bool)(resources.GetObject("bInverze2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bInverze2, resources.GetString("bInverze2.ToolTipTitle"));
            this.bInverze2.UseVisualStyleBackColor = true;
            this.bInverze2.Click += new System.EventHandler(this.bInverze2_Click);
            // 
            // bNic2
            // 
            resources.ApplyResources(this.bNic2, "bNic2");
            this.bNic2.Name = "bNic2";
            this.helpProvider.SetShowHelp(this.bNic2, ((bool)(resources.GetObject("bNic2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bNic2, resources.GetString("bNic2.ToolTipTitle"));
            this.bNic2.UseVisualStyleBackColor = true;
            this.bNic2.Click += new System.EventHandler(this.bNic2_Click);
            // 
            // bVse2
            // 
            resources.ApplyResources(this.bVse2, "bVse2");
            this.bVse2.Name = "bVse2";
            this.helpProvider.SetShowHelp(this.bVse2, ((bool)(resources.GetObject("bVse2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bVse2, resources.GetString("bVse2.ToolTipTitle"));
            this.bVse2.UseVisualStyleBackColor = true;
            this.bVse2.Click += new System.EventHandler(this.bVse2_Click);
            // 
            // c1FlexGrid2
            // 
            this.c1FlexGrid2._boolPiicaSupportEnabled = false;
            this.c1FlexGrid2.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid2, "c1FlexGrid2");
            this.c1FlexGrid2.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.c1FlexGrid2.Name = "c1FlexGrid2";
            this.c1FlexGrid2.Rows.Count = 1;
            this.helpProvider.SetShowHelp(this.c1FlexGrid2, ((bool)(resources.GetObject("c1FlexGrid2.ShowHelp"))));
            this.c1FlexGrid2.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid2.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid2, resources.GetString("c1FlexGrid2.ToolTipTitle"));
            this.c1FlexGrid2.Tree.Column = 0;
            this.c1FlexGrid2.Tree.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.c1FlexGrid2.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_BeforeEdit);
            this.c1FlexGrid2.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_AfterEdit);
            // 
            // ucSkeletHistorieVyskytu
            // 
            this.Controls.Add(this.panelFlex);
            this.Controls.Add(this.panel1);
            this.Name = "ucSkeletHistorieVyskytu";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelFlex.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion

        #region metody
		/// <summary>
		/// Writes each config column's current width and display position into the loaded XML, then
		/// stores it under config1 and config2. Grid1 positions are display indexes. With vybrano
		/// shown first, config columns get positions from 1 upwards, which is why VytvorGrid1
		/// expects positions counting from 1. A config column with no matching grid column keeps
		/// its old values. Both documents must already be loaded by VytvorGridy, or DocumentElement
		/// is null.
		/// </summary>
		public void SaveGrids()
		{
			xmlDocConfig1.CreateAttribute("poradi");
			XmlNodeList xNodeList = xmlDocConfig1.DocumentElement.GetElementsByTagName("grid");
			if (xNodeList!=null && xNodeList.Count>0)
			{
				//projdu sloupce c1TrueDBGrid1 a porovnavam s nazvy v konfigu
				//uklada se sirka grid1
				foreach (XmlElement xNode in xNodeList.Item(0).ChildNodes)
				{
					foreach (C1DisplayColumn colX in c1TrueDBGrid1.Splits[0].DisplayColumns)
					{
						C1DataColumn col = colX.DataColumn;
						// Names are compared case-insensitively. The data column variantax answers
						// to the config name varianta, because VytvorGrid1 renames it on load.
						if (col.DataField.ToUpper().Equals(xNode.Attributes["name"].Value.ToUpper()) || (col.DataField == "variantax" && "varianta".ToUpper().Equals(xNode.Attributes["name"].Value.ToUpper())))
						{
							xNode.Attributes["width"].Value = colX.Width.ToString();
							//poradi sloupce
							int indexCol = c1TrueDBGrid1.Splits[0].DisplayColumns.IndexOf(colX);
							// The poradi attribute is appended only when missing, so repeated
							// saves overwrite it instead of adding another.
							bool PoradiExist = false;
							foreach (XmlAttribute atributX in xNode.Attributes)
							{
								if (atributX.Name.Equals("poradi"))
								{
									PoradiExist = true;
									break;
								}                        
							}
							if (!PoradiExist)
							{
								XmlAttribute poradi = xmlDocConfig1.CreateAttribute("poradi");
								xNode.Attributes.Append(poradi);
							}
							xNode.Attributes["poradi"].Value = indexCol.ToString();
							//end poradi sloupce
							break;
						}
					}
				}
                Konfigurace.ZapisKonfiguraci(config1, xmlDocConfig1.OuterXml, false);
			}

			//projdu sloupce c1FlexGrid2 a porovnavam s nazvy v konfigu

			xNodeList = xmlDocConfig2.DocumentElement.GetElementsByTagName("grid");
			if (xNodeList!=null && xNodeList.Count>0)
			{
				foreach (XmlElement xNode in xNodeList.Item(0).ChildNodes)
				{
					// Flex grid columns are matched by Name, and their Index becomes the saved
					// position, which VytvorGrid2 reads counting from 0.
					foreach (C1.Win.C1FlexGrid.Column col in c1FlexGrid2.Cols)
					{
						if (col.Name.ToUpper().Equals(xNode.Attributes["name"].Value.ToUpper()))
						{
							xNode.Attributes["width"].Value = col.Width.ToString();
							bool PoradiExist = false;
							foreach (XmlAttribute atributX in xNode.Attributes)
							{
								if (atributX.Name.Equals("poradi"))
								{
									PoradiExist = true;
									break;
								}                        
							}
							if (!PoradiExist)
							{
								XmlAttribute poradi = xmlDocConfig2.CreateAttribute("poradi");
								xNode.Attributes.Append(poradi);
							}
							xNode.Attributes["poradi"].Value = col.Index.ToString();
							break;
						}
					}
				}
                Konfigurace.ZapisKonfiguraci(config2, xmlDocConfig2.OuterXml, false);
			}
		}

		/// <summary>
		/// Loads the price-type list and builds both grids. It then keys both tables by kod, so
		/// Rows.Find by kod works in NastavDataFlexu2 and Filtruj. The flex grid's stored settings
		/// are requested last, once its columns exist.
		/// </summary>
		public void VytvorGridy()
		{
			dtTypyCeny = SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("r_polozky", "typ_ceny");
			dtTypyCeny.PrimaryKey = new DataColumn[] { dtTypyCeny.Columns["hodnota"] };
			
			VytvorGrid1();
			VytvorGrid2();

			this.ds_grid1.Tables[0].PrimaryKey = new DataColumn[] { this.ds_grid1.Tables[0].Columns["kod"] };
			this.ds_grid2.Tables[0].PrimaryKey = new DataColumn[] { this.ds_grid2.Tables[0].Columns["kod"] };

            c1FlexGrid2.NactiNastaveni("Rozpocet", "HistorieGridConfig3");
		}

		/// <summary>
		/// Turns on per-row styling so c1TrueDBGrid1_FetchRowStyle colours each row. It runs again
		/// after every sort.
		/// </summary>
		public void Obarvit()
		{
			c1TrueDBGrid1.FetchRowStyles = true;
		}

		/// <summary>
		/// Decides whether the row with code iKodPolozky may take data from the current item
		/// (drRadekZdroj). Filter options that take all data, or that take both breakdowns and
		/// price type, allow every row. Otherwise the price types decide: equal types pass, a
		/// DetailniOcenovac source passes any row, and a Standardni source passes Standardni and
		/// Pausal rows. Anything else fails; for example, a Pausal source with a Standardni row
		/// gives false and that row turns red. The row must exist in dsNacteno, and drRadekZdroj
		/// must be set.
		/// </summary>
		public virtual bool JePovolenoKopirovani(int iKodPolozky)
		{
			if (ucFiltrSettings1._boolPrevzitVsechnyUdaje)
			{
				return true;
			}

			if (ucFiltrSettings1._boolPrevzitRozpady && ucFiltrSettings1._boolPrevzitTypCeny)
			{
				return true;
			}

			TypCeny_PR typCenyPolozky = (TypCeny_PR)Convert.ToInt32(this.dsNacteno.Tables[0].Rows.Find(iKodPolozky)["typ_ceny"]);
			TypCeny_PR typCenyZdroje = (TypCeny_PR)Convert.ToInt32(drRadekZdroj["typ_ceny"]);

			if (typCenyPolozky == typCenyZdroje)
			{
				return true;
			}

			switch (typCenyZdroje)
			{
				case TypCeny_PR.DetailniOcenovac:
					return true;
				case TypCeny_PR.Standardni:
					if (typCenyPolozky == TypCeny_PR.Standardni || typCenyPolozky == TypCeny_PR.Pausal)
					{
						return true;
					}
					break;
				case TypCeny_PR.Pausal:
					if (typCenyPolozky == TypCeny_PR.Pausal)
					{
						return true;
					}
					break;
			}

			return false;
		}

		/// <summary>
		/// Hides the top grid's button row and adds its height to panel6.
		/// </summary>
		public void NezobrazujPanel()
		{
			panel6.Height += panel2.Height;
			panel2.Visible = false;
		}

		/// <summary>
		/// True when the positions of the columns run from prvni to prvni + Count - 1 and each one
		/// occurs once. Grid1 counts from 1, grid2 from 0.
		/// </summary>
		private static bool PoradiKazdeJednou(ArrayList sloupce, int prvni)
		{
			ArrayList pouzita = new ArrayList();
			foreach (SloupecGridu item in sloupce)
			{
				// Example with three columns counting from 1: positions 1,3,2 pass, 1,3,3 fail on
				// the repeat, and 0,1,2 fail because 0 is below the range.
				if (item.poradi < prvni || item.poradi > prvni + sloupce.Count - 1 || pouzita.Contains(item.poradi))
					return false;
				pouzita.Add(item.poradi);
			}
			return true;
		}

		/// <summary>
		/// Reads config1, fills sloupce1 and mapovani1, and rebuilds ds_grid1 with vybrano first,
		/// then the config columns, then the hidden kod, k_strom and k_predch. It binds the table
		/// and styles each column. Columns follow the saved poradi when it is a valid permutation
		/// of 1..count, and config order otherwise. The config must define a znacka column, because
		/// that column is sorted ascending here.
		/// </summary>
		public void VytvorGrid1()
		{
			XmlElement xRoot;
			XmlNodeList xNodeList, xNodeListN;
			XmlNode xNode;
			string s;
			bool PoradiExist = false;
			ArrayList nodeAttributesName = new ArrayList();

			this.sloupce1.Clear();
			this.mapovani1.Clear();

			s = (string)Konfigurace.VratKonfiguraci(config1, true);
			//tady bylo nahrazeni varianta-stavby za varianta_stavby

            s = s.Replace("varianta-stavby", "varianta_stavby");

			// The config text is changed before parsing so a column named varianta-stavby becomes
			// varianta_stavby, the name AktualizujFlex1 fills.
			xmlDocConfig1.LoadXml(s);
			xRoot = xmlDocConfig1.DocumentElement;

			xNodeList = xRoot.GetElementsByTagName("grid");
			if (xNodeList != null && xNodeList.Count > 0)
			{
				xNode = xNodeList.Item(0);

				// Whether positions exist is judged from the first column element only. When it
				// has poradi, every other column element must have it too, since that attribute is
				// then read without a check.
				foreach (XmlAttribute attribute in xNode.ChildNodes[0].Attributes)
				{
					if (attribute.Name.Equals("poradi"))
					{
						PoradiExist = true;
						break;
					}
				}
				foreach (XmlElement xChildNode in xNode.ChildNodes)
				{
					SloupecGridu sloupec = new SloupecGridu();
					sloupec.id = xChildNode.Attributes["name"].Value;
					// The config name varianta is loaded as variantax, the text column
					// AktualizujFlex1 fills. SaveGrids maps it back.
					if (sloupec.id.ToLower() == "varianta") 
					{
						sloupec.id = "variantax";
					}
					sloupec.DataType = xChildNode.Attributes["typ"].Value;
					sloupec.nazev_sloupce = XGrid.GetLocalizedColumnCaption(xChildNode.InnerText);
					sloupec.iSirkaSloupce = Convert.ToInt32(xChildNode.Attributes["width"].Value);
					sloupec.csZarovnani = xChildNode.Attributes["align"].Value;
					if (PoradiExist)
					{
						sloupec.poradi = Convert.ToInt32(xChildNode.Attributes["poradi"].Value);
					}
					this.sloupce1.Add(sloupec);
				}
			}

			xNodeList = xRoot.GetElementsByTagName("mapovani");

			if (xNodeList != null && xNodeList.Count > 0)
			{
				xNode = xNodeList.Item(0);

				foreach (XmlElement xNodeM in xNode.ChildNodes)
				{
					// typ must name a TYP_UZLU member, or Enum.Parse throws.
					TYP_UZLU typUzlu = (TYP_UZLU)Enum.Parse(typeof(TYP_UZLU), xNodeM.Attributes["typ"].Value);
					nodeAttributesName = new ArrayList();

					xNodeListN = xNodeM.GetElementsByTagName("sloupec");

					if (xNodeListN != null && xNodeListN.Count > 0)
					{
						foreach (XmlNode xNodeN in xNodeListN)
						{
							MapovaniGridu mapovani = new MapovaniGridu();
							mapovani.id = xNodeN.Attributes["name"].Value;
							mapovani.pole = xNodeN.InnerText;
							nodeAttributesName.Add(mapovani);
						}
					}
					this.mapovani1.Add(typUzlu, nodeAttributesName);
				}
			}

			// Clearing rows and tables lets a second call rebuild the schema from scratch.
			ds_grid1.Clear();
			ds_grid1.Tables.Clear();
			ds_grid1.Tables.Add("grid1");

			DataColumn dCol = new DataColumn();
			dCol.ColumnName = "vybrano";
			dCol.Caption = StringResource.GetString("strSelected");
			dCol.DataType = typeof(bool);
			ds_grid1.Tables["grid1"].Columns.Add(dCol);

			// pokud je sloupec s poradim nastavene o jednicku mensi nez celkovy pocet sloupcu stane se z nej zmetek
			if (PoradiExist)
			{
				int maxPoradi = -1;
				foreach (SloupecGridu item in this.sloupce1)
				{
					if (item.poradi > maxPoradi)
					{
						maxPoradi = item.poradi;
					}
				}
				// Positions start at 1 for grid1, so with n columns the largest must be at least
				// n. For example, four columns saved as 0..3 give a maximum of 3, which is below
				// 4, so config order is used.
				if (maxPoradi < this.sloupce1.Count)
				{
					PoradiExist = false;
				}
				// A gap or a repeated position would leave a column out, so the order is used only
				// when every position from 1 to the count occurs once.
				if (!PoradiKazdeJednou(this.sloupce1, 1))
					PoradiExist = false;
			}

			if (PoradiExist)
			{
				// For each position from 1 upward, the first column holding that position is
				// added, so the table gets the columns in saved order.
				for (int i = 1; i <= this.sloupce1.Count; i++)
				{
					foreach (SloupecGridu SloupecV in this.sloupce1)
					{
						if (SloupecV.poradi == i)
						{
							dCol = new DataColumn();
							dCol.ColumnName = SloupecV.id;
							dCol.Caption = SloupecV.nazev_sloupce;
							dCol.DataType = System.Type.GetType(SloupecV.DataType);
							ds_grid1.Tables["grid1"].Columns.Add(dCol);
							break;
						}
					}
				}
			}
			else
			{
				foreach (SloupecGridu SloupecV in this.sloupce1)
				{
					dCol = new DataColumn();
					dCol.ColumnName = SloupecV.id;
					dCol.Caption = SloupecV.nazev_sloupce;
					dCol.DataType = System.Type.GetType(SloupecV.DataType);
					ds_grid1.Tables["grid1"].Columns.Add(dCol);
				}
			}

			// Key and tree columns come after the config columns and are hidden below.
			dCol = new DataColumn();
			dCol.ColumnName = "kod";
			dCol.DataType = typeof(int);
			ds_grid1.Tables["grid1"].Columns.Add(dCol);

			dCol = new DataColumn();
			dCol.ColumnName = "k_strom";
			dCol.DataType = typeof(int);
			ds_grid1.Tables["grid1"].Columns.Add(dCol);
			
			dCol = new DataColumn();
			dCol.ColumnName = "k_predch";
			dCol.DataType = typeof(int);
			ds_grid1.Tables["grid1"].Columns.Add(dCol);
			
			// Binding creates the display columns, which must exist before they are looked up by
			// id below.
			this.c1TrueDBGrid1.DataSource = ds_grid1.Tables["grid1"];

			foreach (SloupecGridu sloupec in this.sloupce1)
			{
				C1DisplayColumn col = this.c1TrueDBGrid1.Splits[0].DisplayColumns[sloupec.id];
				C1DataColumn dataCol = col.DataColumn;
				dataCol.Caption = sloupec.nazev_sloupce;
				col.Width = sloupec.iSirkaSloupce;
				// Config columns are read-only. Only vybrano can be edited, which BeforeColEdit
				// enforces.
				col.Locked = true;
                dataCol.FilterOperator = "like";
				// Alignment text Center or Right maps to center or far alignment. Any other value
				// aligns near.
				switch (sloupec.csZarovnani)
				{
					case "Center":
						col.Style.HorizontalAlignment = AlignHorzEnum.Center;
						break;
					case "Right":
						col.Style.HorizontalAlignment = AlignHorzEnum.Far;
						break;
					default:
						col.Style.HorizontalAlignment = AlignHorzEnum.Near;
						break;
				}
			}
			this.c1TrueDBGrid1.Splits[0].DisplayColumns["vybrano"].DataColumn.Caption = StringResource.GetString("strSelected");
			this.c1TrueDBGrid1.Columns["vybrano"].ValueItems.Presentation= PresentationEnum.CheckBox;
			this.c1TrueDBGrid1.Splits[0].DisplayColumns["vybrano"].Width = 20;
			this.c1TrueDBGrid1.Splits[0].DisplayColumns["znacka"].DataColumn.SortDirection = SortDirEnum.Ascending;

			foreach (C1DisplayColumn colD in this.c1TrueDBGrid1.Splits[0].DisplayColumns)
			{
				// Rozpocet and the key columns are hidden but stay in the table, where lookups
				// need them.
				if (colD.Name == "Rozpocet" || colD.Name == "kod" || colD.Name == "k_strom" || colD.Name == "k_predch")
				{
					colD.Visible = false;
				}
			}
		}

		/// <summary>
		/// Does the same as VytvorGrid1 for config2, sloupce2, mapovani2 and ds_grid2, with three
		/// differences: no vybrano column is added, saved positions count from 0, and an empty
		/// caption is kept as it is instead of being localized. NastavDataFlexu2 writes pouzit,
		/// pkv, znacka, nazev, mnozstvi, jc, celkem and MJ, so the config must define those
		/// columns.
		/// </summary>
		public void VytvorGrid2()
		{
			XmlElement xRoot;
			XmlNodeList xNodeList, xNodeListN;
			XmlNode xNode;
			string s;
			bool PoradiExist = false;
			ArrayList nodeAttributesName = new ArrayList();

			this.sloupce2.Clear();
			this.mapovani2.Clear();

			s = (string)Konfigurace.VratKonfiguraci(config2, true);
			xmlDocConfig2.LoadXml(s);
			xRoot = xmlDocConfig2.DocumentElement;

			xNodeList = xRoot.GetElementsByTagName("grid");
			if (xNodeList != null && xNodeList.Count > 0)
			{
				xNode = xNodeList.Item(0);

				foreach (XmlAttribute attribute in xNode.ChildNodes[0].Attributes)
				{
					if (attribute.Name.Equals("poradi"))
					{
						PoradiExist = true;
						break;
					}
				}

				foreach (XmlElement xChildNode in xNode.ChildNodes)
				{
					SloupecGridu sloupec = new SloupecGridu();
					sloupec.id = xChildNode.Attributes["name"].Value;
					sloupec.DataType = xChildNode.Attributes["typ"].Value;
					if (xChildNode.InnerText != "")
					{
						sloupec.nazev_sloupce = XGrid.GetLocalizedColumnCaption(xChildNode.InnerText);
					}
					else
					{
						sloupec.nazev_sloupce = xChildNode.InnerText;
					}
					sloupec.iSirkaSloupce = Convert.ToInt32(xChildNode.Attributes["width"].Value);
					sloupec.csZarovnani = xChildNode.Attributes["align"].Value;
					if (PoradiExist)
					{
						sloupec.poradi = Convert.ToInt32(xChildNode.Attributes["poradi"].Value);
					}
					this.sloupce2.Add(sloupec);
				}
			}

			xNodeList = xRoot.GetElementsByTagName("mapovani");

			if (xNodeList != null && xNodeList.Count > 0)
			{
				xNode = xNodeList.Item(0);

				foreach (XmlElement xNodeM in xNode.ChildNodes)
				{
					TYP_UZLU typUzlu = (TYP_UZLU)Enum.Parse(typeof(TYP_UZLU), xNodeM.Attributes["typ"].Value);
					nodeAttributesName = new ArrayList();

					xNodeListN = xNodeM.GetElementsByTagName("sloupec");

					if (xNodeListN != null && xNodeListN.Count > 0)
					{
						foreach (XmlNode xNodeN in xNodeListN)
						{
							MapovaniGridu mapovani = new MapovaniGridu();
							mapovani.id = xNodeN.Attributes["name"].Value;
							mapovani.pole = xNodeN.InnerText;
							nodeAttributesName.Add(mapovani);
						}
					}
					this.mapovani2.Add(typUzlu, nodeAttributesName);
				}
			}

			ds_grid2.Clear();
			ds_grid2.Tables.Clear();
			ds_grid2.Tables.Add("grid2");

			// pokud je sloupec s poradim nastavene o jednicku mensi nez celkovy pocet sloupcu stane se z nej zmetek
			if (PoradiExist)
			{
				int maxPoradi = -1;
				foreach (SloupecGridu item in this.sloupce2)
				{
					if (item.poradi > maxPoradi)
					{
						maxPoradi = item.poradi;
					}
				}
				// Positions count from 0 here, so n columns need a largest position of at least n
				// - 1. For example, three columns at 0,1,2 pass.
				if (maxPoradi < this.sloupce2.Count - 1)
				{
					PoradiExist = false;
				}
				if (!PoradiKazdeJednou(this.sloupce2, 0))
					PoradiExist = false;
			}

			if (PoradiExist)
			{
                for (int i = 0; i <= this.sloupce2.Count - 1; i++)
                {
                    foreach (SloupecGridu SloupecV in this.sloupce2)
                    {
                        if (SloupecV.poradi == i)
                        {
                            DataColumn dCol = new DataColumn();
                            dCol.ColumnName = SloupecV.id;
                            dCol.Caption = SloupecV.nazev_sloupce;
                            dCol.DataType = System.Type.GetType(SloupecV.DataType);
                            ds_grid2.Tables["grid2"].Columns.Add(dCol);
                            break;
                        }
                    }
				}
			}
			else
			{
				foreach (SloupecGridu SloupecV in this.sloupce2)
				{
					DataColumn dCol = new DataColumn();
					dCol.ColumnName = SloupecV.id;
					dCol.Caption = SloupecV.nazev_sloupce;
					dCol.DataType = System.Type.GetType(SloupecV.DataType);
					ds_grid2.Tables["grid2"].Columns.Add(dCol);
				}
			}

			// Only kod and k_predch are added here. projdiACheckuj and projdiAOdcheckuj walk the
			// calculation tree through them.
			DataColumn dCol1 = new DataColumn();
			dCol1.ColumnName = "kod";
			dCol1.DataType = typeof(int);
			ds_grid2.Tables["grid2"].Columns.Add(dCol1);
			
			DataColumn dCol2 = new DataColumn();
			dCol2.ColumnName = "k_predch";
			dCol2.DataType = typeof(int);
			ds_grid2.Tables["grid2"].Columns.Add(dCol2);
			
			this.c1FlexGrid2.DataSource = ds_grid2.Tables["grid2"];

			foreach (SloupecGridu sloupec in this.sloupce2)
			{
				C1.Win.C1FlexGrid.Column col = this.c1FlexGrid2.Cols[sloupec.id];
				col.Caption = sloupec.nazev_sloupce;
				col.Width = sloupec.iSirkaSloupce;
				switch (sloupec.csZarovnani)
				{
					case "Center":
						col.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
						break;
					case "Right":
						col.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
						break;
					default:
						col.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
						break;
				}
			}

			foreach (C1.Win.C1FlexGrid.Column colD in this.c1FlexGrid2.Cols)
			{
				// dodavatel and the key columns are hidden from view.
				if (colD.Name == "dodavatel" || colD.Name == "kod" || colD.Name == "k_predch")
				{
					colD.Visible = false;
				}
			}
		}
		
		/// <summary>
		/// The current item's row is grey with dark red text. Other rows are light yellow when
		/// JePovolenoKopirovani allows them and red when it doesn't.
		/// </summary>
		private void c1TrueDBGrid1_FetchRowStyle(object sender, FetchRowStyleEventArgs e)
		{
            // Returns while the grid has no current row, as when it is empty.
            if (c1TrueDBGrid1.Row < 0)
                return;

			int kodRadku = (int)c1TrueDBGrid1[e.Row, "kod"];
			
			if (this.kodPR != kodRadku)
			{
				if (JePovolenoKopirovani(kodRadku))
				{
					e.CellStyle.BackColor = System.Drawing.Color.LemonChiffon;
				}
				else
				{
					e.CellStyle.BackColor = System.Drawing.Color.Red;
				}
			}
			else
			{
				e.CellStyle.BackColor = System.Drawing.Color.LightGray;
				e.CellStyle.ForeColor = System.Drawing.Color.DarkRed;
			}
		}

		/// <summary>
		/// Lets the user edit only the vybrano cell, and not on the current item's row, so that row
		/// can never be selected.
		/// </summary>
		private void c1TrueDBGrid1_BeforeColEdit(object sender, BeforeColEditEventArgs e)
		{
			e.Cancel = !( e.ColIndex == this.c1TrueDBGrid1.Splits[0].DisplayColumns.IndexOf(this.c1TrueDBGrid1.Splits[0].DisplayColumns["vybrano"]) 
				&& this.kodPR != (int)c1TrueDBGrid1[this.c1TrueDBGrid1.Row, "kod"]);
		}

		/// <summary>
		/// This handler is also called directly with null arguments after loading and after
		/// filtering, so it reads only the grid's current row and never the event args.
		/// </summary>
		private void c1TrueDBGrid1_RowColChange(object sender, RowColChangeEventArgs e)
		{
			if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
			{
				return;
			}

			int a = this.c1TrueDBGrid1.Row;
            // An empty kod (DBNull) means there is no data row, and returning leaves ds_grid2 as
            // it is.
            if (a < 0 || c1TrueDBGrid1[a, "kod"].ToString()=="")
				return;

            int kod = (int)c1TrueDBGrid1[a, "kod"];

            if (kodGrid1 != kod)
            {
                kodGrid1 = kod;
                NastavDataFlexu2(kodGrid1);
            }

			// For dataOpacnaHistorieVyskytu data, the grid2 buttons work only on the current
			// item's own row, and only while _boolSloucitKalkRozpad is set.
			if (_data.GetType().Name == "dataOpacnaHistorieVyskytu")
			{
                if (kod != this.kodPR)
				{
					this.panel3.Enabled = false;
				}
				else
				{
					this.panel3.Enabled = ucFiltrSettings1._boolSloucitKalkRozpad;
				}
			}
		}

		/// <summary>
		/// Applies povol to the bottom button row. For dataOpacnaHistorieVyskytu data, the row
		/// stays disabled unless the current top row is the item's own row.
		/// </summary>
		public void PovolPanel3(bool povol)
		{
            if (_data.GetType().Name == "dataOpacnaHistorieVyskytu")
            {
                if ((int)this.c1TrueDBGrid1[this.c1TrueDBGrid1.Row, "kod"] != this.kodPR)
                {
                    this.panel3.Enabled = false;
                }
                else
                {
                    this.panel3.Enabled = povol;
                }
            }
            else
            {
                this.panel3.Enabled = povol;
            }
		}

		/// <summary>
		/// Reloads the occurrence list through _data without new parameters and shows it, with a
		/// wait cursor in the meantime.
		/// </summary>
		public void RefreshFlex1()
		{
			Cursor curBuf = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			DataSet dsData = _data.RefreshDataFlex1();
			AktualizujFlex1(dsData);

			Cursor.Current = curBuf;
		}

		#region Threading

		/// <summary>
		/// Background loading entry. It clears th_end and puts context into this thread's
		/// CallContext under ASPE before loading.
		/// </summary>
		private void NacitaniDatHistorieVyskytu(object context, object status)
		{
			this.th_end = false;
			CallContext.SetData("ASPE", context);
			NacitaniDat();
		}

		private void NacitaniDat()
		{
			DataSet dsData = _data.RefreshDataFlex1();
			AktualizujFlex1(dsData);
		}

		/// <summary>
		/// Completion callback. Setting th_end lets the progress loop end.
		/// </summary>
		private void NacitaniDatHistorieVyskytuHotovo(object status)
		{
			this.th_end = true;
		}

		/// <summary>
		/// Keeps a progress window updated every half second until the user aborts or th_end is
		/// set. If status is not an IProgressCallback, progCb is null, the first call throws, and
		/// the catch ends the loop at once. End runs through finally whenever progCb exists.
		/// </summary>
		private void DoSomeWorkProHistorieVyskytu(object status)
		{
			IProgressCallback progCb = status as IProgressCallback;
			try
			{
				progCb.Begin();

				while(true)
				{
					// The text is set again on each pass, so a change to hlaska_progressu shows
					// within half a second.
					progCb.SetText(hlaska_progressu);
					//Vygeneruje aplikaci na message a pokud je zmacknuto tlacitko zrusit pak se vrati true
					if (progCb.IsAborting)
					{
						return;
					}

					//Uz je hotovo
					if (this.th_end)
					{
						return;
					}

					//Provedu pauzu
					System.Threading.Thread.Sleep(500);
				}
			}
			catch
			{
				//If problem
				return;
			}
			finally
			{
				//Vsezpet ukoncim. Pokud jsem tak uciny jiz drive nevadi
				if (progCb != null) progCb.End();
			}
		}

		#endregion

        private void c1FlexGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }
		#region FlexGridy Funkce

        /// <summary>
        /// Turns the server's rows into grid1's text layout: kod as the key, each code and name
        /// pair joined with ' - ', numbers as padded text, the price type as text, and vybrano set
        /// to false. Decimal source columns can't change type in place, so the text goes into
        /// x-suffixed columns, the sources are removed, and the x columns take the old names;
        /// variantax keeps its name. Every removed column except jocc must exist in the loaded
        /// table, or Remove throws.
        /// </summary>
        public void AktualizujFlex1(DataSet dsData)
        {
            this.c1TrueDBGrid1.BeginInit();

            this.dsNacteno = dsData;

            this.ds_grid1.Clear();
            this.ds_grid1.AcceptChanges();

            // kodPR falls back to -1 when no element was given, so no row is treated as the
            // current item.
            int kPR = -1;
            if (_lastPrvek != null)
            {
                kPR = (_lastPrvek as AspeServer.Interface.IPolozkaRozpoctu).KodVety;
            }
            this.kodPR = kPR;

            // An empty or missing result skips the reshaping and leaves ds_grid1 with no rows.
            if (this.dsNacteno != null && this.dsNacteno.Tables.Count > 0 && this.dsNacteno.Tables[0].Rows.Count > 0)
            {
                // Renaming k_vety to kod and making it the key lets JePovolenoKopirovani find rows
                // by kod.
                dsNacteno.Tables[0].Columns["k_vety"].ColumnName = "kod";
                dsNacteno.Tables[0].PrimaryKey = new DataColumn[] { dsNacteno.Tables[0].Columns["kod"] };
                dsNacteno.Tables[0].Columns.Add("stavba", typeof(string));
                dsNacteno.Tables[0].Columns.Add("varianta_stavby", typeof(string));
                dsNacteno.Tables[0].Columns.Add("objekt1", typeof(string));
                dsNacteno.Tables[0].Columns.Add("objekt2", typeof(string));
                dsNacteno.Tables[0].Columns.Add("objekt3", typeof(string));
                dsNacteno.Tables[0].Columns.Add("objekt4", typeof(string));
                dsNacteno.Tables[0].Columns.Add("objekt5", typeof(string));
                dsNacteno.Tables[0].Columns.Add("sd", typeof(string));
                dsNacteno.Tables[0].Columns.Add("mnozstvix", typeof(string));
                dsNacteno.Tables[0].Columns.Add("jncx", typeof(string));
                dsNacteno.Tables[0].Columns.Add("nc", typeof(string));
                dsNacteno.Tables[0].Columns.Add("procentox", typeof(string));
                dsNacteno.Tables[0].Columns.Add("jc", typeof(string));
                dsNacteno.Tables[0].Columns.Add("celkem", typeof(string));
                dsNacteno.Tables[0].Columns.Add("znackax", typeof(string));
                dsNacteno.Tables[0].Columns.Add("variantax", typeof(string));
                dsNacteno.Tables[0].Columns.Add("nazevx", typeof(string));
                dsNacteno.Tables[0].Columns.Add("popisx", typeof(string));
                dsNacteno.Tables[0].Columns.Add("pkvx", typeof(string));
                dsNacteno.Tables[0].Columns.Add("MJx", typeof(string));
                dsNacteno.Tables[0].Columns.Add("vymerax", typeof(string));
                dsNacteno.Tables[0].Columns.Add("TypProv", typeof(string));
                dsNacteno.Tables[0].Columns.Add("vybrano", typeof(bool));

                foreach (DataRow rw in this.dsNacteno.Tables[0].Rows)
                {
                    rw["stavba"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["stavba_znacka"]) + " - " + AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["stavba_nazev"]);
                    rw["varianta_stavby"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["varianta_znacka"]) + " - " + AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["varianta_nazev"]);
                    rw["objekt1"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["O1_znacka"]) + " - " + AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["O1_nazev"]);
                    rw["objekt2"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["O2_znacka"]) + " - " + AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["O2_nazev"]);
                    rw["objekt3"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["O3_znacka"]) + " - " + AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["O3_nazev"]);
                    rw["objekt4"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["O4_znacka"]) + " - " + AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["O4_nazev"]);
                    rw["objekt5"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["O5_znacka"]) + " - " + AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["O5_nazev"]);
                    rw["sd"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["sd_znacka"]) + " - " + AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["sd_nazev"]);
                    // Numbers become left-padded text: mnozstvi with 4 decimals, prices and
                    // procento with 2.
                    rw["mnozstvix"] = this.formatCislo((decimal)rw["mnozstvi"], 4);
                    rw["jncx"] = this.formatCislo((decimal)rw["jnc"], 2);
                    rw["nc"] = this.formatCislo((decimal)rw["jncc"], 2);
                    rw["procentox"] = this.formatCislo((decimal)rw["procento"], 2);
                    rw["jc"] = this.formatCislo((decimal)rw["joc"], 2);
                    // celkem stays empty when jocc is missing or null.
                    if (rw.Table.Columns.Contains("jocc") && rw["jocc"] is decimal)
                    {
                        rw["celkem"] = this.formatCislo((decimal)rw["jocc"], 2);
                    }
                    rw["znackax"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["znacka"]);
                    rw["variantax"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["varianta"]);
                    rw["nazevx"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["nazev"]);
                    rw["popisx"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["popis"]);
                    rw["pkvx"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["pkv"]);
                    rw["MJx"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["mj"]);

                    // A price type that is not in dtTypyCeny leaves TypProv empty.
                    DataRow rTypCeny = dtTypyCeny.Rows.Find(Convert.ToInt32(rw["typ_ceny"]));
                    if (rTypCeny != null)
                    {
                        rw["TypProv"] = ((string)rTypCeny["popis"]).Trim();
                    }

                    rw["vybrano"] = false;

                    // vymera holds XML that Znacky turns into text. If that fails, a warning
                    // naming the item and its place is shown for that row, vymerax stays empty,
                    // and the loop goes on.
                    string sVymera = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(rw["vymera"]);
                    if (sVymera != "")
                    {
                        try
                        {
                            Znacky tridaZnacky = new Znacky();
                            string s = tridaZnacky.XMLVratText(sVymera);
                            rw["vymerax"] = s;
                        }
                        catch
                        {
                            string chyba_vymer = StringResource.GetString("strChybnyVykazVymer") +System.Environment.NewLine + System.Environment.NewLine;
                            chyba_vymer = chyba_vymer + StringResource.GetString("strItem")+ ": " + rw["znackax"].ToString().Trim() + " - " + rw["nazevx"].ToString().Trim() + System.Environment.NewLine;
                            chyba_vymer = chyba_vymer + StringResource.GetString("strUmisteni") + ": " + rw["stavba"].ToString().Trim() + " / " + rw["varianta_stavby"].ToString().Trim();
                            for (int i = 1; i <= 5; i++)
                            {
                                // Object levels are listed up to the first empty one. Text that
                                // trims to '-' counts as empty, as when both parts joined with ' -
                                // ' are empty.
                                if (rw["objekt" + i.ToString()] == DBNull.Value || rw["objekt" + i.ToString()].ToString().Trim().Equals(String.Empty) || rw["objekt" + i.ToString()].ToString().Trim().Equals("-"))
                                {
                                    break;
                                }
                                chyba_vymer = chyba_vymer + " / " + rw["objekt" + i.ToString()].ToString().Trim();
                            }
                            chyba_vymer = chyba_vymer + " / " + rw["sd"].ToString().Trim();

                            MessageBox.Show( chyba_vymer, "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }

                dsNacteno.Tables[0].Columns.Remove("stavba_znacka");
                dsNacteno.Tables[0].Columns.Remove("stavba_nazev");
                dsNacteno.Tables[0].Columns.Remove("varianta_znacka");
                dsNacteno.Tables[0].Columns.Remove("varianta_nazev");
                dsNacteno.Tables[0].Columns.Remove("etapa_znacka");
                dsNacteno.Tables[0].Columns.Remove("etapa_nazev");
                dsNacteno.Tables[0].Columns.Remove("sd_znacka");
                dsNacteno.Tables[0].Columns.Remove("sd_nazev");
                dsNacteno.Tables[0].Columns.Remove("pkv_nazev");
                dsNacteno.Tables[0].Columns.Remove("mnozstvi");
                dsNacteno.Tables[0].Columns.Remove("jnc");
                dsNacteno.Tables[0].Columns.Remove("joc");
                dsNacteno.Tables[0].Columns.Remove("jncc");
                if (dsNacteno.Tables[0].Columns.Contains("jocc")) dsNacteno.Tables[0].Columns.Remove("jocc");
                dsNacteno.Tables[0].Columns.Remove("procento");
                dsNacteno.Tables[0].Columns.Remove("znacka");
                dsNacteno.Tables[0].Columns.Remove("varianta");
                dsNacteno.Tables[0].Columns.Remove("nazev");
                dsNacteno.Tables[0].Columns.Remove("popis");
                dsNacteno.Tables[0].Columns.Remove("pkv");
                dsNacteno.Tables[0].Columns.Remove("mj");
                dsNacteno.Tables[0].Columns.Remove("vymera");
                dsNacteno.Tables[0].Columns.Remove("O1_kod");
                dsNacteno.Tables[0].Columns.Remove("O1_znacka");
                dsNacteno.Tables[0].Columns.Remove("O1_nazev");
                dsNacteno.Tables[0].Columns.Remove("O2_kod");
                dsNacteno.Tables[0].Columns.Remove("O2_znacka");
                dsNacteno.Tables[0].Columns.Remove("O2_nazev");
                dsNacteno.Tables[0].Columns.Remove("O3_kod");
                dsNacteno.Tables[0].Columns.Remove("O3_znacka");
                dsNacteno.Tables[0].Columns.Remove("O3_nazev");
                dsNacteno.Tables[0].Columns.Remove("O4_kod");
                dsNacteno.Tables[0].Columns.Remove("O4_znacka");
                dsNacteno.Tables[0].Columns.Remove("O4_nazev");
                dsNacteno.Tables[0].Columns.Remove("O5_kod");
                dsNacteno.Tables[0].Columns.Remove("O5_znacka");
                dsNacteno.Tables[0].Columns.Remove("O5_nazev");

                dsNacteno.Tables[0].Columns["mnozstvix"].ColumnName = "mnozstvi";
                dsNacteno.Tables[0].Columns["jncx"].ColumnName = "jnc";
                dsNacteno.Tables[0].Columns["procentox"].ColumnName = "procento";
                dsNacteno.Tables[0].Columns["znackax"].ColumnName = "znacka";
                dsNacteno.Tables[0].Columns["nazevx"].ColumnName = "nazev";
                dsNacteno.Tables[0].Columns["popisx"].ColumnName = "popis";
                dsNacteno.Tables[0].Columns["pkvx"].ColumnName = "pkv";
                dsNacteno.Tables[0].Columns["MJx"].ColumnName = "MJ";
                dsNacteno.Tables[0].Columns["vymerax"].ColumnName = "vymera";
                ds_grid1.Tables[0].Clear();
                // Renaming the table to grid1 makes Merge fill ds_grid1's grid1 table. Columns
                // missing from its schema are added by the default schema action.
                this.dsNacteno.Tables[0].TableName = "grid1";
                ds_grid1.Merge(this.dsNacteno.Tables[0].Copy());
                // ds_grid1F keeps the full, unfiltered rows, and Filtruj always selects from it.
                ds_grid1F = ds_grid1.Copy();
                DataRow[] rows;
                // The current item's row is taken only when exactly one row has kod equal to
                // kodPR.
                rows = ds_grid1.Tables["grid1"].Select(string.Format("kod = {0}", kodPR));
                if (rows != null && rows.Length == 1)
                {
                    drRadekZdroj = rows[0];
                }
            }
            else
            {
                ds_grid1F = ds_grid1.Copy();
                drRadekZdroj = null;
            }
            // VytvorFiltr never returns null, so resetting old_filter forces Filtruj to rebuild
            // the rows even when no filter is set.
            this.old_filter = null;
            this.Filtruj();
            this.Obarvit();
          
            this.ds_grid1.Tables[0].AcceptChanges();
            this.c1TrueDBGrid1.EndInit();
            // Calling the row-change handler refreshes ds_grid2 and panel3 for the new current
            // row.
            c1TrueDBGrid1_RowColChange(
       null,
       EventArgs.Empty as C1.Win.C1TrueDBGrid.RowColChangeEventArgs);
        }

        /// <summary>
        /// Formats with FormatujCisloNaText and pads on the left to 15 - desMist characters, so
        /// values of the same precision line up. For example, with 2 decimals a 5-character result
        /// gets 8 leading spaces to reach 13.
        /// </summary>
        private string formatCislo(decimal cislo, int desMist)
        {
            string s = AspeClient.modulAspe.GlobalObj.FormatujCisloNaText(cislo, desMist, true);
            while (s.Length < 15 - desMist)
            {
                s = " " + s;
            }
            return s;
        }

        /// <summary>
        /// Remembers _prvekPR for kodPR, loads the occurrences through _data for the given variant,
        /// item code and PKV, and shows them.
        /// </summary>
        public void NactiDataFlex1(int iKodVarianty, AspeServer.Interface.IPrvek _prvekPR, string znackaPolozky, object k_PKV)
        {
            this._lastPrvek = _prvekPR;
            Cursor curBuf = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            DataSet dsData = _data.NactiData(iKodVarianty, _prvekPR, znackaPolozky, k_PKV);
            AktualizujFlex1(dsData);

            Cursor.Current = curBuf;
        }
        #endregion

        #region Flex2
        /// <summary>
        /// Fills ds_grid2 with the r_polozky_kalk rows of the occurrence with code iKodPR. It opens
        /// that occurrence by k_strom and k_predch, either in the archive or in the current budget
        /// module, depending on chbStavbyArchiv. A code of -1 only clears the table.
        /// </summary>
        public void NastavDataFlexu2(int iKodPR)
        {
			if (iKodPR == -1)
			{
				this.ds_grid2.Tables[0].Clear();
				return;
			}

            this.ds_grid2.Tables[0].Clear();
            
            DataRow drData = ds_grid1.Tables[0].Rows.Find(iKodPR);

            IPolozkaRozpoctu iPolozkaRozpoctu = null;

            if (ucFiltrSettings1.chbStavbyArchiv.Checked)
            {
                try
                {
                    // The archive connection is made once and kept in SdileneObjekty. A failed
                    // login shows a message chosen by error ID and leaves ds_grid2 empty.
                    if (SdileneObjekty.ModulASPESpravceArchiv == null)
                    {
                        SdileneObjekty.ModulASPESpravceArchiv = SdileneObjekty.AspeServer.VratAspeServerSpravceArchiv();
                    }
                }
                catch (AspeException a)
                {
                    switch (a.ID)
                    {
                        case ErrorID.BadPassword: /*uživatel zadal chybne haslo*/
                            MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNeznamyUziv"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        case ErrorID.DatabaseNotExist: /*zadaná databáze neexistuje*/
                            MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNevyplnenArchivDB"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        default: /*Vsechny ostatni chyby*/
                            MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                    }
                }
                catch (System.Exception)
                {
                    MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                //otevru polozku rozpoctu v archivu
                iPolozkaRozpoctu = SdileneObjekty.ModulASPESpravceArchiv.VratModulRozpocet().OtevriPolozku((int)drData["k_strom"], (int)drData["k_predch"]);
            }
            else
            {
                //otevru polozku rozpoctu
                iPolozkaRozpoctu = modulRozpocetControl.AktualniModulRozpocet.OtevriPolozku((int)drData["k_strom"], (int)drData["k_predch"]);
            }

            DataTable dtData = iPolozkaRozpoctu.VratVlastnostiProUdaje().Tables["r_polozky_kalk"];
            if (dtData.Rows.Count > 0)
            {
                DataTable rTable = this.ds_grid2.Tables[0];
                DataRow rRow;
                foreach (DataRow drRow in dtData.Rows)
                {
                    rRow = rTable.NewRow();
                    // Every calculation row starts with pouzit set.
                    rRow["pouzit"] = true;
                    rRow["kod"] = drRow["kod"];
                    rRow["k_predch"] = drRow["k_predch"];
                    // A row with no PKV type code gets the text Agregace. c1FlexGrid2_AfterEdit
                    // tests for that text to cascade a check.
                    if (drRow["k_typ_pkv-c_kv_typy-znacka"] != DBNull.Value)
                    {
                        rRow["pkv"] = drRow["k_typ_pkv-c_kv_typy-znacka"];
                    }
                    else
                    {
                        rRow["pkv"] = "Agregace";
                    }
                    rRow["znacka"] = drRow["znacka"];
                    rRow["nazev"] = drRow["nazev"];
                    decimal mno;
                    // A null quantity or price counts as 0. celkem is rounded to 2 places with
                    // Math.Round's default round-to-even, so 3 × 1.235 = 3.705 gives 3.70.
                    if (drRow["mnozstvi"] == DBNull.Value || (decimal)drRow["mnozstvi"] == 0)
                    {
                        mno = 0;
                    }
                    else
                    {
                        mno = (decimal)drRow["mnozstvi"];
                    }
                    decimal jc = drRow["jc"] == DBNull.Value ? 0 : (decimal)drRow["jc"];
                    rRow["mnozstvi"] = mno;
                    rRow["jc"] = jc;
                    rRow["celkem"] = Math.Round(mno * jc, 2);
                    rRow["MJ"] = drRow["k_mj-c_mj-znacka"];
                    rTable.Rows.Add(rRow);
                }
            }
        }

        #region Vnøjší udalosti
        /// <summary>
        /// Only the first column is editable, and only while _boolSloucitKalkRozpad is set. For
        /// dataOpacnaHistorieVyskytu data, it is also editable only while the current top row is
        /// the item's own row.
        /// </summary>
        private void c1FlexGrid2_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (!ucFiltrSettings1._boolSloucitKalkRozpad)
            {
                e.Cancel = true;
                return;
            }
            if (e.Col != 0)
            {
                e.Cancel = true;
                return;
            }
            if (this._data.GetType().Name == "dataOpacnaHistorieVyskytu" &&
                (int)this.c1TrueDBGrid1[this.c1TrueDBGrid1.Row, "kod"] != this.kodPR)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Each filter change only restarts the countdown.
        /// </summary>
        private void c1TrueDBGrid1_Filter(object sender, FilterEventArgs e)
        {
            this.StartCountdownForFiltering();
        }

        /// <summary>
        /// Funkce aplikuje filtr na DCSgrid (původní ASPE TableView)
        /// </summary>
        private void Filtruj() 
        {
            // Nothing happens when the filter text hasn't changed since the last run.
            String filtr = this.VytvorFiltr();
            if (filtr != this.old_filter)
            {
                this.old_filter = filtr;
                this.c1TrueDBGrid1.BeginInit();
                // Checks made in the visible rows are first copied back to ds_grid1F by kod, so
                // they survive the rebuild.
                foreach (DataRow r in ds_grid1.Tables[0].Rows)
                {
                    DataRow rF = ds_grid1F.Tables[0].Rows.Find(r["kod"]);
                    if (rF != null) rF["vybrano"] = r["vybrano"];
                }
                DataRow[] nRows = ds_grid1F.Tables[0].Select(filtr);
                ds_grid1.Tables[0].Rows.Clear();
                foreach (DataRow nR in nRows)
                {
                    // ItemArray copies work because ds_grid1F is a copy of ds_grid1 with the same
                    // column order.
                    ds_grid1.Tables[0].Rows.Add(nR.ItemArray);
                }
                ds_grid1.AcceptChanges();
                
                //Nalezení aktuálního řádku v nefiltrovaných datech
                DataRow[] rows;
                // drRadekZdroj is taken from the unfiltered rows, so it stays set when the filter
                // hides the item's own row.
                rows = ds_grid1F.Tables["grid1"].Select(string.Format("kod = {0}", kodPR));
                if (rows != null && rows.Length == 1)
                {
                    drRadekZdroj = rows[0];
                }
                this.c1TrueDBGrid1.EndInit();
                c1TrueDBGrid1_RowColChange(
       null,
       EventArgs.Empty as C1.Win.C1TrueDBGrid.RowColChangeEventArgs);
            }
        }

        /// <summary>
        /// Debounces filtering: each call (re)starts a 500 ms Windows Forms timer, so Filtruj runs
        /// on the UI thread half a second after the last change.
        /// </summary>
        private void StartCountdownForFiltering()
        {
            if (this.tmr == null)
            {
                this.tmr = new System.Windows.Forms.Timer();
                this.tmr.Interval = 500;
                this.tmr.Tick += new EventHandler(tmr_Tick);
                this.tmr.Start();
            }
            else
            {
                if (this.tmr.Enabled)
                {
                    this.tmr.Stop();
                    this.tmr.Start();
                }
                else
                {
                    this.tmr.Enabled = true;
                    this.tmr.Start();
                }
            }
        }

        //*filtrace tabulky
        private String VytvorFiltr()
        {
            // Builds a DataTable filter from each column's filter text, joined with AND. A
            // wildcard % or * is kept at the start and at the first place after text, and the rest
            // is cut off, because DataTable LIKE accepts wildcards only at the ends. For example,
            // '*ab*cd' becomes '*ab*'. Checkbox columns compare with =. Other columns use like,
            // with single quotes doubled and % appended, as in znacka like 'ab%' AND nazev like
            // 'x%'.
            string s = string.Empty;
            String f = string.Empty;
            for (int i = 0; i < this.c1TrueDBGrid1.Columns.Count; i++)
            {
                C1DataColumn col = this.c1TrueDBGrid1.Columns[i];
                string colName = col.DataField;
                f = col.FilterText;
                if (f != string.Empty)
                {
                    bool konstanta = false;
                    for (int px = 0; px < f.Length; px++)
                    {
                        if (f[px] == '%' || f[px] == '*')
                        {
                            if (konstanta)
                            {
                                if (px + 1 < f.Length)
                                {
                                    f = f.Remove(px + 1, f.Length - (px + 1));
                                    break;
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                        konstanta = true;
                    }
                    if (col.ValueItems.Presentation == C1.Win.C1TrueDBGrid.PresentationEnum.CheckBox)
                    {
                        s = s + colName + "=" + f + " AND ";
                    }
                    else
                    {
                        s = s + colName + " like '" + f.Replace("'", "''") + "%' AND ";
                    }
                }
            }
            if (s != string.Empty)
            {
                // Drops the trailing ' AND ', which is five characters long.
                s = s.Remove(s.Length - 5, 5);
            }
            return s;
        }

        /// <summary>
        /// Obarvení irelvantních prvků
        /// </summary>
        private void c1TrueDBGrid1_Sort(object sender, FilterEventArgs e)
        {
            // Colouring is turned on again after the grid sorts.
            this.Obarvit();
        }

        /// <summary>
        /// Stopping the timer makes Filtruj run once per pause instead of every 500 ms.
        /// </summary>
        private void tmr_Tick(object sender, EventArgs e)
        {
            this.tmr.Stop();
            this.tmr.Enabled = false;
            this.Filtruj();
        }

        /// <summary>
        /// Po editaci checkboxu u agregace se musí projet za agregací
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1FlexGrid2_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // The row used is e.Row - 1, one below the grid row, which skips the grid's fixed
            // first row. The first column's value is read as bool.
            if (e.Col == 0)
            {
                //Potvru se obejkt pod kurzorem
                if (ds_grid2.Tables[0].Rows[e.Row - 1]["pkv"].ToString() == "Agregace")
                {
                    int kodPolKalk = (int)ds_grid2.Tables[0].Rows[e.Row - 1]["kod"];

                    // Only checking cascades. Unchecking an Agregace row leaves the rows below it
                    // as they are.
                    if ((bool)ds_grid2.Tables[0].Rows[e.Row - 1][0] == true)
                    {
                        this.projdiACheckuj(kodPolKalk);
                    }
                }
            }
        }

        /// <summary>
        /// Works depth first: it marks every row below kodPolKalk through k_predch, then the row
        /// itself, as pouzit. The row kodPolKalk must be in ds_grid2, or rr[0] fails.
        /// </summary>
        private void projdiACheckuj(int kodPolKalk)
        {
            DataRow[] rr = ds_grid2.Tables[0].Select("k_predch = " + kodPolKalk.ToString());
            foreach (DataRow r in rr)
            {
                projdiACheckuj((int)r["kod"]);
            }
            rr = ds_grid2.Tables[0].Select("kod = " + kodPolKalk.ToString());
            rr[0]["pouzit"] = true;
        }

        /// <summary>
        /// Walks upward from kodPolKalk. When the parent has no child left with pouzit set, the
        /// parent is cleared too and the walk continues from it. A row without k_predch ends the
        /// walk.
        /// </summary>
        private void projdiAOdcheckuj(int kodPolKalk)
        {
            DataRow row = ds_grid2.Tables[0].Select("kod = " + kodPolKalk.ToString())[0];
            if (row["k_predch"] != DBNull.Value)
            {
                row = ds_grid2.Tables[0].Select("kod = " + ((int)row["k_predch"]).ToString())[0];
                bool BezPodrazenych = true;
                // The (bool) cast needs pouzit to be set on every child. NastavDataFlexu2 sets it
                // to true.
                foreach (DataRow r in ds_grid2.Tables[0].Select("k_predch = " + row["kod"].ToString()))
                {
                    if ((bool)r["pouzit"] == true)
                    {
                        BezPodrazenych = false;
                    }
                }
                if (BezPodrazenych)
                {
                    row["pouzit"] = false;
                    if (row["k_predch"] != DBNull.Value)
                    {
                        projdiAOdcheckuj((int)row["k_predch"]);
                    }
                }
            }
        }
        #endregion


        #region C1
        /// <summary>
        /// The three grid2 buttons set, clear or invert pouzit on all calculation rows, and they
        /// act only while _boolSloucitKalkRozpad is set.
        /// </summary>
        private void bVse2_Click(object sender, EventArgs e)
        {
            if (!ucFiltrSettings1._boolSloucitKalkRozpad)
                return;
            foreach (DataRow r in ds_grid2.Tables[0].Rows)
            {
                r["pouzit"] = true;
            }
          
        }

        private void bNic2_Click(object sender, EventArgs e)
        {
            if (!ucFiltrSettings1._boolSloucitKalkRozpad)
                return;
            foreach (DataRow r in ds_grid2.Tables[0].Rows)
            {
                r["pouzit"] = false;
            }
           
        }

        private void bInverze2_Click(object sender, EventArgs e)
        {
            if (!ucFiltrSettings1._boolSloucitKalkRozpad)
                return;
            foreach (DataRow r in ds_grid2.Tables[0].Rows)
            {
                r["pouzit"] = !((bool)r["pouzit"]);
            }
            
        }

        /// <summary>
        /// The grid1 buttons act on the visible rows only. Select-all and invert skip the current
        /// item's row, so it is never selected.
        /// </summary>
        private void bVse1_Click(object sender, EventArgs e)
        {
            foreach (DataRow r in ds_grid1.Tables[0].Rows)
            {
                if ((int)r["kod"] != kodPR)
                {
                    r["vybrano"] = true;
                }
            }
           
        }

        private void bNic1_Click(object sender, EventArgs e)
        {
            foreach (DataRow r in ds_grid1.Tables[0].Rows)
            {
                r["vybrano"] = false;
            }
           
        }

        private void bInverze1_Click(object sender, EventArgs e)
        {
            foreach (DataRow r in ds_grid1.Tables[0].Rows)
            {
                if ((int)r["kod"] != kodPR)
                {
                    r["vybrano"] = !((bool)r["vybrano"]);
                }
            }
            
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Height of the top half, set through the split container's splitter distance.
        /// </summary>
        public int VyskaVrchniTable
        {
            set
            {
                splitContainer1.SplitterDistance = value;
            }
            get
            {
                return splitContainer1.SplitterDistance;
            }
        }
    }
}
