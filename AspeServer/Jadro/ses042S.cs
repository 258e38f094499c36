/*
 * Returns quantity statement data from usp__SES_Vykaz_Vymer in one of two shapes chosen by
 * param[2]. Variant 1 sends fixed defaults and expects five result tables. Variants 2 to 4 share
 * one call that passes the variant number through and expects two more tables for ZP items and
 * details. Empty results and unknown variants give null, while param[1] or param[2] not being
 * Int32 raises AspeException.
 */
using System;
using System.Data;

namespace AspeServer.Jadro
{
    class ses042S : JednoduchaTrida, AspeServer.Interface.ITisk
    {
        public DataSet GenerujData(object[] param)
        {
            if (param != null && param.Length > 1 && param[1] is Int32 && param[2] is Int32)
            {
                Int32 zakazka = (Int32)param[1];
                Int32 varianta = (Int32)param[2];
                bool priceDilu = (bool)param[3];
                DataSet dt = new DataSet();
                switch (varianta)
                {
                    case 1: //výkaz výměr pro stat. dily
                        // param[3] is sent as 1 or 0, and the rest is fixed: -1 stands where
                        // variants 2 to 4 send a protocol key or param[4] and param[5], and false
                        // where they send param[6].
                        object[] p = { zakazka, priceDilu ? 1 : 0, -1, 1, -1, -1, false };
                        dt = VratDataSet("usp__SES_Vykaz_Vymer", p, new string[] { "Zakazka", "Varianta", "Objekty", "Stav_dily", "Polozky" });
                        if (dt != null && dt.Tables.Count > 0 && dt.Tables[0].Rows.Count != 0)
                        {
                            dt = pridejFirmu(dt);
                            dt.AcceptChanges();
                            return dt;
                        }
                        else
                            dt = null;
                        break;
                    case 2://výkaz výměr pro ZP
                    case 3://výkaz výměr pro ZP s výpisem jednotlivých položek
                    case 4://výkaz výměr pro DIO
                        // The third argument is the protocol's KodVety only when param[0] is a
                        // node of type ZjistovacProtokoly, which is then cast to
                        // ZjistovaciProtokol; any other node sends -1.
                        object[] p2 = { zakazka, priceDilu ? 1 : 0, ((AspeServer.Interface.IPrvek)param[0]).TypPrvku == AspeSdilene.Enums.TYP_UZLU.ZjistovacProtokoly ? ((ZjistovaciProtokol)param[0]).KodVety : -1, varianta, (int)param[4], (int)param[5], param[6] };
                        dt = VratDataSet("usp__SES_Vykaz_Vymer", p2, new string[] { "Zakazka", "Varianta", "Objekty", "Stav_dily", "Polozky", "PolozkyZP", "UdajeZP" });
                        if (dt != null && dt.Tables.Count > 0 && dt.Tables[0].Rows.Count != 0)
                        {
                            dt = pridejFirmu(dt);
                            dt.AcceptChanges();
                            return dt;
                        }
                        else
                            dt = null;
                        break;
                    default:
                        return null;
                }
            }
            else
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.ParametryProTiskNejsouOk, AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.ParametryProTiskNejsouOk));
            return null;
        }
    }
}
