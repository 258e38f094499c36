/*
 * Produces report 9.1 for a node of a Gantt chart within a variant. The settings control is built
 * once from that node and variant. VytvorDataSet sends the first row of the control's parameters
 * to the server and attaches the settings table to the result. Report never creates a Crystal
 * report itself; it only sets the data set name while none is assigned.
 */
using System.Windows.Forms;
using System.Data;
using AspeClient.Tools;

namespace AspeClient
{
    class CostPlanByPeriodReport : ReportBase
    {
        /// <summary>
        ///9.1 - Plan nakladu
        /// </summary>
        private string _cisloSestavy = "";

        private AspeServer.Interface.IVarianta varianta;
        private WpfAspeControls.GanttChart.Node uzel;
        public CostPlanByPeriodReport(string cislo, WpfAspeControls.GanttChart.Node _uzel, AspeServer.Interface.IVarianta _varianta)
        {
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.F_X_9_1;
            this.varianta = _varianta;
            this.uzel = _uzel;

            this.CisloSestavy = cislo;
        }
       
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {

                // Built on the first read and reused afterwards.
                if (this._zalozka == null)
                    this._zalozka = new zalozkaParametry.ucPlanNakladuVObdobi(uzel, varianta);

                return _zalozka;
            }

        }

        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {                if (_report == null) 
      this.JmenoDataSetu = "PLAN_NAKLADU_TM";
  
                return this._report;
            }
        }
        public override string CisloSestavy
        {
            get
            {
                return "9.1";
            }
            set
            {
              _cisloSestavy  =value;
            }
        }
     public override  System.Data.DataSet VytvorDataSet()
        {
            DataSet ds = null;
            object[] pole = new object[4];

            if (this.TabulkaNastaveni != null)
            {

                // Requires ZalozkaNastaveniSestavy to have been read first; otherwise _zalozka is
                // null and this line throws NullReferenceException.
                pole = (this._zalozka as AspeClient.zalozkaParametry.ucPlanNakladuVObdobi).DejParametry().Rows[0].ItemArray;

                ds = (DataSet)SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.F_X_9_1, pole);

                if (this.TabulkaNastaveni != null && ds != null && ds.Tables.Count > 0)
                {
                    // The settings table itself is added, not a copy. A DataTable can belong to
                    // only one DataSet, so after this it belongs to ds.
                    ds.Tables.Add(this.TabulkaNastaveni);
                    ds.AcceptChanges();
                    return ds;
                }
                else
                    return null;
            }  
            else
            {
                ds = null; 
                return ds;
            }
        }
    }
}
