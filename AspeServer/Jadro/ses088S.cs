/*
 * Runs a stored procedure for the tree code of the selected variant or stage and a list of ints,
 * then adds firm and plant data to the four named tables; null comes back when the query returns
 * null.
 */
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Data;

namespace AspeServer.Jadro;

internal class ses088S : JednoduchaTrida, ITisk
{
    public DataSet GenerujData(object[] param)
    {
        object[] spParams = new object[2];
        IPrvek o = (IPrvek)param[0];
        // Every node type other than VARIANTA is read through IEtapa.
        spParams[0] = (o.TypPrvku == TYP_UZLU.VARIANTA) ? ((IRstrom)(IVarianta)param[0]).KodRStrom : ((IRstrom)(IEtapa)param[0]).KodRStrom;
        var intListCreator = new SQLIntListCreator();
        var array = (System.Collections.ArrayList)param[1];
        // Each ArrayList element is unboxed to int, so the list may hold only boxed ints.
        foreach (int item in array)
        {
            intListCreator.AddValue(item);
        }
        spParams[1] = intListCreator.GetList();
        var tn = new string[4] { "Stavba", "Skupiny", "Dodatky", "Popisy" };
        var data = VratDataSet("usp__SES_PrehledZmen_SkupinyZatrideni", spParams, tn);
        if (data != null)
        {
            data = pridejFirmu(data);
            data = pridejZavod(data, o);
            data.AcceptChanges();
            return data;
        }
        return null;
    }
}
