/*
 * Builds controlling data for a project variant and writes recalculated results back. Read methods
 * list pkv codes, build an indented pkv tree with plan and actual totals for a date range, prepare
 * evaluation print data with ratios, and assemble a multi-table dataset for a diagram that
 * includes summed curves per object. NastavKorekci saves one correction and then calls
 * provedDopocetUcta, which recomputes the derived pkv rows in v_korekce; NaplnCtrlObdobi
 * recomputes the per-etapa rows of v_kv_obdobi. The field varianta is set by the public methods
 * and read by nactiVzorce and vytvorStromPKV, so those helpers only work after a caller has
 * assigned it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using AspeServer.Interface;
using System.Windows.Forms;
using AspeShared;
using AspeShared.Dodatky;
using Aldemex.Dms.Shared;
using ADHelper;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Registers itself with the base class under the CONTROLING module value and implements
    /// ImodulControling; all database work goes through IVarianta or
    /// modulAspeServer.modulAspeSpravce.AspeTabulky.
    /// </summary>
    public class modulControling : Modul, ImodulControling
    {
        /// <summary>
        /// Passed to the base constructor.
        /// </summary>
        private const MODULY _modul = MODULY.CONTROLING;
        /// <summary>
        /// Overwritten by every public method that receives or loads a variant. nactiVzorce and
        /// vytvorStromPKV run their queries through whichever variant was stored last.
        /// </summary>
        private IVarianta varianta;

        public modulControling()
            : base(_modul)
        {
        }


		/// <summary>
		/// Returns the distinct non-null kod values of the pkv rows in the variant's KV whose type
		/// is not classified under typ_zatrideni 6, in the order they first appear. Returns null,
		/// not an empty list, when k_kv does not hold an int.
		/// </summary>
		public System.Collections.ArrayList VratKodyPKVProPrepocet(IVarianta varianta)
		{
			this.varianta = varianta;
			
			if (varianta.KalkVzorec.k_kv is int) 
			{
				// The subquery excludes every pkv type that appears as k_veta1 of a c_zatrideni
				// row whose classification type has typ_zatrideni 6.
				string sql = string.Format("select pkv.kod from c_kv_pkv pkv inner join c_kv_typy typ on typ.kod = pkv.k_typ_pkv where pkv.k_kv = {0} and typ.kod not in (select z.k_veta1 from c_zatrideni z inner join c_typy_zatrideni t on t.kod = z.k_typ_zatrideni where t.typ_zatrideni = 6)", varianta.KalkVzorec.k_kv);
				DataSet ds = varianta.ProvedPrikazVracejiciData(sql);
				System.Collections.ArrayList myArrayList = new System.Collections.ArrayList();
				// ArrayList.Contains compares the boxed values with Equals, so a kod returned
				// twice is added only once.
				foreach (DataRow row in ds.Tables[0].Rows)
					if (row["kod"] != DBNull.Value && !myArrayList.Contains(row["kod"]))
						myArrayList.Add(row["kod"]);
				return myArrayList;
			}
			return null;
		}
        

        /// <summary>
        /// Vrátí tabulku KV literálu s cenami skutečnosti
        /// </summary>
        /// <param name="varianta">Aktuální varianta</param>
        /// <param name="start">Datum od</param>
        /// <param name="end">Datum do</param>
        /// <returns>DataSet tabulky</returns>
        public DataSet VratKvSPlanemASkutecnosti(IVarianta varianta, DateTime start, DateTime end)
        {
            // Must be set before nactiVzorce and vytvorStromPKV run, because both query through
            // the field.
            this.varianta = varianta;
            if (varianta.KalkVzorec.k_kv is int)
            {
                //nacteme veskere pka a k nim i vzorce
                DataSet Ds = varianta.VratVlastnostiZTabulky("c_kv_pkv", new string[] { "*" }, "k_kv = " + varianta.KalkVzorec.k_kv);
                // Placeholders are substituted into the formulas here, before the tree is built,
                // because vytvorStromPKV copies vzorec as it finds it.
                nactiVzorce(ref Ds);

                //vytvorime k nim takove jake by meli vypadat na obrazovce
                DataSet result = new DataSet();
                // Column layout of the returned table. cena receives the plan total and skut the
                // actual total, both filled in per row below.
                DataTable tb = result.Tables.Add();
                tb.Columns.Add("k_pkv", typeof(int));
                tb.Columns.Add("k_typ", typeof(int));
                tb.Columns.Add("typ_vypoctu", typeof(byte));
                tb.Columns.Add("popis", typeof(string));
                tb.Columns.Add("uroven", typeof(int));
                tb.Columns.Add("k_ikona", typeof(int));
                tb.Columns.Add("cena", typeof(decimal));
                tb.Columns.Add("skut", typeof(decimal));
                tb.Columns.Add("k_predch", typeof(int));
                tb.Columns.Add("vzorec", typeof(string));
                tb.Columns.Add("znacka", typeof(string));
                tb.Columns.Add("typ_pkv", typeof(string));
                // Level 0 selects the roots (k_predch null), so the -1 parent value is never used.
                // Rows come out in depth-first order, each parent directly followed by its
                // subtree.
                vytvorStromPKV(Ds, 0, ref tb, -1);

                //a najdeme k nim i celkove ceny planu a skutecnosti
                foreach (DataRow row in tb.Rows)
                {
                    // Actual total for one pkv type: sum of mnozstvi * jc + korekce over v_korekce
                    // rows whose skutecnost belongs to this variant and whose do date lies in the
                    // range. Format "d" with the invariant culture gives month/day/year, which
                    // matches set dateformat mdy.
                    string sql = string.Format("set dateformat mdy; select isnull(sum(mnozstvi * jc + korekce), 0) as castka from v_korekce where k_skutecnost = any(select kod from v_skutecnost where k_varianta = {0} and do between '{1}' and '{2}') and k_typ_pkv = {3}",
                        varianta.KodVety, start.ToString("d", System.Globalization.DateTimeFormatInfo.InvariantInfo), end.ToString("d", System.Globalization.DateTimeFormatInfo.InvariantInfo), row["k_typ"]);
                    DataSet Ds2 = varianta.ProvedPrikazVracejiciData(sql);
                    // isnull makes the aggregate return one row even with no matches; the else
                    // branch only covers an empty result.
                    if (Ds2.Tables[0].Rows.Count > 0)
                        row["skut"] = Ds2.Tables[0].Rows[0][0];
                    else
                        row["skut"] = 0;
                    // Plan total for the same type: sum of cena from r_vyr_fak_pkv for this
                    // variant's invoices whose do date is in the range. Each tree row costs two
                    // queries.
                    sql = string.Format("set dateformat mdy; select isnull(sum(cena), 0) as cena from r_vyr_fak_pkv where k_vyr_fak = any(select kod from r_vyr_fak where k_varianta = {0} and do between '{1}' and '{2}') and k_typ_pkv = {3}",
                        varianta.KodVety, start.ToString("d", System.Globalization.DateTimeFormatInfo.InvariantInfo), end.ToString("d", System.Globalization.DateTimeFormatInfo.InvariantInfo), row["k_typ"]);
                    Ds2 = varianta.ProvedPrikazVracejiciData(sql);
                    if (Ds2.Tables[0].Rows.Count > 0)
                        row["cena"] = Ds2.Tables[0].Rows[0][0];
                    else
                        row["cena"] = 0;
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// For each row with typ_vypoctu 1, replaces every {znacka} placeholder in its formula with
        /// the matching koef value. Example: vzorec "{A}*2" with koef 1.5 for znacka A becomes
        /// "1.5*2". Placeholders without a coefficient stay unchanged, and rows with other
        /// typ_vypoctu keep their formula.
        /// </summary>
        private void nactiVzorce(ref DataSet ds)
        {
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // The is byte test also skips rows where typ_vypoctu is DBNull.
                if (row["typ_vypoctu"] is byte && (byte)row["typ_vypoctu"] == 1)
                {
                    // A variant-specific formula in r_kv_vzorce takes precedence over the formula
                    // stored on the pkv row. Only its first row is used.
                    DataSet ds2 = varianta.VratVlastnostiZTabulky("r_kv_vzorce", new string[] { "kod", "vzorec" }, string.Format("k_varianta = {0} AND k_pkv = {1}", varianta.KodVety, row["kod"]));
                    if (ds2 != null && ds2.Tables[0].Rows.Count > 0)
                    {
                        string vzorec = ds2.Tables[0].Rows[0]["vzorec"].ToString().Trim();
                        // Coefficients for a variant formula are keyed by that formula's kod, not
                        // by the pkv.
                        DataSet ds3 = varianta.VratVlastnostiZTabulky("r_kv_koef", new string[] { "RTRIM(znacka) as znacka", "koef" }, string.Format("k_vzorec = {0}", ds2.Tables[0].Rows[0]["kod"]));
                        foreach (DataRow row2 in ds3.Tables[0].Rows)
                            vzorec = vzorec.Replace("{" + row2["znacka"].ToString().Trim() + "}", row2["koef"].ToString().Trim());
                        row["vzorec"] = vzorec;
                    }
                    else
                    {
                        string vzorec = row["vzorec"].ToString().Trim();
                        // Fallback: the row's own formula with coefficients from c_kv_koef keyed
                        // by the pkv kod.
                        DataSet ds3 = varianta.VratVlastnostiZTabulky("c_kv_koef", new string[] { "RTRIM(znacka) as znacka", "koef" }, string.Format("k_pkv = {0}", row["kod"]));
                        foreach (DataRow row2 in ds3.Tables[0].Rows)
                            vzorec = vzorec.Replace("{" + row2["znacka"].ToString().Trim() + "}", row2["koef"].ToString().Trim());
                        row["vzorec"] = vzorec;
                    }
                }
            }
        }

        /// <summary>
        /// Appends the rows under parent predch to tb, each followed recursively by its own
        /// children, with uroven set to the depth. A row whose k_predch names a kod that is absent
        /// never appears. The k_predch links must form a tree for the recursion to end.
        /// </summary>
        private void vytvorStromPKV(DataSet ds, int level, ref DataTable tb, int predch)
        {
            DataRow[] rows;
            if (level == 0)
                rows = ds.Tables[0].Select("k_predch is null");
            else
                rows = ds.Tables[0].Select("k_predch = " + predch);
            // Recursion stops when a node has no children, because the loop body then never runs.
            if (rows != null)
            {
                foreach (DataRow row in rows)
                {
                    DataRow newRow = tb.NewRow();
                    string vzorec = row["vzorec"].ToString();
                    newRow["vzorec"] = vzorec;
                    newRow["k_pkv"] = row["kod"];
                    newRow["k_predch"] = row["k_predch"];
                    newRow["k_typ"] = row["k_typ_pkv"];
                    newRow["typ_vypoctu"] = row["typ_vypoctu"];
                    // One query per row for the type's icon, znacka, popis and typ_pkv. Rows[0]
                    // means a k_typ_pkv with no c_kv_typy row throws here.
                    DataSet ds2 = varianta.VratVlastnostiZTabulky("c_kv_typy", new string[] { "k_ikona", "rtrim(znacka) as znacka", "rtrim(isnull(znacka,'')) + ' - ' + isnull(nazev,'') as popis", "typ_pkv" }, "kod = " + row["k_typ_pkv"]);
                    newRow["k_ikona"] = ds2.Tables[0].Rows[0]["k_ikona"];
                    newRow["typ_pkv"] = ds2.Tables[0].Rows[0]["typ_pkv"];
                    newRow["popis"] = ds2.Tables[0].Rows[0]["popis"];
                    newRow["znacka"] = ds2.Tables[0].Rows[0]["znacka"];
                    newRow["uroven"] = level;
                    tb.Rows.Add(newRow);
                    // The (int) cast requires kod to be an int column.
                    vytvorStromPKV(ds, level + 1, ref tb, (int)row["kod"]);
                }
                return;
            }
        }
        /// <summary>
        /// Načítá podklady pro vyhodnocení staveb
        /// </summary>
        /// <param name="kodVarianty">kod varianty</param>
        /// <param name="kodVyrobniFaktury">kod faktury</param>
        public DataSet TiskVratVyhodnoceniStaveb(int kodVarianty, int kodVyrobniFaktury)
        {
            // Also stores the loaded variant in the shared field.
            varianta = modulAspeServer.modulAspeSpravce.VratVariantu(kodVarianty);
            // The procedure's first table must provide znacka, planovano, v_faktura, skutecnost,
            // proc1 and proc2, which are read and written below.
            DataSet dsRes = varianta.ProvedPrikazVracejiciData(string.Format("exec usp_ControlingVyhodnoceniStaveb {0},{1}", kodVarianty, kodVyrobniFaktury));
            DataSet dsKalk = varianta.Tisk_KV(varianta, true);
            for (int i = 0; i < dsRes.Tables[0].Rows.Count; i++)
            {
                // Looks up the KV print item with the same znacka. Apostrophes are doubled so the
                // value stays a valid literal in the Select filter.
                DataRow[] tmpRowArr = dsKalk.Tables["polozky"].Select("znacka = '" + dsRes.Tables[0].Rows[i]["znacka"].ToString().Replace("'", "''") + "'");
                if (tmpRowArr.Length > 0)
                {
                    // Only the first match is used. Rows without a match keep the planovano
                    // returned by the procedure.
                    dsRes.Tables[0].Rows[i]["planovano"] = tmpRowArr[0]["cena"];
                }
                
            }

            // Přepočítání položek %

            foreach (DataRow row in dsRes.Tables[0].Rows)
            {
                // Stored as ratios, not percentages, with 2 passed to Roundy.Round. Example:
                // v_faktura 50 and planovano 200 give 0.25. A zero plan yields 0 instead of
                // dividing. The casts need non-null decimals.
                row["proc1"] = (decimal)row["planovano"] == 0 ? 0 : Roundy.Round((decimal)row["v_faktura"] / (decimal)row["planovano"], 2);
                row["proc2"] = (decimal)row["planovano"] == 0 ? 0 : Roundy.Round((decimal)row["skutecnost"] / (decimal)row["planovano"], 2);
            }


            return dsRes;
        }


		//cenu za vypocty sice vedeme rekurzivni, ale v pripade pkv 5 uvazujeme pouze vetev objektove skladby a ne pkv 2
        //ceny pkv 1 a 2 nejsou u vypoctu controlingu nikdy prepocitany
        #region Diagram
        public DataSet VratDataProControlling(int k_varianta)
        {
            // One batch returns five tables in this order: the variant's invoice periods; its KV
            // pkv structure; invoiced items grouped per period, type, unit, znacka, price and
            // etapa; corrections with their actual periods; and v_kv_obdobi rows for the variant's
            // object etapas. For items, k_etapa is found by walking up from the item node
            // (k_typ_uzlu 15): two levels up if that node has k_typ_uzlu 12, otherwise three
            // levels up.
            string sql = @"select od, do from r_vyr_fak where k_varianta = {0}
                            order by od, do
                            
                            select kv.kod, kv.k_predch, kv.k_typ_pkv, t.znacka, t.nazev, t.k_ikona, kv.typ_vypoctu, t.typ_pkv
                            from c_kv_pkv kv
                            inner join r_zakazky_var v on v.k_kv = kv.k_kv
                            inner join c_kv_typy t on t.kod = kv.k_typ_pkv
                            where v.kod = {0}

                            select q.od, q.do, q.k_typ_pkv, q.k_mj, max(q.mj) as mj, q.znacka, max(q.nazev) as nazev, 
                                sum(q.mnozstvi) as mnozstvi, q.cena as jc, sum(round(q.mnozstvi * q.cena, 2)) as cena, q.k_etapa
                            from (select f.od, f.do, p.k_typ_pkv, p.k_mj, m.znacka as mj, p.znacka, p.nazev, 
                                p.mnozstvi, p.cena, case when str2.k_typ_uzlu = 12 then str2.k_vety else str3.k_vety end as k_etapa
                                from r_vyr_fak_pkv p
                                inner join r_vyr_fak f on f.kod = p.k_vyr_fak
                                left outer join c_mj m on m.kod = p.k_mj
                                inner join r_strom str_pol on str_pol.k_vety = p.k_polozka and str_pol.k_typ_uzlu = 15
                                inner join r_strom str1 on str1.kod = str_pol.k_predch
                                inner join r_strom str2 on str2.kod = str1.k_predch
                                inner join r_strom str3 on str3.kod = str2.k_predch
                                where f.k_varianta = {0}) q
                            group by q.od, q.do, q.k_typ_pkv, q.k_mj, q.znacka, q.cena, q.k_etapa
							order by q.od, q.do

                            select s.od, s.do, k.k_typ_pkv, k.k_mj, m.znacka as mj, k.znacka, k.nazev, k.mnozstvi, k.jc, k.castka, k.korekce, k.kod, k.k_etapa
                            from v_korekce k
                            inner join v_skutecnost s on s.kod = k.k_skutecnost
                            left outer join c_mj m on m.kod = k.k_mj
                            where s.k_varianta = {0}
							order by s.od, s.do

							select f.od, f.do, o.k_typ_pkv, o.cena, o.k_etapa
                            from v_kv_obdobi o
                            left outer join r_vyr_fak f on f.kod = o.k_vyr_fak
							where o.k_etapa in (select k_etapa_objektu from uf__var_objektova_skladba_1OBJ({0}, 0,  99))
							order by f.od, f.do";

            // Every {0} in the batch receives the same variant code.
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_varianta));

            // Invoicing is read from the variant itself unless its zakazka names a positive
            // k_varianta_vynos.
            int k_varianta_vynos = k_varianta;
            sql = @"select z.k_varianta_vynos from r_zakazky z
                    join r_zakazky_var v on v.k_zakazka = z.kod
                    where v.kod = {0}";
            object obj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sql, k_varianta));
            if (obj is int && (int)obj > 0)
                k_varianta_vynos = (int)obj;
            
			// Sums mnozstvi * joc of the recorded item quantities per invoice period and etapa,
			// with the same etapa derivation as the batch above.
			sql = @"select q.od, q.do, q.k_etapa, sum(round(q.mnozstvi * q.joc, 2)) as cena
					from (select f.od, f.do, z.mnozstvi, p.joc, case when str2.k_typ_uzlu = 12 then str2.k_vety else str3.k_vety end as k_etapa
						from z_polozky z
						join r_polozky p on z.k_polozka = p.kod
						join z_zjist_prot zp on z.k_zjist_protokol = zp.kod
						join r_vyr_fak f on zp.k_vyr_fak = f.kod
						join r_strom str_pol on str_pol.k_vety = z.k_polozka and str_pol.k_typ_uzlu = 15
						join r_strom str1 on str1.kod = str_pol.k_predch
						join r_strom str2 on str2.kod = str1.k_predch
						join r_strom str3 on str3.kod = str2.k_predch
						where f.k_varianta = {0}) q
					group by q.od, q.do, q.k_etapa
					order by q.od, q.do";
            // Runs against k_varianta_vynos, which can differ from the variant used for every
            // other table.
            DataSet dsYear = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_varianta_vynos));
            if (dsYear != null && dsYear.Tables.Count > 0)
            {
                dsYear.Tables[0].TableName = "fakturace";
                // Added as a copy, because a DataTable can belong to only one DataSet.
                ds.Tables.Add(dsYear.Tables[0].Copy());
            }
           
            //posunem etapy
            DataTable dtKVP = null;

            // One curve set is built per object of the variant's composition.
            sql = @"select kod_objektu, k_etapa_objektu from uf__var_objektova_skladba_1OBJ({0}, 0,  99)";
            dsYear = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_varianta));
            if (dsYear != null && dsYear.Tables.Count > 0)
            {
                KVP kvpFncs = new KVP();
                foreach (DataRow row in dsYear.Tables[0].Rows)
                {
                    // Parameters come from the procedure definition; the first receives the object
                    // code and the second 0.
                    SqlParameter[] prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VP_vrat_krivky");
                    prms[0].Value = (int)row["kod_objektu"];
                    prms[1].Value = 0;
                    DataSet dsKvp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VP_vrat_krivky", prms);

                    // Dates are shifted before grouping, so the split tables already carry the
                    // adjusted dates.
                    posunPocatecniDatumy(ref dsKvp);
                    // An empty filter passes all rows; the result holds one table per key group.
                    dsKvp = getDataForAddition("", dsKvp);

                    // Curve type 2 is relabelled as 1 before the groups are summed.
                    foreach (DataTable curKvp in dsKvp.Tables)
                        foreach (DataRow r in curKvp.Rows)
                            if ((int)r["typ_krivky"] == 2)
                                r["typ_krivky"] = 1;

                    DataSet tmpDs = null;
                    // Each group is copied without k_varianta and k_rstrom and accumulated into
                    // tmpDs. tmpDs.Tables[0] is read after the loop, so it must have been set by
                    // then.
                    foreach (DataTable curTable in dsKvp.Tables)
                    {
                        DataSet tmpDs3 = new DataSet();
                        tmpDs3.Tables.Add(curTable.Copy());
                        tmpDs3.Tables[0].Columns.Remove("k_varianta");
                        tmpDs3.Tables[0].Columns.Remove("k_rstrom");
                        kvpFncs.SectiKrivky(ref tmpDs, tmpDs3);
                    }

                    // The schema comes from the first object's result. Later rows are added by
                    // ItemArray, so they must keep the same column order.
                    if (dtKVP == null)
                        dtKVP = tmpDs.Tables[0].Clone();
                    foreach (DataRow row2 in tmpDs.Tables[0].Rows)
                    {
                        // Tags every summed curve row with the object's etapa so the diagram can
                        // tell objects apart.
                        row2["k_etapa"] = row["k_etapa_objektu"];
                        dtKVP.Rows.Add(row2.ItemArray);
                    }
                }
            }

            if (dtKVP != null)
            {
                dtKVP.TableName = "KVP";
                ds.Tables.Add(dtKVP.Copy());
            }
            // Marks all rows of every table as unchanged before returning.
            ds.AcceptChanges();

            return ds;
        }
        /// <summary>
        /// Zajišťuje stejné postupy jako u dodavatelské faktury a pomáhá s řazením
        /// </summary>
        /// <param name="sql">sql pro bližší určení filtru</param>
        /// <param name="dsSource">Vstupní data</param>
        private DataSet getDataForAddition(string sql, DataSet dsSource)
        {
            // Splits the source rows, filtered by sql and sorted by typ_krivky, typ_pkv, k_typ_pkv
            // and k_dodavatel, into consecutive tables named "0", "1" and so on. A new table
            // starts whenever any of the four keys changes. Example: keys (1,a), (1,a), (2,a) give
            // table "0" with two rows and table "1" with one.
            DataSet dsRes = new DataSet();
            DataTable dtRes = null;
            int tableName = 0;
            int row_typ_krivky = -1;
            int row_typ_pkv = -1;
            int row_typ_k_pkv = -1;
            int row_k_dodavatel = -1;
            // Only the first table of the source is read.
            foreach (DataRow row in dsSource.Tables[0].Select(sql, "typ_krivky, typ_pkv, k_typ_pkv, k_dodavatel"))
            {
                // Non-int values compare as -1, so rows with null keys fall into the same group.
                if (row_typ_krivky != ((row["typ_krivky"] is int) ? (int)row["typ_krivky"] : -1) ||
                    row_typ_pkv != ((row["typ_pkv"] is int) ? (int)row["typ_pkv"] : -1) ||
                    row_typ_k_pkv != ((row["k_typ_pkv"] is int) ? (int)row["k_typ_pkv"] : -1) ||
                    row_k_dodavatel != ((row["k_dodavatel"] is int) ? (int)row["k_dodavatel"] : -1))
                {
                    row_typ_krivky = ((row["typ_krivky"] is int) ? (int)row["typ_krivky"] : -1);
                    row_typ_pkv = ((row["typ_pkv"] is int) ? (int)row["typ_pkv"] : -1);
                    row_typ_k_pkv = ((row["k_typ_pkv"] is int) ? (int)row["k_typ_pkv"] : -1);
                    row_k_dodavatel = ((row["k_dodavatel"] is int) ? (int)row["k_dodavatel"] : -1);
                    // Clone copies the full source schema, including k_varianta and k_rstrom,
                    // which the caller removes later.
                    dtRes = dsSource.Tables[0].Clone();
                    dtRes.TableName = (tableName++).ToString();
                    dsRes.Tables.Add(dtRes);
                }
                DataRow dr = dtRes.NewRow();
                dr["typ_krivky"] = row["typ_krivky"];
                // The copy keeps typ_krivky, datum, fakt and head and blanks the three other
                // grouping keys.
                dr["k_typ_pkv"] = DBNull.Value;
                dr["typ_pkv"] = DBNull.Value;
                dr["k_dodavatel"] = DBNull.Value;
                dr["datum"] = row["datum"];
                dr["fakt"] = row["fakt"];
                dr["head"] = row["head"];
                dtRes.Rows.Add(dr);
            }
            return dsRes;
        }

        /// <summary>
        /// Moves datum back one day on every row with head = 0 in all tables. Calling it twice on
        /// the same data shifts twice. datum must be a non-null DateTime on those rows.
        /// </summary>
        private void posunPocatecniDatumy(ref DataSet ds)
        {
            //v KVP jsou datumy pocatecni posunuty o den zpatky
            foreach (DataTable dtTable in ds.Tables)
                foreach (DataRow row in dtTable.Select("head = 0"))
                    row["datum"] = ((DateTime)row["datum"]).AddDays(-1);
        }

        #endregion

        /// <summary>
        /// Loads the correction by kod, stores the new korekce value, then recomputes the derived
        /// rows of its skutecnost for the correction's etapa. An unknown kod changes nothing.
        /// </summary>
        public void NastavKorekci(int k_korekce, decimal newKorekce)
		{
			string sql = string.Format("select * from v_korekce where kod = {0}", k_korekce);
			DataSet dsKorekce = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
			if (dsKorekce != null && dsKorekce.Tables.Count > 0 && dsKorekce.Tables[0].Rows.Count > 0)
			{
				dsKorekce.Tables[0].Rows[0]["korekce"] = newKorekce;
				// The table is named after the database table before it is passed to
				// AktualizujVety.
				dsKorekce.Tables[0].TableName = "v_korekce";
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsKorekce);
				sql = @"select s.kod from v_skutecnost s
                        join v_korekce k on k.k_skutecnost = s.kod
                        where k.kod = {0}";
				object obj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sql, k_korekce));
				if (obj is int)
				{
					// A null k_etapa is passed as -1, which provedDopocetUcta turns into an is
					// null condition.
					provedDopocetUcta((int)obj, dsKorekce.Tables[0].Rows[0]["k_etapa"] is int ? (int)dsKorekce.Tables[0].Rows[0]["k_etapa"] : -1);
				}
			}
		}
        /// <summary>
        /// Přepočítá poslední větve
        /// </summary>
        /// <param name="k_skutecnost">Pokud není větev provedena předpokládá se radek z 6 pka</param>
        /// <param name="k_etapa">kód etapy - stavby včetně objektů</param>
        private void provedDopocetUcta(int k_skutecnost, int k_etapa)
        {
            
            // Loads the KV pkv structure of the variant that owns this skutecnost. Columns cena
            // and korekce are added next and filled from the sums below.
            string sql = @"select kv.kod, kv.k_predch, kv.k_typ_pkv, t.znacka, t.nazev, t.typ_pkv, kv.typ_vypoctu
                            from c_kv_pkv kv
                            inner join c_kv_typy t on t.kod = kv.k_typ_pkv
                            inner join r_zakazky_var v on v.k_kv = kv.k_kv
                            inner join v_skutecnost s on s.k_varianta = v.kod
                            where s.kod = {0}";
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_skutecnost));
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].Columns.Add(new DataColumn("cena", typeof(decimal)));
                ds.Tables[0].Columns.Add(new DataColumn("korekce", typeof(decimal)));
               
                // Per-type sums of mnozstvi * jc and of korekce for this skutecnost, limited to
                // one etapa or to rows with no etapa when k_etapa is -1.
                sql = @"select k_typ_pkv, sum(round((isnull(mnozstvi, 0) * isnull(jc, 0)), 2)) as cena, sum(round(isnull(korekce, 0), 2)) as korekce, k_etapa
                        from v_korekce where k_skutecnost = {0} and k_etapa ";
                if (k_etapa > -1)
                    sql += string.Format("= {0}", k_etapa);
                else
                    sql += "is null";
                sql += " group by k_typ_pkv, k_etapa";
                // k_etapa is already concatenated into the text, so Format only fills in the
                // skutecnost code.
                DataSet dsVypocty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_skutecnost));
                decimal cenaVn, korVn, cenaPrTr, korPrTr, cenaRozVp, korRozVp;
                cenaVn = korVn = cenaPrTr = korPrTr = cenaRozVp = korRozVp = 0;
                // Without any computed sums nothing is recalculated or written.
                if (dsVypocty != null && dsVypocty.Tables.Count > 0 && dsVypocty.Tables[0].Rows.Count > 0)
                {
                    //udelame soucty pro radky
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Types with no sums get 0, so every row holds non-null decimals before
                        // the branch roll-ups read them.
                        DataRow[] rowsVypoct = dsVypocty.Tables[0].Select(string.Format("k_typ_pkv = {0}", (int)row["k_typ_pkv"]));
                        if (rowsVypoct != null && rowsVypoct.Length > 0)
                        {
                            row["cena"] = rowsVypoct[0]["cena"];
                            row["korekce"] = rowsVypoct[0]["korekce"];
                        }
                        else
                        {
                            row["cena"] = 0;
                            row["korekce"] = 0;
                        }
                        // Captures the typ_pkv 2 totals. If several rows have that type, the last
                        // one wins.
                        if ((byte)row["typ_pkv"] == 2)
                        {
                            cenaVn = (decimal)row["cena"];
                            korVn = (decimal)row["korekce"];
                        }
                    }
                    //zjistime cenu prime tistricky
                    DataRow[] rowsPriTr = ds.Tables[0].Select("typ_pkv = 1");
                    if (rowsPriTr.Length > 0)
                    {
                        // -1 excludes nothing, so the whole branch is summed.
                        vyscitejVetev(rowsPriTr[0], -1);
                        cenaPrTr = (decimal)rowsPriTr[0]["cena"];
                        korPrTr = (decimal)rowsPriTr[0]["korekce"];
                        rowsPriTr = ds.Tables[0].Select("typ_pkv = 5");
                        if (rowsPriTr.Length > 0)
                        {
                            //od celkove ceny vyrobnich nakladu odectu vyrobni nadrezi
                            cenaRozVp = cenaVn - cenaPrTr;
                            korRozVp = korVn - korPrTr;
                            //a zjistime vypocet 6 pka
                            vyscitejVetev(rowsPriTr[0], 6);
                            decimal pom_cen = (decimal)rowsPriTr[0]["cena"];
                            decimal pom_kor = (decimal)rowsPriTr[0]["korekce"];
                            // The typ 5 row then receives the difference.
                            rowsPriTr[0]["cena"] = cenaRozVp;
                            rowsPriTr[0]["korekce"] = korRozVp;
                            //a zjistime cenu rozpracovane vyroby bez pdv
                            rowsPriTr = ds.Tables[0].Select("typ_pkv = 6");
                            if (rowsPriTr.Length > 0)
                            {
                                // The typ 6 row becomes the remainder that makes the typ 5 branch
                                // add up. Example: difference 400 and other children 150 give 250.
                                rowsPriTr[0]["cena"] = cenaRozVp - pom_cen;
                                rowsPriTr[0]["korekce"] = korRozVp - pom_kor;

                                //a ulozime do tabulky
                                DataSet dsNew = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("v_korekce");
                                dsNew.Tables[0].Rows.Clear();
                                foreach (DataRow row in ds.Tables[0].Rows)
                                {
                                    //zde ukladame vypocty ruznych radku tabulky
                                    if ((byte)row["typ_vypoctu"] == 2 && (byte)row["typ_pkv"] != 2 || (byte)row["typ_pkv"] == 6)
                                    {
                                        // Each old row is deleted at once, while the replacements
                                        // are inserted together after the loop.
                                        sql = @"delete from v_korekce where k_skutecnost = {0} and k_typ_pkv = {1} and k_etapa ";
                                        if (k_etapa > -1)
                                            sql += string.Format("= {0}", k_etapa);
                                        else
                                            sql += "is null";
                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format(sql, k_skutecnost, (int)row["k_typ_pkv"]), "v_korekce");
                                        DataRow rowNew = dsNew.Tables[0].NewRow();
                                        rowNew["k_skutecnost"] = k_skutecnost;
                                        rowNew["k_typ_pkv"] = row["k_typ_pkv"];
                                        rowNew["znacka"] = row["znacka"];
                                        rowNew["nazev"] = row["nazev"];
                                        rowNew["castka"] = row["cena"];
                                        // Stored as one unit at the computed price, so mnozstvi *
                                        // jc equals castka.
                                        rowNew["mnozstvi"] = 1;
                                        rowNew["jc"] = row["cena"];
                                        rowNew["korekce"] = row["korekce"];
                                        if (k_etapa > -1)
                                            rowNew["k_etapa"] = k_etapa;
                                        dsNew.Tables[0].Rows.Add(rowNew);
                                    }
                                }
                                if (dsNew.Tables[0].Rows.Count > 0)
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsNew.Tables[0], true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets cena and korekce of row to the sums of its children, computed bottom-up first.
        /// Children whose typ_pkv equals kVynech are skipped together with their whole subtree. A
        /// row without children keeps its own values. Included rows need non-null decimal cena and
        /// korekce.
        /// </summary>
        private void vyscitejVetev(DataRow row, int kVynech)
        {
            DataRow[] rows = row.Table.Select(string.Format("k_predch = {0}", (int)row["kod"]));
            if (rows.Length > 0)
            {
                decimal cen = 0;
                decimal kor = 0;
                foreach (DataRow row2 in rows)
                {
                    if ((byte)row2["typ_pkv"] != kVynech)
                    {
                        vyscitejVetev(row2, kVynech);
                        cen += (decimal)row2["cena"];
                        kor += (decimal)row2["korekce"];
                    }
                }
                row["cena"] = cen;
                row["korekce"] = kor;
            }
        }

        /// <summary>
        /// Procedura přepočítá ceny u pkv 5 a 6 v obdobích roku
        /// </summary>
        /// <param name="kVar">Kód varinaty</param>
        /// <param name="kVyrFak">Kód výrobní faktury</param>
        public static void NaplnCtrlObdobi(int kVar, int kVyrFak)
        { 
            //zjistime datum vystaveni posledni faktury
            DateTime dtPosledOdDo = DateTime.MinValue;
            // The cutoff date is the do date of the given invoice, or the variant's zahajeni when
            // kVyrFak is not positive. If it cannot be read, it stays MinValue and nothing is
            // written.
            object obj = null;
            string sql = string.Empty;
            
            if (kVyrFak > 0)
            {
                sql = "select do from r_vyr_fak where kod = {0}";
                obj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sql, kVyrFak));
                if (obj is DateTime)
                    dtPosledOdDo = (DateTime)obj;
            }
            else
            {
                sql = @"select zahajeni from r_zakazky_var where kod = {0}";
                obj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sql, kVar));
                if (obj is DateTime)
                    dtPosledOdDo = (DateTime)obj;
            }

            if (dtPosledOdDo > DateTime.MinValue)
            { 
                //zjistime kod pka 5 a 12
                sql = @"select kv.k_typ_pkv, t.typ_pkv
						from c_kv_pkv kv
                        inner join c_kv_typy t on t.kod = kv.k_typ_pkv
                        inner join r_zakazky_var v on v.k_kv = kv.k_kv
                        where v.kod = {0} and (t.typ_pkv = 1 or t.typ_pkv = 2)
						order by t.typ_pkv";
                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, kVar));
                // Exactly two rows are required: the typ 1 type goes into k_typ5 and the typ 2
                // type into k_typ12. Otherwise the method does nothing.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count == 2)
                {
                    int k_typ5 = (int)ds.Tables[0].Rows[0]["k_typ_pkv"];
                    int k_typ12 = (int)ds.Tables[0].Rows[1]["k_typ_pkv"];
                    //zjistime jak ma sestavu varinata
                    sql = @"select distinct kod_objektu, k_etapa_objektu from uf__var_objektova_skladba_1OBJ({0}, 0,  99)";
                    DataSet dsObj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, kVar));
                    if (dsObj != null && dsObj.Tables.Count > 0 && dsObj.Tables[0].Rows.Count > 0)
                    {
                        //projdeme sestavu
                        DataSet dsKVobd = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("v_kv_obdobi");
                        dsKVobd.Tables[0].TableName = "v_kv_obdobi";
                        dsKVobd.Tables[0].Rows.Clear();
                        foreach (DataRow rowObj in dsObj.Tables[0].Rows)
                        {
                            // Composition rows without an object code are skipped.
                            if (rowObj["kod_objektu"] != DBNull.Value)
                            {
                                //sectu plan
                                decimal cenaPlan = 0;
                                // Plan: sum of mnozstvi * joc over the items under the object. A
                                // null sum stays 0 because only a decimal result is taken.
                                sql = @"select sum(round(mnozstvi * joc, 2)) as cena
										from uf_nasledniky({0}, 15) n
										inner join r_polozky p on p.kod = n.k_vety";
                                obj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sql, (int)rowObj["kod_objektu"]));
                                if (obj is decimal)
                                    cenaPlan = (decimal)obj;

                                DataRow newR = dsKVobd.Tables[0].NewRow();
                                // Without an invoice, k_vyr_fak is not assigned on the new row.
                                if (kVyrFak > 0)
                                    newR["k_vyr_fak"] = kVyrFak;
                                newR["k_etapa"] = rowObj["k_etapa_objektu"];
                                newR["k_typ_pkv"] = k_typ12;
                                newR["cena"] = cenaPlan;
                                dsKVobd.Tables[0].Rows.Add(newR);

                                //uzavrena skladba je v poradku 
                                //nas zajima pouze proverena skladba, ale provedene upravy nevracime, jelikoz tento blok prepocitavame pouze pya KV 

                                //a ted sektu neuzavrenou skladu krat mnozstvo 
                                decimal cenaNUz = 0;
                                // Per item: ordered quantity, quantity drawn in protocols issued
                                // up to the cutoff, and unit price jnc.
                                sql = @"set dateformat mdy;
										
										select p.kod, p.mnozstvi, sum(case when zp.vystaveni <= '{1}' then isnull(z.mnozstvi,0) else 0 end) as mn_cerp, p.jnc
										from uf_nasledniky({0}, 15) n
										join r_polozky p on p.kod = n.k_vety
										left outer join z_polozky z on z.k_polozka = p.kod
										left outer join z_zjist_prot zp on zp.kod = z.k_zjist_protokol
										group by p.kod, p.mnozstvi, p.jnc";
                                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, (int)rowObj["kod_objektu"], dtPosledOdDo.ToString("d", System.Globalization.DateTimeFormatInfo.InvariantInfo)));
                                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                {
                                    foreach (DataRow row in ds.Tables[0].Rows)
                                        cenaNUz += Znacky.Round5(((decimal)row["mnozstvi"] - (decimal)row["mn_cerp"]) * (decimal)row["jnc"], 2);
                                }

                                //skutecnost
                                sql = @"set dateformat mdy;
										
										select sum(round(k.mnozstvi * k.jc, 2)) as cena
										from v_korekce k
										inner join v_skutecnost s on s.kod = k.k_skutecnost
										where k.k_etapa = {0} and s.do <= '{1}'";
                                // Adds the actual value of the etapa's corrections up to the
                                // cutoff. Only mnozstvi * jc is summed here; the korekce column is
                                // not included.
                                obj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sql, (int)rowObj["k_etapa_objektu"], dtPosledOdDo.ToString("d", System.Globalization.DateTimeFormatInfo.InvariantInfo)));
                                if (obj is decimal)
                                    cenaNUz += (decimal)obj;

                                newR = dsKVobd.Tables[0].NewRow();
                                if (kVyrFak > 0)
                                    newR["k_vyr_fak"] = kVyrFak;
                                newR["k_etapa"] = rowObj["k_etapa_objektu"];
                                // The second row for each object carries the type held in k_typ5.
                                newR["k_typ_pkv"] = k_typ5;
                                newR["cena"] = cenaNUz;
                                dsKVobd.Tables[0].Rows.Add(newR);
                            }
                        }

                        if (dsKVobd.Tables[0].Rows.Count > 0)
                        {
                            //smazat byvale radky v tabulce
                            foreach (DataRow row in dsKVobd.Tables[0].Rows)
                            {
                                // Old rows are deleted per invoice (or null invoice), etapa and
                                // type, so only the combinations being rewritten are replaced.
                                // k_etapa must be a non-null int.
                                if (row["k_vyr_fak"] is int)
                                {
                                    sql = "delete from v_kv_obdobi where k_vyr_fak = {0} and k_etapa = {1} and k_typ_pkv = {2}";
                                    obj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sql, (int)row["k_vyr_fak"], (int)row["k_etapa"], (int)row["k_typ_pkv"]));
                                }
                                else
                                {
                                    sql = "delete from v_kv_obdobi where k_vyr_fak is null and k_etapa = {0} and k_typ_pkv = {1}";
                                    obj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sql, (int)row["k_etapa"], (int)row["k_typ_pkv"]));
                                }
                            }

                            //ulozit do databaze
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsKVobd);
                        }
                    }
                }
            }
        }
    }
}
