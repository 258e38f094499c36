using System;

namespace AspeClient.modulWorkflow.PomocneEnumy
{
  /// <summary>
  /// Enum pro stav dokumentu: schválen/neschválen
  /// </summary>
  public enum StavDokumentu
  {
    /// <summary>
    /// Schvaleno is the default value, so an unassigned state reads as approved.
    /// </summary>
    Schvaleno,
    Neschvaleno,
    Neposoizeno,
    Chybi
  }
}
