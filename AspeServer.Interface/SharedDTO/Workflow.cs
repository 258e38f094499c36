/*
 * Data-transfer objects for the workflow module: workflow templates with their tasks, the task
 * types with their possible outputs, and running instances with their task instances, Gantt rows
 * and path. Every class is [Serializable]. Each class derived from DtoBase has a parameterless
 * constructor that leaves all properties at their defaults, and a second constructor that passes
 * kod, stav and razitko unchanged to DtoBase. In those classes, collection properties are not
 * created by any constructor, so they stay null until a caller assigns them. The two list classes
 * derived from SerializableDto are the exception: they create their Items list in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using AspeSdilene.Enums;

namespace AspeServer.Interface.SharedDTO
{
    // Objekty prenosu dat modulu Workflow (sablony workflow, typy uloh, bezici instance).

    [Serializable]
    public class Tabulka_dto : DtoBase
    {
        /// <summary>
        /// Both constructors follow the same pattern as every other DtoBase class here. The
        /// parameterless one sets nothing, and the other one only forwards its three arguments to
        /// the base.
        /// </summary>
        public Tabulka_dto() { }
        public Tabulka_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public string Tabulka { get; set; }
        public string Nazev { get; set; }
    }

    [Serializable]
    public class Uzivatel_dto : DtoBase
    {
        public Uzivatel_dto() { }
        public Uzivatel_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public string Jmeno { get; set; }
    }

    [Serializable]
    public class UzivateleSkupina_dto : DtoBase
    {
        public UzivateleSkupina_dto() { }
        public UzivateleSkupina_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public string Znacka { get; set; }
        public string Jmeno { get; set; }
        /// <summary>
        /// This collection stays null after construction; readers must check for null before
        /// enumerating it.
        /// </summary>
        public ObservableCollection<Uzivatel_dto> SeznamOsobSkupiny { get; set; }
    }

    [Serializable]
    public class WFOutputTypes_dto : DtoBase
    {
        public WFOutputTypes_dto() { }
        public WFOutputTypes_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        /// <summary>
        /// Err and Val are plain values on the output type; this class attaches no rule to them.
        /// </summary>
        public bool Err { get; set; }
        public int Val { get; set; }
    }

    [Serializable]
    public class TaskOutputs_dto : DtoBase
    {
        public TaskOutputs_dto() { }
        public TaskOutputs_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public bool IsDefault { get; set; }
        public bool IsAsync { get; set; }
        public int LoopCount { get; set; }
        /// <summary>
        /// TaskOutputs_dto pairs one output type with per-output settings, so the same
        /// WFOutputTypes_dto can appear under several task types.
        /// </summary>
        public WFOutputTypes_dto TypVystupu { get; set; }
    }

    [Serializable]
    public class TaskType_dto : DtoBase
    {
        public TaskType_dto() { }
        public TaskType_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public bool JeAutomaticka { get; set; }
        /// <summary>
        /// The outputs a task type offers; null until filled, like every collection in the DtoBase
        /// classes.
        /// </summary>
        public ObservableCollection<TaskOutputs_dto> SeznamVystupu { get; set; }
    }

    [Serializable]
    public class TaskJoin_dto : DtoBase
    {
        public TaskJoin_dto() { }
        public TaskJoin_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        /// <summary>
        /// A join identifies its two tasks only by integer codes, not by references. A consumer
        /// must resolve KodVystupniTask and KodVstupniTask against the task list itself. An unset
        /// code reads as 0, not null.
        /// </summary>
        public Guid? SchemaID { get; set; }
        public WFOutputTypes_dto TypVystupu { get; set; }
        public int KodVystupniTask { get; set; }
        public int KodVstupniTask { get; set; }
    }

    [Serializable]
    public class TaskOdpOsoby_dto : DtoBase
    {
        public TaskOdpOsoby_dto() { }
        public TaskOdpOsoby_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public int KTask { get; set; }
        /// <summary>
        /// The user and the group are separate properties, and nothing here requires exactly one of
        /// them to be set.
        /// </summary>
        public Uzivatel_dto OdpOsoba { get; set; }
        public UzivateleSkupina_dto OdpSkupina { get; set; }
    }

    [Serializable]
    public class TaskReqDocument_dto : DtoBase
    {
        public TaskReqDocument_dto() { }
        public TaskReqDocument_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public int KTask { get; set; }
        public string PopisDef { get; set; }
        /// <summary>
        /// The responsible person is held twice: once as free text and once as a Uzivatel_dto. The
        /// two are not kept in sync by this class.
        /// </summary>
        public string OdpOsoba { get; set; }
        public Uzivatel_dto OdpOsobaDef { get; set; }
        public bool AutoStart { get; set; }
        /// <summary>
        /// Here Termin is a plain int, while the instance DTO below has a nullable DateTime named
        /// Termin alongside an int TerminDny.
        /// </summary>
        public int Termin { get; set; }
    }

    [Serializable]
    public class TaskInstanceReqDocument_dto : DtoBase
    {
        public TaskInstanceReqDocument_dto() { }
        public TaskInstanceReqDocument_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public int KTaskInstance { get; set; }
        public string Popis { get; set; }
        public string OdpOsoba { get; set; }
        public Uzivatel_dto OdpOsobaDef { get; set; }
        public DateTime? DtmZahajeni { get; set; }
        public DateTime? DtmDokonceni { get; set; }
        public int TerminDny { get; set; }
        /// <summary>
        /// Termin is nullable, but TerminDny is not, so an unset TerminDny reads as 0 and cannot be
        /// told apart from zero.
        /// </summary>
        public DateTime? Termin { get; set; }
        /// <summary>
        /// KDoc is nullable, so null can mean that no document is attached, as distinct from any
        /// code value.
        /// </summary>
        public int? KDoc { get; set; }
        /// <summary>
        /// Schvaleno has three states: null when not yet decided, true, or false.
        /// </summary>
        public bool? Schvaleno { get; set; }
        public string DokNazev { get; set; }
        public bool AutoStart { get; set; }
    }

    [Serializable]
    public class TaskRow_dto : DtoBase
    {
        public TaskRow_dto() { }
        public TaskRow_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public int CisloVRade { get; set; }
        public string Data { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public Guid? SchemaID { get; set; }
        public TaskType_dto TypUlohy { get; set; }
        /// <summary>
        /// Termin is a non-nullable int, so unset reads as 0. TerminTOut is nullable and can be
        /// truly absent.
        /// </summary>
        public int Termin { get; set; }
        public int? TerminTOut { get; set; }
        public Uzivatel_dto OdpOsoba { get; set; }
        public byte? PeriodicMSGType { get; set; }
        public bool Precislovano { get; set; }
        /// <summary>
        /// A task can point to its WorkflowDet_dto, whose SeznamUloh holds TaskRow_dto items. When
        /// both are filled, the object graph is cyclic, and any serializer or deep copy must handle
        /// shared references.
        /// </summary>
        public WorkflowDet_dto Workflow { get; set; }
        public ObservableCollection<TaskJoin_dto> VystupujiciSpojeni { get; set; }
        public ObservableCollection<TaskReqDocument_dto> PozadovaneDokumenty { get; set; }
        public ObservableCollection<TaskOdpOsoby_dto> OdpovedneOsobyUlohy { get; set; }
    }

    [Serializable]
    public class ZnackaNazev_dto : DtoBase
    {
        public ZnackaNazev_dto() { }
        public ZnackaNazev_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public int KParent { get; set; }
        public string ZnackaZaznam { get; set; }
        public string NazevZaznam { get; set; }
        public string Cesta { get; set; }
        public string CestaNazev { get; set; }
    }

    [Serializable]
    public class RunningTask_dto : DtoBase
    {
        public RunningTask_dto() { }
        public RunningTask_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        /// <summary>
        /// Links to the instance, the record, the workflow and the task are carried as integer
        /// codes; the full task is optional, in Task.
        /// </summary>
        public int KodInstance { get; set; }
        public int KodVety { get; set; }
        public int KodWorkflow { get; set; }
        public int KTask { get; set; }
        public string Komentar { get; set; }
        public Tabulka_dto Tabulka { get; set; }
        public string Znacka { get; set; }
        public string ZnackaWF { get; set; }
        public int TerminDny { get; set; }
        /// <summary>
        /// Only the timeout in days is nullable; TerminDny defaults to 0.
        /// </summary>
        public int? TerminTOutDny { get; set; }
        public DateTime? Termin { get; set; }
        public DateTime? Spusteno { get; set; }
        public DateTime? DatumDokonceno { get; set; }
        public int LoopCount { get; set; }
        public Uzivatel_dto OdpOsoba { get; set; }
        public TaskRow_dto Task { get; set; }
        public ZnackaNazev_dto ZnackaNazev { get; set; }
        public ObservableCollection<TaskInstanceReqDocument_dto> PozadovaneDokumenty { get; set; }
        /// <summary>
        /// Unlike the other collections, this is a List of document rows from a separate shared DTO
        /// library, not an ObservableCollection.
        /// </summary>
        public List<Aldemex.Dms.Shared.DataTransferObjects.DocumentRowDto> VolneDokumenty { get; set; }
    }

    [Serializable]
    public class WorkflowGantt_dto : DtoBase
    {
        public WorkflowGantt_dto() { }
        public WorkflowGantt_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        /// <summary>0 = workflow, 1 = uloha.</summary>
        public int Typ { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        /// <summary>
        /// The actual pair (Zahajeni, Dokonceni) and the planned pair are all nullable, so a row
        /// can have plan dates without actual ones, or the reverse.
        /// </summary>
        public DateTime? Zahajeni { get; set; }
        public DateTime? Dokonceni { get; set; }
        public DateTime? ZahajeniPlan { get; set; }
        public DateTime? DokonceniPlan { get; set; }
        public string OdpovednaOsoba { get; set; }
        public int Hotovo { get; set; }
    }

    [Serializable]
    public class PathWorkflow_dto : DtoBase
    {
        public PathWorkflow_dto() { }
        public PathWorkflow_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        /// <summary>
        /// Three nullable schema identifiers: one for a join and one for each of the tasks it
        /// connects.
        /// </summary>
        public Guid? JoinSchemaID { get; set; }
        public Guid? TaskOutSchemaID { get; set; }
        public Guid? TaskInSchemaID { get; set; }
    }

    [Serializable]
    public class InstancesRow_dto : DtoBase
    {
        public InstancesRow_dto() { }
        public InstancesRow_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public int KVety { get; set; }
        public int KodWorkflow { get; set; }
        public Tabulka_dto Tabulka { get; set; }
        /// <summary>
        /// The start date is a non-nullable DateTime, so an instance row always has one
        /// (DateTime.MinValue if unset). The end date and Error are nullable.
        /// </summary>
        public DateTime DatumZahajeni { get; set; }
        public DateTime? DatumDokonceni { get; set; }
        public int? Error { get; set; }
        public ZnackaNazev_dto ZnackaNazev { get; set; }
        public ObservableCollection<TaskRow_dto> ProbihajiciUlohy { get; set; }
    }

    [Serializable]
    public class RunningWorkflow_dto : DtoBase
    {
        public RunningWorkflow_dto() { }
        public RunningWorkflow_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public DateTime? DatumZahajeni { get; set; }
        public DateTime? DatumDokonceni { get; set; }
        public int? KodInstance { get; set; }
        public int? Error { get; set; }
        /// <summary>
        /// ErrorTask is a separate optional TaskRow_dto, next to the nullable Error code.
        /// </summary>
        public TaskRow_dto ErrorTask { get; set; }
        /// <summary>Adresar vety jako JSON.</summary>
        public string Directory { get; set; }
        /// <summary>
        /// The task instances use an ObservableCollection, while Gantt rows and path entries use
        /// plain Lists; all three are null until assigned.
        /// </summary>
        public ObservableCollection<RunningTask_dto> SeznamTaskInstances { get; set; }
        public List<WorkflowGantt_dto> GanttData { get; set; }
        public List<PathWorkflow_dto> Cesta { get; set; }
    }

    [Serializable]
    public class WorkflowRow_dto : DtoBase
    {
        public WorkflowRow_dto() { }
        public WorkflowRow_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public int PocetUloh { get; set; }
        public int PocetInstanci { get; set; }
        public DateTime? Smazano { get; set; }
    }

    [Serializable]
    public class WorkflowRowList_dto : SerializableDto
    {
        public WorkflowRowList_dto()
        {
            // Items is created here, so a freshly constructed list is empty rather than null.
            Items = new ObservableCollection<WorkflowRow_dto>();
        }
        public ObservableCollection<WorkflowRow_dto> Items { get; set; }
    }

    [Serializable]
    public class WorkflowDet_dto : DtoBase
    {
        public WorkflowDet_dto() { }
        public WorkflowDet_dto(int kod, StavObjektu stav, string razitko) : base(kod, stav, razitko) { }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public string Schema { get; set; }
        /// <summary>
        /// Zalozeno is non-nullable, while the deletion user and the deletion time are both
        /// nullable.
        /// </summary>
        public DateTime Zalozeno { get; set; }
        public Uzivatel_dto Autor { get; set; }
        public Tabulka_dto Tabulka { get; set; }
        public int? KUzivSmazano { get; set; }
        public DateTime? Smazano { get; set; }
        public ObservableCollection<TaskRow_dto> SeznamUloh { get; set; }
        public ObservableCollection<InstancesRow_dto> SeznamInstanci { get; set; }
    }

    [Serializable]
    public class TaskTypeImportList_dto : SerializableDto
    {
        public TaskTypeImportList_dto()
        {
            // As in WorkflowRowList_dto, the constructor creates an empty Items list.
            Items = new List<TaskType_dto>();
        }
        public List<TaskType_dto> Items { get; set; }
    }
}
