/*
 * Wraps a RunningWorkflow_dto for the client. It exposes the DTO's fields as read-only properties
 * and derives display values from them: the title, the directory path, the running flag and a
 * status text. The private constructor is reached through VytvorZDto. It builds the RunningTaskBo
 * list and deserializes the JSON directory, but only when the DTO carries a KodInstance.
 * SetTasksDetail then links each task instance to its TaskBo definition, so DetailWF must be
 * assigned before it is called. The status text is recomputed on every read of Stav.
 */
using AspeClient.modulWorkflow.PomocneTridy;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface.SharedDTO;
using Aldemex.Dms.Shared;
using Aldemex.Dms.Shared.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace AspeClient.modulWorkflow.BussinesObjekty
{
  [Serializable]
  public class RunningWorkflowBo : BussinesObjektBase<RunningWorkflow_dto>
  {
    /// <summary>
    /// Cached status text. Only setStav writes it, and the Stav getter calls setStav just before
    /// returning it.
    /// </summary>
    private string stav = "";
    private ObservableCollection<Dokument> _dokumenty;
    /// <summary>
    /// Stays null when the DTO has no KodInstance, because the constructor creates the list only in
    /// that case.
    /// </summary>
    private ObservableCollection<RunningTaskBo> _taskInstances;
    private DirectoryRowDto _directory;

    public WorkflowBo DetailWF { get; set; }

    internal ObservableCollection<RunningTaskBo> SeznamTaskuInstance
    {
      get
      {
        return this._taskInstances;
      }
    }

    public DirectoryRowDto Directory
    {
      get
      {
        return this._directory;
      }
      set
      {
        // A directory with the same Code as the current one is ignored and raises no
        // notifications. A change from null or to null always goes through.
        if (this._directory != null && value != null && this._directory.Code == value.Code)
          return;
        this._directory = value;
        // DirectoryPath is derived from Directory, so listeners are told about both.
        this.OnPropertyChanged("Directory", false);
        this.OnPropertyChanged("DirectoryPath", false);
      }
    }

    public string DirectoryPath
    {
      get
      {
        // Without a directory the fixed root "/DMS" is returned. Otherwise Path and Name are
        // joined as they are, so Path "/DMS/A/" and Name "B" give "/DMS/A/B".
        if (this.Directory == null)
          return "/DMS";
        return string.Format("{0}{1}", (object) this.Directory.Path, (object) this.Directory.Name);
      }
    }

    /// <summary>
    /// The directory can be chosen only while the workflow is not running.
    /// </summary>
    public bool CanChooseDirectory
    {
      get
      {
        return !this.IsRunning;
      }
    }

    public string Nazev
    {
      get
      {
        return ((RunningWorkflow_dto) this.Dto).Nazev;
      }
    }

    public string Znacka
    {
      get
      {
        return ((RunningWorkflow_dto) this.Dto).Znacka;
      }
    }

    public string Stav
    {
      get
      {
        this.setStav();
        return this.stav;
      }
    }

    public TaskBo TaskError { get; set; }

    public int? Error
    {
      get
      {
        return ((RunningWorkflow_dto) this.Dto).Error;
      }
    }

    public int? KodInstance
    {
      get
      {
        return ((RunningWorkflow_dto) this.Dto).KodInstance;
      }
    }

    public DateTime? DatumZahajeni
    {
      get
      {
        return ((RunningWorkflow_dto) this.Dto).DatumZahajeni;
      }
    }

    public DateTime? DatumDokonceni
    {
      get
      {
        return ((RunningWorkflow_dto) this.Dto).DatumDokonceni;
      }
    }

    /// <summary>
    /// Running means started and not finished: DatumZahajeni is set and DatumDokonceni is null.
    /// </summary>
    public bool IsRunning
    {
      get
      {
        if (this.DatumZahajeni.HasValue)
        {
          DateTime? datumDokonceni = this.DatumDokonceni;
          if (!datumDokonceni.HasValue)
            return true;
        }
        return false;
      }
    }

    public bool CanShowGantt
    {
      get
      {
        if (!this.IsRunning && !this.IsRunning)
          return this.DatumDokonceni.HasValue;
        return true;
      }
    }

    public bool CanChangeData
    {
      get
      {
        return false;
      }
    }

    public string Title
    {
      get
      {
        // Znacka "WF1" with Nazev "Invoice" gives "WF1 - Invoice". A blank or whitespace Nazev
        // gives just "WF1".
        if (string.IsNullOrWhiteSpace(this.Nazev))
          return this.Znacka;
        return this.Znacka + " - " + this.Nazev;
      }
    }

    public List<PathWorkflow_dto> Cesta
    {
      get
      {
        return ((RunningWorkflow_dto) this.Dto).Cesta;
      }
    }

    public List<WorkflowGantt_dto> GanttData
    {
      get
      {
        return ((RunningWorkflow_dto) this.Dto).GanttData;
      }
    }

    public RunningWorkflow_dto VratDto()
    {
      return (RunningWorkflow_dto) this.Dto;
    }

    public static RunningWorkflowBo VytvorZDto(RunningWorkflow_dto dto)
    {
      return new RunningWorkflowBo(dto);
    }

    internal ObservableCollection<Dokument> Dokumenty
    {
      get
      {
        return this._dokumenty;
      }
    }

    private RunningWorkflowBo(RunningWorkflow_dto dto)
      : base(dto)
    {
      // Task instances and the directory are read from the DTO only when it has a KodInstance.
      // Otherwise _taskInstances and _directory stay null.
      if (this.KodInstance.HasValue)
      {
        int? kodInstance1 = this.KodInstance;
        if (kodInstance1.HasValue)
        {
          this._taskInstances = new ObservableCollection<RunningTaskBo>();
          int? kodInstance2 = this.KodInstance;
          if (kodInstance2.HasValue)
          {
            foreach (RunningTask_dto dto1 in ((RunningWorkflow_dto) this.Dto).SeznamTaskInstances)
              this._taskInstances.Add(RunningTaskBo.VytvorZDto(dto1));
          }
        }
        // The directory arrives as a JSON string and is deserialized only here. The Directory
        // setter later changes just the field.
        if (!string.IsNullOrEmpty(((RunningWorkflow_dto) this.Dto).Directory))
          this._directory = Aldemex.Dms.Shared.SerializableDto.DeserializeJson<DirectoryRowDto>(((RunningWorkflow_dto) this.Dto).Directory);
      }
    }

    /// <summary>
    /// Sets each task instance's Task to the entry in DetailWF.SeznamUloh whose Kod equals its
    /// KTask. SingleOrDefault leaves Task null when nothing matches and throws when two definitions
    /// share the code. DetailWF and the task list must both be non-null.
    /// </summary>
    internal void SetTasksDetail()
    {
      using (IEnumerator<RunningTaskBo> enumerator = this.SeznamTaskuInstance.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          RunningTaskBo rti = enumerator.Current;
          rti.Task = this.DetailWF.SeznamUloh.SingleOrDefault<TaskBo>((Func<TaskBo, bool>) (X => X.Kod == rti.KTask));
        }
      }
    }

    /// <summary>
    /// A finished workflow with Error 1 gives "T-OUT: " plus the error task's title, 2 gives
    /// "CHYBNÁ DATA: " and any other value gives "CHYBA: ". Finished without an error gives
    /// "Dokončeno" with the finish time in the current culture. Started only gives "Spuštěno" with
    /// the start time, and otherwise the text is "Nespuštěno".
    /// </summary>
    private void setStav()
    {
      DateTime? datumDokonceni = this.DatumDokonceni;
      if (datumDokonceni.HasValue)
      {
        if (this.Error.HasValue)
        {
          // TaskError is rebuilt from ErrorTask on every read of Stav, replacing the previous
          // instance each time.
          this.TaskError = TaskBo.VytvorZDto(((RunningWorkflow_dto) this.Dto).ErrorTask);
          switch (this.Error.Value)
          {
            case 1:
              this.stav = "T-OUT: " + this.TaskError.Title;
              break;
            case 2:
              this.stav = "CHYBNÁ DATA: " + this.TaskError.Title;
              break;
            default:
              this.stav = "CHYBA: " + this.TaskError.Title;
              break;
          }
        }
        else
          this.stav = "Dokončeno " + this.DatumDokonceni.Value.ToString(CultureInfo.CurrentCulture);
      }
      else
      {
        datumDokonceni = this.DatumZahajeni;
        if (datumDokonceni.HasValue)
          this.stav = "Spuštěno " + this.DatumZahajeni.Value.ToString(CultureInfo.CurrentCulture);
        else
          this.stav = "Nespuštěno";
      }
    }
  }
}
