/*
 * Builds a construction-change report and its data set. The choice of report depends on the
 * integer Typ_sestavy in the first row of TabulkaNastaveni. ZalozkaNastaveniSestavy finds the
 * enclosing variant, asks it for its addenda and builds the settings control. Report creates the
 * report class lazily and sets JmenoDataSetu alongside it, and CisloSestavy appends a suffix
 * derived from Typ_sestavy to the stored base number. VytvorDataSet either fetches a change-record
 * data set and prunes it, or requests a quantity-change data set. TabulkaNastaveni must hold a row
 * before CisloSestavy, Report or VytvorDataSet is read, and VytvorDataSet itself reads Report for
 * some types.
 */
using AspeServer.Interface;
using System;
using System.Data;
using AspeClient.Tools;
using System.Windows.Forms;
using System.Collections;
using AspeClient.zalozkaParametry.Modul_03_Stavba;
using AspeClient.CR_cz.Modul_03_Stavba;
using AspeSdilene.Enums;

namespace AspeClient
{
    //Evidenční list změny stavby
    class ChangeSummaryReport : ReportBase
    {
        /// <summary>
        /// The cislo argument becomes the base number, which the CisloSestavy getter later extends
        /// with a suffix. Jmeno is set to TISK_CR_Vyjimecny whatever the arguments are.
        /// </summary>
        public ChangeSummaryReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.TISK_CR_Vyjimecny;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo; 
        }

        /// <summary>
        /// Drops the cached report so that the next read of Report runs its switch again against
        /// the current Typ_sestavy. The early return on null leaves the same outcome as the
        /// assignment would.
        /// </summary>
        public void ClearReport()
        {
            if (_report == null)
            {
                return;
            }
            
            _report = null;
        }

        /// <summary>
        /// Base number as given to the setter, before any Typ_sestavy suffix is added.
        /// </summary>
        private string _cisloSestavy = "";

