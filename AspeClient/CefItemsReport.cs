/*
 * Builds report 3.18 for the SESTAVA_18_PROVEDENI_PRACI print type from a stage or variant node.
 * VytvorDataSet passes the node's KodRStrom and the node itself to the shared
 * ModulASPESpravce.Tisk call and returns the result only when its Polozky table has rows. The
 * settings tab and the Crystal report object are each created on first access and then reused, and
 * creating the report also sets JmenoDataSetu. ClearReport drops the cached report so that the
 * next Report access builds a new one.
 */
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeSdilene.Enums;


namespace AspeClient
{
    class CefItemsReport : ReportBase
    {
        
        private string _cisloSestavy = "";

        /// <summary>
        /// Konstruktor sestavy
        /// </summary>
        /// <param name="cislo">Cislo sestavy</param>
        /// <param name="vstPrvek">Prvek verze, nebo etapy ze kterych se vychazi</param>
        public CefItemsReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.SESTAVA_18_PROVEDENI_PRACI;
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

            // Slot 0 holds KodRStrom, read from the node as an etapa or, for any other node type,
            // as a varianta. Slot 1 holds the node itself, and Tisk receives them in this order.
            object[] objekty = new object[2];
            if (prvekVlastnost.TypPrvku == TYP_UZLU.ETAPA)
                objekty[0] = (prvekVlastnost as AspeServer.Interface.IEtapa).KodRStrom;
            else
                objekty[0] = (prvekVlastnost as AspeServer.Interface.IVarianta).KodRStrom;
            objekty[1] = prvekVlastnost;

            // Without a settings table no print call is made and null is returned.
            if (this.TabulkaNastaveni != null)
            {
                data = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(this.Jmeno, objekty);
                if ((this.TabulkaNastaveni != null) && (data != null) && (data.Tables["Polozky"].Rows.Count > 0))
                {
                    // A copy is added because DataSet.Tables.Add rejects a table that already
                    // belongs to another DataSet, and this leaves the original settings table
                    // untouched. AcceptChanges then marks every row unchanged.
                    data.Tables.Add(this.TabulkaNastaveni.Copy());
                    data.AcceptChanges();
                    this.UpdateReportObjectsLocalization();
                    return data;
                }
                else
                {
                    // An empty Polozky result is reported as null, the same as no data.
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
                    this._zalozka = new AspeClient.zalozkaParametry.ucCEFPolozky();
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
                    this._report = new AspeClient.CR_cz.Modul_03_Stavba.CR_CEF_PolozkyDOD();
                    //'zde se musi dat i dataset pozustale sestave
                    this.JmenoDataSetu = "CEFPolozkyDOD";
                }

                return _report;
            }
        }

        /// <summary>
        /// uvolni vazbu Reportu
        /// </summary>
        public void ClearReport()
        {
            // Only the reference is dropped. The next Report access creates a new report object
            // and sets JmenoDataSetu again.
            if (_report != null)
            {
                _report = null;
            }
        }

        /// <summary>
        /// Cislo reportu v nasem adresarovem zatrideni sestav
        /// </summary>
        public override string CisloSestavy
        {
            get
            {
                return "3.18";
            }
            set
            {
                _cisloSestavy = value;
            }
        }
    }

}
