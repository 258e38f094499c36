/*
 * Collects the summary for exporting one tender variant, found by kodVar. A one-row "stavba" table
 * is filled with labels for stavba, varianta, investor, provadi and firma. It also gets work
 * prices and total prices with and without DPH, drawn from property reads, direct queries and two
 * print calls. The result data set holds the copied input table, this row and the settings table.
 * Each lookup falls back to an empty string or 0 when its data is missing.
 */
using System;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using System.Windows.Forms;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.CR_cz;
using AspeClient.zalozkaParametry.Modul_12_NAbidky;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using System.Data;


namespace AspeClient
{
    class TenderExportReport : ReportBase
    {
        /// <summary>
        /// Holds a copy of the table passed in, so the caller's own table is not the one added to
        /// the result data set; a DataTable can belong to only one DataSet.
        /// </summary>
        DataTable dt_imp;
        /// <summary>
        /// Code of the variant passed to VratVariantu.
        /// </summary>
        int kodVar;

        public TenderExportReport(string cislo, DataTable vstPrvek, int kodVarianty)
        {
            this.Jmeno = TISK_TYP_SESTAVY.NabidkaExportVariant;
            this.dt_imp = vstPrvek.Copy() ;
            this.kodVar = kodVarianty;
            this.CisloSestavy = cislo;
        }
        #region implementace abstraktnich cástí

        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new AspeClient.zalozkaParametry.Modul_12_NAbidky.ucExportNabidky();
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
                    _report = new CR_cz.CR_export_nabidek_v8();
                    JmenoDataSetu = "export_nabidek_v8";
                }
                return _report;
            }
        }
        #endregion

        /// <summary>
        /// funkce pro zpracování dat, vrací data pro tisk sestavy
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataTable dt_var = new DataTable("stavba");
            DataColumn DC;
            DataRow DR;
            DC = new DataColumn("stavba", typeof(string));
            dt_var.Columns.Add(DC);
            DC = new DataColumn("varianta", typeof(string));
            dt_var.Columns.Add(DC);
            DC = new DataColumn("investor", typeof(string));
            dt_var.Columns.Add(DC);
            DC = new DataColumn("provadi", typeof(string));
            dt_var.Columns.Add(DC);
            DC = new DataColumn("firma", typeof(string));
            dt_var.Columns.Add(DC);
            DC = new DataColumn("cenaPraci", typeof(decimal));
            dt_var.Columns.Add(DC);
            DC = new DataColumn("cenaPraciDPH", typeof(decimal));
            dt_var.Columns.Add(DC);
            DC = new DataColumn("cenaCelkem", typeof(decimal));
            dt_var.Columns.Add(DC);
            DC = new DataColumn("cenaCelkemDPH", typeof(decimal));
            dt_var.Columns.Add(DC);

            // A single row is filled step by step and is added to the table only at the end.
            DR = dt_var.NewRow();
            IVarianta varianta = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratVariantu(kodVar);
            // Each rate starts as a multiplier of 1 and gains sazba/100, e.g. sazba1 = 21 gives
            // 1.21; a missing or non-decimal rate leaves it at 1.
            decimal decSazba1 = 1;
            decimal decSazba2 = 1;
            decimal decSazba3 = 1;

            // These properties are read from the variant's parent, cast to IZakazka.
            DataSet dts = (((IZakazka)((IPrvek)varianta).Parent).VratVlastnosti(new string[] { "znacka", "nazev", "k_investor", "k_provadi", "sazba1", "sazba2", "sazba3" }));
            string pom = string.Empty;
            object kInv = null;
            object kProv = null;
            if (dts != null && dts.Tables.Count > 0 && dts.Tables[0].Rows.Count > 0)
            {
                // The label is "znacka - nazev"; with both values missing it is just " - ", and
                // with no row at all stavba stays empty.
                if (dts.Tables[0].Rows[0]["znacka"] is string) pom = dts.Tables[0].Rows[0]["znacka"].ToString().Trim();
                pom += " - ";
                if (dts.Tables[0].Rows[0]["nazev"] is string) pom += dts.Tables[0].Rows[0]["nazev"].ToString().Trim();
                // kInv and kProv stay null unless the values are ints. That skips the matching
                // lookups and leaves investor or provadi as DBNull.
                if (dts.Tables[0].Rows[0]["k_investor"] is int) kInv = (int)dts.Tables[0].Rows[0]["k_investor"];
                if (dts.Tables[0].Rows[0]["k_provadi"] is int) kProv = (int)dts.Tables[0].Rows[0]["k_provadi"];
                decSazba1 += (dts.Tables[0].Rows[0]["sazba1"] is decimal ? (decimal)dts.Tables[0].Rows[0]["sazba1"] : 0) / 100;
                decSazba2 += (dts.Tables[0].Rows[0]["sazba2"] is decimal ? (decimal)dts.Tables[0].Rows[0]["sazba2"] : 0) / 100;
                decSazba3 += (dts.Tables[0].Rows[0]["sazba3"] is decimal ? (decimal)dts.Tables[0].Rows[0]["sazba3"] : 0) / 100;
            }
            DR["stavba"] = pom;

            IPrvek x = (IPrvek)varianta;
            // Climbs to the root; firma is filled from the root's nazev only when the root is a
            // PArovyRozpocet node, and stays empty otherwise.
            while (x.Parent != null)
            {
                x = x.Parent;
            }
            pom = string.Empty;
            if (x.TypPrvku == TYP_UZLU.PArovyRozpocet)
            {
                dts = (((IUtvar)x).VratVlastnosti(new string[] { "znacka", "nazev" }));
                if (dts != null && dts.Tables.Count > 0 && dts.Tables[0].Rows.Count > 0)
                {
                    object pomZn = dts.Tables[0].Rows[0]["znacka"];
                    object pomNz = dts.Tables[0].Rows[0]["nazev"];
                    pom = pomNz is string ? pomNz.ToString().Trim() : string.Empty;
                }
            }
            DR["firma"] = pom;

            if (kInv is int)
            {
                // The investor label comes from c_partneri as "znacka - nazev", while provadi
                // below uses only nazev from c_utvary.
                dts = (varianta.ProvedPrikazVracejiciData(String.Format("select znacka, nazev from c_partneri where kod = {0}", (int)kInv)));
                pom = string.Empty;
                if (dts != null && dts.Tables.Count > 0 && dts.Tables[0].Rows.Count > 0)
                {
                    if (dts.Tables[0].Rows[0]["znacka"] is string) pom = dts.Tables[0].Rows[0]["znacka"].ToString().Trim();
                    pom += " - ";
                    if (dts.Tables[0].Rows[0]["nazev"] is string) pom += dts.Tables[0].Rows[0]["nazev"].ToString().Trim();
                }
                DR["investor"] = pom;
            }
            if (kProv is int)
            {
                dts = (varianta.ProvedPrikazVracejiciData(String.Format("select znacka, nazev from c_utvary where kod = {0}", (int)kProv)));
                pom = string.Empty;
                if (dts != null && dts.Tables.Count > 0 && dts.Tables[0].Rows.Count > 0)
                {
                    if (dts.Tables[0].Rows[0]["nazev"] is string) pom += dts.Tables[0].Rows[0]["nazev"].ToString().Trim();
                }
                DR["provadi"] = pom;
            }

            // The variant's own label is built the same "znacka - nazev" way.
            dts = (varianta.VratVlastnosti(new string[] { "znacka", "nazev" }));
            pom = string.Empty;
            if (dts != null && dts.Tables.Count > 0 && dts.Tables[0].Rows.Count > 0)
            {
                if (dts.Tables[0].Rows[0]["znacka"] is string) pom = dts.Tables[0].Rows[0]["znacka"].ToString().Trim();
                pom += " - ";
                if (dts.Tables[0].Rows[0]["nazev"] is string) pom += dts.Tables[0].Rows[0]["nazev"].ToString().Trim();
            }
            DR["varianta"] = pom;

            // These zero prices remain whenever the print calls below return no matching row.
            DR["cenaPraci"] = 0;
            DR["cenaPraciDPH"] = 0;
            DR["cenaCelkem"] = 0;
            DR["cenaCelkemDPH"] = 0;

            // Work prices come from the Varianty row whose kod equals the variant's KodVety, taken
            // from the Vystup print of the parent; non-decimal values count as 0.
            dts = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.Vystup, new object[] { varianta.Parent });
            if (dts != null && dts.Tables.Contains("Varianty") && dts.Tables["Varianty"].Rows.Count>0)
            {
                DataRow[] dtr = dts.Tables["Varianty"].Select(String.Format("kod = {0}", varianta.KodVety));
                if (dtr.Length > 0)
                {
                    DR["cenaPraci"] = (dtr[0]["oc_kc"] is decimal ? (decimal)dtr[0]["oc_kc"] : 0);
                    DR["cenaPraciDPH"] = (dtr[0]["oc_s_dph_kc"] is decimal ? (decimal)dtr[0]["oc_s_dph_kc"] : 0);
                }
            }

            dts = varianta.Tisk_SR(varianta);
            if (dts != null && dts.Tables.Contains("Polozky") && dts.Tables["Polozky"].Rows.Count > 0)
            {
                // The level = 0 row of Polozky gives the total oc. The price with DPH sums each
                // base times its multiplier, e.g. zaklad1 1000 at 1.21 and zaklad2 500 at 1.15
                // give 1210 + 575 = 1785.
                DataRow[] dtr = dts.Tables["Polozky"].Select("level = 0");
                if (dtr.Length > 0)
                {
                    DR["cenaCelkem"] = (dtr[0]["oc"] is decimal ? (decimal)dtr[0]["oc"] : 0);
                    decimal tempCena = 0;
                    tempCena += (dtr[0]["zaklad1"] is decimal ? (decimal)dtr[0]["zaklad1"] : 0) * decSazba1;
                    tempCena += (dtr[0]["zaklad2"] is decimal ? (decimal)dtr[0]["zaklad2"] : 0) * decSazba2;
                    tempCena += (dtr[0]["zaklad3"] is decimal ? (decimal)dtr[0]["zaklad3"] : 0) * decSazba3;
                    DR["cenaCelkemDPH"] = tempCena;
                }
            }
            dt_var.Rows.Add(DR);

            DataSet ds = new DataSet();
            // DataTableCollection.Add throws ArgumentException for a table that already belongs to
            // another DataSet, which is why dt_imp is a copy; TabulkaNastaveni is added as it is.
            ds.Tables.Add(dt_imp);
            ds.Tables.Add(dt_var);
            ds.Tables.Add(TabulkaNastaveni);
            this.UpdateReportObjectsLocalization();
            return ds;
        }
        
    }
}
