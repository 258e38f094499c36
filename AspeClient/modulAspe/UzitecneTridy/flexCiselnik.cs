/*
 * Hosts the inherited lookup text box as an in-cell editor over a C1FlexGrid, placed over a tree
 * row's cell with space left for the row's indentation. StartEditing positions it and focuses the
 * inner likeTextBox. Tab, Enter, arrows and paging keys focus the grid and move its selection
 * through MoveCursor, and OnLeave hides the editor and returns focus to the grid without writing a
 * value to the cell. An Enter on an empty likeTextBox and VyvolejDialog hand over to the inherited
 * selection handling.
 */
#define TIMER_PRO_ZOBRAZOVANI_IKON

using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using AspeClient.Tools;
using C1.Win.C1FlexGrid;
using Crownwood.Magic.Menus;
using System.Text;
using C1.Win.C1List;
using Aldemex.Dms;
using static System.Windows.Forms.TreeListView;
using AspeSdilene;
using AspeClient.modulCiselniky;

namespace AspeClient.modulAspe.UzitecneTridy
{
	public class flexCiselnik : ucAutoLookUpTextBox
{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private C1FlexGrid _owner; // underlying grid control
		private int _row, _col;    // cell coordinates
		private char _pendingKey;  // key passed to StartEditing

		/// <summary>
		/// Row at which the current edit started, set together with _row by StartEditing.
		/// </summary>
		public int _InitRow;
		  

		public flexCiselnik(C1FlexGrid owner)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // In the designer the grid is neither attached nor used; at run time the editor is
            // added hidden to the grid's Controls.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                Visible = false;
                ForeColor = Color.Blue;
                _pendingKey = (char)0;

