/*
 * Serves the VP plan data: it reads overview, stage, subdelivery, curve and drawdown data as
 * DataSets, runs the VP stored procedures that recompute plans, and writes grid edits back. Every
 * database call goes through modulAspeServer.modulAspeSpravce.AspeTabulky. Most calls send SQL
 * text built with string.Format, and the rest call stored procedures whose parameters are fetched
 * by name and then filled by position. Methods that accept several codes call their single-code
 * versions in a loop and fold each result into the first one with sectiSubdodavky, sectiCerpani or
 * KVP.SectiKrivky. Long-running batches raise the shared timeout and reset it in a finally block.
 * ProvedPosun groups its writes in one transaction, and every exit path either confirms or cancels
 * it.
 */
using System;
using System.Data;
using System.Collections;
using AspeServer;
using AspeServer.Interface;
using System.Data.SqlClient;
using ADHelper;
using AspeShared;
using AspeSdilene.Enums;
using System.Collections.Generic;

namespace AspeServer.Jadro
{
	public partial class modulVyrobniPlan : Modul, ImodulVyrobniPlan
	{
		const MODULY _modul = MODULY.M_IVyrobniPlan;

		#region Konstruktor

		/// <summary>
		/// Passes the module identifier to the Modul base; it is the same value held in _modul.
		/// </summary>
		public modulVyrobniPlan() : base(MODULY.M_IVyrobniPlan) { }

		#endregion

		#region Prehled variant

		/// <summary>
		/// Loads the overview in one batch. Table 0 holds the units from c_utvary. Table 1 holds
		/// one row per order whose typ_stav is not 3, joined to its costing variant
		/// (k_varianta_naklad, or k_var_zakl when that is null) and to that variant's tree node.
		/// The two procedure calls and the final vp_alones query add further result sets after
		/// these. zapis and cteni come back as a constant 1 and are replaced per row below.
		/// </summary>
		public DataSet VratDataProPrehled()
		{
			#region Prikaz
			// rozp_dod is non-null only for variants whose tree node appears in
			// uf_VP_nerozpisaneDod(null); the distinct subquery gives at most one match per node,
			// so the left join cannot duplicate order rows.
			string sql =
				@"select kod, k_predch, k_uroven, znacka, nazev from c_utvary 

							select z.kod as k_zak, v.kod as k_var, z.znacka, z.nazev, z.k_provadi, z.typ_stav, 
							s.kod as k_rstrom, v.typ_varianty, v.zahajeni, v.dokonceni, v.typ_ceny, v.typ_hgm, 
							isnull(v.koef_uspechu, 1) as koef_uspechu, v.typ_stav as typ_stav_var, v.k_kv,
							isnull(z.k_odberCi, -1) as k_odberCi, isnull(z.teldarel_tah_poradi,0) as teldarel_tah_poradi,
							1 as zapis,
							1 as cteni,
							x.k_varianta_rstrom as rozp_dod
							from r_zakazky z 
							inner join r_zakazky_var v on isnull(z.k_varianta_naklad, z.k_var_zakl) = v.kod
							inner join r_strom s on v.kod = s.k_vety and s.k_typ_uzlu = 11
							left outer join (
											select distinct 
													k_varianta_rstrom
												from uf_VP_nerozpisaneDod(null)
											) x on x.k_varianta_rstrom = s.kod 
							where not(z.typ_stav = 3)

							exec usp_VP_vrat_soucty_krivek null, 4, 1

							exec usp_VP_vrat_kolize_krivek null, 4

                            select distinct typ, k_varianta, mesic, rok from vp_alones";
			#endregion

			DataSet ds = null;
                    // The timeout is raised to 3600 only around this batch. The finally block
                    // resets it even when the query throws, so later commands on the shared
                    // manager do not keep the long value.
                    modulAspeServer.modulAspeSpravce.TimeOutNastav(3600);
                    try
			{
				ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
			}
			finally
			{
                        modulAspeServer.modulAspeSpravce.TimeOutReset();
                    }
			//ulozeni prav pro grid
			if (ds != null && ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
			{
				PRAVA_VARIANTY[] prava; 
				// Rights are looked up once per order row, for the current user on that row's
				// variant. Each flag becomes 1 when the matching right is in the returned array,
				// else 0; an array holding only cteni gives zapis 0 and cteni 1. A result with no
				// order rows is returned as loaded.
				foreach(DataRow dr in ds.Tables[1].Rows)
				{
					prava = modulAspeServer.modulAspeSpravce.VratPravaPracovnika((int)dr["k_var"], TYP_UZLU.varianta, modulAspeServer.modulAspeSpravce.KodAktualnihoUzivatele);
					dr["zapis"] = Array.IndexOf(prava, PRAVA_VARIANTY.zapis) > -1 ? 1 : 0;
					dr["cteni"] = Array.IndexOf(prava, PRAVA_VARIANTY.cteni) > -1 ? 1 : 0;
				}
			}

			return ds;
		}

		#endregion

		#region Dodatky VP

		/// <summary>
		/// Loads the stage view for one variant tree node. It returns the node's descendants from
		/// uf_Nasledniky(k_rstrom, 12) joined to r_etapy_var, with rozp_dod set for stages found in
		/// uf_VP_nerozpisaneDod for that node. The curve sums and collisions for the same node
		/// follow, and finally the vp_alones rows of the variant the node points at. That last
		/// query matches only when the node has k_typ_uzlu 11; otherwise its set is empty.
		/// </summary>
		public DataSet VratDataProStavbu(int k_rstrom)
		{
			string sql = @"select o.kod, s.kod as k_rstrom, s.k_predch, o.znacka, o.nazev, o.zahajeni, o.dokonceni, o.k_typ_pkv, o.k_dodavatel,
							x.k_etapa as rozp_dod
							from dbo.uf_Nasledniky({0},12) s
							inner join r_etapy_var o on o.kod = s.k_vety
							left outer join (
											select distinct
													k_etapa
												from uf_VP_nerozpisaneDod({0})
											) x on x.k_etapa = o.kod 
							
							exec usp_VP_vrat_soucty_krivek {0}, 3, 1

							exec usp_VP_vrat_kolize_krivek {0}, 1

                            select a.typ, a.k_etapa, a.mesic, a.rok
                            from r_strom s
                            inner join vp_alones a on a.k_varianta = s.k_vety
                            where s.kod = {0} and s.k_typ_uzlu = 11";
			// Every {0} placeholder receives the same node code.
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_rstrom));
		}
		
