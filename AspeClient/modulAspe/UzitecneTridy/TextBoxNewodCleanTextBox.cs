using System;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;

using GemBox.Spreadsheet;
using System.Data;
namespace AspeClient.modulAspe.UzitecneTridy
{
    public class TextBoxNewodCleanTextBox : TextBox
    {
        #region Member variables

        C1FlexGrid _owner;
        int _row, _col; 
        char _pendingKey;
        bool _cancel;
        ISkeletAfter _skelet;

        // Raised when the user pastes into the editor
        public delegate void MPaste();
        public event MPaste MyPaste;
        #endregion

        #region overloaded constructors
        public TextBoxNewodCleanTextBox()
            : base()
        {
        }

        // Just to accept initial text value
        public TextBoxNewodCleanTextBox(string newText)
            : base()
        {
            this.Text = newText;
        }
        #endregion
        #region constructor

        /// <summary>
        /// The editor is added to the grid's controls, so its bounds use the grid's client
        /// coordinates.
        /// </summary>
        public TextBoxNewodCleanTextBox(C1FlexGrid owner, ISkeletAfter skelet) : base() 
        {
            _skelet = skelet;
            // editor starts invisible
            this.Visible = false;

            // remove border...
            this.AutoSize = false;
            this.BorderStyle = BorderStyle.None;

            // style: blue text
            this.ForeColor = Color.Blue;

            // no cancelling
            _pendingKey = '\0';
            _cancel = false;

            // keep track of our host grid,
            // add our editor to grid's control collection
            _owner = owner;
            _owner.Controls.Add(this);
        }
        #endregion
        #region public
        /// <summary>
        /// Replaces the text of the editor
        /// </summary>
        /// <param name="newText"></param>
        public void Reinit(string newText)
        {
            this.Text = newText;
        }

        public void StartEditing(int row, int col)
        {
            // save the current cell coordinates
            _row = row;
            _col = col;
            _cancel = false;

            // show editor over the selected cell
            Rectangle r = _owner.GetCellRect(row, col, true);
            // Keeps the editor one pixel inside the cell; for example, 80x20 becomes 79x19.
            r.Width--;
            r.Height--;
            Bounds = r;           

            // initialize contents
            this.Text = "";
            // Only printable characters above space count as a pending key. '\0' and space fall
            // back to the cell's current value.
            if (_pendingKey > ' ')
            {
                // handle hitting a key like a letter or number to
                // automatically start editing: since we don't get
                // first key stroke, we do it by hand here.
                this.Text = _pendingKey.ToString();
            }
            else
            {
                if (_owner[row, col] != null)
                {
                    this.Text = _owner[row, col].ToString();
                }
            }
            // text caret at the end
            this.Select(this.Text.Length, 0);

            // gain focus and select the whole text
            this.Visible = true;
            this.Select();
            // When the cell value was loaded, selecting the whole text overrides the caret placed
            // at the end, so the first typed character replaces the loaded text.
            if (_pendingKey <= ' ')
            {
                this.SelectionStart = 0;
                this.SelectionLength = this.Text.Length;
            }
        }
        #endregion
        private void InitializeComponent() { }
        protected override void OnContextMenuChanged(EventArgs e)
        {
            base.OnContextMenuChanged(e);
 
        }
        public override bool PreProcessMessage(ref Message m)
        {
            int iMsg = m.Msg;
            // 0x0100 is WM_KEYDOWN. The keypad decimal key is rewritten to the comma key before it
            // becomes a character, so OnKeyPress receives a comma unless the separator is ".".
            if (iMsg == 0x0100)
            {
                int selectionStart = this.SelectionStart;
                int wPar = m.WParam.ToInt32();
                if (wPar == (int)System.Windows.Forms.Keys.Decimal)
                {
                    if (GlobalObj.nfi.PercentDecimalSeparator != ".")
                    {
                        m.WParam = (IntPtr)System.Windows.Forms.Keys.Oemcomma;
                    }
                }

            }
            return base.PreProcessMessage(ref m);
        }

        protected void MoveCursor(Keys key)
        {
            int row = _owner.Row;
            int col = _owner.Col;

            // update row/col using keyboard
            switch (key)
            {
                case Keys.Tab:
                    col++;
                    break;
                case Keys.Up:
                    row--;
                    break;
                case Keys.Down:
                    row++;
                    break;
                case Keys.PageUp:
                    // Moves by the visible row count minus 2, measured by the first row's height.
                    // For example, 400 / 20 - 2 moves 18 rows.
                    row -= _owner.Height / _owner.Rows[0].Height - 2;
                    if (row < 1)
                        row = 1;
                    break;
                case Keys.PageDown:
                    row += _owner.Height / _owner.Rows[0].Height - 2;
                    if (row > _owner.Rows.Count - 1)
                        row = _owner.Rows.Count - 1;
                    break;
                case Keys.Return:
                    row += 1;
                    break;
                case Keys.Right:
                    col++;
                    break;
                case Keys.Left:
                    col--;
                    break;
                case Keys.End:
                    break;
                case Keys.Home:
                    break;
            }

            // keep the position within the grid
            if (row < _owner.Rows.Fixed)
                row = _owner.Rows.Fixed;
            if (col < _owner.Cols.Fixed)
                col = _owner.Cols.Fixed;
            if (row > _owner.Rows.Count - 1)
                row = _owner.Rows.Count - 1;
            if (col > _owner.Cols.Count - 1)
                col = _owner.Cols.Count - 1;

            _owner.Select(row, col);
        }

