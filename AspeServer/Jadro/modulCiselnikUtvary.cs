using System.Data;
using System.Data.SqlClient;
using System.Collections;
using AspeSdilene;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{

	/// <summary>
	/// Třída modulCiselnikUtvary obsluhuje číselník Útvary.
	/// </summary>
	public class modulCiselnikUtvary : modulCiselnik, ImodulCiselnik 
	{
		/// <summary>Modul modulu</summary>
		const MODULY	_modul	= MODULY.CiselnikUtvary;
		
		/// <summary>
		/// Konstruktor. Inicializuje modul.
		/// </summary>
		public modulCiselnikUtvary() : base(_modul)
		{
			// do základní přidá tabulku c_utvary
			_NazevTabulky = "c_utvary";
			_UzPrava = new string[]{"CIS_UTVARY", "CIS_UTVARY_del",	"CIS_UTVARY_new", "CIS_UTVARY_edit"};
		}

		#region VratVlastnosti

		/// <summary>
		/// Vrací strukturu útvarů s povolenými subdodavateli.
		/// </summary>
		/// <param name="param0">První parametr procedury.</param>
		/// <param name="param1">Druhý parametr procedury.</param>
		/// <returns>Kolekci s požadovanými vlastnostmi.</returns>
		public override System.Data.DataSet VratVlastnosti(int param0, int param1)
		{
			// Parameters are taken from the procedure definition by name. Positions 0 and 1 must
			// match its declared order.
			SqlParameter[] parametry = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratStrukturuUtvaruSPovolenymiSubdodavateli");
			parametry[0].Value = param0;
			parametry[1].Value = param1;

			DataSet ds =  modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratStrukturuUtvaruSPovolenymiSubdodavateli", parametry);

			DataTable tabulka   = ds.Tables[0];
			// Adds lookup columns: the representative's surname and the icon of the unit's level
			// type.
			tabulka.PridejOdpovidajiSloupecTabulky("k_zastupce",        "c_pracovnici", "prijmeni", typeof(string));
			tabulka.PridejOdpovidajiSloupecTabulky("k_uroven",          "c_typy_utvaru", "k_ikona", typeof(int));

			return ds;
		}

		/// <summary>
		/// Vrací všechny vlastnosti věty č. kod_vety.
		/// </summary>
		///  <param name="kod_vety">Hodnota primárního klíče vkládané věty.</param>
		/// <returns>Kolekci s požadovanými vlastnostmi.</returns>
		public override System.Data.DataSet VratVetu(int kod_vety)
		{
            // kod is an int, so formatting it straight into the filter needs no quoting.
            string pole = string.Format(" kod = {0}", kod_vety);
			string[] poleString = new string[] {"*"};
			// Returns every column without the lookup columns the other overloads attach.
			return modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky, poleString, pole);
		}

		/// <summary>
		/// Vrací vlastnosti předané jako pole.
		/// </summary>
		/// <param name="pole">Pole s jmény vlastností.</param>
		/// <returns>Kolekci s požadovanými vlastnostmi.</returns>
		public override System.Data.DataSet VratVlastnosti(string[] pole)
		{
			OverUzivatele();
			
			DataSet   tabulka = modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky, pole);
			DataTable dt      = tabulka.Tables[0];
			// The same lookup columns as the stored-procedure overload, so callers see one shape.
			dt.PridejOdpovidajiSloupecTabulky("k_zastupce",     "c_pracovnici", "prijmeni", typeof(string));
			dt.PridejOdpovidajiSloupecTabulky("k_uroven",        "c_typy_utvaru", "k_ikona", typeof(int));

			return tabulka;
		}

		/// <summary>
		/// Vrací vlastnosti věty č. kod_vety z dané tabulky v databázi.
		/// </summary>
		/// <param name="kod_vety">Číslo požadované věty.</param>
		/// <param name="pole">Pole názvů vlastností, které mají být vráceny.</param>
		/// <returns>Kolekci s požadovanými daty věty.</returns>
		public override System.Data.DataSet VratVetu(int kod_vety, string[] pole)
		{
			string sloupecPod = string.Format(" kod = {0}", kod_vety);
			DataSet tabulka = modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky, pole, sloupecPod);
			DataTable dt    = tabulka.Tables[0];
			dt.PridejOdpovidajiSloupecTabulky("k_zastupce",     "c_pracovnici", "prijmeni", typeof(string));
			dt.PridejOdpovidajiSloupecTabulky("k_uroven",        "c_typy_utvaru", "k_ikona", typeof(int));

			return tabulka;
		}

		/// <summary>
		/// vraci cisla ikon
		/// </summary>
		/// <param name="sloupec"></param>
		/// <returns></returns>
		public override ArrayList VratPoleDistinctHodnot(string sloupec)
		{
			string[] pole = {"DISTINCT + " + sloupec};
			DataSet ds = modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky, pole);
			// The lookup column is named table.column, here c_typy_utvaru.k_ikona, which the loop
			// reads.
			ds.Tables[0].PridejOdpovidajiSloupecTabulky("k_uroven",        "c_typy_utvaru", "k_ikona", typeof(int));
			ArrayList AL = new ArrayList();
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				// Units whose type has no icon are left out.
				if (dr["c_typy_utvaru.k_ikona"] != System.DBNull.Value)
					AL.Add((int)dr["c_typy_utvaru.k_ikona"]);
			}

			return AL;
		}

		#endregion
	}
}
