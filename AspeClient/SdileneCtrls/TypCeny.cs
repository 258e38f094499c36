namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Výběr položek podle typu ceny (hodnota comba typu ceny ve VyberObjektu, jde do
    /// IVarianta.VyberVratKodyPR); hodnoty jako ve VyberObjektuObdobi.
    /// </summary>
    public enum TypCeny
    {
        Vsechny = 1,
        Nekalkulovana = 2,
        Kalkulovana = 3,
    }

    /// <summary>Typ ceny při hromadné změně (hodnoty jako ve VyberObjektuObdobi).</summary>
    public enum TypCenyHromZm
    {
        Nekalkulovana = 0,
        RozpisPKV = 23,
    }
}
