namespace AspeClient.TiskyExcel.MB
{
    /// <summary>
    /// Stavy, podle kterých TSRekapitulaceCerpRozpEE volí výpočet cen čerpání (v žádném souboru nebyl; napsáno z volajícího).
    /// </summary>
    public static class Status
    {
        /// <summary>
        /// Režim kompatibility výpočtu: Scetno = cena se počítá jako množství × jednotková cena (a zaokrouhlí se),
        /// Sdileno = cena se bere uložená v datech. Sestava začíná s hodnotou 1.
        /// </summary>
        public enum StatusKompability : byte
        {
            Sdileno = 0,
            Scetno = 1
        }
    }
}
