/*
 * Runs a stored procedure with three values passed through, a list built from an int array and a
 * fifth value, and returns the three named tables with firm data added, or null.
 */
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Data;

namespace AspeServer.Jadro;

internal class ses089S : JednoduchaTrida, ITisk
{
    private System.Collections.SortedList toSort;

    public DataSet GenerujData(object[] param)
    {
        object[] spParams = new object[5];
        string spName = "usp_SES_tm_naklady_obd";
        string[] tableNames = new string[2];
        var intListCreator = new SQLIntListCreator();
        int[] array = (int[])param[3];
        foreach (int item in array)
        {
            intListCreator.AddValue(item);
        }
        spParams[0] = param[0];
        spParams[1] = param[1];
        spParams[2] = param[2];
        // param[3] must be an int[]; SQLIntListCreator packs its values into the single argument
        // at position 3.
        spParams[3] = intListCreator.GetList();
        spParams[4] = param[4];
        DataSet dataSet = VratDataSet(spName, spParams, new string[3] { "PLAN_NAKLADU_V_OBDOBI", "STAVBA", "CINNOST" });
        // An empty first table yields null, just as a null result does.
        if (dataSet != null && dataSet.Tables[0].Rows.Count != 0)
        {
            dataSet = pridejFirmu(dataSet);
            dataSet.AcceptChanges();
            return dataSet;
        }
        return null;
    }
}
