/*
 * Discovers SQL Server instances, checks that a server can be reached and can write or attach
 * database files in a folder, and lists drives, folders and backup files. Folders and files are
 * listed either from this process's file system or, through SQL Server extended procedures, from
 * the server's file system. Company ("firm") databases are created and updated by running an
 * external adbf.exe tool on a background thread. CreateFirm and UpdateFirm pass their inputs to
 * that thread through instance fields and clear a flag that the thread sets when it finishes;
 * callers poll the flag through CreateFirmDone or UpdateFirmDone. Company records live in the
 * c_firmy table of the config database and are read and written through stored procedures, with
 * user and password stored encoded. Every config access opens a new connection from
 * CreateConfigConnection.
 */
using Util;
using AspeSdilene;
using AspeServer.Interface;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using static AspeServer.AspeSettings;

namespace AspeServer.Jadro
{
  public partial class modulSpravce : Modul, ImodulSpravce, ISecurity, ILicence
  {
    /// <summary>
    /// Builds the server list in two stages. Network instances found by SqlServerInfo.Seek come
    /// first and are sorted; local instances read from the registry are then inserted at the front
    /// as "(local)" names. A default instance appears as the bare server name, and any other
    /// instance as server\instance; for example, instance SQLEXPRESS on host SRV1 becomes
    /// "SRV1\SQLEXPRESS".
    /// </summary>
    public ArrayList GetSQLServers()
    {
      ArrayList arrayList = new ArrayList();
      foreach (SqlServerInfo sqlServerInfo in SqlServerInfo.Seek())
      {
        // This machine's own name is skipped because local instances are added later under
        // "(local)". Network entries must have a major version of at least 10, while local ones
        // only need 9 or above (see _IsDbV9Plus).
        if (!(sqlServerInfo.ServerName == Environment.MachineName) && SysInfo.ver1(sqlServerInfo.Version) >= 10)
        {
          if (sqlServerInfo.InstanceName == "MSSQLSERVER")
            arrayList.Add(sqlServerInfo.ServerName);
          else
            arrayList.Add(sqlServerInfo.ServerName + "\\" + sqlServerInfo.InstanceName);
        }
      }
      // Sorting happens before the local entries are added, so those entries stay at the top
      // unsorted. Each one is inserted at index 0, so the last one found ends up first.
      arrayList.Sort();
      // On a 64-bit OS the registry is read twice through native calls, each with a different
      // access mask passed as samDesired. On a 32-bit OS the managed Registry API reads it once.
      if (SysInfo.IsOS64Bit())
      {
        this.DetectAndAddV9LocalInstance(arrayList, 131353);
        this.DetectAndAddV9LocalInstance(arrayList, 131609);
      }
      else
      {
        RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft SQL Server");
        if (registryKey != null)
        {
          object instalovaneInstance = registryKey.GetValue("InstalledInstances");
          if (instalovaneInstance != null)
          {
            string[] nazvyInstanci = (string[]) instalovaneInstance;
            if (nazvyInstanci.Length != 0)
            {
              foreach (string nazevInstance in nazvyInstanci)
              {
                // The default instance name maps to plain "(local)"; any other instance maps to
                // "(local)\name".
                string nazevServeru = "";
                if (nazevInstance == "MSSQLSERVER")
                  nazevServeru = "(local)";
                else
                  nazevServeru = "(local)\\" + nazevInstance;
                string name = string.Format("SOFTWARE\\Microsoft\\Microsoft SQL Server\\{0}\\MSSQLServer\\CurrentVersion", nazevInstance);
                // The same variable is reused for each instance's version key. If that key is
                // missing, the instance is skipped.
                registryKey = Registry.LocalMachine.OpenSubKey(name);
                if (registryKey != null)
                {
                  object o = registryKey.GetValue("CurrentVersion");
                  // The IndexOf check keeps an instance from being added twice. A version such as
                  // "10.50.1600.1" has major version 10, so it passes.
                  if (o is string && this._IsDbV9Plus(o.ToString()) && arrayList.IndexOf(nazevServeru) < 0)
                    arrayList.Insert(0, nazevServeru);
                }
              }
            }
          }
        }
      }
      return arrayList;
    }

    /// <summary>
    /// Performs the same local-instance scan as the 32-bit branch of GetSQLServers, but through
    /// native registry calls using the caller's access mask. It returns without adding anything
    /// when the root key cannot be opened, that is, when the call returns a non-zero result.
    /// </summary>
    private void DetectAndAddV9LocalInstance(ArrayList al, int samDesired)
    {
      IntPtr phkResult;
      if (SysInfo.RegOpenKeyEx(SysInfo.HKEY_LOCAL_MACHINE, "SOFTWARE\\Microsoft\\Microsoft SQL Server", 0, samDesired, out phkResult) != 0)
        return;
      try
      {
        object instalovaneInstance = SysInfo.RegQueryValue(phkResult, "InstalledInstances");
        // A value that is absent or of any other type ends the scan with nothing added.
        if (!(instalovaneInstance is string[]))
          return;
        foreach (string nazevInstance in (string[]) instalovaneInstance)
        {
          string nazevServeru;
          if (nazevInstance == "MSSQLSERVER")
            nazevServeru = "(local)";
          else
            nazevServeru = "(local)\\" + nazevInstance;
          string subKey = string.Format("SOFTWARE\\Microsoft\\Microsoft SQL Server\\{0}\\MSSQLServer\\CurrentVersion", nazevInstance);
          // Each instance's version key is opened with the same access mask; when it cannot be
          // opened, that instance is skipped.
          if (SysInfo.RegOpenKeyEx(SysInfo.HKEY_LOCAL_MACHINE, subKey, 0, samDesired, out phkResult) == 0)
          {
            object verze = SysInfo.RegQueryValue(phkResult, "CurrentVersion");
            if (verze is string && this._IsDbV9Plus(verze.ToString()) && al.IndexOf(nazevServeru) < 0)
              al.Insert(0, nazevServeru);
          }
        }
      }
      finally
      {
        SysInfo.RegCloseKey(phkResult);
      }
    }

