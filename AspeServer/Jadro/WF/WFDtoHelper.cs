/*
 * Turns the DataSets returned by workflow queries into DTO objects for workflows, tasks, task
 * types and outputs, task joins, responsible persons and groups, workflow instances, running task
 * instances, Gantt bars and document-system rows. List builders walk a named table and hand each
 * DataRow to a row builder. Row builders share vytvorDto, which builds any DtoBase from the row's
 * "kod" and "razitko" columns. Composite builders such as VytvorTaskRowList, VytvorWorkflowDetDto,
 * VytvorSeznamRunningTasks and VytvorRunningWF first build lookup lists or dictionaries from side
 * tables of the same DataSet, then attach matching items to each main row by comparing codes in
 * memory. Table checks differ per method: some return an empty result when a table is absent,
 * while others index it directly and fail with a NullReferenceException.
 */
namespace AspeServer.Jadro.WF
{
    #region using

    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System;
    using System.Linq;
    using System.Data;

    using AspeServer.Interface.SharedDTO;
    using DocumentRowDto = Aldemex.Dms.Shared.DataTransferObjects.DocumentRowDto;

    #endregion

    /// <summary>
    /// Helper pro generování Dto objektů
    /// </summary>
    public static class WFDtoHelper
    {
        #region Konstanty

        /// <summary>
        /// These column names are shared by most row builders. vytvorDto rejects any row whose
        /// table lacks columnCode or columnStamp, so every row passed to it must carry "kod" and
        /// "razitko", including the temporary one-row tables built in VytvorTypTasku and
        /// VytvorOdpovedneOsobyDto.
        /// </summary>
        private const string columnCode = "kod";
        private const string columnStamp = "razitko";
        private const string columnSign = "znacka";
        private const string columnTitle = "nazev";
        private const string columnName = "jmeno";

        #endregion

        #region Vytvoření objektů ze seznamů

        /// <summary>
        /// Create list of DTO objects based on data in DataSet
        /// </summary>
        /// <param name="dsWorkflowRow">Data source</param>
        /// <returns>New DTO objects</returns>
        internal static WorkflowRowList_dto VytvorWorkflowListDto(DataSet dsWorkflowRow)
        {
            // The null and table checks are done here and not in VytvorWorkflowRowList. Calling
            // that method directly with a DataSet lacking "wf_workflows" fails later with a
            // NullReferenceException, because the Tables indexer returns null for an unknown name.
            if (dsWorkflowRow == null)
            {
                throw new ArgumentNullException("dsWorkflowRow");
            }
            if (!dsWorkflowRow.Tables.Contains("wf_workflows"))
            {
                throw new ArgumentException(string.Format("DataSet does not contains table \"{0}\"", "wf_workflows"), "dsWorkflowRow");
            }

            return VytvorWorkflowRowList(dsWorkflowRow);
        }

        /// <summary>
        /// Create list of DTO objects based on data in DataSet
        /// </summary>
        /// <param name="dsWorkflowRow">Data source</param>
        /// <returns>New DTO objects</returns>
        internal static WorkflowRowList_dto VytvorWorkflowRowList(DataSet dsWorkflowRow)
        {
            var seznam = new WorkflowRowList_dto();

            // Each row of "wf_workflows" becomes one item, in table order. An empty table gives a
            // list with no items.
            foreach (DataRow row in dsWorkflowRow.Tables["wf_workflows"].Rows)
            {
                seznam.Items.Add(VytvorWorkflowRowDto(row));
            }

            return seznam;
        }

        /// <summary>
        /// Vytvoří WorkflowRow dto ze zadaného DataRow
        /// </summary>
        /// <param name="row">Datový řádek</param>
        /// <returns>Nový WorkflowRow dto</returns>
        internal static WorkflowRow_dto VytvorWorkflowRowDto(DataRow row)
        {
            // pocet_uloh and pocet_instanci must hold values, because .Value on an empty nullable
            // throws InvalidOperationException. dtm_smazano may be empty and stays null. Text
            // columns use ToString, so a DBNull title or mark becomes an empty string.
            WorkflowRow_dto workflow = vytvorDto<WorkflowRow_dto>(row);
            workflow.Nazev = row[columnTitle].ToString();
            workflow.Znacka = row[columnSign].ToString();
            workflow.PocetUloh = DataHelper.ValueToInt32(row["pocet_uloh"]).Value;
            workflow.PocetInstanci = DataHelper.ValueToInt32(row["pocet_instanci"]).Value;
            workflow.Smazano = DataHelper.ValueToDateTime(row["dtm_smazano"]);

            return workflow;
        }

        /// <summary>
        /// Create list of DTO objects based on data in DataSet
        /// </summary>
        /// <param name="dsTaskRow">Data source</param>
        /// <returns>New DTO objects</returns>
        internal static ObservableCollection<TaskRow_dto> VytvorTaskListDto(DataSet dsTaskRow)
        {
            // Only null is rejected here. A DataSet without "wf_tasks" is accepted and yields an
            // empty collection from VytvorTaskRowList.
            if (dsTaskRow == null)
            {
                throw new ArgumentNullException("dsTaskRow");
            }
            
            return VytvorTaskRowList(dsTaskRow); 
        }

        /// <summary>
        /// Vytvoří seznam TaskRow_dto ze dsTaskRow
        /// </summary>
        /// <param name="dsTaskRow">připravený dataset s daty</param>
        /// <returns>naplněný seznam</returns>
        internal static ObservableCollection<TaskRow_dto> VytvorTaskRowList(DataSet dsTaskRow)
        {
            // The lookups built below are read once for all tasks and then filtered per task by
            // code. Each task's loop step therefore scans every join, document and
            // responsible-person entry, which costs tasks × entries comparisons.
            var seznam = new ObservableCollection<TaskRow_dto>();

            // This check comes before the lookups, so a DataSet without tasks never touches the
            // join, group, person or document tables.
            if (!dsTaskRow.Tables.Contains("wf_tasks"))
            {
                return seznam;
            }

            // načte seznam spojení úloh
            var spojeni = VytvorSeznamSpojeniVeWF(dsTaskRow, "wf_taskJoins");

            // vytvoří slovník - {Kód skupiny : (Seznam osob ve skupině)}
            var osobySkup = VytvorSeznamOsobOdpSkupiny(dsTaskRow);

            // načte odpovědné osoby všech uloh
            var osoby = VytvorOdpovedneOsobyDto(dsTaskRow);

            // načte požadované dokumenty všech úloh
            var documents = VytvorSeznamPozadovanychDokumntuTasku(dsTaskRow);

            // Each task row is cast to DataRow because the loop variable is typed var over the
            // untyped Rows collection. The ObservableCollections set by naplnTask in
            // VytvorTaskRowDto are replaced by the filtered copies in the next lines.
            foreach (var item in dsTaskRow.Tables["wf_tasks"].Rows)
            {
                var task = VytvorTaskRowDto((DataRow)item);

                // If the DataSet has no "taskTypeOutputs" table, the indexer yields null and
                // VytvorTypTasku returns the type with an empty output list. Each call scans the
                // whole outputs table.
                task.TypUlohy = VytvorTypTasku((DataRow)item, dsTaskRow.Tables["taskTypeOutputs"]);
                // Only joins whose KodVystupniTask (read from k_task0) equals this task's code are
                // attached, so a task lists the joins leaving it, not those entering it.
                task.VystupujiciSpojeni = new ObservableCollection<TaskJoin_dto>(spojeni.Where(X => X.KodVystupniTask == task.Kod));
                // Required documents and responsible entries are matched by KTask. Each item
                // belongs to one task, so the new collections share item objects with the lookup
                // lists but no item appears under two tasks.
                task.PozadovaneDokumenty = new ObservableCollection<TaskReqDocument_dto>(documents.Where(X => X.KTask == task.Kod));
                task.OdpovedneOsobyUlohy = new ObservableCollection<TaskOdpOsoby_dto>(osoby.Where(X => X.KTask == task.Kod));
                // ToList is needed because ForEach is a List method. The lambda changes the group
                // objects in place, and every responsible entry naming the same group receives the
                // same member collection instance from osobySkup, so changing one group's members
                // changes all of them.
                task.OdpovedneOsobyUlohy.Where(X => X.OdpSkupina != null).ToList().ForEach(Y =>
                    {
                        // A group-responsible row that names a group with no members in
                        // "seznamOsobOdpSkup" gets an empty list, because that dictionary only
                        // gets keys for groups that have at least one member row.
                        Y.OdpSkupina.SeznamOsobSkupiny = osobySkup.ContainsKey(Y.OdpSkupina.Kod) ? osobySkup[Y.OdpSkupina.Kod] : new ObservableCollection<Uzivatel_dto>();
                    });

                // Tasks are added in the order of "wf_tasks" rows.
                seznam.Add(task);
            }

            return seznam;
        }

