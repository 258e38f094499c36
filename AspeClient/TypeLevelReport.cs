/*
 * Produces the type-level report in four layouts chosen by Typ_sestavy in row 0 of
 * TabulkaNastaveni. Report picks the Crystal report class and data set name for the layout, and
 * CisloSestavy derives the report number from the same settings. In VytvorDataSet, types below 4
 * call ModulASPESpravce.Tisk with category filters. Type 4 gets a bill of works from
 * DataSoupisuPraci and prunes records without children level by level. For types 2 and 3 the
 * method writes a title into the report's nazev formula, reading Report and so creating it from
 * the current settings if needed.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using AspeServer.Interface;
using AspeSdilene.Enums;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using static AspeClient.Tools.SdileneObjekty;


namespace AspeClient
{
    class TypeLevelReport : ReportBase
    {
        /// <summary>
        /// Base number from the constructor; the getter usually appends the report type to it.
        /// </summary>
        private String _cisloSestavy = "";
       
        public TypeLevelReport(string cislo, IPrvek vstPrvek)
            : base()     // Zavolani konstruktoru tridy Sestava
        {
            Jmeno = TISK_TYP_SESTAVY.TYPOVA_UROVEN_V01;                // komplet parametry
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }
        #region Vlastnosti
            #region Zalozky
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {

                    // The category list comes from c_kateg_dod ordered by znacka, queried through
                    // the nearest VARIANTA ancestor of the starting node.
                    IPrvek _vyhledejVarianta = prvekVlastnost;
                    while (_vyhledejVarianta.TypPrvku != TYP_UZLU.VARIANTA)
                        _vyhledejVarianta = _vyhledejVarianta.Parent;

                    DataSet _dsKategorie = ((IVarianta)_vyhledejVarianta).ProvedPrikazVracejiciData("select kod, znacka, nazev_tisk from  c_kateg_dod order by znacka");

                    _zalozka = new zalozkaParametry.Modul_03_Stavba.ucTypovaUroven(_dsKategorie, prvekVlastnost);
                }
                return _zalozka;
            }
        }

            #endregion
            #region Vlastnosti Jmeno,Report
        // Typ sestavy
        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    // Typ_sestavy may be empty. Like VytvorDataSet, this getter defaults a null
                    // value to 1.
                    switch (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value ? (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] : 1)
                    {
                        case 1:
                            _report = new CR_cz.CR_Prazdny();
                            JmenoDataSetu = "TypovaUroven";
                            break;

                        // Types 2 and 3 use different report classes but the same data set name,
                        // TypovaUroven_2.
                        case 2:
                            _report = new CR_cz.Modul_03_Stavba.CR_TypovaUroven_2();
                            JmenoDataSetu = "TypovaUroven_2";
                            break;

                        case 3:
                            _report = new CR_cz.Modul_03_Stavba.CR_TypovaUroven_3();
                            JmenoDataSetu = "TypovaUroven_2";
                            break;
                        case 4:
                            // Type 4 chooses the layout by zapocet, which is cast straight to
                            // bool, so that column must hold a value.
                            if ((bool)TabulkaNastaveni.Rows[0]["zapocet"])
                            {
                                _report = new CR_cz.Modul_03_Stavba.CR_Rozpocet_Typ_UrovenZapocet();
                            }
                            else
                            {
                                _report = new CR_cz.Modul_03_Stavba.CR_Rozpocet_Typ_Uroven();
                            }
                            JmenoDataSetu = "soupis_praci";
                            break;
                        // Any other type falls back to the empty report of type 1.
                        default:
                            _report = new CR_cz.CR_Prazdny();
                            JmenoDataSetu = "TypovaUroven";
                            break;
                    }
                }
                return _report;
            }
        }
        public override String CisloSestavy
        {

            get
            {
                if (((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 4) && (bool)TabulkaNastaveni.Rows[0]["zapocet"])
                {
                    return "3.6.14.4.1";
                }else
                {
                    return _cisloSestavy + "." + TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString();
                }
            }
            set
            {
                _cisloSestavy = value;
            }
        }
            #endregion
        #endregion

        #region Ostatni
            #region VytvorDataSet
        public override System.Data.DataSet VytvorDataSet()
        {
            DataSet _data = null;
            IPrvek _Predchudce = null;
            // Vytvoreni pole parametru pro rizeni sady.
            object[] _parametry = new object[7];   // vstupni parametr pro spravce sady

            if (TabulkaNastaveni != null)
            {
                #region Nastaveni parametru pro volani modulu ASPE
                // Nalezeni posledniho radiciho prvku
                while (prvekVlastnost.TypPrvku != TYP_UZLU.VARIANTA) prvekVlastnost = prvekVlastnost.Parent;

                // prvekVlastnost is replaced by its VARIANTA ancestor, which becomes slot 0 and
                // the starting node for later calls.
                _parametry[0] = prvekVlastnost;

                //  Ziskam kod rozpoctu rodice
                 _Predchudce = VratPredchudceTypu(prvekVlastnost, TYP_UZLU.VARIANTA);
                DataSet dsRozpocet = _Predchudce.VratVlastnosti("kod");
                if (dsRozpocet.Tables[0].Rows[0]["kod"] != DBNull.Value)
                {
                    _parametry[1] = dsRozpocet.Tables[0].Rows[0]["kod"];
                }

                // Stays 1 when Typ_sestavy is unset, matching the default in slot 2; it decides
                // the title text below.
                int typ_sestavy = 1;
                // Detekce prepinacu
                Boolean kategorie_0 = false;
            	Boolean kategorie_1 = false;
            	Boolean kategorie_5 = false;

                // nastaveni typu sestavy
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    _parametry[2] = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    typ_sestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    _parametry[2] = 1;
                }

                // Any type below 4 goes to the server report, with category filters in slots 3 to
                // 6.
                if ((int)_parametry[2] < 4)
                {
                    // nastaveni filtru pro pouze 1
                    if (TabulkaNastaveni.Rows[0]["filtr_pouze_kateg_1"] != DBNull.Value)
                    {
                        _parametry[3] = (bool)TabulkaNastaveni.Rows[0]["filtr_pouze_kateg_1"];
                        kategorie_1 = (bool)TabulkaNastaveni.Rows[0]["filtr_pouze_kateg_1"];
                    }
                    else
                    {
                        // An unset filter puts an int into the slot instead of a bool and leaves
                        // the local flag false, so the title leaves out that category.
                        _parametry[3] = (int)1;
                    }

                    // nastaveni filtru pro pouze 5
                    if (TabulkaNastaveni.Rows[0]["filtr_pouze_kateg_5"] != DBNull.Value)
                    {
                        _parametry[4] = (bool)TabulkaNastaveni.Rows[0]["filtr_pouze_kateg_5"];
                        kategorie_5 = (bool)TabulkaNastaveni.Rows[0]["filtr_pouze_kateg_5"];
                    }
                    else
                    {
                        _parametry[4] = (int)1;
                    }

                    // nastaveni filtru pro pouze 0
                    if (TabulkaNastaveni.Rows[0]["filtr_pouze_kateg_0"] != DBNull.Value)
                    {
                        _parametry[5] = (bool)TabulkaNastaveni.Rows[0]["filtr_pouze_kateg_0"];
                        kategorie_0 = (bool)TabulkaNastaveni.Rows[0]["filtr_pouze_kateg_0"];
                    }
                    else
                    {
                        _parametry[5] = (int)0;
                    }

                    // zobrazeni kategorie 0
                    if (TabulkaNastaveni.Rows[0]["zobraz_kategorii_0"] != DBNull.Value)
                    {
                        _parametry[6] = (bool)TabulkaNastaveni.Rows[0]["zobraz_kategorii_0"];
                        Boolean zobraz_kategorii_0 = (bool)TabulkaNastaveni.Rows[0]["zobraz_kategorii_0"];
                    }
                    else
                    {
                        _parametry[6] = (int)0;
                    }

                    // Sada generovana spravcem tisku
                    _data = ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.TYPOVA_UROVEN_V01, _parametry);

                }
                else
                {
                    // Type 4 takes the bill of works; the steps below remove records whose links
                    // to lower levels are missing.
                    _data = DataSoupisuPraci(prvekVlastnost, TabulkaNastaveni, TISK_TYP_SESTAVY.TYPOVA_UROVEN_V02);
                    //Specifikace I. Upravy dat v datasetu

                    //a) V „StavebniDily“ zahod'te záznamy, které nemají dptávající záznam v „Polozky“.
                    ArrayList aList = new ArrayList();
                    // Pruning runs bottom-up, so each level is checked against the already pruned
                    // level below: parts without items, then cover sheets without parts, then
                    // objects without cover sheets. Codes are gathered first and deleted in a
                    // second loop.
                    foreach (DataRow dr in _data.Tables["StavebniDily"].Rows)
                    {
                        if (_data.Tables["Polozky"].Select("k_stav_dil=" + dr["kod"].ToString().Trim()).Length == 0)
                            aList.Add(dr["kod"]); 
                     }
                    foreach (object o in aList)
                    {
                        _data.Tables["StavebniDily"].Select("kod=" + o.ToString())[0].Delete(); 
                    }
                    // Commits the deletions before the cover sheets are checked against the
                    // remaining parts.
                    _data.Tables["StavebniDily"].AcceptChanges();

                    //b) V „KryciListy“ zahod'te záznamy, které nemají dptávající záznam v „StavebniDily“.
                    aList.Clear();
                    foreach (DataRow dr in _data.Tables["KryciListy"].Rows)
                    {
                        if (_data.Tables["StavebniDily"].Select("k_rozpocet=" + dr["kod"].ToString().Trim()).Length == 0)
                            aList.Add(dr["kod"]);
                    }
                    foreach (object o in aList)
                    {
                        _data.Tables["KryciListy"].Select("kod=" + o.ToString())[0].Delete();
                    }
                    _data.Tables["KryciListy"].AcceptChanges();

                    //c) V „Objekty“ zahod'te záznamy, které nemají dptávající záznam v „KryciListy“.
                    aList.Clear();
                    foreach (DataRow dr in _data.Tables["Objekty"].Rows)
                    {
                        if (_data.Tables["KryciListy"].Select("k_etapa=" + dr["kod"].ToString().Trim()).Length == 0)
                            aList.Add(dr["kod"]);
                    }
                    foreach (object o in aList)
                    {
                        _data.Tables["Objekty"].Select("kod=" + o.ToString())[0].Delete();
                    }
                     _data.Tables["Objekty"].AcceptChanges();

                    //d) Zahozením chybně vázaných záznamů se současně odstraní i nevhodný SOUBOR dat. Nesmí být vyhodnocován datový soubor s chybně vázanými daty (spravné je jen úplné vazby mezi datovými zaznamy).
                    if (_data.Tables["Objekty"].Rows.Count == 0) _data = null; 
                }



                if ((int)_parametry[2] != 4)
                {

                    // Types 1 to 3 return data only when the first table has rows; the settings
                    // table is attached before the title is built.
                    if (TabulkaNastaveni != null && _data != null && _data.Tables[0].Rows.Count > 0)
                    {
                        _data.Tables.Add(TabulkaNastaveni);    // jako samostatna tabulka s parametry
                        _data.AcceptChanges();

                        // Nazev vystupu pro typ typove urovne 2. A 3.
                        if (typ_sestavy == 2 || typ_sestavy == 3)
                        {
                            // Example: with categories 0 and 5 chosen but not 1, kategorie becomes
                            // "0 a ", spojka1 stays empty and spojka2 is "5", so the title lists
                            // "0 a 5"; a type 2 title ends "po objektech", a type 3 title "za
                            // stavbu".
                            string nazev = "Rekapitulace stavby [";
                            string kategorie = "";
                            string spojka1 = "";
                            string spojka2 = "";

                            if (_data.Tables["Zakazka"].Rows[0]["znacka"] != DBNull.Value)
                            {
                                nazev += _data.Tables["Zakazka"].Rows[0]["znacka"].ToString() + " ";
                            }
                            if (_data.Tables["Zakazka"].Rows[0]["nazev"] != DBNull.Value)
                            {
                                nazev += _data.Tables["Zakazka"].Rows[0]["nazev"].ToString();
                            }
                            nazev += "] - položky s kategorií ";
                            if (kategorie_0)
                            {
                                kategorie = "0";
                            }

                            if (kategorie_1)
                            {
                                spojka1 = "1";
                                if (kategorie == "0") { kategorie = "0 a "; }
                            }

                            if (kategorie_5)
                            {
                                spojka2 = "5";
                                if (spojka1 == "1") { spojka1 = "1 a "; }
                                if (kategorie == "0") { kategorie = "0 a "; }
                            }
                            if (typ_sestavy == 2)
                            {
                                nazev = nazev + kategorie + spojka1 + spojka2 + " po objektech";
                            }

                            if (typ_sestavy == 3)
                            {
                                nazev = nazev + kategorie + spojka1 + spojka2 + " za stavbu";
                            }

                            ((CrystalDecisions.CrystalReports.Engine.ReportDocument)Report).DataDefinition.FormulaFields["nazev"].Text = "\"" + nazev + "\"";



                        }
                        return _data;
                    }
                    // Reached only without usable data; for type 1 a count below 9 of c_kateg_dod
                    // rows with znacka 0 to 8 shows an error message first, and every case here
                    // returns null.
                    if ((int)_parametry[2] == 1)  // V pripade kdy se jedna o typovou uroven 1. Podivam se jeslit je modul casu nainstalovan a ma nejake zaznamy v c_kateg_dod kategori
                    {
                       
                        // Climbs from _Predchudce to the nearest IVarianta, which runs the count
                        // query.
                        IPrvek _pomPrvek1 = _Predchudce;
                        while (!(_pomPrvek1 is IVarianta)) _pomPrvek1 = _pomPrvek1.Parent;

                        string SQLprikaz = "SELECT COUNT(*) as kategorie FROM dbo.c_kateg_dod WHERE LTRIM(RTRIM(znacka)) BETWEEN 0 AND 8;";
                        DataSet _ds_DoplnujucihPrvku = ((IVarianta)_pomPrvek1).ProvedPrikazVracejiciData(SQLprikaz);

                        if (_ds_DoplnujucihPrvku != null && _ds_DoplnujucihPrvku != null && _ds_DoplnujucihPrvku.Tables[0].Rows.Count > 0 && _ds_DoplnujucihPrvku.Tables[0].Rows[0][0] != DBNull.Value && Convert.ToInt32(_ds_DoplnujucihPrvku.Tables[0].Rows[0][0]) < 9)
                        {
                            MessageBox.Show(StringResource.GetString("strVCasKatNejsouPozadZaznamy"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return null;
                        }
                         
                    }
                    _data = null;
                    return _data;
                }
                else
                {
                    // With zapocet set, the result is dropped when the classification table it
                    // needs is missing or has no rows.
                    if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["zapocet"]))
                    {
                        if (_data != null && (!_data.Tables.Contains("MartinaZatrideni") || (_data.Tables.Contains("MartinaZatrideni") && _data.Tables["MartinaZatrideni"].Rows.Count == 0)))
                        {
                            _data = null;
                            return _data;
                        }
                    }
                    // Type 4 data is returned without the settings table attached, unlike types 1
                    // to 3.
                    return _data;

                }

                #endregion     
            }
            // Without a settings table nothing is produced.
            _data = null;
            return _data;

        }

            #endregion
        #endregion

    }
}
