/*
 * Builds a report dataset for a contract variant that sets the v_ctrl_fix prices of each node of
 * the variant's formula tree beside summed corrections, invoice lines, remaining prices and prices
 * of a second variant. GenerujData runs one SQL batch that walks the tree and joins the totals up
 * to a cutoff date. It then adds cena_zbyva from vratAktualniCenyZbyva and cena_vynos from
 * vratAktualniCenyKV, run for the contract's k_varianta_vynos. Both helpers load the variant's
 * items and coefficients, run the KV calculation once per item group and sum the scaled results
 * per cost type into a CENA column. From the resulting ceny table it derives ceny_nc, a copy of
 * each typ_pkv 1 subtree with rebased levels, and ceny_ocnc, a summary of N2-formatted strings
 * with a derived margin row and two percentage rows.
 */
using Znacky = AspeShared.Dodatky.Znacky;
using AspeShared.Dodatky;
using AspeServer.Interface;
using AspeShared;
using System;
using System.Data;
using Vypocet_KVSR = AspeShared.Vypocet_KVSR;

namespace AspeServer.Jadro
{
    /// <summary>
    /// GenerujData is the public method here; the two private methods in the region supply its
    /// per-cost-type price tables.
    /// </summary>
    class ses045S : JednoduchaTrida, ITisk
    {
		/// <summary>
		/// param[0] must be an int variant code and param[1] a DateTime cutoff; both are cast
		/// directly, so other types throw InvalidCastException. Before pridejFirmu is applied, the
		/// dataset holds the tables ceny, ceny_nc and ceny_ocnc.
		/// </summary>
		public System.Data.DataSet GenerujData(Object[] param)
		{
			// The batch walks the c_kv_pkv tree of the variant's formula depth-first from its root
			// (k_predch null) and stores each node in @KV with its depth. At each step it descends
			// to the unvisited child with the lowest setrid (lowest kod on ties), else moves to
			// the next unvisited sibling, else climbs to the parent, and it stops after climbing
			// past the root. The "not in @KV" checks stop nodes from being stored twice. Only the
			// root is stored at level 0. @RES adds the name, cost type and rounded v_ctrl_fix
			// price for each node, and @UCTO and @VF sum correction and invoice lines per cost
			// type.
			DataSet data = new DataSet();

            //OCNC
			string sql = @"declare @KV table (k_kv_pkv int, k_predch int, level int) 
                            declare @level int, @k_predch int, @k_kv_pkv int, @k_next int 
                            select @level=0, @k_next=kod 
                            from c_kv_pkv where k_kv=(select k_kv from r_zakazky_var where kod={0}) and k_predch is null 
                            loop: 
                            /* SAVE */ 
                            select @k_kv_pkv=@k_next 
                            insert into @KV(k_kv_pkv, k_predch, level) 
                            select kod, k_predch, @level from c_kv_pkv 
                            where kod=@k_kv_pkv and kod not in(select k_kv_pkv from @KV) 

                            /* LEVEL++ */
                            select @k_next=min(kod) from c_kv_pkv 
                            where k_predch=@k_kv_pkv and kod not in(select k_kv_pkv from @KV) 
                            and setrid=(select min(setrid) from c_kv_pkv where k_predch=@k_kv_pkv and kod not in(select k_kv_pkv from @KV)) 
                            if @k_next is not null begin 
                            set @level = @level+1
                            goto loop 
                            end 

                            /* NEXT */ 
                            select @k_predch=k_predch from c_kv_pkv where kod=@k_kv_pkv 
                            select @k_next=min(kod) from c_kv_pkv 
                            where k_predch=@k_predch and kod not in(select k_kv_pkv from @KV) 
                            and setrid=(select min(setrid) from c_kv_pkv where k_predch=@k_predch and kod not in(select k_kv_pkv from @KV)) 
                            if @k_next is not null goto loop 

                            /* LEVEL--*/ 
                            select @level=@level-1, @k_next=@k_predch 
                            if @k_next is not null goto loop 

                            declare @RES table (nazev char(30), typ_pkv int, k_typ_pkv int, cena_puv money, level int) 

                            insert into @RES (nazev, typ_pkv, k_typ_pkv, cena_puv, level) 
                            select nazev = rtrim(znacka) + ' - ' + rtrim(nazev), c_kv_typy.typ_pkv, c_kv_typy.kod as k_typ_pkv, round(v_ctrl_fix.cena, 2) as cena_puv, kv.level
                            from c_kv_pkv 
                            join @KV kv on kv.k_kv_pkv = c_kv_pkv.kod 
                            join c_kv_typy on c_kv_typy.kod = c_kv_pkv.k_typ_pkv 
                            --left join v_ctrl_fix on v_ctrl_fix.k_kv_pkv = kv.k_kv_pkv
                            left join v_ctrl_fix on v_ctrl_fix.k_varianta = {0} and v_ctrl_fix.k_typ_pkv = c_kv_typy.kod
                            where k_kv = (select k_kv from r_zakazky_var where kod={0})

                            --UCTO
                            declare @UCTO table (k_typ_pkv int, cena money) 

                            insert into @UCTO (k_typ_pkv, cena) 
                            select k.k_typ_pkv, sum(round((isnull(k.mnozstvi, 0) * isnull(k.jc, 0) + isnull(k.korekce, 0)), 2)) as cena from v_korekce k
                            join v_skutecnost s on s.kod = k.k_skutecnost
                            where s.k_varianta = {0} and s.do <= '{1}'
                            group by k.k_typ_pkv
                            --UCTO

                            --VF
                            declare @VF table (k_typ_pkv int, cena money) 

                            insert into @VF (k_typ_pkv, cena) 
                            select p.k_typ_pkv, sum(round((p.mnozstvi * p.cena), 2)) as cena from r_vyr_fak_pkv p
                            join r_vyr_fak f on f.kod = p.k_vyr_fak
                            where f.k_varianta = {0} and f.do <= '{1}'
                            group by p.k_typ_pkv
                            --VF

                            select r.*, round(isnull(u.cena, 0), 2) as cena_ucto, round(isnull(v.cena, 0), 2) as cena_vf from @RES r
                            left join @UCTO u on u.k_typ_pkv = r.k_typ_pkv
                            left join @VF v on v.k_typ_pkv = r.k_typ_pkv";

			// The cutoff is formatted as yyyyMMdd inside a quoted literal. Only booking and
			// invoice records with "do" on or before that date are summed into cena_ucto and
			// cena_vf.
			data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, (int)param[0], ((DateTime)param[1]).ToString("yyyyMMdd")));

