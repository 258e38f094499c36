/*
 * Returns one of two construction recapitulation reports chosen by param[2]: variant 1 runs
 * usp__SES_Rekap_Stavby_po_OBJ for the job in param[1], and variant 2 runs
 * usp__SES_RekapValorizace_682. A result counts only when it has at least one table and its first
 * table has rows. Then company data is added, changes are accepted and the result is returned.
 * Empty results and other variants give null, and a failed parameter check raises AspeException.
 */
using System;
using System.Data;

namespace AspeServer.Jadro
{
	class ses039S : JednoduchaTrida, AspeServer.Interface.ITisk
    {
        public DataSet GenerujData(object[] param)
        {
            if (param != null && param.Length > 2 && param[1] is Int32)
            {
                Int32 zakazka = (Int32)param[1];
                Int32 varianta = (Int32)param[2];
                bool eurem = (bool)param[3];
                DataSet dt = new DataSet();
                switch (varianta)
                {
                    case 1: //rekap po objektech později doplnil kód podle potřeby je možné to předělat na výběr kódu
                        // Only the job number is supplied; the other four procedure arguments are
                        // passed as null.
                        object[] p = { zakazka, null, null, null, null };
                        dt = VratDataSet("usp__SES_Rekap_Stavby_po_OBJ", p, new string[] { "Zakazka", "Varianta", "Vypocet" });
                        // The table count check keeps an empty DataSet from throwing on Tables[0].
                        if (dt != null && dt.Tables.Count > 0 && dt.Tables[0].Rows.Count != 0)
                        {
                            dt = pridejFirmu(dt);
                            dt.AcceptChanges();
                            return dt;
                        }
                        else
                            dt = null;
                        break;
                    case 2: //Rekapitulace valorizace 682
                        object[] p2 = { zakazka };
                        dt = VratDataSet("usp__SES_RekapValorizace_682", p2, new string[] { "Vypocet", "Zakazka", "Varianta","Roky" });
                        if (dt != null && dt.Tables.Count > 0 && dt.Tables[0].Rows.Count != 0)
                        {
                            dt = pridejFirmu(dt);
                            dt.AcceptChanges();
                            return dt;
                        }
                        else
                            dt = null;
                        break;
                

                    default: return null;
                }
            }
            else
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.ParametryProTiskNejsouOk, AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.ParametryProTiskNejsouOk));
            return null;
        }
	}
}
