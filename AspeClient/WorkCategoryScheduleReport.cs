/*
 * Builds report 3.17 for the SESTAVA_9_FINANCE_SMLOUVY_TISK print type from a set of tree nodes
 * chosen in the settings. VytvorDataSet collects the k_strom value of every row in the DataTable
 * held in the Objekty column of the first settings row. It passes that list as the single argument
 * to ModulASPESpravce.Tisk and returns the result, with the settings table added, if it holds any
 * table. The settings tab is built from the input node, and the Report getter creates CR_Prazdny
 * and names the dataset SoupisKAtegoriePrace.
 */
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeSdilene.Enums;


namespace AspeClient
{
    class WorkCategoryScheduleReport : ReportBase
    {
        
        private string _cisloSestavy = "";
        private AspeServer.Interface.IVarianta varianta = null;
        private WpfAspeControls.GanttChart.Node uzel = null;

        /// <summary>
        /// Konstruktor sestavy
        /// </summary>
        /// <param name="cislo">Cislo sestavy</param>
        /// <param name="vstPrvek">Prvek verze, nebo etapy ze kterych se vychazi</param>
        public WorkCategoryScheduleReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.SESTAVA_9_FINANCE_SMLOUVY_TISK;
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
            if (this.TabulkaNastaveni != null)
            {
                System.Collections.ArrayList pole = new System.Collections.ArrayList();
                // The Objekty cell must hold a DataTable or the cast throws. k_strom values are
                // added in row order, duplicates included, and an empty table gives an empty list.
                foreach (DataRow oRadek in ((DataTable)this.TabulkaNastaveni.Rows[0]["Objekty"]).Rows)
                {
                   pole.Add(oRadek["k_strom"]);
                }

                objekty[0] = pole;

                // The print type is passed directly instead of Jmeno, and the constructor sets
                // Jmeno to the same value.
                data = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.SESTAVA_9_FINANCE_SMLOUVY_TISK, objekty);
                // Only the table count is checked, so a result with empty tables is still
                // returned. No localization update is made on this path.
                if ((this.TabulkaNastaveni != null) && (data != null) && (data.Tables.Count > 0))
                {
                    data.Tables.Add(this.TabulkaNastaveni);
                    data.AcceptChanges();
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
                data = null;
                return data;
            }

            

        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (this._zalozka == null)
                {
                    this._zalozka = null;
                    // The tab receives the original input node, which this class never replaces.
                    this._zalozka = new AspeClient.zalozkaParametry.Modul_03_Stavba.ucSoupisKategoriiPraci(this.prvekVlastnost);
                }
                return this._zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                if (_report==null)
                {
                    this.JmenoDataSetu = "SoupisKAtegoriePrace";
                    _report = new AspeClient.CR_cz.CR_Prazdny();
                }

                return this._report;
            }

        }

        /// <summary>
        /// Cislo reportu v nasem adresarovem zatrideni sestav
        /// </summary>
        public override string CisloSestavy
        {
            get
            {
                return "3.17";
            }
            set
            {
                _cisloSestavy = value;
            }
        }
    }

}
