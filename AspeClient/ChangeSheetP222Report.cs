/*
 * Builds the P222 change sheet, numbered 3.13.7. It follows the same path as the P100 sheet: the
 * settings control is created from the element's enclosing variant, and VytvorDataSet fetches the
 * 3.13.5 data and adds an AktualniDod table with five description texts. It also computes the
 * addendum ordinal, appends a settings copy and can trim to changed items. Beyond P100, it removes
 * every Skupiny row whose hodnota is 0 before the report sees them. The Crystal report is created
 * on first use and discarded by ClearReport.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using AspeClient.Tools;

namespace AspeClient
{
    class ChangeSheetP222Report : ReportBase
    {
        //ZMENOVY LIST P222
        private string _cisloSestavy = "";

        public ChangeSheetP222Report(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            // Both Jmeno and the later server call use the F_X_3_13_5 type.
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.F_X_3_13_5;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }
        /// <summary>
        /// After this call, the next read of Report creates a fresh CR_ZmenovyListP222.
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
                // Stops at the first Varianta or at the root. The cast below fails with
                // InvalidCastException if the node it stops on is not an IVarianta.
                while (prvek.Parent != null && prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)
                {
                    prvek = prvek.Parent;
                }
                DataSet obj = ((AspeServer.Interface.IVarianta)prvek).VratDodatky3151();


                // Not cached: each read builds a new control with 7 as its third argument.
                _zalozka = new zalozkaParametry.Modul_03_Stavba.ucZBV_2017(prvekVlastnost, obj, 7);

                return _zalozka;

            }

        }
        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {                if (_report == null)
                { 
      // JmenoDataSetu is set only together with a newly created report.
      _report=new CR_cz.Modul_03_Stavba.CR_ZmenovyListP222();
      this.JmenoDataSetu = "ZmenovyList222";
  
                }
                return _report;
            }
        }
        public override string CisloSestavy
        {
            get
            {
                // The getter ignores _cisloSestavy and always returns this number.
                return "3.13.7";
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
            // varianta3151 is fixed at 3, so the branch below depends only on ds being non-null.
            int varianta3151 = 3;
                pole[0] = prvekVlastnost;
                // Only slots 0 and 1 are filled; the other three are sent as null.
                pole[1] = this.TabulkaNastaveni.Rows[0]["Dodatky"];


                ds = (DataSet)SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.F_X_3_13_5, pole);
                if (ds != null && varianta3151 == 3)
                {
                    // Clone brings the schema of the addenda table without its rows, so the import
                    // below leaves exactly one row in AktualniDod.
                    DataTable tabulka = ds.Tables["dodatky"].Clone();
                    tabulka.TableName = "AktualniDod";
                    ds.Tables.Add(tabulka);
                    // If no addendum has kod equal to akt_dod, indexing [0] throws
                    // IndexOutOfRangeException.
                    ds.Tables["AktualniDod"].ImportRow(ds.Tables["Dodatky"].Select("kod=" + this.TabulkaNastaveni.Rows[0]["akt_dod"])[0]);

                    ds.Tables["AktualniDod"].Columns.Add("popis0", typeof(string));
                    ds.Tables["AktualniDod"].Columns.Add("popis1", typeof(string));
                    ds.Tables["AktualniDod"].Columns.Add("popis2", typeof(string));
                    ds.Tables["AktualniDod"].Columns.Add("popis3", typeof(string));
                    ds.Tables["AktualniDod"].Columns.Add("popis4", typeof(string));
                    int kodDodatek = System.Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["akt_dod"]);

                    DataRow DottedRowAktDod = ds.Tables["AktualniDod"].Rows[0];

                    // For N from 0 to 4, the matching description of the current addendum goes
                    // into popisN. Later matches overwrite earlier ones, and a missing match
                    // leaves DBNull.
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
                    // Select returns an array, so removing rows from the table during this loop is
                    // allowed. AcceptChanges then commits the removals in Skupiny.
                    foreach (DataRow row in ds.Tables["Skupiny"].Select("hodnota = 0"))
                    {
                        ds.Tables["Skupiny"].Rows.Remove(row);
                    }
                    ds.Tables["Skupiny"].AcceptChanges();


                    if (!this.TabulkaNastaveni.Columns.Contains("pocet_dod_Ob")) this.TabulkaNastaveni.Columns.Add("pocet_dod_Ob", typeof(int));
                    if (!this.TabulkaNastaveni.Columns.Contains("Renvevo")) this.TabulkaNastaveni.Columns.Add("Renvevo", typeof(string));
                    // Counts addenda processed no later than the current one and with a lower
                    // znacka, then adds one. For example, one earlier addendum gives 2.
                    this.TabulkaNastaveni.Rows[0]["pocet_dod_Ob"] = ds.Tables["Dodatky"].Select("dat_vyprac<='" + ds.Tables["AktualniDod"].Rows[0]["dat_vyprac"] + "' and znacka<'" + ds.Tables["AktualniDod"].Rows[0]["znacka"] + "'").Length + 1;
                }

                // A null ds means the server returned no data set, so there is nothing to report.
                if (ds == null) return null;
                // The copy already holds pocet_dod_Ob and Renvevo, because those columns were
                // added before it.
                ds.Tables.Add(this.TabulkaNastaveni.Copy());
                ds.AcceptChanges();


                ds.Tables["Parametry"].Columns.Add("Soupis_cislo", typeof(string));
                // Errors while filling Soupis_cislo are ignored, and the column is then left
                // DBNull.
                try
                {
                    DataRow[] rds = ds.Tables["Dodatky"].Select("kod=" + ds.Tables["Parametry"].Rows[0]["akt_dod"]);
                    if (rds.Length > 0) ds.Tables["Parametry"].Rows[0]["Soupis_cislo"] = rds[0]["znacka"].ToString().Trim();
                }
                catch { }
                // Trimming to changed items happens only without a datum column, and only when
                // Jen_zmenene equals the string "true".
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
                        // Iterates from the end so that each RemoveAt leaves the indexes still to
                        // be visited intact.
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
