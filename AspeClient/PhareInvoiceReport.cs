/*
 * Prepares the data and picks the report layout used to print one invoice element. The constructor
 * stores the element and base number. The Report getter maps the settings row's Typ_sestavy and
 * rozpisDPH to a report class. VytvorDataSet checks that the invoice has an investor and fetches
 * the print data. It then walks every Faktura row, splitting amounts into rows that come before
 * the current invoice and the current invoice itself, and writes the totals into row 0 of
 * Varianta. The settings tab, Report, CisloSestavy and VytvorDataSet all read row 0 of
 * TabulkaNastaveni, so that table needs a row before any of them except the tab runs.
 */
using System;
using System.Linq;
using AspeServer.Interface;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Windows.Forms;
using System.Data;
using AspeClient.CR_cz.Modul_07_Fakturace;

namespace AspeClient
{
    /// <summary>
    /// Uses members it does not declare itself: _zalozka, _report, prvekVlastnost,
    /// TabulkaNastaveni, Jmeno and JmenoDataSetu come from ReportBase. The overrides below read the
    /// settings row lazily, so settings can change between construction and printing. Report caches
    /// its choice, while CisloSestavy and VytvorDataSet read the row again on every call.
    /// </summary>
    class PhareInvoiceReport : ReportBase
    {
        /// <summary>
        /// Holds only the base part of the report number. The getter of CisloSestavy joins it with
        /// the current Typ_sestavy on every read, so this value is never returned alone.
        /// </summary>
        private string _cisloSestavy = "";

        /// <summary>
        /// The element passed in becomes prvekVlastnost. That field is the single source for the
        /// settings tab, the parameter array handed to Tisk, the property row of the current
        /// invoice, and the start of the ancestor climb in VytvorDataSet.
        /// </summary>
        public PhareInvoiceReport(string cislo, IPrvek vstPrvek)
        {
            // The report name is fixed to FAKTURA_PHARE whatever number is passed. The layout
            // variant is decided later from the settings row, not here.
            Jmeno = TISK_TYP_SESTAVY.FAKTURA_PHARE;
            prvekVlastnost = vstPrvek;
            // Assigning through the overridden property runs its setter, which only stores cislo
            // in _cisloSestavy. The getter is what needs the settings row, so constructing the
            // object does not touch TabulkaNastaveni.
            CisloSestavy = cislo;
        }

