namespace AspeSdilene
{
    public enum TypUpravy
    {
        Vytvoreni = 0,
        Zmena = 1,
        Pridani = 2,
        pridani = Pridani,
        Nove = 3
    }
}
