namespace AspeClient.modulCiselniky
{
    /// <summary>
    /// Druh uzlu stromu kategorií (UrovneTreeView, pgsCisKategorie), který strom předá uzlu
    /// (MyTreeNode, k_urovne): kořen stromu jako zavřená složka, nový uzel jako běžná položka.
    /// </summary>
    public enum ETreeNodeImage
    {
        CloseFolder = 0,
        DefaultItem = 1
    }
}
