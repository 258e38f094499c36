namespace AspeSdilene.Enums
{
    public enum TYP_Skupiny_PR_SK
    {
        NeniSkupina = 0,
        SoucetMnozstviACena = 1,
        SoucetMnozstvi = 2,
        BezSouctu = 3,
        SoucetJenCeny = 4
    }
}
