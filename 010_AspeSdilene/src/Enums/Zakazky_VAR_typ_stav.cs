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
        Priprava = 7
    }
}
