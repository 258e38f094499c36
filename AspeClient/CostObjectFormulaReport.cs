/*
 * Prepares a report of calculation formulas per cost object for a variant, with report type
 * CR035_CI. Report chooses one of three layouts from the garrolix flag and Typ_sestavy, and sets
 * the matching data set name. VytvorDataSet stops with a message when the price type of the
 * STAVEBNI_OBJEKT ancestor is 2. Otherwise it calls Tisk with the element, KodNO, K_datu and
 * Typ_sestavy, and adds oc and nc prices to every NO row. In garrolix mode it also cleans the
 * Polozky rows, fills a wide pkv table with one column group per cost mark, merges it into the
 * result and lists missing marks in a dialog.
 */
using System;
using System.Windows.Forms;

using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene.Enums;
using AspeSdilene.Utils;

using AspeServer.Interface;

namespace AspeClient
{
    class CostObjectFormulaReport : ReportBase
    {
        /// <summary>
        /// Jmeno is set to CR035_CI, which VytvorDataSet passes to Tisk as the report type.
        /// </summary>
        public CostObjectFormulaReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            //Vstupní parametry

            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.CR035_CI;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }


        /// <summary>
        /// Vrací objekt typu
        /// Control
        /// Nastavení uživatelom
        /// </summary>
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {

            get
            {

                // When the element is not an IVarianta, _zalozka stays null and every read returns
                // null.
                if ((_zalozka == null) && (prvekVlastnost is AspeServer.Interface.IVarianta))
                {
                    _zalozka = new zalozkaParametry.ucKVNO((prvekVlastnost as AspeServer.Interface.IVarianta));
                }
                return _zalozka;

            }

        }



