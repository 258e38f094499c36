/*
 * Answers SKP queries for modulAspe with raw SQL run through AspeTabulky. One query lists a
 * contract's stage objects with their SKP and full stage path, another lists SKP parts with their
 * stored quantities, and a third checks coefficients of formulas.
 */
namespace AspeServer.Jadro
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	using System.Windows.Forms;

	using ICSharpCode.SharpZipLib.Zip;

	using AspeServer;
	using AspeServer.Interface;

	using AspeShared;
	using AspeSdilene;
	using AspeSdilene.Enums;
	

	/// <summary>
	/// Entry point for module
	/// </summary>
	public partial class modulAspe : Modul, ImodulAspe
	{
		public DataTable VratObjektyProIBRSKP(int kodZak)
		{
			// The stages come from uf__kVAR_obj_naslednici for the contract's base variant; etapa
			// joins up to nine ancestor codes, root first, and a deeper level yields NULL.
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"SELECT uroven.k_vety AS kod, uroven.kod as kod_strom, uroven.k_predch, v1.nazev AS nazev, 
				mj.znacka AS mj, v1.mnozstvi AS mnozstvi, skp.kod AS k_skp, skp.znacka AS skp, skp.nazev AS skp_popis, 
				uroven.uroven_zanoreni AS uroven, CASE uroven.uroven_zanoreni 
					 WHEN 1 THEN '[' + v1.znacka + ']' 
					 WHEN 2 THEN '[' + v2.znacka + ']/[' + v1.znacka + ']' 
					 WHEN 3 THEN '[' + v3.znacka + ']/[' + v2.znacka + ']/[' + v1.znacka + ']' 
					 WHEN 4 THEN '[' + v4.znacka + ']/[' + v3.znacka + ']/[' + v2.znacka + ']/[' + v1.znacka + ']' 
					 WHEN 5 THEN '[' + v5.znacka + ']/[' + v4.znacka + ']/[' + v3.znacka + ']/[' + v2.znacka + ']/[' + v1.znacka + ']' 
					 WHEN 6 THEN '[' + v6.znacka + ']/[' + v5.znacka + ']/[' + v4.znacka + ']/[' + v3.znacka + ']/[' + v2.znacka + ']/[' + v1.znacka + ']' 
					 WHEN 7 THEN '[' + v7.znacka + ']/[' + v6.znacka + ']/[' + v5.znacka + ']/[' + v4.znacka + ']/[' + v3.znacka + ']/[' + v2.znacka + ']/[' + v1.znacka + ']' 
					 WHEN 8 THEN '[' + v8.znacka + ']/[' + v7.znacka + ']/[' + v6.znacka + ']/[' + v5.znacka + ']/[' + v4.znacka + ']/[' + v3.znacka + ']/[' + v2.znacka + ']/[' + v1.znacka + ']' 
					 WHEN 9 THEN '[' + v9.znacka + ']/[' + v8.znacka + ']/[' + v7.znacka + ']/[' + v6.znacka + ']/[' + v5.znacka + ']/[' + v4.znacka + ']/[' + v3.znacka + ']/[' + v2.znacka + ']/[' + v1.znacka + ']' 
					 ELSE CONVERT(VARCHAR(170), NULL)
				 END as etapa
				 FROM uf__kVAR_obj_naslednici((SELECT k_var_zakl FROM r_zakazky WHERE kod = " 
					+ kodZak 
					+ @"), 11) uroven
				 INNER JOIN r_etapy_var v1 ON v1.kod = uroven.k_vety
				 LEFT JOIN c_mj mj ON mj.kod = v1.k_mj
				 LEFT JOIN c_skp skp ON skp.kod = v1.k_skp

				 LEFT JOIN r_etapy_var v2 ON (v2.kod = (SELECT k_vety FROM r_strom where kod = (SELECT k_predch FROM r_strom where k_typ_uzlu = 12 and k_vety = v1.kod)) AND v2.kod is not NULL)
				 LEFT JOIN r_etapy_var v3 ON (v3.kod = (SELECT k_vety FROM r_strom where kod = (SELECT k_predch FROM r_strom where k_typ_uzlu = 12 and k_vety = v2.kod)) AND v3.kod is not NULL)
				 LEFT JOIN r_etapy_var v4 ON (v4.kod = (SELECT k_vety FROM r_strom where kod = (SELECT k_predch FROM r_strom where k_typ_uzlu = 12 and k_vety = v3.kod)) AND v4.kod is not NULL)
				 LEFT JOIN r_etapy_var v5 ON (v5.kod = (SELECT k_vety FROM r_strom where kod = (SELECT k_predch FROM r_strom where k_typ_uzlu = 12 and k_vety = v4.kod)) AND v5.kod is not NULL)
				 LEFT JOIN r_etapy_var v6 ON (v6.kod = (SELECT k_vety FROM r_strom where kod = (SELECT k_predch FROM r_strom where k_typ_uzlu = 12 and k_vety = v5.kod)) AND v6.kod is not NULL)
				 LEFT JOIN r_etapy_var v7 ON (v7.kod = (SELECT k_vety FROM r_strom where kod = (SELECT k_predch FROM r_strom where k_typ_uzlu = 12 and k_vety = v6.kod)) AND v7.kod is not NULL)
				 LEFT JOIN r_etapy_var v8 ON (v8.kod = (SELECT k_vety FROM r_strom where kod = (SELECT k_predch FROM r_strom where k_typ_uzlu = 12 and k_vety = v7.kod)) AND v8.kod is not NULL)
				 LEFT JOIN r_etapy_var v9 ON (v9.kod = (SELECT k_vety FROM r_strom where kod = (SELECT k_predch FROM r_strom where k_typ_uzlu = 12 and k_vety = v8.kod)) AND v9.kod is not NULL)
				 WHERE uroven.k_typ_uzlu = 12 ORDER BY etapa");
			// Returns null when the command yields no result set.
			if (ds != null && ds.Tables.Count != 0)
			{
				return ds.Tables[0];
			}
			return null;
		}//VratObjektyProIBRSKP

		public DataTable VratCastiSKP(int k_etapa, int k_skp)
		{
			// Lists every part of SKP k_skp; parts that have no quantity row for stage k_etapa
			// come back with kod -1 and mnozstvi 0.
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT ISNULL(cscm.kod, -1) as kod, csc.kod as k_skp_casti, csc.znacka, csc.nazev, cm.znacka as mj, ISNULL(cscm.mnozstvi, 0) as mnozstvi FROM c_skp_casti csc " +
				"LEFT JOIN c_skp_casti_mnozstvi cscm ON cscm.k_skp_casti = csc.kod AND cscm.k_etapa = " + k_etapa +
				" LEFT JOIN c_mj cm ON cm.kod = csc.k_mj" +
				" WHERE csc.k_skp = " + k_skp);
			if (ds != null && ds.Tables.Count != 0)
			{
				return ds.Tables[0];
			}
			return null;
		}
		// test zda existuje koeficient s nastavennou etapou nebo partnerem pro některou vzorku
		public bool TestExKoef_Obj(string kVzorce)
		{
			List<string> kody = new List<string>();
			// Example: "3, x,7" keeps "3,7", so only integer text reaches the IN list.
			foreach (string cast in (kVzorce ?? string.Empty).Split(','))
			{
				int kod;
				if (int.TryParse(cast.Trim(), out kod))
					kody.Add(kod.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			// A null, empty or non-numeric list returns false without querying.
			if (kody.Count == 0)
				return false;

			string s = string.Format(@"select top 1 1
											from r_kv_koef
											where k_vzorec in ({0}) and (k_etapa is not null or k_partner is not null)", string.Join(",", kody));

			object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(s);
			// True only when some coefficient of those formulas has a stage or a partner set, in
			// which case the query returns 1.
			if (o != null && o.Equals(1))
				return true;
			return false;
		}
	}
}
