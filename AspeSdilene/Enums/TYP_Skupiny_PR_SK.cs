/*
 * Values run from 0 to 27 with no gaps, and NeniSkupina is the zero default. Names that differ
 * only in case, such as materialova and material, hold different numbers.
 */
namespace AspeSdilene.Enums
{
    public enum TYP_Skupiny_PR_SK
    {
        NeniSkupina = 0,
        SoucetMnozstviACena = 1,
        SoucetMnozstvi = 2,
        BezSouctu = 3,
        SoucetJenCeny = 4,
        // používá server (009, 012)
        DODAVKA = 5,
        HSV = 6,
        MONTAZ = 7,
        PROVOZNI_POJEM = 8,
        PSV = 9,
        materialova = 10,
        pomocna = 11,
        prvotni = 12,
        upresnujici = 13,
        zadna = 14,
        // používá klient (029, rozpočet): jména z jiných verzí (aliasy) a hodnoty, které enum neměl
        DOD_PREFAB = 15,
        DOD_ROZP = 16,
        KL_Pol = 17,
        P = 18,
        SPP = 19,
        Sek_nas = 20,
        SkRownCast = 21,
        SkRownCelek = 22,
        SkRownVykaz = 23,
        TELDAREL = 24,
        material = 25,
        /// <summary>
        /// montaz shares 7 with MONTAZ, so turning 7 back into a name may yield either one.
        /// </summary>
        montaz = MONTAZ,
        prace = 26,
        vse = 27,
    }
}
