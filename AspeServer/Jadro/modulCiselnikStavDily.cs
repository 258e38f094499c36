using AspeSdilene;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Třída modulCiselnikStavDily obsluhuje číselník Fáze plnění.
	/// </summary>
	public class modulCiselnikStavDily : modulCiselnik, ImodulCiselnik 
	{
		/// <summary>Modul modulu</summary>
		const MODULY _modul = MODULY.CiselnikStavDily;
		
		/// <summary>
		/// Konstruktor. Inicializuje modul.
		/// </summary>
		public modulCiselnikStavDily() : base(_modul)
		{
			// do základní přidá tabulku c_stav_dily
			_NazevTabulky = "c_stav_dily";
			// Access rights handed to the base module: the plain code followed by its _del, _new
			// and _edit variants.
			_UzPrava = new string[]{"CIS_SD", "CIS_SD_del",	"CIS_SD_new", "CIS_SD_edit"};
		}
	}
}
