namespace AspeSdilene.Enums
{
    public enum PR_typ_udrpc
    {
        Zadna = 0,
        ZadneDuplicity = 1,
        Auto = 2
    }
}
