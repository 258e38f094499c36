/*
 * Defines enums shared by the server modules and their clients, a helper that turns a KOPIE_CEHO
 * value back into one name, and ImodulSpravce, the interface callers use to reach the module
 * interfaces and global server data. Most enums have alias members that give several names to one
 * number, so a value stored or compared under one name is identical under any other. ImodulSpravce
 * pairs Vrat… accessors, which return module and code-list interfaces, with separately listed
 * Uvolni… methods. It also exposes current user and company data, licence flags, rights, settings,
 * printing and DataSet-based lookups, mostly as plain calls and get-only properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using AspeServer.Interface.SharedDTO;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeSdilene.Struct;

namespace AspeServer.Interface
{
    /// <summary>
    /// Int-backed rights value. The first eleven members take 0 to 10 in declaration order (NIC 0,
    /// CTENI 1, ZAPIS 2, NENASTAVENO 3, OMEZENYZAPIS 4, … V_Vedouci_Variant 10). Every later member
    /// either aliases one of these or sets its own number. So Cist == CTENI is true, and a switch
    /// may list only one name per value, since a second label with the same value does not compile.
    /// ToString or Enum.GetName on a shared value may return any of its names.
    /// </summary>
    public enum PRAVA_VARIANTY
    {
        /// <summary>
        /// NIC is 0, so default(PRAVA_VARIANTY) and each element of a freshly created
        /// PRAVA_VARIANTY array read as NIC, which is also Zadne_pravo and NENI.
        /// </summary>
        NIC,
        CTENI,
        ZAPIS,
        NENASTAVENO,
        OMEZENYZAPIS,
        zmenaUzavreneZakazky,
        /// <summary>plna prava na utvar (zaznam bez omezeni)</summary>
        SR_napojeni_na_utvary,
        /// <summary>bez filtru podle prav</summary>
        VsechnaPrava,
        Smazat,
        Nemeni,
        V_Vedouci_Variant,
        // jmena, pod kterymi moduly ctou tatez prava (VratPravaPracovnika vraci cteni/zapis)
        cteni = CTENI,
        Cteni = CTENI,
        Cist = CTENI,
        VZ_CTENI = CTENI,
        VIDET_POLOZKU = CTENI,
        VARIANTA_HLAVNI = CTENI,
        zapis = ZAPIS,
        Zapsat = ZAPIS,
        VZ_ZAPIS = ZAPIS,
        V_Editor = ZAPIS,
        UPRAVA = ZAPIS,
        ZapisBezHR = OMEZENYZAPIS,
        Zadne_pravo = NIC,
        NENI = NIC,
        PlnyPristup = SR_napojeni_na_utvary,
        PLNA = SR_napojeni_na_utvary,
        // jména z datových základen (021: FormDZ)
        ZAPISOVAT = ZAPIS, PLNE_ZAPISOVAT = PLNA, Read = CTENI, ReadOnly = CTENI, kReadOnly = CTENI, Add = ZAPIS, Delete = Smazat,
        // používá klient (029, rozpočet): jména z jiných verzí (aliasy) a hodnoty, které enum neměl
        CTENI_I_ZAPIS = 11,
        /// <summary>
        /// Explicit numbers start at 11, after V_Vedouci_Variant (10), so they clash with no
        /// existing right; 17 is the highest used. A member added without a number after an alias
        /// would take that alias's value plus one and could silently equal an existing right, so
        /// new rights need an explicit free number.
        /// </summary>
        CteniAVypocty = 12,
        URCENE_UPRAVA = 13,
        // používá klient (019-021): jména z jiných verzí (aliasy) a práva, která enum neměl
        CTI = CTENI,
        VIDET = CTENI,
        Zmena = ZAPIS,
        celystrom = VsechnaPrava, // celý strom DZ bez filtru podle práv
        SPRAVCE = PLNA,
        VARIANTY_PRO_OZNACENI = CTENI,
        PRAVA_VARIANTY_INVESTOR = 14,
        CIS_UTVARY_ODVETV_HV = 15,
        CIS_UTVARY_MIST_PV = 16,
        PE_U_FH_zarizeni_povol = 17,
    }

    /// <summary>
    /// Numbering starts at 1, so 0, the default of an unassigned KODY_STROMU, matches no named
    /// member and ToString gives "0". The last four members reuse existing values; for example,
    /// STROM_CERPANI is 5 and the other three are 1.
    /// </summary>
    public enum KODY_STROMU
    {
        MODUL_ASPE_UTVARY = 1,
        MODUL_ROZPOCET = 2,
        MODUL_HARMONOGRAM = 3,
        MODUL_REALIZACE_DODATKY = 4,
        MODUL_REALIZACE_CERPANI = 5,
        MODUL_REALIZACE_FAKTURACE = 6,
        // používá klient (019, 028): jména z jiných verzí
        UTVARY = MODUL_ASPE_UTVARY,
        Plny = MODUL_ASPE_UTVARY, // strom útvarů (019 StromUtvary.UdalostiStromu)
        ikony_op = MODUL_ASPE_UTVARY, // strom útvarů ve filtru staveb (019)
        STROM_CERPANI = MODUL_REALIZACE_CERPANI,
    }

    /// <summary>
    /// Implicit numbering runs from objekty 0 to KOPIE_POLOZKY_VAZBY 18, so jako_nabidku is 5 and
    /// ZustatkovyRozpocet is 8. The aliases below keep that order, for example OBJEKTY 0, ROZPOCET
    /// 2, REALIZACE 3, NABIDKY 4 and DO_PRIPRAVY 5.
    /// </summary>
    public enum KOPIE_CEHO
    {
        objekty,
        vyrobni_plan,
        rozpocty,
        realizace,
        investorsky_modul,
        jako_nabidku,
        harmonogramy,
        ZalohaHGM_TELDAREL,
        ZustatkovyRozpocet,
        VETA,
        VAZBY_VETY,
        RSTROM,
        LISTINFO,
        VARIANTA,
        STAV_DILY,
        DODATKY,
        POLOZKY,
        POLOZKY_KALKULACI_SE_SAZBAMI,
        KOPIE_POLOZKY_VAZBY,
        // kody 5 a 8, jak je cte modulRozpocet.Kopiruj
        Kod_5 = jako_nabidku,
        Kod_8 = ZustatkovyRozpocet,
        // používá klient (029, rozpočet): jména z jiných verzí (aliasy) a hodnoty, které enum neměl
        HARMONOGRAMY = harmonogramy,
        /// <summary>
        /// New values resume at 19, right after KOPIE_POLOZKY_VAZBY (18); 19 to 21 and 22 to 34 are
        /// taken, so the next free number is 35.
        /// </summary>
        PR_HIERARCHII = 19,
        PR_SAZEB = 20,
        SPP_EL = 21,
        // používá klient (019): jména z jiných verzí (aliasy; čísla podle komentářů frmVlozJinak) a části kopie, které enum neměl
        OBJEKTY = objekty, // 019 frmVlozJinak: "- 0"
        ROZPOCET = rozpocty, // "- 2"
        REALIZACE = realizace, // "- 3"
        NABIDKY = investorsky_modul, // "- 4"
        DO_PRIPRAVY = jako_nabidku, // "-5"
        VYROBNI_PLAN = vyrobni_plan,
        ROZPOCTY = rozpocty,
        INVESTORSKY_ROZPOCET = investorsky_modul,
        JAKO_MOZNOU = jako_nabidku,
        HARMONOGRAM = harmonogramy,
        ZUSTATKOVY_ROZPOCET = ZustatkovyRozpocet,
        KC_KATALOG = 22,
        KC_OBJEDNAVKY = 23,
        KC_SOUBORY = 24,
        KC_STRUKTURA = 25,
        KC_PPV_PU_ZAKAZKA = 26,
        KC_OSTATNI = 27,
        kc_Rozpocet = 28,
        kc_Vykazy = 29,
        kc_Naklady = 30,
        kc_PomocneSoupisy = 31,
        kc_Cmn = 32,
        kc_Firemni = 33,
        VSECHNY_STAV_NEW = 34,
    }

    /// <summary>
    /// Jméno části kopie, jak ho čte kopírovací procedura: první deklarované jméno hodnoty. KOPIE_CEHO má
    /// aliasy (Kod_5, Kod_8, jména z jiných verzí) se stejnou hodnotou a ToString() může vrátit kterékoli z nich.
    /// </summary>
    public static class KopieCehoJmena
    {
        /// <summary>
        /// Returns the Name of the first public static field of KOPIE_CEHO, in the order GetFields
        /// yields them, whose value equals co. The Static flag limits the scan to the named members
        /// and leaves out the enum's instance value field, so GetValue(null) always reads a member
        /// constant. Example: for 5, the fields jako_nabidku, Kod_5, DO_PRIPRAVY and JAKO_MOZNOU
        /// all match, and whichever comes first is returned. Each call scans all fields again by
        /// reflection.
        /// </summary>
        public static string JmenoProProceduru(this KOPIE_CEHO co)
        {
            foreach (System.Reflection.FieldInfo f in typeof(KOPIE_CEHO).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                if ((KOPIE_CEHO)f.GetValue(null) == co)
                    return f.Name;
            // Reached only for a number that no member carries, such as (KOPIE_CEHO)99, where
            // ToString returns the digits "99".
            return co.ToString();
        }
    }

    /// <summary>
    /// NORMALNI is 0 and carries five more names (Nekopirovat, NE, NIC, NIC_NEKOPIRUJ,
    /// BEZ_DODATKU). The five original members run from 0 to 4. CENTRALISE is set to 5 explicitly,
    /// because an unnumbered member written after an alias would take that alias's value plus one.
    /// </summary>
    public enum KOPIE_S_DODATKY
    {
        NORMALNI,
        PUVODNI_NA_AKTUALNI,
        AKTUALNI_NA_PUVODNI,
        Ne_vcetne_polozek,
        Ano_pouze_dodavatelske_ze_stejneho_dodavatele,
        Nekopirovat = NORMALNI,
        NE = NORMALNI,
        // používá klient (019, 029): jména z jiných verzí (aliasy) a volby, které enum neměl (nové od 5)
        NIC = NORMALNI,
        NIC_NEKOPIRUJ = NORMALNI,
        BEZ_DODATKU = NORMALNI,
        PUVODNI = PUVODNI_NA_AKTUALNI,
        S_DODATKY_JAKO_U_PUVODNIHO = PUVODNI_NA_AKTUALNI,
        AKTUALNI = AKTUALNI_NA_PUVODNI,
        S_DODATKY_JAKO_U_AKTUALNIHO = AKTUALNI_NA_PUVODNI,
        CENTRALISE = 5,
    }

    /// <summary>
    /// Definice pro typ milníku, zda je na pevném datumu nebo je napojen na dlouhý prvek
    /// </summary>
    public enum MILNIK_TYP
    {
        /// <summary>
        /// PEVNE_DATUM is 0 and VUCI_PRVKU is 1. The four aliases below reuse only these two
        /// values, so a milestone read under any of the six names is one of just two kinds.
        /// </summary>
        PEVNE_DATUM,
        VUCI_PRVKU,
        // jmena, pod kterymi typ_pozice cte harmonogram serveru (Trida): milnik pred vetvi /
        // zahajovaci stoji na svem datu, milnik za vetvi / ucelovy se posouva s prvkem
        PRED = PEVNE_DATUM,
        ZAHAJENI = PEVNE_DATUM,
        ZA = VUCI_PRVKU,
        UCELOVY = VUCI_PRVKU
    }

    /// <summary>
    /// Values start at 1 and the lower-case members alias them one to one. Value 0, the default of
    /// an unassigned Sazby, has no name.
    /// </summary>
    public enum Sazby
    {
        /// <summary> 
        /// Výnosy
        /// </summary> 
        Sazba1 = 1,
        /// <summary>
        /// Náklady přímé
        /// </summary>
        Sazba2 = 2,
        /// <summary>
        /// Náklady nepřímé
        /// </summary>
        Sazba3 = 3,
        // jmena, pod kterymi sazby voli klient (OceneniControl)
        sazba1 = Sazba1,
        sazba2 = Sazba2,
        sazba3 = Sazba3
    }

    //Pro vyber z tabulek se zpusobem komunikace DataSet nebo DataTable
    public interface ImodulSpravce
    {
        #region vrací hodnoty ze systémové tabulky G_param
        int PocetPrihlasenychUzivatelu { get; }
        /// <summary>
        /// The property and VsichniPrihlaseniUzivateleDetail both return an untyped ArrayList, so
        /// callers must cast each element to whatever type the implementation stores.
        /// </summary>
        ArrayList PrihlaseniUzivateleDetail { get; }
        ArrayList VsichniPrihlaseniUzivateleDetail();
        string JmenoAktualnihoUzivatele { get; }
        int KodUtvaruAktualnihoUzivatele { get; }
        int idFirmy { get; }
        #endregion

        #region Setřídění VV v GRIDu
        System.Data.DataSet VratPopisySetrideneZakazek(ArrayList _seznam);
        #endregion

        #region Archivace

        System.Data.DataSet NastavArchivaci(ArrayList _seznam, bool archivace);
        #endregion
        System.Data.DataSet VratGParam();

        // Enum pro zjištění které GANTT barvy jsou přiřazeny typům hlavičkovým polím subdodávek
        List<GanttNastaveni> VratGanttBarvy();
        /// <summary>
        /// Write counterpart of VratGanttBarvy: the read returns a list of GanttNastaveni, while
        /// this takes a single one.
        /// </summary>
        void UlozHGMNastaveniProUzivatele(GanttNastaveni nastaveni);

        //Výmaz archivní databáze
        void SmazArchivDBVGParam();

        void SmazKontrolniDBVGParam();
        //Výmaz archivních souborů
        void SmazArchivCSVGParam();

        //Převzetí hodnot z tabulky g_param
        DataSet VratHodnotyZGparam(string[] pole);

        //Kontrola matricí dle licence HASP klíče
        DataSet KontrolaMatric(DataSet ds);

        void AktualizujGParam(DataSet g_param);

        /// <summary>
        /// Zbežná kontrola KV... slouží pro zobrazení min. a max. hodnot
        /// kumulativní křivky - datum je brán v potaz.
        /// </summary>
        bool ZbeznaKontrolaKV(int k_kv, out string resultstr);

        bool JeVolnaLicenceModulu(ModulyHWKlice modul);

        /// <summary>
        /// Returns a bool and reports four version strings through out parameters. The language
        /// requires an implementation to assign all four before any normal return, so they are
        /// readable even when the result is false.
        /// </summary>
        bool CheckDbAndSqlVersion(out string sqlVersion, out string cmtpLevel, out string dbVersion, out string aspeVersion);

        //rozhraní pro odkaz na modul pro Spravu utvaru
        ImodulSR VratModulSR();
        ImodulNabidky VratModulNabidky();
        ImodulRozpocet VratModulRozpocet();
        ImodulAspe VratModulAspe();
        IModulHarmonogram VratModulHarmonogram();
        IModulDMS VratModulDMS();
        IModulWorkflow VratModulWF();
        ImodulDatoveZakladny VratModulDatoveZakladny();
        ImodulInvesticniZamer VratModulInvesticniZamer();
        ImodulVyrobniPlan VratModulVyrobniPlan();
        IDokumenty VratDokumenty();
        ImodulRealizace VratModulRealizace();
        /// <summary>
        /// Many code lists share the general ImodulCiselnik type, so their specific behaviour comes
        /// only from the instance returned. The SR list, KV list, Monitoring, SPP and RabatSkup
        /// accessors return their own interface types instead.
        /// </summary>
        ImodulCiselnik VratModulCiselnikPracovnici();
        ImodulCiselnik VratModulNelinearnyRozp();
        ImodulCiselnik VratModulCiselnikUtvary();
        ImodulCiselnik VratModulCiselnikBanky();
        ImodulCiselnik VratModulCiselnikBU();
        ImodulCiselnik VratModulAspeVELNEVIOUtvar();
        ImodulCiselnik VratModulCiselnikKurzy();
        ImodulCiselnik VratModulCiselnikMeny();
        ImodulCiselnik VratModulCiselnikMJ();
        ImodulCiselnik VratModulCiselnikPartneri();
        ImodulCiselnik VratModulCiselnikPartneri_BU();
        ImodulCiselnik VratModulCiselnikZeme();
        ImodulCiselnik VratModulCiselnikZmenyAktivit();
        ImodulCiselnik VratModulCiselnikKontOsoby();
        ImodulCiselnik VratModulCiselnikStavDily();
        ImodulCiselnik VratModulCiselnikCPV();
        ImodulCiselnik VratModulCiselnikIkony();
        ImodulCiselnik VratModulCiselnikKategorie();
        ImodulCiselnik VratModulCiselnikKriteria();
        ImodulCiselnik VratModulCiselnikSvatky();
        ImodulCiselnik VratModulCiselnikTypySubd();
        ImodulCiselnik VratModulCiselnikTypyUtvaru();
        ImodulCiselnik VratModulCiselnikTypyZatrideni();
        ImodulCiselnik VratModulCiselnikTypyUzlu();
        ImodulCiselnik VratModulCiselnikSrPol();
        ImodulCiselnikSRSeznam VratModulCiselnikSrSeznam();
        ImodulCiselnik VratModulCiselnikKVPKV();
        ImodulCiselnik VratModulCiselnikKVTypy();
        ImodulCiselnikKVSeznam VratModulCiselnikKVSeznam();
        ImodulCiselnik VratModulCiselnikSRTypy();
        ImodulCiselnik VratModulCiselnikVzorcu();
        ImodulCiselnik VratModulCiselnikInflace();
        ImodulCiselnik VratModulCiselnikVyrobniPlan();
        ImodulCiselnik VratModulCiselnikOdpady();
        ImodulCiselnik VratModulCiselnikSpecifikace();
        ImodulCiselnikMonitoring VratModulCiselnikMonitoring();
        ImodulCiselnik VratModulCiselnikKZP();
        ImodulCiselnik VratModulCiselnikKategDod();
        ImodulCiselnik VratModulCiselnikJKSO();
        ImodulCiselnik VratModulCiselnikDokumenty();
        ImodulCiselnik VratModulCiselnikCZ_CPA();
        ImodulCiselnik VratModulCiselnikFazovaniOPD();
        ImodulCiselnik VratModulCiselnikFinZdroje();
        ImodulCiselnik VratModulCiselnikSkupinyZBV();
        ImodulCiselnik VratModulCiselnikSkupinyZBVSZ();
        ImodulCiselnik VratModulCiselnikPreruseni();
        ImodulCiselnik VratModulCiselnikIsprofond();
        ImodulCiselnik VratModulCiselnikCZCC();
        ImodulCiselnik VratModulCiselnikSKP();
        ImodulCiselnik VratModulCiselnikSKPSeznam();

        /// <summary>
        /// Release methods are listed apart from the accessors and not one for one. For example,
        /// VratModulDatoveZakladny corresponds to UvolniModulDZ, VratModulCiselnikFazovaniOPD to
        /// UvolniModulCiselnikFazeOPD, and VratModulControling to UvolniModulControlling.
        /// VratModulAspeVELNEVIOUtvar has no Uvolni method of its own.
        /// </summary>
        void UvolniModulRozpocet();
        void UvolniModulRealizace();
        void UvolniModulAspe();
        void UvolniModulHarmonogram();
        void UvolniModulControlling();
        void UvolniModulMonitoring();
        void UvolniModulDZ();
        void UvolniModulDMS();
        void UvolniModulWF();
        void UvolniModulInvesticniZamer();
        void UvolniModulVyrobniPlan();
        void UvolniDokumenty();
        void UvolniModulCiselnikPracovnici();
        void UvolniModulCiselnikUtvary();
        void UvolniModulCiselnikDokumenty();
        void UvolniModulCiselnikBanky();
        void UvolniModulCiselnikBU();
        void UvolniModulCiselnikKurzy();
        void UvolniModulCiselnikMeny();
        void UvolniModulCiselnikMJ();
        void UvolniModulCiselnikPartneri();
        void UvolniModulCiselnikPartneri_BU();
        void UvolniModulCiselnikZeme();
        void UvolniModulCiselnikZmenyAktivit();
        void UvolniModulCiselnikKontOsoby();
        void UvolniModulCiselnikStavDily();
        void UvolniModulCiselnikTypyZatrideni();
        void UvolniModulCiselnikCPV();
        void UvolniModulCiselnikCZ_CPA();
        void UvolniModulCiselnikIkony();
        void UvolniModulCiselnikKategorie();
        void UvolniModulCiselnikKriteria();
        void UvolniModulCiselnikSvatky();
        void UvolniModulCiselnikTypySubd();
        void UvolniModulCiselnikTypyUtvaru();
        void UvolniModulCiselnikTypyUzlu();
        void UvolniModulCiselnikSrPol();
        void UvolniModulCiselnikSrSeznam();
        void UvolniModulCiselnikKVPKV();
        void UvolniModulCiselnikKVTypy();
        void UvolniModulCiselnikKVSeznam();
        void UvolniModulCiselnikSRTypy();
        void UvolniModulCiselnikInflace();
        void UvolniModulCiselnikFazeOPD();
        void UvolniModulCiselnikFinZdroje();
        void UvolniModulCiselnikVyrobniPlan();
        void UvolniModulNabidky();
        void UvolniModulSR();
        void UvolniModulCiselnikVzorcu();
        void UvolniModulCiselnikOdpady();
        void UvolniModulCiselnikSpecifikace();
        void UvolniModulCiselnikMonitoring();
        void UvolniModulCiselnikKZP();
        void UvolniModulCiselnikKategDod();
        void UvolniModulCiselnikJKSO();
        void UvolniModulCiselnikSPP();
        void UvolniModulCiselnikRabatSkup();
        void UvolniModulNelinearnyRozp();
        void UvolniModulCiselnikSkupinyZBV();
        void UvolniModulCiselnikSkupinyZBVSZ();
        void UvolniModulCiselnikPreruseni();
        void UvolniModulCiselnikIsprofond();
        void UvolniModulCiselnikCZCC();
        void UvolniModulCiselnikSKP();
        void UvolniModulCiselnikSKPSeznam();
        /// <summary>
        /// These accessors are declared after the release block, although their Uvolni methods are
        /// in the block above.
        /// </summary>
        ImodulControling VratModulControling();
        ImodulMonitoring VratModulMonitoring();

        ImodulCiselnikSPP VratModulCiselnikSPP();
        ImodulCiselnikRabatSkup VratModulCiselnikRabatSkup();

        /// <summary>
        /// Global settings and default configurations (VratVychoziKonfiguraci,
        /// ZapisVychoziKonfiguraci) each form a read/write pair keyed by nazev. The read returns a
        /// string, and the write takes the xml_konfigurace text for the same nazev plus the
        /// komprese flag.
        /// </summary>
        string VratGlobalniNastaveni(string nazev);

        void UlozGlobalniNastaveni(string nazev, string xml_konfigurace, bool komprese);

        string VratVychoziKonfiguraci(string nazev);

        void ZapisVychoziKonfiguraci(string nazev, string xml_konfigurace, bool komprese);

        /// <summary>
        ///  Vrací obrázek z databáze na základě kodu.
        /// </summary>
        /// <param name="kod">kod obrázku</param>
        /// <returns>Obrázek v podobě pole bytu. Je nutné že byla správně nastavena strana klienta (sklient)</returns>
        byte[] VratImage(int kod);
        
        /// <summary>
        ///  Vrací obrázek z databáze na základě uživatelské značky.
        /// </summary>
        /// <param name="znacka">Značka obrázku</param>
        /// <returns>Obrázek v podobě pole bytu. Je nutné že byla správně nastavena strana klienta (sklient)</returns>
        byte[] VratImage(string znacka);

        /// <summary>
        /// Vrátá výčtové typy z DB prostřednictvím DataTable
        /// </summary>
        /// <param name="tabulka"></param>
        /// <param name="sloupec"></param>
        DataTable VratSeznamVyctovychTypu(string tabulka, string sloupec);

        #region Funkce pro tisk sestav
        DataSet TiskRozpoctu(int k_etapa);
        DataSet TiskRekapitulaceVarianty(int k_varianta);
        /// <summary>
        /// params lets callers list report arguments inline, for example Tisk(typ, kod, true).
        /// Tisk2 and Tisk3 take the same report type but need an explicit object[], and return a
        /// DataSetSurrogate and a byte array instead of a DataSet.
        /// </summary>
        DataSet Tisk(TISK_TYP_SESTAVY jmenoSestavy, params object[] parametry);
        DataSetSurrogate Tisk2(TISK_TYP_SESTAVY jmenoSestavy, object[] parametry);
        byte[] Tisk3(TISK_TYP_SESTAVY jmenoSestavy, object[] parametry);
        #endregion

        #region Výčtový typ z Appserveru
        AspeSdilene.Enums.TYP_FIRMY TypFirmy { get; }
        bool Platce_DPH { get; }
        #endregion

        #region uzivatel - nastaveni tisku
        string VratTiskOblibeneSetting(int kodOblib);
        void UlozTiskOblibeneSetting(DataSet ds);
        DataSet VratTiskOblibeneUzivatele();
        #endregion

        #region FIRMA
        DataSet VratiFirmy(int podminka);
        #endregion

        #region Stavba má zapnutou komunikaci s dodavateli:
        /// <summary>
        /// The key types differ between these calls. povolSledovaniStavuDod takes a kodRStrom,
        /// while its query sledovatStavDodatku and both ZP calls take kodVar, so callers must pass
        /// the matching code.
        /// </summary>
        void povolSledovaniStavuDod(int kodRStrom);
        bool sledovatStavDodatku(int kodVar);
        void povolSledovaniStavuZP(int kodVar);
        bool sledovatStavZP(int kodVar);
        bool navazujiciPolozkaDediPorCislo(int kodVar);

        void pregenerujPorCisloPodpolozek(int kodRStrom, bool pouzeDedeni);
        bool povolVyssiAgregace(int kodVar);
        /// <summary>
        /// Returns object rather than a typed result, so callers must know the runtime type the
        /// implementation produces.
        /// </summary>
        object ProvedKontroluDuplicitNaPolozkachStavbyAgr(int kodVar, bool kontrola);

        bool PouzitoNaFA(int kod_partnera);
        #endregion
        #region práce s kategoriemi dodatků (skupiny ZBV)

        bool kategorizacePolozekDodatku(int kodVar);
        DataSet VratNabidkuPrioritKategDod(int kod);
        bool LzeMazatKategDod(int kod);
        void SmazVychoziAkceKategDod(bool akce1, bool akce2, bool meneprace, int kod);
        bool existujeZnackaNoveKategDod(string znacka, int kod);
        bool existujeZnackaNovyIsprofond(string znacka, int kod);
        bool existujiNaStavbeZatridenePolDod(int kodVar);
        /// <summary>
        /// Unlike its SZ counterpart, which returns bool, this returns an int, so callers test a
        /// number rather than a flag.
        /// </summary>
        int existujiNaStavbeSkupinyZBV(int kodVar);
        bool existujiNaStavbeSkupinyZBVSZ(int kodVar);
        bool existujiAktivityNaPolozkachVar(int kodVar);
        int VratNejvyssiHodnotuAktivity(int kodVar);
        void SmazFazeZPaFA(int kodVar);
        bool existujiNaStavbeZPNeboVar(int kodVar);
        void SmazVsechnyZatrideniPolDoKategoriiStavby(int kodVar);
        void SmazVsechnyZatrideniPolDoSkupinyZBVStavby(int kodVar);
        void NastavSouvisiSKladnymyZmeny(int k_varianta, object priznak);
        void SmazVsechnyZatrideniPolDoSkupinyZBVStavbySZ(int kodVar);
        void SmazVsechnyAktivityNaPolozkach(int kodVar);
        void SmazInformaceOStavuZP(int kodVar);
        void SmazZapocitatelne(int KodVar, int check);
        bool ExistujeZatridenaMeneprace();
        #endregion

        #region práce se zmenami (GLOBALNI NASTAVENI)
        bool pouzivatZmenyStavby(int kodVar);
        #endregion

        int VratKodIkonyPodleTypuUzlu(int k_typ_uzlu);
        int VlastniIkonyRozliseni(int kodPol);
        bool skupinyZBV(int kodVar);
        bool skupinyZBVSZ(int kodVar);

        void ProvedZmenuLimitky(DataSet ds_hodnoty);
        DataTable VratDataKOceneniLimitky(DataTable dtPKVkOceneni, int kodDZ, bool rozlisDodavatele, bool zArchivu);

        #region testovací funkce (nahrazující Factories - aby to šlo podědit)
        /// <summary>
        /// Domain objects by key. The two-argument overloads take an r_strom code together with its
        /// predecessor's code, and VratExistujiciVariantu takes no key.
        /// </summary>
        IUtvar VratUtvar(int kod);
        IZakazka VratZakazku(int kod);
        IVarianta VratVariantu(int kod);
        IVarianta VratVariantu(int kod_r_strom, int kod_predchudce_r_strom);
        IVarianta VratExistujiciVariantu();
        IEtapa VratEtapu(int kod_r_strom, int kod_predchudce_r_strom);
        IStavebniDil VratStavebniDil(int kod_r_strom, int kod_predchudce_r_strom);
        IPolozkaRozpoctu VratPolozkuRozpoctu(int kod_r_strom, int kod_predchudce_r_strom);
        #endregion

        string VratJmenoTabulky(AspeSdilene.Enums.TYP_UZLU typ);

        #region aspeVELNEVIO
        int KodAktualnihoUzivatele { get; }
        int CisloZamestnanceHelios { get; }
        int KodAktualnihoPracovnika { get; }
        string JmenoAktualnihoPracovnika { get; }
        #endregion
        /// <summary>
        /// One of only two settable properties on this interface, the other being
        /// PouzivatPravaNaUtvary; all other properties are get-only.
        /// </summary>
        bool JeToSingl { get; set; }

        #region práca s licencemi a klíčí:
        //0 = počet firem přes CSI; 1,2,.. počet firem přes HW (v případě sítě se nepoužívá)
        AspeSdilene.Enums.TYP_IS TypIS { get; }
        /// <summary>
        /// The licence and feature flags here are all get-only, so callers can read them but cannot
        /// change them through this interface.
        /// </summary>
        bool Sap { get; }
        bool Renvevo { get; }
        bool GARROLIX { get; }
        bool DORTEVIO { get; }
        bool LANTABEX { get; }
        bool TORLADOR { get; }
        bool JRBU { get; }
        bool ZmenyStavbyGParam { get; }
        bool TELDAREL { get; }
        bool PRISATRA { get; }
        bool NDSZAK { get; }
        bool CD { get; }
        bool OHL { get; }
        bool developer { get; }
        string developer_dir { get; }
        bool podpora { get; }
        bool ZBVskupiny { get; }
        bool PELDARIATS { get; }
        bool KATEGORIZACE { get; }
        bool MIROTRA { get; }
        bool LORRATIX { get; }
        bool SELDARO { get; }
        bool FENMEREN { get; }
        bool PVL { get; }
        bool MIDELOR { get; }
        bool IBR { get; }
        #endregion

        AspeSdilene.Enums.TYP_DODATKU UrovenDodatkuAktUzivaka { get; }

        #region prace splavci + modulove prava
        bool NastavSpravce(int kod, TYP_UZLU typ, int kodPrac);
        bool NastavOmezeniPrav(int kod, TYP_UZLU typ, bool bez_omezeni);
        bool NastavPracovnikoviPrava(int kod, TYP_UZLU typ, DataSet ds);
        /// <summary>
        /// The array form of setting rights has the read counterpart VratPravaPracovnika. Its
        /// values may come back under any alias name, so compare the enum values and never their
        /// ToString text.
        /// </summary>
        bool NastavPracovnikoviPrava(int kod, TYP_UZLU typ, int kodPrac, PRAVA_VARIANTY[] prava);
        PRAVA_VARIANTY[] VratPravaPracovnika(int kod, TYP_UZLU typ, int kodPrac);
        PRAVA_VARIANTY[] VratPravaPracovnika(int kod, TYP_UZLU typ, int kodPrac, bool pravoNaUtvar);
        DataSet VratSpravce(int kod, TYP_UZLU typ);
        DataSet VratSeznamUzivatelu(int kod, TYP_UZLU typ);
        bool JeUzivakSpravce(int kodUzivaka, int kod, TYP_UZLU typ);
        bool PouzivatPravaNaUtvary { get; set; }
        bool ExistujiPravaNaUtvary();
        void NastavPravaNaUtvary();
        void smazZUzivTabPrava(int kod, TYP_UZLU typ);
        bool Uzivatel_PravaNaUtvary(int kodUzivatele);
        void REF_PrihlasUzivaka(int kod, TYP_UZLU typ);
        void REF_OdhlasUzivaka(int kod, TYP_UZLU typ);
        /// <summary>
        /// The REF_ methods share the (kod, typ) key. This one takes a ZMENA_PRVKU, and REF_JeZmena
        /// returns a ZMENA_PRVKU for the same key.
        /// </summary>
        void REF_NastavUzivateleJakoMenice(int kod, TYP_UZLU typ, ZMENA_PRVKU akce);
        ZMENA_PRVKU REF_JeZmena(int kod, TYP_UZLU typ);
        Kalendar Kalendar { get; }
        #endregion


        #region prace s modulem: Monitoring
        DataSet VratMonitoringKeStavbe(int k_zak);
        DataSet VratUdajeMonitoringu(int k_zak);
        void NahradMonitoringVeStavbe(int k_zak, int k_mon_new, bool zachovat);

        DataSet GetDataForManagementTools(int code);
        void UpdateDataForManagementTools(int code, object[] shrink, object[] stats);
        void RunManualyTaskOfManagementTools(int code, TypeActionManagementTools typeAction);
        bool VetaExistujeVDB(int kod, TYP_UZLU typ);
        #endregion
    }
}
