/*
 * Builds the data set for a summary of the offers of one variant. It climbs from the chosen node
 * to the enclosing VARIANTA node, takes that variant's print data, merges in company data and the
 * settings table, and adds a computed "zakazky" table with one row per "n_zakazky_var" row. Each
 * "zakazky" row holds a supplier label, summed amounts and multiplier-weighted totals from
 * "n_kr_listy", optionally re-sorted by the "trideni" parameter. The settings tab and the report
 * object are each created once, on the first read of their property.
 */
using System;
using AspeServer.Interface;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeSdilene;
using AspeSdilene.Enums;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.Tools;

namespace AspeClient
{
    internal class OfferSummaryReport : ReportBase
    {
        private string _cisloSestavy = "";

        public OfferSummaryReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.NAB_REKAP;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // The control is created on the first read and the same instance is returned on
                // every later read.
                if (_zalozka == null)
                    _zalozka = new AspeClient.zalozkaParametry.ucRekapNabidek();
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    // JmenoDataSetu is assigned only here, together with the first creation of the
                    // report.
                    _report = new CR_cz.Modul_12_Nabidky.CR_Nabidky_Rek();
                    JmenoDataSetu = "nabidky_rekapitulace";
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            get { return _cisloSestavy; }
            set { _cisloSestavy = value; }
        }

        public override DataSet VytvorDataSet()
        {
            // The chosen node may sit below a variant, so the loop follows Parent links until it
            // reaches the node whose type is VARIANTA.
            IPrvek var = prvekVlastnost;
            while (var.TypPrvku != TYP_UZLU.VARIANTA)
                var = var.Parent;

            DataSet ds = ((IVarianta)var).NabidkyTisk(false);
            DataSet firma = ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.FIRMA, null);
            ds.Merge(firma.Tables["Firma"]);
            ds.Tables.Add(TabulkaNastaveni);

            // The table and its columns are added to the set even when no rows are built, so the
            // report always finds "zakazky".
            DataTable zakazky = new DataTable("zakazky");
            zakazky.Columns.Add("k_varianta", typeof(int));
            zakazky.Columns.Add("dodavatel", typeof(string));
            zakazky.Columns.Add("oc", typeof(decimal));
            zakazky.Columns.Add("oc_mena", typeof(decimal));
            zakazky.Columns.Add("oc_dph", typeof(decimal));
            zakazky.Columns.Add("oc_dph_mena", typeof(decimal));
            // The three rates come only from the first "r_zakazky" row; if that table is empty,
            // the loop is skipped and "zakazky" stays empty.
            if (ds.Tables["r_zakazky"].Rows.Count > 0)
            {
                // Each percentage becomes a multiplier, e.g. 21 gives 1.21 and 0 gives 1.
                decimal sazba1 = (decimal)ds.Tables["r_zakazky"].Rows[0]["sazba1"] / 100 + 1;
                decimal sazba2 = (decimal)ds.Tables["r_zakazky"].Rows[0]["sazba2"] / 100 + 1;
                decimal sazba3 = (decimal)ds.Tables["r_zakazky"].Rows[0]["sazba3"] / 100 + 1;
                foreach (DataRow dr in ds.Tables["n_zakazky_var"].Rows)
                {
                    // The supplier is found by matching the partner's kod to this row's
                    // k_dodavatel, and only the first match is used.
                    DataRow[] drs = ds.Tables["c_partneri"].Select(string.Format("kod = {0}", (int)dr["k_dodavatel"]));
                    DataRow drZakazka = zakazky.NewRow();
                    drZakazka["k_varianta"] = dr["k_varianta"];
                    string dodavatel = string.Empty;
                    // The label is "znacka - nazev"; a part that is not a string, such as DBNull,
                    // becomes empty, so a partner with neither gives " - ".
                    dodavatel += drs[0]["znacka"] is string ? drs[0]["znacka"].ToString().Trim() : "";
                    dodavatel += " - ";
                    dodavatel += drs[0]["nazev"] is string ? drs[0]["nazev"].ToString().Trim() : "";
                    drZakazka["dodavatel"] = dodavatel;
                    decimal oc = 0;
                    decimal zaklad1 = 0;
                    decimal zaklad2 = 0;
                    decimal zaklad3 = 0;
                    decimal oc_mena = 0;
                    decimal zaklad1_mena = 0;
                    decimal zaklad2_mena = 0;
                    decimal zaklad3_mena = 0;
                    // The totals add up every "n_kr_listy" row whose k_n_varianta equals this
                    // row's kod; non-decimal values such as DBNull count as 0, and with no
                    // matching rows every total stays 0.
                    drs = ds.Tables["n_kr_listy"].Select(string.Format("k_n_varianta = {0}", (int)dr["kod"]));
                    foreach (DataRow dr1 in drs)
                    {
                        oc += dr1["oc"] is decimal ? (decimal)dr1["oc"] : 0;
                        zaklad1 += dr1["zaklad1"] is decimal ? (decimal)dr1["zaklad1"] : 0;
                        zaklad2 += dr1["zaklad2"] is decimal ? (decimal)dr1["zaklad2"] : 0;
                        zaklad3 += dr1["zaklad3"] is decimal ? (decimal)dr1["zaklad3"] : 0;
                        oc_mena += dr1["oc_mena"] is decimal ? (decimal)dr1["oc_mena"] : 0;
                        zaklad1_mena += dr1["zaklad1_mena"] is decimal ? (decimal)dr1["zaklad1_mena"] : 0;
                        zaklad2_mena += dr1["zaklad2_mena"] is decimal ? (decimal)dr1["zaklad2_mena"] : 0;
                        zaklad3_mena += dr1["zaklad3_mena"] is decimal ? (decimal)dr1["zaklad3_mena"] : 0;
                    }
                    drZakazka["oc"] = oc;
                    drZakazka["oc_mena"] = oc_mena;
                    // Each base is weighted by its own multiplier, e.g. zaklad1 100 at 21 and
                    // zaklad2 50 at 15 give 121 + 57.5 = 178.5; oc itself is not part of this sum.
                    drZakazka["oc_dph"] = (zaklad1 * sazba1 + zaklad2 * sazba2 + zaklad3 * sazba3);
                    drZakazka["oc_dph_mena"] = (zaklad1_mena * sazba1 + zaklad2_mena * sazba2 + zaklad3_mena * sazba3);
                    zakazky.Rows.Add(drZakazka);
                }
                // A trideni of 1 sorts by oc descending, any other positive value sorts by
                // dodavatel, and 0 or less keeps the order of "n_zakazky_var".
                int trideni = (int)ds.Tables["Parametry"].Rows[0]["trideni"];
                if (trideni > 0)
                {
                    DataRow[] tmpDr = zakazky.Select("", trideni == 1 ? "oc desc" : "dodavatel");
                    // Select returns the rows in sorted order but leaves the table's own order
                    // unchanged, so they are copied into an empty clone that replaces "zakazky".
                    DataTable zakazky_t = zakazky.Clone();
                    foreach (DataRow dr in tmpDr)
                    {
                        zakazky_t.Rows.Add(dr.ItemArray);
                    }
                    zakazky = zakazky_t;
                }


            }
            ds.Tables.Add(zakazky);

            UpdateReportObjectsLocalization();
            return ds;
        }
    }
}