			//-------------ceny zbyva----
            DataSet zbyva = vratAktualniCenyZbyva((int)param[0]);

			// The column is added before filling so every row has it. If no remaining prices come
			// back, every row gets 0.
			data.Tables[0].Columns.Add(new DataColumn("cena_zbyva", typeof(decimal)));
			// vratAktualniCenyZbyva returns null when there are no items or coefficients, no
			// formula type, or no group that could be calculated, so that case falls through to
			// the else branch.
			if (zbyva != null && zbyva.Tables.Count > 0)
			{
                foreach (DataRow row in data.Tables[0].Rows)
                {
                    // k_typ_pkv must be a non-null int here, and only the first matching row is
                    // used.
                    DataRow[] dr = zbyva.Tables[0].Select(string.Format("k_typ_pkv = {0}", (int)row["k_typ_pkv"]));
                    // A missing cost type or a CENA that is not decimal, such as DBNull, gives 0.
                    if (dr.Length > 0 && dr[0]["CENA"] is decimal)
                        row["cena_zbyva"] = (decimal)dr[0]["CENA"];
                    else
                        row["cena_zbyva"] = 0;
                }
            }
            else
                foreach (DataRow row in data.Tables[0].Rows)
                    row["cena_zbyva"] = 0m;
			//------------VYNOS-----
			sql = @"select z.k_varianta_vynos from r_zakazky z
                    join r_zakazky_var v on v.k_zakazka = z.kod
                    where v.kod = {0}";
            // -1 means no positive k_varianta_vynos was found; the level-0 summary row below
            // checks this flag to pick its base price.
            int var_vynos = -1;
			// The contract that owns this variant is looked up; only a positive int is accepted,
			// so null, DBNull or 0 leaves var_vynos at -1.
			object k_v = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sql, (int)param[0]));
			if (k_v is int && (int)k_v > 0)
            {
				var_vynos = (int)k_v;
                // The prices use full item quantities of the other variant, not outstanding ones,
                // and the result replaces zbyva.
                zbyva = vratAktualniCenyKV(var_vynos);
            }

            // cena_vynos uses the same lookup as cena_zbyva: a matched decimal CENA, or 0
            // otherwise.
            data.Tables[0].Columns.Add(new DataColumn("cena_vynos", typeof(decimal)));
			if (zbyva != null && zbyva.Tables.Count > 0)
			{
                foreach (DataRow row in data.Tables[0].Rows)
                {
                    DataRow[] dr = zbyva.Tables[0].Select(string.Format("k_typ_pkv = {0}", (int)row["k_typ_pkv"]));
                    if (dr.Length > 0 && dr[0]["CENA"] is decimal)
                        row["cena_vynos"] = (decimal)dr[0]["CENA"];
                    else
                        row["cena_vynos"] = 0;
                }
            }
			//---------------- VYNOS---

            data.Tables[0].TableName = "ceny";

            // Clone copies only the columns, so ceny_nc starts empty with the same schema as ceny.
            DataTable oc_nc = data.Tables[0].Clone();
            oc_nc.TableName = "ceny_nc";
            // While the base is 1000, only rows deeper than level 1000 would be copied, so rows
            // before the first typ_pkv 1 row are skipped.
            int level_pocatek = 1000;
            foreach (DataRow row in data.Tables[0].Rows)
            {
                // A typ_pkv 1 row opens a subtree: it is copied with level 0, and its own level
                // becomes the base.
                if ((int)row["typ_pkv"] == 1)
                {
                    // ItemArray copies the values into a new row, so rewriting level does not
                    // touch the row in ceny.
                    oc_nc.Rows.Add(row.ItemArray);
                    level_pocatek = (int)row["level"];
                    oc_nc.Rows[oc_nc.Rows.Count - 1]["level"] = 0;
                    continue;
                }

                // Rows deeper than the base belong to the open subtree and are copied with the
                // base subtracted; the first row at or above the base depth closes it. Example: a
                // typ_pkv 1 row at level 2 followed by rows at levels 3, 4 and 2 gives levels 0, 1
                // and 2, and the last row is not copied. This relies on rows arriving in the order
                // of the tree walk.
                if ((int)row["level"] > level_pocatek)
                {
                    oc_nc.Rows.Add(row.ItemArray);
                    oc_nc.Rows[oc_nc.Rows.Count - 1]["level"] = (int)oc_nc.Rows[oc_nc.Rows.Count - 1]["level"] - level_pocatek;
                }
                else
                    level_pocatek = 1000;
            }
            data.Tables.Add(oc_nc);

            // The price columns of ceny_ocnc hold N2 strings in the current culture, so they are
            // meant for display and cannot be summed again.
            oc_nc = new DataTable("ceny_ocnc");
            oc_nc.Columns.Add(new DataColumn("nazev", typeof(string)));
            oc_nc.Columns.Add(new DataColumn("cena_puv", typeof(string)));
            oc_nc.Columns.Add(new DataColumn("cena_kon", typeof(string)));
            oc_nc.Columns.Add(new DataColumn("level", typeof(int)));

            // k_p and z_p feed the cena_puv of the typ_pkv 5 row, and c_p and r_p feed its
            // cena_kon. pocitadlo_* keep those differences, and soucet_* sum the rows listed under
            // that row, so the margin row can take the difference at the end.
            decimal k_p = 0;
            decimal c_p = 0;
            decimal z_p = 0;
            decimal r_p = 0;
            decimal pocitadlo_p = 0;
            decimal pocitadlo_k = 0;
            decimal soucet_p = 0;
            decimal soucet_k = 0;
            DataRow marze = null;

            // z_p is the cena_puv of the first typ_pkv 1 row, and r_p is its cena_ucto plus
            // cena_zbyva. Both stay 0 if there is no such row, and the casts require the columns
            // to hold decimals.
            DataRow[] select = data.Tables[0].Select("typ_pkv = 1");
            if (select.Length > 0)
            {
                z_p = (decimal)select[0]["cena_puv"];
                r_p = (decimal)select[0]["cena_ucto"] + (decimal)select[0]["cena_zbyva"];
            }

            // c_p is the cena_vynos of the walk's root, the node stored at level 0.
            select = data.Tables[0].Select("level = 0");
            if (select.Length > 0)
            {
                c_p = (decimal)select[0]["cena_vynos"];
            }

            foreach (DataRow row in data.Tables[0].Rows)
            {
                // The level-0 row opens the summary with its name, a base price and its
                // cena_vynos.
                if ((int)row["level"] == 0)
                {
                    DataRow r = oc_nc.NewRow();
                    r["nazev"] = row["nazev"];
					// With another variant, the base price is that variant's v_ctrl_fix price for
					// the typ_pkv 2 cost type, and a non-decimal result gives 0. Without one, the
					// row's own cena_puv is used. In both cases the value is kept in k_p for the
					// typ_pkv 5 row.
					if (var_vynos > -1)
					{
						sql = @"select f.cena from v_ctrl_fix f
                                join c_kv_typy t on t.kod = f.k_typ_pkv
                                where f.k_varianta = {0} and t.typ_pkv = 2";
						k_v = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sql, var_vynos));
						if (k_v is decimal)
						{
							r["cena_puv"] = ((decimal)k_v).ToString("N2");
							k_p = (decimal)k_v;
						}
						else
						{
							r["cena_puv"] = decimal.Zero.ToString("N2");
							k_p = 0;
						}
					}
					else
					{
						r["cena_puv"] = ((decimal)row["cena_puv"]).ToString("N2");
						k_p = (decimal)row["cena_puv"];
					}
					r["cena_kon"] = ((decimal)row["cena_vynos"]).ToString("N2");
                    r["level"] = row["level"];
                    oc_nc.Rows.Add(r);
                }

                // A typ_pkv 5 row opens the margin section. Its level becomes the new base, it
                // shows k_p - z_p and c_p - r_p at level 0, and it is left out of the sums.
                // Example: k_p 1,000, z_p 800, c_p 1,100 and r_p 950 give 200.00 and 150.00.
                if ((int)row["typ_pkv"] == 5)
                {
                    level_pocatek = (int)row["level"];
                    DataRow r = oc_nc.NewRow();
                    r["nazev"] = row["nazev"];
                    pocitadlo_p = k_p - z_p;
                    r["cena_puv"] = pocitadlo_p.ToString("N2");
                    pocitadlo_k = c_p - r_p;
                    r["cena_kon"] = pocitadlo_k.ToString("N2");
                    r["level"] = (int)row["level"] - level_pocatek;
                    oc_nc.Rows.Add(r);
                    continue; //na techto radcich uz se soucet nezapocitava
                }
                // Rows below the typ_pkv 5 row are listed with rebased levels, and the first row
                // that is not deeper ends the section, as in ceny_nc.
                if ((int)row["level"] > level_pocatek)
                {
                    DataRow r = oc_nc.NewRow();
                    r["nazev"] = row["nazev"];
                    // The typ_pkv 6 row is kept by reference and added now with empty prices; it
                    // is filled after the loop, once the sums of all other listed rows are known.
                    if ((int)row["typ_pkv"] == 6)
                        marze = r; //ulozim si marzi, na konci ji dopocitam podle pohledu
                    else
                        if (row["cena_puv"] is decimal)
                        {
                            // Rows whose cena_puv is DBNull are listed with empty prices and do
                            // not count toward the sums.
                            soucet_p = soucet_p + (decimal)row["cena_puv"];
                            r["cena_puv"] = ((decimal)row["cena_puv"]).ToString("N2");
                            soucet_k = soucet_k + (decimal)row["cena_ucto"] + (decimal)row["cena_zbyva"];
                            r["cena_kon"] = ((decimal)row["cena_ucto"] + (decimal)row["cena_zbyva"]).ToString("N2");
                        }

                    r["level"] = (int)row["level"] - level_pocatek;
                    oc_nc.Rows.Add(r);
                }
                else
                    level_pocatek = 1000;
            }
            // The margin takes what the listed rows do not cover. Example: pocitadlo_p 200 and
            // soucet_p 150 give a cena_puv of 50.00.
            if (marze != null) //dopocitam marzi z poctadel
            {
                marze["cena_puv"] = (pocitadlo_p - soucet_p).ToString("N2");
                marze["cena_kon"] = (pocitadlo_k - soucet_k).ToString("N2");
            }

            //posledni 2 radky
            DataRow oc_nc_procenta = oc_nc.NewRow();
            // OC / NC is c_p divided by z_p, and by r_p, as a percentage; a divisor of zero or
            // less gives 0. Example: c_p 1,100 and z_p 1,000 give "110.00 %".
            oc_nc_procenta["nazev"] = "OC / NC";
            oc_nc_procenta["cena_puv"] = (((z_p > 0) ? (decimal)c_p / (decimal)z_p : 0) * 100).ToString("N2") + " %";
            oc_nc_procenta["cena_kon"] = (((r_p > 0) ? (decimal)c_p / (decimal)r_p : 0) * 100).ToString("N2") + " %";
            oc_nc_procenta["level"] = 0;
            oc_nc.Rows.Add(oc_nc_procenta);

            oc_nc_procenta = oc_nc.NewRow();
            // NC / OC turns both ratios around and divides by c_p. Example: z_p 1,000 and c_p
            // 1,100 give "90.91 %".
            oc_nc_procenta["nazev"] = "NC / OC";
            oc_nc_procenta["cena_puv"] = (((c_p > 0) ? (decimal)z_p / (decimal)c_p : 0) * 100).ToString("N2") + " %";
            oc_nc_procenta["cena_kon"] = (((c_p > 0) ? (decimal)r_p / (decimal)c_p : 0) * 100).ToString("N2") + " %";
            oc_nc_procenta["level"] = 0;
            oc_nc.Rows.Add(oc_nc_procenta);

            data.Tables.Add(oc_nc);

			return pridejFirmu(data);
		}

		# region vracech aktualni cenu zbyva pro frontu
		
		/// <summary>
		/// Returns a one-table dataset with a CENA per k_typ_pkv, summed over every item group of
		/// variant k_var that could be calculated, or null if none was. Quantities are the full
		/// item quantities, while vratAktualniCenyZbyva uses the quantity still outstanding.
		/// </summary>
		private DataSet vratAktualniCenyKV(int k_var)
		{
			DataSet data_sr = null;

			int k_kv = -1;

			// The batch finds the variant's tree node (k_typ_uzlu 11), has usp_SoucPKV fill
			// #Soucet, and joins each row to its item node (k_typ_uzlu 15) and three ancestors.
			// k_etapa is the grandparent's k_vety when that node has k_typ_uzlu 12, otherwise the
			// great-grandparent's. The inner joins drop rows that lack those ancestors, and the
			// ordering keeps each (k_vety, k_dodavatel, typ_subd) group contiguous, which the
			// group loop below depends on.
			string sql = @"declare @kStrom int
                            select @kStrom = kod from r_strom where k_vety = {0} and k_typ_uzlu = 11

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

                            select 	s.k_vety, s.k_typ_pkv, s.cena, s.mnozstvi, s.fix_cena, s.k_dodavatel, s.typ_subd,
	                            k_etapa = case when str2.k_typ_uzlu = 12 then str2.k_vety else str3.k_vety end
                            from #Soucet s
                            inner join r_strom str_pol on str_pol.k_vety = s.k_vety and
                            str_pol.k_typ_uzlu = 15
                            inner join r_strom str1 on str1.kod = str_pol.k_predch
                            inner join r_strom str2 on str2.kod = str1.k_predch
                            inner join r_strom str3 on str3.kod = str2.k_predch
                            order by s.k_vety, s.k_dodavatel, s.typ_subd

                            drop table #Soucet";

			DataSet polozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_var));

			// An empty item list here, or a missing coefficient set, formula or formula type
			// below, leaves data_sr null.
			if (polozky != null && polozky.Tables.Count > 0 && polozky.Tables[0].Rows.Count > 0)
			{
				// All coefficients of the variant's formulas are loaded, including ones bound to a
				// stage, partner or unit, and they are matched per group below.
				sql = @"select k.* from r_kv_koef k inner join r_kv_vzorce p on k.k_vzorec = p.kod and p.k_varianta = {0}";

				DataSet koef = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_var));

                if (koef != null && koef.Tables.Count > 0 && koef.Tables[0].Rows.Count > 0)
                {
                    object o_k_kv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format("select k_kv from r_zakazky_var where kod = {0}", k_var));
                    if (o_k_kv is int)
                    {
                        k_kv = (int)o_k_kv;

                        o_k_kv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format("select typ_kv from c_kv_seznam where kod = {0}", k_kv));
                        if (o_k_kv is byte)
                        {
                            // typ_kv 0 selects kSadyKN, and any other byte selects kVazbyKV.
                            Vypocet_KVSR.ZpusobVypoctu zv = (byte)o_k_kv == (byte)0 ? Vypocet_KVSR.ZpusobVypoctu.kSadyKN : Vypocet_KVSR.ZpusobVypoctu.kVazbyKV;

                            Vypocet_KVSR.KV.VypocetniDataset_KV vypocetni_KV = new Vypocet_KVSR.KV.VypocetniDataset_KV();
                            // The calculation dataset is loaded for formula k_kv and this variant;
                            // the code below uses its POL and r_kv_koef tables.
                            modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(vypocetni_KV, k_kv, k_var);

                            // Only general coefficients (no stage, partner or unit) are copied
                            // into r_kv_koef, and each copied row then acts as a slot whose koef
                            // is overwritten per group.
                            DataRow[] dr = koef.Tables[0].Select("k_etapa is null and k_partner is null and k_utvar is null");

                            foreach (DataRow row in dr)
                            {
                                DataRow nova_data = vypocetni_KV.Tables["r_kv_koef"].NewRow();
                                nova_data["k_vzorec"] = row["k_vzorec"];
                                nova_data["znacka"] = row["znacka"];
                                nova_data["koef"] = row["koef"];

                                vypocetni_KV.Tables["r_kv_koef"].Rows.Add(nova_data);
                            }

                            Vypocet_KVSR.CVypocet_KVSR vypocet = new Vypocet_KVSR.CVypocet_KVSR();

                            // k_vety, k_partner and typ_subd hold the key of the last group
                            // handled, and k_f_cena holds the item whose fixed price was last
                            // counted.
                            int k_vety = -1, k_f_cena = -1, k_partner = -1;
                            byte typ_subd = 0;

                            foreach (DataRow row in polozky.Tables[0].Rows)
                            {
                                // Rows of a group already handled are skipped; because the query
                                // is ordered by this key, each group is processed once, on its
                                // first row. A null k_dodavatel is represented as -1.
                                if (k_vety == (int)row["k_vety"] && k_partner == ((row["k_dodavatel"] is int) ? (int)row["k_dodavatel"] : -1) && typ_subd == (byte)row["typ_subd"])
                                    continue;

                                k_vety = (int)row["k_vety"];
                                k_partner = (row["k_dodavatel"] is int) ? (int)row["k_dodavatel"] : -1;
                                typ_subd = (byte)row["typ_subd"];

                                // The filter selects every row of the current group; a group with
                                // no supplier needs "is null" because an equality test does not
                                // match DBNull.
                                sql = string.Format("k_vety = {0} and typ_subd = {1} and k_dodavatel ", k_vety, typ_subd);
                                sql += k_partner > -1 ? string.Format(" = {0}", k_partner) : " is null";

                                // Each row's cena is added to the POL row of its cost type, so POL
                                // holds the group's unit prices. Rows whose cost type is null or
                                // not matched by exactly one POL row are ignored, and a DBNull
                                // cena counts as 0.
                                foreach (DataRow r in polozky.Tables[0].Select(sql))
                                {
                                    if (r["k_typ_pkv"] is int)
                                    {
                                        dr = vypocetni_KV.Tables["POL"].Select(string.Format("k_typ_pkv = {0}", r["k_typ_pkv"]));
                                        if (dr.Length == 1)
                                            dr[0]["CENA"] = (decimal)dr[0]["CENA"] + ((r["cena"] == DBNull.Value) ? 0 : (decimal)r["cena"]);
                                    }
                                }

                                // k_dispozici becomes true when a formula has no matching
                                // coefficient, and the group is then left out of the totals.
                                bool k_dispozici = false;
                                string band_etapa = string.Format(" and k_etapa = {0}", (int)row["k_etapa"]);

                                string filtr_soucastka = string.Empty;
                                // A supplier filter applies only when a supplier is set: typ_subd
                                // 3 matches it as k_partner, typ_subd 4 as k_utvar, and any other
                                // typ_subd adds no filter.
                                if (k_partner > -1)
                                {
                                    switch ((byte)row["typ_subd"])
                                    {
                                        case 3: filtr_soucastka = string.Format(" and k_partner = {0}", k_partner);
                                            break;
                                        case 4: filtr_soucastka = string.Format(" and k_utvar = {0}", k_partner);
                                            break;
                                    }
                                }

                                // For each formula the most specific coefficient wins. With a
                                // supplier filter the order is stage and supplier, stage only,
                                // supplier only, then the formula alone; without one it is stage,
                                // then the formula alone. Example: with typ_subd 3, partner 7 and
                                // stage 12, a coefficient for stage 12 and partner 7 is taken
                                // before one for stage 12 alone.
                                foreach (DataRow r in vypocetni_KV.Tables["r_kv_koef"].Rows)
                                {
                                    string sql_jadro = string.Format("k_vzorec = {0}", (int)r["k_vzorec"]);
                                    if (filtr_soucastka != string.Empty)
                                    {
                                        dr = koef.Tables[0].Select(sql_jadro + band_etapa + filtr_soucastka);
                                        if (dr.Length == 0)
                                            dr = koef.Tables[0].Select(sql_jadro + band_etapa);
                                        if (dr.Length == 0)
                                            dr = koef.Tables[0].Select(sql_jadro + filtr_soucastka);
                                    }
                                    else
                                        dr = koef.Tables[0].Select(sql_jadro + band_etapa);

                                    if (dr.Length == 0)
                                        dr = koef.Tables[0].Select(sql_jadro);
                                    // When a formula has no coefficient the search stops; koef
                                    // values already set stay in r_kv_koef but are overwritten by
                                    // the next group.
                                    if (dr.Length == 0)
                                    {
                                        k_dispozici = true;
                                        break;
                                    }
                                    r["koef"] = dr[0]["koef"];
                                }

                                if (k_dispozici == false)
                                {
                                    // The calculation runs on vypocetni_KV, and afterwards each
                                    // POL row's CENA is multiplied by the group's quantity.
                                    vypocet.Prepocet_KVSR(vypocetni_KV, null, zv, Vypocet_KVSR.ZpusobVypoctu.kKV);
                                    // The first calculated group creates data_sr from a copy of
                                    // POL, which fixes its set of cost-type rows; later groups add
                                    // into those rows.
                                    if (data_sr == null)
                                    {
                                        data_sr = new DataSet();
                                        data_sr.Tables.Add(vypocetni_KV.Tables["POL"].Copy());

                                        foreach (DataRow rr in vypocetni_KV.Tables["POL"].Rows)
                                        {
                                            DataRow[] r = data_sr.Tables[0].Select(string.Format("k_typ_pkv = {0}", (int)rr["k_typ_pkv"]));
                                            // For a top-level POL row (k_predch DBNull) of an item
                                            // with a fixed price, the amount is fix_cena times the
                                            // quantity instead of the calculated price. Both
                                            // results use Round5 to two places; for example,
                                            // fix_cena 12.50 and mnozstvi 4 give 50.00. Quantity
                                            // and fixed price come from the group's first row.
                                            if (row["fix_cena"] is decimal && rr["k_predch"] == DBNull.Value)
                                            {
                                                r[0]["CENA"] = Znacky.Round5((decimal)row["fix_cena"] * (decimal)row["mnozstvi"], 2);
                                                k_f_cena = k_vety;
                                            }
                                            else
                                                r[0]["CENA"] = Znacky.Round5((decimal)rr["CENA"] * (decimal)row["mnozstvi"], 2);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataRow rr in vypocetni_KV.Tables["POL"].Rows)
                                        {
                                            DataRow[] r = data_sr.Tables[0].Select(string.Format("k_typ_pkv = {0}", (int)rr["k_typ_pkv"]));
                                            if (row["fix_cena"] is decimal && rr["k_predch"] == DBNull.Value)
                                            {
                                                // An item split into several supplier or typ_subd
                                                // groups would otherwise add its fixed price once
                                                // per group; k_f_cena limits it to the first such
                                                // group, and later groups add nothing for these
                                                // rows.
                                                if (k_f_cena != k_vety)
                                                    r[0]["CENA"] = (decimal)r[0]["CENA"] + Znacky.Round5((decimal)row["fix_cena"] * (decimal)row["mnozstvi"], 2);
                                                k_f_cena = k_vety;
                                            }
                                            else
                                                r[0]["CENA"] = (decimal)r[0]["CENA"] + Znacky.Round5((decimal)rr["CENA"] * (decimal)row["mnozstvi"], 2);
                                        }
                                    }
                                }
                                // POL prices are reset, whether or not this group was calculated, so
                                // that the next group's unit price sums start at zero.
                                foreach (DataRow r in vypocetni_KV.Tables["POL"].Rows)
                                    r["CENA"] = 0;
                            }
                        }
                    }
                }
            }

            // Stays null if no group was calculated.
            return data_sr;
        }

        /// <summary>
        /// Same calculation as vratAktualniCenyKV, except that each item's quantity is what is
        /// still outstanding: mnozstvi_prov from r_polozky minus the summed provedeno from
        /// z_polozky. Example: 100 planned and 30 done give 70, so a calculated unit price of 2.00
        /// adds 140.00. The result fills cena_zbyva in GenerujData.
        /// </summary>
        private DataSet vratAktualniCenyZbyva(int k_var)
        {
            DataSet data_sr = null;
            int k_kv = -1;

            // Only the mnozstvi column and two extra joins differ from the query in
            // vratAktualniCenyKV. The inner join drops items with no r_polozky row, and an item
            // with no z_polozky rows counts as nothing done.
            string sql = @"declare @kStrom int
                            select @kStrom = kod from r_strom where k_vety = {0} and k_typ_uzlu = 11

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

            DataSet polozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_var));

            // Without items there is nothing to calculate, and null is returned.
            if (polozky != null && polozky.Tables.Count > 0 && polozky.Tables[0].Rows.Count > 0)
            {
                sql = @"select k.* from r_kv_koef k inner join r_kv_vzorce p on k.k_vzorec = p.kod and p.k_varianta = {0}";

                DataSet koef = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, k_var));

                if (koef != null && koef.Tables.Count > 0 && koef.Tables[0].Rows.Count > 0)
                {
                    object o_k_kv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format("select k_kv from r_zakazky_var where kod = {0}", k_var));
                    if (o_k_kv is int)
                    {
                        k_kv = (int)o_k_kv;

                        o_k_kv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format("select typ_kv from c_kv_seznam where kod = {0}", k_kv));
                        if (o_k_kv is byte)
                        {
                            // typ_kv picks the calculation mode as in vratAktualniCenyKV.
                            Vypocet_KVSR.ZpusobVypoctu zv = (byte)o_k_kv == (byte)0 ? Vypocet_KVSR.ZpusobVypoctu.kSadyKN : Vypocet_KVSR.ZpusobVypoctu.kVazbyKV;

                            Vypocet_KVSR.KV.VypocetniDataset_KV vypocetni_KV = new Vypocet_KVSR.KV.VypocetniDataset_KV();
                            modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(vypocetni_KV, k_kv, k_var);

                            // These general coefficients seed the slots that each group refills
                            // with its most specific match.
                            DataRow[] dr = koef.Tables[0].Select("k_etapa is null and k_partner is null and k_utvar is null");

                            foreach (DataRow row in dr)
                            {
                                DataRow nova_data = vypocetni_KV.Tables["r_kv_koef"].NewRow();
                                nova_data["k_vzorec"] = row["k_vzorec"];
                                nova_data["znacka"] = row["znacka"];
                                nova_data["koef"] = row["koef"];

                                vypocetni_KV.Tables["r_kv_koef"].Rows.Add(nova_data);
                            }

                            Vypocet_KVSR.CVypocet_KVSR vypocet = new Vypocet_KVSR.CVypocet_KVSR();

                            int k_vety = -1, k_f_cena = -1, k_partner = -1;
                            byte typ_subd = 0;

                            foreach (DataRow row in polozky.Tables[0].Rows)
                            {
                                // Depends on the query's ordering to treat each supplier and
                                // typ_subd group once.
                                if (k_vety == (int)row["k_vety"] && k_partner == ((row["k_dodavatel"] is int) ? (int)row["k_dodavatel"] : -1) && typ_subd == (byte)row["typ_subd"])
                                    continue;

                                k_vety = (int)row["k_vety"];
                                k_partner = (row["k_dodavatel"] is int) ? (int)row["k_dodavatel"] : -1;
                                typ_subd = (byte)row["typ_subd"];

                                sql = string.Format("k_vety = {0} and typ_subd = {1} and k_dodavatel ", k_vety, typ_subd);
                                sql += k_partner > -1 ? string.Format(" = {0}", k_partner) : " is null";

                                // POL collects the unit prices of this group only, because the
                                // reset at the end of the loop cleared the previous group's sums.
                                foreach (DataRow r in polozky.Tables[0].Select(sql))
                                {
                                    if (r["k_typ_pkv"] is int)
                                    {
                                        dr = vypocetni_KV.Tables["POL"].Select(string.Format("k_typ_pkv = {0}", r["k_typ_pkv"]));
                                        if (dr.Length == 1)
                                            dr[0]["CENA"] = (decimal)dr[0]["CENA"] + ((r["cena"] == DBNull.Value) ? 0 : (decimal)r["cena"]);
                                    }
                                }

                                bool k_dispozici = false;
                                string band_etapa = string.Format(" and k_etapa = {0}", (int)row["k_etapa"]);

                                string filtr_soucastka = string.Empty;
                                // Only typ_subd 3 and 4 narrow the coefficient search by supplier.
                                if (k_partner > -1)
                                {
                                    switch ((byte)row["typ_subd"])
                                    {
                                        case 3: filtr_soucastka = string.Format(" and k_partner = {0}", k_partner);
                                            break;
                                        case 4: filtr_soucastka = string.Format(" and k_utvar = {0}", k_partner);
                                            break;
                                    }
                                }

                                // The fallback order is the same as in vratAktualniCenyKV, ending
                                // with the formula alone.
                                foreach (DataRow r in vypocetni_KV.Tables["r_kv_koef"].Rows)
                                {
                                    string sql_jadro = string.Format("k_vzorec = {0}", (int)r["k_vzorec"]);
                                    if (filtr_soucastka != string.Empty)
                                    {
                                        dr = koef.Tables[0].Select(sql_jadro + band_etapa + filtr_soucastka);
                                        if (dr.Length == 0)
                                            dr = koef.Tables[0].Select(sql_jadro + band_etapa);
                                        if (dr.Length == 0)
                                            dr = koef.Tables[0].Select(sql_jadro + filtr_soucastka);
                                    }
                                    else
                                        dr = koef.Tables[0].Select(sql_jadro + band_etapa);

                                    if (dr.Length == 0)
                                        dr = koef.Tables[0].Select(sql_jadro);
                                    // A missing coefficient skips the calculation for this group,
                                    // so its outstanding quantity adds nothing.
                                    if (dr.Length == 0)
                                    {
                                        k_dispozici = true;
                                        break;
                                    }
                                    r["koef"] = dr[0]["koef"];
                                }

                                if (k_dispozici == false)
                                {
                                    // Results are scaled below by the outstanding quantity, not
                                    // the full one.
                                    vypocet.Prepocet_KVSR(vypocetni_KV, null, zv, Vypocet_KVSR.ZpusobVypoctu.kKV);
                                    // data_sr takes its cost-type rows from the first group that
                                    // is calculated.
                                    if (data_sr == null)
                                    {
                                        data_sr = new DataSet();
                                        data_sr.Tables.Add(vypocetni_KV.Tables["POL"].Copy());

                                        foreach (DataRow rr in vypocetni_KV.Tables["POL"].Rows)
                                        {
                                            DataRow[] r = data_sr.Tables[0].Select(string.Format("k_typ_pkv = {0}", (int)rr["k_typ_pkv"]));
                                            if (row["fix_cena"] is decimal && rr["k_predch"] == DBNull.Value)
                                            {
                                                r[0]["CENA"] = Znacky.Round5((decimal)row["fix_cena"] * (decimal)row["mnozstvi"], 2);
                                                k_f_cena = k_vety;
                                            }
                                            else
                                                r[0]["CENA"] = Znacky.Round5((decimal)rr["CENA"] * (decimal)row["mnozstvi"], 2);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataRow rr in vypocetni_KV.Tables["POL"].Rows)
                                        {
                                            DataRow[] r = data_sr.Tables[0].Select(string.Format("k_typ_pkv = {0}", (int)rr["k_typ_pkv"]));
                                            // A fixed price is multiplied by the outstanding
                                            // quantity too, so a fully finished item contributes
                                            // 0.
                                            if (row["fix_cena"] is decimal && rr["k_predch"] == DBNull.Value)
                                            {
                                                // The fixed price of an item is counted for its
                                                // first calculated group only.
                                                if (k_f_cena != k_vety)
                                                    r[0]["CENA"] = (decimal)r[0]["CENA"] + Znacky.Round5((decimal)row["fix_cena"] * (decimal)row["mnozstvi"], 2);
                                                k_f_cena = k_vety;
                                            }
                                            else
                                                r[0]["CENA"] = (decimal)r[0]["CENA"] + Znacky.Round5((decimal)rr["CENA"] * (decimal)row["mnozstvi"], 2);
                                        }
                                    }
                                }
                                // The POL prices are cleared, whether or not this group was calculated,
                                // before the next group adds its unit prices.
                                foreach (DataRow r in vypocetni_KV.Tables["POL"].Rows)
                                    r["CENA"] = 0;
                            }
                        }
                    }
                }
            }

            // Null when nothing could be calculated, which GenerujData turns into 0 for every row.
            return data_sr;
        }
        # endregion
    }
}