        /// <summary>
        /// Generování sestavy
        /// Tato metoda navrací hodnoty v závislosti na nastavení v tabulce TabulkaNastaveni
        /// (Generuje nám tedy uloženou sestavu), nebo může vrátit novou sestavu, v závisloti
        /// na nastavení v definovaných modulech
        /// </summary>
        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {


                // When TabulkaNastaveni is null, _report stays null, and a later read tries again.
                if ((_report == null))
                {
                    if (TabulkaNastaveni != null)
                    {
                        // The unboxing cast throws if garrolix holds DBNull, so the settings row
                        // must always carry this flag.
                        if ((bool)TabulkaNastaveni.Rows[0]["garrolix"])
                        {
                            // Report type 3 gets its own variant layout. Both garrolix layouts share
                            // one data set name, so the data must fit either layout.
                            if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 3)
                            {
                                _report = new CR_cz.Modul_04_Kalkulace.CR_KVNOv2_GARROLIX_Varianta();
                                this.JmenoDataSetu = "kalkulacni_vzorce_nakladove_objekty_garrolix";
                            }
                            else
                            {
                                _report = new CR_cz.Modul_04_Kalkulace.CR_KVNOv2_GARROLIX();
                                this.JmenoDataSetu = "kalkulacni_vzorce_nakladove_objekty_garrolix";
                            }
                        }
                        else
                        {
                            // The non-garrolix layout uses its own data set name, which differs
                            // from the two garrolix layouts.
                            _report = new CR_cz.Modul_04_Kalkulace.CR_KVNOv2();
                            this.JmenoDataSetu = "kalkulacni_vzorce_nakladove_objekty";
                        }
                    }
                }
                return _report;
            }
        }

        /// <summary>
        /// Builds the data set. Every report type reads per-cost-object totals; only the garrolix mode
        /// also builds the flat "pkv" formula table and the missing-category dialog.
        /// </summary>
        public override System.Data.DataSet VytvorDataSet()
        {
            // Reads typ_ceny from the STAVEBNI_OBJEKT ancestor of the element. The value is parsed
            // through ToString, so any stored numeric type works.
            DataSet dsKon = VratPredchudceTypu(prvekVlastnost, TYP_UZLU.STAVEBNI_OBJEKT).VratVlastnosti("typ_ceny");

            // zkontrolujeme jestli je typ ceny rozpočtu "normální"
            if ((dsKon != null) && (dsKon.Tables[0].Rows[0]["typ_ceny"] != DBNull.Value) && (Convert.ToInt32(dsKon.Tables[0].Rows[0]["typ_ceny"].ToString()) == 2))
            {
                // máme upozornit uživatele že sestava nejde upravit 
                MessageBox.Show(Resource.VratString("ReportyStrings", "strErrVarKalkulCeny"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // The method returns null after the message, and Tisk is never called.
                return null;
            }
            DataSet nactena = null;
            if ((TabulkaNastaveni != null))
            {

                // The argument order is element, KodNO, K_datu and Typ_sestavy. KodNO is passed
                // raw and may be DBNull, while K_datu and Typ_sestavy are unboxed and throw on
                // DBNull. param[3] is read again further down to pick the 8C variant.
                object[] param = new object[] { prvekVlastnost, TabulkaNastaveni.Rows[0]["KodNO"], ((DateTime)TabulkaNastaveni.Rows[0]["K_datu"]), ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"]) };
                nactena = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, param);

                if ((nactena != null))
                {

                    // The settings table is added, so the layout can read it. The same
                    // single-DataSet rule applies: adding it a second time, while it still belongs
                    // to an earlier result, throws.
                    nactena.Tables.Add(TabulkaNastaveni);
                    // Two decimal columns are added to every cost object row and filled in the
                    // loop below.
                    nactena.Tables["NO"].Columns.Add("oc", typeof(decimal));
                    nactena.Tables["NO"].Columns.Add("nc", typeof(decimal));


                    foreach (DataRow row in nactena.Tables["NO"].Rows)
                    {
                        // The filter is built by joining in the code directly, so row["kod"] must
                        // be a number. Rows without a code are skipped, as "k_no =" would throw.
                        if (row["kod"] == DBNull.Value)
                            continue;
                        DataRow[] result = nactena.Tables["Polozky"].Select("k_no =" + row["kod"]);

                        // Both start at 0, so a cost object with no row of a given type gets 0 for
                        // it.
                        decimal dNC = 0, dOC = 0;

                        foreach (DataRow row1 in result)
                        {
                            // The typ value is compared as text with the enum member name, so the
                            // column must hold that name. When several rows share a type, the last
                            // one wins.
                            if ((row1["typ"].ToString()) == TypPKV_C_KV_TYPY.Plannned_costs.ToString())
                            {
                                dOC = (decimal)row1["cena"];
                            }
                            if ((row1["typ"].ToString()) == TypPKV_C_KV_TYPY.Estimated_costs.ToString())
                            {
                                dNC = (decimal)row1["cena"];
                            }
                        }

                        row["oc"] = dNC;
                        row["nc"] = dOC;
                    }
                    // The garrolix layouts do not accept null values, so nulls are replaced with empty
                    // text or zero before the table is built.
                    if ((bool)TabulkaNastaveni.Rows[0]["garrolix"])
                    {
                        //gemboxni pole nezvlada null value -> nastavit na ""
                        foreach (DataRow row in nactena.Tables["Polozky"].Rows)
                        {
                            // Marks are trimmed and lower-cased here, and each lookup below
                            // compares znacka with a literal mark in a Select filter.
                            if (row["znacka"] != DBNull.Value)
                                row["znacka"] = row["znacka"].ToString().Trim().ToLower();
                            // nazev is trimmed, and a null nazev becomes an empty string.
                            if (row["nazev"] != DBNull.Value)
                                row["nazev"] = row["nazev"].ToString().Trim().ToString();
                            else
                                row["nazev"] = "";
                            
                            // Missing amounts become 0. Later code reads this column as cenaZbyva,
                            // and DataRow column lookup falls back to a case-insensitive match of
                            // the name.
                            if (row["cena"] == DBNull.Value)
                                row["cena"] = 0;
                            if (row["CenaZbyva"] == DBNull.Value)
                                row["CenaZbyva"] = 0;
                        }

                        // pkv is a flat table with groups of znacka, cena, zbyva and nazev, one
                        // group per cost mark. The marks map to groups as follows: oc to oc, nc to
                        // nc, n to ne, 8M to m_d, 8S to s_p, 8D to d_d, 8H to h, 8C or 8Ce to ce,
                        // 8O to o and 8Ci to ci. The k group holds the coefficient and has no
                        // zbyva column.
                        DataTable tabulka1 = new DataTable("pkv");
                        tabulka1.TableName = "pkv";
                        tabulka1.Columns.Add("znacka_oc", typeof(string));
                        tabulka1.Columns.Add("cena_oc", typeof(decimal));
                        tabulka1.Columns.Add("zbyva_oc", typeof(decimal));
                        tabulka1.Columns.Add("nazev_oc", typeof(string));

                        tabulka1.Columns.Add("znacka_nc", typeof(string));
                        tabulka1.Columns.Add("cena_nc", typeof(decimal));
                        tabulka1.Columns.Add("zbyva_nc", typeof(decimal));
                        tabulka1.Columns.Add("nazev_nc", typeof(string));



                        tabulka1.Columns.Add("nazev_m", typeof(string));
                        tabulka1.Columns.Add("znacka_m_d", typeof(string));
                        tabulka1.Columns.Add("cena_m_d", typeof(decimal));
                        tabulka1.Columns.Add("zbyva_m_d", typeof(decimal));
                        tabulka1.Columns.Add("nazev_m_d", typeof(string));

                        tabulka1.Columns.Add("znacka_m_s", typeof(string));
                        tabulka1.Columns.Add("cena_m_s", typeof(decimal));
                        tabulka1.Columns.Add("zbyva_m_s", typeof(decimal));
                        tabulka1.Columns.Add("nazev_m_s", typeof(string));

                        tabulka1.Columns.Add("nazev_s", typeof(string));
                        tabulka1.Columns.Add("znacka_s_p", typeof(string));
                        tabulka1.Columns.Add("cena_s_p", typeof(decimal));
                        tabulka1.Columns.Add("zbyva_s_p", typeof(decimal));
                        tabulka1.Columns.Add("nazev_s_p", typeof(string));

                        tabulka1.Columns.Add("znacka_s_o", typeof(string));
                        tabulka1.Columns.Add("cena_s_o", typeof(decimal));
                        tabulka1.Columns.Add("zbyva_s_o", typeof(decimal));
                        tabulka1.Columns.Add("nazev_s_o", typeof(string));

                        tabulka1.Columns.Add("znacka_s_h", typeof(string));
                        tabulka1.Columns.Add("cena_s_h", typeof(decimal));
                        tabulka1.Columns.Add("zbyva_s_h", typeof(decimal));
                        tabulka1.Columns.Add("nazev_s_h", typeof(string));

                        tabulka1.Columns.Add("nazev_d", typeof(string));
                        tabulka1.Columns.Add("znacka_d_d", typeof(string));
                        tabulka1.Columns.Add("cena_d_d", typeof(decimal));
                        tabulka1.Columns.Add("zbyva_d_d", typeof(decimal));
                        tabulka1.Columns.Add("nazev_d_d", typeof(string));

                        tabulka1.Columns.Add("znacka_d_r", typeof(string));
                        tabulka1.Columns.Add("cena_d_r", typeof(decimal));
                        tabulka1.Columns.Add("zbyva_d_r", typeof(decimal));
                        tabulka1.Columns.Add("nazev_d_r", typeof(string));

                        tabulka1.Columns.Add("znacka_d_n", typeof(string));
                        tabulka1.Columns.Add("cena_d_n", typeof(decimal));
                        tabulka1.Columns.Add("zbyva_d_n", typeof(decimal));
                        tabulka1.Columns.Add("nazev_d_n", typeof(string));

                        tabulka1.Columns.Add("znacka_h", typeof(string));
                        tabulka1.Columns.Add("cena_h", typeof(decimal));
                        tabulka1.Columns.Add("zbyva_h", typeof(decimal));
                        tabulka1.Columns.Add("nazev_h", typeof(string));

                        tabulka1.Columns.Add("znacka_ce", typeof(string));
                        tabulka1.Columns.Add("cena_ce", typeof(decimal));
                        tabulka1.Columns.Add("zbyva_ce", typeof(decimal));
                        tabulka1.Columns.Add("nazev_ce", typeof(string));

                        tabulka1.Columns.Add("znacka_o", typeof(string));
                        tabulka1.Columns.Add("cena_o", typeof(decimal));
                        tabulka1.Columns.Add("zbyva_o", typeof(decimal));
                        tabulka1.Columns.Add("nazev_o", typeof(string));

                        tabulka1.Columns.Add("znacka_ci", typeof(string));
                        tabulka1.Columns.Add("cena_ci", typeof(decimal));
                        tabulka1.Columns.Add("zbyva_ci", typeof(decimal));
                        tabulka1.Columns.Add("nazev_ci", typeof(string));

                        tabulka1.Columns.Add("znacka_ne", typeof(string));
                        tabulka1.Columns.Add("cena_ne", typeof(decimal));
                        tabulka1.Columns.Add("zbyva_ne", typeof(decimal));
                        tabulka1.Columns.Add("nazev_ne", typeof(string));

                        tabulka1.Columns.Add("znacka_k", typeof(string));
                        tabulka1.Columns.Add("cena_k", typeof(decimal));
                        tabulka1.Columns.Add("nazev_k", typeof(string));

                        // k_no holds the kod of the cost object that last wrote into the row.
                        tabulka1.Columns.Add("k_no", typeof(int));






                        // These hold the oc and nc prices used to compute coefficient K.
                        decimal Nc = 0;
                        decimal Oc = 0;
                        // The row is created once, outside the loop, so every pass over the NO
                        // rows writes into this same DataRow object.
                        DataRow newRow1 = tabulka1.NewRow();


                        


                        // radek pro kamen. vzorce



                        //vytvorit si tabulku do ktere se budou vypisovat nenalezene znacky po
                        //porovnani tabulek
                        DataTable invalidValues = new DataTable();
                        // Collects each mark that is missing for at least one cost object. Each
                        // mark is listed once, because every Add is guarded by a Select on znacka.
                        invalidValues.Columns.Add("znacka", typeof(string));
                        invalidValues.Columns.Add("nazev", typeof(string));


                        // cislo counts every NO row visited, including rows without a code. It is
                        // used to add newRow1 to pkv only once.
                        int kod = 0;
                        int cislo = 0;

                        foreach (DataRow row in nactena.Tables["NO"].Rows)
                        {
                            cislo++;
                            if (row["kod"] != DBNull.Value)
                            {
                                kod = (int)row["kod"];





                                // Records which cost object the following values belong to.
                                newRow1["k_no"] = kod;

                                // plánované výnosy
                                DataRow[] result2 = nactena.Tables["Polozky"].Select("znacka = 'oc' and k_no=" + kod.ToString());
                                // A match needs exactly one row. Zero rows and duplicate rows both
                                // take the fallback path, which writes zeros and a default name
                                // and records the mark.
                                if (result2.Length == 1)
                                {
                                    newRow1["znacka_oc"] = "oc";
                                    newRow1["cena_oc"] = result2[0]["cena"];
                                    newRow1["zbyva_oc"] = result2[0]["cenaZbyva"];
                                    newRow1["nazev_oc"] = result2[0]["nazev"];
                                    // Convert.ToDecimal is used because this value feeds the
                                    // division for K further down.
                                    Oc = Convert.ToDecimal(result2[0]["cena"]);
                                }
                                else
                                {
                                    //chyba
                                    newRow1["znacka_oc"] = "oc";
                                    newRow1["cena_oc"] = 0;
                                    newRow1["zbyva_oc"] = 0;
                                    // The fallback name comes from the string resources. The
                                    // dialog row below uses the upper-case mark OC, while pkv
                                    // keeps the lower-case oc.
                                    newRow1["nazev_oc"] = StringResource.GetString("strPlanVynosy");

                                    DataRow row1 = invalidValues.NewRow();
                                    row1["znacka"] = "OC";
                                    row1["nazev"] = "PLÁN. VÝNOSY";

                                    // The duplicate check compares znacka text only, so a missing
                                    // mark is listed once however many cost objects lack it.
                                    if (invalidValues.Select("znacka='" + row1
                                        ["znacka"].ToString() + "'").Length == 0)
                                        invalidValues.Rows.Add(row1);

                                }
                                result2 = null;

                                // The mark n fills the ne group.
                                result2 = nactena.Tables["Polozky"].Select("znacka = 'n' and k_no=" + kod.ToString());
                                if (result2.Length == 1)
                                {
                                    newRow1["znacka_ne"] = "n";
                                    newRow1["cena_ne"] = result2[0]["cena"];
                                    newRow1["zbyva_ne"] = result2[0]["cenaZbyva"];
                                    newRow1["nazev_ne"] = result2[0]["nazev"];
                                }
                                else
                                {
                                    //chyba
                                    newRow1["znacka_ne"] = "n";
                                    newRow1["cena_ne"] = 0;
                                    newRow1["zbyva_ne"] = 0;
                                    newRow1["nazev_ne"] = "Neurčeno";

                                    DataRow row1 = invalidValues.NewRow();
                                    row1["znacka"] = "N";
                                    row1["nazev"] = "Neurčeno";

                                    if (invalidValues.Select("znacka='" + row1
                                        ["znacka"].ToString() + "'").Length == 0)
                                        invalidValues.Rows.Add(row1);

                                }
                                result2 = null;


                                // plánované náklady
                                result2 = nactena.Tables["Polozky"].Select("znacka = 'nc' and k_no=" + kod.ToString());
                                if (result2.Length == 1)
                                {
                                    newRow1["znacka_nc"] = "nc";
                                    newRow1["cena_nc"] = result2[0]["cena"];
                                    newRow1["zbyva_nc"] = result2[0]["cenaZbyva"];
                                    newRow1["nazev_nc"] = result2[0]["nazev"];
                                    // Convert.ToDecimal is used because this value is the divisor
                                    // when K is computed.
                                    Nc = Convert.ToDecimal(result2[0]["cena"]);
                                }
                                else
                                {
                                    // chyba
                                    newRow1["znacka_nc"] = "nc";
                                    newRow1["cena_nc"] = 0;
                                    newRow1["zbyva_nc"] = 0;
                                    newRow1["nazev_nc"] = StringResource.GetString("strPlanNaklady");

                                    DataRow row1 = invalidValues.NewRow();
                                    row1["znacka"] = "NC";
                                    row1["nazev"] = StringResource.GetString("strPlanNaklady");

                                    if (invalidValues.Select("znacka='" + row1
                                        ["znacka"].ToString() + "'").Length == 0)
                                        invalidValues.Rows.Add(row1);

                                }
                                result2 = null;


                                #region znacky_nakladu


                                // 8M nazev          
                                result2 = nactena.Tables["Polozky"].Select("znacka = '8M' and k_no=" + kod.ToString());
                                // 8M fills the m_d group.
                                if (result2.Length == 1)
                                {
                                    newRow1["znacka_m_d"] = "8M";
                                    newRow1["cena_m_d"] = result2[0]["cena"];
                                    newRow1["zbyva_m_d"] = result2[0]["cenaZbyva"];
                                    newRow1["nazev_m_d"] = result2[0]["nazev"];
                                }
                                else
                                {
                                    // chyba
                                    newRow1["znacka_m_d"] = "8M";
                                    newRow1["cena_m_d"] = 0;
                                    newRow1["zbyva_m_d"] = 0;
                                    newRow1["nazev_m_d"] = "Náklady personální";

                                    DataRow row1 = invalidValues.NewRow();
                                    row1["znacka"] = "8M";
                                    row1["nazev"] = "Náklady personální";

                                    if (invalidValues.Select("znacka='" + row1
                                        ["znacka"].ToString() + "'").Length == 0)
                                        invalidValues.Rows.Add(row1);

                                }
                                result2 = null;



                                // 8S nazev
                                result2 = nactena.Tables["Polozky"].Select("znacka = '8S' and k_no=" + kod.ToString());
                                if (result2.Length == 1)
                                {
                                    newRow1["znacka_s_p"] = "8S";
                                    newRow1["cena_s_p"] = result2[0]["cena"];
                                    newRow1["zbyva_s_p"] = result2[0]["cenaZbyva"];
                                    newRow1["nazev_s_p"] = result2[0]["nazev"];
                                }
                                else
                                {
                                    // chyba
                                    newRow1["znacka_s_p"] = "8S";
                                    newRow1["cena_s_p"] = 0;
                                    newRow1["zbyva_s_p"] = 0;
                                    newRow1["nazev_s_p"] = "Stroje a zařízení";

                                    DataRow row1 = invalidValues.NewRow();
                                    row1["znacka"] = "8S";
                                    row1["nazev"] = "Stroje a zařízení";

                                    if (invalidValues.Select("znacka='" + row1
                                        ["znacka"].ToString() + "'").Length == 0)
                                        invalidValues.Rows.Add(row1);


                                }
                                result2 = null;


                                // 8D nazev
                                result2 = nactena.Tables["Polozky"].Select("znacka = '8D' and k_no=" + kod.ToString());
                                if (result2.Length == 1)
                                {
                                    newRow1["znacka_d_d"] = "8D";
                                    newRow1["cena_d_d"] = result2[0]["cena"];
                                    newRow1["zbyva_d_d"] = result2[0]["cenaZbyva"];
                                    newRow1["nazev_d_d"] = result2[0]["nazev"];
                                }
                                else
                                {
                                    // chyba
                                    newRow1["znacka_d_d"] = "8D";
                                    newRow1["cena_d_d"] = 0;
                                    newRow1["zbyva_d_d"] = 0;
                                    newRow1["nazev_d_d"] = "Doprava";

                                    DataRow row1 = invalidValues.NewRow();
                                    row1["znacka"] = "8D";
                                    row1["nazev"] = "Doprava";

                                    if (invalidValues.Select("znacka='" + row1
                                        ["znacka"].ToString() + "'").Length == 0)
                                        invalidValues.Rows.Add(row1);

                                }
                                result2 = null;


                                // 8H nazev
                                result2 = nactena.Tables["Polozky"].Select("znacka = '8H' and k_no=" + kod.ToString());
                                if (result2.Length == 1)
                                {
                                    newRow1["znacka_h"] = "8H";
                                    newRow1["cena_h"] = result2[0]["cena"];
                                    newRow1["zbyva_h"] = result2[0]["cenaZbyva"];
                                    newRow1["nazev_h"] = result2[0]["nazev"];
                                }
                                else
                                {
                                    // chyba
                                    newRow1["znacka_h"] = "8H";
                                    newRow1["cena_h"] = 0;
                                    newRow1["zbyva_h"] = 0;
                                    newRow1["nazev_h"] = "Spotřeba mat.";

                                    DataRow row1 = invalidValues.NewRow();
                                    row1["znacka"] = "8H";
                                    row1["nazev"] = "Spotřeba mat.";

                                    if (invalidValues.Select("znacka='" + row1
                                        ["znacka"].ToString() + "'").Length == 0)
                                        invalidValues.Rows.Add(row1);

                                }
                                result2 = null;


                                // Report type 3 computes the ce group as 8C minus 8Ci. All other
                                // types read 8Ce directly and add any 8Cvr amount to it.
                                if (((int)param[3]) == 3)
                                {
                                    #region Stavební objekty


                                    // 8C nazev, pouze v případě stavebních objektů a varianty KVNO

                                    result2 = nactena.Tables["Polozky"].Select("znacka = '8C' and k_no=" + kod.ToString());

                                    // 8Ci is looked up here as well, because it is subtracted from
                                    // 8C. It still gets its own ci group further down.
                                    DataRow[] result3 = nactena.Tables["Polozky"].Select("znacka = '8Ci' and k_no=" + kod.ToString());

                                    if ((result2.Length == 1) && (result3.Length == 1))
                                    {
                                        // The label 8Ce-8Ci marks the group as a difference rather
                                        // than a single stored mark.
                                        newRow1["znacka_ce"] = "8Ce-8Ci";
                                        // For example, 8C = 1000 and 8Ci = 300 gives 700. The
                                        // decimal casts throw if either price is DBNull, because
                                        // this path is not run through the garrolix null cleanup.
                                        newRow1["cena_ce"] = ((decimal)result2[0]["cena"]) - ((decimal)result3[0]["cena"]);
                                        newRow1["zbyva_ce"] = ((decimal)result2[0]["cenaZbyva"]) - ((decimal)result3[0]["cenaZbyva"]);
                                        newRow1["nazev_ce"] = result2[0]["nazev"];

                                    }
                                    else
                                    {
                                        // chyba
                                        if (result3.Length != 1) //tady nebude chyba, pokud na soupise nebuou suby
                                        {
                                            newRow1["znacka_ce"] = "8Ce";
                                            newRow1["cena_ce"] = 0;
                                            newRow1["nazev_ce"] = "Subdodávky ext.";
                                       
                                            DataRow row1 = invalidValues.NewRow();
                                            row1["znacka"] = "8Ce";
                                            row1["nazev"] = "Subdodávky ext.";

                                            if (invalidValues.Select("znacka='" + row1
                                               ["znacka"].ToString() + "'").Length == 0)
                                                invalidValues.Rows.Add(row1);
                                        }

                                        // A missing 8C replaces any values written above with
                                        // zeros and the name Subdodávky.
                                        if (result2.Length != 1)
                                        {
                                            newRow1["znacka_ce"] = "8C";
                                            newRow1["cena_ce"] = 0;
                                            newRow1["zbyva_ce"] = 0;
                                            newRow1["nazev_ce"] = "Subdodávky";

                                            DataRow row1 = invalidValues.NewRow();
                                            row1["znacka"] = "8C";
                                            row1["nazev"] = "Subdodávky";

                                            if (invalidValues.Select("znacka='" + row1
                                               ["znacka"].ToString() + "'").Length == 0)
                                                invalidValues.Rows.Add(row1);
                                        }
                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region Ostatní STaviební objekty, které nenpačují varianta ve tvaru C, který obsahuje korekci dílů cun mimořádných konstrukcí
                                    // 8Ce nazev, pouze v případě stavebních objektů a varianty KVNO

                                    result2 = nactena.Tables["Polozky"].Select("znacka = '8Ce' and k_no=" + kod.ToString());
                                    if (result2.Length == 1)
                                    {
                                        newRow1["znacka_ce"] = "8Ce";
                                        newRow1["cena_ce"] = result2[0]["cena"];
                                        newRow1["zbyva_ce"] = result2[0]["cenaZbyva"];
                                        newRow1["nazev_ce"] = result2[0]["nazev"];
                                        // This filter is limited to the current cost object, so
                                        // exactly one 8Cvr row of that object is needed for the
                                        // amount to be added.
                                        DataRow[] result3 = nactena.Tables["Polozky"].Select("znacka = '8Cvr' and k_no=" + kod.ToString());
                                        if (result3.Length == 1)
                                        {
                                            // For example, 8Ce = 500 and 8Cvr = 120 gives cena_ce
                                            // 620. Only the price is raised: zbyva_ce keeps the
                                            // 8Ce remainder.
                                            newRow1["cena_ce"] = ((decimal)result2[0]["cena"]) + ((decimal)result3[0]["cena"]);
                                        }
                                    }
                                    else
                                    {
                                        // chyba
                                        newRow1["znacka_ce"] = "8Ce";
                                        newRow1["cena_ce"] = 0;
                                        newRow1["nazev_ce"] = "Subdodávky ext.";

                                        DataRow row1 = invalidValues.NewRow();
                                        row1["znacka"] = "8Ce";
                                        row1["nazev"] = "Subdodávky ext.";

                                        if (invalidValues.Select("znacka='" + row1
                                           ["znacka"].ToString() + "'").Length == 0)
                                            invalidValues.Rows.Add(row1);

                                    }
                                    result2 = null;
                                    #endregion

                                }


                                // 8O nazev
                                result2 = nactena.Tables["Polozky"].Select("znacka = '8O' and k_no=" + kod.ToString());
                                if (result2.Length == 1)
                                {
                                    newRow1["znacka_o"] = "8O";
                                    newRow1["cena_o"] = result2[0]["cena"];
                                    newRow1["zbyva_o"] = result2[0]["cenaZbyva"];
                                    newRow1["nazev_o"] = result2[0]["nazev"];
                                }
                                else
                                {
                                    //chyba
                                    newRow1["znacka_o"] = "8O";
                                    newRow1["cena_o"] = 0;
                                    newRow1["zbyva_o"] = 0;
                                    newRow1["nazev_o"] = "Ostatní náklady";

                                    DataRow row1 = invalidValues.NewRow();
                                    row1["znacka"] = "8O";
                                    row1["nazev"] = "Ostatní náklady";

                                    if (invalidValues.Select("znacka='" + row1
                                        ["znacka"].ToString() + "'").Length == 0)
                                        invalidValues.Rows.Add(row1);

                                }
                                result2 = null;



                                // 8Ci nazev
                                result2 = nactena.Tables["Polozky"].Select("znacka = '8Ci' and k_no=" + kod.ToString());
                                if (result2.Length == 1)
                                {
                                    newRow1["znacka_ci"] = "8Ci";
                                    newRow1["cena_ci"] = result2[0]["cena"];
                                    newRow1["zbyva_ci"] = result2[0]["cenaZbyva"];
                                    newRow1["nazev_ci"] = result2[0]["nazev"];
                                }
                                else
                                {
                                    // chyba
                                    newRow1["znacka_ci"] = "8Ci";
                                    newRow1["cena_ci"] = 0;
                                    newRow1["zbyva_ci"] = 0;
                                    newRow1["nazev_ci"] = "Subdodávky inter.";

                                    DataRow row1 = invalidValues.NewRow();
                                    row1["znacka"] = "8Ci";
                                    row1["nazev"] = "Subdodávky inter.";

                                    if (invalidValues.Select("znacka='" + row1
                                        ["znacka"].ToString() + "'").Length == 0)
                                        invalidValues.Rows.Add(row1);


                                }
                            #endregion
                                result2 = null;





                                result2 = null;

                                // koefient mezi Nc a Oc
                                if (Nc != 0)
                                {
                                    newRow1["znacka_k"] = "K";
                                    newRow1["cena_k"] = Convert.ToDecimal(Oc / Nc);
                                    newRow1["nazev_k"] = "K";
                                }
                                else
                                {
                                    newRow1["znacka_k"] = "K";
                                    newRow1["cena_k"] = 0;
                                    newRow1["nazev_k"] = "K";
                                }



                                // The row is added to pkv only on the first pass. Later passes
                                // change the fields of that same row in place, so pkv keeps one
                                // row, which ends up holding the values of the last cost object
                                // processed.
                                if (cislo == 1)
                                {
                                    tabulka1.Rows.Add(newRow1);
                                }

                                // Merge runs on every pass with a code and copies the current
                                // contents of pkv into nactena. pkv is given no primary key here,
                                // so incoming rows are not matched by key against earlier merges.
                                nactena.Merge(tabulka1);
                            }

                        }

                        // The dialog is modal, so the data set is returned only after the user
                        // closes it. The using block disposes the form afterwards.
                        if (invalidValues.Rows.Count > 0)
                        {

                            using (frmChybove_hlaseni frmPomocne = new frmChybove_hlaseni(invalidValues,StringResource.GetString("strNenalezeneKamenyKV")))
                            {
                                frmPomocne.ShowDialog();
                            }
                        }
                    }
                }



            }
            // This also runs when TabulkaNastaveni is null. In that case Tisk is not called and
            // null is returned.
            UpdateReportObjectsLocalization();
            return nactena;



        }
        
    }
}
