/*
 * Builds the budget-usage print for a VARIANTA node. The constructor records the print type, the
 * node and the report number, and the settings tab collects parameters into TabulkaNastaveni.
 * VytvorDataSet sends the node code and the chosen period to the server print call and returns the
 * server tables with the settings table added. Report supplies the report object the data is bound
 * to.
 */
using AspeClient.SdileneCtrls;
using System;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.CR_cz.Modul_06_Cerpani;
using System.Data;
using AspeSdilene.Enums;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient.zalozkaParametry.Modul_06_Cerpani;


namespace AspeClient
{
    class BudgetUsageReport:ReportBase
    {
        private string _cisloSestavy = "";
        public BudgetUsageReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.TZP_106_cerpani_RSZK; prvekVlastnost = vstPrvek; CisloSestavy = cislo;
        }

        /// <summary>
        /// The tab is created on the first read and cached in _zalozka, so later reads return the
        /// same settings control.
        /// </summary>
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new AspeClient.zalozkaParametry.Modul_06_Cerpani.ucCerpaniRSZK();
                }
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                // Both branches create the empty report; an empty Typ_sestavy is treated as type 1.
                if (_report == null)
                {
                    int typ_sestavy = TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value ? (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] : 1;
                    if (typ_sestavy == 1)
                    {
                        _report = new AspeClient.CR_cz.CR_Prazdny();
                    }
                    else
                    {
                        _report = new AspeClient.CR_cz.CR_Prazdny();
                    }
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            // Returns "6.13" whatever value the setter stored.
            get
            {
                return ("6.13");
            }
           set { _cisloSestavy = value; }
        }

        /// <summary>
        /// Requires prvekVlastnost to be an IVarianta, since the cast throws otherwise. Returns
        /// null when there is no settings table or the server returns no data.
        /// </summary>
        public override System.Data.DataSet VytvorDataSet()
        {
            object[] par = new object[4];
            IVarianta variant = (IVarianta)prvekVlastnost;
            if (TabulkaNastaveni != null)
            {
                int typ_sestavy = 1;
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    typ_sestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }

                par[0] = variant.KodVety;
                // ObjektSkladba must hold an int, because a DBNull there makes the cast throw.
                // Obd_od and Obd_do are passed as stored, DBNull included.
                par[1] = (int)TabulkaNastaveni.Rows[0]["ObjektSkladba"];
                par[2] = TabulkaNastaveni.Rows[0]["Obd_od"];
                par[3] = TabulkaNastaveni.Rows[0]["Obd_do"];

                System.Data.DataSet noveData = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.TZP_106_cerpani_RSZK,par); 
                if (noveData != null)
                {
                    // The settings table itself is added, not a copy, so from here it belongs to
                    // the returned dataset.
                    noveData.Tables.Add(TabulkaNastaveni);
                }
                return noveData;
            }
            return null;
        }
    }
}
