/*
 * Gathers filter values from row 0 of TabulkaNastaveni into a four-slot parameter array, passes it
 * with Jmeno to ModulASPESpravce.Tisk, and attaches the settings table to the result as Parametry.
 * The settings control and the Crystal report object are created on first read and then kept in
 * _zalozka and _report. The Report getter sets JmenoDataSetu at the moment it creates the report.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeServer;
using AspeServer.Interface;
using AspeClient.zalozkaParametry;
using static AspeClient.Tools.SdileneObjekty;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient.CR_cz.Modul_07_Fakturace;

namespace AspeClient
{
    class FaTorladorZdrojeReport : ReportBase
    {
        private string	_cisloSestavy = "";

        /// <summary>
        /// Constructor
        /// </summary>
        public FaTorladorZdrojeReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.SES_FA_TORLADOR_ZDROJE;
            this.prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }

        /// <summary>
        /// Nastavení parametrů sestavy - Nastavovací záložka - vlastní
        /// </summary>
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    // The control is created once and kept, so later reads return the same control
                    // with the values already entered.
                    _zalozka = new ucFa_TORLADOR_zdroje();
                }
                return _zalozka;
            }
        }

        /// <summary>
        /// Connect to Report
        /// </summary>
        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    _report = new CR_FA_TORLADOR_ZDROJE();
                    JmenoDataSetu = "FA_TORLADOR_ZDROJE";
                }
                return _report;
            }
        }

        /// <summary>
        /// Asociace na řádek v sestavach
        /// </summary>
        public override string CisloSestavy
        {
            get
            {
                return this._cisloSestavy;
            }
            set
            {
                this._cisloSestavy = value;
            }
        }

        /// <summary>
        /// Vytvoření a naplnění DataSetu
        /// </summary>
        /// <returns></returns>
        public override DataSet VytvorDataSet()
        {
            DataSet dataSetTisk = null;
            // Slots 0 and 1 carry Rok and Mesic, slot 2 the variant code and slot 3 the value 1.
            // Any slot that no branch fills stays null.
            object[] p = new object[4];
            if (TabulkaNastaveni != null)
            {
                // Each bool cast needs row 0 to exist and hold a non-null boolean. When OPD is
                // set, slot 3 becomes 1 and the code of the VARIANTA ancestor is not looked up,
                // even when ZaVsechnyStavby is false.
                if ((bool)this.TabulkaNastaveni.Rows[0]["OPD"])
                {
                    p[3] = 1;
                }
                else if(!(bool)this.TabulkaNastaveni.Rows[0]["ZaVsechnyStavby"])
                {
                    DataSet dsZak = VratPredchudceTypu(prvekVlastnost, AspeSdilene.Enums.TYP_UZLU.VARIANTA).VratVlastnosti(new string[] { "kod" });
                    if (dsZak.Tables[0].Rows[0]["kod"] != DBNull.Value)
                    {
                        p[2] = dsZak.Tables[0].Rows[0]["kod"];
                    }
                }
                    
                // This check does not depend on the branch above. With ZaObdobi true, OPD false
                // and ZaVsechnyStavby false, the array becomes {Rok, Mesic, kod, null}.
                if ((bool)this.TabulkaNastaveni.Rows[0]["ZaObdobi"])
                {
                    p[0] = this.TabulkaNastaveni.Rows[0]["Rok"];
                    p[1] = this.TabulkaNastaveni.Rows[0]["Mesic"];
                }

                dataSetTisk = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(this.Jmeno, p);
                // The table is renamed before it is attached so that the report finds it as
                // Parametry. A DataTable can belong to only one DataSet, so Add throws if the
                // table was already attached elsewhere.
                TabulkaNastaveni.TableName = "Parametry";
                if (dataSetTisk != null)
                {
                    dataSetTisk.Tables.Add(TabulkaNastaveni);
                    dataSetTisk.AcceptChanges();
                }
            }
            UpdateReportObjectsLocalization();
            return dataSetTisk;

        }
    }
}
