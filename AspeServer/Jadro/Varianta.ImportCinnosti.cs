/*
 * Copies the node tree of a project variant into activity records and offers small readers and
 * writers for related planning data. NaimportujCinnostiZVarianty runs usp_SoucetCenRstrom into a
 * temp table, trims the tree to the requested depth and creates tm_cinnosti rows inside one
 * transaction. It creates top-level nodes first and then all deeper nodes, linking each to the
 * activity already created for its source parent. For item nodes, and for leaf nodes when
 * importing only down to level 1 or 2, it also attaches items, either as tm_cinnosti_polozky rows
 * or through usp_tm_PrevoPR_cinn. The remaining methods read one need or one cost-type label, or
 * store the display level of the variant.
 */
using System;
using System.Data;
using System.Linq;
using AspeServer;
using AspeServer.Interface.SharedDTO;
using System.Data.SqlClient;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Rozhrani pro praci s variantami.
    /// </summary>
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        /// <summary>
        /// Returns true once all activities are committed and false when nothing is left to import
        /// or a parent activity cannot be found. doUrovne 2 drops nodes of type 15 and doUrovne 1
        /// drops types 14 and 15. Any other value, such as 3, keeps every type except 17, 26 and
        /// 43. vcetneVazeb turns item linking on. vcetnePKV picks the stored procedure over a plain
        /// tm_cinnosti_polozky row.
        /// </summary>
        public bool NaimportujCinnostiZVarianty(int doUrovne, bool vcetneVazeb, bool vcetnePKV)
        {
            // Empty for levels other than 1 and 2, so the query then has no extra condition.
            string filtrUroven = "";
            if (doUrovne == 2)
            {
                filtrUroven = "AND rs.k_typ_uzlu != 15";
            }
            if (doUrovne == 1)
            {
                filtrUroven = "AND rs.k_typ_uzlu != 15"
                    + " AND rs.k_typ_uzlu != 14";
            }

            DataSet ds;

            modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
            try
            {
                // KodRStrom is concatenated into the SQL text. Ordering by k_typ_uzlu puts lower
                // node types first, so parents come before their children when a parent's type
                // number is smaller. The CASE expressions take code, name, start and length from
                // whichever joined table matches the node type. Item nodes (type 15) also supply a
                // quantity.
                ds = ProvedPrikazVracejiciData("CREATE TABLE #tempor ( kod int, k_predch int, k_vety int, suma money, nc money, dph money, cena_kc money, dph_mena money)" +
                "insert into #tempor exec usp_SoucetCenRstrom " + KodRStrom + ",2 " +
                "select tem.kod, tem.k_predch ,rs.k_typ_uzlu, tem.k_vety, " +
               "znacka = case " +
                       "WHEN rs.k_typ_uzlu = 11 THEN va.znacka " +
                       "WHEN rs.k_typ_uzlu = 12 THEN obj.znacka " +
                       "WHEN rs.k_typ_uzlu = 14 THEN sd.znacka " +
                       "WHEN rs.k_typ_uzlu = 15 THEN pol.znacka end," +
               "nazev = case " +
                       "WHEN rs.k_typ_uzlu = 11 THEN va.nazev " +
                       "WHEN rs.k_typ_uzlu = 12 THEN obj.nazev " +
                       "WHEN rs.k_typ_uzlu = 14 THEN sd.nazev " +
                       "WHEN rs.k_typ_uzlu = 15 THEN pol.nazev end, " +
                "mnozstvi_pol = case " +
                        "WHEN rs.k_typ_uzlu = 15 THEN pol.mnozstvi end, " +
                "zahajeni = case " +
                        "WHEN rs.k_typ_uzlu = 12 THEN obj.zahajeni " +
                        "WHEN rs.k_typ_uzlu = 14 THEN sd.zahajeni  " +
                        "WHEN rs.k_typ_uzlu = 15 THEN pol.zahajeni end, " +
                "delka = case " +
                        "WHEN rs.k_typ_uzlu = 12 THEN DATEDIFF(day,obj.zahajeni,obj.dokonceni) " +
                        "WHEN rs.k_typ_uzlu = 14 THEN DATEDIFF(day,ISNULL(sd.zahajeni,GETDATE()),ISNULL(sd.dokonceni,GETDATE())) " +
                        "WHEN rs.k_typ_uzlu = 15 THEN DATEDIFF(day,pol.zahajeni,pol.dokonceni) end " +
                "from #tempor tem " +
                "INNER JOIN r_strom rs on tem.kod = rs.kod " +
                "LEFT JOIN r_etapy_var obj on tem.k_vety = obj.kod " +
                "LEFT JOIN R_STAV_DILY sd on tem.k_vety = sd.kod " +
                "LEFT JOIN r_polozky pol on tem.k_vety = pol.kod " +
                "LEFT JOIN r_zakazky_var va on tem.k_vety = va.kod " +
                "WHERE rs.k_typ_uzlu != 17 AND rs.k_typ_uzlu != 26 AND rs.k_typ_uzlu != 43 " +
                filtrUroven +
                "ORDER BY rs.k_typ_uzlu DROP TABLE #tempor ");
                // Drops the first row of the ordered result, which has the smallest k_typ_uzlu,
                // before the emptiness check.
                ds.Tables[0].Rows.RemoveAt(0);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    return false;
                }

                // The default record is used as a table whose row 0 is a template row. That is why
                // new rows start at index 1 and the counter i starts at 1.
                DataSet dtCinnosti = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("tm_cinnosti");
                // puvodni_kod and puvodni_predch keep the source tree keys beside each new
                // activity. They are used to find the parent activity and the leaf node later on.
                DataColumn col = new DataColumn("puvodni_kod");
                col.DataType = System.Type.GetType("System.Int32");
                dtCinnosti.Tables[0].Columns.Add(col);

                DataColumn col_2 = new DataColumn("puvodni_predch");
                col_2.DataType = System.Type.GetType("System.Int32");
                dtCinnosti.Tables[0].Columns.Add(col_2);

                EnumerableRowCollection<DataRow> aktualniVetyDataTable = ds.Tables[0].AsEnumerable();
                // Nodes whose direct predecessor is the variant node become top-level activities
                // with no k_predch.
                EnumerableRowCollection<DataRow> query = from data1 in aktualniVetyDataTable
                                                         where data1.Field<int>("k_predch") == KodRStrom
                                                         select data1;

                EnumerableRowCollection<DataRow> query_2 =
                    from data1 in aktualniVetyDataTable
                    where data1.Field<int>("k_predch") != KodRStrom
                    select data1;

                // Leaf nodes, meaning nodes no other row in the result names as its predecessor.
                // With doUrovne 1 or 2 these are the lowest kept nodes whose items must still be
                // pulled in.
                EnumerableRowCollection<DataRow> query_3 =
                  from item1 in aktualniVetyDataTable
                  where !aktualniVetyDataTable.Any(item2 => item2.Field<int>("k_predch") == item1.Field<int>("kod"))
                  select item1;

                // i tracks the index of the row just added in dtCinnosti. It has to move in step
                // with every Rows.Add in both loops.
                int i = 1;
                foreach (DataRow dr in query)
                {
                    DataRow ras = dtCinnosti.Tables[0].Rows.Add();
                    // A DBNull znacka gives null from the as cast, which passes the first test but
                    // fails the second. Both DBNull and an empty string therefore become "-".
                    if ((dr["znacka"] as string) != "" && dr["znacka"] != System.DBNull.Value)
                        ras["znacka"] = dr["znacka"];
                    else
                        ras["znacka"] = "-";

                    ras["nazev"] = dr["nazev"];
                    ras["k_predch"] = DBNull.Value;
                    if (dr["zahajeni"] != System.DBNull.Value && dr["zahajeni"] is System.DateTime)
                        ras["zahajeni"] = dr["zahajeni"];
                    else
                        ras["zahajeni"] = System.DateTime.Today;
                    // A missing or non-positive length becomes 1 day. For example, a node with the
                    // same start and end date has a DATEDIFF of 0 and is stored as length 1.
                    if (dr["delka"] != System.DBNull.Value && (int)dr["delka"] > 0)
                        ras["delka"] = dr["delka"];
                    else
                        ras["delka"] = 1;

                    ras["k_varianta"] = KodVety;
                    ras["puvodni_kod"] = dr["kod"];
                    ras["puvodni_predch"] = dr["k_predch"];
                    ras["rezim_auto"] = false;

                    // Only this one row is inserted. It is copied into a fresh schema clone, and
                    // the key returned by ZalozNovouVetu is written back into kod. That kod is
                    // what children later use as k_predch.
                    DataSet vykazUloz = new DataSet();
                    vykazUloz.Tables.Add(modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("tm_cinnosti").Tables[0].Clone());
                    vykazUloz.Tables[0].ImportRow(dtCinnosti.Tables[0].Rows[i]);
                    dtCinnosti.Tables[0].Rows[i]["kod"] = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(vykazUloz, false)[0][0];

                    // Item nodes are linked here without checking doUrovne. With vcetneVazeb off,
                    // no link is made.
                    if ((TYP_UZLU)dr["k_typ_uzlu"] == TYP_UZLU.POLOZKA && vcetneVazeb == true && vcetnePKV == false)
                    {
                        DataSet dtCinnostiPol = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("tm_cinnosti_polozky");
                        dtCinnostiPol.Tables[0].Rows[0]["k_polozka"] = dr["k_vety"];
                        dtCinnostiPol.Tables[0].Rows[0]["k_tm_cinnost"] = dtCinnosti.Tables[0].Rows[i]["kod"];
                        dtCinnostiPol.Tables[0].Rows[0]["mnozstvi"] = dr["mnozstvi_pol"];
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dtCinnostiPol, false);
                    }

                    else if ((TYP_UZLU)dr["k_typ_uzlu"] == TYP_UZLU.POLOZKA && vcetneVazeb == true && vcetnePKV == true)
                    {
                        SqlParameter[] prm = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_PrevoPR_cinn");

                        prm[0].Value = dtCinnosti.Tables[0].Rows[i]["kod"];
                        prm[1].Value = dr["k_vety"];
                        prm[2].Value = dr["mnozstvi_pol"];
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_PrevoPR_cinn", prm);
                    }

                    i++;
                }

                // Removes the template row, so every later index shifts down by one. From here on
                // the row just added sits at i - 1.
                dtCinnosti.Tables[0].Rows.RemoveAt(0);

                foreach (DataRow dr in query_2)
                {
                    // The snapshot is taken before the new row is added. It holds all activities
                    // created so far, including their new kod values.
                    var aktTemp = dtCinnosti.Tables[0].Copy().AsEnumerable();

                    DataRow ras = dtCinnosti.Tables[0].Rows.Add();
                    if ((dr["znacka"] as string) != "" && dr["znacka"] != System.DBNull.Value)
                        ras["znacka"] = dr["znacka"];
                    else
                        ras["znacka"] = "-";

                    ras["nazev"] = dr["nazev"];
                    ras["zahajeni"] = dr["zahajeni"];

                    int predch_kod = (int)dr["k_predch"];

                    // Finds the activity created from the source parent. Without it the node
                    // cannot be attached, so the method returns false and the finally block rolls
                    // back.
                    EnumerableRowCollection<DataRow> query_4 =
                    from data1 in aktTemp
                    where data1.Field<int?>("puvodni_kod") == predch_kod
                    select data1;

                    if (query_4.Count() == 0)
                    {
                        return false;
                    }

                    DataRow trada = query_4.First();

                    // Missing dates and lengths are inherited from the parent activity rather than
                    // defaulted. For example, a node with delka 0 under a parent of length 5 gets
                    // 5.
                    if (dr["delka"] != System.DBNull.Value && (int)dr["delka"] > 0)
                        ras["delka"] = dr["delka"];
                    else
                        ras["delka"] = trada["delka"];

                    if (dr["zahajeni"] != System.DBNull.Value && dr["zahajeni"] is System.DateTime)
                        ras["zahajeni"] = dr["zahajeni"];
                    else
                        ras["zahajeni"] = trada["zahajeni"];
                    // Links to the parent's new key, not the source tree key kept in
                    // puvodni_predch.
                    ras["k_predch"] = trada["kod"];
                    ras["k_varianta"] = KodVety;
                    ras["puvodni_kod"] = dr["kod"];
                    ras["puvodni_predch"] = dr["k_predch"];
                    ras["rezim_auto"] = false;

                    DataSet vykazUloz = new DataSet();
                    vykazUloz.Tables.Add(modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("tm_cinnosti").Tables[0].Clone());
                    vykazUloz.Tables[0].ImportRow(dtCinnosti.Tables[0].Rows[i - 1]);
                    dtCinnosti.Tables[0].Rows[i - 1]["kod"] = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(vykazUloz, false)[0][0];

                    // In this loop item nodes are linked directly only when doUrovne is 3, and the
                    // plan price nc_plan is set to 0. The top-level loop does not set nc_plan.
                    if ((TYP_UZLU)dr["k_typ_uzlu"] == TYP_UZLU.POLOZKA && vcetneVazeb == true && doUrovne == 3 && vcetnePKV == false)
                    {
                        DataSet dtCinnostiPol = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("tm_cinnosti_polozky");
                        dtCinnostiPol.Tables[0].Rows[0]["k_polozka"] = dr["k_vety"];
                        dtCinnostiPol.Tables[0].Rows[0]["k_tm_cinnost"] = dtCinnosti.Tables[0].Rows[i - 1]["kod"];
                        dtCinnostiPol.Tables[0].Rows[0]["mnozstvi"] = dr["mnozstvi_pol"];
                        dtCinnostiPol.Tables[0].Rows[0]["nc_plan"] = 0;
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dtCinnostiPol, false);
                    }
                    else if ((TYP_UZLU)dr["k_typ_uzlu"] == TYP_UZLU.POLOZKA && vcetneVazeb == true && doUrovne == 3 && vcetnePKV == true)
                    {
                        SqlParameter[] prm = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_PrevoPR_cinn");

                        prm[0].Value = dtCinnosti.Tables[0].Rows[i - 1]["kod"];
                        prm[1].Value = dr["k_vety"];
                        prm[2].Value = dr["mnozstvi_pol"];
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_PrevoPR_cinn", prm);
                    }

                    else
                    {
                        // Reached by non-item nodes, or by any node when doUrovne is not 3. Only
                        // levels 1 and 2 with linking enabled do anything here.
                        if (vcetnePKV == false && vcetneVazeb == true)
                        {
                            if ((doUrovne == 1 || doUrovne == 2))
                            {
                                // Matches the activity's source node against the leaf set. Only a
                                // node that is both kept and a leaf gets its items.
                                EnumerableRowCollection<DataRow> query_5 =
                                    from data1 in query_3
                                    where data1.Field<int>("kod") == (int)dtCinnosti.Tables[0].Rows[i - 1]["puvodni_kod"]
                                    select data1;

                                // The loop counter is advanced before continue, because the i++ at
                                // the end of the loop would otherwise be skipped and later rows
                                // would be read at the wrong index.
                                if (query_5.Count() != 1)
                                {
                                    i++;
                                    continue;
                                }

                                DataRow jdoData = query_5.First();

                                // Items come from dbo.uf_nasledniky called with the leaf node and
                                // 15, joined to r_polozky for their quantities. Each returned row
                                // becomes one tm_cinnosti_polozky record with plan price 0.
                                foreach (DataRow nasledna in ProvedPrikazVracejiciData("SELECT nasl.k_vety, pol.mnozstvi " +
                                    "FROM dbo.uf_nasledniky(" + jdoData["kod"] + ", 15) nasl " +
                                    "INNER JOIN r_polozky pol on nasl.k_vety = pol.kod").Tables[0].Rows)
                                {
                                    DataSet dtCinnostiPol = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("tm_cinnosti_polozky");
                                    dtCinnostiPol.Tables[0].Rows[0]["k_polozka"] = nasledna["k_vety"];
                                    dtCinnostiPol.Tables[0].Rows[0]["k_tm_cinnost"] = dtCinnosti.Tables[0].Rows[i - 1]["kod"];
                                    dtCinnostiPol.Tables[0].Rows[0]["mnozstvi"] = nasledna["mnozstvi"];
                                    dtCinnostiPol.Tables[0].Rows[0]["nc_plan"] = 0;
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dtCinnostiPol, false);
                                }
                            }

                        }

                        // Same leaf lookup as above, but each item goes through
                        // usp_tm_PrevoPR_cinn with the activity key, item key and quantity. A
                        // non-matching node is simply passed over here.
                        if (vcetnePKV == true && vcetneVazeb == true)
                        {
                            if ((doUrovne == 1 || doUrovne == 2))
                            {
                                EnumerableRowCollection<DataRow> query_5 =
                                    from data1 in query_3
                                    where data1.Field<int>("kod") == (int)dtCinnosti.Tables[0].Rows[i - 1]["puvodni_kod"]
                                    select data1;

                                if (query_5.Count() == 1)
                                {
                                    DataRow jdoData = query_5.First();

                                    foreach (DataRow nasledna in ProvedPrikazVracejiciData("SELECT nasl.k_vety, pol.mnozstvi " +
                                        "FROM dbo.uf_nasledniky(" + jdoData["kod"] + ", 15) nasl " +
                                        "INNER JOIN r_polozky pol on nasl.k_vety = pol.kod").Tables[0].Rows)
                                    {
                                        SqlParameter[] prm = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_PrevoPR_cinn");

                                        prm[0].Value = dtCinnosti.Tables[0].Rows[i - 1]["kod"];
                                        prm[1].Value = nasledna["k_vety"];
                                        prm[2].Value = nasledna["mnozstvi"];
                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_PrevoPR_cinn", prm);
                                    }
                                }
                            }
                        }
                    }
                    i++;
                }
                // Commits only after both loops finish, so the temp-table query, all activities
                // and all item links succeed or fail together.
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();

                return true;
            }
            finally
            {
                // An early return false or an error rolls back the activities created so far.
                // After the commit there is no transaction left, so this does nothing.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
            }
        }

        /// <summary>
        /// A null key returns an empty DTO without querying. Otherwise the one tm_potreby row with
        /// that key is mapped. First() throws if no such row exists.
        /// </summary>
        public PotrebaTM_Det_Dto VratPotrebuTM(int? k_potreba)
        {
            if (!k_potreba.HasValue)
                return new PotrebaTM_Det_Dto();


            // The unit label is built as "znacka - nazev". Either part is an empty string when the
            // unit join finds nothing.
            return ProvedPrikazVracejiciData("SELECT pot.kod, pot.k_tm_cinnost, pot.znacka, pot.nazev, dz,pot.k_typ_pkv, pot.typ_zadani, pot.k_mj, " +
                "isnull(mjs.znacka,'') + ' - '+isnull(mjs.nazev,'') as jednotky, pot.mnozstvi, pot.produktivita, pot.JNC, pot.NC_plan, pot.typ_sazby, " +
                "pot.zahajeni, pot.delka, pot.proc_hotovo, pot.pn_rozpis_abs, pot.razitko, pot.faktor, pot.rezim_auto, pot.index_pozice " +
                 "FROM tm_potreby pot LEFT JOIN c_mj mjs on pot.k_mj = mjs.kod WHERE pot.kod = " + k_potreba.Value)
                .Tables[0].AsEnumerable().Select(g =>
                  new PotrebaTM_Det_Dto
               {
                   Kod = g.Field<int?>("kod") ?? 0,
                   Znacka = g.Field<string>("znacka"),
                   Nazev = g.Field<string>("nazev"),
                   Jednotky = g.Field<string>("jednotky"),
                   K_mj = g.Field<int?>("k_mj") ?? 0,
                   Zahajeni = g.Field<DateTime?>("zahajeni") ?? DateTime.Today,
                   Delka = g.Field<int?>("delka") ?? 1,
                   Faktor = g.Field<decimal?>("faktor") ?? 0,
                   Razitko = g.Field<byte[]>("razitko"),
                   Pn_rozpis_abs = g.Field<bool?>("pn_rozpis_abs") ?? true,
                   Absolutni = g.Field<bool?>("rezim_auto") ?? true,
                   DZ = g.Field<string>("dz"),
                   K_typ_PKV = g.Field<int?>("k_typ_pkv") ?? 0,
                   Produktivita = g.Field<decimal?>("produktivita") ?? 0,
                   JNC = g.Field<decimal?>("jnc") ?? 0,
                   NC_Plan = g.Field<decimal?>("nc_plan") ?? 0,
                   Mnozstvi = g.Field<decimal?>("mnozstvi") ?? 0,
                   Index = g.Field<string>("index_pozice")
               }).First();
        }

        /// <summary>
        /// Returns an empty string for a null key. Otherwise returns the cost type's trimmed code
        /// and name joined by " - ". The key must exist, because Rows[0] is read without a check.
        /// </summary>
        public string vratZnackaNazevPKV(int? k_pkv)
        {
            string znazv = string.Empty;
            if (!k_pkv.HasValue)
                return znazv;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select znacka, nazev from c_kv_typy " +
                "where kod = " + k_pkv.Value);

            znazv = ds.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables[0].Rows[0]["nazev"].ToString().Trim();
            return znazv;
        }

        /// <summary>
        /// Loads the current variant row by KodVety, overwrites typ_tm_uroven with the flag and
        /// saves it back. razitko is selected so it is part of the dataset passed to the update.
        /// </summary>
        public void SetTMDisplayLevel(bool zobrazitJenCinnosti)
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, typ_tm_uroven, razitko " +
              "FROM r_zakazky_var WHERE kod = " + KodVety);
            // AktualizujVety receives the dataset with this table name, so the name must match the
            // table being updated.
            ds.Tables[0].TableName = "r_zakazky_var";
            ds.Tables[0].Rows[0]["typ_tm_uroven"] = zobrazitJenCinnosti;
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
        }
    }
}
