/*
 * Declares plain data carriers for the Gantt schedule and the financial plan. They hold only
 * properties, with no logic. HGMResult bundles what the view loads: node rows, links, monthly
 * breakdowns, milestones, interruption items and their bindings, variant details and Gantt
 * settings. PripravaSaveParam carries the changed counterparts back for saving, including
 * breakdown rows to delete. Links and breakdown rows refer to nodes by tree-node codes such as
 * KodRstrom, k_r_strom_od and K_rstrom. Several results pair a payload or a success flag with
 * ExceptionInfo text.
 */
using System;
using System.Collections.Generic;
using AspeSdilene.Enums;

namespace AspeServer.Interface.SharedDTO
{
    // Objekty prenosu dat harmonogramu (Gantt) a financniho planu varianty.

    [Serializable]
    public class HGMData
    {
        /// <summary>
        /// Kod identifies the row, KodRstrom ties it to a tree node, and the nullable KodPredchudce
        /// may name another node. Typ holds the node type as the TYP_UZLU enum, while KodTypuzlu
        /// holds a separate int code.
        /// </summary>
        public int Kod { get; set; }
        public int KodRstrom { get; set; }
        public int? KodPredchudce { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public TYP_UZLU Typ { get; set; }
        public int KodTypuzlu { get; set; }
        public int TypCinnosti { get; set; }
        public DateTime Zahajeni { get; set; }
        public DateTime Dokonceni { get; set; }
        /// <summary>
        /// The nullable Puv dates sit beside the current Zahajeni and Dokonceni, so a row can carry
        /// a second pair of dates or none.
        /// </summary>
        public DateTime? ZahajeniPuv { get; set; }
        public DateTime? DokonceniPuv { get; set; }
        public int Trvani { get; set; }
        public int TypPozice { get; set; }
        public int IndexPozice { get; set; }
        public int Pozice { get; set; }
        public string WBS { get; set; }
        public decimal Hotovo { get; set; }
        public decimal? CenaPlan { get; set; }
        /// <summary>Pocet desetinnych mist cen.</summary>
        public int Decimals { get; set; }
        /// <summary>
        /// The stamp is a byte array here, not the string stamp of DtoBase; these classes do not
        /// derive from it and have no serialization helpers.
        /// </summary>
        public byte[] Razitko { get; set; }
    }

    /// <summary>
    /// Vyznamny bod harmonogramu (datum s pripadnou cenou a schvalovanim workflow).
    /// </summary>
    [Serializable]
    public class HGMVyznamnyBod
    {
        public int Kod { get; set; }
        public int KodRStromNode { get; set; }
        public DateTime Datum { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public int? WFInstance { get; set; }
        public bool? WFSchvalen { get; set; }
        public decimal? Cena { get; set; }
    }

    /// <summary>
    /// Kod, znacka a nazev stavby nebo varianty harmonogramu; u varianty i faze harmonogramu.
    /// </summary>
    [Serializable]
    public class HGMPrvekDetail
    {
        public int Kod { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public int Faze { get; set; }
    }

    /// <summary>
    /// A link from node k_r_strom_od to node k_r_strom_do. MinOdstup is the delay that
    /// Dependency_Det_Dto calls Delay, and TypVazby is a byte-sized link type.
    /// </summary>
    [Serializable]
    public class HGMVazby
    {
        public int Kod { get; set; }
        public int k_r_strom_od { get; set; }
        public int k_r_strom_do { get; set; }
        public int MinOdstup { get; set; }
        public byte TypVazby { get; set; }
        public byte[] Razitko { get; set; }
    }

    /// <summary>
    /// One month of a node's breakdown, keyed by K_rstrom, Rok and Mesic. Both prices are nullable,
    /// so a month can carry a plan value without an actual one, or the reverse.
    /// </summary>
    [Serializable]
    public class HGMRozpis
    {
        public int Kod { get; set; }
        public int K_rstrom { get; set; }
        public int Rok { get; set; }
        public int Mesic { get; set; }
        public decimal? CenaPlan { get; set; }
        public decimal? CenaSkut { get; set; }
        public DateTime? Zahajeni { get; set; }
        public DateTime? Dokonceni { get; set; }
    }

    [Serializable]
    public class HGMverRozpis
    {
        public int Kod { get; set; }
        public int K_varianta { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public DateTime Datum { get; set; }
    }

    [Serializable]
    public class UlozVerFPresult
    {
        public int Kod { get; set; }
        public string ExceptionInfo { get; set; }
    }

    [Serializable]
    public class HGMFinPlanVerze
    {
        public int Kod { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public DateTime Datum { get; set; }
    }

    [Serializable]
    public class HGMFinPlanData
    {
        public int Kod { get; set; }
        public int KodRstrom { get; set; }
        public int Rok { get; set; }
        public int Mesic { get; set; }
        public decimal? CenaPlan { get; set; }
        public decimal? CenaSkut { get; set; }
    }

    [Serializable]
    public class HGMDataResult
    {
        public List<HGMFinPlanVerze> Verze { get; set; }
        public string ExceptionInfo { get; set; }
    }

