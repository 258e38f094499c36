/*
 * Computes a cost structure breakdown for a period from data the settings tab has already loaded,
 * with no further server call. VytvorDataSet takes the period, selected PKV types, selected
 * objects and a preloaded dataset from row 0 of TabulkaNastaveni. It builds an empty print dataset
 * with vytvorTiskovyDataSet, then fills its data1 (initial states) and data2 (movements) tables
 * through naplnCenu, one row per selected PKV type. A final row per table holds how far the
 * typ_pkv 1 totals exceed the selected types. Report lazily creates the structure report with
 * dataset name CTRL_STRUKTURA_NAKLADU.
 */
using System;
using System.Collections;
using System.Data;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient
{
    class CostStructureReport : ReportBase
    {
        #region vnitřní proměnné
        private string _cisloSestavy = "";
        #endregion

        # region Konstruktor

        public CostStructureReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.CONTROLLING_STRUKTURA_NAKLADU;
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
                    this._zalozka = new AspeClient.zalozkaParametry.ucCTRL_StrukturaNakladu(prvekVlastnost);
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
                    this._report = new CR_cz.Modul_10_Controlling.CR_CTRL_StrukturaNakladu();
                    this.JmenoDataSetu = "CTRL_STRUKTURA_NAKLADU";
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
        /// Returns null when the settings table is missing or empty. The preloaded dataset is
        /// indexed by position: table 1 lists PKV types with typ_pkv, znacka and nazev, table 2
        /// holds initial states in cena, and table 3 holds movements in castka and korekce. Rows in
        /// tables 2 and 3 carry k_etapa, od, do and k_typ_pkv.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet vrData = null;

            if (this.TabulkaNastaveni != null && this.TabulkaNastaveni.Rows.Count > 0)
            {
                DateTime dtOd = (DateTime)this.TabulkaNastaveni.Rows[0]["datumOd"];
                DateTime dtDo = (DateTime)this.TabulkaNastaveni.Rows[0]["datumDo"];
                ArrayList lstPKV = (ArrayList)this.TabulkaNastaveni.Rows[0]["kodyPKV"];
                ArrayList lstObj = (ArrayList)this.TabulkaNastaveni.Rows[0]["kodyObj"];
                DataSet dsData = (DataSet)this.TabulkaNastaveni.Rows[0]["data"];

                // připravím data pro tisk
                vrData = this.vytvorTiskovyDataSet(dtOd, dtDo);

                string sql = string.Empty;

                // filtraci dat podle vybraných objektů
                if (lstObj.Count > 0)
                {
                    foreach (int kodObj in lstObj)
                    {
                        if (sql.Length > 0) sql += " or ";
                        sql += string.Format("k_etapa = {0}", kodObj);
                    }
                    sql = "(" + sql + ")";
                }

                // filtrace dat podle období
                if (sql.Length > 0) sql += " and ";
                // One day is added to the end date and compared with <, so rows whose do falls
                // anywhere on the end day itself are kept.
                sql += string.Format("od >= '{0}' and do < '{1}'",
                    dtOd.ToString("yyyy.MM.dd"), dtDo.AddDays(1).ToString("yyyy.MM.dd"));

                decimal pocatecniStavPKV = decimal.Zero;
                decimal pohybPKV = decimal.Zero;
                // Only the first PKV type with typ_pkv = 1 is used as the total. Without one,
                // data1 and data2 stay empty and the legend is not set.
                DataRow[] rowsCerpatel = dsData.Tables[1].Select("typ_pkv = 1");
                if (rowsCerpatel.Length > 0)
                {
                    #region Výpočet čerpatele
                    // vypočtu počáteční stavy
                    foreach (DataRow row in dsData.Tables[2].Select(
                        string.Format(sql + " and k_typ_pkv = {0}", (int)rowsCerpatel[0]["k_typ_pkv"])))
                    {
                        // Values that are not decimal, such as DBNull, count as zero.
                        pocatecniStavPKV += row["cena"] is decimal ? (decimal)row["cena"] : decimal.Zero;
                    }
                    // vypočtu pohyby pkv
                    foreach (DataRow row in dsData.Tables[3].Select(
                        string.Format(sql + " and k_typ_pkv = {0}", (int)rowsCerpatel[0]["k_typ_pkv"])))
                    {
                        pohybPKV += row["castka"] is decimal ? (decimal)row["castka"] : decimal.Zero;
                        pohybPKV += row["korekce"] is decimal ? (decimal)row["korekce"] : decimal.Zero;
                    }
                    #endregion

                    #region Výpočet nadřízených prvků
                    decimal startCenaPKV = 0;
                    decimal startCenaKorekce = 0;
                    string sTemp = string.Empty;
                    // Each selected PKV type adds one row to data1, one row to data2 and a "mark -
                    // name" entry to the legend; startCenaPKV and startCenaKorekce accumulate the
                    // unclipped sums.
                    foreach (DataRow row in dsData.Tables[1].Rows)
                    {
                        if (lstPKV.Contains((int)row["k_typ_pkv"]))
                        {
                            string sPopis = row["znacka"] is string ? row["znacka"].ToString().Trim() : string.Empty;
                            string sql2 = String.Format(sql + " and k_typ_pkv = {0}", (int)row["k_typ_pkv"]);

                            if (sTemp.Length > 0) sTemp += "; ";
                            sTemp += (row["znacka"] is string ? row["znacka"].ToString().Trim() : string.Empty)
                                + " - " + (row["nazev"] is string ? row["nazev"].ToString().Trim() : string.Empty);

                            // přičtu pkv korekci
                            startCenaPKV += naplnCenu(dsData.Tables[2], vrData.Tables["data1"], sPopis, sql2);
                            // přičtu pohyby pkv
                            startCenaKorekce += naplnCenu(dsData.Tables[3], vrData.Tables["data2"], sPopis, sql2);
                        }
                    }
                    // The legend always ends with the remainder label, matching the delta rows
                    // added below.
                    sTemp += "; " + StringResource.GetString("strZbytekNakl");
                    vrData.Tables["info"].Rows[0]["legenda"] = sTemp;
                    #endregion

                    #region Doplnění rozdílu
                    {
                        DataRow row = vrData.Tables["data1"].NewRow();
                        row["popis"] = StringResource.GetString("strDelta");
                        // The delta is the total type's sum minus the selected types' sum, floored
                        // at zero: 1000 against 700 gives 300, and 1000 against 1200 gives 0.
                        row["hodnota"] = (pocatecniStavPKV - startCenaPKV) > decimal.Zero ?
                            (pocatecniStavPKV - startCenaPKV) : decimal.Zero;
                        vrData.Tables["data1"].Rows.Add(row);

                        row = vrData.Tables["data2"].NewRow();
                        row["popis"] = StringResource.GetString("strDelta");
                        row["hodnota"] = (pohybPKV - startCenaKorekce) > decimal.Zero ?
                            (pohybPKV - startCenaKorekce) : decimal.Zero;
                        vrData.Tables["data2"].Rows.Add(row);
                    }
                    #endregion
                }

                // AcceptChanges marks all rows added above as unchanged.
                vrData.AcceptChanges();
                UpdateReportObjectsLocalization();
            }

            return vrData;
        }

        /// <summary>
        /// Sums the rows of dtData matching sql, appends one popis/hodnota row to dtAdd and returns
        /// the sum. A cena column decides the source: a table with cena sums that column, and any
        /// other table sums castka plus korekce. The added row is floored at zero but the returned
        /// sum is not, so -50 is shown as 0 yet still lowers the caller's total. With no matching
        /// rows, a 0 row is still added.
        /// </summary>
        private decimal naplnCenu(DataTable dtData, DataTable dtAdd, string popis, string sql)
        {
            decimal cena = 0;

            DataRow[] rows = dtData.Select(sql); // filtrované dat
            if (rows.Length > 0)
            {
                if (dtData.Columns.Contains("cena"))
                {
                    foreach (DataRow r in rows)
                    {
                        cena += r["cena"] is decimal ? (decimal)r["cena"] : decimal.Zero;
                    }
                }
                else
                {
                    foreach (DataRow r in rows)
                    {
                        cena += r["castka"] is decimal ? (decimal)r["castka"] : decimal.Zero;
                        cena += r["korekce"] is decimal ? (decimal)r["korekce"] : decimal.Zero;
                    }
                }
            }

            DataRow drNovy = dtAdd.NewRow();
            drNovy["popis"] = popis;
            drNovy["hodnota"] = cena > decimal.Zero ? cena : decimal.Zero;
            dtAdd.Rows.Add(drNovy);

            return cena;
        }

        /// <summary>
        /// Builds the empty print dataset: info with one row, plus data1 and data2 holding popis
        /// and hodnota. objekt is filled only when the element is an ETAPA node; stavba comes from
        /// the first ZAKAZKA above it, and firma from the root node, which is cast to IUtvar.
        /// legenda is left empty here and set by VytvorDataSet. The period uses the current
        /// culture's short date format.
        /// </summary>
        private DataSet vytvorTiskovyDataSet(DateTime dtOd, DateTime dtDo)
        {
            DataSet vrData = new DataSet();
            // vytvoření tabulky OBJEKT
            DataTable dtOsnova = new DataTable("info");
            dtOsnova.Columns.Add("firma", typeof(string));
            dtOsnova.Columns.Add("stavba", typeof(string));
            dtOsnova.Columns.Add("objekt", typeof(string));
            dtOsnova.Columns.Add("obdobi", typeof(string));
            dtOsnova.Columns.Add("legenda", typeof(string));
            vrData.Tables.Add(dtOsnova);

            IPrvek pr = prvekVlastnost;
            string objekt = string.Empty;
            if (pr.TypPrvku == AspeSdilene.Enums.TYP_UZLU.ETAPA)
            {
                objekt = ((IEtapa)pr).VratPopisUzlu();
            }
            while (pr.TypPrvku != AspeSdilene.Enums.TYP_UZLU.ZAKAZKA) { pr = pr.Parent; }
            string stavba = ((IZakazka)pr).VratPopisDoStromu();
            while (pr.Parent != null)
            {
                pr = pr.Parent;
            }
            string firma = ((IUtvar)pr).VratPopisDoStromu();

            DataRow row = dtOsnova.NewRow();
            row["firma"] = firma;
            row["stavba"] = stavba;
            row["objekt"] = objekt;
            row["obdobi"] = dtOd.ToString("d") + " - " + dtDo.ToString("d");
            dtOsnova.Rows.Add(row);
            // vytvoření tabulky data1
            dtOsnova = new DataTable("data1");
            dtOsnova.Columns.Add("popis", typeof(string));
            dtOsnova.Columns.Add("hodnota", typeof(decimal));
            vrData.Tables.Add(dtOsnova);
            // vytvoření tabulky data2
            dtOsnova = new DataTable("data2");
            dtOsnova.Columns.Add("popis", typeof(string));
            dtOsnova.Columns.Add("hodnota", typeof(decimal));
            vrData.Tables.Add(dtOsnova);

            return vrData;
        }
        #endregion
    }
}
