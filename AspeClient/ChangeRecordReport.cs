/*
 * Builds the ZalozkaNastaveniSestavy control, the Crystal report and the data set for a family of
 * STZ prints, chosen by the Typ_sestavy value in the first row of TabulkaNastaveni. Report and
 * CisloSestavy both switch on Typ_sestavy, so TabulkaNastaveni must be filled before either is
 * read. The ZalozkaNastaveniSestavy getter can replace prvekVlastnost with a deeper SOD node, and
 * VytvorDataSet later reads that node. VytvorDataSet sends one of two request shapes to
 * ModulASPESpravce.Tisk. It then reshapes the returned tables in place and appends a table built
 * from TabulkaNastaveni.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using AspeClient.zalozkaParametry.Modul_03_Stavba;
using AspeClient.CR_cz.Modul_03_Stavba;
using CrystalDecisions.CrystalReports.Engine;
using static AspeClient.Tools.SdileneObjekty;
namespace AspeClient
{
    /// <summary>
    /// Uses _report, _zalozka, prvekVlastnost and TabulkaNastaveni from ReportBase. _report is
    /// built lazily and kept until ClearReport drops it, so a change of Typ_sestavy after the first
    /// Report read only takes effect after ClearReport.
    /// </summary>
    class ChangeRecordReport : ReportBase
    {
        /// <summary>
        /// Assigning CisloSestavy goes through the setter, which stores only the base number in
        /// _cisloSestavy; the getter adds a suffix from Typ_sestavy when it is read.
        /// </summary>
        public ChangeRecordReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.STZ_Evidencni_list;
            this.prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }
       
        /// <summary>
        /// Base number set by the constructor; the CisloSestavy getter appends a type suffix to it.
        /// </summary>
        private string _cisloSestavy = "";
        /// <summary>
        /// Dropping the cached report makes the next Report read run the type switch again.
        /// </summary>
        public void ClearReport()
        {
            if (_report != null)
                { _report = null;}
        }

        public override Control ZalozkaNastaveniSestavy
        {
            // A new control is created on every read; nothing is cached in _zalozka.
            get 
            {
                // A Variantazakazky element gets ucPrehledSkupinZmen, fed directly with its own
                // VratDodatky3151 data.
                if(this.prvekVlastnost.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Variantazakazky)
                {
                DataSet datap1 = ((AspeServer.Interface.IVarianta)this.prvekVlastnost).VratDodatky3151();
                _zalozka = new AspeClient.zalozkaParametry.Modul_03_Stavba.ucPrehledSkupinZmen(datap1, "3.6.19");
                }
                else
                {
                if(this.prvekVlastnost.TypPrvku == AspeSdilene.Enums.TYP_UZLU.SOD)
                {
                    // For an SOD element, the code descends through the first SOD child at each
                    // level until a level has none. prvekVlastnost is overwritten with that
                    // deepest node, so a later VytvorDataSet works from it rather than from the
                    // element passed to the constructor.
                    AspeServer.Interface.IIterator dcouSODu = this.prvekVlastnost.CreateChildIterator(AspeSdilene.Enums.TYP_UZLU.SOD);

                    while (dcouSODu.Count > 0)
                    {
                        this.prvekVlastnost = dcouSODu[0];
                        dcouSODu = this.prvekVlastnost.CreateChildIterator(AspeSdilene.Enums.TYP_UZLU.SOD);
                    }
                }
                
                AspeServer.Interface.IPrvek container = this.prvekVlastnost;
                // Climbs to the nearest Variantazakazky ancestor and stops at the root if there is
                // none; the cast below requires the node it ends on to implement IVarianta.
                while (container.Parent != null && container.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Variantazakazky)
                { container = container.Parent; }

                DataSet _dodatky = ((AspeServer.Interface.IVarianta)container).VratDodatky3151();
                // The control gets the possibly replaced prvekVlastnost, together with the data
                // read from its Variantazakazky ancestor.
                _zalozka = new AspeClient.zalozkaParametry.Modul_03_Stavba.ucZBV_dle_SGR_18_2018_TORLADOR(this.prvekVlastnost, _dodatky, "3.6.19");  //ZBV dle SGR, část 18
                }
                
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get 
            {
                if (_report == null)
                {
                    // The switch runs only while _report is null, and the Int32 cast requires
                    // Typ_sestavy to hold a boxed int.
                    switch ((System.Int32)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]))
                    {
                      // ZmenoveLsit builds no report, so _report stays null, the getter returns
                      // null, and the switch runs again on the next read.
                      case (System.Int32)(InterniPromenne.Reporty.EviListTyp.ZmenoveLsit):
                           break;
                    
                        case (System.Int32)(InterniPromenne.Reporty.EviListTyp.Prilohy3):
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2016p3v1();
                           JmenoDataSetu = "priloha23";
                            break;
                        // Prilohy4 falls through to Prilohy5, so both types use the same report
                        // and data set name.
                        case (System.Int32)(InterniPromenne.Reporty.EviListTyp.Prilohy4):
                        case (System.Int32)(InterniPromenne.Reporty.EviListTyp.Prilohy5):
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2016pr5v1();
                            JmenoDataSetu = "priloha2";
                            break;
                        case (System.Int32)(InterniPromenne.Reporty.EviListTyp.Prilohy6):
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2016pr6v1();
                            JmenoDataSetu = "priloha2";
                            break;
                        case (System.Int32)(InterniPromenne.Reporty.EviListTyp.Prilohy7):
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2016pr7v1();
                            JmenoDataSetu = "priloha2";
                            break;
                        case (System.Int32)(InterniPromenne.Reporty.EviListTyp.Prilohy8):
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_ZapisSoupisPraci_2016pr8v1();
                            JmenoDataSetu = "Prehled_Kateg_praci_ve_Zmenach";
                            break;
                        case (System.Int32)(InterniPromenne.Reporty.EviListTyp.Prilohy15):
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2016v1();//pril15
                            JmenoDataSetu = "zmena_soupisu_mnozstvi15";
                            break;
                        case (System.Int32)(InterniPromenne.Reporty.EviListTyp.Prilohy16):
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2016_vsechnySkupinyv1();//pril16
                            JmenoDataSetu = "zmena_soupisu_mnozstvi16";
                            break;
                        case (System.Int32)(InterniPromenne.Reporty.EviListTyp.Prilohy17):
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2016v2v1();//pril17
                            JmenoDataSetu = "zmena_soupisu_mnozstvi17";
                            break;
                        case (System.Int32)(InterniPromenne.Reporty.EviListTyp.Prilohy18):
                            // Only the report is set here; JmenoDataSetu keeps whatever value it
                            // held before.
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2016_SODv1();//pril18
                            break;
                        default:
                            // Any value not matched above gets the empty CR_Prazdny report.
                            _report = new AspeClient.CR_cz.CR_Prazdny();
                            JmenoDataSetu = "xxxx";
                            break;
                        
                    }
                    
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            get 
            {
                // Types above 14 share the suffix .9, and all others use their own number. With
                // _cisloSestavy "3.6", Typ_sestavy 7 gives "3.6.7" and Typ_sestavy 16 gives
                // "3.6.9".
                if ((System.Int32)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]) > 14)
                { return _cisloSestavy +".9"; }  // tak aby na tottožnost reportu nemělo efekt to prohození přilohy 16 a 17
                else
                { return _cisloSestavy + "." + TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString(); }
            }
            // Only the base is stored, so reading the property back returns the assigned value
            // plus a suffix.
            set { _cisloSestavy = value; }
        }

        /// <summary>
        /// Returns null when TabulkaNastaveni is null, when the server returns nothing, when
        /// required rows are missing, or when a type outside the first group is 19 or more.
        /// Otherwise the result holds the server tables, the reshaped tables and a copy of
        /// TabulkaNastaveni.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet _data = null;
            // Five slots for the STZ_Zmenovy_list request, of which only the first two are filled;
            // the second branch replaces the array with nine slots.
            object[] vst = new object[5];
            bool MaPotomky = true;
            AspeServer.Interface.IPrvek var = this.prvekVlastnost;
            // Climbs to the first IVarianta ancestor; the loop stops only on a match.
            while (!(var is AspeServer.Interface.IVarianta))
            { var = var.Parent; }
            int z = ((AspeServer.Interface.IRstrom)var).KodRStrom;
            // When the first returned table has no rows, MaPotomky becomes false, and the
            // Typ_sestavy < 19 branch then builds no data.
            DataSet vy = ((AspeServer.Interface.IVarianta)var).ProvedPrikazVracejiciData("select * from uf_nasledniky(" + z + ",15)");  //k_druh_prvku=15 sod
            if (vy.Tables[0].Rows.Count == 0)
            { MaPotomky = false; } // parametr na kontrolu jestli jsou dodatky vůbec v SODech
            
            if (this.TabulkaNastaveni != null)
            {
                int Typ = (System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"];

                // These types use the STZ_Zmenovy_list request; any other type below 19 goes to
                // the STZ_Evidencni_list request further down.
                if (Typ == (int)InterniPromenne.Reporty.EviListTyp.ZmenoveLsit || Typ == (int)InterniPromenne.Reporty.EviListTyp.Prilohy3 
                    || Typ == (int)InterniPromenne.Reporty.EviListTyp.Prilohy5 || Typ == (int)InterniPromenne.Reporty.EviListTyp.Prilohy6 
                    || Typ == (int)InterniPromenne.Reporty.EviListTyp.Prilohy7 || Typ == (int)InterniPromenne.Reporty.EviListTyp.Prilohy18_)
                {
                    AspeServer.Interface.IPrvek container = this.prvekVlastnost;
                    // This climb has no stop at the root, so a Variantazakazky ancestor must
                    // exist.
                    while (container.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Variantazakazky)
                    { container = container.Parent; }

                    // ZmenoveLsit and Prilohy18_ send the Variantazakazky ancestor; Prilohy3, 5, 6
                    // and 7 send the element itself.
                    if (Typ == (int)InterniPromenne.Reporty.EviListTyp.ZmenoveLsit || Typ == (int)InterniPromenne.Reporty.EviListTyp.Prilohy18_)
                    { vst[0] = container; }
                    else { vst[0] = this.prvekVlastnost; }

                    // The Dodatky cell of TabulkaNastaveni goes to the server unchanged.
                    vst[1] = TabulkaNastaveni.Rows[0]["Dodatky"];
                    _data = ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.STZ_Zmenovy_list, vst);
                    if (_data != null)
                    {
                        // Only these Prilohy types get the AktualniDod table and the counters;
                        // ZmenoveLsit and Prilohy18_ results go straight to the final step.
                        if (Typ == (int)InterniPromenne.Reporty.EviListTyp.Prilohy3 || Typ == (int)InterniPromenne.Reporty.EviListTyp.Prilohy5 || Typ == (int)InterniPromenne.Reporty.EviListTyp.Prilohy6 || Typ == (int)InterniPromenne.Reporty.EviListTyp.Prilohy7)
                        {
                            if (Typ == (int)InterniPromenne.Reporty.EviListTyp.Prilohy7)  // kdyz mám mít výsledky celkem za dodatek, tak vyházim ze skupin tu 6 a 1, které tam jsou zbytečně navíc
                            {

                                DataRow[] mazaci_skup = _data.Tables["Skupiny"].Select("znacka = '1'"); // kdyz mam 7 -celkem za dodatek tak vyhazuju 6 a 1 ze skupin
                                // Select runs again after each Delete because Select skips deleted
                                // rows by default, so the loop ends once no row with that znacka
                                // is left. Three rows with znacka '1' take three passes, and a
                                // fourth Select comes back empty.
                                while (mazaci_skup.Length != 0)
                                {
                                    mazaci_skup[0].Delete();
                                    mazaci_skup = _data.Tables["Skupiny"].Select("znacka = '1'");
                                }
                                mazaci_skup = _data.Tables["Skupiny"].Select("znacka = '6'");
                                while (mazaci_skup.Length != 0)
                                {
                                    mazaci_skup[0].Delete();
                                    mazaci_skup = _data.Tables["Skupiny"].Select("znacka = '6'");
                                }

                                // For groups 0, 2, 3, 4 and 5, the group's Skupiny rows are
                                // dropped when the Dodatky row with kod equal to akt_dod has both
                                // its _kl and _zap columns at zero. A row with nula_kl 0 and
                                // nula_zap 5 keeps group 0. If no Dodatky row has that kod, all
                                // five groups are dropped.
                                mazaci_skup = _data.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (nula_kl<>0 or nula_zap<>0)");
                                if (mazaci_skup.Length==0)
                                {
                                    mazaci_skup = _data.Tables["Skupiny"].Select("znacka = '0'");
                                    while (mazaci_skup.Length != 0)
                                    {
                                        mazaci_skup[0].Delete();
                                        mazaci_skup = _data.Tables["Skupiny"].Select("znacka = '0'");
                                    }
                                }

                                mazaci_skup = _data.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (dva_kl<>0 or dva_zap<>0)");
                                if (mazaci_skup.Length == 0)
                                {
                                    mazaci_skup = _data.Tables["Skupiny"].Select("znacka = '2'");
                                    while (mazaci_skup.Length != 0)
                                    {
                                        mazaci_skup[0].Delete();
                                        mazaci_skup = _data.Tables["Skupiny"].Select("znacka = '2'");
                                    }
                                }
                                mazaci_skup = _data.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (tri_kl<>0 or tri_zap<>0)");
                                if (mazaci_skup.Length == 0)
                                {
                                    mazaci_skup = _data.Tables["Skupiny"].Select("znacka = '3'");
                                    while (mazaci_skup.Length != 0)
                                    {
                                        mazaci_skup[0].Delete();
                                        mazaci_skup = _data.Tables["Skupiny"].Select("znacka = '3'");
                                    }
                                }
                                mazaci_skup = _data.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (ctyri_kl<>0 or ctyri_zap<>0)");
                                if (mazaci_skup.Length == 0)
                                {
                                    mazaci_skup = _data.Tables["Skupiny"].Select("znacka = '4'");
                                    while (mazaci_skup.Length != 0)
                                    {
                                        mazaci_skup[0].Delete();
                                        mazaci_skup = _data.Tables["Skupiny"].Select("znacka = '4'");
                                    }
                                }
                                mazaci_skup = _data.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (pet_kl<>0 or pet_zap<>0)");
                                if (mazaci_skup.Length == 0)
                                {
                                    mazaci_skup = _data.Tables["Skupiny"].Select("znacka = '5'");
                                    while (mazaci_skup.Length != 0)
                                    {
                                        mazaci_skup[0].Delete();
                                        mazaci_skup = _data.Tables["Skupiny"].Select("znacka = '5'");
                                    }
                                }


                            }
                            // AktualniDod copies only the Dodatky schema, then receives the single
                            // row whose kod equals akt_dod; the [0] index requires that row to
                            // exist.
                            DataTable aktualni_dodatek = _data.Tables["dodatky"].Clone();
                            aktualni_dodatek.TableName = "AktualniDod";
                            _data.Tables.Add(aktualni_dodatek);
                            _data.Tables["AktualniDod"].ImportRow(_data.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"])[0]);
                            // Columns popis0 to popis6 receive, per group znacka, the Popisy text
                            // linked to that row's kod.
                            _data.Tables["AktualniDod"].Columns.Add("popis0", typeof(System.String));
                            _data.Tables["AktualniDod"].Columns.Add("popis1", typeof(System.String));
                            _data.Tables["AktualniDod"].Columns.Add("popis2", typeof(System.String));
                            _data.Tables["AktualniDod"].Columns.Add("popis3", typeof(System.String));
                            _data.Tables["AktualniDod"].Columns.Add("popis4", typeof(System.String));
                            _data.Tables["AktualniDod"].Columns.Add("popis5", typeof(System.String));
                            _data.Tables["AktualniDod"].Columns.Add("popis6", typeof(System.String));



                            int aktDOd = Convert.ToInt32(TabulkaNastaveni.Rows[0]["akt_dod"]);
                            DataRow aktDDate = _data.Tables["AktualniDod"].Rows[0];

                            // Each loop writes every matching Popisy row into the same cell, so
                            // the last match wins, and a group with no match keeps DBNull.
                            foreach (DataRow pop in _data.Tables["Popisy"].Select("znacka_skupiny='0' and kod_dodatek =" + aktDOd))
                            { aktDDate["popis0"] = pop["popis"]; }

                            foreach (DataRow pop in _data.Tables["Popisy"].Select("znacka_skupiny='1' and kod_dodatek =" + aktDOd))
                            { aktDDate["popis1"] = pop["popis"]; }

                            foreach (DataRow pop in _data.Tables["Popisy"].Select("znacka_skupiny='2' and kod_dodatek =" + aktDOd))
                            { aktDDate["popis2"] = pop["popis"]; }

                            foreach (DataRow pop in _data.Tables["Popisy"].Select("znacka_skupiny='3' and kod_dodatek =" + aktDOd))
                            { aktDDate["popis3"] = pop["popis"]; }

                            foreach (DataRow pop in _data.Tables["Popisy"].Select("znacka_skupiny='4' and kod_dodatek =" + aktDOd))
                            { aktDDate["popis4"] = pop["popis"]; }

                            foreach (DataRow pop in _data.Tables["Popisy"].Select("znacka_skupiny='5' and kod_dodatek =" + aktDOd))
                            { aktDDate["popis5"] = pop["popis"]; }

                            foreach (DataRow pop in _data.Tables["Popisy"].Select("znacka_skupiny='6' and kod_dodatek =" + aktDOd))
                            { aktDDate["popis6"] = pop["popis"]; }

                            // Both columns are added to TabulkaNastaveni itself only when absent,
                            // so repeated calls on the same table do not fail on a duplicate
                            // column; Renvevo is not filled here.
                            if (!(TabulkaNastaveni.Columns.Contains("pocet_dod_Ob")))
                            { TabulkaNastaveni.Columns.Add("pocet_dod_Ob", typeof(System.Int32)); }

                            if (!(TabulkaNastaveni.Columns.Contains("Renvevo")))
                            { TabulkaNastaveni.Columns.Add("Renvevo", typeof(System.String)); }

                            // pocet_dod_Ob is the one-based position of the current row when
                            // Dodatky is ordered by dat_vyprac and then znacka. The Select counts
                            // rows with an earlier date, or with the same date and a smaller
                            // znacka, and adds 1. With rows (d1, A), (d2, A) and (d2, B), where d1
                            // is earlier, and current row (d2, B), two rows come before it and the
                            // value is 3.
                            TabulkaNastaveni.Rows[0]["pocet_dod_Ob"] = _data.Tables["Dodatky"].Select("dat_vyprac<'" + _data.Tables["AktualniDod"].Rows[0]["dat_vyprac"] + "' or( dat_vyprac ='" + _data.Tables["AktualniDod"].Rows[0]["dat_vyprac"] + "' and znacka<'" + _data.Tables["AktualniDod"].Rows[0]["znacka"] + "')").Length + 1;
                            if (Typ == (int)InterniPromenne.Reporty.EviListTyp.Prilohy5 || Typ == (int)InterniPromenne.Reporty.EviListTyp.Prilohy6 || Typ == (int)InterniPromenne.Reporty.EviListTyp.Prilohy7)
                            { 
                            // For Prilohy5, 6 and 7, an empty AktualniDod discards the whole
                            // result.
                            if (_data.Tables["AktualniDod"].Rows.Count == 0)
                            { _data = null; }
                            } 

                        }
                    }
                    // The copy is taken after the columns above were written, and TabulkaNastaveni
                    // itself stays outside this DataSet, since a DataTable can belong to only one
                    // DataSet. AcceptChanges commits the Skupiny deletions, so deleted rows are
                    // gone from the returned tables.
                    if (TabulkaNastaveni != null && _data != null && _data.Tables.Count > 0)
                    {
                        _data.Tables.Add(TabulkaNastaveni.Copy());
                        _data.AcceptChanges();
                        return _data;
                    }
                    // Reached when the server returned nothing or a Prilohy5, 6 or 7 result was
                    // discarded.
                    return null;
                }
               else if (Typ < 19)
                {
                    if (MaPotomky) //kdyz nemáme potomky , ale jsme prvek tak effecttor neni zadavatelny. => bude to konec
                    {
                        // Nine-slot request: slot 1 is fixed at 0, and slot 2 holds chci_dodatky
                        // only when there is no datum column. Slots 5 and 6 stay null when their
                        // columns are missing.
                        vst = new object[9];
                        vst[0] = this.prvekVlastnost;
                        vst[1] = 0;
                        if (TabulkaNastaveni != null)
                        {
                            if (!(TabulkaNastaveni.Columns.Contains("datum")))
                            {
                                // With no datum column, an empty chci_dodatky array ends the
                                // method with null before any server call; the cast requires the
                                // cell to hold an int array.
                                if (((int[])TabulkaNastaveni.Rows[0]["chci_dodatky"]).Length != 0)
                                {
                                    vst[2] = TabulkaNastaveni.Rows[0]["chci_dodatky"];
                                }
                                else
                                {
                                    return null;
                                }
                            }
                            if (TabulkaNastaveni.Columns.Contains("zhotovitel_typ"))
                            { vst[8] = TabulkaNastaveni.Rows[0]["zhotovitel_typ"]; }
                            else
                            { vst[8] = 0; }

                            vst[3] = TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                            vst[4] = TabulkaNastaveni.Rows[0]["akt_dod"];
                            if (TabulkaNastaveni.Columns.Contains("datum"))  //musim poznat, zda jsou ty sestava SOD nebo 18.2018
                            { vst[5] = TabulkaNastaveni.Rows[0]["datum"]; }
                            if (TabulkaNastaveni.Columns.Contains("tisk_akt"))
                            {
                                // tisk_akt is passed through only for Prilohy17; any other type
                                // sends 1.
                                if (Typ == (int)InterniPromenne.Reporty.EviListTyp.Prilohy17)
                                    vst[6] = TabulkaNastaveni.Rows[0]["tisk_akt"];
                                else { vst[6] = 1; }
                            }

                            vst[7] = TabulkaNastaveni.Rows[0]["zarad_neschvalene"];

                            // The request uses STZ_Evidencni_list, the same value the constructor
                            // stores in Jmeno.
                            _data = ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.STZ_Evidencni_list, vst);
                            if (_data != null)
                            {
                                _data.Tables.Add(TabulkaNastaveni.Copy());
                                // UpdateReportObjectsLocalization runs here on success and again
                                // at the end of the branch.
                                this.UpdateReportObjectsLocalization();

                                
                                            //-------------Úprava---------------   o   pořadová a znacka

                                if ((System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 0 ||((System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 9) ||
                                 (System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy15 || (System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy16 ||
                                 (System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy17 || (System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy18)
                                {
                                    
                                    // For types 0, 9 and Prilohy15 to 18, the report's grouping
                                    // field is switched at run time. A Parametry.Por_cislo string
                                    // equal to "true" groups Polozky by por_cislo; any other
                                    // string groups by znacka. Reading Report here builds the
                                    // report for the current type if none is cached, and that
                                    // report must have a Polozky table and enough groups.
                                    FieldDefinition test;
                                    string test2 =(string)_data.Tables["Parametry"].Rows[0]["Por_cislo"];
                                    if (test2 =="true")
                                        test = Report.Database.Tables["Polozky"].Fields["por_cislo"];
                                    else
                                        test = Report.Database.Tables["Polozky"].Fields["znacka"];

                                    // Prilohy15 changes group index 4; every other type here
                                    // changes group index 2.
                                    if ((System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy15)
                                        Report.DataDefinition.Groups[4].ConditionField = test;//pro přílohu 15
                                    else
                                        Report.DataDefinition.Groups[2].ConditionField = test;   // pro přílohu 16 --> test znacku nebo poradoví c
                                }
                                //---------------------
                                _data.Tables["Parametry"].Columns.Add("Soupis_cislo",typeof(System.String));     // Přidání sloupce jen v source datech
                                // Soupis_cislo gets the trimmed znacka of the Dodatky row whose
                                // kod equals Parametry.akt_dod. With no match it stays DBNull, and
                                // any exception in the lookup is swallowed.
                                try{
                                    DataRow[] dodat1 = _data.Tables["Dodatky"].Select("kod=" +_data.Tables["Parametry"].Rows[0]["akt_dod"]);// kod = akt-dod a vratim radek s aktualnim dodatkem
                                    if(dodat1.Length>0)
                                    {_data.Tables["Parametry"].Rows[0]["Soupis_cislo"] =dodat1[0]["znacka"].ToString().Trim(); }//v aktualnim dodatku jsem ulozil hodnotu znacky objektu-soupisu
                                }catch{ /*tu vubec chybu nehlasim jak jsem i v minulem verzi :)*/}
                                //-------------
                                if (!(TabulkaNastaveni.Columns.Contains("datum")))
                                {
                                    // Equals compares the boxed cell with the string "true", so
                                    // only a string cell with exactly that text filters the items.
                                    if (_data.Tables["Parametry"].Rows[0]["Jen_zmenene"].Equals("true"))
                                    {
                                        // kody collects every k_polozka of PolozkyDodatku;
                                        // ArrayList.Contains compares the boxed ints by value.
                                        ArrayList kody = new ArrayList();
                                        foreach (DataRow rr in _data.Tables["PolozkyDodatku"].Rows)
                                        {
                                            kody.Add((int)rr["k_polozka"]);
                                        }
                                        // Walking backwards keeps the indexes of rows not yet
                                        // visited stable while RemoveAt takes rows out, so Polozky
                                        // ends with only the items listed in PolozkyDodatku.
                                        for (int i = _data.Tables["Polozky"].Rows.Count - 1; i >= 0; i--)
                                        {
                                            if (!(kody.Contains((int)_data.Tables["Polozky"].Rows[i]["kod"])))
                                            {
                                                _data.Tables["Polozky"].Rows.RemoveAt(i);
                                            }
                                        }

                                    }

                                }
                                if ((System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy8 ||
                                    (System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy15 || (System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy16 ||
                                    (System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy17 || (System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy18)
                                {
                                    if (!(TabulkaNastaveni.Columns.Contains("datum")))
                                    {



                                        int pocet_dodat = 0;

                                        // Each column is added to Parametry only when
                                        // TabulkaNastaveni has no column of that name, and the
                                        // assignments below expect it in Parametry.
                                        if (!(TabulkaNastaveni.Columns.Contains("pocet_dod_Ob")))
                                        { _data.Tables["Parametry"].Columns.Add("pocet_dod_Ob", typeof(System.Int32)); }

                                        if (!(TabulkaNastaveni.Columns.Contains("pocet_skupin")))
                                        { _data.Tables["Parametry"].Columns.Add("pocet_skupin", typeof(System.Int32)); }
                                        if (!(TabulkaNastaveni.Columns.Contains("Skupiny")))
                                        { _data.Tables["Parametry"].Columns.Add("Skupiny", typeof(System.String)); }
                                        // pocet_dodat is the one-based position of akt_dod in
                                        // chci_dodatky. For {10, 12, 15} and akt_dod 12 the loop
                                        // stops at the second item and gives 2; if akt_dod is
                                        // absent, the result is the array length.
                                        foreach (int a in (int[])TabulkaNastaveni.Rows[0]["chci_dodatky"])
                                        {
                                            pocet_dodat += 1;
                                            if (a == (int)TabulkaNastaveni.Rows[0]["akt_dod"])
                                                break;

                                        }
                                        _data.Tables["Parametry"].Rows[0]["pocet_dod_Ob"] = pocet_dodat;

                                        if ((System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy15 ||
                                            (System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy16 ||
                                            (System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy17 || (System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy18)
                                        {

                                            if (_data.Tables.Contains("Skupiny"))
                                            {


                                                // Skupiny becomes a comma list of trimmed znacka
                                                // values in table order, so rows 'A ' and 'B' give
                                                // "A, B". Without a Skupiny table, both cells stay
                                                // unset.
                                                _data.Tables["Parametry"].Rows[0]["pocet_skupin"] = _data.Tables["Skupiny"].Rows.Count;
                                                string skupiny = string.Empty;
                                                foreach (DataRow drrr in _data.Tables["Skupiny"].Rows)
                                                {
                                                    if (skupiny == string.Empty)
                                                    { skupiny = (drrr["znacka"].ToString()).TrimEnd(); }
                                                    else
                                                    { skupiny = skupiny + ", " + (drrr["znacka"].ToString()).TrimEnd(); }
                                                }
                                                _data.Tables["Parametry"].Rows[0]["Skupiny"] = skupiny;
                                            }
                                        }
                                    }
                                }
                              
                               
                               
                                if ((System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy15 ||
                                   (System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy16 ||
                                   (System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy17 || (System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy18)
                               {
                                   // For Prilohy15 to 18, an empty Polozky table after the
                                   // filtering above ends the method with null.
                                   if (_data.Tables["Polozky"].Rows.Count == 0)
                                   {
                                       return null;
                                   }
                               }
                               {

                                   // Every type in this branch gets an AktualniDod table with the
                                   // Dodatky schema, but only Prilohy8 receives the current row;
                                   // for the others it stays empty.
                                   DataTable aktualni_dodatek = _data.Tables["Dodatky"].Clone();
                                   aktualni_dodatek.TableName = "AktualniDod";
                                   _data.Tables.Add(aktualni_dodatek);
                                
                                   if ((System.Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)InterniPromenne.Reporty.EviListTyp.Prilohy8)
                                   {
                                        try
                                       {
                                            // A missing row makes the [0] index throw; the
                                            // exception is swallowed and AktualniDod stays empty.
                                            _data.Tables["AktualniDod"].ImportRow(_data.Tables["Dodatky"].Select("kod=" + _data.Tables["Parametry"].Rows[0]["akt_dod"])[0]);
                                        }
                                       catch
                                       {
                                           //tuto chyba nehlasim jak to dělá i minulá verze :)
                                       }

                                   }
                                }
                              
                            }
                            else
                            {
                                // A null server result ends the method with null.
                                return null;
                            }



                        }

                    }

                    // Runs for every type in this branch, even when MaPotomky is false and no data
                    // was built.
                    this.UpdateReportObjectsLocalization();
                }
            }
            else
            { _data = null; }

            return _data;
        }
    }
}
