/*
 * Resolves the r_strom code of node type 11 for param[3], runs one stored procedure with values
 * taken from param, and returns its result even when empty or null; firm data is added only when
 * the first table has rows.
 */
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Data;

namespace AspeServer.Jadro;

internal class ses091S : JednoduchaTrida, ITisk
{
    public DataSet GenerujData(object[] param)
    {
        var dataSet = new DataSet();
        bool jenPrikazem = (bool)param[1];
        bool rekapitulace = (bool)param[2];
        int isDodat = (int)param[3];
        string datum = param[5].ToString();
        string datum_vystavil = param[6].ToString();
        bool sVolanim = (bool)param[8];
        int type = (int)param[13];
        // param[3] is unboxed to int before it enters the SQL text, and the query result is
        // unboxed to int as well.
        int kod = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu=11 and k_vety = " + (int)param[3]);

        // Both flags reach the procedure as false, whatever param[1] and param[2] held.
        jenPrikazem = false;
        rekapitulace = false;

        object[] spParams = new object[8]
        {
            kod,
            sVolanim,
            jenPrikazem,
            rekapitulace,
            datum,
            datum_vystavil,
            type,
            'N'
        };

        string spName = "usp__SES_Rekap_Cerpani_FENMEREN";
        string[] tableNames = new string[6] { "Zakazka", "Varianta", "Objekty", "InvO", "CerpDo", "CerpVObd" };

        var data = VratDataSet(spName, spParams, tableNames);

        if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count != 0)
        {
            data = pridejFirmu(data);

        }
        return data;
    }
}
