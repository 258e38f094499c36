namespace AspeSdilene.Enums
{
    public enum TypPKV_C_KV_TYPY
    {
        neniZnamo = 0,
        Nc = 1,
        Oc = 2,
        SubdodavkaExterni = 3,
        SubdodavkaInterni = 4,
        Marze = 5,
        Zisk = 6,
        Neurceno = 7,
        CenaKC = Nc,
        RekapitulacePrenosuR = Oc,
        VysocinaVP = Marze,
        ReferencniCenaRC = 8,
        CenaCRP = 9,
        CenaPolC = 10,
        CenaVrC = 11
    }
}
