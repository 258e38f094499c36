namespace AspeSdilene.Enums
{
    public enum AuthenticationType
    {
        None = 0,
        SQL = 1,
        Windows = 2
    }
}
