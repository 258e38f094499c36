namespace AspeSdilene.Enums
{
    /// <summary>
    /// Jak často se údržba databáze firmy (TypeActionManagementTools) opakuje; hodnota je index
    /// volby správce (FirmManagementTools) a ukládá se jako shrink_frekvence / statistics_frekvence.
    /// </summary>
    public enum RepeaterManagementTools
    {
        Denne = 0,
        KazdyDruhyDen = 1,
        Tydne = 2,
        Mesicne = 3,
    }
}
