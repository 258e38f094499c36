/*
 * Sets up a code-list module for table c_teldarel_spp_v with module id SPP and four permission
 * names. It also adds one query that lists the rows of c_teldarel_spp_grp with a combined display
 * column.
 */
using System.Data;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Summary description for modulCiselnikSPP.
	/// </summary>
	public class modulCiselnikSPP : AspeServer.Jadro.modulCiselnik,AspeServer.Interface.ImodulCiselnikSPP
	{
		private const AspeServer.MODULY _modul = MODULY.SPP; 
		
		public modulCiselnikSPP():base(_modul)
		{
			_NazevTabulky="c_teldarel_spp_v";
			_UzPrava= new string[] {"CIS_SPP","CIS_SPP_del","CIS_SPP_new","CIS_SPP_edit"};
		}

		public DataTable VratSPP_GRP()
		{
			// The display column puts the trimmed popis in parentheses after znacka.
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
				@"select kod, znacka + '  (' +  LTRIM(RTRIM(popis)) + ')' as 'Synt.skupina' 
				from c_teldarel_spp_grp");

			if (ds!=null && ds.Tables[0] != null )
			{
				return ds.Tables[0];
			}
			return null;
		}
	}
}
