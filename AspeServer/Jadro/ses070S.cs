/*
 * Returns the data from usp__SES_TELDAREL_ZaznamNezarZmen for the variant code in param[1] when
 * param[0] is 1. Any other value of param[0] gives null, and a null param array raises an
 * AspeException with NepovolenyVstup.
 */
using System.Data;
using AspeSdilene;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    class ses070S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                int varianta = (int)param[0];
                int kodVarianty = (int)param[1];
                DataSet out_data = new DataSet();

                if (varianta == 1)
                {
                    // The procedure's second parameter is always null here.
                    object[] prms = new object[] { kodVarianty, null };
                    string procname = "usp__SES_TELDAREL_ZaznamNezarZmen";
                    string[] tablesName = new string[] { "dodatky", "objekty", "zakazka" };
                    out_data = VratDataSet(procname, prms, tablesName);
                    // The result counts only when Tables[1], objekty, has rows; it is then passed
                    // to pridejFirmu after AcceptChanges.
                    if (out_data != null && out_data.Tables.Count > 0 && out_data.Tables[1].Rows.Count > 0)
                    {
                        out_data.AcceptChanges();
						out_data = pridejFirmu(out_data);
                        return out_data;
                    }
                    else
                    {
                        out_data = null;
                        return out_data;
                    }
                
                }
                
            }
            else
            {
                throw new AspeSdilene.AspeException(ErrorID.NepovolenyVstup, SdileneObjekty.ChyboveHlaseni(ErrorID.NepovolenyVstup));
            }
            return null;
        }

        #endregion
    }
}
