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
    }
}
