/*
 * Pairs data imported from a DZ source with what the database already holds, builds the structure
 * tree in the database and rewrites the foreign codes in the imported code lists and aggregation
 * items. Each step copies or reshapes tables from dsDZ, writes them under a random batch number
 * with ZalozNoveVetyDoDavky, and runs a stored procedure that takes that number and returns result
 * sets. Later steps use what earlier ones produce: ImportujStruktury fills a Hashtable from new
 * structure codes to database codes, and VytvorTabulku and UpravaCiselnikuAgregaci use that table
 * (kodySt) to rewrite k_dz and k_str_dz. Long procedure calls raise the timeout to 3600 seconds
 * and then call TimeOutNastav() with no argument. Before or while writing each row, the loops
 * check threadBezi and, if it is false, roll back the transaction, delete through ImportSmazDZ and
 * return.
 */
using AspeServer;
using AspeServer.Interface;
using AspeServer.Jadro;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;

namespace AspeServer.Jadro
{
    public partial class modulDatoveZakladny : Modul, ImodulDatoveZakladny
    {
        #region Parovani new

        /// <summary>
        /// Vytvori tabulku pro volani u parovani. Pokud je ve formatu kod|kod_tmp, prepne tyto hodnoty.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private DataTable UpravDTproParovani(DataTable dt)
        {
            // Copy is needed because the returned table is added to a different DataSet, and a
            // DataTable already in dsDZ cannot be added to a second DataSet. Example: [kod, nazev,
            // kod_tmp] becomes [kod_novy, nazev, kod] after the renames, then [kod_novy, kod,
            // nazev] after SetOrdinal(1).
            DataTable ret = dt.Copy();
            ret.Columns["kod"].ColumnName = "kod_novy";
            ret.Columns["kod_tmp"].ColumnName = "kod";
            ret.Columns["kod"].SetOrdinal(1);
            return ret;
        }
        /// <summary>
        /// Porovna importovana data z DZ s tim co uz je v DB a vrati DataSet s rozparovanymi daty
        /// </summary>
        /// <param name="cu">pokud se jedna o import puvodni ci aktualniho cenoveho urovne je v D?</param>
        /// <returns></returns>
        private DataSet Parovani(bool cu)
        {
            // Stays null on the cu path without Aktualni_cu, because usp_DZimport_puvodniCU is run
            // without returning data; callers must handle a null result.
            DataSet ret = null;
            try
            {
                logWriter.Write(StringResource.LoadString("strParovaniSuccess"));
                importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strParovani");
                Spusti_ProgressThread();
                // Random batch number in the range 0 to 1999999998, seeded from a new Guid. The
                // same number tags the rows written below and is passed to the procedure as
                // param[1].
                int davkaKod = new System.Random(Guid.NewGuid().GetHashCode()).Next(1999999999);

                DataSet dsVse = new DataSet();
                dsVse.Tables.Add(UpravDTproParovani(dsDZ.Tables["d_hmoty"]));
                dsVse.Tables.Add(UpravDTproParovani(dsDZ.Tables["d_profese"]));
                dsVse.Tables.Add(UpravDTproParovani(dsDZ.Tables["d_ostatni"]));
                dsVse.Tables.Add(UpravDTproParovani(dsDZ.Tables["d_stroje"]));
                dsVse.Tables.Add(UpravDTproParovani(dsDZ.Tables["d_agregace"]));
                // Price-level import adds d_agregace_kalk unchanged except that dz and kod are
                // dropped and znacka is moved to the first column.
                if (cu)
                {
                    dsVse.Tables.Add(dsDZ.Tables["d_agregace_kalk"].Copy());
                    dsVse.Tables["d_agregace_kalk"].Columns.Remove("dz");
                    dsVse.Tables["d_agregace_kalk"].Columns.Remove("kod");
                    dsVse.Tables["d_agregace_kalk"].Columns["znacka"].SetOrdinal(0);
                }
                // The structure table is sent unless this is an original price-level import (cu
                // set, Aktualni_cu not set).
                if (!cu || volby_importu.Aktualni_cu)
                {
                    dsVse.Tables.Add(UpravDTproParovani(dsDZ.Tables["d_str_dz"]));
                    // The same kod/kod_tmp swap is applied to the parent link: k_predch becomes
                    // k_predch_novy and k_predch_tmp becomes k_predch, placed right after
                    // k_predch_novy.
                    dsVse.Tables["d_str_dz"].Columns["k_predch"].ColumnName = "k_predch_novy";
                    dsVse.Tables["d_str_dz"].Columns["k_predch_tmp"].ColumnName = "k_predch";
                    dsVse.Tables["d_str_dz"].Columns["k_predch"].SetOrdinal(dsVse.Tables["d_str_dz"].Columns["k_predch_novy"].Ordinal + 1);
                    // Shifts kod one position to the right of where UpravDTproParovani put it, and
                    // vytvoren is dropped before writing.
                    dsVse.Tables["d_str_dz"].Columns["kod"].SetOrdinal(dsVse.Tables["d_str_dz"].Columns["kod"].Ordinal + 1);
                    dsVse.Tables["d_str_dz"].Columns.Remove("vytvoren");
                }
                
                // All prepared tables are written under davkaKod before any procedure runs, so the
                // procedure can read them by that number.
                this.threadSpravce.AspeTabulky.ZalozNoveVetyDoDavky(dsVse, true, davkaKod);

                // u paroviani nastavime tmeout na 3600 sekund, protoze na prevod velkeho DZ muze proceduda potrebovat sakra dlouho
                modulAspeServer.modulAspeSpravce.TimeOutNastav(3600);
                

                // Chooses one of three procedures: usp_DZparovaniCU (current price level, also
                // gets Kod_cu_puv), usp_DZimport_puvodniCU (original price level, no result), or
                // usp_DZparovani (plain DZ import). Parameters are filled by position in the array
                // from VratStoredParams.
                if (cu)
                {
                    if (volby_importu.Aktualni_cu)
                    {
                        SqlParameter[] param = this.threadSpravce.AspeTabulky.VratStoredParams("usp_DZparovaniCU");
                        param[0].Value = this.volby_importu.Kod_dz;
                        param[1].Value = davkaKod;
                        param[2].Value = this.volby_importu.Kod_cu_puv;
                        ret = this.threadSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZparovaniCU", param);
                    }
                    else
                    {
                        SqlParameter[] param = this.threadSpravce.AspeTabulky.VratStoredParams("usp_DZimport_puvodniCU");
                        param[0].Value = this.volby_importu.Kod_dz;
                        param[1].Value = davkaKod;
                        param[2].Value = this.volby_importu.Kod_cu;
                        this.threadSpravce.AspeTabulky.ProvedProceduru("usp_DZimport_puvodniCU", param);
                        // Ends progress and logs OK here, and both happen again after the branch.
                        Ukonci_ProgressThread = true;
                        logWriter.WriteLine("OK");
                    }
                }
                else
                {
                    SqlParameter[] param = this.threadSpravce.AspeTabulky.VratStoredParams("usp_DZparovani");
                    param[0].Value = this.volby_importu.Kod_dz;
                    param[1].Value = davkaKod;
                    ret = this.threadSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZparovani", param);
                }
                
                Ukonci_ProgressThread = true;
                if (ret != null)
                {
                    // Result sets are named by position, so the procedure must return at least
                    // eight sets in this order. The order differs from the order the tables were
                    // added to dsVse (profese comes first here).
                    ret.Tables[0].TableName = "d_profese";
                    ret.Tables[1].TableName = "d_hmoty";
                    ret.Tables[2].TableName = "d_stroje";
                    ret.Tables[3].TableName = "d_ostatni";
                    ret.Tables[4].TableName = "d_agregace";

                    ret.Tables[5].TableName = "d_str_dz";
                    ret.Tables[6].TableName = "d_str_dz_puv";
                    ret.Tables[7].TableName = "d_kv_vzorce";
                }
                importExportProcento = 100;
                logWriter.WriteLine("OK");
            }
            catch (Exception ex)
            {
                logWriter.WriteLine(StringResource.LoadString("strError"));
                // Only the inner message is carried into the new exception, formatted through the
                // strParovaniError resource.
                throw new Exception(string.Format(StringResource.LoadStringCLI("strParovaniError"), ex.Message));
            }
            finally
            {
                // Runs on success and on failure, so the timeout raised above never stays at 3600
                // seconds.
                modulAspeServer.modulAspeSpravce.TimeOutNastav();
            }
            return ret;
        }
        #endregion