                _owner = owner;
                _owner.Controls.Add(this);
                likeTextBox.TabNaLikeObslouzitPomoci_BylZavolanTabNaLike = true;
            }
		}

        /// <summary>
        /// metoda ktera se vyvola z parenta cte, misto toho abych to startoval v Enteru parent
        /// vlastnou metodou.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
		public void StartEditing(int row, int col)
		{
			_row = row; _col = col;
            _InitRow = row;
			Rectangle rc = _owner.GetCellRect(row, col, true);
            CellStyle cs = _owner.GetCellStyleDisplay(row, col);
			rc.Width -= 1; rc.Height -= 1;
            // Moves the left edge right by 13 pixels per tree level, counted from 1, plus 16: a
            // level-0 node gives 29 pixels and a level-2 node 55, and the width shrinks by the
            // same amount.
            int novyX = 13 * (_owner.Rows[_row].Node.Level + 1) + 16;
            rc.X = rc.X + novyX;
            rc.Width = rc.Width - novyX;
			Bounds = rc;	
			Visible = true;
            Enabled = true;
            // Focus then goes on to the inner likeTextBox, so typing lands in the lookup field.
            this.Select();
            this.Focus();
            likeTextBox.Focus();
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(flexCiselnik));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // likeTextBox
            // 
            this.likeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.likeTextBox, "likeTextBox");
            this.toolTip.SetToolTipTitle((System.Windows.Forms.Control)(this.likeTextBox), resources.GetString("likeTextBox.ToolTipTitle"));
            this.likeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.likeTextBox_KeyDown);
            // 
            // buttonVyber
            // 
            this.buttonVyber.FlatAppearance.BorderSize = 0;
            this.toolTip.SetToolTipTitle((System.Windows.Forms.Control)(this.buttonVyber), resources.GetString("buttonVyber.ToolTipTitle"));
            this.buttonVyber.Click += new System.EventHandler(this.buttonVyber_Click);
            // 
            // flexCiselnik
            // 
            this.BorderColor = System.Drawing.SystemColors.Control; 
            this.Name = "flexCiselnik";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        protected void MoveCursor(Keys key)
        {
            // Target is relative to the grid's current Row and Col and is kept inside the
            // non-fixed rows and columns; End and Home leave it unchanged.
            int row = _owner.Row, col = _owner.Col;
            switch(key)
            {
                case Keys.Tab: col++; break;
                case Keys.Up: row--; break;
                case Keys.Down: row++; break;
                case Keys.PageUp: row-=10; break;
                case Keys.PageDown: row+=10; break;
                case Keys.Enter: col++; break;
                case Keys.Right: col++; break;
                case Keys.Left: col--; break;
                case Keys.End: 
                    break;
                case Keys.Home: 
                    break;
            }

            if (row < _owner.Rows.Fixed)
                row = _owner.Rows.Fixed ;

            if (col < _owner.Cols.Fixed)
                col = _owner.Cols.Fixed ;

            if (row > (_owner.Rows.Count -1))
                row = _owner.Rows.Count - 1;

            if (col > (_owner.Cols.Count -1))
                col = _owner.Cols.Count - 1;

            _owner.Select(row, col);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // There is no cancel flag here, so Escape ends the edit just as leaving does, by
                // returning focus to the grid.
                case Keys.Escape:
                    _owner.Select();
                    e.Handled = true;
                    break;
                case Keys.Tab:
                case Keys.Enter:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Up:
                case Keys.Down:
                    _owner.Select();
                    e.Handled = true;
                    MoveCursor(e.KeyCode);
                    break;
                default: base.OnKeyDown(e); break;
            }
        }

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			// Reset so the next StartEditing begins without a leftover key.
			_pendingKey = (char)0;
			Visible = false;
			_owner.Focus();
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// We want to allow Tab
			if(keyData == Keys.Tab)
				return true;
			else
				return base.IsInputKey(keyData);
		}

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            switch(e.KeyChar)
            {
                case '\t': 
                case '\r': 
                case (char)27: 
                    e.Handled = true;
                    break;
                default:
                    base.OnKeyPress(e);
                    break;
            }
        }

        // set a key to get passed to the editor in OnGotFocus
        public void SetPendingKey(char chr)
        {
            _pendingKey = chr;
        }

        /// <summary>
        /// Moves the grid selection one column right, as Tab does in OnKeyDown, but without first
        /// focusing the grid.
        /// </summary>
        public override void BylZavolanTabNaLike()
        {
            MoveCursor(Keys.Tab);
        }

		// call this when the parent grid is resized, scrolled, or
		// anything else that causes the editor to move.
        public void UpdatePosition()
        {
            // position editor over cell
            Rectangle rc = _owner.GetCellRect(_row, _col, false);
            // Clips the cell rectangle to the area right of and below the fixed columns and rows;
            // unlike StartEditing, no indentation offset is applied.
            Rectangle rcc = _owner.ClientRectangle;

            rcc.X = _owner.Cols[_owner.Cols.Fixed].Left;
            rcc.Y = _owner.Rows[_owner.Rows.Fixed].Top;
            rcc.Width -= rcc.X;
            rcc.Height -= rcc.Y;

            rc = Rectangle.Intersect(rc, rcc);
            if (rc.Width > 0) rc.Width--;
            if (rc.Height > 0) rc.Height--;
            Bounds = rc;
        }

        public override bool PreProcessMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x102: //WM_CHAR
                    // WM_CHAR messages reaching this control are reported as handled unless the
                    // character code is 9 (Tab).
                    if (m.WParam.ToInt32() != 9)
                        return true;
                    break;
            }

            return base.PreProcessMessage(ref m);
        }

        /// <summary>
        /// Wired to buttonVyber in InitializeComponent; it only moves focus to likeTextBox.
        /// </summary>
        private void buttonVyber_Click(object sender, EventArgs e)
        {
            this.likeTextBox.Select();
            this.likeTextBox.Focus();
        }

        private void likeTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter on an empty lookup field opens the selection through the inherited
                // switchOtevreniCiselnikuProVyber.
                if (this.likeTextBox.Text == "")
                {
                    this.switchOtevreniCiselnikuProVyber();
                }
            }
        }

        public void VyvolejDialog()
        {
            // The base. prefix runs the inherited button handler, not the private
            // buttonVyber_Click above that only focuses the text box.
            base.buttonVyber_Click(null, EventArgs.Empty);
        }
    }
}
