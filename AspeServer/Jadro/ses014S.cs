/*
 * Builds print data for one budget item with a calculation formula. The item's kod drives
 * usp_TiskRoz, whose first seven result tables are named here. zjistiPolKV then adds data built
 * from the Polozky rows and the code list in param[1], and pridejFirmu adds company data.
 */
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using static AspeServer.SdileneObjekty;

namespace AspeServer.Jadro
{
    [ModifyAttribute("XY", "19.11.2004", TypUpravy.Upraveno, Popis = "server - Položka rozpočtu s kalkulačním vzorcem")]
    [ModifyAttribute("XY", "3.1.2005", TypUpravy.Zmeneno, Popis = "oprava chyb pri zobrazovani vysledku kvuli vazanym polozkam")]
    internal class ses014S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                IPrvek infoProlozka = param[0] as IPrvek;
                if (infoProlozka != null)
                {
                    DataSet infoData = infoProlozka.VratVlastnosti(new string[] { "kod" });
                    // usp_TiskRoz gets three arguments here: the item key, 1 and null.
                    object[] paramProSP = new object[3]; paramProSP[0] = (int)infoData.Tables[0].Rows[0]["kod"]; paramProSP[1] = 1; paramProSP[2] = null;
                    string spName = "usp_TiskRoz";

                    string[] tableNames = new string[9] { "Zakazka", "Varianta", "Objekty", "KryciListy", "StavebniDily", "Polozky", "Soucty", null, null };


                    infoData = VratDataSet(spName, paramProSP, tableNames);
                    DataSet newData = new DataSet();
                    // param[1] must be an int[]. The returned data set is merged into infoData by
                    // table name.
                    newData = zjistiPolKV(infoData.Tables["Polozky"], (int[])param[1]);
                    infoData.Merge(newData);
                    infoData = pridejFirmu(infoData);
                    return infoData;
                }
                else throw new AspeException(ErrorID.E_PARAM, ChyboveHlaseni(ErrorID.E_PARAM));
            }
            else throw new AspeException(ErrorID.E_PARAM, ChyboveHlaseni(ErrorID.E_PARAM));
        }

        #endregion
    }
}
