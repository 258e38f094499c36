namespace AspeSdilene.Enums
{
    public enum TypCeny_PR
    {
        Naklad = 0,
        CenyPKV = 1,
        RozpadNaPotreby = 2
    }
}
