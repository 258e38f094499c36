/*
 * Imports a data base (DZ) and its price lists (CU) on background threads, and serves the results
 * and the log afterwards. ImportDZ opens a temporary log, loads the options and dsDZ, and starts
 * threadImport. ImportDokonci then starts Aktualizace, ImportCU or importThreadDokonci on the
 * shared field t, according to the import type. Aktualizace and ImportCU import the codebooks,
 * pair structures, insert or update rows and collect old-to-new code maps that the later steps
 * use. threadBezi is reset in their finally blocks and is checked between steps as a cancel
 * signal. A separate progress thread cycles importExportProcento during long database calls, and
 * VratLog must come last because it closes and deletes the log.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;
using AspeSdilene.Enums;
using AspeServer.Interface;


namespace AspeServer.Jadro
{
    public partial class modulDatoveZakladny : Modul, ImodulDatoveZakladny
    {
        #region "Aktualizace ciselniku"
        #region metoda Aktualizace
        /// <summary>
        /// Runs on the thread started by ImportDokonci for AKTUALIZOVAT. ImportCiselniky, then
        /// UpravaCiselnikuAgregaci, then Parovani(false) must run in this order, because the paired
        /// DataSet they produce drives everything below. In that result, rows whose kod_puv is null
        /// had no counterpart and are inserted, while rows with kod_puv set are updated.
        /// </summary>
        private void Aktualizace()
        {
            // Collects structure codes for this run. Key 1 holds the code ImportSmazDZ deletes,
            // and kod_novy values of d_str_dz rows are removed again on failure.
            Hashtable wiNovyStrDZ = new Hashtable();
            // Filled by ImportCiselniky and not read again in this method.
            Hashtable htAktualizaceStatistika = new Hashtable();
            DataSet ds = null;
            try
            {
                DataSet dsNew = ImportCiselniky(htAktualizaceStatistika, wiNovyStrDZ); //importovani ciselniku
                UpravaCiselnikuAgregaci(dsDZ, null);
                ds = Parovani(false); //parovani struktur
                // Nove and Aktualizovat are independent flags, so both blocks below may run in one
                // call.
                if (volby_importu.Nove) //jestlize se zakladaji NOVE struktury
                {
                    AktualizujStruktury(ds, wiNovyStrDZ); //pravidla novych struktur
                }
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strAktCisAgr"); // "Aktualizace ciselníků a agregací"
                Spusti_ProgressThread();
                // One map per table: 0 materials, 1 professions, 2 machines, 3 other, 4
                // aggregations. Each maps the imported kod to the code the database assigned; for
                // example, imported hmoty row kod 7 stored as 1200 gives htNavrat[0][7] = 1200.
                Hashtable[] htNavrat = new Hashtable[] { new Hashtable(), new Hashtable(), new Hashtable(), new Hashtable(), new Hashtable() };
                try
                {
                    logWriter.Write(StringResource.LoadString("strAktualizaceCisAgr"));
                    // Filter for the aggregation batch: only Nove gives "kod_puv is null", only
                    // Aktualizovat gives "kod_puv is not null", and both or neither leave an empty
                    // filter.
                    string pom = string.Empty;
                    if (volby_importu.Nove == true)
                    {
                        pom = "kod_puv is null";
                        // dsNew is reused only as a container; its tables are cleared before each
                        // batch so that table indexes line up with htNavrat.
                        dsNew.Tables.Clear();
                        dsNew.Tables.Add(VytvorTabulku(ds.Tables["d_hmoty"], "kod_puv is null", null, false, wiNovyStrDZ));//priprava tabulek pro vkladani novych dat
                        dsNew.Tables.Add(VytvorTabulku(ds.Tables["d_profese"], "kod_puv is null", null, false, wiNovyStrDZ));
                        dsNew.Tables.Add(VytvorTabulku(ds.Tables["d_stroje"], "kod_puv is null", null, false, wiNovyStrDZ));
                        dsNew.Tables.Add(VytvorTabulku(ds.Tables["d_ostatni"], "kod_puv is null", null, false, wiNovyStrDZ));
                        ImportBezi = true;
                        // Returns one array of new codes per table, in row order; the loop below
                        // pairs them by position with the rows of dsNew. A duplicate kod makes
                        // Hashtable.Add throw, which the catch below rewraps.
                        int[][] kodyDoc = VytvorNoveVetyAVratKody(dsNew);
                        for (int i = 0; i < dsNew.Tables.Count; i++)
                        {
                            int j = 0;
                            foreach (DataRow r in dsNew.Tables[i].Rows)
                            {
                                htNavrat[i].Add(r["kod"], kodyDoc[i][j++]);
                            }
                        }
                        ImportBezi = true;
                    }
                    if (volby_importu.Aktualizovat == true)
                    {
                        if (pom.Equals(string.Empty))
                        {
                            pom = "kod_puv is not null";
                        }
                        else
                        {
                            pom = string.Empty;
                        }
                        dsNew.Tables.Clear();
                        // The update tables receive the maps filled by the insert step, which stay
                        // empty when Nove is off.
                        dsNew.Tables.Add(VytvorTabulku(ds.Tables["d_hmoty"], "kod_puv is not null", htNavrat[0], true, wiNovyStrDZ)); //priprava tabulek pro aktualizaci
                        dsNew.Tables.Add(VytvorTabulku(ds.Tables["d_profese"], "kod_puv is not null", htNavrat[1], true, wiNovyStrDZ));
                        dsNew.Tables.Add(VytvorTabulku(ds.Tables["d_stroje"], "kod_puv is not null", htNavrat[2], true, wiNovyStrDZ));
                        dsNew.Tables.Add(VytvorTabulku(ds.Tables["d_ostatni"], "kod_puv is not null", htNavrat[3], true, wiNovyStrDZ));
                        // Only existing rows satisfying "nepouzivat = 0" are updated.
                        threadSpravce.AspeTabulky.AktualizujVety_VyhovujiciPodmince(dsNew, "nepouzivat = 0");
                        dsNew.Tables.Clear();
                        // Paired existing aggregations are deleted here; the batch after this
                        // block inserts aggregations again using the filter in pom.
                        dsNew.Tables.Add(VytvorTabulku(ds.Tables["d_agregace"], "kod_puv is not null", null, true, wiNovyStrDZ));
                        threadSpravce.AspeTabulky.SmazVety(dsNew);
                    }
                    dsNew.Tables.Clear();
                    dsNew.Tables.Add(VytvorTabulku(ds.Tables["d_agregace"], pom, null, false, wiNovyStrDZ));
                    ImportBezi = true;
                    int[][] kodyDoc1 = VytvorNoveVetyAVratKody(dsNew);
                    int i1 = 0;
                    // dsNew holds only the aggregation table at this point, so codes come from
                    // kodyDoc1[0] and fill map 4.
                    foreach (DataRow r in dsNew.Tables[0].Rows)
                    {
                        htNavrat[4].Add(r["kod"], kodyDoc1[0][i1++]);
                    }

                    // Assigning any value stops the progress thread; the value itself is ignored
                    // by the setter.
                    Ukonci_ProgressThread = true;
                    ImportBezi = true;
                    logWriter.WriteLine("OK");
                }
                catch (Exception e)
                {
                    logWriter.WriteLine(StringResource.LoadString("strError"));
                    throw new Exception(string.Format(StringResource.LoadString("strAktualizaceCisAgrError"), e.Message));
                }

                // These three steps consume the completed htNavrat maps, so they must follow all
                // inserts.
                AktualizujRozpad(ds, htNavrat, wiNovyStrDZ);

                AktualizujJazyky(ds, htNavrat, wiNovyStrDZ);
                AktualizujAtributy(htNavrat, wiNovyStrDZ);
                dsNew.Tables.Clear();
                dsNew.Dispose();
                // dsDZ is disposed here, so a new import needs dsDZ loaded again by ImportDZ.
                dsDZ.Tables.Clear();
                dsDZ.Dispose();

                // threadBezi false here means the run was cancelled from outside; the transaction
                // is dropped and the new structure under key 1 is deleted.
                if (!threadBezi)
                {
                    threadSpravce.AspeTabulky.ZrusTransakci();
                    ImportSmazDZ(wiNovyStrDZ);
                    ImportBezi = false;
                }
            }
            catch (Exception e)
            {
                // With key 1 removed, the ImportSmazDZ call below finds no key and deletes
                // nothing.
                if (wiNovyStrDZ[1] != null)
                {
                    wiNovyStrDZ.Remove(1);
                }
                if (ds != null)
                {
                    // Keys of structures not yet created (vytvoren false) are dropped. Conversion
                    // errors, such as DBNull in vytvoren, are swallowed per row.
                    foreach (DataRow r in ds.Tables["d_str_dz"].Rows)
                    {
                        try
                        {
                            if (!Convert.ToBoolean(r["vytvoren"]))
                            {
                                wiNovyStrDZ.Remove(r["kod_novy"]);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // The setter calls Abort on progressThread without a null check, so it is used
                // only when the thread exists and is alive.
                if (progressThread != null && progressThread.IsAlive)
                {
                    Ukonci_ProgressThread = true;
                }
                ImportSmazDZ(wiNovyStrDZ);
                ImportBezi = false;

                // The message is stored per manager ID for the client; an inner exception's
                // message is appended after " - ".
                importExportTextChyby[threadSpravce.ID] = e.Message;
                logWriter.WriteLine(e.Message);
                logWriter.WriteLine(e.StackTrace);
                if (e.InnerException != null)
                {
                    importExportTextChyby[threadSpravce.ID] = importExportTextChyby[threadSpravce.ID] + " - " + e.InnerException.Message;
                    logWriter.WriteLine("");
                    logWriter.WriteLine(e.InnerException.Message);
                    logWriter.WriteLine(e.InnerException.StackTrace);
                }
            }
            finally
            {
                // Runs after early returns as well, so both flags always end false.
                threadBezi = false;
                ImportBezi = false;
                logWriter.WriteLine(StringResource.LoadString("strFinishImport"));
            }
        }
        #endregion metoda Aktualizace
        #endregion Aktualizace ciselniku

        #region AKTUALNI CU
        /// <summary>
        /// Spusti progressThread
        /// </summary>
        private void Spusti_ProgressThread()
        {

            // A finished Thread cannot be started again. A new one is created unless the existing
            // thread is still Unstarted, and any other state, including a thread still running,
            // gets its reference replaced.
            if (progressThread == null)
            {
                progressThread = new Thread(new ThreadStart(this.Progress));
                progressThread.Start();
            }
            else
            {
                ThreadState ts = progressThread.ThreadState;
                if (ts == ThreadState.Unstarted)
                {
                    progressThread.Start();
                }
                else
                {
                    progressThread = new Thread(new ThreadStart(this.Progress));
                    progressThread.Start();
                }
            }
        }

        /// <summary>
        /// Ukonci progress thread
        /// </summary>
        private bool Ukonci_ProgressThread
        {
            // Sets the stop flag, then aborts and waits with Join until the thread has ended.
            set
            {
                ukonci_thread = true;
                progressThread.Abort();
                progressThread.Join();
            }
        }

        /// <summary>
        /// Indeterminate progress: importExportProcento steps by one every 100 ms and wraps from
        /// 100 to 0, so one cycle takes about 10 seconds. Resetting ukonci_thread at start lets a
        /// thread be reused after an earlier stop.
        /// </summary>
        private void Progress()
        {
            importExportProcento = 0;
            importExportInfo[threadSpravce.ID] = importExportInfo[threadSpravce.ID] + StringResource.LoadStringCLI("strWaiting");
            ukonci_thread = false;
            while (!ukonci_thread)
            {
                if (importExportProcento >= 100) importExportProcento = 0; else importExportProcento++;
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Nastavi aktualni CU
        /// </summary>
        /// <param name="kDZ">k_dz</param>
        /// <param name="kcu"> kod CU pro nastaveni aktualni</param>
        public void NastavAktualniCU(object kDZ, string znacka, string nazev, object kCU)
        {
            // Links data base kDZ to a price list as the current one. When kCU is null, a d_cu row
            // with znacka and nazev is created first and its new code is used. When kDZ is null,
            // nothing happens.
            if (kDZ != null)
            {
                if (kCU == null)
                {
                    DataSet ds = threadSpravce.AspeTabulky.VytvorDefaultniVetu("d_cu");
                    // VytvorDefaultniVetu must return a template row; it is cleared and replaced
                    // by a fresh row. Without it the method returns silently.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        ds.Tables[0].Rows.Clear();
                        DataRow r = ds.Tables[0].NewRow();
                        r["znacka"] = znacka;
                        r["nazev"] = nazev;
                        ds.Tables[0].Rows.Add(r);
                        int[][] ints = threadSpravce.AspeTabulky.ZalozNovouVetu(ds);
                        // First table, first row: the code the database assigned to the new price
                        // list.
                        kCU = ints[0][0];
                    }
                    else return; //error
                }


                if (kCU != null)
                {
                    DataSet ds = threadSpravce.AspeTabulky.VytvorDefaultniVetu("d_dz_aktualni_cu");
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        ds.Tables[0].Rows.Clear();
                        DataRow r = ds.Tables[0].NewRow();
                        r["k_dz"] = kDZ;
                        r["k_cu"] = kCU;
                        ds.Tables[0].Rows.Add(r);
                        threadSpravce.AspeTabulky.ZalozNovouVetu(ds);
                    }
                }
            }
        }

        #region ImportCU
        /// <summary>
        /// Runs on the thread started by ImportDokonci for the CU import type. The steps are:
        /// create price lists as the options ask, link the DZ to them, and optionally copy prices
        /// by a stored procedure. Then it imports the codebooks and pairs the structures with
        /// existing ones. When Aktualni_cu is set, it also inserts unpaired rows and builds the
        /// code maps.
        /// </summary>
        private void ImportCU()
        {
            Hashtable wiNovyStrDZ = new Hashtable();
            Hashtable htAktualizaceStatistika = new Hashtable();
            DataSet ds = null;
            try
            {
                // Each threadBezi check is a cancel point: the transaction is dropped and the
                // method returns, and the finally block still resets the flags.
                if (!threadBezi)
                {
                    threadSpravce.AspeTabulky.ZrusTransakci();
                    ImportBezi = false;
                    return;
                }
                try
                {
                    logWriter.Write(StringResource.LoadString("strImportZaklCU")); //"Import základních údajů" 
                    // A d_cu row is needed when the main price list is new, or when the original
                    // one is to be created and is new.
                    if (volby_importu.Cu_volby == VolbyImportu.CU_Volby.NOVA || (volby_importu.Zaloz_puvodni_cu && volby_importu.Cu_volby_puv == VolbyImportu.CU_Volby.NOVA))//importuje se základ DZ {Rekapitulace stavby} a zaklada se CU
                    {
                        importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strZakCU"); // "Vytvoření CU"
                        threadBezi = true;
                        DataSet dsNewCU = threadSpravce.AspeTabulky.VytvorDefaultniVetu("d_cu");

                        if (dsNewCU != null && dsNewCU.Tables.Count > 0 && dsNewCU.Tables[0].Rows.Count > 0)
                        {
                            dsNewCU.Tables[0].Rows.Clear();
                            DataRow r;
                            if (volby_importu.Cu_volby == VolbyImportu.CU_Volby.NOVA)
                            {
                                r = dsNewCU.Tables[0].NewRow();
                                r["znacka"] = volby_importu.Znacka_cu;
                                r["nazev"] = volby_importu.Nazev_cu;
                                dsNewCU.Tables[0].Rows.Add(r);
                            }
                            if (volby_importu.Zaloz_puvodni_cu && volby_importu.Cu_volby_puv == VolbyImportu.CU_Volby.NOVA)
                            {
                                r = dsNewCU.Tables[0].NewRow();
                                r["znacka"] = volby_importu.Znacka_puv;
                                r["nazev"] = volby_importu.Nazev_puv;
                                dsNewCU.Tables[0].Rows.Add(r);
                            }
                            // New codes come back in row order. With both rows added, the main
                            // price list is ints[0][0] and the original is ints[0][1]; with only
                            // the original, it is ints[0][0].
                            int[][] ints = threadSpravce.AspeTabulky.ZalozNovouVetu(dsNewCU);


                            if (volby_importu.Cu_volby == VolbyImportu.CU_Volby.NOVA)
                            {
                                volby_importu.Kod_cu = ints[0][0];
                                if (volby_importu.Zaloz_puvodni_cu && volby_importu.Cu_volby_puv == VolbyImportu.CU_Volby.NOVA)
                                {
                                    volby_importu.Kod_cu_puv = ints[0][1];
                                }

                            }
                            else
                                if (volby_importu.Zaloz_puvodni_cu && volby_importu.Cu_volby_puv == VolbyImportu.CU_Volby.NOVA)
                                {
                                    volby_importu.Kod_cu_puv = ints[0][0];
                                }

                            ImportBezi = true;
                        }
                        else
                        {
                            // The empty exception gets its message from the wrapping below.
                            throw new Exception();
                        }

                    }

                    logWriter.WriteLine("OK");
                }
                catch (Exception e)
                {
                    logWriter.WriteLine(StringResource.LoadString("strError"));
                    throw new Exception(string.Format(StringResource.LoadStringCLI("strErrZakCu"), e.Message)); // "Chyba při zakládání CU."
                }
                //dokonci zavislosti CU-DZ
                try
                {
                    logWriter.Write(StringResource.LoadString("strZakVazbyCU") + "...........................................");// "Zakládání vazeb CU"
                    if (!threadBezi)
                    {
                        threadSpravce.AspeTabulky.ZrusTransakci();
                        ImportBezi = false;
                        return;
                    }
                    importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strZakVazbyCU"); // "Zakládání vazeb CU"
                    threadBezi = true;

                    DataSet dsVazba = threadSpravce.AspeTabulky.VytvorDefaultniVetu("d_dz_aktualni_cu");
                    if (dsVazba != null && dsVazba.Tables.Count > 0 && dsVazba.Tables[0].Rows.Count > 0)
                    {
                        dsVazba.Tables[0].Rows.Clear();
                        DataRow r = dsVazba.Tables[0].NewRow();
                        r["k_dz"] = volby_importu.Kod_dz;
                        r["k_cu"] = volby_importu.Kod_cu;
                        dsVazba.Tables[0].Rows.Add(r);
                        // The second link uses Kod_cu_puv whether it was just created above or
                        // already set in the options.
                        if (volby_importu.Zaloz_puvodni_cu)
                        {
                            r = dsVazba.Tables[0].NewRow();
                            r["k_dz"] = volby_importu.Kod_dz;
                            r["k_cu"] = volby_importu.Kod_cu_puv;
                            dsVazba.Tables[0].Rows.Add(r);
                        }
                        threadSpravce.AspeTabulky.ZalozNovouVetu(dsVazba);
                        ImportBezi = true;
                    }
                    else
                    {
                        throw new Exception();
                    }
                    logWriter.WriteLine("OK");
                }
                catch (Exception e)
                {
                    logWriter.WriteLine(StringResource.LoadString("strError"));
                    throw new Exception(string.Format(StringResource.LoadStringCLI("strErrZakvazbuCU"), e.Message)); // "Chyba při zakládání vazeb CU."
                }
                //kopirovani ceny z DZ DO puvodni CU
                if (volby_importu.Aktualni_cu) //nastaveni puvodniho CU jako aktualni
                {
                    try
                    {
                        logWriter.Write(StringResource.LoadString("strKopirovaniCenCU") + ".........................................");// "Kopírování cen do CU"
                        if (!threadBezi)
                        {
                            threadSpravce.AspeTabulky.ZrusTransakci();
                            ImportBezi = false;
                            return;
                        }
                        importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strKopirovaniCenCU"); // "Kopirovani cen do CU"
                        ImportBezi = true;
                        Spusti_ProgressThread();
                        // Parameters are filled by position: the first gets the DZ code and the
                        // second the original price list code.
                        SqlParameter[] papar = threadSpravce.AspeTabulky.VratStoredParams("usp_DZ_kopirovaniDoCU");
                        papar[0].Value = volby_importu.Kod_dz;
                        papar[1].Value = volby_importu.Kod_cu_puv;
                        threadSpravce.AspeTabulky.ProvedProceduru("usp_DZ_kopirovaniDoCU", papar);
                        Ukonci_ProgressThread = true;
                        ImportBezi = true;
                        logWriter.WriteLine("OK");

                        

                    }
                    catch (Exception e)
                    {
                        logWriter.WriteLine(StringResource.LoadString("strError"));
                        throw new Exception(string.Format(StringResource.LoadStringCLI("strErrKopirovaniCenCU"), e.Message)); // "Chyba při kopírování cen do CU.."
                    }
                }

                //import ciselniku, agregaci, parovani atd dle CU
                threadBezi = true;
                // threadBezi is set before each step so that only a reset made during that step
                // counts as a cancel.
                DataSet ds1 = ImportCiselniky(htAktualizaceStatistika, wiNovyStrDZ); //importovani ciselniku (agregace, struktury)
                if (!threadBezi)
                {
                    threadSpravce.AspeTabulky.ZrusTransakci();
                    ImportBezi = false;
                    return;
                }
                threadBezi = true;

                UpravaCiselnikuAgregaci(dsDZ, null);

                if (!threadBezi)
                {
                    threadSpravce.AspeTabulky.ZrusTransakci();
                    ImportBezi = false;
                    return;
                }

                // Pairs the structures with the ones already stored, since the DZ goes into the
                // current price list.
                ds = Parovani(true); //parovani struktur se stavajicimi protoze se importuje DZ do aktualni (zakladni) CU

                // Without Aktualni_cu the import ends after pairing; the finally block still
                // clears the flags.
                if (!volby_importu.Aktualni_cu) return;

                AktualizujStruktury(ds, wiNovyStrDZ); //pravidla novych struktur

                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strZakCisPol");
                Hashtable[] htNavrat = new Hashtable[] { new Hashtable(), new Hashtable(), new Hashtable(), new Hashtable(), new Hashtable() };
                try
                {
                    logWriter.Write(StringResource.LoadString("strZakCisPol") + "...............................................................");
                    if (!threadBezi)
                    {
                        threadSpravce.AspeTabulky.ZrusTransakci();
                        ImportSmazDZ(wiNovyStrDZ);
                        ImportBezi = false;
                        return;
                    }
                    ds1.Tables.Clear();
                    // All five tables, aggregations included, go in one batch with the filter "kod
                    // = 0", so the table indexes 0 to 4 match htNavrat.
                    ds1.Tables.Add(VytvorTabulku(ds.Tables["d_hmoty"], "kod = 0", null, false, wiNovyStrDZ));//priprava tabulek pro vkladani novych dat
                    ds1.Tables.Add(VytvorTabulku(ds.Tables["d_profese"], "kod = 0", null, false, wiNovyStrDZ));
                    ds1.Tables.Add(VytvorTabulku(ds.Tables["d_stroje"], "kod = 0", null, false, wiNovyStrDZ));
                    ds1.Tables.Add(VytvorTabulku(ds.Tables["d_ostatni"], "kod = 0", null, false, wiNovyStrDZ));
                    ds1.Tables.Add(VytvorTabulku(ds.Tables["d_agregace"], "kod = 0", null, false, wiNovyStrDZ));
                    ImportBezi = true;
                    int[][] kodyDoc = VytvorNoveVetyAVratKody(ds1);
                    for (int i = 0; i < ds1.Tables.Count; i++)
                    {
                        int j = 0;
                        foreach (DataRow r in ds1.Tables[i].Rows)
                        {
                            htNavrat[i].Add(r["kod"], kodyDoc[i][j++]);
                        }
                    }
                    // After the inserts, kod is renamed to kod_puv, the column name the filters in
                    // Aktualizace use on Parovani's result, before the same follow-up steps run.
                    ds.Tables["d_hmoty"].Columns["kod"].ColumnName = "kod_puv";
                    ds.Tables["d_profese"].Columns["kod"].ColumnName = "kod_puv";
                    ds.Tables["d_stroje"].Columns["kod"].ColumnName = "kod_puv";
                    ds.Tables["d_ostatni"].Columns["kod"].ColumnName = "kod_puv";
                    ds.Tables["d_agregace"].Columns["kod"].ColumnName = "kod_puv";
                    ImportBezi = true;
                    logWriter.WriteLine("OK");
                }
                catch (Exception e)
                {
                    logWriter.WriteLine(StringResource.LoadString("strError"));
                    throw new Exception(string.Format(StringResource.LoadStringCLI("strErrZakCisPol"), e.Message)); // "Chyba při zakládání číselníků a položek pro CU."
                }

                AktualizujRozpad(ds, htNavrat, wiNovyStrDZ);
                AktualizujJazyky(ds, htNavrat, wiNovyStrDZ);
                AktualizujAtributy(htNavrat, wiNovyStrDZ);
            }
            catch (Exception e)
            {
                ImportBezi = false;
                if (ds != null)
                {
                    // Same clean-up of uncreated structure keys as in Aktualizace, with per-row
                    // errors swallowed.
                    foreach (DataRow r in ds.Tables["d_str_dz"].Rows)
                    {
                        try
                        {
                            if (!Convert.ToBoolean(r["vytvoren"]))
                            {
                                wiNovyStrDZ.Remove(r["kod_novy"]);
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                importExportTextChyby[threadSpravce.ID] = e.Message;
                logWriter.WriteLine(e.Message);
                logWriter.WriteLine(e.StackTrace);
                if (e.InnerException != null)
                {
                    importExportTextChyby[threadSpravce.ID] = importExportTextChyby[threadSpravce.ID] + " - " + e.InnerException.Message;
                    logWriter.WriteLine("");
                    logWriter.WriteLine(e.InnerException.Message);
                    logWriter.WriteLine(e.InnerException.StackTrace);
                }
            }
            finally
            {
                threadBezi = false;
                ImportBezi = false;
                logWriter.WriteLine(StringResource.LoadString("strFinishImport"));
            }
        }
 
        #endregion ImportCU
        #endregion AKTUALNI CU

        /// <summary>
        /// Deletes the structure whose code is stored under key 1, only when that value is a
        /// positive int. A boxed value of another type under key 1 fails the cast and throws.
        /// </summary>
        private void ImportSmazDZ(Hashtable kodySt)
        {
            if (kodySt.ContainsKey(1) && (int)kodySt[1] > 0)
            {
                IPrvek o = (IPrvek)VratDatovouZakladnu(TYP_UZLU.TU_Struktura_dz, (int)kodySt[1]);
                o.SmazPrvek();
            }
        }

        /// <summary>
        /// Moves the reader to the next non-empty start element. If the reader is on a start
        /// element, it first steps inside it. It then skips empty elements and non-element nodes,
        /// returning false when such a node sits at depth hloubka, which marks the end of the scope
        /// being read. It returns true when it stops on a non-empty start element, and false at
        /// EOF.
        /// </summary>
        bool _nactiDalsi(XmlTextReader xRead, int hloubka)
        {
            if (xRead.IsStartElement())
            {
                xRead.Read();
            }
            while (xRead.EOF == false && (xRead.IsEmptyElement || !xRead.IsStartElement()))
            {
                if (xRead.Depth == hloubka) return false;
                xRead.Read();
            }
            return (xRead.EOF == false);
        }

        public object KodImportDZ { get { return kodImportDZ; } }

        /// <summary>
        /// Stores the conversion maps and options for the worker, clears kodImportDZ and starts the
        /// worker chosen by Typ_importu on field t. All three branches differ only in the entry
        /// method, and each returns true right after the start, before the work finishes.
        /// </summary>
        public bool ImportDokonci(Hashtable[] Prevody, bool importKoef, object[] volbySpec)
        {
            htImportDZ = Prevody;
            this.importKoef = importKoef;
            kodImportDZ = null;
            this.volbySpec = volbySpec;
            switch (volby_importu.Typ_importu)
            {
                case VolbyImportu.ImportVolby.AKTUALIZOVAT:
                    threadBezi = true;
                    t = new Thread(new ThreadStart(this.Aktualizace));
                    ImportBezi = true; //Aktualizace číselníků je asynchronní 
                    t.Start();

                    return true;
                case VolbyImportu.ImportVolby.CU:
                    threadBezi = true;
                    t = new Thread(new ThreadStart(this.ImportCU));
                    ImportBezi = true; //Aktualizace číselníků je asynchronní 
                    t.Start();
                    return true;
                default:
                    threadBezi = true;
                    t = new Thread(new ThreadStart(this.importThreadDokonci));
                    ImportBezi = true; //Aktualizace číselníků je asynchronní 
                    t.Start();
                    return true;
            }

        }

        // Vrati DataSet s tabulkami vlastniho ciselniku, pro vytvoreni vetsi struktury a agragaci
        public System.Data.DataSet vratDSCiselnikov()
        {
            // Copies keep the caller's edits out of dsDZ. The order here is professions,
            // materials, machines, other, which differs from the htNavrat order.
            DataSet ds = new DataSet();
            ds.Tables.Add(dsDZ.Tables["d_profese"].Copy());
            ds.Tables.Add(dsDZ.Tables["d_hmoty"].Copy());
            ds.Tables.Add(dsDZ.Tables["d_stroje"].Copy());
            ds.Tables.Add(dsDZ.Tables["d_ostatni"].Copy());
            return ds;
        }

        public System.Data.DataSet vratDSDZJedn()
        {
            // Returns the shared instance itself, not a copy.
            return dsDZJedn;
        }

        public System.Data.DataSet vratDSDZJednNah()
        {
            // Returns the shared instance itself, not a copy.
            return dsDZJednNah;
        }

        public System.Data.DataSet vratDSspec()
        {
            // Only when d_vazby_spec exists and has rows; the first row's znacka and
            // DZ_specifikace, trimmed, are the procedure parameters.
            if ((dsDZ.Tables.Contains("d_vazby_spec") && dsDZ.Tables["d_vazby_spec"].Rows.Count > 0))
            {
                SqlParameter[] parX;
                parX = AspeSpravce.AspeTabulky.VratStoredParams("usp_DZ_ds_importSpec");
                parX[0].Value = dsDZ.Tables["d_vazby_spec"].Rows[0]["znacka"].ToString().Trim();
                parX[1].Value = dsDZ.Tables["d_vazby_spec"].Rows[0]["DZ_specifikace"].ToString().Trim();
                DataSet ds = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZ_ds_importSpec", parX);
                // Three tables with an empty third mean no specification and give null. For
                // example, three tables with rows in the third are named d_vazby_spec,
                // dz_specifikace and d_str_dz, and with two tables only the first two are renamed.
                if (ds.Tables.Count == 3 && ds.Tables[2].Rows.Count == 0)
                {
                    return null;
                }
                else
                {
                    ds.Tables[0].TableName = "d_vazby_spec";
                    ds.Tables[1].TableName = "dz_specifikace";
                    if (ds.Tables.Count == 3)
                    {
                        ds.Tables[2].TableName = "d_str_dz";
                    }
                    return ds;
                }
            }
            else
            {
                return null;
            }

        }

        public bool ImportDZ(MemoryStream _msIn, DataSet dsVolby, DataSet dsJazyk)
        {
            // The status text, ImportBezi, importOTSKP and _ms are set before the running check,
            // so they change even when false is returned.
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strProbihaInicializace");
            ImportBezi = true;
            importOTSKP[threadSpravce.ID] = false;
            _ms = _msIn;
            if (threadBezi == false)
            {
                // A new log is opened only when no import runs; VratLog later closes and deletes
                // this file.
                temp_file = Path.GetTempFileName();
                fsLog = new FileStream(temp_file, FileMode.Create, FileAccess.ReadWrite);
                logWriter = new StreamWriter(fsLog, System.Text.Encoding.Default);

                volby_importu = new VolbyImportu(dsVolby, logWriter);
                exDsJazyk = dsJazyk;
                dsDZ = vratDZproImport();
                // The caller's principal is passed to threadImport as the thread argument, since
                // the new thread does not run on the caller's thread.
                System.Security.Principal.IPrincipal pom = System.Threading.Thread.CurrentPrincipal;
                t = new Thread(new ParameterizedThreadStart(this.threadImport));
                // Set before Start so that a second ImportDZ call in the meantime returns false.
                threadBezi = true;
                t.Start(pom);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Zips the whole log as one entry at level 9, reading it in 2 KB chunks from the start,
        /// then closes the writer and deletes the temp file. Nothing may write to logWriter after
        /// this call.
        /// </summary>
        public byte[] VratLog()
        {
            //vrati log ve format zip
            logWriter.Flush();
            string zipname = "log_import_DZ.xml";
            int size = 2048;
            byte[] data = new byte[size];
            fsLog.Seek((long)0, SeekOrigin.Begin);

            // This local _ms shadows the field of the same name, so the imported input stream is
            // left untouched.
            MemoryStream _ms = new MemoryStream();
            ZipOutputStream s = new ZipOutputStream(_ms);
            ZipEntry entry = new ZipEntry(zipname);
            s.PutNextEntry(entry);
            s.SetLevel(9);
            while (true)
            {
                size = fsLog.Read(data, 0, data.Length);
                if (size <= 0) break;
                s.Write(data, 0, size);
            }
            // Finish writes the zip directory without closing _ms, which is then read back in
            // full.
            s.Finish();

            byte[] ret = new byte[_ms.Length];
            _ms.Seek(0, SeekOrigin.Begin);
            _ms.Read(ret, 0, ret.Length);
            _ms.Close();
            _ms = null;

            logWriter.Close();
            fsLog.Close();
            File.Delete(temp_file);
            return ret;
        }


        //metoda vkladajiciky soubor do docasnych tabulek
        private object _importDZ(string xml, string typ, int kodPredch)
        {
	        string znacka="";			
	        if (xml=="") return DBNull.Value;
	        ImportBezi=true;
	        switch (typ)
	        {
		        case "dz":
			        znacka=xml.Trim();
			        if (znacka != null && znacka != "")
			        {
				        // The first match wins, so a repeated znacka always maps to the same
				        // index.
				        int i = 0;
				        foreach (DataRow r in dsDZ.Tables["dz"].Rows)
				        {
					        if ((r["znacka"] != DBNull.Value) && (r["znacka"].ToString() == znacka)) return i;
					        i++;
				        }
				        DataRow nr=dsDZ.Tables["dz"].NewRow();
				        // The row count before Add becomes both kod and the returned index; for
				        // example, with 2 rows the new one gets kod 2.
				        int kv=dsDZ.Tables["dz"].Rows.Count;
				        // Marks the data base whose znacka equals the original DZ named in the
				        // options.
				        if (znacka==volby_importu.Znacka_dz_puv) nr["importovana"]=true; else nr["importovana"]=false;
				        nr["kod"]=kv;
				        nr["znacka"]=znacka;				
				
				        dsDZ.Tables["dz"].Rows.Add(nr);
				        return kv;
			        }
			        else
			        {
				        return DBNull.Value;
			        }
		
		        case "c_mj":
			        /*naimportuji se nove maj */
			        znacka=xml.Trim();
			        if (znacka != null && znacka != "")
			        {
				        int i = 0;
				        foreach (DataRow r in dsDZ.Tables["c_mj"].Rows)
				        {
					        if ((r["znacka"] != DBNull.Value) && (r["znacka"].ToString() == znacka)) return i;
					        i++;
				        }
				        // Clones row 0 as a template, so the table needs at least one row. Every
				        // column is copied and only znacka is overwritten; with 3 rows, a new
				        // znacka lands at index 3 and 3 is returned.
				        dsDZ.Tables["c_mj"].Rows.Add(dsDZ.Tables["c_mj"].Rows[0].ItemArray);
				        int kv=dsDZ.Tables["c_mj"].Rows.Count-1;
				        dsDZ.Tables["c_mj"].Rows[kv]["znacka"]=znacka;
						return kv;
			        }
			        else
			        {
				        return DBNull.Value;
			        }
		
		        case "cu":
			        znacka=xml.Trim();
			        if (znacka != null && znacka != "")
			        {
				        int i = 0;
				        foreach (DataRow r in dsDZ.Tables["d_cu"].Rows)
				        {
					        if ((r["znacka"] != DBNull.Value) && (r["znacka"].ToString() == znacka)) return i;
					        i++;
				        }
				        dsDZ.Tables["d_cu"].Rows.Add(dsDZ.Tables["d_cu"].Rows[0].ItemArray);
				        int kv=dsDZ.Tables["d_cu"].Rows.Count-1;
				        dsDZ.Tables["d_cu"].Rows[kv]["znacka"]=znacka;
						return kv;
			        }
			        else
			        {
				        return DBNull.Value;
			        }
		
		        case "c_utvary":
			        znacka=xml.Trim();
			        if (znacka != null && znacka != "")
			        {
				        int i = 0;
				        foreach (DataRow r in dsDZ.Tables["c_utvary"].Rows)
				        {
					        if ((r["znacka"] != DBNull.Value) && (r["znacka"].ToString() == znacka)) return i;
					        i++;
				        }
				        dsDZ.Tables["c_utvary"].Rows.Add(dsDZ.Tables["c_utvary"].Rows[0].ItemArray);
				        int kv=dsDZ.Tables["c_utvary"].Rows.Count-1;
				        dsDZ.Tables["c_utvary"].Rows[kv]["znacka"]=znacka;
						return kv;
			        }
			        else
			        {
				        return DBNull.Value;
			        }
		
		        case "c_partneri":
			        znacka=xml.Trim();
			        if (znacka != null && znacka != "")
			        {
				        int i = 0;
				        foreach (DataRow r in dsDZ.Tables["c_partneri"].Rows)
				        {
					        if ((r["znacka"] != DBNull.Value) && (r["znacka"].ToString() == znacka)) return i;
					        i++;
				        }
				        dsDZ.Tables["c_partneri"].Rows.Add(dsDZ.Tables["c_partneri"].Rows[0].ItemArray);
				        int kv=dsDZ.Tables["c_partneri"].Rows.Count-1;
				        dsDZ.Tables["c_partneri"].Rows[kv]["znacka"]=znacka;
						return kv;
			        }
			        else
			        {
				        return DBNull.Value;
			        }
		
		        case "k_jazyk":
			        string nazev=xml.Trim();
			        if (nazev != null && nazev != "")
			        {
				        int i = 0;
				        foreach (DataRow r in dsDZ.Tables["jazyk"].Rows)
				        {
					        if ((r["nazev"] != DBNull.Value) && (r["nazev"].ToString() == nazev)) return i;
					        i++;
				        }
				        // Languages use a fresh row with default values instead of a template
				        // clone, and match on nazev.
				        dsDZ.Tables["jazyk"].Rows.Add(dsDZ.Tables["jazyk"].NewRow());
				        int kv=dsDZ.Tables["jazyk"].Rows.Count-1;
				        dsDZ.Tables["jazyk"].Rows[kv]["nazev"]=nazev;
						return kv;
			        }
			        else
			        {
				        return DBNull.Value;
			        }

		        case "c_pkv":
		        case "c_pkv_agregace":
		        case "c_pkv_hmota":
		        case "c_pkv_mzda":
		        case "c_pkv_stroj":
		        case "c_pkv_ostatni":
			        //ciselniky druhu nakladu
			        znacka=xml.Trim();
			        if (znacka != null && znacka != "")
			        {
				        // Cost type per element: c_pkv 0, aggregation 1, material 2, wage 3,
				        // machine 4, other 5; 0 means no type is set.
				        byte typCisl=0;
				        if (typ=="c_pkv_agregace") typCisl=1;
				        if (typ=="c_pkv_hmota") typCisl=2;
				        if (typ=="c_pkv_mzda") typCisl=3;
				        if (typ=="c_pkv_stroj") typCisl=4;
				        if (typ=="c_pkv_ostatni") typCisl=5;
				        int i = 0;
				        foreach (DataRow r in dsDZ.Tables["c_kv_typy"].Rows)
				        {
					        if ((r["znacka"] != DBNull.Value) && (r["znacka"].ToString() == znacka))
					        {						
						        // An existing row gets a type only if it has none (not a byte, or
						        // 0), so the first nonzero type wins. For example, a row typed 2
						        // met again as c_pkv_mzda stays 2.
						        if (!(r["typ_ciselniku"] is byte) || (byte)r["typ_ciselniku"]==0)
						        {
							        if (typCisl!=0) r["typ_ciselniku"]=typCisl;
						        }
						        return i;
					        }
					        i++;
				        }
				        dsDZ.Tables["c_kv_typy"].Rows.Add(dsDZ.Tables["c_kv_typy"].Rows[0].ItemArray);
				        int kv=dsDZ.Tables["c_kv_typy"].Rows.Count-1;
				        dsDZ.Tables["c_kv_typy"].Rows[kv]["znacka"]=znacka;
				        // The cloned template row may already carry a byte typ_ciselniku from row
				        // 0; it is replaced by the element's own type, when the element has one.
				        if (typCisl!=0) dsDZ.Tables["c_kv_typy"].Rows[kv]["typ_ciselniku"]=typCisl;
						return kv;
			        }
			        else
			        {
				        return DBNull.Value;
			        }
		
		        case "c_sr_typy":
			        znacka=xml.Trim();
			        if (znacka != null && znacka != "")
			        {
				        int i = 0;
				        foreach (DataRow r in dsDZ.Tables["c_sr_typy"].Rows)
				        {
					        if ((r["znacka"] != DBNull.Value) && (r["znacka"].ToString() == znacka)) return i;
					        i++;
				        }
				        // Same template clone from row 0 as the other codebooks, matched on
				        // znacka.
				        dsDZ.Tables["c_sr_typy"].Rows.Add(dsDZ.Tables["c_sr_typy"].Rows[0].ItemArray);
				        int kv=dsDZ.Tables["c_sr_typy"].Rows.Count-1;
				        dsDZ.Tables["c_sr_typy"].Rows[kv]["znacka"]=znacka;
						return kv;
			        }
			        else
			        {
				        return DBNull.Value;
			        }
		        default:
					return DBNull.Value;
	        }
                        
        }
    }
}
