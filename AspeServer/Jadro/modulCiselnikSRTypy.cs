/*
 * Manages rows of c_sr_typy through the shared code-list base class. Deletion does not remove
 * rows: it clears the pouzivat flag and sends the rows as an update. Reading a row adds an
 * "unused" extended property when no c_sr_pol row refers to its kod. Saving reads the stored
 * znacka before the base update and compares it with the new one. If they differ, a stored
 * procedure runs with the kod and the old and new bracketed values. VratVetu and the three
 * deletion methods call OverUzivatele first.
 */
using System;
using System.Collections;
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
	/// Summary description for modulCiselnikSRTypy.cs.
	/// </summary>
	public class modulCiselnikSRTypy: AspeServer.Jadro.modulCiselnik,AspeServer.Interface.ImodulCiselnik
	{
		private const AspeServer.MODULY _modul =MODULY.SR_TYPY_POL ;

		public modulCiselnikSRTypy():base(_modul)
		{
			_NazevTabulky="c_sr_typy";
			_UzPrava= new string[] {"CIS_SRV","CIS_SRV_del","CIS_SRV_new","CIS_SRV_edit"};
		}


		public override DataSet VratVetu(int kod_vety)
		{
			OverUzivatele();
			
			string podminka = string.Format(" kod = {0}",kod_vety);
			string[] pole=new string[]{"*"};
			DataSet dsr = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky, pole, podminka);
			
			// The count is 1 when the kod exists and no c_sr_pol.k_typ_sr refers to it, and 0
			// otherwise. For example, kod 5 used by one c_sr_pol row gives 0, so no property is
			// added.
			string prikaz = string.Format(@"select count(*) from c_sr_typy where kod = {0} and kod not in (select k_typ_sr from c_sr_pol)",kod_vety);
			Object o =modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(prikaz);
            // The cast to int relies on count(*) coming back from SQL Server as an int.
            if (o != null && (int)o > 0)
            {
                dsr.ExtendedProperties.Add("unused", true); //Typ SRV se nevyskytuje v zadne z vazeb c_sr_pol
            }
			return dsr;
		}

		/// <summary>
		/// Each row of the first table gets pouzivat = false and is written back as an update, so
		/// the rows stay in the table.
		/// </summary>
		public override void SmazVety(DataSet ds_vety)
		{
			OverUzivatele();
			foreach (DataRow dr in ds_vety.Tables[0].Rows)
				dr["pouzivat"] = false;
			modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_vety);
		}
		public override void SmazVetu(int _kod, byte[] _razitko)
		{
			OverUzivatele();


			// The one-row table holds only kod, pouzivat and razitko, so the update only covers
			// the flag. The caller's razitko travels with the row.
			DataSet ds =new DataSet();
			DataTable dt= ds.Tables.Add(_NazevTabulky);
			dt.Columns.Add("kod",typeof(int));
			dt.Columns.Add("pouzivat",typeof(bool));
			dt.Columns.Add("razitko",typeof(byte[]));
			DataRow dr = dt.NewRow();
			dr["kod"]=_kod;
			dr["razitko"]= _razitko;
			dr["pouzivat"] = false;
			dt.Rows.Add(dr);

			modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
		}

		public override void SmazVety(ArrayList al)
		{
			OverUzivatele();
			DataSet ds =new DataSet();
			DataTable dt= ds.Tables.Add(_NazevTabulky);
			dt.Columns.Add("kod",typeof(int));
			dt.Columns.Add("razitko",typeof(byte[]));
			dt.Columns.Add("pouzivat",typeof(bool));
            foreach (int key in al)
            {
                DataRow dr = dt.NewRow();
                dr["kod"] = key;
                // A kod whose razitko lookup returns null gets no row, so that kod is not updated.
                Object OR = VratRazitko_TAB(key);
                if (OR!=null)
                {
                    dr["razitko"] = OR;
                    dr["pouzivat"] = false;
                    dt.Rows.Add(dr);
                }
            }
			modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
		}

		/// <summary>
		/// Starts from the generic default row and sets pouzivat to true, k_ikona to 1 and znacka
		/// to an empty string.
		/// </summary>
		public override DataSet VytvorDefaultniVetu()
		{
			DataSet dsr=modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(_NazevTabulky);
			DataRow dr = dsr.Tables[0].Rows[0];
			dr["pouzivat"]=true;
			dr["k_ikona"] = 1;
			dr["znacka"] = "";
			return dsr;

		}

		public override void UpdateVety(DataSet ds_hodnoty)
		{
			// The old znacka must be read before base.UpdateVety overwrites it. Both values are
			// trimmed and put in brackets, so " AB " becomes "[AB]".
			int zam_Kod		 = System.Convert.ToInt32(ds_hodnoty.Tables[0].Rows[0]["kod"].ToString().Trim());
			string zam_znacka =  "[" + modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("znacka","c_sr_typy","kod="+zam_Kod.ToString()).ToString().Trim() + "]";
			string nov_znacka = "[" + ds_hodnoty.Tables[0].Rows[0]["znacka"].ToString().Trim() + "]";

			base.UpdateVety(ds_hodnoty);	

			// Because both sides are trimmed, a change only in surrounding spaces does not run the
			// procedure. Parameters are filled by position: kod, old value, new value.
			if (zam_znacka != nov_znacka) 
			{
				SqlParameter[] SParam = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_Aktualizuj_ZnackyVeVzorcichSR");
				SParam[0].Value=zam_Kod;
				SParam[1].Value=zam_znacka;
				SParam[2].Value=nov_znacka;
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("dbo.usp_Aktualizuj_ZnackyVeVzorcichSR", SParam);
			}



		}
	}
}
