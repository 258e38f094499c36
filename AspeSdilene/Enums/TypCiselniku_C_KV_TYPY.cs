namespace AspeSdilene.Enums
{
    /// <summary>
    /// nezarazeno and NEURCEN alias neurceno (0), subd aliases Subd (15); new values continue after
    /// vysledky_testok (20).
    /// </summary>
    public enum TypCiselniku_C_KV_TYPY
    {
        neurceno = 0,
        Agregace = 1,
        Hmoty = 2,
        Mzdy = 3,
        Stroje = 4,
        Ostatni = 5,
        // používá server (009, 012)
        CC_FC_TTT = 6,
        NeceleniPKV = 7,
        c_MAT = 8,
        c_MECH = 9,
        c_NAD = 10,
        c_NENI = 11,
        c_PRACE = 12,
        c_URS = 13,
        // používá klient (019, 029): jména z jiných verzí (aliasy) a typy, které enum neměl
        nezarazeno = neurceno,
        NEURCEN = neurceno,
        MTZ = Hmoty, // materiálově-technické zásobování
        Mzda = Mzdy,
        KL_pom = 14,
        Subd = 15,
        subd = Subd,
        T0 = 16,
        vykony = 17,
        realizace = 18,
        Typovy_projekt = 19,
        vysledky_testok = 20,
        // používá klient (021)
        AGREGACE = Agregace, // 021 fAgregace.SpecifikaceAUlozeniKV (typ_ciselniku 1 = d_agregace)
    }
}
