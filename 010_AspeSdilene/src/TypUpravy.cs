namespace AspeSdilene
{
    public enum TypUpravy
    {
        Vytvoreni = 0,
        Zmena = 1
    }
}
