/*
 * Builds report 1.14 for the SESTAVA_14_FIN_REKAP_STAVBY print type at the level of the SDRUZENI
 * node above the input node. VytvorDataSet climbs prvekVlastnost to that ancestor and passes it as
 * the only argument to ModulASPESpravce.Tisk. It returns the result with the settings table added.
 * The settings tab and the Crystal report are created on first access and reused.
 */
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeSdilene.Enums;


namespace AspeClient
{
    class ProjectFinancialSummaryReport : ReportBase
    {
        
        private string _cisloSestavy = "";

        /// <summary>
        /// Konstruktor sestavy
        /// </summary>
        /// <param name="cislo">Cislo sestavy</param>
        /// <param name="vstPrvek">Prvek verze, nebo etapy ze kterych se vychazi</param>
        public ProjectFinancialSummaryReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.SESTAVA_14_FIN_REKAP_STAVBY;
            this.prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;

            
        }

        /// <summary>
        /// plnohodnotna prace s datasetem zavisla na prirazenem reportu
        /// </summary>
        /// <returns></returns>
        public override DataSet VytvorDataSet()
        {
            DataSet data = null;

            object[] objekty = new object[1];
            // prvekVlastnost is overwritten, so after the first call it already is the SDRUZENI
            // node and later calls skip the loop.
            while (this.prvekVlastnost.TypPrvku != TYP_UZLU.SDRUZENI)
            {
                this.prvekVlastnost = this.prvekVlastnost.Parent;
            }
            objekty[0] = prvekVlastnost;

            // The settings table supplies no arguments, but without it no print call is made and
            // null is returned.
            if (this.TabulkaNastaveni != null)
            {
                data = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(this.Jmeno, objekty);
                // No row count is checked here, so any non-null result is returned, even one whose
                // tables are empty.
                if ((this.TabulkaNastaveni != null) && (data != null))
                {
                    // The settings table itself is added and then belongs to this DataSet.
                    // AcceptChanges marks every row unchanged before
                    // UpdateReportObjectsLocalization runs.
                    data.Tables.Add(this.TabulkaNastaveni);
                    data.AcceptChanges();
                    this.UpdateReportObjectsLocalization();
                    return data;
                }
                else
                {
                    data = null;
                    return data;
                }
            }
            else
            {
                return data;
            }

            

        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (this._zalozka == null)
                {
                    this._zalozka = new AspeClient.zalozkaParametry.ucFinRekapitulaceStavby();
                }

                return this._zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                if (this._report == null)
                {
                    this._report = new AspeClient.CR_cz.Modul_01_ASPE.CR_Fin_Rekap_Stavby();
                    this.JmenoDataSetu = "FinRekapitulace";
                }

                return _report;
            }
        }

        /// <summary>
        /// Cislo reportu v nasem adresarovem zatrideni sestav
        /// </summary>
        public override string CisloSestavy
        {
            get
            {
                return "1.14";
            }
            set
            {
                _cisloSestavy = value;
            }
        }
    }

}
