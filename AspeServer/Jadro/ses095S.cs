/*
 * Builds the data set for printing an association's customer invoice. It first selects invoice
 * codes, either one given code or all invoices matching variant, month, year, investor and invoice
 * kind. Each invoice is loaded through usp__SES_Faktura_SdruzeniN, and the loaded invoices are
 * folded into one set: amounts are summed into the first row of the first table and the Faktura
 * rows are merged. Contractor, header and variant tables from usp__SES_Faktura_SdruzeniHlavicka
 * are then appended, followed by the supplier invoice and investor tables from
 * usp__SES_Faktura_SdruzeniSeznam. The investor row also gets a comma-joined list of object marks.
 */
using AspeSdilene;
using AspeServer.Interface;
using System;
using System.Data;

namespace AspeServer.Jadro
{
    /// <summary>
    /// sdruzena
    /// Třída pro tisk faktur odberatele za sdružení
    /// </summary>
    class ses095S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            // A null param, or a param[0] that is not an IPrvek, skips everything and ends in the
            // AspeException at the end of the method.
            if (param != null)
            {
                IPrvek varianta = param[0] as IPrvek;
                // druh 2 selects advance invoices (zalohova_f = 1); any other value selects
                // non-advance ones, and valorisation invoices are excluded in both cases.
                int druh = Convert.ToInt32(param[2]);
                if (varianta != null)
                {
                    DataSet dtTemp = null;
                    object[] paramVetve = new object[6];

                    int export = (int)param[8];
                    int kod = (int)param[9];
                    DataSet faktury = new DataSet();
                    // A positive kod selects exactly that invoice; zero or a negative value falls
                    // back to filtering by variant, month (param[7]), year (param[6]), investor
                    // (param[1]) and kind.
                    if (kod > 0)
                    {
                        faktury = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                            "select kod from uv__f_faktury_sdruzeni where kod = " + kod);
                    }
                    else
                    {
                        faktury = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                            "select kod from uv__f_faktury_sdruzeni where k_varianta = " + ((IVarianta)varianta).KodVety +
                            " and mesic = " + Convert.ToInt32(param[7]).ToString() + " and rok = " + Convert.ToInt32(param[6]).ToString() +
                            " and k_investor = " + Convert.ToInt32(param[1]).ToString() + " and isnull(zalohova_f,0) = " +
                            (druh == 2 ? "1" : "0") + " and isnull(valorizacni_f,0) = 0");
                    }

                    DataSet dtFaktury = new DataSet();

                    foreach (DataRow dr in faktury.Tables[0].Rows)
                    {
                        paramVetve[0] = dr["kod"];
                        paramVetve[1] = druh;
                        dtTemp = VratDataSet("usp__SES_Faktura_SdruzeniN", paramVetve, new string[] { "Vypocty", "Faktura" });
                        // The first invoice's data set is copied as the base, and each later
                        // invoice adds its nine amount columns into the base's first row. For
                        // example, a base celkem of 100 plus a branch celkem of 40 leaves 140.
                        if (dtFaktury.Tables.Count == 0)
                        {
                            dtFaktury = dtTemp.Copy();
                        }
                        else
                        {
                            DataRow oZaklad = dtFaktury.Tables[0].Rows[0];
                            DataRow oVetev = dtTemp.Tables[0].Rows[0];

                            oZaklad["doposud_provedene_prace"] = Convert.ToDecimal(oZaklad["doposud_provedene_prace"]) + Convert.ToDecimal(oVetev["doposud_provedene_prace"]);
                            oZaklad["prace_v_fa_obdobi"] = Convert.ToDecimal(oZaklad["prace_v_fa_obdobi"]) + Convert.ToDecimal(oVetev["prace_v_fa_obdobi"]);
                            oZaklad["provedene_prace_celkem"] = Convert.ToDecimal(oZaklad["provedene_prace_celkem"]) + Convert.ToDecimal(oVetev["provedene_prace_celkem"]);

                            oZaklad["doposud_fakturovano"] = Convert.ToDecimal(oZaklad["doposud_fakturovano"]) + Convert.ToDecimal(oVetev["doposud_fakturovano"]);
                            oZaklad["k_uhrade_ve_fa_obdobi"] = Convert.ToDecimal(oZaklad["k_uhrade_ve_fa_obdobi"]) + Convert.ToDecimal(oVetev["k_uhrade_ve_fa_obdobi"]);
                            oZaklad["celkem"] = Convert.ToDecimal(oZaklad["celkem"]) + Convert.ToDecimal(oVetev["celkem"]);

                            oZaklad["dph_doposud"] = Convert.ToDecimal(oZaklad["dph_doposud"]) + Convert.ToDecimal(oVetev["dph_doposud"]);
                            oZaklad["dph_ve_faktur_obdobi"] = Convert.ToDecimal(oZaklad["dph_ve_faktur_obdobi"]) + Convert.ToDecimal(oVetev["dph_ve_faktur_obdobi"]);
                            oZaklad["dph_celkem"] = Convert.ToDecimal(oZaklad["dph_celkem"]) + Convert.ToDecimal(oVetev["dph_celkem"]);

                            // Only the Faktura rows of later invoices are merged in; the base
                            // keeps only its own first row in the summed table.
                            dtFaktury.Tables["Faktura"].Merge(dtTemp.Tables["Faktura"]);
                        }
                    }
                    // When no invoice matches, the set has no tables and nothing is printed.
                    if (dtFaktury.Tables.Count == 0)
                    {
                        return null;
                    }
                    // param[4] and param[5] are unboxed with (int), so they must be boxed ints or
                    // the cast throws InvalidCastException.
                    paramVetve = new object[6];
                    paramVetve[0] = ((IVarianta)varianta).KodVety;
                    paramVetve[1] = (int)param[4];
                    paramVetve[2] = (int)param[5];

