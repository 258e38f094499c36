/*
 * Prepares a report of suppliers by object. The settings control lists the suppliers of the
 * nearest variant. VytvorDataSet asks ModulASPESpravce.Tisk for data keyed by that variant's code
 * and two settings values, then appends the settings table to the result. The control and the
 * report object are created once and reused.
 */
using System.Windows.Forms;
using AspeClient.zalozkaParametry;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Data;
using AspeClient.CR_cz.Modul_03_Stavba;
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient
{
    class SuppliersByObjectsReport : ReportBase
    {

        #region nastaveni sestavy

        string _cisloSestavy = "";
        public SuppliersByObjectsReport(string cislo, IPrvek vstPrvek){
            this.Jmeno = TISK_TYP_SESTAVY.ZADANI_STAV_PODLE_DOD_A_OBJEKTU;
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
                // Walks up to the nearest IVarianta, which must exist at or above the element. Its
                // supplier list is passed to the control once.
                if (this._zalozka == null){
                    IPrvek par = this.prvekVlastnost;
                    while (!(par is IVarianta))
                    {
                        par = par.Parent;
                    }
                    int kodVarianty = (par as IVarianta).KodVety;
                    DataSet ds = (par as IVarianta).VratDodavatele(kodVarianty);
                    this._zalozka = new ucDodavatele_po_objektech(ds);
                }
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
                    this._report = new CR_Dodavatele_po_objektech();
                    // The report and JmenoDataSetu are set only on first access.
                    this.JmenoDataSetu = "dodavatele_po_objektech";
                }
                return this._report;
            }
        }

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

        #endregion

        public override DataSet VytvorDataSet()
        {
            DataSet res = null;
            object[] vstPar = new object[3];
            IPrvek p = this.prvekVlastnost;
            // Slot 0 holds the code of the nearest variant rather than the element. This walk also
            // needs an IVarianta at or above the element.
            while (!(p is IVarianta))
            {
                p = p.Parent;
            }
            vstPar[0] = (p as IVarianta).KodVety;
            if (TabulkaNastaveni != null){
                // Columns 2 and 4 of the first settings row fill slots 1 and 2. Without settings
                // they stay null, and only the variant code is sent.
                vstPar[1] = TabulkaNastaveni.Rows[0][2];
                vstPar[2] = TabulkaNastaveni.Rows[0][4];
                res = ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.ZADANI_STAV_PODLE_DOD_A_OBJEKTU, vstPar);
                // A DataTable can belong to only one DataSet, so the settings table must not
                // already be in another one.
                res.Tables.Add(this.TabulkaNastaveni);
            }
            else
            {
                res = ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.ZADANI_STAV_PODLE_DOD_A_OBJEKTU, vstPar);
            }
            this.UpdateReportObjectsLocalization();
            return res;
        }

    }
}
