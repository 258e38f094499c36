// Stand-in for ComponentOne C1.Win.C1TrueDBGrid: the enumerations that the client names.
namespace C1.Win.C1TrueDBGrid
{
    public enum AlignHorzEnum { General, Near, Center, Far, Justify, Left, Right }
    public enum AlignVertEnum { Top, Center, Bottom }
    public enum BackgroundPictureDrawModeEnum { Center, Tile, Stretch }
    public enum CellTipEnum { NoCellTips, Anchored, Floating }
    public enum DirectionAfterEnterEnum { MoveNone, MoveRight, MoveDown, MoveLeft, MoveUp }
    public enum FlatModeEnum { Standard, Flat, PopUp, System }
    public enum ForeGroundPicturePositionEnum { Near, Far, LeftOfText, RightOfText, TopOfText, BottomOfText, PictureOnly }
    public enum LineStyleEnum { None, Single, Double, Raised, Inset }
    public enum MarqueeEnum { DottedCellBorder, SolidCellBorder, HighlightCell, HighlightRow, HighlightRowRaiseCell, NoMarquee, FloatingEditor, DottedRowBorder }
    public enum MultiSelectEnum { None, Simple, Extended }
    public enum PointAtEnum { NotInGrid, AtCaption, AtSplitHeader, AtSplitSizeBox, AtRowSelect, AtRowSize, AtColumnHeader, AtColumnFooter, AtColumnSize, AtDataArea, AtGroupArea, AtGroupHeader, AtEmptyColumn, AtEmptyRow, AtFilterBar }
    public enum PresentationEnum { Normal, RadioButton, ComboBox, SortedComboBox, CheckBox }
    public enum RowSizingEnum { None, AllRows, IndividualRows }
    public enum SortDirEnum { None, Ascending, Descending, Asc = Ascending, Desc = Descending }
}

namespace C1.Win.C1TrueDBGrid.Printing
{
    // the client names this namespace in a using directive only
    internal static class NamespaceMarker { }
}
