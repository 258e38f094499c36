namespace AspeSdilene.Struct
{
    public enum VOLBY_EXPORTU8
    {
        s_cenami = 0,
        jenNC = 1,
        jenOC = 2,
        bez_cen = 3,
        // používá klient (029, rozpočet): volby, které enum neměl
        VE_KATALOG = 4,
        VE_PROJEKTOVE_SDMH_9_A_VYZSI = 5,
        VE_SDMH_9_A_VYZSI = 6,
        VE_SDMH_STANDARDNI = 7,
    }

}
