namespace AspeSdilene.Enums
{
    /// <summary>
    /// Typ PKV (sloupec typ_pkv z c_kv_typy), jak ho čte strom subdodávek (019 Subdodavky) z jiné verze.
    /// Subdodávky jsou v c_kv_typy typy 3 (externí, partneři) a 4 (interní, útvary), proto rsObh a rsOwnIn
    /// mají tato čísla; ostatní typy žádnému typ_pkv tohoto číselníku neodpovídají a mají vlastní hodnoty.
    /// </summary>
    public enum TypPKV_C_KV_RESTYP : byte
    {
        rsObh = (byte)TypPKV_C_KV_TYPY.SubdodavkaExterni,
        rsOwnIn = (byte)TypPKV_C_KV_TYPY.SubdodavkaInterni,
        rsOswTyp = 100,
        rsOwnOut = 101,
        rsOwnInLog = 102,
    }
}
