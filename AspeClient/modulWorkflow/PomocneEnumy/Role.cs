using System;

namespace AspeClient.modulWorkflow.PomocneEnumy
{
  /// <summary>
  /// Enum reprezentuje role.
  /// </summary>
  public enum Role
  {
    /// <summary>
    /// Řešitelská uloha
    /// </summary>
    Zpracovani = 1,
    /// <summary>
    /// Vlastnicka uloha typu správa
    /// </summary>
    SpravaZpracovani = 2,

    /// <summary>
    /// Nenastaveno
    /// </summary>
    None = 0,

    /// <summary>
    /// Žádná role (jméno, kterým ji čte hlavní okno)
    /// </summary>
    Zadne = None
  }
}
