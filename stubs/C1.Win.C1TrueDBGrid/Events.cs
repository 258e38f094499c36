// Stand-in for ComponentOne C1.Win.C1TrueDBGrid: the grid's event arguments and handlers.
using System;

namespace C1.Win.C1TrueDBGrid
{
    public class ColEventArgs : EventArgs
    {
        internal ColEventArgs(int colIndex) { ColIndex = colIndex; }
        public int ColIndex { get; }
    }

    public class BeforeColEditEventArgs : EventArgs
    {
        internal BeforeColEditEventArgs(int colIndex) { ColIndex = colIndex; }
        public int ColIndex { get; }
        public bool Cancel { get; set; }
    }

    public class BeforeColUpdateEventArgs : EventArgs
    {
        internal BeforeColUpdateEventArgs(int colIndex) { ColIndex = colIndex; }
        public int ColIndex { get; }
        public bool Cancel { get; set; }
    }

    public class CancelEventArgs : EventArgs
    {
        /// <summary>
        /// No Cancel property here, unlike the C1TrueDBGrid class, whose handlers set Cancel to
        /// stop the action.
        /// </summary>
        internal CancelEventArgs() { }
    }

    public class ColMoveEventArgs : EventArgs
    {
        internal ColMoveEventArgs(int colIndex, int position) { ColIndex = colIndex; Position = position; }
        public int ColIndex { get; }
        public int Position { get; }
        public bool Cancel { get; set; }
    }

    public class ColResizeEventArgs : EventArgs
    {
        internal ColResizeEventArgs(int colIndex) { ColIndex = colIndex; }
        public int ColIndex { get; }
        public bool Cancel { get; set; }
    }

    public class FetchCellTipsEventArgs : EventArgs
    {
        internal FetchCellTipsEventArgs(int row, int colIndex) { Row = row; ColIndex = colIndex; }
        public int Row { get; }
        public int ColIndex { get; }
        public string CellTip { get; set; }
    }

    public class FetchRowStyleEventArgs : EventArgs
    {
        internal FetchRowStyleEventArgs(int row, Style style) { Row = row; CellStyle = style; }
        public int Row { get; }
        public Style CellStyle { get; }
    }

    public class FetchCellStyleEventArgs : EventArgs
    {
        internal FetchCellStyleEventArgs(int row, int col, Style style) { Row = row; Col = col; CellStyle = style; }
        public int Row { get; }
        public int Col { get; }
        public Style CellStyle { get; }
    }

    public class FilterEventArgs : EventArgs
    {
        internal FilterEventArgs(string condition) { Condition = condition; }
        public string Condition { get; }
    }

    public class FormatTextEventArgs : EventArgs
    {
        internal FormatTextEventArgs(int row, int colIndex, string value) { Row = row; ColIndex = colIndex; Value = value; }
        public int Row { get; }
        public int ColIndex { get; }
        public string Value { get; set; }
    }

    // the client's handlers paint the cell themselves or set Handled
    public class OwnerDrawCellEventArgs : EventArgs
    {
        /// <summary>
        /// No Graphics or cell rectangle here, unlike the C1TrueDBGrid class, which hands the
        /// handler both to paint with.
        /// </summary>
        internal OwnerDrawCellEventArgs(int row, int col, Style style) { Row = row; Col = col; Style = style; }
        public int Row { get; }
        public int Col { get; }
        public Style Style { get; }
        public bool Handled { get; set; }
    }

    public class RowColChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Empty in this stub; the C1TrueDBGrid arguments carry the previous row and column.
        /// </summary>
        internal RowColChangeEventArgs() { }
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
