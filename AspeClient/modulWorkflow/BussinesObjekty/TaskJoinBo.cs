/*
 * Wraps a TaskJoin_dto that links an input task to an output type under a schema ID. The DTO
 * stores only the input task's code. The VstupniTask and VystupniTask object references live on
 * this object alone. vytvorNovy creates new links with a fresh Guid and decreasing negative codes
 * from a static counter.
 */
using AspeClient.modulWorkflow.PomocneTridy;
using AspeClient.Tools;
using AspeServer.Interface.SharedDTO;
using AspeSdilene.Enums;
using System;

namespace AspeClient.modulWorkflow.BussinesObjekty
{
  [Serializable]
  public class TaskJoinBo : BussinesObjektBase<TaskJoin_dto>
  {
    /// <summary>
    /// Starts at 0 and is shared by all instances. It is decremented before use, so the first new
    /// link gets -1 and the next -2.
    /// </summary>
    private static int KodSpojeni;
    private TaskBo _vstupniTask;

    public WFOutputTypes_dto TypVystupu
    {
      get
      {
        return ((TaskJoin_dto) this.Dto).TypVystupu;
      }
      set
      {
        if (((TaskJoin_dto) this.Dto).TypVystupu.Equals((object) value))
          return;
        ((TaskJoin_dto) this.Dto).TypVystupu = value;
        this.OnPropertyChanged("TypVystupu", true);
      }
    }

    public Guid SchemaID
    {
      get
      {
        // A null SchemaID in the DTO reads as Guid.Empty.
        return ((TaskJoin_dto) this.Dto).SchemaID.GetValueOrDefault();
      }
      set
      {
        // A stored null never equals a Guid, so the value is then always written and a
        // notification is raised.
        if (((TaskJoin_dto) this.Dto).SchemaID.Equals(value))
          return;
        ((TaskJoin_dto) this.Dto).SchemaID = value;
        this.OnPropertyChanged("SchemaID", true);
      }
    }

    public int KodVstupniTask
    {
      get
      {
        return ((TaskJoin_dto) this.Dto).KodVstupniTask;
      }
      set
      {
        if (((TaskJoin_dto) this.Dto).KodVstupniTask.Equals(value))
          return;
        ((TaskJoin_dto) this.Dto).KodVstupniTask = value;
        this.OnPropertyChanged("KodVstupniTask", true);
      }
    }

    public TaskBo VstupniTask
    {
      get
      {
        return this._vstupniTask;
      }
      set
      {
        this._vstupniTask = value;
      }
    }

    public TaskBo VystupniTask { get; set; }

    public TaskJoinBo(TaskJoin_dto dto)
      : base(dto)
    {
    }

    public static TaskJoinBo VytvorZDto(TaskJoin_dto dto)
    {
      return new TaskJoinBo(dto);
    }

    public TaskJoin_dto VratDto()
    {
      return (TaskJoin_dto) this.Dto;
    }

    public static TaskJoinBo vytvorNovy(WFOutputTypes_dto typVystupu, TaskBo vstup)
    {
      // The vstup argument must be non-null. Its Kod goes into the DTO and the object itself into
      // VstupniTask, while VystupniTask stays null.
      --TaskJoinBo.KodSpojeni;
      TaskJoinBo taskJoinBo = new TaskJoinBo(new TaskJoin_dto(TaskJoinBo.KodSpojeni, (StavObjektu) 0, "")
      {
        SchemaID = Guid.NewGuid(),
        TypVystupu = typVystupu,
        KodVstupniTask = vstup.Kod
      });
      taskJoinBo.VstupniTask = vstup;
      return taskJoinBo;
    }
  }
}
