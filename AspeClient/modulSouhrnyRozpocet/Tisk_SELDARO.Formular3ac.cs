/*
 * Builds a three-column cost summary on the active Excel sheet. It first shows any collected
 * errors, then defines two cell styles and writes a framed header block in rows 3 to 6: project
 * name and number, the name and ico of the c_utvary row whose k_predch is null, and Akt_rok. It
 * then writes one sheet row, starting at row 9, for each row of the first table of Pro_Zobrazeni,
 * indenting it by the length of its znacka. The three amount columns 9 to 11 take "castka" from
 * the same row position in tables 0, 1 and 2. Column headings for rows 7 and 8 are written after
 * the data.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.modulSouhrnyRozpocet
{
public partial class Tisk_SELDARO
{
    private void Nacti_frm3ac()
    {
        // Rows gathered in the "chyby" table are shown in a modal dialog first. The dialog only
        // informs: once it is closed, the report is built anyway.
        if (Pro_Zobrazeni.Tables["chyby"].Rows.Count != 0)
        {
            using (chyby oNotif = new chyby(Pro_Zobrazeni.Tables["chyby"], StringResource.GetString("strChybyPriVytvaraniSestavy")))
            {
                oNotif.ShowDialog();
                oNotif.Dispose();
            }
        }
        // radku is the data row count plus one, so the last data row is radku + index2 - 2; for
        // example, 5 rows give radku 6 and data rows 9 to 13.
        int radku = Pro_Zobrazeni.Tables[0].Rows.Count + 1;
        object Missing = System.Reflection.Missing.Value;
        // "list" (8 pt, left-aligned) is later applied to the title row and the data block, and
        // "hlavni" (10 pt, right-aligned) to header row 3; both styles are looked up by name
        // afterwards, so they must be added first.
        Excel.Style o_Style = ((Excel._Workbook)excel.Workbooks[1]).Styles.Add("list", Missing);
        o_Style.Font.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black);
        o_Style.Font.Bold = System.Drawing.FontStyle.Regular;
        o_Style.Font.Size = 8;
        o_Style.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
        Excel.Style s2 = ((Excel._Workbook)excel.Workbooks[1]).Styles.Add("hlavni", Missing);
        s2.Font.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black);
        s2.Font.Bold = System.Drawing.FontStyle.Bold;
        s2.Font.Size = 10;
        s2.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
        // index2 fixes the first data row at 9, just under the heading rows 7 and 8; index_1 is
        // the cursor that moves down one sheet row per data row.
        int index2 = 9;
        int index_1;
        index_1 = index2;
        excel.Cells[1, 10] = Nazev_formularu;
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[1, 1], excel.Cells[1, 8]].Style = ((Excel._Workbook)excel.Workbooks[1]).Styles["list"];
        // Element 1 of the returned list is used as the project name and element 0 as its number,
        // both trimmed.
        ArrayList a_nazev = modulSRControl.AktualniModulSR.VratNazevStavbyArray(_hlavni._kodVarianty);
        string s_nazev = a_nazev[1].ToString().Trim();
        string s_cislo = a_nazev[0].ToString().Trim();
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[3, 1], excel.Cells[3, 11]].Style = ((Excel._Workbook)excel.Workbooks[1]).Styles["hlavni"];
        excel.Cells[3, 3] = (string)StringResource.GetString("strNakladyStavby");
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[3, 1], excel.Cells[3, 6]].BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[3, 8], excel.Cells[3, 11]].BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        excel.Cells[4, 1] = (string)StringResource.GetString("strNazevStavby");
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[4, 1], excel.Cells[4, 2]].BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        excel.Cells[5, 1] = (string)StringResource.GetString("strInvestor");
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[5, 1], excel.Cells[5, 2]].BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        excel.Cells[6, 1] = (string)StringResource.GetString("strKraj");
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[6, 1], excel.Cells[6, 2]].BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        excel.Cells[4, 7] = (string)StringResource.GetString("strCisloStavby");
        Excel.Range oRange;
        oRange = (Excel.Range)excel.Cells[4, 7];
        oRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        oRange.Columns.AutoFit();
        excel.Cells[5, 7] = (string)StringResource.GetString("strICO");
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[5, 7], excel.Cells[5, 7]].BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        excel.Cells[6, 6] = (string)StringResource.GetString("strKategorieDrahy");
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[6, 6], excel.Cells[6, 7]].BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        excel.Cells[3, 7] = (string)StringResource.GetString("strCU");
        excel.Cells[4, 3] = (string)s_nazev;
        // In rows 4 to 6 each value area gets its own thin frame: columns 3 to 6 on the left and 8
        // to 11 on the right.
        for (int o_j = 4; o_j < 7; o_j++)
        {
            ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[o_j, 3], excel.Cells[o_j, 6]].BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        }

        for (int o_j = 4; o_j < 7; o_j++)
        {
            ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[o_j, 8], excel.Cells[o_j, 11]].BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        }


        string s_objednatel = string.Empty;
        string soic = string.Empty;
        // Only the first returned row is read, so the query must return at least one row, or
        // Rows[0] throws.
        DataSet pom_data = _hlavni.ivar.ProvedPrikazVracejiciData("select nazev, ico from c_utvary where k_predch is null");
        s_objednatel = pom_data.Tables[0].Rows[0]["nazev"].ToString();
        soic = pom_data.Tables[0].Rows[0]["ico"].ToString();
        excel.Cells[5, 3] = (string)s_objednatel;
        excel.Cells[5, 9] = (string)soic;
        excel.Cells[4, 9] = (string)s_cislo;
        // The year goes in column 9 of row 3, the same right-hand value column that holds the
        // number and ico below it; the thick frame that follows encloses the whole block, rows 3
        // to 6 and columns 1 to 11.
        excel.Cells[3, 9] = (int)Akt_rok;
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[3, 1], excel.Cells[6, 11]].BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[index2, 1], excel.Cells[radku + index2, 8]].Style = ((Excel._Workbook)excel.Workbooks[1]).Styles["list"];
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[index2, 2], excel.Cells[radku + index2 - 2, 2]].BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[index2, 3], excel.Cells[radku + index2 - 2, 3]].BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        int pom_i;
        pom_i = 1;
        int n = 0;
        // n counts processed rows so that tables 1 and 2 are read at the same position as table 0;
        // each of them must have at least as many rows as table 0.
        foreach (DataRow drw in Pro_Zobrazeni.Tables[0].Rows)
        {
            excel.Cells[index_1, 1] = drw["znacka"];
            int in_i;
            string znacka_string;
            znacka_string = drw["znacka"].ToString().Trim();
            // Integer division of the trimmed length gives the nesting level: "A" gives 0, raised
            // to 1 below; "0101" gives 2; "010203" gives 3.
            in_i = Convert.ToInt32(znacka_string.Length / 2);
            if (in_i < 1)
            {
                in_i = 1;
            }

            // The "strZToho" label is written only when a row is nested deeper than the row before
            // it. For example, a previous level of 1 and a current level of 2 put the label in
            // column 2 and the name in column 3; following rows at the same level get no label.
            if (pom_i < in_i && in_i != 1)
            {
                excel.Cells[index_1, in_i] = (string)StringResource.GetString("strZToho");
            }

            // The name always sits one column right of the level, so top-level names land in
            // column 2 and znacka stays in column 1.
            excel.Cells[index_1, in_i + 1] = drw["nazev"];
            if (in_i > 1)
            {
                // For nested rows the frame runs from the name column to column 8, which leaves
                // the label and indentation columns outside it; inner borders are cleared first so
                // only the outline remains.
                oRange = ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[index_1, in_i + 1], excel.Cells[index_1, 8]];
                oRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlLineStyleNone;
                oRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
            }
            else
            {
                // Top-level rows are framed from column 1, so the frame also takes in the znacka
                // cell.
                oRange = (Excel.Range)((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[index_1, in_i], excel.Cells[index_1, 8]];
                oRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlLineStyleNone;
                oRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
            }

            for (int i = 0; i < 3; i++)
            {
                // i picks both the source table and the target column: table 0 goes to column 9,
                // table 1 to column 10 and table 2 to column 11.
                excel.Cells[index_1, 9 + i] = Pro_Zobrazeni.Tables[i].Rows[n]["castka"];
            }

            index_1++;
            n = n + 1;
            // pom_i keeps this row's level for the next comparison; it starts at 1, so a first row
            // of level 2 or deeper also gets the label.
            pom_i = in_i;
        }

        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[1, 9], excel.Cells[radku + index2 - 2, 9]].Columns.ColumnWidth = 12;
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[1, 8], excel.Cells[radku + index2 - 2, 8]].Columns.ColumnWidth = 2;
        // Column 1 of the data block gets a full grid, so each znacka cell is boxed, plus a medium
        // outline.
        oRange = (Excel.Range)((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[index2, 1], excel.Cells[radku + index2 - 2, 1]];
        oRange.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
        oRange.Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[index2, 2], excel.Cells[radku + index2 - 2, 8]].BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        // The three amount columns get a thin inner grid and a medium outline.
        oRange = (Excel.Range)((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[index2, 9], excel.Cells[radku + index2 - 2, 11]];
        oRange.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
        oRange.Borders.Weight = Excel.XlBorderWeight.xlThin;
        oRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[index2, 1], excel.Cells[radku + index2 - 2, 11]].BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        ((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[index2, 1], excel.Cells[radku + index2 - 2, 11]].BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        // Row 7 holds the units caption in column 10 above the amount columns. Row 8 holds one
        // heading per amount column, in the same order as tables 0, 1 and 2 filled them.
        oRange = (Excel.Range)((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[7, 9], excel.Cells[7, 11]];
        excel.Cells[7, 10] = (string)StringResource.GetString("strNakladyVTis");
        oRange.Font.Size = 8;
        oRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        oRange = (Excel.Range)((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[8, 9], excel.Cells[8, 11]];
        oRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
        oRange.Cells.Borders.Weight = Excel.XlBorderWeight.xlMedium;
        excel.Cells[8, 9] = (string)StringResource.GetString("strMajSELDARO");
        excel.Cells[8, 10] = (string)StringResource.GetString("strMajCD");
        excel.Cells[8, 11] = (string)StringResource.GetString("strOstatniMaj");
        oRange.Font.Size = 8;
        oRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        Excel.Range oRange2;
        // Rows 7 and 8 of columns 1 to 8 form one thick-framed heading block, with its caption in
        // row 8, column 1.
        oRange = (Excel.Range)((Excel._Worksheet)excel.ActiveSheet).Range[excel.Cells[7, 1], excel.Cells[8, 8]];
        excel.Cells[8, 1] = (string)StringResource.GetString("strRealizaceStavby");
        oRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
        oRange = (Excel.Range)excel.get_Range(excel.Cells[7, 1], excel.Cells[radku + 6, 9]);
        oRange2 = oRange.get_Resize(12, 10);
    }
}
}
