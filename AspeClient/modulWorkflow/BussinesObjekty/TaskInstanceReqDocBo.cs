/*
 * Wraps a TaskInstanceReqDocument_dto: its description, responsible person, start, finish and due
 * dates, a document code and an approval flag. From these it derives a status text, a colour and
 * whether the item can be edited. Setters write straight to the DTO and notify only on a real
 * change, and some of them also reject certain values. VytvorNovy gives new objects decreasing
 * negative codes from the shared NovyKod counter. IsEnabled reads TaskInstance, so TaskInstance
 * must be assigned first.
 */
using AspeClient.modulWorkflow.PomocneEnumy;
using AspeClient.modulWorkflow.Resources;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface.SharedDTO;
using AspeSdilene.Enums;
using System;
using System.Globalization;
using System.Windows.Media;

namespace AspeClient.modulWorkflow.BussinesObjekty
{
  [Serializable]
  public class TaskInstanceReqDocBo : BussinesObjektBase<TaskInstanceReqDocument_dto>
  {
    public string Popis
    {
      get
      {
        return ((TaskInstanceReqDocument_dto) this.Dto).Popis;
      }
      set
      {
        if (value == ((TaskInstanceReqDocument_dto) this.Dto).Popis)
          return;
        ((TaskInstanceReqDocument_dto) this.Dto).Popis = value;
        this.OnPropertyChanged("Popis", true);
      }
    }

    public string OdpOsoba
    {
      get
      {
        return ((TaskInstanceReqDocument_dto) this.Dto).OdpOsoba;
      }
      set
      {
        // A null value is ignored, so this setter cannot clear the text.
        if (value == ((TaskInstanceReqDocument_dto) this.Dto).OdpOsoba || value == null)
          return;
        ((TaskInstanceReqDocument_dto) this.Dto).OdpOsoba = value;
        this.OnPropertyChanged("OdpOsoba", true);
      }
    }

    public UzivatelBo OdpOsobaDef
    {
      get
      {
        // Every read creates a new UzivatelBo wrapper.
        return UzivatelBo.VytvorZDto(((TaskInstanceReqDocument_dto) this.Dto).OdpOsobaDef);
      }
      set
      {
        // DTO references are compared, not their contents. A wrapper around the same DTO counts as
        // unchanged, and null is ignored.
        if (value == null || (object) value.VratDto() == (object) ((TaskInstanceReqDocument_dto) this.Dto).OdpOsobaDef)
          return;
        ((TaskInstanceReqDocument_dto) this.Dto).OdpOsobaDef = value.VratDto();
        this.OnPropertyChanged("OdpOsobaDef", true);
      }
    }

    public DateTime? Zahajeno
    {
      get
      {
        return ((TaskInstanceReqDocument_dto) this.Dto).DtmZahajeni;
      }
      set
      {
        DateTime? nullable1 = value;
        DateTime? nullable2 = ((TaskInstanceReqDocument_dto) this.Dto).DtmZahajeni;
        // Two nulls, or two set values that are equal, mean no change. Null against a date stores
        // the date and notifies.
        if ((nullable1.HasValue == nullable2.HasValue ? (nullable1.HasValue ? (nullable1.GetValueOrDefault() == nullable2.GetValueOrDefault() ? 1 : 0) : 1) : 0) != 0)
          return;
        ((TaskInstanceReqDocument_dto) this.Dto).DtmZahajeni = value;
        // The notification uses the name DtmZahajeni, the formatted string property.
        this.OnPropertyChanged("DtmZahajeni", true);
      }
    }

    public string DtmZahajeni
    {
      get
      {
        // Reads .Value, so it throws InvalidOperationException when no start date is set.
        return this.Zahajeno.Value.ToString(CultureInfo.CurrentCulture);
      }
    }

    public bool AutoStart
    {
      get
      {
        return ((TaskInstanceReqDocument_dto) this.Dto).AutoStart;
      }
      set
      {
        if (value == ((TaskInstanceReqDocument_dto) this.Dto).AutoStart)
          return;
        ((TaskInstanceReqDocument_dto) this.Dto).AutoStart = value;
        this.OnPropertyChanged("AutoStart", true);
      }
    }

