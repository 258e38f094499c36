namespace AspeSdilene.Enums
{
    /// <summary>
    /// Numbers 5, 7, 10 and 11 are unused; several names alias one value, so ToString may return
    /// any of them.
    /// </summary>
    public enum StavObjektu
    {
        Novy = 0,
        Cisty = 1,
        Zmeneny = 2,
        Smazany = 3,
        // používá server (009, 012)
        BeznaPolozka = 4,
        Deleted = Smazany,
        /// <summary>
        /// NEZMENEN (6) and NEZMENENY (12) are not aliases of Cisty (1), so a check for Cisty
        /// misses them.
        /// </summary>
        NEZMENEN = 6,
        NOVY = Novy,
        New = Novy,
        Perzistentni = 8,
        /// <summary>
        /// UPRAVEN is 9 while Upraven aliases Zmeneny (2); the names differ only in case but
        /// compare unequal.
        /// </summary>
        UPRAVEN = 9,
        Updated = Zmeneny,
        // používá server (009, 012)
        EDITOVANY = Zmeneny,
        NEZMENENY = 12,
        SMAZANY = Smazany,
        // jména, kterými stav DTO čte a nastavuje klient workflow (034) a DMS (022); server ukládá
        // nové, změněné a smazané (UniDataHelper.CreateXmlFromDto) a načtené DTO mají BeznaPolozka
        Hotov = BeznaPolozka,
        Nacten = BeznaPolozka,
        Ok = BeznaPolozka,
        MusiBytUlozen = Updated,
        Upraven = Updated,
        Upravený = Updated,
        Zmenit = Updated,
        // požadovaný dokument běžící úlohy (034 StartWorkflowWindow), který už v úloze je (najde se
        // podle Kod) a po úpravě se s úlohou ukládá: řádek se aktualizuje
        NovyAktivni = Updated,
        MusiBytSmazán = Deleted,
        Smazan = Deleted,
        Smazat = Deleted,
        Zaloden = New,
        Vytvoreny = New,
        Nový = New,
        // objekt, jehož změny se neukládají (BussinesObjektBase workflow jeho stav už nemění)
        NeovlivnujeUlozeni = 13,
    }
}
