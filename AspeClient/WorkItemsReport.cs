/*
 * Builds the EV_Nekolikalisty_tab_UMG print for a variant. The data set comes from the server with
 * the variant's KodVety as the only input, and the report is an empty CR_Prazdny under the
 * TM_PolozkyCinnosti data set name. The ZalozkaNastaveniSestavy getter creates no control.
 */
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;

namespace AspeClient
{
    class WorkItemsReport : ReportBase
    {

        public WorkItemsReport(string cislo, WpfAspeControls.GanttChart.Node _uzel, IVarianta _varianta)
        {

            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.EV_Nekolikalisty_tab_UMG;
            this.varianta = _varianta;
            this.uzel = _uzel;
            this.CisloSestavy = cislo;

        }

        string _cisloSestavy = "";

        IVarianta varianta;
        WpfAspeControls.GanttChart.Node uzel;

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    // Nothing is built here; the getter returns _zalozka as it already is.
                    _zalozka = null;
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
                    JmenoDataSetu = "TM_PolozkyCinnosti";
                    _report = new AspeClient.CR_cz.CR_Prazdny();

                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            // Always returns "9.4"; the constructor's value is only stored in _cisloSestavy.
            get { return "9.4"; }
            set { _cisloSestavy = value; }
        }



        public override DataSet VytvorDataSet()
        {
            DataSet _data = null;
            object[] vst = new object[1];
            if (this.TabulkaNastaveni != null)
            {
                // Only the variant's KodVety goes to the server; neither uzel nor the contents of
                // TabulkaNastaveni enter the request.
                vst[0] = ((IRstrom)varianta).KodVety;
                _data = ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.EV_Nekolikalisty_tab_UMG, vst);
                if (this.TabulkaNastaveni != null && _data != null && _data.Tables.Count > 0)
                {
                    // TabulkaNastaveni itself is added, so afterwards it belongs to this DataSet
                    // and cannot be added to another DataSet.
                    _data.Tables.Add(TabulkaNastaveni);
                    _data.AcceptChanges();
                    return _data;
                }
                else
                {
                    _data = null;
                    return _data;
                }
            }
            else
            {
                _data = null;
                return _data;
            }
        }
    }
}
