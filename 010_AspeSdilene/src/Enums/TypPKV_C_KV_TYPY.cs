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
        Neurceno = 7
    }
}
