namespace AspeSdilene.Enums
{
    public enum Typ_Varianty
    {
        Rozpocet = 0,
        Harmonogram = 1
    }
}