        #region Import struktur

        /// <summary>
        /// Importuje zadanou strukturu
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="k_predch_novy"></param>
        /// <param name="k_predch"></param>
        /// <param name="k_kv"></param>
        /// <param name="aktualizace">pokud se jedna o aktualizaci struktur</param>
        /// <param name="ht">pokud se jedna o aktualizaci struktur jsou zde ulozeny kody novych a puvodnich staveb</param>
        private void ImportujStruktury(DataSet ds, object k_predch_novy, object k_predch, object k_kv, bool aktualizace, Hashtable ht)
        {
            // Builds structures in the database from ds.Tables["d_str_dz"], adds each returned
            // pair kod_novy to kod into ht, and replaces that table in ds with the procedure's
            // result. ht must not be null, and each returned kod_novy must be unique, since
            // Hashtable.Add throws on a duplicate key.
            Spusti_ProgressThread();

            DataSet dsTmp = new DataSet(); // docasna tabulka pro zapsani do davky
            int davkaKod = new System.Random(Guid.NewGuid().GetHashCode()).Next(1999999999);

            dsTmp.Tables.Add(ds.Tables["d_str_dz"].Copy());
            // For a first import the columns are swapped as in UpravDTproParovani, with kod placed
            // at index 2 and k_predch at index 3. For an update the copy is written as it is.
            if (!aktualizace)
            {
                dsTmp.Tables["d_str_dz"].Columns["kod"].ColumnName = "kod_novy";
                dsTmp.Tables["d_str_dz"].Columns["k_predch"].ColumnName = "k_predch_novy";
                dsTmp.Tables["d_str_dz"].Columns["kod_tmp"].ColumnName = "kod";
                dsTmp.Tables["d_str_dz"].Columns["k_predch_tmp"].ColumnName = "k_predch";
                dsTmp.Tables["d_str_dz"].Columns["kod"].SetOrdinal(2);
                dsTmp.Tables["d_str_dz"].Columns["k_predch"].SetOrdinal(3);
            }
            // Unlike Parovani, the batch is written through
            // modulAspeServer.modulAspeSpravce.AspeTabulky and not through threadSpravce.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetyDoDavky(dsTmp, true, davkaKod);
            

            SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DZ_zaloz_strukturu");
            param[0].Value = davkaKod;
            param[1].Value = k_predch_novy;
            param[2].Value = k_predch;
            // A null k_kv is sent as DBNull.Value. The update flag is sent as the integer 1 or 0.
            param[3].Value = k_kv == null ? DBNull.Value : k_kv;
            param[4].Value = aktualizace ? 1 : 0;

            // u importu tohoto prikazu nastavime timeout na 1hodinu, protoze u nekerych obzvlast velkych dz muze prikaz trvat velmi dlooho
            modulAspeServer.modulAspeSpravce.TimeOutNastav(3600);
            DataSet dsKody = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZ_zaloz_strukturu", param);
            // The timeout is restored only when the procedure returns normally. An exception from
            // it skips this call.
            modulAspeServer.modulAspeSpravce.TimeOutNastav();
            
            dsKody.Tables[0].TableName = "d_str_dz";

            
            foreach (System.Data.DataRow drc in dsKody.Tables["d_str_dz"].Rows)
            {
                ht.Add(drc["kod_novy"], drc["kod"]);
            }

            // Callers read the returned table afterwards, including its vytvoren column, which
            // AktualizujStruktury filters on.
            ds.Tables.Remove("d_str_dz");
            ds.Tables.Add(dsKody.Tables["d_str_dz"].Copy());
            
            Ukonci_ProgressThread = true;
        }
        /// <summary>
        /// Importuje aktualizovane struktury
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="kodySt"></param>
        private void AktualizujStruktury(DataSet ds, Hashtable kodySt)
        {
            // Updates the structure tree for an existing DZ and then, if importKoef is set, writes
            // formula coefficients. Any failure, including the strAktKV case, is rethrown wrapped
            // in strAktualizaceRozpaduError.
            try
            {
                logWriter.Write(StringResource.LoadString("strAktualizaceStruktur"));
                DataSet dsKody = new DataSet();
                // Cancellation before any work: the transaction is dropped, what was written for
                // kodySt is deleted, and the method returns without an exception.
                if (!threadBezi)
                {
                    this.threadSpravce.AspeTabulky.ZrusTransakci();
                    ImportSmazDZ(kodySt);
                    ImportBezi = false;
                    return;
                }

                importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strAktStruktury");
                ImportBezi = true;
                importPoziceStruktury = dsDZ.Tables["d_str_dz"].Rows.Count;

                // Slot [1][1] of htImportDZ holds the k_kv value. When it is empty, k_kv_rozvinuty
                // is read from g_param. It is stored only if it comes back as an int, otherwise it
                // stays null and goes to the procedure as DBNull.
                if (htImportDZ[1][1] == null)
                {
                    object k_kv_rozvinuty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 k_kv_rozvinuty from g_param");
                    if (k_kv_rozvinuty != null && k_kv_rozvinuty is int)
                    {
                        htImportDZ[1][1] = (int)k_kv_rozvinuty;
                    }
                }

                // Update mode passes 1 as k_predch_novy and Kod_dz as k_predch, and the returned
                // codes are added to kodySt.
                ImportujStruktury(ds, 1, volby_importu.Kod_dz, htImportDZ[1][1], true, kodySt);

                Hashtable htStrSt = new Hashtable();

                importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajuSeVzorce");
                ImportBezi = true;

                // Coefficients are written only when importKoef is set and vytvorenyKV is not set.
                // If vytvorenyKV is set, the method throws further down.
                if (importKoef && !vytvorenyKV)
                {
                    int pocC = 1;
                    DataSet dsKoef = VratPrazdnouVetu("d_kv_koef");
                    dsKoef.Tables[0].Rows.Clear();
                    pocC = 1;
                    importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajuSeKoeficienty");
                    ImportBezi = true;

                    foreach (DataRow dr in dsDZ.Tables["d_kv_koef"].Rows)
                    {
                        // Integer percentage. For example, the 3rd of 12 rows gives 300 / 12 = 25.
                        // The division runs only inside the loop, so an empty table never divides
                        // by zero.
                        importExportProcento = (pocC++ * 100) / dsDZ.Tables["d_kv_koef"].Rows.Count;

                        // najde odpovidajici strukturu
                        DataRow[] drStr = ds.Tables["d_str_dz"].Select(string.Format("kod_novy = {0} and vytvoren = true", dr["k_str_dz"]));

                        // A coefficient row is kept only if each lookup finds a match: structure,
                        // non-empty pkv, c_kv_typy by znacka, c_kv_pkv for the current k_kv and
                        // the mapped type, then d_kv_vzorce by k_pkv. Otherwise the row is skipped
                        // without a message.
                        if (drStr != null && drStr.Length > 0)
                        {
                            DataRow drKoef = dsKoef.Tables["d_kv_koef"].NewRow();
                            string pkv = dr["pkv"].ToString().Trim();

                            if (pkv != "")
                            {
                                DataRow[] drPkv = dsDZ.Tables["c_kv_typy"].Select(string.Format("znacka = '{0}'", pkv));

                                if (drPkv.Length > 0)
                                {
                                    // The c_kv_typy code is first mapped through htImportDZ[2].
                                    // Only the first match of each lookup is used.
                                    DataRow[] pkvVzorce = dsDZJednNah.Tables["c_kv_pkv"].Select(string.Format("k_kv = {0} and k_typ_pkv = {1}", htImportDZ[1][1], htImportDZ[2][drPkv[0]["kod"]]));

                                    if (pkvVzorce.Length > 0)
                                    {
                                        DataRow[] kodyVzorce = ds.Tables["d_kv_vzorce"].Select(string.Format("k_pkv = {0}", pkvVzorce[0]["kod"]));

                                        if (kodyVzorce.Length > 0)
                                        {
                                            drKoef["k_vzorec"] = kodyVzorce[0]["kod"];
                                            drKoef["znacka"] = dr["znacka"];
                                            drKoef["koef"] = dr["koef"];
                                            // The structure code is mapped through kodySt. The
                                            // cast requires k_str_dz to hold an int, and the key
                                            // is the boxed int that ImportujStruktury added.
                                            drKoef["k_str_dz"] = kodySt[(int)dr["k_str_dz"]];
                                            dsKoef.Tables["d_kv_koef"].Rows.Add(drKoef.ItemArray);
                                        }
                                    }
                                }
                            }

                        }
                    }
                    ImportBezi = true;
                    // Removes duplicates and keeps the first occurrence of each
                    // k_str_dz/k_vzorec/znacka triple, compared as strings. Example: rows
                    // (A,v1,x), (A,v1,x), (B,v1,x). The first is copied and i becomes 1, the
                    // second matches and is removed at j=1, then B is compared, differs and is
                    // copied in the next pass. The result is two rows.
                    DataTable dtKoef = dsKoef.Tables["d_kv_koef"].Clone();
                    int i = 0;
                    while (i < dsKoef.Tables["d_kv_koef"].Rows.Count)
                    {
                        dtKoef.Rows.Add(dsKoef.Tables["d_kv_koef"].Rows[i].ItemArray);
                        i++;
                        int j = i;
                        while (j < dsKoef.Tables["d_kv_koef"].Rows.Count)
                        {
                            if (dsKoef.Tables["d_kv_koef"].Rows[i - 1]["k_str_dz"].ToString().CompareTo(dsKoef.Tables["d_kv_koef"].Rows[j]["k_str_dz"].ToString()) == 0 &&
                                dsKoef.Tables["d_kv_koef"].Rows[i - 1]["k_vzorec"].ToString().CompareTo(dsKoef.Tables["d_kv_koef"].Rows[j]["k_vzorec"].ToString()) == 0 &&
                                dsKoef.Tables["d_kv_koef"].Rows[i - 1]["znacka"].ToString().CompareTo(dsKoef.Tables["d_kv_koef"].Rows[j]["znacka"].ToString()) == 0)
                            {
                                // RemoveAt shifts later rows down, so j stays put and the row that
                                // moved into j is compared next.
                                dsKoef.Tables["d_kv_koef"].Rows.RemoveAt(j);
                                
                            }
                            else
                            {
                                j++;
                            }
                        }
                    }
                    // The clone keeps the table name d_kv_koef, so VytvorNoveVetyAVratKody gets
                    // the deduplicated rows under the same name.
                    dsKoef.Tables.Clear();
                    dsKoef.Tables.Add(dtKoef);
                    

                    VytvorNoveVetyAVratKody(dsKoef);
                    ImportBezi = true;
                }
                if (vytvorenyKV)
                {
                    throw new Exception(StringResource.LoadStringCLI("strAktKV"));
                }
                logWriter.WriteLine("OK");
            }
            catch (Exception ex)
            {
                logWriter.WriteLine(StringResource.LoadString("strError"));
                throw new Exception(string.Format(StringResource.LoadStringCLI("strAktualizaceRozpaduError"), ex.Message));
            }
        }
        #endregion

