namespace AspeSdilene.Enums
{
    public enum TypExportu
    {
        Stavba = 0,
        Varianta = 1,
        Nabidka = 2,
        ZP = 3,
        Faktura = 4,
        SuperSR = 5
    }
}
