namespace AspeSdilene.Enums
{
    public enum Typ_Hgm
    {
        BezHarmonogramu = 0,
        SHarmonogramem = 1
    }
}
