/*
 * Gathers the arguments of usp_Kontrola_polozek_DZ for a variant, stage or building-part element
 * and returns its four tables: Varianta, Objekty, StavDily and PolozkyRozp. Slot 0 takes the
 * element's KodRStrom, and slots 1 and 2 turn ArrayLists of ints into SQL lists. Slots 3 to 5 pass
 * param[3] to param[5] through unchanged, and a null param gives null.
 */
using System;
using AspeServer.Interface;
using AspeSdilene;
using System.Data;
using System.Collections;
using AspeSdilene.Enums;
using System.Windows.Forms;
using AspeShared;
using ADHelper;

namespace AspeServer.Jadro
{
    class ses056S:JednoduchaTrida,ITisk
    {
        #region ITisk Members

        DataSet ITisk.GenerujData(object[] param)
        {
            object[] parameters = null;
            if (param != null)
            {
                parameters = new object[6];

                AspeServer.Interface.IPrvek prvek = param[0] as IPrvek;
                // Any other element type gives null without calling the procedure.
                switch (prvek.TypPrvku)
                {
                    case TYP_UZLU.VARIANTA:
                        parameters[0] = ((IVarianta)(prvek)).KodRStrom;
                        break;
                    case TYP_UZLU.ETAPA:
                        parameters[0] = ((IEtapa)(prvek)).KodRStrom;
                        break;
                    case TYP_UZLU.STAVEBNIDIL_PRO_ROZPOCET:
                        parameters[0] = ((IStavebniDil)(prvek)).KodRStrom;
                        break;
                    default:
                        return null;
                }

                SQLIntListCreator list = new SQLIntListCreator();
                // A DBNull list leaves its slot null; otherwise each int is added and the list
                // built by GetList is sent.
                if (param[1] != DBNull.Value)
                {
                    foreach (int item in ((System.Collections.ArrayList)param[1]))
                    {
                        list.AddValue(item);
                    }
                    parameters[1] = list.GetList();
                }
                SQLIntListCreator list1 = new SQLIntListCreator();
                if (param[2] != DBNull.Value)
                {
                    foreach (int item in ((System.Collections.ArrayList)param[2]))
                    {
                        list1.AddValue(item);
                    }
                    parameters[2] = list1.GetList();
                }
                parameters[3] = param[3];
                parameters[4] = param[4];
                parameters[5] = param[5];
                return VratDataSet("usp_Kontrola_polozek_DZ", parameters, new string[] { "Varianta", "Objekty", "StavDily", "PolozkyRozp"});
            }
            return null;
        }

        #endregion
    }
}