    /// <summary>
    /// Returns true only when the connection opens and the server reports a major version of 9 or
    /// above. A SqlException from the open or from the version query is logged and yields false;
    /// other exception types reach the caller.
    /// </summary>
    public bool ConnectionIsPosible(string strConnectionString)
    {
      SqlConnection sqlConnection = new SqlConnection(strConnectionString);
      bool lzePripojit = true;
      try
      {
        sqlConnection.Open();
        lzePripojit = this.IsDbV9Plus(sqlConnection);
      }
      catch (SqlException ex)
      {
        modulSpravceLogger.ErrorException("ConnectionIsPosible", ex);
        Trace.WriteLine(ex.Message);
        lzePripojit = false;
      }
      if (lzePripojit)
        sqlConnection.Close();
      return lzePripojit;
    }

    /// <summary>
    /// Parses the text before the first dot as an integer: "9.00.5000" gives 9 and returns true,
    /// while "8.00.2039" gives 8 and returns false. Text that is not numeric throws
    /// FormatException.
    /// </summary>
    private bool _IsDbV9Plus(string s)
    {
      return int.Parse(s.Split('.')[0]) >= 9;
    }

    /// <summary>
    /// Runs the query on an already open connection. Anything other than exactly one result row
    /// counts as below version 9.
    /// </summary>
    private bool IsDbV9Plus(SqlConnection connection)
    {
      SqlCommand selectCommand = new SqlCommand("select serverproperty('ProductVersion') as version_value", connection);
      DataSet dataSet = new DataSet();
      new SqlDataAdapter() { SelectCommand = selectCommand }.Fill(dataSet);
      if (dataSet.Tables[0].Rows.Count == 1)
        return this._IsDbV9Plus(dataSet.Tables[0].Rows[0]["version_value"].ToString());
      return false;
    }

    public string ServerEnvironmentMachineName()
    {
      return Environment.MachineName;
    }

    /// <summary>
    /// Resolves both the given host and this machine's own name. Returns true when any address of
    /// the host is a loopback address or equals one of the local addresses. Any exception, such as
    /// a DNS failure, is swallowed and gives false.
    /// </summary>
    private static bool IsLocalIpAddress(string host)
    {
      try
      {
        IPAddress[] hostAddresses = Dns.GetHostAddresses(host);
        IPAddress[] iPAddressArray = Dns.GetHostAddresses(Dns.GetHostName());
        foreach (IPAddress address1 in hostAddresses)
        {
          if (IPAddress.IsLoopback(address1))
            return true;
          foreach (IPAddress address2 in iPAddressArray)
          {
            if (address1.Equals((object) address2))
              return true;
          }
        }
      }
      catch
      {
      }
      return false;
    }

    /// <summary>
    /// Returns true when the server is local. Any instance suffix is removed first, so "srv\inst"
    /// is tested as "SRV". The names "(local)" and "." are accepted without a DNS lookup. With a
    /// leading backslash, IndexOf returns 0, so the whole string is kept.
    /// </summary>
    public bool IsDBServerLocalOrRemote(string strServer)
    {
      string strAddress = string.Empty;
      if (strServer.IndexOf('\\') > 0)
        strAddress = strServer.Substring(0, strServer.IndexOf('\\')).ToUpper();
      else
        strAddress = strServer.ToUpper();
      if (strAddress.ToUpper() == "(LOCAL)" || strAddress == ".")
        return true;
      return modulSpravce.IsLocalIpAddress(strAddress);
    }

    /// <summary>
    /// Returns the config server, the config database, the decoded user and the decoded password,
    /// in that order.
    /// </summary>
    public List<string> GetSingleConnInfo()
    {
      AppSettings applicationSetting = SdileneObjekty.ApplicationSetting;
      return new List<string>() { applicationSetting.ConfigServer, applicationSetting.ConfigDatabaze, SdileneObjekty.AspeKodovani.DekodujJakoRetezec(applicationSetting.ConfigUsr), SdileneObjekty.AspeKodovani.DekodujJakoRetezec(applicationSetting.ConfigPwd) };
    }

