namespace AspeClient.Rozpocet.PS
{
    partial class Limitky_HromadnaZmena
    {
        #region Kód vygenerovaný pomocí Návrháře systému Windows Form
        /// <summary>
        /// Metoda vyžadovaná pro podporu návrháře - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Limitky_HromadnaZmena));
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.bOznaceneGrid = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.bZmenaDod = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonFilterRemove = new System.Windows.Forms.Button();
            this.imageListButton = new System.Windows.Forms.ImageList(this.components);
            this.c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.bZmenaMJ = new System.Windows.Forms.Button();
            this.bZmenaJC = new System.Windows.Forms.Button();
            this.bOceneniPodleDZ = new System.Windows.Forms.Button();
            this.bVse = new System.Windows.Forms.Button();
            this.bZmenaPKV = new System.Windows.Forms.Button();
            this.bNic = new System.Windows.Forms.Button();
            this.bNahradaVybrPotreb = new System.Windows.Forms.Button();
            this.bInverze = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.c1FlexGrid1 = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport();
            this.panel2 = new System.Windows.Forms.Panel();
            this.bOznaceneFlex = new System.Windows.Forms.Button();
            this.bSmazatPotrebu = new System.Windows.Forms.Button();
            this.bZapsat = new System.Windows.Forms.Button();
            this.bZavrit = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.bZmenaPopis = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.bZmenaPopis);
            this.splitContainer1.Panel1.Controls.Add(this.bOznaceneGrid);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.bZmenaDod);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1.Controls.Add(this.bZmenaMJ);
            this.splitContainer1.Panel1.Controls.Add(this.bZmenaJC);
            this.splitContainer1.Panel1.Controls.Add(this.bOceneniPodleDZ);
            this.splitContainer1.Panel1.Controls.Add(this.bVse);
            this.splitContainer1.Panel1.Controls.Add(this.bZmenaPKV);
            this.splitContainer1.Panel1.Controls.Add(this.bNic);
            this.splitContainer1.Panel1.Controls.Add(this.bNahradaVybrPotreb);
            this.splitContainer1.Panel1.Controls.Add(this.bInverze);
            this.helpProvider.SetShowHelp(this.splitContainer1.Panel1, ((bool)(resources.GetObject("splitContainer1.Panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTipTitle"));
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.helpProvider.SetShowHelp(this.splitContainer1.Panel2, ((bool)(resources.GetObject("splitContainer1.Panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTipTitle"));
            this.helpProvider.SetShowHelp(this.splitContainer1, ((bool)(resources.GetObject("splitContainer1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitContainer1, resources.GetString("splitContainer1.ToolTipTitle"));
            // 
            // bOznaceneGrid
            // 
            resources.ApplyResources(this.bOznaceneGrid, "bOznaceneGrid");
            this.bOznaceneGrid.Name = "bOznaceneGrid";
            this.helpProvider.SetShowHelp(this.bOznaceneGrid, ((bool)(resources.GetObject("bOznaceneGrid.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bOznaceneGrid, resources.GetString("bOznaceneGrid.ToolTipTitle"));
            this.bOznaceneGrid.UseVisualStyleBackColor = true;
            this.bOznaceneGrid.Click += new System.EventHandler(this.bOznaceneGrid_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // bZmenaDod
            // 
            resources.ApplyResources(this.bZmenaDod, "bZmenaDod");
            this.bZmenaDod.Name = "bZmenaDod";
            this.helpProvider.SetShowHelp(this.bZmenaDod, ((bool)(resources.GetObject("bZmenaDod.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bZmenaDod, resources.GetString("bZmenaDod.ToolTipTitle"));
            this.bZmenaDod.UseVisualStyleBackColor = true;
            this.bZmenaDod.Click += new System.EventHandler(this.bZmenaDod_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.buttonFilterRemove);
            this.panel1.Controls.Add(this.c1TrueDBGrid1);
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // buttonFilterRemove
            // 
            this.buttonFilterRemove.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.buttonFilterRemove, "buttonFilterRemove");
            this.buttonFilterRemove.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonFilterRemove.ImageList = this.imageListButton;
            this.buttonFilterRemove.Name = "buttonFilterRemove";
            this.helpProvider.SetShowHelp(this.buttonFilterRemove, ((bool)(resources.GetObject("buttonFilterRemove.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonFilterRemove, resources.GetString("buttonFilterRemove.ToolTipTitle"));
            this.buttonFilterRemove.UseVisualStyleBackColor = false;
            this.buttonFilterRemove.Click += new System.EventHandler(this.buttonFilterRemove_Click);
            // 
            // imageListButton
            // 
            this.imageListButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButton.ImageStream")));
            this.imageListButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButton.Images.SetKeyName(0, "");
            this.imageListButton.Images.SetKeyName(1, "");
            this.imageListButton.Images.SetKeyName(2, "");
            // 
            // c1TrueDBGrid1
            // 
            this.c1TrueDBGrid1.AllowColMove = false;
            this.c1TrueDBGrid1.AllowFilter = false;
            this.c1TrueDBGrid1.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.c1TrueDBGrid1.AllowSort = true;
            this.c1TrueDBGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.c1TrueDBGrid1.CaptionHeight = 17;
            this.c1TrueDBGrid1.CaptionStyle = style1;
            this.c1TrueDBGrid1.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Floating;
            this.c1TrueDBGrid1.CollapseColor = System.Drawing.Color.Black;
            this.c1TrueDBGrid1.DataChanged = false;
            this.c1TrueDBGrid1.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1TrueDBGrid1.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
            resources.ApplyResources(this.c1TrueDBGrid1, "c1TrueDBGrid1");
            this.c1TrueDBGrid1.EditorStyle = style2;
            this.c1TrueDBGrid1.EvenRowStyle = style3;
            this.c1TrueDBGrid1.ExpandColor = System.Drawing.Color.Black;
            this.c1TrueDBGrid1.ExtendRightColumn = true;
            this.c1TrueDBGrid1.FilterBar = true;
            this.c1TrueDBGrid1.FilterBarStyle = style4;
            this.c1TrueDBGrid1.FooterStyle = style5;
            this.c1TrueDBGrid1.GroupByCaption = "Drag a column header here to group by that column";
            this.c1TrueDBGrid1.GroupStyle = style6;
            this.c1TrueDBGrid1.HeadingStyle = style7;
            this.c1TrueDBGrid1.HighLightRowStyle = style8;
            this.c1TrueDBGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid1.Images"))));
            this.c1TrueDBGrid1.InactiveStyle = style9;
            this.c1TrueDBGrid1.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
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
            this.c1TrueDBGrid1.AfterUpdate += new System.EventHandler(this.c1TrueDBGrid1_AfterUpdate);
            this.c1TrueDBGrid1.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1TrueDBGrid1_BeforeColUpdate);
            this.c1TrueDBGrid1.ColResize += new C1.Win.C1TrueDBGrid.ColResizeEventHandler(this.c1TrueDBGrid1_ColResize);
            this.c1TrueDBGrid1.HeadClick += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1TrueDBGrid1_HeadClick);
            this.c1TrueDBGrid1.SelChange += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.c1TrueDBGrid1_SelChange);
            this.c1TrueDBGrid1.AfterColEdit += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1TrueDBGrid1_AfterColEdit);
            this.c1TrueDBGrid1.BeforeColEdit += new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(this.c1TrueDBGrid1_BeforeColEdit);
            this.c1TrueDBGrid1.ButtonClick += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1TrueDBGrid1_ButtonClick);
            this.c1TrueDBGrid1.FetchCellStyle += new C1.Win.C1TrueDBGrid.FetchCellStyleEventHandler(this.c1TrueDBGrid1_FetchCellStyle);
            this.c1TrueDBGrid1.FetchCellTips += new C1.Win.C1TrueDBGrid.FetchCellTipsEventHandler(this.c1TrueDBGrid1_FetchCellTips);
            this.c1TrueDBGrid1.FilterChange += new System.EventHandler(this.c1TrueDBGrid1_FilterChange);
            this.c1TrueDBGrid1.FilterButtonClick += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1TrueDBGrid1_FilterButtonClick);
            this.c1TrueDBGrid1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1TrueDBGrid1_KeyDown);
            this.c1TrueDBGrid1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.c1TrueDBGrid1_KeyPress);
            this.c1TrueDBGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1TrueDBGrid1_MouseDown);
            // 
            // bZmenaMJ
            // 
            resources.ApplyResources(this.bZmenaMJ, "bZmenaMJ");
            this.bZmenaMJ.Name = "bZmenaMJ";
            this.helpProvider.SetShowHelp(this.bZmenaMJ, ((bool)(resources.GetObject("bZmenaMJ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bZmenaMJ, resources.GetString("bZmenaMJ.ToolTipTitle"));
            this.bZmenaMJ.UseVisualStyleBackColor = true;
            this.bZmenaMJ.Click += new System.EventHandler(this.bZmenaMJ_Click);
            // 
            // bZmenaJC
            // 
            resources.ApplyResources(this.bZmenaJC, "bZmenaJC");
            this.bZmenaJC.Name = "bZmenaJC";
            this.helpProvider.SetShowHelp(this.bZmenaJC, ((bool)(resources.GetObject("bZmenaJC.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bZmenaJC, resources.GetString("bZmenaJC.ToolTipTitle"));
            this.bZmenaJC.UseVisualStyleBackColor = true;
            this.bZmenaJC.Click += new System.EventHandler(this.bZmenaJC_Click);
            // 
            // bOceneniPodleDZ
            // 
            resources.ApplyResources(this.bOceneniPodleDZ, "bOceneniPodleDZ");
            this.bOceneniPodleDZ.Name = "bOceneniPodleDZ";
            this.helpProvider.SetShowHelp(this.bOceneniPodleDZ, ((bool)(resources.GetObject("bOceneniPodleDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bOceneniPodleDZ, resources.GetString("bOceneniPodleDZ.ToolTipTitle"));
            this.bOceneniPodleDZ.UseVisualStyleBackColor = true;
            this.bOceneniPodleDZ.Click += new System.EventHandler(this.bOceneniPodleDZ_Click);
            // 
            // bVse
            // 
            resources.ApplyResources(this.bVse, "bVse");
            this.bVse.Name = "bVse";
            this.helpProvider.SetShowHelp(this.bVse, ((bool)(resources.GetObject("bVse.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bVse, resources.GetString("bVse.ToolTipTitle"));
            this.bVse.UseVisualStyleBackColor = true;
            this.bVse.Click += new System.EventHandler(this.bVse_Click);
            // 
            // bZmenaPKV
            // 
            resources.ApplyResources(this.bZmenaPKV, "bZmenaPKV");
            this.bZmenaPKV.Name = "bZmenaPKV";
            this.helpProvider.SetShowHelp(this.bZmenaPKV, ((bool)(resources.GetObject("bZmenaPKV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bZmenaPKV, resources.GetString("bZmenaPKV.ToolTipTitle"));
            this.bZmenaPKV.UseVisualStyleBackColor = true;
            this.bZmenaPKV.Click += new System.EventHandler(this.bZmenaPKV_Click);
            // 
            // bNic
            // 
            resources.ApplyResources(this.bNic, "bNic");
            this.bNic.Name = "bNic";
            this.helpProvider.SetShowHelp(this.bNic, ((bool)(resources.GetObject("bNic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bNic, resources.GetString("bNic.ToolTipTitle"));
            this.bNic.UseVisualStyleBackColor = true;
            this.bNic.Click += new System.EventHandler(this.bNic_Click);
            // 
            // bNahradaVybrPotreb
            // 
            resources.ApplyResources(this.bNahradaVybrPotreb, "bNahradaVybrPotreb");
            this.bNahradaVybrPotreb.Name = "bNahradaVybrPotreb";
            this.helpProvider.SetShowHelp(this.bNahradaVybrPotreb, ((bool)(resources.GetObject("bNahradaVybrPotreb.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bNahradaVybrPotreb, resources.GetString("bNahradaVybrPotreb.ToolTipTitle"));
            this.bNahradaVybrPotreb.UseVisualStyleBackColor = true;
            this.bNahradaVybrPotreb.Click += new System.EventHandler(this.bNahradaVybrPotreb_Click);
            // 
            // bInverze
            // 
            resources.ApplyResources(this.bInverze, "bInverze");
            this.bInverze.Name = "bInverze";
            this.helpProvider.SetShowHelp(this.bInverze, ((bool)(resources.GetObject("bInverze.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bInverze, resources.GetString("bInverze.ToolTipTitle"));
            this.bInverze.UseVisualStyleBackColor = true;
            this.bInverze.Click += new System.EventHandler(this.bInverze_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.c1FlexGrid1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1._boolPiicaSupportEnabled = false;
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            this.c1FlexGrid1.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.c1FlexGrid1_AfterDragColumn);
            this.c1FlexGrid1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterResizeColumn);
            this.c1FlexGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterEdit);
            this.c1FlexGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1FlexGrid1_MouseDown);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.bOznaceneFlex);
            this.panel2.Controls.Add(this.bSmazatPotrebu);
            this.panel2.Controls.Add(this.bZapsat);
            this.panel2.Controls.Add(this.bZavrit);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.button3);
            this.panel2.Controls.Add(this.button2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // bOznaceneFlex
            // 
            resources.ApplyResources(this.bOznaceneFlex, "bOznaceneFlex");
            this.bOznaceneFlex.Name = "bOznaceneFlex";
            this.helpProvider.SetShowHelp(this.bOznaceneFlex, ((bool)(resources.GetObject("bOznaceneFlex.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bOznaceneFlex, resources.GetString("bOznaceneFlex.ToolTipTitle"));
            this.bOznaceneFlex.UseVisualStyleBackColor = true;
            this.bOznaceneFlex.Click += new System.EventHandler(this.bOznaceneFlex_Click);
            // 
            // bSmazatPotrebu
            // 
            resources.ApplyResources(this.bSmazatPotrebu, "bSmazatPotrebu");
            this.bSmazatPotrebu.Name = "bSmazatPotrebu";
            this.helpProvider.SetShowHelp(this.bSmazatPotrebu, ((bool)(resources.GetObject("bSmazatPotrebu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bSmazatPotrebu, resources.GetString("bSmazatPotrebu.ToolTipTitle"));
            this.bSmazatPotrebu.UseVisualStyleBackColor = true;
            this.bSmazatPotrebu.Click += new System.EventHandler(this.bSmazatPotrebu_Click);
            // 
            // bZapsat
            // 
            resources.ApplyResources(this.bZapsat, "bZapsat");
            this.bZapsat.Name = "bZapsat";
            this.helpProvider.SetShowHelp(this.bZapsat, ((bool)(resources.GetObject("bZapsat.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bZapsat, resources.GetString("bZapsat.ToolTipTitle"));
            this.bZapsat.UseVisualStyleBackColor = true;
            this.bZapsat.Click += new System.EventHandler(this.bZapsat_Click);
            // 
            // bZavrit
            // 
            resources.ApplyResources(this.bZavrit, "bZavrit");
            this.bZavrit.Name = "bZavrit";
            this.helpProvider.SetShowHelp(this.bZavrit, ((bool)(resources.GetObject("bZavrit.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bZavrit, resources.GetString("bZavrit.ToolTipTitle"));
            this.bZavrit.UseVisualStyleBackColor = true;
            this.bZavrit.Click += new System.EventHandler(this.bZavrit_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.helpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // bZmenaPopis
            // 
            resources.ApplyResources(this.bZmenaPopis, "bZmenaPopis");
            this.bZmenaPopis.Name = "bZmenaPopis";
            this.helpProvider.SetShowHelp(this.bZmenaPopis, ((bool)(resources.GetObject("bZmenaPopis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bZmenaPopis, resources.GetString("bZmenaPopis.ToolTipTitle"));
            this.bZmenaPopis.UseVisualStyleBackColor = true;
            this.bZmenaPopis.Click += new System.EventHandler(this.bZmenaPopis_Click);
            // 
            // Limitky_HromadnaZmena
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel2);
            this.Name = "Limitky_HromadnaZmena";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Limitky_HromadnaZmena_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
