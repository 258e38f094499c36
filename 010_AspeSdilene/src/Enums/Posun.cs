namespace AspeSdilene.Enums
{
    public enum Posun
    {
        Day,
        Month,
        Year,
        NIC = -1
    }
}
