/*
 * Builds a schedule list for the node in param[0]: harmonogram data is loaded, only type 15 rows
 * are kept, and each gets up to three ancestor markings found among the type 12 and 14 rows. Rows
 * overlapping the range param[6] to param[7] are sorted, optionally given durations, and copied
 * with company data into a new DataSet. Null comes back when no data table is returned.
 * NaplObjekty caches the markings per kod_r_strom in a hashtable shared across the loop.
 */
using System;
using System.Data;

namespace AspeServer.Jadro
{
    class ses041S : JednoduchaTrida, AspeServer.Interface.ITisk
    {
        public DataSet GenerujData(object[] param)
        {
            AspeServer.Interface.IPrvek prvek = param[0] as AspeServer.Interface.IPrvek;
            AspeServer.Interface.IVarianta varianta = (AspeServer.Interface.IVarianta)prvek;
            string[] filter = new string[3] { null, null, null };
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            DataSet ddbf = null;
            //načiteme si data
            DataSet dpVarianty = prvek.VratVlastnosti("kod", "11");

            DataSet ds = modulAspeServer.modulAspeSpravce.VratModulRozpocet().VratDataProHarmonogram(dpVarianty.Tables[0], 2);//cerpani osy casu
            modulAspeServer.modulAspeSpravce.UvolniModulRozpocet();
            if (ds != null && ds.Tables.Contains("data"))
            {
                //jeste omezime mnozinu prvku
                System.Data.DataRow[] polrows = ds.Tables["data"].Select("typ = 12 or typ = 14");//polozky
                // Rows of type 12 and 14 are copied into a separate table keyed by kod_r_strom so
                // NaplObjekty can climb the tree with Rows.Find; the data table itself loses them
                // below.
                DataSet dsJen = new DataSet();
                dsJen.Tables.Add(ds.Tables["data"].Clone());
                foreach (System.Data.DataRow dr in polrows)
                    dsJen.Tables[0].Rows.Add(dr.ItemArray);
                dsJen.Tables[0].PrimaryKey = new System.Data.DataColumn[] { dsJen.Tables[0].Columns["kod_r_strom"] };
                ds.Tables["data"].Columns.Add("Obj1", typeof(string));
                ds.Tables["data"].Columns.Add("Obj2", typeof(string));
                ds.Tables["data"].Columns.Add("Obj3", typeof(string));
                ds.Tables["data"].Columns.Add("Doba", typeof(Int32));
                ds.Tables["data"].Columns.Add("Trvani", typeof(Int32));
                // kam is the index of the last label slot NaplObjekty fills; a param[3] of 1 gives
                // kam 2, using all three slots.
                int kam = (int)param[3] + 1;//priority se odvozují od hodnoty
                foreach (System.Data.DataRow dr in ds.Tables["data"].Rows)
                {
                    if ((int)dr["typ"] != 15)
                        dr.Delete();
                    else
                        NaplObjekty(dr, ht, dsJen, kam);
                }

                string sorttext = "zahajeni ASC, dokonceni ASC, znacka ASC, nazev ASC";
                if ((bool)param[2])
                    sorttext = "Obj1 asc, " + sorttext;
                ds.AcceptChanges();
                //pomocí metody select si vytáhnu výsledky
                DateTime zacatek = (DateTime)param[6];
                DateTime konec = (DateTime)param[7];
                DataRow[] dr2;
                // Keeps rows whose span overlaps the requested range: they start no later than its
                // end and finish no earlier than its start.
                dr2 = ds.Tables["data"].Select("zahajeni <= '" + konec.ToString("d") + "' and dokonceni >= '" + zacatek.ToString("d") + "'", sorttext);
                ddbf = new DataSet();
                ddbf.Tables.Add(ds.Tables["data"].Clone());
                foreach (System.Data.DataRow dr in dr2)
                {
                    if ((bool)param[5])
                    {
                        // Trvani counts calendar days inclusively, so a row running from the 1st
                        // to the 10th gets 10. Doba counts working days, minus the working days of
                        // each interruption whose k_polozka matches the row's kod_vety.
                        dr["Trvani"] = ((((DateTime)dr["dokonceni"]) - ((DateTime)dr["zahajeni"])).Days) + 1;
                        int doba = AspeSdilene.Kalendar.Instance.PocetPracovnichDni((DateTime)dr["zahajeni"], (DateTime)dr["dokonceni"]);
                        if (ds.Tables.Contains("r_polozky_preruseni") && ds.Tables["r_polozky_preruseni"].Rows.Count > 0)
                            foreach (System.Data.DataRow drPreruseni in ds.Tables["r_polozky_preruseni"].Select(string.Format("k_polozka = {0}", dr["kod_vety"])))
                            {
                                doba -= AspeSdilene.Kalendar.Instance.PocetPracovnichDni((DateTime)drPreruseni["od"], (DateTime)drPreruseni["do"]);
                            }
                        dr["Doba"] = doba;
                    }
                    ddbf.Tables[0].Rows.Add(dr.ItemArray);
                }

                pridejFirmu(ddbf);
            }
            else
                return null;
            return ddbf;
        }
        /// <summary>
        /// Fills Obj1 to Obj3 with the markings of the row's ancestors among the item rows. It
        /// starts at the predecessor's parent and puts nearer ancestors in lower slots up to kam;
        /// further ancestors overwrite slot kam, so that slot ends with the topmost one. For
        /// example, kam 2 and ancestors P, Q, R, S from nearest upward give P, Q, S.
        /// </summary>
        private void NaplObjekty(DataRow dr, System.Collections.Hashtable ht, DataSet dsObj, int kam)
        {
            if (ht.Contains(dr["kod_r_strom"]))
            {
                string[] s3 = (string[])ht[dr["kod_r_strom"]];
                dr["Obj1"] = s3[0];
                dr["Obj2"] = s3[1];
                dr["Obj3"] = s3[2];
                return;
            }
            string[] tmp = new string[3];
            DataRow dr2;
            if ((int)dr["typ_predch"] == 15)
                dr2 = dsObj.Tables[0].Rows.Find(dr["kod_predch_r_strom2"]);
            else
                dr2 = dsObj.Tables[0].Rows.Find(dr["kod_predch_r_strom"]);
            //pokud je predchozi tak naji parenta
            if (dr2 != null)
                dr2 = dsObj.Tables[0].Rows.Find(dr2["kod_predch_r_strom"]);
            int odkud = 0;
            while (dr2 != null)
            {

                tmp[odkud] = dr2["znacka"].ToString().Trim();
                if (odkud < kam)
                    odkud++;

                dr2 = dsObj.Tables[0].Rows.Find(dr2["kod_predch_r_strom"]);
            }
            // When slot kam is empty the labels shift up one slot, and the repeated block shifts
            // once more, so up to two labels end right-aligned; with kam 2, {A, null, null}
            // becomes {null, A, null} and then {null, null, A}.
            if (tmp[kam] == null)
            {
                tmp[kam] = tmp[kam - 1];
                tmp[kam - 1] = null;
                if (kam - 2 >= 0)
                {
                    tmp[kam - 1] = tmp[kam - 2];
                    tmp[kam - 2] = null;
                }

            }
            if (tmp[kam] == null)
            {
                tmp[kam] = tmp[kam - 1];
                tmp[kam - 1] = null;
                if (kam - 2 >= 0)
                {
                    tmp[kam - 1] = tmp[kam - 2];
                    tmp[kam - 2] = null;
                }

            }
            ht.Add(dr["kod_r_strom"], tmp);
            dr["Obj1"] = tmp[0];
            dr["Obj2"] = tmp[1];
            dr["Obj3"] = tmp[2];

        }

    }
}
