namespace AspeSdilene.Enums
{
    /// <summary>
    /// MoveStart (2) and posunStart (6) are different values, and DragZacatku equals only
    /// posunStart.
    /// </summary>
    public enum VPDragAction
    {
        None = 0,
        MoveWhole = 1,
        MoveStart = 2,
        MoveEnd = 3,
        // používá server (009, 012)
        drag = 4,
        posunEnd = 5,
        posunStart = 6,
        // jména, jimiž volbu po tažení pruhu výrobního plánu čte frmDragOptions (033): posun začátku, konce, celého pruhu
        DragZacatku = posunStart,
        DragKonce = posunEnd,
        Posun = drag,
    }
}
