/*
 * Serves the production-plan curve code list over table c_vp_krivky, on top of the shared
 * code-list base class. Two curves can be marked as defaults in g_param, in k_krivka_vp and
 * k_krivka_vp_subd. VratVetuEx reports whether a record is one of those defaults. SetDefaultCurve
 * writes them. SmazVetyEx never deletes them. Deleting a curve also deletes its rows in
 * c_vp_popis_krivek, and the descriptions are removed before the curves themselves.
 */
using System.Data;
using System.Collections;

using AspeSdilene;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{

	/// <summary>
	/// Třída modulCiselnikVyrobniPlan obsluhuje číselník Výrobní plán.
	/// </summary>
	public class modulCiselnikVyrobniPlan : modulCiselnik, ImodulCiselnikVyrobniPlan 
	{
		/// <summary>Modul modulu</summary>
		const MODULY	_modul	= MODULY.CiselnikVyrobniPlan;
		
		/// <summary>
		/// Konstruktor. Inicializuje modul.
		/// </summary>
		public modulCiselnikVyrobniPlan() : base(_modul)
		{
			// do základní přidá tabulku c_vp_krivky
			_NazevTabulky = "c_vp_krivky";
			_UzPrava      = new string[]{"CIS_VP", "CIS_VP_del", "CIS_VP_new", "CIS_VP_edit"};
		}
		
		#region VratVlastnosti

		/// <summary>
		/// Vrací vlastnosti věty č. kod_vety z dané tabulky v databázi.
		/// </summary>
		/// <param name="kod_vety">Číslo požadované věty.</param>
		/// <returns>Kolekci s požadovanými daty věty.</returns>
		public DataSet VratVetuEx(int kod_vety, out bool defaultCurve, out bool defaultCurveSub)
		{
			// Both flags start false, so they stay false when g_param returns no row.
			defaultCurve = false;
			defaultCurveSub = false;
			
			DataSet dsTMP = ProvedPrikazVracejiciData("select k_krivka_vp, k_krivka_vp_subd from g_param");
			if (dsTMP != null && dsTMP.Tables.Count > 0 && dsTMP.Tables[0].Rows.Count > 0)
			{
				object o = dsTMP.Tables[0].Rows[0]["k_krivka_vp"];
				// The is int test treats a null column as not default. For example, k_krivka_vp =
				// 5 with kod_vety = 5 gives true.
				defaultCurve = (o is int && ((int)o == kod_vety));
				
				o = dsTMP.Tables[0].Rows[0]["k_krivka_vp_subd"];
				defaultCurveSub = (o is int && ((int)o == kod_vety));
			}
            return VratVetu(kod_vety);
		}

		/// <summary>
		/// Nastavi krivky jako default v DB
		/// formul. nemuzou upravovat s2 
		/// </summary>
		public void SetDefaultCurve(int kod_vety, bool defaultCurve, bool defaultCurveSub)
		{
			// Nothing is written when both flags are false. A false flag never clears an existing
			// default; it only leaves that column out of the update. With both flags true and kod
			// 7, the text becomes "update g_param set k_krivka_vp = 7, k_krivka_vp_subd = 7", with
			// no where clause.
			if (defaultCurve | defaultCurveSub)
			{
				string sqlUpdate = "update g_param set";
				if (defaultCurve)	sqlUpdate = sqlUpdate + string.Format(" k_krivka_vp = {0}", kod_vety);
				if (defaultCurveSub)
				{
					// The comma is needed only when both columns are set.
					if (defaultCurve) sqlUpdate = sqlUpdate + ",";
					sqlUpdate = sqlUpdate + string.Format(" k_krivka_vp_subd = {0}", kod_vety);
				}
			
				modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlUpdate);
			}
		}

		/// <summary>
		/// Implementuje mazání výrobních plánů. 
		/// </summary>
		public void SmazVetyEx(ArrayList al)
		{
			OverUzivatele();

			// Both data sets hold only the kod and razitko columns, which is what is handed to
			// SmazVety for the rows to remove.
			DataSet dsProSmazani = new DataSet();
			DataTable dtSmazat = dsProSmazani.Tables.Add(_NazevTabulky);
			dtSmazat.Columns.Add("kod", typeof(int));
			dtSmazat.Columns.Add("razitko", typeof(byte[]));


			DataSet dsPopisy = new DataSet();
			dsPopisy.Tables.Add("c_vp_popis_krivek");
			dsPopisy.Tables[0].Columns.Add("kod", typeof(int));
			dsPopisy.Tables[0].Columns.Add("razitko", typeof(byte[]));


			// A code stays -1 when g_param has no row or the column is null, and then no curve is
			// protected from deletion.
			int kod_firm = -1, kod_subd = -1;

			DataSet dsTMP = ProvedPrikazVracejiciData("select k_krivka_vp, k_krivka_vp_subd from g_param");
			if (dsTMP != null && dsTMP.Tables.Count > 0 && dsTMP.Tables[0].Rows.Count > 0)
			{
				object o = dsTMP.Tables[0].Rows[0]["k_krivka_vp"];
				kod_firm = (o is int) ? ((int)o) : -1;
				
				o = dsTMP.Tables[0].Rows[0]["k_krivka_vp_subd"];
				kod_subd = (o is int) ? ((int)o) : -1;
			}
			
			// Every item in al must be an int, or the foreach cast throws. The two default curves
			// are skipped without any error.
			foreach (int kod in al)
			{
				if (kod != kod_firm && kod != kod_subd)
				{
					DataRow newRow = dtSmazat.NewRow();
					newRow["kod"] = kod;
					object razitko = VratRazitko_TAB(kod);
					// A curve whose stamp comes back null is not queued for deletion, yet its
					// descriptions below are still collected.
					if (razitko != null) 
					{
						newRow["razitko"] = razitko;
						dtSmazat.Rows.Add(newRow);
					}

					// popisy krivky
					dsTMP = ProvedPrikazVracejiciData(string.Format("select kod, razitko from c_vp_popis_krivek where k_krivka = {0}", kod));
					if (dsTMP != null && dsTMP.Tables.Count > 0 && dsTMP.Tables[0].Rows.Count > 0)
					{
						foreach (DataRow dr in dsTMP.Tables[0].Rows)
						{
							dsPopisy.Tables[0].Rows.Add(new object[]{dr["kod"],dr["razitko"]});
						}
					}
				}
			}

			// smaz popisy krivek
			modulAspeSpravce.AspeTabulky.SmazVety(dsPopisy);
			// smaz krivky
			modulAspeSpravce.AspeTabulky.SmazVety(dsProSmazani);
		}

		#endregion
	}
}
