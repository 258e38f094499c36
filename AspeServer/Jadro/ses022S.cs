/*
 * Builds the data set for a production invoice print. For each cost-object code in the list it
 * loads that code's construction objects. For each construction object it asks the variant for its
 * Tisk_KV print data and adds to every Polozky row a price done and a price remaining, summed from
 * the Detail items that belong to that object. The first object's result becomes the global data
 * set, and later results are folded into it row by row, keyed by k_typ_pkv and k_no. Each cost
 * object that contributed rows has its v_nakl_objekty record merged in as table NO, and company
 * data is appended last.
 */
namespace AspeServer.Jadro
{
    using AspeServer.Interface;
    using AspeSdilene;
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using AspeShared.Dodatky;

    /// <summary>
    /// Object pro tisk výrobní faktury
    /// </summary>
    internal class ses022S : JednoduchaTrida, ITisk
    {
        /// <summary>
        /// param[0] is the variant, param[1] an ArrayList of int cost-object codes, and param[2]
        /// the DateTime passed to usp_VratDataProVyrobniFakturu; a wrongly typed entry throws on
        /// the casts. An empty code list leaves dsGlob null, so null is returned without company
        /// data.
        /// </summary>
        public DataSet GenerujData(params Object[] param)
        {
            if (param != null)
            {
                IVarianta ivarianta = param[0] as IVarianta;
                ArrayList alkod = (ArrayList)param[1];
                DataSet dsGlob = null;
                DataSet dsKV = null;
                DataRow[] drPol;
                
                // dsGlob is created by the first construction object of the first code and reused
                // for every later object and code, so the else branch also handles the objects of
                // later codes.
                foreach (int k_OP_loc in alkod)
                {
                    // Slot 0 is a placeholder, overwritten with each construction object's kod
                    // before the procedure runs.
                    object[] oDataProcedura = new object[] { 0, (DateTime)param[2] };
                    string sProcedura = "usp_VratDataProVyrobniFakturu";
                    string[] TableNames = new string[] { "PolozkyRozpoctu" };
                    DataSet ds_data = null;

                    SqlParameter[] parVratData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratStavebniObjektyNakladovehoObjektu");

                    parVratData[0].Value = k_OP_loc;
                    DataSet dsSOs = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratStavebniObjektyNakladovehoObjektu", parVratData);

                    foreach (DataRow dr in dsSOs.Tables[0].Rows)
                    {
                        oDataProcedura[0] = (int)dr["kod"];
                        // For each construction object, its budget items with done quantities come
                        // from usp_VratDataProVyrobniFakturu, and the item list limited to this
                        // object and cost object comes from usp_VratPolozkyNOPodleSO.
                        ds_data = VratDataSet(sProcedura, oDataProcedura, TableNames);
                        IPrvek isurpol = AspeVratInterface.VratIPrvek((int)dr["kod"], (int)dr["k_predch"]);
                        parVratData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkyNOPodleSO");
                        parVratData[0].Value = (int)dr["kod"];
                        parVratData[1].Value = k_OP_loc;
                        DataSet dsPol = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkyNOPodleSO", parVratData);

                        if (dsGlob == null)
                        {
                            dsGlob = ivarianta.Tisk_KV(isurpol, true, k_OP_loc);
                            dsGlob.Tables["Polozky"].Columns.Add("cenaProvedena", typeof(Decimal));
                            dsGlob.Tables["Polozky"].Columns.Add("cenaZbyva", typeof(Decimal));
                            dsGlob.Tables["Polozky"].Columns.Add("k_no", typeof(Int32));

                            for (int i = 0; i < dsGlob.Tables["Polozky"].Rows.Count; i++)
                            {
                                DataRow drKV = dsGlob.Tables["Polozky"].Rows[i];
                                drKV["k_no"] = k_OP_loc;
                                Int32 typKV = (Int32)drKV["k_typ_pkv"];
                                // Detail rows of the same k_typ_pkv are the candidates for this
                                // Polozky row's sums. drPol is reassigned inside the loop for the
                                // budget lookup, which does not change the array that foreach is
                                // already walking.
                                drPol = dsGlob.Tables["Detail"].Select(" k_typ_pkv = " + typKV);

                                Decimal provedenoSum = 0;
                                Decimal zbyvaSum = 0;

                                foreach (DataRow dr_pol in drPol)
                                {
                                    // Only items listed by usp_VratPolozkyNOPodleSO for this
                                    // construction object and cost object count toward the sums.
                                    if (dsPol.Tables[0].Select("k_vety = " + dr_pol["k_vety"]).Length > 0)
                                    {
                                        drPol = ds_data.Tables["PolozkyRozpoctu"].Select(" kod =" + (int)dr_pol["k_vety"]);
                                        if (drPol.Length > 0)
                                        {
                                            // With jc 10, mnozstvi 5 and provedeno 2, this adds 20
                                            // to provedenoSum and 50 − 20 = 30 to zbyvaSum; each
                                            // product passes through Round5(2) before it is
                                            // summed.
                                            provedenoSum += ((Decimal)dr_pol["jc"] * (Decimal)drPol[0]["provedeno"]).Round5(2);
                                            zbyvaSum += ((Decimal)dr_pol["jc"] * (Decimal)dr_pol["mnozstvi"]).Round5(2) - ((Decimal)dr_pol["jc"] * (Decimal)drPol[0]["provedeno"]).Round5(2);
                                        }
                                        else
                                        {
                                            // An item with no PolozkyRozpoctu row counts as
                                            // nothing done, so its whole jc × mnozstvi goes to the
                                            // remaining price.
                                            zbyvaSum += ((Decimal)dr_pol["jc"] * (Decimal)dr_pol["mnozstvi"]).Round5(2);
                                        }
                                    }
                                }

                                drKV["cenaProvedena"] = provedenoSum.Round5(2);
                                drKV["cenaZbyva"] = zbyvaSum.Round5(2);
                            }
                        }
                        else
                        {
                            // Later objects get a fresh Tisk_KV result, filled the same way, whose
                            // rows are then folded into dsGlob.
                            dsKV = ivarianta.Tisk_KV(isurpol, true, k_OP_loc);

                            dsKV.Tables["Polozky"].Columns.Add("cenaProvedena", typeof(Decimal));
                            dsKV.Tables["Polozky"].Columns.Add("cenaZbyva", typeof(Decimal));
                            dsKV.Tables["Polozky"].Columns.Add("k_no", typeof(Int32));

                            for (int i = 0; i < dsKV.Tables["Polozky"].Rows.Count; i++)
                            {
                                DataRow drKV = dsKV.Tables["Polozky"].Rows[i];
                                drKV["k_no"] = k_OP_loc;
                                Int32 typKV = (Int32)drKV["k_typ_pkv"];
                                drPol = dsKV.Tables["Detail"].Select(" k_typ_pkv = " + typKV);

                                Decimal provedenoSum = 0;
                                Decimal zbyvaSum = 0;

                                foreach (DataRow dr_pol in drPol)
                                {
                                    if (dsPol.Tables[0].Select("k_vety = " + dr_pol["k_vety"]).Length > 0)
                                    {
                                        drPol = ds_data.Tables["PolozkyRozpoctu"].Select(" kod =" + (int)dr_pol["k_vety"]);

                                        if (drPol.Length > 0)
                                        {
                                            provedenoSum += ((Decimal)dr_pol["jc"] * (Decimal)drPol[0]["provedeno"]).Round5(2);
                                            zbyvaSum += ((Decimal)dr_pol["jc"] * (Decimal)dr_pol["mnozstvi"]).Round5(2) - ((Decimal)dr_pol["jc"] * (Decimal)drPol[0]["provedeno"]).Round5(2);
                                        }
                                        else
                                        {
                                            zbyvaSum += ((Decimal)dr_pol["jc"] * (Decimal)dr_pol["mnozstvi"]).Round5(2);
                                        }
                                    }
                                }
                                drKV["cenaProvedena"] = provedenoSum.Round5(2);
                                drKV["cenaZbyva"] = zbyvaSum.Round5(2);
                            }
                            // Each pass takes the first remaining row for this code. Delete drops
                            // it from later Select results, which return current rows by default,
                            // so the loop ends once every row has been moved or merged.
                            while (dsKV.Tables["Polozky"].Select("k_no=" + k_OP_loc).Length > 0)
                            {
                                DataRow source = dsKV.Tables["Polozky"].Select("k_no=" + k_OP_loc)[0];

                                // A matching dsGlob row has the same k_typ_pkv and the same
                                // cost-object code.
                                DataRow[] dest = dsGlob.Tables["Polozky"].Select("k_typ_pkv =" + source["k_typ_pkv"] + " and k_no = " + source["k_no"]);
                                if (dest.Length < 1)
                                {
                                    // With no match, the row is copied into dsGlob and then
                                    // deleted from dsKV.
                                    dsGlob.Tables["Polozky"].ImportRow(source);
                                    source.Delete();
                                }
                                else
                                {
                                    Decimal ccena_d;
                                    Decimal ccena_s;
                                    // With a match, cena, cenaProvedena and the remaining price
                                    // are added into the dsGlob row, with DBNull on either side
                                    // counting as 0; for example, 100 and DBNull give 100.
                                    ccena_d = (dest[0]["cena"] == DBNull.Value) ? 0 : (decimal)dest[0]["cena"];
                                    ccena_s = (source["cena"] == DBNull.Value) ? 0 : (decimal)source["cena"];

                                    dest[0]["cena"] = ccena_d + ccena_s;

                                    ccena_d = (dest[0]["cenaProvedena"] == DBNull.Value) ? 0 : (decimal)dest[0]["cenaProvedena"];
                                    ccena_s = (source["cenaProvedena"] == DBNull.Value) ? 0 : (decimal)source["cenaProvedena"];

                                    dest[0]["cenaProvedena"] = ccena_d + ccena_s;

                                    ccena_d = (dest[0]["CenaZbyva"] == DBNull.Value) ? 0 : (decimal)dest[0]["CenaZbyva"];
                                    ccena_s = (source["CenaZbyva"] == DBNull.Value) ? 0 : (decimal)source["CenaZbyva"];

                                    dest[0]["CenaZbyva"] = ccena_d + ccena_s;

                                    source.Delete();
                                }
                            }
                        }
                    }

                    // dsSOs is reused here for this code's v_nakl_objekty record, which is merged
                    // as table NO only when at least one Polozky row carries this k_no.
                    if (dsSOs != null && dsGlob != null && dsGlob.Tables["Polozky"].Select("k_no=" + k_OP_loc).Length > 0)
                    {
                        dsSOs = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("v_nakl_objekty", new string[] { "*" }, "kod = " + k_OP_loc.ToString());
                        dsSOs.Tables[0].TableName = "NO";
                        dsGlob.Merge(dsSOs.Tables["NO"]);
                    }
                }

                // pridejFirmu runs only when some data was built; a null dsGlob is returned as is.
                if (dsGlob != null)
                    dsGlob = pridejFirmu(dsGlob);

                return dsGlob;
            }
            else
                throw new AspeException(ErrorID.CHYBA_482, SdileneObjekty.ChyboveHlaseni(ErrorID.CHYBA_482));
        }

    }
}
