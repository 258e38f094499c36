using AspeSdilene;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Třída modulCiselnikTypyUzlu obsluhuje číselník Typy uzlů.
	/// </summary>
	public class modulCiselnikTypyUzlu : modulCiselnik, ImodulCiselnik 
	{
		/// <summary>Modul modulu</summary>
		const MODULY _modul	= MODULY.CiselnikUzly;
		
		/// <summary>
		/// Konstruktor. Inicializuje modul.
		/// </summary>
		public modulCiselnikTypyUzlu() : base(_modul)
		{
			// do základní přidá tabulku c_typy_uzlu
			_NazevTabulky = "c_typy_uzlu";
		}

	}
}
