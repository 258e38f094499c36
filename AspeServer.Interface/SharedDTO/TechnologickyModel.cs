/*
 * Declares the data carriers of the technological model: activities and their needs, links and
 * interruptions, draw-down protocols with their items and addenda, model versions and the monthly
 * financial plan. It also declares the view types that choose what the plan's two rows show. Most
 * classes are bare properties. The only logic is DecimalEx formatting, the shallow Copy of an
 * interruption item, the date fallback of the breakdown rows and the shared current view type.
 * Version classes derive from DtoBase and so inherit its code, state, stamp and XML and JSON
 * conversion. TM_FP_zobrazeni holds one static value for the whole application domain, starting at
 * TypZobrazeniFP.Zadne.
 */
using System;
using System.Collections.Generic;
using AspeSdilene.Enums;

namespace AspeServer.Interface.SharedDTO
{
    // Objekty prenosu dat technologickeho modelu (cinnosti, potreby, cerpani, verze).

    /// <summary>
    /// Desetinne cislo spolu s poctem desetinnych mist, na ktera se zobrazuje.
    /// </summary>
    [Serializable]
    public class DecimalEx
    {
        /// <summary>
        /// Default construction leaves Value and DecimalPlaces at zero, which prints as 0; the
        /// parameterless constructor also lets serializers create the object.
        /// </summary>
        public DecimalEx() { }
        public DecimalEx(decimal value, int decimalPlaces)
        {
            Value = value;
            DecimalPlaces = decimalPlaces;
        }
        public decimal Value { get; set; }
        public int DecimalPlaces { get; set; }
        /// <summary>
        /// Rounds first with Math.Round, which by default takes the even neighbour at a midpoint,
        /// then pads to exactly DecimalPlaces digits. For example, Value 2.345 with 2 places gives
        /// 2.34, and 1.5 with 3 places gives 1.500. The separator follows the current culture, and
        /// DecimalPlaces below 0 or above 28 makes Math.Round throw.
        /// </summary>
        public override string ToString()
        {
            return Math.Round(Value, DecimalPlaces).ToString("F" + DecimalPlaces);
        }
    }

    [Serializable]
    public class TreeStructure
    {
        public int Kod { get; set; }
        public DateTime Zahajeni { get; set; }
        public DateTime Dokonceni { get; set; }
    }

    [Serializable]
    public class NodeDeleteData
    {
        public int Kod { get; set; }
        public byte[] Razitko { get; set; }
        /// <summary>Mazat i podrizene cinnosti.</summary>
        public bool Subcinnosti { get; set; }
    }

    [Serializable]
    public class HGMPreruseniVazby
    {
        public int Kod { get; set; }
        public int K_Preruseni { get; set; }
        /// <summary>Uzel přerušení; null u přerušení celé varianty.</summary>
        public int? K_rstrom { get; set; }
        public bool Varianta { get; set; }
        public byte[] Razitko { get; set; }
    }

    /// <summary>
    /// A single date with its kind; the record it belongs to is named by the pair TypUzlu and
    /// KodVety, not by one key.
    /// </summary>
    [Serializable]
    public class HGMPreruseniRstrom
    {
        public DateTime Datum { get; set; }
        /// <summary>false = volny den, true = preruseni.</summary>
        public bool TypPreruseni { get; set; }
        public int TypUzlu { get; set; }
        public int KodVety { get; set; }
    }

    [Serializable]
    public class Ciselnik_Preruseni_Det_Dto
    {
        public int Kod { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public int? Den { get; set; }
        public int? Mesic { get; set; }
        public int? Rok { get; set; }
        public int? WeekDay { get; set; }
        public int Trvani { get; set; }
        /// <summary>Typ preruseni (true = preruseni, false = zmena trvani).</summary>
        public bool Typ { get; set; }
        public int TypPouziti { get; set; }
        public bool Jednoraz { get; set; }
        public bool Zmeneno { get; set; }
        public byte Zmena { get; set; }
        public bool Aktivni { get; set; }
        public string Autor { get; set; }
        public string Uzivatel { get; set; }
        public DateTime? Dat_Platnosti_Od { get; set; }
        public DateTime? Dat_Platnosti_Do { get; set; }
        public DateTime? DatumPorizeni { get; set; }
        public bool FixniPreruseni { get; set; }
        public bool Sablona { get; set; }
        public byte[] Razitko { get; set; }
        public byte[] RazitkoUloz { get; set; }

        /// <summary>Kopie položky číselníku (úprava přerušení uzlu nemění položku, ze které vyšla).</summary>
        public Ciselnik_Preruseni_Det_Dto Copy()
        {
            // MemberwiseClone is shallow. Shared strings cannot change, but the copy and the
            // original share the Razitko and RazitkoUloz arrays. Changing a byte in one shows in
            // the other, while assigning a new array to one does not.
            return (Ciselnik_Preruseni_Det_Dto)MemberwiseClone();
        }
    }

