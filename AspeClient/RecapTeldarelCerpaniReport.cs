/*
 * Builds the Cerpani_TELDAREL report family, which also carries the 1xx types sent to the server
 * as Cerpani_by_Invest_XLS. Typ_sestavy in row 0 of TabulkaNastaveni drives every member.
 * ZalozkaNastaveniSestavy builds the settings control from two order flags and the ZP and FA
 * datasets. Report picks the Crystal report and dataset name, and CisloSestavy maps the type to a
 * fixed number. VytvorDataSet fills a 41-slot parameter array whose slot meanings differ below and
 * above 100. A successful data call gets the settings table appended and its changes accepted, and
 * each failed check returns null.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using AspeSdilene.Enums;
using AspeClient.zalozkaParametry.Modul_06_Cerpani;
using AspeClient.Tools;


namespace AspeClient
{
    class RecapTeldarelCerpaniReport:ReportBase
    {
        /// <summary>
        /// Written by the CisloSestavy setter, but that getter returns fixed strings by type, so
        /// this value does not reach the result.
        /// </summary>
        String _cisloSestavy = "";


        public RecapTeldarelCerpaniReport(String cislo, AspeServer.Interface.IPrvek vstPrvek) 
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.Cerpani_TELDAREL;

            // Kept as given; unlike the XLS history report, this class climbs with local variables
            // and leaves the field unchanged.
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    // Climbs by interface type rather than by TypPrvku until the nearest IVarianta
                    // ancestor, or the element itself, is found.
                    AspeServer.Interface.IPrvek prvekVariant = prvekVlastnost;
                    while (!(prvekVariant is AspeServer.Interface.IVarianta)) { prvekVariant = prvekVariant.Parent; }
                    // KodRStrom is the r_strom key that the query below filters on.
                    int kodRstrom = ((AspeServer.Interface.IVarianta)prvekVariant).KodRStrom;

                    // Joins variant, tree and order rows to read two order-level flags; the
                    // node-type condition limits the tree join to one kind of node.
                    DataSet nastaveniZakazky = ((AspeServer.Interface.IVarianta)prvekVariant).ProvedPrikazVracejiciData(
                                                " SELECT rz.cerpani_dodatku, "
                                                + " rz.teldarel_EUfondy "

                                                + " FROM	r_zakazky_var as rzv "
                                                + " INNER JOIN	r_strom as r "
                                                + "			ON (rzv.kod=r.k_vety and k_typ_uzlu=11) "
                                                + " INNER JOIN	r_zakazky as rz "
                                                + "			ON (rzv.k_zakazka=rz.kod) "

                                                + " WHERE	r.kod=" + kodRstrom);

                    // Both flags stay false when the query returns nothing or holds DBNull, so the
                    // control opens with them unset.
                    bool planDodatky = false;
                    bool euFondy = false;

                    if (nastaveniZakazky != null && nastaveniZakazky.Tables.Count > 0 && nastaveniZakazky.Tables[0].Rows.Count > 0)
                    {
                        if (nastaveniZakazky.Tables[0].Rows[0]["cerpani_dodatku"] != DBNull.Value)
                        {
                            planDodatky = Convert.ToBoolean(nastaveniZakazky.Tables[0].Rows[0]["cerpani_dodatku"]);
                        }

                        if (nastaveniZakazky.Tables[0].Rows[0]["teldarel_EUfondy"] != DBNull.Value)
                        {
                            euFondy = Convert.ToBoolean(nastaveniZakazky.Tables[0].Rows[0]["teldarel_EUfondy"]);
                        }
                    }
                    
                    DataSet zp = new DataSet();
                    // The role of the company decides whether supplier or customer ZP data goes
                    // into zp.
                    TYP_FIRMY typFirmy = Tools.RoleFirmy.TypFirmy();
                    if (typFirmy == TYP_FIRMY.Dodavatel)
                        zp = ((AspeServer.Interface.IVarianta)prvekVariant).VratDodavateleZP();
                    else
                        zp = ((AspeServer.Interface.IVarianta)prvekVariant).VratObjednateleZP();

                    // These two are always the customer-side datasets, whatever the role, so a
                    // supplier gets its own ZP list in zp as well as the customer list here.
                    DataSet dataZP = ((AspeServer.Interface.IVarianta)prvekVariant).VratObjednateleZP();
                    DataSet dataFA = ((AspeServer.Interface.IVarianta)prvekVariant).VratObjednateleFA();
                    // Built once and cached; later changes to the order flags are not picked up
                    // until a new instance is made.
                    _zalozka = new ucRekapitulaceCerpaniTELDAREL(prvekVlastnost,planDodatky,euFondy,zp,dataZP,dataFA);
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
                    // Direct cast, so a DBNull Typ_sestavy throws here, while VytvorDataSet
                    // defaults it to 1.
                    switch ((Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"])
                    {
                        case 1:
                            // Rekapitulace cerpani TELDAREL
                            JmenoDataSetu = "RekapitulaceCerpaniTELDAREL";
                            // The TiskNaPapir flag selects the printed layout; when it is false
                            // only the dataset name matters and an empty report is used. A DBNull
                            // flag fails the cast.
                            if ((bool)TabulkaNastaveni.Rows[0]["TiskNaPapir"])
                                _report = new CR_cz.Modul_06_Cerpani.CR_RekapitulaceCerpaniTELDAREL();
                            else
                                _report = new CR_cz.CR_Prazdny();
                            break;
                        case 2:
                            // Rekapitulace cerpani TELDAREL za obdobi
                            JmenoDataSetu = "SpecifikaceVerejnePraceZaObdobiTELDAREL";
                            _report = new CR_cz.Modul_06_Cerpani.CR_Specifikace_verejne_prace_za_obdobi();
                            break;

                        // Types 102, 113, 15 and 116 share this property with the TELDAREL types. Type
                        // 15 is reached when VytvorDataSet rewrites type 115 to 15 in the
                        // Parametry row.
                        case 102:
                            // PLAN ZEMEMERIC za obdobi
                            JmenoDataSetu = "rekapitulace_cerpani_stavby_za_obdobi";
                            // The 1xx cases pair report layouts with dataset names matching what
                            // the Cerpani_by_Invest_XLS call returns for the same type in
                            // VytvorDataSet.
                            _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_stavby_za_obdobi();
                            break;

                        case 113:
                            //rekapitulace TORTENIX
                            JmenoDataSetu = "rekapitulace_cerpani";
                            _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_rozpoctu();
                            break;

                        case 15:
                            //soupis TORTENIX
                            JmenoDataSetu = "rekapitulace_cerpani";
                            _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_pozastavky();
                            break;

                        case 116:
                            //rekapitulace TORTENIX mesicni
                            JmenoDataSetu = "rekapitulace_cerpani";
                            _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_Mesicni_ZP_TORTENIX_REK();
                            break;


                        // Catches type 3, 114, 115 and any unlisted value, giving an empty report
                        // with the TELDAREL dataset name.
                        default:
                            // Prazdny
                            _report = new CR_cz.CR_Prazdny();
                            JmenoDataSetu = "RekapitulaceCerpaniTELDAREL";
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
                // Type 115 has no case, so it maps to "0.00.0"; a DBNull type throws on the cast.
                switch ((Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"])
                {
                    case 1:
                        return "6.11.1";
                    case 2:
                        return "6.11.2";
                    case 3:
                        return "6.11.3";
                    case 102:
                        return "6.2.2";
                    case 113:
                        return "6.2.13";
                    case 15:
                        return "6.2.15";
                    case 116:
                        return "6.2.16";
                    default:
                        return "0.00.0";
                }
            }
            set
            {
                _cisloSestavy = value;
            }
        }

        public override DataSet VytvorDataSet()
        {
            // Stays null for every path that does not reach a successful server call.
            DataSet report = null;
            // Unused slots stay null; the server reads slots by position, and the meaning of each
            // slot depends on whether the type is below or above 100.
            Object[] LstParams = new object[41];
            // Defaults to 1 when Typ_sestavy is DBNull, so the per-order TELDAREL branch is taken.
            Int32 intTypSestavy = 1;

            #region napln LstParams
            if (TabulkaNastaveni != null)
            {
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                    intTypSestavy = (Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                
                // Below 100, slot 0 holds the variant, slot 1 the type, slot 2 the order code and
                // slots 3 to 5 the print flags. Header, signatures and VAT printing default to
                // true when unset.
                if (intTypSestavy < 100)
                {
                    // Tisk cerpani za zakazku
                    LstParams[0] = VratPredchudceTypu(prvekVlastnost, TYP_UZLU.r_Varianta);
                    // Type values here are 1 to 3; any other value under 100 fills the array but
                    // matches no case below and ends as null.
                    LstParams[1] = intTypSestavy;

                    DataSet kodZakazky = VratPredchudceTypu(prvekVlastnost,TYP_UZLU.r_Varianta).VratVlastnosti(new string[] { "kod" });

                    if (kodZakazky.Tables[0].Rows[0]["kod"] != DBNull.Value)
                        LstParams[2] = kodZakazky.Tables[0].Rows[0]["kod"];

                    if (TabulkaNastaveni.Rows[0]["Zahlavi"] != DBNull.Value)
                    {
                        LstParams[3] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Zahlavi"]);
                    }
                    else
                        LstParams[3] = true;

                    if (TabulkaNastaveni.Rows[0]["Tisknout_podpisy"] != DBNull.Value)
                        LstParams[4] = (bool)TabulkaNastaveni.Rows[0]["Tisknout_podpisy"];
                    else
                        LstParams[4] = true;

                    if (TabulkaNastaveni.Rows[0]["tisk_s_DPH"] != DBNull.Value)
                        LstParams[5] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["tisk_s_DPH"]);
                    else
                        LstParams[5] = true;

                    // Type 3 puts the period into slots 10 and 11 and leaves 6 and 7 null; types 1
                    // and 2 use slots 6 and 7.
                    if (intTypSestavy != 3)
                    {
                        // Pads the year to four digits and the month to two, giving a
                        // six-character string; a DBNull year becomes "" and pads to "0000".
                        LstParams[6] = TabulkaNastaveni.Rows[0]["Rok"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Mesic"].ToString().ToString().PadLeft(2, '0');
                        LstParams[7] = TabulkaNastaveni.Rows[0]["Rok_do"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Mesic_do"].ToString().ToString().PadLeft(2, '0');
                    }
                    else
                    {
                        LstParams[10] = TabulkaNastaveni.Rows[0]["Rok"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Mesic"].ToString().ToString().PadLeft(2, '0');
                        LstParams[11] = TabulkaNastaveni.Rows[0]["Rok_do"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Mesic_do"].ToString().ToString().PadLeft(2, '0');
                    }

                    // Customer id defaults to 0 when the field is unset.
                    if (TabulkaNastaveni.Rows[0]["Objednatel"] != DBNull.Value)
                        LstParams[9] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["Objednatel"]);
                    else
                        LstParams[9] = 0;

                    if (TabulkaNastaveni.Rows[0]["VsechnyPol"] != DBNull.Value)
                        LstParams[12] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["VsechnyPol"]);
                    else
                        LstParams[12] = false;

                    // Protocol phase goes into slot 13 here but into slot 29 on the 1xx path.
                    if (TabulkaNastaveni.Rows[0]["teldarel_FazaProtokolu"] != DBNull.Value)
                        LstParams[13] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["teldarel_FazaProtokolu"]);
                    else
                        LstParams[13] = 0;

                    // Types 1, 2 and 3 make the same server call with the same parameters; they
                    // differ only in how the settings table is attached.
                    switch (intTypSestavy)
                    {
                        case 1:
                            // vyvolani SDK metody pro data
                            report = SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.Cerpani_TELDAREL, LstParams);
                            if (TabulkaNastaveni != null && report != null && report.Tables.Count > 0)
                            {
                                // Pripojeni subsestav
                                report.Tables.Add(TabulkaNastaveni);
                                report.AcceptChanges();
                                return report; //posilame do reportu
                            }
                            else
                            {
                                report = null; 
                                return report;
                            }

                        case 2:
                            // vyvolani SDK metody pro data
                            report = SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.Cerpani_TELDAREL, LstParams);
                            if (TabulkaNastaveni != null && report != null && report.Tables.Count > 0)
                            {
                                // Pripojeni subsestav
                                report.Tables.Add(TabulkaNastaveni);
                                report.AcceptChanges();
                                return report; //posilame do reportu
                            }
                            else
                            {
                                report = null; 
                                return report;
                            }

                        case 3:
                            // vyvolani SDK metody pro data
                            report = SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.Cerpani_TELDAREL, LstParams);
                            if (TabulkaNastaveni != null && report != null && report.Tables.Count > 0)
                            {
                                // Pripojeni subsestav
                                if (!report.Tables.Contains(TabulkaNastaveni.TableName))
                                {
                                    report.Tables.Add(TabulkaNastaveni);
                                    report.AcceptChanges();
                                }
                                return report; //posilame do reportu
                            }
                            else
                            {
                                report = null; 
                                return report;
                            }
                    }
                }
                else
                {
                    // Above 100 the type is passed as a sub-code in slot 10: 102 gives 2, 113
                    // gives 13, 115 gives 15, 116 gives 16, and any other value gives 2. Slot 1 is
                    // set to 0.
                    switch (intTypSestavy)
                    {
                        case 102:
                            // planovaci XLS za obdobi;
                            LstParams[10] = 2; // typ sestavy
                            break;
                        case 113:
                            // rekapitulace tortenix XLS za obdobi
                            LstParams[10] = 13; // typ sestavy
                            break;
                        case 115:
                            //soupis objektu
                            LstParams[10] = 15;
                            break;
                        case 116:
                            LstParams[10] = 16;
                            break;
                        default:
                            LstParams[10] = 2;
                            break;
                    }
                    LstParams[1] = 0;

                    DataSet kodZakazky = VratPredchudceTypu(prvekVlastnost, TYP_UZLU.r_Varianta).VratVlastnosti(new string[] { "kod" });

                    // The order code goes into slot 11 here, not slot 2 as below 100, because
                    // slots 2 and 3 carry the period.
                    if (kodZakazky.Tables[0].Rows[0]["kod"] != DBNull.Value)
                        LstParams[11] = kodZakazky.Tables[0].Rows[0]["kod"];

                    #region zjisti otce pro vyvolan sestavy
                    AspeServer.Interface.IPrvek rodic = prvekVlastnost;

                    // Slot 14 gets a variant-part code only when the element itself is an
                    // r_Variantni_cast; every other element leaves it DBNull.
                    if (rodic.TypPrvku == TYP_UZLU.r_Variantni_cast)
                    {
                        DataSet kodVarCasti = VratPredchudceTypu(rodic, TYP_UZLU.r_Variantni_cast).VratVlastnosti(new string[] { "kod" });
                        if (kodVarCasti.Tables[0].Rows[0]["kod"] != DBNull.Value)
                            LstParams[14] = kodVarCasti.Tables[0].Rows[0]["kod"];
                        else
                            LstParams[14] = DBNull.Value;
                    }
                    else
                        LstParams[14] = DBNull.Value;
                    #endregion

                    #region zjisti otce pro vyvolan sestavy
                    // tisk_za_akt_objekt must be filled here, because Convert.ToBoolean cannot
                    // take DBNull. When it is true, the current element is printed. When it is
                    // false, the climb goes up to the variant.
                    if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["tisk_za_akt_objekt"]))
                    {
                        // When the element itself is printed, slot 0 may be any node below the
                        // variant rather than the variant.
                        LstParams[0] = prvekVlastnost;
                    }
                    else
                    {
                        LstParams[0] = VratPredchudceTypu(prvekVlastnost, TYP_UZLU.r_Varianta);
                    }

                    AspeServer.Interface.IPrvek p;
                    p = prvekVlastnost;
                    // Climbs to the r_Zakazky ancestor to read its object-structure type.
                    while (p.TypPrvku != TYP_UZLU.r_Zakazky)
                        p = p.Parent;
                    AspeServer.Interface.IZakazka zakazka = (AspeServer.Interface.IZakazka)p;

                    // Slot 9 carries the order's typ_struktury_obj for all 1xx types except 113,
                    // which forces it to 0.
                    LstParams[9] = zakazka.VratVlastnost("typ_struktury_obj");

                    if (intTypSestavy == 113)
                    {
                        LstParams[9] = 0;
                    }
                    #endregion

                    #region datumy pro sestavy
                    switch (intTypSestavy)
                    {
                        case 102:
                            // Type 102 uses eight-character day dates: year 4, month 2, day 2. A
                            // DBNull Day pads to "00".
                            LstParams[2] = TabulkaNastaveni.Rows[0]["Rok"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Mesic"].ToString().ToString().PadLeft(2, '0') + TabulkaNastaveni.Rows[0]["Day"].ToString().ToString().PadLeft(2, '0');
                            LstParams[3] = TabulkaNastaveni.Rows[0]["Rok_do"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Mesic_do"].ToString().ToString().PadLeft(2, '0') + TabulkaNastaveni.Rows[0]["Day_do"].ToString().ToString().PadLeft(2, '0');
                            break;
                        case 113:
                        case 115:
                        case 116:
                            // Types 113, 115 and 116 use six-character month strings without a
                            // day.
                            LstParams[2] = TabulkaNastaveni.Rows[0]["Rok"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Mesic"].ToString().ToString().PadLeft(2, '0');
                            LstParams[3] = TabulkaNastaveni.Rows[0]["Rok_do"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Mesic_do"].ToString().ToString().PadLeft(2, '0');
                            break;

                        // Any other 1xx type, such as 114, gets DateTime values on the first of
                        // the month, and only when both year and month are present. Otherwise
                        // slots 2 and 3 stay null.
                        default:
                            if (TabulkaNastaveni.Rows[0]["Mesic"] != DBNull.Value && TabulkaNastaveni.Rows[0]["Rok"] != DBNull.Value)
                            {
                                // The DateTime constructor throws ArgumentOutOfRangeException for
                                // a month outside 1 to 12, and the casts need Int32 values.
                                DateTime dtOd = new DateTime((Int32)TabulkaNastaveni.Rows[0]["Rok"], (Int32)TabulkaNastaveni.Rows[0]["Mesic"], 1);
                                LstParams[2] = dtOd;
                            }
                            if (TabulkaNastaveni.Rows[0]["Mesic_do"] != DBNull.Value && TabulkaNastaveni.Rows[0]["Rok_do"] != DBNull.Value)
                            {
                                DateTime dtDo = new DateTime((Int32)TabulkaNastaveni.Rows[0]["Rok_do"], (Int32)TabulkaNastaveni.Rows[0]["Mesic_do"], 1);
                                LstParams[3] = dtDo;
                            }
                            break;
                    }
                    #endregion

                    #region ostatni dtb pro sestavy
                    // Slot 4 stays null when no customer is set, unlike the below-100 path, which
                    // defaults to 0.
                    if (TabulkaNastaveni.Rows[0]["Objednatel"] != DBNull.Value)
                        LstParams[4] = TabulkaNastaveni.Rows[0]["Objednatel"];
                    // Passed as stored, so DBNull can reach the server.
                    LstParams[8] = TabulkaNastaveni.Rows[0]["Pouze_cerpane"];

                    if (TabulkaNastaveni.Rows[0]["dle_Investora"] != DBNull.Value)
                        LstParams[12] = (bool)TabulkaNastaveni.Rows[0]["dle_Investora"];
                    else
                        LstParams[12] = false;

                    if (TabulkaNastaveni.Rows[0]["tisk_dodatky_zvlast"] != DBNull.Value)
                        LstParams[13] = TabulkaNastaveni.Rows[0]["tisk_dodatky_zvlast"];
                    else
                        LstParams[13] = false;

                    // Same field as the branch above, here with a false default for DBNull; the
                    // earlier Convert.ToBoolean has no such guard.
                    if (TabulkaNastaveni.Rows[0]["tisk_za_akt_objekt"] != DBNull.Value)
                        LstParams[15] = (bool)TabulkaNastaveni.Rows[0]["tisk_za_akt_objekt"];
                    else
                        LstParams[15] = false;

                    if (TabulkaNastaveni.Rows[0]["Barevne_zvyraznit"] != DBNull.Value)
                        LstParams[16] = (bool)TabulkaNastaveni.Rows[0]["Barevne_zvyraznit"];
                    else
                        LstParams[16] = false;

                    if (TabulkaNastaveni.Rows[0]["ASPE_setup_typ_tvor_zp"] != DBNull.Value)
                        LstParams[17] = (bool)TabulkaNastaveni.Rows[0]["ASPE_setup_typ_tvor_zp"];
                    else
                        LstParams[17] = false;

                    if (TabulkaNastaveni.Rows[0]["Tisk_nadrizene_obj"] != DBNull.Value)
                        LstParams[18] = (bool)TabulkaNastaveni.Rows[0]["Tisk_nadrizene_obj"];
                    else
                        LstParams[18] = false;

                    if (TabulkaNastaveni.Rows[0]["ObjektSkladba"] != DBNull.Value)
                        LstParams[19] = (int)TabulkaNastaveni.Rows[0]["ObjektSkladba"];
                    else
                        LstParams[19] = 0;

                    if (TabulkaNastaveni.Rows[0]["dle_Dodavatele"] != DBNull.Value)
                        LstParams[20] = (bool)TabulkaNastaveni.Rows[0]["dle_Dodavatele"];
                    else
                        LstParams[20] = false;

                    if (TabulkaNastaveni.Rows[0]["Tisknout_OBJ_Abecedne"] != DBNull.Value)
                        LstParams[21] = (bool)TabulkaNastaveni.Rows[0]["Tisknout_OBJ_Abecedne"];
                    else
                        LstParams[21] = false;

                    if (TabulkaNastaveni.Rows[0]["k_aktualnimu_dni"] != DBNull.Value)
                        LstParams[22] = (bool)TabulkaNastaveni.Rows[0]["k_aktualnimu_dni"];
                    else
                        LstParams[22] = false;

                    if (TabulkaNastaveni.Rows[0]["Tisknout_Vecka_OBJ"] != DBNull.Value)
                        LstParams[23] = (bool)TabulkaNastaveni.Rows[0]["Tisknout_Vecka_OBJ"];
                    else
                        LstParams[23] = false;


                    // These two have no DBNull fallback, so the settings row must hold booleans in
                    // them or the unboxing throws InvalidCastException.
                    LstParams[24] = (bool)TabulkaNastaveni.Rows[0]["sloucit"];
                    LstParams[25] = (bool)TabulkaNastaveni.Rows[0]["pouze_cerpane_pol"];
                    // Passed raw, DBNull included.
                    LstParams[26] = TabulkaNastaveni.Rows[0]["TiskProvedeno"];


                    if (TabulkaNastaveni.Rows[0]["teldarel_EUfondy"] != DBNull.Value)
                        LstParams[27] = (bool)TabulkaNastaveni.Rows[0]["teldarel_EUfondy"];
                    else
                        LstParams[27] = false;

                    if (TabulkaNastaveni.Rows[0]["tisk_joc"] != DBNull.Value)
                        LstParams[28] = (bool)TabulkaNastaveni.Rows[0]["tisk_joc"];
                    else
                        LstParams[28] = false;

                    if (TabulkaNastaveni.Rows[0]["teldarel_FazaProtokolu"] != DBNull.Value)
                        LstParams[29] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["teldarel_FazaProtokolu"]);
                    else
                        LstParams[29] = 0;

                    #endregion

                    // Type 114 and any unlisted type skip the server call and fall through to the
                    // final null return.
                    switch (intTypSestavy)
                    {
                        case 114:
                            break;
                        case 102:
                            // PLANOVAC V ZV
                            report = SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.Cerpani_by_Invest_XLS, LstParams);//posilame do reportu
                            // Success here requires rows in the first returned table;
                            // UpdateReportObjectsLocalization runs on every successful 1xx path
                            // after changes are accepted.
                            if (TabulkaNastaveni != null && report != null && report.Tables[0].Rows.Count != 0)
                            {
                                report.Tables.Add(TabulkaNastaveni);
                                report.AcceptChanges();
                                UpdateReportObjectsLocalization();
                                return report;
                            }
                            else { report = null; return report; }

                        case 115:
                            // SOUPIS ZAKAZEK V ZV
                            report = SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.Cerpani_by_Invest_XLS, LstParams);//posilame do reportu
                            if (TabulkaNastaveni != null && report != null && report.Tables[0].Rows.Count != 0)
                            {
                                report.Tables.Add(TabulkaNastaveni);
                                // Rewrites the type in the attached Parametry row so Report and
                                // CisloSestavy take their 15 branches for the 115 printout.
                                report.Tables["Parametry"].Rows[0]["Typ_sestavy"] = "15";
                                report.AcceptChanges();
                                UpdateReportObjectsLocalization();
                                return report;
                            }
                            else { report = null; return report; }

                        case 113:
                            // REK TORTENIX v ZV
                            report = SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.Cerpani_by_Invest_XLS, LstParams);//posilame do reportu

                            // Type 113 tests the Objekty table by name instead of the first table,
                            // so the server result must contain a table with that name.
                            if (TabulkaNastaveni != null && report != null && report.Tables["Objekty"].Rows.Count > 0)
                            {
                                report.Tables.Add(TabulkaNastaveni);
                                report.AcceptChanges();
                                UpdateReportObjectsLocalization();
                                return report;
                            }
                            else { report = null; return report; }

                        case 116:
                            // REK TORTENIX mesicni
                            report = SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.Cerpani_by_Invest_XLS, LstParams);//posilame do reportu

                            if (TabulkaNastaveni != null && report != null && report.Tables[0].Rows.Count != 0)
                            {
                                report.Tables.Add(TabulkaNastaveni);

                                if (report != null)
                                {
                                    // Renames smlouva_objednatel to smlouva_z when both the table
                                    // and the column exist, so the monthly layout finds its field.
                                    if (report.Tables.Contains("ZP"))
                                    {
                                        if (report.Tables["ZP"].Columns.Contains("smlouva_objednatel"))
                                            report.Tables["ZP"].Columns["smlouva_objednatel"].ColumnName = "smlouva_z";
                                    }
                                }

                                #region trideni polozek
                                // Adds a numeric sort key to Polozky: rows are selected in the
                                // chosen order and numbered 0, 1, 2 and so on.
                                if (report.Tables.Contains("Polozky"))
                                {
                                    string trideni = "trideni";
                                    string sloupecProTrideni = "";

                                    report.Tables["Polozky"].Columns.Add(trideni, typeof(double));

                                    DataTable polTbl = report.Tables["Polozky"];
                                    DataRow[] foundRows = new DataRow[0];

                                    Int32 i;

                                    // Reads Trideni from the attached Parametry table; only
                                    // "znacka" and "por_cislo" set a sort column.
                                    String stringQuery = report.Tables["Parametry"].Rows[0]["Trideni"].ToString();
                                    switch (stringQuery)
                                    {
                                        case "znacka":
                                            sloupecProTrideni = "znacka";
                                            break;

                                        case "por_cislo":
                                            sloupecProTrideni = "por_cislo";
                                            break;

                                        default:
                                            break;
                                    }
                                    // An empty sort string leaves rows in table order. For
                                    // example, znacka values "B", "A", "C" sorted by znacka get
                                    // keys A=0, B=1, C=2.
                                    foundRows = polTbl.Select("", sloupecProTrideni);

                                    i = 0;
                                    for (int x = 0; x < foundRows.Length; x++)
                                    {
                                        foundRows[x][trideni] = i;
                                        i++;  
                                    }

                               }
                                #endregion

                                if (report.Tables.Contains("Parametry")) 
                                { 
                                    // The column is always added with "False". It turns "True"
                                    // below only when the server module's Renvevo flag is set.
                                    report.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
                                    report.Tables["Parametry"].Rows[0]["Renvevo"] = "False";

                                }

                                #region Renvevo 
                                // With the server module's Renvevo flag set, the order's znacka is
                                // replaced by the number the server returns for the order, and the
                                // Parametry flag becomes "True".
                                if (SdileneObjekty.ModulASPESpravce.Renvevo == true)
                                {
                                    #region zakazka

                                    if (report.Tables.Contains("Zakazka"))
                                    {
                                        AspeServer.Interface.IPrvek pomoc = prvekVlastnost;

                                        // Climbs again from the element to the order node, because
                                        // the variable p from the parameter setup lives in this
                                        // method and is not reused here.
                                        while (pomoc.TypPrvku != TYP_UZLU.r_Zakazky)
                                        {
                                            pomoc = pomoc.Parent;
                                        }

                                        DataSet kodPomocneZakazky = pomoc.VratVlastnosti(new string[] { "kod" });

                                        // The order code from VratVlastnosti is cast to int to
                                        // look up the order; a DBNull code fails that cast.
                                        string VratCisloZakazkyPodleKodu =SdileneObjekty.ModulASPESpravce.VratZakazku((int)kodPomocneZakazky.Tables[0].Rows[0]["kod"]).DorrivoVratCisloZakazkyProTisk();

                                        report.Tables["Zakazka"].Rows[0]["znacka"] = VratCisloZakazkyPodleKodu;
                                    }
                                    #endregion

                                    #region Parametry

                                    if (report.Tables.Contains("Parametry"))
                                    {
                                        report.Tables["Parametry"].Rows[0]["Renvevo"] = "True";
                                    }
                                    #endregion

                                }
                                #endregion

                                // Accepted after the sort keys, column rename and Renvevo changes,
                                // so they are all committed as unchanged rows.
                                report.AcceptChanges();
                                UpdateReportObjectsLocalization();
                                return report;
                            }
                            else { report = null; return report; }
                    }
                }
            }
            #endregion

            // Reached when TabulkaNastaveni is null or the type matched no case that returns.
            report = null;
            return report;
        }
    }
}
