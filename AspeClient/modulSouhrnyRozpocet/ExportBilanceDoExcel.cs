/*
 * Builds a formatted Excel balance sheet through Office interop. TiskniBilanci switches the thread
 * to Czech culture and starts a hidden Excel. It asks for a year from the range read by
 * VratObdobi, and quits Excel if the dialog is cancelled. It then writes six header rows and
 * fetches four tables from VratBilanci for that year and the participant tree tags. Each data row
 * goes to one sheet row, with a heading before each of the first three tables. Excel is shown only
 * at the end, and the saved culture is restored on every path.
 */
using System;
using System.Collections;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace AspeClient.modulSouhrnyRozpocet
{
  public class ExportBilanceDoExcel
  {
    /// <summary>
    /// The owning control supplies the variant code, the investment budget list, the trees read for
    /// the title and the participant tags, and the parent for the year dialog.
    /// </summary>
    private modulSRControl hlavni;
    private ArrayList Sloupce = new ArrayList();
    public ExportBilanceDoExcel(modulSRControl hlavni)
    {
      this.hlavni = hlavni;
    }
    /// <summary>
    /// Runs the whole export on the calling thread. Any exception is shown in a message box instead
    /// of being thrown to the caller.
    /// </summary>
    public void TiskniBilanci()
    {
      System.Threading.Thread aktZdib = System.Threading.Thread.CurrentThread;
      // Saved so the finally block can restore the caller's culture after the temporary cs-CZ
      // switch, including on the early return when the year dialog is cancelled.
      System.Globalization.CultureInfo saveCI = aktZdib.CurrentCulture;
      Excel.ApplicationClass excelApp = null;

      try
      {
        // Vytvorit objekt novy "cs-CZ" pro desetinnou carku
        aktZdib.CurrentCulture = new System.Globalization.CultureInfo("cs-CZ");

        // Stays -1 only until the dialog returns OK. Every year label and the VratBilanci query
        // use the chosen value.
        int rok = -1; // Aktualni rok
        excelApp = new Excel.ApplicationClass();
        // Excel starts hidden. Workbooks.Add(true) creates the single workbook that every
        // Workbooks[1] reference below points to.
        excelApp.Application.Workbooks.Add(true);

        #region zamraznuti panu
        Excel.Window window = excelApp.ActiveWindow;
        // Rows 1 to 6 hold the header block written below, so splitting at row 6 keeps it fixed
        // while the data scrolls.
        window.SplitRow = 6;
        window.FreezePanes = true;
        #endregion

        Excel.Range range;
        // Type.Missing fills optional interop parameters such as the Merge argument and the style
        // template.
        System.Object m = System.Type.Missing;
        System.Data.DataTable dtObdobi = modulSRControl.AktualniModulSR.VratObdobi(hlavni._kodVarianty);
        ArrayList roky = new ArrayList();
        // The year list runs from the value in row 0 of the period table to the value in row 1,
        // inclusive. For example, 2018 and 2022 give five choices, while a row 0 value greater
        // than row 1 leaves the list empty. The table needs at least two rows with numeric values,
        // or the conversion throws into the catch block.
        int doRoku = System.Convert.ToInt32((dtObdobi.Rows[0]["znacka"].ToString()).Trim());
        int odRoku = System.Convert.ToInt32((dtObdobi.Rows[1]["znacka"].ToString()).Trim());
        for (int i = doRoku; i <= odRoku; i++)
        { roky.Add(i); }
        // Namisto toho vstup z dialogu
        Vyber_akt_obdobi vaFrame = new Vyber_akt_obdobi(roky);
        // On any result other than OK, Excel is quit with alerts off so the unsaved workbook
        // closes without a prompt. The return still runs the finally block.
        if (vaFrame.ShowDialog(hlavni.ucZadavani) == DialogResult.OK)
        {
          rok = vaFrame.rok;
        }
        else
        {
          excelApp.DisplayAlerts = false;
          excelApp.Quit();
          return;
        }
        // -----------------------------------
        // Styly jednotlivych radku Excelu
        // -----------------------------------

        // Koren Schematu rozpoctu
        Excel.Style stylKoren = (Excel.Style)excelApp.Application.Workbooks[1].Styles.Add("koren", m);
        stylKoren.Font.Bold = System.Drawing.FontStyle.Bold;
        stylKoren.Font.Size = 14;
        stylKoren.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
        // List Schematu rozpoctu
        Excel.Style stylList = (Excel.Style)excelApp.Application.Workbooks[1].Styles.Add("list", m);
        stylList.Font.Bold = System.Drawing.FontStyle.Bold;
        stylList.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
        // Rok
        Excel.Style stylRok = (Excel.Style)excelApp.Application.Workbooks[1].Styles.Add("r", m);
        stylRok.Font.Bold = System.Drawing.FontStyle.Bold;
        stylRok.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
        // Hlavicka: INVESTICE + NAZEV A SIDLO ORGANIZACE
        Excel.Style stylHlavni = (Excel.Style)excelApp.Application.Workbooks[1].Styles.Add("hlavni", m);
        stylHlavni.Font.Bold = System.Drawing.FontStyle.Bold;
        stylHlavni.Font.Size = 16;
        stylHlavni.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

        // Radek s CIStem akce
        Excel.Style stylKurziva = (Excel.Style)excelApp.Application.Workbooks[1].Styles.Add("kurziva", m);
        stylKurziva.Font.Bold = System.Drawing.FontStyle.Italic;
        stylKurziva.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenterAcrossSelection;
        #region hlavicky
        // Rows 1 to 6 are the header, and cisloRadku holds the last row written. Headings and data
        // always go to cisloRadku + 1, and cisloRadku is incremented after each.
        int cisloRadku = 6;
        excelApp.Cells[1, 1] = StringResource.GetString("strISPROFIN2");
        excelApp.Cells[1, 2] = StringResource.GetString("strInvHlav");
        excelApp.get_Range(excelApp.Cells[1, 2], excelApp.Cells[1, 13]).Merge(m);

        excelApp.Cells[1, 14] = "S 05 160";
        excelApp.get_Range(excelApp.Cells[1, 14], excelApp.Cells[1, 15]).Merge(m);
        
        // Uses the text of the first root node of treeView3, so that tree must have at least one
        // root node.
        excelApp.Cells[2, 1] = StringResource.GetString("strNazevAkce") + hlavni.ucStromIR1.treeView3.Nodes[0].Text;
        excelApp.get_Range(excelApp.Cells[2, 1], excelApp.Cells[2, 11]).Merge(m);
        
        Excel.Range rngStyl = excelApp.get_Range(excelApp.Cells[1, 1], excelApp.Cells[1, 15]);
        rngStyl.Style = excelApp.Application.Workbooks[1].Styles["hlavni"];
        rngStyl.RowHeight = 30;

        excelApp.Cells[2, 12] = StringResource.GetString("strEvidCislo");
        excelApp.get_Range(excelApp.Cells[2, 12], excelApp.Cells[2, 15]).Merge(m);

        excelApp.Cells[3, 1] = StringResource.GetString("strVstupniData");
        excelApp.get_Range(excelApp.Cells[3, 1], excelApp.Cells[4, 2]).Merge(m);
        excelApp.get_Range(excelApp.Cells[3, 1], excelApp.Cells[4, 2]).Style = excelApp.Application.Workbooks[1].Styles["kurziva"];
        excelApp.Cells[3, 3] = StringResource.GetString("strReal");
        excelApp.Cells[3, 4] = StringResource.GetString("strReal");
        excelApp.Cells[3, 5] = StringResource.GetString("strFinPlan");
        excelApp.get_Range(excelApp.Cells[3, 5], excelApp.Cells[3, 7]).Merge(m);

        excelApp.Cells[3, 8] = StringResource.GetString("strSkutecne");
        excelApp.Cells[3, 9] = StringResource.GetString("strPrevody");
        excelApp.Cells[3, 10] = StringResource.GetString("strPlanovanePlneni");
        excelApp.get_Range(excelApp.Cells[3, 10], excelApp.Cells[3, 13]).Merge(m);
        excelApp.Cells[3, 14] = StringResource.GetString("strZbyva");
        excelApp.Cells[3, 15] = StringResource.GetString("strHodnota");
        excelApp.Cells[4, 3] = StringResource.GetString("strDo3112");
        excelApp.Cells[4, 4] = StringResource.GetString("strVRoce");
        excelApp.Cells[4, 5] = StringResource.GetString("strRozpocet");
        excelApp.Cells[4, 6] = StringResource.GetString("strPrevzatoMin");
        excelApp.Cells[4, 7] = StringResource.GetString("strCelkemMale");
        excelApp.Cells[4, 8] = StringResource.GetString("strPlneni");
        excelApp.Cells[4, 9] = StringResource.GetString("strNLet");
        excelApp.Cells[4, 10] = StringResource.GetString("strVRoce");
        excelApp.Cells[4, 11] = StringResource.GetString("strVRoce");
        excelApp.Cells[4, 12] = StringResource.GetString("strVRoce");
        excelApp.Cells[4, 13] = StringResource.GetString("strVRoce");
        excelApp.Cells[4, 14] = StringResource.GetString("strPo11");
        excelApp.Cells[4, 15] = StringResource.GetString("strUkazatele");

        excelApp.Cells[5, 1] = StringResource.GetString("strCislo");
        excelApp.Cells[5, 2] = StringResource.GetString("strNazevBezSpace");
        excelApp.get_Range(excelApp.Cells[5, 2], excelApp.Cells[6, 2]).Merge(m);
        // Year columns are relative to the chosen year. For 2020, columns 3 and 4 show 2018 and
        // 2019, merged columns 5 to 8 carry the 2020 label, and columns 10 to 14 show 2021 to
        // 2025.
        excelApp.Cells[5, 3] = Convert.ToString(rok - 2);
        excelApp.Cells[5, 4] = Convert.ToString(rok - 1);
        excelApp.Cells[5, 5] = StringResource.GetString("strAktualniRok").Trim() + " -------------->" + Convert.ToString(rok);
        excelApp.get_Range(excelApp.Cells[5, 5], excelApp.Cells[5, 8]).Merge(m);
        excelApp.Cells[5, 10] = Convert.ToString(rok + 1);
        excelApp.Cells[5, 11] = Convert.ToString(rok + 2);
        excelApp.Cells[5, 12] = Convert.ToString(rok + 3);
        excelApp.Cells[5, 13] = Convert.ToString(rok + 4);
        excelApp.Cells[5, 14] = Convert.ToString(rok + 5);
        excelApp.Cells[5, 15] = StringResource.GetString("strCelkem");
        excelApp.Cells[6, 1] = StringResource.GetString("strRadku");
        // Row 6 carries short codes for columns 3 to 14 under the year headings. Column 15 gets no
        // code but takes the same style.
        excelApp.Cells[6, 3] = "rx";
        excelApp.Cells[6, 4] = "r0";
        excelApp.Cells[6, 5] = "r11";
        excelApp.Cells[6, 6] = "r12";
        excelApp.Cells[6, 7] = "r13";
        excelApp.Cells[6, 8] = "r14";
        excelApp.Cells[6, 9] = "r15";
        excelApp.Cells[6, 10] = "r2";
        excelApp.Cells[6, 11] = "r3";
        excelApp.Cells[6, 12] = "r4";
        excelApp.Cells[6, 13] = "r5";
        excelApp.Cells[6, 14] = "ry";
        excelApp.get_Range(excelApp.Cells[6, 3], excelApp.Cells[6, 15]).Style = excelApp.Application.Workbooks[1].Styles["r"];

        #endregion

        
        // Vozalusti ucastniku - radku se bude tisknout
        ArrayList versR = new ArrayList(hlavni.ucStromIR1.treeView1.Nodes[0].Nodes.Count);
        for (int i = 0; i < hlavni.ucStromIR1.treeView1.Nodes[0].Nodes.Count; i++)
        {
          versR.Add(hlavni.ucStromIR1.treeView1.Nodes[0].Nodes[i].Tag);
        }
        // The returned set must hold at least four tables, used as indexes 0 to 3 in the loop
        // below. The first element of _invRozpocet is cast to int, so it must be a boxed int.
        DataSet ds = modulSRControl.AktualniModulSR.VratBilanci(hlavni._kodVarianty, (int)hlavni._invRozpocet[0], versR, rok);

        Progress prog = new Progress();
        prog.Show();
        prog.progressBar1.Minimum = 0;
        // One step per data row across the four tables, plus one. The bar advances only inside the
        // row loop.
        prog.progressBar1.Maximum = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count + ds.Tables[3].Rows.Count + 1;
        prog.progressBar1.Step = 1;
        prog.progressBar1.Value = 0;

        // Tables 0 to 2 each get a merged, 25-point heading row in the koren style before their
        // data. Table 3 is written with no heading of its own.
        for (int i = 0; i < 4; i++)
        {
          switch (i)
        {
            case 0:
              //Nadpis 1. radku
              excelApp.Cells[cisloRadku + 1, 2] = StringResource.GetString("strPotrebyFin");
              // Headings and data both use cisloRadku + 1 and then increment it, so each heading
              // sits directly above its table's rows.
              Excel.Range temp = excelApp.get_Range(excelApp.Cells[cisloRadku + 1, 1], excelApp.Cells[cisloRadku + 1, 15]);
              excelApp.get_Range(excelApp.Cells[cisloRadku + 1, 1], excelApp.Cells[cisloRadku + 1, 15]).Merge(m);
              temp.Style = excelApp.Application.Workbooks[1].Styles["koren"];
              temp.RowHeight = 25;
              cisloRadku++;
              break;
            case 1:
              //Nadpis 1. radku
              excelApp.Cells[cisloRadku + 1, 2] = StringResource.GetString("strZdrojeUcasti");
              Excel.Range temp1 = excelApp.get_Range(excelApp.Cells[cisloRadku + 1, 1], excelApp.Cells[cisloRadku + 1, 15]);
              excelApp.get_Range(excelApp.Cells[cisloRadku + 1, 1], excelApp.Cells[cisloRadku + 1, 15]).Merge(m);
              temp1.Style = excelApp.Application.Workbooks[1].Styles["koren"];
              temp1.RowHeight = 25;
              cisloRadku++;
              break;
            case 2:
              //Nadpis 1. radku
              excelApp.Cells[cisloRadku + 1, 2] = StringResource.GetString("strOstatniZdroje");
              Excel.Range temp2 = excelApp.get_Range(excelApp.Cells[cisloRadku + 1, 1], excelApp.Cells[cisloRadku + 1, 15]);
              excelApp.get_Range(excelApp.Cells[cisloRadku + 1, 1], excelApp.Cells[cisloRadku + 1, 15]).Merge(m);
              temp2.Style = excelApp.Application.Workbooks[1].Styles["koren"];
              temp2.RowHeight = 25;
              cisloRadku++;
              break;
            case 3:
              //bezny plan
              break;
        }
          foreach (DataRow r in ds.Tables[i].Rows)
          {
            // Prvni sloupec s cisly radku - musi mit spravnou sirku
            string cislo = r["cislo"].ToString().Trim();
            string nazev = r["nazev"].ToString().Trim();
            // Widths 10 and 60 for the number and name columns are set on every row. The later
            // AutoFit ranges start at column 3, so they do not change these two columns.
            range = excelApp.get_Range(excelApp.Cells[cisloRadku + 1, 1], excelApp.Cells[cisloRadku + 1, 1]);
            Excel.Range rng = excelApp.get_Range(excelApp.Cells[cisloRadku + 1, 2], excelApp.Cells[cisloRadku + 1, 2]);
            range.ColumnWidth = 10;
            rng.ColumnWidth = 60;
            excelApp.Cells[cisloRadku + 1, 1] = cislo;
            excelApp.Cells[cisloRadku + 1, 2] = nazev;
            // The bold list style applies when the row number contains 's' after its first
            // character, and to every row of table 3. IndexOf > 0 means a leading 's' does not
            // count: '1s' is bold, while 's1' and '12' are not.
            if (cislo.IndexOf("s") > 0 || i == 3)
            {
              excelApp.get_Range(excelApp.Cells[cisloRadku + 1, 1], excelApp.Cells[cisloRadku + 1, 2]).Style = excelApp.Application.Workbooks[1].Styles["list"];
            }

            // Amounts are divided by one million, with empty values read as zero by NullNANulu.
            // For example, 2500000 becomes 2.5. Columns 3 to 14 follow the row-6 codes rx to ry,
            // and column 15 holds the SUM total.
            excelApp.Cells[cisloRadku + 1, 3] = (NullNANulu(r["skut_do"]) / 1000000);
            excelApp.Cells[cisloRadku + 1, 4] = (NullNANulu(r["skut1"]) / 1000000);
            excelApp.Cells[cisloRadku + 1, 5] = (NullNANulu(r["oc"]) / 1000000);
            excelApp.Cells[cisloRadku + 1, 6] = (NullNANulu(r["prevzato_min_let"]) / 1000000);
            excelApp.Cells[cisloRadku + 1, 7] = (NullNANulu(r["celkem"]) / 1000000);
            excelApp.Cells[cisloRadku + 1, 8] = (NullNANulu(r["oc_skutecnost"]) / 1000000);
            excelApp.Cells[cisloRadku + 1, 9] = (NullNANulu(r["rozdil"]) / 1000000);

            excelApp.Cells[cisloRadku + 1, 10] = (NullNANulu(r["plan1"]) / 1000000);
            excelApp.Cells[cisloRadku + 1, 11] = (NullNANulu(r["plan2"]) / 1000000);
            excelApp.Cells[cisloRadku + 1, 12] = (NullNANulu(r["plan3"]) / 1000000);
            excelApp.Cells[cisloRadku + 1, 13] = (NullNANulu(r["plan4"]) / 1000000);
            excelApp.Cells[cisloRadku + 1, 14] = (NullNANulu(r["plan_po"]) / 1000000);
            excelApp.Cells[cisloRadku + 1, 15] = (NullNANulu(r["SUM"]) / 1000000);
            cisloRadku++;
            // aktualizace progresu
            prog.progressBar1.Value += 1;
          }
        }
        // autofit sloupce s vlastnimi udaji
        excelApp.get_Range(excelApp.Cells[2, 3], excelApp.Cells[ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count + ds.Tables[3].Rows.Count + 7, ds.Tables[0].Columns.Count + 3]).Columns.AutoFit();

        // The three-decimal format covers columns 3 to 16 from the first data row 7 down to the
        // total row count plus 12. The last written row is the count plus 9: six header rows plus
        // three heading rows.
        excelApp.get_Range(excelApp.Cells[7, 3], excelApp.Cells[ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count + ds.Tables[3].Rows.Count + 12, 16]).NumberFormat = "# ##0,000";
        // Refits columns 3 to 16 using rows 3 through table 0's row count plus 7, a range that
        // includes the multi-row header.
        excelApp.get_Range(excelApp.Cells[3, 3], excelApp.Cells[ds.Tables[0].Rows.Count + 7, 16]).Columns.AutoFit();

        // Excel is shown only here, after all data is written. The catch block relies on Visible
        // still being false to know it must quit Excel itself.
        excelApp.Visible = true;
        Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)excelApp.ActiveSheet;
        // Thin borders are set on every cell of the active sheet, not only on the filled range.
        worksheet.Cells.Borders.Weight = Excel.XlBorderWeight.xlThin;
        worksheet.Activate();
        prog.Close();
      }
      catch (Exception ex)
      {
        // A workbook that was never shown is closed with its hidden Excel.
        try
        {
          if (excelApp != null && !excelApp.Visible)
          {
            excelApp.DisplayAlerts = false;
            excelApp.Quit();
          }
        }
        catch
        {
        }
        // Failures from any step end in this message box instead of reaching the caller. This
        // includes interop, data access and the year conversions.
        MessageBox.Show(ex.Message);
      }
      finally
      {
        // Runs after success, cancellation and failure alike.
        aktZdib.CurrentCulture = saveCI;
      }
    }
    /// <summary>
    /// Turns database nulls and null references into 0, so each amount can be divided without a
    /// null check. Any other value goes through Convert.ToDecimal and throws if it cannot be
    /// converted.
    /// </summary>
    private decimal NullNANulu(object a)
    {
      if (a == DBNull.Value || a == null)
        return 0;
      else
        return Convert.ToDecimal(a);
    }

    /// <summary>
    /// Returns the string with all spaces and periods removed, keeping other characters in order.
    /// For example, '1. 2 3' gives '123'. The buffer is sized to the input, and only the first i
    /// filled characters are returned.
    /// </summary>
    private string SmazMezery(string cislo)
    {
      char[] schar = cislo.ToCharArray();
      char[] snew = new char[cislo.Length];
      int i = 0;

      foreach (char c in schar)
      {
        switch (c)
        {
          case ' ':
            // continue inside the switch moves the foreach to the next character, so spaces and
            // periods are never copied.
            continue;
          case '.':
            continue;
        }
        snew[i] = c;
        i++;
      }

      return new string(snew, 0, i);
    }
  }
}
