/*
 * Holds maintenance helpers for a data base (the DZ in the names) and the background worker that
 * reads an imported one. The PKV and SR helpers rewrite type codes in the item tables through SQL,
 * and the value-level variant merges d_kv_hodnoty rows in memory before reinserting them.
 * threadImport takes the zipped upload in _ms and unpacks it to an isolated-storage file. It then
 * parses the XML into dsDZ and builds dsDZ, dsDZJedn and dsDZJednNah for a later replacement step.
 * Progress and error text are kept per threadSpravce.ID and read through the accessor methods.
 * threadBezi is the running and cancel flag, and ImportBezi re-arms a timer that clears it again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using AspeSdilene;
using System.Data;
using AspeShared;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using System.Collections;
using System.Threading;
using System.Timers;
using System.Security.Principal;

namespace AspeServer.Jadro
{
    public partial class modulDatoveZakladny: Modul, AspeServer.Interface.ImodulDatoveZakladny
    {

        /// <summary>
        /// Returns the distinct c_kv_types used by any item of DZ kodDZ, or null when the DZ has no
        /// integer k_kv. Rows[0] assumes the DZ row exists.
        /// </summary>
        public DataSet PKVVratPolozky(int kodDZ)
        {
            // A DBNull k_kv fails the int test below, so a DZ without an assigned KV yields null
            // rather than a query.
            object kodKV = VratVlastnostiZTabulky("d_str_dz", new string[] {"k_kv"}, "kod = " + kodDZ).Tables[0].Rows[0][0];
            if (!(kodKV is int))
                return null;

            // The union gathers type codes from the five item tables plus the calculation rows of
            // the DZ's aggregations. popis joins the trimmed znacka and nazev, e.g. znacka "A1"
            // and nazev "Base" give "A1 - Base".
            string prikaz = string.Format(@"select distinct kod, typ_ciselniku, rtrim(isnull(znacka, '')) + ' - ' + rtrim(isnull(nazev, '')) as popis from c_kv_typy where kod = any(
select distinct k_typ_pkv from d_agregace where k_dz = {0}
union all
select distinct k_typ_pkv from d_hmoty where k_dz = {0}
union all
select distinct k_typ_pkv from d_profese where k_dz = {0}
union all
select distinct k_typ_pkv from d_stroje where k_dz = {0}
union all
select distinct k_typ_pkv from d_ostatni where k_dz = {0}
union all
select distinct k_typ_pkv from d_agregace_kalk where k_agregace = any(select kod from d_agregace where k_dz = {0}))
					", kodDZ, kodKV);
            return SpustPrikaz(prikaz);
        }
        
        /// <summary>
        /// Each row of dsPKV maps an old type code to a new one, and all six tables are rewritten
        /// for that DZ. Rows run in table order, so chained mappings such as 3-&gt;4 followed by
        /// 4-&gt;5 end with former 3s on 5.
        /// </summary>
        public void PKVVyparujPKV(int kodDZ, DataSet dsPKV)
        {
            if (dsPKV == null)
                return;
            foreach (DataRow row in dsPKV.Tables[0].Rows)
            {
                // Rows with a missing or non-integer old or new code are ignored instead of
                // producing broken SQL.
                if (!(row["old"] is int) || !(row["new"] is int))
                    continue;
                // d_agregace_kalk has no k_dz column, so it is limited to rows whose aggregation
                // belongs to the DZ.
                string prikaz = string.Format(@"
update d_agregace set k_typ_pkv = {1} where k_typ_pkv = {0} and k_dz = {2};
update d_hmoty set k_typ_pkv = {1} where k_typ_pkv = {0} and k_dz = {2};
update d_profese set k_typ_pkv = {1} where k_typ_pkv = {0} and k_dz = {2};
update d_stroje set k_typ_pkv = {1} where k_typ_pkv = {0} and k_dz = {2};
update d_ostatni set k_typ_pkv = {1} where k_typ_pkv = {0} and k_dz = {2};
update d_agregace_kalk set k_typ_pkv = {1} where k_typ_pkv = {0} and k_agregace = any(select kod from d_agregace where k_dz = {2});", (int)row["old"], (int)row["new"], kodDZ);
                SpustPrikaz(prikaz);
            }
        }

        /// <summary>
        /// Merges the values of aggregation NewKod according to the old-&gt;new mapping in dsPKV
        /// and inserts the result as new d_kv_hodnoty rows owned by OldKod. OldKod -1 or no mapping
        /// means nothing is done.
        /// </summary>
        public void PKVVyparujPKV_HV(int OldKod, DataSet dsPKV, int NewKod)
        {
            if (dsPKV == null || OldKod == -1)
                return;

            string prikaz = string.Format("select kod,k_typ_pkv,jc,k_agregace from d_kv_hodnoty where k_agregace = {0}", NewKod);
            DataSet dsKV = SpustPrikaz(prikaz);

            if (dsKV != null && dsKV.Tables.Count > 0)
            {
                foreach (DataRow row in dsPKV.Tables[0].Rows)
                {
                    // rows holds every mapping that points to the same new code, this row
                    // included. The whole group is merged together.
                    DataRow[] rows = dsPKV.Tables[0].Select("new = " + row["new"]);
                    decimal sumJC = 0;
                    for (int i = 0; i < rows.Length; i++)
                    {
                        // jc of all values whose type is any old code in the group is summed, and
                        // non-decimal jc counts as 0. Example: 5->9 with jc 10 and 6->9 with jc 4
                        // give sumJC 14.
                        DataRow[] dsTmp = dsKV.Tables[0].Select(string.Format("k_typ_pkv = {0} ", rows[i]["old"]));
                        for (int j = 0; j < dsTmp.Length; j++)
                        {
                            sumJC += dsTmp[j]["jc"] is decimal ? (decimal)dsTmp[j]["jc"] : 0;
                        }
                    }
                    DataRow[] delRows = null;
                    // Values of every old code except the group's last are dropped. Rows.Remove
                    // detaches them, so they never reach the insert below.
                    for (int i = 0; i < rows.Length - 1; i++)
                    {
                        delRows = dsKV.Tables[0].Select(string.Format("k_typ_pkv = {0}", rows[i]["old"]));
                        for (int j = 0; j < delRows.Length; j++)
                        {
                            dsKV.Tables[0].Rows.Remove(delRows[j]);
                        }
                    }
                    // Of the last old code's values, all but the last are dropped. The survivor
                    // takes the summed jc and the new code, so in the example one row with type 9
                    // and jc 14 remains.
                    delRows = dsKV.Tables[0].Select(string.Format("k_typ_pkv = {0}", rows[rows.Length - 1]["old"]));
                    for (int j = 0; j < delRows.Length - 1; j++)
                    {
                        dsKV.Tables[0].Rows.Remove(delRows[j]);
                    }
                    // With no value of the last old code, nothing carries the sum and the group
                    // adds no row. A later row of the same group finds its types already renamed,
                    // so it sums 0 and changes nothing.
                    if (delRows.Length != 0)
                    {
                        delRows[delRows.Length - 1]["jc"] = sumJC;
                        delRows[delRows.Length - 1]["k_typ_pkv"] = (int)row["new"];
                    }
                }
                // Every remaining row is moved to OldKod before insertion, and the NewKod rows in
                // the database stay as they were.
                foreach (DataRow row in dsKV.Tables[0].Rows)
                {
                    row["k_agregace"] = OldKod;
                }
                dsKV.Tables[0].TableName = "d_kv_hodnoty";

                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsKV, true);
            }
        }

        /// <summary>
        /// Copies the calculation breakdown of aggregation OldKod onto NewKod by reinserting its
        /// d_agregace_kalk rows under the new owner.
        /// </summary>
        public void KopieRozpadu(int OldKod, int NewKod)
        {
            DataSet dsAggKalk = SpustPrikaz(string.Format("select * from d_agregace_kalk where k_agregace = {0}", OldKod));
            if (dsAggKalk != null && dsAggKalk.Tables.Count > 0)
            {
                dsAggKalk.Tables[0].TableName = "d_agregace_kalk";
                foreach (DataRow row in dsAggKalk.Tables[0].Rows)
                {
                    row["k_agregace"] = NewKod;
                    // The key is cleared so the copies are inserted as new records instead of
                    // carrying the source rows' codes.
                    row["kod"] = DBNull.Value;
                }
                this.ZalozNovouVetu(dsAggKalk);
            }
        }

        public bool VetaExistujeVDB(int kod, Enums.TYP_UZLU typ)
        {
            return AspeSpravce.VetaExistujeVDB(kod, typ);
        }

        /// <summary>
        /// Rewrites k_typ_sr of the DZ's aggregations for each old-&gt;new pair. Pairs with nulls,
        /// non-integers or identical codes are skipped.
        /// </summary>
        public void SRVyparujSR(int kodDZ, DataSet dsSR)
        {
            if (dsSR == null)
                return;
            foreach (DataRow row in dsSR.Tables[0].Rows)
            {
                if (row["old"] != DBNull.Value && row["new"] != DBNull.Value && row["old"] is int && row["new"] is int && (int)row["old"] != (int)row["new"])
                {
                    this.SpustPrikaz(string.Format("update d_agregace set k_typ_sr = {1} where k_typ_sr = {0} and k_dz = {2}", (int)row["old"], (int)row["new"], kodDZ));
                }
            }
        }

        public int ImportExportProcento
        {
            get
            {
                return this.importExportProcento;
            }
        }

        /// <summary>
        /// The setter always stops the timer and restarts it only when the flag becomes true. Each
        /// true assignment therefore starts a new countdown, after which myTimerImportDZEvent sets
        /// the flag back to false.
        /// </summary>
        public bool ImportBezi
        {
            get
            {
                return modulAspeServer.ImportDZProbiha;
            }
            set
            {
                modulAspeServer.ImportDZProbiha = value;
                myTimerImportDZ.Stop();
                if (modulAspeServer.ImportDZProbiha)
                    myTimerImportDZ.Start();
            }
        }

        /// <summary>
        /// t is the worker thread field, and a null or finished thread reports false.
        /// </summary>
        public bool ImportThreadAlive()
        {
            if (t != null && t.IsAlive)
                return true;
            return false;
        }

        /// <summary>
        /// The timer is stopped first so a single elapsed event clears ImportBezi only once. The
        /// property setter then leaves it stopped because the value is false.
        /// </summary>
        private void myTimerImportDZEvent(object source, ElapsedEventArgs e)
        {
            myTimerImportDZ.Stop();
            ImportBezi = false;
        }

        /// <summary>
        /// Parses a number written with either separator by converting both to the current
        /// culture's decimal separator. Under a "," culture, "1.5" becomes "1,5" and gives 1.5, and
        /// an empty string gives 0.
        /// </summary>
        private decimal stringToDecimal(string cislo)
        {
            if (cislo != "")
            {
                string sep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                if (sep == ",")
                    cislo = cislo.Replace(".", ",");
                else
                    if (sep == ".")
                        cislo = cislo.Replace(",", ".");
                return Convert.ToDecimal(cislo);
            }
            else
                return 0;
        }

        /// <summary>
        /// Packs the whole of ms1, read from its start, into a one-entry zip in a new MemoryStream.
        /// The entry is named nazev plus ".xml", or "datovka.xml" when nazev is null or empty.
        /// </summary>
        private MemoryStream zazipuj(Stream ms1, string nazev)
        {
            string novyNazev = "datovka.xml";
            if (nazev != null && nazev != "")
                novyNazev = nazev + ".xml";

            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strKomprimujiData");

            int size = 2048;
            byte[] data = new byte[size];
            ms1.Seek(0, SeekOrigin.Begin);

            MemoryStream ms2 = new MemoryStream();
            ZipOutputStream s2 = new ZipOutputStream(ms2);
            ZipEntry theEntry = new ZipEntry(novyNazev);
            s2.PutNextEntry(theEntry);
            // Level 9 is the strongest deflate setting of SharpZipLib.
            s2.SetLevel(9);
            while (true)
            {
                size = ms1.Read(data, 0, data.Length);
                if (size <= 0) break;
                s2.Write(data, 0, size);
            }
            // Finish writes the zip trailer without closing ms2. The stream is returned still
            // open, with its position after the last byte written.
            s2.Finish();
            return ms2;
        }

        /// <summary>
        /// Unpacks only the first entry of the zip in ms1 into ms2, using the password from
        /// GetPwdLic. It returns false and clears ImportBezi if threadBezi is cleared between
        /// 2048-byte chunks.
        /// </summary>
        private bool odzipuj(Stream ms1, System.IO.Stream ms2)
        {
            ms1.Seek(0, SeekOrigin.Begin);
            using (ZipInputStream s = new ZipInputStream(ms1))
            {
                int size = 2048;
                byte[] data = new byte[2048];
                s.Password = GetPwdLic();
                s.GetNextEntry();
                while (true)
                {
                    if (!threadBezi)
                    {
                        ImportBezi = false;
                        return false;
                    }
                    size = s.Read(data, 0, data.Length);
                    if (size <= 0)
                        break;
                    ms2.Write(data, 0, size);
                }
                return true;
            }
        }

        public void ExportZastavThread()
        {
            threadBezi = false;
        }
        public bool ExportBeziThread()
        {
            return threadBezi;
        }

        /// <summary>
        /// Builds the progress text for this thread manager. With position 0 it is the plain phase
        /// text, otherwise "phase - " followed by the localized row message filled with the
        /// position. Any exception yields an empty string.
        /// </summary>
        public string ImportExportInfo()
        {
            try
            {
                if (importExportPozice[threadSpravce.ID].ToString() == "0")
                    return importExportInfo[threadSpravce.ID].ToString();
                return String.Format("{0} - " + StringResource.LoadStringCLI("strZpracovanoXradkuDat"), importExportInfo[threadSpravce.ID], importExportPozice[threadSpravce.ID]);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// A failed lookup falls back to the localized unidentified-error text.
        /// </summary>
        public string ImportExportTextChyby()
        {
            try
            {
                return importExportTextChyby[threadSpravce.ID].ToString();
            }
            catch
            {
                return StringResource.LoadStringCLI("strNeidentifikovatelnaChyba");
            }
        }

        /// <summary>
        /// A missing or non-bool entry for this ID reads as false.
        /// </summary>
        public bool ImportOTSKP()
        {
            bool obsahujeOTSKP = false;
            try
            {
                obsahujeOTSKP = (bool)importOTSKP[threadSpravce.ID];
            }
            catch { }
            return obsahujeOTSKP;
        }

        public bool JeToURS(string hash)
        {
            return modulAspeServer.JeToURS(hash);
        }


        public bool JeToOTSKP69(string hash)
        {
            return modulAspeServer.JeToOTSKP69(hash);
        }


        //vraci TRUE, pokud ma agregace na konci importu nastaveny rozpad
        public bool vratJeRozvinuty()
        {
            return importObsahujeRozpad;
        }

        [Modify("XY", "26.10.2004", TypUpravy.Zmena, Popis="oprava chyby nacitani rozpadu")]
        [Modify("XY", "26.10.2004", TypUpravy.Zmena, Popis="nekolik dalsich oprav pri testovani importu")]
        [Modify("XY", "27.10.2004", TypUpravy.Zmena, Popis="pridano zobrazeni poctu radku a vyrazne zrychleni importu")]
        [Modify("XY", "8.11.2004", TypUpravy.Zmena, Popis="pridana prace s nespecifikovanymi chybami")]
        private void threadImport(object param)
        {
            try
            {
                // The caller's principal is passed in so that database calls on this thread run
                // under that identity.
                Thread.CurrentPrincipal = (IPrincipal)param;
                dsDZ.Tables["d_agregace_kalk"].Columns.Add("dz", typeof(int));
                importObsahujeRozpad = false;

                // The timestamp down to milliseconds, unpadded, names the temporary file so that
                // repeated imports do not collide.
                jmenoUnikatnihoSouboru = String.Format("import-{0}-{1}-{2}-{3}-{4}-{5}-{6}-DZ.xml", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, DateTime.Now.Millisecond);

                importExportTextChyby[threadSpravce.ID] = "";
                importExportPozice[threadSpravce.ID] = 0;
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strDekomprimujuXML");
                // The stream constructor without an explicit store uses the user, assembly and
                // domain isolated store. That is the same store the deletes below open.
                ms = new IsolatedStorageFileStream(jmenoUnikatnihoSouboru, FileMode.Create);
                this.odzipuj(_ms, ms);
                
                ms.Flush();
                ms.Close();
                _ms.Close();
                
                // A cancel during decompression discards the partial file and ends the import
                // without parsing.
                if (!threadBezi)
                {
                    using (IsolatedStorageFile isoFile = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly | IsolatedStorageScope.Domain, null, null))
                    {
                        isoFile.DeleteFile(jmenoUnikatnihoSouboru);
                    }

                    ImportBezi = false;
                    return;
                }
                pocetRadku = 0;
                // The file is reopened to count 0x0a bytes into pocetRadku. Scanning stops once
                // 1000 bytes or fewer remain, so that tail is not counted.
                this.ms = new IsolatedStorageFileStream(jmenoUnikatnihoSouboru, FileMode.Open);
                using (ms)
                {
                    byte[] buffer = new byte[1000];
                    int velikost = (int)ms.Length;
                    velikostSouboru = ms.Length;
                    int precteno = 0;
                    while (velikost > buffer.Length)
                    {
                        int citac = ms.Read(buffer, 0, buffer.Length);
                        for (int i = 0; i < citac; i++)
                            if (buffer[i] == 0x0a)
                                pocetRadku++;
                        if (citac == 0)
                            break;
                        precteno += citac;
                        velikost -= citac;
                    }
                    ms.Close();
                }
                // Setting true again restarts the ImportBezi timeout before the potentially long
                // parse.
                ImportBezi = true;
                ms = new IsolatedStorageFileStream(jmenoUnikatnihoSouboru, FileMode.Open);
                using (ms)
                {
                    try
                    {
                        logWriter.Write(StringResource.LoadString("strXMLreadSuccess"));
                        XmlTextReader r = new XmlTextReader(ms);

                        r.WhitespaceHandling = WhitespaceHandling.None;
                        // Walks the top-level elements. Only datovky or datove_zakladny are parsed
                        // by _importDZ, and anything else is skipped whole.
                        while (r.IsStartElement() || this._nactiDalsi(r, r.Depth))
                        {
                            if (!this.threadBezi)
                                break;

                            string jmenoElementu = r.Name.ToLower();
                            if (jmenoElementu == "datovky" || jmenoElementu == "datove_zakladny")
                            {
                                this._importDZ(r, "Datovky", -1);
                            }
                            else
                            {
                                xReadSkip(r);
                            }
                        }
                        ms.Close();
                        logWriter.WriteLine("OK");
                    }
                    catch (Exception ee)
                    {
                        logWriter.WriteLine(StringResource.LoadString("strError"));
                        logWriter.WriteLine(String.Format(StringResource.LoadString("strXMLreadError"), ee.Message));
                        importExportTextChyby[threadSpravce.ID] = ee.Message + "\n" + ee.StackTrace;
                        this.threadBezi = false;
                    }
                }
                logWriter.Write(StringResource.LoadString("strXMLSuccess"));

                // Primary keys, dup_priznak and the NOT NULL rule on k_mj are relaxed on the item
                // tables before the data is used further.
                dsDZ.Tables["d_profese"].PrimaryKey = null;
                dsDZ.Tables["d_hmoty"].PrimaryKey = null;
                dsDZ.Tables["d_stroje"].PrimaryKey = null;
                dsDZ.Tables["d_ostatni"].PrimaryKey = null;
                dsDZ.Tables["d_agregace"].PrimaryKey = null;

                if (dsDZ.Tables["d_agregace"].Columns.Contains("dup_priznak"))
                    dsDZ.Tables["d_agregace"].Columns.Remove("dup_priznak");
                dsDZ.Tables["d_profese"].Columns["k_mj"].AllowDBNull = true;
                dsDZ.Tables["d_hmoty"].Columns["k_mj"].AllowDBNull = true;
                dsDZ.Tables["d_stroje"].Columns["k_mj"].AllowDBNull = true;
                dsDZ.Tables["d_ostatni"].Columns["k_mj"].AllowDBNull = true;
                dsDZ.Tables["d_agregace"].Columns["k_mj"].AllowDBNull = true;
                // The temporary XML is deleted whether parsing succeeded or not.
                using (IsolatedStorageFile isoFile = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly | IsolatedStorageScope.Domain, null, null))
                {
                    isoFile.DeleteFile(jmenoUnikatnihoSouboru);
                }
                // vymaz data a konec
                if (!threadBezi)
                {
                    dsDZ.Clear();
                    dsDZ.Dispose();
                    dsDZJedn.Dispose();
                    ImportBezi = false;

                    return;
                }
                ImportBezi = true;
                // Every table whose name does not occur inside this list text loses its first row.
                // The five item tables keep all rows.
                foreach (DataTable dt in dsDZ.Tables)
                {
                    if ("d_agregace, d_profese, d_hmoty, d_stroje, d_ostatni".IndexOf(dt.TableName) == -1)
                        dt.Rows.RemoveAt(0);
                }
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strSpoustisedialogNahrazovani");
                // One batch returns eleven result sets in query order. The renames below depend on
                // that order, so both lists must change together.
                string prikaz = "select * from c_mj where kod > 0 "
                    + "select * from c_kv_seznam where kod > 0 "
                    + "select * from c_kv_pkv where kod > 0 "
                    + "select * from c_kv_typy where kod > 0 "
                    + "select * from c_partneri where kod > 0 "
                    + "select * from c_utvary where kod > 0 "
                    + "select * from c_kategorie where kod > 0 "
                    + "select * from d_cu where kod > 0 "
                    + "select * from c_sr_typy where kod > 0 "
                    + "select * from d_kv_koef where kod > 0 "
                    + "select * from c_kv_koef where kod > 0 ";
                dsDZJednNah = threadSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikaz);

                dsDZJednNah.Tables[0].TableName = "c_mj";
                dsDZJednNah.Tables[1].TableName = "c_kv_seznam";
                dsDZJednNah.Tables[2].TableName = "c_kv_pkv";
                dsDZJednNah.Tables[3].TableName = "c_kv_typy";
                dsDZJednNah.Tables[4].TableName = "c_partneri";
                dsDZJednNah.Tables[5].TableName = "c_utvary";
                dsDZJednNah.Tables[6].TableName = "c_kategorie";
                dsDZJednNah.Tables[7].TableName = "d_cu";
                dsDZJednNah.Tables[8].TableName = "c_sr_typy";
                dsDZJednNah.Tables[9].TableName = "d_kv_koef";
                dsDZJednNah.Tables[10].TableName = "c_kv_koef";
                // A copy of the language table and the top-level DZ list (k_predch null, with a
                // "znacka - nazev" column) are added as candidates for replacement.
                dsDZJednNah.Tables.Add(exDsJazyk.Tables[0].Copy());
                string[] vybSloupce = new string[] {"kod", "znacka", "nazev", "rtrim(isnull(znacka,'')) + ' - ' + isnull(nazev,'') as znackanazev"};
                string filtr = "k_predch IS NULL";
                dsDZJednNah.Tables.Add(threadSpravce.AspeTabulky.VratDataTabulky("d_str_dz", vybSloupce, filtr).Tables[0].Copy());
                // When importing into an existing DZ, its k_kv is added as table kv_dz, but only
                // if that DZ row was found.
                if (volby_importu.Typ_importu != VolbyImportu.ImportVolby.NOVA)
                {
                    DataSet _dsKV_DZ = threadSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("select k_kv from d_str_dz where kod = {0}", this.volby_importu.Kod_dz));
                    if (_dsKV_DZ != null && _dsKV_DZ.Tables.Count > 0 && _dsKV_DZ.Tables[0].Rows.Count > 0)
                    {
                        _dsKV_DZ.Tables[0].TableName = "kv_dz";
                        dsDZJednNah.Tables.Add(_dsKV_DZ.Tables[0].Copy());
                    }
                }
                // The nove and vytvorit columns, plus koeficienty on c_kv_seznam, are added before
                // the copies below. The dsDZJedn tables therefore carry them too.
                dsDZ.Tables["c_mj"].Columns.Add("nove", typeof(int));
                dsDZ.Tables["c_kv_seznam"].Columns.Add("nove", typeof(int));
                dsDZ.Tables["c_kv_typy"].Columns.Add("nove", typeof(int));
                dsDZ.Tables["c_utvary"].Columns.Add("nove", typeof(int));
                dsDZ.Tables["c_partneri"].Columns.Add("nove", typeof(int));
                dsDZ.Tables["d_cu"].Columns.Add("nove", typeof(int));
                dsDZ.Tables["jazyk"].Columns.Add("nove", typeof(int));
                dsDZ.Tables["c_sr_typy"].Columns.Add("nove", typeof(int));

                dsDZ.Tables["c_mj"].Columns.Add("vytvorit", typeof(bool));
                dsDZ.Tables["c_kv_seznam"].Columns.Add("vytvorit", typeof(bool));
                dsDZ.Tables["c_kv_typy"].Columns.Add("vytvorit", typeof(bool));
                dsDZ.Tables["c_utvary"].Columns.Add("vytvorit", typeof(bool));
                dsDZ.Tables["c_partneri"].Columns.Add("vytvorit", typeof(bool));
                dsDZ.Tables["d_cu"].Columns.Add("vytvorit", typeof(bool));
                dsDZ.Tables["jazyk"].Columns.Add("vytvorit", typeof(bool));
                dsDZ.Tables["c_sr_typy"].Columns.Add("vytvorit", typeof(bool));
                dsDZ.Tables["c_kv_seznam"].Columns.Add("koeficienty", typeof(bool));

                dsDZJedn = new DataSet();
                dsDZJedn.Tables.Add(dsDZ.Tables["c_mj"].Copy());
                dsDZJedn.Tables.Add(dsDZ.Tables["c_kv_seznam"].Copy());
                dsDZJedn.Tables.Add(dsDZ.Tables["c_kv_pkv"].Copy());
                dsDZJedn.Tables.Add(dsDZ.Tables["c_kv_typy"].Copy());
                dsDZJedn.Tables.Add(dsDZ.Tables["c_utvary"].Copy());
                dsDZJedn.Tables.Add(dsDZ.Tables["c_partneri"].Copy());
                dsDZJedn.Tables.Add(dsDZ.Tables["d_cu"].Copy());
                dsDZJedn.Tables.Add(dsDZ.Tables["jazyk"].Copy());
                dsDZJedn.Tables.Add(dsDZ.Tables["dz"].Copy());
                dsDZJedn.Tables.Add(dsDZ.Tables["c_dz"].Copy());
                dsDZJedn.Tables.Add(dsDZ.Tables["c_sr_typy"].Copy());
                dsDZJedn.Tables.Add(dsDZ.Tables["d_kv_koef"].Copy());
                dsDZJedn.Tables.Add(dsDZ.Tables["c_kv_koef"].Copy());

                // typ_vypoctu on each copied type is taken from the imported c_kv_pkv rows of that
                // type. A later row overwrites it unless the stored value is Klasicky, so values
                // X, Klasicky, Y end as Klasicky.
                dsDZJedn.Tables["c_kv_typy"].Columns.Add("typ_vypoctu", typeof(byte));
                foreach (DataRow row in dsDZ.Tables["c_kv_pkv"].Rows)
                {
                    if (row["k_typ_pkv"] is int)
                    {
                        DataRow[] rows = dsDZJedn.Tables["c_kv_typy"].Select("kod = " + row["k_typ_pkv"]);
                        if (rows.Length != 0)
                        {
                            if (rows[0]["typ_vypoctu"] == DBNull.Value)
                                rows[0]["typ_vypoctu"] = row["typ_vypoctu"];
                            else
                                if ((byte)rows[0]["typ_vypoctu"] != (byte)Enums.TypPKV.Klasicky)
                                    rows[0]["typ_vypoctu"] = row["typ_vypoctu"];
                        }
                    }
                }

                // On success threadBezi is cleared to mark the reading phase finished with data
                // kept. If cancelled, the built data sets are freed instead.
                ImportBezi = true;
                if (threadBezi)
                    this.threadBezi = false;
                else
                {
                    dsDZ.Clear();
                    dsDZ.Dispose();
                    dsDZJedn.Dispose();
                    ImportBezi = false;
                }

                logWriter.WriteLine("OK");
            }
            catch (Exception e)
            {
                logWriter.WriteLine(StringResource.LoadString("strError"));
                ImportBezi = false;
                importExportTextChyby[threadSpravce.ID] = e.Message + "\n" + e.StackTrace;
                if (e.InnerException != null)
                    importExportTextChyby[threadSpravce.ID] += " - " + e.InnerException.Message + "\n" + e.InnerException.StackTrace;
                logWriter.WriteLine(String.Format(StringResource.LoadString("strXMLError"), e.Message));
            }
            finally
            {
                // Runs after every path, so the import always ends with threadBezi false and
                // ImportBezi true, re-arming the timer that later clears it.
                this.threadBezi = false;
                ImportBezi = true;
            }
        }

        [Modify("XY", "30.03.2005", TypUpravy.Novy)]
        private void importVytvorKV(int kodKV, DataTable dt, DataRow row, Hashtable hashPKV)
        {
            row["k_kv"] = kodKV;
            DataSet emtyDs = VratPrazdnouVetu("c_kv_pkv");
            emtyDs.Tables["c_kv_pkv"].Rows.Clear();
            // ItemArray copies values by position, so dt's columns must follow the c_kv_pkv column
            // order.
            emtyDs.Tables["c_kv_pkv"].Rows.Add(row.ItemArray);
            int[][] skutKody = VytvorNoveVetyAVratKody(emtyDs);
            hashPKV.Add(row["kod"], skutKody[0][0]);
            // Children are found by the imported kod, which row still holds, and are then pointed
            // at the inserted code.
            DataRow[] childRows = dt.Select(string.Format("k_predch={0}", row["kod"]));
            foreach (DataRow childRow in childRows)
            {
                childRow["k_predch"] = skutKody[0][0];
                this.importVytvorKV(kodKV, dt, childRow, hashPKV);
            }
        }



        /// <summary>
        /// Makes sure KV kodKV has, under its PKV of the type with typ_pkv 1, a child of the first
        /// type with typ_pkv 7. If any lookup gives no integer or such a child already exists,
        /// nothing is added.
        /// </summary>
        private void completeKV(int kodKV)
        {
            object typ = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select kod from c_kv_typy where typ_pkv = 1");
            if (typ is int)
            {
                int typKod = (int)typ;
                object pkv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format("select kod from c_kv_pkv where k_typ_pkv = {0} and k_kv = {1}", typKod, kodKV));
                if (pkv is int)
                {
                    int pkvKod = (int)pkv;
                    object mzdy = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from c_kv_typy where typ_pkv = 7");
                    if (mzdy is int)
                    {
                        int typKodMzdy = (int)mzdy;
                        object mzdyPkv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format("select count(kod) from c_kv_pkv where k_typ_pkv = {0} and k_predch = {1}", typKodMzdy, pkvKod));
                        if (mzdyPkv is int && (int)mzdyPkv == 0)
                        {
                            DataSet emptyDsPkv = VratPrazdnouVetu("c_kv_pkv");
                            emptyDsPkv.Tables["c_kv_pkv"].Rows.Clear();
                            // The new child takes the found parent, KV and type, with typ_vypoctu
                            // 0, and the remaining columns stay at their defaults.
                            DataRow row = emptyDsPkv.Tables["c_kv_pkv"].NewRow();
                            row["k_predch"] = pkvKod;
                            row["k_kv"] = kodKV;
                            row["k_typ_pkv"] = typKodMzdy;
                            row["typ_vypoctu"] = 0;
                            emptyDsPkv.Tables["c_kv_pkv"].Rows.Add(row);
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetuAVratSkutecneKody(emptyDsPkv.Tables["c_kv_pkv"], false);
                        }
                    }
                }
            }
        }
    }
}
