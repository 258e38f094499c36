/*
 * Returns the data for one of three prints, chosen by param[1]. Case 1 runs
 * usp_TiskRekapPolozekEtap for the IEtapa in param[0], while cases 2 and 3 run stored procedures
 * through VratDataSet and name the result tables. Each case returns null when its key table is
 * empty. Any other print number, or a null array, throws the errObjekt AspeException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using AspeServer;
using AspeServer.Interface;
using AspeSdilene;

/*************************************************
                      
 Kategorie: Datovy server
 Nazev Modulu: RenmeLin.ses029

 Popis: Modul generuje data pro tisky rekapitulace polozek, cerpani
 a soupisu dodatku

*************************************************/

namespace AspeServer.Jadro
{
	/// <summary>
	/// Generuje data pro tisky rekapitulace polozek, cerpani a soupisu dodatku.
	/// </summary>
	internal class ses029S:JednoduchaTrida, ITisk
	{
		#region ITisk Members

		/// <summary>
		/// Metoda vrací data pro zvolený tisk.
		/// </summary>
		/// <param name="param">Parametry tisku (prvek, druh tisku, rozsah, log. ulozeni,
		/// pkv, tisk bilance, rozpocet, zakazka, akce).</param>
        /// <returns>DataSet nebo null.</returns>
		public DataSet GenerujData(object[] param)
		{
			DataSet data = new DataSet();
			if(param != null)
			{
				int tisk       = (int)param[1];
				int rozsah     = (int)param[2];
				// A DBNull at index 3 becomes 0; every other entry must already have the cast
				// type, or the unboxing throws before the switch.
				int log_uloz   = (param[3] != System.DBNull.Value) ? (int)param[3] : 0;
				bool pkv       = (bool)param[4];
				bool tisk_bilance = (bool)param[5];
				int rozpocet   = (int)param[6];
				int zakazka    = (int)param[7];
				int otoc_akce  = (int)param[8];
				switch(tisk)
				{
					case 1:
						IEtapa etapa = (IEtapa)param[0];
						SqlParameter[] spr = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_TiskRekapPolozekEtap");
						spr[0].Value = etapa.KodRStrom;
						data = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_TiskRekapPolozekEtap", spr);
						// Only the first table is checked, and an empty one makes the method
						// return null rather than an empty set.
						if((data != null) && (data.Tables.Count > 0) &&
							(data.Tables[0].Rows.Count != 0))
						{
							data.AcceptChanges();
							return data;
						}
						else
						{
							data = null;
							return data;
						}
					case 2:
						// The parameters are passed by position as rozsah, rozpocet and zakazka,
						// and HLAVICKA and DATA are given as the result table names.
						object[] prmtry = new object[3];
						prmtry[0] = rozsah;
						prmtry[1] = rozpocet;
						prmtry[2] = zakazka;
						String[] nzev = new String[2];
						nzev[0] = "HLAVICKA";
						nzev[1] = "DATA";
						string nzSEK = "usp__SES_Rekap_Cerp_Pol_v_obdobi_menene_ZBV";
						data = VratDataSet(nzSEK, prmtry, nzev);
						// Success is judged on the second table, so a result with only a header
						// returns null.
						if((data != null) && (data.Tables.Count > 1) &&
							(data.Tables[1].Rows.Count != 0))
						{
							data.AcceptChanges();
							return data;
						}
						else
						{
							data = null;
							return data;
						}
					case 3:
						// Only otoc_akce is passed; six table names are supplied, and the second
						// table must be non-empty.
						object[] prmtryDod = new object[1];
						prmtryDod[0] = otoc_akce;
						String[] nzevDod = new String[6];
						nzevDod[0] = "Zakazka";
						nzevDod[1] = "Objekty";
						nzevDod[2] = "Polozky";
						nzevDod[3] = "MnDodatky";
						nzevDod[4] = "Dodatky";
						nzevDod[5] = "SeznamDod";
						string nzSEKDod = "usp__SES_XLS_SoupisDodatku";
						data = VratDataSet(nzSEKDod, prmtryDod, nzevDod);
						if((data != null) && (data.Tables.Count > 1) &&
							(data.Tables[1].Rows.Count != 0))
						{
							data.AcceptChanges();
							return data;
						}
						else
						{
							data = null;
							return data;
						}
					default:
						throw new AspeException(ErrorID.errObjekt, SdileneObjekty.ChyboveHlaseni(ErrorID.errObjekt));
				}
			}
			else
			{
				throw new AspeException(ErrorID.errObjekt, SdileneObjekty.ChyboveHlaseni(ErrorID.errObjekt));
			}
		}

		#endregion
	}
}
