/*
 * Builds the variant item check print. Duplicate items returned by
 * ZkontrolujNeboOdstranExistenciDuplicitnichPrvku(false) form a PolDupl table, which is added to
 * the tables from usp__SES_Kontrola_XC4_XDC along with company and plant data.
 */
using System.Data;

using AspeSdilene;
using AspeServer.Interface;


namespace AspeServer.Jadro
{
    /// <summary>
    /// Tisk kontroly polozek varianty
    /// </summary>
      class ses106S : JednoduchaTrida, ITisk
    {
          #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            DataSet dsTisk = null;
            object[] paramVetve = new object[1];
            IVarianta varianta = (IVarianta)param[0];
            paramVetve[0] = ((IRstrom)varianta).KodRStrom;
            DataTable dtPolZnNZDupl;

            dtPolZnNZDupl = varianta.ZkontrolujNeboOdstranExistenciDuplicitnichPrvku(false);
            // The table is named PolDupl before being copied in, so it can be found by that name
            // in the set.
            dtPolZnNZDupl.TableName = "PolDupl";
            dtPolZnNZDupl.Columns.Add("k_V", typeof(int));

            foreach (DataRow row in dtPolZnNZDupl.Rows)
            {
                // Every duplicate row carries the variant's KodRStrom in k_V.
                row["k_V"] = ((IRstrom)varianta).KodRStrom;
                // seq is trimmed at the end, each character with code 215 becomes ]/[, and the
                // whole value is bracketed, so a joined by that character to b reads [a]/[b].
                row["seq"] = "[" + row["seq"].ToString().TrimEnd().Replace(System.Convert.ToChar(215).ToString(), "]/[") + "]";
            }

            // AcceptChanges marks the edited rows as unchanged before the table is copied.
            dtPolZnNZDupl.AcceptChanges();

            dsTisk = VratDataSet("usp__SES_Kontrola_XC4_XDC", paramVetve, new string[] { "Zakazka", "Etapa","SD","PolZnNZ", "PolMJ" });

            dsTisk.Tables.Add(dtPolZnNZDupl.Copy());

            if (dsTisk != null)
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
