namespace AspeSdilene.Enums
{
    public enum StavObjektu
    {
        Novy = 0,
        Cisty = 1,
        Zmeneny = 2,
        Smazany = 3,
        // používá server (009, 012)
        BeznaPolozka = 4,
        Deleted = 5,
        NEZMENEN = 6,
        NOVY = Novy,
        New = 7,
        Perzistentni = 8,
        UPRAVEN = 9,
        Updated = 10,
        // používá server (009, 012)
        EDITOVANY = 11,
        NEZMENENY = 12,
        SMAZANY = Smazany,
    }
}
