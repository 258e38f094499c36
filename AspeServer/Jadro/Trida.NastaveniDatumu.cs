/*
 * Loads the schedule subtree of this node into dsHarm through usp_NasledniciHGM, pushes a start
 * and end date from one r_strom row down to its descendants' detail rows, and writes the changed,
 * added and deleted rows back in one transaction. One path clamps each descendant into its
 * parent's range; the other overwrites every descendant with the same range and, for budget items,
 * recomputes the daily norm from working days minus interruption days. VratDataSetProUpravy must
 * run first, because it replaces dsHarm and resets the add and delete sets that UkoncovaniHarmAkci
 * later saves. Interruption handling moves one interruption inside its activity and away from the
 * others, saves it, and collects the affected r_strom codes in the shared retKodR_strom list. The
 * NastavDatumy and ZkontrolujDatumy entry points only set the POUZE_KONTROLA and
 * KOD_PRVKU_KTERY_SE_ZMENIL flags before calling UpravujDatumy.
 */
using System;
using AspeServer.Interface;
using System.Windows.Forms;
using AspeSdilene;
using System.Data;
using System.Collections;
using AspeServer;
using AspeSdilene.Enums;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{
	public abstract partial class Trida : RemotingObject, IPrvekHarmonogram
	{
        // převezmu aktuální datumy které jsou v tabulce r_strom už NEUpraveny
        public void OpravVsechnyDatumy(bool vcertne_aktualniho, bool oprav_nasledniky, 
			bool ponechDatumyObjektuPrvniUrovne)
        {
            // Only AspeException is caught and rethrown as Chyba_v_kodu with the same message; any
            // other exception type passes through unchanged.
            try
            {
                DataRow drDatumy;
				// When true, the data is loaded from the predecessor and the walk starts at the
				// parent row. With zmen_aktualni set, the recursion then selects only this node's
				// own row as the child, so the current node also receives the parent's dates. When
				// false, the walk starts at the node itself and only its descendants change.
				if (vcertne_aktualniho)
                {
                    VratDataSetProUpravy(true);
                    drDatumy = this.dsHarm.Tables["r_strom"].Rows.Find(KodPredchudceRStromHarmonogram);
                }
                else
                {
                    VratDataSetProUpravy(false);
                    drDatumy = this.dsHarm.Tables["r_strom"].Rows.Find(KodRStrom);
                }
                DateTime zahaj, dokonc;
                // Rows.Find depends on the primary keys set in VratDataSetProUpravy. If the row or
                // its dates are missing, nothing is changed or saved.
                if ((drDatumy != null) && VratDatumy(drDatumy, out zahaj, out dokonc))
                {
					// The working days between start and end become pocet_dnu, the divisor for the
					// daily norm of budget items in the recursive walk.
					int PoPr = AspeSpravce.Kalendar.PocetPracovnichDni(zahaj, dokonc);
					// Passing !oprav_nasledniky as pouze_aktualni means that, without descendant
					// correction, the recursion stops below the current node.
					this.ZmenDatumyNaslednikuBezKontroly(drDatumy, zahaj, dokonc, PoPr, ponechDatumyObjektuPrvniUrovne, vcertne_aktualniho, !oprav_nasledniky);
					// The changes are committed before the KVSR recalculation runs, so it works on
					// the stored dates.
					this.UkoncovaniHarmAkci();

					//obnovuju překryty výkony
					modulAspeServer.modulAspeSpravce.VratModulAspe().KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)this);
					// The module taken by VratModulAspe is released right after use. The SQL that
					// follows touches every row of r_milniky: a value later than 06:59 moves one
					// day forward, then all values are cut to midnight through a yyyymmdd number.
					// For example, 18:00 becomes midnight of the next day and 05:00 becomes
					// midnight of the same day.
					modulAspeServer.modulAspeSpravce.UvolniModulAspe();

					//oprava datumů v r_milniky (pomocí SQL)
					modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(String.Format(
						"update r_milniky set datum=dateadd(dd,1,datum) where " +
						"datepart(hour,datum)>6 " +
						"update r_milniky set datum=convert(datetime, convert(char(8),datepart(year,datum)*10000 + datepart(month,datum)*100 + datepart(day,datum)))"), "r_milniky");
				}
            }
            catch (AspeException ex)
            {
                // Keeps the original message but replaces the error id.
                throw new AspeException(ErrorID.Chyba_v_kodu, ex.Message);
            }
        }

		/// <summary>
		/// Default overload that always runs the KVSR recalculation.
		/// </summary>
		public void OpravVsechnyDatumyPriPrevodu()
		{
			this.OpravVsechnyDatumyPriPrevodu(true);
		}

		/// <summary>
		/// Starts from the node's own row and uses the clamping walk ZmenDatumyNasledniku, so
		/// descendant dates that already fit inside the range are kept rather than overwritten.
		/// </summary>
		public void OpravVsechnyDatumyPriPrevodu(bool prepocetKVSR)
		{
			try
			{
				VratDataSetProUpravy(false);
				var drDatumy = this.dsHarm.Tables["r_strom"].Rows.Find(KodRStrom);
				DateTime zahaj, dokonc;
				if ((drDatumy != null) && VratDatumy(drDatumy, out zahaj, out dokonc))
				{
					AspeSpravce.Kalendar.PocetPracovnichDni(zahaj, dokonc);

					// Clamps every descendant into zahaj..dokonc, nesting level by level.
					this.ZmenDatumyNasledniku(drDatumy, zahaj, dokonc);
					this.UkoncovaniHarmAkci();

					// With false, the module is neither acquired nor released, and only the
					// milestone SQL below runs.
					if (prepocetKVSR)
					{
						//obnovuju překryty výkony
						modulAspeServer.modulAspeSpravce.VratModulAspe().KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)this);
						modulAspeServer.modulAspeSpravce.UvolniModulAspe();
					}

					//oprava datumů v r_milniky (pomocí SQL)
					modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(String.Format(
						"update r_milniky set datum=dateadd(dd,1,datum) where " +
						"datepart(hour,datum)>6 " +
						"update r_milniky set datum=convert(datetime, convert(char(8),datepart(year,datum)*10000 + datepart(month,datum)*100 + datepart(day,datum)))"), "r_milniky");
				}
			}
			catch (AspeException e)
			{
				// Rewraps as Chyba_v_kodu with the original message.
				throw new AspeException(ErrorID.Chyba_v_kodu, e.Message);
			}
		}

        /// <summary>
        /// Recursive depth-first walk over r_strom by k_predch. Each child's dates are forced
        /// inside zah..dok, and the child's possibly narrowed range becomes the limit for its own
        /// children.
        /// </summary>
        private void ZmenDatumyNasledniku	(DataRow drrs, DateTime zah, DateTime dok)
		{
			DataRow	dr;

            // Select builds a filter string from the integer key, so the parent row must have a
            // non-null kod.
            foreach (DataRow item in this.dsHarm.Tables["r_strom"].Select("k_predch = " + (int)drrs["kod"]))
            {
				DateTime _zah = zah;
				DateTime _dok = dok;
				// HARMONOGRAM_SUBE nodes keep their own rows untouched, but their children are
				// still walked with the unchanged parent limits.
				if ((int)item["k_typ_uzlu"] != (int)TYP_UZLU.HARMONOGRAM_SUBE)
				{
					// A null row, or a table without zahajeni/dokonceni columns, leaves the node
					// unchanged.
					dr = VratRadek(item);
					if (dr != null
                        && dr.Table.Columns.Contains("zahajeni")
                        && dr.Table.Columns.Contains("dokonceni"))
					{
                        if (dr["zahajeni"] != System.DBNull.Value && dr["dokonceni"] != System.DBNull.Value)
                        {
                            // Both values go through Kalendar.OrezDatum before they are compared
                            // with the limits.
                            DateTime zahaj_I = AspeSpravce.Kalendar.OrezDatum((DateTime)dr["zahajeni"]);
                            DateTime dokonc_I = AspeSpravce.Kalendar.OrezDatum((DateTime)dr["dokonceni"]);

                            // The end is checked first. With a parent range of day 3 to day 10 and
                            // a child ending on day 12, the end becomes day 10, and the required
                            // end dok_nutne follows it.
                            if (dokonc_I > dok || dokonc_I < zah)
                            {
                                dr["dokonceni"] = dok;
                                dr["dok_nutne"] = dok;
                                dokonc_I = dok;
                            }
                            // Because the end was already clamped, a child lying wholly after the
                            // parent, such as days 12..15 under 3..10, ends up with the full range
                            // 3..10.
                            if (zahaj_I < zah || zahaj_I > dok)
                            {
                                dr["zahajeni"] = zah;
                                dr["zah_nutne"] = zah;
                                zahaj_I = zah;
                            }
                            // Rows without date columns, or with missing dates, keep the limits of
                            // the parent in _zah/_dok, since each item starts them at zah/dok.
                            _zah = zahaj_I;
                            _dok = dokonc_I; 
                        }
                        else
                        {
                            // A child with a missing date gets the whole parent range in both
                            // actual and required columns.
                            dr["zahajeni"] = zah;
                            dr["zah_nutne"] = zah;
                            dr["dokonceni"] = dok;
                            dr["dok_nutne"] = dok;
                        }                        
					}
				}
				// Recursion always happens, even for skipped or dateless nodes, so the whole
				// subtree is visited.
				ZmenDatumyNasledniku(item, _zah, _dok);
            }

        }
        /// <summary>
        /// Recursive walk that overwrites the descendants' dates with zah..dok without clamping.
        /// For budget items it also resets the daily norm and clears the daily breakdown. The same
        /// range and day count are passed unchanged to every level.
        /// </summary>
        private void ZmenDatumyNaslednikuBezKontroly(
            DataRow drrs,
            DateTime zah,
            DateTime dok,
            int pocet_dnu,
            bool ponechDatumyObjektuPrvniUrovne,
			bool zmen_aktualni,
			bool pouze_aktualni)
		{
            DataRow[] dra;
            DataRow[] dr;
            DataRow dr_rozp=null;
            string stringDrVazby = "";
            // True means the item norm recalculation below may run. The flag is recomputed in
            // every recursive call.
            bool nedelat_v_sube = true;

			// For a node other than HARMONOGRAM_STAVBA, the starting row is exempt from the norm
			// recalculation. That starting row is the predecessor row, or the node's own row when
			// zmen_aktualni is false. The && binds tighter than ||.
			if (TypUzlu != TYP_UZLU.HARMONOGRAM_STAVBA)
			{
				if ((int)drrs["kod"] == KodPredchudceRStromHarmonogram || (int)drrs["kod"] == KodRStrom && !zmen_aktualni)
				{
					nedelat_v_sube = false;
				}
			}
            
			// Only HGM_POLOZKA rows carry quantity and calculation rows that need a norm.
			if (nedelat_v_sube && (int)drrs["k_typ_uzlu"] == (int)TYP_UZLU.HGM_POLOZKA)
            {
                dr_rozp = VratRadek(drrs);//dr_vykon
                if (dr_rozp != null)
                {
					if (this.dsHarm.Tables.Contains("r_polozky_preruseni"))
					{
						//odečítám pracovní dny všech přerušení v daném období
						foreach (DataRow preruseni in (this.dsHarm.Tables["r_polozky_preruseni"].Select(string.Format("k_polozka={0}", drrs["k_vety"]))))
						{
							DateTime od;
							DateTime doX;
							VratDatumyPreruseni(preruseni, out od, out doX);
							// Each interruption reduces the day count by its working days. The
							// reduced value is also what the recursion at the end passes to
							// descendants.
							pocet_dnu -= AspeSpravce.Kalendar.PocetPracovnichDni(od, doX);
						}
					}
                    // Floors the count at one day to avoid dividing by zero. For example, 10 days
                    // with interruptions of 4 and 7 days gives -1, which becomes 1.
                    if (pocet_dnu <= 0)
                    {
                        pocet_dnu = 1;
                    }
                    // Daily norm equals quantity divided by days. For example, 120 units over 8
                    // working days gives 15 per day.
                    decimal Norma = ((decimal)dr_rozp["mnozstvi"]) / ((decimal)pocet_dnu);
                    dr_rozp["pocet_dnu"] = pocet_dnu;
                    // produktivita is written only for variant type 0, while pocet_dnu is always
                    // stored.
                    if (TypVarianty == 0)
                    {
                        dr_rozp["produktivita"] = Norma;
                    }

                    dr = this.dsHarm.Tables["r_polozky_kalk"].Select("k_polozka = " + (int)drrs["k_vety"]);
                    foreach (DataRow item in dr)
                    {
                        // The new norm is copied only into calculation rows of typ_vykon 1, and
                        // only when the item has prebirat_vykon set.
                        if ((bool)dr_rozp["prebirat_vykon"] && (byte)item["typ_vykon"] == (byte)1)
                        {
                            item["norma"] = Norma;
                        }
                        //převod do rozpisu denních výkonů
                        item["mnozstvi_dny"] = DBNull.Value;
                        // The daily breakdown is reset: mnozstvi_dny is nulled above, the offset
                        // goes to zero, and the existing breakdown rows are handed to
                        // PresunDoTabulkySmaz.
                        item["odstup"] = 0;
                        DataRow[] drvk_rozpis = this.dsHarm.Tables["r_polozky_kalk_rozpis"].Select("k_polozka_kalk = " + (int)item["kod"]);
                        this.PresunDoTabulkySmaz(drvk_rozpis);
                    }

                }
            }

            // In the predecessor-start case, the only child taken is the current node, so its
            // siblings are not changed.
            if (zmen_aktualni && (int)drrs["kod"] == KodPredchudceRStromHarmonogram)
            {
                dra = this.dsHarm.Tables["r_strom"].Select("kod = " + KodRStrom);
            }
            else
            {
                dra = this.dsHarm.Tables["r_strom"].Select("k_predch = " + (int)drrs["kod"]);
            }

			// With pouze_aktualni, the current node's own call skips its children. The predecessor
			// row still reaches the current node through this loop.
			if (!pouze_aktualni || (int)drrs["kod"] != KodRStrom)
			{
				foreach (DataRow item in dra)
				{
					if ((int)item["k_typ_uzlu"] != (int)TYP_UZLU.HARMONOGRAM_SUBE)
					{
						bool zmeneno = false;
						dr_rozp = VratRadek(item);

						if (dr_rozp != null
							&& dr_rozp.Table.Columns.Contains("zahajeni")
								&& dr_rozp.Table.Columns.Contains("dokonceni"))
						{
							bool mam_aktualizaci_objektu_1_urovne = false;
							#region toto ignoruji pokud jde o objekt první úrovně
							// Applies only in the top call, because the recursion passes false. A
							// level-one object under a building node keeps its dates if they
							// already lie within zah..dok.
							if (ponechDatumyObjektuPrvniUrovne
								&& (int)drrs["k_typ_uzlu"] == (int)TYP_UZLU.HARMONOGRAM_STAVBA
								&& dr_rozp["zahajeni"] != System.DBNull.Value
								&& dr_rozp["dokonceni"] != System.DBNull.Value)
							{
								DateTime zahaj_I = AspeSpravce.Kalendar.OrezDatum((DateTime)dr_rozp["zahajeni"]);
								DateTime dokonc_I = AspeSpravce.Kalendar.OrezDatum((DateTime)dr_rozp["dokonceni"]);
								if (zahaj_I >= zah && dokonc_I <= dok)
								{
									mam_aktualizaci_objektu_1_urovne = true;
								}
							}
							#endregion
							if (!mam_aktualizaci_objektu_1_urovne)
							{
								// Actual and required dates both get the full range.
								dr_rozp["zahajeni"] = zah;
								dr_rozp["zah_nutne"] = zah;
								dr_rozp["dokonceni"] = dok;
								dr_rozp["dok_nutne"] = dok;
								zmeneno = true;
							}

							// For a node whose dates were overwritten, the links in r_vazby
							// starting or ending at it are handed to PresunDoTabulkySmaz, and its
							// r_popisy rows are dated at the new start.
							if (zmeneno)
							{
								// vazby nastaví na minimalní posun
								stringDrVazby = " k_strom_od = " + (int)item["kod"] + " OR k_strom_do = " + (int)item["kod"];
								dr = dsHarm.Tables["r_vazby"].Select(stringDrVazby);
								PresunDoTabulkySmaz(dr);

								dr = dsHarm.Tables["r_popisy"].Select("k_strom =" + (int)item["kod"]);//set to dt_from
								foreach (DataRow drItem in dr)
								{
									drItem["datum"] = zah;
								}
							}
						}
					}
					// The same range and day count go to every child, so the whole subtree ends up
					// with identical dates, apart from the exempt level-one objects.
					ZmenDatumyNaslednikuBezKontroly(
						item,
						zah,
						dok,
						pocet_dnu,
						false,
						zmen_aktualni,
						pouze_aktualni);
				}
			}
        }

		/// <summary>
		/// Returns this item's dated breakdown rows, with code, name, date and price. When a
		/// currency row set also comes back, it is appended as a table named jednotkaVar.
		/// </summary>
		public DataSet VratNelinRozpoc()
		{
			string sql = string.Format(@"select pol.znacka,pol.nazev,roz.datum,roz.cena from r_polozky_rozpis roz inner join r_polozky pol on pol.kod = roz.k_polozka where roz.k_polozka = {0} and roz.datum is not null", KodVety);
			var ds = 
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            if (ds != null)
            {
                sql = string.Format("select znacka from c_meny where kod in (SELECT k_mena from r_zakazky_var where  kod = dbo.uf_VratVariantuStrom({0}))", KodRStrom);
                var ds1 =
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
                if (ds != null && ds.Tables.Count > 0 && ds1.Tables.Count > 0)
                {
                    ds1.Tables[0].TableName = "jednotkaVar";
                    // Copy is needed because a DataTable can belong to only one DataSet.
                    ds.Tables.Add(ds1.Tables[0].Copy());
                }
            }
			return ds;
		}

		/// <summary>
		/// Vrací celkovou cenu nelin rozpoč. pro pod zadaný akcí 
		/// Používá se pro zjištění ceny objektu 1.úrovně do variant
		/// </summary>
		/// <returns></returns>
		public decimal VratCelkCenuNelinRozpoc()
		{
			// Sums the breakdown price for this item, using quantity times unit price where cena
			// is null. For example, rows (cena null, mnozstvi 4, jnc 25) and (cena 300) give 100 +
			// 300 = 400. With no rows the result is 0.
			decimal celCena = 0;
			string sql = string.Format(
				"select pol.jnc,roz.mnozstvi,roz.cena from r_polozky_rozpis roz inner join r_polozky pol on pol.kod = roz.k_polozka where roz.k_polozka = {0} ", this.KodVety);
			var ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
			if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					if (dr["cena"] == System.DBNull.Value)
					{
						celCena = celCena + ((decimal)dr["mnozstvi"] * ((decimal)dr["jnc"]));
					}
					else
					{
						celCena = celCena + ((decimal)dr["cena"]);
					}
				}
			}

			return celCena;
		}

		/// <summary>
		/// Returns null for anything other than HGM_POLOZKA, or when nothing conflicts. Otherwise
		/// it returns the breakdown rows that would fall outside the new duration, together with
		/// the jednotkaVar currency table.
		/// </summary>
		public DataSet ZkontrolujDatumyVuciNelinRozpoc(ref DateTime zah, ref DateTime dok)
		{
			DataSet ret = null;

            if (TypPrvku == TYP_UZLU.HGM_POLOZKA)
            {
                // The start is read before ZkontrolujDatumy, which runs in check-only mode and may
                // still adjust zah and dok through ref.
                DateTime zah_puvodni = this.Zahajeni;
                ZkontrolujDatumy(ref zah, ref dok);
                string sql = string.Format(@"select pol.znacka,pol.nazev,roz.datum,roz.cena from r_polozky_rozpis roz 
                                             inner join r_polozky pol on pol.kod = roz.k_polozka where roz.k_polozka = {0} and roz.datum is not null", KodVety);
				var ds = 
					modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // A row conflicts when its working-day offset from the old start exceeds the
                    // new length. For example, a row 12 working days after the old start does not
                    // fit a new range of 10 working days.
                    if (AspeSpravce.Kalendar.PocetPracovnichDni(zah_puvodni, (DateTime)dr["datum"]) > AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok))
                    {
                        if (ret == null)
                        {
                            // Clone copies only the schema, so ret holds just the conflicting
                            // rows.
                            ret = ds.Clone();
                        }
                        ret.Tables[0].Rows.Add(dr.ItemArray);
                    }
                }
                if (ret != null)
                {
                    sql = string.Format("select znacka from c_meny where kod in (SELECT k_mena from r_zakazky_var where  kod = dbo.uf_VratVariantuStrom({0}))", KodRStrom);
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
                    if (ds != null && ds.Tables.Count > 0 && ret.Tables.Count > 0)
                    {
                        ds.Tables[0].TableName = "jednotkaVar";
                        ret.Tables.Add(ds.Tables[0].Copy());
                    }
                }
            }

			return ret;
		}
		

		#region Preruseni
		/// <summary>
		/// Moves interruption kodPreruseni to the requested range, adjusted to the activity and to
		/// the other interruptions, and saves it. It then refreshes retKodR_strom with the item's
		/// r_strom node and its ancestors and recomputes the daily output. zah and dok return the
		/// values actually applied.
		/// </summary>
		public ArrayList NastavDatumyPreruseni(ref DateTime zah, ref DateTime dok, int kodPreruseni)
		{
			try
			{
				//zjistím zákl. data
				DataSet ds = this.VratVlastnosti(new string[] { "kod", "zahajeni", "dokonceni" });

				// Without the item's properties nothing changes, and the shared list is returned
				// as it was.
				if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
				{
					DateTime zahCinnosti = (DateTime)ds.Tables[0].Rows[0]["zahajeni"];
					DateTime dokCinnosti = (DateTime)ds.Tables[0].Rows[0]["dokonceni"];

					//zjistím data všech přerušení
					DataSet dspreruseni = VratPreruseni((int)ds.Tables[0].Rows[0]["kod"]);
                    int pocet_dnu;
					if ((dspreruseni != null)
						&& (dspreruseni.Tables.Count > 0)
						&& (dspreruseni.Tables[0].Rows.Count > 0))
					{
						//rozdělím na aktuální a ostatní
						DataRow[] dr_aktualni = dspreruseni.Tables[0].Select(String.Format("kod={0}", kodPreruseni));
						DataRow[] dr_ostatni = dspreruseni.Tables[0].Select(String.Format("kod<>{0}", kodPreruseni));

						// An unknown kodPreruseni leaves every interruption as it is, but the
						// r_strom codes are still collected.
						if (dr_aktualni.Length > 0)
						{
							DateTime dtOD_akt = (DateTime)dr_aktualni[0]["Od"];
							DateTime dtDO_akt = (DateTime)dr_aktualni[0]["Do"];

							//1. případ kdy se mění datum zahájení i dokončení (posouvám celé přerušení)
							if (zah != dtOD_akt && dok != dtDO_akt)
							{
								//zkontroluji hranice s činností
								if (zahCinnosti > zah)
								{
									// When both ends change, the interruption is shifted and its
									// length kept. For example, an activity starting on day 5 with
									// a requested range of days 3..6 gives days 5..8.
									dok = dok.Add(zahCinnosti - zah);
									zah = zahCinnosti;
								}
								if (dokCinnosti < dok)
								{
									// For example, an activity ending on day 20 with a requested
									// range of days 18..22 gives days 16..20.
									zah = zah.Add(dokCinnosti - dok);
									dok = dokCinnosti;
								}

								if (dr_ostatni.Length > 0)
								{
									this.KontrolaVzheledmKOstatnimPreruseni(ref zah, ref dok, dr_ostatni, dr_aktualni);
								}
							}
							//2. přerušení měním pouze standardně od sebe (nebo o  jeden kratší nebo delší) 
							if (zah != dtOD_akt && dok == dtDO_akt)
							{
								// The three checks run one after another on the already adjusted
								// values, so a shift in the first can also trigger the second or
								// third. For a start-only change, the earliest start is the
								// activity start or the day after the latest other interruption
								// lying wholly before the current one. For example, another
								// interruption on days 4..6, the current one on 10..12 and a
								// requested start of day 5 give day 7.
								DateTime dtMaxDNy = zahCinnosti;
								if (dr_ostatni.Length > 0)
								{
									foreach (DataRow drOStatni in dr_ostatni)
									{
										DateTime dt_od = (DateTime)drOStatni["Od"];
										DateTime dt_do = (DateTime)drOStatni["Do"];
										if (dtOD_akt > dt_od && dtOD_akt > dt_do)
										{
											if (dtMaxDNy < dt_do.AddDays(1))
											{
												dtMaxDNy = dt_do.AddDays(1);
											}
										}
									}
								}
								if (zah < dtMaxDNy)
								{
									zah = dtMaxDNy;
								}
							}
							//3. přerušení měním pouze standardně od sebe (nebo o  jeden kratší nebo delší) 
							if (zah == dtOD_akt && dok != dtDO_akt)
							{
								// Mirror case: the latest end is the activity end or the day
								// before the nearest other interruption lying wholly after the
								// current one. For example, another interruption starting on day
								// 15 caps the end at day 14.
								DateTime dtMinZah = dokCinnosti;
								if (dr_ostatni.Length > 0)
								{
									foreach (DataRow drOStatni in dr_ostatni)
									{
										DateTime dt_od = (DateTime)drOStatni["Od"];
										DateTime dt_do = (DateTime)drOStatni["Do"];
										if (dtDO_akt < dt_od && dtDO_akt < dt_do)
										{
											if (dtMinZah > dt_od.AddDays(-1))
											{
												dtMinZah = dt_od.AddDays(-1);
											}
										}
									}
								}
								if (dok > dtMinZah)
								{
									dok = dtMinZah;
								}
							}

							// The row inside dspreruseni is changed in place, so the day count
							// further down already uses the new dates.
							dr_aktualni[0]["Od"] = zah;
							dr_aktualni[0]["Do"] = dok;
							// A schema copy named r_polozky_preruseni carries just this one row to
							// AktualizujVety.
							DataSet dsAkt = dspreruseni.Clone();
							dsAkt.Tables[0].TableName = "r_polozky_preruseni";
							dsAkt.Tables[0].Rows.Add(dr_aktualni[0].ItemArray);
							modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsAkt, true);
						}

						// The list is cleared only when interruptions exist. Otherwise the earlier
						// contents are returned.
						retKodR_strom.Clear();
						// The SQL yields -1 when the item has no r_strom node, and then no codes
						// are added.
						int kod_r_stromIN = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select isnull(dbo.uf_VratKodRStrom({0},'{1}'),-1)", ds.Tables[0].Rows[0]["kod"], "r_polozky")));
						if (kod_r_stromIN > 0 && !retKodR_strom.Contains(kod_r_stromIN))
						{
							retKodR_strom.Add(kod_r_stromIN);

							// Ancestors are added without duplicates, leaving out HARMONOGRAM_SUBE
							// nodes.
							DataSet dsNadrazene = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from dbo.uf_Predchudci(" + kod_r_stromIN + ")");
							if (dsNadrazene != null && dsNadrazene.Tables.Count > 0)
							{
								foreach (DataRow item in dsNadrazene.Tables[0].Rows)
								{
									if (!retKodR_strom.Contains((int)item["kod"]) && (int)item["k_typ_uzlu"] != (int)TYP_UZLU.HARMONOGRAM_SUBE)
									{
										retKodR_strom.Add((int)item["kod"]);
									}
								}
							}
						}
					}
                    // Working days of the activity minus those of all interruptions, floored at 1.
                    // They feed the recalculation of the daily output through IPolozkaRozpoctu.
                    pocet_dnu = AspeSpravce.Kalendar.PocetPracovnichDni(this.Zahajeni, this.Dokonceni);
                    if (dspreruseni != null
						&& (dspreruseni.Tables.Count > 0)
						&& (dspreruseni.Tables[0].Rows.Count > 0))
					{
						//odečítám pracovní dny všech přerušení v daném období
						foreach (DataRow preruseni in (dspreruseni.Tables[0].Rows))
						{
							DateTime od;
							DateTime doX;
							VratDatumyPreruseni(preruseni, out od, out doX);
							pocet_dnu -= AspeSpravce.Kalendar.PocetPracovnichDni(od, doX);
						}
						//pokud se tak stane dejme 1 den. 
						if (pocet_dnu <= 0)
						{
							pocet_dnu = 1;
						}
                        IPolozkaRozpoctu zmenVykonPol = this as IPolozkaRozpoctu;
                        zmenVykonPol.PrepocetMnozstviPoZmeneVykonuVKalkulacich();
                        zmenVykonPol.AktualizujDleZmenyDennihoVykonu((decimal)pocet_dnu);
					}
				}
			}
			catch (Exception ex)
			{
				// Unlike the other methods, this catches every exception type and rewraps it.
				throw new AspeException(ErrorID.Chyba_v_kodu, ex.Message);
			}
			return retKodR_strom;
		}

		/// <summary>
		/// Vrací tabulku přerušení pro daný výkon
		/// </summary>
		/// <param name="kod"></param>
		/// <returns></returns>
		private DataSet VratPreruseni(int kod)
		{
			// kod is the item code matched against k_polozka, not an interruption code.
			string sql = "select * from r_polozky_preruseni where k_polozka =" + kod;
			var ds = 
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
			return ds;
		}

		/// <summary>
		/// Zkontroluje a ohlídá překryvy s ostatními přerušeními a podle toho upravuje data.
		/// </summary>
		/// <param name="zah"></param>
		/// <param name="dok"></param>
		/// <param name="drOstatni"></param>
		/// <param name="drAktualni"></param>
		private void KontrolaVzheledmKOstatnimPreruseni(ref DateTime zah, ref DateTime dok,DataRow[] drOstatni,DataRow[] drAktualni)
		{
			// Finds the first other interruption that overlaps zah..dok and shifts the range past
			// it, keeping its length. It then calls itself again until no overlap is left.
			bool ukoncit = true;

			DateTime od_akt = (DateTime)drAktualni[0]["Od"];
			DateTime do_akt = (DateTime)drAktualni[0]["Do"];

			foreach (DataRow item in drOstatni)
			{
				DateTime od = (DateTime)item["Od"];
				DateTime _do = (DateTime)item["Do"];

				// pokud začátek nove akce je uvnitř ostatni
				if ((zah >= od) && (zah <= _do))
				{
					//prodluzuju
					if (od_akt > zah)
					{
						// Shifts the range to start the day after the other interruption. For
						// example, another one on days 10..12 and a requested range of 11..14 give
						// 13..16.
						dok = dok.Add(_do - zah);
						dok = dok.AddDays(1);
						zah = _do.AddDays(1);
					}
					else//zkracuju
					{
						// Shifts the range to end the day before the other interruption starts.
						// For example, another one on days 10..12 and a requested range of 8..11
						// give 7..9.
						zah = zah.Add(od - dok);
						zah = zah.AddDays(-1);
						dok = od.AddDays(-1);
					}
					ukoncit = false;

					break;
				}
				//pokud konec nove akce je uvnitř ostatní
				else if ((dok >= od) && (dok <= _do))
				{
					//prodluzuju
					if (do_akt > dok)
					{
						// The choice between moving after and moving before depends here on the
						// old end (do_akt) rather than the old start.
						dok = dok.Add(_do - zah);
						dok = dok.AddDays(1);
						zah = _do.AddDays(1);
					}
					else//zkracuju
					{
						zah = zah.Add(od - dok);
						zah = zah.AddDays(-1);
						dok = od.AddDays(-1);
					}
					ukoncit = false;

					break;
				}
				//teď se musím zeptat jestli obsahuju, tedy jestli je spočítání starych obou akci
				//stejna na obou stranach
				else if ((od > zah) && (od < dok)
						&& (_do > zah) && (_do < dok))
				{
					// The other interruption lies strictly inside the range, and the direction
					// again follows the old start.
					if (od_akt > zah)
					{
						dok = dok.Add(_do - zah);
						dok = dok.AddDays(1);
						zah = _do.AddDays(1);
					}
					else//zkracuju
					{
						zah = zah.Add(od - dok);
						zah = zah.AddDays(-1);
						dok = od.AddDays(-1);
					}
					ukoncit = false;

					break;
				}
			}
			// A shift can create a new overlap with another interruption, so the whole list is
			// checked again.
			if (!ukoncit)
			{
				this.KontrolaVzheledmKOstatnimPreruseni(ref zah, ref dok, drOstatni, drAktualni);
			}
		}
		#endregion

		/// <summary>
		/// Nodes for which VratHgmJakoObalKrovka is true go through UpravujDatumy2. The others call
		/// UpravujDatumy in apply mode. The shared retKodR_strom list is returned.
		/// </summary>
		public ArrayList NastavDatumy(ref DateTime zah, ref DateTime dok)
		{
            if (VratHgmJakoObalKrovka())
            {
                return NastavDatumy2(ref zah, ref dok);
            }
			POUZE_KONTROLA = false;
			KOD_PRVKU_KTERY_SE_ZMENIL = -1;
			UpravujDatumy(ref zah, ref dok, ZMENY_DATUMU.RS_POCATKU_PL_PROD, false);
			return retKodR_strom;
		}

		private ArrayList NastavDatumy2(ref DateTime zah, ref DateTime dok)
        { 
            POUZE_KONTROLA = false;
			KOD_PRVKU_KTERY_SE_ZMENIL = -1;
			// Only this overload also resets NEPOSOUVAT_PREZ_VAZBY. The overload with bezPolozek
			// leaves it as it is.
			NEPOSOUVAT_PREZ_VAZBY = -1;
			UpravujDatumy2(ref zah, ref dok, ZMENY_DATUMU.RS_POCATKU_PL_PROD, false);
			return retKodR_strom;
        }

		/// <summary>
		/// Check-only mode: POUZE_KONTROLA is true and no changed node is marked.
		/// </summary>
		public void ZkontrolujDatumy(ref DateTime zah, ref DateTime dok)
		{
			POUZE_KONTROLA = true;
			KOD_PRVKU_KTERY_SE_ZMENIL = -1;
			UpravujDatumy(ref zah, ref dok, ZMENY_DATUMU.RS_POCATKU_PL_PROD, false);
		}
		public void ZkontrolujDatumy(ref DateTime zah, ref DateTime dok, ZMENY_DATUMU akce)
		{
			POUZE_KONTROLA = true;
			KOD_PRVKU_KTERY_SE_ZMENIL = -1;
			UpravujDatumy(ref zah, ref dok, akce, false);
		}
		/// <summary>
		/// Marks the r_strom code of pohneSe as the node that moves, and returns UpravujDatumy's
		/// result.
		/// </summary>
		public bool ZkontrolujDatumy(ref DateTime zah, ref DateTime dok,IPrvekHarmonogram pohneSe)
		{
			POUZE_KONTROLA = true;
			KOD_PRVKU_KTERY_SE_ZMENIL = (pohneSe as Trida).KodRStrom;
			return UpravujDatumy(ref zah, ref dok, ZMENY_DATUMU.RS_POCATKU_PL_PROD, false);
		}

		/// <summary>
		/// Like the two-argument version, but passes bezPolozek through to UpravujDatumy or
		/// UpravujDatumy2.
		/// </summary>
		public ArrayList NastavDatumy(ref DateTime zah, ref DateTime dok, bool bezPolozek)
		{
            if (VratHgmJakoObalKrovka())
            {
                return NastavDatumy2(ref zah, ref dok, bezPolozek);
            }
			POUZE_KONTROLA = false;
			KOD_PRVKU_KTERY_SE_ZMENIL = -1;
			UpravujDatumy(ref zah, ref dok, ZMENY_DATUMU.RS_POCATKU_PL_PROD, bezPolozek);
			return retKodR_strom;
		}

		//Pokud jsme křovko
		private ArrayList NastavDatumy2(ref DateTime zah, ref DateTime dok, bool bezPolozek)
		{
			POUZE_KONTROLA = false;
			KOD_PRVKU_KTERY_SE_ZMENIL = -1;
			this.UpravujDatumy2(ref zah, ref dok, ZMENY_DATUMU.RS_POCATKU_PL_PROD, bezPolozek);
			return retKodR_strom;
		}

		/// <summary>
		/// Metoda vrací tabulku ObjectName,znackanazev,s kódem položky přerušení
		/// </summary>
		/// <returns></returns>
		public DataSet KontrolaRozpisVsPreruseni()
		{
			// Lists breakdown rows of items in this node's subtree whose date falls within one of
			// that item's interruptions. A row without a date uses the item's start, or its end
			// when keepend is not 0. Each row that overlaps more than one interruption is listed
			// once per interruption.
			string sql = string.Format(@"select pol.kod ,LTRIM(RTRIM(pol.znacka)) +' - ' + LTRIM(RTRIM(pol.nazev)) as 'znackanazev',isnull(r.datum,case when keepend=0 then pol.zahajeni else pol.dokonceni end) as 'datum'
								from r_polozky_rozpis r
								inner join r_polozky pol on pol.kod = r.k_polozka
								inner join r_polozky_preruseni p on 
								r.k_polozka = p.k_polozka 
								and isnull(datum,case when keepend=0 then pol.zahajeni else pol.dokonceni end) >= od and isnull(datum,case when keepend=0 then pol.zahajeni else pol.dokonceni end) <= do
								inner join (select k_vety from uf_nasledniky({0},15)) t on t.k_vety = r.k_polozka
								", KodRStrom);

			var ds = 
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
			return ds;
		}

		//převod dat do databáze
		private void UkoncovaniHarmAkci()
		{
			//přeformátování tabulek před zapsáním do databáze
			UpravDataSetPredUlozenim();

			//kopírování akcí které se změnily
			dsAkt = new DataSet();
			// GetChanges returns null when no row is modified, which is why an empty set replaces
			// it.
			dsAkt = dsHarm.GetChanges(DataRowState.Modified);
			if (dsAkt == null)
			{
				dsAkt = new DataSet();
			}

			// The breakdown cleanup runs after dsAkt is taken, because it removes breakdown rows
			// from dsAkt.
			dsHarmAdd.AcceptChanges();
			dsHarmDelete.AcceptChanges();

			//updatuju tabulku r_polozky_rozpis podle data zahájení a dokončení - nově i pro položky LŽ
			this.UpravPolozkyRozpis();
			
			// Accepts the rows added by UpravPolozkyRozpis.
			dsHarmDelete.AcceptChanges();
			// AcceptChanges removes the rows marked Deleted in UpravPolozkyRozpis from dsAkt, so
			// they are not sent as updates.
			dsAkt.AcceptChanges();

			//zkopírování prvků do databáze
			try 
			{
                // Deletes, inserts and updates run in that order inside one transaction, which an
                // AspeException rolls back.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsHarmDelete, false);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsHarmAdd, false);
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsAkt, false);
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
			}
			catch(AspeException e)
			{
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
				throw new AspeException(ErrorID.Chyba_v_kodu, e.Message);
			}		
		}

		/// <summary>
		/// Handles two cases in r_polozky_rozpis: rows of deleted items are handed to
		/// PresunDoTabulkySmaz, and rows of updated items whose date falls outside the item's new
		/// start..end are removed.
		/// </summary>
		private void UpravPolozkyRozpis()
		{
			if ((dsHarmDelete != null) && (dsHarmDelete.Tables.Contains("r_polozky")) && (dsHarm.Tables.Contains("r_polozky_rozpis")))
			{
				foreach (DataRow dr in dsHarmDelete.Tables["r_polozky"].Rows)
				{
					DataRow[] rozpis = dsHarm.Tables["r_polozky_rozpis"].Select(string.Format("k_polozka = {0}", dr["kod"]));
					if (rozpis.Length > 0) this.PresunDoTabulkySmaz(rozpis);
				}
			}
			if ((dsAkt != null) && (dsAkt.Tables.Contains("r_polozky")) && (dsHarm.Tables.Contains("r_polozky_rozpis")) && (dsAkt.Tables.Contains("r_polozky_rozpis")))
			{
				foreach (DataRow dr in dsAkt.Tables["r_polozky"].Rows)
				{
					// Items without both dates keep all of their breakdown rows.
					if ((dr["zahajeni"] is DateTime) && (dr["dokonceni"] is DateTime))
					{
						DataRow[] rozpis = dsHarm.Tables["r_polozky_rozpis"].Select(string.Format("k_polozka = {0}", dr["kod"]));
						if (rozpis.Length > 0)
						{
							DateTime d_od = (DateTime)dr["zahajeni"];
							DateTime d_do = (DateTime)dr["dokonceni"];
							foreach (DataRow item in rozpis)
							{
								if (item["datum"] is DateTime)
								{
									// For example, an item now on days 3..10 loses a breakdown row
									// dated day 12.
									if (((DateTime)(item["datum"]) < d_od) || ((DateTime)(item["datum"]) > d_do))
									{
										// The same row is also dropped from dsAkt, so it is not
										// updated as well.
										DataRow[] rozpi = dsAkt.Tables["r_polozky_rozpis"].Select(string.Format("kod = {0}", item["kod"]));
										if (rozpi != null && rozpi.Length > 0)
										{
											rozpi[0].Delete();
										}

										this.PresunDoTabulkySmaz(new DataRow[] { item });
									}
								}
							}
						}
					}
				}
			}
		}

		#region SQL adapter parameters

        //
        // metoda vrací členská data pro vybranou zakázku
        // na základě položky z parametru
        //
		private void VratDataSetProUpravy (bool IPredchudce)
		{
			// příprava parametrů pro proceduru
            SqlParameter[] param = VratSQLParam(IPredchudce);

			//výkon procedury
            string sp_name = "usp_NasledniciHGM";
			// Replaces dsHarm completely and nulls the add and delete sets, so any change not yet
			// saved by UkoncovaniHarmAkci is lost.
			this.dsHarm = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sp_name, param);
			this.dsHarmDelete = null;
			this.dsHarmAdd = null;

			//Nastaví primární klíče u jednotlivých položek(n_strom.kod, r_vazby.kod,...)
			this.NastavPrimarniKliceANazvy();

            //pokud rodic je varianta pridame tabulku zp_varianty s prepoctem uvolnena zdroje
            IPrvek pom = this.ParentSpecif(TYP_UZLU.HARMONOGRAM_STAVBA, _kod_r_strom, _k_predch_r_strom);
            // dsHarm always ends up with a z_zjist_prot table: the variant's data when a
            // HARMONOGRAM_STAVBA ancestor exists, otherwise an empty one.
            if (pom != null)
            {
                DataSet dsVystup = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("exec dbo.usp_VratZPVarianty @k_varianta =" + ((IVarianta)pom).KodRStrom);
				dsVystup.Tables[0].TableName = "z_zjist_prot";
                dsHarm.Tables.Add(dsVystup.Tables[0].Copy());
            }
            else
            {
                dsHarm.Tables.Add("z_zjist_prot");
            }
			// Reset on every reload.
			this.DATUMY_NUTNE = false;
		}

        //
        // metoda vrací členská data pro vybranou zakázku
        // na základě položky z parametru
        //
        private void VratDataSetProUpravy(bool IPredchudce, bool CelaStavba)
        {
            // příprava parametrů pro proceduru
            SqlParameter[] param = VratSQLParam(IPredchudce,CelaStavba);

            //výkon procedury
            string sp_name = "usp_NasledniciHGM";
            // Same loading as the one-argument version, except that CelaStavba is passed on to
            // VratSQLParam.
            this.dsHarm = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sp_name, param);
            this.dsHarmDelete = null;
            this.dsHarmAdd = null;

            //Nastaví primární klíče u jednotlivých položek(n_strom.kod, r_vazby.kod,...)
            this.NastavPrimarniKliceANazvy();

            //pokud rodic je varianta pridame tabulku zp_varianty s prepoctem uvolnena zdroje
            IPrvek pom = this.ParentSpecif(TYP_UZLU.HARMONOGRAM_STAVBA, _kod_r_strom, _k_predch_r_strom);
            if (pom != null)
            {
                DataSet dsVystup = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("exec dbo.usp_VratZPVarianty @k_varianta =" + ((IVarianta)pom).KodRStrom);
                dsVystup.Tables[0].TableName = "z_zjist_prot";
                dsHarm.Tables.Add(dsVystup.Tables[0].Copy());
            }
            else
            {
                dsHarm.Tables.Add("z_zjist_prot");
            }
            // Reset on every reload.
            this.DATUMY_NUTNE = false;
        }

		//
		//metoda vrací pole SQL parametrů nutných pro vykonání SQL dotazu
		//kód r_strom se používá pro načtení dat z r_strom
		//
		private SqlParameter[] VratSQLParam( bool IPredchudce)
		{
            // Chooses the root code for usp_NasledniciHGM. A building node always uses its own
            // code. With IPredchudce, a node under a HARMONOGRAM_SUBE parent uses that parent's
            // predecessor code and so skips the SUBE level, while other nodes use their own
            // predecessor code. Without IPredchudce, a SUBE node uses its predecessor and any
            // other node uses itself.
            string sp_name = "usp_NasledniciHGM";
			// Only the first parameter of the procedure is filled in.
			SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sp_name);

            if (TypPrvku == TYP_UZLU.HARMONOGRAM_STAVBA)
            {
                param[0].Value = KodRStrom;
            }
            else if(IPredchudce)
			{
                if(this.Parent.TypPrvku == TYP_UZLU.HARMONOGRAM_SUBE)
                {
					param[0].Value = ((Trida)this.Parent).KodPredchudceRStrom;
                }
                else
                {
				    param[0].Value = KodPredchudceRStrom;
                }
			}
			else if(TypPrvku == TYP_UZLU.HARMONOGRAM_SUBE)
			{
				param[0].Value = KodPredchudceRStrom;
			}
			else
			{
				param[0].Value = KodRStrom;
			}
			return param;
		}
		#endregion
	}
}