    /// <summary>
    /// An empty folder together with a local server falls back to the module's db folder. An empty
    /// folder with a remote server stays empty and returns false. Trailing backslashes are
    /// collapsed to one, so "C:\Data\\" and "C:\Data" both become "C:\Data\".
    /// </summary>
    public bool DirFileTest(string strDirTXT, string strServer)
    {
      bool lzeZapisovat = false;
      if (strDirTXT.Length == 0 && this.IsDBServerLocalOrRemote(strServer))
        strDirTXT = ThisModule.GetModulePath() + "db\\";
      if (strDirTXT.Length > 0)
      {
        string path = strDirTXT.TrimEnd('\\') + "\\";
        try
        {
          // Creating and deleting a probe file proves write access; lzeZapisovat is set before deletion so
          // a failed delete still reports the folder writable.
          using (StreamWriter zkusebniSoubor = File.CreateText(path + "tst.$$$"))
            zkusebniSoubor.Close();
          lzeZapisovat = true;
          File.Delete(path + "tst.$$$");
        }
        catch (Exception ex)
        {
          modulSpravceLogger.ErrorException("DirFileTest", ex);
          Trace.WriteLine(ex.Message);
        }
      }
      return lzeZapisovat;
    }

    /// <summary>
    /// Checks that SQL Server can attach a database file from strDBpath. The template mdf is
    /// extracted to the temp folder, copied into the target folder under a temporary name, attached
    /// as aldemex_masterTMP and then dropped. After that, the copy, its log file and the extracted
    /// template are deleted. One specific SQL error number is tolerated at both the attach and the
    /// drop; any other SqlException makes the result false. Exceptions from File.Copy are not
    /// caught here; DoDBDirTest catches them.
    /// </summary>
    private bool AttachDirTest(string strDBpath, SqlConnection connection)
    {
      bool testProsel = true;
      strDBpath = strDBpath.TrimEnd('\\') + "\\";
      string file = this.ExtrahujToTmp(Application.StartupPath + "\\db\\db_install\\db\\aldemex.7zd", "aldemex_master.mdf");
      string path = strDBpath + "aldemex_masterTMP.mdf";
      string cestaLdf = strDBpath + "aldemex_masterTMP_log.ldf";
      Trace.WriteLine(file);
      Trace.WriteLine(path);
      modulSpravceLogger.Warn("vzorFile> " + file);
      modulSpravceLogger.Warn("strAldemexMasterTestFile> " + path);
      modulSpravceLogger.Warn("identtity> " + WindowsIdentity.GetCurrent().Name);
      try
      {
        File.Copy(file, path, true);
        // Single quotes in the path are doubled for the T-SQL literal, so a folder named O'Brien
        // becomes O''Brien.
        new SqlCommand("sp_attach_single_file_db aldemex_masterTMP,'" + path.Replace("'", "''") + "'", connection).ExecuteNonQuery();
        Trace.WriteLine("test attach");
      }
      catch (SqlException ex)
      {
        Trace.WriteLine(ex.Message);
        modulSpravceLogger.ErrorException("AttachDirTest", ex);
        if (ex.Number != 5105)
          testProsel = false;
      }
      try
      {
        // The drop runs even when the attach failed; its own error is judged by the same tolerated
        // number.
        new SqlCommand("use master; DROP DATABASE aldemex_masterTMP", connection).ExecuteNonQuery();
        Trace.WriteLine("test drop");
      }
      catch (SqlException ex)
      {
        modulSpravceLogger.ErrorException("DetachDirTest", ex);
        Trace.WriteLine(ex.Message);
        if (ex.Number != 5105)
          testProsel = false;
      }
      try
      {
        // The files are deleted only after the drop, and after a two-second pause. Failures to
        // delete are logged and do not change the result.
        Thread.Sleep(2000);
        if (File.Exists(path))
          File.Delete(path);
        if (File.Exists(cestaLdf))
          File.Delete(cestaLdf);
        if (File.Exists(file))
          File.Delete(file);
      }
      catch (UnauthorizedAccessException ex)
      {
        modulSpravceLogger.ErrorException("DeleteFile", ex);
        Trace.WriteLine(ex.Message);
      }
      catch (IOException ex)
      {
        modulSpravceLogger.ErrorException("DeleteFile", ex);
        Trace.WriteLine(ex.Message);
      }
      return testProsel;
    }

    /// <summary>
    /// Creates and drops a test database named tesst in one batch with a 30-second timeout. The
    /// database is placed in strDBpath when one is given, otherwise in the server's default
    /// location. When a folder is given and the connected server is local, AttachDirTest also runs.
    /// Any exception gives false.
    /// </summary>
    public bool DoDBDirTest(string strDBpath, string strConnectionString)
    {
      bool testProsel = true;
      string cmdText = string.Empty;
      if (strDBpath.Length > 0)
      {
        strDBpath = strDBpath.TrimEnd('\\') + "\\";
        // Example: "D:\Db" becomes "D:\Db\" and FILENAME 'D:\Db\test$$$.mdf'.
        cmdText = string.Format("CREATE DATABASE tesst ON ( NAME = tesst_dat, FILENAME = '{0}test$$$.mdf',\tSIZE = 10,MAXSIZE = 50,\tFILEGROWTH = 10 );IF  EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = N'tesst')\tDROP DATABASE [tesst];", strDBpath.Replace("'", "''"));
      }
      else
        cmdText = "CREATE DATABASE tesst;IF  EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = N'tesst')\tDROP DATABASE [tesst];";
      using (SqlConnection sqlConnection = new SqlConnection(strConnectionString))
      {
        try
        {
          sqlConnection.Open();
          new SqlCommand(cmdText, sqlConnection) { CommandTimeout = 30 }.ExecuteNonQuery();
          if (strDBpath.Length > 0)
          {
            // The local check uses the DataSource of the opened connection, not the caller's text.
            if (this.IsDBServerLocalOrRemote(sqlConnection.DataSource))
              testProsel = this.AttachDirTest(strDBpath, sqlConnection);
          }
          sqlConnection.Close();
        }
        catch (Exception ex)
        {
          // The password is removed from the connection string before it is logged.
          SqlConnectionStringBuilder logConnection = new SqlConnectionStringBuilder(strConnectionString);
          logConnection.Remove("Password");
          modulSpravceLogger.Warn(logConnection.ConnectionString);
          modulSpravceLogger.Warn(cmdText);
          modulSpravceLogger.ErrorException("DoDBDirTest", ex);
          Trace.WriteLine(ex.Message);
          testProsel = false;
        }
      }
      return testProsel;
    }