        /// <summary>
        /// Vrátí TaskRow_dto from dsTaskRow
        /// </summary>
        /// <param name="row">připravený dataset s daty</param>
        /// <returns>naplněný task objekt</returns>
        internal static TaskRow_dto VytvorTaskRowDto(DataRow row)
        {
            // The row must carry the task columns read by naplnTask as well as "kod" and
            // "razitko". NastavDataProError builds its result the same way.
            TaskRow_dto task = vytvorDto<TaskRow_dto>(row);

            naplnTask(task, row);

            return task;
        }

        /// <summary>
        /// Vztvoří OdpOsoba dto ze zadaného DataRow
        /// </summary>
        /// <param name="row">Datový řádek</param>
        /// <returns>Nový OdpOsoba dto</returns>
        internal static Uzivatel_dto VytvorOdpOsobaDto(DataRow row)
        {
            // vytvorDto first builds the DTO from the row's own "kod", and Kod is then overwritten
            // with k_odp_osoba_def. The row's "kod" only has to satisfy vytvorDto. k_odp_osoba_def
            // must hold a value. naplnTask calls this method for non-automatic task rows, and
            // VytvorSeznamPozadovanychDokumntuTasku calls it for required-document rows.
            var osoba = vytvorDto<Uzivatel_dto>(row);
            osoba.Kod = DataHelper.ValueToInt32(row["k_odp_osoba_def"]).Value;
            osoba.Jmeno = row[columnName].ToString();
            osoba.Razitko = row[columnStamp].ToString();
            
            return osoba;
        }

        /// <summary>
        /// Vytvoří WorkflowDet dto ze zadaného DataSet
        /// </summary>
        /// <param name="dsDetailWF">Data source</param>
        /// <returns>naplněný WorkflowDet dto.</returns>
        internal static WorkflowDet_dto VytvorWorkflowDetDto(DataSet dsDetailWF)
        {
            // Načte WorkflowRow
            DataRow rw = dsDetailWF.Tables["wf_workflows"].Rows[0];

            // No table is checked here. "wf_workflows", "wf_tabulka" and "wf_autor" must each
            // exist and have a first row; an empty table makes Rows[0] throw
            // IndexOutOfRangeException. Only the first workflow row is read.
            WorkflowDet_dto workflowR = vytvorDto<WorkflowDet_dto>(rw);

            workflowR.Znacka = rw[columnSign].ToString();
            workflowR.Nazev = rw[columnTitle].ToString();
            workflowR.Tabulka = VytvorTabulkaDto(dsDetailWF.Tables["wf_tabulka"].Rows[0]);
            workflowR.Schema = rw["wfschema"].ToString();
            // dtm_zalozeno must hold a value. dtm_smazano and k_uziv_smazano may be empty and stay
            // null.
            workflowR.Zalozeno = DataHelper.ValueToDateTime(rw["dtm_zalozeno"]).Value;
            // The task list and the instance list come from the same DataSet. It must therefore
            // also hold the task side tables used by VytvorTaskRowList and the "nezpracovanyTask",
            // "ZnackaNazev" and "wf_instances" tables used by VytvorSeznamInstanci.
            workflowR.SeznamUloh = VytvorTaskListDto(dsDetailWF);
            workflowR.SeznamInstanci = VytvorSeznamInstanci(dsDetailWF);
            workflowR.Autor = VytvorAutorDto(dsDetailWF.Tables["wf_autor"].Rows[0]);
            workflowR.KUzivSmazano = DataHelper.ValueToInt32(rw["k_uziv_smazano"]);
            workflowR.Smazano = DataHelper.ValueToDateTime(rw["dtm_smazano"]);

            return workflowR;
        }

        /// <summary>
        /// Vytvoří data ganttova diagramu instance a task instancí z dataSetu
        /// </summary>
        /// <param name="dsGanttWF">Data source</param>
        /// <returns>naplněný list WorkflowGantt dto.</returns>
        internal static List<WorkflowGantt_dto> VytvorWorkflowGanttDto(DataSet dsGanttWF)
        {
            // The result holds at most one workflow bar (Typ 0), placed first, followed by one
            // task bar (Typ 1) per "ganttask" row. A null DataSet or one without either table
            // gives an empty list.
            var ganttData = new List<WorkflowGantt_dto>();

            if (dsGanttWF != null && dsGanttWF.Tables.Count > 0 && dsGanttWF.Tables.Contains("gantwf"))
            {
                // Only the first "gantwf" row is read. A present but empty table makes Rows[0]
                // throw IndexOutOfRangeException.
                DataRow wfRow = dsGanttWF.Tables["gantwf"].Rows[0];
                // When the instance code is empty, the method returns at once. In that case no
                // task bars are produced either, even if "ganttask" has rows, whereas a missing
                // "gantwf" table still lets the task loop run.
                if (!DataHelper.ValueToInt32(wfRow["k_instance"]).HasValue)
                {
                    return ganttData;
                }

                // The direct cast needs k_instance to be stored as Int32; any other numeric type
                // throws InvalidCastException.
                var nixWfGantt = new WorkflowGantt_dto(
                    (int)wfRow["k_instance"], 
                    AspeSdilene.Enums.StavObjektu.BeznaPolozka, 
                    string.Empty);

                nixWfGantt.Typ = 0;
                nixWfGantt.Znacka = wfRow[columnSign] != null && wfRow[columnSign] != System.DBNull.Value ? wfRow[columnSign].ToString() : string.Empty;
                nixWfGantt.Nazev = wfRow[columnTitle] != null && wfRow[columnTitle] != System.DBNull.Value ? wfRow[columnTitle].ToString() : string.Empty;
                // Missing dates fall back to midnight of the current local day. For example, if
                // only the start is filled and it lies three days ahead, the finish becomes today
                // and is then raised to the start by the check below, so the bar has zero length.
                nixWfGantt.Zahajeni = wfRow["zahajeni"] != null && wfRow["zahajeni"] != System.DBNull.Value ? (DateTime)wfRow["zahajeni"] : DateTime.Now.Date;
                nixWfGantt.Dokonceni = wfRow["dokonceni"] != null && wfRow["dokonceni"] != System.DBNull.Value ? (DateTime)wfRow["dokonceni"] : DateTime.Now.Date;
                // The workflow bar always gets -1, the same value a task bar gets when "hotovo" is
                // empty, so -1 marks a bar with no completion value.
                nixWfGantt.Hotovo = -1;
                // This clamp keeps every bar's finish on or after its start, including the case
                // where only one date was filled and the other fell back to today.
                if (nixWfGantt.Zahajeni > nixWfGantt.Dokonceni)
                {
                    nixWfGantt.Dokonceni = nixWfGantt.Zahajeni;
                }

                ganttData.Add(nixWfGantt);
            }

            if (dsGanttWF != null && dsGanttWF.Tables.Count > 0 && dsGanttWF.Tables.Contains("ganttask"))
            {
                foreach (DataRow taskRow in dsGanttWF.Tables["ganttask"].Rows)
                {
                    // Task bars are keyed by k_taskinstance, which must be stored as Int32 for the
                    // direct cast.
                    var nixTaskGantt = new WorkflowGantt_dto(
                        (int)taskRow["k_taskinstance"], 
                        AspeSdilene.Enums.StavObjektu.BeznaPolozka, 
                        string.Empty);

                    nixTaskGantt.Typ = 1;
                    nixTaskGantt.Znacka = taskRow[columnSign] != null && taskRow[columnSign] != System.DBNull.Value ? taskRow[columnSign].ToString() : string.Empty;
                    nixTaskGantt.Nazev = taskRow[columnTitle] != null && taskRow[columnTitle] != System.DBNull.Value ? taskRow[columnTitle].ToString() : string.Empty;
                    // These start and finish dates use the same today fallback as the workflow
                    // bar.
                    nixTaskGantt.Zahajeni = taskRow["zahajeni"] != null && taskRow["zahajeni"] != System.DBNull.Value ? (DateTime)taskRow["zahajeni"] : DateTime.Now.Date;
                    nixTaskGantt.Dokonceni = taskRow["dokonceni"] != null && taskRow["dokonceni"] != System.DBNull.Value ? (DateTime)taskRow["dokonceni"] : DateTime.Now.Date;
                    // Unlike the other columns, null planned dates stay null here instead of
                    // falling back to today's date.
                    nixTaskGantt.ZahajeniPlan = DataHelper.ValueToDateTime(taskRow["zahajeni_plan"]);
                    nixTaskGantt.DokonceniPlan = DataHelper.ValueToDateTime(taskRow["dokonceni_plan"]);
                    // The responsible person is carried as plain text, with an empty string when
                    // the column is empty.
                    nixTaskGantt.OdpovednaOsoba = taskRow["odp_osoba"] != null && taskRow["odp_osoba"] != System.DBNull.Value ? taskRow["odp_osoba"].ToString() : string.Empty;
                    // A filled "hotovo" must be stored as Int32 for the cast. An empty value gives
                    // -1.
                    nixTaskGantt.Hotovo = taskRow["hotovo"] != null && taskRow["hotovo"] != System.DBNull.Value ? (int)taskRow["hotovo"] : -1;
                    // The same clamp as for the workflow bar: a finish earlier than the start is
                    // moved to the start.
                    if (nixTaskGantt.Zahajeni > nixTaskGantt.Dokonceni)
                    {
                        nixTaskGantt.Dokonceni = nixTaskGantt.Zahajeni;
                    }

                    ganttData.Add(nixTaskGantt);
                }
            }

            return ganttData;
        }

