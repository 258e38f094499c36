/*
 * Wraps a TaskType_dto and keeps an ObservableCollection of its outputs tied to the DTO's own
 * list. A CollectionChanged handler does this: an add appends to the DTO list if the item is
 * missing there, and a remove sets the removed item's state to 3. Both move the task from state 1
 * to state 2. The property setters always write to the DTO but notify only while the DTO's state
 * is 1. GetIsChanged, IsValid and GetErrors read the states and the output list.
 */
using AspeClient.modulWorkflow.Resources;
using AspeServer.Interface.SharedDTO;
using AspeSdilene.Enums;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace AspeClient.modulWorkflow.BussinesObjekty
{
  [Serializable]
  public class UzivUlohaBo : BussinesObjektBase<TaskType_dto>
  {
    private ObservableCollection<TaskOutputs_dto> _seznamVystupu;

    public string Path { get; set; }

    public string Nazev
    {
      get
      {
        return ((TaskType_dto) this.Dto).Nazev;
      }
      set
      {
        // The value is always written, but in any state other than 1 the change raises no
        // notification.
        if (((TaskType_dto) this.Dto).Nazev != null && ((TaskType_dto) this.Dto).Nazev.Equals(value))
          return;
        ((TaskType_dto) this.Dto).Nazev = value;
        if (((TaskType_dto) this.Dto).Stav != (StavObjektu) 1)
          return;
        this.OnPropertyChanged("Nazev", true);
      }
    }

    public string Znacka
    {
      get
      {
        return ((TaskType_dto) this.Dto).Znacka;
      }
      set
      {
        if (((TaskType_dto) this.Dto).Znacka != null && ((TaskType_dto) this.Dto).Znacka.Equals(value))
          return;
        ((TaskType_dto) this.Dto).Znacka = value;
        if (((TaskType_dto) this.Dto).Stav != (StavObjektu) 1)
          return;
        this.OnPropertyChanged("Znacka", true);
      }
    }

    public bool JeAutomaticka
    {
      get
      {
        return ((TaskType_dto) this.Dto).JeAutomaticka;
      }
      set
      {
        if (((TaskType_dto) this.Dto).JeAutomaticka.Equals(value))
          return;
        ((TaskType_dto) this.Dto).JeAutomaticka = value;
        if (((TaskType_dto) this.Dto).Stav != (StavObjektu) 1)
          return;
        this.OnPropertyChanged("JeAutomaticka", true);
      }
    }

    public ObservableCollection<TaskOutputs_dto> SeznamVystupu
    {
      get
      {
        return this._seznamVystupu;
      }
    }

    public WFOutputTypes_dto Default
    {
      get
      {
        // Returns the type of the first output marked default, or the default value if none is.
        TaskOutputs_dto vystup = this.SeznamVystupu.FirstOrDefault<TaskOutputs_dto>((Func<TaskOutputs_dto, bool>) (X => X.IsDefault));
        return vystup != null ? vystup.TypVystupu : default(WFOutputTypes_dto);
      }
    }

    private UzivUlohaBo(TaskType_dto dto)
      : base(dto)
    {
      this.nastavSeznamVystupu();
    }

    private void nastavSeznamVystupu()
    {
      // The handler is attached before filling, so each DTO item passes through it. Because the
      // DTO list already contains them, Contains skips them and the state stays as it is.
      this._seznamVystupu = new ObservableCollection<TaskOutputs_dto>();
      this._seznamVystupu.CollectionChanged += new NotifyCollectionChangedEventHandler(this._seznamVystupu_CollectionChanged);
      foreach (TaskOutputs_dto taskOutputs_dto in ((TaskType_dto) this.Dto).SeznamVystupu)
        this._seznamVystupu.Add(taskOutputs_dto);
    }

    public TaskType_dto VratDto()
    {
      return (TaskType_dto) this.Dto;
    }

    /// <summary>
    /// Sets every output and the task itself to state 3. The outputs stay in both collections.
    /// </summary>
    public void SmazUlohu()
    {
      foreach (DtoBase dtoBase in (Collection<TaskOutputs_dto>) this.SeznamVystupu)
        dtoBase.Stav = (StavObjektu) 3;
      ((TaskType_dto) this.Dto).Stav = (StavObjektu) 3;
    }

    public static UzivUlohaBo VytvorNovy()
    {
      // Every new object gets code -1; there is no counter here.
      return UzivUlohaBo.VytvorZDto(new TaskType_dto(-1, (StavObjektu) 0, "")
      {
        JeAutomaticka = false,
        Nazev = "",
        SeznamVystupu = new ObservableCollection<TaskOutputs_dto>(),
        Znacka = ""
      });
    }

    public static UzivUlohaBo VytvorZDto(TaskType_dto dto)
    {
      return new UzivUlohaBo(dto);
    }

    public override bool GetIsChanged()
    {
      // State 2 or 0 counts as changed. Otherwise the task is changed only if some output is in
      // state 2.
      if (((TaskType_dto) this.Dto).Stav == (StavObjektu) 2 || ((TaskType_dto) this.Dto).Stav == (StavObjektu) 0)
        return true;
      return this.SeznamVystupu.Any<TaskOutputs_dto>((Func<TaskOutputs_dto, bool>) (X => X.Stav == (StavObjektu) 2));
    }

    public bool IsValid()
    {
      // Valid needs at least one output and a non-empty Znacka. GetErrors reports the same two
      // checks.
      if (this.SeznamVystupu.Count > 0)
        return !string.IsNullOrEmpty(this.Znacka);
      return false;
    }

    public string GetErrors()
    {
      string str = "";
      // Each failed check adds a new line, a tab and a localized label. A valid object gives an
      // empty string.
      if (string.IsNullOrEmpty(this.Znacka))
        str = str + Environment.NewLine + "\t" + WorkflowStrings.wfString_detailSablonyZnacka;
      if (this.SeznamVystupu.Count == 0)
        str = str + Environment.NewLine + "\t" + WorkflowStrings.wfStrings_userTaskVystupy;
      return str;
    }

    private void _seznamVystupu_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          // Only the first item of NewItems is handled.
          TaskOutputs_dto taskOutputsDto = e.NewItems[0] as TaskOutputs_dto;
          // The Contains check keeps items that are already in the DTO list, such as those
          // replayed by the constructor, from being added twice.
          if (((TaskType_dto) this.Dto).SeznamVystupu.Contains(taskOutputsDto))
            break;
          ((TaskType_dto) this.Dto).SeznamVystupu.Add(taskOutputsDto);
          // Only state 1 moves to 2. A task in any other state keeps it.
          if (((TaskType_dto) this.Dto).Stav != (StavObjektu) 1)
            break;
          ((TaskType_dto) this.Dto).Stav = (StavObjektu) 2;
          break;
        case NotifyCollectionChangedAction.Remove:
          ((TaskOutputs_dto) e.OldItems[0]).Stav = (StavObjektu) 3;
          if (((TaskType_dto) this.Dto).Stav != (StavObjektu) 1)
            break;
          ((TaskType_dto) this.Dto).Stav = (StavObjektu) 2;
          break;
      }
    }
  }
}
