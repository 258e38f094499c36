using System;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpis_Cinnosti
{
    partial class fPodpolozky
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        public static string configPod = "RozpisCinnosti_Pod130508";

        public fPodpolozky()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fPodpolozky));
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
            this.label1 = new System.Windows.Forms.Label();
            this.c1TrueDBGridPodpolozky = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridPodpolozky)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // c1TrueDBGridPodpolozky
            // 
            this.c1TrueDBGridPodpolozky.AllowArrows = false;
            this.c1TrueDBGridPodpolozky.AllowColSelect = false;
            this.c1TrueDBGridPodpolozky.AllowFilter = false;
            this.c1TrueDBGridPodpolozky.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.c1TrueDBGridPodpolozky.AllowSort = true;
            this.c1TrueDBGridPodpolozky.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.c1TrueDBGridPodpolozky.CaptionHeight = 17;
            this.c1TrueDBGridPodpolozky.CaptionStyle = style1;
            this.c1TrueDBGridPodpolozky.CollapseColor = System.Drawing.Color.Black;
            this.c1TrueDBGridPodpolozky.DataChanged = false;
            this.c1TrueDBGridPodpolozky.DeadAreaBackColor = System.Drawing.SystemColors.Control;
            this.c1TrueDBGridPodpolozky.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
            resources.ApplyResources(this.c1TrueDBGridPodpolozky, "c1TrueDBGridPodpolozky");
            this.c1TrueDBGridPodpolozky.EditorStyle = style2;
            this.c1TrueDBGridPodpolozky.EvenRowStyle = style3;
            this.c1TrueDBGridPodpolozky.ExpandColor = System.Drawing.Color.Black;
            this.c1TrueDBGridPodpolozky.FetchRowStyles = true;
            this.c1TrueDBGridPodpolozky.FilterBarStyle = style4;
            this.c1TrueDBGridPodpolozky.FooterStyle = style5;
            this.c1TrueDBGridPodpolozky.GroupByAreaVisible = false;
            this.c1TrueDBGridPodpolozky.GroupByCaption = "Drag a column header here to group by that column";
            this.c1TrueDBGridPodpolozky.GroupStyle = style6;
            this.c1TrueDBGridPodpolozky.HeadingStyle = style7;
            this.c1TrueDBGridPodpolozky.HighLightRowStyle = style8;
            this.c1TrueDBGridPodpolozky.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGridPodpolozky.Images"))));
            this.c1TrueDBGridPodpolozky.InactiveStyle = style9;
            this.c1TrueDBGridPodpolozky.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
            this.c1TrueDBGridPodpolozky.MultiSelect = C1.Win.C1TrueDBGrid.MultiSelectEnum.None;
            this.c1TrueDBGridPodpolozky.Name = "c1TrueDBGridPodpolozky";
            this.c1TrueDBGridPodpolozky.OddRowStyle = style10;
            this.c1TrueDBGridPodpolozky.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGridPodpolozky.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGridPodpolozky.PreviewInfo.ZoomFactor = 75D;            
            this.c1TrueDBGridPodpolozky.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGridPodpolozky.PrintInfo.PageSettings")));
            this.c1TrueDBGridPodpolozky.PrintInfo.ShowOptionsDialog = false;
            this.c1TrueDBGridPodpolozky.RecordSelectorStyle = style11;
            this.c1TrueDBGridPodpolozky.RecordSelectorWidth = 16;
            gridLines1.Color = System.Drawing.Color.DarkGray;
            gridLines1.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.c1TrueDBGridPodpolozky.RowDivider = gridLines1;
            this.c1TrueDBGridPodpolozky.RowHeight = 15;
            this.c1TrueDBGridPodpolozky.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1TrueDBGridPodpolozky.ScrollTips = false;
            this.c1TrueDBGridPodpolozky.SelectedStyle = style12;
            this.helpProvider.SetShowHelp(this.c1TrueDBGridPodpolozky, ((bool)(resources.GetObject("c1TrueDBGridPodpolozky.ShowHelp"))));
            this.c1TrueDBGridPodpolozky.Style = style13;
            this.toolTip.SetToolTipTitle(this.c1TrueDBGridPodpolozky, resources.GetString("c1TrueDBGridPodpolozky.ToolTipTitle"));
            this.c1TrueDBGridPodpolozky.ColResize += new C1.Win.C1TrueDBGrid.ColResizeEventHandler(this.c1TrueDBGridPodpolozky_ColResize);
            this.c1TrueDBGridPodpolozky.ColMove += new C1.Win.C1TrueDBGrid.ColMoveEventHandler(this.c1TrueDBGridPodpolozky_ColMove);
            this.c1TrueDBGridPodpolozky.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.c1TrueDBGridPodpolozky_KeyPress);
            // 
            // fPodpolozky
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.c1TrueDBGridPodpolozky);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fPodpolozky";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Deactivate += new System.EventHandler(this.fPodpolozky_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridPodpolozky)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGridPodpolozky;
        private AspeServer.Interface.NastaveniGridu nastaveniPod;
        private AspeServer.Interface.VzhledGridu vzhledPod;
        private ucRozpisCinnosti _rc;
    }
}
