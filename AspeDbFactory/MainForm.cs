/*
 * Runs a command-line database setup tool behind a small Windows Forms log window. Main starts
 * ThreadMain on a worker thread and runs the form on the UI thread. ThreadMain parses the
 * switches, reads the server login from the server's .config file into masterLoginInfo, and runs
 * one mode: decode a string, repair by detach and reattach, install or attach the standard
 * databases, create or attach and register a single database, update registered databases from
 * versioned folders under Updates, or run a list file of SQL scripts and XML data files.
 * ProcessFile hands .sql files to ExecuteSqlScriptFile, which splits them on GO, and .xml files to
 * ProcessData, which feeds their rows to stored procedures. Progress messages go through
 * Console_WriteLine into the shared LineQueue, which a 200 ms timer drains into the text box and
 * LogFileLines; Main returns whatever the worker left in _exit_code.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Net;
using Microsoft.ApplicationBlocks.Data;
using AspeSdilene.Kodovani;
using System.ServiceProcess;
using Microsoft.Win32;



namespace AspeDbFactory
{
	/// <summary>
	/// Form and worker logic share one class. The worker state is static so that ThreadMain, which
	/// runs without a form instance, and the UI timer can both reach it.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form  // FORM
	{
		// CONSTANTS
		public const string STR_CREATE_TABS_FILE = "__create_tabs.sql";
		public const string STR_CREATE_TABS_LOG_FILE = "__create_tabs.log";
		/// <summary>
		/// File names looked up inside a database's script folder. CreateDatabase runs the SQL and
		/// data ones from a generated list in a fixed order, and CreateAndRegisterDatabase also
		/// reads STR_DATA_FILE for a Description element.
		/// </summary>
		public const string STR_DATA_FILE = "__data.xml";
		public const string STR_PROCS_FILE = "__create_procs.sql";
		public const string STR_PROCS_LOG_FILE = "__create_procs.log";
		public const string STR_POST_CREATE_TABS_FILE = "__post_create_tabs.sql";
		public const string STR_POST_CREATE_TABS_LOG_FILE = "__post_create_tabs.log";
        public const string STR_CREATE_REFS_FILE = "__create_refs.sql";
        public const string STR_CREATE_REFS_LOG_FILE = "__create_refs.log";

        /// <summary>
        /// Read-only multiline box. timer1_Tick appends queued output to it unless /H hid the
        /// window.
        /// </summary>
        private System.Windows.Forms.TextBox ConsoleTextBox;
        private System.Windows.Forms.MenuItem SaveAsMenuItem;
		private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Ticks every 200 ms, as set in InitializeComponent. All control updates therefore happen
        /// on the UI thread, while the worker only fills LineQueue.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        // P/Invoke pro informace o verzi souboru

        [DllImport("version.dll", EntryPoint = "GetFileVersionInfoSize")]
        unsafe public static extern int GetFileVersionInfoSizeA(byte[] lpFileName, out int lpdwHandle);
        /// <summary>
        /// This import and its neighbours use the default ANSI character set without exact
        /// spelling, so the runtime binds them to the A variants of the version API. That is why
        /// GetAssemblyVersion passes paths and query strings as null-terminated single-byte arrays.
        /// </summary>
        [DllImport("version.dll", EntryPoint = "GetFileVersionInfo")]
        unsafe public static extern int GetFileVersionInfoA(byte[] lpFileName, int dwHandle, int dwLen, byte[] lpData);
        [DllImport("version.dll", EntryPoint = "VerQueryValue")]
        unsafe public static extern int VerQueryValueA(byte[] lpBlock, byte[] lpSubBlock, out byte* lplpBuffer, out int puLen);

        /// <summary>
        /// Copy of the command line. Main fills it before starting the worker, because ThreadMain
        /// takes no parameters.
        /// </summary>
        private static string[] args = null;

        /// <summary>
        /// Set by the worker and returned by Main once the form has closed. It stays eOK unless a
        /// failing path assigns another code.
        /// </summary>
        private static EXcodes _exit_code = EXcodes.eOK;


        // globals
        private static string[] LineQueue;
        /// <summary>
        /// The timer and the Closing handler check its ThreadState to decide whether the form may
        /// close.
        /// </summary>
        private static System.Threading.Thread workThread = null;
        /// <summary>
        /// Set on the UI thread when the user confirms cancelling. ProcessFile, ProcessData and
        /// ProcessTable check it between items and stop early, and it also lets the timer close the
        /// form once the worker stops.
        /// </summary>
        private static bool bCanceling = false;
        /// <summary>
        /// Every line shown so far, each already ending in CRLF. It stays null until the first
        /// timer tick that finds queued output, and SaveLogFile writes its lines unchanged.
        /// </summary>
        private static string[] LogFileLines = null;
        private static string m_strFile = null;
        private static string m_strDbLogFile = null;
        /// <summary>
        /// Login read from the server .config file. The connection string helpers, RegisterDatabase
        /// calls and update routines read it, so ThreadMain sets it before dispatching to any mode.
        /// </summary>
        private static LoginInfo masterLoginInfo;
        private static string m_strLogFile = null;
        private static string m_strDbFile = null;
        private static string m_strDescription = null;
        private static string m_strBottomVersion = null;
        private static string m_strDecodeString = null;
        private static readonly string SaPassword = System.Configuration.ConfigurationManager.AppSettings["SaPassword"];
        private static readonly string OldsaPassword = System.Configuration.ConfigurationManager.AppSettings["OldsaPassword"];
        /// <summary>
        /// Mode flags set from command-line switches. ThreadMain checks them in a fixed priority
        /// order after parsing.
        /// </summary>
        private static bool m_bRepairDB = false;
        private static bool m_bAttach = false;
        private static bool m_bRegister = false;
        private static bool m_bAutoInstall = false;
        private static bool m_bAutoConvert = false;
        private static bool m_bAutoUpdate = false;
        private static bool m_bUpdate = false;
        private static bool m_bHideWindow = false;
        private static bool m_bCloseOnDone = false;
        /// <summary>
        /// Parallel arrays filled by GetDirsAndVersions and sorted together by ascending version,
        /// so index i of m_directories is the folder of version m_strVersions[i].
        /// </summary>
        private static string[] m_directories = null;
        private static string[] m_strVersions = null;
        /// <summary>
        /// Indexes into the sorted arrays of the highest-version update folder that holds
        /// aspe_master_procedury or aspe_procedury files. Each stays 0 when no folder has such
        /// files.
        /// </summary>
        private static int m_iLastAspeMasterProcedury = 0;
        private static int m_iLastAspeProcedury = 0;
        /// <summary>
        /// Set when ThreadMain catches an exception. It stops the timer from closing the window, so
        /// the error stays visible even with /C.
        /// </summary>
        private static bool m_bException = false;
        /// <summary>
        /// While true, ProcessFile skips aspe_procedury*.sql files. The update loops set it false
        /// only for the folder at m_iLastAspeProcedury, so those scripts run once, from the newest
        /// folder that has them. Before any update loop runs it is true.
        /// </summary>
        private static bool m_bSkipAspeProcedury = true;


        /// <summary>
        /// Login for the configuration server. strUsr and strPwd are empty when bCfgSecurity
        /// selects integrated security.
        /// </summary>
        public struct LoginInfo
        {
            public LoginInfo(string strSQLServer, string strCfgDb, bool bCfgSecurity, string strUsr, string strPwd)
            {
                this.strSQLServer = strSQLServer;
                this.bCfgSecurity = bCfgSecurity;
                this.strUsr = strUsr;
                this.strPwd = strPwd;
                this.strCfgDb = strCfgDb;
            }
            public string strSQLServer;
            public bool bCfgSecurity;
            public string strCfgDb;
            public string strUsr;
            public string strPwd;
        }

        public MainForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Main Code

	

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
        [STAThread]
        static int Main(string[] _args)
        {
            // Copies the arguments into the static field the worker reads.
            args = new string[_args.Length];

            for (int i = 0; i < _args.Length; i++)
            {
                args[i] = String.Copy(_args[i]);
            }


            // run main code on worker thread
            // main thread serves user interface only
            // must be done this way because of windows forms thread affinity

            ThreadStart ts = new ThreadStart(ThreadMain);
            // The worker does all database work, while the UI thread only runs the message loop
            // and timer, so the window keeps repainting during long scripts.
            workThread = new Thread(ts);
            workThread.Priority = ThreadPriority.AboveNormal;
            workThread.Start();

            // Blocks until the form closes. The timer closes it only after the worker has stopped,
            // so on that path the value returned next is the worker's final exit code.
            System.Windows.Forms.Application.Run(new MainForm());
            return (int)_exit_code;
        }


        // Thread Function
        static void ThreadMain()
        {
            // Worker entry point. It parses arguments, checks their combinations, loads the config
            // login and runs one mode, and any exception from that work ends in the catch at the
            // bottom.
            int i;
            string strDirectory;
            string strLogFile;
            string strDbLogFile;
            string strDbServer = string.Empty;
            string strDbName = string.Empty;
            string strUsr = string.Empty;
            string strPwd = string.Empty;


            // uhel pohledu
            strDirectory = DirsUp(2);
            strDirectory = strDirectory + "AspeServer.exe";

            // variables
            strLogFile = "";
            strDbLogFile = "";
            strDbServer = "";
            strDbName = "";
            bool bWinAuth = false;
            strUsr = "";
            strPwd = "";
            string strConfigFilePath = strDirectory + ".config";

            /*
             * parse command line
             */

            try
            {

                // check #args
                if(args.Length == 0 || (args.Length == 1 && (args[0].ToUpper() == "/?" || args[0].ToUpper() == "/HELP")))
                {
                    PrintHelp();
                    return;
                }


                // parse command line
                for(i = 0; i < args.Length; i++)
                {
                    // Switches match case-insensitively. Value-taking switches consume the next
                    // argument through ++i; such a switch in last position is a syntax error that
                    // stops parsing with eInvalidCommandArgs.
                    string strArg = args[i].ToUpper();
                    bool bSyntaxError = false;
                    if (strArg == "-LF" || strArg == "-DBLOGFILE")
                    {
                        
                        if (i < args.Length - 1) m_strDbLogFile = args[++i];
                        else bSyntaxError = true;
                    }
                    else if(strArg == "-F" || strArg == "-FILE")
                    {
                        if(i < args.Length - 1) m_strFile = args[++i];
                        else bSyntaxError = true;
                    }
                    else if (strArg == "-S" || strArg == "-SERVER")
                    {
                        if (i < args.Length - 1) strDbServer = args[++i];
                        else bSyntaxError = true;
                    }
                    else if (strArg == "-D" || strArg == "-DATABASE")
                    {
                        if (i < args.Length - 1) strDbName = args[++i];
                        else bSyntaxError = true;
                    }
                    else if (strArg == "-A" || strArg == "-AUTHENTICATION")
                    {
                        // Only the exact value 1 counts as Windows authentication; any other value
                        // gives false.
                        if (i < args.Length - 1) bWinAuth = args[++i] == "1";
                        else bSyntaxError = true;
                    }
                    else if (strArg == "-U" || strArg == "-USERNAME")
                    {
                        if (i < args.Length - 1) strUsr = args[++i];
                        else bSyntaxError = true;
                    }
                    else if (strArg == "-P" || strArg == "-PASSWORD")
                    {
                        if (i < args.Length - 1) strPwd = args[++i];
                        else bSyntaxError = true;
                    }
                    else if (strArg == "-L" || strArg == "-LOGFILE")
                    {
                        if (i < args.Length - 1) m_strLogFile = args[++i];
                        else bSyntaxError = true;
                    }
                    else if (strArg == "-DF" || strArg == "-DATABASEFILE")
                    {
                        if (i < args.Length - 1) m_strDbFile = args[++i];
                        else bSyntaxError = true;
                    }
                    else if (strArg == "-DS" || strArg == "-DESCRIPTION")
                    {
                        if (i < args.Length - 1) m_strDescription = args[++i];
                        else bSyntaxError = true;
                    }
                    else if (strArg == "-V" || strArg == "-VERSION")
                    {
                        if (i < args.Length - 1) m_strBottomVersion = args[++i];
                        else bSyntaxError = true;
                    }
                    else if (strArg == "-R" || strArg == "-REPAIR")
                    {
                        m_bRepairDB = true;
                    }
                    else if (strArg == "-DECODE")
                    {
                        if (i < args.Length - 1) m_strDecodeString = args[++i];
                        else bSyntaxError = true;
                    }
                    else if(strArg == "/A" || strArg == "/ATTACH")
                    {
                        m_bAttach = true;
                    }
                    else if (strArg == "/R" || strArg == "/REGISTER")
                    {
                        m_bRegister = true;
                    }
                    else if (strArg == "/AI" || strArg == "/AUTOINSTALL")
                    {
                        m_bAutoInstall = true;
                    }
                    else if (strArg == "/AIK")
                    {
                        // /AIK is /AI plus conversion. AttachDatabases uses the conversion flag to
                        // copy databases from the v9 instance to the v10 instance.
                        m_bAutoInstall = true;
                        m_bAutoConvert = true;
                    }
                    else if (strArg == "/AU" || strArg == "/AUTOUPDATE")
                    {
                        m_bAutoUpdate = true;
                    }
                    else if (strArg == "/U" || strArg == "/UPDATE")
                    {
                        m_bUpdate = true;
                    }
                    else if (strArg == "/C" || strArg == "/CLOSEWHENDONE")
                    {
                        m_bCloseOnDone = true;
                    }
                    else if(strArg == "/H" || strArg == "/HIDE")
                    {
                        m_bHideWindow = true;
                    }
                    else
                    {
                        // Any unknown argument is a syntax error, including a value that follows a
                        // flag switch.
                        bSyntaxError = true;
                    }

                    if (bSyntaxError)
                    {
                        PrintHelp();
                        _exit_code = EXcodes.eInvalidCommandArgs;
                        return;
                    }
                }     

                // check parameter validity
                if(m_bRegister && m_strDbFile == null)
                {
                    Console_WriteLine(AspeDbFactory.Properties.Resources.DF);
                    _exit_code = EXcodes.eInvalidCommandArgs;
                    return;
                }

                if (m_bRegister && m_bAutoUpdate)
                {
                    Console_WriteLine(AspeDbFactory.Properties.Resources.AU);
                    _exit_code = EXcodes.eInvalidCommandArgs;
                    return;
                }

                if (m_bRegister && m_bUpdate)
                {
                    Console_WriteLine(AspeDbFactory.Properties.Resources.U);
                    _exit_code = EXcodes.eInvalidCommandArgs;
                    return;
                }

                // A database file from -DF also requires a database name from -D.
                if (m_strDbFile != null && m_strDbFile!="")
                {
                    if(strDbName == null || strDbName=="")
                    {
                        _exit_code = EXcodes.eInvalidCommandArgs;
                        Console_WriteLine (AspeDbFactory.Properties.Resources.D);
                        return;
                    }
                }

                // File.Exists returns false for a null path, so in the default list-file mode a
                // missing -F ends here. This return leaves the exit code at eOK.
                if (!File.Exists(m_strFile) &&
                    !m_bAutoUpdate &&
                    !m_bUpdate &&
                    !m_bAutoInstall &&
                    !m_bRepairDB &&
                    (m_strDecodeString == null))
                {
                    Console_WriteLine (AspeDbFactory.Properties.Resources.File + m_strFile + AspeDbFactory.Properties.Resources.Found);
                    return;
                }

                // The server configuration file must exist, because every mode below uses the
                // login read from it.
                if (!File.Exists(strConfigFilePath))
                {
                    Console_WriteLine("'" + strConfigFilePath + AspeDbFactory.Properties.Resources.Found);
                    return;
                }

                {
                    // read the master database login from the configuration file
                    XmlConfiguration.ServerConfigurator conf = new XmlConfiguration.ServerConfigurator(strConfigFilePath);

                    // The literal SSPI selects integrated security. User and password are then
                    // left empty, and the connection string helpers use Integrated Security=True.
                    bool localSqlSecurity = conf.GetCfgSecurity() == "SSPI";
                    masterLoginInfo = new LoginInfo(conf.GetSQLServer(), conf.GetCfgDb(), localSqlSecurity,
                        localSqlSecurity ? "" : conf.GetCfgUserName(),
                        localSqlSecurity ? "" : conf.GetCfgPwd());
                }

                // Automatic modes take the server from the configuration file, replacing any -S
                // value.
                if (m_bAutoUpdate)
                {
                    strDbServer = masterLoginInfo.strSQLServer;
                }

                if (m_bAutoInstall)
                {
                    strDbServer = masterLoginInfo.strSQLServer;
                }

                // parameters
                string srtOperationDescription = "Processing database";

                // The heading names the database when -D was given, and otherwise uses a plural
                // form.
                if (strDbName.Length > 0)
                {
                    srtOperationDescription = srtOperationDescription + " '" + strDbName + "'";
                    srtOperationDescription = srtOperationDescription + AspeDbFactory.Properties.Resources.Server + strDbServer + "' ...";
                }
                else
                {
                    srtOperationDescription += "(s)";
                    srtOperationDescription = srtOperationDescription + AspeDbFactory.Properties.Resources.Server + strDbServer + "' ...";
                }
                Console_WriteLine(srtOperationDescription);

                // Modes are tried in this order: -DECODE wins over -R, which wins over /AI, then
                // /A, /AU, /U and finally the list-file mode.
                if (m_strDecodeString != null)
                {
                    UnCodeString(m_strDecodeString);
                }
                else if(m_bRepairDB)
                {
                    RepairDatabases(strDbServer);
                }
                else if(m_bAutoInstall)
                {
                    if(strDbName=="" || strDbName==null)
                    {
                        // Without -D, /AI updates everything when the configuration database
                        // exists and can be set online. Otherwise it attaches the bundled files
                        // with /A, or builds the databases from script folders.
                        if(DbExists(strDbServer, masterLoginInfo.strCfgDb))
                        {
                            Console_WriteLine(AspeDbFactory.Properties.Resources.Autoupdate);
                            m_bAutoUpdate = true;
                            UpdateDatabases(strDbServer);
                        }
                        else if(m_bAttach)
                        {
                            string strDBpath = null;
                            bool lokal = IsDBServerLocalOrRemote(strDbServer);
                            // On a local server without -F, the folder is the parent of the module
                            // folder: C:\App\Bin\ becomes C:\App\Bin, then C:\App. With -F, or on
                            // a remote server, the -F value is taken as the folder.
                            if(lokal)
                            {
                                if(m_strFile == null || m_strFile == "")
                                {
                                    strDBpath = ThisModule.GetModulePath();
                                    if(strDBpath[strDBpath.Length - 1] == '\\')
                                    {
                                        strDBpath = strDBpath.Substring(0, strDBpath.Length - 1);
                                    }
                                    for(int j = strDBpath.Length - 1; j >= 0; j--)
                                    {
                                        if(strDBpath[j] == '\\')
                                        {
                                            strDBpath = strDBpath.Substring(0, j);
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    strDBpath = m_strFile;
                                }
                            }
                            else
                            {
                                strDBpath = m_strFile;
                            }
                            // The trailing backslash is removed because AttachDatabases appends a
                            // backslash and the file names itself.
                            if(strDBpath[strDBpath.Length - 1] == '\\')
                            {
                                strDBpath = strDBpath.Substring(0, strDBpath.Length - 1);
                            }
                            AttachDatabases(strDbServer, strDBpath, GetAssemblyVersion(strDirectory));
                        }
                        else
                        {
							// An empty -U selects Windows authentication, which is stored in the
							// registrations of the created databases.
							InstallDatabases(strDbServer, strUsr == null || strUsr == "", strUsr, strPwd, GetAssemblyVersion(strDirectory));
                        }
                    }
                    else if(m_bRegister)
                    {
                        // Here -F is the folder holding the setup files, and -DF is the data file
                        // path for the new database.
                        CreateAndRegisterDatabase(strDbName, m_strDbFile, m_strFile, strDbServer, strUsr == null || strUsr == "", strUsr, strPwd, GetAssemblyVersion(strDirectory));
                    }
                    else
                    {
                        // Without /R the database is created and filled but not added to c_firmy.
                        CreateDatabase(strDbName, m_strDbFile, m_strFile, strDbServer, strUsr, strPwd);
                    }
                }
                else if(m_bAttach)
                {
                    if(m_bRegister)
                    {
                        // -F is the existing data file to attach, and -DF an optional target path
                        // to copy it to first.
                        AttachAndRegisterDatabase(strDbName, m_strDbFile, m_strFile, m_strDescription, strDbServer, strUsr == null || strUsr == "", strUsr, strPwd, GetAssemblyVersion(strDirectory));
                    }else
                    {
                        AttachDatabase(strDbName, m_strDbFile, m_strFile, strDbServer, strUsr == null || strUsr == "", strUsr, strPwd);
                    }
                }
                else if(m_bAutoUpdate)
                {
                    // /AU and /U call the same routines. Inside them, /AU limits the work to
                    // c_firmy rows marked online, while /U also takes offline ones.
                    if(strDbName == "" || strDbName == null)
                    {
                        UpdateDatabases(strDbServer);
                    }
                    else
                    {
                        UpdateSingleDatabase(strDbServer, strDbName);
                    }
                }
                else if(m_bUpdate)
                {
                    if(strDbName == "" || strDbName == null)
                    {
                        UpdateDatabases(strDbServer);
                    }
                    else
                    {
                        UpdateSingleDatabase(strDbServer, strDbName);
                    }
                }
                else
                {
                    // Default mode: -F names a list file whose lines name scripts and data files
                    // relative to its folder.
                    ProcessFile(m_strFile, strDbServer, strDbName, strUsr, strPwd);
                }

                Console_WriteLine ("");
                Console_WriteLine ("Done.");
            }
            catch(Exception ex)
            {
                // catch all exceptions
                Console_WriteLine (ex.Message);
                Console_WriteLine (ex.StackTrace);
                if (ex.InnerException != null){
                    Console_WriteLine (ex.InnerException.Message);
                }
                m_bException = true;
                _exit_code = EXcodes.eSQLException;
            }
        }

        /// <summary>
        /// Connection string for the configuration database named in the .config file. It is used
        /// to read and write c_firmy and the version records.
        /// </summary>
        private static string GetASPEMasterConnectionString()
        {
            string retVal = string.Empty;
            if (masterLoginInfo.bCfgSecurity)
            {
                retVal = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", masterLoginInfo.strSQLServer, masterLoginInfo.strCfgDb);
            }
            else
            {
                retVal = string.Format("Data Source={0};Initial Catalog={3};User ID={1};Password={2}", masterLoginInfo.strSQLServer, masterLoginInfo.strUsr, masterLoginInfo.strPwd, masterLoginInfo.strCfgDb);
            }
            return retVal;
        }

        /// <summary>
        /// Same login as above, but pointed at the server's master database, for sysdatabases
        /// queries and for attaching and dropping databases.
        /// </summary>
        private static string GetMasterConnectionString()
        {
            string retVal = string.Empty;
            if (masterLoginInfo.bCfgSecurity)
            {
                retVal = string.Format("Data Source={0};Initial Catalog=master;Integrated Security=True", masterLoginInfo.strSQLServer);
            }
            else
            {
                retVal = string.Format("Data Source={0};Initial Catalog=master;User ID={1};Password={2}", masterLoginInfo.strSQLServer, masterLoginInfo.strUsr, masterLoginInfo.strPwd);
            }
            return retVal;
        }

        /// <summary>
        /// Runs one script file against strDatabase over its own connection; an empty user name
        /// means integrated security. A missing script file returns without a message, while
        /// connection and SQL errors propagate. ProcessFile calls this overload because it passes
        /// eight arguments.
        /// </summary>
        private static void ExecuteScript(string strScriptFile
			   , string strLogFile
			   , string strServerName
			   , string strDatabase
			   ,string strUserName
			   ,string strPassword
            , bool bQuotedId
            , bool longtimeop)
        {
            if (!File.Exists(strScriptFile))
            {
                return;
            }

            string connectionString = string.Empty;

            if (strUserName == null || strUserName == "")
            {
                connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", strServerName, strDatabase);
            }
            else
            {
                connectionString = String.Format("Data Source={0};Initial Catalog={3};User ID={1};Password={2}", strServerName, strUserName, strPassword, strDatabase);
            }

            SqlConnection connection = new SqlConnection(connectionString);
            // using disposes the connection even when ExecuteSqlScriptFile throws.
            using (connection)
            {
                connection.Open();
                
                ExecuteSqlScriptFile(connection, strScriptFile, longtimeop);

                connection.Close();
            }
		}

        /// <summary>
        /// Loads one XML data file into a DataSet and calls a stored procedure once per row of its
        /// first table. Column i is mapped to procedure parameter i by position, so the XML columns
        /// must follow the procedure's parameter order.
        /// </summary>
        private static void ProcessTable(string strFile
            , string strProcedure
            , SqlConnection connection)
        {
            DataSet ds = new DataSet();
    		
            ds.ReadXml(strFile);

            SqlCommand command = new SqlCommand(strProcedure,
                connection);

            command.CommandType = CommandType.StoredProcedure;

            // get proceadure parameters
            SqlParameter[] p = SqlHelperParameterCache.GetSpParameterSet(connection, strProcedure);

            foreach(SqlParameter par in p){
                command.Parameters.Add(par.ParameterName, par.SqlDbType, par.Size);
            }

            // fetch table
            if(ds.Tables.Count > 0 && ds.Tables[0].Rows.Count >0)
            {
                // Cancellation is checked before each row. Rows already sent stay in the database.
                foreach(DataRow row in ds.Tables[0].Rows)
                {
                    if(bCanceling)
                        break;
                    int i = 0;
                    for(; i < ds.Tables[0].Columns.Count; i++)
                    {
                        // Parameter i receives column i of the current row. This assignment sits
                        // outside the try below, so a column with no matching parameter index ends
                        // the whole call rather than one row.
                        command.Parameters[i].Value = row[i];
                    }

                    // A row that fails is logged with the table name, the column count and the
                    // parameter count, and the loop continues with the next row.
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch(Exception ex)
                    {
                        Console_WriteLine ("IConvertible ex: " +
                            ex.Message +
                            ", tab name: " +
                            ds.Tables[0].TableName +
                            ", i: " +
                            i +
                            ", row " +
                            row +
                            ", Columns len " +
                            ds.Tables[0].Columns.Count +
                            ", params: " +
                            command.Parameters.Count
                            );
                    }
                }
            }
        }


        /// <summary>
        /// Reads the Tables element of a data index file. Each child's text has the form
        /// file;procedure, with the file relative to the index file's folder: c_x.xml;ins_x in
        /// D:\db\__data.xml loads D:\db\c_x.xml through procedure ins_x. Entries without ';' are
        /// skipped, and only the first Tables element is used.
        /// </summary>
        private static void ProcessData(string strXMLDataFile
            , SqlConnection connection)
        {
            if(File.Exists(strXMLDataFile))
            {
                string strPath = Path.GetDirectoryName(strXMLDataFile);

                // Trailing backslashes are stripped so that exactly one separator is added when
                // the data file path is built.
                string strDir = strPath.TrimEnd(new char[1] { '\\' });

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(strXMLDataFile);

                XmlNode nodeRoot = xmlDoc.FirstChild;

                for(int i = 0; i < nodeRoot.ChildNodes.Count; i++)
                {
                    XmlNode n = nodeRoot.ChildNodes.Item(i);

                    if(n.Name == "Tables")
                    {
                        for(int j = 0; j < n.ChildNodes.Count; j++)
                        {
                            // Cancellation is checked before each data file, so a partly loaded
                            // set of tables can remain.
                            if(bCanceling)
                                return;

                            XmlNode tab = n.ChildNodes.Item(j);
                            // The entry's text is the value of its first child node.
                            string strData = tab.ChildNodes.Item(0).Value;

                            for(int k = 0; k < strData.Length; k++)
                            {
                                if(strData[k] == ';')
                                {
                                    // Splits at the first ';': the text before it is the file name
                                    // and the text after it the procedure name.
                                    string strFile = strDir + "\\" + strData.Remove(k, strData.Length - k);
                                    string strProc = strData.Substring(k + 1, strData.Length - k - 1);
                                    ProcessTable(strFile, strProc, connection);
                                    break;
                                }
                            }
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens a connection for the target database and passes it to the overload above. An empty
        /// user name means integrated security.
        /// </summary>
        private static void ProcessData(string strXMLDataFile, string strServer, string strDatabase, string strUserName, string strPassword)
        {
            string connectionString = string.Empty;

            bool bWinAuth = strUserName == null || strUserName == "";

            if(bWinAuth)
            {
                connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", strServer, strDatabase);
            }
            else
            {
                connectionString = String.Format("Data Source={0};Initial Catalog={3};User ID={1};Password={2}", strServer, strUserName, strPassword, strDatabase);
            }

            SqlConnection connection = new SqlConnection(connectionString);
    		using (connection)
            {
                connection.Open();

                // Selects the database explicitly when a name is given. With a null name the
                // connection stays on the login's default database.
                if(strDatabase != null)
                {
                    connection.ChangeDatabase(strDatabase);
                }

                ProcessData(strXMLDataFile, connection);
                connection.Close();
            }
        }

        /// <summary>
        /// Executes a list of files, one name per line, resolved against strDirectory. .sql files
        /// run as scripts, .xml files load data, and other names are ignored. Lines starting with
        /// ';' are comments, and end of file, the first empty line or cancellation ends the list. A
        /// listed file that does not exist throws, which aborts the remaining lines.
        /// </summary>
        private static void ProcessFile(Stream stream
            , string strDirectory
            , string strDbServer
            , string strDbName
            , string strUsr
            , string strPwd)
        {
            // Makes sure there is a trailing backslash, so file names can be appended directly.
            if(strDirectory[strDirectory.Length - 1] != '\\')
                strDirectory = strDirectory + "\\";

            StreamReader sr = new StreamReader(stream);

            string strCurLine = null;


            while(true)
            {
                if(bCanceling)
                    return;

                // reads file line by line
                strCurLine = sr.ReadLine();

                // check EOF
                if(strCurLine == null)
                    break;

                // Only a line with no characters at all ends the list here; trailing spaces are
                // trimmed later.
                if(strCurLine == "")
                    return;

                // check comment lines
                if(strCurLine.Length > 0)
                {
                    if(strCurLine[0] == ';')
                        continue;
                }

                // get file name
                string strFile = strCurLine.TrimEnd(new char[1] { ' ' });


                // file from sql
                if(File.Exists(strDirectory + strFile) == false)
                {
                    throw new Exception(AspeDbFactory.Properties.Resources.TheFile + strDirectory + strFile + AspeDbFactory.Properties.Resources.Exist);
                }

                // aspe_procedury*.sql is skipped unless this folder is the one GetDirsAndVersions
                // picked. The name must be longer than 18 characters: aspe_procedury_1.sql (20)
                // qualifies for skipping, while aspe_procedury.sql (18) falls through and runs
                // like any script.
                if(m_bSkipAspeProcedury
                    && (strFile.Length>18)
                    && (String.Compare(strFile.Substring(0, 14), "aspe_procedury", true) == 0))
                {
                    if (String.Compare(strFile.Substring(strFile.Length - 4, 4), ".sql", true) == 0)
                    {
                        continue;
                    }
                }

                // Each .sql file runs on its own connection. The quoted-identifier argument is
                // true for names ending in _eqi.sql, and progress reporting for long operations is
                // off.
                if(strFile.Length > 4
                    && String.Compare(strFile.Substring(strFile.Length - 4, 4), ".sql", true) == 0
                    )
                {
                    // execute sql script file
                    string strSqlFileMessageDatabaseName;
                    if ((strDbName == null) || (strDbName == ""))
                    {
                        strSqlFileMessageDatabaseName = "";
                    }
                    else
                    {
                        strSqlFileMessageDatabaseName = "'" + strDbName + "'";
                    }

                    Console_WriteLine(AspeDbFactory.Properties.Resources.Script + strFile + AspeDbFactory.Properties.Resources.Database + strSqlFileMessageDatabaseName + " ...");
                    // The second argument is a per-file log name built from the script path and
                    // database name, such as folder\x.sql.firm.log for database firm.
                    ExecuteScript(strDirectory + strFile, strDirectory + strFile +"." + strDbName + ".log"
                        , strDbServer
                        , strDbName
                        , strUsr
                        , strPwd
                        , strFile.Length >= 8 && String.Compare(strFile.Substring(strFile.Length - 8, 8), "_eqi.sql", true) == 0
                        , false);
                }
                else if(strFile.Length > 4)
                {
                    if(String.Compare(strFile.Substring(strFile.Length - 4, 4), ".xml", true) == 0)
                    {
                        // process data file

                        if((strDbName == null) || (strDbName == ""))
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.Load(strDirectory + strFile);
                            XmlNode nodeRoot = xmlDoc.FirstChild;
                            strDbName = nodeRoot.Name;
                        }

                        Console_WriteLine(AspeDbFactory.Properties.Resources.FromFile + strFile + "' to database '" + strDbName + "' ...");
                        ProcessData(strDirectory + strFile, strDbServer,
                            strDbName,
                            strUsr,
                            strPwd);
                    }
                }

            }
        }

        private static void ProcessFile(string strFileName, string strDbServer
            , string strDbName
            , string strUsr
            , string strPwd)
        {

            // DirectoryInfo only supplies the full path. Cutting after the last backslash leaves
            // the containing folder with its trailing separator.
            DirectoryInfo di = new DirectoryInfo(strFileName);

            string strDir = di.FullName;

            for(int i = strDir.Length - 1; i >= 0; i--)
            {
                if(strDir[i] == '\\')
                {
                    strDir = strDir.Remove(i + 1, strDir.Length - i - 1);
                    break;
                }
            }

            FileStream fstream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

            ProcessFile(fstream, strDir, strDbServer, strDbName, strUsr, strPwd);
            fstream.Close();
        }

        /// <summary>
        /// Looks up strDatabase in sysdatabases using the configured master login. It returns true
        /// only when a row exists and ALTER DATABASE ... SET ONLINE succeeds. Whenever a row
        /// exists, DropOrphanedDBS is also called with that database's primary file path.
        /// </summary>
        private static bool DbExists(string strServer, string strDatabase)
        {
            bool rVal = false;

            using(SqlConnection connection = new SqlConnection(GetMasterConnectionString()))
            {
                connection.Open();

                DataSet ds = new DataSet();
                // The IsDetached property is selected along with all sysdatabases columns, but
                // only filename is read below.
                SqlDataAdapter da = new SqlDataAdapter("SELECT DATABASEPROPERTY(name, N'IsDetached'),* FROM sysdatabases WHERE name = @name", connection);
                da.SelectCommand.Parameters.AddWithValue("@name", strDatabase);
                da.Fill(ds);

                if(ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    Console_WriteLine("Database " + strDatabase + " " + AspeDbFactory.Properties.Resources.Online);

                    // Errors from SET ONLINE are swallowed and simply leave the result false.
                    SqlCommand cmdOffline = new SqlCommand(string.Format("ALTER DATABASE [{0}] SET ONLINE", strDatabase), connection);
                    try
                    {
                        cmdOffline.ExecuteNonQuery();
                        rVal = true;
                    }
                    catch(Exception){}

                    DropOrphanedDBS(ds.Tables[0].Rows[0]["filename"].ToString(), connection, strServer);
                }

                connection.Close();
            }
            return rVal;
        }

        /// <summary>
        /// On a local server, drops databases whose primary file is missing from disk: aspe_master
        /// using the path passed in, and aspe_demo and aspe using paths looked up here. File.Exists
        /// checks this machine's disk, so nothing is dropped for a remote server. Drop failures are
        /// ignored.
        /// </summary>
        private static void DropOrphanedDBS(string phname, SqlConnection connection, string strServer)
        {
            bool lokal = IsDBServerLocalOrRemote(strServer);

            if(lokal && (File.Exists(phname) == false))
            {
                string aspemaster = "aspe_master";
                // The dropped name is fixed to aspe_master, whichever database the path was read
                // for.
                SqlCommand cmdDrop = new SqlCommand(string.Format("DROP DATABASE [{0}]", aspemaster), connection);
                try
                {
                    Console_WriteLine ("DROP DATABASE aspe_master, physical file not found");
                    cmdDrop.ExecuteNonQuery();
                }catch(SqlException){}
            }

            DataSet ds = new DataSet();
            SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM sysdatabases WHERE name = 'aspe_demo'", connection);
            da.Fill(ds);

            if(ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                if(lokal && (File.Exists(ds.Tables[0].Rows[0]["filename"].ToString()) == false))
                {
                    SqlCommand cmdDrop = new SqlCommand(string.Format("DROP DATABASE [{0}]", "aspe_demo"), connection);
                    try
                    {
                        Console_WriteLine ("DROP DATABASE aspe_demo, physical file not found");
                        cmdDrop.ExecuteNonQuery();
                    }
                    catch(SqlException){}
                }
            }

            da = new SqlDataAdapter("SELECT * FROM sysdatabases WHERE name = 'aspe'", connection);
            ds = new DataSet();

            da.Fill(ds);

            if(ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                if(lokal && (File.Exists(ds.Tables[0].Rows[0]["filename"].ToString()) == false))
                {
                    SqlCommand cmdDrop = new SqlCommand(string.Format("DROP DATABASE [{0}]", "aspe"), connection);
                    try
                    {
                        Console_WriteLine ("DROP DATABASE aspe, physical file not found");
                        cmdDrop.ExecuteNonQuery();
                    }
                    catch(SqlException){}
                }
            }
        }

        /// <summary>
        /// Creates the database with Czech_CI_AS collation when a file path is given, then runs the
        /// fixed list of setup files from strDirectory. Without a path no CREATE is issued, and the
        /// scripts run against an existing database of that name.
        /// </summary>
        private static void CreateDatabase(string strDatabaseName
            , string strDbFileName
            , string strDirectory
            , string strServer
            , string strUsr
            , string strPwd)
        {
            Console_WriteLine(AspeDbFactory.Properties.Resources.CreateDatabase + strDatabaseName + "' ...");

            string connectionString = string.Empty;

            if (strUsr == null || strUsr == "")
            {
                connectionString = string.Format("Data Source={0};Initial Catalog=master;Integrated Security=True", strServer);
            }
            else
            {
                connectionString = string.Format("Data Source={0};Initial Catalog=master;User ID={1};Password={2}", strServer, strUsr, strPwd);
            }

            // The connection string is logged with any password replaced by asterisks.
            SqlConnectionStringBuilder logBuilder = new SqlConnectionStringBuilder(connectionString);
            if (logBuilder.Password.Length > 0)
                logBuilder.Password = "*****";
            Console_WriteLine("constring: " + logBuilder.ConnectionString);

            using(SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                if((strDbFileName != null) && (strDbFileName != ""))
                {
                    DateTime creationTime;
                    // check if database file exists

                    if(File.Exists(strDbFileName))
                    {
                        creationTime = File.GetCreationTime(strDbFileName);

                        string strTime = creationTime.ToString();

                        // ':' is not valid in a file name
                        for(int i = 0; i < strTime.Length; i++)
                        {
                            if(strTime[i] == ':')
                            {
                                strTime = strTime.Remove(i, 1);
                                strTime = strTime.Insert(i, ".");
                            }
                        }

                        Console_WriteLine (AspeDbFactory.Properties.Resources.Renaming);
                        File.Move(strDbFileName, strDbFileName + " " + strTime + ".bkp");
                    }

                    // The logical file name equals the database name, and the primary file is
                    // placed at strDbFileName.
                    SqlCommand cmdCreateDb = new SqlCommand("CREATE DATABASE [" + strDatabaseName + "]   COLLATE Czech_CI_AS ");
                    cmdCreateDb.CommandText = cmdCreateDb.CommandText + " ON (NAME = '" + strDatabaseName + "',FILENAME = '" + strDbFileName + "')";

                    cmdCreateDb.Connection = connection;

                    Console_WriteLine (cmdCreateDb.CommandText);
                    cmdCreateDb.ExecuteNonQuery();
                }

                connection.Close();
            }

            {
                // The five setup files are written as an in-memory list and run through the same
                // ProcessFile as user lists, so every one of them must exist in strDirectory.
                // Tables and procedures come before the data, whose loader calls stored procedures
                // named in the data file; post-create table changes and then references run last.
                MemoryStream stream = new MemoryStream();
                using(stream)
                {

                    StreamWriter sw = new StreamWriter(stream);
                    using(sw)
                    {
                        sw.WriteLine(STR_CREATE_TABS_FILE);
                        sw.WriteLine(STR_PROCS_FILE);
                        sw.WriteLine(STR_DATA_FILE);
                        sw.WriteLine(STR_POST_CREATE_TABS_FILE);
                        sw.WriteLine(STR_CREATE_REFS_FILE);


                        sw.Flush();
                        // Rewinds the stream so ProcessFile reads the list from the start.
                        stream.Position = 0;

                        ProcessFile(stream, strDirectory,
                            strServer,
                            strDatabaseName,
                            strUsr,
                            strPwd);

                        stream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Adds a row to c_firmy in the configuration database, marked online. User and password
        /// are stored after KodujJakoRetezec encoding, and win_overeni is '1' or '0'. The update
        /// routines later read this row and reverse the encoding with DekodujJakoRetezec.
        /// </summary>
        private static void RegisterDatabase(string strDatabaseName,
            string strDescription,
            string strServer,
            bool   bWinAuth,
            string strUsr,
            string strPwd,
            string strVersion)
        {
            Console_WriteLine (AspeDbFactory.Properties.Resources.RegisterDatabase + strDatabaseName + "' ...");

            using (SqlConnection win_con = new SqlConnection(GetASPEMasterConnectionString()))
            {
                win_con.Open();

                string strWinAuth = bWinAuth ? "1" : "0";

                // Nulls become empty strings before encoding, so the encoder always receives a
                // string.
                if (strUsr == null) strUsr = "";
                if (strPwd == null) strPwd = "";

                Kodovani aesCrypto = new Kodovani();
                strUsr = aesCrypto.KodujJakoRetezec(strUsr);
                strPwd = aesCrypto.KodujJakoRetezec(strPwd);

                string strSql = "INSERT INTO c_firmy (nazev,popis,server,win_overeni,usr,pwd,version,online) " +
                    "VALUES(@nazev,@popis,@server,@win_overeni,@usr,@pwd,@version,1)";
                SqlCommand cmdInsert = new SqlCommand(strSql, win_con);
                cmdInsert.Parameters.AddWithValue("@nazev", strDatabaseName ?? "");
                cmdInsert.Parameters.AddWithValue("@popis", strDescription ?? "");
                cmdInsert.Parameters.AddWithValue("@server", strServer ?? "");
                cmdInsert.Parameters.AddWithValue("@win_overeni", strWinAuth);
                cmdInsert.Parameters.AddWithValue("@usr", strUsr ?? "");
                cmdInsert.Parameters.AddWithValue("@pwd", strPwd ?? "");
                cmdInsert.Parameters.AddWithValue("@version", strVersion ?? "");
                cmdInsert.ExecuteNonQuery();
                win_con.Close();
            }

        }

        /// <summary>
        /// Creates and fills the database, then registers it. The description comes from -DS or,
        /// failing that, from the folder's __data.xml; it is empty when neither supplies one.
        /// </summary>
        private static void CreateAndRegisterDatabase(string strDatabaseName
            , string strDbFileName
            , string strDirectory
            , string strServer
            , bool bWinAuth
            , string strUsr, string strPwd, string strVersion)
        {
            CreateDatabase(strDatabaseName, strDbFileName, strDirectory, strServer, strUsr, strPwd);

            string strDescription = "";
            // An explicit -DS value wins over the data file's Description element.
            if(m_strDescription == null || m_strDescription == "")
            {
                if(File.Exists(strDirectory + "\\" + STR_DATA_FILE) == true)
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(strDirectory + "\\" + STR_DATA_FILE);

                    // get firm description
                    XmlNode nodeRoot = xmlDoc.FirstChild;

                    for(int i = 0; i < nodeRoot.ChildNodes.Count; i++)
                    {
                        XmlNode n = nodeRoot.ChildNodes.Item(i);

                        if(n.Name == "Description")
                        {
                            // Only the first child node's value is taken, and the search stops at
                            // the first Description element.
                            strDescription += n.ChildNodes.Item(0).Value;
                            break;
                        }
                    }
                }
            }
            else
            {
                strDescription += m_strDescription;
            }
            RegisterDatabase(strDatabaseName, strDescription, strServer, bWinAuth, strUsr, strPwd, strVersion);
        }

        /// <summary>
        /// Scans the Updates folder under the application base folder, treating each subfolder's
        /// name as its version. The folders are sorted by ascending version together with their
        /// flags, so the update loops apply them oldest first.
        /// </summary>
        private static void GetDirsAndVersions()
        {
            // iterate through directories
            m_directories = Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory + @"\Updates", "*");

            m_strVersions = new string[m_directories.Length];
            bool[] bHasMaster = new bool[m_directories.Length];
            bool[] bHasAspe = new bool[m_directories.Length];


            for(int i = 0; i < m_directories.Length; i++)
            {
                string version = m_directories[i];

                // __update_aspe_master and __update_db files
                bHasMaster[i] = Directory.GetFiles(version, "*" + "aspe_master_procedury" + "*").Length > 0;
                bHasAspe[i] = Directory.GetFiles(version, "*" + "aspe_procedury" + "*").Length > 0;

                // extract version as last directory name
                for(int j = version.Length - 1; j >= 0; j--)
                {
                    if(version[j] == '\\')
                    {
                        version = version.Remove(0, j + 1);
                        break;
                    }
                }

                // add to versions collection
                m_strVersions[i] = version == null ? "" : version;
            }


            // sort updates by version
            for(int i = 0; i < m_strVersions.Length - 1; i++)
            {
                for(int j = 0; j < m_directories.Length - 1; j++)
                {
                    if(Version1HigherThanVersion2(m_strVersions[j], m_strVersions[j + 1]))
                    {
                        string swapStr = m_strVersions[j];
                        m_strVersions[j] = m_strVersions[j + 1];
                        m_strVersions[j + 1] = swapStr;

                        string strShit = m_directories[j];
                        m_directories[j] = m_directories[j + 1];
                        m_directories[j + 1] = strShit;

                        bool tempMaster = bHasMaster[j];
                        bHasMaster[j] = bHasMaster[j + 1];
                        bHasMaster[j + 1] = tempMaster;

                        tempMaster = bHasAspe[j];
                        bHasAspe[j] = bHasAspe[j + 1];
                        bHasAspe[j + 1] = tempMaster;
                    }
                }
            }

            // remember the last updates that contain the procedures
            for(int i = 0; i < bHasMaster.Length; i++)
            {
                if(bHasMaster[i])
                {
                    m_iLastAspeMasterProcedury = i;
                }
                if(bHasAspe[i])
                {
                    m_iLastAspeProcedury = i;
                }
            }
        }


        /// <summary>
        /// Brings one registered database up to the highest update folder version. The c_firmy row
        /// must match both name and server, and without /U it must be online. The starting version
        /// is -V if given, else g_param.verze, else c_firmy.version.
        /// </summary>
        private static void UpdateSingleDatabase(string strServer, string strDatabase)
        {
            Console_WriteLine(String.Format(AspeDbFactory.Properties.Resources.SQLServer,strDatabase, strServer));

            GetDirsAndVersions();

            // get database version

            DataSet set = new DataSet();
            using (SqlConnection win_con = new SqlConnection(GetASPEMasterConnectionString()))
            {
                win_con.Open();

                SqlCommand cmdSelect = new SqlCommand("SELECT server,win_overeni,usr,pwd,version,online from c_firmy where nazev = @nazev and server = @server", win_con);
                cmdSelect.Parameters.AddWithValue("@nazev", strDatabase);
                cmdSelect.Parameters.AddWithValue("@server", strServer);
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmdSelect;
                da.Fill(set);

                win_con.Close();
            }

            // When no row matches, nothing is done and no further message is written.
            if (set.Tables[0].Rows.Count > 0)
            {
                // /U processes offline rows too; otherwise the online column must be true.
                if (m_bUpdate || (Boolean)set.Tables[0].Rows[0]["online"])
                {

                    {
                        Kodovani aesCrypt = new Kodovani();

                        string strDbName = strDatabase;
                        string strServ = set.Tables[0].Rows[0]["server"].ToString();
                        string strUsr = null;
                        string strPwd = null;

                        string connStr = string.Empty;

                        // Stored credentials are decoded only for SQL logins. A FormatException
                        // while decoding is logged and rethrown, which ends the worker.
                        if ((bool)set.Tables[0].Rows[0]["win_overeni"] == false)
                        {
                            try
                            {
                                strUsr = aesCrypt.DekodujJakoRetezec(set.Tables[0].Rows[0]["usr"].ToString());
                                strPwd = aesCrypt.DekodujJakoRetezec(set.Tables[0].Rows[0]["pwd"].ToString());
                            }
                            catch (FormatException)
                            {
                                Console_WriteLine("Invalid usr/pwd, please check aspe_master.c_firmy");
                                throw;
                            }

                            // The connection uses the server passed in, while the row's server
                            // value is what ProcessFile receives below.
                            connStr = String.Format("Data Source={0};Initial Catalog={3};User ID={1};Password={2}", strServer, strUsr, strPwd, strDbName);
                        }
                        else
                        {
                            connStr = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", strServer, strDbName);
                        }

                        bool canWork = false;
                        string strDbVersion = null;
                        bool specver = (m_strBottomVersion != null && m_strBottomVersion != "");

                        SqlConnection win_con = new SqlConnection(connStr);
                        using (win_con)
                        {
                            try
                            {
                                // canWork is set only once the connection opens. Exceptions in
                                // this block are swallowed, so a database that cannot be reached
                                // is skipped silently.
                                win_con.Open();
                                canWork = true;

                                if(!specver)
                                {
                                    SqlCommand cmdSelect = new SqlCommand("SELECT verze FROM g_param", win_con);
                                    DataSet ds = new DataSet();

                                    SqlDataAdapter cmdSelectAdapter = new SqlDataAdapter();
                                    cmdSelectAdapter.SelectCommand = cmdSelect;
                                    cmdSelectAdapter.Fill(ds);

                                    if(ds.Tables[0].Rows.Count == 1)
                                    {
                                        object versionObject = ds.Tables[0].Rows[0]["verze"];

                                        if(versionObject != DBNull.Value)
                                        {
                                            strDbVersion = versionObject.ToString().TrimEnd();
                                        }
                                    }
                                }
                                else
                                {
                                    strDbVersion = m_strBottomVersion;
                                }

                                win_con.Close();
                            }
                            catch(Exception)
                            {
                            }

                            // Fallback used when -V was absent and g_param gave no single non-null
                            // verze, or its query failed.
                            if(strDbVersion == null)
                            {
                                strDbVersion = set.Tables[0].Rows[0]["version"].ToString();
                            }
                        }

                        if(canWork)
                        {
                            // raise database compatibility level to 100
                            using(SqlConnection podkonekshn = new SqlConnection(connStr))
                            {
                                podkonekshn.Open();
                                SqlCommand nastavCompatLevel = new SqlCommand("if isnull((select db.compatibility_level FROM sys.Databases db where db.name = @dbname), 100) < 100 EXEC dbo.sp_dbcmptlevel @dbname=@dbname, @new_cmptlevel=100", podkonekshn);
                                nastavCompatLevel.Parameters.AddWithValue("@dbname", strDbName);
                                nastavCompatLevel.ExecuteNonQuery();
                                podkonekshn.Close();
                            }

                            // process directories
                            for(int i = 0; i < m_strVersions.Length; i++)
                            {
                                // check update version
                                if(Version1HigherThanVersion2(m_strVersions[i], strDbVersion))
                                {
                                    Console_WriteLine ("--> " + m_strVersions[i]);
                                    // Only the folder at m_iLastAspeProcedury runs aspe_procedury
                                    // scripts.
                                    m_bSkipAspeProcedury = i != m_iLastAspeProcedury;

                                    // execute __update_db if exists
                                    if(File.Exists(m_directories[i] + @"\__update_db"))
                                    {
                                        ProcessFile(m_directories[i] + @"\__update_db", strServ, strDbName, strUsr, strPwd);
                                    }
                                }
                            }

                            // Both version records are set to the highest folder version, even
                            // when no folder was newer than the database.
                            using(SqlConnection nwcon = new SqlConnection(connStr))
                            {
                                nwcon.Open();
                                SqlCommand aktuOPar = new SqlCommand("UPDATE g_param SET verze = @verze", nwcon);
                                aktuOPar.Parameters.AddWithValue("@verze", m_strVersions[m_strVersions.Length - 1]);
                                aktuOPar.ExecuteNonQuery();
                                nwcon.Close();
                            }


                            using(SqlConnection podkonekshn = new SqlConnection(GetASPEMasterConnectionString()))
                            {
                                podkonekshn.Open();
                                string aktuVPodleNazveIServeru = "UPDATE c_firmy SET version = @version where nazev = @nazev and server = @server";
                                SqlCommand aktuC_Firm = new SqlCommand(aktuVPodleNazveIServeru, podkonekshn);
                                aktuC_Firm.Parameters.AddWithValue("@version", m_strVersions[m_strVersions.Length - 1]);
                                aktuC_Firm.Parameters.AddWithValue("@nazev", strDatabase);
                                aktuC_Firm.Parameters.AddWithValue("@server", strServer);
                                aktuC_Firm.ExecuteNonQuery();
                                podkonekshn.Close();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds databases from script folders under db in the module folder. aspe_master comes
        /// first, then one database per other subfolder, named after that subfolder, each created
        /// and registered. Data files are put in the folder above the module folder as
        /// &lt;database&gt;.mdf.
        /// </summary>
        private static void InstallDatabases(string strServer, bool bWinAuth, string strUserName, string strPassword, string strVersion)
        {
            string dbFileName = ThisModule.GetModulePath() + @"..\aspe_master.mdf";

            // aspe_master is only created and filled here; it is not registered in c_firmy.
            CreateDatabase("aspe_master", dbFileName, ThisModule.GetModulePath() + @"\db\" + "aspe_master", strServer, strUserName, strPassword);

            // get other database folders
            string[] folders = Directory.GetDirectories(ThisModule.GetModulePath() + @"\db");

            for(int k = 0; k < folders.Length; k++)
            {
                string databaseName = null;

                // The folder name after the last backslash is the database name, so
                // ...\db\aspe_demo gives aspe_demo.
                for(int j = folders[k].Length - 1; j >=0 ; j--)
                {
                    if(folders[k][j] == '\\')
                    {
                        databaseName = folders[k].Substring(j + 1, folders[k].Length - 1 - j);
                        break;
                    }
                }

                // The comparison ignores case and skips the master folder, so it is not built a
                // second time.
                if(String.Compare(databaseName, "aspe_master", true) != 0)
                {
                    dbFileName = ThisModule.GetModulePath() + @"..\" + databaseName + ".mdf";
                    CreateAndRegisterDatabase(databaseName, dbFileName, folders[k], strServer, bWinAuth, strUserName, strPassword, strVersion);
                }
            }
        }

        /// <summary>
        /// With -DF, copies -F to that path, creating the folder, and attaches the copy. File.Copy
        /// does not overwrite, so an existing target file throws. Without -DF, -F is attached in
        /// place. Attach errors are logged and rethrown.
        /// </summary>
        private static void AttachDatabase(string strDbName, string strDbFileName, string strFileName, string strServer, bool bWinAuth, string strUserName, string strPassword)
        {
            Console_WriteLine("Attaching database '" + strDbName + "' - '" + strDbFileName + "' ...");
            string strDbLogFileName = "";

            if(strDbFileName != null)
            {
                string strDir = strDbFileName == null ? "" : strDbFileName;

                // The folder part of the target path, up to its last backslash, is created if it
                // does not exist.
                for(int j = strDir.Length - 1; j >= 0; j--)
                {
                    if(strDir[j] == '\\')
                    {
                        strDir = strDir.Substring(0, j);
                        break;
                    }
                }

                if(!Directory.Exists(strDir))
                {
                    Directory.CreateDirectory(strDir);
                }

                File.Copy(strFileName, strDbFileName);


                // copy log file if present
                if(m_strDbLogFile != null && m_strDbLogFile != "")
                {
                    // With -LF, the log file is copied beside the data file. Its name is the data
                    // file cut at its last '.' plus _log.LDF, so D:\data\firm.mdf gives
                    // D:\data\firm_log.LDF.
                    for(int i = strDbFileName.Length - 1; i >= 0; i--)
                    {
                        if(strDbFileName[i] == '.')
                        {
                            strDbLogFileName = strDbFileName.Remove(i, strDbFileName.Length - i);
                            break;
                        }
                    }

                    strDbLogFileName = strDbLogFileName + "_log.LDF";

                    Console_WriteLine(strDbLogFileName);

                    File.Copy(m_strDbLogFile, strDbLogFileName);
                }
            }
            else
            {
                strDbFileName = strFileName;
            }

            string connectionString = string.Empty;

            if(bWinAuth)
            {
                connectionString = string.Format("Data Source={0};Initial Catalog=master;Integrated Security=True", strServer);
            }
            else
            {
                connectionString = String.Format("Data Source={0};Initial Catalog=master;User ID={1};Password={2}", strServer, strUserName, strPassword);
            }

            DataSet ds = new DataSet();

            SqlConnection win_con = new SqlConnection(connectionString);
            using (win_con)
            {
                win_con.Open();

                // sp_attach_db gets the data file and, when a log file was copied, that file as
                // @filename2.
                SqlCommand cmd = new SqlCommand("EXEC sp_attach_db @dbname = @name, @filename1 = @file", win_con);
                cmd.Parameters.AddWithValue("@name", strDbName ?? "");
                cmd.Parameters.AddWithValue("@file", strDbFileName ?? "");
                if(strDbLogFileName != "")
                {
                    cmd.CommandText += ", @filename2 = @log";
                    cmd.Parameters.AddWithValue("@log", strDbLogFileName);
                }
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch(SqlException ex)
                {
                    Console_WriteLine (ex.Message);
                    throw;
                }

                win_con.Close();
            }
        }

        /// <summary>
        /// On a local server, attaches the file, then registers and updates it. On a remote server
        /// the local file is not used: an empty database is created with -DF as its path on that
        /// server and filled from __fill_db_aspe.sql in the bundled archive, then registered and
        /// updated.
        /// </summary>
        private static void AttachAndRegisterDatabase(string strDbName
            , string strDbFileName
            , string strFileName
            , string strDescription
            , string strServer
            , bool bWinAuth
            , string strUserName
            , string strPassword, string strVersion)
        {
            string connectionString = string.Empty;

            if (bWinAuth)
            {
                connectionString = string.Format("Data Source={0};Initial Catalog=master;Integrated Security=True", strServer);
            }
            else
            {
                connectionString = string.Format("Data Source={0};Initial Catalog=master;User ID={1};Password={2}", strServer, strUserName, strPassword);
            }

            bool lokal = IsDBServerLocalOrRemote(strServer);

            if(lokal == true)
            {
                AttachDatabase(strDbName, strDbFileName, strFileName, strServer, bWinAuth, strUserName, strPassword);
                RegisterDatabase(strDbName, strDescription, strServer, bWinAuth, strUserName, strPassword, strVersion);

                UpdateSingleDatabase(strServer, strDbName);
            }
            else
            {
                using(SqlConnection master_connection = new SqlConnection(connectionString))
                {
                    master_connection.Open();

                    //Create and Attach
                    CreateUserDaBaScript(strDbName, strDbFileName, 80, master_connection);

                    // The fill script runs inside the new database.
                    master_connection.ChangeDatabase(strDbName);

					string archive = AppDomain.CurrentDomain.BaseDirectory + @"db\aspe.7zd";

					string tmp = ExtrahujToTMP(archive, "__fill_db_aspe.sql");

					// Long-operation mode prints percentage progress for this script.
					ExecuteSqlScriptFile(master_connection, Path.Combine(tmp, "__fill_db_aspe.sql"), true);
					File.Delete(Path.Combine(tmp, "__fill_db_aspe.sql"));

                    master_connection.Close();
                }
                RegisterDatabase(strDbName, strDescription, strServer, bWinAuth, strUserName, strPassword, strVersion);

                UpdateSingleDatabase(strServer, strDbName);
            }
        }

        /// <summary>
        /// Creates a database with Czech_CI_AS collation. With a path it uses that primary file,
        /// initial size dbSize in megabytes and unlimited growth of 10%; with an empty path it uses
        /// the server's default location. It then runs template_newDBAlter with the database name
        /// filled in. Errors are logged but not rethrown, so callers carry on with their next step.
        /// </summary>
        private static void CreateUserDaBaScript(string dbName, string dbFileName, int dbSize, SqlConnection master_connection)
        {
            Console_WriteLine("CREATE DATABASE [" + dbName + "]");

            try
            {
                SqlCommand sqlCreateDBQuery;

                if(dbFileName.Length > 0)
                {
                    sqlCreateDBQuery = new SqlCommand (string.Format("CREATE DATABASE [{0}] ON  PRIMARY (" +
                        " NAME = N'{0}', FILENAME = N'{1}' , SIZE = {2} , MAXSIZE = UNLIMITED, FILEGROWTH = 10%) COLLATE Czech_CI_AS",
                        dbName, dbFileName, dbSize), master_connection);

                    sqlCreateDBQuery.ExecuteNonQuery();
                }
                else
                {
                    sqlCreateDBQuery = new SqlCommand (string.Format("CREATE DATABASE [{0}]  COLLATE Czech_CI_AS;",
                        dbName), master_connection);

                    sqlCreateDBQuery.ExecuteNonQuery();
                }

                string sqlCreateDBQueryALTER = VratScriptPodleSablony(AspeDbFactory.Properties.Resources.template_newDBAlter, dbName, "", "");

                // The filled template is written to a temp file because ExecuteSqlScriptFile reads
                // from files and splits them on GO.
                ExecuteSqlScriptFile(master_connection, sqlCreateDBQueryALTER, false);
            }
            catch(Exception ex)
            {
                Console_WriteLine (ex.Message);
            }
        }

        /// <summary>
        /// Vrací, zda daný kód rozeznal název stroje(lokální stroj) nebo adresu 127.0.0.1, 
        /// anebo ho DNS resolver rozlišil na stejnou IP adresu jako má lokální stroj.
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        private static bool IsLocalIpAddress(string host)
        {
            // Any resolution failure counts as not local.
            try
            {
                // get host IP addresses
                IPAddress[] hostIPs = Dns.GetHostAddresses(host);
                // get local IP addresses
                IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());

                // test if any host IP equals to any local IP or to 127.0.0.1
                foreach(IPAddress hostIP in hostIPs)
                {
                    // is local address
                    if(IPAddress.IsLoopback(hostIP)) return true;

                    // Matches any resolved address of the host against each address of this
                    // machine's own host name.
                    foreach(IPAddress localIP in localIPs)
                    {
                        if(hostIP.Equals(localIP)) return true;
                    }
                }
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Returns true for a server on this machine. The instance part after the first backslash
        /// is dropped, so (local)\ASPE10 becomes (LOCAL) and matches directly, as does '.'. Other
        /// hosts go to IsLocalIpAddress, where localhost resolves to a loopback address. A name
        /// starting with a backslash is used whole.
        /// </summary>
        private static bool IsDBServerLocalOrRemote(string strServer)
        {
            string strServ = string.Empty;

            if(strServer.IndexOf('\\') > 0)
            {
                strServ = strServer.Substring(0, strServer.IndexOf('\\')).ToUpper();
            }
            else
            {
                strServ = strServer.ToUpper();
            }

            if(strServ.ToUpper() == "(LOCAL)" || strServ == ".")
            {
                return true;
            }

            return IsLocalIpAddress(strServ);
        }

        /// <summary>
        /// Scans the uninstall entries under HKLM for one whose DisplayName equals the literal
        /// below, returning true at the first match. Errors while reading a subkey are ignored.
        /// </summary>
        private static bool Getinstalledsoftware()
        {
          const string keyName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

          using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
          {
            foreach (string subKeyName in key.GetSubKeyNames())
            {
              using (RegistryKey subKey = key.OpenSubKey(subKeyName))
              {
                  try
                  {
                      if (subKey.GetValue("DisplayName") != null && subKey.GetValue("DisplayName").ToString() == "Aspe 8")
                      {
                          Console_WriteLine("Aspe 8 found, ugrading...");
                          return true;
                      }
                  }
                  catch (Exception)
                  {
                  }
                }
            }
          }
          return false;
        }

        // Gets databases online in ASPE MASTER, on server SERVER
        private static DataSet SeznamDB(string strServerName, string strDatabase, string strUserName, string strPassword)
        {
            string connectionString = string.Empty;
            if (strUserName == null || strUserName == "")
            {
                connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", strServerName, strDatabase);
            }
            else
            {
                connectionString = String.Format("Data Source={0};Initial Catalog={3};User ID={1};Password={2}", strServerName, strUserName, strPassword, strDatabase);
            }

            DataSet ds = new System.Data.DataSet();
            SqlConnection win_con = new SqlConnection(connectionString);
            using (win_con)
            {
                win_con.Open();
                string getDbName = "SELECT nazev,server FROM c_firmy WHERE online = 1 and (server LIKE '%' + @server)";
                SqlCommand cmdSelect = new SqlCommand(getDbName, win_con);
                cmdSelect.Parameters.AddWithValue("@server", strServerName);
                SqlDataAdapter cmdSelectAdapter = new SqlDataAdapter();
                cmdSelectAdapter.SelectCommand = cmdSelect;
                cmdSelectAdapter.Fill(ds);
                win_con.Close();
            }
            return ds;
        }

        // Updates aspe_master, on server SERVER
        private static void UpdateMaster(string strServerName, string strDatabase, string strUserName, string strPassword, string newServerName)
        {
            Console.WriteLine("Update aspe_master na " + newServerName);

            string connectionString = string.Empty;
            if (strUserName == null || strUserName == "")
            {
                connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", newServerName, strDatabase);
            }
            else
            {
                connectionString = String.Format("Data Source={0};Initial Catalog={3};User ID={1};Password={2}", newServerName, strUserName, strPassword, strDatabase);
            }

            SqlConnection win_con = new SqlConnection(connectionString);
            using (win_con)
            {
                win_con.Open();
                string updateDbServer = "UPDATE c_firmy SET server = @newServer where (server LIKE '%' + @oldServer)";
                SqlCommand cmdUpdate = new SqlCommand(updateDbServer, win_con);
                cmdUpdate.Parameters.AddWithValue("@newServer", newServerName);
                cmdUpdate.Parameters.AddWithValue("@oldServer", strServerName);
                cmdUpdate.ExecuteNonQuery();
                win_con.Close();
            }
        }

        // Returns a temporary file name with extension .bak
        private static string SouborZalohy()
        {
            string f = getTMPFile();

            File.Delete(f);

            // zalohovaci soubor pouzije adresar + nahodny nazev
            return Path.ChangeExtension(f, "bak");
        }

        // Writes the filled-in template to a temporary file and returns its path
        private static string VratScriptPodleSablony(string sablona, string DbName, string BackupFileName, string RestoreFilename)
        {
            string sReturnVal = string.Empty;            
            string sqlCodeFromTemplate = sablona;           
            string sqlBackupRestorePath = getTMPFile();

            FileStream fileStreamSql = new System.IO.FileStream(sqlBackupRestorePath, FileMode.Create);
            using (TextWriter sw = new StreamWriter(fileStreamSql, Encoding.Unicode))
            {
                sqlCodeFromTemplate = sqlCodeFromTemplate.Replace("{0}", DbName);
                sqlCodeFromTemplate = sqlCodeFromTemplate.Replace("{1}", BackupFileName);
                sqlCodeFromTemplate = sqlCodeFromTemplate.Replace("{2}", RestoreFilename);
                sw.WriteLine(sqlCodeFromTemplate);
            }
            sReturnVal = sqlBackupRestorePath;
            return sReturnVal;
        }


        // gets temporary file name after ASPE standard
        private static string getTMPFile()
        {
            string f = _retCADAspe10Folder("DB\\TMP") + Path.GetRandomFileName();
            return f;
        }

        /// <summary>
        /// Returns dirName under a fixed subfolder of the common application data folder, creating
        /// it when missing. If creation fails it returns an empty string, so callers then get a
        /// bare relative file name.
        /// </summary>
        private static string _retCADAspe10Folder(string dirName)
        {
            bool result = false;

            string folder = String.Format("{0}{1}{2}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "\\DRALARA consulting\\aspe\\aspe10\\", dirName);

            if(!Directory.Exists(folder))
            {
                try
                {
                    Directory.CreateDirectory(folder);
                    result = true;
                }
                catch
                {
                }
            }
            else
            {
                result = true;
            }

            String strRet = String.Empty;

            if(result == true)
            {
                strRet = folder;
            }

            return strRet;
        }

        /// <summary>
        /// Overload used by CopyDB. It follows the same connection rules, but SqlExceptions are
        /// logged and swallowed, so a failed backup or restore does not stop the caller. Other
        /// exceptions still propagate.
        /// </summary>
        private static void ExecuteScript(string strScriptFile
            , string strServerName
            , string strDatabase
            , string strUserName
            , string strPassword
            , bool bQuotedId 
            , bool longtimeop)
        {
            if (!File.Exists(strScriptFile))
            {
                return;
            }

            string connectionString = string.Empty;

            if (strUserName == null || strUserName == "")
            {
                connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", strServerName, strDatabase);
            }
            else
            {
                connectionString = String.Format("Data Source={0};Initial Catalog={3};User ID={1};Password={2}", strServerName, strUserName, strPassword, strDatabase);
            }

            SqlConnection connection = new SqlConnection(connectionString);
            try
            {
                connection.Open();

                ExecuteSqlScriptFile(connection, strScriptFile, longtimeop);
            }
            catch (SqlException sqlex)
            {
                Console_WriteLine("Error: " + sqlex);
            }
            finally
            {
                connection.Close();
            }
        }

        // Copies Database from MSSQLServerInstance1 to MSSQLServerInstance2
        private static void CopyDB(string zdrojInstance, string cilInstance, string DBName, string DestPath)
        {
            // unikatni nazev zalohy
            string BackupFileName = SouborZalohy();
            Console_WriteLine ("");

            // kopírování DB z jedné instance do druhé
            Console_WriteLine (String.Format(AspeDbFactory.Properties.Resources.KopieDB, DBName, zdrojInstance, cilInstance));

            // backup script
            string sqlBackupPath = VratScriptPodleSablony(AspeDbFactory.Properties.Resources.template_backup, DBName, BackupFileName, DestPath);
            ExecuteScript(sqlBackupPath,
                zdrojInstance,
                "master",
                "sa",
                SaPassword,
                false,
                false);

            // restore script
            string sqlRestorePath = VratScriptPodleSablony(AspeDbFactory.Properties.Resources.template_restore, DBName, BackupFileName, DestPath);
            ExecuteScript(sqlRestorePath,
                cilInstance,
                "master",
                "sa",
                SaPassword,
                false,
                false);

            // smaz pozustatky
            File.Delete(BackupFileName);
            File.Delete(sqlBackupPath);
            File.Delete(sqlRestorePath);
        }

        #endregion



        /// <summary>
        /// Extrahuje zadane soubory do adresare temp
        /// </summary>
        /// <param name="archive">zdrojovy archiv</param>
        /// <param name="filenames">jmena souboru k extrahovani</param>
        /// <returns>adresar cesty docasne extrahovanych souboru</returns>
        public static string ExtrahujToTMP(string archive, params string[] filenames)
        {
            // Files are extracted into the system temp folder, and that folder is returned even if
            // nothing was extracted. A missing 7z.dll is logged and other errors go only to Trace,
            // so callers find out when they open the files.
            string tmpPath = System.IO.Path.GetTempPath();

            try
            {
                string dll7z = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "7z.dll");
                if (File.Exists(dll7z))
                {
                    // SevenZipSharp needs the native library path before an extractor is created.
                    SevenZip.SevenZipExtractor.SetLibraryPath(dll7z);

                    using (SevenZip.SevenZipExtractor ex = new SevenZip.SevenZipExtractor(archive))
                    {
                        ex.ExtractFiles(tmpPath, filenames);
                    }
                }
                else
                    Console_WriteLine(dll7z + "- doesn't exists");
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
            }
            return tmpPath;
        }

        ///<summary>
        ///Vraci aktualni verzi FIRMOVE DB.
        ///</summary> 
        private static string GetFirmDBVersion(SqlConnection db_con)
        {
            string ver = String.Empty;
            {
                // find the newest version 
                SqlCommand cmdOverVerzi = new SqlCommand("SELECT verze FROM g_param", db_con);
                DataSet dsVerze = new DataSet();

                SqlDataAdapter cmdAdapter = new SqlDataAdapter();
                cmdAdapter.SelectCommand = cmdOverVerzi;
                cmdAdapter.Fill(dsVerze);

                if(dsVerze.Tables[0].Rows.Count == 1)
                {
                    object versionObject = dsVerze.Tables[0].Rows[0]["verze"];

                    if(versionObject != DBNull.Value)
                    {
                        ver = versionObject.ToString().TrimEnd();
                    }
                }
            }
            return ver;
        }

        /// <summary>
        /// Named instance ASPE on the local machine.
        /// </summary>
        private static string v8Server
        {
            get
            {
                return "(local)\\" + "ASPE";
            }
        }

        /// <summary>
        /// Local v9 instance. ASPEINSTANCE9 overrides the instance name when it is set and not
        /// empty.
        /// </summary>
        private static string v9Server
        {
            get
            {
                string sEnv = Environment.GetEnvironmentVariable("ASPEINSTANCE9");
                if ((sEnv == null) || (sEnv.Length == 0))
                {
                    return "(local)\\ASPE9";
                }
                else
                {
                    return "(local)\\" + sEnv;
                }
            }
        }

        /// <summary>
        /// Local v10 instance. ASPEINSTANCE10 overrides the instance name when it is set and not
        /// empty.
        /// </summary>
        private static string v10Server
        {
            get
            {
                string sEnv = Environment.GetEnvironmentVariable("ASPEINSTANCE10");
                if ((sEnv==null)||(sEnv.Length==0))
                {
                    return "(local)\\ASPE10";
                }
                else
                {
                    return "(local)\\" + sEnv;
                }
            }
        }

        #region Attach_And_Install_Databases

        /// <summary>
        /// Installs the bundled standard databases on strServer. Locally it either attaches fresh
        /// copies of aspe_master, aspe and aspe_demo, extracted from db\aspe.7zd into strDBpath, or
        /// with /AIK migrates the v9 databases to the v10 instance. Remotely it creates the three
        /// databases from scripts in the same archive. Failures in the attach and create paths set
        /// eSQLException instead of throwing.
        /// </summary>
        private static void AttachDatabases(string strServer, string strDBpath, string strVersion)
        {
            bool localOrRemote = IsDBServerLocalOrRemote(strServer);
            if(localOrRemote)
            {
                {
                    DataSet dataSet = null;
                    string v9 = v9Server;
                    string v10 = v10Server;

                    // Conversion needs all four conditions: /AIK, a running v9 service, no online
                    // rows in a v10 aspe_master, and at least one online row in the v9
                    // aspe_master. && short-circuits, so dataSet is filled only when the first
                    // three hold.
                    bool doConvert = m_bAutoConvert //create and use V10FW
                        && CheckMSSQLASPE(v9Server) //is v9 running
                        && (AspeMasterV10Exists() == false) //no v10 DBs present
                        && SeznamDBV9AspeMaster(out dataSet); //gets online DBs from v9 aspe_master

                    if (!doConvert)
                    {
                        string strMasterMdfPath = strDBpath + "\\" + "aspe_master.mdf";
                        string strMasterLdfPath = strDBpath + "\\" + "aspe_master_log.ldf";
                        string strAspeMdf = strDBpath + "\\" + "aspe.mdf";
                        string strAspeLdfPath = strDBpath + "\\" + "aspe_log.ldf";
                        string strAspeDemoMdf = strDBpath + "\\" + "aspe_demo.mdf";
                        string strAspeDemoLdfPath = strDBpath + "\\" + "aspe_demo_log.ldf";

                        // Existing files are kept as .prev, replacing any older .prev. File.Delete
                        // on a missing .prev does nothing.
                        if (File.Exists(strMasterMdfPath))
                        {
                            File.Delete(strMasterMdfPath + ".prev");
                            File.Move(strMasterMdfPath, strMasterMdfPath + ".prev");
                        }

                        if (File.Exists(strMasterLdfPath))
                        {
                            File.Delete(strMasterLdfPath + ".prev");
                            File.Move(strMasterLdfPath, strMasterLdfPath + ".prev");
                        }
                         
                        if (File.Exists(strAspeMdf))
                        {
                            File.Delete(strAspeMdf + ".prev");
                            File.Move(strAspeMdf, strAspeMdf + ".prev");
                        }

                        if (File.Exists(strAspeLdfPath))
                        {
                            File.Delete(strAspeLdfPath + ".prev");
                            File.Move(strAspeLdfPath, strAspeLdfPath + ".prev");
                        }

                        if (File.Exists(strAspeDemoMdf))
                        {
                            File.Delete(strAspeDemoMdf + ".prev");
                            File.Move(strAspeDemoMdf, strAspeDemoMdf + ".prev");
                        }

                        if (File.Exists(strAspeDemoLdfPath))
                        {
                            File.Delete(strAspeDemoLdfPath + ".prev");
                            File.Move(strAspeDemoLdfPath, strAspeDemoLdfPath + ".prev");
                        }

                        string archive = AppDomain.CurrentDomain.BaseDirectory + @"db\aspe.7zd";
                        // Only the data files are extracted. The old log files were moved aside,
                        // so sp_attach_single_file_db below builds new logs.
                        string tmp = ExtrahujToTMP(archive, "aspe_master.mdf", "aspe.MDF", "aspe_demo.MDF");


                        // The copies overwrite the targets, and the temp extracts are removed
                        // afterwards.
                        File.Copy(Path.Combine(tmp, "aspe_master.mdf"), strMasterMdfPath, true);
                        File.Copy(Path.Combine(tmp, "aspe.MDF"), strAspeMdf, true);
                        File.Copy(Path.Combine(tmp, "aspe_demo.MDF"), strAspeDemoMdf, true);

                        File.Delete(Path.Combine(tmp, "aspe_master.mdf"));
                        File.Delete(Path.Combine(tmp, "aspe.MDF"));
                        File.Delete(Path.Combine(tmp, "aspe_demo.MDF"));

                        try
                        {

                            using (SqlConnection win_con = new SqlConnection(GetMasterConnectionString()))
                            {
                                win_con.Open();

                                Console_WriteLine("Creating database 'aspe_master' - '" + strMasterMdfPath + "' ...");
                                SqlCommand attach_aspe_master_db = new SqlCommand("EXEC sp_attach_single_file_db @dbname = N'aspe_master', @physname = @physname", win_con);
                                attach_aspe_master_db.Parameters.AddWithValue("@physname", strMasterMdfPath);
                                // Allows up to 120 seconds per attach.
                                attach_aspe_master_db.CommandTimeout = 120;

                                try
                                {
                                    // Error 5105 is let through; any other SQL error leaves the
                                    // attach sequence and is reported by the outer catch.
                                    attach_aspe_master_db.ExecuteNonQuery();
                                }
                                catch (SqlException e)
                                {
                                    // doesn't have transaction log file
                                    if (e.Number != 5105)
                                        throw;
                                }

                                Console_WriteLine("Creating database 'aspe' - '" + strAspeMdf + "' ...");

                                // The same command object is reused for aspe and aspe_demo by
                                // swapping its text and parameter value.
                                attach_aspe_master_db.CommandText = "EXEC sp_attach_single_file_db @dbname = N'aspe', @physname = @physname";
                                attach_aspe_master_db.Parameters["@physname"].Value = strAspeMdf;
                                try
                                {
                                    attach_aspe_master_db.ExecuteNonQuery();
                                }
                                catch (SqlException e)
                                {
                                    // doesn't have transaction log file
                                    if (e.Number != 5105)
                                        throw;
                                }

                                Console_WriteLine("Creating database 'aspe_demo' - '" + strAspeDemoMdf + "' ...");
                                attach_aspe_master_db.CommandText = "EXEC sp_attach_single_file_db @dbname = N'aspe_demo', @physname = @physname";
                                attach_aspe_master_db.Parameters["@physname"].Value = strAspeDemoMdf;
                                try
                                {
                                    attach_aspe_master_db.ExecuteNonQuery();
                                }
                                catch (SqlException e)
                                {
                                    // doesn't have transaction log file
                                    if (e.Number != 5105)
                                        throw;
                                }

                                // The attached databases' g_param.verze is set to the installer's
                                // file version, which the update routines later compare against
                                // the update folders.
                                win_con.ChangeDatabase("aspe");
                                SqlCommand cmdUpdateVersion = new SqlCommand("UPDATE g_param SET verze = @verze", win_con);
                                cmdUpdateVersion.Parameters.AddWithValue("@verze", strVersion ?? "");
                                cmdUpdateVersion.ExecuteNonQuery();

                                win_con.ChangeDatabase("aspe_demo");
                                cmdUpdateVersion = new SqlCommand("UPDATE g_param SET verze = @verze", win_con);
                                cmdUpdateVersion.Parameters.AddWithValue("@verze", strVersion ?? "");
                                cmdUpdateVersion.ExecuteNonQuery();

                                win_con.Close();
                            }

                            // Both databases are registered with the configuration login and fixed
                            // descriptions; aspe_master itself is not registered.
                            RegisterDatabase("aspe", "Ostrá", strServer, masterLoginInfo.bCfgSecurity,
                                masterLoginInfo.strUsr, masterLoginInfo.strPwd, strVersion);
                            RegisterDatabase("aspe_demo", "Zkušební", strServer, masterLoginInfo.bCfgSecurity,
                                masterLoginInfo.strUsr, masterLoginInfo.strPwd, strVersion);
                        }
                        catch (SqlException e)
                        {
                            Console_WriteLine(e.Message);
                            _exit_code = EXcodes.eSQLException;
                        }
                        catch (Exception e)
                        {
                            Console_WriteLine(e.Message);
                            _exit_code = EXcodes.eSQLException;
                        }
                    }
                    else // doConvert  -  if v9 DBs are present, then i will copy them to v10 instance
                    {
                        #region v9toV10Migrator
                        // Adds the trailing separator used by the restore template.
                        strDBpath = strDBpath + @"\";

                        // aspe_master is copied first, then each online database it lists, all
                        // from the v9 instance to the v10 instance under strDBpath.
                        CopyDB(v9, v10, "aspe_master", strDBpath);

                        // all databases presented in aspe_master are copied
                        for(int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                        {
                            string dbName = dataSet.Tables[0].Rows[i]["nazev"].ToString();

                            CopyDB(v9, v10, dbName, strDBpath);
                        }

                        // The copied aspe_master on v10 still names the v9 server. Its rows are
                        // repointed to v10 before every database there is updated.
                        UpdateMaster(v9, "aspe_master", "sa",SaPassword, v10);
                        UpdateDatabases(v10);
                        #endregion
                    }
                }
            }
            else
            {
                // A null strDBpath gives empty paths, so CreateUserDaBaScript uses the server's
                // default location.
                string dbMasterPath = strDBpath == null ? "" : strDBpath + "\\aspe_master.mdf";
                string dbPath = strDBpath == null ? "" : strDBpath + "\\aspe.mdf";
                string dbDemoPath = strDBpath == null ? "" : strDBpath + "\\aspe_demo.mdf";

                // vytvor databaze
                try
                {
                    string strAspeVer = null;
                    string strAspeDemoVer = null;

                    using (SqlConnection master_connection = new SqlConnection(GetMasterConnectionString()))
                    {
                        master_connection.Open();
                        // aspe_master
                        CreateUserDaBaScript("aspe_master", dbMasterPath, 10, master_connection);

                        // aspe
                        CreateUserDaBaScript("aspe", dbPath, 300, master_connection);

                        // aspe_demo
                        CreateUserDaBaScript("aspe_demo", dbDemoPath, 300, master_connection);

                        string tmp = ExtrahujToTMP(AppDomain.CurrentDomain.BaseDirectory + @"db\aspe.7zd", "__fill_db_aspe_master.sql", "__fill_db_aspe.sql", "__fill_db_aspe_demo.sql");

                        // naplnim aspe_master
                        master_connection.ChangeDatabase("aspe_master");
                        ExecuteSqlScriptFile(master_connection, Path.Combine(tmp, "__fill_db_aspe_master.sql"), false);
                        
                        // c_firmy is emptied after the fill, so only the two registrations below
                        // list databases.
                        SqlCommand truncate = new SqlCommand("truncate table c_firmy", master_connection);
                        truncate.ExecuteNonQuery();
                        
                        File.Delete(Path.Combine(tmp, "__fill_db_aspe_master.sql"));

                        // naplnim aspe
                        master_connection.ChangeDatabase("aspe");
                        ExecuteSqlScriptFile(master_connection, Path.Combine(tmp, "__fill_db_aspe.sql"), true);
                        // The version read back from each filled database is the one that gets
                        // registered.
                        strAspeVer = GetFirmDBVersion(master_connection);
                        File.Delete(Path.Combine(tmp, "__fill_db_aspe.sql"));

                        // naplnim aspe_demo
                        master_connection.ChangeDatabase("aspe_demo");
                        ExecuteSqlScriptFile(master_connection, Path.Combine(tmp, "__fill_db_aspe_demo.sql"), true);
                        strAspeDemoVer = GetFirmDBVersion(master_connection);
                        File.Delete(Path.Combine(tmp, "__fill_db_aspe_demo.sql"));

                        master_connection.Close();
                    }

                    RegisterDatabase("aspe", "Ostrá", strServer, masterLoginInfo.bCfgSecurity, masterLoginInfo.strUsr, masterLoginInfo.strPwd, strAspeVer);
                    RegisterDatabase("aspe_demo", "Zkušební", strServer, masterLoginInfo.bCfgSecurity, masterLoginInfo.strUsr, masterLoginInfo.strPwd, strAspeDemoVer);
                }
                catch(Exception ex)
                {
                    Console_WriteLine(ex.Message);
                    Console_WriteLine(ex.StackTrace);
                    _exit_code = EXcodes.eSQLException;
                }
            }
        }

        // vrací databáze z Aspe_Master na V9
        private static bool SeznamDBV9AspeMaster(out DataSet dataSet)
        {
            // Returns true only when the v9 aspe_master answered with at least one online row. A
            // connection or query error leaves dataSet null and returns false.
            dataSet = null;
            try
            {
                dataSet = SeznamDB(v9Server, "aspe_master", "sa",SaPassword);
            }
            catch(Exception){}
            return (dataSet != null && dataSet.Tables[0].Rows.Count > 0);
        }

        // Metoda testuje, zda-li v instanci v9 existuje aspe V9
        private static bool AspeMasterV9Exists()
        {
            // Tries sa with OldsaPassword first, then with SaPassword. Only SqlExceptions are
            // caught.
            bool rVal = false;
            try
            {
                DataSet set = SeznamDB(v9Server, "aspe_master", "sa", OldsaPassword);

                if(set.Tables[0].Rows.Count > 0)
                {
                    rVal = true;
                }
            }
            catch(SqlException)
            {
            }
            if(rVal == false)
            {
                try
                {
                    DataSet set = SeznamDB(v9Server, "aspe_master", "sa", SaPassword);
                    if(set.Tables[0].Rows.Count > 0)
                    {
                        rVal = true;
                    }
                }
                catch(SqlException)
                {
                }
            }
            return rVal;
        }

        // determines whether aspe_master with online databases exists on the V10 instance
        private static bool AspeMasterV10Exists()
        {
            // Only SqlExceptions count as absence, and the result is written to Trace.
            bool rVal = false;
            try
            {
                DataSet set = SeznamDB(v10Server, "aspe_master", "sa", SaPassword);

                if(set.Tables[0].Rows.Count > 0)
                {
                    rVal = true;
                }
            }
            catch(SqlException)
            {
            }
            Trace.WriteLine(String.Format("AspeMasterV10Exists for {0}, evaluate {1}", v10Server, rVal));
            return rVal;
        }

        #endregion


        ////////////////////////////////////////////////////////////////////////////////
        // SQL FILE EXECUTION STUFF
        ///////////////////////////////////////////////////////////////////////////////
        private static long CountLinesInFile(string f)
        {
            // Lines are counted first so that progress can be shown as a percentage.
            long i = 0;
            using (StreamReader sr = new StreamReader(f))
            {
                while (sr.ReadLine() != null)
                {
                    i++;
                }
            }
            return i;
        }

        /// <summary>
        /// Runs a script file on an open connection in batches separated by lines reading GO,
        /// case-insensitively and ignoring surrounding spaces. An error in a GO-terminated batch is
        /// logged with its text and the next batch runs. The batch after the last GO is retried
        /// once, and a second failure propagates. The timeout is 180 seconds unless the file name
        /// sets it.
        /// </summary>
        private static void ExecuteSqlScriptFile(SqlConnection Connection, string SqlScriptFileName, bool longtimeop)
        {
            // Names starting with TMP skip the processing message.
            if(!SqlScriptFileName.StartsWith("TMP"))
            {
                Console_WriteLine(string.Format(AspeDbFactory.Properties.Resources.ProcessingFile, Path.GetFileName(SqlScriptFileName)));
            }

            long lineCount = CountLinesInFile(SqlScriptFileName);
            long cycle = 0;

            if (longtimeop && lineCount > 100)
            {
                cycle = lineCount / 20;
                Console_WriteLine(lineCount.ToString() + " lines");
            }
            if (longtimeop)
            {
                Console_WriteLine (AspeDbFactory.Properties.Resources.Minutes);            
            }

            SqlCommand Command = new SqlCommand();
            long lineno = 0;
            
            try
            {
                // The reader detects the encoding from a byte order mark, so the UTF-16 temp
                // scripts are read correctly.
                StreamReader InputStream = new StreamReader(SqlScriptFileName, true);
                StringWriter OutputStream = new StringWriter();

                Command.CommandTimeout = 180;
                string fileContent = Path.GetFileNameWithoutExtension(SqlScriptFileName);

                if (fileContent.EndsWith("_eqi"))
                {
	                // A name like name_T10_eqi sets the timeout in minutes. The character seven
	                // from the end must be T or t, and the two after it digits, so 10 gives 600
	                // seconds. A non-numeric pair keeps 180 seconds.
	                if ((fileContent[fileContent.Length - 7] == 'T') || (fileContent[fileContent.Length - 7] == 't'))
	                {
                        int time = 3;
                        string minutes = fileContent.Substring(fileContent.Length - 6, 2);
                        if (int.TryParse(minutes, out time))
                        {
                            Command.CommandTimeout = time*60;
                            Console_WriteLine(AspeDbFactory.Properties.Resources.Minutes);
                        }
	                }
                }

                Command.Connection = Connection;

                while (InputStream.Peek() > -1)
                {
                    string sqlFileLine = InputStream.ReadLine();
                    lineno++;

                    if (longtimeop && lineCount > 100 && lineno % cycle == 0)
                    {
                        double done = Math.Round((100.0 * lineno / lineCount), 2);
                        Console_WriteLine(done.ToString() + "% done.");
                    }

                    // The GO line itself is not sent, and the buffer is reset after every
                    // separator whether or not its batch ran.
                    if (string.Compare(sqlFileLine.Trim(), "GO", true) == 0)
                    {
                        if (string.Compare(OutputStream.ToString().Trim(), "", true) != 0)
                        {
                            Command.CommandText = OutputStream.ToString();
                            try
                            {
                                Command.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                Console_WriteLine(ex.Message);
                                Console_WriteLine(Command.CommandText);
                            }
                        }

                        OutputStream.Close();
                        OutputStream = new StringWriter();
                    }
                    else
                    {
                        
                        OutputStream.WriteLine (sqlFileLine);
                    }
                }

                // Text after the last GO, or a file with no GO at all, still runs as a final
                // batch.
                if (string.Compare(OutputStream.ToString().Trim(), "", true) != 0)
                {
                    Command.CommandText = OutputStream.ToString();
                    try
                    {
                        Command.ExecuteNonQuery();
                    }
                    catch (Exception)
                    {
                        // retry once
                        Command.ExecuteNonQuery();
                    }
                }

                OutputStream.Close();
                InputStream.Close();
            }
            catch (SqlException SQLExc)
            {
                // Only SqlExceptions outside the per-batch handlers arrive here, such as the
                // repeated final batch. They are logged with the batch text and rethrown.
                Console_WriteLine(SQLExc.Message);
                Console_WriteLine(Command.CommandText);
                throw;
            }
        }


        /// <summary>
        /// Passes server information messages to the log when attached to a connection's
        /// InfoMessage event.
        /// </summary>
        private static void Connection_InfoMessage(object sender,System.Data.SqlClient.SqlInfoMessageEventArgs e)
        {
            Console_WriteLine(e.Message);
        }

        /// <summary>
        /// Checks the major part of the SQL Server product version: 10.50.1600.1 gives 10, which is
        /// true, and 8.00.2039 gives 8, which is false.
        /// </summary>
        private static bool JeV9Plus(string s)
        {
            string[] splitted = s.Split(new char[] { '.' });
            int i = Int32.Parse(splitted[0]);
            return (i >= 9);
        }

        /// <summary>
        /// Updates the configuration database, then every registered database on its own server. It
        /// starts the instance service if needed and applies each __update_aspe_master list newer
        /// than g_param_aspe_master.verze. For each c_firmy row (online rows only with /AU) it then
        /// applies the __update_db lists newer than that database's version and records the new
        /// version.
        /// </summary>
        private static void UpdateDatabases(string strMasterServer)
        {
            CheckandRunMSSQLASPE(strMasterServer);

            GetDirsAndVersions();

            string masterDbVer = "n/a";

            DataSet masterVersionDataSet = new DataSet();
            using(SqlConnection con = new SqlConnection(GetASPEMasterConnectionString()))
            {
                con.Open();

                string versionFetchCommand = "SELECT TOP 1 verze from g_param_aspe_master";
                SqlCommand vFetchCmd = new SqlCommand(versionFetchCommand, con);

                SqlDataAdapter vFetchDataAdapter = new SqlDataAdapter();
                vFetchDataAdapter.SelectCommand = vFetchCmd;

                try
                {
                    vFetchDataAdapter.Fill(masterVersionDataSet);
                    masterDbVer = masterVersionDataSet.Tables[0].Rows[0]["verze"].ToString();

                    // Values shorter than seven characters, such as an empty string, count as
                    // unknown.
                    if(masterDbVer.Length < 7)
                        masterDbVer = "n/a";
                }
                catch(IndexOutOfRangeException) // there is no such column
                {
                    masterDbVer = "n/a";
                }
                catch(SqlException) // there is no such table
                {
                    masterDbVer = "n/a";
                }

                con.Close();
            }




            //Pokud je toto spusteno pomoci AUTOUPDATE na novem stroji
            //a ASPE nedohledalo aspe_master, mohlo to prepsat verzi jeste
            //neaktualizovanych DB
            bool forced = false;
            // With an unknown master version, the fixed baseline below is assumed, and the folder
            // equal to it is also run, which the plain comparison would skip.
            if(masterDbVer == "n/a")
            {
                forced = true;
                masterDbVer = "9.7.4.0";
            }

            // process directories
            for(int i = 0; i < m_strVersions.Length; i++)
            {
                // check update version
			    if(Version1HigherThanVersion2(m_strVersions[i], masterDbVer) || (forced && m_strVersions[i] == masterDbVer))
                {
                    // process file __update_aspe_master if exists
                    m_bSkipAspeProcedury = i != m_iLastAspeProcedury;
                    if(File.Exists(m_directories[i] + "\\__update_aspe_master"))
                    {
                        Console_WriteLine ("--> " + m_strVersions[i]);
                        // Runs with the configuration login and database from the .config file.
                        ProcessFile(m_directories[i] + "\\__update_aspe_master", strMasterServer,
                            masterLoginInfo.strCfgDb,
                            masterLoginInfo.strUsr,
                            masterLoginInfo.strPwd);
                    }
                }
            }

            // now update all databases in context
            DataSet set = new DataSet();
            using(SqlConnection win_con = new SqlConnection(GetASPEMasterConnectionString()))
            {
                win_con.Open();

                // The master version is set before the other databases are processed, so it
                // already holds the highest version if a later database fails.
                string query = @"UPDATE [aspe_master].[dbo].[g_param_aspe_master] SET verze = @verze";
                SqlCommand cmdUpdality = new SqlCommand(query, win_con);
                cmdUpdality.Parameters.AddWithValue("@verze", m_strVersions[m_strVersions.Length - 1]);
                cmdUpdality.ExecuteNonQuery();

                string updateStatement = "SELECT nazev,server,win_overeni,usr,pwd,version FROM c_firmy";

                if(m_bAutoUpdate)
                {
                    // /AU restricts the run to rows marked online; /U takes every row.
                    updateStatement += " WHERE online = 1";
                }

                SqlCommand cmdFirmsSelect = new SqlCommand(updateStatement, win_con);
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmdFirmsSelect;
                da.Fill(set);

                win_con.Close();
            }

            // process records

            Kodovani aesCrypt = new Kodovani();
            for(int i = 0; i < set.Tables[0].Rows.Count; i++)
            {
                string strDbName = set.Tables[0].Rows[i]["nazev"].ToString();
                string strServer = set.Tables[0].Rows[i]["server"].ToString();

                Console_WriteLine ("");
                Console_WriteLine (String.Format(AspeDbFactory.Properties.Resources.On, strDbName, strServer));

                // determine authentication mode
                bool winAuth = (bool)set.Tables[0].Rows[i]["win_overeni"];

                string strUsr = string.Empty,strPwd = string.Empty;

                bool wrongUsr = false;

                // Credentials for SQL logins are decoded here. A decoding failure skips this
                // database with a message instead of stopping the run.
                if(winAuth == false)
                {
                    try
                    {
                        strUsr = aesCrypt.DekodujJakoRetezec(set.Tables[0].Rows[i]["usr"].ToString());
                        strPwd = aesCrypt.DekodujJakoRetezec(set.Tables[0].Rows[i]["pwd"].ToString());
                    }
                    catch(FormatException)
                    {
                        //ignore
                        wrongUsr = true;
                    }
                }
                if(wrongUsr)
                {
                    Console_WriteLine (AspeDbFactory.Properties.Resources.InvalidUserOrPwd);
                }
                else
                {
                    // get database version
                    string strDbVersion = set.Tables[0].Rows[i]["version"].ToString();

                    string connStr = string.Empty;

                    {
                        if (!winAuth)
                        {
                            connStr = String.Format("Data Source={0};Initial Catalog={3};User ID={1};Password={2}", strServer, strUsr, strPwd, strDbName);
                        }
                        else
                        {
                            connStr = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", strServer, strDbName);
                        }

                        bool goOn = false;

                        SqlConnection db_con = new SqlConnection(connStr);
                        using (db_con)
                        {
                            try
                            {
                                db_con.Open();
                                // goOn becomes true as soon as the connection opens. If a later
                                // query here fails, the updates still run from c_firmy.version;
                                // only a failed open or a server older than version 9 skips the
                                // database.
                                goOn = true;

                                // raise database compatibility level to 100
                                SqlCommand cmdUpdateCompat = new SqlCommand("if isnull((select db.compatibility_level FROM sys.Databases db where db.name = @dbname), 100) < 100 EXEC dbo.sp_dbcmptlevel @dbname=@dbname, @new_cmptlevel=100", db_con);
                                cmdUpdateCompat.Parameters.AddWithValue("@dbname", strDbName);
                                cmdUpdateCompat.ExecuteNonQuery();

                                // find the newest version 
                                SqlCommand cmdOverVerzi = new SqlCommand("select serverproperty('ProductVersion') as version_value, verze from g_param", db_con);
                                DataSet dsVerze = new DataSet();

                                SqlDataAdapter cmdAdapter = new SqlDataAdapter();
                                cmdAdapter.SelectCommand = cmdOverVerzi;
                                cmdAdapter.Fill(dsVerze);

                                if(dsVerze.Tables[0].Rows.Count == 1)
                                {
                                    // check if server version is ok
                                    if(!JeV9Plus(dsVerze.Tables[0].Rows[0]["version_value"].ToString()))
                                    {
                                        Console_WriteLine(AspeDbFactory.Properties.Resources.OldSQLVersion);
                                        goOn = false;
                                    }

                                    object versionObject = dsVerze.Tables[0].Rows[0]["verze"];

                                    if(versionObject != DBNull.Value)
                                    {
                                        // The value is not trimmed here. int.Parse in GetVerNums
                                        // accepts trailing white space, so padded values still
                                        // compare.
                                        strDbVersion = versionObject.ToString();
                                    }
                                }

                                db_con.Close();

                            }
                            catch(Exception ex)
                            {
                                Console_WriteLine(ex.Message);
                            }
                        }

                        if(goOn)
                        {
                            for(int k = 0; k < m_strVersions.Length; k++)
                            {
                                // check update version
                                if(Version1HigherThanVersion2(m_strVersions[k], strDbVersion))
                                {
                                    Console_WriteLine ("--> " + m_strVersions[k]);

                                    // Only the folder at m_iLastAspeProcedury runs aspe_procedury
                                    // scripts for this database.
                                    m_bSkipAspeProcedury = k != m_iLastAspeProcedury;

                                    // process file __update_db if exists
                                    if(File.Exists(m_directories[k] + "\\__update_db"))
                                    {
                                        ProcessFile(m_directories[k] + @"\__update_db", strServer, strDbName, strUsr, strPwd);
                                    }
                                }
                            }

                            // update g_param.verze
                            SqlConnection win_con1 = new SqlConnection(connStr);
                            using (win_con1)
                            {
                                win_con1.Open();

                                SqlCommand cmdUpdateVersion = new SqlCommand("UPDATE g_param SET verze = @verze", win_con1);
                                cmdUpdateVersion.Parameters.AddWithValue("@verze", m_strVersions[m_strVersions.Length - 1]);
                                cmdUpdateVersion.ExecuteNonQuery();

                                win_con1.Close();
                            }

                            // update aspe_master.c_firmy.version
                            SqlConnection win_con2 = new SqlConnection(GetASPEMasterConnectionString());
                            using (win_con2)
                            {
                                win_con2.Open();

                                string updCmd = "UPDATE c_firmy SET version = @version where nazev = @nazev and server = @server";

                                SqlCommand cmdMasterVersionUpdate = new SqlCommand(updCmd, win_con2);
                                cmdMasterVersionUpdate.Parameters.AddWithValue("@version", m_strVersions[m_strVersions.Length - 1]);
                                cmdMasterVersionUpdate.Parameters.AddWithValue("@nazev", strDbName);
                                cmdMasterVersionUpdate.Parameters.AddWithValue("@server", strServer);
                                cmdMasterVersionUpdate.ExecuteNonQuery();

                                win_con2.Close();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For a name of the form host\instance, finds this machine's MSSQL$instance service; if it
        /// exists and is not running, starts it and waits until it runs. For example,
        /// (local)\ASPE10 looks for MSSQL$ASPE10. Names without a backslash, or with more than one,
        /// are left alone, and errors are ignored.
        /// </summary>
        private static void CheckandRunMSSQLASPE(string strServerName)
        {
            //Remote conections need to have MSSQL running
            if(strServerName.Contains("\\"))
            {
                string[] ServerSplit = strServerName.Split('\\');
                if(ServerSplit.Length == 2)
                {
                    string localM = ServerSplit[1];
                    string localServerName = "MSSQL$" + localM;
                    ServiceController[] serviceEnum = ServiceController.GetServices();

                    foreach(ServiceController serviceEnumSendVar in serviceEnum)
                    {
                        if(serviceEnumSendVar.ServiceName == localServerName)
                        {
                            try
                            {
                                ServiceController sc = new ServiceController(localServerName);
                                if(sc.Status != ServiceControllerStatus.Running)
                                {
                                    Console_WriteLine (string.Format (AspeDbFactory.Properties.Resources.Starting, localServerName));
                                    sc.Start();
                                    sc.WaitForStatus(ServiceControllerStatus.Running);
                                }
                            }
                            catch(Exception)
                            {
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same name mapping, returning true only when that local service exists and
        /// reports Running.
        /// </summary>
        private static bool CheckMSSQLASPE(string strServerName)
        {
            bool swh = false;
            //Remote conections need to have MSSQL running
            if(strServerName.Contains("\\"))
            {
                string[] ServerSplit = strServerName.Split('\\');
                if(ServerSplit.Length == 2)
                {
                    string localM = ServerSplit[1];
                    string localServerName = "MSSQL$" + localM;
                    ServiceController[] serviceEnum = ServiceController.GetServices();

                    foreach(ServiceController serviceEnumSendVar in serviceEnum)
                    {
                        if(serviceEnumSendVar.ServiceName == localServerName)
                        {
                            try
                            {
                                ServiceController sc = new ServiceController(localServerName);
                                if(sc.Status == ServiceControllerStatus.Running)
                                {
                                    swh = true;
                                }
                            }
                            catch(Exception)
                            {
                            }
                            break;
                        }
                    }
                }
            }
            return swh;
        }

        /// <summary>
        /// Detaches and reattaches aspe_master and every database listed in its c_firmy, using
        /// integrated security against strServer. File paths come from sysdatabases.filename, the
        /// primary file, and sp_attach_db is given only that file. Each failure is logged and the
        /// next step still runs. Without an aspe_master on the server nothing is done.
        /// </summary>
        private static void RepairDatabases(string strServer)
        {
            SqlConnection myCnn = new SqlConnection();
            myCnn.ConnectionString = "packet size=4096;integrated security=SSPI;data source=\"" + strServer + "\";persist security info=True;database=master;";
            myCnn.Open();

            // reattach databases
            DataSet dsDatabaselist = new DataSet();
            //and get actives
            SqlDataAdapter da = new SqlDataAdapter("SELECT name,filename FROM sysdatabases", myCnn);
            da.Fill(dsDatabaselist);

            myCnn.Close();

            string strMasterDbPath = null;

            for(int i = 0; i < dsDatabaselist.Tables[0].Rows.Count; i++)
            {
                if((string)dsDatabaselist.Tables[0].Rows[i]["name"] == "aspe_master")
                {
                    strMasterDbPath = (string)dsDatabaselist.Tables[0].Rows[i]["filename"];
                    break;
                }
            }

            if(strMasterDbPath != null)
            {
                myCnn = new SqlConnection();
                myCnn.ConnectionString = "packet size=4096;integrated security=SSPI;data source=\"" + strServer + "\";persist security info=True";
                myCnn.Open();

                SqlCommand cmd = new SqlCommand("sp_detach_db aspe_master", myCnn);

                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch(Exception ex)
                {
                    Console_WriteLine (AspeDbFactory.Properties.Resources.Failed + ex.Message);
                }

                cmd.CommandText = "sp_attach_db aspe_master,'" + strMasterDbPath + "'";
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch(Exception ex)
                {
                    Console_WriteLine (AspeDbFactory.Properties.Resources.RepairDatabases + ex.Message);
                }

                myCnn.Close();

                myCnn = new SqlConnection();
                myCnn.ConnectionString = "packet size=4096;integrated security=SSPI;data source=\"" + strServer + "\";persist security info=True;database=aspe_master;";
                myCnn.Open();

                da = new SqlDataAdapter("SELECT nazev from c_firmy", myCnn);
                DataSet dsActiveDatabases = new DataSet();
                da.Fill(dsActiveDatabases);

                myCnn.Close();

                for(int i = 0; i < dsDatabaselist.Tables[0].Rows.Count; i++)
                {
                    for(int j = 0; j < dsActiveDatabases.Tables[0].Rows.Count; j++)
                    {
                        // Only databases that exist on the server and are also listed in c_firmy
                        // are detached and reattached.
                        if((string)dsDatabaselist.Tables[0].Rows[i]["name"] == (string)dsActiveDatabases.Tables[0].Rows[j]["nazev"])
                        {
                            // reattach the database

                            string strDbPath = (string)dsDatabaselist.Tables[0].Rows[i]["filename"];
                            myCnn = new SqlConnection();
                            myCnn.ConnectionString = "packet size=4096;integrated security=SSPI;data source=\"" + strServer + "\";persist security info=True";
                            myCnn.Open();

                            cmd = new SqlCommand("sp_detach_db " + (string)dsDatabaselist.Tables[0].Rows[i]["name"], myCnn);

                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch(Exception ex)
                            {
                                Console_WriteLine ("Detach " + (string)dsDatabaselist.Tables[0].Rows[i]["name"] + " failed: " + ex.Message);
                            }

                            cmd.CommandText = "sp_attach_db " + (string)dsDatabaselist.Tables[0].Rows[i]["name"] + ",'" + strDbPath + "'";
                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch(Exception ex)
                            {
                                Console_WriteLine ("Attach "+ (string)dsDatabaselist.Tables[0].Rows[i]["name"] + " failed: " + ex.Message);
                            }

                            myCnn.Close();

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the collected lines with no added separators, since each one already ends in
        /// CRLF.
        /// </summary>
        private void SaveLogFile(string strFile)
        {
            StreamWriter stream = new StreamWriter(strFile);

            for(int i = 0; i < LogFileLines.Length; i++)
            {
                stream.Write(LogFileLines[i]);
            }
            stream.Close();
        }
        
        /// <summary>
        /// Prints the input and its DekodujJakoRetezec decoding to the log.
        /// </summary>
        private static void UnCodeString(string strCodedString)
        {
            Console_WriteLine ("Decoding string: \"" + strCodedString + "\"");

            Kodovani aesCrypt = new Kodovani();
            String s = aesCrypt.DekodujJakoRetezec(strCodedString);

            Console_WriteLine (s);
        }

        #region User_Interface

        /// <summary>
        /// Runs on the UI thread. It moves queued lines into LogFileLines and the text box, then
        /// closes the form when the worker has stopped, /C or a cancel was requested, and no
        /// exception was caught.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // With nothing queued, only the close check runs.
            if(LineQueue == null)
            {
                if(workThread.ThreadState == System.Threading.ThreadState.Stopped
                    && (m_bCloseOnDone || bCanceling) && !m_bException)
                {
                    Close();
                }
                return;
            }
            // redirect lines to log file if specified
            if(LogFileLines == null)
            {
                // The first batch starts the log; later batches are appended by copying both
                // arrays into a new, larger one.
                LogFileLines = new string[LineQueue.Length];
                for(int i = 0; i < LineQueue.Length; i++)
                {
                    LogFileLines[i] = String.Copy(LineQueue[i]);
                }
            }
            else
            {
                string[] newLog = new string[LogFileLines.Length + LineQueue.Length];

                int j = 0;
                for(; j < LogFileLines.Length; j++)
                {
                    newLog[j] = String.Copy(LogFileLines[j]);
                }

                for(int i = 0; i < LineQueue.Length; i++)
                {
                    newLog[j + i] = String.Copy(LineQueue[i]);
                }

                LogFileLines = newLog;
            }


            // With /H the lines still go to the log, just not to the hidden text box.
            if(!m_bHideWindow)
            {
                for(int i = 0; i < LineQueue.Length; i++)
                {
                    ConsoleTextBox.AppendText(LineQueue[i]);
                }
            }
            // Clearing the queue makes the next Console_WriteLine start a new one-element array.
            LineQueue = null;


            if(workThread.ThreadState == System.Threading.ThreadState.Stopped)
            {
                if(m_bCloseOnDone || bCanceling)
                {
                    if(!m_bException)
                    {
                        Close();
                    }
                }
            }
        }

        private static void Console_Write(string strLine)
        {
        }

        /// <summary>
        /// Appends the line plus CRLF to LineQueue by building an array one element longer. The
        /// worker thread is the caller, and the timer later drains the queue on the UI thread.
        /// Application.DoEvents then runs on the calling thread.
        /// </summary>
        private static void Console_WriteLine(string strLine)
        {
            strLine += "\r\n";

            // called from other thread then main thread
            if(LineQueue == null)
            {
                LineQueue = new string[1];
                LineQueue[0] = String.Copy(strLine);
            }
            else
            {
                string[] newLineQueue = new string[LineQueue.Length + 1];
                for(int i = 0; i < LineQueue.Length; i++)
                {
                    newLineQueue[i] = String.Copy(LineQueue[i]);
                }
                newLineQueue[LineQueue.Length] = String.Copy(strLine);
                LineQueue = newLineQueue;
            }

            System.Windows.Forms.Application.DoEvents();
        }

        #endregion User_Interface


        /// <summary>
        /// While the worker is running, closing is refused. A Yes answer sets bCanceling, so the
        /// loops stop and the timer closes the form once the worker ends.
        /// </summary>
        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(workThread.ThreadState == System.Threading.ThreadState.Running)
            {
                if(MessageBox.Show(this,AspeDbFactory.Properties.Resources.Prerusit, AspeDbFactory.Properties.Resources.Operace, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    bCanceling = true;
                    Console_WriteLine (AspeDbFactory.Properties.Resources.Operation);
                }
                e.Cancel = true;
            }
        }

        /// <summary>
        /// /H hides the form as soon as it loads; the message loop and timer keep running.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            if(m_bHideWindow)
            {
                Hide();
            }
        }


        /// <summary>
        /// When -L gave a log path, the collected output is written there as the form closes.
        /// </summary>
        private void MainForm_Closed(object sender, System.EventArgs e)
        {
            if(m_strLogFile != null)
            {
                SaveLogFile(m_strLogFile);
            }
        }

        /// <summary>
        /// Saves the output collected so far to a file the user chooses.
        /// </summary>
        private void SaveAsMenuItem_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            if(dlg.ShowDialog() != DialogResult.OK)
                return;

            SaveLogFile(dlg.FileName);	
        }

        /// <summary>
        /// Exit goes through the Closing handler, so it is refused while the worker runs.
        /// </summary>
        private void menuItem4_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ConsoleTextBox = new System.Windows.Forms.TextBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.SaveAsMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // ConsoleTextBox
            // 
            this.ConsoleTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ConsoleTextBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.ConsoleTextBox.Location = new System.Drawing.Point(0, 0);
            this.ConsoleTextBox.Multiline = true;
            this.ConsoleTextBox.Name = "ConsoleTextBox";
            this.ConsoleTextBox.ReadOnly = true;
            this.ConsoleTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ConsoleTextBox.Size = new System.Drawing.Size(952, 408);
            this.ConsoleTextBox.TabIndex = 0;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.SaveAsMenuItem,
            this.menuItem3,
            this.menuItem4});
            this.menuItem1.Text = "File";
            // 
            // SaveAsMenuItem
            // 
            this.SaveAsMenuItem.Index = 0;
            this.SaveAsMenuItem.Text = "Save log-File As ...";
            this.SaveAsMenuItem.Click += new System.EventHandler(this.SaveAsMenuItem_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.Text = "-";
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 2;
            this.menuItem4.Text = "Exit";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(952, 429);
            this.Controls.Add(this.ConsoleTextBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "MainForm";
            this.Text = "ASPE  -  Database Factory";
            this.TopMost = true;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.Closed += new System.EventHandler(this.MainForm_Closed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Windows Form Designer generated code

        #region Helpers
        /// <summary>
        /// Prints only a one-line syntax message.
        /// </summary>
        private static void PrintHelp()
        {
            Console_WriteLine ("Invalid syntax");
        }
        /// <summary>
        /// Returns the module path cut back by iDirUpCount folders, keeping a trailing separator. A
        /// trailing separator is not counted, so C:\a\b\c\ with 2 passes C:\a\b\ and stops at
        /// C:\a\.
        /// </summary>
        private static string DirsUp(int iDirUpCount)
        {
            string strDir;

            strDir = ThisModule.GetModulePath();
            int iDirUpCounter = 0;
            for(int i = strDir.Length - 1; i >= 0; i--)
            {
                if((strDir[i] == Path.DirectorySeparatorChar) && (i != strDir.Length - 1))
                {
                    strDir = strDir.Remove(i+1, strDir.Length - i - 1);
                    iDirUpCounter++;
                }
                if(iDirUpCounter == iDirUpCount)
                    break;
            }

            return strDir;
        }
        /// <summary>
        /// Integer power by repeated multiplication; pow(16,7) is 268435456, the place value of the
        /// top hex digit.
        /// </summary>
        private static int pow(int x, int y)
        {
            int ret = 1;
            for(int i = 0; i < y; i++)
                ret *= x;
            return ret;
        }
        /// <summary>
        /// Produces eight uppercase hex digits with leading zeros for a non-negative value by
        /// dividing by descending powers of 16. For example, 255 gives 000000FF.
        /// </summary>
        private static string IntToHexaStr(int iNum)
        {
            string ret = "";
            for(int i = 7; i >= 0; i--)
            {
                int m = pow(16, i);
                int c = iNum / m;
                if(c == 0)
                    ret += "0";
                else if(c == 1)
                    ret += "1";
                else if(c == 2)
                    ret += "2";
                else if(c == 3)
                    ret += "3";
                else if(c == 4)
                    ret += "4";
                else if(c == 5)
                    ret += "5";
                else if(c == 6)
                    ret += "6";
                else if(c == 7)
                    ret += "7";
                else if(c == 8)
                    ret += "8";
                else if(c == 9)
                    ret += "9";
                else if(c == 10)
                    ret += "A";
                else if(c == 11)
                    ret += "B";
                else if(c == 12)
                    ret += "C";
                else if(c == 13)
                    ret += "D";
                else if(c == 14)
                    ret += "E";
                else if(c == 15)
                    ret += "F";
                iNum -= (c * m);
            }
            return ret;
        }
        /// <summary>
        /// Reads the FileVersion string from a file's version resource. It takes the first language
        /// and code page pair under \VarFileInfo\Translation, builds \StringFileInfo\&lt;eight hex
        /// digits&gt;\FileVersion and copies that value. Returns an empty string when version.dll
        /// cannot be called or no translation is found.
        /// </summary>
        private static unsafe string GetAssemblyVersion(string strFileName)
        {
            // Each character is cut to its low byte and a terminating zero is added, giving the
            // single-byte string the A entry points read.
            byte[] szFileName = new byte[strFileName.Length + 1];
            for(int i = 0; i < strFileName.Length; i++)
                szFileName[i] = (byte)strFileName[i];
            szFileName[strFileName.Length] = 0;

            int handle = 0;
            int len;
            // version.dll is on Windows only: under Mono elsewhere the file counts as one without version info.
            try { len = GetFileVersionInfoSizeA(szFileName, out handle); }
            catch (DllNotFoundException) { return ""; }
            catch (EntryPointNotFoundException) { return ""; }
            byte[] buffer = new byte[len];

            GetFileVersionInfoA(szFileName, 0, len, buffer);

            // find translation ID code for product variable info block
            int valueLen;
            string strStringPath = "\\VarFileInfo\\Translation";
            byte[] ssp = new byte[strStringPath.Length + 1];
            for(int i = 0; i < strStringPath.Length; i++)
                ssp[i] = (byte)strStringPath[i];
            ssp[strStringPath.Length] = 0;
            byte* lpBuffer;
            VerQueryValueA(buffer, ssp, out lpBuffer, out valueLen);
            if(valueLen <= 0)
                return "";
            int iCode = 0;
            // The translation entry is two little-endian 16-bit words, language then code page.
            // Bytes 12 34 56 78 give 0x34127856, so the hex text is the language 3412 followed by
            // the code page 7856.
            iCode |= (*lpBuffer) << 16;
            iCode |= (*(byte*)((IntPtr)(lpBuffer) + 1)) << 24;
            iCode |= (*(byte*)((IntPtr)(lpBuffer) + 2));
            iCode |= (*(byte*)((IntPtr)(lpBuffer) + 3)) << 8;

            // add to string path
            strStringPath = "\\StringFileInfo\\" + IntToHexaStr(iCode) + "\\FileVersion";

            ssp = new byte[strStringPath.Length + 1];
            for(int i = 0; i < strStringPath.Length; i++)
                ssp[i] = (byte)strStringPath[i];
            ssp[strStringPath.Length] = 0;

            byte* ret;
            int iLen;
            VerQueryValueA(buffer, ssp, out ret, out iLen);

            string strAssVer = "";

            // iLen includes the terminating zero, which is left out of the result.
            for(int i = 0; i < iLen - 1; i++)
                strAssVer += (char)ret[i];


            return strAssVer;
        }
        /// <summary>
        /// Splits on '.' into exactly four integers, and fewer parts leave zeros, so 9.7.4 gives
        /// [9,7,4,0]. A fifth part, or an empty part as in 9..4, throws.
        /// </summary>
        private static int[] GetVerNums(string strVer)
        {
            int[] retVal = new int[4];
            int iIndex = 0;
            string strCurVal = "";
            for(int i = 0; i < strVer.Length + 1; i++)
            {
                if(i == strVer.Length || strVer[i] == '.')
                {
                    retVal[iIndex] = int.Parse(strCurVal);
                    strCurVal = "";
                    iIndex++;
                }
                else
                {
                    strCurVal += strVer[i];
                }
            }
            return retVal;
        }
        private static bool Version1HigherThanVersion2(string strVer1, string strVer2)
        {
            int[] verV1 = GetVerNums(strVer1);
            int[] verV2 = GetVerNums(strVer2);

            for(int i = 0; i < verV1.Length; i++)
            {
                if(verV1[i] > verV2[i])
                {
                    return true;
                }
                else if(verV1[i] < verV2[i])
                {
                    return false;
                }
            }

            // versions are equal, there is not hot new version
            return false;
        }
    #endregion

    }
}