        /// <summary>
        /// Vytvoří seznam našazených tabulek ze zadaného DataSet
        /// </summary>
        /// <param name="ds">Data source</param>
        /// <returns>naplněný seznam našázených tabulek</returns>
        internal static ObservableCollection<Tabulka_dto> VytvorSeznamTabulekAspe(DataSet ds)
        {
            // "s__uzivtab" must exist. Each of its rows goes through VytvorTabulkaDto, so it needs
            // the "tabulka" and "nazev" columns as well as "kod" and "razitko".
            var tabulky = new ObservableCollection<Tabulka_dto>();
            foreach (DataRow row in ds.Tables["s__uzivtab"].Rows)
            {
                var nova = VytvorTabulkaDto(row);
                tabulky.Add(nova);
            }

            return tabulky;
        }

        #endregion

        #region Vytvořní objektů z jednotlivých řádků

        /// <summary>
        /// Vztvoří autor dto ze zadaného DataRow
        /// </summary>
        /// <param name="row">Datový řádek</param>
        /// <returns>Nový autor dto</returns>
        internal static Uzivatel_dto VytvorAutorDto(DataRow row)
        {
            // The row must carry "kod", "razitko" and "jmeno". Kod is read a second time from the
            // same "kod" column already used by vytvorDto, so the value does not change.
            var autor = vytvorDto<Uzivatel_dto>(row);
            autor.Kod = DataHelper.ValueToInt32(row[columnCode]).Value;
            autor.Jmeno = row[columnName].ToString();
            autor.Razitko = row[columnStamp].ToString();

            return autor;
        }

        /// <summary>
        /// Vztvoří tabulka dto ze zadaného DataRow
        /// </summary>
        /// <param name="row">Datový řádek</param>
        /// <returns>Nový tabulka dto</returns>
        internal static Tabulka_dto VytvorTabulkaDto(DataRow row)
        {
            // "kod" is needed by vytvorDto and is read again for Kod. "tabulka" and "nazev" are
            // copied as text, with DBNull becoming an empty string.
            var tabulka = vytvorDto<Tabulka_dto>(row);
            tabulka.Kod = DataHelper.ValueToInt32(row[columnCode]).Value;
            tabulka.Tabulka = row["tabulka"].ToString();
            tabulka.Nazev = row[columnTitle].ToString();
            tabulka.Razitko = row[columnStamp].ToString();

            return tabulka;
        }

        /// <summary>
        /// Vytvoří TaskType ze zadaného DataRow
        /// </summary>
        /// <param name="dr">Datový řádek</param>
        /// <param name="vystupy">Datová tabulka výstupů taskType</param>
        /// <returns>Nový objekt TaskType</returns>
        internal static TaskType_dto VytvorTypTasku(DataRow dr, DataTable vystupy)
        {
            // dr is a task or task-type row that carries the type columns k_taskType, razitko,
            // isAuto, znackaType and nazevType. k_taskType and isAuto must hold values.
            DataRow tyask = dr;
            var typTasku = new TaskType_dto(
                DataHelper.ValueToInt32(tyask["k_taskType"]).Value,
                AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                tyask[columnStamp].ToString())
            {
                JeAutomaticka = DataHelper.ValueToBool(tyask["isAuto"]).Value,
                Znacka = tyask["znackaType"].ToString(),
                Nazev = tyask["nazevType"].ToString(),
                SeznamVystupu = new ObservableCollection<TaskOutputs_dto>()
            };

            // A missing outputs table is allowed; the type is returned with an empty
            // SeznamVystupu.
            if (vystupy == null)
            {
                return typTasku;
            }

            // Every row of the outputs table is checked, and only rows whose k_taskType equals
            // this type's code are kept. Two types that share the table each scan all of it.
            foreach (DataRow xrow in vystupy.Rows)
            {
                if (DataHelper.ValueToInt32(xrow["k_taskType"]).Value.Equals(typTasku.Kod))
                {
                    #region Vytvoření datatable z datarow

                    // The output-type values are stored in the row under the names kodTyp,
                    // razitkoTyp, err, val, znacka and nazev. They are copied into a one-row table
                    // under the names VytvorTypVystupu reads, so that method can be reused. The
                    // columns are typed, so a value that cannot be stored in its column makes
                    // Rows.Add throw.
                    var tmpvystupy = new System.Data.DataTable();
                    tmpvystupy.Columns.Add(columnCode, typeof(int));
                    tmpvystupy.Columns.Add(columnStamp, typeof(byte[]));
                    tmpvystupy.Columns.Add("err", typeof(bool));
                    tmpvystupy.Columns.Add("val", typeof(int));
                    tmpvystupy.Columns.Add(columnSign, typeof(string));
                    tmpvystupy.Columns.Add(columnTitle, typeof(string));
                    tmpvystupy.Rows.Add(      
                        new object[] {
                        xrow["kodTyp"],
                        xrow["razitkoTyp"],
                        xrow["err"],
                        xrow["val"],
                        xrow[columnSign],
                        xrow[columnTitle]
                    }
                    );

                    // A new temporary table is built for each matching output, so Rows[0] is
                    // always the row just added.
                    DataRow wtyp = tmpvystupy.Rows[0];
                    #endregion

                    // Each output has its own code and stamp (kodOutput, razitkoOutput) and links
                    // to its output type. isDefault, isAsync and loopCnt must hold values.
                    var typvyst = VytvorTypVystupu(wtyp);
                    var tasou = new TaskOutputs_dto(
                        DataHelper.ValueToInt32(xrow["kodOutput"]).Value,
                        AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                        xrow["razitkoOutput"].ToString())
                    {
                        IsDefault = DataHelper.ValueToBool(xrow["isDefault"]).Value,
                        IsAsync = DataHelper.ValueToBool(xrow["isAsync"]).Value,
                        LoopCount = DataHelper.ValueToInt32(xrow["loopCnt"]).Value,
                        TypVystupu = typvyst
                    };

                    typTasku.SeznamVystupu.Add(tasou);
                }
            }

            return typTasku;
        }

