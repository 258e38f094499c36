namespace AspeSdilene.Enums
{
    public enum typUzluSubd
    {
        Folder, Subdodavka, VV, Celkem
    }
}
