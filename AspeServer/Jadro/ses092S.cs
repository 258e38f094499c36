/*
 * Runs a stored procedure twice for the selected variant and returns the first result with firm
 * and plant data added, or null when param is null, param[0] is not an IPrvek or the first table
 * of that result is empty.
 */
using AspeSdilene.Enums;
using AspeServer.Interface;
using System;
using System.Data;

namespace AspeServer.Jadro;

internal class ses092S : JednoduchaTrida, ITisk
{
    public DataSet GenerujData(object[] param)
    {
        if (param != null)
        {
            IPrvek k = param[0] as IPrvek;
            if (k != null)
            {
                var dataSet = new DataSet();
                int type = (int)param[1];
                // param[0] is read through IVarianta whatever its node type; param[4] goes through
                // Convert.ToInt32 and param[1] is unboxed as int.
                object[] spParams = new object[5]
                {
                    Convert.ToInt32(param[4]),
                    param[2],
                    param[3],
                    ((IRstrom)(IVarianta)param[0]).KodVety,
                    type
                };

                var tableNames = new string[6] { "Zakazka", "Varianta", "investor", "prohlaseni", "faze_ZP", "InvOpr" };
                var spName = "dbo.usp_SES_Cerpani_FENMEREN";
                
                DataSet mainDataSet = VratDataSet(spName, spParams, tableNames, 1200);
                // The second call differs only by a 0 in the first position; its result is not
                // kept, so mainDataSet is the only data returned.
                spParams[0] = 0;
                VratDataSet(spName, spParams, tableNames, 1200);

                if (mainDataSet != null && mainDataSet.Tables.Count > 0 && mainDataSet.Tables[0].Rows.Count != 0)
                {
                    mainDataSet = pridejFirmu(mainDataSet);
                    mainDataSet = pridejZavod(mainDataSet, k);
                    mainDataSet.AcceptChanges();
                    return mainDataSet;
                }
                return null;
            }
        }
        return null;
    }
}
