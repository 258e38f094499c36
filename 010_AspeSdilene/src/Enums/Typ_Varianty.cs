namespace AspeSdilene.Enums
{
    public enum Typ_Varianty
    {
        Rozpocet = 0,
        Harmonogram = 1,
        // používá server (009, 012)
        Hlavni = 2,
        // používá server (009, 012)
        RodicovskaVariant = 3,
    }
}