    /// <summary>
    /// Has the same date parts as an interruption item, but no type, validity range or stamp.
    /// </summary>
    [Serializable]
    public class Ciselnik_Svatky_Dto
    {
        public int Kod { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public int? Den { get; set; }
        public int? Mesic { get; set; }
        public int? Rok { get; set; }
        public int Trvani { get; set; }
    }

    /// <summary>
    /// Uzel (cinnost, potreba nebo vazba) harmonogramu technologickeho modelu k ulozeni.
    /// </summary>
    [Serializable]
    public class SaveNode_Det_Dto
    {
        /// <summary>
        /// SaveNode_Det_Dto carries a node together with its edits to links and interruptions.
        /// Vazby and Preruseni hold the rows to write, while SmazaneVazby and SmazanaPreruseni hold
        /// only the codes of rows to remove.
        /// </summary>
        public int Kod { get; set; }
        public int? K_Predch { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        /// <summary>
        /// Mnozstvi, k_mj and k_typ_pkv are nullable, while the price and progress fields are plain
        /// decimals. A node can therefore be saved without quantity or unit, but it always sends
        /// prices, as zero if unset.
        /// </summary>
        public decimal? Mnozstvi { get; set; }
        public int? k_mj { get; set; }
        public int? k_typ_pkv { get; set; }
        public DateTime Zahajeni { get; set; }
        public int Delka { get; set; }
        public TYP_UZLU Typ_Cinnosti { get; set; }
        public bool RezimAuto { get; set; }
        public int Index { get; set; }
        public decimal Hotovo { get; set; }
        public decimal Prostaveno { get; set; }
        public decimal OC { get; set; }
        public decimal NC_Plan { get; set; }
        public decimal JNC { get; set; }
        public decimal Produktivita { get; set; }
        public decimal Faktor { get; set; }
        public string DZ { get; set; }
        /// <summary>true = existujici potreba se uklada, false = nova.</summary>
        public bool TypUlozeni { get; set; }
        public byte[] Razitko { get; set; }
        public List<HGMPreruseniVazby> Preruseni { get; set; }
        public List<int> SmazanaPreruseni { get; set; }
        public List<int> SmazaneVazby { get; set; }
        public List<Dependency_Det_Dto> Vazby { get; set; }
    }

    /// <summary>
    /// Polozka rozpoctu pod cinnosti technologickeho modelu (zalozka Data polozky).
    /// </summary>
    [Serializable]
    public class PolozkyRozpoctuTM
    {
        public int Kod { get; set; }
        public int k_vazba { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public string Varianta { get; set; }
        public decimal NC_Plan { get; set; }
        public decimal Procento { get; set; }
        public decimal Nakladova_Cena_potreby { get; set; }
        public string MJ { get; set; }
        public decimal Mnozstvi { get; set; }
        public decimal Mnozstvi_Polozka_Cinnost { get; set; }
        public int Barva { get; set; }
        public string Text_Barva { get; set; }
        public decimal Zbyva { get; set; }
        public decimal ZbyvaProc { get; set; }
        public string SD { get; set; }
        public string Objekt1 { get; set; }
        public string Objekt2 { get; set; }
        public string Objekt3 { get; set; }
        public byte[] Razitko_vazba { get; set; }
    }

