/*
 * Produces Crystal report output: Tisk first compares the settings table's Trida_sestavy and
 * Typ_sestavy with a list of report classes written straight to Excel, and only when none of them
 * returns does it route the report by print direction to preview, printer or a file export. Every
 * route gets its data from VytvorDataSet, which fetches the server's DataSet, appends the settings
 * table and translates the report's texts. Preview, printer and most file routes compute that data
 * on a worker thread behind a modal progress window, then let UpravCoMuzes fill a Parametry table
 * before binding. Static hromTisk fields let a series of reports reuse one printer or base file
 * name.
 */
#region File Header

using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using AspeServer.Interface;

using AspeClient.Tools;
using static AspeClient.SdileneCtrls.PrintForm;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System.Globalization;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;
using GemBox.Spreadsheet;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Resources;


#endregion File Header



namespace AspeClient
{
    /// <summary>
    /// Předek všech CR (Crystal Report) sestav
    /// Osahuje všechny metody, které jsou společné pro tisk sestavy
    /// </summary>
    public abstract class ReportBase : ObecneFce, ISestavy
    {

        #region SolutionData
  
        /// <summary>
        /// cesta pro zápis XML 
        /// </summary>
        private string _zapisXMLpth = "";
        /// <summary>
        /// Cesta pro zapsání xml pro 
        /// </summary>
        public string WriteXMLPath
        {
            get
            {
                return _zapisXMLpth;
            }
            set
            {
                _zapisXMLpth = value;
            }
        }

        /// <summary>
        /// Viewer supplied by the three-argument Tisk. When set, ShowOnScreen hands the report to
        /// it instead of opening a modal preview form, and it stays set for later calls on the same
        /// instance.
        /// </summary>
        private CrystalReportViewer crvAlt;
        /// <summary>
        /// Text that VlozCisloSestavy puts into the report's cisloSestavy formula; an empty value
        /// leaves the formula as the report defines it.
        /// </summary>
        protected string _cisloSestavy = "";
        /// <summary>
        /// Base file name for the developer XML dump in UpravCoMuzes; while it is empty that dump
        /// is skipped.
        /// </summary>
        private string _jmenoDataSetu = "";

        /// <summary>
        /// cesta k souboru pro export do Excelu
        /// </summary>
        private string path = "";
        /// <summary>
        /// index filtru souboru pro export do Excelu
        /// </summary>
        private int filtrXLS;

        #endregion SolutionData

        #region SolutionAttributes
        /// <summary>
        /// Print language from PARAMETRY.jazyk. UpdateReportObjectsLocalization picks its resource
        /// set by this value and PridejAktualniJazyk copies it into the TiskJazyk column, so it has
        /// to be assigned before VytvorDataSet runs for the translation to use it.
        /// </summary>
        private string sJazykTisku;

        /// <summary>
        /// Element the report is printed for. VytvorDataSet and VytvorDataSetSeznam pass it to the
        /// server, and PridejDesetinaMista climbs its parents from here to find the state that
        /// defines decimal places.
        /// </summary>
        protected AspeServer.Interface.IPrvek prvekVlastnost;

        protected ReportClass _report;
        /// <summary>
        /// Vrací ReportClass s definovaným formátem tisku. Tato vlastnost je jen pro čtení.
        /// </summary>
        public abstract ReportClass Report
        {
            // Subclasses return the Crystal report to fill; VytvorDataSet translates it, and
            // ShowOnScreen, NaTiskarnu, ExportCR and tiskniDoHTML bind data to it and output it.
            get;
        }

        /// <summary>
        /// Číslo sestavy 
        /// </summary>
        public virtual string CisloSestavy
        {
            get
            {
                return _cisloSestavy;
            }
            set
            {
                _cisloSestavy = value;
            }
        }

        /// <summary>
        /// jméno datasetu vstupující in do sestavy
        /// </summary>
        public virtual string JmenoDataSetu
        {
            get
            {
                return _jmenoDataSetu;
            }
            set
            {
                _jmenoDataSetu = value;
            }
        }

        /// <summary>
        /// zakladní záložka nastavení sestavy
        /// </summary>
        protected System.Windows.Forms.Control _zalozka;

        /// <summary>
        /// vrací záložku s nastavením s stavy
        /// </summary>
        public abstract System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get;
        }


        /// <summary>
        /// Passed as the first argument of the server's Tisk call by all four dataset builders.
        /// </summary>
        private AspeServer.Interface.TISK_TYP_SESTAVY jmeno;
        /// <summary>
        /// jmeno sestavy v enumu definovaném v rozhraní AldemexInterface
        /// </summary>
        public AspeServer.Interface.TISK_TYP_SESTAVY Jmeno
        {
            get
            {
                return jmeno;
            }
            set
            {
                jmeno = value;
            }
        }

        /// <summary>
        /// tabulka s nastavením sestavy
        /// </summary>
        private System.Data.DataTable tabulkaNastaveni;
        /// <summary>
        /// tabulka s nastavením sestavy
        /// </summary>
        public System.Data.DataTable TabulkaNastaveni
        {
            get
            {
                return tabulkaNastaveni;
            }
            // Tisk assigns this before any dataset is built, because VytvorDataSet appends this
            // very table to the server's DataSet and the language-aware builders read Jazyk_kod
            // from its first row.
            set
            {
                tabulkaNastaveni = value;
            }
        }

        /// <summary>
        /// Completion flag of the production-costing Excel export: ProvedExportVyrobniKalkulaceXLS
        /// clears it on the worker thread, ExportHotovo sets it, and DoSomeWork stops polling once
        /// it reads true.
        /// </summary>
        private bool th_end;

        /// <summary>
        /// Protected so only subclasses are built; they supply Report and ZalozkaNastaveniSestavy.
        /// </summary>
        protected ReportBase()
        {
        }

        /// <summary>
        /// vytvoří sestavu, to jak bude vypadat závisí hlavně na parametrech
        /// </summary>    
        /// <param name="NastaveniTisku">parametry</param>
        /// <param name="NastaveniSestavy">nastavení sestavy</param>
        /// <param name="crv">Je-li CrystalRportViewer uveden není potřeba definicí viewru využívat statickou metodu</param>
        public void Tisk(SdileneCtrls.PrintForm.PARAMETRY NastaveniTisku, System.Data.DataTable NastaveniSestavy, CrystalDecisions.Windows.Forms.CrystalReportViewer crv)
        {
            // Stored before delegating so that a preview goes into this viewer without blocking;
            // the printer and file directions ignore it.
            crvAlt = crv;
            Tisk(NastaveniTisku, NastaveniSestavy);
        }

        /// <summary>
        /// vytvoří sestavu, to jak bude vypadat závisí hlavně na parametrech
        /// </summary>    
        /// <param name="NastaveniSestavy">nastavení sestavy</param>
        /// <param name="NastaveniTisku">parametry</param>
        public void Tisk(SdileneCtrls.PrintForm.PARAMETRY NastaveniTisku, System.Data.DataTable NastaveniSestavy)
        {

            // Both cultures follow the application's current culture, so formatting and resource
            // lookups on this thread match it; the worker thread repeats this in
            // proved_vypocty_a_napln_DS because it does not run on this thread.
            string test = Tools.SdileneObjekty.VratAktualniCulture();
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(test);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(test);

            //ses099_Historie_cerpani Historie_cerpani_XLS_1 Historie_cerpani_XLS_2 
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy")
                && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.HistoryCerpaniXlsReport")
            {
                // Each Excel branch assigns TabulkaNastaveni before calling VytvorDataSet, because
                // that method appends this table to the server's DataSet and the exporters get
                // their options with it. A matching class whose Typ_sestavy hits no case does not
                // return: it falls through the later checks and, when none of them match, reaches
                // the Crystal output at the end.
                TabulkaNastaveni = NastaveniSestavy;
                int TypSestavy = 0;
                bool ZvyrazOdecty = false;
                // A null Typ_sestavy means type 1 here. The (int) cast unboxes, so the column must
                // hold Int32 values; any other numeric type throws InvalidCastException. The same
                // holds for every unboxing cast below.
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    TypSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    TypSestavy = 1;
                }

                // Type 4 never reads Zvyraz_zapor_cerp, and since the switch has no case 4 it
                // falls through to the Crystal output with ZvyrazOdecty still false.
                if (TypSestavy != 4)
                {
                    if (TabulkaNastaveni.Rows[0]["Zvyraz_zapor_cerp"] != DBNull.Value)
                    {
                        ZvyrazOdecty = (bool)TabulkaNastaveni.Rows[0]["Zvyraz_zapor_cerp"];
                    }
                    else
                    {
                        ZvyrazOdecty = false;
                    }
                }


                // Types 1 and 2 call the two Historie_cerpani exporters with the highlight flag;
                // type 3 calls ExportItemsReportFromTable2 without it. Example: a null Typ_sestavy
                // becomes 1, so Historie_cerpani_XLS_1 runs and Tisk returns.
                switch (TypSestavy)
                {
                    case 1:
                        new TiskyExcel.ExportExcel().Historie_cerpani_XLS_1(VytvorDataSet(), ZvyrazOdecty);
                        return;
                    case 2:
                        new TiskyExcel.ExportExcel().Historie_cerpani_XLS_2(VytvorDataSet(), ZvyrazOdecty);
                        return;
                    case 3:
                        new TiskyExcel.ExportExcel().ExportItemsReportFromTable2(VytvorDataSet());
                        return;
                }

            }


            //ses098  
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy")
                && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.RecapTeldarelCerpaniReport" && (NastaveniSestavy.Columns.Contains("TiskNaPapir") && !(bool)NastaveniSestavy.Rows[0]["TiskNaPapir"]))
            {
                // Reached only when the settings carry a TiskNaPapir column holding false; with
                // the column missing or true, this class goes on to the Crystal output. The cast
                // in the condition requires a non-null bool. Types other than 1 and 3 fall through
                // as well.
                TabulkaNastaveni = NastaveniSestavy;
                int TypSestavy;
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    TypSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    TypSestavy = 1;
                }

