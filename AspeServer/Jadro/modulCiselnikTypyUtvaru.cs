using System.Data;
using AspeSdilene;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{

	/// <summary>
	/// Třída modulCiselnikTypyUtvaru obsluhuje číselník Typy útvarů.
	/// </summary>
	public class modulCiselnikTypyUtvaru : modulCiselnik, ImodulCiselnik 
	{
		/// <summary>Modul modulu</summary>
		const MODULY	_modul	= MODULY.CiselnikTypyUtvaru;

		/// <summary>
		/// Konstruktor. Inicializuje modul.
		/// </summary>
		public modulCiselnikTypyUtvaru() : base(_modul)
		{
			// do základní přidá tabulku c_typy_utvaru
			_NazevTabulky = "c_typy_utvaru";
			_UzPrava      = new string[]{"CIS_TYPY UTV", "CIS_TYPY UTV_del", "CIS_TYPY UTV_edit", "CIS_TYPY UTV_new"};
		}
		
		/// <summary>
		/// pro vlastnosti
		/// </summary>
		public override DataSet VratVlastnosti(string[] pole)
		{
			// Rights are checked before any data is read.
			OverUzivatele();
			
			DataSet   tabulka = modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky, pole);
			DataTable dt      = tabulka.Tables[0];
			
			return tabulka;
		}
		
		/// <summary>
		/// Smaže danou větu z databáze.
		/// </summary>
		/// <param name="_kod">kód smazané věty</param>
		/// <param name="_razitko">razitko smazané věty</param>
		public override void SmazVetu(int _kod, byte[] _razitko)
		{
			string[] pole={"kod", "uroven", "razitko"};
			// Rows come ordered by uroven descending, so the first row holds the highest level.
			// Rows with kod 0 or below are ignored.
			DataSet ds = modulAspeSpravce.AspeTabulky.VratDataTabulky("c_typy_utvaru", pole, "kod>0 order by uroven desc");
			// With no rows the check is skipped and the base delete runs.
			if (ds.Tables[0].Rows.Count>0) 
			{
				// The uroven column must hold a byte, or the unboxing cast throws.
				int i = (byte) (ds.Tables[0].Rows[0]["uroven"]);
				int k = (int)(ds.Tables[0].Rows[0]["kod"]);
				// Only the top level may be removed, so the levels stay contiguous.
				if (k!=_kod) throw new AspeException(ErrorID.Chyba_aplikace, "Lze mazat jen typy utvarů s nejvyšší úrovní");
			}
			
			base.SmazVetu(_kod,_razitko);
		}

        /// <summary>
        /// Vytvoří defaultní datovou strukturu.
        /// </summary>
        /// <return>Datová struktura DataSet obsahující definovanou jednu tabulku s jednou větou.</return>
        public override System.Data.DataSet VytvorDefaultniVetu()
        {
            DataSet ds = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(_NazevTabulky);

            // Read before the check below, but used only after it passes.
            object maxUroven = modulAspeSpravce.AspeTabulky.VratHodnotu("max(uroven)", _NazevTabulky);

			// Counts orders whose performing unit (k_provadi) belongs to the current top-level
			// unit type.
			const string sqlPodminka =
				"select count(*) from r_zakazky " +
				" where exists " +
				"	(" +
				"	  select * from c_utvary inner join c_typy_utvaru" +
				"	  on c_utvary.k_uroven = c_typy_utvaru.kod" +
				"		where c_utvary.kod  =  r_zakazky.k_provadi AND" +
				"	          c_typy_utvaru.kod in " +
				"		  (select top 1 kod  from c_typy_utvaru order by uroven desc)  " +
				"	)";

			object pocetPlanu = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sqlPodminka);

			// kontrola výrobních plánů při založení typu závodu
			if ((pocetPlanu is int) && ((int) pocetPlanu > 0))
				throw new AspeException(ErrorID.Chyba_aplikace, 159357247);

            byte bUroven = 0;
            if (maxUroven != null)
            {
                bUroven = (byte)maxUroven;
                // Byte plus one is int arithmetic. For example, max uroven 3 gives 4, and 255
                // gives 256 rather than wrapping.
                ds.Tables[0].Rows[0]["uroven"] = bUroven + 1;
            }

            return ds;
        }  
	}
}
