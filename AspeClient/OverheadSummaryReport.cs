/*
 * Builds one merged data set for the overhead summary of one variant or of many. The settings tab
 * getter fills the field al with variants: for a UTVAR node every variant returned for each entry
 * of VratVsechnyZakazky, for a VARIANTA or FAZE_VAR node the node itself. VytvorDataSet then walks
 * al, so the tab must be read before the data set is built. For each variant it takes the Tisk_KV
 * data, tags the header and the filtered item rows with codes, and imports them into a set cloned
 * from the first variant's schema. It then adds company data, the settings, a heading formula and
 * a Renvevo flag column.
 */
using System;
using System.Text;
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
    /// <summary>
    /// Rekapitulace rezie
    /// </summary>
    internal class OverheadSummaryReport : ReportBase
    {
        /// <summary>
        /// Filled only inside the tab getter, and only once, because that code runs just while
        /// _zalozka is null.
        /// </summary>
        System.Collections.ArrayList al = new System.Collections.ArrayList();
        private string _cisloSestavy = "";

        public OverheadSummaryReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.REKAP_REZIE;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    // Nodes of any other type add nothing, leaving al empty.
                    if (prvekVlastnost.TypPrvku == TYP_UZLU.UTVAR)
                    {

                        foreach (var temp in ((IUtvar)prvekVlastnost).VratVsechnyZakazky())
                        {
                            IVarianta[] tmpvarianty = temp.VratVsechnyVarianty();
                            // A null variant array is skipped instead of being enumerated.
                            if (tmpvarianty != null)
                                foreach (var tempyy in tmpvarianty)
                                    al.Add(tempyy);
                        }
                    }
                    else if (prvekVlastnost.TypPrvku == TYP_UZLU.VARIANTA || prvekVlastnost.TypPrvku == TYP_UZLU.FAZE_VAR)
                    {
                        IVarianta tempy = (IVarianta)prvekVlastnost;
                        al.Add(tempy);
                    }

                    // An empty list, e.g. a unit with no variants, gives a tab with an empty tree.
                    _zalozka = new AspeClient.zalozkaParametry.ucRekapitulaceRezie(al.Count > 0 ? (IVarianta)al[0] : null);
                }
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                // Created once on first read; JmenoDataSetu is set in the same step.
                if (_report == null)
                {
                    _report = new CR_cz.Modul_01_ASPE.CR_Rekapitulace_Rezie();
                    JmenoDataSetu = "rekapitulace_rezie";
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            get
            {
                return _cisloSestavy;
            }
            set { _cisloSestavy = value; }
        }

        public override DataSet VytvorDataSet()
        {

            DataSet ds2;
            DataSet sloucenaTabulka = null;
            // Zvoleno holds the selected k_typ_pkv codes, joined into an OR filter, e.g. {2, 5}
            // gives "k_typ_pkv =2 OR k_typ_pkv =5"; an empty array leaves the filter "", and
            // DataTable.Select then keeps every row.
            int[] tmpPole = (int[])this.TabulkaNastaveni.Rows[0]["Zvoleno"];
            string filtr = "";
            for (int i = 0; i < tmpPole.Length; i++)
            {
                if (filtr == "")
                    filtr += "k_typ_pkv =" + tmpPole[i];
                else
                    filtr += " OR k_typ_pkv =" + tmpPole[i];
            }
            for (int i = 0; i < al.Count; i++)
            {
                IVarianta vart = (IVarianta)al[i];
                DataSet dstmp = vart.VratVlastnosti(new string[] { "kod", "k_zakazka" });
                // The value of "kod" is later stored in kod_varianty and the value of "k_zakazka"
                // in kod_zakazky.
                int k_zak = (int)dstmp.Tables[0].Rows[0]["kod"];
                int k_var = (int)dstmp.Tables[0].Rows[0]["k_zakazka"];


                ds2 = vart.Tisk_KV(vart);
                // The extra columns are added to every variant's set before cloning and importing,
                // so the clone has them and ImportRow carries their values over.
                ds2.Tables["Hlavicka"].Columns.Add("kod_varianty", typeof(int));
                ds2.Tables["Hlavicka"].Columns.Add("kod_zakazky", typeof(int));
                ds2.Tables["Polozky"].Columns.Add("kod_varianty", typeof(int));
                // Clone copies only the structure of the first variant's set, so the merged set
                // starts with no rows.
                if (sloucenaTabulka == null)
                    sloucenaTabulka = ds2.Clone();
                ds2.Tables["Hlavicka"].Rows[0]["kod_varianty"] = k_zak;
                ds2.Tables["Hlavicka"].Rows[0]["kod_zakazky"] = k_var;
                // Only the first header row of each variant is taken.
                sloucenaTabulka.Tables["Hlavicka"].ImportRow(ds2.Tables["Hlavicka"].Rows[0]);
                DataRow[] drs = ds2.Tables["Polozky"].Select(filtr);
                foreach (DataRow dr in drs)
                {
                    // The code is written on the source row before ImportRow so that the imported
                    // copy carries it.
                    dr["kod_varianty"] = k_zak;
                    sloucenaTabulka.Tables["Polozky"].ImportRow(dr);
                }
            }
            DataSet firma = ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.FIRMA, null);
            sloucenaTabulka.Merge(firma.Tables["Firma"]);
            sloucenaTabulka.Tables.Add(TabulkaNastaveni);
            // A custom heading becomes a quoted formula string with inner quotes doubled, e.g. a"b
            // becomes "a""b"; an empty heading uses the localized resource text instead.
            if (sloucenaTabulka.Tables["Parametry"].Rows[0]["nadpis"].ToString() != "")
                Report.DataDefinition.FormulaFields["UnboundString2"].Text = "\"" + sloucenaTabulka.Tables["Parametry"].Rows[0]["nadpis"].ToString().Replace("\"", "\"\"") + "\"";
            else
                Report.DataDefinition.FormulaFields["UnboundString2"].Text = StringResource.GetString("strRekapitulacePkv");

            // In both branches a text column Renvevo is added, holding "True" or "False" from
            // ModulASPESpravce.Renvevo; AcceptChanges then marks the set's rows as unchanged.
            if (ModulASPESpravce.Renvevo)
            {
                if (sloucenaTabulka.Tables.Contains("Parametry"))
                {
                    sloucenaTabulka.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
                    sloucenaTabulka.Tables["Parametry"].Rows[0]["Renvevo"] = @"True";
                    sloucenaTabulka.AcceptChanges();
                }
            }
            else
                if (sloucenaTabulka.Tables.Contains("Parametry"))
                {
                    sloucenaTabulka.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
                    sloucenaTabulka.Tables["Parametry"].Rows[0]["Renvevo"] = @"False";
                    sloucenaTabulka.AcceptChanges();
                }
            UpdateReportObjectsLocalization();
            return sloucenaTabulka;
        }
    }
}
