namespace QuareNia.SdileneCtrls.MHD
{
    /// <summary>
    /// Casove jednotky casove osy MHD (zakladni jednotka a jednotky radku osy).
    /// </summary>
    public enum enumCasovaJednotka
    {
        den,
        mesic,
        rok
    }
}
