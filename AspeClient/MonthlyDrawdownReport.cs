/*
 * Builds the monthly drawdown print for a node of the project tree: it picks a Crystal Reports
 * layout, supplies the settings tab the user fills in, and assembles the DataSet that the layout
 * binds to. Row 0 of the settings table TabulkaNastaveni is the shared state. Report and
 * CisloSestavy read its report type, and VytvorDataSet copies it into a 37-slot parameter array
 * for the server print call, then changes it and attaches it to the result. The layout and the tab
 * are created lazily and cached; ClearReport and ResetReport drop the cached layout. Types 1–3
 * come straight back from Tisk, while other types come from the packed bytes of Tisk3 and are then
 * enriched with object paths, cover-sheet predecessors, sort keys, addenda, header partners and
 * aggregation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using System.Windows.Forms;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeServer.Interface;
using AspeClient.zalozkaParametry;
using System.Data;

namespace AspeClient
{
    /// <summary>
    /// Trida pro sestavu mesicniho cerpani
    /// </summary>
    [Modify("AB", "30.11.2004", TypUpravy.Pridani, Popis = "client - Mesicni cerpani")]
    [Modify("AB", "14.12.2004", TypUpravy.Uprava, Popis = "upravy pro Hromadny tisk")]
    class MonthlyDrawdownReport : ReportBase
    {
        /// <summary>
        /// Base report number stored by the CisloSestavy setter; the getter never returns it alone
        /// but appends the report type and option suffixes to it.
        /// </summary>
        string _cisloSestavy = "";

        /// <summary>
        /// Konstruktor. Nastaveni zakladnich hodnot tridy ReportBase
        /// </summary>
        public MonthlyDrawdownReport(string cislo, IPrvek vstPrvek)
        {
            // Jmeno tells the server which print to run in Tisk and Tisk3, and prvekVlastnost is
            // the tree node the print starts from, used by every other member. Assigning
            // CisloSestavy goes through the overridden setter, which only stores the value, so the
            // settings table is not needed at construction time.
            Jmeno = TISK_TYP_SESTAVY.ses024;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        /// <summary>
        /// uvolneni reportu pokud existuje
        /// </summary>
        public void ClearReport()
        {
            // Closes and disposes the cached layout, then forces a collection and waits for
            // finalizers so the report engine's resources are released at once. With nothing
            // cached it does nothing. The next read of Report builds a fresh layout from the
            // current settings.
            if (_report != null)
            {
                _report.Close();
                _report.Dispose();
                _report = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Property pro zalozku do setNastaveniXP
        /// </summary>
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // The tab is built once per instance; later reads return the same control even if
                // the node's data has changed since.
                if (_zalozka == null)
                {
                    IPrvek prvek = prvekVlastnost;

                    // Climbs parents until a variant is reached; a node with no variant above it
                    // would end in a null Parent and a NullReferenceException.
                    while (!(prvek is IVarianta))
                        prvek = prvek.Parent;

                    DataSet _orgEtapy = null;

                    // Tree code of the variant, used in the queries below to limit the records of
                    // measurement to those whose variant is this tree node.
                    Int32 kod = ((IRstrom)(IVarianta)prvek).KodRStrom;

                    // For the supplier role the partner list comes from the k_dodavatel side of
                    // the records of measurement, otherwise from the k_investor side, so for other
                    // roles both lists passed to the tab are the same query.
                    if (RoleFirmy.TypFirmy() == TYP_FIRMY.TypDodavatel)
                    {
                        _orgEtapy = ((IVarianta)prvek).ProvedPrikazVracejiciData("SELECT distinct CP.kod, CP.znacka, CP.nazev FROM dbo.z_zjist_prot as " +
                                        "ZP INNER JOIN c_partneri as CP ON (ZP.k_dodavatel = CP.kod) INNER JOIN r_strom as r ON " +
                                        "(ZP.k_varianta=r.k_vety and k_typ_uzlu=11) WHERE r.kod=" + kod + " ORDER BY CP.znacka");
                    }
                    else
                    {
                        _orgEtapy = ((IVarianta)prvek).ProvedPrikazVracejiciData("SELECT distinct CP.kod, CP.znacka, CP.nazev FROM dbo.z_zjist_prot as " +
                                    "ZP INNER JOIN c_partneri as CP ON (ZP.k_investor = CP.kod) INNER JOIN r_strom as r ON " +
                                    "(ZP.k_varianta=r.k_vety and k_typ_uzlu=11) WHERE r.kod=" + kod + " ORDER BY CP.znacka");
                    }

                    // The investor list is read for every role and passed to the tab as a separate
                    // list.
                    DataSet _orgEtapyInvestor = ((IVarianta)prvek).ProvedPrikazVracejiciData("SELECT distinct CP.kod, CP.znacka, CP.nazev FROM dbo.z_zjist_prot as " +
                                  "ZP INNER JOIN c_partneri as CP ON (ZP.k_investor = CP.kod) INNER JOIN r_strom as r ON " +
                                  "(ZP.k_varianta=r.k_vety and k_typ_uzlu=11) WHERE r.kod=" + kod + " ORDER BY CP.znacka");

                    // Both flags are read from the variant's properties; any value that is not a
                    // Boolean, such as DBNull, counts as false.
                    DataSet skd = ((IPrvek)(prvek as IVarianta)).
                        VratVlastnosti(new String[] { "vyssi_agregace", "cerp_zapocitatelne" });
                    Boolean vyssi_agregace = (skd.Tables[0].Rows[0]["vyssi_agregace"] is Boolean ? Convert.ToBoolean(skd.Tables[0].Rows[0]["vyssi_agregace"]) : false);
                    Boolean cerp_zapocitatelne = (skd.Tables[0].Rows[0]["cerp_zapocitatelne"] is Boolean ? Convert.ToBoolean(skd.Tables[0].Rows[0]["cerp_zapocitatelne"]) : false);

                    // The order is taken as the variant's parent; its properties give the addendum
                    // drawdown and alternative language flags, both defaulting to false when not
                    // Boolean.
                    DataRow param = ((IPrvek)(prvek.Parent as IZakazka)).VratVlastnosti(new String[] { "cerpani_dodatku, alt_jazyk" }).Tables[0].Rows[0];

                    Boolean cerpani_dodatku = (param["cerpani_dodatku"] is Boolean ? Convert.ToBoolean(param["cerpani_dodatku"]) : false);
                    Boolean alt_jazyk = (param["alt_jazyk"] is Boolean ? Convert.ToBoolean(param["alt_jazyk"]) : false);

                    // The tab receives the original node, not the variant found above, together
                    // with the partner lists and flags.
                    _zalozka = new ucCerpaniMesicni(prvekVlastnost, _orgEtapy, vyssi_agregace, _orgEtapyInvestor, cerp_zapocitatelne, cerpani_dodatku, alt_jazyk);
                }
                return _zalozka;
            }
        }

        /// <summary>
        /// Property, ktery vraci typ reportu podle zvoleneho typu v nastaveni
        /// </summary>
        public override ReportClass Report
        {
            get 
            {
                // The layout is chosen once and cached; changing Typ_sestavy afterwards has no
                // effect until ClearReport or ResetReport clears _report.
                if (_report == null)
                { 
                    // The unboxing cast needs the column to hold an Int32; DBNull or another
                    // numeric type throws InvalidCastException.
                    Int32 ts = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    switch (ts)
                    {
                        case 1:
                            // Type 1 picks among three layouts: with Dortevio and DortevioRek the
                            // HS layout, with Dortevio alone the Dortevio layout, and otherwise
                            // the plain executed-works layout shared with types 2 and 3.
                            if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Dortevio"]))
                            {

                                if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["DortevioRek"]))
                                {
                                    _report = new CR_cz.Modul_06_Cerpani.CR_ZP_provedene_praceDortevioHS();
                                }
                                else
                                {
                                    _report = new CR_cz.Modul_06_Cerpani.CR_ZP_provedene_praceDortevio();
                                }
                            }
                            else
                            {
                                _report = new CR_cz.Modul_06_Cerpani.CR_ZP_provedene_prace();
                            }
                            break;
                        case 2:
                            _report = new CR_cz.Modul_06_Cerpani.CR_ZP_provedene_prace();
                            break;
                        case 3:
                            _report = new CR_cz.Modul_06_Cerpani.CR_ZP_provedene_prace();
                            break;
                        case 4:
                            _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_METRO();
                            break;
                        case 5:
                            // Type 5 chooses one of four layouts from two independent flags:
                            // FinancovaniCEF selects the CEF variants and TridPodleCisla selects
                            // the variants ordered by number.
                            if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["FinancovaniCEF"]))
                            {
                                if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["TridPodleCisla"]))
                                {
                                    _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_CDRozlisovatZapNezapCEFPorCislo();
                                }
                                else
                                {
                                    _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_CDRozlisovatZapNezapCEF();
                                }
                            }
                            else
                            {
                                if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["TridPodleCisla"]))
                                {
                                    _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_CDRozlisovatZapNezapPorCislo();
                                }
                                else
                                {
                                    _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_CDRozlisovatZapNezap();
                                }
                            }
                            break;
                        // There is no case for type 6 or for unknown values; they fall to the
                        // default monthly layout.
                        case 7:
                            _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_TDS();
                            break;
                        case 8:
                            _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_za_dodavatele();
                            break;
                        case 9:
                            _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_za_dodavatele();
                            break;
                        case 10:
                            _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_METRO();
                            break;
                        case 11:
                            _report = new  CR_cz.Modul_06_Cerpani.CR_Cerpani_Mesicni_ZP_TORTENIX_1();
                            break;
                        case 12:
                            _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_CD2();
                            break;
                        case 13:
                            _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_Mesicni_ZP_TORTENIX ();
                            break;
                        // Any Typ_sestavy not listed, including 0 and 6, gets the general monthly
                        // drawdown layout.
                        default:
                            _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_Mesicni();
                            break;
                    }

                    // The dataset name is set only when a layout is created, so it reflects the
                    // type in force at the first read of Report; types 1–3 use their own name and
                    // all others share mesicni_cerpani.
                    JmenoDataSetu = "mesicni_cerpani";
                    if ((ts == 1) || (ts == 2) || (ts == 3))
                    {
                        JmenoDataSetu = "MesCerp_ZP_o_provedenych_pracich";
                    }
                }
                return _report;
            }
        }

        /// <summary>
        /// Property, ktery vraci cislo sestavy + ciselo typu tisku
        /// </summary>
        public override String CisloSestavy
        {
            get
            {
                // Needs a settings table with Typ_sestavy, napocty_ZP_v_obdobi and, for type 5,
                // TiskZPVObdobi and verzeASPE. Example: base "5", type 2 and napocty_ZP_v_obdobi 1
                // give "5.2.1"; type 4 gives just "5.4".
                String typSestavyS = TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString().Trim();
                String ret = _cisloSestavy + "." + typSestavyS;
                // For types 1–3 the in-period option adds ".1" or ".2"; other option values add
                // nothing. Convert.ToByte throws on DBNull and the (int) casts need an Int32
                // column.
                if ((Convert.ToByte(TabulkaNastaveni.Rows[0]["napocty_ZP_v_obdobi"]) == (byte)1) && ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)1)) ret += ".1";
                if ((Convert.ToByte(TabulkaNastaveni.Rows[0]["napocty_ZP_v_obdobi"]) == (byte)2) && ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)1)) ret += ".2";
                if ((Convert.ToByte(TabulkaNastaveni.Rows[0]["napocty_ZP_v_obdobi"]) == (byte)1) && ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)2)) ret += ".1";
                if ((Convert.ToByte(TabulkaNastaveni.Rows[0]["napocty_ZP_v_obdobi"]) == (byte)2) && ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)2)) ret += ".2";
                if ((Convert.ToByte(TabulkaNastaveni.Rows[0]["napocty_ZP_v_obdobi"]) == (byte)1) && ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)3)) ret += ".1";
                if ((Convert.ToByte(TabulkaNastaveni.Rows[0]["napocty_ZP_v_obdobi"]) == (byte)2) && ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)3)) ret += ".2";
                // For type 5 the suffix is ".2" when TiskZPVObdobi is true and ".1" otherwise,
                // followed by verzeASPE in parentheses; the unboxing cast needs a Boolean value
                // there.
                if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == (int)5)
                {
                    if ((Boolean)TabulkaNastaveni.Rows[0]["TiskZPVObdobi"])
                        ret += ".2 (" + TabulkaNastaveni.Rows[0]["verzeASPE"].ToString().Trim() + ")";
                    else
                        ret += ".1 (" + TabulkaNastaveni.Rows[0]["verzeASPE"].ToString().Trim() + ")";
                }

                return ret;
            }
            set
            {
                // Only the base number is stored; the type suffixes are added again on every read.
                _cisloSestavy = value;
            }
        }

        /// <summary>
        /// Vytvoreni datasetu ke zvolene sestave
        /// </summary>
        /// <returns></returns>
        public override DataSet VytvorDataSet()
        {
            // Returns null when there are no settings, when a type 5 variant has no creditable
            // drawdown, when nothing was drawn for the month, or when the server returns no usable
            // data; otherwise returns the dataset with the settings table attached.
            DataSet ds = null;

            // The server reads the print parameters by position, so each slot index has a fixed
            // meaning; slots 3 to 5 are not assigned here and stay null, as do slots 2, 6, 7 and 8
            // when their settings are missing.
            Object[] param = new Object[37];

            param[0] = prvekVlastnost;
            param[1] = 0;


            // Without a settings table nothing is printed: control jumps to the end of the method,
            // which returns null.
            if (TabulkaNastaveni != null)
            {

                Int32 typ_dodavatele = 0;
                Int32 typ_sestavy = 0;

                Boolean vsePoloz = false;
                Boolean pouzit_fakt_misto = false;

                // The Fakt_misto column may be absent from the table; the flag is on only when the
                // column exists, is not DBNull and converts to true. It later decides whether the
                // S header columns are filled.
                if (TabulkaNastaveni.Columns.Contains("Fakt_misto") && TabulkaNastaveni.Rows[0]["Fakt_misto"] != DBNull.Value &&
                    Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Fakt_misto"]))
                {
                    pouzit_fakt_misto = true;
                }


                // Slot 2 gets the first day of the chosen month; the unboxing casts need Int32
                // columns, and an invalid month or year makes the DateTime constructor throw
                // ArgumentOutOfRangeException.
                if (TabulkaNastaveni.Rows[0]["Mesic"] != DBNull.Value && TabulkaNastaveni.Rows[0]["Rok"] != DBNull.Value)
                {
                    DateTime dt = new DateTime((int)TabulkaNastaveni.Rows[0]["Rok"], (int)TabulkaNastaveni.Rows[0]["Mesic"], 1);
                    param[2] = dt;                        
                }

                // The supplier type goes into slot 6 and the local variable only when
                // compatibility mode is off; in compatibility mode typ_dodavatele stays 0, which
                // later leaves the L header at its placeholder for the undetermined role.
                if (TabulkaNastaveni.Columns.Contains("typ_dodavatele") && TabulkaNastaveni.Rows[0]["typ_dodavatele"] != DBNull.Value &&
                        !Convert.ToBoolean(TabulkaNastaveni.Rows[0]["rezim_kompatibility_old"]))
                {
                    param[6] = TabulkaNastaveni.Rows[0]["typ_dodavatele"];
                    typ_dodavatele = (Int32)TabulkaNastaveni.Rows[0]["typ_dodavatele"];
                }

                if (TabulkaNastaveni.Columns.Contains("typ_firmy") && TabulkaNastaveni.Rows[0]["typ_firmy"] != DBNull.Value &&
                        !Convert.ToBoolean(TabulkaNastaveni.Rows[0]["rezim_kompatibility_old"]))                
                {
                    param[7] = TabulkaNastaveni.Rows[0]["typ_firmy"];
                }

                // The cast requires the stored value to be a Boolean; DBNull leaves slot 8 null.
                if (TabulkaNastaveni.Rows[0]["stredisko_MTS"] != DBNull.Value)
                {
                    param[8] = (Boolean)TabulkaNastaveni.Rows[0]["stredisko_MTS"];
                }

                if (TabulkaNastaveni.Columns.Contains("Typ_sestavy") && TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    typ_sestavy = (Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    param[9] = typ_sestavy;

                    // Type 5 prints only when the variant allows creditable drawdown; otherwise
                    // the method stops here with null before any server call. The column added
                    // below makes a second run on the same settings table throw
                    // DuplicateNameException.
                    if (typ_sestavy == 5)
                    {
                        IPrvek prvek = prvekVlastnost;
                        while (!(prvek is IVarianta))
                            prvek = prvek.Parent;


                        var cerpCel = ((IRstrom)(IVarianta)prvek).VratVlastnost("cerp_zapocitatelne");

                        TabulkaNastaveni.Columns.Add("cerpat_zapocitatelne", typeof(Boolean));
                        if ((cerpCel is Boolean ? Convert.ToBoolean(cerpCel) : false) == true)
                        {
                            TabulkaNastaveni.Rows[0]["cerpat_zapocitatelne"] = true;
                        }
                        else
                        {
                            TabulkaNastaveni.Rows[0]["cerpat_zapocitatelne"] = false;
                            return null;
                        }
                    }
                }

                // Optional flags below follow one pattern: DBNull becomes false or 0 so the server
                // receives a typed value.
                param[10] = TabulkaNastaveni.Rows[0]["K_datu"] != DBNull.Value ? Convert.ToBoolean(TabulkaNastaveni.Rows[0]["K_datu"]) : false;

                // The date goes to the server as text; a DBNull date becomes an empty string.
                param[11] = TabulkaNastaveni.Rows[0]["Datum"].ToString();
                param[12] = TabulkaNastaveni.Rows[0]["Objednatel"] != DBNull.Value ? (Int32)TabulkaNastaveni.Rows[0]["Objednatel"] : 0;
                // Month key in year-month form: the year is padded to four digits and the month to
                // two, so month 3 becomes 03 after the four-digit year. It is also passed to
                // JsouCerpanePolozky below.
                param[13] = TabulkaNastaveni.Rows[0]["Rok"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Mesic"].ToString().ToString().PadLeft(2, '0');
                param[14] = TabulkaNastaveni.Rows[0]["Hromadny"] != DBNull.Value ? Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Hromadny"]) : false; ;

                // Slot 15 is the code of the order above the node; it stays null if that code is
                // DBNull.
                DataSet tmpDS = VratPredchudceTypu(prvekVlastnost, TYP_UZLU.Zakazka).VratVlastnosti(new String[] { "kod" });
                if (tmpDS.Tables[0].Rows[0]["kod"] != DBNull.Value)
                    param[15] = (Int32)tmpDS.Tables[0].Rows[0]["kod"];

                IPrvek p = prvekVlastnost;
                // The record-of-measurement code is passed only when printing from a record
                // itself; for any other node slot 16 is DBNull.
                if (p.TypPrvku == TYP_UZLU.ZjisProt)
                {
                    DataSet tmpDS2 = VratPredchudceTypu(p, TYP_UZLU.ZjisProt).VratVlastnosti(new String[] { "kod" });
                    if (tmpDS2.Tables[0].Rows[0]["kod"] != DBNull.Value)
                        param[16] = tmpDS2.Tables[0].Rows[0]["kod"];
                    else
                        param[16] = DBNull.Value;
                }
                else
                    param[16] = DBNull.Value;

                param[17] = TabulkaNastaveni.Rows[0]["Vsechny_polozky"] != DBNull.Value ? Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Vsechny_polozky"]) : false;
                param[18] = TabulkaNastaveni.Rows[0]["Trideni_new"] != DBNull.Value ? (Int32)TabulkaNastaveni.Rows[0]["Trideni_new"] : 0;

                // Unlike slots 6 and 7, slots 19 and 20 ignore the compatibility mode and carry
                // the firm and supplier types whenever they exist, defaulting to 0.
                param[19] = (TabulkaNastaveni.Columns.Contains("typ_firmy") && TabulkaNastaveni.Rows[0]["typ_firmy"] != DBNull.Value) ? (Int32)TabulkaNastaveni.Rows[0]["typ_firmy"] : 0;
                param[20] = (TabulkaNastaveni.Columns.Contains("typ_dodavatele") && TabulkaNastaveni.Rows[0]["typ_dodavatele"] != DBNull.Value) ? (Int32)TabulkaNastaveni.Rows[0]["typ_dodavatele"] : 0;

                param[21] = TabulkaNastaveni.Rows[0]["KrListSlovensko"] != DBNull.Value ? Convert.ToBoolean(TabulkaNastaveni.Rows[0]["KrListSlovensko"]) : false;
                                
                // The Dortevio recapitulation forces the in-period count option to 1 and passes
                // true in slot 22 instead of a byte. The layout and the report number later read
                // the changed value.
                if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Dortevio"]))
                {
                    if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["DortevioRek"]))
                    {
                        param[22] = true;
                        TabulkaNastaveni.Rows[0]["napocty_ZP_v_obdobi"] = 1;
                    }
                    else
                        param[22] = Convert.ToByte(TabulkaNastaveni.Rows[0]["napocty_ZP_v_obdobi"]);
                }
                else
                {
                    // Without Dortevio the slot gets the option as a byte, or a boxed int 0 when
                    // the option is DBNull.
                    param[22] = TabulkaNastaveni.Rows[0]["napocty_ZP_v_obdobi"] != DBNull.Value ? (Object)Convert.ToByte(TabulkaNastaveni.Rows[0]["napocty_ZP_v_obdobi"]) : 0;
                }

                param[23] = TabulkaNastaveni.Rows[0]["TiskPartneraVhlavicce"] != DBNull.Value ? Convert.ToBoolean(TabulkaNastaveni.Rows[0]["TiskPartneraVhlavicce"]) : false;

                // A DBNull regional setting falls back to the global TORLADOR value of the module
                // manager.
                param[24] = TabulkaNastaveni.Rows[0]["reg_TORLADOR"] != DBNull.Value ? Convert.ToBoolean(TabulkaNastaveni.Rows[0]["reg_TORLADOR"]) : Convert.ToBoolean(SdileneObjekty.ModulASPESpravce.TORLADOR);
                param[25] = TabulkaNastaveni.Rows[0]["prozatimni_ceny"] != DBNull.Value ? Convert.ToBoolean(TabulkaNastaveni.Rows[0]["prozatimni_ceny"]) : false;

                param[26] = TabulkaNastaveni.Rows[0]["SortByZnackaZP"] != DBNull.Value ? Convert.ToBoolean(TabulkaNastaveni.Rows[0]["SortByZnackaZP"]) : false;
                param[27] = TabulkaNastaveni.Rows[0]["VzhledOMI"] != DBNull.Value ? Convert.ToBoolean(TabulkaNastaveni.Rows[0]["VzhledOMI"]) : false;

                param[28] = TabulkaNastaveni.Rows[0]["TiskKontrolniCislo"] != DBNull.Value ? Convert.ToBoolean(TabulkaNastaveni.Rows[0]["TiskKontrolniCislo"]) : false;

                // TiskFakturovano has no DBNull guard; Convert.ToBoolean throws
                // InvalidCastException on DBNull, so the column must hold a value.
                param[29] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["TiskFakturovano"]); 
                

                // For the Dortevio recapitulation slot 30 gets the int 1 instead of a Boolean, and
                // TiskZPVObdobi is set in the settings row so the report number and the layout see
                // the forced value.
                if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Dortevio"]))
                {
                    if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["DortevioRek"]))
                    {
                        param[30] = 1;
                        TabulkaNastaveni.Rows[0]["TiskZPVObdobi"] = 1;
                    }
                    else
                        param[30] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["TiskZPVObdobi"]);
                }
                else
                    param[30] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["TiskZPVObdobi"]);


                // These three values go to the server as they are, DBNull included, without
                // conversion.
                param[31] = TabulkaNastaveni.Rows[0]["podle_joc"];
                param[32] = TabulkaNastaveni.Rows[0]["zapocitatelne"];
                param[33] = TabulkaNastaveni.Rows[0]["ZamenaObjektu"];

                // TridPodleCisla counts as true only when it holds a Boolean true; the same flag
                // chose the type 5 layout.
                param[34] = TabulkaNastaveni.Rows[0]["TridPodleCisla"] is Boolean ? Convert.ToBoolean(TabulkaNastaveni.Rows[0]["TridPodleCisla"]) : false;

                // Slot 35 is true only for plain Dortevio and slot 36 for the recapitulation, so
                // at most one of them is true for a given settings row.
                param[35] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Dortevio"]) &&
                    !Convert.ToBoolean(TabulkaNastaveni.Rows[0]["DortevioRek"]);

                param[36] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["DortevioRek"]);

                // Node type and key for the drawn-items check. For a stage, an order or a record
                // the node's own type and key are used; any other node keeps the defaults 24 and
                // -1.
                Int32 param37 = 24;
                Int32 param38 = -1;

                switch (prvekVlastnost.TypPrvku)
                {
                    case TYP_UZLU.Etapa:

                        param37 = (int)TYP_UZLU.Etapa;
                        param38 = ((IEtapa)prvekVlastnost).KodRStrom;

                        break;

                    case TYP_UZLU.Zakazka:

                        param37 = (int)TYP_UZLU.Zakazka;
                        param38 = ((IVarianta)prvekVlastnost).KodRStrom;

                        break;

                    case TYP_UZLU.ZjisProt:

                        param37 = (int)TYP_UZLU.ZjisProt;
                        // A record of measurement is identified by its row key (KodVety), whereas
                        // a stage and an order use their tree code.
                        param38 = ((IZjistovaciProtokol)prvekVlastnost).KodVety;

                        break;

                    default:
                        break;
                }

                IPrvek tmpV = prvekVlastnost;
                // Walks up to the first node of type Zakazka and treats it as the variant; it is
                // used later as the variant for queries, cover sheets and addenda.
                while (tmpV.TypPrvku != TYP_UZLU.Zakazka)
                    tmpV = tmpV.Parent;

                // If nothing was drawn for the month key under this node, the print stops with
                // null before the server builds any data.
                if (!((IVarianta)tmpV).JsouCerpanePolozky((String)param[13], param38, param37))
                {
                    return null;
                }

                #region cyklus
                // Types 1–3 take the direct DataSet from Tisk and return from within this block;
                // all other types go through the packed path below.
                if ((typ_sestavy == 1) || (typ_sestavy == 2) || (typ_sestavy == 3))
                {
                    ds = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, param);

                    // A null result or an empty first table gives null, so nothing is printed.
                    if (TabulkaNastaveni != null && ds != null && ds.Tables[0].Rows.Count != 0)
                    {
                        // A copy is added because a DataTable can belong to only one DataSet, and
                        // the returned set then does not share rows with the settings table.
                        ds.Tables.Add(TabulkaNastaveni.Copy());

                        // Type 3 with higher aggregation regroups items by object: stavebni_dil is
                        // overwritten with the object code, and the items are then reordered by
                        // rozp_znacka.
                        if (typ_sestavy == 3 && Convert.ToBoolean(TabulkaNastaveni.Rows[0]["vyssi_agregace"]))
                        {
                            #region ZP agrovane
                            foreach (DataRow dr in ds.Tables["Polozky"].Rows)
                            {
                                dr["stavebni_dil"] = dr["OBJEKT_kod"];
                            }

                            // Select runs on a copy so the sorted rows survive clearing the
                            // original table; ImportRow then inserts copies back in rozp_znacka
                            // order.
                            DataRow[] polozkyRowsSorted = ds.Tables["Polozky"].Copy().Select("", "rozp_znacka ASC");

                            ds.Tables["Polozky"].Rows.Clear();
                            foreach (DataRow drow in polozkyRowsSorted)
                            {
                                ds.Tables["Polozky"].ImportRow(drow);
                            }

                            // Accepting changes marks the reimported rows as unchanged, so row
                            // states in the returned set do not show them as added.
                            ds.Tables["Polozky"].AcceptChanges();

                            #endregion
                        }

                        ds.AcceptChanges();
                        UpdateReportObjectsLocalization();
                        return ds;
                    }
                    else
                    {
                        ds = null;
                        return ds;
                    }


                }
                #endregion
                else
                {
                    AspeSdilene.Struct.ExtraVelkyDataSet ds2 = new AspeSdilene.Struct.ExtraVelkyDataSet();


                    // Tisk3 returns the dataset packed into bytes; any exception while unpacking
                    // leaves ds null, which ends in a null return below.
                    Byte[] databytes = SdileneObjekty.ModulASPESpravce.Tisk3(Jmeno, param);

                    try
                    {
                        ds = ds2.VratRozbalenyDataset(databytes);
                    }
                    catch (Exception ex)
                    {
                        ds = null;
                    }



                    // Type 13 returns here, skipping all later enrichment. When printed from a
                    // record, month and year come from its issue date, or today when the date is
                    // not a DateTime. Language is forced to 0 and the settings table itself is
                    // added, so these edits appear in the result.
                    if (ds != null && typ_sestavy == 13)
                    {
                        // 20151019 - od datumu ZJISTOVACIHO PROTOKOLU
                        if (prvekVlastnost.TypPrvku == TYP_UZLU.ZjisProt)
                        {
                            Object datum_vystaveni = ((IZjistovaciProtokol)prvekVlastnost).VratVlastnost("vystaveni");
                            DateTime dtVystaveni = (datum_vystaveni is DateTime ? Convert.ToDateTime(datum_vystaveni) : DateTime.Today);

                            TabulkaNastaveni.Rows[0]["Mesic"] = dtVystaveni.Month;
                            TabulkaNastaveni.Rows[0]["Rok"] = dtVystaveni.Year;
                        }
                        TabulkaNastaveni.Rows[0]["Jazyk"] = 0;
                        ds.Tables.Add(TabulkaNastaveni);
                        UpdateReportObjectsLocalization();
                        return ds;
                    }
                    else if (ds != null && typ_sestavy == 5)
                    {

                        // Type 5 also returns early: the statement text comes from the order's
                        // zp_prohlaseni, or from the global parameters when it is DBNull, and the
                        // settings table is attached with it.
                        IPrvek tmp = prvekVlastnost;
                        while (tmp.TypPrvku != TYP_UZLU.Zakazka)
                            tmp = tmp.Parent;

                        DataSet ds_gParam = SdileneObjekty.ModulASPESpravce.VratGParam();
                        Object zp_prohlaseni = ((IRstrom)(IVarianta)tmp).VratVlastnost("zp_prohlaseni");

                        if (zp_prohlaseni == DBNull.Value)
                        {
                            TabulkaNastaveni.Rows[0]["Prohlaseni"] = ds_gParam.Tables[0].Rows[0]["zp_prohlaseni"];
                        }
                        else
                        {
                            TabulkaNastaveni.Rows[0]["Prohlaseni"] = zp_prohlaseni.ToString().Trim();

                        }

                        ds.Tables.Add(TabulkaNastaveni);
                        UpdateReportObjectsLocalization();
                        return ds;

                    }
                    else if (ds != null && typ_sestavy != 13 && typ_sestavy != 5)
                    {


                        // When no row in PolozkyZP has a non-null, non-zero quantity, the
                        // all-items flag in the settings row is switched on before the table is
                        // attached.
                        if (TabulkaNastaveni.Rows[0]["Vsechny_polozky"].ToString().Trim() == "false" &&
                            ds.Tables["PolozkyZP"].Select(" mnozstvi not is null and mnozstvi <> 0").Length == 0)
                        {
                            TabulkaNastaveni.Rows[0]["Vsechny_polozky"] = "true";
                        }

                        // The settings table object itself joins the result, so later changes to
                        // its row and columns, such as the Renvevo column, are visible in the
                        // returned dataset; it must not already belong to another DataSet.
                        ds.Tables.Add(TabulkaNastaveni);
                        IPrvek kenga = prvekVlastnost;
                        while (!(kenga is IVarianta))
                            kenga = kenga.Parent;

                        // The variant's row key selects the matching r_zakazky_var row, whose
                        // order supplies the decimal place counts for quantities and prices.
                        Int32 jkjk = ((IRstrom)(IVarianta)kenga).KodVety;

                        DataSet radkujeVDetailu_na_ZP = ((IVarianta)kenga).ProvedPrikazVracejiciData(
                        "select top 1 r_zakazky.pocet_des_mnoz_pr, r_zakazky.pocet_des_jedn_oc_pr, r_zakazky.pocet_des_celk_oc_pr, r_zakazky.pocet_des_mnoz_pr_cerp, r_zakazky.pocet_des_celk_oc_pr_cerp " + 
                        "from r_zakazky inner join  r_zakazky_var on (r_zakazky.kod=r_zakazky_var.k_zakazka) " +
                        "where r_zakazky_var.kod=" + jkjk);




                        // Five Int32 columns are added to Parametry and filled from the first row
                        // of the query; a query with no row makes Rows[0] throw
                        // IndexOutOfRangeException.
                        ds.Tables["Parametry"].Columns.Add("pocet_des_mnoz_pr", typeof(Int32));
                        ds.Tables["Parametry"].Columns.Add("pocet_des_jedn_oc_pr", typeof(Int32));
                        ds.Tables["Parametry"].Columns.Add("pocet_des_celk_oc_pr", typeof(Int32));
                        ds.Tables["Parametry"].Columns.Add("pocet_des_mnoz_pr_cerp", typeof(Int32));
                        ds.Tables["Parametry"].Columns.Add("pocet_des_celk_oc_pr_cerp", typeof(Int32));

                        ds.Tables["Parametry"].Rows[0]["pocet_des_mnoz_pr"] = radkujeVDetailu_na_ZP.Tables["Table"].Rows[0]["pocet_des_mnoz_pr"];
                        ds.Tables["Parametry"].Rows[0]["pocet_des_jedn_oc_pr"] = radkujeVDetailu_na_ZP.Tables["Table"].Rows[0]["pocet_des_jedn_oc_pr"];
                        ds.Tables["Parametry"].Rows[0]["pocet_des_celk_oc_pr"] = radkujeVDetailu_na_ZP.Tables["Table"].Rows[0]["pocet_des_celk_oc_pr"];
                        ds.Tables["Parametry"].Rows[0]["pocet_des_mnoz_pr_cerp"] = radkujeVDetailu_na_ZP.Tables["Table"].Rows[0]["pocet_des_mnoz_pr_cerp"];
                        ds.Tables["Parametry"].Rows[0]["pocet_des_celk_oc_pr_cerp"] = radkujeVDetailu_na_ZP.Tables["Table"].Rows[0]["pocet_des_celk_oc_pr_cerp"];


                        if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 1 || (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 2)
                        {
                            if (TabulkaNastaveni.Rows[0]["Objednatel"] != DBNull.Value &&
                               Convert.ToInt32(TabulkaNastaveni.Rows[0]["Objednatel"]) != 0)
                            {
                                #region if objednatel
                                // SELECTIVNI TISK ZP PODLE OBJEDNATELE
                                DataTable new_ZP = new DataTable();
                                new_ZP = ds.Tables["ZP"].Clone();
                                new_ZP.TableName = "ZP_new";
                                ds.Tables.Add(new_ZP);

                                string filtr;
                                if (RoleFirmy.TypFirmy() == TYP_FIRMY.TypDodavatel)
                                    filtr = "k_dodavatel=";
                                else
                                    filtr = "k_investor=";


                                DataRow[] origZP = ds.Tables["ZP"].Select(filtr + Convert.ToInt32(TabulkaNastaveni.Rows[0]["Objednatel"]));

                                for (int p_ZP = 0; p_ZP < origZP.Length; p_ZP++)
                                {
                                    ds.Tables["ZP_new"].ImportRow(origZP[p_ZP]);
                                }

                                if (ds.Tables["ZP_new"].Rows.Count == 0)
                                {
                                    ds = null;
                                    return ds;
                                }

                                ds.Tables["ZP"].TableName = "ZP_orig";
                                ds.Tables["ZP_new"].TableName = "ZP";



                                #endregion
                            }
                        }




                        #region zmena nazvu sloupcu - 20160115+ - provazano s novymi povinnymi polozkami
                        // The dataset is passed by reference, so the call may replace ds.
                        ZmenNazvySloupcuVZP(ref ds);
                        // Layout grouping is rebound here except for types 8, 9 and 13, and except
                        // when the developer flag is set and the computer name matches the fixed
                        // name. Reading Report creates and caches the layout if it does not exist
                        // yet.
                        Int32 spravne_sestavy = (int)ds.Tables["Parametry"].Rows[0]["Typ_sestavy"];
                        if (spravne_sestavy != 8 && spravne_sestavy != 9 && spravne_sestavy != 13 &&
                            !(SdileneObjekty.ModulASPESpravce.developer && SystemInformation.ComputerName.ToLower() == "devstation.example"))
                        {
                            // Types 4 and 10 group on the cover-sheet code in KryciListy; unlisted
                            // types group on the record mark in ZP.
                            switch ((Int32)ds.Tables["Parametry"].Rows[0]["Typ_sestavy"])
                            {
                                case 2:
                                    Report.DataDefinition.Groups[1].ConditionField = Report.Database.Tables["KryciListy"].Fields["kod"];
                                    break;
                                case 3:
                                    Report.DataDefinition.Groups[1].ConditionField = Report.Database.Tables["StavebniDily"].Fields["znacka"];
                                    break;
                                case 4:
                                    Report.DataDefinition.Groups[1].ConditionField = Report.Database.Tables["KryciListy"].Fields["kod"];
                                    break;
                                case 5:
                                    Report.DataDefinition.Groups[2].ConditionField = Report.Database.Tables["StavebniDily"].Fields["kod"];
                                    break;
                                case 10:
                                    Report.DataDefinition.Groups[1].ConditionField = Report.Database.Tables["KryciListy"].Fields["kod"];
                                    break;

                                default:
                                    Report.DataDefinition.Groups[1].ConditionField = Report.Database.Tables["ZP"].Fields["znacka"];
                                    break;
                            } 

                        }

                        #endregion
                    }
                    else
                    {
                        return null;
                    }

                    #region aktualni varianta
                    // The variant is the order found above by walking up from the node (tmpV); the
                    // property itself keeps pointing at the original node.
                    IVarianta varianta = (IVarianta)tmpV;
                    #endregion

                    // Report type read again from the settings row through the GlobalObj helper;
                    // it drives the cover-sheet and addenda sections below.
                    Int32 typSes = GlobalObj.VratJakoIntIDBnull(TabulkaNastaveni.Rows[0]["Typ_sestavy"]);

                    // Rebuilds each object's mark and name as its path in the stage tree under the
                    // variant. Example: object C under B under A, where A hangs directly on the
                    // variant, gives "A\nB\nC\n"; deeper paths keep only the three levels nearest
                    // the object.
                    if (TabulkaNastaveni != null && (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] != 5 && (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] != 10)
                    {
                        // Descendants of the variant with type 12, joined to r_etapy_var, give
                        // mark, name and parent for every stage of the variant.
                        DataSet us = varianta.ProvedPrikazVracejiciData("select * from uf_Nasledniky(" +
                            ((IRstrom)varianta).KodRStrom + " ,12) a left join r_etapy_var b on a.k_vety = b.kod");

                        foreach (DataRow dr in ds.Tables["Objekty"].Rows)
                        {
                            Stack znacka = new Stack(3);
                            Stack nazev = new Stack(3);

                            // The object must appear among the variant's descendants; otherwise
                            // [0] throws IndexOutOfRangeException.
                            DataRow kodEProw = us.Tables[0].Select("k_vety=" + dr["kod"])[0];


                            // Pushes the current level and moves to its parent until three levels
                            // are stacked or the parent is the variant itself.
                            while ((znacka.Count != 3) && (Int32)kodEProw["k_predch"] != ((IRstrom)varianta).KodRStrom)
                            {
                                znacka.Push(kodEProw["znacka"].ToString().Trim());
                                nazev.Push(kodEProw["nazev"].ToString().Trim());
                                kodEProw = us.Tables[0].Select("kod=" + kodEProw["k_predch"])[0];
                            }



                            // The level directly under the variant is pushed here, since the loop
                            // stops before it, unless three levels are already stacked.
                            if ((znacka.Count < 3) && ((Int32)kodEProw["k_predch"] == ((IRstrom)varianta).KodRStrom))
                            {
                                znacka.Push(kodEProw["znacka"].ToString().Trim());
                                nazev.Push(kodEProw["nazev"].ToString().Trim());
                            }

                            dr["znacka"] = string.Empty;
                            dr["nazev"] = string.Empty;

                            // Popping from the stack puts the topmost level first; each part ends
                            // with a newline.
                            while (znacka.Count != 0)
                            {
                                dr["znacka"] += znacka.Pop().ToString() + "\n";
                                dr["nazev"] += nazev.Pop().ToString() + "\n";
                            }

                        }
                    }

                    if (ds != null)
                    {
                        #region prida ds.Table a naplni nove sloupce - Krycilist, Kteremu_objektu_patri
                        // Types 1, 2, 3, 6 and 11 get predecessor columns on KryciListy; other
                        // types leave that table unchanged.
                        switch (typSes)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 6:
                            case 11:
                                {
                                    #region Tabulka KryciListy
                                    ds.Tables["KryciListy"].Columns.Add("ma_predchudce", typeof(Boolean));
                                    ds.Tables["KryciListy"].Columns.Add("zn_naz_predchudce", typeof(String));
                                    ds.Tables["KryciListy"].Columns.Add("ma_st_prvek", typeof(Boolean));
                                    ds.Tables["KryciListy"].Columns.Add("zn_naz_prvku", typeof(String));

                                    IPrvek aktPrvek = prvekVlastnost;

                                    // Walks up to the order-type node, which serves as the variant
                                    // for the queries in this section.
                                    while (aktPrvek.TypPrvku != TYP_UZLU.Zakazka)
                                    {
                                        aktPrvek = aktPrvek.Parent; // cesta k zakazce pro pouziti metody ProvedPrikaz
                                    }

                                    Int32 typStrukObj = 0;
                                    // Structure type of the parent order; any failure, including a
                                    // missing or non-numeric value, leaves 0. Value 1 fills one
                                    // more level as zn_naz_prvku.
                                    try
                                    {
                                        typStrukObj = Convert.ToInt32(((IZakazka)aktPrvek.Parent).VratVlastnost("typ_struktury_obj"));
                                    }
                                    catch { }

                                    // When printing from the order or a record of measurement,
                                    // every record of measurement remaps its cover sheet to the
                                    // stage of its own cover list and fills in the predecessor
                                    // names; the branches below are for a stage.
                                    if (prvekVlastnost.TypPrvku != TYP_UZLU.Etapa)
                                    {
                                        // For each record, its cover list's stage is found through
                                        // r_strom with type 12, and the KryciListy row keyed by
                                        // the record's stage is re-keyed to the cover list and
                                        // given that stage's mark and name.
                                        foreach (DataRow dr in ds.Tables["ZP"].Rows)
                                        {
                                            DataRow krep = ((IVarianta)aktPrvek).ProvedPrikazVracejiciData(
                                                "select * from r_strom where k_vety=" + dr["k_kr_list"] + " and k_typ_uzlu = 12"
                                              ).Tables[0].Rows[0];

                                            IEtapa dasda = ((IVarianta)aktPrvek).VratEtapu((Int32)krep["kod"], (Int32)krep["k_predch"]);

                                            DataRow[] rows = ds.Tables["KryciListy"].Select(string.Format("k_objektu = {0}", dr["k_etapa"]));

                                            // A record whose stage has no KryciListy row is
                                            // skipped; when several rows match, only the first is
                                            // updated.
                                            if (rows != null && rows.Length > 0)
                                            {
                                                rows[0]["k_objektu"] = dr["k_kr_list"];
                                                DataSet parsdasd = dasda.VratVlastnosti(new String[] { "znacka, nazev" });
                                                rows[0]["znacka"] = parsdasd.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                                rows[0]["nazev"] = parsdasd.Tables[0].Rows[0]["nazev"].ToString().Trim();

                                                // When the record's stage differs from its cover
                                                // list, the predecessor text comes from the matching
                                                // Objekty row, which already holds the multi-line
                                                // path built above.
                                                if (!dr["k_etapa"].Equals(dr["k_kr_list"]))
                                                {
                                                    rows[0]["ma_predchudce"] = true;

                                                    DataRow[] r_objekty = ds.Tables["Objekty"].Select(string.Format("kod = {0}", dr["k_etapa"]));

                                                    if (r_objekty != null && r_objekty.Length > 0)
                                                    {
                                                        rows[0]["zn_naz_predchudce"] = string.Format("{0} - {1}", r_objekty[0]["znacka"].ToString().Trim(),
                                                                                                               r_objekty[0]["nazev"].ToString().Trim());
                                                    }

                                                    // With structure type 1 the predecessor text moves
                                                    // to zn_naz_prvku, and the cover stage's parent
                                                    // becomes the predecessor.
                                                    if (typStrukObj == 1)
                                                    {
                                                        rows[0]["ma_st_prvek"] = true;
                                                        dasda = (IEtapa)dasda.Parent;
                                                        DataSet parsdasd2 = dasda.VratVlastnosti(new String[] { "znacka, nazev" });
                                                        rows[0]["zn_naz_prvku"] = rows[0]["zn_naz_predchudce"];
                                                        rows[0]["zn_naz_predchudce"] = string.Format("{0} - {1}", parsdasd2.Tables[0].Rows[0]["znacka"].ToString().Trim(),
                                                                                                               parsdasd2.Tables[0].Rows[0]["nazev"].ToString().Trim());
                                                    }
                                                }
                                                else
                                                    rows[0]["ma_predchudce"] = false;
                                            }
                                        }
                                    }
                                    else if (ds.Tables["KryciListy"].Rows.Count == 1)
                                    {

                                        if ((Int32)ds.Tables["KryciListy"].Rows[0]["kod"] == (Int32)((IEtapa)prvekVlastnost).VratVlastnost("kod"))
                                        {
                                            if (prvekVlastnost.Parent.TypPrvku == TYP_UZLU.Etapa)
                                            {
                                                ds.Tables["KryciListy"].Rows[0]["ma_predchudce"] = true;
                                                ds.Tables["KryciListy"].Rows[0]["zn_naz_predchudce"] = ((IEtapa)((IPrvek)(IEtapa)prvekVlastnost).Parent).VratVlastnost("znacka").ToString().Trim() + " - " +
                                                                                                        ((IEtapa)((IPrvek)(IEtapa)prvekVlastnost).Parent).VratVlastnost("nazev").ToString().Trim();

                                                if (typStrukObj == 1)
                                                {
                                                    if (prvekVlastnost.Parent.Parent.TypPrvku == TYP_UZLU.Etapa)
                                                    {
                                                        ds.Tables["KryciListy"].Rows[0]["ma_st_prvek"] = true;

                                                        ds.Tables["KryciListy"].Rows[0]["zn_naz_prvku"] = ((IEtapa)(prvekVlastnost.Parent.Parent)).VratVlastnost("znacka").ToString().Trim() + " - " +
                                                                                                          ((IEtapa)(prvekVlastnost.Parent.Parent)).VratVlastnost("nazev").ToString().Trim();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            ds.Tables["KryciListy"].Rows[0]["ma_predchudce"] = true;

                                            DataRow krep = ds.Tables["KryciListy"].Rows[0];

                                            DataRow pomocna = ((IVarianta)aktPrvek).ProvedPrikazVracejiciData(
                                                "select * from r_strom where k_vety=" + krep["kod"] + " and k_typ_uzlu = 12"
                                              ).Tables[0].Rows[0];
                                            IEtapa predch = ((IVarianta)aktPrvek).VratEtapu((Int32)pomocna["kod"], (Int32)pomocna["k_predch"]);

                                            if (predch.Parent.TypPrvku == TYP_UZLU.Etapa)
                                            {
                                                predch = (IEtapa)predch.Parent;
                                                ds.Tables["KryciListy"].Rows[0]["ma_predchudce"] = true;
                                                ds.Tables["KryciListy"].Rows[0]["zn_naz_predchudce"] = ((IEtapa)predch).VratVlastnost("znacka").ToString().Trim() + " - " +
                                                    ((IEtapa)predch).VratVlastnost("nazev").ToString().Trim();
                                                if (typStrukObj == 1)
                                                {
                                                    if (predch.Parent.TypPrvku == TYP_UZLU.Etapa)
                                                    {
                                                        ds.Tables["KryciListy"].Rows[0]["ma_st_prvek"] = true;
                                                        predch = (IEtapa)predch.Parent;
                                                        ds.Tables["KryciListy"].Rows[0]["zn_naz_prvku"] = ((IEtapa)predch).VratVlastnost("znacka").ToString().Trim() + " - " +
                                                            ((IEtapa)predch).VratVlastnost("nazev").ToString().Trim();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A stage with several cover lists: each list's parent
                                        // stage becomes its predecessor and, for structure type 1,
                                        // the next stage up becomes its element.
                                        foreach (DataRow dr in ds.Tables["KryciListy"].Rows)
                                        {
                                            DataRow krep = ((IVarianta)aktPrvek).ProvedPrikazVracejiciData(
                                                "select * from r_strom where k_vety=" + dr["kod"] + " and k_typ_uzlu = 12"
                                              ).Tables[0].Rows[0];

                                            IEtapa predch = ((IVarianta)aktPrvek).VratEtapu((Int32)krep["kod"], (Int32)krep["k_predch"]);

                                            if (predch.Parent.TypPrvku == TYP_UZLU.Etapa)
                                            {
                                                dr["ma_predchudce"] = true;
                                                predch = (IEtapa)predch.Parent;
                                                dr["zn_naz_predchudce"] = ((IEtapa)predch).VratVlastnost("znacka").ToString().Trim() + " - " +
                                                                                     ((IEtapa)predch).VratVlastnost("nazev").ToString().Trim();
                                            }

                                            if (typStrukObj == 1 && predch.Parent.TypPrvku == TYP_UZLU.Etapa)
                                            {
                                                dr["ma_st_prvek"] = true;
                                                predch = (IEtapa)predch.Parent;
                                                dr["zn_naz_prvku"] = ((IEtapa)predch).VratVlastnost("znacka").ToString().Trim() + " - " +
                                                                                 ((IEtapa)predch).VratVlastnost("nazev").ToString().Trim();
                                            }
                                        }
                                    }
                                    #endregion
                                }
                                break;
                        }
                        #endregion

                        #region Tabulka polozky


                        // Builds a text sort key per item from its parent item's key part and its
                        // own, then stores the resulting position as the number trideni for the
                        // layout.
                        if (ds.Tables.Contains("Polozky"))
                        {
                            // Descendants of the variant with type 15 give each item's parent in
                            // the tree.
                            DataSet us2 = varianta.ProvedPrikazVracejiciData("select * from uf_Nasledniky(" +
                                   ((IRstrom)varianta).KodRStrom + " ,15)");

                            ds.Tables["polozky"].Columns.Add("setrid", typeof(string));

                            const string trideni = "trideni";
                            string poleTrideni = "";

                            ds.Tables["Polozky"].Columns.Add(trideni, typeof(double));

                            DataTable pol = ds.Tables["Polozky"];

                            DataRow[] setrideno = new DataRow[0];

                            // Only the values "znacka" and "por_c" produce a key; any other
                            // Trideni value leaves setrid DBNull, and trideni then follows the
                            // order in which Select returns the rows.
                            switch (ds.Tables["Parametry"].Rows[0]["Trideni"].ToString())
                            {
                                case "znacka":
                                    poleTrideni = "znacka";
                                    break;

                                case "por_c":
                                    poleTrideni = "por_cislo";
                                    break;
                            }

                            switch (poleTrideni)
                            {
                                case "znacka":
                                    foreach (DataRow pom in pol.Rows)
                                    {
                                        DataRow potomek = us2.Tables[0].Select("k_vety=" + pom["kod"])[0];

                                        DataRow[] predek = us2.Tables[0].Select("kod=" + potomek["k_predch"]);

                                        // An item whose parent is not among the type 15
                                        // descendants sits directly under the budget, so its key
                                        // is its own mark followed by a dot.
                                        if (predek.Length == 0)// -> rozpocet 
                                        {
                                            pom["setrid"] = pom["znacka"].ToString().Trim() + ".";
                                        }
                                        else
                                        {
                                            // The parent item must also be in Polozky, or [0]
                                            // throws; the key uses one parent level, as in "P.C".
                                            potomek = pol.Select("kod=" + predek[0]["k_vety"])[0];
                                            pom["setrid"] = potomek["znacka"].ToString().Trim() + "." + pom["znacka"].ToString().Trim();
                                        }
                                    }

                                    break;

                                case "por_cislo":
                                    foreach (DataRow pom in pol.Rows)
                                    {
                                        DataRow potomek = us2.Tables[0].Select("k_vety=" + pom["kod"])[0];

                                        DataRow[] predek = us2.Tables[0].Select("kod=" + potomek["k_predch"]);

                                        if (predek.Length == 0)// -> rozpocet 
                                        {
                                            // Numbers are left-padded to 10 characters so text
                                            // order matches numeric order: "9" becomes nine spaces
                                            // plus 9 and sorts before "10", since a space sorts
                                            // before digits.
                                            pom["setrid"] = pom["por_cislo"].ToString().Trim().PadLeft(10, ' ') + ".";
                                        }
                                        else
                                        {
                                            potomek = pol.Select("kod=" + predek[0]["k_vety"])[0];
                                            pom["setrid"] = potomek["por_cislo"].ToString().Trim().PadLeft(10, ' ') + "." + pom["por_cislo"].ToString().Trim().PadLeft(10, ' ');
                                        }
                                    }
                                    break;
                            }

                            // Rows sorted by setrid are numbered 0, 1, 2 and so on into the
                            // trideni column.
                            setrideno = pol.Select("", "setrid");

                            Int32 fdf = 0;
                            for (Int32 i = 0; i < setrideno.Length; i++)
                            {
                                setrideno[i][trideni] = fdf;
                                fdf++;
                            }

                        }
                        #endregion
                    }


                    #region Renvevo
                    // For Renvevo the order mark is replaced by the number computed for the main
                    // order.
                    if (SdileneObjekty.ModulASPESpravce.Renvevo && ds != null && ds.Tables.Contains("Zakazka"))
                    {
                        // Walks up to the main order and prints the order number it produces in
                        // place of the Zakazka mark; only the first Zakazka row changes.
                        IPrvek zjis = prvekVlastnost;

                        while (zjis.TypPrvku != TYP_UZLU.ZakazkaHlavni)
                            zjis = zjis.Parent;

                        Int32 zjist_kod = (Int32)zjis.VratVlastnosti(new String[] { "kod" }).Tables[0].Rows[0]["kod"];

                        String cislo_zakazky = SdileneObjekty.ModulASPESpravce.VratZakazku(zjist_kod).DorrivoVratCisloZakazkyProTisk();

                        ds.Tables["Zakazka"].Rows[0]["znacka"] = cislo_zakazky;
                    }
                    #endregion

                    if (ds != null)
                    {
                        // Statement text for Parametry: the variant's zp_prohlaseni, or the global
                        // parameter when the variant's value is DBNull.
                        DataSet ds_gParam = SdileneObjekty.ModulASPESpravce.VratGParam();

                        Object zp_prohlaseni = ((IRstrom)varianta).VratVlastnost("zp_prohlaseni");
                        if (zp_prohlaseni == DBNull.Value)
                        {
                            ds.Tables["Parametry"].Rows[0]["Prohlaseni"] = ds_gParam.Tables[0].Rows[0]["zp_prohlaseni"];
                        }
                        else
                        {
                            ds.Tables["Parametry"].Rows[0]["Prohlaseni"] = zp_prohlaseni.ToString().Trim();

                        }


                        // Counts the type-12 levels under the variant: a chain of three gives 3,
                        // otherwise a chain of two gives 2, otherwise 1. Example: variant, object
                        // and sub-object only gives 2.
                        Int32 maxPocetObjektu = 3;

                        // Podle vztahového stromu ověřit, zda existuje 2. a 3. úroveň; 
                        // Úroveň 1 je vždy samotný objekt.
                        DataSet dsObjektyChildrenCount = varianta.ProvedPrikazVracejiciData(
                            "select rs3.kod from r_strom rs3 " +
                            "inner join r_strom rs2 on rs3.k_predch = rs2.kod " +
                            "inner join r_strom rs1 on rs2.k_predch = rs1.kod " +
                            "where rs1.k_predch = " + ((IRstrom)varianta).KodRStrom +
                            " and rs1.k_typ_uzlu = 12 and rs2.k_typ_uzlu = 12 and rs3.k_typ_uzlu = 12");

                        if (dsObjektyChildrenCount == null || dsObjektyChildrenCount.Tables.Count == 0 || dsObjektyChildrenCount.Tables[0].Rows.Count == 0)
                        {
                            maxPocetObjektu = 2;
                            dsObjektyChildrenCount = varianta.ProvedPrikazVracejiciData(
                                "select rs2.kod from r_strom rs2 " +
                                "inner join r_strom rs1 on rs2.k_predch = rs1.kod " +
                                "where rs1.k_predch = " + ((IRstrom)varianta).KodRStrom +
                                " and rs1.k_typ_uzlu = 12 and rs2.k_typ_uzlu = 12");

                            if (dsObjektyChildrenCount == null || dsObjektyChildrenCount.Tables.Count == 0 || dsObjektyChildrenCount.Tables[0].Rows.Count == 0)
                            {
                                maxPocetObjektu = 1;
                            }
                        }
                        ds.Tables["Parametry"].Rows[0]["Max_Pocet_Objektu"] = maxPocetObjektu;
                    }

                    // ds is non-null here because every null case above has already returned.
                    ds.Tables["Polozky"].Columns.Add("proz_cena_text", typeof(String));

                    ds.Tables["Parametry"].Columns.Add("TORLADOR", typeof(Boolean));
                    ds.Tables["Parametry"].Columns.Add("proz_cena", typeof(Boolean));

                    // The global TORLADOR value goes into Parametry alongside the variant's
                    // provisional-price flag.
                    ds.Tables["Parametry"].Rows[0]["TORLADOR"] = SdileneObjekty.ModulASPESpravce.TORLADOR;



                    // The variant's provisional-price flag is stored for the layout and gates the
                    // two annotation steps for types 1–4 and 6–8.
                    Boolean podil_na_zakazce = varianta.ProzatimniCeny;
                    ds.Tables["Parametry"].Rows[0]["proz_cena"] = podil_na_zakazce;


                    if ((typSes == 1 || typSes == 3 || typSes == 2 || typSes == 6 || typSes == 4 || typSes == 7 || typSes == 8) &&
                        podil_na_zakazce)
                    {
                        // For each item with a provisional price, the marks of its addenda are
                        // joined in mark order. Example: marks A and B build ", A, B", and
                        // Substring(2) leaves "A, B"; with no addenda the text is empty.
                        foreach (DataRow dw in ds.Tables["Polozky"].Select(@"prozatimni_cena > 0"))
                        {
                            DataSet pokusDs = varianta.ProvedPrikazVracejiciData(
                                string.Format("select dod.znacka from r_polozky_dod pol join r_dodatky dod on pol.k_dodatek = dod.kod where k_polozka = {0} order by dod.znacka", dw["kod"]));

                            String textek = "";

                            if (pokusDs != null && pokusDs.Tables.Count > 0 && pokusDs.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow rowka in pokusDs.Tables[0].Rows)
                                    textek = string.Format("{0}, {1}", textek, rowka[0].ToString().Trim());

                                textek = textek.Trim();
                                textek = textek.Substring(2);
                            }

                            dw["proz_cena_text"] = textek;
                        }

                    }

                    // The default false gives every item a Boolean value, so items without addenda
                    // are not left DBNull.
                    DataColumn dc = new DataColumn("ma_dodatky", typeof(Boolean));
                    dc.DefaultValue = false;
                    ds.Tables["Polozky"].Columns.Add(dc);

                    ds.Tables["Polozky"].Columns.Add("dodatky_text", typeof(String));

                    if ((typSes == 1 || typSes == 3 || typSes == 2 || typSes == 6 || typSes == 4 || typSes == 7 || typSes == 8) &&
                        podil_na_zakazce)
                    {

                        String zakazkyUK = null;
                        // Record codes are joined into a list such as "4, 9" that selects the
                        // addenda of items on those records.
                        foreach (DataRow zpRow in ds.Tables["ZP"].Rows)
                        {
                            if (zakazkyUK == null)
                                zakazkyUK = zpRow["kod"].ToString().Trim();
                            else
                                zakazkyUK = string.Format("{0}, {1}", zakazkyUK, zpRow["kod"].ToString().Trim());
                        }

                        if (zakazkyUK != null)
                        {
                            DataTable dTa = varianta.VratDodatkyPolozekNaZjistovaku(zakazkyUK);


                            // Each returned row marks the item with the same kod; when several
                            // rows name one item, the last row's mark remains in dodatky_text.
                            if (dTa.Rows.Count > 0)
                            {
                                foreach (DataRow dataRow2 in dTa.Rows)
                                {
                                    DataRow[] dataRow3 = ds.Tables["Polozky"].Select(string.Format("kod = {0}", dataRow2["kod"]));
                                    if (dataRow3.Length > 0)
                                    {
                                        dataRow3[0]["ma_dodatky"] = true;
                                        dataRow3[0]["dodatky_text"] = dataRow2["znacka"];
                                    }
                                }
                            }

                        }
                    }

                    // The unboxing cast needs Jazyk to be an Int32; localization runs here only
                    // for language 0, and again before the return.
                    if ((int)TabulkaNastaveni.Rows[0]["Jazyk"] == 0)
                    {
                        UpdateReportObjectsLocalization();
                    }

                    #region Modul Renvevo
                    // The column is added to the settings table that is already in ds, so the
                    // layout sees it; a second run on the same table throws
                    // DuplicateNameException.
                    TabulkaNastaveni.Columns.Add("Renvevo", typeof(String));
                    TabulkaNastaveni.Rows[0]["Renvevo"] = SdileneObjekty.ModulASPESpravce.Renvevo.ToString();
                    #endregion

                    #region Aktualni datumy z ZP
                    // Three header blocks per record (L, S, P), each with ico, dic, mark and name,
                    // filled below according to the firm's role.
                    ds.Tables["ZP"].Columns.Add("HLAVICKA_L_ico", typeof(String));
                    ds.Tables["ZP"].Columns.Add("HLAVICKA_L_dic", typeof(String));
                    ds.Tables["ZP"].Columns.Add("HLAVICKA_L_znacka", typeof(String));
                    ds.Tables["ZP"].Columns.Add("HLAVICKA_L_nazev", typeof(String));

                    ds.Tables["ZP"].Columns.Add("HLAVICKA_S_ico", typeof(String));
                    ds.Tables["ZP"].Columns.Add("HLAVICKA_S_dic", typeof(String));
                    ds.Tables["ZP"].Columns.Add("HLAVICKA_S_znacka", typeof(String));
                    ds.Tables["ZP"].Columns.Add("HLAVICKA_S_nazev", typeof(String));

                    ds.Tables["ZP"].Columns.Add("HLAVICKA_P_ico", typeof(String));
                    ds.Tables["ZP"].Columns.Add("HLAVICKA_P_dic", typeof(String));
                    ds.Tables["ZP"].Columns.Add("HLAVICKA_P_znacka", typeof(String));
                    ds.Tables["ZP"].Columns.Add("HLAVICKA_P_nazev", typeof(String));

                    // Values persist across rows, so a block whose source is not read for a row
                    // keeps the previous value, starting from a single space.
                    String linIco = " ";
                    String linDic = " ";
                    String linIcDph = " ";
                    String linZn = " ";
                    String linNaz = " ";

                    String sitIco = " ";
                    String sitDic = " ";
                    String sitIcDph = " ";
                    String sitZn = " ";
                    String sitNaz = " ";

                    String pravIco = " ";
                    String pravDic = " ";
                    String pravIcDph = " ";
                    String pravZn = " ";
                    String pravNaz = " ";

                    switch (RoleFirmy.TypFirmy())
                    {
                        #region objednatel
                        // For the undetermined role the L block follows the supplier type: 1 the
                        // order's root unit, 2 the order's performer, 3 each record's performer,
                        // and 0 leaves the placeholder. P comes from each record's investor.
                        case TYP_FIRMY.Neurceno:
                            {
                                for (int i = 0; i < ds.Tables["ZP"].Rows.Count; i++)
                                {
                                    switch (typ_dodavatele)
                                    {
                                        // koren
                                        case 1:
                                            linIco = ds.Tables["ZAKAZKA"].Rows[0]["ico_zKoreneUtvaru"].ToString();
                                            linDic = ds.Tables["ZAKAZKA"].Rows[0]["dic_zKoreneUtvaru"].ToString();
                                            linIcDph = ds.Tables["ZAKAZKA"].Rows[0]["icdph_zKoreneUtvaru"].ToString();
                                            linZn = ds.Tables["ZAKAZKA"].Rows[0]["znacka_zKoreneUtvaru"].ToString();
                                            linNaz = ds.Tables["ZAKAZKA"].Rows[0]["nazev_zKoreneUtvaru"].ToString();
                                            break;

                                        // jen 1. objekt
                                        case 2:
                                            linIco = ds.Tables["ZAKAZKA"].Rows[0]["ico_provadi"].ToString();
                                            linDic = ds.Tables["ZAKAZKA"].Rows[0]["dic_provadi"].ToString();
                                            linIcDph = ds.Tables["ZAKAZKA"].Rows[0]["icdph_provadi"].ToString();
                                            linZn = ds.Tables["ZAKAZKA"].Rows[0]["zn_provadi"].ToString();
                                            linNaz = ds.Tables["ZAKAZKA"].Rows[0]["naz_provadi"].ToString();
                                            break;

                                        // každý objekt
                                        case 3:
                                            linIco = ds.Tables["ZP"].Rows[i]["ico_provadi"].ToString();
                                            linDic = ds.Tables["ZP"].Rows[i]["dic_provadi"].ToString();
                                            linIcDph = ds.Tables["ZP"].Rows[i]["icdph_provadi"].ToString();
                                            linZn = ds.Tables["ZP"].Rows[i]["zn_provadi"].ToString();
                                            linNaz = ds.Tables["ZP"].Rows[i]["naz_provadi"].ToString();
                                            break;

                                        case 0:
                                            break;
                                    }

                                    if (vsePoloz)
                                    {
                                        linIco = linIco + "         IČ DPH: " + linIcDph;
                                    }

                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_L_ico"] = linIco;
                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_L_dic"] = linDic;
                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_L_znacka"] = linZn;
                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_L_nazev"] = linNaz;


                                    // The S block is filled from the record's performer only when
                                    // Fakt_misto was set; otherwise those columns stay DBNull.
                                    if (pouzit_fakt_misto)
                                    {
                                        sitIco = ds.Tables["ZP"].Rows[i]["ico_provadi"].ToString();
                                        sitDic = ds.Tables["ZP"].Rows[i]["dic_provadi"].ToString();
                                        sitIcDph = ds.Tables["ZP"].Rows[i]["icdph_provadi"].ToString();
                                        sitZn = ds.Tables["ZP"].Rows[i]["zn_provadi"].ToString();
                                        sitNaz = ds.Tables["ZP"].Rows[i]["naz_provadi"].ToString();


                                        if (vsePoloz)
                                        {
                                            sitIco = sitIco + "         IČ DPH: " + sitIcDph;
                                        }

                                        ds.Tables["ZP"].Rows[i]["HLAVICKA_S_ico"] = sitIco;
                                        ds.Tables["ZP"].Rows[i]["HLAVICKA_S_dic"] = sitDic;
                                        ds.Tables["ZP"].Rows[i]["HLAVICKA_S_znacka"] = sitZn;
                                        ds.Tables["ZP"].Rows[i]["HLAVICKA_S_nazev"] = sitNaz;
                                    }

                                    pravIco = ds.Tables["ZP"].Rows[i]["ico_investor"].ToString();
                                    pravDic = ds.Tables["ZP"].Rows[i]["dic_investor"].ToString();
                                    pravIcDph = ds.Tables["ZP"].Rows[i]["icdph_investor"].ToString();
                                    pravZn = ds.Tables["ZP"].Rows[i]["zn_investor"].ToString();
                                    pravNaz = ds.Tables["ZP"].Rows[i]["naz_investor"].ToString();

                                    if (vsePoloz)
                                    {
                                        pravIco = pravIco + "         IČ DPH: " + pravIcDph;
                                    }

                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_P_ico"] = pravIco;
                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_P_dic"] = pravDic;
                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_P_znacka"] = pravZn;
                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_P_nazev"] = pravNaz;
                                }



                                break;
                            }
                        #endregion

                        #region zhotovitel
                        // For the supplier role L comes from each record's supplier and P from the
                        // order's root unit; the S columns are not filled.
                        case TYP_FIRMY.TypDodavatel:
                            {
                                for (int i = 0; i < ds.Tables["ZP"].Rows.Count; i++)
                                {
                                    linIco = ds.Tables["ZP"].Rows[i]["ico_dodavatel"].ToString();
                                    linDic = ds.Tables["ZP"].Rows[i]["dic_dodavatel"].ToString();
                                    linIcDph = ds.Tables["ZP"].Rows[i]["icdph_dodavatel"].ToString();
                                    linZn = ds.Tables["ZP"].Rows[i]["zn_dodavatel"].ToString();
                                    linNaz = ds.Tables["ZP"].Rows[i]["naz_dodavatel"].ToString();

                                    if (vsePoloz)
                                    {
                                        linIco = linIco + "         IČ DPH: " + linIcDph;
                                    }

                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_L_ico"] = linIco;
                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_L_dic"] = linDic;
                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_L_znacka"] = linZn;
                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_L_nazev"] = linNaz;


                                    pravIco = ds.Tables["ZAKAZKA"].Rows[0]["ico_zKoreneUtvaru"].ToString();
                                    pravDic = ds.Tables["ZAKAZKA"].Rows[0]["dic_zKoreneUtvaru"].ToString();
                                    pravIcDph = ds.Tables["ZAKAZKA"].Rows[0]["icdph_zKoreneUtvaru"].ToString();
                                    pravZn = ds.Tables["ZAKAZKA"].Rows[0]["znacka_zKoreneUtvaru"].ToString();
                                    pravNaz = ds.Tables["ZAKAZKA"].Rows[0]["nazev_zKoreneUtvaru"].ToString();

                                    if (vsePoloz)
                                    {
                                        pravIco = pravIco + "         IČ DPH: " + pravIcDph;
                                    }

                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_P_ico"] = pravIco;
                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_P_dic"] = pravDic;
                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_P_znacka"] = pravZn;
                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_P_nazev"] = pravNaz;
                                }
                                break;
                            }
                        #endregion
                        #region projekt
                        // For the designer role only the P block is filled, from the order's root
                        // unit; L and S stay DBNull, as do all blocks for any other role.
                        case TYP_FIRMY.TypProjektant:
                            {
                                for (int i = 0; i < ds.Tables["ZP"].Rows.Count; i++)
                                {
                                    pravIco = ds.Tables["ZAKAZKA"].Rows[0]["ico_zKoreneUtvaru"].ToString();
                                    pravDic = ds.Tables["ZAKAZKA"].Rows[0]["dic_zKoreneUtvaru"].ToString();
                                    pravIcDph = ds.Tables["ZAKAZKA"].Rows[0]["icdph_zKoreneUtvaru"].ToString();
                                    pravZn = ds.Tables["ZAKAZKA"].Rows[0]["znacka_zKoreneUtvaru"].ToString();
                                    pravNaz = ds.Tables["ZAKAZKA"].Rows[0]["nazev_zKoreneUtvaru"].ToString();

                                    if (vsePoloz)
                                    {
                                        pravIco = pravIco + "         IČ DPH: " + pravIcDph;
                                    }

                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_P_ico"] = pravIco;
                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_P_dic"] = pravDic;
                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_P_znacka"] = pravZn;
                                    ds.Tables["ZP"].Rows[i]["HLAVICKA_P_nazev"] = pravNaz;
                                }
                                break;
                            }
                        #endregion
                    }

                    #endregion

                    // With higher aggregation, types 5 and 12 merge the building parts of each
                    // cover list into one blank part. Example: cover list 40 with parts 41 and 42:
                    // part 41 takes kod 40 and its items move to 40; part 42's items move to 40
                    // and, since a part with kod 40 now exists, part 42 is deleted.
                    if ((typ_sestavy == 5) || (typ_sestavy == 12))
                    {
                        Boolean aggChb = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["vyssi_agregace"]);

                        if (aggChb)
                        {
                            foreach (DataRow dr in ds.Tables["KryciListy"].Rows)
                            {
                                // The Select result is a fixed array, so deleting one of its rows
                                // inside the loop does not disturb the iteration.
                                foreach (DataRow dr2 in ds.Tables["StavebniDily"].Select("k_rozpoctu=" + dr["kod"]))
                                {
                                    dr2["znacka"] = "";
                                    dr2["nazev"] = "";
                                    foreach (DataRow dr3 in ds.Tables["Polozky"].Select("k_sd=" + dr2["kod"]))
                                    {
                                        dr3["k_sd"] = dr["kod"];
                                    }

                                    if (ds.Tables["StavebniDily"].Select("kod=" + dr["kod"]).Length == 0)
                                    {
                                        dr2["kod"] = dr["kod"];
                                    }
                                    else
                                    {
                                        dr2.Delete();
                                        // Accepting changes right after Delete removes the row
                                        // physically, so later Select calls no longer find it.
                                        ds.Tables["StavebniDily"].AcceptChanges();
                                    }
                                }
                            }
                        }
                    }


                    UpdateReportObjectsLocalization();
                    return ds;
                }
            }

            // Reached only when there was no settings table, so ds is null and null is returned.
            if (ds != null)
                ds.AcceptChanges();
            UpdateReportObjectsLocalization();
            return ds;
        }

        /// <summary>
        /// metoda uvolni pamet z reportu
        /// </summary>
        public void ResetReport()
        {
            // Disposes and drops the cached layout without calling Close or forcing a collection;
            // the next Report read builds a new one.
            if (_report != null)
            {
                _report.Dispose();
                _report = null;
            }
        }
    }
}
