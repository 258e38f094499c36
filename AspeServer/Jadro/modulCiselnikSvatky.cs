using AspeSdilene;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Třída modulCiselnikSvatky obsluhuje číselník Odstávky.
	/// </summary>
	public class modulCiselnikSvatky : modulCiselnik, ImodulCiselnik 
	{
		/// <summary>Modul modulu</summary>
		const	MODULY			_modul	= MODULY.CiselnikSvatky;
		
		/// <summary>
		/// Konstruktor. Inicializuje modul.
		/// </summary>
		public modulCiselnikSvatky() : base(_modul)
		{
			// do základní přidá tabulku c_svatky
			_NazevTabulky = "c_svatky";
		}
	}
}