        /// <summary>
        /// Načte z datasetu odpovědné osoby a odpovědné skupiny úloh
        /// </summary>
        /// <param name="ds">Dataset</param>
        /// <returns>Seznam odpovědných osob.</returns>
        internal static ObservableCollection<TaskOdpOsoby_dto> VytvorOdpovedneOsobyDto(DataSet ds)
        {
            // Person entries come first and group entries follow, so after per-task filtering in
            // VytvorTaskRowList a task lists its persons before its groups.
            var osoby = new ObservableCollection<TaskOdpOsoby_dto>();

            // When "wf_taskOdpOsoby" is missing, the group table is not read either. When it
            // exists, "wf_taskOdpSkupiny" must exist too, or the second loop fails with a
            // NullReferenceException.
            if (!ds.Tables.Contains("wf_taskOdpOsoby"))
            {
                return osoby;
            }

            foreach (DataRow row in ds.Tables["wf_taskOdpOsoby"].Rows)
            {
                // vytvoření kódu OD
                var tmpod = new System.Data.DataTable();
                // kodOO and razitkoOO are copied into a two-column table named "kod" and "razitko"
                // so that vytvorDto can build the entry. The "kod" column is typed int, which is
                // what vytvorDto's cast needs.
                tmpod.Columns.Add(columnCode, typeof(int));
                tmpod.Columns.Add(columnStamp, typeof(byte[]));
                tmpod.Rows.Add(
                new object[] 
                {
                  row["kodOO"],
                  row["razitkoOO"]
                });
                DataRow wod = tmpod.Rows[0];
                TaskOdpOsoby_dto od = vytvorDto<TaskOdpOsoby_dto>(wod);
               
                // vytvoření kódu uzivatele               
                tmpod.Rows.Clear();
                // The rows are cleared before the user values are added. Without the Clear,
                // Rows[0] would still be the entry row and the user would receive the entry's code
                // and stamp.
                tmpod.Rows.Add(
                    new object[] 
                    {
                        row["kodUziv"],
                        row["razitkoUziv"]
                });
                DataRow wus = tmpod.Rows[0];
                od.OdpOsoba = vytvorDto<Uzivatel_dto>(wus);

                // k_task must hold a value. It is the key VytvorTaskRowList uses to attach this
                // entry to its task.
                od.KTask = DataHelper.ValueToInt32(row["k_task"]).Value;
                od.OdpOsoba.Jmeno = row["jmenoUziv"].ToString();

                osoby.Add(od);
            }

            // Group entries build the entry itself through the same temporary table, while the
            // group DTO gets an empty stamp and its members are filled in later by
            // VytvorTaskRowList.
            foreach (DataRow row in ds.Tables["wf_taskOdpSkupiny"].Rows)
            {
                // vytvoření kódu OD
                var tmpod = new System.Data.DataTable();
                tmpod.Columns.Add(columnCode, typeof(int));
                tmpod.Columns.Add(columnStamp, typeof(byte[]));
                tmpod.Rows.Add(
                new object[]
                {
                    row["kodOO"],
                    row["razitkoOO"]
                });
                DataRow wod = tmpod.Rows[0];
                TaskOdpOsoby_dto od = vytvorDto<TaskOdpOsoby_dto>(wod);
   
                tmpod.Rows.Clear();
                // kodUSkup must hold a value. The group's display name comes from nazevUSkup and
                // its mark from znackaUSkup.
                od.OdpSkupina = new UzivateleSkupina_dto(DataHelper.ValueToInt32(row["kodUSkup"]).Value, AspeSdilene.Enums.StavObjektu.BeznaPolozka, string.Empty);
                od.OdpSkupina.Jmeno = row["nazevUSkup"].ToString();
                od.OdpSkupina.Znacka = row["znackaUSkup"].ToString();
                od.KTask = DataHelper.ValueToInt32(row["k_task"]).Value;

                osoby.Add(od);
            }

            return osoby;
        }

        /// <summary>
        /// Kód skupiny : Seznam osob ve skupině
        /// </summary>
        /// <param name="ds">Dataset</param>
        /// <returns>Slovník kod skupiny - seznam osob ve skupině</returns>
        internal static Dictionary<int, ObservableCollection<Uzivatel_dto>> VytvorSeznamOsobOdpSkupiny(DataSet ds)
        {
            // The dictionary maps a group code to its members. For example, rows (group 5, user
            // 1), (group 5, user 2) and (group 7, user 1) give {5: [1, 2], 7: [1]}. User 1 appears
            // as two separate DTO objects, and duplicate rows produce duplicate members.
            var osoby = new Dictionary<int, ObservableCollection<Uzivatel_dto>>();

            // A missing table gives an empty dictionary, and VytvorTaskRowList then gives every
            // group entry an empty member list.
            if (!ds.Tables.Contains("seznamOsobOdpSkup"))
            {
                return osoby;
            }

            foreach (var item in ds.Tables["seznamOsobOdpSkup"].Rows)
            {
                DataRow row = (DataRow)item;

                // Each row must carry the group code in k_uzivatel_skupina as well as the user's
                // own "kod", "razitko" and "jmeno".
                int grupCode = DataHelper.ValueToInt32(row["k_uzivatel_skupina"]).Value;
                Uzivatel_dto dto = vytvorDto<Uzivatel_dto>(row);
                dto.Jmeno = row[columnName].ToString();

                // pokud slovnik neobsahuje pozadovany klic, pridam ho
                if (!osoby.Keys.Contains(grupCode))
                {
                    osoby.Add(grupCode, new ObservableCollection<Uzivatel_dto>());
                }
                
                osoby[grupCode].Add(dto);        
            }

            return osoby;
        }

        #endregion

        #region Vytvoření objektů spojených s úlohami

        /// <summary>
        /// Vytvoří kolekci typů tasků ze zadaného datasetu
        /// </summary>
        /// <param name="ds">Dataset</param>
        /// <returns>kolekce typy tasků</returns>
        internal static ObservableCollection<TaskType_dto> vytvorSeznamTypuUlohPodleIsAuto(DataSet ds)
        {
            // "ulohyPodleIsAuto" must exist. If "vystupyTasku" is missing, the indexer yields null
            // and every type is built without outputs. With the table present, each type scans all
            // of its rows.
            var typyTasku = new ObservableCollection<TaskType_dto>();
            foreach (DataRow item in ds.Tables["ulohyPodleIsAuto"].Rows)
            {
                var typTasku = VytvorTypTasku(item, ds.Tables["vystupyTasku"]);

                typyTasku.Add(typTasku);
            }

            return typyTasku;
        }

        /// <summary>
        /// Vytvoří typy vystupů v kolekci
        /// </summary>
        /// <param name="ds">Dataset</param>
        /// <returns>Naplněná kolekce typy vystupů</returns>
        internal static ObservableCollection<WFOutputTypes_dto> VytvorSeznamTypovychVystupu(DataSet ds)
        {
            // "outputTypes" must exist, and each row must satisfy VytvorTypVystupu.
            var typy = new ObservableCollection<WFOutputTypes_dto>();

            foreach (DataRow row in ds.Tables["outputTypes"].Rows)
            {
                typy.Add(VytvorTypVystupu(row));
            }

            return typy;
        }

        /// <summary>
        /// Vztvoří typ vystupu ze zadaného DataRow
        /// </summary>
        /// <param name="row">datový řádek</param>
        /// <returns>Nový typ vystupu</returns>
        internal static WFOutputTypes_dto VytvorTypVystupu(DataRow row)
        {
            // The row must carry "kod", "razitko", "err", "val", "nazev" and "znacka". "err" and
            // "val" must hold values, and the others become text, with DBNull becoming an empty
            // string.
            return new WFOutputTypes_dto(
                DataHelper.ValueToInt32(row[columnCode]).Value,
                AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                row[columnStamp].ToString())
            {
                Err = DataHelper.ValueToBool(row["err"]).Value,
                Val = DataHelper.ValueToInt32(row["val"]).Value,
                Nazev = row[columnTitle].ToString(),
                Znacka = row[columnSign].ToString()
            };
        }

        /// <summary>
        /// Vytvoří seznam spojeních v zadané tabulce datasetu
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="tabulka">název tabulky v datasetu</param>
        /// <returns>naplněný seznam spojení</returns>
        internal static ObservableCollection<TaskJoin_dto> VytvorSeznamSpojeniVeWF(DataSet ds, string tabulka)
        {
            // The table name is supplied by the caller, and a missing table gives an empty list.
            // VytvorTaskRowList passes "wf_taskJoins".
            var spojeni = new ObservableCollection<TaskJoin_dto>();
            if (!ds.Tables.Contains(tabulka))
            {
                return spojeni;
            }

            foreach (DataRow row in ds.Tables[tabulka].Rows)
            {
                // The join's output type is built from the j-prefixed columns. Only its mark and
                // error flag are set, so Nazev and Val are left at the DTO's defaults.
                var prozav = new WFOutputTypes_dto(
                    DataHelper.ValueToInt32(row["k_outputType"]).Value,
                    AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                    row["jOutputStamp"].ToString())
                {
                    Znacka = row["jOutput"].ToString(),
                    Err = DataHelper.ValueToBool(row["jOutputErr"]).Value
                };

                // k_task0 becomes KodVystupniTask and k_task1 becomes KodVstupniTask. Both must
                // hold values, and VytvorTaskRowList attaches each join to the task named in
                // k_task0.
                var nove = new TaskJoin_dto(
                    DataHelper.ValueToInt32(row[columnCode]).Value,
                    AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                    row[columnStamp].ToString())
                {
                    SchemaID = DataHelper.ValueToGuid(row["schemaId"]),
                    TypVystupu = prozav,
                    KodVystupniTask = DataHelper.ValueToInt32(row["k_task0"]).Value,
                    KodVstupniTask = DataHelper.ValueToInt32(row["k_task1"]).Value
                };

                spojeni.Add(nove);
            }

            return spojeni;
        }

