/*
 * Builds the ZBV cover sheet, numbered 3.13.5, for one element. Its settings control is made from
 * the addenda of the element's enclosing variant. VytvorDataSet fetches the 3.13.5 data and adds
 * an AktualniDod table holding the chosen addendum, without description columns. It then writes
 * the addendum ordinal into the settings and appends a settings copy. Finally it fills
 * Soupis_cislo and, when asked, keeps only changed items. The Crystal report is created on first
 * read and dropped by ClearReport.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using AspeClient.Tools;

namespace AspeClient
{
    class CoverSheetZbvReport : ReportBase
    {
        private string _cisloSestavy = "";

        public CoverSheetZbvReport(string cislo,AspeServer.Interface.IPrvek  vstPrvek)
        {
            // Here Jmeno matches the print type that VytvorDataSet requests from the server.
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.F_X_3_13_5;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }
        /// <summary>
        /// Forces the next read of Report to build a new CR_KryciListZBV.
        /// </summary>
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
                AspeServer.Interface.IPrvek prvek = prvekVlastnost;
                // Climbs to the nearest Varianta or the root. The cast that follows throws
                // InvalidCastException if that node is not an IVarianta.
                while (prvek.Parent != null && prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)
                {
                    prvek = prvek.Parent;
                }
                DataSet obj = ((AspeServer.Interface.IVarianta)prvek).VratDodatky3151();
               

                // A fresh control with third argument 5 replaces _zalozka on every read.
                _zalozka = new zalozkaParametry.Modul_03_Stavba.ucZBV_2017(prvekVlastnost, obj, 5);

                return _zalozka;
            }

        }
        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {                if (_report == null)
                { 
      // The report object and its data set name are set together, once.
      _report=new CR_cz.Modul_03_Stavba.CR_KryciListZBV();
      this.JmenoDataSetu = "KryciListZBV";
  
                }
                return _report;
            }
        }
        public override string CisloSestavy
        {
            get
            {
                // Always returns this number; the value passed to the constructor is only stored.
                return "3.13.5";
            }
            set
            {
              _cisloSestavy  =value;
            }
        }
     public override  System.Data.DataSet VytvorDataSet()
        {
            DataSet ds = null;
            object[] pole = new object[5];

            if (this.TabulkaNastaveni != null)
            {
                // varianta3151 is fixed at 3, so only ds decides whether the block below runs.
                int varianta3151 = 3;
                pole[0] = prvekVlastnost;
                pole[1] = this.TabulkaNastaveni.Rows[0]["Dodatky"];

                ds = (DataSet)SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.F_X_3_13_5, pole);

            
                if (ds != null && varianta3151 == 3)
                {
                    DataTable tabulka = ds.Tables["dodatky"].Clone();
                    tabulka.TableName = "AktualniDod";
                    ds.Tables.Add(tabulka);
                    // Clone gives an empty AktualniDod with the addenda columns. Indexing [0]
                    // throws IndexOutOfRangeException if no addendum has kod equal to akt_dod.
                    ds.Tables["AktualniDod"].ImportRow(ds.Tables["Dodatky"].Select("kod=" + this.TabulkaNastaveni.Rows[0]["akt_dod"])[0]);

                    if (!this.TabulkaNastaveni.Columns.Contains("pocet_dod_Ob")) this.TabulkaNastaveni.Columns.Add("pocet_dod_Ob", typeof(int));
                    if (!this.TabulkaNastaveni.Columns.Contains("Renvevo")) this.TabulkaNastaveni.Columns.Add("Renvevo", typeof(string));

                    // The ordinal is the count of addenda with dat_vyprac not later and znacka
                    // lower than the current one, plus one. For example, three such rows give 4.
                    this.TabulkaNastaveni.Rows[0]["pocet_dod_Ob"] = ds.Tables["Dodatky"].Select("dat_vyprac<='" + ds.Tables["AktualniDod"].Rows[0]["dat_vyprac"] + "' and znacka<'" + ds.Tables["AktualniDod"].Rows[0]["znacka"] + "'").Length + 1;
                }

                // Added after the columns above so the copy carries pocet_dod_Ob; a null ds returns
                // null here.
                if (ds == null) return null;
                ds.Tables.Add(this.TabulkaNastaveni.Copy());
                ds.AcceptChanges();


                ds.Tables["Parametry"].Columns.Add("Soupis_cislo", typeof(string));
                // A failed lookup is swallowed and leaves Soupis_cislo as DBNull.
                try
                {
                    DataRow[] rds = ds.Tables["Dodatky"].Select("kod=" + ds.Tables["Parametry"].Rows[0]["akt_dod"]);
                    if (rds.Length > 0) ds.Tables["Parametry"].Rows[0]["Soupis_cislo"] = rds[0]["znacka"].ToString().Trim();
                }
                catch { }
                // Items are trimmed only without a datum column and when Jen_zmenene holds the
                // string "true".
                if (this.TabulkaNastaveni.Columns.Contains("datum") == false)
                {
                    /* pokud je zaskrtnuto zobrazovat jen zmenene */
                    if (ds.Tables["Parametry"].Rows[0]["Jen_zmenene"].Equals("true"))
                    {
                        ArrayList polozkyDodatku = new ArrayList();
                        foreach (DataRow item in ds.Tables["PolozkyDodatku"].Rows)
                        {
                            polozkyDodatku.Add((int)item["k_polozka"]);
                        }
                        // Goes backwards so removals do not skip rows. Each Polozky row whose kod
                        // has no PolozkyDodatku entry is removed.
                        for (int i = ds.Tables["Polozky"].Rows.Count - 1; i >= 0; i--)
                        {
                            if (!polozkyDodatku.Contains((int)ds.Tables["Polozky"].Rows[i]["kod"]))
                            {
                                ds.Tables["Polozky"].Rows.RemoveAt(i);
                            }
                        }
                    }
                }
                this.UpdateReportObjectsLocalization();
                return ds;
            }
            else
                return null;
        }
    }
}
