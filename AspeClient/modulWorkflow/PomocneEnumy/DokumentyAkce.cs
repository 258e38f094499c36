using System;

namespace AspeClient.modulWorkflow.PomocneEnumy
{
  /// <summary>
  /// None is declared last, so it is not the default value; a zero value means NovyPozDok, not
  /// None.
  /// </summary>
  internal enum DokumentyAkce
  {
    NovyPozDok,
    NovyDok,
    PripojitDok,
    OdpojitDok,
    SmazatDok,
    ZobrazitDok,
    SchvalDok,
    NeschvalDok,
    NovaVerzeDok,
    PozadovatDok,

    /// <summary>
    /// Enum pro akci na Drop dokumentu na žádost.
    /// </summary>
    DropDokNaPozadavek,
    
    /// <summary>
    /// Enum pro akci na Drop dokumentu na task/aktivitu.
    /// </summary>
    DropDokNaTask,

    None
  }
}