        /// <summary>
        /// Every read builds a new control and overwrites _zalozka, so a previous control is never
        /// reused.
        /// </summary>
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get {

                // A variant element is handed straight to ucPrehledSkupinZmen2020 together with
                // its own addenda.
                if (prvekVlastnost.TypPrvku == TYP_UZLU.stavebniDilVarianta)
                {
                    DataSet ds = ((IVarianta)prvekVlastnost).VratDodatky3151();
                    _zalozka = new ucPrehledSkupinZmen2020(ds, "3.6.20", ((IVarianta)prvekVlastnost));
                }
                else
                {
                    // For a building object, the loop keeps replacing prvekVlastnost with its
                    // first child object for as long as children exist. The field then stays
                    // pointed at that deepest descendant for Report, CisloSestavy and
                    // VytvorDataSet.
                    if (prvekVlastnost.TypPrvku == TYP_UZLU.stavebniObjekt)
                    { 
                        // Example: object A has children B and C, and B has child D with none of
                        // its own. The loop ends with prvekVlastnost set to D.
                        IIterator itStavebnidil = prvekVlastnost.CreateChildIterator(TYP_UZLU.stavebniObjekt);
                        while (itStavebnidil.Count>0)
                        {
                            prvekVlastnost = itStavebnidil[0]; 
                            itStavebnidil = prvekVlastnost.CreateChildIterator(TYP_UZLU.stavebniObjekt);
                        }
                    }
                    // najde se VARIANTA nadřazená prvku 
                    IPrvek nadradny = prvekVlastnost; 
                    // Climbs until it reaches a stavebniDilVarianta node or the root. The cast on
                    // the next query relies on the climb having stopped at a variant.
                    while (nadradny.Parent!= null && nadradny.TypPrvku!= TYP_UZLU.stavebniDilVarianta )
	                {
		                 nadradny = nadradny.Parent;
	                } 
                    // dotaz na dodatky 
                    DataSet ds = ((IVarianta)nadradny).VratDodatky3151();
                    // The control receives the possibly descended element, while the addenda come
                    // from its enclosing variant.
                    _zalozka = new AspeClient.zalozkaParametry.Modul_03_Stavba.ucZBV_dle_SGR_18_2020_TORLADOR(prvekVlastnost, ds, "3.6.20");
                }
                return _zalozka; 
            }
        }

        /// <summary>
        /// The report object is created once and cached until ClearReport resets it. JmenoDataSetu
        /// is set in the same step, so it must be read after Report.
        /// </summary>
        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {

            get
            {
                if (_report == null)
                {
                    // The unboxing cast requires the cell to hold an int; a cell of any other type
                    // throws InvalidCastException.
                    switch ((int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"])
                    {
                        // Typ_sestavy 10 creates no report, so _report stays null, Report returns
                        // null and the switch runs again on every read.
                        case 10:
                            break; 
                        case 3:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2020pr3();
                            JmenoDataSetu = "priloha23"; 
                            break;
                        case 4:
                        // Values 4 and 5 share one report class and the priloha2 data set name,
                        // which 6 and 7 also use.
                        case 5:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2020pr5();
                            JmenoDataSetu = "priloha2"; 
                            break;
                        case 6:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2020pr6();
                            JmenoDataSetu = "priloha2"; 
                            break;
                        case 7:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2020pr7();
                            JmenoDataSetu = "priloha2"; 
                            break;
                        case 8:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_ZapisSoupisPraci_2020pr8();
                            JmenoDataSetu = "Prehled_Kateg_praci_ve_Zmenach"; 
                            break;
                        case 15:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2020();
                            JmenoDataSetu = "zmena_soupisu_mnozstvi15";
                            break;
                        case 16:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2020_vsechnySkupiny();
                            JmenoDataSetu = "zmena_soupisu_mnozstvi16";
                            break;
                        case 17:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2020v2();
                            JmenoDataSetu = "zmena_soupisu_mnozstvi17";
                            break;
                        // Value 18 sets no JmenoDataSetu, so whatever value the property already
                        // held is kept.
                        case 18:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2020_SOD();
                            break;
                        case 111:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2020pr11();
                            JmenoDataSetu = "priloha111";
                            break; 
                        // Every value not listed, including 0, 9 and 11, gets the CR_Prazdny
                        // report and the data set name "xxxx".
                        default:
                            _report = new CR_cz.CR_Prazdny();
                            JmenoDataSetu = "xxxx"; 
                            break;
                    }
                }
                return _report;
            }
        }

        /// <summary>
        /// Values above 14 collapse to a fixed suffix: 111 gives ".3" and any other, such as 15 to
        /// 18, gives ".9". Values up to 14 append themselves. Examples: base N with Typ_sestavy 7
        /// gives N.7, with 10 gives N.10, and with 16 gives N.9.
        /// </summary>
        public override string CisloSestavy
        {
            get
            {
                if ((int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"] >14)
                {
                    if ((int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 111)
                    {
                        return _cisloSestavy + ".3"; 
                    }
                    else
                    {
                        return _cisloSestavy + ".9";
                    }
                }
                else
                {
                    return _cisloSestavy + "." + this.TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString();
                }
            }
            // Stores the base unchanged; the getter adds the suffix on each read.
            set
            {
                _cisloSestavy = value;
            } 
        }

        /// <summary>
        /// Returns null whenever there is nothing to print. It takes one of two paths keyed by
        /// Typ_sestavy, and both end with the settings table attached to the returned data set.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet dsTisk = null;
            // Five slots serve the change-record call; the quantity-change path replaces this
            // array with a nine-slot one.
            object[] vstPar = new object[5];
            bool isVar = true;

            IPrvek cil = prvekVlastnost;

            // Requires prvekVlastnost to be an IVarianta or to have one among its ancestors,
            // because the loop has no root check.
            while (!(cil is IVarianta))
            {
                cil = cil.Parent;
            }

            int kodRstrom = ((IVarianta)cil).KodRStrom;
            // The variant's KodRStrom code is concatenated into the SQL text. isVar turns false
            // when the result has no rows, which blocks only the quantity-change path.
            string dotaz2 = "select * from uf_nasledniky(" + kodRstrom + ",15)";
            if (((IVarianta)cil).ProvedPrikazVracejiciData(dotaz2).Tables[0].Rows.Count == 0)
            {
                isVar = false; 
            }

            //záložky definující číslo sestavy jsou 0-ně

            if (TabulkaNastaveni != null)
            {
                int cislo = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                // These seven values take the change-record path. Every other value goes to the
                // quantity-change branch.
                if (cislo == 10 || cislo == 3 || cislo == 5 || cislo == 6 || cislo == 7 || cislo == 11 || cislo == 111)
                {
                    // najde se varianta nadřazená prvku 
                    IPrvek nadryazenyObjekt = prvekVlastnost;
                    // Like the loop above, this climb has no root check, so a stavebniDilVarianta
                    // ancestor must exist.
                    while (nadryazenyObjekt.TypPrvku != TYP_UZLU.stavebniDilVarianta)
                    {
                        nadryazenyObjekt = nadryazenyObjekt.Parent;
                    } 

                    // Types 10 and 11 send the variant itself to the server; the others send the
                    // selected element.
                    if (cislo == 10 || cislo == 11)
                    {
                        vstPar[0] = nadryazenyObjekt;
                    }
                    else
                    {
                        vstPar[0] = prvekVlastnost;
                    }
                    
                    // Slots 2 to 4 of vstPar stay null on this path.
                    vstPar[1] = TabulkaNastaveni.Rows[0]["Dodatky"];
                    dsTisk = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.TISK_EvidencniListZmeny, vstPar);
                    if (dsTisk != null)
                    {
                        // Types 10 and 11 skip all pruning and description steps and go straight
                        // to attaching the settings.
                        if (cislo == 3 || cislo == 5 || cislo == 6 || cislo == 7 || cislo == 111)
                        {
                            DataTable _tabNadrizena;

                            // Type 7 always removes groups with znacka '1' and '6'. It then
                            // removes each of groups 0, 2, 3, 4 and 5 whose kl and zap columns are
                            // both zero on the current addendum.
                            if (cislo == 7)
                            {
                                // Skupiny, které nepotřebuji smažu
                                DataRow[] _redRows = dsTisk.Tables["Skupiny"].Select("znacka = '1'");
                                // Select returns only current rows and leaves deleted ones out, so
                                // selecting again after each Delete shrinks the result until the
                                // loop ends.
                                while (_redRows.Length != 0)
                                { 
                                    _redRows[0].Delete();
                                    _redRows = dsTisk.Tables["Skupiny"].Select("znacka = '1'");
                                }
                                _redRows = dsTisk.Tables["Skupiny"].Select("znacka = '6'");
                                while (_redRows.Length != 0)
                                {
                                    _redRows[0].Delete();
                                    _redRows = dsTisk.Tables["Skupiny"].Select("znacka = '6'");
                                }

                                // akt_dod is concatenated into the filter. With akt_dod 12 the
                                // filter reads "kod=12 and (nula_kl<>0 or nula_zap<>0)", and
                                // finding no such row deletes all group '0' rows.
                                _redRows = dsTisk.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (nula_kl<>0 or nula_zap<>0)");
                                if (_redRows.Length == 0)
                                {
                                    _redRows = dsTisk.Tables["Skupiny"].Select("znacka = '0'");
                                    while (_redRows.Length != 0)
                                    {
                                        _redRows[0].Delete();
                                        _redRows = dsTisk.Tables["Skupiny"].Select("znacka = '0'");
                                    }
                                }
                                _redRows = dsTisk.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (dva_kl<>0 or dva_zap<>0)");
                                if (_redRows.Length == 0)
                                {
                                    _redRows = dsTisk.Tables["Skupiny"].Select("znacka = '2'");
                                    while (_redRows.Length != 0)
                                    {
                                        _redRows[0].Delete();
                                        _redRows = dsTisk.Tables["Skupiny"].Select("znacka = '2'");
                                    }
                                }
                                _redRows = dsTisk.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (tri_kl<>0 or tri_zap<>0)");
                                if (_redRows.Length == 0)
                                {
                                    _redRows = dsTisk.Tables["Skupiny"].Select("znacka = '3'");
                                    while (_redRows.Length != 0)
                                    {
                                        _redRows[0].Delete();
                                        _redRows = dsTisk.Tables["Skupiny"].Select("znacka = '3'");
                                    }
                                }
                                _redRows = dsTisk.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (ctyri_kl<>0 or ctyri_zap<>0)");
                                if (_redRows.Length == 0)
                                {
                                    _redRows = dsTisk.Tables["Skupiny"].Select("znacka = '4'");
                                    while (_redRows.Length != 0)
                                    {
                                        _redRows[0].Delete();
                                        _redRows = dsTisk.Tables["Skupiny"].Select("znacka = '4'");
                                    }
                                }
                                _redRows = dsTisk.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (pet_kl<>0 or pet_zap<>0)");
                                if (_redRows.Length == 0)
                                {
                                    _redRows = dsTisk.Tables["Skupiny"].Select("znacka = '5'");
                                    while (_redRows.Length != 0)
                                    {
                                        _redRows[0].Delete();
                                        _redRows = dsTisk.Tables["Skupiny"].Select("znacka = '5'");
                                    }
                                }
                                // Once pruning leaves none of groups 0, 2, 3, 4 or 5, null is
                                // returned. Unlike the filters above, this one trims znacka before
                                // comparing.
                                if (dsTisk.Tables["Skupiny"].Select("trim(znacka)= '0' or trim(znacka)= '2' or trim(znacka)= '3' or trim(znacka)= '4' or trim(znacka)= '5'").Length == 0)
                                {
                                    dsTisk = null;
                                    return dsTisk;
                                }
                            }


                            // AktualniDod takes the Dodatky schema and a copy of the row whose kod
                            // equals akt_dod. If that row is missing, the [0] index throws. The
                            // lowercase "dodatky" still resolves, because table lookup by name
                            // falls back to a case-insensitive match.
                            _tabNadrizena = dsTisk.Tables["dodatky"].Clone();
                            _tabNadrizena.TableName = "AktualniDod";
                            dsTisk.Tables.Add(_tabNadrizena);
                            dsTisk.Tables["AktualniDod"].ImportRow(dsTisk.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"])[0]);
                            // popis0 to popis6 each receive the Popisy text for the group of the
                            // same mark on this addendum.
                            dsTisk.Tables["AktualniDod"].Columns.Add("popis0", typeof(string));
                            dsTisk.Tables["AktualniDod"].Columns.Add("popis1", typeof(string));
                            dsTisk.Tables["AktualniDod"].Columns.Add("popis2", typeof(string));
                            dsTisk.Tables["AktualniDod"].Columns.Add("popis3", typeof(string));
                            dsTisk.Tables["AktualniDod"].Columns.Add("popis4", typeof(string));
                            dsTisk.Tables["AktualniDod"].Columns.Add("popis5", typeof(string));
                            dsTisk.Tables["AktualniDod"].Columns.Add("popis6", typeof(string));
                            int _akt_dod = Convert.ToInt32(TabulkaNastaveni.Rows[0]["akt_dod"]);
                            DataRow _raktualDod = dsTisk.Tables["AktualniDod"].Rows[0];

                            DataRow[] _r = dsTisk.Tables["Popisy"].Select("znacka_skupiny='0' and kod_dodatek =" + _akt_dod);
                            // When several Popisy rows match, the last one wins; when none match,
                            // the column stays DBNull.
                            foreach (DataRow r in _r)
                            {
                                _raktualDod["popis0"] = r["popis"];
                            }
                            _r = dsTisk.Tables["Popisy"].Select("znacka_skupiny='1' and kod_dodatek =" + _akt_dod);
                            // isnull counts a null value as 0.00. For type 5 the method returns
                            // null unless jedna_kl or jedna_zap is non-zero. Example: jedna_kl 0
                            // with jedna_zap null selects nothing and returns null.
                            DataRow[] _r1 = dsTisk.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (isnull(jedna_kl,0.00)<>0 or isnull(jedna_zap,0.00)<>0)");
                            if (cislo == 5 && _r1.Length == 0)
                            {
                                dsTisk = null;
                                return dsTisk;
                            }
                            foreach (DataRow r in _r)
                            {
                                _raktualDod["popis1"] = r["popis"];
                            }
                            _r = dsTisk.Tables["Popisy"].Select("znacka_skupiny='2' and kod_dodatek =" + _akt_dod);
                            foreach (DataRow r in _r)
                            {
                                _raktualDod["popis2"] = r["popis"];
                            }
                            _r = dsTisk.Tables["Popisy"].Select("znacka_skupiny='3' and kod_dodatek =" + _akt_dod);
                            foreach (DataRow r in _r)
                            {
                                _raktualDod["popis3"] = r["popis"];
                            }
                            _r = dsTisk.Tables["Popisy"].Select("znacka_skupiny='4' and kod_dodatek =" + _akt_dod);
                            foreach (DataRow r in _r)
                            {
                                _raktualDod["popis4"] = r["popis"];
                            }
                            _r = dsTisk.Tables["Popisy"].Select("znacka_skupiny='5' and kod_dodatek =" + _akt_dod);
                            foreach (DataRow r in _r)
                            {
                                _raktualDod["popis5"] = r["popis"];
                            }
                            _r = dsTisk.Tables["Popisy"].Select("znacka_skupiny='6' and kod_dodatek =" + _akt_dod);
                            // Type 6 applies the same test to sest_kl and sest_zap before popis6
                            // is filled.
                            _r1 = dsTisk.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (isnull(sest_kl,0.00)<>0 or isnull(sest_zap,0.00)<>0)");
                            if (cislo == 6 && _r1.Length == 0)
                            {
                                dsTisk = null;
                                return dsTisk;
                            }
                            foreach (DataRow r in _r)
                            {
                                _raktualDod["popis6"] = r["popis"];
                            }
                            // The columns are added to TabulkaNastaveni itself, so they persist in
                            // it across later calls and reach the copy attached below.
                            if (!TabulkaNastaveni.Columns.Contains("pocet_dod_Ob"))
                            {
                                TabulkaNastaveni.Columns.Add("pocet_dod_Ob", typeof(int));
                            }

                            if (!TabulkaNastaveni.Columns.Contains("Renvevo"))
                            {
                                TabulkaNastaveni.Columns.Add("Renvevo", typeof(string));
                            }

                            // Numbers the current addendum within the Dodatky set. It counts
                            // addenda with an earlier dat_vyprac, or the same date and a smaller
                            // znacka, then adds one. Example: three earlier-dated addenda plus one
                            // same-day addendum with a lower znacka give 5. The date goes into the
                            // filter through its string form.
                            TabulkaNastaveni.Rows[0]["pocet_dod_Ob"] = dsTisk.Tables["Dodatky"].Select("dat_vyprac<'" + dsTisk.Tables["AktualniDod"].Rows[0]["dat_vyprac"] + "' or( dat_vyprac ='" + dsTisk.Tables["AktualniDod"].Rows[0]["dat_vyprac"] + "' and znacka<'" + dsTisk.Tables["AktualniDod"].Rows[0]["znacka"] + "')").Length + 1;
                            // Types 5, 6 and 7 return null when AktualniDod holds no row.
                            if (cislo == 5 || cislo == 6 || cislo == 7)
                            {
                                if (dsTisk.Tables["AktualniDod"].Rows.Count == 0)
                                {
                                    dsTisk = null;
                                }
                            }
                        }
                    }
                    
                    // pripojeni tabulky s parametry
                    if (TabulkaNastaveni != null && dsTisk != null && dsTisk.Tables.Count > 0)
                    {
                        // A copy of the settings table is appended. AcceptChanges then commits the
                        // data set, which also removes the rows that type 7 marked as deleted.
                        dsTisk.Tables.Add(TabulkaNastaveni.Copy());
                        dsTisk.AcceptChanges();
                        return dsTisk;
                    }
                    // Reached when the server returned null, when pruning emptied the result, or
                    // when the data set has no tables.
                    return null;
                }
                else
                {
                   // sestava řeší pouze naceny rozpočet
                    // pouze pokud mam rstrom 
                    if (cislo < 19)
                        if(isVar) 
                    {
                        // The quantity-change request uses nine slots. Slots left unassigned below
                        // reach the server as null.
                        vstPar = new object[9];
                        vstPar[0] = prvekVlastnost;
                        vstPar[1] = 0;
                        // pokud neexistuje datum, pak se předpokládá, že se jedná o dodatek
                        if (TabulkaNastaveni != null)
                        {
                            // With no datum column the settings are in addenda mode. In that mode
                            // chci_dodatky must be an int[], and an empty array ends the method
                            // with null.
                            if (!TabulkaNastaveni.Columns.Contains("datum"))
                            {
                                if (((int[])(TabulkaNastaveni.Rows[0]["chci_dodatky"])).Length != 0)
                                {
                                    vstPar[2] = TabulkaNastaveni.Rows[0]["chci_dodatky"];
                                }
                                else
                                {
                                    return null;
                                }
                            }
                            // Without a zhotovitel_typ column, slot 8 defaults to 0.
                            if (TabulkaNastaveni.Columns.Contains("zhotovitel_typ"))
                            {
                                vstPar[8] = TabulkaNastaveni.Rows[0]["zhotovitel_typ"];
                            }
                            else
                            {
                                vstPar[8] = 0;
                            }
                            vstPar[3] = TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                            vstPar[4] = TabulkaNastaveni.Rows[0]["akt_dod"];
                            if (TabulkaNastaveni.Columns.Contains("datum"))
                            {
                                vstPar[5] = TabulkaNastaveni.Rows[0]["datum"];
                            }
                            // When the tisk_akt column exists, only type 17 passes the stored
                            // value; every other type sends 1. Without the column, slot 6 stays
                            // null.
                            if (TabulkaNastaveni.Columns.Contains("tisk_akt"))
                            {
                                if (cislo == 17)
                                {
                                    vstPar[6] = TabulkaNastaveni.Rows[0]["tisk_akt"];
                                }
                                else
                                {
                                    vstPar[6] = 1;
                                }
                            }
                            // Unlike datum and tisk_akt, zarad_neschvalene is read without a
                            // column check, so the settings table must contain it.
                            vstPar[7] = TabulkaNastaveni.Rows[0]["zarad_neschvalene"];
                            dsTisk = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.TISK_ZmenaSoupisuMnozstvi, vstPar);
                            if (dsTisk == null)
                            {
                                return null;
                            }
                            else
                            {
                                // The settings copy is attached before the edits below, and no
                                // AcceptChanges follows on this path.
                                dsTisk.Tables.Add(TabulkaNastaveni.Copy());
                                UpdateReportObjectsLocalization();
                                // Reading Report here creates the report object if needed. For 0
                                // and 9 that object is the empty default report.
                                if ((int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 0 ||
                                    (int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 9 ||
                                    (int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 15 ||
                                    (int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 16 ||
                                    (int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 17 ||
                                    (int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 18)
                                {
                                    CrystalDecisions.CrystalReports.Engine.FieldDefinition _filedDef;
                                    string _Por_cislo;
                                    // Parametry.Por_cislo must be a string. Only the exact value
                                    // "true" makes grouping use por_cislo; any other value uses
                                    // znacka.
                                    _Por_cislo = (string)dsTisk.Tables["Parametry"].Rows[0]["Por_cislo"];
                                    if (_Por_cislo == "true")
                                    {
                                        _filedDef = Report.Database.Tables["Polozky"].Fields["por_cislo"];
                                    }
                                    else
                                    {
                                        _filedDef = Report.Database.Tables["Polozky"].Fields["znacka"];
                                    }
                                    // Type 15 sets the field on group 4, and the other types set
                                    // it on group 2.
                                    if ((int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 15)
                                    {
                                        Report.DataDefinition.Groups[4].ConditionField = _filedDef;
                                    }
                                    else
                                    {
                                        Report.DataDefinition.Groups[2].ConditionField = _filedDef;
                                    }
                                }
                                // do parametric predam dodatek podle ktereho se meni polozky
                                dsTisk.Tables["Parametry"].Columns.Add("Soupis_cislo", typeof(string));
                                // Soupis_cislo gets the trimmed znacka of the Dodatky row that
                                // matches Parametry.akt_dod. Any exception is swallowed, leaving
                                // the column DBNull.
                                try
                                {
                                    DataRow[] _r = dsTisk.Tables["Dodatky"].Select("kod=" + dsTisk.Tables["Parametry"].Rows[0]["akt_dod"]); 
                                    if (_r.Length>0)
                                    {
                                        dsTisk.Tables["Parametry"].Rows[0]["Soupis_cislo"] = _r[0]["znacka"].ToString().Trim();
                                    } 
                                }
                                catch 
                                {
                                    // ignore
                                }

                                // In addenda mode with Jen_zmenene equal to the string "true",
                                // Polozky rows whose kod is not listed in PolozkyDodatku.k_polozka
                                // are removed.
                                if (!TabulkaNastaveni.Columns.Contains("datum"))
                                {
                                    if (dsTisk.Tables["Parametry"].Rows[0]["Jen_zmenene"].Equals("true"))
                                    {
                                        // nechci v reportu dodatku ty polozky, ktere se v danem dodatku nevyskytly
                                        ArrayList vstup = new ArrayList();
                                        foreach (DataRow r in dsTisk.Tables["PolozkyDodatku"].Rows)
                                        {
                                            vstup.Add((int)r["k_polozka"]);
                                        }
                                        // The loop runs backwards so that RemoveAt does not shift
                                        // rows that have not been visited yet.
                                        for (int i = dsTisk.Tables["Polozky"].Rows.Count - 1; i >= 0; i--)
                                        {
                                            if (!(vstup.Contains((int)dsTisk.Tables["Polozky"].Rows[i]["kod"])))
                                            {
                                                dsTisk.Tables["Polozky"].Rows.RemoveAt(i);
                                            }
                                        }
                                    }
                                }
                            
                                // Types 8 and 15 to 18 in addenda mode record where the current
                                // addendum sits in the chosen list. Types 15 to 18 also record the
                                // count and the list of groups.
                                if ((int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 8 ||
                                    (int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 15 ||
                                    (int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 16 ||
                                    (int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 17 ||
                                    (int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 18)
                                {

                                    // byly vybrany konkretni dodatky a zaroven je atribut, ze chci tisknout jen nezapocitane soupisy
                                    if (!TabulkaNastaveni.Columns.Contains("datum"))
                                    {
                                        // The loop computes the 1-based position of akt_dod in
                                        // chci_dodatky, or the array length if akt_dod is absent.
                                        // Example: for {4, 9, 12}, akt_dod 9 gives 2 and akt_dod
                                        // 20 gives 3.
                                        int cislo_dodatku = 0;
                                        
                                        // The existence checks look at TabulkaNastaveni, while the
                                        // new columns go into the Parametry table of the result.
                                        if (!TabulkaNastaveni.Columns.Contains("pocet_dod_Ob"))
                                        {
                                            dsTisk.Tables["Parametry"].Columns.Add("pocet_dod_Ob", typeof(int));
                                        }
                                        if (!TabulkaNastaveni.Columns.Contains("pocet_skupin"))
                                        {
                                            dsTisk.Tables["Parametry"].Columns.Add("pocet_skupin", typeof(int));
                                        }
                                        if (!TabulkaNastaveni.Columns.Contains("Skupiny"))
                                        {
                                            dsTisk.Tables["Parametry"].Columns.Add("Skupiny", typeof(string));
                                        }
                                        foreach (int i in ((int[])(TabulkaNastaveni.Rows[0]["chci_dodatky"])))
                                        {
                                            cislo_dodatku++;
                                            if (i == (int)(TabulkaNastaveni.Rows[0]["akt_dod"]))
                                            {
                                                break;
                                            }
                                        }
                                        dsTisk.Tables["Parametry"].Rows[0]["pocet_dod_Ob"] = cislo_dodatku;
                                        // pocet skupin a jejich vypis
                                        if (cislo == 15 || cislo == 16 || cislo == 17 || cislo == 18)
                                        {
                                            if (dsTisk.Tables.Contains("Skupiny"))
                                            {
                                                // Example: Skupiny rows with znacka "A " and "B"
                                                // give pocet_skupin 2 and Skupiny "A, B".
                                                dsTisk.Tables["Parametry"].Rows[0]["pocet_skupin"] = dsTisk.Tables["Skupiny"].Rows.Count;
                                                string jenom = string.Empty;
                                                foreach (DataRow r in dsTisk.Tables["Skupiny"].Rows)
                                                {
                                                    if (jenom == string.Empty)
                                                    {
                                                        jenom = r["znacka"].ToString().TrimEnd();
                                                    }
                                                    else
                                                    {
                                                        jenom = jenom + ", " + r["znacka"].ToString().TrimEnd();
                                                    }

                                                }
                                                dsTisk.Tables["Parametry"].Rows[0]["Skupiny"] = jenom;

                                            }
                                        }
                                    }
                                }
                                // protože v 17 se tiskne pouze ty co jsou MN plus memo, pak musí být minimálně jedna položka ve sloupci tiskZbyle /tisknu zbyle /
                                if (cislo == 15 || cislo == 16 || cislo == 17 || cislo == 18)
                                {
                                    if (dsTisk.Tables["Polozky"].Rows.Count == 0)
                                    {
                                        return null;
                                    }
                                }
                                // Every type on this path gets an AktualniDod table with the
                                // Dodatky schema. Only type 8 copies the current addendum into it,
                                // and a failed lookup leaves the table empty.
                                DataTable _tabAktDod;
                                _tabAktDod = dsTisk.Tables["Dodatky"].Clone();
                                _tabAktDod.TableName = "AktualniDod";
                                dsTisk.Tables.Add(_tabAktDod);
                                if (cislo == 8)
                                {
                                    try
                                    {
                                        dsTisk.Tables["AktualniDod"].ImportRow(dsTisk.Tables["Dodatky"].Select("kod=" + dsTisk.Tables["Parametry"].Rows[0]["akt_dod"])[0]);
                                    }
                                    catch
                                    {
                                    //ignore
                                    }
                                }
                            }
                        }
                        UpdateReportObjectsLocalization();
                        return dsTisk;
                    }
                    else
                    {
                        dsTisk = null;
                        return dsTisk;
                    } 
                }
            }
            // Reached when TabulkaNastaveni is null, or when Typ_sestavy is 19 or more and outside
            // the change-record list.
            dsTisk = null;
            return dsTisk;
        }   
    } 
}
