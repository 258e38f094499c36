/*
 * Handles c_sr_pol items. Reads add columns looked up from c_sr_typy, deletion removes an item
 * together with its dependent rows, and new rows start with a preset typ_vypoctu. The constructor
 * sets only the table name.
 */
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
	/// Summary description for modulCiselnikSrPol.
	/// </summary>
	public class modulCiselnikSrPol: AspeServer.Jadro.modulCiselnik,AspeServer.Interface.ImodulCiselnik
	{
		private const AspeServer.MODULY _modul = MODULY.SR_POL; //24;
		
		public modulCiselnikSrPol():base(_modul)
		{
			_NazevTabulky="c_sr_pol";
		}
		
		/// <summary>
		/// rozsireni vracenych vlastnosti o udaje typu sr (znacka, nazev, ikona, typ_psr)
		/// </summary>
		public override DataSet VratVlastnosti(string[] pole,string podminka)
		{
			OverUzivatele();
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky,pole,podminka);
			DataTable dt = ds.Tables[0];
			// Each call uses k_typ_sr as the key into c_sr_typy and adds one looked-up column of
			// the given type: znacka, nazev, k_ikona and typ_psr.
			TableExtender.PridejOdpovidajiSloupecTabulky(dt,"k_typ_sr","c_sr_typy", "znacka",typeof(string));
			TableExtender.PridejOdpovidajiSloupecTabulky(dt,"k_typ_sr","c_sr_typy", "nazev",typeof(string));
			TableExtender.PridejOdpovidajiSloupecTabulky(dt,"k_typ_sr","c_sr_typy", "k_ikona",typeof(int));
			TableExtender.PridejOdpovidajiSloupecTabulky(dt,"k_typ_sr","c_sr_typy", "typ_psr",typeof(byte));
			return ds;
		}

		/// <summary>
		/// smaze polozku vcetne navazanych hodnot rozpisu a koeficientu
		/// </summary>
		public override void SmazVetu(int _kod, byte[] _razitko)
		{
			// Gathers the r_sr_hodnoty_rozpis and c_sr_koef rows whose k_psr equals the kod, plus
			// a one-row table for the item itself. All three tables go to a single SmazVety call,
			// with the dependent tables added first.
			DataSet ds = new DataSet();

			string podminka = "k_psr="+_kod.ToString();
			// Only kod and razitko are fetched, which is all the deletion needs for each row.
			DataSet dsr = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_sr_hodnoty_rozpis",new string[]{"kod","razitko"} ,podminka);
			ds.Tables.Add(dsr.Tables[0].Copy());

			DataSet dsk = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_koef",new string[]{"kod","razitko"} ,podminka);
			ds.Tables.Add(dsk.Tables[0].Copy());

			DataTable dt = ds.Tables.Add(_NazevTabulky);
			dt.Columns.Add("kod",typeof(int));
			dt.Columns.Add("razitko",typeof(byte[]));
			DataRow dr = dt.NewRow();
			dr["kod"] = _kod;
			dr["razitko"] = _razitko;
			dt.Rows.Add(dr);

			modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds);
		}

		public override DataSet VytvorDefaultniVetu()
		{
			DataSet dsr=modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(_NazevTabulky);
			// The column stores a byte, so the TypySR value is cast before assignment.
			dsr.Tables[0].Rows[0]["typ_vypoctu"]=(byte)TypySR.MASKA;
			return dsr;
		}

	}
}
