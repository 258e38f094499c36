/*
 * Builds the DataSets that the variant's tender exports, print reports and quantity-takeover
 * dialogs use, by running SQL text and stored procedures through AspeTabulky.
 * VratZPProPrevzetiCerpMnozstvi finds an object by comparing a path of "×"-joined znacka values,
 * then returns its protocols. VratDatasetProTender runs usp_TiskRekVar for the element and
 * usp_TiskRoz for each child budget, merges the results and names the tables by their position and
 * count. It then fills empty values and adds generated tables and key columns (limitka_SD,
 * limitka, nav_limitka, k_lim_sd, k_limitka, k_objekt) that link items to parts, objects and
 * summed quantities. VratDatasetProTiskSoupPraciDorrivo repeats the procedure step for one budget
 * or for every budget under its znPripoj ancestor.
 */
using AspeSdilene.Enums;
using AspeServer.Interface;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;

namespace AspeServer.Jadro
{
    public partial class Varianta: Trida, IVarianta
    {
        #region IVarianta Members


        /// <summary>
        /// Returns the protocols for object kodObjekt, or null when its path is not found in the
        /// object structure. The path is built twice: once from the object's node-type-12 ancestors
        /// in the database, and once for every row of VratObjStrukturu by following k_predch links.
        /// Only the first structure row whose path is equal supplies the k_etapa code used in the
        /// final query. When vsechnyZP is true all protocols of that stage are returned. Otherwise
        /// only those whose rok and mesic match the year and month of vystaveni are returned, and
        /// the day is ignored.
        /// </summary>
        public DataSet VratZPProPrevzetiCerpMnozstvi(int kodObjekt, DateTime vystaveni, bool vsechnyZP)
        {
            DataSet dsCesta;
            string cestaObj = "";
            int predchozi = -1;
            // Lists the znacka of every node-type-12 ancestor of the object's r_strom node that is
            // linked to an r_etapy_var row. The object's own code takes part through the subquery
            // on r_strom.
            dsCesta = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
            "SELECT rev.znacka FROM uf_Predchudci((SELECT kod FROM r_strom WHERE k_typ_uzlu = 12 AND k_vety = " + kodObjekt + ")) " +
            "predchudci INNER JOIN r_etapy_var rev ON rev.kod = predchudci.k_vety WHERE predchudci.k_typ_uzlu = 12");
            // Rows are joined from the last to the first. If the query returns "SO01" and then
            // "A", cestaObj becomes "A×SO01", so the order of rows decides the order of levels in
            // the path.
            for (int i = dsCesta.Tables[0].Rows.Count - 1; i >= 0; i--)
            {
                cestaObj += dsCesta.Tables[0].Rows[i]["znacka"].ToString().Trim();
                // The separator goes only between items, so a single row gives a path with no "×"
                // and no rows give an empty path.
                if (i != 0)
                {
                    cestaObj += "×";
                }
            }
            DataSet dsObjStructure = VratObjStrukturu();
            // The added "cesta" column holds each structure row's full path in the same format as
            // cestaObj, so that the two can be compared with Select below.
            dsObjStructure.Tables[0].Columns.Add("cesta", typeof(string));
            foreach (DataRow dr in dsObjStructure.Tables[0].Rows)
            {
                // The walk starts at the row's own k_predch, and the path starts as the row's own
                // trimmed znacka.
                predchozi = (int)dr["k_predch"];
                dr["cesta"] = dr["znacka"].ToString().Trim();
                // Climbs through the predecessors held in the same table and puts each znacka in
                // front. Example: a row "B" with k_predch 5 and a row k_kod 5 "A" with k_predch 0
                // give "A×B" when no row has k_kod 0. The climb stops at the first predecessor
                // code that is not in the table.
                while (dsObjStructure.Tables[0].Select("k_kod = " + predchozi).Length != 0)
                {
                    dr["cesta"] = dsObjStructure.Tables[0].Select("k_kod = " + predchozi)[0]["znacka"].ToString().Trim() + "×" + dr["cesta"];
                    predchozi = (int)dsObjStructure.Tables[0].Select("k_kod = " + predchozi)[0]["k_predch"];
                }
            }

