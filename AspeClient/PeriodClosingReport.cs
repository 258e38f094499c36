/*
 * Feeds the period-closing check report from a table and a closing date handed in by the caller.
 * The constructor keeps both and sets the dataset name Uzavirani_Obdobi; the settings tab is an
 * empty control. VytvorDataSet calls the server print call with two empty parameters. It then adds
 * a copy of the caller's table as data, the nazvy names of variant and project, and a Parametry
 * row carrying the closing date.
 */
using System.Data;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient
{
    class PeriodClosingReport : ReportBase
    {
        #region vnitřní proměnné
        private string _cisloSestavy = "";
        DataTable dt_imp;
        object datum_uz;
        #endregion

        # region Konstruktor

        public PeriodClosingReport(string cislo, IPrvek vstPrvek, DataTable dt, object datum)
        {
            Jmeno = TISK_TYP_SESTAVY.STAVBA_KONTROLA_UZAVIRANI;
            prvekVlastnost = vstPrvek;
            dt_imp = dt;
            datum_uz = datum;
            CisloSestavy = cislo;
            JmenoDataSetu = "Uzavirani_Obdobi";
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
                    this._report = new AspeClient.CR_cz.CR_Uzavirani_obdobi();
                    this.JmenoDataSetu = "Uzavirani_Obdobi";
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

        public override DataSet VytvorDataSet()
        {
            DataSet vrData = null;

            vrData = SdileneObjekty.ModulASPESpravce.Tisk(
                TISK_TYP_SESTAVY.STAVBA_KONTROLA_UZAVIRANI, new object[2]);
            // Renaming changes the name of the caller's own table, not only the copy added next.
            dt_imp.TableName = "data";
            vrData.Tables.Add(dt_imp.Copy()); //tohle je datatable
            pridejVarAZak(ref vrData);

            // Parametry is created with one empty row when the server result lacks it, so the
            // closing date always has a row to go into.
            if (!vrData.Tables.Contains("Parametry"))
            {
                vrData.Tables.Add("Parametry");
                vrData.Tables["Parametry"].Rows.Add();
            }

            vrData.Tables["Parametry"].Columns.Add("datum_uzaverky", typeof(System.DateTime));
            vrData.Tables["Parametry"].Rows[0]["datum_uzaverky"] = datum_uz;

            vrData.AcceptChanges();

            UpdateReportObjectsLocalization();
            return vrData;
        }

        /// <summary>
        /// Adds a one-row nazvy table with the tree descriptions of the variant and its parent
        /// project; the element must be an IVarianta whose parent is an IZakazka.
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
