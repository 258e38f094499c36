using System;
using System.Data;
using System.Data.SqlClient;
using AspeServer;
using AspeServer.Interface;
using AspeSdilene;

/*************************************************
                      
 Kategorie: Datovy server
 Nazev Modulu: RenmeLin.ses032 

 Popis: Definuje metody modulu RenmeLin pro tisk kontroly faktur.

*************************************************/
namespace AspeServer.Jadro
{
	internal class ses032S:JednoduchaTrida, ITisk
	{
		#region ITisk Members
/// <summary>
/// Metoda vrací data pro tisky kontroly faktur.
/// </summary>
/// <param name="param">Parametry procedury(kód-fakturace, tisk_sluzby atd.).</param>
/// <returns>DataSet</returns>
		public DataSet GenerujData(object[] param)
		{
			DataSet data = new DataSet();

			string name = "usp_KontrolaFaTORLADOR";
			string[] nazev = new String[2];
			nazev[0] = "KontrolaFa";
			nazev[1] = "Faktury";

			data = VratDataSet(name, param, nazev);

			// The period of the g_param date as year followed by a two-digit month, for example
			// 2023 and 4 give "202304"; a null date gives blanks. The first row of the result is
			// expected to exist.
			string sqlms2 = "select  " +
				"isnull(ltrim(rtrim(str(year(datum_cds)))) + dbo.uf_padl(ltrim(rtrim(str(month" +
				"(datum_cds)))),2, '0'), '      ') obdobi_cds from " +
				"g_param";
	
			DataSet pomt = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlms2);
			pomt.Tables[0].TableName = "ObdobiCDS";
			data.Tables.Add(pomt.Tables[0].Copy());

			return pridejFirmu(data);
		}

		#endregion
	}
}
