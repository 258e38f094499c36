/*
 * Builds the data for the construction-works usage recap report from the user's settings row and
 * picks the matching Crystal report. The constructor sets the print type and the tree node.
 * VytvorDataSet walks up from that node to its variant, packs the settings and node codes into a
 * fixed 19-slot argument array and sends it to the shared print service. The returned data set
 * gets the settings table added so the report can read it. Report chooses its layout once from the
 * TiskPozastavka flag and caches it until ClearReport.
 */
using System;
using System.Data;
using System.Windows.Forms;

using AspeServer.Interface;
using AspeSdilene.Enums;

using AspeClient.CR_cz.Modul_06_Cerpani;

namespace AspeClient
{
    class FenmerenUsageRecapReport : ReportBase
    {
        string _cisloSestavy = "";

        public FenmerenUsageRecapReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.POZEMNI_STAVBY_REKAPITULACE_CERPANI;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }
        /// <summary>
        /// Drops the cached report so the next Report read chooses the layout again from the
        /// current TiskPozastavka value.
        /// </summary>
        public void ClearReport()
        {
            if (_report != null)
            {
                _report = null;
            }
        }
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // Each read builds a new parameter control for the current node and replaces any
                // earlier _zalozka.
                _zalozka = new zalozkaParametry.ucFENMERENSoupisZP(prvekVlastnost);
                return _zalozka;
            }
        }

        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                if (_report ==null)
                {
                    // Read only when nothing is cached, so a later change to TiskPozastavka has no
                    // effect until ClearReport runs.
                    if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["TiskPozastavka"]))
                        _report = new CR_Cerpani_Rek_FENMEREN();
                    else
                        _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_FENMEREN_bez_Pozastavky();
                    JmenoDataSetu = "rekapitulace_cerpani_FENMEREN";
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            // The getter returns this fixed string whatever the constructor passed in; the setter
            // only stores the value in _cisloSestavy.
            get { return "6.15.1"; }
            set { _cisloSestavy = value; }
        }

        public override DataSet VytvorDataSet()
        {
            // Slots 14, 15 and 17 are never set here and are sent as null.
            object[] vst_hodnoty = new object[19];
            DataSet vratit = null;
            if (TabulkaNastaveni != null)
            {
                int typ_sestavy = Convert.ToInt32(TabulkaNastaveni.Rows[0]["Typ_sestavy"]);

                IPrvek varianta = prvekVlastnost;
                // Climbs parent links until it reaches the variant node; the variant itself goes
                // into slot 0.
                while (varianta.TypPrvku != TYP_UZLU.Varianta_RStrom)
                {
                    varianta = varianta.Parent;
                }
                vst_hodnoty[0] = varianta;
                if (TabulkaNastaveni.Rows[0]["po_dodavatelich"] != DBNull.Value)
                {
                    vst_hodnoty[1] = TabulkaNastaveni.Rows[0]["po_dodavatelich"];
                }
                else
                    vst_hodnoty[1] = false;
                if (TabulkaNastaveni.Rows[0]["po_objednatelich"] != DBNull.Value)
                {
                    vst_hodnoty[2] = TabulkaNastaveni.Rows[0]["po_objednatelich"];
                }
                else
                    vst_hodnoty[2] = false;

                // The variant's "kod" goes into slot 3 only when it is not DBNull; otherwise slot
                // 3 stays null, not DBNull.
                DataSet vratDataSet = ((IVarianta)VratPredchudceTypu((IPrvek)prvekVlastnost, TYP_UZLU.Varianta_RStrom)).VratVlastnosti(new string[] { "kod" });
                if (vratDataSet.Tables[0].Rows[0]["kod"] != DBNull.Value)
                {
                    vst_hodnoty[3] = vratDataSet.Tables[0].Rows[0]["kod"];
                }
                // 27.11.2018 pridani filtru na etapy
                IPrvek x = prvekVlastnost;
                // The selected node is checked (the walk above leaves it as it is), so this stage
                // branch is reached when a stage node was selected.
                if(x.TypPrvku == TYP_UZLU.Etapa_RStrom)
                {
                    // The stage's own code goes into slot 4, and any other node sends DBNull
                    // there.
                    DataSet vratDataSet2 = ((IEtapa)VratPredchudceTypu(x, TYP_UZLU.Etapa_RStrom)).VratVlastnosti(new string[] { "kod" });
                    if (vratDataSet2.Tables[0].Rows[0]["kod"] != DBNull.Value)
                    {
                        vst_hodnoty[4] = vratDataSet2.Tables[0].Rows[0]["kod"];
                    }
                    else
                        vst_hodnoty[4] = DBNull.Value;
                }
                else
                    vst_hodnoty[4] = DBNull.Value;

                // Builds a yyyyMM key by zero-padding the year to 4 and the month to 2 digits, so
                // year 2023 with month 5 gives "202305".
                vst_hodnoty[5] = TabulkaNastaveni.Rows[0]["Obdobi_rokOD"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Obdobi_mesicOD"].ToString().ToString().PadLeft(2, '0');
                vst_hodnoty[6] = TabulkaNastaveni.Rows[0]["Obdobi_rokDO"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Obdobi_mesicDO"].ToString().ToString().PadLeft(2, '0');
                // Joins the two month labels into one text such as "leden-březen" for the report
                // header.
                vst_hodnoty[7] = TabulkaNastaveni.Rows[0]["Obdobi_mesic_textOD"].ToString() + "-" + TabulkaNastaveni.Rows[0]["Obdobi_mesic_textDO"].ToString();
                if (TabulkaNastaveni.Rows[0]["jen_cerpane"] != DBNull.Value)
                {
                    vst_hodnoty[8] = TabulkaNastaveni.Rows[0]["jen_cerpane"];
                }
                else
                    vst_hodnoty[8] = false;
                if (TabulkaNastaveni.Rows[0]["zapati"] != DBNull.Value)
                {
                    vst_hodnoty[9] = TabulkaNastaveni.Rows[0]["zapati"];
                }
                else
                    vst_hodnoty[9] = false;
                if (TabulkaNastaveni.Rows[0]["treti_podpisy"] != DBNull.Value)
                {
                    vst_hodnoty[10] = TabulkaNastaveni.Rows[0]["treti_podpisy"];
                }
                else
                    vst_hodnoty[10] = false;
                if (TabulkaNastaveni.Rows[0]["datum_cas"] != DBNull.Value)
                {
                    vst_hodnoty[11] = TabulkaNastaveni.Rows[0]["datum_cas"];
                }
                else
                    vst_hodnoty[11] = false;
                if (TabulkaNastaveni.Rows[0]["pocitatzvlast"] != DBNull.Value)
                {
                    vst_hodnoty[12] = TabulkaNastaveni.Rows[0]["pocitatzvlast"];
                }
                else
                    vst_hodnoty[12] = false;
                if (TabulkaNastaveni.Rows[0]["ObjektSkladba"] != DBNull.Value)
                {
                    // An unboxing cast, so the stored value must be a boxed int, or the cast
                    // throws InvalidCastException.
                    vst_hodnoty[13] = (int)TabulkaNastaveni.Rows[0]["ObjektSkladba"];
                }
                else vst_hodnoty[13] = 0;
                vst_hodnoty[16] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["Investor"]);
                vst_hodnoty[18] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["vyberPol"]);
                // Sends the print type and the argument array to the shared print module, which
                // returns the report data.
                vratit = Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, vst_hodnoty);

                // Checks only the first table's row count; an empty result returns null.
                if (TabulkaNastaveni != null && vratit != null && vratit.Tables[0].Rows.Count != 0)
                {
                    // Adds the settings table to the result so the report can read the chosen
                    // options next to the data.
                    vratit.Tables.Add(TabulkaNastaveni);
                    vratit.AcceptChanges();

                    // Report objects are localized only for report type 1.
                    if (typ_sestavy == 1)
                        UpdateReportObjectsLocalization();

                    return vratit;
                }
                else
                {
                    vratit = null;
                    return vratit;
                }
            }
            else
            {
                vratit = null;
                return vratit;
            }
        }
    }
}
