namespace AspeSdilene.Enums
{
    public enum TypCeny_Varianta
    {
        Zakladni = 0,
        Objektova = 1,
        RozpoctovaPrimeCeny = 2,
        RozpoctovaKalkulaceCeny = 3
    }
}