    /// <summary>
    /// Vazba mezi dvema cinnostmi nebo potrebami technologickeho modelu (tm_cinnosti_vazby).
    /// Kladne kody jsou ulozene uzly, zaporne nove zalozene.
    /// </summary>
    [Serializable]
    public class Dependency_Det_Dto
    {
        public int ID { get; set; }
        public byte DependencyType { get; set; }
        public TYP_UZLU StartNodeTyp { get; set; }
        /// <summary>
        /// Under the sign rule above, either end can be negative for a node created on the client
        /// and not yet saved; such an end has no stored row to look up by that code.
        /// </summary>
        public int StartNodeKodRStrom { get; set; }
        public int EndNodeKodRStrom { get; set; }
        /// <summary>
        /// IsPotrebaStart and IsPotrebaEnd mark each end separately, so a link can join two
        /// different kinds of node; StartNodeTyp is given only for the start.
        /// </summary>
        public bool IsPotrebaStart { get; set; }
        public bool IsPotrebaEnd { get; set; }
        /// <summary>min_odstup</summary>
        public int Delay { get; set; }
        public byte[] Razitko { get; set; }
    }

    /// <summary>
    /// Unlike in SaveNode_Det_Dto, k_predch, K_MJ and Mnozstvi are non-nullable here, so they hold
    /// zero where no value was set.
    /// </summary>
    [Serializable]
    public class CinnostTM_Det_Dto
    {
        public int Kod { get; set; }
        public int k_predch { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public bool Milnik { get; set; }
        public string MJ_Text { get; set; }
        public int K_MJ { get; set; }
        public DateTime Zahajeni { get; set; }
        public int Delka { get; set; }
        public decimal Mnozstvi { get; set; }
        public decimal OC { get; set; }
        public decimal NC { get; set; }
        public bool rezim_auto { get; set; }
        public int IndexPozice { get; set; }
        public byte[] Razitko { get; set; }
    }

    /// <summary>
    /// Index is a string here, unlike the int Index of SaveNode_Det_Dto.
    /// </summary>
    [Serializable]
    public class PotrebaTM_Det_Dto
    {
        public int Kod { get; set; }
        public int K_tm_cinnost { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public string Jednotky { get; set; }
        public int? K_mj { get; set; }
        public DateTime Zahajeni { get; set; }
        public int Delka { get; set; }
        public decimal? Faktor { get; set; }
        public bool Pn_rozpis_abs { get; set; }
        public bool Absolutni { get; set; }
        public string DZ { get; set; }
        public int? K_typ_PKV { get; set; }
        public decimal? Produktivita { get; set; }
        public decimal? JNC { get; set; }
        public decimal NC_Plan { get; set; }
        public decimal? Mnozstvi { get; set; }
        public decimal Procent_Hotovo { get; set; }
        public string Index { get; set; }
        public byte[] Razitko { get; set; }
    }

    /// <summary>
    /// A list form of a need, ready for display. Faktor, Produktivita and Mnozstvi come as
    /// DecimalEx so each keeps its own number of decimal places, and Zahajeni is already a string.
    /// </summary>
    [Serializable]
    public class PotrebyTMSeznam_Det_Dto
    {
        public int Kod { get; set; }
        public int K_tm_cinnost { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public string Jednotky { get; set; }
        public string PKV { get; set; }
        /// <summary>
        /// K_mj and K_typ_PKV are non-nullable here but nullable in PotrebaTM_Det_Dto, so a mapping
        /// between the two has to choose a value for null.
        /// </summary>
        public int K_mj { get; set; }
        public string Zahajeni { get; set; }
        public int Delka { get; set; }
        public DecimalEx Faktor { get; set; }
        public bool Pn_rozpis_abs { get; set; }
        public bool Absolutni { get; set; }
        public string DZ { get; set; }
        public int K_typ_PKV { get; set; }
        public DecimalEx Produktivita { get; set; }
        public decimal JNC { get; set; }
        public decimal NC_Plan { get; set; }
        public DecimalEx Mnozstvi { get; set; }
        public byte[] Razitko { get; set; }
    }

    [Serializable]
    public class PreruseniTM_Det_Dto
    {
        public int Kod { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public DateTime Od { get; set; }
        public DateTime Do { get; set; }
        public int Delka { get; set; }
        public byte[] Razitko { get; set; }
    }

    [Serializable]
    public class StromRozpStrukturaTM_Det_Dto
    {
        public int Kod { get; set; }
        public int K_predch { get; set; }
        public int K_vety { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
    }

