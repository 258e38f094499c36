/*
 * Builds one drawing-recapitulation print for the selected tree element: a settings tab, a Crystal
 * Reports layout and the data set behind it. The settings tab is created once from flags read from
 * the variant and contract above the element. The first row of TabulkaNastaveni, filled from that
 * tab, then drives everything else: Report picks the layout and JmenoDataSetu from Typ_sestavy,
 * and CisloSestavy builds the printed number. VytvorDataSet packs those settings into an object
 * array and asks the server for data through Tisk or Tisk3. It then reshapes the returned tables,
 * appends the settings table and a Parametry.SDKP column. Report, CisloSestavy and VytvorDataSet
 * all read TabulkaNastaveni.Rows[0], so that row must be filled before any of them is used.
 */
using System;
using System.Windows.Forms;

using AspeSdilene;
using AspeServer.Interface;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using AspeSdilene.Enums;
using AspeSdilene.Struct;

namespace AspeClient
{
    [ModifyAttribute("AB", "13.12.2004", TypUpravy.Vytvoreni, Popis = "client - Rekapitulace Čerpání")]
    [ModifyAttribute("AB", "15.12.2004", TypUpravy.Uprava, Popis = "upraveno pro ruzne rekapitulace cerpani")]

    class CostRecapReport : ReportBase
    {


        /// <summary>
        /// Stores the selected element and the server report kind sesREKAP_CERP_1, which every Tisk
        /// and Tisk3 call below passes as Jmeno. The number goes through the CisloSestavy setter,
        /// so it ends up in _cisloSestavy.
        /// </summary>
        public CostRecapReport(string cislo,AspeServer.Interface.IPrvek vstPrvek)
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.sesREKAP_CERP_1;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        /// <summary>
        /// Prefix of the printed report number. The CisloSestavy getter appends "." and the report
        /// type to it: prefix "6" with Typ_sestavy 3 reads "6.3".
        /// </summary>
        private string _cisloSestavy = "";

        /// <summary>
        /// The control is built on the first read and cached in _zalozka, so the database query and
        /// server calls below run only once per instance. Flags changed on the contract afterwards
        /// are not picked up by the same instance.
        /// </summary>
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    // Walks up from the selected element, the element itself included, to the
                    // first IVarianta. An IVarianta must exist on that path for the loop to end.
                    IPrvek vser = prvekVlastnost;
                    while(!(vser is IVarianta))
                    {
                        vser = vser.Parent;
                    }

                    // The variant's code in r_strom. The query uses it to reach the contract the
                    // variant belongs to.
                    int hledaneKodyRstromu = ((IVarianta)vser).KodRStrom;
                    // Reads two contract flags by joining the tree node to its variant row (tree
                    // rows of node type 11 only) and the variant to its contract. The code is
                    // concatenated into the SQL text as a number.
                    string dotaz = "	select	rz.cerpani_dodatku," +
                                    "			rz.teldarel_EUfondy" +
                                    "		from	r_zakazky_var as rzv" +
                                    "	inner join r_strom as r" +
                                    "		on (rzv.kod=r.k_vety and k_typ_uzlu=11)" +
                                    "									" +
                                    "	inner join r_zakazky as rz" +
                                    "	on (rzv.k_zakazka=rz.kod)" +
                                    "		where	r.kod=" + hledaneKodyRstromu;

                    DataSet dsCerpaniKD = ((IVarianta)vser).ProvedPrikazVracejiciData(dotaz);

                    // Both flags stay false when the query returns nothing, when no row matches or
                    // when a column is NULL. A non-NULL value goes through Convert.ToBoolean.
                    bool cerpaniKD = false;
                    bool tiskEU = false;
                    if (dsCerpaniKD != null && dsCerpaniKD.Tables.Count > 0 && dsCerpaniKD.Tables[0].Rows.Count > 0)
                    {
                        if (dsCerpaniKD.Tables[0].Rows[0]["cerpani_dodatku"] != DBNull.Value)
                        {
                            cerpaniKD = Convert.ToBoolean(dsCerpaniKD.Tables[0].Rows[0]["cerpani_dodatku"]);
                        }
                        if (dsCerpaniKD.Tables[0].Rows[0]["teldarel_EUfondy"] != DBNull.Value)
                        {
                            tiskEU = Convert.ToBoolean(dsCerpaniKD.Tables[0].Rows[0]["teldarel_EUfondy"]);
                        }
                    }

                    DataSet dstdodavatele;
                    // A firm whose role is supplier gets the suppliers data set here, and any
                    // other firm gets the ordering parties. The next line always loads the
                    // ordering parties, so for a non-supplier firm both data sets come from the
                    // same call.
                    if (AspeClient.Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.FIRMA_DODAVATEL)
                    { dstdodavatele = ((IVarianta)vser).VratDodavateleZP(); }
                    else
                    { dstdodavatele = ((IVarianta)vser).VratObjednateleZP(); }