    public int TerminDny
    {
      get
      {
        return ((TaskInstanceReqDocument_dto) this.Dto).TerminDny;
      }
      set
      {
        // The current value and zero are rejected. Negative values are accepted.
        if (value == ((TaskInstanceReqDocument_dto) this.Dto).TerminDny || value == 0)
          return;
        ((TaskInstanceReqDocument_dto) this.Dto).TerminDny = value;
        this.OnPropertyChanged("TerminDny", true);
      }
    }

    public DateTime? Termin
    {
      get
      {
        return ((TaskInstanceReqDocument_dto) this.Dto).Termin;
      }
    }

    public string DtmTermin
    {
      get
      {
        return this.Termin.HasValue ? this.Termin.Value.ToString(CultureInfo.CurrentCulture) : "";
      }
    }

    public bool TerminStav
    {
      get
      {
        // Returns false only when the due date is earlier than now and the item is still open.
        // Open means no finish date, or a document code whose approval is not true. Example:
        // finished, KDoc 5, Schvaleno null and Termin yesterday gives false. Finished without KDoc
        // gives true whatever the date.
        if (!this.Dokonceno.HasValue || this.KDoc.HasValue && (!this.Schvaleno.HasValue || !this.Schvaleno.Value))
        {
          if (this.Termin.HasValue && this.Termin.Value < DateTime.Now)
            return false;
        }
        return true;
      }
    }

    public DateTime? Dokonceno
    {
      get
      {
        return ((TaskInstanceReqDocument_dto) this.Dto).DtmDokonceni;
      }
      set
      {
        DateTime? nullable1 = value;
        DateTime? nullable2 = ((TaskInstanceReqDocument_dto) this.Dto).DtmDokonceni;
        if ((nullable1.HasValue == nullable2.HasValue ? (nullable1.HasValue ? (nullable1.GetValueOrDefault() == nullable2.GetValueOrDefault() ? 1 : 0) : 1) : 0) != 0)
          return;
        ((TaskInstanceReqDocument_dto) this.Dto).DtmDokonceni = value;
        this.OnPropertyChanged("DtmDokonceni", true);
      }
    }

    public string DtmDokonceni
    {
      get
      {
        // Throws InvalidOperationException when no finish date is set.
        return this.Dokonceno.Value.ToString(CultureInfo.CurrentCulture);
      }
    }

    public int? KDoc
    {
      get
      {
        return ((TaskInstanceReqDocument_dto) this.Dto).KDoc;
      }
      set
      {
        int? kdoc = ((TaskInstanceReqDocument_dto) this.Dto).KDoc;
        // The current code is ignored, as are zero and negative codes. Null is accepted and clears
        // the code.
        if (kdoc == value || value.HasValue && value.Value <= 0)
          return;
        ((TaskInstanceReqDocument_dto) this.Dto).KDoc = value;
        this.OnPropertyChanged("KDoc", true);
      }
    }

    public RunningTaskBo TaskInstance { get; set; }

    /// <summary>
    /// Shared by all instances. VytvorNovy uses the current value and then decrements it, giving
    /// -1, -2, -3 and so on.
    /// </summary>
    public static int NovyKod { get; set; } = -1;

    public string DokNazev
    {
      get
      {
        return ((TaskInstanceReqDocument_dto) this.Dto).DokNazev;
      }
    }

    public bool? Schvaleno
    {
      get
      {
        return ((TaskInstanceReqDocument_dto) this.Dto).Schvaleno;
      }
      set
      {
        bool? schvaleno1 = ((TaskInstanceReqDocument_dto) this.Dto).Schvaleno;
        bool? nullable = value;
        // Here false and null count as different, because HasValue is compared as well as the
        // value.
        if ((schvaleno1.GetValueOrDefault() == nullable.GetValueOrDefault() ? (schvaleno1.HasValue == nullable.HasValue ? 1 : 0) : 0) != 0)
          return;
        ((TaskInstanceReqDocument_dto) this.Dto).Schvaleno = value;
        this.OnPropertyChanged("Schvaleno", true);
      }
    }

    public string Stav
    {
      get
      {
        // No document code gives "missing". A code with Schvaleno null gives "not reviewed", true
        // gives "approved" and false gives "not approved". The texts come from WorkflowStrings.
        if (this.KDoc.HasValue)
        {
          bool? schvaleno = this.Schvaleno;
          if (schvaleno.HasValue)
          {
            schvaleno = this.Schvaleno;
            return (schvaleno.GetValueOrDefault() ? (schvaleno.HasValue ? 1 : 0) : 0) == 0 ? WorkflowStrings.WFDokStavNeschvaleno : WorkflowStrings.WFDokStavSchvaleno;
          }
          return WorkflowStrings.WFDokStavNeposouzeno;
        }
        return WorkflowStrings.WFDokStavChybi;
      }
    }