    [Serializable]
    public class VerzeHGM
    {
        public int Kod { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public byte[] Razitko { get; set; }
    }

    /// <summary>
    /// Obecny vysledek volani: data jako retezec (XML) a pripadna chyba.
    /// </summary>
    [Serializable]
    public class Result
    {
        public string Data { get; set; }
        public string ExceptionInfo { get; set; }
    }

    /// <summary>
    /// Uspech gives the outcome as a flag, while Data lists node rows with the error or warning
    /// they raised, as HGMErrWarnControlClass.
    /// </summary>
    [Serializable]
    public class Result_HGM
    {
        public bool Uspech { get; set; }
        public string ExceptionInfo { get; set; }
        public List<HGMErrWarnControlClass> Data { get; set; }
    }

    [Serializable]
    public class Result_HGM_CheckDBChanges
    {
        public string ExceptionInfo { get; set; }
        public List<HGMErrWarnControlClass> Data { get; set; }
    }

    /// <summary>
    /// Razitko uzlu harmonogramu pro kontrolu zmen v databazi a popis nalezene chyby nebo varovani.
    /// </summary>
    [Serializable]
    public class HGMErrWarnControlClass
    {
        public int Kod { get; set; }
        public int KodRStrom { get; set; }
        /// <summary>
        /// KodRstrom is only another name for KodRStrom: both read and write one value. A
        /// serializer that writes every public property, such as XmlSerializer, emits that value
        /// twice.
        /// </summary>
        public int KodRstrom { get { return KodRStrom; } set { KodRStrom = value; } }
        public int? K_Preruseni { get; set; }
        public int TypUzlu { get; set; }
        public int ErrorType { get; set; }
        public DateTime Zahajeni { get; set; }
        public DateTime Dokonceni { get; set; }
        public byte[] Razitko { get; set; }
    }

    [Serializable]
    public class GanttNastaveni
    {
        public int Kod { get; set; }
        public int? K_uzivatel { get; set; }
        public int? K_varianta { get; set; }
        public string Nastaveni { get; set; }
        public byte[] Razitko { get; set; }
    }

    [Serializable]
    public class StavbaVar_Det_Dto
    {
        public HGMPrvekDetail Stavba { get; set; }
        public HGMPrvekDetail Varianta { get; set; }
        public DateTime? Zahajeni { get; set; }
        public DateTime? Dokonceni { get; set; }
    }

    /// <summary>
    /// The lists are not created here, so any of them can be null when the producer leaves it
    /// unset.
    /// </summary>
    [Serializable]
    public class HGMResult
    {
        public List<HGMData> Data { get; set; }
        public List<HGMVazby> Vazby { get; set; }
        public List<HGMRozpis> Rozpis { get; set; }
        public List<HGMVyznamnyBod> VyznamneBody { get; set; }
        public List<Ciselnik_Preruseni_Det_Dto> CiselnikPreruseni { get; set; }
        public List<HGMPreruseniVazby> PreruseniVazby { get; set; }
        public List<StavbaVar_Det_Dto> VarDetail { get; set; }
        public List<GanttNastaveni> Nastaveni { get; set; }
        public byte TypZobrazeni { get; set; }
        public DateTime? DatumAktualizace { get; set; }
        /// <summary>
        /// FaktorZaokrouhleni is an int here and in FinPlanData but a decimal in FinPlanTMData, so
        /// values moving between them need a conversion.
        /// </summary>
        public int FaktorZaokrouhleni { get; set; }
    }

    /// <summary>
    /// Save input for variant k_varianta. NelinearniRozpis holds breakdown rows to write and
    /// RozpisKeSmazani those to remove, both as HGMRozpis. Detaily carries node stamps for the
    /// database change check.
    /// </summary>
    [Serializable]
    public class PripravaSaveParam
    {
        public int k_varianta { get; set; }
        public List<HGMData> Cinnosti { get; set; }
        public List<HGMVazby> Vazby { get; set; }
        public List<HGMRozpis> NelinearniRozpis { get; set; }
        public List<HGMRozpis> RozpisKeSmazani { get; set; }
        public List<Ciselnik_Preruseni_Det_Dto> PreruseniCiselnik { get; set; }
        public List<HGMPreruseniVazby> PreruseniVazby { get; set; }
        public List<HGMPreruseniRstrom> PreruseniCinnosti { get; set; }
        public List<HGMErrWarnControlClass> Detaily { get; set; }
    }

    [Serializable]
    public class FinPlanData
    {
        public List<FPRozpis_dto> Rozpis { get; set; }
        public List<GridTreeRow_dto> Radky { get; set; }
        public int FaktorZaokrouhleni { get; set; }
    }
}

namespace AspeServer.Interface.SharedDTO
{
    /// <summary>Řádky finančního plánu sestavené klientem z FinPlanData (kořen stromu řádků) a zda se obešly bez uloženého rozpisu.</summary>
    public class DataFP_dto
    {
        /// <summary>
        /// Result is typed as object, so a reader must cast it to the row type the client stored.
        /// </summary>
        public object Result { get; set; }
        public bool IsTrue { get; set; }
    }
}