                    dtTemp = VratDataSet("usp__SES_Faktura_SdruzeniHlavicka", paramVetve, new string[] { "FA_zhotovitel", "FA_zahlavi", "Varianta" });
                    // Copies are added because a DataTable already belonging to one DataSet cannot
                    // be added to another.
                    dtFaktury.Tables.Add(dtTemp.Tables["FA_zhotovitel"].Copy());
                    dtFaktury.Tables.Add(dtTemp.Tables["FA_zahlavi"].Copy());
                    dtFaktury.Tables.Add(dtTemp.Tables["Varianta"].Copy());

                    // The list call repeats the selection values (variant, investor, month, year,
                    // code, kind) and adds the boolean flags from param[11] and param[12].
                    paramVetve = new object[8];
                    paramVetve[0] = ((IVarianta)varianta).KodVety;
                    paramVetve[1] = (int)param[1];
                    paramVetve[2] = (int)param[7];
                    paramVetve[3] = (int)param[6];
                    paramVetve[4] = kod;
                    paramVetve[5] = druh;
                    paramVetve[6] = (bool)param[11];
                    paramVetve[7] = (bool)param[12];
                    dtTemp = VratDataSet("usp__SES_Faktura_SdruzeniSeznam", paramVetve, new string[] { "DodFa", "Investor", "ObjFA" });
                    string znackaObjektu = string.Empty;
                    // Object marks are joined with ", ", giving for example A, B, C; with no ObjFA
                    // rows the string stays empty.
                    foreach (DataRow drObjekt in dtTemp.Tables["ObjFA"].Rows)
                    {
                        if (znackaObjektu == string.Empty)
                        {
                            znackaObjektu = drObjekt["znacka"].ToString();
                        }
                        else
                        {
                            znackaObjektu += ", " + drObjekt["znacka"].ToString();
                        }
                    }
                    // Any exception here, such as an Investor table without rows, is rethrown as
                    // an invoice without an investor.
                    try
                    {
                        dtTemp.Tables["Investor"].Columns.Add("Objekty", Type.GetType("System.String"));
                        dtTemp.Tables["Investor"].Rows[0]["Objekty"] = znackaObjektu;
                    }
                    catch
                    {
                        throw new AspeException(ErrorID.cz_d_aspe_jadro, "Faktura nema investora");
                    }

                    dtFaktury.Tables.Add(dtTemp.Tables["DodFA"].Copy());
                    dtFaktury.Tables.Add(dtTemp.Tables["Investor"].Copy());

                    return dtFaktury;
                }

            }

            // Reached only when param is null or param[0] is not an IPrvek.
            throw new AspeException(ErrorID.cz_d_aspe_jadro, SdileneObjekty.ChyboveHlaseni(ErrorID.cz_d_aspe_jadro));
        }

        #endregion
    }
}
