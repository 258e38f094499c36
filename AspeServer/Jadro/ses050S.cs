/*
 * Returns the result of usp__ses_dod_praci in a named DataSet. The first parameter is the tree
 * code of the variant element in param[0]. The second and third parameters are set only when
 * param[1] and param[2] are non-negative. A null param returns the empty named set.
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
	class ses050S: JednoduchaTrida,ITisk
	{
        public DataSet GenerujData(object[] param)
        {
            DataSet data = new DataSet("tisk_DoadavatelePraci");
            if (param != null)
            {
                // param[0] must implement IPrvek, IVarianta and IRstrom, or one of the casts
                // throws.
                int k_strom = ((IRstrom)((IVarianta)(IPrvek)param[0])).KodVety;
                SqlParameter[] pole = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp__ses_dod_praci");
                pole[0].Value = k_strom;
                // A negative value leaves the parameter as VratStoredParams prepared it.
                if((int)param[1] >= 0)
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
