/*
 * Prepares the supplement group overview, printed through VZA_PrehlSkupinZmenReports. Both the
 * settings control and the data work from the variant above the selected element.
 * ZalozkaNastaveniSestavy and VytvorDataSet overwrite prvekVlastnost with that variant, so after
 * either one runs, the report is tied to the variant rather than to the original element. No
 * report class is created in this class.
 */
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient
{
    class SupplementGroupsReport: ReportBase
    {
        string _cisloSestavy = "";

        // konstruktor pro report 114
        public SupplementGroupsReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.VZA_PrehlSkupinZmenReports;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy 
        {
            get
            {
                // Built once; the climb stores the variant in prvekVlastnost, and that variant's
                // supplements feed the group overview control.
                if (_zalozka == null)
                {
                    while (prvekVlastnost.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta) prvekVlastnost = prvekVlastnost.Parent;
                    var dat = ((IVarianta)prvekVlastnost).VratDodatky3151();
                    _zalozka = new AspeClient.zalozkaParametry.Modul_03_Stavba.ucPrehledSkupinZmen(dat, "3.15.1");
                }
                return _zalozka;
            }
        }

        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                // Only the dataset name is set; the getter returns whatever _report already holds.
                if (_report == null)
                {
                    JmenoDataSetu = "SkupinyDod";
                }
                return _report;
            }
        }

        // sesbírá data pro sestavu
        public override System.Data.DataSet VytvorDataSet()
        {
            System.Data.DataSet data = null;

            var param = new object[2];

            if (TabulkaNastaveni != null)
            {
                while (prvekVlastnost.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta) prvekVlastnost = prvekVlastnost.Parent;
                // param[0] is the variant reached by the climb, and param[1] is the chosen
                // supplements from the settings row.
                param[0] = prvekVlastnost;
                param[1] = TabulkaNastaveni.Rows[0]["Dodatky"];
                data = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.VZA_PrehlSkupinZmenReports, param);

                if ((TabulkaNastaveni != null) && (data != null))
                    if (data.Tables.Count > 0)
                    {
                        // The settings table itself is attached, not a copy, and AcceptChanges
                        // commits the merged rows; a null or table-less result gives null.
                        data.Tables.Add(TabulkaNastaveni);
                        data.AcceptChanges();
                        return data;
                    }

                data = null;
                return data;
            }
            else
            {
                data = null;
                return data;
            }
        }
    }
}
