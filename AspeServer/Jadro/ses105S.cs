/*
 * Loads the financial recapitulation with categories 1 and 2 from usp__FRM_UdajeZakazka_FinRekap,
 * keyed by the variant's KodVety. It then writes two description columns into the first
 * Rekapitulace row and adds company and plant data.
 */
using System.Data;

using AspeSdilene;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Tisk FinRekapitulace kategorie1 a kategorie 2
    /// </summary>
    class ses105S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            DataSet dsTisk;
            object[] paramVetve = new object[1];
            IPrvek prvek = (IPrvek)param[0];
            paramVetve[0] = ((IVarianta)prvek).KodVety;
            dsTisk = VratDataSet("usp__FRM_UdajeZakazka_FinRekap", paramVetve, new string[] { "Rekapitulace", "Kategorie1", "Kategorie2" });
            // The added columns are string columns by default; Rekapitulace must have a row 0 or
            // the indexer throws.
            dsTisk.Tables["Rekapitulace"].Columns.Add("Zakazka");
            dsTisk.Tables["Rekapitulace"].Columns.Add("Varianta");
            // Zakazka receives the variant's own tree description and Varianta receives that of
            // its parent, cast to IZakazka.
            dsTisk.Tables["Rekapitulace"].Rows[0]["Zakazka"] = ((IVarianta)prvek).VratPopisDoStromu();
            dsTisk.Tables["Rekapitulace"].Rows[0]["Varianta"] = ((IZakazka)prvek.Parent).VratPopisDoStromu();
            pridejFirmu(dsTisk);
            pridejZavod(dsTisk, prvek);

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
