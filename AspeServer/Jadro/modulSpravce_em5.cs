/*
 * Administers company databases on SQL Server: it deletes a company's configuration row and can
 * drop its database, backs up and restores that database, reads and writes the stored version,
 * checks the server and compatibility levels, and forwards messages and licence checks. Most
 * methods look up a company code through GetFirmSettings or the c_firmy table. They then build a
 * connection string for the master catalog from the stored server and credentials, and run one
 * command. BackupFirm reads GetBackups to pick its next file number. FirmsXGrid fills a company
 * table, then blocks while GETDBThreadPool fetches each row's version in batches on the thread
 * pool.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Collections;
using System.Windows.Forms;
using AspeServer.Interface;
using System.Data;
using System.Data.Common;
using ICSharpCode.SharpZipLib.Zip;

namespace AspeServer.Jadro
{
    public partial class modulSpravce : Modul, ImodulSpravce, ISecurity, ILicence
    {
        #region Firmy

        /// <summary>
        /// Returns a one-element message array when the company is running, and null once its
        /// c_firmy row is removed. With bDropDatabase the database is dropped first. Then any
        /// g_param references to the code are cleared, and then the row is deleted.
        /// </summary>
        public string[] DeleteFirm(int iKod, bool bDropDatabase)
        {
            //proverim zda neni otevrena databaze s jejimz kodem chceme pracovat
            if (modulAspeServer.Bezici_firmy.ContainsValue(iKod))
            {
                return new string[] { "abraka blabla" };
            }
            // This configuration connection serves both the lookup of the company row and the
            // final delete.
            SqlConnection conn = CreateConfigConnection();
            //partner musi byt pripojen k databazi nasi konfigurace
            conn.Open();
            SqlCommand comm = new SqlCommand("", conn);

            if (bDropDatabase)
            {
                SqlDataAdapter da;
                DataSet ds = new DataSet();

                // If no row matches the code, the Rows[0] reads below throw before anything is
                // dropped or deleted.
                da = new SqlDataAdapter(@"SELECT nazev, server, usr, pwd, win_overeni FROM c_firmy WHERE kod = " + iKod.ToString(), conn);

                da.Fill(ds);
                string strConecet;
                // A win_overeni value that is not a bool, such as DBNull, counts as false and
                // falls through to SQL login with the stored user and password.
                if (ds.Tables[0].Rows[0]["win_overeni"] is bool && ((bool)ds.Tables[0].Rows[0]["win_overeni"]))
                {
                    strConecet = "Integrated Security=SSPI;";
                }
                else
                {
                    // usr and pwd are stored encoded and are decoded only to build this connection
                    // string.
                    string strUser = AspeServer.SdileneObjekty.AspeKodovani.DekodujJakoRetezec(ds.Tables[0].Rows[0]["usr"].ToString());
                    string strPassword = AspeServer.SdileneObjekty.AspeKodovani.DekodujJakoRetezec(ds.Tables[0].Rows[0]["pwd"].ToString());
                    strConecet = "user id=" + strUser + ";Password=" + strPassword + ";";
                }
                // The catalog is master because a database cannot be dropped over a connection
                // that is using it.
                strConecet += "data source=" + ds.Tables[0].Rows[0]["server"] + ";persist security info=False;initial catalog=master";
                SqlConnection dropconn = new SqlConnection(strConecet);
                try
                {
                    dropconn.Open();
                    if (dropconn.State == ConnectionState.Open)
                    {
                        SqlCommand dropcomm = new SqlCommand("", dropconn);
                        // Doubling ']' keeps a name such as a]b inside the brackets as [a]]b].
                        dropcomm.CommandText = String.Format("DROP DATABASE [{0}]", ds.Tables[0].Rows[0]["nazev"].ToString().Replace("]", "]]"));
                        dropcomm.ExecuteNonQuery();
                    }
                }
                catch (SqlException sqlEx)
                {
                    // Error 3701 is swallowed, so the configuration cleanup still runs; every
                    // other SQL error is rethrown and leaves the c_firmy row in place.
                    if (sqlEx.Number != 3701)
                    {
                        throw;
                    }
                }
                finally
                {
                    // Closes only when Open succeeded; a failed Open leaves the state Closed.
                    if (dropconn.State == ConnectionState.Open)
                    {
                        dropconn.Close();
                    }
                }
            }

            //zakontrolujeme jestli se nejedna o zaloznu firmu
            DataSet mainTable = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT archiv_db, kontrolni_db, archiv_CS FROM g_param");
            // Only the first g_param row is read; an empty g_param skips the reference checks.
            if (mainTable.Tables[0].Rows.Count > 0)
            {
                int code_archiv, code_control, code_archivCS;

                // TryParse yields 0 for NULL or non-numeric values, so a company code of 0 matches
                // an unset reference.
                int.TryParse(mainTable.Tables[0].Rows[0][0].ToString(), out code_archiv);
                int.TryParse(mainTable.Tables[0].Rows[0][1].ToString(), out code_control);
                int.TryParse(mainTable.Tables[0].Rows[0][2].ToString(), out code_archivCS);
                // The three references are checked separately, so a code held in several columns
                // clears all of them.
                if (code_archiv == iKod)
                {
                    //vymazeme z g_param
                    SmazArchivDBVGParam();
                };
                if (code_control == iKod)
                {
                    //vymazeme z g_param
                    SmazKontrolniDBVGParam();
                };
                if (code_archivCS == iKod)
                {
                    //vymazeme z g_param
                    SmazArchivCSVGParam();
                };
            }
            
            // vymažeme připojení k db a podřízené tabulky jsou smazány kaskádově
            comm.CommandText = @"DELETE FROM c_firmy WHERE kod = " + iKod.ToString();
            comm.ExecuteNonQuery();

            conn.Close();

            // null means the row was deleted; the only non-null result is the running-company
            // message.
            return null;
        }
        #endregion
        #region backup
        /// <summary>
        /// zalohuje aktualni firmu
        /// </summary>
        /// <returns>umisteni zalozene databaze</returns>
        /// <remarks></remarks>
        public string BackupFirm()
        {
            // Automatic backup of the current company, so numbers rotate within BackupNumber
            // instead of growing.
            return this.BackupFirm(this.IDFirmy, false);
        }
        /// <summary>
        /// zalohuje urcenou firmu
        /// </summary>
        /// <param name="kodFirmy">kod firmy</param>
        /// <returns>umisteni zalozene databaze</returns>
        /// <remarks>zalohy se presouvaji do archivu</remarks>
        public string BackupFirm(int kodFirmy, bool isManual)
        {
            string strCatalog;
            string strServer;
            string ip;
            bool isWinO;
            string strUser;
            string strPassword;
            string version;
            bool SqlAuthorization;
            bool ooo;
            DateTime StopTime;
            string backupPath;
            byte BackupNumber;
            byte UseDefBackup;

            string strReturn = "";

            // Of the many outputs, only the catalog, address, login, backup folder and
            // BackupNumber are used here.
            GetFirmSettings(kodFirmy, out strCatalog, out strServer, out ip, out isWinO, out strUser, out strPassword, out version, out SqlAuthorization, out ooo, out StopTime, out backupPath, out BackupNumber, out UseDefBackup, true);

            string strConecet;
            if (isWinO)
            {
                strConecet = "Integrated Security=SSPI;";
            }
            else
            {
                strConecet = "user id=" + strUser + ";Password=" + strPassword + ";";
            }
            // The address ip, not strServer, is the data source here and is also the host in the
            // returned path.
            strConecet += "data source=" + ip + ";persist security info=False;initial catalog=master";

            SqlConnection conn = new SqlConnection(strConecet);
            // Open sits outside the try, so a failed connection propagates to the caller instead
            // of being logged below.
            conn.Open();
            try
            {
                // An empty stored folder falls back to the shared default backup folder.
                if (backupPath == "") { backupPath = AspeSdilene.Tools.DBBackupsFolder(); }
                String filePath = "";

                if (isManual)
                {
                    // Manual files carry _MAN_, so their prefix differs from the automatic prefix
                    // of the same catalog and the two series are numbered apart.
                    filePath = string.Format("{0}ASPE_ZALOHA_DB_MAN_{1}_", backupPath + "\\", strCatalog);
                }
                else
                {
                    filePath = string.Format("{0}ASPE_ZALOHA_DB_{1}_", backupPath + "\\", strCatalog);
                }
                int i = 0;
                // GetBackups lists only full disk backups finished in the last 100 days, so
                // numbering restarts at 1 when no matching backup is that recent.
                DataSet ds = GetBackups(kodFirmy);
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Rows of other databases on the same server are dropped by this filter.
                    DataRow[] drs = ds.Tables[0].Select(String.Format("database_name = '{0}'", strCatalog));
                    if (drs.Length > 0)
                    {
                        DateTime bfd = DateTime.MinValue;
                        foreach (DataRow dr in drs)
                        {
                            // Rows arrive ordered by finish date ascending, so each matching row
                            // normally raises bfd and the last matching row wins.
                            if ((dr["physical_device_name"].ToString()).StartsWith(filePath) && ((DateTime)dr["backup_finish_date"]) > bfd)
                            {
                                bfd = (DateTime)dr["backup_finish_date"];
                                // Strips the prefix and the 4-character extension. With prefix
                                // D:\B\ASPE_ZALOHA_DB_Firma_, the file
                                // D:\B\ASPE_ZALOHA_DB_Firma_03.bak leaves 03, which parses to 3. A
                                // suffix that is not a number makes Convert.ToInt32 throw, and
                                // that exception is not caught here.
                                string s1 = (dr["physical_device_name"].ToString()).Remove(0, filePath.Length);
                                s1 = s1.Remove(s1.Length - 4, 4);
                                // Manual mode keeps the highest number seen. Automatic mode keeps
                                // the number of the most recent file, which after wrapping need
                                // not be the highest.
                                if (isManual)
                                {
                                    if (i < Convert.ToInt32(s1))
                                    {
                                        i = Convert.ToInt32(s1);
                                    }
                                }
                                else
                                {
                                    i = Convert.ToInt32(s1);
                                }
                            }
                        }
                    }
                }

                // Example: with BackupNumber 5 and a latest automatic file numbered 5, i becomes
                // 6, which wraps to 1 and overwrites the file numbered 1. Only automatic numbers
                // wrap.
                i++;
                if ((isManual == false) && (i > BackupNumber))
                {
                    i = 1;
                }
                //  -- WITH FORMAT overwrites the destination file if it already exists<--
                SqlCommand comm = new SqlCommand("BACKUP DATABASE @dbname TO DISK = @disk WITH FORMAT", conn);
                comm.Parameters.AddWithValue("@dbname", strCatalog);
                // With GARROLIX set, numbers below 10 are padded, so 7 becomes "07". The same
                // expression builds every file name below, so it must stay identical in all of
                // them. Otherwise the zip, the delete and the returned path would point at
                // different files.
                comm.Parameters.AddWithValue("@disk", filePath + ((i < 10 && GARROLIX) ? "0" + i.ToString() : i.ToString()) + ".bak");
                // 10000 seconds allows long backups; the default command timeout is 30 seconds.
                comm.CommandTimeout = 10000;
                // The scalar result is ignored; only a thrown SqlException signals failure.
                comm.ExecuteScalar();

                if (isManual)
                {
                    // The archive entry is named without "_MAN", so a zip of manual backup 7 holds
                    // ASPE_ZALOHA_DB_<catalog>_07.bak when GARROLIX is set. After the delete only the
                    // zip is left, but msdb still lists the .bak path, and the numbering above
                    // reads that path.
                    ZipFile zipFl = ZipFile.Create(filePath + ((i < 10 && GARROLIX) ? "0" + i.ToString() : i.ToString()) + ".zip");
                    // BeginUpdate and CommitUpdate bracket the Add; the archive content is written
                    // on CommitUpdate.
                    zipFl.BeginUpdate();
                    zipFl.Add(filePath + ((i < 10 && GARROLIX) ? "0" + i.ToString() : i.ToString()) + ".bak", "ASPE_ZALOHA_DB_" + strCatalog + "_" + ((i < 10 && GARROLIX) ? "0" + i.ToString() : i.ToString()) + ".bak");
                    zipFl.CommitUpdate();
                    zipFl.Close();
                    // The .bak is deleted only after the archive is closed; if zipping throws, the
                    // .bak stays and the exception propagates, as only SqlException is caught.
                    System.IO.File.Delete(filePath + ((i < 10 && GARROLIX) ? "0" + i.ToString() : i.ToString()) + ".bak");
                    // IndexOf > 0 means a named instance such as SRV\INST; only the host SRV is
                    // appended, giving ...\ASPE_ZALOHA_DB_MAN_Firma_07.zip\SRV.
                    if (ip.IndexOf('\\') > 0)
                    {
                        strReturn = filePath + ((i < 10 && GARROLIX) ? "0" + i.ToString() : i.ToString()) + ".zip\\" + ip.Substring(0, ip.IndexOf('\\'));
                    }
                    else
                    {
                        strReturn = filePath + ((i < 10 && GARROLIX) ? "0" + i.ToString() : i.ToString()) + ".zip\\" + ip.Trim();
                    }
                }
                else
                {
                    // Automatic backups stay as .bak files; the same host suffix rule applies.
                    if (ip.IndexOf('\\') > 0)
                    {
                        strReturn = filePath + ((i < 10 && GARROLIX) ? "0" + i.ToString() : i.ToString()) + ".bak\\" + ip.Substring(0, ip.IndexOf('\\'));
                    }
                    else
                    {
                        strReturn = filePath + ((i < 10 && GARROLIX) ? "0" + i.ToString() : i.ToString()) + ".bak\\" + ip.Trim();
                    }
                }
            }
            catch (SqlException ex)
            {
                // A SqlException is logged and reported, and the method then returns an empty
                // string, because strReturn is set only after success.
                modulSpravceLogger.ErrorException("BACKUP DATABASE", ex);
                AspeServer.AspeZpracovaniChyby.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(ex));
                //byl problem s konektem a další chyby.
            }
            finally
            {
                // Close the connection object.
                conn.Close();
            }

            return strReturn;
        }
        /// <summary>
        /// obnovi poslední zálohu aktuální firmy
        /// </summary>
        /// <param name="backupPath">umisteni zalozene databaze</param>
        /// <remarks></remarks>
        public void RestoreFirm(string backupPath)
        {
            // Restores over the current company's database.
            this.RestoreFirm(backupPath, IDFirmy);
        }
        /// <summary>
        /// obnovi danou firmu
        /// </summary>
        /// <param name="backupPath">cesta k souboru se zazalohovanou databazi</param>
        /// <param name="kodFirmy">ciselny kod  firmy</param>
        /// <remarks></remarks>
        public void RestoreFirm(string backupPath, int kodFirmy)
        {
            string backup = backupPath;
            // Target level for both the comparison and sp_dbcmptlevel.
            int ComptLevel2000 = 100;

            string strDbName;
            string strServer;
            string strIP;
            bool isWinO;
            string strUser;
            string strPassword;
            string strVersion;
            bool SqlAuthorization;
            bool ooo;
            DateTime StopTime;
            string backupPath2;
            byte BackupNumber;
            byte UseDefBackup;

            GetFirmSettings(kodFirmy, out strDbName, out strServer, out strIP, out isWinO, out strUser, out strPassword, out strVersion, out SqlAuthorization, out ooo, out StopTime, out backupPath2, out BackupNumber, out UseDefBackup, true);

            // The level is formatted into the text because it is a constant; only the database
            // name is a parameter.
            string cmptlevel = String.Format(@";EXEC dbo.sp_dbcmptlevel @dbname=@dbname, @new_cmptlevel={0}", ComptLevel2000.ToString());

            //metoda co testuje existenci připojení a pokusí se o jeho ukončení
            string killmetod = @";declare @spid int; declare @prikaz varchar(1000); while 1 = 1 begin select  top 1 @spid = p.spid from master.dbo.sysprocesses p inner join master.dbo.sysdatabases d on p.dbid = d.dbid where d.name = @dbname and p.spid <>@@SPID if @@rowcount = 0 break set @prikaz = 'kill ' + str(@spid) exec(@prikaz) end";

            // WITH REPLACE overwrites an existing database of that name, even one not created from
            // this backup.
            string restore = "RESTORE DATABASE @dbname FROM DISK = @backup WITH REPLACE";

            string strConnect;
            if (isWinO)
            {
                strConnect = "Integrated Security=SSPI;";
            }
            else
            {
                strConnect = "user id=" + strUser + ";Password=" + strPassword + ";";
            }
            strConnect += "data source=" + strIP + ";persist security info=False;initial catalog=master";
            

            SqlConnection conn = new SqlConnection(strConnect);
            // Opened before the try, so a failed Open propagates without reaching the finally.
            conn.Open();

            try
            {
                // The kill batch repeatedly picks one session on the target database other than
                // its own @@SPID, kills it by dynamic SQL, and stops when the select finds no row;
                // RESTORE cannot replace a database others are using.
                SqlCommand comcl = new SqlCommand(killmetod, conn);
                comcl.Parameters.AddWithValue("@dbname", strDbName);
                comcl.ExecuteScalar();

                SqlCommand comm = new SqlCommand(restore, conn);
                comm.Parameters.AddWithValue("@dbname", strDbName);
                comm.Parameters.AddWithValue("@backup", backup);
                comm.CommandTimeout = 10000;
                // No catch here: a failed restore propagates after the finally closes the
                // connection.
                comm.ExecuteScalar();

                // Проверяется вернуло ли восстановление старый серверный уровень
                SqlCommand comlevel = new SqlCommand("SELECT compatibility_level FROM sys.databases WHERE name = @dbname", conn);
                comlevel.Parameters.AddWithValue("@dbname", strDbName);
                // Example: a backup restored at level 80 reads 80 < 100, so sp_dbcmptlevel sets
                // 100; a level of 100 or more is left as is.
                if (Convert.ToInt32(comlevel.ExecuteScalar()) < ComptLevel2000)
                {
                    // выставляется табличный комюитабль уровей
                    SqlCommand comcmpt = new SqlCommand(cmptlevel, conn);
                    comcmpt.Parameters.AddWithValue("@dbname", strDbName);
                    comcmpt.ExecuteScalar();
                }
               
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Reads the version string stored for the company through GetFirmSettings.
        /// </summary>
        public string GetDBVersion(int kodFirmy)
        {
            string strDbName;
            string strServer;
            string strIP;
            bool isWinO;
            string strUser;
            string strPassword;
            string strVersion;
            bool SqlAuthorization;
            bool ooo;
            DateTime StopTime;
            string backupPath;
            byte BackupNumber;
            byte UseDefBackup;
            GetFirmSettings(kodFirmy, out strDbName, out strServer, out strIP, out isWinO, out strUser, out strPassword, out strVersion, out SqlAuthorization, out ooo, out StopTime, out backupPath, out BackupNumber, out UseDefBackup, false);
            return strVersion;
        }
        /// <summary>
        /// metoda vraci jmeno firmy pro server firmy definovauneho pomoci kodu firmy.
        /// </summary>
        /// <param name="kodFirmy">kod firmy</param>
        /// <returns></returns>
        public string GetDBName(int kodFirmy)
        {
            string strDbName;
            string strServer;
            string strIP;
            bool isWinO;
            string strUser;
            string strPassword;
            string strVersion;
            bool SqlAuthorization;
            bool ooo;
            DateTime StopTime;
            string backupPath;
            byte BackupNumber;
            byte UseDefBackup;
            GetFirmSettings(kodFirmy, out strDbName, out strServer, out strIP, out isWinO, out strUser, out strPassword, out strVersion, out SqlAuthorization, out ooo, out StopTime, out backupPath, out BackupNumber, out UseDefBackup, false);
            return strDbName;
        }

        /// <summary>
        /// Writes the version into c_firmy for the code; a null version is stored as NULL, and an
        /// unknown code updates no row without error.
        /// </summary>
        public void SetDBVersion(string version, int kodFirmy)
        {
            string setSQL = "UPDATE c_firmy SET version = @version where kod = @kod";
            SqlConnection conConfig = CreateConfigConnection();
            conConfig.Open();
            try
            {
                SqlCommand command = new SqlCommand(setSQL, conConfig);
                command.Parameters.AddWithValue("@version", (object)version ?? DBNull.Value);
                command.Parameters.AddWithValue("@kod", kodFirmy);
                command.CommandTimeout = 10000;
                command.ExecuteNonQuery();
            }
            finally
            {
                conConfig.Close();
            }
        }

        /// <summary>
        /// Lists full disk backups finished within 100 days on the company's server, one row per
        /// database and file with its latest finish date. Only .bak names that pass the pattern
        /// check below are kept. Returns null when the query yields no table.
        /// </summary>
        public DataSet GetBackups(int kodFirmy)
        {
            string strCatalog;
            string strServer;
            string ip;
            bool isWinO;
            string strUser;
            string strPassword;
            string version;
            bool SqlAuthorization;
            bool ooo;
            DateTime StopTime;
            string backupPath;
            byte BackupNumber;
            byte UseDefBackup;

            GetFirmSettings(kodFirmy, out strCatalog, out strServer, out ip, out isWinO, out strUser, out strPassword, out version, out SqlAuthorization, out ooo, out StopTime, out backupPath, out BackupNumber, out UseDefBackup, true);

            // In msdb, type 'D' is a full database backup and device_type 2 is a disk file.
            string comandText = "SELECT s.database_name, max(s.backup_finish_date) as backup_finish_date, f.physical_device_name " +
                        "from msdb.dbo.backupset s inner join msdb.dbo.backupmediafamily f on s.media_set_id = f.media_set_id " +
                        "where s.type = 'D' and f.device_type = 2 and s.backup_finish_date > @datum " +
                        "group by s.database_name, f.physical_device_name " +
                        "order by s.database_name, backup_finish_date";
            string strConecet;
            if (isWinO)
            {
                strConecet = "Integrated Security=SSPI;";
            }
            else
            {
                strConecet = "user id=" + strUser + ";Password=" + strPassword + ";";
            }
            strConecet += "data source=" + ip + ";persist security info=False;initial catalog=master";
            SqlConnection conn = new SqlConnection(strConecet);
            conn.Open();
            SqlCommand comm = new SqlCommand(comandText, conn);
            // Today minus 100 days; older backups are ignored, which also limits what BackupFirm's
            // numbering can see.
            comm.Parameters.AddWithValue("@datum", DateTime.Today.AddDays(-100));
            comm.CommandTimeout = 10000;
            DataSet ds = new DataSet();
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(comm);
                da.Fill(ds);
            }
            finally
            {
                conn.Close();
            }
            if (ds.Tables.Count > 0)
            {
                // Clone copies the columns but no rows, so the filtered rows keep their original
                // layout.
                DataTable dt = ds.Tables[0].Clone();

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string fname = dr["physical_device_name"].ToString();
                    // Names of 25 characters or fewer are skipped before the Substring below,
                    // which needs at least 22.
                    if (fname.Length > 25 && fname.ToUpper().EndsWith(".BAK"))
                    {
                        // Accepts _DB_ starting 22 characters from the end, or ASPE_ZALOHA_DB_
                        // found after position 1. Example: D:\B\ASPE_ZALOHA_DB_Firma_03.bak has
                        // ASPE_ZALOHA_DB_ at index 5, so it passes the second test.
                        if (fname.Substring(fname.Length - 22, 4).ToUpper().Equals("_DB_") || fname.IndexOf("ASPE_ZALOHA_DB_") > 1)
                        {
                            dt.Rows.Add(dr.ItemArray);
                        }
                    }
                }

                // The result still covers every database on the server; BackupFirm narrows it to
                // its catalog.
                return new DataSet { Tables = { dt } };
            }
            return null;
        }
        #endregion
        #region NOTIFIKACE

        /// <summary>
        /// posle uzivateli predanou zpravu, NENI MODULOVA ZAVISLE TJ. funguje na vsech modulech
        /// </summary>
        /// <param name="k_uzivatele">kod uzivatele kteremu zpravu chceme poslat</param>
        /// <param name="message">samotna zprava</param>
        public void SendMessage(int k_uzivatele, string message)
        {
            _uzivatele.SendMessage(k_uzivatele, message);
        }
        /// <summary>
        /// posle uzivateli predanou zpravu, NENI MODULOVA ZAVISLE TJ. funguje na vsech modulech
        /// </summary>
        /// <param name="k_uzivatele">kod uzivatele</param>
        /// <param name="k_firmy">kod reprezentovane firmy</param>
        /// <param name="message">zprava</param>
        public void SendMessage(int k_uzivatele, int k_firmy, string message)
        {
            // Same forwarding as above, with the message given in the context of the company code.
            _uzivatele.SendMessage(k_uzivatele, k_firmy, message);
        }
        #endregion


        #region ISecurity Members

        /// <summary>
        /// Closes the user's client for the current company. It then logs the licence session out
        /// of every module under the key "company name - login name". Any failure in that logout is
        /// ignored, so it never undoes the closed client.
        /// </summary>
        public void CloseClient(int k_uzivatele)
        {
            _uzivatele.CloseClient(k_uzivatele, IDFirmy);
            try
            {
                licence.OdhlasZeVsechModulu(modulAspeServer.JmenoFirmy(IDFirmy) + " - " + _uzivatele.PrihlasovaciJmenoUzivatele(k_uzivatele, IDFirmy));
            }
            catch (Exception) { }
        }
        #endregion

        #region ILicence Members

        /// <summary>
        /// vraci zda muze byt do daneho modulu prihlasen dalsi uzivatel
        /// </summary>
        /// <param name="modul">hodnota z enumu Moduly (AspeSdilene)</param>
        /// <returns></returns>
        public bool JeVolnaLicenceModulu(AspeSdilene.Enums.ModulyHWKlice modul)
        {
            // Returns false only when the logged-in count equals the module's licence count and
            // the current user is not among them. Example: with 5 licences and 5 users, true if
            // the current user is one of them, otherwise false. A count above the licence number
            // is not equal and also gives true.
            bool ret = true;
            // The Hashtable values are user codes; only Values are compared, keys are ignored.
            Hashtable HkUziv = licence.KodyPrihlasenychUzivatelu((int)modul);
            int PocetLicencí = AspeServer.HWklic.NactiPocetLicenciModulu((int)modul);
            if (HkUziv.Count == PocetLicencí)
            {
                ret = false;
                //pokud je uzivatel uz vnitr hashtabulky prihlaseny k danemu modulu, pak vrati true
                foreach (Int32 k_uziv in HkUziv.Values)
                {
                    if (k_uziv == _id_uzivatele)
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        #endregion

        #region ImodulSpravce Members

        /// <summary>
        /// проверяет версию базы и сервера
        /// </summary>
        /// <param name="sqlVersion">версия SQL сервера.</param>
        /// <param name="cmtpLevel">уровень сравнения БД.</param>
        /// <param name="dbVersion">версия БД.</param>
        /// <param name="aspeVersion">версия серверных сборок.</param>
        /// <returns></returns>
        public bool CheckDbAndSqlVersion(out string sqlVersion, out string cmtpLevel, out string dbVersion, out string aspeVersion)
        {
            // ret becomes true only when the assembly version equals the company's stored version.
            // sqlError and cmtpError are set when the server major version or the database level
            // is read but not accepted. The result is ret & sqlError & cmtpError, which is true
            // only when all three flags are true.
            bool ret = false;
            bool sqlError = false;
            bool cmtpError = false;
            // "N/A" remains when a value cannot be read; an empty string marks a value that was
            // read but not accepted.
            sqlVersion = "N/A";
            cmtpLevel = "N/A";

            dbVersion = string.Empty;
            aspeVersion = string.Empty;

            //AspeVersion check
            string CurrVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(4);
            string ConfigVersion = GetDBVersion(idFirmy).Trim();

            if (!CurrVersion.Equals(ConfigVersion))
            {
                dbVersion = ConfigVersion;
                aspeVersion = CurrVersion;
            }
            else
            {
                ret = true;
            }

            DataSet dsProductVersion = AspeTabulky.ProvedPrikazVracejiciData("exec master.dbo.xp_msver ProductVersion");
            if (dsProductVersion != null &&
                dsProductVersion.Tables.Count > 0 &&
                dsProductVersion.Tables[0].Rows.Count > 0)
            {
                object value = dsProductVersion.Tables[0].Rows[0]["Character_Value"];
                if (value is String)
                {
                    // Example: a ProductVersion of 8.0.1 splits to major 8 and yields "2000"; any
                    // other major sets sqlError. A non-numeric first part makes Convert.ToInt32
                    // throw.
                    string[] strParts = ((string)value).Split(new char[] { '.' });
                    if (strParts.Length != 0)
                    {
                        int MirosoftSqlVersion = Convert.ToInt32(strParts[0]);
                        if (MirosoftSqlVersion == 8)
                            sqlVersion = "2000";
                        else
                        {
                            sqlVersion = string.Empty;
                            sqlError = true;
                        }
                    }
                }
            }

            string dbName = GetDBName(idFirmy).Trim();
            // Quotes in the name are doubled because it is placed inside a SQL literal.
            object oldComptFlag = AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format("select cmptlevel from master.dbo.sysdatabases where name = '{0}'", dbName.Replace("'", "''")));
            // Any result that is not a byte leaves "N/A" and sets no error.
            if (oldComptFlag is Byte)
            {
                if ((byte)oldComptFlag == (byte)80)
                    cmtpLevel = "2000";
                else
                {
                    cmtpLevel = string.Empty;
                    cmtpError = true;
                }
            }

            return ret & sqlError & cmtpError;
        }

        #endregion

        #region ImodulSpravce manag.tools Members

        public DataSet GetDataForManagementTools(int code)
        {
            // Parameters come from the stored procedure's own definition, so index 0 is its first
            // parameter, set to the code.
            SqlParameter[] param = AspeServer.AspeSettings.AspeConfigTabulky.VratStoredParams("aspe_master.dbo.usp_ms_GetDataMT");
            param[0].Value = code;
            return AspeServer.AspeSettings.AspeConfigTabulky.ProvedProceduruVracejiciData("aspe_master.dbo.usp_ms_GetDataMT", param);
        }

        public void UpdateDataForManagementTools(int code, object[] shrink, object[] stats)
        {
            SqlParameter[] param = AspeServer.AspeSettings.AspeConfigTabulky.VratStoredParams("aspe_master.dbo.usp_ms_UpdateDataMT");
            param[0].Value = code;
            // shrink and stats must each hold at least three items; they fill parameters 1–3 and
            // 4–6 in that order.
            param[1].Value = shrink[0];
            param[2].Value = shrink[1];
            param[3].Value = shrink[2];
            param[4].Value = stats[0];
            param[5].Value = stats[1];
            param[6].Value = stats[2];
            AspeServer.AspeSettings.AspeConfigTabulky.ProvedProceduru("aspe_master.dbo.usp_ms_UpdateDataMT", param);
        }

        public void RunManualyTaskOfManagementTools(int code, AspeSdilene.Enums.TypeActionManagementTools typeAction)
        {
            modulAspeServer.AddManualManagementAction(code, false, typeAction);
        }

        #endregion

        /// <summary>
        /// One static NLog logger for the class, used here for backup failures.
        /// </summary>
        private static NLog.Logger modulSpravceLogger = NLog.LogManager.GetCurrentClassLogger();
    }

    public class UzivaciXGrid : xgrid
    {
        public UzivaciXGrid(String configName):base(configName){}
        protected override string SestavRetezecFiltrovacichSloupcu(NastaveniGridu nastaveni)
        {
            // A non-empty base filter gets a trailing " AND "; an empty one stays empty.
            string vyraz = base.SestavRetezecFiltrovacichSloupcu(nastaveni);

            if (vyraz.Length != 0)
                vyraz += " AND ";

            return vyraz;
        }

    }

    public class WinUsersXGrid : xgrid
    {
        public WinUsersXGrid(string configName) : base(configName) { }

        protected override string SestavRetezecFiltrovacichSloupcu(NastaveniGridu nastaveni)
        {
            string vyraz = base.SestavRetezecFiltrovacichSloupcu(nastaveni);

            if (vyraz.Length != 0)
                vyraz += " AND ";

            // Always ends with typ = 1: an empty base gives "typ = 1", and a base "x = 2" gives "x
            // = 2 AND typ = 1".
            vyraz += "typ = 1";

            return vyraz;
        }

        public override DataSet VratData(int page, int page_count, int count, NastaveniGridu nastaveni)
        {
            DataSet ds = base.VratData(page, page_count, count, nastaveni);
            // A primary key on kod enables Rows.Find by code; duplicate or null kod values make
            // this assignment throw.
            ds.Tables[0].PrimaryKey = new DataColumn[] { ds.Tables[0].Columns["kod"] };
            return ds;
        }
    }
    public class RightTemplXGrid : xgrid
    {
        public RightTemplXGrid(string configName) : base(configName) { }

        protected override string SestavRetezecFiltrovacichSloupcu(NastaveniGridu nastaveni)
        {
            // Returns the base filter unchanged.
            return base.SestavRetezecFiltrovacichSloupcu(nastaveni);
        }
    }
    public class FirmsXGrid : xgrid
    {
        /// <summary>
        /// Passed to GETDBThreadPool to read each company's version.
        /// </summary>
        ISecurity isec;
        public FirmsXGrid(string configName, ISecurity isec)
            : base(configName) 
        {
            this.isec = isec;
        }

        protected override string SestavRetezecFiltrovacichSloupcu(NastaveniGridu nastaveni)
        {
            string vyraz = base.SestavRetezecFiltrovacichSloupcu(nastaveni);

            if (vyraz.Length != 0)
                vyraz += " AND ";

            return vyraz;
        }

        /// <summary>
        /// Ignores the paging arguments and settings and loads all of c_firmy. It then renames the
        /// columns, marks the versions, and fills each row's live version in blocking batches of up
        /// to 63 rows.
        /// </summary>
        public override DataSet VratData(int page, int page_count, int count, NastaveniGridu nastaveni)
        {
            // The column list repeats online and kod; the first column becomes vybrano, and
            // whatever column is last becomes paging_id after the prefix loop.
            DataSet ds = AspeServer.AspeSettings.AspeConfigTabulky.VratDataTabulky("c_firmy", new string[] {
                "online", "kod", "nazev",
                "popis", "server", "version",
                "online", "kod"
            });
            #region pojmenovani sloupcu
            ds.Tables[0].Columns[0].ColumnName = "vybrano";
            // Every other column gets the c_firmy_ prefix, e.g. nazev becomes c_firmy_nazev, which
            // matches the names read below.
            for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
            {
                if (ds.Tables[0].Columns[i].ColumnName != "vybrano" &&
                    ds.Tables[0].Columns[i].ColumnName != "kod"
                    && ds.Tables[0].Columns[i].ColumnName != "paging_id")
                    ds.Tables[0].Columns[i].ColumnName = "c_firmy_" + ds.Tables[0].Columns[i].ColumnName;
            }
            ds.Tables[0].Columns[ds.Tables[0].Columns.Count - 1].ColumnName = "paging_id";
            #endregion
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                ds.Tables[0].Rows[i]["vybrano"] = false;
                // Object.Equals handles DBNull; only a true value counts as online.
                if (Object.Equals(ds.Tables[0].Rows[i]["c_firmy_online1"], true))
                {
                    // These markers are interim: the batch loop below overwrites c_firmy_version
                    // in every row with the value from GetDBVersion.
                    ds.Tables[0].Rows[i]["c_firmy_version"] = "*** ";
                }
                else
                {
                    ds.Tables[0].Rows[i]["c_firmy_version"] = "??? " + ds.Tables[0].Rows[i]["c_firmy_version"]; 
                }
                
            }
            // Batches of 63 rows keep each wait under WaitHandle.WaitAll's 64-handle limit.
            // Example: 130 rows give batches 0–62 and 63–125, the third pass breaks at 189 > 130,
            // and the remainder step covers 126–129.
            for (int i = 0; i <= ds.Tables[0].Rows.Count / 63; i++)
            {
                if ((i * 63 + 63) > ds.Tables[0].Rows.Count) break;
                new GETDBThreadPool(isec, ds.Tables[0], i * 63, i * 63 + 62);
            }
            // With an exact multiple such as 126 rows the remainder is 0 and no extra batch runs.
            if (ds.Tables[0].Rows.Count % 63 != 0)
            {
                new GETDBThreadPool(isec, ds.Tables[0], ds.Tables[0].Rows.Count - ds.Tables[0].Rows.Count % 63, ds.Tables[0].Rows.Count - 1);
            }
            
            ds.Tables[0].PrimaryKey = new DataColumn[] { ds.Tables[0].Columns["kod"] };
            return ds;
        }
    }
    /// <summary>
    /// Fetches company versions in parallel for rows startIndex through stopIndex of a table. Its
    /// constructor returns only after every row in the range has been written.
    /// </summary>
    public class GETDBThreadPool
    {
        /// <summary>
        /// One event per row in the range; the row index minus startIndexT selects a row's event.
        /// </summary>
        System.Threading.AutoResetEvent[] evs; ISecurity isec; DataTable dt;
        int startIndexT;
        System.Threading.AutoResetEvent[] ResetEv(int count)
        {
            // Events start unsignaled, so WaitAll blocks until each work item sets its own.
            System.Threading.AutoResetEvent[] evs = new System.Threading.AutoResetEvent[count];
            for (int i = 0; i != count; i++)
            {
                evs[i] = new System.Threading.AutoResetEvent(false);
            }
            return evs;
        }
        public GETDBThreadPool(ISecurity isec, DataTable dt, int startIndex, int stopIndex)
        {
            this.dt = dt;
            this.isec = isec;
            this.startIndexT = startIndex;
            // stopIndex - startIndex + 1 events, e.g. 63 for rows 0–62.
            evs = ResetEv(stopIndex - startIndex + 1);
            for (int i = startIndex; i <= stopIndex; i++)
            {
                // The row index is passed as the work item's state.
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(Counter), i);
            }
            System.Threading.Thread.Sleep(100);
            // Blocks the calling thread until every queued item has set its event.
            System.Threading.WaitHandle.WaitAll(evs);
        }
        void Counter(object state)
        {
            int code = (int)dt.Rows[(int)state]["kod"];
            // GetDBVersion runs outside the lock, so lookups for different rows proceed
            // concurrently.
            string version = isec.GetDBVersion(code);
            // DataTable writes are not thread-safe, so each write is serialized by locking the
            // table.
            lock (dt)
            {
                dt.Rows[(int)state]["c_firmy_version"] =  version;
            }
            System.Threading.Thread.Sleep(100);
            // The event is set only after the write, so when WaitAll returns, the value is in the
            // table.
            evs[(int)state - startIndexT].Set();
        }
    }

    public class ThisModule
    {

        #region Получение  пути из строки Fully qualified name, модуля "εxecuted имя_библиотеки"

        /// <summary>
        /// Оставляет путь из полного пути к файлу главной сборки. И 
        /// возвращает первый найденный путь вида : c:\rootname\напрвление\. В конце всегда бэкслеш. 
        /// </summary>
        /// <returns></returns>
        public static string GetModulePath()
        {
            // Takes the file path of the executing assembly's first module and cuts everything
            // after its last backslash. Example: C:\App\bin\Aspe.dll becomes C:\App\bin\. A path
            // with no backslash is returned unchanged.
            string path = string.Copy(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            for (int i = path.Length - 1; i >= 0; i--)
            {
                if (path[i] == '\\')
                {
                    // Removes the characters from i + 1 to the end, keeping the backslash itself.
                    path = path.Remove(i + 1, path.Length - i - 1);//remain -1 symbols start -> '\'
                    break;
                }
            }
            return path;
        }
        #endregion
    }
   

}
