/*
 * Loads the per-construction-part quantity breakdown for an association. It climbs from param[0]
 * to the nearest VARIANTASDR node or the root, then sends the int codes from param[1] as a list,
 * that variant's KodRStrom and the flag from param[2] to usp__SES_SdruzeniRozpisMnozstvi. The
 * result comes back with company and plant data, or null when no tables return.
 */
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;


namespace AspeServer.Jadro
{
    /// <summary>
    /// Tisk pro sdruzene - Rozpis mnozstvi pro SD
    /// </summary>
    class ses107S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            DataSet dsTisk = null;
            object[] paramVetve = new object[3];

            IPrvek prvek = (IPrvek)param[0];
            // The loop stops at the first VARIANTASDR ancestor or at a node without a parent; that
            // node must be an IVarianta or the next cast throws.
            while (prvek.Parent != null && prvek.TypPrvku != TYP_UZLU.VARIANTASDR)
            {
                prvek = prvek.Parent;
            }
            IVarianta varianta = (IVarianta)prvek;
            paramVetve[0] = ((IRstrom)varianta).KodRStrom;

            SQLIntListCreator creator = new SQLIntListCreator();

			// param[1] must be an int array.
			foreach (int kod in (int[])param[1])
            {
                creator.AddValue(kod);
            }
            paramVetve[0] = creator.GetList();
            paramVetve[1] = ((IRstrom)varianta).KodRStrom;
            paramVetve[2] = (bool)param[2];

            dsTisk = VratDataSet("usp__SES_SdruzeniRozpisMnozstvi", paramVetve, new string[] { "Zakazka", "Clenove", "Objekty", "SD", "Dodatky", "Polozky", "PolDod", "CerpaniPuv", "CerpaniDod", "Rozpis" });
            // A data set without tables is treated like null.
            if (dsTisk != null && dsTisk.Tables.Count > 0)
            {
                pridejFirmu(dsTisk);
                pridejZavod(dsTisk, varianta);
                return dsTisk;
            }

            dsTisk = null;
            return dsTisk;
        }
        #endregion
    }
}
