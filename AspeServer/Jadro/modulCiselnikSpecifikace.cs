/*
 * Binds the code-list module behaviour to table d_vazby_spec with module id SPECIFIKACE and four
 * permission names. Every other operation is inherited unchanged from modulCiselnik.
 */
using System.Data.SqlClient;
using System.Runtime.Remoting;
using AspeServer;
using AspeServer.Interface;
using AspeShared;
using AspeSdilene;
using AspeServer.Jadro;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Summary description for modulCiselnikSpecifikace.
	/// </summary>
	public class modulCiselnikSpecifikace: AspeServer.Jadro.modulCiselnik,AspeServer.Interface.ImodulCiselnik
	{
		
		private const AspeServer.MODULY _modul = MODULY.SPECIFIKACE; 
		
		public modulCiselnikSpecifikace():base(_modul)
		{
			_NazevTabulky="d_vazby_spec";
			_UzPrava= new string[] {"CIS_SPECIFIKACE","CIS_SPECIFIKACE_del","CIS_SPECIFIKACE_new","CIS_SPECIFIKACE_edit"};			
		}
	}
}