        #endregion

        #region Vytvoření objektů wfschmatu

        /// <summary>
        /// Vytvoří seznam cest pro zobrazení workflow schéma
        /// </summary>
        /// <param name="ds">Dataset</param>
        /// <returns>Naplněný seznam cesty</returns>
        internal static List<PathWorkflow_dto> VytvorCestuWorkflow(DataSet ds)
        {
            // "cestaVeWorkflow" must exist. Each row links one join and the two task schema
            // elements it connects by their schema IDs, read through ValueToGuid.
            var cesta = new List<PathWorkflow_dto>();

            foreach (DataRow row in ds.Tables["cestaVeWorkflow"].Rows)
            {
                var cesNitka = new PathWorkflow_dto(
                    DataHelper.ValueToInt32(row[columnCode]).Value,
                    AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                    row[columnStamp].ToString())
                {
                    JoinSchemaID = DataHelper.ValueToGuid(row["joinSchemaID"]),
                    TaskOutSchemaID = DataHelper.ValueToGuid(row["taskOutSchemaID"]),
                    TaskInSchemaID = DataHelper.ValueToGuid(row["taskInSchemaID"])
                };

                cesta.Add(cesNitka);
            }

            return cesta;
        }

        #endregion

        #region Objekt runningWorkflow a objekty s touto spojené

        internal static ObservableCollection<InstancesRow_dto> VytvorSeznamInstanci(DataSet ds)
        {
            // Requires the "nezpracovanyTask", "ZnackaNazev" and "wf_instances" tables. Unfinished
            // tasks are grouped by instance first, so each instance can take its list with one
            // dictionary lookup.
            var instance = new ObservableCollection<InstancesRow_dto>();

            // vytvořit slovník ne ukončených tasků - kod: seznam taskrow forEach instance
            var nezpracovaneTasky = new Dictionary<int, ObservableCollection<TaskRow_dto>>();
            // Each row is a full task row with a k_instance column, because VytvorTaskRowDto reads
            // the task columns. For example, rows with k_instance 3, 3 and 8 give {3: [two tasks],
            // 8: [one task]}, and instance 5 gets nothing.
            for (int i = 0; i < ds.Tables["nezpracovanyTask"].Rows.Count; i++)
            {
                int wfinstance = DataHelper.ValueToInt32(ds.Tables["nezpracovanyTask"].Rows[i]["k_instance"]).Value;
                var task = VytvorTaskRowDto(ds.Tables["nezpracovanyTask"].Rows[i]);
                if (!nezpracovaneTasky.Keys.Contains(wfinstance))
                {
                    nezpracovaneTasky.Add(wfinstance, new ObservableCollection<TaskRow_dto>());
                }
                    
                nezpracovaneTasky[wfinstance].Add(task);
            }

            // načte znacka/názvy
            var nazev = VratListZnackaNazevDto(ds);

            // Dosadí instance do dto
            foreach (DataRow row in ds.Tables["wf_instances"].Rows)
            {
                var wf = VytvorInstanci(row);

                // Instances without unfinished tasks keep whatever ProbihajiciUlohy the new
                // InstancesRow_dto already holds; no empty list is assigned here.
                if (nezpracovaneTasky.Keys.Contains(wf.Kod))
                {
                    wf.ProbihajiciUlohy = nezpracovaneTasky[wf.Kod];   
                }

                // SingleOrDefault gives null when no entry has this instance as KParent, and
                // throws InvalidOperationException when two entries share it.
                wf.ZnackaNazev = nazev.SingleOrDefault(X => X.KParent == wf.Kod);
                instance.Add(wf);
            }

            return instance;
        }

        /// <summary>
        /// Vypíše skupiny s přiřazenými uživateli
        /// </summary>
        /// <param name="ds">Dataset</param>
        /// <returns>skupiny s přiřazenými uživateli</returns>
        internal static ObservableCollection<UzivateleSkupina_dto> VytvorSeznamSkupin(DataSet ds)
        {
            // Members from "osobySkupiny" are grouped by k_uzivatel_skupina first and then
            // attached to the groups read from "c_uzivatele_skupiny". Members of a group code
            // absent from the second table are dropped.
            var skupiny = new ObservableCollection<UzivateleSkupina_dto>();

            var uzivatele = new Dictionary<int, ObservableCollection<Uzivatel_dto>>();
            foreach (DataRow row in ds.Tables["osobySkupiny"].Rows)
            {
                int k_uzivatel_skupina = DataHelper.ValueToInt32(row["k_uzivatel_skupina"]).Value;
                if (!uzivatele.Keys.Contains(k_uzivatel_skupina))
                {
                    uzivatele.Add(k_uzivatel_skupina, new ObservableCollection<Uzivatel_dto>());
                }

                // Each member DTO is built directly from its row's "kod", "razitko" and "jmeno",
                // so a user who belongs to two groups becomes two separate objects.
                var user = new Uzivatel_dto(
                    DataHelper.ValueToInt32(row[columnCode]).Value,
                    AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                    row[columnStamp].ToString())
                {
                    Jmeno = row[columnName].ToString()
                };

                uzivatele[k_uzivatel_skupina].Add(user);
            }

            foreach (DataRow row in ds.Tables["c_uzivatele_skupiny"].Rows)
            {
                // The group's name comes from "nazev", not "jmeno".
                var skup = new UzivateleSkupina_dto(
                    DataHelper.ValueToInt32(row[columnCode]).Value,
                    AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                    row[columnStamp].ToString())
                {
                    Jmeno = row[columnTitle].ToString()
                };

                // A group without member rows keeps the SeznamOsobSkupiny its constructor gives
                // it.
                if (uzivatele.Keys.Contains(skup.Kod))
                {
                    skup.SeznamOsobSkupiny = uzivatele[skup.Kod];
                }
                    
                skupiny.Add(skup);
            }

            return skupiny;
        }

        internal static InstancesRow_dto VytvorInstanci(DataRow row)
        {
            // k_vety, k_uzivtab, dtm_zahajeni and k_workflow must hold values. dtm_dokonceni and
            // error may be empty and stay null.
            var wf = new InstancesRow_dto(
                DataHelper.ValueToInt32(row[columnCode]).Value,
                AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                row[columnStamp].ToString());

            wf.KVety = DataHelper.ValueToInt32(row["k_vety"]).Value;
            // The table DTO is built with an empty stamp, and its name and table text come from
            // the instance row.
            wf.Tabulka = new Tabulka_dto(
                DataHelper.ValueToInt32(row["k_uzivtab"]).Value,
                AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                string.Empty) { Nazev = row[columnTitle].ToString(), Tabulka = row["tabulka"].ToString() };
            wf.DatumZahajeni = DataHelper.ValueToDateTime(row["dtm_zahajeni"]).Value;
            wf.DatumDokonceni = DataHelper.ValueToDateTime(row["dtm_dokonceni"]);
            wf.Error = DataHelper.ValueToInt32(row["error"]);
            wf.KodWorkflow = DataHelper.ValueToInt32(row["k_workflow"]).Value;

            return wf;
        }