    [Serializable]
    public class PotrebaTM_Kumulace
    {
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public decimal? Mnozstvi { get; set; }
        public decimal NC_Plan { get; set; }
        public string MJ { get; set; }
        public string PKV { get; set; }
        public string PKV_nazev { get; set; }
        public int? K_mj { get; set; }
        public int? K_typ_pkv { get; set; }
        public decimal Procento { get; set; }
    }

    /// <summary>
    /// Unlike PotrebaTM_Kumulace, it has a Kod and a stamp but no Nazev, Mnozstvi, MJ or Procento.
    /// </summary>
    [Serializable]
    public class PotrebaTM_Kumulace_dto
    {
        public int Kod { get; set; }
        public string Znacka { get; set; }
        public string PKV { get; set; }
        public string PKV_nazev { get; set; }
        public int? K_mj { get; set; }
        public int? K_typ_pkv { get; set; }
        public decimal NC_Plan { get; set; }
        public byte[] Razitko { get; set; }
    }

    [Serializable]
    public class PotrebyTM_SaveHotovo_dto
    {
        public int Kod { get; set; }
        public int K_cinnost { get; set; }
        public decimal Hotovo { get; set; }
        public byte[] Razitko { get; set; }
    }

    [Serializable]
    public class VybranneCinnosti_Det_Dto
    {
        public int Kod { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public byte[] Razitko { get; set; }
    }

    [Serializable]
    public class VybrannePodCinnosti_Det_Dto
    {
        public int Kod { get; set; }
        /// <summary>
        /// k_vazba is nullable here, while PolozkyRozpoctuTM and CinnostiTM_SeznamPolozky_Dto hold
        /// it as a plain int.
        /// </summary>
        public int? k_vazba { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public decimal Procento { get; set; }
        public decimal NC_Plan { get; set; }
        public decimal NC { get; set; }
        public decimal OC_Vynos { get; set; }
        public decimal Mnozstvi_Polozka { get; set; }
        public decimal Mnozstvi { get; set; }
        public byte[] Razitko { get; set; }
    }

    [Serializable]
    public class CinnostiTMKopie_Det_DTO
    {
        public int Kod { get; set; }
        public int? K_predch { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
    }

    [Serializable]
    public class CinnostiTM_Det_Dto
    {
        public int Kod { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public string Path { get; set; }
        public decimal NC_Plan { get; set; }
        public decimal OC { get; set; }
        public decimal Mnozstvi { get; set; }
        public decimal MnozstviProvedeno { get; set; }
        public decimal CenaProvedeno { get; set; }
        /// <summary>
        /// KodCerpani and the Vycerpano values are nullable, while the Provedeno values are plain
        /// decimals that default to zero.
        /// </summary>
        public decimal? VycerpanoCena { get; set; }
        public decimal? VycerpanoMnozstvi { get; set; }
        public DateTime Zahajeni { get; set; }
        public DateTime Dokonceni { get; set; }
        public bool Dodatkova { get; set; }
        public int? KodCerpani { get; set; }
        public byte[] Razitko { get; set; }
    }

    /// <summary>
    /// Cinnost protokolu cerpani s provedenym mnozstvim a cenou a s jejimi polozkami a dodatky.
    /// </summary>
    [Serializable]
    public class CinnostiTM_Seznam_Dto
    {
        public int Kod { get; set; }
        public int KodProtokol { get; set; }
        public int? KodCerpani { get; set; }
        public decimal MnozstviProvedeno { get; set; }
        public decimal CenaProvedeno { get; set; }
        public List<CinnostiTM_SeznamPolozky_Dto> Polozky { get; set; }
        public List<CinnostiTM_SeznamPolozkyDod_Dto> Dodatky { get; set; }
    }

    /// <summary>
    /// Jak se cerpani cinnosti rozepisuje na polozky: podle mnozstvi, nebo podle smlouvy.
    /// </summary>
    public enum TypRozepsaniCenyCerpaniCinnsoti
    {
        /// <summary>
        /// The values are fixed at 0 and 1, so the numeric form of this enum stays stable if
        /// members are added or reordered.
        /// </summary>
        Mnozstvi = 0,
        Smlouva = 1
    }

