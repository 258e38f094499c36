/*
 * Feeds the controlling recap of all corrections for one variant. Report lazily creates the recap
 * report with dataset name CTRL_REKAP_KOREKCI, and the settings tab is an empty control.
 * VytvorDataSet asks the server print call for data using the variant's KodVety and today's date,
 * then appends a nazvy table naming the variant and its project. The element is cast to IVarianta
 * and its parent to IZakazka, so it has to be a variant whose parent is a project.
 */
using System.Data;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient
{
    class CorrectionRecapReport : ReportBase
    {
        #region vnitřní proměnné
        private string _cisloSestavy = "";

        #endregion

        # region Konstruktor

        public CorrectionRecapReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.CONTROLLING_REKAP_VSECH_KOREKCI;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        #endregion

        #region Public vlastnosti

        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (this._zalozka == null)
                {
                    this._zalozka = new AspeClient.ucPrazdne();
                }

                return this._zalozka;
            }
        }

        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                if (this._report == null)
                {
                    this._report = new CR_cz.Modul_10_Controlling.CR_CTRL_RekapKorekci();
                    this.JmenoDataSetu = "CTRL_REKAP_KOREKCI";
                }

                return this._report;
            }
        }

        #endregion

        #region Public metody

        public override string CisloSestavy
        {
            get { return _cisloSestavy; }
            set { _cisloSestavy = value; }
        }

        /// <summary>
        /// The server call always receives today's date as its second parameter. AcceptChanges then
        /// marks the added nazvy row and all returned rows as unchanged.
        /// </summary>
        public override DataSet VytvorDataSet()
        {

            DataSet vrData = null;

            // cerpani rozpoctu - hlavni objekty
            vrData = SdileneObjekty.ModulASPESpravce.Tisk(
                TISK_TYP_SESTAVY.CONTROLLING_REKAP_VSECH_KOREKCI, new object[] { ((IVarianta)prvekVlastnost).KodVety, System.DateTime.Today });

            pridejVarAZak(ref vrData);

            vrData.AcceptChanges();

            UpdateReportObjectsLocalization();
            return vrData;
        }

        /// <summary>
        /// Adds a one-row nazvy table: var holds the variant's tree description and zak that of its
        /// parent.
        /// </summary>
        private void pridejVarAZak(ref DataSet ds)
        {
            DataTable tblNazvy = new DataTable("nazvy");
            tblNazvy.Columns.Add(new DataColumn("zak"));
            tblNazvy.Columns.Add(new DataColumn("var"));

            DataRow row = tblNazvy.NewRow();
            row["var"] = ((IVarianta)prvekVlastnost).VratPopisDoStromu();
            row["zak"] = ((IZakazka)prvekVlastnost.Parent).VratPopisDoStromu();
            tblNazvy.Rows.Add(row);

            ds.Tables.Add(tblNazvy);
        }
        #endregion
    }
}
