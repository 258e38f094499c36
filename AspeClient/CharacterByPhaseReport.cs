/*
 * Prepares a report that always uses the empty CR_Prazdny layout under the dataset name
 * CharakterPodleFazeProj, filled from the server's CharakterPodleFazeStavby print. VytvorDataSet
 * climbs to the Zakazka ancestor and sends it with its kod and the Typ_sestavy setting. The
 * settings table itself is then attached to the result. If the settings are missing or the second
 * result table is empty, a no-data message is shown and null is returned.
 */
using System;
using System.Text;
using System.Windows.Forms;
using AspeClient.zalozkaParametry.Modul_08_Harmonogram;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using AspeClient.Tools;
using AspeClient.CR_cz;

namespace AspeClient
{
    class CharacterByPhaseReport : ReportBase
    {
        public CharacterByPhaseReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
            : base()
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.CharakterPodleFazeStavby;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // Created on first read and reused afterwards.
                if (_zalozka == null)
                {
                    _zalozka = new ucCharakterPodleFazeStavby();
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
                    _report = new CR_Prazdny();
                    JmenoDataSetu = "CharakterPodleFazeProj";
                }
                return _report;
            }
        }

        private string _cisloSestavy = "";

        public override string CisloSestavy
        {
            get
            {
                return _cisloSestavy;
            }
            set
            {
                _cisloSestavy = value;
            }
        }
        public override DataSet VytvorDataSet()
        {
            DataSet ds = null;
            object[] vstupniParametry = new object[3];
            if (TabulkaNastaveni != null)
            {
                while (prvekVlastnost.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Zakazka) prvekVlastnost = prvekVlastnost.Parent;
                vstupniParametry[0] = prvekVlastnost;
                DataSet objPomZak = VratPredchudceTypu(prvekVlastnost, AspeSdilene.Enums.TYP_UZLU.Zakazka).VratVlastnosti(new string[] { "kod" });
                if (objPomZak.Tables[0].Rows[0]["kod"] != DBNull.Value) vstupniParametry[1] = objPomZak.Tables[0].Rows[0]["kod"];
                int i_ChciTypyProvozu = (Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                vstupniParametry[2] = i_ChciTypyProvozu;
                ds = SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.CharakterPodleFazeStavby, vstupniParametry);
                // Success needs the second result table, at index 1, to have rows.
                if (TabulkaNastaveni != null && ds != null && ds.Tables[1].Rows.Count != 0)
                {
                    // The settings table itself is added, not a copy. A DataTable can belong to
                    // only one DataSet, so from here on it belongs to ds.
                    ds.Tables.Add(TabulkaNastaveni);
                    ds.AcceptChanges();
                    return ds;
                }
                else
                {
                    MessageBox.Show(StringResource.GetString("strSestavaNeobsahujeData"));
                    ds = null;
                    return ds;
                }
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strSestavaNeobsahujeData"));
                ds = null;
                return ds;
            }
        }
    }
}