    [Serializable]
    public class CinnostiTM_SeznamPolozky_Dto
    {
        /// <summary>
        /// KodCinnosti and KodCinnost are two separate properties, not an alias pair as in
        /// HGMErrWarnControlClass, so each has to be set on its own.
        /// </summary>
        public int Kod { get; set; }
        public int KodProtokol { get; set; }
        public int? KodCerpani { get; set; }
        public int? KodCerpaniCinnost { get; set; }
        public int KodCinnosti { get; set; }
        public int KodCinnost { get; set; }
        public int KodPolozka { get; set; }
        public int? KodDodatek { get; set; }
        public decimal Mnozstvi_Cerpano { get; set; }
        public decimal MnozstviCerpanoSOD { get; set; }
        public TypRozepsaniCenyCerpaniCinnsoti TypRozepsaniCenyCerpani { get; set; }
        public int k_vazba { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public string Varianta { get; set; }
        public string MJ { get; set; }
        public string SD { get; set; }
        public string Objekt1 { get; set; }
        public string Objekt2 { get; set; }
        public string Objekt3 { get; set; }
        public bool Dodatek { get; set; }
        public decimal NC_Plan { get; set; }
        public decimal OC { get; set; }
        public decimal JOC { get; set; }
        public decimal Mnozstvi_Cinnost { get; set; }
        public decimal Mnozstvi_Rozpocet { get; set; }
        public decimal? Mnozstvi_Puv { get; set; }
        public decimal? Cena_Cerpano { get; set; }
        public decimal? VycerpanoCena { get; set; }
        public decimal? VycerpanoMnozstvi { get; set; }
        public bool Cerpani_Dodatek { get; set; }
        public byte[] Razitko_vazba { get; set; }
    }

    [Serializable]
    public class CinnostiTM_SeznamPolozkyDod_Dto
    {
        public int Kod { get; set; }
        public int? KodCerpani { get; set; }
        public int? KodCerpaniCinnost { get; set; }
        public int KodCinnosti { get; set; }
        public int KodCinnost { get; set; }
        public int KodPolozka { get; set; }
        public int? KodDodatek { get; set; }
        public decimal Mnozstvi_Cerpano { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public string Znacka_pol { get; set; }
        public string Nazev_pol { get; set; }
        public string MJ { get; set; }
        public decimal JOC { get; set; }
        public decimal Mnozstvi_Rozpocet { get; set; }
        public DateTime? Vystaveni { get; set; }
        public decimal? Cena_Cerpano { get; set; }
        public decimal? Cena_cinnost { get; set; }
        public decimal? VycerpanoCena { get; set; }
        public decimal? VycerpanoMnozstvi { get; set; }
    }

    [Serializable]
    public class CinnostiTM_ProtokolyNaZP
    {
        public int Kod { get; set; }
        public string Nazev { get; set; }
        public string Od { get; set; }
        public string Do { get; set; }
        public bool Vybrano { get; set; }
    }

    /// <summary>
    /// Carries activities, items and addenda as three flat lists, whereas CinnostiTM_Seznam_Dto
    /// nests items and addenda under each activity.
    /// </summary>
    [Serializable]
    public class CerpaniDTO
    {
        public string Nazev { get; set; }
        public DateTime Od { get; set; }
        public DateTime Do { get; set; }
        public DateTime MinDate { get; set; }
        public DateTime MaxDate { get; set; }
        public List<CinnostiTM_Det_Dto> Cinnosti { get; set; }
        public List<CinnostiTM_SeznamPolozky_Dto> Polozky { get; set; }
        public List<CinnostiTM_SeznamPolozkyDod_Dto> Dodatky { get; set; }
    }

    [Serializable]
    public class CerpaniTM_Protokol
    {
        public int Kod { get; set; }
        public string Nazev { get; set; }
        public DateTime? Od { get; set; }
        public DateTime? Do { get; set; }
        public int? KodZP { get; set; }
    }

    [Serializable]
    public class CerpaniTM_ZP
    {
        public int Kod { get; set; }
        public string Nazev { get; set; }
        public DateTime? Vystaveni { get; set; }
    }

    [Serializable]
    public class CerpaniTM_Seznam
    {
        public List<CerpaniTM_Protokol> Protokoly { get; set; }
        public List<CerpaniTM_ZP> ZP { get; set; }
    }

    /// <summary>
    /// AutoCislovani and TypZobrazovanaUroven are nullable, so an unset value stays distinct from
    /// false or zero.
    /// </summary>
    [Serializable]
    public class TM_Settings
    {
        public int KVarianta { get; set; }
        public StavObjektu Stav { get; set; }
        public bool? AutoCislovani { get; set; }
        public int TypZaokrouhleniFP { get; set; }
        public int? TypZobrazovanaUroven { get; set; }
    }

