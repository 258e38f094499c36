/*
 * Builds the production costing data from usp__SES_Vyrobni_kalkulace when param[1] is 0, mapping
 * fourteen positions of param onto the procedure's parameters; other values give null. A null
 * param, or a param[0] that is not an IPrvek (such as the int[] the existing note mentions),
 * raises an AspeException with NepovolenyVstup.
 */
using System.Data;
using AspeSdilene;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    class ses076S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            if (param != null && param[0] is IPrvek)//pokud se vytiskne nad stavbou, tak je param[0] int[]{0,1}  
            {
                int varianta = (int)param[1];
                DataSet out_data = new DataSet();
                switch (varianta)
                {
                    case 0://kategorizovane
                        // Slot order does not follow param order: for example, param[11] goes to
                        // slot 0, param[13] to slot 8 and param[10] to slot 9. Both arrays must
                        // therefore be changed together when a parameter is added.
                        object[] prms = new object[14];
                        prms[0] = (int)param[11];//KodFiltruParametru
                        prms[1] = (int)param[12];//stejnyRozsahCasoveOsy
                        SQLIntListCreator sql_list_obj = new SQLIntListCreator();
                        // A null param[4] leaves slot 2 null; otherwise param[4] must be an int[].
                        if (param[4] != null)
                        {
                            foreach (int item in (int[])param[4])
                            {
                                sql_list_obj.AddValue(item);
                            }
                            prms[2] = sql_list_obj.GetList(); //pole tisknutych etap
                        }
                        prms[3] = (int)param[5];//tisknout vždy dodavatelské položky
                        prms[4] = (int)param[6];//tisknout i bez etap
                        prms[5] = (int)param[7];//zobrazit kategorie "BE"
                        prms[6] = (int)param[8];//zobrazit kategorie "BE"
                        prms[7] = (int)param[9];//zobrazit kategorie "BE"
                        prms[8] = (int)param[13];//tisknout navazujici
                        prms[9] = (int)param[10];//stejny rozsah casove osy
                        // Slots 10 and 13 unbox bool directly, so those params must be boxed
                        // bools; slots 11 and 12 pass param[15] and param[16] as they are.
                        prms[10] = (bool)param[14];//tisknout TF
                        prms[11] = param[15];//od
                        prms[12] = param[16];//do
                        prms[13] = (bool)param[17];//bere FAZproceAsoucet
                        string[] tablesName = new string[] { "Zakazka", "Varianta", "Objekty", "StavebniDily", "Polozky", "Celkem" };
                        string procedura = "usp__SES_Vyrobni_kalkulace";
                        out_data = VratDataSet(procedura, prms, tablesName);
                        // Success is judged on Tables[1], Varianta.
                        if (out_data != null && out_data.Tables.Count > 0 && out_data.Tables[1].Rows.Count > 0)
                        {
                            out_data.AcceptChanges();
                            return out_data;
                        }
                        else
                        {
                            out_data = null;
                            return out_data;
                        }
                    default:
                        break;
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
