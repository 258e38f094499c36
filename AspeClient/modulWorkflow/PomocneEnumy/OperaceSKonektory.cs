namespace AspeClient.modulWorkflow.PomocneEnumy
{
  /// <summary>
  /// Smaz has the value zero, so a default value means delete, not recalculate.
  /// </summary>
  internal enum OperaceSKonektory
  {
    /// <summary>
    /// Smaže pouze konektory na pracovní ploše
    /// </summary>
    Smaz,

    /// <summary>
    /// Spočítá konektory a doplní je na pracovní ploše.
    /// </summary>
    Spocitej
  }
}
