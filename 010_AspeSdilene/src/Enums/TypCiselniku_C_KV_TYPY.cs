namespace AspeSdilene.Enums
{
    public enum TypCiselniku_C_KV_TYPY
    {
        neurceno = 0,
        Agregace = 1,
        Hmoty = 2,
        Mzdy = 3,
        Stroje = 4,
        Ostatni = 5
    }
}
