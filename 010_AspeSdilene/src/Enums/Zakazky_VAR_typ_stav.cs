namespace AspeSdilene.Enums
{
    public enum Zakazky_VAR_typ_stav
    {
        Nabidka = 0,
        ViteznaNabidka = 1,
        Realizace = 2,
        OP_ProPorovnani = 3,
        Vysledna = 4,
        Vyberove_rizeni = 5,
        Oceneni_nabidky = 6,
        Priprava = 7,
        // používá server (009, 012)
        Aktualni_archivni = 8,
        Aktualni_cerpana = 9,
        FINALNI = 10,
        Kalkulace_v_provozu = 11,
        REALIZACE = Realizace,
        Rozpracovana = 12,
        ROZPRACOVANA = Rozpracovana, // používá klient (037)
        VITEZ = 13,
        _navrhove = 14,
        _realizovana = 15,
        // používá server (009, 012)
        Vdokonceni = 16,
        // používá klient (038)
        Nezadany = 17,
        // návrhová varianta v přehledu výrobního plánu (033, ikona)
        Navrh = _navrhove,
        // používá klient (029, rozpočet): jména z jiných verzí (aliasy) a hodnoty, které enum neměl
        AKTUALNI = 18,
        Aktualni = AKTUALNI,
        Archiv = 19,
        Dodatkovana = 20,
        NEPRIJATA = 21,
        NEURCENO = 22,
        NORMAL = 23,
        NaRealizaci = 24,
        Nezmeneny = 25,
        Nova_varianta = 26,
        PODVARIANTA = 27,
        PRIJATA = 28,
        Prevedena = 29,
        Priprava_varianty = 30,
        Realna = 31,
        RecyklacniPoplatky = 32,
        Schvalena = 33,
        Stornovana = 34,
        Synchseznam = 35,
        UCETNI = 36,
        UKONCENA = 37,
        Upracovavana = 38,
        Uzavrena = 39,
        Uzavřena = Uzavrena,
        Vypracovano_neuzavreno = 40,
        ZALOZENO = 41,
        ZAMEK = 42,
        Zasouzena = 43,
        _040_DOS_10_DoOceneni = 44,
        priprava = Priprava,
        schvalena = Schvalena,
        schvalena_bez_VZ = 45,
    }
}
