/*
 * Reads and writes the data behind one variant, whose key is KodVety. It covers scheduling
 * activities in tm_cinnosti with their links, contract relations, issued invoices with their split
 * by source, supplier approaches, and several lookup and check queries. Most write methods split
 * an incoming DataSet into one-row DataSets and pass each to ZalozNovouVetu (insert) or
 * AktualizujVety (update), depending on the row's kod. Where a razitko stamp is passed in, it is
 * compared with the stored one before anything changes, and a mismatch makes the method return
 * without writing. Only smazCinnostTM opens a transaction, and it wraps delCin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using AspeServer;
using AspeServer.Interface;
using AspeShared;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {

        #region private DataSet delCin(int k_tm_cinnost, object razitko, bool subCinnosti)

        /// <summary>
        /// Loads the activity row and returns null without deleting when the row is missing or its
        /// stamp differs. Otherwise it first removes the activity's cinnosti_vazby rows (where it
        /// is side A or B) and its p_preruseni_vazby rows. Without subCinnosti it then deletes only
        /// the activity row. With subCinnosti it runs one SQL batch that deletes the whole subtree
        /// and returns that batch's result.
        /// </summary>
        private DataSet delCin(int k_tm_cinnost, object razitko, bool subCinnosti)
        {
            DataSet dataSetCinnost = ProvedPrikazVracejiciData("SELECT kod, razitko FROM tm_cinnosti WHERE kod = " + k_tm_cinnost);
            if (dataSetCinnost.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            dataSetCinnost.Tables[0].TableName = "tm_cinnosti";
            // StructuralEqualityComparer compares arrays element by element, so a byte-array stamp
            // from the client equals the stored one when the contents match, even though the two
            // are separate array instances.
            if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(razitko, dataSetCinnost.Tables[0].Rows[0]["razitko"]))
            {
                return null;
            }

            DataSet dataSetVazby = ProvedPrikazVracejiciData("SELECT kod, razitko FROM tm_cinnosti_vazby WHERE k_tm_cinnost_A = " + k_tm_cinnost + " OR k_tm_cinnost_B = " + k_tm_cinnost);
            dataSetVazby.Tables[0].TableName = "tm_cinnosti_vazby";
            // The link rows go before the activity row itself, so no link still names the activity
            // when its row is deleted.
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dataSetVazby, false);

            DataSet dataSetPreruseni = ProvedPrikazVracejiciData("SELECT kod, razitko FROM p_preruseni_vazby WHERE k_tm_cinnost = " + k_tm_cinnost);
            dataSetPreruseni.Tables[0].TableName = "p_preruseni_vazby";
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dataSetPreruseni, false);

            if (!subCinnosti)
            {
                // The row count is already known to be above zero here, and only a single matched
                // row is deleted.
                if (dataSetCinnost.Tables[0].Rows.Count == 1)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dataSetCinnost, false);
                }
                return null;
            }

            // The recursive CTE follows k_predch downward from the activity. For example, activity
            // 10 with children 11 and 12, and 13 under 11, gives the codes {10, 11, 12, 13}. The
            // need codes of those activities are collected, and both code lists are selected
            // before deleting, so they make up the returned tables. The deletes run from
            // dependants to parents: links by need and by activity, tm_fp_rozpis, interruption
            // links by activity and by need, tm_cerp_cinnost, needs, and activities last.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                ";with all_ids as ( select kod, k_predch from tm_cinnosti where kod = " + k_tm_cinnost +
                " union all select c.kod, c.k_predch from tm_cinnosti c join all_ids p on p.kod = c.k_predch ) " +
                "SELECT * INTO #tmpKody FROM all_ids " +
                "SELECT kod INTO #tmpKodyPot FROM tm_potreby WHERE k_tm_cinnost in (select kod FROM #tmpKody) " +
                "select kod from #tmpKody " +
                "select kod from #tmpKodyPot " +
                "delete from tm_cinnosti_vazby where k_tm_potreba_A in (select kod from #tmpKodyPot) OR  k_tm_potreba_B in (select kod from #tmpKodyPot)  " +
                "delete from tm_cinnosti_vazby where k_tm_cinnost_A in (select kod from #tmpKody) OR  k_tm_cinnost_B in (select kod from #tmpKody) " +
                "delete from tm_fp_rozpis WHERE k_tm_cinnost IN (select kod from #tmpKody)" +
                "delete from p_preruseni_vazby WHERE k_tm_cinnost IN (select kod from #tmpKody)" +
                "delete vaz from p_preruseni_vazby vaz JOIN tm_potreby pot ON vaz.k_tm_potreba = pot.kod WHERE pot.k_tm_cinnost IN (select kod from #tmpKody)" +
                "delete from tm_cerp_cinnost WHERE k_tm_cinnost IN (select kod from #tmpKody)" +
                "delete from tm_potreby WHERE k_tm_cinnost IN (select kod from #tmpKody)" +
                "delete from tm_cinnosti where kod in (select kod FROM #tmpKody where kod is not null) " +
                "drop table #tmpKody " +
                "drop table #tmpKodyPot");
        }
        #endregion

        #region public void smazCinnostTM(int k_tm_cinnost, object razitko, bool subCinnosti)

        /// <summary>
        /// Any exception from delCin rolls the transaction back and is rethrown. delCin's returned
        /// DataSet is discarded. On a missing row or a stamp mismatch, delCin returns early, the
        /// empty transaction is committed, and the caller gets no signal.
        /// </summary>
        public void smazCinnostTM(int k_tm_cinnost, object razitko, bool subCinnosti)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
            try
            {
                delCin(k_tm_cinnost, razitko, subCinnosti);
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (Exception)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
            }
        }
        #endregion
        #region public CerpaniTM_Seznam VratDataCerpaniTMSeznam(int kodVarianta)

        /// <summary>
        /// Vrací data pro výpočet měsíčních přehledů čerápní TM
        /// </summary>
        public AspeServer.Interface.SharedDTO.CerpaniTM_Seznam VratDataCerpaniTMSeznam(int kodVarianta)
        {
            // Both lists start empty, so the caller gets empty lists, not null, when the procedure
            // returns fewer than two tables.
            CerpaniTM_Seznam result = new CerpaniTM_Seznam();
            result.Protokoly = new List<CerpaniTM_Protokol>();
            result.ZP = new List<CerpaniTM_ZP>();
            // The parameter list comes from the procedure's definition, and the variant key is
            // assumed to be its first parameter.
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_DataCerpani");
            parametry[0].Value = kodVarianta;
            DataSet datasetCerpani = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_DataCerpani", parametry);

            // Table 0 holds the protocols and table 1 holds the ZP rows. Both are read only when
            // at least two tables come back.
            if (datasetCerpani != null && datasetCerpani.Tables != null && datasetCerpani.Tables.Count > 1)
            {
                foreach (DataRow drProtokol in datasetCerpani.Tables[0].Rows)
                {
                    // od, do and k_tm_cerp_ZP map DBNull to null. kod and nazev are cast directly,
                    // so a DBNull in either of them throws InvalidCastException.
                    result.Protokoly.Add(new CerpaniTM_Protokol()
                    {
                        Kod = (int)drProtokol["kod"],
                        Od = drProtokol["od"] != DBNull.Value ? (DateTime?)drProtokol["od"] : null,
                        Do = drProtokol["do"] != DBNull.Value ? (DateTime?)drProtokol["do"] : null,
                        Nazev = (string)drProtokol["nazev"],
                        KodZP = drProtokol["k_tm_cerp_ZP"] != DBNull.Value ? (int?)drProtokol["k_tm_cerp_ZP"] : null
                    });
                }

                foreach (DataRow drZP in datasetCerpani.Tables[1].Rows)
                {
                    result.ZP.Add(new CerpaniTM_ZP()
                    {
                        Kod = (int)drZP["kod"],
                        Nazev = (string)drZP["nazev"],
                        Vystaveni = drZP["vystaveni"] != DBNull.Value ? (DateTime?)drZP["vystaveni"] : null
                    });
                }
            }



            return result;
        }
        #endregion

        #region public DataSet VytvorDefaultniVetu(string param)

        /// <summary>
        /// Vytvoří defaultní větu tabulky, tabulka musí mít default hodnoty nastavené
        /// </summary>
        /// <param name="param">název tabulky, která má vygnerovat větu</param>
        /// <returns></returns>
        public DataSet VytvorDefaultniVetu(string param)
        {
            // Only delegates to AspeTabulky for the given table name.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(param);
        }
        #endregion



        /// <summary>
        /// A Kod of 0 inserts a new activity and returns the new key. Any other Kod reloads the
        /// row, returns -1 on a stamp mismatch, and otherwise updates the row and returns Kod. The
        /// update path leaves k_predch, k_varianta and index_pozice untouched, so those are set
        /// only on insert.
        /// </summary>
        public int ZapisCinnost(CinnostTM_Det_Dto data)
        {
            DataSet dataSet;
            DataRow dataRow;

            if (data.Kod == 0)
            {
                dataSet = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("tm_cinnosti");
                dataRow = dataSet.Tables[0].Rows[0];
                dataRow["k_varianta"] = this.KodVety;
                // A milestone or a non-positive length is stored as 1. For example, Delka 0 gives
                // 1, Delka 5 with Milnik gives 1, and Delka 5 without Milnik gives 5.
                if (data.Delka <= 0 || data.Milnik)
                {
                    dataRow["delka"] = 1;
                }
                else
                {
                    dataRow["delka"] = data.Delka;
                }
                // Both -1 and 0 mean no parent and are stored as DBNull, so the activity becomes a
                // root of the k_predch tree.
                if (data.k_predch == -1 || data.k_predch == 0)
                {
                    dataRow["k_predch"] = DBNull.Value;
                }
                else
                {
                    dataRow["k_predch"] = data.k_predch;
                }
                dataRow["znacka"] = data.Znacka;
                dataRow["nazev"] = data.Nazev;
                dataRow["zahajeni"] = data.Zahajeni;
                dataRow["typ_cinnosti"] = data.Milnik ? 1 : 0;
                dataRow["k_mj"] = data.K_MJ;
                dataRow["mnozstvi"] = data.Mnozstvi;
                dataRow["index_pozice"] = data.IndexPozice;
                dataRow["rezim_auto"] = data.rezim_auto;
                // The new key is the first value of the first entry that ZalozNovouVetu returns.
                return (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dataSet)[0][0];
            }
            else
            {
                dataSet = ProvedPrikazVracejiciData($@"SELECT kod, k_predch, k_varianta, typ_cinnosti, znacka, nazev, k_mj, mnozstvi, oc_vynos, zahajeni, delka, rezim_auto, razitko FROM tm_cinnosti WHERE kod = {data.Kod}");
                // The row must exist. An unknown Kod leaves Rows empty, and indexing Rows[0]
                // throws.
                dataRow = dataSet.Tables[0].Rows[0];
                if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(data.Razitko, dataRow["razitko"]))
                {
                    return -1;
                }


                dataSet.Tables[0].TableName = "tm_cinnosti";
                dataRow["znacka"] = data.Znacka;
                dataRow["nazev"] = data.Nazev;
                dataRow["k_mj"] = data.K_MJ;
                dataRow["typ_cinnosti"] = data.Milnik ? 1 : 0;
                dataRow["zahajeni"] = data.Zahajeni;
                dataRow["mnozstvi"] = data.Mnozstvi;
                if (data.Delka <= 0 || data.Milnik)
                {
                    dataRow["delka"] = 1;
                }
                else
                {
                    dataRow["delka"] = data.Delka;
                }
                dataRow["rezim_auto"] = data.rezim_auto;
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dataSet);
            }
            return data.Kod;
        }

        /// <summary>
        /// Writes the whole DataSet in one call, inserting or updating as the flag says, without
        /// the column stripping or per-row handling of the other overload.
        /// </summary>
        public void zapisDataVELNEVIOSmluvniVztahy(DataSet ds, Boolean update)
        {
            if (update)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, true);
            }
            else
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, true);
            }
        }

        /// <summary>
        /// Removes the listed columns when they are present, then writes each row on its own. A
        /// null or 0 kod inserts a row. A negative kod inserts a row only in
        /// r_zakazky_smluvni_vztahy and records the key that row receives. Every other row is
        /// updated.
        /// </summary>
        public void zapisDataVELNEVIOSmluvniVztahy(DataSet ds)
        {
            // Maps a temporary negative kod to the real key that its insert produced. It is filled
            // only by the negative-kod branch.
            Dictionary<int, int> noveKody = new Dictionary<int, int>();
            if (ds.Tables[0].Columns.Contains("typ_smlouvy_popis"))
            {
                ds.Tables[0].Columns.Remove("typ_smlouvy_popis");
            }
            if (ds.Tables[0].Columns.Contains("dodavatel"))
            {
                ds.Tables[0].Columns.Remove("dodavatel");
            }
            if (ds.Tables[0].Columns.Contains("odberatel"))
            {
                ds.Tables[0].Columns.Remove("odberatel");
            }
            if (ds.Tables[0].Columns.Contains("ID_FZDROJ"))
            {
                ds.Tables[0].Columns.Remove("ID_FZDROJ");
            }
            if (ds.Tables[0].Columns.Contains("ico"))
            {
                ds.Tables[0].Columns.Remove("ico");
            }
            if (ds.Tables[0].Columns.Contains("zdroj"))
            {
                ds.Tables[0].Columns.Remove("zdroj");
            }
            if (ds.Tables[0].Columns.Contains("typ_smlouva"))
            {
                ds.Tables[0].Columns.Remove("typ_smlouva");
            }
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Each row gets its own one-row DataSet with the same schema, so each insert or
                // update call handles exactly one row.
                DataSet ds2 = new DataSet();
                ds2.Tables.Add(ds.Tables[0].Clone());
                // For example, r_zakazky_smluvni_vztahy_nove becomes r_zakazky_smluvni_vztahy. The
                // table-name checks below test the unstripped name, so remapping happens only when
                // the incoming table already carries the exact name.
                ds2.Tables[0].TableName = ds.Tables[0].TableName.Replace("_nove", "");
                //v defaultni funkci se neudela clone hodnot, proto udelame kopii ituhle
                ds2.Tables[0].Rows.Add(row.ItemArray);

                // A row inserted here has no temporary key, so its new key is not recorded and it
                // cannot serve as a parent in the remap.
                if (row["kod"] == DBNull.Value || (int)row["kod"] == 0)
                {
                    // The remapping only works when the new parent comes before its children in
                    // the rows. Every inserted parent's new key is kept under its temporary key,
                    // so children of any of those parents are redirected.
                    if (ds.Tables[0].TableName == "r_zakazky_smluvni_vztahy" && ds2.Tables[0].Rows[0]["k_predch"] != null && ds2.Tables[0].Rows[0]["k_predch"] != DBNull.Value &&
                        noveKody.ContainsKey((int)ds2.Tables[0].Rows[0]["k_predch"]))
                    {
                        // For example, if the parent row with kod -5 was inserted as 812, a child
                        // whose k_predch is -5 is sent with k_predch 812.
                        ds2.Tables[0].Rows[0]["k_predch"] =  noveKody[(int)ds2.Tables[0].Rows[0]["k_predch"]];
                    }
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds2, true);
                }
                else if (ds.Tables[0].TableName == "r_zakazky_smluvni_vztahy" && (int)row["kod"] < 0)
                {
                    int docasnyKod = (int)ds2.Tables[0].Rows[0]["kod"];
                    // For example, a row with kod -5 is inserted, and noveKody[-5] holds its new
                    // key for later children.
                    noveKody[docasnyKod] = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds2, true)[0][0];
                }
                else
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds2, true);
                }
            }
        }

        /// <summary>
        /// Removes the listed columns, then writes each issued-invoice row on its own together with
        /// its source split taken from dtZdroje. A new row (null or non-positive kod) is inserted,
        /// and the sources filed under its temporary key are inserted under the new key. An
        /// existing row is updated, all of its stored sources are deleted, and the sources from
        /// dtZdroje are inserted again. The method opens no transaction itself.
        /// </summary>
        public void zapisDataVELNEVIOVyzisk(DataSet dsVyzisk, DataTable dtZdroje)
        {

            // Reassigned by every insert, so it always holds the result for the row being
            // processed.
            int[][] oldNew = null;

            if (dsVyzisk.Tables[0].Columns.Contains("dodavatel"))
            {
                dsVyzisk.Tables[0].Columns.Remove("dodavatel");
            }
            if (dsVyzisk.Tables[0].Columns.Contains("zdroj"))
            {
                dsVyzisk.Tables[0].Columns.Remove("zdroj");
            }
            if (dsVyzisk.Tables[0].Columns.Contains("smlouva_ID"))
            {
                dsVyzisk.Tables[0].Columns.Remove("smlouva_ID");
            }

            foreach (DataRow row in dsVyzisk.Tables[0].Rows)
            {
                DataSet ds = new DataSet();
                DataSet ds2 = new DataSet();
                ds.Tables.Add(dsVyzisk.Tables[0].Clone());
                ds.Tables[0].TableName = dsVyzisk.Tables[0].TableName.Replace("_nove", "");
                ds.Tables[0].Rows.Add(row.ItemArray);

                if (row["kod"] == DBNull.Value || (int)row["kod"] <= 0)
                {

                    oldNew = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, true);
                    // DataTable.Select takes the row's own kod as the filter. For example, kod -3
                    // gives "k_f_faktury_inv_vydane = -3", and each match is stored with the real
                    // key oldNew[0][0]. A null kod becomes -999, so only source rows filed under
                    // -999 match.
                    foreach (DataRow rowZdroj in dtZdroje.Select($"k_f_faktury_inv_vydane = {(row["kod"] != DBNull.Value ? (int)row["kod"] : -999)}"))
                    {
                        ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("f_faktury_inv_vydane_zdroje");
                        ds2.Tables[0].Rows[0]["k_f_faktury_inv_vydane"] = oldNew[0][0];
                        ds2.Tables[0].Rows[0]["k_zdroj"] = rowZdroj["k_zdroj"];
                        ds2.Tables[0].Rows[0]["cena"] = rowZdroj["cena"];
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds2, true);
                    }
                }
                else
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, true);
                    // Deleting and then inserting replaces the stored split. If dtZdroje has no
                    // rows for this invoice, the invoice is left with no sources at all.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz($"delete from f_faktury_inv_vydane_zdroje where k_f_faktury_inv_vydane = {(int)row["kod"]}", "f_faktury_inv_vydane_zdroje");
                    foreach (DataRow rowZdroj in dtZdroje.Select($"k_f_faktury_inv_vydane = {(int)row["kod"]}"))
                    {
                        ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("f_faktury_inv_vydane_zdroje");
                        ds2.Tables[0].Rows[0]["k_f_faktury_inv_vydane"] = (int)row["kod"];
                        ds2.Tables[0].Rows[0]["k_zdroj"] = rowZdroj["k_zdroj"];
                        ds2.Tables[0].Rows[0]["cena"] = rowZdroj["cena"];
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds2, true);
                    }
                }
            }

        }

        /// <summary>
        /// Replaces the source split of each referenced invoice in two passes. All deletes run
        /// first, and the inserts run after. With one combined loop, a second source row of the
        /// same invoice would delete the first row just inserted. Rows whose invoice key is null or
        /// not above zero are skipped in both passes.
        /// </summary>
        public void aktualizujDataVELNEVIOVyziskZdroje(DataTable dtZdroje)
        {
            DataSet ds = new DataSet();

            foreach (DataRow rowMaz in dtZdroje.Rows)
            {
                if ((rowMaz["k_f_faktury_inv_vydane"] != DBNull.Value && rowMaz["k_f_faktury_inv_vydane"] != null ? (int)rowMaz["k_f_faktury_inv_vydane"] : -1) > 0)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz($"delete from f_faktury_inv_vydane_zdroje where k_f_faktury_inv_vydane = {(int)rowMaz["k_f_faktury_inv_vydane"]}", "f_faktury_inv_vydane_zdroje");
                }
            }

            foreach (DataRow rowZdroj in dtZdroje.Rows)
            {
                if ((rowZdroj["k_f_faktury_inv_vydane"] != DBNull.Value && rowZdroj["k_f_faktury_inv_vydane"] != null ? (int)rowZdroj["k_f_faktury_inv_vydane"] : -1) > 0)
                {
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("f_faktury_inv_vydane_zdroje");
                    ds.Tables[0].Rows[0]["k_f_faktury_inv_vydane"] = (int)rowZdroj["k_f_faktury_inv_vydane"];
                    ds.Tables[0].Rows[0]["k_zdroj"] = rowZdroj["k_zdroj"];
                    ds.Tables[0].Rows[0]["cena"] = rowZdroj["cena"];
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, true);
                }
            }
        }

        //musi se dat vedet, jestli je to novy oslov nebo ne
        public void zapisDataVELNEVIOGridOslovDod(DataSet sd, Boolean jenPoznamka)
        {
            DataSet dsZDODBD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM r_zakazky_oslov_dod WHERE k_varianta = " + KodVety);
            // Without jenPoznamka, only the last row of r_zakazky_oslov_dod is inserted. With it,
            // the whole table is sent to AktualizujVety as an update.
            if (!jenPoznamka)
            {
                DataSet ds2 = new DataSet();
                // The variant key is written into the caller's own row, so the passed-in DataSet
                // is changed too.
                sd.Tables["r_zakazky_oslov_dod"].Rows[sd.Tables["r_zakazky_oslov_dod"].Rows.Count - 1]["k_varianta"] = KodVety;
                ds2.Tables.Add(sd.Tables["r_zakazky_oslov_dod"].Clone());
                ds2.Tables[0].TableName = "r_zakazky_oslov_dod";
                // Clone copied only the schema, and ImportRow adds a copy of the row with its
                // values and row state.
                ds2.Tables[0].ImportRow(sd.Tables["r_zakazky_oslov_dod"].Rows[sd.Tables["r_zakazky_oslov_dod"].Rows.Count - 1]);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds2, true);
            }
            else
            {
                DataSet ds2 = new DataSet();
                // Copy takes the schema and every row, so each row of the table goes to the
                // update.
                ds2.Tables.Add(sd.Tables["r_zakazky_oslov_dod"].Copy());
                ds2.Tables[0].TableName = "r_zakazky_oslov_dod";
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds2, true);

            }
        }

        /// <summary>
        /// Lists the variants other than this one, with typ_stav not 1, whose latest
        /// r_zakazky_dopln_udaje row carries the same trimmed external ID. Each variant appears as
        /// its unit path, znacka and nazev, followed by "\n", and an empty string means no match.
        /// Single quotes are doubled for the SQL literal, so O'B becomes 'O''B'.
        /// </summary>
        public string VratCestuExistujiciExterniIDSFDI(string externiID)
        {
            // The inner join keeps, for each variant, only rows whose verze_datum equals that
            // variant's maximum. Rows tied on the latest date all take part, and DISTINCT removes
            // repeated paths. A fixed character in the unit path is replaced with "/".
            DataSet ds = this.ProvedPrikazVracejiciData("SELECT DISTINCT RTRIM(LTRIM(Replace((select dbo.uf_VratCestuUtvaru(rz.k_provadi)), char(215), '/'))) + '/' + RTRIM(LTRIM(rz.znacka)) + ' - ' + RTRIM(LTRIM(rz.nazev)) as cesta " +
    "FROM r_zakazky rz INNER JOIN r_zakazky_var rzv ON rz.k_var_zakl = rzv.kod " +
            "INNER JOIN (SELECT rzdu1.k_varianta, rzdu1.id_externi FROM r_zakazky_dopln_udaje rzdu1 " +
            "INNER JOIN (SELECT MAX(verze_datum) as verze_datum, k_varianta FROM r_zakazky_dopln_udaje GROUP BY k_varianta) rzdu2 " +
            "ON rzdu1.verze_datum = rzdu2.verze_datum AND rzdu1.k_varianta = rzdu2.k_varianta) rzdu ON rzdu.k_varianta = rzv.kod " +
    "WHERE rzdu.k_varianta <> " + this.KodVety + " AND LTRIM(RTRIM(rzdu.id_externi)) = '" + externiID.Trim().Replace("'", "''") + "' " +
    "AND rzv.typ_stav <> 1");

            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                string cesty = "";
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    cesty += dr[0].ToString() + "\n";
                }
                return cesty;
            }
                
            return "";
        }

        /// <summary>
        /// Same lookup and output as the previous method, but without excluding the current
        /// variant.
        /// </summary>
        public string VratCestuExistujiciExterniIDSFDIVcetneAktualniVar(string externiID)
        {
            DataSet ds = this.ProvedPrikazVracejiciData(@"SELECT DISTINCT RTRIM(LTRIM(Replace((select dbo.uf_VratCestuUtvaru(rz.k_provadi)), char(215), '/'))) + '/' + RTRIM(LTRIM(rz.znacka)) + ' - ' + RTRIM(LTRIM(rz.nazev)) as cesta " +
    "FROM r_zakazky rz INNER JOIN r_zakazky_var rzv ON rz.k_var_zakl = rzv.kod " +
            "INNER JOIN (SELECT rzdu1.k_varianta, rzdu1.id_externi FROM r_zakazky_dopln_udaje rzdu1 " +
            "INNER JOIN (SELECT MAX(verze_datum) as verze_datum, k_varianta FROM r_zakazky_dopln_udaje GROUP BY k_varianta) rzdu2 " +
            "ON rzdu1.verze_datum = rzdu2.verze_datum AND rzdu1.k_varianta = rzdu2.k_varianta) rzdu ON rzdu.k_varianta = rzv.kod " +
    "WHERE LTRIM(RTRIM(rzdu.id_externi)) = '" + externiID.Trim().Replace("'", "''") + "' " +
    "AND rzv.typ_stav <> 1");


            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                string cesty = "";
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    cesty += dr[0].ToString() + "\n";
                }
                return cesty;
            }

            return "";
        }

        /// <summary>
        /// True when the invoice has at least one f_faktury_fin_zdroje row.
        /// </summary>
        public bool ExistujeRozpisNaFaktureVELNEVIO(int k_faktura)
        {
            DataSet ds = this.ProvedPrikazVracejiciData($"SELECT * FROM f_faktury_fin_zdroje WHERE k_faktura = {k_faktura}");

            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sums celkem over this variant's invoices with zalohova_f = 0. ISNULL gives 0.00 when
        /// there are none. Any non-zero sum, negative included, yields true, so invoices of 100 and
        /// -100 sum to 0 and give false. A value that is not a decimal also gives false.
        /// </summary>
        public bool ExistujeVystavenaFaktura()
        {
            DataSet ds = this.ProvedPrikazVracejiciData("SELECT IsNULL(SUM(FA.celkem), 0.00) FROM dbo.uv__f_faktury FA WHERE FA.zalohova_f = 0 and FA.k_varianta = " + this.KodVety);

            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0][0] is decimal && (decimal)ds.Tables[0].Rows[0][0] != decimal.Zero)
                {                    
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when the r_strom node has a child row of node type 17.
        /// </summary>
        public bool ExistujePodObjektemDodatek(int kodRStrom)
        {
            DataSet ds = this.ProvedPrikazVracejiciData("SELECT kod FROM r_strom WHERE k_typ_uzlu = 17 and k_predch = " + kodRStrom);

            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        public DataSet VratDataRozpisNaFaktureVELNEVIO(int rok, int kod)
        {
            // @datum is the invoice's payment date. For each fin_zdroj, year and isprofond, the
            // temp table keeps the plan row with the earliest change date not before @datum, where
            // a null change date counts as one year after @datum. A null row therefore loses to
            // any dated row within that year but beats later ones. Without a payment date, no
            // comparison succeeds and no rows come back. For each source on the invoice, cerpano
            // is that source's split amounts on invoices paid in year rok within the same
            // isprofond, minus all issued-invoice amounts of that source. zbyva is the budget
            // minus cerpano. For example, a budget of 1000, splits of 600 and issued amounts of
            // 100 give cerpano 500 and zbyva 500.
            string cmd =
                $@"declare @datum date
select @datum = dat_platby FROM f_faktury WHERE KOD = {kod}

select a.* into #plan_utvar_fin_zdroje
from r_plan_utvar_fin_zdroje a
inner join (
select k_fin_zdroj, rok, k_isprofond, min(dz) datum_zmeny
from (
select *, ISNULL(datum_zmeny,DATEADD(YEAR,1,@datum)) dz from r_plan_utvar_fin_zdroje where ISNULL(datum_zmeny,DATEADD(YEAR,1,@datum)) >= @datum
) x
group by k_fin_zdroj, rok, k_isprofond
) b on b.k_fin_zdroj =a.k_fin_zdroj and b.rok = a.rok and b.k_isprofond =a.k_isprofond 
	and ISNULL(a.datum_zmeny,DATEADD(YEAR,1,@datum)) = ISNULL(b.datum_zmeny,DATEADD(YEAR,1,@datum))


SELECT fin.kod, zdroje.kod as kod_uprav, cin.znacka, cin.nazev, zdroje.k_faktura, zdroje.k_zdroj, ISNULL(zdroje.cena_DPH, 0) cena,
   zdroje.razitko, ISNULL(fin.cena_DPH, 0) as rozpocet, ISNULL(cerp.cerpano, 0) - ISNULL(ffivz.cena_dph, 0) as cerpano, ISNULL(fin.cena_DPH, 0) - ISNULL(cerp.cerpano, 0) + ISNULL(ffivz.cena_dph, 0) as zbyva FROM f_faktury_fin_zdroje zdroje 
   INNER JOIN c_cinnost_fzdroje cin on zdroje.k_zdroj = cin.kod 
   INNER JOIN f_faktury fak on fak.kod = zdroje.k_faktura 
   INNER JOIN #plan_utvar_fin_zdroje fin on zdroje.k_zdroj = fin.k_fin_zdroj
   INNER JOIN r_zakazky_var vari on fak.k_varianta = vari.kod 
   INNER JOIN (select finfas.k_zdroj as kod, isnull(sum(finfas.cena_DPH), 0.00) as cerpano from f_faktury_fin_zdroje finfas 
   INNER JOIN f_faktury fak on finfas.k_faktura = fak.kod and YEAR(fak.dat_platby) = {rok}
   INNER JOIN r_zakazky_var vari on fak.k_varianta = vari.kod AND vari.k_isprofond 
   = (SELECT k_isprofond FROM r_zakazky_var WHERE kod = (SELECT k_varianta FROM f_faktury WHERE kod = {kod})) 
   group by finfas.k_zdroj ) cerp on cerp.kod = zdroje.k_zdroj 
   LEFT JOIN (SELECT k_zdroj, SUM(ISNULL(cena, 0)) as cena_dph FROM f_faktury_inv_vydane_zdroje GROUP BY k_zdroj) ffivz ON ffivz.k_zdroj = cin.kod 
   WHERE zdroje.k_faktura = {kod} AND vari.k_isprofond = fin.k_isprofond

   drop table #plan_utvar_fin_zdroje";

            return ProvedPrikazVracejiciData(cmd);
        }

        public bool MaFakturaRozpisPodleZdrojuVELNEVIO(int k_faktura)
        {
            // True when the invoice has at least one source-split row.
            string cmd = $"select * from f_faktury_fin_zdroje where k_faktura = {k_faktura}";
            var dt = ProvedPrikazVracejiciData(cmd);
            if (dt != null && dt.Tables.Count > 0 && dt.Tables[0].Rows.Count > 0)
                return true;

            return false;
        }

        public bool MaVyziskRozpisPodleZdrojuVELNEVIO(int k_vyzisk)
        {
            // True when the issued invoice has at least one source row.
            string cmd = $"select * from f_faktury_inv_vydane_zdroje where k_f_faktury_inv_vydane = {k_vyzisk}";
            var dt = ProvedPrikazVracejiciData(cmd);
            if (dt != null && dt.Tables.Count > 0 && dt.Tables[0].Rows.Count > 0)
                return true;

            return false;
        }

        public decimal VratCenuSmlouvySDodatky(int kodSmlouvy, int kodFaktInvvydane)
        {
            // Adds the contract row and the rows whose k_predch points to it, then subtracts the
            // issued-invoice source amounts. For example, 1000 plus 200, less 300 issued, returns
            // 900.
            object smlouvaCelkem = ProvedPrikazVracejiciHodnotu($"select SUM(cena_dph) from r_zakazky_smluvni_vztahy WHERE kod = {kodSmlouvy} OR k_predch = {kodSmlouvy}");
            // The issued invoice being edited is excluded so its own amount is not counted twice
            // against the contract. Only velnevio sources count.
            object fakturyInvVydane = ProvedPrikazVracejiciHodnotu($@"SELECT SUM(fInvVydZdroje.cena) from f_faktury_inv_vydane fInvVyd 
                                                        LEFT JOIN f_faktury_inv_vydane_zdroje fInvVydZdroje ON fInvVyd.kod = fInvVydZdroje.k_f_faktury_inv_vydane
                                                        LEFT JOIN c_cinnost_fzdroje zdroje ON fInvVydZdroje.k_zdroj = zdroje.kod
                                                        WHERE fInvVyd.k_smlouva = {kodSmlouvy} AND zdroje.velnevio = 1 AND fInvVyd.kod != {kodFaktInvvydane}");
            decimal smlouvaCelkemDec = 0;
            // A SUM over no rows comes back empty. Either that value converts to 0, or Convert
            // throws and the catch sets 0, so a missing total counts as zero.
            try
            {
                smlouvaCelkemDec = Convert.ToDecimal(smlouvaCelkem);
            }
            catch (Exception)
            {
                smlouvaCelkemDec = 0;
            }
            decimal fakturyInvVydaneDec = 0;
            try
            {
                fakturyInvVydaneDec = Convert.ToDecimal(fakturyInvVydane);
            }
            catch (Exception)
            {
                fakturyInvVydaneDec = 0;
            }


            return smlouvaCelkemDec - fakturyInvVydaneDec;
        }

        public DataSet VratFakruryInvVydane(int kod)
        {
            // Returns every column of the single issued invoice with this kod.
            return ProvedPrikazVracejiciData($"select * from f_faktury_inv_vydane WHERE kod = {kod}");
        }

        public DataSet VratDataRozpisNaFaktureKontrola()
        {
            // Bundles five named tables for client-side checks. The first is the approved-value
            // rows of every version, newest first, so row 0 holds the latest value. Next come the
            // split total over all sources of the variant's invoices, the same total limited to
            // velnevio sources, and the velnevio issued-invoice total. The last is the full source
            // list with its velnevio flag. Each SUM table has one row, holding DBNull when nothing
            // matches.
            DataSet ret = new DataSet();
            DataTable dtSchvHodCK = ProvedPrikazVracejiciData($"SELECT schvalena_hodnota_velnevio FROM r_zakazky_dopln_udaje  WHERE k_varianta = {KodVety} ORDER BY verze_datum desc").Tables[0];
            dtSchvHodCK.TableName = "schvalenaHodnotaCK";

            DataTable dtCenaRozpisFinanci = ProvedPrikazVracejiciData($"SELECT SUM(ffz.cena_DPH) FROM f_faktury_fin_zdroje ffz INNER JOIN f_faktury fak ON fak.kod = ffz.k_faktura WHERE fak.k_varianta = {KodVety}").Tables[0];
            dtCenaRozpisFinanci.TableName = "soucetCenVsechFinZdrojNaVar";

            DataTable dtCenaRozpisFinanciVELNEVIO = ProvedPrikazVracejiciData($"SELECT SUM(ffz.cena_DPH) FROM f_faktury_fin_zdroje ffz INNER JOIN f_faktury fak ON fak.kod = ffz.k_faktura INNER JOIN c_cinnost_fzdroje ccf ON ccf.kod = ffz.k_zdroj WHERE ccf.velnevio = 1 AND fak.k_varianta = {KodVety}").Tables[0];
            dtCenaRozpisFinanciVELNEVIO.TableName = "soucetCenVsechFinZdrojNaVarVELNEVIO";

            DataTable dtCenaVyzisk = ProvedPrikazVracejiciData($"SELECT SUM(ffivz.cena) FROM f_faktury_inv_vydane_zdroje ffivz INNER JOIN f_faktury_inv_vydane ffiv ON ffiv.kod = ffivz.k_f_faktury_inv_vydane INNER JOIN c_cinnost_fzdroje ccf ON ccf.kod = ffivz.k_zdroj WHERE ccf.velnevio = 1 AND ffiv.k_varianta = {KodVety}").Tables[0];
            dtCenaVyzisk.TableName = "vyzisk";

            DataTable dtZdroje = ProvedPrikazVracejiciData($"select kod, velnevio from c_cinnost_fzdroje").Tables[0];
            dtZdroje.TableName = "zdroje";

            // Each table still belongs to the DataSet its query returned, and a DataTable can
            // belong to only one DataSet. Adding the original would throw, so a copy is added.
            ret.Tables.Add(dtSchvHodCK.Copy());
            ret.Tables.Add(dtCenaRozpisFinanci.Copy());
            ret.Tables.Add(dtCenaRozpisFinanciVELNEVIO.Copy());
            ret.Tables.Add(dtCenaVyzisk.Copy());
            ret.Tables.Add(dtZdroje.Copy());
            return ret;
        }
    }
   }
