/*
 * Prepares overview 3.13.9 of changes by groups. The settings control is fed with the addenda of
 * the variant that contains the element. VytvorDataSet first replaces the stored element with that
 * variant, then sends the variant and the chosen addenda to the server. It attaches the settings
 * table to the result. The Report getter picks a Crystal report from the report type in the
 * settings.
 */
using System.Windows.Forms;
using System.Data;
using AspeClient.Tools;

namespace AspeClient
{
    class GroupChangeOverviewReport : ReportBase
    {
        /// <summary>
        /// 3.13.9 - Prehled zmen na skupiny
        /// </summary>
        private string _cisloSestavy = "";
        public GroupChangeOverviewReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.F_X_3_13_9; 
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }

        public void ClearReport() //nastavi report na null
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
                // A variant is used directly; any other element climbs to its nearest Varianta
                // ancestor. Either way, a new ucPrehledSkupinZmen is built on each read.
                if (prvekVlastnost.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Varianta)
                {
                    DataSet obj = ((AspeServer.Interface.IVarianta)prvekVlastnost).VratDodatky3151();
                    _zalozka = new zalozkaParametry.Modul_03_Stavba.ucPrehledSkupinZmen(obj, "3.13.9");
                }
                else
                { 
                    AspeServer.Interface.IPrvek prvek = prvekVlastnost;
                    while (prvek.Parent != null && prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)
                    {
                        prvek = prvek.Parent;
                    }
                    DataSet obj = ((AspeServer.Interface.IVarianta)prvek).VratDodatky3151();
                    _zalozka = new zalozkaParametry.Modul_03_Stavba.ucPrehledSkupinZmen(obj, "3.13.9");
                }
                return _zalozka;


            }

        }

        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                // The switch has only a default case, so every Typ_sestavy value yields the empty
                // CR_Prazdny with the data set name xxxx. The (int) cast needs TabulkaNastaveni to
                // be loaded and to hold a boxed int.
                if (_report == null)
                    switch ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"])
                    {
                        default:
                            _report = new CR_cz.CR_Prazdny();
                            this.JmenoDataSetu = "xxxx";
                            break;

                    }

                return _report;
            }
        }
        public override string CisloSestavy
        {
            get
            {
                return "3.13.9";
	        }
            set
            {
                _cisloSestavy = value;
            }
        }

        public override System.Data.DataSet VytvorDataSet()
        {
            DataSet ds = null;
            object[] pole = new object[2];
            if (this.TabulkaNastaveni != null)
            {
                // This overwrites the prvekVlastnost field with the variant, so later reads of
                // ZalozkaNastaveniSestavy take the direct branch. The loop does not test Parent
                // for null, so a Varianta ancestor must exist.
                while (prvekVlastnost.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)
                {
                    prvekVlastnost = prvekVlastnost.Parent;
                }
                pole[0] = prvekVlastnost;
                pole[1] = this.TabulkaNastaveni.Rows[0]["Dodatky"];

                ds = (DataSet)SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.F_X_3_13_9, pole);

                if (this.TabulkaNastaveni != null && ds != null && ds.Tables.Count > 0)
                {
                    // The settings table itself joins ds; a DataTable can belong to only one
                    // DataSet.
                    ds.Tables.Add(this.TabulkaNastaveni);
                    ds.AcceptChanges();

                    return ds;
                }
                else
                    return null;
            }
            else
            {
                ds = null; 
                return ds;
            }
        }
    }
}
