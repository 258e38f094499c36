/*
 * Builds the data for one of four recapitulation reports chosen by param[2]. Each branch packs a
 * different argument array for its stored procedure, which VratDataSet runs, naming the result
 * tables from the given list. A non-empty first table gets company data through pridejFirmu, has
 * its changes accepted and is returned. An empty or null result, or an unknown variant, yields
 * null, and parameters that fail the initial check raise AspeException instead.
 */
using System;
using System.Data;

namespace AspeServer.Jadro
{
    class ses033S : JednoduchaTrida, AspeServer.Interface.ITisk
    {
        public DataSet GenerujData(object[] param)
        {
            // Requires more than 13 elements with param[1] boxed as Int32; the unboxing casts
            // below still throw InvalidCastException if any other slot holds another type, e.g. a
            // boxed long in param[9].
            if (param != null && param.Length > 13 && param[1] is Int32)
            {
                Int32 zakazka = (Int32)param[1];
                Int32 varianta = (Int32)param[2];
                string datumOd = param[3].ToString();
                string datumDo = param[4].ToString();
                string zahrnutDf = param[5].ToString();
                Decimal dfCislo = (Decimal)param[6];
                Int32 vypocet = (Int32)param[7];
                Int32 zaokrouhl = (Int32)param[8];
                Int32 rok_from = (Int32)param[9];
                Int32 rok_to = (Int32)param[10];
                Int32 rok = (Int32)param[11];
                Int32 mesic = (Int32)param[12];
                Int32 IdEvent = (Int32)param[13];
                DataSet dt = new DataSet();
                switch (varianta)
                {
                    case 1: //rekap po složkách
                        // The period key is the year padded to four digits followed by the month
                        // padded to two, so rok 12 and mesic 3 give "001203".
                        string obd = rok.ToString().PadLeft(4, '0') + mesic.ToString().PadLeft(2, '0');
                        // The DF number is sent only when param[5] reads exactly "true" (a
                        // case-sensitive string comparison); otherwise a double zero goes in its
                        // place.
                        object[] p = { zakazka, obd, (zahrnutDf == "true") ? (object)dfCislo : 0d, zaokrouhl, vypocet, IdEvent, 'N' };
                        dt = VratDataSet("usp__SES_Rekap_Precerp_Pol", p, new string[] { "Zakazka", "Varianta", "Vypocet" });
                        if (dt != null && dt.Tables[0].Rows.Count != 0)
                        {
                            dt = pridejFirmu(dt);
                            dt.AcceptChanges();
                            return dt;
                        }
                        else
                            dt = null;
                        // An empty result falls through to the final return null rather than
                        // raising an error.
                        break;
                    case 2: //rekap po částech položek
                        // Uses param[0] as an IVarianta for its KodVety and reads param[14] and
                        // param[15] as ints, so those slots must hold boxed Int32 values.
                        object[] pr = { ((AspeServer.Interface.IVarianta)param[0]).KodVety, vypocet, (int)param[14], (int)param[15] };
                        dt = VratDataSet("usp__SES_Rekap_Nedocerp_Pol", pr, new string[] { "Vypocet", "Dodatky", "SD", "OBJEKTY", "Varianta", "Zakazka" });
                        if (dt != null && dt.Tables[0].Rows.Count != 0)
                        {
                            dt = pridejFirmu(dt);
                            dt.AcceptChanges();
                            return dt;
                        }
                        else
                            dt = null;
                        break;
                    case 3: //Kontrola plnění TDS
                        string obd1 = rok.ToString().PadLeft(4, '0') + mesic.ToString().PadLeft(2, '0');
                        object[] prtds = { ((AspeServer.Interface.IVarianta)param[0]).KodVety, obd1 };
                        dt = VratDataSet("usp__SES_KontrolaPrecerpaniTDS", prtds,
                            new string[] { "Zakazka", "Objekty", "SD", "Polozky", null, null });
                        if (dt != null && dt.Tables[0].Rows.Count != 0)
                        {
                            dt = pridejFirmu(dt);
                            dt.AcceptChanges();
                            return dt;
                        }
                        else
                            dt = null;
                        break;
                    case 4: //Rozlišení splatné a nesplatné části položky
                        string obd2 = rok.ToString().PadLeft(4, '0') + mesic.ToString().PadLeft(2, '0');
                        object[] pr4 = { zakazka, vypocet, 'N' };
                        // Only the job, the calculation and the 'N' flag reach this procedure.
                        dt = VratDataSet("usp__SES_Rekap_Precerp_PolRozliseniZapocitatelne", pr4, new string[] { "Zakazka", "Varianta", "Vypocet", });
                        if (dt != null && dt.Tables[0].Rows.Count != 0)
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
