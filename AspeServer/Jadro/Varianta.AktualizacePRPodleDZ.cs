/*
 * Four methods share one flow: they turn an ArrayList of codes into an SQLIntListCreator list,
 * refuse to run when k_dz is -1 and d_str_dz has duplicate root znacka values, call a stored
 * procedure, keep one row per kod, write a trimmed copy back through AktualizujVety and return a
 * text report. When the SK_SD_je_DZ property is true they call the procedure with an "Ex" suffix
 * and pass _kod_r_strom as an extra parameter. Other members run direct SQL on r_polozky,
 * r_zakazky_var and related tables, delete the element with optional KV and SR matrices, or run
 * single procedures for dates, duplicates and activity. All database work goes through
 * modulAspeServer.modulAspeSpravce.AspeTabulky, and the four update methods reset its timeout in a
 * finally block after a long call.
 */
using AspeServer;
using AspeServer.Interface;
using AspeSdilene.Struct;
using AspeSdilene;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Xml.Serialization;

namespace AspeServer.Jadro
{
    #region Třída Varianta
    /// <summary>
    ///     Popisuje <see cref="Interface.IVarianta"/>.
    /// </summary>
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        /// <summary>
        /// Returns report text rather than a status. An AspeException with ID neznamaChyba is
        /// written into the report, and any other ID is rethrown. A k_dz of -1 is passed as DBNull.
        /// When vcetne_popisu is false, the popis_jazyk column is left out of the written data.
        /// </summary>
        public string AktualizujUdajePRJazykyPodleDZ(ArrayList al_kody, int k_dz, int k_jazyk, bool vcetne_popisu, bool zArchivu)
        {
            // Collects the report in both branches, the duplicate-znacka refusal and the normal
            // run, and is the method's only return value.
            StringBuilder sbInfo = new StringBuilder();
            // Holds the copy that is actually written. Its row count becomes the number reported
            // as replaced, so when the procedure throws it stays empty and the count is 0.
            DataSet returned_data_orig = new DataSet();

            // The list built here is passed as param[1]. A null al_kody adds no values at this
            // step.
            SQLIntListCreator ilc = new SQLIntListCreator();
            if (al_kody != null)
            {
                // Each element is unboxed to int, so an element of any other boxed type throws
                // InvalidCastException here.
                foreach (int act in al_kody)
                {
                    ilc.AddValue(act);
                }
            }

            // Finds znacka values that occur on more than one d_str_dz row with a null k_predch.
            DataSet ds_dz = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("	select znacka from  d_str_dz  where d_str_dz.k_predch is null " +
                                                    " group by znacka having count(*)>1");
            // Duplicates only block the run when k_dz is -1. With a specific k_dz they are
            // ignored. Example: k_dz = -1 and two root rows share one znacka, so the report lists
            // that znacka plus strAkceNepokracuje, and no procedure runs.
            if (k_dz == -1 && ds_dz != null && ds_dz.Tables.Count > 0 && ds_dz.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds_dz.Tables[0].Rows)
                {
                    // Adds one report line for each duplicated znacka.
                    sbInfo.AppendFormat(StringResource.LoadStringCLI("strDZDuplicitniZnacka") + ": {0} \r\n", row["znacka"]);
                }
                sbInfo.Append(StringResource.LoadStringCLI("strAkceNepokracuje") + "\r\n");

            }
            else
            {
                // Declared outside the try so the report code below can see it. It stays null when
                // the procedure call throws, and the replaced-rows list is then skipped.
                DataSet returned_data = null;
                try
                {
                    string sp2 = "usp_AktualizujUdajePRJazykyPodleDZ";

                    // Anything that is not a boxed bool, such as null or DBNull, counts as false
                    // and selects the procedure without the Ex suffix.
                    Object sdRodic = this.VratVlastnost("SK_SD_je_DZ");
                    bool jsemSD = (sdRodic is bool ? (bool)sdRodic : false);
                    if (jsemSD)
                    {
                        // The Ex procedure takes _kod_r_strom at index 3, which moves the archive
                        // flag from index 3 to index 4.
                        sp2 += "Ex"; //exstovat bude stejna procedura opalsujici proti duplikovani atributu pro prisalusnou variantu a s_rostrom
                    }

                    // Parameters are filled by position, so the assignments below depend on the
                    // stored procedure's declared parameter order.
                    SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sp2);



                    // -1 stands for no specific k_dz and reaches the procedure as DBNull.
                    if (k_dz == -1)
                        param[0].Value = DBNull.Value;
                    else
                        param[0].Value = k_dz;

                    param[1].Value = ilc.GetList();
                    param[2].Value = k_jazyk;
                    if (jsemSD)
                    {
                        // Only the Ex procedure receives _kod_r_strom.
                        param[3].Value = _kod_r_strom;
                        param[4].Value = zArchivu;
                    }
                    else
                    {
                        param[3].Value = zArchivu;
                    }
                    // toto muze byt dlouho trvajici proces, proto je tento timeout tak dlouhy

                    modulAspeServer.modulAspeSpravce.TimeOutNastav(300);

                    // The first result table is renamed r_polozky before deduplication.
                    // DataTable.Copy keeps the name, so both dt and the written copy carry it.
                    returned_data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sp2, param);
                    returned_data.Tables[0].TableName = "r_polozky";

