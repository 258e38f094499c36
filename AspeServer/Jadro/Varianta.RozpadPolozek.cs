/*
 * Propagates bulk edits of a variant's budget items and handles related variant-level data access.
 * The two rozpad methods take caller rows holding old and new values. Each row becomes SQL
 * predicates that are run against the calculation subtree of one node, and the matched rows in
 * r_polozky_kalk, r_polozky, r_polozky_subd and r_kv_hodnoty are edited in memory and written back
 * with AktualizujVety. An OR of the "after" predicates is collected over all rows so the affected
 * calculation nodes can be found at the end and have their properties recomputed. The other
 * methods read structure datasets through stored procedures, check the closing date, sync the
 * offer selection, and build a complete material-offer variant tree inside one transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using AspeServer;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Linq;

namespace AspeServer.Jadro
{
    /// <summary>Třída Varianty, která dědí hlavní Aspe třídy - třída obsahuje metody týkající se
    /// jak načítání a ukládání dat, tak i třeba logických metod jako je Rozhoduj, či metod, které slouží ke
    /// zkopírování varianty či samotných objektů z jedné varianty do druhé </summary>		
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        #region Rozpad položek
        /// <summary>Změní data položek rozpadu</summary>
        /// <returns>Vždy false</returns>
        public Boolean ZmenDataPolozekRozpadu(DataTable data, TYP_UZLU uzel, Int32 k_vety)
        {
            // hledano accumulates, over all input rows, an OR of predicates describing the items
            // after the change; it is only run once, after the loop. hledano2 to hledano5 are
            // rebuilt for every row or sub-row.
            String hledano = "";
            String hledano2 = "";
            String hledano3 = "";
            String hledano4 = "";
            String hledano5 = "";

            // Collects the c_kv_typy codes whose typ_pkv is 3 or 4 into nedyc. For a sub-row whose
            // PKV type is in this list, the new price goes directly into r_polozky_subd.jc;
            // otherwise it goes into r_kv_hodnoty. This query runs even when data is empty.
            DataSet temp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod from c_kv_typy where typ_pkv = 3 or typ_pkv = 4");
            ArrayList nedyc = new ArrayList();
            foreach (DataRow row in temp.Tables[0].Rows)
            {
                nedyc.Add((Int32)row["kod"]);
            }

            // A null or empty table skips all work and the method still returns false.
            if (data != null && data.Rows.Count > 0)
            {
                try
                {
                    foreach (DataRow row in data.Rows)
                    {
                        // A price change is detected by comparing joc with zmena_joc; a DBNull in
                        // either column makes the cast throw, which ends in the AspeException
                        // below.
                        Boolean zmena_jc = ((Decimal)row["joc"] != (Decimal)row["zmena_joc"]);
                        // A DBNull flag counts as "no change", the same as false.
                        Boolean zmena_dod = ((row["dodavatel_zmena"] != DBNull.Value) && (Boolean)row["dodavatel_zmena"]);
                        Boolean zmena_mj = ((row["mj_zmena"] != DBNull.Value) && (Boolean)row["mj_zmena"]);

                        String znacka;
                        // Every original value becomes an SQL predicate, using "is null" for
                        // DBNull because "= NULL" matches nothing in SQL; text values go through
                        // ZdvojApostrofy so an embedded apostrophe stays inside the literal.
                        if (row["p_znacka"] == System.DBNull.Value)
                        {
                            znacka = " znacka is null ";
                        }
                        else
                        {
                            znacka = " znacka = '" + ZdvojApostrofy(row["p_znacka"].ToString()) + "'";
                        }
                        String pkv;
                        if (row["p_pkv"] == System.DBNull.Value)
                        {
                            pkv = " k_typ_pkv is null ";
                        }
                        else
                        {
                            pkv = " k_typ_pkv = " + row["p_pkv"].ToString();
                        }
                        String mj;
                        if (row["p_mj"] == System.DBNull.Value)
                        {
                            mj = " k_mj is null ";
                        }
                        else
                        {
                            mj = " k_mj = " + row["p_mj"].ToString();
                        }
                        String dod_puv;
                        if (row["k_dodavatel"] == System.DBNull.Value)
                        {
                            dod_puv = " k_dodavatel is null ";
                        }
                        else
                        {
                            dod_puv = " k_dodavatel = " + row["k_dodavatel"].ToString();
                        }

                        // hlp matches rows still carrying the original unit, mark, PKV type and
                        // supplier; it selects the rows to update.
                        string hlp = "(" + mj + " AND " + znacka + " AND " + pkv + " AND " + dod_puv + ")";
                        // Only the unit and supplier parts switch to the new values, and only when
                        // their change flag is set; mark and PKV type are never changed by this
                        // method, so they stay in both predicates.
                        string mj_novy = zmena_mj ? (row["k_mj"] == System.DBNull.Value ? " k_mj is null " : " k_mj = " + row["k_mj"].ToString()) : mj;
                        string dod_novy = zmena_dod ? (row["k_dod_novy"] == System.DBNull.Value ? " k_dodavatel is null " : " k_dodavatel = " + row["k_dod_novy"].ToString()) : dod_puv;
                        string hlp_novy = "(" + mj_novy + " AND " + znacka + " AND " + pkv + " AND " + dod_novy + ")";
                        // Example: with two input rows the result is "(row1 predicate) OR (row2
                        // predicate)"; the first row adds no leading OR.
                        hledano += (hledano == "" ? hlp_novy : " OR " + hlp_novy);

                        // The batch first resolves the r_strom kod of the given node (uzel,
                        // k_vety) into @kod, then restricts the matched r_polozky_kalk rows to
                        // calculation descendants of that node, so edits never leave the chosen
                        // subtree.
                        hledano2 = "" +
                            " declare @kod int  select @kod = kod from r_strom " +
                            " where k_typ_uzlu = " + ((int)uzel).ToString() + " and k_vety = " + k_vety +

                            " select * from r_polozky_kalk " +
                            " where (" + hlp + ")" +
                            " and k_polozka = any (select k_vety from uf_Nasledniky(@kod," + ((int)TYP_UZLU.KALKULACE).ToString() + "))";
                        DataSet polozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(hledano2);
                        polozky.Tables[0].TableName = "r_polozky_kalk";
                        // Only the fields whose change flag is set are overwritten; with no flag
                        // set the rows are written back unchanged.
                        foreach (DataRow row_pol in polozky.Tables[0].Rows)
                        {
                            if (zmena_jc)
                            {
                                row_pol["jc"] = row["zmena_joc"];
                            }
                            if (zmena_dod)
                            {
                                row_pol["k_dodavatel"] = row["k_dod_novy"];
                            }
                            if (zmena_mj)
                            {
                                row_pol["k_mj"] = row["k_mj"];
                            }
                        }

                        modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(polozky);

                        // The r_polozky lookup filters only by the original unit and mark; the
                        // supplier and PKV type are checked per item on its r_polozky_subd rows
                        // below.
                        hledano3 = "" +
                            " declare @kod int  select @kod = kod from r_strom " +
                            " where k_typ_uzlu = " + ((int)uzel).ToString() + " and k_vety = " + k_vety +

                            " select * from r_polozky " +
                            " where (" + mj + " AND " + znacka + ")" +
                            " and kod = any (select k_vety from uf_Nasledniky(@kod," + ((int)TYP_UZLU.KALKULACE).ToString() + "))";
                        polozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(hledano3);
                        polozky.Tables[0].TableName = "r_polozky";
                        foreach (DataRow row_pol1 in polozky.Tables[0].Rows)
                        {
                            // Sub-rows are matched by the original supplier and PKV type of the
                            // input row, within one item.
                            hledano4 = "select * from r_polozky_subd " +
                                "where " + dod_puv + " AND " + pkv + " and k_polozka = " + row_pol1["kod"].ToString();
                            DataSet subd = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(hledano4);
                            // When an item has no matching sub-rows nothing is saved for it, and
                            // its unit is not changed either.
                            if (subd.Tables[0].Rows.Count > 0)
                            {
                                subd.Tables[0].TableName = "r_polozky_subd";
                                foreach (DataRow row_subd in subd.Tables[0].Rows)
                                {
                                    if (zmena_jc)
                                    {
                                        // Types listed in nedyc keep the price on the sub-row
                                        // itself; any other type has its price stored per item and
                                        // PKV type in r_kv_hodnoty, which is loaded and saved
                                        // separately here.
                                        if (nedyc.Contains((Int32)row_subd["k_typ_pkv"]))
                                        {
                                            row_subd["jc"] = row["zmena_joc"];
                                        }
                                        else
                                        {
                                            hledano5 = "select * from r_kv_hodnoty where k_polozka = " + row_pol1["kod"].ToString() + " and k_typ_pkv = " + row_subd["k_typ_pkv"].ToString();
                                            DataSet kv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(hledano5);
                                            kv.Tables[0].TableName = "r_kv_hodnoty";
                                            foreach (DataRow row_kv in kv.Tables[0].Rows)
                                            {
                                                row_kv["jc"] = row["zmena_joc"];
                                            }
                                            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(kv);
                                        }
                                    }
                                    if (zmena_dod)
                                    {
                                        row_subd["k_dodavatel"] = row["k_dod_novy"];
                                    }
                                }
                                // Sub-rows are saved before the parent item's unit is changed; the
                                // parent rows are all saved together after the loop.
                                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(subd);
                                if (zmena_mj)
                                {
                                    row_pol1["k_mj"] = row["k_mj"];
                                }
                            }
                        }
                        modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(polozky);
                    }
                    // hledano is now reused. It wraps the accumulated after-change predicates into
                    // a query that returns the distinct r_strom nodes (kod, k_predch) of
                    // calculation rows in the subtree. Because the rows were already updated, the
                    // new values are what match.
                    hledano = "" +
                        " declare @kod int  select @kod = kod from r_strom " +
                        " where k_typ_uzlu = " + ((int)uzel).ToString() + " and k_vety = " + k_vety +

                        " select distinct rs.kod,rs.k_predch from r_polozky_kalk rpk " +
                        " inner join r_strom rs on rs.k_vety = rpk.k_polozka and rs.k_typ_uzlu = " + ((int)TYP_UZLU.KALKULACE).ToString() +
                        " where (" + hledano + ")" +
                        " and k_polozka = any (select k_vety from uf_Nasledniky(@kod," + ((int)TYP_UZLU.KALKULACE).ToString() + "))";
                    DataSet kalk = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(hledano);
                    foreach (DataRow row in kalk.Tables[0].Rows)
                    {
                        // Each affected calculation reloads its computed properties and stores
                        // them back, so derived values reflect the new prices, suppliers or units.
                        IPolozkaRozpoctu obj = VratPolozkuRozpoctu((Int32)row["kod"], (Int32)row["k_predch"]);
                        DataSet temp_vs = obj.VratVlastnostiSkalkulovanePolozky();
                        obj.UpdateVlastnosti(temp_vs);
                    }
                }
                catch (Exception)
                {
                    // Any failure in the loop or in the recompute step surfaces as one
                    // AspeException with a fixed message.
                    throw new AspeSdilene.AspeException(ErrorID.Aktualizacevelicin, SdileneObjekty.ChyboveHlaseni(ErrorID.Zadanevelicinyjsoumimomeznikontext));
                }
            }
            // The result does not depend on the outcome; callers learn of failure only through the
            // exception.
            return false;
        }
        #endregion

        #region Rozpad položek
        /// <summary>Změní typ PKV položek rozpadu</summary>
        /// <returns>Vždy false</returns>
        public Boolean ZmenPKVPolozekRozpadu(DataTable data, TYP_UZLU uzel, Int32 k_vety)
        {
            // As in the method above, hledano collects after-change predicates across all rows,
            // and the other strings are rebuilt per row.
            String hledano = "";
            String hledano2 = "";
            String hledano3 = "";
            String hledano4 = "";
            String hledano5 = "";

            // Builds the same nedyc list of c_kv_typy codes with typ_pkv 3 or 4, which decides
            // below whether the PKV type change may reach the items and their sub-rows.
            DataSet temp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod from c_kv_typy where typ_pkv = 3 or typ_pkv = 4");
            ArrayList nedyc = new ArrayList();
            foreach (DataRow row in temp.Tables[0].Rows)
            {
                nedyc.Add((Int32)row["kod"]);
            }

            if (data != null && data.Rows.Count > 0)
            {
                try
                {
                    foreach (DataRow row in data.Rows)
                    {
                        // Input rows carry the mark, the old type in k_typ_pkv and the new type in
                        // k_typ_pkv_nova; each becomes an SQL predicate, with DBNull mapped to "is
                        // null".
                        String znacka;
                        if (row["znacka"] == System.DBNull.Value)
                        {
                            znacka = " znacka is null ";
                        }
                        else
                        {
                            znacka = " znacka = '" + ZdvojApostrofy(row["znacka"].ToString()) + "'";
                        }
                        String pkv;
                        if (row["k_typ_pkv"] == System.DBNull.Value)
                        {
                            pkv = " k_typ_pkv is null ";
                        }
                        else
                        {
                            pkv = " k_typ_pkv = " + row["k_typ_pkv"].ToString();
                        }

                        // Rows are matched by mark and old PKV type; the after-change predicate
                        // keeps the mark and swaps in the new type.
                        string hlp = "(" + znacka + " AND " + pkv + ")";
                        string pkv_novy = row["k_typ_pkv_nova"] == System.DBNull.Value ? " k_typ_pkv is null " : " k_typ_pkv = " + row["k_typ_pkv_nova"].ToString();
                        string hlp_novy = "(" + znacka + " AND " + pkv_novy + ")";
                        hledano += (hledano == "" ? hlp_novy : " OR " + hlp_novy);

                        hledano2 = "" +
                            " declare @kod int  select @kod = kod from r_strom " +
                            " where k_typ_uzlu = " + ((int)uzel).ToString() + " and k_vety = " + k_vety +

                            " select * from r_polozky_kalk " +
                            " where (" + hlp + ")" +
                            " and k_polozka = any (select k_vety from uf_Nasledniky(@kod," + ((int)TYP_UZLU.KALKULACE).ToString() + "))";
                        DataSet polozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(hledano2);
                        polozky.Tables[0].TableName = "r_polozky_kalk";
                        // Every matching calculation row gets the new PKV type, whatever the nedyc
                        // check below decides.
                        foreach (DataRow row_pol in polozky.Tables[0].Rows)
                        {
                            row_pol["k_typ_pkv"] = row["k_typ_pkv_nova"];
                        }

                        modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(polozky);

                        // The items and their sub-rows are retyped only when both types are in
                        // nedyc or both are outside it. Example: old type in nedyc and new type
                        // not in it gives true == false, so only r_polozky_kalk changes. A DBNull
                        // type makes the cast throw and ends in the AspeException.
                        if (nedyc.Contains((Int32)row["k_typ_pkv_nova"]) == nedyc.Contains((Int32)row["k_typ_pkv"]))
                        {
                            // Items are selected by mark alone within the node's calculation
                            // descendants; the old PKV type is checked on their sub-rows.
                            hledano3 = "" +
                                " declare @kod int  select @kod = kod from r_strom " +
                                " where k_typ_uzlu = " + ((int)uzel).ToString() + " and k_vety = " + k_vety +

                                " select * from r_polozky " +
                                " where " + znacka +
                                " and kod = any (select k_vety from uf_Nasledniky(@kod," + ((int)TYP_UZLU.KALKULACE).ToString() + "))";
                            polozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(hledano3);
                            polozky.Tables[0].TableName = "r_polozky";
                            foreach (DataRow row_pol1 in polozky.Tables[0].Rows)
                            {
                                hledano4 = "select * from r_polozky_subd "
                                    + "where " + pkv + " and k_polozka = " + row_pol1["kod"].ToString();
                                DataSet subd = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(hledano4);
                                if (subd.Tables[0].Rows.Count > 0)
                                {
                                    subd.Tables[0].TableName = "r_polozky_subd";
                                    foreach (DataRow row_subd in subd.Tables[0].Rows)
                                    {
                                        // For types outside nedyc the per-item price rows in
                                        // r_kv_hodnoty are keyed by PKV type, so they are retyped
                                        // too, to stay linked to the sub-row.
                                        if (!nedyc.Contains((Int32)row_subd["k_typ_pkv"]))
                                        {
                                            hledano5 = "select * from r_kv_hodnoty "
                                                + "where k_polozka = " + row_pol1["kod"].ToString()
                                                + " and k_typ_pkv = " + row_subd["k_typ_pkv"].ToString();
                                            DataSet kv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(hledano5);
                                            kv.Tables[0].TableName = "r_kv_hodnoty";
                                            foreach (DataRow row_kv in kv.Tables[0].Rows)
                                            {
                                                row_kv["k_typ_pkv"] = row["k_typ_pkv_nova"];
                                            }
                                            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(kv);
                                        }
                                        // The sub-row is retyped after its r_kv_hodnoty rows were
                                        // saved, because the lookup above still needs the old
                                        // type.
                                        row_subd["k_typ_pkv"] = row["k_typ_pkv_nova"];
                                    }
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(subd);
                                    // The item's type changes only when it had at least one
                                    // sub-row with the old type.
                                    row_pol1["k_typ_pkv"] = row["k_typ_pkv_nova"];
                                }
                            }
                            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(polozky);
                        }
                    }
                    // As above, the calculation nodes that now match the new type are collected
                    // and their computed properties reloaded and stored.
                    hledano = "" +
                        " declare @kod int  select @kod = kod from r_strom " +
                        " where k_typ_uzlu = " + ((int)uzel).ToString() + " and k_vety = " + k_vety +

                        " select distinct rs.kod,rs.k_predch from r_polozky_kalk rpk " +
                        " inner join r_strom rs on rs.k_vety = rpk.k_polozka and rs.k_typ_uzlu = " + ((int)TYP_UZLU.KALKULACE).ToString() +
                        " where (" + hledano + ")" +
                        " and k_polozka = any (select k_vety from uf_Nasledniky(@kod," + ((int)TYP_UZLU.KALKULACE).ToString() + "))";
                    DataSet kalk = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(hledano);
                    foreach (DataRow row in kalk.Tables[0].Rows)
                    {
                        IPolozkaRozpoctu obj = VratPolozkuRozpoctu((Int32)row["kod"], (Int32)row["k_predch"]);
                        DataSet temp_vs = obj.VratVlastnostiSkalkulovanePolozky();
                        obj.UpdateVlastnosti(temp_vs);
                    }
                }
                catch (Exception)
                {
                    throw new AspeSdilene.AspeException(ErrorID.Aktualizacevelicin, SdileneObjekty.ChyboveHlaseni(ErrorID.Zadanevelicinyjsoumimomeznikontext));
                }
            }
            return false;
        }
        #endregion

        #region Metody pro práci s objekty

        /// <summary>Vrátí DataSet obsahující podstrom objektů (ne sk.náklady) konkrétní varianty</summary>
        /// <returns>DataSet</returns>
        //bez parametru!!!
        public System.Data.DataSet VratObjStrukturu()
        {
            System.Data.DataSet temp = new System.Data.DataSet();
            // Reads the parameter set of usp_VratObjektyVarianty, passes this variant's _kod as
            // the first parameter, and returns the procedure's dataset.
            System.Data.SqlClient.SqlParameter[] temp_params = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratObjektyVarianty");
            temp_params[0].Value = _kod;

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratObjektyVarianty", temp_params);
        }

        /// <summary>Vrátí DataSet (strukturu), která se pak použije pro import variant, dle zatrídění</summary>
        /// <returns>DataSet</returns>
        //bez parametru!!!
        public System.Data.DataSet VratStrukturuStrom()
        {
            System.Data.DataSet temp = new System.Data.DataSet();
            // Same pattern with usp_StromPoSD, but the parameter is the variant's r_strom code
            // (KodRStrom), not its record key.
            System.Data.SqlClient.SqlParameter[] temp_params = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_StromPoSD");
            temp_params[0].Value = KodRStrom;

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_StromPoSD", temp_params);
        }

        #endregion

        #region Metody pro práci se stromovou strukturou

        /// <summary>Vrátí DataSet, ve kterém je vybraný uzel s jeho předchůdci</summary>
        /// <param name="co">Kód uzlu ze kterého se má začít - ten je taky vrácen</param>
        /// <param name="uzel">Typ uzlu</param>
        /// <returns>Vrací DataSet obsahující předky zadaného uzlu</returns>
        /// <remarks>V případě, že je jako parametr předán buďto -1, nebo 0 je vrácen podstrom existujících předchůdců 
        /// s tím, že uzly, které nemají rodičovský prvek toho samého typu jsou pod kořenem - stejně jako v aspi 
        /// v případě, že je zadáno nesmyslné číslo je to pochodně také vyhodnoceno stejně</remarks>
        public System.Data.DataSet VratStrukturuPredchudcu(Int32 co, TYP_UZLU uzel, Int32 var)
        {
            //najde prvek tak jak je uložený
            //načte od něj stromovou strukturu prvků
            String temp2 = "select kod from r_strom where k_vety = " + co + " and k_typ_uzlu = " + ((Int32)uzel).ToString();

            // Translates the record key and node type into the r_strom kod; when no such node
            // exists, the variant's own r_strom node (_kod_r_strom) is used. This is the fallback
            // the remarks describe for -1, 0 or unknown values.
            object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(temp2);
            if ((o != null))
            {
                co = (Int32)o;
            }
            else
            {
                co = _kod_r_strom;
            }

            DataSet dsDorazil = new DataSet();
            String jmenoSP = "usp_VratStrukturuPredchudcu";
            SqlParameter[] sqlParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(jmenoSP);
            try
            {
                // The first parameter is the start node and the second is fixed to 0; the var
                // argument is not passed on.
                sqlParametry[0].Value = co;
                sqlParametry[1].Value = 0;
                dsDorazil = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(jmenoSP, sqlParametry);
            }
            catch (IndexOutOfRangeException)
            {
                throw new AspeException(ErrorID.Zadanevelicinyjsoumimomeznikontext, SdileneObjekty.ChyboveHlaseni(ErrorID.Zadanevelicinyjsoumimomeznikontext));
            }

            return dsDorazil;
        }

        #endregion

        /// <summary>
        /// Returns false only when the variant is Rozpracovana, dat_uzaverky holds a DateTime, the
        /// node resolves, and the closing date is on or after the completion date of that node (or
        /// of its parent for STAVEBNI_DILY). Both dates are cut to whole days, so a closing on the
        /// same day as completion gives false. In every other case it returns true.
        /// </summary>
        public Boolean ZjistiZdaMohuZakladatPrvkyKvuliDatumuUzaverky(Int32 kodRstrom, Int32 kodPredchRstrom)
        {
            if (TypStav == Zakazky_VAR_typ_stav.Rozpracovana)
            {
                Object datum_ukoncneni = VratVlastnost("dat_uzaverky");
                if (datum_ukoncneni != null && datum_ukoncneni != DBNull.Value && datum_ukoncneni is DateTime)
                {
                    DateTime datUzaverky = (DateTime)datum_ukoncneni;
                    datUzaverky = new DateTime(datUzaverky.Year, datUzaverky.Month, datUzaverky.Day);
                    IPrvek iP;
                    if (kodRstrom == this.KodRStrom)
                    {
                        iP = this;
                    }
                    else
                    {
                        // For a node other than the variant's own, the element is looked up by its
                        // r_strom code and predecessor code.
                        iP = AspeVratInterface.VratIPrvek(kodRstrom, kodPredchRstrom);
                    }
                    if (iP != null)
                    {
                        if (iP.TypPrvku == TYP_UZLU.STAVEBNI_DILY)
                        {
                            // A construction part has no own completion date here, so its parent's
                            // date is used.
                            iP = iP.Parent;
                        }
                        // The element must implement IPrvekHarmonogram; otherwise the cast throws.
                        DateTime datDokonceni = ((IPrvekHarmonogram)iP).Dokonceni;
                        datDokonceni = new DateTime(datDokonceni.Year, datDokonceni.Month, datDokonceni.Day);
                        if (datUzaverky >= datDokonceni)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;

        }

        public Int32 DohledejZdrojPRvDZ(String znackaPR, Int32 vybranaDZ, AspeSdilene.Enums.TYP_UZLU vybranyTypPolozkyDZ)
        {
            // Overload without a construction-part filter; it passes DBNull as kStavDil.
            return DohledejZdrojPRvDZ(znackaPR, vybranaDZ, vybranyTypPolozkyDZ, DBNull.Value);
        }

        public Int32 DohledejZdrojPRvDZ(String znackaPR, Int32 vybranaDZ, AspeSdilene.Enums.TYP_UZLU vybranyTypPolozkyDZ, Object kStavDil)
        {
            // -1 is returned when the procedure leaves the output parameter as DBNull, meaning
            // nothing was found.
            Int32 retOut = -1;

            SqlParameter[] sqlParam = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DZNajdiDleZnacky");
            // The mark is trimmed before the search; a null mark throws at this point.
            sqlParam[0].Value = znackaPR.ToString().Trim();
            sqlParam[1].Value = vybranaDZ;
            // The node type is converted to the matching code-list type before it is passed to the
            // procedure.
            sqlParam[2].Value = AspeShared.Uzle_TypoveKonverze.typ_ciselnikuZtyp_uzlu(vybranyTypPolozkyDZ);
            // Parameter 3 is the output slot; it is reset to DBNull so a value left from earlier
            // cannot be mistaken for a result.
            sqlParam[3].Value = DBNull.Value;
            sqlParam[4].Value = kStavDil;

            // The returned dataset is ignored; the result is read only from the output parameter.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZNajdiDleZnacky", sqlParam);

            if (sqlParam[3].Value != DBNull.Value)
            {
                retOut = (Int32)sqlParam[3].Value;
            }

            return retOut;
        }

        public Boolean ExistujePKVvDZ(Int32 k_dz, Int32 k_pkv)
        {
            // The DZ record links to one k_kv; the join checks whether that k_kv has a c_kv_pkv
            // row with the requested PKV type.
            DataSet temp_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
            "SELECT ckp.kod FROM c_kv_pkv ckp INNER JOIN d_str_dz dsd ON dsd.k_kv = ckp.k_kv WHERE dsd.kod = " + k_dz.ToString() + " AND ckp.k_typ_pkv = " + k_pkv.ToString()
                );
            // Returns true when at least one row exists, and false for a missing table or an empty
            // result.
            if (temp_ds != null && temp_ds.Tables.Count > 0 && temp_ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Doubles every single quote so the value can be placed between quotes in an SQL literal,
        /// for example a'b becomes a''b; a null value throws.
        /// </summary>
        private static String ZdvojApostrofy(String hodnota)
        {
            return hodnota.Replace("'", "''");
        }

        /// <summary>
        /// Syncs this variant's rows in r_vyber_var_nabidky with the vyber flags in the first table
        /// of dsXLS. A stored row that is now unticked is deleted, a ticked row with no stored
        /// match is inserted, and any other combination is left as it is.
        /// </summary>
        public void UlozVyberNabidekMaterialu(DataSet dsXLS)
        {
            string sql = "select * from r_vyber_var_nabidky where k_varianta =" + KodRStrom;

            DataSet dsPuv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            dsPuv.Tables[0].TableName = "r_vyber_var_nabidky";

            // Clone copies only the schema, so both sets start empty with the r_vyber_var_nabidky
            // table name.
            DataSet dsInsert = dsPuv.Clone();
            DataSet dsDelete = dsPuv.Clone();

            foreach (DataRow dataRow in dsXLS.Tables[0].Rows)
            {
                string selectD = "";
                // The filter uses DataTable.Select syntax. An empty or blank mark or variant
                // matches both '' and null, so either stored form is found.
                selectD += dataRow["znacka"].ToString().Trim() == "" ? "( znacka = '' OR znacka is null )" : " znacka = '" + ZdvojApostrofy(dataRow["znacka"].ToString().Trim()) + "'";
                selectD += " AND ";
                selectD += dataRow["varianta"].ToString().Trim() == "" ? "( varianta = '' OR varianta is null )" : " varianta = '" + ZdvojApostrofy(dataRow["varianta"].ToString().Trim()) + "'";
                selectD += " AND ";
                selectD += dataRow["k_mj"] == DBNull.Value ? " k_mj is null " : " k_mj = " + (int)dataRow["k_mj"];
                selectD += " AND ";
                selectD += dataRow["k_typ_pkv"] == DBNull.Value ? " k_typ_pkv is null " : " k_typ_pkv = " + (int)dataRow["k_typ_pkv"];

                DataRow[] foundDataRows = dsPuv.Tables[0].Select(selectD);
                // Convert.ToBoolean throws on a DBNull vyber, so every input row needs a flag.
                if (foundDataRows.Length != 0 && !Convert.ToBoolean(dataRow["vyber"]))
                {
                    foreach (DataRow deletedataRow in foundDataRows)
                    {
                        // Every stored row matching the filter is queued for deletion, including
                        // duplicates.
                        dsDelete.Tables[0].ImportRow(deletedataRow);
                    }
                }
                else
                {
                    if (foundDataRows.Length == 0 && Convert.ToBoolean(dataRow["vyber"]))
                    {
                        DataRow newdataRow = dsInsert.Tables[0].NewRow();

                        // The variant is identified by its r_strom code; a blank variant text is
                        // left at the column's default and not written as an empty string.
                        newdataRow["k_varianta"] = this.KodRStrom;
                        newdataRow["znacka"] = dataRow["znacka"];
                        if (dataRow["varianta"].ToString().Trim() != "")
                            newdataRow["varianta"] = dataRow["varianta"].ToString().Trim();
                        newdataRow["k_typ_pkv"] = dataRow["k_typ_pkv"];
                        newdataRow["k_mj"] = dataRow["k_mj"];
                        dsInsert.Tables[0].Rows.Add(newdataRow);
                    }
                }
            }

            // Inserts are written before deletes; the two sets never contain the same input row.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsInsert);
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsDelete);
        }

        /// <summary>
        /// Creates a new material-offer variant and returns its record key, all inside one
        /// transaction. It copies this variant's properties and builds an r_strom chain: variant
        /// node, then a placeholder stage, then a placeholder construction part, then one
        /// calculation node per ticked input row. Optional supplier classifications are added, and
        /// the matched source items are flagged as transferred.
        /// </summary>
        public Int32 ZalozNabidkuMaterialu(String znacka, String nazev, DataSet dsXLS, Int32[] kodyDod)
        {
            int kod_var;
            int kod_eta;
            int kod_sd;
            int kod_eta_rs;
            int kod_sd_rs;
            int kod_pol;
            int k_veta_pol;
            DataSet data;
            DataRow newrow;
            Int32[] ids;
            String hledano;

            // The current variant's full property row is the template; only the fields set below
            // differ in the new record.
            data = VratVlastnosti("*");
            data.Tables[0].TableName = "r_zakazky_var";
            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                newrow = data.Tables[0].Rows[0];
                newrow["znacka"] = znacka;
                newrow["nazev"] = nazev;
                newrow["typ_ceny"] = Enums.TypCeny_Varianta.NabidkaMaterialu;
                newrow["typ_varianty"] = Enums.Typ_Varianty.RodicovskaVariant;
                newrow["typ_stav"] = Enums.Zakazky_VAR_typ_stav.Vdokonceni;
                newrow["typ_hgm"] = Enums.Typ_Hgm.CasoveSlovNormy;

                // The new r_zakazky_var key is taken from the first cell returned by
                // ZalozNovouVetu.
                kod_var = (Int32)modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(data, false)[0][0];

                // kod_eta holds the r_strom code of the new variant's node; k_predch 0 makes it a
                // top-level node.
                data = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                kod_eta = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                data.Tables[0].Rows[0]["kod"] = kod_eta;
                data.Tables[0].Rows[0]["k_predch"] = 0;
                data.Tables[0].Rows[0]["k_typ_uzlu"] = (int)Enums.TYP_UZLU.VARIANTA;
                data.Tables[0].Rows[0]["k_vety"] = kod_var;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(data, false);

                if (kodyDod != null)
                {
                    //vložení zařadění jednotlivých dodavatelů
                    hledano = "select top 1 kod from c_typy_zatrideni where typ_zatrideni = " + (int)Enums.TYP_ZATRIZENI.DODAVATEL;
                    // Uses the first classification type of the DODAVATEL kind; if none exists,
                    // the unboxing of null throws and the transaction is rolled back.
                    int kod_zat = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(hledano);
                    // The query is used only to get a c_zatrideni table with its columns; one row
                    // per supplier code links the new variant (k_veta1) to that supplier
                    // (k_veta2).
                    hledano = "select * from c_zatrideni where kod = 0";
                    data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(hledano);
                    data.Tables[0].TableName = "c_zatrideni";
                    foreach (int d in kodyDod)
                    {
                        newrow = data.Tables[0].NewRow();
                        newrow["k_veta1"] = kod_var;
                        newrow["k_veta2"] = d;
                        newrow["k_typ_zatrideni"] = kod_zat;
                        data.Tables[0].Rows.Add(newrow);
                    }
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(data, false);
                }

                // The first stage of this variant serves as the template for a placeholder stage
                // named "0". If the variant has no stage, Rows[0] throws and everything is rolled
                // back.
                hledano = "select top 1 re.* from r_etapy_var re inner join r_strom rs on rs.k_vety = re.kod " +
                        " where rs.k_predch = " + this.KodRStrom + " AND rs.k_typ_uzlu = " + (int)Enums.TYP_UZLU.ETAPA;
                data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(hledano);
                data.Tables[0].TableName = "r_etapy_var";
                newrow = data.Tables[0].Rows[0];
                newrow["znacka"] = "0";
                newrow["nazev"] = StringResource.LoadString("strFiktivniObjekt");
                kod_eta_rs = (Int32)modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(data, false)[0][0];

                // kod_sd is the r_strom code of the placeholder stage's node, placed under the
                // variant node kod_eta and pointing to the stage record kod_eta_rs.
                data = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                kod_sd = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                data.Tables[0].Rows[0]["kod"] = kod_sd;
                data.Tables[0].Rows[0]["k_predch"] = kod_eta;
                data.Tables[0].Rows[0]["k_typ_uzlu"] = (int)Enums.TYP_UZLU.ETAPA;
                data.Tables[0].Rows[0]["k_vety"] = kod_eta_rs;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(data, false);

                // Any construction part among this variant's descendants is copied as a
                // placeholder part with mark "0".
                hledano = "select top 1 torlador.* from r_stav_dily torlador inner join r_strom rs on rs.k_vety = torlador.kod " +
                        " where rs.kod = any(select kod from uf_nasledniky(" + this.KodRStrom + "," + (int)Enums.TYP_UZLU.STAVEBNI_DILY + "))";
                data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(hledano);
                data.Tables[0].TableName = "r_stav_dily";
                newrow = data.Tables[0].Rows[0];
                newrow["znacka"] = "0";
                newrow["nazev"] = StringResource.LoadString("strFiktivniStavDil");
                kod_sd_rs = (Int32)modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(data, false)[0][0];

                // kod_pol is the r_strom code of the placeholder construction part, placed under
                // the stage node; the calculation nodes are attached to it.
                data = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                kod_pol = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                data.Tables[0].Rows[0]["kod"] = kod_pol;
                data.Tables[0].Rows[0]["k_predch"] = kod_sd;
                data.Tables[0].Rows[0]["k_typ_uzlu"] = (int)Enums.TYP_UZLU.STAVEBNI_DILY;
                data.Tables[0].Rows[0]["k_vety"] = kod_sd_rs;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(data, false);


                // The default data of a new budget item under these nodes is the template for
                // every item row, sub-row and price row created below.
                data = VratPolozkuRozpoctu(-1, kod_pol).DefaultNoveUdaje(false, kod_pol, kod_sd);
                foreach (DataTable table in data.Tables)
                {
                    JenSouvisejiciSloupce(table);
                }

                // The working copy has no key on r_kv_hodnoty and allows repeated k_typ_pkv
                // values, so several items may share one PKV type.
                DataSet data_change = data.Clone();
                data_change.Tables["r_kv_hodnoty"].PrimaryKey = null;
                data_change.Tables["r_kv_hodnoty"].Columns["k_typ_pkv"].Unique = false;
                for (int i = 0; i < dsXLS.Tables[0].Rows.Count; i++)
                {
                    DataRow row = dsXLS.Tables[0].Rows[i];
                    // Only rows with a non-null, true vyber flag are taken; the other rows are
                    // skipped, and index i still counts them.
                    if (row["vyber"] != System.DBNull.Value && row["vyber"] != null && Convert.ToBoolean(row["vyber"]))
                    {
                        DataRow dr;

                        string selectD = "";
                        selectD += row["znacka"].ToString().Trim() == "" ? "( znacka = '' OR znacka is null )" : " znacka = '" + ZdvojApostrofy(row["znacka"].ToString().Trim()) + "'";
                        selectD += " AND ";
                        selectD += row["varianta"].ToString().Trim() == "" ? "( varianta = '' OR varianta is null )" : " varianta = '" + ZdvojApostrofy(row["varianta"].ToString().Trim()) + "'";
                        selectD += " AND ";
                        selectD += row["k_mj"] == DBNull.Value ? " k_mj is null " : " k_mj = " + (int)row["k_mj"];
                        selectD += " AND ";
                        selectD += row["k_typ_pkv"] == DBNull.Value ? " k_typ_pkv is null " : " k_typ_pkv = " + (int)row["k_typ_pkv"];

                        // Source items in this variant's calculations that match the row's mark,
                        // variant, unit and PKV type are flagged preneseno = 1, using the same
                        // filter rules as UlozVyberNabidekMaterialu.
                        string updatePRdlePuvodu = "" +
                            " update r_polozky set preneseno = 1 " +
                            " from r_polozky where kod = any (select k_vety from uf_nasledniky(" + this.KodRStrom + "," + (int)TYP_UZLU.KALKULACE + ")) AND " + selectD;
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(updatePRdlePuvodu);

                        dr = data_change.Tables["r_polozky"].NewRow();
                        Object[] hodnoty = new object[data.Tables["r_polozky"].Rows[0].ItemArray.Length];
                        data.Tables["r_polozky"].Rows[0].ItemArray.CopyTo(hodnoty, 0);
                        dr.ItemArray = hodnoty;
                        // Temporary negative keys (-1, -2, ...) keep the new rows apart until the
                        // database assigns real keys.
                        dr["kod"] = (i + 1) * -1;
                        dr["znacka"] = row["znacka"].ToString().Trim();
                        dr["nazev"] = row["nazev"].ToString().Trim();
                        dr["varianta"] = row["varianta"].ToString().Trim();
                        dr["por_cislo"] = i;
                        // The imported total is turned into a unit price: cena 1000 with mnozstvi
                        // 4 gives 250. When mnozstvi is 0 the total stays as the price. Parse uses
                        // the current culture.
                        Decimal c_cena = Decimal.Parse(row["cena"].ToString());
                        Decimal mnozstvi = Decimal.Parse(row["mnozstvi"].ToString());
                        if (mnozstvi != 0)
                        {
                            c_cena /= mnozstvi;
                        }
                        dr["jnc"] = c_cena;
                        dr["joc"] = c_cena;
                        dr["joc_mena"] = c_cena;
                        dr["mnozstvi"] = Decimal.Parse(row["mnozstvi"].ToString());
                        dr["mnozstvi_puv"] = Decimal.Parse(row["mnozstvi"].ToString());
                        dr["mnozstvi_prov"] = Decimal.Parse(row["mnozstvi"].ToString());
                        dr["k_mj"] = row["k_mj"];
                        dr["typ_ceny"] = (int)Enums.TypCenyPolozek.cp_JC;
                        dr["k_typ_pkv"] = row["k_typ_pkv"];
                        dr["k_varianta"] = kod_var;
                        data_change.Tables["r_polozky"].Rows.Add(dr);

                        dr = data_change.Tables["r_polozky_subd"].NewRow();
                        // ItemArray returns a new array, so clearing kod does not alter the
                        // template row; the database then assigns the sub-row key.
                        Object[] hodnoty_subd = data.Tables["r_polozky_subd"].Rows[0].ItemArray;
                        int idx_kod_subd = data_change.Tables["r_polozky_subd"].Columns.IndexOf("kod");
                        if (idx_kod_subd >= 0)
                        {
                            hodnoty_subd[idx_kod_subd] = null;
                        }
                        dr.ItemArray = hodnoty_subd;
                        dr["procento"] = 100;
                        dr["mnozstvi"] = row["mnozstvi"];
                        dr["k_typ_pkv"] = row["k_typ_pkv"];
                        dr["jc"] = c_cena;
                        data_change.Tables["r_polozky_subd"].Rows.Add(dr);

                        // The price row carries only kod, PKV type and price here; k_polozka is
                        // filled in once the item keys are known.
                        dr = data_change.Tables["r_kv_hodnoty"].NewRow();
                        dr["kod"] = i;
                        dr["k_typ_pkv"] = row["k_typ_pkv"];
                        dr["jc"] = c_cena;
                        data_change.Tables["r_kv_hodnoty"].Rows.Add(dr);
                    }
                }
                // Items, sub-rows and price rows are added in lockstep, one each per ticked row.
                // Index i therefore links sub-row and price row i to the key ids[i] returned for
                // item i.
                ids = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(data_change.Tables["r_polozky"], false);

                for (int i = 0; i < data_change.Tables["r_polozky_subd"].Rows.Count; i++)
                {
                    data_change.Tables["r_polozky_subd"].Rows[i]["k_polozka"] = ids[i];
                }
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(data_change.Tables["r_polozky_subd"], false);

                for (int i = 0; i < data_change.Tables["r_kv_hodnoty"].Rows.Count; i++)
                {
                    data_change.Tables["r_kv_hodnoty"].Rows[i]["k_polozka"] = ids[i];
                }
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(data_change.Tables["r_kv_hodnoty"], false);

                data = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                // The default r_strom row is reused for every item. Each pass assigns a fresh
                // r_strom code and links a calculation node under the placeholder part to one new
                // item, with varOk set to 1.
                for (int i = 0; i < ids.Length; i++)
                {
                    k_veta_pol = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                    data.Tables[0].Rows[0]["kod"] = k_veta_pol;
                    data.Tables[0].Rows[0]["k_predch"] = kod_pol;
                    data.Tables[0].Rows[0]["k_typ_uzlu"] = (int)Enums.TYP_UZLU.KALKULACE;
                    data.Tables[0].Rows[0]["k_vety"] = ids[i];
                    data.Tables[0].Rows[0]["varOk"] = 1;
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(data, false);
                }

                // Commits and returns the new variant's record key, not its r_strom code.
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                return kod_var;
            }
            catch (Exception ex)
            {
                // Any failure rolls the whole transaction back and is rethrown as a database error
                // carrying the full text of the original exception.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw new AspeSdilene.AspeException(ErrorID.DatabazovaChyba, ex.ToString(), 0);
            }
        }
    }
}
