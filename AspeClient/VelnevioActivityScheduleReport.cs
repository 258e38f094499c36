/*
 * Prepares the report printed through VZA_RozpisAkciVELNEVIO. It sends the selected element
 * together with the SelectedYEAR and SelectedISPROFIN values taken from its own settings control.
 * The report number is fixed at 1.11.
 */
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient
{
    class VelnevioActivityScheduleReport: ReportBase
    {
        string _cisloSestavy = "";

        // konstruktor pro report 115
        public VelnevioActivityScheduleReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.VZA_RozpisAkciVELNEVIO;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy 
        {
            get
            {
                if (_zalozka == null)
                {
                    // Created once and kept, because VytvorDataSet reads the selections from this
                    // same instance.
                    _zalozka = new AspeClient.zalozkaParametry.ucRozpisAkciVELNEVIO();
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
                    JmenoDataSetu = "VELNEVIO";
                }
                return _report;
            }
        }
        public override string CisloSestavy
        {
            get
            {
                // The getter ignores the stored _cisloSestavy.
                return "1.11";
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
            var param = new object[3];

            if (TabulkaNastaveni != null)
            {
                param[0] = prvekVlastnost;
                // _zalozka is cast back to its control type, so ZalozkaNastaveniSestavy must be
                // read first; otherwise the field is null and the cast member access fails.
                param[1] = ((zalozkaParametry.ucRozpisAkciVELNEVIO)_zalozka).SelectedYEAR;
                param[2] = ((zalozkaParametry.ucRozpisAkciVELNEVIO)_zalozka).SelectedISPROFIN;
                data = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.VZA_RozpisAkciVELNEVIO, param);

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
