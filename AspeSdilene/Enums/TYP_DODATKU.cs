namespace AspeSdilene.Enums
{
    /// <summary>
    /// Aktualni, Dodatek and ZadostOZmenu take 6 to 8; the mixed-case names below only alias 0 to
    /// 2.
    /// </summary>
    public enum TYP_DODATKU
    {
        NAVRH = 0,
        INTERNI = 1,
        INVESTORSKY = 2,
        // používá server (009, 012)
        TDO_EXTERNI_DODATEK = 3,
        TDO_INTERNI_DODATEK = 4,
        TDO_ZADNY = 5,
        // používá klient (029, rozpočet): jména z jiných verzí (aliasy) a hodnoty, které enum neměl
        Aktualni = 6,
        Dodatek = 7,
        ZadostOZmenu = 8,
        // používá klient (035, 037): jména z jiných verzí
        Investor = INVESTORSKY,
        Investice = INVESTORSKY,
        Interni = INTERNI,
        Navrh = NAVRH,
    }
}
