/*
 * Passes param[0] as the only argument of a stored procedure returning four named tables, adds
 * firm data and accepts changes, or returns null when the query returns null.
 */
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Data;

namespace AspeServer.Jadro;

internal class ses090S : JednoduchaTrida, ITisk
{
    public DataSet GenerujData(object[] param)
    {
        object[] spParams = new object[1];
        spParams[0] = param[0];
        var tn = new string[4] { "Zatrideni", "Stavba", "Kraj", "Okres" };
        var data = VratDataSet("usp__112_ZarazovaciProtokol", spParams, tn);
        if (data != null)
        {
            data = pridejFirmu(data);
            data.AcceptChanges();
            return data;
        }
        return null;
    }
}
