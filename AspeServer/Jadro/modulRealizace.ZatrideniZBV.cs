/*
 * Serves the realization module's counts, per-period quantities and group assignments for addendum
 * items through the AspeTabulky data layer. One part counts a variant's items, spreads each item's
 * remaining quantity over the current period by the ratio of day counts, and opens an invoice only
 * if its code exists. The rest assigns a dodatek's items to groups, either by setting
 * k_torlador_kateg_dod on r_polozky_dod or by replacing or adding rows in
 * r_polozky_dod_skupiny_dod and its _SZ counterpart. The Kontrola methods change no data: they
 * compare the target group's znacka with groups already given to the same k_polozka in sibling
 * addenda, together with their dat_vyprac days.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using AspeSdilene;
using AspeServer.Interface;
using AspeShared.Dodatky;
using Aldemex.Dms.DataLayer;

namespace AspeServer.Jadro
{
	public partial class modulRealizace : Modul, AspeServer.Interface.ImodulRealizace
	{
		/// <summary>
		/// Runs usp_VratZPVarianty for the variant and counts rows of its first result table; with
		/// bezSZP only rows whose k_zp_sdruzeni is null and typ_sdruzeni is 0 are counted.
		/// </summary>
		public int VratPocetZPVarianty(int cislo_varianty, bool bezSZP)
		{
			System.Data.DataSet ds = default(System.Data.DataSet);
			// The parameter list is taken from the procedure's own definition, and index 0
			// receives the variant number.
			System.Data.SqlClient.SqlParameter[] splist = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratZPVarianty");
			splist[0].Value = cislo_varianty;
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratZPVarianty", splist);

			int retVal = 0;
			// The procedure call sits outside the try, so its failures propagate, while any error
			// in reading the result (no table, missing column) is swallowed and 0 is returned.
			try
			{
				if (bezSZP)
				{
					retVal = (ds.Tables[0].Select("k_zp_sdruzeni is null and typ_sdruzeni = 0").Length);
				}
				else
				{
					retVal = ds.Tables[0].Rows.Count;
				}
			}
			catch { }
			return retVal;
		}

		/// <summary>
		/// The procedure returns items (table 0), their break periods keyed by k_polozka (table 1)
		/// and the current period with od and do (table 2). Each item's remaining quantity is split
		/// by the ratio of period days to days left until dokonceni, and the result is written into
		/// table 0's mnozstvi_obd and pocet_dnu_obd.
		/// </summary>
		public DataSet VratDataProTabulkuTvorbyZPHGM(int kodVar, DataTable ObjektyZP)
		{
			DataSet ds = new DataSet();

			SqlParameter[] splist = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("SeznamPolozekProHromadneCerpaniHGM");
			splist[0].Value = kodVar;

			// The k_kod of every row in ObjektyZP is collected and passed as the procedure's
			// second parameter, in whatever form SQLIntListCreator.GetList produces.
			SQLIntListCreator idObjektu = new SQLIntListCreator();
			foreach (DataRow dr in ObjektyZP.Rows)
			{
				idObjektu.AddValue(Convert.ToInt32(dr["k_kod"]));
			}
			splist[1].Value = idObjektu.GetList();
			// The DataSet created above is replaced here. Everything below needs at least three
			// tables and a row in table 2, otherwise the indexing throws.
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("SeznamPolozekProHromadneCerpaniHGM", splist);

			// Ziskani mesice
			DateTime od = Convert.ToDateTime(ds.Tables[2].Rows[0]["od"]);
			DateTime dnu = Convert.ToDateTime(ds.Tables[2].Rows[0]["do"]);

			// poctem is the PocetPracovnichDni count for the whole period from od to dnu, and it
			// is the starting value of each item's povytyd.
			int poctem = Kalendar.Instance.PocetPracovnichDni(od, dnu);

			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				DateTime zah = Convert.ToDateTime(dr["zahajeni"]);
				DateTime dok = Convert.ToDateTime(dr["dokonceni"]);
				int povytyd = poctem;
				// An item started before the period is treated as starting at od, so znapocd
				// counts only from the period start to dokonceni.
				if (zah < od) zah = od;

				int znapocd = Kalendar.Instance.PocetPracovnichDni(zah, dok);

				DataRow[] drs = ds.Tables[1].Select("k_polozka=" + dr["kod"]);

				// Sezonni - odecist dny dovolene, spadajici mimo aktualni obd
				foreach (DataRow drrd in drs)
				{
					int pocetdnumim = 0;
					DateTime dosplrdnu = Convert.ToDateTime(drrd["od"]);
					DateTime dosplrdnudo = Convert.ToDateTime(drrd["Do"]);
					// A break counts here only when it touches the period [od, dnu], and its
					// overlap with [zah, dok] is then subtracted from znapocd. The three cases
					// exclude each other, so a break that starts before zah and ends after dok
					// matches none of them and subtracts 0.
					if (!(dosplrdnudo < od || dosplrdnu > dnu))
					{
						if (dosplrdnu >= zah && dosplrdnudo <= dok)
						{
							pocetdnumim = Kalendar.Instance.PocetPracovnichDni(dosplrdnu, dosplrdnudo);
						}
						if (dosplrdnu < zah && dosplrdnudo <= dok)
						{
							pocetdnumim = Kalendar.Instance.PocetPracovnichDni(zah, dosplrdnudo);
						}
						if (dosplrdnu >= zah && dosplrdnudo > dok)
						{
							pocetdnumim = Kalendar.Instance.PocetPracovnichDni(dosplrdnu, dok);
						}
						znapocd -= pocetdnumim;
					}
				}

				// Sezonni - odecist dny dovolene spadajici v  aktualnim obd
				foreach (DataRow drrd in drs)
				{
					int pocetdnumim = 0;
					DateTime dosplrdnu = Convert.ToDateTime(drrd["od"]);
					DateTime dosplrdnudo = Convert.ToDateTime(drrd["Do"]);
					// The second pass filters on the item's own span [zah, dok] and subtracts from
					// povytyd, the period's count. In the two partial cases the count runs from od
					// to the break's end, or from the break's start to dnu.
					if (!(dosplrdnudo < zah || dosplrdnu > dok))
					{
						if (dosplrdnu >= zah && dosplrdnudo <= dok)
						{
							pocetdnumim = Kalendar.Instance.PocetPracovnichDni(dosplrdnu, dosplrdnudo);
						}
						if (dosplrdnu < zah && dosplrdnudo <= dok)
						{
							pocetdnumim = Kalendar.Instance.PocetPracovnichDni(od, dosplrdnudo);
						}
						if (dosplrdnu >= zah && dosplrdnudo > dok)
						{
							pocetdnumim = Kalendar.Instance.PocetPracovnichDni(dosplrdnu, dnu);
						}
						povytyd -= pocetdnumim;
					}

				}



				// This is the remaining quantity for the item; a negative value goes through the
				// same split with its sign kept.
				decimal planMnoLZP = Convert.ToDecimal(dr["mnozstvi"]) - Convert.ToDecimal(dr["mnozstvi_provedeno"]);
				decimal mnoObdobi = default(decimal);

				// Example: remaining 100, znapocd 40 and povytyd 20 give 100 / 40 * 20 = 50 for
				// this period. When znapocd is 0 or less the division is skipped, and mnoObdobi
				// stays 0 unless the next test applies.
				if (znapocd > 0) mnoObdobi = (planMnoLZP / znapocd) * povytyd; // Mnozstvi pripadajici k danemu obdobi

				// When the days left until dokonceni fit within the period's days, the whole
				// remainder belongs to this period: remaining 100, znapocd 15 and povytyd 20 give
				// 100. This also covers a znapocd of 0 whenever povytyd is not negative.
				if (znapocd <= povytyd)
				{
					mnoObdobi = planMnoLZP;
				}

				// Znacky.Round5 is given 3 decimal places. Rows change only in the returned
				// DataSet; this method issues no write to the database.
				dr["mnozstvi_obd"] = Znacky.Round5(mnoObdobi, 3);
				dr["pocet_dnu_obd"] = povytyd;
			}
			return ds;
		}

		public AspeServer.Interface.IFakturace OtevriExistujiciFakturaci(int kodFakturace)
		{
			//Existuje tato fakturace ?
			object vysl = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format("select kod from f_faktury where kod = {0}", kodFakturace));
			// The f_faktury lookup by kod returns a scalar. OtevriFakturaci is called only when
			// that scalar is neither null nor DBNull; otherwise the caller gets null for an
			// unknown code.
			if (vysl != null && vysl != DBNull.Value)
			{
				return OtevriFakturaci(kodFakturace);
			}
			return null;
		}

		#region ZBV a ZATRID - DODATECNE PRACE

		/// <summary>
		/// Metoda vraci vsechny skupiny ZBV/ZATRID pro RD
		/// </summary>
		public DataSet VratSkupinyProZatrideniPolZBV()
		{
			DataSet ds;
			// Returns every row of c_torlador_kateg_dod with kod, znacka and nazev, ordered by
			// znacka, with no filter on the addendum.
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, znacka, nazev FROM c_torlador_kateg_dod ORDER BY znacka");
			return ds;
		}

		/// <summary>
		/// Metoda zatridi vsechny polozky ZBV/ZATRID dodatku a vraci jejich pocet
		/// </summary>
		public int ZatriditVsechnyPolZBV(int kodDod, int kodSkupinyZBV)
		{
			// Zjištìní zda ve skupinách existuje 0
			int kodTORLADORKategDod = 0;
			// Returns -1 when no group with znacka '0' exists in c_torlador_kateg_dod, before anything is
			// changed.
			if (modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM c_torlador_kateg_dod WHERE znacka = '0'").Tables[0].Rows.Count == 0)
			{
				return -1;
			}

			DataSet ds;
			// The count is read before the updates and covers every item of the addendum, whatever
			// its quantity or current group.
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_torlador_kateg_dod FROM r_polozky_dod WHERE k_dodatek = " + kodDod);

			// Items with quantity zero or above go to the chosen group; negative items are then
			// moved to the group with znacka '0' from c_torlador_kateg_dod.
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky_dod SET k_torlador_kateg_dod = " + kodSkupinyZBV + " WHERE mnozstvi >= 0 AND k_dodatek = " + kodDod, "r_polozky_dod");

			// This cast throws if c_torlador_kateg_dod has no row with znacka '0', which happens after
			// the first update has already run.
			kodTORLADORKategDod = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("SELECT TOP 1 kod FROM c_torlador_kateg_dod WHERE znacka = '0'");

			// In SQL a row with a null mnozstvi satisfies neither mnozstvi >= 0 nor mnozstvi < 0.
			// Such a row keeps its previous group but is still counted in the return value.
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky_dod SET k_torlador_kateg_dod = " + kodTORLADORKategDod + " WHERE mnozstvi < 0 AND k_dodatek = " + kodDod, "r_polozky_dod");

			return ds.Tables[0].Rows.Count;
		}

		/// <summary>
		/// Metoda vrací poèet polozek ZBV/ZATRID u dodatku které nejsou v ZBV/ZATRID skupine zatøidìny
		/// </summary>
		public int ZatridNezatridenePolZBV(int kodDod, int kodSkupinyZBV)
		{
			// Zjištìní zda ve skupinách existuje 0
			int kodTORLADORKategDod = 0;
			// Same guard as in ZatriditVsechnyPolZBV: -1 means there is no znacka '0' group and
			// nothing has been changed yet.
			if (modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM c_torlador_kateg_dod WHERE znacka = '0'").Tables[0].Rows.Count == 0)
			{
				return -1;
			}

			DataSet ds;
			// Only items with no group yet are counted, and the count is taken before the updates
			// fill them in.
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_torlador_kateg_dod FROM r_polozky_dod WHERE k_torlador_kateg_dod is null AND k_dodatek = " + kodDod);

			// Each update also requires k_torlador_kateg_dod is null, so already assigned items
			// keep their group. After this update, only the negative items that are still null are
			// left for the second one.
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky_dod SET k_torlador_kateg_dod = " + kodSkupinyZBV + " WHERE mnozstvi >= 0 AND k_dodatek = " + kodDod + " AND k_torlador_kateg_dod is null", "r_polozky_dod");

			// As above, this cast throws if c_torlador_kateg_dod has no znacka '0' row, after the first
			// update has run.
			kodTORLADORKategDod = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("SELECT TOP 1 kod FROM c_torlador_kateg_dod WHERE znacka = '0'");

			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky_dod SET k_torlador_kateg_dod = " + kodTORLADORKategDod + " WHERE mnozstvi < 0 AND k_dodatek = " + kodDod + " AND k_torlador_kateg_dod is null", "r_polozky_dod");

			return ds.Tables[0].Rows.Count;
		}

		/// <summary>
		/// Metoda zatridi vsechny polozky dodatku do skupiny dodatku a vraci jejich pocet
		/// </summary>
		public int ZatriditVsechnyPolKategDodZatrid(int kodDod, int kodKategZatrid)
		{
			int kodPolDod = 0;
			Decimal mnoz = 0;

			// One parameter array is built once and its values are overwritten for each inserted
			// row. @k_Dod holds the item's kod, not the addendum's.
			SqlParameter[] parms = new SqlParameter[3];
			parms[0] = new SqlParameter("@k_Dod", SqlDbType.Int);
			parms[0].Direction = ParameterDirection.Input;
			parms[1] = new SqlParameter("@k_Kateg_Dod", SqlDbType.Int);
			parms[1].Direction = ParameterDirection.Input;
			parms[2] = new SqlParameter("@mnozstvi", SqlDbType.Decimal);
			parms[2].Direction = ParameterDirection.Input;

			DataSet ds;
			// The item list is read first, so the cleanup and the inserts both work on the same
			// set of rows.
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, mnozstvi FROM r_polozky_dod WHERE k_dodatek = " + kodDod);

			foreach (DataRow drPDod in ds.Tables[0].Rows)
			{
				// Link rows in r_polozky_dod_skupiny_dod_vazba are found through each item's
				// r_polozky_dod_skupiny_dod rows, so they must be deleted first. Once the next
				// statement removes those rows, this subquery would find nothing and the links
				// would stay.
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_polozky_dod_skupiny_dod_vazba WHERE k_polozka_dod_skupiny_dod_viceprace IN (SELECT kod FROM r_polozky_dod_skupiny_dod WHERE k_polozka_dod = " + drPDod["kod"].ToString() + ")", "r_polozky_dod_skupiny_dod_vazba");
			}

			// All existing group rows of the addendum's items are removed, so after the loop each
			// item has only the row inserted below, pointing at kodKategZatrid.
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_polozky_dod_skupiny_dod WHERE k_polozka_dod IN (SELECT kod FROM r_polozky_dod WHERE k_dodatek = " + kodDod + ")", "r_polozky_dod_skupiny_dod");

			foreach (DataRow drPDod in ds.Tables[0].Rows)
			{
				// A kod or mnozstvi that fails to parse leaves 0 in the out variable, and that row
				// is inserted with 0. A null mnozstvi turns into an empty string and likewise into
				// 0.
				int.TryParse(drPDod["kod"].ToString(), out kodPolDod);
				Decimal.TryParse(drPDod["mnozstvi"].ToString(), out mnoz);

				parms[0].Value = kodPolDod;
				parms[1].Value = kodKategZatrid;
				parms[2].Value = mnoz;

				// The INSERT goes through ProvedPrikazVracejiciData with the parameters, and the
				// DataSet it returns is not used.
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("INSERT INTO r_polozky_dod_skupiny_dod (k_polozka_dod, k_skupina_dod, mnozstvi) VALUES (@k_Dod , @k_Kateg_Dod, @mnozstvi)", parms);
			}

			// The value returned is the number of items read, which equals the number of inserts
			// attempted.
			return ds.Tables[0].Rows.Count;
		}

		/// <summary>
		/// Metoda zatridi vsechny polozky dodatku do skupiny SZ a vraci jejich pocet
		/// </summary>
		public int ZatriditVsechnyPolSkupinySZZatrid(int kodDod, int kodKategZatrid)
		{
			int kodPolDod = 0;
			Decimal mnoz = 0;

			SqlParameter[] parms = new SqlParameter[3];
			parms[0] = new SqlParameter("@k_Dod", SqlDbType.Int);
			parms[0].Direction = ParameterDirection.Input;
			parms[1] = new SqlParameter("@k_Kateg_Dod", SqlDbType.Int);
			parms[1].Direction = ParameterDirection.Input;
			parms[2] = new SqlParameter("@mnozstvi", SqlDbType.Decimal);
			parms[2].Direction = ParameterDirection.Input;

			DataSet ds;
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, mnozstvi FROM r_polozky_dod WHERE k_dodatek = " + kodDod);

			// Unlike the dodatek-group variant, no link table is cleared here. Only the _SZ rows
			// of the addendum's items are deleted, then every item is inserted again with
			// kodKategZatrid.
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_polozky_dod_skupiny_dod_SZ WHERE k_polozka_dod IN (SELECT kod FROM r_polozky_dod WHERE k_dodatek = " + kodDod + ")", "r_polozky_dod_skupiny_dod_SZ");

			foreach (DataRow drPDod in ds.Tables[0].Rows)
			{
				int.TryParse(drPDod["kod"].ToString(), out kodPolDod);
				Decimal.TryParse(drPDod["mnozstvi"].ToString(), out mnoz);

				parms[0].Value = kodPolDod;
				parms[1].Value = kodKategZatrid;
				parms[2].Value = mnoz;

				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("INSERT INTO r_polozky_dod_skupiny_dod_SZ (k_polozka_dod, k_skupina_dod, mnozstvi) VALUES (@k_Dod , @k_Kateg_Dod, @mnozstvi)", parms);
			}

			return ds.Tables[0].Rows.Count;
		}

		/// <summary>
		/// Metoda zatridi nezatridene polozky dodatku do skupiny dodatku a vraci jejich pocet
		/// </summary>
		public int ZatridNezatridenePolKategDodZatrid(int kodDod, int kodKategZatrid)
		{
			int kodPolDod = 0;
			Decimal mnoz = 0;

			SqlParameter[] parms = new SqlParameter[3];
			parms[0] = new SqlParameter("@k_Dod", SqlDbType.Int);
			parms[0].Direction = ParameterDirection.Input;
			parms[1] = new SqlParameter("@k_Kateg_Dod", SqlDbType.Int);
			parms[1].Direction = ParameterDirection.Input;
			parms[2] = new SqlParameter("@mnozstvi", SqlDbType.Decimal);
			parms[2].Direction = ParameterDirection.Input;

			DataSet ds;
			// The LEFT JOIN with the null test keeps only items that have no row at all in
			// r_polozky_dod_skupiny_dod. Nothing is deleted, so assigned items keep their groups
			// and the count returned is of newly assigned items.
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rpd.kod, rpd.mnozstvi FROM r_polozky_dod rpd LEFT JOIN r_polozky_dod_skupiny_dod rpdkd ON (rpd.kod = rpdkd.k_polozka_dod) where rpdkd.k_polozka_dod is null AND rpd.k_dodatek = " + kodDod);

			foreach (DataRow drPDod in ds.Tables[0].Rows)
			{
				int.TryParse(drPDod["kod"].ToString(), out kodPolDod);
				Decimal.TryParse(drPDod["mnozstvi"].ToString(), out mnoz);

				parms[0].Value = kodPolDod;
				parms[1].Value = kodKategZatrid;
				parms[2].Value = mnoz;

				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("INSERT INTO r_polozky_dod_skupiny_dod (k_polozka_dod, k_skupina_dod, mnozstvi) VALUES (@k_Dod , @k_Kateg_Dod, @mnozstvi)", parms);
			}

			return ds.Tables[0].Rows.Count;
		}

		/// <summary>
		/// Metoda zatridi nezatridene polozky dodatku do skupiny SZ a vraci jejich pocet
		/// </summary>
		public int ZatridNezatridenePolSkupinySZZatrid(int kodDod, int kodKategZatrid)
		{
			int kodPolDod = 0;
			Decimal mnoz = 0;

			SqlParameter[] parms = new SqlParameter[3];
			parms[0] = new SqlParameter("@k_Dod", SqlDbType.Int);
			parms[0].Direction = ParameterDirection.Input;
			parms[1] = new SqlParameter("@k_Kateg_Dod", SqlDbType.Int);
			parms[1].Direction = ParameterDirection.Input;
			parms[2] = new SqlParameter("@mnozstvi", SqlDbType.Decimal);
			parms[2].Direction = ParameterDirection.Input;

			DataSet ds;
			// Same as above but against the _SZ table; assignments in r_polozky_dod_skupiny_dod
			// play no part here.
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rpd.kod, rpd.mnozstvi FROM r_polozky_dod rpd LEFT JOIN r_polozky_dod_skupiny_dod_SZ rpdkd ON (rpd.kod = rpdkd.k_polozka_dod) where rpdkd.k_polozka_dod is null AND rpd.k_dodatek = " + kodDod);

			foreach (DataRow drPDod in ds.Tables[0].Rows)
			{
				int.TryParse(drPDod["kod"].ToString(), out kodPolDod);
				Decimal.TryParse(drPDod["mnozstvi"].ToString(), out mnoz);

				parms[0].Value = kodPolDod;
				parms[1].Value = kodKategZatrid;
				parms[2].Value = mnoz;

				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("INSERT INTO r_polozky_dod_skupiny_dod_SZ (k_polozka_dod, k_skupina_dod, mnozstvi) VALUES (@k_Dod , @k_Kateg_Dod, @mnozstvi)", parms);
			}

			return ds.Tables[0].Rows.Count;
		}

		/// <summary>
		/// Metoda kontroluji, pokud je v DD skupina ZZ 1,2 a v jiném DD je ZZ 3, 4, 5 na šlo se nám. Pokud je to jinak tak false.
		/// </summary>
		public bool KontrolaSkupiny12Vsechny(int kodDod, int kodKategZatrid)
		{
			int kodAktivDD = -1, kodSouvlPolKontr = -1;
			// Every item of the addendum is checked, whatever its current assignment, and an
			// addendum with no items passes.
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, k_polozka, mnozstvi FROM r_polozky_dod WHERE k_dodatek = " + kodDod);
			if (ds.Tables[0].Rows.Count == 0) return true;

			// The target group's znacka is read and trimmed, and a target outside 1 to 5 passes
			// without further checks. A kodKategZatrid with no c_skupiny_dod row makes Rows[0]
			// throw.
			string znackaSkKontr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_skupiny_dod WHERE kod = " + kodKategZatrid).Tables[0].Rows[0][0].ToString().Trim();
			if (!(znackaSkKontr == "1" || znackaSkKontr == "2" || znackaSkKontr == "3" || znackaSkKontr == "4" || znackaSkKontr == "5")) return true;

			// Datum vyprac DD, ktere neni srovnano s nicim
			DateTime datVypracDodSrov = (DateTime)(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + kodDod).Tables[0].Rows[0][0]);

			// Zjisteni puvodni veci DD
			DataSet dsZj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_predch FROM r_strom WHERE k_typ_uzlu = 17 AND k_vety =  " + kodDod);

			// Sibling addenda are found through the tree. The r_strom node of type 17 for this
			// addendum gives k_predch, which goes to usp_VratDodatky, and that procedure's second
			// result table lists the addenda to compare. A missing tree row makes the indexing
			// throw.
			SqlParameter[] splistDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratDodatky");
			splistDod[0].Value = (int)dsZj.Tables[0].Rows[0][0];
			DataSet dsDod = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDodatky", splistDod);
			// For each item and each sibling addendum other than this one, rows with the same
			// k_polozka that already have a group are loaded, and each group's znacka is compared
			// with the target's. The first conflict returns false.
			foreach (DataRow drNephroDD in ds.Tables[0].Rows)
			{
				foreach (DataRow drVsechDD in dsDod.Tables[1].Rows)
				{
					// A kod or k_polozka that fails to parse becomes 0 and is then used in the
					// queries as 0.
					int.TryParse(drVsechDD["kod"].ToString(), out kodAktivDD);
					int.TryParse(drNephroDD["k_polozka"].ToString(), out kodSouvlPolKontr);

					if (kodAktivDD != kodDod) // Tedy neni to jedno DD s/ v/
					{
						DataSet dsSK = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rpd.kod, rpdkd.k_skupina_dod FROM r_polozky_dod rpd LEFT JOIN r_polozky_dod_skupiny_dod rpdkd ON (rpd.kod = rpdkd.k_polozka_dod) WHERE rpdkd.k_polozka_dod is not null AND rpd.k_dodatek = " + kodAktivDD + " AND rpd.k_polozka = " + kodSouvlPolKontr);

						if (dsSK.Tables[0].Rows.Count != 0)
						{
							// Datum vyprac aktualniho dd
							DateTime datVypracDod = (DateTime)(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + kodAktivDD).Tables[0].Rows[0][0]);

							foreach (DataRow drPolDod in dsSK.Tables[0].Rows)
							{
								string znackaSkPolDod = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_skupiny_dod WHERE kod = " + drPolDod["k_skupina_dod"]).Tables[0].Rows[0][0].ToString().Trim();

								// kontrola
								if (znackaSkKontr == "1" || znackaSkKontr == "2")
								{
									// A target of 1 or 2 conflicts with a 3, 4 or 5 in a sibling
									// dated on or before this addendum. Example: this one on day
									// 10 as group 1 against a sibling on day 5 in group 4 gives 10
									// ≥ 5 and false. Both dates are cut to the day, so time of day
									// never decides.
									if (znackaSkPolDod == "3" || znackaSkPolDod == "4" || znackaSkPolDod == "5")
									{
										DateTime datVypracDodSr = new DateTime(datVypracDodSrov.Year, datVypracDodSrov.Month, datVypracDodSrov.Day);
										DateTime datVypracDodnaSQ = new DateTime(datVypracDod.Year, datVypracDod.Month, datVypracDod.Day);
										if (datVypracDodSr >= datVypracDodnaSQ) return false;
									}
								}
								if (znackaSkKontr == "3" || znackaSkKontr == "4" || znackaSkKontr == "5")
								{
									// A target of 3, 4 or 5 conflicts with a 1 or 2 in a sibling
									// dated on or after this addendum. On the same day, both
									// directions therefore return false.
									if (znackaSkPolDod == "1" || znackaSkPolDod == "2")
									{                                        
                                        DateTime datVypracDodSr = new DateTime(datVypracDodSrov.Year, datVypracDodSrov.Month, datVypracDodSrov.Day);
                                        DateTime datVypracDodna = new DateTime(datVypracDod.Year, datVypracDod.Month, datVypracDod.Day);
										if (datVypracDodSr <= datVypracDodna) return false;
									}
								}
							}
						}
					}
				}
			}
			// Reached only when no item and sibling pair produced a conflict.
			return true;
		}

		/// <summary>
		/// Metoda kontroluji, pokud je v DD skupina ZZ 1,2 a v jiném DD je ZZ 3, 4, 5 na šlo se nám. Pokud je to jinak tak false.
		/// </summary>
		public bool KontrolaSkupiny12Nezatridene(int kodDod, int kodKategZatrid)
		{
			int kodAktivDD = -1, kodSouvlPolKontr = -1;

			// Same check as KontrolaSkupiny12Vsechny, but only items with no row in
			// r_polozky_dod_skupiny_dod are tested. It passes at once when all items are already
			// assigned.
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rpd.kod, rpd.k_polozka FROM r_polozky_dod rpd LEFT JOIN r_polozky_dod_skupiny_dod rpdkd ON (rpd.kod = rpdkd.k_polozka_dod) where rpdkd.k_polozka_dod is null AND rpd.k_dodatek = " + kodDod);
			if (ds.Tables[0].Rows.Count == 0) return true;

			string znackaSkKontr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_skupiny_dod WHERE kod = " + kodKategZatrid).Tables[0].Rows[0][0].ToString().Trim();
			if (!(znackaSkKontr == "1" || znackaSkKontr == "2" || znackaSkKontr == "3" || znackaSkKontr == "4" || znackaSkKontr == "5")) return true;

			// Datum vyprac DD, ktere neni srovnano s nicim
			DateTime datVypracDodSrov = (DateTime)(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + kodDod).Tables[0].Rows[0][0]);

			// Zjisteni puvodni veci DD
			DataSet dsZj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_predch FROM r_strom WHERE k_typ_uzlu = 17 AND k_vety =  " + kodDod);

			SqlParameter[] splistDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratDodatky");
			// As in the check above, a missing r_strom row of type 17 makes this indexing throw
			// before any comparison.
			splistDod[0].Value = (int)dsZj.Tables[0].Rows[0][0];
			DataSet dsDod = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDodatky", splistDod);

			foreach (DataRow drNephroDD in ds.Tables[0].Rows)
			{
				foreach (DataRow drVsechDD in dsDod.Tables[1].Rows)
				{
					int.TryParse(drVsechDD["kod"].ToString(), out kodAktivDD);
					int.TryParse(drNephroDD["k_polozka"].ToString(), out kodSouvlPolKontr);

					if (kodAktivDD != kodDod) // Tedy neni to jedno DD s/ v/
					{
						DataSet dsSK = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rpd.kod, rpdkd.k_skupina_dod FROM r_polozky_dod rpd LEFT JOIN r_polozky_dod_skupiny_dod rpdkd ON (rpd.kod = rpdkd.k_polozka_dod) WHERE rpdkd.k_polozka_dod is not null AND rpd.k_dodatek = " + kodAktivDD + " AND rpd.k_polozka = " + kodSouvlPolKontr);

						if (dsSK.Tables[0].Rows.Count != 0)
						{
							// Datum vyprac aktualniho dd
							DateTime datVypracDod = (DateTime)(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + kodAktivDD).Tables[0].Rows[0][0]);
							foreach (DataRow drPolDod in dsSK.Tables[0].Rows)
							{
								string znackaSkPolDod = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_skupiny_dod WHERE kod = " + drPolDod["k_skupina_dod"]).Tables[0].Rows[0][0].ToString().Trim();

								// kontrola
								if (znackaSkKontr == "1" || znackaSkKontr == "2")
								{
									if (znackaSkPolDod == "3" || znackaSkPolDod == "4" || znackaSkPolDod == "5")
									{
										DateTime datVypracDodSr = new DateTime(datVypracDodSrov.Year, datVypracDodSrov.Month, datVypracDodSrov.Day);
										DateTime datVypracDodnaSQ = new DateTime(datVypracDod.Year, datVypracDod.Month, datVypracDod.Day);
										if (datVypracDodSr >= datVypracDodnaSQ) return false;
									}
								}
								if (znackaSkKontr == "3" || znackaSkKontr == "4" || znackaSkKontr == "5")
								{
									if (znackaSkPolDod == "1" || znackaSkPolDod == "2")
									{
										DateTime datVypracDodSr = new DateTime(datVypracDodSrov.Year, datVypracDodSrov.Month, datVypracDodSrov.Day);
										DateTime datVypracDodna = new DateTime(datVypracDod.Year, datVypracDod.Month, datVypracDod.Day);
										if (datVypracDodSr <= datVypracDodna) return false;
									}
								}
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Metoda kontroluji, pokud jiné DD než KZ5 je a KZDD5 na šlo se nám. Pokud je to jinak tak false.
		/// </summary>
		public bool KontrolaSkupiny5Vsechny(int kodDod, int kodKategZatrid)
		{
			int kodAktivDD = -1, kodSouvlPolKontr = -1;
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, k_polozka, mnozstvi FROM r_polozky_dod WHERE k_dodatek = " + kodDod);
			if (ds.Tables[0].Rows.Count == 0) return true;

			// Unlike the 1 to 5 checks, the target's znacka is not limited here, so every target
			// group goes through the sibling comparison.
			string znackaSkKontr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_skupiny_dod WHERE kod = " + kodKategZatrid).Tables[0].Rows[0][0].ToString().Trim();

			// Datum vyprac DD, ktere neni srovnano s nicim
			DateTime datVypracDodSrov = (DateTime)(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + kodDod).Tables[0].Rows[0][0]);

			// Zjisteni puvodni veci DD
			DataSet dsZj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_predch FROM r_strom WHERE k_typ_uzlu = 17 AND k_vety =  " + kodDod);

			SqlParameter[] splistDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratDodatky");
			splistDod[0].Value = (int)dsZj.Tables[0].Rows[0][0];
			DataSet dsDod = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDodatky", splistDod);

			foreach (DataRow drNephroDD in ds.Tables[0].Rows)
			{
				foreach (DataRow drVsechDD in dsDod.Tables[1].Rows)
				{
					int.TryParse(drVsechDD["kod"].ToString(), out kodAktivDD);
					int.TryParse(drNephroDD["k_polozka"].ToString(), out kodSouvlPolKontr);

					if (kodAktivDD != kodDod) // Tedy neni to jedno DD s/ v/
					{
						DataSet dsSK = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rpd.kod, rpdkd.k_skupina_dod FROM r_polozky_dod rpd LEFT JOIN r_polozky_dod_skupiny_dod rpdkd ON (rpd.kod = rpdkd.k_polozka_dod) WHERE rpdkd.k_polozka_dod is not null AND rpd.k_dodatek = " + kodAktivDD + " AND rpd.k_polozka = " + kodSouvlPolKontr);

						if (dsSK.Tables[0].Rows.Count != 0)
						{
							// Datum vyprac aktualniho dd
							DateTime datVypracDod = (DateTime)(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + kodAktivDD).Tables[0].Rows[0][0]);
							foreach (DataRow drPolDod in dsSK.Tables[0].Rows)
							{
								string znackaSkPolDod = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_skupiny_dod WHERE kod = " + drPolDod["k_skupina_dod"]).Tables[0].Rows[0][0].ToString().Trim();

								// A target other than 5 conflicts with a sibling's group 5 dated
								// on or before this addendum. Example: day 8 against day 3 gives
								// false, while day 2 against day 3 passes.
								if (znackaSkKontr != "5" && znackaSkPolDod == "5")
								{
									DateTime datVypracDodSr = new DateTime(datVypracDodSrov.Year, datVypracDodSrov.Month, datVypracDodSrov.Day);
									DateTime datVypracDodnaSQ = new DateTime(datVypracDod.Year, datVypracDod.Month, datVypracDod.Day);
									if (datVypracDodSr >= datVypracDodnaSQ) return false;

								}
								// A target of 5 conflicts with any group other than 5 in a sibling
								// dated on or after this addendum, not just groups 1 to 4.
								if (znackaSkKontr == "5" && znackaSkPolDod != "5")
								{
									DateTime datVypracDodSr = new DateTime(datVypracDodSrov.Year, datVypracDodSrov.Month, datVypracDodSrov.Day);
									DateTime datVypracDodna = new DateTime(datVypracDod.Year, datVypracDod.Month, datVypracDod.Day);
									if (datVypracDodSr <= datVypracDodna) return false;
								}
							}
						}
					}
				}
			}
			// The addendum passes only when no item and sibling pair produced one of the two
			// conflicts above.
			return true;
		}
		#endregion ZBV a ZATRID - DODATECNE PRACE
	}
}
