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
    }
}
