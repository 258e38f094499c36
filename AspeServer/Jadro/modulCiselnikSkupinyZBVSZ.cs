/*
 * Manages the c_skupiny_dod_SZ code list and refuses duplicate znacka values before handing over
 * to the base class. Creating a row fails if any row already has that znacka. Updating fails if a
 * row with a different kod has it. Both checks throw AspeException with KControlaFailed.
 */
using System;
using System.Data;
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
	/// Summary description for modulCiselnikSkupinyZBVSZ.
	/// </summary>
	public class modulCiselnikSkupinyZBVSZ: AspeServer.Jadro.modulCiselnik,AspeServer.Interface.ImodulCiselnik
	{
		
		private const AspeServer.MODULY _modul = MODULY.SKUPINY_DOD_SZ;
		
		public modulCiselnikSkupinyZBVSZ():base(_modul)
		{
			_NazevTabulky="c_skupiny_dod_SZ";
			_UzPrava= new string[] {"CIS_SkupDod","CIS_SkupDod_del","CIS_SkupDod_new","CIS_SkupDod_edit"};			
		}

		public override void UpdateVety(DataSet ds_hodnoty)
		{
			// The znacka is trimmed only at the end, and single quotes are doubled before it goes
			// into the SQL literal. For example, "O'B " is compared as 'O''B'. The row's own kod
			// is excluded so it does not count as a duplicate of itself.
			if (Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
				"select count(*) from c_skupiny_dod_SZ where (znacka = '" + ds_hodnoty.Tables[0].Rows[0]["znacka"].ToString().TrimEnd(null).Replace("'", "''") + "' )" +
				" and kod<>" + Convert.ToInt32(ds_hodnoty.Tables[0].Rows[0]["kod"].ToString().TrimEnd(null)).ToString())) > 0)
				throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.KControlaFailed, "Skupina s touto značkou již v číselníku existuje.");

			base.UpdateVety(ds_hodnoty);
		}

		public override int ZalozNovouVetu(DataSet ds_hodnoty)
		{
			// No kod is excluded here, so any existing row with the same znacka blocks creation.
			if (Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
				"select count(*) from c_skupiny_dod_SZ where (znacka = '" + ds_hodnoty.Tables[0].Rows[0]["znacka"].ToString().TrimEnd(null).Replace("'", "''") + "' )")) > 0)
				throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.KControlaFailed, "Skupina s touto značkou již v číselníku existuje.");

			return base.ZalozNovouVetu(ds_hodnoty);
		}
    }
}