                    DataSet dstobjednatele = ((IVarianta)vser).VratObjednateleZP();
                    DataTable povoleneUrovneObj = ((IVarianta)vser).PovoleneUrovneObjProZobrazovaniZP();


                    // Reads alt_jazyk from the variant's parent, which must be an IZakazka
                    // returning at least one row. A value that is not a bool, DBNull included,
                    // leaves altJazyk false.
                    DataRow dr = ((IZakazka) vser.Parent).VratVlastnosti("alt_jazyk").Tables[0].Rows[0];
                    bool altJazyk = (dr["alt_jazyk"] is bool) ? Convert.ToBoolean(dr["alt_jazyk"]) : false;

                    // Every value gathered above is handed to the settings control once. The
                    // control is what the user edits to produce TabulkaNastaveni.
                    _zalozka = new AspeClient.zalozkaParametry.ucCerpaniRekapitulace(prvekVlastnost, cerpaniKD, tiskEU, dstdodavatele,dstobjednatele, povoleneUrovneObj, altJazyk);
                }
                return _zalozka;
            }
        }

        /// <summary>
        /// The layout is chosen on the first read from Typ_sestavy in the first settings row and
        /// then cached in _report. A later change of the type does not swap the layout while
        /// _report is set. The same pass also sets JmenoDataSetu, which names the data set for the
        /// layout.
        /// </summary>
        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    // A direct unboxing cast, so the column must hold an Int32; a NULL or any
                    // other numeric type throws here.
                    int typSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];

                    switch (typSestavy)
                    {
                        // Each case maps one report type to its layout class. Types with no case
                        // of their own, 9 included, fall to the empty layout in default.
                        case 1:
                            _report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_Rekapitulace_Fakturace_po_objektech();
                            break;
                        case 2:
                            // Type 2 has two layouts: VsechnyUrovne true selects the all-levels
                            // one.
                            if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["VsechnyUrovne"]))
                            {
                                _report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_stavby_za_obdobiVsechnyUrovne();
                            }
                            else
                            {
                                _report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_stavby_za_obdobi();
                            }
                            break;
                        case 3:
                            _report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_suma_cerpani();
                            break;
                        case 4:
                            _report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_prov_nevyfakt();
                            break;
                        case 5:
                            _report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_bez_DPH();
                            break;
                        case 6:
                            // Types 6 and 7 share the same layout class; they differ only in the
                            // data the server returns for them.
                            _report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Rekapitulace();
                            break;
                        case 7:
                            _report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Rekapitulace();
                            break;
                        case 14:
                            // Types 14 and 11 use the empty layout, as does every unlisted type.
                            _report = new AspeClient.CR_cz.CR_Prazdny();
                            break;
                        case 15:
                            // Types 15 and 8 use two separate layout classes.
                            _report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_pozastavky();
                            break;
                        case 8:
                            _report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_pozastavky628();
                            break;
                        case 10:
                            _report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_rek_cer_pol();
                            break;
                        case 11:
                            _report = new AspeClient.CR_cz.CR_Prazdny();
                            break;
                        case 12:
                            _report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_za_obdobi();
                            break;
                        case 13:
                            // Type 13 chooses the multi-level budget layout when "Tisk_Weltera"
                            // is set.
                            if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Tisk_Weltera"]))
                            {
                                _report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_rozpoctuViceUrovni();
                            }
                            else
                            {
                                _report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_rozpoctu();
                            }
                            break;
                        case 16:
                            _report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Mesicni_ZP_TORTENIX_REK();
                            break;
                        default:
                            _report = new AspeClient.CR_cz.CR_Prazdny();
                            break;
                    }

                    // The name starts as "rekapitulace_cerpani", or the production-invoice name
                    // for type 9. Types 2 and 1 then overwrite it with their own names. Type 2,
                    // for example, first gets "rekapitulace_cerpani" and then
                    // "rekapitulace_cerpani_stavby_za_obdobi".
                    if (typSestavy == 9)
                    {
                        JmenoDataSetu = "rekapitulace_cerpani_vyrobni_faktura";
                    }
                    else
                    {
                        JmenoDataSetu = "rekapitulace_cerpani";
                    }

                    if (typSestavy == 2)
                    {
                        JmenoDataSetu = "rekapitulace_cerpani_stavby_za_obdobi";
                    }
                    if (typSestavy == 1)
                        JmenoDataSetu = "rekapitulace_fakturace_po_objektech";
                }
                return _report;
            }
        }


        public override string CisloSestavy
        {
            get
            {
                // Starts from the trimmed type text, so type 12 gives "12" and the full number
                // reads prefix + ".12".
                string result = TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString().Trim();
                // Only type 8 is split into two numbers: k_aktualnimu_dni true gives "8.2" and
                // false gives "8.1". With prefix "6" the result is "6.8.2" or "6.8.1".
                if ((Convert.ToInt32(TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 8))
                {
                    if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["k_aktualnimu_dni"]))
                    {
                        result = "8.2";
                    }
                    else
                    {
                        result = "8.1";
                    }
                }
                result = _cisloSestavy + "." + result;
                return result;
            }
            set
            {
                _cisloSestavy = value;
            }
        }

        /// <summary>
        /// Packs the settings row into a 41-slot parameter array and asks the server for the data.
        /// It then adapts the returned tables to the chosen layout. It returns null when there is
        /// no data to print, so the caller can tell an empty print from a filled one. Slots not
        /// assigned below, such as 5 to 7 and 35 to 40, reach the server as null.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet result = null;

            Object[] vstPar = new Object[41];
            IPrvek doNadrizene = null;
            if (TabulkaNastaveni != null)
            {
                //0 strom (od aktiva k rootu)
                //1 object typ uzlu
                //2 datum od
                //3 datum do
                //4 objednatel
                //9 typ_struktury_obj
                //10 typ sestavy
                //11 indexrozpoctu
                //12 dle investora
                //13 tisk_dodatky_zvlast
                //14 kod objektu, ktery se má tisknout
                //15 tisk_za_akt_obj
                //16 Barevne_zvyraznit
                //18 Tisk_nadrizene_obj
                //19 ObjektSkladba

                int typSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                // The server receives the report type in slot 10, next to Jmeno, and uses it to
                // choose what to compute. Slot 1 is always 0.
                vstPar[10] = typSestavy;
                vstPar[1] = 0;


                // doNadrizene is the element returned for the budget-index node type. Its kod goes
                // to slot 11 when it is not NULL. The same element is reused at the end of this
                // method for the g_param query.
                doNadrizene = VratPredchudceTypu(prvekVlastnost, TYP_UZLU.uzelIndexRozp);
                DataSet dsPomocny = doNadrizene.VratVlastnosti("kod");
                if (dsPomocny.Tables[0].Rows[0]["kod"] != DBNull.Value)
                {
                    vstPar[11] = dsPomocny.Tables[0].Rows[0]["kod"];
                }

                IPrvek pLokalniPrvek = prvekVlastnost;

                // Slot 14 holds an object code only when the selected element is a chapter node
                // and the lookup gives a non-NULL kod. Every other case sends DBNull.
                if (pLokalniPrvek.TypPrvku == TYP_UZLU.uzelKapitola)
                {
                    DataSet dsNadr = VratPredchudceTypu(pLokalniPrvek, TYP_UZLU.uzelKapitola).VratVlastnosti("kod");
                    if (dsNadr.Tables[0].Rows[0]["kod"] != DBNull.Value)
                    {
                        vstPar[14] = dsNadr.Tables[0].Rows[0]["kod"];
                    }
                    else
                    {
                        vstPar[14] = DBNull.Value;
                    }
                }
                else
                {
                    vstPar[14] = DBNull.Value;
                }

                // With "tisk_za_akt_objekt" set, the tree starts at the selected element.
                // Otherwise the tree starts at the budget index above the selected element.
                if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["tisk_za_akt_objekt"]))
                {
                    vstPar[0] = prvekVlastnost;
                }
                else
                {
                    // Climbs from the selected element to the nearest budget-index node. One must
                    // exist on the path to the root.
                    IPrvek pIndexRozp = prvekVlastnost;
                    while (pIndexRozp.TypPrvku != TYP_UZLU.uzelIndexRozp)
                    {
                        pIndexRozp = pIndexRozp.Parent;
                    }
                    vstPar[0] = pIndexRozp;
                }

                // Climbs to the nearest uzelMODRozp node. The cast below requires that node to
                // implement IZakazka.
                IPrvek iPrv = prvekVlastnost;
                while(iPrv.TypPrvku != TYP_UZLU.uzelMODRozp)
                {
                    iPrv = iPrv.Parent;
                }

                IZakazka iZak = (IZakazka) iPrv;
                // Slot 9 is the contract's own object-structure type, except for the types listed
                // next.
                vstPar[9] = iZak.VratVlastnost("typ_struktury_obj");

                // Report types 10, 1 and 13 always send structure type 0, whatever the contract
                // says.
                if (typSestavy == 10 || typSestavy == 1 || typSestavy == 13)
                {
                    vstPar[9] = 0;
                }
                // The date range is built in three ways, depending on the type, and the server
                // receives strings for some types and DateTime values for others.
                switch (typSestavy)
                {
                    case 2:
                    case 5:
                        // Types 2 and 5 send day-precise bounds as yyyyMMdd strings, each part
                        // zero-padded. Mesic 3 becomes "03" and Day 7 becomes "07".
                        vstPar[2] = TabulkaNastaveni.Rows[0]["Rok"].ToString().PadLeft(4, '0')
                                                      + TabulkaNastaveni.Rows[0]["Mesic"].ToString().ToString().PadLeft(2, '0')
                                                      +TabulkaNastaveni.Rows[0]["Day"].ToString().ToString().PadLeft(2, '0');
                        vstPar[3] = TabulkaNastaveni.Rows[0]["Rok_do"].ToString().PadLeft(4, '0')
                              + TabulkaNastaveni.Rows[0]["Mesic_do"].ToString().ToString().PadLeft(2, '0')
                              + TabulkaNastaveni.Rows[0]["Day_do"].ToString().ToString().PadLeft(2, '0');
                        break;
                    case 1: //fakturace po objektech
                    case 3: //čerpání od-do
                    case 6: //čerpání od-do
                    case 8: //pozastávky
                    case 10: //čerpání položek
                    case 11:
                    case 12: //čerpaní za období
                    case 13:  //WELTERA
                    case 14:  //prázdná
                    case 15:  //pozastávky
                    case 16:  //čerpaní od-do ZP & REK
                    case 18:
                    case 19:
                        // These types send month-precise bounds as yyyyMM strings, with no day
                        // part.
                        vstPar[2] = TabulkaNastaveni.Rows[0]["Rok"].ToString().PadLeft(4, '0')
                                                      + TabulkaNastaveni.Rows[0]["Mesic"].ToString().ToString().PadLeft(2, '0');
                        vstPar[3] = TabulkaNastaveni.Rows[0]["Rok_do"].ToString().PadLeft(4, '0')
                              + TabulkaNastaveni.Rows[0]["Mesic_do"].ToString().ToString().PadLeft(2, '0');
                        break;
                    default:
                        // Types without a case, such as 4, 7, 9 and 17, send DateTime values for
                        // the first day of the month. A bound is set only when both its year and
                        // month are non-NULL; otherwise the slot stays null. The (int) casts
                        // require Int32 columns.
                        if (TabulkaNastaveni.Rows[0]["Mesic"] != DBNull.Value && TabulkaNastaveni.Rows[0]["Rok"] != DBNull.Value)
                        {
                            DateTime datum = new DateTime((int)TabulkaNastaveni.Rows[0]["Rok"], (int)TabulkaNastaveni.Rows[0]["Mesic"], 1);
                            vstPar[2] = datum;
                        }
                        if (TabulkaNastaveni.Rows[0]["Mesic_do"] != DBNull.Value && TabulkaNastaveni.Rows[0]["Rok_do"] != DBNull.Value)
                        {
                            DateTime datum = new DateTime((int)TabulkaNastaveni.Rows[0]["Rok_do"], (int)TabulkaNastaveni.Rows[0]["Mesic_do"], 1);
                            vstPar[3] = datum;
                        }

                        break;

                }

                // Slot 4 holds the chosen ordering party, or stays null when none is selected.
                if (TabulkaNastaveni.Rows[0]["Objednatel"] != DBNull.Value)
                {
                    vstPar[4] = TabulkaNastaveni.Rows[0]["Objednatel"];
                }
                // Pouze_cerpane is sent as stored, so a NULL reaches the server as DBNull.
                vstPar[8] = TabulkaNastaveni.Rows[0]["Pouze_cerpane"];

                // From here through slot 28, each optional flag is sent as a bool. NULL becomes
                // false, and ObjektSkladba becomes 0. The unboxing casts require the columns to
                // hold bool, or int for ObjektSkladba.
                if (TabulkaNastaveni.Rows[0]["dle_Investora"] != DBNull.Value)
                {
                    vstPar[12] = (bool)TabulkaNastaveni.Rows[0]["dle_Investora"];
                }
                else
                {
                    vstPar[12] = false;
                }

                if (TabulkaNastaveni.Rows[0]["tisk_dodatky_zvlast"] != DBNull.Value)
                {
                    vstPar[13] = TabulkaNastaveni.Rows[0]["tisk_dodatky_zvlast"];
                }
                else
                {
                    vstPar[13] = false;
                }

                if (TabulkaNastaveni.Rows[0]["tisk_za_akt_objekt"] != DBNull.Value)
                {
                    vstPar[15] = (bool)TabulkaNastaveni.Rows[0]["tisk_za_akt_objekt"];
                }
                else
                {
                    vstPar[15] = false;
                }

                if (TabulkaNastaveni.Rows[0]["Barevne_zvyraznit"] != DBNull.Value)
                {
                    vstPar[16] = (bool)TabulkaNastaveni.Rows[0]["Barevne_zvyraznit"];
                }
                else
                {
                    vstPar[16] = false;
                }

                if (TabulkaNastaveni.Rows[0]["ASPE_setup_typ_tvor_zp"] != DBNull.Value)
                {
                    vstPar[17] = (bool)TabulkaNastaveni.Rows[0]["ASPE_setup_typ_tvor_zp"];
                }
                else
                {
                    vstPar[17] = false;
                }

                if (TabulkaNastaveni.Rows[0]["Tisk_nadrizene_obj"] != DBNull.Value)
                {
                    vstPar[18] = (bool)TabulkaNastaveni.Rows[0]["Tisk_nadrizene_obj"];
                }
                else
                {
                    vstPar[18] = false;
                }

                if (TabulkaNastaveni.Rows[0]["ObjektSkladba"] != DBNull.Value)
                {
                    vstPar[19] = (int)TabulkaNastaveni.Rows[0]["ObjektSkladba"];
                }
                else
                {
                    vstPar[19] = 0;
                }

                if (TabulkaNastaveni.Rows[0]["dle_Dodavatele"] != DBNull.Value)
                {
                    vstPar[20] = (bool)TabulkaNastaveni.Rows[0]["dle_Dodavatele"];
                }
                else
                {
                    vstPar[20] = false;
                }

                if (TabulkaNastaveni.Rows[0]["Tisknout_OBJ_Abecedne"] != DBNull.Value)
                {
                    vstPar[21] = (bool)TabulkaNastaveni.Rows[0]["Tisknout_OBJ_Abecedne"];
                }
                else
                {
                    vstPar[21] = false;
                }

                if (TabulkaNastaveni.Rows[0]["k_aktualnimu_dni"] != DBNull.Value)
                {
                    vstPar[22] = (bool)TabulkaNastaveni.Rows[0]["k_aktualnimu_dni"];
                }
                else
                {
                    vstPar[22] = false;
                }

                if (TabulkaNastaveni.Rows[0]["Tisknout_Vecka_OBJ"] != DBNull.Value)
                {
                    vstPar[23] = (bool)TabulkaNastaveni.Rows[0]["Tisknout_Vecka_OBJ"];
                }
                else
                {
                    vstPar[23] = false;
                }
                // These two flags are cast without a NULL check, so the settings row must hold a
                // bool in both. A NULL throws InvalidCastException.
                vstPar[24] = (bool)TabulkaNastaveni.Rows[0]["sloucit"];
                vstPar[25] = (bool)TabulkaNastaveni.Rows[0]["pouze_cerpane_pol"];
                // TiskProvedeno is passed through as stored, DBNull included.
                vstPar[26] = TabulkaNastaveni.Rows[0]["TiskProvedeno"];

                if (TabulkaNastaveni.Rows[0]["teldarel_EUfondy"] != DBNull.Value)
                {
                    vstPar[27] = (bool)TabulkaNastaveni.Rows[0]["teldarel_EUfondy"];
                }
                else
                {
                    vstPar[27] = false;
                }

                if (TabulkaNastaveni.Rows[0]["tisk_joc"] != DBNull.Value)
                {
                    vstPar[28] = (bool)TabulkaNastaveni.Rows[0]["tisk_joc"];
                }
                else
                {
                    vstPar[28] = false;
                }



                if ( TabulkaNastaveni.Rows[0]["teldarel_FazaProtokolu"] != DBNull.Value )
                {
                     // Protocol phase as an int, with 0 when NULL.
                     vstPar[29] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["teldarel_FazaProtokolu"]);
                }
                else
                {
                    vstPar[29] = 0;
                }

                 if (TabulkaNastaveni.Rows[0]["teldarel_FazaProtokolu"] != DBNull.Value)
                 {
                     vstPar[30] = TabulkaNastaveni.Rows[0]["Zvoleno_polozky"].ToString(); 
                 }
                 else
                 {
                     vstPar[30] = String.Empty; 
                 }


                // VsechnyUrovne is passed raw; it is the same column that picks the type 2 layout
                // in Report.
                vstPar[31] = TabulkaNastaveni.Rows[0]["VsechnyUrovne"];

                // Only the trimmed text exactly equal to "true" gives true. Any other value, NULL
                // included, gives false.
                vstPar[32] = TabulkaNastaveni.Rows[0]["V_mene"].ToString().Trim() == "true" ? true : false;
                vstPar[33] = TabulkaNastaveni.Rows[0]["tisk_s_DPH"];

                vstPar[34] = TabulkaNastaveni.Rows[0]["tisk_rady"];

                // Types 1, 2, 5, 8, 11, 12 and 15 get a ready DataSet from Tisk. Type 13 and all
                // other types get packed bytes from Tisk3, which ExtraVelkyDataSet unpacks. On the
                // Tisk paths an empty first table makes the method return null.
                switch (typSestavy)
                {
                    case 1:

                        result = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, vstPar);

                        // The result must contain at least one table, because its first table's
                        // row count decides whether there is anything to print.
                        if (TabulkaNastaveni != null && result != null && result.Tables[0].Rows.Count != 0)
                        {
                            // Appends the settings table so the layout can read the user's options
                            // next to the data.
                            result.Tables.Add(TabulkaNastaveni);

                            //doplnění čísla zakázky pro tisk
                            if (result.Tables.Contains("Parametry")) 
                            { 
                                // "Renvevo" is added as the string "False" first. The layout can
                                // then always read the column, and it is switched to "True" only
                                // when the flag is set.
                                result.Tables["Parametry"].Columns.Add("Renvevo",typeof (string)); 
                                result.Tables["Parametry"].Rows[0]["Renvevo"] = "False"; 
                            }

                            // With the Renvevo flag set, the contract mark in "Zakazka" is
                            // replaced by the number that VratZakazku returns for the contract
                            // code.
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Renvevo)
                            {
                                if (result.Tables.Contains("Zakazka"))
                                {
                                    // Climbs to the contract node to get its kod. VratZakazku and
                                    // DorrivoVratCisloZakazkyProTisk turn that code into the
                                    // number printed instead of the stored mark.
                                    IPrvek ip = prvekVlastnost;
                                    while (ip.TypPrvku != TYP_UZLU.uzelMODRozp)
                                    {
                                        ip = ip.Parent;
                                    }

                                    DataSet dsKodZakazky = ip.VratVlastnosti("kod");
                                    string cislo_zakazky_System =
                                               AspeClient.Tools.SdileneObjekty.ModulASPESpravce
                                               .VratZakazku((int)dsKodZakazky.Tables[0].Rows[0]["kod"])
                                               .DorrivoVratCisloZakazkyProTisk();

                                   result.Tables["Zakazka"].Rows[0]["znacka"] = cislo_zakazky_System;
                                }

                                if (result.Tables.Contains("Parametry")) { result.Tables["Parametry"].Rows[0]["Renvevo"] = "True"; }
                            }


                            // Marks every added or changed row as unchanged before the data set is
                            // handed out.
                            result.AcceptChanges();

                            UpdateReportObjectsLocalization();
                            return result;
                        }
                        // No returned rows means nothing to print, and null tells the caller so.
                        result = null;
                        return result;
                    // Types 2, 5, 8, 15 and 11 follow the same path: fetch, check that the first
                    // table has rows, append settings, accept changes and return. None of them
                    // gets the Renvevo handling of types 1 and 12.
                    case 2:

                        result = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, vstPar);

                        if (TabulkaNastaveni != null && result != null && result.Tables[0].Rows.Count != 0)
                        {
                            result.Tables.Add(TabulkaNastaveni);
                            result.AcceptChanges();
                            UpdateReportObjectsLocalization();
                            return result;
                        }

                        result = null;
                        return result;
                    case 5:

                        result = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, vstPar);

                        if (TabulkaNastaveni != null && result != null && result.Tables[0].Rows.Count != 0)
                        {
                            result.Tables.Add(TabulkaNastaveni);
                            result.AcceptChanges();
                            UpdateReportObjectsLocalization();
                            return result;
                        }

                        result = null;
                        return result;
                    case 8:
                    case 15:
                        result = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, vstPar);

                        if (TabulkaNastaveni != null && result != null && result.Tables[0].Rows.Count != 0)
                        {
                            result.Tables.Add(TabulkaNastaveni);
                            result.AcceptChanges();
                            UpdateReportObjectsLocalization();
                            return result;
                        }
                        result = null;
                        return result;
                    case 11:

                        result = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, vstPar);

                        if (TabulkaNastaveni != null && result != null && result.Tables[0].Rows.Count != 0)
                        {
                            result.Tables.Add(TabulkaNastaveni);
                            result.AcceptChanges();
                            UpdateReportObjectsLocalization();
                            return result;
                        }
                        result = null;
                        return result;
                    // Type 12 repeats the type 1 steps, including the "Renvevo" column and the
                    // contract number swap.
                    case 12:

                        result = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, vstPar);

                        if (TabulkaNastaveni != null && result != null && result.Tables[0].Rows.Count != 0)
                        {
                            result.Tables.Add(TabulkaNastaveni);

                            //doplnění čísla zakázky pro tisk
                            if (result.Tables.Contains("Parametry"))
                            {
                                result.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
                                result.Tables["Parametry"].Rows[0]["Renvevo"] = "False";
                            }

                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Renvevo)
                            {
                                if (result.Tables.Contains("Zakazka"))
                                {
                                    IPrvek ip = prvekVlastnost;
                                    while (ip.TypPrvku != TYP_UZLU.uzelMODRozp)
                                    {
                                        ip = ip.Parent;
                                    }

                                    DataSet dsKodZakazky = ip.VratVlastnosti("kod");
                                    string cislo_zakazky_System =
                                               AspeClient.Tools.SdileneObjekty.ModulASPESpravce
                                               .VratZakazku((int)dsKodZakazky.Tables[0].Rows[0]["kod"])
                                               .DorrivoVratCisloZakazkyProTisk();

                                    result.Tables["Zakazka"].Rows[0]["znacka"] = cislo_zakazky_System;
                                }

                                if (result.Tables.Contains("Parametry")) { result.Tables["Parametry"].Rows[0]["Renvevo"] = "True"; }
                            }

                            result.AcceptChanges();
                            UpdateReportObjectsLocalization();
                            return result;
                        }
                        result = null;
                        return result;
                    // Type 13 receives a packed data set. If unpacking throws, the result is null
                    // and the method returns null. Emptiness is judged by the "Objekty" table,
                    // which must exist in any unpacked result.
                    case 13:
                        //Weltera
                        ExtraVelkyDataSet evds = new ExtraVelkyDataSet();
                        byte[] zbalenyDSPro13 = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk3(Jmeno, vstPar);
                        try
                        {
                            result = evds.VratRozbalenyDataset(zbalenyDSPro13);

                        }
                        catch
                        {
                            result = null;
                        }
                        if (TabulkaNastaveni != null && result != null && result.Tables["Objekty"].Rows.Count > 0)
                        {
                            result.Tables.Add(TabulkaNastaveni);
                            result.AcceptChanges();
                            UpdateReportObjectsLocalization();
                            return result;
                        }
                        result = null;
                        return result;
                    // Every other type is unpacked the same way. Here the data set is kept even
                    // when its tables are empty, except for the type 10 check below. A failed
                    // unpack returns null through the else branch.
                    default:
                        ExtraVelkyDataSet evdsD = new ExtraVelkyDataSet();
                        byte[] zbalenyDS = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk3(Jmeno, vstPar);
                        try
                        {
                            result = evdsD.VratRozbalenyDataset(zbalenyDS);

                        }
                        catch
                        {
                            result = null;
                        }

                        #region změna názvů sloupců
                        if (result != null)
                        {
                            // Column renaming runs before the settings table is appended, so
                            // TabulkaNastaveni is not part of that pass.
                            ZmenNazvySloupcuVZP(ref result);
                            result.Tables.Add(TabulkaNastaveni);


                            #region tisk pouze položek pro můj stroj
                            // Type 10 counts items per building part and per cover sheet. For
                            // example, a sheet with two parts holding 3 and 0 items gets pocet_pol
                            // 3, and the parts get 3 and 0.
                            if (typSestavy == 10)
                            {
                                result.Tables["KryciListy"].Columns.Add("pocet_pol", typeof(int));
                                result.Tables["StavebniDily"].Columns.Add("pocet_pol", typeof(int));
                                foreach (DataRow dr in result.Tables["KryciListy"].Rows)
                                {
                                    int ip = 0;
                                    foreach (DataRow dr_sd in result.Tables["StavebniDily"].Select("k_rozpoctu=" + dr["kod"]))
                                    {
                                        DataRow[] drPolozkyProSD = result.Tables["PolozkyZP"].Select("k_sd=" + dr_sd["kod"]);
                                        dr_sd["pocet_pol"] = drPolozkyProSD.Length;
                                        ip = ip + drPolozkyProSD.Length;
                                    }

                                    dr["pocet_pol"] = ip;
                                }

                                // Returns null when there are no cover sheets at all, or when only
                                // items with drawing are wanted (slot 25) and no sheet has any
                                // items.
                                if ((result.Tables["KryciListy"].Select("pocet_pol>0").Length == 0 && (bool)vstPar[25]) || result.Tables["KryciListy"].Rows.Count == 0)
                                {
                                    return null;
                                }
                            }

                            #endregion
                            #region osetreni tisku KV
                            if (vstPar[5] != null)
                            {
                                AspeClient.SdileneCtrls.ucObecnyStromKV ucStomKV =
                                    new AspeClient.SdileneCtrls.ucObecnyStromKV(prvekVlastnost, true, 2, 0);
                                result.Tables.Add(ucStomKV.VratStrukturuStromu());
                            }
                            #endregion

                            // Adds a "trideni" column that numbers the item rows 0, 1, 2 and so on
                            // in the order named by Parametry.Trideni. "znacka" and "por_cislo"
                            // sort by that column. Any other value leaves the sort string empty,
                            // so Select returns the rows in its default order. This step reads
                            // Parametry without checking that the table exists.
                            if (result.Tables.Contains("Polozky"))
                            {
                                string sloupcePoradi = "trideni";
                                string sortString = "";

                                result.Tables["Polozky"].Columns.Add(sloupcePoradi, typeof(int));

                                DataTable dtPolozky = result.Tables["Polozky"];
                                DataRow[] drPomocnePolozky = new DataRow[0];
                                int poradi;
                                string vstupniJmenoPatra = result.Tables["Parametry"].Rows[0]["Trideni"].ToString();
                                switch (vstupniJmenoPatra)
                                {
                                    case "znacka":
                                        sortString = "znacka"; 
                                        break;
                                    case "por_cislo":
                                        sortString = "por_cislo";
                                        break;
                                }
                             

                                drPomocnePolozky = dtPolozky.Select("", sortString);


                                poradi = 0;
                                for (int i = 0; i < drPomocnePolozky.Length; i++)
                                {
                                    drPomocnePolozky[i][sloupcePoradi] = poradi;
                                    poradi++;
                                }

                            }

                            // As for types 1 and 12, "Renvevo" is first set to "False" so the
                            // layout can always read it. It turns to "True" only under the flag.
                            if (result.Tables.Contains("Parametry")) { result.Tables["Parametry"].Columns.Add("Renvevo", typeof(string)); result.Tables["Parametry"].Rows[0]["Renvevo"] = "False"; }

                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Renvevo)
{
                                if (result.Tables.Contains("Zakazka"))
                                {
                                    IPrvek ip = prvekVlastnost;
                                    while (ip.TypPrvku != TYP_UZLU.uzelMODRozp)
                                    {
                                        ip = ip.Parent;
                                    }

                                    DataSet dsKodZakazky = ip.VratVlastnosti("kod");
                                    string cislo_zakazky_System =
                                               AspeClient.Tools.SdileneObjekty.ModulASPESpravce
                                               .VratZakazku((int)dsKodZakazky.Tables[0].Rows[0]["kod"])
                                               .DorrivoVratCisloZakazkyProTisk();

                                    result.Tables["Zakazka"].Rows[0]["znacka"] = cislo_zakazky_System;
                                }

                                if (result.Tables.Contains("Parametry")) { result.Tables["Parametry"].Rows[0]["Renvevo"] = "True"; }
                            }

                            // Changes are accepted before the type 4 aggregation. Row deletions
                            // there are then committed at once, so a deleted part leaves the table
                            // immediately.
                            result.AcceptChanges();
                            // Type 4 with vyssi_agregace folds all building parts of a cover sheet
                            // into one part carrying the sheet's code. For sheet 7 with parts 21
                            // and 22: part 21 loses its mark and name, its items get k_sd 7 and it
                            // becomes kod 7. Part 22's items also get k_sd 7, but a part with kod
                            // 7 now exists, so part 22 is deleted. Select returns a copy of the
                            // rows, so changing them inside the loop is allowed.
                            if (typSestavy == 4 && Convert.ToBoolean(TabulkaNastaveni.Rows[0]["vyssi_agregace"]))
                            {
                                foreach (DataRow drKV in result.Tables["KryciListy"].Rows)
                                {
                                    foreach (DataRow drSD in result.Tables["StavebniDily"].Select("k_rozpoctu=" + drKV["kod"]))
                                    {
                                        drSD["znacka"] = "";
                                        drSD["nazev"] = "";
                                        foreach (DataRow dr in result.Tables["Polozky"].Select("k_sd=" + drSD["kod"]))
                                        {
                                            dr["k_sd"] = drKV["kod"];
                                        }

                                        if (result.Tables["StavebniDily"].Select("kod=" + drKV["kod"]).Length == 0)
                                        {
                                            drSD["kod"] = drKV["kod"];
                                        }
                                        else
                                        {
                                            drSD.Delete();
                                            result.Tables["StavebniDily"].AcceptChanges();
                                        }
                                    }

                                }
                            }
                        }
                        else
                        {
                            return null;
                        }

                        #endregion

                        break;

                }
            }

            // Every path that reaches this point adds an integer SDKP column to Parametry, filled
            // from the first row of g_param. Any failure in the query, a missing row or a failed
            // conversion stores 0 instead.
            result.Tables["Parametry"].Columns.Add("SDKP", typeof(int));

            try
            {
                result.Tables["Parametry"].Rows[0]["SDKP"] = Convert.ToInt32(((IVarianta)doNadrizene).ProvedPrikazVracejiciData("select top 1 SK_SD_je_DZ from g_param").Tables[0].Rows[0][0]);
            }
            catch
            {
                result.Tables["Parametry"].Rows[0]["SDKP"] = 0;
            }

            // Runs the localization step again before the data set returned by the fall-through
            // paths is handed out.
            UpdateReportObjectsLocalization();
            return result;

        }


    }
}