    /// <summary>
    /// Returns the immediate subfolders as seen from this process. A folder that does not exist
    /// makes GetDirectories throw.
    /// </summary>
    public DirectoryInfo[] GetDirectoryInfo(string fullPath)
    {
      DirectoryInfo directoryInfo = new DirectoryInfo(fullPath);
      if (directoryInfo == null)
        directoryInfo = new DirectoryInfo("c:\\");
      return directoryInfo.GetDirectories();
    }

    /// <summary>
    /// When typSouboru is 0, only names matching *.bak or *.tm are returned; any other value
    /// returns all file names. Names are returned without a path and in sorted order.
    /// </summary>
    public List<string> GetBackupFileInfo(string fullPath, int typSouboru)
    {
      DirectoryInfo directoryInfo = new DirectoryInfo(fullPath);
      List<string> stringList = new List<string>();
      if (directoryInfo == null)
        directoryInfo = new DirectoryInfo("c:\\");
      if (typSouboru == 0)
      {
        foreach (FileInfo file in directoryInfo.GetFiles("*.bak"))
          stringList.Add(file.Name);
        foreach (FileInfo file in directoryInfo.GetFiles("*.tm"))
          stringList.Add(file.Name);
      }
      else
      {
        foreach (FileInfo file in directoryInfo.GetFiles())
          stringList.Add(file.Name);
      }
      stringList.Sort();
      return stringList;
    }

    /// <summary>
    /// Checks the file system of this process, unlike FileSQLExist, which checks from the SQL
    /// Server side.
    /// </summary>
    public bool FileExist(string path)
    {
      return File.Exists(path);
    }

    /// <summary>
    /// Uses XP_FILEEXIST so the check is made from the server's file system. The result is true if
    /// any returned row has "1" in its first column. Quotes in the path are doubled for the
    /// literal.
    /// </summary>
    public bool FileSQLExist(string conString, string path)
    {
      bool existuje = false;
      using (SqlConnection sqlConnection = new SqlConnection(conString))
      {
        sqlConnection.Open();
        SqlCommand sqlCommand = new SqlCommand(string.Format("XP_FILEEXIST '{0}'", path.Replace("'", "''")), sqlConnection);
        using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
        {
          while (sqlDataReader.Read())
          {
            if (sqlDataReader[0].ToString().Trim() == "1")
              existuje = true;
          }
        }
        sqlConnection.Close();
      }
      return existuje;
    }

    /// <summary>
    /// Fills one reusable byte buffer with the drive letter of each logical drive and passes it to
    /// GetDriveTypeA. A drive is kept only when the call returns 3. The checked cast throws
    /// OverflowException for a drive character above 255.
    /// </summary>
    public ArrayList GetDrivesInfo()
    {
      ArrayList arrayList = new ArrayList();
      byte[] lpRootPathName = new byte[4];
      lpRootPathName[1] = (byte) 58;
      lpRootPathName[2] = (byte) 92;
      byte[] korenJednotky = lpRootPathName;
      foreach (string logicalDrive in Directory.GetLogicalDrives())
      {
        korenJednotky[0] = checked ((byte) logicalDrive[0]);
        if (GetDriveTypeA(korenJednotky) == 3)
          arrayList.Add(logicalDrive);
      }
      return arrayList;
    }

    /// <summary>
    /// Lists the names of subfolders as seen by the server, taken from the first column returned by
    /// XP_SUBDIRS.
    /// </summary>
    public ArrayList GetSQLDirectories(string conString, string dirNode_FullPath)
    {
      ArrayList arrayList = new ArrayList();
      using (SqlConnection sqlConnection = new SqlConnection(conString))
      {
        sqlConnection.Open();
        SqlCommand sqlCommand = new SqlCommand(string.Format("XP_SUBDIRS '{0}'", dirNode_FullPath.Replace("'", "''")), sqlConnection);
        using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
        {
          while (sqlDataReader.Read())
            arrayList.Add(sqlDataReader.GetString(0));
        }
        sqlConnection.Close();
      }
      return arrayList;
    }

