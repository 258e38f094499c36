// Stand-in for ComponentOne C1.Win.C1FlexGrid: the enumerations that the client names.
using System;

namespace C1.Win.C1FlexGrid
{
    public enum AllowDraggingEnum { None, Columns, Rows, Both }
    public enum AllowFreezingEnum { None, Columns, Rows, Both }
    public enum AllowMergingEnum { None, Free, RestrictRows, RestrictCols, RestrictAll, FixedOnly, Spill, Nodes, Custom }
    public enum AllowResizingEnum { None, Columns, Rows, Both, ColumnsUniform, RowsUniform, BothUniform }
    public enum AllowSortingEnum { None, SingleColumn, MultiColumn, MoveDown, Custom }
    public enum AutoSearchEnum { None, FromTop, FromCursor }
    public enum BorderDirEnum { Horizontal, Vertical, Both }
    public enum BorderStyleEnum { None, Flat, Double, Raised, Inset, Groove, Fillet, Dotted }
    public enum CheckEnum { None, Checked, Unchecked, TSChecked, TSUnchecked, TSGrayed }
    [Flags] public enum ClearFlags { Content = 1, Style = 2, UserData = 4, All = 7 }
    public enum DisplayEnum { TextOnly, ImageOnly, Overlay, Stack, None }
    public enum DragModeEnum { Manual, Automatic, AutomaticCopy, AutomaticMove }
    [Flags] public enum DrawCellFlags { Background = 1, Border = 2, Content = 4, All = 7 }
    public enum DrawModeEnum { Normal, OwnerDraw }
    public enum DropModeEnum { None, Manual, Automatic }
    public enum FocusRectEnum { None, Light, Heavy, Solid, Raised, Inset }
    public enum HitTestTypeEnum { None, Cell, ColumnHeader, RowHeader, ColumnResize, RowResize, ColumnFreeze, RowFreeze, FilterIcon, Checkbox, EditButton, OutlineBar, OutlineTree }
    public enum KeyActionEnum { None, MoveDown, MoveAcross, MoveAcrossOut, Custom }
    public enum NodeTypeEnum { Root, Parent, FirstChild, LastChild, NextSibling, PreviousSibling, FirstSibling, LastSibling, Child, Outline }
    public enum SelectionModeEnum { Default, Cell, CellRange, Row, RowRange, Column, ColumnRange, ListBox, MultiRange, MultiExtended }
    public enum ShowButtonsEnum { WhenEditing, WhenFocused, Always, None, Editing, ShowForEditing, ExistingOnly, AbsoluteAlways }
    [Flags] public enum SortFlags { None = 0, Ascending = 1, Descending = 2, AsDisplayed = 4, IgnoreCase = 8, UseColSort = 16 }
    [Flags] public enum StyleElementFlags { None = 0, Font = 1, BackColor = 2, ForeColor = 4, TextAlign = 8, Format = 16, Border = 32, Margins = 64, WordWrap = 128, DataType = 256, ImageAlign = 512, All = 1023, AllStyles = 1023 }
    public enum SubtotalPositionEnum { AboveData, BelowData }
    public enum TextAlignEnum { LeftTop, LeftCenter, LeftBottom, CenterTop, CenterCenter, CenterBottom, RightTop, RightCenter, RightBottom, GeneralTop, GeneralCenter, GeneralBottom }
    public enum ImageAlignEnum { LeftTop, LeftCenter, LeftBottom, CenterTop, CenterCenter, CenterBottom, RightTop, RightCenter, RightBottom, Scale, Stretch, Tile, Hide }
    [Flags] public enum TreeStyleFlags { None = 0, Lines = 1, Symbols = 2, ButtonBar = 4, Leaf = 8, Dots = 16, Simple = 3, Complete = 7, SimpleLeaf = 11, SymbolsLeaf = 10, CompleteLeaf = 15 }
}

namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    public enum BorderStyleEnum { None, FixedSingle, Fixed3D, Light3D, XpThemes }
}

namespace C1.Win.C1FlexGrid.Classic
{
    // the client names this namespace in a using directive only
    internal static class NamespaceMarker { }
}

namespace C1.Win.C1FlexGrid.Design
{
    // the client names this namespace in a using directive only
    internal static class NamespaceMarker { }
}