        #region Import jednotlivych tabulek

        /// <summary>
        /// Z Parovani vrati acuajici tabulku (dt) a kody dz (podminka)
        /// Nasledne upravi sloupce a vrati tabulku pro vlozeni
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="podminka"></param>
        /// <param name="ht"></param>
        /// <param name="update"></param>
        /// <param name="kodySt"></param>
        /// <returns></returns>
        private DataTable VytvorTabulku(DataTable dt, string podminka, Hashtable ht, bool update, Hashtable kodySt)
        {
            // The rows from Select belong to dt itself, so the k_dz and k_str_dz rewrites below
            // also change dt, not just the returned copy.
            DataRow[] rows = dt.Select(podminka);
            DataTable dtNew = dt.Clone();
            foreach (DataRow dr in rows)
            {
                if (kodySt != null && dt.Columns.Contains("k_dz"))
                {
                    // Aggregation rows take k_dz from kodySt key 1. Other tables map their own
                    // k_dz. In both cases an ArgumentException on the assignment puts
                    // volby_importu.Kod_dz in instead.
                    if (dt.TableName == "d_agregace")
                    {
                        try
                        {
                            dr["k_dz"] = kodySt[1];
                        }
                        catch (ArgumentException)
                        {
                            dr["k_dz"] = volby_importu.Kod_dz;
                        }

                        // k_str_dz is remapped only for rows with no kod_puv, meaning rows not
                        // paired to an existing record, or tables without that column.
                        if (!dt.Columns.Contains("kod_puv") || dr["kod_puv"] == DBNull.Value)
                        {
                            dr["k_str_dz"] = kodySt[dr["k_str_dz"]];
                        }
                    }
                    else
                    {
                        try
                        {
                            dr["k_dz"] = kodySt[dr["k_dz"]];
                        }
                        catch (ArgumentException)
                        {
                            dr["k_dz"] = volby_importu.Kod_dz;
                        }
                    }
                }

                // Loads a copy of each row into the cloned schema with acceptChanges false, so the
                // loaded rows are not accepted.
                dtNew.LoadDataRow(dr.ItemArray, false);
                if (update && ht != null)
                {
                    // Update mode records new code to original code. A duplicate kod_novy would
                    // make Hashtable.Add throw.
                    ht.Add(dr["kod_novy"], dr["kod_puv"]);
                }
            }

            // Column reshaping. Example for update with [kod_novy, kod, kod_puv, nazev]: drop kod
            // and rename to [kod, kod_puv, nazev]; kod_puv moves to index 0 and the new kod is
            // dropped, giving [kod, nazev], where kod now holds the original database codes.
            if (dtNew.Columns.Contains("kod_novy"))
            {
                dtNew.Columns.Remove("kod");
                dtNew.Columns["kod_novy"].ColumnName = "kod";
                dtNew.Columns["kod"].SetOrdinal(0);
            }

            if (dtNew.Columns.Contains("kod_puv"))
            {
                if (update)
                {
                    dtNew.Columns["kod_puv"].SetOrdinal(dtNew.Columns["kod"].Ordinal);
                    dtNew.Columns.Remove("kod");
                    dtNew.Columns["kod_puv"].ColumnName = "kod";
                }
                else
                {
                    // Without update the original code is discarded, so kod keeps the new code.
                    dtNew.Columns.Remove("kod_puv");
                }
            }

            if (dtNew.Columns.Contains("razitko_puv"))
            {
                // razitko_puv is handled like kod_puv: for an update it takes razitko's place and
                // name, otherwise it is dropped.
                if (update)
                {
                    if (dtNew.Columns.Contains("razitko"))
                    {
                        dtNew.Columns["razitko_puv"].SetOrdinal(dtNew.Columns["razitko"].Ordinal);
                        dtNew.Columns.Remove("razitko");
                    }
                    dtNew.Columns["razitko_puv"].ColumnName = "razitko";
                }
                else
                {
                    dtNew.Columns.Remove("razitko_puv");
                }
            }

            return dtNew;
        }

