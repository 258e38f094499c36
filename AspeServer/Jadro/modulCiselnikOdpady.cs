/*
 * Code-list module for c_odpady that rejects any waste record without a unit of measure. Both
 * insert and update check the first table for a null k_mj. They throw AspeException with the
 * strNezadanaMJ text before the base class writes anything.
 */
using System.Data;

using AspeServer.Interface;
using AspeServer;
using AspeSdilene;
using NLog;

namespace AspeServer.Jadro
{
    public class modulCiselnikOdpady : modulCiselnik, ImodulCiselnik
    {

        const MODULY _modul = MODULY.CisOdpady;

        public modulCiselnikOdpady() : base(_modul)
        {

            #region Definice nadřízeného ciselniku:
            _NazevTabulky = "c_odpady";

            _UzPrava = new string[]{"CIS_ODPADY", "CIS_ODPADY_del", "CIS_ODPADY_new",
                                    "CIS_ODPADY_edit"};
            #endregion

        }

        public override void UpdateVety(DataSet ds_hodnoty)
        {
            // The filter checks every row, not only the first. One missing unit rejects the whole
            // DataSet.
            if (ds_hodnoty.Tables[0].Select("k_mj is null").Length > 0)
                throw new AspeException(ErrorID.Database, StringResource.LoadString("strNezadanaMJ"));
            base.UpdateVety(ds_hodnoty);
        }

        public override int ZalozNovouVetu(System.Data.DataSet ds_hodnoty)
        {
            if (ds_hodnoty.Tables[0].Select("k_mj is null").Length > 0)
                throw new AspeException(ErrorID.Database, StringResource.LoadString("strNezadanaMJ"));
            return base.ZalozNovouVetu(ds_hodnoty);
        }



    }
}