		/// <summary>
		/// Returns the raw rows of uf_VP_nerozpisaneDod for one node; VratDataProPrehled and
		/// VratDataProStavbu use the same function only to flag variants or stages that have such
		/// rows.
		/// </summary>
		public DataSet VratNerozpisaneDodatkyNaStavbe(int k_rstrom_var)
		{
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("select * from uf_VP_nerozpisaneDod({0})", k_rstrom_var));
		}
		#endregion

		#region Subdodavky
		/// <summary>
		/// Metoda pro načtení subdodávek k rozpadové struktuře
		/// </summary>
		/// <param name="kontrola">False - aktualizuj VP, True - nic neaktualizuj</param>
		public DataSet VratDataProSubdodavky(object k_utvar, object k_rstrom, object k_typ_uzlu, object kod, bool kontrola)
		{
			// Parameters are fetched from the procedure's definition and filled by index, so the
			// five assignments must follow the procedure's parameter order; the object arguments
			// are passed through unchanged.
			SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VP_VratDataProSubdodavky");
			sp[0].Value = k_utvar;
			sp[1].Value = k_rstrom;
			sp[2].Value = k_typ_uzlu;
			sp[3].Value = kod;
			sp[4].Value = kontrola;

			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VP_VratDataProSubdodavky", sp);
		}
		/// <summary>
		/// Metoda pro načtení nc, oc, celkové výše % cen podle typu PKV
		/// </summary>
		/// <param name="k_kv">kalkulační vstup</param>
		/// <param name="k_rstrom">položka rozpadové struktury</param>
		public DataSet VratDataProSubdodavky(int k_kv, int k_rstrom, bool kontrola)
		{
			// Builds the subdelivery view for costing input k_kv and tree node k_rstrom, and
			// callers index the result by position. Table 0 holds nc and oc (cena_kc) of the node,
			// and table 1 the PKV types of the input with typ_pkv 3 or 4. Table 2 holds the
			// top-level subdeliveries, named from c_partneri for typ_pkv 3 and from c_utvary for
			// typ_pkv 4. Table 3 holds the monthly curve sums, and table 4 the suppliers from
			// usp_VP_ZP_dodavatele.
			string sql = @"create table #tbCeny (kod int, k_predch int, k_vety int, suma decimal, nc decimal, dph decimal, cena_kc decimal, dph_mena decimal)
							insert into #tbCeny exec usp_soucetcenrstrom {1}
							select nc, cena_kc as oc from #tbCeny where kod = {1}
							drop table #tbCeny
							
							select t.znacka,t.nazev,p.k_typ_pkv,t.typ_pkv,t.k_ikona 
							from c_kv_typy t
							inner join c_kv_pkv p on p.k_typ_pkv = t.kod and p.typ_vypoctu = 0
							where p.k_kv = {0} and (t.typ_pkv = 3 or t.typ_pkv = 4)
							
							create table #tbSub (kod int, k_predch int, k_typ_pkv int, k_dodavatel int, uroven_kod int, kategorie int, jc decimal, zahajeni datetime, dokonceni datetime)
							exec usp_SoucSubdodavatelu {1}, 0, '#tbSub'
							select s.*, case k.typ_pkv when 3 then p.znacka when 4 then u.znacka end as znacka, case k.typ_pkv when 3 then p.nazev when 4 then u.nazev end as nazev 
							from #tbSub s
							inner join c_kv_typy k on k.kod = s.k_typ_pkv
							left outer join c_partneri p on p.kod = s.k_dodavatel
							left outer join c_utvary u on u.kod = s.k_dodavatel
							where s.k_predch is null
							drop table #tbSub
							
							exec usp_VP_vrat_soucty_krivek {1}, 1, {2}, 1

                            exec usp_VP_ZP_dodavatele {1}";

			// kontrola becomes 1 or 0 for the third argument of usp_VP_vrat_soucty_krivek, and one
			// Format call fills every placeholder.
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_kv, k_rstrom, kontrola ? 1 : 0));
            // The sql variable is reused here as a DataTable.Select filter on supplier and PKV
            // type.
            sql = "k_dodavatel = {0} and k_typ_pkv = {1}";

            // Each supplier and type pair from table 4 with no subdelivery row in table 2 gets an
            // added row with jc 0, so that supplier still appears in the list. For example,
            // supplier 12 with type 3 returned by usp_VP_ZP_dodavatele but absent from #tbSub
            // shows up with a zero price. The other columns of the added row keep their defaults.
            foreach (DataRow dr in ds.Tables[4].Rows)
            {
                if (ds.Tables[2].Select(string.Format(sql, (int)dr["k_dodavatel"], (int)dr["k_typ_pkv"])).Length == 0)
                {
                    DataRow drT2 = ds.Tables[2].NewRow();
                    drT2["k_dodavatel"] = dr["k_dodavatel"];
                    drT2["k_typ_pkv"] = dr["k_typ_pkv"];
                    drT2["znacka"] = dr["znacka"];
                    drT2["nazev"] = dr["nazev"];
                    drT2["jc"] = 0;
                    ds.Tables[2].Rows.Add(drT2);
                }
            }
			return ds;
		}

		/// <summary>
		/// Each element of alKody must be an int array whose item 0 is the costing input and item 1
		/// the tree node. The per-pair results are merged in list order, and an empty list returns
		/// null.
		/// </summary>
		public DataSet VratDataProSubdodavky(ArrayList alKody, bool kontrola)
		{
			DataSet ds = null;
			DataSet dsAdd;
			foreach (int[] kod in alKody)
			{
				dsAdd = VratDataProSubdodavky(kod[0], kod[1], kontrola);
				sectiSubdodavky(ref ds, dsAdd);
			}
			return ds;
		}

		/// <summary>
		/// Merges dsAdd into dsResult, table by table, in the layout produced by the single-pair
		/// VratDataProSubdodavky. The first call only stores a copy. Later calls add nc and oc of
		/// row 0, add PKV types not yet present, and merge subdelivery and monthly curve rows by
		/// key; table 4 is left untouched.
		/// </summary>
		private void sectiSubdodavky(ref DataSet dsResult, DataSet dsAdd)
		{
			if (dsResult == null)
			{
				// A copy is stored so that later merges change dsResult without altering the
				// dataset returned for the first pair.
				dsResult = dsAdd.Copy();
				return;
			}
			//součet nc, cena_kc
			dsResult.Tables[0].Rows[0]["nc"] = (decimal)dsResult.Tables[0].Rows[0]["nc"] + (decimal)dsAdd.Tables[0].Rows[0]["nc"];
			dsResult.Tables[0].Rows[0]["oc"] = (decimal)dsResult.Tables[0].Rows[0]["oc"] + (decimal)dsAdd.Tables[0].Rows[0]["oc"];
			//součet názvů PKV
			DataRow[] drs;
			string where;
			foreach (DataRow dr in dsAdd.Tables[1].Rows)
			{
				where = "k_typ_pkv = " + (int)dr["k_typ_pkv"];
				drs = dsResult.Tables[1].Select(where);
				if (drs.Length == 0)
				{
					// ItemArray copies the values, because a row that belongs to dsAdd's table
					// cannot be added to another table.
					dsResult.Tables[1].Rows.Add(dr.ItemArray);
				}
			}
			//součet subdodávek
			foreach (DataRow dr in dsAdd.Tables[2].Rows)
			{
				where = "k_typ_pkv = " + (int)dr["k_typ_pkv"];
				where += dr["k_dodavatel"] is int ? " and k_dodavatel = " + (int)dr["k_dodavatel"] : " and k_dodavatel is null";
				// A subdelivery is matched on PKV type plus supplier, and a null supplier matches
				// only another null supplier.
				drs = dsResult.Tables[2].Select(where);
				if (drs.Length == 0)
				{
					dsResult.Tables[2].Rows.Add(dr.ItemArray);
				}
				else 
				{
					// On a match the unit prices add up, and the date range widens to the earlier
					// start and the later end, each only when both sides hold a date. For example,
					// jc 100 starting in month 3 plus jc 50 starting in month 1 gives jc 150
					// starting in month 1.
					drs[0]["jc"] = (decimal)drs[0]["jc"] + (decimal)dr["jc"];
                    if (drs[0]["zahajeni"] is DateTime && dr["zahajeni"] is DateTime && (DateTime)drs[0]["zahajeni"] > (DateTime)dr["zahajeni"]) drs[0]["zahajeni"] = dr["zahajeni"];
                    if (drs[0]["dokonceni"] is DateTime && dr["dokonceni"] is DateTime && (DateTime)drs[0]["dokonceni"] < (DateTime)dr["dokonceni"]) drs[0]["dokonceni"] = dr["dokonceni"];
				}
			}
			//součet KV po měsících
			foreach (DataRow dr in dsAdd.Tables[3].Rows)
			{
				//typ subdodávky
				where = dr["k_typ_pkv"] is int ? "k_typ_pkv = " + (int)dr["k_typ_pkv"] : "k_typ_pkv is null";
				where += " and typ_krivky = " + (int)dr["typ_krivky"];
				where += dr["k_dodavatel"] is int ? " and k_dodavatel = " + (int)dr["k_dodavatel"] : " and k_dodavatel is null";
				//datum
				where += " and mesic = " + (int)dr["mesic"] + " and rok = " + (int)dr["rok"];
				// Curve rows match on PKV type, curve type, supplier, month and year, and a null
				// type or supplier matches only null. A match adds castka; otherwise the row is
				// appended.
				drs = dsResult.Tables[3].Select(where);
				if (drs.Length == 0)
				{
					dsResult.Tables[3].Rows.Add(dr.ItemArray);
				}
				else
				{
					drs[0]["castka"] = (decimal)drs[0]["castka"] + (decimal)dr["castka"];
				}
			}
		}
		#endregion

		#region Křivky
		/// <summary>
		/// Returns the curve set of usp_VP_vrat_krivku for a node or unit; the three values are
		/// assigned by parameter position and passed through unchanged.
		/// </summary>
		public DataSet VratDataProKVP(object k_rstrom, object k_utvar, bool aktualizace)
		{
			SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VP_vrat_krivku");

			sp[0].Value = k_rstrom;
			sp[1].Value = k_utvar;
			sp[2].Value = aktualizace;

			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VP_vrat_krivku", sp);
		}
		/// <summary>
		/// Metoda pro načtení křivky jetého variantního plánu nebo součtu variantních plánů na danou položku rozpadové struktury
		/// </summary>
		/// <param name="k_rstrom">Položka rozpadové struktury (var./eta.)</param>
		/// <param name="kontrola">False - aplikuje se i kontrola VP před načtením; True - neaplikuje se</param>
		/// <param name="aktualizace">Povolení aktualizace VP pokud nenajde variantu - bude na jeden pokus</param>
		public DataSet VratDataProKVP(int k_rstrom, bool kontrola, bool aktualizace)
		{
			// Loads the curves of one tree node with usp_VP_vrat_krivky, with kontrola sent as 1
			// or 0. The aktualizace flag is consulted only when nothing is found.
			SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VP_vrat_krivky");

			sp[0].Value = k_rstrom;
			sp[1].Value = kontrola ? 1 : 0;

			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VP_vrat_krivky", sp);

            // The start dates are moved before summing, so the combined curve carries the shifted
            // dates.
            posunPocatecniDatumy(ref ds);

            DataSet dsT;
            DataSet dsN = null;
            KVP kvp = new KVP(VratAktualniTA());
            // Each returned table is copied into its own dataset, stripped of k_varianta, k_etapa
            // and k_rstrom, and folded into dsN, which starts as null and is passed by ref. Every
            // table must have those three columns, or Remove throws.
            foreach (DataTable dt in ds.Tables)
            {
                dsT = new DataSet();
                dsT.Tables.Add(dt.Copy());
                dsT.Tables[0].Columns.Remove("k_varianta");
                dsT.Tables[0].Columns.Remove("k_etapa");
                dsT.Tables[0].Columns.Remove("k_rstrom");
                kvp.SectiKrivky(ref dsN, dsT);
            }
            kvp = null;
            
            // An empty result is null, a dataset with no tables, or one whose first table has no
            // rows.
            if (dsN == null || (dsN.Tables.Count < 1 || (dsN.Tables.Count > 0 && dsN.Tables[0].Rows.Count < 1)))
			{
				//pokud nejsou nacteny krivky, provede se aktualizace VP
				if (aktualizace) 
				{
					// With aktualizace set, the node's VP is recomputed with kontrola 1 and the
					// load repeats once with aktualizace false, so the recursion stops after one
					// retry. Without it the method returns null.
					AktualizujData(k_rstrom, -1, 1);
					return VratDataProKVP(k_rstrom, kontrola, false);
				}
				else
					return null;
			}
                
			return dsN;

		}
		/// <summary>
		/// Sums the curves of several nodes. Each node is loaded with aktualizace true, so a node
		/// without curves triggers its own update and retry before summing. If the sum is still
		/// empty, a full update runs and the whole load repeats once with aktualizace false; an
		/// empty array takes this path too and ends in null.
		/// </summary>
		public DataSet VratDataProKVP(int[] kody, bool kontrola, bool aktualizace)
		{
			DataSet ds;
			DataSet ds2 = null;


			KVP kvp = new KVP(VratAktualniTA());

			foreach (int kod in kody)
			{
				ds = VratDataProKVP(kod, kontrola, true);
				kvp.SectiKrivky(ref ds2, ds);
			}
			kvp = null;

			if (ds2 == null || (ds2.Tables.Count < 1 || (ds2.Tables.Count > 0 && ds2.Tables[0].Rows.Count < 1)))
			{
				//pokud jsou křivky nenačteny, provede se aktualizace VP
				if (aktualizace) 
				{
					// Passing -1 for both codes leaves the node and unit parameters of
					// usp_VP_aktualizuj unset.
					AktualizujData(-1, -1, 1);
					return VratDataProKVP(kody, kontrola, false);
				}
				else
					return null;
			}
			return ds2;

		}

        /// <summary>
        /// Při načítání výchozí krivky se posouvají počáteční datumy o den dozadu, aby nebyla krivka o den později v porovnání s odpovídajícím dodatkem
        /// </summary>
        private void posunPocatecniDatumy(ref DataSet ds)
        {
            // Only rows with head 0 move, each one day earlier, so day 15 becomes day 14. Every
            // table must have head and datum columns.
            foreach (DataTable dt in ds.Tables)
            {
                foreach (DataRow dr in dt.Select("head = 0"))
                {
                    dr["datum"] = ((DateTime)dr["datum"]).AddDays(-1);
                }
            }
        }

		/// <summary>
		/// Vrací data čerpání ke dni.
		/// </summary>
		/// <param name="k_rstrom">Položka rozpadové struktury</param>
		public DataSet VratCerpani(int k_rstrom)
		{
			SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VP_vrat_cerpani_kdatu");

			sp[0].Value = k_rstrom;
			// The cut-off is the server's current date without a time part.
			sp[1].Value = DateTime.Today;

			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VP_vrat_cerpani_kdatu", sp);
		}

		public DataSet VratCerpani(int[] kody)
		{
			DataSet ds = null;
			DataSet dsAdd;

			// Drawdown is loaded per node and merged with sectiCerpani; an empty array returns
			// null.
			foreach (int kod in kody)
			{
				dsAdd = VratCerpani(kod);
				sectiCerpani(ref ds, dsAdd);
			}
			return ds;
		}

		/// <summary>
		/// Merges drawdown rows from table 0 of dsAdd into dsResult. The first call stores a copy,
		/// and later rows are matched by curve type.
		/// </summary>
		private void sectiCerpani(ref DataSet dsResult, DataSet dsAdd)
		{

			if (dsResult == null)
			{
				dsResult = dsAdd.Copy();
				return;
			}

			foreach (DataRow dr in dsAdd.Tables[0].Rows)
			{
				int typ_krivky = (int)dr["typ_krivky"];
				string where = string.Format("typ_krivky = {0}", typ_krivky);
				// Only curve type 2 is split by PKV type and supplier, with a null supplier
				// matching only null. Every other type collapses into one row per type, so two
				// type 1 rows with cerpano 10 and 5 give one row with 15.
				if (typ_krivky == 2)
				{
					where += string.Format(" and k_typ_pkv = {0}", (int)dr["k_typ_pkv"]);
					if (dr["k_dodavatel"] is int)
						where += string.Format(" and k_dodavatel = {0}", (int)dr["k_dodavatel"]);
					else
						where += " and k_dodavatel is null";
				}

				DataRow[] drs = dsResult.Tables[0].Select(where);
				if (drs.Length == 0)
				{
					// A new row copies only the three key columns and cerpano; other columns keep
					// their defaults.
					DataRow drN = dsResult.Tables[0].NewRow();
					drN["typ_krivky"] = dr["typ_krivky"];
					drN["k_typ_pkv"] = dr["k_typ_pkv"];
					drN["k_dodavatel"] = dr["k_dodavatel"];
					drN["cerpano"] = dr["cerpano"];
					dsResult.Tables[0].Rows.Add(drN);
				}
				else
				{
					drs[0]["cerpano"] = (decimal)drs[0]["cerpano"] + (decimal)dr["cerpano"];
				}
			}
		}

		#endregion

		#region Kolize variant

		public DataSet VratKolizeKrivek()
		{
			// With no node given, the procedure is called with display type 2.
			return VratKolizeKrivek(-1, 2);
		}

		public DataSet VratKolizeKrivek(int k_rstrom)
		{
			// For a single node the display type is 1.
			return VratKolizeKrivek(k_rstrom, 1);
		}

		public DataSet VratKolizeKrivek(int k_rstrom, int typ_zobrazeni)
		{
			SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VP_vrat_kolize_krivek");

			// A code of 0 or less leaves the node parameter unset.
			if (k_rstrom > 0)
				sp[0].Value = k_rstrom;

			sp[1].Value = typ_zobrazeni;

			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VP_vrat_kolize_krivek", sp);
		}

		#endregion

		#region Aktualizace VP

		/// <summary>
		/// Reads typ_obdobi_cerpani of the order that owns the variant. The result is true only
		/// when the value comes back as a byte equal to 2; no row, a null or any other type gives
		/// false.
		/// </summary>
		public bool JeVariantaProControlling(int k_varianta)
		{
			string sql = @"select typ_obdobi_cerpani from r_zakazky z
                            inner join r_zakazky_var v on v.k_zakazka = z.kod
                            where v.kod = {0}";

			object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sql, k_varianta));
			return (o is byte && (byte)o == 2);
		}
		/// <summary>
		/// Provede aktualizaci VP a příslušných křivek.
		/// </summary>
		/// <param name="k_rstrom">Referuje na konkrétní variantu nebo etapu na rozp. struktuře</param>
		/// <param name="k_utvar">Referuje na konkrétní útvar</param>
		/// <param name="kontrola">0 - pouze aktualizuje krivky a VP, 1 - provede kontrolu dat a poté aktualizaci, 2 - provede reset chybových stavů a poté provede všechny předchozí krok</param>
		public void AktualizujData(int k_rstrom, int k_utvar, int kontrola)
		{
			// A positive node code takes precedence and the unit is then ignored; when neither is
			// positive, both stay unset. The same long timeout as the overview uses is set around
			// the call and reset in finally.
			SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VP_aktualizuj");

			if (k_rstrom > 0)
			{
				sp[0].Value = k_rstrom;
			} 
			else if (k_utvar > 0)	//pokud cisle strom neexistuje, aktualizuje se utvar
			{
				sp[1].Value = k_utvar;
			}
			sp[2].Value = kontrola;
			modulAspeServer.modulAspeSpravce.TimeOutNastav(3600);
			try
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VP_aktualizuj", sp);
			}
			finally
			{
				modulAspeServer.modulAspeSpravce.TimeOutReset();
			}
		}

		#endregion

		#region Subdodavky

		/// <summary>
		/// Smaze konkretniho dodavatele pro danou subdodavku (pokud existuje)
		/// </summary>
		public void SmazDodavatele(TypCeny_Varianta typCeny, int kod, int k_typ_pkv, int k_dodavatel)
		{
			// For typCeny varianta the subdelivery rows live in vp_zak_subd with curves in
			// r_vp_popis_krivky_var_subd, and the owner column is k_varianta. Otherwise the tables
			// are vp_eta_subd and r_vp_popis_krivky_eta_subd, and the owner column is k_etapa. A
			// supplier of 0 or less looks for the row with a null supplier.
			string subdTable = typCeny == TypCeny_Varianta.varianta ? "vp_zak_subd" : "vp_eta_subd";
			string krivkaTable = typCeny == TypCeny_Varianta.varianta ? "r_vp_popis_krivky_var_subd" : "r_vp_popis_krivky_eta_subd";
			string sql = @"select kod from {0}";
			sql += " where k_typ_pkv = {1}";
			sql += typCeny == TypCeny_Varianta.varianta ? " and k_varianta = {2}" : " and k_etapa = {2}";
			sql += k_dodavatel > 0 ? string.Format(" and k_dodavatel = {0}", k_dodavatel) : " and k_dodavatel is null";

			object a = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sql, subdTable, k_typ_pkv, kod));
			// Nothing is deleted unless the lookup returns an int code. Deletion runs child-first:
			// curve rows that reference the subdelivery, then rows whose k_predch is the
			// subdelivery, then the row itself.
			if (a is int)
			{
				//smazat krivky
				sql = @"delete from {0} where k_{1} = {2}";
				// The curve table's reference column is k_ followed by the subdelivery table name,
				// for example k_vp_zak_subd.
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format(sql, krivkaTable, subdTable, (int)a), krivkaTable);
				//zjistit predchudce prvku
				sql = @"select kod from {0} where k_predch = {1}";
				DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, subdTable, (int)a));
				//smazat predchudce
				sql = @"delete from {0} where kod = {1}";
				if (ds != null && ds.Tables.Count > 0)
				{
					// Rows that have this subdelivery as k_predch are deleted one by one by code.
					// The k_predch delete that follows then removes any that remain before the row
					// itself goes.
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format(sql, subdTable, (int)dr["kod"]), subdTable);
					}
				}
				//smazat dodavatele
				sql = @"delete from {0} where k_predch = {1}";
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format(sql, subdTable, (int)a), subdTable);
				sql = @"delete from {0} where kod = {1}";
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format(sql, subdTable, (int)a), subdTable);
			}
		}
		/// <summary>
		/// Založení dodavatele pro danou subdodávku
		/// </summary>
		/// <returns>Kód nově založeného dodavatele</returns>
		public int ZalozDodavatele(TypCeny_Varianta typCeny, int kod, int k_typ_pkv, int k_dodavatel, decimal jc, DateTime dtZahajeni, DateTime dtDokonceni)
		{
			// Returns -1 when no default row is produced or the insert returns no key.
			int result = -1;

			//default vetu
			string subdTable = typCeny == TypCeny_Varianta.varianta ? "vp_zak_subd" : "vp_eta_subd";
			// The default row supplies the values of columns that are not set below.
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(subdTable);

			if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				DataRow dr = ds.Tables[0].Rows[0];
				//nastavit hodnoty
				if (typCeny == TypCeny_Varianta.varianta) 
				{
					dr["k_varianta"] = kod; 
				}
				else 
				{
					dr["k_etapa"] = kod;
				}
				dr["k_typ_pkv"] = k_typ_pkv;
				// A supplier of 0 or less leaves the default value in k_dodavatel.
				if (k_dodavatel > 0) 
				{
					dr["k_dodavatel"] = k_dodavatel;
				}
				dr["jc"] = jc;
				dr["zahajeni"] = dtZahajeni;
				dr["dokonceni"] = dtDokonceni;
				//zalozit
				int[] kody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds.Tables[0], true);
				// The first returned key is the code of the new row.
				if (kody.Length != 0) result = kody[0];
			}
			return result;
		}
		/// <summary>
		/// Úprava dodavatele pro danou subdodávku
		/// </summary>
		public void ZmenDodavatele(TypCeny_Varianta typCeny, int kod, int k_typ_pkv, int k_dodavatel_puv, int k_dodavatel_novy, decimal jc, DateTime dtZahajeni, DateTime dtDokonceni)
		{
			// The update is built as text, so numbers and dates are formatted independently of the
			// current culture. jc uses '.' as its decimal separator, so 1234.5 is written as
			// 1234.5, not 1234,5.
			System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
			nfi.NumberDecimalSeparator = ".";

            System.Globalization.DateTimeFormatInfo dtfi = new System.Globalization.DateTimeFormatInfo();
            // Dates are written day/month/year with a '/' separator, and SET DATEFORMAT dmy makes
            // the server read them in that order. The fifth day of the third month is written as
            // 5/3/ followed by the four-digit year.
            dtfi.ShortDatePattern = "d/M/yyyy";

			string subdTable = typCeny == TypCeny_Varianta.varianta ? "vp_zak_subd" : "vp_eta_subd";

            string sql = "SET DATEFORMAT dmy; update {0} set jc = {1}, zahajeni = '{2}', dokonceni = '{3}', k_dodavatel = {4} where k_typ_pkv = {5} ";
			// The row is found by its old supplier (null when k_dodavatel_puv is 0 or less), PKV
			// type and owner. A new supplier of 0 or less writes SQL null.
			sql += k_dodavatel_puv > 0 ? string.Format("and k_dodavatel = {0} ", k_dodavatel_puv) : "and k_dodavatel is null ";
			sql += typCeny == TypCeny_Varianta.varianta ? "and k_varianta = {6}" : "and k_etapa = {6}";

			object[] parametry = { subdTable, jc.ToString(nfi), dtZahajeni.ToString("d", dtfi), dtDokonceni.ToString("d", dtfi), k_dodavatel_novy > 0 ? k_dodavatel_novy.ToString() : "null", k_typ_pkv, kod };

			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format(sql, parametry), subdTable);
		}
		/// <summary>
		/// Provede vazbu subdodávky na záložní materiálovou položku (pokud na ni existuje)
		/// </summary>
		/// <param name="kodSubd">Kód subdodávky</param>
		/// <param name="kodZak">Kód dodavatele</param>
		/// <returns>DataSet s nastavenými materiálovými položkami u subdodávky</returns>
		public DataSet NastavVazbuSubdodavky(int kodSubd, int kodZak)
		{
			SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VP_Ci_nastav_vazbu");
			sp[0].Value = kodSubd;
			// A kodZak of 0 or less leaves the second parameter unset.
			if (kodZak > 0) 
			{ 
				sp[1].Value = kodZak; 
			}
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VP_Ci_nastav_vazbu", sp);
		}

		#endregion

		#region VP útvarové

		public DataSet VratDataProPlan(int k_utvar)
		{
			// Returns every vp_plan_utvaru row of the unit.
			string sql = @"select * from vp_plan_utvaru where k_utvar = {0}";
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_utvar));
		}

		public void UlozDataProPlan(DataSet ds, int k_utvar)
		{
			// Replaces the unit's plan. Table 0 is renamed so the insert targets vp_plan_utvaru,
			// all of the unit's existing rows are deleted, and every row of the dataset is then
			// inserted. A null dataset or one without tables changes nothing.
			if (ds != null && ds.Tables.Count > 0)
			{
				ds.Tables[0].TableName = "vp_plan_utvaru";
				//smazat data v db pro daný útvar
				string sql = @"delete from vp_plan_utvaru where k_utvar = {0}";
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format(sql, k_utvar), "vp_plan_utvaru");
				//ulozit nove
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds);
			}
		}

		#endregion

		#region NastaveniTA

		/// <summary>
        /// Přeposílá požadavek pro uložení dat do metody s nastavením automatické aktualizace VP
        /// </summary>
        public DataSet NastaveniTA(DateTime TA, DateTime TAb)
        {
            // This overload always requests the automatic VP update.
            return NastaveniTA(TA, TAb, true);
        }

		/// <summary>
		/// Provede nastavení TA na požadovanou úroveň
		/// </summary>
		/// <param name="TA">Technický audit</param>
		/// <param name="TAb">Technický audit bodů</param>
		public DataSet NastaveniTA(DateTime TA, DateTime TAb, bool AktualizujVP)
		{
			SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VP_nastav_TA");
			sp[0].Value = TA;
			sp[1].Value = TAb;
            // The update flag is sent as 1 or 0. Parameters 3 and 4 of usp_VP_nastav_TA are left
            // unset.
            sp[2].Value = AktualizujVP ? 1 : 0;
			sp[5].Value = 2;	//typAlonyPomoci = 2 je u dusp hodnota z origo tabulky
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VP_nastav_TA", sp);
			// Each returned row carries an error code in err, and the loop replaces its txt with a
			// localized message.
			if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				string s;
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					s = string.Empty;
					// Codes 1 to 4 use a fixed message, and codes 5 to 7 insert the row's trimmed
					// txt into the message template. Any other code leaves txt empty.
					switch ((int)dr["err"])
					{
						case 1: //chybi christ
							s = StringResource.LoadString("strVP_TA_err1");
							break;
						case 2: //chybi orgstrom
                            s = StringResource.LoadString("strVP_TA_err2");
							break;
						case 3: //chybi tarif
                            s = StringResource.LoadString("strVP_TA_err3");
							break;
						case 4: //chybi tarif opravu
                            s = StringResource.LoadString("strVP_TA_err4");
							break;
						case 5: //branch na objednavce:
                            s = string.Format(StringResource.LoadString("strVP_TA_err5"), dr["txt"].ToString().Trim());
							break;
						case 6: //branch na dodavce: 
                            s = string.Format(StringResource.LoadString("strVP_TA_err6"), dr["txt"].ToString().Trim());
							break;
						case 7: //branch na kalkovstupu: 
                            s = string.Format(StringResource.LoadString("strVP_TA_err7"), dr["txt"].ToString().Trim());
							break;
					}
					dr["txt"] = s;
				}
			}
			return ds;
		}
        /// <summary>
        /// Vrátí aktuální hodnotu TA
        /// </summary>
        public DateTime VratAktualniTA()
        {
            // Reads TA from g_param; ProvedPosun uses it as the date that kept curve points must
            // be after. When no row exists or TA is not a date, a fixed fallback date is returned.
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select TA from g_param");
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["TA"] is DateTime)
            {
                return (DateTime)ds.Tables[0].Rows[0]["TA"];
            }
            return new DateTime(1900, 1, 31);
        }

        /// <summary>
        /// Vrátí aktuální hodnotu TAb
        /// </summary>
        public DateTime VratAktualniTAb()
        {
            // Works like VratAktualniTA for TAb, with its own fixed fallback date.
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select TAb from g_param");
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["TAb"] is DateTime)
            {
                return (DateTime)ds.Tables[0].Rows[0]["TAb"];
            }
            return new DateTime(1900, 2, DateTime.DaysInMonth(1900, 2));
        }

        #endregion

		#region Operace v gridu - InfoBar

		/// <summary>
		/// Provede výpočet omezení posunu po ose x (časové období) ge gridu.
		/// </summary>
		/// <param name="stavba">Jde o konkrétní stavbu</param>
		/// <param name="zaklStavba">Jde o konkrétní základní stavbu</param>
		public DataSet VratOmezeniProPosun(int k_rstrom, bool stavba, bool zaklStavba)
		{
			// Returns one row with parentStart, parentEnd and minWidth for limiting a drag in the
			// grid. DateTime.MinValue, DateTime.MaxValue and 0 mean no limit, and they stay when a
			// query finds nothing.
			DataSet ds = new DataSet();
			ds.Tables.Add(new DataTable());
			ds.Tables[0].Columns.Add(new DataColumn("parentStart", typeof(DateTime)));
			ds.Tables[0].Columns.Add(new DataColumn("parentEnd", typeof(DateTime)));
			ds.Tables[0].Columns.Add(new DataColumn("minWidth", typeof(int)));

            DateTime parentStart = DateTime.MinValue;
			DateTime parentEnd = DateTime.MaxValue;
			int longestEtapa = 0;

            string sql;
			DataSet dsAdd;
			if (!stavba)
			{
				// Outside a stavba, the limits come from the tree parent. They are taken from
				// r_etapy_var when the parent has node type 12, and from r_zakazky_var when it has
				// type 11; each date is applied only when it is a date.
				sql = @"select zahajeni = isnull(eta.zahajeni, var.zahajeni),
                        dokonceni = isnull(eta.dokonceni, var.dokonceni)
                        from r_strom rs
                        join r_strom rs_prev on rs.k_predch = rs_prev.kod
                        left outer join r_zakazky_var var on rs_prev.k_vety = var.kod and rs_prev.k_typ_uzlu = 11
                        left outer join r_etapy_var eta on rs_prev.k_vety = eta.kod and rs_prev.k_typ_uzlu = 12
                        where rs.kod = {0}";
				dsAdd = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_rstrom));
				if (dsAdd != null && dsAdd.Tables.Count > 0 && dsAdd.Tables[0].Rows.Count > 0)
				{
					if (dsAdd.Tables[0].Rows[0]["zahajeni"] is DateTime) parentStart = (DateTime)dsAdd.Tables[0].Rows[0]["zahajeni"];
					if (dsAdd.Tables[0].Rows[0]["dokonceni"] is DateTime) parentEnd = (DateTime)dsAdd.Tables[0].Rows[0]["dokonceni"];
				}
			}

			if (!zaklStavba)
			{
				sql = @"select s.kod as k_rstrom, v.zahajeni, v.dokonceni
                        from dbo.uf_Nasledniky({0},12) s
                        inner join r_etapy_var v on v.kod = s.k_vety";
				dsAdd = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_rstrom));

				if (dsAdd != null && dsAdd.Tables.Count > 0 && dsAdd.Tables[0].Rows.Count > 0)
				{
					// minWidth is the longest duration in days among the descendant stages other
					// than the node itself, so stages of 10 and 25 days give 25. Both dates must
					// be non-null in every row.
					foreach (DataRow dr in dsAdd.Tables[0].Rows)
					{
						if ((int)dr["k_rstrom"] != k_rstrom)
						{
							TimeSpan ts = (DateTime)dr["dokonceni"] - (DateTime)dr["zahajeni"];
							if (ts.Days > longestEtapa)
                                longestEtapa = ts.Days;
						}
					}
					// For a stavba, the parent limits become the earliest start and the latest end
					// of all returned stages, including the node's own row when it is among them.
					if (stavba && dsAdd.Tables[0].Rows.Count > 0)
					{
						DateTime minDate = (DateTime)dsAdd.Tables[0].Rows[0]["zahajeni"];
						DateTime maxDate = (DateTime)dsAdd.Tables[0].Rows[0]["dokonceni"];
						foreach (DataRow dr in dsAdd.Tables[0].Rows)
						{
							DateTime zahajeni = (DateTime)dr["zahajeni"];
							DateTime dokonceni = (DateTime)dr["dokonceni"];
							if (zahajeni < minDate) minDate = zahajeni;
							if (dokonceni > maxDate) maxDate = dokonceni;
						}
						parentStart = minDate;
						parentEnd = maxDate;
					}
				}
			}



			DataRow newDr = ds.Tables[0].NewRow();
			newDr["parentStart"] = parentStart;
			newDr["parentEnd"] = parentEnd;
            newDr["minWidth"] = longestEtapa;
			ds.Tables[0].Rows.Add(newDr);
			return ds;
		}
		/// <summary>
		/// Provede uložení provedeného posunu v gridu
		/// </summary>
		/// <param name="k_rstrom">Kliknutý prvek rozp. struktury</param>
		/// <param name="dragAction">Akce drag'n drop</param>
		/// <param name="KVPAction">Akce s křivkou: nezměněna (přesunutí na přímou čáru), zachováno procento, zachována hodnota</param>
		/// <param name="pocetDni">Vypočítaný počet dní pro posunutí</param>
        /// <param name="zaklStavba">true - podle vstupu posouvá podle zákl. stavby, false - posouvá přesněji</param>
        public void ProvedPosun(int k_rstrom, VPDragAction dragAction, int KVPAction, int pocetDni, bool zaklStavba)
		{
			//nacist info do dataSetu pro r_zakazky_var
			#region Nacist dataset
			//stavba
			string sql = @"select z.* from r_strom s
                            inner join r_zakazky_var z on z.kod = s.k_vety
                            where s.kod = {0} and s.k_typ_uzlu = 11";
			// Loads the variant row only when the node has type 11, and all descendant stages with
			// their tree code aliased as k_strom. Both reads happen before the transaction starts.
			DataSet dsV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_rstrom));
            //etapa
            sql = @"select s.kod as k_strom, v.*
					from dbo.uf_Nasledniky({0},12) s
					inner join r_etapy_var v on v.kod = s.k_vety";
			DataSet dsE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_rstrom));
			#endregion

			// From here on, every return path cancels the transaction, and an exception cancels it
			// and is rethrown, so no partial shift is saved.
			modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

			try
			{
				DateTime varTA = VratAktualniTA();
				DateTime currStart, currEnd, newStart, newEnd;
				// A variant row exists when the clicked node is a variant. Its dates shift by
				// pocetDni according to the drag action: the start, the end, or both.
				if (dsV != null && dsV.Tables.Count > 0 && dsV.Tables[0].Rows.Count > 0)
				{
                    currStart = (DateTime)dsV.Tables[0].Rows[0]["zahajeni"];
					currEnd = (DateTime)dsV.Tables[0].Rows[0]["dokonceni"];
					newStart = currStart;
					newEnd = currEnd;

					dsV.Tables[0].TableName = "r_zakazky_var";


					switch (dragAction)
					{
						case VPDragAction.posunStart:
							newStart = currStart.AddDays(pocetDni);
							break;

						case VPDragAction.posunEnd:
							newEnd = currEnd.AddDays(pocetDni);
							break;

						case VPDragAction.drag:
							newStart = currStart.AddDays(pocetDni);
							newEnd = currEnd.AddDays(pocetDni);
							break;

                        default:
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                            return;
					}

					dsV.Tables[0].Rows[0]["zahajeni"] = newStart;
					dsV.Tables[0].Rows[0]["dokonceni"] = newEnd;

					// The variant is saved first; its curve points move only when zaklStavba is
					// set.
					modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsV);

                    if(zaklStavba)
					    //provest posunuti bodu na krivkach
					    zmenBodyKVP((int)dsV.Tables[0].Rows[0]["kod"], dragAction, KVPAction, currStart, currEnd, newStart, newEnd, varTA, true);
				}
				else
				{
                    // Otherwise the node is treated as a stage. With zaklStavba, or when no single
                    // stage row has k_strom equal to the node, the transaction is cancelled and
                    // nothing changes.
                    if (zaklStavba)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                        return;
                    }
					// přeskočit, pokud neexistuje žádná etapa
					if (dsE != null && dsE.Tables.Count > 0 && dsE.Tables[0].Rows.Count > 0)
					{
						DataRow[] drE = dsE.Tables[0].Select(string.Format("k_strom = {0}", k_rstrom));
						if (drE.Length == 1)
						{
                            currStart = (DateTime)drE[0]["zahajeni"];
							currEnd = (DateTime)drE[0]["dokonceni"];
							newStart = currStart;
							newEnd = currEnd;

							switch (dragAction)
							{
								case VPDragAction.posunStart:
									newStart = currStart.AddDays(pocetDni);
									break;

								case VPDragAction.posunEnd:
									newEnd = currEnd.AddDays(pocetDni);
									break;

								case VPDragAction.drag:
									newStart = currStart.AddDays(pocetDni);
									newEnd = currEnd.AddDays(pocetDni);
									break;

                                default:
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                                    return;
							}

							drE[0]["zahajeni"] = newStart;
							drE[0]["dokonceni"] = newEnd;

							//pokud nejde dataset jen o jednu etapu ktera se ma presunout, nemuzu posunout body krivky
							if (dsE.Tables[0].Rows.Count == 1)
								zmenBodyKVP((int)drE[0]["kod"], dragAction, KVPAction, currStart, currEnd, newStart, newEnd, varTA, false);

						}
						else
                        { //etapa se nenasla
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                            return;
                        }
					}
					else
                    { //nebyla nacitana zadna etapa v pripade posunu stavby
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                        return;
                    }
				}

				//pokud provadim posun varianty, zajistit i posun z etap
				if (!zaklStavba && dsE != null && dsE.Tables.Count > 0 && dsE.Tables[0].Rows.Count > 0)
				{
					dsE.Tables[0].TableName = "r_etapy_var";
					DateTime etaStart, etaEnd, etaNewStart, etaNewEnd;
					foreach (DataRow dr in dsE.Tables[0].Rows)
					{
                        if ((int)dr["k_strom"] != k_rstrom)   // vynechat, pokud se jedna o kliknutou etapu, ta se menila nahore zvlast
						{
							etaStart = (DateTime)dr["zahajeni"];
							etaEnd = (DateTime)dr["dokonceni"];
							etaNewStart = etaStart;
							etaNewEnd = etaEnd;

							int _pocetDni = 0;
							// posunStart moves a stage that starts before currStart forward so it
							// starts there. posunEnd moves a stage that ends after currEnd back so
							// it ends there, and drag moves every stage by pocetDni. For example,
							// with currStart on day 10, a stage starting on day 4 moves 6 days.
							switch (dragAction)
							{
								case VPDragAction.posunStart:
                                    if (etaStart < currStart) _pocetDni = (currStart - etaStart).Days;
									break;

								case VPDragAction.posunEnd:
                                    if (etaEnd > currEnd) _pocetDni = (currEnd - etaEnd).Days;
									break;

								case VPDragAction.drag:
									_pocetDni = pocetDni;
									break;

                                default:
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                                    return;
							}

							etaNewStart = etaStart.AddDays(_pocetDni);
							etaNewEnd = etaEnd.AddDays(_pocetDni);

							//přeskočit pokud se nic nezmenilo
							dr["zahajeni"] = etaNewStart;
							dr["dokonceni"] = etaNewEnd;
                            // Curves are moved as a plain drag over the stage's own old and new
                            // range, and only when a date actually changed.
                            if (etaStart != etaNewStart || etaEnd != etaNewEnd)
                            {
                                //provest posunuti bodu na krivkach
                                zmenBodyKVP((int)dr["kod"], VPDragAction.drag, KVPAction, etaStart, etaEnd, etaNewStart, etaNewEnd, varTA, false);
                            }
						}
					}
					// k_strom comes from the tree alias and is dropped before the update, since
					// r_etapy_var is saved from this table.
					dsE.Tables[0].Columns.Remove("k_strom");
					modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsE);
				}

                //aktualizace knihy polozek
                sql = @"update r_polozky set zahajeni = o.zahajeni, dokonceni = o.dokonceni,zah_nutne = o.zahajeni, dok_nutne = o.dokonceni
                             from dbo.uf_nasledniky({0}, 15) prstr
                             inner join r_polozky pr on pr.kod = prstr.k_vety
                             inner join r_etapy_var o on o.kod = [dbo].[uf_VratPredchudceStrom] (prstr.kod, 12, null, 0)"; //12 = ETAPA
                // Every descendant node of type 15 gets the dates of its nearest predecessor stage
                // copied into zahajeni, dokonceni, zah_nutne and dok_nutne.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format(sql, k_rstrom), "r_polozky");

				modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
			}
			catch (Exception ex)
			{
				// Any failure cancels the whole shift before the exception propagates.
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
				throw ex;
			}
			
		}
		/// <summary>
		/// Provede posunutí křivek po časové ose.
		/// </summary>
		/// <param name="kod">Id var/eta</param>
		/// <param name="dragAction">Akce drag&drop: posunout začátek, konec, přesunout</param>
		/// <param name="KVPAction">Akce s křivkou: nezměněna (přesunutí na přímou čáru), zachováno procento, zachována hodnota</param>
		/// <param name="dtStart">Datum aktuálního začátku var/eta</param>
		/// <param name="dtEnd">Datum aktuálního konce var/eta</param>
		/// <param name="dtStartNew">Datum nového začátku var/eta</param>
		/// <param name="dtEndNew">Datum nového konce var/eta</param>
		/// <param name="dtTA">Datum TA pro kontrolu oprávnění změn bodů</param>
		/// <param name="varianta">Jde o variantu = true</param>
		private void zmenBodyKVP(int kod, VPDragAction dragAction, int KVPAction, DateTime dtStart, DateTime dtEnd, DateTime dtStartNew, DateTime dtEndNew, DateTime dtTA, bool varianta)
		{
			// Only KVPAction 1 and 2 change the points; any other value leaves the curve as it is.
			// Only points with abs_cas and abs_fakturovano both null are loaded. All of them are
			// deleted, and only those that land inside the new range and after dtTA are inserted
			// again.
			if (KVPAction == 1 || KVPAction == 2)
			{
				string table = varianta ? "r_vp_popis_krivky_var" : "r_vp_popis_krivky_eta";
				string fk = varianta ? "k_varianta" : "k_etapa";

				//načist info
				string sql = @"select * from " + table + " where abs_cas is null and abs_fakturovano is null and " + fk + " = {0}";
				DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, kod));

				if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					ds.Tables[0].TableName = table;
					//smazat stávající data
					modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds);

					ArrayList alVety = new ArrayList();
					// monthDiff counts the calendar months between the old and new start and is
					// used only for drag. A start moving from month 11 to month 2 of the next year
					// gives (2 - 11) + 12 = 3.
					int monthDiff = dragAction == VPDragAction.drag ? (dtStartNew.Month - dtStart.Month) + ((dtStartNew.Year - dtStart.Year) * 12) : 0;

					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						//vypočítat aktuální datum
						DateTime dtCurrDate;
                        TimeSpan ts = dtEnd - dtStart;
						// cas is a percentage of the old range, so the point's date is the old
						// start plus that share of the range in whole days, rounded. For a 100-day
						// range, cas 25 gives the start plus 25 days.
						dtCurrDate = dtStart.AddDays(System.Convert.ToDouble(Math.Round(ts.Days * ((double)dr["cas"] / 100))));

						//pokud datum přesáhne mantinel TA a mantinel aktuálního data, neprovádět 
						switch (dragAction)
						{
							case VPDragAction.posunStart:
							case VPDragAction.posunEnd:
								// For start or end moves, KVPAction 1 keeps the point's distance
								// from the start and measures it from the new start. Otherwise the
								// point keeps its distance from the end and is measured back from
								// the new end.
								if (KVPAction == 1)
								{
                                    ts = dtCurrDate - dtStart;
									dtCurrDate = dtStartNew.AddDays(ts.Days);
								}
								else
								{
                                    ts = dtCurrDate - dtEnd;
									dtCurrDate = dtEndNew.AddDays(ts.Days);
								}
								break;

							case VPDragAction.drag:
								// For a drag, points move by whole calendar months. KVPAction 1
								// keeps the distance to the last day of the month, and the other
								// action keeps the distance to the first day. A point two days
								// before the end of its month lands two days before the end of the
								// target month. With monthDiff 0 the date stays.
								if (monthDiff != 0)
								{
									int days;
									DateTime dtShift;
									if (KVPAction == 1)
									{
                                        ts = dtCurrDate - new DateTime(dtCurrDate.Year, dtCurrDate.Month, DateTime.DaysInMonth(dtCurrDate.Year, dtCurrDate.Month));
                                        days = ts.Days;
										dtCurrDate = dtCurrDate.AddMonths(monthDiff);
										dtShift = new DateTime(dtCurrDate.Year, dtCurrDate.Month, DateTime.DaysInMonth(dtCurrDate.Year, dtCurrDate.Month));
										dtCurrDate = dtShift.AddDays(days);
									}
									else
									{
                                        ts = dtCurrDate - new DateTime(dtCurrDate.Year, dtCurrDate.Month, 1);
                                        int days2 = ts.Days;
										dtCurrDate = dtCurrDate.AddMonths(monthDiff);
										dtShift = new DateTime(dtCurrDate.Year, dtCurrDate.Month, 1);
										dtCurrDate = dtShift.AddDays(days2);
									}
								}
								break;
						}

						// Points before the new start, after the new end, or on or before dtTA are
						// not kept.
						if (dtCurrDate >= dtStartNew && dtCurrDate <= dtEndNew && dtCurrDate > dtTA)		//nacist jen data, pokud jsou v nove stanovenem mantinelu
						{
                            // The new cas is the point's position plus six hours, as a percentage
                            // of the new range in hours. In a 100-day range, a point at day 25
                            // gives (600 + 6) / 2400 * 100 = 25.25.
                            ts = dtCurrDate.AddHours(6) - dtStartNew;
							//vypočítat nový procentuelní pomer v intervalu
							dr["cas"] = (Convert.ToDouble(ts.TotalHours) / Convert.ToDouble((dtEndNew - dtStartNew).TotalHours) * 100);
							alVety.Add(dr);
						}
					}

					if (alVety.Count > 0)
					{
						// Kept rows are added by value to an empty clone of the table, because a
						// row cannot be added to a second table.
						DataSet dsT = ds.Clone();
						foreach (DataRow dr in alVety)
						{
							dsT.Tables[0].Rows.Add(dr.ItemArray);
						}

						//uložit váhy a dávky
						modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsT);
					}

				}
				
			}
		}

		#endregion

		#region Storage

		/// <summary>
		/// Metoda vratí interface daného prvku
		/// </summary>
		public IPrvek VratIPrvek(int kod, TYP_UZLU typUzlu)
		{
			// For a variant or stage, kod is a r_strom code and its k_predch is passed along; if
			// that lookup does not return an int, null is returned. An order is resolved from kod
			// alone, and every other node type gives null.
			if (typUzlu == TYP_UZLU.varianta || typUzlu == TYP_UZLU.etapa)
			{
				//získat kód otce
				object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select k_predch from r_strom where kod = " + kod);
				if (o is int)
					return AspeVratInterface.VratIPrvek(typUzlu, kod, (int)o);
				else
					return null;
			}
			else if (typUzlu == TYP_UZLU.zakazka)
			{
				return AspeVratInterface.VratIPrvek(typUzlu, kod);
			}
			return null;
		}

		public IEditorKVP VratEditorKVP(TypCeny_Varianta typCeny, typUzluSubd typUzlu, int kod,int k_dodavatel, int k_typ_pkv)
		{
			// Each call creates a new editor for the given price type, node type, code, supplier
			// and PKV type.
			return new EditorKVP(typCeny, typUzlu, kod,k_dodavatel, k_typ_pkv);
		}
		
		private void zapisCas(string procedure, TimeSpan cas)
		{

		}

		#endregion

		#region Dodatky

		/// <summary>
		/// Vrací data detailu rozpisu dodatků a tabulku období
		/// </summary>
		public DataSet DataProDodatky(int kod_objektu, int kodRSobjektu)
		{
			// Loads the addenda breakdown with usp_DodatkyObjektu and names its four result tables
			// etapa, dodatky, rozpis and detail; UlozRozpisDod relies on these names.
			DataSet ds;
			SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DodatkyObjektu");
			sp[0].Value = kod_objektu;
            sp[1].Value = kodRSobjektu;
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DodatkyObjektu", sp);

			if (ds != null && ds.Tables.Count > 0)
			{
				ds.Tables[0].TableName = "etapa";
				ds.Tables[1].TableName = "dodatky";
				ds.Tables[2].TableName = "rozpis";
				ds.Tables[3].TableName = "detail";

				//vytvořit vazbu pro nově vytvořený relační dataset
				ForeignKeyConstraint fk = new ForeignKeyConstraint(ds.Tables["rozpis"].Columns["kod"], ds.Tables["detail"].Columns["k_obdobi"]);
				fk.DeleteRule = Rule.Cascade;
				fk.UpdateRule = Rule.Cascade;
				fk.AcceptRejectRule = AcceptRejectRule.Cascade;
				ds.Tables["detail"].Constraints.Add(fk);

				ds.EnforceConstraints = true;
				// detail gets kod as its primary key, so its kod values must be unique.
				ds.Tables["detail"].PrimaryKey = new DataColumn[] { ds.Tables["detail"].Columns["kod"] };
			}
			return ds;
		}


		/// <summary>
		/// Metoda, která posílá data pro uložení dodatků obou tabulek
		/// </summary>
		public void UlozRozpisDod(DataSet ds)
		{
			//info pro uložení dodatků
			DataTable dt1 = ds.Tables["rozpis"];
			// Prepares the tables returned by DataProDodatky for saving. castka and k_dodatek are
			// removed so they are not written, and both tables take their database names. Modified
			// rows are saved first, then added rows, then deleted rows.
			dt1.Columns.Remove("castka");
			dt1.TableName = "vp_soucty_dod_obdobi";
			DataTable dt2 = ds.Tables["detail"];
			dt2.Columns.Remove("k_dodatek");
			dt2.TableName = "vp_soucty_dod_detail";

			//aktualizace obdobi a detailu 
			DataTable DTupdate = dt1.GetChanges(DataRowState.Modified);
			DataTable DTupdate2 = dt2.GetChanges(DataRowState.Modified);
			DataSet dsUpdate = new DataSet();
			bool zmeny = false;
			if (DTupdate != null) { zmeny = true; dsUpdate.Tables.Add(DTupdate); }
			if (DTupdate2 != null) { zmeny = true; dsUpdate.Tables.Add(DTupdate2); }
			// Modified periods and details are saved in one AktualizujVety call, made only when
			// either table has changes.
			if (zmeny) modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsUpdate);

			//přidání obdobi a detailu
			DataTable DTadd = dt1.GetChanges(DataRowState.Added);
			DataTable DTadd2 = dt2.GetChanges(DataRowState.Added);
			if (DTadd != null)
			{
				//provést uložení rozpisu
				int[] keys = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(DTadd, true);
				DTadd2 = dt2.GetChanges(DataRowState.Added);
				
				if (DTadd2 != null && DTadd2.Rows.Count > 0)
				{
					// Added details must be grouped by k_obdobi in the same order as the added
					// periods, since each change of k_obdobi moves to the next returned key.
					// Details with k_obdobi 7, 7, 9 and keys 501, 502 get 501, 501, 502. The keys
					// are written into this copy from GetChanges, not into dt2.
					int currKO = (int)DTadd2.Rows[0]["k_obdobi"];
					int ii = 0;
					int currKey = keys[ii];
					foreach (DataRow dr in DTadd2.Rows)
					{
						if (currKO != (int)dr["k_obdobi"])
						{
							currKO = (int)dr["k_obdobi"];
							currKey = keys[++ii];
						}
						dr["k_obdobi"] = currKey;
					}
					
					modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(DTadd2, true);
				}
			}
			else if (DTadd2 != null)
			{
				// With no added periods, added details keep the k_obdobi they already have.
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(DTadd2, true);
			}

			//smazání obdobi a detailu
			DataTable DTdelete = dt1.GetChanges(DataRowState.Deleted);
			DataTable DTdelete2 = dt2.GetChanges(DataRowState.Deleted);
			DataSet dsDelete = new DataSet();
			if (DTdelete != null) { 
				dsDelete.Tables.Add(DTdelete);
				if (DTdelete2 != null) dsDelete.Tables.Add(DTdelete2);
				// RejectChanges turns the deleted rows in these GetChanges copies back into
				// readable rows, because a deleted row's current values cannot be read.
				dsDelete.RejectChanges();
				if (DTdelete2 != null)
				{
					foreach (DataRow drD in DTdelete2.Rows)
					{
						// Details are deleted by kod, with one statement each.
						string sqlD = "delete from vp_soucty_dod_detail where kod = " + drD["kod"];
						modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(sqlD, "vp_soucty_dod_detail");
					}
				}
				foreach (DataRow dr in DTdelete.Rows)
				{
					// Period rows are deleted one statement per row. Detail rows in this branch
					// are deleted above, before the periods.
					string sql = "delete from vp_soucty_dod_obdobi where kod = " + dr["kod"];
					modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(sql, "vp_soucty_dod_obdobi");
				}
			} 
			else if (DTdelete2 != null) 
			{ 
				dsDelete.Tables.Add(DTdelete2);
				dsDelete.RejectChanges();
				// With no deleted periods, the deleted details go through SmazVety instead.
				modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsDelete, true);
			}
			
		}


		#endregion	//dodatky

		#region kontrola dat dop. variant

		/// <summary>
		/// Načte data pro kontrolu dat u výrobkových variant a etap, kde >= 3/4 a platné
		/// </summary>
		public DataSet VratData_KontrolaDat()
		{
			// Passes eleven localized messages to usp_VP_kontrola_dat by position, in the order of
			// the procedure's parameters.
			SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VP_kontrola_dat");
			
			sp[0].Value = StringResource.LoadString("strVPchybaVar1_1");
			sp[1].Value = StringResource.LoadString("strVPchybaVar1_2");
			sp[2].Value = StringResource.LoadString("strVPchybaVar2_1");
			sp[3].Value = StringResource.LoadString("strVPchybaVar2_2");
			sp[4].Value = StringResource.LoadString("strVPchybaVar3_1");
			sp[5].Value = StringResource.LoadString("strVPchybaVar3_2");
			sp[6].Value = StringResource.LoadString("strVPchybaVar4_1");
			sp[7].Value = StringResource.LoadString("strVPchybaVar4_2");
			sp[8].Value = StringResource.LoadString("strVPchybaVar5");
			sp[9].Value = StringResource.LoadString("strVPchybaVar6");
			sp[10].Value = StringResource.LoadString("strVPchybaVar7");
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VP_kontrola_dat", sp);
		}

		/// <summary>
		/// Saves date changes from the check grid, with one procedure call per table that has
		/// changes. A row counts as changed when zahajeni or dokonceni differs between its original
		/// and current version. Every row must therefore have an original version, which added rows
		/// do not have.
		/// </summary>
		public void UlozZmeny_kontrolaDat(DataSet ds)
		{
			SQLIntListCreator listKod;
			SQLVarcharListCreator listZah, listDok;
			SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VP_UlozZmeny_KontrolaDat");

			foreach (DataTable dt in ds.Tables)
			{
				listKod = new SQLIntListCreator();
				listZah = new SQLVarcharListCreator();
				listDok = new SQLVarcharListCreator();
				bool zmena = false;
				foreach (DataRow dr in dt.Rows)
				{
					if (!dr["zahajeni", DataRowVersion.Original].Equals(dr["zahajeni", DataRowVersion.Current])
						|| !dr["dokonceni", DataRowVersion.Original].Equals(dr["dokonceni", DataRowVersion.Current]))
					{
						zmena = true;
						listKod.AddValue(dr["kod"]);
						// Dates go into the varchar lists as their ToString text, with commas
						// replaced by dots.
						listZah.AddValue(dr["zahajeni"].ToString().Trim().Replace(',', '.'));
						listDok.AddValue(dr["dokonceni"].ToString().Trim().Replace(',', '.'));
					}
				}
				if (zmena)
				{
					sp[0].Value = listKod.GetList();
					sp[1].Value = listZah.GetList();
					sp[2].Value = listDok.GetList();
					// Table tbVarianta is sent as 0 and any other table name as 1. The parameter
					// array is reused, so each call overwrites the previous values.
					sp[3].Value = dt.TableName.Equals("tbVarianta") ? 0 : 1;

					modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_VP_UlozZmeny_KontrolaDat", sp);
				}

			}
		}

		#endregion

		#region GParam

		/// <summary>
		/// Metoda pro načtení TA a TAb z. parametrů
		/// </summary>
		public DataSet VratGparam()
		{
			// Delegates to the manager's VratGParam.
			return modulAspeServer.modulAspeSpravce.VratGParam();
		}

		/// <summary>
		/// Provede aktualizaci TA a TAb, pokud se hodnota mění, zavolá se procedura pro nastavení TA.
		/// </summary>
		public DataSet UlozGparam(DataSet ds, DateTime TA, DateTime TAb)
		{
			// Saves g_param first, then compares the row in ds with the TA and TAb passed in. If
			// either value in the dataset is null or differs, NastaveniTA runs without the
			// automatic VP update and its messages are returned. Otherwise the method returns
			// null.
			modulAspeServer.modulAspeSpravce.AktualizujGParam(ds);
			if (ds.Tables["g_param"].Rows[0]["TA"] == DBNull.Value ||
				(ds.Tables["g_param"].Rows[0]["TA"] is DateTime && (DateTime)ds.Tables["g_param"].Rows[0]["TA"] != TA) ||
				(ds.Tables["g_param"].Rows[0]["TAb"] == DBNull.Value) ||
				(ds.Tables["g_param"].Rows[0]["TAb"] is DateTime && (DateTime)ds.Tables["g_param"].Rows[0]["TAb"] != TAb))
                //potřeba aktualizovat TA
                return NastaveniTA(TA, TAb, false);

			return null;
		}
		#endregion

        #region selftest
        public void SelfTest()
        {
            // Runs usp_VP_selftest with an empty parameter array.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_VP_selftest", new SqlParameter[] { });
        }
        #endregion
	}
}
