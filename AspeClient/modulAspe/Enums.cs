namespace AspeClient.modulAspe
{
    /// <summary>
    /// Numbering starts at 1, so the default value 0 has no name.
    /// </summary>
    public enum EnumZalozit
    {
        StejnyTyp = 1,
        PodTyp = 2
    }

    public enum EnumZalozkyVpravo
    {
        AspeGrid = 0,
        Detail = 1,
        VyrobniPlan = 2,
        SouhrnnySeleGrid = 3
    }

    public enum IndexContextGlobal
    {
        icNovy = 0,
        icOdstranit = 1,
        icNavrat = 2
    }

    /// <summary>
    /// Values 0–4 are contiguous, one per column.
    /// </summary>
    public enum KV_Columns
    {
        PKV = 0,
        typ = 1,
        vzorec = 2,
        ED = 3,
        CENA = 4
    }

    public enum PocitaSeNaCem
    {
        Zakazka = 0,
        Objekt = 1
    }

    /// <summary>
    /// Values 0–9 are contiguous, one per column.
    /// </summary>
    public enum SR_Columns
    {
        SR = 0,
        typ = 1,
        vzorec = 2,
        Edit = 3,
        OC = 4,
        Marze = 5,
        NC = 6,
        DPH1 = 7,
        DPH2 = 8,
        DPH3 = 9
    }

    /// <summary>
    /// Each member has a fixed explicit number. Keep existing numbers unchanged and give new
    /// entries the next free value, 56.
    /// </summary>
    public enum SeznamAkci
    {
        Nic = 0,
        NastavitVariantuJakoZakladni = 1,
        VazbaNaHarmonogram_ZrusitVazbu = 2,
        VazbaNaHarmonogram_PrebiratPolozky = 3,
        VazbaNaHarmonogram_PrebiratCeny = 4,
        HromadneAkce_ImportV7 = 5,
        HromadneAkce_ImportV72 = 6,
        PrevestNaHarmonogramovou = 7,
        PrevestNaProvadenou = 8,
        PrepocetCen = 9,
        PrevodTypuCenyVar = 10,
        Karat = 11,
        Helios = 12,
        HromadneAkce_ImportExcel = 13,
        HromadneAkce_ImportV8 = 14,
        ZmenaFazeStavby = 15,
        ExportNabidekMaterialu = 16,
        KontrolaKV = 17,
        KontrolaTypuZatrideni = 18,
        FiltrStaveb = 19,
        KopieStavebDoArchivu = 20,
        HromadneAkce_ExportVar8 = 21,
        HromadneAkce_ImportVar8 = 22,
        VytvoreniDodVariant = 23,
        VytvoreniNaklVariant = 24,
        HromadneAkce_ImportV8_bezKalk = 25,
        HromadneAkce_ImportV8_bezKalkProXC4 = 26,
        ExportExcelPrehledStaveb = 27,
        ExportExcelFinancniPlan = 28,
        ExportExcelVecnyInvesticnyPlan = 29,
        ExportExcelDlouhodobyPlan = 30,
        ExportExcelFaktPlneniInvPlanu = 31,
        SloucDuplZazmMJ = 32,
        SlouceniDuplZaznPartneri = 33,
        ImportOstatni = 34,
        ZobrazLWCHarmonogram = 35,
        HromadneAkce_ImportXLSRozpad = 36,
        HromadneAkce_ImportV8_bezKalkTELDAREL = 37,
        SetTU = 38,
        FiltrStaveb_mozna = 39,
        FiltrStaveb_provadena = 40,
        FiltrStaveb_dokoncena = 41,
        FiltrStaveb_neziskana = 42,
        FiltrStaveb_vlastni = 43,
        ExportVarSELDARO = 44,
        HromadneAkce_ImportXDC = 45,
        OdeslaniStavebKeKontrole = 46,
        HromadneAkce_ImportExcelRozpracovany = 47,
        RefDok = 48,
        VELNEVIO_UtvarZarazeniStaveb = 49,
        ImportSELDARO20 = 50,
        ExportSELDARO20 = 51,
        ImportUNIXML = 52,
        VELNEVIO_Zalohovat_kontrolni_db = 53,
        IBR_SKP = 54,
        Import_Clenskych_Mn = 55
    }

    /// <summary>
    /// A value type, so each assignment copies both fields.
    /// </summary>
    public struct TreeViewVisibleNodes
    {
        public AspeSdilene.Enums.TYP_UZLU typ_uzlu;
        public int kod_vety;
    }

    /// <summary>
    /// These are the Win32 message codes 0x0114 and 0x0115.
    /// </summary>
    public enum ZPRAVY
    {
        WM_HSCROLL = 276,
        WM_VSCROLL = 277
    }

    public enum Zakladani_Typ_Varianta
    {
        Zakladni = 0,
        Objektova = 1,
        RozpoctovaPrimeCeny = 2,
        RozpoctovaKalkulovaneCeny = 3,
        RozpoctovaKalkulovaneCenySHgm = 4
    }

    public enum Zalozka
    {
        Aspe = 0,
        Rozpocet = 1
    }

    /// <summary>
    /// Members follow the order: not computed, running, finished.
    /// </summary>
    public enum enumStavVypoctuVzorce
    {
        nebylo_pocitano = 0,
        vypocet_probiha = 1,
        vypocet_uspesne_dokoncen = 2
    }

    /// <summary>
    /// typ_pkv řádků stromu subdodávek (usp_VratUdajeStromSubd2), které rozlišuje Subdodavky: složka
    /// pro nové dodavatele (obchod), vlastní typ a vlastní výkony. Hodnoty jsou typy c_kv_typy; tři
    /// z nich nese i TypPKV_C_KV_TYPY (cikObh, cikOwnType, Vlastni_vykon), zbylé dva jsou nové.
    /// </summary>
    public enum TypPKV_C_KV_RESTYP
    {
        rsObh = AspeSdilene.Enums.TypPKV_C_KV_TYPY.cikObh,
        rsOswTyp = AspeSdilene.Enums.TypPKV_C_KV_TYPY.cikOwnType,
        rsOwnOut = AspeSdilene.Enums.TypPKV_C_KV_TYPY.Vlastni_vykon,
        rsOwnIn = 58,
        rsOwnInLog = 59
    }

    /// <summary>
    /// Typ PKV nadřazený uzlu dodavatele na záložce subdodávek: u partnerské (externí) subdodávky
    /// se kód řádku předává jako dodavatel, jinak jako partner (UdajeZakazka_Subdodavky).
    /// </summary>
    public enum typPartnerKalkul
    {
        Partner = AspeSdilene.Enums.TypPKV_C_KV_TYPY.SubdodavkaExterni
    }

    /// <summary>Typ výběrového řízení VELNEVIO (r_zakazky_dopln_udaje.typ_vr); 6 je verze investora, jak ji ucVELNEVIO porovnává číslem.</summary>
    public enum Zakazky_typ_vr
    {
        Verze_INVESTOR = 6
    }

    /// <summary>Typ podakce VELNEVIO (r_zakazky_dopln_udaje.typ_podakce); 2 (odstávka) zamyká zadání stavby, jak ucVELNEVIO porovnává číslem.</summary>
    public enum Zakazky_typ_pod_akce
    {
        Odstavka = 2
    }

    /// <summary>Typ smluvního vztahu VELNEVIO (r_zakazky_smluvni_vztahy.typ_smlouvy); 5 jsou výzisky (objednávky odběratele), jak je čte server (vypoctyVELNEVIO) i ucVELNEVIO.</summary>
    public enum Zakazky_VAR_velnevio_typ_smlouva
    {
        ObjednavkaOdberatele = 5
    }
}

namespace AspeClient.modulAspe.Komponenty
{
    /// <summary>
    /// Druhy výběrového řízení, u nichž ucVELNEVIO hlídá nejméně pět oslovených dodavatelů (typ_vr doplňujících údajů
    /// VELNEVIO, pořadí v comboTypVR). Jejich čísla jsou řádky databázového číselníku s__vyctove_typy (r_zakazky_dopln_udaje,
    /// typ_vr), který strom neobsahuje; dokud nejsou známa, nesou hodnoty, které žádný řádek nemá, a pravidlo se neuplatní.
    /// </summary>
    public enum eFormVerejnaZakazka
    {
        e_VRDvouObalka = -1,
        e_VRTrechObalka = -2
    }
}
