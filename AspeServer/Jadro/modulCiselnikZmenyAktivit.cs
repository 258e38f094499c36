/*
 * Code-list module over table r_polozky_historie_cef that adds nothing to the base class beyond
 * setting the single right ZAK_ROZP_CEF3_edit.
 */
using AspeSdilene;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Audit v novych formularich
	/// </summary>
	public class modulCiselnikZmenyAktivit : modulCiselnik, ImodulCiselnik 
	{
		
		const MODULY	_modul	= MODULY.CiselnikZmenyAktivit;
		
		public modulCiselnikZmenyAktivit() : base(_modul)
		{
			_NazevTabulky	= "r_polozky_historie_cef";
			_UzPrava		= new string[] { "ZAK_ROZP_CEF3_edit" };
		}
	}
}