                switch (TypSestavy)
                {
                    case 1:
                        new TiskyExcel.ExportExcel().Rekap_cerp_polozek_TELDAREL(VytvorDataSet());
                        return;
                    case 3:
                        new TiskyExcel.ExportExcel().Rekap_cerp_polozek_po_FA_za_obdobi_TELDAREL(VytvorDataSet());
                        return;
                }
            }

            //ses097 
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy")
                && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.BuildingTypeLevelReport")
            {
                // Type 1 is the only case and passes this branch's own fixed level code to
                // TypovaUroven; every other type falls through.
                TabulkaNastaveni = NastaveniSestavy;
                int TypSestavy;
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    TypSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    TypSestavy = 1;
                }
                bool zobraz_kategorie;
                // Here zobraz_kategorii_0 is read for every type, with null meaning false.
                if (TabulkaNastaveni.Rows[0]["zobraz_kategorii_0"] != DBNull.Value)
                {
                    zobraz_kategorie = (bool)TabulkaNastaveni.Rows[0]["zobraz_kategorii_0"];
                }
                else
                {
                    zobraz_kategorie = false;
                }


                switch (TypSestavy)
                {
                    case 1:
                        new TiskyExcel.ExportExcel().TypovaUroven("1.8", VytvorDataSet(), zobraz_kategorie);
                        return;
                }

            }

            //ses096
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy")
                && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.TypeLevelReport")
            {
                TabulkaNastaveni = NastaveniSestavy;
                int TypSestavy;
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    TypSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    TypSestavy = 1;
                }
                bool zobraz_kategorie;
                // The category flag is read only for types other than 4; type 4 has no case in the
                // switch and falls through anyway.
                if (TypSestavy != 4 && TabulkaNastaveni.Rows[0]["zobraz_kategorii_0"] != DBNull.Value)
                {
                    zobraz_kategorie = (bool)TabulkaNastaveni.Rows[0]["zobraz_kategorii_0"];
                }
                else
                {
                    zobraz_kategorie = false;
                }


                switch (TypSestavy)
                {
                    case 1:
                        new TiskyExcel.ExportExcel().TypovaUroven("3.6.14.1", VytvorDataSet(), zobraz_kategorie);
                        return;
                }

            }


            //ses107 fiPS_csv_Prehled_kategorizace_praci_ve_Zmenach
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy")
                && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ChangeOverviewReport")
            {
                // A null Typ_sestavy becomes 0 here rather than 1, so it matches no case and falls
                // through; only type 6 exports.
                TabulkaNastaveni = NastaveniSestavy;
                int TypSestavy;
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    TypSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    TypSestavy = 0;
                }


                switch (TypSestavy)
                {
                    case 6:
                        new TiskyExcel.ExportExcel().Prehled_Kategorizace_praci_ve_Zmenach("3.6.16.6", VytvorDataSet());
                        return;
                  
                }
            }

            //ses112  fiFi_Prehled_kategorizace_praci_ve_Zmenach  3.6.17.6
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy")
                && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ChangeRecordsReport")
            {
                // Same rule as the previous branch, a null type becomes 0 and only type 6 exports,
                // with Prehled_Kategorizace_praci_ve_Zmenach17 as the exporter.
                TabulkaNastaveni = NastaveniSestavy;
                int TypSestavy;
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    TypSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    TypSestavy = 0;
                }


                switch (TypSestavy)
                {
                    case 6:
                        new TiskyExcel.ExportExcel().Prehled_Kategorizace_praci_ve_Zmenach17("3.6.17.6", VytvorDataSet());
                        return;

                }
            }

            //ses101
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy")
                && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses101")
            {
                // Three independent flags, each false when null, go to TypovaUroven15 together
                // with a fixed level code; only type 1 exports.
                TabulkaNastaveni = NastaveniSestavy;
                int TypSestavy;
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    TypSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    TypSestavy = 1;
                }
                bool zobraz_kategorie;
                if (TabulkaNastaveni.Rows[0]["zobraz_kategorii_0"] != DBNull.Value)
                {
                    zobraz_kategorie = (bool)TabulkaNastaveni.Rows[0]["zobraz_kategorii_0"];
                }
                else
                {
                    zobraz_kategorie = false;
                }

                bool zobraz_jen_kategorie;
                // zobraz_jen_kategorie is taken from the skupiny_kategorii column, not from a
                // column of its own name.
                if (TabulkaNastaveni.Rows[0]["skupiny_kategorii"] != DBNull.Value)
                {
                    zobraz_jen_kategorie = (bool)TabulkaNastaveni.Rows[0]["skupiny_kategorii"];
                }
                else
                {
                    zobraz_jen_kategorie = false;
                }


                bool tisknout_v_tisicich;
                if (TabulkaNastaveni.Rows[0]["tisknout_v_tisicich"] != DBNull.Value)
                {
                    tisknout_v_tisicich = (bool)TabulkaNastaveni.Rows[0]["tisknout_v_tisicich"];
                }
                else
                {
                    tisknout_v_tisicich = false;
                }


                switch (TypSestavy)
                {
                    case 1:
                        new TiskyExcel.ExportExcel().TypovaUroven15("3.6.15.1", VytvorDataSet(), zobraz_kategorie, zobraz_jen_kategorie, tisknout_v_tisicich);
                        return;

                }
            }

            //ses102 fiFi_Prehled_kategorizace_praci_ve_Zmenach_s_sazbou
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy")
               && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses102")
            {
                // Same reads as the ses101 branch, with another fixed level code for
                // TypovaUroven15; again only type 1 exports.
                TabulkaNastaveni = NastaveniSestavy;
                int TypSestavy;
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    TypSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    TypSestavy = 1;
                }
                bool zobraz_kategorie;
                if (TabulkaNastaveni.Rows[0]["zobraz_kategorii_0"] != DBNull.Value)
                {
                    zobraz_kategorie = (bool)TabulkaNastaveni.Rows[0]["zobraz_kategorii_0"];
                }
                else
                {
                    zobraz_kategorie = false;
                }

                bool zobraz_jen_kategorie;
                if (TabulkaNastaveni.Rows[0]["skupiny_kategorii"] != DBNull.Value)
                {
                    zobraz_jen_kategorie = (bool)TabulkaNastaveni.Rows[0]["skupiny_kategorii"];
                }
                else
                {
                    zobraz_jen_kategorie = false;
                }


                bool tisknout_v_tisicich;
                if (TabulkaNastaveni.Rows[0]["tisknout_v_tisicich"] != DBNull.Value)
                {
                    tisknout_v_tisicich = (bool)TabulkaNastaveni.Rows[0]["tisknout_v_tisicich"];
                }
                else
                {
                    tisknout_v_tisicich = false;
                }


                switch (TypSestavy)
                {
                    case 1:
                        new TiskyExcel.ExportExcel().TypovaUroven15("1.9.1", VytvorDataSet(), zobraz_kategorie, zobraz_jen_kategorie, tisknout_v_tisicich);
                        return;

                }
            }


            //ses057  
            //Rekap_cerp_polozek_menenych_ZBV
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy")
                && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ObjectItemsRecapReport")
            {
                // Type 2 calls Rekap_cerp_polozek_menenych_ZBV and type 3
                // Rekap_polozek_menenych_ZBV. A null type becomes 1, which matches neither case,
                // so this class then falls through.
                TabulkaNastaveni = NastaveniSestavy;
                int TypSestavy;
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    TypSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    TypSestavy = 1;
                }


                switch (TypSestavy)
                {
                    case 2:
                        new TiskyExcel.ExportExcel().Rekap_cerp_polozek_menenych_ZBV(VytvorDataSet());
                        return;
                    case 3:
                        new TiskyExcel.ExportExcel().Rekap_polozek_menenych_ZBV(VytvorDataSet());
                        return;
                }

            }

            // ses025 
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy")
                && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.CostRecapReport")
            {
                // Only type 17 of CostRecapReport is taken here, built on the worker thread behind
                // the progress window. Type 11 and the exportXLS types of the same class are
                // handled further down, inside the Trida_sestavy column check.
                TabulkaNastaveni = NastaveniSestavy;
                int TypSestavy;
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    TypSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    TypSestavy = 1;
                }
                switch (TypSestavy)
                {
                    case 17:
                        new TiskyExcel.ExportExcel().ExportStageSheets(VytvorDataSet_ve_Vlakne_s_ProgressBarem());
                        return;
                }
            }
            //ses002 Rozdelovnik_rozpoctu 
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy")
                && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses002")
            {
                TabulkaNastaveni = NastaveniSestavy;
                int TypSestavy;
                bool ExportXLS;
                // A null ExportXLS means false. Type 3 with ExportXLS uses the threaded builder,
                // type 2 with ExportXLS the direct one; every other combination falls through.
                // Example: type 3 with ExportXLS false prints through Crystal.
                if (TabulkaNastaveni.Rows[0]["ExportXLS"] != DBNull.Value)
                {
                    ExportXLS = (bool)TabulkaNastaveni.Rows[0]["ExportXLS"];
                }
                else
                {
                    ExportXLS = false;
                }

                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    TypSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    TypSestavy = 0;
                }

                if (TypSestavy == 3 && ExportXLS)
                {

                    new TiskyExcel.ExportExcel().ExportSummaryWorkbook(VytvorDataSet_ve_Vlakne_s_ProgressBarem());
                    return;
                }

                else if (TypSestavy == 2 && ExportXLS)
                {
                    TabulkaNastaveni = NastaveniSestavy;
                    new TiskyExcel.ExportExcel().VytvorExcel(VytvorDataSet());
                    return;
                }
            }

            // ses094 
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy")
                && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.TeldarelSupplementOverviewReport")
            {
                // No Typ_sestavy check: this class always exports and returns, with a null
                // Tiskonout_vsechny_OBJ meaning false.
                TabulkaNastaveni = NastaveniSestavy;
                bool tiskonout_vsechny_OBJ;
                if (TabulkaNastaveni.Rows[0]["Tiskonout_vsechny_OBJ"] != DBNull.Value)
                {
                    tiskonout_vsechny_OBJ = (bool)TabulkaNastaveni.Rows[0]["Tiskonout_vsechny_OBJ"];
                }
                else
                {
                    tiskonout_vsechny_OBJ = false;
                }

                new TiskyExcel.ExportExcel().Prehled_dodatku_TELDAREL(VytvorDataSet(), tiskonout_vsechny_OBJ);
                return;
            }

            // ses052        
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy != null &&
                NastaveniSestavy.Columns.Contains("Trida_sestavy") && NastaveniSestavy.Columns.Contains("Trida_sestavy") && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.SeldaroBudgetReport" && (bool)NastaveniSestavy.Rows[0]["ExportXLS"])
            {
                // ExportXLS is cast in the condition without a null check, so for this class it
                // must hold a bool; false falls through to the later checks.
                TabulkaNastaveni = NastaveniSestavy;
                new TiskyExcel.ExportExcel().SELDARO_Formular5(VytvorDataSet_ve_Vlakne_s_ProgressBarem());
                return;
            }

            // ses108 
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy != null &&
                NastaveniSestavy.Columns.Contains("Trida_sestavy") && NastaveniSestavy.Columns.Contains("Trida_sestavy") && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses108" && (bool)NastaveniSestavy.Rows[0]["Excel"])
            {
                // Excel true exports with the threaded builder and returns; the cast in the
                // condition needs a bool in the Excel column.
                TabulkaNastaveni = NastaveniSestavy;
                new TiskyExcel.ExportExcel().ExportWorkbookWithDialog(VytvorDataSet_ve_Vlakne_s_ProgressBarem());
                return;
            }

            // ses048 
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy != null &&
                NastaveniSestavy.Columns.Contains("Trida_sestavy") && NastaveniSestavy.Columns.Contains("Trida_sestavy") && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses048" && (bool)NastaveniSestavy.Rows[0]["Excel"])
            {
                // Same shape as the previous branch, with ExportDataSet as the exporter.
                TabulkaNastaveni = NastaveniSestavy;
                new TiskyExcel.ExportExcel().ExportDataSet(VytvorDataSet_ve_Vlakne_s_ProgressBarem());
                return;
            }

            // ses106
            if (NastaveniSestavy != null && (NastaveniSestavy != null &&
                NastaveniSestavy.Columns.Contains("Trida_sestavy") && NastaveniSestavy.Columns.Contains("Trida_sestavy") && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ObjectListReportSetup" && (int)NastaveniSestavy.Rows[0]["Typ_sestavy"] == 1))
            {
                // Only Typ_sestavy 1 exports; the cast in the condition expects an Int32.
                TabulkaNastaveni = NastaveniSestavy;
                new TiskyExcel.ExportExcel().ExportReport3(VytvorDataSet());
                return;
            }

            // ses108 
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy") && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses108")
            {
                TabulkaNastaveni = NastaveniSestavy;
                if (TabulkaNastaveni.Rows[0]["Excel"] != DBNull.Value)
                {
                    bool Excel = (bool)TabulkaNastaveni.Rows[0]["Excel"];
                    int Typ_sestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    if (Excel)
                    {
                        new TiskyExcel.ExportExcel().ExportWorkbookWithDialog(VytvorDataSet_ve_Vlakne_s_ProgressBarem());
                    }
                }
            }


            // ses109  
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy")
                && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.CharacterByPhaseReport")
            {
                // No type or flag check: this class always exports and returns.
                TabulkaNastaveni = NastaveniSestavy;
                new TiskyExcel.ExportExcel().Charakteristiky_podle_faze_projektu_TELDAREL(VytvorDataSet());
                return;
            }

            // ses111, ses134 
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy") &&
               (NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses111" || NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses134"))
            {
                if (NastaveniSestavy.Rows[0]["tisk_datumu_v_zahlavi"] != DBNull.Value)
                {

                    Convert.ToBoolean(NastaveniSestavy.Rows[0]["tisk_datumu_v_zahlavi"]);
                }
                // export_excel defaults to true, so a null value still takes the Excel route; only
                // an explicit false falls through to the Crystal output.
                bool export_excel = true;
                if (NastaveniSestavy.Rows[0]["export_excel"] != DBNull.Value)
                {

                    export_excel = Convert.ToBoolean(NastaveniSestavy.Rows[0]["export_excel"]);
                }
                if (export_excel)
                {
                    // The settings are stored before the dialog because VyrobniKalkulaceXLS later
                    // reads tisk_datumu_v_zahlavi from TabulkaNastaveni and VytvorDataSet appends
                    // the table.
                    TabulkaNastaveni = NastaveniSestavy;

                    // This dialog supplies the target file and the filter index. On Cancel nothing
                    // is exported, yet the method still returns below, so no Crystal output
                    // follows either.
                    TiskyExcel.frmTiskyExcel_ASPOSE f = new TiskyExcel.frmTiskyExcel_ASPOSE();

                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // Kept in fields because the export runs on another thread, where
                        // VyrobniKalkulaceXLS reads them.
                        path = f.Path;
                        filtrXLS = f.FilterIndex;

                        // The progress text is set before the thread starts so DoSomeWork shows it
                        // from its first poll.
                        this.hlaska_progressu = StringResource.GetString("strAllSestavyprogresStart");
                        // The CallContext value captured on this thread is handed to the worker,
                        // which stores it again in ProvedExportVyrobniKalkulaceXLS; the completion
                        // callback sets th_end for the poller.
                        ObecnyThread OT = new ObecnyThread(CallContext.GetData("ALDEMEX"));
                        OT.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(ProvedExportVyrobniKalkulaceXLS);
                        OT.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(ExportHotovo);
                        new Thread(new ThreadStart(OT.Starter)).Start();

                        // The modal progress window blocks here while DoSomeWork runs on a pool
                        // thread and calls End once th_end is true or the user aborts.
                        ProgressWindow pw = new ProgressWindow();
                        pw.InfiniteMode = true;
                        System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), pw);
                        pw.ShowDialog();

                    }
                    return;
                }
            }

            // ses145         
            if (NastaveniSestavy != null && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Columns.Contains("Trida_sestavy") &&
                NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses145" && (int)NastaveniSestavy.Rows[0]["Typ_sestavy"] == 3)
            {
                // Only type 3 exports; the cast in the condition expects an Int32.
                TabulkaNastaveni = NastaveniSestavy;
                new TiskyExcel.ExportExcel().ExportToExcelSZZmeny(VytvorDataSet());
                return;
            }

            // The remaining Excel branches sit inside one check for the Trida_sestavy column. Each
            // inner test repeats Rows.Count > 0 because this outer condition does not look at
            // rows.
            if (NastaveniSestavy != null && NastaveniSestavy.Columns.Contains("Trida_sestavy"))
            {
                // ses025
                if (NastaveniSestavy.Columns.Contains("Typ_sestavy") && NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.CostRecapReport"
                    && (int)NastaveniSestavy.Rows[0]["Typ_sestavy"] == 11)
                {
                    // Type 11 of CostRecapReport goes to VytvorExcel whether or not exportXLS is
                    // set, because this test comes before the exportXLS branch for the same class.
                    TabulkaNastaveni = NastaveniSestavy;
                    new TiskyExcel.ExportExcel().VytvorExcel(VytvorDataSet());
                    return;
                }

                // ses017         
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ItemOccurrencesReport" && (bool)NastaveniSestavy.Rows[0]["exportXLS"])
                {
                    // The currency is added to the built DataSet so the exporter receives the
                    // ASPEmena column; PridejAktualniMenu creates the Parametry table with one row
                    // when the server sent none.
                    TabulkaNastaveni = NastaveniSestavy;

                    var excelExport = new TiskyExcel.ExportExcel();
                    var dataset367 = VytvorDataSet();
                    PridejAktualniMenu(ref dataset367);
                    excelExport.ExportToExcel367(dataset367);
                    return;
                }

                // ses131        
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses131" && (bool)NastaveniSestavy.Rows[0]["Excel"])
                {
                    // Same steps as the previous branch with another exporter; the Excel column
                    // must hold a bool for this class.
                    TabulkaNastaveni = NastaveniSestavy;

                    var excelExport = new TiskyExcel.ExportExcel();
                    var dataset3161 = VytvorDataSet();
                    PridejAktualniMenu(ref dataset3161);
                    
                    excelExport.ExportToExcel3161(dataset3161);
                    return;
                }

                // ses075       
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses075" && (bool)NastaveniSestavy.Rows[0]["Excel"])
                {
                    TabulkaNastaveni = NastaveniSestavy;
                    var excelExport = new TiskyExcel.ExportExcel();
                    var dataset3162 = VytvorDataSet();
                    PridejAktualniMenu(ref dataset3162);
                    excelExport.ExportToExcelCerpaniVV(dataset3162);
                    return;
                }

                // ses132       
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses132" && (bool)NastaveniSestavy.Rows[0]["Excel"])
                {
                    TabulkaNastaveni = NastaveniSestavy;

                    var excelExport = new TiskyExcel.ExportExcel();
                    var dataset3162 = VytvorDataSet();
                    PridejAktualniMenu(ref dataset3162);
                    excelExport.ExportToExcel3162(dataset3162);
                    return;
                }

                // ses135       
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.WorkItemsReport")
                {
                    // No flag check: this class always exports, with the currency added first.
                    TabulkaNastaveni = NastaveniSestavy;

                    var excelExport = new TiskyExcel.ExportExcel();
                    var dataset3162 = VytvorDataSet();
                    PridejAktualniMenu(ref dataset3162);
                    
                    excelExport.ExportToExcel94(dataset3162);
                    return;
                }

                // ses136       
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.WorkCategoryScheduleReport")
                {
                    // Also unconditional for its class, with the currency added before
                    // ExportToExcel317.
                    TabulkaNastaveni = NastaveniSestavy;
                    
                    var excelExport = new TiskyExcel.ExportExcel();
                    var dataset3162 = VytvorDataSet();
                    PridejAktualniMenu(ref dataset3162);

                    excelExport.ExportToExcel317(dataset3162);
                    return;
                }

                // ses066
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses066" && Convert.ToInt32(NastaveniSestavy.Rows[0]["Typ_sestavy"]) == 3)
                {
                    // Convert.ToInt32 accepts any numeric column type here, unlike the unboxing
                    // casts elsewhere; only type 3 exports.
                    TabulkaNastaveni = NastaveniSestavy;
                    new TiskyExcel.ExportExcel().ExportObjectsToExcel(VytvorDataSet());
                    return;
                }

                // ses025
                if (NastaveniSestavy.Rows.Count > 0 &&
                    NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.CostRecapReport" && (bool)NastaveniSestavy.Rows[0]["exportXLS"])
                {
                    // Every exportXLS run of CostRecapReport ends in the return below, even when
                    // Typ_sestavy matches none of the listed types, in which case nothing is
                    // output. Types 11 and 17 were already taken earlier.
                    TabulkaNastaveni = NastaveniSestavy;
                    var Ty = new TiskyExcel.ExportExcel();
                    if ((int)tabulkaNastaveni.Rows[0]["Typ_sestavy"] == 2)
                    {
                        Ty.ExportRecapToExcel(VytvorDataSet());
                    }

                    if ((int)tabulkaNastaveni.Rows[0]["Typ_sestavy"] == 5)
                    {
                        Ty.ExportReportToExcel(VytvorDataSet());
                    }
                    if ((int)tabulkaNastaveni.Rows[0]["Typ_sestavy"] == 12)
                    {
                        Ty.ExportRecapitulation(VytvorDataSet());
                    }

                    if ((int)tabulkaNastaveni.Rows[0]["Typ_sestavy"] == 13)
                    {
                        var dataset6213 = VytvorDataSet();
                        PridejAktualniMenu(ref dataset6213);
                        // sJazykTisku is assigned after VytvorDataSet has translated the report,
                        // so here it affects only the TiskJazyk column that PridejAktualniJazyk
                        // writes next.
                        sJazykTisku = NastaveniTisku.jazyk;
                        // PridejAktualniMenu has just made sure Parametry has a row, which
                        // PridejAktualniJazyk needs because it writes row 0 without adding one.
                        PridejAktualniJazyk(ref dataset6213);
                        Ty.BuildRecapWorkbook(dataset6213);
                    }

                    // Type 8 exports only when k_aktualnimu_dni is true; that column must then
                    // hold a bool.
                    if ((int)tabulkaNastaveni.Rows[0]["Typ_sestavy"] == 8 && (bool)tabulkaNastaveni.Rows[0]["k_aktualnimu_dni"])
                    {
                        Ty.ExportPauseRecapToExcel(VytvorDataSet());
                    }
                    if ((int)tabulkaNastaveni.Rows[0]["Typ_sestavy"] == 16)
                    {
                        var dataset6216 = VytvorDataSet();
                        PridejAktualniMenu(ref dataset6216);
                        Ty.ExportRecapitulation2(dataset6216);
                    }
                    if ((int)tabulkaNastaveni.Rows[0]["Typ_sestavy"] == 18)
                    {
                        Ty.ExportReport4(VytvorDataSet());
                    }
                    if ((int)tabulkaNastaveni.Rows[0]["Typ_sestavy"] == 19)
                    {
                        Ty.ExportWithSaveDialog(VytvorDataSet());
                    }
                    return;
                }

                //ses110 PS_csv_Prehled_rozlouctenych_polozek_CT
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.InvoiceSeldaro763Report" && (bool)NastaveniSestavy.Rows[0]["exportXLS"])
                {
                    // The exportXLS column must hold a bool for this class; false falls through.
                    TabulkaNastaveni = NastaveniSestavy;
                    new TiskyExcel.ExportExcel().ExportInvoiceSummaryToExcel(VytvorDataSet());
                    return;
                }

                //ses113  
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.UnconfirmedQuantityReport")
                {
                    // Unconditional for this class.
                    TabulkaNastaveni = NastaveniSestavy;
                    new TiskyExcel.ExportExcel().ExportDisputedItems(VytvorDataSet());
                    return;
                }

                //ses115 xls souborovy export  FI_EXPxls_FI_Ges_prehled_q_v_ZBV_podrobny
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.VelnevioActivityScheduleReport")
                {
                    // Unconditional for this class, exported through ExportReport115.
                    TabulkaNastaveni = NastaveniSestavy;
                    new TiskyExcel.ExportExcel().ExportReport115(VytvorDataSet());
                    return;
                }


                //ses116
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.VelnevioRoadFaReport")
                {
                    TabulkaNastaveni = NastaveniSestavy;
                    new TiskyExcel.ExportExcel().ExportReport116(VytvorDataSet());
                    return;
                }

                //ses123
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.CostPlanByPeriodReport")
                {
                    // Unconditional for this class; SaveCostPlanWithDialog receives the whole
                    // DataSet.
                    TabulkaNastaveni = NastaveniSestavy;
                    new TiskyExcel.ExportExcel().SaveCostPlanWithDialog(VytvorDataSet());
                    return;
                }

                //ses124
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses124")
                {
                    TabulkaNastaveni = NastaveniSestavy;
                    new TiskyExcel.ExportExcel().ExportFirstTableReport(VytvorDataSet());
                    return;
                }

                //ses114 
                //ses117 Zakazkovy_list 
                //ses133 FI_EXPxls_FI_Zakazkovy_list 
                //ses142 FI_EXPscvS_ Prehled_nakladu_V_a_O_v_ZBV 
                //ses147 FI_EXPxls_FI_Req_versus_cerp_q_prehled_plnehnich_polozek_1 
                if (NastaveniSestavy.Rows.Count > 0)
                {
                    // && binds tighter than ||, so SupplementGroupsReport exports for any
                    // Typ_sestavy while ChangeSheetReport2 needs type 10 or 11. The type is
                    // compared as text, so any numeric column type works. Example:
                    // ChangeSheetReport2 with type 12 falls through.
                    if (NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.SupplementGroupsReport" ||
                        NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ChangeSheetReport2" && (NastaveniSestavy.Rows[0]["Typ_sestavy"].ToString() == "10" ||
                        NastaveniSestavy.Rows[0]["Typ_sestavy"].ToString() == "11"))
                    {
                        TabulkaNastaveni = NastaveniSestavy;
                        new TiskyExcel.ExportExcel().ExportSecondTableReport(VytvorDataSet());
                        return;
                    }
                }

                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses133")
                {
                    // Types 10 and 11 export; any other type of this class falls through to the
                    // later checks.
                    if (NastaveniSestavy.Rows[0]["Typ_sestavy"].ToString() == "10" || NastaveniSestavy.Rows[0]["Typ_sestavy"].ToString() == "11")
                    {
                        TabulkaNastaveni = NastaveniSestavy;
                        new TiskyExcel.ExportExcel().SaveReportWithDialog(VytvorDataSet());
                        return;
                    }
                }



                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses142")
                {
                    // Same type rule as the previous branch, with ExportDataSetToExcel as the
                    // exporter.
                    if (NastaveniSestavy.Rows[0]["Typ_sestavy"].ToString() == "10" || NastaveniSestavy.Rows[0]["Typ_sestavy"].ToString() == "11")
                    {
                        TabulkaNastaveni = NastaveniSestavy;
                        new TiskyExcel.ExportExcel().ExportDataSetToExcel(VytvorDataSet());
                        return;
                    }
                }

                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses147")
                {
                    // Same type rule again, with ExportReport2 as the exporter.
                    if (NastaveniSestavy.Rows[0]["Typ_sestavy"].ToString() == "10" || NastaveniSestavy.Rows[0]["Typ_sestavy"].ToString() == "11")
                    {
                        TabulkaNastaveni = NastaveniSestavy;
                        new TiskyExcel.ExportExcel().ExportReport2(VytvorDataSet());
                        return;
                    }
                }

                //ses151 Porovnani_ZBV_a_ZBVS 
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses151" && NastaveniSestavy.Rows[0]["Typ_sestavy"].ToString() == "11")
                {
                    // Only type 11 exports for this class, compared as text.
                    TabulkaNastaveni = NastaveniSestavy;
                    new TiskyExcel.ExportExcel().ExportReportToExcel2(VytvorDataSet());
                    return;
                }

                //ses122
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses122")
                {
                    TabulkaNastaveni = NastaveniSestavy;
                    new TiskyExcel.ExportExcel().ExportItemsReportFromTable3(VytvorDataSet());
                    return;
                }

                //ses146 FI_EXPscvS_FI_Kontrola_N_a_clenenia
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses146")
                {
                    TabulkaNastaveni = NastaveniSestavy;
                    new TiskyExcel.ExportExcel().ExportItemsReport(VytvorDataSet());
                    return;
                }

                // ses072
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses072" && (bool)NastaveniSestavy.Rows[0]["exportXLS"])
                {
                    TabulkaNastaveni = NastaveniSestavy;
                    new TiskyExcel.ExportExcel().VytvorExcel(VytvorDataSet());
                    return;
                }

                //ses103
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses103")
                {
                    // Types 4, 5 and 6 share one exporter; the unboxing casts need Int32 values.
                    if ((int)NastaveniSestavy.Rows[0]["Typ_sestavy"] == 4 || (int)NastaveniSestavy.Rows[0]["Typ_sestavy"] == 5 || (int)NastaveniSestavy.Rows[0]["Typ_sestavy"] == 6)
                    {
                        TabulkaNastaveni = NastaveniSestavy;
                        new TiskyExcel.ExportExcel().ExportReport(VytvorDataSet());
                        return;
                    }

                }

                //ses144 FI_xls_FI_Rekap_rozdel_clen_mnozstvi
                if (NastaveniSestavy.Rows.Count > 0 && NastaveniSestavy.Rows[0]["Trida_sestavy"].ToString() == "AspeClient.CostAllocationSummaryReport")
                {
                    TabulkaNastaveni = NastaveniSestavy;
                    new TiskyExcel.ExportExcel().Rekap_RozdelenychClenskychMnozstvi(VytvorDataSet());
                    return;
                }
            }



            // Every path that reaches this point prints through Crystal. The settings and the
            // print language are assigned first, because the output methods build data through
            // VytvorDataSet, which appends the table and translates with sJazykTisku.
            TabulkaNastaveni = NastaveniSestavy;
            sJazykTisku = NastaveniTisku.jazyk;
            // A print direction without a case here produces nothing.
            switch (NastaveniTisku.smerTisku)
            {
                case SmerTisku.PREVIEW:
                    ShowOnScreen();
                    break;
                case SmerTisku.TISKARNA:
                    NaTiskarnu();
                    break;
                case SmerTisku.PDF:
                    DoPdf();
                    break;
                case SmerTisku.XLS:
                    ExportXls();
                    break;
                case SmerTisku.DOC:
                    DoDoc();
                    break;
                case SmerTisku.RTF:
                    ExportRtf();
                    break;
                case SmerTisku.HTML:
                    ExportHtml(NastaveniTisku);
                    break;
            }
        }

        #endregion SolutionAttributes

        #region VytvoreniDataSetu

        /// <summary>
        /// Vytvoří dataset sestavy pro aktuální prvek a přidá do něj tabulku nastavení
        /// </summary>
        /// <returns>DataSet</returns>
        public virtual System.Data.DataSet VytvorDataSet()
        {
            // The server call gets Jmeno and a one-element array holding prvekVlastnost. The
            // settings table is appended as is; a DataTable belongs to one DataSet at most, so it
            // must not already sit in another one when this runs. UpdateReportObjectsLocalization
            // then translates the Report, so this method changes the report as well as building
            // data.
            System.Data.DataSet ds;
            object[] parametry = new object[1];
            parametry[0] = prvekVlastnost;
            ds = Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, parametry);
            if (TabulkaNastaveni != null)
            {
                ds.Tables.Add(TabulkaNastaveni);
            }
            UpdateReportObjectsLocalization();
            return ds;
        }

        /// <summary>
        /// Vytvoří dataset sestavy seznamu pro aktuální prvek v jazyce z nastavení
        /// </summary>
        /// <returns>DataSet</returns>
        protected System.Data.DataSet VytvorDataSetSeznam()
        {
            // Jazyk_kod is read from TabulkaNastaveni before its null check, so this overload
            // needs the settings table with at least one row and an Int32 Jazyk_kod. The
            // parameters are the element and that language code, in that order.
            System.Data.DataSet ds;
            object[] parametry = new object[2];
            parametry[0] = prvekVlastnost;
            parametry[1] = (int)TabulkaNastaveni.Rows[0]["Jazyk_kod"];
            ds = Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, parametry);
            if (TabulkaNastaveni != null)
            {
                ds.Tables.Add(TabulkaNastaveni);
            }
            UpdateReportObjectsLocalization();
            return ds;
        }

        /// <summary>
        /// Vytvoří dataset sestavy seznamu pro zadaný vstup v jazyce z nastavení
        /// </summary>
        /// <param name="vstup">vstupní hodnota sestavy</param>
        /// <returns>DataSet</returns>
        protected System.Data.DataSet VytvorDataSetSeznam(int vstup)
        {
            // Same as the parameterless list builder, except that the given integer replaces the
            // element as the first parameter.
            System.Data.DataSet ds;
            object[] parametry = new object[2];
            parametry[0] = vstup;
            parametry[1] = (int)TabulkaNastaveni.Rows[0]["Jazyk_kod"];
            ds = Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, parametry);
            if (TabulkaNastaveni != null)
            {
                ds.Tables.Add(TabulkaNastaveni);
            }
            UpdateReportObjectsLocalization();
            return ds;
        }

        /// <summary>
        /// Vytvoří dataset sestavy seznamu pro zadaný vstup a název sestavy v jazyce z nastavení
        /// </summary>
        /// <param name="vstup">vstupní hodnota sestavy</param>
        /// <param name="nazev_sestavy">název sestavy</param>
        /// <returns>DataSet</returns>
        protected System.Data.DataSet VytvorDataSetSeznam(int vstup, string nazev_sestavy)
        {
            // The report name follows the input and the language code as a third parameter.
            System.Data.DataSet ds;
            object[] parametry = new object[3];
            parametry[0] = vstup;
            parametry[1] = (int)TabulkaNastaveni.Rows[0]["Jazyk_kod"];
            parametry[2] = nazev_sestavy;
            ds = Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, parametry);
            if (TabulkaNastaveni != null)
            {
                ds.Tables.Add(TabulkaNastaveni);
            }
            UpdateReportObjectsLocalization();
            return ds;
        }

        #endregion VytvoreniDataSetu

        #region Export XLS SS

        private void ProvedExportVyrobniKalkulaceXLS(object context, object status)
        {
            // Runs on the worker thread. th_end is cleared before the export and set again only by
            // ExportHotovo; the CallContext value from the calling thread is restored first so
            // code on this thread reading that slot sees the caller's value.
            th_end = false;
            CallContext.SetData("ALDEMEX", context);
            VyrobniKalkulaceXLS();

        }

        /// <summary>
        /// Static, so every report instance shares these settings. With hromTisk true, file exports
        /// use hromTiskJmenoSouboru plus hromTiskKonecJmenaSouboru through getFileName, and
        /// printing reuses hromTiskPrinterName and hromTiskCopies, so dialogs appear only until a
        /// first choice is stored.
        /// </summary>
        public static bool hromTisk = false;
        public static string hromTiskJmenoSouboru = string.Empty;
        public static string hromTiskKonecJmenaSouboru = string.Empty;
        public static string hromTiskPrinterName = string.Empty;
        /// <summary>
        /// Copies for repeated printing; stays 1 until a print dialog in hromTisk mode stores the
        /// user's count.
        /// </summary>
        private static Int16 hromTiskCopies = 1;

        private void VyrobniKalkulaceXLS()
        {
            // A null tisk_datumu_v_zahlavi means the date goes into the header. The file path and
            // filter index come from the dialog answered in Tisk.
            bool tisk_datumu_v_zahlavi = true;
            if (TabulkaNastaveni.Rows[0]["tisk_datumu_v_zahlavi"] != DBNull.Value)
            {

                tisk_datumu_v_zahlavi = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["tisk_datumu_v_zahlavi"]);
            }
            var exportExcel = new TiskyExcel.ExportExcel();
            exportExcel.Vyrobni_kalkulace_XLS(VytvorDataSet(), tisk_datumu_v_zahlavi, path, filtrXLS);
        }

        private void ExportHotovo(object status)
        {
            // Called by ObecnyThread when the export finishes; DoSomeWork notices the flag within
            // one 250 ms poll.
            th_end = true;
        }

        private void DoSomeWork(object status)
        {
            // Polls every 250 ms, refreshing the progress text, and leaves on abort, on th_end or
            // on any exception; End runs in finally on each exit that has a callback. If status is
            // not an IProgressCallback, Begin throws, the catch returns and End is skipped.
            IProgressCallback callback = status as IProgressCallback;
            try
            {
                callback.Begin();
                while (true)
                {
                    callback.SetText(hlaska_progressu);
                    if (callback.IsAborting)
                    {

                        return;
                    }
                    if (th_end)
                    {
                        return;
                    }
                    System.Threading.Thread.Sleep(250);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (callback != null)
                {
                    callback.End();
                }
            }
        }
        #endregion Export XLS SS

        /// <summary>
        /// Metoda pro modifikace CR sestav - vkládání dat, které sestava očekává.
        /// Metědou lze uprvit,co dojce dát do sestavy a nemá to vliv na jiné účely tisku
        /// </summary>
        /// <param name="ds">Upravovaný dataset</param>
        public virtual void UpravCoMuzes(ref DataSet ds)
        {
            // Order matters: PridejDesetinaMista creates the Parametry table with one row when it
            // is missing, and PridejAktualniJazyk writes row 0 without adding a row.
            // PridejAktualniJazyk adds its columns without checking, so this method must run only
            // once per DataSet.
            VlozCisloSestavy();
            PridejDesetinaMista(ref ds, prvekVlastnost);
            PridejAktualniJazyk(ref ds);
            PridejAktualniMenu(ref ds);

            try
            {
                // In developer mode with a dataset name set, data and schema go to a fixed folder;
                // any failure, including a null ds, is swallowed.
                if (JmenoDataSetu != "" && Tools.SdileneObjekty.ModulASPESpravce.developer)
                {
                    ds.WriteXml("c:\\!dataset!\\" + JmenoDataSetu + ".xml", XmlWriteMode.WriteSchema);
                }
            }
            catch { }
        }

        /// <summary>
        /// pokud prvek ektuální, je to tisk pro konkrétní prvek, bude se
        /// lišit počty destinných míst
        /// </summary>
        /// <param name="ds">Upravovaný dataset</param>
        /// <param name="ip">aktualní objekt prvku nad kterým tisk probíhá</param>
        public virtual void PridejDesetinaMista(ref System.Data.DataSet ds, AspeServer.Interface.IPrvek ip)
        {
            // A null DataSet is left alone. The defaults below apply to any element: 2 places for
            // prices, drawdown prices, total and unit prices, 3 for budget and drawdown
            // quantities, and SPP false; a state element can override each one.
            if (ds != null)
            {
                //Hodnoty mají platit pro celý APEs, stav může v objektu_skladba definovat vlsatní, které pak
                //budou využity pro daný stav
                byte des_misto_ceny = 2;
                byte des_misto_mn = 3;
                byte des_misto_mn_spp = 3;
                byte des_misto_cc = 2;
                byte des_misto_jc = 2;

                byte des_misto_cerpani = 2;

                bool SPP = false;

                const string GLOBdesCeny = "GLOBdesCeny";
                const string GLOBdesMnRozpocty = "GLOBdesMnRozpocty";
                const string GLOBdesMnCerpani = "GLOBdesMnCerpani";
                const string GLOBdesCenaCerpani = "GLOBdesCenaCerpani";
                const string GlobdesCenaRozp = "GlobdesCenaRozp";
                const string GlobdesJCRozp = "GlobdesJCRozp";

                System.Data.DataTable paremetyTable;
                // The Parametry table is created or reused, each column is added only when absent,
                // and one row is added to an empty table, so repeated calls on one DataSet
                // overwrite row 0 instead of failing.
                if (!ds.Tables.Contains("Parametry"))
                {
                    paremetyTable = new System.Data.DataTable("Parametry");
                    ds.Tables.Add(paremetyTable);
                }
                else
                {
                    paremetyTable = ds.Tables["Parametry"];
                }
                if (!paremetyTable.Columns.Contains(GLOBdesCeny))
                {
                    paremetyTable.Columns.Add(GLOBdesCeny, typeof(System.Byte));
                }
                if (!paremetyTable.Columns.Contains(GLOBdesMnRozpocty))
                {
                    paremetyTable.Columns.Add(GLOBdesMnRozpocty, typeof(System.Byte));
                }

                if (!paremetyTable.Columns.Contains(GLOBdesMnCerpani))
                {
                    paremetyTable.Columns.Add(GLOBdesMnCerpani, typeof(System.Byte));
                }
                if (!paremetyTable.Columns.Contains(GLOBdesCenaCerpani))
                {
                    paremetyTable.Columns.Add(GLOBdesCenaCerpani, typeof(System.Byte));
                }
                if (!paremetyTable.Columns.Contains(GlobdesCenaRozp))
                {
                    paremetyTable.Columns.Add(GlobdesCenaRozp, typeof(System.Byte));
                }

                if (!paremetyTable.Columns.Contains(GlobdesJCRozp))
                {
                    paremetyTable.Columns.Add(GlobdesJCRozp, typeof(System.Byte));
                }
                if (!paremetyTable.Columns.Contains("SPP"))
                {
                    paremetyTable.Columns.Add("SPP", typeof(bool));
                }
                if (paremetyTable.Rows.Count == 0)
                {
                    paremetyTable.Rows.Add(paremetyTable.NewRow());
                }

                // v aplikačích se mohou nacházet i prázdne vršky stromu v místě, kde se nachází prázdný satv
                if (ip != null)
                {
                    // pokud je ip vršek stromu, pak prochází až narazí na stav
                    for (; ip.Parent != null && ip.TypPrvku != AspeSdilene.Enums.TYP_UZLU.STAV; ip = ip.Parent) ;

                    // The loop above climbs parents until it meets a STAV element or the root;
                    // when the root is not a STAV, this test fails and every default stays.
                    // Example: an item below a state below the root stops at the state.
                    if (ip != null && ip.TypPrvku == AspeSdilene.Enums.TYP_UZLU.STAV)
                    {
                        try
                        {
                            // All seven overridable values are fetched from the state in one call,
                            // and only the first row of the first table is used.
                            var dsTmp = ip.VratVlastnosti(new string[] { "pocet_des_mnoz_pr", "pocet_des_mnoz_pr_cerp", "zaokrou_jc", "pocet_des_celk_oc_pr_cerp", "pocet_des_celk_oc_pr", "pocet_des_jedn_oc_pr", "SPP" });

                            if (dsTmp != null && dsTmp.Tables[0].Rows.Count > 0)
                            {
                                System.Data.DataRow drTmp = dsTmp.Tables[0].Rows[0];

                                // Each value keeps its default when null. The (byte) casts unbox,
                                // so the state's values must be stored as bytes; a failing cast
                                // lands in the catch and keeps what was assigned before it.
                                // Example: pocet_des_mnoz_pr 4 with the rest null sets
                                // GLOBdesMnRozpocty to 4 and leaves the other defaults.
                                des_misto_ceny = (byte)(drTmp["zaokrou_jc"] == DBNull.Value ? des_misto_ceny : drTmp["zaokrou_jc"]);
                                des_misto_mn = (byte)(drTmp["pocet_des_mnoz_pr"] == DBNull.Value ? des_misto_mn : drTmp["pocet_des_mnoz_pr"]);
                                des_misto_mn_spp = (byte)(drTmp["pocet_des_mnoz_pr_cerp"] == DBNull.Value ? des_misto_mn_spp : drTmp["pocet_des_mnoz_pr_cerp"]);
                                des_misto_cerpani = (byte)(drTmp["pocet_des_celk_oc_pr_cerp"] == DBNull.Value ? des_misto_cerpani : drTmp["pocet_des_celk_oc_pr_cerp"]);
                                des_misto_cc = (byte)(drTmp["pocet_des_celk_oc_pr"] == DBNull.Value ? des_misto_cc : drTmp["pocet_des_celk_oc_pr"]);
                                des_misto_jc = (byte)(drTmp["pocet_des_jedn_oc_pr"] == DBNull.Value ? des_misto_jc : drTmp["pocet_des_jedn_oc_pr"]);
                                // SPP is read last, so Convert.ToBoolean failing on a null still
                                // leaves the six decimal counts already read in place.
                                SPP = Convert.ToBoolean(drTmp["SPP"]);
                            }
                        }
                        catch
                        {
                            //pokud nelze už přečíst data, pak se ignoruji
                        }
                    }

                }
                // Row 0 is written on every call, with the defaults when no state was found.
                paremetyTable.Rows[0][GLOBdesCeny] = des_misto_ceny;
                paremetyTable.Rows[0][GLOBdesMnRozpocty] = des_misto_mn;
                paremetyTable.Rows[0][GLOBdesMnCerpani] = des_misto_mn_spp;
                paremetyTable.Rows[0][GLOBdesCenaCerpani] = des_misto_cerpani;
                paremetyTable.Rows[0][GlobdesCenaRozp] = des_misto_cc;
                paremetyTable.Rows[0][GlobdesJCRozp] = des_misto_jc;
                paremetyTable.Rows[0]["SPP"] = SPP;



            }
        }

        /// <summary>
        /// Vlození čísla sestavy na místo define proměnné v CR sestavách
        /// </summary>
        public virtual void VlozCisloSestavy()
        {
            try
            {
                // Wrapped in double quotes so the formula holds a string literal: number 012
                // becomes the formula text "012" including its quotes. An empty or null number
                // leaves the formula unchanged, and a report without a cisloSestavy formula
                // throws, which the catch ignores.
                string cisloSestavy = CisloSestavy;
                if (cisloSestavy != null && cisloSestavy != "")
                {
                    Report.DataDefinition.FormulaFields["cisloSestavy"].Text = "\"" + CisloSestavy + "\"";
                }
            }
            catch { }
        }

        /// <summary>
        /// Vlození aktuálního menu aplikace na místo define proměnné v CR sestavách
        /// </summary>
        public virtual void PridejAktualniMenu(ref System.Data.DataSet ds)
        {
            System.Data.DataTable paremetyTable;
            // The currency text is fetched from the server even when ds is null.
            string menu = Tools.SdileneObjekty.AspeServer.VratMenu();
            if (ds != null)
            {
                // A newly created Parametry table gets one row here; an existing table must
                // already have a row, because row 0 is written below.
                if (!ds.Tables.Contains("Parametry"))
                {
                    paremetyTable = new System.Data.DataTable("Parametry");
                    ds.Tables.Add(paremetyTable);
                    DataRow newrow = paremetyTable.NewRow();
                    paremetyTable.Rows.Add(newrow);
                }
                else
                {
                    paremetyTable = ds.Tables["Parametry"];
                }
                if (!paremetyTable.Columns.Contains("ASPEmena"))
                {
                    paremetyTable.Columns.Add("ASPEmena", typeof(string));
                }
                paremetyTable.Rows[0]["ASPEmena"] = menu;
                // AcceptChanges marks every row of the DataSet as unchanged, not only the
                // Parametry row.
                ds.AcceptChanges();

            }
        }

        /// <summary>
        /// Vlození aktuálního jazyka aplikace na místo define proměnné v CR sestavách
        /// </summary>
        public virtual void PridejAktualniJazyk(ref System.Data.DataSet ds)
        {
            System.Data.DataTable parametryTable;
            string jazyk = Tools.SdileneObjekty.VratAktualniCulture();
            // Three cultures map to short codes; any other culture name passes through unchanged,
            // so de-DE stays de-DE.
            switch (jazyk)
            {
                case "cs-CZ":
                    jazyk = "CZ";
                    break;
                case "sk-SK":
                    jazyk = "SK";
                    break;
                case "en-GB":
                    jazyk = "EN";
                    break;
                default:
                    break;
            }
            if (ds != null)
            {
                // Unlike PridejAktualniMenu, a newly created Parametry table gets no row here, so
                // row 0 must exist already, as after PridejDesetinaMista or PridejAktualniMenu.
                // The columns are added without a check, so a second call on the same DataSet
                // throws DuplicateNameException.
                if (!ds.Tables.Contains("Parametry"))
                {
                    parametryTable = new System.Data.DataTable("Parametry");
                    ds.Tables.Add(parametryTable);
                }
                else
                {
                    parametryTable = ds.Tables["Parametry"];
                }
                parametryTable.Columns.Add("ASPEjazyk", typeof(string));
                parametryTable.Rows[0]["ASPEjazyk"] = jazyk;
                parametryTable.Columns.Add("TiskJazyk", typeof(string));
                // TiskJazyk carries the print language from sJazykTisku, while ASPEjazyk carries
                // the application culture code mapped above.
                parametryTable.Rows[0]["TiskJazyk"] = sJazykTisku;
                ds.AcceptChanges();
            }
        }

        private string getFileName()
        {
            string file = "";

            // Builds the batch file name from the stored base name and suffix, then appends _1, _2
            // and so on until the name is free. Example: base out\rep.pdf with suffix A gives
            // out\rep_A.pdf, or out\rep_A_1.pdf when that file exists.
            string path = hromTiskJmenoSouboru.Replace(System.IO.Path.GetFileName(hromTiskJmenoSouboru), "");
            string name = System.IO.Path.GetFileNameWithoutExtension(hromTiskJmenoSouboru);
            string ext = System.IO.Path.GetExtension(hromTiskJmenoSouboru);

            file = path + name + "_" + hromTiskKonecJmenaSouboru + ext;

            int sequence = 0;
            while (File.Exists(file))
            {
                sequence++;
                file = path + name + "_" + hromTiskKonecJmenaSouboru + "_" + sequence.ToString() + ext;
            }

            return file;
        }

        /// <summary>
        /// vytvoří sestavu a pošle na obrazovku
        /// </summary>
        public virtual void ShowOnScreen()
        {
            // The data is built on the worker thread and prepared by UpravCoMuzes before binding;
            // a worker exception is rethrown to the caller from here.
            System.Data.DataSet ds = null;
            ds = VytvorDataSet_ve_Vlakne_s_ProgressBarem();
            UpravCoMuzes(ref ds);
            if (ds != null)
            {
                // The empty placeholder report, recognised by its ToString text, is not bound to
                // data.
                if (this.Report.ToString() != "QuareNia.CR_cz.CR_Prazdny")
                {
                    if (WriteXMLPath != null && WriteXMLPath != "")
                    {
                        try
                        {
                            // In developer mode the bound DataSet is also written, with schema, to
                            // WriteXMLPath; failures are ignored.
                            if (Tools.SdileneObjekty.ModulASPESpravce.developer)
                                ds.WriteXml(WriteXMLPath, System.Data.XmlWriteMode.WriteSchema);
                        }
                        catch { }
                    }

                    Report.SetDataSource(ds);
                }
                try
                {
                    // A report saved with data is refreshed so the newly set data source is used;
                    // errors here are ignored.
                    if (Report.HasSavedData)
                    {
                        Report.Refresh();
                    }
                }
                catch
                {
                }

                // Without a viewer from the three-argument Tisk a modal preview opens; in hromTisk
                // mode it has no owner form, otherwise the application form owns it.
                if (crvAlt == null)
                {
                    using (frmTiskPreview printView = new frmTiskPreview())
                    {
                        printView.ReportSource = Report;
                        if (hromTisk)
                        {
                            printView.ShowDialog();
                        }
                        else
                        {
                            printView.ShowDialog(Tools.SdileneObjekty.AppForm);
                        }
                    }
                }
                else
                {
                    // The caller's viewer shows the report without blocking, so this method
                    // returns while it is still visible.
                    crvAlt.ReportSource = Report;
                }
            }
            else
            {
                // A null DataSet means there was no data; the message text comes from resources.
                string strok = Tools.Resource.VratString("resource_PS", "strSouborPrazdny");

                //pokud je sestava 078
                if (this.Report.ToString() == "QuareNia.CR_cz.Modul_03_Stavba.CR_KontrolaPRprotiDZ_struct1" ||
                    this.Report.ToString() == "QuareNia.CR_cz.Modul_03_Stavba.CR_KontrolaPRprotiDZ")
                {
                    // For the two report types tested above, the subtitle depends on a column
                    // named TypSestavy, not Typ_sestavy; values outside 1 to 4 add nothing.
                    switch ((int)TabulkaNastaveni.Rows[0]["TypSestavy"])
                    {
                        case 1:
                            strok = string.Format("{0} \n\n Sestava: {1}", strok, Tools.Resource.VratString("resource_PS", "strPRChybejicivPD"));
                            break;
                        case 2:
                            strok = string.Format("{0} \n\n Sestava: {1}", strok, Tools.Resource.VratString("resource_PS", "strPRsrozdilnouMJDZ"));
                            break;
                        case 3:
                            strok = string.Format("{0} \n\n Sestava: {1}", strok, Tools.Resource.VratString("resource_PS", "strPRnazevDZ"));
                            break;
                        case 4:
                            strok = string.Format("{0} \n\n Sestava: {1}", strok, Tools.Resource.VratString("resource_PS", "strPRhmotnostDZ"));
                            break;

                    }
                }

                //Pokud je zobrazena ses024 (Dokončené práce (FA)), pak jen pokud je zadán parametr "Zápis nezpůsobilé položky do RDV"
                if (
                    TabulkaNastaveni != null && (TabulkaNastaveni.Rows[0]["Trida_sestavy"].ToString().Trim() == "AspeClient.MonthlyDrawdownReport") &&
                    ((int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 5) &&
                    !((bool)(TabulkaNastaveni.Rows[0]["cerpat_zapocitatelne"])))
                {
                    // For MonthlyDrawdownReport type 5 without cerpat_zapocitatelne, this fixed
                    // message replaces the generic no-data message.
                    MessageBox.Show("Tisková sestava je pouze pro stavby s rozlišením způsobilých/nezpůsobilých položek.",
                                    "Aldemex", MessageBoxButtons.OK);
                    return;
                }

                MessageBox.Show(strok, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// vytvoří sestavu a pošle na tiskárnu
        /// </summary>
        public virtual void NaTiskarnu()
        {
            try
            {
                // Any error, including a worker exception rethrown by the threaded builder, ends
                // in a message box with the exception text.
                System.Data.DataSet ds = null;
                ds = VytvorDataSet_ve_Vlakne_s_ProgressBarem();
                UpravCoMuzes(ref ds);

                if (ds != null)
                {
                    Report.SetDataSource(ds);
                    if (Report.HasSavedData)
                    {
                        Report.Refresh();
                    }
                    // In hromTisk mode with a stored printer, printing is direct: the stored copy
                    // count, uncollated, pages 0 to 0, which means the whole report.
                    if (hromTisk && !hromTiskPrinterName.Equals(string.Empty))
                    {
                        //Nastavime tiskarnu a tisknem
                        Report.PrintOptions.PrinterName = hromTiskPrinterName;
                        Report.PrintToPrinter(hromTiskCopies, false, 0, 0);
                    }
                    else
                    {
                        System.Windows.Forms.PrintDialog pd = new System.Windows.Forms.PrintDialog();
                        pd.Document = new System.Drawing.Printing.PrintDocument();
                        // Page ranges are offered only outside hromTisk mode, since series
                        // printing reuses the stored settings.
                        pd.AllowSomePages = !hromTisk;
                        pd.ShowHelp = true;

                        if (pd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (hromTisk)
                            {
                                // The first confirmed dialog in hromTisk mode stores printer and
                                // copies, so later reports of the series print without asking.
                                hromTiskPrinterName = pd.PrinterSettings.PrinterName;
                                hromTiskCopies = pd.PrinterSettings.Copies;
                            }

                            // A fresh PrinterSettings takes only printer, copies and page range
                            // from the dialog, with collation off; the Crystal overload prints
                            // with it and default page settings.
                            System.Drawing.Printing.PrinterSettings ps = new System.Drawing.Printing.PrinterSettings();
                            ps.PrinterName = pd.PrinterSettings.PrinterName;
                            ps.Copies = pd.PrinterSettings.Copies;
                            ps.Collate = false;
                            ps.FromPage = pd.PrinterSettings.FromPage;
                            ps.ToPage = pd.PrinterSettings.ToPage;

                            if (hromTisk)
                            {
                                Report.PrintToPrinter(hromTiskCopies, false, 0, 0);
                            }
                            else
                            {
                                Report.PrintToPrinter(ps, new System.Drawing.Printing.PageSettings(), false);
                            }


                        }
                    }
                }
            }
            catch (Exception k)
            {
                MessageBox.Show(k.Message);
            }
        }




        /// <summary>
        /// vytvoří sestavu a uloží do PDF souboru
        /// </summary>
        public virtual void DoPdf()
        {
            // All four file formats share ExportCR and differ only in the Crystal export type and
            // the save-dialog filter.
            ExportCR(ExportFormatType.PortableDocFormat, "Adobe Acrobat files (*.pdf)|*.pdf");
        }

        /// <summary>
        /// vytvoří sestavu a uloží do Microsoft Excel souboru
        /// </summary>
        public virtual void ExportXls()
        {
            ExportCR(ExportFormatType.Excel, "Microsoft Excel files (*.xls)|*.xls");
        }

        /// <summary>
        /// vytvoří sestavu a uloží do Microsoft Word souboru
        /// </summary>
        public virtual void DoDoc()
        {
            ExportCR(ExportFormatType.WordForWindows, "Microsoft Word files (*.doc)|*.doc");
        }

        /// <summary>
        /// vytvoří sestavu a uloží do rich text souboru
        /// </summary>
        public virtual void ExportRtf()
        {
            ExportCR(ExportFormatType.RichText, "Rich text files (*.rtf)|*.rtf");
        }

        /// <summary>
        /// vytvoří sestavu a uloží do HTML souboru
        /// </summary>
        public virtual void ExportHtml(SdileneCtrls.PrintForm.PARAMETRY NastaveniTisku)
        {
            try
            {
                // The fixed local drives are collected for the check in PELDARIATS mode, where
                // saving to a local disk is refused and the dialog is shown again.
                System.IO.DriveInfo[] drivers = System.IO.DriveInfo.GetDrives();
                System.Collections.ArrayList localDisks = new System.Collections.ArrayList();
                foreach (System.IO.DriveInfo item in drivers)
                    if (item.DriveType == System.IO.DriveType.Fixed)
                        localDisks.Add(item.ToString());

                // In hromTisk mode with a stored base name, no dialog appears and the name comes
                // from getFileName.
                if (hromTisk && !hromTiskJmenoSouboru.Equals(string.Empty))
                {
                    tiskniDoHTML(NastaveniTisku, getFileName());

                }
                else
                {
                    // C:\ is suggested as the start folder only when ModulASPESpravce.PELDARIATS
                    // is false.
                    System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                    if (!Tools.SdileneObjekty.ModulASPESpravce.PELDARIATS)
                    {
                        saveFileDialog1.InitialDirectory = "C:\\";
                    }
                    saveFileDialog1.Filter = "HTML files (*.htm)|*.htm";
                    saveFileDialog1.ValidateNames = true;
                    saveFileDialog1.OverwritePrompt = true;
                    saveFileDialog1.AddExtension = true;
                    System.Windows.Forms.DialogResult dr = saveFileDialog1.ShowDialog();
                    if (Tools.SdileneObjekty.ModulASPESpravce.PELDARIATS)
                    {
                        bool vlozit = false;
                        // Example: a chosen path starting with C:\, where C:\ is a fixed drive, is
                        // refused and the dialog reopens, while a network path is accepted. Cancel
                        // at any point leaves dr not OK and ends the loop.
                        while (!vlozit && dr == System.Windows.Forms.DialogResult.OK)
                        {
                            vlozit = true;
                            foreach (Object item in localDisks)
                            {
                                if (saveFileDialog1.FileName.StartsWith(item.ToString()))
                                {
                                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strTSServer"), StringResource.GetString("StrALDEMEX9"), System.Windows.Forms.MessageBoxButtons.OK);
                                    vlozit = false;
                                    break;
                                }
                            }
                            if (!vlozit)
                            {
                                dr = saveFileDialog1.ShowDialog();
                            }
                        }
                    }
                    if (dr.Equals(System.Windows.Forms.DialogResult.OK))
                    {
                        if (hromTisk)
                        {
                            // The first chosen name becomes the stored base for later reports in
                            // the series, and this export already gets the suffixed name.
                            hromTiskJmenoSouboru = saveFileDialog1.FileName;
                            tiskniDoHTML(NastaveniTisku, getFileName());
                        }
                        else
                        {
                            tiskniDoHTML(NastaveniTisku, saveFileDialog1.FileName);
                        }
                    }
                }
            }
            catch
            {
                // Any failure in the dialog or in the export shows the generic export-failed
                // message.
                System.Windows.Forms.MessageBox.Show(Tools.Resource.VratString("resource_PS", "strExportSelhal"), "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }

        }

        private void tiskniDoHTML(SdileneCtrls.PrintForm.PARAMETRY NastaveniTisku, string jmenoSouboru)
        {
            // Unlike the other routes, the HTML export builds its data directly with
            // VytvorDataSet, without the worker thread or UpravCoMuzes, so no Parametry table is
            // added.
            Report.SetDataSource(VytvorDataSet());
            if (Report.HasSavedData)
            {
                Report.Refresh();
            }

            HTMLFormatOptions appOption = new HTMLFormatOptions();
            ExportOptions opt = new ExportOptions();
            DiskFileDestinationOptions diskOpt = new DiskFileDestinationOptions();

            //nastavim format
            appOption.HTMLFileName = jmenoSouboru;
            // PARAMETRY.doJednohoSouboru decides whether pages are separated; the page navigator
            // is always off.
            appOption.HTMLEnableSeparatedPages = NastaveniTisku.doJednohoSouboru;
            appOption.HTMLHasPageNavigator = false;
            this.Report.ExportOptions.FormatOptions = appOption;

            //nastavim disk options 
            diskOpt.DiskFileName = jmenoSouboru;
            this.Report.ExportOptions.DestinationOptions = diskOpt;

            this.Report.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
            this.Report.ExportOptions.ExportFormatType = ExportFormatType.HTML40;
            // Subfolders of the target directory are recorded before the export so that the loop
            // below handles only folders the export created.
            string[] puvodniSlozky = Directory.GetDirectories(jmenoSouboru.Replace(System.IO.Path.GetFileName(jmenoSouboru), string.Empty));
            // exportujem
            this.Report.Export();

            //presunu obrazky z podslozek do images
            string name = System.IO.Path.GetFileName(jmenoSouboru);
            string path = jmenoSouboru.Replace(name, string.Empty);

            string newDir = path + "images";
            // Every subfolder created in the target directory by the export that holds a file
            // with the same name is treated as export output. Its contents are moved, and the
            // subfolder is deleted recursively.
            string[] subdirectoryEntries = Directory.GetDirectories(path);
            for (int i = 0; i < subdirectoryEntries.Length; i++)
            {
                if (Array.IndexOf(puvodniSlozky, subdirectoryEntries[i]) >= 0)
                {
                    continue;
                }
                // GetFiles with the plain file name as pattern finds the exported page of that
                // name; only a folder with exactly one match is processed.
                string[] filenames = System.IO.Directory.GetFiles(subdirectoryEntries[i], name);


                if (filenames.Length == 1)
                {
                    // The page is copied line by line into index_new.htm encoded as UTF-16, which
                    // is then copied over the chosen target, so the final file is UTF-16 whatever
                    // encoding the export used. Both streams are closed before the copy and the
                    // folder delete.
                    System.IO.StreamReader sr = new System.IO.StreamReader(filenames[0]);
                    System.Text.Encoding unicode = System.Text.Encoding.Unicode;
                    System.IO.StreamWriter newFile = new System.IO.StreamWriter(subdirectoryEntries[i] + "\\index_new.htm", false, unicode);
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        newFile.WriteLine(line);
                    }
                    sr.Close();
                    newFile.Close();
                    File.Copy(subdirectoryEntries[i] + "\\index_new.htm", jmenoSouboru, true);

                    // Images from the export's images folder are collected into one images folder
                    // beside the target, overwriting files of the same name, so several exports
                    // into one directory share it.
                    string images = subdirectoryEntries[i] + "\\images";
                    if (System.IO.Directory.Exists(images))
                    {
                        string[] filenamesI = Directory.GetFiles((images), "*.*");

                        if (!System.IO.Directory.Exists(newDir))
                        {
                            System.IO.Directory.CreateDirectory(newDir);
                        }

                        foreach (string file in filenamesI)
                        {
                            File.Copy((file), newDir + "\\" + Path.GetFileName(file), true);
                        }
                    }

                    //zrušim puvodní složku
                    Directory.Delete(subdirectoryEntries[i], true);
                }//konec podminky
            }
            // Series runs stay silent; a single export confirms success.
            if (!hromTisk)
            {
                MessageBox.Show(Tools.Resource.VratString("resource_PS", "strExportUspesny"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// vytvoří sestavu a uloží do souboru zvoleného formátu
        /// </summary>
        private void ExportCR(CrystalDecisions.Shared.ExportFormatType typ, string jakeTypy)
        {
            System.Data.DataSet ds = null;
            // Fixed drives are listed for the same local-disk refusal as in ExportHtml.
            System.IO.DriveInfo[] drivers = System.IO.DriveInfo.GetDrives();
            System.Collections.ArrayList localDisks = new System.Collections.ArrayList();
            foreach (System.IO.DriveInfo item in drivers)
                if (item.DriveType == System.IO.DriveType.Fixed)
                    localDisks.Add(item.ToString());
            // The data comes from the worker thread; a null result leads to the no-data message at
            // the end.
            ds = VytvorDataSet_ve_Vlakne_s_ProgressBarem();
            UpravCoMuzes(ref ds);
            if (ds != null)
            {
                try
                {
                    Report.SetDataSource(ds);
                    if (Report.HasSavedData)
                    {
                        Report.Refresh();
                    }

                    // Two report types, recognised by their ToString text, take their own Excel
                    // routes when XLS is chosen: one fills the invoice template, the other hands
                    // the DataSet and print language to TSRekapitulaceCerpRozpEE. Neither asks for
                    // a file name here.
                    if (Report.ToString().Contains("CR_Fakturace_TORTENIX") && typ == ExportFormatType.Excel)
                    {
                        PrintFakturaTORLADORExcel(ds);
                    }
                    else if (Report.ToString().Contains("CR_Cerpani_Rek_rozpoctu") && typ == ExportFormatType.Excel)
                    {
                        TiskyExcel.MB.TSRekapitulaceCerpRozpEE tsrekap = new TiskyExcel.MB.TSRekapitulaceCerpRozpEE(ds, sJazykTisku);
                    }
                    else if (hromTisk && !hromTiskJmenoSouboru.Equals(string.Empty))
                    {
                        Report.ExportToDisk(typ, getFileName());
                    }
                    else
                    {
                        System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();

                        saveFileDialog1.Filter = jakeTypy;
                        saveFileDialog1.ValidateNames = true;
                        saveFileDialog1.OverwritePrompt = true;
                        saveFileDialog1.AddExtension = true;

                        // The last folder used is read from configuration; a read error leaves it
                        // null.
                        object dir = null;
                        try
                        {
                            dir = Tools.Konfigurace.VratKonfiguraci("TS_saveFileDialog1");
                        }
                        catch (Exception)
                        {
                        }
                        // A stored string becomes the initial folder, and with nothing stored C:\
                        // is used, both only when PELDARIATS is false; a stored value that is not
                        // a string sets no folder.
                        if (dir != null)
                        {
                            if (dir.GetType().Equals(typeof(String)))
                            {
                                if (!Tools.SdileneObjekty.ModulASPESpravce.PELDARIATS)
                                {

                                    saveFileDialog1.InitialDirectory = (String)dir;
                                }
                            }
                        }
                        else
                        {
                            if (!Tools.SdileneObjekty.ModulASPESpravce.PELDARIATS)
                            {
                                saveFileDialog1.InitialDirectory = "C:\\";
                            }
                        }


                        System.Windows.Forms.DialogResult dr = saveFileDialog1.ShowDialog(Tools.SdileneObjekty.AppForm);
                        if (Tools.SdileneObjekty.ModulASPESpravce.PELDARIATS)
                        {
                            bool vlozit = false;
                            // Same refusal loop as in ExportHtml: a name on a fixed local drive
                            // reopens the dialog until another name or Cancel.
                            while (!vlozit && dr.Equals(System.Windows.Forms.DialogResult.OK))
                            {
                                vlozit = true;
                                foreach (Object item in localDisks)
                                {
                                    if (saveFileDialog1.FileName.StartsWith(item.ToString()))
                                    {
                                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strTSServer"), StringResource.GetString("StrALDEMEX9"), System.Windows.Forms.MessageBoxButtons.OK);
                                        vlozit = false;
                                        break;
                                    }
                                }
                                if (!vlozit)
                                {
                                    dr = saveFileDialog1.ShowDialog();
                                }
                            }
                        }
                        if (dr.Equals(System.Windows.Forms.DialogResult.OK))
                        {
                            if (hromTisk)
                            {
                                // As in ExportHtml, the first name chosen in hromTisk mode becomes
                                // the stored base and this export already uses the suffixed name.
                                hromTiskJmenoSouboru = saveFileDialog1.FileName;
                                Report.ExportToDisk(typ, getFileName());
                            }
                            else
                            {
                                Report.ExportToDisk(typ, saveFileDialog1.FileName);
                                System.Windows.Forms.MessageBox.Show(Tools.SdileneObjekty.AppForm, Tools.Resource.VratString("resource_PS", "strExportUspesny"), "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            }
                            try
                            {
                                // The folder of the chosen file is saved as the next dialog's
                                // start folder; write errors are ignored.
                                Tools.Konfigurace.ZapisKonfiguraci("TS_saveFileDialog1", System.IO.Path.GetDirectoryName(saveFileDialog1.FileName), false);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Errors while binding or exporting show the generic failure message.
                    System.Windows.Forms.MessageBox.Show(Tools.Resource.VratString("resource_PS", "strExportSelhal"), "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strProteskSestavNejsoudata"), "Aldemex",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Exportuje data z dataset do templatu excelu pro fakturu
        /// </summary>
        /// <param name="ds">dataset s daty</param>
        private void PrintFakturaTORLADORExcel(System.Data.DataSet ds)
        {
            SpreadsheetInfo.SetLicense("GEMBOX-LICENSE-KEY");

            // The template is embedded in the assembly and copied to a fixed file name in the temp
            // folder so GemBox can load it from disk; GetTempFileName only supplies that folder.
            Stream templatestream = this.GetType().Assembly.GetManifestResourceStream("QuareNia.TiskyExcel.ExcelFakturaTORTENIX.xls");

            var tmppath = System.IO.Path.GetTempFileName();
            tmppath = System.IO.Path.GetDirectoryName(tmppath) + "\\" + "ExcelFakturaTORTENIX.xls";

            FileStream fb = new FileStream(tmppath, FileMode.Create);

            var bytes = new byte[templatestream.Length + 1];
            int numBytesToRead = (int)templatestream.Length;
            int numBytesRead = 0;

            while (numBytesToRead > 0)
            {
                numBytesRead = templatestream.Read(bytes, 0, bytes.Length);
                break;
            }
            fb.Write(bytes, 0, numBytesRead);
            templatestream.Close();
            fb.Flush();
            fb.Close();

            ExcelFile ef = new ExcelFile();
            ef.LoadXls(tmppath, GemBox.Spreadsheet.XlsOptions.None);

            ExcelWorksheet ws = ef.Worksheets.ActiveWorksheet;

            // Zero offsets; every cell address below is relative to them, so the whole layout
            // moves when they change.
            int radek_o = 0;
            int sloupec_o = 0;

            // The header shows 7.1. followed by Typ_sestavy from Parametry; date and time are the
            // current ones in the thread culture's short formats.
            ws.Cells[radek_o + 1, sloupec_o].Value = "7.1." + ds.Tables["Parametry"].Rows[0]["Typ_sestavy"].ToString();
            if (ds.Tables["Zhotovitel_zahlavi"].Rows.Count > 0)
                ws.Cells[radek_o, sloupec_o + 4].Value = ds.Tables["Zhotovitel_zahlavi"].Rows[0]["znacka"];

            ws.Cells[radek_o + 1, sloupec_o + 13].Value = DateTime.Now.ToShortDateString();
            ws.Cells[radek_o + 1, sloupec_o + 16].Value = DateTime.Now.ToShortTimeString();

            // typ_firmy 1 takes the issuer block from the Dodavatel table and any other value from
            // Zhotovitel; the two registry lines are written only in the latter case.
            int typ_firmy = Convert.ToInt32(ds.Tables["Firma"].Rows[0]["typ_firmy"]);
            if ((typ_firmy) == 1)
                ws.Cells[radek_o + 3, sloupec_o + 5].Value = ds.Tables["Dodavatel"].Rows[0]["ico"];
            else
                ws.Cells[radek_o + 3, sloupec_o + 5].Value = ds.Tables["Zhotovitel"].Rows[0]["ico"];
            if ((typ_firmy) == 1)
                ws.Cells[radek_o + 4, sloupec_o + 5].Value = ds.Tables["Dodavatel"].Rows[0]["dic"];
            else
                ws.Cells[radek_o + 4, sloupec_o + 5].Value = ds.Tables["Zhotovitel"].Rows[0]["dic"];
            if ((typ_firmy) == 1)
                ws.Cells[radek_o + 5, sloupec_o].Value = ds.Tables["Dodavatel"].Rows[0]["nazev"];
            else
                ws.Cells[radek_o + 5, sloupec_o].Value = ds.Tables["Zhotovitel"].Rows[0]["nazev"];
            if ((typ_firmy) == 1)
                ws.Cells[radek_o + 6, sloupec_o].Value = ds.Tables["Dodavatel"].Rows[0]["ulice"];
            else
                ws.Cells[radek_o + 6, sloupec_o].Value = ds.Tables["Zhotovitel"].Rows[0]["ulice"];
            if ((typ_firmy) == 1)
                ws.Cells[radek_o + 7, sloupec_o].Value = ds.Tables["Dodavatel"].Rows[0]["psc"].ToString() + ds.Tables["Dodavatel"].Rows[0]["mesto"].ToString();
            else
                ws.Cells[radek_o + 7, sloupec_o].Value = ds.Tables["Zhotovitel"].Rows[0]["psc"].ToString() + ds.Tables["Zhotovitel"].Rows[0]["mesto"].ToString();
            if ((typ_firmy) == 1)
                ws.Cells[radek_o + 10, sloupec_o + 3].Value = ds.Tables["Dodavatel"].Rows[0]["nazev_banky"];
            else
                ws.Cells[radek_o + 10, sloupec_o + 3].Value = ds.Tables["Zhotovitel"].Rows[0]["nazev_banky"];
            if ((typ_firmy) == 1)
                ws.Cells[radek_o + 11, sloupec_o + 3].Value = ds.Tables["Dodavatel"].Rows[0]["ucet"].ToString() + ds.Tables["Dodavatel"].Rows[0]["kod_banky"].ToString();
            else
                ws.Cells[radek_o + 11, sloupec_o + 3].Value = ds.Tables["Zhotovitel"].Rows[0]["ucet"].ToString() + ds.Tables["Zhotovitel"].Rows[0]["kod_banky"].ToString();
            if ((typ_firmy) != 1)
                ws.Cells[radek_o + 12, sloupec_o].Value = ds.Tables["Zhotovitel"].Rows[0]["registr1"];
            if ((typ_firmy) != 1)
                ws.Cells[radek_o + 14, sloupec_o].Value = ds.Tables["Zhotovitel"].Rows[0]["registr2"];


            // Each customer field is written only when not null, so the template cell keeps its
            // content where a value is missing.
            if (ds.Tables["Objednatel"].Rows.Count > 0)
            {
                if (ds.Tables["Objednatel"].Rows[0]["ico"] != DBNull.Value)
                    ws.Cells[radek_o + 3, sloupec_o + 14].Value = ds.Tables["Objednatel"].Rows[0]["ico"];
                if (ds.Tables["Objednatel"].Rows[0]["dic"] != DBNull.Value)
                    ws.Cells[radek_o + 4, sloupec_o + 14].Value = ds.Tables["Objednatel"].Rows[0]["dic"];
                if (ds.Tables["Objednatel"].Rows[0]["nazev"] != DBNull.Value)
                    ws.Cells[radek_o + 5, sloupec_o + 9].Value = ds.Tables["Objednatel"].Rows[0]["nazev"];
                if (ds.Tables["Objednatel"].Rows[0]["ulice"] != DBNull.Value)
                    ws.Cells[radek_o + 6, sloupec_o + 9].Value = ds.Tables["Objednatel"].Rows[0]["ulice"];
                if (ds.Tables["Objednatel"].Rows[0]["psc"] != DBNull.Value)
                    ws.Cells[radek_o + 7, sloupec_o + 9].Value = ds.Tables["Objednatel"].Rows[0]["psc"].ToString() + ds.Tables["Objednatel"].Rows[0]["mesto"].ToString();
                if (ds.Tables["Objednatel"].Rows[0]["nazev_banky"] != DBNull.Value)
                    ws.Cells[radek_o + 10, sloupec_o + 12].Value = ds.Tables["Objednatel"].Rows[0]["nazev_banky"];
                if (ds.Tables["Objednatel"].Rows[0]["ucet"] != DBNull.Value)
                    ws.Cells[radek_o + 11, sloupec_o + 12].Value = ds.Tables["Objednatel"].Rows[0]["ucet"].ToString() + ds.Tables["Objednatel"].Rows[0]["kod_banky"].ToString();
            }


            // The month number becomes a Czech month name for the billing-period cell; a number
            // outside 1 to 12 leaves an empty name. Example: 3 gives Březen, written as Březen, a
            // space and the rok value.
            int mesic = Convert.ToInt32(ds.Tables["Faktura"].Rows[0]["mesic"]);
            string mesic_str = "";

            switch (mesic)
            {
                case 1:
                    mesic_str = "Leden";
                    break;
                case 2:
                    mesic_str = "Únor";
                    break;
                case 3:
                    mesic_str = "Březen";
                    break;
                case 4:
                    mesic_str = "Duben";
                    break;
                case 5:
                    mesic_str = "Květen";
                    break;
                case 6:
                    mesic_str = "Červen";
                    break;
                case 7:
                    mesic_str = "Červenec";
                    break;
                case 8:
                    mesic_str = "Srpen";
                    break;
                case 9:
                    mesic_str = "Září";
                    break;
                case 10:
                    mesic_str = "Říjen";
                    break;
                case 11:
                    mesic_str = "Listopad";
                    break;
                case 12:
                    mesic_str = "Prosinec";
                    break;
            }
            //Fakturace za "měsíc" "rok"	  = Faktura.mesic/rok
            if (ds.Tables["Faktura"].Rows.Count > 0)
            {
                ws.Cells[radek_o + 17, sloupec_o + 3].Value = mesic_str + " " + ds.Tables["Faktura"].Rows[0]["rok"].ToString();
                if (ds.Tables["Faktura"].Rows[0]["splatnost"] != DBNull.Value)
                    ws.Cells[radek_o + 19, sloupec_o + 3].Value = Convert.ToDateTime(ds.Tables["Faktura"].Rows[0]["splatnost"]).ToShortDateString();
                if (ds.Tables["Faktura"].Rows[0]["vystaveni"] != DBNull.Value)
                    ws.Cells[radek_o + 20, sloupec_o + 3].Value = Convert.ToDateTime(ds.Tables["Faktura"].Rows[0]["vystaveni"]).ToShortDateString();
                if (ds.Tables["Faktura"].Rows[0]["zdan_obd"] != DBNull.Value)
                    ws.Cells[radek_o + 21, sloupec_o + 3].Value = Convert.ToDateTime(ds.Tables["Faktura"].Rows[0]["zdan_obd"]).ToShortDateString();
                ws.Cells[radek_o + 18, sloupec_o + 9].Value = ds.Tables["Faktura"].Rows[0]["smlouva"];
                ws.Cells[radek_o + 19, sloupec_o + 9].Value = ds.Tables["Faktura"].Rows[0]["smlouva_objednatel"];
                ws.Cells[radek_o + 21, sloupec_o + 11].Value = ds.Tables["Faktura"].Rows[0]["datum_smlouvy"];

                // Signatory names and functions go to rows 49 and 50 of the first sheet, and the
                // invoice number to row 2.
                ws.Cells[radek_o + 49, sloupec_o + 3].Value = ds.Tables["Faktura"].Rows[0]["za_zhotovitele"];
                ws.Cells[radek_o + 50, sloupec_o + 3].Value = ds.Tables["Faktura"].Rows[0]["fce_zhotovitel"];
                ws.Cells[radek_o + 49, sloupec_o + 12].Value = ds.Tables["Faktura"].Rows[0]["za_objednatele"];
                ws.Cells[radek_o + 50, sloupec_o + 12].Value = ds.Tables["Faktura"].Rows[0]["fce_objednatel"];

                ws.Cells[radek_o + 2, sloupec_o + 14].Value = "č.:" + ds.Tables["Faktura"].Rows[0]["znacka"];
            }
            // Investor and contract lines join code and name with a dash; Zakazka also fills
            // misto_stavby in row 25.
            if (ds.Tables["Investor"].Rows.Count > 0)
                ws.Cells[radek_o + 24, sloupec_o].Value = ds.Tables["Investor"].Rows[0]["znacka"].ToString() + " - " + ds.Tables["Investor"].Rows[0]["nazev"].ToString();
            if (ds.Tables["Zakazka"].Rows.Count > 0)
            {
                ws.Cells[radek_o + 23, sloupec_o + 9].Value = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString() + " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString();
                ws.Cells[radek_o + 25, sloupec_o + 9].Value = ds.Tables["Zakazka"].Rows[0]["misto_stavby"];
            }

            //Objednávka č.: SPP číslo + "položka"
            string SPPtext;
            // Zakazka.spp true labels the order columns SPP, otherwise MTS.
            if (ds.Tables["Zakazka"].Rows.Count > 0 && Convert.ToBoolean(ds.Tables["Zakazka"].Rows[0]["spp"]))
                SPPtext = "SPP";
            else
                SPPtext = "MTS";

            if (ds.Tables["Zakazka"].Rows.Count > 0)
            {
                // The sc. prefix is used when ObjektSkladba_typ_OS is above 0,
                // ObjektSkladba_min_FA_pol_OBJ above 2 and ObjektSkladba equals 1, otherwise obj.
                // Example: 1, 3 and 1 with spp true give sc. SPP.
                if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ObjektSkladba_typ_OS"]) > 0 &&
                    Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ObjektSkladba_min_FA_pol_OBJ"]) > 2 &&
                    Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ObjektSkladba"]) == 1)
                {
                    ws.Cells[radek_o + 27, sloupec_o].Value = "sc. " + SPPtext;
                }
                else
                {
                    ws.Cells[radek_o + 27, sloupec_o].Value = "obj. " + SPPtext;
                }
                if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ObjektSkladba_typ_OS"]) > 0 &&
                    Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ObjektSkladba_min_FA_pol_OBJ"]) > 2 &&
                    Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ObjektSkladba"]) == 1)
                {
                    ws.Cells[radek_o + 27, sloupec_o + 2].Value = "sc. objedn";
                }
                else
                {
                    ws.Cells[radek_o + 27, sloupec_o + 2].Value = "obj. objedn";
                }

            }
            // Keeps the invoice items whose k_etapa equals, after trimming, some object's
            // k_etapa_objektu. An item is added once per matching object row, so two object rows
            // for the same stage add it twice.
            System.Data.DataTable tabFaktuPolObjekty = ds.Tables["Faktura_polozky"].Clone();

            foreach (System.Data.DataRow faktRow in ds.Tables["Faktura_polozky"].Rows)
            {
                foreach (System.Data.DataRow etapa_objektuRow in ds.Tables["Objekty"].Rows)
                {
                    if (faktRow["k_etapa"].ToString().Trim() == etapa_objektuRow["k_etapa_objektu"].ToString().Trim())
                    {
                        tabFaktuPolObjekty.Rows.Add(faktRow.ItemArray);
                    }
                }
            }

            // Rows are merged per k_etapa: the first row stays and later rows add their amount
            // columns to it. Example: two rows with k_etapa 7 and cerpano_zaklad2 100 and 50
            // become one row with 150. The raw k_etapa value is placed in the filter expression,
            // so it must be valid there.
            System.Data.DataTable tabFaktuPolObjektyDistinct = ds.Tables["Faktura_polozky"].Clone();
            foreach (DataRow dr in tabFaktuPolObjekty.Rows)
            {
                System.Data.DataRow[] test = tabFaktuPolObjektyDistinct.Select("k_etapa = " + dr["k_etapa"]);

                if (test.Length != 0)
                {
                    // Sums are stored as text and converted back by each column's type; all other
                    // columns keep the first row's values.
                    test[0]["cerpano_zaklad1"] = (Convert.ToDecimal(dr["cerpano_zaklad1"]) + Convert.ToDecimal(test[0]["cerpano_zaklad1"])).ToString();
                    test[0]["cerpano_zaklad2"] = (Convert.ToDecimal(dr["cerpano_zaklad2"]) + Convert.ToDecimal(test[0]["cerpano_zaklad2"])).ToString();
                    test[0]["cerpano_zaklad3"] = (Convert.ToDecimal(dr["cerpano_zaklad3"]) + Convert.ToDecimal(test[0]["cerpano_zaklad3"])).ToString();
                    test[0]["zaklad3"] = (Convert.ToDecimal(dr["zaklad3"]) + Convert.ToDecimal(test[0]["zaklad3"])).ToString();

                    test[0]["dph1"] = (Convert.ToDecimal(dr["dph1"]) + Convert.ToDecimal(test[0]["dph1"])).ToString();
                    test[0]["dph2"] = (Convert.ToDecimal(dr["dph2"]) + Convert.ToDecimal(test[0]["dph2"])).ToString();
                    test[0]["dph3"] = (Convert.ToDecimal(dr["dph3"]) + Convert.ToDecimal(test[0]["dph3"])).ToString();
                    test[0]["celkem"] = (Convert.ToDecimal(dr["celkem"]) + Convert.ToDecimal(test[0]["celkem"])).ToString();
                }
                else
                {
                    tabFaktuPolObjektyDistinct.Rows.Add(dr.ItemArray);
                }
            }

            System.Data.DataTable tabFaktuPolObjektyRS = ds.Tables["Faktura_polozky"].Clone();
            System.Data.DataTable tabFaktuPolObjektyML = ds.Tables["Faktura_polozky"].Clone();

            // A row goes to the RS list when cerpano_zaklad2 is non-zero and to the ML list when
            // cerpano_zaklad3 is; a row with both lands in both. Convert.ToInt32 rounds first, so
            // a base of 0.4 counts as zero.
            foreach (System.Data.DataRow dr in tabFaktuPolObjektyDistinct.Rows)
            {
                if (dr["cerpano_zaklad2"] != DBNull.Value && Convert.ToInt32(dr["cerpano_zaklad2"]) != 0)
                {
                    tabFaktuPolObjektyRS.Rows.Add(dr.ItemArray);
                }
                if (dr["cerpano_zaklad3"] != DBNull.Value && Convert.ToInt32(dr["cerpano_zaklad3"]) != 0)
                {
                    tabFaktuPolObjektyML.Rows.Add(dr.ItemArray);
                }
            }

            // Page count for the invoice sheets, from the item rows written below, where a merged
            // row with both bases non-zero counts twice. Up to 14 rows fit one
            // sheet. For more, the rows beyond the first 14 are divided by 21, then one page is
            // added, and another is added when the extra rows leave a remainder modulo 21. Example: 20
            // rows gives 6 extra rows, 6/21 = 0, +1 = 1, and 6 % 21 = 6 > 0, so 2 sheets. 35
            // rows gives 21, which is 1, then 2, and 21 % 21 = 0, so 2 sheets. Exactly 14 rows
            // gives 0 extra rows, so it stays at 1 sheet.
            int pocet_radku = tabFaktuPolObjektyRS.Rows.Count + tabFaktuPolObjektyML.Rows.Count;
            int pocet_stran = 1;
            if (pocet_radku > 13)
            {
                int realny_pocet = pocet_radku;
                int pocet_bez_prvni_strany = realny_pocet - 14;
                if (pocet_bez_prvni_strany > 0)
                {
                    pocet_stran = pocet_bez_prvni_strany / 21;
                    pocet_stran += 1;
                    if ((pocet_bez_prvni_strany % 21) > 0)
                    {
                        pocet_stran += 1;
                    }
                }
            }
            if (pocet_stran > 1)
            {
                // Each extra sheet is a copy of the previous one taken before that one is changed,
                // so it carries the header and the totals block. The previous sheet then loses
                // rows 42 to 48 and gets seven copies of row 30, so items can run to row 48 there;
                // only the last sheet keeps the totals.
                for (int novastrana = 1; novastrana < pocet_stran; novastrana++)
                {
                    ef.Worksheets.AddCopy("Faktura str. " + (novastrana + 1), ef.Worksheets[novastrana - 1]);

                    ef.Worksheets[novastrana - 1].Rows[42].Delete();
                    ef.Worksheets[novastrana - 1].Rows[42].Delete();
                    ef.Worksheets[novastrana - 1].Rows[42].Delete();
                    ef.Worksheets[novastrana - 1].Rows[42].Delete();
                    ef.Worksheets[novastrana - 1].Rows[42].Delete();
                    ef.Worksheets[novastrana - 1].Rows[42].Delete();
                    ef.Worksheets[novastrana - 1].Rows[42].Delete();

                    ef.Worksheets[novastrana - 1].Rows[30].InsertCopy(7, ws.Rows[30]);

                }
            }


            var ws1 = ef.Worksheets[0];
            // The first sheet is renamed to match the copies, which are named Faktura str. 2, 3
            // and so on.
            ws1.Name = "Faktura str. 1";

            // Items start at row 28. On sheets before the last, writing moves to the next sheet
            // after row 48; on the last, after row 42, where the totals begin. The page number
            // goes into row 0, column 17 of each sheet that receives an item.
            int radek_p = 28;
            int stranka = 0;
            foreach (System.Data.DataRow dr in tabFaktuPolObjektyRS.Rows)
            {
                ef.Worksheets[stranka].Cells[radek_o + radek_p, sloupec_o + 4].Value = dr["NAZEV_objektu"];
                ef.Worksheets[stranka].Cells.GetSubrangeAbsolute(radek_o + radek_p, sloupec_o + 4, radek_o + radek_p, sloupec_o + 12).Merged = true;
                ef.Worksheets[stranka].Cells[radek_o + radek_p, sloupec_o + 4].Style.WrapText = true;

                ef.Worksheets[stranka].Cells[radek_o + radek_p, sloupec_o].Value = dr["ZNACKA_objektu"];
                ef.Worksheets[stranka].Cells.GetSubrangeAbsolute(radek_o + radek_p, sloupec_o, radek_o + radek_p, sloupec_o + 1).Merged = true;
                ef.Worksheets[stranka].Cells[radek_o + radek_p, sloupec_o + 2].Value = dr["ZNACKA_objektu"];
                ef.Worksheets[stranka].Cells.GetSubrangeAbsolute(radek_o + radek_p, sloupec_o + 2, radek_o + radek_p, sloupec_o + 3).Merged = true;
                // The VAT rate comes from the first Zakazka row: RS rows show sazba2, ML rows
                // sazba3.
                ef.Worksheets[stranka].Cells[radek_o + radek_p, sloupec_o + 13].Value = ds.Tables["Zakazka"].Rows[0]["sazba2"];
                decimal cerpano_zaklad2 = Convert.ToDecimal(dr["cerpano_zaklad2"]);
                // Unless nezaokrouhlovat_dph is true, a base with a fraction is raised to the next
                // half or whole unit: 100.20 gives 100.5, 100.70 gives 101, and 100.00 stays.
                // Floor makes negative amounts move up too: -3.20 gives -3.
                if (!Convert.ToBoolean(ds.Tables["Faktura"].Rows[0]["nezaokrouhlovat_dph"]))
                {
                    decimal x = Math.Floor(cerpano_zaklad2);
                    if (cerpano_zaklad2 != 0 && cerpano_zaklad2 - x != 0)
                    {
                        if (cerpano_zaklad2 - x <= 0.5m) cerpano_zaklad2 = x + 0.5m;
                        else cerpano_zaklad2 = x + 1;
                    }
                }
                ef.Worksheets[stranka].Cells[radek_o + radek_p, sloupec_o + 14].Value = cerpano_zaklad2;
                ef.Worksheets[stranka].Cells.GetSubrangeAbsolute(radek_o + radek_p, sloupec_o + 14, radek_o + radek_p, sloupec_o + 17).Merged = true;
                ef.Worksheets[stranka].Cells[radek_o, sloupec_o + 17].Value = stranka + 1;
                radek_p += 1;
                if ((radek_p > 48) && (stranka != pocet_stran - 1))
                {
                    radek_p = 28;
                    stranka += 1;
                }
                if ((radek_p > 42) && (stranka == pocet_stran - 1))
                {
                    radek_p = 28;
                    stranka += 1;
                }
            }
            // ML rows continue on the sheet and row where the RS rows stopped, with the same
            // wrapping rules.
            foreach (System.Data.DataRow dr in tabFaktuPolObjektyML.Rows)
            {
                ef.Worksheets[stranka].Cells[radek_o + radek_p, sloupec_o + 4].Value = dr["NAZEV_objektu"];
                ef.Worksheets[stranka].Cells.GetSubrangeAbsolute(radek_o + radek_p, sloupec_o + 4, radek_o + radek_p, sloupec_o + 12).Merged = true;
                ef.Worksheets[stranka].Cells[radek_o + radek_p, sloupec_o + 4].Style.WrapText = true;

                ef.Worksheets[stranka].Cells[radek_o + radek_p, sloupec_o].Value = dr["ZNACKA_objektu"];
                ef.Worksheets[stranka].Cells.GetSubrangeAbsolute(radek_o + radek_p, sloupec_o, radek_o + radek_p, sloupec_o + 1).Merged = true;
                ef.Worksheets[stranka].Cells[radek_o + radek_p, sloupec_o + 2].Value = dr["ZNACKA_objektu"];
                ef.Worksheets[stranka].Cells.GetSubrangeAbsolute(radek_o + radek_p, sloupec_o + 2, radek_o + radek_p, sloupec_o + 3).Merged = true;
                ef.Worksheets[stranka].Cells[radek_o + radek_p, sloupec_o + 13].Value = ds.Tables["Zakazka"].Rows[0]["sazba3"];
                decimal cerpano_zaklad3 = Convert.ToDecimal(dr["cerpano_zaklad3"]);
                if (!Convert.ToBoolean(ds.Tables["Faktura"].Rows[0]["nezaokrouhlovat_dph"]))
                {
                    decimal x = Math.Floor(cerpano_zaklad3);
                    if (cerpano_zaklad3 != 0 && cerpano_zaklad3 - x != 0)
                    {
                        if (cerpano_zaklad3 - x <= 0.5m) cerpano_zaklad3 = x + 0.5m;
                        else cerpano_zaklad3 = x + 1;
                    }
                }
                ef.Worksheets[stranka].Cells[radek_o + radek_p, sloupec_o + 14].Value = cerpano_zaklad3;
                ef.Worksheets[stranka].Cells.GetSubrangeAbsolute(radek_o + radek_p, sloupec_o + 14, radek_o + radek_p, sloupec_o + 17).Merged = true;

                ef.Worksheets[stranka].Cells[radek_o, sloupec_o + 17].Value = stranka + 1;
                radek_p += 1;
                if ((radek_p > 48) && (stranka != pocet_stran - 1))
                {
                    radek_p = 28;
                    stranka += 1;
                }
                if ((radek_p > 42) && (stranka == pocet_stran - 1))
                {
                    radek_p = 28;
                    stranka += 1;
                }
            }

            decimal total_2 = 0;
            decimal total_3 = 0;

            // The totals add cerpano_zaklad2 and cerpano_zaklad3 over all invoice items, not only
            // those matched to objects above, and are written on the last sheet.
            foreach (System.Data.DataRow dr in ds.Tables["Faktura_polozky"].Rows)
            {
                total_2 += Convert.ToDecimal(dr["cerpano_zaklad2"]);
                total_3 += Convert.ToDecimal(dr["cerpano_zaklad3"]);
            }
            // Row 42 of the last sheet gets the sum of both bases; rows 43 and 44 get the two
            // rates with a percent sign and the two base totals.
            ef.Worksheets[pocet_stran - 1].Cells[radek_o + 42, sloupec_o + 14].Value = (total_2 + total_3);
            ef.Worksheets[pocet_stran - 1].Cells[radek_o + 43, sloupec_o + 7].Value = ds.Tables["Zakazka"].Rows[0]["sazba2"].ToString() + "%";
            ef.Worksheets[pocet_stran - 1].Cells[radek_o + 44, sloupec_o + 7].Value = ds.Tables["Zakazka"].Rows[0]["sazba3"].ToString() + "%";
            ef.Worksheets[pocet_stran - 1].Cells[radek_o + 43, sloupec_o + 10].Value = total_2;
            ef.Worksheets[pocet_stran - 1].Cells[radek_o + 44, sloupec_o + 10].Value = total_3;
            // VAT amounts come from the Faktura row and are rounded like the item bases; the grand
            // total in row 45 adds the unrounded dph2 and dph3 to zaklad2 and zaklad3.
            if ((ds.Tables["Faktura"].Rows[0]["dph2"] != DBNull.Value) && (ds.Tables["Faktura"].Rows[0]["dph3"] != DBNull.Value))
            {
                decimal radek42 = Convert.ToDecimal(ds.Tables["Faktura"].Rows[0]["dph2"]);
                decimal radek43 = Convert.ToDecimal(ds.Tables["Faktura"].Rows[0]["dph3"]);
                if (!Convert.ToBoolean(ds.Tables["Faktura"].Rows[0]["nezaokrouhlovat_dph"]))
                {
                    decimal w = Math.Floor(radek42);
                    decimal z = Math.Floor(radek43);
                    if (radek42 != 0 && radek42 - w != 0)
                    {
                        if (radek42 - w <= 0.5m) radek42 = w + 0.5m;
                        else radek42 = w + 1;
                    }
                    if (radek43 != 0 && radek43 - z != 0)
                    {
                        if (radek43 - z <= 0.5m) radek43 = z + 0.5m;
                        else radek43 = z + 1;
                    }
                }
                ef.Worksheets[pocet_stran - 1].Cells[radek_o + 43, sloupec_o + 14].Value = radek42;
                ef.Worksheets[pocet_stran - 1].Cells[radek_o + 44, sloupec_o + 14].Value = radek43;
                ef.Worksheets[pocet_stran - 1].Cells[radek_o + 45, sloupec_o + 14].Value = Convert.ToDecimal(ds.Tables["Faktura"].Rows[0]["zaklad2"]) + Convert.ToDecimal(ds.Tables["Faktura"].Rows[0]["dph2"]) + Convert.ToDecimal(ds.Tables["Faktura"].Rows[0]["zaklad3"]) + Convert.ToDecimal(ds.Tables["Faktura"].Rows[0]["dph3"]);
            }
            // pozastavka, zaloha and zbyva are written only when not null.
            if (ds.Tables["Faktura"].Rows[0]["pozastavka"] != DBNull.Value)
            {
                ef.Worksheets[pocet_stran - 1].Cells[radek_o + 46, sloupec_o + 14].Value = ds.Tables["Faktura"].Rows[0]["pozastavka"];
            }
            if (ds.Tables["Faktura"].Rows[0]["zaloha"] != DBNull.Value)
            {
                ef.Worksheets[pocet_stran - 1].Cells[radek_o + 47, sloupec_o + 14].Value = ds.Tables["Faktura"].Rows[0]["zaloha"];
            }
            if (ds.Tables["Faktura"].Rows[0]["zbyva"] != DBNull.Value)
            {
                ef.Worksheets[pocet_stran - 1].Cells[radek_o + 48, sloupec_o + 14].Value = ds.Tables["Faktura"].Rows[0]["zbyva"];
            }

            // A bare file name, so the workbook is saved in the process's current directory and
            // then opened with the program associated with .xls; a failed save or start shows an
            // error message.
            string soubor = "ExcelFakturaTORTENIX.xls";

            try
            {
                ef.SaveXls(soubor);
                System.Diagnostics.Process.Start(soubor);
            }
            catch (Exception)
            {
                MessageBox.Show(StringResource.GetString("strErrPriUlozeniuSouboru"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        #region preklad CR report

        /// <summary>
        /// Loaded on first use by UpdateReportObjectsLocalization and kept for the instance's
        /// lifetime.
        /// </summary>
        private ResourceManager tmpRM = null;

        
        protected string GetTranslatedText(ref System.Resources.ResourceSet rm, string str)
        {
            // Returns null when no spelling variant is found, and callers then keep the original.
            // Leading and trailing spaces and one trailing colon are set aside; the rest is tried
            // as is, first letter upper, first upper and rest lower, all lower, all upper; spaces
            // and colon are then restored. Example: two spaces plus celkem: tries celkem, Celkem,
            // Celkem, celkem, CELKEM, and a found text comes back with two leading spaces and a
            // colon.
            if (str == null || str == "")
                return str;

            //nejdrive zjistit pocet mezer na zacatku a na konci
            int pocetMezerZacatek = 0;
            for (int index = 0; index < str.Length; index++)
            {
                if (str[index] == ' ')
                {
                    pocetMezerZacatek++;
                }
                else
                    break;
            }

            int pocetMezerKonec = 0;
            for (int index = str.Length - 1; index >= 0; index--)
            {
                if (str[index] == ' ')
                {
                    pocetMezerKonec++;
                }
                else
                    break;
            }

            //otrimuj na obou stranach
            string originalText = str.Trim();

            // Trim also strips tabs and line breaks, which the counts above ignore, so they are
            // lost in a translated result. A text of spaces only is returned unchanged.
            if (originalText == "")
                return str;

            bool dvojtecka = false;
            if (originalText[originalText.Length - 1] == ':')
            {
                dvojtecka = true;
                originalText = originalText.Substring(0, originalText.Length - 1);
            }

            // A lone colon, with or without spaces, is returned unchanged.
            if (originalText == "")
                return str;

            //najde preklad
            string translatedText = rm.GetObject(originalText) as string;

            if (translatedText == null)
            {
                // For a one-letter text the Substring tail is empty, so these variants still work.
                translatedText = originalText.Substring(0, 1).ToUpper() + originalText.Substring(1, originalText.Length - 1);
                translatedText = rm.GetObject(translatedText) as string;
            }

            if (translatedText == null)
            {
                translatedText = originalText.Substring(0, 1).ToUpper() + originalText.Substring(1, originalText.Length - 1).ToLower();
                translatedText = rm.GetObject(translatedText) as string;
            }

            if (translatedText == null)
            {
                translatedText = originalText.ToLower();
                translatedText = rm.GetObject(translatedText) as string;
            }

            if (translatedText == null)
            {
                translatedText = originalText.ToUpper();
                translatedText = rm.GetObject(translatedText) as string;
            }


            if (translatedText != null)
            {
                string pocetMezerBuffer = "";
                for (int index = 0; index < pocetMezerZacatek; index++)
                {
                    pocetMezerBuffer += " ";
                }

                translatedText = pocetMezerBuffer + translatedText;

                if (dvojtecka)
                    translatedText += ":";

                for (int index = 0; index < pocetMezerKonec; index++)
                {
                    translatedText += " ";
                }
            }

            return translatedText;
        }


        protected virtual void UpdateReportObjectsLocalization()
        {
            // The resource base name is the assembly name followed by .reporty.
            string assemblyName = "AspeClientResource";

            if (tmpRM == null)
            {
                System.Reflection.Assembly asm = System.Reflection.Assembly.Load(assemblyName);
                tmpRM = new ResourceManager(assemblyName + ".reporty", asm);
            }

            System.Resources.ResourceSet rm = null;
            // The set for sJazykTisku also falls back through parent cultures; when that yields
            // nothing, or no print language is set, the invariant set is used. Tisk's Excel
            // branches run before Tisk assigns sJazykTisku, so on a new instance they translate
            // with the invariant set.
            if (sJazykTisku != null)
                rm = tmpRM.GetResourceSet(new System.Globalization.CultureInfo(sJazykTisku), true, true);
            if (rm == null)
                rm = tmpRM.GetResourceSet(new System.Globalization.CultureInfo("", true), true, false);

            // Every section is walked: a subreport object gets its text objects and formula
            // literals translated, and a text object of the main report gets its text translated.
            // A null translation keeps the old text.
            for (int i = 0; i < Report.ReportDefinition.Sections.Count; i++)
            {
                for (int j = 0; j < Report.ReportDefinition.Sections[i].ReportObjects.Count; j++)
                {
                    if (Report.ReportDefinition.Sections[i].ReportObjects[j].Kind == CrystalDecisions.Shared.ReportObjectKind.SubreportObject)
                    {
                        SubreportObject SRO = (SubreportObject)Report.ReportDefinition.Sections[i].ReportObjects[j];
                        ReportDocument SubReport = SRO.OpenSubreport(SRO.SubreportName);

                        for (int s = 0; s < SubReport.ReportDefinition.Sections.Count; s++)
                        {
                            for (int r = 0; r < SubReport.ReportDefinition.Sections[s].ReportObjects.Count; r++)
                            {
                                if (SubReport.ReportDefinition.Sections[s].ReportObjects[r].Kind == CrystalDecisions.Shared.ReportObjectKind.TextObject)
                                {
                                    TextObject to = (TextObject)SubReport.ReportDefinition.Sections[s].ReportObjects[r];
                                    string newText = GetTranslatedText(ref rm, to.Text);
                                    if (newText != null) to.Text = newText;
                                }
                            }
                        }
                        for (int u = 0; u < SubReport.DataDefinition.FormulaFields.Count; u++)
                        {
                            string formula = SubReport.DataDefinition.FormulaFields[u].Text;

                            // Formula text is scanned for double-quoted literals: characters
                            // outside quotes are copied, those inside are collected, and at the
                            // closing quote the collected text is translated and written back in
                            // quotes. Example: if {x} > 0 then "celkem" else "" keeps the code and
                            // replaces only celkem when a translation exists. Single-quoted
                            // literals are copied untouched.
                            bool text = false;
                            string textik = "";
                            string newFormula = "";
                            for (int k = 0; k < formula.Length; k++)
                            {
                                if (formula[k] != '"')
                                {
                                    if (!text)
                                        newFormula += formula.Substring(k, 1);
                                    else
                                        textik += formula.Substring(k, 1);
                                }
                                else
                                {
                                    text = !text;

                                    if (!text)
                                    {
                                        string newTextik = GetTranslatedText(ref rm, textik);
                                        if (newTextik == null)
                                            newTextik = textik;

                                        newFormula += "\"" + newTextik + "\"";
                                        textik = "";
                                    }
                                }
                            }
                            SubReport.DataDefinition.FormulaFields[u].Text = newFormula;
                        }
                    }

                    if (Report.ReportDefinition.Sections[i].ReportObjects[j].Kind == CrystalDecisions.Shared.ReportObjectKind.TextObject)
                    {
                        TextObject to = (TextObject)Report.ReportDefinition.Sections[i].ReportObjects[j];
                        string newText = GetTranslatedText(ref rm, to.Text);
                        if (newText != null) to.Text = newText;
                    }
                }
            }


            //projit podminkove formule v hlavni sestave
            for (int u = 0; u < Report.DataDefinition.FormulaFields.Count; u++)
            {
                // The main report's formulas get the same literal translation; null formulas are
                // skipped.
                string formula = Report.DataDefinition.FormulaFields[u].Text;
                bool text = false;
                string textik = "";
                string newFormula = "";
                if (formula != null)
                {
                    for (int k = 0; k < formula.Length; k++)
                    {
                        if (formula[k] != '"')
                        {
                            if (!text)
                                newFormula += formula.Substring(k, 1);
                            else
                                textik += formula.Substring(k, 1);
                        }
                        if (formula[k] == '"')
                        {
                            text = !text;

                            if (!text)
                            {
                                string newTextik = GetTranslatedText(ref rm, textik);
                                if (newTextik == null)
                                    newTextik = textik;

                                newFormula += "\"" + newTextik + "\"";
                                textik = "";
                            }
                        }
                    }
                    Report.DataDefinition.FormulaFields[u].Text = newFormula;
                }
            }
        }
        #endregion preklad CR report


        #region stavovy kod
        /// <summary>
        /// Progress text shown by both polling loops.
        /// </summary>
        private string hlaska_progressu;

        /// <summary>
        /// Exception reported by the worker. It is rethrown only when the state is 4, and the state
        /// is reset at the start of each run while this field is not.
        /// </summary>
        private AspeSdilene.AspeException _exception;

        #region Members

        /// <summary>
        /// 0) inicializace / 1) init vlakna / 2) start / 3) OK / 4) chyba aplikace  (Nedefinovany)
        /// </summary>
        private int x_stav_zpracovani;

        /// <summary>
        /// Result of the last worker run, returned by VytvorDataSet_ve_Vlakne_s_ProgressBarem.
        /// </summary>
        private System.Data.DataSet ds_vlakno = null;

        #endregion Members

        /// <summary>
        /// Metoda reagujici na ukončení vlákna s operací (nastavení statusu proměnné).
        /// </summary>
        /// <param name="stav"> Stav operace, po které je visán event převedeno na typ aplikační výjimky
        /// Otestováním na null se zjistí, že operace proběhla bez chyby.</param>
        private void operaceHotova(object stav)
        {
            // Only a AldemexException sets the error state. Any other status leaves the state
            // unchanged, so the progress loop waits for state 3.
            if (stav != null && stav is AspeSdilene.AspeException)
            {

                _exception = stav as AspeSdilene.AspeException;
                x_stav_zpracovani = 4;
            }
        }
        #endregion stavovy kod

        #region MetodyProgresSdataVypoctu


        /// <summary>
        /// Vytvoří DataSet sestavy ve vlákně, během výpočtu zobrazuje okno s průběhem
        /// </summary>
        /// <returns>DataSet</returns>
        private System.Data.DataSet VytvorDataSet_ve_Vlakne_s_ProgressBarem()
        {
            // Captures the calling thread's CallContext value so the worker can restore it.
            object o = CallContext.GetData("ALDEMEX");
            x_stav_zpracovani = 0;
            ObecnyThread OT = new ObecnyThread(o);
            if (x_stav_zpracovani != 3)
            {
                // State 1 is set before the thread starts; the worker computes only when it sees
                // 1, sets 2 while working and 3 when done.
                x_stav_zpracovani = 1;
                OT.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(proved_vypocty_a_napln_DS);
                OT.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(operaceHotova);
            }
            new Thread(new ThreadStart(OT.Starter)).Start();


            // The modal progress window blocks this thread; vlakno_test_progress ends it when the
            // state reaches 3 or 4 or the user aborts.
            ProgressWindow pw = new ProgressWindow();
            hlaska_progressu = StringResource.GetString("strAllSestavyprogresStart");
            pw.InfiniteMode = true;
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(vlakno_test_progress), pw);
            pw.ShowDialog();

            // A worker failure reported as state 4 is rethrown here, so callers such as NaTiskarnu
            // handle it on the UI thread.
            if (_exception != null && x_stav_zpracovani == 4)
            {
                throw _exception;
            }
            return ds_vlakno;
        }

        /// <summary>
        /// Metoda volaná ve vlákně, provede výpočet a naplní DataSet sestavy.
        /// </summary>
        private void proved_vypocty_a_napln_DS(object context, object status)
        {
            // Runs on the worker thread. The culture is set again because the culture assigned in
            // Tisk belongs to the calling thread.
            CallContext.SetData("ALDEMEX", context);
            if (x_stav_zpracovani == 1)
            {
                x_stav_zpracovani = 2;
                string test = Tools.SdileneObjekty.VratAktualniCulture();
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(test);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(test);
                ds_vlakno = VytvorDataSet();
                x_stav_zpracovani = 3;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        private void vlakno_test_progress(object status)
        {
            // Same polling as DoSomeWork, but it stops at state 3 or 4 instead of on th_end.
            IProgressCallback pc = status as IProgressCallback;
            try
            {
                pc.Begin();
                while (true)
                {
                    pc.SetText(hlaska_progressu); //Zprava v progress barickovem okně:hlaska_progressu
                    if (pc.IsAborting)
                    {
                        //Pokud uživatel přeruší - je nastaven stav ukončení operace
                        return;
                    }
                    if (x_stav_zpracovani == 3)
                    {
                        return;
                    }
                    if (x_stav_zpracovani == 4)
                    {
                        return;
                    }
                    System.Threading.Thread.Sleep(250);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (pc != null)
                {
                    pc.End(); //ukonceni vlakna- ukončení běhu kodu obsluhy progresu.
                }
            }
        }
        #endregion MetodyProgresSdataVypoctu
    }
}
