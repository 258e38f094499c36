/*
 * Prepares the monthly TORLADOR invoice check. The year, month, OPD and vse values from the first
 * row of the settings table are passed by position to the server Tisk call. The settings table is
 * then attached to the returned data set as "Parametry". The settings control and the Crystal
 * report object are each created once on first access, and reading Report also sets the data set
 * name the report binds to.
 */
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeClient.zalozkaParametry;
using AspeClient.CR_cz.Modul_07_Fakturace;
using AspeClient.CR_cz;

namespace AspeClient
{
    /// <summary>
    /// Monthly check of TORLADOR invoices for the year, month and OPD chosen in the settings.
    /// </summary>
    class FaTorladorControlReport: ReportBase
    {
        /// <summary>
        /// Backing field for CisloSestavy; it stays empty until the constructor stores the number
        /// passed in.
        /// </summary>
        string _cisloSestavy = "";
        /// <summary>
        /// konstruktor pro tisk Fakturace TORLADOR
        /// </summary>
        public FaTorladorControlReport(string cislo, IPrvek vstPrvek)
        {
            this.Jmeno = TISK_TYP_SESTAVY.KontrolaFA_TORLADOR;
            this.prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }

        #region implementace abstraktnich cástí

        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {

            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new AspeClient.zalozkaParametry.ucKontrolaFATorlador();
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
                    // JmenoDataSetu is set together with the report, so it stays unset until
                    // Report has been read once.
                    _report = new CR_KontrolaFaTORLADOR();
                    JmenoDataSetu = "KONTRLA_FA_TORLADOR";
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            get { return _cisloSestavy; }
            set { _cisloSestavy = value; }
        }
        #endregion

        /// <summary>
        /// funkce pro zpracování dat, vrací data pro tisk sestavy
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet dts = null;
            object[] obj = new object[4];

            // With no settings table, no data is fetched and null is returned.
            if (TabulkaNastaveni != null)
            {
                // The order of year, month, OPD and "all" must match what Tisk expects for
                // KontrolaFA_TORLADOR.
                obj[0] = TabulkaNastaveni.Rows[0]["Rok"];
                obj[1] = TabulkaNastaveni.Rows[0]["Mesic"];
                obj[2] = TabulkaNastaveni.Rows[0]["OPD"];
                obj[3] = TabulkaNastaveni.Rows[0]["vse"];
                dts = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.KontrolaFA_TORLADOR, obj);
                // The table is renamed before it is added, so the report finds the parameters
                // under the table name "Parametry".
                TabulkaNastaveni.TableName = "Parametry";
                if (dts != null)
                {
                    dts.Tables.Add(TabulkaNastaveni);
                    dts.AcceptChanges();
                }
             }
            
            // Runs on every path, including when Tisk returned null or the settings were missing.
            this.UpdateReportObjectsLocalization();    
            return dts;
        }
    }
}
