/*
 * Builds a print DataSet of calculation items for each activity of the element in param[0].
 * usp_limcinn lists the activities for the element's kod, and each activity is recalculated
 * against the element's PevnaVazba ancestor. In each recalculated POL table, the recursive
 * ZjistiLevel gives the first root row and its descendants a depth in level and the activity kod
 * in k_cinn. All POL rows are copied into one output table, which is merged with the KV type
 * catalogue and the activity list and passed through pridejFirmu.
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
    /// LIM_CIN
    /// </summary>
    class ses018S:JednoduchaTrida, ITisk
    {
        /// <summary>
        /// This is the name of the table read from each recalculated dataset and of the output
        /// table built from those tables.
        /// </summary>
        private string ColKde = "POL";
        public DataSet GenerujData(Object[] param)
        {
            if (param != null)
            {
                IPrvek prvek = param[0] as IPrvek;

                if (prvek != null)
                {
                    DataSet tmpDs;
                    object []oParam = new object[1];
	            
                    DataSet kvs = prvek.VratVlastnosti("kod");
                    oParam[0] = (Int32)kvs.Tables[0].Rows[0]["kod"];
                    string sp = "usp_limcinn";
                    string[] sTables = new string[] { "cinnosti", "polozky_kv" };
                    tmpDs = this.VratDataSet(sp, oParam, sTables);


                    // This walks up to the first PevnaVazba ancestor, or stays on the element if
                    // it is one; that ancestor's kod is the variant passed to each recalculation.
                    while (prvek.TypPrvku != TYP_UZLU.PevnaVazba)
                    {
                        prvek = prvek.Parent;
                    }
                    kvs = prvek.VratVlastnosti("kod");
                    int k_pv = (Int32)kvs.Tables[0].Rows[0]["kod"];

                    // kvs is reused as the output, and its POL table takes its columns from the
                    // first activity processed.
                    kvs = new DataSet();

                    foreach (object o in tmpDs.Tables["cinnosti"].Rows)
                    {
                        int cinn_kod = (Int32)((DataRow)o)["kod"];
                        ICinnost cin = AspeVratInterface.VratIPrvek(TYP_UZLU.Cinnost, cinn_kod) as ICinnost;
                        AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV dso = null;
                        // KV_PrepocetCinnostiNaVariante fills dso for this activity and variant.
                        AspeAspe.KV_PrepocetCinnostiNaVariante(out dso, k_pv, cin);
                        dso.Tables[ColKde].Columns.Add("k_cinn", typeof(Int32));
                        dso.Tables[ColKde].Columns.Add("level", typeof(Int32));
                        

                        foreach (DataRow dr in dso.Tables[ColKde].Rows)
                        {
                            // Only the first row with a null k_predch is treated as the root. The
                            // break ends the scan, so any other roots and their branches get no
                            // level or k_cinn.
                            if (dr["k_predch"] == DBNull.Value)
                            {
                                dr["level"] = 1;
                                dr["k_cinn"] = cinn_kod;

                                DataSet dsLevel = this.ZjistiLevel(dso, (Int32)dr["kod"],1, cinn_kod);

                                if (kvs.Tables.Count == 0)
                                {
                                    kvs.Tables.Add(ColKde);
                                    foreach (DataColumn dc in dsLevel.Tables[ColKde].Columns)
                                    {
                                        kvs.Tables[ColKde].Columns.Add(dc.ColumnName,dc.DataType);
                                    }
                                }
                                foreach (DataRow drl in dsLevel.Tables[ColKde].Rows)
                                {
                                    // ZjistiLevel returns the same dataset it was given, so every
                                    // POL row of this activity is imported, including rows not
                                    // reached from the root.
                                    kvs.Tables[ColKde].ImportRow(drl);
                                }
                                break;
                            }
                        }
                    }

                    // The KV type catalogue and the activity table are merged in as separate
                    // tables.
                    string cl = "select kod,znacka,nazev,typ_pkv from c_kv_typy";
                    kvs.Merge(AspeTabulky.ProvedPrikazVracejiciData(cl));
                    kvs.Merge(tmpDs.Tables["cinnosti"]);                
                
                    return pridejFirmu(kvs);
                }
                throw new AspeException(ErrorID._Vse_NeocekavanaChybaStrukturaPozadavku7, SdileneObjekty.ChyboveHlaseni(ErrorID._Vse_NeocekavanaChybaStrukturaPozadavku7));
            }
            throw new AspeException(ErrorID._Vse_NeocekavanaChybaStrukturaPozadavku7, SdileneObjekty.ChyboveHlaseni(ErrorID._Vse_NeocekavanaChybaStrukturaPozadavku7));
        }

        /// <summary>
        /// Each row whose k_predch equals kod gets depth level+1 and the activity kod, and the
        /// method then recurses into that row. A root at level 1 gives its children 2 and their
        /// children 3. Rows are changed in place.
        /// </summary>
        private DataSet ZjistiLevel(DataSet ds, int kod, int level, int k_cinn)
        {
            level++;

            foreach (DataRow dr in ds.Tables[ColKde].Rows)
            {
                if (dr["k_predch"] != DBNull.Value)
                {
                    if ((Int32)dr["k_predch"] == kod)
                    {
                        dr["level"] = level;
                        dr["k_cinn"] = k_cinn;

                        ds = ZjistiLevel(ds, (Int32)dr["kod"], level, k_cinn);
                    }                    
                }                
            }
            return ds;
        }
    }
}