    /// <summary>
    /// Verze technologickeho modelu (varianta vznikla kopii puvodni varianty).
    /// </summary>
    /// <summary>
    /// Verze technologickeho modelu (varianta vznikla kopii puvodni varianty).
    /// </summary>
    [Serializable]
    public class TM_Verze_dto : DtoBase
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor on the concrete type; the
        /// other constructor passes code, state and stamp to DtoBase.
        /// </summary>
        public TM_Verze_dto() { }
        public TM_Verze_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        /// <summary>
        /// Variants appear both as the int codes KVariantaOrigin and KVariantaVerze and as the
        /// nested Varianta object, which is itself a DtoBase.
        /// </summary>
        public int KVariantaOrigin { get; set; }
        public int KVariantaVerze { get; set; }
        public int KAutor { get; set; }
        public string JmenoAutora { get; set; }
        public RZakazkyVarianta Varianta { get; set; }
        public bool IsCerp { get; set; }
        /// <summary>
        /// IsMerged and the nullable DtmMerged are separate fields, and nothing here keeps them in
        /// step.
        /// </summary>
        public bool IsMerged { get; set; }
        public bool HasProtocols { get; set; }
        public DateTime DtmZalozeni { get; set; }
        public DateTime? DtmMerged { get; set; }
    }

    /// <summary>
    /// Varianta zakazky (r_zakazky_var), ke ktere patri verze technologickeho modelu.
    /// </summary>
    [Serializable]
    public class RZakazkyVarianta : DtoBase
    {
        public RZakazkyVarianta() { }
        public RZakazkyVarianta(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
    }

    [Serializable]
    public class TM_Verze_ListDto
    {
        /// <summary>
        /// Items starts as an empty list, so callers can add to it at once; the setter can still
        /// replace it, even with null.
        /// </summary>
        public TM_Verze_ListDto()
        {
            Items = new List<TM_Verze_dto>();
        }
        public List<TM_Verze_dto> Items { get; set; }
    }

    /// <summary>
    /// KVarOdkud and KVarKam are two variant codes, and KSelectedCinnost is optional. Each Copy
    /// flag is false unless it is set.
    /// </summary>
    [Serializable]
    public class TM_KopieVerze_Dto
    {
        public int KVarOdkud { get; set; }
        public int KVarKam { get; set; }
        public int? KSelectedCinnost { get; set; }
        public int KVariantaVerze { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public string ZnackaNoveVerze { get; set; }
        public string NazevNoveVerze { get; set; }
        public bool CopyVazby { get; set; }
        public bool CopyTechPauza { get; set; }
        public bool CopyOC { get; set; }
        public bool CopyNC { get; set; }
        public bool CopyMnozstvi { get; set; }
        public bool CopyJednotky { get; set; }
        public bool CopyHotovo { get; set; }
        public bool CopyProstaveno { get; set; }
    }

    [Serializable]
    public class TM_Verze_Data_Porovnani
    {
        public int Kod { get; set; }
        public string Znacka { get; set; }
        public int? KPredchudce { get; set; }
        public int KVarianta { get; set; }
        public DateTime Zahajeni { get; set; }
        public DateTime Dokonceni { get; set; }
        public TYP_UZLU TypUzlu { get; set; }
        public string Cesta { get; set; }
    }

    /// <summary>
    /// Uzel stromu cinnosti verze technologickeho modelu.
    /// </summary>
    [Serializable]
    public class TM_Verze_StromCinnosti : DtoBase
    {
        public TM_Verze_StromCinnosti() { }
        public TM_Verze_StromCinnosti(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public int? ParenCode { get; set; }
        public string Header { get; set; }
    }

