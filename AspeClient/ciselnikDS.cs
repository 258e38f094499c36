/*
 * Prints two matrix-style code lists from a DataSet and chooses the layout and the source table
 * names by DataSetName. VytvorDataSet flattens the item table into a new Polozky table. It fills
 * druh with the item's formula after inserting its coefficients or, when there is no formula, with
 * the druh from the type lookup. It sets typ when the item's type flag allows. nastavLevel then
 * numbers each row's depth in the k_predch tree. The result also holds the Firma table from the
 * type lookup and the list table renamed to Hlavicka.
 */
using System;
using System.Collections;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using System.Windows.Forms;


using AspeServer.Interface;



namespace AspeClient
{
    /// <summary>
    /// Interní řídící sestava tisku číselníku
    /// </summary>
    [AspeSdilene.ModifyAttribute("XY", "8.6.2005", AspeSdilene.TypUpravy.Zmena, Popis = "Tisk ciselniku")]
    internal class ciselnikDS : ReportBase
    {
        private System.Data.DataSet dsZobraz;


        public ciselnikDS(string cislo, DataSet data)
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.Tabulka;

            dsZobraz = data;

            CisloSestavy = cislo;
        }

        #region Implementace tridy ReportBase
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new ucPrazdne();
                }

                return _zalozka;
            }
        }

        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                // Without a DataSet, _report stays null; an unknown DataSetName gives the empty
                // report.
                if (_report == null && dsZobraz != null)
                {
                    switch (dsZobraz.DataSetName)
                    {
                        case "CiselnikPKVXGrid_new_style":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Matrice_KV();
                            break;
                        case "CiselnikSRSeznamXGrid_new_style":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Matrice_SR();
                            break;
                        default:
                            _report = new AspeClient.CR_cz.CR_Prazdny();
                            break;
                    }
                }

                return _report;
            }
        }
        /// <summary>
        /// Returns null when no DataSet was given or when its name is neither of the two handled
        /// lists.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet dsData = null;

            if (dsZobraz != null)
            {
                string sNazevTabKod, sNazevTabPredch,
                    sNazevTabTypuPrvku,
                    sColTypPrvku, sColNazevTypuPrvku, sColKodTypu, sColKoefVzorce,
                    sTabKoef, sTabPrvku_SPol_SVz;
                ArrayList arFiltrTypPrvku = null;
                DataSet dsDopTypyPSR = null;
                dsData = new DataSet();

                // Polozky keeps the column name k_typ_pkv for both lists, so the SR list's type
                // codes are copied into it too.
                System.Data.DataTable dtPolTabulky = new DataTable();
                dtPolTabulky.Columns.Add("k_typ_pkv", typeof(int));
                dtPolTabulky.Columns.Add("kod", typeof(int));
                dtPolTabulky.Columns.Add("k_predch", typeof(int));
                dtPolTabulky.Columns.Add("level", typeof(int));
                dtPolTabulky.Columns.Add("znacka", typeof(string));
                dtPolTabulky.Columns.Add("nazev", typeof(string));
                dtPolTabulky.Columns.Add("druh", typeof(string));
                dtPolTabulky.Columns.Add("typ", typeof(string));

                dtPolTabulky.TableName = "Polozky";

                // Each case only sets source table and column names; both lists then go through
                // the same loop.
                switch (dsZobraz.DataSetName)
                {
                    case "CiselnikPKVXGrid_new_style":
                        sNazevTabTypuPrvku = "c_kv_seznam";
                        sTabPrvku_SPol_SVz = "c_kv_pkv";

                        sColKodTypu = "k_typ_pkv";

                        sColNazevTypuPrvku = "k_typ_pkv-c_kv_typy-znacka";
                        sColTypPrvku = "k_typ_pkv-c_kv_typy-nazev";
                        sTabKoef = "c_kv_koef";
                        sColKoefVzorce = "k_pkv";

                        // The KV list passes the type codes of all its items as a filter to the
                        // type lookup, while the SR list passes null.
                        arFiltrTypPrvku = new ArrayList();
                        foreach (DataRow drPol in dsZobraz.Tables[sTabPrvku_SPol_SVz].Rows)
                        {
                            arFiltrTypPrvku.Add((int)drPol["k_typ_pkv"]);
                        }

                        dsDopTypyPSR = (DataSet)AspeClient.Tools.SdileneObjekty.
                                                        ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.CB_Druh_Typ, new object[] { arFiltrTypPrvku });
                        break;
                    case "CiselnikSRSeznamXGrid_new_style":
                        sNazevTabTypuPrvku = "c_sr_seznam";
                        sTabPrvku_SPol_SVz = "c_sr_pol";

                        sColKodTypu = "k_typ_sr";

                        sColNazevTypuPrvku = "k_typ_psr-c_sr_typy-znacka";
                        sColTypPrvku = "k_typ_psr-c_sr_typy-nazev";
                        sTabKoef = "c_sr_koef";
                        sColKoefVzorce = "k_psr";

                        dsDopTypyPSR = (DataSet)AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.CB_Druh_Typ, null);
                        break;
                    default:
                        return null;

                }

                sNazevTabKod = "kod";
                sNazevTabPredch = "k_predch";

                // Column names in the item and coefficient tables that both lists share.
                string sVzorec = "vzorec", sZnacka = "znacka", sKoef = "koef";


                foreach (DataRow drPol in dsZobraz.Tables[sTabPrvku_SPol_SVz].Rows)
                {
                    DataRow drNova = dtPolTabulky.NewRow();

                    drNova["k_typ_pkv"] = drPol[sColKodTypu];
                    drNova["kod"] = drPol[sNazevTabKod];
                    drNova["k_predch"] = drPol[sNazevTabPredch];
                    drNova["znacka"] = drPol[sColNazevTypuPrvku];
                    drNova["nazev"] = drPol[sColTypPrvku];


                    DataRow[] drTypy1 = null;
                    if (dsDopTypyPSR != null && dsDopTypyPSR.Tables.Contains("druh_a_typ"))
                    {
                        // Type row for this item, matched by its type code; it stays null when the
                        // lookup result has no druh_a_typ table.
                        drTypy1 = dsDopTypyPSR.Tables["druh_a_typ"].Select(" kod = " + (int)drPol[sColKodTypu]);
                    }
                    // A non-blank formula takes priority over the looked-up druh.
                    if (drPol[sVzorec] != DBNull.Value && drPol[sVzorec].ToString().Trim() != "")
                    {
                        // Each coefficient row of the item replaces its {znacka} placeholder in
                        // the formula; a placeholder without a row stays as written. Example:
                        // "[{A}*2]" with A = 1.50 becomes "1.5*2" once the brackets are removed.
                        // Number text uses the current culture's decimal separator.
                        DataRow[] drKoefsVzorce = dsZobraz.Tables[sTabKoef].Select(sColKoefVzorce + "=" + drPol[sNazevTabKod]);
                        string sVzorecNahraz = drPol[sVzorec].ToString().Trim();
                        foreach (DataRow drKoefVzorce in drKoefsVzorce)
                        {
                            string sCisloKoefPole = "{" + drKoefVzorce[sZnacka].ToString().Trim() + "}";
                            decimal dPrKoef = System.Convert.ToDecimal(drKoefVzorce[sKoef]);

                            // Zero is kept whole; other values drop only trailing zeros of the
                            // fraction, so a whole number like 10 stays "10".
                            if (dPrKoef == 0M)
                                sVzorecNahraz = sVzorecNahraz.Replace(sCisloKoefPole, dPrKoef.ToString().Trim());
                            else
                                sVzorecNahraz = sVzorecNahraz.Replace(sCisloKoefPole, dPrKoef.ToString("0.############################"));



                        }
                        // The square brackets are only removed after all substitutions are done.
                        sVzorecNahraz = sVzorecNahraz.Replace("[", "");
                        sVzorecNahraz = sVzorecNahraz.Replace("]", "");

                        drNova["druh"] = sVzorecNahraz;
                    }
                    else if (drTypy1 != null && drTypy1.Length != 0)
                    {
                        drNova["druh"] = drTypy1[0]["druh"].ToString().Trim();
                    }

                    // typ is set only when a type row was found and the item's typ_pkv column is
                    // non-null and non-zero.
                    if (drTypy1 != null && drTypy1.Length != 0
                        && drPol["k_typ_pkv-c_kv_typy-typ_pkv"] != DBNull.Value
                        && System.Convert.ToInt32(drPol["k_typ_pkv-c_kv_typy-typ_pkv"]) != 0)
                    {
                        drNova["typ"] = drTypy1[0]["typ"].ToString().Trim();
                    }

                    dtPolTabulky.Rows.Add(drNova);
                }

                // Firma is taken from the type lookup result, not from a separate header print.
                dsData.Merge(dsDopTypyPSR.Tables["Firma"]);

                // Starts at the root rows, whose k_predch is null, with level 0.
                nastavLevel(0, -1, ref dtPolTabulky, sNazevTabKod, sNazevTabPredch);

                dsData.Merge(dtPolTabulky);

                dsData.Merge(dsZobraz.Tables[sNazevTabTypuPrvku]);
                // The list table is renamed after the merge so the report finds it as Hlavicka.
                dsData.Tables[sNazevTabTypuPrvku].TableName = "Hlavicka";
            }
            this.UpdateReportObjectsLocalization();

            return dsData;
        }

        /// <summary>
        /// Recursively gives each child a level one higher than its parent. Example: root kod 7
        /// gets 0, rows with k_predch 7 get 1, and their children get 2. Rows whose k_predch
        /// matches no row are never reached and keep level DBNull.
        /// </summary>
        private void nastavLevel(int level, int k_predch, ref System.Data.DataTable dt, string k, string kp)
        {
            DataRow[] kPotomci = null;
            if (k_predch == -1)
                kPotomci = dt.Select(kp + " is null");
            else
                kPotomci = dt.Select(kp + "=" + k_predch);

            for (int i = 0; i < kPotomci.Length; i++)
            {
                kPotomci[i]["level"] = level;
                nastavLevel(level + 1, (int)kPotomci[i][k], ref dt, k, kp);
            }
        }

        #endregion
    }
}
