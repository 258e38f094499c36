using System;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.modulAspe.UzitecneTridy;
using C1.Win.C1FlexGrid;

namespace AspeClient.modulSouhrnyRozpocet
{
    /// <summary>
    /// Prosté textové pole nad buňkou gridu (vzorec bez koeficientů): StartEditing je položí na
    /// buňku, odchodem z pole se text zapíše do buňky (přes AfterEdit, je-li skelet), Esc úpravu zruší.
    /// Protějšek EditKoefInVzorec2 pro řádky bez koeficientů.
    /// </summary>
    public class CleanTextBoxForFlexiGrid : TextBox
    {
        private readonly C1FlexGrid _owner;
        private readonly ISkeletAfter _skelet;
        private int _row, _col;
        private bool _cancel;

        public CleanTextBoxForFlexiGrid(C1FlexGrid owner, ISkeletAfter skelet)
        {
            _owner = owner;
            _skelet = skelet;
            Visible = false;
            AutoSize = false;
            BorderStyle = BorderStyle.None;
            _owner.Controls.Add(this);
        }

        /// <summary>Text, kterým úprava začne.</summary>
        public void Reinit(string text)
        {
            Text = text ?? "";
        }

        public void StartEditing(int row, int col)
        {
            _row = row;
            _col = col;
            _cancel = false;
            Rectangle rc = _owner.GetCellRect(row, col, true);
            rc.Width -= 1;
            rc.Height -= 1;
            Bounds = rc;
            SelectionStart = Text.Length;
            SelectionLength = 0;
            Visible = true;
            Select();
        }

        /// <summary>Po posunu nebo změně velikosti gridu položí pole znovu na buňku.</summary>
        public void UpdatePosition()
        {
            Rectangle rc = _owner.GetCellRect(_row, _col, false);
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

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _cancel = true;
                _owner.Select();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                _owner.Select();
                e.Handled = true;
            }
            else
                base.OnKeyDown(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Tab || base.IsInputKey(keyData);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == '\t' || e.KeyChar == '\r' || e.KeyChar == (char)27)
                e.Handled = true;
            else
                base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            string hodnota = Text;
            if (!_cancel && _skelet != null)
            {
                string opraveny;
                _cancel = _skelet.AfterEdit(_row, _col, Text, out opraveny);
                hodnota = opraveny;
            }
            if (!_cancel)
                _owner[_row, _col] = hodnota;
            Visible = false;
            _owner.Focus();
        }
    }
}
