/*
 * Acts as the static hub of the server process. Shared SortedLists keyed by client GUID hold each
 * session's modulSpravce, its firm code and, separately, its archive manager, and the login,
 * logout and lookup methods read and edit them. StartServer clears these registries and starts the
 * background services: a TCP listener that hands out the client updater (network mode only), a
 * backup timer, a maintenance timer whose shrink/reindex tasks pass through a queue drained by one
 * BackgroundWorker, and a workflow timer that runs a batch procedure in each listed firm database.
 * PrihlasUzivatele serializes logins with a named mutex, sweeps inactive sessions, then creates
 * and registers a manager through NactiFirmu. The remaining members report and install licences,
 * toggle the stop state that strips and restores edit roles, and read or write firm backup
 * settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Linq;
using System.DirectoryServices;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Data.SqlTypes;
using System.Threading.Tasks;
using Microsoft.Win32;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Server ASPE zastřešující modul správce (AspeServer.Jadro.modulSpravce). 
    /// Při připojování klienta do práce v modulu správce a modul spravce nedaří, předává klientovi jejich adresu a konfiguraci modulu aspe_server
    /// </summary>
    public class modulAspeServer:Modul,AspeServer.Interface.IAspeServer
    {
        /// <summary>
        /// Returns the named file from the clientupdate folder under the start-up directory as a
        /// MemoryStream, or null when it does not exist. After the Write the stream's position sits
        /// at the end of the data, so a reader has to seek back to 0 before reading.
        /// </summary>
        public System.IO.MemoryStream StahniAspeUpdateExe(string jmenoSouboru)
        {
            // Path.GetFileName keeps only the last path segment, so a request such as "..\x\a.exe"
            // resolves to "a.exe" inside clientupdate and cannot reach other folders.
            string plnaCesta = Application.StartupPath + "\\clientupdate\\" + Path.GetFileName(jmenoSouboru);
            if (File.Exists(plnaCesta))
            {
                using (FileStream fs = new FileStream(plnaCesta, FileMode.Open, FileAccess.Read))
                {
                    MemoryStream outputStream = new MemoryStream();
                    // The buffer is sized from the file length, so the whole file is held in
                    // memory twice, once in this array and once in the MemoryStream.
                    byte[] tmpByteArray = new byte[fs.Length];
                    fs.Seek(0, SeekOrigin.Begin);
                    fs.Read(tmpByteArray, 0, tmpByteArray.Length);
                    outputStream.Write(tmpByteArray, 0, tmpByteArray.Length);
                    fs.Close();
                    return outputStream;
                }
            }
            else
            {
                // A null result is the caller's only signal that the requested file is missing.
                return null;
            }
        }
        /// <summary>
        /// dictionary běžících správců, každá session (nezávisle na firmě) má v dicitionary svůj záznam
        /// </summary>
        public static SortedList Bezici_spravci = new SortedList();
        /// <summary>
        /// dictionary archivních správců, každá archivní session (nezávisle na firmě) má v dicitionary svůj záznam
        /// </summary>
        public static SortedList Bezici_spravci_Archiv = new SortedList();
        /// <summary>
        /// dictionary běžících uživatelů, načítají se po loginu, tj. není načtena nutně většina polí, měl by to být record datasetu ds než záznam.
        /// </summary>
        public static SortedList Bezici_uzivatele = new SortedList();
        /// <summary>
        /// dictionary běžících archivních uživatelů, načítají se po loginu, tj. není načtena nutně většina polí, měl by to být record datasetu ds než záznam.
        /// </summary>
        public static SortedList Bezici_uzivatele_Archiv = new SortedList();
        /// <summary>
        /// dictionary aktuálních archivů, slouží k seznamu
        /// </summary>
        public static SortedList Archiv = new SortedList();
        /// <summary>
        /// dictionary běžících firem, nemusí být načteny spravci (není nutně instanciován).
        /// </summary>
        public static SortedList Bezici_firmy = new SortedList();
        /// <summary>
        /// hashtable všech firem, které kdy běžely ale nebyly uvolněny z paměti (boží dopuštění)
        /// </summary>
        public static Hashtable Seznam_Nekdy_bezicich_firem = new Hashtable();
        #region Import DZ - variables (Obrovsky nastroj pro managera)
        public static bool ImportDZProbiha = false;
        #endregion
        
        #region Demo mod
        /// <summary>
        /// Příznak demo módu.
        /// </summary>
        private static bool demo = false;
        #endregion
            

        #region Controlling of Timer for automatic management accesses
        /// <summary>
        /// Created in workFlowTaskBatchProcessingInit with AutoReset, so it keeps firing every
        /// wf_interval seconds for the life of the process.
        /// </summary>
        private static System.Timers.Timer _workFlowTaskBatchProcessingTimer;

        /// <summary>
        /// Timer pro zařazování operací údržby (update statistik, reindexace, shrink db) jednotlivých firem
        /// </summary>
        private static System.Timers.Timer timerShrinkOrReindexDB;

        /// <summary>
        /// Fronta úkolů údržby databází
        /// </summary>
        private static Queue<ManagementAction> tasks = null;

        /// <summary>
        /// Timer pro automatické zálohování firem
        /// </summary>
        private static System.Timers.Timer myTimer = new System.Timers.Timer();
        #endregion
        #region logs
      
        /// <summary>
        /// Holds the result lines that addLogReport collects during one maintenance run.
        /// writeLogFile flushes them when the worker completes, and then the list is replaced.
        /// </summary>
        private static List<string> logs;
        /// <summary>
        /// Set back to null when the maintenance worker completes.
        /// </summary>
        private static Task[] runningTasks = null;
        /// <summary>
        /// Set back to 0 when the maintenance worker completes.
        /// </summary>
        private static int countOfTasks = 0;

        /// <summary>
        /// The leading backslash makes this usable as a suffix to the log directory path in
        /// writeLogFile.
        /// </summary>
        private const string logName = "\\Udrzba_databaze.log";
        /// <summary>
        /// Used as SqlCommand.CommandTimeout, which is in seconds, so the maintenance procedure may
        /// run for up to 100 minutes.
        /// </summary>
        private const int timeOutForCommand = 6000;
        #endregion

        #region constants for sql commands
        /// <summary>
        /// Table name handed to the Za3dovac classifier in PridatZatrideni.
        /// </summary>
        private const string ETAPYTAB = "r_etapy_var";
        /// <summary>
        /// Logger name given to every login/logout event written by LogInOut.
        /// </summary>
        private const string LogNameUserActivity = "UserActivity";
        #endregion
        #region TELDAREL Stop
        /// <summary>
        /// Runs ClientUpdateMainThreadProc, the accept loop for updater connections. It exists only
        /// when the server is not in single mode.
        /// </summary>
        private static System.Threading.Thread ClientUpdateMainThread;
        /// <summary>
        /// Listening socket of the updater service. StopServer closes it so that a blocking Accept
        /// in the main loop returns.
        /// </summary>
        private static System.Net.Sockets.Socket listener;
        private static System.Threading.Thread ClientUpdateDiscreteThread;
        /// <summary>
        /// Incremented and decremented by each per-client updater thread. StopServer asks the
        /// operator for confirmation while it is above zero.
        /// </summary>
        private static int ConnectedClientCount;
        /// <summary>
        /// Loop condition for the accept loop. It is set to true by StopServer and reset to false
        /// each time the loop starts.
        /// </summary>
        private static bool TerminateThread;
        /// <summary>
        /// One record per accepted updater connection, kept in UpdateThreads so that StopServer can
        /// close the socket and abort the thread.
        /// </summary>
        private struct THREADSTRUCT
        {
            public Thread thread;
            public Socket socket;
            public NetworkStream stream;
        }
        /// <summary>
        /// Created when the accept loop starts; StopServer walks it only when
        /// ClientUpdateMainThread exists.
        /// </summary>
        private static ArrayList UpdateThreads;
        #endregion
        #region Stavy modulu správce pro jednotlivá vlákna
        /// <summary>
        /// polymorfismus
        /// načte ze session objektu do thread objektu instanci spravce aspe
        /// </summary>
        /// <returns></returns>
        public AspeSdilene.AspeStorage ThreadGetContext()
        {
            // The slot key depends on IsArchiv, so an archive session and a normal session on the
            // same call chain keep separate AspeStorage objects.
            return ((AspeSdilene.AspeStorage)CallContext.GetData((AspeServer.SdileneObjekty.IsArchiv) ? "AASPE" : "ASPE"));
        }
        /// <summary>
        /// polymorfismus
        /// ukládá do session objektu stav na objektu AspeSdilene.AspeStorage
        /// </summary>
        /// <param name="a"></param>
        public void ThreadSetContext(AspeSdilene.AspeStorage a)
        {
            // Writes to the same archive-or-normal slot that ThreadGetContext reads, so both must
            // be called with the same IsArchiv value to see each other's data.
            CallContext.SetData((AspeServer.SdileneObjekty.IsArchiv) ? "AASPE" : "ASPE", a);
        }
        #endregion

        /// <summary>
        /// Passed to every modulSpravce constructed in NactiFirmu, so all sessions share this one
        /// licence object.
        /// </summary>
        public AspeServer.Licence licence = new Licence();
        /// <summary>
        /// Read-only view of the static demo flag.
        /// </summary>
        public static bool Demo
        {
            get
            {
                return demo;
            }
        }
        /// <summary>
        /// The constructor is private, so StartServer is the only way to get the single instance.
        /// </summary>
        private modulAspeServer()
            : base(AspeServer.MODULY.modulAspeServer)
        {
        }
        /// <summary>
        /// Jediná instance serveru
        /// </summary>
        private static modulAspeServer _instance = null;
        /// <summary>
        /// Creates the singleton on first call, then clears all session registries. Calling it
        /// again therefore drops every registered session. The listener thread, backup timer,
        /// maintenance tools and workflow timer are all started from here.
        /// </summary>
        public static modulAspeServer StartServer()
        {
            if (_instance == null)
                _instance = new modulAspeServer();
           
            // The registries are cleared before any service starts, so no stale GUID can be looked
            // up by the first login.
            Bezici_spravci_Archiv.Clear();
            Bezici_spravci.Clear();
            Bezici_uzivatele_Archiv.Clear();
            Bezici_uzivatele.Clear();
            Bezici_firmy.Clear();

            // In single mode no updater listener is started, so ConnectedClientCount stays 0 and
            // StopServer never prompts.
            if (!RezimSingle())
            {
                ClientUpdateMainThread = new System.Threading.Thread(ClientUpdateMainThreadProc);
                ClientUpdateMainThread.Start();
            }

            myTimer.Elapsed += new System.Timers.ElapsedEventHandler(DisplayTimeEvent);
            // The first backup check fires after one second; DisplayTimeEvent then raises the
            // interval to 600000 ms (ten minutes).
            myTimer.Interval = 1000;
            myTimer.Start();
            
            //management library
            initForManagementTools();

            // Workflow
            workFlowTaskBatchProcessingInit();

            return _instance;
        }

        /// <summary>
        /// Inicializace pro obsluhu procesu, ktery automatizovanych operaci
        /// </summary>
        private static async void workFlowTaskBatchProcessingInit()
        {
            // defaulty
            Int32 pollingIntervalTimeout = 3600; // 1 hodina - defaultní čas intervalu nad metadaty

            // Default SQL command timeout in seconds for each firm's batch procedure, replaced by
            // wf_timeout_interval when that column holds a value.
            Int32 wfTimeoutInterval = 60;

            // If the master settings cannot be read, or have no table or row, the method returns
            // before creating the timer, so workflow batch processing does not run at all in this
            // process.
            DataSet gParam = getMasterGParam();
            
            if (gParam == null)
                return;

            if (gParam.Tables.Count <= 0)
                return;

            if (gParam.Tables[0].Rows.Count <= 0)
                return;

            // The column is checked first, so a settings table without it keeps the one-hour
            // default instead of throwing on the indexer.
            if (containColumn("wf_interval", gParam.Tables[0])
                && gParam.Tables[0].Rows[0]["wf_interval"] != DBNull.Value)
            {
                // The unboxing cast only succeeds for a value that is exactly Int32. Any other
                // numeric type throws InvalidCastException, and the default is kept silently.
                try
                {
                    pollingIntervalTimeout= (Int32) gParam.Tables[0].Rows[0]["wf_interval"];
                }
                catch (InvalidCastException)
                {
                }
            }

            if (containColumn("wf_timeout_interval", gParam.Tables[0])
                && gParam.Tables[0].Rows[0]["wf_timeout_interval"] != DBNull.Value)
            {
                try
                {
                    wfTimeoutInterval = (Int32)gParam.Tables[0].Rows[0]["wf_timeout_interval"];
                }
                catch (InvalidCastException)
                {
                }
            }

            // Disposed here because only the two integers are needed from it.
            gParam.Dispose();

            // The interval is configured in seconds and converted to milliseconds, e.g. the
            // default 3600 becomes 3,600,000 ms. Enabled = true starts the countdown immediately.
            _workFlowTaskBatchProcessingTimer = new System.Timers.Timer()
            {
                AutoReset = true,
                Interval = pollingIntervalTimeout * 1000,
                Enabled = true
            };
            // Each tick starts a new batch run without waiting for the previous one, so runs
            // overlap if one takes longer than the interval.
            _workFlowTaskBatchProcessingTimer.Elapsed += async (sender, e) =>
            {
                await workFlowTaskBatchProcessingTask(wfTimeoutInterval);
            };

            // Runs one batch at start-up instead of waiting a full interval for the first tick.
            await workFlowTaskBatchProcessingTask(wfTimeoutInterval);
        }

        /// <summary>
        /// Kontrola zda datovy sloupecek existuje v dane tabulce
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        private static bool containColumn(String columnName, DataTable table)
        {
            // Thin wrapper around DataColumnCollection.Contains, used to guard optional settings
            // columns.
            return table.Columns.Contains(columnName);
        }

        /// <summary>
        /// Stahni hlavni nastveni jak jinak!
        /// </summary>
        /// <returns></returns>
        private static DataSet getMasterGParam()
        {
            // Returns null when the procedure call throws; the exception is logged and not
            // rethrown, so callers only need a null check.
            DataSet allMasterGParamSettings = null;

            try
            {
                SqlParameter[] parameters = AspeServer.AspeSettings.AspeConfigTabulky.VratStoredParams("aspe_master.dbo.usp_GetMasterGParam");

                allMasterGParamSettings = AspeServer.AspeSettings.AspeConfigTabulky.ProvedProceduruVracejiciData("aspe_master.dbo.usp_GetMasterGParam", parameters);
            }
            catch (Exception e)
            {
                nLogger.Log(NLog.LogLevel.Error, String.Format("WorkFlow Task Batch Processing thrown exception on getFirmDataSet: {0}", e.Message));
            }

            return allMasterGParamSettings;
        }

        /// <summary>
        /// Pomocna metoda - nacte seznam firem
        /// </summary>
        /// <returns></returns>
        private static DataSet getFirmDataSet()
        {
            // Same pattern as getMasterGParam. On failure the error is logged and null is
            // returned, and the runner then does nothing.
            DataSet firmRecordSet = null;

            try
            {
                SqlParameter[] parameters = AspeServer.AspeSettings.AspeConfigTabulky.VratStoredParams("aspe_master.dbo.usp_SeznamFirem");

                firmRecordSet = AspeServer.AspeSettings.AspeConfigTabulky.ProvedProceduruVracejiciData("aspe_master.dbo.usp_SeznamFirem", parameters);
            }
            catch (Exception e)
            {
                nLogger.Log(NLog.LogLevel.Error, String.Format("WorkFlow Task Batch Processing thrown exception on getFirmDataSet: {0}", e.Message));
            }

            return firmRecordSet;
        }

        /// <summary>
        /// Spusti davkove zpracovani workflow tasku na pozadi
        /// </summary>
        /// <param name="wfTimeoutInterval"></param>
        /// <returns></returns>
        private static Task workFlowTaskBatchProcessingTask(Int32 wfTimeoutInterval)
        {
            // Task.Run moves the per-firm loop off the timer thread. The returned task completes
            // once every firm's worker has been started, not when their procedures finish, because
            // the workers are async void.
            Task taskToRun = Task.Run(() =>
            {
                workFlowTaskBatchProcessingRunner(wfTimeoutInterval);
            });

            return taskToRun;
        }

        /// <summary>
        /// Projde vsechny firmy a na kazde spusti davkove zpracovani workflow tasku
        /// </summary>
        /// <param name="wfTimeoutInterval"></param>
        private static void workFlowTaskBatchProcessingRunner(Int32 wfTimeoutInterval)
        {
            // The firm list comes from the master database each run, so firms added later are
            // picked up on the next tick.
            DataSet seznamFirem = getFirmDataSet();

            if (seznamFirem == null)
                return;

            if (seznamFirem.Tables.Count < 0 && seznamFirem.Tables[0].Rows.Count < 0)
                return;

            // Rows with a null kod are skipped. A row whose popis is DBNull throws
            // InvalidCastException at the cast and is skipped the same way.
            foreach (DataRow row in seznamFirem.Tables[0].Rows)
            {
                if (row["kod"] != DBNull.Value)
                {
                    try
                    {
                        // The worker is async void, so it returns at its first await and this loop
                        // moves on. The procedures for all firms therefore run concurrently, and
                        // their errors are handled inside the worker, not here.
                        workFlowTaskBatchProcessingSQLWorker((Int32)row["kod"], (String)row["popis"], wfTimeoutInterval);
                    }
                    catch (InvalidCastException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Provede stored proceduru usp_wf_TaskBatchProcessing nad databazi firmy
        /// </summary>
        /// <param name="firmCode"></param>
        /// <param name="firmName"></param>
        /// <param name="wfTimeoutInterval"></param>
        private static async void workFlowTaskBatchProcessingSQLWorker(Int32 firmCode, String firmName, Int32 wfTimeoutInterval) 
        {
            // getConnString reads the firm's server, database and credentials from c_firmy, so
            // each firm is processed against its own database.
            using(SqlConnection sqlConnection = new SqlConnection(getConnString(firmCode)))
            {
                String stateMessage = "";

                try
                {
                    using (SqlCommand sqlCommand = new SqlCommand("usp_wf_TaskBatchProcessing", sqlConnection))
                    {
                        // Timeout in seconds from wf_timeout_interval, 60 when unset.
                        sqlCommand.CommandTimeout = wfTimeoutInterval;
                        sqlCommand.CommandType = CommandType.StoredProcedure;

                        sqlConnection.Open();

                        await sqlCommand.ExecuteNonQueryAsync();
                    }
                }
                catch (SqlException e)
                {
                    // The message is kept instead of logged here so that logging happens once,
                    // after the connection has been closed.
                    stateMessage = e.Message;
                }
                catch (Exception e)
                {
                    stateMessage = e.Message;
                }
                finally
                {
                    sqlConnection.Close();
                }

                // Only a non-empty message is logged, so successful runs leave no log entry.
                if (!String.IsNullOrWhiteSpace(stateMessage))
                {
                    nLogger.Log(NLog.LogLevel.Error, String.Format("WorkFlow Task Batch Processing on firm {0} (kod={1}): {2}", firmName, firmCode, stateMessage));
                }
            }
        }

        /// <summary>
        /// Inicializace této metody!
        /// </summary>
        private static void initForManagementTools()
        {
            // Starts with an empty queue. The first tick, one second later, fills it from the firm
            // settings and lifts the interval to ten minutes.
            tasks = new Queue<ManagementAction>();

            timerShrinkOrReindexDB = new System.Timers.Timer();
            timerShrinkOrReindexDB.Elapsed += new System.Timers.ElapsedEventHandler(timerShrinkOrReindexDB_Elapsed);
            timerShrinkOrReindexDB.Interval = 1000;

            logs = new List<string>();

            timerShrinkOrReindexDB.Start();
        }

        /// <summary>
        /// metoda pro rozeslani udalosti 
        /// </summary>
        private static void timerShrinkOrReindexDB_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer is stopped while tasks are queued and processed. bwMT_RunWorkerCompleted
            // restarts it, so ticks cannot pile up behind a long maintenance run.
            timerShrinkOrReindexDB.Stop();

            // Called without a firm code, so the procedure receives a null parameter and returns
            // settings rows for all firms.
            DataRowCollection firmRows = getDataForManagementToolsAction();
            foreach (DataRow dr in firmRows)
            {
                // Each firm is offered both a shrink and a reindex task; addTask enqueues only
                // those whose flag is set and whose scheduled time has passed.
                addTask(dr, TypeActionManagementTools.Shrink);
                addTask(dr, TypeActionManagementTools.Reindex);
            }

            // Starts the worker, or leaves it running if it is already busy; a busy worker still
            // drains the newly queued tasks because startTasks loops until the queue is empty.
            StartThreadForManagementTools();
            // From now on the timer restarts with a ten-minute interval, counted from the moment
            // the worker completes.
            timerShrinkOrReindexDB.Interval = 600000;
        }

        /// <summary>
        /// Metoda pro manuální provedení operace z toolsmenu - ovšem operace pro určitou firmu (vybraná v logování.)
        /// </summary>
        /// <param name="kod"></param>
        /// <param name="isAuto"></param>
        /// <param name="action"></param>
        internal static void AddManualManagementAction(int? kod, bool isAuto, TypeActionManagementTools action)
        {
            // Manual actions enter the same queue as scheduled ones with Stav 1. IsAuto controls
            // whether run moves the firm's schedule afterwards.
            tasks.Enqueue(new ManagementAction { KodFirmy = kod, IsAuto = isAuto, Typ = action, Stav = 1 });

            if (!bwMT.IsBusy)
            {
                bwMT.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Inicializace threadu pro management tasky - ANO PRO VSECHNY FIRMY
        /// </summary>
        private static void StartThreadForManagementTools()
        {
            // The worker is created once and reused, so the DoWork and completion handlers are
            // attached only one time.
            if(bwMT == null)
            {
                bwMT = new BackgroundWorker();
                bwMT.WorkerReportsProgress = false;
                bwMT.WorkerSupportsCancellation = false;
                bwMT.DoWork += new DoWorkEventHandler(tryManagementToolsAction);
                bwMT.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwMT_RunWorkerCompleted);
            }

            // RunWorkerAsync throws if the worker is already busy, hence the IsBusy check.
            if (!bwMT.IsBusy) 
            {
                bwMT.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Metoda pro ziskani nastaveni o spravach firem - cele nebo pro jednu firmu
        /// </summary>
        /// <param name="firmCode"></param>
        /// <returns></returns>
        private static DataRowCollection getDataForManagementToolsAction(int? firmCode = null)
        {
            // parameters[0] is the firm code; null asks for every firm. Only the rows of the first
            // result table are returned.
            SqlParameter[] parameters = AspeServer.AspeSettings.AspeConfigTabulky.VratStoredParams("usp_ms_GetDataMT");
            parameters[0].Value = firmCode;
            DataSet firmManagementActionSettings = AspeServer.AspeSettings.AspeConfigTabulky.ProvedProceduruVracejiciData("usp_ms_GetDataMT", parameters);
            return firmManagementActionSettings.Tables[0].Rows;
        }

        /// <summary>
        /// Pracuje s tasky - dle statusu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void tryManagementToolsAction(object sender, DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker thread; with an empty queue the worker completes at
            // once and the timer restarts.
            if(tasks.Count > 0)
                startTasks();
        }

        /// <summary>
        /// Metoda pro ziskani jmena tasku pro metody shrinkDatabase/Reindex s StatisticsUpdate
        /// </summary>
        /// <param name="taskType"></param>
        /// <returns></returns>
        private static string getTaskName(TypeActionManagementTools taskType)
        {
            // Shrink maps to "shrink" and every other value to "statistics". The result serves as
            // a settings column name (with "_cas" appended for the time column) and as the task
            // name passed to usp_ms_UpdateStartTime and to the log.
            return taskType == TypeActionManagementTools.Shrink ? "shrink" : "statistics";
        }

        /// <summary>
        /// Prida vsechny tasky do fronty dle stavStoProcedury a casu probehnuti akek
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="taskType"></param>
        private static void addTask(DataRow dr, TypeActionManagementTools taskType)
        {
            //pomocna promena pro pouziti nazvu sloupcu v g_param v rozhodovacim zaznamu
            string taskName = getTaskName(taskType);

            // nesmim prochazet paklize je check na shrink/statistika FALSE
            // taktez kontroluji jestli poslées akce proběhla
            // pokud jsem se trefil a je cas - prcham tam - pridam task to tridy na zpracovani hromadnych akci
            if (!dr[taskName].ToString().Equals(string.Empty)
                  && bool.Parse(dr[taskName].ToString()) && !dr[taskName + "_cas"].ToString().Equals(string.Empty)
                  && DateTime.Parse(dr[taskName + "_cas"].ToString()) <= DateTime.Now)
            {
                    // Queued only when the flag column is non-empty and parses as true, and the
                    // time column is non-empty and not later than now. For example, shrink =
                    // "True" with shrink_cas one hour ago queues a shrink. A flag that is not
                    // "True"/"False" makes bool.Parse throw.
                    tasks.Enqueue(new ManagementAction { KodFirmy = (int)dr["kod"], Typ = taskType, IsAuto = true, Stav = 1 });
            }
        }

        /// <summary>
        /// Metoda pro start jednotlivych tasku z fronty
        /// </summary>
        private static void startTasks()
        {
            // Drains the queue completely, including tasks added while it runs. Each task is
            // dequeued before it is run, so a completed run leaves the queue empty.
            while (tasks.Count > 0)
            {
                var task = tasks.Dequeue();
                // Stav 1 means queued, 2 running and 0 done; only queued tasks are executed.
                if (task.Stav == 1)
                {
                    task.Stav = 2;
                    // run is synchronous, so tasks for different firms execute one after another
                    // on the worker thread. KodFirmy.Value throws for a task queued with a null
                    // code.
                    run(task.KodFirmy.Value, task.Typ, task.IsAuto);
                    task.Stav = 0;
                }
            }
        }

        /// <summary>
        /// Metoda pro ziskani potřebného connection stringu pro následné provedení již operací nad SQL serverem
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private static string getConnString(int code)
        {
            //ziskani potrebnych parametru
            string server;
            // Builds a connection string from the firm's c_firmy row. It returns an empty string
            // when the query returns no data set, and assumes the row exists when one is returned.
            string nazev;
            string usr;
            string pwd;
            string connString = string.Empty;

            DataSet ds = AspeServer.AspeSettings.AspeConfigTabulky.ProvedPrikazVracejiciData("select [server], nazev, win_overeni, usr, pwd from c_firmy where kod = " + code);

            if (ds != null)
            {
                server = ds.Tables[0].Rows[0]["server"].ToString();
                nazev = ds.Tables[0].Rows[0]["nazev"].ToString();
                // object.Equals with a boxed true matches only a bit column read as true. DBNull
                // or false selects SQL login with the stored credentials.
                if (object.Equals(ds.Tables[0].Rows[0]["win_overeni"], true))
                {
                    connString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", server, nazev);
                }
                else
                {
                    // User name and password are stored encoded in c_firmy and are decoded here
                    // before being placed in the connection string.
                    usr = AspeServer.SdileneObjekty.AspeKodovani.DekodujJakoRetezec(ds.Tables[0].Rows[0]["usr"].ToString());
                    pwd = AspeServer.SdileneObjekty.AspeKodovani.DekodujJakoRetezec(ds.Tables[0].Rows[0]["pwd"].ToString());
                    connString = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", server, nazev, usr, pwd);
                }
            }
            return connString;
        }

        /// <summary>
        /// Aktualizace času operace - jedna se o plánované operace
        /// </summary>
        /// <param name="firmCode"></param>
        /// <param name="task"></param>
        private static void updateStartTime(int firmCode, string task)
        {
            // Hands the firm code and the task name ("shrink" or "statistics") to
            // usp_ms_UpdateStartTime. Only automatic runs call this, so a manual run leaves the
            // firm's schedule unchanged.
            SqlParameter[] parameters = AspeServer.AspeSettings.AspeConfigTabulky.VratStoredParams("usp_ms_UpdateStartTime");
            parameters[0].Value = firmCode;
            parameters[1].Value = task;

            AspeServer.AspeSettings.AspeConfigTabulky.ProvedProceduru("usp_ms_UpdateStartTime", parameters);
        }
        /// <summary>
        /// Nastaví v parametrech, které SQL metody se použijí a jak
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="stat"></param>
        /// <param name="index"></param>
        /// <param name="shrink"></param>
        /// <returns></returns>
        private static SqlParameter setCommandParamsForMD(SqlParameterCollection parameters, int stat, int index, int shrink)
        {
            // The three bits tell usp__SYS_udrzba which steps to perform: run uses (0,0,1) for a
            // shrink and (1,1,0) for statistics plus reindex. The ReturnValue parameter receives
            // the procedure's RETURN code once the command has executed.
            parameters.Add("@stat", SqlDbType.Bit).Value = stat;
            parameters.Add("@index", SqlDbType.Bit).Value = index;
            parameters.Add("@shrink", SqlDbType.Bit).Value = shrink;
            SqlParameter paramReturn = parameters.Add("@result", SqlDbType.Int);
            paramReturn.Direction = ParameterDirection.ReturnValue;
            return paramReturn;
        }
        /// <summary>
        /// Kontroluje zda spojeni neni zavrene
        /// </summary>
        /// <param name="conn"></param>
        private static void checkOpenConnection(SqlConnection conn)
        {
            // Any state other than Open, including Broken, is reset by closing first, because Open
            // on a broken connection throws.
            if (conn.State != ConnectionState.Open)
            {
                conn.Close();
                conn.Open();
            }
        }
        /// <summary>
        /// Metoda pro udrzu zaznamu pro logovaní - udržba na serveru
        /// </summary>
        /// <param name="firmCode"></param>
        /// <param name="taskName"></param>
        /// <param name="resultOfTask"></param>
        private static void addLogReport(int firmCode, string taskName, int resultOfTask)
        {
            // Looks the firm name up again for each entry. A return code of 0 prints OK and any
            // other code prints CHYBA, e.g. "<time> - <firm> - shrink => OK".
            object companyName = AspeServer.AspeSettings.AspeConfigTabulky.VratHodnotu("nazev", "c_firmy", "kod = " + firmCode);

            string entry = string.Format("{0} - {1} - {2} => {3}", DateTime.Now, companyName, taskName, resultOfTask == 0 ? "OK" : "CHYBA");

            logs.Add(entry);
        }

        /// <summary>
        /// Metoda pro zapsání zaficeny tasku a vytvoření samotného typu hlášky
        /// </summary>
        private static void writeLogFile()
        {
            // Appends every collected line to the maintenance log file in the log directory. Each
            // failure type is passed to the common error handler, and the writer is closed in
            // finally.
            String fullFilenameMT = AspeSdilene.Tools.CestaProUkladaniLogu + logName;
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(fullFilenameMT, true);

                foreach (string line in logs)
                {
                    sw.WriteLine(line);
                }
            }
            catch (FileNotFoundException f)
            { AspeZpracovaniChyby.ZpracujChybu(null, new System.Threading.ThreadExceptionEventArgs(f)); }
            catch (IOException io)
            { AspeZpracovaniChyby.ZpracujChybu(null, new System.Threading.ThreadExceptionEventArgs(io)); }
            catch (Exception e)
            { AspeZpracovaniChyby.ZpracujChybu(null, new System.Threading.ThreadExceptionEventArgs(e)); }
            finally
            {
                if(sw != null)
                    sw.Close();
            }
        }
        /// <summary>
        /// Metoda pro provedeni samotným operací - URITE
        /// </summary>
        /// <param name="firmCode"></param>
        /// <param name="typeAction"></param>
        /// <param name="isAutomatic"></param>
        private static void run(int firmCode, TypeActionManagementTools typeAction, bool isAutomatic)
        {
            // Runs one maintenance step for one firm against its own database, records the result
            // line and, for automatic runs, updates the schedule. Every exception is passed to the
            // error handler, so one failing firm does not stop the remaining queued tasks.
            using (SqlConnection conn = new SqlConnection(getConnString(firmCode)))
            {
                try
                {
                    SqlCommand executeCommand = null;
                    using (executeCommand = new SqlCommand("usp__SYS_udrzba", conn))
                    {
                        // 6000 seconds, because a shrink or a reindex of a large database can take
                        // a long time.
                        executeCommand.CommandTimeout = timeOutForCommand;
                        object result = null;

                        executeCommand.CommandType = CommandType.StoredProcedure;

                        //rozhodování dle argumentu funkce
                        switch (typeAction)
                        {
                            case TypeActionManagementTools.Shrink://shrink
                                //parametr pro vrácení návratové hodnoty
                                SqlParameter paramReturnUpdate = setCommandParamsForMD(executeCommand.Parameters, 0, 0, 1);

                                checkOpenConnection(conn);

                                executeCommand.ExecuteNonQuery();

                                // A ReturnValue parameter is populated only after ExecuteNonQuery
                                // has returned.
                                result = paramReturnUpdate.Value;
                                if (isAutomatic)
                                {
                                    updateStartTime(firmCode, "shrink");
                                }
                                break;

                            //statistiky a reindexace
                            case TypeActionManagementTools.Reindex:
                                SqlParameter paramReturn = setCommandParamsForMD(executeCommand.Parameters, 1, 1, 0);

                                checkOpenConnection(conn);

                                executeCommand.ExecuteNonQuery();

                                result = paramReturn.Value;

                                if (isAutomatic)
                                {
                                    updateStartTime(firmCode, "statistics");
                                }
                                break;
                        }

                        //pridani zaznamu do managementToolslogu
                        string taskName = getTaskName(typeAction);
                        // If typeAction matched neither case, result stays null and
                        // result.ToString() throws a NullReferenceException, which the first catch
                        // passes to the error handler.
                        addLogReport(firmCode, taskName, int.Parse(result.ToString()));
                    }
                }
                catch (NullReferenceException ex)
                { AspeZpracovaniChyby.ZpracujChybu(null, new System.Threading.ThreadExceptionEventArgs(ex)); }
                catch (SqlException ex)
                { AspeZpracovaniChyby.ZpracujChybu(null, new System.Threading.ThreadExceptionEventArgs(ex)); }
                catch (Exception ex)
                { AspeZpracovaniChyby.ZpracujChybu(null, new System.Threading.ThreadExceptionEventArgs(ex)); }
                finally
                {
                    // Closing and disposing here happens in addition to the using block; both are
                    // allowed on SqlConnection.
                    conn.Close();
                    conn.Dispose();
                }
            }
        }
        /// <summary>
        /// Created lazily by StartThreadForManagementTools on the first timer tick and then kept
        /// for the life of the process.
        /// </summary>
        private static BackgroundWorker bwMT = null;
        /// <summary>
        /// Metoda spustena po dokonceni Async volani...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void bwMT_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Order matters: the lines collected in this run are written before the list is
            // replaced, and the timer restarts only after the run has finished.
            writeLogFile();
            
            timerShrinkOrReindexDB.Start();

            logs.Clear();
            logs = new List<string>();

            //pokud jsou vsechny zaznamy procesu "zpracovano" -> vycistit proud
            if (tasks.All(X => X.Stav == 0))
                tasks.Clear();

            // Set back to null after each run.
            runningTasks = null;

            // Set back to 0 after each run.
            countOfTasks = 0;
        }

        #region TELDAREL Stop
        /// <summary>
        /// Stops the updater service and empties the session registries. If update clients are
        /// still connected, a Yes/No dialog is shown on the server's desktop and No cancels the
        /// whole stop.
        /// </summary>
        public static void StopServer()
        {
            if (ConnectedClientCount > 0)
                if (MessageBox.Show(StringResource.LoadString("strUsersStillConnected") + " (" + ConnectedClientCount.ToString() + ")" + StringResource.LoadString("strWhichAreUpdating"), "Exit", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;

            // Set before the socket is closed, so that when Accept fails the loop condition is
            // already false.
            TerminateThread = true;
            if (listener != null)
                listener.Close();
            if (ClientUpdateMainThread != null)
            {
                // Thread.Abort throws ThreadAbortException inside the accept loop.
                ClientUpdateMainThread.Abort();

                for (int i = 0; i < UpdateThreads.Count; i++)
                {
                    ((THREADSTRUCT)UpdateThreads[i]).socket.Close();
                    ((THREADSTRUCT)UpdateThreads[i]).thread.Abort();
                }
            }
            Bezici_spravci.Clear();
            Bezici_spravci_Archiv.Clear();
            Bezici_uzivatele.Clear();
            Bezici_uzivatele_Archiv.Clear();
            Bezici_firmy.Clear();
        }

        /// <summary>
        /// Binds to the first address the host name resolves to, on TCP port 8890, with a backlog
        /// of 10 pending connections. Each accepted connection is served on its own thread.
        /// </summary>
        static void ClientUpdateMainThreadProc()
        {
            ClientUpdateMainThread.Priority = ThreadPriority.Lowest;

            listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPEndPoint ep = new IPEndPoint(Dns.Resolve(Dns.GetHostName()).AddressList[0], 8890);

            listener.Bind(ep);
            listener.Listen(10);

            ConnectedClientCount = 0;

            UpdateThreads = new ArrayList();

            TerminateThread = false;
            while (!TerminateThread)
            {
                // The socket goes to its thread as the start argument, so it needs no shared field.
                Socket accepted = listener.Accept();

                // A new thread is created for every connection; the shared field only ever holds
                // the most recent one.
                ClientUpdateDiscreteThread = new System.Threading.Thread(ClientUpdateDiscreteThreadProc);

                THREADSTRUCT tmp;
                tmp.socket = accepted;
                // The NetworkStream is created with ownsSocket = true, so closing that stream
                // would also close the socket.
                tmp.stream = new NetworkStream(tmp.socket, true);
                tmp.thread = ClientUpdateMainThread;
                UpdateThreads.Add(tmp);

                // The accepted socket is passed as the start argument, so each thread works on its
                // own connection.
                ClientUpdateDiscreteThread.Start(accepted);
            }
            listener.Close();
        }

        /// <summary>
        /// Serves one updater connection. If the updater executable is missing, it sends a 4-byte
        /// little-endian length followed by a UNC path. Otherwise it runs the executable with "/g",
        /// sends its exit code as 4 bytes, reads one byte and, if that byte is non-zero, sends the
        /// file length as 4 bytes followed by the file contents.
        /// </summary>
        static void ClientUpdateDiscreteThreadProc(object stav)
        {
            Socket acceptedSocket = (Socket)stav;
            NetworkStream stream = new NetworkStream(acceptedSocket, true);

            ConnectedClientCount++;
            
            string StrFilePath = Application.StartupPath + "\\ClientUpdate\\aspe_client_update.exe";

            if (!File.Exists(StrFilePath))
            {
                string uncPath = @"\\" + Dns.GetHostName() + @"\" + StrFilePath;

                byte[] size = new byte[4];
                // Little-endian split of the length: for 300 (0x012C) the bytes are 2C 01 00 00.
                size[0] = (byte)(uncPath.Length & 0xff);
                size[1] = (byte)((uncPath.Length & 0xff00) >> 8);
                size[2] = (byte)((uncPath.Length & 0xff0000) >> 16);
                size[3] = (byte)((uncPath.Length & 0xff000000L) >> 24);
                stream.Write(size, 0, 4);

                byte[] arrUncPath = new byte[uncPath.Length];
                // Each char is cast to byte, which keeps only its low 8 bits, so the path is sent
                // as single-byte text.
                for (int i = 0; i < uncPath.Length; i++) arrUncPath[i] = (byte)uncPath[i];
                stream.Write(arrUncPath, 0, arrUncPath.Length);
            }
            else
            {
                // WaitForExit blocks this connection's thread until the updater has finished, so
                // the exit code is final when it is sent.
                Process p = Process.Start(new ProcessStartInfo(StrFilePath, "/g") { WindowStyle = ProcessWindowStyle.Normal });
                p.WaitForExit();
                
                byte[] size = new byte[4];
                size[0] = (byte)((int)p.ExitCode & 0xff);
                size[1] = (byte)(((int)p.ExitCode & 0xff00) >> 8);
                size[2] = (byte)(((int)p.ExitCode & 0xff0000) >> 16);
                size[3] = (byte)(((int)p.ExitCode & 0xff000000L) >> 24);
                stream.Write(size, 0, 4);

                byte[] ready=new byte[1];
                // One byte from the client decides whether the updater file is sent: zero means no
                // transfer.
                stream.Read(ready, 0, 1);

                if(ready[0] != 0)
                {
                    FileStream fin = File.OpenRead(StrFilePath);

                    byte[] size2 = new byte[4];
                    // Same 4-byte little-endian layout as the exit code; the int cast limits the
                    // length to files under 2 GB.
                    size2[0] = (byte)((int)fin.Length & 0xff);
                    size2[1] = (byte)(((int)fin.Length & 0xff00) >> 8);
                    size2[2] = (byte)(((int)fin.Length & 0xff0000) >> 16);
                    size2[3] = (byte)(((int)fin.Length & 0xff000000L) >> 24);
                    stream.Write(size2, 0, 4);

                    byte[] tmpBuf = new byte[fin.Length];
                    fin.Read(tmpBuf, 0, (int)fin.Length);
                    fin.Close();

                    stream.Write(tmpBuf, 0, tmpBuf.Length);
                }
            }

            stream.Close();

            // Decremented only after the stream is closed, so StopServer counts a client as
            // connected until its transfer has finished.
            ConnectedClientCount--;
        }
        #endregion
        /// <summary>
        /// vrací true - pokud je Server zařízen v singlu
        /// </summary>
        public static bool RezimSingle()
        {
            // The configured mode is stored encoded and decoded here. Only "single" returns true;
            // "network" and any other value return false.
            bool value = false;
            string nRezim = AspeServer.SdileneObjekty.AspeKodovani.DekodujJakoRetezec(AspeServer.SdileneObjekty.ApplicationSetting.Rezim);
            switch (nRezim)
            {
                case "single":
                    value = true;
                    break;

                case "network":
                    value = false;
                    break;

            }
            return value;
        }
        /// <summary>
        /// The server module always reports that its memory must not be released.
        /// </summary>
        public override bool UvolnitPamet
        {
            get
            {
                return false;
            }
        }

        #region Internet

        /// <summary>
        /// Vrací enumerátor identifikátorů běžících firem
        /// (=běží pro ně instance AspeServer.Jadro.modulSpravce).
        /// </summary>   
        public static IEnumerator IDBezicichFirem()
        {
            // Values of Bezici_firmy are firm codes, one per client GUID, so a firm with several
            // sessions appears several times in the enumeration.
            return Bezici_firmy.Values.GetEnumerator();
        }
        /// <summary>
        /// Vrací název firmy podle jejího id nebo prázdný ret. řch.
        /// </summary>
        public static string JmenoFirmy(int id)
        {
            // Reads the firm from the master database on each call through NactiFirmu(int); an
            // unknown id gives an empty string.
            AspeFirma firma = NactiFirmu(id);

            if (firma != null)
                return firma.Popis;

            return string.Empty;
        }
        /// <summary>
        /// Vrací jméno firemní databáze podle jejího id nebo prázdný ret. řch.
        /// </summary>
        public static string Database(int id)
        {
            // Same lookup as JmenoFirmy, returning the database name.
            AspeFirma firma = NactiFirmu(id);

            if (firma != null)
                return firma.Database;

            return string.Empty;
        }
        /// <summary>
        /// Vrací jméno serveru, na kterém je firemní databáze  nebo prázdný ret. řch.
        /// </summary>
        public static string SQLServer(int id)
        {
            // Same lookup as JmenoFirmy, returning the SQL server name.
            AspeFirma firma = NactiFirmu(id);

            if (firma != null)
                return firma.SqlServer;

            return string.Empty;
        }

        /// <summary>
        /// Vrací instanci správce pro běžící firmu konkrétního uživatele (startovanou guid) 
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static modulSpravce VratBezicihoSpravce(string guid)
        {
            // IsArchiv selects the registry, so the same GUID returns the archive manager in
            // archive mode and the normal manager otherwise. An unknown GUID gives null.
            if (AspeServer.SdileneObjekty.IsArchiv)
            {
                if (Bezici_spravci_Archiv.ContainsKey(guid))
                {
                    return (modulSpravce)Bezici_spravci_Archiv[guid];
                }
            }
            else
            {
                if (Bezici_spravci.ContainsKey(guid))
                {
                    return (modulSpravce)Bezici_spravci[guid];
                }
            }
            return null;
        }
        /// <summary>
        /// Vrací první instancu správce pro danou firmu
        /// </summary>
        /// 
        public static modulSpravce VratSpravceBeziciFirmy(int id)
        {
            // Looks the registries up with the firm id as the key, whereas the other methods of
            // this class key them by client GUID.
            if (AspeServer.SdileneObjekty.IsArchiv)
            {
                if (Bezici_spravci_Archiv.ContainsKey(id))
                {
                    return (modulSpravce)Bezici_spravci_Archiv[id];
                }
            }
            else
            {
                if (Bezici_spravci.ContainsKey(id))
                {
                    return (modulSpravce)Bezici_spravci[id];
                }
            }
            return null;
        }
        /// <summary>
        /// Vrací počet uživatelů připojených do daného firemního spravce.
        /// </summary>
        public int PocetUzivateluPrihlasenychDoFirmy(int idFirmy)
        {
            // Counts sessions, not distinct users: with Bezici_firmy values {3, 5, 3} and idFirmy
            // 3 the result is 2.
            int pocet = 0;

            foreach (int kodFirmyPrihlaseneho in Bezici_firmy.Values)
            {
                if (kodFirmyPrihlaseneho == idFirmy)
                    pocet++;
            }

            return pocet;
        }

        #region Spojení s LDAP


        /// <summary>
        /// Odstraní doménu z řetězce (doména je indikována 
        /// lomítkem zpětným (zvoleno dle windows standardu)
        /// </summary>
        /// <param name="s">řetězec ke zpracování</param>
        /// <returns></returns>
        private string TrimDomain(string s)
        {
            if (s.Contains(@"\"))
            {
                string[] ss = s.Split(new Char[] { '\\' });
                if (ss.Length > 1) s = ss[1];
            }
            return s;
        }
        /// <summary>
        /// Escapes LDAP filter special characters as backslash plus two hex digits, e.g. "a*b"
        /// becomes "a\2ab". The backslash is replaced first so that the backslashes added by later
        /// replacements are not escaped again. A null input is returned unchanged.
        /// </summary>
        private static string EscapeLdapFilter(string s)
        {
            if (s == null) return s;
            return s.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }
        /// <summary>
        /// Ověří existenci jména v AD dle požadovaného kritéria
        /// </summary>
        /// <param name="LDAPPath">Cesta k AD ve formatu LDAP://server[:port]/distinguisedName; kde 
        /// :port je volitelný nepovinný parametr </param>
        /// <param name="STRFind">hledaný retezec</param>
        /// <param name="uid_str">Kde - výchozí místo pro hledání. záleží na implementaci AD, výchozí 
        /// je cn i sAMAccountName</param>
        /// <returns>True - nalezeno; false - nenalezeno</returns>
        private bool najdiJmeno(string LDAPPath, string STRFind, string uid_str)
        {
            // An empty uid_str searches both cn and sAMAccountName. Otherwise the configured
            // attribute name is used. Any failure to bind or search counts as not found.
            string vysledek = string.Empty;
            DirectorySearcher dsearch;
            SearchResult result =  null;
            int[] roleUzivatele = new int[0];

            try
            {
                dsearch = new DirectorySearcher
                            (new DirectoryEntry(LDAPPath));

                if (uid_str.Trim() == string.Empty)
                {
                    dsearch.Filter =
                        string.Format("(&(objectClass=user)(|(cn={0})(sAMAccountName={0})))", EscapeLdapFilter(STRFind));
                }
                else
                {
                    // The attribute name comes from the LDAP settings and is inserted as is; only
                    // the searched value goes through EscapeLdapFilter.
                    dsearch.Filter =
                        string.Format("(&(objectClass=user)(|(" +
                                      uid_str.ToString().Trim() + "={0})))", EscapeLdapFilter(STRFind));
                }
                // FindOne returns the first match or null, so duplicate names still count as
                // found.
                result = dsearch.FindOne();
            }
            catch
            {
                //nemohu pripoji k AD
                Trace.WriteLine(
                    string.Format("TELDAREL - Nepodarilo se pripojit na LDAP ({0})!", LDAPPath));
                return false;
            }
            if (result == null)
            {
                //jmeno v AD nenalezeno.
                return false;
            }
            else
            {
                //uzivatel nalezen
                return true;
            }
        }
        /// <summary>
        /// Ověří userName v AD a podle pokynů v AD nastaví uživatelsou roli
        /// </summary>
        /// <param name="LDAPPath">Cesta k AD ve formatu LDAP://server[:port]/distinguisedName; kde 
        /// :port je volitelný nepovinný parametr </param>
        /// <param name="userName">ID uživatele</param>
        /// <param name="propertyName">Jmeno property objektu, ve kterem jsou 
        /// definovany nazvy role ve formatu AD(např. memberOf)</param>
        /// <param name="uidName">Property s identifikačním klíčem uživatele</param>
        /// <param name="jeStopStav"></param>
        /// <returns>Jméno & příjmení uživatele</returns>
        private string nastavRolePodleDomeny(string LDAPPath, string userName, string propertyName, string uidName, bool jeStopStav)
        {
            // Looks the user up in the directory, returns the value of the uidName property, and
            // outside the stop state replaces the user's roles with those of the first role
            // template named after one of the user's groups.
            string vysledek = string.Empty;
            userName = TrimDomain(userName);
            SearchResult result = null;
            int[] roleUzivatele = new int[0];

            try
            {
                try
                {
                    DirectorySearcher dsearch = new DirectorySearcher
                                (new DirectoryEntry(LDAPPath));
                    dsearch.Filter =
                        string.Format("(&(objectClass=user)(|(cn={0})(sAMAccountName={0})))", EscapeLdapFilter(userName));
                    result = dsearch.FindOne();
                }
                catch
                {
                    //nemohu pripoji k AD
                    Trace.WriteLine(
                        string.Format("TELDAREL - Nepodarilo se pripojit na LDAP ({0})!", LDAPPath));
                    // Returning here still runs the outer finally, so outside the stop state the
                    // user's roles are then replaced with the empty array.
                    return vysledek;
                }
                if (result == null)
                {
                    //uzivatel v AD nenalezen.
                    Trace.WriteLine(string.Format("TELDAREL - Uzivatel {0} nebyl nalezen!", userName));
                }
                else
                {
                    //uzivatel nalezen
                    //nahrajeme profil dle role (memberOf = role v AD) - Pouziji pouze prvni, kter
                    //na vstupu
                    DirectoryEntry de = new DirectoryEntry(result.Path);

                    #region ukládaný formát
                    if (de.Properties.Contains(uidName))
                    {
                        // The value of the configured uid property becomes the method's result; if
                        // the property is absent, the result stays empty.
                        vysledek = de.Properties[uidName].Value.ToString();
                        Trace.WriteLine(string.Format("TELDAREL - Property {0} = {1}!", uidName, vysledek));
                    }
                    else
                        Trace.WriteLine(string.Format("TELDAREL - Property {0} nebyla nalezena!", uidName));

                    PropertyValueCollection roles = null;
                    if (de.Properties.Contains(propertyName))
                    {
                        roles = de.Properties[propertyName];
                    }
                    else
                        Trace.WriteLine(string.Format("TELDAREL - Property {0} nebyla nalezena!", propertyName));

                    // In the stop state groups are not read at all, and the finally block also
                    // leaves the stored roles untouched.
                    if (roles != null && !jeStopStav)
                    {
                        ArrayList rlist = new ArrayList();
                        // za kazdou CN hledame odpoveidajici uid role
                        for (int i = 0; i < roles.Count; i++)
                        {
                            // Each group entry is a distinguished name. Only its first CN
                            // component is kept, uppercased: "CN=Planners,OU=G,DC=x" gives
                            // "PLANNERS".
                            string str = roles[i].ToString().Trim().ToUpper();
                            //prechod na properties CN vlastnictvi dani role
                            string[] tmp = str.Split(new char[] { ',' });
                            foreach (string s in tmp)
                                if (s.StartsWith("CN="))
                                {
                                    rlist.Add(s.Substring(3));
                                    break;
                                }
                        }
                        if (rlist.Count > 0)
                        {
                            // The role templates are matched by uppercased, trimmed name.
                            // Hashtable order is not defined, so when several templates match,
                            // which one is chosen is not predictable.
                            Hashtable dbroles = modulAspeSpravce.SeznamSablonRoli;

                            int nactenasablona = -1;
                            foreach (int tmpint in dbroles.Keys)
                            {
                                string tmpString = dbroles[tmpint].ToString().Trim().ToUpper();
                                if (rlist.Contains(tmpString))
                                {
                                    Trace.WriteLine("TELDAREL - Nahrana prava z role " + tmpString);
                                    nactenasablona = tmpint;
                                    break;
                                }
                            }
                            // Only a positive template code is applied; a template whose key is 0
                            // or negative is treated as not found.
                            if (nactenasablona > 0)
                            {
                                roleUzivatele = modulAspeSpravce.SeznamRoliSablony(nactenasablona);
                            }
                            else
                            {
                                Trace.WriteLine("TELDAREL - Zadna role nebyla v sablonach nalezena!");
                                Trace.WriteLine("Seznam roli:");
                                foreach (string str in rlist)
                                    Trace.WriteLine(str);
                            }
                        }
                    }
                    #endregion
                }
            }
            finally
            {
                // Outside the stop state the stored roles are always overwritten, including with
                // an empty array when the user, the group property or a matching template was not
                // found.
                if (!jeStopStav)
                {
                    modulAspeSpravce.AktualizujRoleUzivatele(
                        modulAspeSpravce.KodAktualnihoUzivatele, roleUzivatele);
                    modulAspeSpravce.RefreshRoleUzivatele(
                        modulAspeSpravce.KodAktualnihoUzivatele);
                }
            }

            return vysledek;
        }


        /// <summary>
        /// Ověří existenci uživatele v AD podle nastavení LDAP
        /// </summary>
        /// <param name="STRFind">hledaný řetězec</param>
        /// <returns></returns>
        public bool NajdiUIDvAD(string STRFind)
        {
            // Reads the LDAP path and uid attribute from the current firm's settings and checks
            // only whether a user exists; no roles are changed.
            string LDAPPath; string PropertyName; string UIDName; string ReferalChasing;
            modulAspeSpravce.VratLDAPNastaveni(out LDAPPath, out PropertyName, out UIDName, out ReferalChasing);
            return najdiJmeno(LDAPPath, STRFind, UIDName);
        }

        #endregion

        #region Stop Systém
        /// <summary>
        /// Zajistí zaslání zprávy dané firmě.
        /// </summary>
        /// <param name="message">Zpráva</param>
        /// <param name="kod_firmy">kód firmy, které se zpráva odesílá</param>
        public void ZasliZpravuTeldarelSTOP(string message, int kod_firmy)
        {
            // Keys of Bezici_uzivatele have the form "user-firm", so "12-3" is user 12 in firm 3.
            // Every registered user of the given firm receives the message.
            foreach (string guid in Bezici_uzivatele.Keys)
            {
                string[] m = guid.Split(new Char[] { '-' });
                int kodUzivatele = Convert.ToInt32(m[0]);
                int kodFirmy = Convert.ToInt32(m[1]);
                if (kod_firmy == kodFirmy)
                {
                    SendMessage(kodFirmy, kodUzivatele, message);
                }
            }
        }

        /// <summary>
        /// True only when g_param.stav_systemu is non-null and equal to the int 1. A missing row, a
        /// different type or any exception gives false.
        /// </summary>
        public bool ZjistiZdaJeTeldarelSTOP()
        {
            try
            {
                string[] par = new string[] { "stav_systemu" };
                DataSet systemStavGP = modulAspeSpravce.VratHodnotyZGparam(par);

                if (systemStavGP != null && systemStavGP.Tables.Count > 0 &&
                    systemStavGP.Tables[0].Rows.Count > 0 &&
                    systemStavGP.Tables[0].Rows[0]["stav_systemu"] != DBNull.Value &&
                      (int)systemStavGP.Tables[0].Rows[0]["stav_systemu"] == 1)
                {
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Runs the export procedure with the current user's UID and the year, with the command
        /// timeout raised to 1800 s for the call. A data set without tables is returned as null.
        /// </summary>
        public DataSet OdesliSPPTeldarelStop(int rok)
        {
            DataSet spp = null;

            try
            {
                modulAspeSpravce.AspeTabulky.TimeOutNastav(1800);

                SqlParameter[] parametry = modulAspeSpravce.AspeTabulky.VratStoredParams("USP_TELDAREL_EXPORT_VECNEHO_PLANU");
                parametry[0].Value = modulAspeSpravce.AspeUzivatele.UIDAktualnihoUzivatele;
                parametry[1].Value = rok;

                spp = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("USP_TELDAREL_EXPORT_VECNEHO_PLANU", parametry);
                modulAspeSpravce.AspeTabulky.TimeOutReset();
            }
            catch (Exception e)
            {
                throw e;
            }

            if (spp.Tables.Count > 0)
            {
                return spp;
            }
            else
                return null;
        }


        /// <summary>
        /// Switches the firm into the stop state. It sets stav_systemu to 1, drops inactive
        /// sessions, closes every client of the firm, sweeps again, backs up all role assignments
        /// and deletes the HARM_edit and VP_edit roles of every user who lacks the PLANOVAC role.
        /// The backup has to precede the delete, because VypniAkciTeldarelStop restores from it.
        /// </summary>
        public void ProvedAkciTeldarelSTOP(int kod_firmy)
        {
            string[] par = new string[] { "kod", "stav_systemu", "razitko" };
            DataSet systemStavGP = modulAspeSpravce.VratHodnotyZGparam(par);

            // Only the first row of the settings result is changed. The table is renamed to
            // g_param before the update call, as every update in this class does.
            systemStavGP.Tables[0].Rows[0]["stav_systemu"] = 1;
            systemStavGP.Tables[0].TableName = "g_param";
            modulAspeSpravce.AspeTabulky.AktualizujVety(systemStavGP);

            // The first sweep removes dead sessions so that only live ones are walked below.
            OtestujAOdpojNeaktivniSpravce(true); // Odpojeni

            ArrayList aktivniUzivatele = new ArrayList();
            SortedList spravci = new SortedList();

            // Bezici_firmy shares the GUID keys of Bezici_spravci and maps each to a firm code,
            // which selects the sessions of the target firm.
            foreach (string guid in Bezici_spravci.Keys)
            {
                if (Bezici_firmy.Contains(guid))
                {
                    if (kod_firmy == Convert.ToInt32(Bezici_firmy[guid]))
                    {
                        spravci = ((modulSpravce)Bezici_spravci[guid]).VratKodyPrihlasenychUzivatelu;
                        foreach (int kod in spravci.Keys)
                        {
                            ((SpravceUzivatelu.Uzivatel)spravci[kod]).CloseClient();
                        }
                    }
                }
            }

            // The second sweep removes the managers that have no users left after CloseClient.
            OtestujAOdpojNeaktivniSpravce(true);

            //Zaloha tabulky g_seznamRoliUzivateleZaloha
            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"
			TRUNCATE TABLE g_SeznamRoliUzivateleZaloha
			insert into g_SeznamRoliUzivateleZaloha (k_uzivatele,k_role)
			select k_uzivatele,k_role from g_SeznamRoliUzivatele");

            // Users holding PLANOVAC keep their edit roles; for everyone else both edit roles are
            // removed.
            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"DELETE        g_seznamRoliUzivatele
			FROM        g_seznamRoliUzivatele        INNER JOIN c_Role on (g_seznamRoliUzivatele.k_role = c_role.kod)
			WHERE        ( c_role.role = 'HARM_edit' OR c_role.role = 'VP_edit' )
			AND        g_seznamRoliUzivatele.k_uzivatele not in (        -- skupina planocacu
			SELECT        g_seznamRoliUzivatele.k_uzivatele
			FROM        g_seznamRoliUzivatele        INNER JOIN c_Role on (g_seznamRoliUzivatele.k_role = c_role.kod)
			WHERE        c_role.role = 'PLANOVAC' )");
        }

        /// <summary>
        /// Obnoví uživateli práva HARM_edit a VP_edit ze zálohy
        /// </summary>
        /// <param name="kodUzivatele"></param>
        public void PriradPuvodniPravaPracovnikaTeldarelStop(int kodUzivatele)
        {
            // Restores at most one backed-up row each for HARM_edit and VP_edit. Setting kod to -1
            // before ZalozNovouVetu makes the row go in as a new record instead of reusing the
            // backup's key.
            DataSet danaVetaZaloha =
                modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"
			select kod, k_uzivatele, k_role from g_SeznamRoliUzivateleZaloha where k_role = 
			(select kod from c_role where role = 'HARM_edit') and k_uzivatele = " + kodUzivatele.ToString());

            if (danaVetaZaloha != null &&
                danaVetaZaloha.Tables.Count > 0 &&
                danaVetaZaloha.Tables[0].Rows.Count > 0)
            {
                danaVetaZaloha.Tables[0].Rows[0]["kod"] = -1;
                danaVetaZaloha.Tables[0].TableName = "g_SeznamRoliUzivatele";
                modulAspeSpravce.AspeTabulky.ZalozNovouVetu(danaVetaZaloha, true);
            }

            DataSet danaVetaZaloha2 =
                modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"
			select kod, k_uzivatele, k_role from g_SeznamRoliUzivateleZaloha where k_role = 
			(select kod from c_role where role = 'VP_edit') and k_uzivatele = " + kodUzivatele.ToString());

            if (danaVetaZaloha2 != null &&
                danaVetaZaloha2.Tables.Count > 0 &&
                danaVetaZaloha2.Tables[0].Rows.Count > 0)
            {
                danaVetaZaloha2.Tables[0].Rows[0]["kod"] = -1;
                danaVetaZaloha2.Tables[0].TableName = "g_SeznamRoliUzivatele";
                modulAspeSpravce.AspeTabulky.ZalozNovouVetu(danaVetaZaloha2, true);
            }
        }

        public void OdeberPravaPracovnikaTeldarelStop(int kodUzivatele)
        {
            // Two DELETE statements are sent in one batch, both keyed by the same user code.
            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(@"
			delete  from g_SeznamRoliUzivatele where k_role = (select kod from c_role where role = 'HARM_edit') and k_uzivatele = {0}
			delete  from g_SeznamRoliUzivatele where k_role = (select kod from c_role where role = 'VP_edit') and k_uzivatele = {1}",
                        kodUzivatele.ToString(), kodUzivatele.ToString()));
        }

        public bool JeUzivatelPlanovac(int kod_uzivatele)
        {
            try
            {
                // A user counts as a planner when at least one assignment of the PLANOVAC role
                // exists; any error gives false.
                DataSet set = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"
			select * from g_SeznamRoliUzivatele where k_role = 
			(select kod from c_role where role = 'PLANOVAC')and k_uzivatele = " + kod_uzivatele.ToString());

                if (set != null && set.Tables.Count > 0 &&
                    set.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Reverses the stop state. It follows the same sequence of clearing the flag, sweeping and
        /// closing clients, then truncates g_SeznamRoliUzivatele and refills it from the backup
        /// table. Any role change made during the stop state is therefore lost.
        /// </summary>
        public void VypniAkciTeldarelStop(int kod_firmy)
        {
            string[] par = new string[] { "kod", "stav_systemu", "razitko" };
            DataSet systemStavGP = modulAspeSpravce.VratHodnotyZGparam(par);

            // Only the first row is changed, as in ProvedAkciTeldarelSTOP.
            systemStavGP.Tables[0].Rows[0]["stav_systemu"] = 0;
            systemStavGP.Tables[0].TableName = "g_param";
            modulAspeSpravce.AspeTabulky.AktualizujVety(systemStavGP);

            OtestujAOdpojNeaktivniSpravce(true); ;

            ArrayList aktivniUzivatele = new ArrayList();
            SortedList spravci = new SortedList();

            foreach (string guid in Bezici_spravci.Keys)
            {
                if (Bezici_firmy.Contains(guid))
                {
                    if (kod_firmy == Convert.ToInt32(Bezici_firmy[guid]))
                    {
                        spravci = ((modulSpravce)Bezici_spravci[guid]).VratKodyPrihlasenychUzivatelu;
                        foreach (int kod in spravci.Keys)
                        {
                            ((SpravceUzivatelu.Uzivatel)spravci[kod]).CloseClient();
                        }
                    }
                }
            }


            OtestujAOdpojNeaktivniSpravce(true);

            //Obnova tabulky g_SeznamRoliUzivatele ze zalohy
            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"
			TRUNCATE TABLE g_SeznamRoliUzivatele
			insert into g_SeznamRoliUzivatele (k_uzivatele,k_role)
			select k_uzivatele,k_role from g_SeznamRoliUzivateleZaloha");
        }

        public DataSet VratSeznamUzivateluProTeldarelStop()
        {
            // The result combines workers linked to a user with users of typ 1 (names decoded,
            // with a kontrola flag set when the backup holds an edit role for them) into a
            // "uzivatele" table. A second table, "kodyTechKteriMohouEditovat", lists user codes
            // that currently hold an edit role.
            DataSet set1 =
                modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"select k_uzivatel as kod, jmeno, prijmeni from c_pracovnici where k_uzivatel is not null");

            DataSet set2 =
                modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"
                        select kod, jmeno, case  when exists (select top 1 za.kod from g_SeznamRoliUzivateleZaloha za where cu.kod = za.k_uzivatele 
                        and k_role in (select kod from c_role where role = 'HARM_edit' or role = 'VP_edit')
                        )  then Cast(1 as bit)
                        else Cast(0 as bit)
                        end as 'kontrola'
                        from c_Uzivatele cu
                        where typ = 1");

            foreach (DataRow row in set2.Tables[0].Rows)
            {
                // Names in c_Uzivatele are stored encoded and are decoded before the tables are
                // merged.
                row["jmeno"] = AspeServer.SdileneObjekty.AspeKodovani.DekodujJakoRetezec(row["jmeno"].ToString());
            }

            if (set2 != null && set2.Tables.Count > 0)
            {
                // AcceptChanges marks the decoded rows as unchanged, so they merge as plain data
                // and not as pending edits.
                set2.AcceptChanges();
                // Adds an empty prijmeni column so that the users' table has the same columns as
                // the workers' table; the extra kontrola column is added to set1 by Merge.
                set2.Tables[0].Columns.Add("prijmeni");
                set1.Tables[0].Merge(set2.Tables[0]);
            }

            DataSet anotherOne = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"select distinct rrole.k_uzivatele
                        from g_SeznamRoliUzivatele as rrole inner join c_Role on (rrole.k_role = c_role.kod)
                        --where rrole.k_uzivatele = 20
                        where  (c_role.role = 'HARM_edit' or c_role.role = 'VP_edit')");

            anotherOne.Tables[0].TableName = "kodyTechKteriMohouEditovat";
            set1.Tables[0].TableName = "uzivatele";
            // A DataTable can belong to only one DataSet, so a copy is added rather than the table
            // itself.
            set1.Tables.Add(anotherOne.Tables[0].Copy());

            return set1;
        }
        #endregion
        #endregion

        /// <summary>
        /// Vrací, zda se má použít jméno stroje klienta
        /// </summary>
        /// <returns></returns>
        public bool VratPouzijMachineNameClienta()
        {
            // Only the exact setting value "1" enables use of the client machine name.
            if (AspeServer.SdileneObjekty.ApplicationSetting.UseClientMachineName == "1") return true;
            return false;
        }

        public string VratIPClienta()
        {
            // The client IP is expected in the "ClientIP" call-context slot. A missing value or
            // one that is not an IPAddress gives an empty string.
            object retVar = CallContext.GetData("ClientIP");
            if (retVar == null || !(retVar is System.Net.IPAddress))
            {
                return string.Empty;
            }
            else
            {
                return ((System.Net.IPAddress)retVar).ToString();
            }
        }

        /// <summary>
        /// Logs a client into a firm and returns its manager. Under a named mutex it sweeps
        /// inactive sessions (normal mode only), replaces the login name with the Windows identity
        /// where allowed, and creates and registers the manager. In the stop mode it then sets the
        /// user's UID and roles from the directory and appends a CSV line; with the login switch on
        /// it writes the login event.
        /// </summary>
        public AspeServer.Interface.ImodulSpravce PrihlasUzivatele(
             int id_firmy, AspeSdilene.Struct.LoginInfo loginInfo, RemoteClient.RemoteClient client_objekt)
        {
            modulSpravce spravce = null;

            bool locked = false;
            // Up to 30 attempts, each waiting one second for the mutex. If none succeeds the loop
            // ends without an exception and spravce stays null.
            for (int loginCounter = 0; !locked && loginCounter < 30; loginCounter++)
            {
                bool ownsMutex;
                // The named mutex is system-wide, so logins from every process on the machine that
                // uses this name are serialized. When it already exists, createdNew is false and
                // WaitOne waits for it.
                using (Mutex mutexPrihlasovani = new Mutex(true, "MutexPrihlasovani", out ownsMutex))
                {
                    if (!ownsMutex)
                        ownsMutex = mutexPrihlasovani.WaitOne(1000, false);
                    if (ownsMutex)
                    {
                        try
                        {
                            if (!AspeServer.SdileneObjekty.IsArchiv)
                                OtestujAOdpojNeaktivniSpravce(client_objekt.IDProcesu == -99099 ? false : true);

                            //Pokud se jemna existuje a jmena se shoduji tak prirazuji windows authentication, jinak je jmeno zadane computerem
                            IIdentity ii = Thread.CurrentPrincipal.Identity;
                            // Only an NTLM-authenticated caller asking for automatic Windows login
                            // gets its Windows identity substituted for the supplied name.
                            if (ii.IsAuthenticated && ii.AuthenticationType == "NTLM" && loginInfo.AuthType == AspeSdilene.Enums.AuthenticationType.WindowsAutentificationAuto)
                            {
                                loginInfo.Jmeno = ii.Name;
                            }

                            NactiFirmu(id_firmy, ref spravce, loginInfo, client_objekt);
                        }
                        catch (System.Exception e)
                        {
                            throw e;
                        }
                        finally
                        {
                            // Released in finally, and locked set to true, so a failed login also
                            // ends the retry loop; the exception then propagates to the caller.
                            mutexPrihlasovani.ReleaseMutex();
                            locked = true;
                        }
                    }
                }
            }

            #region Stop System
            // Zde probiha test jestli TELDAREL Stop probiha a pokud ano test zalogovaného uživatele zda má práva vložit data do SPP.
            if (loginInfo.AuthType == AspeSdilene.Enums.AuthenticationType.WindowsAutentificationAuto && modulAspeSpravce.TELDAREL)
            {
                string LDAPPath; string PropertyName; string UIDName; string ReferalChasing;
                modulAspeSpravce.VratLDAPNastaveni(out LDAPPath, out PropertyName, out UIDName, out ReferalChasing);

                // Passing the stop state tells nastavRolePodleDomeny to leave roles alone; the
                // returned directory UID becomes the current user's UID.
                string strUid = nastavRolePodleDomeny(LDAPPath, loginInfo.Jmeno, PropertyName, UIDName, ZjistiZdaJeTeldarelSTOP());
                AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeUzivatele.NastavUIDAktualnihoUzivatele(strUid);

                //Logování přihlášení do TELDAREL
                string nLogPath = null;

                // Uses the configured LDAP log folder when it exists. Otherwise the default log
                // path is cut right after the file name, so anything following the name is
                // dropped.
                if (Directory.Exists(AspeServer.SdileneObjekty.ApplicationSetting.LDAP_log_path))
                    nLogPath = AspeServer.SdileneObjekty.ApplicationSetting.LDAP_log_path + "\\LDAP_Logins.CSV";
                else
                    nLogPath = AspeSdilene.Tools.VratCestuProUkladaniLogu("LDAP_Logins.CSV").Remove(AspeSdilene.Tools.VratCestuProUkladaniLogu("LDAP_Logins.CSV").LastIndexOf("LDAP_Logins.CSV")
                                                                                                             + "LDAP_Logins.CSV".Length);

                // The write is tried at most 11 times, 100 ms apart: the attempt made when
                // pocetPokusu is 10 clears the flag first and is the last one.
                bool slucka = true;
                int pocetPokusu = 0;
                do
                {
                    try
                    {
                        if (pocetPokusu == 10)
                            slucka = false;

                        pocetPokusu++;

                        StreamWriter stream = new StreamWriter(nLogPath, true);

                        // The line is "yyyy.MM.dd;HH:mm:ss;machine;uid". The machine name is that
                        // of the server process, not of the client.
                        stream.WriteLine(string.Format("{0};{1};{2};{3}",
                                                        DateTime.Now.ToString("yyyy") + "." + DateTime.Now.ToString("MM") + "." + DateTime.Now.ToString("dd"),
                                                        DateTime.Now.ToString("HH") + ":" + DateTime.Now.ToString("mm") + ":" + DateTime.Now.ToString("ss"),
                                                        Environment.MachineName,
                                                        strUid));
                        stream.Close();

                        slucka = false;
                    }
                    catch
                    {
                        Thread.Sleep(100);
                    }
                }
                while (slucka);
            }

            else if (loginInfo.AuthType == AspeSdilene.Enums.AuthenticationType.Aspe && modulAspeSpravce.TELDAREL)
            {
                // For built-in authentication in the stop mode, the UID becomes the user's login
                // name behind a fixed prefix and a backslash.
                AspeSdilene.AspeStorage tmp;
                if (AspeServer.SdileneObjekty.IsArchiv)
                {
                    tmp = (AspeSdilene.AspeStorage)CallContext.GetData("AASPE");
                }
                else
                {
                    tmp = (AspeSdilene.AspeStorage)CallContext.GetData("ASPE");
                }
                // The user's code comes from the slot that NactiFirmu filled for this login.
                int code = tmp.Kod;
                String login = spravce.AspeUzivatele.JmenoUzivatele(tmp.Kod, id_firmy);
                modulAspeSpravce.AspeUzivatele.NastavUIDAktualnihoUzivatele("ASPE\\" + login);
            }
            #endregion

            if (Switches.LoginSwitch.Enabled)
            {
                AspeSdilene.AspeStorage tmp;
                if (AspeServer.SdileneObjekty.IsArchiv)
                {
                    tmp = (AspeSdilene.AspeStorage)CallContext.GetData("AASPE");
                }
                else
                {
                    tmp = (AspeSdilene.AspeStorage)CallContext.GetData("ASPE");
                }
                int code = tmp.Kod;
                String login = spravce.AspeUzivatele.JmenoUzivatele(tmp.Kod, id_firmy);

                // For users not logged in through automatic Windows login, the logged name becomes
                // "surname firstname" from their worker record when either part is present:
                // surname "S" with no first name gives "S ".
                if (spravce.AspeUzivatele.VratUzivatele(tmp.Kod, id_firmy).TypeOfAuthentication != AspeSdilene.Enums.AuthenticationType.WindowsAutentificationAuto)
                {
                    Object[] tmpObject = spravce.AspeUzivatele.VratUzivatele(tmp.Kod, id_firmy).VlastnostiPracovnika(new string[] { "prijmeni", "jmeno" });
                    if (tmpObject[0] != System.DBNull.Value || tmpObject[1] != System.DBNull.Value)
                        login = (tmpObject[0] == System.DBNull.Value ? "" : (string)tmpObject[0] + " ") + (tmpObject[1] == System.DBNull.Value ? "" : (string)tmpObject[1]);
                }

                Logging.LogOut(AspeServer.Switches.LoginSwitch.Enabled,
                    "modulAspeServer.PrihlasUzivatele", "** " + login + " ** kod uzivatele: " + code.ToString());
                // Writes the LogIn event to the user-activity log with the display name.
                LogInOut(modulAspeServer.LogInLogOut.LogIn, login);
            }
            return spravce;
        }

        /// <summary>
        /// Vytvoří správce pro zadanou firmu a přihlásí do něj uživatele
        /// </summary>
        /// <param name="id_firmy"></param>
        /// <param name="spravce"></param>
        /// <param name="loginInfo"></param>
        /// <param name="client_objekt"></param>
        private void NactiFirmu(int id_firmy, ref modulSpravce spravce, AspeSdilene.Struct.LoginInfo loginInfo, RemoteClient.RemoteClient client_objekt)
        {
            // Looks up the firm and, if it exists, prepares the session before the manager is
            // built.
            AspeFirma firma = NactiFirmu(id_firmy);
            
            if (firma != null)
            {
                // tady se vytváří session - odpovídající správci aspe pro zadanou firmu
                AspeSdilene.AspeStorage addingStorage = new AspeSdilene.AspeStorage();
                // A fresh AspeStorage is stored in the slot for this call before the manager is
                // built, so code running later in the same call sees this firm and client GUID.
                addingStorage.ID_firmy = id_firmy;
                addingStorage.ClientGuid = loginInfo.ClientGuid;
                if (AspeServer.SdileneObjekty.IsArchiv)
                {
                    CallContext.SetData("AASPE", addingStorage);
                }
                else
                {
                    CallContext.SetData("ASPE", addingStorage);
                }

                spravce = new modulSpravce(firma.SqlServer,
                                           firma.Database,
                                           firma.Admin,
                                           firma.Heslo,
                                           firma.Security,
                                           id_firmy,
                                           licence);
                if (AspeServer.SdileneObjekty.IsArchiv)
                {
                    // SortedList.Add throws on a duplicate key, so a client GUID can hold only one
                    // manager per registry at a time.
                    Bezici_spravci_Archiv.Add(loginInfo.ClientGuid, spravce);
                }
                else
                {
                    Bezici_spravci.Add(loginInfo.ClientGuid, spravce);
                    Bezici_firmy.Add(loginInfo.ClientGuid, id_firmy);
                    // Records each firm once by its description, for as long as the process runs.
                    if (!Seznam_Nekdy_bezicich_firem.Contains(firma.Popis))
                    {
                        Seznam_Nekdy_bezicich_firem.Add(firma.Popis, firma.ID);
                    }
                }
                try
                {
                    // If the user's login into the manager fails, the registrations made above are
                    // undone before the exception is rethrown.
                    spravce.PrihlasUzivatele(loginInfo, client_objekt, id_firmy);
                }
                catch (System.Exception)
                {
                    if (AspeServer.SdileneObjekty.IsArchiv)
                    {
                        Bezici_spravci_Archiv.Remove(loginInfo.ClientGuid);
                    }
                    else
                    {
                        // Only a normal-mode failure frees the call-context slot.
                        CallContext.FreeNamedDataSlot("ASPE");
                        Bezici_spravci.Remove(loginInfo.ClientGuid);
                        Bezici_firmy.Remove(loginInfo.ClientGuid);
                    }
                    throw;
                }
            }
            else
            {
                // An unknown firm id is reported with the "firm not found" error.
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.Aspe_Jadro_modulAspeServer_FirmaNebylaNalezena,
                AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.Aspe_Jadro_modulAspeServer_FirmaNebylaNalezena));
            }
        }

        /// <summary>
        /// Kontroluje nečinnost uživatele a logouti jej.
        /// </summary>
        /// <param name="neodpojujProcesServeru">true => neodpojuje uživatele procesu serveru</param>
        private void OtestujAOdpojNeaktivniSpravce(bool neodpojujProcesServeru)
        {
            // Works in two passes. First, for each session it collects users with more than one
            // module and an inactive client connection, logs them out of every module and removes
            // them. Sessions with no users, or where such users were found, become candidates.
            // Second, each candidate with zero remaining users is removed from every registry.
            ArrayList aktivniFirmy = new ArrayList();

            SortedList uzivateleKOdpojeni = new SortedList();

            foreach (string clientGuid in Bezici_spravci.Keys)
            {
                modulSpravce spravce = (modulSpravce)Bezici_spravci[clientGuid];
                uzivateleKOdpojeni.Clear();
                SortedList seznamPrihlasenychUzivatelu = spravce.VratKodyPrihlasenychUzivatelu;
                if (seznamPrihlasenychUzivatelu.Count > 0)
                {
                    foreach (int kod in seznamPrihlasenychUzivatelu.Keys)
                    {
                        SpravceUzivatelu.Uzivatel uz = (SpravceUzivatelu.Uzivatel)seznamPrihlasenychUzivatelu[kod];
                        // Users with at most one logged-in module are never disconnected by this
                        // sweep.
                        if (uz.PocetPrihlasenychModulu > 1)
                        {
                            if (!uz.JeSpojeniNaKlientaAktivni)
                            {
                                // With neodpojujProcesServeru true, users whose PID is -99099 are
                                // kept; with false, no user is exempted.
                                if (!(neodpojujProcesServeru ? uz.PID == -99099 : false))
                                {
                                    uzivateleKOdpojeni.Add(kod, uz);
                                    if (!aktivniFirmy.Contains(clientGuid))
                                        aktivniFirmy.Add(clientGuid);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A session without users is always a candidate and is removed in the second
                    // pass.
                    aktivniFirmy.Add(clientGuid);
                }
                foreach (SpravceUzivatelu.Uzivatel uz in uzivateleKOdpojeni.Values)
                {
                    if (uz.JeModulPrihlasen(MODULY.modulSpravce))
                    {
                        // Only users who are still logged into the manager module are logged out
                        // of all modules and then removed from the manager's user list.
                        uz.OdhlasVsechnyModuly();
                        if (uz.PocetPrihlasenychModulu <= 0)
                        {
                            if (AspeServer.Switches.RemotePrvek.Enabled && Bezici_firmy.Contains(uz.LoginInfo.ClientGuid))
                            {
                                AspeVratInterface.OdhlasPrvkyUzivatele(uz.Kod, (int)Bezici_firmy[uz.LoginInfo.ClientGuid]);
                            }
                            spravce.AspeUzivatele.OdstranUzivatele(uz);
                        }
                    }
                }
            }
            foreach (string guid in aktivniFirmy)
            {
                if (((modulSpravce)Bezici_spravci[guid]).PocetPrihlasenychUzivatelu == 0)
                {
                    // ClearAllPools empties the connection pools of the whole process, so
                    // connections for every firm are affected, not only this session's.
                    SqlConnection.ClearAllPools();
                    Bezici_spravci_Archiv.Remove(guid);
                    Bezici_spravci.Remove(guid);
                    Bezici_firmy.Remove(guid);
                    if (Archiv.Contains(guid))
                    {
                        (Archiv[guid] as SortedList).Clear();
                    }
                    Archiv.Remove(guid);
                }
            }
        }
        /// <summary>
        /// Logs the calling client out of its manager. The names for the log are read first,
        /// because the user is gone afterwards. When the last user leaves, the session is removed
        /// from every registry. An empty GUID does nothing, and an unregistered GUID throws "firm
        /// not found".
        /// </summary>
        public override void OdhlasAktualnihoUzivatele()
        {
            modulSpravce spravce;
            modulSpravce tmpSpravceArchiv = null;
            string guid = AspeServer.SdileneObjekty.IDSpravceVolajicihoUzivatele;
            if (guid != "")
            {
                if (Bezici_spravci.Contains(guid))
                {
                    try
                    {
                        String login = "";
                        String login_Asociation = "";
                        Int32 kod = 0;
                        spravce = (modulSpravce)Bezici_spravci[guid];
                        if (Bezici_spravci_Archiv.Contains(guid))
                        {
                            tmpSpravceArchiv = (modulSpravce)Bezici_spravci_Archiv[guid];
                        }

                        if (Switches.LoginSwitch.Enabled)
                        {
                            login = spravce.AspeUzivatele.JmenoAktualnihoUzivatele;
                            kod = AspeServer.SdileneObjekty.KodVolajicihoUzivatele;
                            DataSet set = spravce.AspeTabulky.VratDataTabulky("c_pracovnici", new string[] { "prijmeni", "jmeno" }, "k_uzivatel = " + kod);
                            if (set != null && set.Tables.Count > 0 && set.Tables[0].Rows.Count > 0)
                            {
                                // Builds "surname firstname " with a trailing space from the
                                // worker record; without a worker record the login name is used.
                                login_Asociation = (set.Tables[0].Rows[0][0] == System.DBNull.Value ? "" : (string)set.Tables[0].Rows[0][0] + " ") + (set.Tables[0].Rows[0][1] == System.DBNull.Value ? "" : (string)set.Tables[0].Rows[0][1] + " ");
                            }
                            else
                            {
                                login_Asociation = login;
                            }
                        }

                        spravce.OdhlasAktualnihoUzivatele();
                        
                        // The last user leaving removes the session from the normal and archive
                        // registries and clears its archive list.
                        if (spravce.PocetPrihlasenychUzivatelu == 0)
                        {
                            SqlConnection.ClearAllPools();
                            Bezici_spravci.Remove(guid);
                            Bezici_spravci_Archiv.Remove(guid);
                            Bezici_firmy.Remove(guid);
                            if (Archiv.Contains(guid))
                            {
                                (Archiv[guid] as SortedList).Clear();
                            }
                            Archiv.Remove(guid);
                        }
                        // By this point the session may already be removed, in which case
                        // modulAspeSpravce falls back to the last manager any caller resolved.
                        if (modulAspeSpravce.UvolnitPamet)
                        {
                            DataSet gParam = spravce.VratHodnotyZGparam(new String[] { "archiv_db, kontrolni_db, archiv_CS" });
                        
                            spravce.ClearTabulky();
                        
                            if (tmpSpravceArchiv != null)
                                tmpSpravceArchiv.ClearTabulky();

                            if (AspeServer.Switches.RemotePrvek.Enabled)
                            {
                                AspeVratInterface.OdhlasPrvkyUzivatele(AspeServer.SdileneObjekty.KodVolajicihoUzivatele, AspeServer.SdileneObjekty.IDfirmyVolajicihoUzivatele);
                                // Each of the three settings columns that holds an int is treated
                                // as a further firm id from which the user's remote elements are
                                // logged out.
                                if (gParam != null && gParam.Tables.Count > 0 && gParam.Tables[0].Rows.Count > 0 && gParam.Tables[0].Rows[0][0] is Int32)
                                {
                                    AspeVratInterface.OdhlasPrvkyUzivatele(AspeServer.SdileneObjekty.KodVolajicihoUzivatele, (Int32)gParam.Tables[0].Rows[0][0]);
                                }
                                if (gParam != null && gParam.Tables.Count > 0 && gParam.Tables[0].Rows.Count > 0 && gParam.Tables[0].Rows[0][1] is Int32)
                                {
                                    AspeVratInterface.OdhlasPrvkyUzivatele(AspeServer.SdileneObjekty.KodVolajicihoUzivatele, (Int32)gParam.Tables[0].Rows[0][1]);
                                }
                                if (gParam != null && gParam.Tables.Count > 0 && gParam.Tables[0].Rows.Count > 0 && gParam.Tables[0].Rows[0][2] is Int32)
                                {
                                    AspeVratInterface.OdhlasPrvkyUzivatele(AspeServer.SdileneObjekty.KodVolajicihoUzivatele, (Int32)gParam.Tables[0].Rows[0][2]);
                                }
                            }                           
                        }
                        // The call-context slot is freed so that no later call on this context
                        // sees the departed session.
                        if (AspeServer.SdileneObjekty.IsArchiv)
                        {
                            CallContext.FreeNamedDataSlot("AASPE");
                        }
                        else
                        {
                            CallContext.FreeNamedDataSlot("ASPE");
                        }
                        Logging.LogOut(AspeServer.Switches.LoginSwitch.Enabled,
                            "modulAspeServer.OdhlasAktualnihoUzivatele", "** " + login + " ** kod uzivatele: " + kod.ToString());
                        if (Switches.LoginSwitch.Enabled)
                        {
                            LogInOut(modulAspeServer.LogInLogOut.LogOut, login_Asociation);
                        }
                    }
                    catch
                    {
                        //pri uzavreni okna nechme zmizet vse i kdyz ruzne malinky javi vyjimku
                        if (Bezici_spravci_Archiv.Contains(guid))
                        {
                            // If any step throws, the GUID is still removed from every registry so
                            // that a half-closed session does not linger.
                            Bezici_spravci_Archiv.Remove(guid);
                        }
                        if (Bezici_spravci.Contains(guid))
                        {
                            Bezici_spravci.Remove(guid);
                        }
                        if (Bezici_firmy.Contains(guid))
                        {
                            Bezici_firmy.Remove(guid);
                        }
                        SqlConnection.ClearAllPools();
                    }
                }
                else
                {
                    throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.Aspe_Jadro_modulAspeServer_FirmaNebylaNalezena,
                    AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.Aspe_Jadro_modulAspeServer_FirmaNebylaNalezena));
                }
            }
        }

        /// <summary>
        /// Static and therefore shared by all threads: it remembers the manager from the most
        /// recent successful lookup.
        /// </summary>
        private static modulSpravce _modulAspeSpravce_thread = null;

        /// <summary>
        /// Vrací modul schopný pracovat pro aktuální firmu (ne nutně pro firmu hlavní).
        /// </summary>
        public static modulSpravce modulAspeSpravce
        {
            get
            {
                // Returns the calling client's manager. If the caller has none registered, it
                // returns the manager that the last successful lookup by any caller found.
                modulSpravce tmpModulSpravce = VratBezicihoSpravce(AspeServer.SdileneObjekty.IDSpravceVolajicihoUzivatele);
                if (tmpModulSpravce == null)
                    return _modulAspeSpravce_thread;
                else
                    _modulAspeSpravce_thread = tmpModulSpravce;
                return tmpModulSpravce;
            }
        }

        /// <summary>
        /// Vrací seznam firem (kód, popis)
        /// </summary>
        /// <returns></returns>
        public SortedList SeznamFirem()
        {
            // The reader's rows are keyed by kod, so a duplicate code would make Add throw.
            SortedList value = new SortedList();
            SqlDataReader rd = AspeServer.AspeSettings.AspeConfigTabulky.ProvedProceduruVracejiciReader("usp_SeznamFirem");
            while (rd.Read())
            {
                value.Add(rd["kod"], rd["popis"]);
            }
            rd.Close();
            return value;
        }

        public bool AspeServerHWLicence()
        {
            // Delegates the choice between hardware-key and software licensing to LicenseStatusVN.
            return AspeServer.LicenseStatusVN.AspeHWLicence();
        }

        /// <summary>
        /// Vrací instanci spravce aspe archivu pro aktivní firmu
        /// </summary>
        public AspeServer.Interface.ImodulSpravce VratAspeServerSpravceArchiv()
        {
            // Reuses an archive manager that is already registered for this client's GUID.
            // Otherwise it reads the archive firm id from archiv_db, rebuilds the login data and
            // logs the client into that firm. IsArchiv must be true before PrihlasUzivatele runs,
            // because NactiFirmu picks the registry and slot from it.
            AspeSdilene.AspeStorage tmp = CallContext.GetData("ASPE") as AspeSdilene.AspeStorage;
            if (tmp != null && Bezici_spravci_Archiv.Contains(tmp.ClientGuid))
            {
                AspeServer.SdileneObjekty.IsArchiv = true;
                return Bezici_spravci_Archiv[tmp.ClientGuid] as AspeServer.Interface.ImodulSpravce;
            }

            DataSet gParam = modulAspeSpravce.VratHodnotyZGparam(new String[] { "archiv_db" });
            if (gParam != null && gParam.Tables.Count > 0 && gParam.Tables[0].Rows.Count > 0 && gParam.Tables[0].Rows[0][0] is Int32)
            {
                AspeSdilene.Struct.LoginInfo newLoginInfo;
                AspeSdilene.Struct.LoginInfo oldLoginInfo = modulAspeSpravce.AspeUzivatele.VratUzivatele(SdileneObjekty.KodVolajicihoUzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele).LoginInfo;
                switch (oldLoginInfo.AuthType)
                {
                    case AspeSdilene.Enums.AuthenticationType.Aspe:
                        // Built-in login: the same name, password and client GUID are reused.
                        newLoginInfo = new AspeSdilene.Struct.LoginInfo(oldLoginInfo.Jmeno, oldLoginInfo.Heslo, oldLoginInfo.ClientGuid);
                        break;
                    case AspeSdilene.Enums.AuthenticationType.WindowsAutentificationAuto:
                        newLoginInfo = new AspeSdilene.Struct.LoginInfo(oldLoginInfo.Jmeno);
                        newLoginInfo.ClientGuid = oldLoginInfo.ClientGuid;
                        break;
                    default:
                        // For any other login type, the Windows user name of the server process is
                        // used, with AuthType None and the original client GUID.
                        newLoginInfo = new AspeSdilene.Struct.LoginInfo(Environment.UserName);
                        newLoginInfo.AuthType = AspeSdilene.Enums.AuthenticationType.None;
                        newLoginInfo.ClientGuid = oldLoginInfo.ClientGuid;
                        break;
                }
                AspeServer.SdileneObjekty.IsArchiv = true;
                // Logs into the archive firm in-process with no remote client object.
                return _instance.PrihlasUzivatele((Int32)gParam.Tables[0].Rows[0][0], newLoginInfo, null);
            }
            else
            {
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.Aspe_Jadro_modulAspeServer_VracenArchivSpravceProAktivniFirmu,
                AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.Aspe_Jadro_modulAspeServer_VracenArchivSpravceProAktivniFirmu));
            }
        }

        /// <summary>
        /// Same flow as VratAspeServerSpravceArchiv, but the target firm id comes from the
        /// archiv_CS setting.
        /// </summary>
        public AspeServer.Interface.ImodulSpravce VratAspeServerSpravceArchivCS()
        {
            AspeSdilene.AspeStorage tmp = CallContext.GetData("ASPE") as AspeSdilene.AspeStorage;
            if (tmp != null && Bezici_spravci_Archiv.Contains(tmp.ClientGuid))
            {
                AspeServer.SdileneObjekty.IsArchiv = true;
                return Bezici_spravci_Archiv[tmp.ClientGuid] as AspeServer.Interface.ImodulSpravce;
            }
            DataSet gParam = modulAspeSpravce.VratHodnotyZGparam(new String[] { "archiv_CS" });
            if (gParam != null && gParam.Tables.Count > 0 && gParam.Tables[0].Rows.Count > 0 && gParam.Tables[0].Rows[0][0] is Int32)
            {
                AspeSdilene.Struct.LoginInfo newLoginInfo;
                AspeSdilene.Struct.LoginInfo oldLoginInfo = modulAspeSpravce.AspeUzivatele.VratUzivatele(SdileneObjekty.KodVolajicihoUzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele).LoginInfo;
                switch (oldLoginInfo.AuthType)
                {
                    case AspeSdilene.Enums.AuthenticationType.Aspe:
                        newLoginInfo = new AspeSdilene.Struct.LoginInfo(oldLoginInfo.Jmeno, oldLoginInfo.Heslo, oldLoginInfo.ClientGuid);
                        break;
                    case AspeSdilene.Enums.AuthenticationType.WindowsAutentificationAuto:
                        newLoginInfo = new AspeSdilene.Struct.LoginInfo(oldLoginInfo.Jmeno);
                        newLoginInfo.ClientGuid = oldLoginInfo.ClientGuid;
                        break;
                    default:
                        newLoginInfo = new AspeSdilene.Struct.LoginInfo(Environment.UserName);
                        newLoginInfo.AuthType = AspeSdilene.Enums.AuthenticationType.None;
                        newLoginInfo.ClientGuid = oldLoginInfo.ClientGuid;
                        break;
                }
                AspeServer.SdileneObjekty.IsArchiv = true;
                return _instance.PrihlasUzivatele((Int32)gParam.Tables[0].Rows[0][0], newLoginInfo, null);
            }
            else
            {
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.Aspe_Jadro_modulAspeServer_VracenArchivSpravceProAktivniFirmu,
                AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.Aspe_Jadro_modulAspeServer_VracenArchivSpravceProAktivniFirmu));
            }
        }

        /// <summary>
        /// Same flow as VratAspeServerSpravceArchiv, but the target firm id comes from the
        /// kontrolni_db setting.
        /// </summary>
        public AspeServer.Interface.ImodulSpravce VratAspeServerSpravceKeKontrole()
        {
            AspeSdilene.AspeStorage tmp = CallContext.GetData("ASPE") as AspeSdilene.AspeStorage;
            if (tmp != null && Bezici_spravci_Archiv.Contains(tmp.ClientGuid))
            {
                AspeServer.SdileneObjekty.IsArchiv = true;
                return Bezici_spravci_Archiv[tmp.ClientGuid] as AspeServer.Interface.ImodulSpravce;
            }
            DataSet gParam = modulAspeSpravce.VratHodnotyZGparam(new string[] { "kontrolni_db" });
            if (gParam != null && gParam.Tables.Count > 0 && gParam.Tables[0].Rows.Count > 0 && gParam.Tables[0].Rows[0][0] is Int32)
            {
                AspeSdilene.Struct.LoginInfo newLoginInfo;
                AspeSdilene.Struct.LoginInfo oldLoginInfo = modulAspeSpravce.AspeUzivatele.VratUzivatele(SdileneObjekty.KodVolajicihoUzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele).LoginInfo;
                switch (oldLoginInfo.AuthType)
                {
                    case AspeSdilene.Enums.AuthenticationType.Aspe:
                        newLoginInfo = new AspeSdilene.Struct.LoginInfo(oldLoginInfo.Jmeno, oldLoginInfo.Heslo, oldLoginInfo.ClientGuid);
                        break;
                    case AspeSdilene.Enums.AuthenticationType.WindowsAutentificationAuto:
                        newLoginInfo = new AspeSdilene.Struct.LoginInfo(oldLoginInfo.Jmeno);
                        newLoginInfo.ClientGuid = oldLoginInfo.ClientGuid;
                        break;
                    default:
                        newLoginInfo = new AspeSdilene.Struct.LoginInfo(Environment.UserName);
                        newLoginInfo.AuthType = AspeSdilene.Enums.AuthenticationType.None;
                        newLoginInfo.ClientGuid = oldLoginInfo.ClientGuid;
                        break;
                }
                AspeServer.SdileneObjekty.IsArchiv = true;
                return _instance.PrihlasUzivatele((Int32)gParam.Tables[0].Rows[0][0], newLoginInfo, null);
            }
            else
            {
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.Aspe_Jadro_modulAspeServer_VracenArchivSpravceProAktivniFirmu,
                AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.Aspe_Jadro_modulAspeServer_VracenArchivSpravceProAktivniFirmu));
            }
        }
        public bool ExistArchivCS()
        {
            // True when the archiv_CS setting holds an int firm id, which is the condition
            // VratAspeServerSpravceArchivCS needs to succeed.
            DataSet gParam = modulAspeSpravce.VratHodnotyZGparam(new String[] { "archiv_CS" });
            if (gParam != null && gParam.Tables.Count > 0 && gParam.Tables[0].Rows.Count > 0 && gParam.Tables[0].Rows[0][0] is Int32)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Switches to archive mode and logs the caller out of its archive manager, removing the
        /// manager once it has no users. When no archive manager is registered for the GUID, a
        /// diagnostic line with the mode, GUID, firm id and user code is published instead, and any
        /// error there is ignored.
        /// </summary>
        public void UkonciAspeServerSpravceArchiv()
        {

            AspeServer.SdileneObjekty.IsArchiv = true;
            modulSpravce spravce = null;
            String guid = AspeServer.SdileneObjekty.IDSpravceVolajicihoUzivatele;
            
            if (guid != "")
            {
                if (Bezici_spravci_Archiv.Contains(guid))
                {
                    try
                    {
                        spravce = (modulSpravce)Bezici_spravci_Archiv[guid];
                        spravce.OdhlasAktualnihoUzivatele();
                        if (spravce.PocetPrihlasenychUzivatelu == 0)
                        {
                            SqlConnection.ClearAllPools();
                            Bezici_spravci_Archiv.Remove(guid);
                            if (Archiv.Contains(guid))
                            {
                                (Archiv[guid] as SortedList).Clear();
                            }
                            Archiv.Remove(guid);
                        }
                        // The memory-release check goes through modulAspeSpravce, which resolves
                        // the caller's normal-mode manager.
                        if (modulAspeSpravce.UvolnitPamet)
                        {
                            spravce.ClearTabulky();
                            if (spravce != null)
                                spravce.ClearTabulky();

                            if (AspeServer.Switches.RemotePrvek.Enabled)
                            {
                                AspeVratInterface.OdhlasPrvkyUzivatele(AspeServer.SdileneObjekty.KodVolajicihoUzivatele, AspeServer.SdileneObjekty.IDfirmyVolajicihoUzivatele);
                            }
                        }
                        // Only the archive slot is freed; the normal session stays intact.
                        CallContext.FreeNamedDataSlot("AASPE");
                    }
                    catch
                    {
                        //pri uzavreni okna nechme zmizet vse i kdyz ruzne malinky javi vyjimku
                        if (Bezici_spravci_Archiv.Contains(guid))
                        {
                            Bezici_spravci_Archiv.Remove(guid);
                        }
                        SqlConnection.ClearAllPools();
                    }
                }
                else
                {
                    try
                    {
                        // Writes a semicolon-separated diagnostic line for a logout request whose
                        // GUID has no archive manager.
                        String entryStart = "UkonciArchivException;";
                        String tmpForLog = entryStart + "IsArchiv=" + AspeServer.SdileneObjekty.IsArchiv.ToString() + ";";
                        tmpForLog = tmpForLog + "IdSpravce=" + guid + ";";
                        AspeSdilene.AspeStorage asp = (AspeSdilene.AspeStorage)CallContext.GetData("AASPE");
                        tmpForLog = tmpForLog + "ID_firmy=" + asp.ID_firmy.ToString() + ";";
                        tmpForLog = tmpForLog + "Kod=" + asp.Kod.ToString() + ";";

                        AspeSdilene.Tools.Publish(new Exception(tmpForLog), "AspeServer.log");
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public AspeSdilene.Struct.INFO_LICSOUBORU StavLicencnichSouboru()
        {
            // Without an argument the client-side string loader is used.
            return StavLicencnichSouboru(false);
        }
        public AspeSdilene.Struct.INFO_LICSOUBORU StavLicencnichSouboru(bool serverSide)
        {
            // A hardware-key licence and a software licence are reported through different
            // builders.
            if (AspeServerHWLicence())
            {
                return StavLicencnichSouboru_HW(serverSide);
            }
            else
            {
                return StavLicencnichSouboru_SW(serverSide);
            }
        }


        public String GetPwdLic()
        {
            return getPwdLic();
        }

        /// <summary>
        /// Returns null when the licence data has no pwd_lic entry.
        /// </summary>
        private static String getPwdLic()
        {
            SortedList licData = LicenseStatusVN.KeyValueList();
            String pwdLic = null;

            if (licData.ContainsKey("pwd_lic"))
                pwdLic = licData["pwd_lic"].ToString();

            return pwdLic;
        }

        /// <summary>
        /// Returns the MD5 hash of pwd_lic as produced by MD5hash.GetMd5Hash, or null when no such
        /// value exists.
        /// </summary>
        public static String LicenseHash()
        {
            String pwdLic = getPwdLic();
            String checkXYZHash;

            if (pwdLic != null)
                using (MD5 md5Hash = MD5.Create())
                {
                    checkXYZHash = MD5hash.GetMd5Hash(md5Hash, pwdLic);
                }
            else
                return null;

            return checkXYZHash;
        }

        /// <summary>
        /// Lets the licence reports choose between the server-side and client-side string loaders
        /// once, up front.
        /// </summary>
        private delegate String LoadStringResDlg(String s);

        /// <summary>
        /// Builds a name/value list describing the hardware-key licence, plus the expiry and
        /// validity flags.
        /// </summary>
        private AspeSdilene.Struct.INFO_LICSOUBORU StavLicencnichSouboru_HW(bool serverSide)
        {
            LoadStringResDlg loadString = null;
            if (serverSide)
            {
                loadString = StringResource.LoadString;
            }
            else
            {
                loadString = StringResource.LoadStringCLI;
            }

            AspeSdilene.Struct.INFO_LICSOUBORU posledniZpravaLicencze = new AspeSdilene.Struct.INFO_LICSOUBORU();
            System.Collections.Specialized.NameValueCollection dict = new System.Collections.Specialized.NameValueCollection();

            SortedList l = LicenseStatusVN.KeyValueList();
            // The first entry names the licensing type, with the valid version in brackets when
            // the licence data has one.
            if (l.ContainsKey("valid_version"))
                dict.Add(loadString("strLicencovani"), String.Format("{0} [{1}]", loadString("strHWLicSoubor"), l["valid_version"]));
            else
                dict.Add(loadString("strLicencovani"), loadString("strHWLicSoubor"));

            // When the licence is not yet recognised, a delayed initialisation is triggered and
            // the key/value list is read again before the next check.
            if (!LicenseStatusVN.LicencedEx())
            {
                LicenseStatusVN.InitDelayed();
                l = LicenseStatusVN.KeyValueList();
            }
            

            if (LicenseStatusVN.LicencedEx())
            {
                if (LicenseStatusVN.Expiration_Date_Lock_Enable()) 
                {
                    dict.Add(loadString("strKonecPlatnostiLic"), LicenseStatusVN.Expiration_Date().ToString());
                    posledniZpravaLicencze.VyprseniPlatnosti = LicenseStatusVN.Expiration_Date();
                    // Sets the warning flag when fewer than 14 days remain: an expiry 10.5 days
                    // away gives true, and so does an expiry already in the past.
                    posledniZpravaLicencze.VarovatVyprseni = (LicenseStatusVN.Expiration_Date() - DateTime.Now).TotalDays < 14;
                    posledniZpravaLicencze.VerzePlatna = true;
                }

                for (int i = 0; i < l.Count; i++)
                {
                    object key = l.GetKey(i);
                    // valid_version is already shown in the header and pwd_lic is never shown.
                    if (!(key.ToString() == "valid_version" || key.ToString() == "pwd_lic"))
                    {
                        if (key.ToString() == "HWKEY")
                        {
                            dict.Add(loadString("strAktivniLicSoubor"), LicenseStatusVN.ActiveLicFile);
                            dict.Add(loadString("strKWKlic"), String.Format("{0} ({1})", l.GetByIndex(i).ToString(), HWklic.verze));
                            Boolean valid = LicenseStatusVN.CheckSentinelKeyAndVersionValid();
                            // An invalid key without valid_version is labelled as a licence file
                            // of a previous version; any other invalid key is simply labelled
                            // invalid.
                            dict.Add(loadString("strPlatnostLic"), (valid) ? loadString("strPlatna") : (!l.ContainsKey("valid_version")) ? loadString("strNeplatna") + ", lic.soubor předchozí verze" : loadString("strNeplatna"));
                            posledniZpravaLicencze.LicencePlatna = valid;
                        }
                        else if (key.ToString().Trim() == "subject")
                        {
                            // The subject entry is shown under the localized "registered to"
                            // label.
                            dict.Add(loadString("strRegistrovanoNa"), l.GetByIndex(i).ToString());
                        }
                        else dict.Add(key.ToString(), l.GetByIndex(i).ToString());
                    }
                }
            }
            else
            {
                // An unlicensed state lists only invalidity and the key version.
                dict.Add(loadString("strPlatnostLic"), loadString("strNeplatna"));
                dict.Add("HW klíč", String.Format("{0}", HWklic.verze));
                posledniZpravaLicencze.LicencePlatna = false;
            }

            posledniZpravaLicencze.nc = dict;
            return posledniZpravaLicencze;
        }

        /// <summary>
        /// Builds the same kind of report for a software licence, adding hardware ids, trial days
        /// and a licence number taken from the newest .license file name.
        /// </summary>
        private AspeSdilene.Struct.INFO_LICSOUBORU StavLicencnichSouboru_SW(bool serverSide)
        {
        LoadStringResDlg loadString = null;
        if (serverSide)
        {
            loadString = StringResource.LoadString;
        }
        else
        {
            loadString = StringResource.LoadStringCLI;
        }

        AspeSdilene.Struct.INFO_LICSOUBORU posledniZpravaLicencze = new AspeSdilene.Struct.INFO_LICSOUBORU();
        System.Collections.Specialized.NameValueCollection dict = new System.Collections.Specialized.NameValueCollection();

        SortedList l = LicenseStatusVN.KeyValueList();

        dict.Add(loadString("strLicencovani"), loadString("strSWLicSoubor"));

        if (LicenseStatusVN.LicencedEx())
        {
            if (LicenseStatusVN.Expiration_Date_Lock_Enable())
            {
                dict.Add(loadString("strKonecPlatnostiLic"), LicenseStatusVN.Expiration_Date().ToString());
                // The hardware id is followed by "-" and HwId2 when the licence data has that key.
                dict.Add("HWid", LicenseStatusVN.GetHardwareID() + ((l.ContainsKey("HwId2")) ? "-" + l["HwId2"] : ""));
                dict.Add("RealHWid", LicenseStatusVN.GetHardwareID2());
                posledniZpravaLicencze.VyprseniPlatnosti = LicenseStatusVN.Expiration_Date();
                TimeSpan s = LicenseStatusVN.Expiration_Date() - DateTime.Now;
                posledniZpravaLicencze.VarovatVyprseni = s.TotalDays < 14;
                // VerzePlatna is set only inside the expiry branch; otherwise it keeps the default
                // of the new struct.
                posledniZpravaLicencze.VerzePlatna = LicenseStatusVN.CheckSWKeyVersionValid();
            }
            if (LicenseStatusVN.Evaluation_Lock_Enabled() && LicenseStatusVN.LicenseStatusTrial_Days())
            {
                // The trial period is shown as "current/total", e.g. "12/30".
                dict.Add(loadString("strZkusebniDoba"), LicenseStatusVN.Evaluation_Time_Current().ToString() + "/" + LicenseStatusVN.Evaluation_Time().ToString());
            }
            posledniZpravaLicencze.LicencePlatna = true;

            // Picks the most recently written *.license file in the start-up folder. Its second
            // underscore-separated part is shown as the licence number, so "x_123_y.license" gives
            // "123".
            System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(System.Windows.Forms.Application.StartupPath);
            System.IO.FileInfo[] formFiles = d.GetFiles("*.license");
            String fileName = "";
            DateTime lastWrite = DateTime.MinValue;
            foreach (System.IO.FileInfo file in formFiles)
            {
                if (file.LastWriteTime > lastWrite)
                {
                    lastWrite = file.LastWriteTime;
                    fileName = file.Name;
                }
            }
            for (int i = 0; i < l.Count; i++)
            {
                object key = l.GetKey(i);
                // The entries ML, HwId2 and pwd_lic are not displayed.
                if (!(key.ToString() == "ML" || key.ToString() == "HwId2" || key.ToString() == "pwd_lic"))
                {
                   if (key.ToString() == "valid_version")
                    {
                        dict.Add(loadString("strVerze"), LicenseStatusVN.InfoSWKeyVersionValid());
                    }
                    else if (key.ToString().Trim() == "Jmeno")
                    {
                        dict.Add(loadString("strJmeno"), l.GetByIndex(i).ToString());
                        if (fileName != "" && fileName.Split('_').Length > 1)
                            dict.Add(loadString("strCisloLicence"), fileName.Split('_')[1]);
                    }
                    else dict.Add(key.ToString(), l.GetByIndex(i).ToString());
                }
            }
        }
        else
        {
            dict.Add("HWid", LicenseStatusVN.GetHardwareID2());
            dict.Add(loadString("strPlatnostLic"), loadString("strNeplatna"));
            posledniZpravaLicencze.LicencePlatna = true;
        }

        posledniZpravaLicencze.nc = dict;
        return posledniZpravaLicencze;
    }
        
        /// <summary>
        /// Loads the licence file on a separate thread and then Joins it, so the caller still waits
        /// until loading has finished.
        /// </summary>
        private void Relic(string filename)
    {
            Thread t = new Thread(new ThreadStart(delegate()
            {
                LicenseStatusVN.LoadLicense(filename);
            }));
            t.Start();
            t.Join();
        }

        /// <summary>
        /// Renames every *.license file in the folder to *.license.bak, deleting an existing .bak
        /// first because File.Move fails when the target exists. Afterwards only the newly copied
        /// file matches *.license.
        /// </summary>
        private void BackupOldLicFiles(String destDir)
        {
            String[] oldLicFiles = Directory.GetFiles(destDir, "*.license");
            foreach (String oldFileNameRelative in oldLicFiles)
            {
                if (File.Exists(oldFileNameRelative + ".bak"))
                    File.Delete(oldFileNameRelative + ".bak");
                File.Move(oldFileNameRelative, oldFileNameRelative + ".bak");
            }
        }

        /// <summary>
        /// Uloží na server zaslaný licenční soubor a znovu načte licenci
        /// </summary>
        /// <param name="byteslic"></param>
        /// <param name="filename"></param>
        public void SendA7zFile(byte[] byteslic, String filename)
        {
            //ulozim docasny soubor
            String tmpLicenseFileName = System.IO.Path.GetTempFileName();
            // GetTempFileName has already created an empty file, which is why FileMode.Open
            // succeeds here.
            using (FileStream fs = new System.IO.FileStream(tmpLicenseFileName, FileMode.Open))
            {
                System.IO.BinaryWriter w = new System.IO.BinaryWriter(fs);
                w.Write(byteslic);
                w.Close();
            }
            
            //rozhodovac pro sdileny rozbaleny licencni soubor
            String sharedPathCommonActiveLicFile = String.Empty;

            //jestli bezi server pod webem pouziva se c:\ProgramData\aspe 
            // jinak server v C:\Program Files vyuziva svoji rodnou slozku pro pouziti v pracovni pohode serveru.
            if (AspeSdilene.Tools.DirFileTest(System.Windows.Forms.Application.StartupPath))
                sharedPathCommonActiveLicFile = System.Windows.Forms.Application.StartupPath;
            else
                sharedPathCommonActiveLicFile = AspeSdilene.Tools.AspeCommonApplicationDataDirectory();

            // Existing licence files are backed up, the upload is copied under the caller's file
            // name and the licence is re-initialised. Every exception is swallowed, so the caller
            // cannot tell whether the install succeeded.
            try
            {
                String backupFileName = sharedPathCommonActiveLicFile + "\\" + filename;
                BackupOldLicFiles(sharedPathCommonActiveLicFile);

                File.Copy(tmpLicenseFileName, backupFileName, true);
                LicenseStatusVN.Init(true);
            }
           
            catch (System.Exception)
            {
            }            
        }

        /// <summary>
        /// Zpracování souboru lic. souboru (či nekrytí tohoto)
        /// </summary>
        /// <param name="byteslic"></param>
        /// <param name="filename"></param>
        public void SendLicFile(byte[] byteslic, String filename)
        {
            //HTTPTransfer:
            if (byteslic != null)
            {
                //ulozim docasny soubor
                String tmpLicenseFileName = System.IO.Path.GetTempFileName();
                // A non-null byte array carries the licence contents. With null, filename is
                // instead a path the server itself can read.
                using (FileStream fs = new System.IO.FileStream(tmpLicenseFileName, FileMode.Open))
                {
                    System.IO.BinaryWriter w = new System.IO.BinaryWriter(fs);
                    w.Write(byteslic);
                    w.Close();
                }

                //rozhodovac pro sdileny rozbaleny licencni soubor
                String sharedPathCommonActiveLicFile = String.Empty;

                //jestli bezi server pod webem pouziva se c:\ProgramData\aspe 
                // jinak server v C:\Program Files vyuziva svoji rodnou slozku pro pouziti v pracovni pohode serveru.
                if (AspeSdilene.Tools.DirFileTest(System.Windows.Forms.Application.StartupPath))
                    sharedPathCommonActiveLicFile = System.Windows.Forms.Application.StartupPath;
                else
                    sharedPathCommonActiveLicFile = AspeSdilene.Tools.AspeCommonApplicationDataDirectory();

                try
                {
                    // Unlike the second branch, this one appends the caller's file name as given.
                    String backupFileName = sharedPathCommonActiveLicFile + "\\" + filename;
                    BackupOldLicFiles(sharedPathCommonActiveLicFile);

                    File.Copy(tmpLicenseFileName, backupFileName, true);
                    // A software licence is reloaded through Relic, a hardware-key licence through
                    // Init(true).
                    if (!LicenseStatusVN.AspeHWLicence())
                    {
                        Relic(backupFileName);
                    }
                    else
                    {
                        LicenseStatusVN.Init(true);
                    }
                }
                catch (System.Exception) 
                {
                }
            }
            //TCP File Transfer:
            else
            {
            //rozhodovac pro sdileny rozbaleny licencni soubor
            String sharedPathCommonActiveLicFile = String.Empty;

                //jestli bezi server pod webem pouziva se c:\ProgramData\aspe 
                // jinak server v C:\Program Files vyuziva svoji rodnou slozku pro pouziti v pracovni pohode serveru.
                if (AspeSdilene.Tools.DirFileTest(System.Windows.Forms.Application.StartupPath))
                sharedPathCommonActiveLicFile = System.Windows.Forms.Application.StartupPath;
            else
                sharedPathCommonActiveLicFile = AspeSdilene.Tools.AspeCommonApplicationDataDirectory();
                        
                try
                {
                    // Only the file name part of the caller's path is used for the destination.
                    String backupFileName = sharedPathCommonActiveLicFile + "\\" + Path.GetFileName(filename);
                    BackupOldLicFiles(sharedPathCommonActiveLicFile);
                    
                    // Copies directly from the caller-supplied path, which must be reachable from
                    // the server process.
                    File.Copy(filename, backupFileName, true);
                    if (!LicenseStatusVN.AspeHWLicence())
                    {
                        Relic(backupFileName);
                    }
                    else
                    {
                        LicenseStatusVN.Init(true);
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Vrací aktuální pocet připojených uživatelů,
        /// připojených do všech firem.
        /// </summary>
        public static int PocetPrihlasenychUzivatelu
        {
            // Sums the logged-in user counts of all registered normal-mode managers, archive
            // managers excluded.
            get
            {
                int pocetPrihlasenychUzivatelu = 0;
                foreach (string guid in Bezici_spravci.GetKeyList())
                {
                    pocetPrihlasenychUzivatelu += ((modulSpravce)Bezici_spravci[guid]).PocetPrihlasenychUzivatelu;
                }
                return pocetPrihlasenychUzivatelu;
            }
        }
                
        public Version VerzeServeru
        {
            get
            {
                // Reports the version of the assembly that contains this class.
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            }
        }
        /// <summary>
        /// Vrací verzi HW klíče.
        /// </summary>
        public string VratVerziHWKlice()
        {
            return HWklic.verze;
        }

        public string VratVerzeDriveruHWKlice()
        {
            return HWklic.verzeDrv;
        }       

        public byte[] NactiKlicProLicence()
        {
            return HWklic.NactiKlicProLicence();
        }

        /// <summary>
        /// Reads columns by position: 0 id, 1 database, 2 description, 3 server, 4
        /// integrated-security flag (true gives "SSPI"), 5 admin and 6 password (DBNull gives "").
        /// Returns null when the procedure returns no row.
        /// </summary>
        private static AspeFirma NactiFirmu(int kod)
        {
            AspeFirma firma = null;
            SqlParameter[] parametry = AspeServer.AspeSettings.AspeConfigTabulky.VratStoredParams("usp_NactiFirmu");
            parametry[0].Value = kod;
            SqlDataReader reader = AspeServer.AspeSettings.AspeConfigTabulky.ProvedProceduruVracejiciReader("usp_NactiFirmu", parametry);
            if (reader.Read())
            {
                firma = new AspeFirma();
                firma.ID = reader.GetInt32(0);
                firma.Database = reader.GetString(1);
                firma.Popis = reader.GetString(2);
                firma.SqlServer = reader.GetString(3);
                firma.Security = (reader.GetBoolean(4)) ? "SSPI" : "";
                firma.Admin = (reader[5] == DBNull.Value) ? "" : reader.GetString(5);
                firma.Heslo = (reader[6] == DBNull.Value) ? "" : reader.GetString(6);
            }
            reader.Close();
            return firma;
        }

        /// <summary>
        /// Vrací počet chybných přihlášení uživatele
        /// </summary>
        /// <returns></returns>
        public Int32 VratPocetChybnychPrihlaseni(String ZadaneJmeno)
        {
            try
            {
                // The entered name is encoded the same way as stored names, and its quotes are
                // doubled before it is put in the query. A missing row or any other error gives 0.
                DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select blokovan from c_Uzivatele where typ = '0' and jmeno = '" + AspeServer.SdileneObjekty.AspeKodovani.KodujJakoRetezec(ZadaneJmeno).Replace("'", "''") + "'");
                if (ds.Tables[0].Rows[0]["blokovan"] != DBNull.Value)
                {
                    return Convert.ToInt32(ds.Tables[0].Rows[0]["blokovan"]);
                }
                else
                    return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Zapise datum zmeny hesla
        /// </summary>
        public void NastavDatumZmenyHesla(String jmeno, DateTime datum)
        {
            try
            {
                // Sets the password-change date of the matching user; any failure, including no
                // matching user, is ignored.
                DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod,razitko,dat_zmeny_hesla from c_Uzivatele where typ = '0' and jmeno = '" + AspeServer.SdileneObjekty.AspeKodovani.KodujJakoRetezec(jmeno).Replace("'", "''") + "'");
                ds.Tables[0].TableName = "c_Uzivatele";

                ds.Tables[0].Rows[0]["dat_zmeny_hesla"] = datum;

                modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// A correct password resets the counter to 0. A wrong one adds 1 + offset: from 3 with
        /// offset 0 it becomes 4, and the next failure gives 5, which is above 4 and stores the
        /// block time. The block time is saved as a time-of-day string without a date.
        /// </summary>
        public void UlozPocetChybnychPrihlaseni(Boolean HesloOk, String ZadaneJmeno, int offset)
        {
            try
            {
                DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod,razitko,blokovan,dat_zablok_hesla from c_Uzivatele where typ = '0' and jmeno = '" + AspeServer.SdileneObjekty.AspeKodovani.KodujJakoRetezec(ZadaneJmeno).Replace("'", "''") + "'");
                ds.Tables[0].TableName = "c_Uzivatele";

                if (HesloOk)
                {
                    ds.Tables[0].Rows[0]["blokovan"] = 0;
                }
                else
                {
                    ds.Tables[0].Rows[0]["blokovan"] = Convert.ToInt32(ds.Tables[0].Rows[0]["blokovan"]) + 1 + offset;
                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["blokovan"]) > 4)
                    {
                        ds.Tables[0].Rows[0]["dat_zablok_hesla"] = DateTime.Now.ToLongTimeString();
                    }

                }
                modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
            }
            catch (Exception)
            {
            }
        }

        public void AktualizujZjistProtokoly(DataSet ds)
        {
            // The table is renamed to its target before the update, as in every update here.
            ds.Tables[0].TableName = "z_zjist_prot";
            modulAspeSpravce.AspeTabulky.AktualizujVety(ds);            
        }
        public void AktualizujZjistProtokolySdruzeni(DataSet ds)
        {
            ds.Tables[0].TableName = "z_zjist_prot_sdruzeni";
            modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
        }
        
        /// <summary>
        /// Vraci Seznam jazyku
        /// </summary>
        public DataSet SeznamJazyku()
        {
            // Reads the language list from the configuration database, not from a firm database.
            return AspeServer.AspeSettings.AspeConfigTabulky.VratDataTabulky("s__jazyky", new String[] { "kod", "nazev", "id", "vlajka", "pouzivat" });
        }

        public String VratMenu()
        {
            // Returns the trimmed currency mark of the currency referenced by g_param.
            return modulAspeSpravce.AspeAspe.VratHodnotu("znacka", "c_meny", "kod in (select top 1 k_mena from g_param)").ToString().Trim();
        }

        /// <summary>
        /// Vraci detaily jazyka
        /// </summary>
        /// <param name="kod"></param>
        public DataSet VratDetailyJazyku(int kod)
        {
            return AspeServer.AspeSettings.AspeConfigTabulky.VratDataTabulky("s__jazyky", new String[] { "kod", "nazev", "id", "vlajka", "pouzivat" }, "kod = " + kod.ToString());
        }

        public DataSet VratZjistovaciProtokol()
        {
            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from z_zjist_prot");
        }

        public DateTime NactiDatumHeslaAktualnihoUzivatele(int KodUzivatele)
        {
            // A fixed early date is returned when the user has no row or no stored password-change
            // date.
            DateTime datHesla = new DateTime(2000, 1, 1, 1, 1, 1, 1);

            DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select \"dat_zmeny_hesla\" from c_Uzivatele where kod = '" + KodUzivatele.ToString() + "'");
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0][0] != DBNull.Value)
                {
                    return (DateTime)ds.Tables[0].Rows[0][0];
                }
                else
                    return datHesla;
            }
            else
                return datHesla;
        }


        public void PridatZatrideni(Int32 k_veta1, Int32 k_veta2, Int32 k_typ_zatrideni)
        {
            // Classifies the pair of records within the stage table named by ETAPYTAB.
            AspeServer.Interface.Iza3dovac za3d = new Za3dovac_class();
            za3d.ZatridovanaTabulka = ETAPYTAB;
            za3d.PridejDoZa3deni(k_veta1, k_veta2, k_typ_zatrideni);
        }

        /// <summary>
        /// Vraci prihlasovaci data aktualniho uzivatele
        /// </summary>
        /// <param name="KodUzivatele"></param>
        public DataSet VratPrihlasovaciDataAktUzivatele(int KodUzivatele)
        {
            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from c_Uzivatele where kod = '" + KodUzivatele.ToString() + "'");
        }

        /// <summary>
        /// Vraci typ overeni uzivatele
        /// </summary>
        /// <param name="KodUzivatele"></param>
        public bool VratTypOvereni(int KodUzivatele)
        {
            // Any non-zero typ gives true. A missing row or a conversion error gives false.
            DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select typ from c_Uzivatele where kod = '" + KodUzivatele.ToString() + "'");
            bool tmp = false;
            try
            {
                tmp = Convert.ToBoolean(ds.Tables[0].Rows[0]["typ"]);
            }
            catch { }
            return tmp;
        }

        /// <summary>
        /// Vraci nastaveni vyssiho zabezpeceni
        /// </summary>
        public bool ZabezpeceniRead()
        {
            // An unset value means false; only "1" means true.
            string s = AspeServer.AspeSettings.VratKonfiguraci("VyssiZabezpeceni", "g_confuser");
            if (string.IsNullOrEmpty(s))
                return false;
            else
                return s == "1";
        }
        //Nastaveni vyssiho zabezpeceni
        public void ZabezpeceniSet(bool Set)
        {
            AspeServer.AspeSettings.ZapisVychoziKonfiguraci("VyssiZabezpeceni", (Set ? "1" : "0"), true, "g_confuser");
        }


        public bool NutnyStejnyCS
        {
            get
            {
                // Unlike ZabezpeceniRead, an unset value here means true.
                string s = AspeServer.AspeSettings.VratKonfiguraci("NutnyStejnyCS", "g_confuser");
                if (string.IsNullOrEmpty(s))
                    return true;
                else
                    return s == "1";
            }
            set
            {
                AspeServer.AspeSettings.ZapisVychoziKonfiguraci("NutnyStejnyCS", (value ? "1" : "0"), true, "g_confuser");
            }
        }

        /// <summary>
        /// Vraci seznam vsech aktivnich (toho okamziku) uzivatelu - monitoring
        /// </summary>
        /// <returns></returns>
        public System.Collections.ArrayList VratSeznamVsechAktivnichUzivatelu()
        {
            // Returns one flat list. For each session with users it holds a two-element header
            // {firm name, firm code} followed by that session's detail items, e.g. [{name, 3}, u1,
            // u2, {name, 5}, u3]. Consumers tell headers from details by their type.
            System.Collections.ArrayList tmp;
            System.Collections.ArrayList nalezeno = new System.Collections.ArrayList();
            object[] firma;
            foreach (string guid in Bezici_spravci.Keys)
            {
                modulSpravce spravce = VratBezicihoSpravce(guid);
                if (spravce != null)
                {
                    tmp = spravce.PrihlaseniUzivateleDetail;
                    if (tmp != null && tmp.Count > 0)
                    {
                        firma = new object[2];
                        firma[0] = JmenoFirmy((int)Bezici_firmy[guid]);
                        firma[1] = (int)Bezici_firmy[guid];
                        nalezeno.Add(firma);
                        for (int i = 0; i < tmp.Count; i++)
                        {
                            nalezeno.Add(tmp[i]);
                        }
                    }
                }
            }
            return nalezeno;
        }

        /// <summary>
        /// Zasle zpravu uzivateli dane firmy
        /// </summary>
        /// <param name="k_firmy"></param>
        /// <param name="k_uzivatele"></param>
        /// <param name="message"></param>
        public void SendMessage(int k_firmy, int k_uzivatele, string message)
        {
            // Users are keyed as "user-firm". The user must be registered, otherwise u is null and
            // reading its LoginInfo throws.
            SpravceUzivatelu.Uzivatel u = (SpravceUzivatelu.Uzivatel)Bezici_uzivatele[k_uzivatele.ToString() + "-" + k_firmy.ToString()];
            modulSpravce spravce = (modulSpravce)Bezici_spravci[u.LoginInfo.ClientGuid];
            if (spravce != null)
            {
                spravce.SendMessage(k_uzivatele, k_firmy, message);
            }
        }

        /// <summary>
        /// Odhlasi uzivatele ze vsech modul jeho firmy krome modulu AspeServer
        /// </summary>
        /// <param name="k_firmy"></param>
        /// <param name="k_uzivatele"></param>
        public void CloseClient(int k_firmy, int k_uzivatele)
        {
            // Closes the client's connection in its manager. Once the manager has no users, the
            // session, the user and the caller's archive user entry are removed from the
            // registries.
            SpravceUzivatelu.Uzivatel u = (SpravceUzivatelu.Uzivatel)Bezici_uzivatele[k_uzivatele.ToString() + "-" + k_firmy.ToString()];
            modulSpravce spravce = (modulSpravce)Bezici_spravci[u.LoginInfo.ClientGuid];
            if (spravce != null)
            {
                spravce.CloseClient(k_uzivatele);
                if (spravce.PocetPrihlasenychUzivatelu == 0)
                {
                    Bezici_spravci.Remove(u.LoginInfo.ClientGuid);
                    Bezici_spravci_Archiv.Remove(u.LoginInfo.ClientGuid);
                    Bezici_firmy.Remove(u.LoginInfo.ClientGuid);
                    Bezici_uzivatele.Remove(k_uzivatele.ToString() + "-" + k_firmy.ToString());
                    AspeSdilene.AspeStorage asp = CallContext.GetData("AASPE") as AspeSdilene.AspeStorage;
                    if (asp != null)
                    {
                        Bezici_uzivatele_Archiv.Remove(asp.Kod + "-" + asp.ID_firmy.ToString());
                    }
                }
            }
        }

        #region Manager Systemu Automaticke udrzby

        /// <summary>
        /// Metoda jenz se provede po projeti timeru
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private static void DisplayTimeEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            // The timer stays stopped while backups run on a BackgroundWorker and is restarted on
            // completion, so the next check comes ten minutes after the previous backups finished.
            myTimer.Stop();

            BackgroundWorker bw = new BackgroundWorker();

            bw.WorkerReportsProgress = false;
            bw.WorkerSupportsCancellation = false;

            bw.DoWork += new DoWorkEventHandler(TryBackupFirmNewThread);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);

            bw.RunWorkerAsync();

            myTimer.Interval = 600000;
        }

        private static void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            myTimer.Start();
        }

        /// <summary>
        /// Zalohuje firmy, kterym uplynul cas dalsi zalohy, a naplanuje dalsi zalohu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void TryBackupFirmNewThread(object sender, DoWorkEventArgs e)
        {
            // Checks every firm flagged for backup. For each due firm it saves the next backup
            // time first and then backs the firm up.
            string firmName, firmPopis, firmServer, usr, pwd, version, adresar;
            bool win_overeni, online, zalohovat;
            DateTime dalsi_zaloha;
            byte pocet_zaloh, frekvence_zaloh;

            foreach (DataRow r in AspeServer.AspeSettings.AspeConfigTabulky.ProvedPrikazVracejiciData("SELECT kod FROM c_firmy WHERE zalohovat = 'True'").Tables[0].Rows)
            {
                int firmaKod = 0;
                // A code that does not parse as an int becomes 0.
                int.TryParse(r[0].ToString(), out firmaKod);
                
                GetFirmSettings(firmaKod, out firmName, out firmPopis, out firmServer, out win_overeni,
                    out usr, out pwd, out version, out online, out zalohovat, out dalsi_zaloha, out adresar,
                    out pocet_zaloh, out frekvence_zaloh, true);

                // A firm is due when its next backup time has passed.
                if (zalohovat && dalsi_zaloha < DateTime.Now)
                {
                    // The next time keeps the old time of day. Example: due at 22:00, daily
                    // frequency, now 23:30 on day D: tomorrow 00:00 plus 22:00 gives D+1 22:00. If
                    // it is only 07:00 on D, the -1 day step gives D 22:00, the same day.
                    TimeSpan ts = dalsi_zaloha.TimeOfDay;

                    // Frequency 0 is daily, 1 every two days and 2 weekly.
                    switch (frekvence_zaloh)
                    {
                        case 0: dalsi_zaloha = DateTime.Now.Date.AddDays(1); break;
                        case 1: dalsi_zaloha = DateTime.Now.Date.AddDays(2); break;
                        case 2: dalsi_zaloha = DateTime.Now.Date.AddDays(7); break;
                    }

                    if (ts > DateTime.Now.TimeOfDay) dalsi_zaloha = dalsi_zaloha.AddDays(-1);
                    dalsi_zaloha = dalsi_zaloha.Add(ts);
                    // The new schedule is saved before BackupFirm runs, so a failing backup is not
                    // retried on the next ten-minute tick.
                    SetFirmSettings(firmaKod, firmName, firmPopis, firmServer, win_overeni,
                                      usr, pwd, version, online, zalohovat, dalsi_zaloha, adresar,
                                      pocet_zaloh, frekvence_zaloh);

                    BackupFirm(firmaKod);
                }
            }
        }

        /// <summary>
        /// Načte nastavení firmy (připojení a zálohování), případně i verzi její databáze
        /// </summary>
        public static void GetFirmSettings(int kod, out string nazev, out string popis, out string server,
                                                        out bool win_overeni, out string usr, out string pwd,
                                                        out string version, out bool online, out bool zalohovat,
                                                        out DateTime dalsi_zaloha, out string adresar,
                                                        out byte pocet_zaloh, out byte frekvence_zaloh, bool bezVerze)
        {
            string connectionString = String.Empty;
            string retVar = String.Empty;

            try
            {
                // Reads every setting through output parameters 1 to 13 of usp_GetFirmSettings.
                // Index 7 is the stored version, which serves as the fallback below.
                SqlParameter[] paramss = AspeServer.AspeSettings.AspeConfigTabulky.VratStoredParams("usp_GetFirmSettings");
                paramss[0].Value = kod;
                AspeServer.AspeSettings.AspeConfigTabulky.ProvedProceduru("usp_GetFirmSettings", paramss);

                nazev = (String)paramss[1].Value;
                popis = (String)paramss[2].Value;
                server = (String)paramss[3].Value;
                win_overeni = (bool)paramss[4].Value;
                usr = paramss[5].Value == DBNull.Value ? null : SdileneObjekty.AspeKodovani.DekodujJakoRetezec((String)paramss[5].Value);
                pwd = paramss[6].Value == DBNull.Value ? null : SdileneObjekty.AspeKodovani.DekodujJakoRetezec((String)paramss[6].Value);
                online = (bool)paramss[8].Value;
                zalohovat = (bool)paramss[9].Value;
                // A missing next-backup date becomes yesterday, which makes the firm due
                // immediately.
                dalsi_zaloha = paramss[10].Value is DateTime ? (DateTime)paramss[10].Value : DateTime.Today.AddDays(-1);
                adresar = paramss[11].Value.ToString();
                // Default retention is 10 backup files; the default frequency is 0, daily.
                pocet_zaloh = paramss[12].Value is Int16 ? Convert.ToByte(paramss[12].Value) : (Byte)0xA;
                frekvence_zaloh = paramss[13].Value is Int16 ? Convert.ToByte(paramss[13].Value) : (Byte)0x0;

                version = string.Empty;

                // The live version is read only when requested, when the firm is online, and when
                // the config server name does not contain the tested text.
                if (!bezVerze && online && !(AspeServer.SdileneObjekty.ApplicationSetting.ConfigServer.ToUpper().Contains("SQL2K8")))
                {
                    if (win_overeni)
                    {
                        // No pooling and a 5-second connect timeout, so an unreachable firm server
                        // fails quickly.
                        connectionString = String.Format("Data Source={0};Initial Catalog={1};Integrated Security=True;Pooling=no;Connect Timeout=5", server, nazev);
                    }
                    else
                    {
                        connectionString = String.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};Pooling=no;Connect Timeout=5", server, nazev, usr, pwd);
                    }
                    SqlConnection conn = new SqlConnection(connectionString);
                    try
                    {
                        retVar = string.Empty;
                        conn.Open();
                        SqlCommand cmd = new SqlCommand("SELECT verze FROM g_param", conn);
                        cmd.CommandTimeout = 5;
                        Object oVal = cmd.ExecuteScalar();
                        if (oVal is String)
                        {
                            version = oVal.ToString();
                        }
                        conn.Close();

                    }
                    catch (SqlException ex)
                    {
                        if (conn.State != ConnectionState.Closed)
                        {
                            conn.Close();
                        }
                        // A failure to read the live version is not rethrown; the stored version
                        // is used instead.
                        retVar = ex.Message;
                    }
                }


                // The stored version is marked with "? ": stored "5.1" becomes "? 5.1".
                // SetFirmSettings strips the marker with TrimStart.
                if (version.Length == 0)
                    version = "? " + (String)paramss[7].Value;
            }
            catch (SqlException ex)
            {
                // Only SqlException is wrapped into the firm-settings error; other exceptions
                // propagate unchanged.
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.Aspe_Jadro_modulAspeServer_ChybaNastaveniFirmy,
                AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.Aspe_Jadro_modulAspeServer_ChybaNastaveniFirmy), ex);
            }

        }

        /// <summary>
        /// Ulozeni nastaveni zalohy
        /// </summary>
        public static void SetFirmSettings(int kod, string nazev, string popis, string server, bool win_overeni, string usr,
                                            string pwd, string version, bool online, bool zalohovat,
                                            DateTime dalsi_zaloha, string adresar, byte pocet_zaloh, byte frekvence_zaloh)
        {
            try
            {
                SqlParameter[] paramss = AspeServer.AspeSettings.AspeConfigTabulky.VratStoredParams("usp_SetFirmSettings");
                paramss[0].Value = kod;
                paramss[1].Value = nazev;
                paramss[2].Value = popis;
                paramss[3].Value = server;
                paramss[4].Value = win_overeni;
                // Credentials are stored encoded, with null written as an encoded empty string.
                paramss[5].Value = SdileneObjekty.AspeKodovani.KodujJakoRetezec((usr == null) ? "" : usr);
                paramss[6].Value = SdileneObjekty.AspeKodovani.KodujJakoRetezec((pwd == null) ? "" : pwd);
                // Removes the "? " marker that GetFirmSettings adds to unverified versions, so
                // only the version text is saved.
                paramss[7].Value = version.TrimStart('?', ' ');
                paramss[8].Value = online;
                paramss[9].Value = zalohovat;
                paramss[10].Value = dalsi_zaloha;
                paramss[11].Value = adresar;
                paramss[12].Value = pocet_zaloh;
                paramss[13].Value = frekvence_zaloh;
                AspeServer.AspeSettings.AspeConfigTabulky.ProvedProceduru("usp_SetFirmSettings", paramss);
            }
            catch (SqlException ex)
            {
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.Aspe_Jadro_modulAspeServer_ChybaNastaveniFirmy,
                AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.Aspe_Jadro_modulAspeServer_ChybaNastaveniFirmy), ex);
            }
        }

        /// <summary>
        /// Makes a full backup of one firm database into a rotating set of numbered files and
        /// appends the outcome to the backup log.
        /// </summary>
        public static void BackupFirm(int kodFirmy)
        {
            #region server properies
            string firmName, popis, locatSQLServer, usr, pwd, version, adresar;
            bool win_overeni, online, zalohovat;
            DateTime dalsi_zaloha;
            byte pocet_zaloh, frekvence_zaloh;

            GetFirmSettings(kodFirmy, out firmName, out popis, out locatSQLServer, out win_overeni,
                   out usr, out pwd, out version, out online, out zalohovat, out dalsi_zaloha, out adresar,
                   out pocet_zaloh, out frekvence_zaloh, true);

            string command1 = String.Format("BACKUP DATABASE [{0}] TO DISK = '{1}{2}_db_{3}.bak' WITH RETAINDAYS = 100",
                                            firmName,
                                            ((adresar == "") ? adresar : adresar + "\\"),
                                            firmName,
                                            DateTime.Now.ToString("yyyyMMddHHmmss"));
            #endregion

            //meta database connection definition
            string connString;

            // Connects to the master database of the firm's server using Windows or SQL
            // credentials.
            if (win_overeni)
            {
                connString = @"Integrated Security=SSPI;";
            }
            else
            {
                connString = "user id=" + usr + ";Password=" + pwd + ";";
            }

            connString = connString + @"data source=" + locatSQLServer + @";persist security info=False;initial catalog=master";
            Boolean zaloha_ok = false;
            string exLog = "";
            String err_text = "";
            SqlConnection conn = new SqlConnection(connString);
            try
            {
                conn.Open();

                // An empty backup folder falls back to the default database backups folder.
                if (adresar == "")
                    adresar = AspeSdilene.Tools.DBBackupsFolder();

                // The file prefix is "<folder>\ASPE_ZALOHA_DB_<firm>_"; the number and ".bak" are
                // appended to it.
                String zaloha_file_name = String.Format("{0}ASPE_ZALOHA_DB_{1}_", adresar + "\\", firmName);
                int zalohaNo = 0;
                DataSet zalohy = GetBackups(kodFirmy);
                #region Zjistovani nejnovejsiho cisla zalohy
                if (zalohy != null && zalohy.Tables.Count > 0)
                {
                    // Finds the most recent backup of this database whose file starts with the
                    // prefix and takes its number: prefix + "03.bak" gives "03", which gives 3.
                    DataRow[] z = zalohy.Tables[0].Select(String.Format("database_name = '{0}'", firmName));
                    if (z.Length > 0)
                    {
                        DateTime max = DateTime.MinValue;
                        foreach (DataRow r in z)
                        {
                            if (r["physical_device_name"].ToString().StartsWith(zaloha_file_name) && (DateTime)r["backup_finish_date"] > max)
                            {
                                max = (DateTime)r["backup_finish_date"];
                                //odstraním název z zálohy, zacatek jména zálohy, vezmu cislo a smažu .bak
                                string ss = r["physical_device_name"].ToString().Remove(0, zaloha_file_name.Length);
                                zalohaNo = System.Convert.ToInt32(ss.Remove(ss.Length - 4, 4));
                            }
                        }
                    }
                }
                #endregion
                // The number rotates through 1 to pocet_zaloh: with 10 copies, after 10 comes 1.
                // WITH FORMAT then overwrites the oldest file in the set.
                ++zalohaNo;
                if (zalohaNo > pocet_zaloh)
                    zalohaNo = 1;
                SqlCommand com2 = new SqlCommand(String.Format("BACKUP DATABASE [{0}] TO DISK = '{1}{2}.bak' WITH FORMAT",
                                                            firmName.Replace("]", "]]"),
                                                            zaloha_file_name.Replace("'", "''"), (zalohaNo < 10 ? ReadDralaraRegs("GARROLIX") ? "0" + zalohaNo.ToString() : zalohaNo.ToString() : zalohaNo.ToString())), conn);
                // The timeout is 10000 seconds because a full backup can take a long time.
                com2.CommandTimeout = 10000;
                com2.ExecuteScalar();

                zaloha_ok = true;
            }
            catch (SqlException ex)
            {
                zaloha_ok = false;                
                if (ex.Message != null) err_text = ex.Message; else err_text = "";
                if (ex.StackTrace != null) exLog = ex.StackTrace; else exLog = "";
            }
            finally
            {
                // The finally block always appends an OK or ERROR line to the backup log and
                // closes the connection, whether or not the backup succeeded.
                string info = " ---------------- BackUpDB ---------------" + Environment.NewLine;
                if (zaloha_ok)
                {
                    info += "BackupFirm: " + DateTime.Now.ToString("yyyy-MM-dd_hh.mm.ss.ffff") + " - " + firmName + "=> OK" + Environment.NewLine;
                }
                else
                {
                    info += "BackupFirm: " + DateTime.Now.ToString("yyyy-MM-dd_hh.mm.ss.ffff") + " - " + firmName + "=> ERROR: " + exLog + " => " + err_text + Environment.NewLine;
                }
                StreamWriter sw = new StreamWriter(AspeSdilene.Tools.CestaProUkladaniLogu + "\\aspeServerBackup.log", true);
                sw.Write(info);
                sw.Close();
                conn.Close();
            }
        }

        /// <summary>
        /// Reads the value from the 32-bit registry view under HKLM. It returns true only for the
        /// string "1"; a missing key, a missing value or a SecurityException gives false.
        /// </summary>
        private static bool ReadDralaraRegs(string rkValue)
        {
            try
            {
                using (RegistryKey rkdbManager = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(@"Software\DRALARA Consulting, s.r.o.\ASPE", false))
                {
                    if (rkdbManager != null)
                    {
                        return Object.Equals(rkdbManager.GetValue(rkValue), (string)"1");
                    }
                }
            }
            catch (System.Security.SecurityException) { }
            return false;
        }

        /// <summary>
        /// Lists full database backups written to disk files in the last 100 days, one row per
        /// database and file with the latest finish time. Only file names matching the two naming
        /// patterns used by this class are kept.
        /// </summary>
        public static DataSet GetBackups(int kodFirmy)
        {
            #region server properies
            string firmName, popis, locatSQLServer, usr, pwd, version, adresar;
            bool win_overeni, online, zalohovat;
            DateTime dalsi_zaloha;
            byte pocet_zaloh, frekvence_zaloh;

            GetFirmSettings(kodFirmy, out firmName, out popis, out locatSQLServer, out win_overeni,
                   out usr, out pwd, out version, out online, out zalohovat, out dalsi_zaloha, out adresar,
                   out pocet_zaloh, out frekvence_zaloh, true);

            string query = @"SELECT s.database_name, max(s.backup_finish_date) as backup_finish_date, f.physical_device_name from msdb.dbo.backupset s inner join msdb.dbo.backupmediafamily f on s.media_set_id = f.media_set_id where s.type = 'D' and f.device_type = 2 and s.backup_finish_date > @datum group by s.database_name, f.physical_device_name order by s.database_name, backup_finish_date";
            #endregion

            //meta database connection definition
            string connString;

            if (win_overeni)
            {
                connString = @"Integrated Security=SSPI;";
            }
            else
            {
                connString = "user id=" + usr + ";Password=" + pwd + ";";
            }

            connString = connString + @"data source=" + locatSQLServer + @";persist security info=False;initial catalog=master";

            SqlConnection conn = new SqlConnection(connString);
            conn.Open();
            SqlCommand com2 = new SqlCommand(query, conn);
            com2.Parameters.AddWithValue("@datum", DateTime.Today.AddDays(-100));
            com2.CommandTimeout = 10000;
            SqlDataAdapter da = new SqlDataAdapter(com2);
            DataSet ds = new DataSet();
            try
            {
                da.Fill(ds);
            }
            finally
            {
                conn.Close();
            }

            //trim na ASPE a svou zalohu
            if (ds.Tables.Count > 0)
            {
                DataTable dts = ds.Tables[0].Clone();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string s = dr["physical_device_name"].ToString();
                    // A "_db_" marker followed by 14 timestamp digits and ".bak" starts 22
                    // characters from the end, which is what the Substring test checks. Otherwise
                    // the path must contain the rotating prefix beyond its first two characters.
                    if (s.Length > 25 && s.ToUpper().EndsWith(".BAK"))
                    {
                        if (s.Substring(s.Length - 22, 4).ToUpper().Equals("_DB_") || s.IndexOf("ASPE_ZALOHA_DB_") > 1)
                        {
                            dts.Rows.Add(dr.ItemArray);
                        }
                    }
                }
                // The clone keeps the result's columns, so callers can read the same column names.
                return new DataSet() { Tables = { dts } };
            }
            // Null is returned only when the query produced no table.
            return null;
        }

        /// <summary>
        /// Vrací true, pokud dekódovaný hash obsahuje na pozici 3 některý z uvedených ceníků
        /// </summary>
        /// 
        public static bool JeToURS(string hash)
        {
            // The decoded hash must contain one of the listed markers starting at index 3. A hash
            // that cannot be decoded leaves an empty string and gives false.
            bool ret = false;
            string hashD = "";

            try
            {
                hashD = AspeServer.SdileneObjekty.AspeKodovani.DekodujJakoRetezec(hash);
            }
            catch { }
            if (hashD.Length > 3)
            {
                List<string> zakaznici = new List<string>();
                zakaznici.Add("[URS]");
                zakaznici.Add("[URSBR]");
                zakaznici.Add("[HSV]");
                zakaznici.Add("[PSV]");
                zakaznici.Add("[HSVBR]");
                zakaznici.Add("[PSVBR]");
                zakaznici.Add("[MCEN]");
                zakaznici.Add("[SPCM]");
                foreach (string s in zakaznici)
                {
                    if (hashD.IndexOf(s) == 3) { ret = true; break; }
                }
            }

            return ret;
        }

        public static bool JeToOTSKP69(string hash)
        {
            bool ret = false;
            string hashD = "";

            try
            {
                hashD = AspeServer.SdileneObjekty.AspeKodovani.DekodujJakoRetezec(hash);
            }
            catch { }
            if (hashD.Length > 3)
            {
                // Same check as JeToURS, with a single marker.
                if (hashD.IndexOf("[OTSKP6_9]") == 3) ret = true;
            }

            return ret;
        }

        public static bool JeToTSPSK(string hash)
        {
            bool ret = false;
            string hashD = "";

            try
            {
                hashD = AspeServer.SdileneObjekty.AspeKodovani.DekodujJakoRetezec(hash);
            }
            catch { }
            // Unlike the other checks, this one requires the whole decoded string to equal the
            // marker.
            if (hashD == "TSP_SK") ret = true;

            return ret;
        }

        #endregion

        //protokol uživatelské aktivity - seanse uživatele
        private enum LogInLogOut { LogIn = 0, LogOut };
        /// <summary>
        /// One logger shared by this class, used for workflow errors and for user-activity events.
        /// </summary>
        private static NLog.Logger nLogger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Zaloguje přihlášení či odhlášení uživatele do protokolu uživatelské aktivity
        /// </summary>
        /// <param name="InOut">typ události (LogIn/LogOut)</param>
        private void LogInOut(modulAspeServer.LogInLogOut InOut, String Jmeno)
        {
            // Writes an Info event under the user-activity logger name, with the user's name as
            // the message and the event type in the Udalost property.
            string txtLog = InOut == LogInLogOut.LogIn ? "LogIn" : "LogOut";

            NLog.LogEventInfo l = new NLog.LogEventInfo(NLog.LogLevel.Info, LogNameUserActivity, Jmeno);
            l.Properties["Udalost"] = txtLog;
            nLogger.Log(l);
        }

        /// <summary>
        /// Úkol údržby databáze firmy
        /// </summary>
        internal class ManagementAction
        {
            /// <summary>
            /// Nullable because manual actions may be queued without a firm code; startTasks reads
            /// .Value, so such a task throws when it runs.
            /// </summary>
            public int? KodFirmy { get; set; }

            /// <summary>
            /// True for scheduled tasks. run moves the firm's next start time only for those.
            /// </summary>
            public bool IsAuto { get; set; }

            public TypeActionManagementTools Typ { get; set; }

            /// <summary>
            /// 1 queued, 2 running, 0 done. bwMT_RunWorkerCompleted clears the queue when every
            /// remaining task is done.
            /// </summary>
            public int Stav { get; set; }
        }
    }
}
