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
    }
}
