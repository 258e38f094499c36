/*
 * Builds a print DataSet of KV types. The kod_OC_NC table holds every c_kv_typy row with typ_pkv 1
 * or 2. When param[0] is a non-empty ArrayList of kod values, a druh_a_typ table with each
 * selected type's mark and the descriptions of its typ_ciselniku and typ_pkv is merged in.
 */
using System;
using System.Data;

using AspeSdilene;
using AspeSdilene.Enums;

using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// tisk nekumulovanych cen pro variantu nebo vybrane cinnosti
    /// </summary>
    [ModifyAttribute("JD", @"6.6.2005", TypUpravy.Optimization)]
    class ses020S : JednoduchaTrida, ITisk
    {
        public System.Data.DataSet GenerujData(Object[] param)
        {
            string sql = "select * from c_kv_typy where typ_pkv = 1 or typ_pkv = 2";
            DataSet ds = AspeTabulky.ProvedPrikazVracejiciData(sql);
            ds.Tables[0].TableName = "kod_OC_NC";

            // Any other param, including null or an empty list, returns only kod_OC_NC.
            if (param != null && param.Length != 0 && param[0] is System.Collections.ArrayList && (param[0] as System.Collections.ArrayList).Count > 0)
            {
                string where = "";
                sql = "";

                // Each entry must be an Int32 or the foreach cast throws; a list of 3 and 7 gives
                // the condition ( ct.kod =3 or ct.kod =7).
                foreach (Int32 i in (param[0] as System.Collections.ArrayList))
                {
                    if (where == "")
                    {
                        where += " ct.kod =" + i;
                    }
                    else
                    {
                        where += " or ct.kod =" + i;
                    }
                }
                where = "(" + where + ")";
                // Both description joins are also filtered in the where clause, so a type with no
                // matching description in either join is left out.
                sql = "select ct.kod as kod,ct.znacka as znacka,vt1.popis as druh, vt2.popis as typ from c_kv_typy ct left join s__vyctove_typy vt1 on vt1.hodnota = ct.typ_ciselniku left join s__vyctove_typy vt2 on vt2.hodnota = ct.typ_pkv where vt1.tabulka = 'c_kv_typy' and vt1.sloupec = 'typ_ciselniku' and vt2.tabulka = 'c_kv_typy' and vt2.sloupec = 'typ_pkv' and " + where;

                DataSet dsCinnosti = AspeTabulky.ProvedPrikazVracejiciData(sql);
                dsCinnosti.Tables[0].TableName = "druh_a_typ";
                ds.Merge(dsCinnosti.Tables["druh_a_typ"]);
            }
            ds = pridejFirmu(ds);
            return ds;
        }

    }
}