                    // DataTables
                    DataTable dt = removeDuplicitRows(returned_data.Tables[0], "kod");
                    // Removes the raw result so that returned_data, which feeds the report list,
                    // holds only the deduplicated table.
                    returned_data.Tables.Clear();
                    // A null dt means there was no kod column. Nothing is written, and the report
                    // shows zero rows replaced.
                    if (dt != null)
                    {
                        returned_data.Tables.Add(dt);

                        // A DataTable can belong to only one DataSet, so the written set gets a
                        // Copy instead of dt itself.
                        returned_data_orig.Tables.Add(dt.Copy());
                        if (!vcetne_popisu)
                        {
                            // Removing popis_jazyk keeps that column out of the data handed to
                            // AktualizujVety.
                            returned_data_orig.Tables[0].Columns.Remove("popis_jazyk");
                        }
                        // Columns are trimmed only on the written copy. The report table in
                        // returned_data keeps nonDB_id, which is read below.
                        JenSouvisejiciSloupce(returned_data_orig.Tables[0]);
                        // Writes the deduplicated, column-trimmed rows of r_polozky.
                        modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(returned_data_orig);
                    }



                }
                catch (AspeException e)
                {
                    // The stack trace goes into the returned text. Other error IDs propagate after
                    // the finally block runs.
                    if (e.ID == ErrorID.neznamaChyba)
                    {
                        sbInfo.Append(e.Message + "\n" + e.StackTrace);
                    }
                    else
                        throw;
                }
                finally
                {
                    // Runs on every path, including a rethrow, so the longer timeout never
                    // outlives this call.
                    modulAspeServer.modulAspeSpravce.TimeOutReset();
                }

                // Counts input codes as given, so a duplicate code counts twice.
                int pocet_vstupu = al_kody.Count;
                // z DataTables je pocetna zmenen radek
                int pocet_vystupu = returned_data_orig.Tables.Count > 0 ? returned_data_orig.Tables[0].Rows.Count : 0;

                // Adds the section header that comes before the list of replaced items.
                sbInfo.Append(StringResource.LoadStringCLI("strAlternativniNazvy") + ":\r\n");

                if (returned_data != null && returned_data.Tables.Count > 0)
                {
                    foreach (DataRow row in returned_data.Tables[0].Rows)
                    {
                        // Adds one line per deduplicated result row, identified by its nonDB_id.
                        sbInfo.Append(row["nonDB_id"].ToString() + " " + StringResource.LoadStringCLI("strNahrazeno") + "\r\n");
                    }
                }
                // {0} is the number of written rows and {1} the number of input codes. Example: 10
                // codes and 7 distinct kod rows give 7 of 10 replaced.
                sbInfo.AppendFormat("\r\n" + StringResource.LoadStringCLI("str0z1nahrazeno"), pocet_vystupu, pocet_vstupu);
                sbInfo.Append("\r\n");
                // The kept count is the difference, so the same example gives 3 of 10 kept. The
                // value is negative if the procedure returns more distinct rows than there were
                // input codes.
                sbInfo.AppendFormat(StringResource.LoadStringCLI("str0z1ponechano") + Environment.NewLine + Environment.NewLine, pocet_vstupu - pocet_vystupu, pocet_vstupu);
            }
            return sbInfo.ToString();
        }

        /// <summary>
        /// Clears k_typ_pkv on every r_polozky row of this variant (KodVety). Then, for each of
        /// those items, it clears the subdivision value only when the item has exactly one
        /// r_polozky_subd row and that row's value is not null. Items with zero or several
        /// subdivision rows keep their values.
        /// </summary>
        public void AktualizujPRPrimeCeny()
        {
            // The first UPDATE clears only rows where k_typ_pkv is set, limited to this KodVety.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky SET k_typ_pkv = null WHERE k_varianta = " + KodVety + " AND k_typ_pkv is not null", "r_polozky");
            // Reads the item codes after the update. It runs one extra query per item in the loop
            // below.
            DataSet ds_r_polozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM r_polozky WHERE k_varianta = " + KodVety);
            foreach (DataRow row_r_polozky in ds_r_polozky.Tables[0].Rows)
            {
                DataSet ds_r_polozky_subd = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, k_typ_pkv FROM r_polozky_subd WHERE k_polozka = " + row_r_polozky["kod"]);
                // Example: an item with one subdivision row where k_typ_pkv = 4 is cleared. An
                // item with two subdivision rows is skipped whatever their values.
                if (ds_r_polozky_subd.Tables[0].Rows.Count == 1 && (ds_r_polozky_subd.Tables[0].Rows[0]["k_typ_pkv"] != DBNull.Value))
                {
                    // Targets the single subdivision row by its kod.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky_subd SET k_typ_pkv = null WHERE k_typ_pkv is not null AND kod = " + ds_r_polozky_subd.Tables[0].Rows[0]["kod"], "r_polozky_subd");
                }
            }
        }

        /// <summary>
        /// Follows the same flow as AktualizujUdajePRJazykyPodleDZ, without a language parameter
        /// and with a second archive flag. All returned columns that survive JenSouvisejiciSloupce
        /// are written.
        /// </summary>
        public string AktualiazujSpecifikacevPRPodleDZ(ArrayList al_kody, int k_dz, bool zArchivu, bool zArchivuCS)
        {
            StringBuilder sbInfo = new StringBuilder();
            DataSet returned_data_orig = new DataSet();

            // al_kody.Count is read while the creator is constructed, before the null check that
            // follows.
            SQLIntListCreator ilc = new SQLIntListCreator(al_kody.Count);
            if (al_kody != null)
            {
                foreach (int act in al_kody)
                {
                    ilc.AddValue(act);
                }
            }

            DataSet ds_dz = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("	select znacka from  d_str_dz  where d_str_dz.k_predch is null " +
                                                    " group by znacka having count(*)>1");
            // Blocks the run only when k_dz is -1 and at least one duplicate root znacka exists.
            if (k_dz == -1 && ds_dz != null && ds_dz.Tables.Count > 0 && ds_dz.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds_dz.Tables[0].Rows)
                {
                    // Adds one report line for each duplicated znacka.
                    sbInfo.AppendFormat(StringResource.LoadStringCLI("strDZDuplicitniZnacka") + ": {0}\r\n ", row["znacka"]);
                }
                sbInfo.Append(StringResource.LoadStringCLI("strAkceNepokracuje") + "\r\n");

            }
            else
            {
                // Stays null if the procedure throws, so the report then lists no rows.
                DataSet returned_data = null;
                try
                {
                    string sp2 = "usp_AktualizujSpecifikacevPRPodleDZ";


                    Object sdRodic = this.VratVlastnost("SK_SD_je_DZ");
                    bool jsemSD = (sdRodic is bool ? (bool)sdRodic : false);
                    if (jsemSD)
                    {
                        // In the Ex procedure every parameter after index 1 moves up by one, to
                        // make room for _kod_r_strom.
                        sp2 += "Ex"; //exstovat bude stejna procedura opalsujici proti duplikovani atributu pro prisalusnou variantu a s_rostrom
                    }

                    SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sp2);

                    // -1 is sent as DBNull, as in the other update methods.
                    if (k_dz == -1)
                        param[0].Value = DBNull.Value;
                    else
                        param[0].Value = k_dz;

                    param[1].Value = ilc.GetList();
                    // Ex order: [2] _kod_r_strom, [3] zArchivu, [4] zArchivuCS. Otherwise: [2]
                    // zArchivu, [3] zArchivuCS.
                    if (jsemSD)
                    {
                        param[2].Value = _kod_r_strom;
                        param[3].Value = zArchivu;
                        param[4].Value = zArchivuCS;
                    }
                    else
                    {
                        param[2].Value = zArchivu;
                        param[3].Value = zArchivuCS;
                    }

                    // toto muze byt dlouho trvajici proces, proto je tento timeout tak dlouhy

                    modulAspeServer.modulAspeSpravce.TimeOutNastav(0);

                    // The raw result table keeps the name the procedure gave it. Only the written
                    // copy is renamed, further down.
                    returned_data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sp2, param);

                    // DataTables
                    DataTable dt = removeDuplicitRows(returned_data.Tables[0], "kod");
                    returned_data.Tables.Clear();
                    if (dt != null)
                    {
                        returned_data.Tables.Add(dt);
                        // A Copy is needed because dt is already in returned_data, and a DataTable
                        // cannot belong to two DataSets.
                        returned_data_orig.Tables.Add(dt.Copy());
                        JenSouvisejiciSloupce(returned_data_orig.Tables[0]);
                        // The name is set on the copy after trimming, so the data passed to
                        // AktualizujVety is named r_polozky.
                        returned_data_orig.Tables[0].TableName = "r_polozky";
                        modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(returned_data_orig);
                    }


                }
                catch (AspeException e)
                {

                    // Only neznamaChyba goes into the report text. Other IDs are rethrown.
                    if (e.ID == ErrorID.neznamaChyba)
                        sbInfo.Append(e.Message + "\n" + e.StackTrace);
                    else
                        throw;
                }
                finally
                {
                    // Resets the timeout on success, on a caught error and on a rethrow alike.
                    modulAspeServer.modulAspeSpravce.TimeOutReset();
                }

                // Counts the given codes, including duplicates.
                int pocet_vstupu = al_kody.Count;
                // z DataTables je pocetna zmenen radek
                int pocet_vystupu = returned_data_orig.Tables.Count > 0 ? returned_data_orig.Tables[0].Rows.Count : 0;
                // Adds the header for this method's report section.
                sbInfo.Append(StringResource.LoadStringCLI("strSpecifikace") + ":\r\n");

                if (returned_data != null && returned_data.Tables.Count > 0)
                {
                    foreach (DataRow row in returned_data.Tables[0].Rows)
                    {
                        // Adds one line per distinct kod row returned by the procedure.
                        sbInfo.Append(row["nonDB_id"].ToString() + " " + StringResource.LoadStringCLI("strNahrazeno") + "\r\n");
                    }
                }
                // Reports written rows against input codes.
                sbInfo.AppendFormat("\r\n" + StringResource.LoadStringCLI("str0z1nahrazeno"), pocet_vystupu, pocet_vstupu);
                sbInfo.Append("\r\n");
                // The kept count is input codes minus written rows.
                sbInfo.AppendFormat(StringResource.LoadStringCLI("str0z1ponechano") + Environment.NewLine + Environment.NewLine, pocet_vstupu - pocet_vystupu, pocet_vstupu);
            }
            return sbInfo.ToString();
        }

        /// <summary>
        /// Same flow again, for names and descriptions, with a single archive flag. When
        /// vcetne_popisu is false, the popis column is dropped from the written copy.
        /// </summary>
        public string AktualizujUdajePRNazvyPoprPopisyPodleDZ(ArrayList al_kody, int k_dz, bool vcetne_popisu, bool zArchivu)
        {
            StringBuilder sbInfo = new StringBuilder();
            DataSet returned_data_orig = new DataSet();

            // al_kody is dereferenced here to read Count before the null check below.
            SQLIntListCreator ilc = new SQLIntListCreator(al_kody.Count);
            if (al_kody != null)
            {
                foreach (int act in al_kody)
                {
                    ilc.AddValue(act);
                }
            }

            DataSet ds_dz = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("	select znacka from  d_str_dz  where d_str_dz.k_predch is null " +
                                                    " group by znacka having count(*)>1");
            // A duplicate root znacka stops the run only when no k_dz is given.
            if (k_dz == -1 && ds_dz != null && ds_dz.Tables.Count > 0 && ds_dz.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds_dz.Tables[0].Rows)
                {
                    sbInfo.AppendFormat(StringResource.LoadStringCLI("strDZDuplicitniZnacka") + ": {0}\r\n ", row["znacka"]);
                }
                sbInfo.Append(StringResource.LoadStringCLI("strAkceNepokracuje") + "\r\n");

            }
            else
            {
                // Stays null if the procedure call throws.
                DataSet returned_data = null;
                try
                {
                    string sp2 = "usp_AktualizujUdajePRNazvyPoprPopisyPodleDZ";

                    Object sdRodic = this.VratVlastnost("SK_SD_je_DZ");
                    bool jsemSD = (sdRodic is bool ? (bool)sdRodic : false);
                    if (jsemSD)
                    {
                        // The Ex procedure takes _kod_r_strom at index 2 and the archive flag at
                        // index 3.
                        sp2 += "Ex"; //exstovat bude stejna procedura opalsujici proti duplikovani atributu pro prisalusnou variantu a s_rostrom
                    }

                    // Parameters are filled by position, so they must match the procedure's
                    // declaration order.
                    SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sp2);

                    if (k_dz == -1)
                        param[0].Value = DBNull.Value;
                    else
                        param[0].Value = k_dz;

                    // The selected codes are passed as the list built by SQLIntListCreator.
                    param[1].Value = ilc.GetList();
                    // Ex: [2] _kod_r_strom, [3] zArchivu. Otherwise: [2] zArchivu.
                    if (jsemSD)
                    {
                        param[2].Value = _kod_r_strom;
                        param[3].Value = zArchivu;
                    }
                    else
                    {
                        param[2].Value = zArchivu;
                    }
                    // toto muze byt dlouho trvajici proces, proto je tento timeout tak dlouhy

                    modulAspeServer.modulAspeSpravce.TimeOutNastav(0);

                    // The first result set must contain kod, or nothing is written.
                    returned_data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sp2, param);

                    // DataTables
                    DataTable dt = removeDuplicitRows(returned_data.Tables[0], "kod");
                    returned_data.Tables.Clear();
                    if (dt != null)
                    {
                        returned_data.Tables.Add(dt);
                        // Copy, because dt was just added to returned_data.
                        returned_data_orig.Tables.Add(dt.Copy());
                        JenSouvisejiciSloupce(returned_data_orig.Tables[0]);
                        // popis is removed after JenSouvisejiciSloupce, so it must still be
                        // present then. DataColumnCollection.Remove(string) throws
                        // ArgumentException for a missing column, and that exception is not caught
                        // by the AspeException handler.
                        if (!vcetne_popisu)
                        {
                            returned_data_orig.Tables[0].Columns.Remove("popis");
                        }
                        // The copy is named r_polozky before it is written.
                        returned_data_orig.Tables[0].TableName = "r_polozky";
                        modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(returned_data_orig);
                    }



                }
                catch (AspeException e)
                {
                    // Only neznamaChyba is turned into report text.
                    if (e.ID == ErrorID.neznamaChyba)
                        sbInfo.Append(e.Message + "\n" + e.StackTrace);
                    else
                        throw;
                }
                finally
                {
                    // Always restores the timeout.
                    modulAspeServer.modulAspeSpravce.TimeOutReset();
                }

                int pocet_vstupu = al_kody.Count;
                // z DataTables je pocetna zmenen radek
                int pocet_vystupu = returned_data_orig.Tables.Count > 0 ? returned_data_orig.Tables[0].Rows.Count : 0;
                // Adds the strNazvy header.
                sbInfo.Append(StringResource.LoadStringCLI("strNazvy") + ":\r\n");

                if (returned_data != null && returned_data.Tables.Count > 0)
                {
                    foreach (DataRow row in returned_data.Tables[0].Rows)
                    {
                        // Adds one line per returned distinct row.
                        sbInfo.Append(row["nonDB_id"].ToString() + " " + StringResource.LoadStringCLI("strNahrazeno") + "\r\n");
                    }
                }
                sbInfo.AppendFormat("\r\n" + StringResource.LoadStringCLI("str0z1nahrazeno"), pocet_vystupu, pocet_vstupu);
                sbInfo.Append("\r\n");
                sbInfo.AppendFormat(StringResource.LoadStringCLI("str0z1ponechano") + Environment.NewLine + Environment.NewLine, pocet_vstupu - pocet_vystupu, pocet_vstupu);
            }
            return sbInfo.ToString();
        }


        /// <summary>
        /// Passes KodJ2 to the procedure. The four flags nazev, nazevAlt, popis and popisAlt each
        /// decide whether the matching column stays in the written copy. Example: nazev true and
        /// the other three false means only nazev, out of those four columns, is written.
        /// </summary>
        public string AktualizujUdajePRzCS(ArrayList al_kody, int k_dz, bool nazev, bool nazevAlt, bool popis, bool popisAlt,
            bool zArchivu, bool zArchivuCS)
        {
            StringBuilder sbInfo = new StringBuilder();
            DataSet returned_data_orig = new DataSet();

            // Reads al_kody.Count to construct the list creator.
            SQLIntListCreator ilc = new SQLIntListCreator(al_kody.Count);
            if (al_kody != null)
            {
                foreach (int act in al_kody)
                {
                    ilc.AddValue(act);
                }
            }

            DataSet ds_dz = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("	select znacka from  d_str_dz  where d_str_dz.k_predch is null " +
                                                    " group by znacka having count(*)>1");
            // The same duplicate-znacka guard as in the other update methods.
            if (k_dz == -1 && ds_dz != null && ds_dz.Tables.Count > 0 && ds_dz.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds_dz.Tables[0].Rows)
                {
                    sbInfo.AppendFormat(StringResource.LoadStringCLI("strDZDuplicitniZnacka") + ": {0}\r\n ", row["znacka"]);
                }
                sbInfo.Append(StringResource.LoadStringCLI("strAkceNepokracuje") + "\r\n");

            }
            else
            {
                // Stays null on a failed call.
                DataSet returned_data = null;
                try
                {
                    string sp2 = "usp_AktualizujUdajePRzCS";

                    Object sdRodic = this.VratVlastnost("SK_SD_je_DZ");
                    bool jsemSD = (sdRodic is bool ? (bool)sdRodic : false);
                    if (jsemSD)
                    {
                        // Adds the Ex suffix, which makes the procedure take _kod_r_strom after
                        // KodJ2.
                        sp2 += "Ex"; //exstovat bude stejna procedura opalsujici proti duplikovani atributu pro prisalusnou variantu a s_rostrom
                    }

                    SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sp2);

                    // -1 is sent as DBNull.
                    if (k_dz == -1)
                        param[0].Value = DBNull.Value;
                    else
                        param[0].Value = k_dz;

                    param[1].Value = ilc.GetList();
                    // KodJ2 sits at a fixed index 2, ahead of the parameters that depend on Ex.
                    param[2].Value = KodJ2; ;
                    // Ex: [3] _kod_r_strom, [4] zArchivu, [5] zArchivuCS. Otherwise: [3] zArchivu,
                    // [4] zArchivuCS.
                    if (jsemSD)
                    {
                        param[3].Value = _kod_r_strom;
                        param[4].Value = zArchivu;
                        param[5].Value = zArchivuCS;
                    }
                    else
                    {
                        param[3].Value = zArchivu;
                        param[4].Value = zArchivuCS;
                    }
                    // toto muze byt dlouho trvajici proces, proto je tento timeout tak dlouhy

                    modulAspeServer.modulAspeSpravce.TimeOutNastav(0);

                    // Runs the procedure for the selected codes.
                    returned_data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sp2, param);

                    // DataTables
                    DataTable dt = removeDuplicitRows(returned_data.Tables[0], "kod");
                    returned_data.Tables.Clear();
                    if (dt != null)
                    {
                        returned_data.Tables.Add(dt);
                        // A separate copy is written so that the report table keeps nonDB_id and
                        // every column.
                        returned_data_orig.Tables.Add(dt.Copy());
                        JenSouvisejiciSloupce(returned_data_orig.Tables[0]);
                        // Each removed column must exist after JenSouvisejiciSloupce, because
                        // Remove(string) throws ArgumentException otherwise.
                        if (!nazev)
                        {
                            returned_data_orig.Tables[0].Columns.Remove("nazev");
                        }
                        if (!nazevAlt)
                        {
                            returned_data_orig.Tables[0].Columns.Remove("nazev_jazyk");
                        }
                        if (!popis)
                        {
                            returned_data_orig.Tables[0].Columns.Remove("popis");
                        }
                        if (!popisAlt)
                        {
                            returned_data_orig.Tables[0].Columns.Remove("popis_jazyk");
                        }
                        // The copy is renamed to r_polozky before AktualizujVety.
                        returned_data_orig.Tables[0].TableName = "r_polozky";
                        modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(returned_data_orig);
                    }



                }
                catch (AspeException e)
                {
                    // Other AspeException IDs propagate after the finally block.
                    if (e.ID == ErrorID.neznamaChyba)
                        sbInfo.Append(e.Message + "\n" + e.StackTrace);
                    else
                        throw;
                }
                finally
                {
                    // Restores the timeout.
                    modulAspeServer.modulAspeSpravce.TimeOutReset();
                }

                // Counts the input codes.
                int pocet_vstupu = al_kody.Count;
                // z DataTables je pocetna zmenen radek
                int pocet_vystupu = returned_data_orig.Tables.Count > 0 ? returned_data_orig.Tables[0].Rows.Count : 0;
                // Uses the same strNazvy header as the names method.
                sbInfo.Append(StringResource.LoadStringCLI("strNazvy") + ":\r\n");

                if (returned_data != null && returned_data.Tables.Count > 0)
                {
                    foreach (DataRow row in returned_data.Tables[0].Rows)
                    {
                        // Adds one line per distinct returned row.
                        sbInfo.Append(row["nonDB_id"].ToString() + " " + StringResource.LoadStringCLI("strNahrazeno") + "\r\n");
                    }
                }
                // Reports written rows out of input codes.
                sbInfo.AppendFormat("\r\n" + StringResource.LoadStringCLI("str0z1nahrazeno"), pocet_vystupu, pocet_vstupu);
                sbInfo.Append("\r\n");
                sbInfo.AppendFormat(StringResource.LoadStringCLI("str0z1ponechano") + Environment.NewLine + Environment.NewLine, pocet_vstupu - pocet_vystupu, pocet_vstupu);
            }
            return sbInfo.ToString();
        }

        ///<summary>
        /// Pomoci SP [usp_AktualizujDatumyPodobjektu] aktualizuje datumy zahajeni a dokonceni podobjektu uzlu k_vety.
        /// Pri dotazu vraci vysledek kontroly shody datumu vraceny procedurou.
        ///</summary>
        public bool AktualizujDatumyPodobjektu(bool dotaz, int k_vety, int k_typ_uzlu, DateTime zahajeni, DateTime dokonceni)
        {
            // Builds year-month-day hour:minute:second without zero padding and drops
            // milliseconds. A month of 3 becomes "-3-" and a minute of 5 becomes ":5".
            string StringZahajeni = zahajeni.Year.ToString() + "-" + zahajeni.Month.ToString() + "-" + zahajeni.Day.ToString() + " " + zahajeni.Hour.ToString() + ":" + zahajeni.Minute.ToString() + ":" + zahajeni.Second.ToString();
            // The completion date uses the same unpadded format.
            string StringDokonceni = dokonceni.Year.ToString() + "-" + dokonceni.Month.ToString() + "-" + dokonceni.Day.ToString() + " " + dokonceni.Hour.ToString() + ":" + dokonceni.Minute.ToString() + ":" + dokonceni.Second.ToString();

            // Parameters are taken by position from the procedure's declaration.
            SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizujDatumyPodobjektu");
            // The flag is inverted: a query (dotaz true) sends 0 and an update sends 1.
            param[0].Value = dotaz ? 0 : 1;
            param[1].Value = k_vety;
            param[2].Value = k_typ_uzlu;
            param[3].Value = StringZahajeni;
            param[4].Value = StringDokonceni;
            // param[5] carries the procedure's result back. It is read after the call.
            param[5].Value = null;
            // The returned DataSet is ignored. Only the value in param[5] is used.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_AktualizujDatumyPodobjektu", param);

            // A non-query call always returns false. A query returns true only when param[5] holds
            // a non-DBNull true.
            return (dotaz && (param[5].Value != System.DBNull.Value) && (bool)param[5].Value);
        }
        /// <summary>
        /// Works on a copy, so the input table is left unchanged, and keeps the first row for each
        /// key value. ArrayList.Contains compares with Equals, so boxed keys match by value and
        /// DBNull keys match each other. Example: kod 5, 7, 5, 9, 7 keeps the rows 5, 7, 9. Returns
        /// null when table is null or has no keyField column.
        /// </summary>
        private DataTable removeDuplicitRows(DataTable table, string keyField)
        {
            if (table != null)
            {
                DataTable retTable = table.Copy();
                if (retTable.Columns.Contains(keyField))
                {
                    // Removal waits until after the loop, because removing rows from Rows while
                    // enumerating it makes the foreach throw.
                    ArrayList toRemove = new ArrayList();
                    ArrayList vrnList = new ArrayList();

                    foreach (DataRow row in retTable.Rows)
                    {
                        // Contains is a linear scan, so the pass grows quadratically with the
                        // number of rows.
                        if (vrnList.Contains(row[keyField]))
                        {
                            toRemove.Add(row);
                        }
                        else
                        {
                            vrnList.Add(row[keyField]);
                        }
                    }

                    foreach (object del_row in toRemove)
                    {
                        // Removes each collected duplicate from the copied table.
                        retTable.Rows.Remove((DataRow)del_row);
                    }
                    return retTable;
                }
            }
            return null;
        }

        #region Vlastnosti
        /// <summary>
        /// Změní danou hodnotu
        /// </summary>
        /// <param name="pole">Název pole k uložení</param>
        /// <param name="pole_value">Hodnota pole k uložení</param>
        /// <returns>0 pokud je uložování úspěšné</returns>
        public int ZmenVlastnost(string pole, object pole_value)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // pole is inserted as a column name and pole_value through its string form, so a text
            // value must carry its own SQL quoting to form a valid statement.
            sb.AppendFormat("update r_zakazky_var set {0} = {1} from r_zakazky_var where kod = {2}", pole, pole_value, KodVety);
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sb.ToString());
            // Returns 0 whenever the command does not throw. The scalar result is discarded.
            return 0;
        }

        /// <summary>
        ///     Vrací hodnotu <key>NDSVPrecasnom</key> variantu.
        /// </summary>
        /// <returns>
        ///     <c>true</c> nebo <c>false</c>.
        /// </returns>
        public bool jeNDSVPrecasnom()
        {
            //SQL dotaz pro variantu
            DataSet m_ds_r_zakazky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT teldarel_vpredcasnom, typ_stav FROM r_zakazky_var WHERE kod = " + KodVety);
            // Loads the variant's own typ_stav and, through k_zakazka, the typ_stav of its parent
            // r_zakazky row. The method returns true only when teldarel_vpredcasnom is not null,
            // the variant state is 1 or 2, and the parent state is 1.
            DataSet m_ds_r_stavby = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rz.typ_stav FROM r_zakazky rz INNER JOIN r_zakazky_var rzv ON (rz.kod = rzv.k_zakazka) WHERE rzv.kod = " + KodVety);

            //Kontrola, zda vratil nejake hodnoty
            if (m_ds_r_zakazky.Tables[0].Rows.Count > 0 && m_ds_r_stavby.Tables[0].Rows.Count > 0)
            {
                //Kontrola datatypu na Int32 a jeho priprava
                int typ_stav_var, k_typ;
                // TryParse leaves 0 when parsing fails. A DBNull state turns into an empty string
                // and so counts as 0, which is neither 1 nor 2.
                Int32.TryParse(m_ds_r_stavby.Tables[0].Rows[0]["typ_stav"].ToString(), out k_typ);
                Int32.TryParse(m_ds_r_zakazky.Tables[0].Rows[0]["typ_stav"].ToString(), out typ_stav_var);

                //Kontrola pole "TELDAREL v prece na stavbe", jestli není null
                if (m_ds_r_zakazky.Tables[0].Rows[0]["teldarel_vpredcasnom"] != DBNull.Value)
                {
                    //V těchto stavech say vratit TRUE
                    if (typ_stav_var == 2 || typ_stav_var == 1)
                    {
                        // Example: variant state 2 and parent state 1 give true. Variant state 2
                        // and parent state 3 give false.
                        if (k_typ == 1)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
            return false;
        }
        #endregion

        #region Metody interfacu IPrvek
        /// <summary>
        /// Returns null for any input.
        /// </summary>
        public System.Data.DataSet VratVlastnosti(DataSet pole)
        {
            return null;
        }

        /// <summary>
        /// Smaže daný prvek (dle jeho identifikátoru) z DB.
        /// </summary>
        /// <param name="JenPodrizene">True - smaže pouze podprvky</param>
        /// <param name="NovaTransakce">Indikuje zda da bude mazat v nove DB transakci</param>
        /// <param name="vcetneVzorcu">True - v pripade mazani matrice ja smazan i jeji vzorec</param>
        public void SmazPrvekSeVz(bool JenPodrizene, bool NovaTransakce, bool vcetneVzorcu)
        {
            // With vcetneVzorcu set, this prepares the KV and SR matrix data before the element is
            // deleted and removes that data after SmazPrvek. Each matrix is handled separately,
            // and a failed preparation only skips that matrix.
            DataSet m_dsSmazMatriceKV = null;
            DataSet m_dsSmazMatriceSR = null;
            if (vcetneVzorcu)
            {
                // k_kv and k_sr must be boxed ints. A null or DBNull value makes the cast throw.
                int k_kv = (int)VratVlastnost("k_kv");
                int k_sr = (int)VratVlastnost("k_sr");

                //ověření, zda i ostatní objekty mohou matice smazat - musí mít na ně nastavený stav.  COUNT(*) je kvuli tomu ze muze byt rVznacka stejna u jineho uzlu, sloupec kod ten je pro konkretni matici unikatni   
                object count_kv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(
                    @"select count(*) from dbo.uf_Vrat_KV_Seznam()
	                    where kod={0} and pocet <= 1", k_kv));
                // Both counts look for a row with this kod where pocet <= 1.
                object count_sr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(
                    @"select count(*) from dbo.uf_Vrat_SR_Seznam(0)
	                    where kod={0} and pocet <= 1", k_sr));

                // count(*) returns an int, so Equals against a boxed 1 matches only an exact count
                // of 1.
                if (object.Equals(count_kv, 1))
                {
                    SqlParameter[] params_kv = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SmazKVVzorecPriprava");
                    params_kv[0].Value = k_kv;

                    try
                    {
                        // A failure in the procedure or in the table naming is swallowed. If the
                        // call itself fails, the dataset stays null and no KV matrix is deleted.
                        m_dsSmazMatriceKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SmazKVVzorecPriprava", params_kv);
                        // Tables are named by position, so the procedure's result sets must come
                        // back in this order.
                        m_dsSmazMatriceKV.Tables[0].TableName = "d_kv_koef";
                        m_dsSmazMatriceKV.Tables[1].TableName = "d_kv_vzorce";
                        m_dsSmazMatriceKV.Tables[2].TableName = "c_kv_koef";
                        m_dsSmazMatriceKV.Tables[3].TableName = "c_kv_pkv";
                        m_dsSmazMatriceKV.Tables[4].TableName = "c_kv_seznam";

                    }
                    catch
                    {
                        // nepodarilo se smazat takovou matici
                    }
                }

                if (object.Equals(count_sr, 1))
                {
                    SqlParameter[] params_sr = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SmazSRVzorecPriprava");
                    params_sr[0].Value = k_sr;

                    try
                    {
                        // The same preparation for SR, with three result sets named by position.
                        m_dsSmazMatriceSR = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SmazSRVzorecPriprava", params_sr);
                        m_dsSmazMatriceSR.Tables[0].TableName = "c_sr_koef";
                        m_dsSmazMatriceSR.Tables[1].TableName = "c_sr_pol";
                        m_dsSmazMatriceSR.Tables[2].TableName = "c_sr_seznam";
                    }
                    catch
                    {
                        // nepodarilo se smazat takovou matici
                    }
                }
            }
            // The element is deleted before any matrix data.
            SmazPrvek(JenPodrizene, NovaTransakce);
            if (vcetneVzorcu)
            {
                // Each matrix dataset is deleted on its own whenever it was prepared, using the
                // same NovaTransakce choice.
                if (m_dsSmazMatriceKV != null)
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(m_dsSmazMatriceKV, NovaTransakce);

                if (m_dsSmazMatriceSR != null)
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(m_dsSmazMatriceSR, NovaTransakce);
            }
        }

        /// <summary>
        /// Smaže daný prvek (dle jeho identifikátoru) z DB.
        /// </summary>
        public void SmazPrvekSeVz(bool vcetneVzorcu)
        {
            // Follows the same preparation as the three-argument overload but leaves the result
            // tables unnamed. Before SmazPrvek() it logs a MazaniStavby event through NLog. The
            // matrices are deleted only when both the KV and the SR data were prepared.
            DataSet m_dsSmazMatriceKV = null;
            DataSet m_dsSmazMatriceSR = null;
            if (vcetneVzorcu)
            {
                // Both values must be boxed ints, or the casts throw.
                int k_kv = (int)VratVlastnost("k_kv");
                int k_sr = (int)VratVlastnost("k_sr");

                //ověření, zda i ostatní objekty mohou matice smazat - musí mít na ně nastavený stav.  COUNT(*) je kvuli tomu ze muze byt rVznacka stejna u jineho uzlu, sloupec kod ten je pro konkretni matici unikatni   
                object count_kv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(
                    @"select count(*) from dbo.uf_Vrat_KV_Seznam()
	                    where kod={0} and pocet <= 1", k_kv));
                object count_sr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(
                    @"select count(*) from dbo.uf_Vrat_SR_Seznam(0)
	                    where kod={0} and pocet <= 1", k_sr));

                // Prepares KV deletion only when exactly one matching row is counted.
                if (object.Equals(count_kv, 1))
                {
                    SqlParameter[] params_kv = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SmazKVVzorecPriprava");
                    params_kv[0].Value = k_kv;

                    try
                    {
                        // Exceptions are swallowed, leaving the dataset null.
                        m_dsSmazMatriceKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SmazKVVzorecPriprava", params_kv);
                    }
                    catch
                    {
                        // nepodarilo se smazat takovou matici
                    }
                }

                // Prepares SR deletion only when exactly one matching row is counted.
                if (object.Equals(count_sr, 1))
                {
                    SqlParameter[] params_sr = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SmazSRVzorecPriprava");
                    params_sr[0].Value = k_sr;

                    try
                    {
                        m_dsSmazMatriceSR = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SmazSRVzorecPriprava", params_sr);
                    }
                    catch
                    {
                        // nepodarilo se smazat takovou matici
                    }
                }
            }

            //Pro logovani akce MAZANI STAVBY
            object znacka = this.VratVlastnost("znacka");
            // znacka and nazev are read only to build the log entry.
            object nazev = this.VratVlastnost("nazev");
            string r_znacka = "";
            string r_nazev = "";

            // A null or DBNull value is logged as an empty string.
            if (znacka != null && znacka != System.DBNull.Value)
                r_znacka = znacka.ToString().Trim();

            if (nazev != null && nazev != System.DBNull.Value)
                r_nazev = nazev.ToString().Trim();

            // Gets a logger named after the current class.
            var logger = NLog.LogManager.GetCurrentClassLogger();
            // Looks up the calling user by the user code and firm id kept in SdileneObjekty.
            LoginInfo m_cinny_uzivatel = modulAspeServer.modulAspeSpravce.AspeUzivatele.VratUzivatele(SdileneObjekty.KodVolajicihoUzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele ).LoginInfo;

            // Create and populate a LogEventInfo object.
            var theEvent = new NLog.LogEventInfo(NLog.LogLevel.Info, "MazaniStavby", string.Format("{0}", Parent.VratVlastnosti(new string[] { "znacka" }).Tables[0].Rows[0][0].ToString() + " ~ " + r_znacka));
            // The event message is the parent's znacka, then " ~ ", then this element's znacka.
            // The properties nazev, uzivatel and akce are attached to it. The event is written
            // before SmazPrvek runs, so it is logged even if the delete then throws.
            theEvent.Properties["nazev"] = r_nazev;
            theEvent.Properties["uzivatel"] = m_cinny_uzivatel.Jmeno.ToString();
            theEvent.Properties["akce"] = StringResource.LoadStringCLI("strSmazano");
            logger.Log(theEvent);

            // Deletes the element itself.
            SmazPrvek();

            // If only one of the two matrices was prepared, neither is deleted.
            if (vcetneVzorcu && m_dsSmazMatriceKV != null && m_dsSmazMatriceSR != null)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(m_dsSmazMatriceKV);
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(m_dsSmazMatriceSR);
            }
        }

        /// <summary>
        /// Returns true when tm_potreby has at least one row for k_cin. The scalar must be an int
        /// for the cast to succeed.
        /// </summary>
        public bool MaCinnostPotreby(int k_cin)
        {
            if ((int)(this.ProvedPrikazVracejiciHodnotu("SELECT count(*) from tm_potreby where k_tm_cinnost = " + k_cin)) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Does the same count check as above, on tm_cinnosti_polozky.
        /// </summary>
        public bool MaCinnostPolozky(int k_cin)
        {
            if ((int)(this.ProvedPrikazVracejiciHodnotu("SELECT count(*) from tm_cinnosti_polozky where k_tm_cinnost = " + k_cin)) > 0)
                return true;

            return false;
        }


        /// <summary>
        /// Smaže prvek (existuje k němu definice open). Nepředpokládá se mazání v nové transakci.
        /// </summary>
        /// <param name="JenPodrizene">True - smaže pouze podprvky</param>
        public void SmazPrvek(bool JenPodrizene)
        {
            // Delegates the deletion to SuperRychlejVymaz.
            SuperRychlejVymaz(JenPodrizene);
        }
        #endregion

        #region Metody interface IVarianta
        /// <summary>
        /// Vrací true, pokud matice KV nebo SR prvku nejsou šablonou a nepoužívá je jiný prvek
        /// </summary>
        public bool PretestPouzitychMatricKVSR()
        {
            // Returns false when either matrix is one of the four defaults stored in g_param.
            // Otherwise it returns true when either count finds exactly one row with this kod,
            // pocet <= 1 and sablona not equal to 1.
            int k_kv = (int)VratVlastnost("k_kv");
            int k_sr = (int)VratVlastnost("k_sr");

            // Object.Equals fails when the g_param value is boxed as a different type from int.
            if (object.Equals(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_kv_nerozvinuty", "g_param"), k_kv)) return false;
            if (object.Equals(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_kv_rozvinuty", "g_param"), k_kv)) return false;
            if (object.Equals(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_sr_nerozvinuty", "g_param"), k_sr)) return false;
            if (object.Equals(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_sr_rozvinuty", "g_param"), k_sr)) return false;

            //ověření, zda i ostatní objekty mohou matice smazat - musí mít na ně nastavený stav.  COUNT(*) je kvuli tomu ze muze byt rVznacka stejna u jineho uzlu, sloupec kod ten je pro konkretni matici unikatni   
            object count_kv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(
                @"select count(*) from dbo.uf_Vrat_KV_Seznam()
	                where kod={0} and pocet <= 1 and sablona<>1", k_kv));
            // Example: the KV count is 1 and the SR count is 0, so the method returns true. Both
            // counts at 0 give false.
            object count_sr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(
                @"select count(*) from dbo.uf_Vrat_SR_Seznam(0)
	                where kod={0} and pocet <= 1 and sablona<>1", k_sr));

            if (object.Equals(count_kv, 1) || object.Equals(count_sr, 1))
                return true;

            return false;
        }

        /// <summary>
        /// Runs the procedure for _kod_r_strom inside a transaction opened by ZacniTransakciInf.
        /// Any exception rolls back and is rethrown. Returns the first result table, or null.
        /// </summary>
        public DataTable EliminujDupPR()
        {
            DataSet ds = null;
            SqlParameter[] prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ZmenVariantuDuplicitnichPolozek");
            prms[0].Value = this._kod_r_strom;

            modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakciInf();
            try
            {
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ZmenVariantuDuplicitnichPolozek", prms);
            }
            catch
            {
                // Rolls back before rethrowing, so the failure does not leave the transaction
                // open.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
            }
            // The commit is reached only when the procedure did not throw.
            modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();

            return (ds != null && ds.Tables.Count > 0) ? ds.Tables[0] : null;
        }
        #endregion

        /// <summary>
        /// Podle nastavení v IPR prvku dopočtu aktivitu pro jeho potomky (viz 2986, 5475).
        /// </summary>
        public void OpravaAktivityPodleZapocitatelnostiPR()
        {
            // Runs usp_OpravaFinancovaniCEF with KodVety as its first parameter.
            string SP = "usp_OpravaFinancovaniCEF";
            SqlParameter[] SPparam = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(SP);
            try
            {
                // An IndexOutOfRangeException thrown here, for example when the parameter array is
                // empty, is turned into an AspeException with ErrorID.spatnePouziti.
                SPparam[0].Value = KodVety;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru(SP, SPparam);
            }
            catch (IndexOutOfRangeException)
            {
                throw new AspeException(ErrorID.spatnePouziti, SdileneObjekty.ChyboveHlaseni(ErrorID.spatnePouziti));
            }
        }
    }
    #endregion

}