    [Serializable]
    public class FPRozpis_dto
    {
        public int Kod { get; set; }
        public int K_Rstrom { get; set; }
        public int Rok { get; set; }
        public int Mesic { get; set; }
        /// <summary>
        /// The backing field stays null until Datum is set, and until then Datum follows Rok and
        /// Mesic.
        /// </summary>
        private DateTime? datum;
        /// <summary>Den měsíce rozpisu: 1. den měsíce, nenastaví-li klient jiný (den zahájení v měsíci zahájení).</summary>
        public DateTime Datum { get { return datum ?? new DateTime(Rok, Mesic, 1); } set { datum = value; } }
        /// <summary>
        /// Mesic_stavu is a read-only alias of Datum; XmlSerializer skips get-only properties, so
        /// only Datum is written.
        /// </summary>
        public DateTime Mesic_stavu { get { return Datum; } }
        public decimal? Cena { get; set; }
        public decimal? CenaReal { get; set; }
    }

    [Serializable]
    public class FPRozpisTM_dto
    {
        public int Kod { get; set; }
        public int K_cinnost { get; set; }
        public int TypZobrazeniFP { get; set; }
        public int Rok { get; set; }
        public int Mesic { get; set; }
        private DateTime? datum;
        /// <summary>Den měsíce rozpisu: 1. den měsíce, nenastaví-li klient jiný (den zahájení v měsíci zahájení).</summary>
        public DateTime Datum { get { return datum ?? new DateTime(Rok, Mesic, 1); } set { datum = value; } }
        public decimal? Cena { get; set; }
        public decimal? CenaReal { get; set; }
    }

    [Serializable]
    public class GridTreeRow_dto
    {
        public int Kod { get; set; }
        public int? Parent { get; set; }
        /// <summary>
        /// KodRStrom and K_Rstrom are two independent properties, unlike the alias pair in
        /// HGMErrWarnControlClass, so both have to be filled.
        /// </summary>
        public int KodRStrom { get; set; }
        public int K_Rstrom { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public DateTime Zahajeni { get; set; }
        public DateTime Dokonceni { get; set; }
        public string STAV_AKCE { get; set; }
        /// <summary>Cena řádku (rozpočet činnosti) a její část ze smlouvy.</summary>
        public decimal Cena { get; set; }
        public decimal CenaSmlouva { get; set; }
        /// <summary>
        /// The two FPRozpis_dto lists are the two monthly rows of the plan, whose content
        /// TypFPZobrazeni selects.
        /// </summary>
        public List<FPRozpis_dto> VrchniRadek { get; set; }
        public List<FPRozpis_dto> SpodniRadek { get; set; }
    }

    [Serializable]
    public class FinPlanTMData
    {
        public List<FPRozpisTM_dto> Rozpis { get; set; }
        public List<GridTreeRow_dto> Radky { get; set; }
        public decimal FaktorZaokrouhleni { get; set; }
    }
}

namespace AspeServer.Interface.SharedDTO
{
    /// <summary>Co ukazují dva řádky finančního plánu TM: nahoře OC a dole NC, nebo čerpání nahoře a OC, resp. NC dole.</summary>
    public enum TypFPZobrazeni
    {
        /// <summary>
        /// These values are cast to int and kept as plain ints in TypFinPlanu, TypZobrazeniFP and
        /// TM_FP_zobrazeni, so renumbering changes what those ints mean.
        /// </summary>
        OCNC = 0,
        ROC = 1,
        RNC = 2,
    }

    /// <summary>Typ finančního plánu TM, který modul zobrazuje (hodnota TypFPZobrazeni).</summary>
    public static class TypFinPlanu
    {
        /// <summary>Čerpání proti OC (zobrazení ROC), výchozí při otevření modulu.</summary>
        public const int Cerpani = (int)TypFPZobrazeni.ROC;
    }

    /// <summary>Typ zobrazení, když modul TM neběží.</summary>
    public static class TypZobrazeniFP
    {
        /// <summary>
        /// -1 lies outside the TypFPZobrazeni values 0 to 2, so it cannot be taken for a real view.
        /// </summary>
        public const int Zadne = -1;
    }

    /// <summary>Právě zobrazený typ finančního plánu TM (sdílený modulem a uložením rozpisu).</summary>
    public static class TM_FP_zobrazeni
    {
        /// <summary>
        /// Inside this class, the name TypZobrazeniFP would resolve to this property, so the
        /// global:: path is needed to reach the Zadne constant. Being static, the value starts at
        /// -1 and is one setting shared across the application domain.
        /// </summary>
        public static int TypZobrazeniFP { get; set; } = global::AspeServer.Interface.SharedDTO.TypZobrazeniFP.Zadne;
    }
}