            // The path is put inside single quotes in the filter expression, and the same Select
            // is run again in both branches to read "kod".
            if (dsObjStructure.Tables[0].Select("cesta = '" + cestaObj + "'").Length != 0)
            {
                if (vsechnyZP)
                {
                    return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "SELECT zzp.kod, zzp.rok, zzp.mesic, rev.znacka AS objekt, zzp.znacka AS cislo, zzp.vystaveni, " +
                    "cpi.znacka + ' - ' + cpi.nazev AS investor, cpd.znacka + ' - ' + cpd.nazev AS dodavatel FROM " +
                    "z_zjist_prot zzp INNER JOIN r_etapy_var rev ON zzp.k_etapa = rev.kod LEFT JOIN c_partneri cpi ON cpi.kod = zzp.k_investor " +
                    "LEFT JOIN c_partneri cpd ON cpd.kod = zzp.k_dodavatel WHERE zzp.k_etapa = " + (int)dsObjStructure.Tables[0].Select("cesta = '" + cestaObj + "'")[0]["kod"]);
                }
                else
                {
                    // The filter uses numeric year and month columns of the protocol, not its
                    // vystaveni date column.
                    return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "SELECT zzp.kod, zzp.rok, zzp.mesic, rev.znacka AS objekt, zzp.znacka AS cislo, zzp.vystaveni, " +
                    "cpi.znacka + ' - ' + cpi.nazev AS investor, cpd.znacka + ' - ' + cpd.nazev AS dodavatel FROM " +
                    "z_zjist_prot zzp INNER JOIN r_etapy_var rev ON zzp.k_etapa = rev.kod LEFT JOIN c_partneri cpi ON cpi.kod = zzp.k_investor " +
                    "LEFT JOIN c_partneri cpd ON cpd.kod = zzp.k_dodavatel WHERE zzp.k_etapa = " + (int)dsObjStructure.Tables[0].Select("cesta = '" + cestaObj + "'")[0]["kod"] +
                    " AND zzp.rok = " + vystaveni.Year + " AND zzp.mesic = " + vystaveni.Month);
                }
            }
            // Callers must handle null, because it is returned instead of an empty DataSet when no
            // structure row has the same path.
            return null;
        }

        /// <summary>
        /// Returns the items of protocol kodZP with their quantity (mnozstvi) and the done amount
        /// (provedeno). Each item is joined to r_polozky for its code, variant and name.
        /// </summary>
        public DataSet VratPolozkyProPrevzetiCerpMnozstvi(int kodZP)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "SELECT rp.znacka, rp.varianta, rp.nazev, zp.mnozstvi, zp.provedeno FROM " +
                "z_polozky zp INNER JOIN r_polozky rp ON rp.kod = zp.k_polozka WHERE zp.k_zjist_protokol = " + kodZP);
        }

        /// <summary>
        /// Stores kodStavba as the chosen variant for quantity takeover on this variant's own
        /// r_zakazky_var row, whose key is KodVety. VratKodVybraneStavbyPrevzMnozstviZP reads it
        /// back.
        /// </summary>
        public void UlozKodVybraneStavbyPrevzMnozstviZP(int kodStavba)
        {
            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                String.Format(
                    "UPDATE r_zakazky_var SET k_varianta_prevz_mnozstvi_ZP = {0} WHERE kod = {1}",
                    kodStavba, KodVety
                ),
                "r_polozky_subd"
            );
        }

        /// <summary>
        /// Reads the value that UlozKodVybraneStavbyPrevzMnozstviZP stored. Any value that is not a
        /// boxed Int32, such as null or DBNull, becomes -1.
        /// </summary>
        public int VratKodVybraneStavbyPrevzMnozstviZP()
        {
            Object val = VratVlastnost(
                "k_varianta_prevz_mnozstvi_ZP"
            );
            if (val is Int32)
            {
                return (int)val;
            }
            return -1;
        }

        public DataSet VratUdajeCerpaniPolozky(int kod_polozky)
        {
            DataSet ds = new DataSet();
            // The parameter array comes from the procedure's own definition. Only the first
            // parameter, the item code, is filled, and the others keep the values VratStoredParams
            // gives them.
            SqlParameter[] parametry = AspeSpravce.AspeTabulky.VratStoredParams("usp_VratUdajeCerpaniPolozky");
            parametry[0].Value = kod_polozky;

            string procedura = "usp_VratUdajeCerpaniPolozky";
            return AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(procedura, parametry);
        }
        #endregion

        /// <summary>
        /// Returns the evid_cis of the contract in r_zakazky that owns this variant, found by
        /// joining r_zakazky_var on KodVety.
        /// </summary>
        public DataSet VratEvidCis()
        {
            var cmd = "select zaky.evid_cis from r_zakazky zaky inner join r_zakazky_var vari on vari.k_zakazka = zaky.kod where vari.kod = " + KodVety;
            return ProvedPrikazVracejiciData(cmd);            
        }

        /// <summary>
        /// Returns the export directory column from g_param with no filter, so the result has one
        /// row for each g_param row.
        /// </summary>
        public DataSet VratAdresarExportSELDARO()
        {
            var cmd = "select adresar_export_seldaro FROM g_param";
            return ProvedPrikazVracejiciData(cmd);
        }

        /// <summary>
        /// With tisk false, follow-on items (those that have k_predch) are dropped from Polozky.
        /// With tisk true, each item gets kod_etapy, and items with typ_skupina_predch &gt; 0 are
        /// moved to a separate "navazujici" table. Returns an empty DataSet when prvek is null.
        /// Returns null when usp_TiskRekVar returns null. Most later steps look tables up by name,
        /// so they need both naming steps (4 tables and then 13) to have happened.
        /// </summary>
        public DataSet VratDatasetProTender(IPrvek prvek, bool tisk)
        {
            DataSet ds = new DataSet();
            if (prvek != null)
            {
                // Only the element's "kod" property is read. It becomes the first parameter of
                // usp_TiskRekVar.
                ds = prvek.VratVlastnosti(new string[] { "kod" });
                SqlParameter[] parametry = AspeSpravce.AspeTabulky.VratStoredParams("usp_TiskRekVar");
                parametry[0].Value = (int)ds.Tables[0].Rows[0]["kod"];
                string procedural = "usp_TiskRekVar";

                ds = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(procedural, parametry);
                if (ds != null)
                {
                    // The procedure's tables are named only when there are exactly four of them.
                    // The later code reads Objekty and Rozpocty by these names.
                    if (ds.Tables.Count == 4)
                    {
                        ds.Tables[0].TableName = "Zakazka";
                        ds.Tables[1].TableName = "Varianta";
                        ds.Tables[2].TableName = "Objekty";
                        ds.Tables[3].TableName = "Rozpocty";
                    }
                    // Goes through the element's child nodes of type znRozpocet and runs
                    // usp_TiskRoz once per budget.
                    IIterator roziterator = prvek.CreateChildIterator(TYP_UZLU.znRozpocet);
                    roziterator.Reset();
                    if (roziterator != null)
                    {
                        string roz = "usp_TiskRoz";
                        for (int i = 0; i < roziterator.Count; i++)
                        {
                            // Parameters 1 to 5 get fixed values (0, null, null, 1, 0) on every
                            // pass. Parameter 0 gets the current budget's kod.
                            SqlParameter[] parametry2 = AspeSpravce.AspeTabulky.VratStoredParams("usp_TiskRoz");
                            parametry2[1].Value = 0;
                            parametry2[2].Value = null;
                            parametry2[3].Value = null;
                            parametry2[4].Value = 1;
                            parametry2[5].Value = 0;
                            DataSet ds3 = roziterator.CurrentItem().VratVlastnosti(new string[] { "kod" });
                            parametry2[0].Value = (int)ds3.Tables[0].Rows[0]["kod"];
                            DataSet ds2 = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(roz, parametry2);
                            // Merge matches tables by name. Tables from later budgets that have
                            // the same names as the first budget's tables add rows to them instead
                            // of adding new tables, and that is why the count check below can
                            // expect 13.
                            ds.Merge(ds2);
                            // An exception from Next is ignored, and the loop still runs Count
                            // times.
                            try
                            {
                                roziterator.Next();
                            }
                            catch { }
                        }
                        // 13 means the four usp_TiskRekVar tables plus nine usp_TiskRoz tables.
                        // Tables 10 and 11 stay unnamed. If the count is different, nothing is
                        // renamed and the name lookups below find no "Polozky" or "StavebniDily".
                        if (ds.Tables.Count == 13)
                        {
                            ds.Tables[4].TableName = "Nepodstane1";
                            ds.Tables[5].TableName = "Nepodstane2";
                            ds.Tables[6].TableName = "Nepodstane3";
                            ds.Tables[7].TableName = "Nepodstane4";
                            ds.Tables[8].TableName = "StavebniDily";
                            ds.Tables[9].TableName = "Polozky";
                            ds.Tables[12].TableName = "Soucty";
                        }

                        // Rows with a predecessor are deleted and AcceptChanges makes the deletion
                        // final, so the later loops over Polozky no longer see them.
                        if (!tisk)
                        {
                            /*odstraní navazující položky, které by se jinak tisknuly dvakrát*/
                            foreach (DataRow dr in ds.Tables["Polozky"].Select("k_predch is not null"))
                            {
                                dr.Delete();
                            }
                            ds.AcceptChanges();
                        }
                        
                        if (tisk)
                        {
                            /*doplnit pro každý stavební díl číslo rozpočtu do Polozky*/
                            ds.Tables["Polozky"].Columns.Add("kod_etapy", typeof(int));
                            DataRow[] dataRows;
                            for (int i = 0; i < ds.Tables["StavebniDily"].Rows.Count; i++)
                            {
                                dataRows = ds.Tables["Polozky"].Select(string.Format("k_stav_dil = {0}", (int)ds.Tables["StavebniDily"].Rows[i]["kod"]));
                                for (int j = 0; j < dataRows.Length; j++)
                                {
                                    dataRows[j]["kod_etapy"] = (int)ds.Tables["StavebniDily"].Rows[i]["k_rozpocet"];
                                }
                            }
                        }
        
                        if (tisk)
                        {
                            /*z položek s navazujícími položkami nastavit navazující jako separátní*/
                            DataTable tbNavazujici = new DataTable("navazujici");
                            // The clone has the Polozky schema, including kod_etapy added just
                            // above, but no rows. Moved rows therefore keep all their columns.
                            tbNavazujici = ds.Tables["Polozky"].Clone();
                            foreach (DataRow dr in ds.Tables["Polozky"].Rows)
                            {
                                if (dr["typ_skupina_predch"] != DBNull.Value && (byte)dr["typ_skupina_predch"] > 0)
                                {
                                    // ImportRow copies the row's values before it is deleted from
                                    // Polozky, so the row ends up in navazujici only.
                                    tbNavazujici.ImportRow(dr);
                                    dr.Delete();
                                }
                            }
                            // The clone still has the name "Polozky". Without the new name, Merge
                            // would match it to Polozky and put the moved rows back.
                            tbNavazujici.TableName = "navazujici";
                            ds.Merge(tbNavazujici);
                            ds.AcceptChanges();
                        }
                    }

                    string cmd;
                    // One row per trimmed building-part code under this variant's r_strom node,
                    // limited to nodes of type znStavebniDil. max(nazev) picks one name when parts
                    // with the same code have different names.
                    cmd = String.Format(@"select distinct ltrim(rtrim(znacka)) as znacka, max(nazev) as nazev from r_stav_dily where kod = any ( select k_vety from dbo.uf_Nasledniky({0},{1}) ) group by znacka", _kod_r_strom, (int)TYP_UZLU.znStavebniDil);
                    DataSet ds1 = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmd);
                    ds1.Tables[0].TableName = "limitka_SD";
                    ds.Merge(ds1);

                    // Reads the investor partner of the contract that owns this variant.
                    DataSet ds10 = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("select znacka, nazev, soubor from c_partneri where kod = any (select k_investor from r_zakazky where kod = any (select k_zakazka from r_zakazky_var where kod = {0}))", KodVety));
                    if (ds10 != null)
                    {
                        if (ds10.Tables.Count == 1)
                        {
                            // When there is no investor, an empty row is added so that "Investor"
                            // always has a row 0. The later code reads Rows[0] without checking
                            // the row count.
                            if (ds10.Tables[0].Rows.Count == 0)
                            {
                                DataRow dr = ds10.Tables[0].NewRow();
                                dr["znacka"] = "";
                                dr["nazev"] = "";
                                ds10.Tables[0].Rows.Add(dr);
                            }
                            ds10.Tables[0].TableName = "Investor";
                            ds.Merge(ds10);
                        }
                    }
              
                    string val = "";
                    if (ds.Tables.Contains("Objekty"))
                    {
                        // Each object gets the CPV code (c_cpv.znacka) linked through its
                        // r_etapy_var k_cpv. It gets an empty value when the query returns null,
                        // returns no row, or returns a null code.
                        ds.Tables["Objekty"].Columns.Add("CPV", typeof(string));
                        for (int i = 0; i < ds.Tables["Objekty"].Rows.Count; i++)
                        {
                            val = "";
                            ds1 = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("select znacka, nazev from c_cpv where kod = any(select k_cpv from r_etapy_var where kod = {0})", ds.Tables["Objekty"].Rows[i]["kod"]));
                            if (ds1 != null)
                                if (ds1.Tables[0].Rows.Count > 0)
                                {
                                    if (ds1.Tables[0].Rows[0]["znacka"] != DBNull.Value)
                                    {
                                        val = ds1.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                    }
                                    ds.Tables["Objekty"].Rows[i]["CPV"] = val;
                                }
                                else
                                {
                                    ds.Tables["Objekty"].Rows[i]["CPV"] = "";
                                }
                            else
                            {
                                ds.Tables["Objekty"].Rows[i]["CPV"] = "";
                            }
                        }
                    }

                    // val is reset to empty text here and is used below to replace missing or
                    // whitespace-only names in limitka_SD and StavebniDily.
                    val = "";
                    for (int i = 0; i < ds.Tables["limitka_SD"].Rows.Count; i++)
                    {
                        if (ds.Tables["limitka_SD"].Rows[i]["nazev"] == DBNull.Value)
                        {
                            ds.Tables["limitka_SD"].Rows[i]["nazev"] = val;
                        }
                        else
                        {
                            if (ds.Tables["limitka_SD"].Rows[i]["nazev"].ToString().Trim() == "")
                            {
                                ds.Tables["limitka_SD"].Rows[i]["nazev"] = val;
                            }
                        }
                    }
                    for (int i = 0; i < ds.Tables["StavebniDily"].Rows.Count; i++)
                    {
                        if (ds.Tables["StavebniDily"].Rows[i]["nazev"] == DBNull.Value)
                        {
                            ds.Tables["StavebniDily"].Rows[i]["nazev"] = val;
                        }
                        else
                        {
                            if (ds.Tables["StavebniDily"].Rows[i]["nazev"].ToString().Trim() == "")
                            {
                                ds.Tables["StavebniDily"].Rows[i]["nazev"] = val;
                            }
                        }
                    }
                    // Null text columns become empty and null mnozstvi becomes 0. The limitka loop
                    // below casts mnozstvi straight to decimal and calls ToString().Trim() on the
                    // text columns, so this step must come before it.
                    for (int i = 0; i < ds.Tables["Polozky"].Rows.Count; i++)
                    {
                        if (ds.Tables["Polozky"].Rows[i]["znacka"] == DBNull.Value)
                        {
                            ds.Tables["Polozky"].Rows[i]["znacka"] = "";
                        }
                        if (ds.Tables["Polozky"].Rows[i]["mj"] == DBNull.Value)
                        {
                            ds.Tables["Polozky"].Rows[i]["mj"] = "";
                        }
                        if (ds.Tables["Polozky"].Rows[i]["varianta"] == DBNull.Value)
                        {
                            ds.Tables["Polozky"].Rows[i]["varianta"] = "";
                        }
                        if (ds.Tables["Polozky"].Rows[i]["nazev"] == DBNull.Value)
                        {
                            ds.Tables["Polozky"].Rows[i]["nazev"] = "";
                        }
                        if (ds.Tables["Polozky"].Rows[i]["mnozstvi"] == DBNull.Value)
                        {
                            ds.Tables["Polozky"].Rows[i]["mnozstvi"] = 0;
                        }
                    }
                    // The same filling for the follow-on items, which exist only when tisk is
                    // true.
                    if (ds.Tables.Contains("navazujici"))
                    {
                        for (int i = 0; i < ds.Tables["navazujici"].Rows.Count; i++)
                        {
                            if (ds.Tables["navazujici"].Rows[i]["znacka"] == DBNull.Value)
                            {
                                ds.Tables["navazujici"].Rows[i]["znacka"] = "";
                            }
                            if (ds.Tables["navazujici"].Rows[i]["mj"] == DBNull.Value)
                            {
                                ds.Tables["navazujici"].Rows[i]["mj"] = "";
                            }
                            if (ds.Tables["navazujici"].Rows[i]["varianta"] == DBNull.Value)
                            {
                                ds.Tables["navazujici"].Rows[i]["varianta"] = "";
                            }
                            if (ds.Tables["navazujici"].Rows[i]["nazev"] == DBNull.Value)
                            {
                                ds.Tables["navazujici"].Rows[i]["nazev"] = "";
                            }
                            if (ds.Tables["navazujici"].Rows[i]["mnozstvi"] == DBNull.Value)
                            {
                                ds.Tables["navazujici"].Rows[i]["mnozstvi"] = 0;
                            }
                        }
                    }
                    // The lowercase name still finds limitka_SD, because DataTableCollection falls
                    // back to a case-insensitive lookup when only one table differs by case.
                    // kod_lim_sd is the row index, 0 to n-1.
                    ds.Tables["limitka_sd"].Columns.Add("kod_lim_sd", typeof(int));
                    for (int i = 0; i < ds.Tables["limitka_sd"].Rows.Count; i++)
                    {
                        ds.Tables["limitka_sd"].Rows[i]["kod_lim_sd"] = (int)i;
                    }
                    // Each building part gets the kod_lim_sd of the limitka_SD row with the same
                    // znacka. This groups parts from different budgets that share a code.
                    ds.Tables["StavebniDily"].Columns.Add("k_lim_sd", typeof(int));
                    DataRow[] dataRows1;
                    for (int i = 0; i < ds.Tables["limitka_sd"].Rows.Count; i++)
                    {
                        dataRows1 = ds.Tables["StavebniDily"].Select(string.Format(@"znacka = '{0}'", ds.Tables["limitka_sd"].Rows[i]["znacka"]));
                        for (int j = 0; j < dataRows1.Length; j++)
                        {
                            dataRows1[j]["k_lim_sd"] = (int)ds.Tables["limitka_sd"].Rows[i]["kod_lim_sd"];
                        }
                    }
                    // Items inherit k_lim_sd from their building part through k_stav_dil. The
                    // column must exist before the Clone below, so that limitka rows carry it.
                    ds.Tables["Polozky"].Columns.Add("k_lim_sd", typeof(int));
                    for (int i = 0; i < ds.Tables["StavebniDily"].Rows.Count; i++)
                    {
                        dataRows1 = ds.Tables["Polozky"].Select(string.Format("k_stav_dil = {0}", (int)ds.Tables["StavebniDily"].Rows[i]["kod"]));
                        for (int j = 0; j < dataRows1.Length; j++)
                        {
                            dataRows1[j]["k_lim_sd"] = (int)ds.Tables["StavebniDily"].Rows[i]["k_lim_sd"];
                        }
                    }
                    if (ds.Tables.Contains("navazujici"))
                    {
                        ds.Tables["navazujici"].Columns.Add("k_lim_sd", typeof(int));
                        for (int i = 0; i < ds.Tables["StavebniDily"].Rows.Count; i++)
                        {
                            dataRows1 = ds.Tables["navazujici"].Select(string.Format("k_stav_dil = {0}", (int)ds.Tables["StavebniDily"].Rows[i]["kod"]));
                            for (int j = 0; j < dataRows1.Length; j++)
                            {
                                dataRows1[j]["k_lim_sd"] = (int)ds.Tables["StavebniDily"].Rows[i]["k_lim_sd"];
                            }
                        }
                    }

                    /*---Vytvoření limitky-----------------------------*/
                    DataTable tabLimitka = new DataTable("limitka");
                    // The clone has the Polozky schema, k_lim_sd included, and starts empty. It
                    // collects one row per distinct combination of k_lim_sd, znacka, varianta and
                    // mj.
                    tabLimitka = ds.Tables["Polozky"].Clone();
                    int indexSD;
                    string znacka;
                    string varianta;
                    string mj;
                    decimal mnozstvi;
                    bool stejna = true;
                    for (int i = 0; i < ds.Tables["Polozky"].Rows.Count; i++)
                    {
                        // stejna means "no existing limitka row matched". A match clears it, and
                        // the else branch below leaves its value as it was.
                        stejna = true;
                        if (tabLimitka.Rows.Count == 0)
                        {
                            tabLimitka.ImportRow(ds.Tables["Polozky"].Rows[i]);
                        }
                        else
                        {
                            indexSD = (int)ds.Tables["Polozky"].Rows[i]["k_lim_sd"];
                            znacka = ds.Tables["Polozky"].Rows[i]["znacka"].ToString().Trim();
                            varianta = ds.Tables["Polozky"].Rows[i]["varianta"].ToString().Trim();
                            mj = ds.Tables["Polozky"].Rows[i]["mj"].ToString().Trim();
                            mnozstvi = (decimal)ds.Tables["Polozky"].Rows[i]["mnozstvi"];
                            // Compares the item with every collected row, using trimmed text.
                            // Example: two items with k_lim_sd 0, znacka "A", varianta "", mj "m3"
                            // and quantities 2 and 3 give one limitka row with mnozstvi 5.
                            for (int j = 0; j < tabLimitka.Rows.Count; j++)
                            {
                                if (indexSD == (int)tabLimitka.Rows[j]["k_lim_sd"] &&
                                    znacka == tabLimitka.Rows[j]["znacka"].ToString().Trim() &&
                                    varianta == tabLimitka.Rows[j]["varianta"].ToString().Trim() &&
                                    mj == tabLimitka.Rows[j]["mj"].ToString().Trim())
                                {
                                    mnozstvi = (decimal)ds.Tables["Polozky"].Rows[i]["mnozstvi"];
                                    mnozstvi += (decimal)tabLimitka.Rows[j]["mnozstvi"];
                                    // Only the copy in tabLimitka is updated. The Polozky row
                                    // keeps its own quantity because ImportRow copied its values.
                                    tabLimitka.Rows[j]["mnozstvi"] = mnozstvi;
                                    stejna = false;
                                }
                                else
                                {
                                    if (stejna == false)
                                    {
                                        stejna = false;
                                    }
                                    else
                                    {
                                        stejna = true;
                                    }
                                }
                            }
                            // A new row is imported only when no match was found. Each key
                            // therefore appears at most once, and a later item adds to one row
                            // only.
                            if (stejna == true)
                            {
                                tabLimitka.ImportRow(ds.Tables["Polozky"].Rows[i]);
                            }
                        }
                    }
                    tabLimitka.TableName = "limitka";
                    // Added directly rather than merged. The name must be set first, because the
                    // clone is still called "Polozky".
                    ds.Tables.Add(tabLimitka);
                    ds.Tables["limitka"].Columns.Add("kod_limitka", typeof(int));
                    // k_limitka links every item back to its summed limitka row, and kod_limitka
                    // is that row's index.
                    ds.Tables["Polozky"].Columns.Add("k_limitka", typeof(int));
                    for (int i = 0; i < ds.Tables["limitka"].Rows.Count; i++)
                    {
                        ds.Tables["limitka"].Rows[i]["kod_limitka"] = (int)i;
                        indexSD = (int)ds.Tables["limitka"].Rows[i]["k_lim_sd"];
                        znacka = ds.Tables["limitka"].Rows[i]["znacka"].ToString().Trim();
                        varianta = ds.Tables["limitka"].Rows[i]["varianta"].ToString().Trim();
                        mj = ds.Tables["limitka"].Rows[i]["mj"].ToString().Trim();
                        // The key values are put inside single quotes in the filter. Items whose
                        // stored text has padding are compared with the trimmed limitka values.
                        dataRows1 = ds.Tables["Polozky"].Select(string.Format(@"k_lim_sd = {0} and znacka = '{1}' and varianta = '{2}' and mj = '{3}'", indexSD, znacka, varianta, mj));
                        for (int j = 0; j < dataRows1.Length; j++)
                        {
                            dataRows1[j]["k_limitka"] = (int)ds.Tables["limitka"].Rows[i]["kod_limitka"];
                        }
                    }

                    // k_objekt follows item → StavebniDily (k_stav_dil) → Rozpocty (k_rozpocet) →
                    // Objekty (k_etapa) and stores the object's kod. It stays null if any link is
                    // missing.
                    ds.Tables["Polozky"].Columns.Add("k_objekt", typeof(int));
                    for (int i = 0; i < ds.Tables["Polozky"].Rows.Count; i++)
                    {
                        DataRow[] dataRows2 = ds.Tables["StavebniDily"].Select(string.Format(@"kod = {0}", (int)ds.Tables["Polozky"].Rows[i]["k_stav_dil"]));
                        if (dataRows2.Length != 0)
                        {
                            int kod_rozpoctu = (int)dataRows2[0]["k_rozpocet"];
                            dataRows2 = ds.Tables["Rozpocty"].Select(string.Format(@"kod = {0}", kod_rozpoctu));
                            if (dataRows2.Length != 0)
                            {
                                int kod_z_r_strom = (int)dataRows2[0]["k_etapa"];
                                dataRows2 = ds.Tables["Objekty"].Select(string.Format(@"kod = {0}", kod_z_r_strom));
                                if (dataRows2.Length != 0)
                                {
                                    ds.Tables["Polozky"].Rows[i]["k_objekt"] = (int)dataRows2[0]["kod"];
                                }
                            }
                        }
                    }

                    /*nav_limitka*/
                    if (ds.Tables.Contains("navazujici"))
                    {
                        // Vytvoření limitky
                        DataTable tab_nav_limitka = new DataTable("limitka");
                        // Same summing as for limitka, but over the follow-on items. The clone
                        // already has k_lim_sd because that column was added to navazujici before.
                        tab_nav_limitka = ds.Tables["navazujici"].Clone();
                        int indexSD1;
                        string znacka1;
                        string varianta1;
                        string mj1;
                        decimal mnozstvi1;
                        bool stejna1 = true;
                        for (int i = 0; i < ds.Tables["navazujici"].Rows.Count; i++)
                        {
                            stejna1 = true;
                            if (tab_nav_limitka.Rows.Count == 0)
                            {
                                tab_nav_limitka.ImportRow(ds.Tables["navazujici"].Rows[i]);
                            }
                            else
                            {
                                indexSD1 = (int)ds.Tables["navazujici"].Rows[i]["k_lim_sd"];
                                znacka1 = ds.Tables["navazujici"].Rows[i]["znacka"].ToString().Trim();
                                varianta1 = ds.Tables["navazujici"].Rows[i]["varianta"].ToString().Trim();
                                mj1 = ds.Tables["navazujici"].Rows[i]["mj"].ToString().Trim();
                                mnozstvi1 = (decimal)ds.Tables["navazujici"].Rows[i]["mnozstvi"];
                                for (int j = 0; j < tab_nav_limitka.Rows.Count; j++)
                                {
                                    if (indexSD1 == (int)tab_nav_limitka.Rows[j]["k_lim_sd"] &&
                                        znacka1 == tab_nav_limitka.Rows[j]["znacka"].ToString().Trim() &&
                                        varianta1 == tab_nav_limitka.Rows[j]["varianta"].ToString().Trim() &&
                                        mj1 == tab_nav_limitka.Rows[j]["mj"].ToString().Trim())
                                    {
                                        mnozstvi1 = (decimal)ds.Tables["navazujici"].Rows[i]["mnozstvi"];
                                        mnozstvi1 += (decimal)tab_nav_limitka.Rows[j]["mnozstvi"];
                                        tab_nav_limitka.Rows[j]["mnozstvi"] = mnozstvi1;
                                        stejna1 = false;
                                    }
                                    else
                                    {
                                        if (stejna1 == false)
                                        {
                                            stejna1 = false;
                                        }
                                        else
                                        {
                                            stejna1 = true;
                                        }
                                    }
                                }
                                if (stejna1 == true)
                                {
                                    tab_nav_limitka.ImportRow(ds.Tables["navazujici"].Rows[i]);
                                }
                            }
                        }
                        // The clone carries the name "navazujici", which is already in the
                        // DataSet. Tables.Add would throw on a duplicate name, so the table is
                        // renamed first.
                        tab_nav_limitka.TableName = "nav_limitka";
                        ds.Tables.Add(tab_nav_limitka);
                    }
                    //k polozkám v navazujících limitkách potřebuji ještě přijmou předchozí položky, protože ValueMembers jsou k_limitka
                    if (ds.Tables.Contains("nav_limitka"))
                    {
                        ds.Tables["nav_limitka"].Columns.Add("k_limitka", typeof(int));
                        DataRow[] dataRows2;
                        for(int i = 0; i < ds.Tables["nav_limitka"].Rows.Count; i++)
                        {
                            // Each summed follow-on row takes the k_limitka of the Polozky item
                            // named by its k_predch. The value is set only when exactly one such
                            // item exists, otherwise it stays null.
                            dataRows2 = ds.Tables["Polozky"].Select(string.Format(@"kod = {0}", (int)ds.Tables["nav_limitka"].Rows[i]["k_predch"]));
                            if (dataRows2.Length == 1)
                            {
                                ds.Tables["nav_limitka"].Rows[i]["k_limitka"] = (int)dataRows2[0]["k_limitka"];
                            }
                        }
                    }

                    // The investor row is always there from the step above. Only its null code and
                    // name are replaced with empty text.
                    if (ds.Tables.Contains("Investor"))
                    {
                        if (ds.Tables["Investor"].Rows[0]["znacka"] == DBNull.Value)
                        {
                            ds.Tables["Investor"].Rows[0]["znacka"] = "";
                        }
                        if (ds.Tables["Investor"].Rows[0]["nazev"] == DBNull.Value)
                        {
                            ds.Tables["Investor"].Rows[0]["nazev"] = "";
                        }
                    }

                    // When there is one contract row with a code, its pocet_des_mnoz_pr is copied
                    // into a new pocet_des_mist column. The column is added only when the value is
                    // not null, so consumers must check that it exists.
                    if (ds.Tables.Contains("Zakazka") && ds.Tables["Zakazka"].Rows.Count == 1)
                    {
                        // tady najdu pocet mist v r_zakazky a tu hodnotu tam vlozim.
                        if (ds.Tables["Zakazka"].Rows[0]["kod"] != DBNull.Value)
                        {
                            DataSet ds15 = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("select pocet_des_mnoz_pr from r_zakazky where kod = {0}", ds.Tables["Zakazka"].Rows[0]["kod"]));
                            if (ds15.Tables.Count == 1 && ds15.Tables[0].Rows.Count == 1 && ds15.Tables[0].Rows[0]["pocet_des_mnoz_pr"] != DBNull.Value)
                            {
                                ds.Tables["Zakazka"].Columns.Add("pocet_des_mist",typeof(int));
                                ds.Tables["Zakazka"].Rows[0]["pocet_des_mist"] = ds15.Tables[0].Rows[0]["pocet_des_mnoz_pr"];
                            }
                        }
                    }
                }
            }
            // This can be the empty DataSet (null prvek), null (the procedure returned null), or
            // the full set of tables.
            return ds;
        }

        /// <summary>
        /// Works only when prvek is a budget (znRozpocet), and returns an empty DataSet otherwise.
        /// It climbs through Parent to the nearest znPripoj ancestor and runs usp_TiskRekVar for
        /// it. Then it adds usp_TiskRoz tables for every budget under that ancestor when za_stavbu
        /// is true, or for prvek alone when it is false.
        /// </summary>
        public DataSet VratDatasetProTiskSoupPraciDorrivo(IPrvek prvek, bool za_stavbu)
        {
            DataSet ds = new DataSet();

            if (prvek != null && prvek.TypPrvku == TYP_UZLU.znRozpocet)
            {
                IPrvek objekt = prvek;
                while (objekt.TypPrvku != TYP_UZLU.znPripoj)
                {
                    objekt = objekt.Parent;
                }
                ds = objekt.VratVlastnosti(new string[] { "kod" });
                // The ancestor's kod, not the budget's, is the parameter of usp_TiskRekVar.
                SqlParameter[] parametry = AspeSpravce.AspeTabulky.VratStoredParams("usp_TiskRekVar");
                parametry[0].Value = (int)ds.Tables[0].Rows[0]["kod"];
                string procedura = "usp_TiskRekVar";

                ds = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(procedura, parametry);
                if (ds != null)
                {
                    if (ds.Tables.Count == 4)
                    {
                        ds.Tables[0].TableName = "Zakazka";
                        ds.Tables[1].TableName = "Varianta";
                        // The "1" suffix keeps the names Objekty and KryciListy free for the
                        // usp_TiskRoz tables named below.
                        ds.Tables[2].TableName = "Objekty1";
                        ds.Tables[3].TableName = "KryciListy1";
                    }
                    if (za_stavbu)
                    {
                        IIterator roziterator = objekt.CreateChildIterator(TYP_UZLU.znRozpocet);
                        roziterator.Reset();
                        if (roziterator != null)
                        {
                            string roz = "usp_TiskRoz";
                            for (int i = 0; i < roziterator.Count; i++)
                            {
                                SqlParameter[] parametry2 = AspeSpravce.AspeTabulky.VratStoredParams("usp_TiskRoz");
                                // Parameter 0 is set to 0 and then overwritten with the budget
                                // code. Only the first two parameters are set, unlike the five in
                                // VratDatasetProTender.
                                parametry2[0].Value = 0;
                                parametry2[1].Value = 1;
                                DataSet ds3 = roziterator.CurrentItem().VratVlastnosti(new string[] { "kod" });
                                parametry2[0].Value = (int)ds3.Tables[0].Rows[0]["kod"];
                                DataSet ds2 = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(roz, parametry2);
                                ds.Merge(ds2);
                                try
                                {
                                    roziterator.Next();
                                }
                                catch { }
                            }
                            // 11 means the four usp_TiskRekVar tables plus seven usp_TiskRoz
                            // tables, merged by name across budgets. With any other count, the
                            // usp_TiskRoz tables keep the names the procedure gave them.
                            if (ds.Tables.Count == 11)
                            {
                                ds.Tables[4].TableName = "Nepodstane1";
                                ds.Tables[5].TableName = "Nepodstane2";
                                ds.Tables[6].TableName = "Objekty";
                                ds.Tables[7].TableName = "KryciListy";
                                ds.Tables[8].TableName = "StavebniDily";
                                ds.Tables[9].TableName = "Polozky";
                                ds.Tables[10].TableName = "Soucty";
                            }
                        }
                    }
                    else
                    {
                        // Generuju za ktery rozpocet chci tisknout
                        SqlParameter[] parametry2 = AspeSpravce.AspeTabulky.VratStoredParams("usp_TiskRoz");
                        parametry2[0].Value = 0;
                        parametry2[1].Value = 1;
                        string roz = "usp_TiskRoz";
                        DataSet ds3 = prvek.VratVlastnosti(new string[] { "kod" });
                        // The code is passed as the stored object, with no cast to int.
                        parametry2[0].Value = ds3.Tables[0].Rows[0]["kod"];
                        DataSet ds2 = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(roz, parametry2);
                        ds.Merge(ds2);
                        if (ds.Tables.Count == 11)
                        {
                            ds.Tables[4].TableName = "Nepodstane1";
                            ds.Tables[5].TableName = "Nepodstane2";
                            ds.Tables[6].TableName = "Objekty";
                            ds.Tables[7].TableName = "KryciListy";
                            ds.Tables[8].TableName = "StavebniDily";
                            ds.Tables[9].TableName = "Polozky";
                            ds.Tables[10].TableName = "Soucty";
                        }
                    }
                }
            }

            // This can be empty (wrong or null element), null (usp_TiskRekVar returned null), or
            // the merged tables.
            return ds;
        }
    }

}
