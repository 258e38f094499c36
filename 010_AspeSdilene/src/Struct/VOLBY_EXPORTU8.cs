namespace AspeSdilene.Struct
{
    public enum VOLBY_EXPORTU8
    {
        s_cenami = 0,
        jenNC = 1,
        jenOC = 2,
        bez_cen = 3 
    }

}