        /// <summary>
        /// The settings tab is built on first read from the element and kept in _zalozka. Every
        /// later read returns the same control instance, so state entered in it survives between
        /// reads.
        /// </summary>
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    //Zde je konstruktor objektu nastaveni sestavy
                    _zalozka = new zalozkaParametry.ucFaktura_Phare(prvekVlastnost);
                }
                return _zalozka;
            }
        }

        /// <summary>
        /// The layout is chosen on the first read only. After _report is set, later changes to
        /// Typ_sestavy or rozpisDPH in the settings row do not swap the cached report.
        /// JmenoDataSetu is also set only during that first read.
        /// </summary>
        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    // This is an unboxing cast, not a conversion. The cell must hold a boxed int,
                    // and DBNull or another numeric type throws InvalidCastException. The same
                    // rule applies to the casts of Typ_sestavy in VytvorDataSet.
                    int typSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    int rozpDPH = 0;
                    // rozpisDPH may be DBNull, which leaves rozpDPH at 0 and selects the plain
                    // layouts. Only types 1 and 4 look at it. Any non-zero value counts as set, so
                    // rozpisDPH 2 with type 4 picks CR_phare_zalohy_rozpisDPH, just as 1 would.
                    if (TabulkaNastaveni.Rows[0]["rozpisDPH"] != DBNull.Value)
                    {
                        rozpDPH = (int)TabulkaNastaveni.Rows[0]["rozpisDPH"];
                    }
                    // Each Typ_sestavy value from 1 to 9 has its own layout. For example, type 3
                    // gives CR_phare_objekty and type 9 gives CR_phare_ISPA whatever rozpisDPH
                    // holds.
                    switch (typSestavy)
                    {
                        case 1:
                            if (rozpDPH == 0)
                            {
                                _report = new CR_cz.Modul_07_Fakturace.CR_phare();
                            }
                            else
                            {
                                _report = new CR_cz.Modul_07_Fakturace.CR_phare_rozpisDPH();
                            }
                            break;
                        case 2:
                            _report = new CR_cz.Modul_07_Fakturace.CR_phare_dph();
                            break;
                        case 3:
                            _report = new CR_cz.Modul_07_Fakturace.CR_phare_objekty();
                            break;
                        case 4:
                            if (rozpDPH == 0)
                            {
                                _report = new CR_cz.Modul_07_Fakturace.CR_phare_zalohy();
                            }
                            else
                            {
                                _report = new CR_cz.Modul_07_Fakturace.CR_phare_zalohy_rozpisDPH();
                            }
                            break;
                        case 5:
                            _report = new CR_cz.Modul_07_Fakturace.CR_phare_kb();
                            break;
                        case 6:
                            _report = new CR_cz.Modul_07_Fakturace.CR_phare_kb2();
                            break;
                        case 7:
                            _report = new CR_cz.Modul_07_Fakturace.CR_phare_DPH_bez_p();
                            break;
                        case 8:
                            _report = new CR_cz.Modul_07_Fakturace.CR_phare_DPH_s_p();
                            break;
                        case 9:
                            _report = new CR_cz.Modul_07_Fakturace.CR_phare_ISPA();
                            break;
                        // Any value outside 1 to 9, for example 0 or 10, gets the empty report
                        // CR_Prazdny. VytvorDataSet then runs none of its calculation regions, so
                        // every total it writes stays 0.
                        default:
                            _report = new CR_cz.CR_Prazdny();
                            break;
                    }
                    // Set after the switch, so it holds for every branch including the empty
                    // report.
                    JmenoDataSetu = "faktura_phare";
                }
                return _report;
            }
        }

        /// <summary>
        /// The number is recomputed on each read from the current settings row. For example, with a
        /// base of "12" and Typ_sestavy 3 the result is "12.3". The Trim removes padding the cell's
        /// text may carry, so "3 " still gives "12.3".
        /// </summary>
        public override string CisloSestavy
        {
            get
            {
                string ted_cislo = TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString().Trim();
                ted_cislo = _cisloSestavy + "." + ted_cislo;
                return ted_cislo;
            }
            // Stores the base part only; the Typ_sestavy suffix is never stored.
            set { _cisloSestavy = value; }
        }

        /// <summary>
        /// Returns null, after showing an error box, when the invoice has no investor, and in that
        /// case it skips UpdateReportObjectsLocalization. Otherwise it returns whatever Tisk
        /// produced, after filling the totals when both that dataset and the settings table are
        /// present. Localization runs on this path even if Tisk returned null. Steps: investor
        /// check, fetch, totals per Typ_sestavy region, writing to Varianta, AcceptChanges, then
        /// swapping firm and customer details.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet dataset = null;
            // The element is the only parameter passed to Tisk.
            object[] pars = new object[] { prvekVlastnost };

            //Kontrola investor u faktur
            int typ = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
            // The test covers exactly the types 1 to 9 that have their own layout. Any other type,
            // which gets the empty report, skips the investor check.
            if (typ == 1 || typ == 2 || typ == 3 || typ == 4 || typ == 5 || typ == 6
                || typ == 7 || typ == 8 || typ == 9)
            {
                // Climbs from the element through Parent until the first object that is an
                // IVarianta; that can be the element itself. The loop relies on such an ancestor
                // existing somewhere up the chain, because the variant is the object that can run
                // the query below.
                IPrvek prvek = prvekVlastnost;
                while (!(prvek is IVarianta))
                {
                    prvek = prvek.Parent;
                }
                // Looks up k_investor of the invoice whose kod is the settings cell Faktura. Only
                // the first returned row is checked, so the query must return at least one row.
                DataSet ph_df = ((IVarianta)prvek).ProvedPrikazVracejiciData("SELECT k_investor FROM f_faktury WHERE kod = " + (int)TabulkaNastaveni.Rows[0]["Faktura"]);
                // A DBNull investor stops the print. The user sees the resource message, and the
                // caller receives null instead of a dataset.
                if (ph_df.Tables[0].Rows[0]["k_investor"] == DBNull.Value)
                {
                    System.Windows.Forms.MessageBox.Show(Tools.Resource.VratString("ReportyStrings", "strChybiInvestorDva"), "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    //Nevytvorit tisk!
                    return null;
                }
            }

            // The fetched dataset is expected to contain the tables Faktura and Varianta.
            // Parametry is read only for type 4 and in the firm block. Firma and Objednatel are
            // touched only after checks that they exist.
            dataset = Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.FAKTURACE_CASTEC_HRAZ_PHARE, pars);

            // If either part is missing, all calculations and firm changes are skipped and the
            // dataset goes back as it came, possibly null.
            if (TabulkaNastaveni != null && dataset != null)
            {
                // The settings table becomes part of the returned dataset so the report can read
                // it. A DataTable that already belongs to another DataSet cannot be added, and
                // ADO.NET throws ArgumentException in that case.
                dataset.Tables.Add(TabulkaNastaveni);
                // ph_od picks one calculation region. The regions test disjoint values: 4, then 1,
                // 5, 6, 7 and 8, then 2, then 3, then 9. At most one of them runs.
                int ph_od = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                // Accumulators written to Varianta at the end: dosud_prosle goes to Dosud_pros,
                // dosud_aktual to Pros_aktual, pr_plus_zal_akt_cele to Dosud_fak, zpocet_celkem to
                // K_uhrade, zal_ak_pros to dosud_zal, and zal_ak_akt_o to zal_akt. Any accumulator
                // the chosen region does not touch is written as 0.
                decimal ph_hodnota_dosud_prosle = 0;
                decimal ph_hodnota_dosud_aktual = 0;
                decimal ph_hodnota_dosud_aktual_dph2 = 0;
                decimal ph_hodnota_dosud_aktual_dph3 = 0;
                decimal ph_pr_plus_zal_akt_cele = 0;
                decimal ph_zpocet_celkem = 0;
                int ph_rok = 0, ph_rok_akt = 0;
                int ph_mesic = 0, ph_mesic_akt = 0;
                int ph_faktura_kod = 0;
                int ph_por_cislo = 0, ph_por_cislo_akt = 0;
                decimal ph_pozastavka = 0;
                decimal ph_dph = 0;
                decimal ph_zaloha = 0;
                decimal ph_zal_ak_pros = 0;
                decimal ph_zal_ak_akt_o = 0;
                decimal ph_zal_ak_akt_dph2 = 0;
                decimal ph_zal_ak_akt_dph3 = 0;
                // True when the current invoice has zalohova_f set. Several regions count advance
                // rows only in that case.
                bool ph_zalohova;
                decimal ph_zal_celkem = 0;
                decimal ph_zal_odpocet = 0;
                decimal ph_zustatek = 0;
                // Filled only by the type 9 region. The bez_odpoct pair comes from the current
                // invoice and goes to k_uhrade_bezdph and k_uhrade_dph. The s_odpoct pair comes
                // from earlier invoices and goes to dosud_fak_bezdph and dosud_fak_dph.
                decimal ph_cele_bez_dph_bez_odpoct_pro_indexaci = 0;
                decimal ph_cele_bez_dph_s_odpoct_pro_indexaci = 0;
                decimal ph_cele_dph_bez_odpoct_pro_indexaci = 0;
                decimal ph_cele_dph_s_odpoct_pro_indexaci = 0;
                // Issue date of the current invoice. Only the type 4 region compares against it.
                DateTime ph_datum_vystaveni_faktury_datum;


                // Reads the current invoice's own properties. Only row 0 is used. The code reads
                // "Rok" and "Mesic" although "rok" and "mesic" were requested; DataRow name lookup
                // falls back to a case-insensitive match, so both spellings reach the same column.
                DataSet ph_df = prvekVlastnost.VratVlastnosti("kod", "rok", "mesic", "por_cislo", "znacka", "vystaveni", "splatnost", "zdan_obd", "zalohova_f", "pozastavka_p", "zaloha_p");
                // In every region, the current invoice's row in Faktura is recognised only by kod
                // matching this value.
                ph_faktura_kod = Convert.ToInt32(ph_df.Tables[0].Rows[0]["kod"]);
                ph_rok_akt = Convert.ToInt32(ph_df.Tables[0].Rows[0]["Rok"]);
                ph_mesic_akt = Convert.ToInt32(ph_df.Tables[0].Rows[0]["Mesic"]);
                ph_datum_vystaveni_faktury_datum = Convert.ToDateTime(ph_df.Tables[0].Rows[0]["vystaveni"]);
                ph_por_cislo_akt = Convert.ToInt32(ph_df.Tables[0].Rows[0]["por_cislo"]);
                ph_zalohova = Convert.ToBoolean(ph_df.Tables[0].Rows[0]["zalohova_f"]);
                #region ZALOHOVÉ FAKTURY POUZE
                // For type 4, a row counts as earlier only when its vystaveni date is strictly
                // before the current invoice's date. Year, month and por_cislo play no part in
                // that choice here. The added Parametry column carries the current invoice's
                // advance flag to the report, so Parametry must exist for this type.
                if (ph_od == 4)
                {
                    dataset.Tables["Parametry"].Columns.Add("zaloha", typeof(bool));

                    dataset.Tables["Parametry"].Rows[0]["zaloha"] = ph_zalohova;
                    foreach (DataRow hod in dataset.Tables["Faktura"].Rows)
                    {
                        // ph_rok, ph_mesic and ph_por_cislo are filled here but not compared
                        // anywhere in this region.
                        int ph_faktura_kod_prom = Convert.ToInt32(hod["kod"]);
                        ph_rok = Convert.ToInt32(hod["Rok"]);
                        ph_mesic = Convert.ToInt32(hod["Mesic"]);
                        ph_por_cislo = Convert.ToInt32(hod["por_cislo"]);
                        // The current row's own date is never strictly before itself, so it is
                        // handled only by the kod test below. Another invoice issued on the same
                        // day as the current one is not counted as earlier.
                        if (Convert.ToDateTime(hod["vystaveni"]) < ph_datum_vystaveni_faktury_datum)
                        {
                            // For an earlier advance row, its zbyva value adds to both dosud_zal
                            // and Dosud_fak.
                            if ((bool)hod["zalohova_f"])
                            {
                                ph_zal_ak_pros += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zbyva"]);
                                ph_pr_plus_zal_akt_cele += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zbyva"]);
                            }
                            else
                            {
                                // For an earlier normal invoice, the sum of its three zaklad
                                // values goes to Dosud_pros. Its net amount goes to Dosud_fak. The
                                // advance amounts it deducted reduce dosud_zal.
                                ph_hodnota_dosud_prosle += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                // Net amount: the three zaklad plus the three dph, minus
                                // pozastavka, zaloha and dph_zaloha. For example, zaklad 1000, dph
                                // 210, pozastavka 50, zaloha 100 and dph_zaloha 21 give 1000 + 210
                                // - 50 - 100 - 21 = 1039.
                                ph_pr_plus_zal_akt_cele += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                                // Combined with the zbyva additions above: an earlier advance with
                                // zbyva 500 and an earlier invoice deducting 100 + 21 leave
                                // dosud_zal at 500 - 121 = 379.
                                ph_zal_ak_pros -= AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                            }
                        }
                        // This test is separate from the date test, so for the current invoice
                        // only this block contributes.
                        if (ph_faktura_kod_prom == ph_faktura_kod)
                        {
                            if ((bool)hod["zalohova_f"])
                            {
                                // An advance row is counted only when the current invoice is
                                // itself an advance. The zaklad sum goes to zal_akt, dph2 and dph3
                                // go to their own columns, and the full gross amount goes to
                                // K_uhrade.
                                if (ph_zalohova)
                                {
                                    ph_zal_ak_akt_o += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                    ph_zal_ak_akt_dph2 += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]);
                                    ph_zal_ak_akt_dph3 += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                                    ph_zpocet_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                                }
                            }
                            else
                            {
                                // Pros_aktual and Pros_aktual_dph3 take the row's value by
                                // assignment, while Pros_aktual_dph2 adds to its running total.
                                // With a single matching row, each of them ends up holding that
                                // row's value.
                                ph_hodnota_dosud_aktual = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                ph_hodnota_dosud_aktual_dph2 += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]);
                                ph_hodnota_dosud_aktual_dph3 = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                                // K_uhrade receives the same net formula as the earlier rows. With
                                // the figures used above, it grows by 1039.
                                ph_zpocet_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                                // The deductions reduce zal_akt. A current normal invoice with
                                // zaloha 100 and dph_zaloha 21 ends with zal_akt at -121.
                                ph_zal_ak_akt_o += -(AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]));

                            }
                        }
                    }
                }
                #endregion

                #region KOMBINOVANE
                // For these types, a row is earlier if its year is smaller, or the year matches
                // and its month is smaller, or year and month match and its por_cislo is smaller.
                // With a current month of 6 and por_cislo 3 in the same year, a month 5 row
                // counts, and a month 6 row with por_cislo 2 counts. A month 6 row with por_cislo
                // 3 or 4 does not count.
                if (ph_od == 1 || ph_od == 5 || ph_od == 6 || ph_od == 7 || ph_od == 8)
                {
                    foreach (DataRow hod in dataset.Tables["Faktura"].Rows)
                    {
                        int ph_faktura_kod_prom = Convert.ToInt32(hod["kod"]);
                        int ph_rok_prom = Convert.ToInt32(hod["Rok"]);
                        ph_mesic = Convert.ToInt32(hod["Mesic"]);
                        ph_por_cislo = Convert.ToInt32(hod["por_cislo"]);
                        if (ph_rok_prom < ph_rok_akt)
                        {
                            // Earlier advance rows are counted only when the current invoice is an
                            // advance. Their zaklad sum then goes to both dosud_zal and K_uhrade,
                            // so K_uhrade here includes earlier advance bases.
                            if ((bool)hod["zalohova_f"])
                            {
                                if (ph_zalohova)
                                {
                                    ph_zal_ak_pros += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                    ph_zpocet_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                }
                            }
                            else
                            {
                                ph_hodnota_dosud_prosle += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                            }
                            // This line sits outside the advance test, so the net of every earlier
                            // row reaches Dosud_fak. That includes advance rows skipped above
                            // because the current invoice is not an advance.
                            ph_pr_plus_zal_akt_cele += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                        }
                        // Within the same year, the month decides first. The por_cislo comparison
                        // applies only when the month also matches.
                        if (ph_rok_prom == ph_rok_akt)
                        {
                            if (ph_mesic < ph_mesic_akt)
                            {
                                if ((bool)hod["zalohova_f"])
                                {
                                    if (ph_zalohova)
                                    {
                                        ph_zal_ak_pros += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                        ph_zpocet_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                    }
                                }
                                else
                                {
                                    ph_hodnota_dosud_prosle += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                }
                                ph_pr_plus_zal_akt_cele += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                            }
                            if (ph_mesic == ph_mesic_akt)
                            {
                                if (ph_por_cislo < ph_por_cislo_akt)
                                {
                                    if ((bool)hod["zalohova_f"])
                                    {
                                        if (ph_zalohova)
                                        {
                                            ph_zal_ak_pros += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                            ph_zpocet_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                        }
                                    }
                                    else
                                    {
                                        ph_hodnota_dosud_prosle += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                    }
                                    ph_pr_plus_zal_akt_cele += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                                }
                            }
                        }
                        // For the current invoice, an advance row adds its zaklad sum to zal_akt
                        // and its gross to K_uhrade, without splitting out dph2 and dph3 as type 4
                        // does. A normal row adds to Pros_aktual, Pros_aktual_dph2 and
                        // Pros_aktual_dph3, and adds its net to K_uhrade.
                        if (ph_faktura_kod_prom == ph_faktura_kod)
                        {
                            if ((bool)hod["zalohova_f"])
                            {
                                if (ph_zalohova)
                                {
                                    ph_zal_ak_akt_o += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                    ph_zpocet_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                                }
                            }
                            else
                            {
                                ph_hodnota_dosud_aktual += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                ph_hodnota_dosud_aktual_dph2 += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]);
                                ph_hodnota_dosud_aktual_dph3 += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                                ph_zpocet_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                            }
                        }
                    }
                }
                #endregion


                #region DPH CAST
                // Type 2 works only with the dph columns and ignores the advance flag. The
                // earlier-row test is the same as in the combined region.
                if (ph_od == 2)
                {
                    foreach (DataRow hod in dataset.Tables["Faktura"].Rows)
                    {
                        int ph_faktura_kod_prom = Convert.ToInt32(hod["kod"]);
                        int ph_rok_prom = Convert.ToInt32(hod["Rok"]);
                        ph_mesic = Convert.ToInt32(hod["Mesic"]);
                        ph_por_cislo = Convert.ToInt32(hod["por_cislo"]);
                        if (ph_rok_prom < ph_rok_akt)
                        {
                            ph_hodnota_dosud_prosle += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                            // The dph sum is reduced by the row's pozastavka_p percentage. For
                            // example, a dph sum of 200 with pozastavka_p 10 adds 200 - (10 / 100)
                            // * 200 = 180 to Dosud_fak, while Dosud_pros gets the full 200.
                            ph_pr_plus_zal_akt_cele += (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]) - (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka_p"]) / 100) * (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"])));
                        }
                        if (ph_rok_prom == ph_rok_akt)
                        {
                            if (ph_mesic < ph_mesic_akt)
                            {
                                ph_hodnota_dosud_prosle += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                                ph_pr_plus_zal_akt_cele += (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]) - (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka_p"]) / 100) * (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"])));
                            }
                            if (ph_mesic == ph_mesic_akt)
                            {
                                if (ph_por_cislo < ph_por_cislo_akt)
                                {
                                    ph_hodnota_dosud_prosle += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                                    ph_pr_plus_zal_akt_cele += (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]) - (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka_p"]) / 100) * (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"])));
                                }
                            }
                        }
                        if (ph_faktura_kod_prom == ph_faktura_kod)
                        {
                            // Pros_aktual holds the current row's dph sum, and K_uhrade gets the
                            // same sum after the pozastavka_p reduction, as in the earlier rows.
                            ph_hodnota_dosud_aktual = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                            ph_zpocet_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]) - (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka_p"]) / 100) * (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]));
                            // The zero test keeps the rate calculation from dividing by zero. A
                            // current invoice with no base writes dph 0.
                            if (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) != 0)
                            {
                                // The rate is the dph sum divided by the zaklad sum. That ratio is
                                // passed to Matika.Round with 2 as the second argument, and the
                                // result is scaled by 100. For example, dph 210 on a base of 1000
                                // gives 0.21, which becomes 21.
                                ph_dph = (AspeClient.Tools.Matika.Round((((AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"])) / (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"])))), 2)) * 100;
                            }
                            else
                            {
                                ph_dph = 0;
                            }
                        }
                    }

                }
                #endregion

                #region OBJEKTY
                // Only type 3 fills pozas_p and zaloha_p. The values come from the current
                // invoice's own pozastavka_p and zaloha_p properties, not from Faktura rows.
                if (ph_od == 3)
                {
                    ph_pozastavka = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(ph_df.Tables[0].Rows[0]["pozastavka_p"]);
                    ph_zaloha = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(ph_df.Tables[0].Rows[0]["zaloha_p"]);
                    // Earlier and current rows are treated alike. Advance rows add their gross
                    // amount to zal_celkem. Other rows add the advance amounts they deducted,
                    // zaloha plus dph_zaloha, to zal_odpocet.
                    foreach (DataRow hod in dataset.Tables["Faktura"].Rows)
                    {
                        int ph_faktura_kod_prom = Convert.ToInt32(hod["kod"]);
                        int ph_rok_prom = Convert.ToInt32(hod["Rok"]);
                        ph_mesic = Convert.ToInt32(hod["Mesic"]);
                        ph_por_cislo = Convert.ToInt32(hod["por_cislo"]);
                        if (ph_rok_prom < ph_rok_akt)
                        {
                            if ((bool)hod["zalohova_f"])
                            {
                                ph_zal_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                            }
                            else
                            {
                                ph_zal_odpocet += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                            }
                        }
                        if (ph_rok_prom == ph_rok_akt)
                        {
                            if (ph_mesic < ph_mesic_akt)
                            {
                                if ((bool)hod["zalohova_f"])
                                {
                                    ph_zal_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                                }
                                else
                                {
                                    ph_zal_odpocet += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                                }
                            }
                            if (ph_mesic == ph_mesic_akt)
                            {
                                if (ph_por_cislo < ph_por_cislo_akt)
                                {
                                    if ((bool)hod["zalohova_f"])
                                    {
                                        ph_zal_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                                    }
                                    else
                                    {
                                        ph_zal_odpocet += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                                    }
                                }
                            }
                        }
                        if (ph_faktura_kod_prom == ph_faktura_kod)
                        {
                            if ((bool)hod["zalohova_f"])
                            {
                                ph_zal_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                            }
                            else
                            {
                                ph_zal_odpocet += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                            }
                        }
                    }
                    // The remainder is what the advances still cover. For example, advances
                    // totalling 1210 with deductions of 300 + 63 leave 1210 - 363 = 847.
                    ph_zustatek = ph_zal_celkem - ph_zal_odpocet;

                    //v sestave zustava jen aktualni faktura
                    int ph_pocet_faktur = dataset.Tables["Faktura"].Rows.Count;
                    // Each pass scans from the top and removes the first row whose kod differs
                    // from the current invoice. It then restarts, because RemoveAt shifts the
                    // later indexes. When a pass removes nothing, the loop ends. With rows of kod
                    // 7, 9 and 8 and a current kod of 9, pass one removes 7, pass two removes 8,
                    // and pass three breaks. The totals above must be computed before this runs,
                    // since they need the earlier rows.
                    for (int ph_krok = 0; ph_krok <= ph_pocet_faktur; ph_krok++)
                    {
                        bool ph_odebrano = false;
                        for (int ph_radek = 0; ph_radek < dataset.Tables["Faktura"].Rows.Count; ph_radek++)
                        {
                            if (Convert.ToInt32(dataset.Tables["Faktura"].Rows[ph_radek]["kod"]) != ph_faktura_kod)
                            {
                                ph_odebrano = true;
                                dataset.Tables["Faktura"].Rows.RemoveAt(ph_radek);
                                break;
                            }
                        }
                        if (!ph_odebrano)
                        {
                            break;
                        }
                    }
                }
                #endregion


                #region ISPA
                // Type 9 uses the same earlier-row test as the combined region. The row's year and
                // month come from its vystaveni date, while the current invoice's year and month
                // still come from its Rok and Mesic properties. por_cislo is compared as before.
                if (ph_od == 9)
                {
                    foreach (DataRow hod in dataset.Tables["Faktura"].Rows)
                    {
                        int ph_faktura_kod_prom = Convert.ToInt32(hod["kod"]);
                        int ph_rok_prom = Convert.ToDateTime(hod["vystaveni"]).Year;
                        ph_mesic = Convert.ToDateTime(hod["vystaveni"]).Month;
                        ph_por_cislo = Convert.ToInt32(hod["por_cislo"]);
                        if (ph_rok_prom < ph_rok_akt)
                        {
                            // Earlier advance rows count only when the current invoice is an
                            // advance, and they reach dosud_zal and K_uhrade. Unlike the combined
                            // region, they add nothing to Dosud_fak.
                            if ((bool)hod["zalohova_f"])
                            {
                                if (ph_zalohova)
                                {
                                    ph_zal_ak_pros += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                    ph_zpocet_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                }
                            }
                            else
                            {
                                ph_hodnota_dosud_prosle += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                ph_pr_plus_zal_akt_cele += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                                // The amount without the dph parts goes to dosud_fak_bezdph, and
                                // the dph sum goes to dosud_fak_dph. For example, zaklad 1000,
                                // pozastavka 50, zaloha 100 and dph_zaloha 21 give 829, and dph
                                // 210 goes to the second column.
                                ph_cele_bez_dph_s_odpoct_pro_indexaci += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                                ph_cele_dph_s_odpoct_pro_indexaci += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                            }
                        }
                        if (ph_rok_prom == ph_rok_akt)
                        {
                            if (ph_mesic < ph_mesic_akt)
                            {
                                if ((bool)hod["zalohova_f"])
                                {
                                    if (ph_zalohova)
                                    {
                                        ph_zal_ak_pros += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                        ph_zpocet_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                    }
                                }
                                else
                                {
                                    ph_hodnota_dosud_prosle += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                    ph_pr_plus_zal_akt_cele += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                                    ph_cele_bez_dph_s_odpoct_pro_indexaci += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                                    ph_cele_dph_s_odpoct_pro_indexaci += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                                }
                            }
                            if (ph_mesic == ph_mesic_akt)
                            {
                                if (ph_por_cislo < ph_por_cislo_akt)
                                {
                                    if ((bool)hod["zalohova_f"])
                                    {
                                        if (ph_zalohova)
                                        {
                                            ph_zal_ak_pros += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                            ph_zpocet_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                        }
                                    }
                                    else
                                    {
                                        ph_hodnota_dosud_prosle += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                        ph_pr_plus_zal_akt_cele += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                                        ph_cele_bez_dph_s_odpoct_pro_indexaci += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                                        ph_cele_dph_s_odpoct_pro_indexaci += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                                    }
                                }
                            }
                        }
                        // For the current invoice, an advance row adds its gross amount to both
                        // zal_akt and K_uhrade. A normal row fills Pros_aktual, K_uhrade,
                        // k_uhrade_bezdph and k_uhrade_dph with the same split as the earlier
                        // rows. Pros_aktual_dph2 and Pros_aktual_dph3 stay 0 for type 9.
                        if (ph_faktura_kod_prom == ph_faktura_kod)
                        {
                            if ((bool)hod["zalohova_f"])
                            {
                                if (ph_zalohova)
                                {
                                    ph_zal_ak_akt_o += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                                    ph_zpocet_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                                }
                            }
                            else
                            {
                                ph_hodnota_dosud_aktual += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]);
                                ph_zpocet_celkem += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                                ph_cele_bez_dph_bez_odpoct_pro_indexaci += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaklad3"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["pozastavka"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["zaloha"]) - AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph_zaloha"]);
                                ph_cele_dph_bez_odpoct_pro_indexaci += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(hod["dph3"]);
                            }
                        }
                    }
                }
                #endregion

                // Both strings are made from the same total that goes to K_uhrade. The language
                // codes CZE and ENG select the two renderings, stored in slovy and said.
                string KUhrade_slovy_cesky = AspeClient.SdileneCtrls.Reporty.PrevedCisloNaText(ph_zpocet_celkem, "CZE");
                string KUhrade_slovy_anglicky = AspeClient.SdileneCtrls.Reporty.PrevedCisloNaText(ph_zpocet_celkem, "ENG");
                // Adds twenty columns to Varianta. ADO.NET throws DuplicateNameException when a
                // column name already exists, so the Varianta table from Tisk must not already
                // contain any of these names.
                dataset.Tables["Varianta"].Columns.Add("Dosud_pros", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("Pros_aktual", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("Pros_aktual_dph2", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("Pros_aktual_dph3", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("Dosud_fak", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("K_uhrade", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("slovy", typeof(string));
                dataset.Tables["Varianta"].Columns.Add("said", typeof(string));
                dataset.Tables["Varianta"].Columns.Add("dph", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("dosud_zal", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("zal_akt", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("zal_akt_dph2", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("zal_akt_dph3", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("dosud_fak_bezdph", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("dosud_fak_dph", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("k_uhrade_bezdph", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("k_uhrade_dph", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("pozas_p", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("zaloha_p", typeof(decimal));
                dataset.Tables["Varianta"].Columns.Add("zustatek", typeof(decimal));

                // Only row 0 receives the totals, so Varianta needs at least one row. Any other
                // rows keep DBNull in the new columns.
                dataset.Tables["Varianta"].Rows[0]["Dosud_pros"] = ph_hodnota_dosud_prosle;
                dataset.Tables["Varianta"].Rows[0]["Pros_aktual"] = ph_hodnota_dosud_aktual;
                dataset.Tables["Varianta"].Rows[0]["Pros_aktual_dph2"] = ph_hodnota_dosud_aktual_dph2;
                dataset.Tables["Varianta"].Rows[0]["Pros_aktual_dph3"] = ph_hodnota_dosud_aktual_dph3;
                dataset.Tables["Varianta"].Rows[0]["Dosud_fak"] = ph_pr_plus_zal_akt_cele;
                dataset.Tables["Varianta"].Rows[0]["K_uhrade"] = ph_zpocet_celkem;
                dataset.Tables["Varianta"].Rows[0]["dph"] = ph_dph;
                dataset.Tables["Varianta"].Rows[0]["dosud_zal"] = ph_zal_ak_pros;
                dataset.Tables["Varianta"].Rows[0]["zal_akt"] = ph_zal_ak_akt_o;
                dataset.Tables["Varianta"].Rows[0]["zal_akt_dph2"] = ph_zal_ak_akt_dph2;
                dataset.Tables["Varianta"].Rows[0]["zal_akt_dph3"] = ph_zal_ak_akt_dph3;
                dataset.Tables["Varianta"].Rows[0]["dosud_fak_bezdph"] = ph_cele_bez_dph_s_odpoct_pro_indexaci;
                dataset.Tables["Varianta"].Rows[0]["dosud_fak_dph"] = ph_cele_dph_s_odpoct_pro_indexaci;
                dataset.Tables["Varianta"].Rows[0]["k_uhrade_bezdph"] = ph_cele_bez_dph_bez_odpoct_pro_indexaci;
                dataset.Tables["Varianta"].Rows[0]["k_uhrade_dph"] = ph_cele_dph_bez_odpoct_pro_indexaci;
                dataset.Tables["Varianta"].Rows[0]["pozas_p"] = ph_pozastavka;
                dataset.Tables["Varianta"].Rows[0]["zaloha_p"] = ph_zaloha;
                dataset.Tables["Varianta"].Rows[0]["zustatek"] = ph_zustatek;
                dataset.Tables["Varianta"].Rows[0]["slovy"] = KUhrade_slovy_cesky;
                dataset.Tables["Varianta"].Rows[0]["said"] = KUhrade_slovy_anglicky;
                // Commits every change made so far, which leaves the existing rows Unchanged. That
                // state matters below: deleting Objednatel rows then only marks them, rather than
                // removing them during the loop.
                dataset.AcceptChanges();

                #region DOPLNENI A ZMENY NAZVU FIREM
                // Changes the firm details according to the firm type reported by the shared
                // manager. VLASTNI_CLEN, MASTER and PODNIK are handled; any other type leaves
                // Firma and Objednatel as they are.
                if (dataset != null)
                {
                    if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.VLASTNI_CLEN)
                    {
                        if (dataset.Tables.Contains("Firma"))
                        {
                            // The znacka cell of the first Firma row takes the trimmed nazev.
                            dataset.Tables["Firma"].Rows[0]["znacka"] = dataset.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                        }
                    }
                    else if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.MASTER || AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.PODNIK)
                    {
                        // MASTER and PODNIK first get the same znacka change. When Objednatel
                        // exists, they then move or swap details between Firma and the investor of
                        // the current invoice.
                        if (dataset.Tables.Contains("Firma"))
                        {
                            dataset.Tables["Firma"].Rows[0]["znacka"] = dataset.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                            if (dataset.Tables.Contains("Objednatel"))
                            {
                                // The current invoice's kod is read from Parametry's Faktura cell,
                                // and its row is found through a filter string. For example, kod
                                // 42 gives "kod = 42". Exactly one match is required; zero or
                                // several matches leave everything unchanged.
                                int ko_f = Convert.ToInt32(dataset.Tables["Parametry"].Rows[0]["Faktura"]);
                                DataRow[] ko_hod = dataset.Tables["Faktura"].Select(String.Format("kod = {0}", ko_f));
                                if (ko_hod.Length == 1)
                                {
                                    // With an investor set, its Objednatel row is looked up by
                                    // that kod. Again, exactly one match leads to the swap.
                                    if (ko_hod[0]["k_investor"] != DBNull.Value)
                                    {
                                        ko_f = Convert.ToInt32(ko_hod[0]["k_investor"]);
                                        ko_hod = dataset.Tables["Objednatel"].Select(String.Format("kod = {0}", ko_f));
                                        if (ko_hod.Length == 1)
                                        {
                                            // The ten Firma values must be saved first because the
                                            // next block overwrites Firma. Saved values are
                                            // trimmed, and DBNull fields become "".
                                            string[] vym_obj = new string[10] { "", "", "", "", "", "", "", "", "", "" };
                                            //celek1
                                            if (dataset.Tables["Firma"].Rows[0]["nazev"] != DBNull.Value) vym_obj[0] = dataset.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["ico"] != DBNull.Value) vym_obj[1] = dataset.Tables["Firma"].Rows[0]["ico"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["dic"] != DBNull.Value) vym_obj[2] = dataset.Tables["Firma"].Rows[0]["dic"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["ulice"] != DBNull.Value) vym_obj[3] = dataset.Tables["Firma"].Rows[0]["ulice"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["mesto"] != DBNull.Value) vym_obj[4] = dataset.Tables["Firma"].Rows[0]["mesto"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["psc"] != DBNull.Value) vym_obj[5] = dataset.Tables["Firma"].Rows[0]["psc"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["ucet"] != DBNull.Value) vym_obj[6] = dataset.Tables["Firma"].Rows[0]["ucet"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["kod_banky"] != DBNull.Value) vym_obj[7] = dataset.Tables["Firma"].Rows[0]["kod_banky"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["znacka_banky"] != DBNull.Value) vym_obj[8] = dataset.Tables["Firma"].Rows[0]["znacka_banky"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["nazev_banky"] != DBNull.Value) vym_obj[9] = dataset.Tables["Firma"].Rows[0]["nazev_banky"].ToString().Trim();
                                            //celek2
                                            dataset.Tables["Firma"].Rows[0]["nazev"] = ko_hod[0]["nazev"];
                                            dataset.Tables["Firma"].Rows[0]["ico"] = ko_hod[0]["ico"];
                                            dataset.Tables["Firma"].Rows[0]["dic"] = ko_hod[0]["dic"];
                                            dataset.Tables["Firma"].Rows[0]["ulice"] = ko_hod[0]["ulice"];
                                            dataset.Tables["Firma"].Rows[0]["mesto"] = ko_hod[0]["mesto"];
                                            dataset.Tables["Firma"].Rows[0]["psc"] = ko_hod[0]["psc"];
                                            dataset.Tables["Firma"].Rows[0]["ucet"] = ko_hod[0]["ucet"];
                                            dataset.Tables["Firma"].Rows[0]["kod_banky"] = ko_hod[0]["kod_banky"];
                                            dataset.Tables["Firma"].Rows[0]["znacka_banky"] = ko_hod[0]["znacka_banky"];
                                            dataset.Tables["Firma"].Rows[0]["nazev_banky"] = ko_hod[0]["nazev_banky"];
                                            ko_hod[0]["nazev"] = vym_obj[0];
                                            ko_hod[0]["ico"] = vym_obj[1];
                                            ko_hod[0]["dic"] = vym_obj[2];
                                            ko_hod[0]["ulice"] = vym_obj[3];
                                            ko_hod[0]["mesto"] = vym_obj[4];
                                            ko_hod[0]["psc"] = vym_obj[5];
                                            ko_hod[0]["ucet"] = vym_obj[6];
                                            ko_hod[0]["kod_banky"] = vym_obj[7];
                                            ko_hod[0]["znacka_banky"] = vym_obj[8];
                                            ko_hod[0]["nazev_banky"] = vym_obj[9];
                                        }
                                        else
                                        {
                                            // When no single investor row matches, a new
                                            // Objednatel row with that kod takes the trimmed Firma
                                            // values, and the Firma fields are blanked to "". The
                                            // firm details thus end up on the customer side only.
                                            DataRow dr_tmp = dataset.Tables["Objednatel"].NewRow();
                                            dr_tmp["kod"] = ko_f;
                                            if (dataset.Tables["Firma"].Rows[0]["nazev"] != DBNull.Value) dr_tmp["nazev"] = dataset.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["ico"] != DBNull.Value) dr_tmp["ico"] = dataset.Tables["Firma"].Rows[0]["ico"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["dic"] != DBNull.Value) dr_tmp["dic"] = dataset.Tables["Firma"].Rows[0]["dic"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["ulice"] != DBNull.Value) dr_tmp["ulice"] = dataset.Tables["Firma"].Rows[0]["ulice"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["mesto"] != DBNull.Value) dr_tmp["mesto"] = dataset.Tables["Firma"].Rows[0]["mesto"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["psc"] != DBNull.Value) dr_tmp["psc"] = dataset.Tables["Firma"].Rows[0]["psc"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["ucet"] != DBNull.Value) dr_tmp["ucet"] = dataset.Tables["Firma"].Rows[0]["ucet"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["kod_banky"] != DBNull.Value) dr_tmp["kod_banky"] = dataset.Tables["Firma"].Rows[0]["kod_banky"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["znacka_banky"] != DBNull.Value) dr_tmp["znacka_banky"] = dataset.Tables["Firma"].Rows[0]["znacka_banky"].ToString().Trim();
                                            if (dataset.Tables["Firma"].Rows[0]["nazev_banky"] != DBNull.Value) dr_tmp["nazev_banky"] = dataset.Tables["Firma"].Rows[0]["nazev_banky"].ToString().Trim();
                                            dataset.Tables["Objednatel"].Rows.Add(dr_tmp);
                                            dataset.Tables["Firma"].Rows[0]["nazev"] = "";
                                            dataset.Tables["Firma"].Rows[0]["ico"] = "";
                                            dataset.Tables["Firma"].Rows[0]["dic"] = "";
                                            dataset.Tables["Firma"].Rows[0]["ulice"] = "";
                                            dataset.Tables["Firma"].Rows[0]["mesto"] = "";
                                            dataset.Tables["Firma"].Rows[0]["psc"] = "";
                                            dataset.Tables["Firma"].Rows[0]["ucet"] = "";
                                            dataset.Tables["Firma"].Rows[0]["kod_banky"] = "";
                                            dataset.Tables["Firma"].Rows[0]["znacka_banky"] = "";
                                            dataset.Tables["Firma"].Rows[0]["nazev_banky"] = "";
                                        }
                                    }
                                    else
                                    {
                                        // With no investor on the invoice, every existing
                                        // Objednatel row is marked deleted. Because AcceptChanges
                                        // ran above, these rows are Unchanged, so Delete only
                                        // marks them and the foreach is not disturbed.
                                        foreach (DataRow ddd in dataset.Tables["Objednatel"].Rows)
                                        {
                                            ddd.Delete();
                                        }
                                        // A fresh customer row gets kod 1, and the invoice's
                                        // k_investor is set to 1 so the invoice points at it. The
                                        // Firma details are then moved into that row and blanked
                                        // in Firma, as in the branch above.
                                        DataRow dr_tmp = dataset.Tables["Objednatel"].NewRow();
                                        dr_tmp["kod"] = 1;
                                        ko_hod[0]["k_investor"] = 1;
                                        if (dataset.Tables["Firma"].Rows[0]["nazev"] != DBNull.Value) dr_tmp["nazev"] = dataset.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                                        if (dataset.Tables["Firma"].Rows[0]["ico"] != DBNull.Value) dr_tmp["ico"] = dataset.Tables["Firma"].Rows[0]["ico"].ToString().Trim();
                                        if (dataset.Tables["Firma"].Rows[0]["dic"] != DBNull.Value) dr_tmp["dic"] = dataset.Tables["Firma"].Rows[0]["dic"].ToString().Trim();
                                        if (dataset.Tables["Firma"].Rows[0]["ulice"] != DBNull.Value) dr_tmp["ulice"] = dataset.Tables["Firma"].Rows[0]["ulice"].ToString().Trim();
                                        if (dataset.Tables["Firma"].Rows[0]["mesto"] != DBNull.Value) dr_tmp["mesto"] = dataset.Tables["Firma"].Rows[0]["mesto"].ToString().Trim();
                                        if (dataset.Tables["Firma"].Rows[0]["psc"] != DBNull.Value) dr_tmp["psc"] = dataset.Tables["Firma"].Rows[0]["psc"].ToString().Trim();
                                        if (dataset.Tables["Firma"].Rows[0]["ucet"] != DBNull.Value) dr_tmp["ucet"] = dataset.Tables["Firma"].Rows[0]["ucet"].ToString().Trim();
                                        if (dataset.Tables["Firma"].Rows[0]["kod_banky"] != DBNull.Value) dr_tmp["kod_banky"] = dataset.Tables["Firma"].Rows[0]["kod_banky"].ToString().Trim();
                                        if (dataset.Tables["Firma"].Rows[0]["znacka_banky"] != DBNull.Value) dr_tmp["znacka_banky"] = dataset.Tables["Firma"].Rows[0]["znacka_banky"].ToString().Trim();
                                        if (dataset.Tables["Firma"].Rows[0]["nazev_banky"] != DBNull.Value) dr_tmp["nazev_banky"] = dataset.Tables["Firma"].Rows[0]["nazev_banky"].ToString().Trim();
                                        dataset.Tables["Objednatel"].Rows.Add(dr_tmp);
                                        dataset.Tables["Firma"].Rows[0]["nazev"] = "";
                                        dataset.Tables["Firma"].Rows[0]["ico"] = "";
                                        dataset.Tables["Firma"].Rows[0]["dic"] = "";
                                        dataset.Tables["Firma"].Rows[0]["ulice"] = "";
                                        dataset.Tables["Firma"].Rows[0]["mesto"] = "";
                                        dataset.Tables["Firma"].Rows[0]["psc"] = "";
                                        dataset.Tables["Firma"].Rows[0]["ucet"] = "";
                                        dataset.Tables["Firma"].Rows[0]["kod_banky"] = "";
                                        dataset.Tables["Firma"].Rows[0]["znacka_banky"] = "";
                                        dataset.Tables["Firma"].Rows[0]["nazev_banky"] = "";
                                    }
                                }
                            }

                        }
                    }



                }
                #endregion
            }

            // Runs whenever the investor check did not stop the print, including when Tisk
            // returned null.
            UpdateReportObjectsLocalization();
            return dataset;
        }
    }
}
