/*
 * Shows a DataTable in a C1 TrueDBGrid as a pick-list dialog and hands back the row the user
 * chose. The constructor stores the table, per-column display settings and the name of a key
 * column. Load binds the grid, applies those settings and sorts by the first column. The toolbar
 * moves the current row, and the OK button or a double-click on a data cell accepts. On closing
 * with OK, the current grid row's key value is looked up in the table and the match is exposed
 * through SelectedRow; every other close ends as Cancel.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Globalization;
using QuareNia.Tools;
using C1.Win.C1TrueDBGrid;


namespace QuareNia.SdileneCtrls.Ja
{
	/// <summary>
	/// Summary description for frmDBGrid.
	/// </summary>
	public class frmDBGrid : QuareNia.Tools.AldemexBaseForm
	{
		/// <summary>
		/// Table bound to the grid and searched again on close; when null, Load leaves the grid
		/// unbound.
		/// </summary>
		System.Data.DataTable dtData = null;
		/// <summary>
		/// Display settings for one grid column, matched to columns by position only.
		/// </summary>
		public struct GridParam {
			public bool visible;
			public string caption;
			public int width;
		}
		/// <summary>
		/// Used only when its length equals the grid's display column count; any other length is
		/// ignored and the grid keeps its defaults.
		/// </summary>
		GridParam[] pars = null;
		/// <summary>
		/// Stays null unless the form closes with OK and the key value is found in the table.
		/// </summary>
		System.Data.DataRow selectedRow = null;
		public System.Data.DataRow SelectedRow { get { return selectedRow; } }
		/// <summary>
		/// Read from the grid and also used in the table filter, so it must name a column present
		/// in both.
		/// </summary>
		string indexColName = string.Empty;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList ilToolBar;
		protected System.Windows.Forms.ToolBar toolBar;
		protected System.Windows.Forms.ToolBarButton tlbFirst;
		protected System.Windows.Forms.ToolBarButton tlbPrev;
		protected System.Windows.Forms.ToolBarButton tlbNext;
		protected System.Windows.Forms.ToolBarButton tlbLast;
		private System.Windows.Forms.ToolBarButton toolBarSep1;
		protected System.Windows.Forms.ToolBarButton tlbOK;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid1;

		

        #region Constructors
        
		public frmDBGrid() {
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
		}

		public frmDBGrid( System.Data.DataTable table, GridParam[] gridParams, string indexColumn) {
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();

			dtData = table;
			pars = gridParams;
			indexColName = indexColumn;
		}

		
        #endregion

        #region Event Handlers and Assosiated Functions        


        /// <summary>
        /// Selects the current row whenever the selection changes, so that the row pointer
        /// follows a click made after scrolling with the mouse wheel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void c1TrueDBGrid1_SelChange(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            // A negative Row means there is no current row to select.
            if (c1TrueDBGrid1.Row >= 0)
            {
                // The handler is detached while it changes SelectedRows, so that change cannot
                // re-enter it; finally re-attaches it even if Add throws.
                this.c1TrueDBGrid1.SelChange -= new C1.Win.C1TrueDBGrid.CancelEventHandler(this.c1TrueDBGrid1_SelChange);
                try
                {
                    this.c1TrueDBGrid1.SelectedRows.Add(c1TrueDBGrid1.Row);
                }
                finally
                {
                    this.c1TrueDBGrid1.SelChange += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.c1TrueDBGrid1_SelChange);
                }
            }
        }


		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
            // A button without a matching Tag, such as the separator, falls through and does
            // nothing.
            switch (e.Button.Tag as string)
            {
                case "first":
                    c1TrueDBGrid1.MoveFirst();
                    break;
                case "prev":
                    c1TrueDBGrid1.MovePrevious();
                    break;
                case "next":
                    c1TrueDBGrid1.MoveNext();
                    break;
                case "last":
                    c1TrueDBGrid1.MoveLast();
                    break;
                case "ok":
                    // On a modal form, setting DialogResult closes it and runs
                    // frmDBGrid_FormClosing.
                    this.DialogResult = DialogResult.OK;
                    break;
            }

		}

		private void frmDBGrid_Load(object sender, System.EventArgs e)
		{
			if (dtData != null) {
				c1TrueDBGrid1.DataSource = dtData;
				// Example: a 3-column table with 3 params gets all three applied, while 2 params
				// for that table leave every column unchanged.
				if (pars != null && pars.Length == c1TrueDBGrid1.Splits[0].DisplayColumns.Count) {
					for (int i=0; i<pars.Length; i++) {
						c1TrueDBGrid1.Splits[0].DisplayColumns[i].Visible = pars[i].visible;
						c1TrueDBGrid1.Splits[0].DisplayColumns[i].DataColumn.Caption = pars[i].caption;
						c1TrueDBGrid1.Splits[0].DisplayColumns[i].Width = pars[i].width;
					}
				}
				// Runs whether or not the params were applied, and sorts by column 0 even if that
				// column is hidden.
				c1TrueDBGrid1.Splits[0].DisplayColumns[0].DataColumn.SortDirection = SortDirEnum.Ascending;
			}
		}

		private void c1TrueDBGrid1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Double-clicks on headers, the filter bar or other non-data parts do not accept.
			if (c1TrueDBGrid1.PointAt(e.X, e.Y) == PointAtEnum.AtDataArea) {
				this.DialogResult = DialogResult.OK;
			}
		}


		private void frmDBGrid_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
            // Any close other than OK, including the window's close box, is forced to Cancel, so
            // callers read SelectedRow only after OK.
            if (this.DialogResult == DialogResult.OK)
            {
                if (c1TrueDBGrid1.Row >= 0)
                {
                    string filter = string.Empty;

                    // The grid may be sorted or filtered, so the key is read from the visible row
                    // and matched in the table, not taken by position.
                    object value = c1TrueDBGrid1[c1TrueDBGrid1.Row, indexColName];
                    if (value is string)
                        value = ((string)value).Replace("'", "''");
                    // Builds a DataTable.Select expression from the current row's key. Strings are
                    // quoted with single quotes doubled above, e.g. O'Neil becomes Name =
                    // 'O''Neil'. Null keys use IS NULL, dates use #...#, GUIDs use Convert, and other
                    // values go in through their invariant-culture form, e.g. Id = 42.
                    if (value == null || value is DBNull)
                        filter = indexColName + " IS NULL";
                    else if (value is DateTime)
                        filter = indexColName + " = #" + ((DateTime)value).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffff", CultureInfo.InvariantCulture) + "#";
                    else if (value is Guid)
                        filter = indexColName + " = Convert('" + value.ToString() + "', 'System.Guid')";
                    else
                        filter = string.Format(CultureInfo.InvariantCulture, indexColName + " = " + (value is string ? "'{0}'" : "{0}"), value);

                    // If the key is not unique, the first match is taken; with no match the result
                    // falls back to Cancel.
                    DataRow[] filteredRows = dtData.Select(filter);
                    if (filteredRows.Length == 0)
                    {
                        this.DialogResult = DialogResult.Cancel;
                        return;
                    }
                    selectedRow = filteredRows[0];
                }
                else
                    this.DialogResult = DialogResult.Cancel;
            }
			else
				this.DialogResult = DialogResult.Cancel;
		}


        #endregion


		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// When called with false, only the base class is disposed and the components container
			// is left alone.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDBGrid));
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
            this.ilToolBar = new System.Windows.Forms.ImageList(this.components);
            this.toolBar = new System.Windows.Forms.ToolBar();
            this.tlbFirst = new System.Windows.Forms.ToolBarButton();
            this.tlbPrev = new System.Windows.Forms.ToolBarButton();
            this.tlbNext = new System.Windows.Forms.ToolBarButton();
            this.tlbLast = new System.Windows.Forms.ToolBarButton();
            this.toolBarSep1 = new System.Windows.Forms.ToolBarButton();
            this.tlbOK = new System.Windows.Forms.ToolBarButton();
            this.c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ilToolBar
            // 
            this.ilToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilToolBar.ImageStream")));
            this.ilToolBar.TransparentColor = System.Drawing.Color.Transparent;
            this.ilToolBar.Images.SetKeyName(0, "aldemex-ikony_03.png");
            this.ilToolBar.Images.SetKeyName(1, "aldemex-ikony_05.png");
            this.ilToolBar.Images.SetKeyName(2, "aldemex-ikony_07.png");
            this.ilToolBar.Images.SetKeyName(3, "aldemex-ikony_09.png");
            this.ilToolBar.Images.SetKeyName(4, "Ok_Icon.png");
            // 
            // toolBar
            // 
            resources.ApplyResources(this.toolBar, "toolBar");
            this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tlbFirst,
            this.tlbPrev,
            this.tlbNext,
            this.tlbLast,
            this.toolBarSep1,
            this.tlbOK});
            this.toolBar.Divider = false;
            this.toolBar.ImageList = this.ilToolBar;
            this.toolBar.Name = "toolBar";
            this.helpProvider.SetShowHelp(this.toolBar, ((bool)(resources.GetObject("toolBar.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.toolBar, resources.GetString("toolBar.ToolTipTitle"));
            this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
            // 
            // tlbFirst
            // 
            resources.ApplyResources(this.tlbFirst, "tlbFirst");
            this.tlbFirst.Name = "tlbFirst";
            this.tlbFirst.Tag = "first";
            // 
            // tlbPrev
            // 
            resources.ApplyResources(this.tlbPrev, "tlbPrev");
            this.tlbPrev.Name = "tlbPrev";
            this.tlbPrev.Tag = "prev";
            // 
            // tlbNext
            // 
            resources.ApplyResources(this.tlbNext, "tlbNext");
            this.tlbNext.Name = "tlbNext";
            this.tlbNext.Tag = "next";
            // 
            // tlbLast
            // 
            resources.ApplyResources(this.tlbLast, "tlbLast");
            this.tlbLast.Name = "tlbLast";
            this.tlbLast.Tag = "last";
            // 
            // toolBarSep1
            // 
            this.toolBarSep1.Name = "toolBarSep1";
            this.toolBarSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tlbOK
            // 
            resources.ApplyResources(this.tlbOK, "tlbOK");
            this.tlbOK.Name = "tlbOK";
            this.tlbOK.Tag = "ok";
            // 
            // c1TrueDBGrid1
            // 
            this.c1TrueDBGrid1.AllowColMove = false;
            this.c1TrueDBGrid1.AllowColSelect = false;
            this.c1TrueDBGrid1.AllowFilter = true;
            this.c1TrueDBGrid1.AllowRowSelect = false;
            this.c1TrueDBGrid1.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1TrueDBGrid1.AllowSort = true;
            this.c1TrueDBGrid1.AllowUpdate = false;
            this.c1TrueDBGrid1.AllowUpdateOnBlur = false;
            this.c1TrueDBGrid1.CaptionHeight = 17;
            this.c1TrueDBGrid1.CaptionStyle = style1;
            this.c1TrueDBGrid1.CollapseColor = System.Drawing.Color.Black;
            this.c1TrueDBGrid1.DataChanged = false;
            this.c1TrueDBGrid1.DeadAreaBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.c1TrueDBGrid1, "c1TrueDBGrid1");
            this.c1TrueDBGrid1.EditDropDown = false;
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
            this.c1TrueDBGrid1.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
            this.c1TrueDBGrid1.MultiSelect = C1.Win.C1TrueDBGrid.MultiSelectEnum.Simple;
            this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.OddRowStyle = style10;
            this.c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75;
            this.c1TrueDBGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid1.PrintInfo.PageSettings")));
            this.c1TrueDBGrid1.PrintInfo.ShowOptionsDialog = false;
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
            this.c1TrueDBGrid1.SelChange += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.c1TrueDBGrid1_SelChange);
            this.c1TrueDBGrid1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.c1TrueDBGrid1_MouseDoubleClick);
            // 
            // frmDBGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.c1TrueDBGrid1);
            this.Controls.Add(this.toolBar);
            this.Name = "frmDBGrid";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDBGrid_FormClosing);
            this.Load += new System.EventHandler(this.frmDBGrid_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        #endregion
    }
}
