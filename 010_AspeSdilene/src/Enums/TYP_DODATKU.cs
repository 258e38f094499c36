namespace AspeSdilene.Enums
{
    public enum TYP_DODATKU
    {
        NAVRH = 0,
        INTERNI = 1,
        INVESTORSKY = 2
    }
}
