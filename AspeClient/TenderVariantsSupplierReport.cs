/*
 * Supplies the data for the report of supplier variant offers. It climbs from the element to the
 * nearest PArovaZakazka node, fetches the offer data from it with NabidkyTisk(true), and merges in
 * the company table from the Firma print call. The settings control is built once as a ucPrazdne
 * with "12.3", and no settings table is added to the result.
 */
using AspeServer.Interface;
using AspeSdilene.Enums;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient.CR_cz.Modul_12_Nabidky;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;


namespace AspeClient
{
    class TenderVariantsSupplierReport : ReportBase
    {
        string _cisloSestavy = "";

        public TenderVariantsSupplierReport(string cislo, IPrvek vstPrvek)
        {
            this.Jmeno = TISK_TYP_SESTAVY.NabidkyVarDod;
            this.prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }
        #region implementace abstraktnich cástí

        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new ucPrazdne("12.3");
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
                    _report = new CR_Nabidky_Varianty_Dod();
                    JmenoDataSetu = "nabidky_varianty_dod";
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            get { return _cisloSestavy; }
            set { _cisloSestavy = value; }
        }
        #endregion

        /// <summary>
        /// funkce pro zpracování dat, vrací data pro tisk sestavy
        /// </summary>
        public override System.Data.DataSet VytvorDataSet()
        {
            IPrvek prvek = prvekVlastnost;
            // The PArovaZakazka node is used through IVarianta, so it must implement that
            // interface or the cast throws InvalidCastException.
            while (prvek.TypPrvku != TYP_UZLU.PArovaZakazka)
            {
                prvek = prvek.Parent;
            }
            System.Data.DataSet ds = ((IVarianta)prvek).NabidkyTisk(true);
            System.Data.DataSet dsFirma = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.Firma, null);
            // Only the "Firma" table of the company data set is merged in.
            ds.Merge(dsFirma.Tables["Firma"]);
            this.UpdateReportObjectsLocalization();
            return ds;
        }
    }
}
