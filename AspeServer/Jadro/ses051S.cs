/*
 * Calls the same usp__ses_dod_praci procedure as the variant-based report. Here the first
 * parameter is taken from param[0] unchanged, with no cast. param[1] and param[2] are applied only
 * when non-negative, and a null param returns the empty named DataSet.
 */
using System.Data;
using System.Data.SqlClient;
using AspeServer;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;

namespace AspeServer.Jadro
{
	class ses051S: JednoduchaTrida,ITisk
	{
        public DataSet GenerujData(object[] param)
        {
            DataSet data = new DataSet("tisk_DodavatelePoObjektech");
            if (param != null)
            {
                SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp__ses_dod_praci");
                // The value is assigned as given, so the caller must already supply what the
                // procedure's first parameter expects.
                pole[0].Value = param[0];
                if ((int)param[1] >= 0)
                    pole[1].Value = (int)param[1];
                if ((int)param[2] >= 0)
                    pole[2].Value = (int)param[2];

                data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp__ses_dod_praci", pole);

                this.pridejFirmu(data);
            }
            return data;
        }
	}
}
