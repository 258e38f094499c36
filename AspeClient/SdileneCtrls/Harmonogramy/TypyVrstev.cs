namespace AspeClient.SdileneCtrls.Harmonogramy
{
    /// <summary>
    /// Vrstvy, ve kterych se prvky harmonogramu kresli pred rastrem
    /// (poradi kresleni dava Constants.Vrstvy).
    /// </summary>
    public enum TypyVrstev
    {
        KONCOVY_TEXT,
        VAZBY,
        MILNIKY,
        POPISKY,
        PRERUSENI
    }

    /// <summary>
    /// Strom (TreeViewACasOsa) zada prekresleni casove osy, napr. po rozbaleni nebo posunu uzlu.
    /// </summary>
    public delegate void PrekresliOsuCasuEventHandler(object sender, System.EventArgs e);
}
