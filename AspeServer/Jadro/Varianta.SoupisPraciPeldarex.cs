/*
 * This partial of Varianta gathers the data that the server hands back for one variant, using
 * stored procedures and inline SQL run through AspeTabulky. The main method,
 * VratDatasetProTiskSoupPraciPeldarex, builds a print DataSet in steps. It loads the variant
 * header, merges one usp_TiskRoz result per child budget, adds two lookup tables built from the
 * variant's tree, links each item row to them in memory, and finally drops the helper tables. The
 * remaining methods are mostly thin wrappers that pass KodVety (the variant record) or KodRStrom
 * (its tree node) to a query and return the result. They cover export lists for invoices and ZP,
 * overdraw checks, breakdowns of needs, saving a breakdown as XML, currency and VELNEVIO totals.
 * The print method depends on result-set positions and counts, so a change in the shape of a
 * procedure's output changes which tables get named.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;
using System.Data.SqlClient;
using System.IO;
using AspeSdilene.Enums;
using System.Resources;
using System.Xml.Serialization;
using System.Xml;
using System.Data.Common;
using ADHelper;

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        /// <summary>
        /// Vrátí data pro pouze jeden požadovaný výkaz pro SoupPracíExmost v dataset.
        /// </summary>
        public DataSet VratDatasetProTiskSoupPraciPeldarex(IPrvek prvek, string index_pozice)
        {
            DataSet dal = new DataSet();
            // The double cast throws InvalidCastException if prvek is not an IVarianta or the
            // result is not an IRstrom. KodVety here is the variant code passed to usp_TiskRekVar.
            int kod_varianty = ((IRstrom)(IVarianta)prvek).KodVety;
            SqlParameter[] param = AspeTabulky.VratStoredParams("usp_TiskRekVar");
            param[0].Value = kod_varianty;
            string pr = "usp_TiskRekVar";

            dal = AspeTabulky.ProvedProceduruVracejiciData(pr, param);

            if (dal != null)
            {
                // Names are applied only when exactly four result sets come back. Otherwise the
                // tables keep whatever names they arrived with, and the later lookups by name,
                // such as dal.Tables["Zakazka"], find nothing.
                if (dal.Tables.Count == 4)
                {
                    dal.Tables[0].TableName = "Zakazka";
                    dal.Tables[1].TableName = "Varianta";
                    dal.Tables[2].TableName = "Objekty";
                    dal.Tables[3].TableName = "Rozpocty";
                }

                // Each child of type RU_ROZPOCET contributes one usp_TiskRoz call. Reset puts the
                // iterator on the first child so that CurrentItem inside the loop starts there.
                IIterator iter = prvek.CreateChildIterator(TYP_UZLU.RU_ROZPOCET);
                iter.Reset();
                if (iter != null)
                {
                    string sql = "usp_TiskRoz";
                    // The loop runs exactly iter.Count times and advances with Next at the end of
                    // each pass.
                    for (int i = 0; i < iter.Count; i++)
                    {
                        SqlParameter[] paradata = AspeTabulky.VratStoredParams(sql);
                        // Parameters 1 to 5 are the same for every budget; only parameter 0
                        // changes per budget and is set once the budget's kod has been read.
                        paradata[1].Value = 0;
                        paradata[2].Value = null;
                        paradata[3].Value = null;
                        paradata[4].Value = 1;
                        paradata[5].Value = 0;
                        // The kod is read from the first row of the first table the child returns.
                        // The (int) cast requires the value to be boxed as an int.
                        DataSet kodRozp = iter.CurrentItem().VratVlastnosti(new string[] { "kod" });
                        paradata[0].Value = (int)kodRozp.Tables[0].Rows[0]["kod"];
                        DataSet rozpis = AspeTabulky.ProvedProceduruVracejiciData(sql, paradata);
                        // DataSet.Merge matches tables by name. The first budget's result sets are
                        // added as new tables, and later budgets fold their rows into the
                        // same-named tables, so the table count does not grow with the number of
                        // budgets.
                        dal.Merge(rozpis);
                        // Any exception from Next is swallowed, so the loop still completes its
                        // Count passes.
                        try { iter.Next(); }
                        catch { }
                    }

                    // Thirteen tables means the four named header tables plus nine merged result
                    // sets. Positions 10 and 11 are not renamed here; under default naming they
                    // are Table6 and Table7, which are removed at the end. With a different count
                    // "Polozky" never exists, and the linking block further down is skipped.
                    if (dal.Tables.Count == 13)
                    {
                        dal.Tables[4].TableName = "Nepodstane1";
                        dal.Tables[5].TableName = "Nepodstane2";
                        dal.Tables[6].TableName = "Nepodstane3";
                        dal.Tables[7].TableName = "Nepodstane4";
                        dal.Tables[8].TableName = "StavebniDily";
                        dal.Tables[9].TableName = "Polozky";
                        dal.Tables[12].TableName = "Soucty";
                    }

                    sql = "";
                    // Selects the building parts whose records are descendants of the variant's
                    // tree node with node type RU_STAV_DIL. It returns one row per trimmed znacka,
                    // with max(nazev) as that mark's name.
                    sql = string.Format(@"select distinct ltrim(rtrim(znacka)) as znacka, max(nazev) as nazev from r_stav_dily where kod = any ( select k_vety from dbo.uf_Nasledniky({0},{1}) ) group by znacka", ((IRstrom)(IVarianta)prvek).KodRStrom, (int)TYP_UZLU.RU_STAV_DIL);
                    DataSet tab;
                    tab = AspeTabulky.ProvedPrikazVracejiciData(sql);
                    // The table is renamed before merging so that it enters dal as a new table and
                    // is not folded into one of the existing tables.
                    tab.Tables[0].TableName = "limitka_SD";
                    dal.Merge(tab);
                    tab = null;

                    // kod_lim_sd is the zero-based row position. For example, three marks get 0, 1
                    // and 2. The Polozky rows later point to these values through k_lim_sd.
                    dal.Tables["limitka_SD"].Columns.Add("kod_lim_sd", Type.GetType("System.Int32"));
                    for (int i = 0; i < dal.Tables["limitka_SD"].Rows.Count; i++)
                    {
                        dal.Tables["limitka_SD"].Rows[i]["kod_lim_sd"] = i;
                    }

                    foreach (DataRow r in dal.Tables["limitka_SD"].Rows)
                    {
                        // Null names become "" so that the print output gets text instead of
                        // DBNull.
                        if (r["nazev"] == DBNull.Value)
                            r["nazev"] = "";
                    }

                    // One batch does three things: it collects item marks from descendant nodes of
                    // type RU_POLOZKA into #tab, keyed by the first four characters of the trimmed
                    // znacka, then selects the distinct prefixes, then drops #tab. SELECT INTO
                    // produces no result set, so Tables[0] holds the prefixes. For example,
                    // "123456" contributes "1234".
                    sql = string.Format(@"select distinct LEFT(ltrim(rtrim(znacka)), 4) as znacka, max (znacka) as znacka_orig, max(nazev) as nazev into #tab from r_polozky where kod = any (select k_vety from dbo.uf_Nasledniky({0}, {1})) group by znacka" + Environment.NewLine + "select distinct znacka from #tab" + Environment.NewLine + "drop table #tab", ((IRstrom)(IVarianta)prvek).KodRStrom, (int)TYP_UZLU.RU_POLOZKA);
                    DataSet tab2;
                    tab2 = AspeTabulky.ProvedPrikazVracejiciData(sql);
                    tab2.Tables[0].TableName = "group4";
                    dal.Merge(tab2);
                    tab2 = null;

                    string popis = "";
                    // index_pozice goes through ZdvojApostrofy once, outside the loop, because it
                    // is spliced into every LIKE literal below.
                    string index_pozice_sql = ZdvojApostrofy(index_pozice);
                    dal.Tables["group4"].Columns.Add("popis", Type.GetType("System.String"));
                    // For each prefix, popis joins the d_str_dz names found for its first 2, 3 and
                    // 4 characters under index_pozice. For prefix "1234" the lookups are "12",
                    // "123" and "1234", giving something like "A - B - C". If only the 3- and
                    // 4-character lookups return a name, popis starts with " - ".
                    foreach (DataRow r in dal.Tables["group4"].Rows)
                    {
                        try
                        {
                            // LIKE '{index_pozice}.%' matches only rows whose index_pozice starts
                            // with the given value followed by a dot.
                            sql = string.Format("select nazev from d_str_dz where znacka = '{0}' and index_pozice like '{1}.%'", ZdvojApostrofy(r["znacka"].ToString().Substring(0, 2)), index_pozice_sql);
                            object co = AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
                            if (co != null && co != DBNull.Value && co.ToString().Trim() != "") popis = co.ToString().Trim();
                            sql = string.Format("select nazev from d_str_dz where znacka = '{0}' and index_pozice like '{1}.%'", ZdvojApostrofy(r["znacka"].ToString().Substring(0, 3)), index_pozice_sql);
                            co = AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
                            if (co != null && co != DBNull.Value && co.ToString().Trim() != "") popis = popis + " - " + co.ToString().Trim();
                            sql = string.Format("select nazev from d_str_dz where znacka = '{0}' and index_pozice like '{1}.%'", ZdvojApostrofy(r["znacka"].ToString().Substring(0, 4)), index_pozice_sql);
                            co = AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
                            if (co != null && co != DBNull.Value && co.ToString().Trim() != "") popis = popis + " - " + co.ToString().Trim();
                        }
                        catch
                        {
                            // A prefix shorter than four characters makes Substring throw. The row
                            // then gets "", which also discards any parts already found for it.
                            popis = "";
                        }
                        r["popis"] = popis;
                        // popis is declared outside the loop, so it is cleared here to keep one
                        // row's text out of the next row.
                        popis = "";
                    }

                    if (dal != null && dal.Tables.Contains("Polozky"))
                    {

                        // k_lim_sd follows the chain item.k_stav_dil → StavebniDily.kod → trimmed
                        // znacka → limitka_SD.kod_lim_sd. It stays DBNull when either Select finds
                        // zero rows or more than one.
                        dal.Tables["Polozky"].Columns.Add("k_lim_sd", Type.GetType("System.Int32"));

                        foreach (DataRow dr in dal.Tables["Polozky"].Rows)
                        {
                            DataRow[] drs1 = dal.Tables["StavebniDily"].Select(string.Format("kod = {0}", dr["k_stav_dil"]));
                            if (drs1.Length == 1)
                            {
                                drs1 = dal.Tables["limitka_SD"].Select(string.Format("znacka = '{0}'", drs1[0]["znacka"].ToString().Trim()));
                                if (drs1.Length == 1) dr["k_lim_sd"] = drs1[0]["kod_lim_sd"];
                            }
                        }

                        // znacka_rozp follows item → StavebniDily → Rozpocty (by k_rozpocet) and
                        // is set only when the budget mark is non-empty after trimming.
                        dal.Tables["Polozky"].Columns.Add("znacka_rozp", Type.GetType("System.String"));
                        foreach (DataRow dr in dal.Tables["Polozky"].Rows)
                        {
                            DataRow[] drs1 = dal.Tables["StavebniDily"].Select(string.Format("kod = {0}", dr["k_stav_dil"]));
                            if (drs1.Length == 1)
                            {
                                drs1 = dal.Tables["Rozpocty"].Select(string.Format("kod = {0}", drs1[0]["k_rozpocet"]));
                                if (drs1.Length == 1 && drs1[0]["znacka"] != DBNull.Value && drs1[0]["znacka"].ToString().Trim() != "")
                                {
                                    dr["znacka_rozp"] = drs1[0]["znacka"].ToString().Trim();
                                }
                            }
                        }

                        // znacka_so goes one step further than znacka_rozp, from Rozpocty through
                        // k_etapa to Objekty, and keeps that table's non-empty trimmed znacka.
                        dal.Tables["Polozky"].Columns.Add("znacka_so", Type.GetType("System.String"));
                        foreach (DataRow dr in dal.Tables["Polozky"].Rows)
                        {
                            DataRow[] drs1 = dal.Tables["StavebniDily"].Select(string.Format("kod = {0}", dr["k_stav_dil"]));
                            if (drs1.Length == 1)
                            {
                                drs1 = dal.Tables["Rozpocty"].Select(string.Format("kod = {0}", drs1[0]["k_rozpocet"]));
                                if (drs1.Length == 1)
                                {
                                    drs1 = dal.Tables["Objekty"].Select(string.Format("kod = {0}", drs1[0]["k_etapa"]));
                                    if (drs1.Length == 1 && drs1[0]["znacka"] != DBNull.Value && drs1[0]["znacka"].ToString().Trim() != "")
                                    {
                                        dr["znacka_so"] = drs1[0]["znacka"].ToString().Trim();
                                    }
                                }
                            }
                        }

                        // Replaces DBNull with "" or 0 in the columns the output reads. Each of
                        // these columns must exist in Polozky, or the indexer throws
                        // ArgumentException.
                        foreach (DataRow r in dal.Tables["Polozky"].Rows)
                        {
                            if (r["znacka"] == DBNull.Value)
                                r["znacka"] = "";
                            if (r["znacka_so"] == DBNull.Value)
                                r["znacka_so"] = "";
                            if (r["znacka_rozp"] == DBNull.Value)
                                r["znacka_rozp"] = "";
                            if (r["por_cislo"] == DBNull.Value)
                                r["por_cislo"] = "";
                            if (r["varianta"] == DBNull.Value)
                                r["varianta"] = "";

                            if (r["nazev"] == DBNull.Value)
                                r["nazev"] = "";
                            if (r["mj"] == DBNull.Value)
                                r["mj"] = "";
                            if (r["mnozstvi"] == DBNull.Value)
                                r["mnozstvi"] = 0;
                            if (r["joc"] == DBNull.Value)
                                r["joc"] = 0;
                        }
                    }


                    // The number of decimals for quantities is read for the first Zakazka row. It
                    // is set to 4 when the stored value is DBNull.
                    dal.Tables["Zakazka"].Columns.Add("pocet_des_mnoz_pr", typeof(int));
                    DataSet poc_des_mnoz_pr = AspeTabulky.ProvedPrikazVracejiciData("SELECT pocet_des_mnoz_pr FROM r_zakazky WHERE kod = " + ((int)dal.Tables["Zakazka"].Rows[0]["kod"]));
                    if (poc_des_mnoz_pr != null && poc_des_mnoz_pr.Tables.Count > 0 && poc_des_mnoz_pr.Tables[0].Rows[0]["pocet_des_mnoz_pr"] != DBNull.Value)
                        dal.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"] = Convert.ToInt32(poc_des_mnoz_pr.Tables[0].Rows[0]["pocet_des_mnoz_pr"]);
                    else
                        dal.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"] = 4;

                    // The helper tables are removed only after the linking loops above have read
                    // StavebniDily, Rozpocty and Objekty. In the 13-table case the result keeps
                    // Zakazka, Polozky, limitka_SD and group4.
                    if (dal.Tables.Contains("Varianta")) dal.Tables.Remove("Varianta");
                    if (dal.Tables.Contains("Nepodstane1")) dal.Tables.Remove("Nepodstane1");
                    if (dal.Tables.Contains("Nepodstane2")) dal.Tables.Remove("Nepodstane2");
                    if (dal.Tables.Contains("Nepodstane3")) dal.Tables.Remove("Nepodstane3");
                    if (dal.Tables.Contains("Nepodstane4")) dal.Tables.Remove("Nepodstane4");
                    if (dal.Tables.Contains("Table6")) dal.Tables.Remove("Table6");
                    if (dal.Tables.Contains("Table7")) dal.Tables.Remove("Table7");
                    if (dal.Tables.Contains("Soucty")) dal.Tables.Remove("Soucty");
                    if (dal.Tables.Contains("Objekty")) dal.Tables.Remove("Objekty");
                    if (dal.Tables.Contains("Rozpocty")) dal.Tables.Remove("Rozpocty");
                    if (dal.Tables.Contains("StavebniDily")) dal.Tables.Remove("StavebniDily");
                }
            }
            // Returns null when usp_TiskRekVar gave no DataSet.
            return dal;
        }

        /// <summary>
        /// Returns the first cell of usp_JeStavbaPrecerpana_fakt for this variant, converted to
        /// bool. A DBNull in that cell makes Convert.ToBoolean throw InvalidCastException.
        /// </summary>
        public bool JeVariantaPrecerpanaFakt()
        {
            SqlParameter[] param;
            DataSet co;
            param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_JeStavbaPrecerpana_fakt");
            param[0].Value = KodVety;

            co = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_JeStavbaPrecerpana_fakt", param);
            if (Convert.ToBoolean(co.Tables[0].Rows[0][0]))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Same as JeVariantaPrecerpanaFakt, but calls usp_JeStavbaPrecerpana_prov.
        /// </summary>
        public bool JeVariantaPrecerpanaProv()
        {
            SqlParameter[] param;
            DataSet co;
            param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_JeStavbaPrecerpana_prov");
            param[0].Value = KodVety;

            co = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_JeStavbaPrecerpana_prov", param);
            if (Convert.ToBoolean(co.Tables[0].Rows[0][0]))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both codes are assigned by position, so their order must match the parameter order of
        /// usp_tm_potreby_rozpis.
        /// </summary>
        public DataSet vratRozpisPotreby(int k_tm_potreba, int k_tm_cinnost)
        {
            SqlParameter[] param;
            param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_potreby_rozpis");
            param[0].Value = k_tm_potreba;
            param[1].Value = k_tm_cinnost;

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_potreby_rozpis", param);
        }
        /// <summary>
        /// SeSpolecnymy selects the source. True calls usp_VratFAProExport with 1 as the second
        /// parameter. False runs two inline selects: the variant's invoices, and the ZP tied to
        /// them. Both paths must yield at least two tables, because indexes 0 and 1 are renamed
        /// below.
        /// </summary>
        public DataSet VratFAZPProExport(bool SeSpolecnymy)
        {
            DataSet ds = new DataSet();
            if (SeSpolecnymy == true)
            {
                SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratFAProExport");
                param[0].Value = KodVety; param[1].Value = 1;
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratFAProExport", param);
            }
            else
            {
                // The first select joins z_zjist_prot without taking any columns from it, so
                // distinct collapses the repeats that an invoice with several ZP would produce.
                // Ordering converts rok and mesic to int, so month 2 sorts before month 10. The
                // second select keeps only ZP with k_faktura > 0.
                string strsql = @"select * from (select distinct f.kod, convert(bit,1) as vyber, f.znacka, p.znacka as znacka_p, f.mesic, f.rok, isnull(f.prenes_DPH,0) as prenes_DPH, isnull(f.typ_teldarel_faze_ZP, 2) as typ_teldarel_faze_ZP, typ_sdruzeni  from f_faktury f left join z_zjist_prot z on f.kod = z.k_faktura  left outer join c_partneri p on p.kod = f.k_investor  where f.k_varianta = {0}) f  order by f.znacka, convert(int,f.rok), convert(int,f.mesic) ; select convert(bit,1) as vyber,z.kod, isnull(z.k_faktura,0) as k_faktura, z.znacka as znacka_ZP, z.vystaveni, z.mesic, z.rok,isnull(e.znacka,'') as znacka_etapa, f.znacka as znacka_FA, p.znacka as znacka_p from f_faktury f left join z_zjist_prot z on f.kod = z.k_faktura  left join r_etapy_var e on z.k_etapa = e.kod left join c_partneri p on z.k_investor = p.kod where isnull(z.k_faktura,0)>0 and f.k_varianta = {0}";
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(strsql, KodVety));
            }
            ds.Tables[0].TableName = "Faktury";
            ds.Tables[1].TableName = "ZP";
            // Hodnoty is a single row carrying the contract's teldarel_EUfondy property and the first
            // global teldarel_parametry value, for use by the client.
            ds.Tables.Add("Hodnoty");
            ds.Tables["Hodnoty"].Columns.Add("teldarel_EUfondy", typeof(bool));
            ds.Tables["Hodnoty"].Columns.Add("teldarel_parametry", typeof(bool));
            // The Hodnoty row mixes a property of the parent contract, read through the IZakazka
            // cast of Parent, with the first teldarel_parametry value in g_param where kod > 0.
            object teldarel_EUfondy = ((IZakazka)Parent).VratVlastnost("teldarel_EUfondy");
            object teldarel_parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1  teldarel_parametry from g_param where kod>0");
            DataRow r = ds.Tables["Hodnoty"].NewRow();
            r["teldarel_EUfondy"] = teldarel_EUfondy;
            r["teldarel_parametry"] = teldarel_parametry;
            ds.Tables["Hodnoty"].Rows.Add(r);

            return ds;
        }
        /// <summary>
        /// VratFaExport is the invoice-only counterpart of VratFAZPProExport. It calls
        /// usp_VratFAProExport with 0 as the second parameter. Its inline path yields one table,
        /// whose fa_sdruzeni and k_fa_sdruzeni columns are fixed at 0, and no table is renamed.
        /// </summary>
        public DataSet VratFaExport(bool SeSpolecnymyFA)
        {
            DataSet ds = new DataSet();
            if (SeSpolecnymyFA == true)
            {
                SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratFAProExport");
                param[0].Value = KodVety; param[1].Value = 0;
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratFAProExport", param);
            }
            else
            {
                string strsql = @"select f.kod, convert(bit,1) as vyber, f.znacka, p.znacka as znacka_p, f.mesic, f.rok, isnull(f.prenes_DPH,0) as prenes_DPH, isnull(f.typ_teldarel_faze_ZP, 2) as typ_teldarel_faze_ZP,0 as fa_sdruzeni,0 as k_fa_sdruzeni, isnull(typ_Sdruzeni,0) as typ_sdruzeni  from f_faktury f left outer join c_partneri p on p.kod = f.k_investor where f.k_varianta = {0} order by f.znacka, convert(int,f.rok), convert(int,f.mesic)";
                // Copy is needed because a DataTable can belong to only one DataSet. Adding the
                // original, which already belongs to the returned DataSet, would throw
                // ArgumentException.
                ds.Tables.Add(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(strsql, KodVety)).Tables[0].Copy());
            }
            // Builds the same single-row Hodnoty table as VratFAZPProExport.
            ds.Tables.Add("Hodnoty");
            ds.Tables["Hodnoty"].Columns.Add("teldarel_EUfondy", typeof(bool));
            ds.Tables["Hodnoty"].Columns.Add("teldarel_parametry", typeof(bool));
            object teldarel_EUfondy = ((IZakazka)Parent).VratVlastnost("teldarel_EUfondy");
            object teldarel_parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1  teldarel_parametry from g_param where kod>0");
            DataRow r = ds.Tables["Hodnoty"].NewRow();
            r["teldarel_EUfondy"] = teldarel_EUfondy;
            r["teldarel_parametry"] = teldarel_parametry;
            ds.Tables["Hodnoty"].Rows.Add(r);

            return ds;

        }
        /// <summary>
        /// On the stored-procedure path the typ_teldarel_faze_ZP column is dropped, so callers cannot
        /// rely on it being present there.
        /// </summary>
        public DataSet VratZPExport(bool faSeZP, bool SeSpolecnymyZP)
        {
            DataSet ds;

            // SeSpolecnymyZP chooses the stored procedure; otherwise one of the two inline queries
            // below is used.
            if (SeSpolecnymyZP == true)
            {
                SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratZPProExport");
                param[0].Value = KodVety;
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratZPProExport", param);
                if (ds != null && ds.Tables.Count != 0)
                {
                    if (ds.Tables[0].Columns.Contains("typ_teldarel_faze_ZP"))
                        ds.Tables[0].Columns.Remove("typ_teldarel_faze_ZP");
                }
            }
            else
            {
                // Both queries take ZP whose etapa is a descendant of KodRStrom with node type 12,
                // or whose k_varianta is this variant. Rows with typ_zp = 1 show the fixed label
                // in znacka instead of the etapa mark. With faSeZP, k_faktura comes first in the
                // columns; without it, a "znacka-nazev" dodavatel column is added from the
                // supplier.
                string strsql = faSeZP ? "select zp.k_faktura,zp.kod, convert(bit,1) as vyber,case when zp.typ_zp = 1 then 'Valorizační ZP' else re.znacka end as znacka, zp.znacka as znacka1, zp.mesic, zp.rok,isnull(zp.prenes_DPH,0) as prenes_DPH, isnull(zp.typ_teldarel_faze_ZP, 2) as typ_teldarel_faze_ZP, re.typ_sdruzeni  from z_zjist_prot zp left join r_etapy_var re on re.kod =  zp.k_etapa  where (re.kod = any (select k_vety from uf_nasledniky(" + KodRStrom + ",12))) or (zp.k_varianta=" + KodVety + ") order by znacka,convert(int,zp.rok),convert(int,zp.mesic),zp.znacka" : "select zp.kod, convert(bit,1) as vyber,case when zp.typ_zp = 1 then 'Valorizační ZP' else re.znacka end as znacka, zp.znacka as znacka1, zp.mesic, zp.rok,isnull(zp.prenes_DPH,0) as prenes_DPH, isnull(zp.typ_teldarel_faze_ZP, 2) as typ_teldarel_faze_ZP , rtrim(P.znacka) +'-' +rtrim(P.nazev) as dodavatel, re.typ_sdruzeni  from z_zjist_prot zp left join r_etapy_var re on re.kod =  zp.k_etapa  left join c_partneri P on zp.k_dodavatel = P.kod  where (re.kod = any (select k_vety from uf_nasledniky(" + KodRStrom + ",12))) or (zp.k_varianta=" + KodVety + ") order by znacka,convert(int,zp.rok),convert(int,zp.mesic),zp.znacka";
                ds = ProvedPrikazVracejiciData(strsql);
            }

            return ds;

        }
        public DataSet OcenUNIXML()
        {
            // Returns every item of the variant, with the value of its UNIXML attribute. The left
            // join keeps items that have no such attribute, with nazev_hodnoty as null. An item
            // with several UNIXML rows appears once per row.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("\r\n                select pr.kod, pr.znacka, pr.nazev, a.nazev_hodnoty, pr.joc\r\n\t                from r_polozky pr\r\n\t                left join (\r\n\t\t                select k_polozka, nazev_hodnoty\r\n\t\t\t                from r_polozky_atributy\r\n\t\t\t                where nazev_atribut = 'UNIXML'\r\n\t\t                ) a on a.k_polozka = pr.kod\r\n\t                where k_varianta = " + KodVety.ToString());
        }

        public DataSet vratPotrebyCinnosti(int k_cinnost)
        {
            // The batch returns three result sets in this order: the activity's needs, the
            // interruption links of those needs, and every row of p_preruseni without a filter.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, znacka, nazev, zahajeni, delka from tm_potreby where k_tm_cinnost = " + k_cinnost + " \r\n                                                                                                SELECT kod, k_preruseni, k_varianta, keepend, odstup, plati_od, plati_do, nepouzivat, razitko, k_tm_cinnost, k_tm_potreba FROM p_preruseni_vazby WHERE k_tm_potreba in (SELECT kod FROM tm_potreby WHERE k_tm_cinnost = " + k_cinnost + ")\r\n                                                                                                SELECT kod, znacka, nazev, typ_preruseni, den, mesic, rok, weekday, delka, zakladni, razitko, jednoraz FROM p_preruseni");
        }

        public void ulozRozpisPotreb(List<FPRozpis_dto> vrchniRadky, List<GridTreeRow_dto> gridTree, List<FPRozpis_dto> smazRozpis, List<GridTreeRow_dto> cinnost)
        {
            // Each list is serialized with XmlSerializer into a MemoryStream and loaded into an
            // XmlDocument. Its InnerXml is then passed to the procedure as a string.
            XmlDocument doc = new XmlDocument();
            XmlSerializer serializer = new XmlSerializer(typeof(List<FPRozpis_dto>));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.Serialize(stream, vrchniRadky);
                stream.Flush();
                // The stream must be rewound, because after Serialize its position is at the end
                // and Load would find no XML to read.
                stream.Seek(0, SeekOrigin.Begin);
                doc.Load(stream);
            }

            XmlDocument doc1 = new XmlDocument();
            XmlSerializer serializer1 = new XmlSerializer(typeof(List<GridTreeRow_dto>));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer1.Serialize(stream, gridTree);
                stream.Flush();
                stream.Seek(0, SeekOrigin.Begin);
                doc1.Load(stream);
            }

            XmlDocument doc2 = new XmlDocument();
            XmlSerializer serializer2 = new XmlSerializer(typeof(List<FPRozpis_dto>));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer2.Serialize(stream, smazRozpis);
                stream.Flush();
                stream.Seek(0, SeekOrigin.Begin);
                doc2.Load(stream);
            }

            XmlDocument doc3 = new XmlDocument();

            XmlSerializer serializer3 = new XmlSerializer(typeof(List<GridTreeRow_dto>));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer3.Serialize(stream, cinnost);
                stream.Flush();
                stream.Seek(0, SeekOrigin.Begin);
                doc3.Load(stream);
            }

            SqlParameter[] param;
            param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_saveRozpisNakladu");
            // The order is fixed by position: vrchniRadky, gridTree, smazRozpis, cinnost. Any
            // DataSet the procedure returns is discarded.
            param[0].Value = doc.InnerXml;
            param[1].Value = doc1.InnerXml;
            param[2].Value = doc2.InnerXml;
            param[3].Value = doc3.InnerXml;

            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_saveRozpisNakladu", param);
        }

        public DataSet CerpaniPolozky(int KodPolozkyDod)
        {
            SqlParameter[] param;
            param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_Cerpani");
            // The supplement item code goes first and the variant code second, matching the
            // parameter positions of usp_Cerpani.
            param[0].Value = KodPolozkyDod;
            param[1].Value = KodVety;

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_Cerpani", param);
        }

        public Decimal VratHodnotuPredpokladaneVysiNakladu()
        {
            // Takes predpoklad_vyse_nakladu_dph from the r_zakazky_dopln_udaje row with the latest
            // verze_datum for this variant. top 1 picks a single row when several rows share that
            // date.
            object co = ProvedPrikazVracejiciHodnotu(string.Format("select top 1 predpoklad_vyse_nakladu_dph from ( select max(verze_datum) as datum_m, k_varianta from r_zakazky_dopln_udaje where k_varianta = {0} group by k_varianta ) A inner join r_zakazky_dopln_udaje B on A.k_varianta = B.k_varianta and A.datum_m = verze_datum ", KodVety));
            // Anything that is not a boxed decimal, including null and DBNull, yields 0.
            return co is Decimal ? Convert.ToDecimal(co) : 0;
        }
        public string VratMenuVarianty()
        {
            // Uses the currency set on the variant. When that lookup yields null or DBNull, it
            // falls back to the currency in g_param.
            object o = ProvedPrikazVracejiciHodnotu("select m.znacka from r_zakazky_var p inner join c_meny m on p.k_mena = m.kod where p.kod=" + KodVety);
            if (o == DBNull.Value || o == null)
                o = ProvedPrikazVracejiciHodnotu("select m.znacka from g_param p inner join c_meny m on p.k_mena = m.kod");

            // If the fallback also returns DBNull, ToString gives an empty string.
            return o.ToString().Trim();
        }
        public DataTable PovoleneUrovneObjProZobrazovaniZP()
        {
            // Uses the _kod field directly and returns a copy of the first result table, detached
            // from its DataSet.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from dbo.uf_PovolTiskZPZaUrovenObjektu(" + this._kod + ")").Tables[0].Copy();
        }
        public bool MaDodatekCerpanuPolozku(int kod_dod)
        {
            // Counts z_polozky rows that reference items belonging to supplement kod_dod. The
            // method returns true when at least one such row exists.
            object o = ProvedPrikazVracejiciHodnotu("select count(*) from (select kod from r_polozky where k_dodatek = " + kod_dod + ")R inner join z_polozky Z on R.kod = Z.k_polozka");
            return ((o is int) ? Convert.ToInt32(o) : 0) > 0;
        }
        public DataSet VratDodatky3151()
        {
            SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DodatkyKSestave3_15_1");
            // Passes KodRStrom, the tree node, rather than KodVety.
            param[0].Value = KodRStrom;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DodatkyKSestave3_15_1", param);
        }
        public DataSet NeOcenovatOdpady()
        {
            SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_NeOcenovatOdpady");
            // As in VratDodatky3151, the tree node code KodRStrom is passed.
            param[0].Value = KodRStrom;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_NeOcenovatOdpady", param);
        }
        public DataSet dataVELNEVIOGridOslovDod()
        {
            // Lists the suppliers recorded for this variant, with each partner's ico, znacka and
            // nazev.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dodavat.kod, partn.ico, partn.znacka,partn.nazev,dodavat.k_dodavatel,dodavat.poznamka FROM r_zakazky_oslov_dod dodavat INNER JOIN c_partneri partn on dodavat.k_dodavatel = partn.kod WHERE dodavat.k_varianta = " + KodVety);
        }
        public DataTable vypoctyVELNEVIO(DateTime radek)
        {
            SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VELNEVIOVypocty");
            param[0].Value = KodVety;
            // Only the month and year of radek are passed; the day and time are ignored.
            param[1].Value = radek.Month;
            param[2].Value = radek.Year;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VELNEVIOVypocty", param).Tables[0];
        }
        public DataTable vypoctyVELNEVIO()
        {
            // Returns one row. rozpocet_sod sums cena_dph over contracts whose typ_smlouvy is not
            // 5 or is null; the explicit null check is needed because <> 5 is unknown for NULL.
            // vyzisky sums the typ 5 contracts. rozdil subtracts zbyva of paid invoices linked
            // through r_zakazky_smluvni_vztahy_fa and adds issued invoices. For example, 1000 and
            // 200 (typ 5), paid zbyva 50 and issued 30 give 1000, 200, 800 and 1000-200-50+30 =
            // 780. Each sum becomes 0.00 when there are no rows.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT (isnull((SELECT sum(cena_dph) FROM r_zakazky_smluvni_vztahy where k_varianta = " + KodVety + " AND (typ_smlouvy <> 5 OR typ_smlouvy is null)), 0.00)) as rozpocet_sod, (isnull((SELECT sum(cena_dph) FROM " +
                "r_zakazky_smluvni_vztahy where k_varianta = " + KodVety + " AND typ_smlouvy = 5),0.00)) as vyzisky, (isnull((SELECT sum(cena_dph) FROM r_zakazky_smluvni_vztahy where k_varianta = " + KodVety + " AND (typ_smlouvy <> 5 OR typ_smlouvy is null)),0.00)) - (isnull((SELECT sum(cena_dph) FROM " +
                "r_zakazky_smluvni_vztahy where k_varianta = " + KodVety + " AND typ_smlouvy = 5),0.00)) as rozpocet_sod_vyzisky, (SELECT(isnull((SELECT sum(cena_dph) FROM r_zakazky_smluvni_vztahy where k_varianta = " + KodVety + " AND (typ_smlouvy <> 5 OR typ_smlouvy is null)), 0.00) " +
                "- (isnull((SELECT sum(cena_dph) FROM r_zakazky_smluvni_vztahy where k_varianta = " + KodVety + " AND typ_smlouvy = 5),0.00)) - (SELECT(isnull((SELECT sum(fakt.zbyva) FROM f_faktury fakt LEFT JOIN r_zakazky_smluvni_vztahy_fa sml on " +
                "fakt.kod = sml.k_faktura where fakt.dat_platby is not null and sml.k_varianta = " + KodVety + "), 0.00))))) " +
                "+ (isnull((SELECT isnull(sum(cena_dph), 0.00) FROM f_faktury_inv_vydane WHERE k_varianta = " + KodVety + "),0.00)) as rozdil").Tables[0];
        }
    }
}
