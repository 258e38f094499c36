namespace AspeClient.SdileneCtrls.Harmonogramy.Tisky
{
    /// <summary>
    /// Pevne hodnoty, ktere tisk harmonogramu cte s vlastnostmi varianty.
    /// KOD_PRVKU_PRO_HARMONOGRAM: typ prvku, za ktery se harmonogram sestavuje (varianta, typ uzlu 11);
    /// server se ptá stejne: VratVlastnosti("kod", "11") pred VratDataProHarmonogram.
    /// </summary>
    public enum VlastnostiRozpoctu
    {
        KOD_PRVKU_PRO_HARMONOGRAM = 11
    }
}
