/*
 * Wraps a TaskReqDocument_dto, a document requirement attached to the TaskBo held in Task. Setters
 * compare by calling Equals on the stored DTO value, so those values must be non-null before a
 * setter runs. VytvorNovy fills non-null defaults and takes the current user as responsible
 * person. IsEnabled delegates to Task.
 */
using AspeClient.modulWorkflow.PomocneTridy;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface.SharedDTO;
using AspeSdilene.Enums;
using System;

namespace AspeClient.modulWorkflow.BussinesObjekty
{
  [Serializable]
  public class TaskReqDocBo : BussinesObjektBase<TaskReqDocument_dto>
  {
    public TaskBo Task { get; set; }

    /// <summary>
    /// Separate from TaskInstanceReqDocBo's counter. It is used and then decremented, so new
    /// objects get -1, -2 and so on.
    /// </summary>
    public static int NovyKod { get; set; } = -1;

    public string Popis
    {
      get
      {
        return ((TaskReqDocument_dto) this.Dto).PopisDef;
      }
      set
      {
        if (((TaskReqDocument_dto) this.Dto).PopisDef.Equals(value))
          return;
        ((TaskReqDocument_dto) this.Dto).PopisDef = value;
        // The notification uses the DTO's name PopisDef rather than Popis.
        this.OnPropertyChanged("PopisDef", true);
      }
    }

    public UzivatelBo OdpOsobaDef
    {
      get
      {
        return UzivatelBo.VytvorZDto(((TaskReqDocument_dto) this.Dto).OdpOsobaDef);
      }
      set
      {
        // The value must be non-null because VratDto is called on it.
        if (((TaskReqDocument_dto) this.Dto).OdpOsobaDef.Equals((object) value.VratDto()))
          return;
        ((TaskReqDocument_dto) this.Dto).OdpOsobaDef = value.VratDto();
        this.OnPropertyChanged("OdpOsobaDef", true);
      }
    }

    public string OdpOsoba
    {
      get
      {
        return ((TaskReqDocument_dto) this.Dto).OdpOsoba;
      }
      set
      {
        if (((TaskReqDocument_dto) this.Dto).OdpOsoba.Equals(value))
          return;
        ((TaskReqDocument_dto) this.Dto).OdpOsoba = value;
        this.OnPropertyChanged("OdpOsoba", true);
      }
    }

    public int TerminDny
    {
      get
      {
        // Maps to the DTO's integer Termin, and its notification is raised under that name.
        return ((TaskReqDocument_dto) this.Dto).Termin;
      }
      set
      {
        if (((TaskReqDocument_dto) this.Dto).Termin.Equals(value))
          return;
        ((TaskReqDocument_dto) this.Dto).Termin = value;
        this.OnPropertyChanged("Termin", true);
      }
    }

    public bool AutoStart
    {
      get
      {
        return ((TaskReqDocument_dto) this.Dto).AutoStart;
      }
      set
      {
        if (((TaskReqDocument_dto) this.Dto).AutoStart.Equals(value))
          return;
        ((TaskReqDocument_dto) this.Dto).AutoStart = value;
        this.OnPropertyChanged("AutoStart", true);
      }
    }

    public bool IsEnabled
    {
      get
      {
        // Task must be assigned before this is read.
        return this.Task.IsEnabled;
      }
    }

    private TaskReqDocBo(TaskReqDocument_dto dto)
      : base(dto)
    {
    }

    public static TaskReqDocBo VytvorZDto(TaskReqDocument_dto dto)
    {
      return new TaskReqDocBo(dto);
    }

    public TaskReqDocument_dto VratDto()
    {
      return (TaskReqDocument_dto) this.Dto;
    }

    public static TaskReqDocBo VytvorNovy()
    {
      int aktualnihoUzivatele = ModulASPESpravce.KodAktualnihoUzivatele;
      string jmenoAktualnihoUzivatele = ModulASPESpravce.JmenoAktualnihoUzivatele;
      // The current user becomes the responsible person, with empty texts, AutoStart on and Termin
      // 1.
      TaskReqDocBo taskReqDocBo = new TaskReqDocBo(new TaskReqDocument_dto(TaskReqDocBo.NovyKod, (StavObjektu) 0, string.Empty)
      {
        OdpOsobaDef = new Uzivatel_dto(aktualnihoUzivatele, (StavObjektu) 1, string.Empty)
        {
          Jmeno = jmenoAktualnihoUzivatele
        },
        OdpOsoba = "",
        PopisDef = "",
        AutoStart = true,
        Termin = 1
      });
      --TaskReqDocBo.NovyKod;
      return taskReqDocBo;
    }

    public override bool GetIsChanged()
    {
      // Changed exactly when Popis is non-empty, whatever the other fields hold. A new object with
      // an empty description reports no change.
      if (!string.IsNullOrEmpty(this.Popis))
        return true;
      return false;
    }
  }
}
