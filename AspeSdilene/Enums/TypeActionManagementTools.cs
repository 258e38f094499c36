namespace AspeSdilene.Enums
{
    /// <summary>
    /// None is -1, so the default value is RecoveryStatsIndices (0), not None.
    /// </summary>
    public enum TypeActionManagementTools
    {
        None = -1,
        RecoveryStatsIndices = 0,//obnov statistiky a indexy
        Shrink = 1,//zmensi databazi
        // používá server (009, 012)
        Reindex = 2,
        // správce (031 FirmManagementTools): obnova statistik a indexů
        Recovery = RecoveryStatsIndices,
    }
}
