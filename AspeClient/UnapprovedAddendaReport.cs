/*
 * Prepares the record of unapproved addenda for a VARIANTA node. The settings tab fills
 * TabulkaNastaveni, and VytvorDataSet sends the report type and the node code to the server print
 * call. The Report and CisloSestavy getters pick the report and the number by Typ_sestavy, and
 * only type 1 has a real report.
 */
using AspeClient.SdileneCtrls;
using System;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.CR_cz.Modul_03_Stavba;
using System.Data;
using AspeSdilene.Enums;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient.zalozkaParametry.Modul_03_Stavba;
using AspeClient.Tools;

namespace AspeClient
{
    class UnapprovedAddendaReport : ReportBase
    {

        private string _cisloSestavy = "";
        public UnapprovedAddendaReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.TZP_105_zaznamNEzarDodatku; prvekVlastnost = vstPrvek; CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new AspeClient.zalozkaParametry.Modul_03_Stavba.ucSeznamNEzarPOl();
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
                    // Both branches bind the data under the same dataset name. Types other than 1
                    // get the empty report.
                    int typ_sestavy =(int) TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    if (typ_sestavy == 1)
                    {
                        JmenoDataSetu = "TELDARELSeznamNezarDod";
                        _report = new CR_TELDAREL_ZaznamNEzarDodatku();
                    }
                    else
                    {
                        _report = new AspeClient.CR_cz.CR_Prazdny();
                        JmenoDataSetu = "TELDARELSeznamNezarDod";
                    }
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            get
            {
                // Type 1 gives "3.9.5" and any other type gives "0.00.0".
                int typ_sestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                if (typ_sestavy == 1)
                {
                    return "3.9.5";
                }
                return "0.00.0";
            }
            set { _cisloSestavy = value; }
        }

        public override System.Data.DataSet VytvorDataSet()
        {
            object[] par = new object[2];
            // The cast requires the node to be an IVarianta and throws otherwise.
            IVarianta variant = (IVarianta)prvekVlastnost;

            // A DBNull type is sent to the server as 1.
            int typ_sestavy = 1;
            if (TabulkaNastaveni != null)
            {
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    typ_sestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }

                par[0] = typ_sestavy;

                par[1] = variant.KodVety;
                System.Data.DataSet noveData = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.TZP_105_zaznamNEzarDodatku, par); 
                // The settings table itself is added, not a copy, so from here it belongs to the
                // returned dataset.
                noveData.Tables.Add(TabulkaNastaveni);
                return noveData;
            }
            return null;
        }
    }
}
