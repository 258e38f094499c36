namespace AspeSdilene.Enums
{
    /// <summary>
    /// Zadny and Rucne alias BezHarmonogramu (0), HGM and hgm alias SHarmonogramem (1); new values
    /// continue after Anotace (7).
    /// </summary>
    public enum Typ_Hgm
    {
        BezHarmonogramu = 0,
        SHarmonogramem = 1,
        // používá server (009, 012)
        DODAVEK = 2,
        VV = 3,
        // používá server (009, 012)
        CasoveSlovNormy = 4,
        // používá klient (029, rozpočet): jména z jiných verzí (aliasy) a hodnoty, které enum neměl
        Kooperace = 5,
        // používá klient (019): jména z jiných verzí (aliasy) a typ, který enum neměl
        HGM = SHarmonogramem,
        hgm = SHarmonogramem,
        Zadny = BezHarmonogramu,
        HGM_dynamicke_nekripl = 6,
        // používá klient (029, ucStromRozpadu3: odstup nové položky rozpadu): varianta bez typu harmonogramu se plánuje ručně,
        // u typu Anotace se zahájení počítá od data uzávěrky varianty (anotace)
        Rucne = BezHarmonogramu,
        Anotace = 7,
    }
}
