namespace AspeSdilene.Enums
{
    /// <summary>
    /// Explicit numbers 0 to 30 with no gaps or aliases; appended members continue after C2_Dodatky
    /// (30).
    /// </summary>
    public enum TypCeny_PR
    {
        Naklad = 0,
        CenyPKV = 1,
        RozpadNaPotreby = 2,
        // používá server (009, 012)
        Agregace = 3,
        CBD = 4,
        En_0 = 5,
        En_1 = 6,
        Fixni = 7,
        HZ_prazdne = 8,
        HZ_predane = 9,
        OdhadovanehoCeniku = 10,
        Vypoctova = 11,
        // používá klient (029, rozpočet): jména z jiných verzí (aliasy) a hodnoty, které enum neměl
        Autorska = 12,
        Combo = 13,
        DetailniOcenovac = 14,
        LS = 15,
        LSAPR_Rozpisem = 16,
        PRKalkulace = 17,
        Pausal = 18,
        Pozice = 19,
        Realizacni = 20,
        Rozpad = 21,
        Rozpadem = 22,
        Rozpadova = 23,
        Rozpis = 24,
        Standardni = 25,
        UZIVATELOVA = 26,
        // používá klient (019, import R7): typy, které enum neměl
        HSV = 27,
        OHSV = 28,
        KRSV = 29,
        // používá klient (029, ucPRUdajeBindings)
        C2_Dodatky = 30,
    }
}
