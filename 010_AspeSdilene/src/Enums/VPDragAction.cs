namespace AspeSdilene.Enums
{
    public enum VPDragAction
    {
        None = 0,
        MoveWhole = 1,
        MoveStart = 2,
        MoveEnd = 3
    }
}
