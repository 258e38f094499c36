/*
 * Prepares enrollment protocol 1.12 for a contract. The settings control is created once without
 * arguments. VytvorDataSet resolves the contract from the stored element, sends only its KodVety
 * to the server and attaches the settings table to the result. Report never creates a Crystal
 * report and only names the data set while none is assigned.
 */
using System.Windows.Forms;
using System.Data;
using AspeClient.Tools;

namespace AspeClient
{
    class ProjectEnrollmentReport : ReportBase
    {
        /// <summary>
        ///1.12 - Zarazovaci protokol
        /// </summary>
        private string _cisloSestavy = "";

        private AspeServer.Interface.IVarianta varianta;
        private WpfAspeControls.GanttChart.Node uzel;
        public ProjectEnrollmentReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.F_X_1_12;//1.12
            prvekVlastnost = vstPrvek;

            this.CisloSestavy = cislo;
        }
       
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {

                // Created on the first read and reused afterwards.
                if (this._zalozka == null)
                    this._zalozka = new zalozkaParametry.Modul_01_ASPE.ucZarazeniStavby();

                return _zalozka;
            }

        }

        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {                if (_report == null) 
      this.JmenoDataSetu = "Zarazovaci Protokol";
  
                // _report is not assigned here, so the getter returns whatever the base class
                // holds.
                return this._report;
            }
        }
        public override string CisloSestavy
        {
            get
            {
                return "1.12";
            }
            set
            {
              _cisloSestavy  =value;
            }
        }
     public override  System.Data.DataSet VytvorDataSet()
        {
            DataSet ds = null;
            object[] pole = new object[1];
            

            if (this.TabulkaNastaveni != null)
            {
                // Steps up only one level, so the element must be a Zakazka or a direct child of
                // one for the cast to succeed. The prvekVlastnost field itself is overwritten.
                if (prvekVlastnost.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Zakazka)
                {
                    prvekVlastnost = prvekVlastnost.Parent;
                }

                // The server receives only the contract's KodVety.
                pole[0] =((AspeServer.Interface.IZakazka)prvekVlastnost).KodVety;

                ds = (DataSet)SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.F_X_1_12, pole);

                if (this.TabulkaNastaveni != null && ds != null && ds.Tables.Count > 0)
                {
                    // Adds the settings table itself; a DataTable can belong to only one DataSet.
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