    /// <summary>
    /// Each fixed drive letter returned by the server gets ":\" appended, so "C" becomes "C:\".
    /// </summary>
    public ArrayList GetSQLDrives(string conString)
    {
      ArrayList arrayList = new ArrayList();
      using (SqlConnection sqlConnection = new SqlConnection(conString))
      {
        sqlConnection.Open();
        SqlCommand sqlCommand = new SqlCommand("exec MASTER..XP_FIXEDDRIVES", sqlConnection);
        using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
        {
          while (sqlDataReader.Read())
            arrayList.Add(sqlDataReader.GetString(0) + ":\\");
        }
        sqlConnection.Close();
      }
      return arrayList;
    }

    /// <summary>
    /// XP_DIRTREE runs with depth 1 and file listing on; only rows whose third column is "1" count
    /// as files. When typSouboru is 0, only names ending in .bak or .tm are kept, using an ordinal,
    /// case-sensitive match. Unlike GetBackupFileInfo, this result is not sorted.
    /// </summary>
    public ArrayList GetSQLBackupFiles(string conString, string dirNode_FullPath, int typSouboru)
    {
      ArrayList arrayList = new ArrayList();
      using (SqlConnection sqlConnection = new SqlConnection(conString))
      {
        sqlConnection.Open();
        SqlCommand sqlCommand = new SqlCommand(string.Format("XP_DIRTREE '{0}',1,1", dirNode_FullPath.Replace("'", "''")), sqlConnection);
        using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
        {
          while (sqlDataReader.Read())
          {
            if (sqlDataReader[2].ToString().Trim() == "1")
            {
              if (typSouboru == 0)
              {
                string fileName = sqlDataReader.GetString(0).Trim();
                if (fileName.EndsWith(".bak", StringComparison.Ordinal) || fileName.EndsWith(".tm", StringComparison.Ordinal))
                  arrayList.Add(sqlDataReader.GetString(0));
              }
              else
                arrayList.Add(sqlDataReader.GetString(0));
            }
          }
        }
        sqlConnection.Close();
      }
      return arrayList;
    }

    /// <summary>
    /// Returns a new connection that has not been opened; the caller opens and closes it. SSPI uses
    /// integrated security; otherwise the stored user and password are decoded. If the decoded user
    /// is empty, the connection string stays empty, and opening such a connection throws.
    /// </summary>
    public static SqlConnection CreateConfigConnection()
    {
      AppSettings applicationSetting = SdileneObjekty.ApplicationSetting;
      string connectionString = string.Empty;
      if (applicationSetting.ConfigSecurity.Equals("SSPI"))
      {
        connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", applicationSetting.ConfigServer, applicationSetting.ConfigDatabaze);
      }
      else
      {
        string uzivatel = SdileneObjekty.AspeKodovani.DekodujJakoRetezec(applicationSetting.ConfigUsr);
        string heslo = SdileneObjekty.AspeKodovani.DekodujJakoRetezec(applicationSetting.ConfigPwd);
        if (!string.IsNullOrEmpty(uzivatel))
          connectionString = string.Format("Data Source={0};Initial Catalog={3};User ID={1};Password={2}", applicationSetting.ConfigServer, uzivatel, heslo, applicationSetting.ConfigDatabaze);
      }
      return new SqlConnection(connectionString);
    }

    /// <summary>
    /// Each call builds a new grid named FirmsXGrid that is bound to this module.
    /// </summary>
    public Ixgrid GetFirmsIXGrid()
    {
      return new FirmsXGrid("FirmsXGrid", this);
    }

    /// <summary>
    /// A 64-bit process loads 7z.dll from the startup folder, for example "C:\App\7z.dll". A 32-bit
    /// process adds an x86 subfolder.
    /// </summary>
    private static string GetSevenZipPath()
    {
      string podslozka = Environment.Is64BitProcess ? "" : "\\x86\\";
      string path = Application.StartupPath + podslozka + "\\7z.dll";
      Trace.WriteLine("[GetSevenZipPath] : " + path);
      return path;
    }

    /// <summary>
    /// Extracts one named entry of the archive into the temp folder and returns the temp path
    /// joined with the entry name. Errors are logged but not thrown, so the returned file may not
    /// exist. The library path is set on every call, before the extractor is built.
    /// </summary>
    public string ExtrahujToTmp(string archive, string file)
    {
      string tempPath = Path.GetTempPath();
      try
      {
        SevenZip.SevenZipExtractor.SetLibraryPath(modulSpravce.GetSevenZipPath());
        using (SevenZip.SevenZipExtractor sevenZipExtractor = new SevenZip.SevenZipExtractor(archive))
          sevenZipExtractor.ExtractFiles(tempPath, file);
      }
      catch (Exception ex)
      {
        modulSpravceLogger.Error<Exception>(ex);
        Trace.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
      }
      return tempPath + file;
    }

    /// <summary>
    /// Wraps the value in double quotes and backslash-escapes embedded quotes: a"b becomes "a\"b".
    /// Null becomes "".
    /// </summary>
    private static string QuoteArgument(string value)
    {
      return "\"" + (value ?? "").Replace("\"", "\\\"") + "\"";
    }

