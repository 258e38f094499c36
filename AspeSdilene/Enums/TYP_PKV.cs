namespace AspeSdilene.Enums
{
    /// <summary>
    /// Typ PKV subdodávky faktury (typ_pkv z c_kv_typy, jak ho faktura drží v htPKVTyp po k_typ_pkv).
    /// Subdodávky faktury jsou jen typů 3 (externí, partneři) a 4 (interní, útvary); udajeFakturace
    /// u typu SDRUZENI otvírá číselník útvarů, u ostatních číselník partnerů, proto SDRUZENI je interní subdodávka.
    /// </summary>
    public enum TYP_PKV : byte
    {
        SDRUZENI = (byte)TypPKV_C_KV_TYPY.SubdodavkaInterni,
    }
}
