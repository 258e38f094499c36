// Stand-in for ComponentOne C1.Win.C1FlexGrid: the grid's event arguments and handlers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
        public bool Cancel { get; set; }
    }

    public class RangeEventArgs : EventArgs
    {
        internal RangeEventArgs(CellRange oldRange, CellRange newRange) { OldRange = oldRange; NewRange = newRange; }
        public CellRange OldRange { get; }
        public CellRange NewRange { get; }
        public bool Cancel { get; set; }
    }

    public class DragRowColEventArgs : EventArgs
    {
        internal DragRowColEventArgs(int col, int position) { Col = col; Position = position; }
        public int Col { get; }
        public int Position { get; }
        public bool Cancel { get; set; }
    }

    public class KeyEditEventArgs : KeyEventArgs
    {
        internal KeyEditEventArgs(int row, int col, KeyEventArgs e) : base(e.KeyData) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
    }

    public class KeyPressEditEventArgs : KeyPressEventArgs
    {
        /// <summary>
        /// The row argument is dropped and there is no Row property, unlike C1FlexGrid's
        /// KeyPressEditEventArgs, which carries both Row and Col.
        /// </summary>
        internal KeyPressEditEventArgs(int row, int col, char keyChar) : base(keyChar) { Col = col; }
        public int Col { get; }
    }

    public class ValidateEditEventArgs : CancelEventArgs
    {
        internal ValidateEditEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
    }

    public class SortColEventArgs : EventArgs
    {
        internal SortColEventArgs(int col, SortFlags order) { Col = col; Order = order; }
        public int Col { get; }
        public SortFlags Order { get; set; }
    }

    public class OwnerDrawCellEventArgs : EventArgs
    {
        readonly C1FlexGridBase grid;
        internal DrawCellFlags drawn;

        internal OwnerDrawCellEventArgs(C1FlexGridBase grid, Graphics graphics, int row, int col, CellStyle style, Rectangle bounds, string text, Image image)
        {
            this.grid = grid; Graphics = graphics; Row = row; Col = col; Style = style; Bounds = bounds; Text = text; Image = image;
        }
        public Graphics Graphics { get; }
        public int Row { get; }
        public int Col { get; }
        public Rectangle Bounds { get; }
        public CellStyle Style { get; set; }
        /// <summary>
        /// Text and Image are internal fields in this stub, so handlers can neither read nor
        /// replace them, whereas in C1FlexGrid both are public properties of the event arguments.
        /// </summary>
        internal string Text;
        internal Image Image;
        public bool Handled { get; set; }

        // draws the parts asked for now; the event handler then draws over them
        public void DrawCell(DrawCellFlags flags)
        {
            grid.PaintCell(Graphics, Row, Col, Style, Bounds, Text, Image, flags & ~drawn);
            drawn |= flags;
            if (drawn == DrawCellFlags.All) Handled = true;
        }
        public void DrawCell() => DrawCell(DrawCellFlags.All);
    }

    public delegate void RowColEventHandler(object sender, RowColEventArgs e);
    public delegate void RangeEventHandler(object sender, RangeEventArgs e);
    public delegate void DragRowColEventHandler(object sender, DragRowColEventArgs e);
    public delegate void KeyEditEventHandler(object sender, KeyEditEventArgs e);
    public delegate void KeyPressEditEventHandler(object sender, KeyPressEditEventArgs e);
    public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);
    public delegate void SortColEventHandler(object sender, SortColEventArgs e);
    public delegate void ValidateEditEventHandler(object sender, ValidateEditEventArgs e);
}
