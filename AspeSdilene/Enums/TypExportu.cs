namespace AspeSdilene.Enums
{
    /// <summary>
    /// Value 8 has no member; FA, FAKTURY and Faktura are all 4, XML and AspeXML both 6.
    /// </summary>
    public enum TypExportu
    {
        Stavba = 0,
        Varianta = 1,
        Nabidka = 2,
        ZP = 3,
        Faktura = 4,
        SuperSR = 5,
        // používá server (009, 012)
        AspeXML = 6,
        Bilance = 7,
        FA = Faktura, // server ExportVratZabalenaData: oblast "FA" (028 exportF8aZP posílá FAKTURY)
        PohybovyPrikaz = 9,
        SR = 10,
        SkladovyRizeni = 11,
        Zadanka = 12,
        // používá server (009, 012)
        R = 13,
        // používá klient (030, export souhrnného rozpočtu do XML)
        XML = AspeXML,
        // používá klient (028): jména z jiných verzí (aliasy) a typy, které enum neměl
        FAKTURY = Faktura,
        EMBEDDED_FILE = 14,
        Mistni = 15,
        Import = 16,
    }
}
