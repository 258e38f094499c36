/*
 * Builds a three-row column header in an Excel sheet through Aspose.Cells: thirteen fixed columns,
 * then one column per row of a year table, then a closing balance column. Each fixed column has
 * its label in the top row, merged with the row below, and a running number in the third row. Each
 * year column leaves its top cell empty, puts its label in the second row and is not merged. One
 * style object is shared by every cell, and its bold flag is switched before each SetStyle call,
 * so that order decides how a cell looks. The unit label is read from the second table of the
 * DataSet and the year labels from the first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace AspeClient.modulAspe.Akce.ExportyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// WS_radek is the top header row and WS_sloupec the first fixed column. Both are passed by
        /// value, so the column advanced here is not returned to the caller. Tables[1] must hold at
        /// least one row, because its row 0 is read without a count check. On return, the style's
        /// bold flag is left false.
        /// </summary>
        public void hlavicka_XLS(Aspose.Cells.Workbook wb, Aspose.Cells.Worksheet ws, int WS_list, int WS_radek, int WS_sloupec, Aspose.Cells.Style style_SH1_Hlavicka, DataSet ds_DIP_TELDAREL, int rokOd, int rokDo, int x_pocet_sl_dynam_rok, int x_pocatek_sl_dynam_rok)
        {
            //* HLAVIČKA + transpozice
            wb.Worksheets[0].Cells.SetRowHeight(WS_radek, 18);
            wb.Worksheets[0].Cells.SetRowHeight(WS_radek + 1, 31.5);
            wb.Worksheets[0].Cells.SetRowHeight(WS_radek + 2, 14.25);

            // Each fixed column repeats one pattern. A bold label goes in the top row, and the
            // same bold style goes on the cell below so the merged two-row block is styled alike.
            // The two cells are merged, a non-bold running number goes in the third row, and the
            // column steps one to the right.
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].PutValue("č.r.");
            style_SH1_Hlavicka.Font.IsBold = true;
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells[WS_radek + 1, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells.Merge(WS_radek, WS_sloupec, 2, 1, false);
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].PutValue(1);
            // Bold is cleared just before the numbering cell is styled and is set again at the
            // start of the next column block.
            style_SH1_Hlavicka.Font.IsBold = false;
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            WS_sloupec = WS_sloupec + 1;

            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].PutValue("Ťah");
            style_SH1_Hlavicka.Font.IsBold = true;
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells[WS_radek + 1, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells.Merge(WS_radek, WS_sloupec, 2, 1, false);
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].PutValue(2);
            style_SH1_Hlavicka.Font.IsBold = false;
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            WS_sloupec = WS_sloupec + 1;

            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].PutValue("číslo stavby");
            style_SH1_Hlavicka.Font.IsBold = true;
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells[WS_radek + 1, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells.Merge(WS_radek, WS_sloupec, 2, 1, false);
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].PutValue(3);
            style_SH1_Hlavicka.Font.IsBold = false;
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            WS_sloupec = WS_sloupec + 1;

            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].PutValue("PPP");
            style_SH1_Hlavicka.Font.IsBold = true;
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells[WS_radek + 1, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells.Merge(WS_radek, WS_sloupec, 2, 1, false);
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].PutValue(4);
            style_SH1_Hlavicka.Font.IsBold = false;
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            WS_sloupec = WS_sloupec + 1;
            
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].PutValue("Názov stavby");
            style_SH1_Hlavicka.Font.IsBold = true;
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells[WS_radek + 1, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells.Merge(WS_radek, WS_sloupec, 2, 1, false);
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].PutValue(5);
            style_SH1_Hlavicka.Font.IsBold = false;
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            WS_sloupec = WS_sloupec + 1;
            
            // The unit defaults to km. It is replaced only when Tables[1].Rows[0]["mj"] is not
            // null, not DBNull and not empty text; for example, "m" gives the label dĺžka,
            // newline, [m].
            string mj_l = "km";
            if (ds_DIP_TELDAREL.Tables[1].Rows[0]["mj"] != null && ds_DIP_TELDAREL.Tables[1].Rows[0]["mj"] != System.DBNull.Value && ds_DIP_TELDAREL.Tables[1].Rows[0]["mj"].ToString().Length > 0)
            { mj_l = ds_DIP_TELDAREL.Tables[1].Rows[0]["mj"].ToString(); }
            
            style_SH1_Hlavicka.Font.IsBold = true;
            // Environment.NewLine inside the value breaks the label over several lines within the
            // merged cell.
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].PutValue("dĺžka" + System.Environment.NewLine + "[" + mj_l + "]");
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells[WS_radek + 1, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells.Merge(WS_radek, WS_sloupec, 2, 1, false);
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].PutValue(6);
            style_SH1_Hlavicka.Font.IsBold = false;
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            WS_sloupec = WS_sloupec + 1;
            
            style_SH1_Hlavicka.Font.IsBold = true;
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].PutValue("termín" + System.Environment.NewLine + "zahájenia");
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells[WS_radek + 1, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells.Merge(WS_radek, WS_sloupec, 2, 1, false);
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].PutValue(7);
            style_SH1_Hlavicka.Font.IsBold = false;
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            WS_sloupec = WS_sloupec + 1;

            style_SH1_Hlavicka.Font.IsBold = true;
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].PutValue("termín" + System.Environment.NewLine + "dokončenia");
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells[WS_radek + 1, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells.Merge(WS_radek, WS_sloupec, 2, 1, false);
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].PutValue(8);
            style_SH1_Hlavicka.Font.IsBold = false;
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            WS_sloupec = WS_sloupec + 1;

            style_SH1_Hlavicka.Font.IsBold = true;
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].PutValue("Dĺžka" + System.Environment.NewLine + "výstavby" + System.Environment.NewLine + "v dňoch");
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells[WS_radek + 1, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells.Merge(WS_radek, WS_sloupec, 2, 1, false);
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].PutValue(9);
            style_SH1_Hlavicka.Font.IsBold = false;
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            WS_sloupec = WS_sloupec + 1;

            style_SH1_Hlavicka.Font.IsBold = true;
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].PutValue("Valorizovaný" + System.Environment.NewLine + "investičný náklad" + System.Environment.NewLine + "bez DPH");
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells[WS_radek + 1, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells.Merge(WS_radek, WS_sloupec, 2, 1, false);
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].PutValue(10);
            style_SH1_Hlavicka.Font.IsBold = false;
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            WS_sloupec = WS_sloupec + 1;

            style_SH1_Hlavicka.Font.IsBold = true;
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].PutValue("Valorizovaný" + System.Environment.NewLine + "stavebný náklad" + System.Environment.NewLine + "bez DPH");
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells[WS_radek + 1, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells.Merge(WS_radek, WS_sloupec, 2, 1, false);
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].PutValue(11);
            style_SH1_Hlavicka.Font.IsBold = false;
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            WS_sloupec = WS_sloupec + 1;

            style_SH1_Hlavicka.Font.IsBold = true;
            // The label names the year before the planning range: rokOd 2024 gives "Prestavané
            // do", newline, 2023.
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].PutValue("Prestavané do" + System.Environment.NewLine + (rokOd - 1).ToString() + System.Environment.NewLine + "bez DPH");
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells[WS_radek + 1, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells.Merge(WS_radek, WS_sloupec, 2, 1, false);
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].PutValue(12);
            style_SH1_Hlavicka.Font.IsBold = false;
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            WS_sloupec = WS_sloupec + 1;

            style_SH1_Hlavicka.Font.IsBold = true;
            // This column is the thirteenth. After it WS_sloupec is not advanced, so it still
            // points at the start column plus 12 when the year loop begins.
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].PutValue("Zostatok" + System.Environment.NewLine + "stavebného" + System.Environment.NewLine + "nákladu po roku" + System.Environment.NewLine + (rokOd - 1).ToString() + " bez DPH");            
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells[WS_radek + 1, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells.Merge(WS_radek, WS_sloupec, 2, 1, false);
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].PutValue(13);
            style_SH1_Hlavicka.Font.IsBold = false;
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].SetStyle(style_SH1_Hlavicka);

            foreach (DataRow dr_dr in ds_DIP_TELDAREL.Tables[0].Rows)
            {
                // Column 0 of each year row is its offset i. The unboxing cast throws
                // InvalidCastException unless the stored value is an Int32. The target column is
                // x_pocatek_sl_dynam_rok + i, taken from the data and not from WS_sloupec.
                int i = (int)dr_dr[0];

                style_SH1_Hlavicka.Font.IsBold = true;
                // The top cell gets only the bold style and no value, and nothing is merged, so
                // the year label from column 1 sits in the second row.
                wb.Worksheets[WS_list].Cells[WS_radek, x_pocatek_sl_dynam_rok + i].SetStyle(style_SH1_Hlavicka);
                wb.Worksheets[WS_list].Cells[WS_radek + 1, x_pocatek_sl_dynam_rok + i].PutValue(dr_dr[1].ToString());
                wb.Worksheets[WS_list].Cells[WS_radek + 1, x_pocatek_sl_dynam_rok + i].SetStyle(style_SH1_Hlavicka);

                style_SH1_Hlavicka.Font.IsBold = false;
                wb.Worksheets[WS_list].Cells[WS_radek + 2, x_pocatek_sl_dynam_rok + i].SetStyle(style_SH1_Hlavicka);
                // Numbering continues the fixed run 1..13, so offset 0 gives 14 and offset 3 gives
                // 17.
                wb.Worksheets[WS_list].Cells[WS_radek + 2, x_pocatek_sl_dynam_rok + i].PutValue(14 + i);

                wb.Worksheets[WS_list].Cells.SetColumnWidth(x_pocatek_sl_dynam_rok + i, 14);

                // WS_sloupec only counts the rows here. The closing column lands right after the
                // year columns only when x_pocatek_sl_dynam_rok is the start column plus 13 and
                // the offsets run from 0 to N-1. For example, with start 0, four rows with i 0..3
                // and x_pocatek_sl_dynam_rok 13, the rows fill columns 13..16, WS_sloupec reaches
                // 16, and the step after the loop moves it to 17.
                WS_sloupec = WS_sloupec + 1;
            }
                // nakonec ohraničit stavební sloupce plné vyplněné
                Aspose.Cells.Range rDysp = ws.Cells.CreateRange(2, x_pocatek_sl_dynam_rok, 1, x_pocet_sl_dynam_rok);
                // Set cell borders with specified borderType, borderLineStyle and Color.
                rDysp.SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                // The range is built on ws, not on wb.Worksheets[WS_list]. It sits at absolute row
                // index 2, one row tall and x_pocet_sl_dynam_rok columns wide, starting at
                // x_pocatek_sl_dynam_rok. These outline calls draw medium black lines on its outer
                // edges only, not between the inner cells.
                rDysp.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                rDysp.SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                rDysp.SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);


            // This steps one column past the last counted year column, to hold the closing
            // balance.
            WS_sloupec++;

            style_SH1_Hlavicka.Font.IsBold = true;
            // The closing column is labelled with rokDo, so rokDo 2027 gives "Zostatok po roku",
            // newline, 2027.
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].PutValue("Zostatok po roku" + System.Environment.NewLine + rokDo.ToString());
            wb.Worksheets[WS_list].Cells[WS_radek, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells[WS_radek + 1, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            wb.Worksheets[WS_list].Cells.Merge(WS_radek, WS_sloupec, 2, 1, false);
            // This leaves the shared style non-bold when the method returns.
            style_SH1_Hlavicka.Font.IsBold = false;
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].SetStyle(style_SH1_Hlavicka);
            // The number follows the year count: x_pocet_sl_dynam_rok 4 gives 18, directly after
            // year numbers 14..17 when offsets start at 0.
            wb.Worksheets[WS_list].Cells[WS_radek + 2, WS_sloupec].PutValue(14 + x_pocet_sl_dynam_rok);
            // The closing column gets the same width of 14 as the year columns. The fixed columns
            // keep whatever widths they already had.
            wb.Worksheets[WS_list].Cells.SetColumnWidth(WS_sloupec, 14);



        }
    }
}