        /// <summary>
        /// Vytvoří running task
        /// </summary>
        /// <param name="dr">Datový řádek</param>
        /// <returns>Nový objekt running userTask</returns>
        internal static RunningTask_dto VytvorRunningUserTask_dto(DataRow dr)
        {
            // k_instance, k_vety, k_workflow, k_uzivtab, k_task and termin_dny must hold values,
            // while termin_tout_dny, termin and the start and finish dates may be empty. The
            // table's name is read from "t_nazev".
            var runningTask = new RunningTask_dto(
                    DataHelper.ValueToInt32(dr[columnCode]).Value,
                    AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                    dr[columnStamp].ToString())
            {
                KodInstance = DataHelper.ValueToInt32(dr["k_instance"]).Value,
                KodVety = DataHelper.ValueToInt32(dr["k_vety"]).Value,
                KodWorkflow = DataHelper.ValueToInt32(dr["k_workflow"]).Value,
                Komentar = dr["komentar"].ToString(),
                Tabulka = new Tabulka_dto(
                    DataHelper.ValueToInt32(dr["k_uzivtab"]).Value,
                    AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                    string.Empty) { Nazev = dr["t_nazev"].ToString(), Tabulka = dr["tabulka"].ToString() },
                KTask = DataHelper.ValueToInt32(dr["k_task"]).Value,
                Znacka = dr["znacka"].ToString(),
                TerminDny = DataHelper.ValueToInt32(dr["termin_dny"]).Value,
                TerminTOutDny = DataHelper.ValueToInt32(dr["termin_tout_dny"]),
                Termin = DataHelper.ValueToDateTime(dr["termin"]),
                Spusteno = DataHelper.ValueToDateTime(dr["dtm_zahajeni"]),
                ZnackaWF = dr["workflow"].ToString(),
                DatumDokonceno = DataHelper.ValueToDateTime(dr["dtm_dokonceni"]),
                PozadovaneDokumenty = new ObservableCollection<TaskInstanceReqDocument_dto>()
            };

            // The responsible person is optional here: it is set only when k_odp_osoba has a
            // value, and its name is read from "jmeno". Otherwise OdpOsoba keeps its default.
            if (DataHelper.ValueToInt32(dr["k_odp_osoba"]).HasValue)
            {
                runningTask.OdpOsoba = new Uzivatel_dto(DataHelper.ValueToInt32(dr["k_odp_osoba"]).Value, AspeSdilene.Enums.StavObjektu.BeznaPolozka, string.Empty) { Jmeno = dr[columnName].ToString() };
            }

            return runningTask;
        }

        /// <summary>
        /// Nastavení dat pro Error Task pro RunningWorkflow.
        /// </summary>
        /// <param name="dr">Datový řádek</param>
        /// <returns>Nový objekt running userTask</returns>
        internal static TaskRow_dto NastavDataProError(DataRow dr)
        {
            // The result is built exactly as in VytvorTaskRowDto, so an error row must carry every
            // task column that naplnTask reads.
            TaskRow_dto task = vytvorDto<TaskRow_dto>(dr);

            naplnTask(task, dr);

            return task;
        }

        /// <summary>
        /// Vytvoří seznam TaskReqDocument_dto ze zadaného dataSet
        /// </summary>
        /// <param name="ds">data source</param>
        /// <returns>Seznam všech TaskReqDocument</returns>
        internal static ObservableCollection<TaskReqDocument_dto> VytvorSeznamPozadovanychDokumntuTasku(DataSet ds)
        {
            // A missing table gives an empty list, and VytvorTaskRowList then attaches no required
            // documents.
            var seznam = new ObservableCollection<TaskReqDocument_dto>();

            if (!ds.Tables.Contains("pozadovaneDokumentyTasku"))
            {
                return seznam;
            }

            foreach (DataRow row in ds.Tables["pozadovaneDokumentyTasku"].Rows)
            {
                // The row must also satisfy VytvorOdpOsobaDto, so it needs k_odp_osoba_def and
                // "jmeno". An empty autoStart_def becomes false and an empty termin_dny_def
                // becomes 0, while k_task must hold a value.
                TaskReqDocument_dto rows = new TaskReqDocument_dto(
                    DataHelper.ValueToInt32(row[columnCode]).Value,
                    AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                    row[columnStamp].ToString())
                {
                    PopisDef = row["popis_def"].ToString(),
                    OdpOsoba = row["odp_osoba_def"].ToString(),
                    OdpOsobaDef = VytvorOdpOsobaDto(row),
                    AutoStart = DataHelper.ValueToBool(row["autoStart_def"]) ?? false,
                    Termin = DataHelper.ValueToInt32(row["termin_dny_def"]) ?? 0,
                    KTask = DataHelper.ValueToInt32(row["k_task"]).Value
                };

                seznam.Add(rows);
            }

            return seznam;
        }

        /// <summary>
        /// Vytvoří seznam TaskInstanceReqDocument_dto ze zadaného dataSet
        /// </summary>
        /// <param name="ds">data source</param>
        /// <returns>Seznam všech TaskInstanceReqDocument</returns>
        internal static ObservableCollection<TaskInstanceReqDocument_dto> VytvorSeznamPozadovanychDokumntuTaskuInstance(DataSet ds)
        {
            // "pozadovaneDokumentyTaskuInstance" must exist; unlike the task-level variant, a
            // missing table is not treated as empty.
            var seznam = new ObservableCollection<TaskInstanceReqDocument_dto>();

            foreach (DataRow row in ds.Tables["pozadovaneDokumentyTaskuInstance"].Rows)
            {
                // k_odp_osoba, termin_dny and k_taskInstance must hold values. The document code,
                // approval flag and dates may be empty and stay null, and an empty autoStart
                // becomes false.
                TaskInstanceReqDocument_dto rows = new TaskInstanceReqDocument_dto(
                    DataHelper.ValueToInt32(row[columnCode]).Value,
                    AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                    row[columnStamp].ToString())
                {
                    Popis = row["popis"].ToString(),
                    OdpOsoba = row["odp_osoba"].ToString(),
                    OdpOsobaDef = new Uzivatel_dto(DataHelper.ValueToInt32(row["k_odp_osoba"]).Value, AspeSdilene.Enums.StavObjektu.BeznaPolozka, string.Empty) { Jmeno = row[columnName].ToString() },
                    DtmZahajeni = DataHelper.ValueToDateTime(row["dtm_zahajeni"]),
                    TerminDny = DataHelper.ValueToInt32(row["termin_dny"]).Value,
                    Termin = DataHelper.ValueToDateTime(row["termin"]),
                    DtmDokonceni = DataHelper.ValueToDateTime(row["dtm_dokonceni"]),
                    KDoc = DataHelper.ValueToInt32(row["k_doc"]),
                    Schvaleno = DataHelper.ValueToBool(row["docOK"]),
                    DokNazev = row[columnTitle].ToString(),
                    AutoStart = DataHelper.ValueToBool(row["autoStart"]) ?? false,
                    KTaskInstance = DataHelper.ValueToInt32(row["k_taskInstance"]).Value
                };

                seznam.Add(rows);
            }

            return seznam;
        }

        /// <summary>
        /// Vytvoří seznam running tasks
        /// </summary>
        /// <param name="ds">Dataset</param>
        /// <returns>Seznam running tasks</returns>
        internal static ObservableCollection<RunningTask_dto> VytvorSeznamRunningTasks(DataSet ds)
        {
            // The DataSet must hold "taskInstances", "pozadovaneDokumentyTaskuInstance" and
            // "volneDokumentyTaskuInstance", together with the task-definition tables read by
            // VytvorTaskListDto. "ZnackaNazev" and "loopcount" are optional.
            var seznam = new ObservableCollection<RunningTask_dto>();

            // Načte data potřebná pro doplnění objektů
            var odpOsoby = VytvorSeznamPozadovanychDokumntuTaskuInstance(ds);
            // documents is a dictionary from a task-instance code to its free documents. The list
            // held in odpOsoby contains TaskInstanceReqDocument_dto items and is filtered by
            // KTaskInstance below.
            var documents = createDocumentRowDtoList(ds);
            ObservableCollection<TaskRow_dto> tasks = VytvorTaskListDto(ds);

            List<ZnackaNazev_dto> znackaNazev = null;
            // Unlike VytvorSeznamInstanci, which reads "ZnackaNazev" without checking, this method
            // treats the table as optional and leaves ZnackaNazev unset when it is missing.
            if (ds.Tables.Contains("ZnackaNazev"))
            {
                znackaNazev = VratListZnackaNazevDto(ds);
            }

            foreach (DataRow item in ds.Tables["taskInstances"].Rows)
            {
                var dto = VytvorRunningUserTask_dto(item);

                // The task definition is matched by KTask. It is null when no definition has that
                // code, and SingleOrDefault throws InvalidOperationException when two definitions
                // share it.
                dto.Task = tasks.SingleOrDefault(X => X.Kod == dto.KTask);
                dto.PozadovaneDokumenty = new ObservableCollection<TaskInstanceReqDocument_dto>(odpOsoby.Where(X => X.KTaskInstance == dto.Kod));

                // Both lookups use dto.Kod, the task-instance code, which matches the
                // k_taskInstance keys used by createDocumentRowDtoList and the required-document
                // list.
                if (documents.Keys.Contains(dto.Kod))
                {
                    dto.VolneDokumenty = documents[dto.Kod];
                }
                
                if (znackaNazev != null)
                {
                    dto.ZnackaNazev = znackaNazev.SingleOrDefault(X => X.KParent == dto.Kod);
                }

                // The loop count is found by scanning the whole "loopcount" table once per task
                // instance.
                dto.LoopCount = vratLoopCountZDsPodleKoduTasku(ds, dto.Kod);
                seznam.Add(dto);
            }

            return seznam;
        }

