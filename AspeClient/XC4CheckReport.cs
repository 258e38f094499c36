/*
 * Runs the server's TISK_KontrolaXC4 check for the element and pairs the result with the
 * CR_KontrolaXC4_XDC report. The report number is the fixed base 3.20 followed by the Typ_sestavy
 * setting.
 */
using AspeServer.Interface;
using System.Data;
using AspeClient.Tools;
using System.Windows.Forms;
using AspeClient.zalozkaParametry.Modul_03_Stavba;
using AspeClient.CR_cz.Modul_03_Stavba; 


namespace AspeClient
{
    //Kontroly XML
    class XC4CheckReport : ReportBase
    {
        /// <summary>
        /// The cislo argument is ignored, and the base number is fixed at 3.20.
        /// </summary>
        public XC4CheckReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.TISK_KontrolaXC4;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = "3.20";
        }

        public void ClearReport()
        {
            if (_report == null)
            {
                return;
            }

            _report = null;
        }

        private string _cisloSestavy = "";

        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                // Each read builds a new ucKontrolaXC4 and overwrites _zalozka.
                _zalozka = new ucKontrolaXC4();
                return _zalozka; 
            }
        }

        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {

            get
            {
                if (_report == null)
                { 
                            _report = new  CR_KontrolaXC4_XDC();
                            JmenoDataSetu = "KontrolaXC4"; 
                            
                }
                return _report; 
            }
        }

        public override string CisloSestavy
        {
            get
            {
                // Example: Typ_sestavy 2 gives "3.20.2". This read requires TabulkaNastaveni to
                // hold a row.
                return _cisloSestavy + "." + this.TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString();
            }
            set
            {
                _cisloSestavy = value;
            } 
        }

        public override DataSet VytvorDataSet()
        {
            DataSet dsTisk = null;
            object[] vstPar = new object[1];
            vstPar[0] = prvekVlastnost;
            // Only the element is sent to the server; no setting from TabulkaNastaveni affects the
            // query.
            dsTisk = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.TISK_KontrolaXC4, vstPar);

            if (dsTisk != null)
            {
                // pripojeni tabulky s parametry
                if (TabulkaNastaveni != null && dsTisk != null && dsTisk.Tables.Count > 0)
                {
                    // The settings copy lets the report read its parameters, and AcceptChanges
                    // commits the combined data set.
                    dsTisk.Tables.Add(TabulkaNastaveni.Copy());
                    dsTisk.AcceptChanges();
                    return dsTisk;
                }
                return null;
            }
            else
            {
                dsTisk = null;
                return dsTisk;
            }
        }   
    }
}
