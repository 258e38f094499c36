/*
 * Builds the work-category inventory print. An ArrayList of int codes in param[0] is turned into
 * one list value by SQLIntListCreator and passed as the procedure's only argument; a null param[0]
 * passes null instead.
 */
using System.Collections;
using System.Data;

using AspeSdilene;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Tisk SoupisKategoriePrace
    /// </summary>
    class ses100S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            DataSet dsTisk = null;
            object[] paramVetve = new object[1] { null };

            SQLIntListCreator creator = new SQLIntListCreator();
            if (param[0] != null)
            {
                // Each element must be a boxed int; any other type throws InvalidCastException in
                // the foreach.
                foreach (int kod in (ArrayList)param[0])
                {
                    creator.AddValue(kod);
                }
                paramVetve[0] = creator.GetList();
            }

            dsTisk = VratDataSet("usp__SES_SoupisKategoriePrace", paramVetve, new string[] 
                { "Zakazka", "PolAll", "PolZatr", "SUMKategorie", "SUMBezKat", "SUMVsechny", "Struktura", "Utvar" });

            if (dsTisk != null)
            {
                return dsTisk;
            }
            dsTisk = null;
            return dsTisk;
        }

        #endregion
    }
}