        /// <summary>
        /// Doimportuje ciselniky hmot, profesi, strojů a položek a položky agregace
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="kodySt"></param>
        private void UpravaCiselnikuAgregaci(DataSet ds, Hashtable kodySt)
        {
            // Rewrites the foreign-key columns of the imported code lists in place through the
            // htImportDZ lookups: [0] for k_mj, [2] for k_typ_pkv, [3] for k_dodavatel, [4] for
            // k_vlastnik, [9] for k_typ_sr. kodySt maps k_dz when it is given.
            try
            {
                logWriter.Write(StringResource.LoadString("strSpracovanieCisAgrSuccess"));
                int pocC = 1;

                importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajuSeHmoty");
                ImportBezi = true;

                foreach (DataRow dr in ds.Tables["d_hmoty"].Rows)
                {
                    // Progress is the integer percentage of processed rows. For example, row 5 of
                    // 20 gives 25.
                    importExportProcento = (pocC++ * 100) / ds.Tables["d_hmoty"].Rows.Count;

                    // The cancel check runs on every row. A cancelled run returns normally partway
                    // through, with earlier rows already rewritten.
                    if (!threadBezi)
                    {
                        this.threadSpravce.AspeTabulky.ZrusTransakci();
                        if (kodySt != null)
                        {
                            ImportSmazDZ(kodySt);
                        }
                        ImportBezi = false;
                        return;
                    }

                    if (kodySt != null)
                    {
                        // kodySt is a Hashtable, so a missing key returns null here and does not
                        // throw.
                        dr["k_dz"] = kodySt[dr["k_dz"]];
                    }

                    if (dr["k_typ_pkv"] != null && dr["k_typ_pkv"] != DBNull.Value)
                    {
                        dr["k_typ_pkv"] = htImportDZ[2][dr["k_typ_pkv"]];
                    }
                    if (dr["k_vlastnik"] != null && dr["k_vlastnik"] != DBNull.Value)
                    {
                        dr["k_vlastnik"] = htImportDZ[4][dr["k_vlastnik"]];
                    }
                    if (dr["k_mj"] != null && dr["k_mj"] != DBNull.Value)
                    {
                        // The cast requires k_mj to be an int. The value -1 becomes DBNull, and
                        // any other value is mapped.
                        if ((int)dr["k_mj"] != -1)
                        {
                            dr["k_mj"] = htImportDZ[0][dr["k_mj"]];
                        }
                        else
                        {
                            dr["k_mj"] = DBNull.Value;
                        }
                    }
                    if (dr["k_dodavatel"] != null && dr["k_dodavatel"] != DBNull.Value)
                    {
                        dr["k_dodavatel"] = htImportDZ[3][dr["k_dodavatel"]];
                    }

                }

                importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajuSeProfese");
                ImportBezi = true;

                pocC = 1;
                foreach (DataRow dr in ds.Tables["d_profese"].Rows)
                {
                    importExportProcento = (pocC++ * 100) / ds.Tables["d_profese"].Rows.Count;

                    if (!threadBezi)
                    {
                        this.threadSpravce.AspeTabulky.ZrusTransakci();
                        if (kodySt != null)
                        {
                            ImportSmazDZ(kodySt);
                        }
                        ImportBezi = false;
                        return;
                    }
                    if (kodySt != null)
                    {
                        dr["k_dz"] = kodySt[dr["k_dz"]];
                    }

                    if (dr["k_typ_pkv"] != null && dr["k_typ_pkv"] != DBNull.Value)
                    {
                        dr["k_typ_pkv"] = htImportDZ[2][dr["k_typ_pkv"]];
                    }
                    if (dr["k_mj"] != null && dr["k_mj"] != DBNull.Value)
                    {
                        if ((int)dr["k_mj"] != -1)
                        {
                            dr["k_mj"] = htImportDZ[0][dr["k_mj"]];
                        }
                        else
                        {
                            dr["k_mj"] = DBNull.Value;
                        }
                    }
                    // Profese rows also map k_mj_produkt through the unit lookup [0], without the
                    // -1 rule.
                    if (dr["k_mj_produkt"] != null && dr["k_mj_produkt"] != DBNull.Value)
                    {
                        dr["k_mj_produkt"] = htImportDZ[0][dr["k_mj_produkt"]];
                    }
                }
                
                importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajuSeStroje");
                ImportBezi = true;
                pocC = 1;
                foreach (DataRow dr in ds.Tables["d_stroje"].Rows)
                {
                    importExportProcento = (pocC++ * 100) / ds.Tables["d_stroje"].Rows.Count;

                    if (!threadBezi)
                    {
                        this.threadSpravce.AspeTabulky.ZrusTransakci();
                        if (kodySt != null)
                        {
                            ImportSmazDZ(kodySt);
                        }
                        ImportBezi = false;
                        return;
                    }
                    if (kodySt != null)
                    {
                        dr["k_dz"] = kodySt[dr["k_dz"]];
                    }

                    if (dr["k_typ_pkv"] != null && dr["k_typ_pkv"] != DBNull.Value)
                    {
                        dr["k_typ_pkv"] = htImportDZ[2][dr["k_typ_pkv"]];
                    }                    
                    if (dr["k_vlastnik"] != null && dr["k_vlastnik"] != DBNull.Value)
                    {
                        dr["k_vlastnik"] = htImportDZ[4][dr["k_vlastnik"]];
                    }
                    if (dr["k_mj"] != null && dr["k_mj"] != DBNull.Value)
                    {
                        if ((int)dr["k_mj"] != -1)
                        {
                            dr["k_mj"] = htImportDZ[0][dr["k_mj"]];
                        }
                        else
                        {
                            dr["k_mj"] = DBNull.Value;
                        }
                    }
                }

                importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajuSeOstatniPolozky");
                ImportBezi = true;
                pocC = 1;
                foreach (DataRow dr in ds.Tables["d_ostatni"].Rows)
                {
                    importExportProcento = (pocC++ * 100) / ds.Tables["d_ostatni"].Rows.Count;

                    if (!threadBezi)
                    {
                        this.threadSpravce.AspeTabulky.ZrusTransakci();
                        if (kodySt != null)
                        {
                            ImportSmazDZ(kodySt);
                        }
                        ImportBezi = false;
                        return;
                    }
                    if (kodySt != null)
                    {
                        dr["k_dz"] = kodySt[dr["k_dz"]];
                    }

                    if (dr["k_typ_pkv"] != null && dr["k_typ_pkv"] != DBNull.Value)
                    {
                        dr["k_typ_pkv"] = htImportDZ[2][dr["k_typ_pkv"]];
                    }
                    if (dr["k_mj"] != null && dr["k_mj"] != DBNull.Value)
                    {
                        if ((int)dr["k_mj"] != -1)
                        {
                            dr["k_mj"] = htImportDZ[0][dr["k_mj"]];
                        }
                        else
                        {
                            dr["k_mj"] = DBNull.Value;
                        }
                    }
                    if (dr["k_dodavatel"] != null && dr["k_dodavatel"] != DBNull.Value)
                    {
                        dr["k_dodavatel"] = htImportDZ[3][dr["k_dodavatel"]];
                    }
                }

                pocC = 1;

                importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajuSePolozkyAgregaci");
                foreach (DataRow dr in ds.Tables["d_agregace"].Rows)
                {
                    importExportProcento = (pocC++ * 100) / ds.Tables["d_agregace"].Rows.Count;
                    ImportBezi = true;
                    if (!threadBezi)
                    {
                        this.threadSpravce.AspeTabulky.ZrusTransakci();
                        if (kodySt != null)
                        {
                            ImportSmazDZ(kodySt);
                        }
                        ImportBezi = false;
                        return;
                    }

                    // Aggregation items take k_dz from kodySt key 1, as in VytvorTabulku, but
                    // k_str_dz is remapped here for every row, with no kod_puv check.
                    if (kodySt != null)
                    {
                        dr["k_dz"] = kodySt[1];
                        dr["k_str_dz"] = kodySt[dr["k_str_dz"]];
                    }

                    if (dr["k_typ_pkv"] != null && dr["k_typ_pkv"] != DBNull.Value)
                    {
                        dr["k_typ_pkv"] = htImportDZ[2][dr["k_typ_pkv"]];
                    }
                    if (dr["k_mj"] != null && dr["k_mj"] != DBNull.Value)
                    {
                        if ((int)dr["k_mj"] != -1)
                        {
                            dr["k_mj"] = htImportDZ[0][dr["k_mj"]];
                        }
                        else
                        {
                            dr["k_mj"] = DBNull.Value;
                        }
                    }
                    // Both k_typ_sr and k_typ_sr_ps are mapped through htImportDZ[9].
                    if (dr["k_typ_sr"] != null && dr["k_typ_sr"] != DBNull.Value)
                    {
                        dr["k_typ_sr"] = htImportDZ[9][dr["k_typ_sr"]];
                    }
                    if (dr["k_typ_sr_ps"] != null && dr["k_typ_sr_ps"] != DBNull.Value)
                    {
                        dr["k_typ_sr_ps"] = htImportDZ[9][dr["k_typ_sr_ps"]];
                    }
                }

                pocC = 1;
                try
                {
                    logWriter.Write(StringResource.LoadString("strZpracRozpady") + "........................................................................");
                    importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strZpracRozpady");

                    // This loop changes dsDZ.Tables["d_agregace_kalk"] and not ds, and kodySt is
                    // used here only for cancellation.
                    foreach (DataRow dr in dsDZ.Tables["d_agregace_kalk"].Rows)
                    {
                        importExportProcento = (pocC++ * 100) / dsDZ.Tables["d_agregace_kalk"].Rows.Count;
                        ImportBezi = true;
                        if (!threadBezi)
                        {
                            this.threadSpravce.AspeTabulky.ZrusTransakci();
                            if (kodySt != null)
                            {
                                ImportSmazDZ(kodySt);
                            }
                            ImportBezi = false;
                            return;
                        }

                        if (dr["k_typ_pkv"] != null && dr["k_typ_pkv"] != DBNull.Value)
                        {
                            dr["k_typ_pkv"] = htImportDZ[2][dr["k_typ_pkv"]];
                        }
                        if (dr["k_mj"] != null && dr["k_mj"] != DBNull.Value)
                        {
                            if ((int)dr["k_mj"] != -1)
                            {
                                dr["k_mj"] = htImportDZ[0][dr["k_mj"]];
                            }
                            else
                            {
                                dr["k_mj"] = DBNull.Value;
                            }
                        }
                    }

                    logWriter.WriteLine("OK");
                }
                catch (Exception ex)
                {
                    logWriter.WriteLine(StringResource.LoadString("strError"));
                    // The inner handler only logs the error line. The outer handler logs again and
                    // wraps the message in strSpracovanieCisAgrError.
                    throw ex;
                }

                logWriter.WriteLine("OK");
            }
            catch (Exception ex)
            {
                logWriter.WriteLine(StringResource.LoadString("strError"));
                throw new Exception(string.Format(StringResource.LoadString("strSpracovanieCisAgrError"), ex.Message));
            }

        }
        #endregion
    }

}
