/*
 * Feeds the controlling report by objects for one variant. Report lazily creates the per-object
 * report with dataset name CTRL_PO_OBJEKTECH, and the settings tab is an empty control.
 * VytvorDataSet sends the variant's KodVety and today's date to the server print call and appends
 * a nazvy table with the parent project's description. The element is cast to IVarianta and its
 * parent to IZakazka.
 */
using System.Data;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient
{
    class ObjectCostReport : ReportBase
    {
        #region vnitřní proměnné
        private string _cisloSestavy = "";

        #endregion

        # region Konstruktor

        public ObjectCostReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.CONTROLLING_PO_OBJEKTECH;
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
                    this._report = new CR_cz.Modul_10_Controlling.CR_CTRL_PoObjektech();
                    this.JmenoDataSetu = "CTRL_PO_OBJEKTECH";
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
        /// The server call always receives today's date; AcceptChanges then marks all rows,
        /// including the added nazvy row, as unchanged.
        /// </summary>
        public override DataSet VytvorDataSet()
        {

            DataSet vrData = null;

            // cerpani rozpoctu - hlavni objekty
            vrData = SdileneObjekty.ModulASPESpravce.Tisk(
                TISK_TYP_SESTAVY.CONTROLLING_PO_OBJEKTECH, new object[] { ((IVarianta)prvekVlastnost).KodVety, System.DateTime.Today });

            pridejZakazku(ref vrData);

            vrData.AcceptChanges();

            UpdateReportObjectsLocalization();
            return vrData;
        }

        /// <summary>
        /// Adds a one-row nazvy table whose only column, zak, holds the tree description of the
        /// element's parent.
        /// </summary>
        private void pridejZakazku(ref DataSet ds)
        {
            DataTable tblNazvy = new DataTable("nazvy");
            tblNazvy.Columns.Add(new DataColumn("zak"));

            DataRow row = tblNazvy.NewRow();
            row["zak"] = ((IZakazka)prvekVlastnost.Parent).VratPopisDoStromu();
            tblNazvy.Rows.Add(row);

            ds.Tables.Add(tblNazvy);
        }
        #endregion
    }
}
