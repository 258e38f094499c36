namespace AspeSdilene.Enums
{
    /// <summary>
    /// Typ objektu etapy (r_etapy_var.typ_objektu): server počítá objekty s isnull(typ_objektu, 0) = 0 jako SO
    /// (stavební objekty), ostatní jako PS (modulAldemex: "so", "ps").
    /// </summary>
    public enum TYP_OBJEKTU : byte
    {
        SO = 0,
    }
}
