namespace AspeSdilene.Enums
{
    public enum Zakazky_typ_stav
    {
        Mozna = 0,
        Provadena = 1,
        Dokoncena = 2,
        Neziskana = 3,
        // používá server (009, 012)
        Cerpana = 4,
        _zpracovavana = 5,
        // používá klient (029, rozpočet): jména z jiných verzí (aliasy) a hodnoty, které enum neměl
        Realizace = 6,
        Uzavrena = 7,
        ZD = 8,
        zak = 9,
    }
}
