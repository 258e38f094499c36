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
    private void ExportExcelAsposeThread()
    {
      Workbook workbook = new Workbook(FileFormatType.Xlsx);
      // The second sheet is never filled, and its tab is hidden by ShowTabs = false.
      workbook.Worksheets.Add();
      DataTable dataTable1 = new DataTable();
      foreach (DataColumn column in (InternalDataCollectionBase) this.vystup.Columns)
        dataTable1.Columns.Add(column.ColumnName, column.DataType);
      // Only the header of the empty copy is written, filling sheet row 0. That row is what line
      // 206 merges across each price group.
      workbook.Worksheets[0].Cells.ImportDataTable(dataTable1, true, 0, 0);
      DataTable dataTable2 = new DataTable();
      dataTable2.Columns.Add(new DataColumn("row1", typeof (int)));
      dataTable2.Columns.Add(new DataColumn("col1", typeof (int)));
      dataTable2.Columns.Add(new DataColumn("col2", typeof (int)));
      dataTable2.Columns.Add(new DataColumn("style", typeof (string)));
      DataTable dataTable3 = new DataTable();
      foreach (DataColumn column in (InternalDataCollectionBase) this.vystup.Columns)
        dataTable3.Columns.Add(new DataColumn(column.ColumnName, column.DataType));
      // Columns 0 to 5 are the item description columns and get no group caption.
      for (int index = 0; index <= 5; ++index)
        dataTable3.Columns[index].Caption = "";
      for (int columnIndex = 6; columnIndex < dataTable3.Columns.Count; ++columnIndex)
      {
        // Columns before colsCountZaklad, or all columns when differences are hidden, are
        // captioned in pairs or triples. From colsCountZaklad on, the difference columns repeat in
        // blocks of 6 or 5.
        if (!this.checkBoxZobrazitProcRozdilu.Checked || columnIndex < this.colsCountZaklad)
        {
          if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && this.checkBoxZobrazCenSoustavu.Checked && columnIndex < 9)
          {
            switch ((columnIndex - 6) % 3)
            {
              case 0:
                dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strJednotkova");
                break;
              case 1:
                dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
                break;
              case 2:
                dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strCelkemRPol");
                break;
            }
          }
          else if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && this.checkBoxZobrazCenSoustavu.Checked && columnIndex >= this.colsCountZaklad)
          {
            switch ((columnIndex - this.colsCountZaklad) % 3)
            {
              case 0:
                dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strJednotkova");
                break;
              case 1:
                dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
                break;
              case 2:
                dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strCelkemRPol");
                break;
            }
          }
          else if (columnIndex % 2 == 0)
            dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strJednotkova");
          else
            dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
        }
        else if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && this.checkBoxZobrazCenSoustavu.Checked)
        {
          switch ((columnIndex - this.colsCountZaklad) % 6)
          {
            case 0:
              dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strJednotkova");
              break;
            case 1:
              dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strModulNabRozdilJedn");
              break;
            case 2:
              dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
              break;
            case 3:
              dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strModulNabRozdilCelk");
              break;
            case 4:
              dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strModulNabRozdil");
              break;
            case 5:
              dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strCelkemRPol");
              break;
          }
        }
        else
        {
          switch ((columnIndex - this.colsCountZaklad) % 5)
          {
            case 0:
              dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strJednotkova");
              break;
            case 1:
              dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strModulNabRozdilJedn");
              break;
            case 2:
              dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
              break;
            case 3:
              dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strModulNabRozdilCelk");
              break;
            case 4:
              dataTable3.Columns[columnIndex].Caption = StringResource.GetString("strModulNabRozdil");
              break;
          }
        }
      }
      int num1 = 1;
      int num2 = 1;
      int num3 = 0;
      string str1 = "";
      foreach (DataRow row1 in (InternalDataCollectionBase) this.vystup.Rows)
      {
        // oznaceni is keyed by source row, but the two kinds of mark differ. chybaPol uses the
        // 0-based index (num1 - 1), the others the 1-based one (num1).
        if (this.oznaceni.Select("style = 'chybaPol' and row1 = " + (object) (num1 - 1)).Length > 0)
        {
          num3 = 0;
          str1 = "";
          // The message is cut into chunks of 30 lines, and each chunk becomes its own sheet row.
          // An empty message still yields one row, because Split returns one empty element.
          foreach (string str2 in row1[0].ToString().Split('\n'))
          {
            str1 += str2;
            ++num3;
            if (num3 == 30)
            {
              DataRow row2 = dataTable3.NewRow();
              row2[0] = (object) str1;
              dataTable3.Rows.Add(row2);
              num3 = 0;
              str1 = "";
              DataRow row3 = dataTable2.NewRow();
              // Rows of type chybaPol store a 0-based sheet data row, which the check at line 268
              // compares with row4 - 2. All other marks store num2 (1-based), which line 416 turns
              // into a sheet row with + 1.
              row3["row1"] = (object) (num2 - 1);
              // col1 is reused here as the chunk's line count. Line 275 multiplies the row height
              // by it, so it must stay the real count.
              row3["col1"] = (object) 30;
              row3["col2"] = (object) this.vystup.Columns.Count;
              row3["style"] = (object) "chybaPol";
              dataTable2.Rows.Add(row3);
              ++num2;
            }
          }
          if (num3 != 0)
          {
            DataRow row2 = dataTable3.NewRow();
            row2[0] = (object) str1;
            dataTable3.Rows.Add(row2);
            DataRow row3 = dataTable2.NewRow();
            row3["row1"] = (object) (num2 - 1);
            row3["col1"] = (object) num3;
            row3["col2"] = (object) this.vystup.Columns.Count;
            row3["style"] = (object) "chybaPol";
            dataTable2.Rows.Add(row3);
            ++num2;
          }
        }
        else
        {
          // This writes the trimmed value back into vystup itself, not only into the exported
          // copy.
          row1[4] = (object) row1[4].ToString().Trim();
          dataTable3.Rows.Add(row1.ItemArray);
          foreach (DataRow row2 in this.oznaceni.Select("style <> 'chybaPol' and row1 = " + (object) num1))
          {
            DataRow row3 = dataTable2.NewRow();
            row3["row1"] = (object) num2;
            row3["col1"] = row2["col1"];
            row3["col2"] = row2["col2"];
            row3["style"] = row2["style"];
            dataTable2.Rows.Add(row3);
          }
          ++num2;
        }
        ++num1;
      }
      // Output starts at sheet row 1 with its own header row, so data row i lands on sheet row i +
      // 2. Row 0 keeps the column names from the first import and is merged into group captions
      // below.
      workbook.Worksheets[0].Cells.ImportDataTable(dataTable3, true, 1, 0);
      workbook.Settings.ShowTabs = false;
      workbook.Worksheets.ActiveSheetIndex = 0;
      // Freezes the two header rows, with no frozen columns.
      workbook.Worksheets[0].FreezePanes(2, dataTable3.Columns.Count, 2, 0);
      workbook.Worksheets[0].AutoFitColumns();
      Style style1 = workbook.Worksheets[0].Cells[0, 0].GetStyle();
      style1.HorizontalAlignment = TextAlignmentType.Center;
      style1.ForegroundColor = Color.LightGray;
      style1.Pattern = BackgroundType.Solid;
      style1.Font.IsBold = true;
      style1.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
      style1.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
      style1.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
      style1.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
      for (int index = 0; index < dataTable3.Columns.Count; ++index)
      {
        workbook.Worksheets[0].Cells[0, index].SetStyle(style1);
        workbook.Worksheets[0].Cells[1, index].SetStyle(style1);
      }
      workbook.Worksheets[0].Cells.SetColumnWidthPixel(0, 65);
      workbook.Worksheets[0].Cells.SetColumnWidthPixel(1, 100);
      // The loop steps over whole groups: the column is advanced by the group width minus one, and
      // the for increment adds the last one. Group widths here must match the caption pattern
      // chosen at lines 41 to 120.
      for (int startColumn = 6; startColumn < this.vystup.Columns.Count; ++startColumn)
      {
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
          // Inside the difference area only a group's first column merges and sizes. The remaining
          // columns fall through and advance by one.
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
          workbook.Worksheets[0].Cells.Merge(0, startColumn, 1, 5);
          workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn, 100);
          workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 1, 100);
          workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 2, 100);
          workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 3, 100);
          workbook.Worksheets[0].Cells.SetColumnWidthPixel(startColumn + 4, 100);
          startColumn += 4;
        }
      }
      // Zero width hides the investor price columns 6 and 7, plus column 8 when the system price
      // is shown.
      if (!this.checkBoxZobrazInvCenu.Checked)
      {
        workbook.Worksheets[0].Cells.SetColumnWidthPixel(6, 0);
        workbook.Worksheets[0].Cells.SetColumnWidthPixel(7, 0);
        if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && this.checkBoxZobrazCenSoustavu.Checked)
          workbook.Worksheets[0].Cells.SetColumnWidthPixel(8, 0);
      }
      DataSet nazaokrouhleni = AspeClient.modulNabidky.modulNabidkyControl.AktualniModulNabidky.VratDataNaZaokrouhleni(this._kodVarianty);
      int num4 = 0;
      int num5 = 0;
      int num6 = 0;
      // A missing or unparsable setting leaves 0 decimals, which gives the integer format "#,##0".
      // Rows[0] requires the first table to hold at least one row.
      int.TryParse(nazaokrouhleni.Tables[0].Rows[0]["pocet_des_mnoz_pr"].ToString(), out num4);
      int.TryParse(nazaokrouhleni.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"].ToString(), out num5);
      int.TryParse(nazaokrouhleni.Tables[0].Rows[0]["pocet_des_celk_oc_pr"].ToString(), out num6);
      Style style2 = (Style) null;
      // Covers every data row, from sheet row 2 to Rows.Count + 1.
      for (int row4 = 2; row4 <= dataTable3.Rows.Count + 1; ++row4)
      {
        if (dataTable2.Select("style = 'chybaPol' AND row1 = " + (object) (row4 - 2)).Length > 0)
        {
          style2 = workbook.Worksheets[0].Cells[row4, 0].GetStyle();
          style2.IsTextWrapped = true;
          style2.HorizontalAlignment = TextAlignmentType.Left;
          workbook.Worksheets[0].Cells[row4, 0].SetStyle(style2);
          // Error text rows span the full table width so the wrapped message has room.
          workbook.Worksheets[0].Cells.Merge(row4, 0, 1, dataTable3.Columns.Count);
          // Example: a 30-line chunk on a 17 px row becomes 510 px tall.
          workbook.Worksheets[0].Cells.SetRowHeightPixel(row4, Convert.ToInt32(dataTable2.Select("style = 'chybaPol' AND row1 = " + (object) (row4 - 2))[0]["col1"]) * workbook.Worksheets[0].Cells.GetRowHeightPixel(row4));
          // Passing true collapses the group, so error text rows start out hidden under an outline
          // button.
          workbook.Worksheets[0].Cells.GroupRows(row4, row4, true);
        }
        else
        {
          style2 = workbook.Worksheets[0].Cells[row4, 0].GetStyle();
          style2.HorizontalAlignment = TextAlignmentType.Center;
          workbook.Worksheets[0].Cells[row4, 0].SetStyle(style2);
          style2 = workbook.Worksheets[0].Cells[row4, 1].GetStyle();
          style2.HorizontalAlignment = TextAlignmentType.Center;
          workbook.Worksheets[0].Cells[row4, 1].SetStyle(style2);
          style2 = workbook.Worksheets[0].Cells[row4, 4].GetStyle();
          style2.HorizontalAlignment = TextAlignmentType.Center;
          workbook.Worksheets[0].Cells[row4, 4].SetStyle(style2);
          string str4 = "";
          // Example: num4 = 2 builds "00", giving "#,##0.00".
          for (int index = 0; index < num4; ++index)
            str4 += "0";
          style2 = workbook.Worksheets[0].Cells[row4, 5].GetStyle();
          style2.HorizontalAlignment = TextAlignmentType.Right;
          if (num4 == 0)
            style2.Custom = "#,##0";
          else
            style2.Custom = "#,##0." + str4;
          workbook.Worksheets[0].Cells[row4, 5].SetStyle(style2);
          for (int index1 = 6; index1 < dataTable3.Columns.Count; ++index1)
          {
            if (!this.checkBoxZobrazitProcRozdilu.Checked || index1 < this.colsCountZaklad)
            {
              style2 = workbook.Worksheets[0].Cells[row4, index1].GetStyle();
              style2.HorizontalAlignment = TextAlignmentType.Right;
              string str5 = "";
              // Even columns take num5 decimal places and odd columns take num6.
              if (index1 % 2 == 0)
              {
                for (int index2 = 0; index2 < num5; ++index2)
                  str5 += "0";
                if (num5 == 0)
                  style2.Custom = "#,##0";
                else
                  style2.Custom = "#,##0." + str5;
              }
              else
              {
                for (int index2 = 0; index2 < num6; ++index2)
                  str5 += "0";
                if (num6 == 0)
                  style2.Custom = "#,##0";
                else
                  style2.Custom = "#,##0." + str5;
              }
              workbook.Worksheets[0].Cells[row4, index1].SetStyle(style2);
            }
            else
            {
              // Within each block of difference columns, offsets 0 and 1 use num5 places, offset 4
              // is the percentage and the rest use num6 places.
              switch ((index1 - this.colsCountZaklad) % (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && this.checkBoxZobrazCenSoustavu.Checked ? 6 : 5))
              {
                case 0:
                case 1:
                  string str6 = "";
                  for (int index2 = 0; index2 < num5; ++index2)
                    str6 += "0";
                  style2 = workbook.Worksheets[0].Cells[row4, index1].GetStyle();
                  style2.HorizontalAlignment = TextAlignmentType.Right;
                  if (num5 == 0)
                    style2.Custom = "#,##0";
                  else
                    style2.Custom = "#,##0." + str6;
                  workbook.Worksheets[0].Cells[row4, index1].SetStyle(style2);
                  break;
                case 4:
                  style2 = workbook.Worksheets[0].Cells[row4, index1].GetStyle();
                  style2.HorizontalAlignment = TextAlignmentType.Right;
                  // Built-in number format 9 is Excel's whole-percent format "0%".
                  style2.Number = 9;
                  if (workbook.Worksheets[0].Cells[row4, index1].Value != null)
                  {
                    Decimal result = new Decimal();
                    // The cell value is parsed with the current culture. A failed parse leaves 0,
                    // and the cell then gets no fill.
                    Decimal.TryParse(workbook.Worksheets[0].Cells[row4, index1].Value.ToString(), out result);
                    if (result != Decimal.Zero && result < Decimal.One && result > Decimal.MinusOne)
                    {
                      // |result| is below 1 and non-zero, so it carries decimal places, and the
                      // product keeps them: -0.25 * 100 gives "-25.00" and the separator is always
                      // found. Cutting at the comma keeps the whole-percent part, here "-25".
                      string str8 = (result * new Decimal(100)).ToString().Replace(".", ",").Substring(0, (result * new Decimal(100)).ToString().Replace(".", ",").IndexOf(","));
                      int num8 = 0;
                      if (str8.Trim() != "0")
                      {
                        int.TryParse(str8.Trim(), out num8);
                        // Negative differences are tinted green and positive ones red, fading
                        // toward white as the percentage nears zero. Example: -25 gives RGB(150,
                        // 255, 150). Since |num8| is at most 99, 200 - 2*|num8| stays between 2
                        // and 200.
                        if (num8 < 0)
                          style2.ForegroundColor = Color.FromArgb(200 - Math.Abs(num8) * 2, (int) byte.MaxValue, 200 - Math.Abs(num8) * 2);
                        else
                          style2.ForegroundColor = Color.FromArgb((int) byte.MaxValue, 200 - Math.Abs(num8) * 2, 200 - Math.Abs(num8) * 2);
                        style2.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.LightGray);
                        style2.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.LightGray);
                        style2.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.LightGray);
                        style2.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.LightGray);
                        style2.Pattern = BackgroundType.Solid;
                      }
                    }
                    else if (result != Decimal.Zero && result >= Decimal.One)
                    {
                      style2.ForegroundColor = Color.FromArgb((int) byte.MaxValue, 0, 0);
                      style2.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.LightGray);
                      style2.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.LightGray);
                      style2.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.LightGray);
                      style2.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.LightGray);
                      style2.Pattern = BackgroundType.Solid;
                    }
                    else if (result != Decimal.Zero && result <= Decimal.MinusOne)
                    {
                      style2.ForegroundColor = Color.FromArgb(0, (int) byte.MaxValue, 0);
                      style2.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.LightGray);
                      style2.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.LightGray);
                      style2.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.LightGray);
                      style2.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.LightGray);
                      style2.Pattern = BackgroundType.Solid;
                    }
                  }
                  workbook.Worksheets[0].Cells[row4, index1].SetStyle(style2);
                  break;
                default:
                  string str7 = "";
                  for (int index2 = 0; index2 < num6; ++index2)
                    str7 += "0";
                  style2 = workbook.Worksheets[0].Cells[row4, index1].GetStyle();
                  style2.HorizontalAlignment = TextAlignmentType.Right;
                  if (num6 == 0)
                    style2.Custom = "#,##0";
                  else
                    style2.Custom = "#,##0." + str7;
                  workbook.Worksheets[0].Cells[row4, index1].SetStyle(style2);
                  break;
              }
            }
          }
        }
      }
      // Highlights are applied after the number formats, so each cell's existing style is read and
      // extended rather than replaced. chybaPol marks fall to default because they were styled
      // above.
      foreach (DataRow row in (InternalDataCollectionBase) dataTable2.Rows)
      {
        switch (row["style"].ToString())
        {
          case "tucneStavba":
          case "tucneObjekt":
          case "tucneSD":
            // Bold marks cover the whole row. The other marks colour only columns col1 to col2,
            // both inclusive.
            for (int index = 0; index < dataTable3.Columns.Count; ++index)
            {
              Style style3 = workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].GetStyle();
              style3.Font.IsBold = true;
              workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].SetStyle(style3);
            }
            continue;
          case "chybiDod":
          case "chybi":
            for (int index = Convert.ToInt32(row["col1"]); index <= Convert.ToInt32(row["col2"]); ++index)
            {
              Style style3 = workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].GetStyle();
              style3.ForegroundColor = Color.Yellow;
              style3.Pattern = BackgroundType.Solid;
              style3.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.LightGray);
              style3.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.LightGray);
              style3.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.LightGray);
              style3.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.LightGray);
              workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].SetStyle(style3);
            }
            continue;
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
              Style style3 = workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].GetStyle();
              style3.ForegroundColor = ControlPaint.Light(Color.Red);
              style3.Pattern = BackgroundType.Solid;
              style3.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.LightGray);
              style3.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.LightGray);
              style3.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.LightGray);
              style3.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.LightGray);
              workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].SetStyle(style3);
            }
            continue;
          case "nizsi":
            for (int index = Convert.ToInt32(row["col1"]); index <= Convert.ToInt32(row["col2"]); ++index)
            {
              Style style3 = workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].GetStyle();
              style3.ForegroundColor = Color.LightGreen;
              style3.Pattern = BackgroundType.Solid;
              style3.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.LightGray);
              style3.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.LightGray);
              style3.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.LightGray);
              style3.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.LightGray);
              workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].SetStyle(style3);
            }
            continue;
          case "vyssi":
            for (int index = Convert.ToInt32(row["col1"]); index <= Convert.ToInt32(row["col2"]); ++index)
            {
              Style style3 = workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].GetStyle();
              style3.ForegroundColor = ControlPaint.Light(Color.Red);
              style3.Pattern = BackgroundType.Solid;
              style3.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.LightGray);
              style3.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.LightGray);
              style3.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.LightGray);
              style3.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.LightGray);
              workbook.Worksheets[0].Cells[Convert.ToInt32(row["row1"]) + 1, index].SetStyle(style3);
            }
            continue;
          default:
            continue;
        }
      }
      workbook.Worksheets[0].AutoFitColumns();
      try
      {
        // A path ending in "xlsx" is written as xlsx, any other as xls.
        if (this.path.Substring(this.path.Length - 4) == "xlsx")
          workbook.Save(this.path, (SaveOptions) new XlsSaveOptions(SaveFormat.Xlsx));
        else
          workbook.Save(this.path, (SaveOptions) new XlsSaveOptions(SaveFormat.Excel97To2003));
        this.exportExcelOK = true;
      }
      catch
      {
        this.exportExcelOK = false;
      }
    }

    /// <summary>
    /// Puts the caller's context into this thread's logical call context under "ASPE" before
    /// exporting. th_end is cleared first so the progress loop keeps running until OperaceHotova
    /// sets it.
    /// </summary>
    private void ExportExcelAsposeThreadCall(object context, object status)
    {
      this.th_end = false;
      CallContext.SetData("ASPE", context);
      this.ExportExcelAsposeThread();
    }

    private void OperaceHotova(object status)
    {
      this.th_end = true;
    }

    /// <summary>
    /// Polls every 500 ms and ends on abort or when th_end is set. The text is pushed before the
    /// checks, so the latest message is shown before the loop ends.
    /// </summary>
    private void DoSomeWork(object status)
    {
      IProgressCallback progressCallback = status as IProgressCallback;
      try
      {
        progressCallback.Begin();
        while (true)
        {
          progressCallback.SetText(this.hlaska_progressu);
          if (progressCallback.IsAborting)
            return;
          if (this.th_end)
            return;
          Thread.Sleep(500);
          // While data is loading, the message cycles through ".", ".." and "...".
          if (this.nacitamData)
          {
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
        // If status is not an IProgressCallback, Begin throws and the catch swallows it. The
        // null-conditional then keeps End from throwing again here.
        progressCallback?.End();
      }
    }
  }
}
