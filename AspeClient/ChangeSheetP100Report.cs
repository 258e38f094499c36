/*
 * Builds the change sheet numbered 3.13.6 for one element of the building tree. The settings
 * control climbs from the element to its enclosing variant and loads that variant's addenda, and
 * the user's choices land in the first row of TabulkaNastaveni. VytvorDataSet reads that row and
 * fetches data from the server. On the client it adds an AktualniDod table holding the chosen
 * addendum with its five description texts, and it writes the addendum's ordinal into the
 * settings. It then appends a copy of the settings and, if asked, trims the items to the changed
 * ones. Report creates the Crystal report lazily, and ClearReport discards it.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using AspeClient.Tools;

namespace AspeClient
{
    class ChangeSheetP100Report : ReportBase
    {
        //ZMENOVY LIST P100
        private string _cisloSestavy = "";

        /// <summary>
        /// Jmeno records the 3.13.6 print type, while VytvorDataSet asks the server for data with
        /// F_X_3_13_5.
        /// </summary>
        public ChangeSheetP100Report(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.F_X_3_13_6;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }
        /// <summary>
        /// Dropping the cached report makes the next read of Report build a new CR_ZmenovyListP100
        /// and set JmenoDataSetu again.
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
                // Climbs until a Varianta node or the root is reached. The cast below throws
                // InvalidCastException if the node it stops on is not an IVarianta.
                while (prvek.Parent != null && prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)
                {
                    prvek = prvek.Parent;
                }
                DataSet obj = ((AspeServer.Interface.IVarianta)prvek).VratDodatky3151();


                // A new control is built on every read and replaces any earlier _zalozka. The
                // third argument here is 6; the cover sheet passes 5, and the P222 and procurement
                // sheets pass 7.
                _zalozka = new zalozkaParametry.Modul_03_Stavba.ucZBV_2017(prvekVlastnost, obj, 6);

                return _zalozka;
            }

        }
        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {                
                // Built once and kept until ClearReport runs. JmenoDataSetu is set at the same
                // moment, so the data set name matches this report.
                if (_report == null)
                { 
      _report=new CR_cz.Modul_03_Stavba.CR_ZmenovyListP100();
      this.JmenoDataSetu = "ZmenovyList100";
  
                }
                return _report;
            }
        }
        public override string CisloSestavy
        {
            get
            {
                // Returns the fixed number whatever the constructor passed; the setter only stores
                // the value in _cisloSestavy.
                return "3.13.6";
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

            // Without settings there is nothing to print, and the method returns null.
            if (this.TabulkaNastaveni != null)
            {
            
                pole[0] = prvekVlastnost;
                // Only the first two of the five slots are filled, so the rest reach the server as
                // null.
                pole[1] = this.TabulkaNastaveni.Rows[0]["Dodatky"];
                
                ds = (DataSet)SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.F_X_3_13_5, pole);
                if (ds != null)
                {   
                    // Clone copies only the columns of the addenda table, so AktualniDod starts
                    // empty and then receives just the chosen addendum.
                    DataTable tabulka = ds.Tables["dodatky"].Clone();
                    tabulka.TableName = "AktualniDod";
                    ds.Tables.Add(tabulka);
                    // Select(...)[0] throws IndexOutOfRangeException when no addendum has kod
                    // equal to akt_dod, so akt_dod must name a row the server returned.
                    ds.Tables["AktualniDod"].ImportRow(ds.Tables["Dodatky"].Select("kod=" + this.TabulkaNastaveni.Rows[0]["akt_dod"])[0]);

                    ds.Tables["AktualniDod"].Columns.Add("popis0", typeof(string));
                    ds.Tables["AktualniDod"].Columns.Add("popis1", typeof(string));
                    ds.Tables["AktualniDod"].Columns.Add("popis2", typeof(string));
                    ds.Tables["AktualniDod"].Columns.Add("popis3", typeof(string));
                    ds.Tables["AktualniDod"].Columns.Add("popis4", typeof(string));
                    int kodDodatek = System.Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["akt_dod"]);

                    DataRow DottedRowAktDod = ds.Tables["AktualniDod"].Rows[0];

                    // Each loop copies the description with hodnota N of the current addendum into
                    // popisN. If several rows match, the last one wins; if none matches, the
                    // column stays DBNull.
                    foreach (DataRow row in ds.Tables["Popisy"].Select("hodnota=0 and kod_dodatek =" + kodDodatek))
                    {
                        DottedRowAktDod["popis0"] = row["popis"];
                    }
                    foreach (DataRow row in ds.Tables["Popisy"].Select("hodnota=1 and kod_dodatek =" + kodDodatek))
                    {
                        DottedRowAktDod["popis1"] = row["popis"];
                    }
                    foreach (DataRow row in ds.Tables["Popisy"].Select("hodnota=2 and kod_dodatek =" + kodDodatek))
                    {
                        DottedRowAktDod["popis2"] = row["popis"];
                    }
                    foreach (DataRow row in ds.Tables["Popisy"].Select("hodnota=3 and kod_dodatek =" + kodDodatek))
                    {
                        DottedRowAktDod["popis3"] = row["popis"];
                    }
                    foreach (DataRow row in ds.Tables["Popisy"].Select("hodnota=4 and kod_dodatek =" + kodDodatek))
                    {
                        DottedRowAktDod["popis4"] = row["popis"];
                    }

                    if (!this.TabulkaNastaveni.Columns.Contains("pocet_dod_Ob")) this.TabulkaNastaveni.Columns.Add("pocet_dod_Ob", typeof(int));
                    if (!this.TabulkaNastaveni.Columns.Contains("Renvevo")) this.TabulkaNastaveni.Columns.Add("Renvevo", typeof(string));
                    // Gives the ordinal of the current addendum: the number of addenda with
                    // dat_vyprac not later and znacka sorting lower, plus one. For example, two
                    // such rows give 3 and none gives 1. Both values are pasted into the filter as
                    // quoted text.
                    this.TabulkaNastaveni.Rows[0]["pocet_dod_Ob"] = ds.Tables["Dodatky"].Select("dat_vyprac<='" + ds.Tables["AktualniDod"].Rows[0]["dat_vyprac"] + "' and znacka<'" + ds.Tables["AktualniDod"].Rows[0]["znacka"] + "'").Length + 1;
                }

                if (ds == null)
                    return null;

                // The copy is taken after pocet_dod_Ob is written, so it carries that value.
                // AcceptChanges then marks every row in the set as unchanged.
                ds.Tables.Add(this.TabulkaNastaveni.Copy());
                ds.AcceptChanges();


                ds.Tables["Parametry"].Columns.Add("Soupis_cislo", typeof(string));
                // Any failure here, such as a missing addendum, is swallowed, and Soupis_cislo
                // stays DBNull.
                try
                {
                    DataRow[] rds = ds.Tables["Dodatky"].Select("kod=" + ds.Tables["Parametry"].Rows[0]["akt_dod"]);
                    if (rds.Length > 0) ds.Tables["Parametry"].Rows[0]["Soupis_cislo"] = rds[0]["znacka"].ToString().Trim();
                }
                catch { }
                // The changed-only filter runs only when the settings have no datum column.
                // Jen_zmenene must hold the string "true", because Equals on a boxed bool true is
                // false against that string.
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
                        // Walks backwards so that RemoveAt does not shift rows not yet visited. An
                        // item is dropped when its kod is not among the PolozkyDodatku k_polozka
                        // values. Both (int) casts need boxed int cells.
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
