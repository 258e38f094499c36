/*
 * Produces the retention print data for a variant: it calls usp__SES_Rekap_Pozastavek_2urovne over
 * the full date span, names its tables zakazka, varianta and vypocty, and passes the result
 * through pridejFirmu.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using AspeServer;
using AspeServer.Interface;
using AspeSdilene;

/*************************************************
                      
 Kategorie: Datovy server
 Nazev Modulu: RenmeLin.ses031 

 Popis: Definuje metody modulu RenmeLin pro tisk pozastavek

*************************************************/

namespace AspeServer.Jadro
{
	internal class ses031S:JednoduchaTrida, ITisk
	{
		#region ITisk Members

		/// <summary>
		/// Metoda vrací data pro tisk pozastávek.
		/// </summary>
		/// <param name="param">Parametry tisku (varianta, parametr procedury).</param>
		/// <returns>DataSet nebo null.</returns>
		public DataSet GenerujData(object[] param)
		{
			if(param != null)
			{
				// The cast throws when param[0] is not an IVarianta, and a null element leads to
				// the errObjekt exception.
				IVarianta varianta = (IVarianta)param[0];
				if(varianta != null)
				{
					DataSet data = new DataSet();
					object[] pr = new object[5];
					pr[0] = ((IRstrom)varianta).KodVety;
					pr[1] = ((IRstrom)varianta).KodRStrom;
					// The fixed yyyyMMdd bounds cover every date, so no period filter applies.
					pr[2] = "19010101";
					pr[3] = "99991231";
					pr[4] = Convert.ToInt32(param[1]);
					string nzSEK;

					nzSEK = "usp__SES_Rekap_Pozastavek_2urovne";
					String[] nzev_1 = new String[3];
					nzev_1[0] = "zakazka";
					nzev_1[1] = "varianta";
					nzev_1[2] = "vypocty";
					data = VratDataSet(nzSEK, pr, nzev_1);

					if((data != null) && (data.Tables.Count > 0))
					{
						data = pridejFirmu(data);
					}
					data.AcceptChanges();
					return data;
				}
				else
				{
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