    /// <summary>
    /// Runs on the thread that CreateFirm starts, reading its inputs from the m_ fields. It builds
    /// the adbf.exe command line, waits for the tool to exit and treats exit code 0 as created. It
    /// then looks up the new company's kod and version in c_firmy by name. Finally it stores the
    /// settings: online and backup on, next backup tomorrow, no backup folder, 10 copies and
    /// frequency 0.
    /// </summary>
    public void CreateFirmThreadStart()
    {
      string chyba = "";
      bool vytvoreno = false;
      try
      {
        ProcessStartInfo processStartInfo = new ProcessStartInfo(ThisModule.GetModulePath() + "db\\db_install\\adbf.exe");
        // A null or empty user clears both user and password, which keeps -U and -P off the
        // command line.
        if (this.m_usr == null || this.m_usr == "")
        {
          this.m_usr = "";
          this.m_pwd = "";
        }
        string souborMdf = this.ExtrahujToTmp(ThisModule.GetModulePath() + "db\\db_install\\db\\aldemex.7zd", "aldemex.MDF");
        processStartInfo.Arguments = " -D " + QuoteArgument(this.m_nazev) + " -F " + QuoteArgument(souborMdf);
        ProcessStartInfo processStartInfo1;
        // With no folder given, a local server puts the file in the module's db folder; for
        // example, name Firma1 becomes "<module>db\Firma1.mdf". A remote server gets an empty -DF
        // value.
        if (this.m_db_dir == null)
        {
          if (this.IsDBServerLocalOrRemote(this.m_server))
          {
            processStartInfo1 = processStartInfo;
            processStartInfo1.Arguments = processStartInfo1.Arguments + " -DF " + QuoteArgument(ThisModule.GetModulePath() + "db\\" + this.m_nazev + ".mdf");
          }
          else
            processStartInfo.Arguments += " -DF \"\"";
        }
        else
        {
          processStartInfo1 = processStartInfo;
          processStartInfo1.Arguments = processStartInfo1.Arguments + " -DF " + QuoteArgument(this.m_db_dir + "\\" + this.m_nazev + ".mdf");
        }
        if (this.m_usr != "")
        {
          processStartInfo1 = processStartInfo;
          processStartInfo1.Arguments = processStartInfo1.Arguments + " -U " + QuoteArgument(this.m_usr) + " -P " + QuoteArgument(this.m_pwd);
        }
        processStartInfo.Arguments = processStartInfo.Arguments + " -S " + QuoteArgument(this.m_server);
        processStartInfo.Arguments = processStartInfo.Arguments + " -DS " + QuoteArgument(this.m_popis);
        processStartInfo.Arguments = processStartInfo.Arguments + " -L " + QuoteArgument(AspeSdilene.Tools.VratCestuProUkladaniLogu("adbf_createDB__" + this.m_nazev));
        processStartInfo.Arguments += " /ATTACH /R /C";
        processStartInfo.WindowStyle = ProcessWindowStyle.Normal;
        // WaitForExit blocks only this worker thread, not the caller of CreateFirm.
        Process process = Process.Start(processStartInfo);
        process.WaitForExit();
        vytvoreno = process.ExitCode == 0;
      }
      catch (Exception)
      {
        // Any exception in this block, including a failed extraction or a failed start of the
        // tool, is replaced by one fixed message.
        chyba = "Aldemex database factory not found.";
      }
      if (vytvoreno)
      {
        try
        {
          SqlConnection sqlConnection = modulSpravce.CreateConfigConnection();
          sqlConnection.Open();
          DataSet dataSet = new DataSet();
          SqlDataAdapter sqlDataAdapter = new SqlDataAdapter("SELECT kod,version FROM c_firmy WHERE nazev = @nazev", sqlConnection);
          sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@nazev", this.m_nazev);
          sqlDataAdapter.Fill(dataSet);
          // Assumes the external tool registered the company in c_firmy under the same name; with
          // no matching row this throws and the message is logged at the end.
          int iKod = (int) dataSet.Tables[0].Rows[0]["kod"];
          string strVersion = dataSet.Tables[0].Rows[0]["version"].ToString();
          sqlConnection.Close();
          this.SetFirmSettings(iKod, this.m_nazev, this.m_popis, this.m_server, this.m_win_overeni, this.m_usr, this.m_pwd, strVersion, true, true, DateTime.Today.AddDays(1.0), "", 10, 0);
        }
        catch (Exception ex)
        {
          chyba = ex.Message;
        }
      }
      // The flag is set whether or not creation succeeded so a poller never waits forever when
      // creation fails.
      this.m_bCreateFirmThreadExited = true;
      // The error is logged only after the done flag is set.
      if (chyba != "")
        modulSpravceLogger.ErrorException("CreateFirmThreadStart", new Exception(chyba));
    }

    /// <summary>
    /// Stores the inputs in fields read by the worker, clears the done flag, starts the worker and
    /// returns 0 at once. Only one creation may run at a time, since a second call before
    /// CreateFirmDone returns true overwrites the fields the running worker reads.
    /// </summary>
    public int CreateFirm(string nazev, string popis, string server, string db_dir, bool win_overeni, string usr, string pwd)
    {
      this.m_nazev = nazev;
      this.m_popis = popis;
      this.m_server = server;
      this.m_db_dir = db_dir;
      this.m_win_overeni = win_overeni;
      this.m_usr = usr;
      this.m_pwd = pwd;
      // The worker sets this flag whether or not creation succeeded; callers poll CreateFirmDone
      // and a failure is only logged by the thread, so completion
      // means finished, not succeeded.
      this.m_bCreateFirmThreadExited = false;
      new Thread(new ThreadStart(this.CreateFirmThreadStart)) { Priority = ThreadPriority.Normal }.Start();
      return 0;
    }

