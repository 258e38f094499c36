// Stand-in for ComponentOne C1.Win.C1FlexGrid: the enumerations and values that the client names.
using System;

namespace C1.Win.C1FlexGrid
{
    public enum AllowDraggingEnum { None, Columns }
    public enum AllowFreezingEnum { Columns = 1, Both = 3 }
    /// <summary>
    /// Only RestrictRows exists here, while C1FlexGrid's AllowMergingEnum also has None, Free and
    /// other modes.
    /// </summary>
    public enum AllowMergingEnum { RestrictRows = 2 }
    public enum AllowResizingEnum { None, Columns, Both = 3, ColumnsUniform, RowsUniform }
    public enum AllowSortingEnum { None, SingleColumn }
    public enum AutoSearchEnum { None, FromTop, FromCursor }
    public enum BorderDirEnum { Vertical = 1, Both = 2 }
    public enum BorderStyleEnum { Flat = 1, Raised = 3 }
    /// <summary>
    /// TSUnchecked (4) is missing here, though C1FlexGrid's CheckEnum has it, so that state cannot
    /// be named; TSGrayed keeps its value of 5.
    /// </summary>
    public enum CheckEnum { None, Checked, Unchecked, TSChecked, TSGrayed = 5 }
    [Flags] public enum ClearFlags { Content = 1, Style = 2, UserData = 4, All = 7 }
    public enum DisplayEnum { Overlay = 2, None = 4 }
    public enum DragModeEnum { Manual, Automatic }
    [Flags] public enum DrawCellFlags { Background = 1, Border = 2, Content = 4, All = 7 }
    public enum DrawModeEnum { Normal, OwnerDraw }
    public enum DropModeEnum { Manual = 1 }
    public enum FocusRectEnum { None, Light, Heavy, Solid, Raised, Inset }
    public enum HitTestTypeEnum { None, Cell, ColumnHeader, RowHeader, ColumnResize }
    public enum KeyActionEnum { None, MoveDown, MoveAcross }
    public enum NodeTypeEnum { Parent = 1, FirstChild, LastChild, NextSibling, Child = 9, Outline }
    public enum SelectionModeEnum { Cell = 1, Row = 3, RowRange = 4, ListBox = 7 }
    public enum ShowButtonsEnum { WhenEditing, WhenFocused, Always, None, Editing, ShowForEditing, ExistingOnly, AbsoluteAlways }
    [Flags] public enum SortFlags { None = 0, Ascending = 1, Descending = 2 }
    [Flags] public enum StyleElementFlags { All = 1023, AllStyles = 1023 }
    public enum SubtotalPositionEnum { AboveData }
    public enum TextAlignEnum { LeftTop, LeftCenter, LeftBottom, CenterTop, CenterCenter, CenterBottom, RightTop, RightCenter, RightBottom, GeneralTop, GeneralCenter, GeneralBottom }
    public enum ImageAlignEnum { LeftCenter = 1, CenterCenter = 4 }
    [Flags] public enum TreeStyleFlags { Lines = 1, Symbols = 2, Leaf = 8, Dots = 16, Complete = 7, SimpleLeaf = 11, SymbolsLeaf = 10, CompleteLeaf = 15 }
}

namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    public enum BorderStyleEnum { None, FixedSingle, Fixed3D, Light3D }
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
