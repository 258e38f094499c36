namespace AspeServer.Interface.shared
{
    /// <summary>
    /// Stav třídění sloupce gridu v uloženém nastavení (NastaveniTrideni.stav), čtou ho
    /// xgrid a dzXGrid při skládání ORDER BY.
    /// </summary>
    public enum SortStatus
    {
        nic = 0,
        asc = 1,
        desc = 2
    }
}
