/*
 * Reads and writes SQL Server tables on behalf of many callers, driven by DataSet and DataRow
 * contents. The nested SQL class builds the connection string, holds a timeout and keeps one open
 * transaction per calling user. Each of its query methods runs inside that user's transaction when
 * one exists, or on a fresh connection otherwise. The nested Tabulka class is cached once per
 * table name, counts each user's registrations, turns row values into SQL literal text and feeds
 * generic stored procedures for insert, update and delete. Public methods register the caller with
 * a Tabulka, delegate to it and unregister in finally. Transactions follow ZacniTransakci, then
 * work, then PotvrdTransakci or ZrusTransakci.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Xml;

using AspeSdilene;

using Microsoft.ApplicationBlocks.Data;
using Struct = AspeSdilene.Struct;

namespace AspeServer
{
    /// <summary>
    /// One instance owns one SQL object that every cached Tabulka shares, so all tables of a
    /// manager use the same connection string, timeout field and per-user transaction map.
    /// </summary>
    public class SpravceTabulek
    {
        #region SQL
        /// <summary>
        /// Keeps the arguments of the last BuildConnectStr call so that the timeout methods can
        /// rebuild the connection string later without the caller passing the settings again.
        /// </summary>
        internal class SQL
        {
            /// <summary>
            /// Rebuilt on each BuildConnectStr call; every method that finds no open transaction
            /// for the caller opens its connection from this text.
            /// </summary>
            private string _ConnectStr;
            /// <summary>
            /// These five fields hold the values last passed to BuildConnectStr, with user and
            /// password still in encoded form; TimeOutNastav and TimeOutReset replay them.
            /// </summary>
            private string _computer;
            private string _databaze;
            private string _usr;
            private string _password;
            private string _security;

            /// <summary>
            /// Maps the calling user's code (SdileneObjekty.KodVolajicihoUzivatele) to that user's
            /// open SqlTransaction. All access goes through the Transaction property under a lock
            /// on SyncRoot, so concurrent callers each see only their own transaction.
            /// </summary>
            private SortedList _transaction = new SortedList();

            /// <summary>
            /// ADO.Net připojovací řetězec
            /// </summary>
            public string ConnectStr
            {
                get { return _ConnectStr; }
            }

            /// <summary>
            /// Vytvoří novou transakci
            /// </summary>
            /// <returns>Nová transakce</returns>
            private SqlTransaction NovaTransakce()
            {
                // The connection opened here stays open for the life of the transaction; nothing
                // else keeps a reference to it, and PotvrdTransakci or ZrusTransakci close it
                // through trans.Connection.
                SqlConnection conn = new SqlConnection(ConnectStr);
                try
                {
                    conn.Open();
                    return conn.BeginTransaction();
                }
                catch (SqlException SQLe)
                {
                    // A failed open or begin surfaces as AspeException with NepripojenoKSQLDB and
                    // the SqlException as inner exception; the database calls throughout this
                    // class wrap SqlException the same way.
                    throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                }

            }

            private SqlTransaction NovaTransakceInf()
            {
                // Works like NovaTransakce but with a 30 second connect timeout. The Replace
                // matches only while the string still carries the current
                // ApplicationSetting.TimeOut value that BuildConnectStr wrote; if it does not
                // match, the string is used unchanged.
                string ns = ConnectStr.Replace("Connection Timeout=" + SdileneObjekty.ApplicationSetting.TimeOut.ToString(), "Connection Timeout=30");
                SqlConnection conn = new SqlConnection(ns);
                try
                {
                    conn.Open();
                    return conn.BeginTransaction();
                }
                catch (SqlException SQLe)
                {
                    throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                }
            }

            /// <summary>
            /// Transakce, ve které se provádí volání v daném vlákně (Session). Pokud neexistuje, pak se vrací Nothing.
            /// </summary>
            private SqlTransaction Transaction
            {
                // Returns null when the caller has no entry, which every data method treats as the
                // signal to run on a fresh connection built from ConnectStr.
                get
                {
                    int userid = SdileneObjekty.KodVolajicihoUzivatele;
                    lock (_transaction.SyncRoot)
                    {
                        if (_transaction.ContainsKey(userid))
                        {
                            return (SqlTransaction)_transaction[userid];
                        }
                        return null;
                    }
                }
                // Setting null removes the caller's entry and is a no-op when there is none. A
                // non-null value goes through SortedList.Add, which throws on an existing key, so
                // the previous transaction has to be cleared first, as ZacniTransakci does.
                set
                {
                    int userid = SdileneObjekty.KodVolajicihoUzivatele;
                    lock (_transaction.SyncRoot)
                    {
                        if (value == null)
                        {
                            if (_transaction.ContainsKey(userid))
                            {
                                _transaction.Remove(userid);
                            }
                        }
                        else
                        {
                            _transaction.Add(userid, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Passed as the timeout argument to every SqlHelper call of this class; it is 600 by
            /// default and after TimeOutReset, and TimeOutNastav(int) changes it.
            /// </summary>
            private int timeout = 600;

            /// <param name="computer">Jméno serveru</param>
            /// <param name="databaze">Jméno databáze</param>
            /// <param name="usr">Jméno uživatele</param>
            /// <param name="password">Heslo uživatele</param>
            /// <param name="security">Způsob autentifikace SSPI/SQL</param>
            public SQL(string computer, string databaze, string usr, string password, string security)
            {
                // Only builds the connection string; no connection is opened here, so an
                // unreachable server shows up on the first database call.
                try
                {
                    BuildConnectStr(computer, databaze, usr, password, security, SdileneObjekty.ApplicationSetting.TimeOut);
                }
                catch (SqlException SQLe)
                {
                    throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                }
            }

            /// <summary>
            /// Vratí pole parametrů sp
            /// </summary>
            /// <param name="jmeno_procedury">Název procedury</param>
            /// <returns>Pole parametrů</returns>
            public SqlParameter[] VratStoredParams(string jmeno_procedury)
            {
                SqlParameter[] sp;
                try
                {
                    // GetSpParameterSet discovers a procedure's parameters once per connection
                    // string and procedure, caches them and returns a copy, so callers can set
                    // Value without affecting later calls. The order follows the procedure
                    // declaration, which is why callers index sp[0], sp[1] and later read output
                    // values such as sp[3].
                    sp = SqlHelperParameterCache.GetSpParameterSet(ConnectStr, jmeno_procedury);
                }
                catch (SqlException SQLe)
                {
                    throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                }
                return sp;
            }

            /// <summary>
            /// Rebuilds the connection string with the current application timeout setting and
            /// leaves the timeout field as it is.
            /// </summary>
            public void TimeOutNastav()
            {
                BuildConnectStr(_computer, _databaze, _usr, _password, _security, SdileneObjekty.ApplicationSetting.TimeOut);
            }
            /// <summary>
            /// Example: 120 sets the field to 120, while 0 or -5 both fall back to 600; the
            /// connection string is rebuilt first in either case.
            /// </summary>
            public void TimeOutNastav(int timeout)
            {
                BuildConnectStr(_computer, _databaze, _usr, _password, _security, SdileneObjekty.ApplicationSetting.TimeOut);
                if (timeout > 0)
                {
                    this.timeout = timeout;
                }
                else
                {
                    this.timeout = 600; //10min
                }
            }

            /// <summary>
            /// Restores both the connection string built from the stored settings and the 600
            /// default of the timeout field.
            /// </summary>
            public void TimeOutReset()
            {

                BuildConnectStr(_computer, _databaze, _usr, _password, _security, SdileneObjekty.ApplicationSetting.TimeOut);
                timeout = 600; //10min
            }

            /// <summary>
            /// Stores every argument first so later rebuilds can replay them. The result carries
            /// data source, initial catalog, persist security info off and Connection Timeout set
            /// to the timeout argument, which is the connect timeout and not the timeout field used
            /// for commands.
            /// </summary>
            public void BuildConnectStr(string computer, string databaze, string usr, string password, string security, int timeout)
            {
                string heslo_data = "";
                string uzivatel_data = "";
                _computer = computer;
                _databaze = databaze;
                _usr = usr;
                _password = password;
                _security = security;
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Application Name=ASPE 9;data source={0};initial catalog={1};persist security info=False;Connection Timeout={2}", computer, databaze, timeout);

                // security is compared after ToUpper, so "sspi" also selects integrated security;
                // null or any other value selects a SQL login built from the decoded user and
                // password.
                if (security != null && security.ToUpper() == "SSPI")
                {
                    sb.AppendFormat(";integrated security=SSPI"); ;
                }
                else
                {
                    // usr and password arrive encoded and are decoded only here, while the stored
                    // fields keep the encoded form for later rebuilds.
                    uzivatel_data = SdileneObjekty.AspeKodovani.DekodujJakoRetezec(usr);
                    heslo_data = SdileneObjekty.AspeKodovani.DekodujJakoRetezec(password);
                    sb.AppendFormat(";user id={0};pwd={1}", uzivatel_data, heslo_data);
                }
                _ConnectStr = sb.ToString();
            }


            /// <summary>
            /// SqlBulkCopy opens its own connection from ConnectStr, so the copy does not take part
            /// in the caller's transaction. The destination is the DataTable's TableName, TableLock
            /// holds a table lock for the copy, and without column mappings columns are matched by
            /// ordinal, so source column order must match the target table.
            /// </summary>
            public void BulkInsertData(System.Data.DataTable sourceTable)
            {
                using (SqlBulkCopy bcp = new SqlBulkCopy(ConnectStr, SqlBulkCopyOptions.TableLock))
                {
                    bcp.DestinationTableName = sourceTable.TableName;
                    // The SqlRowsCopied event is raised after every 10000 copied rows; the
                    // attached handler has an empty body.
                    bcp.NotifyAfter = 10000;
                    bcp.SqlRowsCopied += new SqlRowsCopiedEventHandler(SSqlRowsCopied);
                    bcp.WriteToServer(sourceTable);
                    bcp.Close();
                }
            }

            private static void SSqlRowsCopied(object sender, SqlRowsCopiedEventArgs e)
            {
            }

            /// <summary>
            /// Zahájí transakci. Pokud už transakce běží, je nejprve zrušena.
            /// </summary>
            public void ZacniTransakci()
            {
                // An existing transaction of the same caller is rolled back, not committed, before
                // a new one begins; this also keeps the Transaction setter's Add from meeting a
                // duplicate key.
                if (Transaction != null)
                {
                    ZrusTransakci();
                }
                Transaction = NovaTransakce();
            }

            public void ZacniTransakciInf()
            {
                if (Transaction != null)
                {
                    ZrusTransakci();
                }
                // Same sequence as ZacniTransakci, using the variant with the 30 second connect
                // timeout.
                Transaction = NovaTransakceInf();
            }

            /// <summary>
            /// Potvrdí transakci. Uzavře připojení. Smaže transakci. Všechny následující SQL funkce nebudou brát ohled na transakci. 
            /// </summary>
            public void PotvrdTransakci()
            {

                // The connection is captured before Commit because a completed SqlTransaction no
                // longer exposes it. The finally closes it whether Commit succeeds or throws, but
                // the caller's entry is removed only after a successful Commit. With no open
                // transaction the method does nothing.
                SqlTransaction trans = Transaction;
                SqlConnection conn = null;
                if (trans != null)
                {
                    try
                    {
                        conn = trans.Connection;
                        trans.Commit();
                    }
                    catch (SqlException SQLe)
                    {
                        throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                    }
                    finally
                    {
                        if (conn != null && conn.State == System.Data.ConnectionState.Open)
                        {
                            conn.Close();
                        }
                    }
                    Transaction = null;
                }
            }

            /// <summary>
            /// Zruší transakci. Uzavře připojení. Smaže transakci. Všechny následující SQL funkce nebudou brát ohled na transakci. 
            /// </summary>
            public void ZrusTransakci()
            {
                // A transaction whose Connection is already null, as happens once it is completed,
                // is just removed from the map. Otherwise it is rolled back and its connection
                // closed in finally; as with commit, the entry is removed only when Rollback does
                // not throw.
                SqlTransaction trans = Transaction;
                SqlConnection conn = null;
                if (trans != null)
                {
                    if (trans.Connection != null)
                    {
                        try
                        {
                            conn = trans.Connection;
                            trans.Rollback();
                        }
                        catch (SqlException SQLe)
                        {
                            throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                        }
                        finally
                        {
                            if (conn != null && conn.State == System.Data.ConnectionState.Open)
                            {
                                conn.Close();
                            }
                        }
                        Transaction = null;
                    }
                    else
                    {
                        Transaction = null;
                    }
                }
            }

            /// <summary>
            /// 9A:G.01 Metoda pro zpětnou kompatibilitu (tj. pro pre-9A)
            /// <para>Spustí sql dotaz NA ZADANEM SERVERU, DATABAZI</para>
            /// </summary>
            /// <param name="prikaz"></param>
            /// <param name="tabulka"></param>
            /// <param name="podminka"></param>
            /// <returns>object</returns>
            public object ProvedPrikaz(string prikaz, string tabulka, string podminka)
            {
                // Builds a scalar SELECT from text fragments: prikaz "count(*)", tabulka "a" and
                // podminka "kod>0" become "set ansi_warnings off; SELECT count(*) FROM a WHERE
                // kod>0". podminka must not be null because its Length is read; an empty one omits
                // the WHERE clause.
                object objResult = null;
                string pr;
                if ((podminka.Length > 0))
                {
                    pr = string.Format("set ansi_warnings off; SELECT {0} FROM {1} WHERE {2}", prikaz, tabulka, podminka);
                }
                else
                {
                    pr = string.Format("set ansi_warnings off; SELECT {0} FROM {1}", prikaz, tabulka);
                }
                // ExecuteScalar returns the first column of the first row, or null when the query
                // yields no rows.
                try
                {
                    if ((Transaction != null))
                    {
                        objResult = SqlHelper.ExecuteScalar(Transaction, CommandType.Text, pr, timeout);
                    }
                    else
                    {
                        objResult = SqlHelper.ExecuteScalar(ConnectStr, CommandType.Text, pr, timeout); //SqlParameters
                    }
                }
                catch (SqlException SQLe)
                {
                    throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                }
                return objResult;
            }

            /// <param name="prikaz"></param>
            /// <returns></returns>
            public object ProvedPrikaz(string prikaz)
            {

                // The ansi_warnings prefix is put before the text commands of this class except
                // the XML variant; with ANSI warnings off, SQL Server truncates an over-long
                // string instead of failing the statement.
                prikaz = "set ansi_warnings off; " + prikaz;
                if (Transaction != null)
                {
                    try
                    {
                        return SqlHelper.ExecuteScalar(Transaction, CommandType.Text, prikaz, timeout);
                    }
                    catch (SqlException SQLe)
                    {
                        throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                    }
                }
                else
                {
                    try
                    {
                        return SqlHelper.ExecuteScalar(ConnectStr, CommandType.Text, prikaz, timeout);
                    }
                    catch (SqlException SQLe)
                    {
                        throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                    }
                }
            }


            /// <summary>
            /// Vratí hodnotu z dané tabulky, podle daného where
            /// </summary>
            /// <param name="pole"></param>
            /// <param name="tabulka"></param>
            /// <param name="podminka"></param>
            /// <returns></returns>
            public object VratHodnotu(string pole, string tabulka, string podminka)
            {
                // Field, table and condition go to usp_VratHodnotu as its first three parameters;
                // this method composes no SQL text itself and leaves the combining to that
                // procedure.
                object objResult;
                SqlParameter[] sqlParam;
                sqlParam = VratStoredParams("usp_VratHodnotu");
                sqlParam[0].Value = pole;
                sqlParam[1].Value = tabulka;
                sqlParam[2].Value = podminka;
                if ((Transaction != null))
                {
                    try
                    {
                        objResult = SqlHelper.ExecuteScalar(Transaction, CommandType.StoredProcedure, "usp_VratHodnotu", timeout, sqlParam);

                    }
                    catch (SqlException SQLe)
                    {
                        throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                    }
                }
                else
                {
                    try
                    {
                        objResult = SqlHelper.ExecuteScalar(ConnectStr, CommandType.StoredProcedure, "usp_VratHodnotu", timeout, sqlParam);
                    }
                    catch (SqlException SQLe)
                    {
                        throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                    }
                }
                return objResult;
            }

            /// <summary>
            /// Vratí hodnotu z dané tabulky
            /// </summary>
            /// <param name="pole"></param>
            /// <param name="tabulka"></param>
            /// <returns></returns>
            public object VratHodnotu(string pole, string tabulka)
            {
                // Same as the three-argument form but only the field and table parameters are
                // filled on the parameter copy.
                object objResult;
                SqlParameter[] sqlParam;
                sqlParam = VratStoredParams("usp_VratHodnotu");
                sqlParam[0].Value = pole;
                sqlParam[1].Value = tabulka;
                if ((Transaction != null))
                {
                    try
                    {
                        objResult = SqlHelper.ExecuteScalar(Transaction, CommandType.StoredProcedure, "usp_VratHodnotu", timeout, sqlParam);
                    }
                    catch (SqlException SQLe)
                    {
                        throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                    }
                }
                else
                {
                    try
                    {
                        objResult = SqlHelper.ExecuteScalar(ConnectStr, CommandType.StoredProcedure, "usp_VratHodnotu", timeout, sqlParam);
                    }
                    catch (SqlException SQLe)
                    {
                        throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                    }
                }
                return objResult;
            }

            /// <summary>
            /// Vrátí data tabulky
            /// </summary>
            /// <param name="pole"></param>
            /// <param name="tabulka"></param>
            /// <param name="podminka"></param>
            /// <returns>DataSet s jednou tabulkou</returns>
            public DataSet VratVety(string[] pole, string tabulka, string podminka)
            {
                // pole needs at least one element because pole[0] is read unconditionally. Names
                // are joined with commas, so {"kod", "nazev"} gives "kod,nazev", and a comma
                // ending the last element is removed. A null podminka leaves the condition
                // parameter unset; rows arrive in the first table of the DataSet.
                DataSet ds = new DataSet();
                SqlParameter[] parametry;
                int i;
                StringBuilder sb_pole = new StringBuilder();
                sb_pole.Append(pole[0]);
                for (i = 1; i < pole.Length; i++)
                {
                    sb_pole.Append(",");
                    sb_pole.Append(pole[i]);
                }
                if (sb_pole[sb_pole.Length - 1] == ',')
                {
                    sb_pole.Remove(sb_pole.Length - 1, 1);
                }
                parametry = VratStoredParams("usp_VratHodnotu");
                parametry[0].Value = sb_pole.ToString();
                parametry[1].Value = tabulka;
                if (podminka != null)
                {
                    parametry[2].Value = podminka;
                }
                try
                {
                    if ((Transaction != null))
                    {
                        ds = SqlHelper.ExecuteDataset(Transaction, CommandType.StoredProcedure, "usp_VratHodnotu", timeout, parametry);
                    }
                    else
                    {
                        ds = SqlHelper.ExecuteDataset(ConnectStr, CommandType.StoredProcedure, "usp_VratHodnotu", timeout, parametry);
                    }
                }
                catch (SqlException SQLe)
                {
                    throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                }
                return ds;
            }

            /// <summary>
            /// Vrátí data tabulky
            /// </summary>
            /// <param name="pole"></param>
            /// <param name="tabulka"></param>
            /// <returns>DataSet s jednou tabulkou</returns>
            public DataSet VratVety(string[] pole, string tabulka)
            {
                // Passes null as the condition, so the condition parameter of usp_VratHodnotu
                // stays unset.
                return VratVety(pole, tabulka, null);
            }


            /// <summary>
            /// 9A:G.01 Provede proceduru -- Metoda pro zpětnou kompatibilitu (tj. pro pre-9A). Návratová hodnota může být v parametrech.
            /// <para>Provede proceduru NA ZADANEM SERVERU, DATABAZI</para>
            /// </summary>
            /// <param name="nazev_procedury"></param>
            /// <param name="parametry"></param>
            /// <remarks>Provede proceduru. Návratová hodnota může být v parametrech.</remarks>
            public void ProvedProceduru(string nazev_procedury, SqlParameter[] parametry)
            {
                // Runs through ExecuteScalar and discards the scalar; output parameters are
                // written back into the passed array, which is how ZalozNovouVetu and
                // NovyKod_RStrom read generated codes after the call.
                try
                {
                    if ((Transaction != null))
                    {
                        SqlHelper.ExecuteScalar(Transaction, CommandType.StoredProcedure, nazev_procedury, timeout, parametry);
                    }
                    else
                    {
                        SqlHelper.ExecuteScalar(ConnectStr, CommandType.StoredProcedure, nazev_procedury, timeout, parametry);
                    }
                }
                catch (SqlException SQLe)
                {
                    throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                }
            }

            /// <summary>
            /// Spustí soubor s SQL scriptem
            /// </summary>
            /// <param name="stream">Stream se SQL scriptem</param>
            public void ExecuteSqlScriptFile(Stream stream)
            {

                // Uses ConnectStr rather than the caller's transaction, so the script runs outside
                // any transaction the caller has open.
                SqlHelper.ExecuteSqlScriptFile(ConnectStr, stream);
            }

            /// <summary>
            /// Provede proceduru bez vracení dat.
            /// </summary>
            /// <param name="nazev_procedury"></param>
            /// <param name="parametry"></param>
            public void ProvedProceduruNonQuery(string nazev_procedury, SqlParameter[] parametry)
            {
                try
                {
                    if ((Transaction != null))
                    {
                        // Same routing as ProvedProceduru, through ExecuteNonQuery, for procedures
                        // whose result rows are not wanted.
                        SqlHelper.ExecuteNonQuery(Transaction, CommandType.StoredProcedure, nazev_procedury, timeout, parametry);
                    }
                    else
                    {
                        SqlHelper.ExecuteNonQuery(ConnectStr, CommandType.StoredProcedure, nazev_procedury, timeout, parametry);
                    }
                }
                catch (SqlException SQLe)
                {
                    throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                }
            }


            /// <summary>
            /// Provede proceduru. 
            /// </summary>
            /// <param name="nazev_procedury"></param>
            /// <param name="parametry"></param>
            /// <remarks>Provede proceduru. 
            /// Vrací data v DataSetu.</remarks>
            public DataSet ProvedProceduruVracejiciData(string nazev_procedury, SqlParameter[] parametry)
            {
                // Every result set of the procedure becomes a table of the returned DataSet, in
                // the order the procedure produces them.
                try
                {
                    if ((Transaction != null))
                    {
                        return SqlHelper.ExecuteDataset(Transaction, CommandType.StoredProcedure, nazev_procedury, timeout, parametry);
                    }
                    else
                    {
                        return SqlHelper.ExecuteDataset(ConnectStr, CommandType.StoredProcedure, nazev_procedury, timeout, parametry);
                    }
                }
                catch (SqlException SQLe)
                {
                    throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                }
            }
            public SqlDataReader ProvedProceduruVracejiciReader(string nazev_procedury, SqlParameter[] parametry)
            {
                // A null parametry selects the SqlHelper overload without parameters. Inside a
                // transaction the reader occupies the transaction's connection, so it has to be
                // closed before the next command of that transaction runs.
                try
                {
                    if ((Transaction != null))
                    {
                        if ((parametry != null))
                        {
                            return SqlHelper.ExecuteReader(Transaction, CommandType.StoredProcedure, nazev_procedury, timeout, parametry);
                        }
                        else
                        {
                            return SqlHelper.ExecuteReader(Transaction, CommandType.StoredProcedure, nazev_procedury, timeout);
                        }
                    }
                    else
                    {
                        if ((parametry != null))
                        {
                            return SqlHelper.ExecuteReader(ConnectStr, CommandType.StoredProcedure, nazev_procedury, timeout, parametry);
                        }
                        else
                        {
                            return SqlHelper.ExecuteReader(ConnectStr, CommandType.StoredProcedure, nazev_procedury, timeout);
                        }
                    }
                }
                catch (SqlException SQLe)
                {
                    throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                }
            }
            public SqlDataReader ProvedProceduruVracejiciReader(string nazev_procedury)
            {
                return ProvedProceduruVracejiciReader(nazev_procedury, null);
            }

            /// <summary>
            /// Returns the first column of the first row the procedure selects, not the procedure's
            /// RETURN value; null parametry picks the overload without parameters.
            /// </summary>
            public object ProvedProceduruVracejiciHodnotu(string nazev_procedury, SqlParameter[] parametry)
            {
                try
                {
                    if ((Transaction != null))
                    {
                        if ((parametry != null))
                        {
                            return SqlHelper.ExecuteScalar(Transaction, CommandType.StoredProcedure, nazev_procedury, timeout, parametry);
                        }
                        else
                        {
                            return SqlHelper.ExecuteScalar(Transaction, CommandType.StoredProcedure, nazev_procedury, timeout);
                        }
                    }
                    else
                    {
                        if ((parametry != null))
                        {
                            return SqlHelper.ExecuteScalar(ConnectStr, CommandType.StoredProcedure, nazev_procedury, timeout, parametry);
                        }
                        else
                        {
                            return SqlHelper.ExecuteScalar(ConnectStr, CommandType.StoredProcedure, nazev_procedury, timeout);
                        }
                    }
                }
                catch (SqlException SQLe)
                {
                    throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                }
            }
            public object ProvedProceduruVracejiciHodnotu(string nazev_procedury)
            {
                return ProvedProceduruVracejiciHodnotu(nazev_procedury, null);
            }

            /// <summary>
            /// The prefix is added in front of the caller's text, and a null parametry picks the
            /// overload without parameters; the returned DataSet holds one table per result set.
            /// </summary>
            public DataSet ProvedPrikazVracejiciData(string prikaz, SqlParameter[] parametry)
            {
                prikaz = "set ansi_warnings off; " + prikaz;
                try
                {
                    if ((Transaction != null))
                    {
                        if ((parametry != null))
                        {
                            return SqlHelper.ExecuteDataset(Transaction, CommandType.Text, prikaz, timeout, parametry);
                        }
                        else
                        {
                            return SqlHelper.ExecuteDataset(Transaction, CommandType.Text, prikaz, timeout);
                        }
                    }
                    else
                    {
                        if ((parametry != null))
                        {
                            return SqlHelper.ExecuteDataset(ConnectStr, CommandType.Text, prikaz, timeout, parametry);
                        }
                        else
                        {
                            return SqlHelper.ExecuteDataset(ConnectStr, CommandType.Text, prikaz, timeout);
                        }
                    }
                }
                catch (SqlException SQLe)
                {
                    throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                }
            }

            /// <summary>
            /// Same routing and prefix as ProvedPrikazVracejiciData; the returned reader must be
            /// closed by the caller, and within a transaction before that transaction runs anything
            /// else.
            /// </summary>
            public SqlDataReader ProvedPrikazVracejiciReader(string prikaz, SqlParameter[] parametry)
            {
                prikaz = "set ansi_warnings off; " + prikaz;
                try
                {
                    if ((Transaction != null))
                    {
                        if ((parametry != null))
                        {
                            return SqlHelper.ExecuteReader(Transaction, CommandType.Text, prikaz, timeout, parametry);
                        }
                        else
                        {
                            return SqlHelper.ExecuteReader(Transaction, CommandType.Text, prikaz, timeout);
                        }
                    }
                    else
                    {
                        if ((parametry != null))
                        {
                            return SqlHelper.ExecuteReader(ConnectStr, CommandType.Text, prikaz, timeout, parametry);
                        }
                        else
                        {
                            return SqlHelper.ExecuteReader(ConnectStr, CommandType.Text, prikaz, timeout);
                        }
                    }
                }
                catch (SqlException SQLe)
                {
                    throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                }
            }

            /// <summary>
            /// Same routing and prefix as the other text commands, returning the first column of
            /// the first row or null when there are no rows.
            /// </summary>
            public object ProvedPrikazVracejiciHodnotu(string prikaz, SqlParameter[] parametry)
            {
                prikaz = "set ansi_warnings off; " + prikaz;
                try
                {
                    if ((Transaction != null))
                    {
                        if ((parametry != null))
                        {
                            return SqlHelper.ExecuteScalar(Transaction, CommandType.Text, prikaz, timeout, parametry);
                        }
                        else
                        {
                            return SqlHelper.ExecuteScalar(Transaction, CommandType.Text, prikaz, timeout);
                        }
                    }
                    else
                    {
                        if ((parametry != null))
                        {
                            return SqlHelper.ExecuteScalar(ConnectStr, CommandType.Text, prikaz, timeout, parametry);
                        }
                        else
                        {
                            return SqlHelper.ExecuteScalar(ConnectStr, CommandType.Text, prikaz, timeout);
                        }
                    }
                }
                catch (SqlException SQLe)
                {
                    throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                }
            }

            /// <summary>
            /// Unlike the other text commands here, prikaz is sent without the ansi_warnings
            /// prefix. The query has to return XML, for example with FOR XML, for ExecuteXmlReader
            /// to read it, and the reader keeps the connection busy until it is closed.
            /// </summary>
            public XmlReader ProvedPrikazVracejiciXML(string prikaz)
            {
                try
                {
                    if ((Transaction != null))
                    {
                        return SqlHelper.ExecuteXmlReader(Transaction, CommandType.Text, prikaz, timeout);
                    }
                    else
                    {
                        return SqlHelper.ExecuteXmlReader(ConnectStr, CommandType.Text, prikaz, timeout);
                    }
                }
                catch (SqlException SQLe)
                {
                    throw new AspeSdilene.AspeException(ErrorID.NepripojenoKSQLDB, SdileneObjekty.ChyboveHlaseni(ErrorID.NepripojenoKSQLDB, SQLe), SQLe);
                }
            }

        }
        #endregion

        #region Tabulka
        /// <summary>
        /// Kind of lock that a Zamek records.
        /// </summary>
        private enum TYP_ZAMKU
        {
            JEN_PRO_CTENI,
            UPLNY
        }

        /// <summary>
        /// One instance per table name lives in SpravceTabulek._tabulky and is shared by every
        /// caller; its per-user state is only the reference count in _uzivatele, and the SQL object
        /// it holds is the manager's shared one.
        /// </summary>
        private class Tabulka
        {
            /// <summary>
            /// Static format shared by all instances and by the static HodnotaNaString; each
            /// constructor sets it to a "." decimal separator, no group separator and 8 decimal
            /// digits.
            /// </summary>
            private static System.Globalization.NumberFormatInfo _nfi = new System.Globalization.NumberFormatInfo();
            private string _nazev_tabulky;
            /// <summary>
            /// User code to number of current registrations of that user on this table; the user
            /// counts as registered while the entry exists.
            /// </summary>
            private SortedList _uzivatele = new SortedList();
            private SortedList _zamky = new SortedList();
            private SQL _sqlData;

            /// <summary>
            /// Template built on the first VytvorDefaultniVetu call and kept for the life of this
            /// Tabulka, that is until ClearTabulky drops it from the cache.
            /// </summary>
            private DataSet _defaultDS;

            /// <summary>
            /// Interface k SqlServeru
            /// </summary>
            private SQL AspeSQL
            {
                get { return _sqlData; }
            }

            /// <summary>
            /// Název tabulce
            /// </summary>
            public string Nazev
            {
                get { return _nazev_tabulky; }
            }


            /// <summary>
            /// Počet uživatelů připojených k tabulce
            /// </summary>
            public int PocetUzivatelu
            {
                get { return _uzivatele.Count; }
            }

            /// <summary>
            /// Vrací, zda je aktuální uživatel připojen k tabulce
            /// </summary>
            /// <returns><b>true</b> pokud je uživatel připojen</returns>
            private bool UzivatelPrihlasen()
            {
                // Locks the same SyncRoot as PrihlasUzivatele and OdhlasUzivatele; Monitor locks
                // are re-entrant, so calling it while those already hold the lock does not block.
                lock (_uzivatele.SyncRoot)
                {
                    if (_uzivatele.Contains(SdileneObjekty.KodVolajicihoUzivatele))
                    {
                        return true;
                    }
                    return false;
                }
            }

            /// <summary>
            /// Připojí aktuálního uživatele k tabulce
            /// </summary>
            public void PrihlasUzivatele()
            {
                // The first registration of a user stores 1 and each further one increments.
                // Example: two overlapping calls of the same user give 2, one logout leaves 1, and
                // the second removes the entry.
                lock (_uzivatele.SyncRoot)
                {
                    if (!UzivatelPrihlasen())
                    {
                        _uzivatele.Add(SdileneObjekty.KodVolajicihoUzivatele, 1);
                        return;
                    }
                    int i;
                    i = (int)_uzivatele[SdileneObjekty.KodVolajicihoUzivatele];
                    i = i + 1;
                    _uzivatele[SdileneObjekty.KodVolajicihoUzivatele] = i;
                }
            }

            /// <summary>
            /// Odpojí aktuálního uživatele od tabulky
            /// </summary>
            public void OdhlasUzivatele()
            {
                // Decrements the caller's count and removes the entry at zero; a caller with no
                // entry is ignored, so an extra logout cannot push the count below zero.
                lock (_uzivatele.SyncRoot)
                {
                    if (UzivatelPrihlasen())
                    {
                        int i;
                        i = (int)_uzivatele[SdileneObjekty.KodVolajicihoUzivatele];
                        i = i - 1;
                        if (i == 0)
                        {
                            _uzivatele.Remove(SdileneObjekty.KodVolajicihoUzivatele);
                            return;
                        }
                        _uzivatele[SdileneObjekty.KodVolajicihoUzivatele] = i;
                    }
                }
            }



            /// <summary>
            /// The ref parameter is only read; keeping the manager's SQL reference makes all tables
            /// share one connection string and one transaction map. Each new table rewrites the
            /// same three values of the shared static format.
            /// </summary>
            public Tabulka(string nazev, ref SQL _sql)
            {
                _sqlData = _sql;
                _nazev_tabulky = nazev;
                _nfi.NumberDecimalSeparator = ".";
                _nfi.NumberGroupSeparator = "";
                _nfi.NumberDecimalDigits = 8;
            }




            /// <summary>
            /// Zámek uživatele nad tabulkou
            /// </summary>
            private class Zamek
            {
                /// <summary>
                /// _cas_zamceni is fixed to local time when the object is constructed, and none of
                /// the three fields changes afterwards.
                /// </summary>
                private int _kod_uzivatele;
                private DateTime _cas_zamceni;
                private TYP_ZAMKU _typ_zamku;

                public int KodUzivatele
                {
                    get { return _kod_uzivatele; }
                }
                public DateTime CasZamceni
                {
                    get { return _cas_zamceni; }
                }
                public TYP_ZAMKU TypZamku
                {
                    get { return _typ_zamku; }
                }


                public Zamek(int kod_uzivatele, TYP_ZAMKU typ_zamku)
                {
                    _kod_uzivatele = kod_uzivatele;
                    _typ_zamku = typ_zamku;
                    _cas_zamceni = DateTime.Now;
                }
            }


            /// <summary>
            /// Vrací defaultní prázdnou větu tabulky
            /// </summary>
            /// <returns></returns>
            public DataSet VytvorDefaultniVetu()
            {
                // The template is built on the first call only; later calls return a Copy, so
                // callers can fill the row without touching the cached one.
                if (_defaultDS == null)
                {
                    DataSet ds_prazdna_veta = new DataSet();

                    // "TOP 1 *" is sent as the field list to obtain the table's column schema with
                    // at most one row. It goes through VratVlastnosti, so the caller must already
                    // be registered with this table.
                    DataSet tabulka = VratVlastnosti(new string[] { "TOP 1 *" });

                    // sp_columns returns one row per column, with the declared default expression
                    // in column_def; the DataView lets the loop filter it by column name.
                    DataView dv = new DataView(AspeSQL.ProvedProceduruVracejiciData("sp_columns", new SqlParameter[] { new SqlParameter("@table_name", Nazev) }).Tables[0]);

                    DataTable tab_ds = ds_prazdna_veta.Tables.Add(Nazev);

                    string defVal;
                    string sqlPripojka;
                    foreach (DataColumn tmpSourceCol in tabulka.Tables[0].Columns)
                    {
                        // ReadOnly source columns are left out of the template altogether.
                        if (!tmpSourceCol.ReadOnly)
                        {
                            DataColumn tmpDestCol = new DataColumn();
                            tmpDestCol.AllowDBNull = tmpSourceCol.AllowDBNull;
                            tmpDestCol.AutoIncrement = tmpSourceCol.AutoIncrement;
                            tmpDestCol.AutoIncrementSeed = tmpSourceCol.AutoIncrementSeed;
                            tmpDestCol.AutoIncrementStep = tmpSourceCol.AutoIncrementStep;
                            tmpDestCol.Caption = tmpSourceCol.Caption;
                            tmpDestCol.ColumnMapping = tmpSourceCol.ColumnMapping;
                            tmpDestCol.ColumnName = tmpSourceCol.ColumnName;
                            tmpDestCol.DataType = tmpSourceCol.DataType;
                            tmpDestCol.DefaultValue = tmpSourceCol.DefaultValue;
                            tmpDestCol.Expression = tmpSourceCol.Expression;
                            tmpDestCol.MaxLength = tmpSourceCol.MaxLength;
                            tmpDestCol.Unique = tmpSourceCol.Unique;

                            // The filter wraps the column name in single quotes; one view is
                            // reused and re-filtered for each column.
                            dv.RowFilter = "column_name = '" + tmpSourceCol.ColumnName + "'";

                            // A declared default whose text contains UW_ZeroDefault keeps the
                            // DefaultValue copied from the source column. Any other default
                            // expression is evaluated on the server as "SELECT <expression>", so a
                            // default of (0) becomes 0, and a time-dependent default is fixed when
                            // the template is built.
                            if ((dv.Count > 0) && (dv[0]["column_def"] != DBNull.Value))
                            {
                                // is exists defaultValue
                                defVal = (string)dv[0]["column_def"];
                                if (defVal.IndexOf("UW_ZeroDefault") == -1)
                                {
                                    sqlPripojka = "SELECT " + defVal;
                                    // Goes to the SQL object directly, so no registration check
                                    // applies and the query runs in the caller's transaction if
                                    // one is open.
                                    tmpDestCol.DefaultValue = AspeSQL.ProvedPrikaz(sqlPripojka); ;
                                }
                            }


                            tab_ds.Columns.Add(tmpDestCol);
                        }
                    }
                    dv.Dispose();
                    // NewRow fills each column with its DefaultValue, so the single added row
                    // carries the evaluated defaults.
                    DataRow tmpRow = tab_ds.NewRow();
                    tab_ds.Rows.Add(tmpRow);
                    tabulka.Dispose();
                    _defaultDS = ds_prazdna_veta;
                }
                return _defaultDS.Copy();
            }



            /// <summary>
            /// Provede sql dotaz
            /// </summary>
            /// <param name="prikaz"></param>
            /// <param name="podminka"></param>
            /// <returns></returns>
            public object ProvedPrikaz(string prikaz, string podminka)
            {
                // Every read method of Tabulka refuses a caller without a registration and throws
                // Aut_UzivatelNepripojen; the public methods of SpravceTabulek satisfy this
                // through PrihlasUzivateleDoTabulky.
                if (!UzivatelPrihlasen())
                {
                    throw new AspeSdilene.AspeException(ErrorID.Aut_UzivatelNepripojen, SdileneObjekty.ChyboveHlaseni(ErrorID.Aut_UzivatelNepripojen));
                }
                // The table name comes from this instance, so prikaz is only the select list and
                // podminka the WHERE text.
                return AspeSQL.ProvedPrikaz(prikaz, Nazev, podminka);
            }

            /// <summary>
            /// Provede sql dotaz
            /// </summary>
            /// <param name="prikaz"></param>
            /// <returns></returns>
            public object ProvedPrikaz(string prikaz)
            {
                if (!UzivatelPrihlasen())
                {
                    throw new AspeSdilene.AspeException(ErrorID.Aut_UzivatelNepripojen, SdileneObjekty.ChyboveHlaseni(ErrorID.Aut_UzivatelNepripojen));
                }
                // The command text is sent as given; this table's name is not used.
                return AspeSQL.ProvedPrikaz(prikaz);
            }

            /// <summary>
            /// Vrací hodnotu z tabulky
            /// </summary>
            /// <param name="pole">Název sloupce, odkud se brát data</param>
            /// <param name="podminka">Podmínka</param>
            /// <returns>Hodnota daného pole</returns>
            public object VratHodnotu(string pole, string podminka)
            {
                if (!UzivatelPrihlasen())
                {
                    throw new AspeSdilene.AspeException(ErrorID.Aut_UzivatelNepripojen, SdileneObjekty.ChyboveHlaseni(ErrorID.Aut_UzivatelNepripojen));
                }
                object result;
                // The table name comes from this instance; field and condition are handed on
                // unchanged.
                result = AspeSQL.VratHodnotu(pole, Nazev, podminka);
                return result;
            }

            /// <summary>
            /// Vrací hodnotu z tabulky
            /// </summary>
            /// <param name="pole">Název sloupce, odkud se brát data</param>
            /// <returns>Hodnota daného pole</returns>
            public object VratHodnotu(string pole)
            {
                if (!UzivatelPrihlasen())
                {
                    throw new AspeSdilene.AspeException(ErrorID.Aut_UzivatelNepripojen, SdileneObjekty.ChyboveHlaseni(ErrorID.Aut_UzivatelNepripojen));
                }
                object result;
                result = AspeSQL.VratHodnotu(pole, Nazev);
                return result;
            }

            /// <summary>
            /// Vrátí datový objekt se specifikovanými atributy, který vyhovují dané podmínce
            /// </summary>
            /// <param name="pole"></param>
            /// <param name="where"></param>
            /// <returns></returns>
            public DataSet VratVlastnosti(string[] pole, string where)
            {
                // Same registration check as the other read methods.
                if (!UzivatelPrihlasen())
                {
                    throw new AspeSdilene.AspeException(ErrorID.Aut_UzivatelNepripojen, SdileneObjekty.ChyboveHlaseni(ErrorID.Aut_UzivatelNepripojen));
                }
                DataSet result;
                result = AspeSQL.VratVety(pole, Nazev, where);
                // The result table is renamed to this table's name, so a returned DataSet can be
                // passed back to the insert, update and delete methods, which find their table by
                // TableName.
                result.Tables[0].TableName = Nazev;
                return result;
            }

            /// <summary>
            /// Vrátí datový objekt se specifikovanými atributy
            /// </summary>
            /// <param name="pole"></param>
            /// <returns></returns>
            public DataSet VratVlastnosti(string[] pole)
            {
                if (!UzivatelPrihlasen())
                {
                    throw new AspeSdilene.AspeException(ErrorID.Aut_UzivatelNepripojen, SdileneObjekty.ChyboveHlaseni(ErrorID.Aut_UzivatelNepripojen));
                }
                DataSet result;
                result = AspeSQL.VratVety(pole, Nazev);
                // Same renaming as the overload with a condition; no condition parameter is sent.
                result.Tables[0].TableName = Nazev;
                return result;
            }

            /// <summary>
            /// Převede hodnotu do SQL zápisu (používá se při zakládání větv tabulkách).
            /// </summary>
            /// <param name="hodnota"></param>
            /// <param name="typHodnoty"></param>
            /// <returns></returns>
            [AspeSdilene.Modify("MF", "19.10.2004", TypUpravy.Odstraneni_chyby, Popis = "Opraven problem s apostrofem ve stringu")]
            public static string HodnotaNaString(object hodnota, Type typHodnoty)
            {
                // The type branch rests on typHodnoty, not on the runtime type of hodnota. null
                // and DBNull give "null", bool gives "1" or "0", integer types give ToString, and
                // any type not listed, Guid for example, gives an empty string, which the row
                // builders read as "leave this column out".
                string Vysledek = "";
                if (hodnota != null)
                {
                    if (hodnota != DBNull.Value)
                    {
                        if (typHodnoty == typeof(bool))
                        {
                            Vysledek = (object.Equals(hodnota, true)) ? "1" : "0";
                        }
                        else if ((typHodnoty == typeof(short)) || (typHodnoty == typeof(int)) || (typHodnoty == typeof(long)) || (typHodnoty == typeof(byte)) || (typHodnoty == typeof(sbyte)) || (typHodnoty == typeof(ushort)) || (typHodnoty == typeof(uint)) || (typHodnoty == typeof(ulong)))
                        {
                            Vysledek = hodnota.ToString();
                        }
                        else if (typHodnoty == typeof(decimal))
                        {
                            // "N" with _nfi gives 8 decimals and no grouping; trailing zeros and
                            // then a bare point are trimmed. Example: 12.5 becomes "12.50000000"
                            // and then "12.5"; 100 becomes "100.00000000", "100." and finally
                            // "100".
                            Vysledek = ((decimal)hodnota).ToString("N", _nfi).TrimEnd('0').TrimEnd('.');
                        }
                        else if ((typHodnoty == typeof(double)) || (typHodnoty == typeof(float)))
                        {
                            // float and double are widened to double and formatted the same way,
                            // so digits past the eighth decimal are rounded away.
                            Vysledek = Convert.ToDouble(hodnota).ToString("N", _nfi).TrimEnd('0').TrimEnd('.');
                        }
                        else if ((typHodnoty == typeof(string)) || (typHodnoty == typeof(char)))
                        {
                            // Single quotes are doubled and the text wrapped in quotes, so it's
                            // becomes 'it''s'; a char is handled the same way through ToString.
                            Vysledek = "'" + hodnota.ToString().Replace("'", "''") + "'";
                        }
                        else if (typHodnoty == typeof(byte[]))
                        {
                            // Each byte becomes two uppercase hex digits after 0x: {1, 171} gives
                            // 0x01AB, and an empty array gives just 0x.
                            StringBuilder sb = new StringBuilder();
                            sb.Append("0x");
                            foreach (byte b in (byte[])hodnota)
                            {
                                sb.AppendFormat("{0:X2}", b);
                            }
                            Vysledek = sb.ToString();
                            sb = null;
                        }
                        else if (typHodnoty == typeof(DateTime))
                        {
                            DateTime datum = (DateTime)hodnota;
                            // Written in single quotes in year-month-day
                            // hour:minute:second.milliseconds order, with no zero padding except
                            // for the milliseconds, which always have three digits.
                            Vysledek = string.Format("'{0}-{1}-{2} {3}:{4}:{5}.{6:000}'", datum.Year, datum.Month, datum.Day, datum.Hour, datum.Minute, datum.Second, datum.Millisecond);
                        }
                    }
                    else
                    {
                        Vysledek = "null";
                    }
                }
                else
                {
                    Vysledek = "null";
                }
                return Vysledek;
            }

            /// <summary>
            /// Builds the delete condition from the kod column only and requires a non-null
            /// razitko; a row without one throws SQL_NeplatnyParametr before anything is sent.
            /// Column names are compared after lower-casing and trimming.
            /// </summary>
            public void SmazVetu(DataRow row)
            {
                string pom;
                bool romDefinovano = false;
                string rom = "";
                StringBuilder sb_podminka = new StringBuilder();
                foreach (DataColumn col in row.Table.Columns)
                {
                    string colName = col.ColumnName.ToLower();
                    colName = colName.Trim();
                    if (Equals(colName, "razitko")) 
                    {
                        // pokud je to tabulka, v niz je jiz zaznam ulozen, je treba die razitka ziskat
                        if (row[col] != DBNull.Value)
                        {
                            // The stamp is turned into a 0x literal because usp_SmazVetu receives
                            // it as text together with the table name and the condition.
                            rom = HodnotaNaString((byte[])row[col], typeof(byte[]));
                            romDefinovano = true;
                        }
                    }
                    else if (Equals(colName, "kod"))
                    {
                        // A null kod is written as kod=null, and a kod of a type HodnotaNaString
                        // does not handle leaves the condition empty.
                        pom = HodnotaNaString(row[col], col.DataType);
                        if (pom.Length > 0)
                        {
                            if (sb_podminka.Length != 0)
                            {
                                sb_podminka.Append(" AND ");
                            }
                            // The lower-cased name is written, so a kod of 42 gives the condition
                            // "kod=42".
                            sb_podminka.AppendFormat("{0}={1}", colName, pom);
                        }
                    }
                }
                if (romDefinovano)
                {
                    SqlParameter[] sp;
                    // usp_SmazVetu receives table name, condition and stamp in that parameter
                    // order.
                    sp = AspeSQL.VratStoredParams("usp_SmazVetu");
                    sp[0].Value = Nazev;
                    sp[1].Value = sb_podminka.ToString();
                    sp[2].Value = rom;
                    AspeSQL.ProvedProceduru("usp_SmazVetu", sp);
                }
                else
                {
                    throw new AspeSdilene.AspeException(ErrorID.SQL_NeplatnyParametr, SdileneObjekty.ChyboveHlaseni(ErrorID.SQL_NeplatnyParametr));
                }
            }

            /// <summary>
            /// Splits a row into a SET list, a WHERE condition and the stamp. Key columns depend on
            /// the table: r_strom uses kod and k_predch, g_konfigurace and g_confuser use nazev,
            /// and every other table uses kod. Key columns and razitko never enter the SET list.
            /// </summary>
            public void VytvorParamAktualizace(DataRow row_hodnoty, out string podminka, out string sRazitko, out StringBuilder sb_prikaz)
            {
                podminka = "";
                sRazitko = "";
                sb_prikaz = new StringBuilder();
                string pom;
                int kod, kpred;
                if (Nazev == "r_strom")
                {
                    // -1 stands for a key column absent from the row, so the condition is still
                    // complete text.
                    kod = (kpred = -1);
                    string polNazev;
                    foreach (DataColumn col in row_hodnoty.Table.Columns)
                    {
                        // Names are compared lower-cased and trimmed, while the SET list keeps the
                        // original column casing.
                        polNazev = col.ColumnName.ToLower().Trim();
                        if (polNazev == "razitko")
                        {
                            if (row_hodnoty[col] != DBNull.Value)
                            {
                                sRazitko = HodnotaNaString((byte[])row_hodnoty[col], typeof(byte[]));
                            }
                        }
                        else if (polNazev == "kod")
                        {
                            // The (int) casts mean a DBNull kod or k_predch throws
                            // InvalidCastException here.
                            kod = (int)row_hodnoty[col];
                        }
                        else if (polNazev == "k_predch")
                        {
                            kpred = (int)row_hodnoty[col];
                        }
                        else
                        {
                            pom = HodnotaNaString(row_hodnoty[col], col.DataType);
                            if (pom.Length > 0)
                            {
                                // Each non-key column adds "Name=literal,". DBNull values become
                                // Name=null, so they are written as nulls; only columns of
                                // unsupported types are skipped.
                                sb_prikaz.AppendFormat("{0}={1},", col.ColumnName, pom);
                            }
                        }
                    }
                    // Example: kod 5 and k_predch 3 give "kod=5 AND k_predch=3".
                    podminka = string.Format("kod={0} AND k_predch={1}", kod, kpred);
                }
                else if ((Nazev == "g_konfigurace") || (Nazev == "g_confuser"))
                {
                    string nazevz = "";
                    // u g_konfigurace je pro zmeny pouzito pole nazev
                    foreach (DataColumn col in row_hodnoty.Table.Columns)
                    {
                        string pole = col.ColumnName.ToLower().Trim();
                        if (Equals(pole, "razitko"))
                        {
                            if (row_hodnoty[col] != DBNull.Value)
                            {
                                sRazitko = HodnotaNaString((byte[])row_hodnoty[col], typeof(byte[]));
                            }
                        }
                        else if (Equals(pole, "nazev"))
                        {
                            // The (string) cast means a DBNull nazev throws here.
                            nazevz = (string)row_hodnoty[col];
                        }
                        else
                        {
                            pom = HodnotaNaString(row_hodnoty[col], col.DataType);
                            if (pom.Length > 0)
                            {
                                sb_prikaz.AppendFormat("{0}={1},", col.ColumnName, pom);
                            }
                        }
                    }
                    // Quotes are doubled inside the literal: a name a'b gives nazev='a''b'.
                    podminka = string.Format("nazev='{0}'", nazevz.Replace("'", "''"));
                }
                else
                {
                    kod = -1;
                    foreach (DataColumn col in row_hodnoty.Table.Columns)
                    {
                        string pole = col.ColumnName.ToLower().Trim();
                        if (Equals(pole, "razitko"))
                        {
                            if (row_hodnoty[col] != DBNull.Value)
                            {
                                sRazitko = HodnotaNaString((byte[])row_hodnoty[col], typeof(byte[]));
                            }
                        }
                        else if (Equals(pole, "kod"))
                        {
                            kod = (int)row_hodnoty[col];
                        }
                        else
                        {
                            // Same rule as the other branches: DBNull is written as null and
                            // unsupported types are left out.
                            pom = HodnotaNaString(row_hodnoty[col], col.DataType);
                            if (pom.Length > 0)
                            {
                                sb_prikaz.AppendFormat("{0}={1},", col.ColumnName, pom);
                            }
                        }
                    }
                    // A row without a kod column produces "kod=-1".
                    podminka = string.Format("kod={0}", kod);
                }
                // Called with ',' on the SET list, which at this point ends with a comma after its
                // last pair.
                Tools.StringBuilderTrimEnd(ref sb_prikaz, ',');
            }

            /// <summary>
            /// Aktualizuje větu tabulky
            /// </summary>
            /// <param name="row_hodnoty"></param>
            public void AktualizujVetu(DataRow row_hodnoty)
            {
                // The update is sent only when there is at least one SET pair, a stamp and a
                // condition; a row lacking razitko, or holding only key columns, is skipped
                // without error. usp_AktualizujVetu receives table, SET list, condition and stamp
                // in that order.
                string podminka, sRazitko;
                StringBuilder sb_prikaz;
                VytvorParamAktualizace(row_hodnoty, out podminka, out sRazitko, out sb_prikaz);

                // Byly provedeny uzivatelem nejake
                // upravy pro aktualizaci?
                string prikaz = sb_prikaz.ToString();
                if (prikaz.Length > 0 && sRazitko.Length > 0 && podminka.Length > 0)
                {
                    SqlParameter[] sp;
                    sp = AspeSQL.VratStoredParams("usp_AktualizujVetu");
                    sp[0].Value = Nazev;
                    sp[1].Value = prikaz;
                    sp[2].Value = podminka;
                    sp[3].Value = sRazitko;
                    AspeSQL.ProvedProceduru("usp_AktualizujVetu", sp);
                }
            }

            /// <summary>
            /// Aktualizuje větu tabulky
            /// </summary>
            /// <param name="row_hodnoty"></param>
            public void AktualizujVetu_Podminka(DataRow row_hodnoty, string podminka)
            {
                string puvodni, sRazitko;
                StringBuilder sb_prikaz;
                VytvorParamAktualizace(row_hodnoty, out puvodni, out sRazitko, out sb_prikaz);
                // The caller's condition is joined to the key condition with "and", for example
                // "kod=5 and stav=1". The send check tests the caller's podminka, so an empty
                // podminka skips the update.
                string podminkaCelkova = string.Format("{0} and {1}", puvodni, podminka);
                // Byly provedeny uzivatelem nejake
                // upravy pro aktualizaci?
                string prikaz = sb_prikaz.ToString();
                if (prikaz.Length > 0 && sRazitko.Length > 0 && podminka.Length > 0)
                {
                    SqlParameter[] sp;
                    sp = AspeSQL.VratStoredParams("usp_AktualizujVetu");
                    sp[0].Value = Nazev;
                    sp[1].Value = prikaz;
                    sp[2].Value = podminkaCelkova;
                    sp[3].Value = sRazitko;
                    AspeSQL.ProvedProceduru("usp_AktualizujVetu", sp);
                }
            }


            /// <summary>
            /// Založí novou větu tabulky (vynechává sloupce, jejichž název obsahuje pomlčku)
            /// </summary>
            public int ZalozNovouVetuStrict(DataRow row_hodnoty)
            {
                // Differs from ZalozNovouVetu only by also leaving out columns whose name contains
                // "-". kod is left to the server except for r_strom, whose kod is sent with the
                // row.
                StringBuilder polesample = new StringBuilder();
                StringBuilder polehodnot = new StringBuilder();
                string pom;
                int pocet_polozek = 0;
                foreach (DataColumn col in row_hodnoty.Table.Columns)
                {
                    string pn = col.ColumnName.Trim().ToLower();
                    // unikatni kod prirazuje vzdycky SQL Server
                    if (
                        pn != "kod" ||
                        (pn == "kod" && Nazev == "r_strom"))
                    {
                        if (pn != "razitko" && pn.IndexOf('-') < 0)
                        {
                            pom = HodnotaNaString(row_hodnoty[col], col.DataType);
                            if (pom.Length > 0)
                            {
                                // pocet_polozek only moves from 0 to 1 and serves as a flag so
                                // that commas go between entries. Columns whose literal is empty
                                // are skipped in both lists, which keeps names and values aligned.
                                if (pocet_polozek > 0)
                                {
                                    polesample.Append(",");
                                    polehodnot.Append(",");
                                }
                                else
                                {
                                    pocet_polozek++;
                                }
                                polesample.Append(col.ColumnName);
                                polehodnot.Append(pom);
                            }
                        }
                    }
                }
                SqlParameter[] sp;
                sp = AspeSQL.VratStoredParams("usp_ZalozVetu");
                sp[0].Value = Nazev;
                sp[1].Value = polesample.ToString();
                sp[2].Value = polehodnot.ToString();
                AspeSQL.ProvedProceduru("usp_ZalozVetu", sp);
                // The fourth procedure parameter is an output carrying the new row's code;
                // ProvedProceduru leaves it in sp.
                return (int)sp[3].Value; //kod
            }

            /// <summary>
            /// Založí novou větu tabulky do dávky
            /// </summary>
            public void ZalozNovouVetuDoDavky(DataRow row_hodnoty, int id_davky)
            {
                // Unlike ZalozNovouVetu, kod stays in the column list and only razitko is dropped;
                // the lists and the batch id go to usp_ZalozVetuDoDavky, and nothing is returned.
                StringBuilder polesample = new StringBuilder();
                StringBuilder polehodnot = new StringBuilder();
                string pom;
                int pocet_polozek = 0;
                foreach (DataColumn col in row_hodnoty.Table.Columns)
                {
                    if (!col.ColumnName.ToLower().Trim().Equals("razitko"))
                    {
                        pom = HodnotaNaString(row_hodnoty[col], col.DataType);
                        if (pom.Length > 0)
                        {
                            if (pocet_polozek > 0)
                            {
                                polesample.Append(",");
                                polehodnot.Append(",");
                            }
                            else
                            {
                                pocet_polozek++;
                            }
                            polesample.Append(col.ColumnName);
                            polehodnot.Append(pom);
                        }
                    }
                }
                SqlParameter[] sp;
                sp = AspeSQL.VratStoredParams("usp_ZalozVetuDoDavky");
                sp[0].Value = Nazev;
                sp[1].Value = polesample.ToString();
                sp[2].Value = polehodnot.ToString();
                sp[3].Value = id_davky;
                AspeSQL.ProvedProceduru("usp_ZalozVetuDoDavky", sp);
            }

            /// <summary>
            /// Zapíše do SQL skriptu příkazy pro založení nové věty tabulky do dávky
            /// </summary>
            public void ZalozNovouVetuDoDavky2(DataRow row_hodnoty, int id_davky, TextWriter sw)
            {
                // Writes two T-SQL statements per row to sw instead of executing anything: one
                // stores an INSERT into #<table> in @prikaz, the other inserts that text with the
                // batch id into s__davk_prikazy. The script header written by
                // ZalozNoveVetyDoDavky2 supplies SET QUOTED_IDENTIFIER OFF and the @prikaz
                // declaration.
                StringBuilder polesample = new StringBuilder();
                StringBuilder polehodnot = new StringBuilder();
                string pom;
                int pocet_polozek = 0;
                foreach (DataColumn col in row_hodnoty.Table.Columns)
                {
                    if (!col.ColumnName.ToLower().Trim().Equals("razitko"))
                    {
                        // Same column rules as VratNovyInsertDoDavky: only razitko is excluded and
                        // columns with an empty literal are left out.
                        pom = HodnotaNaString(row_hodnoty[col], col.DataType);
                        if (pom.Length > 0)
                        {
                            if (pocet_polozek > 0)
                            {
                                polesample.Append(",");
                            }
                            polesample.Append(col.ColumnName);
                            if (pocet_polozek > 0)
                            {
                                polehodnot.Append(",");
                            }
                            polehodnot.Append(pom);
                            pocet_polozek++;
                        }
                    }
                }

                // With QUOTED_IDENTIFIER OFF the double-quoted text is a string literal, so double
                // quotes inside the values are doubled; single quotes already doubled by
                // HodnotaNaString stay as they are. The # prefix makes the target a temporary
                // table named after the source table.
                sw.Write("set @prikaz = \"INSERT INTO #{0} ({1}) VALUES ({2})\";", Nazev, polesample.ToString(), polehodnot.ToString().Replace("\"", "\"\""));
                sw.WriteLine("INSERT INTO s__davk_prikazy (prikaz,id_davky) VALUES (@prikaz,{0});", id_davky);
            }

            /// <summary>
            /// Vrátí příkaz INSERT pro založení nové věty tabulky do dávky
            /// </summary>
            public string VratNovyInsertDoDavky(DataRow row_hodnoty)
            {
                // Returns the same INSERT text that ZalozNovouVetuDoDavky2 stores in @prikaz,
                // without the double-quote doubling, so it can be stored as plain row data by
                // ZalozNoveVetyDoDavkyWithBulkInsert.
                StringBuilder polesample = new StringBuilder();
                StringBuilder polehodnot = new StringBuilder();
                string pom;
                int pocet_polozek = 0;
                foreach (DataColumn col in row_hodnoty.Table.Columns)
                {
                    if (!col.ColumnName.ToLower().Trim().Equals("razitko"))
                    {
                        pom = HodnotaNaString(row_hodnoty[col], col.DataType);
                        if (pom.Length > 0)
                        {
                            if (pocet_polozek > 0)
                            {
                                polesample.Append(",");
                            }
                            polesample.Append(col.ColumnName);
                            if (pocet_polozek > 0)
                            {
                                polehodnot.Append(",");
                            }
                            polehodnot.Append(pom);
                            pocet_polozek++;
                        }
                    }
                }

                return string.Format("INSERT INTO #{0} ({1}) VALUES ({2})", Nazev, polesample.ToString(), polehodnot.ToString());
            }

            /// <summary>
            /// Vrátí část příkazu INSERT INTO ... SELECT ... UNION ALL SELECT ...
            /// Pro první řádek skupiny vrací začátek příkazu se seznamem sloupců.
            /// </summary>
            /// <returns></returns>
            public string VratNovyInsertDoDavkyFast(DataRow rowHodnoty,bool firstLine)
            {
                // For the first row of a group returns "INSERT INTO #t (cols)" followed by "SELECT
                // vals"; for other rows only " UNION ALL SELECT vals". The column list comes only
                // from the first row, so later rows line up with it only when the same columns
                // give non-empty literals.
                StringBuilder polesample = new StringBuilder();
                StringBuilder polehodnot = new StringBuilder();
                string pom;
                int pocet_polozek = 0;
                foreach (DataColumn col in rowHodnoty.Table.Columns)
                {
                    if (!col.ColumnName.ToLower().Trim().Equals("razitko"))
                    {
                        pom = HodnotaNaString(rowHodnoty[col], col.DataType);
                        if (pom.Length > 0)
                        {
                            // Column names are collected only for the first row; for the other
                            // rows the loop just builds the value list.
                            if (firstLine)
                            {
                                if (pocet_polozek > 0)
                                {
                                    polesample.Append(",");
                                }
                                polesample.Append(col.ColumnName);
                            }
                            if (pocet_polozek > 0)
                            {
                                polehodnot.Append(",");
                            }
                            polehodnot.Append(pom);
                            pocet_polozek++;
                        }
                    }
                }

                // Example for a table t with columns a and b: the first row gives "INSERT INTO #t
                // (a,b)" and " SELECT 1,'x' " on the next line, and a following row gives " UNION
                // ALL" and " SELECT 2,'y'".
                if (firstLine)
                    return string.Format("INSERT INTO #{0} ({1})\n SELECT {2} ", Nazev, polesample.ToString(), polehodnot.ToString());
                else
                    return string.Format(" UNION ALL\n SELECT {0}", polehodnot.ToString());
            }

            /// <summary>
            /// Založí novou větu tabulky
            /// </summary>
            public int ZalozNovouVetu(DataRow row_hodnoty)
            {
                // Leaves out kod (except for r_strom) and razitko, so the code comes from the
                // server, and columns without a literal are left to the table's defaults. The new
                // code is read from the procedure's output parameter.
                StringBuilder polesample = new StringBuilder();
                StringBuilder polehodnot = new StringBuilder();
                string pom;
                int pocet_polozek = 0;
                foreach (DataColumn col in row_hodnoty.Table.Columns)
                {
                    string pn = col.ColumnName.Trim().ToLower();
                    // unikatni kod prirazuje vzdycky SQL Server
                    if (
                        pn != "kod" ||
                        (pn == "kod" && Nazev == "r_strom"))
                    {
                        if (pn != "razitko")
                        {
                            pom = HodnotaNaString(row_hodnoty[col], col.DataType);
                            if (pom.Length > 0)
                            {
                                if (pocet_polozek > 0)
                                {
                                    polesample.Append(",");
                                    polehodnot.Append(",");
                                }
                                else
                                {
                                    pocet_polozek++;
                                }
                                polesample.Append(col.ColumnName);
                                polehodnot.Append(pom);
                            }
                        }
                    }
                }
                SqlParameter[] sp;
                sp = AspeSQL.VratStoredParams("usp_ZalozVetu");
                sp[0].Value = Nazev;
                sp[1].Value = polesample.ToString();
                sp[2].Value = polehodnot.ToString();
                AspeSQL.ProvedProceduru("usp_ZalozVetu", sp);
                return (int)sp[3].Value; //kod
            }
        }
        #endregion

        /// <summary>
        /// Nastaví timeout příkazů na výchozí hodnotu
        /// </summary>
        public void TimeOutNastav()
        {
            // Calls the SQL overload with 600, so the timeout field returns to 600 and the
            // connection string is rebuilt.
            _sqlData.TimeOutNastav(600);
        }

        /// <summary>
        /// Nastaví timeout příkazů
        /// </summary>
        public void TimeOutNastav(int timeout)
        {
            // A positive timeout is kept, zero or negative falls back to 600, as
            // SQL.TimeOutNastav(int) decides.
            _sqlData.TimeOutNastav(timeout);
        }

        public void TimeOutReset()
        {
            _sqlData.TimeOutReset();
        }

        /// <summary>
        /// Převede hodnotu do SQL zápisu
        /// </summary>
        public string HodnotaNaString(object hodnota, Type stringT)
        {
            // Delegates to the static converter, which relies on the number format set by Tabulka
            // constructors.
            return Tabulka.HodnotaNaString(hodnota, stringT);
        }

        /// <summary>
        /// 9A:G.01
        /// </summary>
        /// <param name="nazev_tabulky"></param>
        /// <param name="pole"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataSet VratDataTabulky(string nazev_tabulky, string[] pole, string where)
        {
            // Registers the caller with the cached Tabulka, reads, and unregisters in finally, so
            // the count returns to its earlier value even when the query throws; the methods below
            // follow the same pattern.
            DataSet ds = null;
            Tabulka tab = PrihlasUzivateleDoTabulky(nazev_tabulky);
            try
            {
                ds = tab.VratVlastnosti(pole, where);
            }
            finally
            {
                OdhlasUzivateleZTabulky(ref tab);
            }
            return ds;
        }

        /// <summary>
        /// 9A:G.01
        /// </summary>
        /// <param name="nazev_tabulky"></param>
        /// <param name="pole"></param>
        /// <returns></returns>
        public DataSet VratDataTabulky(string nazev_tabulky, params string[] pole)
        {
            DataSet ds = null;
            Tabulka tab = PrihlasUzivateleDoTabulky(nazev_tabulky);
            try
            {
                ds = tab.VratVlastnosti(pole);
            }
            finally
            {
                OdhlasUzivateleZTabulky(ref tab);
            }
            return ds;
        }

        /// <summary>
        /// 9A:G.01
        /// </summary>
        /// <param name="pole"></param>
        /// <param name="nazev_tabulky"></param>
        /// <param name="podminka"></param>
        /// <returns></returns>
        public object VratHodnotu(string pole, string nazev_tabulky, string podminka)
        {
            Tabulka tab = PrihlasUzivateleDoTabulky(nazev_tabulky);
            try
            {
                return tab.VratHodnotu(pole, podminka);
            }
            finally
            {
                OdhlasUzivateleZTabulky(ref tab);
            }
        }


        /// <summary>
        /// 9A:G.01
        /// </summary>
        /// <param name="pole"></param>
        /// <param name="nazev_tabulky"></param>
        /// <returns></returns>
        public object VratHodnotu(string pole, string nazev_tabulky)
        {
            Tabulka tab = PrihlasUzivateleDoTabulky(nazev_tabulky);
            try
            {
                return tab.VratHodnotu(pole);
            }
            finally
            {
                OdhlasUzivateleZTabulky(ref tab);
            }
        }

        /// <summary>
        /// Empties the table cache; Tabulka objects already held by running calls keep working, and
        /// the next request creates a fresh one, which also rebuilds its default row template.
        /// </summary>
        public void ClearTabulky()
        {
            _tabulky.Clear();
        }


        /// <summary>
        /// 9A:G.01
        /// </summary>
        /// <param name="prikaz"></param>
        /// <param name="nazev_tabulky"></param>
        /// <param name="podminka"></param>
        /// <returns></returns>
        public object ProvedPrikaz(string prikaz, string nazev_tabulky, string podminka)
        {
            Tabulka tabulka = PrihlasUzivateleDoTabulky(nazev_tabulky);
            try
            {
                return tabulka.ProvedPrikaz(prikaz, podminka);
            }
            finally
            {
                OdhlasUzivateleZTabulky(ref tabulka);
            }
        }


        /// <summary>
        /// 9A:G.01
        /// </summary>
        /// <param name="prikaz"></param>
        /// <param name="nazev_tabulky"></param>
        /// <returns></returns>
        public object ProvedPrikaz(string prikaz, string nazev_tabulky)
        {
            Tabulka tabulka = PrihlasUzivateleDoTabulky(nazev_tabulky);
            try
            {
                // Passes an empty condition, so the SELECT has no WHERE clause.
                return tabulka.ProvedPrikaz(prikaz, "");
            }
            finally
            {
                OdhlasUzivateleZTabulky(ref tabulka);
            }
        }
        /// <summary>
        /// provede SQL dotaz, který není vázán na konkrétní tabulku
        /// </summary>
        /// <param name="prikaz"></param>
        /// <param name="nazev_tabulky"></param>
        /// <returns></returns>
        public object ProvedObecnyPrikaz(string prikaz, string nazev_tabulky)
        {
            Tabulka tabulka = PrihlasUzivateleDoTabulky(nazev_tabulky);
            try
            {
                // Registration only satisfies Tabulka's check; the command runs as given and is
                // not limited to nazev_tabulky.
                return tabulka.ProvedPrikaz(prikaz);
            }
            finally
            {
                OdhlasUzivateleZTabulky(ref tabulka);
            }
        }

        public void ProvedProceduru(string nazev_procedury, SqlParameter[] parametry)
        {
            // The procedure and command pass-throughs from here on skip table registration and go
            // straight to the shared SQL object.
            AspeSQL.ProvedProceduru(nazev_procedury, parametry);
        }

        public DataSet ProvedProceduruVracejiciData(string nazev_procedury, SqlParameter[] parametry)
        {
            return AspeSQL.ProvedProceduruVracejiciData(nazev_procedury, parametry);
        }
        public DataSet ProvedPrikazVracejiciData(string prikaz, SqlParameter[] parametry)
        {
            return AspeSQL.ProvedPrikazVracejiciData(prikaz, parametry);
        }

        public DataSet ProvedPrikazVracejiciData(string prikaz)
        {
            return ProvedPrikazVracejiciData(prikaz, null);
        }

        public SqlDataReader ProvedPrikazVracejiciReader(string prikaz, SqlParameter[] parametry)
        {
            return AspeSQL.ProvedPrikazVracejiciReader(prikaz, parametry);
        }

        public SqlDataReader ProvedPrikazVracejiciReader(string prikaz)
        {
            return ProvedPrikazVracejiciReader(prikaz, null);
        }

        public object ProvedPrikazVracejiciHodnotu(string prikaz, SqlParameter[] parametry)
        {
            return AspeSQL.ProvedPrikazVracejiciHodnotu(prikaz, parametry);
        }

        public object ProvedPrikazVracejiciHodnotu(string prikaz)
        {
            return ProvedPrikazVracejiciHodnotu(prikaz, null);
        }
        public SqlDataReader ProvedProceduruVracejiciReader(string nazev_procedury, SqlParameter[] parametry)
        {
            return AspeSQL.ProvedProceduruVracejiciReader(nazev_procedury, parametry);
        }
        public SqlDataReader ProvedProceduruVracejiciReader(string nazev_procedury)
        {
            return AspeSQL.ProvedProceduruVracejiciReader(nazev_procedury);
        }
        public object ProvedProceduruVracejiciHodnotu(string nazev_procedury)
        {
            return AspeSQL.ProvedProceduruVracejiciHodnotu(nazev_procedury);
        }
        public object ProvedProceduruVracejiciHodnotu(string nazev_procedury, SqlParameter[] parametry)
        {
            return AspeSQL.ProvedProceduruVracejiciHodnotu(nazev_procedury, parametry);
        }

        /// <summary>
        /// Vrátí data z tabulek sloučenými prostřednictvím stanovených vazeb
        /// </summary>
        /// <param name="hlavni_tabulka"></param>
        /// <param name="pole"></param>
        /// <param name="vazby"></param>
        /// <param name="podminka"></param>
        /// <param name="trideni"></param>
        /// <param name="max_pocet_vracenych_vet"></param>
        /// <returns></returns>
        public DataSet VratData(string hlavni_tabulka, Struct.POLE_TABULKY[] pole, Struct.VAZBA_TABULEK[] vazby, string podminka, string trideni, int max_pocet_vracenych_vet)
        {
            // Reads the field separator from g_param first; ProvedPrikaz returns the first column
            // of the first row, and ToString fails if there is none. Fields are sent as
            // "name<sep>alias" entries and links as "main<sep>referenced" entries, each list
            // joined by ";", to usp_VratData_new.
            string rozdelovac = AspeSQL.ProvedPrikaz("select rozdelovac from g_param").ToString().Trim();
            int i0;
            StringBuilder sb_pole = new StringBuilder();
            // The array is sized before filling: 6 slots minus one each for an empty podminka, an
            // empty trideni and max -1. Example: podminka "", trideni "nazev" and max -1 give 4
            // slots: @tabulka, @pole, @vazby, @trideni.
            int pocet_param = 6;
            if (podminka == "")
            {
                pocet_param--;
            }
            if (trideni == "")
            {
                pocet_param--;
            }
            if (max_pocet_vracenych_vet == -1)
            {
                pocet_param--;
            }
            SqlParameter[] pskparam = new SqlParameter[pocet_param];
            int xi = 0;
            pskparam[xi] = new SqlParameter("@tabulka", SqlDbType.VarChar, 50);
            // xi++ after each assignment moves to the next slot, so the parameters appear in the
            // fixed order tabulka, pole, vazby, then whichever optional ones are present.
            pskparam[xi++].Value = hlavni_tabulka;

            foreach (Struct.POLE_TABULKY pt in pole)
            {
                string polealias = pt.alias.Trim();
                // An empty alias defaults to the part after the first dot: "t.nazev" gives
                // "nazev"; a name without a dot gets IndexOf -1 and keeps the whole name.
                if (polealias == "")
                {
                    i0 = pt.jmeno.IndexOf(".");
                    polealias = pt.jmeno.Substring(i0 + 1);
                }
                sb_pole.AppendFormat("{0}{1}{2};", pt.jmeno, rozdelovac, polealias);
            }
            // Called with ';' on a list whose every entry ends with ';'.
            Tools.StringBuilderTrimEnd(ref sb_pole, ';');
            pskparam[xi] = new SqlParameter("@pole", SqlDbType.VarChar, 8000);
            pskparam[xi++].Value = sb_pole.ToString();

            sb_pole = new StringBuilder();
            foreach (Struct.VAZBA_TABULEK v in vazby)
            {
                sb_pole.AppendFormat("{0}{1}{2};", v.pole_tabulky_hlavni, rozdelovac, v.pole_tabulky_odkazovane);
            }
            Tools.StringBuilderTrimEnd(ref sb_pole, ';');
            pskparam[xi] = new SqlParameter("@vazby", SqlDbType.VarChar, 8000);
            pskparam[xi++].Value = sb_pole.ToString();

            podminka = podminka.Trim();
            if (podminka.Length > 0)
            {
                pskparam[xi] = new SqlParameter("@podminka", SqlDbType.VarChar, 8000);
                pskparam[xi++].Value = podminka;
            }

            trideni = trideni.Trim();
            if (trideni.Length > 0)
            {
                pskparam[xi] = new SqlParameter("@trideni", SqlDbType.VarChar, 8000);
                pskparam[xi++].Value = trideni;
            }

            // -1 means no row limit; any other value, 0 included, is sent as @pocet_vracenych_vet.
            if (max_pocet_vracenych_vet != -1)
            {
                pskparam[xi] = new SqlParameter("@pocet_vracenych_vet", SqlDbType.Int);
                pskparam[xi++].Value = max_pocet_vracenych_vet;
            }
            return AspeSQL.ProvedProceduruVracejiciData("usp_VratData_new", pskparam);
        }

        /// <summary>
        /// Vrací data z tabulek sloučenými prostřednictvím stanovených vazeb
        /// </summary>
        /// <returns>DataSet s tabulkou</returns>
        public DataSet VratData(string hlavni_tabulka, Struct.POLE_TABULKY[] pole, Struct.VAZBA_TABULEK[] vazby, string podminka, int max_pocet_vracenych_vet)
        {
            // Passes an empty sort text, so @trideni is left out of the parameters.
            return VratData(hlavni_tabulka, pole, vazby, podminka, "", max_pocet_vracenych_vet);
        }

        /// <summary>
        /// Vrací data z tabulek sloučenými prostřednictvím stanovených vazeb
        /// </summary>
        /// <returns>DataSet s tabulkou</returns>
        public DataSet VratData(string hlavni_tabulka, Struct.POLE_TABULKY[] pole, Struct.VAZBA_TABULEK[] vazby, int max_pocet_vracenych_vet)
        {
            return VratData(hlavni_tabulka, pole, vazby, "", "", max_pocet_vracenych_vet);
        }
        /// <summary>
        /// Vrací data z tabulek sloučenými prostřednictvím stanovených vazeb
        /// </summary>
        /// <returns>DataSet s tabulkou</returns>
        public DataSet VratData(string hlavni_tabulka, Struct.POLE_TABULKY[] pole, Struct.VAZBA_TABULEK[] vazby)
        {
            // Empty condition and sort text and -1 leave only the three mandatory parameters.
            return VratData(hlavni_tabulka, pole, vazby, "", "", -1);
        }
        /// <summary>
        /// Založí nové věty tabulek v nové transakci
        /// </summary>
        public int[][] ZalozNovouVetu(DataSet ds_hodnoty)
        {
            // Each table gets its own new transaction, as the two-argument overload does when
            // NovaTransakce is true.
            return ZalozNovouVetu(ds_hodnoty, true);
        }

        /// <summary>
        /// Naplní dávku
        /// </summary>
        /// <param name="ds_hodnoty"></param>
        /// <param name="NovaTransakce"></param>
        /// <param name="id_davky"></param>
        [Obsolete("Pouzivat variantu s ZalozNoveVetyDoDavkyWithBulkInsert")]
        public void ZalozNoveVetyDoDavky(DataSet ds_hodnoty, bool NovaTransakce, int id_davky)
        {
            // Inserts every row of every table with one usp_ZalozVetuDoDavky call per row; the
            // calls run in the caller's transaction when one is open.
            if ((ds_hodnoty.Tables.Count > 0))
            {
                Tabulka tabulka;
                for (int i = 0; i < ds_hodnoty.Tables.Count; i++)
                {
                    DataTable dt = ds_hodnoty.Tables[i];
                    tabulka = PrihlasUzivateleDoTabulky(dt.TableName);
                    try
                    {                        
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            tabulka.ZalozNovouVetuDoDavky(dt.Rows[j], id_davky);
                        }
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        OdhlasUzivateleZTabulky(ref tabulka);
                    }
                }
            }
        }

        /// <summary>
        /// Naplní dávku s použitím Bulk Insert.
        /// </summary>
        /// <param name="ds_hodnoty"></param>
        /// <param name="NovaTransakce"></param>
        /// <param name="id_davky"></param>
        public void ZalozNoveVetyDoDavkyWithBulkInsert(DataSet ds_hodnoty, bool NovaTransakce, int id_davky)
        {
            // Collects one INSERT text per source row into an in-memory table shaped like
            // s__davk_prikazy, leaving id null, and copies it in a single bulk operation at the
            // end. BulkInsertData opens its own connection, so the copy is outside any open
            // transaction; with no tables the copy still runs with zero rows.
            Tabulka tabulka;
            int i, j;
            DataTable dtSink;
            DataTable dtSource;


            dtSink = new DataTable();
            dtSink.TableName = "s__davk_prikazy";
            // The column order id, id_davky, prikaz matters because the bulk copy matches columns
            // by ordinal.
            dtSink.Columns.Add("id", typeof(int));
            dtSink.Columns.Add("id_davky", typeof(int));
            dtSink.Columns.Add("prikaz", typeof(string));


            if ((ds_hodnoty.Tables.Count > 0))
            {
                for (i = 0; i < ds_hodnoty.Tables.Count; i++)
                {

                    dtSource = ds_hodnoty.Tables[i];

                    tabulka = PrihlasUzivateleDoTabulky(dtSource.TableName);

                    for (j = 0; j < dtSource.Rows.Count; j++)
                    {
                        // Each row becomes a full INSERT text for the # table named after the
                        // source table, with razitko excluded.
                        string prikaz = tabulka.VratNovyInsertDoDavky(dtSource.Rows[j]);
                        DataRow newRow = dtSink.NewRow();
                        newRow["id_davky"] = id_davky;
                        newRow["prikaz"] = prikaz;
                        dtSink.Rows.Add(newRow);
                    }

                    OdhlasUzivateleZTabulky(ref tabulka);
                }
            }
            BulkInsertData(dtSink);
        }

        /// <summary>
        /// Sestaví skript s příkazy INSERT nových vět. Věty jsou slučovány po skupinách
        /// (nejvýše 10 vět) do jednoho příkazu INSERT ... SELECT ... UNION ALL.
        /// </summary>
        /// <param name="ds_hodnoty"></param>
        /// <returns>Text SQL skriptu</returns>
        public string SestavInsertNovychVet(DataSet ds_hodnoty)
        {
            // Builds text only and executes nothing. Each table restarts the grouping, and each
            // row's fragment is appended on its own line.
            Tabulka tabulka;            
            int i, j;
            DataTable dtSource;
            StringBuilder insertScript = new StringBuilder();

            if ((ds_hodnoty.Tables.Count > 0))
            {
                for (i = 0; i < ds_hodnoty.Tables.Count; i++)
                {                    
                    dtSource = ds_hodnoty.Tables[i];
                    tabulka = PrihlasUzivateleDoTabulky(dtSource.TableName);
                    bool isLast = false;
                    int rowCount = dtSource.Rows.Count;
                    int incCount = 1;
                    for (j = 0; j < rowCount; j++)
                    {

                        // incCount counts 1 to 10 inside a group; incCount 1 starts a new INSERT,
                        // and the counter resets after the tenth row or the table's last row.
                        // Example: 23 rows give INSERTs starting at rows 0, 10 and 20 with 10, 10
                        // and 3 SELECTs.
                        isLast = (j == rowCount - 1);
                        string prikaz = tabulka.VratNovyInsertDoDavkyFast(dtSource.Rows[j], (incCount==1));
                        insertScript.AppendLine(prikaz);

                        if ((incCount == 10)  || isLast)
                        {
                            incCount = 1;
                        }
                        else incCount++;
                    }

                    OdhlasUzivateleZTabulky(ref tabulka);
                }
            }
            return insertScript.ToString();
        }

        /// <summary>
        /// Writes the builder's text to fileName, replacing any existing content, with the
        /// StreamWriter default encoding.
        /// </summary>
        private void DumpToFile(StringBuilder sb, string fileName)
        {
            StreamWriter swr = new StreamWriter(fileName);
            swr.Write(sb.ToString());
            swr.Flush();
            swr.Close();
        }

        /// <summary>
        /// Naplní dávku pomocí dočasného SQL skriptu
        /// </summary>
        /// <param name="ds_hodnoty"></param>
        /// <param name="NovaTransakce"></param>
        /// <param name="id_davky"></param>
        public void ZalozNoveVetyDoDavky2(DataSet ds_hodnoty, bool NovaTransakce, int id_davky)
        {
            // Writes a script into a new temporary file, then reopens it and runs it through
            // ExecuteSqlScriptFile on ConnectStr, outside any caller transaction. With no tables
            // in the DataSet the file stays empty and is still executed.
            Tabulka tabulka = null;
            int i, j;
            FileStream fs;

            string templ = System.IO.Path.GetTempFileName();

            fs = new FileStream(templ, FileMode.Create);

            int groupCount = 0;
            // Encoding.Default is the system ANSI code page. Disposing sw in the finally also
            // closes fs beneath it, so the later fs.Close finds it already closed.
            TextWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
            try
            {
                if ((ds_hodnoty.Tables.Count > 0))
                {
                    // These two header lines come once at the top of the script, before the
                    // statements ZalozNovouVetuDoDavky2 writes for each row.
                    sw.WriteLine("SET QUOTED_IDENTIFIER OFF");
                    sw.WriteLine("declare @prikaz as varchar(max)");

                    for (i = 0; i < ds_hodnoty.Tables.Count; i++)
                    {
                        DataTable dt = ds_hodnoty.Tables[i];
                        tabulka = PrihlasUzivateleDoTabulky(dt.TableName);
                        try
                        {
                            for (j = 0; j < dt.Rows.Count; j++)
                            {
                                tabulka.ZalozNovouVetuDoDavky2(dt.Rows[j], id_davky, sw);
                                groupCount++;
                                // A GO follows every 100th row and another closes each table, and
                                // groupCount restarts per table. Example: 250 rows give batches of
                                // 100, 100 and 50.
                                if (groupCount == 100)
                                {
                                    groupCount = 0;
                                    sw.WriteLine("GO");
                                }
                            }
                            groupCount = 0;
                            sw.WriteLine("GO");
                        }
                        catch
                        {
                            throw;
                        }
                        finally
                        {
                            OdhlasUzivateleZTabulky(ref tabulka);
                        }
                    }
                }
            }
            finally
            {
                if (sw != null)
                {
                    sw.Dispose();
                }
            }
            fs.Close();

            // The same path is opened again for reading so the script runner receives the finished
            // text from the start.
            fs = new FileStream(templ, FileMode.Open);

            AspeSQL.ExecuteSqlScriptFile(fs);
        }


        /// <summary>
        /// Založí nové věty tabulky a vrátí jejich kódy
        /// </summary>
        public int[] ZalozNovouVetu(DataTable tab, bool NovaTransakce)
        {
            // With NovaTransakce the whole table is inserted in one transaction; on any failure it
            // is rolled back and the exception rethrown, so the array is returned only when every
            // row succeeded. Without it the rows join the caller's transaction or run one by one.
            // kody[i] belongs to tab.Rows[i].
            Tabulka tabulka;
            int[] kody = null;
            kody = new int[tab.Rows.Count];
            tabulka = PrihlasUzivateleDoTabulky(tab.TableName);
            try
            {
                if (NovaTransakce)
                {
                    ZacniTransakci();
                }
                for (int i = 0; i < tab.Rows.Count; i++)
                {
                    kody[i] = tabulka.ZalozNovouVetu(tab.Rows[i]);
                }
                if (NovaTransakce)
                {
                    PotvrdTransakci();
                }
            }
            catch
            {
                if (NovaTransakce)
                {
                    ZrusTransakci();
                }
                throw;
            }
            finally
            {
                OdhlasUzivateleZTabulky(ref tabulka);
            }

            return kody;
        }

        /// <summary>
        /// Založí nové věty tabulky a vrátí jejich kódy
        /// </summary>
        public int[] ZalozNovouVetu(DataView dv, bool NovaTransakce)
        {
            // Same as the DataTable form but over the view's filtered and sorted rows, so kody[i]
            // belongs to dv[i] and rows hidden by the filter are not inserted.
            Tabulka tabulka;
            int[] kody = null;
            kody = new int[dv.Count];
            tabulka = PrihlasUzivateleDoTabulky(dv.Table.TableName);
            try
            {
                if (NovaTransakce)
                {
                    ZacniTransakci();
                }
                for (int i = 0; i < dv.Count; i++)
                {
                    kody[i] = tabulka.ZalozNovouVetu(dv[i].Row);
                }
                if (NovaTransakce)
                {
                    PotvrdTransakci();
                }
            }
            catch
            {
                if (NovaTransakce)
                {
                    ZrusTransakci();
                }
                throw;
            }
            finally
            {
                OdhlasUzivateleZTabulky(ref tabulka);
            }

            return kody;
        }

        /// <summary>
        /// Založí nové věty tabulky a zapíše do nich skutečné kódy
        /// </summary>
        public void ZalozNovouVetuAVratSkutecneKody(DataTable tab, bool NovaTransakce)
        {
            // Writes each new code into the row's kod column right after that row's insert, so the
            // table needs a writable kod column; otherwise the same transaction rules as the
            // DataTable overload apply.
            Tabulka tabulka;
            tabulka = PrihlasUzivateleDoTabulky(tab.TableName);
            try
            {
                if (NovaTransakce)
                {
                    ZacniTransakci();
                }
                for (int i = 0; i < tab.Rows.Count; i++)
                {
                    tab.Rows[i]["kod"] = tabulka.ZalozNovouVetu(tab.Rows[i]);
                }
                if (NovaTransakce)
                {
                    PotvrdTransakci();
                }
            }
            catch
            {
                if (NovaTransakce)
                {
                    ZrusTransakci();
                }
                throw;
            }
            finally
            {
                OdhlasUzivateleZTabulky(ref tabulka);
            }
        }

        /// <summary>
        /// With NovaTransakce each table gets its own transaction, so a failure in a later table
        /// rolls back only that table while earlier tables stay committed. Returns null for a
        /// DataSet without tables, otherwise kody[table][row].
        /// </summary>
        public int[][] ZalozNovouVetu(DataSet ds_hodnoty, bool NovaTransakce)
        {
            Tabulka tabulka;
            int[][] kody = null;
            if ((ds_hodnoty.Tables.Count > 0))
            {
                kody = new int[ds_hodnoty.Tables.Count][];
                for (int i = 0; i < ds_hodnoty.Tables.Count; i++)
                {
                    int j;
                    DataTable dt = ds_hodnoty.Tables[i];
                    tabulka = PrihlasUzivateleDoTabulky(dt.TableName);
                    try
                    {
                        if (NovaTransakce)
                        {
                            ZacniTransakci();
                        }
                        kody[i] = new int[dt.Rows.Count];
                        for (j = 0; j < dt.Rows.Count; j++)
                        {
                            kody[i][j] = tabulka.ZalozNovouVetu(dt.Rows[j]);
                        }
                        if (NovaTransakce)
                        {
                            PotvrdTransakci();
                        }
                    }
                    catch
                    {
                        if (NovaTransakce)
                        {
                            ZrusTransakci();
                        }
                        throw;
                    }
                    finally
                    {
                        OdhlasUzivateleZTabulky(ref tabulka);
                    }
                }
            }
            return kody;
        }

        /// <summary>
        /// Returns the stored stamp bytes for a kod, or null when the column holds DBNull; the read
        /// goes through VratHodnotu with the condition kod=&lt;n&gt;.
        /// </summary>
        private byte[] VratRazitko(string JmenoTabulky, int kod)
        {
            byte[] razitko = null;
            object obj_razitko = VratHodnotu("razitko", JmenoTabulky, "kod=" + kod.ToString());
            if (obj_razitko != System.DBNull.Value)
            {
                razitko = (byte[])obj_razitko;
            }
            return razitko;
        }

        /// <summary>
        /// замена новых ключей (отрицательных в наборе данных полученных по запросу селэкт) на реальные созданные новыми строки в таблице
        /// 
        /// </summary>
        /// <param name="dt">Данные в которых надо заменить новые ключи на реальные</param>
        /// <param name="newOne">Массив реальных коодов</param>
        public void ReplaceNewNegativeWithReal(DataTable dt, int[] newOne)
        {
            // newOne must follow dt.Rows order and be at least as long. The first pass writes the
            // real code into each row's kod and records every negative placeholder; the second
            // fixes k_predch values pointing at a placeholder. Example: rows kod -1 and -2, the
            // second with k_predch -1, newOne {101, 102}: kods become 101 and 102, and the second
            // row gets k_predch 101.
            SortedList slNegatives = new SortedList();
            int i = 0;
            string newOneStr;
            // BeginLoadData suspends notifications, index maintenance and constraints while kod
            // values are rewritten; EndLoadData turns them back on.
            dt.BeginLoadData();
            foreach (DataRow tmp in dt.Rows)
            {
                int oldOne = (int)tmp["kod"];
                if (oldOne < 0)
                {
                    // Add throws if two rows carry the same negative placeholder.
                    slNegatives.Add(oldOne, newOne[i]);
                }
                tmp["kod"] = newOne[i];

                i += 1;
            }
            i = 0; // prochazime znovu, abychom nebrali negativy, ktere se teprve nahrazuji
            foreach (DataRow tmp in dt.Rows)
            {
                if ((tmp["k_predch"] != System.DBNull.Value) && ((int)tmp["k_predch"] < 0))
                {
                    int oldOne = (int)tmp["k_predch"];

                    // The SortedList indexer returns null for an unknown key, so a negative
                    // k_predch that is no placeholder of this table is left untouched.
                    if (slNegatives[oldOne] != null)
                    {
                        newOneStr = string.Format("UPDATE {0} SET k_predch={1} from {0} where kod ='{2}'",
                            dt.TableName, slNegatives[oldOne], tmp["kod"]);

                        // Runs through ProvedObecnyPrikaz, so the update joins the caller's open
                        // transaction when there is one; the in-memory row is updated right after.
                        ProvedObecnyPrikaz(newOneStr, dt.TableName);
                        tmp["k_predch"] = slNegatives[oldOne];
                    }
                }
            }
            dt.EndLoadData();
        }

        /// <summary>
        /// Založí věty s relacemi v nové transakci.
        /// </summary>
        public int[][] ZalozNoveVetySRelaci(DataSet ds_hodnoty)
        {
            return ZalozNoveVetySRelaci(ds_hodnoty, true);
        }

        /// <summary>
        /// Založí větu tabulky včetně vazeb s dalšími tabulkami
        /// </summary>
        public int[][] ZalozNoveVetySRelaci(DataSet ds_hodnoty, bool NovaTransakce)
        {
            // Tables are handled in DataSet order, and a parent table copies its real codes into
            // its child rows before the child table is reached, so parents must come before their
            // children in ds_hodnoty.Tables. Unchanged rows count as already stored and keep their
            // kod; every other row goes through ZalozNovouVetuStrict.
            int[][] kody = null;
            if ((ds_hodnoty.Tables.Count > 0))
            {
                kody = new int[ds_hodnoty.Tables.Count][];
                for (int i = 0; i < ds_hodnoty.Tables.Count; i++)
                {
                    int j;
                    DataTable dt = ds_hodnoty.Tables[i];
                    Tabulka tabulka = PrihlasUzivateleDoTabulky(dt.TableName);
                    // Outside r_strom a k_predch column means codes are remapped by
                    // ReplaceNewNegativeWithReal; r_strom sends its own kod and k_predch with the
                    // insert.
                    bool containKprevCol = dt.Columns.Contains("k_predch") && (dt.TableName != "r_strom");

                    try
                    {
                        if (NovaTransakce)
                        {
                            ZacniTransakci();
                        }
                        kody[i] = new int[dt.Rows.Count];
                        for (j = 0; j < dt.Rows.Count; j++)
                        {
                            // An Unchanged row's kod is cast with (int), so it must hold a value.
                            if (dt.Rows[j].RowState == DataRowState.Unchanged)
                            {
                                kody[i][j] = (int)dt.Rows[j]["kod"];
                            }
                            else
                            {
                                kody[i][j] = tabulka.ZalozNovouVetuStrict(dt.Rows[j]);
                            }
                        }
                        // Only the first column pair of each relation is used. newkod walks
                        // dt.Rows in the same order as kody[i], so each parent gets its own real
                        // code, which is then copied into each child's foreign key; a parent
                        // without children is skipped here and keeps its key.
                        if (dt.ChildRelations.Count > 0)
                        {
                            foreach (DataRelation dr in dt.ChildRelations)
                            {
                                int newkod = 0;
                                string childKeyColName = dr.ChildColumns[0].ColumnName;
                                string parentKeyColName = dr.ParentColumns[0].ColumnName;

                                foreach (DataRow dr1 in dt.Rows)
                                {
                                    foreach (DataRow dr2 in dr1.GetChildRows(dr))
                                    {
                                        dr1[parentKeyColName] = kody[i][newkod];
                                        dr2[childKeyColName] = dr1[parentKeyColName];
                                    }
                                    newkod++;
                                }

                            }
                        }
                        else
                        {
                            if (!containKprevCol
                                )    // jestlize je tam sloupce k_predch - pak se vypocitavaji novy kody v ReplaceNewNegativeWithReal
                            {
                                for (j = 0; j < dt.Rows.Count; j++)
                                {
                                    dt.Rows[j]["kod"] = kody[i][j];
                                }
                            }
                        }
                        if (containKprevCol)
                        {
                            // Runs after the relation handling, writing real codes to kod and
                            // fixing k_predch references both in memory and in the database.
                            ReplaceNewNegativeWithReal(dt, kody[i]);
                        }
                        if (NovaTransakce)
                        {
                            PotvrdTransakci();
                        }
                    }
                    catch
                    {
                        if (NovaTransakce)
                        {
                            ZrusTransakci();
                        }
                        throw;
                    }
                    finally
                    {
                        OdhlasUzivateleZTabulky(ref tabulka);
                    }
                }
            }
            return kody;
        }

        /// <summary>
        /// Looks up rows whose pole equals the text of hodnota_source with trailing whitespace
        /// trimmed and quotes doubled, so "a'b " becomes the condition pole = 'a''b'. Returns null
        /// for DBNull input or no match, otherwise the DataSet with all columns.
        /// </summary>
        private DataSet __ExistujiciUdaje(string tabulka, string pole, object hodnota_source)
        {
            DataSet ds_data = null;
            if (hodnota_source != System.DBNull.Value)
            {
                string podminka = string.Format("{0} = '{1}'", pole, hodnota_source.ToString().TrimEnd(null).Replace("'", "''"));
                ds_data = VratDataTabulky(tabulka, new[] { "*" }, podminka);
            }
            if (ds_data != null && ds_data.Tables.Count > 0 && ds_data.Tables[0].Rows.Count > 0)
            {
                return ds_data;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Vrátí kód existující věty s hledanou hodnotou, jinak založí novou větu.
        /// </summary>
        /// <param name="tabulka"></param>
        /// <param name="hledane_pole"></param>
        /// <param name="hledana_hodnota"></param>
        /// <param name="ht">Hodnoty dalších sloupců nové věty</param>
        /// <param name="NovaTransakce"></param>
        /// <returns></returns>
        /// <remarks>Pokud v tabulce existuje vet\v, ktera odkazuje na v\v&#283;tv, pak se ji ponechava, jinak je zalo&#382;ena nova v\v&#283;tv</remarks>
        public object VytvorNeboVratNavazujici(string tabulka, string hledane_pole, string hledana_hodnota, Hashtable ht, bool NovaTransakce)
        {
            // hledana_hodnota must not be null, since its ToString and TrimEnd are used. The
            // lookup runs before the blank check, but a value empty after trimming trailing spaces
            // always yields DBNull. A match returns the first matching row's kod; otherwise a new
            // row is built and its code returned.
            object vysledek = System.DBNull.Value;
            DataSet ds_data;
            bool zalozNovou = (ds_data = __ExistujiciUdaje(tabulka, hledane_pole, hledana_hodnota)) == null;
            if (hledana_hodnota.TrimEnd(' ').Length > 0)
            {
                if (zalozNovou)
                {
                    // The new row starts from the table's default template, then takes ht's column
                    // values, and the trimmed search value is written last, so it wins over an ht
                    // entry for the same column.
                    ds_data = VytvorDefaultniVetu(tabulka);
                    foreach (DictionaryEntry de in ht)
                    {
                        ds_data.Tables[0].Rows[0][(string)de.Key] = de.Value;
                    }
                    ds_data.Tables[0].Rows[0][hledane_pole] = hledana_hodnota.TrimEnd(' ');
                    // The single row of the single table is inserted, and [0][0] picks its new
                    // code.
                    vysledek = ZalozNovouVetu(ds_data, NovaTransakce)[0][0];
                }
                else
                {
                    vysledek = (int)ds_data.Tables[0].Rows[0]["kod"];
                }
            }
            else
            {
                vysledek = System.DBNull.Value;
            }
            return vysledek;
        }

        /// <summary>
        /// Smaže uvedené věty v databázi.
        /// </summary>
        /// <param name="ds_vety"></param>
        /// <remarks>Kontroluje se sloupec <b>razitko</b>.</remarks>
        public void SmazVety(DataSet ds_vety)
        {
            SmazVety(ds_vety, true);
        }

        /// <summary>
        /// Smaže uvedené věty v databázi.
        /// </summary>
        /// <param name="ds_vety"></param>
        /// <param name="NovaTransakce"></param>
        /// <remarks>Kontroluje se sloupec <b>razitko</b>.</remarks>
        public void SmazVety(DataSet ds_vety, bool NovaTransakce)
        {
            // Deletes row by row through Tabulka.SmazVetu, each table in its own transaction when
            // NovaTransakce is set; a row without razitko throws, which rolls back that table's
            // transaction.
            if ((ds_vety.Tables.Count > 0))
            {
                Tabulka tabulka;
                for (int i = 0; i < ds_vety.Tables.Count; i++)
                {
                    int j;
                    DataTable dt = ds_vety.Tables[i];
                    tabulka = PrihlasUzivateleDoTabulky(dt.TableName);
                    try
                    {
                        if (NovaTransakce)
                        {
                            ZacniTransakci();
                        }
                        for (j = 0; j < dt.Rows.Count; j++)
                        {
                            tabulka.SmazVetu(dt.Rows[j]);
                        }
                        if (NovaTransakce)
                        {
                            PotvrdTransakci();
                        }
                    }
                    catch (Exception)
                    {
                        if (NovaTransakce)
                        {
                            ZrusTransakci();
                        }
                        throw;
                    }
                    finally
                    {
                        OdhlasUzivateleZTabulky(ref tabulka);
                    }
                }
            }
        }

        /// <summary>
        /// Aktualizuje věty v nové transakci
        /// </summary>
        /// <param name="ds_hodnoty"></param>
        /// <remarks>Aktualizace</remarks>

        public void AktualizujVety(DataSet ds_hodnoty)
        {
            AktualizujVety(ds_hodnoty, true);
        }
        /// <summary>
        /// Aktualizuje věty
        /// </summary>
        /// <param name="ds_hodnoty"></param>
        /// <param name="NovaTransakce"></param>
        /// <remarks>Aktualizace</remarks>

        public void AktualizujVety(DataSet ds_hodnoty, bool NovaTransakce)
        {
            // Same per-table transaction pattern as SmazVety; rows that give no SET list, stamp or
            // condition are skipped without error by Tabulka.AktualizujVetu.
            if ((ds_hodnoty.Tables.Count > 0))
            {
                Tabulka tabulka;
                for (int i = 0; i < ds_hodnoty.Tables.Count; i++)
                {
                    int j;
                    DataTable dt = ds_hodnoty.Tables[i];
                    tabulka = PrihlasUzivateleDoTabulky(dt.TableName);
                    try
                    {
                        if (NovaTransakce)
                        {
                            ZacniTransakci();
                        }
                        for (j = 0; j < dt.Rows.Count; j++)
                        {
                            tabulka.AktualizujVetu(dt.Rows[j]);
                        }
                        if (NovaTransakce)
                        {
                            PotvrdTransakci();
                        }
                    }
                    catch
                    {
                        if (NovaTransakce)
                        {
                            ZrusTransakci();
                        }
                        throw;
                    }
                    finally
                    {
                        OdhlasUzivateleZTabulky(ref tabulka);
                    }
                }
            }
        }
        public void AktualizujVety_VyhovujiciPodmince(DataSet ds_hodnoty, string podminka)
        {
            AktualizujVety_VyhovujiciPodmince(ds_hodnoty, true, podminka);
        }

        /// <summary>
        /// Aktualizuje věty, které navíc vyhovují podmínce
        /// </summary>
        /// <param name="ds_hodnoty"></param>
        /// <param name="NovaTransakce"></param>
        /// <param name="podminka"></param>
        /// <remarks>Aktualizace</remarks>

        public void AktualizujVety_VyhovujiciPodmince(DataSet ds_hodnoty, bool NovaTransakce, string podminka)
        {
            // The same podminka is added to every row's key condition in every table, and an empty
            // podminka makes each row a no-op.
            if ((ds_hodnoty.Tables.Count > 0))
            {
                Tabulka tabulka;
                for (int i = 0; i < ds_hodnoty.Tables.Count; i++)
                {
                    int j;
                    DataTable dt = ds_hodnoty.Tables[i];
                    tabulka = PrihlasUzivateleDoTabulky(dt.TableName);
                    try
                    {
                        if (NovaTransakce)
                        {
                            ZacniTransakci();
                        }
                        for (j = 0; j < dt.Rows.Count; j++)
                        {
                            tabulka.AktualizujVetu_Podminka(dt.Rows[j], podminka);
                        }
                        if (NovaTransakce)
                        {
                            PotvrdTransakci();
                        }
                    }
                    catch
                    {
                        if (NovaTransakce)
                        {
                            ZrusTransakci();
                        }
                        throw;
                    }
                    finally
                    {
                        OdhlasUzivateleZTabulky(ref tabulka);
                    }
                }
            }
        }
        /// <summary>
        /// Cache of Tabulka objects by table name, created in the constructor and filled on demand;
        /// the default SortedList comparer is case-sensitive, so "A" and "a" get separate entries.
        /// </summary>
        private SortedList _tabulky;

        /// <summary>
        /// Pripoji uzivatele k tabulkám
        /// </summary>
        /// <param name="nazev_tabulky"></param>
        /// <returns> objekt tabulky</returns>
        private Tabulka PrihlasUzivateleDoTabulky(string nazev_tabulky)
        {
            // Lookup-or-create runs under the cache lock, so two callers cannot add the same name
            // twice; registration happens after that lock is released, under the Tabulka's own
            // lock.
            Tabulka tabulka;
            lock (_tabulky.SyncRoot)
            {
                if (_tabulky.Contains(nazev_tabulky))
                {
                    tabulka = (Tabulka)_tabulky[nazev_tabulky];
                }
                else
                {
                    tabulka = new Tabulka(nazev_tabulky, ref _sqlData);
                    _tabulky.Add(nazev_tabulky, tabulka);
                }
            }
            tabulka.PrihlasUzivatele();
            return tabulka;
        }
        /// <summary>
        /// Odpojí uživatele v tabulce
        /// </summary>
        private void OdhlasUzivateleZTabulky(ref Tabulka tabulka)
        {
            tabulka.OdhlasUzivatele();
        }

        /// <summary>
        /// The single SQL object shared by this manager and all its Tabulka instances.
        /// </summary>
        SQL _sqlData;

        private SQL AspeSQL
        {
            get { return _sqlData; }
        }


        /// <param name="sql_server"></param>
        /// <param name="database"></param>
        /// <param name="usr"></param>
        /// <param name="pwd"></param>
        /// <param name="security"></param>
        public SpravceTabulek(string sql_server, string database, string usr, string pwd, string security)
        {
            // Builds only the connection string; no connection is opened until the first database
            // call.
            _sqlData = new SQL(sql_server, database, usr, pwd, security);
            _tabulky = new SortedList();

        }
        /// <summary>
        /// Vrátí unikátní kód do replikační věty
        /// </summary>
        public int NovyKod_RStrom()
        {
            // Asks usp_NovyKodRStrom for one code and returns the value the procedure leaves in
            // its second, output parameter.
            SqlParameter[] sp;
            sp = AspeSQL.VratStoredParams("usp_NovyKodRStrom");
            sp[0].Value = 1;
            AspeSQL.ProvedProceduru("usp_NovyKodRStrom", sp);

            int xreserve = (int)sp[1].Value;
            return xreserve; //vraci jeden unikatni kod
        }

        /// <summary>
        /// Vrátí unikátní kod do replikační větv
        /// </summary>
        /// <param name="rezervovano_kodu"></param>
        /// <returns>int</returns>
        /// <remarks>Doporučuje se volat ve správě transakce. Transakce je nutná pro r_strom, kde se kód generuje před odesláním a potřebuje se akceptovat. jinak duplikátní při zadávání větší části stromu. </remarks>
        public int NovyKod_RStrom(int rezervovano_kodu)
        {
            // rezervovano_kodu goes in as the first parameter, and the single int read back from
            // the second parameter is returned.
            SqlParameter[] sp;
            sp = AspeSQL.VratStoredParams("usp_NovyKodRStrom");
            sp[0].Value = rezervovano_kodu;
            AspeSQL.ProvedProceduru("usp_NovyKodRStrom", sp);

            var xreserve = (int)sp[1].Value;
            return xreserve; //vraci unikatni kody

        }
        /// <param name="jmeno_procedury"></param>
        /// <returns>poe parametrů</returns>
        public SqlParameter[] VratStoredParams(string jmeno_procedury)
        {
            return AspeSQL.VratStoredParams(jmeno_procedury);
        }

        /// <summary>
        /// Otevře připojení a zahájí transakci
        /// </summary>
        public void ZacniTransakci()
        {
            // Transactions are keyed by the calling user, so this one covers every later call of
            // that user on this manager until PotvrdTransakci or ZrusTransakci.
            AspeSQL.ZacniTransakci();
        }

        /// <summary>
        /// Zahájí transakci
        /// </summary>
        public void ZacniTransakciInf()
        {
            AspeSQL.ZacniTransakciInf();
        }
        /// <summary>
        /// Zruší rozpracovanou transakci
        /// </summary>
        public void ZrusTransakci()
        {
            AspeSQL.ZrusTransakci();
        }

        /// <summary>
        /// Potvrdí rozpracovanou transakci
        /// </summary>        
        public void PotvrdTransakci()
        {
            AspeSQL.PotvrdTransakci();
        }

        /// <summary>
        /// Provede vložení dat pomocí BulkInsert
        /// </summary>        
        public void BulkInsertData(DataTable dt)
        {
            AspeSQL.BulkInsertData(dt);
        }

        /// <summary>
        /// Registration is needed because building the template reads the table through
        /// VratVlastnosti.
        /// </summary>
        public DataSet VytvorDefaultniVetu(string nazev_tabulky)
        {
            Tabulka tab = PrihlasUzivateleDoTabulky(nazev_tabulky);
            try
            {
                return tab.VytvorDefaultniVetu();
            }
            finally
            {
                OdhlasUzivateleZTabulky(ref tab);
            }
        }

        /// <summary>
        /// Vratí jméno tabulky atributů pro typ uzlu.
        /// </summary>
        /// <param name="typ"></param>
        /// <returns>jméno tabulky</returns>
        private string tabulkaTypuUzlu(Enums.TYP_UZLU typ)
        {
            // Agregace, FCE, PPP and POL share d_agregace, and Dodavka and SD share d_str_dz.
            // Types with no assignment, and any value not listed, return an empty string.
            string sPathAtrr = "";

            switch (typ)
            {
                case Enums.TYP_UZLU.Agregace:
                    sPathAtrr = "d_agregace";
                    break;
                case Enums.TYP_UZLU.FCE:
                    sPathAtrr = "d_agregace";
                    break;
                case Enums.TYP_UZLU.PPP:
                    sPathAtrr = "d_agregace";
                    break;
                case Enums.TYP_UZLU.POL:
                    sPathAtrr = "d_agregace";
                    break;
                case Enums.TYP_UZLU.Dodavka:
                    sPathAtrr = "d_str_dz";
                    break;
                case Enums.TYP_UZLU.Hmoty:
                    sPathAtrr = "d_hmoty";
                    break;
                case Enums.TYP_UZLU.Cenova_hladina:
                    break;
                case Enums.TYP_UZLU.Lide:
                    sPathAtrr = "d_profese";
                    break;
                case Enums.TYP_UZLU.Ostatni:
                    sPathAtrr = "d_ostatni";
                    break;
                case Enums.TYP_UZLU.Stroje:
                    sPathAtrr = "d_stroje";
                    break;
                case Enums.TYP_UZLU.SD:
                    sPathAtrr = "d_str_dz";
                    break;
                case Enums.TYP_UZLU.TVV:
                    break;
                case Enums.TYP_UZLU.Doklad_fakturace:
                    sPathAtrr = "f_faktury";
                    break;
                case Enums.TYP_UZLU.Reprenze:
                    break;
                case Enums.TYP_UZLU.FIPS_klient:
                    break;
                case Enums.TYP_UZLU.Pravni_subjekt:
                    break;
                case Enums.TYP_UZLU.Konfigurace_ACL:
                    break;
                case Enums.TYP_UZLU.Konfigurace_exportu:
                    break;
                case Enums.TYP_UZLU.Konfigurace_synchronizace:
                    break;
                case Enums.TYP_UZLU.Podnikatel:
                    break;
                case Enums.TYP_UZLU.Slozka:
                    break;
                case Enums.TYP_UZLU.Mzdy_ST:
                    break;
                case Enums.TYP_UZLU.Mzdy_ST_Vazba:
                    break;
                case Enums.TYP_UZLU.Mzda_AO:
                    break;
                case Enums.TYP_UZLU.ACL_modifikace:
                    break;
                case Enums.TYP_UZLU.ACL_sdileni:
                    break;
                case Enums.TYP_UZLU.ACL_UDM:
                    break;
                case Enums.TYP_UZLU.ACL_UDS:
                    break;
                case Enums.TYP_UZLU.Zmeny_mzdy_ST:
                    break;
                case Enums.TYP_UZLU.Mzdy_odmenove_clanky:
                    break;
                case Enums.TYP_UZLU.ACL_Brana_Sdileni_Modifikace:
                    break;
                case Enums.TYP_UZLU.ACL_Sada_DB_Pro_ACL_Filtr_Zaznamu:
                    break;
                case Enums.TYP_UZLU.ACL_Synchronizace:
                    break;
                case Enums.TYP_UZLU.Vkm:
                    break;
                case Enums.TYP_UZLU.Zakaznik:
                    break;
            }
            return sPathAtrr;
        }

        /// <summary>
        /// Vrací, zda v databázi exituje věta se zadaným kódem
        /// </summary>
        /// <param name="kod"></param>
        /// <param name="typ"></param>
        /// <returns></returns>
        public bool VetaExistujeVDB(int kod, Enums.TYP_UZLU typ)
        {
            // An empty table name returns false without any query; otherwise the code is looked up
            // with "kod = N", and true means at least one row matched.
            string sPathAtrr = tabulkaTypuUzlu(typ);
            if (sPathAtrr == "")
                return false;
            DataSet ds = this.VratDataTabulky(sPathAtrr, new string[] { "kod" }, "kod = " + kod);
            return (ds.Tables[0].Rows.Count > 0);
        }


        public XmlReader ProvedPrikazVracejiciXML(string prikaz)
        {
            // Passes the command on unchanged, without the ansi_warnings prefix the other text
            // commands get.
            return AspeSQL.ProvedPrikazVracejiciXML(prikaz);
        }
    }
}
