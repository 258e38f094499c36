/*
 * Builds a per-stage price table for a calculation variant (param[0]) as of a cutoff date
 * (param[1]). If the order records a separate variant in k_varianta_vynos, cena_celkem and
 * cena_fakt come from that variant; the other amounts come from the calculation variant. Two stage
 * lists are loaded, and each stage row gets its amounts from separate scalar sum queries.
 * vratAktualniCenyZbyva supplies cena_zbyva by rerunning the KV calculation on each item's
 * remaining quantity. The two lists are then merged by znacka into the single "Data" table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using AspeServer;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;
using System.Security.Cryptography;
using AspeShared.Dodatky;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Report data source whose entry point is GenerujData; the result is passed through the
	/// inherited pridejFirmu before it is returned.
	/// </summary>
	class ses046S: JednoduchaTrida,ITisk
	{
        /// <summary>
        /// param[0] must be a boxed int variant code and param[1] a boxed DateTime; any other types
        /// fail on the casts.
        /// </summary>
        public DataSet GenerujData(object[] param)
        {
            DataSet data = new DataSet();
            int k_kv = (int)param[0];
            // Starts equal to the calculation variant and changes only if the lookup below finds a
            // positive k_varianta_vynos.
            int k_kv_fakt = k_kv;

            // A column that no step fills stays DBNull. A stage found only in the billing list has
            // no calculation amounts, and the reverse also holds.
            DataTable dt = new DataTable("Data");
            dt.Columns.Add("kod", typeof(int));
            dt.Columns.Add("k_strom", typeof(int));
            dt.Columns.Add("znacka", typeof(string));
            dt.Columns.Add("nazev", typeof(string));
            dt.Columns.Add("cena_celkem", typeof(decimal));
            dt.Columns.Add("cena_fakt", typeof(decimal));
            dt.Columns.Add("cena_provedeno", typeof(decimal));
            dt.Columns.Add("cena_ucto", typeof(decimal));
            dt.Columns.Add("cena_vf", typeof(decimal));
            dt.Columns.Add("cena_zbyva", typeof(decimal));
            data.Tables.Add(dt);

            string sqlDotaz = @"select isnull(z.k_varianta_vynos, 0) from r_zakazky z
                            join r_zakazky_var v on v.k_zakazka = z.kod
                            where v.kod = {0}";
            // isnull turns a missing k_varianta_vynos into 0. The int check also rejects any
            // non-int result, for example when no row matches. If the order gives 57, k_fakt
            // becomes 57, and the billing list and its sums are read from variant 57.
            object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sqlDotaz, k_kv));
            if (o is int && (int)o > 0)
            {
                k_kv_fakt = (int)o;
            }

            // Selects tree nodes of type 12 whose parent is the type-11 node of the variant. kod
            // is the stage record and k_strom is its tree node, which the sum queries use as the
            // root for uf_nasledniky.
            sqlDotaz = @"select s.k_vety as kod, s.kod as k_strom, e.znacka, e.nazev from r_strom s
                    join r_etapy_var e on e.kod = s.k_vety
                    where s.k_predch in (select kod from r_strom where k_vety = {0} and k_typ_uzlu = 11) and k_typ_uzlu = 12
                    order by znacka, nazev";
            DataSet dsKalkulace = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sqlDotaz, k_kv));
            DataSet dsFakturace;
            // When both variants are the same, a copy is used so that the two tables stay
            // independent. Each table receives only its own price columns and is filled in its own
            // loop.
            if (k_kv != k_kv_fakt) dsFakturace = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sqlDotaz, k_kv_fakt));
            else dsFakturace = dsKalkulace.Copy();

            dsFakturace.Tables[0].Columns.Add("cena_celkem", typeof(decimal));
            dsFakturace.Tables[0].Columns.Add("cena_fakt", typeof(decimal));

            dsKalkulace.Tables[0].Columns.Add("cena_provedeno", typeof(decimal));
            dsKalkulace.Tables[0].Columns.Add("cena_ucto", typeof(decimal));
            dsKalkulace.Tables[0].Columns.Add("cena_vf", typeof(decimal));
            dsKalkulace.Tables[0].Columns.Add("cena_zbyva", typeof(decimal));

            foreach (DataRow one in dsFakturace.Tables[0].Rows)
            {
                // Sums, over the type-15 descendants of the stage node, joc times mnozstvi, with
                // each product rounded to 2 places before summing. A null factor counts as 0.
                sqlDotaz = @"select sum(round((isnull(p.joc, 0) * isnull(p.mnozstvi, 0)), 2))
                        from dbo.uf_nasledniky ({0},15) n
                        join r_polozky p on p.kod = n.k_vety";
                o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sqlDotaz, (int)one["k_strom"]));
                // A stage with no matching rows yields a NULL sum, which fails the decimal check
                // and is stored as DBNull rather than 0.
                one["cena_celkem"] = o is decimal ? o : DBNull.Value;

                // Sums the three bases of records tied to the type-12 descendants of the stage
                // node, rounding each record's total to 2 places.
                sqlDotaz = @"select sum(round((isnull(v.zaklad1, 0) + isnull(v.zaklad2, 0) + isnull(v.zaklad3, 0)), 2))
                        from dbo.uf_nasledniky ({0},12) n
                        join dbo.uv__z_zjist_prot v on v.k_etapa = n.k_vety
                        where do <= '{1}'";
                // The date goes in as yyyyMMdd text, and only records whose end date is on or
                // before it are counted.
                o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sqlDotaz, (int)one["k_strom"], ((DateTime)param[1]).ToString("yyyyMMdd")));
                one["cena_fakt"] = o is decimal ? o : DBNull.Value;
            }
            foreach (DataRow one in dsKalkulace.Tables[0].Rows)
            {
                // cena_provedeno: cena times mnozstvi of r_vyr_fak_pkv rows for the stage's
                // type-15 descendants. It counts only price types with typ_pkv = 2 and r_vyr_fak
                // records whose do is on or before the cutoff.
                sqlDotaz = @"select sum(round((isnull(p.cena, 0) * isnull(p.mnozstvi, 0)), 2))
                        from dbo.uf_nasledniky ({0},15) n
                        join r_vyr_fak_pkv p on p.k_polozka = n.k_vety
                        join r_vyr_fak f on f.kod = p.k_vyr_fak
                        join c_kv_typy k on k.kod = p.k_typ_pkv
                        where k.typ_pkv = 2 and f.do <= '{1}'";
                o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sqlDotaz, (int)one["k_strom"], ((DateTime)param[1]).ToString("yyyyMMdd")));
                one["cena_provedeno"] = o is decimal ? o : DBNull.Value;

                // cena_ucto: castka times mnozstvi plus korekce, rounded per row, over v_korekce
                // rows of the stage's type-12 descendants. It counts only typ_pkv = 1 and
                // v_skutecnost records ending by the cutoff.
                sqlDotaz = @"select sum(round((isnull(p.castka, 0) * isnull(p.mnozstvi, 0)) + isnull(p.korekce, 0), 2))
                        from dbo.uf_nasledniky ({0},12) n
                        join v_korekce p on p.k_etapa = n.k_vety
                        join v_skutecnost f on f.kod = p.k_skutecnost
                        join c_kv_typy k on k.kod = p.k_typ_pkv
                        where k.typ_pkv = 1 and f.do <= '{1}'";
                o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sqlDotaz, (int)one["k_strom"], ((DateTime)param[1]).ToString("yyyyMMdd")));
                one["cena_ucto"] = o is decimal ? o : DBNull.Value;

                // cena_vf uses the same sum as cena_provedeno but is limited to price types with
                // typ_pkv = 1.
                sqlDotaz = @"select sum(round((isnull(p.cena, 0) * isnull(p.mnozstvi, 0)), 2))
                        from dbo.uf_nasledniky ({0},15) n
                        join r_vyr_fak_pkv p on p.k_polozka = n.k_vety
                        join r_vyr_fak f on f.kod = p.k_vyr_fak
                        join c_kv_typy k on k.kod = p.k_typ_pkv
                        where k.typ_pkv = 1 and f.do <= '{1}'";
                o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sqlDotaz, (int)one["k_strom"], ((DateTime)param[1]).ToString("yyyyMMdd")));
                one["cena_vf"] = o is decimal ? o : DBNull.Value;

                // Defaults to 0 rather than DBNull, so a stage for which the calculation returns
                // nothing shows zero remaining.
                one["cena_zbyva"] = 0;
                // Always computed against the calculation variant k_kv, never the billing variant,
                // using the stage record code.
                DataSet ds = this.vratAktualniCenyZbyva(k_kv, (int)one["kod"]);
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Takes CENA of the first result row whose price type has typ_pkv = 1; further
                    // matches are ignored.
                    DataRow[] rows = ds.Tables[0].Select("typ_pkv = 1");
                    if (rows.Length > 0)
                        one["cena_zbyva"] = rows[0]["CENA"];
                }
            }

            // Billing rows are added first, so the result keeps their znacka, nazev order, and
            // calculation-only stages follow them.
            foreach (DataRow one in dsFakturace.Tables[0].Rows)
            {
                DataRow nrow = data.Tables[0].NewRow();
                nrow["kod"] = one["kod"];
                nrow["k_strom"] = one["k_strom"];
                nrow["znacka"] = one["znacka"];
                nrow["nazev"] = one["nazev"];
                nrow["cena_celkem"] = one["cena_celkem"];
                nrow["cena_fakt"] = one["cena_fakt"];
                data.Tables[0].Rows.Add(nrow);
            }
            foreach (DataRow one in dsKalkulace.Tables[0].Rows)
            {
                // Matches on the trimmed znacka, with apostrophes doubled for DataTable expression
                // syntax; "A'1 " becomes 'A''1'. If several rows share a znacka, only the first is
                // updated, and a later calculation row overwrites an earlier one.
                DataRow[] dr = data.Tables[0].Select(string.Format("znacka = '{0}'", one["znacka"].ToString().Trim().Replace("'", "''")));
                if (dr.Length > 0)
                {
                    dr[0]["cena_provedeno"] = one["cena_provedeno"];
                    dr[0]["cena_ucto"] = one["cena_ucto"];
                    dr[0]["cena_vf"] = one["cena_vf"];
                    dr[0]["cena_zbyva"] = one["cena_zbyva"];

                }
                else
                {
                    // A stage missing from the billing list gets its own row, with cena_celkem and
                    // cena_fakt left DBNull.
                    DataRow nrow = data.Tables[0].NewRow();
                    nrow["kod"] = one["kod"];
                    nrow["k_strom"] = one["k_strom"];
                    nrow["znacka"] = one["znacka"];
                    nrow["nazev"] = one["nazev"];
                    nrow["cena_provedeno"] = one["cena_provedeno"];
                    nrow["cena_ucto"] = one["cena_ucto"];
                    nrow["cena_vf"] = one["cena_vf"];
                    nrow["cena_zbyva"] = one["cena_zbyva"];
                    data.Tables[0].Rows.Add(nrow);
                }
            }
            return this.pridejFirmu(data);
        }


        /// <summary>
        /// For one stage of variant k_var, recalculates each item's unit prices with coefficients
        /// matched to that item's stage, partner or unit. It multiplies the prices by the item's
        /// unquantified remainder and sums them per price type into a copy of the POL table. It
        /// returns null when the stage has no items, the variant has no coefficients, the list or
        /// its type cannot be read, or every item lacks a coefficient.
        /// </summary>
        private DataSet vratAktualniCenyZbyva(int k_var, int k_etapa)
        {
            DataSet res = null;
            int k_kv = -1;
            // usp_SoucPKV fills #Soucet for the stage's type-12 node. The output quantity is
            // mnozstvi_prov minus everything already recorded as provedeno in z_polozky. k_etapa
            // is the item's grandparent node if that node is type 12, otherwise the
            // great-grandparent. The ordering by k_vety, k_dodavatel, typ_subd is what lets the
            // loop below skip repeated groups.
            string sqlDotaz = @"declare @kStrom int
                            select @kStrom = kod from r_strom where k_vety = {0} and k_typ_uzlu = 12

                            create table #Soucet 
                            (
	                            k_vety int,
	                            k_stav_dil int,
	                            k_typ_pkv int, 
	                            celk_cena money,
	                            cena money, 
	                            mnozstvi numeric( 19,6),
	                            fix_cena money,
	                            k_dodavatel int,
	                            typ_subd tinyint,
	                            mnozstvi_subd numeric( 19,6),
	                            typ_zadani tinyint
                            )

                            exec usp_SoucPKV @kStrom, #Soucet, null, 2

                            select 	s.k_vety, s.k_typ_pkv, s.cena, p.mnozstvi_prov - isnull(cerp.provedeno, 0) mnozstvi, s.fix_cena, s.k_dodavatel, s.typ_subd,
	                            k_etapa = case when str2.k_typ_uzlu = 12 then str2.k_vety else str3.k_vety end
                            from #Soucet s
                            inner join r_strom str_pol on str_pol.k_vety = s.k_vety and
                            str_pol.k_typ_uzlu = 15
                            inner join r_strom str1 on str1.kod = str_pol.k_predch
                            inner join r_strom str2 on str2.kod = str1.k_predch
                            inner join r_strom str3 on str3.kod = str2.k_predch
                            inner join r_polozky p on p.kod = s.k_vety
                            left join (select k_polozka, sum(provedeno) provedeno
                                            from z_polozky
                                            where k_polozka in (select k_vety from #Soucet)
                                            group by k_polozka) cerp on cerp.k_polozka = s.k_vety
                            order by s.k_vety, s.k_dodavatel, s.typ_subd

                            drop table #Soucet";
            DataSet dsKVObjekty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sqlDotaz, k_etapa));
            if (dsKVObjekty != null && dsKVObjekty.Tables.Count > 0 && dsKVObjekty.Tables[0].Rows.Count > 0)
            {
                // Holds every coefficient of the variant's formulas. The general rows seed the
                // calculation, and the same table is searched again for each item's specific
                // overrides.
                sqlDotaz = @"select k.* from r_kv_koef k inner join r_kv_vzorce p on k.k_vzorec = p.kod and p.k_varianta = {0}";
                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sqlDotaz, k_var));
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Reads the variant's list code and then its typ_kv. A byte 0 selects
                    // ProdniCislo, and any other byte selects KonstrPlan.
                    object one = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(@"select k_kv from r_zakazky_var where kod = {0}", k_var));
                    if (one is int)
                    {
                        k_kv = (int)one;
                        one = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(@"select typ_kv from c_kv_seznam where kod = {0}", k_kv));
                        if (one is byte)
                        {
                            AspeShared.Vypocet_KVSR.ZpusobVypoctu poccak = (byte)one == 0 ? AspeShared.Vypocet_KVSR.ZpusobVypoctu.ProdniCislo : AspeShared.Vypocet_KVSR.ZpusobVypoctu.KonstrPlan ;
                            
                            VypocetniDataset_KV vstupni_KV = new VypocetniDataset_KV();
                            modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(vstupni_KV, k_kv, k_var);
                            // Seeds r_kv_koef with the coefficients that have no stage, partner or
                            // unit. These rows set which formulas need a coefficient, and each
                            // item overwrites their koef below.
                            DataRow[] dr = ds.Tables[0].Select("k_etapa is null and k_partner is null and k_utvar is null");
                            foreach (DataRow item in dr)
                            {
                                DataRow nrow = vstupni_KV.Tables["r_kv_koef"].NewRow();
                                nrow["k_vzorec"] = item["k_vzorec"];
                                nrow["znacka"] = item["znacka"];
                                nrow["koef"] = item["koef"];
                                vstupni_KV.Tables["r_kv_koef"].Rows.Add(nrow);
                            }

                            AspeShared.Vypocet_KVSR.CVypocet_KVSR fce = new AspeShared.Vypocet_KVSR.CVypocet_KVSR();
                            // State carried across rows: k_old, k_subd and age identify the last
                            // processed item group, with -1 standing for a null supplier. k_fix is
                            // the last item whose fixed price has been applied.
                            int k_old = -1, k_fix = -1, k_subd = -1;
                            byte age = 0;
                            foreach (DataRow item in dsKVObjekty.Tables[0].Rows)
                            {
                                // Rows with the same item, supplier and typ_subd as the previous
                                // row are skipped, because the Select below already folded the
                                // whole group in. This depends on the query's ordering.
                                if (k_old == (int)item["k_vety"])
                                {
                                    if (k_subd == ((item["k_dodavatel"] is int) ? (int)item["k_dodavatel"] : -1)
                                        && age == (byte)item["typ_subd"]) continue;
                                }
                                k_old = (int)item["k_vety"];
                                k_subd = (item["k_dodavatel"] is int) ? (int)item["k_dodavatel"] : -1;
                                age = (byte)item["typ_subd"];
                                sqlDotaz = string.Format("k_vety = {0} and typ_subd = {1} and k_dodavatel ", k_old, age);
                                sqlDotaz += (k_subd > -1) ? string.Format(" = {0}", k_subd) : " is null";

                                // Adds the cena of every row in the group to CENA of the POL row
                                // with the same price type. This happens only when exactly one POL
                                // row matches, and a null cena counts as 0.
                                foreach (DataRow pol in dsKVObjekty.Tables[0].Select(sqlDotaz))
                                {
                                    if (pol["k_typ_pkv"] is int)
                                    {
                                        dr = vstupni_KV.Tables["POL"].Select(string.Format("k_typ_pkv = {0}", (int)pol["k_typ_pkv"]));
                                        if (dr.Length == 1)
                                            dr[0]["CENA"] = (decimal)dr[0]["CENA"] +
                                                (pol["cena"] == DBNull.Value ? decimal.Zero : (decimal)pol["cena"]);
                                    }
                                }

                                // Set when some formula finds no coefficient at any level; that
                                // item group is then left out of the totals.
                                bool zarka = false;
                                string in_clause = string.Format(" and k_etapa = {0}", (int)item["k_etapa"]);
                                string s_subdavka = string.Empty;
                                // typ_subd 3 narrows coefficients by partner and 4 by unit; any
                                // other value, or a null supplier, adds no such filter.
                                if (k_subd > -1)
                                    switch ((byte)item["typ_subd"])
                                    {
                                        case 3:
                                            s_subdavka = string.Format(" and k_partner = {0}", k_subd);
                                            break;
                                        case 4:
                                            s_subdavka = string.Format(" and k_utvar = {0}", k_subd);
                                            break;
                                    }

                                // Lookup order is stage plus partner or unit, then stage alone,
                                // then partner or unit alone, then any coefficient of the formula.
                                // Without a partner or unit it is stage, then any. The first
                                // match's koef is used.
                                foreach (DataRow row in vstupni_KV.Tables["r_kv_koef"].Rows)
                                {
                                    sqlDotaz = string.Format("k_vzorec = {0}", (int)row["k_vzorec"]);
                                    if(s_subdavka != string.Empty)
                                    {
                                        dr = ds.Tables[0].Select(sqlDotaz + in_clause + s_subdavka);
                                        if (dr.Length == 0) dr = ds.Tables[0].Select(sqlDotaz + in_clause);
                                        if (dr.Length == 0) dr = ds.Tables[0].Select(sqlDotaz + s_subdavka);
                                    }
                                    else
                                        dr = ds.Tables[0].Select(sqlDotaz + in_clause);

                                    if (dr.Length == 0) dr = ds.Tables[0].Select(sqlDotaz);
                                    if (dr.Length == 0)
                                    {
                                        zarka = true;
                                        break;
                                    }
                                    row["koef"] = dr[0]["koef"];
                                }

                                if (!zarka)
                                {
                                    // Computes the POL prices from the summed inputs and
                                    // coefficients. The group's results are then scaled by its
                                    // remaining quantity with Round5 to 2 places.
                                    fce.Prepocet_KVSR(vstupni_KV, null, poccak, AspeShared.Vypocet_KVSR.ZpusobVypoctu.FixCena);
                                    if (res == null)
                                    {
                                        // The first calculated group creates res from a copy of
                                        // POL. Every later group adds into the matching price type
                                        // rows of that copy.
                                        res = new DataSet();
                                        res.Tables.Add(vstupni_KV.Tables["POL"].Copy());
                                        foreach (DataRow row in vstupni_KV.Tables["POL"].Rows)
                                        {
                                            DataRow[] navr = res.Tables[0].Select(string.Format("k_typ_pkv = {0}", (int)row["k_typ_pkv"]));
                                            // For a top-level price type (no k_predch), an item
                                            // with fix_cena uses fix_cena times the remainder
                                            // instead of the computed price. For example, 100 with
                                            // 2.5 remaining gives 250.
                                            if (item["fix_cena"] is decimal && row["k_predch"] == DBNull.Value)
                                            {
                                                navr[0]["CENA"] = AspeShared.Dodatky.Znacky.Round5((decimal)item["fix_cena"] * (decimal)item["mnozstvi"], 2);
                                                k_fix = k_old;
                                            }
                                            else
                                                navr[0]["CENA"] = AspeShared.Dodatky.Znacky.Round5((decimal)row["CENA"] * (decimal)item["mnozstvi"], 2);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataRow row in vstupni_KV.Tables["POL"].Rows)
                                        {
                                            DataRow[] navr = res.Tables[0].Select(string.Format("k_typ_pkv = {0}", (int)row["k_typ_pkv"]));
                                            if (item["fix_cena"] is decimal && row["k_predch"] == DBNull.Value)
                                            {
                                                // k_fix ensures the fixed price is added only once
                                                // per item, even when the item has several supplier
                                                // or typ_subd groups.
                                                if (k_fix != k_old)
                                                    navr[0]["CENA"] = (decimal)navr[0]["CENA"] + AspeShared.Dodatky.Znacky.Round5((decimal)item["fix_cena"] * (decimal)item["mnozstvi"], 2);
                                                k_fix = k_old;
                                            }
                                            else
                                                navr[0]["CENA"] = (decimal)navr[0]["CENA"] + AspeShared.Dodatky.Znacky.Round5((decimal)row["CENA"] * (decimal)item["mnozstvi"], 2);
                                        }
                                    }
                                }
                                // The prices are reset, whether or not this item was calculated, so the
                                // next item starts from zero; otherwise its sums would build on this one's.
                                foreach (DataRow row in vstupni_KV.Tables["POL"].Rows) row["CENA"] = decimal.Zero;
                            }
                        }
                    }
                }
            }
            // Null means nothing could be calculated, and the caller then keeps cena_zbyva at 0.
            return res;
        }
    }

}
