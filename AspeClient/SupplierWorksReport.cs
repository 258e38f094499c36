/*
 * Prepares a report of works by supplier. The settings control lists the suppliers of the nearest
 * variant. VytvorDataSet sends the element and two settings values to ModulASPESpravce.Tisk and
 * appends the settings table to the returned data set. Both the control and the report object are
 * created once and reused.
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
    class SupplierWorksReport : ReportBase
    {

        #region nastaveni sestavy

        string _cisloSestavy = "";
        public SupplierWorksReport(string cislo, IPrvek vstPrvek){
            this.Jmeno = TISK_TYP_SESTAVY.ZADANI_STAV_PODLE_DODAVATELU;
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
                // supplier list from VratDodavatele is loaded into the control only on the first
                // access.
                if (this._zalozka == null){
                    IPrvek par = this.prvekVlastnost;
                    while (!(par is IVarianta))
                    {
                        par = par.Parent;
                    }
                    int kodVarianty = (par as IVarianta).KodVety;
                    DataSet ds = (par as IVarianta).VratDodavatele(kodVarianty);
                    this._zalozka = new ucDodavatele_praci(ds);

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
                    this._report = new CR_Dodavatele_praci();
                    // The report and JmenoDataSetu are set only when the report is first created.
                    this.JmenoDataSetu = "dodavatele_praci";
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

        /// <summary>
        /// Slot 0 holds the element itself. Slots 1 and 2 take columns 2 and 4 of the first
        /// settings row, which must exist when settings are present; without settings they stay
        /// null.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet res = null;
            object[] vstPar = new object[3];
            vstPar[0] = this.prvekVlastnost;
            if (TabulkaNastaveni != null){
                vstPar[1] = TabulkaNastaveni.Rows[0][2];
                vstPar[2] = TabulkaNastaveni.Rows[0][4];
                res = ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.ZADANI_STAV_PODLE_DODAVATELU, vstPar);
                // A DataTable can belong to only one DataSet, so the settings table must not
                // already be in another one here.
                res.Tables.Add(this.TabulkaNastaveni);               
            }
            else
            {
                res = ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.ZADANI_STAV_PODLE_DODAVATELU, vstPar);
            }
            // Runs whether or not settings were given.
            this.UpdateReportObjectsLocalization();
            return res;
        }
    }
}
