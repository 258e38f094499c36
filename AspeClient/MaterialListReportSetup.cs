/*
 * Sets up the material-listing report by pairing a settings tab with a Crystal Reports template
 * and handing data loading to the shared VytvorDataSetSeznam. The tab and the template are each
 * created on first read and then reused.
 */
using System.Data;
using System.Windows.Forms;

using AspeSdilene;
using AspeServer.Interface;
using GemBox.Spreadsheet;
using CrystalDecisions.CrystalReports.Engine;

using AspeClient.Tools;
using AspeClient.Rozpocet;


namespace AspeClient
{
    public class MaterialListReportSetup : ReportBase
    {
        public MaterialListReportSetup(string cislo, IPrvek vstPrvek)
        {
            this.Jmeno = TISK_TYP_SESTAVY.TS_VYPIS_HMOT;
            this.prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }


        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    // The tab is built with the report number current at first access. Changing
                    // CisloSestavy later does not rebuild it.
                    _zalozka = new AspeClient.SdileneCtrls.ucSeznamyDatovek(false,null,this.CisloSestavy);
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
                    // A single template serves every settings combination, so no JmenoDataSetu is
                    // chosen here.
                    _report = new AspeClient.CR_cz.Modul_05_DZ.CR_VypisHmot();
                }
                return _report;
            }
        }

        public override DataSet VytvorDataSet()
        {
            // The result, null included, is passed straight to the caller, with no filtering or
            // localization step here.
            return this.VytvorDataSetSeznam();
        }

    }
}
