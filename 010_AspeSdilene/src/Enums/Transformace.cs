namespace AspeSdilene.Enums
{
    public enum Transformace
    {
        XC4 = 0,
        XC4_1 = 1,
        TELDAREL = 2,
        Helios = 3,
        MMR = 4,
        XDC = 5,
        bez = 6,
        ISDOC = 7,
        UNCEFACT = 8,
        // používá server (009, 012)
        ASPE41 = 9,
        ASPE41MMR = 10,
        ASPE41NDA = 11,
        Doprava = 12,
        EC4 = 13,
        Hell = 14,
        IS_offline_extension = 15,
        NDSXC4 = 16,
        Opemio = 17,
        Pln = 18,
        Teldarel = TELDAREL,
        XCN = 19,
        Zadna = 20,
        // používá server (009): import a export rozpočtu (převody souborů XC4)
        XC4ToXC4 = XC4,
        XC4v1ToXC4 = XC4_1,
        XC4ToTELDAREL = TELDAREL,
        XC4ToXDC = XDC,
        XC4ToFaUN = UNCEFACT,
        Tun_v6 = 21,
        Tun_AnuCAD = 22,
        // používá klient (029, rozpočet): jména z jiných verzí (aliasy) a hodnoty, které enum neměl
        AspeWebView = 23,
        JKL = 24,
        Nedefinovana = 25,
        Stavebni = 26,
        VobchodMMR = 27,
        // používá klient (030, export souhrnného rozpočtu)
        Bez_transformace = bez,
    }
}
