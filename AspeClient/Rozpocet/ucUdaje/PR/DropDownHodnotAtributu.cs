/*
 * A borderless popup form that lists choices in its own grid just below a cell of a host grid and
 * writes the chosen value back into that cell. The constructor fills and sizes the grid,
 * preselects the row that matches the cell's current text, and places the form on screen under the
 * cell. A click, the form losing focus, or Tab, Enter, Left or Right call Accept, which copies the
 * first column of the selected row into the host cell and closes. Escape clears the selection and
 * then closes, so nothing is written. The hiding Show adds room for a horizontal scroll bar.
 */
namespace AspeClient.Rozpocet.ucUdaje.PR
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Data;
    using C1.Win.C1FlexGrid;

    using AspeClient.Tools;

    internal class DropDownHodnotAtributu : AspeBaseForm
    {


        private int _row, _col;
        private C1.Win.C1FlexGrid.C1FlexGrid _ctl;
        C1.Win.C1FlexGrid.C1FlexGrid _flex;


        internal DropDownHodnotAtributu(C1.Win.C1FlexGrid.C1FlexGrid grid, int row, int col, string[] choices, int maxRows)
        {
            // initialize grid
            _ctl = grid;
            _row = row; _col = col;
            _flex = new C1.Win.C1FlexGrid.C1FlexGrid();
            _flex.BeginInit();
            _flex.Dock = DockStyle.Fill;
            _flex.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            _flex.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            _flex.FocusRect = FocusRectEnum.None;
            _flex.ExtendLastCol = true;
            _flex.AllowEditing = false;
            _flex.AutoSearch = AutoSearchEnum.FromCursor;
            _flex.Rows.Count = choices.Length;
            _flex.Cols.Fixed = 0; _flex.Rows.Fixed = 0;
            _flex.KeyActionTab = KeyActionEnum.MoveDown;
            _flex.TabIndex = 0;
            _flex.Font = grid.Font;
            _flex.Styles = grid.Styles;

            _flex.EndInit();

            // fill up grid with entries from array
            for (int r = 0; r < choices.Length; r++)
            {
                // Each choice is split on '|' into one cell per field; Cols.Count is reset for
                // every choice, so the grid ends with as many columns as the last choice has
                // fields.
                string[] arquivo = choices[r].Split('|');
                _flex.Cols.Count = arquivo.Length;
                // fill up with sorted strings
                for (int c = 0; c < arquivo.Length; c++)
                    _flex[r, c] = arquivo[c];
            }

            // select current text in grid
            _flex.Row = -1;
            string sel = grid.GetDataDisplay(row, col);
            // The loop stops at the first row whose first column equals the host cell's displayed
            // text; with no match Row stays -1, and Accept writes nothing unless the user picks a
            // row.
            for (int r = 0; r < _flex.Rows.Count && _flex.Row < 0; r++)
                if (_flex.GetDataDisplay(r, 0) == sel)
                    _flex.Row = r;

            // initialize form
            this.Controls.Add(_flex);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.AutoSavePos = false;
            this.StartPosition = FormStartPosition.Manual;

            // position this form right below target cell
            Rectangle r2 = grid.GetCellRect(row, col, true);
            r2 = grid.RectangleToScreen(r2);
            // The cell rectangle is converted to screen coordinates because this top-level form
            // uses a manual start position.
            this.Location = new Point(r2.Left, r2.Bottom);
            _flex.AutoSizeCols(4);

            // set the size of the grid as needed
            int maxRowsDraw = Math.Min(maxRows, _flex.Rows.Count);
            // The host grid must have a column named "nazev_hodnoty"; its width sets the popup
            // width.
            int width = grid.Cols["nazev_hodnoty"].Width;
            // With maxRows 5 and 8 choices at a DefaultSize of 18 the height is 5*18+4 = 94, and
            // since 5 < 8 the width grows by a vertical scroll bar's width.
            int height = maxRowsDraw * _flex.Rows.DefaultSize + 4;
            if (maxRowsDraw < _flex.Rows.Count)
                width += System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
            this.ClientSize = new Size(width, height);

            // connect event handlers
            this.Deactivate += new EventHandler(_flex_Click);
            _flex.Click += new EventHandler(_flex_Click);
            _flex.KeyDown += new KeyEventHandler(_flex_KeyDown);
        }

        // accept choice when user clicks an item, closes form etc
        void _flex_Click(object sender, EventArgs e)
        {
            Accept();
        }
        void _flex_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                    // Down with no selection starts at the first row, but only when there is more
                    // than one row.
                    if (_flex.Row < 0 && _flex.Rows.Count > 1)
                        _flex.Row = 0;
                    break;
                case Keys.Up:
                    break;
                case Keys.Tab:
                case Keys.Enter:
                case Keys.Left:
                case Keys.Right:
                    e.Handled = true;
                    Accept();
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    // Row is set to -1 before Close so that an Accept triggered while the form
                    // closes finds no selection and leaves the host cell unchanged.
                    _flex.Row = -1;
                    this.Close();
                    break;
            }
        }
        void Accept()
        {
            // The value is written only when a row is selected.
            if (_flex.Row > -1)
                _ctl[_row, _col] = _flex[_flex.Row,0];
            this.Close();
        }

        // select best column width
        public new void Show()
        {
            // If the last column ends beyond the form's width, a horizontal scroll bar will
            // appear, so the height grows by its height and the last row stays visible.
            if (_flex.Cols[_flex.Cols.Count - 1].Right > this.Width)
                this.Height += System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
            base.Show();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DropDownHodnotAtributu));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // DropDownHodnotAtributu
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "DropDownHodnotAtributu";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
