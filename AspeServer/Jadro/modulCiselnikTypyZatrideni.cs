using System.Data;
using AspeSdilene;
using AspeServer;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Třída modulCiselnikTypyZatrideni obsluhuje číselník Typy zatřídění.
	/// </summary>
	public class modulCiselnikTypyZatrideni : modulCiselnik, ImodulCiselnik
	{
		/// <summary>Modul modulu</summary>
		const MODULY _modul = MODULY.CiselnikTypyZatrideni;
		
		/// <summary>
		/// Konstruktor. Inicializuje modul.
		/// </summary>
		public modulCiselnikTypyZatrideni() : base(_modul)
		{
			// do základní přidá tabulku c_typy_zatrideni
			_NazevTabulky = "c_typy_zatrideni";
			_UzPrava = new string[]{"CIS_KATEG", "CIS_KATEG_del",	"CIS_KATEG_new", "CIS_KATEG_edit"};
		}

		/// <summary>
		/// Kontroluje, zda jsou vyplněná pole tabul1, tabul2 nebo kategorie.
		/// </summary>
		/// <param name="ds"></param>
		/// <returns>true pokud pole vyplněná</returns>
		private bool KontrolaUdaju(DataSet ds)
		{
			// Only the first row is validated.
			DataRow dr = ds.Tables[0].Rows[0];
			bool   kat = false;
			// A null typ_vazby, or a value outside the two cases, leaves the result false.
			if (dr["typ_vazby"] != System.DBNull.Value)
			switch ((byte)dr["typ_vazby"])
			{
				case (byte)TypVazbyZatrideni._1_1:
					// A 1:1 binding needs tabulka1 and a category.
					kat = ((dr["tabulka1"] != System.DBNull.Value) && (dr["k_kategorie"] != System.DBNull.Value));
					break;
				case (byte)TypVazbyZatrideni._1_n:
					// A 1:n binding needs both tabulka1 and tabulka2.
					kat = ((dr["tabulka1"] != System.DBNull.Value) && (dr["tabulka2"] != System.DBNull.Value));
					break;
			}

			return kat;
		}
		/// <summary>
		/// Založí novou větu do databáze.
		/// </summary>
		/// <param name="ds_hodnoty">Obsahuje požadované hodnoty data o nové větě.</param>
		/// <returns></returns>
		public override int ZalozNovouVetu(System.Data.DataSet ds_hodnoty)
		{
			// Validation runs before the base insert, so incomplete rows never reach the database.
			if (!KontrolaUdaju(ds_hodnoty))	throw new AspeException(ErrorID.Chyba_aplikace, "Chybí údaje v polích tabulka1 nebo tabulka2 případně kategorie");
			return base.ZalozNovouVetu(ds_hodnoty);
		}

		/// <summary>
		/// Updatuje databázi novými hodnotami.
		/// </summary>
		/// <param name="ds_hodnoty">Obsahuje pozměněné hodnoty dat.</param>
		public override void UpdateVety(System.Data.DataSet ds_hodnoty)
		{
			// The same validation as on insert guards updates.
			if (!KontrolaUdaju(ds_hodnoty)) throw new AspeException(ErrorID.Chyba_aplikace, "Chybí údaje v polích tabulka1 nebo tabulka2 případně kategorie");
			base.UpdateVety(ds_hodnoty);
		}
	}
}
