/*
 * A borderless popup form shows a DataTable in a read-only grid where whole rows are selected, and
 * lets the user pick one row. One constructor anchors the popup to a cell of a host grid and
 * writes the chosen code back into that grid and a DataRow. The other anchors it below a text box
 * and stores the code in Kod for the caller to read. Click, Tab, Enter, Left or Right accept the
 * row, and Escape closes without a choice. Losing activation also ends the popup, through
 * Deactivate or the WM_NCACTIVATE check in WndProc.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace AspeClient.SdileneCtrls
{
    public class ucKategorieMultiColumnDropDown : AspeClient.Tools.AspeBaseForm
    {
        private int _row;
        private int _col;
        private bool _TlacitkoVBunce;
        private C1.Win.C1FlexGrid.C1FlexGrid _ctl;
        private C1.Win.C1FlexGrid.C1FlexGrid _flex;
        private DataRow _dr;
        /// <summary>
        /// Set before the first Hide in text-box mode, so later calls of Accept2 or the Deactivate
        /// handler skip hiding.
        /// </summary>
        private bool hide = false;

        /// <summary>
        /// Stays -1 unless a row is accepted in text-box mode, so it is still -1 after Escape or
        /// deactivation.
        /// </summary>
        private int _Kod = -1;
        public int Kod { get { return _Kod; } set { _Kod = value; } }

        /// <summary>
        /// Grid-cell mode: the popup is sized from the data and placed under the host cell at (row,
        /// col), and accepted values go to both the host grid and dr.
        /// </summary>
        public ucKategorieMultiColumnDropDown(C1.Win.C1FlexGrid.C1FlexGrid grid, int row, int col, DataTable dt,
                                              int maxRows, DataRow dr, bool TlacitkoVBunce)
        {
            _ctl = grid;
            _row = row;
            _col = col;
            _dr = dr;
            _TlacitkoVBunce = TlacitkoVBunce;

            _flex = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this._flex)).BeginInit();
            this._flex.Dock = System.Windows.Forms.DockStyle.Fill;
            this._flex.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this._flex.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this._flex.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this._flex.AllowEditing = false;
            this._flex.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
            this._flex.Rows.Count = dt.Rows.Count;
            this._flex.Cols.Fixed = 0;
            this._flex.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this._flex.TabIndex = 0;
            this._flex.Font = grid.Font;
            this._flex.Styles = grid.Styles;
            ((System.ComponentModel.ISupportInitialize)(this._flex)).EndInit();
            this.Controls.Add(this._flex);
            this._flex.DataSource = dt;
            // Hides the third column by giving it zero width, so the table must have at least
            // three columns.
            this._flex.Cols[2].Width = 0;

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;

            // The cell rectangle is converted to screen coordinates because Location of a
            // top-level form is in screen space.
            Rectangle r = grid.GetCellRect(row, col, true);
            r = grid.RectangleToScreen(r);

            Rectangle sc = Screen.PrimaryScreen.WorkingArea;

            this._flex.AutoSizeCols(4);

            // Width is the right edge of the last column plus 2 border pixels, and height is the
            // visible rows times the default row height plus 2. For example, maxRows 10, 25 rows
            // and a row size of 20 give height 202, and the scrollbar width is added because not
            // all rows fit.
            int rows = Math.Min(maxRows, this._flex.Rows.Count);
            int colCount = this._flex.Cols.Count;
            int width = this._flex.Cols[colCount - 1].Right + 2;
            int height = rows * this._flex.Rows.DefaultSize + 2;
            if (rows < this._flex.Rows.Count)
            {
                width += SystemInformation.VerticalScrollBarWidth;
            }
            ClientSize = new Size(width, height);

            bool bottomoveflow = false;
            bool leftoveflow = false;
            // With a button in the cell, the popup starts 15 pixels left of the cell's right edge.
            // On right overflow it shifts left by its whole width. On bottom overflow it moves up
            // by its height, so its bottom edge meets the cell's bottom.
            if (_TlacitkoVBunce)
            {
                if (sc.Right < r.X + width + r.Width - 15)  //15 je sirka buttonu
                    leftoveflow = true;
                if (sc.Bottom < r.Y + height + r.Height)
                    bottomoveflow = true;

                Location = new Point(r.Left + r.Width - 15 - (leftoveflow ? width : 0), r.Bottom - (bottomoveflow ? height : 0));
            }
            else
            {
                if (sc.Right < r.X + width)
                    leftoveflow = true;
                if (sc.Bottom < r.Y + height)
                    bottomoveflow = true;

                Location = new Point(r.Left - (leftoveflow ? width : 0), r.Bottom - (bottomoveflow ? height : 0));
            }

            // Deactivate is routed to the click handler, so in this mode losing focus accepts
            // whatever row is current.
            Deactivate += new EventHandler(_flex_Click);
            this._flex.Click += new EventHandler(_flex_Click);
            this._flex.KeyDown += new KeyEventHandler(_flex_KeyDown);
        }

        /// <summary>
        /// Text-box mode: the popup is placed 2 pixels left of and 2 pixels below the text box,
        /// with no screen-overflow checks, and is made at least widt wide.
        /// </summary>
        public ucKategorieMultiColumnDropDown(AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tb1, DataTable dt, int maxRows, int widt)
        {
            _flex = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this._flex)).BeginInit();
            this._flex.Dock = System.Windows.Forms.DockStyle.Fill;
            this._flex.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this._flex.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this._flex.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this._flex.AllowEditing = false;
            this._flex.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
            this._flex.Rows.Count = dt.Rows.Count;
            this._flex.Cols.Fixed = 0;
            this._flex.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this._flex.TabIndex = 0;
            this._flex.Font = tb1.Font;
            ((System.ComponentModel.ISupportInitialize)(this._flex)).EndInit();
            this.Controls.Add(this._flex);
            this._flex.DataSource = dt;
            // The first column is hidden, and the second and third get captions from string
            // resources.
            this._flex.Cols[0].Width = 0;
            this._flex.Cols[1].Caption = StringResource.LoadString("strZnacka");
            this._flex.Cols[2].Caption = StringResource.LoadString("strNazev");

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;

            Rectangle r = tb1.ClientRectangle;
            r = tb1.RectangleToScreen(r);

            Rectangle sc = Screen.PrimaryScreen.WorkingArea;

            this._flex.AutoSizeCols(4);
            // Stretches the last column when widt makes the form wider than the columns need.
            this._flex.ExtendLastCol = true;

            int rows = Math.Min(maxRows, this._flex.Rows.Count);
            int colCount = this._flex.Cols.Count;
            int width = this._flex.Cols[colCount - 1].Right + 2;
            int height = rows * this._flex.Rows.DefaultSize + 2;
            if (rows < this._flex.Rows.Count)
            {
                width += SystemInformation.VerticalScrollBarWidth;
            }
            // For example, a computed width of 180 with widt 250 gives a client width of 250.
            ClientSize = new Size(width < widt ? widt : width, height);

            Location = new Point(r.Left - 2, r.Bottom + 2);

            // Here Deactivate only hides the popup, so Kod keeps its value.
            Deactivate += new EventHandler(_flex_Deactivate2);
            this._flex.Click += new EventHandler(_flex_Click2);
            this._flex.KeyDown += new KeyEventHandler(_flex_KeyDown2);
        }

        void _flex_Click(object sender, EventArgs e)
        {
            Accept();
        }

        void _flex_Click2(object sender, EventArgs e)
        {
            Accept2();
        }

        /// <summary>
        /// Exceptions raised while hiding are discarded.
        /// </summary>
        void _flex_Deactivate2(object sender, EventArgs e)
        {
            try
            {
                if (!hide)
                {
                    hide = true;
                    this.Hide();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Down selects the first row when none is selected and there is more than one row. Down
        /// and Up leave e.Handled unset, so the grid's own navigation still runs.
        /// </summary>
        void _flex_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                    if (_flex.Row < 0 && _flex.Rows.Count > 1)
                    {
                        _flex.Row = 0;
                        break;
                    }
                    break;
                case Keys.Up:
                    break;
                // Clearing the row before Close means Accept, which Deactivate also calls, finds
                // no row and writes nothing.
                case Keys.Escape:
                    e.Handled = true;
                    _flex.Row = -1;
                    this.Close();
                    break;
                case Keys.Tab:
                case Keys.Enter:
                case Keys.Left:
                case Keys.Right:
                    e.Handled = true;
                    Accept();
                    break;
            }
        }

        void _flex_KeyDown2(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                    if (_flex.Row < 0 && _flex.Rows.Count > 1)
                    {
                        _flex.Row = 0;
                        break;
                    }
                    break;
                case Keys.Up:
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    _flex.Row = -1;
                    this.Close();
                    break;
                case Keys.Tab:
                case Keys.Enter:
                case Keys.Left:
                case Keys.Right:
                    e.Handled = true;
                    Accept2();
                    break;
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucKategorieMultiColumnDropDown));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ucKategorieMultiColumnDropDown
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "ucKategorieMultiColumnDropDown";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Copies the kod of the selected row into the host cell and into dr["k_kategorie"].
        /// Without the in-cell button, znacka also goes into the column to the left, so col must
        /// then be at least 1. The form is hidden, not closed.
        /// </summary>
        private void Accept()
        {
            if (_flex.Row > -1)
            {
                _dr["k_kategorie"] = _ctl[_row, _col] = _flex[_flex.Row, "kod"];
                if (!_TlacitkoVBunce)
                    _dr["k_kategorie-c_kategorie-znacka"] = _ctl[_row, (_col - 1)] = _flex[_flex.Row, "znacka"];
            }
            this.Hide();
        }

        private void Accept2()
        {
            // The cast requires the kod column to hold int values.
            if (_flex.Row > -1)
                Kod = (int)_flex[_flex.Row, "kod"];
            try
            {
                if (!hide)
                {
                    hide = true;
                    this.Hide();
                }
            }
            catch (Exception ex)
            {
            }
        }

        public static class NativeConstants
        {
            /// <summary>
            /// Windows message sent when a window's non-client area changes between active and
            /// inactive.
            /// </summary>
            public const Int32 WM_NCACTIVATE = 0x86;
        }

        /// <summary>
        /// After normal processing, a WM_NCACTIVATE arriving while the popup is visible closes it
        /// if the mouse cursor is outside its client area, such as a click on another window. A
        /// cursor inside the popup keeps it open.
        /// </summary>
        protected override void WndProc(ref Message m) {
           
            base.WndProc(ref m);
            if (m.Msg == NativeConstants.WM_NCACTIVATE)
            {
                if (this.Visible)
                {
                    if (!RectangleToScreen(DisplayRectangle).Contains(Cursor.Position))
                    {
                        Close();
                    }
                }
            }
        }
    }
}
