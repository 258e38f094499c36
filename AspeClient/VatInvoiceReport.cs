/*
 * Prepares a supplier invoice report. VytvorDataSet passes the element and three settings values
 * to ModulASPESpravce.Tisk, under the report type set in the constructor, and appends the settings
 * table. The settings control and the report object are created lazily. ClearReport drops the
 * report so the next access builds a new one.
 */
using System.Windows.Forms;
using AspeClient.zalozkaParametry;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Data;
using AspeClient.CR_cz.Modul_07_Fakturace;

namespace AspeClient
{
    class VatInvoiceReport : ReportBase
    {
        #region nastaveni sestavy

        string _cisloSestavy = "";
        public VatInvoiceReport(string cislo, IPrvek vstPrvek)
        {
            this.Jmeno = TISK_TYP_SESTAVY.FAKTURACE_DOD_TELDAREL;
            this.prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }

        /// <summary>
        /// Vrati Uc nastaveni sestavy.
        /// </summary>
        /// <returns>Control pro cilovou controlu</returns>
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // The control takes no element and is created once.
                if (this._zalozka == null)
                    this._zalozka = new ucFakturaceTELDAREL();
                return this._zalozka;
            }
        }

        /// <summary>
        /// Vrati konkretni report
        /// </summary>
        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                if (this._report == null)
                {
                    this._report = new CR_Faktura_TELDAREL();
                    this.JmenoDataSetu = "fakturaTELDAREL";
                }
                return this._report;
            }
        }

        /// <summary>
        /// The next Report access then creates a new report object and sets JmenoDataSetu again.
        /// </summary>
        public void ClearReport(){
            _report = null;
        }

        public override string CisloSestavy
        {
            get
            {
                // The getter returns an empty string whatever was assigned; the setter still
                // stores the value in _cisloSestavy.
                return "";
            }
            set
            {
                this._cisloSestavy = value;
            }
        }

        #endregion

        public override DataSet VytvorDataSet()
        {
            DataSet dsData = null;
            object[] vstPar = new object[4];
            vstPar[0] = this.prvekVlastnost;
            // Without settings no call is made and null is returned. Otherwise the first settings
            // row must have Typ_sestavy, typ_zahlavi_fa and typ_hlavicky columns.
            if (TabulkaNastaveni != null){
                vstPar[1] = this.TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                vstPar[2] = this.TabulkaNastaveni.Rows[0]["typ_zahlavi_fa"];
                vstPar[3] = this.TabulkaNastaveni.Rows[0]["typ_hlavicky"];
                dsData = ModulASPESpravce.Tisk(this.Jmeno, vstPar);
            }
            // The settings table is appended only when data came back. A DataTable can belong to
            // only one DataSet.
            if (dsData != null)
                dsData.Tables.Add(this.TabulkaNastaveni);
            this.UpdateReportObjectsLocalization();
            return dsData;
        }
    }
}
