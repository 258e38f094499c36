namespace AspeClient.modulWorkflow.PomocneEnumy
{
  /// <summary>
  /// Values follow declaration order from zero, so START is the default value.
  /// </summary>
  internal enum TypyUlohy
  {
    START,
    KONEC,
    ROZDĚL,
    SPOJ,
    PŘERUŠENÍ,
    /// <summary>
    /// Aktivní úloha
    /// </summary>
    A_ÚLOHA
  }
}
