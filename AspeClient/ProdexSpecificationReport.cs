/*
 * Builds a technical-specification print report for a node. Each read of the settings tab fetches
 * classification data from the node's nearest VARIANTA ancestor. VytvorDataSet sends the user's
 * choices from row 0 of TabulkaNastaveni, with the node and its variant, to the server print
 * routine TZP_108, then appends a copy of the settings table. The Report getter picks the Crystal
 * layout and dataset name from Typ_sestavy and keeps that instance until ClearReport drops it.
 * Report, CisloSestavy and VytvorDataSet all read the settings table, so it must be set before any
 * of them is used.
 */
using AspeClient.SdileneCtrls;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.CR_cz.Modul_03_Stavba;
using System.Data;
using AspeSdilene.Enums;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient.zalozkaParametry.Modul_03_Stavba;
using AspeClient.Tools;
using Aspose.Cells;
using Aspose.Cells.Rendering;

namespace AspeClient
{
    class ProdexSpecificationReport : ReportBase
    {
        private string _cisloSestavy = "";
        public ProdexSpecificationReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.TZP_108_prodexSELDARO; prvekVlastnost = vstPrvek; CisloSestavy = cislo;
        }

        /// <summary>
        /// Drops the cached report, so the next read of Report chooses the layout again from the
        /// current Typ_sestavy.
        /// </summary>
        public void ClearReport()
        {
            if (_report != null)
            {
                _report = null;
            }
        }

        /// <summary>
        /// Rebuilt on every read. The classification data is fetched from the VARIANTA ancestor
        /// each time.
        /// </summary>
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // zjistim existenci zatrideni
                IPrvek var = prvekVlastnost;
                // The loop stops only at a VARIANTA node; nothing here ends it if the parent chain
                // contains none.
                while (var.TypPrvku != TYP_UZLU.VARIANTA) { var = var.Parent; }

                System.Data.DataSet dsZatrideni = ((IVarianta)var).ZatrideniCPD();
                _zalozka = new ucProdexSELDARO(dsZatrideni, prvekVlastnost);
                
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                // The instance is cached after the first read, and the hard cast requires
                // Typ_sestavy to be a non-null int.
                if (_report == null)
                {
                    switch ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"])
                    {

                        case 1:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Prodex3861();
                            JmenoDataSetu = "Technicka specifikace";
                            break;
                        // Type 2 sets only the dataset name and leaves _report null.
                        case 2:
                            JmenoDataSetu = "Polozkovy rozpocet";
                            break;
                        default:
                            _report = new AspeClient.CR_cz.CR_Prazdny();
                            JmenoDataSetu = "xxxx";
                            break;
                    }
                }

                return _report;
            }
        }

        public override string CisloSestavy
        {
            get
            {
                // Composed as stored number "." type; for example "3.8" with type 1 gives "3.8.1".
                return (_cisloSestavy + "." + TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString());
            }
            set { _cisloSestavy = value; }
        }

        /// <summary>
        /// Parameters are: type, node, variant, Excel flag, classification mark and classification
        /// type. Localisation is updated only for type 1.
        /// </summary>
        public override System.Data.DataSet VytvorDataSet()
        {
            System.Data.DataSet NoveData = null;
            object[] par = new object[6];

            
            IPrvek stavba_variant = prvekVlastnost;

            // This walk tests for the IVarianta interface, not for TYP_UZLU.VARIANTA as the
            // settings tab does, so the node itself counts if it implements IVarianta.
            while (!(stavba_variant is IVarianta))
            {
                stavba_variant = stavba_variant.Parent;
            }
            if (TabulkaNastaveni != null)
            {
                    par[0] = TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    par[1] = prvekVlastnost;
                par[2] = stavba_variant;
                par[3] = TabulkaNastaveni.Rows[0]["Excel"];
                par[4] = TabulkaNastaveni.Rows[0]["TridZnacka"];
                par[5] = TabulkaNastaveni.Rows[0]["Typ_zatrideni"];

                NoveData = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.TZP_108_prodexSELDARO, par);
                // A copy is added rather than TabulkaNastaveni itself, so repeated builds do not
                // try to attach the same table to a second DataSet.
                NoveData.Tables.Add(TabulkaNastaveni.Copy());
            }
            // Without settings, par[0] is null and the unboxing cast throws.
            if ((int)par[0] == 1)
            {
                // In the Report getter, type 2 leaves _report null and other types get the empty
                // layout, so localisation runs only for type 1.
                UpdateReportObjectsLocalization();
            }
            return NoveData;
        }
    }
}
