/*
 * Defines three report classes on ReportBase that show the data the server returns for the
 * selected element. Each class creates its settings tab control and its Crystal Reports object
 * only on first access and caches them. VytvorDataSet sends ModulASPESpravce.Tisk a positional
 * object array: the change-history report sends just the element, and the two recapitulation
 * reports also send values from the first settings row. If data comes back, the settings table is
 * added to the returned DataSet and changes are accepted. A null result or any exception from the
 * call gives null. JmenoDataSetu is set only by the Report getter, so it stays unset until Report
 * has been read.
 */
using System;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.Tools;

using System.Data;

using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient
{
    /// <summary>
    /// History of changes for the selected element. The settings tab takes no input, and the server
    /// builds the data from the element alone.
    /// </summary>
    class CefChangeHistoryReport : ReportBase
    {
        /// <summary>
        /// Sets the report name, the element and the number. Field initializers run before the
        /// constructor body, so the value stored through CisloSestavy replaces the empty default of
        /// _cisloSestavy.
        /// </summary>
        public CefChangeHistoryReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.C_EVIDENCE_FAKTURACE;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }
        private string _cisloSestavy = "";

        /// <summary>
        /// Creates the history-of-changes settings control on the first read and then returns the
        /// same cached instance from _zalozka.
        /// </summary>
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new AspeClient.zalozkaParametry.ucCEFHistorieZmen();
                }
                return _zalozka;
            }
        }
        /// <summary>
        /// The report object and JmenoDataSetu are both assigned here, once, when _report is still
        /// null; later reads return the cached report without touching the name.
        /// </summary>
        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    
                               
                    _report = new CR_cz.Modul_03_Stavba.CR_CEF_HistorieZmen();
                    JmenoDataSetu = "CEFHistorieZmen";                   
                }
                return _report;
            }
        }
        public override string CisloSestavy
        {
            get { return _cisloSestavy; }
            set { _cisloSestavy = value; }
        }


        /// <summary>
        /// Returns null when TabulkaNastaveni is null, so a settings table must exist even though
        /// none of its values go to the server.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet ds = null;
            // Only the element is set; the second slot is passed to the server as null.
            object[] param = new object[2];

            
            param[0] = prvekVlastnost;
            
            // vytvorim dataset            
            if (TabulkaNastaveni != null)
            {
               
                try
                {
                    // Any exception from the server call returns null, the same result as no data.
                    ds = ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.C_EVIDENCE_FAKTURACE, param);
                    if (TabulkaNastaveni != null)
                    {
                        if (ds != null)
                        {
                            // The settings table is attached so the report can read the settings
                            // next to the server data.
                            ds.Tables.Add(TabulkaNastaveni);
                            // Marks every row in the combined DataSet, including the attached
                            // settings rows, as Unchanged.
                            ds.AcceptChanges();
                        }
                        else
                        {
                            // A null answer from the server goes straight back to the caller, and
                            // no settings table is attached.
                            ds = null;
                            return ds;
                        }

                    }
                    else
                    {
                        ds = null;
                        return ds;
                    }
                }
                catch (Exception)
                {
                    // This also covers Tables.Add: a DataTable can belong to only one DataSet, so
                    // if TabulkaNastaveni is already in another one, Add throws and null is
                    // returned.
                    return null;
                }
                return ds;
            }
            else
            {
                return null;
            }
        }
    }
    /// <summary>
    /// Recapitulation printed through the empty report template; its content comes from the dataset
    /// named below.
    /// </summary>
    class RecapitulationReport : ReportBase
    {
        /// <summary>
        /// Same setup as the change-history report, apart from the report name and the settings
        /// control.
        /// </summary>
        public RecapitulationReport(string cislo, IPrvek vstPrvek)
        {
            
            // This name is shared with HealthInsuranceRecapitulationReport.
            Jmeno = TISK_TYP_SESTAVY.C_EVIDENCE_FAKTURACE_ZALOHOVE;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }
        private string _cisloSestavy = "";

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    // Creates the recapitulation settings control once and caches it in _zalozka.
                    _zalozka = new AspeClient.SdileneCtrls.ucRekapitulaceDod();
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
                    // The report uses the empty template, so what is printed depends on the
                    // dataset named on the next line.
                    _report = new CR_cz.CR_Prazdny();
                    JmenoDataSetu = "REkapitulaceZmne";
                }
                return _report;
            }
        }
        public override string CisloSestavy
        {
            get { return _cisloSestavy; }
            set { _cisloSestavy = value; }
        }


        /// <summary>
        /// The first settings row must have the columns TiskSchvalene, ZObdobi, Od, Do and
        /// Kod_dodatku. Reading them happens before the try block, so a missing column throws to
        /// the caller instead of returning null.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet ds = null;
            object[] param = new object[6];


            // Without a settings row there is nothing to pass, so no dataset is built.
            if (TabulkaNastaveni == null || TabulkaNastaveni.Rows.Count == 0)
                return null;
            // Slot 0 is always the element, and the settings values follow it in slots 1 to 5.
            param[0] = prvekVlastnost;
            // Positional order must match what the server expects for
            // C_EVIDENCE_FAKTURACE_ZALOHOVE.
            param[1] = TabulkaNastaveni.Rows[0]["TiskSchvalene"];
            param[2] = TabulkaNastaveni.Rows[0]["ZObdobi"];
            param[3] = TabulkaNastaveni.Rows[0]["Od"];
            param[4] = TabulkaNastaveni.Rows[0]["Do"];
            param[5] = TabulkaNastaveni.Rows[0]["Kod_dodatku"];

            // vytvorim dataset            
            if (TabulkaNastaveni != null)
            {

                try
                {
                    // The six-item array is sent under the prepayment billing type, and the result
                    // is handled the same way as in the change-history report.
                    ds = ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.C_EVIDENCE_FAKTURACE_ZALOHOVE, param);
                    if (TabulkaNastaveni != null)
                    {
                        if (ds != null)
                        {
                            // The settings table goes into the returned DataSet next to the server
                            // tables, so the report can read both.
                            ds.Tables.Add(TabulkaNastaveni);
                            ds.AcceptChanges();
                        }
                        else
                        {
                            ds = null;
                            return ds;
                        }

                    }
                    else
                    {
                        ds = null;
                        return ds;
                    }
                }
                catch (Exception)
                {
                    return null;
                }
                return ds;
            }
            else
            {
                return null;
            }
        }
    }
    /// <summary>
    /// Same as RecapitulationReport plus the TiskCerpanych setting, with its own settings tab and
    /// dataset name.
    /// </summary>
    class HealthInsuranceRecapitulationReport : ReportBase
    {
        /// <summary>
        /// Besides the report name, the constructor stores the element and the number in the same
        /// way as the other two reports.
        /// </summary>
        public HealthInsuranceRecapitulationReport(string cislo, IPrvek vstPrvek)
        {
            // The name matches RecapitulationReport, but the data comes from
            // C_EVIDENCE_FAKTURACE_ZALOH_ZAP.
            Jmeno = TISK_TYP_SESTAVY.C_EVIDENCE_FAKTURACE_ZALOHOVE;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }
        private string _cisloSestavy = "";

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    // This report has its own settings control, which has to supply the
                    // TiskCerpanych column read in VytvorDataSet.
                    _zalozka = new AspeClient.SdileneCtrls.ucRekapitulaceDodZP();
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
                    _report = new CR_cz.CR_Prazdny();
                    // The dataset name is different from RecapitulationReport's, although both use
                    // the same empty template.
                    JmenoDataSetu = "RekapitulaceZBVZP";
                }
                return _report;
            }
        }
        public override string CisloSestavy
        {
            get { return _cisloSestavy; }
            set { _cisloSestavy = value; }
        }


        /// <summary>
        /// Needs the same five columns as RecapitulationReport plus TiskCerpanych, all taken from
        /// the first settings row before the try block.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet ds = null;
            object[] param = new object[7];


            // Without a settings row there is nothing to pass, so no dataset is built.
            if (TabulkaNastaveni == null || TabulkaNastaveni.Rows.Count == 0)
                return null;
            param[0] = prvekVlastnost;
            param[1] = TabulkaNastaveni.Rows[0]["TiskSchvalene"];
            param[2] = TabulkaNastaveni.Rows[0]["ZObdobi"];
            param[3] = TabulkaNastaveni.Rows[0]["Od"];
            param[4] = TabulkaNastaveni.Rows[0]["Do"];
            param[5] = TabulkaNastaveni.Rows[0]["Kod_dodatku"];
            // Seventh positional parameter, present only for this report type.
            param[6] = TabulkaNastaveni.Rows[0]["TiskCerpanych"];

            // vytvorim dataset            
            if (TabulkaNastaveni != null)
            {

                try
                {
                    // The seven values go to the server under C_EVIDENCE_FAKTURACE_ZALOH_ZAP, not
                    // the type stored in Jmeno.
                    ds = ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.C_EVIDENCE_FAKTURACE_ZALOH_ZAP, param);
                    if (TabulkaNastaveni != null)
                    {
                        if (ds != null)
                        {
                            ds.Tables.Add(TabulkaNastaveni);
                            // As in the other reports, every row is accepted after the settings
                            // table is added.
                            ds.AcceptChanges();
                        }
                        else
                        {
                            ds = null;
                            return ds;
                        }

                    }
                    else
                    {
                        ds = null;
                        return ds;
                    }
                }
                catch (Exception)
                {
                    // Any failure in the server call or in attaching the table gives the same null
                    // as an empty result.
                    return null;
                }
                return ds;
            }
            else
            {
                return null;
            }
        }
    }
}
