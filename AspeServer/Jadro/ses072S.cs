/*
 * Builds the dataset for an XLS overview of categorised work in changes. GenerujData checks that
 * param[0] is an IPrvek and looks up the variant node for the record key in param[2]. It then runs
 * one stored procedure through VratDataSet with that node and a flag, and names its three result
 * sets. Choices other than 6, and a first table with no rows, give null.
 */
using System.Data;
using AspeSdilene;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    class ses072S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        /// <summary>
        /// Only choice 6 returns data; choice 7 gives null.
        /// </summary>
        public DataSet GenerujData(object[] param)
        {
            if (param != null && param[0] is IPrvek)
            {
                DataSet out_data = new DataSet();
                int varianta = (int)param[1];
                // The key is an int concatenated into the SQL text. The unboxing cast expects the
                // query to return an int. This lookup runs before the switch, so it also runs for
                // choice 7.
                int Kod_Var = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu
                    ("select top 1 kod from r_strom where k_typ_uzlu=11 and k_vety = " + (int)param[2]);

                switch (varianta)
                {
                    case 6://PRehled zmen
                        object[] prms = new object[2];
						prms[0] = Kod_Var;

                        // A missing param[4] makes the fifth flag false, so older callers with
                        // four parameters still work.
                        if (param.Length > 4)
                        {
                            prms[1] = param[4];
                        }
                        else
                        {
                            prms[1] = false;
                        }

                        string procname = "usp__SES_Prehled_Kategorizace_praci_ve_Zmenach";
                        // Names are given to the result sets in the order the procedure returns
                        // them, so XLS_stavba is the first table and the one the row check reads.
                        string[] tablesName = new string[] { "XLS_stavba", "XLS_hlavicka", "XLS_vypocty" };
                        out_data = VratDataSet(procname, prms, tablesName);
                        // Tables[0] is read without a count check, so an empty result set throws.
                        if (out_data != null && out_data.Tables[0].Rows.Count > 0)
                        {
							out_data.AcceptChanges();
                            return out_data;
                        }
                        else
                        {
                            out_data = null;
                            return out_data;
                        }
                    case 7://prehled zmen rekapitulace
						out_data = null;
						return out_data;
                    default:
                        break;
                }
            }
            else
            {
                // Reached when param is null or param[0] is not an IPrvek.
                throw new AspeSdilene.AspeException(ErrorID.NepovolenyVstup, SdileneObjekty.ChyboveHlaseni(ErrorID.NepovolenyVstup));
            }
            return null;
        }

        #endregion
    }
}
