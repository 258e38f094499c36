namespace AspeSdilene.Enums
{
    /// <summary>
    /// Many names alias the same few base states; ToString may return any alias, and a switch can
    /// list only one name per number.
    /// </summary>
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
        // používá klient (019, 028, 033): stavy zakázek z jiných verzí (aliasy) a stavy, které enum neměl
        Nabidka = Mozna,
        Navrh = Mozna,
        STAV_NAVRH = Mozna,
        STAV_PLANOVANI = Mozna,
        e_uzavrena = Uzavrena,
        UZAVRENA = Uzavrena,
        STAV_NEZISKANA = Neziskana,
        Neziskána = Neziskana,
        nedokoncena = Neziskana, // ikona "neziskana" (028 KopieZP)
        Odmitnuta = Neziskana,
        Dokonceni = Dokoncena,
        STAV_DOKONCENO = Dokoncena,
        STAV_DOKONCENA = Dokoncena,
        dokoncena = Dokoncena,
        DOKONCENA = Dokoncena,
        Ukončená_zakázka = Dokoncena,
        STAV_REALIZACE = Provadena,
        realizace = Provadena,
        Realizovana = Provadena,
        TS_realizace = Provadena,
        rozpracovana = Provadena, // jako ROZPRACOVANA
        /// <summary>
        /// STAV_ARCHIV and later members take new numbers from 10; Vezkusnym_provozu fills 6, so 0
        /// to 23 are all used.
        /// </summary>
        STAV_ARCHIV = 10,
        Archivovana = STAV_ARCHIV,
        Podepsana = 11,
        Uzavrena_a_predana = 12,
        Uzavrena_a_podepsana = 13,
        ODBAVOVANA = 14,
        TS_prace = 15,
        Alokovana = 16,
        UPLNA_zpracovana = 17,
        objednavka = 18,
        kalkulace = 19,
        Projekce = 20,
        PREDBEZNY = 21,
        // používá klient (019, ucVELNEVIO)
        Rozpracovana = Provadena, // jako ROZPRACOVANA
        // typy zakázky, jak je zapisuje 019 frmZmenaTypuStavby (_Typ_Stav; čísla podle jeho komentářů)
        Projekcni_priprava = Mozna, // 019 frmZmenaTypuStavby: radioButton1 = typ 0
        Stavba_v_provozu = Provadena, // radioButton2 (typ 1)
        Rozpracovany_projekt = Dokoncena, // radioButton3: "typ 2"
        Archivni_zdroj = Neziskana, // radioButton4: "typ 3"
        Vezkusnym_provozu = 6, // radioButton5: "typ 6" (ve zkušebním provozu)
        VPrecasnom = 22, // TELDAREL: v předčasném užívání (019 UdajeZakazka_Udaje.ZobrazeniDat)
        Predany = 23,
    }
}
