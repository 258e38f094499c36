namespace AspeClient
{
    partial class frmPravaTeldarelStop
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            C1.Win.C1TrueDBGrid.Style style1 = new C1.Win.C1TrueDBGrid.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPravaTeldarelStop));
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
            C1.Win.C1TrueDBGrid.Style style14 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style15 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style16 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style17 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style18 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style19 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style20 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style21 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style22 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style23 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style24 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Util.GridLines gridLines2 = new C1.Win.C1TrueDBGrid.Util.GridLines();
            C1.Win.C1TrueDBGrid.Style style25 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style26 = new C1.Win.C1TrueDBGrid.Style();
            this.asPanelBez = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.btnPriraditPuvodniPrava = new System.Windows.Forms.Button();
            this.asPanelS = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.c1TrueDBGrid2 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.btnOdebratPravaZapisu = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.asPanelBez.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
            this.asPanelS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid2)).BeginInit();
            this.SuspendLayout();
            // 
            // asPanelBez
            // 
            this.asPanelBez.BackColor = System.Drawing.Color.White;
            this.asPanelBez.Controls.Add(this.c1TrueDBGrid1);
            this.asPanelBez.Controls.Add(this.btnPriraditPuvodniPrava);
            this.asPanelBez.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelBez.HeaderHeight = 24;
            resources.ApplyResources(this.asPanelBez, "asPanelBez");
            this.asPanelBez.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelBez.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Text;
            this.asPanelBez.Name = "asPanelBez";
            this.toolTip.SetToolTipTitle(this.asPanelBez, resources.GetString("asPanelBez.ToolTipTitle"));
            // 
            // c1TrueDBGrid1
            // 
            this.c1TrueDBGrid1.AllowColSelect = false;
            this.c1TrueDBGrid1.AllowFilter = true;
            this.c1TrueDBGrid1.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.IndividualRows;
            this.c1TrueDBGrid1.AllowSort = true;
            this.c1TrueDBGrid1.AllowUpdate = false;
            this.c1TrueDBGrid1.AllowUpdateOnBlur = false;
            this.c1TrueDBGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1TrueDBGrid1.CaptionHeight = 17;
            this.c1TrueDBGrid1.CaptionStyle = style1;
            this.c1TrueDBGrid1.CollapseColor = System.Drawing.Color.Black;
            this.c1TrueDBGrid1.DataChanged = false;
            this.c1TrueDBGrid1.DeadAreaBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.c1TrueDBGrid1, "c1TrueDBGrid1");
            this.c1TrueDBGrid1.EditorStyle = style2;
            this.c1TrueDBGrid1.EvenRowStyle = style3;
            this.c1TrueDBGrid1.ExpandColor = System.Drawing.Color.Black;
            this.c1TrueDBGrid1.ExtendRightColumn = true;
            this.c1TrueDBGrid1.FetchRowStyles = true;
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
            this.c1TrueDBGrid1.MultiSelect = C1.Win.C1TrueDBGrid.MultiSelectEnum.None;
            this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.OddRowStyle = style10;
            this.c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid1.PrintInfo.PageSettings")));
            this.c1TrueDBGrid1.PrintInfo.ShowOptionsDialog = false;
            this.c1TrueDBGrid1.RecordSelectors = false;
            this.c1TrueDBGrid1.RecordSelectorStyle = style11;
            this.c1TrueDBGrid1.RecordSelectorWidth = 17;
            gridLines1.Color = System.Drawing.Color.DarkGray;
            gridLines1.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.c1TrueDBGrid1.RowDivider = gridLines1;
            this.c1TrueDBGrid1.RowHeight = 15;
            this.c1TrueDBGrid1.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1TrueDBGrid1.ScrollTips = false;
            this.c1TrueDBGrid1.SelectedStyle = style12;
            this.c1TrueDBGrid1.Style = style13;
            this.toolTip.SetToolTipTitle(this.c1TrueDBGrid1, resources.GetString("c1TrueDBGrid1.ToolTipTitle"));
            this.c1TrueDBGrid1.FetchRowStyle += new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(this.c1TrueDBGrid1_FetchRowStyle);
            this.c1TrueDBGrid1.Filter += new C1.Win.C1TrueDBGrid.FilterEventHandler(this.c1TrueDBGrid1_Filter);
            // 
            // btnPriraditPuvodniPrava
            // 
            resources.ApplyResources(this.btnPriraditPuvodniPrava, "btnPriraditPuvodniPrava");
            this.btnPriraditPuvodniPrava.Name = "btnPriraditPuvodniPrava";
            this.toolTip.SetToolTipTitle(this.btnPriraditPuvodniPrava, resources.GetString("btnPriraditPuvodniPrava.ToolTipTitle"));
            this.btnPriraditPuvodniPrava.UseVisualStyleBackColor = true;
            this.btnPriraditPuvodniPrava.Click += new System.EventHandler(this.btnPriraditPuvodniPrava_Click);
            // 
            // asPanelS
            // 
            this.asPanelS.BackColor = System.Drawing.Color.White;
            this.asPanelS.Controls.Add(this.c1TrueDBGrid2);
            this.asPanelS.Controls.Add(this.btnOdebratPravaZapisu);
            this.asPanelS.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelS.HeaderHeight = 24;
            resources.ApplyResources(this.asPanelS, "asPanelS");
            this.asPanelS.HomeLocation = new System.Drawing.Point(504, 12);
            this.asPanelS.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Text;
            this.asPanelS.Name = "asPanelS";
            this.toolTip.SetToolTipTitle(this.asPanelS, resources.GetString("asPanelS.ToolTipTitle"));
            // 
            // c1TrueDBGrid2
            // 
            this.c1TrueDBGrid2.AllowColSelect = false;
            this.c1TrueDBGrid2.AllowFilter = true;
            this.c1TrueDBGrid2.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.IndividualRows;
            this.c1TrueDBGrid2.AllowSort = true;
            this.c1TrueDBGrid2.AllowUpdate = false;
            this.c1TrueDBGrid2.AllowUpdateOnBlur = false;
            this.c1TrueDBGrid2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1TrueDBGrid2.CaptionHeight = 17;
            this.c1TrueDBGrid2.CaptionStyle = style14;
            this.c1TrueDBGrid2.CollapseColor = System.Drawing.Color.Black;
            this.c1TrueDBGrid2.DataChanged = false;
            this.c1TrueDBGrid2.DeadAreaBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.c1TrueDBGrid2, "c1TrueDBGrid2");
            this.c1TrueDBGrid2.EditorStyle = style15;
            this.c1TrueDBGrid2.EvenRowStyle = style16;
            this.c1TrueDBGrid2.ExpandColor = System.Drawing.Color.Black;
            this.c1TrueDBGrid2.ExtendRightColumn = true;
            this.c1TrueDBGrid2.FilterBar = true;
            this.c1TrueDBGrid2.FilterBarStyle = style17;
            this.c1TrueDBGrid2.FooterStyle = style18;
            this.c1TrueDBGrid2.GroupByCaption = "Drag a column header here to group by that column";
            this.c1TrueDBGrid2.GroupStyle = style19;
            this.c1TrueDBGrid2.HeadingStyle = style20;
            this.c1TrueDBGrid2.HighLightRowStyle = style21;
            this.c1TrueDBGrid2.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid2.Images"))));
            this.c1TrueDBGrid2.InactiveStyle = style22;
            this.c1TrueDBGrid2.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
            this.c1TrueDBGrid2.MultiSelect = C1.Win.C1TrueDBGrid.MultiSelectEnum.None;
            this.c1TrueDBGrid2.Name = "c1TrueDBGrid2";
            this.c1TrueDBGrid2.OddRowStyle = style23;
            this.c1TrueDBGrid2.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid2.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid2.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid2.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid2.PrintInfo.PageSettings")));
            this.c1TrueDBGrid2.PrintInfo.ShowOptionsDialog = false;
            this.c1TrueDBGrid2.RecordSelectors = false;
            this.c1TrueDBGrid2.RecordSelectorStyle = style24;
            this.c1TrueDBGrid2.RecordSelectorWidth = 17;
            gridLines2.Color = System.Drawing.Color.DarkGray;
            gridLines2.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.c1TrueDBGrid2.RowDivider = gridLines2;
            this.c1TrueDBGrid2.RowHeight = 15;
            this.c1TrueDBGrid2.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1TrueDBGrid2.ScrollTips = false;
            this.c1TrueDBGrid2.SelectedStyle = style25;
            this.c1TrueDBGrid2.Style = style26;
            this.toolTip.SetToolTipTitle(this.c1TrueDBGrid2, resources.GetString("c1TrueDBGrid2.ToolTipTitle"));
            this.c1TrueDBGrid2.Filter += new C1.Win.C1TrueDBGrid.FilterEventHandler(this.c1TrueDBGrid2_Filter);
            // 
            // btnOdebratPravaZapisu
            // 
            resources.ApplyResources(this.btnOdebratPravaZapisu, "btnOdebratPravaZapisu");
            this.btnOdebratPravaZapisu.Name = "btnOdebratPravaZapisu";
            this.toolTip.SetToolTipTitle(this.btnOdebratPravaZapisu, resources.GetString("btnOdebratPravaZapisu.ToolTipTitle"));
            this.btnOdebratPravaZapisu.UseVisualStyleBackColor = true;
            this.btnOdebratPravaZapisu.Click += new System.EventHandler(this.btnOdebratPravaZapisu_Click);
            // 
            // frmPravaTeldarelStop
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.asPanelS);
            this.Controls.Add(this.asPanelBez);
            this.Name = "frmPravaTeldarelStop";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmPravaTeldarelStop_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.asPanelBez.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
            this.asPanelS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource source1 = new System.Windows.Forms.BindingSource();
        private System.Windows.Forms.BindingSource source2 = new System.Windows.Forms.BindingSource();

        private System.Data.DataView view1;
        private System.Data.DataView view2;

        private string s1_filter = string.Empty;
        private string s2_filter = string.Empty;

        private string g1_FilterCol1Text = string.Empty;
        private string g1_FilterCol2Text = string.Empty;
        private string g2_FilterCol1Text = string.Empty;
        private string g2_FilterCol2Text = string.Empty;

        private int g1_sp_position;

        private int g2_sp_position;

        private C1.Win.C1TrueDBGrid.SortDirEnum g1_sort1 = C1.Win.C1TrueDBGrid.SortDirEnum.Asc;
        private C1.Win.C1TrueDBGrid.SortDirEnum g1_sort2;

        private C1.Win.C1TrueDBGrid.SortDirEnum g2_sort1 = C1.Win.C1TrueDBGrid.SortDirEnum.Asc;
        private C1.Win.C1TrueDBGrid.SortDirEnum g2_sort2;

        private string s1_sort = "jmeno ASC";
        private string s2_sort = "jmeno ASC";

        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelBez;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelS;
        private System.Windows.Forms.Button btnPriraditPuvodniPrava;
        private System.Windows.Forms.Button btnOdebratPravaZapisu;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid1;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid2;
    }
}
