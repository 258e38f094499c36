/*
 * Serves the server side of the workflow module: most public calls run one stored procedure
 * through the shared AspeTabulky object and pass the resulting DataSet to WFDtoHelper, which
 * builds the DTOs sent to the client. Result sets come back unnamed and are renamed by position to
 * the string constants declared at the top, so each procedure's order of result sets must match
 * the names the helper looks up. Saving turns a DTO into XML once per change state and applies
 * deletes, then updates, then inserts through the UniData procedures inside one transaction.
 * Import rebinds a workflow template read from XML to the local user, tables and task types,
 * inserting missing task types first. Document saving hands file finalization to the DMS storage
 * service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.ObjectModel;
using AspeSdilene;
using Aldemex.Dms.DataLayer;
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.DataLayer.DataObjects;
using Aldemex.Dms.Shared;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.FileTransfer;


namespace AspeServer.Jadro.WF
{
    public partial class modulWorkflow : Modul, AspeServer.Interface.IModulWorkflow
    {
        #region Konstanty

        private const MODULY _modul = MODULY.WORKFLOW;

        /// <summary>
        /// These names are given to the result sets of the stored procedures below, and the DTO
        /// helpers find tables by them, so a name changed here must also be changed wherever a
        /// table is looked up by that name.
        /// </summary>
        public const string tabulkaWFworkflows = "wf_workflows";
        public const string tabulkaWFtasks = "wf_tasks";
        public const string tabulkaProSablonuWF = "wf_tabulka";
        public const string autorProSablonuWF = "wf_autor";
        public const string tabulkaWFtaskOdpOsoby = "wf_taskOdpOsoby";
        public const string tabulkaWFtaskOdpSkupiny = "wf_taskOdpSkupiny";
        public const string seznamOsobOdpSkupiny = "seznamOsobOdpSkup";
        public const string tabulkyAspe = "s__uzivtab";
        public const string typTasku = "wf_taskType";
        public const string outputTypes = "outputTypes";
        public const string seznamUzivateluAspe = "c_uzivatele";
        public const string seznamSkupinluAspe = "c_uzivatele_skupiny";
        public const string seznamTaskuPodleIsAuto = "ulohyPodleIsAuto";
        public const string vystupyTasku = "vystupyTasku";
        public const string outSpojeniVeWF = "wf_taskJoins";
        public const string runningWFs = "runningWFs";
        public const string taskReqDocs = "pozadovaneDokumentyTasku";
        public const string taskInstanceReqDocs = "pozadovaneDokumentyTaskuInstance";
        public const string instanceWF = "wf_instances";
        public const string nezpracovanyTask = "nezpracovanyTask";
        public const string cesta = "cestaVeWorkflow";
        public const string znacka_nazev = "ZnackaNazev";
        public const string directory = "directory";
        public const string seznamTaskuInstance = "taskInstances";
        public const string taskInstanceDMS = "volneDokumentyTaskuInstance";
        public const string taskTypeOutputs = "taskTypeOutputs";
        public const string runningWF = "runningWF";
        public const string errorTask = "errorTask";
        public const string errorTasks = "errorTasks";
        public const string gantwf = "gantwf";
        public const string ganttask = "ganttask";
        public const string osobySkupiny = "osobySkupiny";
        public const string loopcount = "loopcount";

        #endregion

        /// <summary>
        /// Passes the module identifier to the base class; the instance itself holds no state of
        /// its own apart from what the base provides, such as IDFirmy.
        /// </summary>
        public modulWorkflow()
            : base(MODULY.WORKFLOW)
        {
 
        }

        #region Implementace IModulWorkflow

        /// <summary>
        /// Loads every workflow template through usp_wf_workflows_get and converts the single named
        /// result set into a list DTO.
        /// </summary>
        public Interface.SharedDTO.WorkflowRowList_dto VratListSablonWorkflow()
        {
            return WFDtoHelper.VytvorWorkflowListDto(vratDsProSeznamSablonWF());
        }

        /// <summary>
        /// Builds the full template detail from the thirteen result sets of usp_wf_workflow_det_get
        /// for the given workflow key.
        /// </summary>
        public Interface.SharedDTO.WorkflowDet_dto VratDetailWorkflow(int k_workflow)
        {
            return WFDtoHelper.VytvorWorkflowDetDto(vratDsProDetailWF(k_workflow));
        }

        public ObservableCollection<Interface.SharedDTO.Tabulka_dto> VratSeznamTabulek()
        {
            return WFDtoHelper.VytvorSeznamTabulekAspe(vratDsProSeznamTabulek());
        }

        public ObservableCollection<Interface.SharedDTO.UzivateleSkupina_dto> VratSeznamSkupinAspe()
        {
            return WFDtoHelper.VytvorSeznamSkupin(vratSeznamSkupinAspe());
        }

        /// <summary>
        /// Unlike the other list calls, the user DTOs are built here in this class, straight from
        /// the rows, without WFDtoHelper.
        /// </summary>
        public ObservableCollection<Interface.SharedDTO.Uzivatel_dto> VratVsechnyUzivateleAspe()
        {
            return vratUzivateleAspe();
        }

        public Interface.SharedDTO.TaskType_dto VratStart()
        {
            // Code 1 with an empty mark selects the start task type. Rows[0] is read directly, so
            // if the procedure returns no row an exception is raised instead of a null being
            // returned.
            DataSet typTaskuDs = vratTypTaskuPodleKodu(1, string.Empty);

            return WFDtoHelper.VytvorTypTasku(typTaskuDs.Tables[typTasku].Rows[0], typTaskuDs.Tables[vystupyTasku]);
        }

        public Interface.SharedDTO.TaskType_dto VratFinish()
        {
            // Same lookup as VratStart but with code 2, which selects the finish task type; it
            // also fails on an empty result.
            DataSet typTaskuDs = vratTypTaskuPodleKodu(2, string.Empty);

            return WFDtoHelper.VytvorTypTasku(typTaskuDs.Tables[typTasku].Rows[0], typTaskuDs.Tables[vystupyTasku]);
        }

        public Interface.SharedDTO.TaskType_dto VratTypUlohyPodleZnacky(string znacka)
        {
            // A null code makes the lookup go by the mark alone; the first row returned is used
            // and its outputs come from the second result set.
            DataSet typTaskuDs = vratTypTaskuPodleKodu(null, znacka);

            return WFDtoHelper.VytvorTypTasku(typTaskuDs.Tables[typTasku].Rows[0], typTaskuDs.Tables[vystupyTasku]);
        }

        public ObservableCollection<Interface.SharedDTO.TaskType_dto> VratSeznamchUlohPodleIsAuto(bool isAuto)
        {
            return WFDtoHelper.vytvorSeznamTypuUlohPodleIsAuto(vratDSProSeznamUzivatelskychUloh(isAuto));
        }

        public ObservableCollection<Interface.SharedDTO.WFOutputTypes_dto> VratSeznamVsechTypovychVystupu()
        {
            // Passes 0 as the output-type key to the procedure and converts every row returned
            // into an output-type DTO.
            return WFDtoHelper.VytvorSeznamTypovychVystupu(vratDsProSeznamVsechTypovychVystupu(0));
        }

        public int ZalozInstanciWorkflow(int k_workflow, int k_vety, int? k_directory)
        {
            // Returns the value produced by usp_wf_start, or 0 when it produced nothing usable;
            // see provedZalozeniWorkflow.
            return provedZalozeniWorkflow(k_workflow, k_vety, k_directory);
        }

        public ObservableCollection<Interface.SharedDTO.RunningTask_dto> VratSeznamNezpracovanychTasku()
        {
            // The list is always for the user currently logged in to the server, not for a user
            // chosen by the caller.
            return WFDtoHelper.VytvorSeznamRunningTasks(vratDsProSeznamNezpracovanychTaskuUzivatele(modulAspeServer.modulAspeSpravce.KodAktualnihoUzivatele));
        }

        public DataSet UlozDto(Interface.SharedDTO.WorkflowDet_dto dto)
        {
            // Only the workflow detail overload returns data: the DataSet from the insert step,
            // which is null when the DTO had no new rows.
            return uloz(dto);
        }

        public void UlozDto(Interface.SharedDTO.TaskType_dto dto)
        {
            uloz(dto);
        }

        public void UlozDto(Interface.SharedDTO.RunningTask_dto dto)
        {
            uloz(dto);
        }

        public void SpustInstanciWorkflow(int k_instance)
        {
            // Runs usp_wf_process for the instance and discards any data it returns, so the caller
            // learns of problems only through exceptions.
            spustInstanciWorkflow(k_instance);
        }

        public bool IsTaskTypeUseInInstances(int k_taskType)
        {
            DataSet ds = vratDsProTaskTypeVInstancich(k_taskType);
            bool result = false;

            // The answer is the first cell of the first result set; with no table or no row the
            // method answers false.
            if (ds.Tables.Count > 0
                     && ds.Tables[0].Rows.Count > 0)
            {
                result = (bool)DataHelper.ValueToBool(ds.Tables[0].Rows[0][0]);
            }

            return result;
        }

        public void ProvedZalozeniProJoin(int k_instance, int k_join)
        {
            provedZalozeniProJoin(k_instance, k_join);
        }

        public string DokumentSave(string sDocument)
        {
            // The document arrives as JSON text and is returned as JSON text, so the client sends
            // and receives DocumentDto in serialized form.
            var oDocument =
                SerializableDto.DeserializeJson<DocumentDto>(sDocument);

            // The document object is tied to the current user's code, which is also put into each
            // finalize request below.
            var dmsDocument = Document.CreateFromDto(AspeSpravce.idUzivatele, oDocument);

            // The handler is attached before Save so that it is in place if saving raises
            // FinalizeFile; it fills the event arguments with the storage service's answer so the
            // document can record the file's name, path and EXIF data.
            dmsDocument.FinalizeFile += (sender, args) => {
                var dmsArgs = new FinalizeFileRequest
                {
                    FileHash = args.FileHash,
                    UserCode = AspeSpravce.idUzivatele,
                    DocumentCode = args.DocumentCode,
                    VersionCode = args.VersionCode,
                    TryGetExifInfo = args.TryGetExifInfo
                };

                // A new service client is created for each finalization and disposed as soon as
                // the call returns.
                using (var serviceClient = getDmsStorageServiceClient())
                {
                    // The database name is resolved from the firm of this module, so the storage
                    // service works against the same firm database as the connection string used
                    // by Save.
                    var finalizeResult = serviceClient.FinalizeFile(dmsArgs, AspeSpravce.GetDBName(IDFirmy));

                    args.Result = finalizeResult.Result;
                    args.InternalError = finalizeResult.InternalError;
                    args.FileName = finalizeResult.FileName;
                    args.FilePath = finalizeResult.VirtualPath;
                    args.ExifInfo = finalizeResult.ExifInfo;
                }
            };

            // The cast selects the Save defined on DataObjectBase for this document type, and its
            // result is serialized back to JSON.
            return ((SerializableDto)((DataObjectBase<DmsDataAccess, Document, DocumentDto>)dmsDocument).Save(getConnectionString())).SerializeJson();
        }

        public void PosliZoravuONeschvalenemDokumentu(int k_pozDok, int typ)
        {
            posliZoravuONeschvalenemDokumentu(k_pozDok, typ);
        }

        public string VratDataProExport(Interface.SharedDTO.WorkflowDet_dto dto)
        {
            // Export is just the XML serialization of the DTO the client already holds; nothing is
            // read from the database.
            return dto.SerializeXml();
        }

        public Interface.SharedDTO.WorkflowDet_dto VratDataProImport(string xml)
        {
            // The template is read from XML and then rebuilt in three passes: it is reset to new
            // and owned by the current user, missing task types are stored, and every task type is
            // finally replaced by its local copy.
            var importWF = Interface.SharedDTO.SerializableDto.DeserializeXml<Interface.SharedDTO.WorkflowDet_dto>(xml);
            var aktualniUzivatel = new Interface.SharedDTO.Uzivatel_dto(modulAspeServer.modulAspeSpravce.KodAktualnihoUzivatele, Enums.StavObjektu.NEZMENENY, "")
            { Jmeno = modulAspeServer.modulAspeSpravce.JmenoAktualnihoUzivatele };
            // One procedure call returns the local task types with their outputs and the local
            // table list; both lists are built from this same DataSet.
            var importData = vratDataProImport();
            var uzivTaskTypes = WFDtoHelper.vytvorSeznamTypuUlohPodleIsAuto(importData);
            // Where is deferred, so these two sequences are evaluated against uzivTaskTypes each
            // time they are enumerated; the user-defined one is replaced after new types are
            // saved.
            var uzivDefinedTaskTypes = uzivTaskTypes.Where(X => !X.JeAutomaticka);
            var uzivAutoTaskTypes = uzivTaskTypes.Where(X => X.JeAutomaticka);
            var uzivTabulky = WFDtoHelper.VytvorSeznamTabulekAspe(importData);
            // Collects the task types that must be inserted before the workflow can point at them.
            Interface.SharedDTO.TaskTypeImportList_dto newTaskTypeList = new Interface.SharedDTO.TaskTypeImportList_dto();

            //Priprava dto pred importem
            importWF.Autor = aktualniUzivatel;
            // Instances belong to the source system, so the imported template starts with none and
            // is marked new so that saving inserts it.
            importWF.SeznamInstanci = new ObservableCollection<Interface.SharedDTO.InstancesRow_dto>();
            importWF.Stav = Enums.StavObjektu.NOVY;
            // The table is matched by its name among local tables; with no match the template gets
            // a null table. SingleOrDefault throws if the name matches more than one local table.
            importWF.Tabulka = uzivTabulky.SingleOrDefault(X => X.Tabulka.Equals(importWF.Tabulka.Tabulka));
            importWF.Zalozeno = DateTime.Now;
            importWF.Znacka = "";

            // Each task, its required documents and its outgoing joins are marked new and
            // reassigned to the current user, so the later save inserts them as local rows rather
            // than updating keys from the other system.
            foreach (var task in importWF.SeznamUloh)
            {
                task.Stav = Enums.StavObjektu.NOVY;
                task.OdpOsoba = aktualniUzivatel;
                task.OdpovedneOsobyUlohy = new ObservableCollection<Interface.SharedDTO.TaskOdpOsoby_dto>();
                //Vytvoreni dtoDocReq pro nove przne dokumenty a prirazeni osoby
                foreach (var docReq in task.PozadovaneDokumenty)
                {
                    docReq.Stav = Enums.StavObjektu.NOVY;
                    docReq.OdpOsobaDef = aktualniUzivatel;
                }
                //Vytvoreni novych joinu na importovanem poctitaci
                foreach (var join in task.VystupujiciSpojeni)
                    join.Stav = Enums.StavObjektu.NOVY;

                // Automatic task types are never created on import; they are only looked up later
                // by mark among the local automatic types.
                if (!task.TypUlohy.JeAutomaticka)
                {
                    task.TypUlohy = vratTypUlohy(uzivDefinedTaskTypes, task.TypUlohy);

                    // Several tasks can refer to the same new type; the mark check adds it only
                    // once, e.g. two approval tasks with mark Schvaleni_2 give a single insert.
                    if (task.TypUlohy.Stav == Enums.StavObjektu.NOVY &&
                                                !newTaskTypeList.Items.Any(X => X.Znacka.Equals(task.TypUlohy.Znacka)))
                    {
                        newTaskTypeList.Items.Add(task.TypUlohy);
                    }
                }
            }

            //Ulozeni nove vytvorenych typu uloh
            if (newTaskTypeList.Items.Count > 0)
            {
                // The new types are inserted in their own transaction, before and apart from the
                // save of the workflow itself.
                ulozSeznamTypyUloh(newTaskTypeList);
                // Reloaded from the database so that the newly inserted types appear with their
                // stored data; the earlier deferred query would not contain them.
                uzivDefinedTaskTypes = VratSeznamchUlohPodleIsAuto(false); //novy seznam uloh. Kvuli aktualizovanym znackam
            }

            //Priprava poctitaku pred importem
            foreach (var task in importWF.SeznamUloh)
            {
                // Every task now points to the local object with the same mark. A mark found
                // nowhere locally leaves the task with a null type.
                if (task.TypUlohy.JeAutomaticka)
                {
                    task.TypUlohy = uzivAutoTaskTypes.SingleOrDefault(X => X.Znacka.Equals(task.TypUlohy.Znacka));
                }
                else
                {
                    task.TypUlohy = uzivDefinedTaskTypes.SingleOrDefault(X => X.Znacka.Equals(task.TypUlohy.Znacka));
                }
            }

            return importWF;
        }

        /// <summary>
        /// Mergne task type z importovanyho task typu a existujiciho
        /// </summary>
        /// <param name="uzivTaskTypes"></param>
        /// <param name="taskType"></param>
        /// <returns></returns>
        private Interface.SharedDTO.TaskType_dto vratTypUlohy(IEnumerable<Interface.SharedDTO.TaskType_dto> uzivTaskTypes,
                                                              Interface.SharedDTO.TaskType_dto taskType)
        {
            // Decides by mark and name whether the imported type can reuse a local one. Same mark,
            // same name and every imported output present locally returns the local type; same
            // mark and name with a missing output gives a renamed new type; an unknown mark makes
            // the imported type new. Same mark with another name returns the imported object
            // unchanged.
            if (uzivTaskTypes.Any(X => X.Znacka.Equals(taskType.Znacka)))
            {
                // SingleOrDefault cannot return null here because Any just found a match, but it
                // throws if the local list holds the mark twice.
                var xx = uzivTaskTypes.SingleOrDefault(X => X.Znacka.Equals(taskType.Znacka));
                if (xx.Nazev == taskType.Nazev)
                {
                    bool vystupyStejne = true;
                    //projdu vystupy task typu jestli existuji v uzivTaskTypes
                    foreach (var vystup in taskType.SeznamVystupu)
                    {
                        // Outputs are compared by the mark of their output type only, and only in
                        // one direction: local outputs that the imported type lacks do not count
                        // as a difference.
                        if (!xx.SeznamVystupu.Any(X => X.TypVystupu.Znacka.Equals(vystup.TypVystupu.Znacka)))
                            vystupyStejne = false;
                    }

                    if (!vystupyStejne)
                    {
                        //Vystupy neodpovidaji novejmu Task typu
                        taskType.Stav = Enums.StavObjektu.NOVY;
                        // A new code is built by appending an underscore and a number. If the code
                        // ends in a digit, that digit plus one is used; otherwise 2. So
                        // "Schvaleni" becomes "Schvaleni_2", and "Schvaleni_2" becomes
                        // "Schvaleni_2_3". Only the last character is read, so a trailing "12"
                        // gives 3. The number is raised while that code already exists locally.
                        var newIndex = Char.IsDigit(taskType.Znacka.Last()) ? int.Parse(taskType.Znacka.Last().ToString()) + 1 : 2;
                        while (uzivTaskTypes.Any(X => X.Znacka.Equals(taskType.Znacka + "_" + newIndex)))
                            newIndex++;
                        taskType.Znacka = taskType.Znacka + "_" + newIndex;

                        // Its outputs are marked new as well, so they are inserted together with
                        // the renamed type.
                        taskType.SeznamVystupu.ToList().ForEach(X => X.Stav = Enums.StavObjektu.NOVY);
                    }
                    else //Uzivatel uz neco o tomhle task typu do systemu vlozil, vratim existujici
                        taskType = uzivTaskTypes.SingleOrDefault(X => X.Znacka.Equals(taskType.Znacka));
                }
            }
            else //Jde o novej task type
            {
                // A type whose mark is unknown locally keeps its mark and is inserted with all its
                // outputs.
                taskType.Stav = Enums.StavObjektu.NOVY;
                taskType.SeznamVystupu.ToList().ForEach(X => X.Stav = Enums.StavObjektu.NOVY);
            }

            return taskType;
        }

        #endregion

        #region Privatni metody

        /// <summary>
        /// Vrati connection string pro firmu.
        /// </summary>
        /// <returns></returns>
        private string getConnectionString()
        {
            // The connection string is looked up for the firm this module instance belongs to.
            return AspeSpravce.GetFirmConnectionString(this.getIDfirmy());
        }

        /// <summary>
        /// Vrati ID firmu pro kterou se jedna.
        /// </summary>
        /// <returns></returns>
        private int getIDfirmy()
        {
            return this.IDFirmy;
        }

        /// <summary>
        /// Returns null when the procedure gives no running workflow row, so callers must treat
        /// null as no active workflow for that instance and user.
        /// </summary>
        public Interface.SharedDTO.RunningWorkflow_dto VratRunningWorkflowPodleKInstance(int k_instance, int k_uzivatel)
        {
            DataSet dsWFInstance = vratDsProRunningWFPodleKInstance(k_instance, k_uzivatel);
            if (dsWFInstance.Tables.Count > 0
                && dsWFInstance.Tables[runningWF].Rows.Count > 0)
            {
                return WFDtoHelper.VytvorRunningWF(dsWFInstance);
            }
            else
                return null;
        }

        /// <summary>
        /// Same as the instance lookup but finds the running workflow by table name and record key;
        /// null when there is none.
        /// </summary>
        public Interface.SharedDTO.RunningWorkflow_dto VratRunningWorkflowPodleTabulky(string tabulka, int k_vety, int k_uzivatel)
        {
            DataSet dsWFInstance = vratDsProRunningWFPodleTabulky(tabulka, k_vety, k_uzivatel);
            if (dsWFInstance.Tables.Count > 0
                && dsWFInstance.Tables[runningWF].Rows.Count > 0)
            {
                return WFDtoHelper.VytvorRunningWF(dsWFInstance);
            }
            else
                return null;
        }

        public ObservableCollection<Interface.SharedDTO.RunningWorkflow_dto> VratSeznamSablonWFPodleTabulky(string tabulka, int k_vety)
        {
            // The DataSet carries two named tables, the running workflows and their error tasks,
            // which the helper joins into one list.
            return WFDtoHelper.VytvorSeznamWFPodleTabulky(vratDsProSeznamSablonPodleTabulky(tabulka, k_vety));
        }

        /// <summary>
        /// Vrati dataset s vsemi daty pro runningworkflow (procedura usp_wf_runningWorkflowByKInstance_get)
        /// </summary>
        /// <param name="k_instance"></param>
        /// <param name="k_uzivatel"></param>
        /// <returns></returns>
        private DataSet vratDsProRunningWFPodleKInstance(int k_instance, int k_uzivatel)
        {
            // The parameter array is fetched from the procedure's definition and filled by
            // position: 0 is the instance key, 1 the user key.
            SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_wf_runningWorkflowByKInstance_get");

            pole[0].Value = k_instance;
            pole[1].Value = k_uzivatel;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_runningWorkflowByKInstance_get", pole);

            if (ds.Tables != null)
            {
                // Ten result sets are expected in exactly this order; the same names are used by
                // the table-based lookup below so that VytvorRunningWF can read either.
                ds.Tables[0].TableName = runningWF;
                ds.Tables[1].TableName = seznamTaskuInstance;
                ds.Tables[2].TableName = taskInstanceReqDocs;
                ds.Tables[3].TableName = taskInstanceDMS;
                ds.Tables[4].TableName = loopcount;
                ds.Tables[5].TableName = cesta;
                ds.Tables[6].TableName = gantwf;
                ds.Tables[7].TableName = ganttask;
                ds.Tables[8].TableName = errorTask;
                ds.Tables[9].TableName = directory;
            }
            return ds;
        }

        /// <summary>
        /// Vrati dataset s vsemi daty pro runningworkflow podle tabulky a k_vety (procedura usp_wf_runningWorkflow_get)
        /// </summary>
        /// <param name="uzivtab"></param>
        /// <param name="k_vety"></param>
        /// <returns></returns>
        private DataSet vratDsProRunningWFPodleTabulky(string uzivtab, int k_vety, int k_uzivatel)
        {
            // Filled by position: table name, record key, user key.
            SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_wf_runningWorkflow_get");

            pole[0].Value = uzivtab;
            pole[1].Value = k_vety;
            pole[2].Value = k_uzivatel;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_runningWorkflow_get", pole);

            if (ds.Tables != null)
            {
                // Mirrors the renaming in vratDsProRunningWFPodleKInstance so both DataSets have
                // one shape.
                ds.Tables[0].TableName = runningWF;
                ds.Tables[1].TableName = seznamTaskuInstance;
                ds.Tables[2].TableName = taskInstanceReqDocs;
                ds.Tables[3].TableName = taskInstanceDMS;
                ds.Tables[4].TableName = loopcount;
                ds.Tables[5].TableName = cesta;
                ds.Tables[6].TableName = gantwf;
                ds.Tables[7].TableName = ganttask;
                ds.Tables[8].TableName = errorTask;
                ds.Tables[9].TableName = directory;
            }
            return ds;
        }

        private DataSet vratDsProSeznamSablonPodleTabulky(string uzivtab, int k_vety)
        {
            // Filled by position: table name, then record key.
            SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_wf_runningWorkflows_get");

            pole[0].Value = uzivtab;
            pole[1].Value = k_vety;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_runningWorkflows_get", pole);

            if (ds.Tables != null)
            {
                ds.Tables[0].TableName = runningWFs;
                ds.Tables[1].TableName = errorTasks;
            }
            return ds;
        }

        /// <summary>
        /// Posle zpravu, ze pozadovany dokument byl neschvalen a posle zpravu zpet, ze je task obslouzen
        /// </summary>
        /// <param name="k_pozdDok">k_dokument</param>
        /// <param name="typ"></param>
        private void posliZoravuONeschvalenemDokumentu(int k_pozdDok, int typ)
        {
            // Filled by position with the document key and the type value; the procedure's result
            // is not read.
            SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_wf_sendMsg");

            pole[0].Value = k_pozdDok;
            pole[1].Value = typ;

            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_sendMsg", pole);
        }

        #region DtoInsert - update - delete

        /// <summary>
        /// Every state is read from one DTO tree: the XML of deleted items is applied first, then
        /// edited, then new, all in one transaction. If any step throws, the transaction is rolled
        /// back and the exception rethrown; a state with no items gives empty XML and its step is
        /// skipped.
        /// </summary>
        private DataSet uloz<Dto>(Dto dto) where Dto : Interface.SharedDTO.DtoBase
        {
            int callerCode = modulAspeServer.modulAspeSpravce.KodAktualnihoUzivatele;
            DataSet ds = null;

            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                #region UniDeleted

                // Deletes run first, presumably so that rows removed by the client are gone before
                // updates and inserts touch the same data; only the items marked SMAZANY go into
                // this XML.
                string dataXml = UniData.UniDataHelper.CreateXmlFromDto(dto, Enums.StavObjektu.SMAZANY);

                if (!string.IsNullOrEmpty(dataXml))
                {
                   UniDataDelete(callerCode, dataXml);
                }

                #endregion

                #region UniUpdated

                dataXml = UniData.UniDataHelper.CreateXmlFromDto(dto, Enums.StavObjektu.EDITOVANY);

                if (!string.IsNullOrEmpty(dataXml))
                {
                    UniDataUpdate(callerCode, dataXml);
                }

                #endregion

                #region UniAdded

        
                // Only the insert step's result is kept; it is what UlozDto returns for a
                // workflow, so the client can read the data the insert produced.
                dataXml = UniData.UniDataHelper.CreateXmlFromDto(dto, Enums.StavObjektu.NOVY);
                if (!string.IsNullOrEmpty(dataXml))
                {
                   ds = UniDataInsert(callerCode, dataXml);
                }
 
                #endregion
     
                // Reached only when all three steps succeeded.
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();

            }
            catch (Exception)
            {
                // Rolls back everything done since ZacniTransakci, including earlier steps of this
                // same save.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
            }

            return ds;
        }

        /// <summary>
        /// Used by import to insert the new task types; the whole list becomes one XML document and
        /// one insert in its own transaction, rolled back and rethrown on failure.
        /// </summary>
        private DataSet ulozSeznamTypyUloh(Interface.SharedDTO.TaskTypeImportList_dto dto) 
        {
            int callerCode = modulAspeServer.modulAspeSpravce.KodAktualnihoUzivatele;
            DataSet ds = null;

            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                #region UniAdded

                // No state is passed here, unlike in uloz; the list DTO is converted as a whole.
                string dataXml = UniData.UniDataHelper.CreateXmlFromDto(dto);
                if (!string.IsNullOrEmpty(dataXml))
                {
                    ds = UniDataInsert(callerCode, dataXml);
                }

                #endregion

                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();

            }
            catch (Exception)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
            }

            return ds;
        }

        #endregion

        #region Privatni metody pro natahování dat

        /// <summary>
        /// Vrati pridruzeny typ tasku podle kodu.
        /// </summary>
        /// <param name="kod"></param>
        /// <returns></returns>
        private DataSet vratTypTaskuPodleKodu(int? kod, string znacka)
        {
            // Parameter 0 is the code and 1 the mark; callers pass either a code with an empty
            // mark or a null code with a mark.
            SqlParameter[] oSpecificParameters = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_wf_taskType_get");

            //Zde nastavim parametry, tak, jak je chci predat ulozene procedure.
            oSpecificParameters[0].Value = kod;
            oSpecificParameters[1].Value = znacka;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_taskType_get", oSpecificParameters);
            if (ds.Tables != null)
            {
                // The first result set holds the task type and the second its outputs, matching
                // what VytvorTypTasku reads.
                ds.Tables[0].TableName = typTasku;
                ds.Tables[1].TableName = vystupyTasku;
            }

            return ds;
        }

        private DataSet vratDsProSeznamSablonWF()
        {
            SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_wf_workflows_get");

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_workflows_get", pole);

            if (ds.Tables != null)
            {
                ds.Tables[0].TableName = tabulkaWFworkflows;
            }
            return ds;
        }

        private DataSet vratDsProDetailWF(int kod)
        {
            // Only the workflow key is passed; the thirteen result sets are renamed in the order
            // the procedure returns them.
            SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_wf_workflow_det_get");

            pole[0].Value = kod;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_workflow_det_get", pole);

            if (ds.Tables.Count > 0)
            {
                // All thirteen indexes are used once any table exists, so the procedure must
                // return every result set, even empty ones.
                ds.Tables[0].TableName = tabulkaWFworkflows;
                ds.Tables[1].TableName = tabulkaProSablonuWF;
                ds.Tables[2].TableName = autorProSablonuWF;
                ds.Tables[3].TableName = tabulkaWFtasks;
                ds.Tables[4].TableName = taskTypeOutputs;
                ds.Tables[5].TableName = outSpojeniVeWF;
                ds.Tables[6].TableName = tabulkaWFtaskOdpOsoby;
                ds.Tables[7].TableName = tabulkaWFtaskOdpSkupiny;
                ds.Tables[8].TableName = seznamOsobOdpSkupiny;
                ds.Tables[9].TableName = taskReqDocs;
                ds.Tables[10].TableName = instanceWF;
                ds.Tables[11].TableName = nezpracovanyTask;
                ds.Tables[12].TableName = znacka_nazev;
            }
            return ds;
        }

        private DataSet vratDsProSeznamTabulek()
        {
            // Called with no parameters; only the first result set is used.
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_seznamTabulek", null);

            if (ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = tabulkyAspe;
            }

            return ds;
        }

        private ObservableCollection<Interface.SharedDTO.Uzivatel_dto> vratUzivateleAspe()
        {
            var seznam = new ObservableCollection<Interface.SharedDTO.Uzivatel_dto>();

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_vrat_vsechny_uzivatele", null);

            if (ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = seznamUzivateluAspe;
            }

            // Each row must have kod, razitko and jmeno columns; users are built as unchanged
            // objects, so saving them later would not write them back.
            foreach (DataRow row in ds.Tables[seznamUzivateluAspe].Rows)
            {
                seznam.Add(new Interface.SharedDTO.Uzivatel_dto((int)DataHelper.ValueToInt32(row["kod"]), Enums.StavObjektu.NEZMENENY, row["razitko"].ToString()) { Jmeno = row["jmeno"].ToString() });
            }

            return seznam;
        }

        private DataSet vratSeznamSkupinAspe()
        {
            // The first result set holds the groups and the second the persons in each group.
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_c_uzivatele_skup", null);

            if (ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = seznamSkupinluAspe;
                ds.Tables[1].TableName = osobySkupiny;
            }

            return ds;
        }

        private DataSet vratDSProSeznamUzivatelskychUloh(bool isAuto)
        {
            SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_wf_typyUlohPodleIsAuto");

            // True selects automatic task types, false those the user defines; outputs come in the
            // second result set.
            pole[0].Value = isAuto;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_typyUlohPodleIsAuto", pole);

            if (ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = seznamTaskuPodleIsAuto;
                ds.Tables[1].TableName = vystupyTasku;
            }

            return ds;
        }

        private DataSet vratDataProImport()
        {
            // Import needs task types, their outputs and tables in one go; the table names match
            // the ones the other helpers read, so the same builder functions can be reused.
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_dataBeforeImport", null);

            if (ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = seznamTaskuPodleIsAuto;
                ds.Tables[1].TableName = vystupyTasku;
                ds.Tables[2].TableName = tabulkyAspe;
            }

            return ds;
        }

        private DataSet vratDsProSeznamVsechTypovychVystupu(int kod)
        {
            // The key is passed through; VratSeznamVsechTypovychVystupu calls this with 0.
            SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_wf_outputTypes");

            pole[0].Value = kod;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_outputTypes", pole);

            if (ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = outputTypes;
            }

            return ds;
        }

        private DataSet vratDsProSeznamNezpracovanychTaskuUzivatele(int k_uzivatele)
        {
            // The first five result sets are named for the running-task builder; further sets, if
            // any, keep their default names.
            SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_wf_getTasksForUser");

            pole[0].Value = k_uzivatele;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_getTasksForUser", pole);

            if (ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = seznamTaskuInstance;
                ds.Tables[1].TableName = tabulkaWFtasks;
                ds.Tables[2].TableName = taskInstanceReqDocs;
                ds.Tables[3].TableName = taskInstanceDMS;
                ds.Tables[4].TableName = znacka_nazev;
            }

            return ds;
        }

        private int provedZalozeniWorkflow(int kodWF, int kodVety, int? k_directory)
        {
            // Filled by position: workflow key, record key and optional directory key.
            SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_wf_start");

            //vstupni hodnoty
            pole[0].Value = kodWF;
            pole[1].Value = kodVety;
            pole[2].Value = k_directory;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_start", pole);

            // The first cell of the first row is parsed as an integer, e.g. text "57" gives 57.
            // With no row, or text that is not a whole number, the result stays 0, so callers
            // should treat 0 as no instance created.
            int navrat = 0;
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                int.TryParse(ds.Tables[0].Rows[0][0].ToString(), out navrat);
            }

            return navrat;
        }

        private void spustInstanciWorkflow(int k_instance)
        {
            // Only the instance key is passed; nothing is read back.
            SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_wf_process");
            //vstupni hodnoty
            pole[0].Value = k_instance;

            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_process", pole);
        }

        private void provedZalozeniProJoin(int k_instance, int k_join)
        {
            // Filled by position: instance key and join key; the last two parameters are left
            // without a value.
            SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_wf_joinWalk");

            //vstupni hodnoty
            pole[0].Value = k_instance;
            pole[1].Value = k_join;
            pole[2].Value = null;
            pole[3].Value = null;

            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_joinWalk", pole);
        }

        private DataSet vratDsProTaskTypeVInstancich(int k_taskType)
        {
            SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_wf_isTaskTypeUseInInstances");

            pole[0].Value = k_taskType;

            // Returned as is, without renaming; IsTaskTypeUseInInstances reads it by index.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_wf_isTaskTypeUseInInstances", pole);
        }

        #endregion

        #region UniDataInsert - update - delete

        /// <summary>
        /// Vola proceduru <code>USP_LWC_UNIDATA__INSERT</code>.
        /// </summary>        
        public DataSet UniDataInsert(int callerCode, string dataXml)
        {
            // Runs the insert procedure with no observer procedure name.
            return UniDataInsert(callerCode, dataXml, null);
        }

        /// <summary>
        /// Vola proceduru <code>USP_LWC_UNIDATA__INSERT</code>.
        /// </summary>        
        public DataSet UniDataInsert(int callerCode, string dataXml, string observerProcedureName)
        {
            // Unlike update and delete, the insert result is returned as the procedure gave it,
            // even with no tables.
            return execUniData(callerCode, dataXml, "USP_LWC_UNIDATA__INSERT", observerProcedureName);
        }

        /// <summary>
        /// Vola proceduru <code>USP_LWC_UNIDATA__UPDATE</code>.
        /// </summary>        
        public DataSet UniDataUpdate(int callerCode, string dataXml)
        {
            // Runs the update procedure with no observer procedure name.
            return UniDataUpdate(callerCode, dataXml, null);
        }

        /// <summary>
        /// Vola proceduru <code>USP_LWC_UNIDATA__UPDATE</code>.
        /// </summary>        
        public DataSet UniDataUpdate(int callerCode, string dataXml, string observerProcedureName)
        {
            // A result without tables is turned into null, so callers can test the result for null
            // only.
            DataSet ds = execUniData(callerCode, dataXml, "USP_LWC_UNIDATA__UPDATE", observerProcedureName);
            if (ds != null && ds.Tables.Count > 0)
            {
                return ds;
            }
            return null;
        }

        /// <summary>
        /// Vola proceduru <code>USP_LWC_UNIDATA__DELETE</code>.
        /// </summary>        
        public DataSet UniDataDelete(int callerCode, string dataXml)
        {
            // Runs the delete procedure with no observer procedure name.
            return UniDataDelete(callerCode, dataXml, null);
        }

        /// <summary>
        /// Vola proceduru <code>USP_LWC_UNIDATA__DELETE</code>.
        /// </summary>        
        public DataSet UniDataDelete(int callerCode, string dataXml, string observerProcedureName)
        {
            // A result without tables is turned into null, as in UniDataUpdate.
            DataSet ds = execUniData(callerCode, dataXml, "USP_LWC_UNIDATA__DELETE", observerProcedureName);
            if (ds != null && ds.Tables.Count > 0)
            {
                return ds;
            }
            return null;
        }

        /// <summary>
        /// Vola proceduru zadanou v parametru <code>procedureName</code>. Jako parametry predava
        /// parametry:
        /// <list type="bullet">
        /// <item><term>@data_xml</term><description>parametr <code>dataXml</code></description></item>
        /// <item><term>@observer_proc</term><description>je-li zadan parametr <code>observerProcedureName</code></description></item>
        /// <item><term>@caller_code</term><description>je roven parametru <code>callerCode</code></description></item>
        /// </list>
        /// </summary>
        private DataSet execUniData(int callerCode, string dataXml, string procedureName, string observerProcedureName)
        {
            // All three UniData procedures share this six-parameter layout and are filled by
            // position, so their parameter order must stay the same.
            SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(procedureName);

            pole[0].Value = DBNull.Value;
            pole[1].Value = dataXml;
            // The observer name goes through DataHelper.StringToValue rather than being assigned
            // directly, so a missing name is handled there.
            pole[2].Value = DataHelper.StringToValue(observerProcedureName);
            pole[3].Value = DBNull.Value;
            // The caller code is always the current user's code when called from uloz or
            // ulozSeznamTypyUloh.
            pole[4].Value = callerCode;
            pole[5].Value = true;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(procedureName, pole);

        }

        #endregion UniData...

        /// <summary>
        /// Vytvori klienta sluzby pro ulozeni souboru DMS.
        /// </summary>
        internal static StorageServiceReference.StorageServiceClient getDmsStorageServiceClient()
        {
            // A new client is built on every call; the caller owns it and must dispose it, as
            // DokumentSave does with using.
            var client = new StorageServiceReference.StorageServiceClient();

            if (client.ClientCredentials != null)
            {
                client.ClientCredentials.UserName.UserName = "";
                client.ClientCredentials.UserName.Password = "";
            }

            return client;
        }

        #endregion                
    }
}