    /// <summary>
    /// Returns the flag the worker sets when it finishes.
    /// </summary>
    public bool CreateFirmDone()
    {
      return this.m_bCreateFirmThreadExited;
    }

    /// <summary>
    /// Loads the c_firmy row for kod and builds an integrated-security or SQL-login connection
    /// string, with the user and password decoded. object.Equals with true treats false or DBNull
    /// as SQL login. Errors while filling the data set are swallowed.
    /// </summary>
    public string GetFirmConnectionString(int kod)
    {
      DataSet dataSet = new DataSet();
      try
      {
        SqlConnection sqlConnection = modulSpravce.CreateConfigConnection();
        sqlConnection.Open();
        new SqlDataAdapter("SELECT * FROM c_firmy WHERE kod =" + kod.ToString(), sqlConnection).Fill(dataSet);
        sqlConnection.Close();
      }
      catch (Exception)
      {
      }
      string pripojovaciRetezec = string.Empty;
      if (dataSet != null)
      {
        string nazevServeru = dataSet.Tables[0].Rows[0]["server"].ToString();
        string nazevDatabaze = dataSet.Tables[0].Rows[0]["nazev"].ToString();
        if (object.Equals(dataSet.Tables[0].Rows[0]["win_overeni"], true))
        {
          pripojovaciRetezec = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", nazevServeru, nazevDatabaze);
        }
        else
        {
          string uzivatel = SdileneObjekty.AspeKodovani.DekodujJakoRetezec(dataSet.Tables[0].Rows[0]["usr"].ToString());
          string heslo = SdileneObjekty.AspeKodovani.DekodujJakoRetezec(dataSet.Tables[0].Rows[0]["pwd"].ToString());
          pripojovaciRetezec = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", nazevServeru, nazevDatabaze, uzivatel, heslo);
        }
      }
      return pripojovaciRetezec;
    }

    /// <summary>
    /// Calls usp_GetFirmSettings. Parameter 0 is the input kod, parameters 1 to 13 are outputs, and
    /// parameter 7 is the stored version. Defaults apply when values are missing: the next backup
    /// becomes yesterday, the copy count becomes 10 and the frequency becomes 0. A SqlException
    /// from the procedure is rethrown as an AspeException.
    /// </summary>
    public void GetFirmSettings(int kod, out string nazev, out string popis, out string server, out bool win_overeni, out string usr, out string pwd, out string version, out bool online, out bool zalohovat, out DateTime dalsi_zaloha, out string adresar, out byte pocet_zaloh, out byte frekvence_zaloh, bool bezVerze)
    {
      string pripojovaciRetezec = string.Empty;
      try
      {
        SqlParameter[] spParams = AspeConfigTabulky.VratStoredParams("usp_GetFirmSettings");
        spParams[0].Value = kod;
        AspeConfigTabulky.ProvedProceduru("usp_GetFirmSettings", spParams);
        nazev = (string) spParams[1].Value;
        popis = (string) spParams[2].Value;
        server = (string) spParams[3].Value;
        win_overeni = (bool) spParams[4].Value;
        usr = spParams[5].Value == DBNull.Value ? (string) null : SdileneObjekty.AspeKodovani.DekodujJakoRetezec((string) spParams[5].Value);
        pwd = spParams[6].Value == DBNull.Value ? (string) null : SdileneObjekty.AspeKodovani.DekodujJakoRetezec((string) spParams[6].Value);
        online = (bool) spParams[8].Value;
        zalohovat = (bool) spParams[9].Value;
        dalsi_zaloha = spParams[10].Value is DateTime ? (DateTime) spParams[10].Value : DateTime.Today.AddDays(-1.0);
        // DBNull.ToString() returns an empty string, so a missing folder becomes "".
        adresar = spParams[11].Value.ToString();
        pocet_zaloh = spParams[12].Value is short ? Convert.ToByte(spParams[12].Value) : (byte) 10;
        frekvence_zaloh = spParams[13].Value is short ? Convert.ToByte(spParams[13].Value) : (byte) 0;
        version = string.Empty;
        // The live version is read only when bezVerze is false, the company is online and the
        // config server name does not contain SQL2K8 in any case. The probe turns pooling off and
        // uses 5-second timeouts so that an unreachable server fails quickly.
        if (!bezVerze & online && !SdileneObjekty.ApplicationSetting.ConfigServer.ToUpper().Contains("SQL2K8"))
        {
          if (win_overeni)
            pripojovaciRetezec = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True;Pooling=no;Connect Timeout=5", server, nazev);
          else
            pripojovaciRetezec = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};Pooling=no;Connect Timeout=5", server, nazev, usr, pwd);
          SqlConnection sqlConnection = new SqlConnection(pripojovaciRetezec);
          try
          {
            sqlConnection.Open();
            object verzeDb = new SqlCommand("SELECT verze FROM g_param", sqlConnection) { CommandTimeout = 5 }.ExecuteScalar();
            if (verzeDb is string)
              version = verzeDb.ToString();
            sqlConnection.Close();
          }
          catch (SqlException)
          {
            if (sqlConnection.State != ConnectionState.Closed)
              sqlConnection.Close();
          }
        }
        if (version.Length != 0)
          return;
        // With no live version, the stored value gets a "? " prefix; for example, "2.31" becomes
        // "? 2.31".
        version = "? " + (string) spParams[7].Value;
      }
      catch (SqlException ex)
      {
        throw new AspeException(ErrorID.ConfigDatabase, SdileneObjekty.ChyboveHlaseni(ErrorID.ConfigDatabase), ex);
      }
    }

