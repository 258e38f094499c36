/*
 * Builds a dataset for a job and its variants: one Zakazka row with the job's znacka and nazev
 * from r_zakazky, and one Varianty row per variant child with its codes, its prices in two
 * currency forms and its currency znacka.
 */
using System;
using System.Data;

using AspeShared;
using AspeServer.Interface;

using AspeSdilene;
using AspeSdilene.Enums;



namespace AspeServer.Jadro
{
    /// <summary>
    /// Summary description for ses011.
    /// </summary>
    [Modify("AB", "1.11.2004", TypUpravy.Soubor, Popis = "server - Rekapitulace stavby")]
    [Modify("AB", "1.11.2004", TypUpravy.Metoda, Popis = "server - jine naplneni tabulky s variantami")]
    internal class ses011S: JednoduchaTrida,ITisk
    {
        /// <summary>
        /// param[0] must be an IPrvek; anything else, or a null param, raises errInvalidPars.
        /// </summary>
        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                IPrvek zakazka = param[0] as IPrvek;

                if (zakazka != null)
                {
                    DataSet dsRet = new DataSet();
                    // The job's kod is read through VratVlastnosti and used to filter r_zakazky.
                    DataSet tmp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky", new string[] { "znacka", "nazev" }, "kod = " + (int)zakazka.VratVlastnosti(new string[] { "kod" }).Tables[0].Rows[0]["kod"]);
                    tmp.Tables[0].TableName = "Zakazka";
                    dsRet.Merge(tmp);
                    IIterator ii = zakazka.CreateChildIterator(TYP_UZLU.tuVARIANTA);
                    ii.Reset();
                    if (ii != null)
                    {
                        for (int j = 0; j < ii.Count; j = checked(j + 1))
                        {
                            IPrvek ipol = ii.CurrentItem();

                            // Each variant yields a one-row table named Varianty; since every such
                            // table has the same name and columns, Merge appends its row to the
                            // Varianty table of dsRet.
                            DataSet tab = ipol.VratVlastnosti(new string[] { "kod", "znacka", "nazev", "k_mena" });
                            tab.Tables[0].TableName = "Varianty";

                            // Price columns are added to that one-row table and filled from the
                            // first row of VratCenyVarianty, which must return at least one row.
                            DataTable ipomDs = ((IVarianta)ipol).VratCenyVarianty();
                            tab.Tables[0].Columns.Add("oc_kc", typeof(Decimal));
                            tab.Tables[0].Rows[0]["oc_kc"] = ipomDs.Rows[0]["oc_kc"];
                            tab.Tables[0].Columns.Add("dph_kc", typeof(Decimal));
                            tab.Tables[0].Rows[0]["dph_kc"] = ipomDs.Rows[0]["dph_kc"];
                            tab.Tables[0].Columns.Add("oc_s_dph_kc", typeof(Decimal));
                            tab.Tables[0].Rows[0]["oc_s_dph_kc"] = ipomDs.Rows[0]["oc_s_dph_kc"];

                            tab.Tables[0].Columns.Add("oc_mena", typeof(Decimal));
                            tab.Tables[0].Columns.Add("dph_mena", typeof(Decimal));
                            tab.Tables[0].Columns.Add("oc_s_dph_mena", typeof(Decimal));

                            tab.Tables[0].Rows[0]["oc_mena"] = ipomDs.Rows[0]["oc_mena"];
                            tab.Tables[0].Rows[0]["dph_mena"] = ipomDs.Rows[0]["dph_mena"];
                            tab.Tables[0].Rows[0]["oc_s_dph_mena"] = ipomDs.Rows[0]["oc_s_dph_mena"];

                            tab.Tables[0].Columns.Add("mena", typeof(String));

                            // The currency znacka is looked up in c_meny by the variant's k_mena.
                            tab.Tables[0].Rows[0]["mena"] = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                                "select c_meny.znacka from c_meny where c_meny.kod = " + (int)tab.Tables[0].Rows[0]["k_mena"]);

                            dsRet.Merge(tab);

                            ii.Next();
                        }
                        // pridejFirmu runs once, after all variants are merged.
                        dsRet = this.pridejFirmu(dsRet);
                    }
                    return dsRet;
                }

                throw new AspeException(ErrorID.errInvalidPars, SdileneObjekty.ChyboveHlaseni(ErrorID.errInvalidPars));
            }

            throw new AspeException(ErrorID.errInvalidPars, SdileneObjekty.ChyboveHlaseni(ErrorID.errInvalidPars));
        }
    }
}