        // Handle navigation keys while editing
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // cancel if user hits the Escape key
                case Keys.Escape:
                    _cancel = true;
                    _owner.Select();
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    base.OnKeyDown(e);
                    break;
                // move selection when user hits navigation keys
                case Keys.Tab:
                case Keys.Return:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Up:
                case Keys.Down:
                    // Focusing the grid first raises Leave, which commits the edit before the
                    // selection moves.
                    _owner.Select();
                    e.Handled = true;
                    MoveCursor(e.KeyCode);
                    break;
                case Keys.Right:
                    // Move commit if we are on the last position of the text
                    if (this.SelectionStart == this.Text.Length)
                    {
                        _owner.Select();
                        e.Handled = true;
                        MoveCursor(e.KeyCode);
                    }
                    break;
                case Keys.Left:
                    // Move commit if we are on the first position of the text
                    if (this.SelectionStart == 0)
                    {
                        _owner.Select();
                        e.Handled = true;
                        MoveCursor(e.KeyCode);
                    }
                    break;
                default:

                    e.Handled = true;
                    base.OnKeyDown(e);
                    break;
            }
        }

        protected override void OnTextAlignChanged(EventArgs e)
        {
            base.OnTextAlignChanged(e);

        }

        // Finish editor (update grid contents)
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            string cislo = this.Text;
            if (_skelet != null && !_cancel)
            {
                string cena;
                // The callback's return value decides whether the cell is written, and its out
                // value replaces the typed text. When Escape set the flag, the callback is not
                // called and the cell is not written.
                _cancel=_skelet.AfterEdit(_row, _col, this.Text, out cena);
                cislo = cena;
            }
            // Without a callback, the raw text is stored as typed.
            if (!_cancel)
                _owner[_row, _col] = cislo; ;
            // Clearing the pending key makes the next StartEditing load the cell value unless
            // SetPendingKey is called again.
            _pendingKey = '\0';
            this.Visible = false;
            _owner.Focus();
        }
        protected override bool IsInputKey(Keys keyData)
        {
            // Treating Tab as an input key lets it reach OnKeyDown instead of moving focus to the
            // next control.
            if (keyData == Keys.Tab)
                return true;
            return base.IsInputKey(keyData);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            
            // Ctrl+V arrives in KeyPress as control character 22.
            if (Char.IsControl(e.KeyChar) && e.KeyChar == 22)//Ctrl+V
            {
                MyPaste();
            }
            switch (e.KeyChar)
            {
                // Tab, Enter and Esc were already acted on in OnKeyDown, so they never insert a
                // character.
                case '\t':// Tab-escape.
                case '\r':// Enter-escape.
                case '\x1b':// Esc-escape.
                    e.Handled = true;
                    break;
                // Backspace skips the numeric check, so deleting is always possible.
                case '\b':
                    base.OnKeyPress(e);
                    break;
                default:
                    // The new character is checked by appending it to the text. Any character that
                    // makes the text fail to parse as a decimal under GlobalObj.nfi is rejected. A
                    // lone "-" is let through so a negative number can be started.
                    string cislo = this.Text + e.KeyChar.ToString();
                    try
                    {
                        string decsep = GlobalObj.nfi.CurrencyDecimalSeparator;
                        string thousep = GlobalObj.nfi.CurrencyGroupSeparator;
                        cislo = cislo.Replace(".", decsep);
                        cislo = cislo.Replace(" ", thousep);
                        if(cislo.Trim()!="-")
                            Convert.ToDecimal(cislo,GlobalObj.nfi);
                        // A typed dot goes into the text as the culture's decimal separator.
                        if (e.KeyChar == '.')
                            e.KeyChar = decsep[0];

                        base.OnKeyPress(e);
                    }
                    catch
                    {
                        e.Handled = true;
                    }
                    break;
            }
        }

        public void SetPendingKey(char chr)
        {
            _pendingKey = chr;
        }
        public void UpdatePosition()
        {
            // get row bounds
            Rectangle r = _owner.GetCellRect(_row, _col, false);

            // start with client-rectangle of scrollable area only (not row/col titles)
            Rectangle rOwner = _owner.ClientRectangle;
            // The scrollable area starts at the first non-fixed column and row, or at 0 when there
            // are none.
            rOwner.X = (_owner.Cols.Fixed < _owner.Cols.Count) ? _owner.Cols[_owner.Cols.Fixed].Left : 0;
            rOwner.Y = (_owner.Rows.Fixed < _owner.Rows.Count) ? _owner.Rows[_owner.Rows.Fixed].Top : 0;
            rOwner.Width -= rOwner.X;
            rOwner.Height -= rOwner.Y;

            // intersect with the scrollable area
            r = Rectangle.Intersect(r, rOwner);
            // When the intersection is empty, the size stays 0 instead of going negative.
            if (r.Width > 0) r.Width--;
            if (r.Height > 0) r.Height--;

            this.Bounds = r;
        }
        protected override void WndProc(ref Message m)
        {
            int iMsg = m.Msg;
            // WM_PASTE never reaches the base control, so clipboard text is only inserted by the
            // MyPaste handler, including paste from the context menu.
            if (iMsg == 0x0302)//WM_PASTE
            {
                MyPaste();
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
