/*
 * Builds the PORAVNANI_VARIANT data from two values: the row code of the selected variant and the
 * Var1 choice in the settings. ModulASPESpravce.Tisk returns the DataSet, and the settings table
 * is attached to it as Parametry. The settings control and the report object are each created once
 * and cached.
 */
using System.Data;
using System.Windows.Forms;
using AspeServer;
using AspeServer.Interface;
using AspeClient.zalozkaParametry;
using static AspeClient.Tools.SdileneObjekty;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient.CR_cz.Ciselniky;
using AspeClient.Tools;

namespace AspeClient
{
    class PorovnaniVariantReport : ReportBase
    {
        private string _cisloSestavy = "";

        /// <summary>
        /// Constructor
        /// </summary>
        public PorovnaniVariantReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.PORAVNANI_VARIANT;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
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
                    // The control is built without the node, unlike the settings controls of the
                    // offer reports.
                    _zalozka = new ucPorovnaniVariant();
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
                    _report = new CR_PorovnaniVariant();
                    // JmenoDataSetu is assigned only when the report object is first created.
                    JmenoDataSetu = "POROVNANI_VARIANT_CHYBEJICI_POLOZKY";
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
                return _cisloSestavy;
            }
            set
            {
                _cisloSestavy = value;
            }
        }

        /// <summary>
        /// Vytvoření a naplnění DataSetu
        /// </summary>
        /// <returns></returns>
        public override DataSet VytvorDataSet()
        {
            DataSet dataSetTisk = null;
            object[] p = new object[2];
            if (TabulkaNastaveni != null)
            {
                // prvekVlastnost must itself be the variant, because it is cast to IVarianta and
                // IRstrom without walking up the tree.
                p[0] = ((IRstrom)(IVarianta)prvekVlastnost).KodVety;
                p[1] = TabulkaNastaveni.Rows[0]["Var1"];

                dataSetTisk = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, p);
                // The table is renamed before Add so the report can bind the settings as
                // Parametry. The rename happens even when Tisk returned null.
                TabulkaNastaveni.TableName = "Parametry";
                if (dataSetTisk != null)
                    dataSetTisk.Tables.Add(TabulkaNastaveni);
            }
            // Without TabulkaNastaveni, or when the server sends no data, dataSetTisk is null here
            // and null is returned.
            if (dataSetTisk != null)
                dataSetTisk.AcceptChanges();
            // Localization runs whether or not data was produced.
            UpdateReportObjectsLocalization();
            return dataSetTisk;

        }
    }
}
