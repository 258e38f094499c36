namespace AspeSdilene.Enums
{
    public enum PR_typ_pcis
    {
        Objekt = 0,
        SD = 1
    }
}
