namespace AspeSdilene.Enums
{
    public enum TYP_FIRMY
    {
        Dodavatel = 0,
        Investor = 1,
        Projektant = 2
    }
}
