namespace AspeSdilene.Enums
{
    public enum StavObjektu
    {
        Novy = 0,
        Cisty = 1,
        Zmeneny = 2,
        Smazany = 3
    }
}
