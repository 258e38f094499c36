/*
 * Exports the DataTable vystup to an Excel workbook with Aspose.Cells and saves it to path, with
 * exportExcelOK telling whether the save succeeded. Column captions, header merges, number formats
 * and cell colours follow the flags SELDARO, checkBoxZobrazCenSoustavu,
 * checkBoxZobrazitProcRozdilu and checkBoxZobrazInvCenu, with colsCountZaklad marking where the
 * difference columns start. Marks from oznaceni are first re-indexed to the exported rows in
 * tabulkaOznaceni and then applied as styles. ExportExcelAsposeThreadCall clears th_end and runs
 * the export, and OperaceHotova sets th_end again. DoSomeWork polls th_end, hlaska_progressu and
 * nacitamData every 500 ms to drive a progress display until th_end is set or the user aborts.
 */
using Aspose.Cells;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.Tools;
using AspeShared;
using System;
using System.Data;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;

namespace AspeClient.modulNabidky
{
  public partial class modulNabidkyControl : AspeControl, IAspeModul
  {
    /// <summary>
    /// Builds the sheet in passes: header rows, a copy of vystup with long text rows split up,
    /// column groups and widths, per-row number formats and percentage colours, then highlight
    /// styles from the re-indexed marks, and finally the save. Each pass reads or overwrites styles
    /// left by the pass before it.
    /// </summary>
    private void ExportExcelAsposeThread()
    {
      Workbook workbook = new Workbook(FileFormatType.Xlsx);
      workbook.Worksheets.Add();
      DataTable tabulkaHlavicky = new DataTable();
      // tabulkaHlavicky has the columns of vystup but no rows, so importing it with field names
      // shown writes only the column names into sheet row 0.
      foreach (DataColumn column in (InternalDataCollectionBase) this.vystup.Columns)
        tabulkaHlavicky.Columns.Add(column.ColumnName, column.DataType);
      workbook.Worksheets[0].Cells.ImportDataTable(tabulkaHlavicky, true, 0, 0);
      // Collects every mark with its row number moved to the export row numbering: row1 is the
      // row, col1 to col2 the column range (or, for chybaPol, the number of text lines), and style
      // the kind of mark.
      DataTable tabulkaOznaceni = new DataTable();
      tabulkaOznaceni.Columns.Add(new DataColumn("row1", typeof (int)));
      tabulkaOznaceni.Columns.Add(new DataColumn("col1", typeof (int)));
      tabulkaOznaceni.Columns.Add(new DataColumn("col2", typeof (int)));
      tabulkaOznaceni.Columns.Add(new DataColumn("style", typeof (string)));
      // The captions set on this copy apply to the table that is imported with field names shown
      // at sheet row 1, directly under the names row. Clearing captions 0 to 5 by index needs
      // vystup to have at least six columns.
      DataTable tabulkaVystupu = new DataTable();
      foreach (DataColumn column in (InternalDataCollectionBase) this.vystup.Columns)
        tabulkaVystupu.Columns.Add(new DataColumn(column.ColumnName, column.DataType));
      for (int index = 0; index <= 5; ++index)
        tabulkaVystupu.Columns[index].Caption = "";
      // Columns from 6 on are labelled in repeating groups. Without the difference columns, or
      // before colsCountZaklad, even columns get strJednotkova and odd ones get
      // strInvestorskaCenaCelkem. SELDARO with the system price shown switches to groups of three.
      for (int columnIndex = 6; columnIndex < tabulkaVystupu.Columns.Count; ++columnIndex)
      {
        if (!this.checkBoxZobrazitProcRozdilu.Checked || columnIndex < this.colsCountZaklad)
        {
          // Example: columns 6, 7 and 8 give offsets 0, 1 and 2 and so get strJednotkova,
          // strInvestorskaCenaCelkem and strCelkemRPol. Columns from 9 up to colsCountZaklad fall
          // back to the even/odd rule below.
          if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && this.checkBoxZobrazCenSoustavu.Checked && columnIndex < 9)
          {
            switch ((columnIndex - 6) % 3)
            {
              case 0:
                tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strJednotkova");
                break;
              case 1:
                tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
                break;
              case 2:
                tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strCelkemRPol");
                break;
            }
          }
          else if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && this.checkBoxZobrazCenSoustavu.Checked && columnIndex >= this.colsCountZaklad)
          {
            // This branch is reached only when the difference columns are hidden, so each
            // three-column group counts from colsCountZaklad instead of from 6.
            switch ((columnIndex - this.colsCountZaklad) % 3)
            {
              case 0:
                tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strJednotkova");
                break;
              case 1:
                tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
                break;
              case 2:
                tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strCelkemRPol");
                break;
            }
          }
          else if (columnIndex % 2 == 0)
            tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strJednotkova");
          else
            tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
        }
        else if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && this.checkBoxZobrazCenSoustavu.Checked)
        {
          // Difference blocks hold six columns from colsCountZaklad on. Example: with
          // colsCountZaklad = 12, column 15 has offset 3 and gets strModulNabRozdilCelk, and
          // column 18 starts the next block with strJednotkova.
          switch ((columnIndex - this.colsCountZaklad) % 6)
          {
            case 0:
              tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strJednotkova");
              break;
            case 1:
              tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strModulNabRozdilJedn");
              break;
            case 2:
              tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
              break;
            case 3:
              tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strModulNabRozdilCelk");
              break;
            case 4:
              tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strModulNabRozdil");
              break;
            case 5:
              tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strCelkemRPol");
              break;
          }
        }
        else
        {
          // Without SELDARO and the system price, difference blocks hold five columns. Offset 5
          // never occurs, so there is no strCelkemRPol column.
          switch ((columnIndex - this.colsCountZaklad) % 5)
          {
            case 0:
              tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strJednotkova");
              break;
            case 1:
              tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strModulNabRozdilJedn");
              break;
            case 2:
              tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
              break;
            case 3:
              tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strModulNabRozdilCelk");
              break;
            case 4:
              tabulkaVystupu.Columns[columnIndex].Caption = StringResource.GetString("strModulNabRozdil");
              break;
          }
        }
      }
      // cisloZdrojovehoRadku counts rows of vystup and cisloRadkuExportu counts rows of
      // tabulkaVystupu, both from 1. They drift apart once a chybaPol text is split into several
      // output rows.
      int cisloZdrojovehoRadku = 1;
      int cisloRadkuExportu = 1;
      int pocetRadkuUseku = 0;
      string textUseku = "";
      foreach (DataRow zdrojovyRadek in (InternalDataCollectionBase) this.vystup.Rows)
      {
        // oznaceni is keyed by source row, but the two kinds of mark differ. chybaPol uses the
        // 0-based index (cisloZdrojovehoRadku - 1), the others the 1-based one (cisloZdrojovehoRadku).
        if (this.oznaceni.Select("style = 'chybaPol' and row1 = " + (cisloZdrojovehoRadku - 1)).Length > 0)
        {
          pocetRadkuUseku = 0;
          textUseku = "";
          // The text in column 0 is cut at '\n' and the pieces are joined back without the
          // separators, with each 30 lines forming one output row. Example: 70 lines give rows of
          // 30, 30 and 10 lines.
          foreach (string radekTextu in zdrojovyRadek[0].ToString().Split('\n'))
          {
            textUseku += radekTextu;
            ++pocetRadkuUseku;
            if (pocetRadkuUseku == 30)
            {
              DataRow novyRadek = tabulkaVystupu.NewRow();
              novyRadek[0] = textUseku;
              tabulkaVystupu.Rows.Add(novyRadek);
              pocetRadkuUseku = 0;
              textUseku = "";
              DataRow novaZnacka = tabulkaOznaceni.NewRow();
              // Rows of type chybaPol store a 0-based sheet data row, which the check at line 268
              // compares with radekListu - 2. All other marks store cisloRadkuExportu (1-based), which line 416 turns
              // into a sheet row with + 1.
              novaZnacka["row1"] = (cisloRadkuExportu - 1);
              // col1 holds the number of text lines in this row, not a column. The row-height pass
              // multiplies the default row height by it.
              novaZnacka["col1"] = 30;
              novaZnacka["col2"] = this.vystup.Columns.Count;
              novaZnacka["style"] = "chybaPol";
              tabulkaOznaceni.Rows.Add(novaZnacka);
              ++cisloRadkuExportu;
            }
          }
          // Emits the last chunk of fewer than 30 lines. Counting a piece before testing for 30
          // means a text of exactly 30 lines produces no extra row here.
          if (pocetRadkuUseku != 0)
          {
            DataRow novyRadek = tabulkaVystupu.NewRow();
            novyRadek[0] = textUseku;
            tabulkaVystupu.Rows.Add(novyRadek);
            DataRow novaZnacka = tabulkaOznaceni.NewRow();
            novaZnacka["row1"] = (cisloRadkuExportu - 1);
            novaZnacka["col1"] = pocetRadkuUseku;
            novaZnacka["col2"] = this.vystup.Columns.Count;
            novaZnacka["style"] = "chybaPol";
            tabulkaOznaceni.Rows.Add(novaZnacka);
            ++cisloRadkuExportu;
          }
        }
        else
        {
          // Trims column 4 in the source table itself, so vystup stays changed after the export.
          zdrojovyRadek[4] = zdrojovyRadek[4].ToString().Trim();
          // ItemArray gives the values in column order, which matches because tabulkaVystupu
          // copies the columns of vystup one for one.
          tabulkaVystupu.Rows.Add(zdrojovyRadek.ItemArray);
          // A source row can carry several marks, and each one is copied with row1 set to the
          // current export row while keeping its columns and style.
          foreach (DataRow znacka in this.oznaceni.Select("style <> 'chybaPol' and row1 = " + cisloZdrojovehoRadku))
          {
            DataRow novaZnacka = tabulkaOznaceni.NewRow();
            novaZnacka["row1"] = cisloRadkuExportu;
            novaZnacka["col1"] = znacka["col1"];
            novaZnacka["col2"] = znacka["col2"];
            novaZnacka["style"] = znacka["style"];
            tabulkaOznaceni.Rows.Add(novaZnacka);
          }
          ++cisloRadkuExportu;
        }
        ++cisloZdrojovehoRadku;
      }
      // With field names shown at row 1, data row k of tabulkaVystupu lands on sheet row k + 2,
      // which the later passes rely on.
      workbook.Worksheets[0].Cells.ImportDataTable(tabulkaVystupu, true, 1, 0);
      workbook.Settings.ShowTabs = false;
      workbook.Worksheets.ActiveSheetIndex = 0;
      // Freezes the two header rows so they stay visible while scrolling. No columns are frozen.
      workbook.Worksheets[0].FreezePanes(2, tabulkaVystupu.Columns.Count, 2, 0);
      workbook.Worksheets[0].AutoFitColumns();
      // Takes the style of cell A1 as a base and applies the grey, bold, centred, bordered look to
      // every column of both header rows.
      Style stylHlavicky = workbook.Worksheets[0].Cells[0, 0].GetStyle();
      stylHlavicky.HorizontalAlignment = TextAlignmentType.Center;
      stylHlavicky.ForegroundColor = Color.LightGray;
      stylHlavicky.Pattern = BackgroundType.Solid;
      stylHlavicky.Font.IsBold = true;
      stylHlavicky.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
      stylHlavicky.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
      stylHlavicky.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
      stylHlavicky.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
      for (int index = 0; index < tabulkaVystupu.Columns.Count; ++index)
      {
        workbook.Worksheets[0].Cells[0, index].SetStyle(stylHlavicky);
        workbook.Worksheets[0].Cells[1, index].SetStyle(stylHlavicky);
      }
      // Fixed pixel widths for the first two columns, set after the first AutoFitColumns so they
      // replace the fitted widths.
      workbook.Worksheets[0].Cells.SetColumnWidthPixel(0, 65);
      workbook.Worksheets[0].Cells.SetColumnWidthPixel(1, 100);
      // Merges row 0 over each column group and moves startColumn past it, so the next pass starts
      // at the next group. Example without SELDARO and without differences: columns 6–7, 8–9 and
      // so on are merged in pairs.
      for (int startColumn = 6; startColumn < this.vystup.Columns.Count; ++startColumn)
      {
        // The group widths here match the caption rules above, so each merged heading covers one
        // caption cycle.
        if (!this.checkBoxZobrazitProcRozdilu.Checked || startColumn < this.colsCountZaklad)
        {
          // With SELDARO and the system price shown, columns 6 to 8 form a three-column group,
          // and so does each group from colsCountZaklad on. Every other group spans two columns.
          if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && this.checkBoxZobrazCenSoustavu.Checked && startColumn < 9 || AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && this.checkBoxZobrazCenSoustavu.Checked && startColumn >= this.colsCountZaklad)
          {
            workbook.Worksheets[0].Cells.Merge(0, startColumn, 1, 3);
            workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn, 100);
            workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 1, 100);
            workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 2, 150);
            startColumn += 2;
          }
          else
          {
            workbook.Worksheets[0].Cells.Merge(0, startColumn, 1, 2);
            workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn, 100);
            workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 1, 100);
            ++startColumn;
          }
        }
        else if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && this.checkBoxZobrazCenSoustavu.Checked)
        {
          // Offsets that are not a multiple of 6 are skipped. Because the previous block advanced
          // startColumn by 5, the loop increment lands on the next block start.
          if ((startColumn - this.colsCountZaklad) % 6 == 0)
          {
            workbook.Worksheets[0].Cells.Merge(0, startColumn, 1, 6);
            workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn, 100);
            workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 1, 100);
            workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 2, 100);
            workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 3, 100);
            workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 4, 100);
            workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 5, 150);
            startColumn += 5;
          }
        }
        else if ((startColumn - this.colsCountZaklad) % 5 == 0)
        {
          // Example: with colsCountZaklad = 12, columns 12–16 and then 17–21 are each merged into
          // one heading with five 100‑pixel columns.
          workbook.Worksheets[0].Cells.Merge(0, startColumn, 1, 5);
          workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn, 100);
          workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 1, 100);
          workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 2, 100);
          workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 3, 100);
          workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 4, 100);
          startColumn += 4;
        }
      }
      // Setting the width to 0 hides the investor price columns 6 and 7, and also column 8 when
      // the three-column SELDARO group is in use.
      if (!this.checkBoxZobrazInvCenu.Checked)
      {
        workbook.Worksheets[0].Cells.SetColumnWidthPixel(6, 0);
        workbook.Worksheets[0].Cells.SetColumnWidthPixel(7, 0);
        if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && this.checkBoxZobrazCenSoustavu.Checked)
          workbook.Worksheets[0].Cells.SetColumnWidthPixel(8, 0);
      }
      // Decimal places come from the first row of the first table returned for _kodVarianty. A
      // value that does not parse leaves its count at 0, which gives the format "#,##0".
      DataSet nazaokrouhleni = AspeClient.modulNabidky.modulNabidkyControl.AktualniModulNabidky.VratDataNaZaokrouhleni(this._kodVarianty);
      int pocetDesMnoz = 0;
      int pocetDesJedno = 0;
      int pocetDesCelk = 0;
      int.TryParse(nazaokrouhleni.Tables[0].Rows[0]["pocet_des_mnoz_pr"].ToString(), out pocetDesMnoz);
      int.TryParse(nazaokrouhleni.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"].ToString(), out pocetDesJedno);
      int.TryParse(nazaokrouhleni.Tables[0].Rows[0]["pocet_des_celk_oc_pr"].ToString(), out pocetDesCelk);
      Style stylDat = null;
      // Walks sheet rows 2 to Rows.Count + 1, which are exactly the data rows written by the
      // import.
      for (int radekListu = 2; radekListu <= tabulkaVystupu.Rows.Count + 1; ++radekListu)
      {
        if (tabulkaOznaceni.Select("style = 'chybaPol' AND row1 = " + (radekListu - 2)).Length > 0)
        {
          // Chunk rows of chybaPol text are left-aligned, wrap, span all columns and take the
          // height of their line count.
          stylDat = workbook.Worksheets[0].Cells[radekListu, 0].GetStyle();
          stylDat.IsTextWrapped = true;
          stylDat.HorizontalAlignment = TextAlignmentType.Left;
          workbook.Worksheets[0].Cells[radekListu, 0].SetStyle(stylDat);
          workbook.Worksheets[0].Cells.Merge(radekListu, 0, 1, tabulkaVystupu.Columns.Count);
          // Example: a chunk of 10 lines on a row that is 20 pixels high becomes 200 pixels high.
          workbook.Worksheets[0].Cells.SetRowHeightPixel(radekListu, Convert.ToInt32(tabulkaOznaceni.Select("style = 'chybaPol' AND row1 = " + (radekListu - 2))[0]["col1"]) * workbook.Worksheets[0].Cells.GetRowHeightPixel(radekListu));
          // Puts the row in its own outline group, collapsed so it is hidden until expanded.
          workbook.Worksheets[0].Cells.GroupRows(radekListu, radekListu, true);
        }
        else
        {
          // Ordinary rows get centred columns 0, 1 and 4 and a right-aligned quantity column 5
          // formatted with pocetDesMnoz decimals.
          stylDat = workbook.Worksheets[0].Cells[radekListu, 0].GetStyle();
          stylDat.HorizontalAlignment = TextAlignmentType.Center;
          workbook.Worksheets[0].Cells[radekListu, 0].SetStyle(stylDat);
          stylDat = workbook.Worksheets[0].Cells[radekListu, 1].GetStyle();
          stylDat.HorizontalAlignment = TextAlignmentType.Center;
          workbook.Worksheets[0].Cells[radekListu, 1].SetStyle(stylDat);
          stylDat = workbook.Worksheets[0].Cells[radekListu, 4].GetStyle();
          stylDat.HorizontalAlignment = TextAlignmentType.Center;
          workbook.Worksheets[0].Cells[radekListu, 4].SetStyle(stylDat);
          string nulyMnozstvi = "";
          // Example: pocetDesMnoz = 2 builds "00", giving "#,##0.00".
          for (int index = 0; index < pocetDesMnoz; ++index)
            nulyMnozstvi += "0";
          stylDat = workbook.Worksheets[0].Cells[radekListu, 5].GetStyle();
          stylDat.HorizontalAlignment = TextAlignmentType.Right;
          if (pocetDesMnoz == 0)
            stylDat.Custom = "#,##0";
          else
            stylDat.Custom = "#,##0." + nulyMnozstvi;
          workbook.Worksheets[0].Cells[radekListu, 5].SetStyle(stylDat);
          // Formats each price column by its role, using the same grouping as the captions.
          for (int sloupec = 6; sloupec < tabulkaVystupu.Columns.Count; ++sloupec)
          {
            if (!this.checkBoxZobrazitProcRozdilu.Checked || sloupec < this.colsCountZaklad)
            {
              stylDat = workbook.Worksheets[0].Cells[radekListu, sloupec].GetStyle();
              stylDat.HorizontalAlignment = TextAlignmentType.Right;
              string nulyCeny = "";
              // Even columns take pocetDesJedno decimal places and odd columns take pocetDesCelk.
              if (sloupec % 2 == 0)
              {
                for (int index2 = 0; index2 < pocetDesJedno; ++index2)
                  nulyCeny += "0";
                if (pocetDesJedno == 0)
                  stylDat.Custom = "#,##0";
                else
                  stylDat.Custom = "#,##0." + nulyCeny;
              }
              else
              {
                for (int index2 = 0; index2 < pocetDesCelk; ++index2)
                  nulyCeny += "0";
                if (pocetDesCelk == 0)
                  stylDat.Custom = "#,##0";
                else
                  stylDat.Custom = "#,##0." + nulyCeny;
              }
              workbook.Worksheets[0].Cells[radekListu, sloupec].SetStyle(stylDat);
            }
            else
            {
              // Within each block of difference columns, offsets 0 and 1 use pocetDesJedno places, offset 4
              // is the percentage and the rest use pocetDesCelk places.
              switch ((sloupec - this.colsCountZaklad) % (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && this.checkBoxZobrazCenSoustavu.Checked ? 6 : 5))
              {
                case 0:
                case 1:
                  string nulyJednCeny = "";
                  for (int index2 = 0; index2 < pocetDesJedno; ++index2)
                    nulyJednCeny += "0";
                  stylDat = workbook.Worksheets[0].Cells[radekListu, sloupec].GetStyle();
                  stylDat.HorizontalAlignment = TextAlignmentType.Right;
                  if (pocetDesJedno == 0)
                    stylDat.Custom = "#,##0";
                  else
                    stylDat.Custom = "#,##0." + nulyJednCeny;
                  workbook.Worksheets[0].Cells[radekListu, sloupec].SetStyle(stylDat);
                  break;
                case 4:
                  // The percentage column is coloured only when the cell has a value. An
                  // unparsable value stays 0 and gets only the number format.
                  stylDat = workbook.Worksheets[0].Cells[radekListu, sloupec].GetStyle();
                  stylDat.HorizontalAlignment = TextAlignmentType.Right;
                  stylDat.Number = 9;
                  if (workbook.Worksheets[0].Cells[radekListu, sloupec].Value != null)
                  {
                    Decimal result = new Decimal();
                    Decimal.TryParse(workbook.Worksheets[0].Cells[radekListu, sloupec].Value.ToString(), out result);
                    if (result != Decimal.Zero && result < Decimal.One && result > Decimal.MinusOne)
                    {
                      // Takes the whole-percent part of result × 100 by cutting at the first
                      // comma, after any '.' has been turned into ','. Example: 0.253 becomes
                      // 25.300, then "25,300", then "25". A value under 1 % gives "0" and is left
                      // uncoloured.
                      string celaProcenta = (result * new Decimal(100)).ToString().Replace(".", ",").Substring(0, (result * new Decimal(100)).ToString().Replace(".", ",").IndexOf(","));
                      int procento = 0;
                      if (celaProcenta.Trim() != "0")
                      {
                        int.TryParse(celaProcenta.Trim(), out procento);
                        // Negative differences are tinted green and positive ones red, fading
                        // toward white as the percentage nears zero. Example: -25 gives RGB(150,
                        // 255, 150). Since |procento| is at most 99, 200 - 2*|procento| stays between 2
                        // and 200.
                        if (procento < 0)
                          stylDat.ForegroundColor = Color.FromArgb(200 - Math.Abs(procento) * 2, (int) byte.MaxValue, 200 - Math.Abs(procento) * 2);
                        else
                          stylDat.ForegroundColor = Color.FromArgb((int) byte.MaxValue, 200 - Math.Abs(procento) * 2, 200 - Math.Abs(procento) * 2);
                        stylDat.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.LightGray);
                        stylDat.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.LightGray);
                        stylDat.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.LightGray);
                        stylDat.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.LightGray);
                        stylDat.Pattern = BackgroundType.Solid;
                      }
                    }
                    else if (result != Decimal.Zero && result >= Decimal.One)
                    {
                      // A difference of at least 1, meaning 100 % or more, is filled solid red. A
                      // difference of −1 or below is filled solid green.
                      stylDat.ForegroundColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
                      stylDat.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.LightGray);
                      stylDat.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.LightGray);
                      stylDat.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.LightGray);
                      stylDat.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.LightGray);
                      stylDat.Pattern = BackgroundType.Solid;
                    }
                    else if (result != Decimal.Zero && result <= Decimal.MinusOne)
                    {
                      stylDat.ForegroundColor = Color.FromArgb(0, (int) byte.MaxValue, 0);
                      stylDat.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.LightGray);
                      stylDat.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.LightGray);
                      stylDat.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.LightGray);
                      stylDat.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.LightGray);
                      stylDat.Pattern = BackgroundType.Solid;
                    }
                  }
                  workbook.Worksheets[0].Cells[radekListu, sloupec].SetStyle(stylDat);
                  break;
                default:
                  string nulyCelkCeny = "";
                  for (int index2 = 0; index2 < pocetDesCelk; ++index2)
                    nulyCelkCeny += "0";
                  stylDat = workbook.Worksheets[0].Cells[radekListu, sloupec].GetStyle();
                  stylDat.HorizontalAlignment = TextAlignmentType.Right;
                  if (pocetDesCelk == 0)
                    stylDat.Custom = "#,##0";
                  else
                    stylDat.Custom = "#,##0." + nulyCelkCeny;
                  workbook.Worksheets[0].Cells[radekListu, sloupec].SetStyle(stylDat);
                  break;
              }
            }
          }
        }
      }
      // Applies the re-indexed marks. row1 + 1 turns the 1-based export row into the sheet row, so
      // export row 1 is sheet row 2. Later marks override earlier ones on the same cells.
      foreach (DataRow row in (InternalDataCollectionBase) tabulkaOznaceni.Rows)
      {
        switch (row["style"].ToString())
        {
          // The tucne* marks make every column of the row bold, whatever col1 and col2 hold.
          case "tucneStavba":
          case "tucneObjekt":
          case "tucneSD":
            for (int index = 0; index < tabulkaVystupu.Columns.Count; ++index)
            {
              Style stylZvyrazneni = workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].GetStyle();
              stylZvyrazneni.Font.IsBold = true;
              workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].SetStyle(stylZvyrazneni);
            }
            continue;
          case "chybiDod":
          case "chybi":
            // col1 to col2 is an inclusive range of sheet columns that are filled yellow.
            for (int index = Convert.ToInt32(row["col1"]); index <= Convert.ToInt32(row["col2"]); ++index)
            {
              Style stylZvyrazneni = workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].GetStyle();
              stylZvyrazneni.ForegroundColor = Color.Yellow;
              stylZvyrazneni.Pattern = BackgroundType.Solid;
              stylZvyrazneni.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.LightGray);
              stylZvyrazneni.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.LightGray);
              stylZvyrazneni.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.LightGray);
              stylZvyrazneni.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.LightGray);
              workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].SetStyle(stylZvyrazneni);
            }
            continue;
          // All of these spatn* marks share the light red fill that vyssi also uses, so in the
          // file they look the same.
          case "spatnaNeocenena":
          case "spatnePorCislo":
          case "spatnaMJ":
          case "spatnaNazev":
          case "spatnaMnozstvi":
          case "spatnaJC":
          case "spatnyDoplnujiciPopis":
          case "spatnyVykazVymer":
          case "spatnaTechSpecifikace":
          case "spatnaCS":
          case "spatneNuloveMnozstvi":
            for (int index = Convert.ToInt32(row["col1"]); index <= Convert.ToInt32(row["col2"]); ++index)
            {
              Style stylZvyrazneni = workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].GetStyle();
              stylZvyrazneni.ForegroundColor = ControlPaint.Light(Color.Red);
              stylZvyrazneni.Pattern = BackgroundType.Solid;
              stylZvyrazneni.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.LightGray);
              stylZvyrazneni.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.LightGray);
              stylZvyrazneni.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.LightGray);
              stylZvyrazneni.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.LightGray);
              workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].SetStyle(stylZvyrazneni);
            }
            continue;
          case "nizsi":
            for (int index = Convert.ToInt32(row["col1"]); index <= Convert.ToInt32(row["col2"]); ++index)
            {
              Style stylZvyrazneni = workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].GetStyle();
              stylZvyrazneni.ForegroundColor = Color.LightGreen;
              stylZvyrazneni.Pattern = BackgroundType.Solid;
              stylZvyrazneni.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.LightGray);
              stylZvyrazneni.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.LightGray);
              stylZvyrazneni.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.LightGray);
              stylZvyrazneni.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.LightGray);
              workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].SetStyle(stylZvyrazneni);
            }
            continue;
          case "vyssi":
            for (int index = Convert.ToInt32(row["col1"]); index <= Convert.ToInt32(row["col2"]); ++index)
            {
              Style stylZvyrazneni = workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].GetStyle();
              stylZvyrazneni.ForegroundColor = ControlPaint.Light(Color.Red);
              stylZvyrazneni.Pattern = BackgroundType.Solid;
              stylZvyrazneni.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.LightGray);
              stylZvyrazneni.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.LightGray);
              stylZvyrazneni.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.LightGray);
              stylZvyrazneni.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.LightGray);
              workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].SetStyle(stylZvyrazneni);
            }
            continue;
          // Any other style, including the chybaPol chunk marks already handled by the row-height
          // pass, is skipped.
          default:
            continue;
        }
      }
      // Fits all columns again after styling, so widths account for the formats and bold text
      // applied above.
      workbook.Worksheets[0].AutoFitColumns();
      // Any exception while saving, including Substring on a path shorter than four characters, is
      // caught and reported only as exportExcelOK = false.
      try
      {
        // A path ending in "xlsx" is written as xlsx, any other as xls.
        if (this.path.Substring(this.path.Length - 4) == "xlsx")
          workbook.Save(this.path, (SaveOptions) new XlsSaveOptions(SaveFormat.Xlsx));
        else
          workbook.Save(this.path, (SaveOptions) new XlsSaveOptions(SaveFormat.Excel97To2003));
        // exportExcelOK is the only result of this method, since the work runs without a return
        // value.
        this.exportExcelOK = true;
      }
      catch
      {
        this.exportExcelOK = false;
      }
    }

    /// <summary>
    /// Stores context in the logical call context under "ASPE" before exporting, so code called on
    /// this thread can read it. th_end is cleared first so the progress loop keeps running until
    /// OperaceHotova sets it.
    /// </summary>
    private void ExportExcelAsposeThreadCall(object context, object status)
    {
      this.th_end = false;
      CallContext.SetData("ASPE", context);
      this.ExportExcelAsposeThread();
    }

    /// <summary>
    /// Setting th_end makes DoSomeWork leave its loop at its next check, which closes the progress
    /// display through End.
    /// </summary>
    private void OperaceHotova(object status)
    {
      this.th_end = true;
    }

    /// <summary>
    /// If status is not an IProgressCallback, Begin throws on null, the catch returns, and the
    /// null-conditional End does nothing.
    /// </summary>
    private void DoSomeWork(object status)
    {
      IProgressCallback progressCallback = status as IProgressCallback;
      try
      {
        progressCallback.Begin();
        while (true)
        {
          // The text is shown before the dots are updated, so each pass shows the message built in
          // the pass before it.
          progressCallback.SetText(this.hlaska_progressu);
          if (progressCallback.IsAborting)
            return;
          // Checked every 500 ms, so the display can lag the end of the export by up to about half
          // a second.
          if (this.th_end)
            return;
          Thread.Sleep(500);
          if (this.nacitamData)
          {
            // zobrazeniTecek cycles 0, 1 and 2, appending one, two and then three dots before
            // starting again at one.
            if (this.zobrazeniTecek == 0)
            {
              this.hlaska_progressu = StringResource.GetString("strModulNabHlaskaProgresu1") + " .";
              ++this.zobrazeniTecek;
            }
            else if (this.zobrazeniTecek == 1)
            {
              this.hlaska_progressu = StringResource.GetString("strModulNabHlaskaProgresu1") + " ..";
              ++this.zobrazeniTecek;
            }
            else
            {
              this.hlaska_progressu = StringResource.GetString("strModulNabHlaskaProgresu1") + " ...";
              this.zobrazeniTecek = 0;
            }
          }
        }
      }
      catch
      {
        return;
      }
      finally
      {
        progressCallback?.End();
      }
    }
  }
}
