/*
 * Builds the data for a margin-development chart report over the window from datumOd to datumDo.
 * VytvorDataSet reads its settings from the first settings row and takes the closing date from the
 * nearest variant. It then fills up to five series, codes 1 to 5, each with a header row and
 * points in thousands. Every series walks its source rows sorted by period end, groups rows
 * sharing an end date, and passes each period to pridejData. pridejData keeps only points inside
 * the window and interpolates points at its edges. Series 1 and 2 hold per-period sums, series 3
 * to 5 hold running totals, and series 3 and 4 are extended past the closing date with plan curves
 * from vratDataProPlan.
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
using AspeShared;

namespace AspeClient
{
    class MarginDevelopmentReport : ReportBase
    {

        #region nastaveni sestavy

        string _cisloSestavy = "";
        public MarginDevelopmentReport(string cislo, IPrvek vstPrvek)
        {
            this.Jmeno = TISK_TYP_SESTAVY.VOJ_NAKLADU_MARZE;
            this.prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }

        /// <summary>
        /// Vrati Uc nastaveni sestavy.
        /// </summary>
        /// <returns>Control pro cilovou vkladani nastaveni sestavy</returns>
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // The settings control is built once for the current element and reused on later
                // calls.
                if (this._zalozka == null)
                    this._zalozka = new ucCTRL_VyvojMarze(this.prvekVlastnost);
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
                // The report and JmenoDataSetu are set only on first access.
                if (this._report == null)
                {
                    this._report = new CR_CTRL_VyvojMarze();
                    this.JmenoDataSetu = "CTRL_VYVOJ_MARZE";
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
            DataSet retVal = null;
            // Returns null when there is no settings row. zahajeni is the date every series starts
            // from, and datumOd and datumDo bound the printed window.
            if ((this.TabulkaNastaveni != null) && (this.TabulkaNastaveni.Rows.Count > 0))
            {
                DateTime dtOd = (DateTime)this.TabulkaNastaveni.Rows[0]["zahajeni"];
                DateTime dtDo = (DateTime)this.TabulkaNastaveni.Rows[0]["dokonceni"];
                DateTime dtDatumOd = (DateTime)this.TabulkaNastaveni.Rows[0]["datumOd"];
                DateTime dtDatumDo = (DateTime)this.TabulkaNastaveni.Rows[0]["datumDo"];
                ArrayList kodyObj = (ArrayList)this.TabulkaNastaveni.Rows[0]["kodyObj"];
                DataSet data = (DataSet)this.TabulkaNastaveni.Rows[0]["data"];
                IPrvek par = this.prvekVlastnost;
                // The element or an ancestor must be a VARIANTA node, since this loop has no other
                // stop. Its dat_uzaverky property gives the closing date.
                while (par.TypPrvku != TYP_UZLU.VARIANTA){
                    par = par.Parent;
                }
                DateTime dtUzaverka = DateTime.MinValue;
                object uzaverka = (par as IVarianta).VratVlastnost("dat_uzaverky");
                // A closing date that is not a DateTime leaves DateTime.MinValue. In that case
                // every window end counts as after closing, and every plan point qualifies.
                if (uzaverka is DateTime){
                    dtUzaverka = (DateTime)uzaverka;
                }

                retVal = vytvorTiskovyDataSet(dtDatumOd, dtDatumDo, dtUzaverka);
                string where = "";
                // Builds the object filter; for example, codes 3 and 7 give "(k_etapa = 3 or
                // k_etapa = 7)". An empty filter means no object restriction.
                if (kodyObj.Count > 0)
                {
                    foreach (int i in kodyObj)
                    {
                        if (where.Length > 0)
                        {
                            where += " or ";
                        }
                        where += String.Format("k_etapa = {0}", i);
                    }
                    where = "(" + where + ")";
                }


                // Reads the cost-type code with typ_pkv = 2, used by series 1 and 3, and the one
                // with typ_pkv = 1, used by series 2 and 4. Each lookup reads rows[0], so a
                // matching row must exist.
                DataRow[] rows = data.Tables[1].Select(String.Format("typ_pkv = {0}", 2));
                int kodTypPKV = (int)rows[0]["k_typ_pkv"];
                rows = data.Tables[1].Select(String.Format("typ_pkv = {0}", 1));
                int kodTypPKV2 = (int)rows[0]["k_typ_pkv"];
                int idKod = 1;
                DateTime dtSel = dtOd;
                DateTime dtSelLast = dtOd;
                decimal fKPP = 0;
                decimal fKPPlast = 0;
                // A format pattern taking the cost-type code as {0}, with the object filter
                // appended, e.g. "k_typ_pkv = {0} and (k_etapa = 3)".
                string whereSpecific = "k_typ_pkv = {0}";
                bool sendData = true;
                if (where.Length > 0){
                    whereSpecific += " and " + where;
                }


                // Series 1 reads source Tables[4] for the typ_pkv = 2 code, sorted by start date
                // and then end date.
                rows = data.Tables[4].Select(String.Format(whereSpecific, kodTypPKV), "od, do");
                if (rows.Length > 0)
                {
                    pridejRadekDoHlavicky(retVal.Tables[1], idKod, StringResource.GetString("strVyvojOC"));

                    foreach (DataRow dr in rows)
                    {
                        // A new end date closes the current period: it is emitted, its sum becomes
                        // the previous value, and the sum restarts at 0, so series 1 points are
                        // per-period sums. If the first row's end date differs from zahajeni, the
                        // first change emits a zero point at zahajeni when that date lies in the
                        // window.
                        if (dr["do"] is DateTime && dtSel != (DateTime)dr["do"])
                        {
                            if (pridejData(dtDatumOd, dtDatumDo,dtSel, dtSelLast, fKPP, fKPPlast, idKod, retVal.Tables[2])){
                                sendData = false;
                                break;
                            }
                            fKPPlast = fKPP;
                            fKPP = 0;
                            dtSelLast = dtSel;
                            dtSel = (DateTime)dr["do"];
                        }
                        // Rows whose do is not a DateTime join the current period. cena must hold
                        // a decimal.
                        fKPP += (decimal)dr["cena"];
                    }
                    // Emits the last period, which no later date change closes.
                    if (sendData){
                        pridejData(dtDatumOd, dtDatumDo, dtSel, dtSelLast, fKPP, fKPPlast, idKod, retVal.Tables[2]);
                    }
                    // When the closing date is before the window end, the last period value is
                    // repeated at the window end so the line reaches the right edge.
                    if (dtUzaverka < dtDatumDo){
                        pridejRadekDoDat(retVal.Tables[2], idKod, dtDatumDo, fKPP);
                    }
                }

                idKod = 2;
                dtSel = dtOd;
                dtSelLast = dtOd;
                fKPP = 0;
                fKPPlast = 0;
                bool first = true;
                decimal fKPPsum = 0;
                // Series 2 reads the same source table for the typ_pkv = 1 code and also builds
                // per-period sums.
                rows = data.Tables[4].Select(String.Format(whereSpecific, kodTypPKV2), "od, do");
                if (rows.Length > 0)
                {
                    pridejRadekDoHlavicky(retVal.Tables[1], idKod, StringResource.GetString("strVyvojNC"));

                    foreach (DataRow dr in rows)
                    {
                        if (dr["do"] is DateTime && dtSel != (DateTime)dr["do"])
                        {
                            if (pridejData(dtDatumOd, dtDatumDo, dtSel, dtSelLast, fKPP, fKPPlast, idKod, retVal.Tables[2]))
                            {
                                break;
                            }
                            // Captures the first period's sum in fKPPsum. The change at rows[0]
                            // only closes the empty starting period, so it is skipped.
                            if (first && dr != rows[0]){
                                first = false;
                                fKPPsum = fKPP;
                            }
                            fKPPlast = fKPP;
                            fKPP = 0;
                            dtSelLast = dtSel;
                            dtSel = (DateTime)dr["do"];
                        }
                        fKPP += (decimal)dr["cena"];
                    }
                    if (sendData){
                        pridejData(dtDatumOd, dtDatumDo, dtSel, dtSelLast, fKPP, fKPPlast, idKod, retVal.Tables[2]);
                    }
                    // With a single period the first period is the last one.
                    if (first){
                        fKPPsum = fKPP;
                    }
                    // fKPPsum becomes the last period's sum minus the first, e.g. 800 and 500 give
                    // 300. Series 4 adds this amount to its plan values.
                    fKPPsum = fKPP - fKPPsum;
                    if (dtUzaverka < dtDatumDo){
                        pridejRadekDoDat(retVal.Tables[2], idKod, dtDatumDo, fKPP);
                    }
                }


                idKod = 3;
                dtSel = dtOd;
                dtSelLast = dtOd;
                fKPP = 0;
                fKPPlast = 0;
                sendData = true;

                // Series 3 reads source Tables[2] for the typ_pkv = 2 code. fKPP is not reset
                // between periods, so its points are running totals.
                rows = data.Tables[2].Select(String.Format(whereSpecific, kodTypPKV), "od, do");
                if (rows.Length > 0)
                {
                    pridejRadekDoHlavicky(retVal.Tables[1], idKod, StringResource.GetString("strProvVykony"));
                    foreach (DataRow dr in rows)
                    {
                        if (dr["do"] is DateTime && dtSel != (DateTime)dr["do"])
                        {
                            if (pridejData(dtDatumOd, dtDatumDo, dtSel, dtSelLast, fKPP, fKPPlast, idKod, retVal.Tables[2]))
                            {
                                sendData = false;
                                break;
                            }
                            fKPPlast = fKPP;
                            dtSelLast = dtSel;
                            dtSel = (DateTime)dr["do"];
                        }
                        fKPP += (decimal)dr["cena"];
                    }
                    if (sendData){
                        pridejData(dtDatumOd, dtDatumDo, dtSel, dtSelLast, fKPP, fKPPlast, idKod, retVal.Tables[2]);
                    }

                    if (dtUzaverka < dtDatumDo){
                        // Plan curve type 0 continues series 3 after the closing date; only plan
                        // points dated after closing are used.
                        DataSet KVP = vratDataProPlan(data, where, 0);
                        foreach (DataRow currKVP in KVP.Tables[0].Rows){
                            if ((DateTime)currKVP["datum"] > dtUzaverka){
                                fKPPlast = fKPP;
                                dtSelLast = dtSel;
                                dtSel = (DateTime)currKVP["datum"];
                                fKPP = (decimal)currKVP["cena"];
                                // Plan values are floored at the previous point, so the extended
                                // line never drops: a previous 1200 and a plan of 1100 give 1200.
                                // pridejData then interpolates the segment from the preceding
                                // point.
                                if (fKPP < fKPPlast){
                                    fKPP = fKPPlast;
                                }
                                if (pridejData(dtDatumOd, dtDatumDo, dtSel, dtSelLast, fKPP, fKPPlast, idKod, retVal.Tables[2])){
                                    sendData = false;
                                    break;
                                }
                            }

                        }
                    }
                }

                idKod = 4;
                dtSel = dtOd;
                dtSelLast = dtOd;
                fKPP = 0;
                fKPPlast = 0;
                sendData = true;
                
                // Series 4 reads source Tables[3] for the typ_pkv = 1 code and adds castka and
                // korekce into a running total. Both columns must hold decimals.
                rows = data.Tables[3].Select(String.Format(whereSpecific, kodTypPKV2), "od, do");
                if (rows.Length > 0)
                {
                    pridejRadekDoHlavicky(retVal.Tables[1], idKod, StringResource.GetString("strRustNakladu"));
                    foreach (DataRow dr in rows)
                    {
                        if (dr["do"] is DateTime && dtSel != (DateTime)dr["do"])
                        {
                            if (pridejData(dtDatumOd, dtDatumDo, dtSel, dtSelLast, fKPP, fKPPlast, idKod, retVal.Tables[2]))
                            {
                                sendData = false;
                                break;
                            }
                            fKPPlast = fKPP;
                            dtSelLast = dtSel;
                            dtSel = (DateTime)dr["do"];
                        }
                        fKPP += (decimal)dr["castka"];
                        fKPP += (decimal)dr["korekce"];
                    }
                    if (sendData){
                        pridejData(dtDatumOd, dtDatumDo, dtSel, dtSelLast, fKPP, fKPPlast, idKod, retVal.Tables[2]);
                    }

                    if (dtUzaverka < dtDatumDo){
                        // Plan curve type 1 continues series 4. It is shifted by fKPPsum from
                        // series 2 and floored at the previous value, as in series 3.
                        DataSet KVP = vratDataProPlan(data, where, 1);
                        foreach (DataRow currKVP in KVP.Tables[0].Rows){
                            if ((DateTime)currKVP["datum"] > dtUzaverka){
                                fKPPlast = fKPP;
                                dtSelLast = dtSel;
                                dtSel = (DateTime)currKVP["datum"];
                                fKPP = (decimal)currKVP["cena"] + fKPPsum;
                                if (fKPP < fKPPlast)
                                {
                                    fKPP = fKPPlast;
                                }
                                if (pridejData(dtDatumOd, dtDatumDo, dtSel, dtSelLast, fKPP, fKPPlast, idKod, retVal.Tables[2])){
                                    sendData = false;
                                    break;
                                }
                            }

                        }
                    }
                }

                idKod = 5;
                dtSel = dtOd;
                dtSelLast = dtOd;
                fKPP = 0;
                fKPPlast = 0;
                sendData = true;

                // Series 5 runs only when the source has a fakturace table. It filters by objects
                // alone and keeps a running total of cena, with no plan extension.
                if (data.Tables.Contains("fakturace")){
                    // An empty filter selects all rows; these rows are sorted by period end date.
                    rows = data.Tables["fakturace"].Select(where, "do");
                    if (rows.Length > 0)
                    {
                        pridejRadekDoHlavicky(retVal.Tables[1], idKod, StringResource.GetString("strSkutFakturace"));
                        foreach (DataRow dr in rows)
                        {
                            if (dr["do"] is DateTime && dtSel != (DateTime)dr["do"])
                            {
                                if (pridejData(dtDatumOd, dtDatumDo, dtSel, dtSelLast, fKPP, fKPPlast, idKod, retVal.Tables[2]))
                                {
                                    sendData = false;
                                    break;
                                }
                                fKPPlast = fKPP;
                                dtSelLast = dtSel;
                                dtSel = (DateTime)dr["do"];
                            }
                            fKPP += (decimal)dr["cena"];
                        }
                        if (sendData){
                            pridejData(dtDatumOd, dtDatumDo, dtSel, dtSelLast, fKPP, fKPPlast, idKod, retVal.Tables[2]);
                        }
                    }
                }



                // Marks all added rows as unchanged before the data set is returned.
                retVal.AcceptChanges();
                this.UpdateReportObjectsLocalization();
            }
            return retVal;
        }

        /// <summary>
        /// Emits the points of one segment, from dt2 (previous end, value c2) to dt1 (current end,
        /// value c1), that fall in the window dtOd to dtDo. A window edge strictly inside the
        /// segment gets a linearly interpolated point, and dt1 itself is kept when it lies in the
        /// window, bounds included.
        /// </summary>
        private bool pridejData(DateTime dtOd, DateTime dtDo, DateTime dt1, DateTime dt2, decimal c1, decimal c2, int kod, DataTable dtData){
            bool retVal = false;
            decimal val = 0;
   
            if (dt2 < dtOd && dt1 > dtOd){
                // Uses whole days of the spans. Example: dt2 at day 0 with 100, dt1 at day 30 with
                // 400 and a window start at day 10 give 10 / 30 * 300 + 100 = 200.
                val = (((decimal)(dtOd - dt2).Days / (decimal)(dt1 - dt2).Days) * (c1 - c2)) + c2;
                pridejRadekDoDat(dtData, kod, dtOd, val);
            }
            if (dt1 >= dtOd && dt1 <= dtDo){
                pridejRadekDoDat(dtData, kod, dt1, c1);
            }
            // Same interpolation at the window end. A segment spanning the whole window yields
            // just the two edge points.
            if (dt2 < dtDo && dt1 > dtDo){
                val = (((decimal)(dtDo - dt2).Days / (decimal)(dt1 - dt2).Days) * (c1 - c2)) + c2;
                pridejRadekDoDat(dtData, kod, dtDo, val);
            }
            return retVal;
        }

        /// <summary>
        /// Stores a point with its value in thousands, so 250000 becomes 250.
        /// </summary>
        private void pridejRadekDoDat(DataTable dtAdd, int kod, DateTime dt, decimal c){
            DataRow dr = dtAdd.NewRow();
            dr["kod"] = kod;
            dr["datum"] = dt;
            dr["hodnota"] = c / 1000;
            dtAdd.Rows.Add(dr);
        }

        private void pridejRadekDoHlavicky(DataTable dtAdd, int kod, string popis)
        {
            DataRow dr = dtAdd.NewRow();
            dr["kod"] = kod;
            dr["popis"] = popis;
            dtAdd.Rows.Add(dr);
        }


        /// <summary>
        /// Returns a data set whose single table has datum and cena columns, or no table at all
        /// when the source has no KVP table.
        /// </summary>
        private DataSet vratDataProPlan(DataSet dsSource, string sql, int typ){
            DataSet retVal = new DataSet();
            if (dsSource.Tables.Contains("KVP")){
                DataTable dt = new DataTable();
                dt.Columns.Add("datum", typeof(DateTime));
                dt.Columns.Add("cena", typeof(decimal));
                retVal.Tables.Add(dt);
                int lastKod = -1;
                int iC = 0;
                string filtr = String.IsNullOrEmpty(sql) ? String.Empty : sql + " and ";
                // typ selects the curve type. Sorting by k_etapa keeps each object's rows
                // together, so the loop opens one table per object.
                DataRow[] rows = dsSource.Tables["KVP"].Select(filtr + String.Format("typ_krivky = {0}", typ), "k_etapa, typ_krivky, datum");
                DataTable dtTmp = null;
                DataSet dsTmp = new DataSet();
                foreach (DataRow row in rows){
                    if (lastKod != (int)row["k_etapa"]){
                        // Clone copies the KVP table's schema without its rows. The tables are
                        // named 0, 1, 2 and so on, in order of object code.
                        dtTmp = dsSource.Tables["KVP"].Clone();
                        dsTmp.Tables.Add(dtTmp);
                        dtTmp.TableName = iC.ToString();
                        iC++;
                        lastKod = (int)row["k_etapa"];
                    }
                    dtTmp.Rows.Add(row.ItemArray);
                }
                DataSet dsKVP = null;
                KVP KVPClass = new KVP();
                // SectiKrivky receives the per-object tables and sets dsKVP. The datum and fakt
                // columns of its first table become the plan points, ordered by date.
                KVPClass.SectiKrivky(ref dsKVP, dsTmp);
                foreach (DataRow row in dsKVP.Tables[0].Select("", "datum")){
                    DataRow dr = dt.NewRow();
                    dr["datum"] = row["datum"];
                    dr["cena"] = row["fakt"];
                    dt.Rows.Add(dr);

                }
                

            }
            retVal.AcceptChanges();
            return retVal;
        }

        /// <summary>
        /// Builds info, dataHeader and data in that order, which VytvorDataSet depends on through
        /// Tables[1] and Tables[2].
        /// </summary>
        private DataSet vytvorTiskovyDataSet(DateTime dtOd, DateTime dtDo, DateTime dtUzaverka)
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("info");
            dt.Columns.Add("firma", typeof(string));
            dt.Columns.Add("stavba", typeof(string));
            dt.Columns.Add("objekt", typeof(string));
            dt.Columns.Add("obdobi", typeof(string));
            dt.Columns.Add("uzaverka", typeof(string));

            ds.Tables.Add(dt);
            IPrvek par = this.prvekVlastnost;
            string objekt = string.Empty;
            if (par.TypPrvku == TYP_UZLU.ETAPA)
            {
                objekt = ((par as IEtapa).VratPopisUzlu());
            }
            // The element or an ancestor must be a ZAKAZKA node. The root above it is read as an
            // IUtvar for the firm name.
            while (par.TypPrvku != TYP_UZLU.ZAKAZKA)
            {
                par = par.Parent;
            }

            string stavba = ((par as IZakazka).VratPopisDoStromu());
            while (par.Parent != null)
            {
                par = par.Parent;
            }
            string firma = ((par as IUtvar).VratPopisDoStromu());
            DataRow drow = dt.NewRow();
            drow["firma"] = firma;
            drow["stavba"] = stavba;
            drow["objekt"] = objekt;
            // The period prints as the window start and end in short date form. An unset closing
            // date prints as DateTime.MinValue.
            drow["obdobi"] = dtOd.ToString("d") + " - " + dtDo.ToString("d");
            drow["uzaverka"] = dtUzaverka.ToString("d");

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