        /// <summary>
        /// Vratí list DTO objektu který obsahuje instance Wf a informace o instanci, znacky a popisu Parrentu.
        /// </summary>
        /// <param name="ds">DataSet obsahující data instance a jeho parentu.</param>
        /// <returns>List DTO objektu který obsahuje instance Wf a informace o instanci, znacky a popisu Parrentu.</returns>
        internal static List<ZnackaNazev_dto> VratListZnackaNazevDto(DataSet ds)
        {
            var seznam = new List<ZnackaNazev_dto>();
            // "ZnackaNazev" must exist. Each row needs "kod" and k_parent with values. KParent is
            // the code that VytvorSeznamInstanci and VytvorSeznamRunningTasks compare with their
            // own Kod.
            foreach (DataRow dr in ds.Tables["ZnackaNazev"].Rows)
            {
                ZnackaNazev_dto znacka = new ZnackaNazev_dto(DataHelper.ValueToInt32(dr[columnCode]).Value, AspeSdilene.Enums.StavObjektu.BeznaPolozka, string.Empty);
                znacka.KParent = DataHelper.ValueToInt32(dr["k_parent"]).Value;
                znacka.ZnackaZaznam = dr[columnSign].ToString();
                znacka.NazevZaznam = dr[columnTitle].ToString();
                znacka.Cesta = dr["znacka_x"].ToString();
                znacka.CestaNazev = dr["nazev_x"].ToString();
                seznam.Add(znacka);
            }

            return seznam;
        }

        /// <summary>
        /// Creates mapping from instance key to list of free documents which user can submit
        /// </summary>
        /// <param name="dsDocumentRow">Data source with documents</param>
        /// <returns>mapping from instance key to list of free documents</returns>
        private static Dictionary<int, List<Aldemex.Dms.Shared.DataTransferObjects.DocumentRowDto>> createDocumentRowDtoList(DataSet dsDocumentRow)
        {
            // Rows are grouped by task instance, so an instance with three document rows gets one
            // list of three. "volneDokumentyTaskuInstance" must exist, and instances without rows
            // get no key.
            var result = new Dictionary<int, List<DocumentRowDto>>();

            foreach (DataRow row in dsDocumentRow.Tables["volneDokumentyTaskuInstance"].Rows)
            {
                var taskInstanceKey = DataHelper.ValueToInt32(row["k_taskInstance"]).Value;
                var document = createDocumentRowDtoFromDataRow(row);
                if (!result.Keys.Contains(taskInstanceKey))
                {
                    result.Add(taskInstanceKey, new List<DocumentRowDto>());
                }
                result[taskInstanceKey].Add(document);
            }

            return result;
        }

        /// <summary>
        /// The parameter holds a task-instance code. The result is 0 when the DataSet or table is
        /// missing, the table is empty, no row matches or loopCount is empty.
        /// </summary>
        private static int vratLoopCountZDsPodleKoduTasku(DataSet ds, int k_taskInstance)
        {
            int result = 0;
            if (ds != null && ds.Tables.Count > 0 &&
                ds.Tables.Contains("loopcount") && ds.Tables["loopcount"].Rows.Count > 0)
            {
                // Field<int> throws when a k_taskInstance cell is DBNull, and SingleOrDefault
                // throws InvalidOperationException when two rows share the instance code.
                var row = ds.Tables["loopcount"].AsEnumerable().SingleOrDefault(loopRow => loopRow.Field<int>("k_taskInstance")
                        == k_taskInstance);

                if (row != null)
                {
                    int? loopCount = DataHelper.ValueToInt32(row["loopCount"]);
                    result = loopCount.HasValue ? loopCount.Value : 0;
                }
            }

            return result;
        }

        /// <summary>
        /// Vytvoří DTO pro výpis detailu právě běžícího wf
        /// </summary>
        /// <param name="ds">Dataset, ze kterého generujeme objekt</param>
        /// <returns>Naplněný runningWF DTO</returns>
        internal static RunningWorkflow_dto VytvorRunningWF(DataSet ds)
        {
            // Only the first "runningWF" row is read, and an empty table makes Rows[0] throw
            // IndexOutOfRangeException. The workflow DTO itself gets an empty stamp.
            var rw = ds.Tables["runningWF"].Rows[0];
            RunningWorkflow_dto wfres = new RunningWorkflow_dto(
                DataHelper.ValueToInt32(rw[columnCode]).Value,
                AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                string.Empty)
            {
                Znacka = rw[columnSign].ToString(),
                Nazev = rw[columnTitle].ToString(),
                DatumZahajeni = DataHelper.ValueToDateTime(rw["dtm_zahajeni"]),
                DatumDokonceni = DataHelper.ValueToDateTime(rw["dtm_dokonceni"]),
                KodInstance = DataHelper.ValueToInt32(rw["k_instance"]),
                Error = DataHelper.ValueToInt32(rw["error"]),
                SeznamTaskInstances = VytvorSeznamRunningTasks(ds),
                GanttData = VytvorWorkflowGanttDto(ds),
                Cesta = VytvorCestuWorkflow(ds),
                Directory = VytvorDirectoryRowDto(ds)
            };
            // "errorTask" must exist even when it is empty; only its first row becomes ErrorTask.
            if (ds.Tables["errorTask"].Rows.Count > 0)
            {
                wfres.ErrorTask = NastavDataProError(ds.Tables["errorTask"].Rows[0]);
            }

            return wfres;
        }

        /// <summary>
        /// Vytvoří JSON string objektu DirectoryRowDto obsaženého v dataSetu.
        /// pokud není v dataSetu obsažen, vrací null.
        /// </summary>
        /// <param name="ds">DataSet s daty běžícího workflow</param>
        /// <returns></returns>
        private static string VytvorDirectoryRowDto(DataSet ds)
        {
            // A missing or empty "directory" table gives null, so Directory stays null for
            // workflows without a directory row.
            if (!ds.Tables.Contains("directory"))
            {
                return null;
            }
            if (ds.Tables["directory"].Rows.Count == 0)
            {
                return null;
            }

            // Only the first directory row is used, and its DTO is stored as the string returned
            // by SerializeJson rather than as an object.
            return createDirectoryRowDtoFromDataRow(ds.Tables["directory"].Rows[0]).SerializeJson();
        }

        private static Aldemex.Dms.Shared.DataTransferObjects.DirectoryRowDto createDirectoryRowDtoFromDataRow(DataRow row)
        {
            // Direct casts need "kod" to be Int32, "dtm_vytvoreno" to be DateTime and the four
            // permission columns to be bool. A DBNull in any of them throws InvalidCastException,
            // while the columns read through DataHelper or ToString accept empty values.
            return new Aldemex.Dms.Shared.DataTransferObjects.DirectoryRowDto(
                (int)row[columnCode],
                Aldemex.Dms.Shared.Enums.ObjectState.BeznaPolozka,
                DataHelper.ByteArrayToString(row[columnStamp]))
            {
                ParentCode = DataHelper.ValueToInt32(row["k_predch"]),
                Path = row["hierarchy"].ToString(),
                Name = row[columnTitle].ToString(),
                Description = DataHelper.ValueToString(row["popis"]),
                Created = (DateTime)row["dtm_vytvoreno"],
                CreatedByName = row["autor"].ToString(),
                CanRead = (bool)row["cteni"],
                CanWrite = (bool)row["zapis"],
                CanDelete = (bool)row["mazani"],
                IsAdmin = (bool)row["admin"]
            };
        }
        /// <summary>
        /// Vytvoří DTO pro výpis běžících wf
        /// </summary>
        /// <param name="ds">Dataset, ze kterého budou objekty generovány</param>
        /// <returns>Kolekce dto objektů</returns>
        internal static ObservableCollection<RunningWorkflow_dto> VytvorSeznamWFPodleTabulky(DataSet ds)
        {
            // This builds list rows only. Task instances, Gantt data and path are set to empty
            // collections instead of being loaded, so a caller needing them must use
            // VytvorRunningWF.
            var seznam = new ObservableCollection<RunningWorkflow_dto>();

            foreach (DataRow row in ds.Tables["runningWFs"].Rows)
            {
                var nova = new RunningWorkflow_dto(
                    DataHelper.ValueToInt32(row[columnCode]).Value,
                    AspeSdilene.Enums.StavObjektu.BeznaPolozka,
                    string.Empty)
                {
                    Znacka = row[columnSign].ToString(),
                    Nazev = row[columnTitle].ToString(),
                    DatumZahajeni = DataHelper.ValueToDateTime(row["dtm_zahajeni"]),
                    DatumDokonceni = DataHelper.ValueToDateTime(row["dtm_dokonceni"]),
                    KodInstance = DataHelper.ValueToInt32(row["k_instance"]),
                    Error = DataHelper.ValueToInt32(row["error"]),
                    SeznamTaskInstances = new ObservableCollection<RunningTask_dto>(),
                    GanttData = new List<WorkflowGantt_dto>(),
                    Cesta = new List<PathWorkflow_dto>(),
                };

                // An error task is looked up only when both the instance code and the error value
                // are filled. If no row has both, the "errorTasks" table is never read and may be
                // absent.
                if (nova.KodInstance != null)
                {
                    if (nova.Error != null)
                    {
                        // The filter is built from an int, so no quoting is needed. For example,
                        // instance 42 gives the filter "k_instance = 42".
                        string filter = "k_instance = " + nova.KodInstance.Value;

                        // This checks that a row matches this instance, so error data only for
                        // other instances leaves ErrorTask unset.
                        DataRow[] errorRows = ds.Tables["errorTasks"].Select(filter);
                        if (errorRows.Length > 0)
                        {
                            // When several error rows match, only the first is used.
                            nova.ErrorTask = NastavDataProError(errorRows[0]);
                        }
                    }
                }

                seznam.Add(nova);
            }

            return seznam;
        }

