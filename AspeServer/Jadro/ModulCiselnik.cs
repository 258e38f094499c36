/*
 * Gives generic read, insert, copy, update and delete access to a code-list table on top of the
 * inherited module. The table name is held in NazevTabulky, and every database call goes through
 * AspeTabulky, reached via modulAspeServer.modulAspeSpravce. Most methods build a SQL filter
 * string, pass it to that data layer and work on the returned DataSet. Its first table is renamed
 * whenever it has to be written back to a particular table. Saves pass through
 * JenSouvisejiciSloupce, which drops trailing helper columns, and many methods call the inherited
 * OverUzivatele before touching data. A further group of methods keeps VELNEVIO plan data (fund
 * assignment of variants, plan dates, yearly financing sources and limits), partly through stored
 * procedures whose parameters are filled by position.
 */
using System;
using System.Data;
using System.Collections;
using AspeSdilene.Struct;
using System.Data.SqlClient;
using System.Collections.Generic;
using AspeServer.Interface;
using Aldemex.Dms.DataLayer;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Popisek pro třídu modulCiselnik.
	/// </summary>
	public class modulCiselnik : Modul, ImodulCiselnik
	{
		/// <summary>
		/// Default table for most methods here; an empty string until a subclass or caller sets it
		/// through NazevTabulky.
		/// </summary>
		protected string _NazevTabulky = "";
		/// <summary>
		/// Role names consulted by VratCisPrava; the default empty array makes that method grant
		/// every right.
		/// </summary>
		protected string[] _UzPrava = new string[] {};

		/// <summary>
		/// Creates a new classifier object on each read, so callers never share one instance.
		/// </summary>
		public AspeServer.Interface.Iza3dovac VratZa3dovac
		{
			get 
			{
				Iza3dovac za3dovac = new Za3dovac_class();
				// Only a missing table name is filled in, so a value the new object already
				// carries is left as it is.
				if (za3dovac.ZatridovanaTabulka==null)
					za3dovac.ZatridovanaTabulka = NazevTabulky;
				return za3dovac;
			}
		}


	#region Konstruktory
		public modulCiselnik (AspeServer.MODULY _modul) : base(_modul)
		{
		}
	#endregion

	#region Properties
		public string NazevTabulky
		{
			get
			{
				return _NazevTabulky;
			}
			set
			{
				_NazevTabulky = value;
			}
		}

		public string[] UzPrava
		{
			get
			{
				return _UzPrava;
			}
		}
	#endregion

	#region Metody

        /// <summary>
        /// Maps the current user's roles to the four flags of CiselnikyUserPrava, and the order
        /// differs from the array order. With four role names, entries 1, 2 and 3 go to the first
        /// three flags and entry 0 to the fourth. With any other length, a first entry of CIS_ZEME
        /// gives only the fourth flag. Anything else, including the default empty array, gives all
        /// four flags.
        /// </summary>
        public AspeSdilene.Struct.CiselnikyUserPrava VratCisPrava(string stringLocal)
        {
			AspeServer.Interface.ISecurity isec = modulAspeServer.modulAspeSpravce;
			if (_UzPrava.Length == 4) 
				return new CiselnikyUserPrava(
					isec.RoleAktualnihoUzivateleObsahuje(_UzPrava[1], stringLocal), 
					isec.RoleAktualnihoUzivateleObsahuje(_UzPrava[2], stringLocal), 
					isec.RoleAktualnihoUzivateleObsahuje(_UzPrava[3], stringLocal),
					isec.RoleAktualnihoUzivateleObsahuje(_UzPrava[0], stringLocal));
			else if (_UzPrava.Length > 0 && _UzPrava[0].Trim() == "CIS_ZEME")
				return new CiselnikyUserPrava (false, false, false, true);
			else
				return new CiselnikyUserPrava (true, true, true, true);

        }

        /// <summary>
        /// IDENT_CURRENT is the SQL Server function that returns the last identity value generated
        /// for the named table, here the default table.
        /// </summary>
        public object IDENT_CURRENT()
        {
            string prikaz = string.Format("SELECT IDENT_CURRENT('{0}')", _NazevTabulky);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(prikaz);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null is passed through as null.
        /// </summary>
        private static string EscapujSql(string hodnota)
        {
            return hodnota == null ? null : hodnota.Replace("'", "''");
        }

        /// <summary>
        /// Normalises a comma-separated list of integer codes for an IN (...) clause. " 3, 17,5"
        /// becomes "3,17,5". An empty or non-numeric item makes int.Parse throw, so no query is
        /// built from such input.
        /// </summary>
        private static string SeznamKodu(string kody)
        {
            string[] casti = kody.Split(',');
            for (int i = 0; i < casti.Length; i++)
                casti[i] = int.Parse(casti[i].Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
            return string.Join(",", casti);
        }

		/// <summary>
		/// Metoda umožňující najít kód podle sloupce tabulky(defaultní tabulka).
		/// </summary>
		public object VratKodPodleSloupceSWhere(string nazev_tabulky, string sloupec, string likearg, string where)
		{
			// Step one is an exact match on the column, with the optional extra condition added by
			// AND.
			string where1 = string.Format("{0} = '{1}'", sloupec, EscapujSql(likearg));
   
            // Only for the c_partneri table searched by znacka with an empty argument, rows whose
            // znacka is NULL also count as a match. The parentheses keep the OR from escaping the
            // AND added below.
            if ((likearg == "")
                && (sloupec == "znacka")
                && (nazev_tabulky == "c_partneri"))
            {
                where1 = "(" + where1 + " OR znacka is null)"; // u odberatelu se ma vzit i prazdna hodnota
            }

			if (where != null && where != "")
				where1 += " AND " + where;

            object o = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", nazev_tabulky, where1);
			// Both a missing result and DBNull mean no row was found, so the search moves on to a
			// prefix match.
			if (o!= null && o != System.DBNull.Value)
				return o;

			//nenalezeno, hledá první shodu
			where1 = string.Format("{0} LIKE '{1}%'", sloupec, EscapujSql(likearg));
			if (where != null && where != "")
				where1 += " AND " + where;

            o = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", nazev_tabulky, where1);
			return o;
		}

		/// <summary>
		/// Metoda umožňující najít kód podle sloupce tabulky(defaultní tabulka).
		/// </summary>
		public virtual object VratKodPodleSloupce(string nazev_tabulky, string sloupec, string likearg)
		{
			string where = string.Format("{0} = '{1}'", sloupec, EscapujSql(likearg));
			object o = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", nazev_tabulky, where);
			if (o != null && o != System.DBNull.Value)
				return o;

			//nenalezeno, hledá první shodu
			where = string.Format("{0} LIKE '{1}%'", sloupec, EscapujSql(likearg));
            o = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", nazev_tabulky, where);
			return o;
		}


		public virtual object VratKodPodleZnacky(string nazev_tabulky2, string likearg)
		{
			string where = string.Format("znacka = '{0}'", EscapujSql(likearg));
			object o = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", nazev_tabulky2, where);
			if (o != null && o != System.DBNull.Value)
				return o;

			//nenalezeno, hledá první shodu
			where = string.Format("znacka LIKE '{0}'", EscapujSql(likearg));
            o = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", nazev_tabulky2, where);
			return o;
		}

		/// <summary>
		/// Reads a single column of the row with the given kod from any table; the kod is an int,
		/// so it is formatted straight into the filter.
		/// </summary>
		public virtual object VratHodnotuPodleKodu(int kod, string nazev_tabulky2, string pole)
		{
			string where = string.Format("kod = {0}", kod);
			return modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu(pole, nazev_tabulky2, where);
		}

		/// <summary>
		/// Metoda umožňující získat dataset vyhovujících kodu_vety.
		/// </summary>
		public virtual DataSet VratVetu(int kod_vety)
		{
			OverUzivatele();
			string where = string.Format(" kod = {0}", kod_vety);
			string [] pole = {"*"};
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky, pole, where);
		}

        /// <summary>
        /// Metoda umožňující získat dataset vět vyhovujících podmínce.
        /// </summary>
        public virtual DataSet VratVetu(string podminka)
        {
            OverUzivatele();
            string[] pole = { "*" };
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky, pole, podminka);
        }


		/// <summary>
		/// Metoda umožňující získat dataset vyhovujících kodu_vety.
		/// </summary>
		public virtual DataSet VratVetu(int kod_vety, string [] pole)
		{
			OverUzivatele();
			string where = string.Format(" kod = {0}", kod_vety);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky, pole, where);
		}

		/// <summary>
		/// Overloads without a condition read the listed columns of every row in the default table.
		/// </summary>
		public virtual DataSet VratVlastnosti(string[] pole)
		{
			OverUzivatele();
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky, pole);
		}
	
		public virtual DataSet VratVlastnosti(string[] pole, string podminka)
		{
			OverUzivatele();
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky, pole, podminka);
		}

        public object VratHodnotu(string pole, string nazev_tabulky, string podminka)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu(pole, nazev_tabulky, podminka);

        }

        /// <summary>
        /// Sets k_isprofond on the listed variants, skipping any variant whose order already has a
        /// plan assignment (the LEFT JOIN with "rzzpu.kod is null"). kod and razitko are selected
        /// with the changed column, like the other datasets this class writes back.
        /// </summary>
        public void akutualizujIsprofin(string kodyVariant, int k_isprofond)
        {
            DataSet ds = ProvedPrikazVracejiciData("SELECT rzv.kod, rzv.k_isprofond, rzv.razitko FROM r_zakazky_var rzv LEFT JOIN r_zakazky_zarad_plan_utvar rzzpu ON rzzpu.k_zakazka = rzv.k_zakazka WHERE rzv.kod in (" + SeznamKodu(kodyVariant) + ") and rzzpu.kod is null");
            // Renaming the result table tells AktualizujVety which table to update; without it the
            // write would not target r_zakazky_var.
            ds.Tables[0].TableName = "r_zakazky_var";

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                row["k_isprofond"] = k_isprofond;
            }

            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
        }

        public void aktualizujPolAktivita(int kod, int aktivita)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("update r_polozky set aktivita = " + aktivita + " where kod = " + kod, "r_polozky");
        }

        /// <summary>
        /// Returns the latest datum_platnost_od among the item's history rows, leaving out the row
        /// whose kod equals kodZaznam. DateTime.MinValue means there are no rows or only the
        /// excluded one. For example, dates 1.1. and 1.6. where the 1.6. row is kodZaznam give 1.1.
        /// </summary>
        public DateTime VratNejvyssiDatumPlatnostiZmenyAktivityPol(int k_polozka, int kodZaznam)
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod, datum_platnost_od from r_polozky_historie_cef where k_polozka = " + k_polozka);
            
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) 
            {
                DateTime d = DateTime.MinValue;
                foreach (DataRow r in ds.Tables[0].Rows)
                { 
                    if (((DateTime)r["datum_platnost_od"]> d) && ((int)r["kod"]!= kodZaznam)){
                        d =(DateTime) r["datum_platnost_od"];
                    }
                }

                return d;
            }

            return DateTime.MinValue;
        }


        /// <summary>
        /// True when at least one listed variant already belongs to a different, non-null fund.
        /// Variants with no fund, or with the same k_isprofond, do not count.
        /// </summary>
        public bool kontrolaJizIsprofin(string kodyVariant, int k_isprofond)
        {
            DataSet ds = ProvedPrikazVracejiciData("SELECT kod FROM r_zakazky_var WHERE kod in (" + SeznamKodu(kodyVariant) + ") AND k_isprofond is not null and k_isprofond <>"+k_isprofond);
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Same check as kontrolaJizIsprofin, but the INNER JOIN limits it to variants whose order
        /// is already assigned to a plan.
        /// </summary>
        public bool kontrolaJizIsprofinPlan(string kodyVariant, int k_isprofond)
        {
            DataSet ds = ProvedPrikazVracejiciData("SELECT rzv.kod FROM r_zakazky_var rzv INNER JOIN r_zakazky_zarad_plan_utvar rzzpu ON rzzpu.k_zakazka = rzv.k_zakazka WHERE rzv.kod in (" + SeznamKodu(kodyVariant) + ") AND rzv.k_isprofond is not null and rzv.k_isprofond <>" + k_isprofond);
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Records the current time as the check date for the (rok, k_isprofond) pair. A new row is
        /// inserted when none exists; otherwise only the first returned row is updated.
        /// </summary>
        public void zapisDatumPlanuProKDB(int rok, int k_isprofond)
        {
            DataSet ds = ProvedPrikazVracejiciData("SELECT kod,rok, kontrola_datum,razitko FROM r_plan_utvar_velnevio WHERE rok =" + rok + " AND k_isprofond = " + k_isprofond);
            if (ds.Tables[0].Rows.Count == 0) 
            {
                DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_plan_utvar_velnevio");
                ds1.Tables[0].Rows[0]["rok"] = rok;
                ds1.Tables[0].Rows[0]["k_isprofond"] = k_isprofond;
                ds1.Tables[0].Rows[0]["kontrola_datum"] = DateTime.Now;
                ZalozNovouVetu(ds1);
            }else
            {
                // The rename lets AktualizujVety write back to r_plan_utvar_velnevio; kod and
                // razitko were selected for this write.
                ds.Tables[0].TableName ="r_plan_utvar_velnevio";
                ds.Tables[0].Rows[0]["rok"] = rok;
                ds.Tables[0].Rows[0]["kontrola_datum"] = DateTime.Now;
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
            }
        }

        public DataSet VratStavbyCoNejsouVkontrolniDB(int rok, int k_isprofond)
        {
            // The parameter array comes from the procedure's own definition and is filled by
            // position, so prms[0] must be the year and prms[1] the fund. Changing the procedure's
            // parameter order would swap the values.
            SqlParameter[] prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_velnevio_chybejici_kontrolni_db");
            prms[0].Value = rok;
            prms[1].Value = k_isprofond;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_velnevio_chybejici_kontrolni_db", prms);
            return ds;
        }

        /// <summary>
        /// Runs the transfer procedure, whose returned data is discarded; parameters are filled by
        /// position as in VratStavbyCoNejsouVkontrolniDB.
        /// </summary>
        public void PrevedVELNEVIOPlanDoKontrolniDB(int rok, int k_isprofin)
        {
            SqlParameter[] prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_prenos_planu_velnevio");
            prms[0].Value = rok;
            prms[1].Value = k_isprofin;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_prenos_planu_velnevio", prms);

        }

        /// <summary>
        /// A null parameter array is passed because this procedure is called without arguments.
        /// </summary>
        public DataSet VratTypFiremStavajiciAKontrolniDB()
        {
            SqlParameter[] prms = null;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTypFirmyStavajiciAKontrolniDB", prms);
            return ds;
        }

        public DataSet VratIDStavebKontrolniDB()
        {
            SqlParameter[] prms = null;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratIDStavebKontrolniDB", prms);
            return ds;
        }


        /// <summary>
        /// MAX always yields one row, holding NULL when nothing matches, so the DBNull test is what
        /// produces the null result for a year and fund with no record.
        /// </summary>
        public DateTime? vratDatumPosledniOdeslaniVELNEVIO(int rok, int k_isprofond)
        {
            DataSet ds = ProvedPrikazVracejiciData("SELECT MAX(kontrola_datum) as kontrola_datum FROM r_plan_utvar_velnevio WHERE rok = " + rok + " and k_isprofond = " + k_isprofond);

            if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["kontrola_datum"] != DBNull.Value)
            {
                DateTime d =(DateTime) ds.Tables[0].Rows[0]["kontrola_datum"];
                return d;
            }

            return null;
        }

        /// <summary>
        /// Keeps at most one plan assignment per (order, year, fund). With smazat set, existing
        /// rows are deleted; otherwise a row is inserted only when none exists, so repeated calls
        /// add nothing.
        /// </summary>
        public void ZaradStavbyDoPlanu(int k_zakazka, int rok, int k_isprofond, bool smazat)
        {
            DataSet ds = ProvedPrikazVracejiciData("SELECT kod, k_zakazka, rok, k_isprofond,razitko FROM r_zakazky_zarad_plan_utvar WHERE k_zakazka = " + k_zakazka + " AND k_isprofond = " + k_isprofond + " AND rok = " + rok);
            if (smazat)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // SmazVety deletes from the table named in the dataset, so the result must be
                    // renamed first.
                    ds.Tables[0].TableName = "r_zakazky_zarad_plan_utvar";
                    SmazVety(ds);
                }
            }else
                if (ds.Tables[0].Rows.Count == 0)
            {
                DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_zakazky_zarad_plan_utvar");
                ds1.Tables[0].Rows[0]["k_zakazka"] = k_zakazka;
                ds1.Tables[0].Rows[0]["k_isprofond"] = k_isprofond;
                ds1.Tables[0].Rows[0]["rok"] = rok;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds1);
            }

        }

        /// <summary>
        /// Every row of tab must provide cena_DPH, zesmluvneno, rok, k_zdroj, kod and razitko;
        /// k_zdroj is stored as k_fin_zdroj. A row with both kod and razitko updates the existing
        /// record, and any other row is inserted as new.
        /// </summary>
        public void SetFinancniZdrojeVELNEVIO(int k_isprofond, DataTable tab)
        {
            foreach (DataRow r in tab.Rows)
            {
                DataSet dataInsert = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_plan_utvar_fin_zdroje");
                dataInsert.Tables[0].Rows[0]["cena_DPH"] = r["cena_DPH"];
                dataInsert.Tables[0].Rows[0]["zesmluvneno"] = r["zesmluvneno"];
                dataInsert.Tables[0].Rows[0]["rok"] = r["rok"];
                dataInsert.Tables[0].Rows[0]["k_isprofond"] = k_isprofond;
                dataInsert.Tables[0].Rows[0]["k_fin_zdroj"] = r["k_zdroj"];

                if (r["kod"] != DBNull.Value && r["razitko"] != DBNull.Value)
                {
                    dataInsert.Tables[0].Rows[0]["kod"] = r["kod"];
                    dataInsert.Tables[0].Rows[0]["razitko"] = r["razitko"];
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dataInsert);
                }else
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dataInsert);


                // A fresh default row is created on the next pass, so clearing this dataset only
                // discards the one just saved.
                dataInsert.Tables[0].Rows.Clear();
            }
        }

        /// <summary>
        /// Upserts the monthly price for one (rok, mesic, k_isprofond) key: the first matching row
        /// gets the new cena_DPH, otherwise a default row is filled and inserted.
        /// </summary>
        public void zapisUpravVELNEVIOPlanUtvar(int mesic, int rok, decimal cena, int k_isprofond)
        {

            DataSet ds = ProvedPrikazVracejiciData("SELECT kod, cena_DPH, k_isprofond, razitko FROM r_plan_utvar WHERE rok = " + rok + " AND mesic = " + mesic + " AND k_isprofond = " + k_isprofond );
            if (ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].TableName = "r_plan_utvar";
                ds.Tables[0].Rows[0]["cena_DPH"] = cena;
                UpdateVety(ds);
            }
            else 
            {
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_plan_utvar");
                ds.Tables[0].Rows[0]["mesic"] = mesic;
                ds.Tables[0].Rows[0]["rok"] = rok;
                ds.Tables[0].Rows[0]["cena_DPH"] = cena;
                ds.Tables[0].Rows[0]["k_isprofond"] = k_isprofond;
                ZalozNovouVetu(ds);
            }

        }

        /// <summary>
        /// Parameters are filled by position: year, fund text and fund code.
        /// </summary>
        public DataSet dataVELNEVIOPlanSkutecnost(int rok, int k_utvar, string isprofin, int k_isprofin)
        {
            SqlParameter[] prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_dataVELNEVIOPlanSkutecnost");
            prms[0].Value = rok;
            prms[1].Value = isprofin;
            prms[2].Value = k_isprofin;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_dataVELNEVIOPlanSkutecnost", prms);
            return ds;

        }

        /// <summary>
        /// Passes the date, year and fund by position to the procedure that sets new limits;
        /// nothing is returned.
        /// </summary>
        public void SetVELNEVIONewLimints(DateTime datum, int rok, int k_isprofond)
        {
            SqlParameter[] prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VELNEVIONastavNoveLimity");
            prms[0].Value = datum;
            prms[1].Value = rok;
            prms[2].Value = k_isprofond;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_VELNEVIONastavNoveLimity", prms);
        }

        /// <summary>
        /// Returns the date part of the latest datum_zmeny for the year and fund. Without one it
        /// returns the last day of the previous year; for example, rok 2021 with no changes gives
        /// 31.12.2020.
        /// </summary>
        public DateTime GetSDFIMaxDateLimit(int rok, int k_isprofond)
        {
            DateTime d = new DateTime(rok-1, 12, 31);
            DataSet ds = ProvedPrikazVracejiciData(string.Format("SELECT MAX(datum_zmeny) as maxdatum from r_plan_utvar_fin_zdroje WHERE rok = {0} AND k_isprofond = {1} and datum_zmeny is not null",rok,k_isprofond));
            
            if (ds.Tables[0].Rows.Count > 0) {

                // The "as DateTime?" cast turns a DBNull maximum into an empty value instead of
                // throwing.
                DateTime? datum = (ds.Tables[0].Rows[0]["maxdatum"] as DateTime?);
                if (datum.HasValue)
                    d = (DateTime)datum.Value.Date;
            }

            return d;
        }


        /// <summary>
        /// Lists the limits per financing source and adds a text column with the validity interval
        /// of each limit. The ORDER BY puts rows with no datum_zmeny last within a source by
        /// sorting NULL as a date 100 years ahead.
        /// </summary>
        public DataSet GetVELNEVIOListLimits(int rok, int k_isprofond)
        {
            DataSet ds = ProvedPrikazVracejiciData(string.Format(@"SELECT cin.kod as kodcin, isnull(cin.znacka,'') + ' ' + isnull(cin.nazev,'') as znackanazev, fz.rok as rok, fz.zesmluvneno as zesmluvneno, fz.cena_DPH as uvolneno, fz.datum_zmeny as datum_zmeny
                    FROM r_plan_utvar_fin_zdroje fz
                    INNER JOIN c_cinnost_fzdroje cin ON cin.kod = fz.k_fin_zdroj
                    WHERE fz.k_isprofond = {1} and fz.rok = {0}
                    order by cin.velnevio desc, cin.Znacka, ISNUll(cast(fz.datum_zmeny as datetime), DATEADD(year,100, GETDATE()))", rok, k_isprofond));

            if (ds != null && ds.Tables.Count > 0)
            {
                ds.Tables[0].Columns.Add("interval", typeof(string));

                // Starting with -1 makes sure the first row opens a new interval chain.
                int kodcin = -1;
                DateTime dOd = new DateTime(rok, 1, 1);
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    // Whenever kodcin differs from the previous row's, the chain restarts on 1
                    // January of the year.
                    if (kodcin != (int)r["kodcin"])
                    {
                        dOd = new DateTime(rok, 1, 1);
                        kodcin = (int)r["kodcin"];
                    }

                    DateTime? dDo = (r["datum_zmeny"] as DateTime?);
                    if (!dDo.HasValue)
                        dDo = new DateTime(rok, 12, 31);

                    // Each interval runs from the day after the previous change to this row's
                    // change date, or to 31 December when it has none. For rok 2020 with changes
                    // on 31.3. and none, the rows read "1.1.2020 - 31.3.2020" and "1.4.2020 -
                    // 31.12.2020".
                    r["interval"] = dOd.ToString("d.M.yyyy") + " - " + dDo.Value.ToString("d.M.yyyy");

                    dOd = dDo.Value.AddDays(1);
                }

                // The key and raw date were needed only to build the intervals and are dropped
                // from the returned table.
                ds.Tables[0].Columns.Remove("kodcin");
                ds.Tables[0].Columns.Remove("datum_zmeny");
            }

            return ds;

        }


        /// <summary>
        /// Returns the dataset unchanged; subclasses can override it to add data.
        /// </summary>
        public virtual DataSet PridejDoplnujiciInformace(DataSet ds)
        {
            return ds;
        }


        public virtual DataSet VratDoplnujiciInformace(string nazev_tabulky2, int kod, string[] pole)
        {
            OverUzivatele();
            string where = string.Format(" kod = {0}", kod);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(nazev_tabulky2, pole, where);
        }

        public virtual DataSet VratVlastnosti(string nazev_tabulky2, string[] pole, string podminka)
		{
			OverUzivatele();
			return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(nazev_tabulky2, pole, podminka);
		}

		/// <summary>
		/// Returns every column of every row of the default table through the single-array
		/// overload.
		/// </summary>
		public virtual DataSet VratVlastnosti(int param1, int param2)
		{
			return VratVlastnosti(new string[] {"*"});
		}

		/// <summary>
		/// Counts default-table rows whose kod is greater than the argument, so passing 0 counts
		/// every row with a positive kod.
		/// </summary>
		public virtual int VratPocetVet(int _kod)
		{
            return (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikaz("COUNT(*)", _NazevTabulky, string.Format("kod > {0}",_kod));
		}

		public virtual ArrayList VratPoleDistinctHodnot(string sloupec)
		{
			string [] pole = {"DISTINCT + " + sloupec};
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky, pole);
            
            ArrayList al = new ArrayList();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // NULL values are left out, so the list holds only real distinct values.
                if (dr[sloupec] != DBNull.Value)
                {
                    al.Add(dr[sloupec]);
                }
            }
			return al;
		}

		/// <summary>
		/// Every raw query of this class that goes through this method is preceded by the inherited
		/// OverUzivatele call.
		/// </summary>
		public virtual DataSet ProvedPrikazVracejiciData(string prikaz)
		{
			OverUzivatele();
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikaz);
		}

        /// <summary>
        /// Metoda zajištující konzistentní ukládání do DB. Stará se o to, aby se nikdy nevložily sloupce nepatřící do databáze.
        /// </summary>
        /// <param name="dt">Tabulka určená k uložení do databáze.</param>
        protected void JenSouvisejiciSloupce(DataTable dt)
        {
            // Walks the columns from the last one backwards and removes only a trailing run of
            // helper columns, that is, names containing '-' or '.' after the first character, or
            // starting with nonDB_. With columns kod, nazev, nonDB_x, a.b, the method removes a.b
            // and nonDB_x and stops at nazev. A helper column placed before a real column stays.
            for (int i = dt.Columns.Count - 1; i >= 0; i--)
            {
                string sCol = dt.Columns[i].ColumnName;
                if (sCol.IndexOf('-') > 0 || sCol.IndexOf('.') > 0 || sCol.StartsWith("nonDB_"))
                    dt.Columns.RemoveAt(i);
                else
                    break;
            }
        }

        /// <summary>
		/// Metoda umožňující založit novou větu.
		/// </summary>
		public virtual int ZalozNovouVetu(DataSet ds_hodnoty)
		{
			OverUzivatele();
            DataTable dt = ds_hodnoty.Tables[0];
            JenSouvisejiciSloupce(dt);
            // Returns the element at [0][0] of the data layer's insert result as int;
            // VytvorKopiiAktualniVety passes this value on to its caller.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_hodnoty)[0][0];
		}

        /// <summary>
        /// Vrací default prazdnou DataSet větu.
        /// </summary>
		public virtual DataSet VytvorDefaultniVetu()
		{
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(_NazevTabulky);
		}

		/// <summary>
		/// Deletes one default-table row by kod and razitko, then removes the c_zatrideni links in
		/// which this table appears as either the first or the second side for that kod.
		/// </summary>
		public virtual void SmazVetu(int _kod, byte [] _razitko)
		{
			OverUzivatele();
			DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add(_NazevTabulky);
            dt.Columns.Add("kod", typeof(int));
            dt.Columns.Add("razitko", typeof(byte[]));
            DataRow dr = dt.NewRow();
			dr["kod"] = _kod;
			dr["razitko"] = _razitko;
			dt.Rows.Add(dr);
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds);

			string stSql = string.Format("delete c_zatrideni FROM c_zatrideni INNER JOIN c_typy_zatrideni ON c_zatrideni.k_typ_zatrideni = c_typy_zatrideni.kod WHERE  (c_typy_zatrideni.tabulka1= '{0}'  and c_zatrideni.k_veta1 = {1})  or  (c_typy_zatrideni.tabulka2= '{0}'  and c_zatrideni.k_veta2 = {1})", _NazevTabulky, _kod);
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(stSql, "c_zatrideni");
		}

		//smaže věty v zadané tabulce podle podmínky
		public virtual void SmazVety(string strTableName, string strCondition)
		{
			OverUzivatele();
			// Table name and condition are inserted verbatim, so the condition must be a complete
			// SQL predicate.
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM " + strTableName + " WHERE " + strCondition, strTableName);
		}

        /// <summary>
        /// Metoda umožňující smazat větu v defaultní tabulce.
        /// Nutno zadat dataset se dvěmy sloupci. Jeden kod a druhý razitko.
        /// </summary>
		public virtual void SmazVety(DataSet ds_vety)
		{
			OverUzivatele();
            DataTable dt = ds_vety.Tables[0];
            JenSouvisejiciSloupce(dt);
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds_vety);
		}


        /// <summary>
        /// Vrací razítko věty v defaultní tabulce.
        /// </summary>
        protected byte[] VratRazitko_TAB(int kod)
        {
           byte[] rz = null;
           object oRazitko = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("razitko", _NazevTabulky, "kod=" + kod.ToString());
            if (oRazitko !=System.DBNull.Value) {
               rz = (byte[])oRazitko;
            } 
           return rz;
        }

        /// <summary>
		/// Metoda umožňující smazat větu v defaultní tabulce.
		/// </summary>
		public virtual void SmazVety(ArrayList al)
		{
			OverUzivatele();
			DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add(_NazevTabulky);
            dt.Columns.Add("kod", typeof(int));
            dt.Columns.Add("razitko", typeof(byte[]));
            foreach (int kod in al)
			{
                DataRow dr = dt.NewRow();
				dr["kod"] = kod;
                object co_razítko = this.VratRazitko_TAB(kod);

                if (co_razítko != null)
                {
                    dr["razitko"] = co_razítko;
                    dt.Rows.Add(dr);
                }
			}
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds);

            foreach (int kod in al)
            {
                string stSql = string.Format("delete c_zatrideni FROM c_zatrideni INNER JOIN c_typy_zatrideni ON c_zatrideni.k_typ_zatrideni = c_typy_zatrideni.kod WHERE  (c_typy_zatrideni.tabulka1= '{0}'  and c_zatrideni.k_veta1 = {1})  or  (c_typy_zatrideni.tabulka2= '{0}'  and c_zatrideni.k_veta2 = {1})", _NazevTabulky, kod);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(stSql, "c_zatrideni");
            }
        }

		/// <summary>
		/// Metoda zajistující mazání defaultní tabulky v typech kontrol výroby v ohlednu KV_KVA/KV_PKV
		/// </summary>
		public bool SmazVetuKVTyp(int _kod, byte [] _razitko)
		{
			OverUzivatele();
			DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add(_NazevTabulky);
            dt.Columns.Add("kod", typeof(int));
            dt.Columns.Add("pouzivat", typeof(bool));
            dt.Columns.Add("razitko", typeof(byte[]));
            
			DataRow dr = dt.NewRow();
			dr["kod"] = _kod;
			dr["razitko"] = _razitko;
			dr["pouzivat"] = false;
			dt.Rows.Add(dr);

            DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod from c_kv_pkv where k_typ_pkv =" + _kod.ToString());
            if ((ds1.Tables.Count > 0) && (ds1.Tables[0].Rows.Count > 0)) {
                return false;
            }
            
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds);
			return true;
		}

		/// <summary>
		/// Deletes all listed types or none: if any one of them is still referenced from c_kv_pkv,
		/// the method returns false without deleting.
		/// </summary>
		public bool SmazVetyKVTyp(ArrayList al)
		{
			OverUzivatele();
			DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add(_NazevTabulky);
            dt.Columns.Add("kod", typeof(int));
            dt.Columns.Add("razitko", typeof(byte[]));
            bool jeVPouziti = false;
			foreach (int kod in al)
			{
                DataRow dr = dt.NewRow();
				dr["kod"] = kod;
                object co_razítko = this.VratRazitko_TAB(kod);

                if (co_razítko != null)
                {
                    dr["razitko"] = co_razítko;
                    dt.Rows.Add(dr);
                }

                DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod from c_kv_pkv where k_typ_pkv =" + kod.ToString());
                if ((ds1.Tables.Count > 0) && (ds1.Tables[0].Rows.Count > 0))
                {
                    jeVPouziti = true;
                }
			}
            if (jeVPouziti == true)
            {
                return false;
            }

            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds);
			return true;
		}

        /// <summary>
		/// Metoda umožňující vytvořit kopii aktualní věty.
		/// </summary>
		public virtual int VytvorKopiiAktualniVety(DataSet ds_hodnoty)
		{
			DataRow dr = ds_hodnoty.Tables[0].Rows[0];

            if ((ds_hodnoty.Tables[0].TableName == "c_BU") || (ds_hodnoty.Tables[0].TableName == "c_partneri_bu"))
            {
                if (ds_hodnoty.Tables[0].Columns.Contains("nazev"))
                {
                    //prizpusobim delku nazvu pro pripad kopirovani
                    string stSql = string.Format(" select length from syscolumns col " +
                        " inner join sysobjects tab on col.id = tab.id " +
                        " where tab.name = '{0}' and col.name = 'nazev' ", _NazevTabulky);
                    object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(stSql);
                    if ((o!= null) || (o!= System.DBNull.Value))
                    {
                        int maxDelkaNazvu = Convert.ToInt32(o);
                        string hodnota = null;
                        hodnota = dr["nazev"].ToString().TrimEnd(' ');
                        // A value that already ends with the suffix is left alone, so copying a
                        // copy does not add the suffix twice.
                        if (!hodnota.EndsWith(StringResource.LoadString("strShortCopy")))
                        {
                            string hodnota_s_kopii = String.Format("{0}" + StringResource.LoadString("strShortCopy"), dr["nazev"].ToString().TrimEnd(' '));
                            if (hodnota_s_kopii.Length > maxDelkaNazvu)
                                dr["nazev"] = hodnota;
                            else
                                dr["nazev"] = hodnota_s_kopii;
                        }
                    }
                }
            }
            else
            {
                if (ds_hodnoty.Tables[0].Columns.Contains("znacka"))
                {
                    //prizpusobim delku nazvu pro pripad kopirovani
                    string stSql = string.Format(" select length from syscolumns col " +
                        " inner join sysobjects tab on col.id = tab.id " +
                        " where tab.name = '{0}' and col.name = 'znacka' ", _NazevTabulky);
                    object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(stSql);
                    if ((o != null) || (o != System.DBNull.Value))
                    {
                        int maxDelkaZnacky = Convert.ToInt32(o);
                        string hodnota = null;
                        hodnota = dr["znacka"].ToString().TrimEnd(' ');
                        if (!hodnota.EndsWith(StringResource.LoadString("strShortCopy")))
                        {
                            string hodnota_s_kopii = String.Format("{0}" + StringResource.LoadString("strShortCopy"), dr["znacka"].ToString().TrimEnd(' '));
                            if (hodnota_s_kopii.Length > maxDelkaZnacky)
                                dr["znacka"] = hodnota;
                            else
                                dr["znacka"] = hodnota_s_kopii;
                        }
                    }
                }
            }

			// Clearing kod and razitko makes the insert create a new row instead of pointing at
			// the source; typ_zmeny is cleared only when the column exists.
			dr["razitko"] = System.DBNull.Value;
			dr["kod"] =  System.DBNull.Value;
            if (ds_hodnoty.Tables[0].Columns.Contains("typ_zmeny"))
            {
                dr["typ_zmeny"] = System.DBNull.Value;
            }
            return ZalozNovouVetu(ds_hodnoty);
		}

			/// <summary>
			/// Filters every table, not just the first, before the batch update; the false flag is
			/// passed to AktualizujVety as is.
			/// </summary>
			public virtual void UpdateVety(DataSet ds_hodnoty)
			{
				foreach (DataTable dt in ds_hodnoty.Tables)
				{
					JenSouvisejiciSloupce(dt);
				}
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_hodnoty, false);
			}

			/// <summary>
			/// Returns the name column of uv_SeznamSysTabulekSZnNazev as a string array in the
			/// order the rows were returned; the array's size comes from the row count.
			/// </summary>
			public string[] VratSeznamMoznychTabulekProZatrideni()
			{
				DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("uv_SeznamSysTabulekSZnNazev", new string[] {"name"});
				string[] retval = new string[ds.Tables[0].Rows.Count];
				int poradi = 0;
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					retval[poradi++] = dr["name"].ToString();
				}
				return retval;
			}

			#region CisXGrid (PromX) zaležitosti
			/// <summary>
			/// An empty config gives null, and any other value, including null, goes to a new
			/// ZarazeniSFDIIGrid that carries the year and fund.
			/// </summary>
			public virtual AspeServer.Interface.ICisXGrid VratICisXGridVELNEVIOZarazeni(string config, int k_isprofond, int rok)
			{
				if (config == string.Empty)
                    return null;
				
				return new ZarazeniSFDIIGrid(config) { Rok = rok, K_Isprofond = k_isprofond };
			}



			/// <summary>
			/// Only an exact empty string returns null; null is not equal to string.Empty and is
			/// passed on to the CisXGrid constructor.
			/// </summary>
			public virtual AspeServer.Interface.ICisXGrid VratICisXGrid(string config)
			{
				if (config == string.Empty)
				{
					return null;
				}
				return new CisXGrid(config);
			}
			#endregion
		#endregion
	}
}
