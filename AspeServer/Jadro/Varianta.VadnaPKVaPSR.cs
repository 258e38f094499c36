/*
 * Looks up and repairs k_typ_pkv and k_typ_sr codes under a variant's node tree, and carries a set
 * of direct-SQL helpers for lookups, item ordering and bulk price edits. The lookups get
 * parameters from AspeTabulky.VratStoredParams, run a stored procedure through
 * ProvedProceduruVracejiciData, then rename result tables and add k_typ_sr2 and inv_so_ps columns
 * before returning them. When the variant's rozdelit_aut_PS_SO flag is set, each stage is queried
 * on its own, with SO stages tagged 0 and PS stages tagged 1, and the per-stage results are merged
 * without duplicates. ZaktualizujVadneOdkazyPKV applies a caller-supplied old-to-new code map,
 * writes the rows back with AktualizujVety, and then deletes the rows it marked. The remaining
 * methods build SQL keyed by the variant's _kod or KodRStrom and run it against the same
 * AspeTabulky object.
 */
using System;
using AspeServer.Interface;
using AspeSdilene;
using System.Data;

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta
    {
        /// <summary>
        /// Applies a replacement map to k_typ_pkv in the five tables returned by
        /// usp_VratTabVadnychPotrebKVEx for kodRStrom and k_kv, then saves them. The first table of
        /// dsOpraveneZameny supplies the pairs: column 0 is the old code and column 1 the new one.
        /// In r_kv_hodnoty, (k_polozka, k_typ_pkv) is the key, so a row whose new code already
        /// exists for the same item is folded into that row instead of being renamed.
        /// </summary>
        public void ZaktualizujVadneOdkazyPKV(int kodRStrom, int k_kv, DataSet dsOpraveneZameny)
        {
            // An empty replacement table skips the procedure call, the save and the DELETE.
            if (dsOpraveneZameny.Tables[0].Rows.Count > 0)
            {
                var par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratTabVadnychPotrebKVEx");
                par[0].Value = kodRStrom;
                par[1].Value = k_kv;
                par[2].Value = 1;
                // dodavatelske kopie - r_polozky_subd
                DataSet dsVadnePKV_KopieD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebKVEx", par);

                // Result tables are named by position, so the procedure must return them in
                // exactly this order; the renamed set is what AktualizujVety receives at the end.
                dsVadnePKV_KopieD.Tables[0].TableName = "r_polozky";
                dsVadnePKV_KopieD.Tables[1].TableName = "r_polozky_subd";
                dsVadnePKV_KopieD.Tables[2].TableName = "r_polozky_kalk";
                dsVadnePKV_KopieD.Tables[3].TableName = "r_kv_hodnoty";
                dsVadnePKV_KopieD.Tables[4].TableName = "r_etapy_var";

                // Keys and values stay boxed as read from the rows, and Hashtable compares keys
                // with Equals. The map's key type must therefore match the k_typ_pkv column type
                // for a lookup to hit.
                var zameny = new System.Collections.Hashtable();
                // naplnime si hashtable s novymi kody
                foreach (DataRow row in dsOpraveneZameny.Tables[0].Rows)
                {
                    // Hashtable.Add throws ArgumentException if the same old code appears twice,
                    // so each old code may occur only once in the map.
                    zameny.Add(row[0], row[1]);
                }

                foreach (DataTable t in dsVadnePKV_KopieD.Tables)
                {
                    if (t.TableName == "r_kv_hodnoty")
                    {
                        // The two-column key is needed by Rows.Find below. Setting it throws if
                        // the table already holds two rows with the same item and type pair.
                        DataColumn[] keyColumns = new DataColumn[2];
                        keyColumns[0] = t.Columns["k_polozka"];
                        keyColumns[1] = t.Columns["k_typ_pkv"];
                        t.PrimaryKey = keyColumns;

                        // v r_kv_hodnoty muzou byt radky s vadnym KPKV a zaroven i s nove zvolenym PKV -> nelze je zmenit na nove PKV, protoze by doslo k duplicite v primarnim klici
                        // take se nelze spolehnout na hodnoty v soucinu mnozstvi a jednotkove ceny,
                        // protoze v nektkerych zaznamech mnozstvi muze byt 1
                        // takze v tomto pripade musime secist jednotkove ceny a zaznam pro vadny KPKV odstranit a v zaverem update dat r_kv_hodnoty tyto radky odstranime
                        foreach (DataRow r in t.Rows)
                        {
                            // typ_pkv_pritomen je pocitany sloupec - pokud je PKV vypocitano, tak nesmim menit typ pkv!
                            if (!Equals(r["typ_pkv_pritomen"], 1))
                            {
                                // A code with no map entry yields null, which fails the int test
                                // and leaves the row as it is.
                                var novyKPKV = zameny[r["k_typ_pkv"]];
                                if (novyKPKV is int)
                                {
                                    // Looks for a row of the same item that already carries the
                                    // new code. Rows renamed earlier in this loop count too: if
                                    // item 5 has rows with old codes 7 and 8, both mapped to 9,
                                    // the first is renamed to 9 and the second is then merged into
                                    // it.
                                    DataRow nasobny = t.Rows.Find(new object[] { r["k_polozka"], novyKPKV });
                                    if (nasobny != null)
                                    {
                                        // Example: item 5 has jc 10 under old code 7 and jc 4
                                        // under code 9, and 7 maps to 9. The code-9 row becomes 14
                                        // and the code-7 row gets the marker value, so the sum is
                                        // kept without a duplicate key. Both jc values must be
                                        // boxed decimals, or the casts throw.
                                        nasobny["jc"] = (decimal)nasobny["jc"] + (decimal)r["jc"];
                                        // misto zmeny r["jc"] na 0 dame oznacovaci hodnotu, radek se po ulozeni smaze
                                        r["jc"] = -123456789;
                                    }
                                    else
                                    {
                                        // There is no collision here, so the key changes in place
                                        // without breaking the primary key.
                                        r["k_typ_pkv"] = zameny[r["k_typ_pkv"]];
                                    }
                                }
                            }
                        }
                        // Dropped only after the loop that reads it, so the table passed to
                        // AktualizujVety no longer has the computed column.
                        t.Columns.Remove("typ_pkv_pritomen");
                    }
                    else
                    {
                        foreach (DataRow r in t.Rows)
                        {
                            // Outside r_kv_hodnoty every row takes the mapped value. A type with
                            // no entry in the map is left as it is.
                            if (zameny.ContainsKey(r["k_typ_pkv"]))
                                r["k_typ_pkv"] = zameny[r["k_typ_pkv"]];
                        }
                    }
                }
                // The save must come before the DELETE below, which finds the merged-away rows
                // only by the marker jc written above.
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsVadnePKV_KopieD);

                // zmazani "onulovanych" r_kv_hodnoty			
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_kv_hodnoty WHERE (jc = -123456789)", "r_kv_hodnoty");
            }
        }

        /// <summary>
        /// Returns the k_typ_sr list for Start_IPrvek with an empty k_typ_sr2 column added.
        /// Start_IPrvek must implement IRstrom, or reading KodRStrom throws. A variant with
        /// rozdelit_aut_PS_SO set is queried stage by stage and its result gains an inv_so_ps
        /// column. Any other element, or a variant without the flag, is queried once with the
        /// fourth argument null and gets no inv_so_ps column.
        /// </summary>
        public DataSet VratVadnaPSRPrvkuEx(IPrvek Start_IPrvek, int k_sr)
        {

            DataSet Ret_dsVadnePSR_Kopie = null;
            DataSet dsVadnePSR_Kopie = null;
            var par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratTabVadnychPotrebSREx");

           
            // The third slot holds 0, and with it the code reads only the first result table;
            // VratVadnaPSRPrvkuExSDaty passes 1 and reads three tables. The fourth slot stays null
            // unless a stage type is known.
            par[0].Value = (Start_IPrvek as IRstrom).KodRStrom;
            par[1].Value = k_sr;
            par[2].Value = 0;
            par[3].Value = null;

            if (Start_IPrvek.TypPrvku == Enums.TYP_UZLU.varianta)
            {
                // The property is unboxed straight to bool, so it must be stored as one.
                if ((bool)((IVarianta) Start_IPrvek).VratVlastnost("rozdelit_aut_PS_SO"))
                {
                    // rozdelit PS a SO ve variante
                    var etapy = Start_IPrvek.CreateChildIterator(Enums.TYP_UZLU.etapa);
                    if (etapy.Count > 0)
                    {
                        // par is shared across iterations. Its first and fourth values are
                        // overwritten before each stage's call, so each query uses that stage's
                        // code and type.
                        for (var i = 0; i < etapy.Count; i++)
                        {
                            var etapa = etapy[i] as IEtapa;

                            // typ_objektu must be a boxed byte; 0 is handled as SO and any other
                            // value as PS.
                            if ((byte)etapa.VratVlastnost("typ_objektu") == 0)
                            {
                                // etapa je SO
                                par[0].Value = etapa.KodRStrom;
                                par[3].Value = 0;
                                dsVadnePSR_Kopie = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebSREx", par);
                                // k_typ_sr2 stays empty in every row. inv_so_ps is filled with 0
                                // so that, after the merge, rows from SO stages can be told apart
                                // from rows from PS stages.
                                dsVadnePSR_Kopie.Tables[0].Columns.Add("k_typ_sr2", typeof(System.Int32));
                                dsVadnePSR_Kopie.Tables[0].Columns.Add("inv_so_ps", typeof(int));

                                foreach (DataRow r in dsVadnePSR_Kopie.Tables[0].Rows)
                                {
                                    r["inv_so_ps"] = 0;
                                }
                            }

                            else
                            {
                                // etapa je PS
                                par[0].Value = etapa.KodRStrom;
                                par[3].Value = 1;
                                dsVadnePSR_Kopie = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebSREx", par);
                                dsVadnePSR_Kopie.Tables[0].Columns.Add("k_typ_sr2", typeof(System.Int32));
                                dsVadnePSR_Kopie.Tables[0].Columns.Add("inv_so_ps", typeof(int));

                                foreach (DataRow r in dsVadnePSR_Kopie.Tables[0].Rows)
                                {
                                    r["inv_so_ps"] = 1;
                                }
                            }

                            if (Ret_dsVadnePSR_Kopie == null)
                            {
                                // Clone copies only the schema of the first stage's result,
                                // including the added columns, so the merged table starts empty.
                                // Later stages must return the same columns for ItemArray to fit.
                                Ret_dsVadnePSR_Kopie = dsVadnePSR_Kopie.Clone();
                            }

                            // z dsVadnePSR_Kopie zkopiruji do Ret_dsVadnePSR_Kopie jenom to, co tam jeste neni
                            foreach (DataRow r in dsVadnePSR_Kopie.Tables[0].Rows)
                            {
                                // Rows are deduplicated by the (k_typ_sr, inv_so_ps) pair.
                                // Example: SO stages returning k_typ_sr 5 and 8 and then 5 again,
                                // plus a PS stage returning 5, give (5,0), (8,0) and (5,1).
                                if (Ret_dsVadnePSR_Kopie.Tables[0].Select(string.Format("k_typ_sr = {0} and inv_so_ps = {1}",
                                    r["k_typ_sr"],
                                    r["inv_so_ps"])).Length == 0)
                                {
                                    Ret_dsVadnePSR_Kopie.Tables[0].Rows.Add(r.ItemArray);
                                }
                            }
                        }
                    }
                    // With split PS/SO and no stages, the merged set is never created, and null
                    // is returned.
                    if (Ret_dsVadnePSR_Kopie != null)
                        Ret_dsVadnePSR_Kopie.Tables[0].TableName = "tab_zameny_psr";

                    return Ret_dsVadnePSR_Kopie;
                }
                else
                {
                    // rozdelit PS a SO se nepouziva
                    dsVadnePSR_Kopie = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebSREx", par);
                    // Unlike the split path, this table has no inv_so_ps column.
                    dsVadnePSR_Kopie.Tables[0].TableName = "tab_zameny_psr";
                    dsVadnePSR_Kopie.Tables[0].Columns.Add("k_typ_sr2", typeof(System.Int32));

                    return dsVadnePSR_Kopie;
                }
            }
            else
            {
                // jen jednotlive etapy
                dsVadnePSR_Kopie = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebSREx", par);
                // A stage or any other non-variant element gets one query on its own code with the
                // fourth argument null, so SO and PS are not told apart.
                dsVadnePSR_Kopie.Tables[0].TableName = "tab_zameny_psr";
                dsVadnePSR_Kopie.Tables[0].Columns.Add("k_typ_sr2", typeof(System.Int32));

                return dsVadnePSR_Kopie;
            }
        }

        /// <summary>
        /// Takes the SO/PS choice from the stage above the target Kam_prvek, while the procedure is
        /// still called with Start_IPrvek's code. Only one query is made, and both paths rename the
        /// result to tab_zameny_psr.
        /// </summary>
        public DataSet VratVadnaPSRPrvkuEx(IPrvek Start_IPrvek, int k_sr, IPrvek Kam_prvek)
        {
            DataSet Ret_dsVadnePSR_Kopie = null;

            var par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratTabVadnychPotrebSREx");

            par[0].Value = (Start_IPrvek as IRstrom).KodRStrom;
            par[1].Value = k_sr;
            par[2].Value = 0;
            par[3].Value = null;

            // najdeme variantu, pod kterou cilovy prvek lezi
            var rootEtapy = Kam_prvek;
            // Walks up Parent links to the nearest variant. Kam_prvek must be a variant or lie
            // under one, since the loop has no other stop.
            while (rootEtapy.TypPrvku != Enums.TYP_UZLU.varianta)
                rootEtapy = rootEtapy.Parent;

            // When Kam_prvek is the variant itself, && skips reading the flag and the unsplit
            // query runs.
            if (Kam_prvek.TypPrvku != Enums.TYP_UZLU.varianta && (bool)((IVarianta)rootEtapy).VratVlastnost("rozdelit_aut_PS_SO"))
            {
                // rozdelit PS a SO ve variante
                // pokud je objekt SO daj parametr 0
                // jinak 1

                // najdeme etapu, pod kterou cilovy prvek lezi
                rootEtapy = Kam_prvek;
                // A second walk goes from the target to its nearest stage. The split path expects
                // the target to sit in a stage below the variant.
                while (rootEtapy.TypPrvku != Enums.TYP_UZLU.etapa)
                    rootEtapy = rootEtapy.Parent;

                if ((byte)((IEtapa)rootEtapy).VratVlastnost("typ_objektu") == 0)
                {
                    // etapa je SO
                    par[3].Value = 0;

                    // par[0] still holds Start_IPrvek's code here, unlike the per-stage queries of
                    // the other overloads.
                    Ret_dsVadnePSR_Kopie = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebSREx", par);
                    Ret_dsVadnePSR_Kopie.Tables[0].Columns.Add("k_typ_sr2", typeof(System.Int32));
                    Ret_dsVadnePSR_Kopie.Tables[0].Columns.Add("inv_so_ps", typeof(int));
                    foreach (DataRow r in Ret_dsVadnePSR_Kopie.Tables[0].Rows)
                    {
                        r["inv_so_ps"] = 0;
                    }
                }
                else
                {
                    // etapa je PS
                    par[3].Value = 1;

                    Ret_dsVadnePSR_Kopie = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebSREx", par);
                    Ret_dsVadnePSR_Kopie.Tables[0].Columns.Add("k_typ_sr2", typeof(System.Int32));
                    Ret_dsVadnePSR_Kopie.Tables[0].Columns.Add("inv_so_ps", typeof(int));
                    foreach (DataRow r in Ret_dsVadnePSR_Kopie.Tables[0].Rows)
                    {
                        r["inv_so_ps"] = 1;
                    }
                }

                Ret_dsVadnePSR_Kopie.Tables[0].TableName = "tab_zameny_psr";

                return Ret_dsVadnePSR_Kopie;
            }
            else
            {
                // rozdelit PS a SO se nepouziva
                Ret_dsVadnePSR_Kopie = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebSREx", par);
                Ret_dsVadnePSR_Kopie.Tables[0].TableName = "tab_zameny_psr";
                Ret_dsVadnePSR_Kopie.Tables[0].Columns.Add("k_typ_sr2", typeof(System.Int32));

                return Ret_dsVadnePSR_Kopie;
            }
        }

        /// <summary>
        /// Uses the same split logic as the first overload, but with 1 in the third slot, where the
        /// code works with three result tables. Tables 0 and 1 are keyed by kod; table 2 holds the
        /// k_typ_sr list and is renamed tab_zameny_psr. Every table gets inv_so_ps, and only table
        /// 2 gets k_typ_sr2.
        /// </summary>
        private DataSet VratVadnaPSRPrvkuExSDaty(IPrvek Start_IPrvek, int k_sr)
        {
            DataSet Ret_dsVadnePSR_Kopie = null;
            DataSet dsVadnePSR_Kopie = null;

            var par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratTabVadnychPotrebSREx");
            par[0].Value = (Start_IPrvek as IRstrom).KodRStrom;
            par[1].Value = k_sr;
            par[2].Value = 1;
            par[3].Value = null;

            // The && sends a stage, or a variant without the flag, to the single unsplit query.
            if (Start_IPrvek.TypPrvku == Enums.TYP_UZLU.varianta && (bool)((IVarianta)Start_IPrvek).VratVlastnost("rozdelit_aut_PS_SO"))
            {
                // rozdelit PS a SO ve variante
                var etapy = Start_IPrvek.CreateChildIterator(Enums.TYP_UZLU.etapa);
                if (etapy.Count > 0)
                {
                    for (var i = 0; i < etapy.Count; i++)
                    {
                        var etapa = etapy[i] as IEtapa;

                        if ((byte)etapa.VratVlastnost("typ_objektu") == 0)
                        {
                            // etapa je SO
                            par[0].Value = etapa.KodRStrom;
                            par[3].Value = 0;
                            dsVadnePSR_Kopie = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebSREx", par);
                            dsVadnePSR_Kopie.Tables[0].Columns.Add("inv_so_ps", typeof(int));
                            foreach (DataRow r in dsVadnePSR_Kopie.Tables[0].Rows)
                            {
                                r["inv_so_ps"] = 0;
                            }
                            dsVadnePSR_Kopie.Tables[1].Columns.Add("inv_so_ps", typeof(int));
                            foreach (DataRow r in dsVadnePSR_Kopie.Tables[1].Rows)
                            {
                                r["inv_so_ps"] = 0;
                            }
                            dsVadnePSR_Kopie.Tables[2].Columns.Add("k_typ_sr2", typeof(System.Int32));
                            dsVadnePSR_Kopie.Tables[2].Columns.Add("inv_so_ps", typeof(int));
                            foreach (DataRow r in dsVadnePSR_Kopie.Tables[2].Rows)
                            {
                                r["inv_so_ps"] = 0;
                            }
                        }
                        else
                        {
                            // etapa je PS
                            par[0].Value = etapa.KodRStrom;
                            par[3].Value = 1;
                            dsVadnePSR_Kopie = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebSREx", par);
                            dsVadnePSR_Kopie.Tables[0].Columns.Add("inv_so_ps", typeof(int));
                            foreach (DataRow r in dsVadnePSR_Kopie.Tables[0].Rows)
                            {
                                r["inv_so_ps"] = 1;
                            }
                            dsVadnePSR_Kopie.Tables[1].Columns.Add("inv_so_ps", typeof(int));
                            foreach (DataRow r in dsVadnePSR_Kopie.Tables[1].Rows)
                            {
                                r["inv_so_ps"] = 1;
                            }
                            dsVadnePSR_Kopie.Tables[2].Columns.Add("k_typ_sr2", typeof(System.Int32));
                            dsVadnePSR_Kopie.Tables[2].Columns.Add("inv_so_ps", typeof(int));
                            foreach (DataRow r in dsVadnePSR_Kopie.Tables[2].Rows)
                            {
                                r["inv_so_ps"] = 1;
                            }
                        }

                        if (Ret_dsVadnePSR_Kopie == null)
                        {
                            // Clone gives the merged set the three-table schema of the first
                            // stage's result, with no rows.
                            Ret_dsVadnePSR_Kopie = dsVadnePSR_Kopie.Clone();
                        }

                        // z dsVadnePSR_Kopie zkopiruji do Ret_dsVadnePSR_Kopie jenom to, co tam jeste neni
                        foreach (DataRow r in dsVadnePSR_Kopie.Tables[0].Rows)
                        {
                            // Tables 0 and 1 are deduplicated by kod alone. A kod seen in an SO
                            // stage and again in a PS stage keeps only the first row and that
                            // row's inv_so_ps value. Table 2 keeps one row per (k_typ_sr,
                            // inv_so_ps) pair, as in the first overload.
                            if (Ret_dsVadnePSR_Kopie.Tables[0].Select(string.Format("kod = {0}",
                                r["kod"])).Length == 0)
                            {
                                Ret_dsVadnePSR_Kopie.Tables[0].Rows.Add(r.ItemArray);
                            }
                        }

                        // z dsVadnePSR_Kopie zkopiruji do Ret_dsVadnePSR_Kopie jenom to, co tam jeste neni
                        foreach (DataRow r in dsVadnePSR_Kopie.Tables[1].Rows)
                        {
                            if (Ret_dsVadnePSR_Kopie.Tables[1].Select(string.Format("kod = {0}",
                                r["kod"])).Length == 0)
                            {
                                Ret_dsVadnePSR_Kopie.Tables[1].Rows.Add(r.ItemArray);
                            }
                        }

                        // z dsVadnePSR_Kopie zkopiruji do Ret_dsVadnePSR_Kopie jenom to, co tam jeste neni
                        foreach (DataRow r in dsVadnePSR_Kopie.Tables[2].Rows)
                        {
                            if (Ret_dsVadnePSR_Kopie.Tables[2].Select(string.Format("k_typ_sr = {0} and inv_so_ps = {1}",
                                r["k_typ_sr"],
                                r["inv_so_ps"])).Length == 0)
                            {
                                Ret_dsVadnePSR_Kopie.Tables[2].Rows.Add(r.ItemArray);
                            }
                        }

                    }
                }
                // With no stages the merged set is never created, and null is returned.
                if (Ret_dsVadnePSR_Kopie != null)
                    Ret_dsVadnePSR_Kopie.Tables[2].TableName = "tab_zameny_psr";

                return Ret_dsVadnePSR_Kopie;
            }
            else
            {
                // rozdelit PS a SO se nepouziva
                dsVadnePSR_Kopie = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebSREx", par);
                // Here inv_so_ps is added to all three tables but left DBNull in every row,
                // because no stage type is known.
                dsVadnePSR_Kopie.Tables[0].Columns.Add("inv_so_ps", typeof(int));
                dsVadnePSR_Kopie.Tables[1].Columns.Add("inv_so_ps", typeof(int));
                dsVadnePSR_Kopie.Tables[2].Columns.Add("inv_so_ps", typeof(int));
                dsVadnePSR_Kopie.Tables[2].TableName = "tab_zameny_psr";
                dsVadnePSR_Kopie.Tables[2].Columns.Add("k_typ_sr2", typeof(System.Int32));

                return dsVadnePSR_Kopie;
            }
        }

        /// <summary>
        /// Runs usp_VratTabVadnychPotreb with the start element's node code and the k_kv of this
        /// variant, not of the start element. It names the first result table r_polozky_kalk.
        /// </summary>
        public DataSet VratVadnaPKVPrvku(IPrvek Start_IPrvek)
        {
            var par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratTabVadnychPotreb");

            par[0].Value = (Start_IPrvek as IRstrom).KodRStrom;
            par[1].Value = ((IRstrom)this).VratVlastnost("k_kv");

            DataSet dds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotreb", par);

            dds.Tables[0].TableName = "r_polozky_kalk";

            return dds;
        }

        /// <summary>
        /// !!! I ROZPOCET!!!
        /// </summary>
        public DataSet VratVadnaPSRPrvkuEx(IPrvek Start_IPrvek, int k_sr, object inv_so, object inv_ps)
        {
            // Follows the same per-stage query and (k_typ_sr, inv_so_ps) merge as the first
            // overload, with 0 in the third slot. In the split path the merged table keeps the
            // name that Clone copied from the procedure result, and null comes back when the
            // variant has no stages. Only the unsplit path renames the table to tab_zameny_psr.
            DataSet Ret_dsVadnePSR_Kopie = null;
            DataSet dsVadnePSR_Kopie = null;

            var par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratTabVadnychPotrebSREx");
            par[0].Value = (Start_IPrvek as IRstrom).KodRStrom;
            par[1].Value = k_sr;
            par[2].Value = 0;
            par[3].Value = null;

            if (Start_IPrvek.TypPrvku == Enums.TYP_UZLU.varianta && (bool)((IVarianta)Start_IPrvek).VratVlastnost("rozdelit_aut_PS_SO"))
            {
                // rozdelit PS a SO ve variante
                var etapy = Start_IPrvek.CreateChildIterator(Enums.TYP_UZLU.etapa);
                etapy.Reset();
                if (etapy.Count > 0)
                {
                    for (var i = 0; i < etapy.Count; i++)
                    {
                        var etapa = etapy[i] as IEtapa;

                        if ((byte)etapa.VratVlastnost("typ_objektu") == 0)
                        {
                            // etapa je SO
                            par[0].Value = etapa.KodRStrom;
                            par[3].Value = 0;
                            dsVadnePSR_Kopie = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebSREx", par);
                            dsVadnePSR_Kopie.Tables[0].Columns.Add("k_typ_sr2", typeof(System.Int32));
                            dsVadnePSR_Kopie.Tables[0].Columns.Add("inv_so_ps", typeof(int));

                            foreach (DataRow r in dsVadnePSR_Kopie.Tables[0].Rows)
                            {
                                r["inv_so_ps"] = 0;
                            }
                        }
                        else
                        {
                            // etapa je PS
                            par[0].Value = etapa.KodRStrom;
                            par[3].Value = 1;
                            dsVadnePSR_Kopie = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebSREx", par);
                            dsVadnePSR_Kopie.Tables[0].Columns.Add("k_typ_sr2", typeof(System.Int32));
                            dsVadnePSR_Kopie.Tables[0].Columns.Add("inv_so_ps", typeof(int));

                            foreach (DataRow r in dsVadnePSR_Kopie.Tables[0].Rows)
                            {
                                r["inv_so_ps"] = 1;
                            }
                        }

                        if (Ret_dsVadnePSR_Kopie == null)
                        {
                            Ret_dsVadnePSR_Kopie = dsVadnePSR_Kopie.Clone();
                        }

                        // z dsVadnePSR_Kopie zkopiruji do Ret_dsVadnePSR_Kopie jenom to, co tam jeste neni
                        foreach (DataRow r in dsVadnePSR_Kopie.Tables[0].Rows)
                        {
                            if (Ret_dsVadnePSR_Kopie.Tables[0].Select(string.Format("k_typ_sr = {0} and inv_so_ps = {1}",
                                r["k_typ_sr"],
                                r["inv_so_ps"])).Length == 0)
                            {
                                Ret_dsVadnePSR_Kopie.Tables[0].Rows.Add(r.ItemArray);
                            }
                        }
                    }
                }

                return Ret_dsVadnePSR_Kopie;
            }
            else
            {
                // rozdelit PS a SO se nepouziva
                dsVadnePSR_Kopie = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratTabVadnychPotrebSREx", par);
                dsVadnePSR_Kopie.Tables[0].TableName = "tab_zameny_psr";
                dsVadnePSR_Kopie.Tables[0].Columns.Add("k_typ_sr2", typeof(System.Int32));

                return dsVadnePSR_Kopie;
            }
        }

        /// <summary>
        /// Udržuje pořadí v hierarchii pod variantou
        /// </summary>
        /// <param name="PodleParametru">Pokud 'True' tak udržovat pořadí podle nastavení parametru r_parametry.pr_typ_setp</param>
        public void UdrzbaPoradi(bool PodleParametru)
        {
            // uzly pod variantou, ktere maji primo podrizene polozky
            if (PR_typudrpc == Enums.PR_typ_udrpc.udrzovat)
            {
                // Runs only when PR_typudrpc is udrzovat. Selects the codes that uf_Nasledniky
                // returns for this node with argument 12, keeping those with at least one direct
                // child row in r_strom whose k_typ_uzlu is 14.
                var vypoctoveHierarchieSql = string.Format("select kod from dbo.uf_Nasledniky({0},12) N where exists (select * from r_strom where r_strom.k_typ_uzlu = 14 and r_strom.k_predch = N.kod)", KodRStrom);
                foreach (DataRow r in modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(vypoctoveHierarchieSql).Tables[0].Rows)
                {
                    // Parameters are fetched fresh for each node, so values set for one node do
                    // not carry over to the next.
                    var par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizacePoradiPolozek");
                    par[0].Value = (Int32)r["kod"];

                    if (PodleParametru)
                    {
                        // When PodleParametru is false, osetreni is forced regardless of the
                        // configured PR_typsetrpc.
                        par[1].Value = (int)PR_typsetrpc;
                    }
                    else
                    {
                        par[1].Value = ((int)Enums.PR_typ_setrpc.osetreni);
                    }

                    // Only cislo (0) and pismeno (1) set the third argument; any other PR_typpcis
                    // leaves it as VratStoredParams returned it.
                    switch (PR_typpcis)
                    {
                        case Enums.PR_typ_pcis.cislo:
                            par[2].Value = 0;
                            break;
                        case Enums.PR_typ_pcis.pismeno:
                            par[2].Value = 1;
                            break;
                    }

                    // Each node is updated by its own procedure call, in the order the query
                    // returns the nodes.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_AktualizacePoradiPolozek", par);
                }
            }
        }

        public string VratZnackaNazevAktStavby()
        {
            // Looks up the order joined to this variant by _kod and returns its znacka and nazev
            // joined by " - ", so "A1" and "Hall" give "A1 - Hall". At least one row must come
            // back, since row 0 is read without a check.
            var data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select rz.znacka, rz.nazev FROM r_zakazky rz INNER JOIN r_zakazky_var rzv ON (rz.kod = rzv.k_zakazka) WHERE rzv.kod = " + _kod);
            return data.Tables[0].Rows[0][0].ToString() + " - " + data.Tables[0].Rows[0][1].ToString();
        }

        public DataTable VratTabulkuLastObjektuAktVar()
        {
            // Builds a two-level table for the variant's stages. hodnost holds the level as the
            // string "1" or "2", kod holds a stage key, and nazev holds "znacka - nazev".
            var dt = new DataTable();
            var columns = new string[] { "hodnost", "kod", "nazev" };
            var types = new Type[] { typeof(string), typeof(int), typeof(string) };
            for (int i = 0; i < columns.Length; i++)
                dt.Columns.Add(columns[i], types[i]);

            // Distinct k_etapy values from the view for this variant; each one yields exactly two
            // output rows.
            var dt2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select distinct k_etapy from dbo.uv_kVAR_last_objekty__polozky_rozpoctu where k_varianta = " + _kod);
            DataSet tab1 = null, tab2 = null;
            DataRow newRow = null;

            foreach (DataRow r in dt2.Tables[0].Rows)
            {
                tab2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select znacka, nazev from r_etapy_var where kod = " + r[0]);
                // Finds the k_vety of the node that is rs2's direct predecessor, where both nodes
                // have k_typ_uzlu 12 and rs2 points at the current stage key.
                tab1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select rs1.k_vety from r_strom rs1 INNER JOIN r_strom rs2 ON (rs2.k_predch = rs1.kod) where rs1.k_typ_uzlu = 12 AND rs2.k_typ_uzlu = 12 AND rs2.k_vety = " + r[0]);

                newRow = dt.NewRow();
                newRow[0] = "1";
                newRow[1] = r[0];
                // tab2 must hold a row for the stage key, or indexing row 0 throws.
                newRow[2] = tab2.Tables[0].Rows[0][0].ToString() + " - " + tab2.Tables[0].Rows[0][1].ToString();
                dt.Rows.Add(newRow);

                newRow = dt.NewRow();
                // Example: stage 40 under a node whose k_vety is 10 gives the rows ("1", 40, label
                // of 40) and ("2", 10, label of 10). With no such predecessor, the level-2 row
                // repeats 40 and its label.
                if (tab1.Tables[0].Rows.Count > 0)
                {
                    // tab2 is overwritten with the predecessor's label. Only the first predecessor
                    // row is used.
                    tab2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select znacka, nazev from r_etapy_var where kod = " + tab1.Tables[0].Rows[0][0]);
                    newRow[0] = "2";
                    newRow[1] = tab1.Tables[0].Rows[0][0];
                    newRow[2] = tab2.Tables[0].Rows[0][0].ToString() + " - " + tab2.Tables[0].Rows[0][1].ToString();
                }
                else
                {
                    newRow[0] = "2";
                    newRow[1] = r[0];
                    newRow[2] = tab2.Tables[0].Rows[0][0].ToString() + " - " + tab2.Tables[0].Rows[0][1].ToString();
                }
                dt.Rows.Add(newRow);
            }
            return dt;
        }

        public DataTable VratHierarchiiObjektuPodVar(int kodVar)
        {
            // Returns the first table of uf__kVAR_obj_naslednici called with kodVar and 11.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from uf__kVAR_obj_naslednici(" + kodVar + ",11)").Tables[0];
        }

        public DataTable VratTabulkuPolozekObjektu(int kodObjekt)
        {
            // Lists the items of stage kodObjekt from the view, joined to R_STAV_DILY and
            // r_polozky. The unit join is outer, and ISNULL turns missing texts into empty strings
            // before trimming, except znackaP, which is only trimmed.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rp.kod, RTRIM(LTRIM(ISNULL(torlador.znacka, ''))) as znackaSD, RTRIM(LTRIM(ISNULL(torlador.nazev, ''))) as nazevSD, RTRIM(LTRIM(rp.znacka)) as znackaP, RTRIM(LTRIM(ISNULL(rp.varianta, ''))) as variantaP, RTRIM(LTRIM(ISNULL(rp.nazev, ''))) as nazevP, RTRIM(LTRIM(ISNULL(cm.znacka, ''))) as mjP FROM dbo.uv_kVAR_last_objekty__polozky_rozpoctu uklopr INNER JOIN R_STAV_DILY torlador ON (torlador.KOD = uklopr.SDil_kod) INNER JOIN r_polozky rp ON (rp.kod = uklopr.kod) LEFT OUTER JOIN c_mj cm ON (cm.kod = rp.k_mj) WHERE k_etapy = " + kodObjekt).Tables[0];
        }

        /// <summary>
        /// For each row, writes column 1 as joc of the r_polozky row whose kod is column 0; column
        /// 0 must be a boxed int. With jeKalkulace set, the row also gets fix_cena = 1.
        /// </summary>
        public void HromadnaZmenaJednotkoveCenyPolozek(DataTable polozky, bool jeKalkulace)
        {
            var param = new System.Data.SqlClient.SqlParameter[2];
            param[0] = new System.Data.SqlClient.SqlParameter("@kod", SqlDbType.Int);
            param[0].Direction = ParameterDirection.Input;
            param[1] = new System.Data.SqlClient.SqlParameter("@cena", SqlDbType.Money);
            param[1].Direction = ParameterDirection.Input;

            foreach (DataRow r in polozky.Rows)
            {
                param[0].Value = (int)r[0];
                param[1].Value = r[1];
                if (jeKalkulace)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("UPDATE r_polozky SET joc = @cena, fix_cena = 1 WHERE kod = @kod", param);
                }
                else
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("UPDATE r_polozky SET joc = @cena WHERE kod = @kod", param);
                }
            }
        }

        public DataTable VratZalozenouSubdodavku()
        {
            // Returns the c_kv_typy rows linked through c_kv_pkv to the k_kv of this variant,
            // filtered to typ_pkv 3 and typ_vypoctu 0.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT t.kod, t.znacka, t.nazev FROM c_kv_typy t INNER JOIN c_kv_pkv pkv ON (t.kod = pkv.k_typ_pkv) WHERE pkv.k_kv = (SELECT k_kv FROM r_zakazky_var WHERE kod = " + _kod + ") AND t.typ_pkv = 3 AND pkv.typ_vypoctu = 0").Tables[0];
        }

        /// <summary>
        /// Takes item rows with kod in column 0 and the new price in column 1. For each item it
        /// clears the existing r_polozky_subd entries and inserts one new entry for kodDodavatel
        /// and kodTypPkv. The new entry covers 100 percent of the item's quantity, with jc and
        /// jc_puv both set to the price.
        /// </summary>
        public void HromadnaZmenaOceneniDodRezimu(DataTable polozky, int kodDodavatel, int kodTypPkv)
        {
            int typ_pkv = 0;
            // promazani dosavadniho PKV u vsech polozek
            var param = new System.Data.SqlClient.SqlParameter[7];
            param[0] = new System.Data.SqlClient.SqlParameter("@k_polozka", SqlDbType.Int);
            param[0].Direction = ParameterDirection.Input;
            param[1] = new System.Data.SqlClient.SqlParameter("@k_typ_pkv", SqlDbType.Int);
            param[1].Direction = ParameterDirection.Input;
            param[2] = new System.Data.SqlClient.SqlParameter("@k_dodavatel", SqlDbType.Int);
            param[2].Direction = ParameterDirection.Input;
            param[3] = new System.Data.SqlClient.SqlParameter("@procento", SqlDbType.Decimal);
            param[3].Direction = ParameterDirection.Input;
            param[4] = new System.Data.SqlClient.SqlParameter("@mnozstvi", SqlDbType.Decimal);
            param[4].Direction = ParameterDirection.Input;
            param[5] = new System.Data.SqlClient.SqlParameter("@jc", SqlDbType.Money);
            param[5].Direction = ParameterDirection.Input;
            param[6] = new System.Data.SqlClient.SqlParameter("@jc_puv", SqlDbType.Money);
            param[6].Direction = ParameterDirection.Input;

            foreach (DataRow r in polozky.Rows)
            {
                // The outer join keeps subd rows whose k_typ_pkv has no c_kv_typy row; for those
                // rows typ_pkv reads as DBNull.
                var dt = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rps.kod, ckv.typ_pkv FROM r_polozky_subd rps LEFT OUTER JOIN c_kv_typy ckv ON (ckv.kod = rps.k_typ_pkv) WHERE rps.k_polozka = " + (int)r[0]);
                foreach (DataRow r2 in dt.Tables[0].Rows)
                {
                    // DBNull becomes an empty string, so TryParse fails and sets typ_pkv to 0, and
                    // the row lands in the zeroing branch. Example: rows with typ_pkv 3, 1 and
                    // none give one DELETE and two UPDATEs.
                    int.TryParse(r2[1].ToString(), out typ_pkv);
                    if (typ_pkv == 3 || typ_pkv == 4)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_polozky_subd WHERE kod = " + r2[0], "r_polozky_subd");
                    }
                    else
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky_subd SET procento = 0, mnozstvi = 0 WHERE kod = " + r2[0], "r_polozky_subd");
                    }
                }

                // Read after the existing entries are handled. The value must unbox as decimal for
                // the cast below.
                var mnostvi_polozky = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("mnozstvi", "r_polozky", "kod = " + (int)r[0]);

                param[0].Value = (int)r[0];
                param[1].Value = kodTypPkv;
                param[2].Value = kodDodavatel;
                // The new entry carries 100 percent and the item's full quantity, while the older
                // entries were zeroed or deleted above.
                param[3].Value = 100;
                param[4].Value = (decimal)mnostvi_polozky;
                param[5].Value = r[1];
                param[6].Value = r[1];

                // The INSERT goes through the data-returning call, and its result is discarded.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("INSERT INTO r_polozky_subd (k_polozka, k_typ_pkv, k_dodavatel, procento, mnozstvi, jc, jc_puv) VALUES (@k_polozka, @k_typ_pkv, @k_dodavatel, @procento, @mnozstvi, @jc, @jc_puv)", param);
                
            }
        }

        public void AktualizujVadnaPKVPrvku(IPrvek Start_IPrvek, DataSet ds)
        {
            // Both columns must exist in the first table, or Remove throws. Removing them changes
            // the caller's DataSet itself before AktualizujVety writes it back.
            ds.Tables[0].Columns.Remove("znacka");
            ds.Tables[0].Columns.Remove("PKVZnacka");
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
            // The recalculation runs after the save. The module obtained from VratModulAspe is
            // released right after it.
            modulAspeServer.modulAspeSpravce.VratModulAspe().KVSR_PrepocetSeSejvem(Start_IPrvek);
            modulAspeServer.modulAspeSpravce.UvolniModulAspe();
        }
    }
}
