/*
 * Builds print data for a list of constructions by phase. GenerujData passes the node to the
 * inherited zjistiZUtvaru and then adds company data. This class replaces zjistiZeStavby, which
 * merges one construction's row into ds with its state and unit turned into readable text.
 */
using System;
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using static AspeServer.SdileneObjekty;

namespace AspeServer.Jadro
{
    [ModifyAttribute("XY", "22.11.2004", TypUpravy.Upraveno, Popis = "server - Seznam staveb podle faze")]
    internal class ses015S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                IPrvek prvek = param[0] as IPrvek;
                if (prvek != null)
                {

                    DataSet ds = new DataSet();
                    ds = zjistiZUtvaru(prvek, ds);
                    ds = pridejFirmu(ds);

                    return ds;
                }
                else throw new AspeException(ErrorID.E_PARAM, ChyboveHlaseni(ErrorID.E_PARAM));
            }
            else throw new AspeException(ErrorID.E_PARAM, ChyboveHlaseni(ErrorID.E_PARAM));
        }

        /// <summary>
        /// Reads the construction's fields and adds typ_stav_text from the s__vyctove_typy
        /// description of the r_zakazky typ_stav value, which must be a byte. It also adds utvar,
        /// the c_utvary mark and name joined by " - ", with null parts treated as empty. The result
        /// is merged into ds.
        /// </summary>
        protected override DataSet zjistiZeStavby(IPrvek prvek, DataSet ds)
        {
            string[] sl = new string[] { "kod", "znacka", "nazev", "popis", "typ_stav", "k_provadi" };
            DataSet dsStavby = prvek.VratVlastnosti(sl);
            dsStavby.Tables[0].Columns.Add("typ_stav_text", typeof(System.String));
            string pom = "sloupec = 'typ_stav' and tabulka = 'r_zakazky' and hodnota = " + ((byte)dsStavby.Tables[0].Rows[0]["typ_stav"]).ToString();
            dsStavby.Tables[0].Rows[0]["typ_stav_text"] = (string)(string)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("popis", "s__vyctove_typy", pom);
            dsStavby.Tables[0].Columns.Add("utvar", typeof(System.String));
            dsStavby.Tables[0].Rows[0]["utvar"] = (string)(string)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select (RTRIM(isnull(znacka,'')) +' - '+ LTRIM(isnull(nazev,''))) as utvar from c_utvary where kod = " + dsStavby.Tables[0].Rows[0]["k_provadi"]);
            ds.Merge(dsStavby);

            return ds;
        }

        #endregion
    }
}
