using AspeSdilene;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Třída modulCiselnikVzorce obsluhuje číselník Vzorce.
	/// </summary>
	public class modulCiselnikVzorce : modulCiselnik, ImodulCiselnik 
	{
		
		/// <summary>Modul modulu</summary>
		const MODULY			_modul	= MODULY.CiselnikVzorce;
		
		/// <summary>
		/// Konstruktor. Inicializuje modul.
		/// </summary>
		public modulCiselnikVzorce() : base(_modul)
		{
			// do základní přidá tabulku c_vzorce_vykvym
            _NazevTabulky = "c_vzorce_vykvym";

            // Rights handed to the base module: view, delete, new and edit, in that order.
            _UzPrava = new string[] { "CIS_VZORCE", "CIS_VZORCE_del", "CIS_VZORCE_new", "CIS_VP_edit" };

        }

    }
}
