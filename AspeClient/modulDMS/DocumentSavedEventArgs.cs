using System;

namespace AspeClient.modulDMS
{
  /// <summary>
  /// Datový typ pro zasílání informací o uložení dokumentu.
  /// </summary>
  public class DocumentSavedEventArgs : EventArgs
  {
    /// <summary>
    /// Hodnota, která určuje, zda uložení bylo spuštěno.
    /// </summary>
    public bool Triggered { get; private set; }

    /// <summary>
    /// Hodnota, která určuje, zda ukládání bylo zrušeno.
    /// </summary>
    public bool Cancelled { get; private set; }

    /// <summary>
    /// Kód dokumentu.
    /// </summary>
    public int Code { get; private set; }

    /// <summary>
    /// Kód verze ukládaného dokumentu. Tato informace je potřebná při založení
    /// nového dokumentu a následným spuštění podepsání.
    /// </summary>
    public int VersionCode { get; private set; }

    /// <summary>
    /// Typ ukládání.
    /// </summary>
    public DocumentSaveType SaveType { get; private set; }
    /// <summary>
    /// Typ následující akce pro uložení, logika prezentační vrtstvy, doplňkový typ k Save.
    /// </summary>
    public PostSaveAction PostSaveAction { get; private set; }

    /// <summary>
    /// Data dodatečné uložení pro použití po uložení, typicky odeslání, info lze ukázat v log
    /// CommunicationLog
    /// </summary>
    public object PostSaveActionData { get; private set; }


    /// <summary>
    /// All values are fixed at construction; the properties have private setters, so handlers
    /// receive an unchangeable snapshot of the save.
    /// </summary>
    public DocumentSavedEventArgs(bool triggered, bool cancelled, int code, int versionCode, DocumentSaveType saveType, PostSaveAction postSaveAction, object postSaveActionData)
    {
      this.Triggered = triggered;
      this.Cancelled = cancelled;
      this.Code = code;
      this.VersionCode = versionCode;
      this.SaveType = saveType;
      this.PostSaveAction = postSaveAction;
      this.PostSaveActionData = postSaveActionData;
    }
  }
}