    /// <summary>
    /// Writes all fields through usp_SetFirmSettings in the same parameter order that
    /// GetFirmSettings reads. Null user or password is encoded as an empty string. A SqlException
    /// is rethrown as an AspeException.
    /// </summary>
    public void SetFirmSettings(int kod, string nazev, string popis, string server, bool win_overeni, string usr, string pwd, string version, bool online, bool zalohovat, DateTime dalsi_zaloha, string adresar, byte pocet_zaloh, byte frekvence_zaloh)
    {
      try
      {
        SqlParameter[] spParams = AspeConfigTabulky.VratStoredParams("usp_SetFirmSettings");
        spParams[0].Value = kod;
        spParams[1].Value = nazev;
        spParams[2].Value = popis;
        spParams[3].Value = server;
        spParams[4].Value = win_overeni;
        spParams[5].Value = SdileneObjekty.AspeKodovani.KodujJakoRetezec(usr == null ? "" : usr);
        spParams[6].Value = SdileneObjekty.AspeKodovani.KodujJakoRetezec(pwd == null ? "" : pwd);
        // Every leading '?' and space is trimmed, so "? 2.31" from GetFirmSettings is stored as
        // "2.31".
        spParams[7].Value = version.TrimStart('?', ' ');
        spParams[8].Value = online;
        spParams[9].Value = zalohovat;
        spParams[10].Value = dalsi_zaloha;
        spParams[11].Value = adresar;
        spParams[12].Value = pocet_zaloh;
        spParams[13].Value = frekvence_zaloh;
        AspeConfigTabulky.ProvedProceduru("usp_SetFirmSettings", spParams);
      }
      catch (SqlException ex)
      {
        throw new AspeException(ErrorID.ConfigDatabase, SdileneObjekty.ChyboveHlaseni(ErrorID.ConfigDatabase), ex);
      }
    }

    /// <summary>
    /// Runs on the thread that UpdateFirm starts. It reads the company name and server for m_kod,
    /// runs adbf.exe in update mode and waits for it to exit. Errors before the launch, such as a
    /// missing row, are logged.
    /// </summary>
    public void UpdateFirmThreadStart()
    {
      try
      {
      SqlConnection connection = modulSpravce.CreateConfigConnection();
      connection.Open();
      SqlDataAdapter selectCommand = new SqlDataAdapter("SELECT nazev, server FROM c_firmy WHERE kod = " + this.m_kod.ToString(), connection);
      DataSet dataSet = new DataSet();
      selectCommand.Fill(dataSet);
      string nazevFirmy = dataSet.Tables[0].Rows[0]["nazev"].ToString();
      string server = dataSet.Tables[0].Rows[0]["server"].ToString();
      connection.Close();
      ProcessStartInfo processStartInfo = new ProcessStartInfo(ThisModule.GetModulePath() + "db\\db_install\\adbf.exe");
      processStartInfo.Arguments = " -S " + QuoteArgument(server) + " -D " + QuoteArgument(nazevFirmy) + " -L " + QuoteArgument(AspeSdilene.Tools.VratCestuProUkladaniLogu("adbf_update__" + nazevFirmy)) + " /U /C";
      // -V is added only when a bottom version was given; null and empty both omit it.
      if (this.m_strBottomVersion != null && this.m_strBottomVersion != "")
        processStartInfo.Arguments = processStartInfo.Arguments + " -V " + QuoteArgument(this.m_strBottomVersion);
      processStartInfo.WindowStyle = ProcessWindowStyle.Normal;
      try
      {
        Process.Start(processStartInfo).WaitForExit();
      }
      catch
      {
        // A failed start of the tool is ignored; the done flag is set below in every case, so
        // UpdateFirmDone reports completion; an exit with any code counts as done.
      }
      }
      catch (Exception ex)
      {
        modulSpravceLogger.ErrorException("UpdateFirmThreadStart", ex);
      }
      // This flag is set after both success and failure.
      this.m_bUpdateFirmThreadExited = true;
    }

    /// <summary>
    /// Stores kod and version in fields read by the worker, clears the flag and starts the thread.
    /// Progress is visible only through UpdateFirmDone, and another call before it returns true
    /// overwrites the fields.
    /// </summary>
    public void UpdateFirm(int iKod, string strBottomVersion)
    {
      this.m_kod = iKod;
      this.m_strBottomVersion = strBottomVersion;
      this.m_bUpdateFirmThreadExited = false;
      new Thread(new ThreadStart(this.UpdateFirmThreadStart)) { Priority = ThreadPriority.Normal }.Start();
    }

    /// <summary>
    /// Polled by the caller to learn when the update thread has finished.
    /// </summary>
    public bool UpdateFirmDone()
    {
      return this.m_bUpdateFirmThreadExited;
    }
  }
}
