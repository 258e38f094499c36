/*
 * Loads the invoice print data through usp__SES_Faktura_TORLADOR, then adds two VAT fields to the
 * first row of Faktura_aktualni: prenes_DPH from f_faktury and prohlaseni_DPH from the investor's
 * c_partneri record. A null array, or a first element that is not an IPrvek, throws the errObjekt
 * AspeException.
 */
using System;
using System.Data;
using AspeServer;
using AspeServer.Interface;
using AspeSdilene;

/*************************************************
                      
 Kategorie: Datovy server
 Nazev Modulu: RenmeLin.ses030

 Popis: Definuje metody modulu RenmeLin pro tisk fakturace.

*************************************************/
namespace AspeServer.Jadro
{
	internal class ses030S:JednoduchaTrida, ITisk
	{
		#region ITisk Members
/// <summary>
/// Metoda vrací data pro tisky faktur.
/// </summary>
/// <param name="param">Parametry procedury(kód-fakturace, tisk_sluzby atd.).</param>
/// <returns>DataSet</returns>
		public DataSet GenerujData(object[] param)
		{
			if(param != null)
			{
				if(param[0] is IPrvek)
				{
					DataSet data = null;
					// Only param[1], [2], [4], [5], [6] and [7] reach the procedure, in that
					// order; param[0] is only type-checked, and param[3] is not read.
					object[] pr = new object[6];
					pr[0] = (int)param[1];
					pr[1] = (int)param[2];
					pr[2] = (int)param[4];
					pr[3] = (int)param[5];
					pr[4] = (int)param[6];
					pr[5] = (bool)param[7];

					string name = "usp__SES_Faktura_TORLADOR";

					String[] nazev = new String[8];
					nazev[0] = "FA_objednatel";
					nazev[1] = "FA_zhotovitel";
					nazev[2] = "FA_zahlavi";
					nazev[3] = "Varianta";
					nazev[4] = "Faktura_aktualni";
					nazev[5] = "Faktury";
					nazev[6] = "Vypocty";
					data = VratDataSet(name, pr, nazev);

					// Both new columns are filled only in the first row, which is looked up by its
					// kod.
					data.Tables["Faktura_aktualni"].Columns.Add("prenes_DPH",typeof(byte));
					data.Tables["Faktura_aktualni"].Columns.Add("prohlaseni_DPH", typeof(string));
					data.Tables["Faktura_aktualni"].Rows[0]["prenes_DPH"] =
						modulAspeSpravce.AspeTabulky.VratHodnotu("prenes_DPH","f_faktury",
						"kod=" +
						data.Tables["Faktura_aktualni"].Rows[0]["kod"]);

					// The is-int test skips the lookup when k_investor is DBNull, which leaves
					// prohlaseni_DPH empty.
					if(data.Tables["Faktura_aktualni"].Rows[0]["k_investor"] is int)
					{
						data.Tables["Faktura_aktualni"].Rows[0]["prohlaseni_DPH"] =
							((object)modulAspeSpravce.AspeTabulky.VratHodnotu("prohlaseni_DPH",
							"c_partneri","kod=" +
							data.Tables["Faktura_aktualni"].
							Rows[0]["k_investor"])).ToString().Trim();
					}
					return data;
				}
				else
				{
					throw new AspeException(ErrorID.errObjekt, 
						SdileneObjekty.ChyboveHlaseni(
						ErrorID.errObjekt));
				}
			}
			else
			{
				throw new AspeException(ErrorID.errObjekt, 
					SdileneObjekty.ChyboveHlaseni(
					ErrorID.errObjekt));
			}
		}

		#endregion

	}
}
