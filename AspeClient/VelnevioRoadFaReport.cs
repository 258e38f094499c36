/*
 * Prepares the report printed through VZA_FAkturSilnicVELNEVIO. It sends a date range and the
 * K_ISPROFOND and K_INVESTOR values taken from its own settings control. Unlike the sibling
 * reports, the selected element is not sent. The report number is fixed at 7.13.
 */
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient
{
    class VelnevioRoadFaReport: ReportBase
    {
        string _cisloSestavy = "";

        // konstruktor pro report 116
        public VelnevioRoadFaReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.VZA_FAkturSilnicVELNEVIO;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy 
        {
            get
            {
                if (_zalozka == null)
                {
                    // Created once and kept, because VytvorDataSet reads the dates and codes from
                    // this same instance.
                    _zalozka = new AspeClient.zalozkaParametry.ucFASilnicVELNEVIO();
                }
                return _zalozka;
            }
        }

        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    JmenoDataSetu = "PREHLED_FA_VELNEVIO_SILNIC";
                }
                return _report;
            }
        }
        public override string CisloSestavy
        {
            get
            {
                // The getter ignores the stored _cisloSestavy.
                return "7.13";
            }
            set
            {
                this._cisloSestavy = value;
            }
        }

        // sesbírá data pro sestavu
        public override System.Data.DataSet VytvorDataSet()
        {
            System.Data.DataSet data = null;
            var param = new object[4];

            if (TabulkaNastaveni != null)
            {
                // Reads the values from _zalozka, so ZalozkaNastaveniSestavy must have been read
                // before; the four slots are passed positionally as from date, to date and the two
                // codes.
                param[0] = ((zalozkaParametry.ucFASilnicVELNEVIO)_zalozka).DateFrom;
                param[1] = ((zalozkaParametry.ucFASilnicVELNEVIO)_zalozka).DateTo;
                param[2] = ((zalozkaParametry.ucFASilnicVELNEVIO)_zalozka).K_ISPROFOND;
                param[3] = ((zalozkaParametry.ucFASilnicVELNEVIO)_zalozka).K_INVESTOR;
                data = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.VZA_FAkturSilnicVELNEVIO, param);

                if ((TabulkaNastaveni != null) && (data != null))
                    if (data.Tables.Count > 0)
                    {
                        // The settings table itself is attached; a null or table-less result gives
                        // null.
                        data.Tables.Add(TabulkaNastaveni);
                        data.AcceptChanges();
                        return data;
                    }

                data = null;
                return data;
            }
            else
            {
                data = null;
                return data;
            }
        }
    }
}
