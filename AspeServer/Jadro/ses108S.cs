/*
 * Loads the second version of the changed-activities print. It climbs from param[0] to the nearest
 * VARIANTASDR node or the root, then passes the codes from param[1] as one list value and that
 * variant's KodVety to usp__SES_SZTiskovka1. It returns the thirteen named tables with company and
 * plant data, or null.
 */
using System.Data;
using System.Collections;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Tisk zmenenych aktivit V2
    /// </summary>
    class ses108S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            DataSet dsTisk = null;
            object[] paramVetve = new object[2];

            IPrvek prvek = (IPrvek)param[0];
            while (prvek.Parent != null && prvek.TypPrvku != TYP_UZLU.VARIANTASDR)
            {
                prvek = prvek.Parent;
            }
            IVarianta varianta = (IVarianta)prvek;
            paramVetve[0] = ((IRstrom)varianta).KodRStrom;

            SQLIntListCreator creator = new SQLIntListCreator();
            // Here param[1] is an ArrayList whose items must be boxed ints, unlike the int array
            // used by the quantity breakdown print.
            foreach (int kod in (ArrayList)param[1])
            {
                creator.AddValue(kod);
            }
            paramVetve[0] = creator.GetList();
            // The second argument is the variant's KodVety, not its KodRStrom.
            paramVetve[1] = ((IRstrom)varianta).KodVety;

            dsTisk = VratDataSet("usp__SES_SZTiskovka1", paramVetve, 
                new string[] { "Zakazka", "Zmeny", "Dodatky", "UdajeHlavicka", "Skupiny", "DodatkyUdaje", "ZmenyTypy", 
                "PolozkyVicePrace", "PolozkyMenePrace", "SkupinyZmen","PolozkyVsechny", "SkupinyAll", "DZ" });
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
