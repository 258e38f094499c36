/*
 * Builds report 3.19 for the SESTAVA_19_SKUPINY_PORUSENI_PRAVIDEL print type at the level of the
 * SDRUZENI ancestor of the input node. VytvorDataSet passes that node to ModulASPESpravce.Tisk
 * and, with the settings table attached, returns the data only when its Polozky table has rows.
 * The settings tab and the Crystal report are built once and cached, and building the report names
 * the dataset SeznamSkupinPravidla.
 */
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeSdilene.Enums;


namespace AspeClient
{
    class RuleViolationGroupsReport : ReportBase
    {
        
        private string _cisloSestavy = "";

        /// <summary>
        /// Konstruktor sestavy
        /// </summary>
        /// <param name="cislo">Cislo sestavy</param>
        /// <param name="vstPrvek">Prvek verze, nebo etapy ze kterych se vychazi</param>
        public RuleViolationGroupsReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.SESTAVA_19_SKUPINY_PORUSENI_PRAVIDEL;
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

            // Two slots are allocated but only slot 0 is filled, so slot 1 reaches Tisk as null.
            object[] objekty = new object[2];
            // Climbing rewrites prvekVlastnost, so the stored node stays the SDRUZENI ancestor for
            // any later call.
            while (this.prvekVlastnost.TypPrvku != TYP_UZLU.SDRUZENI)
            {
                this.prvekVlastnost = this.prvekVlastnost.Parent;
            }
            objekty[0] = prvekVlastnost;

            // No settings table means no print call and a null result.
            if (this.TabulkaNastaveni != null)
            {
                data = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(this.Jmeno, objekty);
                if ((this.TabulkaNastaveni != null) && (data != null) && (data.Tables["Polozky"].Rows.Count > 0))
                {
                    // The settings table joins the result DataSet as it is, not copied, and
                    // AcceptChanges marks all rows unchanged.
                    data.Tables.Add(this.TabulkaNastaveni);
                    data.AcceptChanges();
                    this.UpdateReportObjectsLocalization();
                    return data;
                }
                else
                {
                    // An empty Polozky table is returned as null.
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
                    this._zalozka = new AspeClient.zalozkaParametry.ucSkupinyPoruseniPravidel();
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
                    // The dataset name is assigned only when the report object is first created.
                    this._report = new AspeClient.CR_cz.Modul_03_Stavba.CR_PravidlaSkupin();
                    this.JmenoDataSetu = "SeznamSkupinPravidla";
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
                return "3.19";
            }
            set
            {
                _cisloSestavy = value;
            }
        }
    }

}
