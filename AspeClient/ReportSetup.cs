/*
 * Builds a Crystal Reports print job for a tree node. It offers a settings tab that depends on the
 * node type, picks a report class from the "Typ_sestavy" value in the first row of
 * TabulkaNastaveni, and derives the report number suffix from the same value. VytvorDataSet finds
 * the enclosing variant and asks the server for data through one of two print types, chosen by
 * report type. It then prunes rows, adds an "AktualniDod" table and extra parameter columns, and
 * appends a copy of TabulkaNastaveni. Report and CisloSestavy both read row 0 of TabulkaNastaveni,
 * so that row must exist before either is used.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeServer.Interface;
using CrystalDecisions.CrystalReports.Engine;
using AspeSdilene.Enums;
using AspeClient.CR_cz.Modul_03_Stavba;
using AspeClient.Tools;
using AspeServer;
using AspeSdilene;
using AspeServer.Interface;

namespace AspeClient
{
    /// <summary>
    /// Shares inherited state with ReportBase: prvekVlastnost, _report, _zalozka, TabulkaNastaveni
    /// and JmenoDataSetu; the getters and VytvorDataSet below all read or replace these.
    /// </summary>
    class ReportSetup : ReportBase
    {
        /// <summary>
        /// Only stores the node and the base number; the report class and the data are chosen later
        /// from TabulkaNastaveni.
        /// </summary>
        public ReportSetup(string cislo, IPrvek vstPrvek)
        {
            // Jmeno is fixed here whatever cislo or vstPrvek are passed.
            Jmeno = TISK_TYP_SESTAVY.StejnopisZmenZBV;// 172
            // ZalozkaNastaveniSestavy may later replace this node with a descendant, and
            // VytvorDataSet then works from that descendant.
            prvekVlastnost = vstPrvek;
            // Goes through the CisloSestavy setter, which stores the value in _cisloSestavy;
            // reading CisloSestavy back returns it with a suffix added.
            CisloSestavy = cislo;
        }
        
        /// <summary>
        /// Drops the cached report so the next Report read runs the switch again, for example after
        /// Typ_sestavy has changed.
        /// </summary>
        public void ClearReport()
        {
            if (_report != null)
                _report = null;
        }//ClearReport
        /// <summary>
        /// Builds a new settings control on every read and stores it in _zalozka, replacing any
        /// earlier one.
        /// </summary>
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                #region zalozky 2014
                // A PDM node supplies its own data; the node is cast straight to IVarianta, so a
                // PDM node is expected to implement it.
                if (prvekVlastnost.TypPrvku == TYP_UZLU.PDM)
                {
                    DataSet ds = ((IVarianta)prvekVlastnost).VratDodatky3151();
                    _zalozka = new zalozkaParametry.Modul_03_Stavba.ucPrehledSkupinZmen2020(ds, "3.6.22", ((IVarianta)prvekVlastnost));
                }
                else
                {
                    // For an STR_DATA node, descends repeatedly into the first STR_DATA child
                    // until a node has none. Example: A has STR_DATA child B, B has STR_DATA child
                    // C, and C has none, so prvekVlastnost becomes C.
                    if (prvekVlastnost.TypPrvku == TYP_UZLU.STR_DATA)
                    {
                        IIterator it = prvekVlastnost.CreateChildIterator(TYP_UZLU.STR_DATA);
                        while (it.Count > 0)
                        {
                            prvekVlastnost = it[0];
                            it = prvekVlastnost.CreateChildIterator(TYP_UZLU.STR_DATA);
                        }
                    }

                    IPrvek _aktivniVarianta = prvekVlastnost;
                    // Climbs to the nearest PDM ancestor; at the root the loop stops, and whatever
                    // node it reached is cast to IVarianta below.
                    while (_aktivniVarianta.Parent != null && _aktivniVarianta.TypPrvku != TYP_UZLU.PDM)
                    {
                        _aktivniVarianta = _aktivniVarianta.Parent;
                    }
                    //22.6.15 pridana moznost generovat od nejakeho uzlu s potomkumi uzlu
                    DataSet ds = ((IVarianta)_aktivniVarianta).VratDodatky3151();
                    // The control gets the possibly deepened node itself, together with the data
                    // from its enclosing variant.
                    _zalozka = new zalozkaParametry.Modul_03_Stavba.ucZBV_dle_SGR_18_2023_TORLADOR(prvekVlastnost, ds, "3.6.22");
                    
                }
                return _zalozka;
                #endregion
            }
        }
        #region  vytvoreni reportu
        /// <summary>
        /// Lazily creates the Crystal report for the current Typ_sestavy and caches it in _report;
        /// JmenoDataSetu is set together with the report class.
        /// </summary>
        public override ReportClass Report
        {
            get
            {
                #region vseobecne tisky
                // With a cached report the switch is skipped, so a change of Typ_sestavy has no
                // effect until ClearReport is called.
                if (_report == null)
                    switch ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"])
                    {

                        // Type 10 leaves _report null, so this getter returns null and runs the
                        // switch again on every read.
                        case 10:
                            break;

                        case 1://Podpisový list
                            _report = new CR_PodpisovyListPril12023();
                            JmenoDataSetu = "priloha11";
                            break;
                        case 3://Evidenční list stavby
                            _report = new CR_EvidencniListZmenyStavby_2020pr3();
                            JmenoDataSetu = "priloha23";
                            break;
                        // Types 4 and 5 share one report class and data set name.
                        case 4://Evidenční list 8.3 2025 - Per-1486
                        case 5://Evidenční list 8.3 2025 - Per-1486
                            _report = new CR_EvidencniListZmenyStavby_2023pr5();
                            JmenoDataSetu = "priloha2";
                            break;

                        case 6://Evidenční list 8.3 ZBV - Per-1486
                            _report = new CR_EvidencniListZmenyStavby_2023pr6();
                            JmenoDataSetu = "priloha2";
                            break;
                        case 7://Evidenční list 8.3 stejnopis zmen Per-1539
                            _report = new CR_EvidencniListZmenyStavby_2023pr7();
                            JmenoDataSetu = "priloha2";
                            break;
                        case 8://prehled_Kateg_praci - Per-1456
                            _report = new CR_ZapisSoupisPraci_2023pr8();
                            JmenoDataSetu = "Prehled_Kateg_praci_ve_Zmenach";
                            break;
                        case 15://Zápis ze změny soupisu pláce a Zápis ze změny soupisu dodávek a služeb
                            _report = new CR_Zmena_soup_mnozPril9_2023();
                            JmenoDataSetu = "zmena_soupisu_mnozstvi15";
                            break;
                        case 16://Zápis ze změny soupisu pláce a Zápis ze změny soupisu dodávek a služeb
                            _report = new CR_Zmena_soup_mnozPril9_2023_vsechnySkupiny();
                            JmenoDataSetu = "zmena_soupisu_mnozstvi16";
                            break;
                        case 17://Zápis ze změny soupisu pláce a Zápis ze změny soupisu dodávek a služeb
                            _report = new CR_Zmena_soup_mnozPril9_2023v2();
                            JmenoDataSetu = "zmena_soupisu_mnozstvi17";
                            break;
                        case 18://Zápis ze změny soupisu pláce a Zápis ze změny soupisu dodávek a služeb
                            _report = new CR_Zmena_soup_mnozPril9_2023_SOD();
                            break;
                        // Type 111 is the only value above 18 that gets its own report;
                        // VytvorDataSet handles it in its first branch.
                        case 111://Evidenční list 8.3 stejnopis zmen Per-1539
                            _report = new CR_EvidencniListZmenyStavby_2023pr11();
                            JmenoDataSetu = "priloha111";
                            break;

                        // These types, and any value not listed, fall through to the empty report
                        // with the data set name "xxxx".
                        case 2:
                        case 9:
                        case 11:
                        case 12:
                        case 13:
                        case 14:


                        default:
                            _report = new AspeClient.CR_cz.CR_Prazdny();
                            JmenoDataSetu = "xxxx";

                            break;
                    }
                #endregion
                return _report;
            }
        }
        #endregion

        #region cislo_sestavy
        public override string CisloSestavy
        {
            get
            {
                return 14 < (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] ?
                                (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 111 ? _cisloSestavy + ".3" : _cisloSestavy + ".9" :
                                _cisloSestavy + "." + (TabulkaNastaveni.Rows[0]["Typ_sestavy"]).ToString();

            }
            set { _cisloSestavy = value; }
        }
        #endregion

        #region Vytvoreni datasetu
        /// <summary>
        /// Base report number without suffix; it stays empty until the setter runs from the
        /// constructor.
        /// </summary>
        private string _cisloSestavy = "";
        /// <summary>
        /// Returns the DataSet the report binds to, or null when there is nothing to print: no
        /// settings table, no data from the server, no matching groups or items, or an unhandled
        /// type.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet ds = null;
            // Five slots for the PrehledDodatku call; the second branch replaces the array with
            // nine slots.
            object[] vleParam = new object[5] { null, null, null, null,null };
            bool dodavatel = true;
            // Climbs from the node to the nearest IVarianta to get its KodRStrom.
            IPrvek aktVarianta = prvekVlastnost;
            while (!(aktVarianta is IVarianta)) aktVarianta = aktVarianta.Parent;
            int kodAkt = ((IVarianta)aktVarianta).KodRStrom;
            // dodavatel becomes false when uf_nasledniky for this code and 15 returns no rows;
            // only the second branch checks it, and there it returns null.
            if (((IVarianta)aktVarianta).ProvedPrikazVracejiciData("select * from uf_nasledniky(" + kodAkt + ",15)").Tables[0].Rows.Count == 0)
                dodavatel = false;
            if (TabulkaNastaveni != null)
            {
                #region nova procedura
                #region 18/9/13 nová procedura opatřené Rutiny změn
                // Read once here for branch selection and read again after the server call in the
                // second branch.
                int typSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                IPrvek vsePrvnik = prvekVlastnost;
                // Types 1, 3, 5, 6, 7, 10, 11 and 111 use the PrehledDodatku print; the other
                // types below 19 use EvidNalistZmenStav.
                if (typSestavy == 10 || typSestavy == 1 || typSestavy == 3 || typSestavy == 5 || typSestavy == 6 ||typSestavy == 7 || typSestavy == 11 || typSestavy == 111)
                {
                    // vsePrvnik is sent to the server only for types 10 and 11; the other types
                    // send the original node.
                    while (vsePrvnik.TypPrvku != TYP_UZLU.PDM)
                        vsePrvnik = vsePrvnik.Parent;
                    if (typSestavy == 10 || typSestavy == 11)
                        vleParam[0] = vsePrvnik;
                    else
                        vleParam[0] = prvekVlastnost;
                    vleParam[1] = TabulkaNastaveni.Rows[0]["Dodatky"];

                    // Types 10 and 11 skip the post-processing below and go straight to appending
                    // the settings table.
                    ds = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.PrehledDodatku, vleParam);//133
                    if (ds != null)
                    {
                        if (typSestavy == 3 || typSestavy == 1 || typSestavy == 5 || typSestavy == 6 || typSestavy == 7 || typSestavy == 111)
                        {
                            #region 17.9.13 uprava dat
                            // For type 7, groups '1' and '6' are always removed from Skupiny.
                            // Groups '0' and '2' to '5' are removed when the current dodatek has
                            // zero in both the _kl and _zap columns for that group.
                            if (typSestavy == 7)
                            {
                                // Select is run again after each Delete because a deleted row no
                                // longer matches the default Select, so the loop ends when none
                                // are left.
                                DataRow[] dr = ds.Tables["Skupiny"].Select("znacka = '1'");
                                while (dr.Length != 0)
                                {
                                    dr[0].Delete();
                                    dr = ds.Tables["Skupiny"].Select("znacka = '1'");
                                }
                                dr = ds.Tables["Skupiny"].Select("znacka = '6'");
                                while (dr.Length != 0)
                                {
                                    dr[0].Delete();
                                    dr = ds.Tables["Skupiny"].Select("znacka = '6'");
                                }



                                // Example: with akt_dod 42 the filter is "kod=42 and (nula_kl<>0
                                // or nula_zap<>0)"; with no match, the rows of group '0' are
                                // deleted.
                                dr = ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (nula_kl<>0 or nula_zap<>0)");
                                if (dr.Length == 0)
                                {
                                    dr = ds.Tables["Skupiny"].Select("znacka = '0'");
                                    while (dr.Length != 0)
                                    {
                                        dr[0].Delete();
                                        dr = ds.Tables["Skupiny"].Select("znacka = '0'");
                                    }
                                }

                                dr = ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (dva_kl<>0 or dva_zap<>0)");
                                if (dr.Length == 0)
                                {
                                    dr = ds.Tables["Skupiny"].Select("znacka = '2'");
                                    while (dr.Length != 0)
                                    {
                                        dr[0].Delete();
                                        dr = ds.Tables["Skupiny"].Select("znacka = '2'");
                                    }
                                }

                                dr = ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] +" and (tri_kl<>0 or tri_zap<>0)");
                                if (dr.Length == 0)
                                {
                                    dr = ds.Tables["Skupiny"].Select("znacka = '3'");
                                    while (dr.Length != 0)
                                    {
                                        dr[0].Delete();
                                        dr = ds.Tables["Skupiny"].Select("znacka = '3'");
                                    }
                                }

                                dr = ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (ctyri_kl<>0 or ctyri_zap<>0)");
                                if (dr.Length == 0)
                                {
                                    dr = ds.Tables["Skupiny"].Select("znacka = '4'");
                                    while (dr.Length != 0)
                                    {
                                        dr[0].Delete();
                                        dr = ds.Tables["Skupiny"].Select("znacka = '4'");
                                    }
                                }

                                dr = ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] +" and (pet_kl<>0 or pet_zap<>0)");
                                if (dr.Length == 0)
                                {
                                    dr = ds.Tables["Skupiny"].Select("znacka = '5'");
                                    while (dr.Length != 0)
                                    {
                                        dr[0].Delete();
                                        dr = ds.Tables["Skupiny"].Select("znacka = '5'");
                                    }
                                }

                                // If none of groups 0, 2, 3, 4 or 5 is left after pruning, nothing
                                // is printed; trim lets padded znacka values still match.
                                if (ds.Tables["Skupiny"].Select("trim(znacka)= '0' or trim(znacka)= '2' or trim(znacka)= '3' or trim(znacka)= '4' or trim(znacka)= '5'").Length == 0)
                                {
                                    ds = null;
                                    return ds;
                                }

                            }
                            #endregion
                            // "dodatky" finds the "Dodatky" table because table name lookup
                            // ignores case when only one table matches; Clone copies the schema
                            // only.
                            DataTable dt = ds.Tables["dodatky"].Clone();
                            dt.TableName = "AktualniDod";
                            ds.Tables.Add(dt);
                            #region AKTUALNI DODATEK
                            // The current dodatek, whose kod equals akt_dod, must be present in
                            // Dodatky, since the first match is taken with [0].
                            ds.Tables["AktualniDod"].ImportRow(ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"])[0]);

                            // popis0 to popis6 hold one description per group number for the
                            // current dodatek.
                            ds.Tables["AktualniDod"].Columns.Add("popis0", typeof(string));
                            ds.Tables["AktualniDod"].Columns.Add("popis1", typeof(string));
                            ds.Tables["AktualniDod"].Columns.Add("popis2", typeof(string));
                            ds.Tables["AktualniDod"].Columns.Add("popis3", typeof(string));
                            ds.Tables["AktualniDod"].Columns.Add("popis4", typeof(string));
                            ds.Tables["AktualniDod"].Columns.Add("popis5", typeof(string));
                            ds.Tables["AktualniDod"].Columns.Add("popis6", typeof(string));


                            int aktDod = Convert.ToInt32(TabulkaNastaveni.Rows[0]["akt_dod"]);
                            DataRow dr_aktDod = ds.Tables["AktualniDod"].Rows[0];
                            DataRow[] dr_Pop = ds.Tables["Popisy"].Select("znacka_skupiny='0' and kod_dodatek =" + aktDod);
                            // Each match overwrites the column, so the last matching description
                            // wins; with no match the column stays DBNull.
                            foreach (DataRow dr in dr_Pop)
                                dr_aktDod["popis0"] = dr["popis"];

                            dr_Pop = ds.Tables["Popisy"].Select("znacka_skupiny='1' and kod_dodatek =" + aktDod);
                            // isnull treats missing jedna_kl or jedna_zap as 0.00; for type 5, a
                            // current dodatek with no group-1 values means nothing to print.
                            DataRow[] dsSkup = ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (isnull(jedna_kl,0.00)<>0 or isnull(jedna_zap,0.00)<>0)");
                            if (typSestavy == 5 && dsSkup.Length == 0)
                            {
                                ds = null;
                                return ds;
                            }
                            foreach (var zasadZmeny in dr_Pop)
                                dr_aktDod["popis1"] = zasadZmeny["popis"];

                            dr_Pop = ds.Tables["Popisy"].Select("znacka_skupiny='2' and kod_dodatek =" + aktDod);
                            foreach (DataRow dr in dr_Pop)
                                dr_aktDod["popis2"] = dr["popis"];

                            dr_Pop = ds.Tables["Popisy"].Select("znacka_skupiny='3' and kod_dodatek =" + aktDod);
                            foreach (DataRow dr in dr_Pop)
                                dr_aktDod["popis3"] = dr["popis"];

                            dr_Pop = ds.Tables["Popisy"].Select("znacka_skupiny='4' and kod_dodatek =" + aktDod);
                            foreach (DataRow dr in dr_Pop)
                                dr_aktDod["popis4"] = dr["popis"];

                            dr_Pop = ds.Tables["Popisy"].Select("znacka_skupiny='5' and kod_dodatek =" + aktDod);
                            foreach (DataRow dr in dr_Pop)
                                dr_aktDod["popis5"] = dr["popis"];

                            dr_Pop = ds.Tables["Popisy"].Select("znacka_skupiny='6' and kod_dodatek =" + aktDod);
                            // Same rule as for group 1, applied to the sest columns for type 6.
                            dsSkup = ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (isnull(sest_kl,0.00)<>0 or isnull(sest_zap,0.00)<>0)");
                            if (typSestavy == 6 && dsSkup.Length == 0)
                            {
                                ds = null;
                                return ds;
                            }
                            foreach (DataRow dr in dr_Pop)
                                dr_aktDod["popis6"] = dr["popis"];

                            // These columns are added to TabulkaNastaveni itself, so they persist
                            // in the settings table and also reach the copy appended to ds.
                            if (!TabulkaNastaveni.Columns.Contains("pocet_dod_Ob"))
                                TabulkaNastaveni.Columns.Add("pocet_dod_Ob", typeof(int));
                            if (!TabulkaNastaveni.Columns.Contains("Renvevo"))
                                TabulkaNastaveni.Columns.Add("Renvevo", typeof(string));
                            // pocet_dod_Ob is one plus the number of dodatky dated earlier than
                            // the current one, with ties on dat_vyprac ordered by znacka. Example:
                            // three earlier rows give 4.
                            TabulkaNastaveni.Rows[0]["pocet_dod_Ob"] = (ds.Tables["Dodatky"].Select("dat_vyprac<'" + ds.Tables["AktualniDod"].Rows[0]["dat_vyprac"] +
                            "' or( dat_vyprac ='" + ds.Tables["AktualniDod"].Rows[0]["dat_vyprac"] + "' and znacka<'" + ds.Tables["AktualniDod"].Rows[0]["znacka"] + "')").Length + 1);
                            // For types 5, 6 and 7, an empty AktualniDod turns the result into
                            // null.
                            if (typSestavy == 5 || typSestavy == 6 || typSestavy == 7)
                            {
                                if (ds.Tables["AktualniDod"].Rows.Count == 0)
                                    ds = null;
                            }
                            #endregion
                        }
                    }

                    if (TabulkaNastaveni != null)
                    {
                        // AcceptChanges commits the deletions made above, so pruned Skupiny rows
                        // are gone before the report binds.
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            ds.Tables.Add(TabulkaNastaveni.Copy());
                            ds.AcceptChanges();
                            return ds;
                        }
                        return null;

                    }
                }
                #endregion
                #region stejnopis zmen
                else if (typSestavy < 19)
                {
                    // When dodavatel is false, ds stays null and the branch returns null after
                    // updating localization.
                    if (dodavatel)
                    {

                        // Slot 0 is the node, slot 1 is always 0, and the rest are filled from the
                        // settings below.
                        vleParam = new object[9] { prvekVlastnost, 0, null, null, null, null, null, null ,null};
                        if (TabulkaNastaveni != null)
                        {
                            // Without a datum column, the int[] in chci_dodatky must be non-empty;
                            // an empty array means nothing to print.
                            if (!TabulkaNastaveni.Columns.Contains("datum"))
                            {
                                if (((int[])TabulkaNastaveni.Rows[0]["chci_dodatky"]).Length != 0)
                                    vleParam[2] = TabulkaNastaveni.Rows[0]["chci_dodatky"];
                                else
                                    return null;
                            }
                            // zhotovitel_typ defaults to 0 when the settings table lacks the
                            // column.
                            if (TabulkaNastaveni.Columns.Contains("zhotovitel_typ"))
                                vleParam[8] = TabulkaNastaveni.Rows[0]["zhotovitel_typ"];
                            else
                                vleParam[8] = 0;
                            vleParam[3] = TabulkaNastaveni.Rows[0]["Typ_sestavy"];

                            vleParam[4] = TabulkaNastaveni.Rows[0]["akt_dod"];
                            if (TabulkaNastaveni.Columns.Contains("datum"))
                            {
                                vleParam[5] = TabulkaNastaveni.Rows[0]["datum"];
                            }
                            // The stored tisk_akt value is passed only for type 17; other types
                            // send 1, and without the column slot 6 stays null.
                            if (TabulkaNastaveni.Columns.Contains("tisk_akt"))
                            {
                                if (typSestavy == 17)
                                {
                                    vleParam[6] = TabulkaNastaveni.Rows[0]["tisk_akt"];
                                }
                                else
                                {
                                    vleParam[6] = 1;
                                }
                            }
                            vleParam[7] = TabulkaNastaveni.Rows[0]["zarad_neschvalene"];
                            // A null result ends the method with null before the settings copy is
                            // added.
                            ds = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.EvidNalistZmenStav, vleParam);
                            if (ds == null)
                                return null;
                            ds.Tables.Add(TabulkaNastaveni.Copy());
                            UpdateReportObjectsLocalization();
                            #region reporty                        
                            // For types 0, 9 and 15–18 the report's grouping is changed; reading
                            // Report here creates the report class if it is not cached yet.
                            if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 0 || (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 9 ||
                                (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 15 || (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 16 ||
                                (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 17 || (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 18)
                            {
                                FieldDefinition fds;
                                // The string "true" groups items by por_cislo, any other value by
                                // znacka. Type 15 changes group 4, and the others change group 2.
                                string POR_C = (string)ds.Tables["Parametry"].Rows[0]["Por_cislo"];
                                if (POR_C == "true")
                                    fds = Report.Database.Tables["Polozky"].Fields["por_cislo"];
                                else
                                    fds = Report.Database.Tables["Polozky"].Fields["znacka"];
                                if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 15)
                                    Report.DataDefinition.Groups[4].ConditionField = fds;
                                else
                                    Report.DataDefinition.Groups[2].ConditionField = fds;
                            }

                            // Soupis_cislo receives the trimmed znacka of the current dodatek; any
                            // error is swallowed and the column stays DBNull.
                            ds.Tables["Parametry"].Columns.Add("Soupis_cislo", typeof(string));
                            try
                            {
                                DataRow[] dr = ds.Tables["Dodatky"].Select("kod=" + ds.Tables["Parametry"].Rows[0]["akt_dod"]);
                                if (dr.Length > 0)
                                  ds.Tables["Parametry"].Rows[0]["Soupis_cislo"] = dr[0]["znacka"].ToString().Trim();
                            }
                            catch { }
                            /**********************/
                            if (!TabulkaNastaveni.Columns.Contains("datum"))
                            {
                                // Jen_zmenene must hold the string "true". Only Polozky rows whose
                                // kod appears as k_polozka in PolozkyDodatku are kept.
                                if (ds.Tables["Parametry"].Rows[0]["Jen_zmenene"].Equals("true"))
                                {
                                    ArrayList arl = new ArrayList();
                                    foreach (DataRow dr in ds.Tables["PolozkyDodatku"].Rows)
                                        arl.Add((int)dr["k_polozka"]);

                                    // The loop runs backwards so that RemoveAt does not shift rows
                                    // not yet visited.
                                    for (int i = ds.Tables["Polozky"].Rows.Count - 1; i >= 0; i--)
                                    {
                                        if (!arl.Contains((int)ds.Tables["Polozky"].Rows[i]["kod"]))
                                            ds.Tables["Polozky"].Rows.RemoveAt(i);
                                    }
                                }
                            }
                            /**********************/
                            typSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                            // For types 8 and 15–18, the position of the current dodatek is added
                            // to Parametry, and for 15–18 also the group summary.
                            if (typSestavy == 8 || typSestavy == 15 || typSestavy == 16 || typSestavy == 17 || typSestavy == 18)
                            {
                                #region per 1350.1 - pridani poctu dodatku do parametru

                                if (!TabulkaNastaveni.Columns.Contains("datum"))
                                {
                                    int i = 0;
                                    // Each column is added to Parametry only when TabulkaNastaveni
                                    // lacks a column of that name.
                                    if (!TabulkaNastaveni.Columns.Contains("pocet_dod_Ob"))
                                        ds.Tables["Parametry"].Columns.Add("pocet_dod_Ob", typeof(int));

                                    if (!TabulkaNastaveni.Columns.Contains("pocet_skupin"))
                                        ds.Tables["Parametry"].Columns.Add("pocet_skupin", typeof(int));
                                    if (!TabulkaNastaveni.Columns.Contains("Skupiny"))
                                        ds.Tables["Parametry"].Columns.Add("Skupiny", typeof(string));

                                    // i ends as the 1-based position of akt_dod in chci_dodatky,
                                    // or the array length if it is absent. Example: [5, 9, 12]
                                    // with akt_dod 9 gives 2.
                                    foreach (int kodDod in (int[])TabulkaNastaveni.Rows[0]["chci_dodatky"])
                                    {
                                        i++;
                                        if (kodDod == (int)TabulkaNastaveni.Rows[0]["akt_dod"])
                                            break;
                                    }
                                    ds.Tables["Parametry"].Rows[0]["pocet_dod_Ob"] = i;

                                    if (typSestavy == 15 || typSestavy == 16 || typSestavy == 17 || typSestavy == 18)
                                    {
                                        if (ds.Tables.Contains("Skupiny"))
                                        {
                                            // Stores the number of groups and their trimmed marks
                                            // joined by ", ", for example "0, 2, 3".
                                            ds.Tables["Parametry"].Rows[0]["pocet_skupin"] = ds.Tables["Skupiny"].Rows.Count;
                                            string pom = string.Empty;
                                            foreach (DataRow dr in ds.Tables["Skupiny"].Rows)
                                            {
                                                if (pom == string.Empty)
                                                    pom = dr["znacka"].ToString().TrimEnd();
                                                else
                                                    pom += ", " + dr["znacka"].ToString().TrimEnd();
                                            }
                                            ds.Tables["Parametry"].Rows[0]["Skupiny"] = pom;
                                        }
                                    }
                                }

                                #endregion
                            }
                            if (typSestavy == 15 || typSestavy == 16 || typSestavy == 17 || typSestavy == 18)
                            {
                                // For types 15–18, an empty item list means nothing to print.
                                if (ds.Tables["Polozky"].Rows.Count == 0)
                                    return null;
                            }

                            #endregion
                            // Every type in this branch gets an AktualniDod table, but only type 8
                            // fills it with the current dodatek.
                            DataTable dt = ds.Tables["Dodatky"].Clone();
                            dt.TableName = "AktualniDod";
                            ds.Tables.Add(dt);
                            if (typSestavy == 8)
                            {
                                #region per 1350.1 - pridani aktualniho dodatku
                                try
                                {
                                    // If the current dodatek is not found, the error is swallowed
                                    // and AktualniDod stays empty.
                                    ds.Tables["AktualniDod"].ImportRow(ds.Tables["Dodatky"].Select("kod=" +
                                        ds.Tables["Parametry"].Rows[0]["akt_dod"])[0]);
                                }
                                catch { }
                                #endregion
                            }
                        }
                    }
                    // Also reached when dodavatel is false, in which case ds is still null.
                    UpdateReportObjectsLocalization();
                    return ds;
                }
                #endregion

                // Types 19 and above, other than those in the first branch, produce no data.
                ds = null; 
            }
            #endregion
            // Returns null here when TabulkaNastaveni is null.
            return ds;
        }
        #endregion
    }
}
