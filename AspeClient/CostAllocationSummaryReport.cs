/*
 * Sends the element, the Seznam_vybranych_OBJEKTU list and the TiskPouzeCerpano flag from the
 * first settings row to the server's TISK_TEXTOVY_SOUBOR print call. The result is returned with a
 * copy of the settings attached. The report object is an empty placeholder, and the number stays
 * fixed at 6.16.4.
 */
using AspeServer.Interface;
using System.Data;
using AspeClient.Tools;
using System.Windows.Forms;
using AspeClient.zalozkaParametry.Modul_06_Cerpani;


namespace AspeClient
{
    //Rekapitulace čerpání rozpočtu
    class CostAllocationSummaryReport : ReportBase
    {
        /// <summary>
        /// The cislo argument is ignored; the report number is hard-coded.
        /// </summary>
        public CostAllocationSummaryReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.TISK_TEXTOVY_SOUBOR;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = "6.16.4";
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
                // Each read builds a new control and overwrites _zalozka.
                _zalozka = new ucRekapitulaceRozdeleniMN(prvekVlastnost);
                return _zalozka; 
            }
        }

        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {

            get
            {
                // CR_Prazdny is cached together with the ROzpisMNXLS data set name until
                // ClearReport clears it.
                if (_report == null)
                { 
                            _report = new  CR_cz.CR_Prazdny();
                            JmenoDataSetu = "ROzpisMNXLS"; 
                            
                }
                return _report; 
            }
        }

        public override string CisloSestavy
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
        public override DataSet VytvorDataSet()
        {
            DataSet dsTisk = null;
            object[] vstPar = new object[3];
            vstPar[0] = prvekVlastnost;
            // TabulkaNastaveni must hold a row with both columns before this method runs.
            vstPar[1] = TabulkaNastaveni.Rows[0]["Seznam_vybranych_OBJEKTU"];
            vstPar[2] = TabulkaNastaveni.Rows[0]["TiskPouzeCerpano"];
            dsTisk = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.TISK_TEXTOVY_SOUBOR, vstPar);

            if (dsTisk!=null)
                {
                   // The result must contain at least three tables, and null is returned unless
                   // the third one has rows.
                   if(dsTisk.Tables[2].Rows.Count>0)
                    {
                        // pripojeni tabulky s parametry
                        if (TabulkaNastaveni != null && dsTisk != null && dsTisk.Tables.Count > 0)
                        {
                            dsTisk.Tables.Add(TabulkaNastaveni.Copy());
                            dsTisk.AcceptChanges();
                            return dsTisk;
                        }
                        return null; 
                    }
                    else
                    {
                    return null;
                    }
                }
            else
            {
                return null;
            }
        }   
    }
}
