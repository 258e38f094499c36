/*
 * Builds Excel formulas with Aspose.Cells for the sum rows of this level of the export. One method
 * writes a group cell that shows a row's summed amount with its share of a price expression. One
 * returns a formula that adds seventeen category cells of a single row. One fills a totals row
 * that sums each category column over a block of rows and copies each total into a paired column.
 * Cell positions come in as zero-based Aspose row and column indices. Each formula turns a column
 * into a letter by calling vratPismeno with the index plus one, and writes row numbers as the
 * index plus one.
 */
using System;
using Aspose.Cells;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {


        /// <summary>
        /// Writes the formula into zero-based row WS_radek + 1, but its range uses row number
        /// WS_radek + 1. Because formula row numbers count from one, the formula reads the row
        /// directly above its own cell. For example, WS_radek = 4 puts the formula in Excel row 6,
        /// and it sums cells in row 5.
        /// </summary>
        protected void TypovaUroven15_Fin_Stavba_vzorec_Skupin(Workbook wb, int WS_list, int x_SloupecSkupinaMerge, int WS_radek, int sl_typ_kategorie, string XLS_nab_cena)
        {
            string vzorec_SUM;
            // Builds the range text once so both SUM calls below read the same cells. The range
            // runs from vratPismeno(x_SloupecSkupinaMerge + 1) to vratPismeno(sl_typ_kategorie).
            // The lower end gets the plus one and the upper end does not.
            vzorec_SUM = "(" + vratPismeno(x_SloupecSkupinaMerge + 1).ToString() + (WS_radek + 1).ToString() + ":" + vratPismeno(sl_typ_kategorie).ToString() + (WS_radek + 1).ToString() + ")";
            // Joins two TEXT results into one string: the sum in the "# ##0" format, then a space
            // and, in parentheses, the sum divided by XLS_nab_cena in the "0,00%" format.
            // XLS_nab_cena is inserted into the formula exactly as passed, so it must be text that
            // Excel can read as an expression, such as a cell reference. Because the result is
            // text, other formulas cannot add this cell up as a number.
            wb.Worksheets[WS_list].Cells[WS_radek + 1, x_SloupecSkupinaMerge].Formula = "=TEXT(SUM" + vzorec_SUM + ",\"# ##0\") & " +
                                                                          "\" (\" & TEXT(SUM" + vzorec_SUM + "/" + XLS_nab_cena + ", \"0,00%\")&\")\" ";
            // The merge is skipped when both columns are the same, since the width would then be
            // zero.
            if ((Math.Abs(x_SloupecSkupinaMerge - sl_typ_kategorie)) > 0)
            {
                // Merges one row, starting at x_SloupecSkupinaMerge, as wide as the absolute gap
                // between the two columns. For example, x_SloupecSkupinaMerge = 3 and
                // sl_typ_kategorie = 7 merge zero-based columns 3 to 6 in row WS_radek + 1.
                wb.Worksheets[WS_list].Cells.Merge(WS_radek + 1, x_SloupecSkupinaMerge, 1, Math.Abs(x_SloupecSkupinaMerge - sl_typ_kategorie), false);
            }
        }
       
        /// <summary>
        /// Returns the formula as text and does not write to any cell, so the caller decides where
        /// it goes. All seventeen category columns are always added together, whatever flag is
        /// passed in.
        /// </summary>
        protected string TypovaUroven15_SUM_sloupec_G(
            bool tisknout_skupinu_0, int WS_radek,
            int sl_typ_kategorie_0, int sl_typ_kategorie_1, int sl_typ_kategorie_2, int sl_typ_kategorie_3, int sl_typ_kategorie_4, int sl_typ_kategorie_5, int sl_typ_kategorie_6, int sl_typ_kategorie_7, int sl_typ_kategorie_8, int sl_typ_kategorie_9, int sl_typ_kategorie_10,
            int sl_typ_kategorie_11, int sl_typ_kategorie_12, int sl_typ_kategorie_13, int sl_typ_kategorie_14, int sl_typ_kategorie_15, int sl_typ_kategorie_16)
        {

            // Each term is vratPismeno(column + 1) followed by row number WS_radek + 1, and the
            // terms are joined with "+". For example, WS_radek = 9 gives terms in row 10, one for
            // each of the seventeen columns. The string ends with a trailing space.
            return "=" +
                vratPismeno(sl_typ_kategorie_0 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_1 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_2 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_3 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_4 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_5 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_6 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_7 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_8 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_9 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_10 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_11 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_12 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_13 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_14 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_15 + 1).ToString() + (WS_radek + 1).ToString() +
                "+" + vratPismeno(sl_typ_kategorie_16 + 1).ToString() + (WS_radek + 1).ToString() +
                " ";
        }


        /// <summary>
        /// Fills zero-based row x_dodatek as a totals row. For each category column, a SUM covers
        /// the rows from Excel row x_dodatek + 2 to Excel row WS_radek. Those are zero-based rows
        /// x_dodatek + 1 through WS_radek - 1: everything below the totals row and above row
        /// WS_radek. Each *_SUM column in the same row then gets a formula equal to its category's
        /// total.
        /// </summary>
        protected void TypovaUroven15_SUM_za_OBJEKTY(
          Workbook wb, int WS_list, int WS_radek, bool tisknout_skupinu_0, int x_dodatek,
                 int sl_typ_kategorie_0, int sl_typ_kategorie_1, int sl_typ_kategorie_2, int sl_typ_kategorie_3, int sl_typ_kategorie_4, int sl_typ_kategorie_5, int sl_typ_kategorie_6, int sl_typ_kategorie_7, int sl_typ_kategorie_8, int sl_typ_kategorie_9, int sl_typ_kategorie_10,
                 int sl_typ_kategorie_11, int sl_typ_kategorie_12, int sl_typ_kategorie_13, int sl_typ_kategorie_14, int sl_typ_kategorie_15, int sl_typ_kategorie_16,
              int sl_typ_kategorie_0_SUM, int sl_typ_kategorie_1_SUM, int sl_typ_kategorie_2_SUM, int sl_typ_kategorie_3_SUM, int sl_typ_kategorie_4_SUM, int sl_typ_kategorie_5_SUM, int sl_typ_kategorie_6_SUM, int sl_typ_kategorie_7_SUM, int sl_typ_kategorie_8_SUM, int sl_typ_kategorie_9_SUM, int sl_typ_kategorie_10_SUM,
                 int sl_typ_kategorie_11_SUM, int sl_typ_kategorie_12_SUM, int sl_typ_kategorie_13_SUM, int sl_typ_kategorie_14_SUM, int sl_typ_kategorie_15_SUM, int sl_typ_kategorie_16_SUM)
        {
            // Category 0 gets its total and its copy only when tisknout_skupinu_0 is true. When it
            // is false, the cells for category 0 are left as they were.
            if (tisknout_skupinu_0)
            {
                // For example, x_dodatek = 10 and WS_radek = 25 put the formula in Excel row 11.
                // It sums that column from row 12 to row 25, which are zero-based rows 11 to 24.
                wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_0].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_0 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_0 + 1).ToString() + WS_radek.ToString() + ")";
                // Points at the category 0 cell in Excel row x_dodatek + 1, which is the cell
                // written just above. The *_SUM column therefore shows the same total, and Excel
                // recalculates it from that cell.
                wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_0_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_0 + 1).ToString() + (x_dodatek + 1).ToString();
            }


            // Categories 1 to 16 are written unconditionally, each with the same row range as
            // category 0.
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_1].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_1 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_1 + 1).ToString() + WS_radek.ToString() + ")";
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_2].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_2 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_2 + 1).ToString() + WS_radek.ToString() + ")";
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_3].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_3 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_3 + 1).ToString() + WS_radek.ToString() + ")";
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_4].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_4 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_4 + 1).ToString() + WS_radek.ToString() + ")";
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_5].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_5 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_5 + 1).ToString() + WS_radek.ToString() + ")";
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_6].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_6 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_6 + 1).ToString() + WS_radek.ToString() + ")";
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_7].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_7 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_7 + 1).ToString() + WS_radek.ToString() + ")";
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_8].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_8 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_8 + 1).ToString() + WS_radek.ToString() + ")";
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_9].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_9 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_9 + 1).ToString() + WS_radek.ToString() + ")";
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_10].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_10 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_10 + 1).ToString() + WS_radek.ToString() + ")";
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_11].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_11 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_11 + 1).ToString() + WS_radek.ToString() + ")";
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_12].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_12 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_12 + 1).ToString() + WS_radek.ToString() + ")";
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_13].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_13 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_13 + 1).ToString() + WS_radek.ToString() + ")";
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_14].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_14 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_14 + 1).ToString() + WS_radek.ToString() + ")";
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_15].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_15 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_15 + 1).ToString() + WS_radek.ToString() + ")";
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_16].Formula = "=SUM(" + vratPismeno(sl_typ_kategorie_16 + 1).ToString() + (x_dodatek + 2).ToString() + ":" + vratPismeno(sl_typ_kategorie_16 + 1).ToString() + WS_radek.ToString() + ")";

            // Each *_SUM column is linked to its own category's total in this same row. The pairs
            // go by parameter index, so passing the columns in the wrong order would link a copy
            // to the wrong category.
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_1_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_1 + 1).ToString() + (x_dodatek + 1).ToString();
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_2_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_2 + 1).ToString() + (x_dodatek + 1).ToString();
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_3_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_3 + 1).ToString() + (x_dodatek + 1).ToString();
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_4_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_4 + 1).ToString() + (x_dodatek + 1).ToString();
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_5_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_5 + 1).ToString() + (x_dodatek + 1).ToString();
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_6_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_6 + 1).ToString() + (x_dodatek + 1).ToString();
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_7_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_7 + 1).ToString() + (x_dodatek + 1).ToString();
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_8_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_8 + 1).ToString() + (x_dodatek + 1).ToString();
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_9_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_9 + 1).ToString() + (x_dodatek + 1).ToString();
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_10_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_10 + 1).ToString() + (x_dodatek + 1).ToString();
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_11_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_11 + 1).ToString() + (x_dodatek + 1).ToString();
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_12_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_12 + 1).ToString() + (x_dodatek + 1).ToString();
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_13_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_13 + 1).ToString() + (x_dodatek + 1).ToString();
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_14_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_14 + 1).ToString() + (x_dodatek + 1).ToString();
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_15_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_15 + 1).ToString() + (x_dodatek + 1).ToString();
            wb.Worksheets[WS_list].Cells[x_dodatek, sl_typ_kategorie_16_SUM].Formula = "=" + vratPismeno(sl_typ_kategorie_16 + 1).ToString() + (x_dodatek + 1).ToString();

        }





    }
}
