namespace AspeSdilene.Enums
{
    public enum TYP_IS
    {
        NIC = 0,
        KARAT = 1,
        HELIOS = 2
    }
}
