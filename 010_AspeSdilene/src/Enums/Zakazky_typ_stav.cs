namespace AspeSdilene.Enums
{
    public enum Zakazky_typ_stav
    {
        Mozna = 0,
        Provadena = 1,
        Dokoncena = 2,
        // používá klient (037, MenuTisk: sestavy útvarů pro zakázku, která se připravuje nebo provádí)
        PRIPRAVOVANA = Mozna,
        ROZPRACOVANA = Provadena,
        Neziskana = 3,
        // používá server (009, 012)
        Cerpana = 4,
        _zpracovavana = 5,
        // jména, jimiž přehled výrobního plánu (033, ucPrehled) filtruje zakázky: možné (cbMozne), prováděné (cbProvadene), nezískané (nikdy)
        CRMPridelen = Mozna,
        Realizace = Provadena,
        Nezvolena = Neziskana,
        // používá klient (029, rozpočet): jména z jiných verzí (aliasy) a hodnoty, které enum neměl
        Uzavrena = 7,
        ZD = 8,
        zak = 9,
    }
}
