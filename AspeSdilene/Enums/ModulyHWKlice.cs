namespace AspeSdilene.Enums
{
    /// <summary>
    /// Values are explicit and not in declaration order: ASPE is 26, while 1 and 23 to 25 have no
    /// member.
    /// </summary>
    public enum ModulyHWKlice
    {
        ASPE = 26,
        VyrobniPlan = 2,
        RozpocetBezKalkulace = 3,
        Kalkulace = 4,
        EditaceDZ = 5,
        CerpaniRozpoctu = 6,
        Fakturace = 7,
        HarmonogramACyklogram = 8,
        KalkulaceCinnosti = 9,
        Controling = 10,
        VazbyIS = 11,
        VyhodnoceniNabidek = 12,
        InvestorSouteze = 13,
        AnglickaVerze = 14,
        SouhrnyRozpocet = 15,
        InvesticniZamer = 16,
        Monitoring = 17,
        DMS = 18,
        HGMII = 19,
        TechnologickyModel = 20,
        Workflow = 21,
        Modul5 = 22,
        PrevodovyMustek = 27,
        // používá klient (037, MenuTisk: sestavy útvarů); licenční modul, který jinde ve stromu není
        PRC = 28,
        // names under which the modules ask for their licence
        MODUL_INVESTICNI_ZAMER = InvesticniZamer,
        ModulMonitoring = Monitoring,
        SouhrnnyRozpocet = SouhrnyRozpocet,
        AspeNabidky = VyhodnoceniNabidek,
        Controlling = Controling,
        // používá klient (019, 021, 028, 029): jména licencí z jiných verzí (aliasy na licenci, kterou bere AppForm) a licence, které enum neměl
        ModulDatovychZakladen = EditaceDZ, // FormDZ.UdalostiFormulare bere, FormDZ.Zavreni vrací (DZ) tutéž licenci
        DZ = EditaceDZ,
        Realizace_cerpani = CerpaniRozpoctu, // jako AppForm pro REALIZACE
        Realizace_Fakturace = Fakturace,
        Rozpocet = RozpocetBezKalkulace, // jako AppForm pro ROZPOCET
        EMERGENCY = HarmonogramACyklogram, // "Modul Harmonogram je v kódech Emergency" (029)
        DataIScene = VazbyIS, // přenos do IS: "strYouHaventLicenceToIS"
        /// <summary>
        /// Realizace_dodatky and XevioSpravceObsahuAspe take new numbers after PRC (28); they are
        /// not aliases.
        /// </summary>
        Realizace_dodatky = 29,
        XevioSpravceObsahuAspe = 30,
    }
}
