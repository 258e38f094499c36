// Stand-in for ComponentOne C1.Win.C1TrueDBGrid: the enumerations and values that the client names.
namespace C1.Win.C1TrueDBGrid
{
    public enum AlignHorzEnum { General, Near, Center, Far, Justify, Left, Right }
    public enum BackgroundPictureDrawModeEnum { Stretch = 2 }
    public enum CellTipEnum { NoCellTips, Floating = 2 }
    public enum DirectionAfterEnterEnum { MoveDown = 2 }
    public enum FlatModeEnum { Flat = 1 }
    public enum ForeGroundPicturePositionEnum { RightOfText = 3 }
    public enum LineStyleEnum { None, Single }
    public enum MarqueeEnum { DottedCellBorder, HighlightRow = 3, HighlightRowRaiseCell = 4 }
    public enum MultiSelectEnum { None, Simple }
    public enum PointAtEnum { NotInGrid, AtRowSelect = 4, AtColumnHeader = 6, AtDataArea = 9 }
    public enum PresentationEnum { ComboBox = 2, CheckBox = 4 }
    public enum RowSizingEnum { None, AllRows, IndividualRows }
    public enum SortDirEnum { None, Ascending, Descending, Asc = Ascending, Desc = Descending }
}

namespace C1.Win.C1TrueDBGrid.Printing
{
    // the client names this namespace in a using directive only
    internal static class NamespaceMarker { }
}
