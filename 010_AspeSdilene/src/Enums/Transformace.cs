namespace AspeSdilene.Enums
{
    public enum Transformace
    {
        XC4 = 0,
        XC4_1 = 1,
        TELDAREL = 2,
        Helios = 3,
        MMR = 4,
        XDC = 5,
        bez = 6,
        ISDOC = 7,
        UNCEFACT = 8
    }
}
