/*
 * Builds the print data for a calculation breakdown spread over up to five consecutive months. The
 * settings tab supplies a date range. VytvorDataSet loads the item and activity tables and spreads
 * each activity's price evenly over its days. It adds the share falling into each month to one
 * helper table per month column, Detail1 to Detail5, keyed by k_typ_pkv. It then writes Crystal
 * formulas that label each month column, bind it to its helper table and total the columns,
 * reading Report itself so the report object exists before its formulas are set.
 */
using System;
using System.Windows.Forms;
using System.Data;

using AspeSdilene;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient
{
  #region PR023
  #region předpisy změn

  [ModifyAttribute("AB", "4.5.2005", TypUpravy.Zmena, Popis = "client - Kalkulacni rozpad v case")]
  #endregion
  
  /// <summary>
  /// Kalkulacni rozpad v case
  /// </summary>
  class CostBreakdownByTimeReport : ReportBase
  {
    #region inicializace


    /// <summary>
    /// Konstuktor sestavy
    /// </summary>
    /// <param name="cislo"></param>
    /// <param name="vstPrvek"></param>
    public CostBreakdownByTimeReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
    {
      
      // The constructor only stores the report type, the element to print and the report number;
      // no data is read until VytvorDataSet runs.
      Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.KALKULACNI_ROZPAD_PO_CINNOSTECH_V_CASE;
      prvekVlastnost = vstPrvek;
      CisloSestavy = cislo;
    }
    #endregion

    #region Vlastnosti

    /// <summary>
    /// Vraci zalozku parametru sestavy pro pevodnik
    /// </summary>
    public override Control ZalozkaNastaveniSestavy
    {
      get
      {
        // The tab is created once per report object and reused; its initial range comes from
        // OpravaDatumu applied to the element, and the same element is handed to the tab.
        if (_zalozka == null)
        {
          DateTime _start;
          DateTime _end;
          OpravaDatumu(this.prvekVlastnost, out _start, out _end);
          _zalozka = new AspeClient.zalozkaParametry.ucTiskKV(_start, _end, true, this.prvekVlastnost);
        }
        return _zalozka;
      }
    }

    /// <summary>
    /// Vraci rpt dokument sestavy
    /// </summary>
    public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
    {
      get
      {
        // Creating the report also sets JmenoDataSetu, so that name is set only once Report has
        // been read.
        if (_report == null)
        {
          _report = new CR_cz.Modul_09_Kalkulace_cinnosti.CR_Kalk_rozpad_v_case();
          JmenoDataSetu = "kalkulacni_rozpad_v_case";
        }
        return _report;
      }
    }
    #endregion
    #region Metody

    public override DataSet VytvorDataSet()
    {
      DataSet kalkulace = null;                                 // tabulky s daty pro tisk
      // Without a settings table nothing is loaded, and the method returns null after refreshing
      // the localization.
      if (TabulkaNastaveni != null)
      {
        // Only the first settings row is read, and both columns must hold DateTime values or the
        // casts throw.
        DateTime datumOd = (DateTime)TabulkaNastaveni.Rows[0]["Od"];
        DateTime datumDo = (DateTime)TabulkaNastaveni.Rows[0]["Do"];

        //vynulovani dne
        datumOd = new DateTime(datumOd.Year, datumOd.Month, 1);
        // Both ends move to the first day of their month, so a range starting mid-month still
        // starts its first column at day 1.
        datumDo = new DateTime(datumDo.Year, datumDo.Month, 1);

        #region nacteni

        #region pocet mesicu za sebou, na jejichz konci sestava konci
         int i= 0;
         // view caps both the number of Detail tables and the number of month columns filled;
         // months after the fifth are dropped.
         int view = 5;       // maximalni zobrazitelny pocet sloupcu

        #endregion pocet mesicu za sebou, na jejichz konci sestava konci

        //na konce
        DateTime tmp = datumDo.AddMonths(1);
        // datumDo becomes the last day of its month: the first day of the following month minus
        // one day.
        datumDo = tmp.AddDays(-1);


        #region zpracovani dat

        #region ziskani dat z db
        // The element must implement IVarianta or the cast throws; a null result ends the method
        // before anything is merged.
        kalkulace = ((AspeServer.Interface.IVarianta)prvekVlastnost).Tisk_KV(prvekVlastnost, true);
        if (kalkulace == null)
          return null;
        DataSet tmp_sada = Tools.SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.KALKULACNI_ROZPAD_V_CASE,null);
        kalkulace.Merge(tmp_sada);
        // The code below expects a Parametry table with at least one row in the combined set;
        // Renvevo is stored as the text True or False, copied from the manager's flag.
        kalkulace.Tables.Add(TabulkaNastaveni);
        kalkulace.Tables["Parametry"].Columns.Add("Renvevo", typeof(System.String));
        kalkulace.Tables["Parametry"].Rows[0]["Renvevo"] = "False";
        if (Tools.SdileneObjekty.ModulASPESpravce.Renvevo)
        {
          kalkulace.Tables["Parametry"].Rows[0]["Renvevo"] = "True";
        }
        // Each Detail table takes k_typ_pkv as its primary key so that the spreading loop can
        // reach a row with Rows.Find(key).
        for (int r = 0; r < view; r++)    // pomocne tabulky, typ pkv + cena
        {
          kalkulace.Tables.Add("Detail" + (r + 1));
          kalkulace.Tables["Detail" + (r + 1)].Columns.Add("k_typ_pkv", typeof(System.Int32));
          kalkulace.Tables["Detail" + (r + 1)].PrimaryKey = new DataColumn[] { kalkulace.Tables["Detail" + (r + 1)].Columns["k_typ_pkv"] };

          kalkulace.Tables["Detail" + (r + 1)].Columns.Add("cena", typeof(System.Decimal));
        }
        #endregion ziskani dat z db


        #region vytvoreni prazdnych tabulek
        //vytvorit tabulky ve "Detail" + i  => prazdne radky ve vsech typech ZAKAZEK v POLOZKACH ZAKAZEK
        foreach (System.Data.DataRow masterRow in kalkulace.Tables["Polozky"].Rows)
        {
          // One zero-priced row is added to every month table for each item, so each month column
          // has a row even if no activity touches it; a k_typ_pkv repeated in Polozky would
          // collide with the primary key on Rows.Add.
          int key = (int)masterRow["k_typ_pkv"];
          for (int j = 0; j < view; j++)
          {
            DataRow dr = kalkulace.Tables["Detail" + (j + 1)].NewRow();
            dr["k_typ_pkv"] = key;
            dr["cena"] = 0;
            kalkulace.Tables["Detail" + (j + 1)].Rows.Add(dr);
          }


          DataRow[] foundRows;
          // nalezeni vsech cinnosti
          foundRows = kalkulace.Tables["Detail"].Select("k_typ_pkv = " + key);


          ////////////////// ROZPAD v case se tyka vsech cinnosti
          for (int j = 0; j < foundRows.Length; j++)
          {
            DataRow cinnost = foundRows[j];
            // The activity price is unit price times quantity, and both columns must hold decimal
            // values.
            decimal cenaId = (decimal)cinnost["jc"] * (decimal)cinnost["mnozstvi"];
            DateTime cinnostOd;
            DateTime cinnostDo;
            // A missing or non-date start or end makes the cast fail; the error handler runs and
            // the whole data set is dropped by returning null.
            try
            {
              cinnostOd = (DateTime)cinnost["zahajeni"];
              cinnostDo = (DateTime)cinnost["dokonceni"];
            }
            catch { ZpracujChybuDatumu(); return null; }



            // The day count includes both ends: an activity from the 30th to the 2nd of the next
            // month, after a 31-day month, gives 3 + 1 = 4 days, and a price of 300 then gives a
            // daily average of 75.
            int obdobiCinnosti = (int)(cinnostDo - cinnostOd).TotalDays + 1;
            // A zero count arises when the end lies one day before the start; the average is then
            // zero instead of a division by zero.
            decimal prumer;
            //pokud se pracuje ve stejný den - 1, pokud se pracuje do triciti dni - 1...
            if (obdobiCinnosti == 0)
              prumer = 0;
            else
              prumer = cenaId / (decimal)obdobiCinnosti;

            // i restarts for every activity, so each activity is spread again from the first month
            // of the range.
            i = 0;                       //zpětný posun 
            // The loop ends at whichever comes first, the month after datumDo or the fifth column.
            while (!(datumOd.AddMonths(i) > datumDo))
            {
              if (i + 1 > view)  //tato cinnost někde přesahuje vztazny horizont view
                break;

              // The days this activity spends in the current month come from
              // PocetDniVMesiciPouziju; only a positive count adds that many daily averages to the
              // month's row.
              int cinnDni = PocetDniVMesiciPouziju(datumOd.AddMonths(i), cinnostOd, cinnostDo);
              DataRow dr = kalkulace.Tables["Detail" + (i + 1)].Rows.Find(key);
              if (cinnDni > 0)
              {
                dr["cena"] = (decimal)dr["cena"] + prumer * cinnDni;
              }
              // u posledni cinnosti - zaokrouhlit (d.m. v polozce mohou byt chyby z nekonzistentnich dat)
              if (j + 1 == foundRows.Length)
              {
                // Rounding to two places runs for each month only after the key's last activity
                // has been added, so intermediate sums keep full precision; an item without
                // activities keeps its zero.
                dr["cena"] = Tools.Matika.Round((decimal)dr["cena"], 2);
              }
              i++;

            }
          }
        }
        #endregion vybrani cinnosti

        #endregion zpracovani dat

        #region formatovani
        // The total formula adds every mesCena column that isn't null.
        String vzorec = "local numbervar soucet := 0;\n";

        // All five column formulas are blanked first; only months inside the range are filled
        // again below, so unused columns stay empty.
        for (i = 1; i <= view; i++)
        {
          vzorec = vzorec +

              "if not IsNull({@mesCena"
              + i + "})\nthen soucet := soucet + {@mesCena"
              + i + "};\n";
          //nastaveni aby nasledna sestava nemela pocitany soucet (vzorec)
          Report.DataDefinition.FormulaFields["mesCena" + i].Text = "";
          Report.DataDefinition.FormulaFields["datum" + i].Text = "";
        }
        vzorec = vzorec + "soucet \n";
        Report.DataDefinition.FormulaFields["soucetObdobi"].Text = vzorec;

        ///////////pomocny retezec vzorec
        #region nastaveni vzorcu pro col header, col data
        for (i = 1; !(datumOd.AddMonths(i - 1) > datumDo); i++)
        {
          if (i > view)
            break;
          DateTime actDate = datumOd.AddMonths(i - 1);
          // The heading is the unpadded month number, a slash and the year, quoted as a Crystal
          // string literal; month 3 gives "3 / " followed by the year.
          string datum_s = "\"" + (actDate).Month + " / " + (actDate).Year + "\"";
          Report.DataDefinition.FormulaFields["datum" + i].Text = datum_s;
          // Column i shows the cena field of table Detail i.
          Report.DataDefinition.FormulaFields["mesCena" + i].Text = "{Detail" + i + ".cena}";
        }
        #endregion
        #endregion formatovani

        #endregion nacteni
      }
      // Localization is refreshed on every path that reaches the end, including the one without a
      // settings table.
      UpdateReportObjectsLocalization();
      return kalkulace;
    }



    #endregion
  }
  #endregion

}