    /// <summary>
    /// Makes the same decision as Stav, as an enum value used for the colour.
    /// </summary>
    private StavDokumentu DokStav
    {
      get
      {
        if (this.KDoc.HasValue)
        {
          bool? schvaleno = this.Schvaleno;
          if (schvaleno.HasValue)
          {
            schvaleno = this.Schvaleno;
            return (schvaleno.GetValueOrDefault() ? (schvaleno.HasValue ? 1 : 0) : 0) == 0 ? StavDokumentu.Neschvaleno : StavDokumentu.Schvaleno;
          }
          return StavDokumentu.Neposoizeno;
        }
        return StavDokumentu.Chybi;
      }
    }

    public Brush ColorStav
    {
      get
      {
        // Red for not approved, orange for not reviewed, green for approved and gray for missing.
        // Each read creates a new brush.
        switch (this.DokStav)
        {
          case StavDokumentu.Neschvaleno:
            return (Brush) new SolidColorBrush(Colors.Red);
          case StavDokumentu.Neposoizeno:
            return (Brush) new SolidColorBrush(Colors.Orange);
          case StavDokumentu.Schvaleno:
            return (Brush) new SolidColorBrush(Colors.Green);
          case StavDokumentu.Chybi:
            return (Brush) new SolidColorBrush(Colors.Gray);
          default:
            return (Brush) new SolidColorBrush(Colors.Black);
        }
      }
    }

    public bool IsEnabled
    {
      get
      {
        return this.canEdit();
      }
    }

    public static TaskInstanceReqDocBo VytvorZDto(TaskInstanceReqDocument_dto dto)
    {
      return new TaskInstanceReqDocBo(dto);
    }

    public static TaskInstanceReqDocBo VytvorNovy()
    {
      int aktualnihoUzivatele = ModulASPESpravce.KodAktualnihoUzivatele;
      string jmenoAktualnihoUzivatele = ModulASPESpravce.JmenoAktualnihoUzivatele;
      // The current user becomes the responsible person, with a term of 1, AutoStart on and
      // Schvaleno false. Stav therefore reads "missing" until a document code is set, and "not
      // approved" after that.
      TaskInstanceReqDocument_dto instanceReqDocumentDto = new TaskInstanceReqDocument_dto(TaskInstanceReqDocBo.NovyKod, (StavObjektu) 0, "")
      {
        DokNazev = "",
        DtmDokonceni = new DateTime?(),
        DtmZahajeni = new DateTime?(),
        KDoc = new int?(),
        OdpOsoba = "",
        OdpOsobaDef = new Uzivatel_dto(aktualnihoUzivatele, (StavObjektu) 1, string.Empty)
        {
          Jmeno = jmenoAktualnihoUzivatele
        },
        Popis = "",
        Schvaleno = new bool?(false),
        Termin = new DateTime?(),
        TerminDny = 1,
        AutoStart = true
      };
      // Decremented after use, so the next new object gets a lower code.
      --TaskInstanceReqDocBo.NovyKod;
      return new TaskInstanceReqDocBo(instanceReqDocumentDto);
    }

    public TaskInstanceReqDocument_dto VratDto()
    {
      return (TaskInstanceReqDocument_dto) this.Dto;
    }

    private TaskInstanceReqDocBo(TaskInstanceReqDocument_dto dto)
      : base(dto)
    {
    }

    private bool canEdit()
    {
      int activeUserKod = ModulASPESpravce.KodAktualnihoUzivatele;
      // Editable only by the task instance's responsible person or this item's responsible person,
      // and only while the task instance has no finish date. TaskInstance and its OdpOsoba must be
      // non-null.
      if (activeUserKod == this.TaskInstance.OdpOsoba.Kod || activeUserKod == this.OdpOsobaDef.Kod)
      {
        DateTime? datumDokonceno = this.TaskInstance.DatumDokonceno;
        if (!datumDokonceno.HasValue)
          return true;
      }
      return false;
    }
  }
}
