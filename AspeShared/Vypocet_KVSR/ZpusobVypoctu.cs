/*
 * Two plain enumerations whose members get implicit integer values counted from zero in
 * declaration order. The first picks a way of calculating. The second names which value of an SR
 * row was changed.
 */
namespace AspeShared.Vypocet_KVSR
{
    /// <summary>
    /// Zpusob vypoctu kalkulacniho vzorce (KV) nebo souhrnneho rozpoctu (SR), viz CVypocet_KVSR.Prepocet_KVSR.
    /// </summary>
    public enum ZpusobVypoctu
    {
        /// <summary>
        /// ZadnyVypocet has the value 0, so it is the default for any unassigned field of this
        /// type. Inserting or reordering members shifts the numeric value of every later member.
        /// </summary>
        ZadnyVypocet,
        ZakladniNerozvinuty,
        Rozvinuty,
        PodlePoradiVypoctu,
        Investorsky,
        ALL,
        Automaticky,
        CENY_VZOROVYCH_CENOVYCH_ULOH,
        COEF_HIERARCHICKE_BEZ_VAZEB,
        COEF_REKURZIVNE_S_VAZBAMI,
        DODATEK_DO_SR,
        FixCena,
        INVESTIME_CAST_SR,
        KonstrPlan,
        MJ_CM,
        NAKLADY_NA_POLOZKY,
        NEROZVADEJICI_SR,
        Nepouzit,
        Objektovy,
        PO,
        PRIME_CENY,
        Polozka,
        PomociKoeficientu,
        ProPKV,
        ProdniCislo,
        Puvodni,
        STANDARDNI,
        VypocetBezKoeficientu,
        VypocetNaDoporuceno,
        VypocetNaOstro,
        VypoctiOdPrvniPolozky,
        Z_PP_U_Is,
        Z_PP_U_IsVs,
        Z_PP_U_Vs,
        ZakladNaZakladu,
        Zakladni,
        Ze_shromazdeneho_datasetu,
        ZpusobVypoctu_Sazby,
        alternativa2,
        alternativa3,
        bezPristroju,
        kKV,
        kSadyKN,
        kVazbyKV,
        kVypoctuKV,
        kVypoctuKoef,
        sPristroji
    }

    /// <summary>
    /// Ktera hodnota radku SR byla uzivatelem zmenena (CVypocet_KVSR.Prepocet_KVSR_ZmenaSR).
    /// </summary>
    public enum enumTypZmeneneHodnotySR
    {
        /// <summary>
        /// OC has the value 0 and is the default of this type. Each later member is one higher in
        /// declaration order, so ZakazkaOC is 10.
        /// </summary>
        OC,
        NC,
        Zaklad1,
        Zaklad2,
        Zaklad3,
        OC_mena,
        HSR,
        MSR,
        OC_marz,
        OCjMENA,
        ZakazkaOC
    }
}
