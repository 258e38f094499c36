/*
 * Builds the data for a cost-development chart report. The settings control and the report object
 * are created lazily on first access. VytvorDataSet reads the report date, the selected cost-type
 * codes, the object codes, a cumulation flag and a source data set from the first settings row,
 * and fills a three-table data set (info, dataHeader, data). It adds one header row per selected
 * cost type, plus one for the cost type marked typ_pkv = 1. For each header code it emits a
 * running total per period, in thousands. With cumulation, the typ_pkv = 1 series becomes that
 * series minus all the others.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using AspeClient.zalozkaParametry;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Data;
using AspeClient.CR_cz.Modul_10_Controlling;

namespace AspeClient
{
    class CostDevelopmentReport: ReportBase
    {

        #region nastaveni sestavy

        string _cisloSestavy = ""; 
        public CostDevelopmentReport(string cislo, IPrvek vstPrvek)
        {
            this.Jmeno = TISK_TYP_SESTAVY.VYVOJ_NAKLADU;
            this.prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }

        /// <summary>
        /// Vrati Uc nastaveni sestavy.
        /// </summary>
        /// <returns>Control pro cilovou controlu</returns>
        public override Control ZalozkaNastaveniSestavy
        {
            // The settings control is built once for the current element, and the same instance is
            // returned on later calls.
            get
            {
                if (this._zalozka == null)
                    this._zalozka = new ucCTRL_VyvojNakladu(this.prvekVlastnost);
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
                // The report and its data set name are set together, and only on first access.
                if (this._report == null)
                {
                    this._report = new CR_CTRL_VyvojNakladu();
                    this.JmenoDataSetu = "CTRL_VYVOJ_NAKLADU";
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
        /// Returns null when there is no settings row. Only the first row is read, and each cell
        /// must hold the type cast here or the cast throws.
        /// </summary>
        public override DataSet VytvorDataSet(){
            DataSet retVal = null;
            if ((this.TabulkaNastaveni != null) && (this.TabulkaNastaveni.Rows.Count > 0)){

                DateTime dtKDatu = (DateTime)this.TabulkaNastaveni.Rows[0]["datum"];
                ArrayList kodyPKV = (ArrayList)this.TabulkaNastaveni.Rows[0]["kodyPKV"];
                bool kumulace = (bool)TabulkaNastaveni.Rows[0]["kumulace"];
                ArrayList kodyObj = (ArrayList)this.TabulkaNastaveni.Rows[0]["kodyObj"];
                DataSet data = (DataSet)this.TabulkaNastaveni.Rows[0]["data"];
                // The data set is created first so header and value rows can be added to its
                // tables by index: Tables[1] is dataHeader and Tables[2] is data.
                retVal = vytvorTiskovyDataSet(dtKDatu, kumulace);
                string where = "";
                // Builds an OR filter over object codes; for example, codes 3 and 7 give "(k_etapa
                // = 3 or k_etapa = 7)". An empty list leaves the filter empty, so no object
                // restriction applies.
                if (kodyObj.Count > 0){
                    foreach (int i in kodyObj){
                        if (where.Length > 0){
                            where += " or ";
                        }
                        where += String.Format("k_etapa = {0}", i);
                    }
                    where = "(" + where + ")";
                }
                
                int kodPKV = -1;
                
                // The cost type with typ_pkv = 1 becomes the reference series kodPKV. If there is
                // none, no header rows are added at all, kodPKV stays -1 and the data table
                // remains empty.
                DataRow[] rows = data.Tables[1].Select("typ_pkv = 1");
                if (rows.Length != 0){
                    // Header rows follow the order of source Tables[1], not the order of the
                    // selected-code list. A missing znacka or nazev contributes an empty string to
                    // the label.
                    foreach (DataRow row in data.Tables[1].Rows){
                        if (kodyPKV.Contains((int)row["k_typ_pkv"])){
                            pridejRadekDoHlavicky(retVal.Tables[1], (int)row["k_typ_pkv"], (row["znacka"] is string ? ((string)row["znacka"]).Trim() : String.Empty) + " - " + (row["nazev"] is string ? ((string)row["nazev"]).Trim() : String.Empty));
                        }
                    }
                    kodPKV = (int)rows[0]["k_typ_pkv"];
                    // The label depends on cumulation: with it, the reference series later shows
                    // costs other than the selected types; without it, total costs.
                    pridejRadekDoHlavicky(retVal.Tables[1], kodPKV, kumulace ? StringResource.GetString("strOstNaklady") : StringResource.GetString("strCelkNaklady"));
                }
                DataTable dtDataSource = data.Tables[0];
                // Adding one day and comparing with less-than keeps periods that end on the report
                // date at any time of day. Sorting by period end makes the running totals below
                // grow in time order.
                DataRow[] druhy = dtDataSource.Select(String.Format("do < '{0}'", dtKDatu.AddDays(1).ToString("yyyy.MM.dd")), "do");

                if (druhy.Length != 0){
                    foreach (DataRow row in retVal.Tables[1].Rows){
                        // shared_sum is reset per header code and accumulates across all periods,
                        // so each series is cumulative from the first period.
                        decimal shared_sum = 0;

                        // Each series starts with a zero point dated at the start of the first
                        // period, because shared_sum is still 0 here.
                        DataRow drN = retVal.Tables[2].NewRow();
                        drN["kod"] = (int)row["kod"];
                        drN["datum"] = ((DateTime)druhy[0]["od"]).Date;
                        drN["hodnota"] = shared_sum / 1000;
                        retVal.Tables[2].Rows.Add(drN);

                        // Combines the object filter with this code, e.g. "(k_etapa = 3) and
                        // k_typ_pkv = 5". With no objects, only the code condition remains.
                        string whereSpecific = where + (where.Length > 0 ? " and " : "");
                        whereSpecific += String.Format("k_typ_pkv = {0}", (int)row["kod"]);

                        foreach (DataRow drT in druhy){
                            // Picks cost rows lying inside this period. The end bound uses the
                            // next day with less-than, so the whole end day counts.
                            DataRow[] dataR = data.Tables[3].Select(whereSpecific + " and od >= '" + ((DateTime)drT["od"]).ToString("yyyy.MM.dd") + "' and do < '" + ((DateTime)drT["do"]).AddDays(1).ToString("yyyy.MM.dd") + "'");
                            if (dataR.Length > 0){
                                foreach (DataRow dr in dataR){
                                    // castka and korekce both add to the total. A value that is
                                    // not a decimal, such as DBNull, counts as 0.
                                    shared_sum += (dr["castka"] is decimal ? (decimal)dr["castka"] : 0) + (dr["korekce"] is decimal ? (decimal)dr["korekce"] : 0);
                                }
                            }

                            drN = retVal.Tables[2].NewRow();
                            drN["kod"] = (int)row["kod"];
                            drN["datum"] = ((DateTime)drT["do"]).Date;
                            // Values are stored in thousands, so a running total of 1500000
                            // becomes 1500.
                            drN["hodnota"] = shared_sum / 1000;
                            retVal.Tables[2].Rows.Add(drN);
                        }


                    }

                    // For each period end, cumul is the reference value minus every other series'
                    // value on that date; it then replaces the reference value, floored at 0.
                    // Example: a reference of 900 with selected types of 300 and 200 gives 400; if
                    // those types summed to 1000, the result would be 0.
                    if (kumulace){
                        foreach (DataRow row in druhy){
                            decimal cumul = 0;
                            foreach (DataRow drT in retVal.Tables[1].Rows){
                                // Points are matched by code and by period end date, using the
                                // same yyyy.MM.dd form they were written with.
                                DataRow[] ownCost = retVal.Tables[2].Select(String.Format("datum = '{0}' and kod = {1}", ((DateTime)row["do"]).ToString("yyyy.MM.dd"), (int)drT["kod"]));
                                if (ownCost.Length != 0){
                                    // The reference code adds and every other header code
                                    // subtracts. A code with no point on this date is skipped.
                                    if ((int)ownCost[0]["kod"] == kodPKV){
                                        cumul += (decimal)ownCost[0]["hodnota"];
                                    }
                                    else{
                                        cumul -= (decimal)ownCost[0]["hodnota"];
                                    }
                                }
                            }
                            // Only the reference point of this date is overwritten; the points of
                            // the other codes keep their running totals.
                            DataRow[] ownCost2 = retVal.Tables[2].Select(String.Format("datum = '{0}' and kod = {1}", ((DateTime)row["do"]).ToString("yyyy.MM.dd"), kodPKV));
                            if (ownCost2.Length != 0){
                                ownCost2[0]["hodnota"] = cumul > 0 ? cumul : 0;
                            }
                        }
                    }
                }
              
                // Marks all added rows as unchanged before the data set is returned.
                retVal.AcceptChanges();
                this.UpdateReportObjectsLocalization();
            }
            return retVal;
        }

        private void pridejRadekDoHlavicky(DataTable dtAdd, int kod, string popis){
            DataRow dr = dtAdd.NewRow();
            dr["kod"] = kod;
            dr["popis"] = popis;
            dtAdd.Rows.Add(dr);
        }

        /// <summary>
        /// Builds the three tables in the order info, dataHeader, data. VytvorDataSet relies on
        /// that order through Tables[1] and Tables[2].
        /// </summary>
        private DataSet vytvorTiskovyDataSet(DateTime dtKDatu, bool kumulace){
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("info");
            dt.Columns.Add("firma", typeof(string));
            dt.Columns.Add("stavba", typeof(string));
            dt.Columns.Add("objekt", typeof(string));
            dt.Columns.Add("obdobi", typeof(string));
            dt.Columns.Add("kumulace", typeof(bool));

            ds.Tables.Add(dt);
            IPrvek par = this.prvekVlastnost 
                        ;
            string objekt = string.Empty;
            // The object description is filled only when the element itself is an ETAPA node;
            // otherwise it stays empty.
            if (par.TypPrvku == TYP_UZLU.ETAPA){
                objekt = ((par as IEtapa).VratPopisUzlu());
            }
            // The element or an ancestor must be a ZAKAZKA node, since this loop has no other
            // stop. The tree root reached afterwards is read as an IUtvar for the firm name.
            while (par.TypPrvku != TYP_UZLU.ZAKAZKA){
                par = par.Parent;
            }

            string stavba = ((par as IZakazka).VratPopisDoStromu());
            while (par.Parent != null){
                par = par.Parent;
            }
            string firma = ((par as IUtvar).VratPopisDoStromu());
            DataRow drow = dt.NewRow();
            drow["firma"] = firma;
            drow["stavba"] = stavba;
            drow["objekt"] = objekt;
            // The period is the report date in the current culture's short date form.
            drow["obdobi"] = dtKDatu.ToString("d");
            drow["kumulace"] = kumulace;


            dt.Rows.Add(drow);
            dt = new DataTable("dataHeader");
            dt.Columns.Add("kod", typeof(int));
            dt.Columns.Add("popis", typeof(string));

            ds.Tables.Add(dt);
            dt = new DataTable("data");
            dt.Columns.Add("kod", typeof(int));
            dt.Columns.Add("datum", typeof(DateTime));
            dt.Columns.Add("hodnota", typeof(decimal));

            ds.Tables.Add(dt);
            return ds;
        }
    }
}
