namespace AspeSdilene.Enums
{
    /// <summary>
    /// Numbers 14, 17, 40 and 41 have no member; many names alias one value, so ToString may return
    /// any of them and a switch can list only one.
    /// </summary>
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
        Hell = Helios, // server ExportVratZabalenaData: ExportFaHell.xslt (028 exportF8aZP "export_helios")
        IS_offline_extension = 15,
        NDSXC4 = 16,
        Opemio = TELDAREL, // server ExportVratZabalenaData: ExportTELDAREL.xslt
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
        // používá klient (024, 027, 028, 035): převody z jiných verzí (aliasy) a převody, které enum neměl
        Nic = bez,
        NENI = bez,
        TransformaceNespecifikovana = Nedefinovana,
        HELIOS = Helios,
        TransformaceTELDAREL = TELDAREL,
        TransformaceXDC = XDC,
        Tranformace_XC4 = XC4,
        vXc4 = XC4,
        vXDC = XDC,
        NeUspesna = 28,
        vVerzeDruhe = 29,
        Z4_do_XC4 = 30,
        X8_do_XC4 = 31,
        F8 = 32,
        DmsF8 = 33,
        V8XML = 34,
        SDiL = 35,
        HarmonogramNaVarianta = 36, // 024: export harmonogramu varianty
        RCSorter_v_6_2_zip = 37,
        C4WebServiceTransformace = 38,
        ZP = 39,
        FAKTUR86 = TELDAREL, // 028 exportF8aZP "export_faktur8TELDAREL"
        FAKTUR8XDC = XDC, // 028 exportF8aZP "export_faktur8XDC"
        EXCEL = 42,
        Aspe = 43,
        // používá klient (028, export faktur)
        V3TC = 44,
    }
}
