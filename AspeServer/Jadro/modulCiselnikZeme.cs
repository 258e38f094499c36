using AspeSdilene;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Třída modulCiselnikZeme obsluhuje číselník Země.
	/// </summary>
	public class modulCiselnikZeme : modulCiselnik, ImodulCiselnik 
	{
		/// <summary>Modul modulu</summary>
		const MODULY	_modul	= MODULY.CiselnikZeme;
		
		/// <summary>
		/// Konstruktor. Inicializuje modul.
		/// </summary>
		public modulCiselnikZeme() : base(_modul)
		{
			// do základní přidá tabulku c_zeme
			_NazevTabulky = "c_zeme";
			_UzPrava = new string[0];
			// Only the single CIS_ZEME right is listed, with no _del, _new or _edit variants.
			_UzPrava = new string[]{"CIS_ZEME"};
		}
	}
}
