/*
 * Builds a one-sheet Aspose.Cells workbook that sorts construction change items into seven groups,
 * numbered 0 to 6, and checks the group totals against percentage limits of the accepted contract
 * price in D4. ExportToExcel319 first picks a number format from the decimal count in the "Stavba"
 * row and prepares a set of Style objects. It then replaces AsposeBook with a new workbook whose
 * only sheet becomes wsRekapitulace. It writes the title, the limit captions in rows 3 to 9, the
 * group header block in rows 8 to 12, and one row per item of the third table from row 14 on.
 * After the loop it writes the totals in row 13 and the header formulas that read D4 and row 13.
 * Colour comes last: each cell's style is read back and written again with a new fill, because the
 * flagged style calls earlier replace every attribute of a cell.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using C1.Win.C1FlexGrid.Util;
using System.Drawing;
using Aspose.Cells;

using Excel = Microsoft.Office.Interop.Excel;
using GemBox.Spreadsheet;
using AspeClient.Tools;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel

    {
        /// <summary>
        /// Builds the single-sheet group overview into AsposeBook and wsRekapitulace, replacing any
        /// workbook those fields held. The DataSet must contain a "Stavba" table with at least one
        /// row, a "Skupiny" table, and a third table (index 2) holding one row per change item; the
        /// code also reads Tables[0], Row[0] for the construction name.
        /// </summary>
        private void ExportToExcel319(DataSet dataSet)


        {
            // These ten colours are fixed RGB values. They are shared by the Style objects below
            // and by the colour passes at the end. oranzova is the title fill and the colour of
            // group 2 (columns K to M) in the header block and the totals row.
            Color oranzova = Color.FromArgb(255, 199, 0);
            // sedaK10 colours group 1 (H to J) in rows 9 to 13, and the C7:D7 pair whose formula
            // D7 reads the group 1 total J13.
            Color sedaK10 = Color.FromArgb(230, 184, 183);
            // zlutaK2 is the fill of the G8:X8 banner style, of every item's F cell, and of A13 to
            // F13 in the totals row.
            Color zlutaK2 = Color.FromArgb(255, 255, 204);
            // zlutaK4 marks group 5 (V and W) in the header block and the totals row, every item's
            // W cell, and the T4:W4 strip.
            Color zlutaK4 = Color.FromArgb(255, 255, 0);
            // zelenaK9 is used only for the S5:W6 block around the capped limit cells V5, V6, W5
            // and W6.
            Color zelenaK9 = Color.FromArgb(216, 228, 188);
            // zelenaK5 colours group 0 (column G) in rows 9 to 13, and the C9:D9 pair holding 15%
            // of D4.
            Color zelenaK5 = Color.FromArgb(146, 208, 80);
            // modraK1 marks group 3 (N to Q), every item's P cell, and the O4:R4 strip whose value
            // R4 is the group 3 share.
            Color modraK1 = Color.FromArgb(197, 217, 241);
            // oranzovaK8 marks group 4 (R to U) in the header block and the totals row, and the
            // O5:R5 strip whose value R5 is the group 4 share.
            Color oranzovaK8 = Color.FromArgb(252, 213, 180);
            // svetleBreK11 is used only for column X, group 6, in rows 9 to 13.
            Color svetleBreK11 = Color.FromArgb(218, 238, 243);
            // Aspe is used only for the highlight across G5:L5, the row that holds the 30% check
            // value L5.
            Color Aspe = Color.FromArgb(250, 141, 60);



            // Thousands are separated by spaces and zero always shows, so 1234567 renders as "1
            // 234 567". With no digit branch matching, a value outside 1 to 6 keeps this integer
            // format.
            string numberformat = "### ### ### ##0";
            // The decimal count comes from the construction row. Convert.ToInt32 throws when the
            // column is missing or not numeric, and a DBNull in the column also fails, so the row
            // must carry a value.
            int cenovy_desetine = Convert.ToInt32(dataSet.Tables["Stavba"].Rows[0]["pocet_des_celk_oc_pr"]);
            // Each branch adds one more zero after the decimal point. A count of 2 yields "### ###
            // ### ##0.00", which shows 1234.5 as "1 234.50".
            if (cenovy_desetine == 1)
            {
                // The six if statements are independent, not else-if. Because the count can equal
                // at most one of the constants, at most one assignment runs.
                numberformat = "### ### ### ##0.0";

            }

            // Digits beyond the chosen count are only rounded for display, so the cell value keeps
            // full precision.
            if (cenovy_desetine == 2)
            {
                // With 2 decimals, a value such as 1234.567 displays as "1 234.57".
                numberformat = "### ### ### ##0.00";

            }
            // Apart from the number of decimals, the format stays the same for every count.
            if (cenovy_desetine == 3)
            {
                // With 3 decimals, 1234.5678 displays rounded to "1 234.568".
                numberformat = "### ### ### ##0.000";

            }

            // Counts of 4 to 6 follow the same pattern, with one more zero each.
            if (cenovy_desetine == 4)
            {
                numberformat = "### ### ### ##0.0000";

            }
            // With 5 decimals, 0.123456 displays as "0.12346".
            if (cenovy_desetine == 5)
            {
                numberformat = "### ### ### ##0.00000";

            }

            // The largest count handled is 6. A count of 7 or more falls back to the integer
            // format set at the start.
            if (cenovy_desetine == 6)
            {
                numberformat = "### ### ### ##0.000000";

            }


            // style6 is the orange title band across row 2, with only a bottom border so the
            // merged A2:X2 title reads as a single strip.
            Style style6 = new Style();
            // style6 is applied only to A2:X2, through ApplyStyle with the shared flag.
            style6.Font.Size = 16;
            style6.Font.IsBold = true;
            style6.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style6.Font.Name = ("Arial");
            // A Solid pattern is what makes ForegroundColor appear as a cell fill. Most styles
            // here set it even where they set no colour, so the colour passes at the end need only
            // change ForegroundColor.
            style6.Pattern = Aspose.Cells.BackgroundType.Solid;
            style6.ForegroundColor = oranzova;
            style6.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            // The border is medium weight and black, like the borders of every other style in this
            // method.
            style6.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

            // style7 is used for A3 and D3, the construction line. It has no border and no
            // ForegroundColor of its own.
            Style style7 = new Style();
            style7.Font.Size = 16;
            style7.Font.IsBold = true;
            style7.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            // Every style in this method uses Arial and differs only in size, weight, alignment,
            // wrapping, fill and number format.
            style7.Font.Name = ("Arial");
            style7.Pattern = Aspose.Cells.BackgroundType.Solid;
            // style7 does not wrap, so the long construction name in D3 can spill into the empty
            // cells to its right.
            style7.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;

            // style8 is the 9-point style for the legend texts in B4:B8, G4:G6, O4:O6 and T4:T6.
            // It has no border, so A4 and B4 get a top border separately near the end.
            Style style8 = new Style();
            style8.Font.Size = 9;

            // Right alignment places each legend text next to the caption or value that follows
            // it.
            style8.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            style8.Font.Name = ("Arial");
            style8.Pattern = Aspose.Cells.BackgroundType.Solid;
            style8.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;

            // style9 and style10 carry the chosen number format as well as the text settings,
            // because the same style formats label cells and value cells such as D4.
            Style style9 = new Style();
            // style9 styles the captions C4 to C8 and the value D4, and through ApplyStyle also
            // U4:V4, U5 and U6.
            style9.Font.Size = 11;
            style9.Font.IsBold = true;
            style9.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            style9.Font.Name = ("Arial");
            style9.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Wrapping lets the long Czech captions in column C and U4 break within the fixed row
            // height of 29.25.
            style9.IsTextWrapped = true;
            style9.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            // Custom applies only to numeric content, so the text captions sharing this style are
            // shown as written.
            style9.Custom = numberformat;
            style9.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style9.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style9.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style9.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

            // style10 styles the merged captions H4:K6 and P4:Q6. The centred, wrapped text uses
            // the "\n" line breaks written into those captions.
            Style style10 = new Style();
            style10.Font.Size = 11;
            style10.Font.IsBold = true;
            style10.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style10.Font.Name = ("Arial");
            // As with style9, the custom format matters only if a number is later put into one of
            // these caption cells.
            style10.Custom = numberformat;
            style10.Pattern = Aspose.Cells.BackgroundType.Solid;
            style10.IsTextWrapped = true;
            style10.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style10.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style10.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style10.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style10.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

            // style10_3 is the right-aligned, bordered style for computed header values. Cells
            // that show percentages get Number = 10 afterwards, on top of it.
            Style style10_3 = new Style();
            // style10_3 is applied without a flag through SetStyle to D5 to D9, L4 to L6, R4 to R6
            // and W4 to W6.
            style10_3.Font.Size = 11;
            style10_3.Font.IsBold = true;
            style10_3.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            style10_3.Font.Name = ("Arial");
            style10_3.Custom = numberformat;
            style10_3.Pattern = Aspose.Cells.BackgroundType.Solid;
            // This style does not wrap text, unlike style9 and style10, so W4's warning text stays
            // on a single line.
            style10_3.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style10_3.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style10_3.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style10_3.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style10_3.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

            // style11 is the 20-point banner style for G8:X8. Its zlutaK2 fill is the only fill
            // set directly in a style besides style6.
            Style style11 = new Style();
            style11.Font.Size = 20;
            style11.Font.IsBold = true;
            style11.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style11.Font.Name = ("Arial");
            style11.Pattern = Aspose.Cells.BackgroundType.Solid;
            // The row 8 to 12 colour loops at the end start at row 9, so the banner keeps this
            // fill.
            style11.ForegroundColor = zlutaK2;
            style11.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style11.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style11.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style11.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style11.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

            // style12 styles the group numbers "-0-" to "-6-" in row 9. It sets no colour; row 9
            // gets its fill from the loops at the end.
            Style style12 = new Style();
            style12.Font.Size = 16;
            style12.Font.IsBold = true;
            style12.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style12.Font.Name = ("Arial");
            style12.Pattern = Aspose.Cells.BackgroundType.Solid;
            style12.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;

            style12.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style12.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style12.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style12.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

            // style13 styles the group names in row 10 and the legend numbers in row 12. Wrapping
            // lets long group names use the 64.25-point height of row 10.
            Style style13 = new Style();
            style13.Font.Size = 10;
            style13.Font.IsBold = true;
            style13.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style13.Font.Name = ("Arial");
            style13.Pattern = Aspose.Cells.BackgroundType.Solid;
            style13.IsTextWrapped = true;
            style13.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style13.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style13.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style13.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style13.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

            // style14 styles the row 11 column captions. Without IsTextWrapped the "\n" breaks in
            // texts such as D11 would not start new lines.
            Style style14 = new Style();
            style14.Font.Size = 9;
            style14.Font.IsBold = true;
            style14.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style14.Font.Name = ("Arial");
            style14.Pattern = Aspose.Cells.BackgroundType.Solid;
            style14.IsTextWrapped = true;
            style14.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style14.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style14.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style14.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style14.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);


            // style15 is left-aligned and not bold. It is used for the text columns A to C of each
            // item row and of the totals row 13.
            Style style15 = new Style();
            style15.Font.Size = 9;
            style15.Font.IsBold = false;
            style15.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            style15.Font.Name = ("Arial");
            style15.Pattern = Aspose.Cells.BackgroundType.Solid;
            // The custom format affects only numeric content, so SO codes and names written as
            // strings keep their text.
            style15.Custom = numberformat;
            style15.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style15.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style15.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style15.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style15.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

            // style16 is the centred numeric style for every value and sum cell in the item rows
            // and in row 13.
            Style style16 = new Style();
            style16.Font.Size = 9;
            style16.Font.IsBold = false;
            style16.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style16.Font.Name = ("Arial");
            style16.Pattern = Aspose.Cells.BackgroundType.Solid;
            // This is the format that shows the chosen number of decimals in the money columns.
            style16.Custom = numberformat;
            style16.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style16.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style16.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style16.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style16.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

            // Number = 10 is applied after Custom. The percentage cells in the item rows (P, T, W)
            // rely on the built-in format showing the ratio O/D4 as a percent, so 0.05 displays as
            // 5%.
            Style style17 = new Style();
            // style17 is used for the ratio cells P, T and W of each item row and of row 13. Its
            // value is O, S or V divided by D4.
            style17.Font.Size = 9;
            style17.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style17.Font.Name = ("Arial");
            style17.Pattern = Aspose.Cells.BackgroundType.Solid;
            style17.Custom = numberformat;
            // Number 10 is the built-in "0.00%" format, so 0.05 displays as 5.00%.
            style17.Number = 10;
            style17.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style17.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style17.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style17.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            style17.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

            // With All set to true, ApplyStyle and SetStyle copy every attribute of the style.
            // This overwrites any fill or border the cell held before, so the later colour passes
            // must come after these calls.
            StyleFlag flag = new StyleFlag();

            // One flag object is shared by every ApplyStyle call and every flagged SetStyle call
            // below. Changing it here changes how all of them behave.
            flag.All = true;

            // A fresh workbook starts with a default sheet. Clearing it first makes the named
            // sheet the only one, so that Worksheets[0] refers to it.
            AsposeBook = new Workbook();

            // Once cleared, the collection is empty, and the Add that follows creates the only
            // sheet.
            AsposeBook.Worksheets.Clear();
            // Excel limits sheet names to 31 characters, and this name uses all 31, so it cannot
            // be made longer.
            AsposeBook.Worksheets.Add("Přehled zařazení změn do skupin");

            // Every later cell write goes through the field wsRekapitulace, which is assigned here
            // before any cell is touched.
            wsRekapitulace = AsposeBook.Worksheets[0];

            // U1 holds a fixed caption in the top right, outside the merged title. It gets no
            // style, so it keeps the cell defaults.
            wsRekapitulace.Cells["U1"].PutValue("Příloha č. 10 dle SGŘ 18/2016");

            // A3 labels the construction line, and its value is written into D3 rather than B3 so
            // that it starts clear of the narrow column B.
            wsRekapitulace.Cells["A3"].PutValue("Název a evidenční číslo Stavby:");
            // A3 and D3 share style7, so the caption and the name read as one bold line.
            wsRekapitulace.Cells["A3"].SetStyle(style7);

            // The header reads "znacka-nazev" with trailing padding trimmed. The second part comes
            // from Tables[0], not from "Stavba", so the first table must hold the name column.
            wsRekapitulace.Cells["D3"].PutValue(Convert.ToString(dataSet.Tables["Stavba"].Rows[0]["znacka"]).TrimEnd() + "-" + Convert.ToString(dataSet.Tables[0].Rows[0]["nazev"]).TrimEnd());
            // The name is written as a single string, so D3 is a text cell, not a number.
            wsRekapitulace.Cells["D3"].SetStyle(style7);

            // The title goes into A2 before the range is styled and merged. A merged area shows
            // the value of its top-left cell, here A2.
            wsRekapitulace.Cells["A2"].PutValue("PŘEHLED ZAŘAZENÍ ZMĚN DO SKUPIN (údaje v Kč bez DPH)");

            // With the all-true flag, every cell of A2:X2 gets the bottom border, so the line runs
            // under the whole title after the merge.
            wsRekapitulace.Cells.CreateRange("A2", "X2").ApplyStyle(style6, flag);


            // Merge takes a zero-based first row and first column, a row count and a column count.
            // Here it joins row 2 across columns A to X (24 columns), matching the styled range
            // above.
            wsRekapitulace.Cells.Merge(1, 0, 1, 23);



            #region ŠEDÉ VARIABILNÍ ŘÁDKY
            // The grey helper cells in column B and in G, O and T hold numbered legend text, not
            // formulas. Numbers 1 to 39 refer to the column and row captions set below, for
            // example "2=1+18+19".
            wsRekapitulace.Cells["B4"].PutValue("1");
            // B4's "1" labels D4 in the same row, and the other legend numbers refer to it as the
            // accepted price.
            wsRekapitulace.Cells["B4"].SetStyle(style8);

            // B5 to B8 sit beside D5 to D8 and describe those values in legend numbers. The "18"
            // and "19" here are texts only, and D5's own formula is D4+D13+E13.
            wsRekapitulace.Cells["B5"].PutValue("2=1+18+19");
            wsRekapitulace.Cells["B5"].SetStyle(style8);

            // B6 describes D6. The formula D6 is D5/D4 without "*100", because the percent format
            // set on D6 later shows the ratio multiplied by 100.
            wsRekapitulace.Cells["B6"].PutValue("3=(2/1)*100");
            wsRekapitulace.Cells["B6"].SetStyle(style8);

            // B7 describes D7. Column J carries legend 25 in row 12, and D7's formula divides J13
            // by D4.
            wsRekapitulace.Cells["B7"].PutValue("4=(25/1)*100");
            wsRekapitulace.Cells["B7"].SetStyle(style8);

            // B8 describes D8. Column M carries legend 28, and D8 divides M13 by D4.
            wsRekapitulace.Cells["B8"].PutValue("5=(28/1)*100");
            wsRekapitulace.Cells["B8"].SetStyle(style8);

            // G4 starts the row 4 block: the legend in G4, the merged caption H4:K4, and the value
            // L4. L4 adds Q13 and U13, which are columns 32 and 36 in the legend.
            wsRekapitulace.Cells["G4"].PutValue("6=32+36");
            wsRekapitulace.Cells["G4"].SetStyle(style8);

            // G5 describes L5, the ratio L4/D4, shown as a percent.
            wsRekapitulace.Cells["G5"].PutValue("7=(6/1)*100");
            wsRekapitulace.Cells["G5"].SetStyle(style8);

            // G6 describes L6, D4*0.3. The legend text writes the factor with a decimal comma,
            // while the formula uses 0.3.
            wsRekapitulace.Cells["G6"].PutValue("8=1*0,3");
            wsRekapitulace.Cells["G6"].SetStyle(style8);


            // O4 heads the second block: the legend in O, the merged caption P:Q, and the value R.
            // Column O is 30 in the legend, and R4 divides O13 by D4.
            wsRekapitulace.Cells["O4"].PutValue("9=(30/1)*100");
            wsRekapitulace.Cells["O4"].SetStyle(style8);

            // O5 describes R5. Column S is 34 in the legend, and R5 divides S13 by D4.
            wsRekapitulace.Cells["O5"].PutValue("10=(34/1)*100");
            wsRekapitulace.Cells["O5"].SetStyle(style8);

            // O6 describes R6, D4*0.5, with the factor again written with a decimal comma.
            wsRekapitulace.Cells["O6"].PutValue("11=1*0,5");
            wsRekapitulace.Cells["O6"].SetStyle(style8);


            // The caption text and the legend texts in T6 and V11 each state a different amount,
            // and none of them is read by any formula. The live cap used for the limit cells is
            // the constant written into V5 and V6 further down.
            wsRekapitulace.Cells["T3"].PutValue("Sledování limitů pro Skupinu 5 - limit 15 % z Přijaté smluvní částky nebo max. 149 224 000 Kč");

            // T4 heads the third block: the legend in T, the caption U, the value V and the check
            // W. Column V is 37 in the legend, and W4 works with V13/D4.
            wsRekapitulace.Cells["T4"].PutValue("12=(37/1)*100");
            wsRekapitulace.Cells["T4"].SetStyle(style8);

            // T5 describes W5, which shows the group 5 total V13 while it stays within the cap.
            wsRekapitulace.Cells["T5"].PutValue("13=37");
            wsRekapitulace.Cells["T5"].SetStyle(style8);

            // T6 sits beside W6, which subtracts V13 from the capped limit in V6.
            wsRekapitulace.Cells["T6"].PutValue("14=142668000-37");
            wsRekapitulace.Cells["T6"].SetStyle(style8);
            #endregion

            // C4 to C9 are the captions of the values D4 to D9 on the same rows.
            wsRekapitulace.Cells["C4"].PutValue("Přijatá smluvní částka bez rezervy a DPH");
            // SetStyle without a flag is used for single cells here, while ranges use ApplyStyle
            // with the shared flag.
            wsRekapitulace.Cells["C4"].SetStyle(style9);

            // D4 holds the accepted contract price and acts as the divisor for every percentage on
            // the sheet. Every ratio formula guards against it being zero, except the ones in W4
            // and W7.
            wsRekapitulace.Cells["D4"].PutValue(dataSet.Tables["Stavba"].Rows[0]["cena_puv"]);
            // PutValue receives the column's boxed value, so a numeric cena_puv is stored as a
            // number that the header formulas can divide by.
            wsRekapitulace.Cells["D4"].SetStyle(style9);


            // C5 captions D5, the current price, whose formula is written near the end.
            wsRekapitulace.Cells["C5"].PutValue("Aktuální smluvní částka (cena stavby)");
            wsRekapitulace.Cells["C5"].SetStyle(style9);

            // C6 captions D6, the ratio D5/D4, shown as a percent.
            wsRekapitulace.Cells["C6"].PutValue("Procento změny přijaté smluvní částky");
            wsRekapitulace.Cells["C6"].SetStyle(style9);

            // C7 captions D7, the group 1 share, and later receives the sedaK10 fill that group 1
            // uses.
            wsRekapitulace.Cells["C7"].PutValue("Sledování vyhrazených změn (Skupina 1)");
            wsRekapitulace.Cells["C7"].SetStyle(style9);

            // C8 captions D8, the group 2 share, and later receives the oranzova fill that group 2
            // uses.
            wsRekapitulace.Cells["C8"].PutValue("Sledování záměny položek (Skupina 2)");
            wsRekapitulace.Cells["C8"].SetStyle(style9);

            // C9 gets no style at this point. Its only formatting is the fill added near the end.
            wsRekapitulace.Cells["C9"].PutValue("15 % z Přijaté smluvní částky");

            // The caption is written into H4 before H4:K4 is styled and merged, so it survives as
            // the top-left value of the merge.
            wsRekapitulace.Cells["H4"].PutValue("Suma Změn záporných a Změn kladných Skupiny 3 a\nSkupiny 4 ");
            wsRekapitulace.Cells.CreateRange("H4", "K4").ApplyStyle(style10, flag);

            // The merge joins H4:K4 (row index 3, column index 7, four wide). The computed value
            // sits in L4, just outside the merged area.
            wsRekapitulace.Cells.Merge(3, 7, 1, 4);

            // The row 5 caption describes L5, the ratio of the group 3 and 4 sum to D4.
            wsRekapitulace.Cells["H5"].PutValue("Sledování limitu 30 % - součet Skupiny 3 a Skupiny 4");
            wsRekapitulace.Cells.CreateRange("H5", "K5").ApplyStyle(style10, flag);

            wsRekapitulace.Cells.Merge(4, 7, 1, 4);

            // The row 6 caption describes L6, the 30% amount of D4.
            wsRekapitulace.Cells["H6"].PutValue("Zákonný limit 30 % pro Skupinu 3 a Skupinu 4");
            wsRekapitulace.Cells.CreateRange("H6", "K6").ApplyStyle(style10, flag);

            wsRekapitulace.Cells.Merge(5, 7, 1, 4);

            // P4:Q4 captions R4, the group 3 positive total as a share of D4.
            wsRekapitulace.Cells["P4"].PutValue("Sledování limitu 50 %\nSkupina 3");
            wsRekapitulace.Cells.CreateRange("P4", "Q4").ApplyStyle(style10, flag);

            wsRekapitulace.Cells.Merge(3, 15, 1, 2);

            // P5:Q5 captions R5, the group 4 positive total as a share of D4.
            wsRekapitulace.Cells["P5"].PutValue("Sledování limitu 50 %\nSkupina 4");
            wsRekapitulace.Cells.CreateRange("P5", "Q5").ApplyStyle(style10, flag);

            wsRekapitulace.Cells.Merge(4, 15, 1, 2);

            // P6:Q6 captions R6, the 50% amount of D4.
            wsRekapitulace.Cells["P6"].PutValue("Zákonný limit 50 % pro\nSkupinu 3 a Skupinu 4");
            wsRekapitulace.Cells.CreateRange("P6", "Q6").ApplyStyle(style10, flag);

            wsRekapitulace.Cells.Merge(5, 15, 1, 2);

            // U4:V4 uses style9, not style10, so this caption is left-aligned. Its value W4 sits
            // just outside the merge.
            wsRekapitulace.Cells["U4"].PutValue("Sledování čerpání limitu 15 % z Přijaté smluvní částky");
            wsRekapitulace.Cells.CreateRange("U4", "V4").ApplyStyle(style9, flag);

            wsRekapitulace.Cells.Merge(3, 20, 1, 2);

            // A one-cell range is styled so that U5 goes through the same ApplyStyle path and flag
            // as the merged captions. The cap is in V5 and the check in W5.
            wsRekapitulace.Cells["U5"].PutValue("Sledování čerpání limitu");
            wsRekapitulace.Cells.CreateRange("U5", "U5").ApplyStyle(style9, flag);

            // U6 captions the V6/W6 pair: V6 holds the same cap as V5, and W6 holds what remains
            // after V13.
            wsRekapitulace.Cells["U6"].PutValue("Zbývá do vyčerpání limitu");
            wsRekapitulace.Cells.CreateRange("U6", "U6").ApplyStyle(style9, flag);

            // Row 8 carries the "Skupiny změn" banner over G8:X8, 18 columns. This must agree with
            // Merge(7, 6, 1, 18).
            wsRekapitulace.Cells["G8"].PutValue("Skupiny změn");
            // A banner on the title styles must span the same columns as its Merge call, otherwise
            // some cells of the merged area would lack the border.
            wsRekapitulace.Cells.CreateRange("G8", "X8").ApplyStyle(style11, flag);

            wsRekapitulace.Cells.Merge(7, 6, 1, 18);

            // Row 9 numbers the groups 0 to 6. Each merged span matches the column block that
            // group fills in the data rows: G; H-J; K-M; N-Q; R-U; V-W; X.
            wsRekapitulace.Cells["G9"].PutValue("-0-");
            // Group 0 occupies only column G, so its number cell is styled but not merged.
            wsRekapitulace.Cells.CreateRange("G9", "G9").ApplyStyle(style12, flag);

            wsRekapitulace.Cells["H9"].PutValue("-1-");
            // Each number is written into the first cell of its block before that block is styled
            // and merged.
            wsRekapitulace.Cells.CreateRange("H9", "J9").ApplyStyle(style12, flag);

            wsRekapitulace.Cells.Merge(8, 7, 1, 3);

            wsRekapitulace.Cells["K9"].PutValue("-2-");
            // Group 2 spans K to M: three columns starting at index 10.
            wsRekapitulace.Cells.CreateRange("K9", "M9").ApplyStyle(style12, flag);

            wsRekapitulace.Cells.Merge(8, 10, 1, 3);

            wsRekapitulace.Cells["N9"].PutValue("-3-");
            // Group 3 spans N to Q: four columns from index 13, because it adds the percent column
            // P.
            wsRekapitulace.Cells.CreateRange("N9", "Q9").ApplyStyle(style12, flag);

            wsRekapitulace.Cells.Merge(8, 13, 1, 4);

            wsRekapitulace.Cells["R9"].PutValue("-4-");
            // Group 4 spans R to U: four columns from index 17, because it adds the percent column
            // T.
            wsRekapitulace.Cells.CreateRange("R9", "U9").ApplyStyle(style12, flag);

            wsRekapitulace.Cells.Merge(8, 17, 1, 4);

            wsRekapitulace.Cells["V9"].PutValue("-5-");
            // Group 5 spans V to W: the value column and its percent column.
            wsRekapitulace.Cells.CreateRange("V9", "W9").ApplyStyle(style12, flag);

            wsRekapitulace.Cells.Merge(8, 21, 1, 2);

            wsRekapitulace.Cells["X9"].PutValue("-6-");
            // Group 6 is the single column X, so like group 0 it is not merged.
            wsRekapitulace.Cells.CreateRange("X9", "X9").ApplyStyle(style12, flag);



            // Each group title in row 10 is looked up by its znacka value. With several matching
            // rows the last one wins; with none the cell stays empty but still gets styled.
            foreach (DataRow drnadpis in dataSet.Tables["Skupiny"].Select("znacka = '0'"))
            {
                // A DBNull name becomes an empty string through ToString, so TrimEnd never
                // receives null.
                wsRekapitulace.Cells["G10"].PutValue(drnadpis["nazev"].ToString().TrimEnd());
            }
            // This range runs to I10 and so overlaps the H10:J10 range styled next, but group 0 is
            // never merged. The later styling of H10 and I10 overrides this one.
            wsRekapitulace.Cells.CreateRange("G10", "I10").ApplyStyle(style13, flag);


            // Groups 1 to 6 repeat the group 0 pattern: filter "Skupiny" by znacka, write the name
            // into the first cell of the block, style the block, and merge it when it is wider
            // than one column.
            foreach (DataRow drnadpis in dataSet.Tables["Skupiny"].Select("znacka = '1'"))
            {
                // H10 is the top-left cell of the H10:J10 merge below, so the name written here is
                // the one the merged cell shows.
                wsRekapitulace.Cells["H10"].PutValue(drnadpis["nazev"].ToString().TrimEnd());
            }
            // The range has the same bounds as the row 9 block above, so the group name sits
            // exactly under its number.
            wsRekapitulace.Cells.CreateRange("H10", "J10").ApplyStyle(style13, flag);

            wsRekapitulace.Cells.Merge(9, 7, 1, 3);

            foreach (DataRow drnadpis in dataSet.Tables["Skupiny"].Select("znacka = '2'"))
            {
                // K10 is the top-left cell of the group 2 block K10:M10.
                wsRekapitulace.Cells["K10"].PutValue(drnadpis["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("K10", "M10").ApplyStyle(style13, flag);

            wsRekapitulace.Cells.Merge(9, 10, 1, 3);

            foreach (DataRow drnadpis in dataSet.Tables["Skupiny"].Select("znacka = '3'"))
            {
                // N10 is the top-left cell of the group 3 block N10:Q10.
                wsRekapitulace.Cells["N10"].PutValue(drnadpis["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("N10", "Q10").ApplyStyle(style13, flag);

            wsRekapitulace.Cells.Merge(9, 13, 1, 4);

            foreach (DataRow drnadpis in dataSet.Tables["Skupiny"].Select("znacka = '4'"))
            {
                // R10 is the top-left cell of the group 4 block R10:U10.
                wsRekapitulace.Cells["R10"].PutValue(drnadpis["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("R10", "U10").ApplyStyle(style13, flag);

            wsRekapitulace.Cells.Merge(9, 17, 1, 4);

            foreach (DataRow drnadpis in dataSet.Tables["Skupiny"].Select("znacka = '5'"))
            {
                // V10 is the top-left cell of the group 5 block V10:W10.
                wsRekapitulace.Cells["V10"].PutValue(drnadpis["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("V10", "W10").ApplyStyle(style13, flag);

            wsRekapitulace.Cells.Merge(9, 21, 1, 2);

            foreach (DataRow drnadpis in dataSet.Tables["Skupiny"].Select("znacka = '6'"))
            {
                // X10 holds the group 6 name. The block is one column wide, so no merge follows.
                wsRekapitulace.Cells["X10"].PutValue(drnadpis["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("X10", "X10").ApplyStyle(style13, flag);

            // Row 11 gives each column its caption. Every caption cell is styled on its own with
            // style14, and none of them is merged.
            wsRekapitulace.Cells["A11"].PutValue("SO");
            wsRekapitulace.Cells["A11"].SetStyle(style14);

            wsRekapitulace.Cells["B11"].PutValue("ZBV č.");
            wsRekapitulace.Cells["B11"].SetStyle(style14);

            wsRekapitulace.Cells["C11"].PutValue("Název SO/PS / předmět Změny");
            wsRekapitulace.Cells["C11"].SetStyle(style14);

            // Captions with "\n" break into lines because style14 wraps text, and row 11 is 64.25
            // points high to fit them.
            wsRekapitulace.Cells["D11"].PutValue("Změny záporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["D11"].SetStyle(style14);

            wsRekapitulace.Cells["E11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["E11"].SetStyle(style14);

            // F11 heads the per-item total, the sum of the negative column D and the positive
            // column E.
            wsRekapitulace.Cells["F11"].PutValue("Hodnota ZBV");
            wsRekapitulace.Cells["F11"].SetStyle(style14);


            // Group 0 has only this one column, and its item values are added into D with the
            // negative columns.
            wsRekapitulace.Cells["G11"].PutValue("Zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["G11"].SetStyle(style14);

            wsRekapitulace.Cells["H11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["H11"].SetStyle(style14);

            wsRekapitulace.Cells["I11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["I11"].SetStyle(style14);

            // J, M, Q and U carry the same caption, one for each group block, each over that
            // group's negative-plus-positive formula.
            wsRekapitulace.Cells["J11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["J11"].SetStyle(style14);


            wsRekapitulace.Cells["K11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["K11"].SetStyle(style14);

            wsRekapitulace.Cells["L11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["L11"].SetStyle(style14);

            wsRekapitulace.Cells["M11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["M11"].SetStyle(style14);

            wsRekapitulace.Cells["N11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["N11"].SetStyle(style14);

            wsRekapitulace.Cells["O11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["O11"].SetStyle(style14);

            // P11 and T11 head the percentage columns filled with style17 in the item rows.
            wsRekapitulace.Cells["P11"].PutValue("Procentní\nvyjádření\nZměn kladných");
            wsRekapitulace.Cells["P11"].SetStyle(style14);

            wsRekapitulace.Cells["Q11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["Q11"].SetStyle(style14);

            wsRekapitulace.Cells["R11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["R11"].SetStyle(style14);

            wsRekapitulace.Cells["S11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["S11"].SetStyle(style14);

            wsRekapitulace.Cells["T11"].PutValue("Procentní\nvyjádření\nZměn kladných");
            wsRekapitulace.Cells["T11"].SetStyle(style14);

            wsRekapitulace.Cells["U11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["U11"].SetStyle(style14);

            // V11 heads group 5's single value column, which the positive total E includes.
            wsRekapitulace.Cells["V11"].PutValue("Změny de\nminimis\n15%\n(limit 142 668 000\nKč)");
            wsRekapitulace.Cells["V11"].SetStyle(style14);

            // W11 heads the ratio V/D4 of each item.
            wsRekapitulace.Cells["W11"].PutValue("limit 15 %");
            wsRekapitulace.Cells["W11"].SetStyle(style14);

            // X11 heads group 6's single column, which the positive total E also includes.
            wsRekapitulace.Cells["X11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["X11"].SetStyle(style14);



            // Row 12 holds the legend numbers and relations for each column. Columns that read
            // "19=22+23+26+29+33" describe the formulas that the item rows and row 13 carry out.
            wsRekapitulace.Cells["A12"].PutValue("16");
            // Row 12 numbers each column from 16 to 39. The grey legend texts in rows 4 to 8 are
            // written in these numbers.
            wsRekapitulace.Cells["A12"].SetStyle(style13);

            wsRekapitulace.Cells["B12"].PutValue("17");
            wsRekapitulace.Cells["B12"].SetStyle(style13);

            wsRekapitulace.Cells["C12"].PutValue("18");
            wsRekapitulace.Cells["C12"].SetStyle(style13);

            // The numbers map to the item formula in D: G is 22, H 23, K 26, N 29 and R 33, the
            // cells that formula adds.
            wsRekapitulace.Cells["D12"].PutValue("19=22+23+26+29+33");
            wsRekapitulace.Cells["D12"].SetStyle(style13);

            wsRekapitulace.Cells["E12"].PutValue("20=24+27+30+34+37+39");
            wsRekapitulace.Cells["E12"].SetStyle(style13);

            // F, legend 21, is D plus E in every item row and in row 13.
            wsRekapitulace.Cells["F12"].PutValue("21=19+20");
            wsRekapitulace.Cells["F12"].SetStyle(style13);

            wsRekapitulace.Cells["G12"].PutValue("22");
            wsRekapitulace.Cells["G12"].SetStyle(style13);

            wsRekapitulace.Cells["H12"].PutValue("23");
            wsRekapitulace.Cells["H12"].SetStyle(style13);

            wsRekapitulace.Cells["I12"].PutValue("24");
            wsRekapitulace.Cells["I12"].SetStyle(style13);

            // J, legend 25, adds H and I. J13 is also the numerator of D7.
            wsRekapitulace.Cells["J12"].PutValue("25=23+24");
            wsRekapitulace.Cells["J12"].SetStyle(style13);

            wsRekapitulace.Cells["K12"].PutValue("26");
            wsRekapitulace.Cells["K12"].SetStyle(style13);

            wsRekapitulace.Cells["L12"].PutValue("27");
            wsRekapitulace.Cells["L12"].SetStyle(style13);

            // M, legend 28, adds K and L. M13 is also the numerator of D8.
            wsRekapitulace.Cells["M12"].PutValue("28=26+27");
            wsRekapitulace.Cells["M12"].SetStyle(style13);

            wsRekapitulace.Cells["N12"].PutValue("29");
            wsRekapitulace.Cells["N12"].SetStyle(style13);

            wsRekapitulace.Cells["O12"].PutValue("30");
            wsRekapitulace.Cells["O12"].SetStyle(style13);

            // P, legend 31, is O/D4. The "*100" is done by the percent format, not by the formula.
            wsRekapitulace.Cells["P12"].PutValue("31=(30/1)*100");
            wsRekapitulace.Cells["P12"].SetStyle(style13);

            // Q, legend 32, adds N and O. Q13 feeds L4.
            wsRekapitulace.Cells["Q12"].PutValue("32=29+30");
            wsRekapitulace.Cells["Q12"].SetStyle(style13);

            wsRekapitulace.Cells["R12"].PutValue("33");
            wsRekapitulace.Cells["R12"].SetStyle(style13);

            wsRekapitulace.Cells["S12"].PutValue("34");
            wsRekapitulace.Cells["S12"].SetStyle(style13);

            // T, legend 35, is S/D4, shown as a percent.
            wsRekapitulace.Cells["T12"].PutValue("35=(34/1)*100");
            wsRekapitulace.Cells["T12"].SetStyle(style13);

            // U, legend 36, adds R and S. U13 feeds L4.
            wsRekapitulace.Cells["U12"].PutValue("36=33+34");
            wsRekapitulace.Cells["U12"].SetStyle(style13);

            wsRekapitulace.Cells["V12"].PutValue("37");
            wsRekapitulace.Cells["V12"].SetStyle(style13);

            // W, legend 38, is V/D4, shown as a percent.
            wsRekapitulace.Cells["W12"].PutValue("38=(37/1)*100");
            wsRekapitulace.Cells["W12"].SetStyle(style13);

            wsRekapitulace.Cells["X12"].PutValue("39");
            wsRekapitulace.Cells["X12"].SetStyle(style13);

            // Column widths are in character units and index 0 is column A. The 24 entries cover A
            // to X, matching the merged title.
            wsRekapitulace.Cells.Columns[0].Width = 13;
            // Column B at 7.71 is narrow, so the longer legend texts in B5 to B8 rely on right
            // alignment to spill into column A.
            wsRekapitulace.Cells.Columns[1].Width = 7.71;
            // Column C at 42.71 is the widest, because it holds the item names and the long
            // captions of rows 4 to 9.
            wsRekapitulace.Cells.Columns[2].Width = 42.71;
            wsRekapitulace.Cells.Columns[3].Width = 19;
            wsRekapitulace.Cells.Columns[4].Width = 16.4;
            wsRekapitulace.Cells.Columns[5].Width = 14;
            wsRekapitulace.Cells.Columns[6].Width = 14.29;
            wsRekapitulace.Cells.Columns[7].Width = 14.86;
            wsRekapitulace.Cells.Columns[8].Width = 15.14;
            // J, K and L share 19.14, wide enough for the multi-line sum captions and for L4 to
            // L6.
            wsRekapitulace.Cells.Columns[9].Width = 19.14;
            wsRekapitulace.Cells.Columns[10].Width = 19.14;
            wsRekapitulace.Cells.Columns[11].Width = 19.14;
            wsRekapitulace.Cells.Columns[12].Width = 14.71;
            wsRekapitulace.Cells.Columns[13].Width = 14.86;
            wsRekapitulace.Cells.Columns[14].Width = 12.43;
            wsRekapitulace.Cells.Columns[15].Width = 13.71;
            wsRekapitulace.Cells.Columns[16].Width = 16.14;
            wsRekapitulace.Cells.Columns[17].Width = 14.57;
            wsRekapitulace.Cells.Columns[18].Width = 13.14;
            wsRekapitulace.Cells.Columns[19].Width = 13.86;
            wsRekapitulace.Cells.Columns[20].Width = 16.29;
            wsRekapitulace.Cells.Columns[21].Width = 15;
            wsRekapitulace.Cells.Columns[22].Width = 16;
            wsRekapitulace.Cells.Columns[23].Width = 13;

            // Row heights are zero-based, so Rows[1] is sheet row 2. The tall rows 10 and 11 fit
            // the wrapped group names and the multi-line captions.
            wsRekapitulace.Cells.Rows[1].Height = 40;
            wsRekapitulace.Cells.Rows[2].Height = 31.50;
            wsRekapitulace.Cells.Rows[3].Height = 29.25;
            wsRekapitulace.Cells.Rows[4].Height = 29.25;
            wsRekapitulace.Cells.Rows[5].Height = 29.25;
            wsRekapitulace.Cells.Rows[6].Height = 29.25;
            wsRekapitulace.Cells.Rows[7].Height = 29.25;
            // Rows[8] is sheet row 9, the group number row, and Rows[12] further down is row 13,
            // the totals row. Item rows from 14 on keep the default height.
            wsRekapitulace.Cells.Rows[8].Height = 45.25;
            wsRekapitulace.Cells.Rows[9].Height = 64.25;
            wsRekapitulace.Cells.Rows[10].Height = 64.25;
            wsRekapitulace.Cells.Rows[11].Height = 25;
            wsRekapitulace.Cells.Rows[12].Height = 20;

            // Item rows start at sheet row 14, because row 13 is saved for the totals written
            // after the loop.
            int i = 14;



            // Each change item gets one row. The source columns are copied as they are, and the
            // totals columns stay live formulas so that edits made in the sheet recalculate.
            foreach (DataRow dr in dataSet.Tables[2].Rows)
            {

                // ToString turns a DBNull in cesta into an empty string, so items without a path
                // still get a styled cell.
                wsRekapitulace.Cells["A" + i.ToString()].PutValue(dr["cesta"].ToString());
                wsRekapitulace.Cells["A" + i.ToString()].SetStyle(style15);

                // The item's znacka is written as text, so leading zeros in it are kept.
                wsRekapitulace.Cells["B" + i.ToString()].PutValue(dr["znacka"].ToString());
                wsRekapitulace.Cells["B" + i.ToString()].SetStyle(style15);

                wsRekapitulace.Cells["C" + i.ToString()].PutValue(dr["nazev_et"].ToString());
                wsRekapitulace.Cells["C" + i.ToString()].SetStyle(style15);

                // The negative total (D) adds the negative columns of groups 0 to 4. Group 0 has
                // only column G. For example G=-10, H=-5 and others 0 give D=-15.
                wsRekapitulace.Cells["D" + i.ToString()].Formula = "=G" + i.ToString() + "+H" + i.ToString() + "+K" + i.ToString() + "+N" + i.ToString() + "+R" + i.ToString();
                // Every item-row cell is styled right after it is written. The fill passes below
                // must follow these calls, or the flagged SetStyle would remove the fill.
                wsRekapitulace.Cells["D" + i.ToString()].SetStyle(style16, flag);

                // The positive total (E) adds the positive columns of groups 1 to 6. Group 5 (V)
                // and group 6 (X) have a single column each, and both count as positive.
                wsRekapitulace.Cells["E" + i.ToString()].Formula = "=I" + i.ToString() + "+L" + i.ToString() + "+O" + i.ToString() + "+S" + i.ToString() + "+V" + i.ToString() + "+X" + i.ToString();
                // Both X and V count as positive, so a negative amount entered there lowers E
                // rather than D.
                wsRekapitulace.Cells["E" + i.ToString()].SetStyle(style16, flag);

                // F combines both totals. For example D=-15 and E=40 give F=25.
                wsRekapitulace.Cells["F" + i.ToString()].Formula = "=D" + i.ToString() + "+E" + i.ToString();
                wsRekapitulace.Cells["F" + i.ToString()].SetStyle(style16, flag);
                // The cell's own style is fetched and re-applied with false, so only the yellow
                // fill and bold are added on top of style16. This keeps its borders and number
                // format.
                Aspose.Cells.Style stylebolded = wsRekapitulace.Cells["F" + i.ToString()].GetStyle();
                // The yellow fill marks the per-item total F, the same colour as A13:F13 in the
                // totals row.
                stylebolded.ForegroundColor = zlutaK2;
                stylebolded.Font.IsBold = true;
                wsRekapitulace.Cells["F" + i.ToString()].SetStyle(stylebolded, false);

                // PutValue receives the boxed column value, so numeric source values arrive as
                // numbers that the row formulas and the SUM cells in row 13 can add.
                wsRekapitulace.Cells["G" + i.ToString()].PutValue(dr["nula_zap"]);
                wsRekapitulace.Cells["G" + i.ToString()].SetStyle(style16, flag);
                wsRekapitulace.Cells["H" + i.ToString()].PutValue(dr["jedna_zap"]);
                wsRekapitulace.Cells["H" + i.ToString()].SetStyle(style16, flag);
                wsRekapitulace.Cells["I" + i.ToString()].PutValue(dr["jedna_kl"]);
                wsRekapitulace.Cells["I" + i.ToString()].SetStyle(style16, flag);

                // J sums group 1's negative H and positive I. The operand order has no effect on
                // the result.
                wsRekapitulace.Cells["J" + i.ToString()].Formula = "=I" + i.ToString() + "+H" + i.ToString();
                wsRekapitulace.Cells["J" + i.ToString()].SetStyle(style16, flag);

                // Group 2's negative value goes to K and its positive value to L, so D adds K and
                // E adds L.
                wsRekapitulace.Cells["K" + i.ToString()].PutValue(dr["dva_zap"]);
                wsRekapitulace.Cells["K" + i.ToString()].SetStyle(style16, flag);
                wsRekapitulace.Cells["L" + i.ToString()].PutValue(dr["dva_kl"]);
                wsRekapitulace.Cells["L" + i.ToString()].SetStyle(style16, flag);

                // M is group 2's negative-plus-positive sum, matching legend 28=26+27.
                wsRekapitulace.Cells["M" + i.ToString()].Formula = "=L" + i.ToString() + "+K" + i.ToString();
                wsRekapitulace.Cells["M" + i.ToString()].SetStyle(style16, flag);

                // Group 3's negative value goes to N and its positive value to O. Only O enters
                // the percentage in P.
                wsRekapitulace.Cells["N" + i.ToString()].PutValue(dr["tri_zap"]);
                wsRekapitulace.Cells["N" + i.ToString()].SetStyle(style16, flag);
                wsRekapitulace.Cells["O" + i.ToString()].PutValue(dr["tri_kl"]);
                wsRekapitulace.Cells["O" + i.ToString()].SetStyle(style16, flag);

                // The ratio against D4 yields 0 when D4 is zero rather than #DIV/0!. For example
                // O=1 500 000 and D4=30 000 000 give 0.05, shown as 5%.
                wsRekapitulace.Cells["P" + i.ToString()].Formula = "= IF(D4=0,0, (O" + i.ToString() + "/D4))";
                wsRekapitulace.Cells["P" + i.ToString()].SetStyle(style17, flag);
                // The blue fill on P matches the modraK1 colour of group 3's header block.
                Aspose.Cells.Style style3_bolded = wsRekapitulace.Cells["P" + i.ToString()].GetStyle();
                style3_bolded.ForegroundColor = modraK1;
                style3_bolded.Font.IsBold = true;
                wsRekapitulace.Cells["P" + i.ToString()].SetStyle(style3_bolded, false);

                // Q, group 3's sum, is placed after the percentage column P rather than next to N
                // and O.
                wsRekapitulace.Cells["Q" + i.ToString()].Formula = "=N" + i.ToString() + "+O" + i.ToString();
                wsRekapitulace.Cells["Q" + i.ToString()].SetStyle(style16, flag);

                // Group 4's negative value goes to R and its positive value to S. Only S enters
                // the percentage in T.
                wsRekapitulace.Cells["R" + i.ToString()].PutValue(dr["ctyri_zap"]);
                wsRekapitulace.Cells["R" + i.ToString()].SetStyle(style16, flag);
                wsRekapitulace.Cells["S" + i.ToString()].PutValue(dr["ctyri_kl"]);
                wsRekapitulace.Cells["S" + i.ToString()].SetStyle(style16, flag);

                // T gets style17 alone, with no extra fill, unlike P and W.
                wsRekapitulace.Cells["T" + i.ToString()].Formula = "=IF(D4=0, 0, (S" + i.ToString() + "/D4))";
                wsRekapitulace.Cells["T" + i.ToString()].SetStyle(style17, flag);

                // The fill set on U here is lost. The next two statements replace the cell's
                // formula and then apply style16 with every flag, which overwrites this fill and
                // bold.
                style3_bolded = wsRekapitulace.Cells["U" + i.ToString()].GetStyle();
                style3_bolded.ForegroundColor = oranzovaK8;
                style3_bolded.Font.IsBold = true;
                wsRekapitulace.Cells["U" + i.ToString()].SetStyle(style3_bolded, false);

                // U sums group 4's negative R and positive S, and U13 feeds the 30% check in L4.
                wsRekapitulace.Cells["U" + i.ToString()].Formula = "=R" + i.ToString() + "+S" + i.ToString();
                wsRekapitulace.Cells["U" + i.ToString()].SetStyle(style16, flag);

                // Group 5 has only the value column V. The ratio W follows it.
                wsRekapitulace.Cells["V" + i.ToString()].PutValue(dr["pet"]);
                wsRekapitulace.Cells["V" + i.ToString()].SetStyle(style16, flag);

                // The double space inside the IF is harmless. Excel ignores whitespace between
                // arguments.
                wsRekapitulace.Cells["W" + i.ToString()].Formula = "=IF(D4=0,0,  (V" + i.ToString() + "/D4))";
                wsRekapitulace.Cells["W" + i.ToString()].SetStyle(style17, flag);

                // The yellow fill on W matches the zlutaK4 colour of group 5's header block.
                style3_bolded = wsRekapitulace.Cells["W" + i.ToString()].GetStyle();
                style3_bolded.ForegroundColor = zlutaK4;
                style3_bolded.Font.IsBold = true;
                wsRekapitulace.Cells["W" + i.ToString()].SetStyle(style3_bolded, false);

                // Group 6 has only the single column X, added into E.
                wsRekapitulace.Cells["X" + i.ToString()].PutValue(dr["sest"]);
                wsRekapitulace.Cells["X" + i.ToString()].SetStyle(style16, flag);



                // i rises after each item, so after the loop it is one past the last item row, and
                // the SUM ranges below end at i-1.
                i++;
            }
            // The note is placed two rows below the last item. With items in rows 14 to 20, i ends
            // at 21 and the note goes into row 23.
            wsRekapitulace.Cells["A" + (i + 2).ToString()].PutValue("Poznámka:");
            // A11 and the note label share column A. The label is made bold and 12-point by
            // changing only those font settings on the fetched style.
            Aspose.Cells.Style styleA = wsRekapitulace.Cells["A" + (i + 2).ToString()].GetStyle();
            styleA.Font.IsBold = true;
            styleA.Font.Size = 12;
            wsRekapitulace.Cells["A" + (i + 2).ToString()].SetStyle(styleA, false);
            // The verbatim string holds the note in C. Column C does not wrap, so the long text
            // spills across the empty cells to its right.
            wsRekapitulace.Cells["C" + (i + 2).ToString()].PutValue(@"Formulář má informativní charakter a zobrazuje stav k datu předložení Evidenčního listu vyhrazené změny, Evidenčního listu smluvních kompenzačních nároků či Změnového listu ke schválení.");
            Aspose.Cells.Style styleC = wsRekapitulace.Cells["C" + (i + 2).ToString()].GetStyle();
            styleC.Font.IsBold = true;
            styleC.Font.Size = 10;
            wsRekapitulace.Cells["C" + (i + 2).ToString()].SetStyle(styleC, false);


            // Row 13 is the totals row above the items. Each SUM runs from 14 to i-1.
            wsRekapitulace.Cells["A" + 13].SetStyle(style15);

            // B13 is styled but left empty. Only C13 of the text columns receives content.
            wsRekapitulace.Cells["B" + 13].SetStyle(style15);

            // C13 holds a dotted filler text instead of a label, styled like the item name cells
            // above it.
            wsRekapitulace.Cells["C" + 13].PutValue(".....................................................................................");
            wsRekapitulace.Cells["C" + 13].SetStyle(style15);

            // With no item rows, i stays 14 and the range becomes D14:D13. Excel reorders this to
            // D13:D14, which takes in the formula's own cell and makes a circular reference.
            wsRekapitulace.Cells["D" + 13].Formula = "=SUM(D14:D" + (i - 1).ToString() + ")";
            wsRekapitulace.Cells["D" + 13].SetStyle(style16, flag);

            // E13 sums the positive totals of all items, with the same range limits as D13.
            wsRekapitulace.Cells["E" + 13].Formula = "=SUM(E14:E" + (i - 1).ToString() + ")";
            wsRekapitulace.Cells["E" + 13].SetStyle(style16, flag);

            // Adding D13 and E13 gives the same value as summing column F, because each item's F
            // is its own D+E.
            wsRekapitulace.Cells["F" + 13].Formula = "=D13+E13";
            wsRekapitulace.Cells["F" + 13].SetStyle(style16, flag);

            // G13 is group 0's total, and like the other group totals it sums only the item rows.
            wsRekapitulace.Cells["G" + 13].Formula = "=SUM(G14:G" + (i - 1).ToString() + ")";
            wsRekapitulace.Cells["G" + 13].SetStyle(style16, flag);

            wsRekapitulace.Cells["H" + 13].Formula = "=SUM(H14:H" + (i - 1).ToString() + ")";
            wsRekapitulace.Cells["H" + 13].SetStyle(style16, flag);

            wsRekapitulace.Cells["I" + 13].Formula = "=SUM(I14:I" + (i - 1).ToString() + ")";
            wsRekapitulace.Cells["I" + 13].SetStyle(style16, flag);

            // J13 combines the two sums above it instead of summing column J. It is the group 1
            // total that D7 divides by D4.
            wsRekapitulace.Cells["J" + 13].Formula = "=H13+I13";
            wsRekapitulace.Cells["J" + 13].SetStyle(style16, flag);

            wsRekapitulace.Cells["K" + 13].Formula = "=SUM(K14:K" + (i - 1).ToString() + ")";
            wsRekapitulace.Cells["K" + 13].SetStyle(style16, flag);

            wsRekapitulace.Cells["L" + 13].Formula = "=SUM(L14:L" + (i - 1).ToString() + ")";
            wsRekapitulace.Cells["L" + 13].SetStyle(style16, flag);

            // M13 is the group 2 total that D8 divides by D4.
            wsRekapitulace.Cells["M" + 13].Formula = "=K13+L13";
            wsRekapitulace.Cells["M" + 13].SetStyle(style16, flag);

            wsRekapitulace.Cells["N" + 13].Formula = "=SUM(N14:N" + (i - 1).ToString() + ")";
            wsRekapitulace.Cells["N" + 13].SetStyle(style16, flag);

            wsRekapitulace.Cells["O" + 13].Formula = "=SUM(O14:O" + (i - 1).ToString() + ")";
            wsRekapitulace.Cells["O" + 13].SetStyle(style16, flag);

            // P13 divides the group 3 positive total O13 by D4. It is the same quantity as R4,
            // shown in the totals row.
            wsRekapitulace.Cells["P" + 13].Formula = "=IF(D4=0,0,  (O13/D4))";
            wsRekapitulace.Cells["P" + 13].SetStyle(style17, flag);

            // Q13 is the group 3 total that L4 adds.
            wsRekapitulace.Cells["Q" + 13].Formula = "=N13+O13";
            wsRekapitulace.Cells["Q" + 13].SetStyle(style16, flag);

            wsRekapitulace.Cells["R" + 13].Formula = "=SUM(R14:R" + (i - 1).ToString() + ")";
            wsRekapitulace.Cells["R" + 13].SetStyle(style16, flag);

            wsRekapitulace.Cells["S" + 13].Formula = "=SUM(S14:S" + (i - 1).ToString() + ")";
            wsRekapitulace.Cells["S" + 13].SetStyle(style16, flag);

            // T13 divides the group 4 positive total S13 by D4, the same quantity as R5.
            wsRekapitulace.Cells["T" + 13].Formula = "= IF(D4=0,0, (S13/D4))";
            wsRekapitulace.Cells["T" + 13].SetStyle(style17, flag);

            // U13 is the group 4 total that L4 adds.
            wsRekapitulace.Cells["U" + 13].Formula = "=R13+S13";
            wsRekapitulace.Cells["U" + 13].SetStyle(style16, flag);

            // V13 is the group 5 total. W4, W5, W6 and W7 all test or subtract it.
            wsRekapitulace.Cells["V" + 13].Formula = "=SUM(V14:V" + (i - 1).ToString() + ")";
            wsRekapitulace.Cells["V" + 13].SetStyle(style16, flag);

            // W13 is group 5's share of D4, the ratio that W4 and W7 also compare with 15%.
            wsRekapitulace.Cells["W" + 13].Formula = "= IF(D4=0,0, (V13/D4))";
            wsRekapitulace.Cells["W" + 13].SetStyle(style17, flag);

            // X13 sums group 6. No header formula refers to it.
            wsRekapitulace.Cells["X" + 13].Formula = "=SUM(X14:X" + (i - 1).ToString() + ")";
            wsRekapitulace.Cells["X" + 13].SetStyle(style16, flag);

            // These calls add fill and bold to the totals row after style16 and style17 have set
            // its borders and formats. They use false so the borders stay.
            Aspose.Cells.Style style5 = wsRekapitulace.Cells["A" + 13].GetStyle();
            // The row 13 fills repeat the group colours: A to F zlutaK2, G zelenaK5, H to J
            // sedaK10, K to M oranzova, N to Q modraK1, R to U oranzovaK8, V to W zlutaK4 and X
            // svetleBreK11, matching the header loops at the end.
            style5.ForegroundColor = zlutaK2;
            style5.Font.IsBold = true;
            wsRekapitulace.Cells["A" + 13].SetStyle(style5, false);

            Aspose.Cells.Style styleB13 = wsRekapitulace.Cells["B" + 13].GetStyle();
            styleB13.ForegroundColor = zlutaK2;
            styleB13.Font.IsBold = true;
            wsRekapitulace.Cells["B" + 13].SetStyle(styleB13, false);

            Aspose.Cells.Style styleC13 = wsRekapitulace.Cells["C" + 13].GetStyle();
            styleC13.ForegroundColor = zlutaK2;
            styleC13.Font.IsBold = true;
            wsRekapitulace.Cells["C" + 13].SetStyle(styleC13, false);

            Aspose.Cells.Style style4 = wsRekapitulace.Cells["D" + 13].GetStyle();
            style4.Font.IsBold = true;
            style4.ForegroundColor = zlutaK2;
            wsRekapitulace.Cells["D" + 13].SetStyle(style4, false);

            Aspose.Cells.Style styleE13 = wsRekapitulace.Cells["E" + 13].GetStyle();
            styleE13.ForegroundColor = zlutaK2;
            styleE13.Font.IsBold = true;
            wsRekapitulace.Cells["E" + 13].SetStyle(styleE13, false);

            Aspose.Cells.Style styleF13 = wsRekapitulace.Cells["F" + 13].GetStyle();
            styleF13.ForegroundColor = zlutaK2;
            styleF13.Font.IsBold = true;
            wsRekapitulace.Cells["F" + 13].SetStyle(styleF13, false);

            Aspose.Cells.Style styleG13 = wsRekapitulace.Cells["G" + 13].GetStyle();
            styleG13.ForegroundColor = zelenaK5;
            styleG13.Font.IsBold = true;
            wsRekapitulace.Cells["G" + 13].SetStyle(styleG13, false);

            // The range is created but never used, so the call changes nothing in the sheet.
            wsRekapitulace.Cells.CreateRange("H9", "M9");

            // From H13 on, each fill copies the colour of the group block above, so a total can be
            // matched to its group by colour.
            Aspose.Cells.Style styleH13 = wsRekapitulace.Cells["H13"].GetStyle();
            styleH13.ForegroundColor = sedaK10;
            styleH13.Font.IsBold = true;
            wsRekapitulace.Cells["H13"].SetStyle(styleH13, false);

            Aspose.Cells.Style styleI13 = wsRekapitulace.Cells["I13"].GetStyle();
            styleI13.ForegroundColor = sedaK10;
            styleI13.Font.IsBold = true;
            wsRekapitulace.Cells["I13"].SetStyle(styleI13, false);

            Aspose.Cells.Style styleJ13 = wsRekapitulace.Cells["J13"].GetStyle();
            styleJ13.ForegroundColor = sedaK10;
            styleJ13.Font.IsBold = true;
            wsRekapitulace.Cells["J13"].SetStyle(styleJ13, false);

            Aspose.Cells.Style styleK13 = wsRekapitulace.Cells["K13"].GetStyle();
            styleK13.ForegroundColor = oranzova;
            styleK13.Font.IsBold = true;
            wsRekapitulace.Cells["K13"].SetStyle(styleK13, false);

            Aspose.Cells.Style styleL13 = wsRekapitulace.Cells["L13"].GetStyle();
            styleL13.ForegroundColor = oranzova;
            styleL13.Font.IsBold = true;
            wsRekapitulace.Cells["L13"].SetStyle(styleL13, false);

            Aspose.Cells.Style styleM13 = wsRekapitulace.Cells["M13"].GetStyle();
            styleM13.ForegroundColor = oranzova;
            styleM13.Font.IsBold = true;
            wsRekapitulace.Cells["M13"].SetStyle(styleM13, false);

            // P13 keeps its percent format, because only the fill and bold are changed on the
            // fetched style.
            Aspose.Cells.Style style18 = wsRekapitulace.Cells["N13"].GetStyle();
            style18.ForegroundColor = modraK1;
            style18.Font.IsBold = true;
            wsRekapitulace.Cells["N13"].SetStyle(style18, false);

            Aspose.Cells.Style style19 = wsRekapitulace.Cells["O13"].GetStyle();
            style19.ForegroundColor = modraK1;
            style19.Font.IsBold = true;
            wsRekapitulace.Cells["O13"].SetStyle(style19, false);

            Aspose.Cells.Style style20 = wsRekapitulace.Cells["P13"].GetStyle();
            style20.ForegroundColor = modraK1;
            style20.Font.IsBold = true;
            wsRekapitulace.Cells["P13"].SetStyle(style20, false);

            Aspose.Cells.Style style21 = wsRekapitulace.Cells["Q13"].GetStyle();
            style21.ForegroundColor = modraK1;
            style21.Font.IsBold = true;
            wsRekapitulace.Cells["Q13"].SetStyle(style21, false);

            Aspose.Cells.Style style22 = wsRekapitulace.Cells["R13"].GetStyle();
            style22.ForegroundColor = oranzovaK8;
            style22.Font.IsBold = true;
            wsRekapitulace.Cells["R13"].SetStyle(style22, false);

            Aspose.Cells.Style style23 = wsRekapitulace.Cells["S13"].GetStyle();
            style23.ForegroundColor = oranzovaK8;
            style23.Font.IsBold = true;
            wsRekapitulace.Cells["S13"].SetStyle(style23, false);

            Aspose.Cells.Style style24 = wsRekapitulace.Cells["T13"].GetStyle();
            style24.ForegroundColor = oranzovaK8;
            style24.Font.IsBold = true;
            wsRekapitulace.Cells["T13"].SetStyle(style24, false);

            Aspose.Cells.Style style25 = wsRekapitulace.Cells["U13"].GetStyle();
            style25.ForegroundColor = oranzovaK8;
            style25.Font.IsBold = true;
            wsRekapitulace.Cells["U13"].SetStyle(style25, false);

            // V13 and W13 share group 5's yellow, the same fill as each item's W cell.
            Aspose.Cells.Style style26 = wsRekapitulace.Cells["V13"].GetStyle();
            style26.ForegroundColor = zlutaK4;
            style26.Font.IsBold = true;
            wsRekapitulace.Cells["V13"].SetStyle(style26, false);

            Aspose.Cells.Style style27 = wsRekapitulace.Cells["W13"].GetStyle();
            style27.ForegroundColor = zlutaK4;
            style27.Font.IsBold = true;
            wsRekapitulace.Cells["W13"].SetStyle(style27, false);

            Aspose.Cells.Style style28 = wsRekapitulace.Cells["X13"].GetStyle();
            style28.ForegroundColor = svetleBreK11;
            style28.Font.IsBold = true;
            wsRekapitulace.Cells["X13"].SetStyle(style28, false);

            // Current price = accepted price plus all negative and positive totals. For example
            // D4=100 000 000, D13=-2 000 000 and E13=5 000 000 give D5=103 000 000.
            wsRekapitulace.Cells["D5"].Formula = "= D4+D13+E13";
            // D6 is the current price as a share of the accepted price. For example D5=103 000 000
            // and D4=100 000 000 give 1.03, shown as 103%.
            wsRekapitulace.Cells["D6"].Formula = "= IF(D4=0,0,  D5/D4)";
            // D7 is the group 1 total as a share of D4. For example J13=4 000 000 and D4=100 000
            // 000 give 4%.
            wsRekapitulace.Cells["D7"].Formula = "= IF(D4=0,0,  J13/D4)";
            // D8 is the group 2 total as a share of D4, read from M13.
            wsRekapitulace.Cells["D8"].Formula = "= IF(D4=0,0,  M13/D4)";
            // The leading space before "=" is passed as-is in the formula text. D9 is 15% of D4,
            // for example 15 000 000 for 100 000 000.
            wsRekapitulace.Cells["D9"].Formula = " = D4*0.15";

            // Groups 3 and 4 together are checked against the 30% limit in L6. L5 is their share
            // of D4.
            wsRekapitulace.Cells["L4"].Formula = "= Q13+U13";
            // L5 is the combined share of groups 3 and 4. For example L4=24 000 000 and D4=100 000
            // 000 give 24%, set against the 30% amount in L6.
            wsRekapitulace.Cells["L5"].Formula = "= IF(D4=0,0,  L4/D4)";
            // L6 holds the limit as an amount, not as a ratio. For example D4=100 000 000 gives 30
            // 000 000 to compare with L4.
            wsRekapitulace.Cells["L6"].Formula = "= D4*0.3";

            // R4 is group 3's positive total against D4, the same division as P13.
            wsRekapitulace.Cells["R4"].Formula = "= IF(D4=0,0,  O13/D4)";
            // R5 is group 4's positive total against D4, the same division as T13.
            wsRekapitulace.Cells["R5"].Formula = "= IF(D4=0,0,  S13/D4)";
            // R6 multiplies D4 by 0.5, the 50% limit named in the text in P6 next to it.
            wsRekapitulace.Cells["R6"].Formula = "= D4*0.5";

            // W4 shows a text warning once group 5's total goes past 15% of D4, or past the
            // capped limit in V5. Otherwise it shows the ratio. There is no zero guard, so
            // D4=0 gives #DIV/0!.
            wsRekapitulace.Cells["W4"].Formula = "=IF((V13/D4)>15%,\"limit 15 % překročen\",IF(V13>V5,CONCATENATE(\"limit \",TEXT(V5,\"0 000Kč\"),\" překročen\"),V13/D4))";
            // The cap takes the smaller of 15% of D4 and the fixed amount. For example D4=1 200
            // 000 000 gives D9=180 000 000, capped to 149 224 000.
            wsRekapitulace.Cells["V5"].Formula = "=IF(D9>=149224000,149224000,D9)";
            // W5 shows V13 while it stays within the cap, and text once it is larger. For example
            // V5=15 000 000 and V13=16 000 000 give the "překročen" message with the cap amount.
            wsRekapitulace.Cells["W5"].Formula = "=IF(V13>V5,CONCATENATE(\"limit \",TEXT($V$5,\"0 000Kč\"),\" překročen\"),V13)";

            // V6 repeats V5's formula, so the subtraction in W6 works against the same cap.
            wsRekapitulace.Cells["V6"].Formula = "=IF(D9>=149224000,149224000,D9)";
            // W6 subtracts V13, the group 5 total, as do the checks in W4, W5 and W7.
            wsRekapitulace.Cells["W6"].Formula = "= V6 - V13";
            // The nested checks go in order: both limits exceeded; only the 15% exceeded; the
            // fixed cap reached or exceeded; else "OK v limitu". The W5="limit překročen" test
            // never matches W5's own text, which includes the amount, so only V13>=V5 triggers
            // that branch.
            wsRekapitulace.Cells["W7"].Formula = "=IF(AND((V13/D4)>15%,V13>V5),\"Překročeny všechny limity !!!\",IF((V13/D4)>15%,CONCATENATE(\" Překročen limit 15 % o \",TEXT(ABS(V6-V13),\"0 000Kč\")),IF(OR(W5=\"limit překročen\",V13>=V5),CONCATENATE(\" Překročen limit \",TEXT(V5,\"0 000Kč\"),\" o \",TEXT(ABS(V6-V13),\"0 000Kč\")),\"OK v limitu\")))"
                ;

            // D5 is an amount, so it keeps the custom number format of style10_3 and gets no
            // percent override.
            wsRekapitulace.Cells["D5"].SetStyle(style10_3);

            wsRekapitulace.Cells["D6"].SetStyle(style10_3);

            // Each percentage cell first gets style10_3 and then its own style again with Number =
            // 10. The built-in percent format replaces the custom number format there.
            Aspose.Cells.Style style17_2;
            // The one variable style17_2 is reused for each fetched style in this section. Each
            // GetStyle returns the current style of the named cell.
            style17_2 = wsRekapitulace.Cells["D6"].GetStyle();
            style17_2.Number = 10;
            wsRekapitulace.Cells["D6"].SetStyle(style17_2, true);

            // D7 first gets the common style and then its own copy with the percent format, in the
            // same two steps as D6.
            wsRekapitulace.Cells["D7"].SetStyle(style10_3);

            style17_2 = wsRekapitulace.Cells["D7"].GetStyle();
            style17_2.Number = 10;
            wsRekapitulace.Cells["D7"].SetStyle(style17_2, true);

            wsRekapitulace.Cells["D8"].SetStyle(style10_3);
            style17_2 = wsRekapitulace.Cells["D8"].GetStyle();
            style17_2.Number = 10;
            wsRekapitulace.Cells["D8"].SetStyle(style17_2, true);

            // D9 is an amount, so it keeps the custom number format instead of the percent format,
            // unlike D6 to D8.
            wsRekapitulace.Cells["D9"].SetStyle(style10_3);
            style17_2 = wsRekapitulace.Cells["D9"].GetStyle();
            style17_2.Custom = numberformat;
            wsRekapitulace.Cells["D9"].SetStyle(style17_2, true);

            // L4 and L6 are amounts and keep the custom format. Only L5 between them becomes a
            // percent.
            wsRekapitulace.Cells["L4"].SetStyle(style10_3);

            wsRekapitulace.Cells["L5"].SetStyle(style10_3);

            style17_2 = wsRekapitulace.Cells["L5"].GetStyle();
            style17_2.Number = 10;
            wsRekapitulace.Cells["L5"].SetStyle(style17_2, true);

            wsRekapitulace.Cells["L6"].SetStyle(style10_3);



            // R4 and R5 are ratios and become percents. R6 is the 50% amount and keeps the number
            // format.
            wsRekapitulace.Cells["R4"].SetStyle(style10_3);

            style17_2 = wsRekapitulace.Cells["R4"].GetStyle();
            style17_2.Number = 10;
            wsRekapitulace.Cells["R4"].SetStyle(style17_2, true);

            wsRekapitulace.Cells["R5"].SetStyle(style10_3);

            style17_2 = wsRekapitulace.Cells["R5"].GetStyle();
            style17_2.Number = 10;
            wsRekapitulace.Cells["R5"].SetStyle(style17_2, true);

            wsRekapitulace.Cells["R6"].SetStyle(style10_3);



            // W4 usually shows the ratio V13/D4 as a percent. When one of its branches returns
            // text, the number format has no effect and the text shows as written.
            wsRekapitulace.Cells["W4"].SetStyle(style10_3);

            style17_2 = wsRekapitulace.Cells["W4"].GetStyle();
            style17_2.Number = 10;
            wsRekapitulace.Cells["W4"].SetStyle(style17_2, true);

            // W5 and W6 are amounts, so they keep the custom format. W6 turns negative once V13
            // exceeds the cap in V6.
            wsRekapitulace.Cells["W5"].SetStyle(style10_3);

            wsRekapitulace.Cells["W6"].SetStyle(style10_3);

            // A4 and B4 only gain a top border, which lines up the grey legend block under the
            // title rows.
            style17_2 = wsRekapitulace.Cells["A4"].GetStyle();
            style17_2.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            wsRekapitulace.Cells["A4"].SetStyle(style17_2, true);

            style17_2 = wsRekapitulace.Cells["B4"].GetStyle();
            style17_2.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            wsRekapitulace.Cells["B4"].SetStyle(style17_2, true);

            // C7 and D7 take group 1's sedaK10 fill, because D7 reports the group 1 total J13.
            style17_2 = wsRekapitulace.Cells["C7"].GetStyle();
            style17_2.ForegroundColor = sedaK10;
            wsRekapitulace.Cells["C7"].SetStyle(style17_2, true);

            style17_2 = wsRekapitulace.Cells["D7"].GetStyle();
            style17_2.ForegroundColor = sedaK10;
            wsRekapitulace.Cells["D7"].SetStyle(style17_2, true);

            // C8 and D8 take group 2's oranzova fill, because D8 reports the group 2 total M13.
            style17_2 = wsRekapitulace.Cells["C8"].GetStyle();
            style17_2.ForegroundColor = oranzova;
            wsRekapitulace.Cells["C8"].SetStyle(style17_2, true);

            // C9 and D9 share the green zelenaK5 fill, and D9 is the 15% amount that feeds the cap
            // in V5 and V6.
            style17_2 = wsRekapitulace.Cells["C9"].GetStyle();
            style17_2.ForegroundColor = zelenaK5;
            wsRekapitulace.Cells["C9"].SetStyle(style17_2, true);

            // D8 was given the percent format just above, so this pass changes only its fill.
            style17_2 = wsRekapitulace.Cells["D8"].GetStyle();
            style17_2.ForegroundColor = oranzova;
            wsRekapitulace.Cells["D8"].SetStyle(style17_2, true);

            // D9 was given the custom format just above, so this pass changes only its fill.
            style17_2 = wsRekapitulace.Cells["D9"].GetStyle();
            style17_2.ForegroundColor = zelenaK5;
            wsRekapitulace.Cells["D9"].SetStyle(style17_2, true);


            // Row 5 from G to L gets the extra highlight colour. L5 keeps its percent format,
            // because GetStyle returns the style set just before.
            style17_2 = wsRekapitulace.Cells["G5"].GetStyle();
            // G5 is the legend cell in front of the merged caption H5:K5, so the highlight covers
            // the whole row 5 block.
            style17_2.ForegroundColor = Aspe;
            wsRekapitulace.Cells["G5"].SetStyle(style17_2, true);

            style17_2 = wsRekapitulace.Cells["H5"].GetStyle();
            style17_2.ForegroundColor = Aspe;
            wsRekapitulace.Cells["H5"].SetStyle(style17_2, true);

            style17_2 = wsRekapitulace.Cells["I5"].GetStyle();
            style17_2.ForegroundColor = Aspe;
            wsRekapitulace.Cells["I5"].SetStyle(style17_2, true);

            style17_2 = wsRekapitulace.Cells["J5"].GetStyle();
            style17_2.ForegroundColor = Aspe;
            wsRekapitulace.Cells["J5"].SetStyle(style17_2, true);

            style17_2 = wsRekapitulace.Cells["K5"].GetStyle();
            style17_2.ForegroundColor = Aspe;
            wsRekapitulace.Cells["K5"].SetStyle(style17_2, true);

            style17_2 = wsRekapitulace.Cells["L5"].GetStyle();
            style17_2.ForegroundColor = Aspe;
            wsRekapitulace.Cells["L5"].SetStyle(style17_2, true);



            // The outline is drawn around O4:O6, and a second bottom line is then drawn under
            // O4:O5. This splits the legend column into the 9/10 block and the 11 block.
            Aspose.Cells.Range merged1 = wsRekapitulace.Cells.CreateRange("O4", "O6");
            // Only the top, left and bottom edges are drawn. The right edge of O4:O6 comes from
            // the bordered captions P4:Q6.
            merged1.SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            merged1.SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            merged1.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

            Aspose.Cells.Range merged2 = wsRekapitulace.Cells.CreateRange("O4", "O5");
            merged2.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

            // O4 to R4 take group 3's blue, because R4 is the group 3 share of D4.
            Aspose.Cells.Style style30 = wsRekapitulace.Cells["O4"].GetStyle();
            style30.ForegroundColor = modraK1;
            wsRekapitulace.Cells["O4"].SetStyle(style30, true);

            Aspose.Cells.Style style31 = wsRekapitulace.Cells["P4"].GetStyle();
            style31.ForegroundColor = modraK1;
            wsRekapitulace.Cells["P4"].SetStyle(style31, true);

            Aspose.Cells.Style style32 = wsRekapitulace.Cells["Q4"].GetStyle();
            style32.ForegroundColor = modraK1;
            wsRekapitulace.Cells["Q4"].SetStyle(style32, true);

            Aspose.Cells.Style style33 = wsRekapitulace.Cells["R4"].GetStyle();
            style33.ForegroundColor = modraK1;
            wsRekapitulace.Cells["R4"].SetStyle(style33, true);

            // O5 to R5 take group 4's colour, because R5 is the group 4 share of D4.
            Aspose.Cells.Style style34 = wsRekapitulace.Cells["O5"].GetStyle();
            style34.ForegroundColor = oranzovaK8;
            wsRekapitulace.Cells["O5"].SetStyle(style34, true);

            Aspose.Cells.Style style35 = wsRekapitulace.Cells["P5"].GetStyle();
            style35.ForegroundColor = oranzovaK8;
            wsRekapitulace.Cells["P5"].SetStyle(style35, true);

            Aspose.Cells.Style style36 = wsRekapitulace.Cells["Q5"].GetStyle();
            style36.ForegroundColor = oranzovaK8;
            wsRekapitulace.Cells["Q5"].SetStyle(style36, true);

            Aspose.Cells.Style style37 = wsRekapitulace.Cells["R5"].GetStyle();
            style37.ForegroundColor = oranzovaK8;
            wsRekapitulace.Cells["R5"].SetStyle(style37, true);

            // T4 to W4 take group 5's yellow, because W4 checks the group 5 total V13.
            Aspose.Cells.Style style38 = wsRekapitulace.Cells["T4"].GetStyle();
            style38.ForegroundColor = zlutaK4;
            wsRekapitulace.Cells["T4"].SetStyle(style38, true);

            Aspose.Cells.Style style39 = wsRekapitulace.Cells["U4"].GetStyle();
            style39.ForegroundColor = zlutaK4;
            wsRekapitulace.Cells["U4"].SetStyle(style39, true);

            Aspose.Cells.Style style40 = wsRekapitulace.Cells["V4"].GetStyle();
            style40.ForegroundColor = zlutaK4;
            wsRekapitulace.Cells["V4"].SetStyle(style40, true);

            Aspose.Cells.Style style41 = wsRekapitulace.Cells["W4"].GetStyle();
            style41.ForegroundColor = zlutaK4;
            wsRekapitulace.Cells["W4"].SetStyle(style41, true);

            // S5 and S6 have had no style applied before this, so the solid pattern is set here
            // explicitly. Without it the fill colour would not show.
            Aspose.Cells.Style style42 = wsRekapitulace.Cells["S5"].GetStyle();

            style42.Pattern = Aspose.Cells.BackgroundType.Solid;
            style42.ForegroundColor = zelenaK9;
            wsRekapitulace.Cells["S5"].SetStyle(style42, true);

            // T5 to W6 and S5, S6 form one zelenaK9 block around the cap cells V5, V6 and their
            // checks W5, W6.
            Aspose.Cells.Style style43 = wsRekapitulace.Cells["T5"].GetStyle();
            style43.ForegroundColor = zelenaK9;
            wsRekapitulace.Cells["T5"].SetStyle(style43, true);

            Aspose.Cells.Style style44 = wsRekapitulace.Cells["U5"].GetStyle();
            style44.ForegroundColor = zelenaK9;
            wsRekapitulace.Cells["U5"].SetStyle(style44, true);

            Aspose.Cells.Style style45 = wsRekapitulace.Cells["V5"].GetStyle();
            style45.ForegroundColor = zelenaK9;
            wsRekapitulace.Cells["V5"].SetStyle(style45, true);

            Aspose.Cells.Style style46 = wsRekapitulace.Cells["W5"].GetStyle();
            style46.ForegroundColor = zelenaK9;
            wsRekapitulace.Cells["W5"].SetStyle(style46, true);

            Aspose.Cells.Style style47 = wsRekapitulace.Cells["S6"].GetStyle();
            style47.Pattern = Aspose.Cells.BackgroundType.Solid;
            style47.ForegroundColor = zelenaK9;
            wsRekapitulace.Cells["S6"].SetStyle(style47, true);

            Aspose.Cells.Style style48 = wsRekapitulace.Cells["T6"].GetStyle();
            style48.ForegroundColor = zelenaK9;
            wsRekapitulace.Cells["T6"].SetStyle(style48, true);

            Aspose.Cells.Style style49 = wsRekapitulace.Cells["U6"].GetStyle();
            style49.ForegroundColor = zelenaK9;
            wsRekapitulace.Cells["U6"].SetStyle(style49, true);

            Aspose.Cells.Style style50 = wsRekapitulace.Cells["V6"].GetStyle();
            style50.ForegroundColor = zelenaK9;
            wsRekapitulace.Cells["V6"].SetStyle(style50, true);

            Aspose.Cells.Style style51 = wsRekapitulace.Cells["W6"].GetStyle();
            style51.ForegroundColor = zelenaK9;
            wsRekapitulace.Cells["W6"].SetStyle(style51, true);

            // The header rows 9 to 12 of each group block are coloured in a loop after their
            // styles are set. Styling any of these cells again later with all flags would wipe the
            // fill.
            for (int row = 9; row <= 12; row++)

            {
                // Column G is group 0 and takes zelenaK5 in rows 9 to 12, the same as G13.
                Aspose.Cells.Style stylesedaK10 = wsRekapitulace.Cells["G" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = zelenaK5;
                wsRekapitulace.Cells["G" + row.ToString()].SetStyle(stylesedaK10, true);

                // H to J take sedaK10, group 1's colour, matching H13 to J13.
                stylesedaK10 = wsRekapitulace.Cells["H" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = sedaK10;
                wsRekapitulace.Cells["H" + row.ToString()].SetStyle(stylesedaK10, true);

                stylesedaK10 = wsRekapitulace.Cells["I" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = sedaK10;
                wsRekapitulace.Cells["I" + row.ToString()].SetStyle(stylesedaK10, true);

                stylesedaK10 = wsRekapitulace.Cells["J" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = sedaK10;
                wsRekapitulace.Cells["J" + row.ToString()].SetStyle(stylesedaK10, true);
            }


            for (int row = 9; row <= 12; row++)

            {
                // K to M take oranzova, group 2's colour, matching K13 to M13.
                Aspose.Cells.Style stylesedaK10 = wsRekapitulace.Cells["K" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = oranzova;
                wsRekapitulace.Cells["K" + row.ToString()].SetStyle(stylesedaK10, true);

                stylesedaK10 = wsRekapitulace.Cells["L" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = oranzova;
                wsRekapitulace.Cells["L" + row.ToString()].SetStyle(stylesedaK10, true);

                stylesedaK10 = wsRekapitulace.Cells["M" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = oranzova;
                wsRekapitulace.Cells["M" + row.ToString()].SetStyle(stylesedaK10, true);
            }

            for (int row = 9; row <= 12; row++)
            {
                // N to Q take modraK1, group 3's colour, matching N13 to Q13 and each item's P
                // cell.
                Aspose.Cells.Style stylesedaK10 = wsRekapitulace.Cells["N" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = modraK1;
                wsRekapitulace.Cells["N" + row.ToString()].SetStyle(stylesedaK10, true);

                stylesedaK10 = wsRekapitulace.Cells["O" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = modraK1;
                wsRekapitulace.Cells["O" + row.ToString()].SetStyle(stylesedaK10, true);

                stylesedaK10 = wsRekapitulace.Cells["P" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = modraK1;
                wsRekapitulace.Cells["P" + row.ToString()].SetStyle(stylesedaK10, true);

                stylesedaK10 = wsRekapitulace.Cells["Q" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = modraK1;
                wsRekapitulace.Cells["Q" + row.ToString()].SetStyle(stylesedaK10, true);

            }

            for (int row = 9; row <= 12; row++)
            {
                // R to U take oranzovaK8, group 4's colour, matching R13 to U13.
                Aspose.Cells.Style stylesedaK10 = wsRekapitulace.Cells["R" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = oranzovaK8;
                wsRekapitulace.Cells["R" + row.ToString()].SetStyle(stylesedaK10, true);

                stylesedaK10 = wsRekapitulace.Cells["S" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = oranzovaK8;
                wsRekapitulace.Cells["S" + row.ToString()].SetStyle(stylesedaK10, true);

                stylesedaK10 = wsRekapitulace.Cells["T" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = oranzovaK8;
                wsRekapitulace.Cells["T" + row.ToString()].SetStyle(stylesedaK10, true);

                stylesedaK10 = wsRekapitulace.Cells["U" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = oranzovaK8;
                wsRekapitulace.Cells["U" + row.ToString()].SetStyle(stylesedaK10, true);

            }

            for (int row = 9; row <= 12; row++)
            {
                // V and W take zlutaK4, group 5's colour, matching V13, W13 and each item's W
                // cell.
                Aspose.Cells.Style stylesedaK10 = wsRekapitulace.Cells["V" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = zlutaK4;
                wsRekapitulace.Cells["V" + row.ToString()].SetStyle(stylesedaK10, true);

                stylesedaK10 = wsRekapitulace.Cells["W" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = zlutaK4;
                wsRekapitulace.Cells["W" + row.ToString()].SetStyle(stylesedaK10, true);

                // X takes svetleBreK11, group 6's colour, the only use of that colour besides X13.
                stylesedaK10 = wsRekapitulace.Cells["X" + row.ToString()].GetStyle();
                stylesedaK10.ForegroundColor = svetleBreK11;
                wsRekapitulace.Cells["X" + row.ToString()].SetStyle(stylesedaK10, true);

            }
        }
    }
}
