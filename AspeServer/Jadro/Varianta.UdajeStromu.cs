/*
 * Fetches tree and list data for one variant and rewrites broken type codes on its tree. Most
 * members fill a stored-procedure parameter array from AspeTabulky.VratStoredParams by position,
 * run the procedure and return its first table, or an empty one when there is none. The
 * parameterless overloads first read k_sr or k_kv through VratVlastnost and return an empty table,
 * without calling the database, when that value is DBNull. The three VratSeznamDostupnychDZ
 * methods share one row filter that keeps rows by typ_dz and the license hash.
 * ZaktualizujVadneOdkazyPKVaPSR takes a DataSet of old-to-new code pairs and applies it to the PKV
 * rows and then to the PSR rows inside one transaction.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
	public partial class Varianta: Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
	{
        /// <summary>
        /// The signature takes ps before so, but the procedure's slot 1 gets so and slot 2 gets ps,
        /// the same slot order as the overload that takes k_sr explicitly.
        /// </summary>
        public System.Data.DataTable VratUdajeStromSR2(bool ps, bool so)
        {
            // Parameters are set by index, so the slot order below must match the order returned
            // for this procedure name.
            SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_VratStrukturuKeSRTypu2Ex");
            int k_sr;

            object k_sr_pomoc = VratVlastnost("k_sr");

            // Only DBNull is treated as missing; any other value is unboxed as int, so a k_sr
            // stored as another numeric type throws InvalidCastException.
            if (k_sr_pomoc != System.DBNull.Value)
            {
                k_sr = (int)k_sr_pomoc;
            }
            else
            {
                return new DataTable();
            }

            Parametry[0].Value = k_sr;
            Parametry[1].Value = so;
            Parametry[2].Value = ps;
            System.Data.DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_VratStrukturuKeSRTypu2Ex", Parametry);

            // Only the first result table is returned. A null DataSet or one with no tables
            // becomes a new empty DataTable, so callers never get null here.
            if (ds != null && ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            else
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Same call as the property-driven overload, but k_sr comes from the caller and is sent
        /// without a DBNull check.
        /// </summary>
        public System.Data.DataTable VratUdajeStromSR2(int k_sr, bool so, bool ps)
        {
            SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_VratStrukturuKeSRTypu2Ex");
            Parametry[0].Value = k_sr;
            Parametry[1].Value = so;
            Parametry[2].Value = ps;
            System.Data.DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_VratStrukturuKeSRTypu2Ex", Parametry);

            if (ds != null && ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            else
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Formats kodRStrom and the literal 17 into a call to the table function
        /// uf__data_pod_uzlem_rStromu and runs it through the instance's own
        /// ProvedPrikazVracejiciData rather than AspeTabulky's.
        /// </summary>
        public DataSet nasledniciStromZBV(int kodRStrom)
        {
            string dotaz = string.Format("select * from uf__data_pod_uzlem_rStromu({0},17)",kodRStrom);
            return ProvedPrikazVracejiciData(dotaz);
        }

        /// <summary>
        /// Each element of kody and typy goes through Convert.ToInt32 into its own
        /// SQLIntListCreator, so a non-numeric element throws before the procedure runs. The whole
        /// DataSet is returned, not just its first table.
        /// </summary>
        public DataSet vratDataProSynchroZBV(ArrayList kody, ArrayList typy,int kodDod)
        {
            SQLIntListCreator Kody = new SQLIntListCreator();
            SQLIntListCreator KodyT = new SQLIntListCreator();

            for (int i = 0; i < kody.Count; i++)
            {
                Kody.AddValue(Convert.ToInt32(kody[i]));
            }

            for (int i = 0; i < typy.Count; i++)
            {
                KodyT.AddValue(Convert.ToInt32(typy[i]));
            }

            SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp__DataProSynchroZBV");
            // Slot 0 is this variant's KodVety, so results are scoped to the current variant
            // regardless of the passed lists.
            Parametry[0].Value = KodVety;
            Parametry[1].Value = kodDod;
            Parametry[2].Value = Kody.GetList();
            Parametry[3].Value = KodyT.GetList();
            System.Data.DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp__DataProSynchroZBV", Parametry);
            if (ds != null && ds.Tables.Count > 0)
            {
                return ds;
            }
            else
            {
                // With no result tables the caller gets a new empty DataSet instead of null.
                return new DataSet();
            }
        }

		/// <summary>
		/// Unlike the Ex variant, this procedure takes only k_sr; the so and ps flags are not sent.
		/// </summary>
		public System.Data.DataTable VratUdajeStromSR2()
		{
			SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_VratStrukturuKeSRTypu2");
			int k_sr;

			object k_sr_pomoc = VratVlastnost("k_sr");

			if (k_sr_pomoc != System.DBNull.Value)
			{
				k_sr = (int)k_sr_pomoc;
			}
			else
			{
				return new DataTable();
			}

			Parametry[0].Value = k_sr;
			System.Data.DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_VratStrukturuKeSRTypu2", Parametry);

			if (ds != null && ds.Tables.Count > 0)
			{
				return ds.Tables[0];
			}
			else
			{
				return new DataTable();
			}
		}

        /// <summary>
        /// Reads cerp_zapocitatelne of the r_zakazky_var row whose kod is KodVety and unboxes the
        /// first cell as bool. If there is no row, an IndexOutOfRangeException is thrown instead of
        /// returning false; a DBNull value fails the cast the same way.
        /// </summary>
        public bool JeZpusobila()
        {
            return (bool)AspeTabulky.ProvedPrikazVracejiciData("select cerp_zapocitatelne from r_zakazky_var where kod = " + this.KodVety).Tables[0].Rows[0][0];
        }


		/// <summary>
		/// Reads k_kv from the variant and passes it with zpusobZobrazeni; a DBNull k_kv returns an
		/// empty table without a database call.
		/// </summary>
		[ModifyAttribute("AS", "19.11.2004", AspeSdilene.TypUpravy.Zmena)]
		public System.Data.DataTable VratUdajeStromKV0(int zpusobZobrazeni)
		{
			SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_VratStrukturuKeKVTypum0");
			int k_kv;

			object k_kv_pomoc = VratVlastnost("k_kv");

            if (k_kv_pomoc != System.DBNull.Value)
            {
                k_kv = (int)k_kv_pomoc;
            }
            else
            {
                return new DataTable();
            }

			Parametry[0].Value = k_kv;
			Parametry[1].Value = zpusobZobrazeni;
			System.Data.DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_VratStrukturuKeKVTypum0", Parametry);

			if (ds != null && ds.Tables.Count > 0)
			{
				return ds.Tables[0];
			}
			else
			{
				return new DataTable();
			}
		}

        /// <summary>
        /// Same one-parameter procedure as the parameterless overload, with k_sr supplied by the
        /// caller.
        /// </summary>
        public System.Data.DataTable VratUdajeStromSR2(int k_sr)
        {
            SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_VratStrukturuKeSRTypu2");
            Parametry[0].Value = k_sr;
            System.Data.DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_VratStrukturuKeSRTypu2", Parametry);

            if (ds != null && ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            else
            {
                return new DataTable();
            }
        }

		/// <summary>
		/// Passes k_sr and typ_pol positionally and returns only the first result table, or an
		/// empty one.
		/// </summary>
		public System.Data.DataTable VratUdajeStromSRInv2(int k_sr, int typ_pol)
		{
			SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_VratStrukturuKSRInvPodleTypuPol");
			Parametry[0].Value = k_sr;
			Parametry[1].Value = typ_pol;
			System.Data.DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_VratStrukturuKSRInvPodleTypuPol", Parametry);

			if (ds != null && ds.Tables.Count > 0)
			{
				return ds.Tables[0];
			}
			else
			{
				return new DataTable();
			}
		}

        /// <summary>
        /// A null ArrPol yields an empty list in slot 1 rather than an error. Each element goes
        /// through Convert.ToInt32. The procedure's DataSet is returned as is, with no empty-table
        /// fallback.
        /// </summary>
        public System.Data.DataSet VratRizikovaKomise(int k_r_strom_var, ArrayList ArrPol)
        {
            SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_VratDataRizikovaKomise");
            Parametry[0].Value = k_r_strom_var;
            SQLIntListCreator komise = new SQLIntListCreator();
            if (ArrPol != null)
            {
                foreach (object obj in ArrPol)
                {
                    komise.AddValue(Convert.ToInt32(obj));
                }
            }
            Parametry[1].Value = komise.GetList();
            return AspeTabulky.ProvedProceduruVracejiciData("usp_VratDataRizikovaKomise", Parametry);
        }

		/// <summary>
		/// Same procedure as the overload that reads k_kv from the variant, with k_kv supplied by
		/// the caller.
		/// </summary>
		[ModifyAttribute("AS", "19.11.2004", AspeSdilene.TypUpravy.Zmena)]
		public System.Data.DataTable VratUdajeStromKV0(int k_kv, int zpusobZobrazeni)
		{
			SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_VratStrukturuKeKVTypum0");
			Parametry[0].Value = k_kv;
			Parametry[1].Value = zpusobZobrazeni;
			System.Data.DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_VratStrukturuKeKVTypum0", Parametry);

			if (ds != null && ds.Tables.Count > 0)
			{
				return ds.Tables[0];
			}
			else
			{
				return new DataTable();
			}
		}

		/// <summary>
		/// Vrati tabu«ku stromu s dodavateli od subdu«l«« v aktualni kalkulaci variant(y)
		/// </summary>
		public System.Data.DataTable VratUdajeStromKVSubd()
		{
			int k_kv;

			object k_kv_pomoc = VratVlastnost("k_kv");

			if (k_kv_pomoc != System.DBNull.Value)
			{
				k_kv = (int)k_kv_pomoc;
			}
			else
			{
				return new DataTable();
			}

			// The k_kv lookup above runs before the parameters are fetched, so a DBNull k_kv
			// returns early without touching the database.
			SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_VratUdajeStromSubd2");
			Parametry[0].Value = k_kv;
			// The second parameter is always 0 from this method.
			Parametry[1].Value = 0;
			System.Data.DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_VratUdajeStromSubd2", Parametry);

			if (ds != null && ds.Tables.Count > 0)
			{
				return ds.Tables[0];
			}
			else
			{
				return new DataTable();
			}
		}

		/// <summary>
		/// Copies rows of uv_r_etapy_SeznamDZ into an empty clone by typ_dz. A blank typ_dz is
		/// always kept. URS rows are kept only when vazba matches the license hash. OTSKP69 and
		/// TSPSK rows are kept unconditionally, and rows matching none of these are dropped. The
		/// checks after the blank case are separate ifs, so a typ_dz recognised by several JeTo*
		/// checks is added once per matching check.
		/// </summary>
		public System.Data.DataTable VratSeznamDostupnychDZ()
		{
			string[] sVybranySloupec = new string[1] {"*"};

			// hodnoty z tabulky dle pracovnika dod-dz
            DataSet sdat = AspeTabulky.VratDataTabulky("uv_r_etapy_SeznamDZ", sVybranySloupec);

            // Clone copies only the schema, so sprosdat starts with the same columns and no rows.
            // Rows are then added as ItemArray copies, which leaves sdat unchanged.
            DataSet sprosdat = sdat.Clone();

            if (sdat != null && sdat.Tables.Count > 0)
            {
                foreach (DataRow dr in sdat.Tables[0].Rows)
                {
                    // Null, DBNull and whitespace-only typ_dz count as blank. Such rows are copied
                    // and skip every later check.
                    if ((dr["typ_dz"] == null) || (dr["typ_dz"] == DBNull.Value) || (dr["typ_dz"].ToString().Trim() == string.Empty))
                    {
                        sprosdat.Tables[0].Rows.Add(dr.ItemArray);
                        continue;
                    }

                    //protoze nemam ten preklad dlouhych nazvu ... tak to z toho vytahnu  .. potrebuji hack pro tabulku v kalk.variantach a pro ni taky diry na urs ...tudiz dva select , OTSKp69 a urs
                    if (modulAspeServer.JeToURS(dr["typ_dz"].ToString().Trim()))
                    {
                        // A URS row with a null or DBNull vazba is never added. Otherwise the
                        // trimmed vazba must equal LicenseHash() exactly, as an ordinal string
                        // comparison.
                        if (dr["vazba"] != null && dr["vazba"] != DBNull.Value)
                        {
                                if (modulAspeServer.LicenseHash() == dr["vazba"].ToString().Trim())
                                {
                                    sprosdat.Tables[0].Rows.Add(dr.ItemArray);
                                }
                        }
                    }

                    if (modulAspeServer.JeToOTSKP69(dr["typ_dz"].ToString().Trim()))
                    {
                        sprosdat.Tables[0].Rows.Add(dr.ItemArray);
                    }

                    if (modulAspeServer.JeToTSPSK(dr["typ_dz"].ToString().Trim()))
                    {
                        sprosdat.Tables[0].Rows.Add(dr.ItemArray);
                        continue;
                    }
                }

                // After filtering, typ_dz and vazba are removed, so the returned table has the
                // view's other columns only.
                sprosdat.Tables[0].Columns.Remove("typ_dz");
                sprosdat.Tables[0].Columns.Remove("vazba");

                return sprosdat.Tables[0];
            }
            return new System.Data.DataTable();
		}
        /// <summary>
        /// Vrati tabulku dostupnych druhu zpracovani podle prav pracovnika
        /// </summary>
		public System.Data.DataTable VratSeznamDostupnychDZPrava()
        {
            string[] sVybranySloupec = new string[1] { "*" };

            // hodnoty z tabulky dle pracovnika dod-dz
            DataSet sdat = AspeTabulky.VratDataTabulky("uv_r_etapy_SeznamDZ", sVybranySloupec);

            DataSet sprosdat = sdat.Clone();

            if (sdat != null && sdat.Tables.Count > 0)
            {
                foreach (DataRow dr in sdat.Tables[0].Rows)
                {
                    // A row is skipped before any typ_dz check unless the rights from
                    // AspeSpravce.VratPravaPracovnika include PRAVA_VARIANTY.CTENI. The rights are
                    // looked up for the row's hodnota, node type DODAVATES_ZPRACOVANI and the
                    // current user. hodnota is unboxed as int, so it must be a non-null int
                    // column.
                    if (!(Array.IndexOf(AspeSpravce.VratPravaPracovnika((int)dr["hodnota"], TYP_UZLU.DODAVATES_ZPRACOVANI, AspeSpravce.KodAktualnihoUzivatele), PRAVA_VARIANTY.CTENI) > -1))
                        continue;

                    // From here the filter is the same as in VratSeznamDostupnychDZ, applied only
                    // to rows the current user may read.
                    if ((dr["typ_dz"] == null) || (dr["typ_dz"] == DBNull.Value) || (dr["typ_dz"].ToString().Trim() == string.Empty))
                    {
                        sprosdat.Tables[0].Rows.Add(dr.ItemArray);
                        continue;
                    }

                    //protoze nemam ten preklad dlouhych nazvu ... tak to z toho vytahnu  .. potrebuji hack pro tabulku v kalk.variantach a pro ni taky diry na urs ...tudiz dva select , OTSKp69 a urs
                    if (modulAspeServer.JeToURS(dr["typ_dz"].ToString().Trim()))
                    {
                        if (dr["vazba"] != null && dr["vazba"] != DBNull.Value)
                        {
                            if (modulAspeServer.LicenseHash() == dr["vazba"].ToString().Trim())
                            {
                                sprosdat.Tables[0].Rows.Add(dr.ItemArray);
                            }
                        }
                    }

                    if (modulAspeServer.JeToOTSKP69(dr["typ_dz"].ToString().Trim()))
                    {
                        sprosdat.Tables[0].Rows.Add(dr.ItemArray);
                    }

                    if (modulAspeServer.JeToTSPSK(dr["typ_dz"].ToString().Trim()))
                    {
                        sprosdat.Tables[0].Rows.Add(dr.ItemArray);
                        continue;
                    }
                }

                sprosdat.Tables[0].Columns.Remove("typ_dz");
                sprosdat.Tables[0].Columns.Remove("vazba");

                return sprosdat.Tables[0];
            }
            return new System.Data.DataTable();
        }

        /// <summary>
        /// Runs the same typ_dz and license filter over the root rows of d_str_dz, those whose
        /// k_predch is null. It returns the whole DataSet rather than a table, and null rather than
        /// an empty result when no table comes back.
        /// </summary>
        public System.Data.DataSet VratSeznamDostupnychDZ2()
        {
            DataSet dtStrukturaVlastnosti = AspeTabulky.VratDataTabulky("d_str_dz", new string[] { "znacka", "nazev", "kod", "typ_dz", "vazba" }, "k_predch is null");
            System.Data.DataSet sprosdat = dtStrukturaVlastnosti.Clone();

            if (dtStrukturaVlastnosti != null && dtStrukturaVlastnosti.Tables.Count > 0)
            {
                foreach (DataRow dr in dtStrukturaVlastnosti.Tables[0].Rows)
                {
                    if ((dr["typ_dz"] == null) || (dr["typ_dz"] == DBNull.Value) || (dr["typ_dz"].ToString().Trim() == string.Empty))
                    {
                        sprosdat.Tables[0].Rows.Add(dr.ItemArray);
                        continue;
                    }

                    //protoze nemam ten preklad dlouhych nazvu ... tak to z toho vytahnu  .. potrebuji hack pro tabulku v kalk.variantach a pro ni taky diry na urs ...tudiz dva select , OTSKp69 a urs
                    if (modulAspeServer.JeToURS(dr["typ_dz"].ToString().Trim()))
                    {
                        if (dr["vazba"] != null && dr["vazba"] != DBNull.Value)
                        {
                            if (modulAspeServer.LicenseHash() == dr["vazba"].ToString().Trim())
                            {
                                sprosdat.Tables[0].Rows.Add(dr.ItemArray);
                            }
                        }
                    }

                    if (modulAspeServer.JeToOTSKP69(dr["typ_dz"].ToString().Trim()))
                    {
                        sprosdat.Tables[0].Rows.Add(dr.ItemArray);
                    }

                    if (modulAspeServer.JeToTSPSK(dr["typ_dz"].ToString().Trim()))
                    {
                        sprosdat.Tables[0].Rows.Add(dr.ItemArray);
                        continue;
                    }
                }

                // After these removals the returned table keeps only znacka, nazev and kod, in
                // that order.
                sprosdat.Tables[0].Columns.Remove("typ_dz");
                sprosdat.Tables[0].Columns.Remove("vazba");

                return sprosdat;
            }
            return null;
        }

		/// <summary>
		/// Joins d_cu to d_dz_aktualni_cu on k_cu for the given kodDZ. It renames kod to hodnota
		/// and znacka to popis and returns the first table, or an empty one when the DataSet is
		/// null.
		/// </summary>
		[ModifyAttribute("AS", "19.10.2004", default(TypUpravy))]
		public System.Data.DataTable VratSeznamDostupnychCUDZ(int kodDZ)
		{
			DataSet dtStrukturaVlastnosti = AspeTabulky.ProvedPrikazVracejiciData("SELECT dc.kod as hodnota, dc.znacka as popis, dc.nazev FROM d_cu dc INNER JOIN d_dz_aktualni_cu ddac ON (dc.kod = ddac.k_cu) WHERE ddac.k_dz = " + kodDZ);

			if (dtStrukturaVlastnosti != null)
			{
				return dtStrukturaVlastnosti.Tables[0];
			}
			else
			{
				return new System.Data.DataTable();
			}
		}

		/// <summary>
		/// The procedure is run with a null parameter array, and its DataSet is returned unchanged.
		/// </summary>
		public System.Data.DataSet VratSeznamCenovychUrovni()
		{
			return AspeTabulky.ProvedProceduruVracejiciData("usp_DZ_CU", null);
		}

		/// <summary>
		/// Selects p_fenmeren_akce rows whose cpl equals the znacka of the r_zakazky row named by
		/// this variant's k_zakazka. popis is built as znacka, a spaced hyphen, then nazev.
		/// </summary>
		public System.Data.DataTable VratSeznamCiselnikuFENMEREN()
		{
            DataSet dtStrukturaVlastnosti = AspeTabulky.ProvedPrikazVracejiciData("SELECT kod as hodnota, znacka + ' - ' + nazev as popis FROM p_fenmeren_akce WHERE cpl = (SELECT znacka FROM r_zakazky WHERE kod = " + VratVlastnost("k_zakazka").ToString() + ")");

			if (dtStrukturaVlastnosti != null)
			{
				return dtStrukturaVlastnosti.Tables[0];
			}
			else
			{
				return new System.Data.DataTable();
			}
		}

		/// <summary>
		/// vrati dany prvek v souladu s dodanymi parametry specifikujicimi unikatni polozku v kalkulacni variante
		/// </summary>
		public IPrvek PrvekSpecif(int kod_r_strom, int k_predch_r_strom)
		{
            // When both codes match this instance's own _kod_r_strom and _k_predch_r_strom, the
            // variant itself is returned and no lookup is made.
            if ((_kod_r_strom == kod_r_strom) && (_k_predch_r_strom == k_predch_r_strom))
            {
                return this;
            }
			return AspeVratInterface.VratIPrvek(kod_r_strom, k_predch_r_strom);
		}

		/// <summary>
		/// Na zaklade zadaneho prvku (polozka, ...) najde aktualni variantu a potomky (doda tabulku), 
		/// toto je obecny pozadavek, aby nemusel byt znama typ pozadovaneho potomka !!!
		/// </summary>
		public System.Data.DataSet VratNaslednikyObecne(int kodVety, TYP_UZLU typ)
		{
			// Finds the r_strom row for the given node type and kodVety, then passes its kod with
			// the literal 15 to uf_Nasledniky and returns only the matching r_polozky codes. If no
			// row matches, Rows[0] throws. If several match, only the first is used.
			DataSet dtStrukturaVlastnosti = AspeTabulky.ProvedPrikazVracejiciData("select * from r_strom where k_typ_uzlu =" + (int)typ + " and k_vety =" + kodVety);

			int kod = -1;

			// A DBNull kod leaves kod at -1, which is then passed to uf_Nasledniky as is.
			if (dtStrukturaVlastnosti.Tables[0].Rows[0]["kod"] != DBNull.Value)
				kod = (int)dtStrukturaVlastnosti.Tables[0].Rows[0]["kod"];
			// dany prvek/polozka
			return AspeTabulky.ProvedPrikazVracejiciData("select r_polozky.kod from dbo.uf_Nasledniky(" + kod + ",15) as naslednici inner join r_polozky on r_polozky.kod = naslednici.k_vety");
		}

		/// <summary>
		/// Thin wrapper: passes kod as the single parameter and returns the procedure's DataSet
		/// unchanged.
		/// </summary>
		public System.Data.DataSet VratNasledniky(int kod)
		{
            SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_VratNasledniky");
			Parametry[0].Value = kod;
			DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_VratNasledniky", Parametry);
			return ds;
		}

		/// <summary>
		/// The list is sized to kodyPR.Count, or 0 when kodyPR is null, in which case an empty list
		/// is sent. The foreach unboxes each element as int, so kodyPR must contain boxed ints.
		/// Nothing is returned; the procedure does the repricing with koef.
		/// </summary>
		public void ProvedPreceneniPRNovymKoeficientem(decimal koef, ArrayList kodyPR)
		{
			SQLIntListCreator kodyPol = new SQLIntListCreator(kodyPR != null ? kodyPR.Count : 0);

			if (kodyPR != null)
			{
				foreach (int kod in kodyPR)
				{
					kodyPol.AddValue(kod);
				}
			}
			SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_RPolPrecenKoeficientem");
			Parametry[0].Value = kodyPol.GetList();
			Parametry[1].Value = koef;
			AspeTabulky.ProvedProceduru("usp_RPolPrecenKoeficientem", Parametry);
		}

		/// <summary>
		/// Sends this node's KodRStrom and adds a bool column pouzit to the first table, which is
		/// DBNull in every row until a caller sets it. Returns null, not an empty table, when the
		/// procedure gives no table.
		/// </summary>
		public System.Data.DataTable VratSeznamObjektuNaNejnizsichUrovnich()
		{
			SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_Vrat_r_etapy_nejnizsi_urovne");
			Parametry[0].Value = KodRStrom;
			System.Data.DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_Vrat_r_etapy_nejnizsi_urovne", Parametry);

			if (ds != null && ds.Tables.Count > 0)
			{
				ds.Tables[0].Columns.Add("pouzit", typeof(bool));
				return ds.Tables[0];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Lists distinct suppliers of r_polozky_subd rows under KodRStrom, using uf_Nasledniky
		/// with the literal 15, for PKV types with typ_pkv 3 or 4. For typ_pkv 3, kod, znacka and
		/// nazev come from c_partneri; otherwise they come from c_utvary. Both are joined on the
		/// same k_dodavatel.
		/// </summary>
		public System.Data.DataSet VratSeznamDodavateluZPolozek()
		{
			string dotaz = @"select distinct s.k_typ_pkv, case when k.typ_pkv = 3 then p.kod else u.kod end as kod, 
                        case when k.typ_pkv = 3 then p.znacka else u.znacka end as znacka, 
                        case when k.typ_pkv = 3 then p.nazev else u.nazev end as nazev 
                        from r_polozky_subd s 
                        left outer join c_partneri p on s.k_dodavatel = p.kod 
                        left outer join c_utvary u on s.k_dodavatel = u.kod 
                        left outer join c_kv_typy k on s.k_typ_pkv = k.kod 
                        inner join dbo.uf_Nasledniky({0},15) n on s.k_polozka = n.k_vety
                        where s.k_dodavatel is not null and (k.typ_pkv = 3 or k.typ_pkv = 4)";

			return AspeTabulky.ProvedPrikazVracejiciData(string.Format(dotaz, KodRStrom));
		}

		/// <summary>
		/// Returns distinct c_kategorie rows used by items under KodRStrom. k_typ_pkv is the
		/// constant 0, so the columns carry the same four names as in VratSeznamDodavateluZPolozek.
		/// </summary>
		public System.Data.DataSet VratSeznamKategoriiDodavateluZPolozek()
		{
			string dotaz = @"select distinct k_typ_pkv = 0, p.kod, p.znacka, p.nazev from c_kategorie p
                        inner join r_polozky_subd s on p.kod = s.k_kategorie
                        inner join dbo.uf_Nasledniky({0},15) n on s.k_polozka = n.k_vety
                        where s.k_kategorie is not null";

			return AspeTabulky.ProvedPrikazVracejiciData(string.Format(dotaz, KodRStrom));
		}

		/// <summary>
		/// Each read of this property constructs a new TvoricDodVariant; nothing is cached between
		/// reads.
		/// </summary>
		public ITvoricDodVariant VratTvoricDodVar
		{
			get { return new TvoricDodVariant();}
		}

		public ITvoricNaklVariant VratTvoricNaklVariant
		{
			get { return new TvoricNaklVariant();}
		}

		public System.Data.DataSet VratNaklObjektyVarianty()
		{
			return AspeTabulky.ProvedPrikazVracejiciData("select kod, znacka, nazev from v_nakl_objekty where k_varianta = @k_varianta order by znacka",
				new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("@k_varianta", _kod) });
		}

		/// <summary>
		/// Starts from 3 and replaces it with pocet_des_mnoz_pr of the owning zakazka. A missing
		/// row, or a value that is not a boxed byte, throws inside the try and leaves 3. A null
		/// PrislusnaZakazka fails at the VratVlastnosti call, which is outside the try.
		/// </summary>
		public byte VratPoctyDesMistMnozstviZeZakazky()
		{
			byte des_mist	= 3;

			DataSet dsVlastnosti = ((IPrvek)PrislusnaZakazka).VratVlastnosti(new string[]{"pocet_des_mnoz_pr"});

			try
			{
				if (dsVlastnosti != null && dsVlastnosti.Tables[0].Rows[0]["pocet_des_mnoz_pr"] != DBNull.Value)
					des_mist = (byte)dsVlastnosti.Tables[0].Rows[0]["pocet_des_mnoz_pr"];
			}
			catch
			{
			}

			return des_mist;
		}

		/// <summary>
		/// Same pattern as the quantity precision, with a default of 2 and the zaokrou_jc property;
		/// the value must unbox as byte to be used.
		/// </summary>
		public byte VratPoctyDesMistCenyZeZakazky()
		{
			byte des_mist	= 2;

			DataSet dsVlastnosti = ((IPrvek)PrislusnaZakazka).VratVlastnosti(new string[]{"zaokrou_jc"});

			try
			{
				if (dsVlastnosti != null && dsVlastnosti.Tables[0].Rows[0]["zaokrou_jc"] != DBNull.Value)
					des_mist = (byte)dsVlastnosti.Tables[0].Rows[0]["zaokrou_jc"];
			}
			catch
			{
			}

			return des_mist;
		}


		/// <summary>
		/// Walks the Parent chain from this variant until it reaches a node whose TypPrvku is
		/// ZAKAZKA. A parent that is not an IPrvek ends the walk with null.
		/// </summary>
		public IZakazka PrislusnaZakazka
		{
			get
			{
				IPrvek otec = this as IPrvek;
				while (otec !=  null && otec.TypPrvku != TYP_UZLU.ZAKAZKA)
				{
					otec = otec.Parent as IPrvek;
				}

				return otec as IZakazka; // vraci i NULL, pokud by nebyl nalezen otec typu IZakazka
			}
		}

		/// <summary>
		/// Reads k_dz_def and k_cen_uroven from g_param with no row filter, so every row of that
		/// table is returned.
		/// </summary>
		public System.Data.DataSet DefaultDZ()
		{
			return AspeTabulky.VratDataTabulky("g_param", new string[] {"k_dz_def", "k_cen_uroven"});
		}

		#region preceneni
		/// <summary> Vrátí hodnotu vybrané položky PKV vypočtené z objemových činitelů z K2+ (neřeší 'souběhy' del z více K2+).
		/// <paramref name="obj_k_typ_pkv"/> typ PKV k převytvoření
		/// <paramref name="KonOC"/> (in) konstrukce.celkem ... .(out) celkem FIN
		/// <paramref name="KonNC"/> (out) celkem NC
		/// </summary>
		public decimal ZjistiHodnotuPKVNaZakladeOC(object obj_k_typ_pkv, ref decimal KonOC, out decimal KonNC)
		{
			// Delegates to PrepocetPR, built with null as its first argument, this variant's
			// KodVety via IRstrom, this as the item, and TypCeny. KonOC goes in and comes back
			// changed, and KonNC is set by OdhadKalkulace.
			int k_rstrom_var = ((IRstrom)this).KodVety;
			IPrvek polozka = this;
			PrepocetPR preceneni = new PrepocetPR(null, k_rstrom_var, polozka, TypCeny);
			return preceneni.OdhadKalkulace(obj_k_typ_pkv, ref KonOC, out KonNC);
		}
		#endregion

		#region prehazovani pkv
		/// <summary>
		/// dsOpraveneZameny table 0 holds kod_stara and kod_nova pairs for PKV types, and table 1
		/// holds pairs for PSR types. Table 1 may also carry inv_so_ps, which splits its pairs into
		/// three groups. Each part is skipped when its table has no rows.
		/// </summary>
		public void ZaktualizujVadneOdkazyPKVaPSR(IPrvek Start_IPrvek, int k_kv, int k_sr, DataSet dsOpraveneZameny)
		{
			try
			{
				// Every PKV and PSR change, together with the sentinel delete, commits or rolls
				// back as one unit. Any exception triggers the rollback here before it is
				// rethrown.
				AspeTabulky.ZacniTransakci();

				#region pkv

				// With no PKV pairs the whole PKV block is skipped and the procedure is not
				// called.
				if (dsOpraveneZameny.Tables[0].Rows.Count > 0)
				{
					// The same procedure as VratVadnaPKVPrvkuEx, called here with 4 as its third
					// parameter. Start_IPrvek must implement IRstrom, or KodRStrom is read from
					// null and throws.
					SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_VratTabVadnychPotrebKVEx");
					Parametry[0].Value = (Start_IPrvek as IRstrom).KodRStrom;
					Parametry[1].Value = k_kv;
					Parametry[2].Value = 4;

					DataSet ds =
						AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebKVEx", Parametry);

					// The result must have at least seven tables. A missing one throws here, which
					// rolls back the transaction.
					ds.Tables[0].TableName = "r_polozky";
					ds.Tables[1].TableName = "r_polozky_subd";
					ds.Tables[2].TableName = "r_polozky_kalk";

					ds.Tables[3].TableName = "r_kv_hodnoty";
					ds.Tables[4].TableName = "r_etapy_var";
					ds.Tables[5].TableName = "z_polozky_subd";
					ds.Tables[6].TableName = "f_faktury_subd";

					// predavame hashtable pro vyhledvavani
					Hashtable hashVadneStare = new Hashtable();
					// Hashtable.Add throws on a duplicate kod_stara, which aborts and rolls back
					// everything. Lookups compare boxed values by Equals, so kod_stara and
					// k_typ_pkv must have the same CLR type to match.
					foreach (DataRow dr in dsOpraveneZameny.Tables[0].Rows)
					{
						hashVadneStare.Add(dr["kod_stara"], dr["kod_nova"]);
					}

					foreach (DataTable dt in ds.Tables)
					{
						if (dt.TableName == "r_kv_hodnoty")
						{
							// The key on the k_polozka and k_typ_pkv pair lets Rows.Find locate an
							// existing row for the new type. Setting it throws if the table
							// already holds duplicate pairs.
							DataColumn[] keyColumns = new DataColumn[2];
							keyColumns[0] = dt.Columns["k_polozka"];
							keyColumns[1] = dt.Columns["k_typ_pkv"];

							dt.PrimaryKey = keyColumns;

							foreach (DataRow dr in dt.Rows)
							{
								// object.Equals with the literal 1 is true only for a boxed int 1,
								// so rows flagged that way keep their type untouched.
								if (!object.Equals(dr["typ_pkv_pritomen"], 1))
								{
									object xNewPkvType = hashVadneStare[dr["k_typ_pkv"]];
									// A k_typ_pkv missing from the map returns null, which fails
									// the int test, so such rows are left unchanged.
									if (xNewPkvType is int)
									{
										// Merge example: item 10 has a type-5 row with jc 100 and
										// a type-7 row with jc 40, and the map sends 5 to 7. The
										// type-7 row becomes 140, and the type-5 row gets the
										// marker -123456789. Both jc values must be non-null
										// decimals for the sum.
										DataRow paDrOld = dt.Rows.Find(new object[] {dr["k_polozka"], xNewPkvType });

										if (paDrOld != null)
										{
											// assume consistency of table
											paDrOld["jc"] = (decimal) paDrOld["jc"] + (decimal) dr["jc"];
											dr["jc"] = -123456789;
										}
										else
										{
											// When no row for the new type exists on the same
											// item, the row's own type code is rewritten instead
											// of being merged.
											dr["k_typ_pkv"] = hashVadneStare[dr["k_typ_pkv"]];
										}
									}
								}
							}
							// The helper column typ_pkv_pritomen is dropped before the tables are
							// saved.
							dt.Columns.Remove("typ_pkv_pritomen");
						}
						else
						{
							foreach (DataRow dr in dt.Rows)
							{
								// Tables other than r_kv_hodnoty are remapped through the map. Any
								// k_typ_pkv missing from the map is left as it is.
								if (hashVadneStare.ContainsKey(dr["k_typ_pkv"]))
									dr["k_typ_pkv"] = hashVadneStare[dr["k_typ_pkv"]];
							}
						}
					}
					// Saves all seven renamed tables inside the open transaction, including the
					// rows that carry the marker jc.
					AspeTabulky.AktualizujVety(ds);

					// Marker rows are written first and then deleted here, so this relies on no
					// real jc ever equalling -123456789.
					AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_kv_hodnoty WHERE (jc = -123456789)","r_kv_hodnoty");

				}
				#endregion

				#region psr

				// The PSR part runs only when table 1 has pairs. The first two returned tables are
				// renamed before remapping.
				DataSet dsPSR = dsOpraveneZameny.Tables[1].Rows.Count > 0 ? VratVadnaPSRPrvkuExSDaty(Start_IPrvek, k_sr) : null;
				if (dsPSR != null)
				{
					dsPSR.Tables[0].TableName = "r_stav_dily";
					dsPSR.Tables[1].TableName = "r_polozky";

					Hashtable hashVadneStare = new Hashtable();
					Hashtable hashVadneStareInv = new Hashtable();
					Hashtable hashVadneStareSO = new Hashtable();

					// With inv_so_ps, pairs are split by its value: null, 0 or 1. A pair with any
					// other value lands in no map. Without the column, every pair goes to the
					// general map.
					bool bDoplnkovaKriteria = dsOpraveneZameny.Tables[1].Columns.Contains("inv_so_ps");
					
					if (bDoplnkovaKriteria)
					{
						// predavame hashtable pro vyhledvavani
						foreach (DataRow dr in dsOpraveneZameny.Tables[1].Select("inv_so_ps is null"))
						{
							hashVadneStare.Add(dr["kod_stara"], dr["kod_nova"]);
						}

						foreach (DataRow dr in dsOpraveneZameny.Tables[1].Select("inv_so_ps = 0"))
						{
							hashVadneStareInv.Add(dr["kod_stara"], dr["kod_nova"]);
						}

						foreach (DataRow dr in dsOpraveneZameny.Tables[1].Select("inv_so_ps = 1"))
						{
							hashVadneStareSO.Add(dr["kod_stara"], dr["kod_nova"]);
						}
					}
					else
					{
						// predavame hashtable pro vyhledvavani
						foreach (DataRow dr in dsOpraveneZameny.Tables[1].Rows)
						{
							hashVadneStare.Add(dr["kod_stara"], dr["kod_nova"]);
						}						
					}

					foreach (DataTable dt in dsPSR.Tables)
					{
						// Each row is remapped only through the map for its own inv_so_ps group.
						// For example, with pairs 12 to 20 (null) and 12 to 30 (1), a group-1 row
						// with k_typ_sr 12 becomes 30 and a null-group row becomes 20. Every table
						// needs inv_so_ps and k_typ_sr whenever a map is non-empty.
						if (hashVadneStare.Count > 0)
						{
							foreach (DataRow dr in dt.Select("inv_so_ps is null"))
							{
								// A k_typ_sr with no entry in the selected map is left as it is.
								if (hashVadneStare.ContainsKey(dr["k_typ_sr"]))
									dr["k_typ_sr"] = hashVadneStare[dr["k_typ_sr"]];
							}
						}

						if (hashVadneStareInv.Count > 0)
						{
							foreach (DataRow dr in dt.Select("inv_so_ps = 0"))
							{
								if (hashVadneStareInv.ContainsKey(dr["k_typ_sr"]))
									dr["k_typ_sr"] = hashVadneStareInv[dr["k_typ_sr"]];
							}
						}

						if (hashVadneStareSO.Count > 0)
						{
							foreach (DataRow dr in dt.Select("inv_so_ps = 1"))
							{
								if (hashVadneStareSO.ContainsKey(dr["k_typ_sr"]))
									dr["k_typ_sr"] = hashVadneStareSO[dr["k_typ_sr"]];
							}
						}
					}

					// inv_so_ps is removed from every table that has it before saving.
					foreach (DataTable dt in dsPSR.Tables)
					{
						if (dt.Columns.Contains("inv_so_ps"))
							dt.Columns.Remove("inv_so_ps");
					}

					// The pair table tab_zameny_psr is dropped when present, so it is not passed
					// to AktualizujVety.
					if (dsPSR.Tables.Contains("tab_zameny_psr"))
						dsPSR.Tables.Remove("tab_zameny_psr");

					// AcceptChanges marks every row Unchanged before the DataSet is handed to
					// AktualizujVety. The PKV part passes its changes without this step.
					dsPSR.AcceptChanges();
					AspeTabulky.AktualizujVety(dsPSR);
				}
				#endregion

				// Commits only after both the PKV part and the PSR part have finished without an
				// exception.
				AspeTabulky.PotvrdTransakci();
			}
			catch (AspeException ae)
			{
				// Both catch branches roll back the transaction first and then rethrow to the
				// caller.
				AspeTabulky.ZrusTransakci();
				throw ae;
			}
			catch
			{
				AspeTabulky.ZrusTransakci();
				throw;
			}
		}

		/// <summary> Metoda vrátí data o vadných PKV.
		///<param name="Start_IPrvek">jeden uzel ve stromu kde začít hledat vadná pkv</param>
		/// <param name="k_kv">konkrétní kv kde nacházíme východisko k hledání</param>
		/// <param name="rezim"> 0 = načte pouze data o vadných, 1 = vrátí a načte i data pro opravu, 2 = vrátí, načte a aktualizuje opravená data</param>
		///</summary>
		public DataSet VratVadnaPKVPrvkuEx(IPrvek Start_IPrvek, int k_kv, int rezim)
		{
			// rezim is passed through unchanged. Only the first table is renamed, to
			// tab_zameny_pkv, and Start_IPrvek must implement IRstrom.
			SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_VratTabVadnychPotrebKVEx");
			Parametry[0].Value = (Start_IPrvek as IRstrom).KodRStrom;
			Parametry[1].Value = k_kv;
			Parametry[2].Value = rezim;

			DataSet ds =
				AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebKVEx", Parametry);
			ds.Tables[0].TableName = "tab_zameny_pkv";

			return ds;
		}

		/// <summary> Metoda vrátí data o vadných PSR a invest. vstupech.
		///<param name="Start_IPrvek">jeden uzel ve stromu kde začít hledat vadná pkv</param>
		/// <param name="k_sr">konkrétní sr kde nacházíme východisko k hledání</param>
		///</summary>
		public DataSet VratVadnaPSRInvPrvkuEx(IPrvek Start_IPrvek, int k_sr)
		{
			// The third parameter is always 0. An empty int column k_typ_sr2 is added to the first
			// table for the caller to fill.
			SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_VratTabVadnychPotrebAZdrojuSRInvSREx");
			Parametry[0].Value = (Start_IPrvek as IRstrom).KodRStrom;
			Parametry[1].Value = k_sr;
			Parametry[2].Value = 0;

			DataSet ds =
				AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebAZdrojuSRInvSREx", Parametry);
			ds.Tables[0].TableName = "tab_zameny_psr";
			ds.Tables[0].Columns.Add("k_typ_sr2", typeof(int));
			return ds;
		}

		public void OpravHodnotySR(int kod_r_strom_var, int k_sr)
		{
			// The procedure's slot 0 gets k_sr and slot 1 gets kod_r_strom_var, the reverse of the
			// method's argument order.
			SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_OpravaHodnotInvPoImportu");
			Parametry[0].Value = k_sr;
			Parametry[1].Value = kod_r_strom_var;

			AspeTabulky.ProvedProceduru("usp_OpravaHodnotInvPoImportu", Parametry);
		}

		/// <summary>
		/// Same call as VratVadnaPKVPrvkuEx, but takes the tree code directly, so no IRstrom cast
		/// is needed.
		/// </summary>
		public DataSet VratVadnaPKV(int kodRStrom, int k_kv, int rezim)
		{
			SqlParameter[] Parametry = AspeTabulky.VratStoredParams("usp_VratTabVadnychPotrebKVEx");
			Parametry[0].Value = kodRStrom;
			Parametry[1].Value = k_kv;
			Parametry[2].Value = rezim;

			DataSet ds =
				AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebKVEx", Parametry);
			ds.Tables[0].TableName = "tab_zameny_pkv";

			return ds;
		}
		#endregion
	}
}
