/*
 * Code-list module for delivery groups in c_skupiny_dod that enforces unique values before saving.
 * A group's znacka must not match another row. Its typ_zmeny must not match another row either,
 * when it is filled in. Each check is a count query in the database that throws AspeException with
 * a Czech message on a clash. Only then does the base class insert or update.
 */
using System;
using AspeServer.Interface;
using System.Data;
using System.Data.SqlClient;
using AspeServer;
using AspeSdilene;

namespace AspeServer.Jadro
{
    public class modulCiselnikSkupinyZBV : modulCiselnik, Interface.ImodulCiselnik
    {

        const MODULY _modul = MODULY.CisSkupinyZBV;

        public modulCiselnikSkupinyZBV() : base(_modul)
        {

            #region Definice nadřízeného ciselniku:
            _NazevTabulky = "c_skupiny_dod";

            _UzPrava = new string[]{"CIS_SkupDod", "CIS_SkupDod_del", "CIS_SkupDod_new",
                                    "CIS_SkupDod_edit"};
            #endregion

        }

        public override void UpdateVety(System.Data.DataSet ds_hodnoty)
        {
            // Only the first row's znacka is checked. Trailing spaces are trimmed and quotes
            // doubled. The condition kod<> excludes the record itself, so resaving an unchanged
            // znacka passes.
            if (Convert.ToInt32(modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select count(*) from c_skupiny_dod where (znacka = '" +
                     ds_hodnoty.Tables[0].Rows[0]["znacka"].ToString().TrimEnd().Replace("'", "''") + "' ) and kod<>" + Convert.ToInt32(ds_hodnoty.Tables[0].Rows[0]["kod"]))) > 0)
            {
                throw new AspeException(ErrorID.Database, "Skupina s touto značkou již v číselníku existuje.");
            }
         // This check runs when any row has a typ_zmeny, but it compares the first row's value.
         if (ds_hodnoty.Tables[0].Select("typ_zmeny is not null").Length > 0)
            { 
             if (Convert.ToInt32(modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select count(*) from c_skupiny_dod where (typ_zmeny = '" +
                     ds_hodnoty.Tables[0].Rows[0]["typ_zmeny"].ToString().TrimEnd().Replace("'", "''") + "') and kod<>" + Convert.ToInt32(ds_hodnoty.Tables[0].Rows[0]["kod"]))) > 0)
             {
                 throw new AspeException(ErrorID.Database, "Skupina s tímto typem změny již v číselníku existuje.");
             }
                // Both branches finish with the same base save once the checks have passed.
                base.UpdateVety(ds_hodnoty); 
            }
          else
            {
             base.UpdateVety(ds_hodnoty); 
            }
        }

        public override int ZalozNovouVetu(System.Data.DataSet ds_hodnoty)
        {
            // A new record has no kod to exclude, so any existing row with the same znacka rejects
            // the insert.
            if (Convert.ToInt32(modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select count(*) from c_skupiny_dod where (znacka = '" +
                     ds_hodnoty.Tables[0].Rows[0]["znacka"].ToString().TrimEnd().Replace("'", "''") + "' )")) > 0)
            {
                throw new AspeException(ErrorID.Database, "Skupina s touto značkou již v číselníku existuje.");
            }
            // As in UpdateVety, typ_zmeny is checked only when it is filled in, with no
            // self-exclusion.
            if (ds_hodnoty.Tables[0].Select("typ_zmeny is not null").Length > 0)
            { 
                if (Convert.ToInt32(modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select count(*) from c_skupiny_dod where (typ_zmeny = '" +
                     ds_hodnoty.Tables[0].Rows[0]["typ_zmeny"].ToString().TrimEnd().Replace("'", "''") + "')")) > 0)
                {
                    throw new AspeException(ErrorID.Database, "Skupina s tímto typem změny již v číselníku existuje.");
                }
            return base.ZalozNovouVetu(ds_hodnoty); 
            }
         else
            {
             return base.ZalozNovouVetu(ds_hodnoty); 
            }
        }

    }
}
