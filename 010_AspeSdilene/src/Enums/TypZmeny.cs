namespace AspeSdilene.Enums
{
    public enum TypZmeny
    {
        Datum,
        Posun,
        Varianta,
        Nic
    }
}