        private static Aldemex.Dms.Shared.DataTransferObjects.DocumentRowDto createDocumentRowDtoFromDataRow(DataRow row)
        {
            // Unlike the directory DTO, documents are built with the Clean state. Direct casts
            // need exact column types: Int32 for the three codes, DateTime for both creation
            // dates, Int64 for the file size, bool for the permission and favorite flags and byte
            // arrays for both icons. A DBNull in any of them throws InvalidCastException.
            return new DocumentRowDto(
                (int)row[columnCode],
                Aldemex.Dms.Shared.Enums.ObjectState.Clean,
                DataHelper.ByteArrayToString(row[columnStamp]))
            {
                ParentCode = DataHelper.ValueToInt32(row["k_predch"]),
                DirectoryCode = DataHelper.ValueToInt32(row["k_directory"]),
                Path = row["hierarchy"].ToString(),
                Name = row[columnTitle].ToString(),
                Description = DataHelper.ValueToString(row["popis"]),
                Created = (DateTime)row["dtm_vytvoreno"],
                ValidUntil = DataHelper.ValueToDateTime(row["dtm_platnost_do"]),
                ActualVersionCode = (int)row["k_aktualni_verze"],
                ActualVersionName = row["aktualni_verze"].ToString(),
                ActualVersionCreated = (DateTime)row["aktualni_verze_dtm_vytvoreno"],
                ActualVersionCreatedByName = DataHelper.ValueToString(row["aktualni_verze_autor"]),
                ActualVersionFileSize = (long)row["aktualni_verze_velikost"],
                ActualVersionSourceFile = row["aktualni_verze_soubor"].ToString(),
                ActualVersionSourceFileExtensionDescription = DataHelper.ValueToString(row["aktualni_verze_soubor_pripona_popis"]),
                Keywords = DataHelper.ValueToString(row["keywords"]),
                CreatedByCode = (int)row["k_uzivatel_autor"],
                CreatedByName = DataHelper.ValueToString(row["autor"]),
                TypeCode = DataHelper.ValueToInt32(row["k_DocType"]),
                TypeName = row["doc_type"].ToString(),
                CanRead = (bool)row["cteni"],
                CanWrite = (bool)row["zapis"],
                CanDelete = (bool)row["mazani"],
                CanLock = (bool)row["zamek"],
                IsAdmin = (bool)row["admin"],
                IsFavorite = (bool)row["favorite"],
                SmallIcon = (byte[])row["mala_ikona"],
                LargeIcon = (byte[])row["velka_ikona"]
            };

        }
        #endregion

        #region Helpery 

        /// <summary>
        /// Vytvoří dto objekt ze zadaného row
        /// </summary>
        /// <typeparam name="TDto">Typ objektu, který požadujeme</typeparam>
        /// <param name="row">datový řádek</param>
        /// <returns>naplněný dto objekt zadaného typu</returns>
        private static TDto vytvorDto<TDto>(DataRow row) where TDto : DtoBase
        {
            // The checks throw ArgumentException naming the missing column rather than failing
            // later inside the indexer.
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            if (!row.Table.Columns.Contains(columnCode))
            {
                throw new ArgumentException(string.Format("DataRow does not contains column \"{0}\"", columnCode), "row");
            }
            if (!row.Table.Columns.Contains(columnStamp))
            {
                throw new ArgumentException(string.Format("DataRow does not contains column \"{0}\"", columnStamp), "row");
            }

            // "kod" must be a boxed Int32; a DBNull or any other numeric type makes the cast throw
            // InvalidCastException. The stamp goes through ByteArrayToString, unlike the ToString
            // calls some builders use later on the same column.
            int kod = (int)row[columnCode];
            string stamp = DataHelper.ByteArrayToString(row[columnStamp]);
            object[] parms = { kod, AspeSdilene.Enums.StavObjektu.BeznaPolozka, stamp };

            // Activator finds the constructor by the argument types, so every TDto needs a public
            // constructor taking (int, StavObjektu, string); otherwise a MissingMethodException is
            // thrown at run time rather than at compile time.
            return (TDto)Activator.CreateInstance(typeof(TDto), parms);
        }

        private static DataRow getRowByCode(int recordCode, DataTable dtData)
        {
            // This overload searches the "kod" column.
            return getRowByCode(recordCode, columnCode, dtData);
        }

        private static DataRow getRowByCode(int recordCode, string columnName, DataTable dtData)
        {
            // The filter compares the column with the numeric code, so code 7 in column "kod"
            // gives "kod = 7". Exactly one match is required: none and several both throw
            // ArgumentException.
            DataRow[] rowArray = dtData.Select(string.Format("{0} = {1}", columnName, recordCode));
            if (rowArray.Length == 0)
            {
                throw new ArgumentException(string.Format("Record with code {0} not found", recordCode), "recordCode");
            }

            if (rowArray.Length > 1)
            {
                throw new ArgumentException(string.Format("More then one record with code {0} found", recordCode), "recordCode");
            }

            return rowArray[0];
        }

        /// <summary>
        /// Načte data z dataRow do objektu Task dto
        /// </summary>
        /// <param name="task">task objekt</param>
        /// <param name="row">datarow z datasetu</param>
        private static void naplnTask(TaskRow_dto task, DataRow row)
        {
            // "Nr" must hold a value. The three collections are set to empty ones so a task built
            // alone, as by NastavDataProError or VytvorSeznamInstanci, never has null lists.
            task.CisloVRade = DataHelper.ValueToInt32(row["Nr"]).Value;
            task.Data = row["data"].ToString();
            task.Nazev = row[columnTitle].ToString();
            task.Znacka = row[columnSign].ToString();
            task.SchemaID = DataHelper.ValueToGuid(row["schemaid"]);
            task.OdpovedneOsobyUlohy = new ObservableCollection<TaskOdpOsoby_dto>();
            task.VystupujiciSpojeni = new ObservableCollection<TaskJoin_dto>();
            task.PozadovaneDokumenty = new ObservableCollection<TaskReqDocument_dto>();

            // isAuto must hold a value. Automatic tasks skip the deadline, timeout,
            // responsible-person and periodic-message fields, so those columns are read only for
            // non-automatic rows, and there termin_dny_def and k_odp_osoba_def must hold values.
            if (!DataHelper.ValueToBool(row["isAuto"]).Value)
            {
                task.Termin = DataHelper.ValueToInt32(row["termin_dny_def"]).Value;
                task.TerminTOut = DataHelper.ValueToInt32(row["termin_tout_dny_def"]);
                task.OdpOsoba = VytvorOdpOsobaDto(row);
                task.PeriodicMSGType = DataHelper.ValueToByte(row["periodic_msg_typ"]);
            }
        }

        #endregion
    }
}
