// Stand-in for ComponentOne C1.Win.C1TrueDBGrid: the grid's event arguments and handlers.
using System;
using System.Drawing;

namespace C1.Win.C1TrueDBGrid
{
    public class ColEventArgs : EventArgs
    {
        public ColEventArgs(int colIndex) { ColIndex = colIndex; }
        public int ColIndex { get; }
        public C1DisplayColumn Column { get; internal set; }
    }

    public class BeforeColEditEventArgs : EventArgs
    {
        public BeforeColEditEventArgs(int colIndex, char keyChar) { ColIndex = colIndex; KeyChar = keyChar; }
        public int ColIndex { get; }
        public char KeyChar { get; }
        public bool Cancel { get; set; }
    }

    public class BeforeColUpdateEventArgs : EventArgs
    {
        public BeforeColUpdateEventArgs(int colIndex, object oldValue) { ColIndex = colIndex; OldValue = oldValue; }
        public int ColIndex { get; }
        public object OldValue { get; }
        public bool Cancel { get; set; }
    }

    public class CancelEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class ColMoveEventArgs : EventArgs
    {
        public ColMoveEventArgs(int colIndex, int position) { ColIndex = colIndex; Position = position; }
        public int ColIndex { get; }
        public int Position { get; }
        public bool Cancel { get; set; }
    }

    public class ColResizeEventArgs : EventArgs
    {
        public ColResizeEventArgs(int colIndex) { ColIndex = colIndex; }
        public int ColIndex { get; }
        public bool Cancel { get; set; }
    }

    public class FetchCellTipsEventArgs : EventArgs
    {
        public FetchCellTipsEventArgs(int row, int colIndex) { Row = row; ColIndex = colIndex; }
        public int Row { get; }
        public int ColIndex { get; }
        public string CellTip { get; set; }
    }

    public class FetchRowStyleEventArgs : EventArgs
    {
        public FetchRowStyleEventArgs(int row, Style style) { Row = row; CellStyle = style; }
        public int Row { get; }
        public Style CellStyle { get; }
    }

    public class FetchCellStyleEventArgs : EventArgs
    {
        public FetchCellStyleEventArgs(int row, int col, Style style) { Row = row; Col = col; CellStyle = style; }
        public int Row { get; }
        public int Col { get; }
        public Style CellStyle { get; }
    }

    public class FilterEventArgs : EventArgs
    {
        public FilterEventArgs(string condition) { Condition = condition; }
        public string Condition { get; }
    }

    public class FormatTextEventArgs : EventArgs
    {
        public FormatTextEventArgs(int row, int colIndex, string value) { Row = row; ColIndex = colIndex; Value = value; }
        public int Row { get; }
        public int ColIndex { get; }
        public string Value { get; set; }
    }

    public class OwnerDrawCellEventArgs : EventArgs
    {
        public OwnerDrawCellEventArgs(int row, int col, Graphics graphics, Rectangle cellRect, Style style, string text)
        {
            Row = row; Col = col; Graphics = graphics; CellRect = cellRect; Style = style; Text = text;
        }
        public int Row { get; }
        public int Col { get; }
        public Graphics Graphics { get; }
        public Rectangle CellRect { get; }
        public Style Style { get; }
        public string Text { get; set; }
        public bool Handled { get; set; }
    }

    public class RowColChangeEventArgs : EventArgs
    {
        public RowColChangeEventArgs(int lastRow, int lastCol) { LastRow = lastRow; LastCol = lastCol; }
        public int LastRow { get; }
        public int LastCol { get; }
    }

    public delegate void BeforeColEditEventHandler(object sender, BeforeColEditEventArgs e);
    public delegate void BeforeColUpdateEventHandler(object sender, BeforeColUpdateEventArgs e);
    public delegate void CancelEventHandler(object sender, CancelEventArgs e);
    public delegate void ColEventHandler(object sender, ColEventArgs e);
    public delegate void ColMoveEventHandler(object sender, ColMoveEventArgs e);
    public delegate void ColResizeEventHandler(object sender, ColResizeEventArgs e);
    public delegate void FetchCellTipsEventHandler(object sender, FetchCellTipsEventArgs e);
    public delegate void FetchRowStyleEventHandler(object sender, FetchRowStyleEventArgs e);
    public delegate void FetchCellStyleEventHandler(object sender, FetchCellStyleEventArgs e);
    public delegate void FilterEventHandler(object sender, FilterEventArgs e);
    public delegate void FormatTextEventHandler(object sender, FormatTextEventArgs e);
    public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);
    public delegate void RowColChangeEventHandler(object sender, RowColChangeEventArgs e);
}
