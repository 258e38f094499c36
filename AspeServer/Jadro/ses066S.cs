/*
 * Runs ses043S's GenerujData on the same param array, then passes that data set with param[9] as
 * an int to ZmenFirmu2 and returns it.
 */
using System.Data;
using AspeSdilene;
using AspeServer;
using AspeServer.Interface;


namespace AspeServer.Jadro
{
    /// <summary>
    /// Třída na export Tiskového kódu Hlášení závodu
    /// </summary>
    class ses066S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            DataSet ds_out = new DataSet();
            ds_out = ((ITisk)new ses043S()).GenerujData(param);
            ZmenFirmu2(ds_out, (int)param[9]);
            return (DataSet)ds_out;
        }

        #endregion
    }
}
